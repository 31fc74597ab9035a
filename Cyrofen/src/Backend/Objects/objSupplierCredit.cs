/*
 * Reads and writes supplier credits in the tbl_Supplier_Credit table of a SQL Server Compact
 * database. The same class serves as the credit row's data holder and as the gateway that saves
 * and queries it. Each method creates its own Database instance, binds typed SqlCeParameters to a
 * fixed query and passes both to SQL_INSERT, SQL_UPDATE or SQL_SELECT. Status changes overwrite
 * Status, ModifiedDate and the editing user, and voiding also writes a use row through
 * objSupplierCreditUse. Exceptions raised inside each method's try block become -1, null,
 * Guid.Empty or 0.
 */
using System;

using System.Data;
using System.Data.SqlServerCe;
using Cyrofen.Backend.General;
using Cyrofen.Backend.Database;

namespace Cyrofen.Backend.Objects
{
    /// <summary>
    /// An instance either carries one credit's values in its properties or acts on credits that are
    /// passed in or looked up by id.
    /// </summary>
    class objSupplierCredit
    {
        /// <summary>
        /// Used only for Cdecimal conversions of values read from DataTable rows.
        /// </summary>
        General_Functions GF = new General_Functions();

        #region Private Variables

            /// <summary>
            /// Primary key of the credit row. InsertSupplierCredit writes it as given, so a record
            /// that never had it assigned is inserted with Guid.Empty.
            /// </summary>
            private Guid _Supplier_Credit_Id_Number;
            private Guid _Supplier_Id_Number;
            /// <summary>
            /// Links the credit to an invoice. The two GetCreditInvoiceBy queries join on this
            /// column, so a credit whose invoice id has no matching invoice rows is left out of
            /// their results.
            /// </summary>
            private Guid _Invoice_Id_Number;
            private decimal _Amount;
            private DateTime _CreationDate;
            private DateTime _ModifiedDate;
            private Guid _User_Id_Number;
            /// <summary>
            /// Holds an Enums.clsSupplierCreditStatus value cast to int. The update methods write
            /// PartiallyUsed, FullyUsed or VoidCredit this way, while InsertSupplierCredit stores
            /// whatever the caller set.
            /// </summary>
            private int _Status;

        #endregion

        #region Public Properties

            public Guid Supplier_Credit_Id_Number
            {
                get { return _Supplier_Credit_Id_Number; }
                set { _Supplier_Credit_Id_Number = value; }
            }

            public Guid Supplier_Id_Number
            {
                get { return _Supplier_Id_Number; }
                set { _Supplier_Id_Number = value; }
            }

            public Guid Invoice_Id_Number
            {
                get { return _Invoice_Id_Number; }
                set { _Invoice_Id_Number = value; }
            }

            public decimal Amount
            {
                get { return _Amount; }
                set { _Amount = value; }
            }

            public DateTime CreationDate
            {
                get { return _CreationDate; }
                set { _CreationDate = value; }
            }

            public DateTime ModifiedDate
            {
                get { return _ModifiedDate; }
                set { _ModifiedDate = value; }
            }

            public Guid User_Id_Number
            {
                get { return _User_Id_Number; }
                set { _User_Id_Number = value; }
            }

            public int Status
            {
                get { return _Status; }
                set { _Status = value; }
            }

        #endregion


