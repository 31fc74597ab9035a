using System;
using System.Data.SqlServerCe;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Deployment.Application;
using Cyrofen.Backend.Objects;

namespace Cyrofen.Backend.Database
{
    /// <summary>
    /// Wraps the local SQL Server Compact database for the rest of the program, plus one read
    /// against a remote SQL Server database. The data methods open a new connection per call and
    /// close it before returning on success. They catch their own exceptions, so callers never see
    /// one. The write methods first check gblSystem.SubscriptionStatus.
    /// </summary>
    class Database
    {
        #region Update SQLScheme For Import Review

  


        /// <summary>
        /// Widens text columns on several tables by sending 27 ALTER COLUMN statements, in array
        /// order, through SQL_INSERT. Each statement therefore goes through the subscription check,
        /// gets its own connection, is forwarded to ReportingDatabase and updates
        /// LastDatabaseChange. A statement that fails is reported by SQL_INSERT's error dialog, and
        /// the loop carries on with the next one.
        /// </summary>
        public void SQLSchemeUpdate()
        {
            // The size 27 matches indices 0 through 26. Adding a statement means raising this
            // number, and any slot left unassigned would be passed on as null.
            string[] SQL_ArrayPreview = new string[27];

         // Widths used throughout: addresses 200, phone and fax numbers 25, email 150, notes 500,
         // website 100.
         SQL_ArrayPreview[0] = "ALTER TABLE tbl_Job ALTER COLUMN Address nvarchar(200); ";
         SQL_ArrayPreview[1] = "ALTER TABLE tbl_Job ALTER COLUMN Supervisor_Phone nvarchar(25); ";
         SQL_ArrayPreview[2] = "ALTER TABLE tbl_Customer ALTER COLUMN Address nvarchar(200);";
         SQL_ArrayPreview[3] = "ALTER TABLE tbl_Customer ALTER COLUMN Billing_Address nvarchar(200); ";
         SQL_ArrayPreview[4] = "ALTER TABLE tbl_Customer ALTER COLUMN Contact_Phone nvarchar(25); ";
         SQL_ArrayPreview[5] = "ALTER TABLE tbl_Customer ALTER COLUMN Office_Phone nvarchar(25); ";
         SQL_ArrayPreview[6] = "ALTER TABLE tbl_Customer ALTER COLUMN Office_Fax nvarchar(25); ";
         SQL_ArrayPreview[7] = "ALTER TABLE tbl_Customer ALTER COLUMN Email nvarchar(150); ";
         SQL_ArrayPreview[8] = "ALTER TABLE tbl_Estimate ALTER COLUMN Note nvarchar(500); ";
         SQL_ArrayPreview[9] = "ALTER TABLE tbl_Estimate ALTER COLUMN Private_Note nvarchar(500); ";
         SQL_ArrayPreview[10] = "ALTER TABLE tbl_Estimate ALTER COLUMN Details_Note nvarchar(500); ";
         SQL_ArrayPreview[11] = "ALTER TABLE tbl_Invoice ALTER COLUMN Note nvarchar(500); ";
         SQL_ArrayPreview[12] = "ALTER TABLE tbl_Invoice ALTER COLUMN Private_Note nvarchar(500); ";
         SQL_ArrayPreview[13] = "ALTER TABLE tbl_Invoice ALTER COLUMN Details_Note nvarchar(500); ";
         SQL_ArrayPreview[14] = "ALTER TABLE tbl_Company ALTER COLUMN Street_Address nvarchar(200); ";
         SQL_ArrayPreview[15] = "ALTER TABLE tbl_Company ALTER COLUMN Office_Phone nvarchar(25); ";
         SQL_ArrayPreview[16] = "ALTER TABLE tbl_Company ALTER COLUMN Office_Fax nvarchar(25); ";
         SQL_ArrayPreview[17] = "ALTER TABLE tbl_Company ALTER COLUMN Website nvarchar(100); ";
         SQL_ArrayPreview[18] = "ALTER TABLE tbl_Company ALTER COLUMN Email nvarchar(150); ";
         SQL_ArrayPreview[19] = "ALTER TABLE tbl_Supplier ALTER COLUMN Address nvarchar(200); ";
         SQL_ArrayPreview[20] = "ALTER TABLE tbl_Supplier ALTER COLUMN Billing_Address nvarchar(200); ";
         SQL_ArrayPreview[21] = "ALTER TABLE tbl_Sales_Tax_Agency ALTER COLUMN Address nvarchar(200); ";
         SQL_ArrayPreview[22] = "ALTER TABLE tbl_Employee ALTER COLUMN Home_Phone nvarchar(25); ";
         SQL_ArrayPreview[23] = "ALTER TABLE tbl_Employee ALTER COLUMN Cell_Phone nvarchar(25); ";
         SQL_ArrayPreview[24] = "ALTER TABLE tbl_Employee ALTER COLUMN Email nvarchar(150); ";
         SQL_ArrayPreview[25] = "ALTER TABLE tbl_Employee ALTER COLUMN First_Phone nvarchar(25); ";
         SQL_ArrayPreview[26] = "ALTER TABLE tbl_Employee ALTER COLUMN Second_Phone nvarchar(25); ";

         foreach (string strSQL in SQL_ArrayPreview)
         {
             // A new command is needed for every statement because SQL_INSERT disposes the command
             // it is given.
             SqlCeCommand CeCommand = new SqlCeCommand();

             SQL_INSERT(strSQL, CeCommand);
         }

 
        }

