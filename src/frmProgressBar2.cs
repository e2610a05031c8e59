/*
 * Drives a two-stage import from a progress dialog with two bars, one per file or table and one
 * per row, plus a time label. The caption of btnOK picks the stage. With "&OK", a reader chosen by
 * Extension and the source file type loads data into dsSource; with "SAVE", an insert job chosen
 * by Extension writes dsSource to the database. Each job receives both bars, the labels, both
 * buttons, the DataSet and strTableName, and is started through its bgwork. Both buttons are
 * disabled first, and any exception while choosing, building or starting a job is shown and both
 * buttons come back.
 */
using System;
using System.IO;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data.OleDb;

using Microsoft.VisualBasic;
using Microsoft.VisualBasic.FileIO;
using Microsoft.VisualBasic.CompilerServices;

using Zippy.Common;
using S1.Business;

namespace EldaNex
{
    public class frmProgressBar2 : Form
    {
        #region Var

        CultureInfo culture = new CultureInfo("en-US");

        private System.ComponentModel.IContainer components;
        private DBUserIdPassword myDBUserIdPassword = new DBUserIdPassword();
        /// <summary>
        /// These fields back the Key1 and Key2 properties. They start null and are forwarded only
        /// to the three single-file readers used for VENDOR and PAYMENT.
        /// </summary>
        private string _Key1;
        private string _Key2;

        private System.Windows.Forms.Label lblTimeSpan;
        private System.Windows.Forms.Label lblRow;
        private System.Windows.Forms.ProgressBar pgbRow;
        private System.Windows.Forms.Label lblTable;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.ProgressBar pgbTable;

        #endregion

        #region Public Var

        /// <summary>
        /// Both stages use this one object: the reader fills the caller's DataSet through this
        /// reference, and the insert job reads the same instance. Reading and saving therefore work
        /// on the same data unless the caller replaces it in between.
        /// </summary>
        public System.Data.DataSet dsSource = new System.Data.DataSet("DataSetName");
        public string strProvider;
        public string strServer;
        public string strDataBase;
        public string strUserId;
        public string strPassword;
        /// <summary>
        /// strMultiSourceFile is the file list read only for PAY_RETURN. strSourceFile is the
        /// single file read for VENDOR and PAYMENT, and its extension picks the reader.
        /// </summary>
        public string[] strMultiSourceFile;
        public string strSourceFile;
        public string strDestinationFile;
        public string strFileName;
        public string strFileNameExt;
        public string strTableName;

        public string strReadEncode = "";
        public string strWriteEncode = "";
        public string ComCode = "";
        public DateTime TxnDate = DateTime.MinValue;
        public string Authorizer = "";
        public DateTime AuthDate = DateTime.MinValue;
        public string AuthStatus = "";
        /// <summary>
        /// Holds the import kind, VENDOR, PAYMENT or PAY_RETURN, not a file extension. Both stages
        /// of btnOK_Click match it exactly.
        /// </summary>
        public string Extension = "";
        public string Action = "";
        public bool Status = false;
        public bool bolRead = true;
        public bool bolWrite = true;

        /// <summary>
        /// A plain get/set over _Key1 with no checks; Key2 below works the same way.
        /// </summary>
        public string Key1
        {
            get
            {
                return _Key1;
            }
            set
            {
                _Key1 = value;
            }
        }
        public string Key2
        {
            get
            {
                return _Key2;
            }
            set
            {
                _Key2 = value;
            }
        }

        #endregion

        #region "New"

        public frmProgressBar2()
        {
            InitializeComponent();
        }

        #endregion

        #region Form Operation

        /// <summary>
        /// Clears the sample texts the designer puts in the labels, such as "1 of 100 lines", so
        /// they do not show before a job reports progress, then sizes the window.
        /// </summary>
        private void frmProgressBar2_Load(object sender, System.EventArgs e)
        {
            lblTable.Text = "";
            lblRow.Text = "";
            lblTimeSpan.Text = "";

            ResizeForm();
        }

