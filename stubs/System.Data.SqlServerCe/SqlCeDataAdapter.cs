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

        /// <summary>
        /// Fills the table. A bracketed join makes SQLite name a column that its tables share
        /// "Tax:1"; it is renamed "Tax", as SQL Server Compact names it, when that name is free.
        /// </summary>
        public int Fill(DataTable dataTable)
        {
            int rows;
            using (SqliteDataAdapter adapter = new SqliteDataAdapter(selectCommand.Prepare()))
                rows = adapter.Fill(dataTable);
            foreach (DataColumn column in dataTable.Columns)
            {
                int colon = column.ColumnName.LastIndexOf(':');
                if (colon > 0 && !dataTable.Columns.Contains(column.ColumnName.Substring(0, colon)))
                    column.ColumnName = column.ColumnName.Substring(0, colon);
            }
            return rows;
        }

        public void Dispose()
        {
        }
    }
}