        #endregion

        #region SQL UPDATE

        /// <summary>
        /// Runs a non-query on the local database using a command the caller supplies, so any
        /// parameters already added to it are used. Text, connection and type are set here. The
        /// command is disposed afterwards and must not be reused by the caller. Nothing runs while
        /// the subscription is past due, and failures are shown to the user rather than rethrown.
        /// </summary>
        public void SQL_UPDATE(string SQL, SqlCeCommand CeCommand)
        {

            string _LocalConn = Cyrofen.Backend.Objects.gblSystem.getLocalDatabaseConnectionString();

            try
            {


                // An exact, case-sensitive comparison: any other status, including null, lets the
                // statement run.
                if (Cyrofen.Backend.Objects.gblSystem.SubscriptionStatus != "PastDue")
                {

                    SqlCeConnection CeConn = new SqlCeConnection(_LocalConn);
                    CeConn.Open();

                    CeCommand.CommandText = SQL;

                    CeCommand.Connection = CeConn;

                    CeCommand.CommandType = CommandType.Text;

                    // The caller's parameters in CeCommand.Parameters are bound at this point.
                    CeCommand.ExecuteNonQuery();

                    CeConn.Close();

                    CeCommand.Dispose();

                    // Reached only after ExecuteNonQuery succeeds, so a failed statement leaves
                    // the timestamp unchanged.
                    Cyrofen.Backend.Objects.gblSystem.LastDatabaseChange = DateTime.Now;
                }
                else
                {
                    // Show does not block; the method returns at once without touching the
                    // database.
                    SubscriptionPastDue obj = new SubscriptionPastDue();
                    obj.Show();
                }


            }
            catch (Exception error)
            {
                // Gathers the exception details and a screenshot into one object, which the error
                // manager then displays.
                objError obj = new objError();

                obj.Function = "SQL_UPDATE() - Database.cs";
                obj.ExceptionMessage = error.Message;
                obj.ExceptionSource = error.Source;
                obj.ExceptionStackTrace = error.StackTrace;
                obj.GetScreenShot();

                Cyrofen.Helpers.Help.MessageSystem.ErrorManager ErrorManager = new Cyrofen.Helpers.Help.MessageSystem.ErrorManager();

                // The same message appears whichever step failed; the specific cause travels in
                // obj.
                ErrorManager.DisplayError(obj, "There seems to be an error opening your company database.", true, true);
            }
        }
        #endregion

        #region SQL DELETE

