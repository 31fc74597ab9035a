// A stand-in for SQL Server Compact's SqlCeDataReader, written for this project over Mono.Data.Sqlite.
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    /// <summary>
    /// Unlike SQL Server Compact's reader, which is a full DbDataReader, this offers only these few
    /// members and no indexer by column name.
    /// </summary>
    public class SqlCeDataReader : IDisposable
    {
        readonly SqliteDataReader inner;

        internal SqlCeDataReader(SqliteDataReader reader)
        {
            inner = reader;
        }

        public bool Read()
        {
            return inner.Read();
        }

        public bool IsDBNull(int ordinal)
        {
            return inner.IsDBNull(ordinal);
        }

        public object this[int ordinal]
        {
            get { return inner[ordinal]; }
        }

        public void Dispose()
        {
            inner.Dispose();
        }
    }
}
