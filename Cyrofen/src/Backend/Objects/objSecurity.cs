using System;
using System.Data.SqlServerCe;
using System.Data;

namespace Cyrofen.Backend.Objects
{
    /// <summary>
    /// Static helper; on a match, Authenticate_User writes the signed-in user into Current_User.
    /// </summary>
    static class objSecurity
    {
        /// <summary>
        /// Authenticates a username and password.
        /// </summary>
        /// <param name="Username">Username to attempt to authenticate.</param>
        /// <param name="Password">Password to attempt to authenticate.</param>
        public static bool Authenticate_User(string Username, string Password, string Company_Id)
        {
            Database.Database d = new Database.Database();

            //Create a string for the SQL Query
            string strSQL = "";

            //Select Users
            strSQL += "SELECT TC.Company_Id_Number, TU.User_Id_Number, TU.Username, TU.Passwd, TU.Status, TU.Role, TU.First_Name, TU.Last_Name, TU.Date_Created, TU.Date_Last_Login FROM tbl_Company AS TC INNER JOIN tbl_Company_Users AS TCU ON TC.Company_Id_Number = TCU.Company_Id_Number INNER JOIN tbl_User AS TU ON TCU.User_Id_Number = TU.User_Id_Number WHERE TC.Company_Id_Number=@Company_Id_Number;";

            //Add any parameters
            SqlCeCommand parameters = new SqlCeCommand();
            // The query is scoped only to the company, so every user of that company is returned
            // and matching happens in the loop below.
            parameters.Parameters.Add(new SqlCeParameter("@Company_Id_Number", SqlDbType.UniqueIdentifier)).Value = Company_Id;

            //Perform the Query
            DataTable dt_Active_Users = d.SQL_SELECT(strSQL, parameters);

            // Current_User is left untouched when no row matches.
            bool Authenticated = false;

            //Cycle through the returned records
            foreach (DataRow dr in dt_Active_Users.Rows)
            {
                //If the Username and Password match
                if (string.Equals(dr["Username"].ToString(), Username, StringComparison.OrdinalIgnoreCase) && dr["Passwd"].ToString() == Password)
                {
                    //Set the Current_User properties
                    Current_User.User_Id_Number = new Guid(dr["User_Id_Number"].ToString());
                    // The username match ignores case but the password match is exact. With no
                    // break, a later matching row overwrites an earlier one.
                    Current_User.Username = dr["Username"].ToString();
                    Current_User.User_Authenticated = true;
                    Current_User.Role = dr["Role"].ToString();
                    Current_User.First_Name = dr["First_Name"].ToString();
                    Current_User.Last_Name = dr["Last_Name"].ToString();

                    Authenticated = true;
                }
            }

            if (Authenticated)
                return true;
            else
                return false;
        }
    }
}
