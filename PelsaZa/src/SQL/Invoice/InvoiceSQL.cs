/*
 * Provides invoice queries: report sources returned as SqlCeDataAdapter, and lookups for one
 * invoice or one payment that are read from a DataTable. Every method goes through the single
 * Database field, and none depends on another. Guid arguments are written into quoted literals in
 * their default string form, while string arguments have null replaced by an empty string and
 * single quotes doubled.
 */
using System;
using System.Data;
using System.Windows.Forms;
using PelsaZa.SQL.DataConnection;
namespace PelsaZa.SQL.Invoice
{
    class InvoiceSQL
    {
        Database DBase = new Database();

        /// <summary>
        /// Walks from invoice to job to customer and returns the first row's Company_Name. It
        /// returns "" when nothing matches, and also when the value is NULL, since DBNull.ToString
        /// gives an empty string.
        /// </summary>
        public string Get_Customer_From_Invoice_Number(Guid Invoice_Id_Number)
        {
            String Value = "";
            String SQLCode = "";

            DataTable DT;

            SQLCode = SQLCode + "SELECT TCus.Company_Name FROM tbl_Customer AS TCus INNER JOIN tbl_Job AS TJ ON TCus.Customer_Id_Number = TJ.Customer_Id_Number INNER JOIN tbl_Invoice AS TI ON TJ.Job_Id_Number = TI.Job_Id_Number WHERE TI.Invoice_Id_Number='" + Invoice_Id_Number +"'";

            DT = DBase.SQL_SELECT_DataTable(SQLCode);

            if (DT.Rows.Count > 0)
                Value = DT.Rows[0]["Company_Name"].ToString();

            return Value;
        }

        /// <summary>
        /// Returns one row per invoice payment with its job and customer. The owning company's name
        /// is aliased CompanyName so it does not clash with the customer's Company_Name taken from
        /// TC.
        /// </summary>
        public System.Data.SqlServerCe.SqlCeDataAdapter Get_Invoice_Payments()
        {
            String SQLCode = "";

            SQLCode = SQLCode + "SELECT TC.Company_Name, TC.Company_Id_Number, TJ.JobName, TI.Invoice_Id_Number, TI.Invoice_Number, TIP.Amount, TIP.Memo, TIP.Method, TIP.Reference, TIP.CreationDate, TCOM.Company_Name AS CompanyName, TCOM.Street_Address, TCOM.City, TCOM.State, TCOM.Zip, TCOM.Office_Phone, TCOM.Office_Fax, TIP.Invoice_Payment_Id_Number FROM tbl_Invoice_Payments AS TIP INNER JOIN tbl_Invoice AS TI ON TIP.Invoice_Id_Number = TI.Invoice_Id_Number INNER JOIN tbl_Job AS TJ ON TI.Job_Id_Number = TJ.Job_Id_Number INNER JOIN tbl_Customer AS TC ON TJ.Customer_Id_Number = TC.Customer_Id_Number INNER JOIN tbl_Company AS TCOM ON TC.Company_Id_Number = TCOM.Company_Id_Number ";

            return (DBase.SQL_SELECT(SQLCode));
        }

        /// <summary>
        /// Returns true when no tbl_Payment_Deposits row matches the payment id. Otherwise the
        /// first matching row decides: a value in Invoice_Payment_Id_Number gives false.
        /// </summary>
        public bool Get_Fund_Is_Undeposited(string Invoice_Payment_Id)
        {
            String SQLCode = "";

            SQLCode = SQLCode + "SELECT Payment_Deposits_Id, Invoice_Payment_Id_Number, Deposit_Id_Number FROM tbl_Payment_Deposits WHERE Invoice_Payment_Id_Number='" + (Invoice_Payment_Id ?? "").Replace("'", "''") + "';";

            DataTable DT = DBase.SQL_SELECT_DataTable(SQLCode);
            
            if (DT.Rows.Count > 0)
            {   
                if (DT.Rows[0]["Invoice_Payment_Id_Number"] ==  DBNull.Value)
                    return true;
                else
                    return false;
            }
            else
                return true;
        }

        /// <summary>
        /// Returns one row per invoice line item, repeating the invoice, job, customer and company
        /// fields on each row. Customer columns carry a CUS prefix to avoid clashing with company
        /// columns, and invoices without items are dropped by the inner join.
        /// </summary>
        public System.Data.SqlServerCe.SqlCeDataAdapter Load_Invoice()
        {
            String SQLCode = "";
            
            SQLCode = SQLCode + "SELECT TCOM.Company_Id_Number, TCOM.Company_Name AS CompanyName, TCOM.Street_Address, TCOM.City, TCOM.State, TCOM.Zip, TCOM.Office_Phone, TCOM.Office_Fax, TCOM.Email, TCUS.Company_Name, TCUS.Office_Phone AS CUSOfficePhone, TCUS.Address, TCUS.City AS CUSCity, TCUS.State AS CUSState, TCUS.Zip AS CUSZip, TCUS.Billing_Terms, TJ.JobName, TI.Invoice_Id_Number, TI.Description, TI.Creation_Date, TI.Invoice_Number, TI.PONumber, TI.Note, TI.Details_Note, TII.Item_Name, TII.Reference_Number, TII.Quantity, TII.Price, TII.Cost, TII.Tax FROM tbl_Company AS TCOM INNER JOIN tbl_Customer AS TCUS ON TCOM.Company_Id_Number = TCUS.Company_Id_Number INNER JOIN tbl_Job AS TJ ON TCUS.Customer_Id_Number = TJ.Customer_Id_Number INNER JOIN tbl_Invoice AS TI ON TJ.Job_Id_Number = TI.Job_Id_Number INNER JOIN tbl_Invoice_Items AS TII ON TI.Invoice_Id_Number = TII.Invoice_Id_Number ";

            return (DBase.SQL_SELECT(SQLCode));
        }

        /// <summary>
        /// Reads the payments of one invoice straight from tbl_Invoice_Payments. The Guid is
        /// written in its hyphenated 32-hex-digit form inside quotes.
        /// </summary>
        public DataTable Get_Invoice_Payment_Simple(Guid Invoice_Id_Number)
        {
            String SQLCode = "";
            
            SQLCode += "SELECT Invoice_Payment_Id_Number, Invoice_Id_Number, Amount, Method, Reference, CreationDate FROM tbl_Invoice_Payments WHERE Invoice_Id_Number='" + Invoice_Id_Number + "'";

            return (DBase.SQL_SELECT_DataTable(SQLCode));
        }

    }
}