        /// <summary>
        /// Saves the values of the object passed in as a new row, not the values of this instance.
        /// The caught exception is discarded, so callers see only 1 or -1.
        /// </summary>
        public int InsertSupplierCredit( objSupplierCredit oSupplierCredit)
        {
            Database.Database DB = new Database.Database();

            try
            {
                String query = string.Empty;
                query = "INSERT INTO tbl_Supplier_Credit (Supplier_Credit_Id_Number, Supplier_Id_Number, Invoice_Id_Number, Amount, CreationDate, ModifiedDate, User_Id_Number, Status ) Values (@Supplier_Credit_Id_Number, @Supplier_Id_Number, @Invoice_Id_Number, @Amount, @CreationDate, @ModifiedDate, @User_Id_Number, @Status );";
                SqlCeCommand command = new SqlCeCommand();
                command.Parameters.Add(new SqlCeParameter("@Supplier_Credit_Id_Number", SqlDbType.UniqueIdentifier)).Value = oSupplierCredit.Supplier_Credit_Id_Number;
                command.Parameters.Add(new SqlCeParameter("@Supplier_Id_Number", SqlDbType.UniqueIdentifier)).Value = oSupplierCredit.Supplier_Id_Number;
                command.Parameters.Add(new SqlCeParameter("@Invoice_Id_Number", SqlDbType.UniqueIdentifier)).Value = oSupplierCredit.Invoice_Id_Number;
                command.Parameters.Add(new SqlCeParameter("@Amount", SqlDbType.Money)).Value = oSupplierCredit.Amount;
                command.Parameters.Add(new SqlCeParameter("@CreationDate", SqlDbType.DateTime)).Value = oSupplierCredit.CreationDate;
                command.Parameters.Add(new SqlCeParameter("@ModifiedDate", SqlDbType.DateTime)).Value = oSupplierCredit.ModifiedDate;
                command.Parameters.Add(new SqlCeParameter("@User_Id_Number", SqlDbType.UniqueIdentifier)).Value = oSupplierCredit.User_Id_Number;
                command.Parameters.Add(new SqlCeParameter("@Status", SqlDbType.Int)).Value = oSupplierCredit.Status;

                // Any result from SQL_INSERT is not examined, so a return of 1 means only that no
                // exception was raised.
                DB.SQL_INSERT(query, command);
                return 1;
            }
            catch (Exception exp)
            {
                return -1;
            }

        }

        /// <summary>
        /// Sets Status to PartiallyUsed and stamps ModifiedDate with local time and User_Id_Number
        /// with Current_User. The Amount column is not changed. Returns 1 once SQL_UPDATE returns
        /// without throwing, even if no row has the given id, and returns -1 after a caught
        /// exception.
        /// </summary>
        public int UpdateSupplierCreditAmountToPartial(Guid Supplier_Credit_Id)
        {
            try
            {
                Database.Database DB = new Database.Database();

                string Update_Query = "";
                Update_Query += "UPDATE tbl_Supplier_Credit SET Status=@Status, ModifiedDate=@ModifiedDate, User_Id_Number=@UserIdNumber WHERE Supplier_Credit_Id_Number=@SupplierCreditId;";

                SqlCeCommand command = new SqlCeCommand();
                command.Parameters.Add(new SqlCeParameter("@Status", SqlDbType.Int)).Value = (int)Enums.clsSupplierCreditStatus.PartiallyUsed;
                command.Parameters.Add(new SqlCeParameter("@ModifiedDate", SqlDbType.DateTime)).Value = DateTime.Now;
                command.Parameters.Add(new SqlCeParameter("@UserIdNumber", SqlDbType.UniqueIdentifier)).Value = Current_User.User_Id_Number ;
                command.Parameters.Add(new SqlCeParameter("@SupplierCreditId", SqlDbType.UniqueIdentifier)).Value = Supplier_Credit_Id;

                DB.SQL_UPDATE(Update_Query, command);

                return 1;
            }
            catch (Exception exp)
            {
            }
            return -1;
        }

        /// <summary>
        /// Works the same way as UpdateSupplierCreditAmountToPartial but writes FullyUsed. Only
        /// Status, ModifiedDate and User_Id_Number change, and the same 1 / -1 return rule applies.
        /// </summary>
        public int UpdateSupplierCreditAmountToUsed(Guid Supplier_Credit_Id)
        {
            try
            {
                Database.Database DB = new Database.Database();

                string Update_Query = "";
                Update_Query += "UPDATE tbl_Supplier_Credit SET Status=@Status, ModifiedDate=@ModifiedDate, User_Id_Number=@User_Id_Number WHERE Supplier_Credit_Id_Number=@Supplier_Credit_Id_Number;";

                SqlCeCommand command = new SqlCeCommand();
                command.Parameters.Add(new SqlCeParameter("@Status", SqlDbType.Int)).Value = (int)Enums.clsSupplierCreditStatus.FullyUsed;
                command.Parameters.Add(new SqlCeParameter("@ModifiedDate", SqlDbType.DateTime)).Value = DateTime.Now;
                command.Parameters.Add(new SqlCeParameter("@User_Id_Number", SqlDbType.UniqueIdentifier)).Value = Current_User.User_Id_Number;
                command.Parameters.Add(new SqlCeParameter("@Supplier_Credit_Id_Number", SqlDbType.UniqueIdentifier)).Value = Supplier_Credit_Id;

                DB.SQL_UPDATE(Update_Query, command);

                return 1;
            }
            catch (Exception exp)
            {
            }
            return -1;
        }

