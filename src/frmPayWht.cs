/*
 * Shows and edits up to five withholding-tax lines for one payment and returns them to its caller
 * through the public DataSet. On load it binds the two rate-5 type lists from blWhtTypeRate. If
 * the caller supplied a "WHT" table, it copies that table's rows into two picklist lines and three
 * free-text rate-6 lines. Only then does it clear bolOnLoad, so recalculation starts with the
 * user's own edits. While the user types, KeyPress handlers record the kind of field being edited
 * in ObjectName, and each line's change handlers run that line's WhtRate method, which derives the
 * figures and flags the line ADD, EDIT or DEL. OK validates the lines, rebuilds the "WHT" table
 * from the boxes, totals the amounts into decWhtAmount and sets Status; Cancel only closes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data;

using Microsoft.Win32;
using S1.Business;

namespace EldaNex
{
	/// <summary>
	/// A fixed dialog whose public members form its contract: dsSource and the run and sequence
	/// numbers are read on load, and OK writes dsSource, decWhtAmount, Status and the two numbers.
	/// </summary>
	public class frmPayWht : System.Windows.Forms.Form
	{
		/// <summary>
		/// Shared with the caller by reference. Load reads its "WHT" table by column position, and
		/// OK drops and rebuilds that table. The caller therefore finds the edited lines in this
		/// same DataSet object, and any other tables in it are left as they were.
		/// </summary>
		public DataSet dsSource = new DataSet("DataSetName");
		/// <summary>
		/// Output total of the WHT amounts of the lines OK writes; only OK resets and sums it. For
		/// example, lines of 30.00 and 15.00 leave 45.00.
		/// </summary>
		public decimal decWhtAmount;
		/// <summary>
		/// Becomes true only after OK has built the table without error. Nothing in the form sets
		/// it false, so after Cancel or a failed OK it keeps whatever value it had before.
		/// </summary>
		public bool Status;
        /// <summary>
        /// True until the end of Load's finally block. While it is true, every WhtRate method and
        /// KeyPress handler returns at once, so filling the boxes from the DataSet neither
        /// recalculates figures nor changes the hidden ADD/EDIT/DEL flags.
        /// </summary>
        private bool bolOnLoad = true;
        /// <summary>
        /// Holds "WhtType", "Rate", "BaseAmt", "WhtAmt" or empty, naming the kind of field last
        /// typed into. KeyPress runs before the text change that the key causes, so the WhtRate
        /// methods see the field being edited and pick their formula from it. All five lines share
        /// this one field.
        /// </summary>
        private string ObjectName = "";

        private string _WHTRunNo;
        /// <summary>
        /// Shown in the run number box on load; replaced with that box's text when OK passes
        /// validation.
        /// </summary>
        public string WHTRunNo
        {
            get { return _WHTRunNo; }
            set { _WHTRunNo = value; }
        }
        private string _WHTSeqNo;
        /// <summary>
        /// Shown in the sequence number box on load; replaced with that box's text when OK passes
        /// validation.
        /// </summary>
        public string WHTSeqNo
        {
            get { return _WHTSeqNo; }
            set { _WHTSeqNo = value; }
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

        /// <summary>
        /// Holds the two lines whose income type is chosen from a bound list. The whole group is
        /// disabled when frmMain.CompanyLockTxn is set.
        /// </summary>
        private System.Windows.Forms.GroupBox grbRate5;
        private System.Windows.Forms.Label lblWhtBase5_1;
        private System.Windows.Forms.TextBox txtWhtBase5_1;
        private System.Windows.Forms.Label lblWhtRate5_1;
        private System.Windows.Forms.TextBox txtWhtRate5_1;
        private System.Windows.Forms.Label lblWhtAmt5_1;
        private System.Windows.Forms.TextBox txtWhtAmt5_1;
        private System.Windows.Forms.ComboBox cbbWhtType5_1;
        private System.Windows.Forms.Label lblcbbWhtType5_1;
        
        private System.Windows.Forms.Label lblWhtAmt5_2;
        private System.Windows.Forms.TextBox txtWhtAmt5_2;
        private System.Windows.Forms.ComboBox cbbWhtType5_2;
        private System.Windows.Forms.Label lblWhtType5_2;
        private System.Windows.Forms.Label lblWhtBase5_2;
        private System.Windows.Forms.TextBox txtWhtBase5_2;
        private System.Windows.Forms.Label lblWhtRate5_2;
        private System.Windows.Forms.TextBox txtWhtRate5_2;
        /// <summary>
        /// Holds the three lines whose description is typed freely. OK writes their income type as
        /// "6", and Load uses that code to send rows back to this group.
        /// </summary>
        private System.Windows.Forms.GroupBox grbRate6;
        private System.Windows.Forms.Label lblWhtAmt6_3;
        private System.Windows.Forms.TextBox txtWhtAmt6_3;
        private System.Windows.Forms.Label lblWhtType6_3;
        private System.Windows.Forms.TextBox txtWhtType6_3;
        private System.Windows.Forms.Label lblWhtBase6_3;
        private System.Windows.Forms.TextBox txtWhtBase6_3;
        private System.Windows.Forms.Label lblWhtRate6_3;
        private System.Windows.Forms.TextBox txtWhtRate6_3;
        private System.Windows.Forms.Label lblWhtAmt6_2;
        private System.Windows.Forms.TextBox txtWhtAmt6_2;
        private System.Windows.Forms.Label lblWhtType6_2;
        private System.Windows.Forms.TextBox txtWhtType6_2;
        private System.Windows.Forms.Label lblWhtBase6_2;
        private System.Windows.Forms.TextBox txtWhtBase6_2;
        private System.Windows.Forms.Label lblWhtRate6_2;
        private System.Windows.Forms.TextBox txtWhtRate6_2;
        private System.Windows.Forms.Label lblWhtAmt6_1;
        private System.Windows.Forms.TextBox txtWhtAmt6_1;
        private System.Windows.Forms.Label lblWhtType6_1;
        private System.Windows.Forms.TextBox txtWhtType6_1;
        private System.Windows.Forms.Label lblWhtBase6_1;
        private System.Windows.Forms.TextBox txtWhtBase6_1;
        private System.Windows.Forms.Label lblWhtRate6_1;
        private System.Windows.Forms.TextBox txtWhtRate6_1;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Label lblWHTRunNo;
        private System.Windows.Forms.TextBox txtWHTRunNo;
        private System.Windows.Forms.Label lblWHTSeqNo;
        private System.Windows.Forms.TextBox txtWHTSeqNo;
        /// <summary>
        /// The No and Act labels are hidden. Each holds its line's stored record number and pending
        /// action, which OK writes out as WhtNo and Action. A number of "0" marks a line that did
        /// not come from the DataSet.
        /// </summary>
        private System.Windows.Forms.Label lblWhtAct5_1;
        private System.Windows.Forms.Label lblWhtNo5_1;
        private System.Windows.Forms.Label lblWhtAct5_2;
        private System.Windows.Forms.Label lblWhtNo5_2;
        private System.Windows.Forms.Label lblWhtAct6_1;
        private System.Windows.Forms.Label lblWhtNo6_1;
        private System.Windows.Forms.Label lblWhtAct6_2;
        private System.Windows.Forms.Label lblWhtNo6_2;
        private System.Windows.Forms.Label lblWhtAct6_3;
        private System.Windows.Forms.Label lblWhtNo6_3;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

		/// <summary>
		/// InitializeComponent creates the controls and wires every change, KeyPress and Leave
		/// handler, as well as the Load handler below.
		/// </summary>
		public frmPayWht()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Setting each box's text here raises its change event, but bolOnLoad is still true, so
		/// the WhtRate methods return at once. Loaded figures are therefore shown as stored, and
		/// the hidden labels keep the row's number and action.
		/// </summary>
		private void frmPayWht_Load(object sender, System.EventArgs e)
		{
            // The numbers come from properties the caller sets before showing the form.
            txtWHTRunNo.Text = _WHTRunNo;
            txtWHTSeqNo.Text = _WHTSeqNo;

            // Count the rows seen for each group, so rows fill a group's lines in table order.
            int intWhtType5 = 0;
            int intWhtType6 = 0;

            try
            {
                // Must run before the rows are read, because a rate-5 row chooses its type by
                // assigning the combo's SelectedValue, which needs the bound list in place.
                DataMaster();

                // Without a "WHT" table the form opens blank except for the first rate-6
                // description set below.
                if (dsSource.Tables.Contains("WHT"))
                {
                    for (int i = 0; i < dsSource.Tables["WHT"].Rows.Count; i++)
                    {
                        // Per-row values start at defaults, so a table with fewer than nine
                        // columns leaves the missing fields at 0 or empty.
                        long lgWhtNo = 0;
                        // This local is separate from the public field of the same name; the field
                        // is not touched on load.
                        decimal decWhtAmount = 0;
                        string strWhtType = "";
                        string strWhtDesc = "";
                        decimal decWhtRate = 0;
                        decimal decWhtBase = 0;
                        string strWhtAct = "";
                        // Columns are read by position in the order OK creates them: 0 ID, 1
                        // WhtNo, 2 TxnNo, 3 WhtAmount, 4 WhtIncomeType, 5 WhtIncomeDesc, 6
                        // WhtDeductRate, 7 WhtBaseAmount, 8 Action. A caller's table must keep
                        // that order.
                        for (int k = 0; k < dsSource.Tables["WHT"].Columns.Count; k++)
                        {
                            if (k == 0)
                            {
                                // The ID is parsed and discarded, as TxnNo is a little further on.
                                // The conversion still throws on bad data, for example an ID of
                                // 40000, which is above the 16-bit limit of 32767. That ends the
                                // loop and leaves the remaining rows unshown.
                                Convert.ToInt16(dsSource.Tables["WHT"].Rows[i][k].ToString());
                            }
                            if (k == 1)
                            {
                                // Goes to the hidden No label, where OK reads it back. An empty or
                                // DBNull cell gives "" from ToString, and Convert.ToInt64 throws
                                // on it.
                                lgWhtNo = Convert.ToInt64(dsSource.Tables["WHT"].Rows[i][k].ToString());
                            }
                            if (k == 2)
                            {
                                Convert.ToInt64(dsSource.Tables["WHT"].Rows[i][k].ToString());
                            }
                            if (k == 3)
                            {
                                // Amount, rate and base pass through ToString and back, so they
                                // are parsed under the current culture.
                                decWhtAmount = Convert.ToDecimal(dsSource.Tables["WHT"].Rows[i][k].ToString());
                            }
                            if (k == 4)
                            {
                                // The type code chooses the group: "6" goes to the rate-6 lines,
                                // and any other value, empty included, goes to the rate-5 lines.
                                strWhtType = dsSource.Tables["WHT"].Rows[i][k].ToString();
                            }
                            if (k == 5)
                            {
                                strWhtDesc = dsSource.Tables["WHT"].Rows[i][k].ToString();
                            }
                            if (k == 6)
                            {
                                decWhtRate = Convert.ToDecimal(dsSource.Tables["WHT"].Rows[i][k].ToString());
                            }
                            if (k == 7)
                            {
                                decWhtBase = Convert.ToDecimal(dsSource.Tables["WHT"].Rows[i][k].ToString());
                            }
                            if (k == 8)
                            {
                                // The stored action is copied to the hidden label unchanged; it
                                // only changes once the user edits that line.
                                strWhtAct = dsSource.Tables["WHT"].Rows[i][k].ToString();
                            }
                        }

                        if (strWhtType == "6")
                        {
                            intWhtType6++;
                            if (intWhtType6 == 1)
                            {
                                lblWhtNo6_1.Text = lgWhtNo.ToString();
                                // "#,##0.#0" gives group separators and two decimals: 1234.5 shows
                                // as "1,234.50" and 1234.567 as "1,234.57".
                                txtWhtAmt6_1.Text = decWhtAmount.ToString("#,##0.#0");
                                // Rate-6 lines have no type list, so the row's description fills
                                // the text box instead.
                                txtWhtType6_1.Text = strWhtDesc;
                                txtWhtRate6_1.Text = decWhtRate.ToString("#,##0.#0");
                                txtWhtBase6_1.Text = decWhtBase.ToString("#,##0.#0");
                                lblWhtAct6_1.Text = strWhtAct;
                            }
                            else if (intWhtType6 == 2)
                            {
                                lblWhtNo6_2.Text = lgWhtNo.ToString();
                                txtWhtAmt6_2.Text = decWhtAmount.ToString("#,##0.#0");
                                txtWhtType6_2.Text = strWhtDesc;
                                txtWhtRate6_2.Text = decWhtRate.ToString("#,##0.#0");
                                txtWhtBase6_2.Text = decWhtBase.ToString("#,##0.#0");
                                lblWhtAct6_2.Text = strWhtAct;
                            }
                            else if (intWhtType6 == 3)
                            {
                                lblWhtNo6_3.Text = lgWhtNo.ToString();
                                txtWhtAmt6_3.Text = decWhtAmount.ToString("#,##0.#0");
                                txtWhtType6_3.Text = strWhtDesc;
                                txtWhtRate6_3.Text = decWhtRate.ToString("#,##0.#0");
                                txtWhtBase6_3.Text = decWhtBase.ToString("#,##0.#0");
                                lblWhtAct6_3.Text = strWhtAct;
                            }
                        }
                        else
                        {
                            // Any other type fills the two picklist lines in table order; a third
                            // or later such row is counted but not shown.
                            intWhtType5++;
                            if (intWhtType5 == 1)
                            {
                                lblWhtNo5_1.Text = lgWhtNo.ToString();
                                txtWhtAmt5_1.Text = decWhtAmount.ToString("#,##0.#0");
                                // Picks the list entry whose Code equals the row's type. Because
                                // DataMaster left the list unselected, a code not in the list
                                // leaves the combo with no entry chosen.
                                cbbWhtType5_1.SelectedValue = strWhtType;
                                txtWhtRate5_1.Text = decWhtRate.ToString("#,##0.#0");
                                txtWhtBase5_1.Text = decWhtBase.ToString("#,##0.#0");
                                lblWhtAct5_1.Text = strWhtAct;
                            }
                            else if (intWhtType5 == 2)
                            {
                                lblWhtNo5_2.Text = lgWhtNo.ToString();
                                txtWhtAmt5_2.Text = decWhtAmount.ToString("#,##0.#0");
                                cbbWhtType5_2.SelectedValue = strWhtType;
                                txtWhtRate5_2.Text = decWhtRate.ToString("#,##0.#0");
                                txtWhtBase5_2.Text = decWhtBase.ToString("#,##0.#0");
                                lblWhtAct5_2.Text = strWhtAct;
                            }
                        }
                    }
                }
                else
                {
                    // With no table to load, the first rate-6 description gets a fixed default
                    // text, which OK writes if that line is filled in.
                    txtWhtType6_1.Text = "ค่าบริการ";
                }
            }
            catch (Exception msg)
            {
                // Any conversion or binding error ends the load here. Lines already filled stay
                // filled and the rest stay empty.
                MessageBox.Show(msg.Message, "Error on " + this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Runs whether or not loading failed. When the company lock flag is set, both line
                // groups, the two number boxes and OK are disabled, so the dialog can only be
                // viewed and cancelled.
                if (frmMain.CompanyLockTxn)
                {
                    grbRate5.Enabled = false;
                    grbRate6.Enabled = false;
                    txtWHTRunNo.Enabled = false;
                    txtWHTSeqNo.Enabled = false;
                    btnOK.Enabled = false;
                }
                // Cleared last, so recalculation and field tracking begin only with the user's own
                // edits.
                bolOnLoad = false;
            }
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components is non-null only when the designer has added components that need
			// disposal; the controls themselves are disposed by the base class.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.grbRate5 = new System.Windows.Forms.GroupBox();
            this.lblWhtAmt5_2 = new System.Windows.Forms.Label();
            this.txtWhtAmt5_2 = new System.Windows.Forms.TextBox();
            this.cbbWhtType5_2 = new System.Windows.Forms.ComboBox();
            this.lblWhtType5_2 = new System.Windows.Forms.Label();
            this.lblWhtBase5_2 = new System.Windows.Forms.Label();
            this.txtWhtBase5_2 = new System.Windows.Forms.TextBox();
            this.lblWhtRate5_2 = new System.Windows.Forms.Label();
            this.txtWhtRate5_2 = new System.Windows.Forms.TextBox();
            this.lblWhtAmt5_1 = new System.Windows.Forms.Label();
            this.txtWhtAmt5_1 = new System.Windows.Forms.TextBox();
            this.cbbWhtType5_1 = new System.Windows.Forms.ComboBox();
            this.lblcbbWhtType5_1 = new System.Windows.Forms.Label();
            this.lblWhtBase5_1 = new System.Windows.Forms.Label();
            this.txtWhtBase5_1 = new System.Windows.Forms.TextBox();
            this.lblWhtRate5_1 = new System.Windows.Forms.Label();
            this.txtWhtRate5_1 = new System.Windows.Forms.TextBox();
            this.lblWhtAct5_1 = new System.Windows.Forms.Label();
            this.lblWhtNo5_1 = new System.Windows.Forms.Label();
            this.lblWhtAct5_2 = new System.Windows.Forms.Label();
            this.lblWhtNo5_2 = new System.Windows.Forms.Label();
            this.grbRate6 = new System.Windows.Forms.GroupBox();
            this.lblWhtAmt6_3 = new System.Windows.Forms.Label();
            this.txtWhtAmt6_3 = new System.Windows.Forms.TextBox();
            this.lblWhtType6_3 = new System.Windows.Forms.Label();
            this.txtWhtType6_3 = new System.Windows.Forms.TextBox();
            this.lblWhtBase6_3 = new System.Windows.Forms.Label();
            this.txtWhtBase6_3 = new System.Windows.Forms.TextBox();
            this.lblWhtRate6_3 = new System.Windows.Forms.Label();
            this.txtWhtRate6_3 = new System.Windows.Forms.TextBox();
            this.lblWhtAmt6_2 = new System.Windows.Forms.Label();
            this.txtWhtAmt6_2 = new System.Windows.Forms.TextBox();
            this.lblWhtType6_2 = new System.Windows.Forms.Label();
            this.txtWhtType6_2 = new System.Windows.Forms.TextBox();
            this.lblWhtBase6_2 = new System.Windows.Forms.Label();
            this.txtWhtBase6_2 = new System.Windows.Forms.TextBox();
            this.lblWhtRate6_2 = new System.Windows.Forms.Label();
            this.txtWhtRate6_2 = new System.Windows.Forms.TextBox();
            this.lblWhtAmt6_1 = new System.Windows.Forms.Label();
            this.txtWhtAmt6_1 = new System.Windows.Forms.TextBox();
            this.lblWhtType6_1 = new System.Windows.Forms.Label();
            this.txtWhtType6_1 = new System.Windows.Forms.TextBox();
            this.lblWhtBase6_1 = new System.Windows.Forms.Label();
            this.txtWhtBase6_1 = new System.Windows.Forms.TextBox();
            this.lblWhtRate6_1 = new System.Windows.Forms.Label();
            this.txtWhtRate6_1 = new System.Windows.Forms.TextBox();
            this.lblWhtAct6_1 = new System.Windows.Forms.Label();
            this.lblWhtNo6_1 = new System.Windows.Forms.Label();
            this.lblWhtAct6_2 = new System.Windows.Forms.Label();
            this.lblWhtNo6_2 = new System.Windows.Forms.Label();
            this.lblWhtAct6_3 = new System.Windows.Forms.Label();
            this.lblWhtNo6_3 = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.lblWHTRunNo = new System.Windows.Forms.Label();
            this.txtWHTRunNo = new System.Windows.Forms.TextBox();
            this.lblWHTSeqNo = new System.Windows.Forms.Label();
            this.txtWHTSeqNo = new System.Windows.Forms.TextBox();
            this.grbRate5.SuspendLayout();
            this.grbRate6.SuspendLayout();
            this.SuspendLayout();
            // 
            // grbRate5
            // 
            this.grbRate5.Controls.Add(this.lblWhtAmt5_2);
            this.grbRate5.Controls.Add(this.txtWhtAmt5_2);
            this.grbRate5.Controls.Add(this.cbbWhtType5_2);
            this.grbRate5.Controls.Add(this.lblWhtType5_2);
            this.grbRate5.Controls.Add(this.lblWhtBase5_2);
            this.grbRate5.Controls.Add(this.txtWhtBase5_2);
            this.grbRate5.Controls.Add(this.lblWhtRate5_2);
            this.grbRate5.Controls.Add(this.txtWhtRate5_2);
            this.grbRate5.Controls.Add(this.lblWhtAmt5_1);
            this.grbRate5.Controls.Add(this.txtWhtAmt5_1);
            this.grbRate5.Controls.Add(this.cbbWhtType5_1);
            this.grbRate5.Controls.Add(this.lblcbbWhtType5_1);
            this.grbRate5.Controls.Add(this.lblWhtBase5_1);
            this.grbRate5.Controls.Add(this.txtWhtBase5_1);
            this.grbRate5.Controls.Add(this.lblWhtRate5_1);
            this.grbRate5.Controls.Add(this.txtWhtRate5_1);
            this.grbRate5.Controls.Add(this.lblWhtAct5_1);
            this.grbRate5.Controls.Add(this.lblWhtNo5_1);
            this.grbRate5.Controls.Add(this.lblWhtAct5_2);
            this.grbRate5.Controls.Add(this.lblWhtNo5_2);
            this.grbRate5.Location = new System.Drawing.Point(12, 38);
            this.grbRate5.Name = "grbRate5";
            this.grbRate5.Size = new System.Drawing.Size(929, 96);
            this.grbRate5.TabIndex = 2;
            this.grbRate5.TabStop = false;
            this.grbRate5.Text = "RATE 1-5";
            // 
            // lblWhtAmt5_2
            // 
            this.lblWhtAmt5_2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.lblWhtAmt5_2.ForeColor = System.Drawing.Color.Red;
            this.lblWhtAmt5_2.Location = new System.Drawing.Point(699, 63);
            this.lblWhtAmt5_2.Name = "lblWhtAmt5_2";
            this.lblWhtAmt5_2.Size = new System.Drawing.Size(82, 13);
            this.lblWhtAmt5_2.TabIndex = 125;
            this.lblWhtAmt5_2.Text = "WHT. Amount :";
            this.lblWhtAmt5_2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtWhtAmt5_2
            // 
            this.txtWhtAmt5_2.Location = new System.Drawing.Point(787, 59);
            this.txtWhtAmt5_2.MaxLength = 100;
            this.txtWhtAmt5_2.Name = "txtWhtAmt5_2";
            this.txtWhtAmt5_2.Size = new System.Drawing.Size(127, 20);
            this.txtWhtAmt5_2.TabIndex = 10;
            this.txtWhtAmt5_2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtWhtAmt5_2.TextChanged += new System.EventHandler(this.txtWhtAmt5_2_TextChanged);
            this.txtWhtAmt5_2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtWhtAmt5_2_KeyPress);
            this.txtWhtAmt5_2.Leave += new System.EventHandler(this.txtWhtAmt5_2_Leave);
            // 
            // cbbWhtType5_2
            // 
            this.cbbWhtType5_2.BackColor = System.Drawing.SystemColors.Window;
            this.cbbWhtType5_2.FormattingEnabled = true;
            this.cbbWhtType5_2.Location = new System.Drawing.Point(93, 56);
            this.cbbWhtType5_2.Name = "cbbWhtType5_2";
            this.cbbWhtType5_2.Size = new System.Drawing.Size(245, 21);
            this.cbbWhtType5_2.TabIndex = 7;
            this.cbbWhtType5_2.SelectedIndexChanged += new System.EventHandler(this.cbbWhtType5_2_SelectedIndexChanged);
            this.cbbWhtType5_2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cbbWhtType5_2_KeyPress);
            // 
            // lblWhtType5_2
            // 
            this.lblWhtType5_2.Location = new System.Drawing.Point(5, 61);
            this.lblWhtType5_2.Name = "lblWhtType5_2";
            this.lblWhtType5_2.Size = new System.Drawing.Size(82, 13);
            this.lblWhtType5_2.TabIndex = 123;
            this.lblWhtType5_2.Text = "Rate Type :";
            this.lblWhtType5_2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblWhtBase5_2
            // 
            this.lblWhtBase5_2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.lblWhtBase5_2.Location = new System.Drawing.Point(475, 62);
            this.lblWhtBase5_2.Name = "lblWhtBase5_2";
            this.lblWhtBase5_2.Size = new System.Drawing.Size(82, 13);
            this.lblWhtBase5_2.TabIndex = 121;
            this.lblWhtBase5_2.Text = "Base Amount :";
            this.lblWhtBase5_2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtWhtBase5_2
            // 
            this.txtWhtBase5_2.Location = new System.Drawing.Point(563, 59);
            this.txtWhtBase5_2.MaxLength = 100;
            this.txtWhtBase5_2.Name = "txtWhtBase5_2";
            this.txtWhtBase5_2.Size = new System.Drawing.Size(127, 20);
            this.txtWhtBase5_2.TabIndex = 9;
            this.txtWhtBase5_2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtWhtBase5_2.TextChanged += new System.EventHandler(this.txtWhtBase5_2_TextChanged);
            this.txtWhtBase5_2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtWhtBase5_2_KeyPress);
            this.txtWhtBase5_2.Leave += new System.EventHandler(this.txtWhtBase5_2_Leave);
            // 
            // lblWhtRate5_2
            // 
            this.lblWhtRate5_2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.lblWhtRate5_2.ForeColor = System.Drawing.Color.Red;
            this.lblWhtRate5_2.Location = new System.Drawing.Point(348, 62);
            this.lblWhtRate5_2.Name = "lblWhtRate5_2";
            this.lblWhtRate5_2.Size = new System.Drawing.Size(63, 13);
            this.lblWhtRate5_2.TabIndex = 120;
            this.lblWhtRate5_2.Text = "(%) Rate :";
            this.lblWhtRate5_2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtWhtRate5_2
            // 
            this.txtWhtRate5_2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.txtWhtRate5_2.Location = new System.Drawing.Point(417, 58);
            this.txtWhtRate5_2.MaxLength = 20;
            this.txtWhtRate5_2.Name = "txtWhtRate5_2";
            this.txtWhtRate5_2.Size = new System.Drawing.Size(50, 20);
            this.txtWhtRate5_2.TabIndex = 8;
            this.txtWhtRate5_2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtWhtRate5_2.TextChanged += new System.EventHandler(this.txtWhtRate5_2_TextChanged);
            this.txtWhtRate5_2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtWhtRate5_2_KeyPress);
            // 
            // lblWhtAmt5_1
            // 
            this.lblWhtAmt5_1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.lblWhtAmt5_1.ForeColor = System.Drawing.Color.Red;
            this.lblWhtAmt5_1.Location = new System.Drawing.Point(699, 28);
            this.lblWhtAmt5_1.Name = "lblWhtAmt5_1";
            this.lblWhtAmt5_1.Size = new System.Drawing.Size(82, 13);
            this.lblWhtAmt5_1.TabIndex = 116;
            this.lblWhtAmt5_1.Text = "WHT. Amount :";
            this.lblWhtAmt5_1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtWhtAmt5_1
            // 
            this.txtWhtAmt5_1.Location = new System.Drawing.Point(787, 24);
            this.txtWhtAmt5_1.MaxLength = 100;
            this.txtWhtAmt5_1.Name = "txtWhtAmt5_1";
            this.txtWhtAmt5_1.Size = new System.Drawing.Size(127, 20);
            this.txtWhtAmt5_1.TabIndex = 6;
            this.txtWhtAmt5_1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtWhtAmt5_1.TextChanged += new System.EventHandler(this.txtWhtAmt5_1_TextChanged);
            this.txtWhtAmt5_1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtWhtAmt5_1_KeyPress);
            this.txtWhtAmt5_1.Leave += new System.EventHandler(this.txtWhtAmt5_1_Leave);
            // 
            // cbbWhtType5_1
            // 
            this.cbbWhtType5_1.BackColor = System.Drawing.SystemColors.Window;
            this.cbbWhtType5_1.FormattingEnabled = true;
            this.cbbWhtType5_1.ItemHeight = 13;
            this.cbbWhtType5_1.Location = new System.Drawing.Point(93, 21);
            this.cbbWhtType5_1.Name = "cbbWhtType5_1";
            this.cbbWhtType5_1.Size = new System.Drawing.Size(245, 21);
            this.cbbWhtType5_1.TabIndex = 3;
            this.cbbWhtType5_1.TextChanged += new System.EventHandler(this.cbbWhtType5_1_TextChanged);
            this.cbbWhtType5_1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cbbWhtType5_1_KeyPress);
            // 
            // lblcbbWhtType5_1
            // 
            this.lblcbbWhtType5_1.Location = new System.Drawing.Point(5, 26);
            this.lblcbbWhtType5_1.Name = "lblcbbWhtType5_1";
            this.lblcbbWhtType5_1.Size = new System.Drawing.Size(82, 13);
            this.lblcbbWhtType5_1.TabIndex = 114;
            this.lblcbbWhtType5_1.Text = "Rate Type :";
            this.lblcbbWhtType5_1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblWhtBase5_1
            // 
            this.lblWhtBase5_1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.lblWhtBase5_1.Location = new System.Drawing.Point(475, 27);
            this.lblWhtBase5_1.Name = "lblWhtBase5_1";
            this.lblWhtBase5_1.Size = new System.Drawing.Size(82, 13);
            this.lblWhtBase5_1.TabIndex = 110;
            this.lblWhtBase5_1.Text = "Base Amount :";
            this.lblWhtBase5_1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtWhtBase5_1
            // 
            this.txtWhtBase5_1.Location = new System.Drawing.Point(563, 24);
            this.txtWhtBase5_1.MaxLength = 100;
            this.txtWhtBase5_1.Name = "txtWhtBase5_1";
            this.txtWhtBase5_1.Size = new System.Drawing.Size(127, 20);
            this.txtWhtBase5_1.TabIndex = 5;
            this.txtWhtBase5_1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtWhtBase5_1.TextChanged += new System.EventHandler(this.txtWhtBase5_1_TextChanged);
            this.txtWhtBase5_1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtWhtBase5_1_KeyPress);
            this.txtWhtBase5_1.Leave += new System.EventHandler(this.txtWhtBase5_1_Leave);
            // 
            // lblWhtRate5_1
            // 
            this.lblWhtRate5_1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.lblWhtRate5_1.ForeColor = System.Drawing.Color.Red;
            this.lblWhtRate5_1.Location = new System.Drawing.Point(348, 27);
            this.lblWhtRate5_1.Name = "lblWhtRate5_1";
            this.lblWhtRate5_1.Size = new System.Drawing.Size(63, 13);
            this.lblWhtRate5_1.TabIndex = 109;
            this.lblWhtRate5_1.Text = "(%) Rate :";
            this.lblWhtRate5_1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtWhtRate5_1
            // 
            this.txtWhtRate5_1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.txtWhtRate5_1.Location = new System.Drawing.Point(417, 23);
            this.txtWhtRate5_1.MaxLength = 20;
            this.txtWhtRate5_1.Name = "txtWhtRate5_1";
            this.txtWhtRate5_1.Size = new System.Drawing.Size(50, 20);
            this.txtWhtRate5_1.TabIndex = 4;
            this.txtWhtRate5_1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtWhtRate5_1.TextChanged += new System.EventHandler(this.txtWhtRate5_1_TextChanged);
            this.txtWhtRate5_1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtWhtRate5_1_KeyPress);
            // 
            // lblWhtAct5_1
            // 
            this.lblWhtAct5_1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.lblWhtAct5_1.Location = new System.Drawing.Point(365, 40);
            this.lblWhtAct5_1.Name = "lblWhtAct5_1";
            this.lblWhtAct5_1.Size = new System.Drawing.Size(82, 13);
            this.lblWhtAct5_1.TabIndex = 127;
            this.lblWhtAct5_1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblWhtAct5_1.Visible = false;
            // 
            // lblWhtNo5_1
            // 
            this.lblWhtNo5_1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.lblWhtNo5_1.Location = new System.Drawing.Point(93, 40);
            this.lblWhtNo5_1.Name = "lblWhtNo5_1";
            this.lblWhtNo5_1.Size = new System.Drawing.Size(82, 13);
            this.lblWhtNo5_1.TabIndex = 126;
            this.lblWhtNo5_1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblWhtNo5_1.Visible = false;
            // 
            // lblWhtAct5_2
            // 
            this.lblWhtAct5_2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.lblWhtAct5_2.Location = new System.Drawing.Point(365, 80);
            this.lblWhtAct5_2.Name = "lblWhtAct5_2";
            this.lblWhtAct5_2.Size = new System.Drawing.Size(82, 13);
            this.lblWhtAct5_2.TabIndex = 129;
            this.lblWhtAct5_2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblWhtAct5_2.Visible = false;
            // 
            // lblWhtNo5_2
            // 
            this.lblWhtNo5_2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.lblWhtNo5_2.Location = new System.Drawing.Point(93, 80);
            this.lblWhtNo5_2.Name = "lblWhtNo5_2";
            this.lblWhtNo5_2.Size = new System.Drawing.Size(82, 13);
            this.lblWhtNo5_2.TabIndex = 128;
            this.lblWhtNo5_2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblWhtNo5_2.Visible = false;
            // 
            // grbRate6
            // 
            this.grbRate6.Controls.Add(this.lblWhtAmt6_3);
            this.grbRate6.Controls.Add(this.txtWhtAmt6_3);
            this.grbRate6.Controls.Add(this.lblWhtType6_3);
            this.grbRate6.Controls.Add(this.txtWhtType6_3);
            this.grbRate6.Controls.Add(this.lblWhtBase6_3);
            this.grbRate6.Controls.Add(this.txtWhtBase6_3);
            this.grbRate6.Controls.Add(this.lblWhtRate6_3);
            this.grbRate6.Controls.Add(this.txtWhtRate6_3);
            this.grbRate6.Controls.Add(this.lblWhtAmt6_2);
            this.grbRate6.Controls.Add(this.txtWhtAmt6_2);
            this.grbRate6.Controls.Add(this.lblWhtType6_2);
            this.grbRate6.Controls.Add(this.txtWhtType6_2);
            this.grbRate6.Controls.Add(this.lblWhtBase6_2);
            this.grbRate6.Controls.Add(this.txtWhtBase6_2);
            this.grbRate6.Controls.Add(this.lblWhtRate6_2);
            this.grbRate6.Controls.Add(this.txtWhtRate6_2);
            this.grbRate6.Controls.Add(this.lblWhtAmt6_1);
            this.grbRate6.Controls.Add(this.txtWhtAmt6_1);
            this.grbRate6.Controls.Add(this.lblWhtType6_1);
            this.grbRate6.Controls.Add(this.txtWhtType6_1);
            this.grbRate6.Controls.Add(this.lblWhtBase6_1);
            this.grbRate6.Controls.Add(this.txtWhtBase6_1);
            this.grbRate6.Controls.Add(this.lblWhtRate6_1);
            this.grbRate6.Controls.Add(this.txtWhtRate6_1);
            this.grbRate6.Controls.Add(this.lblWhtAct6_1);
            this.grbRate6.Controls.Add(this.lblWhtNo6_1);
            this.grbRate6.Controls.Add(this.lblWhtAct6_2);
            this.grbRate6.Controls.Add(this.lblWhtNo6_2);
            this.grbRate6.Controls.Add(this.lblWhtAct6_3);
            this.grbRate6.Controls.Add(this.lblWhtNo6_3);
            this.grbRate6.Location = new System.Drawing.Point(12, 140);
            this.grbRate6.Name = "grbRate6";
            this.grbRate6.Size = new System.Drawing.Size(929, 132);
            this.grbRate6.TabIndex = 3;
            this.grbRate6.TabStop = false;
            this.grbRate6.Text = "RATE 6";
            // 
            // lblWhtAmt6_3
            // 
            this.lblWhtAmt6_3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.lblWhtAmt6_3.ForeColor = System.Drawing.Color.Red;
            this.lblWhtAmt6_3.Location = new System.Drawing.Point(699, 97);
            this.lblWhtAmt6_3.Name = "lblWhtAmt6_3";
            this.lblWhtAmt6_3.Size = new System.Drawing.Size(82, 13);
            this.lblWhtAmt6_3.TabIndex = 133;
            this.lblWhtAmt6_3.Text = "WHT. Amount :";
            this.lblWhtAmt6_3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtWhtAmt6_3
            // 
            this.txtWhtAmt6_3.Location = new System.Drawing.Point(787, 93);
            this.txtWhtAmt6_3.MaxLength = 100;
            this.txtWhtAmt6_3.Name = "txtWhtAmt6_3";
            this.txtWhtAmt6_3.Size = new System.Drawing.Size(127, 20);
            this.txtWhtAmt6_3.TabIndex = 22;
            this.txtWhtAmt6_3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtWhtAmt6_3.TextChanged += new System.EventHandler(this.txtWhtAmt6_3_TextChanged);
            this.txtWhtAmt6_3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtWhtAmt6_3_KeyPress);
            this.txtWhtAmt6_3.Leave += new System.EventHandler(this.txtWhtAmt6_3_Leave);
            // 
            // lblWhtType6_3
            // 
            this.lblWhtType6_3.Location = new System.Drawing.Point(5, 96);
            this.lblWhtType6_3.Name = "lblWhtType6_3";
            this.lblWhtType6_3.Size = new System.Drawing.Size(82, 13);
            this.lblWhtType6_3.TabIndex = 131;
            this.lblWhtType6_3.Text = "Line 3 :";
            this.lblWhtType6_3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtWhtType6_3
            // 
            this.txtWhtType6_3.Location = new System.Drawing.Point(93, 92);
            this.txtWhtType6_3.MaxLength = 100;
            this.txtWhtType6_3.Name = "txtWhtType6_3";
            this.txtWhtType6_3.Size = new System.Drawing.Size(245, 20);
            this.txtWhtType6_3.TabIndex = 19;
            this.txtWhtType6_3.TextChanged += new System.EventHandler(this.txtWhtType6_3_TextChanged);
            this.txtWhtType6_3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtWhtType6_3_KeyPress);
            // 
            // lblWhtBase6_3
            // 
            this.lblWhtBase6_3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.lblWhtBase6_3.Location = new System.Drawing.Point(475, 96);
            this.lblWhtBase6_3.Name = "lblWhtBase6_3";
            this.lblWhtBase6_3.Size = new System.Drawing.Size(82, 13);
            this.lblWhtBase6_3.TabIndex = 130;
            this.lblWhtBase6_3.Text = "Base Amount :";
            this.lblWhtBase6_3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtWhtBase6_3
            // 
            this.txtWhtBase6_3.Location = new System.Drawing.Point(563, 93);
            this.txtWhtBase6_3.MaxLength = 100;
            this.txtWhtBase6_3.Name = "txtWhtBase6_3";
            this.txtWhtBase6_3.Size = new System.Drawing.Size(127, 20);
            this.txtWhtBase6_3.TabIndex = 21;
            this.txtWhtBase6_3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtWhtBase6_3.TextChanged += new System.EventHandler(this.txtWhtBase6_3_TextChanged);
            this.txtWhtBase6_3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtWhtBase6_3_KeyPress);
            this.txtWhtBase6_3.Leave += new System.EventHandler(this.txtWhtBase6_3_Leave);
            // 
            // lblWhtRate6_3
            // 
            this.lblWhtRate6_3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.lblWhtRate6_3.ForeColor = System.Drawing.Color.Red;
            this.lblWhtRate6_3.Location = new System.Drawing.Point(348, 96);
            this.lblWhtRate6_3.Name = "lblWhtRate6_3";
            this.lblWhtRate6_3.Size = new System.Drawing.Size(63, 13);
            this.lblWhtRate6_3.TabIndex = 129;
            this.lblWhtRate6_3.Text = "(%) Rate :";
            this.lblWhtRate6_3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtWhtRate6_3
            // 
            this.txtWhtRate6_3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.txtWhtRate6_3.Location = new System.Drawing.Point(417, 92);
            this.txtWhtRate6_3.MaxLength = 20;
            this.txtWhtRate6_3.Name = "txtWhtRate6_3";
            this.txtWhtRate6_3.Size = new System.Drawing.Size(50, 20);
            this.txtWhtRate6_3.TabIndex = 20;
            this.txtWhtRate6_3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtWhtRate6_3.TextChanged += new System.EventHandler(this.txtWhtRate6_3_TextChanged);
            this.txtWhtRate6_3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtWhtRate6_3_KeyPress);
            // 
            // lblWhtAmt6_2
            // 
            this.lblWhtAmt6_2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.lblWhtAmt6_2.ForeColor = System.Drawing.Color.Red;
            this.lblWhtAmt6_2.Location = new System.Drawing.Point(699, 62);
            this.lblWhtAmt6_2.Name = "lblWhtAmt6_2";
            this.lblWhtAmt6_2.Size = new System.Drawing.Size(82, 13);
            this.lblWhtAmt6_2.TabIndex = 125;
            this.lblWhtAmt6_2.Text = "WHT. Amount :";
            this.lblWhtAmt6_2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtWhtAmt6_2
            // 
            this.txtWhtAmt6_2.Location = new System.Drawing.Point(787, 58);
            this.txtWhtAmt6_2.MaxLength = 100;
            this.txtWhtAmt6_2.Name = "txtWhtAmt6_2";
            this.txtWhtAmt6_2.Size = new System.Drawing.Size(127, 20);
            this.txtWhtAmt6_2.TabIndex = 18;
            this.txtWhtAmt6_2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtWhtAmt6_2.TextChanged += new System.EventHandler(this.txtWhtAmt6_2_TextChanged);
            this.txtWhtAmt6_2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtWhtAmt6_2_KeyPress);
            this.txtWhtAmt6_2.Leave += new System.EventHandler(this.txtWhtAmt6_2_Leave);
            // 
            // lblWhtType6_2
            // 
            this.lblWhtType6_2.Location = new System.Drawing.Point(5, 61);
            this.lblWhtType6_2.Name = "lblWhtType6_2";
            this.lblWhtType6_2.Size = new System.Drawing.Size(82, 13);
            this.lblWhtType6_2.TabIndex = 123;
            this.lblWhtType6_2.Text = "Line 2 :";
            this.lblWhtType6_2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtWhtType6_2
            // 
            this.txtWhtType6_2.Location = new System.Drawing.Point(93, 57);
            this.txtWhtType6_2.MaxLength = 100;
            this.txtWhtType6_2.Name = "txtWhtType6_2";
            this.txtWhtType6_2.Size = new System.Drawing.Size(245, 20);
            this.txtWhtType6_2.TabIndex = 15;
            this.txtWhtType6_2.TextChanged += new System.EventHandler(this.txtWhtType6_2_TextChanged);
            this.txtWhtType6_2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtWhtType6_2_KeyPress);
            // 
            // lblWhtBase6_2
            // 
            this.lblWhtBase6_2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.lblWhtBase6_2.Location = new System.Drawing.Point(475, 61);
            this.lblWhtBase6_2.Name = "lblWhtBase6_2";
            this.lblWhtBase6_2.Size = new System.Drawing.Size(82, 13);
            this.lblWhtBase6_2.TabIndex = 121;
            this.lblWhtBase6_2.Text = "Base Amount :";
            this.lblWhtBase6_2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtWhtBase6_2
            // 
            this.txtWhtBase6_2.Location = new System.Drawing.Point(563, 58);
            this.txtWhtBase6_2.MaxLength = 100;
            this.txtWhtBase6_2.Name = "txtWhtBase6_2";
            this.txtWhtBase6_2.Size = new System.Drawing.Size(127, 20);
            this.txtWhtBase6_2.TabIndex = 17;
            this.txtWhtBase6_2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtWhtBase6_2.TextChanged += new System.EventHandler(this.txtWhtBase6_2_TextChanged);
            this.txtWhtBase6_2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtWhtBase6_2_KeyPress);
            this.txtWhtBase6_2.Leave += new System.EventHandler(this.txtWhtBase6_2_Leave);
            // 
            // lblWhtRate6_2
            // 
            this.lblWhtRate6_2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.lblWhtRate6_2.ForeColor = System.Drawing.Color.Red;
            this.lblWhtRate6_2.Location = new System.Drawing.Point(348, 61);
            this.lblWhtRate6_2.Name = "lblWhtRate6_2";
            this.lblWhtRate6_2.Size = new System.Drawing.Size(63, 13);
            this.lblWhtRate6_2.TabIndex = 120;
            this.lblWhtRate6_2.Text = "(%) Rate :";
            this.lblWhtRate6_2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtWhtRate6_2
            // 
            this.txtWhtRate6_2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.txtWhtRate6_2.Location = new System.Drawing.Point(417, 57);
            this.txtWhtRate6_2.MaxLength = 20;
            this.txtWhtRate6_2.Name = "txtWhtRate6_2";
            this.txtWhtRate6_2.Size = new System.Drawing.Size(50, 20);
            this.txtWhtRate6_2.TabIndex = 16;
            this.txtWhtRate6_2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtWhtRate6_2.TextChanged += new System.EventHandler(this.txtWhtRate6_2_TextChanged);
            this.txtWhtRate6_2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtWhtRate6_2_KeyPress);
            // 
            // lblWhtAmt6_1
            // 
            this.lblWhtAmt6_1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.lblWhtAmt6_1.ForeColor = System.Drawing.Color.Red;
            this.lblWhtAmt6_1.Location = new System.Drawing.Point(699, 27);
            this.lblWhtAmt6_1.Name = "lblWhtAmt6_1";
            this.lblWhtAmt6_1.Size = new System.Drawing.Size(82, 13);
            this.lblWhtAmt6_1.TabIndex = 116;
            this.lblWhtAmt6_1.Text = "WHT. Amount :";
            this.lblWhtAmt6_1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtWhtAmt6_1
            // 
            this.txtWhtAmt6_1.Location = new System.Drawing.Point(787, 23);
            this.txtWhtAmt6_1.MaxLength = 100;
            this.txtWhtAmt6_1.Name = "txtWhtAmt6_1";
            this.txtWhtAmt6_1.Size = new System.Drawing.Size(127, 20);
            this.txtWhtAmt6_1.TabIndex = 14;
            this.txtWhtAmt6_1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtWhtAmt6_1.TextChanged += new System.EventHandler(this.txtWhtAmt6_1_TextChanged);
            this.txtWhtAmt6_1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtWhtAmt6_1_KeyPress);
            this.txtWhtAmt6_1.Leave += new System.EventHandler(this.txtWhtAmt6_1_Leave);
            // 
            // lblWhtType6_1
            // 
            this.lblWhtType6_1.Location = new System.Drawing.Point(6, 26);
            this.lblWhtType6_1.Name = "lblWhtType6_1";
            this.lblWhtType6_1.Size = new System.Drawing.Size(82, 13);
            this.lblWhtType6_1.TabIndex = 114;
            this.lblWhtType6_1.Text = "Line 1 :";
            this.lblWhtType6_1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtWhtType6_1
            // 
            this.txtWhtType6_1.Location = new System.Drawing.Point(93, 22);
            this.txtWhtType6_1.MaxLength = 100;
            this.txtWhtType6_1.Name = "txtWhtType6_1";
            this.txtWhtType6_1.Size = new System.Drawing.Size(245, 20);
            this.txtWhtType6_1.TabIndex = 11;
            this.txtWhtType6_1.TextChanged += new System.EventHandler(this.txtWhtType6_1_TextChanged);
            this.txtWhtType6_1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtWhtType6_1_KeyPress);
            // 
            // lblWhtBase6_1
            // 
            this.lblWhtBase6_1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.lblWhtBase6_1.Location = new System.Drawing.Point(475, 26);
            this.lblWhtBase6_1.Name = "lblWhtBase6_1";
            this.lblWhtBase6_1.Size = new System.Drawing.Size(82, 13);
            this.lblWhtBase6_1.TabIndex = 110;
            this.lblWhtBase6_1.Text = "Base Amount :";
            this.lblWhtBase6_1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtWhtBase6_1
            // 
            this.txtWhtBase6_1.Location = new System.Drawing.Point(563, 23);
            this.txtWhtBase6_1.MaxLength = 100;
            this.txtWhtBase6_1.Name = "txtWhtBase6_1";
            this.txtWhtBase6_1.Size = new System.Drawing.Size(127, 20);
            this.txtWhtBase6_1.TabIndex = 13;
            this.txtWhtBase6_1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtWhtBase6_1.TextChanged += new System.EventHandler(this.txtWhtBase6_1_TextChanged);
            this.txtWhtBase6_1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtWhtBase6_1_KeyPress);
            this.txtWhtBase6_1.Leave += new System.EventHandler(this.txtWhtBase6_1_Leave);
            // 
            // lblWhtRate6_1
            // 
            this.lblWhtRate6_1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.lblWhtRate6_1.ForeColor = System.Drawing.Color.Red;
            this.lblWhtRate6_1.Location = new System.Drawing.Point(348, 26);
            this.lblWhtRate6_1.Name = "lblWhtRate6_1";
            this.lblWhtRate6_1.Size = new System.Drawing.Size(63, 13);
            this.lblWhtRate6_1.TabIndex = 109;
            this.lblWhtRate6_1.Text = "(%) Rate :";
            this.lblWhtRate6_1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtWhtRate6_1
            // 
            this.txtWhtRate6_1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.txtWhtRate6_1.Location = new System.Drawing.Point(417, 22);
            this.txtWhtRate6_1.MaxLength = 20;
            this.txtWhtRate6_1.Name = "txtWhtRate6_1";
            this.txtWhtRate6_1.Size = new System.Drawing.Size(50, 20);
            this.txtWhtRate6_1.TabIndex = 12;
            this.txtWhtRate6_1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtWhtRate6_1.TextChanged += new System.EventHandler(this.txtWhtRate6_1_TextChanged);
            this.txtWhtRate6_1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtWhtRate6_1_KeyPress);
            // 
            // lblWhtAct6_1
            // 
            this.lblWhtAct6_1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.lblWhtAct6_1.Location = new System.Drawing.Point(365, 41);
            this.lblWhtAct6_1.Name = "lblWhtAct6_1";
            this.lblWhtAct6_1.Size = new System.Drawing.Size(82, 13);
            this.lblWhtAct6_1.TabIndex = 135;
            this.lblWhtAct6_1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblWhtAct6_1.Visible = false;
            // 
            // lblWhtNo6_1
            // 
            this.lblWhtNo6_1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.lblWhtNo6_1.Location = new System.Drawing.Point(93, 41);
            this.lblWhtNo6_1.Name = "lblWhtNo6_1";
            this.lblWhtNo6_1.Size = new System.Drawing.Size(82, 13);
            this.lblWhtNo6_1.TabIndex = 134;
            this.lblWhtNo6_1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblWhtNo6_1.Visible = false;
            // 
            // lblWhtAct6_2
            // 
            this.lblWhtAct6_2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.lblWhtAct6_2.Location = new System.Drawing.Point(365, 76);
            this.lblWhtAct6_2.Name = "lblWhtAct6_2";
            this.lblWhtAct6_2.Size = new System.Drawing.Size(82, 13);
            this.lblWhtAct6_2.TabIndex = 137;
            this.lblWhtAct6_2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblWhtAct6_2.Visible = false;
            // 
            // lblWhtNo6_2
            // 
            this.lblWhtNo6_2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.lblWhtNo6_2.Location = new System.Drawing.Point(93, 76);
            this.lblWhtNo6_2.Name = "lblWhtNo6_2";
            this.lblWhtNo6_2.Size = new System.Drawing.Size(82, 13);
            this.lblWhtNo6_2.TabIndex = 136;
            this.lblWhtNo6_2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblWhtNo6_2.Visible = false;
            // 
            // lblWhtAct6_3
            // 
            this.lblWhtAct6_3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.lblWhtAct6_3.Location = new System.Drawing.Point(365, 115);
            this.lblWhtAct6_3.Name = "lblWhtAct6_3";
            this.lblWhtAct6_3.Size = new System.Drawing.Size(82, 13);
            this.lblWhtAct6_3.TabIndex = 139;
            this.lblWhtAct6_3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblWhtAct6_3.Visible = false;
            // 
            // lblWhtNo6_3
            // 
            this.lblWhtNo6_3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.lblWhtNo6_3.Location = new System.Drawing.Point(93, 115);
            this.lblWhtNo6_3.Name = "lblWhtNo6_3";
            this.lblWhtNo6_3.Size = new System.Drawing.Size(82, 13);
            this.lblWhtNo6_3.TabIndex = 138;
            this.lblWhtNo6_3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblWhtNo6_3.Visible = false;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(494, 287);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(379, 287);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 23;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // lblWHTRunNo
            // 
            this.lblWHTRunNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.lblWHTRunNo.Location = new System.Drawing.Point(511, 15);
            this.lblWHTRunNo.Name = "lblWHTRunNo";
            this.lblWHTRunNo.Size = new System.Drawing.Size(82, 13);
            this.lblWHTRunNo.TabIndex = 112;
            this.lblWHTRunNo.Text = "Running No. :";
            this.lblWHTRunNo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtWHTRunNo
            // 
            this.txtWHTRunNo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtWHTRunNo.Location = new System.Drawing.Point(599, 12);
            this.txtWHTRunNo.MaxLength = 14;
            this.txtWHTRunNo.Name = "txtWHTRunNo";
            this.txtWHTRunNo.Size = new System.Drawing.Size(103, 20);
            this.txtWHTRunNo.TabIndex = 1;
            // 
            // lblWHTSeqNo
            // 
            this.lblWHTSeqNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.lblWHTSeqNo.Location = new System.Drawing.Point(735, 15);
            this.lblWHTSeqNo.Name = "lblWHTSeqNo";
            this.lblWHTSeqNo.Size = new System.Drawing.Size(82, 13);
            this.lblWHTSeqNo.TabIndex = 114;
            this.lblWHTSeqNo.Text = "Sequence No. :";
            this.lblWHTSeqNo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtWHTSeqNo
            // 
            this.txtWHTSeqNo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtWHTSeqNo.Location = new System.Drawing.Point(823, 12);
            this.txtWHTSeqNo.MaxLength = 6;
            this.txtWHTSeqNo.Name = "txtWHTSeqNo";
            this.txtWHTSeqNo.Size = new System.Drawing.Size(103, 20);
            this.txtWHTSeqNo.TabIndex = 2;
            this.txtWHTSeqNo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtWHTSeqNo_KeyPress);
            // 
            // frmPayWht
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(955, 323);
            this.Controls.Add(this.lblWHTSeqNo);
            this.Controls.Add(this.txtWHTSeqNo);
            this.Controls.Add(this.lblWHTRunNo);
            this.Controls.Add(this.txtWHTRunNo);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.grbRate6);
            this.Controls.Add(this.grbRate5);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmPayWht";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "WHT";
            this.Load += new System.EventHandler(this.frmPayWht_Load);
            this.grbRate5.ResumeLayout(false);
            this.grbRate5.PerformLayout();
            this.grbRate6.ResumeLayout(false);
            this.grbRate6.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

        /// <summary>
        /// Binds the two rate-5 type lists to the code table from blWhtTypeRate.SelectWhtCode5.
        /// Each list gets its own instance and table. Two combos bound to one table would share one
        /// currency manager, so choosing a type on one line would change the other.
        /// </summary>
        private void DataMaster()
        {
            blWhtTypeRate objE = new blWhtTypeRate();
            DataTable dtb = new DataTable();

            blWhtTypeRate objP = new blWhtTypeRate();
            DataTable dtb2 = new DataTable();

            dtb.Clear();
            // The returned table must have "Code" and "DescTh" columns. A missing column gives
            // null from Columns, the ToString call throws, and Load's catch reports the error.
            dtb = objE.SelectWhtCode5();
            cbbWhtType5_1.Items.Clear();
            cbbWhtType5_1.DataSource = dtb;
            cbbWhtType5_1.DisplayMember = dtb.TableName;
            cbbWhtType5_1.ValueMember = dtb.Columns["Code"].ToString();
            // Replaces the table-name display member set just before, so the list shows DescTh
            // while SelectedValue yields Code.
            cbbWhtType5_1.DisplayMember = dtb.Columns["DescTh"].ToString();
            // Binding selects the first row, so the index is reset to -1 to start with no type
            // chosen; ValidateData treats -1 as a missing type.
            cbbWhtType5_1.SelectedIndex = -1;

            dtb2.Clear();
            dtb2 = objP.SelectWhtCode5();
            cbbWhtType5_2.Items.Clear();
            cbbWhtType5_2.DataSource = dtb2;
            cbbWhtType5_2.DisplayMember = dtb2.TableName;
            cbbWhtType5_2.ValueMember = dtb2.Columns["Code"].ToString();
            cbbWhtType5_2.DisplayMember = dtb2.Columns["DescTh"].ToString();
            cbbWhtType5_2.SelectedIndex = -1;
        }

        /// <summary>
        /// Fires whenever the shown description changes: by typing, by choosing an entry or by
        /// binding. Errors are swallowed and nothing is reset, since the combo text is not a
        /// figure.
        /// </summary>
        private void cbbWhtType5_1_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                WhtRate5_1();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Any error from the recalculation, such as a rate of "3a", resets this box to "0". That
        /// assignment raises this handler again, and with ObjectName "Rate" the amount becomes
        /// "0.00".
        /// </summary>
        private void txtWhtRate5_1_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                WhtRate5_1();
            }
            catch
            {
                txtWhtRate5_1.Text = "0";
            }
        }

        /// <summary>
        /// A base that will not parse is reset to "0". The nested call then computes an amount of
        /// "0.00" when ObjectName is "BaseAmt".
        /// </summary>
        private void txtWhtBase5_1_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                WhtRate5_1();
            }
            catch
            {
                txtWhtBase5_1.Text = "0";
            }
        }

        /// <summary>
        /// In the WhtAmt case the base is found by dividing by the rate. Typing an amount while the
        /// rate is empty or 0 therefore throws, and the amount is reset to "0".
        /// </summary>
        private void txtWhtAmt5_1_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                WhtRate5_1();
            }
            catch
            {
                txtWhtAmt5_1.Text = "0";
            }
        }

        /// <summary>
        /// This list recalculates only when its selected entry changes, not on every text change as
        /// the first list does.
        /// </summary>
        private void cbbWhtType5_2_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                WhtRate5_2();
            }
            catch
            {
            }
        }

        private void txtWhtRate5_2_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                WhtRate5_2();
            }
            catch
            {
                txtWhtRate5_2.Text = "0";
            }
        }

        private void txtWhtBase5_2_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                WhtRate5_2();
            }
            catch
            {
                txtWhtBase5_2.Text = "0";
            }
        }

        /// <summary>
        /// Same reset rule as the first line's amount box. An empty or zero rate in the WhtAmt case
        /// resets this amount to "0".
        /// </summary>
        private void txtWhtAmt5_2_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                WhtRate5_2();
            }
            catch
            {
                txtWhtAmt5_2.Text = "0";
            }
        }

        /// <summary>
        /// The description is free text, so a change only refreshes the action flag and runs the
        /// recalculation chosen by ObjectName. The flag is set before any figures are read, so it
        /// changes even when the recalculation throws, for example on an empty base in the default
        /// case.
        /// </summary>
        private void txtWhtType6_1_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                WhtRate6_1();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Resets a rate that fails to recalculate to "0", as on the rate-5 lines.
        /// </summary>
        private void txtWhtRate6_1_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                WhtRate6_1();
            }
            catch
            {
                txtWhtRate6_1.Text = "0";
            }
        }

        /// <summary>
        /// Resets a base that fails to recalculate to "0", as on the rate-5 lines.
        /// </summary>
        private void txtWhtBase6_1_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                WhtRate6_1();
            }
            catch
            {
                txtWhtBase6_1.Text = "0";
            }
        }

        /// <summary>
        /// Resets an amount that fails to recalculate to "0", for example while the rate is still
        /// empty.
        /// </summary>
        private void txtWhtAmt6_1_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                WhtRate6_1();
            }
            catch
            {
                txtWhtAmt6_1.Text = "0";
            }
        }

        private void txtWhtType6_2_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                WhtRate6_2();
            }
            catch
            {
            }
        }

        private void txtWhtRate6_2_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                WhtRate6_2();
            }
            catch
            {
                txtWhtRate6_2.Text = "0";
            }
        }

        private void txtWhtBase6_2_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                WhtRate6_2();
            }
            catch
            {
                txtWhtBase6_2.Text = "0";
            }
        }

        private void txtWhtAmt6_2_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                WhtRate6_2();
            }
            catch
            {
                txtWhtAmt6_2.Text = "0";
            }
        }

        private void txtWhtType6_3_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                WhtRate6_3();
            }
            catch
            {
            }
        }

        private void txtWhtRate6_3_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                WhtRate6_3();
            }
            catch
            {
                txtWhtRate6_3.Text = "0";
            }
        }

        private void txtWhtBase6_3_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                WhtRate6_3();
            }
            catch
            {
                txtWhtBase6_3.Text = "0";
            }
        }

        private void txtWhtAmt6_3_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                WhtRate6_3();
            }
            catch
            {
                txtWhtAmt6_3.Text = "0";
            }
        }

        private void WhtRate5_1()
        {
            if (!bolOnLoad)
            {
                // A line without a stored number is always ADD, and its number becomes "0" so that
                // OK can convert it. A line loaded from the DataSet can only become EDIT or DEL.
                if (lblWhtNo5_1.Text == "" || lblWhtNo5_1.Text == "0")
                {
                    lblWhtNo5_1.Text = "0";
                    lblWhtAct5_1.Text = "ADD";
                }
                else
                {
                    // A stored line stays EDIT only while its rate, base and amount all hold text.
                    if (txtWhtRate5_1.Text != "" && txtWhtBase5_1.Text != "" && txtWhtAmt5_1.Text != "")
                    {
                        lblWhtAct5_1.Text = "EDIT";
                    }
                    else
                    {
                        // Emptying any one of the three boxes marks a stored line for deletion. OK
                        // still writes it, counting its empty boxes as 0.
                        lblWhtAct5_1.Text = "DEL";
                    }
                }

                decimal decWhtRate = 0;
                decimal decWhtBase = 0;
                decimal decWhtAmt = 0;
                // "WhtType" and an empty name both fall to the default case.
                switch (ObjectName)
                {
                    case "Rate":
                        // Typing a rate derives the amount from the base. For example, base 1000
                        // and rate 3 give 1000 * 3 / 100 = 30, shown as "30.00". An empty box
                        // counts as 0.
                        if (txtWhtBase5_1.Text != "")
                        {
                            decWhtBase = Convert.ToDecimal(txtWhtBase5_1.Text);
                        }
                        if (txtWhtRate5_1.Text != "")
                        {
                            decWhtRate = Convert.ToDecimal(txtWhtRate5_1.Text);
                        }
                        txtWhtAmt5_1.Text = Convert.ToString((decWhtBase * decWhtRate / 100).ToString("#,##0.#0"));
                        // Rewrites the base without group separators, so "1,000.00" becomes
                        // "1000.00"; the separators return when the base box is left.
                        txtWhtBase5_1.Text = decWhtBase.ToString("#0.#0");
                        // Keeps the caret after the last character of the rate, so the next key
                        // appends to it.
                        txtWhtRate5_1.SelectionStart = txtWhtRate5_1.Text.Length;
                        break;

                    // Typing a base uses the same formula but leaves the base text as typed; it is
                    // reformatted when the box is left.
                    case "BaseAmt":
                        if (txtWhtBase5_1.Text != "")
                        {
                            decWhtBase = Convert.ToDecimal(txtWhtBase5_1.Text);
                        }
                        if (txtWhtRate5_1.Text != "")
                        {
                            decWhtRate = Convert.ToDecimal(txtWhtRate5_1.Text);
                        }
                        txtWhtAmt5_1.Text = Convert.ToString((decWhtBase * decWhtRate / 100).ToString("#,##0.#0"));
                        txtWhtBase5_1.SelectionStart = txtWhtBase5_1.Text.Length;
                        break;

                    // Typing an amount works back to the base. For example, amount 30 and rate 3
                    // give 30 * 100 / 3 = 1000, shown as "1,000.00". An empty or zero rate makes
                    // the division throw, and the calling handler catches it.
                    case "WhtAmt":
                        if (txtWhtAmt5_1.Text != "")
                        {
                            decWhtAmt = Convert.ToDecimal(txtWhtAmt5_1.Text);
                        }
                        if (txtWhtRate5_1.Text != "")
                        {
                            decWhtRate = Convert.ToDecimal(txtWhtRate5_1.Text);
                        }
                        txtWhtBase5_1.Text = Convert.ToString((decWhtAmt * 100 / decWhtRate).ToString("#,##0.#0"));
                        txtWhtAmt5_1.SelectionStart = txtWhtAmt5_1.Text.Length;
                        break;

                    // Used when ObjectName is "WhtType" or empty. It reformats the base and the
                    // amount, then recomputes the amount from the base and the rate.
                    default:
                        if (txtWhtBase5_1.Text != "")
                        {
                            decWhtBase = Convert.ToDecimal(txtWhtBase5_1.Text);
                        }
                        if (txtWhtRate5_1.Text != "")
                        {
                            decWhtRate = Convert.ToDecimal(txtWhtRate5_1.Text);
                        }
                        // Unlike the other cases, this parses the base without an emptiness check,
                        // so an empty base throws here.
                        txtWhtBase5_1.Text = Convert.ToDecimal(txtWhtBase5_1.Text).ToString("#,##0.#0");
                        // Parsing the amount here makes an empty or non-numeric amount throw
                        // before the computed amount below replaces it.
                        txtWhtAmt5_1.Text = Convert.ToDecimal(txtWhtAmt5_1.Text).ToString("#,##0.#0");
                        txtWhtAmt5_1.Text = Convert.ToString((decWhtBase * decWhtRate / 100).ToString("#,##0.#0"));
                        break;
                }
            }
        }

        private void WhtRate5_2()
        {
            if (!bolOnLoad)
            {
                if (lblWhtNo5_2.Text == "" || lblWhtNo5_2.Text == "0")
                {
                    lblWhtNo5_2.Text = "0";
                    lblWhtAct5_2.Text = "ADD";
                }
                else
                {
                    if (txtWhtRate5_2.Text != "" && txtWhtBase5_2.Text != "" && txtWhtAmt5_2.Text != "")
                    {
                        lblWhtAct5_2.Text = "EDIT";
                    }
                    else
                    {
                        lblWhtAct5_2.Text = "DEL";
                    }
                }

                decimal decWhtRate = 0;
                decimal decWhtBase = 0;
                decimal decWhtAmt = 0;
                switch (ObjectName)
                {
                    case "Rate":
                        if (txtWhtBase5_2.Text != "")
                        {
                            decWhtBase = Convert.ToDecimal(txtWhtBase5_2.Text);
                        }
                        if (txtWhtRate5_2.Text != "")
                        {
                            decWhtRate = Convert.ToDecimal(txtWhtRate5_2.Text);
                        }
                        txtWhtAmt5_2.Text = Convert.ToString((decWhtBase * decWhtRate / 100).ToString("#,##0.#0"));
                        txtWhtBase5_2.Text = decWhtBase.ToString("#0.#0");
                        txtWhtRate5_2.SelectionStart = txtWhtRate5_2.Text.Length;
                        break;

                    case "BaseAmt":
                        if (txtWhtBase5_2.Text != "")
                        {
                            decWhtBase = Convert.ToDecimal(txtWhtBase5_2.Text);
                        }
                        if (txtWhtRate5_2.Text != "")
                        {
                            decWhtRate = Convert.ToDecimal(txtWhtRate5_2.Text);
                        }
                        txtWhtAmt5_2.Text = Convert.ToString((decWhtBase * decWhtRate / 100).ToString("#,##0.#0"));
                        txtWhtBase5_2.SelectionStart = txtWhtBase5_2.Text.Length;
                        break;

                    case "WhtAmt":
                        if (txtWhtAmt5_2.Text != "")
                        {
                            decWhtAmt = Convert.ToDecimal(txtWhtAmt5_2.Text);
                        }
                        if (txtWhtRate5_2.Text != "")
                        {
                            decWhtRate = Convert.ToDecimal(txtWhtRate5_2.Text);
                        }
                        txtWhtBase5_2.Text = Convert.ToString((decWhtAmt * 100 / decWhtRate).ToString("#,##0.#0"));
                        txtWhtAmt5_2.SelectionStart = txtWhtAmt5_2.Text.Length;
                        break;

                    default:
                        if (txtWhtBase5_2.Text != "")
                        {
                            decWhtBase = Convert.ToDecimal(txtWhtBase5_2.Text);
                        }
                        if (txtWhtRate5_2.Text != "")
                        {
                            decWhtRate = Convert.ToDecimal(txtWhtRate5_2.Text);
                        }
                        txtWhtBase5_2.Text = Convert.ToDecimal(txtWhtBase5_2.Text).ToString("#,##0.#0");
                        txtWhtAmt5_2.Text = Convert.ToDecimal(txtWhtAmt5_2.Text).ToString("#,##0.#0");
                        txtWhtAmt5_2.Text = Convert.ToString((decWhtBase * decWhtRate / 100).ToString("#,##0.#0"));
                        break;
                }
            }
        }

        /// <summary>
        /// Follows WhtRate5_1, except that a stored line also needs a description to stay EDIT, and
        /// ObjectName is cleared at the end.
        /// </summary>
        private void WhtRate6_1()
        {
            if (!bolOnLoad)
            {
                if (lblWhtNo6_1.Text == "" || lblWhtNo6_1.Text == "0")
                {
                    lblWhtNo6_1.Text = "0";
                    lblWhtAct6_1.Text = "ADD";
                }
                else
                {
                    // On the rate-6 lines an emptied description also marks a stored line DEL.
                    if (txtWhtType6_1.Text != "" && txtWhtRate6_1.Text != "" && txtWhtBase6_1.Text != "" && txtWhtAmt6_1.Text != "")
                    {
                        lblWhtAct6_1.Text = "EDIT";
                    }
                    else
                    {
                        lblWhtAct6_1.Text = "DEL";
                    }
                }

                decimal decWhtRate = 0;
                decimal decWhtBase = 0;
                decimal decWhtAmt = 0;
                switch (ObjectName)
                {
                    case "Rate":
                        if (txtWhtBase6_1.Text != "")
                        {
                            decWhtBase = Convert.ToDecimal(txtWhtBase6_1.Text);
                        }
                        if (txtWhtRate6_1.Text != "")
                        {
                            decWhtRate = Convert.ToDecimal(txtWhtRate6_1.Text);
                        }
                        txtWhtAmt6_1.Text = Convert.ToString((decWhtBase * decWhtRate / 100).ToString("#,##0.#0"));
                        txtWhtBase6_1.Text = decWhtBase.ToString("#0.#0");
                        txtWhtRate6_1.SelectionStart = txtWhtRate6_1.Text.Length;
                        break;

                    case "BaseAmt":
                        if (txtWhtBase6_1.Text != "")
                        {
                            decWhtBase = Convert.ToDecimal(txtWhtBase6_1.Text);
                        }
                        if (txtWhtRate6_1.Text != "")
                        {
                            decWhtRate = Convert.ToDecimal(txtWhtRate6_1.Text);
                        }
                        txtWhtAmt6_1.Text = Convert.ToString((decWhtBase * decWhtRate / 100).ToString("#,##0.#0"));
                        txtWhtBase6_1.SelectionStart = txtWhtBase6_1.Text.Length;
                        break;

                    case "WhtAmt":
                        if (txtWhtAmt6_1.Text != "")
                        {
                            decWhtAmt = Convert.ToDecimal(txtWhtAmt6_1.Text);
                        }
                        if (txtWhtRate6_1.Text != "")
                        {
                            decWhtRate = Convert.ToDecimal(txtWhtRate6_1.Text);
                        }
                        txtWhtBase6_1.Text = Convert.ToString((decWhtAmt * 100 / decWhtRate).ToString("#,##0.#0"));
                        txtWhtAmt6_1.SelectionStart = txtWhtAmt6_1.Text.Length;
                        break;

                    default:
                        if (txtWhtBase6_1.Text != "")
                        {
                            decWhtBase = Convert.ToDecimal(txtWhtBase6_1.Text);
                        }
                        if (txtWhtRate6_1.Text != "")
                        {
                            decWhtRate = Convert.ToDecimal(txtWhtRate6_1.Text);
                        }
                        txtWhtBase6_1.Text = Convert.ToDecimal(txtWhtBase6_1.Text).ToString("#,##0.#0");
                        txtWhtAmt6_1.Text = Convert.ToDecimal(txtWhtAmt6_1.Text).ToString("#,##0.#0");
                        txtWhtAmt6_1.Text = Convert.ToString((decWhtBase * decWhtRate / 100).ToString("#,##0.#0"));
                        break;
                }
                // Only this method clears ObjectName. The next change on any line that comes
                // without a key press therefore takes the default case.
                ObjectName = "";
            }
        }

        private void WhtRate6_2()
        {
            if (!bolOnLoad)
            {
                if (lblWhtNo6_2.Text == "" || lblWhtNo6_2.Text == "0")
                {
                    lblWhtNo6_2.Text = "0";
                    lblWhtAct6_2.Text = "ADD";
                }
                else
                {
                    if (txtWhtType6_2.Text != "" && txtWhtRate6_2.Text != "" && txtWhtBase6_2.Text != "" && txtWhtAmt6_2.Text != "")
                    {
                        lblWhtAct6_2.Text = "EDIT";
                    }
                    else
                    {
                        lblWhtAct6_2.Text = "DEL";
                    }
                }

                decimal decWhtRate = 0;
                decimal decWhtBase = 0;
                decimal decWhtAmt = 0;
                switch (ObjectName)
                {
                    case "Rate":
                        if (txtWhtBase6_2.Text != "")
                        {
                            decWhtBase = Convert.ToDecimal(txtWhtBase6_2.Text);
                        }
                        if (txtWhtRate6_2.Text != "")
                        {
                            decWhtRate = Convert.ToDecimal(txtWhtRate6_2.Text);
                        }
                        txtWhtAmt6_2.Text = Convert.ToString((decWhtBase * decWhtRate / 100).ToString("#,##0.#0"));
                        txtWhtBase6_2.Text = decWhtBase.ToString("#0.#0");
                        txtWhtRate6_2.SelectionStart = txtWhtRate6_2.Text.Length;
                        break;

                    case "BaseAmt":
                        if (txtWhtBase6_2.Text != "")
                        {
                            decWhtBase = Convert.ToDecimal(txtWhtBase6_2.Text);
                        }
                        if (txtWhtRate6_2.Text != "")
                        {
                            decWhtRate = Convert.ToDecimal(txtWhtRate6_2.Text);
                        }
                        txtWhtAmt6_2.Text = Convert.ToString((decWhtBase * decWhtRate / 100).ToString("#,##0.#0"));
                        txtWhtBase6_2.SelectionStart = txtWhtBase6_2.Text.Length;
                        break;

                    case "WhtAmt":
                        if (txtWhtAmt6_2.Text != "")
                        {
                            decWhtAmt = Convert.ToDecimal(txtWhtAmt6_2.Text);
                        }
                        if (txtWhtRate6_2.Text != "")
                        {
                            decWhtRate = Convert.ToDecimal(txtWhtRate6_2.Text);
                        }
                        txtWhtBase6_2.Text = Convert.ToString((decWhtAmt * 100 / decWhtRate).ToString("#,##0.#0"));
                        txtWhtAmt6_2.SelectionStart = txtWhtAmt6_2.Text.Length;
                        break;

                    default:
                        if (txtWhtBase6_2.Text != "")
                        {
                            decWhtBase = Convert.ToDecimal(txtWhtBase6_2.Text);
                        }
                        if (txtWhtRate6_2.Text != "")
                        {
                            decWhtRate = Convert.ToDecimal(txtWhtRate6_2.Text);
                        }
                        txtWhtBase6_2.Text = Convert.ToDecimal(txtWhtBase6_2.Text).ToString("#,##0.#0");
                        txtWhtAmt6_2.Text = Convert.ToDecimal(txtWhtAmt6_2.Text).ToString("#,##0.#0");
                        txtWhtAmt6_2.Text = Convert.ToString((decWhtBase * decWhtRate / 100).ToString("#,##0.#0"));
                        break;
                }
            }
        }

        private void WhtRate6_3()
        {
            if (!bolOnLoad)
            {
                if (lblWhtNo6_3.Text == "" || lblWhtNo6_3.Text == "0")
                {
                    lblWhtNo6_3.Text = "0";
                    lblWhtAct6_3.Text = "ADD";
                }
                else
                {
                    if (txtWhtType6_3.Text != "" && txtWhtRate6_3.Text != "" && txtWhtBase6_3.Text != "" && txtWhtAmt6_3.Text != "")
                    {
                        lblWhtAct6_3.Text = "EDIT";
                    }
                    else
                    {
                        lblWhtAct6_3.Text = "DEL";
                    }
                }

                decimal decWhtRate = 0;
                decimal decWhtBase = 0;
                decimal decWhtAmt = 0;
                switch (ObjectName)
                {
                    case "Rate":
                        if (txtWhtBase6_3.Text != "")
                        {
                            decWhtBase = Convert.ToDecimal(txtWhtBase6_3.Text);
                        }
                        if (txtWhtRate6_3.Text != "")
                        {
                            decWhtRate = Convert.ToDecimal(txtWhtRate6_3.Text);
                        }
                        txtWhtAmt6_3.Text = Convert.ToString((decWhtBase * decWhtRate / 100).ToString("#,##0.#0"));
                        txtWhtBase6_3.Text = decWhtBase.ToString("#0.#0");
                        txtWhtRate6_3.SelectionStart = txtWhtRate6_3.Text.Length;
                        break;

                    case "BaseAmt":
                        if (txtWhtBase6_3.Text != "")
                        {
                            decWhtBase = Convert.ToDecimal(txtWhtBase6_3.Text);
                        }
                        if (txtWhtRate6_3.Text != "")
                        {
                            decWhtRate = Convert.ToDecimal(txtWhtRate6_3.Text);
                        }
                        txtWhtAmt6_3.Text = Convert.ToString((decWhtBase * decWhtRate / 100).ToString("#,##0.#0"));
                        txtWhtBase6_3.SelectionStart = txtWhtBase6_3.Text.Length;
                        break;

                    case "WhtAmt":
                        if (txtWhtAmt6_3.Text != "")
                        {
                            decWhtAmt = Convert.ToDecimal(txtWhtAmt6_3.Text);
                        }
                        if (txtWhtRate6_3.Text != "")
                        {
                            decWhtRate = Convert.ToDecimal(txtWhtRate6_3.Text);
                        }
                        txtWhtBase6_3.Text = Convert.ToString((decWhtAmt * 100 / decWhtRate).ToString("#,##0.#0"));
                        txtWhtAmt6_3.SelectionStart = txtWhtAmt6_3.Text.Length;
                        break;

                    default:
                        if (txtWhtBase6_3.Text != "")
                        {
                            decWhtBase = Convert.ToDecimal(txtWhtBase6_3.Text);
                        }
                        if (txtWhtRate6_3.Text != "")
                        {
                            decWhtRate = Convert.ToDecimal(txtWhtRate6_3.Text);
                        }
                        txtWhtBase6_3.Text = Convert.ToDecimal(txtWhtBase6_3.Text).ToString("#,##0.#0");
                        txtWhtAmt6_3.Text = Convert.ToDecimal(txtWhtAmt6_3.Text).ToString("#,##0.#0");
                        txtWhtAmt6_3.Text = Convert.ToString((decWhtBase * decWhtRate / 100).ToString("#,##0.#0"));
                        break;
                }
            }
        }

        /// <summary>
        /// On leaving the box, the base is shown with group separators and two decimals, so "1000"
        /// becomes "1,000.00". Empty or non-numeric text throws and is ignored, so it stays as
        /// typed. The new text raises the change handler, which recalculates with the current
        /// ObjectName.
        /// </summary>
        private void txtWhtBase5_1_Leave(object sender, EventArgs e)
        {
            try
            {
                txtWhtBase5_1.Text = Convert.ToDecimal(txtWhtBase5_1.Text).ToString("#,##0.#0");
            }
            catch { }
        }

        private void txtWhtBase5_2_Leave(object sender, EventArgs e)
        {
            try
            {
                txtWhtBase5_2.Text = Convert.ToDecimal(txtWhtBase5_2.Text).ToString("#,##0.#0");
            }
            catch { }
        }

        private void txtWhtBase6_1_Leave(object sender, EventArgs e)
        {
            try
            {
                txtWhtBase6_1.Text = Convert.ToDecimal(txtWhtBase6_1.Text).ToString("#,##0.#0");
            }
            catch { }
        }

        private void txtWhtBase6_2_Leave(object sender, EventArgs e)
        {
            try
            {
                txtWhtBase6_2.Text = Convert.ToDecimal(txtWhtBase6_2.Text).ToString("#,##0.#0");
            }
            catch { }
        }

        private void txtWhtBase6_3_Leave(object sender, EventArgs e)
        {
            try
            {
                txtWhtBase6_3.Text = Convert.ToDecimal(txtWhtBase6_3.Text).ToString("#,##0.#0");
            }
            catch { }
        }

        /// <summary>
        /// On leaving the box, the amount is shown with separators and two decimals, so "30"
        /// becomes "30.00", which ValidateData treats as filled. Empty text is left as it is.
        /// </summary>
        private void txtWhtAmt5_1_Leave(object sender, EventArgs e)
        {
            try
            {
                txtWhtAmt5_1.Text = Convert.ToDecimal(txtWhtAmt5_1.Text).ToString("#,##0.#0");
            }
            catch { }
        }

        private void txtWhtAmt5_2_Leave(object sender, EventArgs e)
        {
            try
            {
                txtWhtAmt5_2.Text = Convert.ToDecimal(txtWhtAmt5_2.Text).ToString("#,##0.#0");
            }
            catch { }
        }

        private void txtWhtAmt6_1_Leave(object sender, EventArgs e)
        {
            try
            {
                txtWhtAmt6_1.Text = Convert.ToDecimal(txtWhtAmt6_1.Text).ToString("#,##0.#0");
            }
            catch { }
        }

        private void txtWhtAmt6_2_Leave(object sender, EventArgs e)
        {
            try
            {
                txtWhtAmt6_2.Text = Convert.ToDecimal(txtWhtAmt6_2.Text).ToString("#,##0.#0");
            }
            catch { }
        }

        private void txtWhtAmt6_3_Leave(object sender, EventArgs e)
        {
            try
            {
                txtWhtAmt6_3.Text = Convert.ToDecimal(txtWhtAmt6_3.Text).ToString("#,##0.#0");
            }
            catch { }
        }

        /// <summary>
        /// Marks the type list as the field being edited, so the change this key causes takes the
        /// default case. No key is blocked by this or any other KeyPress handler except the
        /// sequence number box's.
        /// </summary>
        private void cbbWhtType5_1_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!bolOnLoad)
            {
                ObjectName = "WhtType";
            }
        }

        /// <summary>
        /// Rate keys select the Rate formula: the amount follows from base and rate.
        /// </summary>
        private void txtWhtRate5_1_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!bolOnLoad)
            {
                ObjectName = "Rate";
            }
        }

        /// <summary>
        /// Base keys select the BaseAmt formula: the amount follows and the base text is left as
        /// typed.
        /// </summary>
        private void txtWhtBase5_1_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!bolOnLoad)
            {
                ObjectName = "BaseAmt";
            }
        }

        /// <summary>
        /// Amount keys select the WhtAmt formula: the base follows from amount and rate.
        /// </summary>
        private void txtWhtAmt5_1_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!bolOnLoad)
            {
                ObjectName = "WhtAmt";
            }
        }

        private void cbbWhtType5_2_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!bolOnLoad)
            {
                ObjectName = "WhtType";
            }
        }

        private void txtWhtRate5_2_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!bolOnLoad)
            {
                ObjectName = "Rate";
            }
        }

        private void txtWhtBase5_2_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!bolOnLoad)
            {
                ObjectName = "BaseAmt";
            }
        }

        private void txtWhtAmt5_2_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!bolOnLoad)
            {
                ObjectName = "WhtAmt";
            }
        }

        /// <summary>
        /// Typing a description selects the default case, which needs both base and amount filled
        /// to recalculate.
        /// </summary>
        private void txtWhtType6_1_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!bolOnLoad)
            {
                ObjectName = "WhtType";
            }
        }

        private void txtWhtRate6_1_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!bolOnLoad)
            {
                ObjectName = "Rate";
            }
        }

        private void txtWhtBase6_1_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!bolOnLoad)
            {
                ObjectName = "BaseAmt";
            }
        }

        private void txtWhtAmt6_1_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!bolOnLoad)
            {
                ObjectName = "WhtAmt";
            }
        }

        private void txtWhtType6_2_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!bolOnLoad)
            {
                ObjectName = "WhtType";
            }
        }

        private void txtWhtRate6_2_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!bolOnLoad)
            {
                ObjectName = "Rate";
            }
        }

        private void txtWhtBase6_2_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!bolOnLoad)
            {
                ObjectName = "BaseAmt";
            }
        }

        private void txtWhtAmt6_2_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!bolOnLoad)
            {
                ObjectName = "WhtAmt";
            }
        }

        private void txtWhtType6_3_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!bolOnLoad)
            {
                ObjectName = "WhtType";
            }
        }

        private void txtWhtRate6_3_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!bolOnLoad)
            {
                ObjectName = "Rate";
            }
        }

        private void txtWhtBase6_3_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!bolOnLoad)
            {
                ObjectName = "BaseAmt";
            }
        }

        private void txtWhtAmt6_3_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!bolOnLoad)
            {
                ObjectName = "WhtAmt";
            }
        }

		/// <summary>
		/// If validation fails, the form stays open and nothing is changed. Otherwise the numbers
		/// are copied out and the "WHT" table is replaced by one built from the five lines in
		/// screen order. The dialog closes only if that build succeeds.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
            if (ValidateData())
            {
                // Copied before the table is built, so they are updated even if the build fails.
                _WHTRunNo = txtWHTRunNo.Text;
                _WHTSeqNo = txtWHTSeqNo.Text;

                // The total restarts at 0 on each press, so a failed press followed by a good one
                // does not count lines twice.
                decWhtAmount = 0;
                // Row IDs run 1, 2, 3 over the written lines only, so skipped lines leave no gaps.
                long intNo = 1;
                try
                {
                    if (dsSource.Tables.Contains("WHT"))
                    {
                        // The old table is dropped rather than edited, so rows that no line showed
                        // are not carried over.
                        dsSource.Tables.Remove("WHT");
                    }

                    if (!dsSource.Tables.Contains("WHT"))
                    {
                        DataTable dtb = dsSource.Tables.Add("WHT");
                        // Column order matches the positional reads in Load, so a table written
                        // here loads back into the same lines.
                        DataColumn dtc = dtb.Columns.Add("ID", typeof(Int32));
                        dtb.Columns.Add("WhtNo", typeof(Int64));
                        dtb.Columns.Add("TxnNo", typeof(Int64));
                        dtb.Columns.Add("WhtAmount", typeof(decimal));
                        dtb.Columns.Add("WhtIncomeType", typeof(string));
                        dtb.Columns.Add("WhtIncomeDesc", typeof(string));
                        dtb.Columns.Add("WhtDeductRate", typeof(decimal));
                        dtb.Columns.Add("WhtBaseAmount", typeof(decimal));
                        dtb.Columns.Add("Action", typeof(string));
                        // ID is the key; it stays unique because intNo grows by one for each row.
                        dtb.PrimaryKey = new DataColumn[] { dtc };
                    }

                    // A line is written only when its base text is not empty and not exactly "0".
                    // A reformatted "0.00" is not equal to "0", so such a line is still written.
                    // A line is also written when it is flagged "DEL", so the caller deletes it.
                    if ((txtWhtBase5_1.Text != "" && txtWhtBase5_1.Text != "0") || lblWhtAct5_1.Text == "DEL")
                    {
                        DataRow dtr = dsSource.Tables["WHT"].NewRow();
                        dtr["ID"] = intNo;
                        // The hidden number label must hold digits. An empty label throws, which
                        // stops the remaining lines from being added and keeps the dialog open.
                        dtr["WhtNo"] = Convert.ToUInt64(lblWhtNo5_1.Text);
                        // TxnNo is always 0 from this dialog.
                        dtr["TxnNo"] = 0;
                        dtr["WhtAmount"] = LineValue(txtWhtAmt5_1.Text, lblWhtAct5_1.Text);
                        // ValidateData requires a chosen type only when the amount is filled and
                        // not "0.00". A line with a base but an empty or zero amount can therefore
                        // reach this point with no entry chosen.
                        dtr["WhtIncomeType"] = cbbWhtType5_1.SelectedValue;
                        // The description written is the list text shown, not a lookup by code.
                        dtr["WhtIncomeDesc"] = cbbWhtType5_1.Text;
                        dtr["WhtDeductRate"] = LineValue(txtWhtRate5_1.Text, lblWhtAct5_1.Text);
                        dtr["WhtBaseAmount"] = LineValue(txtWhtBase5_1.Text, lblWhtAct5_1.Text);
                        dtr["Action"] = lblWhtAct5_1.Text;
                        intNo++;
                        dsSource.Tables["WHT"].Rows.Add(dtr);
                        // Adds the same amount that was written to the row. A DEL line whose
                        // amount box still holds a figure adds that figure.
                        decWhtAmount = decWhtAmount + LineValue(txtWhtAmt5_1.Text, lblWhtAct5_1.Text);
                    }

                    if ((txtWhtBase5_2.Text != "" && txtWhtBase5_2.Text != "0") || lblWhtAct5_2.Text == "DEL")
                    {
                        DataRow dtr = dsSource.Tables["WHT"].NewRow();
                        dtr["ID"] = intNo;
                        dtr["WhtNo"] = Convert.ToUInt64(lblWhtNo5_2.Text);
                        dtr["TxnNo"] = 0;
                        dtr["WhtAmount"] = LineValue(txtWhtAmt5_2.Text, lblWhtAct5_2.Text);
                        dtr["WhtIncomeType"] = cbbWhtType5_2.SelectedValue;
                        dtr["WhtIncomeDesc"] = cbbWhtType5_2.Text;
                        dtr["WhtDeductRate"] = LineValue(txtWhtRate5_2.Text, lblWhtAct5_2.Text);
                        dtr["WhtBaseAmount"] = LineValue(txtWhtBase5_2.Text, lblWhtAct5_2.Text);
                        dtr["Action"] = lblWhtAct5_2.Text;
                        intNo++;
                        dsSource.Tables["WHT"].Rows.Add(dtr);
                        decWhtAmount = decWhtAmount + LineValue(txtWhtAmt5_2.Text, lblWhtAct5_2.Text);
                    }

                    if ((txtWhtBase6_1.Text != "" && txtWhtBase6_1.Text != "0") || lblWhtAct6_1.Text == "DEL")
                    {
                        DataRow dtr = dsSource.Tables["WHT"].NewRow();
                        dtr["ID"] = intNo;
                        dtr["WhtNo"] = Convert.ToUInt64(lblWhtNo6_1.Text);
                        dtr["TxnNo"] = 0;
                        dtr["WhtAmount"] = LineValue(txtWhtAmt6_1.Text, lblWhtAct6_1.Text);
                        // Rate-6 lines always carry type "6", which Load uses to return them to
                        // this group.
                        dtr["WhtIncomeType"] = "6";
                        // The free-text description is written as typed.
                        dtr["WhtIncomeDesc"] = txtWhtType6_1.Text;
                        dtr["WhtDeductRate"] = LineValue(txtWhtRate6_1.Text, lblWhtAct6_1.Text);
                        dtr["WhtBaseAmount"] = LineValue(txtWhtBase6_1.Text, lblWhtAct6_1.Text);
                        dtr["Action"] = lblWhtAct6_1.Text;
                        intNo++;
                        dsSource.Tables["WHT"].Rows.Add(dtr);
                        decWhtAmount = decWhtAmount + LineValue(txtWhtAmt6_1.Text, lblWhtAct6_1.Text);
                    }

                    if ((txtWhtBase6_2.Text != "" && txtWhtBase6_2.Text != "0") || lblWhtAct6_2.Text == "DEL")
                    {
                        DataRow dtr = dsSource.Tables["WHT"].NewRow();
                        dtr["ID"] = intNo;
                        dtr["WhtNo"] = Convert.ToUInt64(lblWhtNo6_2.Text);
                        dtr["TxnNo"] = 0;
                        dtr["WhtAmount"] = LineValue(txtWhtAmt6_2.Text, lblWhtAct6_2.Text);
                        dtr["WhtIncomeType"] = "6";
                        dtr["WhtIncomeDesc"] = txtWhtType6_2.Text;
                        dtr["WhtDeductRate"] = LineValue(txtWhtRate6_2.Text, lblWhtAct6_2.Text);
                        dtr["WhtBaseAmount"] = LineValue(txtWhtBase6_2.Text, lblWhtAct6_2.Text);
                        dtr["Action"] = lblWhtAct6_2.Text;
                        intNo++;
                        dsSource.Tables["WHT"].Rows.Add(dtr);
                        decWhtAmount = decWhtAmount + LineValue(txtWhtAmt6_2.Text, lblWhtAct6_2.Text);
                    }

                    if ((txtWhtBase6_3.Text != "" && txtWhtBase6_3.Text != "0") || lblWhtAct6_3.Text == "DEL")
                    {
                        DataRow dtr = dsSource.Tables["WHT"].NewRow();
                        dtr["ID"] = intNo;
                        dtr["WhtNo"] = Convert.ToUInt64(lblWhtNo6_3.Text);
                        dtr["TxnNo"] = 0;
                        dtr["WhtAmount"] = LineValue(txtWhtAmt6_3.Text, lblWhtAct6_3.Text);
                        dtr["WhtIncomeType"] = "6";
                        dtr["WhtIncomeDesc"] = txtWhtType6_3.Text;
                        dtr["WhtDeductRate"] = LineValue(txtWhtRate6_3.Text, lblWhtAct6_3.Text);
                        dtr["WhtBaseAmount"] = LineValue(txtWhtBase6_3.Text, lblWhtAct6_3.Text);
                        dtr["Action"] = lblWhtAct6_3.Text;
                        intNo++;
                        dsSource.Tables["WHT"].Rows.Add(dtr);
                        decWhtAmount = decWhtAmount + LineValue(txtWhtAmt6_3.Text, lblWhtAct6_3.Text);
                    }
                }
                catch (Exception msg)
                {
                    // The table keeps only the rows added before the error. Status is unchanged
                    // and the dialog stays open.
                    MessageBox.Show(msg.Message, "Error on " + this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // Set after the table is built.
                Status = true;
                Close();
            }
		}

        /// <summary>
        /// An emptied box of a line flagged "DEL" counts as 0, so the line still reaches the
        /// caller. On any other line an empty box throws as before.
        /// </summary>
        private static decimal LineValue(string strText, string strAction)
        {
            // For example, ("", "DEL") gives 0, ("30.00", "EDIT") gives 30, and ("", "ADD") throws
            // a FormatException.
            return strText == "" && strAction == "DEL" ? 0 : Convert.ToDecimal(strText);
        }

		/// <summary>
		/// Closes without touching dsSource, decWhtAmount, Status or the two number properties, so
		/// the caller keeps its own values.
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			Close();
		}

        private bool ValidateData()
        {
            bool bolRes = true;
            string strMessage = "";

            // For the list lines, a missing type means no entry is selected.
            if (txtWhtAmt5_1.Text.Trim() != "" && txtWhtAmt5_1.Text.Trim() != "0.00" && cbbWhtType5_1.SelectedIndex == -1)
            {
                strMessage += "WHT Rate 5/1 Type must not be empty." + "\r\n";
                bolRes = false;
            }
            if (txtWhtAmt5_2.Text.Trim() != "" && txtWhtAmt5_2.Text.Trim() != "0.00" && cbbWhtType5_2.SelectedIndex == -1)
            {
                strMessage += "WHT Rate 5/2 Type must not be empty." + "\r\n";
                bolRes = false;
            }
            // For the rate-6 lines, a missing type means a description that is blank after
            // trimming.
            if (txtWhtAmt6_1.Text.Trim() != "" && txtWhtAmt6_1.Text.Trim() != "0.00" && txtWhtType6_1.Text.Trim() == "")
            {
                strMessage += "WHT Rate 6/1 Type must not be empty." + "\r\n";
                bolRes = false;
            }
            if (txtWhtAmt6_2.Text.Trim() != "" && txtWhtAmt6_2.Text.Trim() != "0.00" && txtWhtType6_2.Text.Trim() == "")
            {
                strMessage += "WHT Rate 6/2 Type must not be empty." + "\r\n";
                bolRes = false;
            }
            if (txtWhtAmt6_3.Text.Trim() != "" && txtWhtAmt6_3.Text.Trim() != "0.00" && txtWhtType6_3.Text.Trim() == "")
            {
                strMessage += "WHT Rate 6/3 Type must not be empty." + "\r\n";
                bolRes = false;
            }
            if (!bolRes)
            {
                // Shown once with every message; focus is not moved to any line.
                MessageBox.Show(strMessage, "Validation", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            return bolRes;
        }

        /// <summary>
        /// Lets digits, Backspace and '.' through and leaves Enter unhandled. Pasted text is not
        /// filtered, and the run number box has no key filter at all.
        /// </summary>
        private void txtWHTSeqNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar == (char)Keys.Back) || (e.KeyChar == '.'))
            {
                e.Handled = false;
            }
            else if ((e.KeyChar >= '0') && (e.KeyChar <= '9'))
            {
                e.Handled = false;
            }
            else if ((e.KeyChar == (char)Keys.Enter))
            {
            }
            else
            {
                // Marking the key handled drops the character, so letters, spaces and signs never
                // reach the box.
                e.Handled = true;
            }
        }

	}
}
