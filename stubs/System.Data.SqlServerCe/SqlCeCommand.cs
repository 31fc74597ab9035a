// A stand-in for SQL Server Compact's SqlCeCommand, written for this project over Mono.Data.Sqlite.
// The program's SQL is written for SQL Server Compact; the few constructs SQLite reads otherwise are
// rewritten here before the statement runs (see Translate).
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public class SqlCeCommand : IDisposable
    {
        public string CommandText;
        public CommandType CommandType = CommandType.Text;
        public SqlCeConnection Connection;
        public SqlCeParameterCollection Parameters = new SqlCeParameterCollection();

        SqliteCommand inner;

        public SqlCeCommand()
        {
        }

        public SqlCeCommand(string commandText, SqlCeConnection connection)
        {
            CommandText = commandText;
            Connection = connection;
        }

        static readonly Regex AlterColumn = new Regex(@"^\s*ALTER\s+TABLE\s+(\w+)\s+ALTER\s+COLUMN\s+(\w+)\s", RegexOptions.IgnoreCase);

        public int ExecuteNonQuery()
        {
            // SQLite keeps no column lengths, so widening a column has nothing to change; the
            // column is only looked up, so a wrong name still fails.
            Match alter = AlterColumn.Match(CommandText);
            if (alter.Success)
            {
                using (SqliteCommand check = new SqliteCommand("SELECT " + alter.Groups[2].Value + " FROM " + alter.Groups[1].Value + " WHERE 0", Connection.Inner))
                    check.ExecuteNonQuery();
                return 0;
            }
            return Prepare().ExecuteNonQuery();
        }

        public SqlCeDataReader ExecuteReader(CommandBehavior behavior)
        {
            return new SqlCeDataReader(Prepare().ExecuteReader(behavior));
        }

        internal SqliteCommand Prepare()
        {
            if (inner != null)
                inner.Dispose();
            inner = new SqliteCommand(Translate(CommandText), Connection.Inner);
            foreach (SqlCeParameter parameter in Parameters.Items)
                inner.Parameters.Add(new SqliteParameter(parameter.ParameterName, parameter.StoredValue()));
            return inner;
        }

        public void Dispose()
        {
            if (inner != null)
                inner.Dispose();
            inner = null;
        }

        static readonly Regex Tokens = new Regex(@"'(?:[^']|'')*'|\bJOIN\b|\bON\b|\+", RegexOptions.IgnoreCase);

        /// <summary>
        /// Rewrites SQL Server Compact forms SQLite reads differently: `+` beside a quoted string joins
        /// text (`||` in SQLite), and a join written nested, `A JOIN B JOIN C ON x ON y`, gets the
        /// brackets SQLite needs, `A JOIN (B JOIN C ON x) ON y`. Quoted strings are left as they are.
        /// </summary>
        internal static string Translate(string sql)
        {
            List<KeyValuePair<int, string>> edits = new List<KeyValuePair<int, string>>();
            // Joins still waiting for their ON: where their right side starts, and whether it was bracketed.
            Stack<int> pendingStart = new Stack<int>();
            Stack<bool> pendingOpened = new Stack<bool>();

            foreach (Match token in Tokens.Matches(sql))
            {
                string text = token.Value.ToUpperInvariant();
                if (text == "+")
                {
                    string before = sql.Substring(0, token.Index).TrimEnd();
                    string after = sql.Substring(token.Index + 1).TrimStart();
                    if (before.EndsWith("'") || after.StartsWith("'"))
                        edits.Add(new KeyValuePair<int, string>(token.Index, "||"));
                }
                else if (text == "JOIN")
                {
                    if (pendingStart.Count > 0 && !pendingOpened.Peek())
                    {
                        edits.Add(new KeyValuePair<int, string>(pendingStart.Peek(), "("));
                        pendingOpened.Pop();
                        pendingOpened.Push(true);
                    }
                    pendingStart.Push(token.Index + token.Length);
                    pendingOpened.Push(false);
                }
                else if (text == "ON" && pendingStart.Count > 0)
                {
                    pendingStart.Pop();
                    if (pendingOpened.Pop())
                        edits.Add(new KeyValuePair<int, string>(token.Index, ") "));
                }
            }

            edits.Sort((a, b) => a.Key.CompareTo(b.Key));
            for (int i = edits.Count - 1; i >= 0; i--)
            {
                int at = edits[i].Key;
                if (edits[i].Value == "||")
                    sql = sql.Remove(at, 1);
                sql = sql.Insert(at, edits[i].Value);
            }
            return sql;
        }
    }
}
