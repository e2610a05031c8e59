/*
 * Imports the rows of a DataSet's first table into the BC table of a Jet or ACE OLE DB database,
 * running on a BackgroundWorker and reporting per-row progress to WinForms controls. Static
 * settings set through SetConfig build the connection string that both the static Connection
 * helper and the instance import use. A caller fills dsSource and the authorization fields,
 * assigns its own progress bars, labels and buttons, then starts bgwork. DoWork calls InsertBC,
 * which handles each row for the logged-on company inside one transaction: it inserts a new
 * record, overwrites a stored one with an older or lower-ranked status, or leaves it alone.
 * ProgressChanged moves the row bar and label, and RunWorkerCompleted sets the buttons or shows
 * the collected error text.
 */
using System;
using System.Data.OleDb;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;
using System.Globalization;
using S1.Business;


namespace EldaNex
{
    /// <summary>
    /// Each instance handles one import run with its own connection, lookup table and UI
    /// references. The connection settings and strError are static, so every instance shares them.
    /// </summary>
    class ClassDbInsert2
    {
        /// <summary>
        /// Recreated for each duplicate check in InsertBC and given the shared myCommand as its
        /// SelectCommand.
        /// </summary>
        private OleDbDataAdapter dlAdapter;
        /// <summary>
        /// Minimum and Maximum for the table progress bar, used when Action is READTABLE.
        /// </summary>
        public int numeratorTABLE;
        public int denominatorTABLE;
        /// <summary>
        /// Minimum and Maximum for the row bar. InsertBC sets the numerator to 0 and the
        /// denominator to the source row count, so a 250-row table gives a bar running from 0 to
        /// 250.
        /// </summary>
        public int numeratorROW;
        public int denominatorROW;
        private CultureInfo culture = new CultureInfo("en-US");
        /// <summary>
        /// Opened at the start of InsertBC and closed in its finally block; it carries the
        /// transaction for every command in a run.
        /// </summary>
        private OleDbConnection dlConnect = new OleDbConnection();
        /// <summary>
        /// Holds the matches from the duplicate check. It is cleared before each Fill so one row's
        /// matches never mix with the previous row's.
        /// </summary>
        private DataTable dlDataTable = new DataTable();
        /// <summary>
        /// The connection settings are static, so every instance and the static Connection helper
        /// see the last values set.
        /// </summary>
        private static string _Provider;
        public static string Provider
        {
            get { return ClassDbInsert2._Provider; }
            set { ClassDbInsert2._Provider = value; }
        }
        private static bool _WinAuthen = false;
        public static bool WinAuthen
        {
            get { return ClassDbInsert2._WinAuthen; }
            set { ClassDbInsert2._WinAuthen = value; }
        }
        private static string _Server;
        public static string Server
        {
            get { return ClassDbInsert2._Server; }
            set { ClassDbInsert2._Server = value; }
        }
        private static string _DataBase;
        public static string DataBase
        {
            get { return ClassDbInsert2._DataBase; }
            set { ClassDbInsert2._DataBase = value; }
        }
        private static string _UserId;
        public static string UserId
        {
            get { return ClassDbInsert2._UserId; }
            set { ClassDbInsert2._UserId = value; }
        }
        private static string _Password;
        public static string Password
        {
            get { return ClassDbInsert2._Password; }
            set { ClassDbInsert2._Password = value; }
        }
        /// <summary>
        /// Stores every setting and returns the freshly built connection string. Calling it also
        /// refreshes the cached _ConnectionString that Connection() reads.
        /// </summary>
        public static string SetConfig(string provider, bool winAuthen, string server, string database, string user, string password)
        {
            ClassDbInsert2._Provider = provider;
            ClassDbInsert2._WinAuthen = winAuthen;
            ClassDbInsert2._Server = server;
            ClassDbInsert2._DataBase = database;
            ClassDbInsert2._UserId = user;
            ClassDbInsert2._Password = password;
            return ConnectionString;
        }
        /// <summary>
        /// Filled only by the ConnectionString getter, so it stays null until SetConfig or the
        /// getter has run.
        /// </summary>
        private static string _ConnectionString;
        public static string ConnectionString
        {
            // Data Source is Server and DataBase joined with nothing in between, so Server must
            // end with a path separator: Server C:\data\ and DataBase bc.mdb give Data
            // Source=C:\data\bc.mdb. Any provider name other than the two listed falls back to Jet
            // 4.0.
            get
            {
                switch (_Provider)
                {
                    case "Microsoft.Jet.OLEDB.4.0":
                        _ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;" + "Data Source=" + _Server + _DataBase + ";Jet OLEDB:Database Password=" + _Password + ";";
                        break;
                    case "Microsoft.ACE.OLEDB.12.0":
                        _ConnectionString = "Provider=Microsoft.ACE.OLEDB.12.0;" + "Data Source=" + _Server + _DataBase + ";Jet OLEDB:Database Password=" + _Password + ";";
                        break;
                    default:
                        _ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;" + "Data Source=" + _Server + _DataBase + ";Jet OLEDB:Database Password=" + _Password + ";";
                        break;
                }
                return _ConnectionString;
            }
        }
        /// <summary>
        /// Returns a new, open connection built from the cached string, so SetConfig or a read of
        /// ConnectionString must come first. The caller owns the returned connection and must close
        /// it; a failure in Open propagates unchanged.
        /// </summary>
        public static OleDbConnection Connection()
        {
            OleDbConnection vConnection = new OleDbConnection();
            try
            {
                vConnection.ConnectionString = _ConnectionString;
                vConnection.Open();
            }
            catch
            {
                throw;
            }
            return vConnection;
        }
        /// <summary>
        /// InsertBC reads source rows from the first table, by column position 0 through 20.
        /// </summary>
        public DataSet dsSource = new DataSet("DataSetName");
        public string strTableName = "";
        public string ComCode = "";
        /// <summary>
        /// DoWork passes these fields into InsertBC. Authorizer, AuthDate and AuthStatus are
        /// written to every inserted or updated record, so an unset AuthDate is stored as
        /// 0001-01-01 00:00:00.
        /// </summary>
        public DateTime TxnDate = DateTime.MinValue;
        public string Authorizer = "";
        public DateTime AuthDate = DateTime.MinValue;
        public string AuthStatus = "";
        public string dataSource = "";
        /// <summary>
        /// startTime is stamped when DoWork begins and endTime at each progress report.
        /// </summary>
        private DateTime startTime = DateTime.Now;
        private DateTime endTime = DateTime.Now;
        /// <summary>
        /// Runs the import off the UI thread. Its handlers are attached in the constructor, so
        /// callers only need to start it.
        /// </summary>
        public BackgroundWorker bgwork = new BackgroundWorker();
        /// <summary>
        /// These default controls belong to no form, so callers assign the form's own bars, labels
        /// and buttons. ProgressChanged calls BeginInvoke on them, which needs a control whose
        /// window handle has been created.
        /// </summary>
        public ProgressBar senderProgressBarTable = new ProgressBar();
        public ProgressBar senderProgressBarRow = new ProgressBar();
        public System.Windows.Forms.Label senderCountTable = new System.Windows.Forms.Label();
        public System.Windows.Forms.Label senderCountRow = new System.Windows.Forms.Label();
        public System.Windows.Forms.Label senderTimeSpanTable = new System.Windows.Forms.Label();
        public System.Windows.Forms.Label senderTimeSpanRow = new System.Windows.Forms.Label();
        public System.Windows.Forms.Button senderOK = new System.Windows.Forms.Button();
        public System.Windows.Forms.Button senderCancel = new System.Windows.Forms.Button();
        /// <summary>
        /// Selects which bar and label ProgressChanged updates; InsertBC sets READROW before every
        /// report.
        /// </summary>
        public string Action = "";
        /// <summary>
        /// Static, so the error text from a failed run is visible to every instance. InsertBC
        /// empties it when a run starts and appends one line when the run fails.
        /// </summary>
        public static string strError;
        /// <summary>
        /// True when the last run committed or no run has started. RunWorkerCompleted shows
        /// strError when it is false.
        /// </summary>
        public bool bolDone = true;

