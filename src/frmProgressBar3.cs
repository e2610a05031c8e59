/*
 * Hosts a three-level progress dialog whose public fields the caller fills before showing it. Its
 * OK button hands those values, plus the form's bars, labels and buttons, to a worker object and
 * starts the worker's bgwork. Load clears the designer's placeholder texts and sizes the window
 * from the row bar and the Cancel button. The worker chosen depends on both the OK button's text
 * and Extension: a writer for S1_PAYMENT, a reader for PAY_RETURN, and a database step for
 * PAY_RETURN when the button reads SAVE. Cancel only closes the form.
 */
using Zippy.Common;
using System;
using System.Windows.Forms;
using System.Globalization;
using System.Data;

namespace EldaNex
{
    public partial class frmProgressBar3 : System.Windows.Forms.Form
    {
        private DBUserIdPassword myDBUserIdPassword = new DBUserIdPassword();
        private CultureInfo culture = new CultureInfo("en-US");
        /// <summary>
        /// The worker that is started receives this same DataSet object, so anything the caller put
        /// in it before OK is visible to the worker.
        /// </summary>
        public DataSet dsSource = new DataSet("DataSetName");

        public string strProvider;
        public string strServer;
        public string strDataBase;
        public string strUserId;
        public string strPassword;
        /// <summary>
        /// Encoding names: strReadEncode goes only to the PAY_RETURN reader and strWriteEncode only
        /// to the S1_PAYMENT writer.
        /// </summary>
        public string strReadEncode = "";
        public string strWriteEncode = "";
        /// <summary>
        /// Source paths passed to both workers started under OK; the SAVE step receives none.
        /// </summary>
        public string[] strSourceFile;
        public string strDestinationFile;
        public string strFileName;
        public string strFileNameExt;
        public string strTableName;
        public string ComCode = "";
        public string ComAccount = "";
        public DateTime TxnDate = DateTime.MinValue;
        public string Authorizer = "";
        public DateTime AuthDate = DateTime.MinValue;
        public string AuthStatus = "";
        public string Extension = "";
        public String Action = "";
        private System.ComponentModel.IContainer components;

        public bool bolRead = true;
        public bool bolWrite = true;
        public bool Status;

        /// <summary>
        /// Plain stored values that only the S1_PAYMENT writer receives, together with Key2.
        /// </summary>
        private string _Key1;
        public string Key1
        {
            set { this._Key1 = value; }
            get { return this._Key1; }
        }

        private string _Key2;
        public string Key2
        {
            set { this._Key2 = value; }
            get { return this._Key2; }
        }

        public frmProgressBar3()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Empties placeholder texts such as "1 of 100 files", so the labels show nothing until a
        /// worker writes to them, then sizes the window.
        /// </summary>
        private void frmProgressBar3_Load(object sender, System.EventArgs e)
        {
            lblFile.Text = "";
            lblTable.Text = "";
            lblRow.Text = "";
            lblTimeSpan.Text = "";
            ResizeForm();
        }

        private void btnOK_Click(object sender, System.EventArgs e)
        {
            // Both buttons are disabled before any work starts, so a second click cannot start a
            // second worker. They are handed to the worker as senderOK and senderCancel, and this
            // method enables them again only in the catch.
            btnOK.Enabled = false;
            btnCancel.Enabled = false;
            try
            {
                // "&OK" is the designer's text with its mnemonic. Any text other than it or
                // "SAVE", or an Extension that no branch matches, starts nothing and leaves both
                // buttons disabled.
                switch (btnOK.Text)
                {
                    case "&OK":
                        if (Extension == "S1_PAYMENT")
                        {
                            // Here the top pair (pgbFile, lblFile) goes to the table-level
                            // properties and the middle pair (pgbTable, lblTable) to the
                            // file-level ones. All three time-span targets share lblTimeSpan.
                            // Every numerator starts at 0 and every denominator at 100.
                            new ClassWrite3S1()
                            {
                                strExtension = Extension,
                                Action = Action,
                                SourceFile = strSourceFile,
                                strEncodingWrite = strWriteEncode,
                                senderProgressBarTable = pgbFile,
                                senderProgressBarFile = pgbTable,
                                senderProgressBarRow = pgbRow,
                                numeratorFILE = 0,
                                numeratorTABLE = 0,
                                numeratorROW = 0,
                                denominatorFILE = 100,
                                denominatorTABLE = 100,
                                denominatorROW = 100,
                                senderCountTable = lblFile,
                                senderCountFile = lblTable,
                                senderCountRow = lblRow,
                                senderTimeSpanFile = lblTimeSpan,
                                senderTimeSpanTable = lblTimeSpan,
                                senderTimeSpanRow = lblTimeSpan,
                                senderOK = btnOK,
                                senderCancel = btnCancel,
                                dsSource = dsSource,
                                strTableName = strTableName,
                                Key1 = Key1,
                                Key2 = Key2,
                            }.bgwork.RunWorkerAsync();
                            break;
                        }
                        if (Extension == "PAY_RETURN")
                        {
                            // This reader and the SAVE step below take the company code from
                            // frmMain.CompanyCode, not from this form's ComCode field, and receive
                            // only a file-level time-span target.
                            new ClassRead3()
                            {
                                strExtension = Extension,
                                SourceFile = strSourceFile,
                                strEncodingRead = strReadEncode,
                                senderProgressBarFile = pgbFile,
                                senderProgressBarTable = pgbTable,
                                senderProgressBarRow = pgbRow,
                                numeratorFILE = 0,
                                numeratorTABLE = 0,
                                numeratorROW = 0,
                                denominatorFILE = 100,
                                denominatorTABLE = 100,
                                denominatorROW = 100,
                                senderCountFile = lblFile,
                                senderCountTable = lblTable,
                                senderCountRow = lblRow,
                                senderTimeSpanFile = lblTimeSpan,
                                senderOK = btnOK,
                                senderCancel = btnCancel,
                                dsSource = dsSource,
                                strTableName = strTableName,
                                ComCode = frmMain.CompanyCode,
                                ComAccount = ComAccount,
                            }.bgwork.RunWorkerAsync();
                        }
                        break;
                    case "SAVE":
                        if (Extension == "PAY_RETURN")
                        {
                            new ClassRead3Db()
                            {
                                senderProgressBarFile = pgbFile,
                                senderProgressBarTable = pgbTable,
                                senderProgressBarRow = pgbRow,
                                numeratorFILE = 0,
                                numeratorTABLE = 0,
                                numeratorROW = 0,
                                denominatorFILE = 100,
                                denominatorTABLE = 100,
                                denominatorROW = 100,
                                senderCountFile = lblFile,
                                senderCountTable = lblTable,
                                senderCountRow = lblRow,
                                senderTimeSpanFile = lblTimeSpan,
                                senderOK = btnOK,
                                senderCancel = btnCancel,
                                dsSource = dsSource,
                                strTableName = strTableName,
                                ComCode = frmMain.CompanyCode,
                                ComAccount = ComAccount,
                            }.bgwork.RunWorkerAsync();
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                // The caption of the message box includes the form's title, "Progress", and
                // re-enabling both buttons lets the user retry or close.
                MessageBox.Show(ex.Message, "Error on " + this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                btnOK.Enabled = true;
                btnCancel.Enabled = true;
            }
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        private void ResizeForm()
        {
            // With the designer sizes this gives 587 + 30 = 617 pixels wide and 160 + 80 = 240
            // high, measured as the outer window size including borders.
            this.Width = this.pgbRow.Width + 30;
            this.Height = this.btnCancel.Location.Y + 80;
        }

    }
}
