/*
 * A dialog for adding or editing one company bank account record. On load it fills seven combo
 * boxes from the business layer and resets every input. When Action is "EDIT", it then reads the
 * record whose id is in Key and copies its non-null columns into the controls. OK validates the
 * inputs, then inserts a new record or runs a transactional update, passing the account number and
 * both cheque codes captured at load. Status turns true only after a save succeeds, so the caller
 * can check it after the dialog closes. Key and Action must be set before the form is shown,
 * because Load reads them.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;
using S1.Business;

namespace EldaNex
{
    public class frmComAccount : System.Windows.Forms.Form
    {
        #region "Variable"

        /// <summary>
        /// Set to true only after Insert or TransUpdateByIxRecno returns without throwing. It stays
        /// false on Cancel, on any error, and when Action matches neither case.
        /// </summary>
        public bool Status = false;

        CultureInfo culture = new CultureInfo("en-US");

        DataSet dsSource = new DataSet("DataSetName");

        /// <summary>
        /// Record id as text. btnOK_Click converts it with Convert.ToInt64 before checking Action,
        /// so even in ADD mode it must be null (which converts to 0) or numeric. Otherwise a
        /// FormatException is shown and nothing is saved.
        /// </summary>
        private string _Key;
        /// <summary>
        /// Compared case-sensitively with "ADD" and "EDIT" in both Load and OK.
        /// </summary>
        private string _Action;
        private string _MasterName;
        /// <summary>
        /// These three values are filled only in EDIT mode and only from non-null columns;
        /// otherwise they stay empty. They are sent as the last three arguments of
        /// TransUpdateByIxRecno, next to the edited values.
        /// </summary>
        string OldAccountNo = "";
        string OldChqcodesamearea = "";
        string OldChqcodeothersarea = "";
        /// <summary>
        /// First row of the EDIT lookup; stays null in ADD mode or when no row matches Key.
        /// </summary>
        DataRow drCOMACCOUNT = null;
        blCOMACCOUNT cblCOMACCOUNT = new blCOMACCOUNT();
        /// <summary>
        /// Replaced by the result of SelectByIxRecno during an EDIT load.
        /// </summary>
        DataTable dtCOMACCOUNT = new DataTable();

        blCOMPANY cblCOMPANY = new blCOMPANY();
        DataTable dtCOMPANY = new DataTable();
        blBANKCODE cblBANKCODE = new blBANKCODE();
        DataTable dtBANKCODE = new DataTable();
        #endregion

        /// <summary>
        /// Designer component container, released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblCustomerRef;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox txtCustomerRef;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Label lblComCode;
        private System.Windows.Forms.ComboBox cbbComCode;
        private System.Windows.Forms.TextBox txtAccountNo;
        private System.Windows.Forms.Label lblAccountNo;
        private System.Windows.Forms.ComboBox cbbBankCode;
        private System.Windows.Forms.Label lblBranchCode;
        private System.Windows.Forms.Label lblBankCode;
        private System.Windows.Forms.GroupBox grbProperty;
        private System.Windows.Forms.TextBox txtBranchCode;
        private System.Windows.Forms.TextBox txtAccName;
        private System.Windows.Forms.Label lblAccName;
        private System.Windows.Forms.CheckBox chkCrtPresent;
        private System.Windows.Forms.CheckBox chkSplitTxn;
        private System.Windows.Forms.CheckBox chkWhtPresent;
        private System.Windows.Forms.CheckBox chkInvPresent;
        private System.Windows.Forms.Label lblChqCodeOthersArea;
        private System.Windows.Forms.ComboBox cbbChqCodeOthersArea;
        private System.Windows.Forms.Label lblChqCodeSameArea;
        private System.Windows.Forms.ComboBox cbbChqCodeSameArea;
        private System.Windows.Forms.Label lblAccClearingHouse;
        private System.Windows.Forms.Label lblTrfCodeOthersBank;
        private System.Windows.Forms.ComboBox cbbTrfCodeOthersBank;
        private System.Windows.Forms.Label lblTrfCodeScbAccout;
        private System.Windows.Forms.ComboBox cbbTrfCodeScbAccout;
        private System.Windows.Forms.ComboBox cbbAccClearingHouse;

        public string Key
        {
            get
            {
                return _Key;
            }
            set
            {
                _Key = value;
            }
        }

        public string Action
        {
            get
            {
                return _Action;
            }
            set
            {
                _Action = value;
            }
        }

        public string MasterName
        {
            get
            {
                return _MasterName;
            }
            set
            {
                _MasterName = value;
            }
        }


        /// <summary>
        /// InitializeComponent creates the controls and connects the Load, OK and Cancel handlers.
        /// </summary>
        public frmComAccount()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The order matters here. Each combo gets DisplayMember and ValueMember before its
        /// DataSource, and all lists are bound before the selections are reset. EDIT values are
        /// applied last, because SelectedValue can only match an item once the list is bound.
        /// </summary>
        private void frmComAccount_Load(object sender, System.EventArgs e)
        {
            try
            {


                dtCOMPANY.Clear();
                dtCOMPANY = cblCOMPANY.SelectAllComCode();
                cbbComCode.DisplayMember = dtCOMPANY.Columns["Description"].ToString();
                cbbComCode.ValueMember = dtCOMPANY.Columns["ComNo"].ToString();
                cbbComCode.DataSource = dtCOMPANY;

                dtBANKCODE.Clear();
                // Loads the bank list using "014", the same literal that ValidateData compares the
                // chosen bank code against before running the account-number check.
                dtBANKCODE = cblBANKCODE.SelectAllBankCode("014");
                cbbBankCode.DisplayMember = dtBANKCODE.Columns["nameTH"].ToString();
                cbbBankCode.ValueMember = dtBANKCODE.Columns["BANK_Code"].ToString();
                cbbBankCode.DataSource = dtBANKCODE;

                blPRODUCTSCODE cblPRODUCTCODE1 = new blPRODUCTSCODE();
                DataTable dlPRODUCTCODE1 = new DataTable();
                dlPRODUCTCODE1.Clear();
                // The two transfer-code lists differ only in the second argument: true for this
                // list and false for the Others Bank list.
                dlPRODUCTCODE1 = cblPRODUCTCODE1.SelectByProductType("E", true, false);
                cbbTrfCodeScbAccout.DisplayMember = dlPRODUCTCODE1.Columns["Description"].ToString();
                cbbTrfCodeScbAccout.ValueMember = dlPRODUCTCODE1.Columns["ProductCode"].ToString();
                cbbTrfCodeScbAccout.DataSource = dlPRODUCTCODE1;

                blPRODUCTSCODE cblPRODUCTCODE2 = new blPRODUCTSCODE();
                DataTable dlPRODUCTCODE2 = new DataTable();
                dlPRODUCTCODE2.Clear();
                dlPRODUCTCODE2 = cblPRODUCTCODE2.SelectByProductType("E", false, false);
                cbbTrfCodeOthersBank.DisplayMember = dlPRODUCTCODE2.Columns["Description"].ToString();
                cbbTrfCodeOthersBank.ValueMember = dlPRODUCTCODE2.Columns["ProductCode"].ToString();
                cbbTrfCodeOthersBank.DataSource = dlPRODUCTCODE2;


                blPRODUCTSCODE blPRODUCTSCODE1 = new blPRODUCTSCODE();
                DataTable dtPRODUCTSCODE1 = new DataTable();
                dtPRODUCTSCODE1.Clear();
                // Both cheque-code combos run the same query but get separate tables. Two combos
                // bound to one DataTable share a binding position, so picking an item in one would
                // change the other.
                dtPRODUCTSCODE1 = blPRODUCTSCODE1.SelectByProductType("C");
                cbbChqCodeSameArea.DisplayMember = dtPRODUCTSCODE1.Columns["Description"].ToString();
                cbbChqCodeSameArea.ValueMember = dtPRODUCTSCODE1.Columns["ProductCode"].ToString();
                cbbChqCodeSameArea.DataSource = dtPRODUCTSCODE1;

                blPRODUCTSCODE blPRODUCTSCODE2 = new blPRODUCTSCODE();
                DataTable dtPRODUCTSCODE2 = new DataTable();
                dtPRODUCTSCODE2.Clear();
                dtPRODUCTSCODE2 = blPRODUCTSCODE2.SelectByProductType("C");
                cbbChqCodeOthersArea.DisplayMember = dtPRODUCTSCODE2.Columns["Description"].ToString();
                cbbChqCodeOthersArea.ValueMember = dtPRODUCTSCODE2.Columns["ProductCode"].ToString();
                cbbChqCodeOthersArea.DataSource = dtPRODUCTSCODE2;

                blPickupLocation cblACCClearingHouse = new blPickupLocation();
                DataTable dtACCClearingHouse = new DataTable();
                dtACCClearingHouse.Clear();
                dtACCClearingHouse = cblACCClearingHouse.SelectByAllGroupByCleringHouse();
                // The clearing-house name is used both as the displayed text and as the stored
                // value.
                cbbAccClearingHouse.DisplayMember = dtACCClearingHouse.Columns["ClearingHouse"].ToString();
                cbbAccClearingHouse.ValueMember = dtACCClearingHouse.Columns["ClearingHouse"].ToString();
                cbbAccClearingHouse.DataSource = dtACCClearingHouse;

                // Binding a DataSource selects the first row. Index -1 clears that selection so
                // nothing is preselected in ADD mode.
                cbbComCode.SelectedIndex = -1;
                txtBranchCode.Text = "";
                txtAccountNo.Text = "";

                txtAccName.Text = "";

                txtCustomerRef.Text = "";

                chkSplitTxn.Checked = false;

                // The designer starts the credit, invoice and WHT boxes checked; here all four
                // check boxes are reset to unchecked.
                chkCrtPresent.Checked = false;

                chkInvPresent.Checked = false;

                chkWhtPresent.Checked = false;

                cbbTrfCodeScbAccout.SelectedIndex = -1;

                cbbTrfCodeOthersBank.SelectedIndex = -1;

                cbbAccClearingHouse.SelectedIndex = -1;

                cbbChqCodeSameArea.SelectedIndex = -1;

                cbbChqCodeOthersArea.SelectedIndex = -1;

                switch (Action)
                {
                    case "ADD":
                        // This is the literal pattern text, not a formatted time. Its 12
                        // characters exactly fill the box's MaxLength of 12.
                        txtCustomerRef.Text = "MMDDhhmmssff";
                        break;

                    case "EDIT":
                        // A non-numeric Key throws here and lands in the catch below. If no row
                        // matches, the form stays blank and the Old fields stay empty.
                        dtCOMACCOUNT = cblCOMACCOUNT.SelectByIxRecno(Convert.ToInt64(Key));
                        if (dtCOMACCOUNT.Rows.Count > 0)
                        {
                            drCOMACCOUNT = dtCOMACCOUNT.Rows[0];

                            // Each column is copied only when it is not DBNull, so a null column
                            // keeps the reset value set above.
                            if (drCOMACCOUNT["ComNo"] != DBNull.Value)
                                cbbComCode.SelectedValue = drCOMACCOUNT["ComNo"].ToString();

                            if (drCOMACCOUNT["AccountNo"] != DBNull.Value)
                            {
                                txtAccountNo.Text = drCOMACCOUNT["AccountNo"].ToString();
                                // The loaded account number is kept separately, so later edits to
                                // the text box do not change what is sent as the old value.
                                OldAccountNo = drCOMACCOUNT["AccountNo"].ToString();
                            }

                            if (drCOMACCOUNT["BankCode"] != DBNull.Value)
                                cbbBankCode.SelectedValue = drCOMACCOUNT["BankCode"].ToString();

                            if (drCOMACCOUNT["AccountName"] != DBNull.Value)
                                txtAccName.Text = drCOMACCOUNT["AccountName"].ToString();

                            if (drCOMACCOUNT["BranchCode"] != DBNull.Value)
                                txtBranchCode.Text = drCOMACCOUNT["BranchCode"].ToString();

                            if (drCOMACCOUNT["CustomerRef"] != DBNull.Value)
                                txtCustomerRef.Text = drCOMACCOUNT["CustomerRef"].ToString();

                            if (drCOMACCOUNT["SplitTxn"] != DBNull.Value)
                                chkSplitTxn.Checked = Convert.ToBoolean(drCOMACCOUNT["SplitTxn"]);

                            if (drCOMACCOUNT["CrtPresent"] != DBNull.Value)
                                chkCrtPresent.Checked = Convert.ToBoolean(drCOMACCOUNT["CrtPresent"]);

                            if (drCOMACCOUNT["InvPresent"] != DBNull.Value)
                                chkInvPresent.Checked = Convert.ToBoolean(drCOMACCOUNT["InvPresent"]);

                            if (drCOMACCOUNT["WhtPresent"] != DBNull.Value)
                                chkWhtPresent.Checked = Convert.ToBoolean(drCOMACCOUNT["WhtPresent"]);

                            if (drCOMACCOUNT["TrfCodeScbAccout"] != DBNull.Value)
                                cbbTrfCodeScbAccout.SelectedValue = drCOMACCOUNT["TrfCodeScbAccout"].ToString();

                            if (drCOMACCOUNT["TrfCodeOthersBank"] != DBNull.Value)
                                cbbTrfCodeOthersBank.SelectedValue = drCOMACCOUNT["TrfCodeOthersBank"].ToString();

                            if (drCOMACCOUNT["AccClearingHouse"] != DBNull.Value)
                                cbbAccClearingHouse.SelectedValue = drCOMACCOUNT["AccClearingHouse"].ToString();

                            if (drCOMACCOUNT["ChqCodeSameArea"] != DBNull.Value)
                            {
                                cbbChqCodeSameArea.SelectedValue = drCOMACCOUNT["ChqCodeSameArea"].ToString();
                                // The stored cheque code is kept as loaded, whatever the user then
                                // selects in the combo.
                                OldChqcodesamearea = drCOMACCOUNT["ChqCodeSameArea"].ToString();
                            }

                            if (drCOMACCOUNT["ChqCodeOthersArea"] != DBNull.Value)
                            {
                                cbbChqCodeOthersArea.SelectedValue = drCOMACCOUNT["ChqCodeOthersArea"].ToString();
                                OldChqcodeothersarea = drCOMACCOUNT["ChqCodeOthersArea"].ToString();

                            }


                        }
                        break;

                }
            }
            catch (Exception Ex)
            {
                // A failure at any step shows the message, but the form stays open with whatever
                // was bound and filled before the error.
                MessageBox.Show(Ex.Message, "Error on " + this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Nothing is saved unless ValidateData passes. Every input is read into a local first, and
        /// only then does Action choose between insert and update.
        /// </summary>
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            if (ValidateData())
            {
                try
                {
                    Int64 Id = Convert.ToInt64(Key);
                    // With no company selected, 0 is sent. Otherwise the bound ComNo value goes
                    // through its string form to Int64, so a non-numeric value throws and is shown
                    // below.
                    Int64 comcode = cbbComCode.SelectedValue == null ? 0 : Convert.ToInt64(cbbComCode.SelectedValue.ToString());
                    string bankcode = cbbBankCode.SelectedValue == null ? "" : cbbBankCode.SelectedValue.ToString();
                    string branchcode = txtBranchCode.Text;
                    string accno = txtAccountNo.Text;
                    string accname = txtAccName.Text;
                    string customerref = txtCustomerRef.Text;
                    bool splittxn = chkSplitTxn.Checked;
                    bool crtpresent = chkCrtPresent.Checked;
                    bool invpresent = chkInvPresent.Checked;
                    bool whtpresent = chkWhtPresent.Checked;
                    // An empty selection in any code combo is sent as an empty string rather than
                    // null.
                    string trfcodescbaccout = cbbTrfCodeScbAccout.SelectedValue == null ? "" : cbbTrfCodeScbAccout.SelectedValue.ToString();
                    string trfcodeothersbank = cbbTrfCodeOthersBank.SelectedValue == null ? "" : cbbTrfCodeOthersBank.SelectedValue.ToString();
                    string accclearinghouse = cbbAccClearingHouse.SelectedValue == null ? "" : cbbAccClearingHouse.SelectedValue.ToString();
                    string chqcodesamearea = cbbChqCodeSameArea.SelectedValue == null ? "" : cbbChqCodeSameArea.SelectedValue.ToString();
                    string chqcodeothersarea = cbbChqCodeOthersArea.SelectedValue == null ? "" : cbbChqCodeOthersArea.SelectedValue.ToString();
                    // One local timestamp is taken per save and passed as crtdate in both ADD and
                    // EDIT.
                    DateTime crtdate = DateTime.Now;
                    switch (Action)
                    {
                        case "ADD":
                            cblCOMACCOUNT.Insert(comcode, accno,bankcode, accname, branchcode,customerref, splittxn, crtpresent,
                                invpresent, whtpresent, trfcodescbaccout, trfcodeothersbank, accclearinghouse,
                                chqcodesamearea, chqcodeothersarea, crtdate);
                            Status = true;
                            break;

                        case "EDIT":

                            // comcode appears twice: once among the new values and once after Key
                            // in the second group, with the three values captured at load.
                            cblCOMACCOUNT.TransUpdateByIxRecno(comcode, accno, bankcode, accname, branchcode, customerref, splittxn, crtpresent,
                                invpresent, whtpresent, trfcodescbaccout, trfcodeothersbank, accclearinghouse,
                                chqcodesamearea, chqcodeothersarea, crtdate, Convert.ToInt64(Key), comcode, OldAccountNo, OldChqcodesamearea, OldChqcodeothersarea);

                            Status = true;
                            break;

                    }
                    // This is reached only when the save did not throw. On an exception the dialog
                    // stays open with the user's input so OK can be pressed again.
                    Close();
                }
                catch (Exception Ex)
                {
                    MessageBox.Show(Ex.Message, "Error on " + this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

            }
        }

        /// <summary>
        /// Closes without saving, so Status keeps its current value.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Runs every rule and gathers all failure messages into one text, shown in a single box.
        /// For example, an empty name plus no clearing house gives two lines and returns false.
        /// </summary>
        private bool ValidateData()
        {
            bool result = true;
            String strMess = "";

            try
            {
                // With no bank selected SelectedValue is null and converts to an empty string, so
                // the account check is skipped and the remaining rules still run.
                if (Convert.ToString(cbbBankCode.SelectedValue) == "014" && !ClassCommon.ValidSCBAccount(txtAccountNo.Text.Trim()))
                {
                    // The message text speaks of 10 digits, matching the account box's MaxLength
                    // of 10. The actual rule is applied by ClassCommon.ValidSCBAccount on the
                    // trimmed text.
                    strMess += "Account Incorrect -->SCB account should be 10 digit.\r\n";
                    result = false;
                }

                // A name of only spaces counts as empty, because the text is trimmed first.
                if (txtAccName.Text.Trim() == "")
                {
                    strMess += "Account Name must not be empty.\r\n";
                    result = false;
                }

                // Only SelectedIndex is checked, so any listed clearing house passes.
                if (cbbAccClearingHouse.SelectedIndex == -1)
                {
                    strMess += "Clearing House must not be empty.\r\n";
                    result = false;
                }
            }
            catch
            { }

            // Passing validation shows no message; only the collected failures are displayed.
            if (!result)
            {
                MessageBox.Show(strMess, "Validation", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            return result;
        }

        /// <summary>
        /// Disposes the designer container when disposing managed resources, then calls the base
        /// Form dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer layout. It sets MaxLength to 4 for branch code, 10 for account number, 50 for
        /// name and 12 for customer ref, and starts three check boxes checked, which Load then
        /// resets. It also attaches the Load and the two Click handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblCustomerRef = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cbbAccClearingHouse = new System.Windows.Forms.ComboBox();
            this.lblChqCodeOthersArea = new System.Windows.Forms.Label();
            this.cbbChqCodeOthersArea = new System.Windows.Forms.ComboBox();
            this.lblChqCodeSameArea = new System.Windows.Forms.Label();
            this.cbbChqCodeSameArea = new System.Windows.Forms.ComboBox();
            this.lblAccClearingHouse = new System.Windows.Forms.Label();
            this.lblTrfCodeOthersBank = new System.Windows.Forms.Label();
            this.cbbTrfCodeOthersBank = new System.Windows.Forms.ComboBox();
            this.lblTrfCodeScbAccout = new System.Windows.Forms.Label();
            this.cbbTrfCodeScbAccout = new System.Windows.Forms.ComboBox();
            this.chkWhtPresent = new System.Windows.Forms.CheckBox();
            this.chkInvPresent = new System.Windows.Forms.CheckBox();
            this.chkCrtPresent = new System.Windows.Forms.CheckBox();
            this.chkSplitTxn = new System.Windows.Forms.CheckBox();
            this.txtCustomerRef = new System.Windows.Forms.TextBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.lblComCode = new System.Windows.Forms.Label();
            this.cbbComCode = new System.Windows.Forms.ComboBox();
            this.txtAccountNo = new System.Windows.Forms.TextBox();
            this.lblAccountNo = new System.Windows.Forms.Label();
            this.cbbBankCode = new System.Windows.Forms.ComboBox();
            this.lblBranchCode = new System.Windows.Forms.Label();
            this.lblBankCode = new System.Windows.Forms.Label();
            this.grbProperty = new System.Windows.Forms.GroupBox();
            this.txtBranchCode = new System.Windows.Forms.TextBox();
            this.txtAccName = new System.Windows.Forms.TextBox();
            this.lblAccName = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.grbProperty.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblCustomerRef
            // 
            this.lblCustomerRef.AutoSize = true;
            this.lblCustomerRef.Location = new System.Drawing.Point(33, 22);
            this.lblCustomerRef.Name = "lblCustomerRef";
            this.lblCustomerRef.Size = new System.Drawing.Size(60, 13);
            this.lblCustomerRef.TabIndex = 24;
            this.lblCustomerRef.Text = "Cus. Ref. : ";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cbbAccClearingHouse);
            this.groupBox1.Controls.Add(this.lblChqCodeOthersArea);
            this.groupBox1.Controls.Add(this.cbbChqCodeOthersArea);
            this.groupBox1.Controls.Add(this.lblChqCodeSameArea);
            this.groupBox1.Controls.Add(this.cbbChqCodeSameArea);
            this.groupBox1.Controls.Add(this.lblAccClearingHouse);
            this.groupBox1.Controls.Add(this.lblTrfCodeOthersBank);
            this.groupBox1.Controls.Add(this.cbbTrfCodeOthersBank);
            this.groupBox1.Controls.Add(this.lblTrfCodeScbAccout);
            this.groupBox1.Controls.Add(this.cbbTrfCodeScbAccout);
            this.groupBox1.Controls.Add(this.chkWhtPresent);
            this.groupBox1.Controls.Add(this.chkInvPresent);
            this.groupBox1.Controls.Add(this.chkCrtPresent);
            this.groupBox1.Controls.Add(this.chkSplitTxn);
            this.groupBox1.Controls.Add(this.txtCustomerRef);
            this.groupBox1.Controls.Add(this.lblCustomerRef);
            this.groupBox1.Location = new System.Drawing.Point(15, 194);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(530, 162);
            this.groupBox1.TabIndex = 58;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Properties";
            // 
            // cbbAccClearingHouse
            // 
            this.cbbAccClearingHouse.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            this.cbbAccClearingHouse.FormattingEnabled = true;
            this.cbbAccClearingHouse.Location = new System.Drawing.Point(372, 71);
            this.cbbAccClearingHouse.Name = "cbbAccClearingHouse";
            this.cbbAccClearingHouse.Size = new System.Drawing.Size(142, 21);
            this.cbbAccClearingHouse.TabIndex = 13;
            // 
            // lblChqCodeOthersArea
            // 
            this.lblChqCodeOthersArea.Location = new System.Drawing.Point(208, 128);
            this.lblChqCodeOthersArea.Name = "lblChqCodeOthersArea";
            this.lblChqCodeOthersArea.Size = new System.Drawing.Size(158, 13);
            this.lblChqCodeOthersArea.TabIndex = 101;
            this.lblChqCodeOthersArea.Text = "cProduct Code (Others Area) : ";
            this.lblChqCodeOthersArea.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cbbChqCodeOthersArea
            // 
            this.cbbChqCodeOthersArea.FormattingEnabled = true;
            this.cbbChqCodeOthersArea.Location = new System.Drawing.Point(372, 125);
            this.cbbChqCodeOthersArea.Name = "cbbChqCodeOthersArea";
            this.cbbChqCodeOthersArea.Size = new System.Drawing.Size(142, 21);
            this.cbbChqCodeOthersArea.TabIndex = 15;
            // 
            // lblChqCodeSameArea
            // 
            this.lblChqCodeSameArea.Location = new System.Drawing.Point(205, 101);
            this.lblChqCodeSameArea.Name = "lblChqCodeSameArea";
            this.lblChqCodeSameArea.Size = new System.Drawing.Size(161, 13);
            this.lblChqCodeSameArea.TabIndex = 99;
            this.lblChqCodeSameArea.Text = "cProduct Code (Same Area) : ";
            this.lblChqCodeSameArea.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cbbChqCodeSameArea
            // 
            this.cbbChqCodeSameArea.FormattingEnabled = true;
            this.cbbChqCodeSameArea.Location = new System.Drawing.Point(372, 98);
            this.cbbChqCodeSameArea.Name = "cbbChqCodeSameArea";
            this.cbbChqCodeSameArea.Size = new System.Drawing.Size(142, 21);
            this.cbbChqCodeSameArea.TabIndex = 14;
            // 
            // lblAccClearingHouse
            // 
            this.lblAccClearingHouse.AutoSize = true;
            this.lblAccClearingHouse.ForeColor = System.Drawing.Color.Red;
            this.lblAccClearingHouse.Location = new System.Drawing.Point(276, 75);
            this.lblAccClearingHouse.Name = "lblAccClearingHouse";
            this.lblAccClearingHouse.Size = new System.Drawing.Size(88, 13);
            this.lblAccClearingHouse.TabIndex = 97;
            this.lblAccClearingHouse.Text = "Clearing House : ";
            // 
            // lblTrfCodeOthersBank
            // 
            this.lblTrfCodeOthersBank.Location = new System.Drawing.Point(202, 48);
            this.lblTrfCodeOthersBank.Name = "lblTrfCodeOthersBank";
            this.lblTrfCodeOthersBank.Size = new System.Drawing.Size(164, 13);
            this.lblTrfCodeOthersBank.TabIndex = 95;
            this.lblTrfCodeOthersBank.Text = "eProduct Code (Others BANK) : ";
            this.lblTrfCodeOthersBank.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cbbTrfCodeOthersBank
            // 
            this.cbbTrfCodeOthersBank.FormattingEnabled = true;
            this.cbbTrfCodeOthersBank.Location = new System.Drawing.Point(372, 45);
            this.cbbTrfCodeOthersBank.Name = "cbbTrfCodeOthersBank";
            this.cbbTrfCodeOthersBank.Size = new System.Drawing.Size(142, 21);
            this.cbbTrfCodeOthersBank.TabIndex = 12;
            // 
            // lblTrfCodeScbAccout
            // 
            this.lblTrfCodeScbAccout.Location = new System.Drawing.Point(199, 21);
            this.lblTrfCodeScbAccout.Name = "lblTrfCodeScbAccout";
            this.lblTrfCodeScbAccout.Size = new System.Drawing.Size(167, 13);
            this.lblTrfCodeScbAccout.TabIndex = 93;
            this.lblTrfCodeScbAccout.Text = "eProduct Code (SCB Account) : ";
            this.lblTrfCodeScbAccout.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cbbTrfCodeScbAccout
            // 
            this.cbbTrfCodeScbAccout.FormattingEnabled = true;
            this.cbbTrfCodeScbAccout.Location = new System.Drawing.Point(372, 18);
            this.cbbTrfCodeScbAccout.Name = "cbbTrfCodeScbAccout";
            this.cbbTrfCodeScbAccout.Size = new System.Drawing.Size(142, 21);
            this.cbbTrfCodeScbAccout.TabIndex = 11;
            // 
            // chkWhtPresent
            // 
            this.chkWhtPresent.AutoSize = true;
            this.chkWhtPresent.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkWhtPresent.Checked = true;
            this.chkWhtPresent.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkWhtPresent.Location = new System.Drawing.Point(99, 128);
            this.chkWhtPresent.Name = "chkWhtPresent";
            this.chkWhtPresent.Size = new System.Drawing.Size(94, 17);
            this.chkWhtPresent.TabIndex = 10;
            this.chkWhtPresent.Text = "WHT. Present";
            this.chkWhtPresent.UseVisualStyleBackColor = true;
            // 
            // chkInvPresent
            // 
            this.chkInvPresent.AutoSize = true;
            this.chkInvPresent.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkInvPresent.Checked = true;
            this.chkInvPresent.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkInvPresent.Location = new System.Drawing.Point(93, 101);
            this.chkInvPresent.Name = "chkInvPresent";
            this.chkInvPresent.Size = new System.Drawing.Size(100, 17);
            this.chkInvPresent.TabIndex = 9;
            this.chkInvPresent.Text = "Invoice Present";
            this.chkInvPresent.UseVisualStyleBackColor = true;
            // 
            // chkCrtPresent
            // 
            this.chkCrtPresent.AutoSize = true;
            this.chkCrtPresent.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkCrtPresent.Checked = true;
            this.chkCrtPresent.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkCrtPresent.Location = new System.Drawing.Point(65, 75);
            this.chkCrtPresent.Name = "chkCrtPresent";
            this.chkCrtPresent.Size = new System.Drawing.Size(128, 17);
            this.chkCrtPresent.TabIndex = 8;
            this.chkCrtPresent.Text = "Credit Advice Present";
            this.chkCrtPresent.UseVisualStyleBackColor = true;
            // 
            // chkSplitTxn
            // 
            this.chkSplitTxn.AutoSize = true;
            this.chkSplitTxn.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkSplitTxn.Location = new System.Drawing.Point(33, 47);
            this.chkSplitTxn.Name = "chkSplitTxn";
            this.chkSplitTxn.Size = new System.Drawing.Size(160, 17);
            this.chkSplitTxn.TabIndex = 7;
            this.chkSplitTxn.Text = ">2M Split Txn. Others BANK";
            this.chkSplitTxn.UseVisualStyleBackColor = true;
            // 
            // txtCustomerRef
            // 
            this.txtCustomerRef.Location = new System.Drawing.Point(99, 19);
            this.txtCustomerRef.MaxLength = 12;
            this.txtCustomerRef.Name = "txtCustomerRef";
            this.txtCustomerRef.Size = new System.Drawing.Size(94, 20);
            this.txtCustomerRef.TabIndex = 6;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(297, 370);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(182, 370);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 16;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // lblComCode
            // 
            this.lblComCode.AutoSize = true;
            this.lblComCode.ForeColor = System.Drawing.Color.Red;
            this.lblComCode.Location = new System.Drawing.Point(32, 19);
            this.lblComCode.Name = "lblComCode";
            this.lblComCode.Size = new System.Drawing.Size(76, 13);
            this.lblComCode.TabIndex = 55;
            this.lblComCode.Text = "Corporate ID : ";
            // 
            // cbbComCode
            // 
            this.cbbComCode.FormattingEnabled = true;
            this.cbbComCode.Location = new System.Drawing.Point(116, 16);
            this.cbbComCode.Name = "cbbComCode";
            this.cbbComCode.Size = new System.Drawing.Size(413, 21);
            this.cbbComCode.TabIndex = 1;
            // 
            // txtAccountNo
            // 
            this.txtAccountNo.Location = new System.Drawing.Point(98, 79);
            this.txtAccountNo.MaxLength = 10;
            this.txtAccountNo.Name = "txtAccountNo";
            this.txtAccountNo.Size = new System.Drawing.Size(165, 20);
            this.txtAccountNo.TabIndex = 4;
            // 
            // lblAccountNo
            // 
            this.lblAccountNo.AutoSize = true;
            this.lblAccountNo.ForeColor = System.Drawing.Color.Red;
            this.lblAccountNo.Location = new System.Drawing.Point(14, 82);
            this.lblAccountNo.Name = "lblAccountNo";
            this.lblAccountNo.Size = new System.Drawing.Size(76, 13);
            this.lblAccountNo.TabIndex = 48;
            this.lblAccountNo.Text = "Account No. : ";
            // 
            // cbbBankCode
            // 
            this.cbbBankCode.FormattingEnabled = true;
            this.cbbBankCode.Location = new System.Drawing.Point(100, 25);
            this.cbbBankCode.Name = "cbbBankCode";
            this.cbbBankCode.Size = new System.Drawing.Size(413, 21);
            this.cbbBankCode.TabIndex = 2;
            // 
            // lblBranchCode
            // 
            this.lblBranchCode.AutoSize = true;
            this.lblBranchCode.Location = new System.Drawing.Point(12, 55);
            this.lblBranchCode.Name = "lblBranchCode";
            this.lblBranchCode.Size = new System.Drawing.Size(78, 13);
            this.lblBranchCode.TabIndex = 44;
            this.lblBranchCode.Text = "Branch Code : ";
            // 
            // lblBankCode
            // 
            this.lblBankCode.AutoSize = true;
            this.lblBankCode.ForeColor = System.Drawing.Color.Red;
            this.lblBankCode.Location = new System.Drawing.Point(23, 28);
            this.lblBankCode.Name = "lblBankCode";
            this.lblBankCode.Size = new System.Drawing.Size(69, 13);
            this.lblBankCode.TabIndex = 43;
            this.lblBankCode.Text = "Bank Code : ";
            // 
            // grbProperty
            // 
            this.grbProperty.Controls.Add(this.txtBranchCode);
            this.grbProperty.Controls.Add(this.txtAccName);
            this.grbProperty.Controls.Add(this.lblAccName);
            this.grbProperty.Controls.Add(this.txtAccountNo);
            this.grbProperty.Controls.Add(this.lblAccountNo);
            this.grbProperty.Controls.Add(this.cbbBankCode);
            this.grbProperty.Controls.Add(this.lblBranchCode);
            this.grbProperty.Controls.Add(this.lblBankCode);
            this.grbProperty.Location = new System.Drawing.Point(15, 47);
            this.grbProperty.Name = "grbProperty";
            this.grbProperty.Size = new System.Drawing.Size(530, 141);
            this.grbProperty.TabIndex = 53;
            this.grbProperty.TabStop = false;
            this.grbProperty.Text = "Bank Account";
            // 
            // txtBranchCode
            // 
            this.txtBranchCode.Location = new System.Drawing.Point(98, 53);
            this.txtBranchCode.MaxLength = 4;
            this.txtBranchCode.Name = "txtBranchCode";
            this.txtBranchCode.Size = new System.Drawing.Size(91, 20);
            this.txtBranchCode.TabIndex = 3;
            // 
            // txtAccName
            // 
            this.txtAccName.Location = new System.Drawing.Point(98, 105);
            this.txtAccName.MaxLength = 50;
            this.txtAccName.Name = "txtAccName";
            this.txtAccName.Size = new System.Drawing.Size(413, 20);
            this.txtAccName.TabIndex = 5;
            // 
            // lblAccName
            // 
            this.lblAccName.ForeColor = System.Drawing.Color.Red;
            this.lblAccName.Location = new System.Drawing.Point(46, 108);
            this.lblAccName.Name = "lblAccName";
            this.lblAccName.Size = new System.Drawing.Size(44, 13);
            this.lblAccName.TabIndex = 54;
            this.lblAccName.Text = "Name : ";
            this.lblAccName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // frmComAccount
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(559, 405);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblComCode);
            this.Controls.Add(this.cbbComCode);
            this.Controls.Add(this.grbProperty);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmComAccount";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Account No.";
            this.Load += new System.EventHandler(this.frmComAccount_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.grbProperty.ResumeLayout(false);
            this.grbProperty.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