        /// <summary>
        /// The exact caption of btnOK, ampersand included, picks the branch. "&amp;OK", the
        /// designer's caption, reads the source; "SAVE" saves; any other caption matches neither
        /// case and starts nothing.
        /// </summary>
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            // Both buttons go off before the switch so a second click cannot start another job
            // against the same DataSet and controls.
            btnOK.Enabled = false;
            btnCancel.Enabled = false;
            // One try covers every branch. Because the jobs run through RunWorkerAsync, it catches
            // failures while choosing, building or starting a job, not errors raised later inside
            // the job.
            try
            {
                switch (btnOK.Text)
                {
                    case "&OK":

                        if (Extension == "VENDOR" || Extension == "PAYMENT")
                        {
                            // This local string hides the public bool field bolRead inside this
                            // block and leaves the field unchanged. It names the reader kind and
                            // stays empty for an unlisted extension.
                            string bolRead = "";
                            // Lower-casing makes the match case-insensitive, so "Pay.XLSX" gives
                            // ".xlsx" and the XLS reader. A name with no extension gives an empty
                            // string and no match. A null strSourceFile makes ToLower throw, which
                            // the catch at the end reports.
                            switch (System.IO.Path.GetExtension(strSourceFile).ToLower())
                            {
                                case ".txt": bolRead = "TXT"; break;
                                case ".csv": bolRead = "CSV"; break;
                                // .xls, .xlsx and .xlsm all go to the same XLS reader.
                                case ".xls": bolRead = "XLS"; break;
                                case ".xlsx": bolRead = "XLS"; break;
                                case ".xlsm": bolRead = "XLS"; break;
                            }
                            if (bolRead == "TXT")
                            {
                                // In the object initializer, names on the left are the job's
                                // members and names on the right are this form's, so Key1 = Key1
                                // copies the form's Key1 into the job.
                                new ClassRead2S1()
                                {
                                    strExtension = Extension
                                    ,SourceFile = strSourceFile
                                    ,strEncodingRead = strReadEncode
                                    ,senderProgressBarFile = this.pgbTable
                                    ,senderProgressBarRow = this.pgbRow
                                    ,numeratorFILE = 0
                                    ,numeratorROW = 0
                                    ,denominatorFILE = 100
                                    ,denominatorROW = 100
                                    ,senderCountFile = this.lblTable
                                    ,senderCountRow = this.lblRow
                                    ,senderTimeSpanFile = this.lblTimeSpan
                                    ,senderOK = this.btnOK
                                    ,senderCancel = this.btnCancel
                                    ,dsSource = this.dsSource
                                    ,strTableName = this.strTableName
                                    ,Key1 = Key1
                                    ,Key2 = Key2
                                }.bgwork.RunWorkerAsync();
                            }
                            else if (bolRead == "CSV")
                            {
                                // The CSV reader gets exactly the same settings as the TXT reader;
                                // only the job class differs.
                                new ClassRead2csv()
                                {
                                    strExtension = Extension
                                    ,SourceFile = strSourceFile
                                    ,strEncodingRead = strReadEncode
                                    ,senderProgressBarFile = this.pgbTable
                                    ,senderProgressBarRow = this.pgbRow
                                    ,numeratorFILE = 0
                                    ,numeratorROW = 0
                                    ,denominatorFILE = 100
                                    ,denominatorROW = 100
                                    ,senderCountFile = this.lblTable
                                    ,senderCountRow = this.lblRow
                                    ,senderTimeSpanFile = this.lblTimeSpan
                                    ,senderOK = this.btnOK
                                    ,senderCancel = this.btnCancel
                                    ,dsSource = this.dsSource
                                    ,strTableName = this.strTableName
                                    ,Key1 = Key1
                                    ,Key2 = Key2
                                }.bgwork.RunWorkerAsync();
                            }
                            else if (bolRead == "XLS")
                            {
                                new ClassRead2xls()
                                {
                                    strExtension = Extension
                                    ,SourceFile = strSourceFile
                                    ,strEncodingRead = strReadEncode
                                    ,senderProgressBarFile = this.pgbTable
                                    ,senderProgressBarRow = this.pgbRow
                                    ,numeratorFILE = 0
                                    ,numeratorROW = 0
                                    ,denominatorFILE = 100
                                    ,denominatorROW = 100
                                    ,senderCountFile = this.lblTable
                                    ,senderCountRow = this.lblRow
                                    ,senderTimeSpanFile = this.lblTimeSpan
                                    ,senderOK = this.btnOK
                                    ,senderCancel = this.btnCancel
                                    ,dsSource = this.dsSource
                                    ,strTableName = this.strTableName
                                    ,Key1 = Key1
                                    ,Key2 = Key2
                                }.bgwork.RunWorkerAsync();
                            }
                            else
                            {
                                // An unlisted extension starts no job. Only Cancel is enabled
                                // again so the dialog can be closed, and OK stays disabled.
                                btnCancel.Enabled = true;
                            }
                        }
                        else if (Extension == "PAY_RETURN")
                        {
                            // PAY_RETURN uses ClassRead2 with the whole strMultiSourceFile array
                            // instead of one file, and passes no Key1 or Key2.
                            new ClassRead2()
                            {
                                strExtension = Extension
                                ,SourceFile = strMultiSourceFile
                                ,strEncodingRead = strReadEncode
                                ,senderProgressBarFile = this.pgbTable
                                ,senderProgressBarRow = this.pgbRow
                                ,numeratorFILE = 0
                                ,numeratorROW = 0
                                ,denominatorFILE = 100
                                ,denominatorROW = 100
                                ,senderCountFile = this.lblTable
                                ,senderCountRow = this.lblRow
                                ,senderTimeSpanFile = this.lblTimeSpan
                                ,senderOK = this.btnOK
                                ,senderCancel = this.btnCancel
                                ,dsSource = this.dsSource
                                ,strTableName = this.strTableName
                            }.bgwork.RunWorkerAsync();
                        }
                        break;

                    case "SAVE":

                        // The VENDOR and PAYMENT insert jobs get no connection settings from this
                        // form. They receive only the company code, the progress controls, the
                        // DataSet and the table name.
                        if (Extension == "VENDOR")
                        {
                            new ClassDbInsertV2()
                            {
                                ComCode = frmMain.CompanyCode
                                ,senderProgressBarTable = this.pgbTable
                                ,senderProgressBarRow = this.pgbRow
                                ,numeratorTABLE = 0
                                ,numeratorROW = 0
                                ,denominatorTABLE = 100
                                ,denominatorROW = 100
                                ,senderCountTable = this.lblTable
                                ,senderCountRow = this.lblRow
                                ,senderOK = this.btnOK
                                ,senderCancel = this.btnCancel
                                ,dsSource = this.dsSource
                                ,strTableName = this.strTableName
                            }.bgwork.RunWorkerAsync();
                        }
                        else if (Extension == "PAYMENT")
                        {
                            new ClassDbInsertP2()
                            {
                                ComCode = frmMain.CompanyCode
                                ,senderProgressBarTable = this.pgbTable
                                ,senderProgressBarRow = this.pgbRow
                                ,numeratorTABLE = 0
                                ,numeratorROW = 0
                                ,denominatorTABLE = 100
                                ,denominatorROW = 100
                                ,senderCountTable = this.lblTable
                                ,senderCountRow = this.lblRow
                                ,senderOK = this.btnOK
                                ,senderCancel = this.btnCancel
                                ,dsSource = this.dsSource
                                ,strTableName = this.strTableName
                            }.bgwork.RunWorkerAsync();
                        }
                        else if (Extension == "PAY_RETURN")
                        {
                            // Only PAY_RETURN sets connection settings, as static members on the
                            // ClassDbInsert2 type, before building the instance.
                            ClassDbInsert2.Provider = strProvider;
                            ClassDbInsert2.Server = strServer;
                            ClassDbInsert2.DataBase = strDataBase;
                            ClassDbInsert2.UserId = strUserId;
                            ClassDbInsert2.Password = strPassword;

                            // The authorisation values here do not come from this form's
                            // Authorizer, AuthDate and AuthStatus fields. The authoriser is
                            // frmMain.LogOnName, the date is DateTime.Now at the moment SAVE is
                            // clicked, and the status is always "A".
                            new ClassDbInsert2()
                            {
                                ComCode = frmMain.CompanyCode
                                ,TxnDate = TxnDate
                                ,Authorizer = frmMain.LogOnName
                                ,AuthDate = DateTime.Now
                                ,AuthStatus = "A"
                                ,senderProgressBarTable = this.pgbTable
                                ,senderProgressBarRow = this.pgbRow
                                ,numeratorTABLE = 0
                                ,numeratorROW = 0
                                ,denominatorTABLE = 100
                                ,denominatorROW = 100
                                ,senderCountTable = this.lblTable
                                ,senderCountRow = this.lblRow
                                ,senderOK = this.btnOK
                                ,senderCancel = this.btnCancel
                                ,dsSource = this.dsSource
                                ,strTableName = this.strTableName
                            }.bgwork.RunWorkerAsync();
                        }
                        break;

                    default:

                        break;
                }
            }
            catch (Exception ex)
            {
                // After a failed start nothing is running, so both buttons are enabled again.
                MessageBox.Show(ex.Message, "Error on " + this.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                btnOK.Enabled = true;
                btnCancel.Enabled = true;
            }
        }

