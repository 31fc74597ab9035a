using System;
using System.Data;
using System.Data.SqlServerCe;

namespace PelsaZa.SQL.DataConnection
{
    /// <summary>
    /// Read-only access to the company database for the report queries. It opens the same local
    /// database as Cyrofen.Backend.Database.Database.
    /// </summary>
    class Database
    {
        /// <summary>
        /// An adapter over the query, for a report's DataSource: the report fills it when it runs.
        /// </summary>
        public SqlCeDataAdapter SQL_SELECT(string SQL)
        {
            SqlCeConnection CeConn = new SqlCeConnection(Cyrofen.Backend.Objects.gblSystem.getLocalDatabaseConnectionString());
            SqlCeCommand CeCommand = new SqlCeCommand(SQL, CeConn);
            CeCommand.CommandType = CommandType.Text;
            return new SqlCeDataAdapter(CeCommand);
        }

        /// <summary>
        /// The rows of the query. After an error the table is empty and the error is shown.
        /// </summary>
        public DataTable SQL_SELECT_DataTable(string SQL)
        {
            DataTable dt = new DataTable();
            try
            {
                SqlCeDataAdapter CeAdapter = SQL_SELECT(SQL);
                CeAdapter.Fill(dt);
                CeAdapter.Dispose();
            }
            catch (Exception error)
            {
                new Cyrofen.Helpers.Help.MessageSystem.ErrorManager().DisplayError(error, "SQL_SELECT_DataTable() - PelsaZa Database.cs", "There seems to be an error opening your company database.");
            }
            return dt;
        }
    }
}