        /// <summary>
        /// Marks the credit void, then reads its amount and writes a use of that amount on the
        /// credit. The SUM in GetAvailableSupplierCredits has no Status filter, so a voided row
        /// still counts in TotalCredits. This use is what it is meant to be offset by.
        /// </summary>
        public int VoidSupplierCredit(Guid Supplier_Credit_Id_Number)
        {
            // The status update and the later use insert are separate calls with no shared
            // transaction here. An exception after the UPDATE, such as a failed SELECT or insert,
            // leaves the row marked void with no use written and returns -1.
            try
            {
                Database.Database DB = new Database.Database();

                string Update_Query = "";
                Update_Query += "UPDATE tbl_Supplier_Credit SET Status=@Status, ModifiedDate=@ModifiedDate, User_Id_Number=@User_Id_Number WHERE Supplier_Credit_Id_Number=@Supplier_Credit_Id_Number;";
                
                SqlCeCommand command = new SqlCeCommand();
                command.Parameters.Add(new SqlCeParameter("@Status", SqlDbType.Int)).Value = (int)Enums.clsSupplierCreditStatus.VoidCredit;
                command.Parameters.Add(new SqlCeParameter("@ModifiedDate", SqlDbType.DateTime)).Value = DateTime.Now;
                command.Parameters.Add(new SqlCeParameter("@User_Id_Number", SqlDbType.UniqueIdentifier)).Value = Current_User.User_Id_Number;
                command.Parameters.Add(new SqlCeParameter("@Supplier_Credit_Id_Number", SqlDbType.UniqueIdentifier)).Value = Supplier_Credit_Id_Number;

                DB.SQL_UPDATE(Update_Query, command);






                //We need to get the amount and the supplier id
                String Select_Query = string.Empty;
                // Reads back the row just updated. The UPDATE did not touch Amount or
                // Supplier_Id_Number, so these are the values stored at insert.
                Select_Query = "SELECT Amount, Supplier_Id_Number FROM tbl_Supplier_Credit WHERE Supplier_Credit_Id_Number=@Supplier_Credit_Id_Number";

                SqlCeCommand command2 = new SqlCeCommand();
                command2.Parameters.Add(new SqlCeParameter("@Supplier_Credit_Id_Number", SqlDbType.UniqueIdentifier)).Value = Supplier_Credit_Id_Number;

                DataTable dt = DB.SQL_SELECT(Select_Query, command2);

                //Declare our variables
                decimal Amount = 0;
                Guid Supplier_Id_Number = Guid.Empty;

                // If no row matches the id, Amount stays 0 and the supplier id stays Guid.Empty,
                // and the use is still written with those values.
                if (dt.Rows.Count > 0 && dt.Rows[0]["Amount"] != System.DBNull.Value)
                {
                    Amount = GF.Cdecimal(dt.Rows[0]["Amount"]);
                }

                if (dt.Rows.Count > 0 && dt.Rows[0]["Supplier_Id_Number"] != System.DBNull.Value)
                {
                    // The value is converted to a string and parsed back. A value not in Guid
                    // format makes the constructor throw, and the catch then returns -1.
                    Supplier_Id_Number = new Guid(Convert.ToString(dt.Rows[0]["Supplier_Id_Number"]));
                }


                //Now instantiate a supplier credit use object to spend the amount on this credit. 
                objSupplierCreditUse oSpend = new objSupplierCreditUse();
                // Guid.Empty is passed where an invoice id would go, because this use comes from a
                // void rather than an invoice. The use is written on this credit itself, whose
                // Status stays VoidCredit.
                oSpend.Supplier_Credit_Use_Id_Number = Guid.NewGuid();
                oSpend.Supplier_Credit_Id_Number = Supplier_Credit_Id_Number;
                oSpend.Invoice_Id_Number = Guid.Empty;
                oSpend.Memo = "";
                // Example: a voided credit of 250 gets a use of 250, which adds 250 to the used
                // side against the 250 that stays in the credit total.
                oSpend.Amount = Amount;
                oSpend.CreationDate = DateTime.Now;
                oSpend.ModifiedDate = DateTime.Now;
                oSpend.User_Id_Number = Current_User.User_Id_Number;
                // Any result from InsertSupplierCreditUse is ignored. Only an exception raised by
                // that call reaches the catch and makes this method return -1.
                oSpend.InsertSupplierCreditUse(oSpend);


                return 1;
            }
            catch (Exception exp)
            {
            }
            return -1;
        }