        /// <summary>
        /// The buttons stay disabled until RunWorkerCompleted enables Cancel. WorkerReportsProgress
        /// must be true, or each ReportProgress call in InsertBC throws InvalidOperationException.
        /// </summary>
        public ClassDbInsert2()
        {
            senderOK.Enabled = false;
            senderCancel.Enabled = false;
            this.numeratorROW = 0;
            this.denominatorROW = 100;

            bgwork.WorkerReportsProgress = true;
            bgwork.DoWork += new DoWorkEventHandler(bgwork_DoWork);
            bgwork.ProgressChanged += new ProgressChangedEventHandler(bgwork_ProgressChanged);
            bgwork.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgwork_RunWorkerCompleted);
        }
        ~ClassDbInsert2()
        {
        }
        /// <summary>
        /// Runs after DoWork ends. DoWork catches every exception, so success or failure reaches
        /// this handler only through bolDone. On success Cancel becomes a Close button; on failure
        /// the table name is cleared and the collected strError is shown, after DoWork has already
        /// shown the raw message.
        /// </summary>
        private void bgwork_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            System.Threading.Thread.Sleep(10);

            if (bolDone == true)
            {
                senderOK.Enabled = false;
                senderCancel.Enabled = true;
                senderCancel.Text = "Close";
            }
            else 
            {
                strTableName = "";
                this.senderOK.Enabled = false;
                this.senderCancel.Enabled = true;
                MessageBox.Show(strError, "Insert Data", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
        }
        /// <summary>
        /// Raised for each ReportProgress call, where e.ProgressPercentage carries a row or table
        /// count, not a percentage. Both buttons are disabled on every report, so they stay off
        /// until RunWorkerCompleted.
        /// </summary>
        private void bgwork_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            endTime = DateTime.Now;

            senderOK.Enabled = false;
            senderCancel.Enabled = false;

            if (this.Action == "READTABLE")
            {
                // If the bar already sits at Maximum, a zero numerator restarts it at 0 with the
                // current denominator; otherwise the bar stays full. In every other case the range
                // is reset to numerator through denominator and the reported count becomes the
                // value.
                this.senderProgressBarTable.BeginInvoke(new System.Action(() =>
                {
                    if (this.senderProgressBarTable.Value == this.senderProgressBarTable.Maximum)
                    {
                        if (this.numeratorTABLE == 0)
                        {
                            this.senderProgressBarTable.Value = this.numeratorTABLE;
                            this.senderProgressBarTable.Maximum = denominatorTABLE;
                        }
                        else 
                        {
                            this.senderProgressBarTable.Value = this.senderProgressBarTable.Maximum;
                        }
                    }
                    else
                    {
                        this.senderProgressBarTable.Step = 1;
                        this.senderProgressBarTable.Minimum = this.numeratorTABLE;
                        this.senderProgressBarTable.Maximum = this.denominatorTABLE;
                        // A count above the denominator pins the bar at its maximum.
                        if (this.numeratorTABLE > this.denominatorTABLE)
                        {
                            this.senderProgressBarTable.Value = this.denominatorTABLE;
                        }
                        else
                        {
                            // A value outside Minimum to Maximum makes ProgressBar throw
                            // ArgumentOutOfRangeException, which is caught here before the bar is
                            // set to 0.
                            try
                            {
                                this.senderProgressBarTable.Value = e.ProgressPercentage;
                            }
                            catch (Exception err)
                            {
                                string strValue = err.Message;
                                this.senderProgressBarTable.Value = 0;
                            }
                        }
                    }
                }));
                this.senderCountTable.BeginInvoke(new System.Action(() =>
                {
                    // The format groups thousands, so 1234 shows as 1,234 under an en-US culture.
                    this.senderCountTable.Text = "[" + this.strTableName + "] " + String.Format("{0:#,##0}", e.ProgressPercentage) + " of " + String.Format("{0:#,##0}", this.denominatorTABLE) + " tables.";
                }));
                endTime.Subtract(startTime);
            }
            else if (this.Action == "READROW" ) 
            {
                // Follows the same rules as the table bar. With 250 rows the range is 0 to 250 and
                // the bar ends at 250. Because numeratorROW stays 0, the first report of a later
                // run finds the bar full and restarts it at 0.
                this.senderProgressBarRow.BeginInvoke(new System.Action(() =>
                {
                    if (this.senderProgressBarRow.Value == this.senderProgressBarRow.Maximum)
                    {
                        if (this.numeratorROW == 0)
                        {
                            this.senderProgressBarRow.Value = this.numeratorROW;
                            this.senderProgressBarRow.Maximum = denominatorROW;
                        }
                        else
                        {
                            this.senderProgressBarRow.Value = this.senderProgressBarRow.Maximum;
                        }
                    }
                    else
                    {
                        this.senderProgressBarRow.Step = 1;
                        this.senderProgressBarRow.Minimum = this.numeratorROW;
                        this.senderProgressBarRow.Maximum = this.denominatorROW;
                        if (this.numeratorROW > this.denominatorROW)
                        {
                            this.senderProgressBarRow.Value = this.denominatorROW;
                        }
                        else
                        {

                            try
                            {
                                this.senderProgressBarRow.Value = e.ProgressPercentage;
                            }
                            catch (Exception err)
                            {
                                string strValue = err.Message;
                                this.senderProgressBarRow.Value = 0;
                            }
                        }
                    }
                }));
                // Shows text such as [BC] 3 of 250 rows.
                this.senderCountRow.BeginInvoke(new System.Action(() =>
                {
                    this.senderCountRow.Text = "[" + this.strTableName + "] " + String.Format("{0:#,##0}", e.ProgressPercentage) + " of " + String.Format("{0:#,##0}", this.denominatorROW) + " rows.";
                }));
                endTime.Subtract(startTime);
            }
        }
        /// <summary>
        /// startTime is stamped and bolDone cleared before the import. strSource is fixed to BC, so
        /// InsertBC is always the work done. Any exception that InsertBC rethrows is shown here in
        /// a message box on the worker thread and does not reach RunWorkerCompleted as an error.
        /// </summary>
        private void bgwork_DoWork(object sender, DoWorkEventArgs e)
        {
            startTime = DateTime.Now;

            bolDone = false;
            try
            {
                string strSource = "BC";
                switch (strSource.ToUpper())
                {
                    case "BC":
                        InsertBC(this.dsSource, this.ComCode, this.TxnDate, this.Authorizer, this.AuthDate, this.AuthStatus);
                        break;
                }
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Writes every row of source's first table to BC inside one ReadCommitted transaction on
        /// dlConnect and commits only after the last row. Any exception rolls back the whole batch,
        /// records the table and row in strError and is rethrown to DoWork.
        /// </summary>
        private void InsertBC(DataSet source, string strComcode, DateTime dtTxndate, string strZauthorizer, DateTime dtZauthdate, string strZauthstatus)
        {
            bolDone = true;
            strError = "";
            strTableName = "BC";
            OleDbCommand myCommand = new OleDbCommand();
            OleDbTransaction transaction = null;
            myCommand.Connection = dlConnect;
            int x = 0;
            try
            {
                dlConnect.ConnectionString = ConnectionString;
                dlConnect.Open();

                // One transaction spans the duplicate SELECTs and every write. OleDb requires a
                // command on a connection with a pending transaction to carry that transaction, so
                // myCommand gets it before its first use.
                transaction = dlConnect.BeginTransaction(System.Data.IsolationLevel.ReadCommitted);
                myCommand.Transaction = transaction;
                myCommand.Connection = dlConnect;
                myCommand.Transaction = transaction;
                myCommand.CommandType = System.Data.CommandType.Text;

                // The counters are reset on each run, so a reused instance starts its bar from
                // zero.
                numeratorROW = 0;
                denominatorROW = 0;
                x = 0;

                // The row bar range becomes 0 to the row count. An empty table gives 0 to 0, skips
                // the loop and commits an empty transaction.
                denominatorROW = source.Tables[0].Rows.Count;

                // This report before the loop sets the row bar's range before any row is read.
                Action = "READROW";
                bgwork.ReportProgress(x);

                // x counts the rows started. Each row reports x, increments it and reports again
                // at its end, so row 3 reports 2 and then 3.
                foreach (DataRow oRow in source.Tables[0].Rows)
                {
                    Action = "READROW";
                    bgwork.ReportProgress(x);
                    x++;

                    // Columns are read by position. Convert.ToInt64, ToDecimal and ToDateTime
                    // throw on DBNull, so a null in column 0, 6, 7, 9, 14 or 19 fails the row and
                    // rolls back the whole batch. A null string column becomes empty text.
                    long m_RecNo2 = System.Convert.ToInt64(oRow[0]);
                    string m_ComCode = (oRow[1]).ToString();
                    string m_CHEQUE_No = (oRow[2]).ToString();
                    string m_CHEQUE_Bank = (oRow[3]).ToString();
                    string m_CHEQUE_Branch = (oRow[4]).ToString();
                    string m_CHEQUE_Account = (oRow[5]).ToString();
                    decimal m_CHEQUE_Amt = System.Convert.ToDecimal(oRow[6]);
                    DateTime m_CHEQUE_Date = System.Convert.ToDateTime(oRow[7]);
                    string m_CHEQUE_Status = (oRow[8]).ToString();
                    DateTime m_CHEQUE_Status_Date = System.Convert.ToDateTime(oRow[9]);
                    string m_VOUCHER_REF = (oRow[10]).ToString();
                    string m_DEPOSIT_Bank = (oRow[11]).ToString();
                    string m_DEPOSIT_Branch = (oRow[12]).ToString();
                    string m_DEPOSIT_Account = (oRow[13]).ToString();
                    DateTime m_DEBIT_DATE = System.Convert.ToDateTime(oRow[14]);
                    string m_Clearing_Branch = (oRow[15]).ToString();
                    string m_PICKUP_Branch = (oRow[16]).ToString();
                    string m_Remark = (oRow[17]).ToString();
                    string m_Memo = (oRow[18]).ToString();
                    DateTime m_zMakeDate = System.Convert.ToDateTime(oRow[19]);
                    string m_TypeCode = (oRow[20]).ToString();

                    // Every stored record gets the logged-on user from frmMain, the current time
                    // and status A as its maker fields.
                    string m_zMaker = frmMain.LogOnName;
                    DateTime m_zMakeDate2 = System.DateTime.Now;
                    string m_zMakeStatus = "A";

                    // The company code from column 1 is replaced by the COMcode of the first
                    // account matching the deposit bank, branch and account, when that lookup
                    // returns a row whose code is not null.
                    S1.Business.blCOMACCOUNT blCOMACCOUNT = new S1.Business.blCOMACCOUNT();
                    DataTable dtCOMACCOUNT = new DataTable();
                    dtCOMACCOUNT = blCOMACCOUNT.SelectByPkJoinCompany(m_DEPOSIT_Bank, m_DEPOSIT_Branch, m_DEPOSIT_Account);
                    if (dtCOMACCOUNT.Rows.Count > 0)
                    {
                        DataRow drCOMACCOUNT;
                        drCOMACCOUNT = dtCOMACCOUNT.Rows[0];
                        if (drCOMACCOUNT["COMcode"] != System.DBNull.Value)
                        {
                            m_ComCode = drCOMACCOUNT["COMcode"].ToString();
                        }
                    }

                    // Rows whose resolved company code is blank, or differs from
                    // frmMain.CompanyCode, are skipped without any write, though their progress is
                    // still reported.
                    if (m_ComCode.Trim() != "")
                    {
                        if (m_ComCode == frmMain.CompanyCode)
                        {
                            bool goodToGo = true;
                            string dup_CHEQUE_Status = "";
                            DateTime dup_CHEQUE_Status_Date = System.DateTime.MinValue;
                            //................Check duplicate     
                            myCommand.CommandText = "SELECT * FROM [BC] WHERE [ComCode] = @1 AND [CHEQUE_No] = @2 AND [CHEQUE_Bank] = @3 AND [CHEQUE_Branch] = @4 AND [CHEQUE_Account] = @5 AND [CHEQUE_Date] = @6";
                            // A record counts as a duplicate when company, cheque number, bank,
                            // branch, account and cheque date all match. OleDb binds parameters by
                            // position, so the @ names only need to be added in order.
                            myCommand.Parameters.Clear();
                            myCommand.Parameters.AddWithValue("@1", m_ComCode);
                            myCommand.Parameters.AddWithValue("@2", m_CHEQUE_No);
                            myCommand.Parameters.AddWithValue("@3", m_CHEQUE_Bank);
                            myCommand.Parameters.AddWithValue("@4", m_CHEQUE_Branch);
                            myCommand.Parameters.AddWithValue("@5", m_CHEQUE_Account);
                            myCommand.Parameters.AddWithValue("@6", m_CHEQUE_Date);

                            // dlAdapter reuses myCommand, so the SELECT runs inside the open
                            // transaction and also finds rows this batch inserted earlier.
                            dlAdapter = new OleDbDataAdapter();
                            dlAdapter.SelectCommand = myCommand;
                            dlDataTable.Clear();
                            dlAdapter.Fill(dlDataTable);

                            long m_RecNo = 0;
                            // With several matches, the loop keeps the last row's RecNo, status
                            // and status date. A null stored status date leaves
                            // dup_CHEQUE_Status_Date at MinValue, so any real incoming date counts
                            // as later.
                            if (dlDataTable.Rows.Count > 0)
                            {
                                goodToGo = false;
                                for (int i = 0; i <= dlDataTable.Rows.Count - 1; i++)
                                {
                                    DataRow row = dlDataTable.Rows[i];
                                    if (row["RecNo"] != DBNull.Value)
                                    {
                                        m_RecNo = System.Convert.ToInt64(row["RecNo"].ToString());
                                    }
                                    if (row["CHEQUE_Status"] != DBNull.Value)
                                    {
                                        dup_CHEQUE_Status = (row["CHEQUE_Status"].ToString());
                                    }
                                    if (row["CHEQUE_Status_Date"] != DBNull.Value)
                                    {
                                        dup_CHEQUE_Status_Date = System.Convert.ToDateTime(row["CHEQUE_Status_Date"].ToString());
                                    }
                                }
                            }
                            else
                            {
                                goodToGo = true;
                            }
                            // No match means insert. A match with an older stored status date is
                            // overwritten. On the same date, the record is overwritten only when
                            // the stored status has a higher GiveWeight than the incoming one.
                            // Every other case leaves the stored record untouched.
                            if (goodToGo == true)
                            {
                                // Dates go in as text: cheque, status and debit dates as
                                // yyyy-MM-dd, and the maker and authorization stamps as yyyy-MM-dd
                                // HH:mm:ss. Any time part on the three cheque dates is therefore
                                // not stored.
                                myCommand.CommandText = "INSERT INTO [BC] ([ComCode], [CHEQUE_No], [CHEQUE_Bank], [CHEQUE_Branch], [CHEQUE_Account], [CHEQUE_Amt], [CHEQUE_Date], [CHEQUE_Status], [CHEQUE_Status_Date], [VOUCHER_REF], [DEPOSIT_Bank], [DEPOSIT_Branch], [DEPOSIT_Account], [DEBIT_DATE], [Clearing_Branch], [PICKUP_Branch], [Remark], [zMaker], [zMakeDate], [zMakeStatus], [zAuthorizer], [zAuthDate], [zAuthStatus]) VALUES (@1, @2, @3, @4, @5, @6, @7, @8, @9, @10, @11, @12, @13, @14, @15, @16, @17, @18, @19, @20, @21, @22, @23)";

                                myCommand.Parameters.Clear();
                                myCommand.Parameters.AddWithValue("@1", m_ComCode);
                                myCommand.Parameters.AddWithValue("@2", m_CHEQUE_No);
                                myCommand.Parameters.AddWithValue("@3", m_CHEQUE_Bank);
                                myCommand.Parameters.AddWithValue("@4", m_CHEQUE_Branch);
                                myCommand.Parameters.AddWithValue("@5", m_CHEQUE_Account);
                                myCommand.Parameters.AddWithValue("@6", m_CHEQUE_Amt);
                                myCommand.Parameters.AddWithValue("@7", m_CHEQUE_Date.ToString("yyyy-MM-dd"));
                                myCommand.Parameters.AddWithValue("@8", m_CHEQUE_Status);
                                myCommand.Parameters.AddWithValue("@9", m_CHEQUE_Status_Date.ToString("yyyy-MM-dd"));
                                myCommand.Parameters.AddWithValue("@10", m_VOUCHER_REF);
                                myCommand.Parameters.AddWithValue("@11", m_DEPOSIT_Bank);
                                myCommand.Parameters.AddWithValue("@12", m_DEPOSIT_Branch);
                                myCommand.Parameters.AddWithValue("@13", m_DEPOSIT_Account);
                                myCommand.Parameters.AddWithValue("@14", m_DEBIT_DATE.ToString("yyyy-MM-dd"));
                                myCommand.Parameters.AddWithValue("@15", m_Clearing_Branch);
                                myCommand.Parameters.AddWithValue("@16", m_PICKUP_Branch);
                                myCommand.Parameters.AddWithValue("@17", m_Remark);
                                myCommand.Parameters.AddWithValue("@18", m_zMaker);
                                myCommand.Parameters.AddWithValue("@19", m_zMakeDate2.ToString("yyyy-MM-dd HH:mm:ss"));
                                myCommand.Parameters.AddWithValue("@20", m_zMakeStatus);
                                myCommand.Parameters.AddWithValue("@21", strZauthorizer);
                                myCommand.Parameters.AddWithValue("@22", dtZauthdate.ToString("yyyy-MM-dd HH:mm:ss"));
                                myCommand.Parameters.AddWithValue("@23", strZauthstatus);

                                myCommand.ExecuteNonQuery();
                            }
                            else if (m_CHEQUE_Status_Date > dup_CHEQUE_Status_Date)
                            {
                                myCommand.CommandText = "UPDATE [BC] SET [ComCode] = @1 , [CHEQUE_No] = @2 , [CHEQUE_Bank] = @3 , [CHEQUE_Branch] = @4 , [CHEQUE_Account] = @5 , [CHEQUE_Amt] = @6 , [CHEQUE_Date] = @7 , [CHEQUE_Status] = @8 , [CHEQUE_Status_Date] = @9 , [VOUCHER_REF] = @10 , [DEPOSIT_Bank] = @11 , [DEPOSIT_Branch] = @12 , [DEPOSIT_Account] = @13 , [DEBIT_DATE] = @14 , [Clearing_Branch] = @15 , [PICKUP_Branch] = @16 , [Remark] = @17 , [zMaker] = @18 , [zMakeDate] = @19 , [zMakeStatus] = @20 , [zAuthorizer] = @21 , [zAuthDate] = @22 , [zAuthStatus] = @23 WHERE [RecNo] = @25";
                                myCommand.Parameters.Clear();
                                myCommand.Parameters.AddWithValue("@1", m_ComCode);
                                myCommand.Parameters.AddWithValue("@2", m_CHEQUE_No);
                                myCommand.Parameters.AddWithValue("@3", m_CHEQUE_Bank);
                                myCommand.Parameters.AddWithValue("@4", m_CHEQUE_Branch);
                                myCommand.Parameters.AddWithValue("@5", m_CHEQUE_Account);
                                myCommand.Parameters.AddWithValue("@6", m_CHEQUE_Amt);
                                myCommand.Parameters.AddWithValue("@7", m_CHEQUE_Date.ToString("yyyy-MM-dd"));
                                myCommand.Parameters.AddWithValue("@8", m_CHEQUE_Status);
                                myCommand.Parameters.AddWithValue("@9", m_CHEQUE_Status_Date.ToString("yyyy-MM-dd"));
                                myCommand.Parameters.AddWithValue("@10", m_VOUCHER_REF);
                                myCommand.Parameters.AddWithValue("@11", m_DEPOSIT_Bank);
                                myCommand.Parameters.AddWithValue("@12", m_DEPOSIT_Branch);
                                myCommand.Parameters.AddWithValue("@13", m_DEPOSIT_Account);
                                myCommand.Parameters.AddWithValue("@14", m_DEBIT_DATE.ToString("yyyy-MM-dd"));
                                myCommand.Parameters.AddWithValue("@15", m_Clearing_Branch);
                                myCommand.Parameters.AddWithValue("@16", m_PICKUP_Branch);
                                myCommand.Parameters.AddWithValue("@17", m_Remark);
                                myCommand.Parameters.AddWithValue("@18", m_zMaker);
                                myCommand.Parameters.AddWithValue("@19", m_zMakeDate2.ToString("yyyy-MM-dd HH:mm:ss"));
                                myCommand.Parameters.AddWithValue("@20", m_zMakeStatus);
                                myCommand.Parameters.AddWithValue("@21", strZauthorizer);
                                myCommand.Parameters.AddWithValue("@22", dtZauthdate.ToString("yyyy-MM-dd HH:mm:ss"));
                                myCommand.Parameters.AddWithValue("@23", strZauthstatus);
                                myCommand.Parameters.AddWithValue("@24", m_RecNo);
                                myCommand.ExecuteNonQuery();
                            }
                            else if (m_CHEQUE_Status_Date == dup_CHEQUE_Status_Date && GiveWeight(dup_CHEQUE_Status) > GiveWeight(m_CHEQUE_Status))
                            {
                                myCommand.CommandText = "UPDATE [BC] SET [ComCode] = @1 , [CHEQUE_No] = @2 , [CHEQUE_Bank] = @3 , [CHEQUE_Branch] = @4 , [CHEQUE_Account] = @5 , [CHEQUE_Amt] = @6 , [CHEQUE_Date] = @7 , [CHEQUE_Status] = @8 , [CHEQUE_Status_Date] = @9 , [VOUCHER_REF] = @10 , [DEPOSIT_Bank] = @11 , [DEPOSIT_Branch] = @12 , [DEPOSIT_Account] = @13 , [DEBIT_DATE] = @14 , [Clearing_Branch] = @15 , [PICKUP_Branch] = @16 , [Remark] = @17 , [zMaker] = @18 , [zMakeDate] = @19 , [zMakeStatus] = @20 , [zAuthorizer] = @21 , [zAuthDate] = @22 , [zAuthStatus] = @23 WHERE [RecNo] = @25";
                                myCommand.Parameters.Clear();
                                myCommand.Parameters.AddWithValue("@1", m_ComCode);
                                myCommand.Parameters.AddWithValue("@2", m_CHEQUE_No);
                                myCommand.Parameters.AddWithValue("@3", m_CHEQUE_Bank);
                                myCommand.Parameters.AddWithValue("@4", m_CHEQUE_Branch);
                                myCommand.Parameters.AddWithValue("@5", m_CHEQUE_Account);
                                myCommand.Parameters.AddWithValue("@6", m_CHEQUE_Amt);
                                myCommand.Parameters.AddWithValue("@7", m_CHEQUE_Date.ToString("yyyy-MM-dd"));
                                myCommand.Parameters.AddWithValue("@8", m_CHEQUE_Status);
                                myCommand.Parameters.AddWithValue("@9", m_CHEQUE_Status_Date.ToString("yyyy-MM-dd"));
                                myCommand.Parameters.AddWithValue("@10", m_VOUCHER_REF);
                                myCommand.Parameters.AddWithValue("@11", m_DEPOSIT_Bank);
                                myCommand.Parameters.AddWithValue("@12", m_DEPOSIT_Branch);
                                myCommand.Parameters.AddWithValue("@13", m_DEPOSIT_Account);
                                myCommand.Parameters.AddWithValue("@14", m_DEBIT_DATE.ToString("yyyy-MM-dd"));
                                myCommand.Parameters.AddWithValue("@15", m_Clearing_Branch);
                                myCommand.Parameters.AddWithValue("@16", m_PICKUP_Branch);
                                myCommand.Parameters.AddWithValue("@17", m_Remark);
                                myCommand.Parameters.AddWithValue("@18", m_zMaker);
                                myCommand.Parameters.AddWithValue("@19", m_zMakeDate2.ToString("yyyy-MM-dd HH:mm:ss"));
                                myCommand.Parameters.AddWithValue("@20", m_zMakeStatus);
                                myCommand.Parameters.AddWithValue("@21", strZauthorizer);
                                myCommand.Parameters.AddWithValue("@22", dtZauthdate.ToString("yyyy-MM-dd HH:mm:ss"));
                                myCommand.Parameters.AddWithValue("@23", strZauthstatus);
                                myCommand.Parameters.AddWithValue("@24", m_RecNo);

                                myCommand.ExecuteNonQuery();
                            }
                        }
                    }

                    // The end-of-row report moves the bar to the count of rows finished.
                    Action = "READROW";
                    bgwork.ReportProgress(x);
               }
                // Commit runs only after every row has succeeded, and bolDone true tells
                // RunWorkerCompleted to show Close.
                transaction.Commit();
                bolDone = true;
            }
            catch (Exception er)
            {
                // x++ yields the current count, so a failure during the third row records row=3,
                // and a failure before the loop records row=0.
                string strEr = (er.Message);
                strError = strError + strTableName + " ,row=" + x++ + " => Error : \n\t" + strEr + "\n";
                bolDone = false;
                try
                {
                    // If Rollback itself fails, that exception is rethrown in place of the
                    // original one. Otherwise the original exception is rethrown to DoWork.
                    transaction.Rollback();
                    bolDone = false;
                }
                catch
                {
                    throw;
                }
                throw;
            }
            finally { dlConnect.Close(); }
        }

        /// <summary>
        /// Ranks status codes for the same-date case in InsertBC: 1 to 1, 4 to 2, 3 to 3, 7 to 4, 6
        /// to 5, 5 to 6, 2 to 7, 8 to 8, and anything else, empty text included, to 9. A stored
        /// record is replaced only when its rank is higher, so an incoming 1 displaces any other
        /// stored status on the same date.
        /// </summary>
        private int GiveWeight(string strStatus)
        {
            int x = 0;
            switch (strStatus)
            {
                case "1":
                    x = 1;
                    break;
                case "4":
                    x = 2;
                    break;
                case "3":
                    x = 3;
                    break;
                case "7":
                    x = 4;
                    break;
                case "6":
                    x = 5;
                    break;
                case "5":
                    x = 6;
                    break;
                case "2":
                    x = 7;
                    break;
                case "8":
                    x = 8;
                    break;
                default:
                    x = 9;
                    break;
            }
            return x;
        }
    }
}
