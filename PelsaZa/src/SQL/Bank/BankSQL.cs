/*
 * Builds SQL text for bank reports and lookups against a SQL Server Compact database and passes
 * each statement to one shared Database instance. Report queries return the SqlCeDataAdapter from
 * SQL_SELECT. Single-value and per-invoice lookups take a DataTable from SQL_SELECT_DataTable and
 * read it. No method depends on another, and each one builds its statement from scratch, so calls
 * can come in any order. Text inputs are either parsed to a number or have their single quotes
 * doubled before they are spliced into the statement.
 */
using System;
using System.Data;
using System.Windows.Forms;
using PelsaZa.SQL.DataConnection;
using System.Data.SqlServerCe;

namespace PelsaZa.SQL.Bank
{
    class BankSQL
    {
        /// <summary>
        /// One Database per BankSQL instance, used by every query method here; the class holds no
        /// other state.
        /// </summary>
        Database DBase = new Database();

        /// <summary>
        /// Pairs every transaction category with its owning company's header fields. Because the
        /// join is inner, companies without categories and categories without a matching company
        /// are left out.
        /// </summary>
        public SqlCeDataAdapter Chart_Of_Accounts()
        {
            String SQLCode = "";

            SQLCode = SQLCode + "SELECT TC.Company_Id_Number, TC.Company_Name, TC.Street_Address, TC.City, TC.State, TC.Zip, TC.Office_Phone, TC.Office_Fax, TBTC.Name, TBTC.Bank_Transaction_Category_Id, TBTC.Type FROM tbl_Company AS TC INNER JOIN tbl_Bank_Transaction_Category AS TBTC ON TC.Company_Id_Number = TBTC.Company_Id_Number";
            
            return (DBase.SQL_SELECT(SQLCode));
        }

        /// <summary>
        /// Returns the sum of Amount for one category. It returns 0 when the id is not a whole
        /// number, when the table comes back empty, or when SUM gives NULL. Example: "42" parses to
        /// 42 and produces "...WHERE Bank_Transaction_Category_Id=42", while "abc" or null returns
        /// 0 without running a query.
        /// </summary>
        public Decimal Get_Account_Totals(String Bank_Transaction_Category_Id)
        {
            Decimal Value = 0;
            String SQLCode = "";
            long Category_Id;

            // Only a parsed long is concatenated, so the id reaches the SQL text as plain digits
            // with an optional sign; a failed parse ends the method early.
            if (!long.TryParse(Bank_Transaction_Category_Id, out Category_Id))
                return Value;

            SQLCode = SQLCode + "SELECT SUM(Amount) AS AccountTotal FROM tbl_Bank_Transaction WHERE Bank_Transaction_Category_Id=" + Category_Id;

            DataTable DT = DBase.SQL_SELECT_DataTable(SQLCode);

            if (DT.Rows.Count > 0)
            {
                // SUM over zero matching rows gives one row holding NULL, not zero rows. This
                // DBNull check is therefore what keeps an empty category at 0.
                if (DT.Rows[0]["AccountTotal"] != DBNull.Value)
                    Value = Convert.ToDecimal(DT.Rows[0]["AccountTotal"]);
            }
            
            return Value;
        }

        /// <summary>
        /// Returns one row per deposit-to-payment link through tbl_Payment_Deposits, so a deposit
        /// tied to three invoice payments appears three times, each with that payment's invoice and
        /// customer. All joins are inner, so a deposit missing any link in the chain is dropped.
        /// </summary>
        public SqlCeDataAdapter Get_All_Deposits()
        {
            String SQLCode = "";

            // The deposit's CreationDate is aliased DepositDate so it sits beside the invoice's
            // Creation_Date in the same row; the state name is aliased StateName.
            SQLCode = SQLCode + "SELECT TBD.Memo, TBD.Amount, TBD.Status, TA.Account_Name, TC.Company_Name, TC.Street_Address, TC.City, ";
            SQLCode = SQLCode + "TS.Name AS StateName, TC.Zip, TC.Office_Phone, TC.Office_Fax, TC.Email, TC.Company_Id_Number, ";
            SQLCode = SQLCode + "TIP.Payment_Number, TCUS.Company_Name AS CustomerName, TI.Invoice_Number, TI.Creation_Date, TBD.CreationDate As DepositDate ";
            SQLCode = SQLCode + "FROM ";
            SQLCode = SQLCode + "tbl_Bank_Deposit AS TBD INNER JOIN ";
            SQLCode = SQLCode + "tbl_Account AS TA ON TBD.Account_Id_Number = TA.Account_Id_Number INNER JOIN ";
            SQLCode = SQLCode + "tbl_Company AS TC ON TA.Company_Id_Number = TC.Company_Id_Number INNER JOIN ";
            SQLCode = SQLCode + "tbl_Payment_Deposits AS TPD ON TBD.Deposit_Id_Number = TPD.Deposit_Id_Number INNER JOIN ";
            SQLCode = SQLCode + "tbl_Invoice_Payments AS TIP ON TPD.Invoice_Payment_Id = TIP.Invoice_Payment_Id_Number INNER JOIN ";
            SQLCode = SQLCode + "tbl_States AS TS ON TC.State = TS.State_Id_Number INNER JOIN ";
            SQLCode = SQLCode + "tbl_Invoice AS TI ON TIP.Invoice_Id_Number = TI.Invoice_Id_Number INNER JOIN ";
            SQLCode = SQLCode + "tbl_Job AS TJ ON TI.Job_Id_Number = TJ.Job_Id_Number INNER JOIN ";
            SQLCode = SQLCode + "tbl_Customer AS TCUS ON TJ.Customer_Id_Number = TCUS.Customer_Id_Number";


            return DBase.SQL_SELECT(SQLCode);
        }

