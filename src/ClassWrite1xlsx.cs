using System;
using System.Data;
using System.IO;
using System.Windows.Forms;

using OfficeOpenXml;

namespace EldaNex
{
    /// <summary>
    /// Writes dsSource.Tables[strTableName] to strFileName as an .xlsx workbook (EPPlus) on a
    /// BackgroundWorker: one header row with the column names, then a row per record, numbers as
    /// numbers and dates as dates. The caller hooks the progress bar, label and buttons of its form
    /// to the public fields, then calls bgwork.RunWorkerAsync.
    /// </summary>
    class ClassWrite1xlsx
    {
        protected string strError = "";
        public DataSet dsSource = new DataSet("DataSetName");
        public string strTableName = "";
        public string strFileName = "";

        public System.ComponentModel.BackgroundWorker bgwork = new System.ComponentModel.BackgroundWorker();
        public System.Windows.Forms.ProgressBar senderProgressBar = new System.Windows.Forms.ProgressBar();
        public System.Windows.Forms.Label senderCount = new System.Windows.Forms.Label();
        public System.Windows.Forms.Button senderOK = new System.Windows.Forms.Button();
        public System.Windows.Forms.Button senderCancel = new System.Windows.Forms.Button();
        /// <summary>
        /// numerator stays 0; denominator is the number of rows to write. The ProgressChanged
        /// handler uses both as the progress bar's range.
        /// </summary>
        public int numerator;
        public int denominator;
        /// <summary>
        /// Set by WriteXLSX; RunWorkerCompleted reads it to choose between the error message and
        /// the "Close" state.
        /// </summary>
        public bool bolDone;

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

        void bgwork_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            System.Threading.Thread.Sleep(10);

            senderOK.Enabled = false;
            senderCancel.Enabled = true;
            if (!bolDone)
            {
                MessageBox.Show(strError, "Write Excel", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                senderCancel.Text = "Close";
            }
        }

        /// <summary>
        /// e.ProgressPercentage carries the number of rows written, not a percentage.
        /// </summary>
        void bgwork_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            senderOK.Enabled = false;
            senderCancel.Enabled = false;

            senderProgressBar.BeginInvoke((Action)(() =>
            {
                senderProgressBar.Minimum = numerator;
                senderProgressBar.Maximum = denominator;
                senderProgressBar.Value = Math.Min(e.ProgressPercentage, denominator);
            }));
            senderCount.BeginInvoke((Action)(() =>
            {
                senderCount.Text = "[" + strTableName + "] " + string.Format("{0:#,##0}", e.ProgressPercentage) + " of " + string.Format("{0:#,##0}", denominator) + " Rows.";
            }));
        }

        void bgwork_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            bolDone = WriteXLSX();
        }

        /// <summary>
        /// Writes the file, replacing one of the same name. On failure the message goes to strError
        /// and the result is false.
        /// </summary>
        public bool WriteXLSX()
        {
            bolDone = false;
            strError = "";
            numerator = 0;
            denominator = 0;
            try
            {
                DataTable dt = dsSource.Tables[strTableName];
                denominator = dt.Rows.Count;
                Write(dt);
                bolDone = true;
            }
            catch (Exception ex)
            {
                strError = strFileName + " => " + ex.Message;
            }
            finally
            {
                bgwork.ReportProgress(denominator);
            }
            return bolDone;
        }

        protected virtual void Write(DataTable dt)
        {
            using (ExcelPackage pkg = new ExcelPackage())
            {
                ExcelWorksheet ws = pkg.Workbook.Worksheets.Add(strTableName);
                for (int c = 0; c < dt.Columns.Count; c++)
                {
                    ws.Cells[1, c + 1].Value = dt.Columns[c].ColumnName;
                }
                for (int r = 0; r < dt.Rows.Count; r++)
                {
                    bgwork.ReportProgress(r);
                    for (int c = 0; c < dt.Columns.Count; c++)
                    {
                        object v = dt.Rows[r][c];
                        ws.Cells[r + 2, c + 1].Value = v == DBNull.Value ? null : v;
                        // Without a date format the cell would show the date's serial number.
                        if (v is DateTime)
                        {
                            ws.Cells[r + 2, c + 1].Style.Numberformat.Format = "dd/mm/yyyy";
                        }
                    }
                }
                pkg.SaveAs(new FileInfo(strFileName));
            }
        }
    }
}
