/*
 * Writes one BalanceSheet row per day for a company and debit account into an OLE DB (Jet or ACE)
 * database. Each row covers a day from the first day without a saved balance up to a chosen date,
 * with counts and amounts taken from PaymentStatus and PaymentTracking. Static settings hold the
 * provider, location and password that every instance shares, and they are turned into a
 * connection string. A caller fills ComCode, ComAccount, TxnDate and the UI fields, then starts
 * bgwork. DoWork calls TransEND_DAY on a worker thread, which reports the day index after each
 * insert, and the progress and completion handlers update the progress bar, the count label and
 * the buttons. All days go through one transaction, so a run that commits has added every day in
 * its range.
 */
using System;
using System.Data.OleDb;
using System.Data;
using System.Windows.Forms;
using System.Globalization;

namespace EldaNex
{
    /// <summary>
    /// Static connection settings shared by all instances sit beside per-instance run state. The
    /// worker, the connection, the counters and the result flag are instance fields that each run
    /// on the same instance reuses.
    /// </summary>
    class ClassDbEndDay1
    {
        /// <summary>
        /// These settings are static, so every instance and every Connection() call reads the same
        /// values, and the last assignment wins process-wide.
        /// </summary>
        private static string _Provider;
        private static bool _WinAuthen = false;
        private static string _Server;
        private static string _DataBase;
        private static string _UserId;
        private static string _Password;
        private static string _ConnectionString;
        /// <summary>
        /// Static, so one message is shared by all instances. TransEND_DAY clears it at the start
        /// of a run and sets it on failure, and the completion handler shows it in a message box.
        /// </summary>
        public static string strError;
        /// <summary>
        /// Replaced with a new adapter before each query, and every adapter wraps the same
        /// oCommand, so each query picks up that command's connection and transaction.
        /// </summary>
        private OleDbDataAdapter dlAdapter;

        /// <summary>
        /// Setting any of these properties does not change the cached string that Connection()
        /// uses. That cache is rebuilt only when ConnectionString is read.
        /// </summary>
        public static string Provider
        {
            get
            {
                return _Provider;
            }
            set
            {
                _Provider = value;
            }
        }
        public static bool WinAuthen
        {
            get
            {
                return _WinAuthen;
            }
            set
            {
                _WinAuthen = value;
            }
        }
        public static string Server
        {
            get
            {
                return _Server;
            }
            set
            {
                _Server = value;
            }
        }
        public static string DataBase
        {
            get
            {
                return _DataBase;
            }
            set
            {
                _DataBase = value;
            }
        }
        public static string UserId
        {
            get
            {
                return _UserId;
            }
            set
            {
                _UserId = value;
            }
        }
        public static string Password
        {
            get
            {
                return _Password;
            }
            set
            {
                _Password = value;
            }
        }

        /// <summary>
        /// Stores all six settings and then reads ConnectionString. That read both returns the new
        /// string and refreshes the cache that Connection() opens with, so calling SetConfig first
        /// makes Connection() use these values.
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
        /// Data Source is _Server and _DataBase joined with no separator. For example, a server of
        /// "dir\" and a database of "file.mdb" give "Data Source=dir\file.mdb", so any path
        /// separator has to be part of one of the two values. A null part concatenates as empty
        /// text.
        /// </summary>
        public static string ConnectionString
        {
            get
            {
                switch (_Provider)
                {
                    case "Microsoft.Jet.OLEDB.4.0":
                        _ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + _Server + _DataBase + ";Jet OLEDB:Database Password=" + _Password + ";";
                        break;
                    // This has the same layout as the Jet case. Only the provider name changes,
                    // and the password still goes under the Jet OLEDB:Database Password keyword.
                    case "Microsoft.ACE.OLEDB.12.0":
                        _ConnectionString = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + _Server + _DataBase + ";Jet OLEDB:Database Password=" + _Password + ";";
                        break;
                    // Any other provider text, including a null _Provider that was never set,
                    // falls back to the Jet 4.0 string.
                    default:
                        _ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + _Server + _DataBase + ";Jet OLEDB:Database Password=" + _Password + ";";
                        break;
                }
                // Reading this getter also stores the result in the static _ConnectionString
                // field. Connection() relies on that side effect, so it sees only the string built
                // by the most recent read.
                return _ConnectionString;
            }
        }

        /// <summary>
        /// Opens and returns a new connection built from the cached string. The caller owns it and
        /// has to close it. If ConnectionString has not been read since the settings last changed,
        /// this opens with stale or empty settings.
        /// </summary>
        public static OleDbConnection Connection()
        {
            OleDbConnection myCon = new OleDbConnection();
            try
            {
                myCon.ConnectionString = _ConnectionString;
                myCon.Open();
            }
            catch
            {
                // A bare rethrow keeps the original stack trace. The connection that failed to
                // open is not returned.
                throw;
            }
            return myCon;
        }

        private CultureInfo culture = new CultureInfo(CultureInfo.CurrentCulture.Name);
        private OleDbConnection dlConnect = new OleDbConnection();
        private DataTable dlDataTable = new DataTable();
        public DataSet dsSource = new DataSet("DataSetName");
        /// <summary>
        /// Shown in brackets in the progress label. TransEND_DAY sets it to "BalanceSheet", and a
        /// failed run clears it.
        /// </summary>
        public string strTableName = "";

        /// <summary>
        /// These five are the inputs that DoWork passes to TransEND_DAY, so they must be set before
        /// the worker starts.
        /// </summary>
        public string ComCode = "";
        /// <summary>
        /// TransEND_DAY reads this field directly for every query and insert, because it has no
        /// parameter for the account.
        /// </summary>
        public string ComAccount = "";
        /// <summary>
        /// The last day to close. If it is left at MinValue, any start date found is later, so the
        /// day count clamps to 0 and nothing is written.
        /// </summary>
        public DateTime TxnDate = DateTime.MinValue;
        public string Authorizer = "";
        public DateTime AuthDate = DateTime.MinValue;
        public string AuthStatus = "";