        /// <summary>
        /// Lists supplier AP payments with the account they were drawn from, matching account
        /// transactions to payments through Referral_Id. Unlike in the deposit query, StateName
        /// here is TC.State itself, not a name from tbl_States.
        /// </summary>
        public SqlCeDataAdapter Get_All_Payments()
        {
            String SQLCode = "";

            SQLCode = SQLCode + "SELECT TS.Name, TC.Street_Address, TC.Company_Name, TC.Company_Id_Number, TC.City, TC.Zip, TC.Office_Phone, TC.Office_Fax, ";
            SQLCode = SQLCode + "TC.Email, TAP.CreationDate AS APDate, TAP.Method, TAP.Memo, TAP.Amount, TC.State AS StateName, TAP.Reference, TI.Invoice_Number, TA.Account_Name ";
            SQLCode = SQLCode + "FROM ";
            SQLCode = SQLCode + "tbl_Supplier AS TS INNER JOIN ";
            SQLCode = SQLCode + "tbl_Supplier_Invoices AS TSI ON TS.Supplier_Id_Number = TSI.Supplier_Id_Number INNER JOIN ";
            SQLCode = SQLCode + "tbl_Company AS TC ON TS.Company_Id_Number = TC.Company_Id_Number INNER JOIN ";
            // This join's ON is deferred: TAT, TA and TAP form a nested group first, and the
            // second ON clause on the TAP line attaches that group to the supplier invoices by
            // invoice id.
            SQLCode = SQLCode + "tbl_Account_Transaction AS TAT INNER JOIN ";
            SQLCode = SQLCode + "tbl_Account AS TA ON TAT.Account_Id_Number = TA.Account_Id_Number INNER JOIN ";
            SQLCode = SQLCode + "tbl_AP_Payment AS TAP ON TAT.Referral_Id = TAP.AP_Payment_Id_Number ON TSI.Invoice_Id_Number = TAP.Invoice_Id_Number INNER JOIN ";
            SQLCode = SQLCode + "tbl_Invoice AS TI ON TSI.Invoice_Id_Number = TI.Invoice_Id_Number ";
           
            return DBase.SQL_SELECT(SQLCode);
        }

        /// <summary>
        /// Returns every account transaction with its account name and the owning company's header.
        /// There is no filter, so all transaction types and methods appear.
        /// </summary>
        public SqlCeDataAdapter Get_Bank_Transactions()
        {
            String SQLCode = "";

            SQLCode = SQLCode + "SELECT TC.Company_Id_Number, TC.Company_Name, TC.Street_Address, TC.City, TC.State, TC.Zip, TC.Office_Phone, TC.Office_Fax, ";
            SQLCode = SQLCode + "TAT.Transaction_Type, TAT.Referral_Type, TAT.Memo, TAT.Method, TAT.Ref_Number, TAT.CreationDate, ";
            SQLCode = SQLCode + "TAT.Reconcile_Status, TAT.Amount, TAT.Referral_Id, TA.Account_Name ";
            SQLCode = SQLCode + "FROM ";
            SQLCode = SQLCode + "tbl_Company AS TC INNER JOIN ";
            SQLCode = SQLCode + "tbl_Account AS TA ON TC.Company_Id_Number = TA.Company_Id_Number INNER JOIN ";
            SQLCode = SQLCode + "tbl_Account_Transaction AS TAT ON TA.Account_Id_Number = TAT.Account_Id_Number ";

            return DBase.SQL_SELECT(SQLCode);
        }

