/*
 * Records amounts paid against sales tax invoices and reads payment totals and listings back from
 * them. InsertTaxPaymentInfo writes one payment row that links a sales tax invoice to the account
 * transaction that paid it. getPaymentsOnInvoice sums those rows for an invoice, and
 * getPaymentsbyAgency joins them out to agency, transaction and account details. Each method
 * builds parameterised SQL and passes it, with a parameter-only SqlCeCommand, to a new Database
 * instance.
 */
using System;
using System.Windows.Forms;
using Cyrofen.Backend.Database;
using System.Data.SqlServerCe;
using System.Data;
using Cyrofen.Backend.General;

namespace Cyrofen.Backend.Objects
{
    class objSalesTaxPayment
    {

        #region private variables

        /// <summary>
        /// Shared helper that getPaymentsOnInvoice uses to convert the summed total to decimal.
        /// </summary>
        General_Functions GF = new General_Functions();

        private Guid _Sales_Tax_Payment_Id_Number;
        private Guid _Sales_Tax_Invoice_Id_Number;
        private Guid _Account_Transaction_Id_Number;
        private decimal _Amount_Paid;

        #endregion

        #region - Public Properties -

        public Guid Sales_Tax_Payment_Id_Number
        {
            get { return this._Sales_Tax_Payment_Id_Number; }
            set { this._Sales_Tax_Payment_Id_Number = value; }
        }
        public Guid Sales_Tax_Invoice_Id_Number
        {
            get { return this._Sales_Tax_Invoice_Id_Number; }
            set { this._Sales_Tax_Invoice_Id_Number = value; }
        }
        public Guid Account_Transaction_Id_Number
        {
            get { return this._Account_Transaction_Id_Number; }
            set { this._Account_Transaction_Id_Number = value; }
        }
        public decimal Amount_Paid
        {
            get { return this._Amount_Paid; }
            set { this._Amount_Paid = value; }
        }

        #endregion


        #region - Database Functions -

        /// <summary>
        /// Inserts the fields of the passed TaxPayment, not of this instance, so the caller must
        /// supply every id. Returns 1 on success, and -1 after showing only the exception message
        /// in a message box, without the objError logging used elsewhere.
        /// </summary>
        public int InsertTaxPaymentInfo(objSalesTaxPayment TaxPayment)
        {
            Database.Database DB = new Database.Database();

            try
            {
                string sqlCommand = string.Empty;

                sqlCommand = "INSERT INTO tbl_Sales_Tax_Payment (Sales_Tax_Payment_Id_Number, Sales_Tax_Invoice_Id_Number, Account_Transaction_Id_Number, Amount_Paid ) " +
                "Values (@Sales_Tax_Payment_Id_Number, @Sales_Tax_Invoice_Id_Number, @Account_Transaction_Id_Number, @Amount_Paid );";

                SqlCeCommand SQLCommand = new SqlCeCommand();

                SQLCommand.Parameters.Add(new SqlCeParameter("@Sales_Tax_Payment_Id_Number", SqlDbType.UniqueIdentifier)).Value = TaxPayment.Sales_Tax_Payment_Id_Number;
                SQLCommand.Parameters.Add(new SqlCeParameter("@Sales_Tax_Invoice_Id_Number", SqlDbType.UniqueIdentifier)).Value = TaxPayment.Sales_Tax_Invoice_Id_Number;
                SQLCommand.Parameters.Add(new SqlCeParameter("@Account_Transaction_Id_Number", SqlDbType.UniqueIdentifier)).Value = TaxPayment.Account_Transaction_Id_Number;
                SQLCommand.Parameters.Add(new SqlCeParameter("@Amount_Paid", SqlDbType.Money)).Value = TaxPayment.Amount_Paid;

                DB.SQL_INSERT(sqlCommand, SQLCommand);

                return 1;

            }
            catch (Exception ex)
            {
                MessageBox.Show("Er: " + ex.Message);
                return -1;
            }
        }

