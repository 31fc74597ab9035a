/*
 * Holds one accounts-payable payment row of tbl_AP_Payment in properties that mirror its columns,
 * and wraps the SQL that writes, reads and voids such rows. Every method builds a parameterised
 * SqlCeCommand and hands the SQL text and the command to a new Database.Database for SQL_INSERT,
 * SQL_SELECT or SQL_UPDATE. Lookups key on payment id, invoice id, supplier or the current company
 * from objCompany, and fall back to an empty or newly generated value when no row matches.
 * VoidPayment ties the pieces together: it marks the payment and its invoice voided, voids the
 * matching account transaction through objAccountTransaction, and sets the bill back to unpaid
 * through objSupplierInvoices.
 */
using System;
using System.Data;
using System.Net.Mail;
using System.Windows.Forms;
using System.Data.SqlServerCe;
using Cyrofen.Helpers.Help.MessageSystem;
using Cyrofen.Backend.General;
using Cyrofen.Backend.Database;


namespace Cyrofen.Backend.Objects
{
    /// <summary>
    /// The instance methods do not read the object's own properties: InsertAPPayment takes the
    /// payment to store as its argument, and the rest take ids.
    /// </summary>
    class objAPPayment
    {

        /// <summary>
        /// Used only for Cdecimal, to turn the SUM result in getAnyPayments into a decimal.
        /// </summary>
        private General_Functions GF = new General_Functions();
        #region Declare Variables

        private System.Guid _AP_Payment_Id_Number;
        private System.Guid _Invoice_Id_Number;
        private System.DateTime _CreationDate;
        private System.DateTime _ModifiedDate;
        private System.Guid _User_Id_Number;
        private int _Method;
        private string _Memo;
        private decimal _Amount;
        private string _Reference;
        /// <summary>
        /// VoidPayment writes 2 here; getAnyPayments counts only rows whose status is 3.
        /// </summary>
        private int _Status;

        #endregion

        #region Getter and Setters
        public System.Guid AP_Payment_Id_Number
        {
            get
            {
                return this._AP_Payment_Id_Number;
            }
            set
            {
                this._AP_Payment_Id_Number = value;
            }
        }
        public System.Guid Invoice_Id_Number
        {
            get
            {
                return this._Invoice_Id_Number;
            }
            set
            {
                this._Invoice_Id_Number = value;
            }
        }
        public System.DateTime CreationDate
        {
            get
            {
                return this._CreationDate;
            }
            set
            {
                this._CreationDate = value;
            }
        }
        public System.DateTime ModifiedDate
        {
            get
            {
                return this._ModifiedDate;
            }
            set
            {
                this._ModifiedDate = value;
            }
        }
        public System.Guid User_Id_Number
        {
            get
            {
                return this._User_Id_Number;
            }
            set
            {
                this._User_Id_Number = value;
            }
        }
        public int Method
        {
            get
            {
                return this._Method;
            }
            set
            {
                this._Method = value;
            }
        }
        public string Memo
        {
            get
            {
                return this._Memo;
            }
            set
            {
                this._Memo = value;
            }
        }
        public decimal Amount
        {
            get
            {
                return this._Amount;
            }
            set
            {
                this._Amount = value;
            }
        }
        public string Reference
        {
            get
            {
                return this._Reference;
            }
            set
            {
                this._Reference = value;
            }
        }
        public int Status
        {
            get
            {
                return this._Status;
            }
            set
            {
                this._Status = value;
            }
        }
        #endregion

        #region Common Functions

