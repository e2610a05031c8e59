/*
 * Lets the user enter the opening cheque and balance figures for one company account, save them,
 * and then run the ending-balance process over a date range. The caller sets strComcode and
 * strAccount, and the Load handler uses them to fill the fields: from the saved first-balance row
 * if one exists, or else with a start date taken from the earliest balance-sheet or
 * payment-tracking record. btnOK_Click reads the figures back, updates or inserts the
 * first-balance row, and then opens a progress dialog for the "END-BAL" action. The caller can
 * read the public Status field afterwards to learn whether that dialog reported success.
 */
using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using System.Globalization;

namespace EldaNex
{
	public class frmBal1st : System.Windows.Forms.Form
	{
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtOnHandAmount;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtOnHandTotal;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.TextBox txtEndBalAmount;
		private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtEndBalTotal;
        private System.Windows.Forms.TextBox txtBalAmount;
        private System.Windows.Forms.Label lblBal1;
        private System.Windows.Forms.TextBox txtBalTotal;
        private System.Windows.Forms.Label lblBC2TxnDate;
        private System.Windows.Forms.DateTimePicker dtp1stDate;
        private System.Windows.Forms.DateTimePicker dtpERA = new System.Windows.Forms.DateTimePicker();
        /// <summary>
        /// Starts false and is set true only after the progress dialog opened from btnOK_Click
        /// reports success. It is never reset, so it stays true once set.
        /// </summary>
        public bool Status = false;
        /// <summary>
        /// The Load handler uses strComcode, and strAccount below, to query the saved balance, so
        /// the caller must set them before the form loads. btnOK_Click later replaces strAccount
        /// with the combo box selection.
        /// </summary>
        public string strComcode = "";
        private System.Windows.Forms.DateTimePicker dtpLastDate;
        public static String ERA = "";
        public static int DiffERA = 0;
        public static int DifYear = 0;
        public string strAccount = "";
        private System.Windows.Forms.ComboBox cbbComAcc;
        private System.Windows.Forms.Label lblComAcc;
        /// <summary>
        /// ID of the last first-balance row read in the Load handler; it stays 0 when no row is
        /// found or the ID is null.
        /// </summary>
        private long intRecno;
        /// <summary>
        /// Field initializers run before the constructor body, so this holds the thread culture
        /// from before the switch to en-US below.
        /// </summary>
        private System.Globalization.CultureInfo culture = Thread.CurrentThread.CurrentCulture;
        private DataSet dsSource = new DataSet("DataSetName");
        private Zippy.Common.DBUserIdPassword myDBUserIdPassword = new Zippy.Common.DBUserIdPassword();
        
        /// <summary>
        /// The thread culture is switched to en-US here, so the "#,##0" style text written in Load
        /// and the Convert.ToDecimal parsing in btnOK_Click both use a comma for thousands and a
        /// dot for decimals. Because the switch is made on the thread, it stays in effect after
        /// this form closes.
        /// </summary>
        public frmBal1st()
        {            
            InitializeComponent();
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
            DateTimeFormatInfo dfi = Thread.CurrentThread.CurrentCulture.DateTimeFormat;

            dtpERA.CustomFormat = "dd MMM yyyy";
            dtpERA.Format = DateTimePickerFormat.Custom;

            dtp1stDate.CustomFormat = "dd MMM yyyy";
            dtp1stDate.Format = DateTimePickerFormat.Custom;            
        }

