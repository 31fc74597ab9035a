/*
 * Records supplier credits being spent against invoices and reads those records back, working
 * through SQL Server Compact commands run by the Database class. SpendCredit is the main path: it
 * loads a supplier's credits through objSupplierCredit, works out each credit's unspent balance
 * with GetCreditUsesSUMBySupplierCreditID, writes use rows through InsertSupplierCreditUse, and
 * marks each touched credit as partial or used. The other methods return a DataTable or a summed
 * decimal, and the methods that catch exceptions return -1, null or 0 in place of throwing.
 */
using System;

namespace Cyrofen.Backend.Objects
{
    using System.Windows.Forms;
    using System.Data.SqlServerCe;
    using System.Data.SqlClient;

    using Cyrofen.Backend.Database;
    using Cyrofen.Backend.General;
    using System.Data;

    /// <summary>
    /// One instance holds a row of tbl_Supplier_Credit_Use, and the same type also runs the
    /// queries; InsertSupplierCreditUse reads the row from its argument rather than from this.
    /// </summary>
    class objSupplierCreditUse
    {
        /// <summary>
        /// Converts raw DataRow values to decimal in SpendCredit and the two SUM methods.
        /// </summary>
        Backend.General.General_Functions GF = new Cyrofen.Backend.General.General_Functions();

        /// <summary>
        /// Primary key of the use row; SpendCredit fills it with Guid.NewGuid for every row it
        /// writes.
        /// </summary>
        public Guid Supplier_Credit_Use_Id_Number
        {
            get { return _Supplier_Credit_Use_Id_Number; }
            set { _Supplier_Credit_Use_Id_Number = value; }
        }
        private Guid _Supplier_Credit_Use_Id_Number;

        /// <summary>
        /// Links the use to the credit it draws from; GetCreditUsesSUMBySupplierCreditID totals
        /// uses on this value.
        /// </summary>
        public Guid Supplier_Credit_Id_Number
        {
            get { return _Supplier_Credit_Id_Number; }
            set { _Supplier_Credit_Id_Number = value; }            
        }
        private Guid _Supplier_Credit_Id_Number;

        /// <summary>
        /// The invoice the credit amount was applied to; GetSupplierCreditUsesSUMbyInvoiceId totals
        /// on this value.
        /// </summary>
        public Guid Invoice_Id_Number
        {
            get { return _Invoice_Id_Number; }
            set { _Invoice_Id_Number = value; }
        }
        private Guid _Invoice_Id_Number;

        public string Memo
        {
            get { return _Memo; }
            set { _Memo = value; }
        }
        private string _Memo;

        /// <summary>
        /// Portion of the credit consumed by this use, bound as Money when inserted.
        /// </summary>
        public decimal Amount
        {
            get { return _Amount; }
            set { _Amount = value; }
        }
        private decimal _Amount;

        public DateTime CreationDate
        {
            get { return _CreationDate; }
            set { _CreationDate = value; }
        }
        private DateTime _CreationDate;

        public DateTime ModifiedDate
        {
            get { return _ModifiedDate; }
            set { _ModifiedDate = value; }
        }
        private DateTime _ModifiedDate;

        public Guid User_Id_Number
        {
            get { return _User_Id_Number; }
            set { _User_Id_Number = value; }
        }
        private Guid _User_Id_Number;

