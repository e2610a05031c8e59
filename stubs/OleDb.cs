// Stand-in for System.Data.OleDb. The program was written for the Jet/ACE OLE DB providers,
// which exist only on Windows, and Mono's own System.Data.OleDb throws NotImplementedException
// (even from its finalizer). These few classes keep the names and only the members the program
// calls, and hand the work to a SQLite file through Mono.Data.Sqlite. Declared in the program's
// own sources, they shadow the System.Data types of the same name (warning CS0436, suppressed in
// the project). See spec/platform.md, "The database stand-in".
//
// What differs from a plain Mono.Data.Sqlite call, each point needed by the program:
// - "Data Source=" of the Jet connection string names the SQLite file (backslashes become
//   slashes); Provider and the Jet password are ignored; a missing file is an error.
// - Parameters bind by position as in OLE DB: every @name outside quotes and [brackets] becomes ?
//   and the values are taken in the order they were added. A ? in the SQL is positional too.
// - SELECT TOP n becomes LIMIT n, SELECT @@IDENTITY reads last_insert_rowid().
// - A DateTime parameter is written as yyyy-MM-dd text (plus " HH:mm:ss" when it has a time).
// - Fill into a table without rows takes the query's columns anew, with Jet-like column types.
// - Busy waits are bounded at 5 seconds, then "database is locked".

