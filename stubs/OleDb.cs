// Stand-in for System.Data.OleDb. The program was written for the Jet/ACE OLE DB providers,
// which exist only on Windows, and Mono's own System.Data.OleDb throws NotImplementedException
// (even from its finalizer). These few classes keep the names and only the members the program
// calls, and hand the work to a SQLite file through Mono.Data.Sqlite. Declared in the program's
// own sources, they shadow the System.Data types of the same name (warning CS0436, suppressed in
// the project).
//
// What differs from a plain Mono.Data.Sqlite call, each point needed by the program:
// - "Data Source=" of the Jet connection string names the SQLite file (backslashes become
//   slashes); Provider and the Jet password are ignored; a missing file is an error.
// - Parameters bind by position as in OLE DB: every @name outside quotes and [brackets] becomes ?
//   and the values are taken in the order they were added.
// - SELECT TOP n becomes LIMIT n, SELECT @@IDENTITY reads last_insert_rowid().
// - A DateTime parameter is written as yyyy-MM-dd text (plus " HH:mm:ss" when it has a time).
// - Fill into a table without rows takes the query's columns anew, with Jet-like column types.
// - Busy waits are bounded at 5 seconds, then "database is locked".

using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    #region OleDbConnection
    public sealed class OleDbConnection : IDisposable
    {
        internal SqliteConnection Inner;

        public string ConnectionString { get; set; }

        public void Open()
        {
            string path = "";
            foreach (string part in (ConnectionString ?? "").Split(';'))
            {
                int eq = part.IndexOf('=');
                if (eq > 0 && string.Compare(part.Substring(0, eq).Trim(), "Data Source", StringComparison.OrdinalIgnoreCase) == 0)
                    path = part.Substring(eq + 1).Trim().Replace('\\', '/');
            }
            // Jet reports a missing database file; SQLite would otherwise create an empty one.
            if (!File.Exists(path))
                throw new FileNotFoundException("Could not find file '" + path + "'.", path);
            SqliteConnectionStringBuilder b = new SqliteConnectionStringBuilder();
            b.DataSource = path;
            b.FailIfMissing = true;
            b.DefaultTimeout = 5;
            Inner = new SqliteConnection(b.ConnectionString);
            Inner.Open();
        }

        public void Close()
        {
            if (Inner != null)
                Inner.Dispose();
            Inner = null;
        }

        public void Dispose()
        {
            Close();
        }

        public OleDbTransaction BeginTransaction(IsolationLevel isolationLevel)
        {
            // Mono.Data.Sqlite takes only these two: Serializable locks at once, ReadCommitted at
            // the first write.
            return new OleDbTransaction(this, Inner.BeginTransaction(isolationLevel == IsolationLevel.Serializable
                ? IsolationLevel.Serializable : IsolationLevel.ReadCommitted));
        }
    }
    #endregion

    #region OleDbTransaction
    public sealed class OleDbTransaction
    {
        internal SqliteTransaction Inner;

        internal OleDbTransaction(OleDbConnection connection, SqliteTransaction inner)
        {
            Connection = connection;
            Inner = inner;
        }

        public OleDbConnection Connection { get; private set; }

        public void Commit()
        {
            Inner.Commit();
        }

        public void Rollback()
        {
            Inner.Rollback();
        }
    }
    #endregion

    #region OleDbParameterCollection
    public sealed class OleDbParameterCollection
    {
        // OLE DB binds by position: the names are not kept.
        internal readonly List<object> Values = new List<object>();

        public void AddWithValue(string parameterName, object value)
        {
            Values.Add(value);
        }

        public void Clear()
        {
            Values.Clear();
        }
    }
    #endregion

    #region OleDbCommand
    public sealed class OleDbCommand
    {
        private readonly OleDbParameterCollection _parameters = new OleDbParameterCollection();

        public OleDbConnection Connection { get; set; }
        public OleDbTransaction Transaction { get; set; }
        public CommandType CommandType { get; set; }
        public string CommandText { get; set; }

        public OleDbParameterCollection Parameters
        {
            get { return _parameters; }
        }

        public int ExecuteNonQuery()
        {
            using (SqliteCommand cmd = CreateSqliteCommand())
            {
                return cmd.ExecuteNonQuery();
            }
        }

        public object ExecuteScalar()
        {
            using (SqliteCommand cmd = CreateSqliteCommand())
            {
                return cmd.ExecuteScalar();
            }
        }

        // A SqliteCommand on the same connection and transaction, with the SQL translated and the
        // values bound to the ? marks in order.
        internal SqliteCommand CreateSqliteCommand()
        {
            SqliteCommand cmd = Connection.Inner.CreateCommand();
            cmd.CommandText = OleDbSql.Translate(CommandText);
            if (Transaction != null)
                cmd.Transaction = Transaction.Inner;
            foreach (object value in _parameters.Values)
            {
                SqliteParameter sp = new SqliteParameter();
                sp.Value = OleDbSql.ToSqliteValue(value);
                cmd.Parameters.Add(sp);
            }
            return cmd;
        }
    }
    #endregion

    #region OleDbDataAdapter
    public sealed class OleDbDataAdapter
    {
        public OleDbCommand SelectCommand { get; set; }

        // Adds the query's rows to dataTable. A table without rows first loses its columns and
        // takes the query's, so a reused table does not keep e.g. an integer column from an
        // earlier SUM; a table with rows gets the rows appended by column name.
        public int Fill(DataTable dataTable)
        {
            using (SqliteCommand cmd = SelectCommand.CreateSqliteCommand())
            using (SqliteDataReader reader = cmd.ExecuteReader())
            {
                int n = reader.FieldCount;
                // All rows are read first: a column without a declared type (an expression such
                // as SUM) is typed from the values of every row, not from the first one only.
                List<object[]> rows = new List<object[]>();
                while (reader.Read())
                {
                    object[] values = new object[n];
                    reader.GetValues(values);
                    rows.Add(values);
                }
                if (dataTable.Rows.Count == 0)
                {
                    dataTable.PrimaryKey = null;
                    dataTable.Constraints.Clear();
                    dataTable.Columns.Clear();
                }
                int[] target = new int[n];
                for (int i = 0; i < n; i++)
                {
                    string name = reader.GetName(i);
                    int at = dataTable.Columns.IndexOf(name);
                    if (at < 0 || Array.IndexOf(target, at, 0, i) >= 0)
                    {
                        // The same name twice in the result: the second gets a column of its own.
                        string unique = name;
                        for (int k = 1; dataTable.Columns.Contains(unique); k++)
                            unique = name + k.ToString(CultureInfo.InvariantCulture);
                        at = dataTable.Columns.Add(unique, OleDbSql.ColumnType(reader.GetDataTypeName(i),
                            reader.GetFieldType(i), rows, i)).Ordinal;
                    }
                    target[i] = at;
                }
                dataTable.BeginLoadData();
                foreach (object[] values in rows)
                {
                    object[] row = new object[dataTable.Columns.Count];
                    for (int i = 0; i < n; i++)
                        row[target[i]] = values[i];
                    dataTable.LoadDataRow(row, true);
                }
                dataTable.EndLoadData();
                return rows.Count;
            }
        }
    }
    #endregion

    #region SQL and value translation
    internal static class OleDbSql
    {
        private static readonly Regex SelectTop = new Regex(@"^\s*SELECT\s+(DISTINCT\s+)?TOP\s+(\d+)\s+", RegexOptions.IgnoreCase);
        private static readonly Regex Token = new Regex(@"'(?:[^']|'')*'?|\[[^\]]*\]?|@@IDENTITY\b|@\w+", RegexOptions.IgnoreCase);

        // Jet SQL as the program writes it, made fit for SQLite. Quoted literals and [names] are
        // copied unchanged.
        internal static string Translate(string sql)
        {
            string result = Token.Replace(sql, delegate(Match m)
            {
                if (m.Value[0] != '@') return m.Value;
                return m.Value.StartsWith("@@") ? "last_insert_rowid()" : "?";
            });
            Match top = SelectTop.Match(result);
            if (top.Success)
                result = "SELECT " + top.Groups[1].Value + result.Substring(top.Length).TrimEnd().TrimEnd(';') +
                    " LIMIT " + top.Groups[2].Value;
            return result;
        }

        // A parameter value as SQLite should store it.
        internal static object ToSqliteValue(object value)
        {
            if (value is DateTime)
            {
                // The same text the program writes itself; Mono.Data.Sqlite would write
                // "2024-01-10 00:00:00", which never equals a stored "2024-01-10".
                DateTime d = (DateTime)value;
                return d.ToString(d.TimeOfDay == TimeSpan.Zero ? "yyyy-MM-dd" : "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            }
            return value ?? DBNull.Value;
        }

        // The DataColumn type of a result column. Mono.Data.Sqlite maps the declared DATETIME,
        // CURRENCY, BIT, LONG, TEXT, MEMO and DOUBLE itself, but not LONGBINARY; a column with no
        // declared type (an expression) is Int64 if all its values are whole numbers, Double if
        // some are not, else their own type.
        internal static Type ColumnType(string declaredType, Type providerType, List<object[]> rows, int column)
        {
            if ((declaredType ?? "").StartsWith("LONGBINARY", StringComparison.OrdinalIgnoreCase))
                return typeof(byte[]);
            if (!string.IsNullOrEmpty(declaredType) && providerType != null && providerType != typeof(object))
                return providerType;
            Type found = null;
            foreach (object[] row in rows)
            {
                if (row[column] is DBNull) continue;
                Type t = row[column].GetType();
                if (found == null || found == t)
                    found = t;
                else if ((found == typeof(long) || found == typeof(double)) && (t == typeof(long) || t == typeof(double)))
                    found = typeof(double);
                else
                    return typeof(object);
            }
            return found ?? typeof(object);
        }
    }
    #endregion
}