        /// <summary>
        /// Returns the same transaction data as Get_Bank_Transactions, narrowed to Method=1 and
        /// adding email, ModifiedDate and a state name from tbl_States. The extra inner join drops
        /// companies whose State has no match there.
        /// </summary>
        public SqlCeDataAdapter Get_List_Of_Checks()
        {
            String SQLCode = "";

            SQLCode += "SELECT TC.Company_Id_Number, TC.Company_Name, TC.Street_Address, TC.City, TS.Name AS StateName, TC.Zip, TC.Office_Phone, TC.Office_Fax, TC.Email, ";
            SQLCode += "TA.Account_Name, TAT.Transaction_Type, TAT.Referral_Id, TAT.Referral_Type, TAT.Memo, TAT.Method, TAT.Ref_Number, TAT.Amount, TAT.Reconcile_Status, TAT.CreationDate, TAT.ModifiedDate ";
            SQLCode += "FROM ";
            SQLCode += "tbl_Account AS TA INNER JOIN ";
            SQLCode += "tbl_Account_Transaction AS TAT ON TA.Account_Id_Number = TAT.Account_Id_Number INNER JOIN ";
            SQLCode += "tbl_Company AS TC ON TA.Company_Id_Number = TC.Company_Id_Number INNER JOIN ";
            SQLCode += "tbl_States AS TS ON TC.State = TS.State_Id_Number ";
            SQLCode += "WHERE TAT.Method=1 ";

            return DBase.SQL_SELECT(SQLCode);
        }

        /// <summary>
        /// Reads Method=1 rows from tbl_Account_Transaction alone, so no row is lost to missing
        /// account or company data.
        /// </summary>
        public SqlCeDataAdapter Get_Basic_Check()
        {
            String SQLCode = "";

            SQLCode += "SELECT Account_Transaction_Id_Number, Memo, Method, Amount, CreationDate FROM tbl_Account_Transaction AS TAT WHERE TAT.Method=1 ";

            return DBase.SQL_SELECT(SQLCode);
        }

        /// <summary>
        /// Finds account transactions whose Referral_Id equals the invoice id, for invoices with a
        /// tbl_Customer_Credit_Use row. If an invoice has several credit-use rows, each transaction
        /// repeats once per row.
        /// </summary>
        public DataTable Get_Invoice_Credit_Transactions(String Invoice_Id_Number)
        {
            String SQLCode = "";

            SQLCode = SQLCode + "SELECT TCCU.Invoice_Id_Number, TAT.Method, TAT.Ref_Number, TAT.CreationDate, TAT.Amount FROM tbl_Customer_Credit_Use AS TCCU INNER JOIN tbl_Account_Transaction AS TAT";
            // Null becomes an empty string, and each single quote is doubled, so a'b is written as
            // 'a''b' and stays one string literal.
            SQLCode = SQLCode + " ON TCCU.Invoice_Id_Number = TAT.Referral_Id WHERE TCCU.Invoice_Id_Number='" + (Invoice_Id_Number ?? "").Replace("'", "''") +"'";
            
            return DBase.SQL_SELECT_DataTable(SQLCode);
        }
        /// <summary>
        /// Returns the Status column of the tbl_Customer_Credit rows for one invoice; the table is
        /// empty when nothing matches.
        /// </summary>
        public DataTable Get_Invoice_Credit_Status(String Invoice_Id_Number)
        {
            String SQLCode = "";

            SQLCode = SQLCode + "SELECT Status FROM tbl_Customer_Credit WHERE Invoice_Id_Number='" + (Invoice_Id_Number ?? "").Replace("'", "''") + "'";

            return DBase.SQL_SELECT_DataTable(SQLCode);
        }

        /// <summary>
        /// This is the supplier-side counterpart of Get_Invoice_Credit_Transactions. It joins
        /// through tbl_Supplier_Credit_Use and handles quotes the same way.
        /// </summary>
        public DataTable Get_SupplierInvoice_Credit_Transactions(String Invoice_Id_Number)
        {
            String SQLCode = "";

            SQLCode = SQLCode + "SELECT TAT.Method, TAT.Ref_Number, TAT.CreationDate, TAT.Amount, TSCU.Invoice_Id_Number FROM ";
            SQLCode = SQLCode + "tbl_Account_Transaction AS TAT INNER JOIN tbl_Supplier_Credit_Use AS TSCU ON TAT.Referral_Id = TSCU.Invoice_Id_Number ";
            SQLCode = SQLCode + "WHERE TSCU.Invoice_Id_Number='" + (Invoice_Id_Number ?? "").Replace("'", "''") + "'";

            return DBase.SQL_SELECT_DataTable(SQLCode);
        }     
    }
}