        /// <summary>
        /// DoWork stamps startTime and every progress report stamps endTime.
        /// </summary>
        DateTime startTime = DateTime.Now;
        DateTime endTime = DateTime.Now;
        /// <summary>
        /// The constructor wires this worker to the three handlers below. TransEND_DAY calls its
        /// ReportProgress, so that method expects this worker to be the one reporting.
        /// </summary>
        public System.ComponentModel.BackgroundWorker bgwork = new System.ComponentModel.BackgroundWorker();
        /// <summary>
        /// These default controls are not on any form. The handlers update whatever controls these
        /// fields reference at the time, through BeginInvoke, which needs each control's window
        /// handle to exist already.
        /// </summary>
        public System.Windows.Forms.ProgressBar senderProgressBar = new System.Windows.Forms.ProgressBar();
        public System.Windows.Forms.Label senderCount = new System.Windows.Forms.Label();
        public System.Windows.Forms.Label senderTimeSpan = new System.Windows.Forms.Label();
        public System.Windows.Forms.Button senderOK = new System.Windows.Forms.Button();
        public System.Windows.Forms.Button senderCancel = new System.Windows.Forms.Button();
        public string Action = "";
        /// <summary>
        /// The progress-bar lambdas read these fields when they run on the UI thread, not when the
        /// report is made. TransEND_DAY sets numerator to 0 and denominator to the number of days
        /// to write.
        /// </summary>
        public int numerator;
        public int denominator;
        /// <summary>
        /// Set by TransEND_DAY, which sets it true only after the commit. The completion handler
        /// uses it to choose between the error path and the success path.
        /// </summary>
        public bool bolDone;

        /// <summary>
        /// Both buttons start disabled, and the bar range starts at 0 to 100 until TransEND_DAY
        /// sets the real day count.
        /// </summary>
        public ClassDbEndDay1()
        {
            senderOK.Enabled = false;
            senderCancel.Enabled = false;

            numerator = 0;
            denominator = 100;
            // This must be true, or each ReportProgress call in TransEND_DAY throws
            // InvalidOperationException.
            bgwork.WorkerReportsProgress = true;
            bgwork.DoWork += new System.ComponentModel.DoWorkEventHandler(bgwork_DoWork);
            bgwork.ProgressChanged +=
                new System.ComponentModel.ProgressChangedEventHandler(bgwork_ProgressChanged);
            bgwork.RunWorkerCompleted +=
                new System.ComponentModel.RunWorkerCompletedEventHandler(bgwork_RunWorkerCompleted);

            senderCount.Text = "";
        }

        ~ClassDbEndDay1()
        {
        }

        /// <summary>
        /// Runs after DoWork ends, including when TransEND_DAY has rethrown an error. In that case
        /// bolDone is still false, so the error branch shows the message saved in strError.
        /// </summary>
        void bgwork_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            System.Threading.Thread.Sleep(10);

            // On failure the OK button stays disabled and Cancel is enabled so the user can leave.
            // The progress label keeps its last text while the table name is cleared.
            if (!bolDone)
            {
                strTableName = "";
                senderOK.Enabled = false;
                senderCancel.Enabled = true;

                MessageBox.Show(ClassDbEndDay1.strError, "Insert Data", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                senderOK.Enabled = false;
                senderCancel.Enabled = true;
                // On success the same Cancel button is relabelled so it reads as a way to close
                // after the work is done.
                senderCancel.Text = "Close";
            }
        }

        /// <summary>
        /// The worker raises this for each ReportProgress call. ProgressPercentage carries the
        /// zero-based day index, or the full day count from the final report, rather than a
        /// percentage. Both buttons stay disabled while reports keep arriving.
        /// </summary>
        void bgwork_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            endTime = DateTime.Now;
            senderOK.Enabled = false;
            senderCancel.Enabled = false;

            // BeginInvoke queues the update to the bar's own thread without waiting. Because of
            // that, numerator and denominator are read when the lambda runs, which may be after
            // later reports.
            senderProgressBar.BeginInvoke((Action)(() =>
            {
                // A bar already at Maximum with numerator 0 is reset to Value 0 and Maximum equal
                // to denominator, ready for a new run. For example, a zero-day run leaves Minimum,
                // Maximum and Value all at 0, so the next report takes this path.
                if (senderProgressBar.Value == senderProgressBar.Maximum)
                {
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
                    // The range becomes numerator to denominator, which is 0 to the day count in
                    // this class. For a 5-day run the reports 0, 0, 1, 2, 3, 4 and then 5 move the
                    // bar to full on the last report.
                    senderProgressBar.Step = 1;
                    senderProgressBar.Minimum = numerator;
                    senderProgressBar.Maximum = denominator;
                    // Guards a range where the minimum would exceed the maximum by pinning the
                    // value to denominator.
                    if (numerator > denominator)
                    {
                        senderProgressBar.Value = denominator;
                    }
                    else
                    {
                        // Setting Value outside Minimum to Maximum throws
                        // ArgumentOutOfRangeException. The catch turns any such report into a
                        // value of 0 instead of letting it escape the UI callback.
                        try
                        {
                            senderProgressBar.Value = e.ProgressPercentage;
                        }
                        catch (Exception ex)
                        {
                            string strErr = ex.Message;
                            senderProgressBar.Value = 0;
                        }
                    }
                }
            }));
            // Numbers use the "#,##0" pattern with the current culture's grouping. For example,
            // table BalanceSheet, a report of 3 and a denominator of 5 give "[BalanceSheet] 3 of 5
            // Days.".
            senderCount.BeginInvoke((Action)(() =>
            {
                senderCount.Text = "[" + strTableName + "] " + string.Format("{0:#,##0}", e.ProgressPercentage) + " of " + string.Format("{0:#,##0}", denominator) + " Days.";
            }));
            TimeSpan totalTime = endTime.Subtract(startTime);
        }

