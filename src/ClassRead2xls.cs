/*
 * Loads vendor or payment records from an Excel workbook into the DataSet dsSource on a
 * BackgroundWorker, and mirrors progress onto WinForms controls held in public fields. SourceFile,
 * strExtension ("VENDOR" or "PAYMENT"), Key1 and Key2 have to be set before bgwork starts, because
 * bgwork_DoWork reads them on the worker thread. DoWork calls ReadFILE, which picks one of four
 * readers by mode and file extension; each reader appends rows to a "TXN" table, and the payment
 * reader also to "WHT". Readers publish state through Action, the numerator/denominator fields,
 * bolDone and strError, and the ProgressChanged and RunWorkerCompleted handlers read that state
 * back.
 */
using System;
using System.Linq;

using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using System.ComponentModel;
using System.Runtime.InteropServices;

using S1.Business;

using Excel = Microsoft.Office.Interop.Excel;
using EPP = OfficeOpenXml;
using System.Globalization;

namespace EldaNex
{
    /// <summary>
    /// Holds one read job: its inputs, the output tables, the UI targets and the worker that links
    /// them. Tables in dsSource are created only when missing and rows are then appended, so an
    /// instance that is run again keeps the rows of earlier runs.
    /// </summary>
    class ClassRead2xls
    {
        //Public property
        public int numeratorFILE = 0;
        /// <summary>
        /// Range of the file progress bar: bgwork_ProgressChanged copies numeratorFILE to Minimum
        /// and denominatorFILE to Maximum. The constructor starts them at 0 and 100; ReadFILE sets
        /// 0 and 1 because one file is read per run.
        /// </summary>
        public int denominatorFILE = 0;
        /// <summary>
        /// Range of the row progress bar. Every reader leaves numeratorROW at 0 and sets
        /// denominatorROW to the row count of the sheet, so row progress runs from 0 up to the
        /// number of sheet rows scanned.
        /// </summary>
        public int numeratorROW = 0;
        public int denominatorROW = 0;

        //from File
        public string SourceFile;
        /// <summary>
        /// Outcome of the last read. ReadFILE sets it to true first and each reader sets it to
        /// false when it catches an exception, so it ends true only if no step failed;
        /// RunWorkerCompleted then offers SAVE instead of the error box.
        /// </summary>
        public bool bolDone = false;

        private string _Key1;
        /// <summary>
        /// In vendor reads this value is copied into the COMcode column of every TXN row. In
        /// payment reads it is converted with Convert.ToInt64 on every sheet row into BatchNo, so
        /// there it must hold an integer: a null string converts to 0, while any other non-numeric
        /// text throws, and ReadPxls reports that as row 1, column 0.
        /// </summary>
        public string Key1
        {
            get { return _Key1; }
            set { _Key1 = value; }
        }

        private string _Key2;
        /// <summary>
        /// Written to AccountNo of vendor TXN rows only when frmMain.CompanyAccLevel is true.
        /// Payment reads pass it to the account-level partner lookup and to every
        /// ClassCommon.SetProductCode call.
        /// </summary>
        public string Key2
        {
            get { return _Key2; }
            set { _Key2 = value; }
        }

        private CultureInfo culture = new CultureInfo("en-US");

        /// <summary>
        /// Output of the read. "TXN" is created on the first row that qualifies, with one column
        /// set for vendor reads and another for payment reads; "WHT" appears only in payment reads,
        /// when a row carries withholding amounts. A run that finds no qualifying row leaves no TXN
        /// table, and RunWorkerCompleted treats that as nothing to save.
        /// </summary>
        public DataSet dsSource = new DataSet("DataSetName");

        /// <summary>
        /// Holds the read mode rather than a file extension: bgwork_DoWork and ReadFILE compare its
        /// upper-cased value with "VENDOR" and "PAYMENT". Any other value makes DoWork skip the
        /// read entirely, so bolDone keeps whatever it held before and no progress is reported.
        /// </summary>
        public string strExtension = "";
        /// <summary>
        /// Set by ReadFILE to the text after the last backslash of SourceFile; the row counter
        /// label shows it in brackets.
        /// </summary>
        public string strFileName = "";
        public string strTableName = "";

        public string dataSource = "";

        /// <summary>
        /// DoWork stamps startTime once per run and every progress event stamps endTime;
        /// bgwork_ProgressChanged computes the span between them.
        /// </summary>
        private DateTime startTime = DateTime.Now;
        private DateTime endTime = DateTime.Now;

        //Variable
        public BackgroundWorker bgwork = new BackgroundWorker();

        /// <summary>
        /// Updates reach these controls through Control.BeginInvoke, which throws
        /// InvalidOperationException while a control has no window handle. The standalone controls
        /// created here have no handle, so the controls assigned to these fields need to belong to
        /// a created form before the worker reports progress.
        /// </summary>
        public ProgressBar senderProgressBarFile = new ProgressBar();
        public ProgressBar senderProgressBarRow = new ProgressBar();
        public Label senderCountFile = new Label();
        public Label senderCountRow = new Label();
        public Label senderTimeSpanFile = new Label();
        public Label senderTimeSpanRow = new Label();
        /// <summary>
        /// OK becomes the SAVE button and Cancel becomes Close. Both are disabled in the
        /// constructor and on every progress event, and only RunWorkerCompleted enables them again,
        /// according to bolDone and whether TXN exists.
        /// </summary>
        public Button senderOK = new Button();
        public Button senderCancel = new Button();

        /// <summary>
        /// Tells bgwork_ProgressChanged which bar and label to update: "READFILE" or "READROW". The
        /// readers set it just before each ReportProgress call, but the handler runs later on the
        /// UI thread and sees the value current at that moment, which can already differ from the
        /// one set for that report.
        /// </summary>
        public string Action = "";
        /// <summary>
        /// Messages gathered during one run. ReadFILE clears it, each reader appends one entry per
        /// caught exception with the file path and position, and RunWorkerCompleted shows it when
        /// bolDone is false.
        /// </summary>
        private string strError = "";
        public string strEncodingRead = "";

        /// <summary>
        /// Creates a worker that reports progress but does not support cancellation, and wires its
        /// three events to the handlers below; the buttons stay disabled until a read completes.
        /// </summary>
        public ClassRead2xls()
        {
            senderOK.Enabled = false;
            senderCancel.Enabled = false;

            this.numeratorFILE = 0;
            this.denominatorFILE = 100;
            this.numeratorROW = 0;
            this.denominatorROW = 100;

            // ReportProgress throws InvalidOperationException unless this is true, and every
            // reader calls it at least twice for each sheet row.
            bgwork.WorkerReportsProgress = true;
            bgwork.DoWork += bgwork_DoWork;
            bgwork.ProgressChanged += bgwork_ProgressChanged;
            bgwork.RunWorkerCompleted += bgwork_RunWorkerCompleted;
        }
        
        /// <summary>
        /// Runs after DoWork ends, also when ReadFILE rethrows. In that case ReadFILE has already
        /// stored the message in strError and cleared bolDone, so the error branch below shows it
        /// without looking at e.Error.
        /// </summary>
        private void bgwork_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            Thread.Sleep(10);