        /// <summary>
        /// Writes the given payment as a new row, not this instance's own fields, after passing it
        /// through Validation.CleanDataForSQL. Returns 1 once SQL_INSERT completes and -1 if
        /// anything in the try throws, after showing the error through ErrorManager. The caller
        /// must supply AP_Payment_Id_Number, since no id is generated here.
        /// </summary>
        public int InsertAPPayment(objAPPayment APPayment)
        {
            Validation clsValidation = new Validation();
            // The cleaned object is cast back to objAPPayment. This step sits before the try, so
            // an exception here reaches the caller.
            APPayment = (objAPPayment)clsValidation.CleanDataForSQL(APPayment);
            Database.Database dba = new Database.Database();
            string sql;
            SqlCeCommand ssc;

            try
            {
                sql = string.Empty;
                sql = "INSERT INTO tbl_AP_Payment (" +
                    "AP_Payment_Id_Number, " +
                    "Invoice_Id_Number, " +
                    "CreationDate, " +
                    "ModifiedDate, " +
                    "User_Id_Number, " +
                    "Method, " +
                    "Memo, " +
                    "Amount, " +
                    "Reference, " +
                    "Status " +
                    ") Values (" +
                    "@AP_Payment_Id_Number, " +
                    "@Invoice_Id_Number, " +
                    "@CreationDate, " +
                    "@ModifiedDate, " +
                    "@User_Id_Number, " +
                    "@Method, " +
                    "@Memo, " +
                    "@Amount, " +
                    "@Reference, " +
                    "@Status " +
                    ");";
                // The command carries only parameters; SQL_INSERT receives the SQL text
                // separately. The sizes follow the parameter types: 16 bytes for GUIDs, 8 for
                // DateTime and Money, 4 for Int, and 150 and 100 characters for Memo and
                // Reference.
                ssc = new SqlCeCommand();
                ssc.Parameters.Add(new SqlCeParameter("@AP_Payment_Id_Number", System.Data.SqlDbType.UniqueIdentifier, 16)).Value = APPayment.AP_Payment_Id_Number;
                ssc.Parameters.Add(new SqlCeParameter("@Invoice_Id_Number", System.Data.SqlDbType.UniqueIdentifier, 16)).Value = APPayment.Invoice_Id_Number;
                ssc.Parameters.Add(new SqlCeParameter("@CreationDate", System.Data.SqlDbType.DateTime, 8)).Value = APPayment.CreationDate;
                ssc.Parameters.Add(new SqlCeParameter("@ModifiedDate", System.Data.SqlDbType.DateTime, 8)).Value = APPayment.ModifiedDate;
                ssc.Parameters.Add(new SqlCeParameter("@User_Id_Number", System.Data.SqlDbType.UniqueIdentifier, 16)).Value = APPayment.User_Id_Number;
                ssc.Parameters.Add(new SqlCeParameter("@Method", System.Data.SqlDbType.Int, 4)).Value = APPayment.Method;
                ssc.Parameters.Add(new SqlCeParameter("@Memo", System.Data.SqlDbType.NVarChar, 150)).Value = APPayment.Memo;
                ssc.Parameters.Add(new SqlCeParameter("@Amount", System.Data.SqlDbType.Money, 8)).Value = APPayment.Amount;
                ssc.Parameters.Add(new SqlCeParameter("@Reference", System.Data.SqlDbType.NVarChar, 100)).Value = APPayment.Reference;
                ssc.Parameters.Add(new SqlCeParameter("@Status", System.Data.SqlDbType.Int, 4)).Value = APPayment.Status;


                dba.SQL_INSERT(sql, ssc);


                return 1;
            }
            catch (Exception ex)
            {
                objError ObjError = new objError();
                ObjError.Function = "InsertAPPayment() - objAPPayment.cs";
                ObjError.ExceptionMessage = ex.Message;
                ObjError.ExceptionSource = ex.Source;
                ObjError.ExceptionStackTrace = ex.StackTrace;
                ObjError.GetScreenShot();

                ErrorManager em = new ErrorManager();
                em.DisplayError(ObjError, "", false,false);

                return -1;
            }

        }
        /// <summary>
        /// Returns the first matching payment id for an invoice; when an invoice has several
        /// payments, only one is read, in whatever order the query returns them. When no row
        /// matches, the result is a newly generated Guid that belongs to no row, not Guid.Empty, so
        /// a miss cannot be detected by comparing with Guid.Empty.
        /// </summary>
        public System.Guid getAPPaymentID(System.Guid Invoice_Id_Number)
        {
            Database.Database dba = new Database.Database();
            System.Guid APPaymentID = System.Guid.NewGuid();
            string sql = "";
            sql = sql + "SELECT AP_Payment_Id_Number FROM tbl_AP_Payment WHERE Invoice_Id_Number=@Invoice_Id_Number;";

            SqlCeCommand ssc = new SqlCeCommand();
            ssc.Parameters.Add(new SqlCeParameter("@Invoice_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = Invoice_Id_Number;
            DataTable dtb = dba.SQL_SELECT(sql, ssc);


            if (dtb.Rows.Count > 0)
            {
                if (dtb.Rows[0]["AP_Payment_Id_Number"] != DBNull.Value)
                {
                    APPaymentID = new System.Guid(dtb.Rows[0]["AP_Payment_Id_Number"].ToString());
                }
            }

            return APPaymentID;
        }
        /// <summary>
        /// Returns the query's table when it has rows, otherwise a new DataTable with no columns,
        /// so callers should test Rows.Count before reading columns.
        /// </summary>
        public System.Data.DataTable getAPPaymentsOnInvoice(System.Guid Invoice_Id_Number)
        {
            Database.Database dba = new Database.Database();
            System.Data.DataTable dtb = new System.Data.DataTable();
            string sql = "";
            sql = sql + "SELECT AP_Payment_Id_Number FROM tbl_AP_Payment WHERE Invoice_Id_Number=@Invoice_Id_Number;";

            SqlCeCommand ssc = new SqlCeCommand();
            ssc.Parameters.Add(new SqlCeParameter("@Invoice_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = Invoice_Id_Number;
            DataTable dtbAny = dba.SQL_SELECT(sql, ssc);

            if (dtbAny.Rows.Count > 0)
            {
                dtb = dtbAny;
            }

            return dtb;
        }
        /// <summary>
        /// Sums Amount over the invoice's payments whose Status is 3. SUM over no rows gives NULL,
        /// which the DBNull check turns into 0.
        /// </summary>
        public decimal getAnyPayments(System.Guid Supplier_Invoice_Id_Number)
        {
            Database.Database dba = new Database.Database();
            decimal total = 0;
            string sql = "";

            sql = sql + "SELECT SUM(Amount) AS PaymentTotal FROM tbl_AP_Payment WHERE Invoice_Id_Number=@Invoice_Id_Number AND Status=@Status";

            SqlCeCommand ssc = new SqlCeCommand();
            ssc.Parameters.Add(new SqlCeParameter("@Invoice_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = Supplier_Invoice_Id_Number;
            // The status filter value is fixed in code rather than taken from an enum.
            ssc.Parameters.Add(new SqlCeParameter("@Status", System.Data.SqlDbType.Int)).Value = 3;
            DataTable dtb = dba.SQL_SELECT(sql, ssc);

            if (dtb.Rows.Count > 0)
            {
                if (dtb.Rows[0]["PaymentTotal"] != DBNull.Value)
                {
                    total = GF.Cdecimal(dtb.Rows[0]["PaymentTotal"]);
                }
            }

            return total;
        }
        /// <summary>
        /// Uses the same fallback as getAPPaymentID: a newly generated Guid when the payment id is
        /// not found.
        /// </summary>
        public System.Guid getInvoiceIdFromAPPaymentId(System.Guid AP_Payment_Id)
        {
            Database.Database dba = new Database.Database();

            System.Guid Invoice_Id = System.Guid.NewGuid();
            string sql = "";
            sql = sql + "SELECT Invoice_Id_Number FROM tbl_AP_Payment WHERE AP_Payment_Id_Number=@AP_Payment_Id_Number;";

            SqlCeCommand ssc = new SqlCeCommand();
            ssc.Parameters.Add(new SqlCeParameter("@AP_Payment_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = AP_Payment_Id;
            DataTable dtb = dba.SQL_SELECT(sql, ssc);

            if (dtb.Rows.Count > 0)
            {
                if (dtb.Rows[0]["Invoice_Id_Number"] != DBNull.Value)
                {
                    Invoice_Id = new System.Guid(dtb.Rows[0]["Invoice_Id_Number"].ToString());

                }
            }


            return Invoice_Id;
        }
        /// <summary>
        /// Joins payment to supplier invoice to supplier. Returns an empty string when any link is
        /// missing, because the inner joins then yield no row.
        /// </summary>
        public string getSupplierNamefromAPPaymentID(System.Guid AP_Payment_Id_Number)
        {
            Database.Database dba = new Database.Database();
            string SupplierName = "";
            string sql = "";
            sql = sql + "SELECT TS.Name FROM tbl_Supplier AS TS INNER JOIN " +
                "tbl_Supplier_Invoices AS TSI ON TS.Supplier_Id_Number = TSI.Supplier_Id_Number INNER JOIN " +
                "tbl_AP_Payment AS TAP ON TSI.Invoice_Id_Number = TAP.Invoice_Id_Number WHERE TAP.AP_Payment_Id_Number=@AP_Payment_Id_Number;";

            SqlCeCommand ssc = new SqlCeCommand();
            ssc.Parameters.Add(new SqlCeParameter("@AP_Payment_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = AP_Payment_Id_Number;
            DataTable dtb = dba.SQL_SELECT(sql, ssc);

            if (dtb.Rows.Count > 0)
            {
                if (dtb.Rows[0]["Name"] != DBNull.Value)
                {
                    SupplierName = dtb.Rows[0]["Name"].ToString();
                }
            }

            return SupplierName;
        }
        /// <summary>
        /// Lists a supplier's payments with bill and invoice details, newest bill date first. The
        /// extra inner join to tbl_Invoice drops any payment whose invoice id has no row there.
        /// </summary>
        public DataTable getSupplierPayments(System.Guid Supplier_Id_Number)
        {
            Database.Database dba = new Database.Database();
            string sql = "";
            sql = sql + "SELECT TSI.Supplier_Id_Number, TSI.Bill_Date, TSI.Invoice_Id_Number, TSI.Status, " +
                "TAP.Status," +
                " TAP.CreationDate, TAP.AP_Payment_Id_Number, TAP.Method, TAP.Memo, TAP.Amount, TAP.Reference, " +
                "TS.Name, TI.Invoice_Number FROM tbl_Supplier AS TS INNER JOIN " +
                "tbl_Supplier_Invoices AS TSI ON TS.Supplier_Id_Number = TSI.Supplier_Id_Number INNER JOIN " +
                "tbl_AP_Payment AS TAP ON TSI.Invoice_Id_Number = TAP.Invoice_Id_Number INNER JOIN " +
                "tbl_Invoice AS TI ON TAP.Invoice_Id_Number = TI.Invoice_Id_Number " +
                "WHERE TSI.Supplier_Id_Number=@Supplier_Id_Number ORDER BY TSI.Bill_Date DESC";

            SqlCeCommand ssc = new SqlCeCommand();
            ssc.Parameters.Add(new SqlCeParameter("@Supplier_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = Supplier_Id_Number;


            return dba.SQL_SELECT(sql, ssc);
        }
        /// <summary>
        /// Like getSupplierPayments but covers every supplier of the current company, taken from
        /// objCompany.Company_Id_Number. It returns no status columns and does not join
        /// tbl_Invoice.
        /// </summary>
        public DataTable getAllSupplierPayments()
        {
            Database.Database dba = new Database.Database();
            string sql = "";
            sql = sql + "SELECT TSI.Supplier_Id_Number, TSI.Bill_Date, TSI.Invoice_Id_Number, " +
                "TAP.CreationDate, TAP.AP_Payment_Id_Number, TAP.Method, TAP.Memo, TAP.Amount, TAP.Reference, " +
                "TS.Name FROM tbl_Supplier AS TS INNER JOIN " +
                "tbl_Supplier_Invoices AS TSI ON TS.Supplier_Id_Number = TSI.Supplier_Id_Number INNER JOIN " +
                "tbl_AP_Payment AS TAP ON TSI.Invoice_Id_Number = TAP.Invoice_Id_Number " +
                "WHERE TS.Company_Id_Number=@Company_Id_Number ORDER BY TSI.Bill_Date DESC";

            SqlCeCommand ssc = new SqlCeCommand();
            ssc.Parameters.Add(new SqlCeParameter("@Company_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = objCompany.Company_Id_Number;
            return dba.SQL_SELECT(sql, ssc);
        }
        /// <summary>
        /// Voids a payment in four steps, each its own database call: the payment row, the invoice
        /// row in tbl_Invoice, the linked account transaction, then the bill's status. They share
        /// no transaction, so an exception partway leaves the earlier steps applied; the error is
        /// then shown through ErrorManager and 0 is returned, against 1 on success. Both updates
        /// stamp the current time and Current_User.
        /// </summary>
        public int VoidPayment(System.Guid AP_Payment_Id)
        {
            //[VoidPayment]
            try
            {
                objAccountTransaction clsAccountTransaction = new objAccountTransaction();
                Database.Database dba = new Cyrofen.Backend.Database.Database();

                //[Void Payment]
                string sql = "";
                sql = sql + "UPDATE tbl_AP_Payment SET Status=@Status, ModifiedDate=@ModifiedDate, User_Id_Number=@UserIdNumber WHERE AP_Payment_Id_Number=@APPaymentIdNumber;";
                SqlCeCommand ssc = new SqlCeCommand();
                ssc.Parameters.Add(new SqlCeParameter("@Status", System.Data.SqlDbType.Int)).Value = 2; //Status 2=Void
                ssc.Parameters.Add(new SqlCeParameter("@ModifiedDate", System.Data.SqlDbType.DateTime)).Value = DateTime.Now;
                ssc.Parameters.Add(new SqlCeParameter("@UserIdNumber", System.Data.SqlDbType.UniqueIdentifier)).Value = Current_User.User_Id_Number;
                ssc.Parameters.Add(new SqlCeParameter("@APPaymentIdNumber", System.Data.SqlDbType.UniqueIdentifier)).Value = AP_Payment_Id;

                dba.SQL_UPDATE(sql, ssc);

                //[Update Invoice]
                System.Guid Invoice_Id_Number = getInvoiceIdFromAPPaymentId(AP_Payment_Id);
                sql = "";
                sql = sql + "UPDATE tbl_Invoice SET Status=@Status, ModifiedDate=@ModifiedDate, User_Id_Number=@UserIdNumber WHERE Invoice_Id_Number=@InvoiceIdNumber;";
                SqlCeCommand sscInvoice = new SqlCeCommand();
                sscInvoice.Parameters.Add(new SqlCeParameter("@Status", System.Data.SqlDbType.Int)).Value = (int)InvoiceStatus.Voided;
                sscInvoice.Parameters.Add(new SqlCeParameter("@ModifiedDate", System.Data.SqlDbType.DateTime)).Value = DateTime.Now;
                sscInvoice.Parameters.Add(new SqlCeParameter("@UserIdNumber", System.Data.SqlDbType.UniqueIdentifier)).Value = Current_User.User_Id_Number;
                sscInvoice.Parameters.Add(new SqlCeParameter("@InvoiceIdNumber", System.Data.SqlDbType.UniqueIdentifier)).Value = Invoice_Id_Number;
                dba.SQL_UPDATE(sql, sscInvoice);




                // The ledger entry is found by payment id under JournalType.AP_Payment and then
                // voided by objAccountTransaction.
                System.Guid Account_Transaction_Id = clsAccountTransaction.getAccountTransactionId(AP_Payment_Id, JournalType.AP_Payment);
                clsAccountTransaction.VoidTransaction(Account_Transaction_Id);


                //[Reset Bill to Unpaid]
                objSupplierInvoices objSupplierBilling = new objSupplierInvoices();
                // Runs last, after the invoice row has been set to InvoiceStatus.Voided above.
                objSupplierBilling.UpdateBilltoUnPaidStatus(Invoice_Id_Number);

                return 1;
                
            }
            catch (Exception ex)
            {

                objError ObjError = new objError();
                ObjError.Function = "VoidPayment() - objAPPayment.cs";
                ObjError.ExceptionMessage = ex.Message;
                ObjError.ExceptionSource = ex.Source;
                ObjError.ExceptionStackTrace = ex.StackTrace;
                ObjError.GetScreenShot();

                ErrorManager em = new ErrorManager();
                em.DisplayError(ObjError, "", false,false);

                return 0;
            }
        }




        #endregion

    }

}
