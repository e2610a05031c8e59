using System;
using System.Collections.Generic;
using System.Web;
using System.IO;
using System.Data;
using System.Web.UI;
using System.Windows.Forms;
using System.Text;
using System.Threading;
using System.ComponentModel;
using System.Drawing.Text;
using System.Globalization;



namespace EldaNex
{
    /// <summary>
    /// WriteFILE takes every input from public fields (SourceFile, strExtension, Key2,
    /// strEncodingWrite and the sender* controls). Its results go to files on disk, to the sender*
    /// controls and to bolDone and strError. Set these fields before the worker starts and leave
    /// them alone while it runs, because the worker thread reads them throughout the job.
    /// </summary>
    class ClassWrite3S1
    {
        /// <summary>
        /// CRLF ending for the 001 header and for each 003 block. The 002, 004, 005, 006 and 999
        /// lines write the same two characters as literals, so every line in the output ends with
        /// CRLF.
        /// </summary>
        private const string NEWLINE = "\r\n";
        /// <summary>
        /// Paired counters for the three progress bars: FILE, TABLE and ROW. In
        /// bgwork_ProgressChanged each denominator becomes its bar's Maximum and each numerator its
        /// Minimum. If a numerator is above its denominator, the handler holds the bar at the
        /// denominator and ignores the reported value.
        /// </summary>
        public int numeratorFILE;
        public int denominatorFILE;
        /// <summary>
        /// Set only by ValidateData. For each batch it checks, the numerator is reset to 0 and the
        /// denominator is set to that batch's transaction count.
        /// </summary>
        public int numeratorTABLE;
        public int denominatorTABLE;
        /// <summary>
        /// Set by WriteFILE and S1_002_TXN. The denominator becomes the transaction count of the
        /// batch being written, and the numerator stays 0 during a run.
        /// </summary>
        public int numeratorROW;
        public int denominatorROW;
        /// <summary>
        /// Target paths; each entry produces its own set of outputs. A non-empty entry supplies the
        /// folder, base name and extension used to name the written text files and PDFs. An empty
        /// string is parsed but skipped. The array must be non-null before WriteFILE runs, because
        /// the foreach reads it directly.
        /// </summary>
        public string[] SourceFile = null;
        /// <summary>
        /// Outcome flag that every step shares. The transaction builders clear it on any caught
        /// error, WriteFILE checks it after S1_002_TXN and returns early when it is false, and
        /// bgwork_RunWorkerCompleted uses it to choose between showing the Close button and showing
        /// the error box.
        /// </summary>
        public bool bolDone;

        private string _Key1;
        public string Key1
        {
            get { return _Key1; }
            set { _Key1 = value; }
        }
        private string _Key2;
        /// <summary>
        /// Company account key. ValidateData uses it to look up the account's SplitTxn setting, and
        /// S1_003_004_TXN writes it into the COMAccount column of every dsSource row. The 003 lines
        /// themselves are built with each batch's own debit account instead.
        /// </summary>
        public string Key2
        {
            get { return _Key2; }
            set { _Key2 = value; }
        }

        /// <summary>
        /// Fixed en-US culture used for every date and time format call. This keeps Gregorian years
        /// and Western digits in the files whatever the machine's current culture is; th-TH, for
        /// example, defaults to a Buddhist-era calendar.
        /// </summary>
        System.Globalization.CultureInfo culture = new System.Globalization.CultureInfo("en-US");
        /// <summary>
        /// Report data for the PDF. S1_003_004_TXN adds one table per batch group, named "Table"
        /// plus the group index (Table0, Table1 and so on), and one row per 003 line. WriteFILE
        /// removes those tables before each batch so that rows never carry over into the next
        /// batch's PDF.
        /// </summary>
        public System.Data.DataSet dsSource = new System.Data.DataSet("DataSetName");

        /// <summary>
        /// Text body of the file being built for the current batch: the 001 header, then each
        /// group's 002 line followed by its detail lines, then the 999 trailer. It is reset by
        /// plain assignment at the start of every batch.
        /// </summary>
        string strTEMP = "";
        /// <summary>
        /// Exactly what gets written to the text file: the upper-cased hash of strTEMP on its own
        /// CRLF-ended line, followed by strTEMP itself.
        /// </summary>
        string strHASH = "";

        /// <summary>
        /// Folder of the current SourceFile entry, rebuilt with backslashes whatever separators the
        /// entry used, and used as the prefix of both output names.
        /// </summary>
        public string strPathName = "";
        /// <summary>
        /// Base name of the current entry without its last extension. It also appears in the row
        /// progress label.
        /// </summary>
        public string strFileName = "";
        public string strFileExtension = "";
        /// <summary>
        /// Job selector read by bgwork_DoWork; only "S1_PAYMENT", in any letter case, starts the
        /// work. It is separate from strFileExtension, which comes from the target path.
        /// </summary>
        public string strExtension = "";
        /// <summary>
        /// Number of extra 003 lines created by amount splitting in the current batch. WriteFILE
        /// zeroes it for each batch, S1_003_004_TXN adds one for each extra line, and S1_999 starts
        /// its transaction count from it.
        /// </summary>
        int iCountTxn = 0;
        /// <summary>
        /// Caption shown in the table and row progress labels. ValidateData sets it to the batch
        /// sequence text of the batch it is checking.
        /// </summary>
        public string strTableName = "";
        public string dataSource = "";
        /// <summary>
        /// Batch group grid built by S1_001_002_BAT, with one row per group and 15 string columns:
        /// 0 group index, 1 batch number, 2 PromptpayCycle value, 3 product code, 4 location, 5
        /// transaction count (transaction number for the first rows), 6 pay amount, 7 and 8 WHT
        /// count and amount, 9 and 10 invoice count and amount, 11 last line number used, 12
        /// running amount, 13 the group's 002 line, 14 its detail lines. Numeric columns are parsed
        /// back with Convert every time they are used.
        /// </summary>
        string[,] Array002 = null;
        /// <summary>
        /// startTime is reset when DoWork begins and endTime on every progress event. The handler
        /// computes their difference into a local span.
        /// </summary>
        private DateTime startTime = System.DateTime.Now;
        private DateTime endTime = System.DateTime.Now;

        /// <summary>
        /// Runs the job off the UI thread. ProgressChanged and RunWorkerCompleted are raised
        /// through the synchronization context captured when the worker is started, so starting it
        /// from the UI thread makes those handlers run on that thread.
        /// </summary>
        public System.ComponentModel.BackgroundWorker bgwork = new System.ComponentModel.BackgroundWorker();
        /// <summary>
        /// The bars and labels the handlers update; they start as new, unattached controls.
        /// BeginInvoke in bgwork_ProgressChanged needs each control to have a window handle, so
        /// these fields must hold controls that are already on a shown form when progress is
        /// reported.
        /// </summary>
        public System.Windows.Forms.ProgressBar senderProgressBarFile = new System.Windows.Forms.ProgressBar();
        public System.Windows.Forms.ProgressBar senderProgressBarTable = new System.Windows.Forms.ProgressBar();
        public System.Windows.Forms.ProgressBar senderProgressBarRow = new System.Windows.Forms.ProgressBar();
        public Label senderCountFile = new System.Windows.Forms.Label();
        public Label senderCountTable = new System.Windows.Forms.Label();
        public Label senderCountRow = new System.Windows.Forms.Label();
        public Label senderTimeSpanFile = new System.Windows.Forms.Label();
        public Label senderTimeSpanTable = new System.Windows.Forms.Label();
        public Label senderTimeSpanRow = new System.Windows.Forms.Label();
        /// <summary>
        /// Buttons the handlers switch on and off. Both are disabled while progress events arrive.
        /// On completion, Cancel is enabled again (and renamed Close after success) while OK stays
        /// disabled.
        /// </summary>
        public Button senderOK = new System.Windows.Forms.Button();
        public Button senderCancel = new System.Windows.Forms.Button();

        /// <summary>
        /// Chooses which bar and label the next ProgressChanged event updates: "WRITEFILE",
        /// "WRITETABLE" or "READROW". Each ReportProgress call in this class sets it immediately
        /// before the call; any other value makes the handler update nothing.
        /// </summary>
        public string Action = "";
        /// <summary>
        /// Error text gathered during a run. The transaction builders append one entry per failure,
        /// WriteFILE stores the message of an escaping exception, and the completion handler shows
        /// the result.
        /// </summary>
        private string strError = "";
        /// <summary>
        /// Encoding name used for both the hash and the written file. The names ascii, unicode,
        /// utf32, utf7 and utf8 (in any case) map to built-in encodings. Any other name, including
        /// this default, is passed to Encoding.GetEncoding.
        /// </summary>
        public string strEncodingWrite = "TIS-620";
        /// <summary>
        /// Validation report text built by ValidateData. It holds one header per selected batch
        /// plus the failed rules, and WriteFILE shows it in frmMessage when validation fails.
        /// </summary>
        private string strMessage = "";
        /// <summary>
        /// Group index of the 003 line currently being built. It names the dsSource table that the
        /// line's row goes into.
        /// </summary>
        int intTable = 0;
        string Pre_ProductCode = "";


        //===================================================================================================
        public ClassWrite3S1()
        {
            // Both buttons start disabled, and the file and row counters get a 0-of-100 range
            // until WriteFILE sets real totals. The three worker events are then wired to this
            // instance's handlers.
            senderOK.Enabled = false;
            senderCancel.Enabled = false;
            numeratorFILE = 0;
            denominatorFILE = 100;
            numeratorROW = 0;
            denominatorROW = 100;

            // Required for every ReportProgress call in this class, because BackgroundWorker
            // throws InvalidOperationException from ReportProgress when this property is false.
            bgwork.WorkerReportsProgress = true;
            bgwork.DoWork += new DoWorkEventHandler(bgwork_DoWork);
            bgwork.ProgressChanged += new ProgressChangedEventHandler(bgwork_ProgressChanged);
            bgwork.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgwork_RunWorkerCompleted);
        }
        /// <summary>
        /// Runs after DoWork returns or throws. It does not read e.Error. It relies on bolDone,
        /// which WriteFILE clears before rethrowing, and takes the message from strError.
        /// </summary>
        private void bgwork_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            System.Threading.Thread.Sleep(10);
            // Success path: OK stays disabled and Cancel becomes a Close button, so the finished
            // dialog can only be dismissed.
            if (bolDone == true)
            {
                this.senderOK.Enabled = false;
                this.senderCancel.Enabled = true;
                this.senderCancel.Text = "Close";
            }
            else
            {
                // Failure path: only Cancel is offered, alongside an error box whose text is
                // everything the builders and WriteFILE appended to strError.
                this.senderOK.Enabled = false;
                this.senderCancel.Enabled = true;
                System.Windows.Forms.MessageBox.Show(strError, "Read File", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Receives a count, not a percentage: every ReportProgress call in this class passes a
        /// file, transaction or row index. Action sends the count to one bar and label pair, and
        /// each update is queued with BeginInvoke onto that control's thread.
        /// </summary>
        private void bgwork_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            endTime = System.DateTime.Now;

            // Both buttons are kept disabled for as long as progress keeps arriving; only the
            // completion handler enables Cancel again.
            senderOK.Enabled = false;
            senderCancel.Enabled = false;

            if (Action == "WRITEFILE")
            {
                senderProgressBarFile.BeginInvoke(new System.Action(() =>
                {
                    // If the bar is already full, a zero numerator resets it: Value goes back to 0
                    // and Maximum takes the current denominator. With a non-zero numerator the bar
                    // simply stays full.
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
                    }
                    else
                    {
                        // Otherwise the range is read again from the counters every time. For
                        // example, numeratorFILE 0, denominatorFILE 5 and a report of 3 give
                        // Minimum 0, Maximum 5 and Value 3.
                        senderProgressBarFile.Step = 1;
                        senderProgressBarFile.Minimum = numeratorFILE;
                        senderProgressBarFile.Maximum = denominatorFILE;
                        if (numeratorFILE > denominatorFILE)
                        {
                            senderProgressBarFile.Value = denominatorFILE;
                        }
                        else
                        {
                            // ProgressBar.Value throws ArgumentOutOfRangeException for any value
                            // outside Minimum to Maximum, such as a report of 6 against a maximum
                            // of 5. When that happens the bar drops to 0 instead of failing the
                            // event.
                            try
                            {
                                senderProgressBarFile.Value = e.ProgressPercentage;
                            }
                            catch (Exception error)
                            {
                                error.Message.ToString();
                                senderProgressBarFile.Value = 0;
                            }
                        }
                    }
                }));

                // With a report of 2 and denominatorFILE 1500 the label reads "[FILE] 2 of 1,500
                // Files."; the #,##0 format takes its group separator from the current culture.
                senderCountFile.BeginInvoke(new System.Action(() =>
                {
                    senderCountFile.Text = "[FILE] " + string.Format("{0:#,##0}", e.ProgressPercentage) + " of " + string.Format("{0:#,##0}", denominatorFILE) + " Files.";
                }));

                TimeSpan span = endTime.Subtract(startTime);
            }

            else if (Action == "WRITETABLE")
            {
                // Same range logic as the file bar, driven by numeratorTABLE and denominatorTABLE,
                // which ValidateData sets for each batch it checks.
                senderProgressBarTable.BeginInvoke(new System.Action(() =>
                {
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
                        }
                        else
                        {
                            try
                            {
                                senderProgressBarTable.Value = e.ProgressPercentage;
                            }
                            catch (Exception error)
                            {
                                error.Message.ToString();
                                senderProgressBarTable.Value = 0;
                            }
                        }
                    }
                }));

                senderCountTable.BeginInvoke(new System.Action(() =>
                {
                    // Combines strTableName (the batch sequence caption from ValidateData) with
                    // the reported row and that batch's row count.
                    senderCountTable.Text = "Validation [ " + strTableName + " ] " + string.Format("{0:#,##0}", e.ProgressPercentage) + " of " + string.Format("{0:#,##0}", denominatorTABLE) + " Rows.";
                }));

