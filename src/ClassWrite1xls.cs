using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Globalization;

using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace EldaNex
{
    /// <summary>
    /// Writes one table of dsSource to an Excel file on a BackgroundWorker, in the format that
    /// strExcelFx names. "webui" (the vendor Report) writes a real .xls, the Excel 97-2003 (BIFF8)
    /// format, with NPOI. "office" (the balance-sheet export) writes an .xlsx workbook with EPPlus,
    /// the same file ClassWrite1xlsx writes. The caller sets dsSource, strTableName, strFileName
    /// and strExcelFx, hooks the public progress bar, label and buttons to its form, then calls
    /// bgwork.RunWorkerAsync. The sheet has one header row with the column names, then one row per
    /// record, with numbers as numbers and dates as dates.
    /// </summary>
    class ClassWrite1xls
    {
        /// <summary>
        /// The most rows and columns an .xls sheet holds, the header row included.
        /// </summary>
        internal const int MaxRowsXls = 65536;
        internal const int MaxColumnsXls = 256;
        /// <summary>
        /// The most characters an Excel cell holds. Longer text is cut to this length.
        /// </summary>
        internal const int MaxTextXls = 32767;

        private string strError = "";
        public DataSet dsSource = new DataSet("DataSetName");
        public string strTableName = "";
        public string strFileName = "";
        /// <summary>
        /// "webui" for .xls, "office" for .xlsx. When the file name ends in .xls or .xlsx that
        /// disagrees with it (a name typed with "All Files" chosen in the save dialog), the
        /// extension wins, so the file always opens as what its name says. Any other value goes by
        /// the extension alone, and a name with neither extension gets .xlsx content.
        /// </summary>
        public string strExcelFx = "";

        DateTime startTime = DateTime.Now;
        DateTime endTime = DateTime.Now;
        public System.ComponentModel.BackgroundWorker bgwork = new System.ComponentModel.BackgroundWorker();
        public System.Windows.Forms.ProgressBar senderProgressBar = new System.Windows.Forms.ProgressBar();
        public System.Windows.Forms.Label senderCount = new System.Windows.Forms.Label();
        public System.Windows.Forms.Button senderOK = new System.Windows.Forms.Button();
        public System.Windows.Forms.Button senderCancel = new System.Windows.Forms.Button();
        /// <summary>
        /// numerator stays 0. denominator holds the number of rows to write once WriteXLS has
        /// found the table. The ProgressChanged handler uses both as the progress bar's range.
        /// </summary>
        public int numerator;
        public int denominator;
        /// <summary>
        /// Set by DoWork and WriteXLS. RunWorkerCompleted reads it to choose between the error
        /// message and the "Close" state. The caller reads it straight after RunWorkerAsync, when
        /// it is still false.
        /// </summary>
        public bool bolDone;

        /// <summary>
        /// The buttons start disabled and stay that way until the worker completes. Progress is
        /// enabled so that the row-by-row ReportProgress calls reach the UI.
        /// </summary>
        public ClassWrite1xls()
        {
            senderOK.Enabled = false;
            senderCancel.Enabled = false;

            numerator = 0;
            denominator = 100;
            bgwork.WorkerReportsProgress = true;
            bgwork.DoWork += new System.ComponentModel.DoWorkEventHandler(bgwork_DoWork);
            bgwork.ProgressChanged +=
                new System.ComponentModel.ProgressChangedEventHandler(bgwork_ProgressChanged);
            bgwork.RunWorkerCompleted +=
                new System.ComponentModel.RunWorkerCompletedEventHandler(bgwork_RunWorkerCompleted);

            senderCount.Text = "";
        }

        /// <summary>
        /// Runs on the UI thread after DoWork ends. On failure it shows strError, which WriteXLS
        /// filled, and leaves only Cancel enabled. On success Cancel becomes "Close"; OK stays
        /// disabled, because the file is already written.
        /// </summary>
        void bgwork_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            System.Threading.Thread.Sleep(10);

            if (!bolDone)
            {
                senderOK.Enabled = false;
                senderCancel.Enabled = true;

                MessageBox.Show(strError, "Write Excel", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                senderOK.Enabled = false;
                senderCancel.Enabled = true;
                senderCancel.Text = "Close";
            }
        }

        /// <summary>
        /// Each ReportProgress call from WriteXLS arrives here. e.ProgressPercentage carries the
        /// number of rows written so far, not a percentage. The last call, from the finally block,
        /// carries denominator.
        /// </summary>
        void bgwork_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            endTime = DateTime.Now;
            senderOK.Enabled = false;
            senderCancel.Enabled = false;

            // The controls only have a handle once their form is shown. Without one (a caller that
            // never shows them) there is nothing to draw, and BeginInvoke would throw.
            if (senderProgressBar.IsHandleCreated)
            {
                senderProgressBar.BeginInvoke((Action)(() =>
                {
                    // Once the bar is full, a later report only resets the range when numerator
                    // is 0. Otherwise the bar is pinned at Maximum.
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
                        senderProgressBar.Step = 1;
                        senderProgressBar.Minimum = numerator;
                        senderProgressBar.Maximum = denominator;
                        // A count outside numerator to denominator makes the Value setter throw,
                        // and the catch falls back to 0 so a bad report never stops the write.
                        if (numerator > denominator)
                        {
                            senderProgressBar.Value = denominator;
                        }
                        else
                        {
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
            }
            if (senderCount.IsHandleCreated)
            {
                senderCount.BeginInvoke((Action)(() =>
                {
                    // Example: with strTableName "Table1", 120 rows written of 300, the label
                    // shows "[Table1] 120 of 300 Rows.".
                    senderCount.Text = "[" + strTableName + "] " + string.Format("{0:#,##0}", e.ProgressPercentage) + " of " + string.Format("{0:#,##0}", denominator) + " Rows.";
                }));
            }
            TimeSpan totalTime = endTime.Subtract(startTime);
        }

        /// <summary>
        /// Runs on the worker thread. Only the bool is stored here; WriteXLS catches its own
        /// errors.
        /// </summary>
        void bgwork_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            startTime = DateTime.Now;
            bolDone = false;
            bolDone = WriteXLS();
        }

        /// <summary>
        /// Writes dsSource.Tables[strTableName] to strFileName, as .xls or .xlsx (see strExcelFx),
        /// replacing any file of that name. Returns true once the file is saved. On failure it
        /// stores the message in strError and returns false; a file that existed before is then
        /// left as it was.
        /// </summary>
        public bool WriteXLS()
        {
            bool functionReturnValue = false;
            strError = "";

            numerator = 0;
            denominator = 0;
            try
            {
                DataTable dt = ClassWrite1xlsx.SourceTable(dsSource, strTableName);
                denominator = dt.Rows.Count;
                bgwork.ReportProgress(0);

                if (IsBiff(strExcelFx, strFileName))
                {
                    SaveXls(dt, strFileName, ReportRows);
                }
                else
                {
                    ClassWrite1xlsx.SaveXlsx(dt, strFileName, ReportRows);
                }

                functionReturnValue = true;
                bolDone = true;
            }
            catch (Exception ex)
            {
                strError = strFileName + " => " + ex.Message;
                bolDone = false;
            }
            finally
            {
                // Always runs, even after a failure, so the bar and label end on the full count.
                bgwork.ReportProgress(denominator);
            }
            return functionReturnValue;
        }

        /// <summary>
        /// Reports about a hundred times over the whole table rather than on every row, so a
        /// large table does not flood the form with updates. The last row is left to the report
        /// in the finally block: a second report of a full bar would set it back to 0.
        /// </summary>
        private void ReportRows(int rowsWritten)
        {
            int step = Math.Max(1, denominator / 100);
            if (rowsWritten < denominator && rowsWritten % step == 0)
            {
                bgwork.ReportProgress(rowsWritten);
            }
        }

        /// <summary>
        /// True when the file gets the .xls (BIFF8) format. Examples: "webui" with "Vendor.xls" or
        /// "Vendor" is .xls; "office" with "Balance.xlsx" is .xlsx; "webui" with "Vendor.xlsx" is
        /// .xlsx, and "office" with "Balance.xls" is .xls.
        /// </summary>
        internal static bool IsBiff(string excelFx, string fileName)
        {
            string ext = Path.GetExtension(fileName ?? "").ToLowerInvariant();
            if (ext == ".xls")
            {
                return true;
            }
            if (ext == ".xlsx")
            {
                return false;
            }
            return (excelFx ?? "").Trim().ToLowerInvariant() == "webui";
        }

        /// <summary>
        /// Writes dt as the only sheet of a new .xls (BIFF8) workbook and saves it to fileName.
        /// rowWritten is called with the number of records written after each record. A table
        /// with more rows or columns than an .xls sheet holds is refused before anything is
        /// written.
        /// </summary>
        internal static void SaveXls(DataTable dt, string fileName, Action<int> rowWritten)
        {
            int columns = dt.Columns.Count;
            if (dt.Rows.Count + 1 > MaxRowsXls)
            {
                throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture,
                    "An .xls sheet holds at most {0:#,##0} records, and this list has {1:#,##0}. Save it as .xlsx instead.",
                    MaxRowsXls - 1, dt.Rows.Count));
            }
            if (columns > MaxColumnsXls)
            {
                throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture,
                    "An .xls sheet holds at most {0} columns, and this list has {1}. Save it as .xlsx instead.",
                    MaxColumnsXls, columns));
            }

            HSSFWorkbook wb = new HSSFWorkbook();
            ISheet sh = wb.CreateSheet(ClassWrite1xlsx.SheetName(dt.TableName));
            int[] width = new int[columns];

            // A workbook holds a limited number of cell styles, so there is one style per number
            // format, shared by every cell that uses it.
            IDataFormat dataFormat = wb.CreateDataFormat();
            Dictionary<string, ICellStyle> styles = new Dictionary<string, ICellStyle>();
            Func<string, ICellStyle> styleOf = delegate(string format)
            {
                ICellStyle style;
                if (!styles.TryGetValue(format, out style))
                {
                    style = wb.CreateCellStyle();
                    style.DataFormat = dataFormat.GetFormat(format);
                    styles.Add(format, style);
                }
                return style;
            };

            IFont bold = wb.CreateFont();
            bold.IsBold = true;
            ICellStyle header = wb.CreateCellStyle();
            header.SetFont(bold);

            IRow headerRow = sh.CreateRow(0);
            ICellStyle[] columnStyle = new ICellStyle[columns];
            for (int c = 0; c < columns; c++)
            {
                ICell cell = headerRow.CreateCell(c);
                cell.SetCellValue(dt.Columns[c].ColumnName);
                cell.CellStyle = header;
                width[c] = dt.Columns[c].ColumnName.Length;

                string format = ClassWrite1xlsx.ColumnFormat(dt, c);
                if (format != null)
                {
                    columnStyle[c] = styleOf(format);
                }
            }

            for (int r = 0; r < dt.Rows.Count; r++)
            {
                DataRow dr = dt.Rows[r];
                IRow row = sh.CreateRow(r + 1);
                for (int c = 0; c < columns; c++)
                {
                    object v = ClassWrite1xlsx.CellValue(dr[c]);
                    if (v == null)
                    {
                        continue;
                    }
                    ICell cell = row.CreateCell(c);
                    if (ClassWrite1xlsx.IsNumber(v))
                    {
                        cell.SetCellValue(Convert.ToDouble(v, CultureInfo.InvariantCulture));
                    }
                    else if (v is DateTime)
                    {
                        DateTime d = (DateTime)v;
                        cell.SetCellValue(d);
                        if (columnStyle[c] == null)
                        {
                            // A date that comes in an untyped (object) column.
                            cell.CellStyle = styleOf(d.TimeOfDay != TimeSpan.Zero ? ClassWrite1xlsx.DateTimeFormat : ClassWrite1xlsx.DateFormat);
                        }
                    }
                    else if (v is bool)
                    {
                        cell.SetCellValue((bool)v);
                    }
                    else
                    {
                        string s = (string)v;
                        cell.SetCellValue(s.Length > MaxTextXls ? s.Substring(0, MaxTextXls) : s);
                    }
                    if (columnStyle[c] != null)
                    {
                        cell.CellStyle = columnStyle[c];
                    }
                    width[c] = Math.Max(width[c], ClassWrite1xlsx.TextWidth(v));
                }
                rowWritten(r + 1);
            }

            for (int c = 0; c < columns; c++)
            {
                sh.SetColumnWidth(c, ClassWrite1xlsx.ColumnWidth(width[c]) * 256);
            }

            // The workbook is put together in memory first, so a failure leaves no half-written
            // file behind.
            using (MemoryStream ms = new MemoryStream())
            {
                wb.Write(ms);
                wb.Close();
                File.WriteAllBytes(fileName, ms.ToArray());
            }
        }
    }
}