        /// <summary>
        /// Runs on a worker thread. Any exception TransEND_DAY throws ends this handler and is
        /// handed by the worker to the completion handler.
        /// </summary>
        void bgwork_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            startTime = DateTime.Now;
            bolDone = false;
            // The result only mirrors what TransEND_DAY already sets on bolDone. A failing call
            // throws before this assignment, which leaves the false set just above.
            bolDone = TransEND_DAY(ComCode, TxnDate, Authorizer, AuthDate, AuthStatus);
        }

        /// <summary>
        /// Closes every day from the day after the latest saved balance up to and including
        /// dtTxndate. The start point is found in this order: a row that already exists for
        /// dtTxndate plus one day, then the latest BalanceSheet row plus one day, then the earliest
        /// PaymentTracking value date. Only strComcode and dtTxndate are used from the parameters.
        /// The account comes from the ComAccount field. Returns true only after the commit. Any
        /// failure rolls back every day and rethrows.
        /// </summary>
        public bool TransEND_DAY(string strComcode, DateTime dtTxndate, string strZauthorizer, DateTime dtZauthdate, string strZauthstatus)
        {
            // The account is taken once here for every query. Each inserted row instead reads
            // ComAccount again when the day is built.
            string strComaccount = ComAccount;

            bool functionReturnValue = false;
            // Cleared at the start of the run, so a message left from an earlier run is not shown
            // for this one.
            ClassDbEndDay1.strError = "";

            strTableName = "BalanceSheet";
            // These six running totals carry a day's closing values into the next day. A
            // zBalancedate still at MinValue means no start day was found.
            DateTime zBalancedate = DateTime.MinValue;
            int zOnhandtotal = 0;
            decimal zOnhandamount = 0;
            int zBalancetotal = 0;
            decimal zBalanceamount = 0;
            int zEndingtotal = 0;
            decimal zEndingamount = 0;

            OleDbCommand oCommand = new OleDbCommand();
            OleDbTransaction oTrans = null;
            oCommand.Connection = dlConnect;

            try
            {
                // Reading ConnectionString rebuilds it from the static settings and refreshes the
                // cache that Connection() uses. The connection is closed in finally, so the same
                // instance can open it again on a later run.
                dlConnect.ConnectionString = ConnectionString;
                dlConnect.Open();
                // Every query and insert below runs inside this one ReadCommitted transaction.
                // OleDb rejects a command on a connection with a pending transaction unless the
                // command's Transaction is set, which is why oCommand carries it.
                oTrans = dlConnect.BeginTransaction(IsolationLevel.ReadCommitted);
                oCommand.Transaction = oTrans;
                oCommand.Connection = dlConnect;
                oCommand.Transaction = oTrans;
                oCommand.CommandType = CommandType.Text;

                DataTable dt = new DataTable();
                DataTable dtTracking = new DataTable();

                // Looks for a row that already exists for the target date. The following query
                // chooses where to start from depending on whether this finds one.
                oCommand.CommandText = "SELECT * FROM [BalanceSheet] WHERE [COMcode] = @1 AND [DebitAccount] = @2 AND [BalanceDate] = @3";
                oCommand.Parameters.Clear();
                // OleDb binds parameters by position, not by name. The order of the AddWithValue
                // calls must match the order of the @ placeholders in the SQL, here and in every
                // query below.
                oCommand.Parameters.AddWithValue("@1", strComcode);
                oCommand.Parameters.AddWithValue("@2", strComaccount);
                // Dates are compared and stored as "yyyy-MM-dd" text formatted with
                // frmMain.cultureERA. Every query and the insert use the same format and culture,
                // and they have to stay in step to match each other.
                oCommand.Parameters.AddWithValue("@3", dtTxndate.ToString("yyyy-MM-dd", frmMain.cultureERA));
                dlAdapter = new OleDbDataAdapter();
                dlAdapter.SelectCommand = oCommand;
                dt.Clear();
                dlAdapter.Fill(dt);

                // Set only when a matching row has a non-null ID. A matching row with a null ID
                // leaves this false, so the latest-row lookup below still runs.
                bool blnDupp = false;
                // If a row already exists for dtTxndate, that day is closed: zBalancedate becomes
                // the day after it and the later lookup is skipped, so no day is written again.
                if (dt.Rows.Count > 0)
                {
                    for (int i = 0; i <= dt.Rows.Count - 1; i++)
                    {
                        DataRow dr = dt.Rows[i];
                        if (dr["ID"] != DBNull.Value)
                        {
                            long zId = Convert.ToInt64(dr["ID"].ToString());
                            blnDupp = true;
                        }
                        if (dr["BalanceDate"] != DBNull.Value)
                        {
                            // When several rows match, each later row overwrites these values, so
                            // the last row read supplies the start date and the opening totals.
                            zBalancedate = Convert.ToDateTime(dr["BalanceDate"].ToString()).AddDays(1);
                        }
                        if (dr["BalanceTotal"] != DBNull.Value)
                        {
                            zBalancetotal = Convert.ToInt32(dr["BalanceTotal"].ToString());
                        }
                        if (dr["BalanceAmount"] != DBNull.Value)
                        {
                            zBalanceamount = Convert.ToDecimal(dr["BalanceAmount"].ToString());
                        }
                        if (dr["OnHandTotal"] != DBNull.Value)
                        {
                            zOnhandtotal = Convert.ToInt32(dr["OnHandTotal"].ToString());
                        }
                        if (dr["OnHandAmount"] != DBNull.Value)
                        {
                            zOnhandamount = Convert.ToDecimal(dr["OnHandAmount"].ToString());
                        }
                        if (dr["EndingBalanceTotal"] != DBNull.Value)
                        {
                            zEndingtotal = Convert.ToInt32(dr["EndingBalanceTotal"].ToString());
                        }
                        if (dr["EndingBalanceAmount"] != DBNull.Value)
                        {
                            zEndingamount = Convert.ToDecimal(dr["EndingBalanceAmount"].ToString());
                        }
                    }
                }
                else
                {
                    // Used only when the target date has no row. The earliest tracked payment
                    // gives a first start day, and the latest saved balance, if there is one,
                    // replaces it below.
                    oCommand.CommandText = "SELECT TOP 1  * FROM [PaymentTracking] WHERE [ComCode] = @1 AND [DebitAccount] = @2 ORDER BY [ValueDate] ASC";
                    oCommand.Parameters.Clear();
                    oCommand.Parameters.AddWithValue("@1", strComcode);
                    oCommand.Parameters.AddWithValue("@2", strComaccount);
                    dlAdapter = new OleDbDataAdapter();
                    dlAdapter.SelectCommand = oCommand;
                    dtTracking.Clear();
                    dlAdapter.Fill(dtTracking);

                    if (dtTracking.Rows.Count > 0)
                    {
                        int i = 0;
                        foreach (DataRow dr in dtTracking.Rows)
                        {
                            i = i + 1;
                            if (i == 1)
                            {
                                // The column is read by position. Only the first row is used even
                                // if more come back. This date is the start itself, not the day
                                // after, because no balance exists for it yet. A null value here
                                // throws and the whole run rolls back.
                                zBalancedate = Convert.ToDateTime(dr[4]);
                            }
                        }
                    }
                }

                // Skipped when the target day already exists. Otherwise the newest BalanceSheet
                // row for the account, if there is one, overrides both the tracking start date and
                // the zero opening totals.
                if (!blnDupp)
                {
                    oCommand.CommandText = "SELECT * FROM [BalanceSheet] WHERE [COMcode] = @1 AND [DebitAccount] = @2 ORDER BY [BalanceDate] DESC";
                    oCommand.Parameters.Clear();
                    oCommand.Parameters.AddWithValue("@1", strComcode);
                    oCommand.Parameters.AddWithValue("@2", strComaccount);
                    dlAdapter = new OleDbDataAdapter();
                    dlAdapter.SelectCommand = oCommand;
                    dt.Clear();
                    dlAdapter.Fill(dt);

                    if (dt.Rows.Count > 0)
                    {
                        int i = 0;
                        foreach (DataRow dr in dt.Rows)
                        {
                            i = i + 1;
                            if (i == 1)
                            {
                                // These values are read by column position rather than by name,
                                // unlike the duplicate branch above. Reordering the BalanceSheet
                                // columns changes which values are carried forward.
                                zBalancedate = Convert.ToDateTime(dr[3]).AddDays(1);
                                zBalancetotal = Convert.ToInt32(dr[24]);
                                zBalanceamount = Convert.ToDecimal(dr[25]);
                                zOnhandtotal = Convert.ToInt32(dr[34]);
                                zOnhandamount = Convert.ToDecimal(dr[35]);
                                zEndingtotal = Convert.ToInt32(dr[38]);
                                zEndingamount = Convert.ToDecimal(dr[39]);
                            }
                        }
                    }
                }

                // numerator stays 0 for the whole run, so the progress bar's Minimum is 0.
                numerator = 0;
                denominator = 0;
                // This count includes both end dates. Example: start on the 10th with dtTxndate on
                // the 14th gives (14 - 10) + 1 = 5 days and 5 inserted rows. If dtTxndate is
                // earlier than the start, or no start was found (no saved balance and no tracked
                // payment), the count is 0, no rows are written, and the empty transaction still
                // commits.
                denominator = zBalancedate == DateTime.MinValue ? 0 : Math.Max((dtTxndate - zBalancedate).Days + 1, 0);
                int day = 0;
                // The first report, with index 0, comes before any insert so the progress bar
                // picks up the new range straight away.
                bgwork.ReportProgress(day);
                // Each pass writes exactly one row for one day. All the per-day totals are
                // declared inside the loop, so every day starts from zero except the six carried
                // values.
                for (day = 0; day < denominator; day++)
                {
                    string zDebitaccount = ComAccount;

                    // The day index is added to the start date, so a run from the 10th over 5 days
                    // writes the 10th through the 14th in that order.
                    DateTime zValuedate = zBalancedate.AddDays(day);

                    int zPaytotal = 0;
                    decimal zPayamount = 0;
                    int zBnttotal = 0;
                    decimal zBntamount = 0;
                    int zDcptotal = 0;
                    decimal zDcpamount = 0;
                    int zMcltotal = 0;
                    decimal zMclamount = 0;
                    int zPptotal = 0;
                    decimal zPpamount = 0;
                    int zChqtotal = 0;
                    decimal zChqamount = 0;
                    int zChqctotal = 0;
                    decimal zChqcamount = 0;
                    int zChqmtotal = 0;
                    decimal zChqmamount = 0;
                    int zChqptotal = 0;
                    decimal zChqpamount = 0;
                    int zChqstotal = 0;
                    decimal zChqsamount = 0;
                    int zPaidtotal = 0;
                    decimal zPaidamount = 0;
                    int zDeridtotal = 0;
                    decimal zDeridamount = 0;
                    int zChqrejtotal = 0;
                    decimal zChqrejamount = 0;
                    int zTrffailtotal = 0;
                    decimal zTrffailamount = 0;
                    int zCountpaidtotal = 0;
                    decimal zCountpaidamount = 0;

                    DataTable tBF = new DataTable();
                    // COUNT always returns one row. SUM is null when no payment matches, so the
                    // DBNull checks below leave the amount at 0 on an empty day.
                    oCommand.CommandText = "SELECT COUNT([ID]) AS TOTAL, SUM(PaymentAmount) AS AMOUNT FROM [PaymentStatus] WHERE [ComCode] = @1 AND [DebitAccount] = @2 AND [ValueDate] = @3";
                    oCommand.Parameters.Clear();
                    oCommand.Parameters.AddWithValue("@1", strComcode);
                    oCommand.Parameters.AddWithValue("@2", strComaccount);
                    oCommand.Parameters.AddWithValue("@3", zValuedate.ToString("yyyy-MM-dd", frmMain.cultureERA));
                    dlAdapter = new OleDbDataAdapter();
                    dlAdapter.SelectCommand = oCommand;
                    tBF.Clear();
                    dlAdapter.Fill(tBF);
                    if (tBF.Rows.Count > 0)
                    {
                        foreach (DataRow dr in tBF.Rows)
                        {
                            if (dr[0] != DBNull.Value)
                            {
                                // Counts are converted to 16-bit integers. A count above 32,767
                                // throws OverflowException, which rolls back the whole run.
                                zPaytotal = Convert.ToInt16(dr[0]);
                            }
                            if (dr[1] != DBNull.Value)
                            {
                                zPayamount = Convert.ToDecimal(dr[1]);
                            }
                        }
                    }

                    tBF.Clear();
                    // The next four queries repeat this one for the product codes BNT, DCP, MCL
                    // and PPY. They differ only in the third parameter and in which total they
                    // fill.
                    oCommand.CommandText = "SELECT COUNT([ID]) AS TOTAL, SUM(PaymentAmount) AS AMOUNT FROM [PaymentStatus] WHERE [ComCode] = @1 AND [DebitAccount] = @2 AND [ProductCode] = @3 AND [ValueDate] = @4";
                    oCommand.Parameters.Clear();
                    oCommand.Parameters.AddWithValue("@1", strComcode);
                    oCommand.Parameters.AddWithValue("@2", strComaccount);
                    oCommand.Parameters.AddWithValue("@3", "BNT");
                    oCommand.Parameters.AddWithValue("@4", zValuedate.ToString("yyyy-MM-dd", frmMain.cultureERA));
                    dlAdapter = new OleDbDataAdapter();
                    dlAdapter.SelectCommand = oCommand;
                    tBF.Clear();
                    dlAdapter.Fill(tBF);
                    if (tBF.Rows.Count > 0)
                    {
                        foreach (DataRow dr in tBF.Rows)
                        {
                            if (dr[0] != DBNull.Value)
                            {
                                zBnttotal = Convert.ToInt16(dr[0]);
                            }
                            if (dr[1] != DBNull.Value)
                            {
                                zBntamount = Convert.ToDecimal(dr[1]);
                            }
                        }
                    }

                    tBF.Clear();
                    oCommand.CommandText = "SELECT COUNT([ID]) AS TOTAL, SUM(PaymentAmount) AS AMOUNT FROM [PaymentStatus] WHERE [ComCode] = @1 AND [DebitAccount] = @2 AND [ProductCode] = @3 AND [ValueDate] = @4";
                    oCommand.Parameters.Clear();
                    oCommand.Parameters.AddWithValue("@1", strComcode);
                    oCommand.Parameters.AddWithValue("@2", strComaccount);
                    oCommand.Parameters.AddWithValue("@3", "DCP");
                    oCommand.Parameters.AddWithValue("@4", zValuedate.ToString("yyyy-MM-dd", frmMain.cultureERA));
                    dlAdapter = new OleDbDataAdapter();
                    dlAdapter.SelectCommand = oCommand;
                    tBF.Clear();
                    dlAdapter.Fill(tBF);
                    if (tBF.Rows.Count > 0)
                    {
                        foreach (DataRow dr in tBF.Rows)
                        {
                            if (dr[0] != DBNull.Value)
                            {
                                zDcptotal = Convert.ToInt16(dr[0]);
                            }
                            if (dr[1] != DBNull.Value)
                            {
                                zDcpamount = Convert.ToDecimal(dr[1]);
                            }
                        }
                    }

                    tBF.Clear();
                    oCommand.CommandText = "SELECT COUNT([ID]) AS TOTAL, SUM(PaymentAmount) AS AMOUNT FROM [PaymentStatus] WHERE [ComCode] = @1 AND [DebitAccount] = @2 AND [ProductCode] = @3 AND [ValueDate] = @4";
                    oCommand.Parameters.Clear();
                    oCommand.Parameters.AddWithValue("@1", strComcode);
                    oCommand.Parameters.AddWithValue("@2", strComaccount);
                    oCommand.Parameters.AddWithValue("@3", "MCL");
                    oCommand.Parameters.AddWithValue("@4", zValuedate.ToString("yyyy-MM-dd", frmMain.cultureERA));
                    dlAdapter = new OleDbDataAdapter();
                    dlAdapter.SelectCommand = oCommand;
                    tBF.Clear();
                    dlAdapter.Fill(tBF);
                    if (tBF.Rows.Count > 0)
                    {
                        foreach (DataRow dr in tBF.Rows)
                        {
                            if (dr[0] != DBNull.Value)
                            {
                                zMcltotal = Convert.ToInt16(dr[0]);
                            }
                            if (dr[1] != DBNull.Value)
                            {
                                zMclamount = Convert.ToDecimal(dr[1]);
                            }
                        }
                    }

                    tBF.Clear();
                    oCommand.CommandText = "SELECT COUNT([ID]) AS TOTAL, SUM(PaymentAmount) AS AMOUNT FROM [PaymentStatus] WHERE [ComCode] = @1 AND [DebitAccount] = @2 AND [ProductCode] = @3 AND [ValueDate] = @4";
                    oCommand.Parameters.Clear();
                    oCommand.Parameters.AddWithValue("@1", strComcode);
                    oCommand.Parameters.AddWithValue("@2", strComaccount);
                    oCommand.Parameters.AddWithValue("@3", "PPY");
                    oCommand.Parameters.AddWithValue("@4", zValuedate.ToString("yyyy-MM-dd", frmMain.cultureERA));
                    dlAdapter = new OleDbDataAdapter();
                    dlAdapter.SelectCommand = oCommand;
                    tBF.Clear();
                    dlAdapter.Fill(tBF);
                    if (tBF.Rows.Count > 0)
                    {
                        foreach (DataRow dr in tBF.Rows)
                        {
                            if (dr[0] != DBNull.Value)
                            {
                                zPptotal = Convert.ToInt16(dr[0]);
                            }
                            if (dr[1] != DBNull.Value)
                            {
                                zPpamount = Convert.ToDecimal(dr[1]);
                            }
                        }
                    }

                    tBF.Clear();
                    // These four codes are the cheque products, and the later cheque queries
                    // repeat the same OR list. Changing that set means changing it in every one of
                    // those queries.
                    oCommand.CommandText = "SELECT COUNT([ID]) AS TOTAL, SUM(PaymentAmount) AS AMOUNT FROM [PaymentStatus] WHERE [ComCode] = @1 AND [DebitAccount] = @2 AND ([ProductCode] = 'MCP' OR [ProductCode] = 'DDP' OR [ProductCode] = 'XMQ' OR [ProductCode] = 'XDQ') AND [ValueDate] = @3";
                    oCommand.Parameters.Clear();
                    oCommand.Parameters.AddWithValue("@1", strComcode);
                    oCommand.Parameters.AddWithValue("@2", strComaccount);
                    oCommand.Parameters.AddWithValue("@3", zValuedate.ToString("yyyy-MM-dd", frmMain.cultureERA));
                    dlAdapter = new OleDbDataAdapter();
                    dlAdapter.SelectCommand = oCommand;
                    tBF.Clear();
                    dlAdapter.Fill(tBF);
                    if (tBF.Rows.Count > 0)
                    {
                        foreach (DataRow dr in tBF.Rows)
                        {
                            if (dr[0] != DBNull.Value)
                            {
                                zChqtotal = Convert.ToInt16(dr[0]);
                            }
                            if (dr[1] != DBNull.Value)
                            {
                                zChqamount = Convert.ToDecimal(dr[1]);
                            }
                        }
                    }

                    tBF.Clear();
                    // The next four queries split the cheque figures by DeliveryMode C, M, P and
                    // S, in that order, which the delivered figure further down depends on.
                    oCommand.CommandText = "SELECT COUNT([ID]) AS TOTAL, SUM(PaymentAmount) AS AMOUNT FROM [PaymentStatus] WHERE [ComCode] = @1 AND [DebitAccount] = @2 AND ([ProductCode] = 'MCP' OR [ProductCode] = 'DDP' OR [ProductCode] = 'XMQ' OR [ProductCode] = 'XDQ') AND [DeliveryMode] = @3 AND [ValueDate] = @4";
                    oCommand.Parameters.Clear();
                    oCommand.Parameters.AddWithValue("@1", strComcode);
                    oCommand.Parameters.AddWithValue("@2", strComaccount);
                    oCommand.Parameters.AddWithValue("@3", "C");
                    oCommand.Parameters.AddWithValue("@4", zValuedate.ToString("yyyy-MM-dd", frmMain.cultureERA));
                    dlAdapter = new OleDbDataAdapter();
                    dlAdapter.SelectCommand = oCommand;
                    tBF.Clear();
                    dlAdapter.Fill(tBF);
                    if (tBF.Rows.Count > 0)
                    {
                        foreach (DataRow dr in tBF.Rows)
                        {
                            if (dr[0] != DBNull.Value)
                            {
                                zChqctotal = Convert.ToInt16(dr[0]);
                            }
                            if (dr[1] != DBNull.Value)
                            {
                                zChqcamount = Convert.ToDecimal(dr[1]);
                            }
                        }
                    }

                    tBF.Clear();
                    oCommand.CommandText = "SELECT COUNT([ID]) AS TOTAL, SUM(PaymentAmount) AS AMOUNT FROM [PaymentStatus] WHERE [ComCode] = @1 AND [DebitAccount] = @2 AND ([ProductCode] = 'MCP' OR [ProductCode] = 'DDP' OR [ProductCode] = 'XMQ' OR [ProductCode] = 'XDQ') AND [DeliveryMode] = @3 AND [ValueDate] = @4";
                    oCommand.Parameters.Clear();
                    oCommand.Parameters.AddWithValue("@1", strComcode);
                    oCommand.Parameters.AddWithValue("@2", strComaccount);
                    oCommand.Parameters.AddWithValue("@3", "M");
                    oCommand.Parameters.AddWithValue("@4", zValuedate.ToString("yyyy-MM-dd", frmMain.cultureERA));
                    dlAdapter = new OleDbDataAdapter();
                    dlAdapter.SelectCommand = oCommand;
                    tBF.Clear();
                    dlAdapter.Fill(tBF);
                    if (tBF.Rows.Count > 0)
                    {
                        foreach (DataRow dr in tBF.Rows)
                        {
                            if (dr[0] != DBNull.Value)
                            {
                                zChqmtotal = Convert.ToInt16(dr[0]);
                            }
                            if (dr[1] != DBNull.Value)
                            {
                                zChqmamount = Convert.ToDecimal(dr[1]);
                            }
                        }
                    }

                    tBF.Clear();
                    oCommand.CommandText = "SELECT COUNT([ID]) AS TOTAL, SUM(PaymentAmount) AS AMOUNT FROM [PaymentStatus] WHERE [ComCode] = @1 AND [DebitAccount] = @2 AND ([ProductCode] = 'MCP' OR [ProductCode] = 'DDP' OR [ProductCode] = 'XMQ' OR [ProductCode] = 'XDQ') AND [DeliveryMode] = @3 AND [ValueDate] = @4";
                    oCommand.Parameters.Clear();
                    oCommand.Parameters.AddWithValue("@1", strComcode);
                    oCommand.Parameters.AddWithValue("@2", strComaccount);
                    oCommand.Parameters.AddWithValue("@3", "P");
                    oCommand.Parameters.AddWithValue("@4", zValuedate.ToString("yyyy-MM-dd", frmMain.cultureERA));
                    dlAdapter = new OleDbDataAdapter();
                    dlAdapter.SelectCommand = oCommand;
                    tBF.Clear();
                    dlAdapter.Fill(tBF);
                    if (tBF.Rows.Count > 0)
                    {
                        foreach (DataRow dr in tBF.Rows)
                        {
                            if (dr[0] != DBNull.Value)
                            {
                                zChqptotal = Convert.ToInt16(dr[0]);
                            }
                            if (dr[1] != DBNull.Value)
                            {
                                zChqpamount = Convert.ToDecimal(dr[1]);
                            }
                        }
                    }
                    tBF.Clear();
                    oCommand.CommandText = "SELECT COUNT([ID]) AS TOTAL, SUM(PaymentAmount) AS AMOUNT FROM [PaymentStatus] WHERE [ComCode] = @1 AND [DebitAccount] = @2 AND ([ProductCode] = 'MCP' OR [ProductCode] = 'DDP' OR [ProductCode] = 'XMQ' OR [ProductCode] = 'XDQ') AND [DeliveryMode] = @3 AND [ValueDate] = @4";
                    oCommand.Parameters.Clear();
                    oCommand.Parameters.AddWithValue("@1", strComcode);
                    oCommand.Parameters.AddWithValue("@2", strComaccount);
                    oCommand.Parameters.AddWithValue("@3", "S");
                    oCommand.Parameters.AddWithValue("@4", zValuedate.ToString("yyyy-MM-dd", frmMain.cultureERA));
                    dlAdapter = new OleDbDataAdapter();
                    dlAdapter.SelectCommand = oCommand;
                    tBF.Clear();
                    dlAdapter.Fill(tBF);
                    if (tBF.Rows.Count > 0)
                    {
                        foreach (DataRow dr in tBF.Rows)
                        {
                            if (dr[0] != DBNull.Value)
                            {
                                zChqstotal = Convert.ToInt16(dr[0]);
                            }
                            if (dr[1] != DBNull.Value)
                            {
                                zChqsamount = Convert.ToDecimal(dr[1]);
                            }
                        }
                    }

                    tBF.Clear();
                    // From here on the queries read PaymentTracking and match the day against
                    // LastupdateStatus instead of ValueDate, so they count status changes made on
                    // that day.
                    oCommand.CommandText = "SELECT COUNT([ID]) AS TOTAL, SUM(PaymentAmount) AS AMOUNT FROM [PaymentTracking] WHERE [ComCode] = @1 AND [DebitAccount] = @2 AND ([ProductCode] = 'MCP' OR [ProductCode] = 'DDP' OR [ProductCode] = 'XMQ' OR [ProductCode] = 'XDQ') AND [LastStatus] = @3 AND [LastupdateStatus] = @4";
                    oCommand.Parameters.Clear();
                    oCommand.Parameters.AddWithValue("@1", strComcode);
                    oCommand.Parameters.AddWithValue("@2", strComaccount);
                    oCommand.Parameters.AddWithValue("@3", "D");
                    oCommand.Parameters.AddWithValue("@4", zValuedate.ToString("yyyy-MM-dd", frmMain.cultureERA));
                    dlAdapter = new OleDbDataAdapter();
                    dlAdapter.SelectCommand = oCommand;
                    tBF.Clear();
                    dlAdapter.Fill(tBF);
                    if (tBF.Rows.Count > 0)
                    {
                        foreach (DataRow dr in tBF.Rows)
                        {
                            if (dr[0] != DBNull.Value)
                            {
                                // The delivered figure adds that day's M and P delivery-mode
                                // cheques to the tracked items whose status changed to D. It runs
                                // after the M and P queries, which it needs. The amount adds them
                                // too on a day with no D, whose sum is null.
                                zDeridtotal = Convert.ToInt16(dr[0]) + zChqmtotal + zChqptotal;
                            }
                            zDeridamount = (dr[1] != DBNull.Value ? Convert.ToDecimal(dr[1]) : 0) + zChqmamount + zChqpamount;
                        }
                    }

                    tBF.Clear();
                    // Any of the four statuses S, R, C or E counts toward the rejected total,
                    // which is later subtracted from EndingBalance.
                    oCommand.CommandText = "SELECT COUNT([ID]) AS TOTAL, SUM(PaymentAmount) AS AMOUNT FROM [PaymentTracking] WHERE [ComCode] = @1 AND [DebitAccount] = @2 AND ([ProductCode] = 'MCP' OR [ProductCode] = 'DDP' OR [ProductCode] = 'XMQ' OR [ProductCode] = 'XDQ') AND ([LastStatus] = 'S' OR [LastStatus] = 'R' OR [LastStatus] = 'C' OR [LastStatus] = 'E') AND [LastupdateStatus] = @3";
                    oCommand.Parameters.Clear();
                    oCommand.Parameters.AddWithValue("@1", strComcode);
                    oCommand.Parameters.AddWithValue("@2", strComaccount);
                    oCommand.Parameters.AddWithValue("@3", zValuedate.ToString("yyyy-MM-dd", frmMain.cultureERA));
                    dlAdapter = new OleDbDataAdapter();
                    dlAdapter.SelectCommand = oCommand;
                    tBF.Clear();
                    dlAdapter.Fill(tBF);
                    if (tBF.Rows.Count > 0)
                    {
                        foreach (DataRow dr in tBF.Rows)
                        {
                            if (dr[0] != DBNull.Value)
                            {
                                zChqrejtotal = Convert.ToInt16(dr[0]);
                            }
                            if (dr[1] != DBNull.Value)
                            {
                                zChqrejamount = Convert.ToDecimal(dr[1]);
                            }
                        }
                    }

                    tBF.Clear();
                    // Covers the four non-cheque products whose status changed to F (failed) on
                    // this day.
                    oCommand.CommandText = "SELECT COUNT([ID]) AS TOTAL, SUM(PaymentAmount) AS AMOUNT FROM [PaymentTracking] WHERE [ComCode] = @1 AND [DebitAccount] = @2 AND ([ProductCode] = 'BNT' OR [ProductCode] = 'DCP' OR [ProductCode] = 'MCL' OR [ProductCode] = 'PPY') AND [LastStatus] = @3 AND [LastupdateStatus] = @4";
                    oCommand.Parameters.Clear();
                    oCommand.Parameters.AddWithValue("@1", strComcode);
                    oCommand.Parameters.AddWithValue("@2", strComaccount);
                    oCommand.Parameters.AddWithValue("@3", "F");
                    oCommand.Parameters.AddWithValue("@4", zValuedate.ToString("yyyy-MM-dd", frmMain.cultureERA));
                    dlAdapter = new OleDbDataAdapter();
                    dlAdapter.SelectCommand = oCommand;
                    tBF.Clear();
                    dlAdapter.Fill(tBF);
                    if (tBF.Rows.Count > 0)
                    {
                        foreach (DataRow dr in tBF.Rows)
                        {
                            if (dr[0] != DBNull.Value)
                            {
                                zTrffailtotal = Convert.ToInt16(dr[0]);
                            }
                            if (dr[1] != DBNull.Value)
                            {
                                zTrffailamount = Convert.ToDecimal(dr[1]);
                            }
                        }
                    }

                    tBF.Clear();
                    // Counts cheques with delivery mode C whose status became D on this day. The
                    // result is subtracted from the OnHand figure below.
                    oCommand.CommandText = "SELECT COUNT([ID]) AS TOTAL, SUM(PaymentAmount) AS AMOUNT FROM [PaymentTracking] WHERE [ComCode] = @1 AND [DebitAccount] = @2 AND ([ProductCode] = 'MCP' OR [ProductCode] = 'DDP' OR [ProductCode] = 'XMQ' OR [ProductCode] = 'XDQ') AND [DeliveryMode] = @3 AND [LastStatus] = @4 AND [LastupdateStatus] = @5";
                    oCommand.Parameters.Clear();
                    oCommand.Parameters.AddWithValue("@1", strComcode);
                    oCommand.Parameters.AddWithValue("@2", strComaccount);
                    oCommand.Parameters.AddWithValue("@3", "C");
                    oCommand.Parameters.AddWithValue("@4", "D");
                    oCommand.Parameters.AddWithValue("@5", zValuedate.ToString("yyyy-MM-dd", frmMain.cultureERA));
                    dlAdapter = new OleDbDataAdapter();
                    dlAdapter.SelectCommand = oCommand;
                    tBF.Clear();
                    dlAdapter.Fill(tBF);
                    if (tBF.Rows.Count > 0)
                    {
                        foreach (DataRow dr in tBF.Rows)
                        {
                            if (dr[0] != DBNull.Value)
                            {
                                zCountpaidtotal = Convert.ToInt16(dr[0]);
                            }
                            if (dr[1] != DBNull.Value)
                            {
                                zCountpaidamount = Convert.ToDecimal(dr[1]);
                            }
                        }
                    }

                    tBF.Clear();
                    oCommand.CommandText = "SELECT COUNT([ID]) AS TOTAL, SUM(PaymentAmount) AS AMOUNT FROM [PaymentTracking] WHERE [ComCode] = @1 AND [DebitAccount] = @2 AND ([ProductCode] = 'MCP' OR [ProductCode] = 'DDP' OR [ProductCode] = 'XMQ' OR [ProductCode] = 'XDQ') AND [LastStatus] = @3 AND [LastupdateStatus] = @4";
                    oCommand.Parameters.Clear();
                    oCommand.Parameters.AddWithValue("@1", strComcode);
                    oCommand.Parameters.AddWithValue("@2", strComaccount);
                    oCommand.Parameters.AddWithValue("@3", "P");
                    oCommand.Parameters.AddWithValue("@4", zValuedate.ToString("yyyy-MM-dd", frmMain.cultureERA));
                    dlAdapter = new OleDbDataAdapter();
                    dlAdapter.SelectCommand = oCommand;
                    tBF.Clear();
                    dlAdapter.Fill(tBF);
                    if (tBF.Rows.Count > 0)
                    {
                        foreach (DataRow dr in tBF.Rows)
                        {
                            if (dr[0] != DBNull.Value)
                            {
                                zPaidtotal = Convert.ToInt16(dr[0]);
                            }
                            if (dr[1] != DBNull.Value)
                            {
                                zPaidamount = Convert.ToDecimal(dr[1]);
                            }
                        }
                    }

                    // The running balance grows only by delivery-mode C cheques. For example, a
                    // previous BalanceTotal of 10 plus 3 such cheques gives 13.
                    int zBaltotal = zBalancetotal + zChqctotal;
                    decimal zBalamount = zBalanceamount + zChqcamount;
                    // This value is written to the OnHandTotal and OnHandAmount columns. For
                    // example, a previous on-hand count of 7, plus 3 C cheques, minus 2 counted as
                    // paid, gives 8.
                    int zEndtotal = zOnhandtotal + zChqctotal - zCountpaidtotal;
                    decimal zEndamount = zOnhandamount + zChqcamount - zCountpaidamount;
                    // This value is written to the EndingBalanceTotal and EndingBalanceAmount
                    // columns. For example, a previous ending count of 20, plus 5 cheques, minus 4
                    // paid and 1 rejected, gives 20.
                    int zOhtotal = zEndingtotal + zChqtotal - zPaidtotal - zChqrejtotal;
                    decimal zOhamount = zEndingamount + zChqamount - zPaidamount - zChqrejamount;

                    // Thirty-nine columns match thirty-nine positional parameters. Adding or
                    // moving a column means changing the column list, the VALUES list and the
                    // AddWithValue sequence together.
                    oCommand.CommandText = "INSERT INTO [BalanceSheet] ([COMcode], [DebitAccount], [BalanceDate], [PayTotal], [PayAmount], [BNTTotal], [BNTAmount], [DCPTotal], [DCPAmount], [MCLTotal], [MCLAmount], [PPTotal], [PPAmount], [CHQTotal], [CHQAmount], [CHQcTotal], [CHQcAmount], [CHQmTotal], [CHQmAmount], [CHQpTotal], [CHQpAmount], [CHQsTotal], [CHQsAmount], [BalanceTotal], [BalanceAmount], [DeliveryTotal], [DeliveryAmount], [PaidTotal], [PaidAmount], [CHQrejectTotal], [CHQrejectAmount], [TRFfailTotal], [TRFfailAmount], [CountPaidTotal], [CountPaidAmount], [OnHandTotal], [OnHandAmount], [EndingBalanceTotal], [EndingBalanceAmount]) "
                        + "VALUES (@1, @2, @3, @4, @5, @6, @7, @8, @9, @10, @11, @12, @13, @14, @15, @16, @17, @18, @19, @20, @21, @22, @23, @24, @25, @26, @27, @28, @29, @30, @31, @32, @33, @34, @35, @36, @37, @38, @39)";
                    oCommand.Parameters.Clear();
                    oCommand.Parameters.AddWithValue("@1", strComcode);
                    oCommand.Parameters.AddWithValue("@2", zDebitaccount);
                    oCommand.Parameters.AddWithValue("@3", zValuedate.ToString("yyyy-MM-dd", frmMain.cultureERA));
                    oCommand.Parameters.AddWithValue("@4", zPaytotal);
                    oCommand.Parameters.AddWithValue("@5", zPayamount);
                    oCommand.Parameters.AddWithValue("@6", zBnttotal);
                    oCommand.Parameters.AddWithValue("@7", zBntamount);
                    oCommand.Parameters.AddWithValue("@8", zDcptotal);
                    oCommand.Parameters.AddWithValue("@9", zDcpamount);
                    oCommand.Parameters.AddWithValue("@10", zMcltotal);
                    oCommand.Parameters.AddWithValue("@11", zMclamount);
                    oCommand.Parameters.AddWithValue("@12", zPptotal);
                    oCommand.Parameters.AddWithValue("@13", zPpamount);
                    oCommand.Parameters.AddWithValue("@14", zChqtotal);
                    oCommand.Parameters.AddWithValue("@15", zChqamount);
                    oCommand.Parameters.AddWithValue("@16", zChqctotal);
                    oCommand.Parameters.AddWithValue("@17", zChqcamount);
                    oCommand.Parameters.AddWithValue("@18", zChqmtotal);
                    oCommand.Parameters.AddWithValue("@19", zChqmamount);
                    oCommand.Parameters.AddWithValue("@20", zChqptotal);
                    oCommand.Parameters.AddWithValue("@21", zChqpamount);
                    oCommand.Parameters.AddWithValue("@22", zChqstotal);
                    oCommand.Parameters.AddWithValue("@23", zChqsamount);
                    oCommand.Parameters.AddWithValue("@24", zBaltotal);
                    oCommand.Parameters.AddWithValue("@25", zBalamount);
                    oCommand.Parameters.AddWithValue("@26", zDeridtotal);
                    oCommand.Parameters.AddWithValue("@27", zDeridamount);
                    oCommand.Parameters.AddWithValue("@28", zPaidtotal);
                    oCommand.Parameters.AddWithValue("@29", zPaidamount);
                    oCommand.Parameters.AddWithValue("@30", zChqrejtotal);
                    oCommand.Parameters.AddWithValue("@31", zChqrejamount);
                    oCommand.Parameters.AddWithValue("@32", zTrffailtotal);
                    oCommand.Parameters.AddWithValue("@33", zTrffailamount);
                    oCommand.Parameters.AddWithValue("@34", zCountpaidtotal);
                    oCommand.Parameters.AddWithValue("@35", zCountpaidamount);
                    oCommand.Parameters.AddWithValue("@36", zEndtotal);
                    oCommand.Parameters.AddWithValue("@37", zEndamount);
                    oCommand.Parameters.AddWithValue("@38", zOhtotal);
                    oCommand.Parameters.AddWithValue("@39", zOhamount);
                    // Runs inside the transaction, so the row only becomes permanent at the
                    // commit. A failure on any day undoes every earlier day of this run.
                    oCommand.ExecuteNonQuery();

                    // Carries today's closing values into the next day. Without this step every
                    // day would restart from the opening row instead of chaining.
                    zBalancetotal = zBaltotal;
                    zBalanceamount = zBalamount;
                    zOnhandtotal = zEndtotal;
                    zOnhandamount = zEndamount;
                    zEndingtotal = zOhtotal;
                    zEndingamount = zOhamount;

                    // Reports the zero-based index of the day just written. After the last day of
                    // a 5-day run this is 4, and the finally block then reports 5.
                    bgwork.ReportProgress(day);
                }

                // Commits all the inserted days together. Only after this do the return value and
                // bolDone become true.
                oTrans.Commit();
                functionReturnValue = true;
                bolDone = true;
            }

            catch (Exception ex)
            {
                // Saves the message in the static field for the completion handler before rolling
                // back.
                ClassDbEndDay1.strError = ex.Message;
                bolDone = false;
                try
                {
                    // If the failure happened before BeginTransaction, oTrans is still null, so
                    // this call throws. That exception then leaves the method in place of the
                    // first one, while strError still holds the first message.
                    oTrans.Rollback();
                }
                catch
                {
                    throw;
                }
                // Rethrows, so a failed run never returns false. DoWork passes the exception on to
                // the worker.
                throw;
            }

            finally
            {
                // Runs on both success and failure, so the label and bar always receive the full
                // day count as the last report. The connection is then closed, which ends any
                // transaction left open.
                bgwork.ReportProgress(denominator);
                dlConnect.Close();
            }
            // Only reached when the try block finished, so this always returns true.
            return functionReturnValue;
        }
    }
}