using System;
using System.Collections;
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
        // Seconds a statement waits for a lock held by another connection before it fails.
        internal const int BusyTimeoutSeconds = 5;

        private string _connectionString = "";
        internal SqliteConnection Inner;
        // The local transaction in progress on this connection, null when there is none.
        internal OleDbTransaction OpenTransaction;

        public OleDbConnection()
        {
        }

        public string ConnectionString
        {
            get { return _connectionString; }
            set
            {
                if (State == ConnectionState.Open)
                    throw new InvalidOperationException("Not allowed to change the 'ConnectionString' property. The connection's current state is open.");
                _connectionString = value ?? "";
            }
        }

        public ConnectionState State
        {
            get { return Inner == null ? ConnectionState.Closed : Inner.State; }
        }

        public void Open()
        {
            if (State == ConnectionState.Open)
                throw new InvalidOperationException("The connection was not closed. The connection's current state is open.");

            string path = DataSourceOf(_connectionString);
            if (path == "")
                throw new InvalidOperationException("The ConnectionString has no Data Source.");
            // Jet reports a missing database file; SQLite would otherwise create an empty one.
            if (!File.Exists(path))
                throw new FileNotFoundException("Could not find file '" + path + "'.", path);

            SqliteConnectionStringBuilder b = new SqliteConnectionStringBuilder();
            b.DataSource = path;
            b.FailIfMissing = true;
            b.DefaultTimeout = BusyTimeoutSeconds;
            SqliteConnection c = new SqliteConnection(b.ConnectionString);
            try
            {
                c.Open();
            }
            catch
            {
                c.Dispose();
                throw;
            }
            Inner = c;
        }

        public void Close()
        {
            if (OpenTransaction != null)
            {
                // Closing with a transaction pending rolls it back, as with Jet.
                OpenTransaction.Dispose();
                OpenTransaction = null;
            }
            if (Inner != null)
            {
                Inner.Close();
                Inner.Dispose();
                Inner = null;
            }
        }

        public void Dispose()
        {
            Close();
        }

        public OleDbTransaction BeginTransaction()
        {
            return BeginTransaction(IsolationLevel.ReadCommitted);
        }

        public OleDbTransaction BeginTransaction(IsolationLevel isolationLevel)
        {
            if (State != ConnectionState.Open)
                throw new InvalidOperationException("BeginTransaction requires an open and available Connection. The connection's current state is closed.");
            if (OpenTransaction != null)
                throw new InvalidOperationException("OleDbConnection does not support parallel transactions.");
            // Mono.Data.Sqlite accepts only these two: Serializable takes the write lock at once
            // (BEGIN IMMEDIATE), ReadCommitted when the first write comes (BEGIN).
            IsolationLevel level = isolationLevel == IsolationLevel.Serializable ? IsolationLevel.Serializable : IsolationLevel.ReadCommitted;
            OpenTransaction = new OleDbTransaction(this, Inner.BeginTransaction(level));
            return OpenTransaction;
        }

        // The value of "Data Source=" in an OLE DB connection string, backslashes turned into slashes.
        private static string DataSourceOf(string connectionString)
        {
            foreach (string part in connectionString.Split(';'))
            {
                int eq = part.IndexOf('=');
                if (eq < 0)
                    continue;
                if (string.Compare(part.Substring(0, eq).Trim(), "Data Source", StringComparison.OrdinalIgnoreCase) != 0)
                    continue;
                string value = part.Substring(eq + 1).Trim();
                if (value.Length >= 2 && (value[0] == '"' || value[0] == '\'') && value[value.Length - 1] == value[0])
                    value = value.Substring(1, value.Length - 2);
                return value.Replace('\\', '/');
            }
            return "";
        }
    }

    #endregion

    #region OleDbTransaction

    public sealed class OleDbTransaction : IDisposable
    {
        private OleDbConnection _connection;
        internal SqliteTransaction Inner;

        internal OleDbTransaction(OleDbConnection connection, SqliteTransaction inner)
        {
            _connection = connection;
            Inner = inner;
        }

        // Null once the transaction has been committed or rolled back.
        public OleDbConnection Connection
        {
            get { return _connection; }
        }

        public void Commit()
        {
            CheckActive();
            Inner.Commit();
            Done();
        }

        public void Rollback()
        {
            CheckActive();
            Inner.Rollback();
            Done();
        }

        public void Dispose()
        {
            if (_connection == null)
                return;
            try
            {
                Inner.Rollback();
            }
            catch (Exception)
            {
                // Nothing left to undo, e.g. the connection is already gone.
            }
            Done();
        }

        private void CheckActive()
        {
            if (_connection == null)
                throw new InvalidOperationException("This OleDbTransaction has completed; it is no longer usable.");
        }

        private void Done()
        {
            if (_connection != null && _connection.OpenTransaction == this)
                _connection.OpenTransaction = null;
            _connection = null;
            Inner.Dispose();
        }
    }

    #endregion

    #region OleDbParameter, OleDbParameterCollection

    public sealed class OleDbParameter
    {
        public OleDbParameter()
        {
        }

        public OleDbParameter(string name, object value)
        {
            ParameterName = name;
            Value = value;
        }

        // Kept for the caller's sake only: OLE DB binds by position, the name is not used.
        public string ParameterName { get; set; }

        public object Value { get; set; }
    }

    public sealed class OleDbParameterCollection : IEnumerable
    {
        private readonly List<OleDbParameter> _list = new List<OleDbParameter>();

        public int Count
        {
            get { return _list.Count; }
        }

        public OleDbParameter this[int index]
        {
            get { return _list[index]; }
        }

        public OleDbParameter Add(OleDbParameter value)
        {
            _list.Add(value);
            return value;
        }

        public OleDbParameter AddWithValue(string parameterName, object value)
        {
            return Add(new OleDbParameter(parameterName, value));
        }

        public void Clear()
        {
            _list.Clear();
        }

        public IEnumerator GetEnumerator()
        {
            return _list.GetEnumerator();
        }
    }

    #endregion

    #region OleDbCommand

    public sealed class OleDbCommand : IDisposable
    {
        private OleDbTransaction _transaction;
        private readonly OleDbParameterCollection _parameters = new OleDbParameterCollection();

        public OleDbCommand()
        {
            CommandType = CommandType.Text;
            CommandText = "";
        }

        public OleDbCommand(string cmdText, OleDbConnection connection)
            : this()
        {
            CommandText = cmdText;
            Connection = connection;
        }

        public OleDbCommand(string cmdText, OleDbConnection connection, OleDbTransaction transaction)
            : this(cmdText, connection)
        {
            Transaction = transaction;
        }

        public OleDbConnection Connection { get; set; }

        // A committed or rolled back transaction reads as null, as in ADO.NET.
        public OleDbTransaction Transaction
        {
            get
            {
                if (_transaction != null && _transaction.Connection == null)
                    _transaction = null;
                return _transaction;
            }
            set { _transaction = value; }
        }

        // Only Text is supported; the value is kept but not looked at.
        public CommandType CommandType { get; set; }

        public string CommandText { get; set; }

        public OleDbParameterCollection Parameters
        {
            get { return _parameters; }
        }

        public int ExecuteNonQuery()
        {
            using (SqliteCommand cmd = CreateSqliteCommand("ExecuteNonQuery"))
            {
                return cmd.ExecuteNonQuery();
            }
        }

        public object ExecuteScalar()
        {
            using (SqliteCommand cmd = CreateSqliteCommand("ExecuteScalar"))
            {
                object value = cmd.ExecuteScalar();
                // Jet's @@IDENTITY is an Int32 (AutoNumber is a Long); SQLite's rowid is an Int64.
                if (value is long && (long)value <= int.MaxValue && CommandText.IndexOf("@@IDENTITY", StringComparison.OrdinalIgnoreCase) >= 0)
                    value = (int)(long)value;
                return value;
            }
        }

        public void Dispose()
        {
        }

        // A SqliteCommand on the same connection and transaction, with the SQL translated and the
        // parameter values bound by position. The caller disposes it.
        internal SqliteCommand CreateSqliteCommand(string method)
        {
            if (Connection == null)
                throw new InvalidOperationException(method + ": Connection property has not been initialized.");
            if (Connection.State != ConnectionState.Open)
                throw new InvalidOperationException(method + " requires an open and available Connection. The connection's current state is closed.");
            OleDbTransaction tx = Transaction;
            if (Connection.OpenTransaction != null && tx == null)
                throw new InvalidOperationException(method + " requires the command to have a transaction when the connection assigned to the command is in a pending local transaction.  The Transaction property of the command has not been initialized.");
            if (tx != null && tx != Connection.OpenTransaction)
                throw new InvalidOperationException("The transaction is either not associated with the current connection or has been completed.");
            if (string.IsNullOrEmpty(CommandText))
                throw new InvalidOperationException(method + ": CommandText property has not been initialized");

            SqliteCommand cmd = Connection.Inner.CreateCommand();
            cmd.CommandText = OleDbSql.Translate(CommandText);
            cmd.CommandTimeout = OleDbConnection.BusyTimeoutSeconds;
            if (tx != null)
                cmd.Transaction = tx.Inner;
            foreach (OleDbParameter p in _parameters)
            {
                // No name: Mono.Data.Sqlite then binds the values to the ? placeholders in order.
                SqliteParameter sp = new SqliteParameter();
                sp.Value = OleDbSql.ToSqliteValue(p.Value);
                cmd.Parameters.Add(sp);
            }
            return cmd;
        }
    }

    #endregion

    #region OleDbDataAdapter

    public sealed class OleDbDataAdapter : IDisposable
    {
        public OleDbDataAdapter()
        {
        }

        public OleDbDataAdapter(OleDbCommand selectCommand)
        {
            SelectCommand = selectCommand;
        }

        public OleDbCommand SelectCommand { get; set; }

        public int Fill(DataSet dataSet, string srcTable)
        {
            DataTable table = dataSet.Tables[srcTable];
            if (table == null)
                table = dataSet.Tables.Add(srcTable);
            return Fill(table);
        }

        // Adds the query's rows to dataTable and returns how many were read. A table without rows
        // first loses its columns and takes the query's; a table with rows keeps its columns (new
        // ones are added) and gets the rows appended, as with the normal adapter. Like the normal
        // adapter, a closed connection is opened for the fill and closed again.
        public int Fill(DataTable dataTable)
        {
            if (SelectCommand == null)
                throw new InvalidOperationException("The SelectCommand property has not been initialized before calling 'Fill'.");
            OleDbConnection connection = SelectCommand.Connection;
            bool opened = false;
            if (connection != null && connection.State != ConnectionState.Open)
            {
                connection.Open();
                opened = true;
            }
            try
            {
                using (SqliteCommand cmd = SelectCommand.CreateSqliteCommand("Fill"))
                using (SqliteDataReader reader = cmd.ExecuteReader())
                {
                    return Load(reader, dataTable);
                }
            }
            finally
            {
                if (opened)
                    connection.Close();
            }
        }

        public void Dispose()
        {
        }

        private static int Load(SqliteDataReader reader, DataTable table)
        {
            int n = reader.FieldCount;
            string[] names = new string[n];
            Type[] types = new Type[n];
            for (int i = 0; i < n; i++)
            {
                names[i] = reader.GetName(i);
                types[i] = OleDbSql.ColumnType(reader.GetDataTypeName(i), reader.GetFieldType(i));
            }

            // All rows are read first: a column without a declared type (an expression such as
            // SUM) gets its type from the values of every row, not from the first one only.
            List<object[]> rows = new List<object[]>();
            while (reader.Read())
            {
                object[] values = new object[n];
                for (int i = 0; i < n; i++)
                    values[i] = reader.IsDBNull(i) ? DBNull.Value : reader.GetValue(i);
                rows.Add(values);
            }
            for (int i = 0; i < n; i++)
            {
                if (types[i] == null)
                    types[i] = OleDbSql.TypeOfValues(rows, i);
            }

            if (table.Rows.Count == 0)
            {
                // A reused table must not keep e.g. an integer column from an earlier SUM.
                table.PrimaryKey = null;
                table.Constraints.Clear();
                table.Columns.Clear();
            }

            // Position of each result column in the table, adding the ones it lacks.
            int[] target = new int[n];
            for (int i = 0; i < n; i++)
            {
                string name = names[i];
                int at = name == "" ? -1 : table.Columns.IndexOf(name);
                if (at >= 0 && Array.IndexOf(target, at, 0, i) >= 0)
                    at = -1;    // the same name twice in the result: the second gets its own column
                if (at < 0)
                {
                    string baseName = name == "" ? "Column" : name;
                    string unique = name;
                    for (int k = 1; unique == "" || table.Columns.Contains(unique); k++)
                        unique = baseName + k.ToString(CultureInfo.InvariantCulture);
                    at = table.Columns.Add(unique, types[i]).Ordinal;
                }
                target[i] = at;
            }

            table.BeginLoadData();
            try
            {
                foreach (object[] values in rows)
                {
                    object[] row = new object[table.Columns.Count];
                    for (int i = 0; i < n; i++)
                        row[target[i]] = values[i];
                    table.LoadDataRow(row, true);
                }
            }
            finally
            {
                table.EndLoadData();
            }
            return rows.Count;
        }
    }

    #endregion

    #region SQL and value translation

    internal static class OleDbSql
    {
        private static readonly Regex SelectTop = new Regex(@"^\s*SELECT\s+(DISTINCT\s+)?TOP\s+(\d+)\s+(?!PERCENT\b)", RegexOptions.IgnoreCase);

        // Jet SQL as the program writes it, made fit for SQLite.
        internal static string Translate(string sql)
        {
            StringBuilder sb = new StringBuilder(sql.Length);
            int i = 0;
            while (i < sql.Length)
            {
                char c = sql[i];
                if (c == '\'' || c == '"')
                {
                    // A quoted literal, with the quote doubled inside it, is copied unchanged.
                    int j = i + 1;
                    while (j < sql.Length)
                    {
                        if (sql[j] == c)
                        {
                            if (j + 1 < sql.Length && sql[j + 1] == c)
                            {
                                j += 2;
                                continue;
                            }
                            break;
                        }
                        j++;
                    }
                    j = Math.Min(j + 1, sql.Length);
                    sb.Append(sql, i, j - i);
                    i = j;
                }
                else if (c == '[')
                {
                    // A [bracketed name] is copied unchanged; SQLite reads it as Jet does.
                    int j = sql.IndexOf(']', i + 1);
                    j = j < 0 ? sql.Length : j + 1;
                    sb.Append(sql, i, j - i);
                    i = j;
                }
                else if (c == '@' && i + 1 < sql.Length && sql[i + 1] == '@')
                {
                    int j = EndOfName(sql, i + 2);
                    string name = sql.Substring(i + 2, j - i - 2);
                    if (string.Compare(name, "IDENTITY", StringComparison.OrdinalIgnoreCase) == 0)
                        sb.Append("last_insert_rowid()");
                    else
                        sb.Append(sql, i, j - i);
                    i = j;
                }
                else if (c == '@' && EndOfName(sql, i + 1) > i + 1)
                {
                    // A named parameter: OLE DB binds it by position, so it becomes ?.
                    sb.Append('?');
                    i = EndOfName(sql, i + 1);
                }
                else
                {
                    sb.Append(c);
                    i++;
                }
            }
            string result = sb.ToString();

            Match top = SelectTop.Match(result);
            if (top.Success)
            {
                string rest = result.Substring(top.Length).TrimEnd();
                while (rest.EndsWith(";"))
                    rest = rest.Substring(0, rest.Length - 1).TrimEnd();
                result = "SELECT " + top.Groups[1].Value + rest + " LIMIT " + top.Groups[2].Value;
            }
            return result;
        }

        private static int EndOfName(string sql, int start)
        {
            int j = start;
            while (j < sql.Length && (char.IsLetterOrDigit(sql[j]) || sql[j] == '_'))
                j++;
            return j;
        }

        // A parameter value as SQLite should store it.
        internal static object ToSqliteValue(object value)
        {
            if (value == null || value is DBNull)
                return DBNull.Value;
            if (value is DateTime)
            {
                // The same text the program writes itself; Mono.Data.Sqlite would write
                // "2024-01-10 00:00:00", which never equals a stored "2024-01-10".
                DateTime d = (DateTime)value;
                string format = d.Hour == 0 && d.Minute == 0 && d.Second == 0 ? "yyyy-MM-dd" : "yyyy-MM-dd HH:mm:ss";
                return d.ToString(format, CultureInfo.InvariantCulture);
            }
            if (value is char)
                return value.ToString();
            // bool goes in as 1/0, decimal as invariant text (kept exact; a CURRENCY or DECIMAL
            // column stores it as a number), the rest as Mono.Data.Sqlite binds them.
            return value;
        }

        // The DataColumn type for a result column. declaredType is the type in the schema ("" for
        // an expression); null means "decide from the values". Mono.Data.Sqlite maps DATETIME,
        // CURRENCY, DECIMAL, BIT, YESNO, LONG, INTEGER, TEXT, MEMO, DOUBLE itself; the Jet names
        // below it does not know and would type by the first row's value.
        internal static Type ColumnType(string declaredType, Type providerType)
        {
            string name = (declaredType ?? "").Trim().ToUpperInvariant();
            int paren = name.IndexOf('(');
            if (paren >= 0)
                name = name.Substring(0, paren).Trim();
            switch (name)
            {
                case "":
                    return null;
                case "LONGBINARY":
                case "VARBINARY":
                    return typeof(byte[]);
                case "BYTE":
                    return typeof(byte);
                case "SHORT":
                    return typeof(short);
                case "SINGLE":
                    return typeof(float);
            }
            if (providerType == null || providerType == typeof(object))
                return null;
            return providerType;
        }

        // Type of an untyped column from its values: Int64 if all are whole numbers, Double if
        // some are not, the values' own type if they agree, else Object.
        internal static Type TypeOfValues(List<object[]> rows, int column)
        {
            Type found = null;
            foreach (object[] row in rows)
            {
                object v = row[column];
                if (v is DBNull)
                    continue;
                Type t = v.GetType();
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
