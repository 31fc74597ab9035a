/*
 * Builds fixed SQL queries over the company, customer, job, invoice, payment, credit,
 * billable-item, billable-hour and estimate tables and sends them through one shared Database
 * instance. Most methods return the SqlCeDataAdapter from DBase.SQL_SELECT as it is. Three methods
 * read rows through SQL_SELECT_DataTable and reduce them to one value: a customer name, or an
 * accounts-receivable total for one period. Every query uses inner joins, so a row missing a match
 * in any joined table drops out. The only values placed into the SQL text are Guid arguments,
 * written inside quotes.
 */
using System;
using System.Linq;
using System.Data.SqlServerCe;
using System.Windows.Forms;
using System.Data;
using PelsaZa.SQL.DataConnection;

namespace PelsaZa.SQL.Customers
{
    /// <summary>
    /// Holds no state except the Database created with each instance, so every method is
    /// independent and can be called in any order.
    /// </summary>
    class CustomerSQL
    {
        //database connection
        private Database DBase = new Database();

        /// <summary>
        /// Each row pairs a customer with its owning company. Customer columns that share names
        /// with company columns, such as Office_Phone, are aliased (CustomerOfficePhone and so on)
        /// so both stay distinct in the result.
        /// </summary>
        public SqlCeDataAdapter Load_All_Customers_Report()
        {
            string SQL = "";
            // Every method builds its SQL the same way: it starts from an empty string and appends
            // a single literal.
            SQL += "SELECT TCOM.Company_Id_Number, TCOM.Company_Name, TCOM.Street_Address, TCOM.City, TCOM.State, TCOM.Zip, TCOM.Office_Phone, TCOM.Office_Fax, TCUS.Customer_Id_Number, TCUS.Company_Name AS CustomerCompanyName, TCUS.Office_Phone AS CustomerOfficePhone, TCUS.Office_Fax AS CustomerOfficeFax, TCUS.Address AS CustomerAddress, TCUS.City AS CustomerCity, TCUS.Zip AS CustomerZip, TCUS.State AS CustomerState FROM tbl_Company AS TCOM INNER JOIN tbl_Customer AS TCUS ON TCOM.Company_Id_Number = TCUS.Company_Id_Number ";
            return DBase.SQL_SELECT(SQL);
        }

        /// <summary>
        /// Reaches invoices through company, customer and job, keeping only Status=4. Total and Tax
        /// come back as separate columns, not summed.
        /// </summary>
        public SqlCeDataAdapter Load_All_Customers_Refunds()
        {
            string SQL = "";
            SQL += "SELECT TCust.Company_Name AS CustomerCompanyName, TJ.JobName, TI.Invoice_Id_Number, TI.Invoice_Number, TI.Description, TI.Status, TI.Creation_Date, TI.Total, TI.Tax, TCom.Company_Id_Number, TCom.Company_Name AS CompanyName, TCom.Street_Address, TCom.City, TCom.State, TCom.Zip, TCom.Office_Phone, TCom.Office_Fax FROM tbl_Company AS TCom INNER JOIN tbl_Customer AS TCust ON TCom.Company_Id_Number = TCust.Company_Id_Number INNER JOIN tbl_Job AS TJ ON TCust.Customer_Id_Number = TJ.Customer_Id_Number INNER JOIN tbl_Invoice AS TI ON TJ.Job_Id_Number = TI.Job_Id_Number WHERE TI.Status=4";
            return DBase.SQL_SELECT(SQL);
        }

        /// <summary>
        /// Uses the same join chain as the refunds query but keeps Status=1, and adds
        /// Customer_Id_Number and Billing_Terms. Status=1 is also the filter in
        /// Get_Customer_AR_Amount, so this report and the AR totals cover the same invoices.
        /// </summary>
        public SqlCeDataAdapter Load_All_Customers_With_Open_Invoices()
        {
            string SQL = "";
            SQL += "SELECT TCust.Customer_Id_Number, TCust.Company_Name AS CustomerCompanyName, TCust.Billing_Terms, TJ.JobName, TI.Invoice_Id_Number, TI.Invoice_Number, TI.Description, TI.Status, TI.Creation_Date, TI.Total, TI.Tax, TCom.Company_Id_Number, TCom.Company_Name AS CompanyName, TCom.Street_Address, TCom.City, TCom.State, TCom.Zip, TCom.Office_Phone, TCom.Office_Fax FROM tbl_Company AS TCom INNER JOIN tbl_Customer AS TCust ON TCom.Company_Id_Number = TCust.Company_Id_Number INNER JOIN tbl_Job AS TJ ON TCust.Customer_Id_Number = TJ.Customer_Id_Number INNER JOIN tbl_Invoice AS TI ON TJ.Job_Id_Number = TI.Job_Id_Number WHERE TI.Status=1";
            return DBase.SQL_SELECT(SQL);
        }