        /// <summary>
        /// Totals Amount_Paid over every payment on every sales tax invoice row tied to the given
        /// invoice id. SUM over no matching rows gives one row holding NULL, which the DBNull check
        /// turns into 0; two payments of 40 and 60 give 100. There is no catch, so query errors
        /// reach the caller.
        /// </summary>
        public decimal getPaymentsOnInvoice(Guid Invoice_Id_Number)
        {
            Cyrofen.Backend.Database.Database DB = new Cyrofen.Backend.Database.Database();
            string sqlCommand = "";
            sqlCommand += "SELECT SUM(TSTP.Amount_Paid) AS TotalPayments " +
                         "FROM tbl_Sales_Tax_Invoice AS TSTI INNER JOIN " +
                         "tbl_Sales_Tax_Payment AS TSTP ON TSTI.Sales_Tax_Invoice_Id_Number = TSTP.Sales_Tax_Invoice_Id_Number " +
                         "WHERE TSTI.Invoice_Id_Number=@Invoice_Id_Number";

            SqlCeCommand SQLCommand = new SqlCeCommand();
            SQLCommand.Parameters.Add(new SqlCeParameter("@Invoice_Id_Number", SqlDbType.UniqueIdentifier)).Value = Invoice_Id_Number;

           DataTable dt = DB.SQL_SELECT(sqlCommand, SQLCommand);
            decimal TotalPayments = (decimal)0;

            if (dt.Rows.Count > 0)
            {
                if (dt.Rows[0]["TotalPayments"] != DBNull.Value)
                {
                    TotalPayments = GF.Cdecimal(dt.Rows[0]["TotalPayments"]);
                }
            }

           return TotalPayments;
        }

        /// <summary>
        /// Lists the current company's payments to one tax agency, with the invoice, the paying
        /// transaction's method and reference, and the paying account's name. The join runs from
        /// sales tax code to code group and agency, then from group to sales tax invoice, payment,
        /// account transaction and account.
        /// </summary>
        public DataTable getPaymentsbyAgency(Guid Agency_Id)
        {
            Cyrofen.Backend.Database.Database DB = new Cyrofen.Backend.Database.Database();

            string sqlCommand = "";
            sqlCommand += "SELECT TSTI.Invoice_Id_Number, TSTI.Date, TSTI.Status, TSTP.Amount_Paid, TAT.Method, TAT.Ref_Number, " +
                          "TA.Account_Name, TSTA.Sales_Tax_Agency_Id_Number, TA.Company_Id_Number " +
                          "FROM tbl_Sales_Tax_Code AS TSTC INNER JOIN " +
                          "tbl_Sales_Tax_Code_Groups AS TSTCG ON TSTC.Sales_Tax_Code_Id_Number = TSTCG.Sales_Tax_Code_Id_Number INNER JOIN " +
                          "tbl_Sales_Tax_Agency AS TSTA ON TSTC.Sales_Tax_Agency_Id_Number = TSTA.Sales_Tax_Agency_Id_Number INNER JOIN " +
                          "tbl_Sales_Tax_Invoice AS TSTI ON TSTCG.Sales_Tax_Group_Id_Number = TSTI.Sales_Tax_Group_Id_Number INNER JOIN " +
                          "tbl_Sales_Tax_Payment AS TSTP ON TSTI.Sales_Tax_Invoice_Id_Number = TSTP.Sales_Tax_Invoice_Id_Number INNER JOIN " +
                          "tbl_Account_Transaction AS TAT ON TSTP.Account_Transaction_Id_Number = TAT.Account_Transaction_Id_Number INNER JOIN " +
                          "tbl_Account AS TA ON TAT.Account_Id_Number = TA.Account_Id_Number " +
                          "GROUP BY TSTI.Invoice_Id_Number, TSTI.Status, TSTI.Date, TSTA.Sales_Tax_Agency_Id_Number, TSTP.Amount_Paid, " +
                          "TAT.Method, TAT.Ref_Number, TA.Account_Name, TA.Company_Id_Number " +
                          "HAVING (TSTA.Sales_Tax_Agency_Id_Number=@Sales_Tax_Agency_Id_Number AND TA.Company_Id_Number=@Company_Id_Number)";

            // GROUP BY over every selected column, with no aggregate, merges identical rows, so an
            // invoice reached through several codes of the same agency is listed once. Two
            // payments that match in every listed column also merge into one. HAVING tests only
            // grouped columns, so here it filters like a WHERE.
            SqlCeCommand SQLCommand = new SqlCeCommand();
            SQLCommand.Parameters.Add(new SqlCeParameter("@Sales_Tax_Agency_Id_Number", SqlDbType.UniqueIdentifier)).Value = Agency_Id;
            // Company is matched on the paying account's company id, read from the static
            // objCompany member.
            SQLCommand.Parameters.Add(new SqlCeParameter("@Company_Id_Number", SqlDbType.UniqueIdentifier)).Value = objCompany.Company_Id_Number;


            return DB.SQL_SELECT(sqlCommand, SQLCommand);
        }

        #endregion
    }
}
