/*
 * Reads and writes company data in the local SQL Server Compact database and keeps one loaded
 * company in static fields that the whole program shares. Each method builds a SqlCeCommand
 * holding its parameters and hands it, with the query text, to a new Database.Database helper that
 * runs it. Insert_Company writes a row without City, State or Zip, which Update_Company_Address
 * sets afterwards on the same Company_Id_Number. Insert_Users adds user rows and
 * Attach_Database_Users links users to a company through tbl_Company_Users; both read
 * User_Id_Number from the table they are given. Load_Company fills the static fields from one
 * selected row.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using Cyrofen.Backend.Database;

namespace Cyrofen.Backend.Objects
{
    static class objCompany
    {
        /// <summary>
        /// Shared state for the whole program: Load_Company overwrites every field here except
        /// Product_Key, and until it runs each field keeps its initializer. The Insert and Update
        /// methods take their values as arguments and never read or write these fields.
        /// </summary>
        public static Guid Company_Id_Number;
        public static string Company_Name = null;
        public static string Company_Type = null;
        /// <summary>
        /// Evaluated once, when the class is first used, not each time a company is loaded.
        /// </summary>
        public static DateTime Fiscal_Start = DateTime.Now;
        public static string Federal_Tax = null;
        public static string Street_Address = null;
        public static string Office_Phone = null;
        public static string Office_Fax = null;
        public static string Email = null;
        public static string Website = null;
        public static string Product_Key = null;

        /// <summary>
        /// Writes one tbl_Company row from the arguments alone. City, State and Zip are not part of
        /// this insert; Update_Company_Address must be called afterwards with the same id to fill
        /// them.
        /// </summary>
        public static void Insert_Company(Guid inCompany_Id_Number, string inCompany_Name, string inCompany_Type, DateTime inFiscal_Start, string inFederal_Tax, string inStreet_Address,string inOffice_Phone, string inOffice_Fax, string inEmail, string inProduct_Key, string inWebsite)
        {
            Database.Database SQL = new Database.Database();

            string Query = "";
            Query += "INSERT INTO tbl_Company (Company_Id_Number, Company_Name, Company_Type, Fiscal_Start, Federal_Tax, Street_Address, Office_Phone, Office_Fax, Email, Product_Key, Website ) Values (@Company_Id_Number, @Company_Name, @Company_Type, @Fiscal_Start, @Federal_Tax, @Street_Address, @Office_Phone, @Office_Fax, @Email, @Product_Key, @Website );";

            SqlCeCommand Command = new SqlCeCommand();
            Command.Parameters.Add(new SqlCeParameter("@Company_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = inCompany_Id_Number;
            Command.Parameters.Add(new SqlCeParameter("@Company_Name", System.Data.SqlDbType.NVarChar)).Value = inCompany_Name;
            Command.Parameters.Add(new SqlCeParameter("@Company_Type", System.Data.SqlDbType.NVarChar)).Value = inCompany_Type;
            Command.Parameters.Add(new SqlCeParameter("@Fiscal_Start", System.Data.SqlDbType.DateTime)).Value = inFiscal_Start;
            Command.Parameters.Add(new SqlCeParameter("@Federal_Tax", System.Data.SqlDbType.NVarChar)).Value = inFederal_Tax;
            Command.Parameters.Add(new SqlCeParameter("@Street_Address", System.Data.SqlDbType.NVarChar)).Value = inStreet_Address;
            Command.Parameters.Add(new SqlCeParameter("@Office_Phone", System.Data.SqlDbType.NVarChar)).Value = inOffice_Phone; ;
            Command.Parameters.Add(new SqlCeParameter("@Office_Fax", System.Data.SqlDbType.NVarChar)).Value = inOffice_Fax;
            Command.Parameters.Add(new SqlCeParameter("@Email", System.Data.SqlDbType.NVarChar)).Value = inEmail;
            Command.Parameters.Add(new SqlCeParameter("@Product_Key", System.Data.SqlDbType.NVarChar)).Value = inProduct_Key;
            Command.Parameters.Add(new SqlCeParameter("@Website", System.Data.SqlDbType.NVarChar)).Value = inWebsite;
            SQL.SQL_INSERT(Query, Command);
        }

        //---------------------------------------------------------------------------------------------
        /// <summary>
        /// Stores the company's City, State (its State_Id_Number in tbl_States, which the reports join)
        /// and Zip, which Insert_Company leaves out.
        /// </summary>
        public static void Update_Company_Address(Guid inCompany_Id_Number, string inCity, int inState, string inZip)
        {
            Database.Database SQL = new Database.Database();

            // Matches on the id alone, so it changes nothing if Insert_Company has not yet written
            // that id; the three columns are always set together.
            string Query = "UPDATE tbl_Company SET City=@City, State=@State, Zip=@Zip WHERE Company_Id_Number=@Company_Id_Number;";

            SqlCeCommand Command = new SqlCeCommand();
            Command.Parameters.Add(new SqlCeParameter("@Company_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = inCompany_Id_Number;
            Command.Parameters.Add(new SqlCeParameter("@City", System.Data.SqlDbType.NVarChar)).Value = inCity;
            Command.Parameters.Add(new SqlCeParameter("@State", System.Data.SqlDbType.Int)).Value = inState;
            Command.Parameters.Add(new SqlCeParameter("@Zip", System.Data.SqlDbType.NVarChar)).Value = inZip;
            SQL.SQL_UPDATE(Query, Command);
        }

        //---------------------------------------------------------------------------------------------
        public static void Delete_Company(Guid Company_Id_Number)
        {
            Database.Database SQL = new Database.Database();

            string Query = "";
            Query += "DELETE FROM tbl_Company WHERE Company_Id_Number=@Customer_Id_Number;";
            SqlCeCommand Command = new SqlCeCommand();
            // The parameter name only has to match the query text, not the column it is compared
            // with. Each query gets its own command so that each carries its own parameter
            // collection.
            Command.Parameters.Add(new SqlCeParameter("@Customer_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = Company_Id_Number;
            //---------------------------------------------------------------------------------------------
            string Query2 = "";
            Query2 += "DELETE FROM tbl_Company_Users WHERE Company_Id_Number=@Customer_Id_Number;";
            SqlCeCommand Command2 = new SqlCeCommand();
            Command2.Parameters.Add(new SqlCeParameter("@Customer_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = Company_Id_Number;
            //---------------------------------------------------------------------------------------------
            SQL.SQL_DELETE(Query, Command);
            SQL.SQL_DELETE(Query2, Command2);
        }

        //---------------------------------------------------------------------------------------------
        public static void Insert_Users(DataTable Users)
        {
           Database.Database SQL = new Database.Database();
           try
           {
                string Query = "";
                // An empty table inserts nothing. Query is built fresh on each pass and cleared
                // after the insert; without that reset the second row's call would carry two
                // INSERT statements, the third three, and so on.
                for (int i = 0; i < Users.Rows.Count; i++)
                {
                    Query += "INSERT INTO tbl_User (User_Id_Number, Username, Passwd, Status, Role, First_Name, Last_Name, Date_Created ) Values (@User_Id_Number, @Username, @Passwd, @Status, @Role, @First_Name, @Last_Name, @Date_Created );";

                    SqlCeCommand Command = new SqlCeCommand();
                    // The table must have every column named here. A missing column throws, and
                    // the exception ends the loop and is passed to the caller. Rows already inserted stay in
                    // the database.
                    Command.Parameters.Add(new SqlCeParameter("@User_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = Users.Rows[i]["User_Id_Number"];
                    Command.Parameters.Add(new SqlCeParameter("@Username", System.Data.SqlDbType.NVarChar)).Value = Users.Rows[i]["Username"];
                    Command.Parameters.Add(new SqlCeParameter("@Passwd", System.Data.SqlDbType.NVarChar)).Value = Users.Rows[i]["Passwd"]; ;
                    // Cell values are passed through as objects without conversion; the SqlDbType
                    // given for each parameter tells the provider how to send it.
                    Command.Parameters.Add(new SqlCeParameter("@Status", System.Data.SqlDbType.Int)).Value = Users.Rows[i]["Status"];
                    Command.Parameters.Add(new SqlCeParameter("@Role", System.Data.SqlDbType.Int)).Value = Users.Rows[i]["Role"];
                    Command.Parameters.Add(new SqlCeParameter("@First_Name", System.Data.SqlDbType.NVarChar)).Value = Users.Rows[i]["First_Name"];
                    Command.Parameters.Add(new SqlCeParameter("@Last_Name", System.Data.SqlDbType.NVarChar)).Value = Users.Rows[i]["Last_Name"];
                    Command.Parameters.Add(new SqlCeParameter("@Date_Created", System.Data.SqlDbType.DateTime)).Value = Users.Rows[i]["Date_Created"];

                    SQL.SQL_INSERT(Query, Command);

                    Query = ""; //Reset Query
                }
            }
           catch (Exception ex)
           {
               // Rethrows with the original stack trace; the try/catch adds no handling of its
               // own.
               throw;
           }
        }

        //---------------------------------------------------------------------------------------------
        public static void Attach_Database_Users(Guid Company_Id_Number, DataTable Users)
        {
            // Adds one tbl_Company_Users row per user, each keyed by a new Guid, so nothing here
            // stops a second call with the same users from adding a second set of links. The table
            // only needs a User_Id_Number column.
            Database.Database SQL = new Database.Database();
            string Query = "";
            for (int i = 0; i < Users.Rows.Count; i++)
            {
                Query += "INSERT INTO tbl_Company_Users (Company_Users_Id_Number, Company_Id_Number, User_Id_Number ) VALUES (@Company_Users_Id_Number, @Company_Id_Number, @User_Id_Number );";

                SqlCeCommand Command = new SqlCeCommand();
                Command.Parameters.Add(new SqlCeParameter("@Company_Users_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = Guid.NewGuid();
                Command.Parameters.Add(new SqlCeParameter("@Company_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = Company_Id_Number;
                Command.Parameters.Add(new SqlCeParameter("@User_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = Users.Rows[i]["User_Id_Number"];

                SQL.SQL_INSERT(Query, Command);
                Query = ""; //Reset for execution in loop
            }
        }

        //---------------------------------------------------------------------------------------------
        public static DataTable Select_Company_Types()
        {
            // Returns the table from SQL_SELECT as is, with Company_Type_Id and Company_Type
            // columns; the command carries no parameters.
            Database.Database SQL = new Database.Database();

            string Query = "";
            Query += "SELECT Company_Type_Id, Company_Type FROM tbl_Company_Type; ";

            SqlCeCommand Command = new SqlCeCommand();

            return SQL.SQL_SELECT(Query, Command);
        }

        ///<summary>
        /// Loads Company object to dataset with Selected company information from database
        /// </summary>
        public static void Load_Company(string Company_Id)
        {
            // Takes the id as text and hands it to a UniqueIdentifier parameter. Only the first
            // row is read; if no company matches, Rows[0] throws IndexOutOfRangeException before
            // any field changes.
            Database.Database SQL = new Database.Database();

            string Query = "";
            Query += "SELECT Company_Id_Number, Company_Name, Company_Type, Fiscal_Start, Federal_Tax, Street_Address, City, State, Zip, Office_Phone, Office_Fax, Email, Website FROM tbl_Company WHERE Company_Id_Number=@Company_Id_Number;";

            SqlCeCommand Command = new SqlCeCommand();
            Command.Parameters.Add(new SqlCeParameter("@Company_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = Company_Id;

            DataTable ResultSet = SQL.SQL_SELECT(Query, Command);
            // Fields are assigned one at a time, so an exception partway, such as from a bad
            // Fiscal_Start, leaves the earlier fields holding the new company and the later ones
            // the previous values. Null string columns come back as empty strings through
            // ToString.
            Company_Id_Number = new Guid(ResultSet.Rows[0]["Company_Id_Number"].ToString());
            Company_Name = ResultSet.Rows[0]["Company_Name"].ToString();
            Company_Type = ResultSet.Rows[0]["Company_Type"].ToString();
            // The date is turned into text and parsed back with the current culture; a null
            // Fiscal_Start gives text that DateTime.Parse rejects.
            Fiscal_Start = DateTime.Parse(Convert.ToString(ResultSet.Rows[0]["Fiscal_Start"]));
            Federal_Tax = ResultSet.Rows[0]["Federal_Tax"].ToString();
            Street_Address = ResultSet.Rows[0]["Street_Address"].ToString();
            Office_Phone = ResultSet.Rows[0]["Office_Phone"].ToString();
            Office_Fax = ResultSet.Rows[0]["Office_Fax"].ToString();
            Email = ResultSet.Rows[0]["Email"].ToString();
            Website = ResultSet.Rows[0]["Website"].ToString();
        }    
    }
}