        /// <summary>
        /// Closes the form. While a job runs, this button stays disabled unless the job enables it
        /// again.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Fits the window to the controls. At designer size the width is 587 + 30 = 617 and the
        /// height is 126 + 80 = 206. Width and Height are outer sizes, including border and title
        /// bar.
        /// </summary>
        private void ResizeForm()
        {
            this.Width = this.pgbRow.Width + 30;
            this.Height = btnCancel.Location.Y + 80;
        }

        #endregion

        #region Designer

        protected override void Dispose(bool disposing)
        {
            // components is declared but never assigned in InitializeComponent, so it stays null
            // and only base.Dispose runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the table bar and label on top, the row bar and label below, then the time
        /// label, OK and Cancel, and wires the Click and Load handlers. The labels get sample texts
        /// here that the Load handler clears. ControlBox is false, so there is no title-bar close
        /// button, and the dialog opens centred on the screen rather than on its parent.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblTimeSpan = new System.Windows.Forms.Label();
            this.lblRow = new System.Windows.Forms.Label();
            this.pgbRow = new System.Windows.Forms.ProgressBar();
            this.lblTable = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.pgbTable = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // lblTimeSpan
            // 
            this.lblTimeSpan.AutoSize = true;
            this.lblTimeSpan.Location = new System.Drawing.Point(16, 95);
            this.lblTimeSpan.Name = "lblTimeSpan";
            this.lblTimeSpan.Size = new System.Drawing.Size(214, 13);
            this.lblTimeSpan.TabIndex = 27;
            this.lblTimeSpan.Text = "{0} days, {1} hours, {2} minues, {3} seconds";
            this.lblTimeSpan.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblRow
            // 
            this.lblRow.AutoSize = true;
            this.lblRow.Location = new System.Drawing.Point(16, 50);
            this.lblRow.Name = "lblRow";
            this.lblRow.Size = new System.Drawing.Size(71, 13);
            this.lblRow.TabIndex = 26;
            this.lblRow.Text = "1 of 100 rows";
            // 
            // pgbRow
            // 
            this.pgbRow.Location = new System.Drawing.Point(11, 66);
            this.pgbRow.Name = "pgbRow";
            this.pgbRow.Size = new System.Drawing.Size(587, 26);
            this.pgbRow.TabIndex = 25;
            // 
            // lblTable
            // 
            this.lblTable.AutoSize = true;
            this.lblTable.Location = new System.Drawing.Point(16, 7);
            this.lblTable.Name = "lblTable";
            this.lblTable.Size = new System.Drawing.Size(70, 13);
            this.lblTable.TabIndex = 24;
            this.lblTable.Text = "1 of 100 lines";
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(376, 126);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 22;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(163, 126);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 23;
            this.btnOK.Text = "&OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // pgbTable
            // 
            this.pgbTable.Location = new System.Drawing.Point(11, 23);
            this.pgbTable.Name = "pgbTable";
            this.pgbTable.Size = new System.Drawing.Size(587, 26);
            this.pgbTable.TabIndex = 21;
            // 
            // frmProgressBar2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(617, 157);
            this.ControlBox = false;
            this.Controls.Add(this.lblTimeSpan);
            this.Controls.Add(this.lblRow);
            this.Controls.Add(this.pgbRow);
            this.Controls.Add(this.lblTable);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.pgbTable);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmProgressBar2";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Progress";
            this.Load += new System.EventHandler(this.frmProgressBar2_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
