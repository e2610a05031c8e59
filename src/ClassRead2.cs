/*
 * Reads one or more payment-return files on a BackgroundWorker and collects their records into a
 * DataTable named "PaymentStatus" inside dsSource, while driving two progress bars, two count
 * labels and an OK and a Cancel button. Once SourceFile, strExtension and strEncodingRead are set
 * and bgwork is started, DoWork hands PAY_RETURN work to ReadFILE, which walks the paths and sends
 * each file to ReadCSV (comma-separated, quoted fields) or ReadTXT (fixed-width lines cut with
 * GetStringAt). Both readers first count the file's lines to set the row bar's maximum, then
 * report progress while the shared Action field tells ProgressChanged which bar and label to
 * update. A record is added only when a permission lookup for the logged-on user returns rows.
 * Errors are appended to strError and clear bolDone, which RunWorkerCompleted reads to choose the
 * button state or show the error text.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using S1.Business;

namespace EldaNex
{
    /// <summary>
    /// All state is held in public instance fields shared between the worker thread and the UI
    /// handlers; nothing in the class clears dsSource, so rows from an earlier run stay in the
    /// table.
    /// </summary>
    class ClassRead2
    {
        /// <summary>
        /// Fixed en-US culture supplies the English month names built into date strings and parses
        /// them back, so date reading does not depend on the machine's regional settings.
        /// </summary>
        System.Globalization.CultureInfo culture = new System.Globalization.CultureInfo("en-US");
        /// <summary>
        /// Minimum and maximum handed to the file progress bar; the constructor starts them at 0
        /// and 100 and ReadFILE sets the maximum to the number of paths. Only zero is ever assigned
        /// to the numerator in this class.
        /// </summary>
        public int numeratorFILE = 0, denominatorFILE = 0;
        /// <summary>
        /// Same pair for the row bar; each reader sets denominatorROW from its line count before
        /// reading, and ReadFILE's finally block overwrites it with the PaymentStatus row count.
        /// </summary>
        public int numeratorROW = 0, denominatorROW = 0;
        /// <summary>
        /// Full paths to read, set before bgwork starts; ReadFILE reads SourceFile.Length first, so
        /// a null array fails the whole run.
        /// </summary>
        public string[] SourceFile;
        /// <summary>
        /// Overall result: ReadFILE sets it true, any reader failure sets it false, and
        /// RunWorkerCompleted reads it to pick the button state or show strError.
        /// </summary>
        public bool bolDone = false;
        /// <summary>
        /// Receives the PaymentStatus table for all files of a run; the readers create the table on
        /// the first permitted record.
        /// </summary>
        public DataSet dsSource = new DataSet("DataSetName");
        /// <summary>
        /// Selects the reader in bgwork_DoWork; only PAY_RETURN, in any letter case, starts
        /// reading.
        /// </summary>
        public string strExtension = "";
        /// <summary>
        /// Name of the file being read without its folder, shown in the row label.
        /// </summary>
        public string strFileName = "";
        /// <summary>
        /// Set after reading to the PaymentStatus table name when that table exists; otherwise left
        /// as it was.
        /// </summary>
        public string strTableName = "";
        public string dataSource = "";
        private DateTime startTime = System.DateTime.Now;
        private DateTime endTime = System.DateTime.Now;
        /// <summary>
        /// The constructor enables progress reporting and wires the three handlers. DoWork runs on
        /// a pool thread, while ProgressChanged and RunWorkerCompleted are raised on the
        /// synchronization context that was current when RunWorkerAsync was called.
        /// </summary>
        public System.ComponentModel.BackgroundWorker bgwork = new System.ComponentModel.BackgroundWorker();
        /// <summary>
        /// Controls the handlers write to. They start as new, unattached instances; BeginInvoke
        /// needs a control whose window handle exists, so these fields must hold controls on a
        /// shown form before progress is reported.
        /// </summary>
        public ProgressBar senderProgressBarFile = new ProgressBar();
        public ProgressBar senderProgressBarRow = new ProgressBar();
        public Label senderCountFile = new Label();
        public Label senderCountRow = new Label();
        public Label senderTimeSpanFile = new Label();
        public Label senderTimeSpanRow = new Label();
        /// <summary>
        /// OK becomes a SAVE button and Cancel a Close button when reading finishes; both are
        /// disabled on every progress report.
        /// </summary>
        public Button senderOK = new Button();
        public Button senderCancel = new Button();
        /// <summary>
        /// Tag telling ProgressChanged which bar and label to update: READFILE for the file bar,
        /// READROW for the row bar. Progress events are posted asynchronously, so the handler sees
        /// the value the field holds when it runs, not the one at the ReportProgress call.
        /// </summary>
        public string Action = "";
        /// <summary>
        /// Error text collected across files; ReadFILE empties it at the start and the readers
        /// append one entry per failed file: the path, " =&gt; Error : ", then the message on a
        /// tab-indented line.
        /// </summary>
        string strError = "";
        /// <summary>
        /// Encoding name for both readers and both line counters: ascii, unicode, utf32, utf7 or
        /// utf8 in any case map to the built-in encodings; any other name goes to
        /// Encoding.GetEncoding, falling back to Encoding.Default if that throws.
        /// </summary>
        public string strEncodingRead = "";

        /// <summary>
        /// Only prepares the worker and buttons; reading begins when bgwork.RunWorkerAsync is
        /// called, which should happen after SourceFile, strExtension and strEncodingRead are set.
        /// </summary>
        public ClassRead2()
        {
            senderOK.Enabled = false;
            senderCancel.Enabled = false;

            this.numeratorFILE = 0;
            this.denominatorFILE = 100;
            this.numeratorROW = 0;
            this.denominatorROW = 100;

            // Without this flag every ReportProgress call in the readers would throw
            // InvalidOperationException.
            bgwork.WorkerReportsProgress = true;
            bgwork.DoWork += new DoWorkEventHandler(bgwork_DoWork);
            bgwork.ProgressChanged += new ProgressChangedEventHandler(bgwork_ProgressChanged);
            bgwork.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgwork_RunWorkerCompleted);
        }
        /// <summary>
        /// Sets the final button state from bolDone. On success Cancel becomes Close, and OK turns
        /// into an enabled SAVE button only when dsSource holds a table named Table1; a row count
        /// is never below zero, so the presence of that table alone decides. On failure strError is
        /// shown in an error box. An exception rethrown by ReadFILE arrives in e.Error, which is
        /// not read here; bolDone is already false by then, so the error box still appears.
        /// </summary>
        private void bgwork_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            System.Threading.Thread.Sleep(10);
            if (bolDone)
            {
                senderOK.Enabled = false;
                senderCancel.Enabled = true;
                senderCancel.Text = "Close";
                if (dsSource.Tables.Contains("Table1") == true)
                {
                    if (dsSource.Tables["Table1"].Rows.Count >= 0)
                    {
                        senderOK.Text = "SAVE";
                        senderOK.Enabled = true;
                        senderCancel.Enabled = true;
                    }
                }
                else
                {
                    senderOK.Enabled = false;
                    senderCancel.Enabled = true;
                    senderCancel.Text = "Close";
                }
            }
            else
            {
                senderOK.Enabled = false;
                senderCancel.Enabled = true;
                MessageBox.Show(strError, "Read File", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Runs once per ReportProgress call. e.ProgressPercentage carries a raw count of files or
        /// records, not a percentage. Both buttons are disabled, then the update for the bar named
        /// by Action is posted to that control's thread with BeginInvoke, so the closures read the
        /// shared counters and strFileName only when they execute.
        /// </summary>
        private void bgwork_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            endTime = System.DateTime.Now;
            senderOK.Enabled = false;
            senderCancel.Enabled = false;
            if (Action == "READFILE")
            {
                senderProgressBarFile.BeginInvoke(new System.Action(() =>
                {
                    // A full bar is reset only when the numerator is zero, restarting at 0 with
                    // the current denominator as maximum; with a non-zero numerator it stays full.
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
                        // Otherwise the bar is re-ranged to numerator..denominator before the
                        // count is applied, so a new file count or line count takes effect on the
                        // next report.
                        senderProgressBarFile.Step = 1;
                        senderProgressBarFile.Minimum = numeratorFILE;
                        senderProgressBarFile.Maximum = denominatorFILE;
                        // A minimum above the maximum is handled by showing the maximum.
                        if (numeratorFILE > denominatorFILE)
                        {
                            senderProgressBarFile.Value = denominatorFILE;
                        }
                        else
                        {
                            // A count outside Minimum..Maximum makes the Value setter throw
                            // ArgumentOutOfRangeException and the bar drops to 0; with 3 files the
                            // range is 0..3, so a count of 3 fits but 4 would reset the bar.
                            try
                            {
                                senderProgressBarFile.Value = e.ProgressPercentage;
                            }
                            catch (Exception Err)
                            {
                                string str = Err.Message;
                                senderProgressBarFile.Value = 0;
                            }
                        }
                    }
                }));
                senderCountFile.BeginInvoke(new System.Action(() =>
                {
                    // Counts get thousands grouping, so 1234 of 2000 shows as "[FILE] 1,234 of
                    // 2,000 Files." under a culture that groups with commas.
                    senderCountFile.Text = "[FILE] " + string.Format("{0:#,##0}", e.ProgressPercentage) + " of " + string.Format("{0:#,##0}", denominatorFILE) + " Files.";
                }));

                TimeSpan myTimeSpan = endTime.Subtract(startTime);
            }
            else if (Action == "READROW")
            {
                // Row bar follows the same reset, re-range and clamp rules as the file bar, using
                // numeratorROW and denominatorROW.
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
                            catch (Exception Err)
                            {
                                string str = Err.Message;
                                senderProgressBarRow.Value = 0;
                            }
                        }
                    }
                }));
                senderCountRow.BeginInvoke(new System.Action(() =>
                {
                    // Shows the current file name and record count, e.g. "[ret.csv] 250 of 1,000
                    // lines.", where the total is the line count taken for the file being read.
                    senderCountRow.Text = "["+strFileName+"] " + string.Format("{0:#,##0}", e.ProgressPercentage) + " of " + string.Format("{0:#,##0}", denominatorROW) + " lines.";
                }));

                TimeSpan myTimeSpan = endTime.Subtract(startTime);
            }
        }
        /// <summary>
        /// Records the start time and dispatches on strExtension; for any value other than
        /// PAY_RETURN nothing runs, bolDone keeps its previous value and RunWorkerCompleted reacts
        /// to that.
        /// </summary>
        private void bgwork_DoWork(object sender, DoWorkEventArgs e)
        {
            startTime = System.DateTime.Now;
            switch (strExtension.ToUpper())
            {
                case "PAY_RETURN":
                    // ReadFILE returns the bolDone field itself, so this assignment only restates
                    // it.
                    bolDone = ReadFILE();
                    break;
            }
        }
        /// <summary>
        /// Reads every path in SourceFile in order, updating the file bar before and after each
        /// one. bolDone starts true, the readers only ever set it false and each returns the field,
        /// so the result is false if any file failed and later files keep that result. Record IDs
        /// come from lngRecNo, passed by reference to every reader so numbering continues across
        /// files; it starts at 0 on each call.
        /// </summary>
        private bool ReadFILE()
        {
            bolDone = true;
            int k = 0;
            long lngRecNo = 0;
            strError = "";
            try
            {
                numeratorFILE = 0;
                denominatorFILE = 0;
                numeratorROW = 0;
                denominatorROW = 0;
                // The file bar's maximum is the number of paths, and k counts processed paths, so
                // it runs from 0 up to SourceFile.Length.
                denominatorFILE = SourceFile.Length;

                Action = "READFILE";
                // Reports 0 before the first file so the bar starts empty with its new maximum.
                bgwork.ReportProgress(k);
                foreach (string strSourceFile in SourceFile)
                {
                    strFileName = strSourceFile;
                    // Keeps the last backslash-separated segment as the display name, so
                    // C:\in\ret.txt gives ret.txt; a path without backslashes is used whole.
                    string[] SourceFileSplit = strSourceFile.Split('\\');
                        foreach (string temp in SourceFileSplit)
                        {
                            strFileName = temp;
                        }
                    Action = "READFILE";
                    // Reported again for each file once strFileName is updated, with the number of
                    // files already done.
                    bgwork.ReportProgress(k);
                    // Missing paths are skipped without an error entry, but k still advances so
                    // the bar reaches its end.
                    if (System.IO.File.Exists(strSourceFile) && (strSourceFile != ""))
                    {
                        // The extension test ignores case; anything not ending in .csv, including
                        // a file without extension, is read as fixed-width text.
                        if (Path.GetExtension(strSourceFile).ToUpper() == ".CSV")
                        {
                            bolDone = ReadCSV(strSourceFile, ref lngRecNo);
                        }
                        else
                        {
                            bolDone = ReadTXT(strSourceFile, ref lngRecNo);
                        }
                    }
                    k++;
                    System.Threading.Thread.Sleep(10);
                }
            }
            catch (Exception Err)
            {
                // A failure outside the readers, such as a null SourceFile, is recorded here and
                // rethrown, so the worker ends with e.Error set after the finally block has run.
                strError = Err.Message;
                bolDone = false;
                throw;
            }
            finally
            {
                // Runs on success and failure alike: reports the final file count, then takes the
                // table name and row count from PaymentStatus. When no record was permitted the
                // table doesn't exist, the collection lookup yields null, and the empty catch
                // absorbs the resulting exception, leaving both fields unchanged.
                Action = "READFILE";
                bgwork.ReportProgress(k);
                try
                {
                    strTableName = dsSource.Tables["PaymentStatus"].TableName;
                    denominatorROW = dsSource.Tables["PaymentStatus"].Rows.Count;
                }
                catch { };
            }
            return bolDone;
        }
        /// <summary>
        /// Parses one comma-separated file with TextFieldParser, one record per loop pass, mapping
        /// fields by 1-based position into locals and adding a PaymentStatus row when permitted.
        /// The catch sits outside the loop, so any exception, such as a bad date or amount in one
        /// record, ends the whole file; records already added stay and the rest are not read.
        /// </summary>
        private bool ReadCSV(string csvFilePath, ref long lngRecNo)
        {
            int k = 0;
            string strComcode = "";
            string DebitAccount = "";
            DateTime valDate = DateTime.MinValue;
            DateTime IssueDate = DateTime.MinValue;
            string BatchRef = "";
            decimal PaymentAmount = 0;
            string BeneficiaryName = "";
            string BenefBank = "";
            string BenefBranch = "";
            string BenefAccount = "";
            string ChequeNo = "";
            string CustomerRef = "";
            string ProductCode = "";
            string PickupFlag = "";
            DateTime PickupStatus_LastUpdate = DateTime.MinValue;
            DateTime ReturnStatus_LastUpdate = DateTime.MinValue;
            string ReturnStatus = "";
            string Processbydate = "";
            string WhtSerialNo = "";
            string DeliverMode = "";
            try
            {
                bool PermitFlag = false;
                int nrow;
                // The row bar's maximum is this record count, taken in a separate pass over the
                // file with the same encoding name.
                nrow = CountLineCSV(csvFilePath, strEncodingRead);
                k = 0;
                denominatorROW = nrow;
                System.Text.Encoding theEncoding;
                // Same name-to-encoding mapping as ReadTXT and both counters; the four copies must
                // stay in step so counting and reading decode the file alike.
                switch (strEncodingRead.ToLower())
                {
                    case "ascii": theEncoding = System.Text.Encoding.ASCII; break;
                    case "unicode": theEncoding = System.Text.Encoding.Unicode; break;
                    case "utf32": theEncoding = System.Text.Encoding.UTF32; break;
                    case "utf7": theEncoding = System.Text.Encoding.UTF7; break;
                    case "utf8": theEncoding = System.Text.Encoding.UTF8; break;
                    default: try
                        {
                            System.Text.Encoding code_win = System.Text.Encoding.GetEncoding(strEncodingRead);
                            theEncoding = code_win;
                        }
                        catch (Exception Err)
                        {
                            Err.Message.ToString();
                            theEncoding = System.Text.Encoding.Default;
                        }
                        break;
                }
                // The parser holds the file and is disposed at the end of the using block, also
                // when a record throws.
                using (Microsoft.VisualBasic.FileIO.TextFieldParser parser = new Microsoft.VisualBasic.FileIO.TextFieldParser(csvFilePath, theEncoding))
                {
                    parser.TextFieldType = Microsoft.VisualBasic.FileIO.FieldType.Delimited;
                    parser.Delimiters = new string[] { "," };
                    // Quoted fields may contain commas, and the parser strips the quotes from the
                    // values it returns.
                    parser.HasFieldsEnclosedInQuotes = true;
                    while (!parser.EndOfData)
                    {
                        // Reports before parsing, so the label shows the records finished so far
                        // while this one is read.
                        Action = "READROW";
                        bgwork.ReportProgress(k);

                        // Every record starts from empty values, so a short record leaves its
                        // missing columns empty instead of keeping the previous record's data.
                        strComcode = "";
                        DebitAccount = "";
                        valDate = DateTime.MinValue;
                        IssueDate = DateTime.MinValue;
                        BatchRef = "";
                        PaymentAmount = 0;
                        BeneficiaryName = "";
                        BenefBank = "";
                        BenefBranch = "";
                        BenefAccount = "";
                        ChequeNo = "";
                        CustomerRef = "";
                        ProductCode = "";
                        PickupFlag = "";
                        PickupStatus_LastUpdate = DateTime.MinValue;
                        ReturnStatus_LastUpdate = DateTime.MinValue;
                        ReturnStatus = "";
                        Processbydate = "";
                        WhtSerialNo = "";
                        DeliverMode = "";
                        // ncol numbers fields from 1; column 7 and columns 19 onward have no
                        // mapping and are ignored.
                        int ncol = 1;
                        string PaymentAmountString = "";
                        foreach (string SourceColumnValue in parser.ReadFields())
                        {
                            switch (ncol)
                            {
                                case 19: break;
                                case 1: ProductCode = SourceColumnValue; break;
                                case 2: BatchRef = SourceColumnValue; break;
                                // Column 9 writes CustomerRef later in the same switch and
                                // overwrites this value; BeneficiaryName likewise takes column 17
                                // over column 8.
                                case 3: CustomerRef = SourceColumnValue; break;
                                case 4: DebitAccount = SourceColumnValue; break;
                                case 5: // Payment Date
                                    if (SourceColumnValue.Trim() != "")
                                    {
                                        // The field is read as yyyyMMdd. Columns 1-4 are the year,
                                        // 5-6 the month and 7-8 the day, so "20240315" becomes
                                        // "15/March/2024". The day/month/year string is then
                                        // handed to Convert.ToDateTime, which parses it with the
                                        // same en-US culture used for the month name.
                                        string sd = this.GetStringAt(SourceColumnValue, 7, 2) + "/" + culture.DateTimeFormat.GetMonthName(Convert.ToInt16(this.GetStringAt(SourceColumnValue, 5, 2))) + "/" + this.GetStringAt(SourceColumnValue, 1, 4);
                                        valDate = Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", sd, culture), culture);
                                    }
                                    break;
                                case 6: // Value Date
                                    // Columns 6, 14 and 16 use the same yyyyMMdd conversion as
                                    // column 5; a blank field keeps DateTime.MinValue, while a
                                    // non-numeric month makes Convert.ToInt16 throw and ends the
                                    // file.
                                    if (SourceColumnValue.Trim() != "")
                                    {
                                        string sd = this.GetStringAt(SourceColumnValue, 7, 2) + "/" + culture.DateTimeFormat.GetMonthName(Convert.ToInt16(this.GetStringAt(SourceColumnValue, 5, 2))) + "/" + this.GetStringAt(SourceColumnValue, 1, 4);
                                        IssueDate = Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", sd, culture), culture);
                                    }
                                    break;
                                case 8: BeneficiaryName = SourceColumnValue; break;
                                case 9: CustomerRef = SourceColumnValue; break;
                                case 10: ChequeNo = SourceColumnValue; break;
                                case 11:
                                    // The {0:0,0.00} format has no effect on a string argument, so
                                    // the raw text goes to Convert.ToDecimal under the current
                                    // culture; with comma grouping "1,234.50" becomes 1234.50,
                                    // while an empty field throws and ends the file.
                                    PaymentAmountString = string.Format("{0:0,0.00}", SourceColumnValue);
                                    PaymentAmount = System.Convert.ToDecimal(PaymentAmountString); break;
                                case 12: DeliverMode = SourceColumnValue; break;
                                case 13: PickupFlag = SourceColumnValue; break;
                                case 14: // PickupStatus_LastUpdate
                                    if (SourceColumnValue.Trim() != "")
                                    {
                                        string sd = this.GetStringAt(SourceColumnValue, 7, 2) + "/" + culture.DateTimeFormat.GetMonthName(Convert.ToInt16(this.GetStringAt(SourceColumnValue, 5, 2))) + "/" + this.GetStringAt(SourceColumnValue, 1, 4);
                                        PickupStatus_LastUpdate = Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", sd, culture), culture);
                                    }
                                    break;
                                case 15: ReturnStatus = SourceColumnValue; break;
                                case 16: // ReturnStatus_LastUpdate
                                    if (SourceColumnValue.Trim() != "")
                                    {
                                        string sd = this.GetStringAt(SourceColumnValue, 7, 2) + "/" + culture.DateTimeFormat.GetMonthName(Convert.ToInt16(this.GetStringAt(SourceColumnValue, 5, 2))) + "/" + this.GetStringAt(SourceColumnValue, 1, 4);
                                        ReturnStatus_LastUpdate = Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", sd, culture), culture);
                                    }
                                    break;
                                case 17: BeneficiaryName = SourceColumnValue; break;
                                case 18: WhtSerialNo = SourceColumnValue; break;
                            }
                            ncol++;
                        }
                        // Records with an empty column 13 never reach the permission check and are
                        // dropped.
                        if (PickupFlag != "")
                        {
                            //หาว่า Rowนี้เป็นบัญชีที่ Assign ให้ User หรือไม่
                            blCOMACCOUNTUSERID CheckPermitAccountUser = new blCOMACCOUNTUSERID();
                            System.Data.DataTable dtbview = new System.Data.DataTable();
                            dtbview.Clear();
                            // The lookup takes the company and user numbers held statically on
                            // frmMain plus this record's debit account; any returned row grants
                            // the record.
                            dtbview = CheckPermitAccountUser.SelectByPkComAccUser_AccNo(frmMain.CompanyNo, frmMain.LogOnUserNo, DebitAccount);
                            if (dtbview.Rows.Count > 0)
                            {
                                //ข้อมูลบัญชีนี้มีสิทธิ์ให้ ผู้ใช้งานนี้สามารถเห็น
                                PermitFlag = true;
                            }
                        }
                        // PermitFlag is declared outside the loop and cleared after each added
                        // row, so a grant never carries over to the next record.
                        if (PermitFlag == true)
                        {
                            // The table is created on the first permitted record of the run, with
                            // ID as an Int32 primary key, so adding a row whose ID is already
                            // present throws ConstraintException; ReadTXT builds the same schema
                            // and the two definitions must match.
                            if (!dsSource.Tables.Contains("PaymentStatus"))
                            {
                                DataTable dtbSource = dsSource.Tables.Add("PaymentStatus");
                                DataColumn COL_0 = dtbSource.Columns.Add("ID"); COL_0.DataType = typeof(System.Int32);
                                dtbSource.Columns.Add("COMcode");//1
                                dtbSource.Columns.Add("DebitAccount");//2
                                dtbSource.Columns.Add("CustomerRef");//3
                                dtbSource.Columns.Add("ValueDate", typeof(DateTime));//4
                                dtbSource.Columns.Add("IssueDate", typeof(DateTime));//5
                                dtbSource.Columns.Add("BatchRef");//6
                                dtbSource.Columns.Add("ProductCode");//7
                                dtbSource.Columns.Add("DeliveryMode");//8
                                dtbSource.Columns.Add("ChequeNo");//9
                                dtbSource.Columns.Add("PaymentAmount", typeof(decimal)); //10
                                dtbSource.Columns.Add("BeneficiaryName"); //11
                                dtbSource.Columns.Add("BenefBank"); //12
                                dtbSource.Columns.Add("BenefBranch"); //13
                                dtbSource.Columns.Add("BenefAccount"); //14
                                dtbSource.Columns.Add("PickupStatus"); //15
                                dtbSource.Columns.Add("PickupDate", typeof(DateTime)); //16
                                dtbSource.Columns.Add("LastStatus"); //17
                                dtbSource.Columns.Add("LastupdateStatus", typeof(DateTime)); //18
                                dtbSource.Columns.Add("StatusDetail"); //19
                                dtbSource.Columns.Add("WhtSerialNo"); //20

                                dtbSource.PrimaryKey = new DataColumn[] { COL_0 };
                            }
                            DataRow newrowSource = dsSource.Tables["PaymentStatus"].NewRow();
                            // lngRecNo is read before it is incremented, so IDs run 0, 1, 2 and so
                            // on across all files of one ReadFILE call.
                            newrowSource["ID"] = lngRecNo;
                            // In this reader COMcode, BenefBank, BenefBranch, BenefAccount and
                            // StatusDetail are never filled from the file and stay empty.
                            newrowSource["COMcode"] = strComcode;
                            newrowSource["DebitAccount"] = DebitAccount;
                            newrowSource["CustomerRef"] = CustomerRef;
                            newrowSource["ValueDate"] = valDate;
                            newrowSource["IssueDate"] = DateTime.MinValue;
                            newrowSource["BatchRef"] = BatchRef;
                            newrowSource["ProductCode"] = ProductCode;
                            newrowSource["DeliveryMode"] = DeliverMode;
                            newrowSource["ChequeNo"] = ChequeNo;
                            newrowSource["PaymentAmount"] = PaymentAmount;
                            newrowSource["BeneficiaryName"] = BeneficiaryName;
                            newrowSource["BenefBank"] = BenefBank;
                            newrowSource["BenefBranch"] = BenefBranch;
                            newrowSource["BenefAccount"] = BenefAccount;
                            newrowSource["PickupStatus"] = PickupFlag;
                            newrowSource["PickupDate"] = PickupStatus_LastUpdate;
                            newrowSource["LastStatus"] = ReturnStatus;
                            newrowSource["LastupdateStatus"] = ReturnStatus_LastUpdate;
                            newrowSource["StatusDetail"] = Processbydate;
                            newrowSource["WhtSerialNo"] = WhtSerialNo;
                            lngRecNo = lngRecNo + 1;
                            dsSource.Tables["PaymentStatus"].Rows.Add(newrowSource);
                            PermitFlag = false;
                        }
                        Action = "READROW";
                        // Post-increment reports the same count as the report at the top of the
                        // loop, then advances k for the next record.
                        bgwork.ReportProgress(k++);
                    }

                }//end parser
            }
            catch (Exception Err)
            {
                string strMessage = Err.Message;
                // Appends so that errors from several files accumulate; bolDone stays false for
                // the rest of the run.
                this.strError = this.strError + csvFilePath + " => Error : " + "\n\t" + strMessage + "\n";
                bolDone = false;
            }
            finally
            {
                // Final report leaves the row bar at the number of records read.
                Action = "READROW";
                bgwork.ReportProgress(k);
            }
            return bolDone;
        }
        private bool ReadTXT(string strFile, ref Int64 lngRecNo)
        {
            int k = 0;
            Int64 COMNo = 0;
            #region ตัวแปร
            string strComcode = "";
            string CompanyName = "";
            string DebitAccount = "";
            DateTime valDate = DateTime.MinValue;
            string BatchRef = "";
            decimal PaymentAmount = 0;
            string BeneficiaryName = "";
            string BenefBank = "";
            string BenefBranch = "";
            string BenefAccount = "";
            string ChequeNo = "";
            string WhtSerialNo = "";
            string DeliveryMode = "";
            #endregion

            try
            {
                int nRow = 0;
                int nrow;
                System.IO.FileInfo myFileInfo = new System.IO.FileInfo(strFile);
                // CountLineTXT returns one more than the number of lines, so the row bar's maximum
                // is lines + 1.
                nrow = CountLineTXT(strFile, strEncodingRead);
                k = 0;
                denominatorROW = nrow;
                bool PermitFlag = false;

                System.IO.FileStream myFile = new System.IO.FileStream(strFile, System.IO.FileMode.Open);
                System.IO.StreamReader myStream;
                #region ประกาศประเภทของ Encoding
                // Same encoding mapping as ReadCSV; the StreamReader wraps myFile, so closing the
                // reader also closes the file stream.
                switch (strEncodingRead.ToLower())
                {
                    case "ascii":
                        myStream = new System.IO.StreamReader(myFile, System.Text.Encoding.ASCII);
                        break;
                    case "unicode":
                        myStream = new System.IO.StreamReader(myFile, System.Text.Encoding.Unicode);
                        break;
                    case "utf32":
                        myStream = new System.IO.StreamReader(myFile, System.Text.Encoding.UTF32);
                        break;
                    case "utf7":
                        myStream = new System.IO.StreamReader(myFile, System.Text.Encoding.UTF7);
                        break;
                    case "utf8":
                        myStream = new System.IO.StreamReader(myFile, System.Text.Encoding.UTF8);
                        break;
                    default: try
                        {
                            System.Text.Encoding code_win = System.Text.Encoding.GetEncoding(strEncodingRead);
                            myStream = new System.IO.StreamReader(myFile, code_win);
                        }
                        catch (Exception Err)
                        {
                            Err.Message.ToString();
                            myStream = new System.IO.StreamReader(myFile, System.Text.Encoding.Default);
                        }
                        break;
                }
                #endregion
                string myString = "";
                try
                {
                    #region c#

                    do
                    {
                        Action = "READROW";
                        // Reports before each read and then advances k; a 3-line file has maximum
                        // 4, the loop reports 0 to 3 and the finally block reports 4.
                        bgwork.ReportProgress(k++);

                        // nRow counts the line about to be read, so case 1 handles the header.
                        nRow++;
                        myString = myStream.ReadLine();
                        if (myString != null)
                        {
                            switch (nRow)
                            {
                                case 1:
                                    // A line shorter than three characters makes Substring throw,
                                    // which ends the file through the inner catch.
                                    if (myString.Substring(0, 3) == "500")
                                    {
                                        // Header layout: company code at 50 (12 chars), company
                                        // name at 62 (70 chars), and the date as yyyy at 187, MM
                                        // at 191 and dd at 193, turned into the same
                                        // day/month-name/year text as the CSV dates.
                                        strComcode = GetStringAt(myString, 50, 12);
                                        CompanyName = GetStringAt(myString, 62, 70);
                                        string strBatchTotal = GetStringAt(myString, 152, 35);
                                        string sd = this.GetStringAt(myString, 193, 2) + "/" + culture.DateTimeFormat.GetMonthName(Convert.ToInt16(this.GetStringAt(myString, 191, 2))) + "/" + this.GetStringAt(myString, 187, 4);
                                        valDate = Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", sd, culture), culture);
                                        blCOMPANY COMPANYControl = new blCOMPANY();
                                        DataTable dtbCompany = new DataTable();
                                        // The first returned company row supplies COMNo; with no
                                        // row or a DBNull ComNo it stays 0, and the permission
                                        // check then runs with 0.
                                        dtbCompany = COMPANYControl.SelectByPkComcode(strComcode);
                                        if (dtbCompany.Rows.Count > 0)
                                        {
                                            DataRow rowCompany = dtbCompany.Rows[0];
                                            if (rowCompany["ComNo"] != System.DBNull.Value) COMNo = System.Convert.ToInt64(rowCompany["ComNo"].ToString());
                                        }
                                    }
                                    break;
                                default:
                                    // EndOfStream is already true right after the last line is
                                    // read, so that line goes to the else branch below instead of
                                    // being read as a detail.
                                    if (!myStream.EndOfStream)
                                    {
                                        //Detail Record
                                        PaymentAmount = 0;
                                        // Detail values are reset for each line, so a line that is
                                        // not a 510 record leaves nothing behind for the next one.
                                        BeneficiaryName = "";
                                        BenefBank = "";
                                        BenefBranch = "";
                                        BenefAccount = "";
                                        ChequeNo = "";
                                        WhtSerialNo = "";
                                        DeliveryMode = "";
                                        if (myString.Substring(0, 3) == "510")
                                        {
                                            string strBatchNo = GetStringAt(myString, 4, 3);
                                            // Amount is the 16 characters at 7; the format string
                                            // has no effect on a string, and the value is divided
                                            // by 1000, so 0000000001234500 gives 1234.5.
                                            string strCreditAmount = string.Format("{0:0,0.00}", GetStringAt(myString, 7, 16));
                                            PaymentAmount = System.Convert.ToDecimal(strCreditAmount) / 1000;
                                            BeneficiaryName = GetStringAt(myString, 48, 70);
                                            // Remaining detail fields: account at 23 (25 chars),
                                            // beneficiary at 48 (70), bank at 163 (3), branch at
                                            // 201 (4), response code at 221 (1), response text at
                                            // 222 (124), cheque at 362 (7), serial at 369 (20) and
                                            // transaction id at 389 (14).
                                            BenefBank = GetStringAt(myString, 163, 3);
                                            BenefBranch = GetStringAt(myString, 201, 4);
                                            BenefAccount = GetStringAt(myString, 23, 25);
                                            string strProductCodeType = GetStringAt(myString, 118, 10);
                                            ChequeNo = GetStringAt(myString, 362, 7);
                                            WhtSerialNo = GetStringAt(myString, 369, 20);
                                            string BankRespcode = GetStringAt(myString, 221, 1);//S|F
                                            string BankRespDescription = GetStringAt(myString, 222, 124);
                                            string transactionID = GetStringAt(myString, 389, 14);
                                            // Only lines whose response code is S or F are
                                            // checked; this overload of the lookup takes the
                                            // company number and user, not the line's account.
                                            if (BankRespcode == "S" || BankRespcode == "F")
                                            {
                                                //หาว่า Rowนี้เป็นบัญชีที่ Assign ให้ User หรือไม่
                                                blCOMACCOUNTUSERID CheckPermitAccountUser = new blCOMACCOUNTUSERID();
                                                System.Data.DataTable dtbview = new System.Data.DataTable();
                                                dtbview.Clear();
                                                dtbview = CheckPermitAccountUser.SelectByPkComAccUser_AccNo(COMNo, frmMain.LogOnUserNo);
                                                if (dtbview.Rows.Count > 0)
                                                {
                                                    //ข้อมูลบัญชีนี้มีสิทธิ์ให้ ผู้ใช้งานนี้สามารถเห็น
                                                    PermitFlag = true;
                                                }
                                            }
                                            // Same lazy table creation and primary-key rule as in
                                            // ReadCSV.
                                            if (PermitFlag == true)
                                            {
                                                if (!dsSource.Tables.Contains("PaymentStatus"))
                                                {
                                                    DataTable dtbSource = dsSource.Tables.Add("PaymentStatus");
                                                    DataColumn COL_0 = dtbSource.Columns.Add("ID"); COL_0.DataType = typeof(System.Int32);
                                                    dtbSource.Columns.Add("COMcode");//1
                                                    dtbSource.Columns.Add("DebitAccount");//2
                                                    dtbSource.Columns.Add("CustomerRef");//3
                                                    dtbSource.Columns.Add("ValueDate", typeof(DateTime));//4
                                                    dtbSource.Columns.Add("IssueDate", typeof(DateTime));//5
                                                    dtbSource.Columns.Add("BatchRef");//6
                                                    dtbSource.Columns.Add("ProductCode");//7
                                                    dtbSource.Columns.Add("DeliveryMode");//8
                                                    dtbSource.Columns.Add("ChequeNo");//9
                                                    dtbSource.Columns.Add("PaymentAmount", typeof(decimal)); //10
                                                    dtbSource.Columns.Add("BeneficiaryName"); //11
                                                    dtbSource.Columns.Add("BenefBank"); //12
                                                    dtbSource.Columns.Add("BenefBranch"); //13
                                                    dtbSource.Columns.Add("BenefAccount"); //14
                                                    dtbSource.Columns.Add("PickupStatus"); //15
                                                    dtbSource.Columns.Add("PickupDate", typeof(DateTime)); //16
                                                    dtbSource.Columns.Add("LastStatus"); //17
                                                    dtbSource.Columns.Add("LastupdateStatus", typeof(DateTime)); //18
                                                    dtbSource.Columns.Add("StatusDetail"); //19
                                                    dtbSource.Columns.Add("WhtSerialNo"); //20
                                                    dtbSource.PrimaryKey = new DataColumn[] { COL_0 };
                                                }
                                                DataRow newrowSource = dsSource.Tables["PaymentStatus"].NewRow();
                                                // Columns are filled from differently named sources
                                                // here: CustomerRef gets the serial number,
                                                // ProductCode the company name, both status columns
                                                // the response code, both date columns the header
                                                // date, StatusDetail the response text and
                                                // WhtSerialNo the transaction id; DebitAccount and
                                                // BatchRef stay empty.
                                                newrowSource["ID"] = lngRecNo;
                                                newrowSource["COMcode"] = strComcode;
                                                newrowSource["DebitAccount"] = DebitAccount;
                                                newrowSource["CustomerRef"] = WhtSerialNo;
                                                newrowSource["ValueDate"] = valDate;
                                                newrowSource["IssueDate"] = DateTime.MinValue;
                                                newrowSource["BatchRef"] = BatchRef;
                                                newrowSource["ProductCode"] = CompanyName;
                                                newrowSource["DeliveryMode"] = DeliveryMode;
                                                newrowSource["ChequeNo"] = ChequeNo;
                                                newrowSource["PaymentAmount"] = PaymentAmount;
                                                newrowSource["BeneficiaryName"] = BeneficiaryName;
                                                newrowSource["BenefBank"] = BenefBank;
                                                newrowSource["BenefBranch"] = BenefBranch;
                                                newrowSource["BenefAccount"] = BenefAccount;
                                                newrowSource["PickupStatus"] = BankRespcode;
                                                newrowSource["PickupDate"] = valDate;
                                                newrowSource["LastStatus"] = BankRespcode;
                                                newrowSource["LastupdateStatus"] = valDate;
                                                newrowSource["StatusDetail"] = BankRespDescription;
                                                newrowSource["WhtSerialNo"] = transactionID;
                                                lngRecNo = lngRecNo + 1;
                                                dsSource.Tables["PaymentStatus"].Rows.Add(newrowSource);
                                                PermitFlag = false;
                                            }
                                        }
                                    }
                                    else if (myString.Substring(0, 3) == "599")
                                    {
                                    }
                                    break;
                            }
                        }
                    } while (myString != null);
                    myStream.Close();
                    myFile.Close();
                    #endregion
                }//end try
                catch (Exception Err)
                {
                    string strMessage = Err.Message;
                    // Adds the file name and a row number to the error text, shows the message at
                    // once and closes both streams before marking the run failed.
                    this.strError = this.strError + strFile + " ,row=" + (nRow + 1) + " => Error : " + "\n\t" + strMessage + "\n";
                    MessageBox.Show(Err.Message, "Read File", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    myStream.Close();
                    myFile.Close();
                    bolDone = false;
                }
                finally { };
            }//end try
            catch (Exception Err)
            {
                // Reached for failures before the read loop starts, such as opening the file.
                string strMessage = Err.Message;
                this.strError = this.strError + strFile + " => Error : " + "\n\t" + strMessage + "\n";
                bolDone = false;
            }
            finally
            {
                Action = "READROW";
                bgwork.ReportProgress(k);
            }
            return bolDone;
        }
        #region GetStringAt
        /// <summary>
        /// Cuts a field by 1-based position and length and trims it. A line shorter than the start
        /// position gives an empty string. A field that fits is taken whole:
        /// GetStringAt("ABCDEFGH", 3, 4) returns "CDEF", and so does GetStringAt("ABCDEF", 3, 4),
        /// where the field ends exactly at the line's end. A field running past the end is
        /// shortened to what the final branch takes.
        /// </summary>
        private string GetStringAt(string rLine, int rPosition, int rLength)
        {
            string strResult = "";
            if (rLine.Length >= rPosition)
            {
                if (rLine.Length >= rPosition + rLength)
                {
                    strResult = rLine.Substring(rPosition - 1, rLength);
                }
                else
                {
                    if (rLine.Length == rPosition + (rLength - 1))
                    {
                        strResult = rLine.Substring(rPosition - 1, rLength);
                    }
                    else
                    {
                        strResult = rLine.Substring(rPosition - 1, rLine.Length - rPosition);
                    }
                }
            }
            return strResult.Trim();
        }
        #endregion
        #region นับ CSV
        /// <summary>
        /// Counts records with the same parser settings as ReadCSV, so a quoted field spanning
        /// several lines counts once. A missing file gives 0, and a parse or encoding failure is
        /// swallowed, returning the records counted up to that point.
        /// </summary>
        private int CountLineCSV(string strFile, string strEncodingRead)
        {
            int totalLine = 0;
            if (System.IO.File.Exists(strFile) && (strFile != ""))
            {
                try
                {
                    System.Text.Encoding theEncoding;
                    switch (strEncodingRead.ToLower())
                    {
                        case "ascii": theEncoding = System.Text.Encoding.ASCII; break;
                        case "unicode": theEncoding = System.Text.Encoding.Unicode; break;
                        case "utf32": theEncoding = System.Text.Encoding.UTF32; break;
                        case "utf7": theEncoding = System.Text.Encoding.UTF7; break;
                        case "utf8": theEncoding = System.Text.Encoding.UTF8; break;
                        default: try
                            {
                                System.Text.Encoding code_win = System.Text.Encoding.GetEncoding(strEncodingRead);
                                theEncoding = code_win;
                            }
                            catch (Exception Err)
                            {
                                Err.Message.ToString();
                                theEncoding = System.Text.Encoding.Default;
                            }
                            break;
                    }
                    try
                    {
                        using (Microsoft.VisualBasic.FileIO.TextFieldParser parser = new Microsoft.VisualBasic.FileIO.TextFieldParser(strFile, theEncoding))
                        {
                            parser.TextFieldType = Microsoft.VisualBasic.FileIO.FieldType.Delimited;
                            parser.Delimiters = new string[] { "," };
                            parser.HasFieldsEnclosedInQuotes = true;
                            while (!parser.EndOfData)
                            {
                                string[] fields = parser.ReadFields();
                                int col = 1;
                                foreach (string field in fields)
                                {
                                    switch (col)
                                    {
                                        case 1: ClassCommon.FillZeroLeft(6, field); break;
                                    }
                                    col++;
                                }
                                totalLine++;
                            }
                        }//end parser
                    }
                    catch (Exception Err)
                    {
                        Err.Message.ToString();
                    }
                }
                catch (Exception Err)
                {
                    Err.Message.ToString();
                }
            }
            return (totalLine);
        }

        #endregion
        #region นับ TXT
        /// <summary>
        /// Counts lines for ReadTXT's row bar. The loop increments after every ReadLine, including
        /// the final one that returns null, so a 3-line file gives 4 and an empty file gives 1. A
        /// missing file gives 0 and errors are swallowed.
        /// </summary>
        private int CountLineTXT(string strFile, string strEncodingRead)
        {
            int totalLine = 0;
            if (System.IO.File.Exists(strFile) && (strFile != ""))
            {
                try
                {
                    System.IO.FileStream myFile = new System.IO.FileStream(strFile, System.IO.FileMode.Open);
                    System.IO.StreamReader myStream;
                    #region ประกาศประเภทของ Encoding
                    switch (strEncodingRead.ToLower())
                    {
                        case "ascii":
                            myStream = new System.IO.StreamReader(myFile, System.Text.Encoding.ASCII);
                            break;
                        case "unicode":
                            myStream = new System.IO.StreamReader(myFile, System.Text.Encoding.Unicode);
                            break;
                        case "utf32":
                            myStream = new System.IO.StreamReader(myFile, System.Text.Encoding.UTF32);
                            break;
                        case "utf7":
                            myStream = new System.IO.StreamReader(myFile, System.Text.Encoding.UTF7);
                            break;
                        case "utf8":
                            myStream = new System.IO.StreamReader(myFile, System.Text.Encoding.UTF8);
                            break;
                        default: try
                            {
                                System.Text.Encoding code_win = System.Text.Encoding.GetEncoding(strEncodingRead);
                                myStream = new System.IO.StreamReader(myFile, code_win);
                            }
                            catch (Exception Err)
                            {
                                Err.Message.ToString();
                                myStream = new System.IO.StreamReader(myFile, System.Text.Encoding.Default);
                            }
                            break;
                    }
                    #endregion
                    try
                    {

                        #region Align
                        string MyString = "";
                        do
                        {
                            MyString = myStream.ReadLine();
                            totalLine++;
                        } while (MyString != null);
                        // The file is released here before ReadTXT opens it again with its own
                        // FileStream.
                        myStream.Close();
                        myFile.Close();
                        #endregion
                    }
                    catch (Exception Err)
                    {
                        Err.Message.ToString();
                    }
                }
                catch (Exception Err)
                {
                    Err.Message.ToString();
                }
            }
            return (totalLine);
        }
        #endregion
        /// <summary>
        /// Treats null and DateTime as non-numeric, the listed numeric types and Boolean as
        /// numeric, and anything else as numeric when its text parses as a Double under the current
        /// culture: "12.5" gives true, "abc" gives false.
        /// </summary>
        public static bool IsNumeric(object Expression)
        {
            if (Expression == null || Expression is DateTime)
                return false;
            if (Expression is Int16 || Expression is Int32 || Expression is Int64 || Expression is Decimal || Expression is Single || Expression is Double || Expression is Boolean)
                return true;
            try
            {
                if (Expression is string)
                    Double.Parse(Expression as string);
                else
                    Double.Parse(Expression.ToString());
                return true;
            }
            catch { } // just dismiss errors but return false

            return false;
        }
        /// <summary>
        /// Releases a COM runtime wrapper through Marshal.ReleaseComObject; a failure, such as
        /// passing an object that is not a COM wrapper, is shown in a message box, and a full
        /// garbage collection runs either way.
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
                MessageBox.Show("Unable to release the Object " + ex.ToString());
            }
            finally
            {
                GC.Collect();
            }
        }
    }
}
