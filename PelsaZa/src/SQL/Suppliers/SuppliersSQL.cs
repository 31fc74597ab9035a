/*
 * Provides supplier report queries for supplier lists, bills, credits, credits used, items
 * purchased and supplier invoices, each a fixed join chain returned as a SqlCeDataAdapter. One
 * more lookup returns a supplier name for an AP payment. All of them run through the single
 * Database field. Only the lookup takes input, and it writes its Guid in the default string form.
 * Several statements nest joins so that an ON clause follows a later join, grouping tables before
 * attaching them.
 */
using System;
using System.Data.SqlServerCe;
using System.Data;
using PelsaZa.SQL.DataConnection;
using System.Windows.Forms;

namespace PelsaZa.SQL.Suppliers
{
    class SuppliersSQL
    {
        /// <summary>
        /// One Database per SuppliersSQL instance, shared by every method.
        /// </summary>
        Database DBase = new Database();

        /// <summary>
        /// Returns each supplier with its owning company's header. Clashing supplier columns are
        /// aliased (SupplierCity, SupplierZip and so on), and the state comes from
        /// tbl_States.Abbrev, so a supplier whose State has no match there drops out.
        /// </summary>
        public SqlCeDataAdapter Load_All_Suppliers()
        {
            String SQLCode = "";

            SQLCode = SQLCode + "SELECT TC.Company_Name, TC.Company_Id_Number, TC.Street_Address, TC.City, TC.State, TC.Zip, TC.Office_Phone, TC.Office_Fax, TS.Name, TS.Account_Number, TS.Address, TS.City AS SupplierCity, TS.Zip AS SupplierZip, tbl_States.Abbrev, TS.Office_Phone AS SupplierOfficePhone, TS.Office_Fax AS SupplierOfficeFax FROM tbl_Company AS TC INNER JOIN tbl_Supplier AS TS ON TC.Company_Id_Number = TS.Company_Id_Number INNER JOIN tbl_States ON TS.State = tbl_States.State_Id_Number ";

            return (DBase.SQL_SELECT(SQLCode));
        }

        /// <summary>
        /// The statement has no WHERE clause, so every supplier invoice that joins to an invoice
        /// appears, with its bill and due dates, total and tax.
        /// </summary>
        public SqlCeDataAdapter Load_All_Suppliers_Open_Bills()
        {
            String SQLCode = "";

            SQLCode = SQLCode + "SELECT TC.Company_Id_Number, TC.Company_Name, TC.Street_Address, TC.City, TC.State, TC.Zip, TC.Office_Phone, TC.Office_Fax, TS.Name, TSI.Invoice_Id_Number, TSI.Bill_Date, TSI.Due_Date, TSI.Memo, TI.Invoice_Number, TI.Total, TI.Tax FROM tbl_Company AS TC INNER JOIN tbl_Supplier AS TS ON TC.Company_Id_Number = TS.Company_Id_Number INNER JOIN tbl_Supplier_Invoices AS TSI ON TS.Supplier_Id_Number = TSI.Supplier_Id_Number INNER JOIN tbl_Invoice AS TI ON TSI.Invoice_Id_Number = TI.Invoice_Id_Number ";

            return (DBase.SQL_SELECT(SQLCode));
        }

        /// <summary>
        /// Follows AP payment to supplier invoice to supplier and returns the first row's Name, or
        /// "" when nothing matches.
        /// </summary>
        public String Get_Supplier_By_APPaymentID(Guid AP_Payment_Id_Number)
        {
            String Value = "";
            String SQLCode = "";
            
            DataTable DT;

            SQLCode = SQLCode + "SELECT TS.Name FROM tbl_AP_Payment AS TAP INNER JOIN tbl_Supplier_Invoices AS TSI ON TAP.Invoice_Id_Number = TSI.Invoice_Id_Number INNER JOIN tbl_Supplier AS TS ON TSI.Supplier_Id_Number = TS.Supplier_Id_Number WHERE TAP.AP_Payment_Id_Number='" + AP_Payment_Id_Number + "'";

            DT = DBase.SQL_SELECT_DataTable(SQLCode);

            if (DT.Rows.Count > 0)
                Value = DT.Rows[0]["Name"].ToString();

            return Value;
        }

        /// <summary>
        /// Keeps supplier credits whose supplier invoice has Status=4. The company and supplier
        /// pair is nested and attached to TSI by the first trailing ON; the invoice and credit pair
        /// is attached by the last ON, on invoice id.
        /// </summary>
        public SqlCeDataAdapter Load_All_Suppliers_Credits()
        {
            String SQLCode = "";

            SQLCode = SQLCode + "SELECT TSC.Amount, TS.Name, TS.Supplier_Id_Number, TC.Company_Id_Number, TC.Company_Name, TC.Street_Address, TC.City, TC.State, TC.Zip, TC.Office_Phone, TC.Office_Fax, TI.Creation_Date, TI.Description, TI.Invoice_Number, TSI.Invoice_Id_Number, TSI.Status FROM tbl_Supplier_Invoices AS TSI INNER JOIN tbl_Company AS TC INNER JOIN tbl_Supplier AS TS ON TC.Company_Id_Number = TS.Company_Id_Number ON TSI.Supplier_Id_Number = TS.Supplier_Id_Number INNER JOIN tbl_Invoice AS TI INNER JOIN tbl_Supplier_Credit AS TSC ON TI.Invoice_Id_Number = TSC.Invoice_Id_Number ON TSI.Invoice_Id_Number = TSC.Invoice_Id_Number WHERE TSI.Status=4";

            return (DBase.SQL_SELECT(SQLCode));
        }

