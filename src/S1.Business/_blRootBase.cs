using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Globalization;

namespace S1.Business
{
    /// <summary>
    /// Root of the data layer. Holds the database settings that frmMain copies from config.xml and
    /// the culture that date text is written in, and gives every bl class one way to open the
    /// Access database, run a statement and fill a table. Values are bound by position, in the
    /// order of the ? marks, as OLE DB does.
    /// </summary>
    public class _blRootBase
    {
        #region [ Settings ]
        public static string Provider { get; set; }
        public static string Server { get; set; }
        public static string DataBase { get; set; }
        public static string UserId { get; set; }
        public static string Password { get; set; }
        public static CultureInfo Culture { get; set; }
        #endregion [ Settings ]

        #region [ Connection ]
        // Same string as ClassDbInsert2, ClassDbEndDay1 and ClassDbEndBal1 build.
        protected static string ConnectionString
        {
            get
            {
                string strProvider = Provider == "Microsoft.ACE.OLEDB.12.0" ? Provider : "Microsoft.Jet.OLEDB.4.0";
                return "Provider=" + strProvider + ";Data Source=" + Server + DataBase +
                    ";Jet OLEDB:Database Password=" + Password + ";";
            }
        }

        protected static OleDbConnection OpenConnection()
        {
            OleDbConnection conn = new OleDbConnection();
            conn.ConnectionString = ConnectionString;
            conn.Open();
            return conn;
        }
        #endregion [ Connection ]

        #region [ Values ]
        // Dates go in as yyyy-MM-dd text in the data-layer culture, as the END-DAY and END-BAL SQL
        // compares them; DateTime.MinValue means "no date" and is stored as NULL.
        protected static string DateText(DateTime dt)
        {
            return dt.ToString("yyyy-MM-dd", Culture ?? CultureInfo.InvariantCulture);
        }

        protected static object Value(object value)
        {
            if (value == null) return DBNull.Value;
            if (value is DateTime)
            {
                DateTime dt = (DateTime)value;
                if (dt == DateTime.MinValue) return DBNull.Value;
                return dt.TimeOfDay == TimeSpan.Zero ? DateText(dt)
                    : dt.ToString("yyyy-MM-dd HH:mm:ss", Culture ?? CultureInfo.InvariantCulture);
            }
            return value;
        }

        private static OleDbCommand Command(OleDbConnection conn, OleDbTransaction tran, string sql, object[] values)
        {
            OleDbCommand cmd = new OleDbCommand();
            cmd.Connection = conn;
            cmd.Transaction = tran;
            cmd.CommandType = CommandType.Text;
            cmd.CommandText = sql;
            cmd.Parameters.Clear();
            for (int i = 0; i < values.Length; i++)
                cmd.Parameters.AddWithValue("@p" + i, Value(values[i]));
            return cmd;
        }
        #endregion [ Values ]

        #region [ Fill / Execute ]
        protected static DataTable Fill(string sql, params object[] values)
        {
            using (OleDbConnection conn = OpenConnection())
            {
                return Fill(conn, null, sql, values);
            }
        }

        protected static DataTable Fill(OleDbConnection conn, OleDbTransaction tran, string sql, params object[] values)
        {
            DataTable dt = new DataTable();
            OleDbDataAdapter da = new OleDbDataAdapter();
            da.SelectCommand = Command(conn, tran, sql, values);
            da.Fill(dt);
            return dt;
        }

        protected static int Execute(string sql, params object[] values)
        {
            using (OleDbConnection conn = OpenConnection())
            {
                return Command(conn, null, sql, values).ExecuteNonQuery();
            }
        }

        protected static int Execute(OleDbTransaction tran, string sql, params object[] values)
        {
            return Command(tran.Connection, tran, sql, values).ExecuteNonQuery();
        }

        // The AutoNumber of the row just inserted on this connection.
        protected static long Identity(OleDbTransaction tran)
        {
            return Convert.ToInt64(Command(tran.Connection, tran, "SELECT @@IDENTITY", new object[0]).ExecuteScalar());
        }

        // Runs the work in one transaction: commit when it returns, rollback and rethrow on error.
        protected static T Trans<T>(Func<OleDbTransaction, T> work)
        {
            using (OleDbConnection conn = OpenConnection())
            {
                OleDbTransaction tran = conn.BeginTransaction(IsolationLevel.ReadCommitted);
                try
                {
                    T result = work(tran);
                    tran.Commit();
                    return result;
                }
                catch
                {
                    tran.Rollback();
                    throw;
                }
            }
        }

        // A display column filled as Jet's "code & ' ' & text" alias was. It is a plain column: the
        // combos bind DisplayMember = Columns[name].ToString(), which for a computed column would
        // add its expression to the name.
        protected static DataTable Display(DataTable dt, string name, string code, string sep, string text)
        {
            dt.Columns.Add(name, typeof(string));
            foreach (DataRow dr in dt.Rows) dr[name] = dr[code] + sep + dr[text];
            return dt;
        }
        #endregion [ Fill / Execute ]

        #region [ Search ]
        // The search of the master grids: matchType "1"/"Like", "2"/"Unlike", "3"/"Similar",
        // "4"/"Dissimilar"; scope "wide" joins the search fields with OR, "narrow" with AND.
        // No search text (or all = true) gives no condition. Adds the values it binds.
        protected static string SearchWhere(bool all, string search, string matchType, string searchFields,
            string scope, List<object> values)
        {
            if (all || string.IsNullOrEmpty(search) || string.IsNullOrEmpty(searchFields)) return "";
            string type = (matchType ?? "").Trim().ToLowerInvariant();
            bool similar = type == "3" || type == "4" || type == "similar" || type == "dissimilar";
            bool negate = type == "2" || type == "4" || type == "unlike" || type == "dissimilar";
            string join = string.Equals((scope ?? "").Trim(), "narrow", StringComparison.OrdinalIgnoreCase) ? " AND " : " OR ";
            List<string> parts = new List<string>();
            foreach (string field in searchFields.Split(','))
            {
                if (field.Trim() == "") continue;
                parts.Add(field.Trim() + " LIKE ?");
                values.Add((similar ? "" : "%") + search + "%");
            }
            string where = "(" + string.Join(join, parts.ToArray()) + ")";
            return negate ? "NOT " + where : where;
        }

        // ORDER BY with the one direction applied to each listed column.
        protected static string OrderBy(string orderBy, string orderDir)
        {
            if (string.IsNullOrEmpty(orderBy)) return "";
            string dir = string.Equals((orderDir ?? "").Trim(), "DESC", StringComparison.OrdinalIgnoreCase) ? " DESC" : " ASC";
            List<string> cols = new List<string>();
            foreach (string col in orderBy.Split(','))
                if (col.Trim() != "") cols.Add(col.Trim() + dir);
            return " ORDER BY " + string.Join(", ", cols.ToArray());
        }

        // SELECT fields FROM source [WHERE where AND search] [ORDER BY].
        protected static DataTable Search(string source, string where, List<object> values, bool all, string fields,
            string search, string matchType, string searchFields, string scope, string orderBy, string orderDir)
        {
            string find = SearchWhere(all, search, matchType, searchFields, scope, values);
            string cond = where;
            if (find != "") cond = cond == "" ? find : cond + " AND " + find;
            string sql = "SELECT " + fields + " FROM " + source + (cond == "" ? "" : " WHERE " + cond) + OrderBy(orderBy, orderDir);
            return Fill(sql, values.ToArray());
        }
        #endregion [ Search ]
    }
}