        /// <summary>
        /// Keeps Status=3 and returns Billing_Terms, but unlike the open-invoice query it has no
        /// Customer_Id_Number column.
        /// </summary>
        public SqlCeDataAdapter Load_All_Customers_With_Paid_Invoices()
        {
            string SQL = "";
            SQL += "SELECT TCust.Company_Name AS CustomerCompanyName, TCust.Billing_Terms, TJ.JobName, TI.Invoice_Id_Number, TI.Invoice_Number, TI.Description, TI.Status, TI.Creation_Date, TI.Total, TI.Tax, TCom.Company_Id_Number, TCom.Company_Name AS CompanyName, TCom.Street_Address, TCom.City, TCom.State, TCom.Zip, TCom.Office_Phone, TCom.Office_Fax FROM tbl_Company AS TCom INNER JOIN tbl_Customer AS TCust ON TCom.Company_Id_Number = TCust.Company_Id_Number INNER JOIN tbl_Job AS TJ ON TCust.Customer_Id_Number = TJ.Customer_Id_Number INNER JOIN tbl_Invoice AS TI ON TJ.Job_Id_Number = TI.Job_Id_Number WHERE TI.Status=3";
            return DBase.SQL_SELECT(SQL);
        }

        /// <summary>
        /// Has no status filter and returns one row per payment. An invoice with three payments
        /// gives three rows with its job and invoice columns repeated. tbl_Company is joined
        /// although none of its columns are selected, so a customer without a matching company row
        /// is still excluded.
        /// </summary>
        public SqlCeDataAdapter Load_All_Customers_With_Paid_Invoices_SubReport()
        {
            string SQL = "";
            SQL += "SELECT TCust.Customer_Id_Number, TCust.Company_Name AS CustomerCompanyName, TCust.Billing_Terms, TJ.JobName, TIP.Amount, TIP.Method, TIP.CreationDate, TIP.Invoice_Id_Number, TI.Invoice_Number, TIP.Memo FROM tbl_Company AS TCom INNER JOIN tbl_Customer AS TCust ON TCom.Company_Id_Number = TCust.Company_Id_Number INNER JOIN tbl_Job AS TJ ON TCust.Customer_Id_Number = TJ.Customer_Id_Number INNER JOIN tbl_Invoice AS TI ON TJ.Job_Id_Number = TI.Job_Id_Number INNER JOIN tbl_Invoice_Payments AS TIP ON TI.Invoice_Id_Number = TIP.Invoice_Id_Number ";
            return DBase.SQL_SELECT(SQL);
        }

        /// <summary>
        /// Returns an empty string both when no customer matches and when Company_Name is NULL, so
        /// a caller cannot tell the two cases apart. Only the first row is read.
        /// </summary>
        public string Get_Customer_By_ID(Guid Customer_Id)
        {
            string Customer_Name = "";
            String SQL = "";
            // The Guid is written in its default string form, 32 hex digits in 8-4-4-4-12 groups,
            // inside single quotes.
            SQL += "SELECT Company_Name FROM tbl_Customer WHERE Customer_Id_Number='" + Customer_Id + "'";
            DataTable DT = DBase.SQL_SELECT_DataTable(SQL);
            if (DT.Rows.Count > 0)
            {
                if (DT.Rows[0]["Company_Name"] != DBNull.Value)
                    Customer_Name = Convert.ToString(DT.Rows[0]["Company_Name"]);
            }
            return Customer_Name;
        }

        /// <summary>
        /// Follows the invoice back through its job to the customer. If the joins produce several
        /// rows, only the first row's name is used. It returns an empty string on no match or NULL,
        /// like Get_Customer_By_ID.
        /// </summary>
        public string Get_Customer_By_InvoiceID(Guid Invoice_Id)
        {
            string Customer_Name = "";
            String SQL = "";
            SQL += "SELECT TC.Company_Name FROM tbl_Customer AS TC INNER JOIN tbl_Job AS TJ ON TC.Customer_Id_Number = TJ.Customer_Id_Number INNER JOIN tbl_Invoice AS TI ON TJ.Job_Id_Number = TI.Job_Id_Number WHERE TI.Invoice_Id_Number='" + Invoice_Id + "'";
            DataTable DT = DBase.SQL_SELECT_DataTable(SQL);
            if (DT.Rows.Count > 0)
            {
                if (DT.Rows[0]["Company_Name"] != DBNull.Value)
                    Customer_Name = Convert.ToString(DT.Rows[0]["Company_Name"]);
            }
            return Customer_Name;
        }


