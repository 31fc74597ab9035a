// A stand-in for SQL Server Compact's SqlCeConnection, written for this project over Mono.Data.Sqlite:
// the .sdf file named in the connection string is opened as an SQLite database (the password is not used).
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public class SqlCeConnection : IDisposable
    {
        internal readonly SqliteConnection Inner;

        public SqlCeConnection(string connectionString)
        {
            DbConnectionStringBuilder given = new DbConnectionStringBuilder();
            given.ConnectionString = connectionString;

            // Guids kept as text, so the lower-case GUID literals some SQL carries match them.
            SqliteConnectionStringBuilder sqlite = new SqliteConnectionStringBuilder();
            sqlite.DataSource = (string)given["Data Source"];
            sqlite.FailIfMissing = true;
            sqlite.BinaryGUID = false;
            Inner = new SqliteConnection(sqlite.ConnectionString);
        }

        public void Open()
        {
            Inner.Open();
        }

        public void Close()
        {
            Inner.Close();
        }

        public void Dispose()
        {
            Inner.Dispose();
        }
    }
}