        /// <summary>
        /// Lists the credits of the company in objCompany.Company_Id_Number, with supplier and
        /// invoice details. The supplier is matched through tbl_Supplier_Invoices on the invoice
        /// id, not through the credit's own Supplier_Id_Number. An invoice id with several
        /// tbl_Supplier_Invoices rows makes its credit appear once for each row. Inner joins drop
        /// credits that lack those rows. Returns null on an exception, so callers must check the
        /// result before reading Rows.
        /// </summary>
        public DataTable GetCreditInvoiceBySupplier()
        {
            Database.Database DB = new Database.Database();
            try
            {
                String Query = string.Empty;
                Query = "SELECT TS.Company_Id_Number, TS.Name, TS.Supplier_Id_Number, TSC.Supplier_Credit_Id_Number, TSC.Invoice_Id_Number, TSC.Amount, TSC.CreationDate, TSC.ModifiedDate, TSC.User_Id_Number, TSC.Status, TI.Description, TI.PONumber, TI.Invoice_Number, TI.Creation_Date FROM tbl_Supplier AS TS INNER JOIN tbl_Supplier_Invoices AS TSI ON TS.Supplier_Id_Number = TSI.Supplier_Id_Number INNER JOIN tbl_Supplier_Credit AS TSC ON TSI.Invoice_Id_Number = TSC.Invoice_Id_Number INNER JOIN tbl_Invoice AS TI ON TSC.Invoice_Id_Number = TI.Invoice_Id_Number WHERE TS.Company_Id_Number=@Company_Id_Number";

                SqlCeCommand command = new SqlCeCommand();

                command.Parameters.Add(new SqlCeParameter("@Company_Id_Number", SqlDbType.UniqueIdentifier)).Value = objCompany.Company_Id_Number;

                return DB.SQL_SELECT(Query, command);
            }
            catch (Exception exp)
            {
                return null;
            }

        }

        /// <summary>
        /// Runs the same joined query as GetCreditInvoiceBySupplier, filtered by the given supplier
        /// id instead of the company. The filtered supplier is still the one linked to the invoice
        /// in tbl_Supplier_Invoices. Returns null on an exception.
        /// </summary>
        public DataTable GetCreditInvoiceBySupplierId( Guid Supplier_Id)
        {
            Database.Database DB = new Database.Database();
            try
            {
                String Query = string.Empty;
                Query = "SELECT TS.Company_Id_Number, TS.Name, TS.Supplier_Id_Number, TSC.Supplier_Credit_Id_Number, TSC.Invoice_Id_Number, TSC.Amount, TSC.CreationDate, TSC.ModifiedDate, TSC.User_Id_Number, TSC.Status, TI.Description, TI.PONumber, TI.Invoice_Number, TI.Creation_Date FROM tbl_Supplier AS TS INNER JOIN tbl_Supplier_Invoices AS TSI ON TS.Supplier_Id_Number = TSI.Supplier_Id_Number INNER JOIN tbl_Supplier_Credit AS TSC ON TSI.Invoice_Id_Number = TSC.Invoice_Id_Number INNER JOIN tbl_Invoice AS TI ON TSC.Invoice_Id_Number = TI.Invoice_Id_Number WHERE TS.Supplier_Id_Number=@Supplier_Id_Number";

                SqlCeCommand command = new SqlCeCommand();

                command.Parameters.Add(new SqlCeParameter("@Supplier_Id_Number", SqlDbType.UniqueIdentifier)).Value = Supplier_Id;

                return DB.SQL_SELECT(Query, command);
            }
            catch (Exception exp)
            {
                return null;
            }

        }

