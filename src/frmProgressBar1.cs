/*
 * Runs one long job from a small progress dialog. The caller fills the public fields, chiefly
 * Action, the connection settings, dsSource, strTableName and the file settings, then shows the
 * form. Pressing OK picks a job class by Action and hands it this form's progress bar, row label
 * and both buttons, the shared DataSet and, for the END jobs, the dates and authorisation values.
 * It then starts the job's bgwork so the work runs off the form thread. Both buttons are disabled
 * first. If setting up or starting the job throws, the error is shown and both buttons are enabled
 * again.
 */
using System;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using System.Data.OleDb;

using Microsoft.VisualBasic;
using Microsoft.VisualBasic.FileIO;
using Microsoft.VisualBasic.CompilerServices;

using Zippy.Common;
using S1.Business;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace EldaNex
{
    public class frmProgressBar1 : Form
    {
        #region Var

        CultureInfo culture = new CultureInfo("en-US");

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblRow;
        private System.Windows.Forms.Label lblCount;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.ProgressBar pgbData;

        #endregion

        #region Public Var

        /// <summary>
        /// Every job is handed this same DataSet object, not a copy, so the rows a caller loads
        /// before OK are what the job sees. Any change the job makes is made to the caller's object
        /// too.
        /// </summary>
        public System.Data.DataSet dsSource = new System.Data.DataSet("DataSetName");
        /// <summary>
        /// Connection settings are used only by the END-DAY and END-BAL jobs, which copy them onto
        /// the job class before it is built.
        /// </summary>
        public string strProvider;
        public string strServer;
        public string strDataBase;
        public string strUserId;
        public string strPassword;
        public string[] strSourceFile;
        public string strFileName;
        /// <summary>
        /// Only the two WRITE-XLS jobs receive this value; the xlsx writer does not.
        /// </summary>
        public string strExcelFx;
        public string strTableName;

        public string strReadEncode = "";
        public string strWriteEncode = "";
        public string ComCode = "";
        public string ComAccount = "";
        /// <summary>
        /// Both dates default to DateTime.MinValue when the caller sets nothing. END-DAY passes
        /// TxnDate, and END-BAL passes both.
        /// </summary>
        public DateTime TxnDate = DateTime.MinValue;
        public DateTime EndDate = DateTime.MinValue;
        public string Authorizer = "";
        public DateTime AuthDate = DateTime.MinValue;
        public string AuthStatus = "";
        public string Extension = "";
        /// <summary>
        /// Selects the job in btnOK_Click and is matched exactly and case-sensitively against the
        /// five case labels there, so "END-DAY" runs a job but "end-day" does not.
        /// </summary>
        public string Action = "";
        public bool Status = false;
        public bool bolRead = true;

        #endregion

        #region "New"

        public frmProgressBar1()
        {
            InitializeComponent();
        }

        #endregion

        #region Form Operation

        private void frmProgressBar1_Load(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Every case follows the same order: set any type-level connection settings, create the
        /// job, hand it the controls and data, and call bgwork.RunWorkerAsync last. Starting last
        /// means nothing is assigned after the work may already be running.
        /// </summary>
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            // Disabling both buttons before anything else stops a second click from starting
            // another job on the same controls and DataSet while the first runs.
            btnOK.Enabled = false;
            btnCancel.Enabled = false;
            switch (Action)
            {
                case "END-DAY":

                    try
                    {
                        // These settings are assigned on the ClassDbEndDay1 type itself as static
                        // members, not on the instance. They are therefore in place before the
                        // instance is created and stay set for later jobs of that type.
                        ClassDbEndDay1.Provider = strProvider;
                        ClassDbEndDay1.Server = strServer;
                        ClassDbEndDay1.DataBase = strDataBase;
                        ClassDbEndDay1.UserId = strUserId;
                        ClassDbEndDay1.Password = strPassword;

                        ClassDbEndDay1 clsDbEndDay = new ClassDbEndDay1();
                        // The job reports into this form's progress bar and row label, starting
                        // with numerator 0 and denominator 100.
                        clsDbEndDay.senderProgressBar = this.pgbData;
                        clsDbEndDay.numerator = 0;
                        clsDbEndDay.denominator = 100;
                        clsDbEndDay.senderCount = this.lblRow;
                        clsDbEndDay.TxnDate = TxnDate;
                        clsDbEndDay.Authorizer = Authorizer;
                        clsDbEndDay.AuthDate = AuthDate;
                        clsDbEndDay.AuthStatus = AuthStatus;
                        // Both buttons are handed over as well, so the job can reach them while it
                        // runs.
                        clsDbEndDay.senderOK = this.btnOK;
                        clsDbEndDay.senderCancel = this.btnCancel;
                        clsDbEndDay.dsSource = this.dsSource;
                        clsDbEndDay.strTableName = this.strTableName;
                        // The company code comes from frmMain.CompanyCode rather than from this
                        // form's ComCode field, while ComAccount comes from this form.
                        clsDbEndDay.ComCode = frmMain.CompanyCode;
                        clsDbEndDay.ComAccount = ComAccount;
                        // RunWorkerAsync returns once the work is started. The catch below
                        // therefore covers failures while setting up and starting, not errors
                        // raised inside the job itself.
                        clsDbEndDay.bgwork.RunWorkerAsync();
                        Status = clsDbEndDay.bolDone;
                    }
                    catch (Exception ex)
                    {
                        // A failure before the job starts leaves nothing running, so both buttons
                        // are enabled again, either to retry or to close.
                        MessageBox.Show(ex.Message, "Error on " + this.Text,
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        btnOK.Enabled = true;
                        btnCancel.Enabled = true;
                    }
                    break;

                // Takes the same steps as END-DAY but with ClassDbEndBal1, and also passes
                // EndDate, which END-DAY does not.
                case "END-BAL":
                    try
                    {
                        ClassDbEndBal1.Provider = strProvider;
                        ClassDbEndBal1.Server = strServer;
                        ClassDbEndBal1.DataBase = strDataBase;
                        ClassDbEndBal1.UserId = strUserId;
                        ClassDbEndBal1.Password = strPassword;

                        ClassDbEndBal1 clsDbEndBal = new ClassDbEndBal1();
                        clsDbEndBal.senderProgressBar = this.pgbData;
                        clsDbEndBal.numerator = 0;
                        clsDbEndBal.denominator = 100;
                        clsDbEndBal.senderCount = this.lblRow;
                        clsDbEndBal.TxnDate = TxnDate;
                        clsDbEndBal.EndDate = EndDate;
                        clsDbEndBal.Authorizer = Authorizer;
                        clsDbEndBal.AuthDate = AuthDate;
                        clsDbEndBal.AuthStatus = AuthStatus;
                        clsDbEndBal.senderOK = this.btnOK;
                        clsDbEndBal.senderCancel = this.btnCancel;
                        clsDbEndBal.dsSource = this.dsSource;
                        clsDbEndBal.strTableName = this.strTableName;
                        clsDbEndBal.ComCode = frmMain.CompanyCode;
                        clsDbEndBal.ComAccount = ComAccount;
                        clsDbEndBal.bgwork.RunWorkerAsync();
                        Status = clsDbEndBal.bolDone;
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, "Error on " + this.Text,
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        btnOK.Enabled = true;
                        btnCancel.Enabled = true;
                    }
                    break;

                // Writes to strFileName with ClassWrite1xlsx. No connection settings or dates are
                // passed, and unlike the two WRITE-XLS cases below it gets no strExcelFx.
                case "WRITE-XLSx":
                    try
                    {
                        ClassWrite1xlsx clsWrite = new ClassWrite1xlsx();
                        clsWrite.senderProgressBar = this.pgbData;
                        clsWrite.numerator = 0;
                        clsWrite.denominator = 100;
                        clsWrite.senderCount = this.lblRow;
                        clsWrite.senderOK = this.btnOK;
                        clsWrite.senderCancel = this.btnCancel;
                        clsWrite.dsSource = this.dsSource;
                        clsWrite.strTableName = this.strTableName;
                        clsWrite.strFileName = this.strFileName;
                        clsWrite.bgwork.RunWorkerAsync();
                        Status = clsWrite.bolDone;
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, "Error on " + this.Text,
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        btnOK.Enabled = true;
                        btnCancel.Enabled = true;
                    }
                    break;

                // ClassWrite1xls gets the same controls, DataSet, table and file name as the xlsx
                // writer, plus strExcelFx.
                case "WRITE-XLS-all":
                    try
                    {
                        ClassWrite1xls clsWrite = new ClassWrite1xls();
                        clsWrite.senderProgressBar = this.pgbData;
                        clsWrite.numerator = 0;
                        clsWrite.denominator = 100;
                        clsWrite.senderCount = this.lblRow;
                        clsWrite.senderOK = this.btnOK;
                        clsWrite.senderCancel = this.btnCancel;
                        clsWrite.dsSource = this.dsSource;
                        clsWrite.strTableName = this.strTableName;
                        clsWrite.strFileName = this.strFileName;
                        clsWrite.strExcelFx = this.strExcelFx;
                        clsWrite.bgwork.RunWorkerAsync();
                        Status = clsWrite.bolDone;
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, "Error on " + this.Text,
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        btnOK.Enabled = true;
                        btnCancel.Enabled = true;
                    }
                    break;

                // Set up exactly like WRITE-XLS-all; nothing this form passes differs between the
                // two Action values.
                case "WRITE-XLS-webui":
                    try
                    {
                        ClassWrite1xls clsWrite = new ClassWrite1xls();
                        clsWrite.senderProgressBar = this.pgbData;
                        clsWrite.numerator = 0;
                        clsWrite.denominator = 100;
                        clsWrite.senderCount = this.lblRow;
                        clsWrite.senderOK = this.btnOK;
                        clsWrite.senderCancel = this.btnCancel;
                        clsWrite.dsSource = this.dsSource;
                        clsWrite.strTableName = this.strTableName;
                        clsWrite.strFileName = this.strFileName;
                        clsWrite.strExcelFx = this.strExcelFx;
                        clsWrite.bgwork.RunWorkerAsync();
                        Status = clsWrite.bolDone;
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, "Error on " + this.Text,
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        btnOK.Enabled = true;
                        btnCancel.Enabled = true;
                    }
                    break;

                default:

                    break;
            }
        }

        /// <summary>
        /// Cancel closes the form. Starting a job disables this button, so a job started from this
        /// dialog cannot be cancelled here.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void ResizeForm()
        {
            this.Width = this.pgbData.Width + 30;
            this.Height = btnCancel.Location.Y + 80;
        }

        #endregion

        #region Designer

        /// <summary>
        /// components is only declared and never assigned in InitializeComponent, so it stays null
        /// and only base.Dispose runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the dialog and wires the OK, Cancel and Load handlers. ControlBox is false, so
        /// there is no title-bar close button and Cancel is the dialog's own way out. lblRow and
        /// lblCount sit almost on top of each other at the top left and start empty.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblRow = new System.Windows.Forms.Label();
            this.lblCount = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.pgbData = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // lblRow
            // 
            this.lblRow.AutoSize = true;
            this.lblRow.Location = new System.Drawing.Point(9, 7);
            this.lblRow.Name = "lblRow";
            this.lblRow.Size = new System.Drawing.Size(0, 13);
            this.lblRow.TabIndex = 23;
            // 
            // lblCount
            // 
            this.lblCount.AutoSize = true;
            this.lblCount.Location = new System.Drawing.Point(7, 7);
            this.lblCount.Name = "lblCount";
            this.lblCount.Size = new System.Drawing.Size(0, 13);
            this.lblCount.TabIndex = 22;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(366, 63);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(153, 63);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "&OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // pgbData
            // 
            this.pgbData.Location = new System.Drawing.Point(6, 23);
            this.pgbData.Name = "pgbData";
            this.pgbData.Size = new System.Drawing.Size(587, 26);
            this.pgbData.TabIndex = 19;
            // 
            // frmProgressBar1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(599, 92);
            this.ControlBox = false;
            this.Controls.Add(this.lblRow);
            this.Controls.Add(this.lblCount);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.pgbData);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmProgressBar1";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Progress";
            this.Load += new System.EventHandler(this.frmProgressBar1_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