                TimeSpan span = endTime.Subtract(startTime);
            }

            else if (Action == "READROW")
            {
                // Same logic again for the row bar, fed from S1_002_TXN, where denominatorROW is
                // the transaction count of the batch being written.
                senderProgressBarRow.BeginInvoke(new System.Action(() =>
                {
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
                        if (numeratorROW > denominatorROW)
                        {
                            senderProgressBarRow.Value = denominatorROW;
                        }
                        else
                        {
                            try
                            {
                                senderProgressBarRow.Value = e.ProgressPercentage;
                            }
                            catch (Exception error)
                            {
                                error.Message.ToString();
                                senderProgressBarRow.Value = 0;
                            }
                        }
                    }
                }));

                senderCountRow.BeginInvoke(new System.Action(() =>
                {
                    // For example, base name "pay", table caption "Batch Seq. No. : 2", a report
                    // of 7 and 40 rows give "[ pay ] => [ Batch Seq. No. : 2 ] 7 of 40 Rows.".
                    senderCountRow.Text = "[ " + strFileName + " ] => [ " + strTableName + " ] " + string.Format("{0:#,##0}", e.ProgressPercentage) + " of " + string.Format("{0:#,##0}", denominatorROW) + " Rows.";
                }));

                TimeSpan span = endTime.Subtract(startTime);
            }
        }
        /// <summary>
        /// Entry point on the worker thread. Only the extension value "S1_PAYMENT" (any case) runs
        /// WriteFILE and stores its result in bolDone; any other value finishes immediately and
        /// leaves bolDone unchanged. An exception from WriteFILE escapes here and ends the worker
        /// with that error.
        /// </summary>
        private void bgwork_DoWork(object sender, DoWorkEventArgs e)
        {
            startTime = System.DateTime.Now;

            switch (strExtension.ToUpper())
            {
                case "S1_PAYMENT":
                    bolDone = WriteFILE();
                    break;
            }
        }
        //===================================================================================================        

        private bool WriteFILE()
        {
            // For each target path, validates all selected batches and then writes one text file
            // and one PDF per selected batch. Returns bolDone: a failure while transactions are
            // being built returns false before that batch's file is written. Any exception is
            // stored in strError, clears bolDone and is rethrown.
            bolDone = true;
            strError = "";
            int indexFILE = 0;
            
                strError = "";
                try
                {
                    // The counters restart for every run; denominatorFILE is filled in later from
                    // the count of selected batches.
                    numeratorFILE = 0;
                    denominatorFILE = 0;
                    numeratorROW = 0;
                    denominatorROW = 0;

                    // Each source path (\ or / separated) is split into folder, base name and
                    // last extension. For example, "a.b.txt" gives name "a.b" and extension "txt".
                    foreach (string SourceFile_Dest in SourceFile)
                    {
                        int intCountPath = 0;
                        int intCountBase = 0;
                        strPathName = "";
                        strFileName = "";
                        string[] words = SourceFile_Dest.Split('\\', '/');
                        foreach (string words_loop in words)
                        {
                            intCountPath += 1;
                            
                            // Every part except the last forms the folder, joined with
                            // backslashes: "D:/out/pay.txt" gives the folder "D:\out" while the
                            // last part is split on dots below.
                            if (intCountPath != (words.Length))
                            {
                                if (intCountPath == 1)
                                {
                                    strPathName = words_loop;
                                }
                                else
                                {
                                    strPathName = strPathName + '\\' + words_loop;
                                }
                            }
                            if (intCountPath == words.Length)
                            {
                                // A last part with no dot, such as "pay", leaves strFileName empty
                                // and makes "pay" the extension. A trailing dot, as in "pay.",
                                // gives the name "pay" and an empty extension.
                                string[] words_base = words_loop.Split('.');
                                foreach (string words_base_loop in words_base)
                                {
                                    intCountBase += 1;
            
                                    if (intCountBase != (words_base.Length))
                                    {
                                        if (strFileName == "")
                                        {
                                            strFileName = words_base_loop;
                                        }
                                        else
                                        {
                                            strFileName = strFileName + '.' + words_base_loop;
                                        }
                                    }

                                    if (intCountBase == (words_base.Length))
                                    {
                                        strFileExtension = words_base_loop;
                                    }
                                }
                            }
                        }

                        // An empty entry has been parsed like the others but produces no files.
                        if (SourceFile_Dest != "")
                        {
                            // ValidateData checks every selected batch, not just one, so it runs
                            // again for each non-empty path. On failure nothing is written for
                            // this path, the report is shown, and bolDone is not cleared.
                            if (ValidateData() == true)
                            {
                         
                                S1.Business.blPAYBATCH aptPAYBATCH = new S1.Business.blPAYBATCH();
                                DataTable tblPAYBATCH = new DataTable();
                                tblPAYBATCH.Clear();

                                S1.Business.blPAYBATCH aptPAYBATCH_Select = new S1.Business.blPAYBATCH();
                                DataTable tblPAYBATCH_Select = new DataTable();

                                string strTemp = "";
                                // SelectAllRight supplies the batch rows the loop below walks
                                // through, and their positions number the output files. The second
                                // query is used only for its row count, which becomes the file
                                // bar's denominator.
                                tblPAYBATCH = aptPAYBATCH.SelectAllRight(frmMain.CompanyNo, frmMain.LogOnUserNo, frmMain.CompanyAccLevel);
                                tblPAYBATCH_Select = aptPAYBATCH_Select.SelectAllRightSelectGen(frmMain.CompanyNo, frmMain.LogOnUserNo, frmMain.CompanyAccLevel);
                                denominatorFILE = tblPAYBATCH_Select.Rows.Count;

                                Action = "WRITEFILE";
                                // Reports 0 so the file bar and label show the new total before
                                // the first batch is written.
                                bgwork.ReportProgress(indexFILE);

                                // Every batch row is read, but only rows with SelectGen true are
                                // written. indexFILE counts only those rows, while file names use
                                // the row position intC + 1, so the numbers in file names can have
                                // gaps.
                                for (int intC = 0; intC < tblPAYBATCH.Rows.Count; intC++)
                                {
                                    //========================== Variable Validate Start ==========================
                                    long BatchNo = 0;
                                    string DebitAccountNo = "";
                                    string CustRef = "";
                                    string BatchRef = "";
                                    string DebBankCode = "";
                                    DateTime ValueDate = DateTime.MinValue;
                                    string PromptpayCycle = "";
                                    bool SelectGen = false;


                                    // Fixed fields of the 001 header, padded by ClassCommon to
                                    // widths 3, 12, 32, 8, 6, 3 and 32. DateSent and TimeSent come
                                    // from the current time with a 24-hour HH. CustRef_001 and
                                    // BatRef are rebuilt further down from the batch row.
                                    string RecTag_001 = ClassCommon.FillSpaceRight(3, "001");
                                    string CompNo_001 = ClassCommon.FillSpaceRight(12, frmMain.CompanyCode);
                                    string CustRef_001 = ClassCommon.FillSpaceRight(32, CustRef);
                                    string DateSent = ClassCommon.FillSpaceRight(8, (DateTime.Now.ToString("yyyyMMdd", culture)));
                                    string TimeSent = ClassCommon.FillSpaceRight(6, (DateTime.Now.ToString("HHmmss", culture)));
                                    string MessageID = ClassCommon.FillSpaceRight(3, "BCM");

                                    string BatRef = ClassCommon.FillSpaceRight(32, "");

                                    DataRow drPAYBATCH;
                                    drPAYBATCH = tblPAYBATCH.Rows[intC];

                                    // Each column is read only when it is not DBNull; a null keeps
                                    // the default set above, which is 0, empty text,
                                    // DateTime.MinValue or false.
                                    if (drPAYBATCH["BatchNo"] != System.DBNull.Value)
                                    { BatchNo = System.Convert.ToInt64(drPAYBATCH["BatchNo"].ToString()); }
                                    if (drPAYBATCH["DebitAccountNo"] != System.DBNull.Value)
                                    { DebitAccountNo = drPAYBATCH["DebitAccountNo"].ToString(); }
                                    if (drPAYBATCH["CustRef"] != System.DBNull.Value)
                                    { CustRef = drPAYBATCH["CustRef"].ToString(); }
                                    if(drPAYBATCH["BatchRef"]!= System.DBNull.Value)
                                    {BatchRef = drPAYBATCH["BatchRef"].ToString(); }
                                    if (drPAYBATCH["ValueDate"] != System.DBNull.Value)
                                    { ValueDate = System.Convert.ToDateTime(drPAYBATCH["ValueDate"]); }
                                    if (drPAYBATCH["PromptpayCycle"] != System.DBNull.Value)
                                    { PromptpayCycle = drPAYBATCH["PromptpayCycle"].ToString(); }
                                    if (drPAYBATCH["SelectGen"] != System.DBNull.Value)
                                    { SelectGen = System.Convert.ToBoolean(drPAYBATCH["SelectGen"].ToString()); }
                                    //=========================== Variable Validate End ===========================
                                    if (SelectGen == true)
                                    {
                                        // Drops the tables named Table0 up to Table(n-1), where n
                                        // is the table count taken before the loop, so the coming
                                        // PDF holds only this batch's groups.
                                        int _iCountDS = dsSource.Tables.Count;
                                        for (int intTABLE = 0; intTABLE < _iCountDS; intTABLE++)
                                        {
                                            if (dsSource.Tables.Contains("Table" + intTABLE.ToString()))
                                            {
                                                dsSource.Tables.Remove("Table" + intTABLE.ToString());
                                            }
                                        }

                                        // S1_001_002_BAT rebuilds Array002 for this batch and
                                        // returns its group count. A batch with no groups produces
                                        // no files but still advances the file counter below.
                                        if (S1_001_002_BAT(BatchNo, PromptpayCycle) > 0)
                                        {
                                            // Zeroed for each batch, because S1_003_004_TXN adds
                                            // to it only while this batch's lines are being built
                                            // and S1_999 reads it for this batch's trailer.
                                            iCountTxn = 0;

                                            // The customer and batch references may contain a date
                                            // pattern, which ReferenceFormat fills in from the
                                            // batch value date before the result is padded to 32.
                                            CustRef_001 = ClassCommon.FillSpaceRight(32, ReferenceFormat(CustRef, ValueDate));
                                            BatRef = ClassCommon.FillSpaceRight(32, ReferenceFormat(BatchRef, ValueDate));
                                            // The header becomes the first line of strTEMP.
                                            // Assigning here, rather than appending, throws away
                                            // the previous batch's text.
                                            strTEMP = RecTag_001 + CompNo_001 + CustRef_001 + DateSent + TimeSent + MessageID + BatRef + NEWLINE;

                                            // Fills column 13 (the 002 line) and column 14 (the
                                            // detail lines) of every group that has transactions,
                                            // and adds the dsSource rows. It signals errors only
                                            // through bolDone and strError.
                                            S1_002_TXN(BatchNo, drPAYBATCH, ValueDate,DebitAccountNo);
                                            // Ends the whole run at the first failing batch. Files
                                            // from earlier batches stay on disk, and later batches
                                            // are not processed.
                                            if (bolDone == false)
                                            {
                                                return bolDone;
                                            }

                                            //===============================================

                                            for (int intG = 0; intG <= Array002.GetUpperBound(0); intG++)
                                            {
                                                // Groups are written in Array002 order, each as its
                                                // 002 line followed by its detail lines.
                                                StringBuilder sbLine = new StringBuilder(Array002[intG, 13]);
                                                // Writes the group's product code over the
                                                // three-character field at offset 3, just after the
                                                // 002 tag, but only when those three characters are
                                                // all spaces; a field that already has text is left
                                                // as it is.
                                                sbLine.Replace("   ", ClassCommon.FillSpaceRight(3, Array002[intG, 3]), 3, 3);
                                                // For product codes MCL, PA4, PA5 and PA6, the
                                                // group's PromptpayCycle value is written into the
                                                // one-character field at offset 102 if it holds a
                                                // space. When each fill call in S1_002_BAT yields
                                                // exactly its width, 3+3+8+25+2+4+3+16+8+6+15+9 =
                                                // 102 places it on the one-character field after the
                                                // nine-character one.
                                                if (Array002[intG, 3].ToString() == "MCL" || Array002[intG, 3].ToString() == "PA4" || Array002[intG, 3].ToString() == "PA5" || Array002[intG, 3].ToString() == "PA6")
                                                {
                                                    sbLine.Replace(" ", ClassCommon.FillSpaceRight(1, Array002[intG, 2]), 102, 1);
                                                }
                                                Array002[intG, 13] = sbLine.ToString();

                                                strTEMP += Array002[intG, 13] + Array002[intG, 14];
                                            }

                                            // The 999 trailer closes the body and is included in
                                            // the text that gets hashed.
                                            strTEMP += S1_999(BatchNo, iCountTxn);




                                            //================================================

                                            string strSourceKey = ClassCommon.ToHash(strTEMP, strEncodingWrite).ToUpper();

                                            // The key is ClassCommon.ToHash of the body in the
                                            // write encoding, upper-cased. It becomes the first
                                            // line of the file and is also passed to the PDF, so
                                            // the body must be complete before it is hashed.
                                            strHASH = strSourceKey + "\r\n" + strTEMP;

                                            // The output name is folder, base name, batch debit
                                            // account and batch row position. For example, folder
                                            // "D:\out", name "pay", account "1234567890", the
                                            // third batch row and extension "txt" give
                                            // "D:\out\pay_1234567890_3.txt".
                                            string strFileNameDest = strPathName + '\\' + strFileName + "_" + DebitAccountNo + "_" + (intC + 1) + '.' + strFileExtension;
                                            StreamWriter sw;
                                            // The same encoding name chooses the file encoding.
                                            // append is false, so an existing file with this name
                                            // is overwritten.
                                            switch (strEncodingWrite.ToLower())
                                            {
                                                case "ascii":
                                                    sw = new StreamWriter(strFileNameDest, false, System.Text.Encoding.ASCII);
                                                    break;
                                                case "unicode":
                                                    sw = new StreamWriter(strFileNameDest, false, System.Text.Encoding.Unicode);
                                                    break;
                                                case "utf32":
                                                    sw = new StreamWriter(strFileNameDest, false, System.Text.Encoding.UTF32);
                                                    break;
                                                case "utf7":
                                                    sw = new StreamWriter(strFileNameDest, false, System.Text.Encoding.UTF7);
                                                    break;
                                                case "utf8":
                                                    // UTF8Encoding(false) writes no byte order mark, so
                                                    // the file starts directly with the hash line.
                                                    UTF8Encoding utf8NoBOM = new UTF8Encoding(false);
                                                    sw = new StreamWriter(strFileNameDest, false, utf8NoBOM);
                                                    break;
                                                default:
                                                    // Any other name, the default included, goes through
                                                    // Encoding.GetEncoding. If the runtime does not know
                                                    // the name, the file is written in Encoding.Default
                                                    // instead, even though the hash was computed with
                                                    // the requested name.
                                                    try
                                                    {
                                                        Encoding CP874 = Encoding.GetEncoding(strEncodingWrite);
                                                        sw = new StreamWriter(strFileNameDest, false, CP874);
                                                    }
                                                    catch (Exception error)
                                                    {
                                                        error.Message.ToString();
                                                        sw = new StreamWriter(strFileNameDest, false, System.Text.Encoding.Default);
                                                    }
                                                    break;
                                            }

                                            // Close flushes the text and releases the file before
                                            // the PDF step starts.
                                            sw.Write(strHASH);
                                            sw.Close();


                                            // The PDF has the same name as the text file, with a
                                            // .pdf extension.
                                            string _FileNameDest = strPathName + '\\' + strFileName + "_" + DebitAccountNo + "_" + (intC + 1) + ".pdf";

                                            // FileMode.Create replaces any existing PDF with the
                                            // same name.
                                            FileStream fs = new FileStream(_FileNameDest, FileMode.Create);

                                            // ClassWritePDF.doGeneratePDF receives the open
                                            // stream, the dsSource tables this batch added, the
                                            // header hash and the padded customer reference.
                                            ClassWritePDF.doGeneratePDF(fs, dsSource,strSourceKey,CustRef_001);
                                        }

                                        // Counted once for each selected batch, whether or not
                                        // files were written, and reported to move the file bar
                                        // and label.
                                        indexFILE += 1;
                                        Action = "WRITEFILE";
                                        bgwork.ReportProgress(indexFILE);
                                        System.Threading.Thread.Sleep(10);
                                        bolDone = true;
                                    }
                                }
                            }
                            else
                            {
                                // A failed check shows a short error box and then the full
                                // strMessage report in frmMessage. The loop then continues with
                                // the next path, which runs validation again.
                                System.Windows.Forms.MessageBox.Show("Invalid Data", "Validation", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);

                                frmMessage frm = new frmMessage();

                                frm.strTitle = "Invalid Data";
                                frm.strMessages = strMessage;
                                frm.ShowDialog();

                            }
                        }
                    }

                }
                catch (Exception error)
                {
                    // The message is kept for the completion handler and bolDone is cleared. throw
                    // then rethrows the original exception with its stack trace, which ends
                    // DoWork.
                    strError = error.Message;
                    bolDone = false;
                    throw;
                }
            
           
            // Returns the last value of bolDone, which the batch loop resets to true after each
            // selected batch it finishes.
            return bolDone;
        }
        /// <summary>
        /// Builds Array002 for one batch and returns its row count. The first rows come from the
        /// batch's BNT rows; their number is read from a grouped query. The remaining rows come
        /// from a second grouped query that leaves BNT out. Any exception is swallowed, and the
        /// count reached so far is returned with Array002 null or partly filled.
        /// </summary>
        private int S1_001_002_BAT(long BatchNo, String PromptpayCycle)
        {
            int iCount = 0;
            Array002 = null;

            long TxnNo = 0;
            string ProductCode = "";
            string PNlocation = "";
            decimal PayAmount = 0;
            int WhtTotal = 0;
            decimal WhtTotalAmount = 0;
            int InvTotal = 0;
            decimal InvTotalAmount = 0;

            try
            {
                #region Array

                // Taken from the Txn column of the first row the grouped split query returns. It
                // stays 0 when the query returns no rows or the value is null.
                int iCountFromSplit = 0;
                S1.Business.blPAYTXN aptPAYSPLIT = new S1.Business.blPAYTXN();
                DataTable tblPAYSPLIT = new DataTable();

                tblPAYSPLIT.Clear();
                tblPAYSPLIT = aptPAYSPLIT.SelectByIxBatchnoGroupByBNT(System.Convert.ToInt64(BatchNo));
                if (tblPAYSPLIT.Rows.Count > 0)
                {
                    DataRow drTXN;
                    drTXN = tblPAYSPLIT.Rows[0];

                    if (drTXN["Txn"] != System.DBNull.Value)
                    { iCountFromSplit = System.Convert.ToInt16(drTXN["Txn"]); }
                }


                S1.Business.blPAYTXN Arr_bltn = new S1.Business.blPAYTXN();
                DataTable Arr_dttn = new DataTable();
                Arr_dttn.Clear();

                Arr_dttn = Arr_bltn.SelectByIxBatchnoGroupByExcludeBNT(System.Convert.ToInt64(BatchNo));
                // Example: 2 from the split query and 3 grouped rows give 5 array rows, with
                // indexes 0-1 for the split part and 2-4 for the grouped rows.
                iCount = Arr_dttn.Rows.Count+iCountFromSplit;
                
                Array002 = new string[iCount, 15];
                
                // Fills rows 0 to iCountFromSplit-1 from the first row of the grouped split query;
                // the loop after this one writes the same rows again.
                for (int i = 0; i < iCountFromSplit; i++)
                {
                    ProductCode = "";
                    PNlocation = "";
                    TxnNo = 0;
                    PayAmount = 0;
                    WhtTotal = 0;
                    WhtTotalAmount = 0;
                    InvTotal = 0;
                    InvTotalAmount = 0;

                    DataRow drTXN;
                    drTXN = tblPAYSPLIT.Rows[0];

                    if (drTXN["ProductCode"] != System.DBNull.Value)
                    { ProductCode = drTXN["ProductCode"].ToString(); }
                    if (drTXN["PNlocation"] != System.DBNull.Value)
                    { PNlocation = drTXN["PNlocation"].ToString(); }
                    if (drTXN["Txn"] != System.DBNull.Value)
                    { TxnNo = System.Convert.ToInt16(drTXN["Txn"]); }
                    if (drTXN["PayAmt"] != System.DBNull.Value)
                    { PayAmount = System.Convert.ToDecimal(drTXN["PayAmt"]); }
                    if (drTXN["Wht"] != System.DBNull.Value)
                    { WhtTotal = System.Convert.ToInt16(drTXN["Wht"]); }
                    if (drTXN["WhtAmt"] != System.DBNull.Value)
                    { WhtTotalAmount = System.Convert.ToDecimal(drTXN["WhtAmt"]); }
                    if (drTXN["Inv"] != System.DBNull.Value)
                    { InvTotal = System.Convert.ToInt16(drTXN["Inv"]); }
                    if (drTXN["InvAmt"] != System.DBNull.Value)
                    { InvTotalAmount = System.Convert.ToDecimal(drTXN["InvAmt"]); }

                    // Columns 11 and 12 start at "0" and columns 13 and 14 start empty.
                    // S1_003_004_TXN counts and sums into 11 and 12, and S1_002_TXN fills 13 and
                    // 14.
                    Array002[i, 0] = (i).ToString();
                    Array002[i, 1] = BatchNo.ToString();
                    Array002[i, 2] = PromptpayCycle;
                    Array002[i, 3] = ProductCode;
                    Array002[i, 4] = PNlocation;
                    Array002[i, 5] = TxnNo.ToString();
                    Array002[i, 6] = PayAmount.ToString();
                    Array002[i, 7] = WhtTotal.ToString();
                    Array002[i, 8] = WhtTotalAmount.ToString();
                    Array002[i, 9] = InvTotal.ToString();
                    Array002[i, 10] = InvTotalAmount.ToString();
                    Array002[i, 11] = "0";
                    Array002[i, 12] = "0";
                    Array002[i, 13] = "";
                    Array002[i, 14] = "";
                }
                S1.Business.blPAYTXN Arr_bltn_bnt = new S1.Business.blPAYTXN();
                DataTable Arr_dttn_bnt = new DataTable();
                
                Arr_dttn_bnt = Arr_bltn_bnt.SelectByIxBatchnoBNT(System.Convert.ToInt64(BatchNo));
                // Writes rows 0 to iCountFromSplit-1 again from SelectByIxBatchnoBNT, one query
                // row each, with column 5 set to that row's TxnNo; S1_002_TXN matches BNT
                // transactions to groups by that value. This query must return at least
                // iCountFromSplit rows, otherwise Rows[i] throws and the swallowed error leaves
                // the array partly filled.
                for (int i = 0; i < iCountFromSplit; i++)
                {
                    ProductCode = "";
                    PNlocation = "";
                    TxnNo = 0;
                    PayAmount = 0;
                    WhtTotal = 0;
                    WhtTotalAmount = 0;
                    InvTotal = 0;
                    InvTotalAmount = 0;

                    DataRow drTXN_bnt;
                    drTXN_bnt = Arr_dttn_bnt.Rows[i];

                    if (drTXN_bnt["TxnNo"] != System.DBNull.Value)
                    { TxnNo = System.Convert.ToInt64(drTXN_bnt["TxnNo"].ToString()); }
                    if (drTXN_bnt["ProductCode"] != System.DBNull.Value)
                    { ProductCode = drTXN_bnt["ProductCode"].ToString(); }
                    if (drTXN_bnt["PNlocation"] != System.DBNull.Value)
                    { PNlocation = drTXN_bnt["PNlocation"].ToString(); }
                    if (drTXN_bnt["PayAmount"] != System.DBNull.Value)
                    { PayAmount = System.Convert.ToDecimal(drTXN_bnt["PayAmount"]); }
                    if (drTXN_bnt["WhtTotal"] != System.DBNull.Value)
                    { WhtTotal = System.Convert.ToInt16(drTXN_bnt["WhtTotal"]); }
                    if (drTXN_bnt["WhtTotalAmount"] != System.DBNull.Value)
                    { WhtTotalAmount = System.Convert.ToDecimal(drTXN_bnt["WhtTotalAmount"]); }
                    if (drTXN_bnt["InvTotal"] != System.DBNull.Value)
                    { InvTotal = System.Convert.ToInt16(drTXN_bnt["InvTotal"]); }
                    if (drTXN_bnt["InvTotalAmount"] != System.DBNull.Value)
                    { InvTotalAmount = System.Convert.ToDecimal(drTXN_bnt["InvTotalAmount"]); }

                    Array002[i, 0] = (i).ToString();
                    Array002[i, 1] = BatchNo.ToString();
                    Array002[i, 2] = PromptpayCycle;
                    Array002[i, 3] = ProductCode;
                    Array002[i, 4] = PNlocation;
                    Array002[i, 5] = TxnNo.ToString();
                    Array002[i, 6] = PayAmount.ToString();
                    Array002[i, 7] = WhtTotal.ToString();
                    Array002[i, 8] = WhtTotalAmount.ToString();
                    Array002[i, 9] = InvTotal.ToString();
                    Array002[i, 10] = InvTotalAmount.ToString();
                    Array002[i, 11] = "0";
                    Array002[i, 12] = "0";
                    Array002[i, 13] = "";
                    Array002[i, 14] = "";
                }


                // Each grouped non-split row becomes one group, whose column 5 holds the Txn count
                // from the query rather than a transaction number.
                for (int i = 0; i < Arr_dttn.Rows.Count; i++)
                {
                    ProductCode = "";
                    PNlocation = "";
                    TxnNo = 0;
                    PayAmount = 0;
                    WhtTotal = 0;
                    WhtTotalAmount = 0;
                    InvTotal = 0;
                    InvTotalAmount = 0;

                    DataRow drTXN;
                    drTXN = Arr_dttn.Rows[i];
                    if (drTXN["ProductCode"] != System.DBNull.Value)
                    { ProductCode = drTXN["ProductCode"].ToString(); }
                    if (drTXN["PNlocation"] != System.DBNull.Value)
                    { PNlocation = drTXN["PNlocation"].ToString(); }
                    if (drTXN["Txn"] != System.DBNull.Value)
                    { TxnNo = System.Convert.ToInt16(drTXN["Txn"]); }
                    if (drTXN["PayAmt"] != System.DBNull.Value)
                    { PayAmount = System.Convert.ToDecimal(drTXN["PayAmt"]); }
                    if (drTXN["Wht"] != System.DBNull.Value)
                    { WhtTotal = System.Convert.ToInt16(drTXN["Wht"]); }
                    if (drTXN["WhtAmt"] != System.DBNull.Value)
                    { WhtTotalAmount = System.Convert.ToDecimal(drTXN["WhtAmt"]); }
                    if (drTXN["Inv"] != System.DBNull.Value)
                    { InvTotal = System.Convert.ToInt16(drTXN["Inv"]); }
                    if (drTXN["InvAmt"] != System.DBNull.Value)
                    { InvTotalAmount = System.Convert.ToDecimal(drTXN["InvAmt"]); }

                    // Offset by iCountFromSplit so these rows come after the split rows. Column 0
                    // keeps each row's own array index, which S1_002_TXN later uses as the group
                    // sequence.
                    Array002[i + iCountFromSplit, 0] = (i + iCountFromSplit).ToString();
                    Array002[i + iCountFromSplit, 1] = BatchNo.ToString();
                    Array002[i + iCountFromSplit, 2] = PromptpayCycle;
                    Array002[i + iCountFromSplit, 3] = ProductCode;
                    Array002[i + iCountFromSplit, 4] = PNlocation;
                    Array002[i + iCountFromSplit, 5] = TxnNo.ToString();
                    Array002[i + iCountFromSplit, 6] = PayAmount.ToString();
                    Array002[i + iCountFromSplit, 7] = WhtTotal.ToString();
                    Array002[i + iCountFromSplit, 8] = WhtTotalAmount.ToString();
                    Array002[i + iCountFromSplit, 9] = InvTotal.ToString();
                    Array002[i + iCountFromSplit, 10] = InvTotalAmount.ToString();
                    Array002[i + iCountFromSplit, 11] = "0";
                    Array002[i + iCountFromSplit, 12] = "0";
                    Array002[i + iCountFromSplit, 13] = "";
                    Array002[i + iCountFromSplit, 14] = "";
                }

                #endregion
            }
            catch
            {
            }

            // Zero when the failure happens before the count is computed; WriteFILE then skips the
            // batch.
            return iCount;
        }
        /// <summary>
        /// Builds the 002 line for the group at ArrayBatchNo from its Array002 row and the batch
        /// row: product code, value date, debit account with the bank and branch parts taken from
        /// it, amount, sequence and transaction count. S1_002_TXN calls it again after each detail
        /// line, so the count in column 5, which splitting can increase, is always current.
        /// </summary>
        private string S1_002_BAT(int BatchSeqNo, int ArrayBatchNo, DataRow drBATCH)
        {
            string str002 = "";
            string RecTag_002 = ClassCommon.FillSpaceRight(3, "002");
            string ProductC = ClassCommon.FillSpaceRight(3, "");
            int TransCount = 0;
            decimal TransAmount = 0;
            string ValueDate = ClassCommon.FillSpaceRight(8, (DateTime.Now.ToString("yyyyMMdd", culture)));
            string DebitAc = ClassCommon.FillSpaceRight(25, "");
            // Bank and branch are cut from the padded debit account text: its first three
            // characters, zero-filled to 4, and its fourth character, zero-filled to 2. For
            // "1234567890" these are "123" and "4".
            string DebBranch = ClassCommon.FillZeroLeft(2, DebitAc.Substring(3, 1));
            string DebBank = ClassCommon.FillZeroLeft(4, DebitAc.Substring(0, 3));
            string Currency = ClassCommon.FillSpaceRight(3, "THB");
            string TotalAmt = ClassCommon.FillSpaceRight(16, "");
            string TotalTxnCount = ClassCommon.FillSpaceRight(8, "");
            string OthTxnNo = ClassCommon.FillSpaceRight(6, "");
            string DeLaAcNo = ClassCommon.FillSpaceRight(15, DebitAc);
            string OthBank = ClassCommon.FillSpaceRight(9, "");
            string Misuse = ClassCommon.FillSpaceRight(1, "");
            string CreBranch = ClassCommon.FillZeroLeft(2, DebBranch);
            string CreBank = ClassCommon.FillZeroLeft(4, DebBank);

            // An amount or count in the array that cannot be converted leaves 0 here; the finally
            // block still builds the line.
            try
            {
                TransAmount = System.Convert.ToDecimal(Array002[ArrayBatchNo, 6]);
                TransCount = System.Convert.ToInt16(Array002[ArrayBatchNo, 5]);
            }
            catch { }
            finally
            {
                // All fields are rebuilt here, so the placeholder values set above never reach the
                // returned line.
                RecTag_002 = ClassCommon.FillSpaceRight(3, "002");
                ProductC = ClassCommon.FillSpaceRight(3, Array002[ArrayBatchNo, 3]);
                int iT = 8;
                DateTime _ValueDate = System.Convert.ToDateTime(drBATCH["ValueDate"]);
                ValueDate = ClassCommon.FillSpaceRight(iT, (_ValueDate.ToString("yyyyMMdd", culture)));

                DebitAc = ClassCommon.FillSpaceRight(25, drBATCH["DebitAccountNo"].ToString());
                DebBranch = ClassCommon.FillZeroLeft(2, DebitAc.Substring(3, 1));
                DebBank = ClassCommon.FillZeroLeft(4, DebitAc.Substring(0, 3));
                Currency = ClassCommon.FillSpaceRight(3, "THB");

                int iT2 = 16;
                // Amounts are written with three implied decimals: 1,500.25 becomes 1500250. The
                // "#" format rounds away any remaining fraction and gives an empty string for 0,
                // so FillZeroLeft then fills the whole field.
                decimal _TotalAmt = (TransAmount * 1000);
                TotalAmt = ClassCommon.FillZeroLeft(iT2, _TotalAmt.ToString("#"));
                int iT3 = 8;
                // This eight-digit field holds the group's 1-based sequence; for example, group
                // index 2 gives 3.
                int _iT3 = (BatchSeqNo + 1);
                TotalTxnCount = ClassCommon.FillZeroLeft(iT3, _iT3.ToString());
                // BNT groups always report one transaction, while other groups report column 5.
                // ProductC is compared after it has been padded to 3 characters.
                if (ProductC == "BNT")
                { OthTxnNo = ClassCommon.FillZeroLeft(6, "1"); }
                else
                { OthTxnNo = ClassCommon.FillZeroLeft(6, TransCount.ToString("#")); }
                DeLaAcNo = ClassCommon.FillSpaceRight(15, DebitAc);
                OthBank = ClassCommon.FillSpaceRight(9, "");
                CreBranch = ClassCommon.FillZeroLeft(2, DebBranch);
                CreBank = ClassCommon.FillZeroLeft(4, DebBank);

                // Field order: tag, product, value date, debit account (25), branch, bank,
                // currency, amount, sequence, count, the account again (15), nine blanks, one
                // blank, then the branch and bank repeated. The line ends with CRLF.
                str002 = RecTag_002 + ProductC + ValueDate + DebitAc + DebBranch + DebBank + Currency + TotalAmt;
                str002 = str002 + TotalTxnCount + OthTxnNo + DeLaAcNo + OthBank + Misuse + CreBranch + CreBank + "\r\n";
            }
            return str002;
            
        }
        /// <summary>
        /// Goes through every transaction of the batch, finds its Array002 group, creates or
        /// refreshes that group's 002 line, and appends the transaction's 003/004/005/006 text to
        /// column 14. Array002 must already be built for the same batch. Any exception stops the
        /// loop; the finally block sends one last row report in every case.
        /// </summary>
        private void S1_002_TXN(long BatchNo, DataRow drBATCH, DateTime dteValueDate,string strComAcc)
        {
            string str002 = "";

            string ProductCode = "";
            string CustRef = "";

            int i = 0;
            long TxnNo = 0;
            String PNlocation = "";

            try
            {
               
                S1.Business.blPAYTXN apt002_TXN = new S1.Business.blPAYTXN();
                DataTable dtt002_TXN = new DataTable();
                // denominatorROW becomes this batch's transaction count for the row bar.
                dtt002_TXN = apt002_TXN.SelectByIxBatchnoAll(System.Convert.ToInt64(BatchNo));
                denominatorROW = dtt002_TXN.Rows.Count;
                for (int intR = 0; intR < dtt002_TXN.Rows.Count; intR++)
                {
                    TxnNo = 0;
                    ProductCode = "";
                    CustRef = "";
                    PNlocation = "";

                    DataRow drTXN;
                    drTXN = dtt002_TXN.Rows[intR];
                    if (drTXN["TxnNo"] != System.DBNull.Value)
                    { TxnNo = System.Convert.ToInt64(drTXN["TxnNo"].ToString()); }
                    if (drTXN["ProductCode"] != System.DBNull.Value)
                    { ProductCode = drTXN["ProductCode"].ToString(); }
                    if (drTXN["PNcode"] != System.DBNull.Value)
                    { drTXN["PNcode"].ToString(); }
                    if (drTXN["PNtax"] != System.DBNull.Value)
                    { drTXN["PNtax"].ToString(); }
                    if (drTXN["PNtax_type"] != System.DBNull.Value)
                    { drTXN["PNtax_type"].ToString(); }
                    if (drTXN["PNname_th"] != System.DBNull.Value)
                    { drTXN["PNname_th"].ToString(); }
                    if (drTXN["PNname_en"] != System.DBNull.Value)
                    { drTXN["PNname_en"].ToString(); }
                    if (drTXN["PNaddress1"] != System.DBNull.Value)
                    { drTXN["PNaddress1"].ToString(); }
                    if (drTXN["PNaddress2"] != System.DBNull.Value)
                    { drTXN["PNaddress2"].ToString(); }
                    if (drTXN["PNaddress3"] != System.DBNull.Value)
                    { drTXN["PNaddress3"].ToString(); }
                    if (drTXN["AltWhtName"] != System.DBNull.Value)
                    { drTXN["AltWhtName"].ToString(); }
                    if (drTXN["AltWhtaddress1"] != System.DBNull.Value)
                    { drTXN["AltWhtaddress1"].ToString(); }
                    if (drTXN["AltWhtaddress2"] != System.DBNull.Value)
                    { drTXN["AltWhtaddress2"].ToString(); }
                    if (drTXN["AltWhtaddress3"] != System.DBNull.Value)
                    { drTXN["AltWhtaddress3"].ToString(); }
                    if (drTXN["PNemail"] != System.DBNull.Value)
                    { drTXN["PNemail"].ToString(); }
                    if (drTXN["PNfax"] != System.DBNull.Value)
                    { drTXN["PNfax"].ToString(); }
                    if (drTXN["PNmobile"] != System.DBNull.Value)
                    { drTXN["PNmobile"].ToString(); }
                    if (drTXN["PNadvice"] != System.DBNull.Value)
                    { drTXN["PNadvice"].ToString(); }
                    if (drTXN["PNbank"] != System.DBNull.Value)
                    { drTXN["PNbank"].ToString(); }
                    if (drTXN["PNacc"] != System.DBNull.Value)
                    { drTXN["PNacc"].ToString(); }
                    if (drTXN["PNcharge"] != System.DBNull.Value)
                    { drTXN["PNcharge"].ToString(); }
                    if (drTXN["PNlocation"] != System.DBNull.Value)
                    { PNlocation = drTXN["PNlocation"].ToString(); }
                    if (drTXN["PNdelivery"] != System.DBNull.Value)
                    { drTXN["PNdelivery"].ToString(); }
                    if (drTXN["PNexchangeDocs"] != System.DBNull.Value)
                    { drTXN["PNexchangeDocs"].ToString(); }
                    // The results of these conversions are not kept, but a value that cannot be
                    // converted still throws here and ends the whole batch through the catch.
                    if (drTXN["CrtPresent"] != System.DBNull.Value)
                    { System.Convert.ToBoolean(drTXN["CrtPresent"]); }
                    if (drTXN["InvPresent"] != System.DBNull.Value)
                    { System.Convert.ToBoolean(drTXN["InvPresent"]); }
                    if (drTXN["WhtPresent"] != System.DBNull.Value)
                    { System.Convert.ToBoolean(drTXN["WhtPresent"]); }
                    if (drTXN["PayAmount"] != System.DBNull.Value)
                    { System.Convert.ToDecimal(drTXN["PayAmount"]); }
                    if (drTXN["WhtTotal"] != System.DBNull.Value)
                    { System.Convert.ToInt16(drTXN["WhtTotal"]); }
                    if (drTXN["WhtTotalAmount"] != System.DBNull.Value)
                    { System.Convert.ToDecimal(drTXN["WhtTotalAmount"]); }
                    if (drTXN["InvTotal"] != System.DBNull.Value)
                    { System.Convert.ToInt16(drTXN["InvTotal"]); }
                    if (drTXN["InvTotalAmount"] != System.DBNull.Value)
                    { System.Convert.ToDecimal(drTXN["InvTotalAmount"]); }
                    if (drTXN["CustRef"] != System.DBNull.Value)
                    { CustRef = drTXN["CustRef"].ToString(); }
                    if (drTXN["CustRemark"] != System.DBNull.Value)
                    { drTXN["CustRemark"].ToString(); }
                    if (drTXN["PaymentTypeCode"] != System.DBNull.Value)
                    { drTXN["PaymentTypeCode"].ToString(); }
                    if (drTXN["ServicesType"] != System.DBNull.Value)
                    { drTXN["ServicesType"].ToString(); }
                    if (drTXN["WHTRunNo"] != System.DBNull.Value)
                    { drTXN["WHTRunNo"].ToString(); }
                    if (drTXN["WHTSeqNo"] != System.DBNull.Value)
                    { drTXN["WHTSeqNo"].ToString(); }
                    if (drTXN["WHTSignatory"] != System.DBNull.Value)
                    { drTXN["WHTSignatory"].ToString(); }
                    if (drTXN["WHTPayType"] != System.DBNull.Value)
                    { drTXN["WHTPayType"].ToString(); }
                    if (drTXN["WHTRemark"] != System.DBNull.Value)
                    { drTXN["WHTRemark"].ToString(); }
                    if (drTXN["WHTDeductDate"] != System.DBNull.Value)
                    { System.Convert.ToDateTime(drTXN["WHTDeductDate"]); }
                    if (drTXN["Remark"] != System.DBNull.Value)
                    { drTXN["Remark"].ToString(); }

                    // Finds the transaction's group. BNT transactions match on transaction number
                    // in column 5; others match on product code and location. The scan does not
                    // stop at the first hit, so the last matching row wins. With no match, iBR
                    // stays -1 and the next array access throws, which fails the batch.
                    int iBR = -1;
                    int iSeqNo = -1;
                    for (int intG = 0; intG <= Array002.GetUpperBound(0); intG++)
                    {
                        if (ProductCode == "BNT")
                        {
                            if (TxnNo.ToString() == Array002[intG, 5])
                            {
                                iBR = intG;
                                // Column 0 holds the row's own index, so iSeqNo ends up equal to
                                // iBR.
                                iSeqNo = System.Convert.ToInt16(Array002[intG, 0]);
                            }
                        }
                        else
                        {
                            if ((ProductCode == Array002[intG, 3]) && (PNlocation == Array002[intG, 4]))
                            {
                                iBR = intG;
                                iSeqNo = System.Convert.ToInt16(Array002[intG, 0]);
                            }
                        }
                    }
                 

                    // The first transaction of a group creates the group's 002 line; until then
                    // column 13 is empty and the line is skipped in the output loop.
                    if (Array002[iBR, 13] == "")
                    {
                        Array002[iBR, 13] = S1_002_BAT(iSeqNo, iBR, drBATCH);
                    }



                    // Builds this transaction's detail text, using the group index as the sequence
                    // written into every detail line.
                    str002 = S1_003_004_TXN(drTXN, iSeqNo, intR, dteValueDate,strComAcc);

                    Array002[iBR, 14] = Array002[iBR, 14] + str002;
                    // Rebuilt after every transaction so that a count raised by splitting in
                    // S1_003_004_TXN appears in the 002 line.
                    Array002[iBR, 13] = S1_002_BAT(iSeqNo, iBR, drBATCH);

                    // Reports how many rows are done; i counts the same rows as intR.
                    Action = "READROW";
                    bgwork.ReportProgress(i);
                    i += 1;
                }
            }
            catch (Exception error)
            {
                // Errors are added to strError and bolDone is cleared. The caller then stops
                // without writing the file.
                string err = error.Message;
                // Each entry has the form " => Error : Cust. Ref. No. <reference>", then a
                // newline, a tab, the exception message and a newline. The reference is the one
                // read from the failing row, or empty if the row failed before that column was
                // read.
                strError = strError + " => Error : Cust. Ref. No. " + CustRef + "\n\t" + err + "\n";
                bolDone = false;
            }
            finally
            {
                // Runs after success and after failure alike, so the row bar always gets a final
                // report.
                Action = "READROW";
                bgwork.ReportProgress(i);
            }
        }
        /// <summary>
        /// Turns one transaction into its detail text: one or more 003 lines, each followed by a
        /// 004 line, with the 005 and 006 lines placed after the first 004. It also advances the
        /// group's counters in Array002 and adds one dsSource row for each 003 line. On an
        /// exception it records the reference, clears bolDone and returns whatever text it has
        /// built so far.
        /// </summary>
        private string S1_003_004_TXN(DataRow drTXN, int BatchSeqNo, int SeqNo, DateTime dteValueDate,string strComAcc)
        {
            string str003 = "";

            string COMAccName = "";
            bool SplitTxn = false;
            bool CrtPresent = false;
            bool InvPresent = false;
            bool WhtPresent = false;
            int TrfCodeScbAccout = 0;
            int TrfCodeOthersBank = 0;

            try
            {
                S1.Business.blCOMACCOUNT aptCOMACCOUNT = new S1.Business.blCOMACCOUNT();
                DataTable tbCOMACCOUNT = new DataTable();
                // The company account row is looked up with strComAcc, the batch's debit account.
                // If no row is found, all four flags stay false, so no line gets a Y flag and no
                // amount is split.
                tbCOMACCOUNT = aptCOMACCOUNT.SelectByPk(frmMain.CompanyNo, strComAcc);
                if (tbCOMACCOUNT.Rows.Count > 0)
                {
                    DataRow drCOMACCOUNT;
                    drCOMACCOUNT = tbCOMACCOUNT.Rows[0];

                    if (drCOMACCOUNT["AccountName"] != System.DBNull.Value)
                    { COMAccName = drCOMACCOUNT["AccountName"].ToString(); }
                    if (drCOMACCOUNT["SplitTxn"] != System.DBNull.Value)
                    { SplitTxn = System.Convert.ToBoolean(drCOMACCOUNT["SplitTxn"]); }
                    if (drCOMACCOUNT["CrtPresent"] != System.DBNull.Value)
                    { CrtPresent = System.Convert.ToBoolean(drCOMACCOUNT["CrtPresent"]); }
                    if (drCOMACCOUNT["InvPresent"] != System.DBNull.Value)
                    { InvPresent = System.Convert.ToBoolean(drCOMACCOUNT["InvPresent"]); }
                    if (drCOMACCOUNT["WhtPresent"] != System.DBNull.Value)
                    { WhtPresent = System.Convert.ToBoolean(drCOMACCOUNT["WhtPresent"]); }
                    if (drCOMACCOUNT["TrfCodeScbAccout"] != System.DBNull.Value)
                    { drCOMACCOUNT["TrfCodeScbAccout"].ToString(); }
                    if (drCOMACCOUNT["TrfCodeOthersBank"] != System.DBNull.Value)
                    { drCOMACCOUNT["TrfCodeOthersBank"].ToString(); }
                    if (drCOMACCOUNT["AccClearingHouse"] != System.DBNull.Value)
                    { drCOMACCOUNT["AccClearingHouse"].ToString(); }
                    if (drCOMACCOUNT["ChqCodeSameArea"] != System.DBNull.Value)
                    { drCOMACCOUNT["ChqCodeSameArea"].ToString(); }
                    if (drCOMACCOUNT["ChqCodeOthersArea"] != System.DBNull.Value)
                    { drCOMACCOUNT["ChqCodeOthersArea"].ToString(); }
                }

                //========================== Variable Write 003 Start ==========================
                long TxnNo = 0;
                String ProductCode = "";
                String PNcode = "";
                String PNtax = "";
                String PNtax_type = "";
                String PNname_th = "";
                String PNname_en = "";
                String PNaddress1 = "";
                String PNaddress2 = "";
                String PNaddress3 = "";
                string AltWhtName = "";
                string AltWhtaddress1 = "";
                string AltWhtaddress2 = "";
                string AltWhtaddress3 = "";
                String PNemail = "";
                String PNfax = "";
                String PNmobile = "";
                string PNadvice = "";
                String PNbank = "";
                String PNbrn = "";
                String PNacc = "";
                String PNcharge = "";
                String PNlocation = "";
                String PNdelivery = "";
                String PNexchangeDocs = "";
                String CrtPresentW = "N";
                String InvPresentW = "N";
                String WhtPresentW = "N";
                decimal PayAmount = 0;
                int WhtTotal = 0;
                decimal WhtTotalAmount = 0;
                int InvTotal = 0;
                decimal InvTotalAmount = 0;
                String CustRef = "";
                String CustRemark = "";
                String PaymentTypeCode = "";
                String ServicesType = "";
                String WHTRunNo = "";
                String WHTSeqNo = "";
                String WHTSignatory = "";
                String WHTPayType = "";
                String WHTRemark = "";
                // WHTDeductDate is not read from the transaction; it stays the batch value date
                // and is written only when the WHT flag is Y.
                DateTime WHTDeductDate = dteValueDate;
                String Remark = "";

                if (drTXN["TxnNo"] != System.DBNull.Value)
                { TxnNo = System.Convert.ToInt64(drTXN["TxnNo"].ToString()); }
                if (drTXN["ProductCode"] != System.DBNull.Value)
                { ProductCode = drTXN["ProductCode"].ToString(); }
                if (drTXN["PNcode"] != System.DBNull.Value)
                { PNcode = drTXN["PNcode"].ToString(); }
                if (drTXN["PNtax"] != System.DBNull.Value)
                { PNtax = drTXN["PNtax"].ToString(); }
                if (drTXN["PNtax_type"] != System.DBNull.Value)
                { PNtax_type = drTXN["PNtax_type"].ToString(); }
                if (drTXN["PNname_th"] != System.DBNull.Value)
                { PNname_th = drTXN["PNname_th"].ToString(); }
                if (drTXN["PNname_en"] != System.DBNull.Value)
                { PNname_en = drTXN["PNname_en"].ToString(); }
                if (drTXN["PNaddress1"] != System.DBNull.Value)
                { PNaddress1 = drTXN["PNaddress1"].ToString(); }
                if (drTXN["PNaddress2"] != System.DBNull.Value)
                { PNaddress2 = drTXN["PNaddress2"].ToString(); }
                if (drTXN["PNaddress3"] != System.DBNull.Value)
                { PNaddress3 = drTXN["PNaddress3"].ToString(); }
                if (drTXN["AltWhtName"] != System.DBNull.Value)
                { AltWhtName = drTXN["AltWhtName"].ToString(); }
                if (drTXN["AltWhtaddress1"] != System.DBNull.Value)
                { AltWhtaddress1 = drTXN["AltWhtaddress1"].ToString(); }
                if (drTXN["AltWhtaddress2"] != System.DBNull.Value)
                { AltWhtaddress2 = drTXN["AltWhtaddress2"].ToString(); }
                if (drTXN["AltWhtaddress3"] != System.DBNull.Value)
                { AltWhtaddress3 = drTXN["AltWhtaddress3"].ToString(); }
                if (drTXN["PNemail"] != System.DBNull.Value)
                { PNemail = drTXN["PNemail"].ToString(); }
                if (drTXN["PNfax"] != System.DBNull.Value)
                { PNfax = drTXN["PNfax"].ToString(); }
                if (drTXN["PNmobile"] != System.DBNull.Value)
                { PNmobile = drTXN["PNmobile"].ToString(); }
                if (drTXN["PNadvice"] != System.DBNull.Value)
                { PNadvice = drTXN["PNadvice"].ToString(); }
                // Bank and account are kept only for E-type products (see Is_E_ProductType). For
                // other products they stay empty until the bank section below sets fixed values.
                if (drTXN["PNbank"] != System.DBNull.Value)
                {
                    if (Is_E_ProductType(ProductCode) > 0)
                    {
                        PNbank = drTXN["PNbank"].ToString();
                    }
                }
                if (drTXN["PNacc"] != System.DBNull.Value)
                {
                    if (Is_E_ProductType(ProductCode) > 0)
                    {
                        PNacc = drTXN["PNacc"].ToString();
                    }
                }
                // The charge code is kept only when it trims and upper-cases to "B", and then the
                // untrimmed original text is what gets written. Any other value becomes empty.
                if (drTXN["PNcharge"] != System.DBNull.Value)
                {
                    PNcharge = drTXN["PNcharge"].ToString();
                    if (PNcharge.Trim().ToUpper() != "B")
                    {
                        PNcharge = "";
                    }
                }
                if (drTXN["PNlocation"] != System.DBNull.Value)
                { PNlocation = drTXN["PNlocation"].ToString(); }
                if (drTXN["PNdelivery"] != System.DBNull.Value)
                { PNdelivery = drTXN["PNdelivery"].ToString(); }
                if (drTXN["PNexchangeDocs"] != System.DBNull.Value)
                { PNexchangeDocs = drTXN["PNexchangeDocs"].ToString(); }
                // Each presence flag becomes "Y" only when it is set on both the transaction and
                // the company account; otherwise it stays "N".
                if (drTXN["CrtPresent"] != System.DBNull.Value)
                {
                    if (System.Convert.ToBoolean(drTXN["CrtPresent"]) == true)
                    {
                        if (CrtPresent == true)
                        {
                            CrtPresentW = "Y";
                        }
                    }
                }
                if (drTXN["InvPresent"] != System.DBNull.Value)
                {
                    if (System.Convert.ToBoolean(drTXN["InvPresent"]) == true)
                    {
                        if (InvPresent == true)
                        {
                            InvPresentW = "Y";
                        }
                    }
                }
                if (drTXN["WhtPresent"] != System.DBNull.Value)
                {
                    if (System.Convert.ToBoolean(drTXN["WhtPresent"]) == true)
                    {
                        if (WhtPresent == true)
                        {
                            WhtPresentW = "Y";
                        }
                    }
                }
                if (drTXN["PayAmount"] != System.DBNull.Value)
                { PayAmount = System.Convert.ToDecimal(drTXN["PayAmount"]); }
                if (drTXN["WhtTotal"] != System.DBNull.Value)
                { WhtTotal = System.Convert.ToInt16(drTXN["WhtTotal"]); }
                if (drTXN["WhtTotalAmount"] != System.DBNull.Value)
                { WhtTotalAmount = System.Convert.ToDecimal(drTXN["WhtTotalAmount"]); }
                if (drTXN["InvTotal"] != System.DBNull.Value)
                { InvTotal = System.Convert.ToInt16(drTXN["InvTotal"]); }
                if (drTXN["InvTotalAmount"] != System.DBNull.Value)
                { InvTotalAmount = System.Convert.ToDecimal(drTXN["InvTotalAmount"]); }
                if (drTXN["CustRef"] != System.DBNull.Value)
                { CustRef = drTXN["CustRef"].ToString(); }
                if (drTXN["CustRemark"] != System.DBNull.Value)
                { CustRemark = drTXN["CustRemark"].ToString(); }
                if (drTXN["PaymentTypeCode"] != System.DBNull.Value)
                { PaymentTypeCode = drTXN["PaymentTypeCode"].ToString(); }
                if (drTXN["ServicesType"] != System.DBNull.Value)
                { ServicesType = drTXN["ServicesType"].ToString(); }
                if (drTXN["WHTRunNo"] != System.DBNull.Value)
                { WHTRunNo = drTXN["WHTRunNo"].ToString(); }
                if (drTXN["WHTSeqNo"] != System.DBNull.Value)
                { WHTSeqNo = drTXN["WHTSeqNo"].ToString(); }
                if (drTXN["WHTSignatory"] != System.DBNull.Value)
                { WHTSignatory = drTXN["WHTSignatory"].ToString(); }
                if (drTXN["WHTPayType"] != System.DBNull.Value)
                { WHTPayType = drTXN["WHTPayType"].ToString(); }
                if (drTXN["WHTRemark"] != System.DBNull.Value)
                { WHTRemark = drTXN["WHTRemark"].ToString(); }
                if (drTXN["Remark"] != System.DBNull.Value)
                { Remark = drTXN["Remark"].ToString(); }

                // ITMXacc receives bank, branch and account by ref, so it can replace all three
                // before they are written. It is called only for E-type products that have both
                // bank and account.
                if (Is_E_ProductType(ProductCode) > 0 && PNbank.Trim() != "" && PNacc.Trim() != "")
                {
                    ClassCommon.ITMXacc(ref PNbank, ref PNbrn, ref PNacc, PayAmount);
                }

                int CountNo = 0;
                decimal CummAmount = 0;
                // Line numbers run per group: column 11 holds the last number used and column 12
                // the running total. For example, with column 11 at 4, this transaction's first
                // line is number 5.
                CountNo = System.Convert.ToInt16(Array002[BatchSeqNo, 11]) + 1;
                CummAmount = System.Convert.ToDecimal(Array002[BatchSeqNo, 12]) + PayAmount;
                //=========================== Variable Write 003 End ===========================

                //=========================== Make string 003 Start ===========================
                bool SplitPay = (SplitTxn == true) && (Is_E_ProductType(ProductCode) > 0) && (PayAmount > 2000000) && (PNbank != "014");
                // Splitting requires all four conditions: SplitTxn on the account, an E-type
                // product, an amount above 2,000,000 and a bank other than "014".
                decimal RemainAmount = PayAmount;
                int SplitCount = 1;
                if (SplitPay == true)
                {
                    // Number of lines needed: 4,500,000 / 2,000,000 = 2.25, which rounds up to 3.
                    SplitCount = System.Convert.ToInt32(Math.Ceiling(RemainAmount / 2000000));
                }

                for (int intS = 0; intS < SplitCount; intS++)
                {
                    // Each line takes 2,000,000 until less than that remains. With 4,500,000 the
                    // lines carry 2,000,000, 2,000,000 and 500,000. Without splitting, the single
                    // line carries the whole amount.
                    decimal LineAmount = RemainAmount;
                    if (SplitPay == true && RemainAmount > 2000000)
                    {
                        LineAmount = 2000000;
                    }

                    // The first line starts str003 from scratch and later lines are appended, so
                    // the returned text holds every split line.
                    if (intS == 0)
                    { str003 = "003"; }
                    else
                    { str003 += "003"; }
                    // The 003 layout starts with the line number (6), the account (25), the amount
                    // with three implied decimals (16), "THB" and the group's 1-based sequence
                    // (8).
                    str003 += ClassCommon.FillZeroLeft(6, CountNo.ToString());
                    str003 += ClassCommon.FillSpaceRight(25, PNacc);
                    str003 += ClassCommon.FillZeroLeft(16, (LineAmount * 1000).ToString("#"));
                    str003 += "THB";
                    str003 += ClassCommon.FillZeroLeft(8, (BatchSeqNo + 1).ToString());
                    // WHT and invoice flags belong only to the first line; extra split lines carry
                    // "N" for both.
                    if (intS == 0)
                    {
                        str003 += WhtPresentW;
                        str003 += InvPresentW;
                    }
                    else
                    {
                        str003 += "N";
                        str003 += "N";
                    }
                    str003 += CrtPresentW;

                    // An empty delivery mode is written as "S", and the changed value also goes
                    // into the dsSource row.
                    if (PNdelivery.Trim() == "")
                    {
                        PNdelivery = "S";
                    }
                    str003 += ClassCommon.FillSpaceRight(1, PNdelivery);
                    // Location and tax type are zero-filled to 4 and 2, then come the WHT run
                    // number (14) and WHT sequence (6).
                    str003 += ClassCommon.FillZeroLeft(4, PNlocation);
                    str003 += ClassCommon.FillZeroLeft(2, PNtax_type);
                    str003 += ClassCommon.FillSpaceRight(14, WHTRunNo);
                    str003 += ClassCommon.FillZeroLeft(6, WHTSeqNo);
                    // WHT and invoice counts and amounts also belong only to the first line; extra
                    // split lines get zero counts and zero-filled empty amounts.
                    if (intS == 0)
                    {
                        str003 += ClassCommon.FillZeroLeft(2, WhtTotal.ToString());
                        str003 += ClassCommon.FillZeroLeft(16, (WhtTotalAmount * 1000).ToString("#"));
                        str003 += ClassCommon.FillZeroLeft(6, InvTotal.ToString());
                        str003 += ClassCommon.FillZeroLeft(16, (InvTotalAmount * 1000).ToString("#"));
                    }
                    else
                    {
                        str003 += ClassCommon.FillZeroLeft(2, "0");
                        str003 += ClassCommon.FillZeroLeft(16, "");
                        str003 += ClassCommon.FillZeroLeft(6, "0");
                        str003 += ClassCommon.FillZeroLeft(16, "");
                    }
                    str003 += ClassCommon.FillSpaceRight(1, WHTPayType);
                    str003 += ClassCommon.FillSpaceRight(40, WHTRemark);

                    // The deduct date field is filled only when the WHT flag is Y; otherwise it is
                    // eight blanks.
                    if (WhtPresentW == "Y")
                    {
                        str003 += ClassCommon.FillSpaceRight(8, WHTDeductDate.ToString("yyyyMMdd", culture));
                    }
                    else
                    {
                        str003 += ClassCommon.FillSpaceRight(8, "");
                    }

                    // Beneficiary bank block: code (3), bank short name (35), branch (4) and a
                    // 35-character description made from the name and branch.
                    if (Is_E_ProductType(ProductCode) > 0)
                    {
                        if (PNbank != "111")
                        {
                            str003 += ClassCommon.FillZeroLeft(3, PNbank);
                            str003 += ClassCommon.FillSpaceRight(35, GetBankName(PNbank));
                            str003 += ClassCommon.FillZeroLeft(4, PNbrn);
                            str003 += ClassCommon.FillSpaceRight(35, GetBankName(PNbank) + " brn: " + PNbrn);
                        }
                        else
                        {
                            // For bank "111" the code and branch are blank and the description
                            // depends on account length: 10 characters add "MOB" and the account,
                            // 13 add "NAT" and the account, and any other length leaves only the
                            // label.
                            str003 += ClassCommon.FillSpaceLeft(3, "");
                            str003 += ClassCommon.FillSpaceRight(35, "PromptPay");
                            str003 += ClassCommon.FillSpaceLeft(4, "");
                            if (PNacc.Length == 10)
                            {
                                str003 += ClassCommon.FillSpaceRight(35, "PromptPay: MOB " + PNacc);
                            }
                            else if (PNbank == "111" && PNacc.Length == 13)
                            {
                                str003 += ClassCommon.FillSpaceRight(35, "PromptPay: NAT " + PNacc);
                            }
                            else
                            {
                                str003 += ClassCommon.FillSpaceRight(35, "PromptPay: ");
                            }
                        }
                    }
                    else
                    {
                        // For non-E products the bank is always "014" and the branch "0111". These
                        // values overwrite PNbank and PNbrn, so the field checks below and the
                        // dsSource row use them.
                        PNbank = "014";
                        PNbrn = "0111";
                        str003 += ClassCommon.FillZeroLeft(3, PNbank);
                        str003 += ClassCommon.FillSpaceRight(35, GetBankName(PNbank));
                        str003 += ClassCommon.FillZeroLeft(4, PNbrn);
                        str003 += ClassCommon.FillSpaceRight(35, GetBankName(PNbank) + " brn: " + PNbrn);
                    }

                    str003 += ClassCommon.FillSpaceRight(1, WHTSignatory);

                    // An empty advice code is written as "N", which also selects the default case
                    // of the contact switch below.
                    if (PNadvice.Trim() == "")
                    {
                        PNadvice = "N";
                    }
                    str003 += ClassCommon.FillSpaceRight(1, PNadvice);
                    str003 += ClassCommon.FillSpaceRight(20, CustRef);
                    str003 += ClassCommon.FillSpaceRight(1, PNexchangeDocs);

                    // Three-character type plus "04". The type is blank for bank "014"; for bank
                    // "111" it is MOB or NAT depending on whether the account length is 10 or 13;
                    // any other bank gets CSH.
                    if (PNbank != "014")
                    {
                        if (PNbank == "111" && PNacc.Length == 10)
                        {
                            str003 += ClassCommon.FillSpaceRight(3, "MOB");
                            str003 += ClassCommon.FillSpaceRight(2, "04");
                        }
                        else if (PNbank == "111" && PNacc.Length == 13)
                        {
                            str003 += ClassCommon.FillSpaceRight(3, "NAT");
                            str003 += ClassCommon.FillSpaceRight(2, "04");
                        }
                        else
                        {
                            str003 += ClassCommon.FillSpaceRight(3, "CSH");
                            str003 += ClassCommon.FillSpaceRight(2, "04");
                        }
                    }
                    else
                    {
                        str003 += ClassCommon.FillSpaceRight(3, "");
                        str003 += ClassCommon.FillSpaceRight(2, "04");
                    }

                    // The line ends with the remark (50), 18 blanks and the charge code (2).
                    str003 += ClassCommon.FillSpaceRight(50, Remark);
                    str003 += ClassCommon.FillSpaceRight(18, "");
                    str003 += ClassCommon.FillSpaceRight(2, PNcharge);

                    // The 004 line follows on its own line, with the same group sequence and line
                    // number, then tax ID, Thai name, three address lines, ten zeros and the
                    // English name.
                    str003 += "\r\n004";
                    str003 += ClassCommon.FillZeroLeft(8, (BatchSeqNo + 1).ToString());
                    str003 += ClassCommon.FillZeroLeft(6, CountNo.ToString());
                    str003 += ClassCommon.FillSpaceRight(15, PNtax);
                    str003 += ClassCommon.FillSpaceRight(100, PNname_th);
                    str003 += ClassCommon.FillSpaceRight(70, PNaddress1);
                    str003 += ClassCommon.FillSpaceRight(70, PNaddress2);
                    str003 += ClassCommon.FillSpaceRight(70, PNaddress3);
                    str003 += ClassCommon.FillZeroLeft(10, "");
                    str003 += ClassCommon.FillSpaceRight(70, PNname_en);

                    // Contact fields are fax (10), mobile (10) and e-mail (64). Only the one
                    // chosen by the advice code is filled: E fills e-mail, F fax and S mobile. Any
                    // other code leaves zeros and blanks.
                    switch (PNadvice)
                    {
                        case "E":
                            str003 += ClassCommon.FillZeroLeft(10, "0");
                            str003 += ClassCommon.FillZeroLeft(10, "0");
                            str003 += ClassCommon.FillSpaceRight(64, PNemail);
                            break;
                        case "F":
                            str003 += ClassCommon.FillZeroLeft(10, PNfax);
                            str003 += ClassCommon.FillZeroLeft(10, "0");
                            str003 += ClassCommon.FillSpaceRight(64, "");
                            break;
                        case "S":
                            str003 += ClassCommon.FillZeroLeft(10, "0");
                            str003 += ClassCommon.FillZeroLeft(10, PNmobile);
                            str003 += ClassCommon.FillSpaceRight(64, "");
                            break;
                        default:
                            str003 += ClassCommon.FillZeroLeft(10, "0");
                            str003 += ClassCommon.FillZeroLeft(10, "0");
                            str003 += ClassCommon.FillSpaceRight(64, "");
                            break;
                    }

                    // A non-blank alternate WHT name brings in its own name and address lines.
                    // With a blank name the whole block is spaces, even if addresses are present.
                    if (AltWhtName.Trim() == "")
                    {
                        str003 += ClassCommon.FillSpaceRight(100, "");
                        str003 += ClassCommon.FillSpaceRight(70, "");
                        str003 += ClassCommon.FillSpaceRight(70, "");
                        str003 += ClassCommon.FillSpaceRight(70, "");
                    }
                    else
                    {
                        str003 += ClassCommon.FillSpaceRight(100, AltWhtName);
                        str003 += ClassCommon.FillSpaceRight(70, AltWhtaddress1);
                        str003 += ClassCommon.FillSpaceRight(70, AltWhtaddress2);
                        str003 += ClassCommon.FillSpaceRight(70, AltWhtaddress3);
                    }

                    // Only the first line gets the 005 and 006 lines. Each of those lines starts
                    // with CRLF, so they follow the 004 line, and the block then ends with CRLF.
                    if (intS == 0)
                    {
                        str003 += S1_005_WHT(System.Convert.ToInt64(TxnNo), BatchSeqNo, CountNo);
                        str003 += S1_006_INV(System.Convert.ToInt64(TxnNo), BatchSeqNo, CountNo);
                        str003 += NEWLINE;
                    }
                    else
                    {
                        // Each extra split line counts as a new transaction: iCountTxn feeds the
                        // 999 trailer and column 5 feeds the group's 002 count.
                        str003 += NEWLINE;
                        iCountTxn += 1;
                        Array002[BatchSeqNo, 5] = (System.Convert.ToInt16(Array002[BatchSeqNo, 5]) + 1).ToString();
                    }
                    // Once RemainAmount is 2,000,000 or less, the next line takes all of it, and
                    // the loop count guarantees that line is the last.
                    RemainAmount -= 2000000;

                    // After each line, column 11 stores that line's number and CountNo moves on.
                    // Three split lines starting at 5 therefore use 5, 6 and 7 and leave 7 stored.
                    // Column 12 is increased by the full amount once per transaction, because
                    // CummAmount was computed before the loop.
                    Array002[BatchSeqNo, 11] = CountNo.ToString();
                    Array002[BatchSeqNo, 12] = CummAmount.ToString();
                    CountNo = System.Convert.ToInt16(Array002[BatchSeqNo, 11]) + 1;

                    #region BatchSeqNo

                    // The group's dsSource table is created on first use with a fixed set of
                    // columns. The column names must match the row fields set below, because
                    // indexing a DataRow by an unknown column name throws.
                    intTable = BatchSeqNo;
                    if (!dsSource.Tables.Contains("Table" + intTable.ToString()))
                    {
                        DataTable tblSource = dsSource.Tables.Add("Table" + intTable.ToString());
                        tblSource.Columns.Add("TxnNo", typeof(Int64));
                        tblSource.Columns.Add("BatchNo", typeof(Int64));
                        tblSource.Columns.Add("COMcode", typeof(String));
                        tblSource.Columns.Add("COMAccount", typeof(String));
                        tblSource.Columns.Add("COMAccName", typeof(String));
                        tblSource.Columns.Add("ValueDate", typeof(DateTime));
                        tblSource.Columns.Add("ProductCode", typeof(String));
                        tblSource.Columns.Add("PNcode", typeof(String));
                        tblSource.Columns.Add("PNtax", typeof(String));
                        tblSource.Columns.Add("PNtax_type", typeof(String));
                        tblSource.Columns.Add("PNname_th", typeof(String));
                        tblSource.Columns.Add("PNname_en", typeof(String));
                        tblSource.Columns.Add("PNaddress1", typeof(String));
                        tblSource.Columns.Add("PNaddress2", typeof(String));
                        tblSource.Columns.Add("PNaddress3", typeof(String));
                        tblSource.Columns.Add("AltWhtName", typeof(String));
                        tblSource.Columns.Add("AltWhtaddress1", typeof(String));
                        tblSource.Columns.Add("AltWhtaddress2", typeof(String));
                        tblSource.Columns.Add("AltWhtaddress3", typeof(String));
                        tblSource.Columns.Add("PNemail", typeof(String));
                        tblSource.Columns.Add("PNfax", typeof(String));
                        tblSource.Columns.Add("PNmobile", typeof(String));
                        tblSource.Columns.Add("PNadvice", typeof(String));
                        tblSource.Columns.Add("PNbank", typeof(String));
                        tblSource.Columns.Add("PNbrn", typeof(String));
                        tblSource.Columns.Add("PNacc", typeof(String));
                        tblSource.Columns.Add("PNcharge", typeof(String));
                        tblSource.Columns.Add("PNlocation", typeof(String));
                        tblSource.Columns.Add("PNdelivery", typeof(String));
                        tblSource.Columns.Add("PNexchangeDocs", typeof(String));
                        tblSource.Columns.Add("CrtPresent", typeof(String));
                        tblSource.Columns.Add("InvPresent", typeof(String));
                        tblSource.Columns.Add("WhtPresent", typeof(String));
                        tblSource.Columns.Add("PayAmount", typeof(decimal));
                        tblSource.Columns.Add("WhtTotal", typeof(Int32));
                        tblSource.Columns.Add("WhtTotalAmount", typeof(decimal));
                        tblSource.Columns.Add("InvTotal", typeof(Int32));
                        tblSource.Columns.Add("InvTotalAmount", typeof(decimal));
                        tblSource.Columns.Add("CustRef", typeof(String));
                        tblSource.Columns.Add("CustRemark", typeof(String));
                        tblSource.Columns.Add("PaymentTypeCode", typeof(String));
                        tblSource.Columns.Add("ServicesType", typeof(String));
                        tblSource.Columns.Add("WHTRunNo", typeof(String));
                        tblSource.Columns.Add("WHTSeqNo", typeof(String));
                        tblSource.Columns.Add("WHTSignatory", typeof(String));
                        tblSource.Columns.Add("WHTPayType", typeof(String));
                        tblSource.Columns.Add("WHTRemark", typeof(String));
                        tblSource.Columns.Add("WHTDeductDate", typeof(DateTime));
                        tblSource.Columns.Add("Remark", typeof(String));
                    }

                    // One row per 003 line, so a transaction split into three lines adds three
                    // rows, each with the full PayAmount.
                    DataRow myRow = dsSource.Tables["Table" + intTable.ToString()].NewRow();
                    myRow["TxnNo"] = TxnNo;
                    // The BatchNo column holds the group index, not the batch number.
                    myRow["BatchNo"] = BatchSeqNo;
                    myRow["COMcode"] = frmMain.CompanyCode;
                    myRow["COMAccount"] = Key2;
                    myRow["COMAccName"] = COMAccName;
                    myRow["ValueDate"] = dteValueDate;
                    myRow["ProductCode"] = ProductCode;
                    myRow["PNcode"] = PNcode;
                    myRow["PNtax"] = PNtax;
                    myRow["PNtax_type"] = PNtax_type;
                    myRow["PNname_th"] = PNname_th;
                    myRow["PNname_en"] = PNname_en;
                    myRow["PNaddress1"] = PNaddress1;
                    myRow["PNaddress2"] = PNaddress2;
                    myRow["PNaddress3"] = PNaddress3;
                    myRow["AltWhtName"] = AltWhtName;
                    myRow["AltWhtaddress1"] = AltWhtaddress1;
                    myRow["AltWhtaddress2"] = AltWhtaddress2;
                    myRow["AltWhtaddress3"] = AltWhtaddress3;
                    myRow["PNemail"] = PNemail;
                    myRow["PNfax"] = PNfax;
                    myRow["PNmobile"] = PNmobile;
                    myRow["PNadvice"] = PNadvice;
                    myRow["PNbank"] = PNbank;
                    myRow["PNbrn"] = PNbrn;
                    myRow["PNacc"] = PNacc;
                    myRow["PNcharge"] = PNcharge;
                    myRow["PNlocation"] = PNlocation;
                    myRow["PNdelivery"] = PNdelivery;
                    myRow["PNexchangeDocs"] = PNexchangeDocs;
                    myRow["CrtPresent"] = CrtPresentW;
                    myRow["InvPresent"] = InvPresentW;
                    myRow["WhtPresent"] = WhtPresentW;
                    myRow["PayAmount"] = PayAmount;
                    myRow["WhtTotal"] = WhtTotal;
                    myRow["WhtTotalAmount"] = WhtTotalAmount;
                    myRow["InvTotal"] = InvTotal;
                    myRow["InvTotalAmount"] = InvTotalAmount;
                    myRow["CustRef"] = CustRef;
                    myRow["CustRemark"] = CustRemark;
                    myRow["PaymentTypeCode"] = PaymentTypeCode;
                    myRow["ServicesType"] = ServicesType;
                    myRow["WHTRunNo"] = WHTRunNo;
                    myRow["WHTSeqNo"] = WHTSeqNo;
                    myRow["WHTSignatory"] = WHTSignatory;
                    myRow["WHTPayType"] = WHTPayType;
                    myRow["WHTRemark"] = WHTRemark;
                    myRow["WHTDeductDate"] = WHTDeductDate;
                    myRow["Remark"] = Remark;

                    dsSource.Tables["Table" + intTable.ToString()].Rows.Add(myRow);

                    #endregion

                    Pre_ProductCode = ProductCode;
                }
                //=========================== Make string 003 End =========================== 
            }
            catch (Exception error)
            {
                // The reference is read again from the row itself. For a row whose CustRef is
                // DBNull, ToString gives an empty string.
                string err = error.Message;
                strError = strError + " => Error : Cust. Ref. No. " + drTXN["CustRef"].ToString() + "\n\t" + err + "\n";
                bolDone = false;
            }
            // Holds every line completed before a failure; S1_002_TXN appends it either way and
            // relies on bolDone to stop the file.
            return str003;
        }
        /// <summary>
        /// Builds one 005 line per WHT row of the transaction, each starting with CRLF, or returns
        /// an empty string when there are none. Exceptions are not caught here; they reach the
        /// catch in S1_003_004_TXN.
        /// </summary>
        private string S1_005_WHT(long intTxnNo, int BatchSeqNo, int SeqNo)
        {
            string str005 = "";
            string line005 = "";

            S1.Business.blPAYWHT aptPAYWHT005 = new S1.Business.blPAYWHT();
            DataTable tbPAYWHT005 = new DataTable();
            tbPAYWHT005 = aptPAYWHT005.SelectByIxTxnNo(intTxnNo);
            if (tbPAYWHT005.Rows.Count > 0)
            {
                for (int i = 0; i < tbPAYWHT005.Rows.Count; i++)
                {
                    decimal WhtAmount = 0;
                    String WhtIncomeType = "";
                    String WhtIncomeDesc = "";
                    decimal WhtDeductRate = 0;
                    decimal WhtBaseAmount = 0;

                    DataRow drWHT005;
                    drWHT005 = tbPAYWHT005.Rows[i];

                    // These conversions keep no value, but a value that cannot be converted still
                    // throws and ends the transaction through the caller's catch.
                    if (drWHT005["WhtNo"] != System.DBNull.Value)
                    { System.Convert.ToInt64(drWHT005["WhtNo"].ToString()); }
                    if (drWHT005["TxnNo"] != System.DBNull.Value)
                    { System.Convert.ToInt64(drWHT005["TxnNo"].ToString()); }
                    if (drWHT005["WhtAmount"] != System.DBNull.Value)
                    { WhtAmount = System.Convert.ToDecimal(drWHT005["WhtAmount"].ToString()); }
                    if (drWHT005["WhtIncomeType"] != System.DBNull.Value)
                    { WhtIncomeType = drWHT005["WhtIncomeType"].ToString(); }
                    if (drWHT005["WhtIncomeDesc"] != System.DBNull.Value)
                    { WhtIncomeDesc = drWHT005["WhtIncomeDesc"].ToString(); }
                    if (drWHT005["WhtDeductRate"] != System.DBNull.Value)
                    { WhtDeductRate = System.Convert.ToDecimal(drWHT005["WhtDeductRate"].ToString()); }
                    if (drWHT005["WhtBaseAmount"] != System.DBNull.Value)
                    { WhtBaseAmount = System.Convert.ToDecimal(drWHT005["WhtBaseAmount"].ToString()); }



                    // Layout: tag, group sequence (8), line number (6), item index (2), amount
                    // with three implied decimals (16), income type (5), description (77), rate
                    // (5) and base amount (16).
                    line005 = ClassCommon.FillSpaceRight(3, "005");
                    line005 = line005 + ClassCommon.FillZeroLeft(8, (BatchSeqNo + 1).ToString());
                    line005 = line005 + ClassCommon.FillZeroLeft(6, SeqNo.ToString());
                    // Items are numbered from 0 within the transaction, so the first WHT row gets
                    // index 0, zero-filled to 2.
                    line005 = line005 + ClassCommon.FillZeroLeft(2, (i).ToString());
                    line005 = line005 + ClassCommon.FillZeroLeft(16, (WhtAmount * 1000).ToString("#"));
                    line005 = line005 + ClassCommon.FillSpaceRight(5, WhtIncomeType);
                    line005 = line005 + ClassCommon.FillSpaceRight(77, WhtIncomeDesc);
                    // The rate is the text of decimal.ToString(), which follows the stored scale
                    // and the current culture's decimal separator, zero-filled to 5.
                    line005 = line005 + ClassCommon.FillZeroLeft(5, WhtDeductRate.ToString());
                    line005 = line005 + ClassCommon.FillZeroLeft(16, (WhtBaseAmount * 1000).ToString("#"));

                    // Every line starts with CRLF, including the first, so the block attaches
                    // straight after the 004 line without a blank line.
                    if (str005 == "")
                    { str005 = "\r\n" + line005; }
                    else
                    { str005 = str005 + "\r\n" + line005; }
                }
            }

            return str005;
        }


        /// <summary>
        /// Builds one 006 line per invoice row of the transaction, each starting with CRLF, or
        /// returns an empty string when there are none. Like S1_005_WHT, it leaves exceptions to
        /// the catch in S1_003_004_TXN.
        /// </summary>
        private string S1_006_INV(long intTxnNo, int BatchSeqNo, int SeqNo)
        {
            string str006 = "";
            string line006 = "";

            S1.Business.blPAYINV aptPAYINV006 = new S1.Business.blPAYINV();
            DataTable tbPAYINV006 = new DataTable();
            tbPAYINV006 = aptPAYINV006.SelectByIxTxnNo(intTxnNo);
            if (tbPAYINV006.Rows.Count > 0)
            {
                for (int i = 0; i < tbPAYINV006.Rows.Count; i++)
                {
                    String InvoiceNo = "";
                    decimal InvAmount = 0;
                    DateTime InvDate = DateTime.MinValue;
                    String InvDesc = "";
                    String PONo = "";
                    decimal VatAmount = 0;
                    decimal WhtAmount = 0;
                    String PrintLanguage = "";

                    DataRow drINV006;
                    drINV006 = tbPAYINV006.Rows[i];

                    if (drINV006["InvNo"] != System.DBNull.Value)
                    { System.Convert.ToInt64(drINV006["InvNo"].ToString()); }
                    if (drINV006["TxnNo"] != System.DBNull.Value)
                    { System.Convert.ToInt64(drINV006["TxnNo"].ToString()); }
                    if (drINV006["InvoiceNo"] != System.DBNull.Value)
                    { InvoiceNo = drINV006["InvoiceNo"].ToString(); }
                    if (drINV006["InvAmount"] != System.DBNull.Value)
                    { InvAmount = System.Convert.ToDecimal(drINV006["InvAmount"].ToString()); }
                    if (drINV006["InvDate"] != System.DBNull.Value)
                    { InvDate = System.Convert.ToDateTime(drINV006["InvDate"]); }
                    if (drINV006["InvDesc"] != System.DBNull.Value)
                    { InvDesc = drINV006["InvDesc"].ToString(); }
                    if (drINV006["PONo"] != System.DBNull.Value)
                    { PONo = drINV006["PONo"].ToString(); }
                    if (drINV006["VatAmount"] != System.DBNull.Value)
                    { VatAmount = System.Convert.ToDecimal(drINV006["VatAmount"].ToString()); }
                    if (drINV006["WhtAmount"] != System.DBNull.Value)
                    { WhtAmount = System.Convert.ToDecimal(drINV006["WhtAmount"].ToString()); }
                    if (drINV006["PrintLanguage"] != System.DBNull.Value)
                    { PrintLanguage = drINV006["PrintLanguage"].ToString(); }

                    line006 = ClassCommon.FillSpaceRight(3, "006");
                    line006 = line006 + ClassCommon.FillZeroLeft(8, (BatchSeqNo + 1).ToString());
                    line006 = line006 + ClassCommon.FillZeroLeft(6, SeqNo.ToString());
                    // Invoices are numbered from 0 within the transaction, zero-filled to 6,
                    // followed by the invoice number (15).
                    line006 = line006 + ClassCommon.FillZeroLeft(6, i.ToString());
                    line006 = line006 + ClassCommon.FillSpaceRight(15, InvoiceNo);

                    // For a negative amount the sign takes the first character and the digits fill
                    // the other 15, so the field stays 16 wide: -12.5 becomes "-" followed by
                    // 12500 in a 15-wide field.
                    if (InvAmount < 0)
                    {
                        InvAmount = InvAmount * -1;
                        line006 = line006 + "-" + ClassCommon.FillZeroLeft(15, (InvAmount * 1000).ToString("#"));
                    }
                    else
                    {
                        line006 = line006 + ClassCommon.FillZeroLeft(16, (InvAmount * 1000).ToString("#"));
                    }

                    // A null invoice date stays DateTime.MinValue and is written as year 1, month
                    // 1, day 1 in yyyyMMdd.
                    line006 = line006 + ClassCommon.FillSpaceRight(8, InvDate.ToString("yyyyMMdd", culture));
                    line006 = line006 + ClassCommon.FillSpaceRight(70, InvDesc);
                    line006 = line006 + ClassCommon.FillSpaceRight(15, PONo);
                    line006 = line006 + ClassCommon.FillZeroLeft(16, (VatAmount * 1000).ToString("#"));
                    // A 16-character zero-filled empty field sits between the VAT amount and the
                    // WHT amount; the line ends with the one-character print language.
                    line006 = line006 + ClassCommon.FillZeroLeft(16, "");
                    line006 = line006 + ClassCommon.FillZeroLeft(16, (WhtAmount * 1000).ToString("#"));
                    line006 = line006 + ClassCommon.FillSpaceRight(1, PrintLanguage);

                    if (str006 == "")
                    { str006 = "\r\n" + line006; }
                    else
                    { str006 = str006 + "\r\n" + line006; }
                }
            }

            return str006;
        }
        /// <summary>
        /// Builds the 999 trailer: number of groups with a 002 line, transaction count and total
        /// amount. Array002 must be built for this batch. Query errors are swallowed, and the
        /// trailer is still written with the totals gathered up to that point.
        /// </summary>
        private string S1_999(long BatchNo, int iCountFromSplit)
        {
            string strRTN = "";
            string str999 = "";
            int countBatch = 0;
            int intTxnCount = 0;
            decimal decTxnAmount = 0;

            // Starts from the number of extra split lines, so those lines are counted on top of
            // the query's counts.
            if (iCountFromSplit > 0)
            {
                intTxnCount = iCountFromSplit;
            }
            // A group counts only if it received at least one transaction, because only then is
            // column 13 non-blank.
            for (int intG = 0; intG <= Array002.GetUpperBound(0); intG++)
            {
                if (Array002[intG, 13].Trim() != "")
                {
                    countBatch += 1;
                }
            }
            
            try
            {
                S1.Business.blPAYTXN ArrCheck = new S1.Business.blPAYTXN();
                DataTable tbPAYTXNCheck = new DataTable();
                // Adds up Txn and PayAmt over the batch's grouped transaction rows; null cells add
                // nothing.
                tbPAYTXNCheck = ArrCheck.SelectByIxBatchnoGroupBy(System.Convert.ToInt64(BatchNo));
                for (int i = 0; i < tbPAYTXNCheck.Rows.Count; i++)
                {
                    int Txn = 0;
                    decimal PayAmt = 0;

                    DataRow drPAYTXN;
                    drPAYTXN = tbPAYTXNCheck.Rows[i];

                    if (drPAYTXN["Txn"] != System.DBNull.Value)
                    { Txn = System.Convert.ToInt16(drPAYTXN["Txn"]); }
                    if (drPAYTXN["PayAmt"] != System.DBNull.Value)
                    { PayAmt = System.Convert.ToDecimal(drPAYTXN["PayAmt"]); }

                    intTxnCount += Txn;
                    decTxnAmount += PayAmt;

                }
            }
            catch
            {
            }
            finally
            {
                // Example: 3 groups with lines, 2 split lines, and query rows of 4 and 1
                // transactions with 100.00 and 50.50 give "999", 3 in six digits, 7 in six digits,
                // and 150500 in sixteen.
                str999 = ClassCommon.FillSpaceRight(3, "999");
                str999 = str999 + ClassCommon.FillZeroLeft(6, countBatch.ToString());
                str999 = str999 + ClassCommon.FillZeroLeft(6, intTxnCount.ToString());
                str999 = str999 + ClassCommon.FillZeroLeft(16, (decTxnAmount * 1000).ToString("#"));
                strRTN = str999 + "\r\n";
            }
            return strRTN;
        }
        //===================================================================================================
        private string GetStringAt(String rLine, int rPosition, int rLength)
        {
            // Returns the trimmed substring at a 1-based position. For "ABCDEFG", position 3 and
            // length 3 give "CDE", and length 5 gives "CDEFG" (the second branch). A position past
            // the end gives an empty string.
            string strRTN = "";

            if (rLine.Length >= rPosition)
            {
                if (rLine.Length >= rPosition + rLength)
                {
                    strRTN = rLine.Substring((rPosition - 1), rLength);
                }
                else
                {
                    if (rLine.Length == rPosition + (rLength - 1))
                    {
                        strRTN = rLine.Substring((rPosition - 1), rLength);
                    }
                    else
                    {
                        strRTN = rLine.Substring((rPosition - 1), (rLine.Length - rPosition));
                    }
                }
            }
            return strRTN.Trim();
        }
        /// <summary>
        /// Returns false for null and DateTime, and true for short, int, long, decimal, float,
        /// double and bool without parsing. Any other value is true only if its text parses as a
        /// double in the current culture: under en-US "1,234.5" is true and "12abc" is false.
        /// </summary>
        public static bool IsNumeric(object Expression)
        {
            if (Expression == null || Expression is DateTime)
            {
                return false;
            }
            if (Expression is short || Expression is int || Expression is long || Expression is decimal || Expression is float || Expression is double || Expression is bool)
            {
                return true;
            }
            try
            {
                if (Expression is string)
                {
                    Double.Parse(Expression as string);
                }
                else
                {
                    Double.Parse(Expression.ToString());
                }
                return true;
            }
            catch
            { }
            return false;
        }
        
             
        /// <summary>
        /// Releases a COM reference with Marshal.ReleaseComObject, which throws for a non-COM
        /// object; that case shows a message box instead. GC.Collect runs in every case.
        /// </summary>
        private void releaseObject(object obj)
            {
                try
                {
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(obj);
                    obj = null;
                }
                catch (Exception ex)
                {
                    obj = null;
                    System.Windows.Forms.MessageBox.Show("Unable to release the Object " + ex.ToString());
                }
                finally
                {
                    GC.Collect();
                }
            }
        /// <summary>
        /// Moves a date's year by frmMain.DiffERA depending on frmMain.ERA and the current culture.
        /// Any ERA value other than "A.D." or "B.E." returns the date unchanged.
        /// </summary>
        private DateTime ERA_formatRead(DateTime yourDate)
        {
            System.Globalization.CultureInfo ciA = new System.Globalization.CultureInfo("en-US");
            System.Globalization.CultureInfo ciB = new System.Globalization.CultureInfo("th-TH");

            DateTime strCVT = System.Convert.ToDateTime(yourDate, culture);
            int iDiff = 0;
            // With "A.D.", iDiff is the date's year minus the current Gregorian year. More than
            // 500 years ahead, or any year behind, triggers a shift whose direction depends on
            // whether the current culture is th-TH.
            if (frmMain.ERA == "A.D.")
            {
                string _Year = DateTime.Now.ToString("yyyy", CultureInfo.InvariantCulture);
                int nowYear = System.Convert.ToInt16(_Year);

                DateTime selectYear = System.Convert.ToDateTime(yourDate, culture);

                iDiff = (selectYear.Year) - nowYear;

                if (System.Globalization.CultureInfo.CurrentCulture.Name == "th-TH")
                {
                    if (iDiff > 500)
                    {
                        strCVT = selectYear.AddYears(frmMain.DiffERA);
                    }
                    if (iDiff < 0)
                    {
                        strCVT = selectYear.AddYears(-frmMain.DiffERA);
                    }
                }
                else
                {
                    if (iDiff > 500)
                    {
                        strCVT = selectYear.AddYears(-frmMain.DiffERA);
                    }
                    if (iDiff < 0)
                    {
                        strCVT = selectYear.AddYears(frmMain.DiffERA);
                    }
                }
            }
            else if (frmMain.ERA == "B.E.")
            {
                // With "B.E.", the current year is formatted through th-TH, whose default calendar
                // is Buddhist-era, and iDiff is that year minus the date's year. In both cultures
                // a difference above 500 adds DiffERA and a negative difference subtracts it.
                string _Year = DateTime.Now.ToString("yyyy", ciB);
                int nowYear = System.Convert.ToInt16(_Year);

                DateTime selectYear = System.Convert.ToDateTime(yourDate, culture);

                iDiff = nowYear - (selectYear.Year);
                if (System.Globalization.CultureInfo.CurrentCulture.Name == "th-TH")
                {
                    if (iDiff > 500)
                    {
                        strCVT = selectYear.AddYears(frmMain.DiffERA);
                    }
                    if (iDiff < 0)
                    {
                        strCVT = selectYear.AddYears(-frmMain.DiffERA);
                    }
                }
                else
                {
                    if (iDiff > 500)
                    {
                        strCVT = selectYear.AddYears(frmMain.DiffERA);
                    }
                    if (iDiff < 0)
                    {
                        strCVT = selectYear.AddYears(-frmMain.DiffERA);
                    }
                }
            }
            return strCVT;
        }
        /// <summary>
        /// Fills a date pattern in a reference from the value date. For a reference "Inv-DDMMYYYY"
        /// the result is "inv-" followed by the value date's two-digit day, two-digit month and
        /// four-digit year. The whole reference is lower-cased whenever a pattern matches, and a
        /// reference with no pattern is returned unchanged.
        /// </summary>
        private string ReferenceFormat(string strRefFormat, DateTime dteValueDate)
        {
            string strRTN = "";
            int iCase = 0;
            String strDate = "";
            // Current time with a 12-hour hh, then minutes, seconds and milliseconds, as nine
            // digits. Cases 7 and 8 use its first eight or six digits.
            string strHHmmssff = DateTime.Now.ToString("hhmmssfff", culture);
            int hh = System.Convert.ToInt16(strHHmmssff.Substring(0, 2));
            int mm = System.Convert.ToInt16(strHHmmssff.Substring(2, 2));
            int ss = System.Convert.ToInt16(strHHmmssff.Substring(4, 2));
            int ff = System.Convert.ToInt16(strHHmmssff.Substring(6, 2));
            TimeSpan temp = new TimeSpan(hh, mm, ss, ff);

            // A pattern matches when the lower-cased reference holds it. Later checks win, so a
            // reference holding both "yyyymmdd" and "yymmddhhmmss" ends up as case 8.
            if ((strRefFormat.ToLower().IndexOf("ddmmyyyy") >= 0)) { iCase = 1; }//ddmmyyyy
            if ((strRefFormat.ToLower().IndexOf("ddyyyymm") >= 0)) { iCase = 2; }//ddyyyymm
            if ((strRefFormat.ToLower().IndexOf("mmddyyyy") >= 0)) { iCase = 3; }//mmddyyyy
            if ((strRefFormat.ToLower().IndexOf("mmyyyydd") >= 0)) { iCase = 4; }//mmyyyydd
            if ((strRefFormat.ToLower().IndexOf("yyyymmdd") >= 0)) { iCase = 5; }//yyyymmdd
            if ((strRefFormat.ToLower().IndexOf("yyyyddmm") >= 0)) { iCase = 6; }//yyyyddmm
            if ((strRefFormat.ToLower().IndexOf("mmddhhmmssff") >= 0)) { iCase = 7; }//mmddhhmmssff
            if ((strRefFormat.ToLower().IndexOf("yymmddhhmmss") >= 0)) { iCase = 8; }//yymmddhhmmss

            // Cases 1 to 6 replace only the pattern text and keep the rest of the lower-cased
            // reference.
            switch (iCase)
            {
                case 1:
                    strRTN = strRefFormat.ToLower().Replace("ddmmyyyy", dteValueDate.ToString("ddMMyyyy", culture));
                    break;
                case 2:
                    strRTN = strRefFormat.ToLower().Replace("ddyyyymm", dteValueDate.ToString("ddyyyyMM", culture));
                    break;
                case 3:
                    strRTN = strRefFormat.ToLower().Replace("mmddyyyy", dteValueDate.ToString("MMddyyyy", culture));
                    break;
                case 4:
                    strRTN = strRefFormat.ToLower().Replace("mmyyyydd", dteValueDate.ToString("MMyyyydd", culture));
                    break;
                case 5:
                    strRTN = strRefFormat.ToLower().Replace("yyyymmdd", dteValueDate.ToString("yyyyMMdd", culture));
                    break;
                case 6:
                    strRTN = strRefFormat.ToLower().Replace("yyyyddmm", dteValueDate.ToString("yyyyddMM", culture));
                    break;
                case 7:
                    strDate = dteValueDate.ToString("MMddyyyy", culture);//8
                    strHHmmssff = strHHmmssff.Substring(0, 8); //8
                    // The result is the value date's month and day followed by the hour, minutes,
                    // seconds and the first two millisecond digits, 12 digits in all, and nothing
                    // of the original reference is kept.
                    strRTN = strDate.Substring(0, 4) + strHHmmssff;
                    break;
                case 8:
                    strDate = dteValueDate.ToString("yyyyMMdd", culture);//8
                    strHHmmssff = strHHmmssff.Substring(0, 6); //6
                    // The result is the value date's two-digit year and month followed by hhmmss,
                    // 10 digits in all, and nothing of the original reference is kept.
                    strRTN = strDate.Substring(2, 4) + strHHmmssff;
                    break;
                default:
                    // No pattern found: the reference is returned exactly as given, case included.
                    strRTN = strRefFormat;
                    break;
            }

            return strRTN;
        }
        /// <summary>
        /// Returns the bank's BANK_ShortName, or an empty string when the code is unknown, the
        /// value is null or the lookup fails.
        /// </summary>
        private string GetBankName(string BankCode)
        {
            string bankName = "";
            try
            {
                S1.Business.blBANKCODE aptBANKCODE = new S1.Business.blBANKCODE();
                DataTable tbBANKCODE = new DataTable();
                tbBANKCODE = aptBANKCODE.SelectByPkBankCode(BankCode);
                if (tbBANKCODE.Rows.Count > 0)
                {
                    DataRow drBANKCODE;
                    drBANKCODE = tbBANKCODE.Rows[0];
                    if (drBANKCODE["BANK_ShortName"] != System.DBNull.Value)
                    {
                        bankName = drBANKCODE["BANK_ShortName"].ToString();
                    }
                }
            }
            catch
            {
            }
            return bankName;
        }
        /// <summary>
        /// Checks every selected batch and returns false if any rule fails, collecting the findings
        /// in strMessage. For each batch, strMessage gets a header; failed rules for a transaction
        /// are added under that transaction's sequence number, although some account-level failures
        /// are added directly. The table bar and label are driven as it goes. Exceptions inside a
        /// batch are swallowed and do not change the result.
        /// </summary>
        private bool ValidateData()
        {
            bool pass = true;
            strMessage = "";

            bool SplitTxn = false;
            bool CrtPresent = false;
            bool InvPresent = false;
            bool WhtPresent = false;
            int TrfCodeScbAccout = 0;
            int TrfCodeOthersBank = 0;

            S1.Business.blCOMACCOUNT aptCOMACCOUNT = new S1.Business.blCOMACCOUNT();
            DataTable tbCOMACCOUNT = new DataTable();
            // Only SplitTxn is used from this lookup, and it comes from the Key2 account rather
            // than each batch's debit account.
            tbCOMACCOUNT = aptCOMACCOUNT.SelectByPk(frmMain.CompanyNo, Key2);
            if (tbCOMACCOUNT.Rows.Count > 0)
            {
                DataRow drCOMACCOUNT;
                drCOMACCOUNT = tbCOMACCOUNT.Rows[0];

                if (drCOMACCOUNT["SplitTxn"] != System.DBNull.Value)
                { SplitTxn = System.Convert.ToBoolean(drCOMACCOUNT["SplitTxn"]); }
                if (drCOMACCOUNT["CrtPresent"] != System.DBNull.Value)
                { CrtPresent = System.Convert.ToBoolean(drCOMACCOUNT["CrtPresent"]); }
                if (drCOMACCOUNT["InvPresent"] != System.DBNull.Value)
                { InvPresent = System.Convert.ToBoolean(drCOMACCOUNT["InvPresent"]); }
                if (drCOMACCOUNT["WhtPresent"] != System.DBNull.Value)
                { WhtPresent = System.Convert.ToBoolean(drCOMACCOUNT["WhtPresent"]); }
                if (drCOMACCOUNT["TrfCodeScbAccout"] != System.DBNull.Value)
                { drCOMACCOUNT["TrfCodeScbAccout"].ToString(); }
                if (drCOMACCOUNT["TrfCodeOthersBank"] != System.DBNull.Value)
                { drCOMACCOUNT["TrfCodeOthersBank"].ToString(); }
                if (drCOMACCOUNT["AccClearingHouse"] != System.DBNull.Value)
                { drCOMACCOUNT["AccClearingHouse"].ToString(); }
                if (drCOMACCOUNT["ChqCodeSameArea"] != System.DBNull.Value)
                { drCOMACCOUNT["ChqCodeSameArea"].ToString(); }
                if (drCOMACCOUNT["ChqCodeOthersArea"] != System.DBNull.Value)
                { drCOMACCOUNT["ChqCodeOthersArea"].ToString(); }

            }


            S1.Business.blPAYBATCH aptPAYBATCH = new S1.Business.blPAYBATCH();
            DataTable tblPAYBATCH = new DataTable();
            tblPAYBATCH.Clear();
            // Reads the same batch list as WriteFILE, so the batches validated here are the ones
            // written there.
            tblPAYBATCH = aptPAYBATCH.SelectAllRight(frmMain.CompanyNo, frmMain.LogOnUserNo, frmMain.CompanyAccLevel);
            for (int intC = 0; intC < tblPAYBATCH.Rows.Count; intC++)
            {
                //========================== Variable Validate Start ==========================
                long BatchNo = 0;
                string DebitAccountNo = "";
                string CustRef = "";
                string BatchRef = "";
                string DebBankCode = "";
                DateTime ValueDate = DateTime.MinValue;
                string PromptpayCycle = "";
                bool SelectGen = false;

                string RecTag_001 = ClassCommon.FillSpaceRight(3, "001");
                string CompNo_001 = ClassCommon.FillSpaceRight(12,frmMain.CompanyCode);
                string CustRef_001 = ClassCommon.FillSpaceRight(32, CustRef);
                string DateSent = ClassCommon.FillSpaceRight(8, (DateTime.Now.ToString("yyyyMMdd", culture)));
                string TimeSent = ClassCommon.FillSpaceRight(6, (DateTime.Now.ToString("hhmmss", culture)));
                string MessageID = ClassCommon.FillSpaceRight(3, "BCM");

                string BatRef = ClassCommon.FillSpaceRight(32, "");

                DataRow drPAYBATCH;
                drPAYBATCH = tblPAYBATCH.Rows[intC];

                if (drPAYBATCH["BatchNo"] != System.DBNull.Value)
                { BatchNo = System.Convert.ToInt64(drPAYBATCH["BatchNo"].ToString()); }
                if (drPAYBATCH["DebitAccountNo"] != System.DBNull.Value)
                { DebitAccountNo = drPAYBATCH["DebitAccountNo"].ToString(); }
                if (drPAYBATCH["CustRef"] != System.DBNull.Value)
                { CustRef = drPAYBATCH["CustRef"].ToString(); }
                if (drPAYBATCH["BatchRef"] != System.DBNull.Value)
                { BatchRef = drPAYBATCH["BatchRef"].ToString(); }
                if (drPAYBATCH["ValueDate"] != System.DBNull.Value)
                { ValueDate = System.Convert.ToDateTime(drPAYBATCH["ValueDate"]); }
                if (drPAYBATCH["PromptpayCycle"] != System.DBNull.Value)
                { PromptpayCycle = drPAYBATCH["PromptpayCycle"].ToString(); }
                if (drPAYBATCH["SelectGen"] != System.DBNull.Value)
                { SelectGen = System.Convert.ToBoolean(drPAYBATCH["SelectGen"].ToString()); }
                //=========================== Variable Validate End ===========================
                if (SelectGen == true)
                {
                    // Each selected batch gets a header even when all of its transactions pass, so
                    // a failure report lists every selected batch.
                    strTableName = "";

                    strMessage = strMessage + "Batch Seq. No. : " + (intC + 1).ToString("#,###") + " --> " ;
                    strMessage += "Account No.: " + DebitAccountNo + " --> " ;
                    strMessage += "Value Date : " + ValueDate.ToString("dd/MMM/yyyy", culture) + ".\r\n";

                    // This caption appears in the table progress label while the batch is being
                    // checked.
                    strTableName = "Batch Seq. No. : " + (intC + 1).ToString("#,###") ;
                    //========================== Variable Write 003 Start ==========================
                    string PNcode = "";
                    string ProductCode = "";

                    string PNtax = "";
                    string PNtax_type = "";
                    string PNname_th = "";
                    string PNname_en = "";
                    string PNaddress1 = "";
                    string PNaddress2 = "";
                    string PNaddress3 = "";
                    string AltWhtName = "";
                    string AltWhtaddress1 = "";
                    string AltWhtaddress2 = "";
                    string AltWhtaddress3 = "";
                    string PNemail = "";
                    string PNfax = "";
                    string PNmobile = "";
                    string PNadvice = "";

                    string PNbank = "";
                    string PNacc = "";
                    string PNcharge = "";
                    string PNlocation = "";
                    string PNdelivery = "";
                    string PNexchangeDocs = "";

                    string CrtPresentW = "";
                    string InvPresentW = "";
                    string WhtPresentW = "";



                    decimal PayAmount = 0;
                    int WhtTotal = 0;
                    decimal WhtTotalAmount = 0;
                    int InvTotal = 0;
                    decimal InvTotalAmount = 0;

                    string CustRemark = "";
                    string PaymentTypeCode = "";
                    string ServicesType = "";
                    string WHTRunNo = "";
                    string WHTSeqNo = "";
                    string WHTSignatory = "";
                    string WHTPayType = "";
                    string Pay_Type = "";
                    string WHTRemark = "";
                    DateTime WHTDeductDate = DateTime.MinValue;
                    string Remark = "";
                    int Count = 0;


                    try
                    {
                        S1.Business.blPAYTXN apt002_TXN = new S1.Business.blPAYTXN();
                        DataTable dtt002_TXN = new DataTable();
                        // denominatorTABLE becomes this batch's row count, and the report of 0
                        // resets the table bar before the rows are checked.
                        dtt002_TXN = apt002_TXN.SelectByIxBatchnoAllValidate(System.Convert.ToInt64(BatchNo));
                        Count = 0;
                        numeratorTABLE = 0;
                        denominatorTABLE = dtt002_TXN.Rows.Count;
                        Action = "WRITETABLE";
                        bgwork.ReportProgress(Count);

                        // An empty batch is only noted and does not fail validation.
                        if (dtt002_TXN.Rows.Count <= 0)
                        {
                            strMessage += "   Empty transaction.\r\n";
                        }
                        else
                        {
                            // A value date before today fails. A value date of today at midnight
                            // gives 0 days and passes, and a null value date (DateTime.MinValue)
                            // fails.
                            if ((ValueDate - DateTime.Today).TotalDays < 0)
                            {
                                strMessage += "\tThe payment date must not be retroactive.\r\n";
                                pass = false;
                            }
                        }

                        // Every transaction is checked. Failures for one transaction are gathered
                        // in __ErrMsgTXN and added to strMessage only if that transaction failed.
                        for (int intR = 0; intR < dtt002_TXN.Rows.Count; intR++)
                        {
                            PNcode = "";
                            ProductCode = "";
                            PNtax = "";
                            PNtax_type = "";
                            PNname_th = "";
                            PNname_en = "";
                            PNaddress1 = "";
                            PNaddress2 = "";
                            PNaddress3 = "";
                            AltWhtName = "";
                            AltWhtaddress1 = "";
                            AltWhtaddress2 = "";
                            AltWhtaddress3 = "";
                            PNemail = "";
                            PNfax = "";
                            PNmobile = "";
                            PNadvice = "";
                            PNbank = "";
                            PNacc = "";
                            PNcharge = "";
                            PNlocation = "";
                            PNdelivery = "";
                            PNexchangeDocs = "";
                            PayAmount = 0;
                            WhtTotal = 0;
                            WhtTotalAmount = 0;
                            InvTotal = 0;
                            InvTotalAmount = 0;
                            CustRef = "";
                            CustRemark = "";
                            PaymentTypeCode = "";
                            ServicesType = "";
                            WHTRunNo = "";
                            WHTSeqNo = "";
                            WHTSignatory = "";
                            WHTPayType = "";
                            WHTRemark = "";
                            WHTDeductDate = DateTime.MinValue;
                            Remark = "";

                            DataRow drTXN;
                            drTXN = dtt002_TXN.Rows[intR];
                            long _TxnNo;
                            if (drTXN["TxnNo"] != System.DBNull.Value)
                            { _TxnNo = System.Convert.ToInt64(drTXN["TxnNo"].ToString()); }
                            if (drTXN["ProductCode"] != System.DBNull.Value)
                            { ProductCode = drTXN["ProductCode"].ToString(); }
                            if (drTXN["PNcode"] != System.DBNull.Value)
                            { PNcode = drTXN["PNcode"].ToString(); }
                            if (drTXN["PNtax"] != System.DBNull.Value)
                            { PNtax = drTXN["PNtax"].ToString(); }
                            if (drTXN["PNtax_type"] != System.DBNull.Value)
                            { PNtax_type = drTXN["PNtax_type"].ToString(); }
                            if (drTXN["PNname_th"] != System.DBNull.Value)
                            { PNname_th = drTXN["PNname_th"].ToString(); }
                            if (drTXN["PNname_en"] != System.DBNull.Value)
                            { PNname_en = drTXN["PNname_en"].ToString(); }
                            if (drTXN["PNaddress1"] != System.DBNull.Value)
                            { PNaddress1 = drTXN["PNaddress1"].ToString(); }
                            if (drTXN["PNaddress2"] != System.DBNull.Value)
                            { PNaddress2 = drTXN["PNaddress2"].ToString(); }
                            if (drTXN["PNaddress3"] != System.DBNull.Value)
                            { PNaddress3 = drTXN["PNaddress3"].ToString(); }
                            if (drTXN["AltWhtName"] != System.DBNull.Value)
                            { AltWhtName = drTXN["AltWhtName"].ToString(); }
                            if (drTXN["AltWhtaddress1"] != System.DBNull.Value)
                            { AltWhtaddress1 = drTXN["AltWhtaddress1"].ToString(); }
                            if (drTXN["AltWhtaddress2"] != System.DBNull.Value)
                            { AltWhtaddress2 = drTXN["AltWhtaddress2"].ToString(); }
                            if (drTXN["AltWhtaddress3"] != System.DBNull.Value)
                            { AltWhtaddress3 = drTXN["AltWhtaddress3"].ToString(); }
                            if (drTXN["PNemail"] != System.DBNull.Value)
                            { PNemail = drTXN["PNemail"].ToString(); }
                            if (drTXN["PNfax"] != System.DBNull.Value)
                            { PNfax = drTXN["PNfax"].ToString(); }
                            if (drTXN["PNmobile"] != System.DBNull.Value)
                            { PNmobile = drTXN["PNmobile"].ToString(); }
                            if (drTXN["PNadvice"] != System.DBNull.Value)
                            { PNadvice = drTXN["PNadvice"].ToString(); }
                            if (drTXN["PNbank"] != System.DBNull.Value)
                            { PNbank = drTXN["PNbank"].ToString(); }
                            if (drTXN["PNacc"] != System.DBNull.Value)
                            { PNacc = drTXN["PNacc"].ToString(); }
                            if (drTXN["PNcharge"] != System.DBNull.Value)
                            { PNcharge = drTXN["PNcharge"].ToString(); }
                            if (drTXN["PNlocation"] != System.DBNull.Value)
                            { PNlocation = drTXN["PNlocation"].ToString(); }
                            if (drTXN["PNdelivery"] != System.DBNull.Value)
                            { PNdelivery = drTXN["PNdelivery"].ToString(); }
                            if (drTXN["PNexchangeDocs"] != System.DBNull.Value)
                            { PNexchangeDocs = drTXN["PNexchangeDocs"].ToString(); }
                            if (drTXN["CrtPresent"] != System.DBNull.Value)
                            { System.Convert.ToBoolean(drTXN["CrtPresent"]); }
                            if (drTXN["InvPresent"] != System.DBNull.Value)
                            { System.Convert.ToBoolean(drTXN["InvPresent"]); }
                            if (drTXN["WhtPresent"] != System.DBNull.Value)
                            { System.Convert.ToBoolean(drTXN["WhtPresent"]); }
                            if (drTXN["PayAmount"] != System.DBNull.Value)
                            { PayAmount = System.Convert.ToDecimal(drTXN["PayAmount"]); }
                            if (drTXN["WhtTotal"] != System.DBNull.Value)
                            { WhtTotal = System.Convert.ToInt16(drTXN["WhtTotal"]); }
                            if (drTXN["WhtTotalAmount"] != System.DBNull.Value)
                            { WhtTotalAmount = System.Convert.ToDecimal(drTXN["WhtTotalAmount"]); }
                            // These conversions keep no value, but a value that cannot be
                            // converted throws, and the swallowed exception ends the checks for
                            // this batch without failing it.
                            if (drTXN["InvTotal"] != System.DBNull.Value)
                            { System.Convert.ToInt16(drTXN["InvTotal"]); }
                            if (drTXN["InvTotalAmount"] != System.DBNull.Value)
                            { System.Convert.ToDecimal(drTXN["InvTotalAmount"]); }
                            if (drTXN["CustRef"] != System.DBNull.Value)
                            { CustRef = drTXN["CustRef"].ToString(); }
                            if (drTXN["CustRemark"] != System.DBNull.Value)
                            { CustRemark = drTXN["CustRemark"].ToString(); }
                            if (drTXN["PaymentTypeCode"] != System.DBNull.Value)
                            { PaymentTypeCode = drTXN["PaymentTypeCode"].ToString(); }
                            if (drTXN["ServicesType"] != System.DBNull.Value)
                            { ServicesType = drTXN["ServicesType"].ToString(); }
                            if (drTXN["WHTRunNo"] != System.DBNull.Value)
                            { WHTRunNo = drTXN["WHTRunNo"].ToString(); }
                            if (drTXN["WHTSeqNo"] != System.DBNull.Value)
                            { WHTSeqNo = drTXN["WHTSeqNo"].ToString(); }
                            if (drTXN["WHTSignatory"] != System.DBNull.Value)
                            { WHTSignatory = drTXN["WHTSignatory"].ToString(); }
                            if (drTXN["WHTPayType"] != System.DBNull.Value)
                            { WHTPayType = drTXN["WHTPayType"].ToString(); }
                            if (drTXN["WHTRemark"] != System.DBNull.Value)
                            { WHTRemark = drTXN["WHTRemark"].ToString(); }
                            if (drTXN["WHTDeductDate"] != System.DBNull.Value)
                            { System.Convert.ToDateTime(drTXN["WHTDeductDate"]); }
                            if (drTXN["Remark"] != System.DBNull.Value)
                            { Remark = drTXN["Remark"].ToString(); }

                            // Pay_Type decides which delivery codes Check_Delivery accepts, and
                            // whether the customer reference may be empty.
                            if (drTXN["Pay_Type"] != System.DBNull.Value)
                            { Pay_Type = drTXN["Pay_Type"].ToString(); }

                            bool __passTXN = true;
                            // The header for this transaction starts with its 1-based sequence;
                            // the "#,###" format adds group separators, so the 1000th row reads
                            // "1,000".
                            string __ErrMsgTXN = "   Seq. No. : " + (intR + 1).ToString("#,###") + "\r\n";
                            // A vendor code is required unless frmMain.Company1TimeTxn is set.
                            if (frmMain.Company1TimeTxn == false)
                            {
                                if (PNcode.Trim() == "")
                                {
                                    __ErrMsgTXN += "\tVendor Code must not be empty.\r\n"; __passTXN = false; pass = false;
                                }
                            }
                            if (ProductCode.Trim() == "")
                            {
                                __ErrMsgTXN += "\tPayment Code must not be empty.\r\n"; __passTXN = false; pass = false;
                            }

                            // E-type products need a Thai name, a bank code and an account; BNT
                            // also needs an English name and a first address line.
                            if (Is_E_ProductType(ProductCode) > 0)
                            {
                                if (PNname_th.Trim() == "")
                                {
                                    __ErrMsgTXN += "\tBenef. Thai Name must not be empty.\r\n"; __passTXN = false; pass = false;
                                }

                                if (ProductCode.Length >= 3)
                                {
                                    if (ProductCode == "BNT" && PNname_en.Trim() == "")
                                    {
                                        __ErrMsgTXN += "\tBenef. English Name must not be empty.\r\n"; __passTXN = false; pass = false;
                                    }
                                    if (ProductCode == "BNT" && PNaddress1.Trim() == "")
                                    {
                                        __ErrMsgTXN += "\tBenef. Address1 must not be empty.\r\n"; __passTXN = false; pass = false;
                                    }
                                }
                                // A missing bank code is reported together with a missing account,
                                // if that is also missing.
                                if (PNbank == "")
                                {
                                    __ErrMsgTXN += "\tBank Code must not be empty.\r\n"; __passTXN = false; pass = false;
                                    if (PNacc.Trim() == "")
                                    {
                                        __ErrMsgTXN += "\tAccount No. must not be empty.\r\n"; __passTXN = false; pass = false;
                                    }
                                }
                                else
                                {
                                    if (PNacc.Trim() == "")
                                    {
                                        __ErrMsgTXN += "\tAccount No. must not be empty.\r\n"; __passTXN = false; pass = false;
                                    }
                                    else
                                    {
                                        // The account length must match one of the lengths listed
                                        // for the bank, and bank "014" accounts must also pass
                                        // ClassCommon.ValidSCBAccount.
                                        if (Check_BankLength(PNbank, PNacc) == false)
                                        {
                                            __ErrMsgTXN = __ErrMsgTXN + "\tInvalid Bank -->" + PNbank + " account Length.\r\n"; __passTXN = false; pass = false;
                                        }
                                        if ((PNbank == "014") && (ClassCommon.ValidSCBAccount(PNacc.Trim()) == false))
                                        {
                                            __ErrMsgTXN += "\tAccount Incorrect -->SCB account should be 10 digit.\r\n"; __passTXN = false; pass = false;
                                        }
                                    }
                                }
                                // For E-type products the delivery mode is optional, but if one is
                                // given it must be valid for the pay type.
                                if (PNdelivery.Trim() != "")
                                {
                                    if (Check_Delivery(PNdelivery.Trim(), Pay_Type) == false)
                                    {
                                        __ErrMsgTXN += "\tInvalid Delivery Mode.\r\n"; __passTXN = false; pass = false;
                                    }
                                }
                            }
                            else
                            {
                                // Products that are not E-type need a delivery mode, a pickup
                                // location and exchange docs, and each value must be found by its
                                // lookup.
                                if (ProductCode.Trim() == "")
                                {
                                    __ErrMsgTXN += "\tProduct Code must not be empty.\r\n"; __passTXN = false; pass = false;
                                }
                                if (PNdelivery.Trim() == "")
                                {
                                    __ErrMsgTXN += "\tDelivery Mode must not be empty.\r\n"; __passTXN = false; pass = false;
                                }
                                else
                                {
                                    if (Check_Delivery(PNdelivery.Trim(), Pay_Type) == false)
                                    {
                                        __ErrMsgTXN += "\tInvalid Delivery Mode.\r\n"; __passTXN = false; pass = false;
                                    }
                                }

                                if (PNlocation.Trim() == "")
                                {
                                    __ErrMsgTXN += "\tPickup Location must not be empty.\r\n"; __passTXN = false; pass = false;
                                }
                                else
                                {
                                    if (Check_Location(PNlocation.Trim()) == false)
                                    {
                                        __ErrMsgTXN += "\tInvalid Pickup Location.\r\n"; __passTXN = false; pass = false;
                                    }
                                }
                                if (PNexchangeDocs.Trim() == "")
                                {
                                    __ErrMsgTXN += "\tExchange Docs. must not be empty.\r\n"; __passTXN = false; pass = false;
                                }
                                else
                                {
                                    if (Check_ExchangeDoc(PNexchangeDocs.Trim()) == false)
                                    {
                                        __ErrMsgTXN += "\tInvalid Exchange Docs.\r\n"; __passTXN = false; pass = false;
                                    }
                                }

                            }


                            // The customer reference may be empty only when Pay_Type is "E".
                            if ((CustRef.Trim() == "") && Pay_Type != "E")
                            {
                                __ErrMsgTXN += "\tCustomer Refference must not be empty.\r\n"; __passTXN = false; pass = false;
                            }
                            // Zero and negative amounts fail.
                            if (PayAmount <= 0)
                            {
                                __ErrMsgTXN += "\tThe Amount must be greater than zero.\r\n"; __passTXN = false; pass = false;
                            }

                            // An unsplit E-type amount above 2,000,000 fails unless the bank is
                            // "014", the product is BNT or the account allows splitting. This
                            // message goes straight into strMessage, without the transaction's
                            // header.
                            if ((Is_E_ProductType(ProductCode) > 0) && (PNbank != "014") && (PayAmount > 2000000) && (ProductCode != "BNT") && (SplitTxn == false))
                            {
                                strMessage = strMessage + "\t" + ProductCode + " Amount must not exceed 2,000,000 THB.\r\n";
                                pass = false;
                            }
                            // When the transaction has a WHT amount, it needs a 13-character tax
                            // ID, a tax type, a WHT condition and at least one WHT item. The tax
                            // type and condition messages go straight into strMessage.
                            if (WhtTotalAmount > 0)
                            {
                                if (PNtax.Trim().Length != 13)
                                {
                                    __ErrMsgTXN += "\tIncorrect Tax-ID.\r\n"; __passTXN = false; pass = false;
                                }
                                if (PNtax_type.Trim() == "")
                                {
                                    strMessage += "\tTax Type must not be empty.\r\n";
                                    pass = false;
                                }
                                if (WHTPayType.Trim() == "")
                                {
                                    strMessage += "\tWHT Condition must not be empty.\r\n";
                                    pass = false;
                                }
                                if (WhtTotal == 0)
                                {
                                    __ErrMsgTXN = __ErrMsgTXN + "\tThe WHT Amount = " + WhtTotalAmount.ToString("#,##0.#0") + " THB And WHT item must not be empty.\r\n"; __passTXN = false; pass = false;
                                }
                            }
                            if (__passTXN == false)
                            {
                                strMessage += __ErrMsgTXN;
                            }
                            // One table report per transaction; bolDone is set to true here after
                            // each row.
                            Action = "WRITETABLE";
                            bgwork.ReportProgress(Count);
                            Count += 1;
                            System.Threading.Thread.Sleep(10);
                            bolDone = true;
                        }
                    }
                    catch
                    {
                    }
                    finally
                    {
                        // Sends a final table report even when an exception ended the batch early.
                        Action = "WRITETABLE";
                        bgwork.ReportProgress(Count);
                    }




                }
            }


            // strMessage is left for WriteFILE to show when the result is false.
            return pass;
        }
        /// <summary>
        /// True when the pickup location code is found; false when it is not found or the lookup
        /// throws.
        /// </summary>
        private bool Check_Location(String Location)
        {
            bool bolRTN = false;

            try
            {
                S1.Business.blPickupLocation aptlocation = new S1.Business.blPickupLocation();
                DataTable tbSearch = new DataTable();
                tbSearch.Clear();
                tbSearch = aptlocation.SelectByPkCode(Location);
                if (tbSearch.Rows.Count > 0)
                {
                    bolRTN = true;
                }
            }
            catch
            { }
            return bolRTN;

        }
        /// <summary>
        /// True when the exchange docs code is found; false when it is not found or the lookup
        /// throws.
        /// </summary>
        private bool Check_ExchangeDoc(String ExchangeDoc)
        {
            bool bolRTN = false;
            try
            {
                S1.Business.blExchangeDocs aptlocation = new S1.Business.blExchangeDocs();
                DataTable tbSearch = new DataTable();
                tbSearch.Clear();
                tbSearch = aptlocation.SelectByPkCode(ExchangeDoc);
                if (tbSearch.Rows.Count > 0)
                {
                    bolRTN = true;
                }
            }
            catch
            { }
            return bolRTN;

        }
        /// <summary>
        /// With pay type "E", the accepted codes are empty, S, M and P; with any other pay type, M,
        /// C and P. The comparison is exact and case-sensitive.
        /// </summary>
        private bool Check_Delivery(String Delivery, String PayType)
        {
            bool bolRTN = false;

            try
            {
                if (PayType == "E")
                {
                    if (Delivery == "" || Delivery == "S" || Delivery == "M" || Delivery == "P")
                    {
                        bolRTN = true;
                    }
                }
                else
                {
                    if (Delivery == "M" || Delivery == "C" || Delivery == "P")
                    {
                        bolRTN = true;
                    }
                }
            }
            catch
            { }
            return bolRTN;

        }
        /// <summary>
        /// Compares the account length with the comma-separated BANK_AccLength of the bank. An
        /// unknown bank leaves the list empty, Convert.ToInt16("") throws FormatException, and the
        /// result is false.
        /// </summary>
        private bool Check_BankLength(String BankCode, String yourAccountNo)
        {
            bool bolRTN = false;
            string strSplit = "";
            try
            {
                S1.Business.blBANKCODE aptBANKCODE = new S1.Business.blBANKCODE();
                DataTable tbBANKCODE = new DataTable();
                tbBANKCODE = aptBANKCODE.SelectByPkBankCode(BankCode);
                if (tbBANKCODE.Rows.Count > 0)
                {
                    DataRow drBANKCODE;
                    drBANKCODE = tbBANKCODE.Rows[0];
                    if (drBANKCODE["BANK_AccLength"] != System.DBNull.Value)
                    {
                        strSplit = drBANKCODE["BANK_AccLength"].ToString();
                    }
                }
                // For example, "10,12" accepts accounts of 10 or 12 characters. A blank entry in
                // the list throws and ends the check, keeping whatever result was found before it.
                string[] words = strSplit.Split(',');

                foreach (string wordW in words)
                {
                    if (yourAccountNo.Length == System.Convert.ToInt16(wordW))
                    {
                        bolRTN = true;
                    }
                }


            }
            catch
            { }
            return bolRTN;

        }
        /// <summary>
        /// Counts the 'E' characters across the ProductType values of every row returned for the
        /// code, and returns 0 on any error. Callers only test whether the result is above 0.
        /// </summary>
        private int Is_E_ProductType(String ProductCode)
        {
            int iRTN = 0;

            try
            {
                S1.Business.blPRODUCTSCODE AA = new S1.Business.blPRODUCTSCODE();
                DataTable tbSearch = new DataTable();
                DataRow drAA;
                string strTemp = "";
                tbSearch = AA.SelectByPkProductcode(ProductCode);
                for (int i = 0; i < tbSearch.Rows.Count; i++)
                {
                    drAA = tbSearch.Rows[i];
                    if (drAA["ProductType"] != System.DBNull.Value)
                    { strTemp = strTemp + drAA["ProductType"].ToString(); }
                }

                int _iRTN = 0;
                // For example, rows with ProductType "E" and "EX" join into "EEX", which gives 2.
                for (int intC = 0; intC < strTemp.Length; intC++)
                {
                    if (strTemp[intC] == 'E')
                    {
                        _iRTN += 1;
                    }
                }
                iRTN = _iRTN;
            }
            catch
            { }
            return iRTN;
        }
    }
}
