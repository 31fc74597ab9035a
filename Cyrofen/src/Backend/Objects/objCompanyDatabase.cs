/*
 * Keeps the current company database's name, location, status and loaded flag in static fields
 * shared across the process, and builds an embedded connection string from the encoded name. Each
 * query method writes SQL text, puts any values in a SqlCeCommand's parameters, and hands both to
 * a new Database instance to run. objMaster_Database reads the shared static values when it
 * inserts a tbl_Database row, so they must be set before Insert_Company_Database is called.
 */
using System.Data;
using System.Data.SqlServerCe;
using Cyrofen.Backend.General;

namespace Cyrofen.Backend.Objects {
    /// <summary>
    /// Only one set of these values exists at a time, so setting any property replaces the value
    /// for every caller.
    /// </summary>
    static class objCompanyDatabase {
        private static string strDatabase_Name;
        private static string strDatabase_Location;
        private static string strDatabase_Status;

        /// <summary>
        /// Exposed Store for Database_Name
        /// </summary>
        public static string Database_Name {
            get { return strDatabase_Name; }
            set { strDatabase_Name = value; }
        }

        /// <summary>
        /// Exposed Store for Database_Location
        /// </summary>
        public static string Database_Location {
            get { return strDatabase_Location; }
            set { strDatabase_Location = value; }
        }

        /// <summary>
        /// Exposed Store for Database_Status
        /// </summary>
        public static string Database_Status {
            get { return strDatabase_Status; }
            set { strDatabase_Status = value; }
        }

        /// <summary>
        /// Runs Database_Name through General_Functions.Base64Encode; Connection_String adds ".fdb"
        /// to this result to name the database file.
        /// </summary>
        public static string Database_Base64_Database_Name() {
            General_Functions General_Functions = new General_Functions();

            return General_Functions.Base64Encode(Database_Name);
        }

        public static string Connection_String() {
            // Rebuilt on every call from the current Database_Name, so a later rename changes the
            // catalog file this returns.
            return "initial catalog=" + Database_Base64_Database_Name() + ".fdb;user id=SYSDBA;password=masterkey;server type=Embedded";
        }

        /// <summary>
        /// Starts false; only the Company_Loaded setter changes it.
        /// </summary>
        private static bool boolCompany_Loaded = false;

        /// <summary>
        /// Exposed Store for Company_Loaded
        /// </summary>
        public static bool Company_Loaded {
            get { return boolCompany_Loaded; }
            set { boolCompany_Loaded = value; }
        }

        #region "States"

        /// <summary>
        /// Returns every column of every tbl_States row; the command has no parameters and only
        /// carries the query to SQL_SELECT.
        /// </summary>
        public static DataTable Load_States() {
            Cyrofen.Backend.Database.Database Database = new Cyrofen.Backend.Database.Database();

            string strSQL = "";
            strSQL += "SELECT * FROM " +
                        "tbl_States ";

            SqlCeCommand objSQLCommand = new SqlCeCommand();
            return Database.SQL_SELECT(strSQL, objSQLCommand);
        }
        #endregion

    }

    class objMaster_Database {
        public DataTable Load_Available_Databases() {
            Cyrofen.Backend.Database.Database Database = new Cyrofen.Backend.Database.Database();

            string strSQL = "";
            strSQL += "SELECT " +
                        "Company_Id_Number, " +
                        "Company_Name, " +
                        "Product_Key " +
                        "FROM " +
                        "tbl_Company " +
                        "WHERE " +
                        "Company_Id_Number<>@Company_Id_Number";

            SqlCeCommand objSQLCommand = new SqlCeCommand();
            objSQLCommand.Parameters.Add(new SqlCeParameter("@Company_Id_Number", SqlDbType.UniqueIdentifier)).Value = "00000000-0000-0000-0000-000000000000";
            return Database.SQL_SELECT(strSQL, objSQLCommand);
        }

        /// <summary>
        /// Writes one tbl_Database row from the static values at call time; an unset property is
        /// passed to its parameter as null.
        /// </summary>
        public void Insert_Company_Database() {
            General_Functions General_Functions = new General_Functions();
            Cyrofen.Backend.Database.Database Database = new Cyrofen.Backend.Database.Database();

            string strSQL = "";
            strSQL += "INSERT INTO " +
                        "tbl_Database " +
                        "(Database_Name, " +
                        "Database_Location, " +
                        "Database_Status, " +
                        "Database_Connection_String " +
                        ") " +
                        "Values " +
                        "(@Database_Name, @Database_Location, @Database_Status, @Database_Connection_String " +
                        ");";

            SqlCeCommand objSQLCommand = new SqlCeCommand();
            objSQLCommand.Parameters.Add(new SqlCeParameter("@Database_Name", SqlDbType.NVarChar)).Value = objCompanyDatabase.Database_Name;
            objSQLCommand.Parameters.Add(new SqlCeParameter("@Database_Location", SqlDbType.NVarChar)).Value = objCompanyDatabase.Database_Location;
            objSQLCommand.Parameters.Add(new SqlCeParameter("@Database_Status", SqlDbType.NVarChar)).Value = objCompanyDatabase.Database_Status;
            // Built from the same Database_Name stored in @Database_Name, so the name and
            // connection string in the new row agree.
            objSQLCommand.Parameters.Add(new SqlCeParameter("@Database_Connection_String", SqlDbType.NVarChar)).Value = objCompanyDatabase.Connection_String();
            Database.SQL_INSERT(strSQL, objSQLCommand);
        }
    }
}
