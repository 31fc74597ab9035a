// A stand-in for SQL Server Compact's SqlCeParameter and its collection, written for this project over
// Mono.Data.Sqlite.
using System.Collections;
using System.Collections.Generic;

namespace System.Data.SqlServerCe
{
    public class SqlCeParameter
    {
        public string ParameterName;
        public SqlDbType SqlDbType;
        public object Value;

        public SqlCeParameter(string parameterName, SqlDbType dbType)
        {
            ParameterName = parameterName;
            SqlDbType = dbType;
        }

        public SqlCeParameter(string parameterName, SqlDbType dbType, int size)
            : this(parameterName, dbType)
        {
        }

        /// <summary>
        /// The value as SQLite stores it: GUIDs as lower-case text, dates as one fixed-width text form
        /// (whatever the declared type), so equality and ordering hold.
        /// </summary>
        internal object StoredValue()
        {
            if (Value == null)
                return DBNull.Value;
            if (Value is Guid)
                return ((Guid)Value).ToString("D");
            Guid guid;
            if (SqlDbType == SqlDbType.UniqueIdentifier && Value is string && Guid.TryParse((string)Value, out guid))
                return guid.ToString("D");
            if (Value is DateTime)
                return ((DateTime)Value).ToString("yyyy-MM-dd HH:mm:ss.fffffff", Globalization.CultureInfo.InvariantCulture);
            return Value;
        }
    }

    public class SqlCeParameterCollection : IEnumerable
    {
        internal readonly List<SqlCeParameter> Items = new List<SqlCeParameter>();

        public SqlCeParameter Add(SqlCeParameter value)
        {
            Items.Add(value);
            return value;
        }

        public SqlCeParameter Add(string parameterName, SqlDbType dbType)
        {
            return Add(new SqlCeParameter(parameterName, dbType));
        }

        // objUser fills its commands with collection initializers.
        public IEnumerator GetEnumerator()
        {
            return Items.GetEnumerator();
        }
    }
}
