/*
 * Records how customer credits are spent against invoices in a SQL Server Compact table and
 * reports how much of them has been spent. An instance carries one use record's fields, which
 * InsertCustomerCreditUse cleans through Validation and writes with a parameterized command via
 * Database. SpendCredit walks a customer's credits from objCustomerCredit, subtracts what each has
 * already given (GetCreditUsesSUMByCustomerCreditID) and inserts use records until the needed
 * amount is covered, marking each touched credit partial or used. The query methods turn any
 * exception into null or 0, so a zero total can also mean the query failed. Each method builds its
 * own Database object and shares no state beyond GF.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using Cyrofen.Backend.General;
using Cyrofen.Backend.Database;

namespace Cyrofen.Backend.Objects
{
    class objCustomerCreditUse
    {
        /// <summary>
        /// Used only for its Cdecimal conversion of values read from result rows.
        /// </summary>
        Cyrofen.Backend.General.General_Functions GF = new Cyrofen.Backend.General.General_Functions();
        
        #region "__PROPERTIES"
        #region "private variables"

        private Guid _Customer_Credit_Use_Id_Number;
        private Guid _Customer_Credit_Id_Number;
        private Guid _Invoice_Id_Number;
        private string _Memo;
        private decimal _Amount;
        private DateTime _CreationDate;
        private DateTime _ModifiedDate;
        private Guid _User_Id_Number;
        #endregion
        public Guid Customer_Credit_Use_Id_Number
        {
            get { return _Customer_Credit_Use_Id_Number; }
            set { _Customer_Credit_Use_Id_Number = value; }
        }
        public Guid Customer_Credit_Id_Number
        {
            get { return _Customer_Credit_Id_Number; }
            set { _Customer_Credit_Id_Number = value; }
        }
        public Guid Invoice_Id_Number
        {
            get { return _Invoice_Id_Number; }
            set { _Invoice_Id_Number = value; }
        }
        public string Memo
        {
            get { return _Memo; }
            set { _Memo = value; }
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
        #endregion
        #region "INSERT DATA FUNCTIONS"
        /// <summary>
        /// Works on the argument, not on the instance it is called through; SpendCredit calls it on
        /// the same object it passes in. Returns 1 once SQL_INSERT returns without throwing, and -1
        /// if building the parameters or the insert throws.
        /// </summary>
        public int InsertCustomerCreditUse(objCustomerCreditUse oCustomerCreditUse)
        {
            Validation Valid = new Validation();
            // This cleaning and cast run before the try block, so an exception here reaches the
            // caller instead of becoming -1.
            oCustomerCreditUse = (objCustomerCreditUse)Valid.CleanDataForSQL(oCustomerCreditUse);

            Cyrofen.Backend.Database.Database db = new Database.Database();
            try
            {
                string SqlString = string.Empty;
                SqlString = "INSERT INTO tbl_Customer_Credit_Use (Customer_Credit_Use_Id_Number, Customer_Credit_Id_Number, Invoice_Id_Number, Memo, Amount, CreationDate, ModifiedDate, User_Id_Number ) ";
                SqlString += "Values (@Customer_Credit_Use_Id_Number, @Customer_Credit_Id_Number, @Invoice_Id_Number, @Memo, @Amount, @CreationDate, @ModifiedDate, @User_Id_Number );";

                // The command carries only the parameters; the SQL text is handed to SQL_INSERT
                // beside it.
                SqlCeCommand Command = new SqlCeCommand();
                Command.Parameters.Add(new SqlCeParameter("@Customer_Credit_Use_Id_Number", SqlDbType.UniqueIdentifier)).Value = oCustomerCreditUse.Customer_Credit_Use_Id_Number;
                // Reading the private fields gives the same values as the properties, since the
                // accessors do nothing else.
                Command.Parameters.Add(new SqlCeParameter("@Customer_Credit_Id_Number", SqlDbType.UniqueIdentifier)).Value = oCustomerCreditUse._Customer_Credit_Id_Number;
                Command.Parameters.Add(new SqlCeParameter("@Invoice_Id_Number", SqlDbType.UniqueIdentifier)).Value = oCustomerCreditUse._Invoice_Id_Number;
                Command.Parameters.Add(new SqlCeParameter("@Memo", SqlDbType.NVarChar)).Value = oCustomerCreditUse.Memo;
                Command.Parameters.Add(new SqlCeParameter("@Amount", SqlDbType.Money)).Value = oCustomerCreditUse.Amount;
                Command.Parameters.Add(new SqlCeParameter("@CreationDate", SqlDbType.DateTime)).Value = oCustomerCreditUse.CreationDate;
                Command.Parameters.Add(new SqlCeParameter("@ModifiedDate", SqlDbType.DateTime)).Value = oCustomerCreditUse.ModifiedDate;
                Command.Parameters.Add(new SqlCeParameter("@User_Id_Number", SqlDbType.UniqueIdentifier)).Value = oCustomerCreditUse.User_Id_Number;

                db.SQL_INSERT(SqlString, Command);
                return 1;
            }
            catch (Exception ex)
            {
                return -1;
            }
        }
        #endregion
        #region "GET DEATILS FUNCTIONS"

        /// <summary>
        /// Returns every column of the use rows for one credit, or null when the query throws, so
        /// callers must check for null as well as for an empty table.
        /// </summary>
        public DataTable GetCustomerCreditUses(Guid Customer_Credit_Id_Number)
        {
            Database.Database db = new Database.Database();
            try
            {
                string SqlString = string.Empty;
                SqlString = "SELECT * FROM tbl_Customer_Credit_Use WHERE Customer_Credit_Id_Number=@Customer_Credit_Id_Number;";
                SqlCeCommand Command = new SqlCeCommand();
                Command.Parameters.Add(new SqlCeParameter("@Customer_Credit_Id_Number", SqlDbType.UniqueIdentifier)).Value = Customer_Credit_Id_Number;
                return db.SQL_SELECT(SqlString, Command);

            }
            catch (Exception ex)
            {
                return null;
            }

        }

        /// <summary>
        /// Returns 1 when the loop ends without error, including when the credits ran out before
        /// the full amount was covered, and 0 on a failed insert or any exception. Example with 100
        /// needed: credit A has Amount 60 with 10 already spent, so 50 is left; 50 ≤ 100, so a use
        /// of 50 is inserted, A is marked used and 50 remains. Credit B has 80 and nothing spent;
        /// 80 &gt; 50, so a use of 50 is inserted, B is marked partial and the need drops to 0.
        /// Every later row then matches neither branch.
        /// </summary>
        public int SpendCredit(Guid Customer_Id_Number, Guid InvoiceToPay, decimal inAmountNeeded)
        {
            Cyrofen.Backend.Database.Database db = new Database.Database();
            try
            {
                objCustomerCredit oCustomerCredit = new objCustomerCredit();
                // Credits are consumed in the order this table returns them.
                DataTable AvaillableCredits = oCustomerCredit.GetCreditInvoiceByCustomer(Customer_Id_Number);
                Decimal AmountNeeded = inAmountNeeded;
                for (int Row = 0; Row < AvaillableCredits.Rows.Count; Row++)
                {
                    //Some need to be used for this invoice!
                    Guid Customer_Credit_Id_Number = new Guid(Convert.ToString(AvaillableCredits.Rows[Row]["Customer_Credit_Id_Number"]));
                    // Amount is the credit's full size; what is left of it comes from subtracting
                    // the recorded uses on the next lines.
                    Decimal AvaillableCredit = GF.Cdecimal(AvaillableCredits.Rows[Row]["Amount"]);
                    // Runs one sum query per credit row.
                    Decimal PreviouslySpent =  GetCreditUsesSUMByCustomerCreditID(Customer_Credit_Id_Number);
                    Decimal TotalAvaillable = AvaillableCredit - PreviouslySpent;

                    // Strictly greater: the credit outlasts the need, so only the remaining need
                    // is spent and the credit is left partial.
                    if (TotalAvaillable > AmountNeeded && AmountNeeded > 0)
                    {
                        //create the create use record!
                        objCustomerCreditUse oCustomerCreditUse = new objCustomerCreditUse();
                        oCustomerCreditUse.Customer_Credit_Use_Id_Number = Guid.NewGuid();
                        oCustomerCreditUse.Customer_Credit_Id_Number = Customer_Credit_Id_Number;
                        oCustomerCreditUse.Invoice_Id_Number = InvoiceToPay;
                        oCustomerCreditUse.Memo = "";
                        oCustomerCreditUse.CreationDate = DateTime.Now;
                        oCustomerCreditUse.ModifiedDate = DateTime.Now;
                        // The use record is stamped with the user held in Current_User.
                        oCustomerCreditUse.User_Id_Number = Current_User.User_Id_Number;
                        oCustomerCreditUse.Amount = AmountNeeded;
                        if (oCustomerCreditUse.InsertCustomerCreditUse(oCustomerCreditUse) != 1)
                        {
                            // Returning here skips the status update below, so this credit is left
                            // unmarked.
                            return 0;
                        }

                        // Setting the need to zero keeps both branches from matching on any later
                        // row, since each requires AmountNeeded > 0.
                        AmountNeeded = 0;
                        //update the create record!
                        oCustomerCredit.UpdateCustomerCreditAmountToPartial(Customer_Credit_Id_Number);
                    }
                    else if (TotalAvaillable <= AmountNeeded && AmountNeeded > 0)
                    {
                        //create the create use record!
                        objCustomerCreditUse oCustomerCreditUse = new objCustomerCreditUse();
                        oCustomerCreditUse.Customer_Credit_Use_Id_Number = Guid.NewGuid();
                        oCustomerCreditUse.Customer_Credit_Id_Number = Customer_Credit_Id_Number;
                        oCustomerCreditUse.Invoice_Id_Number = InvoiceToPay;
                        oCustomerCreditUse.Memo = "";
                        oCustomerCreditUse.CreationDate = DateTime.Now;
                        oCustomerCreditUse.ModifiedDate = DateTime.Now;
                        oCustomerCreditUse.User_Id_Number = Current_User.User_Id_Number;
                        // The whole remainder of this credit is spent, not the need.
                        oCustomerCreditUse.Amount = TotalAvaillable;
                        if (oCustomerCreditUse.InsertCustomerCreditUse(oCustomerCreditUse) != 1)
                        {
                            return 0;
                        }
                        // Example: need 100, available 50, so 50 is carried to the next credit.
                        AmountNeeded = AmountNeeded - TotalAvaillable;
                        //update the create record!
                        oCustomerCredit.UpdateCustomerCreditAmountToUsed(Customer_Credit_Id_Number);

                    }

                }
                // 1 means the loop finished without an exception and every insert succeeded;
                // a failed insert returns 0 before its credit is updated.
                return 1;
            }
            catch (Exception ex)
            {
                // Any exception, such as an id string that new Guid can't parse, gives 0, the same
                // value as a failed insert.
                return 0;
            }
        }

        /// <summary>
        /// Sums the use amounts for one credit; the inner join counts only uses whose credit row
        /// exists in tbl_Customer_Credit.
        /// </summary>
        public decimal GetCreditUsesSUMByCustomerCreditID(Guid Customer_Credit_Id)
        {
            Database.Database db = new Database.Database();
            try
            {
                string SqlString = string.Empty;
                SqlString = "SELECT SUM(TCCU.Amount) AS TotalSpent FROM tbl_Customer_Credit AS TCC INNER JOIN ";
                SqlString += "tbl_Customer_Credit_Use AS TCCU ON TCC.Customer_Credit_Id_Number = TCCU.Customer_Credit_Id_Number ";
                SqlString += "WHERE TCCU.Customer_Credit_Id_Number=@Customer_Credit_Id_Number;";

                SqlCeCommand Command = new SqlCeCommand();
                Command.Parameters.Add(new SqlCeParameter("@Customer_Credit_Id_Number", SqlDbType.UniqueIdentifier)).Value = Customer_Credit_Id;
                DataTable DS = db.SQL_SELECT(SqlString, Command);

                Decimal AmountUsed = 0;
                // SUM over no matching rows yields NULL, so a credit that has never been used
                // gives 0 here rather than a conversion error.
                if (DS.Rows.Count > 0 && DS.Rows[0]["TotalSpent"] != System.DBNull.Value)
                {
                    AmountUsed = GF.Cdecimal(DS.Rows[0]["TotalSpent"]);
                }
                return AmountUsed;

            }
            catch (Exception ex)
            {
                // A query failure also gives 0, which SpendCredit would read as a credit with
                // nothing spent.
                return 0;
            }

        }
        /// <summary>
        /// Finds the credit row linked to the invoice and returns what has been spent from that
        /// credit, not what was spent on the invoice.
        /// </summary>
        public decimal GetCreditUsesSUMByInvoiceID(Guid Invoice_Id)
        {
            Database.Database db = new Database.Database();
            try
            {
                string SqlString = string.Empty;
                SqlString = "SELECT Customer_Credit_Id_Number, Customer_Id_Number, Invoice_Id_Number, Amount, CreationDate, ModifiedDate, User_Id_Number, Status FROM ";
                SqlString += "tbl_Customer_Credit ";
                SqlString += "WHERE Invoice_Id_Number=@Invoice_Id_Number;";


                SqlCeCommand Command = new SqlCeCommand();
                Command.Parameters.Add(new SqlCeParameter("@Invoice_Id_Number", SqlDbType.UniqueIdentifier)).Value = Invoice_Id;
                DataTable DS = db.SQL_SELECT(SqlString, Command);
                // there should only be 1 return - ....get thereturn transaction..
                Guid Customer_Credit_Id_Number = new Guid(Convert.ToString(DS.Rows[0]["Customer_Credit_Id_Number"]));

                return GetCreditUsesSUMByCustomerCreditID(Customer_Credit_Id_Number);

            }
            catch (Exception ex)
            {
                return 0;
            }

        }


        /// <summary>
        /// Same sum as GetCreditUsesSUMByCustomerCreditID, but filtered on the credit's customer,
        /// so it totals uses across all of that customer's credits.
        /// </summary>
        public decimal GetCustomerCreditUsesSUMByCustomerID(Guid Customer_Id_Number)
        {
            Database.Database db = new Database.Database();
            try
            {
                string SqlString = string.Empty;
                SqlString = "SELECT SUM(TCCU.Amount) AS TotalSpent FROM tbl_Customer_Credit AS TCC INNER JOIN ";
                SqlString += "tbl_Customer_Credit_Use AS TCCU ON TCC.Customer_Credit_Id_Number = TCCU.Customer_Credit_Id_Number ";
                SqlString += "WHERE TCC.Customer_Id_Number=@Customer_Id_Number;";

                SqlCeCommand Command = new SqlCeCommand();
                Command.Parameters.Add(new SqlCeParameter("@Customer_Id_Number", SqlDbType.UniqueIdentifier)).Value = Customer_Id_Number;
                DataTable DS = db.SQL_SELECT(SqlString, Command);

                Decimal AmountUsed = 0;
                // A customer with no credit uses gets a NULL sum, turned into 0 here.
                if (DS.Rows.Count > 0 && DS.Rows[0]["TotalSpent"] != System.DBNull.Value)
                {
                    AmountUsed = GF.Cdecimal(DS.Rows[0]["TotalSpent"]);
                }
                return AmountUsed;

            }
            catch (Exception ex)
            {
                // Errors are reported as 0, indistinguishable from a customer who has spent
                // nothing.
                return 0;
            }

        }
        #endregion
    }
}