        /// <summary>
        /// Returns each tbl_Supplier_Credit_Use row with its invoice and supplier details, with no
        /// status filter. The TSI, TC and TS group is nested and joined to the credit use by the
        /// final ON, on invoice id.
        /// </summary>
        public SqlCeDataAdapter Load_All_Suppliers_Credits_Used()
        {
            String SQLCode = "";

            SQLCode = SQLCode + "SELECT TS.Name, TS.Supplier_Id_Number, TC.Company_Name, TC.Street_Address, TC.City, TC.State, TC.Zip, TC.Office_Phone, TC.Office_Fax, TI.Creation_Date, TI.Invoice_Number, TI.Description, TSI.Invoice_Id_Number, TSI.Status, TSCU.Amount FROM tbl_Supplier_Credit_Use AS TSCU INNER JOIN tbl_Invoice AS TI ON TSCU.Invoice_Id_Number = TI.Invoice_Id_Number INNER JOIN tbl_Supplier_Invoices AS TSI INNER JOIN tbl_Company AS TC INNER JOIN tbl_Supplier AS TS ON TC.Company_Id_Number = TS.Company_Id_Number ON TSI.Supplier_Id_Number = TS.Supplier_Id_Number ON TSCU.Invoice_Id_Number = TSI.Invoice_Id_Number ";

            return (DBase.SQL_SELECT(SQLCode));
        }

        /// <summary>
        /// Returns one row per invoice item on a supplier invoice, with the bill date, quantity and
        /// cost.
        /// </summary>
        public SqlCeDataAdapter Load_All_Suppliers_Items_Purchased()
        {
            String SQLCode = "";

            SQLCode = SQLCode + "SELECT TC.Company_Id_Number, TC.Company_Name, TC.Street_Address, TC.City, TC.State, TC.Zip, TC.Office_Phone, TC.Office_Fax, TS.Name, TSI.Bill_Date, TI.Invoice_Id_Number, TI.Invoice_Number, TII.Item_Name, TII.Quantity, TII.Cost FROM tbl_Company AS TC INNER JOIN tbl_Supplier AS TS ON TC.Company_Id_Number = TS.Company_Id_Number INNER JOIN tbl_Supplier_Invoices AS TSI ON TS.Supplier_Id_Number = TSI.Supplier_Id_Number INNER JOIN tbl_Invoice AS TI ON TSI.Invoice_Id_Number = TI.Invoice_Id_Number INNER JOIN tbl_Invoice_Items AS TII ON TI.Invoice_Id_Number = TII.Invoice_Id_Number ";

            return (DBase.SQL_SELECT(SQLCode));
        }

        /// <summary>
        /// Joins suppliers to tbl_Supplier_Credit, then to items whose invoice id matches the
        /// credit's, so only invoices with a supplier credit row appear, one row per item. Supplier
        /// columns carry an S prefix to avoid clashing with company columns.
        /// </summary>
        public SqlCeDataAdapter Load_All_Suppliers_Invoice()
        {
            String SQLCode = "";
            
            SQLCode = SQLCode + "SELECT TI.Invoice_Id_Number, TI.Invoice_Number, TI.Description, TI.Creation_Date, TI.PONumber, TI.Note, TII.Item_Name, TII.Reference_Number, TII.Quantity, TII.Price, TII.Cost, TII.Tax, TS.Name, TS.Account_Number, TS.Address AS SAddress, TS.City AS SCity, TS.State AS SState, TS.Zip AS SZip, TS.Office_Phone AS SOffice_Phone, TS.Office_Fax AS SOffice_Fax, TS.Email_Address AS SEmail_Address, tbl_Company.Company_Id_Number, tbl_Company.Company_Name, tbl_Company.Street_Address, tbl_Company.City, tbl_Company.State, tbl_Company.Zip, tbl_Company.Office_Phone, tbl_Company.Office_Fax, tbl_Company.Email FROM tbl_Company INNER JOIN tbl_Supplier AS TS ON tbl_Company.Company_Id_Number = TS.Company_Id_Number INNER JOIN tbl_Supplier_Credit AS TSC ON TS.Supplier_Id_Number = TSC.Supplier_Id_Number INNER JOIN tbl_Invoice AS TI INNER JOIN tbl_Invoice_Items AS TII ON TI.Invoice_Id_Number = TII.Invoice_Id_Number ON TSC.Invoice_Id_Number = TII.Invoice_Id_Number ";

            return (DBase.SQL_SELECT(SQLCode));
        }

    }
}
