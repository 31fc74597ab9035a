// A stand-in for SQL Server Compact's SqlCeDataAdapter, written for this project over Mono.Data.Sqlite.
// Column types come from the declared column types (money -> Decimal, uniqueidentifier -> Guid, ...).
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public class SqlCeDataAdapter : IDisposable
    {
        readonly SqlCeCommand selectCommand;

        public SqlCeDataAdapter(SqlCeCommand selectCommand)
        {
            this.selectCommand = selectCommand;
        }

        public int Fill(DataTable dataTable)
        {
            using (SqliteDataAdapter adapter = new SqliteDataAdapter(selectCommand.Prepare()))
                return adapter.Fill(dataTable);
        }

        public void Dispose()
        {
        }
    }
}