            // Success branch: Cancel is relabelled Close and enabled; OK is enabled as SAVE only
            // when a reader produced the TXN table.
            if (bolDone == true)
            {
                this.senderOK.Enabled = false;
                this.senderCancel.Enabled = true;
                this.senderCancel.Text = "Close";
                // The table exists only after at least one qualifying sheet row was added, so its
                // presence alone decides whether there is anything to save.
                if (this.dsSource.Tables.Contains("TXN"))
                {
                    if (this.dsSource.Tables["TXN"].Rows.Count >= 0)
                    {
                        this.senderOK.Text = "SAVE";
                        this.senderOK.Enabled = true;
                        this.senderCancel.Enabled = true;
                    }
                }
                else
                {
                    // Reached when the file was missing, had another extension, or held no
                    // qualifying row, because ReadFILE returns true in those cases without
                    // creating any table.
                    this.senderOK.Enabled = false;
                    this.senderCancel.Enabled = true;
                    this.senderCancel.Text = "Close";
                }
            }
            else
            {
                // Failure branch. On a fresh instance whose mode matched neither case in DoWork,
                // bolDone is still its initial false, so this branch runs with an empty strError.
                this.senderOK.Enabled = false;
                this.senderCancel.Enabled = true;

                // strError can hold several entries; vendor readers write the path, "Line No." and
                // the message, and the payment reader writes the path, the sheet row and column,
                // and the message.
                MessageBox.Show(this.strError, "Read File", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Runs on the thread that started the worker, once per ReportProgress call.
        /// e.ProgressPercentage carries a file or row index here, not a percentage, and is used
        /// directly as a bar value and in the counter labels.
        /// </summary>
        private void bgwork_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            endTime = DateTime.Now;

            // Both buttons stay disabled while reports keep arriving; RunWorkerCompleted is the
            // only place that turns them back on.
            this.senderOK.Enabled = false;
            this.senderCancel.Enabled = false;

            switch (this.Action)
            {
                case "READFILE":
                    // File bar update. A full bar is reset only when numeratorFILE is 0, by moving
                    // Value to that numerator and Maximum to denominatorFILE; otherwise the range
                    // is reloaded and Value set to the reported index. Example: ReadFILE sets the
                    // range 0..1 and reports 0 twice, then 1 from its finally block, which fills
                    // the bar.
                    this.senderProgressBarFile.BeginInvoke(
                       new Action(() =>
                       {
                           if (this.senderProgressBarFile.Value == this.senderProgressBarFile.Maximum)
                           {
                               if (this.numeratorFILE == 0)
                               {
                                   this.senderProgressBarFile.Value = this.numeratorFILE;
                                   this.senderProgressBarFile.Maximum = this.denominatorFILE;
                               }
                               else
                               {
                                   this.senderProgressBarFile.Value = this.senderProgressBarFile.Maximum;
                               }
                           }
                           else
                           {
                               this.senderProgressBarFile.Step = 1;
                               this.senderProgressBarFile.Minimum = this.numeratorFILE;
                               this.senderProgressBarFile.Maximum = this.denominatorFILE;
                               // With an inverted range the value is pinned to denominatorFILE
                               // instead of the reported index.
                               if (this.numeratorFILE > this.denominatorFILE)
                               {
                                   this.senderProgressBarFile.Value = this.denominatorFILE;
                               }
                               else
                               {
                                   try
                                   {
                                       // A value outside Minimum..Maximum throws
                                       // ArgumentOutOfRangeException; the catch turns that into an
                                       // empty bar instead of letting the exception escape the UI
                                       // callback.
                                       this.senderProgressBarFile.Value = e.ProgressPercentage;
                                   }
                                   catch (Exception ex)
                                   {
                                       string strPass = ex.Message;
                                       this.senderProgressBarFile.Value = 0;
                                   }
                               }
                           }
                       }
                     )
                    );

                    this.senderCountFile.BeginInvoke(
                           new Action(() =>
                           {
                               // The "#,##0" pattern adds group separators, so 1234 shows as
                               // "1,234" under en-US. Formatting uses the UI thread's culture; the
                               // en-US culture that ReadVxls and ReadPxls set applies only to the
                               // worker thread.
                               this.senderCountFile.Text = "[FILE] " + String.Format("{0:#,##0}", e.ProgressPercentage) + " of " + String.Format("{0:#,##0}", this.denominatorFILE) + " Files.";
                           }
                         )
                     );
                    var timeDiff1 = endTime.Subtract(startTime);
                    break;
                case "READROW":
                    // Same logic as the file bar, driven by numeratorROW (0) and denominatorROW
                    // (sheet row count). For a 50-row sheet the loop reports 1 to 50 and the
                    // reader's finally reports i - 1 = 50, leaving the bar full. If a reader fails
                    // before its loop, i is still 0 and the final report is -1, which the catch
                    // below turns into 0.
                    this.senderProgressBarRow.BeginInvoke(
                           new Action(() =>
                           {
                               if (this.senderProgressBarRow.Value == this.senderProgressBarRow.Maximum)
                               {
                                   if (this.numeratorROW == 0)
                                   {
                                       this.senderProgressBarRow.Value = this.numeratorROW;
                                       this.senderProgressBarRow.Maximum = this.denominatorROW;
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
                                       catch (Exception ex)
                                       {
                                           string strPass = ex.Message;
                                           this.senderProgressBarRow.Value = 0;
                                       }
                                   }
                               }
                           }
                         )
                       );

                    this.senderCountRow.BeginInvoke(
                           new Action(() =>
                           {
                               // Produces text such as "[pay.xlsx] 12 of 50 lines." using
                               // strFileName from ReadFILE and denominatorROW from the reader.
                               this.senderCountRow.Text = "[" + strFileName + "] " + String.Format("{0:#,##0}", e.ProgressPercentage) + " of " + String.Format("{0:#,##0}", this.denominatorROW) + " lines.";
                           }
                         )
                     );
                    var timeDiff2 = endTime.Subtract(startTime);
                    break;
            }
        }

        /// <summary>
        /// Worker-thread entry point: stamps startTime and runs ReadFILE for both known modes,
        /// storing its result in bolDone. An exception rethrown by ReadFILE ends DoWork and is
        /// passed by the worker to RunWorkerCompleted.
        /// </summary>
        private void bgwork_DoWork(object sender, DoWorkEventArgs e)
        {
            startTime = DateTime.Now;

            switch (this.strExtension.ToUpper())
            {
                case "VENDOR":
                    this.bolDone = ReadFILE();
                    break;
                case "PAYMENT":
                    this.bolDone = ReadFILE();
                    break;
            }            
        }

        /// <summary>
        /// Resets the counters, derives strFileName, checks the path and extension, then hands off
        /// to one reader with a record counter lngRecNo that starts at 0. It returns true when the
        /// file is missing or is not .xls, .xlsx or .xlsm, because nothing on those paths clears
        /// bolDone. Exceptions from its own steps, such as a null SourceFile, are recorded and
        /// rethrown; the readers catch their own.
        /// </summary>
        private bool ReadFILE()
        {
            // Starting from true means each reader only has to clear the flag on failure, and the
            // readers return bolDone itself.
            bolDone = true;

            int i = 0;
            long lngRecNo = 0;

            // Clears messages from any earlier run before the readers start appending.
            strError = "";

            try
            {
                //First set all to zero
                this.numeratorFILE = 0;
                this.denominatorFILE = 0;
                this.numeratorROW = 0;
                this.denominatorROW = 0;

                //1 File && Initial
                this.denominatorFILE = 1;
                // With denominatorFILE at 1 this first report, index 0, draws the file bar empty.
                Action = "READFILE";
                bgwork.ReportProgress(i);
                string strDirectory = this.SourceFile;
                // Keeps the segment after the last backslash: "data\pay.xlsx" yields "pay.xlsx".
                // Only backslashes split, so a path written with forward slashes keeps its full
                // text, and an empty SourceFile yields "".
                string[] aryTmp = strDirectory.Split('\\');
                foreach (string s in aryTmp)
                {
                    this.strFileName = s;    //get from last
                }

                Action = "READFILE";
                bgwork.ReportProgress(i);

                if (File.Exists(strDirectory))
                {
                    if (strDirectory != "")
                    {
                        // The extension test ignores case, so "Book.XLSX" passes like "book.xlsx";
                        // any other extension falls through with bolDone still true.
                        if (Path.GetExtension(strDirectory).ToUpper() == ".XLS" || Path.GetExtension(strDirectory).ToUpper() == ".XLSX" || Path.GetExtension(strDirectory).ToUpper() == ".XLSM")
                        {
                            switch (this.strExtension.ToUpper())
                            {
                                // Vendor files choose a reader by format: .xlsx goes through
                                // OfficeOpenXml on the first sheet, .xlsm through OfficeOpenXml on
                                // the sheet named "Database" with its own column layout, and .xls
                                // through Excel automation.
                                case "VENDOR":
                                    if (Path.GetExtension(strDirectory).ToUpper() == ".XLSX")
                                    {
                                        this.bolDone = ReadVxlsx(strDirectory, ref lngRecNo);
                                    }
                                    else if (Path.GetExtension(strDirectory).ToUpper() == ".XLSM")
                                    {
                                        this.bolDone = ReadVxlsm(strDirectory, ref lngRecNo);
                                    }
                                    else if (Path.GetExtension(strDirectory).ToUpper() == ".XLS")
                                    {
                                        this.bolDone = ReadVxls(strDirectory, ref lngRecNo);
                                    }
                                    break;
                                // Payment files go to ReadPxls for all three extensions, so
                                // reading them always goes through Excel automation and needs
                                // Excel on the machine.
                                case "PAYMENT":
                                    this.bolDone = ReadPxls(strDirectory, ref lngRecNo);
                                    break;
                            }
                        }
                    }
                }
                // i becomes 1, so the report in the finally block fills the 0..1 file bar.
                i++;
                Thread.Sleep(10);
            }
            catch (Exception er)
            {
                // Storing the message and clearing bolDone before rethrowing lets
                // RunWorkerCompleted show the error; the finally block below still runs first.
                this.strError = er.Message;
                this.bolDone = false;
                throw;
            }
            finally
            {
                // Runs on success and on failure, so the file bar always gets a final report.
                Action = "READFILE";
                bgwork.ReportProgress(i);
            }
            return this.bolDone;
        }

        /// <summary>
        /// Reads vendor rows from the first worksheet of an .xlsx file. Every sheet row from 1 to
        /// the last used row is scanned; only columns 3, 4, 12 and 26 are mapped, and every other
        /// TXN text field is written as "". A row becomes a TXN row when column 3 is not empty and
        /// is not the header text "Supplier Code". Returns bolDone, which is cleared if any step
        /// throws.
        /// </summary>
        private bool ReadVxlsx(string excelFilePath, ref long lngRecNo)
        {
            int i = 0;
            try
            {
                bool bolFound = false;

                int numOfRows = 0;
                int numOfColumns = 0;

                if (File.Exists(excelFilePath))
                {
                    if (excelFilePath != "")
                    {
                        FileInfo fi = new FileInfo(excelFilePath);
                        // The package is opened from a FileInfo and only read here.
                        EPP.ExcelPackage excelPkg = new EPP.ExcelPackage(fi);
                        EPP.ExcelWorkbook workbook = excelPkg.Workbook;
                        // First() throws InvalidOperationException on a workbook without sheets,
                        // and the catch below records it.
                        EPP.ExcelWorksheet worksheet = workbook.Worksheets.First();

                        //ระบุการวน loop ด้วย จำนวนแถว
                        numOfRows = worksheet.Dimension.End.Row;
                        numOfColumns = worksheet.Dimension.End.Column;

                        // The row bar runs from 0 to this count, set before the first row is
                        // reported.
                        this.denominatorROW = numOfRows;

                        if (numOfRows > 0)
                        {
                            for (i = 1; i <= numOfRows; i++)
                            {
                                //3=Supplier Code
                                //4=Name 1
                                //12=Tax ID
                                //26=Address

                                this.Action = "READROW";
                                // Each row is reported before and after it is processed, both
                                // times with the same index, so the bar moves once per row.
                                bgwork.ReportProgress(i);

                                //ระบุ field ต่างๆ เวลา loop
                                string s_NO = "";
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
                                string PNbank = "";
                                string PNacc = "";
                                string PNcharge = "";
                                string PNlocation = "";
                                string PNdelivery = "";
                                string PNexchangeDocs = "";
                                string PNpay_type = "";
                                string PNemail = "";
                                string PNfax = "";
                                string PNmobile = "";
                                string PNadvice = "";
                                string ProductCode = "";
                                string Remark = "";

                                for (int j = 1; j <= numOfColumns; j++)
                                {
                                    string sTxt = "";

                                    // Empty cells give "", and non-text values are turned into
                                    // text with ToString, so numbers and dates in these columns
                                    // arrive as the worker thread's culture formats them.
                                    if (worksheet.Cells[i, j].Value != null)
                                    {
                                        sTxt = worksheet.Cells[i, j].Value.ToString();
                                    }

                                    switch (j)
                                    {
                                        case 3:   //Pay Code
                                            s_NO = sTxt;
                                            break;
                                        case 4:   //Pay Name Thai
                                            PNname_th = sTxt;
                                            break;
                                        case 12:   //Pay Go ID / Pay Tax ID
                                            PNtax = sTxt;
                                            break;
                                        case 26:   //Pay Address
                                            // The length test uses the trimmed text, but the cuts
                                            // use the untrimmed text in 70-character pieces.
                                            // Example: a 150-character address gives characters
                                            // 0-69, 70-139 and 140-149; a 100-character one gives
                                            // 0-69 and 70-99; 70 or fewer stay whole in
                                            // PNaddress1.
                                            if (sTxt.Trim().Length > 140)
                                            {
                                                PNaddress1 = sTxt.Substring(0, 70);
                                                PNaddress2 = sTxt.Substring(70, 70);
                                                PNaddress3 = sTxt.Substring(140, sTxt.Length - 140);
                                            }
                                            else if (sTxt.Trim().Length > 70)
                                            {
                                                PNaddress1 = sTxt.Substring(0, 70);
                                                PNaddress2 = sTxt.Substring(70, sTxt.Length - 70);
                                            }
                                            else
                                            {
                                                PNaddress1 = sTxt;
                                            }
                                            break;
                                    }
                                }

                                // "Supplier Code" is the header text of column 3, so the header
                                // row is skipped together with rows that have no code.
                                if (s_NO != "" && s_NO != "Supplier Code")
                                {
                                    bolFound = true;
                                }

                                if (bolFound == true)
                                {
                                    //Create Schema
                                    if (!dsSource.Tables.Contains("TXN"))
                                    {
                                        DataTable dt = dsSource.Tables.Add("TXN");
                                        DataColumn dc = dt.Columns.Add("ID", Type.GetType("System.Int32"));
                                        dt.Columns.Add("COMcode", Type.GetType("System.String"));
                                        dt.Columns.Add("AccountNo", Type.GetType("System.String"));
                                        dt.Columns.Add("PNcode", Type.GetType("System.String"));
                                        dt.Columns.Add("PNpay_type", Type.GetType("System.String"));
                                        dt.Columns.Add("PNtax", Type.GetType("System.String"));
                                        dt.Columns.Add("PNtax_type", Type.GetType("System.String"));
                                        dt.Columns.Add("PNname_th", Type.GetType("System.String"));
                                        dt.Columns.Add("PNname_en", Type.GetType("System.String"));
                                        dt.Columns.Add("PNaddress1", Type.GetType("System.String"));
                                        dt.Columns.Add("PNaddress2", Type.GetType("System.String"));
                                        dt.Columns.Add("PNaddress3", Type.GetType("System.String"));
                                        dt.Columns.Add("AltWhtName", Type.GetType("System.String"));
                                        dt.Columns.Add("AltWhtaddress1", Type.GetType("System.String"));
                                        dt.Columns.Add("AltWhtaddress2", Type.GetType("System.String"));
                                        dt.Columns.Add("AltWhtaddress3", Type.GetType("System.String"));
                                        dt.Columns.Add("PNemail", Type.GetType("System.String"));
                                        dt.Columns.Add("PNfax", Type.GetType("System.String"));
                                        dt.Columns.Add("PNmobile", Type.GetType("System.String"));
                                        dt.Columns.Add("PNadvice", Type.GetType("System.String"));
                                        dt.Columns.Add("ProductCode", Type.GetType("System.String"));
                                        dt.Columns.Add("PNbank", Type.GetType("System.String"));
                                        dt.Columns.Add("PNacc", Type.GetType("System.String"));
                                        dt.Columns.Add("PNcharge", Type.GetType("System.String"));
                                        dt.Columns.Add("PNlocation", Type.GetType("System.String"));
                                        dt.Columns.Add("PNdelivery", Type.GetType("System.String"));
                                        dt.Columns.Add("PNexchangeDocs", Type.GetType("System.String"));
                                        dt.Columns.Add("Remark", Type.GetType("System.String"));
                                        dt.PrimaryKey = new DataColumn[] { dc };
                                    }

                                    //Insert New Schema *****************
                                    DataRow dr = dsSource.Tables["TXN"].NewRow();
                                    // ID takes the shared counter lngRecNo, which ReadFILE starts
                                    // at 0, so IDs run 0, 1, 2 in the order rows qualify; the long
                                    // value is stored in the Int32 column.
                                    dr["ID"] = lngRecNo;
                                    dr["COMcode"] = this.Key1;

                                    // Without the company-level flag AccountNo is not assigned and
                                    // stays DBNull.
                                    if (frmMain.CompanyAccLevel == true)
                                    {
                                        dr["AccountNo"] = this.Key2;
                                    }

                                    dr["PNcode"] = s_NO;
                                    dr["PNpay_type"] = PNpay_type;
                                    dr["PNtax"] = PNtax;
                                    dr["PNtax_type"] = PNtax_type;
                                    dr["PNname_th"] = PNname_th;
                                    dr["PNname_en"] = PNname_en;
                                    dr["PNaddress1"] = PNaddress1;
                                    dr["PNaddress2"] = PNaddress2;
                                    dr["PNaddress3"] = PNaddress3;
                                    dr["AltWhtName"] = AltWhtName;
                                    dr["AltWhtaddress1"] = AltWhtaddress1;
                                    dr["AltWhtaddress2"] = AltWhtaddress2;
                                    dr["AltWhtaddress3"] = AltWhtaddress3;
                                    dr["PNemail"] = PNemail;
                                    dr["PNfax"] = PNfax;
                                    dr["PNmobile"] = PNmobile;
                                    dr["PNadvice"] = PNadvice;
                                    dr["ProductCode"] = ProductCode;
                                    dr["PNbank"] = PNbank;
                                    dr["PNacc"] = PNacc;
                                    dr["PNcharge"] = PNcharge;
                                    dr["PNlocation"] = PNlocation;
                                    dr["PNdelivery"] = PNdelivery;
                                    dr["PNexchangeDocs"] = PNexchangeDocs;
                                    dr["Remark"] = Remark;

                                    // The counter advances before Rows.Add, so if Add throws, the
                                    // error text already shows the advanced count.
                                    lngRecNo++;
                                    dsSource.Tables["TXN"].Rows.Add(dr);
                                    bolFound = false;
                                }

                                Action = "READROW";
                                bgwork.ReportProgress(i);

                                // The 10 ms pause per row sets a floor on run time: a 1,000-row
                                // sheet takes at least 10 seconds.
                                Thread.Sleep(10);
                            }
                        }
                    }
                }

            }
            catch (Exception er)
            {
                string strPass = er.Message;
                // "Line No." here is lngRecNo, the running count of records taken so far, not the
                // sheet row. Example: a failure on sheet row 20 after 12 rows were added reports
                // 12, unless Add itself failed after the counter moved on.
                this.strError = this.strError + excelFilePath + " => Error : Line No. " + lngRecNo + "\n\t" + strPass + "\n";
                this.bolDone = false;
            }
            finally
            {
                this.Action = "READROW";
                // After a full loop i is numOfRows + 1, so i - 1 reports the last row and leaves
                // the bar full.
                bgwork.ReportProgress(i - 1);
            }
            return this.bolDone;
        }

        /// <summary>
        /// Reads vendor rows from the worksheet named "Database" of an .xlsm file. Row 2, column 3
        /// holds a label that fixes the pay type for the whole sheet, data start at row 3, and row
        /// 1 is only reported. From column 3 on, the layout depends on that type: for "E" the bank
        /// fields come first, for "C" the cheque fields, which moves most later fields one column
        /// right. The qualifying test and TXN schema match ReadVxlsx.
        /// </summary>
        private bool ReadVxlsm(string excelFilePath, ref long lngRecNo)
        {
            int i = 0;
            try
            {
                bool bolFound = false;

                int numOfRows = 0;
                int numOfColumns = 0;

                if (File.Exists(excelFilePath))
                {
                    if (excelFilePath != "")
                    {
                        #region Open Excel
                        FileInfo fi = new FileInfo(excelFilePath);
                        EPP.ExcelPackage excelPkg = new EPP.ExcelPackage(fi);
                        EPP.ExcelWorkbook workbook = excelPkg.Workbook;
                        // Looks the sheet up by name; if the workbook has no sheet with this name,
                        // the following lines fail and the catch records the error.
                        EPP.ExcelWorksheet worksheet = workbook.Worksheets["Database"];

                        //ระบุการวน loop ด้วย จำนวนแถว
                        numOfRows = worksheet.Dimension.End.Row;
                        numOfColumns = worksheet.Dimension.End.Column;

                        this.denominatorROW = numOfRows;
                        #endregion

                        // Declared outside the row loop so the type read from row 2 applies to
                        // every data row after it.
                        string PNpay_type = "";

                        if (numOfRows > 0)
                        {
                            // Row 1 only moves the progress bar; row 2 sets the pay type and adds
                            // no record; rows 3 and later are data.
                            for (i = 1; i <= numOfRows; i++)
                            {
                                this.Action = "READROW";
                                bgwork.ReportProgress(i);

                                // In row 2 every cell is read, but only column 3 affects anything.
                                if (i == 2)     //Pay Type header
                                {
                                    for (int j = 1; j <= numOfColumns; j++)
                                    {
                                        string sTxt = "";

                                        if (worksheet.Cells[i, j].Value != null)
                                        {
                                            sTxt = worksheet.Cells[i, j].Value.ToString();
                                        }

                                        switch (j)
                                        {
                                            case 3:
                                                // The label must match the English or Thai text
                                                // exactly, case and spaces included: a bank label
                                                // gives "E", a location label gives "C", and
                                                // anything else gives "", in which case data rows
                                                // keep only columns 1 and 2.
                                                if (sTxt == "Bank" || sTxt == "ธนาคาร")
                                                {
                                                    PNpay_type = "E";
                                                }
                                                else if (sTxt == "Location" || sTxt == "สาขาเช็ค")
                                                {
                                                    PNpay_type = "C";
                                                }
                                                else
                                                {
                                                    PNpay_type = "";
                                                }
                                                break;
                                        }
                                    }
                                }
                                else if (i >= 3)
                                {
                                    #region Trancate data
                                    //ระบุ field ต่างๆ เวลา loop
                                    string s_NO = "";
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
                                    string PNbank = "";
                                    string PNacc = "";
                                    string PNcharge = "";
                                    string PNlocation = "";
                                    string PNdelivery = "";
                                    string PNexchangeDocs = "";
                                    string PNemail = "";
                                    string PNfax = "";
                                    string PNmobile = "";
                                    string PNadvice = "";
                                    string ProductCode = "";
                                    string Remark = "";

                                    // Cells are visited left to right, and the contact columns
                                    // rely on it: column 6 (type "E") or column 7 (type "C") sets
                                    // PNadvice before the next column uses it to decide where the
                                    // contact value goes.
                                    for (int j = 1; j <= numOfColumns; j++)
                                    {
                                        string sTxt = "";

                                        if (worksheet.Cells[i, j].Value != null)
                                        {
                                            sTxt = worksheet.Cells[i, j].Value.ToString();
                                        }

                                        switch (j)
                                        {
                                            case 1:   //Pay Code
                                                // Column 1 holds the supplier code that decides
                                                // whether the row qualifies; column 2 the Thai name.
                                                // Both are read for either pay type.
                                                s_NO = sTxt;
                                                break;
                                            case 2:   //Pay Name Thai
                                                PNname_th = sTxt;
                                                break;
                                            case 3:
                                                if (PNpay_type == "E")
                                                {
                                                    // Only the first three characters are kept, and
                                                    // shorter values are dropped: "ABCD" gives "ABC",
                                                    // while "AB" leaves PNbank empty. The same
                                                    // keep-prefix-or-drop rule applies to the
                                                    // 4-character location and to the 1- and 2-character
                                                    // codes below.
                                                    if (sTxt.Length >= 3)
                                                    {
                                                        PNbank = sTxt.Substring(0, 3);
                                                    }
                                                }
                                                else if (PNpay_type == "C")
                                                {
                                                    if (sTxt.Length >= 4)
                                                    {
                                                        PNlocation = sTxt.Substring(0, 4);
                                                    }
                                                }
                                                break;
                                            case 4:
                                                if (PNpay_type == "E")
                                                {
                                                    // For "E" column 4 is the account number, kept
                                                    // whole; for "C" it holds the delivery code, first
                                                    // character only.
                                                    PNacc = sTxt;
                                                }
                                                else if (PNpay_type == "C")
                                                {
                                                    if (sTxt.Length >= 1)
                                                    {
                                                        PNdelivery = sTxt.Substring(0, 1);
                                                    }
                                                }
                                                break;
                                            case 5:
                                                if (PNpay_type == "E")
                                                {
                                                    if (sTxt.Length >= 1)
                                                    {
                                                        PNdelivery = sTxt.Substring(0, 1);
                                                    }
                                                }
                                                else if (PNpay_type == "C")
                                                {
                                                }
                                                break;
                                            case 6:
                                                if (PNpay_type == "E")
                                                {
                                                    if (sTxt.Length >= 1)
                                                    {
                                                        PNadvice = sTxt.Substring(0, 1);
                                                    }
                                                }
                                                else if (PNpay_type == "C")
                                                {
                                                    if (sTxt.Length >= 1)
                                                    {
                                                        PNexchangeDocs = sTxt.Substring(0, 1);
                                                    }
                                                }
                                                break;
                                            case 7:
                                                if (PNpay_type == "E")
                                                {
                                                    // The contact column goes where the advice code from
                                                    // column 6 points: "E" fills PNemail, "S" PNmobile,
                                                    // "F" PNfax. Any other code, including a lower-case
                                                    // letter, drops the value. Example: advice "Email"
                                                    // is cut to "E", so column 7 lands in PNemail.
                                                    if (PNadvice == "E")
                                                    {
                                                        PNemail = sTxt;
                                                    }
                                                    else if (PNadvice == "S")
                                                    {
                                                        PNmobile = sTxt;
                                                    }
                                                    else if (PNadvice == "F")
                                                    {
                                                        PNfax = sTxt;
                                                    }
                                                }
                                                else if (PNpay_type == "C")
                                                {
                                                    if (sTxt.Length >= 1)
                                                    {
                                                        PNadvice = sTxt.Substring(0, 1);
                                                    }
                                                }
                                                break;
                                            case 8:
                                                if (PNpay_type == "E")
                                                {
                                                    if (sTxt.Length >= 1)
                                                    {
                                                        PNcharge = sTxt.Substring(0, 1);
                                                    }
                                                }
                                                else if (PNpay_type == "C")
                                                {
                                                    // Same advice-driven choice as column 7 of the "E"
                                                    // layout, one column further right.
                                                    if (PNadvice == "E")
                                                    {
                                                        PNemail = sTxt;
                                                    }
                                                    else if (PNadvice == "S")
                                                    {
                                                        PNmobile = sTxt;
                                                    }
                                                    else if (PNadvice == "F")
                                                    {
                                                        PNfax = sTxt;
                                                    }
                                                }
                                                break;
                                            case 9:
                                                if (PNpay_type == "E")
                                                {
                                                    PNname_en = sTxt;
                                                }
                                                else if (PNpay_type == "C")
                                                {
                                                    if (sTxt.Length >= 1)
                                                    {
                                                        PNcharge = sTxt.Substring(0, 1);
                                                    }
                                                }
                                                break;
                                            case 10:
                                                if (PNpay_type == "E")
                                                {
                                                    PNaddress1 = sTxt;
                                                }
                                                else if (PNpay_type == "C")
                                                {
                                                    PNname_en = sTxt;
                                                }
                                                break;
                                            case 11:
                                                if (PNpay_type == "E")
                                                {
                                                    PNaddress2 = sTxt;
                                                }
                                                else if (PNpay_type == "C")
                                                {
                                                    PNaddress1 = sTxt;
                                                }
                                                break;
                                            case 12:
                                                if (PNpay_type == "E")
                                                {
                                                    PNaddress3 = sTxt;
                                                }
                                                else if (PNpay_type == "C")
                                                {
                                                    PNaddress2 = sTxt;
                                                }
                                                break;
                                            case 13:
                                                if (PNpay_type == "E")
                                                {
                                                    PNtax = sTxt;
                                                }
                                                else if (PNpay_type == "C")
                                                {
                                                    PNaddress3 = sTxt;
                                                }
                                                break;
                                            case 14:                                                
                                                if (PNpay_type == "E")
                                                {
                                                    if (sTxt.Length >= 2)
                                                    {
                                                        PNtax_type = sTxt.Substring(0, 2);
                                                    }
                                                }
                                                else if (PNpay_type == "C")
                                                {
                                                    PNtax = sTxt;
                                                }
                                                break;
                                            case 15:
                                                if (PNpay_type == "E")
                                                {
                                                }
                                                else if (PNpay_type == "C")
                                                {
                                                    if (sTxt.Length >= 2)
                                                    {
                                                        PNtax_type = sTxt.Substring(0, 2);
                                                    }
                                                }
                                                break;
                                            case 16:
                                                if (PNpay_type == "E")
                                                {
                                                    AltWhtName = sTxt;
                                                }
                                                else if (PNpay_type == "C")
                                                {
                                                }
                                                break;
                                            case 17:
                                                if (PNpay_type == "E")
                                                {
                                                    AltWhtaddress1 = sTxt;
                                                }
                                                else if (PNpay_type == "C")
                                                {
                                                    AltWhtName = sTxt;
                                                }
                                                break;
                                            case 18:
                                                if (PNpay_type == "E")
                                                {
                                                    AltWhtaddress2 = sTxt;
                                                }
                                                else if (PNpay_type == "C")
                                                {
                                                    AltWhtaddress1 = sTxt;
                                                }
                                                break;
                                            case 19:
                                                if (PNpay_type == "E")
                                                {
                                                    AltWhtaddress3 = sTxt;
                                                }
                                                else if (PNpay_type == "C")
                                                {
                                                    AltWhtaddress2 = sTxt;
                                                }
                                                break;
                                            case 20:
                                                if (PNpay_type == "E")
                                                {
                                                }
                                                else if (PNpay_type == "C")
                                                {
                                                    AltWhtaddress3 = sTxt;
                                                }
                                                break;
                                        }
                                    }

                                    // Same qualifying test as ReadVxlsx, applied to column 1 here,
                                    // so a "Supplier Code" heading in that column is skipped as
                                    // well.
                                    if (s_NO != "" && s_NO != "Supplier Code")
                                    {
                                        bolFound = true;
                                    }
                                    #endregion

                                    if (bolFound == true)
                                    {
                                        //Create Schema
                                        if (!dsSource.Tables.Contains("TXN"))
                                        {
                                            // The schema matches ReadVxlsx, so code reading TXN
                                            // sees the same columns whichever vendor reader ran.
                                            DataTable dt = dsSource.Tables.Add("TXN");
                                            DataColumn dc = dt.Columns.Add("ID", Type.GetType("System.Int32"));
                                            dt.Columns.Add("COMcode", Type.GetType("System.String"));
                                            dt.Columns.Add("AccountNo", Type.GetType("System.String"));
                                            dt.Columns.Add("PNcode", Type.GetType("System.String"));
                                            dt.Columns.Add("PNpay_type", Type.GetType("System.String"));
                                            dt.Columns.Add("PNtax", Type.GetType("System.String"));
                                            dt.Columns.Add("PNtax_type", Type.GetType("System.String"));
                                            dt.Columns.Add("PNname_th", Type.GetType("System.String"));
                                            dt.Columns.Add("PNname_en", Type.GetType("System.String"));
                                            dt.Columns.Add("PNaddress1", Type.GetType("System.String"));
                                            dt.Columns.Add("PNaddress2", Type.GetType("System.String"));
                                            dt.Columns.Add("PNaddress3", Type.GetType("System.String"));
                                            dt.Columns.Add("AltWhtName", Type.GetType("System.String"));
                                            dt.Columns.Add("AltWhtaddress1", Type.GetType("System.String"));
                                            dt.Columns.Add("AltWhtaddress2", Type.GetType("System.String"));
                                            dt.Columns.Add("AltWhtaddress3", Type.GetType("System.String"));
                                            dt.Columns.Add("PNemail", Type.GetType("System.String"));
                                            dt.Columns.Add("PNfax", Type.GetType("System.String"));
                                            dt.Columns.Add("PNmobile", Type.GetType("System.String"));
                                            dt.Columns.Add("PNadvice", Type.GetType("System.String"));
                                            dt.Columns.Add("ProductCode", Type.GetType("System.String"));
                                            dt.Columns.Add("PNbank", Type.GetType("System.String"));
                                            dt.Columns.Add("PNacc", Type.GetType("System.String"));
                                            dt.Columns.Add("PNcharge", Type.GetType("System.String"));
                                            dt.Columns.Add("PNlocation", Type.GetType("System.String"));
                                            dt.Columns.Add("PNdelivery", Type.GetType("System.String"));
                                            dt.Columns.Add("PNexchangeDocs", Type.GetType("System.String"));
                                            dt.Columns.Add("Remark", Type.GetType("System.String"));
                                            dt.PrimaryKey = new DataColumn[] { dc };
                                        }

                                        //Insert New Schema *****************
                                        DataRow dr = dsSource.Tables["TXN"].NewRow();
                                        dr["ID"] = lngRecNo;
                                        dr["COMcode"] = this.Key1;
                                        
                                        if(frmMain.CompanyAccLevel == true)
                                        {
                                            dr["AccountNo"] = this.Key2;
                                        }

                                        dr["PNcode"] = s_NO;
                                        // Unlike the .xlsx and .xls readers, PNpay_type here
                                        // carries the sheet-wide "E", "C" or "" taken from row 2.
                                        dr["PNpay_type"] = PNpay_type;
                                        dr["PNtax"] = PNtax;
                                        dr["PNtax_type"] = PNtax_type;
                                        dr["PNname_th"] = PNname_th;
                                        dr["PNname_en"] = PNname_en;
                                        dr["PNaddress1"] = PNaddress1;
                                        dr["PNaddress2"] = PNaddress2;
                                        dr["PNaddress3"] = PNaddress3;
                                        dr["AltWhtName"] = AltWhtName;
                                        dr["AltWhtaddress1"] = AltWhtaddress1;
                                        dr["AltWhtaddress2"] = AltWhtaddress2;
                                        dr["AltWhtaddress3"] = AltWhtaddress3;
                                        dr["PNemail"] = PNemail;
                                        dr["PNfax"] = PNfax;
                                        dr["PNmobile"] = PNmobile;
                                        dr["PNadvice"] = PNadvice;
                                        dr["ProductCode"] = ProductCode;
                                        dr["PNbank"] = PNbank;
                                        dr["PNacc"] = PNacc;
                                        dr["PNcharge"] = PNcharge;
                                        dr["PNlocation"] = PNlocation;
                                        dr["PNdelivery"] = PNdelivery;
                                        dr["PNexchangeDocs"] = PNexchangeDocs;
                                        dr["Remark"] = Remark;

                                        lngRecNo++;
                                        dsSource.Tables["TXN"].Rows.Add(dr);
                                        bolFound = false;
                                    }
                                }



                                Action = "READROW";
                                bgwork.ReportProgress(i);

                                Thread.Sleep(10);
                            }
                        }
                    }
                }

            }
            catch (Exception er)
            {
                string strPass = er.Message;
                // "Line No." is again the running record count, not the sheet row.
                this.strError = this.strError + excelFilePath + " => Error : Line No. " + lngRecNo + "\n\t" + strPass + "\n";
                this.bolDone = false;
            }
            finally
            {
                this.Action = "READROW";
                bgwork.ReportProgress(i - 1);
            }
            return this.bolDone;
        }

        /// <summary>
        /// Reads vendor rows from the first sheet of an .xls workbook through Excel automation,
        /// with the same column mapping, qualifying test and TXN schema as ReadVxlsx. Cells are
        /// addressed relative to the sheet's UsedRange, so column 3 means the third column of that
        /// range; when the used area starts right of column A or below row 1, the mapping moves
        /// with it. The COM objects are released one by one after the loop.
        /// </summary>
        private bool ReadVxls(string excelFilePath, ref long lngRecNo)
        {
            //ระบุภาษาเริ่มต้น ให้ใช้ระบบ en-US
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");

            int i = 0;
            try
            {
                bool bolFound = false;

                int numOfRows = 0;
                int numOfColumns = 0;

                if (File.Exists(excelFilePath))
                {
                    if (excelFilePath != "")
                    {
                        //Create COM Objects. Create a COM object for everything that is referenced
                        Excel.Application xlApp = null;
                        Excel.Workbook xlWorkbook = null;
                        Excel._Worksheet xlWorksheet = null;
                        Excel.Range xlRange = null;

                        // Starts an Excel instance that opens the file; it is quit and released at
                        // the end of this block.
                        xlApp = new Excel.Application();
                        xlWorkbook = xlApp.Workbooks.Open(excelFilePath);
                        // COM collections are 1-based, so index 1 is the first sheet.
                        xlWorksheet = xlWorkbook.Sheets[1];
                        // UsedRange covers only the populated area, so numOfRows and numOfColumns
                        // count that area rather than counting from A1.
                        xlRange = xlWorksheet.UsedRange;

                        //ระบุการวน loop ด้วย จำนวนแถว
                        numOfRows = xlRange.Rows.Count;
                        numOfColumns = xlRange.Columns.Count;

                        this.denominatorROW = numOfRows;

                        if (numOfRows > 0)
                        {
                            // The loop body matches ReadVxlsx except that cells come from the COM
                            // range instead of an OfficeOpenXml worksheet.
                            for (i = 1; i <= numOfRows; i++)
                            {
                                //3=Supplier Code
                                //4=Name 1
                                //12=Tax ID
                                //26=Address

                                this.Action = "READROW";
                                bgwork.ReportProgress(i);

                                //ระบุ field ต่างๆ เวลา loop
                                string s_NO = "";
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
                                string PNbank = "";
                                string PNacc = "";
                                string PNcharge = "";
                                string PNlocation = "";
                                string PNdelivery = "";
                                string PNexchangeDocs = "";
                                string PNpay_type = "";
                                string PNemail = "";
                                string PNfax = "";
                                string PNmobile = "";
                                string PNadvice = "";
                                string ProductCode = "";
                                string Remark = "";

                                for (int j = 1; j <= numOfColumns; j++)
                                {
                                    string sTxt = "";
                                    // Every Cells access is a COM call, and a non-empty cell is
                                    // fetched twice, so wide sheets cost two calls per filled cell
                                    // on top of the 10 ms pause per row.
                                    if (xlRange.Cells[i, j].Value != null)
                                    {
                                        sTxt = xlRange.Cells[i, j].Value.ToString();
                                    }

                                    switch (j)
                                    {
                                        case 3:   //Pay Code
                                            s_NO = sTxt;
                                            break;
                                        case 4:   //Pay Name Thai
                                            PNname_th = sTxt;
                                            break;
                                        case 12:   //Pay Go ID / Pay Tax ID
                                            PNtax = sTxt;
                                            break;
                                        case 26:   //Pay Address
                                            // Same 70-character address split as ReadVxlsx, with
                                            // the trimmed length deciding and the untrimmed text
                                            // being cut.
                                            if (sTxt.Trim().Length > 140)
                                            {
                                                PNaddress1 = sTxt.Substring(0, 70);
                                                PNaddress2 = sTxt.Substring(70, 70);
                                                PNaddress3 = sTxt.Substring(140, sTxt.Length - 140);
                                            }
                                            else if (sTxt.Trim().Length > 70)
                                            {
                                                PNaddress1 = sTxt.Substring(0, 70);
                                                PNaddress2 = sTxt.Substring(70, sTxt.Length - 70);
                                            }
                                            else
                                            {
                                                PNaddress1 = sTxt;
                                            }
                                            break;
                                    }
                                }

                                // Same qualifying test on column 3 as ReadVxlsx.
                                if (s_NO != "" && s_NO != "Supplier Code")
                                {
                                    bolFound = true;
                                }

                                if (bolFound == true)
                                {
                                    //Create Schema
                                    if (!dsSource.Tables.Contains("TXN"))
                                    {
                                        DataTable dt = dsSource.Tables.Add("TXN");
                                        DataColumn dc = dt.Columns.Add("ID", Type.GetType("System.Int32"));
                                        dt.Columns.Add("COMcode", Type.GetType("System.String"));
                                        dt.Columns.Add("AccountNo", Type.GetType("System.String"));
                                        dt.Columns.Add("PNcode", Type.GetType("System.String"));
                                        dt.Columns.Add("PNpay_type", Type.GetType("System.String"));
                                        dt.Columns.Add("PNtax", Type.GetType("System.String"));
                                        dt.Columns.Add("PNtax_type", Type.GetType("System.String"));
                                        dt.Columns.Add("PNname_th", Type.GetType("System.String"));
                                        dt.Columns.Add("PNname_en", Type.GetType("System.String"));
                                        dt.Columns.Add("PNaddress1", Type.GetType("System.String"));
                                        dt.Columns.Add("PNaddress2", Type.GetType("System.String"));
                                        dt.Columns.Add("PNaddress3", Type.GetType("System.String"));
                                        dt.Columns.Add("AltWhtName", Type.GetType("System.String"));
                                        dt.Columns.Add("AltWhtaddress1", Type.GetType("System.String"));
                                        dt.Columns.Add("AltWhtaddress2", Type.GetType("System.String"));
                                        dt.Columns.Add("AltWhtaddress3", Type.GetType("System.String"));
                                        dt.Columns.Add("PNemail", Type.GetType("System.String"));
                                        dt.Columns.Add("PNfax", Type.GetType("System.String"));
                                        dt.Columns.Add("PNmobile", Type.GetType("System.String"));
                                        dt.Columns.Add("PNadvice", Type.GetType("System.String"));
                                        dt.Columns.Add("ProductCode", Type.GetType("System.String"));
                                        dt.Columns.Add("PNbank", Type.GetType("System.String"));
                                        dt.Columns.Add("PNacc", Type.GetType("System.String"));
                                        dt.Columns.Add("PNcharge", Type.GetType("System.String"));
                                        dt.Columns.Add("PNlocation", Type.GetType("System.String"));
                                        dt.Columns.Add("PNdelivery", Type.GetType("System.String"));
                                        dt.Columns.Add("PNexchangeDocs", Type.GetType("System.String"));
                                        dt.Columns.Add("Remark", Type.GetType("System.String"));
                                        dt.PrimaryKey = new DataColumn[] { dc };
                                    }

                                    //Insert New Schema *****************
                                    DataRow dr = dsSource.Tables["TXN"].NewRow();
                                    // IDs continue from lngRecNo exactly as in ReadVxlsx.
                                    dr["ID"] = lngRecNo;
                                    dr["COMcode"] = this.Key1;

                                    if (frmMain.CompanyAccLevel == true)
                                    {
                                        dr["AccountNo"] = this.Key2;
                                    }

                                    dr["PNcode"] = s_NO;
                                    dr["PNpay_type"] = PNpay_type;
                                    dr["PNtax"] = PNtax;
                                    dr["PNtax_type"] = PNtax_type;
                                    dr["PNname_th"] = PNname_th;
                                    dr["PNname_en"] = PNname_en;
                                    dr["PNaddress1"] = PNaddress1;
                                    dr["PNaddress2"] = PNaddress2;
                                    dr["PNaddress3"] = PNaddress3;
                                    dr["AltWhtName"] = AltWhtName;
                                    dr["AltWhtaddress1"] = AltWhtaddress1;
                                    dr["AltWhtaddress2"] = AltWhtaddress2;
                                    dr["AltWhtaddress3"] = AltWhtaddress3;
                                    dr["PNemail"] = PNemail;
                                    dr["PNfax"] = PNfax;
                                    dr["PNmobile"] = PNmobile;
                                    dr["PNadvice"] = PNadvice;
                                    dr["ProductCode"] = ProductCode;
                                    dr["PNbank"] = PNbank;
                                    dr["PNacc"] = PNacc;
                                    dr["PNcharge"] = PNcharge;
                                    dr["PNlocation"] = PNlocation;
                                    dr["PNdelivery"] = PNdelivery;
                                    dr["PNexchangeDocs"] = PNexchangeDocs;
                                    dr["Remark"] = Remark;

                                    lngRecNo++;
                                    dsSource.Tables["TXN"].Rows.Add(dr);
                                    bolFound = false;
                                }

                                Action = "READROW";
                                bgwork.ReportProgress(i);

                                Thread.Sleep(10);
                            }
                        }

                        // cleanup
                        GC.Collect();
                        // Collecting and waiting for finalizers first clears the temporary COM
                        // wrappers created by the Cells calls in the loop, before the named
                        // objects are released.
                        GC.WaitForPendingFinalizers();

                        //rule of thumb for releasing com objects:
                        //never use two dots, all COM objects must be referenced and released individually
                        //ex: [somthing].[something].[something] is bad

                        //release com objects to fully kill excel process from running in the background
                        Marshal.ReleaseComObject(xlRange);
                        Marshal.ReleaseComObject(xlWorksheet);

                        //close and release
                        xlWorkbook.Close();
                        // Release order runs from the innermost object outwards: range, sheet,
                        // then the closed workbook, then the application after Quit.
                        Marshal.ReleaseComObject(xlWorkbook);

                        //quit and release
                        xlApp.Quit();
                        Marshal.ReleaseComObject(xlApp);
                    }
                }

            }
            catch (Exception er)
            {
                string strPass = er.Message;
                // "Line No." is the running record count, as in the other vendor readers.
                this.strError = this.strError + excelFilePath + " => Error : Line No. " + lngRecNo + "\n\t" + strPass + "\n";
                this.bolDone = false;
            }
            finally
            {
                this.Action = "READROW";
                bgwork.ReportProgress(i - 1);
            }
            return this.bolDone;
        }

        /// <summary>
        /// Reads payment rows from the first sheet of a workbook through Excel automation, starting
        /// at row 3. Each row may yield WHT rows from columns 7-18 when column 55 holds a positive
        /// amount, then a TXN row whose partner data come from the database when the code in column
        /// 22 is known. Which rows are written depends on frmMain.CompanyAccLevel, CompanyLockTxn
        /// and Company1TimeTxn. TXN IDs are sheet row indexes, while lngRecNo only counts written
        /// rows.
        /// </summary>
        private bool ReadPxls(string excelFilePath, ref long lngRecNo)
        {
            // Current sheet row and column, kept outside the try block so the error text can say
            // where parsing stopped.
            int row_project = 0;
            int col_project = 0;

            //ระบุภาษาเริ่มต้น ให้ใช้ระบบ en-US
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");

            int i = 0;
            // Holds the sheet row index of the current row; it becomes the TXN ID and the TxnNo of
            // that row's WHT rows, and is zeroed after a TXN row is written. k numbers WHT rows
            // across the whole file from 0.
            Int64 lngCheckSum = 0;
            int k = 0;

            try
            {
                //Local variable
                bool bolFound = false;

                int numOfRows = 0;
                int numOfColumns = 0;

                if (File.Exists(excelFilePath))
                {
                    if (excelFilePath != "")
                    {
                        //Create COM Objects. Create a COM object for everything that is referenced
                        Excel.Application xlApp = null;
                        Excel.Workbook xlWorkbook = null;
                        Excel._Worksheet xlWorksheet = null;
                        Excel.Range xlRange = null;

                        xlApp = new Excel.Application();
                        xlWorkbook = xlApp.Workbooks.Open(excelFilePath);
                        xlWorksheet = xlWorkbook.Sheets[1];
                        xlRange = xlWorksheet.UsedRange;

                        //ระบุการวน loop ด้วย จำนวนแถว
                        numOfRows = xlRange.Rows.Count;
                        numOfColumns = xlRange.Columns.Count;

                        this.denominatorROW = numOfRows;

                        if (numOfRows > 0)
                        {
                            for (i = 1; i <= numOfRows; i++)
                            {
                                // Both are taken from the loop index before any cell is read, so
                                // even an early failure reports the right row.
                                row_project = i;
                                lngCheckSum = i;

                                this.Action = "READROW";
                                bgwork.ReportProgress(i);

                                //ระบุ field ต่างๆ เวลา loop
                                string PNcode = "";
                                // Converted on every row, header rows included, so a non-numeric
                                // Key1 stops the read at row 1.
                                Int64 BatchNo = Convert.ToInt64(this.Key1);
                                string s_NO = "";
                                string CustRef = "";
                                string PNtax = "";
                                string PNtax_type = "";
                                string PNname_th = "";
                                string PNname_en = "";
                                string PNaddressAll = "";
                                string PNaddress1 = "";
                                string PNaddress2 = "";
                                string PNaddress3 = "";
                                string AltWhtName = "";
                                string AltWhtaddress1 = "";
                                string AltWhtaddress2 = "";
                                string AltWhtaddress3 = "";
                                string PNpay_type = "";
                                string PNemail = "";
                                string PNfax = "";
                                string PNmobile = "";
                                string PNadvice = "";
                                //Payment Type
                                string PNbank = "";
                                string PNacc = "";
                                string PNcharge = "";
                                string PNlocation = "";
                                string PNdelivery = "";
                                string PNexchangeDocs = "";
                                string ProductCode = "";
                                bool CrtPresent = false;
                                bool InvPresent = false;
                                bool WhtPresent = false;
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
                                string WHTRemark = "";
                                DateTime WHTDeductDate = DateTime.MinValue;

                                string Remark = "";

                                #region WHT
                                decimal WHTrAmount1 = 0;
                                decimal WHTrAmount2 = 0;
                                decimal WHTrAmount3 = 0;
                                decimal WHTrTotalAmount = 0;
                                string WHTrIncomeType1 = "";
                                string WHTrIncomeType2 = "";
                                string WHTrIncomeType3 = "";
                                string WHTrIncomeDesc1 = "";
                                string WHTrIncomeDesc2 = "";
                                string WHTrIncomeDesc3 = "";
                                decimal WHTrBaseAmount1 = 0;
                                decimal WHTrBaseAmount2 = 0;
                                decimal WHTrBaseAmount3 = 0;
                                decimal WHTrDeductRate1 = 0;
                                decimal WHTrDeductRate2 = 0;
                                decimal WHTrDeductRate3 = 0;

                                // Every WHT row is written with Action "ADD".
                                string strWhtAction = "ADD";
                                #endregion

                                // Rows 1 and 2 are reported to the progress bar, but none of their
                                // cells are read.
                                if (i >= 3)
                                {
                                    for (int j = 1; j <= numOfColumns; j++)
                                    {
                                        col_project = j;
                                        string sTxt = "";

                                        if (xlRange.Cells[i, j].Value != null)
                                        {
                                            sTxt = xlRange.Cells[i, j].Value.ToString();
                                        }

                                        // Cases are listed out of order, but the loop visits
                                        // columns in ascending order and two steps depend on it:
                                        // the address is built across columns 27-31 and split at
                                        // 31, and the WHT rows are built at column 55 after
                                        // columns 7-18 were read.
                                        switch (j)
                                        {
                                            #region Pay Details
                                            case 22:   //Pay Code
                                                PNcode = sTxt;
                                                break;
                                            case 5:
                                                // Column 5 is the customer reference; it is stored
                                                // on the TXN row and also copied into WHTRunNo when
                                                // WHT rows are written.
                                                CustRef = sTxt;
                                                break;
                                            case 23:
                                                PNtax = sTxt;
                                                break;
                                            case 33:
                                                PNtax_type = sTxt;
                                                break;
                                            case 26:
                                                PNname_th = sTxt;
                                                break;
                                            case 27:
                                                // Address columns 27 to 31 are joined with single
                                                // spaces, empty ones included, so blank parts leave
                                                // extra spaces that the Trim in the length test
                                                // ignores but the 70-character cuts keep.
                                                PNaddressAll = sTxt;
                                                break;
                                            case 28:
                                                PNaddressAll = PNaddressAll + " " + sTxt;
                                                break;
                                            case 29:
                                                PNaddressAll = PNaddressAll + " " + sTxt;
                                                break;
                                            case 30:
                                                PNaddressAll = PNaddressAll + " " + sTxt;
                                                break;
                                            case 31:
                                                PNaddressAll = PNaddressAll + " " + sTxt;

                                                // Same 70-character split as the vendor readers,
                                                // done once all five parts are joined; a sheet
                                                // narrower than 31 columns leaves all three address
                                                // lines empty unless the database supplies them.
                                                if (PNaddressAll.Trim().Length > 140)
                                                {
                                                    PNaddress1 = PNaddressAll.Substring(0, 70);
                                                    PNaddress2 = PNaddressAll.Substring(70, 70);
                                                    PNaddress3 = PNaddressAll.Substring(140, PNaddressAll.Length - 140);
                                                }
                                                else if (PNaddressAll.Trim().Length > 70)
                                                {
                                                    PNaddress1 = PNaddressAll.Substring(0, 70);
                                                    PNaddress2 = PNaddressAll.Substring(70, PNaddressAll.Length - 70);
                                                }
                                                else
                                                {
                                                    PNaddress1 = PNaddressAll;
                                                }
                                                break;
                                            #endregion

                                            #region Pay Wht1
                                            case 7:   //Pay Wht1 Value1
                                                // A description column sets its income type to "6"
                                                // whether or not it holds text, so once the sheet
                                                // reaches columns 7-9 the type test at column 55
                                                // comes down to the amount test.
                                                WHTrIncomeType1 = "6";
                                                WHTrIncomeDesc1 = sTxt;
                                                break;
                                            case 8:
                                                WHTrIncomeType2 = "6";
                                                WHTrIncomeDesc2 = sTxt;
                                                break;
                                            case 9:
                                                WHTrIncomeType3 = "6";
                                                WHTrIncomeDesc3 = sTxt;
                                                break;
                                            case 10:
                                                // Empty cells are skipped by the length check, but
                                                // other text must parse as a number under the en-US
                                                // thread culture: "1,250.50" gives 1250.50, while
                                                // "n/a" throws FormatException and ends the whole
                                                // read with this row and column in the error. Zero
                                                // or negative values leave the field at 0.
                                                if (sTxt.Length >= 1 && Convert.ToDecimal(sTxt) > 0)
                                                {
                                                    WHTrBaseAmount1 = Convert.ToDecimal(sTxt);
                                                }
                                                break;
                                            case 11:
                                                if (sTxt.Length >= 1 && Convert.ToDecimal(sTxt) > 0)
                                                {
                                                    WHTrBaseAmount2 = Convert.ToDecimal(sTxt);
                                                }
                                                break;
                                            case 12:
                                                if (sTxt.Length >= 1 && Convert.ToDecimal(sTxt) > 0)
                                                {
                                                    WHTrBaseAmount3 = Convert.ToDecimal(sTxt);
                                                }
                                                break;
                                            case 13:
                                                if (sTxt.Length >= 1 && Convert.ToDecimal(sTxt) > 0)
                                                {
                                                    WHTrAmount1 = Convert.ToDecimal(sTxt);
                                                    // Only positive amounts are added, so
                                                    // WHTrTotalAmount is the sum of this row's positive
                                                    // WHT amounts, and at column 55 it decides whether
                                                    // WHT rows are created.
                                                    WHTrTotalAmount = WHTrTotalAmount + WHTrAmount1;
                                                }
                                                break;
                                            case 14:
                                                if (sTxt.Length >= 1 && Convert.ToDecimal(sTxt) > 0)
                                                {
                                                    WHTrAmount2 = Convert.ToDecimal(sTxt);
                                                    WHTrTotalAmount = WHTrTotalAmount + WHTrAmount2;
                                                }
                                                break;
                                            case 15:
                                                if (sTxt.Length >= 1 && Convert.ToDecimal(sTxt) > 0)
                                                {
                                                    WHTrAmount3 = Convert.ToDecimal(sTxt);
                                                    WHTrTotalAmount = WHTrTotalAmount + WHTrAmount3;
                                                }
                                                break;
                                            case 16:
                                                if (sTxt.Length >= 1 && Convert.ToDecimal(sTxt) > 0)
                                                {
                                                    WHTrDeductRate1 = Convert.ToDecimal(sTxt);
                                                }
                                                break;
                                            case 17:
                                                if (sTxt.Length >= 1 && Convert.ToDecimal(sTxt) > 0)
                                                {
                                                    WHTrDeductRate2 = Convert.ToDecimal(sTxt);
                                                }
                                                break;
                                            case 18:
                                                if (sTxt.Length >= 1 && Convert.ToDecimal(sTxt) > 0)
                                                {
                                                    WHTrDeductRate3 = Convert.ToDecimal(sTxt);
                                                }
                                                break;
                                            case 55:     //Pay Amount
                                                // The pay amount is what triggers the WHT rows, so
                                                // they can only be created on sheets at least 55
                                                // columns wide; a blank or zero amount skips WHT for
                                                // the row even when WHT amounts are present.
                                                if (sTxt.Length >= 1 && Convert.ToDecimal(sTxt) > 0)
                                                {
                                                    PayAmount = Convert.ToDecimal(sTxt);

                                                    if (WHTrTotalAmount > 0)
                                                    {
                                                        // The WHT rows of this sheet row carry its row index
                                                        // as TxnNo, the same value later written as the TXN
                                                        // row's ID, which links the two tables.
                                                        Int64 BatchNoSub = lngCheckSum;  //First Check

                                                        WhtTotalAmount = WHTrTotalAmount;
                                                        WHTSignatory = "B";
                                                        WHTPayType = "3";

                                                        strWhtAction = "ADD";

                                                        // Created on the first row with withholding; its ID
                                                        // key comes from k, which only grows within one
                                                        // call, so the key stays unique for that read.
                                                        if (!dsSource.Tables.Contains("WHT"))
                                                        {
                                                            DataTable dt = dsSource.Tables.Add("WHT");
                                                            DataColumn dc = dt.Columns.Add("ID", Type.GetType("System.Int64"));
                                                            dt.Columns.Add("WhtNo", Type.GetType("System.Int64"));
                                                            dt.Columns.Add("TxnNo", Type.GetType("System.Int64"));
                                                            dt.Columns.Add("WhtAmount", Type.GetType("System.Decimal"));
                                                            dt.Columns.Add("WhtIncomeType", Type.GetType("System.String"));
                                                            dt.Columns.Add("WhtIncomeDesc", Type.GetType("System.String"));
                                                            dt.Columns.Add("WhtDeductRate", Type.GetType("System.Decimal"));
                                                            dt.Columns.Add("WhtBaseAmount", Type.GetType("System.Decimal"));
                                                            dt.Columns.Add("Action", Type.GetType("System.String"));
                                                            dt.PrimaryKey = new DataColumn[] { dc };
                                                        }

                                                        //Wht1
                                                        if (WHTrIncomeType1 != "" && WHTrAmount1 > 0)
                                                        {
                                                            DataRow dr2 = dsSource.Tables["WHT"].NewRow();
                                                            dr2["ID"] = k;
                                                            dr2["WhtNo"] = k;
                                                            dr2["TxnNo"] = BatchNoSub;
                                                            dr2["WhtAmount"] = WHTrAmount1;
                                                            dr2["WhtIncomeType"] = WHTrIncomeType1;
                                                            dr2["WhtIncomeDesc"] = WHTrIncomeDesc1;
                                                            dr2["WhtDeductRate"] = WHTrDeductRate1;
                                                            dr2["WhtBaseAmount"] = WHTrBaseAmount1;
                                                            dr2["Action"] = strWhtAction;
                                                            k = k + 1;
                                                            dsSource.Tables["WHT"].Rows.Add(dr2);
                                                            // WHTRunNo takes the customer reference from column
                                                            // 5 whenever at least one WHT row is written for the
                                                            // sheet row.
                                                            WHTRunNo = CustRef;
                                                        }

                                                        //Wht2
                                                        if (WHTrIncomeType2 != "" && WHTrAmount2 > 0)
                                                        {
                                                            DataRow dr2 = dsSource.Tables["WHT"].NewRow();
                                                            dr2["ID"] = k;
                                                            dr2["WhtNo"] = k;
                                                            dr2["TxnNo"] = BatchNoSub;
                                                            dr2["WhtAmount"] = WHTrAmount2;
                                                            dr2["WhtIncomeType"] = WHTrIncomeType2;
                                                            dr2["WhtIncomeDesc"] = WHTrIncomeDesc2;
                                                            dr2["WhtDeductRate"] = WHTrDeductRate2;
                                                            dr2["WhtBaseAmount"] = WHTrBaseAmount2;
                                                            dr2["Action"] = strWhtAction;
                                                            k = k + 1;
                                                            dsSource.Tables["WHT"].Rows.Add(dr2);
                                                            WHTRunNo = CustRef;
                                                        }

                                                        //Wht3
                                                        if (WHTrIncomeType3 != "" && WHTrAmount3 > 0)
                                                        {
                                                            DataRow dr2 = dsSource.Tables["WHT"].NewRow();
                                                            dr2["ID"] = k;
                                                            dr2["WhtNo"] = k;
                                                            dr2["TxnNo"] = BatchNoSub;
                                                            dr2["WhtAmount"] = WHTrAmount3;
                                                            dr2["WhtIncomeType"] = WHTrIncomeType3;
                                                            dr2["WhtIncomeDesc"] = WHTrIncomeDesc3;
                                                            dr2["WhtDeductRate"] = WHTrDeductRate3;
                                                            dr2["WhtBaseAmount"] = WHTrBaseAmount3;
                                                            dr2["Action"] = strWhtAction;
                                                            k = k + 1;
                                                            dsSource.Tables["WHT"].Rows.Add(dr2);
                                                            WHTRunNo = CustRef;
                                                        }
                                                        // The item count goes with the lines (grid, S1 003 record, export check).
                                                        WhtTotal = dsSource.Tables["WHT"].Select("[TxnNo] = " + BatchNoSub).Length;
                                                    }
                                                }
                                                break;

                                            #endregion

                                            #region Pay Other

                                            case 6:
                                                break;
                                            case 19:
                                                break;
                                            case 20:   //Pay Bank No
                                                break;
                                            case 21:   //Pay Acc. No.
                                                break;
                                            case 24:   //Pay Go ID / Pay Tax ID
                                                break;
                                            case 25:   //Pay Tax Type
                                                break;
                                            case 32:   //Default Service Type (O,T,C)
                                                break;
                                            #endregion
                                        }
                                        // Resetting to 0 after each cell means an error raised
                                        // after the cell loop is reported with column 0.
                                        col_project = 0;
                                    }
                                    // -------------------------------------------------------------------

                                    if (PNcode != "" && lngCheckSum != 0)
                                    {
                                        // A row qualifies once column 22 holds a partner code;
                                        // lngCheckSum is the row index at this point, at least 3,
                                        // so the second test holds.
                                        bolFound = true;
                                    }

                                    if (bolFound == true)
                                    {
                                        //Create Schema
                                        if (!dsSource.Tables.Contains("TXN"))
                                        {
                                            // The payment schema differs from the vendor one: it
                                            // adds BatchNo, the amount, count and WHT header
                                            // columns and Pay_Type, and has no COMcode or
                                            // AccountNo.
                                            DataTable dt = dsSource.Tables.Add("TXN");
                                            DataColumn dc = dt.Columns.Add("ID", Type.GetType("System.Int32"));
                                            dt.Columns.Add("BatchNo", Type.GetType("System.Int64"));
                                            dt.Columns.Add("ProductCode", Type.GetType("System.String"));
                                            dt.Columns.Add("PNcode", Type.GetType("System.String"));
                                            dt.Columns.Add("PNtax", Type.GetType("System.String"));
                                            dt.Columns.Add("PNtax_type", Type.GetType("System.String"));
                                            dt.Columns.Add("PNname_th", Type.GetType("System.String"));
                                            dt.Columns.Add("PNname_en", Type.GetType("System.String"));
                                            dt.Columns.Add("PNaddress1", Type.GetType("System.String"));
                                            dt.Columns.Add("PNaddress2", Type.GetType("System.String"));
                                            dt.Columns.Add("PNaddress3", Type.GetType("System.String"));
                                            dt.Columns.Add("AltWhtName", Type.GetType("System.String"));
                                            dt.Columns.Add("AltWhtaddress1", Type.GetType("System.String"));
                                            dt.Columns.Add("AltWhtaddress2", Type.GetType("System.String"));
                                            dt.Columns.Add("AltWhtaddress3", Type.GetType("System.String"));
                                            dt.Columns.Add("PNemail", Type.GetType("System.String"));
                                            dt.Columns.Add("PNfax", Type.GetType("System.String"));
                                            dt.Columns.Add("PNmobile", Type.GetType("System.String"));
                                            dt.Columns.Add("PNadvice", Type.GetType("System.String"));

                                            dt.Columns.Add("PNbank", Type.GetType("System.String"));
                                            dt.Columns.Add("PNacc", Type.GetType("System.String"));
                                            dt.Columns.Add("PNcharge", Type.GetType("System.String"));
                                            dt.Columns.Add("PNlocation", Type.GetType("System.String"));
                                            dt.Columns.Add("PNdelivery", Type.GetType("System.String"));
                                            dt.Columns.Add("PNexchangeDocs", Type.GetType("System.String"));

                                            dt.Columns.Add("CrtPresent", Type.GetType("System.Boolean"));
                                            dt.Columns.Add("InvPresent", Type.GetType("System.Boolean"));
                                            dt.Columns.Add("WhtPresent", Type.GetType("System.Boolean"));
                                            dt.Columns.Add("PayAmount", Type.GetType("System.Decimal"));
                                            dt.Columns.Add("WhtTotal", Type.GetType("System.Int32"));
                                            dt.Columns.Add("WhtTotalAmount", Type.GetType("System.Decimal"));
                                            dt.Columns.Add("InvTotal", Type.GetType("System.Int32"));
                                            dt.Columns.Add("InvTotalAmount", Type.GetType("System.Decimal"));
                                            dt.Columns.Add("CustRef", Type.GetType("System.String"));
                                            dt.Columns.Add("CustRemark", Type.GetType("System.String"));
                                            dt.Columns.Add("PaymentTypeCode", Type.GetType("System.String"));
                                            dt.Columns.Add("ServicesType", Type.GetType("System.String"));
                                            dt.Columns.Add("WHTRunNo", Type.GetType("System.String"));
                                            dt.Columns.Add("WHTSeqNo", Type.GetType("System.String"));

                                            dt.Columns.Add("WHTSignatory", Type.GetType("System.String"));
                                            dt.Columns.Add("WHTPayType", Type.GetType("System.String"));
                                            dt.Columns.Add("WHTRemark", Type.GetType("System.String"));
                                            dt.Columns.Add("WHTDeductDate", Type.GetType("System.DateTime"));

                                            dt.Columns.Add("Remark", Type.GetType("System.String"));

                                            dt.Columns.Add("Pay_Type", Type.GetType("System.String"));

                                            dt.PrimaryKey = new DataColumn[] { dc };
                                        }

                                        //Insert New Schema *****************
                                        DataRow dr = dsSource.Tables["TXN"].NewRow();

                                        if (PNcode != "")
                                        {
                                            #region Get Partner from DB
                                            // Partner lookup by company code and partner code, at
                                            // account level with Key2 when CompanyAccLevel is
                                            // true. A found record overwrites the sheet values
                                            // field by field except where the database holds
                                            // DBNull, so stored address, tax and name data take
                                            // the place of columns 23-31.
                                            if (frmMain.CompanyAccLevel == false)
                                            {
                                                S1.Business.blPARTNER bl = new S1.Business.blPARTNER();
                                                DataTable dtPN = new DataTable();
                                                dtPN = bl.SelectByPk(frmMain.CompanyCode, PNcode);
                                                if (dtPN.Rows.Count > 0)
                                                {
                                                    DataRow drPN = dtPN.Rows[0];
                                                    // s_NO takes the stored code; if that column is
                                                    // DBNull, s_NO stays "" and the row can only be
                                                    // written when Company1TimeTxn is true.
                                                    if (drPN["PNcode"] != DBNull.Value) { s_NO = drPN["PNcode"].ToString(); }
                                                    if (drPN["PNpay_type"] != DBNull.Value) { PNpay_type = drPN["PNpay_type"].ToString(); }
                                                    if (drPN["PNtax"] != DBNull.Value) { PNtax = drPN["PNtax"].ToString(); }
                                                    if (drPN["PNtax_type"] != DBNull.Value) { PNtax_type = drPN["PNtax_type"].ToString(); }
                                                    if (drPN["PNname_th"] != DBNull.Value) { PNname_th = drPN["PNname_th"].ToString(); }
                                                    if (drPN["PNname_en"] != DBNull.Value) { PNname_en = drPN["PNname_en"].ToString(); }
                                                    if (drPN["PNaddress1"] != DBNull.Value) { PNaddress1 = drPN["PNaddress1"].ToString(); }
                                                    if (drPN["PNaddress2"] != DBNull.Value) { PNaddress2 = drPN["PNaddress2"].ToString(); }
                                                    if (drPN["PNaddress3"] != DBNull.Value) { PNaddress3 = drPN["PNaddress3"].ToString(); }
                                                    if (drPN["AltWhtName"] != DBNull.Value) { AltWhtName = drPN["AltWhtName"].ToString(); }
                                                    if (drPN["AltWhtaddress1"] != DBNull.Value) { AltWhtaddress1 = drPN["AltWhtaddress1"].ToString(); }
                                                    if (drPN["AltWhtaddress2"] != DBNull.Value) { AltWhtaddress2 = drPN["AltWhtaddress2"].ToString(); }
                                                    if (drPN["AltWhtaddress3"] != DBNull.Value) { AltWhtaddress3 = drPN["AltWhtaddress3"].ToString(); }
                                                    if (drPN["PNemail"] != DBNull.Value) { PNemail = drPN["PNemail"].ToString(); }
                                                    if (drPN["PNfax"] != DBNull.Value) { PNfax = drPN["PNfax"].ToString(); }
                                                    if (drPN["PNmobile"] != DBNull.Value) { PNmobile = drPN["PNmobile"].ToString(); }
                                                    if (drPN["PNadvice"] != DBNull.Value) { PNadvice = drPN["PNadvice"].ToString(); }
                                                    if (drPN["ProductCode"] != DBNull.Value) { ProductCode = drPN["ProductCode"].ToString(); }
                                                    if (drPN["PNbank"] != DBNull.Value) { PNbank = drPN["PNbank"].ToString(); }
                                                    if (drPN["PNacc"] != DBNull.Value) { PNacc = drPN["PNacc"].ToString(); }
                                                    if (drPN["PNcharge"] != DBNull.Value) { PNcharge = drPN["PNcharge"].ToString(); }
                                                    if (drPN["PNlocation"] != DBNull.Value) { PNlocation = drPN["PNlocation"].ToString(); }
                                                    if (drPN["PNdelivery"] != DBNull.Value) { PNdelivery = drPN["PNdelivery"].ToString(); }
                                                    if (drPN["PNexchangeDocs"] != DBNull.Value) { PNexchangeDocs = drPN["PNexchangeDocs"].ToString(); }
                                                    if (drPN["Remark"] != DBNull.Value) { Remark = drPN["Remark"].ToString(); }
                                                }
                                                else
                                                {
                                                    // Unknown partner: the code moves into s_NO and
                                                    // PNcode is cleared, which later keeps the row out
                                                    // of TXN unless Company1TimeTxn is true. With
                                                    // CompanyLockTxn every partner detail is wiped as
                                                    // well, keeping only the Thai and English names and
                                                    // the payment values read from the sheet.
                                                    if (frmMain.CompanyLockTxn == true)
                                                    {
                                                        s_NO = PNcode; PNcode = ""; PNtax = ""; PNtax_type = ""; PNaddress1 = ""; PNaddress2 = ""; PNaddress3 = "";
                                                        AltWhtName = ""; AltWhtaddress1 = ""; AltWhtaddress2 = ""; AltWhtaddress3 = "";
                                                        PNemail = ""; PNfax = ""; PNmobile = ""; PNadvice = "";
                                                        ProductCode = ""; PNbank = ""; PNacc = ""; PNcharge = ""; PNlocation = "";
                                                        PNdelivery = ""; PNexchangeDocs = "";
                                                        Remark = "";

                                                        PNpay_type = "";
                                                    }
                                                    else
                                                    {
                                                        s_NO = PNcode; PNcode = "";
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                S1.Business.blPARTNERAccLevel bl = new S1.Business.blPARTNERAccLevel();
                                                DataTable dtPN = new DataTable();
                                                dtPN = bl.SelectByPk(frmMain.CompanyCode, this.Key2, PNcode);
                                                if (dtPN.Rows.Count > 0)
                                                {
                                                    DataRow drPN = dtPN.Rows[0];
                                                    if (drPN["PNcode"] != DBNull.Value) { s_NO = drPN["PNcode"].ToString(); }
                                                    if (drPN["PNpay_type"] != DBNull.Value) { PNpay_type = drPN["PNpay_type"].ToString(); }
                                                    if (drPN["PNtax"] != DBNull.Value) { PNtax = drPN["PNtax"].ToString(); }
                                                    if (drPN["PNtax_type"] != DBNull.Value) { PNtax_type = drPN["PNtax_type"].ToString(); }
                                                    if (drPN["PNname_th"] != DBNull.Value) { PNname_th = drPN["PNname_th"].ToString(); }
                                                    if (drPN["PNname_en"] != DBNull.Value) { PNname_en = drPN["PNname_en"].ToString(); }
                                                    if (drPN["PNaddress1"] != DBNull.Value) { PNaddress1 = drPN["PNaddress1"].ToString(); }
                                                    if (drPN["PNaddress2"] != DBNull.Value) { PNaddress2 = drPN["PNaddress2"].ToString(); }
                                                    if (drPN["PNaddress3"] != DBNull.Value) { PNaddress3 = drPN["PNaddress3"].ToString(); }
                                                    if (drPN["AltWhtName"] != DBNull.Value) { AltWhtName = drPN["AltWhtName"].ToString(); }
                                                    if (drPN["AltWhtaddress1"] != DBNull.Value) { AltWhtaddress1 = drPN["AltWhtaddress1"].ToString(); }
                                                    if (drPN["AltWhtaddress2"] != DBNull.Value) { AltWhtaddress2 = drPN["AltWhtaddress2"].ToString(); }
                                                    if (drPN["AltWhtaddress3"] != DBNull.Value) { AltWhtaddress3 = drPN["AltWhtaddress3"].ToString(); }
                                                    if (drPN["PNemail"] != DBNull.Value) { PNemail = drPN["PNemail"].ToString(); }
                                                    if (drPN["PNfax"] != DBNull.Value) { PNfax = drPN["PNfax"].ToString(); }
                                                    if (drPN["PNmobile"] != DBNull.Value) { PNmobile = drPN["PNmobile"].ToString(); }
                                                    if (drPN["PNadvice"] != DBNull.Value) { PNadvice = drPN["PNadvice"].ToString(); }
                                                    if (drPN["ProductCode"] != DBNull.Value) { ProductCode = drPN["ProductCode"].ToString(); }
                                                    if (drPN["PNbank"] != DBNull.Value) { PNbank = drPN["PNbank"].ToString(); }
                                                    if (drPN["PNacc"] != DBNull.Value) { PNacc = drPN["PNacc"].ToString(); }
                                                    if (drPN["PNcharge"] != DBNull.Value) { PNcharge = drPN["PNcharge"].ToString(); }
                                                    if (drPN["PNlocation"] != DBNull.Value) { PNlocation = drPN["PNlocation"].ToString(); }
                                                    if (drPN["PNdelivery"] != DBNull.Value) { PNdelivery = drPN["PNdelivery"].ToString(); }
                                                    if (drPN["PNexchangeDocs"] != DBNull.Value) { PNexchangeDocs = drPN["PNexchangeDocs"].ToString(); }
                                                    if (drPN["Remark"] != DBNull.Value) { Remark = drPN["Remark"].ToString(); }
                                                }
                                                else
                                                {
                                                    // Same unknown-partner handling as in the
                                                    // company-level branch above.
                                                    if (frmMain.CompanyLockTxn == true)
                                                    {
                                                        s_NO = PNcode; PNcode = ""; PNtax = ""; PNtax_type = ""; PNaddress1 = ""; PNaddress2 = ""; PNaddress3 = "";
                                                        AltWhtName = ""; AltWhtaddress1 = ""; AltWhtaddress2 = ""; AltWhtaddress3 = "";
                                                        PNemail = ""; PNfax = ""; PNmobile = ""; PNadvice = "";
                                                        ProductCode = ""; PNbank = ""; PNacc = ""; PNcharge = ""; PNlocation = "";
                                                        PNdelivery = ""; PNexchangeDocs = "";
                                                        Remark = "";

                                                        PNpay_type = "";
                                                    }
                                                    else
                                                    {
                                                        s_NO = PNcode; PNcode = "";
                                                    }
                                                }
                                            }

                                            #endregion
                                        }

                                        //pay_type

                                        if (PNpay_type.ToUpper() == "E")
                                        {
                                            #region EFT
                                            // Pay type "E" in any case clears the cheque fields,
                                            // and the product code then depends on the bank: two
                                            // bank codes get special handling, other banks use the
                                            // other-bank call, and an empty bank falls back to the
                                            // cheque-style call with PNlocation just cleared to
                                            // "".
                                            PNlocation = "";
                                            PNdelivery = "";
                                            PNexchangeDocs = "";

                                            if (!String.IsNullOrEmpty(PNbank))
                                            {
                                                if (PNbank == "014")
                                                {
                                                    ProductCode = ClassCommon.SetProductCode(frmMain.CompanyNo, this.Key2, "E", true, "", PayAmount);     //Same Bank
                                                }
                                                else if (PNbank == "111")
                                                {
                                                    // This bank code gets the fixed product code "PPY"
                                                    // without calling SetProductCode.
                                                    ProductCode = "PPY";
                                                }
                                                else
                                                {
                                                    ProductCode = ClassCommon.SetProductCode(frmMain.CompanyNo, this.Key2, "E", false, "", PayAmount);  //Other Bank
                                                }
                                            }
                                            else
                                            {
                                                ProductCode = ClassCommon.SetProductCode(frmMain.CompanyNo, this.Key2, "C", false, PNlocation, PayAmount);
                                            }
                                        }
                                        else
                                        {
                                            // Any other pay type, including "" from an unknown or
                                            // wiped partner, loses the bank details, keeps
                                            // location, delivery and exchange-document values, and
                                            // takes the cheque-style product code.
                                            PNbank = "";
                                            PNacc = "";

                                            ProductCode = ClassCommon.SetProductCode(frmMain.CompanyNo, this.Key2, "C", true, PNlocation, PayAmount);
                                        }


                                        #endregion

                                        // A row is written when a partner code ended up in s_NO or
                                        // when one-time transactions are allowed; with
                                        // Company1TimeTxn, a row without any code is stored under
                                        // "ONE TIME".
                                        if (s_NO != "" || frmMain.Company1TimeTxn == true)
                                        {

                                            #region INSERT INTO SERVER *****************

                                            WHTSignatory = "B";
                                            // Product "CCP" switches the signatory code to "C";
                                            // every other product keeps "B".
                                            if (ProductCode == "CCP")
                                            {
                                                WHTSignatory = "C";
                                            }
                                            WHTPayType = "3";

                                            // ID is the sheet row index, not lngRecNo, so IDs
                                            // follow sheet rows, for example 3, 4, 7, and leave
                                            // gaps where rows were not written.
                                            dr["ID"] = lngCheckSum;
                                            dr["BatchNo"] = BatchNo;
                                            dr["ProductCode"] = ProductCode;
                                            if (s_NO != "")
                                            {
                                                dr["PNcode"] = s_NO;
                                            }
                                            else
                                            {
                                                dr["PNcode"] = "ONE TIME";
                                            }
                                            dr["PNtax"] = PNtax;
                                            dr["PNtax_type"] = PNtax_type;
                                            dr["PNname_th"] = PNname_th;
                                            dr["PNname_en"] = PNname_en;
                                            dr["PNaddress1"] = PNaddress1;
                                            dr["PNaddress2"] = PNaddress2;
                                            dr["PNaddress3"] = PNaddress3;
                                            dr["AltWhtName"] = AltWhtName;
                                            dr["AltWhtaddress1"] = AltWhtaddress1;
                                            dr["AltWhtaddress2"] = AltWhtaddress2;
                                            dr["AltWhtaddress3"] = AltWhtaddress3;
                                            dr["PNemail"] = PNemail;
                                            dr["PNfax"] = PNfax;
                                            dr["PNmobile"] = PNmobile;
                                            dr["PNadvice"] = PNadvice;
                                            dr["PNbank"] = PNbank;
                                            dr["PNacc"] = PNacc;
                                            dr["PNcharge"] = PNcharge;
                                            dr["PNlocation"] = PNlocation;
                                            dr["PNdelivery"] = PNdelivery;
                                            dr["PNexchangeDocs"] = PNexchangeDocs;

                                            dr["CrtPresent"] = CrtPresent;
                                            dr["InvPresent"] = InvPresent;
                                            dr["WhtPresent"] = WhtPresent;
                                            // PayAmount stays 0 when column 55 is blank, not
                                            // positive, or beyond the sheet's width.
                                            dr["PayAmount"] = PayAmount;
                                            dr["WhtTotal"] = WhtTotal;
                                            dr["WhtTotalAmount"] = WhtTotalAmount;
                                            dr["InvTotal"] = InvTotal;
                                            dr["InvTotalAmount"] = InvTotalAmount;
                                            dr["CustRef"] = CustRef;
                                            dr["CustRemark"] = CustRemark;
                                            dr["PaymentTypeCode"] = PaymentTypeCode;
                                            dr["ServicesType"] = ServicesType;
                                            dr["WHTRunNo"] = WHTRunNo;
                                            dr["WHTSeqNo"] = WHTSeqNo;

                                            dr["WHTSignatory"] = WHTSignatory;
                                            dr["WHTPayType"] = WHTPayType;
                                            dr["WHTRemark"] = WHTRemark;
                                            dr["WHTDeductDate"] = WHTDeductDate;

                                            dr["Remark"] = Remark;

                                            dr["Pay_Type"] = PNpay_type;

                                            // Without one-time transactions only rows whose
                                            // partner was found are added, since the
                                            // unknown-partner path clears PNcode. Example: codes
                                            // "A" (found) and "B" (not found) give one TXN row;
                                            // with Company1TimeTxn both are added, and "B" keeps
                                            // its code because PNcode is written from s_NO.
                                            if (frmMain.Company1TimeTxn == false)
                                            {
                                                if (PNcode != "")
                                                {
                                                    lngRecNo++;
                                                    dsSource.Tables["TXN"].Rows.Add(dr);
                                                }
                                            }
                                            else
                                            {
                                                lngRecNo++;
                                                dsSource.Tables["TXN"].Rows.Add(dr);
                                            }

                                            // lngCheckSum is zeroed after the row is handled and
                                            // set again from i on the next row.
                                            bolFound = false;
                                            lngCheckSum = 0;
                                            #endregion
                                        }
                                    }
                                }

                                Action = "READROW";
                                bgwork.ReportProgress(i);

                                Thread.Sleep(10);
                            }
                        }

                        // cleanup
                        GC.Collect();
                        GC.WaitForPendingFinalizers();

                        //rule of thumb for releasing com objects:
                        //never use two dots, all COM objects must be referenced and released individually
                        //ex: [somthing].[something].[something] is bad

                        //release com objects to fully kill excel process from running in the background
                        Marshal.ReleaseComObject(xlRange);
                        Marshal.ReleaseComObject(xlWorksheet);

                        //close and release
                        xlWorkbook.Close();
                        Marshal.ReleaseComObject(xlWorkbook);

                        //quit and release
                        xlApp.Quit();
                        Marshal.ReleaseComObject(xlApp);
                    }

                }

            }
            catch (Exception er)
            {
                string strPass = er.Message;
                // Reports the sheet row and column, for example row 12 and column 55 for an
                // unparseable pay amount in row 12; errors after the cell loop show column 0.
                this.strError = this.strError + excelFilePath + " => Error : Row No. " + row_project + "\n\t, Column No. " + col_project + "\t" + strPass + "\n";
                this.bolDone = false;
            }
            finally
            {
                this.Action = "READROW";
                bgwork.ReportProgress(i - 1);
            }
            return this.bolDone;
        }


        /// <summary>
        /// Cuts a fixed-width field from a line using a 1-based rPosition and trims it. With
        /// "ABCDEFG": position 3, length 3 gives "CDE"; position 5, length 3 reaches the last
        /// character exactly and gives "EFG"; position 6, length 3 runs past the end and returns
        /// the rest, "FG"; position 8 starts beyond the line and returns "". A position of 0 or
        /// below throws ArgumentOutOfRangeException.
        /// </summary>
        private string GetStringAt(string rLine, int rPosition, int rLength)
        {
            string sTmp = "";
            if (rLine.Length >= rPosition)
            {
                if (rLine.Length >= (rPosition + rLength))
                {
                    sTmp = rLine.Substring(rPosition - 1, rLength);
                }
                else if (rLine.Length == (rPosition + (rLength - 1)))
                {
                    sTmp = rLine.Substring(rPosition - 1, rLength);
                }
                else
                {
                    sTmp = rLine.Substring(rPosition - 1, rLine.Length - rPosition + 1);
                }
            }
            return sTmp.Trim();
        }

        /// <summary>
        /// Returns false for null and DateTime, true for the listed numeric types and for Boolean,
        /// and otherwise tries double.Parse on the text under the current thread culture. Example:
        /// "12.5" counts as numeric under en-US and "Mar" does not; a byte value 5 falls through to
        /// parsing "5" and also counts as numeric.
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
                    double.Parse(Expression as string);
                else
                    double.Parse(Expression.ToString());
                return true;
            } catch {} // just dismiss errors but return false
            return false;
        }

        /// <summary>
        /// Releases one COM wrapper and forces a garbage collection whether or not the release
        /// succeeded; a failed release is reported in a message box instead of being thrown.
        /// </summary>
        private void releaseObject(object obj)
        {
            try
            {
                Marshal.ReleaseComObject(obj);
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

        /// <summary>
        /// Builds a date from "day/month/year" text, replacing a numeric month with its name from
        /// frmMain.cultureERA, then parses it and may shift the year by frmMain.DiffERA according
        /// to frmMain.ERA. Only the first three parts are used. Example: "15/3/2567" becomes "15/",
        /// the third month's name and "/2567" before parsing.
        /// </summary>
        private DateTime ERA_formatRead(string yourDate)
        {
            CultureInfo thTh = new CultureInfo("th-TH");
            string strYourDate = "";
            DateTimeFormatInfo info = frmMain.cultureERA.DateTimeFormat;

            int i = 0;
            string[] aryTmp1 = yourDate.Split('/');
            foreach (string s in aryTmp1)
            {
                i++;
                if (i == 1) strYourDate = s;
                if (i == 2)
                {
                    // A month such as "3.0" passes IsNumeric but makes int.Parse throw
                    // FormatException, and a month outside 1 to 13 makes GetMonthName throw
                    // ArgumentOutOfRangeException.
                    if (IsNumeric(s) == true)
                    {
                        strYourDate = strYourDate + "/" + info.GetMonthName(int.Parse(s));
                    }
                    else
                    {
                        strYourDate = strYourDate + "/" + s;
                    }
                }

                // Parts after the third are ignored, so "1/2/2024/x" is read as "1/2/2024".
                if (i == 3) strYourDate = strYourDate + "/" + s;
            }

            // The argument is a string, so the dd/MM/yyyy specifier has no effect and
            // Convert.ToDateTime parses the text under the current thread culture; the month name
            // from cultureERA must therefore be one that culture can parse.
            DateTime thaiDate = Convert.ToDateTime(string.Format("{0:dd/MM/yyyy}", strYourDate, culture));

            int linesDiff = 0;

            //Convert from AD <-> BE
            if (frmMain.ERA == "A.D.")
            {
                //AD 2012 = BE 2555
                string thaiDay = System.DateTime.Now.ToString("yyyy", System.Globalization.CultureInfo.InvariantCulture);
                // The current year comes from the invariant Gregorian calendar. A parsed year more
                // than 500 above it gets DiffERA years subtracted: with a current year of 2024, a
                // parsed 2567 differs by 543 and is shifted back.
                Int16 curYear = Convert.ToInt16(thaiDay);

                DateTime newDate = Convert.ToDateTime(string.Format("{0:dd/MM/yyyy}", strYourDate, culture));
                linesDiff = (newDate.Year - curYear);
                if (linesDiff > 500)
                {
                    thaiDate = newDate.AddYears(-frmMain.DiffERA);
                }
            }
            else if (frmMain.ERA == "B.E.")
            {
                // The th-TH culture formats with the Thai Buddhist calendar, so curYear is the
                // current Buddhist year. A parsed year less than 500 below it gets DiffERA years
                // added: against 2567, a parsed 2567 differs by 0 and is shifted, while a parsed
                // 2024 differs by 543 and is kept.
                string thaiDay = System.DateTime.Now.ToString("yyyy", thTh);
                Int16 curYear = Convert.ToInt16(thaiDay);

                DateTime newDate = Convert.ToDateTime(string.Format("{0:dd/MM/yyyy}", strYourDate, culture));

                linesDiff = (curYear - newDate.Year);
                if (linesDiff < 500)
                {
                    thaiDate = newDate.AddYears(frmMain.DiffERA);
                }
            }

            // When neither branch shifts the year, or ERA matches neither value, the result is the
            // date as first parsed.
            return thaiDate;
        }

    }
}