        /// <summary>
        /// INSERT SUPPLIER CREDIT USE
        /// </summary>
        public int InsertSupplierCreditUse(objSupplierCreditUse oSupplierCreditUse)
        {
            try
            {
                Database oDatabase = new Database();
                String SQL = String.Empty;

                // Each @ name here must match a parameter added below, because values are bound by
                // name.
                SQL = "INSERT INTO tbl_Supplier_Credit_Use (Supplier_Credit_Use_Id_Number, Supplier_Credit_Id_Number, Invoice_Id_Number, Memo, Amount, CreationDate, ModifiedDate, User_Id_Number ) Values (@Supplier_Credit_Use_Id_Number, @Supplier_Credit_Id_Number, @Invoice_Id_Number, @Memo, @Amount, @CreationDate, @ModifiedDate, @User_Id_Number );";

                SqlCeCommand cmd = new SqlCeCommand();

                cmd.Parameters.Add(new SqlCeParameter("@Supplier_Credit_Use_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = oSupplierCreditUse.Supplier_Credit_Use_Id_Number;
                cmd.Parameters.Add(new SqlCeParameter("@Supplier_Credit_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = oSupplierCreditUse.Supplier_Credit_Id_Number;
                cmd.Parameters.Add(new SqlCeParameter("@Invoice_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = oSupplierCreditUse.Invoice_Id_Number;

                cmd.Parameters.Add(new SqlCeParameter("@Memo", System.Data.SqlDbType.NVarChar)).Value = oSupplierCreditUse.Memo;
               
                cmd.Parameters.Add(new SqlCeParameter("@Amount", System.Data.SqlDbType.Money)).Value = oSupplierCreditUse.Amount;
                
                cmd.Parameters.Add(new SqlCeParameter("@CreationDate", System.Data.SqlDbType.DateTime)).Value = oSupplierCreditUse.CreationDate;
                cmd.Parameters.Add(new SqlCeParameter("@ModifiedDate", System.Data.SqlDbType.DateTime)).Value = oSupplierCreditUse.ModifiedDate;
                
                cmd.Parameters.Add(new SqlCeParameter("@User_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = oSupplierCreditUse.User_Id_Number;
                
                // The SQL text and the parameter-only command are passed separately, so SQL_INSERT
                // attaches the text and connection itself.
                oDatabase.SQL_INSERT(SQL, cmd);

                // 1 only means SQL_INSERT returned without throwing; any exception yields -1,
                // which SpendCredit treats as a reason to stop.
                return 1;
            }
            catch (Exception X)
            {
                // The exception is discarded, so callers learn only that the insert failed.
                return -1;
            }
        }

        /// <summary>
        /// Returns every use row for one credit, or null on any error, so callers must check for
        /// null before reading rows.
        /// </summary>
        public DataTable GetSupplierCreditUses(Guid Supplier_Credit_Id_Number)
        {
            try
            {
                Database oDatabase = new Database();
                String SQL = String.Empty;

                SQL = "SELECT * FROM tbl_Supplier_Credit_Use WHERE Supplier_Credit_Id_Number=@Supplier_Credit_Id_Number;";
                
                SqlCeCommand cmd = new SqlCeCommand();
                cmd.Parameters.Add(new SqlCeParameter("@Supplier_Credit_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = Supplier_Credit_Id_Number;
                
                return oDatabase.SQL_SELECT(SQL, cmd);
            }
            catch (Exception X)
            {
                return null;
            }

        }

        /// <summary>
        /// Spends a supplier's credits against one invoice until inAmountNeeded is covered or the
        /// credits run out, writing one use row per credit touched. It returns 1, or -1 if a
        /// use row cannot be stored.
        /// </summary>
        public int SpendCredit(Guid Supplier_Id_Number, Guid InvoiceToPay, decimal inAmountNeeded)
        {
            Database oDatabase = new Database();
            objSupplierCredit oSupplierCredit = new objSupplierCredit();

            // Credits are consumed in whatever order this query returns them, so that order
            // decides which credits get drawn first.
            DataTable dt = oSupplierCredit.GetCreditInvoiceBySupplierId(Supplier_Id_Number);

            // Working copy of the need; it shrinks as credits are applied and gates both branches
            // below.
            decimal AmountNeeded = inAmountNeeded;
            for (int i = 0; i < dt.Rows.Count; i++)//per credit
            {
                // The key is read through its string form and parsed back into a Guid.
                Guid Supplier_Credit_ID = new Guid(Convert.ToString(dt.Rows[i]["Supplier_Credit_Id_Number"]));
                decimal Amount = GF.Cdecimal(dt.Rows[i]["Amount"]);

                // The balance is recomputed from stored use rows on every call, e.g. Amount 100
                // with prior uses of 30 leaves Remaining_Amount 70.
                decimal AmountUsed = GetCreditUsesSUMBySupplierCreditID(Supplier_Credit_ID);
                decimal Remaining_Amount = Amount - AmountUsed;//Remaining per credit

                // Credit covers the whole need: with 70 remaining and 50 needed, a use row of 50
                // is written, the need drops to 0 and the credit is marked partial.
                if (Remaining_Amount > AmountNeeded && AmountNeeded > 0)
                {                    
                    objSupplierCreditUse oSupplierCreditUse = new objSupplierCreditUse();
                    oSupplierCreditUse.Supplier_Credit_Use_Id_Number = Guid.NewGuid();
                    oSupplierCreditUse.Supplier_Credit_Id_Number = Supplier_Credit_ID;
                    oSupplierCreditUse.Invoice_Id_Number = InvoiceToPay;
                    oSupplierCreditUse.Memo = "";
                    oSupplierCreditUse.CreationDate = DateTime.Now;
                    oSupplierCreditUse.ModifiedDate = DateTime.Now;
                    oSupplierCreditUse.User_Id_Number = Current_User.User_Id_Number;

                    oSupplierCreditUse.Amount = AmountNeeded;

                    if (oSupplierCreditUse.InsertSupplierCreditUse(oSupplierCreditUse) == -1) return -1;

                    // Zeroing the need here keeps the second branch below, and every later credit,
                    // from writing any further rows.
                    AmountNeeded = 0;
                    oSupplierCredit.UpdateSupplierCreditAmountToPartial(Supplier_Credit_ID);
                }
                // Credit falls short of or exactly equals the need: with 70 remaining and 100
                // needed, a use row of 70 is written, the need drops to 30, and the credit is
                // marked used; with 50 remaining and 50 needed, the credit is also used up.
                if (Remaining_Amount <= AmountNeeded && AmountNeeded > 0)
                {
                    objSupplierCreditUse oSupplierCreditUse = new objSupplierCreditUse();
                    oSupplierCreditUse.Supplier_Credit_Use_Id_Number = Guid.NewGuid();
                    oSupplierCreditUse.Supplier_Credit_Id_Number = Supplier_Credit_ID;
                    oSupplierCreditUse.Invoice_Id_Number = InvoiceToPay;
                    oSupplierCreditUse.Memo = "";
                    oSupplierCreditUse.CreationDate = DateTime.Now;
                    oSupplierCreditUse.ModifiedDate = DateTime.Now;
                    oSupplierCreditUse.User_Id_Number = Current_User.User_Id_Number;

                    oSupplierCreditUse.Amount = Remaining_Amount;

                    if (oSupplierCreditUse.InsertSupplierCreditUse(oSupplierCreditUse) == -1) return -1;

                    // The unmet part carries into the next credit in the loop.
                    AmountNeeded = AmountNeeded - Remaining_Amount;
                    oSupplierCredit.UpdateSupplierCreditAmountToUsed(Supplier_Credit_ID);
                }

            }
           
            // Returns 1 even when the credits run out before the need is covered; the uncovered
            // amount is not reported.
            return 1;

        }

        /// <summary>
        /// Total already spent from one credit; the inner join means only use rows whose credit
        /// exists in tbl_Supplier_Credit are counted.
        /// </summary>
        public decimal GetCreditUsesSUMBySupplierCreditID(Guid Supplier_Credit_Id)
        {
            
            try
            {
                String SQL = String.Empty;

                Database oDatabase = new Database();

                SQL = "SELECT SUM(TSCU.Amount) AS TotalSpent FROM tbl_Supplier_Credit AS TSC INNER JOIN tbl_Supplier_Credit_Use AS TSCU ON TSC.Supplier_Credit_Id_Number = TSCU.Supplier_Credit_Id_Number WHERE TSC.Supplier_Credit_Id_Number=@Supplier_Credit_Id_Number";

                SqlCeCommand cmd = new SqlCeCommand();
                cmd.Parameters.Add(new SqlCeParameter("@Supplier_Credit_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = Supplier_Credit_Id;

                DataTable dt = oDatabase.SQL_SELECT(SQL, cmd);
                decimal AmountUsed = 0;
                // SUM over no matching rows yields one row holding NULL, so an unused credit
                // returns 0 here.
                if (dt.Rows.Count > 0)
                {
                    if (dt.Rows[0]["TotalSpent"] != DBNull.Value)
                    {
                        AmountUsed = GF.Cdecimal(dt.Rows[0]["TotalSpent"]);
                    }
                }
                return AmountUsed;
            }
            catch (Exception X)
            {
                // A failed query also returns 0, which callers cannot tell apart from an unused
                // credit.
                return 0;
            }
        }

        /// <summary>
        /// Total credit applied to one invoice, or 0 when none was applied or the query fails.
        /// </summary>
        public decimal GetSupplierCreditUsesSUMbyInvoiceId(Guid Invoice_Id_Number)
        {
            try
            {
                String SQL = String.Empty;

                Database oDatabase = new Database();

                // The nested JOIN ... ON ... ON form joins supplier to invoice first, then joins
                // that result to the use rows, so a use counts only if its invoice and that
                // invoice's supplier both exist.
                SQL = "SELECT SUM(TSCU.Amount) As GrandTotal FROM tbl_Supplier_Credit_Use AS TSCU INNER JOIN tbl_Supplier AS TS INNER JOIN tbl_Supplier_Invoices AS TSI ON TS.Supplier_Id_Number = TSI.Supplier_Id_Number ON TSCU.Invoice_Id_Number = TSI.Invoice_Id_Number WHERE TSI.Invoice_Id_Number=@Invoice_Id_Number;";
                

                SqlCeCommand cmd = new SqlCeCommand();                
                cmd.Parameters.Add(new SqlCeParameter("@Invoice_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = Invoice_Id_Number;                

                DataTable dt = oDatabase.SQL_SELECT(SQL, cmd);

                decimal GrandTotal = 0;

                if (dt.Rows.Count > 0)
                {
                    // As with TotalSpent, a NULL sum means no uses matched and leaves GrandTotal
                    // at 0.
                    if (dt.Rows[0]["GrandTotal"] != DBNull.Value)
                    {
                        GrandTotal = GF.Cdecimal(dt.Rows[0]["GrandTotal"]);
                    }
                }


                return GrandTotal;
            }
            catch (Exception X)
            {
                return 0;
            }
        }

    }
}
