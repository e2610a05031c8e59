/*
 * Imports a vendor or payment CSV file on a background worker into a table named "TXN" inside
 * dsSource, reporting file and row progress to progress bars, labels and buttons that the caller
 * supplies. The caller fills SourceFile, strExtension, strEncodingRead, Key1, Key2 and the control
 * fields, then starts bgwork. DoWork calls ReadFILE, which takes the file name, counts records and
 * detects the format with CountLineCSV, then hands the file to ReadVcsv or ReadPcsv. Before each
 * ReportProgress call the readers set Action and the numerator and denominator fields, which
 * ProgressChanged uses to pick and scale a bar. bolDone and strError carry the outcome to
 * RunWorkerCompleted, which either offers SAVE or shows the error text. Payment rows also take
 * partner data from lookups through blPARTNER or blPARTNERAccLevel, and a product code from
 * ClassCommon.SetProductCode.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Data;
using S1.Business;
using Microsoft.VisualBasic.FileIO;
using System.ComponentModel;
using Zippy.Common;
using System.Globalization;
using System.Threading;

namespace EldaNex
{
    /// <summary>
    /// State for one import run: public fields are inputs set before bgwork runs, progress values
    /// shared between the worker thread and the progress handler, and the dsSource result read back
    /// after completion.
    /// </summary>
    class ClassRead2csv
    {
        /// <summary>
        /// Progress bar minimum for the file bar. ReadFILE sets it to 0 and ProgressChanged copies
        /// it into senderProgressBarFile.Minimum.
        /// </summary>
        public int numeratorFILE;
        /// <summary>
        /// Progress bar maximum for the file bar. The constructor sets it to 100 and ReadFILE sets
        /// it to 1, because one file is read per run.
        /// </summary>
        public int denominatorFILE;
        /// <summary>
        /// Minimum for the row bar. ReadFILE resets it to 0 before any rows are read.
        /// </summary>
        public int numeratorROW;
        /// <summary>
        /// Maximum for the row bar. ReadVcsv and ReadPcsv set it to the record count from
        /// CountLineCSV, and that count includes the header record.
        /// </summary>
        public int denominatorROW;
        /// <summary>
        /// Full path of the CSV to import. ReadFILE only reads it when the file exists and its
        /// extension is .csv in any letter case.
        /// </summary>
        public string SourceFile;
        /// <summary>
        /// Outcome flag. The readers write it and RunWorkerCompleted reads it. It is also true when
        /// the file is missing, is not a CSV, or does not match the requested format, because in
        /// those cases nothing fails.
        /// </summary>
        public bool bolDone;
        /// <summary>
        /// Company code copied into the vendor COMcode column. For payments it is converted with
        /// Convert.ToInt64 on every data record to fill BatchNo, so a non-numeric value fails at
        /// the first data record.
        /// </summary>
        public string Key1 { set; get; }
        /// <summary>
        /// Account number written to vendor rows only when frmMain.CompanyAccLevel is true. For
        /// payments it is passed to the account-level partner lookup and to every SetProductCode
        /// call.
        /// </summary>
        public string Key2 { set; get; }
        CultureInfo culture = new CultureInfo("en-US");

        /// <summary>
        /// Receives the "TXN" table. The table is created on the first accepted row and is never
        /// cleared here, so rows from a later run on the same instance are appended to the existing
        /// table.
        /// </summary>
        public System.Data.DataSet dsSource = new System.Data.DataSet("DataSetName");
        /// <summary>
        /// Requested import kind, compared in upper case with "VENDOR" and "PAYMENT" both in DoWork
        /// and against the format that CountLineCSV detects.
        /// </summary>
        public string strExtension = "";
        /// <summary>
        /// Last backslash-separated segment of SourceFile, shown inside brackets in the row counter
        /// label.
        /// </summary>
        public string strFileName = "";
        public string strTableName = "";
        public string dataSource = "";
        /// <summary>
        /// Overwritten with the current time when DoWork starts.
        /// </summary>
        DateTime startTime = DateTime.Now;
        DateTime endTime = DateTime.Now;
       
        
        /// <summary>
        /// Created and wired in the constructor. The readers call ReportProgress from the worker
        /// thread, and the handlers update the controls.
        /// </summary>
        public BackgroundWorker bgwork = new BackgroundWorker();
        /// <summary>
        /// The caller replaces this and the other control fields with controls on its form. The
        /// default instances only keep unset fields from being null.
        /// </summary>
        public ProgressBar senderProgressBarFile = new ProgressBar();
        public ProgressBar senderProgressBarRow = new ProgressBar();
        public Label senderCountFile = new Label();
        public Label senderCountRow = new Label();
        public Label senderTimeSpanFile = new Label();
        public Label senderTimeSpanRow = new Label();
        /// <summary>
        /// Enabled and relabelled "SAVE" by RunWorkerCompleted when a TXN table exists. It is
        /// disabled while progress is being reported.
        /// </summary>
        public Button senderOK = new Button();
        /// <summary>
        /// Disabled during progress, then enabled and, on success, relabelled "Close" when the
        /// worker finishes.
        /// </summary>
        public Button senderCancel = new Button();

        /// <summary>
        /// Set to "READFILE" or "READROW" right before each ReportProgress call, so that
        /// ProgressChanged updates the file bar and label or the row bar and label.
        /// </summary>
        public string Action = "";

        /// <summary>
        /// Error text shown in the message box when bolDone is false. ReadVcsv and ReadPcsv append
        /// one line to it per failed file, and ReadFILE replaces it with the exception message when
        /// it rethrows.
        /// </summary>
        private string strError = "";

        /// <summary>
        /// Encoding name. "ascii", "unicode", "utf32", "utf7" and "utf8" are matched in any letter
        /// case. Any other name goes to Encoding.GetEncoding, and Encoding.Default is used when
        /// that call throws.
        /// </summary>
        public string strEncodingRead = "";


        /// <summary>
        /// Starts both buttons disabled and both bars on a 0 to 100 range until ReadFILE sets the
        /// real ranges, then subscribes the three worker handlers.
        /// </summary>
        public ClassRead2csv()
        {
            senderOK.Enabled = false;
            senderCancel.Enabled = false;
            numeratorFILE = 0;
            denominatorFILE = 100;
            numeratorROW = 0;
            denominatorROW = 100;
            // Must be true, because BackgroundWorker.ReportProgress throws
            // InvalidOperationException when progress reporting is off, and every reader calls it.
            bgwork.WorkerReportsProgress = true;
            bgwork.DoWork += new DoWorkEventHandler(bgwork_DoWork);
            bgwork.ProgressChanged += new ProgressChangedEventHandler(bgwork_ProgressChanged);
            bgwork.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgwork_RunWorkerCompleted);
        }

        /// <summary>
        /// Runs when DoWork ends, including when ReadFILE rethrows. In that case bolDone has
        /// already been cleared and strError holds the exception message, so the error branch shows
        /// it.
        /// </summary>
        private void bgwork_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            Thread.Sleep(10);
            // Success path: Cancel becomes a Close button, and OK is enabled as SAVE only when
            // some reader created the TXN table.
            if (bolDone == true)
            {
                senderOK.Enabled = false;
                senderCancel.Enabled = true;
                senderCancel.Text = "Close";
                // The TXN table exists only after at least one record passed a reader's acceptance
                // rule, at some point in this instance's life.
                if (dsSource.Tables.Contains("TXN"))
                {
                    if (dsSource.Tables["TXN"].Rows.Count >= 0)
                    {
                        senderOK.Text = "SAVE";
                        senderOK.Enabled = true;
                        senderCancel.Enabled = true;
                    }
                }
                else
                {
                    // No table means no row was accepted, or the file was skipped, so only Close
                    // is offered.
                    senderOK.Enabled = false;
                    senderCancel.Enabled = true;
                    senderCancel.Text = "Close";
                }

            }
            else
            {
                // Failure path: a reader caught an exception and cleared bolDone. The accumulated
                // strError lines, each with the file path and record count, are shown in one error
                // box.
                senderOK.Enabled = false;
                senderCancel.Enabled = true;
                MessageBox.Show(strError, "Read File", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Runs for every ReportProgress call. e.ProgressPercentage carries a record counter rather
        /// than a percentage, and the bar range is set from the numerator and denominator fields.
        /// </summary>
        private void bgwork_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            endTime = DateTime.Now;
            // Both buttons are locked while progress is arriving, and only RunWorkerCompleted
            // re-enables them.
            senderOK.Enabled = false;
            senderCancel.Enabled = false;

            if (Action == "READFILE")
            {
                // BeginInvoke queues the update on the thread that owns the bar, so this handler
                // never sets the control directly.
                senderProgressBarFile.BeginInvoke((System.Action)delegate ()
                {
                    // A full bar is treated as the end of the previous run. If the numerator is
                    // back to 0, the bar is reset to 0 with the new maximum. Otherwise it stays
                    // full.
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
                        // The range becomes numerator to denominator. For READFILE that is 0 to 1,
                        // so the reported value moves from 0 to 1 when the file is done.
                        senderProgressBarFile.Step = 1;
                        senderProgressBarFile.Minimum = numeratorFILE;
                        senderProgressBarFile.Maximum = denominatorFILE;

                        if (numeratorFILE <= denominatorFILE)
                        {
                            try
                            {
                                // The ProgressBar.Value setter throws ArgumentOutOfRangeException
                                // for a value outside Minimum to Maximum. That exception is caught
                                // here and the bar drops back to 0.
                                senderProgressBarFile.Value = e.ProgressPercentage;
                            }
                            catch (Exception ex)
                            {
                                string strMassage = ex.Message;
                                senderProgressBarFile.Value = 0;
                            }
                        }
                        else
                        {
                            // When the numerator is above the denominator, the bar is pinned at
                            // its maximum.
                            senderProgressBarFile.Value = denominatorFILE;
                        }
                    }

                });

                senderCountFile.BeginInvoke((System.Action)delegate ()
                {
                    // The count is formatted with "#,##0", so a value of 1234 prints as "1,234".
                    // For a file run the text reads as 0 or 1 of 1 files.
                    senderCountFile.Text = "[FILE] " + string.Format("{0:#,##0}", e.ProgressPercentage) + " of " + string.Format("{0:#,##0}", denominatorFILE) + " Files.";
                });

                endTime.Subtract(startTime);
            }

            else if (Action == "READROW")
            {
                senderProgressBarRow.BeginInvoke((System.Action)delegate ()
                {
                    // Same reset rule as the file bar: a full row bar restarts at 0 only when
                    // numeratorROW is 0.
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
                        // For rows the range is 0 to TotalLine. The readers report 1 first, then a
                        // count that rises by one per record, then a final value one past the last
                        // record.
                        senderProgressBarRow.Step = 1;
                        senderProgressBarRow.Minimum = numeratorROW;
                        senderProgressBarRow.Maximum = denominatorROW;
                        if (numeratorROW <= denominatorROW)
                        {
                            try
                            {
                                // An out-of-range counter throws inside the Value setter and is
                                // caught below, which resets the bar to 0.
                                senderProgressBarRow.Value = e.ProgressPercentage;
                            }
                            catch (Exception ex)
                            {
                                string strMassage = ex.Message;
                                senderProgressBarRow.Value = 0;
                            }
                        }
                        else
                        {
                            senderProgressBarRow.Value = denominatorROW;
                        }
                    }

                });
                senderCountRow.BeginInvoke((System.Action)delegate ()
                {
                    // The label shows the file name and the counter against the record total, for
                    // example "[vendor.csv] 1,200 of 1,500 lines." The total includes the header
                    // record.
                    senderCountRow.Text = "[" + strFileName + "] " + string.Format("{0:#,##0}", e.ProgressPercentage) + " of " + string.Format("{0:#,##0}", denominatorROW) + " lines.";
                });

                endTime.Subtract(startTime);
            }
        }

        /// <summary>
        /// Runs on the worker thread. Only "VENDOR" and "PAYMENT", in any letter case, call
        /// ReadFILE. Any other value leaves bolDone as it was, and on a new instance that value is
        /// false.
        /// </summary>
        private void bgwork_DoWork(object sender, DoWorkEventArgs e)
        {
            startTime = DateTime.Now;
            switch (strExtension.ToUpper())
            {
                case "VENDOR":
                    bolDone = ReadFILE();
                    break;

                case "PAYMENT":
                    bolDone = ReadFILE();
                    break;


                default:
                    break;
            }
        }

        /// <summary>
        /// Resets the progress counters, takes the display name, skips files that are missing, are
        /// not .csv or have a different detected format, then dispatches to the matching reader.
        /// Reader failures come back as false. Failures here are stored in strError and rethrown.
        /// </summary>
        private bool ReadFILE()
        {
            // Starts as true, so each skip case returns success with no rows.
            bolDone = true;
            strError = "";

            int lngRec = 0;
            long lngRecNo = 0;

            strError = "";
            try
            {
                // Counters are reset before the first report. A denominator of 1 means the file
                // bar counts this single file.
                numeratorFILE = 0;
                denominatorFILE = 0;
                numeratorROW = 0;
                denominatorROW = 0;

                denominatorFILE = 1;
                Action = "READFILE";
                // First file-progress report, with lngRec still 0, so the bar and label show zero
                // done.
                bgwork.ReportProgress(lngRec);

                string[] items;
                // Only backslash separators are recognised. For example, C:\in\v.csv gives v.csv,
                // while a path using forward slashes is shown in full.
                if (SourceFile.Contains("\\"))
                {
                    items = SourceFile.Split(new char[] { '\\' });
                    foreach (string s in items)
                    {
                        strFileName = s;
                    }
                }
                else
                {
                    strFileName = SourceFile;
                }

                Action = "READFILE";
                bgwork.ReportProgress(lngRec);

                // When the file is missing, nothing is read and bolDone stays true.
                // RunWorkerCompleted then finds no table and offers only Close.
                if (File.Exists(SourceFile) && SourceFile != "")
                {
                    // The extension comparison is case-insensitive, so ".Csv" is accepted. Any
                    // other extension returns true at once without reading.
                    if (Path.GetExtension(SourceFile).ToUpper() != ".CSV")
                    {
                        bolDone = true;
                        lngRec = lngRec + 1;
                        System.Threading.Thread.Sleep(10);
                        return bolDone;
                    }
                    else
                    {
                        string strType = "";
                        // CountLineCSV reads the whole file once to get the record total,
                        // including the header, and sets strType from the field count of the
                        // records.
                        int TotalLine = CountLineCSV(SourceFile, strEncodingRead, ref strType);

                        // When the detected format is not the requested one, for example a payment
                        // file chosen as VENDOR, no reader runs and the method still returns true.
                        if (strType == strExtension.ToUpper())
                        {
                            switch (strExtension.ToUpper())
                            {
                                case "VENDOR":
                                    // lngRecNo starts at 0 and is shared by reference, so accepted
                                    // rows get IDs 0, 1, 2 and so on, and the reader can report
                                    // how many it accepted when it fails.
                                    bolDone = ReadVcsv(SourceFile, ref lngRecNo, TotalLine);
                                    break;

                                case "PAYMENT":
                                    bolDone = ReadPcsv(SourceFile, ref lngRecNo, TotalLine);
                                    break;


                                default:
                                    break;
                            }

                        }

                    }
                }
                // Marks the one file as done, so the final report in finally shows 1 of 1.
                lngRec = lngRec + 1;
                System.Threading.Thread.Sleep(10);
            }
            catch (Exception ex)
            {
                // ReadVcsv and ReadPcsv catch their own errors, so this catches failures in path
                // handling, counting setup or the dispatch. After rethrowing, the finally block
                // still sends the last file-progress report.
                strError = ex.Message;
                bolDone = false; ;
                throw;
            }
            finally
            {
                Action = "READFILE";
                bgwork.ReportProgress(lngRec);
            }
            return bolDone;
        }

        /// <summary>
        /// Reads a vendor CSV. The first record is the header. Each later record is mapped by
        /// 1-based field position, and a row is added only when field 4 is non-empty. Any exception
        /// stops the file, appends a line to strError and returns false. Rows added before the
        /// failure stay in the table.
        /// </summary>
        private bool ReadVcsv(string csvFilePath, ref long lngRecNo, int TotalLine)
        {
            int lngRec = 0;

            try
            {
                bool bolLinePass = false;

                // The counter starts at 1 because the header record already counts toward
                // TotalLine.
                lngRec = 1;
                denominatorROW = TotalLine;

                System.Text.Encoding encoding;
                // Uses the same encoding rules as CountLineCSV, so the file is read the same way
                // it was counted.
                switch (strEncodingRead.ToLower())
                {
                    case "ascii":
                        encoding = System.Text.Encoding.ASCII;
                        break;

                    case "unicode":
                        encoding = System.Text.Encoding.Unicode;
                        break;

                    case "utf32":
                        encoding = System.Text.Encoding.UTF32;
                        break;

                    case "utf7":
                        encoding = System.Text.Encoding.UTF7;
                        break;

                    case "utf8":
                        encoding = System.Text.Encoding.UTF8;
                        break;

                    default:
                        try
                        {
                            encoding = System.Text.Encoding.GetEncoding(strEncodingRead);
                        }
                        catch (Exception ex)
                        {
                            string strMessage = ex.Message.ToString();
                            encoding = System.Text.Encoding.Default;
                        }
                        break;
                }

                // Comma-delimited, and quoted fields may contain commas. The using block closes
                // the file even when a record fails.
                using (TextFieldParser parser = new TextFieldParser(csvFilePath, encoding))
                {
                    parser.TextFieldType = FieldType.Delimited;
                    parser.SetDelimiters(",");
                    parser.HasFieldsEnclosedInQuotes = true;
                    // Skip over header line.
                    parser.ReadFields();
                    while (!parser.EndOfData)
                    {
                        // Reports before each record. Together with the report at the end of the
                        // loop, the row bar gets two reports per record.
                        Action = "READROW";
                        bgwork.ReportProgress(lngRec);

                        // All values are reset for every record, so nothing carries over from the
                        // previous line. Columns with no mapped field are stored as empty strings.
                        string Col1PNcode = "";
                        string Col17PNtax = "";
                        string Col18PNtax_type = "";
                        string Col19PNpay_type = "";
                        string Col4PNname_th = "";
                        string Col6PNname_en = "";
                        string Col7PNaddress1 = "";
                        string Col7PNaddress2 = "";
                        string Col7PNaddress3 = "";
                        string Col8AltWhtName = "";
                        string Col7AltWhtaddress1 = "";
                        string Col7AltWhtaddress2 = "";
                        string Col7AltWhtaddress3 = "";
                        string Col14PNadvice = "";
                        string Col6PNemail = "";
                        string Col6PNfax = "";
                        string Col6PNmobile = "";
                        string Col3Remark = "";
                        string Col2ProductCode = "";
                        string Col15PNbank = "";
                        string Col16PNacc = "";
                        string Col9PNcharge = "";
                        string Col18PNlocation = "";
                        string Col18PNdelivery = "";
                        string Col14PNexchangeDocs = "";

                        string[] fieldsTXN = parser.ReadFields();
                        // Field positions are 1-based. Fields beyond the mapped positions are
                        // ignored, and a short record simply leaves later values empty.
                        int intFileldTXN = 1;
                        foreach (string resultTXN in fieldsTXN)
                        {
                            switch (intFileldTXN)
                            {
                                case 4:
                                    Col1PNcode = resultTXN;
                                    break;

                                case 6:
                                    Col4PNname_th = resultTXN;
                                    break;

                                case 7:
                                    // Splits the address into parts of 70 characters, judged by
                                    // the trimmed length but cut from the raw text. A
                                    // 150-character address gives 70, 70 and 10 characters, and a
                                    // 100-character address gives 70 and 30.
                                    if (resultTXN.Trim().Length > 140)
                                    {
                                        Col7PNaddress1 = resultTXN.Substring(0, 70);
                                        Col7PNaddress2 = resultTXN.Substring(70, 70);
                                        Col7PNaddress3 = resultTXN.Substring(140, resultTXN.Length - 140);
                                    }
                                    else if (resultTXN.Trim().Length > 70)
                                    {
                                        Col7PNaddress1 = resultTXN.Substring(0, 70);
                                        Col7PNaddress2 = resultTXN.Substring(70, resultTXN.Length - 70);
                                    }
                                    else
                                    {
                                        Col7PNaddress1 = resultTXN;
                                    }
                                    break;

                                case 14:
                                    Col6PNname_en = resultTXN;
                                    break;

                                case 18:
                                    Col17PNtax = resultTXN;
                                    break;

                                default:

                                    break;
                            }
                            intFileldTXN++;
                        }

                        // Acceptance rule for vendors: a record whose field 4 is empty is counted
                        // for progress but adds no row.
                        if (Col1PNcode != "")
                        {
                            bolLinePass = true;
                        }

                        if (bolLinePass == true)
                        {
                            // The table is created on the first accepted row. Its schema is fixed
                            // by the reader that creates it, and ID is the primary key.
                            if (!dsSource.Tables.Contains("TXN"))
                            {
                                DataTable newTableTXN = dsSource.Tables.Add("TXN");
                                DataColumn colTXN0 = newTableTXN.Columns.Add("ID", typeof(System.Int32));
                                newTableTXN.Columns.Add("COMcode", typeof(System.String));
                                newTableTXN.Columns.Add("AccountNo", typeof(System.String));
                                newTableTXN.Columns.Add("PNcode", typeof(System.String));
                                newTableTXN.Columns.Add("PNpay_type", typeof(System.String));
                                newTableTXN.Columns.Add("PNtax", typeof(System.String));
                                newTableTXN.Columns.Add("PNtax_type", typeof(System.String));
                                newTableTXN.Columns.Add("PNname_th", typeof(System.String));
                                newTableTXN.Columns.Add("PNname_en", typeof(System.String));
                                newTableTXN.Columns.Add("PNaddress1", typeof(System.String));
                                newTableTXN.Columns.Add("PNaddress2", typeof(System.String));
                                newTableTXN.Columns.Add("PNaddress3", typeof(System.String));
                                newTableTXN.Columns.Add("AltWhtName", typeof(System.String));
                                newTableTXN.Columns.Add("AltWhtaddress1", typeof(System.String));
                                newTableTXN.Columns.Add("AltWhtaddress2", typeof(System.String));
                                newTableTXN.Columns.Add("AltWhtaddress3", typeof(System.String));
                                newTableTXN.Columns.Add("PNemail", typeof(System.String));
                                newTableTXN.Columns.Add("PNfax", typeof(System.String));
                                newTableTXN.Columns.Add("PNmobile", typeof(System.String));
                                newTableTXN.Columns.Add("PNadvice", typeof(System.String));
                                newTableTXN.Columns.Add("ProductCode", typeof(System.String));
                                newTableTXN.Columns.Add("PNbank", typeof(System.String));
                                newTableTXN.Columns.Add("PNacc", typeof(System.String));
                                newTableTXN.Columns.Add("PNcharge", typeof(System.String));
                                newTableTXN.Columns.Add("PNlocation", typeof(System.String));
                                newTableTXN.Columns.Add("PNdelivery", typeof(System.String));
                                newTableTXN.Columns.Add("PNexchangeDocs", typeof(System.String));
                                newTableTXN.Columns.Add("Remark", typeof(System.String));
                                // Because ID is the primary key, Rows.Add throws
                                // ConstraintException if an ID already in the table is added
                                // again, and that stops the rest of the file.
                                newTableTXN.PrimaryKey = new DataColumn[] { colTXN0 };

                            }

                            DataRow myRowTXN = dsSource.Tables["TXN"].NewRow();

                            myRowTXN["ID"] = lngRecNo;
                            myRowTXN["COMcode"] = Key1;
                            // At company level, AccountNo is left as DBNull.
                            if (frmMain.CompanyAccLevel == true)
                            {
                                myRowTXN["AccountNo"] = Key2;
                            }

                            myRowTXN["PNcode"] = Col1PNcode;
                            myRowTXN["PNpay_type"] = Col19PNpay_type;
                            myRowTXN["PNtax"] = Col17PNtax;
                            myRowTXN["PNtax_type"] = Col18PNtax_type;
                            myRowTXN["PNname_th"] = Col4PNname_th;
                            myRowTXN["PNname_en"] = Col6PNname_en;
                            myRowTXN["PNaddress1"] = Col7PNaddress1;
                            myRowTXN["PNaddress2"] = Col7PNaddress2;
                            myRowTXN["PNaddress3"] = Col7PNaddress3;
                            myRowTXN["AltWhtName"] = Col8AltWhtName;
                            myRowTXN["AltWhtaddress1"] = Col7AltWhtaddress1;
                            myRowTXN["AltWhtaddress2"] = Col7AltWhtaddress2;
                            myRowTXN["AltWhtaddress3"] = Col7AltWhtaddress3;
                            myRowTXN["PNemail"] = Col6PNemail;
                            myRowTXN["PNfax"] = Col6PNfax;
                            myRowTXN["PNmobile"] = Col6PNmobile;
                            myRowTXN["PNadvice"] = Col14PNadvice;
                            myRowTXN["ProductCode"] = Col2ProductCode;
                            myRowTXN["PNbank"] = Col15PNbank;
                            myRowTXN["PNacc"] = Col16PNacc;
                            myRowTXN["PNcharge"] = Col9PNcharge;
                            myRowTXN["PNlocation"] = Col18PNlocation;
                            myRowTXN["PNdelivery"] = Col18PNdelivery;
                            myRowTXN["PNexchangeDocs"] = Col14PNexchangeDocs;
                            myRowTXN["Remark"] = Col3Remark;

                            // The ID was taken before this increment, so lngRecNo now equals the
                            // number of rows accepted from this file.
                            lngRecNo++;
                            dsSource.Tables["TXN"].Rows.Add(myRowTXN);

                            bolLinePass = false;
                        }
                        Action = "READROW";
                        // Reports the current count and then increments it, so the next record's
                        // first report is one higher.
                        bgwork.ReportProgress(lngRec++);


                    }
                }
            }
            catch (Exception ex)
            {

                string strMessageT = ex.Message;
                // Each failure adds a line such as "C:\in\v.csv => Error : Line No. 3" followed by
                // the exception message. The number is lngRecNo, the count of rows accepted before
                // the failing record.
                strError = strError + csvFilePath + " => Error : Line No. " + lngRecNo + "\n\t" + strMessageT + "\n";
                bolDone = false; ;
            }
            finally
            {
                // Runs on success and on failure, so the row bar always gets a last value one past
                // the final record.
                Action = "READROW";
                bgwork.ReportProgress(lngRec);
            }
            return bolDone;
        }
        
        /// <summary>
        /// Reads a payment CSV. The header is skipped, then each record's amounts, reference,
        /// deduction date, tax id and names are taken by position. The tax id drives a partner
        /// lookup that fills most other columns, a product code is chosen, and the row is added
        /// under the one-time and partner rules. Errors end the file as in ReadVcsv, and the
        /// message also records the field position.
        /// </summary>
        private bool ReadPcsv(string csvFilePath, ref long lngRecNo, int TotalLine)
        {
            int lngRec = 0;
            // Holds the field being processed so the error text can name it. It is set back to 0
            // after each field, so a failure outside the field loop reports Position 0.
            int intField = 0;

            try
            {
                bool bolLinePass = false;

                lngRec = 1;
                // The denominator includes the header record, the same as for vendors.
                denominatorROW = TotalLine;

                System.Text.Encoding encoding;
                switch (strEncodingRead.ToLower())
                {
                    case "ascii":
                        encoding = System.Text.Encoding.ASCII;
                        break;

                    case "unicode":
                        encoding = System.Text.Encoding.Unicode;
                        break;

                    case "utf32":
                        encoding = System.Text.Encoding.UTF32;
                        break;

                    case "utf7":
                        encoding = System.Text.Encoding.UTF7;
                        break;

                    case "utf8":
                        encoding = System.Text.Encoding.UTF8;
                        break;

                    default:
                        try
                        {
                            encoding = System.Text.Encoding.GetEncoding(strEncodingRead);
                        }
                        catch (Exception ex)
                        {
                            string strMessage = ex.Message.ToString();
                            encoding = System.Text.Encoding.Default;
                        }
                        break;
                }

                // Same parser settings as the vendor reader.
                using (TextFieldParser parser = new TextFieldParser(csvFilePath, encoding))
                {
                    parser.TextFieldType = FieldType.Delimited;
                    parser.SetDelimiters(",");
                    parser.HasFieldsEnclosedInQuotes = true;
                    // Skip over header line.
                    parser.ReadFields();
                    while (!parser.EndOfData)
                    {
                        Action = "READROW";
                        bgwork.ReportProgress(lngRec);

                        string Col17PNtax = "";
                        // Parsed again for every record. A non-numeric Key1 throws FormatException
                        // at the first data record, which ends the file with bolDone false.
                        long iBatchNo = Convert.ToInt64(Key1);
                        string pnCode = "";
                        string strPNtax = "";
                        string Col18PNtax_type = "";
                        string Col4PNname_th = "";
                        string Col6PNname_en = "";
                        string Col7PNaddress1 = "";
                        string Col7PNaddress2 = "";
                        string Col7PNaddress3 = "";
                        string Col8AltWhtName = "";
                        string Col7AltWhtaddress1 = "";
                        string Col7AltWhtaddress2 = "";
                        string Col7AltWhtaddress3 = "";
                        string Col14PNadvice = "";
                        string Col6PNemail = "";
                        string Col6PNfax = "";
                        string Col6PNmobile = "";
                        string Col2ProductCode = "";
                        string Col15PNbank = "";
                        string Col16PNacc = "";
                        string strPNcharge = "";
                        string Col18PNlocation = "";
                        string Col18PNdelivery = "";
                        string Col14PNexchangeDocs = "";

                        // The present flags, the totals, the custom reference remark, the payment
                        // type code, the service type and the withholding run and sequence numbers
                        // are not set from the file and stay false, 0 or empty.
                        bool Col5CrtPresent = false;
                        bool Col5InvPresent = false;
                        bool Col5WhtPresent = false;
                        decimal Col5PayAmount = 0;
                        int Col5WhtTotal = 0;
                        decimal Col5WhtTotalAmount = 0;
                        int Col5InvTotal = 0;
                        decimal Col5InvTotalAmount = 0;
                        string Col5CustRef = "";
                        string Col5CustRemark = "";
                        string Col5PaymentTypeCode = "";
                        string Col5ServicesType = "";
                        string Col5WHTRunNo = "";
                        string Col5WHTSeqNo = "";
                        string Col5WHTSignatory = "";
                        string Col5WHTPayType = "";
                        string Col5WHTRemark = "";
                        // DateTime.MinValue is stored when the record has no field 4.
                        DateTime Col5WHTDeductDate = DateTime.MinValue;
                        string Col3Remark = "";
                        string Col5PayType = "";

                        string[] fieldsTXN = parser.ReadFields();
                        int intFileldTXN = 1;
                        foreach (string resultTXN in fieldsTXN)
                        {
                            // Keeps the position visible to the catch block if parsing this field
                            // throws.
                            intField = intFileldTXN;
                            switch (intFileldTXN)
                            {
                                case 3:
                                    Col5CustRef = resultTXN;
                                    break;

                                case 4:
                                    // The deduction date goes through ERA_formatRead. An
                                    // unparseable date throws and ends the whole file.
                                    Col5WHTDeductDate = ERA_formatRead(resultTXN);
                                    break;

                                case 6:
                                    // Fields 6 to 9 all feed PayAmount, and a later positive field
                                    // overwrites an earlier one. For example, 100 in field 6 and
                                    // 250 in field 8 give 250. Convert.ToDecimal throws on an
                                    // empty or non-numeric cell, using the current culture's
                                    // number format.
                                    if (Convert.ToDecimal(resultTXN) > 0)
                                    {
                                        Col5PayAmount = Convert.ToDecimal(resultTXN);
                                    }
                                    break;

                                case 7:
                                    if (Convert.ToDecimal(resultTXN) > 0)
                                    {
                                        Col5PayAmount = Convert.ToDecimal(resultTXN);
                                    }
                                    break;

                                // A positive amount in field 8 also sets the pay type to "E".
                                case 8:
                                    if (Convert.ToDecimal(resultTXN) > 0)
                                    {
                                        Col5PayAmount = Convert.ToDecimal(resultTXN);
                                        if (Col5PayAmount > 0)
                                        {
                                            Col5PayType = "E";
                                        }
                                    }
                                    break;

                                // A positive amount in field 9 sets the pay type to "C". If both
                                // fields 8 and 9 are positive, field 9 wins because it is read
                                // later.
                                case 9:
                                    if (Convert.ToDecimal(resultTXN) > 0)
                                    {
                                        Col5PayAmount = Convert.ToDecimal(resultTXN);
                                        if (Col5PayAmount > 0)
                                        {
                                            Col5PayType = "C";
                                        }
                                    }
                                    break;

                                case 11:
                                    // Only a positive withholding total is kept. Zero or a
                                    // negative value leaves 0.
                                    if (Convert.ToDecimal(resultTXN) > 0)
                                    {
                                        Col5WhtTotalAmount = Convert.ToDecimal(resultTXN);
                                    }
                                    break;

                                // This field is the key for the partner lookup and the acceptance
                                // rule.
                                case 17:
                                    Col17PNtax = resultTXN;
                                    break;

                                case 18:
                                    Col4PNname_th = resultTXN;
                                    break;

                                case 19:
                                    Col6PNname_en = resultTXN;
                                    break;

                                default:

                                    break;
                            }
                            intFileldTXN++;
                            intField = 0;
                        }

                        // Acceptance rule for payments: records with an empty field 17 count for
                        // progress but add no row.
                        if (Col17PNtax != "")
                        {
                            bolLinePass = true;
                        }

                        if (bolLinePass == true)
                        {
                            if (!dsSource.Tables.Contains("TXN"))
                            {
                                DataTable newTableTXN = dsSource.Tables.Add("TXN");
                                DataColumn colTXN0 = newTableTXN.Columns.Add("ID", typeof(System.Int32));
                                newTableTXN.Columns.Add("BatchNo", typeof(System.Int64));
                                newTableTXN.Columns.Add("ProductCode", typeof(System.String));
                                newTableTXN.Columns.Add("PNcode", typeof(System.String));
                                newTableTXN.Columns.Add("PNtax", typeof(System.String));
                                newTableTXN.Columns.Add("PNtax_type", typeof(System.String));
                                newTableTXN.Columns.Add("PNname_th", typeof(System.String));
                                newTableTXN.Columns.Add("PNname_en", typeof(System.String));
                                newTableTXN.Columns.Add("PNaddress1", typeof(System.String));
                                newTableTXN.Columns.Add("PNaddress2", typeof(System.String));
                                newTableTXN.Columns.Add("PNaddress3", typeof(System.String));
                                newTableTXN.Columns.Add("AltWhtName", typeof(System.String));
                                newTableTXN.Columns.Add("AltWhtaddress1", typeof(System.String));
                                newTableTXN.Columns.Add("AltWhtaddress2", typeof(System.String));
                                newTableTXN.Columns.Add("AltWhtaddress3", typeof(System.String));
                                newTableTXN.Columns.Add("PNemail", typeof(System.String));
                                newTableTXN.Columns.Add("PNfax", typeof(System.String));
                                newTableTXN.Columns.Add("PNmobile", typeof(System.String));
                                newTableTXN.Columns.Add("PNadvice", typeof(System.String));
                                newTableTXN.Columns.Add("PNbank", typeof(System.String));
                                newTableTXN.Columns.Add("PNacc", typeof(System.String));
                                newTableTXN.Columns.Add("PNcharge", typeof(System.String));
                                newTableTXN.Columns.Add("PNlocation", typeof(System.String));
                                newTableTXN.Columns.Add("PNdelivery", typeof(System.String));
                                newTableTXN.Columns.Add("PNexchangeDocs", typeof(System.String));
                                newTableTXN.Columns.Add("CrtPresent", typeof(System.Boolean));
                                newTableTXN.Columns.Add("InvPresent", typeof(System.Boolean));
                                newTableTXN.Columns.Add("WhtPresent", typeof(System.Boolean));
                                newTableTXN.Columns.Add("PayAmount", typeof(System.Decimal));
                                newTableTXN.Columns.Add("WhtTotal", typeof(System.Int32));
                                newTableTXN.Columns.Add("WhtTotalAmount", typeof(System.Decimal));
                                newTableTXN.Columns.Add("InvTotal", typeof(System.Int32));
                                newTableTXN.Columns.Add("InvTotalAmount", typeof(System.Decimal));
                                newTableTXN.Columns.Add("CustRef", typeof(System.String));
                                newTableTXN.Columns.Add("CustRemark", typeof(System.String));
                                newTableTXN.Columns.Add("PaymentTypeCode", typeof(System.String));
                                newTableTXN.Columns.Add("ServicesType", typeof(System.String));
                                newTableTXN.Columns.Add("WHTRunNo", typeof(System.String));
                                newTableTXN.Columns.Add("WHTSeqNo", typeof(System.String));
                                newTableTXN.Columns.Add("WHTSignatory", typeof(System.String));
                                newTableTXN.Columns.Add("WHTPayType", typeof(System.String));
                                newTableTXN.Columns.Add("WHTRemark", typeof(System.String));
                                newTableTXN.Columns.Add("WHTDeductDate", typeof(System.DateTime));
                                newTableTXN.Columns.Add("Remark", typeof(System.String));
                                newTableTXN.Columns.Add("Pay_Type", typeof(System.String));

                                newTableTXN.PrimaryKey = new DataColumn[] { colTXN0 };

                            }

                            // The row is built now, but it is added only if the checks below pass.
                            DataRow myRowTXN = dsSource.Tables["TXN"].NewRow();

                            if (Col17PNtax != "")
                            {
                                // Chooses the lookup by level. Company level uses
                                // frmMain.CompanyCode and the tax id. Account level also passes
                                // Key2.
                                if (frmMain.CompanyAccLevel == false)
                                {
                                    blPARTNER blPartner = new blPARTNER();
                                    DataTable dt2;
                                    dt2 = new DataTable();
                                    dt2 = blPartner.SelectByPk(frmMain.CompanyCode, Col17PNtax);
                                    // Only the first matching row is used. Each partner column
                                    // replaces the local value only when it is not DBNull, so the
                                    // partner names override the names from the CSV, and
                                    // PNpay_type overrides the pay type taken from fields 8 and 9.
                                    if (dt2.Rows.Count > 0)
                                    {
                                        DataRow dr2 = dt2.Rows[0];
                                        if (dr2["PNcode"] != System.DBNull.Value) { pnCode = dr2["PNcode"].ToString(); }
                                        if (dr2["PNpay_type"] != System.DBNull.Value) { Col5PayType = dr2["PNpay_type"].ToString(); }
                                        if (dr2["PNtax"] != System.DBNull.Value) { strPNtax = dr2["PNtax"].ToString(); }
                                        if (dr2["PNtax_type"] != System.DBNull.Value) { Col18PNtax_type = dr2["PNtax_type"].ToString(); }
                                        if (dr2["PNname_th"] != System.DBNull.Value) { Col4PNname_th = dr2["PNname_th"].ToString(); }
                                        if (dr2["PNname_en"] != System.DBNull.Value) { Col6PNname_en = dr2["PNname_en"].ToString(); }
                                        if (dr2["PNaddress1"] != System.DBNull.Value) { Col7PNaddress1 = dr2["PNaddress1"].ToString(); }
                                        if (dr2["PNaddress2"] != System.DBNull.Value) { Col7PNaddress2 = dr2["PNaddress2"].ToString(); }
                                        if (dr2["PNaddress3"] != System.DBNull.Value) { Col7PNaddress3 = dr2["PNaddress3"].ToString(); }
                                        if (dr2["AltWhtName"] != System.DBNull.Value) { Col8AltWhtName = dr2["AltWhtName"].ToString(); }
                                        if (dr2["AltWhtaddress1"] != System.DBNull.Value) { Col7AltWhtaddress1 = dr2["AltWhtaddress1"].ToString(); }
                                        if (dr2["AltWhtaddress2"] != System.DBNull.Value) { Col7AltWhtaddress2 = dr2["AltWhtaddress2"].ToString(); }
                                        if (dr2["AltWhtaddress3"] != System.DBNull.Value) { Col7AltWhtaddress3 = dr2["AltWhtaddress3"].ToString(); }
                                        if (dr2["PNemail"] != System.DBNull.Value) { Col6PNemail = dr2["PNemail"].ToString(); }
                                        if (dr2["PNfax"] != System.DBNull.Value) { Col6PNfax = dr2["PNfax"].ToString(); }
                                        if (dr2["PNmobile"] != System.DBNull.Value) { Col6PNmobile = dr2["PNmobile"].ToString(); }
                                        if (dr2["PNadvice"] != System.DBNull.Value) { Col14PNadvice = dr2["PNadvice"].ToString(); }
                                        if (dr2["ProductCode"] != System.DBNull.Value) { Col2ProductCode = dr2["ProductCode"].ToString(); }
                                        if (dr2["PNbank"] != System.DBNull.Value) { Col15PNbank = dr2["PNbank"].ToString(); }
                                        if (dr2["PNacc"] != System.DBNull.Value) { Col16PNacc = dr2["PNacc"].ToString(); }
                                        if (dr2["PNcharge"] != System.DBNull.Value) { strPNcharge = dr2["PNcharge"].ToString(); }
                                        if (dr2["PNlocation"] != System.DBNull.Value) { Col18PNlocation = dr2["PNlocation"].ToString(); }
                                        if (dr2["PNdelivery"] != System.DBNull.Value) { Col18PNdelivery = dr2["PNdelivery"].ToString(); }
                                        if (dr2["PNexchangeDocs"] != System.DBNull.Value) { Col14PNexchangeDocs = dr2["PNexchangeDocs"].ToString(); }
                                        if (dr2["Remark"] != System.DBNull.Value) { Col3Remark = dr2["Remark"].ToString(); }
                                    }
                                    else
                                    {
                                        // No partner was found. The tax value moves into pnCode
                                        // and field 17 is cleared. The CSV names are kept and
                                        // everything else is blanked, including the pay type,
                                        // which sends the record down the non-"E" product path.
                                        pnCode = Col17PNtax;
                                        Col17PNtax = "";
                                        strPNtax = "";
                                        Col18PNtax_type = "";
                                        Col7PNaddress1 = "";
                                        Col7PNaddress2 = "";
                                        Col7PNaddress3 = "";
                                        Col8AltWhtName = "";
                                        Col7AltWhtaddress1 = "";
                                        Col7AltWhtaddress2 = "";
                                        Col7AltWhtaddress3 = "";
                                        Col6PNemail = "";
                                        Col6PNfax = "";
                                        Col6PNmobile = "";
                                        Col14PNadvice = "";
                                        Col2ProductCode = "";
                                        Col15PNbank = "";
                                        Col16PNacc = "";
                                        strPNcharge = "";
                                        Col18PNlocation = "";
                                        Col18PNdelivery = "";
                                        Col14PNexchangeDocs = "";
                                        Col3Remark = "";
                                        Col5PayType = "";
                                    }
                                }
                                else
                                {
                                    blPARTNERAccLevel blPartnerAccLevel = new blPARTNERAccLevel();
                                    DataTable dt2;
                                    dt2 = new DataTable();
                                    // The account-level lookup follows the same rules as the
                                    // company-level one, with Key2 narrowing it to one account.
                                    dt2 = blPartnerAccLevel.SelectByPk(frmMain.CompanyCode, Key2, Col17PNtax);
                                    if (dt2.Rows.Count > 0)
                                    {
                                        DataRow dr2 = dt2.Rows[0];
                                        if (dr2["PNcode"] != System.DBNull.Value) { pnCode = dr2["PNcode"].ToString(); }
                                        if (dr2["PNpay_type"] != System.DBNull.Value) { Col5PayType = dr2["PNpay_type"].ToString(); }
                                        if (dr2["PNtax"] != System.DBNull.Value) { strPNtax = dr2["PNtax"].ToString(); }
                                        if (dr2["PNtax_type"] != System.DBNull.Value) { Col18PNtax_type = dr2["PNtax_type"].ToString(); }
                                        if (dr2["PNname_th"] != System.DBNull.Value) { Col4PNname_th = dr2["PNname_th"].ToString(); }
                                        if (dr2["PNname_en"] != System.DBNull.Value) { Col6PNname_en = dr2["PNname_en"].ToString(); }
                                        if (dr2["PNaddress1"] != System.DBNull.Value) { Col7PNaddress1 = dr2["PNaddress1"].ToString(); }
                                        if (dr2["PNaddress2"] != System.DBNull.Value) { Col7PNaddress2 = dr2["PNaddress2"].ToString(); }
                                        if (dr2["PNaddress3"] != System.DBNull.Value) { Col7PNaddress3 = dr2["PNaddress3"].ToString(); }
                                        if (dr2["AltWhtName"] != System.DBNull.Value) { Col8AltWhtName = dr2["AltWhtName"].ToString(); }
                                        if (dr2["AltWhtaddress1"] != System.DBNull.Value) { Col7AltWhtaddress1 = dr2["AltWhtaddress1"].ToString(); }
                                        if (dr2["AltWhtaddress2"] != System.DBNull.Value) { Col7AltWhtaddress2 = dr2["AltWhtaddress2"].ToString(); }
                                        if (dr2["AltWhtaddress3"] != System.DBNull.Value) { Col7AltWhtaddress3 = dr2["AltWhtaddress3"].ToString(); }

                                        if (dr2["PNemail"] != System.DBNull.Value) { Col6PNemail = dr2["PNemail"].ToString(); }
                                        if (dr2["PNfax"] != System.DBNull.Value) { Col6PNfax = dr2["PNfax"].ToString(); }
                                        if (dr2["PNmobile"] != System.DBNull.Value) { Col6PNmobile = dr2["PNmobile"].ToString(); }
                                        if (dr2["PNadvice"] != System.DBNull.Value) { Col14PNadvice = dr2["PNadvice"].ToString(); }
                                        if (dr2["ProductCode"] != System.DBNull.Value) { Col2ProductCode = dr2["ProductCode"].ToString(); }
                                        if (dr2["PNbank"] != System.DBNull.Value) { Col15PNbank = dr2["PNbank"].ToString(); }
                                        if (dr2["PNacc"] != System.DBNull.Value) { Col16PNacc = dr2["PNacc"].ToString(); }
                                        if (dr2["PNcharge"] != System.DBNull.Value) { strPNcharge = dr2["PNcharge"].ToString(); }
                                        if (dr2["PNlocation"] != System.DBNull.Value) { Col18PNlocation = dr2["PNlocation"].ToString(); }
                                        if (dr2["PNdelivery"] != System.DBNull.Value) { Col18PNdelivery = dr2["PNdelivery"].ToString(); }
                                        if (dr2["PNexchangeDocs"] != System.DBNull.Value) { Col14PNexchangeDocs = dr2["PNexchangeDocs"].ToString(); }
                                        if (dr2["Remark"] != System.DBNull.Value) { Col3Remark = dr2["Remark"].ToString(); }
                                    }
                                    else
                                    {

                                        // Same not-found handling as at company level: the tax
                                        // value becomes pnCode and the field 17 value is cleared.
                                        pnCode = Col17PNtax;
                                        Col17PNtax = "";
                                        strPNtax = "";
                                        Col18PNtax_type = "";
                                        Col7PNaddress1 = "";
                                        Col7PNaddress2 = "";
                                        Col7PNaddress3 = "";
                                        Col8AltWhtName = "";
                                        Col7AltWhtaddress1 = "";
                                        Col7AltWhtaddress2 = "";
                                        Col7AltWhtaddress3 = "";
                                        Col6PNemail = "";
                                        Col6PNfax = "";
                                        Col6PNmobile = "";
                                        Col14PNadvice = "";
                                        Col2ProductCode = "";
                                        Col15PNbank = "";
                                        Col16PNacc = "";
                                        strPNcharge = "";
                                        Col18PNlocation = "";
                                        Col18PNdelivery = "";
                                        Col14PNexchangeDocs = "";
                                        Col3Remark = "";
                                        Col5PayType = "";
                                    }
                                }
                            }

                            // Pay type "E", in any letter case, clears the delivery columns and
                            // picks the product code from the bank. "014" and other non-empty
                            // banks call SetProductCode as "E" with true or false, and "111" uses
                            // "PPY". With no bank, SetProductCode is called as "C" with the
                            // location, which was just cleared to empty.
                            if (Col5PayType.ToUpper() == "E")
                            {
                                Col18PNlocation = "";
                                Col18PNdelivery = "";
                                Col14PNexchangeDocs = "";
                                if (!string.IsNullOrEmpty(Col15PNbank))
                                {
                                    //Bank Transfer
                                    if (Col15PNbank == "014")
                                    {
                                        //same bank
                                        Col2ProductCode = ClassCommon.SetProductCode(frmMain.CompanyNo, Key2, "E", true, "", Col5PayAmount);
                                    }
                                    else if (Col15PNbank == "111")
                                    {
                                        //Pay to your account
                                        Col2ProductCode = "PPY";
                                    }
                                    else
                                    {
                                        Col2ProductCode = ClassCommon.SetProductCode(frmMain.CompanyNo, Key2, "E", false, "", Col5PayAmount);
                                    }
                                }
                                else
                                {
                                    Col2ProductCode = ClassCommon.SetProductCode(frmMain.CompanyNo, Key2, "C", false, Col18PNlocation, Col5PayAmount);
                                }

                            }
                            else
                            {
                                // Any other pay type, including empty, drops the bank and account
                                // and asks SetProductCode for a "C" code using the partner
                                // location.
                                Col15PNbank = "";
                                Col16PNacc = "";

                                Col2ProductCode = ClassCommon.SetProductCode(frmMain.CompanyNo, Key2, "C", true, Col18PNlocation, Col5PayAmount);
                            }


                            // A row is only filled when a partner code exists or
                            // frmMain.Company1TimeTxn is set. The signatory is "B", or "C" when
                            // the product code is "CCP", and the withholding pay type is always
                            // "3".
                            if (pnCode != "" || frmMain.Company1TimeTxn == true)
                            {
                                Col5WHTSignatory = "B";
                                if (Col2ProductCode == "CCP")
                                {
                                    Col5WHTSignatory = "C";
                                }
                                Col5WHTPayType = "3";

                                myRowTXN["ID"] = lngRecNo;
                                myRowTXN["BatchNo"] = iBatchNo;
                                myRowTXN["ProductCode"] = Col2ProductCode;
                                // "ONE TIME" is written only when pnCode is empty. That happens
                                // when a partner was found but its PNcode was DBNull or empty. An
                                // unknown tax id instead carries that id in pnCode.
                                if (pnCode != "")
                                {
                                    myRowTXN["PNcode"] = pnCode;
                                }
                                else
                                {
                                    myRowTXN["PNcode"] = "ONE TIME";
                                }

                                myRowTXN["PNtax"] = strPNtax;
                                myRowTXN["PNtax_type"] = Col18PNtax_type;
                                myRowTXN["PNname_th"] = Col4PNname_th;
                                myRowTXN["PNname_en"] = Col6PNname_en;
                                myRowTXN["PNaddress1"] = Col7PNaddress1;
                                myRowTXN["PNaddress2"] = Col7PNaddress2;
                                myRowTXN["PNaddress3"] = Col7PNaddress3;
                                myRowTXN["AltWhtName"] = Col8AltWhtName;
                                myRowTXN["AltWhtaddress1"] = Col7AltWhtaddress1;
                                myRowTXN["AltWhtaddress2"] = Col7AltWhtaddress2;
                                myRowTXN["AltWhtaddress3"] = Col7AltWhtaddress3;
                                myRowTXN["PNemail"] = Col6PNemail;
                                myRowTXN["PNfax"] = Col6PNfax;
                                myRowTXN["PNmobile"] = Col6PNmobile;
                                myRowTXN["PNadvice"] = Col14PNadvice;
                                myRowTXN["PNbank"] = Col15PNbank;
                                myRowTXN["PNacc"] = Col16PNacc;
                                myRowTXN["PNcharge"] = strPNcharge;
                                myRowTXN["PNlocation"] = Col18PNlocation;
                                myRowTXN["PNdelivery"] = Col18PNdelivery;
                                myRowTXN["PNexchangeDocs"] = Col14PNexchangeDocs;
                                myRowTXN["CrtPresent"] = Col5CrtPresent;
                                myRowTXN["InvPresent"] = Col5InvPresent;
                                myRowTXN["WhtPresent"] = Col5WhtPresent;
                                myRowTXN["PayAmount"] = Col5PayAmount;
                                myRowTXN["WhtTotal"] = Col5WhtTotal;
                                myRowTXN["WhtTotalAmount"] = Col5WhtTotalAmount;
                                myRowTXN["InvTotal"] = Col5InvTotal;
                                myRowTXN["InvTotalAmount"] = Col5InvTotalAmount;
                                myRowTXN["CustRef"] = Col5CustRef;
                                myRowTXN["CustRemark"] = Col5CustRemark;
                                myRowTXN["PaymentTypeCode"] = Col5PaymentTypeCode;
                                myRowTXN["ServicesType"] = Col5ServicesType;
                                myRowTXN["WHTRunNo"] = Col5WHTRunNo;
                                myRowTXN["WHTSeqNo"] = Col5WHTSeqNo;
                                myRowTXN["WHTSignatory"] = Col5WHTSignatory;
                                myRowTXN["WHTPayType"] = Col5WHTPayType;
                                myRowTXN["WHTRemark"] = Col5WHTRemark;
                                myRowTXN["WHTDeductDate"] = Col5WHTDeductDate;
                                myRowTXN["Remark"] = Col3Remark;
                                myRowTXN["Pay_Type"] = Col5PayType;

                                // Without one-time transactions, a row is added only when field 17
                                // is still set, which means a partner was found. With them, every
                                // filled row is added, including ones for unknown tax ids.
                                if (frmMain.Company1TimeTxn == false)
                                {
                                    if (Col17PNtax != "")
                                    {
                                        // As with vendors, the ID was taken before this increment,
                                        // and a repeated ID in the table makes Rows.Add throw.
                                        lngRecNo++;
                                        dsSource.Tables["TXN"].Rows.Add(myRowTXN);
                                    }
                                }
                                else
                                {
                                    lngRecNo++;
                                    dsSource.Tables["TXN"].Rows.Add(myRowTXN);
                                }

                                bolLinePass = false;
                            }
                        }
                        Action = "READROW";
                        // Post-increment: the current count is reported, then it is raised for the
                        // next record.
                        bgwork.ReportProgress(lngRec++);
                    }
                }
            }
            catch (Exception ex)
            {

                string strMessageT = ex.Message;
                // The text adds the failing field position to the vendor format, for example "Line
                // No. 3" followed by "Position 6" when the amount in field 6 could not be
                // converted.
                strError = strError + csvFilePath + " => Error : Line No. " + lngRecNo + "\n\t, Position " + intField + "\t" + strMessageT + "\n";
                bolDone = false; ;
            }
            finally
            {
                // The final row report is sent on both success and failure.
                Action = "READROW";
                bgwork.ReportProgress(lngRec);
            }
            return bolDone;
        }
        /// <summary>
        /// Returns a trimmed slice of rLength characters starting at the 1-based rPosition, or an
        /// empty string when the line is shorter than rPosition. For a 10-character line, position
        /// 3 and length 5 return characters 3 to 7.
        /// </summary>
        private string GetStringAt(String rLine, Int32 rPosition, Int32 rLength)
        {
            String rString = "";
            if (rLine.Length >= rPosition)
            {
                if (rLine.Length >= rPosition + rLength)
                {
                    rString = rLine.Substring(rPosition - 1, rLength);
                }
                else if (rLine.Length == (rPosition + (rLength - 1)))
                {
                    rString = rLine.Substring(rPosition - 1, rLength);
                }
                else
                {
                    rString = rLine.Substring(rPosition - 1, (rLine.Length - rPosition));
                }
            }
            return rString.Trim();
        }


        /// <summary>
        /// Counts every record, header included, with the chosen encoding, and sets strFormat from
        /// the number of fields in each record, so the last record decides. A missing file returns
        /// 0 and leaves strFormat untouched. Exceptions are swallowed, returning the count reached
        /// so far.
        /// </summary>
        private int CountLineCSV(string strFile, string strEncodingRead, ref string strFormat)
        {
            int lngRec = 0;
            if (File.Exists(strFile) && strFile != "")
            {
                try
                {
                    System.Text.Encoding encoding;
                    // These are the same encoding rules the readers use, so the count and the
                    // format match what the readers will see.
                    switch (strEncodingRead.ToLower())
                    {
                        case "ascii":
                            encoding = System.Text.Encoding.ASCII;
                            break;

                        case "unicode":
                            encoding = System.Text.Encoding.Unicode;
                            break;

                        case "utf32":
                            encoding = System.Text.Encoding.UTF32;
                            break;

                        case "utf7":
                            encoding = System.Text.Encoding.UTF7;
                            break;

                        case "utf8":
                            encoding = System.Text.Encoding.UTF8;
                            break;

                        default:
                            try
                            {
                                encoding = System.Text.Encoding.GetEncoding(strEncodingRead);
                            }
                            catch (Exception ex)
                            {
                                string strMessage = ex.Message.ToString();
                                encoding = System.Text.Encoding.Default;
                            }
                            break;
                    }

                    try
                    {
                        using (TextFieldParser parser = new TextFieldParser(strFile, encoding))
                        {
                            parser.TextFieldType = FieldType.Delimited;
                            parser.SetDelimiters(",");
                            parser.HasFieldsEnclosedInQuotes = true;

                            while (!parser.EndOfData)
                            {
                                string[] fieldsTXN = parser.ReadFields();
                                // The counter starts at 1 and rises once per field, so after the
                                // loop it is one more than the field count.
                                int intFileldTXN = 1;
                                foreach (string resultTXN in fieldsTXN)
                                {
                                    switch (intFileldTXN)
                                    {
                                        case 1:
                                            ClassCommon.FillZeroLeft(6, resultTXN);
                                            break;

                                        default:
                                            break;
                                    }
                                    intFileldTXN++;
                                }
                                // A record with 24 fields leaves the counter at 25, which means
                                // VENDOR. A record with 21 fields leaves it at 22, which means
                                // PAYMENT. Any other count clears the format, so a file whose last
                                // record has a different length is not read.
                                if (intFileldTXN == 25)
                                {
                                    strFormat = "VENDOR";
                                }
                                else if (intFileldTXN == 22)
                                {
                                    strFormat = "PAYMENT";
                                }
                                else
                                {
                                    strFormat = "";
                                }

                                // The header counts too, so a header plus 3 data records returns
                                // 4.
                                lngRec++;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        string strMessage = ex.Message;
                    }


                }
                catch (Exception ex)
                {
                    string strMessageE = ex.Message;
                }
            }

            return lngRec;
        }
        /// <summary>
        /// Counts lines of a text file by calling ReadLine until it returns null, using the same
        /// encoding rules as CountLineCSV. A missing file returns 0, and exceptions are swallowed.
        /// </summary>
        private int CountLineTXT(string strFile, string strEncodingRead)
        {
            int lngRec = 0;
            if (File.Exists(strFile) && strFile != "")
            {
                try
                {
                    // FileMode.Open throws when the file is missing. The outer catch turns that
                    // into a return of the count so far.
                    FileStream fileStreamTxt = new FileStream(strFile, FileMode.Open);
                    StreamReader sr;

                    switch (strEncodingRead.ToLower())
                    {
                        case "ascii":
                            sr = new StreamReader(fileStreamTxt, System.Text.Encoding.ASCII);
                            break;

                        case "unicode":
                            sr = new StreamReader(fileStreamTxt, System.Text.Encoding.Unicode);
                            break;

                        case "utf32":
                            sr = new StreamReader(fileStreamTxt, System.Text.Encoding.UTF32);
                            break;

                        case "utf7":
                            sr = new StreamReader(fileStreamTxt, System.Text.Encoding.UTF7);
                            break;

                        case "utf8":
                            sr = new StreamReader(fileStreamTxt, System.Text.Encoding.UTF8);
                            break;

                        default:
                            try
                            {
                                System.Text.Encoding encoding;
                                encoding = System.Text.Encoding.GetEncoding(strEncodingRead);

                                sr = new StreamReader(fileStreamTxt, encoding);
                            }
                            catch (Exception ex)
                            {
                                string strMessage = ex.Message.ToString();
                                sr = new StreamReader(fileStreamTxt, System.Text.Encoding.Default);
                            }
                            break;
                    }

                    try
                    {
                        String line;
                        line = "";
                        do
                        {
                            line = sr.ReadLine();
                            lngRec++;

                        }
                        while (line != null);

                        sr.Close();
                        fileStreamTxt.Close();
                    }
                    catch (Exception ex)
                    {
                        string strMessage = ex.Message;
                    }


                }
                catch (Exception ex)
                {
                    string strMessageE = ex.Message;
                }
            }

            return lngRec;
        }

        /// <summary>
        /// Returns false for null and DateTime values, and true for the listed numeric types and
        /// Boolean. Anything else is tested by Double.Parse on its text in the current culture, so
        /// "07" gives true and "Mar" gives false. ERA_formatRead uses it to decide whether a month
        /// needs converting to a name.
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
        /// Releases a COM object through Marshal.ReleaseComObject and shows a message box if the
        /// release throws. GC.Collect runs in both cases.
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
       

        /// <summary>
        /// Turns a day/month/year text into a DateTime. A numeric month is replaced by its month
        /// name from frmMain.cultureERA, the text is parsed with Convert.ToDateTime, and then the
        /// year is shifted by frmMain.DiffERA when frmMain.ERA shows the year is in the other era.
        /// A text that cannot be parsed throws FormatException.
        /// </summary>
        private DateTime ERA_formatRead(string yourDate)
        {
            CultureInfo culture = new CultureInfo("en-US");
            CultureInfo culture2 = new CultureInfo("th-TH");

            string strConvert = "";
            DateTimeFormatInfo dtfi = frmMain.cultureERA.DateTimeFormat;

            int itemcount = 0;
            // Only the first three parts are kept. A text without slashes becomes just its first
            // part, which then has to parse on its own.
            string[] itemsDate = yourDate.Split(new char[] { '/' });
            foreach (string r in itemsDate)
            {
                itemcount++;
                if (itemcount == 1)
                {
                    strConvert = r;
                }
                if (itemcount == 2)
                {
                    // A month such as "3" becomes its name in frmMain.cultureERA. A month that is
                    // already text is kept as it is.
                    if (IsNumeric(r) == true)
                    {
                        strConvert = strConvert + "/" + dtfi.GetMonthName(int.Parse(r));
                    }
                    else
                    {
                        strConvert = strConvert + "/" + r;
                    }
                }
                if (itemcount == 3)
                {
                    strConvert = strConvert + "/" + r;
                }
            }

            // The parse uses the current thread culture, so the month name from cultureERA must be
            // a form that culture can read.
            DateTime newDate = Convert.ToDateTime(string.Format("{0:dd/MM/yyyy}", strConvert, culture));

            int diff = 0;

            // In the "A.D." setting, a parsed year more than 500 above the current Gregorian year
            // is taken as the other era and reduced by frmMain.DiffERA.
            if (frmMain.ERA == "A.D.")
            {
                string strYearNow = DateTime.Now.ToString("yyyy", CultureInfo.InvariantCulture);
                int intYearNow = Convert.ToInt16(strYearNow);
                DateTime readDate = Convert.ToDateTime(string.Format("{0:dd/MM/yyyy}", strConvert, culture));
                diff = readDate.Year - intYearNow;
                if (diff > 500)
                {
                    newDate = readDate.AddYears(-frmMain.DiffERA);
                }
            }
            else if (frmMain.ERA == "B.E.")
            {
                // The th-TH culture uses the Thai Buddhist calendar, so this is the current year
                // in that calendar. A parsed year less than 500 below it is raised by
                // frmMain.DiffERA.
                string strYearNow = DateTime.Now.ToString("yyyy", culture2);
                int intYearNow = Convert.ToInt16(strYearNow);
                DateTime readDate = Convert.ToDateTime(string.Format("{0:dd/MM/yyyy}", strConvert, culture));
                diff = intYearNow - readDate.Year;
                if (diff < 500)
                {
                    newDate = readDate.AddYears(frmMain.DiffERA);
                }
            }


            // Outside the two ERA settings, the date is returned exactly as parsed.
            return newDate;
        }
    }
}
