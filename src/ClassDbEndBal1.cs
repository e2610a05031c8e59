/*
 * Rebuilds the day-by-day BalanceSheet rows for one company code and debit account in an Access
 * database over OLE DB, running on a BackgroundWorker that updates a progress bar, a count label
 * and two buttons. Static settings build the connection string that every instance shares. The
 * caller fills the public input fields and control references, then starts bgwork. Its DoWork
 * hands those fields to TransEND_BAL, which does the whole rebuild in one transaction. bolDone and
 * the static strError carry the outcome to the completion handler.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using S1.Business;

namespace EldaNex
{
    class ClassDbEndBal1
    {
        /// <summary>
        /// Holds the adapter for the latest SELECT. Each query replaces it with a new adapter that
        /// wraps the shared dlCommand, so every fill runs on the same connection and transaction.
        /// </summary>
        System.Data.OleDb.OleDbDataAdapter dlAdapter;
        private System.Globalization.CultureInfo culture = new System.Globalization.CultureInfo
                            (System.Globalization.CultureInfo.CurrentCulture.Name);
        /// <summary>
        /// One connection per instance, reused across runs. TransEND_BAL sets its ConnectionString,
        /// opens it and closes it in its finally block. Setting ConnectionString needs a closed
        /// connection, so that close is what lets the same instance run a second rebuild.
        /// </summary>
        private System.Data.OleDb.OleDbConnection dlConnect = new System.Data.OleDb.OleDbConnection();
        private System.Data.DataTable dlDataTable = new System.Data.DataTable();

        public System.Data.DataSet dsSource = new System.Data.DataSet("DataSetName");

        /// <summary>
        /// For bgwork
        /// </summary>
        /// 
        public int numerator = 0;
        /// <summary>
        /// The number of days TransEND_BAL will write. It is the progress bar's Maximum and the "of
        /// N Days" figure, and it is sent as the final progress value. The constructor's 100 only
        /// matters until a run computes the real count.
        /// </summary>
        public int denominator = 0;
        /// <summary>
        /// Result flag passed from the worker thread to bgwork_RunWorkerCompleted. It is true only
        /// after the transaction has committed.
        /// </summary>
        public bool bolDone = false;
        /// <summary>
        /// Shown in brackets at the start of the count label. TransEND_BAL sets it when it starts,
        /// and it is cleared when a run fails.
        /// </summary>
        public string strTableName = "";
        /// <summary>
        /// ComCode through AuthStatus are the inputs that bgwork_DoWork passes to TransEND_BAL, so
        /// they must be set before bgwork is started. ComAccount also becomes the DebitAccount of
        /// every inserted row.
        /// </summary>
        public string ComCode = "";
        public string ComAccount = "";
        /// <summary>
        /// Fallback start date. TransEND_BAL writes its first row for the day after this value. The
        /// value is replaced when PaymentTracking gives a first ValueDate. Example: 9 Jan used as
        /// is means the first row is dated 10 Jan.
        /// </summary>
        public DateTime TxnDate = DateTime.MinValue;
        /// <summary>
        /// Passed to TransEND_BAL, which always overwrites its own copy with a date it derives from
        /// the data. The value set here therefore has no effect on the range that gets written.
        /// </summary>
        public DateTime EndDate = DateTime.MinValue;
        public string Authorizer = "";
        public DateTime AuthDate = DateTime.MinValue;
        public string AuthStatus = "";




        private DateTime startTime = System.DateTime.Now;
        private DateTime endTime = DateTime.Now;
        /// <summary>
        /// Runs TransEND_BAL off the calling thread. The constructor wires its three events once,
        /// so one instance can be started again after a previous run completes.
        /// </summary>
        public System.ComponentModel.BackgroundWorker bgwork = new System.ComponentModel.BackgroundWorker();
        /// <summary>
        /// The progress handlers write to whatever controls these fields reference when the handler
        /// runs. Because the updates go through BeginInvoke, the bar and the count label need a
        /// created window handle before progress is reported.
        /// </summary>
        public ProgressBar senderProgressBar = new ProgressBar();
        public Label senderCount = new Label();
        public Label senderTimeSpan = new Label();
        public Button senderOK = new Button();
        public Button senderCancel = new Button();

        /// <summary>
        /// Wires the worker events and sets neutral control states. Nothing here touches the
        /// database. Connection settings come from the static members, and the inputs come from the
        /// public fields.
        /// </summary>
        public ClassDbEndBal1()
        {
            // Both buttons stay disabled until a run finishes. The completion handler enables
            // Cancel, and OK is never enabled in this class.
            this.senderOK.Enabled = false;
            this.senderCancel.Enabled = false;
            numerator = 0;
            denominator = 100;
            // ReportProgress throws InvalidOperationException unless WorkerReportsProgress is
            // true, and TransEND_BAL calls it for every day.
            bgwork.WorkerReportsProgress = true;
            this.bgwork.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwork_DoWork);
            this.bgwork.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bgwork_ProgressChanged);
            this.bgwork.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwork_RunWorkerCompleted);
            this.senderCount.Text = "";
        }
        ~ClassDbEndBal1()
        {

        }
        /// <summary>
        /// Runs after bgwork_DoWork returns or throws. An exception from TransEND_BAL leaves
        /// bolDone false, so the error branch shows the message that the catch block stored in
        /// strError.
        /// </summary>
        private void bgwork_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            System.Threading.Thread.Sleep(10);
            // True only when TransEND_BAL committed and returned. Cancel is then relabelled Close,
            // since there is nothing left to stop.
            if (bolDone == true)
            {
                this.senderOK.Enabled = false;
                this.senderCancel.Enabled = true;
                this.senderCancel.Text = "Close";
            }
            else
            {
                // Clearing the name makes any later count label read "[]" instead of naming a
                // table that was not rebuilt.
                strTableName = "";
                this.senderOK.Enabled = false;
                this.senderCancel.Enabled = true;
                // strError is static, so this shows the most recent error set by any instance,
                // which is normally this run's exception message.
                MessageBox.Show(strError, "Insert Data", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Raised once before the day loop, once after each inserted day and once from the finally
        /// block. BeginInvoke queues the control updates, and the queued code reads numerator and
        /// denominator when it runs, not when progress was reported.
        /// </summary>
        private void bgwork_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            endTime = System.DateTime.Now;
            this.senderOK.Enabled = false;
            this.senderCancel.Enabled = false;
            this.senderProgressBar.BeginInvoke(new Action(() =>
            {
                // A full bar means the previous run reported its final value. Example: with a
                // default bar (Value 0, Maximum 100), the first report of 0 takes the else branch
                // and sets the range to 0..12. Reports 0 to 11 follow. The final report of 12
                // fills the bar, and the next run's first report lands here.
                if (senderProgressBar.Value == senderProgressBar.Maximum)
                {
                    // With numerator at 0, the full bar is reset to 0 and given the new run's
                    // maximum. This lets a second run on the same instance start from an empty
                    // bar.
                    if (numerator == 0)
                    {
                        senderProgressBar.Value = numerator;
                        senderProgressBar.Maximum = denominator;
                    }
                    else
                    {
                        senderProgressBar.Value = senderProgressBar.Maximum;
                    }
                }
                else
                {
                    senderProgressBar.Step = 1;
                    // The range is refreshed on every report because denominator changes between
                    // runs. Minimum is always numerator, which TransEND_BAL keeps at 0.
                    senderProgressBar.Minimum = numerator;
                    senderProgressBar.Maximum = denominator;
                    // Clamps to the top when the range is inverted and returns early, so the value
                    // assignment below never sees that case.
                    if (numerator > denominator)
                    {
                        senderProgressBar.Value = denominator;
                        return;
                    }
                    // Assigning a Value outside Minimum..Maximum throws
                    // ArgumentOutOfRangeException. The catch turns that into an empty bar instead
                    // of letting the exception escape the queued delegate.
                    try
                    {
                        senderProgressBar.Value = e.ProgressPercentage;
                    }
                    catch (Exception ex)
                    {
                        string strError = ex.Message;
                        senderProgressBar.Value = 0;
                    }
                }
                return;
            }));
            this.senderCount.BeginInvoke(new Action(() =>
            {
                // The progress value is the zero-based day index, so after the first day the label
                // reads "[BalanceSheet] 0 of 12 Days." and the final report reads "12 of 12".
                // "#,##0" adds group separators, so 1234 shows as 1,234 with the current culture's
                // separator.
                this.senderCount.Text = "[" + strTableName + "] " + string.Format("{0:#,##0}", e.ProgressPercentage) + " of " + string.Format("{0:#,##0}", denominator) + " Days.";
            }));
            TimeSpan varTime = endTime.Subtract(startTime);
        }
        /// <summary>
        /// Runs on a worker thread. If TransEND_BAL throws, the exception reaches
        /// bgwork_RunWorkerCompleted through its event arguments, and the assignment below never
        /// happens.
        /// </summary>
        private void bgwork_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            startTime = System.DateTime.Now;
            // Resets the flag before the call so that a throw from TransEND_BAL cannot leave a
            // true value from an earlier successful run on this instance.
            this.bolDone = false;
            this.bolDone = this.TransEND_BAL(ComCode, ComAccount, TxnDate, EndDate, Authorizer, AuthDate, AuthStatus);
        }

        /// <summary>
        /// Static, so it is shared by every instance. TransEND_BAL empties it at the start of each
        /// run and sets it to the exception message on failure.
        /// </summary>
        public static string strError;
        public string Action = "";

        /// <summary>
        /// Connection settings are static and shared by all instances. A change made through
        /// SetConfig or the properties affects every later run.
        /// </summary>
        private static string _Provider;
        private static bool _WinAuthen = false;
        private static string _Server;
        private static string _DataBase;
        private static string _UserId;
        private static string _Password;
        private static string _ConnectionString;
        /// <summary>
        /// Chooses the connection string template in ConnectionString. Any value other than the two
        /// recognised provider names falls back to Jet 4.0.
        /// </summary>
        public static string Provider
        {
            set { _Provider = value; }
            get { return _Provider; }
        }
        public static bool WinAuthen
        {
            set { _WinAuthen = value; }
            get { return _WinAuthen; }
        }
        public static string Server
        {
            set { _Server = value; }
            get { return _Server; }
        }
        public static string DataBase
        {
            set { _DataBase = value; }
            get { return _DataBase; }
        }
        public static string UserId
        {
            set { _UserId = value; }
            get { return _UserId; }
        }
        public static string Password
        {
            set { _Password = value; }
            get { return _Password; }
        }
        /// <summary>
        /// Stores all six settings, then reads ConnectionString, which also caches the result in
        /// _ConnectionString. Connection() relies on that cached value, so this is the call that
        /// prepares it.
        /// </summary>
        public static string SetConfig(string provider, bool winAuthen, string server, string database, string user, string password)
        {
            _Provider = provider;
            _WinAuthen = winAuthen;
            _Server = server;
            _DataBase = database;
            _UserId = user;
            _Password = password;
            return ConnectionString;
        }

        /// <summary>
        /// Rebuilds the string on every read and overwrites _ConnectionString with it. Only the
        /// provider, server, database and password go into it.
        /// </summary>
        public static string ConnectionString
        {
            get
            {
                switch (_Provider)
                {
                    case "Microsoft.Jet.OLEDB.4.0":
                        // Server and DataBase are joined with no separator, so Server must end
                        // with the path separator. Example: "C:\data\" and "pay.mdb" give Data
                        // Source=C:\data\pay.mdb. The password is inserted as given.
                        _ConnectionString = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + _Server + _DataBase + ";Jet OLEDB:Database Password=" + _Password + ";";
                        break;
                    case "Microsoft.ACE.OLEDB.12.0":
                        _ConnectionString = @"Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + _Server + _DataBase + ";Jet OLEDB:Database Password=" + _Password + ";";
                        break;
                    // Covers any other provider name, including an unset one, with the same Jet
                    // 4.0 string as the first case.
                    default:
                        _ConnectionString = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + _Server + _DataBase + ";Jet OLEDB:Database Password=" + _Password + ";";
                        break;
                }
                return _ConnectionString;
            }
        }

        /// <summary>
        /// Opens a new connection from the cached _ConnectionString rather than from the getter.
        /// ConnectionString or SetConfig must have been read after the last settings change, or the
        /// connection uses an older or unset string. The caller owns the open connection and must
        /// close it.
        /// </summary>
        public static System.Data.OleDb.OleDbConnection Connection()
        {
            System.Data.OleDb.OleDbConnection dlConnection = new System.Data.OleDb.OleDbConnection();
            try
            {
                dlConnection.ConnectionString = _ConnectionString;
                dlConnection.Open();
            }
            catch
            {
                // Open failures reach the caller unchanged. No connection is returned in that
                // case.
                throw;
            }
            return dlConnection;
        }

        /// <summary>
        /// Deletes every BalanceSheet row for the company code and account, then writes one row per
        /// day from the day after dtTxndate to the derived end date. Each row takes that day's
        /// PaymentStatus and PaymentTracking counts and sums and updates three running totals.
        /// Everything runs in one transaction, so a failure anywhere restores the deleted rows. It
        /// returns true after commit and otherwise rethrows.
        /// </summary>
        public bool TransEND_BAL(string strComcode, string strAccount, DateTime dtTxndate, DateTime dtEnddate, string strZauthorizer, DateTime dtZauthdate, string strZauthstatus)
        {
            bool isSave = false;
            strError = "";
            this.strTableName = "BalanceSheet";
            // dtB first collects a candidate end date from several lookups. Before the loop it
            // becomes the first day to write.
            DateTime dtB = DateTime.MinValue;
            // These three count-and-amount pairs are the running totals carried from day to day:
            // PaidNew feeds BalanceTotal, PaidOld feeds OnHandTotal and EndBal feeds
            // EndingBalanceTotal. They start from stored balances and are replaced after each
            // insert.
            int intCountPayPaidOld = 0;
            decimal decCountPayAmountPaidOld = 0;
            int intCountPayPaidNew = 0;
            decimal decCountPayAmountPaidNew = 0;
            int intCountPayEndBal = 0;
            decimal decCountPayAmountEndBal = 0;

            blBalanceFirst oblBalanceFirst = new blBalanceFirst();
            System.Data.DataTable dtblBalanceFirst = new System.Data.DataTable();
            // The opening totals come from SelectByPk for this company code and account. If it
            // returns several rows, the last non-null value of each column wins, because every row
            // overwrites the same locals.
            dtblBalanceFirst = ((_blBalanceFirst)oblBalanceFirst).SelectByPk(strComcode, strAccount);
            if (dtblBalanceFirst.Rows.Count > 0)
            {
                for (int i = 0; i < dtblBalanceFirst.Rows.Count; i++)
                {
                    System.Data.DataRow oblDr3 = dtblBalanceFirst.Rows[i];
                    if (oblDr3["BalanceDate"] != System.DBNull.Value)
                    {
                        // The date and number columns are read through ToString and parsed back
                        // with the current culture, so the stored values must round-trip under
                        // that culture.
                        dtB = Convert.ToDateTime(oblDr3["BalanceDate"].ToString());
                    }
                    if (oblDr3["OnHandTotal"] != System.DBNull.Value)
                    {
                        intCountPayPaidOld = Convert.ToInt32(oblDr3["OnHandTotal"].ToString());
                    }
                    if (oblDr3["OnHandAmount"] != System.DBNull.Value)
                    {
                        decCountPayAmountPaidOld = Convert.ToDecimal(oblDr3["OnHandAmount"].ToString());
                    }
                    if (oblDr3["BalanceTotal"] != System.DBNull.Value)
                    {
                        intCountPayPaidNew = Convert.ToInt32(oblDr3["BalanceTotal"].ToString());
                    }
                    if (oblDr3["BalanceAmount"] != System.DBNull.Value)
                    {
                        decCountPayAmountPaidNew = Convert.ToDecimal(oblDr3["BalanceAmount"].ToString());
                    }
                    if (oblDr3["EndingBalanceTotal"] != System.DBNull.Value)
                    {
                        intCountPayEndBal = Convert.ToInt32(oblDr3["EndingBalanceTotal"].ToString());
                    }
                    if (oblDr3["EndingBalanceAmount"] != System.DBNull.Value)
                    {
                        decCountPayAmountEndBal = Convert.ToDecimal(oblDr3["EndingBalanceAmount"].ToString());
                    }
                }
            }
            // This one command object carries every statement below. Its text and parameters are
            // replaced before each use, and it stays attached to the same connection and
            // transaction.
            OleDbCommand dlCommand = new OleDbCommand();
            OleDbTransaction Trans = null;
            dlCommand.Connection = dlConnect;
            try
            {
                // The connection string is rebuilt from the static settings on every run, so a
                // settings change takes effect on the next rebuild.
                dlConnect.ConnectionString = ConnectionString;
                dlConnect.Open();
                // A local OLE DB transaction requires every command on the connection to have its
                // Transaction set, or execution throws InvalidOperationException. That is why the
                // command is bound before any statement runs.
                Trans = dlConnect.BeginTransaction(IsolationLevel.ReadCommitted);
                dlCommand.Transaction = Trans;
                dlCommand.Connection = dlConnect;
                dlCommand.Transaction = Trans;
                dlCommand.CommandType = CommandType.Text;

                System.Data.DataTable dtF = new System.Data.DataTable();
                System.Data.DataTable dtG = new System.Data.DataTable();

                // Removes the account's existing rows inside the transaction, so a rollback brings
                // them back if any later day fails.
                dlCommand.CommandText = "DELETE FROM [BalanceSheet] WHERE [COMcode] = @1 AND [DebitAccount] = @2";
                dlCommand.Parameters.Clear();
                dlCommand.Parameters.AddWithValue("@1", strComcode);
                dlCommand.Parameters.AddWithValue("@2", strAccount);
                dlCommand.ExecuteNonQuery();

                // Looks for a stored row on the caller's dtTxndate, before that date is replaced
                // below. A row with a non-null ID sets blnYes and supplies the opening totals by
                // column name.
                dlCommand.CommandText = "SELECT * FROM [BalanceSheet] WHERE [COMcode] = @1 AND [DebitAccount] = @2 AND [BalanceDate] = @3";
                dlCommand.Parameters.Clear();
                dlCommand.Parameters.AddWithValue("@1", strComcode);
                dlCommand.Parameters.AddWithValue("@2", strAccount);
                // Dates are sent as yyyy-MM-dd text formatted with frmMain.cultureERA. Every date
                // comparison and insert in this method uses the same format.
                dlCommand.Parameters.AddWithValue("@3", dtTxndate.ToString("yyyy-MM-dd", frmMain.cultureERA));
                dlAdapter = new OleDbDataAdapter();
                dlAdapter.SelectCommand = dlCommand;
                dtF.Clear();
                dlAdapter.Fill(dtF);
                // Stays false unless a row on dtTxndate had an ID. When false, the latest stored
                // BalanceSheet row supplies the totals and dtB.
                bool blnYes = false;
                if (dtF.Rows.Count > 0)
                {
                    for (int i = 0; i < dtF.Rows.Count; i++)
                    {
                        System.Data.DataRow oblDr9 = dtF.Rows[i];
                        if (oblDr9["ID"] != System.DBNull.Value)
                        {
                            Convert.ToInt64(oblDr9["ID"].ToString());
                            blnYes = true;
                        }
                        if (oblDr9["BalanceDate"] != System.DBNull.Value)
                        {
                            dtB = Convert.ToDateTime(oblDr9["BalanceDate"].ToString());
                        }
                        
                        if (oblDr9["BalanceTotal"] != System.DBNull.Value)
                        {
                            intCountPayPaidNew = Convert.ToInt32(oblDr9["BalanceTotal"].ToString());
                        }
                        if (oblDr9["BalanceAmount"] != System.DBNull.Value)
                        {
                            decCountPayAmountPaidNew = Convert.ToDecimal(oblDr9["BalanceAmount"].ToString());
                        }
                        if (oblDr9["OnHandTotal"] != System.DBNull.Value)
                        {
                            intCountPayPaidOld = Convert.ToInt32(oblDr9["OnHandTotal"].ToString());
                        }
                        if (oblDr9["OnHandAmount"] != System.DBNull.Value)
                        {
                            decCountPayAmountPaidOld = Convert.ToDecimal(oblDr9["OnHandAmount"].ToString());
                        }
                        if (oblDr9["EndingBalanceTotal"] != System.DBNull.Value)
                        {
                            intCountPayEndBal = Convert.ToInt32(oblDr9["EndingBalanceTotal"].ToString());
                        }
                        if (oblDr9["EndingBalanceAmount"] != System.DBNull.Value)
                        {
                            decCountPayAmountEndBal = Convert.ToDecimal(oblDr9["EndingBalanceAmount"].ToString());
                        }
                    }
                }
                else
                {
                    // With no row on dtTxndate, the earliest and then the latest PaymentTracking
                    // rows by ValueDate set dtB from column position 4. The second query
                    // overwrites the first, so the latest row's value is the one kept.
                    dlCommand.CommandText = "SELECT TOP 1  * FROM [PaymentTracking] WHERE [ComCode] = @1 AND [DebitAccount] = @2 ORDER BY [ValueDate] ASC";
                    dlCommand.Parameters.Clear();
                    dlCommand.Parameters.AddWithValue("@1", strComcode);
                    dlCommand.Parameters.AddWithValue("@2", strAccount);
                    dlAdapter = new OleDbDataAdapter();
                    dlAdapter.SelectCommand = dlCommand;
                    dtG.Clear();
                    dlAdapter.Fill(dtG);
                    if (dtG.Rows.Count > 0)
                    {
                        int y = 0;
                        foreach (System.Data.DataRow R in dtG.Rows)
                        {
                            y = y + 1;
                            if (y == 1)
                            {
                                // A positional read: the value depends on the column order that
                                // SELECT * returns from PaymentTracking.
                                dtB = Convert.ToDateTime(R[4]);
                            }
                        }
                    }
                    dlCommand.CommandText = "SELECT TOP 1  * FROM [PaymentTracking] WHERE [ComCode] = @1 AND [DebitAccount] = @2 ORDER BY [ValueDate] DESC";
                    dlCommand.Parameters.Clear();
                    dlCommand.Parameters.AddWithValue("@1", strComcode);
                    dlCommand.Parameters.AddWithValue("@2", strAccount);
                    dlAdapter = new OleDbDataAdapter();
                    dlAdapter.SelectCommand = dlCommand;
                    // Clear removes rows but keeps the columns, so the second fill reuses the same
                    // table schema.
                    dtG.Clear();
                    dlAdapter.Fill(dtG);
                    if (dtG.Rows.Count > 0)
                    {
                        int y = 0;
                        foreach (System.Data.DataRow R in dtG.Rows)
                        {
                            y = y + 1;
                            if (y == 1)
                            {
                                dtB = Convert.ToDateTime(R[4]);
                            }
                        }
                    }

                }
                // Takes the first row of BalanceSheet ordered by BalanceDate descending, which is
                // the newest stored day. That day plus one becomes dtB, and its totals become the
                // running values.
                if (blnYes == false)
                {
                    dlCommand.CommandText = "SELECT * FROM [BalanceSheet] WHERE [COMcode] = @1 AND [DebitAccount] = @2 ORDER BY [BalanceDate] DESC";
                    dlCommand.Parameters.Clear();
                    dlCommand.Parameters.AddWithValue("@1", strComcode);
                    dlCommand.Parameters.AddWithValue("@2", strAccount);
                    dlAdapter = new OleDbDataAdapter();
                    dlAdapter.SelectCommand = dlCommand;
                    dtF.Clear();
                    dlAdapter.Fill(dtF);
                    if (dtF.Rows.Count > 0)
                    {
                        int i = 0;
                        foreach (System.Data.DataRow R in dtF.Rows)
                        {
                            i = i + 1;
                            if (i == 1)
                            {
                                dtB = Convert.ToDateTime(R[3]).AddDays(1);
                                // These reads use column positions from SELECT *. Changing the
                                // BalanceSheet column order changes which stored values become the
                                // starting totals.
                                intCountPayPaidNew = Convert.ToInt32(R[24]);
                                decCountPayAmountPaidNew = Convert.ToDecimal(R[25]);
                                intCountPayPaidOld = Convert.ToInt32(R[34]);
                                decCountPayAmountPaidOld = Convert.ToDecimal(R[35]);
                                intCountPayEndBal = Convert.ToInt32(R[38]);
                                decCountPayAmountEndBal = Convert.ToDecimal(R[39]);
                            }
                        }
                    }
                }
                blPaymentTracking oblPaymentTracking = new blPaymentTracking();
                System.Data.DataTable dtblPaymentTracking = new System.Data.DataTable();
                // If the first row from SelectBy1stEndBalPk has a ValueDate, the start is the day
                // before it. The loop then begins exactly on that ValueDate. Only row 0 is read.
                dtblPaymentTracking = oblPaymentTracking.SelectBy1stEndBalPk(strComcode, strAccount);
                if (dtblPaymentTracking.Rows.Count > 0)
                {
                    for (int i = 0; i < dtblPaymentTracking.Rows.Count; i++)
                    {
                        if (i == 0)
                        {
                            System.Data.DataRow oblDr3 = dtblPaymentTracking.Rows[i];
                            if (oblDr3["ValueDate"] != System.DBNull.Value)
                            {
                                dtTxndate = Convert.ToDateTime(oblDr3["ValueDate"].ToString()).AddDays(-1);
                            }
                        }
                    }
                }
                System.Data.DataTable dtblPaymentTracking1 = new System.Data.DataTable();
                // If the first row from SelectByLastEndBalPk has a LastupdateStatus, the end
                // candidate is the day before it. This overrides whatever dtB held from the
                // BalanceSheet and PaymentTracking lookups above.
                dtblPaymentTracking1 = oblPaymentTracking.SelectByLastEndBalPk(strComcode, strAccount);
                if (dtblPaymentTracking1.Rows.Count > 0)
                {
                    for (int i = 0; i < dtblPaymentTracking1.Rows.Count; i++)
                    {
                        if (i == 0)
                        {
                            System.Data.DataRow oblDr3 = dtblPaymentTracking1.Rows[i];
                            if (oblDr3["LastupdateStatus"] != System.DBNull.Value)
                            {
                                dtB = Convert.ToDateTime(oblDr3["LastupdateStatus"].ToString()).AddDays(-1);
                            }
                        }
                    }
                }
                // The end date is whatever dtB holds after those lookups, and the caller's
                // dtEnddate is replaced. dtB is then reused as the first day to write.
                dtEnddate = dtB;
                dtB = dtTxndate.AddDays(1);
                // numerator stays 0 so the progress bar's Minimum is 0 throughout the run.
                this.numerator = 0;
                this.denominator = 0;
                // This is the number of days written, counting both ends. For example, an earliest
                // ValueDate of 10 Jan gives dtTxndate 9 Jan. A latest LastupdateStatus of 21 Jan
                // gives an end of 20 Jan. That makes (20 − 9) + 1 = 12 days, 10 Jan to 21 Jan,
                // because each day is dtB plus sv with dtB at 10 Jan. If the end falls before
                // dtTxndate, this is zero: the loop never runs and the commit keeps only the
                // delete.
                this.denominator = Math.Max((dtEnddate - dtTxndate).Days + 1, 0);
                int sv = 0;
                // This first report of 0 comes before any insert. It lets the handler reset a full
                // bar or set the new range before day-by-day progress starts.
                bgwork.ReportProgress(sv);
                for (sv = 0; sv < denominator; sv++)
                {
                    // The inserted DebitAccount comes from the ComAccount field while every query
                    // filters on strAccount. The two match when the call comes from bgwork_DoWork,
                    // which passes ComAccount.
                    string ZBNKaccount = ComAccount;
                    DateTime zValuedate = dtB.AddDays(sv);
                    // Every daily figure from here down starts at zero on each iteration. Only the
                    // three running-total pairs declared before the loop survive from one day to
                    // the next.
                    int intCountPayIn = 0;
                    decimal decCountPayAmountIn = 0;
                    int intCountPayBNT = 0;
                    decimal decCountPayAmountBNT = 0;
                    int intCountPayDCP = 0;
                    decimal decCountPayAmountDCP = 0;

                    int intCountPayMCL = 0;
                    decimal decCountPayAmountMCL = 0;
                    int intCountPayPP = 0;
                    decimal decCountPayAmountPP = 0;

                    int intCountPayCHQ = 0;
                    decimal decCountPayAmountCHQ = 0;

                    int intCountPayDeliveryC = 0;
                    decimal decCountPayAmountDeliveryC = 0;
                    int intCountPayDeliveryM = 0;
                    decimal decCountPayAmountDeliveryM = 0;
                    int intCountPayDeliveryP = 0;
                    decimal decCountPayAmountDeliveryP = 0;
                    int intCountPayDeliveryS = 0;
                    decimal decCountPayAmountDeliveryS = 0;

                    int intCountPayBalance = 0;
                    decimal decCountPayAmountBalance = 0;

                    int intCountPayPaidNew1 = 0;
                    decimal decCountPayAmountPaidNew1 = 0;

                    int intCountPayRejectNew = 0;
                    decimal decCountPayAmountRejectNew = 0;

                    int intCountPayPaidFail = 0;
                    decimal decCountPayAmountPaidFail = 0;

                    int intCountPayPaidOld1 = 0;
                    decimal decCountPayAmountPaidOld1 = 0;

                    int intCountPayFConCHQm = 0;
                    decimal decCountPayAmountCHQm = 0;

                    int intCountPayEndBal1 = 0;
                    decimal decCountPayAmountEndBal1 = 0;

                    int intCountPayFConCHQ = 0;
                    decimal decCountPayAmountFConCHQ = 0;

                    // Reused for every aggregate query of the day. Clear removes the previous rows
                    // so that each read sees only the current result.
                    System.Data.DataTable dtH1 = new System.Data.DataTable();
                    //******DATA FROM PAYMENTSTATUS******
                    dlCommand.CommandText = "SELECT COUNT([ID]) AS TOTAL, SUM(PaymentAmount) AS AMOUNT FROM [PaymentStatus] WHERE [ComCode] = @1 AND [DebitAccount] = @2 AND [ValueDate] = @3";
                    dlCommand.Parameters.Clear();
                    dlCommand.Parameters.AddWithValue("@1", strComcode);
                    dlCommand.Parameters.AddWithValue("@2", strAccount);
                    dlCommand.Parameters.AddWithValue("@3", zValuedate.ToString("yyyy-MM-dd", frmMain.cultureERA));
                    dlAdapter = new OleDbDataAdapter();
                    dlAdapter.SelectCommand = dlCommand;
                    dtH1.Clear();
                    dlAdapter.Fill(dtH1);
                    if (dtH1.Rows.Count > 0)
                    {
                        foreach (System.Data.DataRow R in dtH1.Rows)
                        {
                            if (R[0] != System.DBNull.Value)
                            {
                                // Counts go through Convert.ToInt16. A day with more than 32767
                                // matching rows throws OverflowException, which rolls back the
                                // whole rebuild through the catch below.
                                intCountPayIn = Convert.ToInt16(R[0]);
                            }
                            if (R[1] != System.DBNull.Value)
                            {
                                decCountPayAmountIn = Convert.ToDecimal(R[1]);
                            }
                        }
                    }
                    // The next four queries split the day's PaymentStatus rows by one product code
                    // each. PPY is stored in the PP columns.
                    dlCommand.CommandText = "SELECT COUNT([ID]) AS TOTAL, SUM(PaymentAmount) AS AMOUNT FROM [PaymentStatus] WHERE [ComCode] = @1 AND [DebitAccount] = @2 AND [ProductCode] = @3 AND [ValueDate] = @4";
                    dlCommand.Parameters.Clear();
                    dlCommand.Parameters.AddWithValue("@1", strComcode);
                    dlCommand.Parameters.AddWithValue("@2", strAccount);
                    dlCommand.Parameters.AddWithValue("@3", "BNT");
                    dlCommand.Parameters.AddWithValue("@4", zValuedate.ToString("yyyy-MM-dd", frmMain.cultureERA));
                    dlAdapter = new OleDbDataAdapter();
                    dlAdapter.SelectCommand = dlCommand;
                    dtH1.Clear();
                    dlAdapter.Fill(dtH1);
                    if (dtH1.Rows.Count > 0)
                    {
                        foreach (System.Data.DataRow R in dtH1.Rows)
                        {
                            if (R[0] != System.DBNull.Value)
                            {
                                intCountPayBNT = Convert.ToInt16(R[0]);
                            }
                            if (R[1] != System.DBNull.Value)
                            {
                                decCountPayAmountBNT = Convert.ToDecimal(R[1]);
                            }
                        }
                    }
                    dlCommand.CommandText = "SELECT COUNT([ID]) AS TOTAL, SUM(PaymentAmount) AS AMOUNT FROM [PaymentStatus] WHERE [ComCode] = @1 AND [DebitAccount] = @2 AND [ProductCode] = @3 AND [ValueDate] = @4";
                    dlCommand.Parameters.Clear();
                    dlCommand.Parameters.AddWithValue("@1", strComcode);
                    dlCommand.Parameters.AddWithValue("@2", strAccount);
                    dlCommand.Parameters.AddWithValue("@3", "DCP");
                    dlCommand.Parameters.AddWithValue("@4", zValuedate.ToString("yyyy-MM-dd", frmMain.cultureERA));
                    dlAdapter = new OleDbDataAdapter();
                    dlAdapter.SelectCommand = dlCommand;
                    dtH1.Clear();
                    dlAdapter.Fill(dtH1);
                    if (dtH1.Rows.Count > 0)
                    {
                        foreach (System.Data.DataRow R in dtH1.Rows)
                        {
                            if (R[0] != System.DBNull.Value)
                            {
                                intCountPayDCP = Convert.ToInt16(R[0]);
                            }
                            if (R[1] != System.DBNull.Value)
                            {
                                decCountPayAmountDCP = Convert.ToDecimal(R[1]);
                            }
                        }
                    }
                    dlCommand.CommandText = "SELECT COUNT([ID]) AS TOTAL, SUM(PaymentAmount) AS AMOUNT FROM [PaymentStatus] WHERE [ComCode] = @1 AND [DebitAccount] = @2 AND [ProductCode] = @3 AND [ValueDate] = @4";
                    dlCommand.Parameters.Clear();
                    dlCommand.Parameters.AddWithValue("@1", strComcode);
                    dlCommand.Parameters.AddWithValue("@2", strAccount);
                    dlCommand.Parameters.AddWithValue("@3", "MCL");
                    dlCommand.Parameters.AddWithValue("@4", zValuedate.ToString("yyyy-MM-dd", frmMain.cultureERA));
                    dlAdapter = new OleDbDataAdapter();
                    dlAdapter.SelectCommand = dlCommand;
                    dtH1.Clear();
                    dlAdapter.Fill(dtH1);
                    if (dtH1.Rows.Count > 0)
                    {
                        foreach (System.Data.DataRow R in dtH1.Rows)
                        {
                            if (R[0] != System.DBNull.Value)
                            {
                                intCountPayMCL = Convert.ToInt16(R[0]);
                            }
                            if (R[1] != System.DBNull.Value)
                            {
                                decCountPayAmountMCL = Convert.ToDecimal(R[1]);
                            }
                        }
                    }
                    dlCommand.CommandText = "SELECT COUNT([ID]) AS TOTAL, SUM(PaymentAmount) AS AMOUNT FROM [PaymentStatus] WHERE [ComCode] = @1 AND [DebitAccount] = @2 AND [ProductCode] = @3 AND [ValueDate] = @4";
                    dlCommand.Parameters.Clear();
                    dlCommand.Parameters.AddWithValue("@1", strComcode);
                    dlCommand.Parameters.AddWithValue("@2", strAccount);
                    dlCommand.Parameters.AddWithValue("@3", "PPY");
                    dlCommand.Parameters.AddWithValue("@4", zValuedate.ToString("yyyy-MM-dd", frmMain.cultureERA));
                    dlAdapter = new OleDbDataAdapter();
                    dlAdapter.SelectCommand = dlCommand;
                    dtH1.Clear();
                    dlAdapter.Fill(dtH1);
                    if (dtH1.Rows.Count > 0)
                    {
                        foreach (System.Data.DataRow R in dtH1.Rows)
                        {
                            if (R[0] != System.DBNull.Value)
                            {
                                intCountPayPP = Convert.ToInt16(R[0]);
                            }
                            if (R[1] != System.DBNull.Value)
                            {
                                decCountPayAmountPP = Convert.ToDecimal(R[1]);
                            }
                        }
                    }
                    // MCP, DDP, XMQ and XDQ form the cheque group used by every cheque query
                    // below. This day's CHQ pair is added to the ending balance.
                    dlCommand.CommandText = "SELECT COUNT([ID]) AS TOTAL, SUM(PaymentAmount) AS AMOUNT FROM [PaymentStatus] WHERE [ComCode] = @1 AND [DebitAccount] = @2 AND ([ProductCode] = 'MCP' OR [ProductCode] = 'DDP' OR [ProductCode] = 'XMQ' OR [ProductCode] = 'XDQ') AND [ValueDate] = @3";
                    dlCommand.Parameters.Clear();
                    dlCommand.Parameters.AddWithValue("@1", strComcode);
                    dlCommand.Parameters.AddWithValue("@2", strAccount);
                    dlCommand.Parameters.AddWithValue("@3", zValuedate.ToString("yyyy-MM-dd", frmMain.cultureERA));
                    dlAdapter = new OleDbDataAdapter();
                    dlAdapter.SelectCommand = dlCommand;
                    dtH1.Clear();
                    dlAdapter.Fill(dtH1);
                    if (dtH1.Rows.Count > 0)
                    {
                        foreach (System.Data.DataRow R in dtH1.Rows)
                        {
                            if (R[0] != System.DBNull.Value)
                            {
                                intCountPayCHQ = Convert.ToInt16(R[0]);
                            }
                            if (R[1] != System.DBNull.Value)
                            {
                                decCountPayAmountCHQ = Convert.ToDecimal(R[1]);
                            }
                        }
                    }
                    // Cheques with delivery mode C on this day are added to both the Balance and
                    // OnHand running totals and are stored in the CHQc columns.
                    dlCommand.CommandText = "SELECT COUNT([ID]) AS TOTAL, SUM(PaymentAmount) AS AMOUNT FROM [PaymentStatus] WHERE [ComCode] = @1 AND [DebitAccount] = @2 AND ([ProductCode] = 'MCP' OR [ProductCode] = 'DDP' OR [ProductCode] = 'XMQ' OR [ProductCode] = 'XDQ') AND [DeliveryMode] = @3 AND [ValueDate] = @4";
                    dlCommand.Parameters.Clear();
                    dlCommand.Parameters.AddWithValue("@1", strComcode);
                    dlCommand.Parameters.AddWithValue("@2", strAccount);
                    dlCommand.Parameters.AddWithValue("@3", "C");
                    dlCommand.Parameters.AddWithValue("@4", zValuedate.ToString("yyyy-MM-dd", frmMain.cultureERA));
                    dlAdapter = new OleDbDataAdapter();
                    dlAdapter.SelectCommand = dlCommand;
                    dtH1.Clear();
                    dlAdapter.Fill(dtH1);
                    if (dtH1.Rows.Count > 0)
                    {
                        foreach (System.Data.DataRow R in dtH1.Rows)
                        {
                            if (R[0] != System.DBNull.Value)
                            {
                                intCountPayDeliveryC = Convert.ToInt16(R[0]);
                            }
                            if (R[1] != System.DBNull.Value)
                            {
                                decCountPayAmountDeliveryC = Convert.ToDecimal(R[1]);
                            }
                        }
                    }
                    dlCommand.CommandText = "SELECT COUNT([ID]) AS TOTAL, SUM(PaymentAmount) AS AMOUNT FROM [PaymentStatus] WHERE [ComCode] = @1 AND [DebitAccount] = @2 AND ([ProductCode] = 'MCP' OR [ProductCode] = 'DDP' OR [ProductCode] = 'XMQ' OR [ProductCode] = 'XDQ') AND [DeliveryMode] = @3 AND [ValueDate] = @4";
                    dlCommand.Parameters.Clear();
                    dlCommand.Parameters.AddWithValue("@1", strComcode);
                    dlCommand.Parameters.AddWithValue("@2", strAccount);
                    dlCommand.Parameters.AddWithValue("@3", "M");
                    dlCommand.Parameters.AddWithValue("@4", zValuedate.ToString("yyyy-MM-dd", frmMain.cultureERA));
                    dlAdapter = new OleDbDataAdapter();
                    dlAdapter.SelectCommand = dlCommand;
                    dtH1.Clear();
                    dlAdapter.Fill(dtH1);
                    if (dtH1.Rows.Count > 0)
                    {
                        foreach (System.Data.DataRow R in dtH1.Rows)
                        {
                            if (R[0] != System.DBNull.Value)
                            {
                                intCountPayDeliveryM = Convert.ToInt16(R[0]);
                            }
                            if (R[1] != System.DBNull.Value)
                            {
                                decCountPayAmountDeliveryM = Convert.ToDecimal(R[1]);
                            }
                        }
                    }
                    dlCommand.CommandText = "SELECT COUNT([ID]) AS TOTAL, SUM(PaymentAmount) AS AMOUNT FROM [PaymentStatus] WHERE [ComCode] = @1 AND [DebitAccount] = @2 AND ([ProductCode] = 'MCP' OR [ProductCode] = 'DDP' OR [ProductCode] = 'XMQ' OR [ProductCode] = 'XDQ') AND [DeliveryMode] = @3 AND [ValueDate] = @4";
                    dlCommand.Parameters.Clear();
                    dlCommand.Parameters.AddWithValue("@1", strComcode);
                    dlCommand.Parameters.AddWithValue("@2", strAccount);
                    dlCommand.Parameters.AddWithValue("@3", "P");
                    dlCommand.Parameters.AddWithValue("@4", zValuedate.ToString("yyyy-MM-dd", frmMain.cultureERA));
                    dlAdapter = new OleDbDataAdapter();
                    dlAdapter.SelectCommand = dlCommand;
                    dtH1.Clear();
                    dlAdapter.Fill(dtH1);
                    if (dtH1.Rows.Count > 0)
                    {
                        foreach (System.Data.DataRow R in dtH1.Rows)
                        {
                            if (R[0] != System.DBNull.Value)
                            {
                                intCountPayDeliveryP = Convert.ToInt16(R[0]);
                            }
                            if (R[1] != System.DBNull.Value)
                            {
                                decCountPayAmountDeliveryP = Convert.ToDecimal(R[1]);
                            }
                        }
                    }
                    // Mode S figures are only stored in the CHQs columns. They take no part in any
                    // running total.
                    dlCommand.CommandText = "SELECT COUNT([ID]) AS TOTAL, SUM(PaymentAmount) AS AMOUNT FROM [PaymentStatus] WHERE [ComCode] = @1 AND [DebitAccount] = @2 AND ([ProductCode] = 'MCP' OR [ProductCode] = 'DDP' OR [ProductCode] = 'XMQ' OR [ProductCode] = 'XDQ') AND [DeliveryMode] = @3 AND [ValueDate] = @4";
                    dlCommand.Parameters.Clear();
                    dlCommand.Parameters.AddWithValue("@1", strComcode);
                    dlCommand.Parameters.AddWithValue("@2", strAccount);
                    dlCommand.Parameters.AddWithValue("@3", "S");
                    dlCommand.Parameters.AddWithValue("@4", zValuedate.ToString("yyyy-MM-dd", frmMain.cultureERA));
                    dlAdapter = new OleDbDataAdapter();
                    dlAdapter.SelectCommand = dlCommand;
                    dtH1.Clear();
                    dlAdapter.Fill(dtH1);
                    if (dtH1.Rows.Count > 0)
                    {
                        foreach (System.Data.DataRow R in dtH1.Rows)
                        {
                            if (R[0] != System.DBNull.Value)
                            {
                                intCountPayDeliveryS = Convert.ToInt16(R[0]);
                            }
                            if (R[1] != System.DBNull.Value)
                            {
                                decCountPayAmountDeliveryS = Convert.ToDecimal(R[1]);
                            }
                        }
                    }
                    //******DATA FROM PAYMENTTRACKING******
                    dlCommand.CommandText = "SELECT COUNT([ID]) AS TOTAL, SUM(PaymentAmount) AS AMOUNT FROM [PaymentTracking] WHERE [ComCode] = @1 AND [DebitAccount] = @2 AND ([ProductCode] = 'MCP' OR [ProductCode] = 'DDP' OR [ProductCode] = 'XMQ' OR [ProductCode] = 'XDQ') AND [LastStatus] = @3 AND [LastupdateStatus] = @4";
                    dlCommand.Parameters.Clear();
                    dlCommand.Parameters.AddWithValue("@1", strComcode);
                    dlCommand.Parameters.AddWithValue("@2", strAccount);
                    dlCommand.Parameters.AddWithValue("@3", "D");
                    dlCommand.Parameters.AddWithValue("@4", zValuedate.ToString("yyyy-MM-dd", frmMain.cultureERA));
                    dlAdapter = new OleDbDataAdapter();
                    dlAdapter.SelectCommand = dlCommand;
                    dtH1.Clear();
                    dlAdapter.Fill(dtH1);
                    if (dtH1.Rows.Count > 0)
                    {
                        foreach (System.Data.DataRow R in dtH1.Rows)
                        {
                            if (R[0] != System.DBNull.Value)
                            {
                                // Paid adds today's cheques with delivery mode M and P from
                                // PaymentStatus to cheques reaching status D today. Those two
                                // delivery counts must be filled in before this runs, so the
                                // delivery queries have to stay above it. The amount adds them
                                // too on a day with no D, whose sum is null.
                                intCountPayPaidNew1 = Convert.ToInt16(R[0]) + intCountPayDeliveryM + intCountPayDeliveryP;
                            }
                            decCountPayAmountPaidNew1 = (R[1] != System.DBNull.Value ? Convert.ToDecimal(R[1]) : 0) + decCountPayAmountDeliveryM + decCountPayAmountDeliveryP;
                        }
                    }
                    // Cheques whose status changed to S, R, C or E today are stored as rejects.
                    // They are subtracted from the ending balance.
                    dlCommand.CommandText = "SELECT COUNT([ID]) AS TOTAL, SUM(PaymentAmount) AS AMOUNT FROM [PaymentTracking] WHERE [ComCode] = @1 AND [DebitAccount] = @2 AND ([ProductCode] = 'MCP' OR [ProductCode] = 'DDP' OR [ProductCode] = 'XMQ' OR [ProductCode] = 'XDQ') AND ([LastStatus] = 'S' OR [LastStatus] = 'R' OR [LastStatus] = 'C' OR [LastStatus] = 'E') AND [LastupdateStatus] = @3";
                    dlCommand.Parameters.Clear();
                    dlCommand.Parameters.AddWithValue("@1", strComcode);
                    dlCommand.Parameters.AddWithValue("@2", strAccount);
                    dlCommand.Parameters.AddWithValue("@3", zValuedate.ToString("yyyy-MM-dd", frmMain.cultureERA));
                    dlAdapter = new OleDbDataAdapter();
                    dlAdapter.SelectCommand = dlCommand;
                    dtH1.Clear();
                    dlAdapter.Fill(dtH1);
                    if (dtH1.Rows.Count > 0)
                    {
                        foreach (System.Data.DataRow R in dtH1.Rows)
                        {
                            if (R[0] != System.DBNull.Value)
                            {
                                intCountPayRejectNew = Convert.ToInt16(R[0]);
                            }
                            if (R[1] != System.DBNull.Value)
                            {
                                decCountPayAmountRejectNew = Convert.ToDecimal(R[1]);
                            }
                        }
                    }
                    // This counts transfers whose last status changed to F (failed) today, stored
                    // in the TRFfail columns.
                    dlCommand.CommandText = "SELECT COUNT([ID]) AS TOTAL, SUM(PaymentAmount) AS AMOUNT FROM [PaymentTracking] WHERE [ComCode] = @1 AND [DebitAccount] = @2 AND ([ProductCode] = 'BNT' OR [ProductCode] = 'DCP' OR [ProductCode] = 'MCL' OR [ProductCode] = 'PPY') AND [LastStatus] = @3 AND [LastupdateStatus] = @4";
                    dlCommand.Parameters.Clear();
                    dlCommand.Parameters.AddWithValue("@1", strComcode);
                    dlCommand.Parameters.AddWithValue("@2", strAccount);
                    dlCommand.Parameters.AddWithValue("@3", "F");
                    dlCommand.Parameters.AddWithValue("@4", zValuedate.ToString("yyyy-MM-dd", frmMain.cultureERA));
                    dlAdapter = new OleDbDataAdapter();
                    dlAdapter.SelectCommand = dlCommand;
                    dtH1.Clear();
                    dlAdapter.Fill(dtH1);
                    if (dtH1.Rows.Count > 0)
                    {
                        foreach (System.Data.DataRow R in dtH1.Rows)
                        {
                            if (R[0] != System.DBNull.Value)
                            {
                                intCountPayPaidFail = Convert.ToInt16(R[0]);
                            }
                            if (R[1] != System.DBNull.Value)
                            {
                                decCountPayAmountPaidFail = Convert.ToDecimal(R[1]);
                            }
                        }
                    }
                    // Mode C cheques that reached status D today are subtracted from OnHand and
                    // stored in the CountPaid columns.
                    dlCommand.CommandText = "SELECT COUNT([ID]) AS TOTAL, SUM(PaymentAmount) AS AMOUNT FROM [PaymentTracking] WHERE [ComCode] = @1 AND [DebitAccount] = @2 AND ([ProductCode] = 'MCP' OR [ProductCode] = 'DDP' OR [ProductCode] = 'XMQ' OR [ProductCode] = 'XDQ') AND [DeliveryMode] = @3 AND [LastStatus] = @4 AND [LastupdateStatus] = @5";
                    dlCommand.Parameters.Clear();
                    dlCommand.Parameters.AddWithValue("@1", strComcode);
                    dlCommand.Parameters.AddWithValue("@2", strAccount);
                    dlCommand.Parameters.AddWithValue("@3", "C");
                    dlCommand.Parameters.AddWithValue("@4", "D");
                    dlCommand.Parameters.AddWithValue("@5", zValuedate.ToString("yyyy-MM-dd", frmMain.cultureERA));
                    dlAdapter = new OleDbDataAdapter();
                    dlAdapter.SelectCommand = dlCommand;
                    dtH1.Clear();
                    dlAdapter.Fill(dtH1);
                    if (dtH1.Rows.Count > 0)
                    {
                        foreach (System.Data.DataRow R in dtH1.Rows)
                        {
                            if (R[0] != System.DBNull.Value)
                            {
                                intCountPayFConCHQ = Convert.ToInt16(R[0]);
                            }
                            if (R[1] != System.DBNull.Value)
                            {
                                decCountPayAmountFConCHQ = Convert.ToDecimal(R[1]);
                            }
                        }
                    }
                    // Cheques whose status changed to P today are subtracted from the ending
                    // balance and stored in the Paid columns.
                    dlCommand.CommandText = "SELECT COUNT([ID]) AS TOTAL, SUM(PaymentAmount) AS AMOUNT FROM [PaymentTracking] WHERE [ComCode] = @1 AND [DebitAccount] = @2 AND ([ProductCode] = 'MCP' OR [ProductCode] = 'DDP' OR [ProductCode] = 'XMQ' OR [ProductCode] = 'XDQ') AND [LastStatus] = @3 AND [LastupdateStatus] = @4";
                    dlCommand.Parameters.Clear();
                    dlCommand.Parameters.AddWithValue("@1", strComcode);
                    dlCommand.Parameters.AddWithValue("@2", strAccount);
                    dlCommand.Parameters.AddWithValue("@3", "P");
                    dlCommand.Parameters.AddWithValue("@4", zValuedate.ToString("yyyy-MM-dd", frmMain.cultureERA));
                    dlAdapter = new OleDbDataAdapter();
                    dlAdapter.SelectCommand = dlCommand;
                    dtH1.Clear();
                    dlAdapter.Fill(dtH1);
                    if (dtH1.Rows.Count > 0)
                    {
                        foreach (System.Data.DataRow R in dtH1.Rows)
                        {
                            if (R[0] != System.DBNull.Value)
                            {
                                intCountPayFConCHQm = Convert.ToInt16(R[0]);
                            }
                            if (R[1] != System.DBNull.Value)
                            {
                                decCountPayAmountCHQm = Convert.ToDecimal(R[1]);
                            }
                        }
                    }
                    // Example: yesterday's BalanceTotal of 40 plus 3 mode C cheques today gives
                    // 43. The balance only grows, because nothing is subtracted from it.
                    intCountPayBalance = intCountPayPaidNew + intCountPayDeliveryC;
                    decCountPayAmountBalance = decCountPayAmountPaidNew + decCountPayAmountDeliveryC;

                    // Example: yesterday's OnHandTotal of 10, plus 3 mode C cheques, minus 2 mode
                    // C cheques reaching D, gives 11.
                    intCountPayPaidOld1 = intCountPayPaidOld + intCountPayDeliveryC - intCountPayFConCHQ;
                    decCountPayAmountPaidOld1 = decCountPayAmountPaidOld + decCountPayAmountDeliveryC - decCountPayAmountFConCHQ;

                    // Example: yesterday's EndingBalanceTotal of 100, plus 8 new cheques, minus 5
                    // at status P, minus 1 reject, gives 102.
                    intCountPayEndBal1 = intCountPayEndBal + intCountPayCHQ - intCountPayFConCHQm - intCountPayRejectNew;
                    decCountPayAmountEndBal1 = decCountPayAmountEndBal + decCountPayAmountCHQ - decCountPayAmountCHQm - decCountPayAmountRejectNew;


                    // OLE DB binds parameters by position, not by name. The AddWithValue calls
                    // must stay in the same order as the column list, because @1 to @39 only label
                    // them.
                    dlCommand.CommandText = "INSERT INTO [BalanceSheet] ([COMcode], [DebitAccount], [BalanceDate], [PayTotal], [PayAmount], [BNTTotal], [BNTAmount], [DCPTotal], [DCPAmount], [MCLTotal], [MCLAmount], [PPTotal], [PPAmount], [CHQTotal], [CHQAmount], [CHQcTotal], [CHQcAmount], [CHQmTotal], [CHQmAmount], [CHQpTotal], [CHQpAmount], [CHQsTotal], [CHQsAmount], [BalanceTotal], [BalanceAmount], [DeliveryTotal], [DeliveryAmount], [PaidTotal], [PaidAmount], [CHQrejectTotal], [CHQrejectAmount], [TRFfailTotal], [TRFfailAmount], [CountPaidTotal], [CountPaidAmount], [OnHandTotal], [OnHandAmount], [EndingBalanceTotal], [EndingBalanceAmount]) VALUES (@1, @2, @3, @4, @5, @6, @7, @8, @9, @10, @11, @12, @13, @14, @15, @16, @17, @18, @19, @20, @21, @22, @23, @24, @25, @26, @27, @28, @29, @30, @31, @32, @33, @34, @35, @36, @37, @38, @39)";
                    dlCommand.Parameters.Clear();
                    dlCommand.Parameters.AddWithValue("@1", strComcode);
                    dlCommand.Parameters.AddWithValue("@2", ZBNKaccount);
                    dlCommand.Parameters.AddWithValue("@3", zValuedate.ToString("yyyy-MM-dd", frmMain.cultureERA));
                    dlCommand.Parameters.AddWithValue("@4", intCountPayIn);
                    dlCommand.Parameters.AddWithValue("@5", decCountPayAmountIn);
                    dlCommand.Parameters.AddWithValue("@6", intCountPayBNT);
                    dlCommand.Parameters.AddWithValue("@7", decCountPayAmountBNT);
                    dlCommand.Parameters.AddWithValue("@8", intCountPayDCP);
                    dlCommand.Parameters.AddWithValue("@9", decCountPayAmountDCP);
                    dlCommand.Parameters.AddWithValue("@10", intCountPayMCL);
                    dlCommand.Parameters.AddWithValue("@11", decCountPayAmountMCL);
                    dlCommand.Parameters.AddWithValue("@12", intCountPayPP);
                    dlCommand.Parameters.AddWithValue("@13", decCountPayAmountPP);
                    dlCommand.Parameters.AddWithValue("@14", intCountPayCHQ);
                    dlCommand.Parameters.AddWithValue("@15", decCountPayAmountCHQ);
                    dlCommand.Parameters.AddWithValue("@16", intCountPayDeliveryC);
                    dlCommand.Parameters.AddWithValue("@17", decCountPayAmountDeliveryC);
                    dlCommand.Parameters.AddWithValue("@18", intCountPayDeliveryM);
                    dlCommand.Parameters.AddWithValue("@19", decCountPayAmountDeliveryM);
                    dlCommand.Parameters.AddWithValue("@20", intCountPayDeliveryP);
                    dlCommand.Parameters.AddWithValue("@21", decCountPayAmountDeliveryP);
                    dlCommand.Parameters.AddWithValue("@22", intCountPayDeliveryS);
                    dlCommand.Parameters.AddWithValue("@23", decCountPayAmountDeliveryS);
                    dlCommand.Parameters.AddWithValue("@24", intCountPayBalance);
                    dlCommand.Parameters.AddWithValue("@25", decCountPayAmountBalance);
                    // DeliveryTotal receives the combined Paid figure (status D plus modes M and
                    // P). PaidTotal below receives the status P count, and CountPaidTotal receives
                    // the mode C cheques that reached D.
                    dlCommand.Parameters.AddWithValue("@26", intCountPayPaidNew1);
                    dlCommand.Parameters.AddWithValue("@27", decCountPayAmountPaidNew1);
                    dlCommand.Parameters.AddWithValue("@28", intCountPayFConCHQm);
                    dlCommand.Parameters.AddWithValue("@29", decCountPayAmountCHQm);
                    dlCommand.Parameters.AddWithValue("@30", intCountPayRejectNew);
                    dlCommand.Parameters.AddWithValue("@31", decCountPayAmountRejectNew);
                    dlCommand.Parameters.AddWithValue("@32", intCountPayPaidFail);
                    dlCommand.Parameters.AddWithValue("@33", decCountPayAmountPaidFail);
                    dlCommand.Parameters.AddWithValue("@34", intCountPayFConCHQ);
                    dlCommand.Parameters.AddWithValue("@35", decCountPayAmountFConCHQ);
                    dlCommand.Parameters.AddWithValue("@36", intCountPayPaidOld1);
                    dlCommand.Parameters.AddWithValue("@37", decCountPayAmountPaidOld1);
                    dlCommand.Parameters.AddWithValue("@38", intCountPayEndBal1);
                    dlCommand.Parameters.AddWithValue("@39", decCountPayAmountEndBal1);
                    dlCommand.ExecuteNonQuery();

                    // Today's computed totals become the previous-day values for the next
                    // iteration. That is how each row's balances build on the row before it.
                    intCountPayPaidNew = intCountPayBalance;
                    decCountPayAmountPaidNew = decCountPayAmountBalance;

                    intCountPayPaidOld = intCountPayPaidOld1;
                    decCountPayAmountPaidOld = decCountPayAmountPaidOld1;

                    intCountPayEndBal = intCountPayEndBal1;
                    decCountPayAmountEndBal = decCountPayAmountEndBal1;

                    // Reports the zero-based index of the day just written. The last day sends
                    // denominator minus one, and the finally block sends the full count.
                    bgwork.ReportProgress(sv);
                }
                // Commits only after every day is inserted. Until then the delete and all inserts
                // can still be rolled back together.
                Trans.Commit();
                isSave = true;
                bolDone = true;
                return isSave;
            }
            catch (Exception ex)
            {
                // Stores the message for the completion handler and clears the flag before rolling
                // back and rethrowing to bgwork_DoWork.
                strError = ex.Message;
                bolDone = false;
                try
                {
                    // If the rollback itself throws, that exception is rethrown in place of the
                    // original one, though strError still holds the original message.
                    Trans.Rollback();
                }
                catch
                {
                    throw;
                }
                // Rethrowing sends the failure to bgwork_DoWork and on to the completion event, so
                // bolDone there is never set from a return value.
                throw;
            }
            finally
            {
                // Runs after success and after failure. It fills the progress bar with the final
                // count and closes the shared connection so the next run can set its
                // ConnectionString.
                bgwork.ReportProgress(denominator);
                dlConnect.Close();
            }
        }

    }
}
