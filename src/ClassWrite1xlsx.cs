using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Globalization;

using OfficeOpenXml;

namespace EldaNex
{
    /// <summary>
    /// Writes one table of dsSource to an Excel .xlsx file on a BackgroundWorker, with EPPlus. The
    /// caller sets dsSource, strTableName and strFileName, hooks the public progress bar, label and
    /// buttons to its form, then calls bgwork.RunWorkerAsync. The sheet has one header row with
    /// the column names, then one row per record. Numbers stay numbers and dates stay dates, so
    /// the file can be summed and sorted in a spreadsheet program.
    /// </summary>
    class ClassWrite1xlsx
    {
        /// <summary>
        /// Display formats for the written cells. A date column shows like the grids
        /// ("dd/MMM/yyyy"), and gets the time as well when any of its values has one. Decimal
        /// columns hold the money amounts and show with two decimals, as in the grids.
        /// </summary>
        internal const string DateFormat = "dd/mmm/yyyy";
        internal const string DateTimeFormat = "dd/mmm/yyyy hh:mm:ss";
        internal const string AmountFormat = "#,##0.00";

        private string strError = "";
        public DataSet dsSource = new DataSet("DataSetName");
        public string strTableName = "";
        public string strFileName = "";

        DateTime startTime = DateTime.Now;
        DateTime endTime = DateTime.Now;
        public System.ComponentModel.BackgroundWorker bgwork = new System.ComponentModel.BackgroundWorker();
        public System.Windows.Forms.ProgressBar senderProgressBar = new System.Windows.Forms.ProgressBar();
        public System.Windows.Forms.Label senderCount = new System.Windows.Forms.Label();
        public System.Windows.Forms.Button senderOK = new System.Windows.Forms.Button();
        public System.Windows.Forms.Button senderCancel = new System.Windows.Forms.Button();
        /// <summary>
        /// numerator stays 0. denominator holds the number of rows to write once WriteXLSX has
        /// found the table. The ProgressChanged handler uses both as the progress bar's range.
        /// </summary>
        public int numerator;
        public int denominator;
        /// <summary>
        /// Set by DoWork and WriteXLSX. RunWorkerCompleted reads it to choose between the error
        /// message and the "Close" state. The caller reads it straight after RunWorkerAsync, when
        /// it is still false.
        /// </summary>
        public bool bolDone;

        /// <summary>
        /// The buttons start disabled and stay that way until the worker completes. Progress is
        /// enabled so that the row-by-row ReportProgress calls reach the UI.
        /// </summary>
        public ClassWrite1xlsx()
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
        /// Runs on the UI thread after DoWork ends. On failure it shows strError, which WriteXLSX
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
        /// Each ReportProgress call from WriteXLSX arrives here. e.ProgressPercentage carries the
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
        /// Runs on the worker thread. Only the bool is stored here; WriteXLSX catches its own
        /// errors.
        /// </summary>
        void bgwork_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            startTime = DateTime.Now;
            bolDone = false;
            bolDone = WriteXLSX();
        }

