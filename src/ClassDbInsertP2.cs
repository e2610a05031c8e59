/*
 * Loads payment transactions from the in-memory dsSource into the database on a BackgroundWorker
 * and reports progress to WinForms controls held in public fields. DoWork calls InsertDB. InsertDB
 * walks the "TXN" table and gathers each transaction's "WHT" and "INV" rows by TxnNo. It inserts
 * the header through blPAYTXN, then the child rows through blPAYWHT and blPAYINV. Each
 * ReportProgress call reaches bgwork_ProgressChanged, which reads the shared Action, counter and
 * strTableName fields to move a bar and rewrite a label. bgwork_RunWorkerCompleted then uses
 * bolDone and the error text gathered in strError to either turn Cancel into Close or show the
 * failures.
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
    class ClassDbInsertP2
    {
        // Variable for time span value of inserting data.
        public int numeratorTABLE = 0;
        /// <summary>
        /// Range of the table bar, read only by the "READTABLE" branch of bgwork_ProgressChanged;
        /// InsertDB itself reports only "READROW".
        /// </summary>
        public int denominatorTABLE = 0;
        public int numeratorROW = 0;
        /// <summary>
        /// Total row count for the row bar and label; the constructor starts it at 100, and
        /// InsertDB replaces it with the TXN row count before its first report.
        /// </summary>
        public int denominatorROW;
        private CultureInfo culture = new CultureInfo("en-US");
        /// <summary>
        /// Array Schema
        /// </summary>
        /// 
        public DataSet dsSource = new DataSet("DataSetName");
        /// <summary>
        /// Shown in brackets in the progress labels and at the start of each error line; InsertDB
        /// sets it to "PAYMENT", and the completion handler clears it after a failed run.
        /// </summary>
        public string strTableName = "";

        public string ComCode = "";
        public string ComAccount = "";
        public String dataSource = "";
        
        /// <summary>
        /// startTime is reset when DoWork begins and endTime on every progress report.
        /// </summary>
        DateTime startTime = DateTime.Now, endTime = DateTime.Now;

        /// <summary>
        /// Its ReportProgress calls from InsertDB reach bgwork_ProgressChanged, and an exception
        /// that escapes DoWork arrives in bgwork_RunWorkerCompleted as e.Error.
        /// </summary>
        public BackgroundWorker bgwork = new BackgroundWorker();
        /// <summary>
        /// Each control is created here, so the handlers always have an object to work on even when
        /// no form control has been assigned.
        /// </summary>
        public ProgressBar senderProgressBarTable = new ProgressBar();
        public ProgressBar senderProgressBarRow = new ProgressBar();
        public Label senderCountTable = new Label();
        public Label senderCountRow = new Label();
        public Label senderTimeSpanTable = new Label();
        public Label senderTimeSpanRow = new Label();
        public Button senderOK = new Button();
        public Button senderCancel = new Button();
        /// <summary>
        /// Chooses the branch of bgwork_ProgressChanged: "READROW" updates the row bar and label,
        /// and "READTABLE" updates the table ones. Any other value changes neither, though the
        /// buttons are still disabled.
        /// </summary>
        public string Action = "";
        /// <summary>
        /// Stays true only if every TXN row was inserted without an exception. One failed row sets
        /// it false for the rest of the run, so the completion handler shows the error list.
        /// </summary>
        public bool bolDone = true;
        /// <summary>
        /// Error list built up during a run, one "\r\n"-ended line per failed row, then shown in
        /// frmMessage by the completion handler.
        /// </summary>
        private string strError = "";



        /// <summary>
        /// Both buttons start disabled and are re-enabled only in the completion handler. The row
        /// range is 0 to 100 until InsertDB sets the real count.
        /// </summary>
        public ClassDbInsertP2()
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
        /// An exception that escaped DoWork is added to the same list as the per-row failures. For
        /// example, if dsSource has no "TXN" table, Tables["TXN"] returns null, the .Rows access
        /// throws NullReferenceException, and it is reported here with the "PAYMENT" prefix.
        /// </summary>
        private void bgwork_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            Thread.Sleep(10);
            if (e.Error != null)
            {
                bolDone = false;
                strError = strError + strTableName + " => Error : " + e.Error.Message + "\r\n";
            }

                // On success OK stays disabled and Cancel becomes Close. On failure Cancel is
                // enabled, a short error box appears first, and then the full strError list is
                // shown in a modal frmMessage.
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
        /// Disables both buttons on every report, so they stay off until bgwork_RunWorkerCompleted.
        /// The bar and label changes are queued with BeginInvoke, so the lambdas read the shared
        /// fields when they run, not when the report was raised.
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
                    // A full bar (Value equal to Maximum) with a numerator of 0 is reset to 0 with
                    // the new denominator as its Maximum. This lets a second run start from empty
                    // on the same control.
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
                        // The range is refreshed from the numerator and denominator fields on
                        // every report before Value is set, so the bar follows changes to the
                        // denominator made between runs.
                        senderProgressBarTable.Step = 1;
                        senderProgressBarTable.Minimum = numeratorTABLE;
                        senderProgressBarTable.Maximum = denominatorTABLE;
                        if (numeratorTABLE > denominatorTABLE)
                        {
                            senderProgressBarTable.Value = denominatorTABLE;
                        }
                        else
                        {
                            // Setting Value outside Minimum..Maximum throws
                            // ArgumentOutOfRangeException; the catch falls back to 0 instead of
                            // letting the exception escape the queued call.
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
                    // Produces text such as "[NAME] 1,234 of 5,000 tables.", with group separators
                    // taken from the current culture.
                    senderCountTable.Text = "[" + strTableName + "] " + string.Format("{0:#,##0}", e.ProgressPercentage) + " of " + string.Format("{0:#,##0}", denominatorTABLE) + " tables.";
                }));
                var span = endTime.Subtract(startTime);
            }
            if (Action == "READROW")
            {
                senderProgressBarRow.BeginInvoke(new Action(() =>
                {
                    // Trace for three TXN rows on a fresh bar (Value 0, Maximum 100): report 0
                    // takes the else branch, sets Minimum 0 and Maximum 3, and Value 0. Reports
                    // 0,1,1,2,2,3 then move Value up to 3. On the next run Value equals Maximum
                    // and numeratorROW is 0, so the bar is reset to 0 with the new count.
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
                        // If numeratorROW exceeds denominatorROW, Value is clamped to the
                        // denominator rather than set from the report.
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
                    // Shows the rows attempted so far against the total, e.g. "[PAYMENT] 2 of 3
                    // rows.".
                    senderCountRow.Text = "[" + strTableName + "] " + string.Format("{0:#,##0}", e.ProgressPercentage) + " of " + string.Format("{0:#,##0}", denominatorROW) + " rows.";
                })); 
                var span = endTime.Subtract(startTime);
            }
        }

        /// <summary>
        /// Runs on the worker thread. The switch on the constant "DATABASE" selects InsertDB with
        /// dsSource, and anything InsertDB throws outside its per-row try ends the run with e.Error
        /// set.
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
        /// Resets bolDone and strError, so a run reports only its own failures. Each TXN row has
        /// its own try/catch, so a bad row is logged and the loop goes on to the next one.
        /// </summary>
        void InsertDB(DataSet source)
        {
            bolDone = true;
            strError = "";
            strTableName = "PAYMENT";
            blPAYTXN blpaytxns = new blPAYTXN();
            DataTable newDT1 = new DataTable();
            blPAYWHT blpaywhts = new blPAYWHT();
            blPAYINV blpayinvs = new blPAYINV();

            numeratorROW = 0;
            denominatorROW = 0;
            int i = 0;

            // The total is set before the first report so that the bar's Maximum matches the row
            // count. An empty TXN table gives a 0..0 bar and no row work.
            denominatorROW = source.Tables["TXN"].Rows.Count;
            Action = "READROW";
            bgwork.ReportProgress(i);
            foreach (DataRow dr1 in source.Tables["TXN"].Rows)
            {
                Action = "READROW";
                bgwork.ReportProgress(i);
                // i is incremented before the try, so inside the row and in its error line it is
                // the 1-based position of the current row.
                i++;
                try
                {
                    // Columns are read by position 0..44, so the TXN column order must match.
                    // Convert.ToBoolean on a string accepts only "True" or "False" in any case, so
                    // "1" throws FormatException. The decimal, int and date conversions parse with
                    // the current culture. Any failure here marks the row failed before anything
                    // is inserted.
                    long RECNO = Convert.ToInt64(dr1[0]);
                    long QLF = Convert.ToInt64(dr1[1]);
                    string VENDORTAXID = dr1[2].ToString();
                    string VENDORNAME = dr1[3].ToString();
                    string VENDORADDRESS = dr1[4].ToString();
                    string VENDORPATTERN = dr1[5].ToString();
                    string VENDORITEM1DES = dr1[6].ToString();
                    string VENDORITEM2DES = dr1[7].ToString();
                    string VENDORITEM3DES = dr1[8].ToString();
                    string VENDORITEM4DES = dr1[9].ToString();
                    string VENDORACCNO = dr1[10].ToString();
                    string STOPTAXSTATUS = dr1[11].ToString();
                    string STOPTAXDATE = dr1[12].ToString();
                    string TAXCODE = dr1[13].ToString();
                    string TAXDOCNO = dr1[14].ToString();
                    string TAXDOCREF = dr1[15].ToString();
                    string TAXREFDATE = dr1[16].ToString();
                    string TAXBOOKNO = dr1[17].ToString();
                    string TAXINVNO = dr1[18].ToString();
                    string TAXPVNO = dr1[19].ToString();
                    string TAXVOIDDOCNO = dr1[20].ToString();
                    string PAYMENTTYPEDESCRIPTION = dr1[21].ToString();
                    string TAXVOIDREASON = dr1[22].ToString();
                    string TAXVOIDDATE = dr1[23].ToString();
                    string TAXCAUSEOTHER = dr1[24].ToString();
                    bool TAXCONDITIONDESC1 = Convert.ToBoolean(dr1[25].ToString());
                    bool TAXCONDITIONDESC2 = Convert.ToBoolean(dr1[26].ToString());
                    bool TAXCONDITIONDESC3 = Convert.ToBoolean(dr1[27].ToString());
                    decimal TAXTOTALVALUE = Convert.ToDecimal(dr1[28].ToString());
                    int FLAG40 = Convert.ToInt32(dr1[29].ToString());
                    decimal FLAG40PRICE = Convert.ToDecimal(dr1[30].ToString());
                    int TAXPERCENT = Convert.ToInt32(dr1[31].ToString());
                    decimal TAXPERPRICE = Convert.ToDecimal(dr1[32].ToString());
                    string TAXCCODE = dr1[33].ToString();
                    string TAXCCODE2 = dr1[34].ToString();
                    string TAXCCODE3 = dr1[35].ToString();
                    string TAXREALCCODE = dr1[36].ToString();
                    string TAXREMARK = dr1[37].ToString();
                    string TAXRECEIPTNO = dr1[38].ToString();
                    string FLAG40PRICEDESC = dr1[39].ToString();
                    string COMPAY = dr1[40].ToString();
                    string COMPANYADDRESS = dr1[41].ToString();
                    DateTime docDate = Convert.ToDateTime(dr1[42].ToString());
                    string docType = dr1[43].ToString();
                    string empCode = dr1[44].ToString();
                    // Audit values come from the logged-on user and the current time, with status
                    // "M"; the cancel fields start empty, with DateTime.MinValue as the time.
                    long DOCUMENTREF = 0;
                    string LASTACCESSERID = frmMain.LogOnName;
                    DateTime LASTACCESSTIME = DateTime.Now;
                    string LASTSTATUS = "M";
                    string CANCELEDUSER = "";
                    DateTime CANCELEDTIME = DateTime.MinValue;
                    string CANCELEDREASON = "";


                    // RECNO is numeric, so the filter compares TxnNo to a number, e.g. "[TxnNo] =
                    // 42"; the child tables need a TxnNo column or Select throws. The lookups read
                    // dsSource, which is the same object DoWork passes in as source.
                    string strwheretemp = "[TxnNo] = " + RECNO + "";
                    DataTable newDT = new DataTable();
                    if (dsSource.Tables.Contains("WHT"))
                    {
                        DataRow[] foundRows;
                        foundRows = dsSource.Tables["WHT"].Select(strwheretemp);
                        // Clone copies only the schema, and each matching row is added again from
                        // its ItemArray. If the "WHT" table is missing, newDT stays an empty table
                        // with no columns.
                        newDT = dsSource.Tables["WHT"].Clone();
                        foreach (DataRow dr in foundRows)
                        {
                            object[] cell = dr.ItemArray;
                            newDT.Rows.Add(cell);
                        }
                    }

                    DataTable newDT2 = new DataTable();
                    if (dsSource.Tables.Contains("INV"))
                    {
                        DataRow[] foundRows;
                        foundRows = dsSource.Tables["INV"].Select(strwheretemp);
                        // Built the same way as the WHT set, but from the "INV" table.
                        newDT2 = dsSource.Tables["INV"].Clone();
                        foreach (DataRow dr in foundRows)
                        {
                            object[] cell = dr.ItemArray;
                            newDT2.Rows.Add(cell);
                        }
                    }
                    
                    // The payment header is inserted before its children because the child inserts
                    // need the returned DOCUMENTREF. If a child insert throws after this, the
                    // header is deleted again with any lines saved, and the row is reported as
                    // failed.
                    DOCUMENTREF = blpaytxns.Insert(QLF, VENDORTAXID, VENDORNAME, VENDORADDRESS, VENDORPATTERN, VENDORITEM1DES, VENDORITEM2DES, VENDORITEM3DES, VENDORITEM4DES, VENDORACCNO, STOPTAXSTATUS, STOPTAXDATE, TAXCODE, TAXDOCNO, TAXDOCREF, TAXREFDATE, 
                        TAXBOOKNO, TAXINVNO, TAXPVNO, TAXVOIDDOCNO, PAYMENTTYPEDESCRIPTION, TAXVOIDREASON, TAXVOIDDATE, TAXCAUSEOTHER, TAXCONDITIONDESC1, TAXCONDITIONDESC2, TAXCONDITIONDESC3, TAXTOTALVALUE, FLAG40, FLAG40PRICE, TAXPERCENT, TAXPERPRICE, TAXCCODE, 
                        TAXCCODE2, TAXCCODE3, TAXREALCCODE, TAXREMARK, TAXRECEIPTNO, FLAG40PRICEDESC, COMPAY, COMPANYADDRESS, docDate, docType, LASTACCESSERID, LASTACCESSTIME, LASTSTATUS, CANCELEDUSER, CANCELEDTIME, CANCELEDREASON, empCode, true);

                    try
                    {
                        blpaywhts.Trans_Insert_Update_Delete(DOCUMENTREF, newDT);
                    
                        blpayinvs.Trans_Insert_Update_Delete(DOCUMENTREF, newDT2);
                    }
                    catch
                    {
                        // Rethrowing after the delete sends the original exception to the outer
                        // catch, which records it against this row.
                        blpaytxns.TransDeleteByIxTxnno(DOCUMENTREF);
                        throw;
                    }

                    

                }
                catch (Exception ex)
                {
                    // Appends a line such as "PAYMENT ,row=3 => Error : message" and sets bolDone
                    // false, so the completion handler shows the list.
                    string strError1 = ex.Message;

                    strError = strError + strTableName + " ,row=" + i + " => Error : " + strError1 + "\r\n";
                    bolDone = false;
                }
                finally
                {
                    // Reports after every row, whether it succeeded or failed, so the final report
                    // equals the row count.
                    Action = "READROW";
                    bgwork.ReportProgress(i);
                }
            }
        }
    }
}