        /// <summary>
        /// Links each credit to its invoice and that invoice's job, so a credit whose invoice or
        /// job is missing is dropped. The customer's State is aliased StateName. The company's
        /// State is not selected.
        /// </summary>
        public SqlCeDataAdapter Load_All_Customer_Credits()
        {
            string SQL = "";
            SQL += "SELECT TCOM.Company_Id_Number, TCOM.Company_Name, TCOM.Street_Address, TCOM.City, TCOM.Zip, TCOM.Office_Phone, TCOM.Office_Fax, TCUS.Company_Name AS CompanyName, TCC.Amount, TCC.Invoice_Id_Number, TI.Creation_Date, TI.Invoice_Number, TJ.JobName, TJ.Job_Id_Number, TCUS.State AS StateName FROM tbl_Company AS TCOM INNER JOIN tbl_Customer AS TCUS ON TCOM.Company_Id_Number = TCUS.Company_Id_Number INNER JOIN tbl_Customer_Credit AS TCC ON TCUS.Customer_Id_Number = TCC.Customer_Id_Number INNER JOIN tbl_Invoice AS TI ON TCC.Invoice_Id_Number = TI.Invoice_Id_Number INNER JOIN tbl_Job AS TJ ON TI.Job_Id_Number = TJ.Job_Id_Number ";
            return DBase.SQL_SELECT(SQL);
        }

        /// <summary>
        /// Does not join customers or companies. Its rows carry Job_Id_Number and
        /// Invoice_Id_Number, which the credits query also returns.
        /// </summary>
        public SqlCeDataAdapter Load_All_Customer_Credits_Used()
        {
            string SQL = "";
            SQL += "SELECT TI.Job_Id_Number, TCCU.Customer_Credit_Use_Id_Number, TCCU.Memo, TCCU.Amount, TCCU.Invoice_Id_Number, TCCU.CreationDate, TJ.JobName, TI.Invoice_Number FROM tbl_Customer_Credit_Use AS TCCU INNER JOIN tbl_Invoice AS TI ON TCCU.Invoice_Id_Number = TI.Invoice_Id_Number INNER JOIN tbl_Job AS TJ ON TI.Job_Id_Number = TJ.Job_Id_Number ";
            return DBase.SQL_SELECT(SQL);
        }

        /// <summary>
        /// Sums Total plus Tax over the customer's Status=1 invoices whose AR category equals
        /// AR_Period. It returns 0 when there are no such invoices or none fall in that period. For
        /// example, two open invoices with Total 100 and Tax 8, where only one matches the period,
        /// give 108.
        /// </summary>
        public decimal Get_Customer_AR_Amount(Guid Customer_Id_Number, int AR_Period)
        {
            PelsaZa.General.General_Functions GF = new General.General_Functions();
            decimal Amount = 0;
            string SQL="";
            // Only invoices with Status 1 for this one customer are read.
            SQL += "SELECT TCust.Billing_Terms, TI.Invoice_Id_Number, TI.Status, TI.Total, TI.Tax, TI.Creation_Date FROM tbl_Company AS TCom INNER JOIN tbl_Customer AS TCust ON TCom.Company_Id_Number = TCust.Company_Id_Number INNER JOIN tbl_Job AS TJ ON TCust.Customer_Id_Number = TJ.Customer_Id_Number INNER JOIN tbl_Invoice AS TI ON TJ.Job_Id_Number = TI.Job_Id_Number WHERE TI.Status=1 AND TCust.Customer_Id_Number='"+Customer_Id_Number+"'";
            DataTable DT = DBase.SQL_SELECT_DataTable(SQL);
            if (DT.Rows.Count > 0)
            {
                for (int xx = 0; xx < DT.Rows.Count; xx++)
                {
                    // Convert.ToDateTime and Convert.ToInt16 throw InvalidCastException on a
                    // DBNull value. Unlike the name lookups above, this loop does not check for
                    // DBNull first.
                    DateTime Inv_Cre_Date = Convert.ToDateTime(DT.Rows[xx]["Creation_Date"]);
                    // Convert.ToInt16 throws OverflowException for Billing_Terms outside -32768 to
                    // 32767.
                    int Billing_Terms=Convert.ToInt16(DT.Rows[xx]["Billing_Terms"]);
                    // The due date comes from each invoice's creation date and its customer's
                    // billing terms. The category then comes from the creation date and that due
                    // date, so both helpers must be called in this order.
                    DateTime Due_Date=GF.getDueDate(Inv_Cre_Date,Billing_Terms);
                    int AR_Cat=GF.getARCategory(Inv_Cre_Date,Due_Date);
                    if(AR_Cat==AR_Period)
                        Amount += Convert.ToDecimal(DT.Rows[xx]["Total"])+Convert.ToDecimal(DT.Rows[xx]["Tax"]);
                }
            }

            return Amount;
        }