        /// <summary>
        /// Fills the account combo box, resets every figure to "0" and the date to today, and then
        /// overwrites them with stored data. Any exception from the queries or conversions shows
        /// one error box, and the fields filled before it keep their values.
        /// </summary>
        private void frmBal1st_Load(object sender, System.EventArgs e)
        {
            S1.Business.blCOMACCOUNTUSERID dbBankActOpen = new S1.Business.blCOMACCOUNTUSERID();
            DataTable DT = new DataTable();

            DT.Clear();
            DT = dbBankActOpen.SelectByPkComAccUser_AccNo(frmMain.CompanyNo, frmMain.LogOnUserNo);

            cbbComAcc.Items.Clear();

            // Each item's value is the AccountNo column, which btnOK_Click reads through
            // SelectedValue. The later DisplayMember assignment, AccName, is the one the list
            // shows.
            cbbComAcc.DataSource = DT;
            cbbComAcc.DisplayMember = DT.TableName;
            cbbComAcc.ValueMember = DT.Columns["AccountNo"].ToString();
            cbbComAcc.DisplayMember = DT.Columns["AccName"].ToString();

            dtp1stDate.Value = System.DateTime.Today;

            txtOnHandTotal.Text = "0";
            txtOnHandAmount.Text = "0";

            txtBalTotal.Text = "0";
            txtBalAmount.Text = "0";

            txtEndBalTotal.Text = "0";
            txtEndBalAmount.Text = "0";

            try
            {
                S1.Business.blPaymentTracking dbPaymentTrack = new S1.Business.blPaymentTracking();
                DataTable dtPaymentTrack = new DataTable();
                DataRow drPaymentTrack;
                S1.Business.blBalanceFirst dbBalanceFirst = new S1.Business.blBalanceFirst();
                DataTable dtBalanceFirst = new DataTable();

                dtBalanceFirst = ((S1.Business._blBalanceFirst)dbBalanceFirst).SelectByPk(strComcode, strAccount);
                if (dtBalanceFirst.Rows.Count > 0)
                {
                    // If several rows come back, each one overwrites the fields, so the last row's
                    // values are the ones shown.
                    for (int i = 0; i <= dtBalanceFirst.Rows.Count - 1; i++)
                    {
                        DataRow dr = dtBalanceFirst.Rows[i];
                        if (dr["ID"] != System.DBNull.Value)
                        {
                            intRecno = System.Convert.ToInt64(dr["ID"].ToString());
                        }
                        if (dr["BalanceDate"] != System.DBNull.Value)
                        {
                            dtp1stDate.Value = System.Convert.ToDateTime(dr["BalanceDate"].ToString());
                        }
                        if (dr["OnHandTotal"] != System.DBNull.Value)
                        {
                            txtOnHandTotal.Text = System.Convert.ToInt32(dr["OnHandTotal"]).ToString("#,##0");
                        }
                        if (dr["OnHandAmount"] != System.DBNull.Value)
                        {
                            // The "#,##0.#0" format always prints two decimals, for example 1234.5
                            // becomes "1,234.50" and 1234 becomes "1,234.00".
                            txtOnHandAmount.Text = System.Convert.ToDecimal(dr["OnHandAmount"]).ToString("#,##0.#0");
                        }
                        if (dr["BalanceTotal"] != System.DBNull.Value)
                        {
                            txtBalTotal.Text = System.Convert.ToInt32(dr["BalanceTotal"]).ToString("#,##0");
                        }
                        if (dr["BalanceAmount"] != System.DBNull.Value)
                        {
                            txtBalAmount.Text = System.Convert.ToDecimal(dr["BalanceAmount"]).ToString("#,##0.#0");
                        }
                        if (dr["EndingBalanceTotal"] != System.DBNull.Value)
                        {
                            txtEndBalTotal.Text = System.Convert.ToInt32(dr["EndingBalanceTotal"]).ToString("#,##0");
                        }
                        if (dr["EndingBalanceAmount"] != System.DBNull.Value)
                        {
                            txtEndBalAmount.Text = System.Convert.ToDecimal(dr["EndingBalanceAmount"]).ToString("#,##0.#0");
                        }
                    }
                }
                else
                {
                    // With no saved first balance, the start date is set to the day before the
                    // first returned balance-sheet date. If a payment-tracking row also exists,
                    // its ValueDate wins because it is applied second: a ValueDate of 10 Mar gives
                    // 09 Mar.
                    S1.Business.blBalanceSheet dbBalanceSheet = new S1.Business.blBalanceSheet();
                    DataTable dtBalanceSheet = new DataTable();
                    DataRow drBalanceSheet;

                    dtBalanceSheet = dbBalanceSheet.SelectBy1stEndBalPk(strComcode, strAccount);
                    if (dtBalanceSheet.Rows.Count > 0)
                    {
                        // Only the row at index 0 is read. Later rows are skipped.
                        for (int i = 0; i <= dtBalanceSheet.Rows.Count - 1; i++)
                        {
                            if (i == 0)
                            {
                                drBalanceSheet = dtBalanceSheet.Rows[i];
                                if (drBalanceSheet["BalanceDate"] != System.DBNull.Value)
                                {
                                    dtp1stDate.Value = System.Convert.ToDateTime(drBalanceSheet["BalanceDate"].ToString()).AddDays(-1);
                                }
                            }
                        }
                    }

                    dtPaymentTrack = dbPaymentTrack.SelectBy1stEndBalPk(strComcode, strAccount);
                    if (dtPaymentTrack.Rows.Count > 0)
                    {

                        for (int i = 0; i <= dtPaymentTrack.Rows.Count - 1; i++)
                        {
                            if (i == 0)
                            {
                                drPaymentTrack = dtPaymentTrack.Rows[i];
                                if (drPaymentTrack["ValueDate"] != System.DBNull.Value)
                                {
                                    dtp1stDate.Value = System.Convert.ToDateTime(drPaymentTrack["ValueDate"].ToString()).AddDays(-1);
                                }
                            }
                        }
                    }
                }

                dtPaymentTrack.Clear();          
                // This query uses frmMain's company code and debit account, not strComcode and
                // strAccount. It sets the hidden end date to one day before the first row's
                // LastupdateStatus, and leaves the picker's default value when there are no rows.
                dtPaymentTrack = dbPaymentTrack.SelectByLastEndBalPk(frmMain.CompanyCode, frmMain.CompanyDebitAccount);

                if (dtPaymentTrack.Rows.Count > 0)
                {
                    for (int i = 0; i <= dtPaymentTrack.Rows.Count - 1; i++)
                    {
                        if (i == 0)
                        {
                            drPaymentTrack = dtPaymentTrack.Rows[i];
                            if (drPaymentTrack["LastupdateStatus"] != System.DBNull.Value)
                            {
                                dtpLastDate.Value = System.Convert.ToDateTime(drPaymentTrack["LastupdateStatus"].ToString()).AddDays(-1);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            { MessageBox.Show(ex.Message, "Balance Setup " + strComcode + " " + strAccount, MessageBoxButtons.OK, MessageBoxIcon.Error); }
        }

        /// <summary>
        /// Saves the entered figures for the selected account and then runs the ending-balance
        /// process from dtp1stDate to dtpLastDate.
        /// </summary>
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            Int64 intID = 0;
            DateTime dtBalanceDate = System.DateTime.Today;
            Int32 intOnHandTot, intBalTot, intEndBalTot;
            Decimal decOnHandAmt, decBalAmt, decEndBalAmt;

            dtBalanceDate = dtp1stDate.Value;
            // With no selection, the account becomes "". That empty value is used both for the
            // lookup and for the save.
            strAccount = cbbComAcc.SelectedValue != null ? cbbComAcc.SelectedValue.ToString() : "";

            try
            {
                // These parses run inside the try block, so a figure that can't be read shows the
                // message box below and nothing is saved.
                intOnHandTot = Int32.Parse(txtOnHandTotal.Text, NumberStyles.Integer | NumberStyles.AllowThousands);
                // Convert.ToDecimal accepts thousands separators under the en-US culture, so
                // "1,234.50" reads back as 1234.50.
                decOnHandAmt = System.Convert.ToDecimal(txtOnHandAmount.Text);

                intBalTot = Int32.Parse(txtBalTotal.Text, NumberStyles.Integer | NumberStyles.AllowThousands);
                decBalAmt = System.Convert.ToDecimal(txtBalAmount.Text);

                intEndBalTot = Int32.Parse(txtEndBalTotal.Text, NumberStyles.Integer | NumberStyles.AllowThousands);
                decEndBalAmt = System.Convert.ToDecimal(txtEndBalAmount.Text);

                S1.Business.blBalanceFirst dbBalanceFirst = new S1.Business.blBalanceFirst();
                DataTable dtBalanceFirst = new DataTable();

                dtBalanceFirst = ((S1.Business._blBalanceFirst)dbBalanceFirst).SelectByPk(strComcode, strAccount);

                if (dtBalanceFirst.Rows.Count > 0)         //Exists
                {
                    // Every returned row is updated with the same figures. A row whose ID is null
                    // reuses the ID from the row before it, or 0 if it is the first row.
                    for (int i = 0; i <= dtBalanceFirst.Rows.Count - 1; i++)
                    {
                        DataRow dr = dtBalanceFirst.Rows[i];
                        if (dr["ID"] != System.DBNull.Value)
                        {
                            intID = System.Convert.ToInt64(dr["ID"].ToString());
                        }

                        dbBalanceFirst.UpdateByPk(intID, strComcode, strAccount, dtBalanceDate, intOnHandTot, decOnHandAmt, intBalTot, decBalAmt, intEndBalTot, decEndBalAmt);                        
                    }
                }
                else
                {
                    dbBalanceFirst.Insert(strComcode, strAccount, dtBalanceDate, intOnHandTot, decOnHandAmt, intBalTot, decBalAmt, intEndBalTot, decEndBalAmt);
                }

                // The progress dialog receives the database connection settings, including the
                // decrypted password. It runs modally, so the code below waits until it closes.
                frmProgressBar1 fProgress1 = new frmProgressBar1();
                fProgress1.Action = "END-BAL";
                fProgress1.Status = false;
                fProgress1.ComCode = frmMain.CompanyCode;
                fProgress1.ComAccount = strAccount;
                fProgress1.TxnDate = dtp1stDate.Value;
                fProgress1.EndDate = dtpLastDate.Value;
                fProgress1.Authorizer = frmMain.LogOnName;
                fProgress1.AuthDate = System.DateTime.Now;
                fProgress1.AuthStatus = "A";
                fProgress1.strProvider = ConfigXML.strDatabase_Provider;
                fProgress1.strServer = ConfigXML.strDatabase_Server;
                fProgress1.strDataBase = ConfigXML.strDatabase_Name;
                fProgress1.strUserId = ConfigXML.strDatabase_UserId;
                fProgress1.strPassword = myDBUserIdPassword.DecryptPassword(ConfigXML.strDatabase_Password);
                fProgress1.ShowDialog();
                // Status only moves from false to true here. A failed run leaves it as it was.
                if (fProgress1.Status == true) Status = true;
            }
            catch (Exception ex)
            { MessageBox.Show(ex.Message, "Balance Setup " + strComcode + " " + strAccount, MessageBoxButtons.OK, MessageBoxIcon.Error); }
        }

        /// <summary>
        /// Closes without saving. The button's Cancel dialog result also ends a modal session.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #region Windows Form Designer generated code
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Disposes the designer component container when disposing is true, then lets the base
        /// Form release its handles.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Builds and places the controls. dtpLastDate is created hidden, so its value comes only
        /// from the Load handler. Clicking OK also sets the form's DialogResult to Cancel, so a
        /// modal instance closes after btnOK_Click returns.
        /// </summary>
        private void InitializeComponent()
        {
            this.label4 = new System.Windows.Forms.Label();
            this.txtOnHandAmount = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtOnHandTotal = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.txtEndBalAmount = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtEndBalTotal = new System.Windows.Forms.TextBox();
            this.txtBalAmount = new System.Windows.Forms.TextBox();
            this.lblBal1 = new System.Windows.Forms.Label();
            this.txtBalTotal = new System.Windows.Forms.TextBox();
            this.lblBC2TxnDate = new System.Windows.Forms.Label();
            this.dtp1stDate = new System.Windows.Forms.DateTimePicker();
            this.dtpLastDate = new System.Windows.Forms.DateTimePicker();
            this.cbbComAcc = new System.Windows.Forms.ComboBox();
            this.lblComAcc = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(10, 74);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(133, 13);
            this.label4.TabIndex = 157;
            this.label4.Text = "CHQ On-Hand Amoun. : ";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtOnHandAmount
            // 
            this.txtOnHandAmount.BackColor = System.Drawing.SystemColors.HighlightText;
            this.txtOnHandAmount.Location = new System.Drawing.Point(149, 71);
            this.txtOnHandAmount.Name = "txtOnHandAmount";
            this.txtOnHandAmount.Size = new System.Drawing.Size(197, 20);
            this.txtOnHandAmount.TabIndex = 155;
            this.txtOnHandAmount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(17, 48);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(126, 13);
            this.label5.TabIndex = 156;
            this.label5.Text = "CHQ On-Hand Total : ";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtOnHandTotal
            // 
            this.txtOnHandTotal.BackColor = System.Drawing.SystemColors.HighlightText;
            this.txtOnHandTotal.Location = new System.Drawing.Point(149, 45);
            this.txtOnHandTotal.Name = "txtOnHandTotal";
            this.txtOnHandTotal.Size = new System.Drawing.Size(197, 20);
            this.txtOnHandTotal.TabIndex = 154;
            this.txtOnHandTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(7, 197);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(136, 13);
            this.label3.TabIndex = 152;
            this.label3.Text = "Ending Balance Amount : ";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(10, 135);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(133, 13);
            this.label2.TabIndex = 151;
            this.label2.Text = "Balance Amoun. : ";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(215, 271);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 141;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnOK.Location = new System.Drawing.Point(93, 271);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 147;
            this.btnOK.Text = "&OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // txtEndBalAmount
            // 
            this.txtEndBalAmount.BackColor = System.Drawing.SystemColors.HighlightText;
            this.txtEndBalAmount.Location = new System.Drawing.Point(149, 194);
            this.txtEndBalAmount.Name = "txtEndBalAmount";
            this.txtEndBalAmount.Size = new System.Drawing.Size(197, 20);
            this.txtEndBalAmount.TabIndex = 146;
            this.txtEndBalAmount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(18, 171);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(125, 13);
            this.label1.TabIndex = 150;
            this.label1.Text = "Ending Balance Total : ";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtEndBalTotal
            // 
            this.txtEndBalTotal.BackColor = System.Drawing.SystemColors.HighlightText;
            this.txtEndBalTotal.Location = new System.Drawing.Point(149, 168);
            this.txtEndBalTotal.Name = "txtEndBalTotal";
            this.txtEndBalTotal.Size = new System.Drawing.Size(197, 20);
            this.txtEndBalTotal.TabIndex = 145;
            this.txtEndBalTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtBalAmount
            // 
            this.txtBalAmount.BackColor = System.Drawing.SystemColors.HighlightText;
            this.txtBalAmount.Location = new System.Drawing.Point(149, 132);
            this.txtBalAmount.Name = "txtBalAmount";
            this.txtBalAmount.Size = new System.Drawing.Size(197, 20);
            this.txtBalAmount.TabIndex = 144;
            this.txtBalAmount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblBal1
            // 
            this.lblBal1.Location = new System.Drawing.Point(17, 109);
            this.lblBal1.Name = "lblBal1";
            this.lblBal1.Size = new System.Drawing.Size(126, 13);
            this.lblBal1.TabIndex = 149;
            this.lblBal1.Text = "Balance Total : ";
            this.lblBal1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtBalTotal
            // 
            this.txtBalTotal.BackColor = System.Drawing.SystemColors.HighlightText;
            this.txtBalTotal.Location = new System.Drawing.Point(149, 106);
            this.txtBalTotal.Name = "txtBalTotal";
            this.txtBalTotal.Size = new System.Drawing.Size(197, 20);
            this.txtBalTotal.TabIndex = 143;
            this.txtBalTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblBC2TxnDate
            // 
            this.lblBC2TxnDate.Location = new System.Drawing.Point(38, 12);
            this.lblBC2TxnDate.Name = "lblBC2TxnDate";
            this.lblBC2TxnDate.Size = new System.Drawing.Size(105, 13);
            this.lblBC2TxnDate.TabIndex = 148;
            this.lblBC2TxnDate.Text = "Txn. Date : ";
            this.lblBC2TxnDate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dtp1stDate
            // 
            this.dtp1stDate.CalendarMonthBackground = System.Drawing.Color.White;
            this.dtp1stDate.Location = new System.Drawing.Point(149, 6);
            this.dtp1stDate.Name = "dtp1stDate";
            this.dtp1stDate.Size = new System.Drawing.Size(159, 20);
            this.dtp1stDate.TabIndex = 142;
            // 
            // dtpLastDate
            // 
            this.dtpLastDate.CalendarMonthBackground = System.Drawing.Color.White;
            this.dtpLastDate.Location = new System.Drawing.Point(201, 300);
            this.dtpLastDate.Name = "dtpLastDate";
            this.dtpLastDate.Size = new System.Drawing.Size(159, 20);
            this.dtpLastDate.TabIndex = 153;
            this.dtpLastDate.Visible = false;
            // 
            // cbbComAcc
            // 
            this.cbbComAcc.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.cbbComAcc.FormattingEnabled = true;
            this.cbbComAcc.Location = new System.Drawing.Point(149, 229);
            this.cbbComAcc.Name = "cbbComAcc";
            this.cbbComAcc.Size = new System.Drawing.Size(197, 21);
            this.cbbComAcc.TabIndex = 158;
            // 
            // lblComAcc
            // 
            this.lblComAcc.Location = new System.Drawing.Point(35, 232);
            this.lblComAcc.Name = "lblComAcc";
            this.lblComAcc.Size = new System.Drawing.Size(108, 13);
            this.lblComAcc.TabIndex = 159;
            this.lblComAcc.Text = "Debit Account : ";
            this.lblComAcc.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // frmBal1st
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(372, 326);
            this.Controls.Add(this.cbbComAcc);
            this.Controls.Add(this.lblComAcc);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtOnHandAmount);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txtOnHandTotal);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.txtEndBalAmount);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtEndBalTotal);
            this.Controls.Add(this.txtBalAmount);
            this.Controls.Add(this.lblBal1);
            this.Controls.Add(this.txtBalTotal);
            this.Controls.Add(this.lblBC2TxnDate);
            this.Controls.Add(this.dtp1stDate);
            this.Controls.Add(this.dtpLastDate);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmBal1st";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Balance Setup";
            this.Load += new System.EventHandler(this.frmBal1st_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }    
}
