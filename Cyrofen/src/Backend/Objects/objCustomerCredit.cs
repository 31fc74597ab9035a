/*
 * Records and reads store credits for customers in the tbl_Customer_Credit table through the
 * Database wrapper, always with parameterised SqlCeCommand objects. A credit is inserted from a
 * filled instance of this class, then moved between status values by the update methods, each of
 * which also stamps the current time and Current_User. Voiding a credit also writes a matching
 * objCustomerCreditUse row. The available balance is all credit amounts for a customer minus the
 * sum of their credit uses. Failures are caught and turned into -1, null, 0 or Guid.Empty rather
 * than thrown.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using Cyrofen.Backend.Database;
using Cyrofen.Backend.General;
using Cyrofen.Backend.Extensible;

namespace Cyrofen.Backend.Objects
{
    /// <summary>
    /// One instance serves both as the data row passed to InsertCustomerCredit and as the object
    /// whose methods run the queries; the query methods other than InsertCustomerCredit read none
    /// of the properties.
    /// </summary>
    class objCustomerCredit
    {

        /// <summary>
        /// Key of the credit row, matched by the WHERE clause of every update and by the select in
        /// VoidCustomerCredit.
        /// </summary>
        private Guid _Customer_Credit_Id_Number;
        public Guid Customer_Credit_Id_Number
        {
            get { return _Customer_Credit_Id_Number; }
            set { _Customer_Credit_Id_Number = value; }
        }

        private Guid _Customer_Id_Number;
        public Guid Customer_Id_Number
        {
            get { return _Customer_Id_Number; }
            set { _Customer_Id_Number = value; }
        }

        private Guid _Invoice_Id_Number;
        public Guid Invoice_Id_Number
        {
            get { return _Invoice_Id_Number; }
            set { _Invoice_Id_Number = value; }
        }

        private decimal _Amount;
        public decimal Amount
        {
            get { return _Amount; }
            set { _Amount = value; }
        }

        private DateTime _CreationDate;
        public DateTime CreationDate
        {
            get { return _CreationDate; }
            set { _CreationDate = value; }
        }

        private DateTime _ModifiedDate;
        public DateTime ModifiedDate
        {
            get { return _ModifiedDate; }
            set { _ModifiedDate = value; }
        }

        private Guid _User_Id_Number;
        public Guid User_Id_Number
        {
            get { return _User_Id_Number; }
            set { _User_Id_Number = value; }
        }

        /// <summary>
        /// Stored as an int; the update methods write (int)StatusTypes.Status values, while
        /// InsertCustomerCredit writes whatever the caller set here.
        /// </summary>
        private int _Status;
        public int Status
        {
            get { return _Status; }
            set { _Status = value; }
        }

        /// <summary>
        /// Used only for its Cdecimal conversion of database values in VoidCustomerCredit and
        /// GetAvailableCustomerCredits.
        /// </summary>
        General_Functions GF = new General_Functions(); 

        public int InsertCustomerCredit(objCustomerCredit oCustomerCredit)
        {
            Validation val = new Validation();
            // The argument is replaced by the object CleanDataForSQL returns, cast back to this
            // type; this line and the next sit outside the try, so anything they throw reaches the
            // caller instead of becoming -1.
            oCustomerCredit = (objCustomerCredit)val.CleanDataForSQL(oCustomerCredit);
            Database.Database cyrofenDb = new Database.Database();
            try
            {
                string strSQL = string.Empty;
                
                // The eight columns map one-to-one onto the eight parameters added below; a column
                // added here needs its parameter as well.
                strSQL = "INSERT INTO tbl_Customer_Credit (Customer_Credit_Id_Number, Customer_Id_Number, Invoice_Id_Number, Amount, CreationDate, ModifiedDate, User_Id_Number, Status ) Values (@Customer_Credit_Id_Number, @Customer_Id_Number, @Invoice_Id_Number, @Amount, @CreationDate, @ModifiedDate, @User_Id_Number, @Status );";

                SqlCeCommand cmdCustomerCredit = new SqlCeCommand();
                cmdCustomerCredit.Parameters.Add(new SqlCeParameter("@Customer_Credit_Id_Number", SqlDbType.UniqueIdentifier)).Value = oCustomerCredit.Customer_Credit_Id_Number;
                cmdCustomerCredit.Parameters.Add(new SqlCeParameter("@Customer_Id_Number", SqlDbType.UniqueIdentifier)).Value = oCustomerCredit.Customer_Id_Number;
                cmdCustomerCredit.Parameters.Add(new SqlCeParameter("@Invoice_Id_Number", SqlDbType.UniqueIdentifier)).Value = oCustomerCredit.Invoice_Id_Number;
                // Amount is sent as Money, so the decimal value must fit that column type.
                cmdCustomerCredit.Parameters.Add(new SqlCeParameter("@Amount", SqlDbType.Money)).Value = oCustomerCredit.Amount;
                cmdCustomerCredit.Parameters.Add(new SqlCeParameter("@CreationDate", SqlDbType.DateTime)).Value = oCustomerCredit.CreationDate;
                cmdCustomerCredit.Parameters.Add(new SqlCeParameter("@ModifiedDate", SqlDbType.DateTime)).Value = oCustomerCredit.ModifiedDate;
                cmdCustomerCredit.Parameters.Add(new SqlCeParameter("@User_Id_Number", SqlDbType.UniqueIdentifier)).Value = oCustomerCredit.User_Id_Number;
                cmdCustomerCredit.Parameters.Add(new SqlCeParameter("@Status", SqlDbType.Int)).Value = oCustomerCredit.Status;

                // Success means SQL_INSERT returned without throwing; the key is taken from
                // Customer_Credit_Id_Number as set by the caller, so a duplicate key fails inside
                // the try and comes back as -1.
                cyrofenDb.SQL_INSERT(strSQL, cmdCustomerCredit);
                
                return 1;
            }
            catch (Exception)
            {
                return -1;
            }
        }

        /// <summary>
        /// Stamps the current user and time along with the new status. The method returns -1
        /// when the update throws.
        /// </summary>
        public int UpdateCustomerCreditAmountToPartial(Guid Customer_Credit_Id)
        {
            try
            {
                Database.Database cyrofenDb = new Database.Database();
                string strSql = "";

                strSql += "UPDATE tbl_Customer_Credit SET Status=@Status, ModifiedDate=@ModifiedDate, User_Id_Number=@User_Id_Number WHERE Customer_Credit_Id_Number=@Customer_Credit_Id_Number;";

                SqlCeCommand cmd = new SqlCeCommand();
                // The status value is fixed to Credit_Amount_Partial; the caller passes only the
                // credit key.
                cmd.Parameters.Add(new SqlCeParameter("@Status", SqlDbType.Int)).Value = (int)StatusTypes.Status.Credit_Amount_Partial;
                // DateTime.Now is local time, the same clock used by the other update methods and
                // the void use record.
                cmd.Parameters.Add(new SqlCeParameter("@ModifiedDate", SqlDbType.DateTime)).Value = DateTime.Now;
                cmd.Parameters.Add(new SqlCeParameter("@User_Id_Number", SqlDbType.UniqueIdentifier)).Value = Current_User.User_Id_Number;
                cmd.Parameters.Add(new SqlCeParameter("@Customer_Credit_Id_Number", SqlDbType.UniqueIdentifier)).Value = Customer_Credit_Id;

                // No row count is checked, so an unknown key still returns 1 as long as the
                // statement does not throw.
                cyrofenDb.SQL_UPDATE(strSql, cmd);
                return 1;
            }
            catch (Exception)
            {
                return -1;
            }
        }

        public int UpdateCustomerCreditAmountToUsed(Guid Customer_Credit_Id)
        {
            try
            {
                Database.Database cyrofenDb = new Database.Database();
                string strSql = "";

                // Parameter names differ from the partial update but match their own statement, so
                // both commands bind correctly.
                strSql += "UPDATE tbl_Customer_Credit SET Status=@Status, ModifiedDate=@ModifiedDate, User_Id_Number=@UserIdNumber WHERE Customer_Credit_Id_Number=@CustomerCreditIdNumber;";

                SqlCeCommand cmd = new SqlCeCommand();
                // Credit_Amount_Used is the status that GetCreditInvoiceByCustomer filters out.
                cmd.Parameters.Add(new SqlCeParameter("@Status", SqlDbType.Int)).Value = (int)StatusTypes.Status.Credit_Amount_Used;
                cmd.Parameters.Add(new SqlCeParameter("@ModifiedDate", SqlDbType.DateTime)).Value = DateTime.Now;
                cmd.Parameters.Add(new SqlCeParameter("@UserIdNumber", SqlDbType.UniqueIdentifier)).Value = Current_User.User_Id_Number;
                cmd.Parameters.Add(new SqlCeParameter("@CustomerCreditIdNumber", SqlDbType.UniqueIdentifier)).Value = Customer_Credit_Id;

                cyrofenDb.SQL_UPDATE(strSql, cmd);
                return 1;
            }
            catch (Exception)
            {
                return -1;
            }
        }

        /// <summary>
        /// Sets the credit to void, then records its full Amount as a use of this credit.
        /// GetAvailableCustomerCredits sums every credit row whatever its status, so the void
        /// status alone does not lower the balance that method reports.
        /// </summary>
        public int VoidCustomerCredit(Guid Customer_Credit_Id_Number)
        {
            try
            {
                Database.Database cyrofenDb = new Database.Database();
                string strSql = "";

                strSql += "UPDATE tbl_Customer_Credit SET Status=@Status, ModifiedDate=@ModifiedDate, User_Id_Number=@User_Id_Number WHERE Customer_Credit_Id_Number=@Customer_Credit_Id_Number;";

                SqlCeCommand cmd = new SqlCeCommand();
                // The status is written before the select below, so if any later step throws, the
                // credit stays void and -1 is returned with no use recorded.
                cmd.Parameters.Add(new SqlCeParameter("@Status", SqlDbType.Int)).Value = (int)StatusTypes.Status.Credit_Amount_Void;
                cmd.Parameters.Add(new SqlCeParameter("@ModifiedDate", SqlDbType.DateTime)).Value = DateTime.Now;
                cmd.Parameters.Add(new SqlCeParameter("@User_Id_Number", SqlDbType.UniqueIdentifier)).Value = Current_User.User_Id_Number;
                cmd.Parameters.Add(new SqlCeParameter("@Customer_Credit_Id_Number", SqlDbType.UniqueIdentifier)).Value = Customer_Credit_Id_Number;

                cyrofenDb.SQL_UPDATE(strSql, cmd);

                string strSqlSelect = string.Empty;
                // Reads the same row again; the Amount is unchanged by the status update just
                // made.
                strSqlSelect = "SELECT Amount, Invoice_Id_Number, Customer_Id_Number FROM tbl_Customer_Credit WHERE Customer_Credit_Id_Number=@Customer_Credit_Id_Number";
                SqlCeCommand cmdSelect = new SqlCeCommand();
                cmdSelect.Parameters.Add(new SqlCeParameter("@Customer_Credit_Id_Number", SqlDbType.UniqueIdentifier)).Value = Customer_Credit_Id_Number;
                DataTable dtSelect = cyrofenDb.SQL_SELECT(strSqlSelect, cmdSelect);

                decimal decCreditTotal = 0;
                Guid customerIdNumber = Guid.Empty;
                Guid InvoiceIdNumber = Guid.Empty;

                // If no row matches, the amount stays 0 and both ids stay Guid.Empty, and a use of
                // 0 is still recorded.
                if (dtSelect.Rows.Count > 0 && dtSelect.Rows[0]["Amount"] != System.DBNull.Value)
                {
                    // GF.Cdecimal converts the stored Money value; a DBNull amount keeps the
                    // default of 0.
                    decCreditTotal = GF.Cdecimal(dtSelect.Rows[0]["Amount"]);
                }
                if (dtSelect.Rows.Count > 0 && dtSelect.Rows[0]["Customer_Id_Number"] != System.DBNull.Value)
                {
                    customerIdNumber = new Guid(Convert.ToString(dtSelect.Rows[0]["Customer_Id_Number"]));
                    // The invoice id is only read when the customer id is present; if it is DBNull
                    // here, Convert.ToString yields an empty string, new Guid throws, and the
                    // method returns -1 after the status change has already been saved.
                    InvoiceIdNumber = new Guid(Convert.ToString(dtSelect.Rows[0]["Invoice_Id_Number"]));
                }

                // The use is drawn from the voided credit itself, not from the customer's other
                // credits.
                objCustomerCreditUse creditUse = new objCustomerCreditUse();
                creditUse.Customer_Credit_Use_Id_Number = Guid.NewGuid();
                creditUse.Customer_Credit_Id_Number = Customer_Credit_Id_Number;
                creditUse.Invoice_Id_Number = InvoiceIdNumber;
                creditUse.Memo = "Void";
                // Example: voiding a credit whose Amount is 100 inserts a use of 100, so
                // GetAvailableCustomerCredits for that customer falls by 100 even though the
                // credit row remains in its sum.
                creditUse.Amount = decCreditTotal;
                creditUse.CreationDate = DateTime.Now;
                creditUse.ModifiedDate = DateTime.Now;
                creditUse.User_Id_Number = Current_User.User_Id_Number;
                // The result of InsertCustomerCreditUse is not checked; 1 is returned unless it
                // throws.
                creditUse.InsertCustomerCreditUse(creditUse);
                return 1;
            }
            catch (Exception)
            {
                return -1;
            }
        }

        public DataTable GetCreditInvoiceByCustomers()
        {
            Database.Database cyrofenDb = new Database.Database();
            try
            {
                string strSql = string.Empty;

                // Inner joins drop any credit whose customer, invoice or the invoice's job has no
                // matching row; there is no status filter, so used and void credits appear too.
                strSql = "SELECT TCC.Customer_Credit_Id_Number, TCC.Amount, TCC.Invoice_Id_Number, TJ.JobName, TCust.Company_Name, TI.Description, TI.Creation_Date, " +
                            "TI.Invoice_Number FROM tbl_Customer_Credit AS TCC INNER JOIN tbl_Customer AS TCust ON TCC.Customer_Id_Number = TCust.Customer_Id_Number " +
                            "INNER JOIN tbl_Invoice AS TI ON TCC.Invoice_Id_Number = TI.Invoice_Id_Number INNER JOIN tbl_Job AS TJ ON TI.Job_Id_Number = TJ.Job_Id_Number " +
                            "WHERE TCust.Company_Id_Number=@Company_Id_Number";

                SqlCeCommand cmd = new SqlCeCommand();
                // The company filter comes from objCompany.Company_Id_Number, so results depend on
                // which company is current at the time of the call.
                cmd.Parameters.Add(new SqlCeParameter("@Company_Id_Number", SqlDbType.UniqueIdentifier)).Value = objCompany.Company_Id_Number;

                return cyrofenDb.SQL_SELECT(strSql, cmd);

            }
            catch (Exception)
            {
                // Null, not an empty table, signals failure; callers must test for it before
                // reading rows.
                return null;
            }
        }

        public DataTable GetCreditInvoiceByCustomer(Guid Customer_Id_Number)
        {
            Database.Database cyrofenDb = new Database.Database();
            try
            {
                string strSql = string.Empty;

                // The customer is reached through job and invoice, not through
                // TCC.Customer_Id_Number, so a credit is listed for the customer who owns the
                // invoice's job.
                strSql = "SELECT TC.Customer_Id_Number, TJ.Job_Id_Number, TJ.JobName, TI.Description, TI.Creation_Date, TI.PONumber, TI.Invoice_Id_Number, TI.Invoice_Number, " +
                        "TCC.Customer_Credit_Id_Number, TCC.Amount FROM tbl_Customer AS TC INNER JOIN tbl_Job AS TJ ON TC.Customer_Id_Number = TJ.Customer_Id_Number INNER JOIN " +
                        "tbl_Invoice AS TI ON TJ.Job_Id_Number = TI.Job_Id_Number INNER JOIN tbl_Customer_Credit AS TCC ON TI.Invoice_Id_Number = TCC.Invoice_Id_Number " +
                        "WHERE TC.Customer_Id_Number=@Customer_Id_Number AND TCC.Status <> @Status";  

                SqlCeCommand cmd = new SqlCeCommand();
                cmd.Parameters.Add(new SqlCeParameter("@Customer_Id_Number", SqlDbType.UniqueIdentifier)).Value = Customer_Id_Number;
                // Only rows whose status equals Credit_Amount_Used are excluded; partial and void
                // credits are still returned.
                cmd.Parameters.Add(new SqlCeParameter("@Status", SqlDbType.Int)).Value = (int)StatusTypes.Status.Credit_Amount_Used;
                  

                return cyrofenDb.SQL_SELECT(strSql, cmd);

            }
            catch (Exception)
            {
                // As with GetCreditInvoiceByCustomers, failure yields null rather than an empty
                // table.
                return null;
            }
        }

        public decimal GetAvailableCustomerCredits(Guid Customer_Id_Number)
        {
            Database.Database cyrofenDb = new Database.Database();
            try
            {
                decimal decTotal = 0;
                decimal decSpends = 0;
                decimal decTotalCredits = 0;

                string strSql = string.Empty;

                // The sum covers every status and returns a single NULL row when the customer has
                // no credits, which the DBNull check below turns into 0.
                strSql = "SELECT SUM(Amount) AS TotalCredits FROM tbl_Customer_Credit WHERE Customer_Id_Number=@Customer_Id_Number";

                SqlCeCommand cmd = new SqlCeCommand();
                cmd.Parameters.Add(new SqlCeParameter("@Customer_Id_Number", SqlDbType.UniqueIdentifier)).Value = Customer_Id_Number;

                DataTable dt = cyrofenDb.SQL_SELECT(strSql, cmd);
                objCustomerCreditUse creditUses = new objCustomerCreditUse();

                if (dt.Rows.Count > 0 && dt.Rows[0]["TotalCredits"] != System.DBNull.Value)
                {
                    decTotalCredits = GF.Cdecimal(dt.Rows[0]["TotalCredits"]);
                }

                // Spends come from objCustomerCreditUse, so credit use rows, including those
                // written by VoidCustomerCredit, are what lower the balance.
                decSpends = creditUses.GetCustomerCreditUsesSUMByCustomerID(Customer_Id_Number);
                // Example: credits of 150 and 50 with uses totalling 120 give 200 - 120 = 80;
                // nothing in this method stops the result going below zero.
                decTotal = decTotalCredits - decSpends;


                return decTotal;
            }
            catch (Exception)
            {
                // A failure returns 0, which callers cannot tell apart from a customer with no
                // available credit.
                return 0;
            }
        }

        /// <summary>
        /// The result starts as Guid.Empty. It is returned unchanged when no row matches or the
        /// lookup throws. If several credits share the invoice, the first row returned is used.
        /// </summary>
        public Guid GetCustomerCreditIdByInvoiceId(Guid Invoice_Id_Number)
        {
            Database.Database cyrofenDb = new Database.Database();
            Guid Customer_Credit_Id_Number = Guid.Empty;
            try
            {
                string strSql = string.Empty;

                // All columns are selected but only Customer_Credit_Id_Number is read from the
                // first row.
                strSql = "SELECT * FROM tbl_Customer_Credit WHERE Invoice_Id_Number=@Invoice_Id_Number";

                SqlCeCommand cmd = new SqlCeCommand();
                cmd.Parameters.Add(new SqlCeParameter("@Invoice_Id_Number", SqlDbType.UniqueIdentifier)).Value = Invoice_Id_Number;

                DataTable dt = cyrofenDb.SQL_SELECT(strSql, cmd);

                if (dt.Rows.Count > 0 && dt.Rows[0]["Customer_Credit_Id_Number"] != System.DBNull.Value)
                {
                    // The value is converted through its string form into a Guid; a failure there
                    // is swallowed by the empty catch and leaves Guid.Empty.
                    Customer_Credit_Id_Number = new Guid(Convert.ToString(dt.Rows[0]["Customer_Credit_Id_Number"]));
                }

            }
            catch (Exception)
            {

            }
            return Customer_Credit_Id_Number;
        }
    }
}