        /// <summary>
        /// Follows the same path as SQL_UPDATE: past-due check, run, close, dispose the caller's
        /// command, then stamp LastDatabaseChange. Setting Connection before CommandText makes no
        /// difference to the result.
        /// </summary>
        public void SQL_DELETE(string SQL, SqlCeCommand CeCommand)
        {

            string _LocalConn = Cyrofen.Backend.Objects.gblSystem.getLocalDatabaseConnectionString();

            try
            {

                if (Cyrofen.Backend.Objects.gblSystem.SubscriptionStatus != "PastDue")
                {
                    SqlCeConnection CeConn = new SqlCeConnection(_LocalConn);
                    CeConn.Open();

                    CeCommand.Connection = CeConn;

                    CeCommand.CommandText = SQL;

                    CeCommand.CommandType = CommandType.Text;

                    CeCommand.ExecuteNonQuery();

                    CeConn.Close();

                    CeCommand.Dispose();

                    Cyrofen.Backend.Objects.gblSystem.LastDatabaseChange = DateTime.Now;

                }
                else
                {
                    SubscriptionPastDue obj = new SubscriptionPastDue();
                    obj.Show();
                }

            }
            catch (Exception error)
            {
                objError obj = new objError();

                obj.Function = "SQL_DELETE() - Database.cs";
                obj.ExceptionMessage = error.Message;
                obj.ExceptionSource = error.Source;
                obj.ExceptionStackTrace = error.StackTrace;
                obj.GetScreenShot();

                Cyrofen.Helpers.Help.MessageSystem.ErrorManager ErrorManager = new Cyrofen.Helpers.Help.MessageSystem.ErrorManager();

                ErrorManager.DisplayError(obj, "There seems to be an error opening your company database. ", true, true);
            }
        }
        #endregion

        #region SQL INSERT

        /// <summary>
        /// Same flow as SQL_UPDATE, but after a successful local execution the SQL text is also
        /// handed to ReportingDatabase.StartRecordInsert.
        /// </summary>
        public void SQL_INSERT(string SQL, SqlCeCommand CeCommand)
        {


            string _LocalConn = Cyrofen.Backend.Objects.gblSystem.getLocalDatabaseConnectionString();


            try
            {

                if (Cyrofen.Backend.Objects.gblSystem.SubscriptionStatus != "PastDue")
                {
                    SqlCeConnection CeConn = new SqlCeConnection(_LocalConn);
                    CeConn.Open();

                    CeCommand.CommandText = SQL;

                    CeCommand.Connection = CeConn;

                    CeCommand.CommandType = CommandType.Text;

                    CeCommand.ExecuteNonQuery();

                    CeConn.Close();

                    CeCommand.Dispose();

                    // Only the SQL string is forwarded. Parameter values on CeCommand are not
                    // passed along, and the command is already disposed at this point.
                    ReportingDatabase ReportingDatabase = new ReportingDatabase();
                    // If this throws, the catch below reports it even though the local change
                    // already went through, and LastDatabaseChange is not updated.
                    ReportingDatabase.StartRecordInsert(SQL);

                    Cyrofen.Backend.Objects.gblSystem.LastDatabaseChange = DateTime.Now;
                }
                else
                {
                    SubscriptionPastDue obj = new SubscriptionPastDue();
                    obj.Show();
                }
            }
            catch (Exception error)
            {
                objError obj = new objError();

                obj.Function = "SQL_INSERT() - Database.cs";
                obj.ExceptionMessage = error.Message;
                obj.ExceptionSource = error.Source;
                obj.ExceptionStackTrace = error.StackTrace;
                obj.GetScreenShot();

                Cyrofen.Helpers.Help.MessageSystem.ErrorManager ErrorManager = new Cyrofen.Helpers.Help.MessageSystem.ErrorManager();

                ErrorManager.DisplayError(obj, "There seems to be an error opening your company database. ", true, true);
            }

        }
        #endregion

        #region SQL SELECT

        /// <summary>
        /// Fills a DataTable from the local database using the caller's command, which is disposed
        /// afterwards. No subscription check is made, so reads still work while the status is past
        /// due. On an exception the error is displayed and whatever dt holds is returned; it is
        /// empty if the failure came before Fill.
        /// </summary>
        public DataTable SQL_SELECT(string SQL, SqlCeCommand CeCommand)
        {

            DataTable dt = new DataTable();

            string _LocalConn = Cyrofen.Backend.Objects.gblSystem.getLocalDatabaseConnectionString();

            try
            {
                SqlCeConnection CeConn = new SqlCeConnection(_LocalConn);
                CeConn.Open();

                CeCommand.Connection = CeConn;

                CeCommand.CommandText = SQL;

                CeCommand.CommandType = CommandType.Text;

                // The adapter takes CeCommand as its select command; Fill runs it against the
                // already open connection.
                SqlCeDataAdapter CeAdapter = new SqlCeDataAdapter(CeCommand);

                CeAdapter.Fill(dt);

                CeCommand.Dispose();
                CeAdapter.Dispose();

                CeConn.Close();




            }
            catch (Exception error)
            {
                objError obj = new objError();

                obj.Function = "SQL_SELECT() - Database.cs";
                obj.ExceptionMessage = error.Message;
                obj.ExceptionSource = error.Source;
                obj.ExceptionStackTrace = error.StackTrace;
                obj.GetScreenShot();

                Cyrofen.Helpers.Help.MessageSystem.ErrorManager ErrorManager = new Cyrofen.Helpers.Help.MessageSystem.ErrorManager();

                ErrorManager.DisplayError(obj, "There seems to be an error opening your company database. ", true, true);
            }

            return dt;
        }
        #endregion

