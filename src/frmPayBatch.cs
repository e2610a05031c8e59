/*
 * A dialog that adds or edits one payment batch record. The caller sets Action to "ADD" or "EDIT",
 * and sets Key when editing, before showing it. Load binds the debit-account combo through the
 * business layer, computes the year offsets and, when editing, copies the stored batch into the
 * controls. Choosing an account pulls its customer reference and, when adding, its payment cycle
 * from ConfigXML. OK validates, then inserts or updates through blPAYBATCH and sets Status before
 * closing; bolOnLoad keeps the account handler idle until Load has finished.
 */
using System;
using System.Web;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;
using S1.Business;
using System.IO;

namespace EldaNex
{
    public class frmPayBatch : System.Windows.Forms.Form
    {
        /// <summary>
        /// Set to true only after Insert or UpdateByPk returns without throwing, so the caller can
        /// read it after the dialog closes to tell whether anything was saved.
        /// </summary>
        public bool Status;
        /// <summary>
        /// These three statics are shared by every instance and overwritten on each Load: ERA is
        /// the value-date text, DiffERA is the Thai Buddhist year minus the Gregorian year, and
        /// DifYear is ERA's year minus the Gregorian year.
        /// </summary>
        public static string ERA = "";
        public static int DiffERA = 0;
        public static int DifYear = 0;

        #region "Declaration"
        /// <summary>
        /// Field initializers run before the constructor body, so this captures the thread culture
        /// as it was before the constructor switches the thread to en-US.
        /// </summary>
        readonly CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
        private DataSet dsSource = new DataSet("DataSetName");
        private DateTimePicker dtpERA = new DateTimePicker();
        readonly blPAYBATCH cblPAYBATCH = new blPAYBATCH();
        DataTable dtPAYBATCH = new DataTable();
        string strFileXmlPath = "";
        #endregion

        #region "GetSet Public Variable"

        private string _Key;
        public string Key
        {
            get { return _Key; }
            set { _Key = value; }
        }

        private string _Action;
        public string Action
        {
            get { return _Action; }
            set { _Action = value; }
        }

        private string _MasterName;
        public string MasterName
        {
            get { return _MasterName; }
            set { _MasterName = value; }
        }

        private DataRow drPAYBATCH;
        /// <summary>
        /// Starts true so that SelectedValueChanged events raised while the combo is bound and
        /// filled during Load are ignored; the finally block in Load clears it.
        /// </summary>
        private bool bolOnLoad = true;
        #endregion

        #region "Windows Component"
        private System.ComponentModel.IContainer components;

        private GroupBox grbBatchDesc;
        private TextBox txtCustRef;
        private Label lblCustRef;
        private Label lblComAcc;
        private Button btnCancel;
        private Button btnOK;
        private ComboBox cbbComAcc;
        private RadioButton rdbSameDay;
        private RadioButton rdbNextDay;
        private Label lblPayCycle;
        private Label lblValueDate;
        private DateTimePicker dtpValueDate;
        private TextBox txtBatchRef;
        private Label lblBatchRef;
        private CheckBox chkAccLevel;
        private CheckBox chkSelectGen;
        #endregion

