/*
 * Imports vendor records from the first table of dsSource on a BackgroundWorker. A record is
 * inserted only when a lookup finds no existing match. frmMain.CompanyAccLevel chooses the target:
 * blPARTNER keyed by vendor code and name, or blPARTNERAccLevel, which adds the company code.
 * Progress and completion work the same way as in the payment import: ReportProgress feeds
 * bgwork_ProgressChanged through the shared Action and counter fields, and
 * bgwork_RunWorkerCompleted reads bolDone and strError to pick between Close and the error list.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;
using System.Globalization;
using System.Threading;

using System.Data.SqlClient;

using Microsoft.VisualBasic;
using Microsoft.VisualBasic.FileIO;

using S1.Business;

namespace EldaNex
{
    class ClassDbInsertV2
    {
        // Variable for time span value of inserting data.
        public int numeratorTABLE = 0;
        public int denominatorTABLE = 0;
        public int numeratorROW = 0;
        /// <summary>
        /// Total row count for the row bar; the constructor sets 100, and InsertDB replaces it with
        /// the row count of the first table.
        /// </summary>
        public int denominatorROW;
        private CultureInfo culture = new CultureInfo("en-US");
        /// <summary>
        /// Array Schema
        /// </summary>
        /// 
        public DataSet dsSource = new DataSet("DataSetName");
        /// <summary>
        /// Prefix for the labels and error lines; InsertDB sets it to "VENDOR", and a failed run
        /// clears it on completion.
        /// </summary>
        public string strTableName = "";

        public string ComCode = "";
        public string ComAccount = "";
        public String dataSource = "";

        DateTime startTime = DateTime.Now, endTime = DateTime.Now;

        public BackgroundWorker bgwork = new BackgroundWorker();
        public ProgressBar senderProgressBarTable = new ProgressBar();
        public ProgressBar senderProgressBarRow = new ProgressBar();
        public Label senderCountTable = new Label();
        public Label senderCountRow = new Label();
        public Label senderTimeSpanTable = new Label();
        public Label senderTimeSpanRow = new Label();
        public Button senderOK = new Button();
        public Button senderCancel = new Button();
        /// <summary>
        /// "READROW" drives the row bar and label, and "READTABLE" the table ones; InsertDB sets
        /// only "READROW".
        /// </summary>
        public string Action = "";
        /// <summary>
        /// Set true at the start of InsertDB and false by any row that throws or by an exception
        /// escaping DoWork; its value decides the completion path.
        /// </summary>
        public bool bolDone = true;
        /// <summary>
        /// One "\r\n"-ended line per failure, shown in frmMessage when the run ends badly.
        /// </summary>
        private string strError = "";



        /// <summary>
        /// The buttons start disabled, and the handlers are wired once here, so each start of
        /// bgwork runs the same DoWork, progress and completion methods.
        /// </summary>
        public ClassDbInsertV2()
        {
            senderOK.Enabled = false;
            senderCancel.Enabled = false;

            numeratorROW = 0;
            denominatorROW = 100;
            bgwork.WorkerReportsProgress = true;
            bgwork.DoWork += new DoWorkEventHandler(bgwork_DoWork);
            bgwork.ProgressChanged += new ProgressChangedEventHandler(bgwork_ProgressChanged);
            bgwork.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgwork_RunWorkerCompleted);
        }

        /// <summary>
        /// An exception that escaped DoWork is added to the row errors. For example, an empty
        /// dsSource makes Tables[0] throw IndexOutOfRangeException, and the run ends here with
        /// bolDone false.
        /// </summary>
        private void bgwork_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            Thread.Sleep(10);

            if (e.Error != null)
            {
                bolDone = false;
                strError = strError + strTableName + " => Error : " + e.Error.Message + "\r\n";
            }

            // Success turns Cancel into Close. Failure enables Cancel, shows a short error box,
            // then opens the full list in a modal frmMessage.
            if (bolDone == true)
            {
                senderOK.Enabled = false;
                senderCancel.Enabled = true;
                senderCancel.Text = "Close";
            }
            else
            {
                strTableName = "";
                senderOK.Enabled = false;
                senderCancel.Enabled = true;
                MessageBox.Show("Invalid Data", "Insert Data", MessageBoxButtons.OK, MessageBoxIcon.Error);
                frmMessage f1 = new frmMessage();
                f1.strTitle = "Invalid Data";
                f1.strMessages = strError;
                f1.ShowDialog();
            }
        }

        /// <summary>
        /// Both buttons are disabled on each report; the bar and label updates are queued with
        /// BeginInvoke and read the shared fields when they run.
        /// </summary>
        private void bgwork_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            endTime = DateTime.Now;
            senderOK.Enabled = false;
            senderCancel.Enabled = false;
            if (Action == "READTABLE")
            {
                senderProgressBarTable.BeginInvoke(new Action(() =>
                {
                    // A full bar with numeratorROW or numeratorTABLE at 0 is reset to empty with
                    // the new Maximum, so a reused control restarts at the next run.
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
                            // Out-of-range values throw ArgumentOutOfRangeException, and the catch
                            // puts the bar back at 0.
                            try
                            {
                                senderProgressBarTable.Value = e.ProgressPercentage;
                            }
                            catch (Exception ex)
                            {
                                String s = ex.Message;
                                senderProgressBarTable.Value = 0;
                            }
                        }
                    }
                }));

                senderCountTable.BeginInvoke(new Action(() =>
                {
                    senderCountTable.Text = "[" + strTableName + "] " + string.Format("{0:#,##0}", e.ProgressPercentage) + " of " + string.Format("{0:#,##0}", denominatorTABLE) + " tables.";
                }));
                var span = endTime.Subtract(startTime);
            }
            if (Action == "READROW")
            {
                senderProgressBarRow.BeginInvoke(new Action(() =>
                {
                    // For two vendor rows the reports are 0,0,1,1,2, so the first report sets the
                    // range to 0..2 and the last fills the bar.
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
                            catch (Exception ex)
                            {
                                String s = ex.Message;
                                senderProgressBarRow.Value = 0;
                            }
                        }
                    }
                }));

                senderCountRow.BeginInvoke(new Action(() =>
                {
                    // Gives text such as "[VENDOR] 2 of 2 rows." with current-culture group
                    // separators.
                    senderCountRow.Text = "[" + strTableName + "] " + string.Format("{0:#,##0}", e.ProgressPercentage) + " of " + string.Format("{0:#,##0}", denominatorROW) + " rows.";
                })); 
                var span = endTime.Subtract(startTime);
            }
        }

        /// <summary>
        /// The fixed "DATABASE" value selects InsertDB with dsSource; exceptions outside the
        /// per-row try surface as e.Error in the completion handler.
        /// </summary>
        private void bgwork_DoWork(object sender, DoWorkEventArgs e)
        {
            startTime = DateTime.Now;

            string strSource = "DATABASE";
            switch (strSource.ToUpper())
            {
                case "DATABASE":
                    this.InsertDB(this.dsSource);
                    break;
            }
        }

        /// <summary>
        /// Clears the previous run's errors, then inserts each row of the first table
        /// independently, so one failing row does not stop the rest.
        /// </summary>
        void InsertDB(DataSet source)
        {
            bolDone = true;
            strError = "";
            strTableName = "VENDOR";
            blPARTNER blpartners = new blPARTNER();
            DataTable newDT1 = new DataTable();
            blPARTNERAccLevel blpartnersaccle = new blPARTNERAccLevel();


            DataTable cusDT = new DataTable();

            numeratorROW = 0;
            denominatorROW = 0;
            int i = 0;


            // Tables[0] takes the first table whatever its name; its row count becomes the bar
            // total before the first report.
            denominatorROW = source.Tables[0].Rows.Count;
            Action = "READROW";
            bgwork.ReportProgress(i);
            foreach (DataRow dr1 in source.Tables[0].Rows)
            {
                Action = "READROW";
                bgwork.ReportProgress(i);
                i++;
                try
                {

                    // Columns are read by position 0..27; column 0 must convert to Int64, or the
                    // row fails before any lookup.
                    long RECNO = Convert.ToInt64(dr1[0]);
                    string VendorCode = dr1[1].ToString();
                    // The company code in column 2 is used only on the account-level path.
                    string ComCode1 = dr1[2].ToString();
                    string VendorName = dr1[3].ToString();
                    string VendorTax = dr1[4].ToString();
                    string VendorPN = dr1[5].ToString();
                    string VendorOption = dr1[6].ToString();
                    string VendorOTConfirm = dr1[7].ToString();
                    string VendorReason = dr1[8].ToString();
                    string VendorAdd1 = dr1[9].ToString();
                    string VendorAdd2 = dr1[10].ToString();
                    string VendorAdd3 = dr1[11].ToString();
                    string VendorAdd4 = dr1[12].ToString();
                    string VendorAdd5 = dr1[13].ToString();
                    string VendorContact = dr1[14].ToString();
                    string VendorTown = dr1[15].ToString();
                    string VendorCountry = dr1[16].ToString();
                    string VendorZipCode = dr1[17].ToString();
                    string VendorTel = dr1[18].ToString();
                    string VendorFax = dr1[19].ToString();
                    string VendorEMail1 = dr1[20].ToString();
                    string VendorEMail2 = dr1[21].ToString();
                    string VendorEMail3 = dr1[22].ToString();
                    string VendorRemark = dr1[23].ToString();
                    string VendorRef1 = dr1[24].ToString();
                    string VendorRef2 = dr1[25].ToString();
                    string VendorCDate = dr1[26].ToString();
                    string VendorMDate = dr1[27].ToString();


                    // isAcc starts false for each row; the creating user and time come from the
                    // logon name and the current clock, and the other audit fields take fixed
                    // defaults.
                    bool isAcc = false;
                    string VendorCuser = frmMain.LogOnName;
                    DateTime VendorCTime = DateTime.Now;
                    string VendorMuser = "M";
                    string VendorMTime = "";
                    DateTime VendorADate = DateTime.MinValue;
                    string VendorAUser = "";

                    if (!frmMain.CompanyAccLevel)
                    {
                        // Any row returned means the vendor is already there, so the insert is
                        // skipped and the row still counts as done without error.
                        newDT1 = blpartners.SelectByPk(VendorCode, VendorName);
                        if (newDT1.Rows.Count > 0)
                        {
                            isAcc = true;
                        }

                        if (!isAcc)
                        {
                            blpartners.Insert(VendorCode, VendorName, VendorTax, VendorPN, VendorOption, VendorOTConfirm, VendorReason, VendorAdd1, VendorAdd2, VendorAdd3, VendorAdd4, VendorAdd5, VendorContact,
                                VendorTown, VendorCountry, VendorZipCode, VendorTel, VendorFax, VendorEMail1, VendorEMail2, VendorEMail3, VendorRemark, VendorRef1, VendorRef2, VendorCDate,
                                VendorMDate, VendorCuser, VendorCTime, VendorMuser, VendorMTime, VendorADate, VendorAUser);
                        }
                    }
                    else
                    {
                        // Same existence check, but also matched on the row's company code, so one
                        // vendor can exist once per company.
                        cusDT = blpartnersaccle.SelectByPk(VendorCode, ComCode1, VendorName);
                        if (cusDT.Rows.Count > 0)
                        {
                            isAcc = true;
                        }

                        if (!isAcc)
                        {
                            blpartnersaccle.Insert(VendorCode, ComCode1, VendorName, VendorTax, VendorPN, VendorOption, VendorOTConfirm, VendorReason, VendorAdd1, VendorAdd2, VendorAdd3, VendorAdd4, VendorAdd5, VendorContact,
                                VendorTown, VendorCountry, VendorZipCode, VendorTel, VendorFax, VendorEMail1, VendorEMail2, VendorEMail3, VendorRemark, VendorRef1, VendorRef2, VendorCDate,
                                VendorMDate, VendorCuser, VendorCTime, VendorMuser, VendorMTime, VendorADate, VendorAUser);
                        }
                    }
                    

                }
                catch (Exception ex)
                {
                    string strError1 = ex.Message;
                    
                    // Appends a line like "VENDOR ,row=5 => Error : message", using the 1-based
                    // row position, and clears bolDone.
                    strError = strError + strTableName + " ,row=" + i + " => Error : " + strError1 + "\r\n";
                    bolDone = false;
                }
                finally
                {
                    // Reports after every row, whether it was inserted, skipped or failed, so the
                    // bar reaches the total at the end.
                    Action = "READROW";
                    bgwork.ReportProgress(i);
                }
            }
        }
    }
}
