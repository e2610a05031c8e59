/*
 * Imports the rows of the first table in dsSource into payment-status records on a
 * BackgroundWorker thread and shows per-row progress on WinForms progress bars and labels. DoWork
 * always calls InsertDB. For each source row, InsertDB parses 21 columns by position and looks up
 * the existing payment-status row and any tracking rows by insurer code, account code, key code
 * and channel date. It then calls TransInsert or TransUpdate. Before each report it sets Action,
 * which tells ProgressChanged which bar and label to refresh. When the worker ends,
 * RunWorkerCompleted either turns Cancel into a Close button or shows the accumulated error text.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace EldaNex
{
    internal class ClassRead3Db
    {
        /// <summary>
        /// Lower and upper bounds used for the file, table and row bars. The worker thread writes
        /// the ROW pair, and the queued UI lambdas read whatever value these fields hold when they
        /// finally run, not the value at report time.
        /// </summary>
        public int numeratorFILE;
        public int denominatorFILE;
        public int numeratorTABLE;
        public int denominatorTABLE;
        public int numeratorROW;
        public int denominatorROW;

        private System.Globalization.CultureInfo culture =
            new System.Globalization.CultureInfo("en-US");

        /// <summary>
        /// Only Tables[0] is read, and its columns are read by position 0 to 20, so the column
        /// order of the source table must match the parsing in InsertDB.
        /// </summary>
        public DataSet dsSource = new DataSet("DataSetName");
        /// <summary>
        /// Shown in brackets in the table and row labels; InsertDB sets it to "PaymentStatus" and a
        /// failed run clears it.
        /// </summary>
        public string strTableName = "";
        public string ComCode = "";
        public string ComAccount = "";
        public string dataSource = "";

        private DateTime startTime = System.DateTime.Now;
        private DateTime endTime = System.DateTime.Now;

        /// <summary>
        /// WorkerReportsProgress is switched on in the constructor because ReportProgress throws
        /// InvalidOperationException otherwise.
        /// </summary>
        public System.ComponentModel.BackgroundWorker bgwork =
            new System.ComponentModel.BackgroundWorker();

        /// <summary>
        /// These start as new, unattached controls; the handlers update whatever control instances
        /// are assigned to these fields before the worker runs.
        /// </summary>
        public ProgressBar senderProgressBarFile = new ProgressBar();
        public ProgressBar senderProgressBarTable = new ProgressBar();
        public ProgressBar senderProgressBarRow = new ProgressBar();
        public Label senderCountFile = new Label();
        public Label senderCountTable = new Label();
        public Label senderCountRow = new Label();
        public Label senderTimeSpanFile = new Label();
        public Label senderTimeSpanTable = new Label();
        public Label senderTimeSpanRow = new Label();
        public Button senderOK = new Button();
        public Button senderCancel = new Button();

        /// <summary>
        /// Selects the branch in bgwork_ProgressChanged; InsertDB only ever sets "READROW".
        /// </summary>
        public string Action = "";
        /// <summary>
        /// Starts true and becomes false once any row fails or DoWork throws; RunWorkerCompleted
        /// uses it to choose between the Close button and the error dialog.
        /// </summary>
        public bool bolDone = true;
        /// <summary>
        /// Accumulates one "\r\n"-terminated line per failure for the frmMessage dialog.
        /// </summary>
        private string strError = "";

        public ClassRead3Db()
        {
            senderOK.Enabled = false;
            senderCancel.Enabled = false;

            // Row bounds default to 0..100 until InsertDB replaces the maximum with the source row
            // count.
            numeratorROW = 0;
            denominatorROW = 100;

            // The handlers are attached once here, so one instance must not be wired again or each
            // event would fire twice.
            bgwork.WorkerReportsProgress = true;
            bgwork.DoWork += bgwork_DoWork;
            bgwork.ProgressChanged += bgwork_ProgressChanged;
            bgwork.RunWorkerCompleted += bgwork_RunWorkerCompleted;
        }

        private void bgwork_RunWorkerCompleted(
            object sender,
            System.ComponentModel.RunWorkerCompletedEventArgs e
        )
        {
            System.Threading.Thread.Sleep(10);

            // e.Error is set only by exceptions that escape InsertDB, such as dsSource having no
            // tables; failures inside a single row are caught per row and are already in strError.
            if (e.Error != null)
            {
                bolDone = false;
                strError = strError + e.Error.Message + "\r\n";
            }

            // On success, Cancel is enabled and relabelled "Close", and OK stays disabled.
            if (bolDone)
            {
                senderOK.Enabled = false;
                senderCancel.Enabled = true;
                senderCancel.Text = "Close";
                return;
            }

            // On failure, the table name is cleared before a generic message box is shown,
            // followed by the detailed strError list in frmMessage.
            strTableName = "";
            senderOK.Enabled = false;
            senderCancel.Enabled = true;

            MessageBox.Show(
                "Invalid Data",
                "Insert Data",
                MessageBoxButtons.OK,
                MessageBoxIcon.Error
            );

            var frm = new frmMessage();
            frm.strTitle = "Invalid Data";
            frm.strMessages = strError;
            frm.ShowDialog();
        }

        private void bgwork_ProgressChanged(
            object sender,
            System.ComponentModel.ProgressChangedEventArgs e
        )
        {
            // Both buttons are disabled on every report, so they stay off for the whole run until
            // RunWorkerCompleted re-enables Cancel.
            endTime = System.DateTime.Now;

            senderOK.Enabled = false;
            senderCancel.Enabled = false;

            if (Action == "READFILE")
            {
                // BeginInvoke queues the update on the bar's thread without waiting, so the worker
                // carries on while the UI catches up.
                senderProgressBarFile.BeginInvoke(
                    (System.Action)(
                        () =>
                        {
                            // A full bar is treated as a new pass. When numeratorFILE is 0, the
                            // bar is reset and re-bounded; in this branch the next line then
                            // forces the value back to the new maximum, so the bar shows full.
                            if (senderProgressBarFile.Value == senderProgressBarFile.Maximum)
                            {
                                if (numeratorFILE == 0)
                                {
                                    senderProgressBarFile.Value = numeratorFILE;
                                    senderProgressBarFile.Maximum = denominatorFILE;
                                }
                                else
                                {
                                    senderProgressBarFile.Value = senderProgressBarFile.Maximum;
                                }
                                senderProgressBarFile.Value = senderProgressBarFile.Maximum;
                            }
                            else
                            {
                                senderProgressBarFile.Step = 1;
                                senderProgressBarFile.Minimum = numeratorFILE;
                                senderProgressBarFile.Maximum = denominatorFILE;
                                // If the bounds are inverted, the bar is pinned to the upper bound
                                // and the reported value is ignored.
                                if (numeratorFILE > denominatorFILE)
                                {
                                    senderProgressBarFile.Value = denominatorFILE;
                                    return;
                                }

                                try
                                {
                                    // ProgressBar.Value throws ArgumentOutOfRangeException for a
                                    // value outside Minimum..Maximum, and the catch then drops the
                                    // bar to 0.
                                    senderProgressBarFile.Value = e.ProgressPercentage;
                                }
                                catch (Exception ex)
                                {
                                    var strError = ex.Message;
                                    senderProgressBarFile.Value = 0;
                                }
                            }
                        }
                    )
                );

                senderCountFile.BeginInvoke(
                    (System.Action)
                        (
                            () =>
                            {
                                // {0:#,##0} groups digits, so 1234 of 5000 displays as "1,234 of
                                // 5,000 files."
                                senderCountFile.Text =
                                    string.Format("{0:#,##0}", e.ProgressPercentage)
                                    + " of "
                                    + string.Format("{0:#,##0}", denominatorFILE)
                                    + " files.";
                            }
                        )
                );

                var result = endTime.Subtract(startTime);
            }
            else if (Action == "READTABLE")
            {
                senderProgressBarTable.BeginInvoke(
                    (System.Action)(
                        () =>
                        {
                            // Same rule as the file bar, without the extra forced fill: at full, a
                            // zero numeratorTABLE resets the bar to 0 with the new maximum.
                            if (senderProgressBarTable.Value == senderProgressBarTable.Maximum)
                            {
                                if (numeratorTABLE == 0)
                                {
                                    senderProgressBarTable.Value = numeratorTABLE;
                                    senderProgressBarTable.Maximum = denominatorTABLE;
                                }
                                else
                                {
                                    senderProgressBarTable.Value = senderProgressBarTable.Maximum;
                                }
                            }
                            else
                            {
                                senderProgressBarTable.Step = 1;
                                senderProgressBarTable.Minimum = numeratorTABLE;
                                senderProgressBarTable.Maximum = denominatorTABLE;
                                if (numeratorTABLE > denominatorTABLE)
                                {
                                    senderProgressBarTable.Value = denominatorTABLE;
                                    return;
                                }

                                try
                                {
                                    senderProgressBarTable.Value = e.ProgressPercentage;
                                }
                                catch (Exception ex)
                                {
                                    var strError = ex.Message;
                                    senderProgressBarTable.Value = 0;
                                }
                            }
                        }
                    )
                );

                senderCountTable.BeginInvoke(
                    (System.Action)
                        (
                            () =>
                            {
                                // The text reads, for example, "[PaymentStatus] 12 of 40 tables.";
                                // strTableName is read when the lambda runs.
                                senderCountTable.Text =
                                    "["
                                    + strTableName
                                    + "] "
                                    + string.Format("{0:#,##0}", e.ProgressPercentage)
                                    + " of "
                                    + string.Format("{0:#,##0}", denominatorTABLE)
                                    + " tables.";
                            }
                        )
                );

                var result = endTime.Subtract(startTime);
            }
            else if (Action == "READROW")
            {
                senderProgressBarRow.BeginInvoke(
                    (System.Action)(
                        () =>
                        {
                            // A bar left full by an earlier run restarts at 0 with the current row
                            // count as maximum when numeratorROW is 0, which InsertDB always sets.
                            if (senderProgressBarRow.Value == senderProgressBarRow.Maximum)
                            {
                                if (numeratorROW == 0)
                                {
                                    senderProgressBarRow.Value = numeratorROW;
                                    senderProgressBarRow.Maximum = denominatorROW;
                                }
                                else
                                {
                                    senderProgressBarRow.Value = senderProgressBarRow.Maximum;
                                }
                            }
                            else
                            {
                                senderProgressBarRow.Step = 1;
                                senderProgressBarRow.Minimum = numeratorROW;
                                senderProgressBarRow.Maximum = denominatorROW;
                                // Cannot be true during InsertDB, because numeratorROW is 0 and
                                // the row count is never negative.
                                if (numeratorROW > denominatorROW)
                                {
                                    senderProgressBarRow.Value = denominatorROW;
                                    return;
                                }

                                try
                                {
                                    senderProgressBarRow.Value = e.ProgressPercentage;
                                }
                                catch (Exception ex)
                                {
                                    var strError = ex.Message;
                                    senderProgressBarRow.Value = 0;
                                }
                            }
                        }
                    )
                );

                senderCountRow.BeginInvoke(
                    (System.Action)
                        (
                            () =>
                            {
                                // With three source rows, the final report gives "[PaymentStatus]
                                // 3 of 3 rows."
                                senderCountRow.Text =
                                    "["
                                    + strTableName
                                    + "] "
                                    + string.Format("{0:#,##0}", e.ProgressPercentage)
                                    + " of "
                                    + string.Format("{0:#,##0}", denominatorROW)
                                    + " rows.";
                            }
                        )
                );

                var result = endTime.Subtract(startTime);
            }
        }

        private void bgwork_DoWork(
            object sender,
            System.ComponentModel.DoWorkEventArgs e
        )
        {
            startTime = System.DateTime.Now;
            // str is fixed to "DATABASE", so the switch always runs InsertDB.
            string str = "DATABASE";
            switch (str.ToUpper())
            {
                case "DATABASE":
                    InsertDB(dsSource);
                    break;
            }
        }

        private void InsertDB(DataSet source)
        {
            // Resetting the result flag and the error text here lets the same instance be run
            // again without earlier failures carrying over.
            bolDone = true;
            strError = "";

            strTableName = "PaymentStatus";
            var cls = new S1.Business.blPaymentStatus();
            DataTable dt = new DataTable();

            numeratorROW = 0;
            denominatorROW = 0;

            DataRow dr;
            int i = 0;

            // Throws IndexOutOfRangeException when the DataSet has no tables; that exception
            // escapes to RunWorkerCompleted as e.Error.
            denominatorROW = source.Tables[0].Rows.Count;
            Action = "READROW";
            // The first report (value 0) goes out before the loop, so an empty table still sizes
            // the bar to 0..0.
            bgwork.ReportProgress(i);

            // Each row reports twice: first the old count, then the new count from the finally
            // block. With 3 rows, the values sent are 0, 0,1, 1,2, 2,3, so the bar ends at the row
            // count even when rows fail.
            foreach (DataRow drIn in source.Tables[0].Rows)
            {
                Action = "READROW";
                bgwork.ReportProgress(i);
                i++;

                try
                {
                    // Convert.ToDateTime(string) and Convert.ToDecimal(string) parse with the
                    // current culture. A DBNull cell becomes "" and throws FormatException, which
                    // sends the row to the catch block.
                    var iLicenseNo = Convert.ToInt64(drIn[0]);
                    var strInsurerCode = drIn[1].ToString();
                    var strAccountCode = drIn[2].ToString();
                    var strKeyCode = drIn[3].ToString();
                    var dtChannelDate = Convert.ToDateTime(drIn[4].ToString());
                    var dtPremiumDate = Convert.ToDateTime(drIn[5].ToString());
                    var strNetProvinceCode = drIn[6].ToString();
                    var strCallCenterCode = drIn[7].ToString();
                    var strCallCenterAccount = drIn[8].ToString();
                    var strIDCard = drIn[9].ToString();
                    var decPremium = Convert.ToDecimal(drIn[10].ToString());
                    var strSubLicense = drIn[11].ToString();
                    var strMethod = drIn[12].ToString();
                    var strBillingNote = drIn[13].ToString();
                    var strPaymentStatus = drIn[14].ToString();
                    var strReasonPaymentFail = drIn[15].ToString();
                    var dtLastupDateReason = Convert.ToDateTime(drIn[16].ToString());
                    var strLinkedCode = drIn[17].ToString();
                    var dtLastupDateStatus = Convert.ToDateTime(drIn[18].ToString());
                    var strAdviceCode = drIn[19].ToString();
                    var strOviceAccount = drIn[20].ToString();

                    // The existing payment-status row is looked up with four keys: insurer code,
                    // account code, key code and channel date.
                    dt = ((S1.Business._blPaymentStatus)cls).SelectByPk(
                        strInsurerCode,
                        strAccountCode,
                        strKeyCode,
                        dtChannelDate
                    );

                    // idupdate stays 0 when no row matches or its ID is DBNull, and 0 is what
                    // chooses insert rather than update.
                    long idupdate = 0;
                    var bolDiff = false;
                    var dtLastupDate = System.DateTime.MinValue;
                    if (dt.Rows.Count > 0)
                    {
                        dr = dt.Rows[0];
                        if (dr["ID"] != DBNull.Value)
                        {
                            idupdate = Convert.ToInt64(dr["ID"].ToString());
                        }
                        if (dr["LastupDateStatus"] != DBNull.Value)
                        {
                            dtLastupDate = Convert.ToDateTime(dr["LastupDateStatus"].ToString());
                        }
                        // bolDiff is true only when the incoming status date is strictly later
                        // than the stored one; a stored 10:00 against an incoming 11:00 gives
                        // true. A DBNull stored date leaves MinValue, so any real incoming date
                        // counts as newer.
                        if (System.DateTime.Compare(dtLastupDateStatus, dtLastupDate) > 0)
                        {
                            bolDiff = true;
                        }
                    }

                    var clsTracking = new S1.Business.blPaymentTracking();
                    DataTable dtTracking = new DataTable();
                    dtTracking = clsTracking.SelectByPk(
                        strInsurerCode,
                        strAccountCode,
                        strKeyCode,
                        dtChannelDate
                    );
                    DataRow drTracking;
                    // Select() with no filter returns every tracking row, and the whole array is
                    // passed to the insert or update call.
                    var drTrackings = dtTracking.Select();
                    if (dtTracking.Rows.Count > 0)
                    {
                        drTracking = dtTracking.Rows[0];
                        var trackingId = drTracking["ID"];
                    }

                    // When a row matches, it is updated together with bolDiff; when none matches,
                    // a new row is inserted.
                    if (idupdate == 0)
                    {
                        idupdate = cls.TransInsert(drIn, drTrackings);
                    }
                    else
                    {
                        idupdate = cls.TransUpdate(idupdate, drIn, drTrackings, bolDiff);
                    }
                }
                catch (Exception ex)
                {
                    var strError = ex.Message;
                    // i has already been incremented, so the row number is 1-based, for example
                    // "PaymentStatus ,row=3 => Error : Input string was not in a correct format.".
                    this.strError =
                        this.strError
                        + strTableName
                        + " ,row="
                        + i
                        + " => Error : "
                        + strError
                        + "\r\n";
                    // Processing continues with the next row; a single failure only marks the
                    // whole run as not done.
                    bolDone = false;
                }
                finally
                {
                    // Action is set again before this report so that ProgressChanged still takes
                    // the row branch.
                    Action = "READROW";
                    bgwork.ReportProgress(i);
                }
            }
        }
    }
}
