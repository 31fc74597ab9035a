/*
 * Represents one row of tbl_User as a mutable object and runs parameterised SQL Server CE
 * statements against that table, each keyed by Username. Every database method builds its own
 * Database helper and a SqlCeCommand that carries only parameters. The SQL text is passed
 * alongside that command to the helper's SQL_SELECT, SQL_DELETE or SQL_UPDATE method. The read
 * methods either copy the first matching row into a new objUser, return the raw table, or pull out
 * only the QuickNote column.
 */
using System;


namespace Cyrofen.Backend.Objects
 {
     class objUser
     {
         #region Properties

        private System.Guid guidUser_Id_Number;
        private string strUsername;
        private bool boolUser_Authenticated;
        private string strUser_Status;
        private string strRole;
        private string strFirst_Name;
        private string strLast_Name;
        private DateTime dteDate_Created;
        private DateTime dteDate_Last_Login;
        private string strQuickNote;

        public System.Guid User_Id_Number
        {
            get { return guidUser_Id_Number; }
            set { guidUser_Id_Number = value; }
        }
 
        public string Username
         {
             get { return strUsername; }
             set { strUsername = value; }
         }
 
         public bool User_Authenticated
         {
             get { return boolUser_Authenticated; }
             set { boolUser_Authenticated = value; }
         }
 
         public string User_Status
         {
             get { return strUser_Status; }
             set { strUser_Status = value; }
         }
 
         public string Role
         {
             get { return strRole; }
             set { strRole = value; }
         }
 
         public string First_Name
         {
             get { return strFirst_Name; }
             set { strFirst_Name = value; }
         }
 
         public string Last_Name
         {
             get { return strLast_Name; }
             set { strLast_Name = value; }
         }
 
         public DateTime Date_Created
         {
             get { return dteDate_Created; }
             set { dteDate_Created = value; }
         }
 
         public DateTime Date_Last_Login
         {
             get { return dteDate_Last_Login; }
             set { dteDate_Last_Login = value; }
         }

        public string QuickNote
        {
            get { return strQuickNote; }
            set { strQuickNote = value; }
        }
         #endregion
 
         #region Methods
        #region DB Methods
        /// <summary>
        /// Returns a new objUser rather than filling the instance it is called on, so the caller
        /// must use the returned object. When no row matches, the result keeps its defaults:
        /// Guid.Empty, null strings and DateTime.MinValue.
        /// </summary>
        public objUser Load_User(string Username)
         {
            Backend.Database.Database db_Connection = new Backend.Database.Database();

            objUser User = new objUser();

            string SQL = "";

            // Username is bound through @Username rather than concatenated into the text, so its
            // value travels as an NVarChar parameter.
            SQL += "SELECT User_Id_Number, Username, Passwd, Status, Role, First_Name, Last_Name, Date_Created, Date_Last_Login, QuickNote FROM tbl_User WHERE Username=@Username;";

            System.Data.SqlServerCe.SqlCeCommand cmd = new System.Data.SqlServerCe.SqlCeCommand
                 {
                     Parameters = 
                         { 
                             new System.Data.SqlServerCe.SqlCeParameter ("@Username", System.Data.SqlDbType.NVarChar) { Value = Username },
                         } 
                 }; 

            System.Data.DataTable DT = db_Connection.SQL_SELECT(SQL, cmd);

            // Only the first row is read; if several rows share a Username, the others are
            // ignored.
            if (DT.Rows.Count > 0)
            {
                // The id is turned into text and parsed back into a Guid, which works whether the
                // column arrives as a Guid or as a string in Guid format.
                User.User_Id_Number = new Guid(DT.Rows[0]["User_Id_Number"].ToString());
                User.Username = DT.Rows[0]["Username"].ToString();
                User.User_Status = DT.Rows[0]["Status"].ToString();
                User.Role = DT.Rows[0]["Role"].ToString();
                User.First_Name = DT.Rows[0]["First_Name"].ToString();
                User.Last_Name = DT.Rows[0]["Last_Name"].ToString();
                // Convert.ToDateTime needs both date columns to hold a date for a found user,
                // because a DBNull value makes the conversion throw.
                User.Date_Last_Login = Convert.ToDateTime(DT.Rows[0]["Date_Last_Login"]);
                User.Date_Created = Convert.ToDateTime(DT.Rows[0]["Date_Created"]);
                // DBNull.ToString gives an empty string, so a NULL QuickNote becomes "" here
                // instead of failing.
                User.QuickNote = DT.Rows[0]["QuickNote"].ToString();
            }

            return User;
         }

         /// <summary>
         /// Returns the matching rows exactly as SQL_SELECT gives them, without mapping them into
         /// an objUser. Its column list leaves out User_Id_Number and QuickNote, so callers cannot
         /// read those values from this table.
         /// </summary>
         public System.Data.DataTable Select_User(string Username)
         {
            Cyrofen.Backend.Database.Database db_Connection = new Cyrofen.Backend.Database.Database();

            string SQL = "";

            SQL += "SELECT Username, Passwd, Status, Role, First_Name, Last_Name, Date_Created, Date_Last_Login FROM tbl_User WHERE Username = @Username;";

            System.Data.SqlServerCe.SqlCeCommand cmd = new System.Data.SqlServerCe.SqlCeCommand
            {
                Parameters = 
                         { 
                             new System.Data.SqlServerCe.SqlCeParameter ("@Username", System.Data.SqlDbType.NVarChar) { Value = Username },
                         } 
            };

            return db_Connection.SQL_SELECT(SQL, cmd);
         }

         /// <summary>
         /// Deletes every row whose Username equals the argument and returns nothing, so callers
         /// get no count of removed rows.
         /// </summary>
         public void Delete_User(string Username)
         {
            Cyrofen.Backend.Database.Database db_Connection = new Cyrofen.Backend.Database.Database();

            string SQL = "";

            SQL += "DELETE FROM tbl_User WHERE Username=@Username;";

            System.Data.SqlServerCe.SqlCeCommand cmd = new System.Data.SqlServerCe.SqlCeCommand
                 {
                     Parameters = 
                         { 
                             new System.Data.SqlServerCe.SqlCeParameter ("@Username", System.Data.SqlDbType.NVarChar) { Value = Username },
                         } 
                 };

            db_Connection.SQL_DELETE(SQL, cmd);
         }

        /// <summary>
        /// Returns an empty string both when no row matches and when QuickNote is NULL, so a caller
        /// cannot tell those cases apart from a stored empty note.
        /// </summary>
        public string Select_User_QuickNote(string Username)
         {
            Cyrofen.Backend.Database.Database db_Connection = new Cyrofen.Backend.Database.Database();

            string SQL = "";

            SQL += "SELECT Username, Passwd, Status, Role, First_Name, Last_Name, Date_Created, Date_Last_Login, QuickNote FROM tbl_User WHERE Username = @Username;";

            System.Data.SqlServerCe.SqlCeCommand cmd = new System.Data.SqlServerCe.SqlCeCommand
            {
                Parameters = 
                         { 
                             new System.Data.SqlServerCe.SqlCeParameter ("@Username", System.Data.SqlDbType.NVarChar) { Value = Username },
                         } 
            };

            string quicknote = "";

            System.Data.DataTable DT = db_Connection.SQL_SELECT(SQL, cmd);

            // The row count is checked first, so the QuickNote lookup on row 0 is never attempted
            // on an empty table.
            if (DT.Rows.Count > 0 && DT.Rows[0]["QuickNote"] != System.DBNull.Value)
            {
                quicknote = DT.Rows[0]["QuickNote"].ToString();
            }

            return quicknote;
         }

        /// <summary>
        /// Reports success as 1 and any exception as 0. A result of 1 only means SQL_UPDATE
        /// returned without throwing, not that a row with this Username existed.
        /// </summary>
        public int Update_User_QuickNote(string Username, string QuickNote)
         {
             try
             {
                 Cyrofen.Backend.Database.Database Database = new Cyrofen.Backend.Database.Database();
                 string SQL = "";

                 SQL += "UPDATE tbl_User SET QuickNote=@QuickNote WHERE Username=@Username;";

                 System.Data.SqlServerCe.SqlCeCommand cmd = new System.Data.SqlServerCe.SqlCeCommand
                     {
                         Parameters = 
                         { 
                             new System.Data.SqlServerCe.SqlCeParameter ("@QuickNote", System.Data.SqlDbType.NVarChar) { Value = QuickNote },
                             new System.Data.SqlServerCe.SqlCeParameter ("@Username", System.Data.SqlDbType.NVarChar) { Value = Username },
                         } 
                     };

                 // The caught exceptions include any thrown by the helper's constructor or by
                 // building the command, not only by the update itself.
                 Database.SQL_UPDATE(SQL, cmd);

                 return 1;
             }
             catch (Exception)
             {
             }

            // Reached only when the try block threw. The exception is discarded, so its details
            // are lost to the caller.
            return 0;
         }
         #endregion
         #endregion
     }
 }
