/*
 * Reads the company's contact details with one fixed query, swapping the stored state number for
 * its abbreviation, and returns them as a DataTable.
 */
using PelsaZa.SQL.DataConnection;
using System.Data;

namespace PelsaZa.SQL.Company
{
    class CompanySQL
    {
        Database DBase = new Database();
               
        public DataTable Load_Company_Information()
        {
            string Load_Company_sql = "";


            Load_Company_sql += "SELECT ";
            Load_Company_sql += "TC.Company_Name, ";
            Load_Company_sql += "TC.Street_Address, ";
            Load_Company_sql += "TC.City, ";
            // The alias keeps the column named State, though it now holds the abbreviation.
            Load_Company_sql += "TS.Abbrev AS State, ";
            Load_Company_sql += "TC.Zip, TC.Office_Phone, TC.Office_Fax, TC.Email, TC.Website ";
            Load_Company_sql += "FROM tbl_Company AS TC ";
            // Being an inner join, it drops any company row whose State matches no tbl_States
            // entry.
            Load_Company_sql += "INNER JOIN tbl_States AS TS ON TC.State = TS.State_Id_Number ";

            return DBase.SQL_SELECT_DataTable(Load_Company_sql);
        }
    }
}
