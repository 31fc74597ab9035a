/*
 * Builds the sales-by-customer query: each invoice's total and tax, with its job, its customer and
 * the header of the company owning that customer, returned as a SqlCeDataAdapter.
 */
using System;
using System.Data.SqlServerCe;
using PelsaZa.SQL.DataConnection;

namespace PelsaZa.SQL.Sales
{
    class SalesSQL
    {
        public SqlCeDataAdapter Sales_By_Customer()
        {
            // Created on each call instead of being held in a field.
            Database DBase = new Database();

            String SQLCode = "";

            SQLCode = SQLCode + "SELECT TCOM.Company_Id_Number, TCOM.Company_Name, TCOM.Street_Address, TCOM.City, TCOM.State, TCOM.Zip, TCOM.Office_Phone, TCOM.Office_Fax, TCUS.Company_Name AS CustomerCompanyName, TJ.JobName, TI.Total, TI.Tax FROM tbl_Company AS TCOM INNER JOIN tbl_Customer AS TCUS ON TCOM.Company_Id_Number = TCUS.Company_Id_Number INNER JOIN tbl_Job AS TJ ON TCUS.Customer_Id_Number = TJ.Customer_Id_Number INNER JOIN tbl_Invoice AS TI ON TJ.Job_Id_Number = TI.Job_Id_Number ";
            
            return (DBase.SQL_SELECT(SQLCode));
        }
    }
}