        /// <summary>
        /// Writes dsSource.Tables[strTableName] to strFileName as .xlsx, replacing any file of that
        /// name. Returns true once the file is saved. On failure it stores the message in strError
        /// and returns false; a file that existed before is then left as it was.
        /// </summary>
        public bool WriteXLSX()
        {
            bool functionReturnValue = false;
            strError = "";

            numerator = 0;
            denominator = 0;
            try
            {
                DataTable dt = SourceTable(dsSource, strTableName);
                denominator = dt.Rows.Count;
                bgwork.ReportProgress(0);

                SaveXlsx(dt, strFileName, ReportRows);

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
        /// The table to write. A table that is not in the DataSet (the grid was never loaded) is an
        /// error with a message the user can act on.
        /// </summary>
        internal static DataTable SourceTable(DataSet ds, string tableName)
        {
            if (ds == null || string.IsNullOrEmpty(tableName) || !ds.Tables.Contains(tableName))
            {
                throw new InvalidOperationException("There is no data \"" + tableName + "\" to write. Load the list first.");
            }
            return ds.Tables[tableName];
        }

        /// <summary>
        /// Writes dt as the only sheet of a new .xlsx workbook and saves it to fileName.
        /// rowWritten is called with the number of records written after each record.
        /// </summary>
        internal static void SaveXlsx(DataTable dt, string fileName, Action<int> rowWritten)
        {
            int columns = dt.Columns.Count;
            int[] width = new int[columns];

            using (ExcelPackage pkg = new ExcelPackage())
            {
                ExcelWorksheet ws = pkg.Workbook.Worksheets.Add(SheetName(dt.TableName));

                for (int c = 0; c < columns; c++)
                {
                    ws.Cells[1, c + 1].Value = dt.Columns[c].ColumnName;
                    width[c] = dt.Columns[c].ColumnName.Length;
                }
                if (columns > 0)
                {
                    ws.Cells[1, 1, 1, columns].Style.Font.Bold = true;
                }

                for (int r = 0; r < dt.Rows.Count; r++)
                {
                    DataRow dr = dt.Rows[r];
                    for (int c = 0; c < columns; c++)
                    {
                        object v = CellValue(dr[c]);
                        if (v == null)
                        {
                            continue;
                        }
                        ExcelRange cell = ws.Cells[r + 2, c + 1];
                        cell.Value = v;
                        // A date column gets its format once below; this covers dates that come
                        // in an untyped (object) column.
                        if (v is DateTime && dt.Columns[c].DataType != typeof(DateTime))
                        {
                            cell.Style.Numberformat.Format = HasTime((DateTime)v) ? DateTimeFormat : DateFormat;
                        }
                        width[c] = Math.Max(width[c], TextWidth(v));
                    }
                    rowWritten(r + 1);
                }

                for (int c = 0; c < columns; c++)
                {
                    string format = ColumnFormat(dt, c);
                    if (format != null && dt.Rows.Count > 0)
                    {
                        ws.Cells[2, c + 1, dt.Rows.Count + 1, c + 1].Style.Numberformat.Format = format;
                    }
                    ws.Column(c + 1).Width = ColumnWidth(width[c]);
                }

                // The workbook is put together in memory first, so a failure leaves no
                // half-written file behind.
                File.WriteAllBytes(fileName, pkg.GetAsByteArray());
            }
        }

        /// <summary>
        /// The value as it goes into a cell: null for an empty cell, a number type or DateTime or
        /// bool as it is, and anything else as its text. Binary data (pictures) is left out. A date
        /// before 1900, which a spreadsheet cannot show as a date, goes in as text.
        /// </summary>
        internal static object CellValue(object v)
        {
            if (v == null || v == DBNull.Value || v is byte[])
            {
                return null;
            }
            if (IsNumber(v) || v is bool)
            {
                return v;
            }
            if (v is DateTime)
            {
                DateTime d = (DateTime)v;
                if (d.Year < 1900)
                {
                    return d.ToString("dd/MMM/yyyy", CultureInfo.InvariantCulture);
                }
                return d;
            }
            return Convert.ToString(v, CultureInfo.InvariantCulture);
        }

        internal static bool IsNumber(object v)
        {
            return v is byte || v is sbyte || v is short || v is ushort || v is int || v is uint
                || v is long || v is ulong || v is float || v is double || v is decimal;
        }

        private static bool HasTime(DateTime d)
        {
            return d.TimeOfDay != TimeSpan.Zero;
        }

        /// <summary>
        /// The number format for a whole column, from its data type: dates (with the time when any
        /// value has one) and decimal amounts. Other columns keep the General format.
        /// </summary>
        internal static string ColumnFormat(DataTable dt, int column)
        {
            Type type = dt.Columns[column].DataType;
            if (type == typeof(DateTime))
            {
                foreach (DataRow dr in dt.Rows)
                {
                    object v = dr[column];
                    if (v is DateTime && HasTime((DateTime)v))
                    {
                        return DateTimeFormat;
                    }
                }
                return DateFormat;
            }
            if (type == typeof(decimal))
            {
                return AmountFormat;
            }
            return null;
        }

        /// <summary>
        /// Characters a value needs when shown: a date as "10/Jan/2024" (with "hh:mm:ss" when it
        /// has a time), a decimal with two decimals and group separators, anything else as its
        /// text.
        /// </summary>
        internal static int TextWidth(object v)
        {
            if (v is DateTime)
            {
                return HasTime((DateTime)v) ? 20 : 11;
            }
            if (v is decimal)
            {
                return ((decimal)v).ToString("#,##0.00", CultureInfo.InvariantCulture).Length;
            }
            return Convert.ToString(v, CultureInfo.InvariantCulture).Length;
        }

        /// <summary>
        /// A column width in characters: room for the widest value plus a margin, between 8 and 60.
        /// </summary>
        internal static int ColumnWidth(int chars)
        {
            return Math.Min(60, Math.Max(8, chars + 2));
        }

        /// <summary>
        /// A sheet name Excel accepts: at most 31 characters, none of : \ / ? * [ ], and not empty.
        /// Example: "Table1" stays "Table1".
        /// </summary>
        internal static string SheetName(string name)
        {
            string s = name ?? "";
            foreach (char ch in new char[] { ':', '\\', '/', '?', '*', '[', ']' })
            {
                s = s.Replace(ch, '_');
            }
            s = s.Trim().Trim('\'');
            if (s.Length > 31)
            {
                s = s.Substring(0, 31);
            }
            return s == "" ? "Sheet1" : s;
        }
    }
}