        public frmPayBatch()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // This switches the whole thread, not just this form, to en-US, so picker text uses
            // Gregorian years and English month names and ends in a four-digit year that Load
            // slices off.
            System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
            System.Globalization.DateTimeFormatInfo dateInfo = System.Threading.Thread.CurrentThread.CurrentCulture.DateTimeFormat;
            this.dtpERA.CustomFormat = "dd MMM yyyy";
            this.dtpERA.Format = DateTimePickerFormat.Custom;
            this.dtpValueDate.CustomFormat = "dd MMM yyyy";
            this.dtpValueDate.Format = DateTimePickerFormat.Custom;
        }
        private void frmPayBatch_Load(object sender, EventArgs e)
        {
            try
            {
                string appPath = Directory.GetCurrentDirectory();

                strFileXmlPath = appPath + "\\config.xml";

                // With the format "dd MMM yyyy", the last four characters of this text are the
                // year. If that year matches the clock's Gregorian year, DifYear is 0. If it were
                // 543 ahead, as ThaiBuddhistCalendar years are, DifYear would be 543.
                ERA = dtpValueDate.Text;
                DateTime DateTime_2 = DateTime.Now;
                string s = DateTime.Now.ToString("yyyy", System.Globalization.CultureInfo.InvariantCulture);
                int Int32_1 = new System.Globalization.ThaiBuddhistCalendar().GetYear(DateTime_2); //พ.ศ. ปัจจุบัน
                int Int32_2 = Convert.ToInt16(s); //ค.ศ. ปัจจุบัน

                DiffERA = Int32_1 - Int32_2;

                int Int32_3 = Convert.ToInt16(ERA.Substring(ERA.Length - 4, 4)); //ERA
                DifYear = Int32_3 - Int32_2;

                // Binding the combo raises SelectedValueChanged, but bolOnLoad is still true, so
                // no account lookup happens here.
                DataMaster();

                //Clear current data in control
                if (_Action != "ADD")
                {
                    // In both modes the selection is cleared, so no account is preselected; in
                    // edit mode the stored account is applied further down.
                    cbbComAcc.SelectedIndex = -1;
                }
                else
                {
                    if (cbbComAcc.Items.Count > 0)
                    {
                        cbbComAcc.SelectedIndex = -1;
                    }
                    else
                    {
                        // This runs while bolOnLoad is still true, so the handler returns without
                        // reading anything.
                        cbbComAcc_SelectedValueChanged(null, null);
                    }
                }

                txtCustRef.Text = "";
                txtBatchRef.Text = "";
                dtpValueDate.Value = DateTime.Today;
                // Both check boxes are hidden in the designer, so their values come only from this
                // default, the ADD case or the stored row.
                chkAccLevel.Checked = frmMain.CompanyAccLevel;
                switch (_Action)
                {
                    case "ADD":
                        chkSelectGen.Checked = true;
                        break;
                    case "EDIT":
                        // A non-numeric Key throws here, and the catch below shows the message;
                        // the form still opens with the reset values.
                        dtPAYBATCH = cblPAYBATCH.SelectByPk(Convert.ToInt64(Key));
                        if (dtPAYBATCH.Rows.Count > 0)
                        {
                            drPAYBATCH = dtPAYBATCH.Rows[0];
                            if (drPAYBATCH["DebitAccountNo"] != System.DBNull.Value)
                                cbbComAcc.SelectedValue = drPAYBATCH["DebitAccountNo"].ToString();
                            if (drPAYBATCH["CustRef"] != System.DBNull.Value)
                                txtCustRef.Text = drPAYBATCH["CustRef"].ToString();
                            // A case-insensitive match on either pattern string disables the box
                            // so it can't be edited; any other reference stays editable.
                            if (txtCustRef.Text.ToLower() == "mmddhhmmssff" || txtCustRef.Text.ToLower() == "yymmddhhmmss")
                            {
                                txtCustRef.Enabled = false;
                            }
                            else
                            {
                                txtCustRef.Enabled = true;
                            }
                            if (drPAYBATCH["BatchRef"] != System.DBNull.Value)
                                txtBatchRef.Text = drPAYBATCH["BatchRef"].ToString();
                           
                            if (drPAYBATCH["ValueDate"] != System.DBNull.Value)
                                dtpValueDate.Value = Convert.ToDateTime(drPAYBATCH["ValueDate"]);
                            // Only the stored value "2" selects Same Day; DBNull or any other
                            // value leaves the designer default, Next Day, checked.
                            if (drPAYBATCH["PromptpayCycle"] != System.DBNull.Value && drPAYBATCH["PromptpayCycle"].ToString() == "2")
                                rdbSameDay.Checked = true;
                            if (drPAYBATCH["AccLevel"] != System.DBNull.Value)
                                chkAccLevel.Checked = Convert.ToBoolean(drPAYBATCH["AccLevel"]);
                            if (drPAYBATCH["SelectGen"] != System.DBNull.Value)
                                chkSelectGen.Checked = Convert.ToBoolean(drPAYBATCH["SelectGen"]);
                        }

                        break;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error on " + this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Initialize completed
                this.bolOnLoad = false;
            }
        }
        private void btnOK_Click(object sender, EventArgs e)
        {
            // If validation fails, nothing is saved and the dialog stays open with the user's
            // entries.
            if (ValidateData())
            {
                try
                {
                    string DebitCompanyAccNo = "";
                    if (cbbComAcc.SelectedValue != null)
                    {
                        DebitCompanyAccNo = cbbComAcc.SelectedValue.ToString();
                    }

                    string CustRef = txtCustRef.Text;

                    string batchRef = txtBatchRef.Text;

                    DateTime ValueDate = dtpValueDate.Value;
                    // An empty string stands for Next Day and "2" for Same Day, the same encoding
                    // that Load and ConfigXML's cycle value are read with.
                    string PmtCycle = "";
                    if(rdbSameDay.Checked)
                        PmtCycle = "2";

                    bool AccLevel = chkAccLevel.Checked;

                    bool SelectGen = chkSelectGen.Checked;
                    // For an Action other than ADD or EDIT, nothing is saved, Status stays
                    // unchanged and the dialog still closes.
                    switch (_Action)
                    {
                        case "ADD":
                            cblPAYBATCH.Insert(frmMain.CompanyCode, DebitCompanyAccNo, DebitCompanyAccNo, CustRef, DateTime.MinValue, batchRef, ValueDate, PmtCycle, AccLevel, SelectGen);
                            Status = true;
                            break;
                        case "EDIT":
                            cblPAYBATCH.UpdateByPk(frmMain.CompanyCode, DebitCompanyAccNo, DebitCompanyAccNo, CustRef, DateTime.MinValue, batchRef, ValueDate , PmtCycle, AccLevel, SelectGen, Convert.ToInt64(Key));
                            Status = true;
                            break;
                    }
                    
                    // This is reached only if the save did not throw; on an exception the message
                    // is shown and the dialog stays open.
                    Close();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Error on " + this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
        /// <summary>
        /// Fills the combo with the rows returned for frmMain.CompanyNo and frmMain.LogOnUserNo,
        /// using AccountNo as the value and AccName as the display text.
        /// </summary>
        private void DataMaster()
        {

            blCOMACCOUNTUSERID cblCOMACCOUNTUSERID = new blCOMACCOUNTUSERID();
            DataTable dt = new DataTable();
            dt.Clear();
            dt = cblCOMACCOUNTUSERID.SelectByPkComAccUser_AccNo(frmMain.CompanyNo, frmMain.LogOnUserNo);


            cbbComAcc.Items.Clear();
            cbbComAcc.DataSource = dt;
            cbbComAcc.DisplayMember = dt.TableName;
            // Columns returns null for a missing column name, so a result without AccountNo or
            // AccName throws here and Load's catch reports it.
            cbbComAcc.ValueMember = dt.Columns["AccountNo"].ToString();
            cbbComAcc.DisplayMember = dt.Columns["AccName"].ToString();
        }

        private void cbbComAcc_SelectedValueChanged(object sender, EventArgs e)
        {
            // Does nothing until Load has finished, so the values Load sets are not replaced by
            // account defaults.
            if (!this.bolOnLoad)
            {
                if (cbbComAcc.SelectedValue != null)
                {
                    string debitAccNo = "";
                    string strComAccNo = cbbComAcc.SelectedValue != null ? cbbComAcc.SelectedValue.ToString() : "";
                    blCOMACCOUNT cblCOMACCOUNT = new blCOMACCOUNT();
                    DataTable dt = new DataTable();

                    // Looks up the selected account for the company. If no row comes back,
                    // debitAccNo stays empty and the payment cycle below is left unchanged.
                    dt = cblCOMACCOUNT.SelectByPk(frmMain.CompanyNo, strComAccNo);
                    if (dt.Rows.Count > 0)
                    {
                        DataRow dr = dt.Rows[0];
                        if (dr["AccountNo"] != System.DBNull.Value)
                        {
                            debitAccNo = dr["AccountNo"].ToString();
                            cbbComAcc.SelectedValue = debitAccNo;
                        }
                        // Choosing an account replaces any customer reference the user has typed
                        // with the account's CustomerRef, in edit mode as well.
                        if (dr["CustomerRef"] != System.DBNull.Value)
                            txtCustRef.Text = dr["CustomerRef"].ToString();
                        if (txtCustRef.Text.ToLower() == "mmddhhmmssff" || txtCustRef.Text.ToLower() == "yymmddhhmmss")
                        {
                            txtCustRef.Enabled = false;
                        }
                        else
                        {
                            txtCustRef.Enabled = true;
                        }

                    }



                    // The payment cycle is taken from ConfigXML only when adding; in edit mode the
                    // stored cycle chosen in Load is kept.
                    if (_Action == "ADD")
                    {
                        if (debitAccNo != "")
                        {

                            string promptpayCycle = ConfigXML.GetCorpSetupPayCycle(frmMain.CompanyCode, debitAccNo);
                            if (promptpayCycle == "2")
                                rdbSameDay.Checked = true;
                            else
                                rdbNextDay.Checked = true;
                        }

                    }
                }
            }
        }
      
        /// <summary>
        /// Collects every failure into one message and shows a single box, returning false if any
        /// check failed.
        /// </summary>
        private bool ValidateData()
        {
            bool Output = true;
            string strMsg = "";
            if (this.cbbComAcc.SelectedIndex == -1)
            {
                strMsg += "Please select debit Company Account No.\r\n";
                Output = false;
            }


            // If the picked date is yesterday, TotalDays is about -1 and the check fails. If it is
            // today at midnight, the result is 0 and passes. Any time later today is positive and
            // also passes.
            TimeSpan difference = this.dtpValueDate.Value - DateTime.Today;
            if (difference.TotalDays < 0)
            {
                strMsg += "The payment date must not be retroactive.\r\n";
                Output = false;
            }

            if (Output == false)
            {
                MessageBox.Show(strMsg, "Validation", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            return Output;
        }
        #region "Window Form Designer generated code "

        //Form overrides dispose to clean up the component list.
        protected override void Dispose(bool disposing)
        {
            // Releases the designer's component container only on an explicit dispose, before the
            // base Form releases its own controls.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        // NOTE: The following procedure is required by the Windows Form Designer
        // It can be modified using the Windows Form Designer.
        // Do not modify it using the code editor.

        private void InitializeComponent()
        {
            this.grbBatchDesc = new System.Windows.Forms.GroupBox();
            this.chkAccLevel = new System.Windows.Forms.CheckBox();
            this.lblBatchRef = new System.Windows.Forms.Label();
            this.txtBatchRef = new System.Windows.Forms.TextBox();
            this.rdbSameDay = new System.Windows.Forms.RadioButton();
            this.rdbNextDay = new System.Windows.Forms.RadioButton();
            this.lblPayCycle = new System.Windows.Forms.Label();
            this.lblValueDate = new System.Windows.Forms.Label();
            this.dtpValueDate = new System.Windows.Forms.DateTimePicker();
            this.cbbComAcc = new System.Windows.Forms.ComboBox();
            this.txtCustRef = new System.Windows.Forms.TextBox();
            this.lblCustRef = new System.Windows.Forms.Label();
            this.lblComAcc = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.chkSelectGen = new System.Windows.Forms.CheckBox();
            this.grbBatchDesc.SuspendLayout();
            this.SuspendLayout();
            // 
            // grbBatchDesc
            // 
            this.grbBatchDesc.Controls.Add(this.chkSelectGen);
            this.grbBatchDesc.Controls.Add(this.chkAccLevel);
            this.grbBatchDesc.Controls.Add(this.lblBatchRef);
            this.grbBatchDesc.Controls.Add(this.txtBatchRef);
            this.grbBatchDesc.Controls.Add(this.rdbSameDay);
            this.grbBatchDesc.Controls.Add(this.rdbNextDay);
            this.grbBatchDesc.Controls.Add(this.lblPayCycle);
            this.grbBatchDesc.Controls.Add(this.lblValueDate);
            this.grbBatchDesc.Controls.Add(this.dtpValueDate);
            this.grbBatchDesc.Controls.Add(this.cbbComAcc);
            this.grbBatchDesc.Controls.Add(this.txtCustRef);
            this.grbBatchDesc.Controls.Add(this.lblCustRef);
            this.grbBatchDesc.Controls.Add(this.lblComAcc);
            this.grbBatchDesc.Location = new System.Drawing.Point(12, 12);
            this.grbBatchDesc.Name = "grbBatchDesc";
            this.grbBatchDesc.Size = new System.Drawing.Size(513, 179);
            this.grbBatchDesc.TabIndex = 2;
            this.grbBatchDesc.TabStop = false;
            this.grbBatchDesc.Text = "Batch Description";
            // 
            // chkAccLevel
            // 
            this.chkAccLevel.AutoSize = true;
            this.chkAccLevel.Location = new System.Drawing.Point(421, 145);
            this.chkAccLevel.Name = "chkAccLevel";
            this.chkAccLevel.Size = new System.Drawing.Size(77, 17);
            this.chkAccLevel.TabIndex = 9;
            this.chkAccLevel.Text = "Acc. Level";
            this.chkAccLevel.UseVisualStyleBackColor = true;
            this.chkAccLevel.Visible = false;
            // 
            // lblBatchRef
            // 
            this.lblBatchRef.Location = new System.Drawing.Point(6, 80);
            this.lblBatchRef.Name = "lblBatchRef";
            this.lblBatchRef.Size = new System.Drawing.Size(105, 13);
            this.lblBatchRef.TabIndex = 123;
            this.lblBatchRef.Text = "Batch Ref. : ";
            this.lblBatchRef.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtBatchRef
            // 
            this.txtBatchRef.BackColor = System.Drawing.SystemColors.Window;
            this.txtBatchRef.Location = new System.Drawing.Point(117, 77);
            this.txtBatchRef.MaxLength = 70;
            this.txtBatchRef.Name = "txtBatchRef";
            this.txtBatchRef.Size = new System.Drawing.Size(279, 20);
            this.txtBatchRef.TabIndex = 5;
            // 
            // rdbSameDay
            // 
            this.rdbSameDay.AutoSize = true;
            this.rdbSameDay.Location = new System.Drawing.Point(216, 143);
            this.rdbSameDay.Name = "rdbSameDay";
            this.rdbSameDay.Size = new System.Drawing.Size(74, 17);
            this.rdbSameDay.TabIndex = 8;
            this.rdbSameDay.Text = "Same Day";
            this.rdbSameDay.UseVisualStyleBackColor = true;
            // 
            // rdbNextDay
            // 
            this.rdbNextDay.AutoSize = true;
            this.rdbNextDay.Checked = true;
            this.rdbNextDay.Location = new System.Drawing.Point(117, 143);
            this.rdbNextDay.Name = "rdbNextDay";
            this.rdbNextDay.Size = new System.Drawing.Size(69, 17);
            this.rdbNextDay.TabIndex = 7;
            this.rdbNextDay.TabStop = true;
            this.rdbNextDay.Text = "Next Day";
            this.rdbNextDay.UseVisualStyleBackColor = true;
            // 
            // lblPayCycle
            // 
            this.lblPayCycle.Location = new System.Drawing.Point(6, 145);
            this.lblPayCycle.Name = "lblPayCycle";
            this.lblPayCycle.Size = new System.Drawing.Size(105, 13);
            this.lblPayCycle.TabIndex = 119;
            this.lblPayCycle.Text = "Payment Cycle : ";
            this.lblPayCycle.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblValueDate
            // 
            this.lblValueDate.Location = new System.Drawing.Point(6, 112);
            this.lblValueDate.Name = "lblValueDate";
            this.lblValueDate.Size = new System.Drawing.Size(105, 13);
            this.lblValueDate.TabIndex = 118;
            this.lblValueDate.Text = "Value Date : ";
            this.lblValueDate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dtpValueDate
            // 
            this.dtpValueDate.CalendarMonthBackground = System.Drawing.Color.White;
            this.dtpValueDate.Location = new System.Drawing.Point(117, 106);
            this.dtpValueDate.Name = "dtpValueDate";
            this.dtpValueDate.Size = new System.Drawing.Size(159, 20);
            this.dtpValueDate.TabIndex = 6;
            // 
            // cbbComAcc
            // 
            this.cbbComAcc.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.cbbComAcc.FormattingEnabled = true;
            this.cbbComAcc.Location = new System.Drawing.Point(117, 24);
            this.cbbComAcc.Name = "cbbComAcc";
            this.cbbComAcc.Size = new System.Drawing.Size(384, 21);
            this.cbbComAcc.TabIndex = 3;
            this.cbbComAcc.SelectedValueChanged += new System.EventHandler(this.cbbComAcc_SelectedValueChanged);
            // 
            // txtCustRef
            // 
            this.txtCustRef.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.txtCustRef.Location = new System.Drawing.Point(117, 51);
            this.txtCustRef.MaxLength = 70;
            this.txtCustRef.Name = "txtCustRef";
            this.txtCustRef.Size = new System.Drawing.Size(279, 20);
            this.txtCustRef.TabIndex = 4;
            // 
            // lblCustRef
            // 
            this.lblCustRef.Location = new System.Drawing.Point(6, 54);
            this.lblCustRef.Name = "lblCustRef";
            this.lblCustRef.Size = new System.Drawing.Size(105, 13);
            this.lblCustRef.TabIndex = 60;
            this.lblCustRef.Text = "Cust. Ref. : ";
            this.lblCustRef.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblComAcc
            // 
            this.lblComAcc.Location = new System.Drawing.Point(3, 27);
            this.lblComAcc.Name = "lblComAcc";
            this.lblComAcc.Size = new System.Drawing.Size(108, 13);
            this.lblComAcc.TabIndex = 8;
            this.lblComAcc.Text = "Debit Account : ";
            this.lblComAcc.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(288, 208);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(173, 208);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // chkSelectGen
            // 
            this.chkSelectGen.AutoSize = true;
            this.chkSelectGen.Location = new System.Drawing.Point(421, 122);
            this.chkSelectGen.Name = "chkSelectGen";
            this.chkSelectGen.Size = new System.Drawing.Size(79, 17);
            this.chkSelectGen.TabIndex = 124;
            this.chkSelectGen.Text = "Select Gen";
            this.chkSelectGen.UseVisualStyleBackColor = true;
            this.chkSelectGen.Visible = false;
            // 
            // frmPayBatch
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(539, 243);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.grbBatchDesc);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmPayBatch";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Payment Batch";
            this.Load += new System.EventHandler(this.frmPayBatch_Load);
            this.grbBatchDesc.ResumeLayout(false);
            this.grbBatchDesc.PerformLayout();
            this.ResumeLayout(false);

        }
        
        #endregion
    }
}