        #region Subscription SQL SELECT

        /// <summary>
        /// Runs a query against the remote database named by
        /// getSubCheckRemoteDatabaseConnectionString, using SqlClient rather than SqlCe. The
        /// statement is built from the string alone, so it takes no parameters. Exceptions are
        /// swallowed without any message, so a failure looks the same to the caller as a query that
        /// returned no rows.
        /// </summary>
        public DataTable SubCheck_SQL_SELECT(string SQL)
        {

            DataTable dt = new DataTable();

            // Despite the variable name, this is the remote connection string, not the local one.
            string _LocalConn = Cyrofen.Backend.Objects.gblSystem.getSubCheckRemoteDatabaseConnectionString();

            try
            {
                SqlConnection SqlConn = new SqlConnection(_LocalConn);
                SqlConn.Open();

                SqlCommand SQL_Command = new SqlCommand(SQL, SqlConn);

                SQL_Command.CommandType = CommandType.Text;

                SqlDataAdapter CeAdapter = new SqlDataAdapter(SQL_Command);

                CeAdapter.Fill(dt);

                SQL_Command.Dispose();
                CeAdapter.Dispose();

                SqlConn.Close();




            }
            catch (Exception)
            {
                
            }

            return dt;
        }
        #endregion

        #region Get Max SQL Value

        /// <summary>
        /// Returns the first column of the first row plus one, which suits a MAX query that yields
        /// the next free number. For example, a MAX of 1005 gives 1006, and a NULL, as MAX returns
        /// on an empty table, gives 1001. After an exception the error is displayed and 0 is
        /// returned.
        /// </summary>
        public int Sql_SelectSingleResult(string SQL)
        {
            int Value = 0;

            try
            {
                string _LocalConn = Cyrofen.Backend.Objects.gblSystem.getLocalDatabaseConnectionString();
                SqlCeConnection CeConn = new SqlCeConnection(_LocalConn);
                CeConn.Open();
                SqlCeDataReader CeDataReader;

                SqlCeCommand CeCommand = new SqlCeCommand(SQL, CeConn);

                CeCommand.CommandType = CommandType.Text;

                // SingleResult asks the provider for only the first result set.
                CeDataReader = CeCommand.ExecuteReader(CommandBehavior.SingleResult);

                // The return value of Read is not checked; the code relies on the query producing
                // a row, as an aggregate does.
                CeDataReader.Read();

                if (CeDataReader.IsDBNull(0) == true)
                {
                    // This is the starting number used when no value exists yet.
                    Value = 1001;
                }
                else
                {
                    // Convert.ToInt32 accepts any numeric column type. A value too large for int
                    // throws, which is caught below and turns the result into 0.
                    Value = Convert.ToInt32(CeDataReader[0]) + 1;
                }
                CeCommand.Dispose();
                CeConn.Close();
            }
            catch(Exception error)
            {
                objError obj = new objError();

                obj.Function = "Sql_SelectSingleResult - Database.cs";
                obj.ExceptionMessage = error.Message;
                obj.ExceptionSource = error.Source;
                obj.ExceptionStackTrace = error.StackTrace;
                obj.GetScreenShot();

                Cyrofen.Helpers.Help.MessageSystem.ErrorManager ErrorManager = new Cyrofen.Helpers.Help.MessageSystem.ErrorManager();

                ErrorManager.DisplayError(obj, "There seems to be an error opening your company database. ", true, true);
            }

            return Value;
        }

        #endregion
    }
}