        /// <summary>
        /// Status&lt;=3 takes every invoice with status 3 or lower. That includes the Status=1 and
        /// Status=3 rows of the queries above plus any other value at or below 3, and it excludes
        /// Status=4. PONumber is added to the invoice columns.
        /// </summary>
        public SqlCeDataAdapter Load_All_Customers_With_Open_And_Paid_Invoices()
        {
            string SQL = "";
            SQL += "SELECT TCOM.Company_Id_Number, TCOM.Company_Name, TCOM.Street_Address, TCOM.City, TCOM.State, TCOM.Zip, TCOM.Office_Phone, TCOM.Office_Fax, TCUS.Company_Name AS CompanyName, TJ.JobName, TI.Invoice_Id_Number, TI.Invoice_Number, TI.Description, TI.Creation_Date, TI.PONumber, TI.Status, TI.Total, TI.Tax FROM tbl_Company AS TCOM INNER JOIN tbl_Customer AS TCUS ON TCOM.Company_Id_Number = TCUS.Company_Id_Number INNER JOIN tbl_Job AS TJ ON TCUS.Customer_Id_Number = TJ.Customer_Id_Number INNER JOIN tbl_Invoice AS TI ON TJ.Job_Id_Number = TI.Job_Id_Number WHERE TI.Status<=3 ";
            return DBase.SQL_SELECT(SQL);
        }

        /// <summary>
        /// Lists billable items with Status=0, joined to their supplier invoice and supplier for
        /// the supplier name and bill date. Items without a supplier invoice row are dropped. The
        /// supplier tables are referred to by full name rather than alias.
        /// </summary>
        public SqlCeDataAdapter Load_All_Customers_UnBilled_Items()
        {
            string SQL = "";
            SQL += "SELECT TCUS.Company_Name AS CompanyName, TJ.JobName, tbl_Supplier.Name, tbl_Supplier_Invoices.Bill_Date, TBI.Item_Name, TBI.Cost, TBI.Quantity, TCOM.Company_Id_Number, TCOM.Company_Name, TCOM.Street_Address, TCOM.City, TCOM.State, TCOM.Zip, TCOM.Office_Phone, TCOM.Office_Fax FROM tbl_Company AS TCOM INNER JOIN tbl_Customer AS TCUS ON TCOM.Company_Id_Number = TCUS.Company_Id_Number INNER JOIN tbl_Job AS TJ ON TCUS.Customer_Id_Number = TJ.Customer_Id_Number INNER JOIN tbl_Billable_Items AS TBI ON TJ.Job_Id_Number = TBI.Job_Id_Number INNER JOIN tbl_Supplier_Invoices ON TBI.Supplier_Invoice_Id_Number = tbl_Supplier_Invoices.Supplier_Invoice_Id_Number INNER JOIN tbl_Supplier ON tbl_Supplier_Invoices.Supplier_Id_Number = tbl_Supplier.Supplier_Id_Number WHERE TBI.Status=0";
            return DBase.SQL_SELECT(SQL);
        }