        /// <summary>
        /// Returns the supplier's credit total minus the used amount. Example: credits of 100 and
        /// 40 with 30 reported as used give 110, and uses above the total give a negative result.
        /// On an exception a message box is shown and 0 is returned, which callers cannot tell
        /// apart from a real zero balance.
        /// </summary>
        public decimal GetAvailableSupplierCredits(Guid Supplier_Id_Number)
        {
            Database.Database DB = new Database.Database();

            try
            {
                Decimal Remaining = 0;
                Decimal Used = 0;
                Decimal TotalCredits = 0;

                //OK, we're going to need to add the total credits amount together first
                String Query = string.Empty;
                // SUM over no matching rows yields NULL, which arrives as DBNull. The check below
                // then leaves TotalCredits at 0.
                Query = "SELECT SUM(Amount) AS TotalCredits FROM tbl_Supplier_Credit WHERE Supplier_Id_Number=@Supplier_Id_Number";

                SqlCeCommand command = new SqlCeCommand();
                command.Parameters.Add(new SqlCeParameter("@Supplier_Id_Number", SqlDbType.UniqueIdentifier)).Value = Supplier_Id_Number;

                DataTable dt = DB.SQL_SELECT(Query, command);

                //Instantiating the credit uses class to pull out the sum of the uses

                objSupplierCreditUse oCreditUse = new objSupplierCreditUse();

                if (dt.Rows.Count > 0 && dt.Rows[0]["TotalCredits"] != System.DBNull.Value)
                {
                    TotalCredits = GF.Cdecimal(dt.Rows[0]["TotalCredits"]);
                }

                // The supplier id is passed to GetCreditUsesSUMBySupplierCreditID as it stands,
                // and whatever that method sums for this id becomes Used.
                Used = oCreditUse.GetCreditUsesSUMBySupplierCreditID(Supplier_Id_Number);

                Remaining = TotalCredits - Used;
                return Remaining;
            }
            catch (Exception exp)
            {
                System.Windows.Forms.MessageBox.Show("There was an error calculating the supplier's available credits! " + exp.Message);
                return 0;
            }
            
        }

        /// <summary>
        /// Finds the credit recorded for an invoice. Only the first returned row is read and the
        /// query has no ORDER BY, so if several credits share the invoice id, which one comes back
        /// is not fixed. Returns Guid.Empty when no row matches, when the value is DBNull, or when
        /// an exception occurs, and callers cannot tell these cases apart.
        /// </summary>
        public Guid GetSupplierCreditIdFromInvoiceId( Guid Invoice_ID)
        {
            Database.Database DB = new Database.Database();
            try
            {
                String Query = string.Empty;
                Query = "SELECT Supplier_Credit_Id_Number FROM tbl_Supplier_Credit WHERE Invoice_Id_Number=@Invoice_Id_Number";

                SqlCeCommand command = new SqlCeCommand();

                command.Parameters.Add(new SqlCeParameter("@Invoice_Id_Number", SqlDbType.UniqueIdentifier)).Value = Invoice_ID;

                DataTable dt = DB.SQL_SELECT(Query, command);

                Guid Supplier_Credit_Id = Guid.Empty;

                if (dt.Rows.Count > 0 && dt.Rows[0]["Supplier_Credit_Id_Number"] != System.DBNull.Value)
                {
                    // Converts through a string like VoidSupplierCredit does. A badly formed value
                    // throws, and the catch then returns Guid.Empty.
                    Supplier_Credit_Id = new Guid(Convert.ToString(dt.Rows[0]["Supplier_Credit_Id_Number"]));
                }



                return Supplier_Credit_Id;
            }
            catch (Exception exp)
            {
                return Guid.Empty;
            }

        }


        

    }
}