        /// <summary>
        /// Lists billable hours with Status=0. Each one is linked through its employee-job-hours
        /// entry to the employee's Nickname. CreationDate here is the hours entry's date, not a job
        /// or invoice date.
        /// </summary>
        public SqlCeDataAdapter Load_All_Customers_UnBilled_Hours()
        {
            string SQL = "";
            SQL += "SELECT TCUS.Company_Name AS CompanyName, TJ.JobName, TBH.Item_Name, TBH.Quantity, TBH.Cost, TE.Nickname, TCOM.Company_Id_Number, TCOM.Company_Name, TCOM.Street_Address, TCOM.City, TCOM.State, TCOM.Zip, TCOM.Office_Phone, TCOM.Office_Fax, TEJH.CreationDate FROM tbl_Company AS TCOM INNER JOIN tbl_Customer AS TCUS ON TCOM.Company_Id_Number = TCUS.Company_Id_Number INNER JOIN tbl_Job AS TJ ON TCUS.Customer_Id_Number = TJ.Customer_Id_Number INNER JOIN tbl_Billable_Hours AS TBH ON TJ.Job_Id_Number = TBH.Job_Id_Number INNER JOIN tbl_Employee_Job_Hours AS TEJH ON TBH.Employee_Job_Hours_Id_Number = TEJH.Employee_Job_Hours_Id_Number INNER JOIN tbl_Employee AS TE ON TEJH.Employee_Id_Number = TE.Employee_Id_Number WHERE TBH.Status=0";
            return DBase.SQL_SELECT(SQL);
        }

        /// <summary>
        /// Starts from customers and joins the company last. Here the company columns are aliased
        /// (TCOMCity, TCOMPhone and so on), the reverse of Load_All_Customers_Report, so readers of
        /// the two results must use different column names.
        /// </summary>
        public SqlCeDataAdapter Load_Invoice_Payments()
        {
            string SQL = "";
            SQL += "SELECT TIP.Invoice_Id_Number, TIP.Payment_Number, TIP.Amount, TIP.Memo, TIP.Method, TIP.Reference, TIP.CreationDate, TCUS.Company_Name, TCUS.Address, TCUS.City, TCUS.State, TCUS.Zip, TCUS.Office_Phone, TJ.JobName, TI.PONumber, TI.Invoice_Number, TI.Total, TI.Tax, TI.Creation_Date, TCOM.Company_Id_Number, TCOM.Company_Name AS CompanyName, TCOM.Street_Address, TCOM.City AS TCOMCity, TCOM.State AS TCOMState, TCOM.Zip AS TCOMZip, TCOM.Office_Phone AS TCOMPhone, TCOM.Office_Fax, TCOM.Email, TIP.Invoice_Payment_Id_Number FROM tbl_Customer AS TCUS INNER JOIN tbl_Job AS TJ ON TCUS.Customer_Id_Number = TJ.Customer_Id_Number INNER JOIN tbl_Invoice AS TI ON TJ.Job_Id_Number = TI.Job_Id_Number INNER JOIN tbl_Invoice_Payments AS TIP ON TI.Invoice_Id_Number = TIP.Invoice_Id_Number INNER JOIN tbl_Company AS TCOM ON TCUS.Company_Id_Number = TCOM.Company_Id_Number ";
            return DBase.SQL_SELECT(SQL);
        }

        /// <summary>
        /// Returns one row per estimate item, with the estimate, job, customer and company columns
        /// repeated on each row, for every estimate since there is no filter. ExtCost is computed
        /// in SQL as Cost times Quantity: a cost of 2.50 and quantity 4 give 10.00. No extended
        /// price is computed.
        /// </summary>
        public SqlCeDataAdapter Load_Estimate()
        {
            string SQL = "";
            SQL += "SELECT TCOM.Company_Id_Number, TCOM.Company_Name AS CompanyName, TCOM.Street_Address, TCOM.City, TCOM.State, TCOM.Zip, TCOM.Office_Phone, TCOM.Office_Fax, TCOM.Email, TCUS.Company_Name, TCUS.Office_Phone AS CUSOfficePhone, TCUS.Address, TCUS.City AS CUSCity, TCUS.State AS CUSState, TCUS.Zip AS CUSZip, TCUS.Billing_Terms, TJ.JobName, TE.Estimate_Id_Number, TE.Average_GP, TE.Description, TE.Creation_Date, TE.Expiration_Date, TE.Estimate_Number, TE.Note, TE.Details_Note, TEI.Item_Name, TEI.Reference_Number, TEI.Quantity, TEI.Price, TEI.Tax, TEI.Cost, TEI.Cost * TEI.Quantity AS ExtCost  FROM tbl_Company AS TCOM INNER JOIN tbl_Customer AS TCUS ON TCOM.Company_Id_Number = TCUS.Company_Id_Number INNER JOIN tbl_Job AS TJ ON TCUS.Customer_Id_Number = TJ.Customer_Id_Number INNER JOIN tbl_Estimate AS TE ON TJ.Job_Id_Number = TE.Job_Id_Number INNER JOIN tbl_Estimate_Items AS TEI ON TE.Estimate_Id_Number = TEI.Estimate_Id_Number ";
            return DBase.SQL_SELECT(SQL);
        }
    }
}
