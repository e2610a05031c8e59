/*
 * Shows a company debit account's payment data in three tabbed grids: transaction status,
 * transaction log and balance sheet. Each DisplayDgvDataSet method reads its tab's pickers and
 * filters, queries a business-layer class, binds the result, stores it in dsSource as Table1,
 * Table2 or Table3, and then formats columns by position. Changing the account combo box reloads
 * all three grids. The export buttons pass dsSource and one of those table names to a progress
 * form, so they write whatever was last loaded. The end-of-day button works out a date range,
 * checks a lock, and on confirmation runs the step and reloads the balance grid.
 */
using System;
using System.IO;
using System.Globalization;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System.Data.SqlClient;
using System.Threading;
using S1.Business;
using Microsoft.VisualBasic;
using Microsoft.Win32;
using Zippy.Common;

namespace EldaNex
{
	/// <summary>
	/// Designer-built form; InitializeComponent creates the controls and wires their events, the
	/// constructor sets defaults and binds lookup lists, and Load fills the account list and the
	/// three grids.
	/// </summary>
	public class frmPayStatus : Form
	{
		/// <summary>
		/// Designer container; Dispose releases it.
		/// </summary>
		private System.ComponentModel.IContainer components;
		#region [ System ]
		/// <summary>
		/// Parent of the three tab pages; ResizeForm sizes it to the form and sizes the grids from
		/// it.
		/// </summary>
		private TabControl tabControlTable;
		/// <summary>
		/// Field initializers run before the constructor body, so this captures the thread culture
		/// in effect before the constructor switches the thread to en-US. btnEndDay_Click later
		/// formats its confirmation dates with it.
		/// </summary>
		private System.Globalization.CultureInfo culture = new System.Globalization.CultureInfo(System.Threading.Thread.CurrentThread.CurrentCulture.Name);
		/// <summary>
		/// Used to parse the current time string when the pickers get their month defaults.
		/// </summary>
		private System.Globalization.CultureInfo cultureEN = new System.Globalization.CultureInfo("en-US");
		private System.Globalization.CultureInfo cultureTH = new System.Globalization.CultureInfo("th-TH");
		
		/// <summary>
		/// Holds the latest result of each grid as Table1, Table2 and Table3. The export buttons
		/// read from it by those names, so a table is present only after its Display method has
		/// succeeded at least once.
		/// </summary>
		private DataSet dsSource = new DataSet("DataSetName");
		
		/// <summary>
		/// Shared by all three Display methods; each one overwrites this pair with its own tab's
		/// pickers before querying, so the values always reflect the method that ran last.
		/// </summary>
		private System.DateTime dteFromDate = System.DateTime.Today;
		private System.DateTime dteToDate = System.DateTime.Today;
		/// <summary>
		/// Used only to decrypt the configured database password before it is handed to the
		/// end-of-day progress form.
		/// </summary>
		private DBUserIdPassword myDBUserIdPassword = new DBUserIdPassword();
		#endregion
		#region [ Main Properties ]
		private TabPage tabPageStatus;
		/// <summary>
		/// Group of lookup combo boxes. It is hidden in the designer, but DisplayDgvDataSet1 and
		/// DisplayDgvDataSet2 still read selectType, selectScope, selectSortBy and selectSort from
		/// it.
		/// </summary>
		private GroupBox grbSerch;
		private ComboBox selectWhere;
		private ComboBox selectSort;
		private ComboBox selectSortBy;
		private ComboBox selectScope;
		private ComboBox selectType;
		private PictureBox Logo1;
		private GroupBox grbBC1;
		/// <summary>
		/// When checked (the designer default), tab 1 queries by value date range instead of the
		/// filtered list query.
		/// </summary>
		private CheckBox chk1Date;
		private Button btnExport1;
		private Label lblSearch1;
		private Button btnSearch1;
		private TextBox txtSearch1;
		private Label lbl1DateTo;
		private DateTimePicker dtp1DateTo;
		private Label lbl1DateFrom;
		private DateTimePicker dtp1DateFrom;
		private Button btnImport;
		private Label lblRecord_BC1;
		private DataGridView dgvDataSet1;
		private TabPage tabPageLog;
		private GroupBox grbBC2;
		/// <summary>
		/// Tab 2's three radio buttons pick one of three queries; Value Date is checked by default.
		/// </summary>
		private RadioButton rdb2DateStatus;
		private RadioButton rdb2DateValue;
		private RadioButton rdb2DateNone;
		private Label lbl2DateTo;
		private DateTimePicker dtp2DateTo;
		private Label lblSearch2;
		private Button btnSearch2;
		private TextBox txtSearch2;
		private Button btnExport2;
		private Label lbl2DateFrom;
		private DateTimePicker dtp2DateFrom;
		private Label lblRecord_BC2;
		private DataGridView dgvDataSet2;
		private PictureBox Logo2;
		private TabPage tabPageBalance;
		private GroupBox grbBC3;
		/// <summary>
		/// Checked by default; picks the dated SelectAllRight overload for the balance sheet.
		/// </summary>
		private CheckBox chk3Date;
		private Label lbl3DateFrom;
		private DateTimePicker dtp3DateFrom;
		private Label lblSearch3;
		private Button btnSearch3;
		private TextBox txtSearch3;
		private Button btnEndDay;
		private Button btnExport3;
		private Label lbl3DateTo;
		private DateTimePicker dtp3DateTo;
		private Label lblRecord_BC3;
		private DataGridView dgvDataSet3;
		private PictureBox Logo3;
        /// <summary>
        /// Selected debit account; its SelectedValue (the AccountNo column) is passed to every
        /// query, import and end-of-day call, with an empty string when nothing is selected.
        /// </summary>
        private ComboBox cbbComAcc;
        private Label lblComAcc;
		#endregion

		#region [ โครงสร้าง ]
		/// <summary>
		/// Builds the controls, forces en-US culture on the UI thread, defaults every tab's range
		/// to the current month, shows the main form's logo and binds the lookup combo boxes to
		/// small in-memory tables.
		/// </summary>
		public frmPayStatus()
		{
			InitializeComponent();
			
			// From here on, parsing and formatting on this thread use en-US, while the culture
			// field keeps the earlier culture.
			Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
			Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
			DateTimeFormatInfo Td = Thread.CurrentThread.CurrentCulture.DateTimeFormat;

            dtp1DateFrom.CustomFormat = "dd MMM yyyy";
            dtp1DateFrom.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            // DateTime.Now is turned into an en-US string and parsed back with en-US, which drops
            // fractions of a second. FirstDayOfMonth then gives the 1st of the current month.
            dtp1DateFrom.Value = FirstDayOfMonth(Convert.ToDateTime(System.DateTime.Now.ToString(), cultureEN));

            dtp1DateTo.CustomFormat = "dd MMM yyyy";
            dtp1DateTo.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            // LastDayOfMonth gives the last day of the same month, so each tab starts with a
            // whole-month range. Setting From before To keeps the ValueChanged guards from moving
            // either one.
            dtp1DateTo.Value = LastDayOfMonth(Convert.ToDateTime(System.DateTime.Now.ToString(), cultureEN));

            dtp2DateFrom.CustomFormat = "dd MMM yyyy";
            dtp2DateFrom.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            dtp2DateFrom.Value = FirstDayOfMonth(Convert.ToDateTime(System.DateTime.Now.ToString(), cultureEN));

            dtp2DateTo.CustomFormat = "dd MMM yyyy";
            dtp2DateTo.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            dtp2DateTo.Value = LastDayOfMonth(Convert.ToDateTime(System.DateTime.Now.ToString(), cultureEN));

            dtp3DateFrom.CustomFormat = "dd MMM yyyy";
            dtp3DateFrom.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            dtp3DateFrom.Value = FirstDayOfMonth(Convert.ToDateTime(System.DateTime.Now.ToString(), cultureEN));

            dtp3DateTo.CustomFormat = "dd MMM yyyy";
            dtp3DateTo.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            dtp3DateTo.Value = LastDayOfMonth(Convert.ToDateTime(System.DateTime.Now.ToString(), cultureEN));

            // All three logos share the single image that frmMain holds.
            this.Logo1.Image = frmMain.curImage;
            this.Logo2.Image = frmMain.curImage;
            this.Logo3.Image = frmMain.curImage;

            // Each lookup table has a display text, the value passed to the business layer, and a
            // third column that no binding here reads.
            DataTable dt1 = new System.Data.DataTable();
            dt1.Columns.Add("DisplayMember");
            dt1.Columns.Add("ValueMember");
            dt1.Columns.Add("AdditionalInfo");
            dt1.Rows.Add("Like", 1, "เหมือน");
            dt1.Rows.Add("Unlike", 2, "ไม่เหมือน");
            dt1.Rows.Add("Similar", 3, "คล้าย");
            dt1.Rows.Add("Dissimilar", 4, "ไม่คล้าย");
            // The list is emptied before DataSource is set; once bound, the ComboBox takes its
            // items from the table.
            selectType.Items.Clear();
            selectType.DataSource = dt1;
            selectType.DisplayMember = "DisplayMember";
            // SelectedValue is taken from this column, so DisplayDgvDataSet1 and
            // DisplayDgvDataSet2 receive 1 to 4 here, not the display text.
            selectType.ValueMember = "ValueMember";

            DataTable dt2 = new System.Data.DataTable();
            dt2.Columns.Add("DisplayMember");
            dt2.Columns.Add("ValueMember");
            dt2.Columns.Add("AdditionalInfo");
            dt2.Clear();
            dt2.Rows.Add("Wide", "wide", "กว้าง");
            dt2.Rows.Add("Narrow", "narrow", "แคบ");
            // The scope values are the lower-case strings in the second column; their meaning lies
            // with the business layer.
            selectScope.Items.Clear();
            selectScope.DataSource = dt2;
            selectScope.DisplayMember = "DisplayMember";
            selectScope.ValueMember = "ValueMember";

            DataTable dt3 = new System.Data.DataTable();
            dt3.Columns.Add("DisplayMember");
            dt3.Columns.Add("ValueMember");
            dt3.Columns.Add("AdditionalInfo");
            dt3.Rows.Add("Ascending", "ASC", "จากน้อยไปมาก");
            dt3.Rows.Add("Descending", "DESC", "จากมากไปน้อย");
            selectSortBy.Items.Clear();
            // Supplies ASC or DESC as the sort direction for both the status and the log queries.
            selectSortBy.DataSource = dt3;
            selectSortBy.DisplayMember = "DisplayMember";
            selectSortBy.ValueMember = "ValueMember";

            DataTable dt4 = new System.Data.DataTable();
            dt4.Columns.Add("DisplayMember");
            dt4.Columns.Add("ValueMember");
            dt4.Columns.Add("AdditionalInfo");
            dt4.Rows.Add("ID", "ID", "ID");
            dt4.Rows.Add("Value DATE", "ValueDate", "ValueDate");
            selectSort.Items.Clear();
            selectSort.Items.Clear();
            // Only DisplayDgvDataSet2 reads this sort column; DisplayDgvDataSet1 uses a fixed
            // ORDER list instead.
            selectSort.DataSource = dt4;
            selectSort.DisplayMember = "DisplayMember";
            selectSort.ValueMember = "ValueMember";

            // Removes any stale result tables so that dsSource starts without Table1 to Table3.
            if (dsSource.Tables.Contains("Table1") == true) { dsSource.Tables.Remove("Table1"); }
            if (dsSource.Tables.Contains("Table2") == true) { dsSource.Tables.Remove("Table2"); }
            if (dsSource.Tables.Contains("Table3") == true) { dsSource.Tables.Remove("Table3"); }
		}
		/// <summary>
		/// Runs once the form is shown: selects the first tab, right-aligns the record labels,
		/// sizes the layout, fills the account list for the logged-on user, and then loads all
		/// three grids.
		/// </summary>
		private void frmPayStatus_Load(object sender, System.EventArgs e)
		{
            tabControlTable.SelectedIndex = 0;

			this.lblRecord_BC1.Text = "0 Records.";
			// The label sits 10 pixels from the tab control's right edge. With a tab width of 1057
			// and a label width of 59, Left becomes 1057 - 69 = 988.
			lblRecord_BC1.Left = tabControlTable.Width - (lblRecord_BC1.Width + 10);

            this.lblRecord_BC2.Text = "0 Records.";
            lblRecord_BC2.Left = tabControlTable.Width - (lblRecord_BC2.Width + 10);

            this.lblRecord_BC3.Text = "0 Records.";
            lblRecord_BC3.Left = tabControlTable.Width - (lblRecord_BC3.Width + 10);

			// Sizes the tab control and grids to the form, which the designer maximizes, before
			// data arrives.
			ResizeForm();

			blCOMACCOUNTUSERID myComboBoxBL = new blCOMACCOUNTUSERID();
            System.Data.DataTable dt1 = new System.Data.DataTable();
            dt1.Clear();
            // Returns the accounts linked to this company and user; they become the combo box
            // rows.
            dt1 = myComboBoxBL.SelectByPkComAccUser_AccNo(frmMain.CompanyNo, frmMain.LogOnUserNo);
            cbbComAcc.Items.Clear();
            cbbComAcc.DataSource = dt1;
            cbbComAcc.DisplayMember = dt1.TableName;
            // DataColumn.ToString yields the column name, so ValueMember is AccountNo.
            // DisplayMember is set three times and ends up as AccName.
            cbbComAcc.ValueMember = dt1.Columns["AccountNo"].ToString();
            cbbComAcc.DisplayMember = dt1.Columns["AccName"].ToString();

            // All three grids read cbbComAcc.SelectedValue, so they load after the account list is
            // bound.
            this.DisplayDgvDataSet1();
            this.DisplayDgvDataSet2();
            this.DisplayDgvDataSet3();
        }
		#endregion

		#region [ Function ]
        /// <summary>
        /// Keeps year and month and sets the day to 1; for any date on the 15th, the result is the
        /// 1st of the same month.
        /// </summary>
        private System.DateTime FirstDayOfMonth(System.DateTime dteNow)
        {
            return new System.DateTime(dteNow.Year, dteNow.Month, 1);
        }
        /// <summary>
        /// Goes to the 1st, adds a month, then steps back one day. For a leap-year February this
        /// gives the 1st of March minus one day, which is the 29th. It also works for December,
        /// since AddMonths rolls the year.
        /// </summary>
        private System.DateTime LastDayOfMonth(System.DateTime dteNow)
        {
            return new System.DateTime(dteNow.Year, dteNow.Month, 1).AddMonths(1).AddDays(-1);
        }
		/// <summary>
		/// Relays every form resize to ResizeForm; the designer's maximized window state also
		/// triggers it.
		/// </summary>
		private void frmPayStatus_Resize(object sender, System.EventArgs e)
		{
			ResizeForm();
		}
		/// <summary>
		/// Stretches the tab control and the grids to the form, but only when there is room. The
		/// width is left alone if it would no longer fit the tab-1 filter group, and the height is
		/// left alone if the form is barely taller than the tab control's top.
		/// </summary>
		private void ResizeForm()
		{
			// With a form width of 1100 and the filter group spanning 6 + 594 = 600, 1045 >= 600
			// passes. The tab width becomes 1060 and each grid 1043.
			if (this.Width - 55 >= this.grbBC1.Left + this.grbBC1.Width)
			{
				// The record labels are moved together with the width so that they stay 10 pixels
				// from the right edge.
				tabControlTable.Width = this.Width - 40;

                dgvDataSet1.Width = tabControlTable.Width - 17;
                lblRecord_BC1.Left = tabControlTable.Width - (lblRecord_BC1.Width + 10);

                dgvDataSet2.Width = tabControlTable.Width - 17;
                lblRecord_BC2.Left = tabControlTable.Width - (lblRecord_BC2.Width + 10);

                dgvDataSet3.Width = tabControlTable.Width - 17;
                lblRecord_BC3.Left = tabControlTable.Width - (lblRecord_BC3.Width + 10);
			}

            // With a form height of 500 and a tab top of 33, 430 > 33 passes. The tab height
            // becomes 500 - 33 - 50 = 417, and a grid at top 159 gets 417 - 159 - 30 = 228.
            if (this.Height - 70 > tabControlTable.Top)
			{
                tabControlTable.Height = this.Height - tabControlTable.Top - 50;

				dgvDataSet1.Height = tabControlTable.Height - dgvDataSet1.Top - 30;

                dgvDataSet2.Height = tabControlTable.Height - dgvDataSet2.Top - 30;

                dgvDataSet3.Height = tabControlTable.Height - dgvDataSet3.Top - 30;
			}
		}
		/// <summary>
		/// Loads the transaction status grid. Only chk1Date chooses the query: checked queries by
		/// value date range, unchecked runs the filtered list query. The search text is passed
		/// along but does not change which call is made.
		/// </summary>
		protected void DisplayDgvDataSet1()
		{
			// ----- System -----
            this.dteFromDate = dtp1DateFrom.Value;
            // These pickers are read before the try block; the shared date fields are overwritten
            // for every call.
            this.dteToDate = dtp1DateTo.Value;
			// ----- System -----

			#region [ Variable ]
			string strSearchColumn = "[PaymentStatus].*";
			// An empty search box gives an empty string, which is also the string sent in the
			// filtered query.
			string strSearch = txtSearch1.Text;
			// These SelectedValue reads sit outside the try block, so the lookup combo boxes must
			// hold a selection when this runs; the constructor binds them for that.
			string strSearchType = selectType.SelectedValue.ToString();

			string strSortColumn = "BeneficiaryName, ChequeNo, CustomerRef";
			string strSearchScope = selectScope.SelectedValue.ToString();
			// The status query always sorts by value date and then ID; selectSort is not read
			// here.
			string strSortBy = "[PaymentStatus].[ValueDate], [PaymentStatus].[ID]";
			string strSortType = selectSortBy.SelectedValue.ToString();

            blPaymentStatus myDataBL = new blPaymentStatus();
            System.Data.DataTable tbl = new System.Data.DataTable();
            tbl.Clear();
			#endregion 

			#region [ try catch ]
			try
			{
                string strCompanyCode = frmMain.CompanyCode;
                long CompanyNo = frmMain.CompanyNo;
                long UserNo = frmMain.LogOnUserNo;
                // An account list with no selection sends an empty string rather than failing.
                string ComAccount = cbbComAcc.SelectedValue != null ? cbbComAcc.SelectedValue.ToString() : "";

                tbl.Clear();
                // Both branches below make the same calls; the split on search text leaves the
                // choice to chk1Date alone.
                if (strSearch == "")
                {
                    if (chk1Date.Checked == true)
                    {
                        tbl = myDataBL.SelectByValueDate(
                            CompanyNo, UserNo, strCompanyCode, ComAccount,
                            this.dteFromDate, this.dteToDate);
                    }
                    else
                    {
                        // Passes false as the fifth argument, together with the column pattern,
                        // search text, type, scope and sort settings read above.
                        tbl = myDataBL.SelectAllRight(
                            CompanyNo, UserNo, strCompanyCode, ComAccount, false,
                            strSearchColumn, strSearch, strSearchType,
                            strSortColumn, strSearchScope, strSortBy, strSortType);
                    }
                }
                else
                {
                    if (chk1Date.Checked == true)
                    {
                        tbl = myDataBL.SelectByValueDate(
                            CompanyNo, UserNo, strCompanyCode, ComAccount,
                            this.dteFromDate, this.dteToDate);
                    }
                    else
                    {
                        tbl = myDataBL.SelectAllRight(
                            CompanyNo, UserNo, strCompanyCode, ComAccount, false,
                            strSearchColumn, strSearch, strSearchType,
                            strSortColumn, strSearchScope, strSortBy, strSortType);
                    }
                }

                // The grid binds straight to the returned table; its name is read before the table
                // is renamed below.
                dgvDataSet1.DataSource = tbl;
                dgvDataSet1.DataMember = tbl.TableName;

                // dt1 is the same table object as the grid's source, so renaming it also renames
                // the bound table.
                System.Data.DataTable dt1 = tbl; dt1.TableName = "Table1";
                // DataSet.Tables.Add throws on a duplicate name, so the previous Table1 must be
                // removed before the new one is added.
                if (dsSource.Tables.Contains("Table1") == true) { dsSource.Tables.Remove("Table1"); }
                dsSource.Tables.Add(dt1);
			}
			catch (Exception exp)
			{
				// The caption uses tbl's name, which is the name of whatever table tbl held when
				// the query failed.
				MessageBox.Show(exp.Message, "Payment Status " + tbl.TableName, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				// Runs even after a failure. In that case tbl can still be the empty table created
				// above, and the label shows "0 Records.".
				this.lblRecord_BC1.Text = tbl.Rows.Count + " Records.";
				#region [ try catch ]
				// Formatting goes by column position and assumes the status query's layout of at
				// least 21 columns. A table with fewer columns, such as the empty one left after a
				// failure, makes the indexer throw into the catch below.
				try
				{
					// The first two columns (ID and Corp. ID) are hidden but still get header text
					// below.
					dgvDataSet1.Columns[0].Visible = false;
					dgvDataSet1.Columns[1].Visible = false;

					dgvDataSet1.ColumnHeadersDefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
					dgvDataSet1.ColumnHeadersDefaultCellStyle.ForeColor = System.Drawing.Color.White;
					dgvDataSet1.ColumnHeadersDefaultCellStyle.BackColor = System.Drawing.Color.Purple;
					dgvDataSet1.ColumnHeadersDefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;

					dgvDataSet1.Columns[0].HeaderText = "ID";
					dgvDataSet1.Columns[1].HeaderText = "Corp. ID";
					dgvDataSet1.Columns[2].HeaderText = "Debit Account";
					dgvDataSet1.Columns[3].HeaderText = "Cust. Ref.";
					dgvDataSet1.Columns[4].HeaderText = "Value Date";
					dgvDataSet1.Columns[5].HeaderText = "Issue Date";
					dgvDataSet1.Columns[6].HeaderText = "Batch REf.";
					dgvDataSet1.Columns[7].HeaderText = "Product Code";
					dgvDataSet1.Columns[8].HeaderText = "Delivery Mode";
					dgvDataSet1.Columns[9].HeaderText = "Cheque No.";
					dgvDataSet1.Columns[10].HeaderText = "Amount";
					dgvDataSet1.Columns[11].HeaderText = "Benef. Name";
					dgvDataSet1.Columns[12].HeaderText = "Benef. Bank";
					dgvDataSet1.Columns[13].HeaderText = "Benef. Branch";
					dgvDataSet1.Columns[14].HeaderText = "Benef. Account";
					dgvDataSet1.Columns[15].HeaderText = "Pickup Status";
					dgvDataSet1.Columns[16].HeaderText = "Pickup Date";
					dgvDataSet1.Columns[17].HeaderText = "Last Status";
					dgvDataSet1.Columns[18].HeaderText = "Last Update";
					dgvDataSet1.Columns[19].HeaderText = "Status Detail";
					dgvDataSet1.Columns[20].HeaderText = "WHT. No.";

					dgvDataSet1.Columns[3].Width = 120;
					dgvDataSet1.Columns[6].Width = 120;
					dgvDataSet1.Columns[11].Width = 200;
					dgvDataSet1.Columns[19].Width = 200;

					dgvDataSet1.Columns[1].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;

					dgvDataSet1.Columns[4].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
					// Value and issue dates show as day/abbreviated month/year under the en-US
					// thread culture.
					dgvDataSet1.Columns[4].DefaultCellStyle.Format = "dd/MMM/yyyy";
					dgvDataSet1.Columns[5].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
					dgvDataSet1.Columns[5].DefaultCellStyle.Format = "dd/MMM/yyyy";

					dgvDataSet1.Columns[10].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
					// Amounts show with thousands separators and two decimals; 1234567.5 shows as
					// 1,234,567.50.
					dgvDataSet1.Columns[10].DefaultCellStyle.Format = "#,##0.00";
					dgvDataSet1.Columns[9].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;

					dgvDataSet1.Columns[16].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
					dgvDataSet1.Columns[16].DefaultCellStyle.Format = "dd/MMM/yyyy";
					dgvDataSet1.Columns[18].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
					dgvDataSet1.Columns[18].DefaultCellStyle.Format = "dd/MMM/yyyy";

					// Without this, visual styles would override the purple header colours set
					// above.
					dgvDataSet1.EnableHeadersVisualStyles = false;
				}
				catch (Exception exp)
				{
					MessageBox.Show(exp.Message, "Error on " + this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				#endregion
			}
			#endregion
		}
        /// <summary>
        /// Loads the transaction log grid. The radio buttons choose among three queries: None runs
        /// the filtered list query, Value Date queries by value date range, and Status Date queries
        /// by status date range. Sort column and direction come from the hidden lookup combo boxes.
        /// </summary>
        protected void DisplayDgvDataSet2()
        {
            // ----- System -----
            this.dteFromDate = dtp2DateFrom.Value;
            this.dteToDate = dtp2DateTo.Value;
            // ----- System -----

            #region [ Variable ]
            string strSearchColumn = "[PaymentTracking].*";
            string strSearch = txtSearch2.Text;
            string strSearchType = selectType.SelectedValue.ToString();

            string strSortColumn = "BeneficiaryName, ChequeNo, CustomerRef";
            string strSearchScope = selectScope.SelectedValue.ToString();
            // Unlike tab 1, the sort column here follows selectSort, which is ID or ValueDate.
            string strSortBy = selectSort.SelectedValue.ToString();
            string strSortType = selectSortBy.SelectedValue.ToString();

            blPaymentTracking myDataBL = new blPaymentTracking();
            System.Data.DataTable tbl = new System.Data.DataTable();
            tbl.Clear();
            #endregion 

            #region [ try catch ]
            try
            {
                string strCompanyCode = frmMain.CompanyCode;
                long CompanyNo = frmMain.CompanyNo;
                long UserNo = frmMain.LogOnUserNo;
                string ComAccount = cbbComAcc.SelectedValue != null ? cbbComAcc.SelectedValue.ToString() : "";

                // The three radio buttons share grbBC2, so at most one is checked. If none is
                // checked, tbl stays the empty table created above.
                if (rdb2DateNone.Checked == true)
                {
                    if (strSearch == "")
                    {
                        // Passes true as the fifth argument only when the search text is empty,
                        // and false otherwise.
                        tbl = myDataBL.SelectAllRight(
                            CompanyNo, UserNo, strCompanyCode, ComAccount, true,
                            strSearchColumn, strSearch, strSearchType,
                            strSortColumn, strSearchScope, strSortBy, strSortType);
                    }
                    else
                    {
                        tbl = myDataBL.SelectAllRight(
                            CompanyNo, UserNo, strCompanyCode, ComAccount, false,
                            strSearchColumn, strSearch, strSearchType,
                            strSortColumn, strSearchScope, strSortBy, strSortType);
                    }
                }
                else if (rdb2DateValue.Checked == true)
                {
                    tbl = myDataBL.SelectByValueDate(
                        CompanyNo, UserNo, strCompanyCode, ComAccount,
                        this.dteFromDate, this.dteToDate);
                }
                else if (rdb2DateStatus.Checked == true)
                {
                    // Uses the same range as the value-date query; only the method called differs.
                    tbl = myDataBL.SelectByStatusDate(
                        CompanyNo, UserNo, strCompanyCode, ComAccount,
                        this.dteFromDate, this.dteToDate);
                }

                dgvDataSet2.DataSource = tbl;
                dgvDataSet2.DataMember = tbl.TableName;

                // As on tab 1, the bound table is renamed to Table2 and replaces any earlier
                // Table2 in dsSource for btnExport2.
                System.Data.DataTable dt1 = tbl; dt1.TableName = "Table2";
                if (dsSource.Tables.Contains("Table2") == true) { dsSource.Tables.Remove("Table2"); }
                dsSource.Tables.Add(dt1);
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, "Payment Tracking " + tbl.TableName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // The count is set even when the query failed or no radio button was checked.
                this.lblRecord_BC2.Text = tbl.Rows.Count + " Records.";
                #region [ try catch ]
                try
                {
                    // The log layout puts status fields at positions 5 to 7, so these indexes
                    // differ from tab 1's even where the header text is the same.
                    dgvDataSet2.Columns[0].Visible = false;
                    dgvDataSet2.Columns[1].Visible = false;

                    dgvDataSet2.ColumnHeadersDefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
                    dgvDataSet2.ColumnHeadersDefaultCellStyle.ForeColor = System.Drawing.Color.White;
                    dgvDataSet2.ColumnHeadersDefaultCellStyle.BackColor = System.Drawing.Color.Purple;
                    dgvDataSet2.ColumnHeadersDefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;

                    dgvDataSet2.Columns[0].HeaderText = "ID";
                    dgvDataSet2.Columns[1].HeaderText = "Corp. ID";
                    dgvDataSet2.Columns[2].HeaderText = "Debit Account";
                    dgvDataSet2.Columns[3].HeaderText = "Cust. Ref.";
                    dgvDataSet2.Columns[4].HeaderText = "Value Date";
                    dgvDataSet2.Columns[5].HeaderText = "Last Status";
                    dgvDataSet2.Columns[6].HeaderText = "Last Update";
                    dgvDataSet2.Columns[7].HeaderText = "Status Detail";
                    dgvDataSet2.Columns[8].HeaderText = "Issue Date";
                    dgvDataSet2.Columns[9].HeaderText = "Batch REf.";
                    dgvDataSet2.Columns[10].HeaderText = "Product Code";
                    dgvDataSet2.Columns[11].HeaderText = "Delivery Mode";
                    dgvDataSet2.Columns[12].HeaderText = "Cheque No.";
                    dgvDataSet2.Columns[13].HeaderText = "Amount";
                    dgvDataSet2.Columns[14].HeaderText = "Benef. Name";
                    dgvDataSet2.Columns[15].HeaderText = "Benef. Bank";
                    dgvDataSet2.Columns[16].HeaderText = "Benef. Branch";
                    dgvDataSet2.Columns[17].HeaderText = "Benef. Account";
                    dgvDataSet2.Columns[18].HeaderText = "Pickup Status";
                    dgvDataSet2.Columns[19].HeaderText = "Pickup Date";
                    dgvDataSet2.Columns[20].HeaderText = "WHT. No.";

                    dgvDataSet2.Columns[3].Width = 120;
                    dgvDataSet2.Columns[9].Width = 120;
                    // Status Detail and Benef. Name get the wider 200-pixel columns.
                    dgvDataSet2.Columns[7].Width = 200;
                    dgvDataSet2.Columns[14].Width = 200;

                    dgvDataSet2.Columns[1].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;

                    dgvDataSet2.Columns[4].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
                    dgvDataSet2.Columns[4].DefaultCellStyle.Format = "dd/MMM/yyyy";
                    dgvDataSet2.Columns[6].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
                    dgvDataSet2.Columns[6].DefaultCellStyle.Format = "dd/MMM/yyyy";

                    dgvDataSet2.Columns[12].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
                    dgvDataSet2.Columns[13].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
                    // Amount sits at position 13 here and uses the same two-decimal grouping as
                    // tab 1.
                    dgvDataSet2.Columns[13].DefaultCellStyle.Format = "#,##0.00";
                    dgvDataSet2.Columns[8].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
                    dgvDataSet2.Columns[8].DefaultCellStyle.Format = "dd/MMM/yyyy";

                    dgvDataSet2.Columns[19].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
                    dgvDataSet2.Columns[19].DefaultCellStyle.Format = "dd/MMM/yyyy";

                    dgvDataSet2.EnableHeadersVisualStyles = false;
                }
                catch (Exception exp)
                {
                    MessageBox.Show(exp.Message, "Error on " + this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                #endregion
            }
            #endregion
        }
        /// <summary>
        /// Loads the balance sheet grid. chk3Date chooses between the overload that takes the tab-3
        /// date range and the one without dates. The search box on this tab is hidden and is not
        /// read.
        /// </summary>
        protected void DisplayDgvDataSet3()
        {
            // ----- System -----
            this.dteFromDate = dtp3DateFrom.Value;
            this.dteToDate = dtp3DateTo.Value;
            // ----- System -----

            #region [ Variable ]
            string ComAccount = cbbComAcc.SelectedValue != null ? cbbComAcc.SelectedValue.ToString() : "";
            blBalanceSheet myDataBL = new blBalanceSheet();
            System.Data.DataTable tbl = new System.Data.DataTable();
            tbl.Clear();
            #endregion 

            #region [ try catch ]
            try
            {
                string strCompanyCode = frmMain.CompanyCode;
                long CompanyNo = frmMain.CompanyNo;
                long UserNo = frmMain.LogOnUserNo;
                string ComAccount1 = cbbComAcc.SelectedValue != null ? cbbComAcc.SelectedValue.ToString() : "";

                // Either branch ends in the same pair of overloads; only chk3Date changes the
                // call.
                if (ComAccount == "")
                {
                    if (chk3Date.Checked == true)
                    {
                        tbl = myDataBL.SelectAllRight(
                            CompanyNo, UserNo, strCompanyCode, ComAccount1,
                            this.dteFromDate, this.dteToDate);
                    }
                    else
                    {
                        tbl = myDataBL.SelectAllRight(
                            CompanyNo, UserNo, strCompanyCode, ComAccount1);
                    }
                }
                else
                {
                    if (chk3Date.Checked == true)
                    {
                        tbl = myDataBL.SelectAllRight(
                            CompanyNo, UserNo, strCompanyCode, ComAccount,
                            this.dteFromDate, this.dteToDate);
                    }
                    else
                    {
                        tbl = myDataBL.SelectAllRight(
                            CompanyNo, UserNo, strCompanyCode, ComAccount);
                    }
                }

                dgvDataSet3.DataSource = tbl;
                dgvDataSet3.DataMember = tbl.TableName;

                // Stored as Table3, which btnExport3 exports.
                System.Data.DataTable dt1 = tbl; dt1.TableName = "Table3";
                if (dsSource.Tables.Contains("Table3") == true) { dsSource.Tables.Remove("Table3"); }
                dsSource.Tables.Add(dt1);
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, "Balance Sheet " + tbl.TableName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                this.lblRecord_BC3.Text = tbl.Rows.Count + " Records.";
                #region [ try catch ]
                try
                {

                    // Formatting assumes the balance layout of 40 columns, 0 to 39; fewer columns
                    // send control to the catch below.
                    dgvDataSet3.Columns[0].Visible = false;
                    dgvDataSet3.Columns[1].Visible = false;

                    dgvDataSet3.ColumnHeadersDefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
                    dgvDataSet3.ColumnHeadersDefaultCellStyle.ForeColor = System.Drawing.Color.White;
                    dgvDataSet3.ColumnHeadersDefaultCellStyle.BackColor = System.Drawing.Color.Purple;
                    dgvDataSet3.ColumnHeadersDefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;

                    dgvDataSet3.Columns[0].HeaderText = "ID";
                    dgvDataSet3.Columns[1].HeaderText = "Corp. ID";
                    dgvDataSet3.Columns[2].HeaderText = "Debit Account";
                    dgvDataSet3.Columns[3].HeaderText = "Bal. Date";
                    dgvDataSet3.Columns[4].HeaderText = "Pay Total";
                    dgvDataSet3.Columns[5].HeaderText = "Pay Amount";
                    dgvDataSet3.Columns[6].HeaderText = "BNT Total";
                    dgvDataSet3.Columns[7].HeaderText = "BNT Amount";
                    dgvDataSet3.Columns[8].HeaderText = "DCP Total";
                    dgvDataSet3.Columns[9].HeaderText = "DCP Amount";
                    dgvDataSet3.Columns[10].HeaderText = "MCL Total";
                    dgvDataSet3.Columns[11].HeaderText = "MCL Amount";
                    dgvDataSet3.Columns[12].HeaderText = "PPY Total";
                    dgvDataSet3.Columns[13].HeaderText = "PPY Amount";
                    dgvDataSet3.Columns[14].HeaderText = "CHQ Total";
                    dgvDataSet3.Columns[15].HeaderText = "CHQ Amount";
                    dgvDataSet3.Columns[16].HeaderText = "CHQ (C) Total";
                    dgvDataSet3.Columns[17].HeaderText = "CHQ (C) Amount";
                    dgvDataSet3.Columns[18].HeaderText = "CHQ (M) Total";
                    dgvDataSet3.Columns[19].HeaderText = "CHQ (M) Amount";
                    dgvDataSet3.Columns[20].HeaderText = "CHQ (P) Total";
                    dgvDataSet3.Columns[21].HeaderText = "CHQ (P) Amount";
                    dgvDataSet3.Columns[22].HeaderText = "CHQ (S) Total";
                    dgvDataSet3.Columns[23].HeaderText = "CHQ (S) Amount";
                    dgvDataSet3.Columns[24].HeaderText = "Balance Total";
                    dgvDataSet3.Columns[25].HeaderText = "Balance Amount";
                    dgvDataSet3.Columns[26].HeaderText = "Deliver Total";
                    dgvDataSet3.Columns[27].HeaderText = "Deliver Amount";
                    dgvDataSet3.Columns[28].HeaderText = "CHQ reject Total";
                    dgvDataSet3.Columns[29].HeaderText = "CHQ reject Amount";
                    dgvDataSet3.Columns[30].HeaderText = "TRF fail Total";
                    dgvDataSet3.Columns[31].HeaderText = "TRF fail Amount";
                    dgvDataSet3.Columns[32].HeaderText = "CHQ deliver (C) Total";
                    dgvDataSet3.Columns[33].HeaderText = "CHQ deliver (C) Amount";
                    dgvDataSet3.Columns[34].HeaderText = "CHQ On-Hand (C) Total";
                    dgvDataSet3.Columns[35].HeaderText = "CHQ On-Hand (C) Amount";
                    dgvDataSet3.Columns[36].HeaderText = "Paid Total";
                    dgvDataSet3.Columns[37].HeaderText = "Paid Amount";
                    dgvDataSet3.Columns[38].HeaderText = "Ending Bal. Total";
                    dgvDataSet3.Columns[39].HeaderText = "Ending Bal. Amount";

                    dgvDataSet3.Columns[1].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;

                    dgvDataSet3.Columns[3].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
                    dgvDataSet3.Columns[3].DefaultCellStyle.Format = "dd/MMM/yyyy";

                    // From position 4 on, the columns alternate in pairs: an even-indexed Total
                    // column and the odd-indexed Amount that follows. Totals are formatted as
                    // whole numbers (1234 shows as 1,234) and Amounts with two decimals (1234.5
                    // shows as 1,234.50).
                    dgvDataSet3.Columns[4].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
                    dgvDataSet3.Columns[4].DefaultCellStyle.Format = "#,##0";
                    dgvDataSet3.Columns[5].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
                    dgvDataSet3.Columns[5].DefaultCellStyle.Format = "#,##0.00";
                    dgvDataSet3.Columns[6].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
                    dgvDataSet3.Columns[6].DefaultCellStyle.Format = "#,##0";
                    dgvDataSet3.Columns[7].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
                    dgvDataSet3.Columns[7].DefaultCellStyle.Format = "#,##0.00";
                    dgvDataSet3.Columns[8].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
                    dgvDataSet3.Columns[8].DefaultCellStyle.Format = "#,##0";
                    dgvDataSet3.Columns[9].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
                    dgvDataSet3.Columns[9].DefaultCellStyle.Format = "#,##0.00";
                    dgvDataSet3.Columns[10].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
                    dgvDataSet3.Columns[10].DefaultCellStyle.Format = "#,##0";
                    dgvDataSet3.Columns[11].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
                    dgvDataSet3.Columns[11].DefaultCellStyle.Format = "#,##0.00";
                    dgvDataSet3.Columns[12].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
                    dgvDataSet3.Columns[12].DefaultCellStyle.Format = "#,##0";
                    dgvDataSet3.Columns[13].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
                    dgvDataSet3.Columns[13].DefaultCellStyle.Format = "#,##0.00";
                    dgvDataSet3.Columns[14].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
                    dgvDataSet3.Columns[14].DefaultCellStyle.Format = "#,##0";
                    dgvDataSet3.Columns[15].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
                    dgvDataSet3.Columns[15].DefaultCellStyle.Format = "#,##0.00";
                    dgvDataSet3.Columns[16].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
                    dgvDataSet3.Columns[16].DefaultCellStyle.Format = "#,##0";
                    dgvDataSet3.Columns[17].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
                    dgvDataSet3.Columns[17].DefaultCellStyle.Format = "#,##0.00";
                    dgvDataSet3.Columns[18].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
                    dgvDataSet3.Columns[18].DefaultCellStyle.Format = "#,##0";
                    dgvDataSet3.Columns[19].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
                    dgvDataSet3.Columns[19].DefaultCellStyle.Format = "#,##0.00";
                    dgvDataSet3.Columns[20].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
                    dgvDataSet3.Columns[20].DefaultCellStyle.Format = "#,##0";
                    dgvDataSet3.Columns[21].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
                    dgvDataSet3.Columns[21].DefaultCellStyle.Format = "#,##0.00";
                    dgvDataSet3.Columns[22].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
                    dgvDataSet3.Columns[22].DefaultCellStyle.Format = "#,##0";
                    dgvDataSet3.Columns[23].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
                    dgvDataSet3.Columns[23].DefaultCellStyle.Format = "#,##0.00";
                    dgvDataSet3.Columns[24].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
                    dgvDataSet3.Columns[24].DefaultCellStyle.Format = "#,##0";
                    dgvDataSet3.Columns[25].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
                    dgvDataSet3.Columns[25].DefaultCellStyle.Format = "#,##0.00";
                    dgvDataSet3.Columns[26].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
                    dgvDataSet3.Columns[26].DefaultCellStyle.Format = "#,##0";
                    dgvDataSet3.Columns[27].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
                    dgvDataSet3.Columns[27].DefaultCellStyle.Format = "#,##0.00";
                    dgvDataSet3.Columns[28].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
                    dgvDataSet3.Columns[28].DefaultCellStyle.Format = "#,##0";
                    dgvDataSet3.Columns[29].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
                    dgvDataSet3.Columns[29].DefaultCellStyle.Format = "#,##0.00";
                    dgvDataSet3.Columns[30].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
                    dgvDataSet3.Columns[30].DefaultCellStyle.Format = "#,##0";
                    dgvDataSet3.Columns[31].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
                    dgvDataSet3.Columns[31].DefaultCellStyle.Format = "#,##0.00";
                    dgvDataSet3.Columns[32].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
                    dgvDataSet3.Columns[32].DefaultCellStyle.Format = "#,##0";
                    dgvDataSet3.Columns[33].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
                    dgvDataSet3.Columns[33].DefaultCellStyle.Format = "#,##0.00";
                    dgvDataSet3.Columns[34].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
                    dgvDataSet3.Columns[34].DefaultCellStyle.Format = "#,##0";
                    dgvDataSet3.Columns[35].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
                    dgvDataSet3.Columns[35].DefaultCellStyle.Format = "#,##0.00";
                    dgvDataSet3.Columns[36].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
                    dgvDataSet3.Columns[36].DefaultCellStyle.Format = "#,##0";
                    dgvDataSet3.Columns[37].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
                    dgvDataSet3.Columns[37].DefaultCellStyle.Format = "#,##0.00";
                    dgvDataSet3.Columns[38].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
                    dgvDataSet3.Columns[38].DefaultCellStyle.Format = "#,##0";
                    dgvDataSet3.Columns[39].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
                    dgvDataSet3.Columns[39].DefaultCellStyle.Format = "#,##0.00";

                    dgvDataSet3.EnableHeadersVisualStyles = false;
                }
                catch (Exception exp)
                {
                    MessageBox.Show(exp.Message, "Error on " + this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                #endregion
            }
            #endregion
        }
		#endregion

        #region [ Event ]
        /// <summary>
        /// Keeps From no later than To on tab 1. Picking a From of the 20th when To is the 10th
        /// moves To to the 20th. The change raises To's handler, which now finds the dates equal
        /// and stops, so the two handlers do not loop.
        /// </summary>
        private void dtp1DateFrom_ValueChanged(object sender, EventArgs e)
        {
            if (DateTime.Compare(dtp1DateFrom.Value, dtp1DateTo.Value) > 0)
            {
                dtp1DateTo.Value = dtp1DateFrom.Value;
            }
        }
        /// <summary>
        /// The mirror rule: a To earlier than From pulls From down to the same day.
        /// </summary>
        private void dtp1DateTo_ValueChanged(object sender, EventArgs e)
        {
            if (DateTime.Compare(dtp1DateFrom.Value, dtp1DateTo.Value) > 0)
            {
                dtp1DateFrom.Value = dtp1DateTo.Value;
            }
        }
        /// <summary>
        /// Same From-not-after-To rule for the log tab's pickers.
        /// </summary>
        private void dtp2DateFrom_ValueChanged(object sender, EventArgs e)
        {
            if (DateTime.Compare(dtp2DateFrom.Value, dtp2DateTo.Value) > 0)
            {
                dtp2DateTo.Value = dtp2DateFrom.Value;
            }
        }
        /// <summary>
        /// Pulls tab 2's From down when To is set earlier than it.
        /// </summary>
        private void dtp2DateTo_ValueChanged(object sender, EventArgs e)
        {
            if (DateTime.Compare(dtp2DateFrom.Value, dtp2DateTo.Value) > 0)
            {
                dtp2DateFrom.Value = dtp2DateTo.Value;
            }
        }
        /// <summary>
        /// Wired to the picker's VisibleChanged event, so this check runs when tab 3's From picker
        /// is shown or hidden, not when its value changes.
        /// </summary>
        private void dtp3DateFrom_VisibleChanged(object sender, EventArgs e)
        {
            if (DateTime.Compare(dtp3DateFrom.Value, dtp3DateTo.Value) > 0)
            {
                dtp3DateTo.Value = dtp3DateFrom.Value;
            }
        }
        /// <summary>
        /// Pulls tab 3's From down to To when To is set earlier. btnEndDay_Click sets To after
        /// From, so this can reset the From it has just derived.
        /// </summary>
        private void dtp3DateTo_ValueChanged(object sender, EventArgs e)
        {
            if (DateTime.Compare(dtp3DateFrom.Value, dtp3DateTo.Value) > 0)
            {
                dtp3DateFrom.Value = dtp3DateTo.Value;
            }
        }
        /// <summary>
        /// Each Find button reloads only its own tab's grid with the current filters.
        /// </summary>
        private void btnSearch1_Click(object sender, System.EventArgs e)
        {
            this.DisplayDgvDataSet1();
        }
        private void btnSearch2_Click(object sender, System.EventArgs e)
        {
            this.DisplayDgvDataSet2();
        }
        private void btnSearch3_Click(object sender, System.EventArgs e)
        {
            this.DisplayDgvDataSet3();
        }
        /// <summary>
        /// Asks for a target file and writes dsSource's Table1 through the progress form. That form
        /// receives the whole DataSet plus the table name, so the export reflects the last
        /// successful load of tab 1.
        /// </summary>
        private void btnExport1_Click(object sender, System.EventArgs e)
        {
            #region [ Save File ]
            // Passed through unchanged as strExcelFx; tab 3 passes a different value.
            string ExcelFileType = "webui";

            string FilterString = "Excel File (*.xlsx)|*.xlsx|All Files|*.*";
            SaveFileDialog SaveAs = new SaveFileDialog(); SaveAs.Title = "Save File"; SaveAs.Filter = FilterString;
            if (SaveAs.ShowDialog() == DialogResult.OK)
            {
                string File_Path = SaveAs.FileName.ToString();
                string File_Name = SaveAs.FileName;
                System.IO.FileInfo InputFile = new FileInfo(File_Path);

                if (File_Path != "")
                {
                    frmProgressBar1 myProgressBar = new frmProgressBar1();
                    // Tabs 1 and 2 use this action string, while tab 3 uses a different one.
                    myProgressBar.Action = "WRITE-XLSx";
                    myProgressBar.Status = false;
                    myProgressBar.strFileName = File_Path;
                    myProgressBar.strExcelFx = ExcelFileType;
                    myProgressBar.dsSource = dsSource;
                    myProgressBar.strTableName = "Table1";

                    // Shown as a modal dialog, so the handler waits here until the write finishes
                    // or the form closes.
                    myProgressBar.ShowDialog();
                }
                else
                {
                    MessageBox.Show("Please select file", "Save File", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
            }
            #endregion
        }
        /// <summary>
        /// Same flow as btnExport1_Click, writing Table2.
        /// </summary>
        private void btnExport2_Click(object sender, System.EventArgs e)
        {
            #region [ Save File ]
            string ExcelFileType = "webui";

            string FilterString = "Excel File (*.xlsx)|*.xlsx|All Files|*.*";
            SaveFileDialog SaveAs = new SaveFileDialog(); SaveAs.Title = "Save File"; SaveAs.Filter = FilterString;
            if (SaveAs.ShowDialog() == DialogResult.OK)
            {
                string File_Path = SaveAs.FileName.ToString();
                string File_Name = SaveAs.FileName;
                System.IO.FileInfo InputFile = new FileInfo(File_Path);

                if (File_Path != "")
                {
                    frmProgressBar1 myProgressBar = new frmProgressBar1();
                    myProgressBar.Action = "WRITE-XLSx";
                    myProgressBar.Status = false;
                    myProgressBar.strFileName = File_Path;
                    myProgressBar.strExcelFx = ExcelFileType;
                    myProgressBar.dsSource = dsSource;
                    myProgressBar.strTableName = "Table2";

                    myProgressBar.ShowDialog();
                }
                else
                {
                    MessageBox.Show("Please select file", "Save File", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
            }
            #endregion
        }
        /// <summary>
        /// Same save flow as the other exports, but with the office format value and the
        /// WRITE-XLS-all action for Table3.
        /// </summary>
        private void btnExport3_Click(object sender, System.EventArgs e)
        {
            string ExcelFileType = "office";

            string FilterString = "Excel File (*.xlsx)|*.xlsx|All Files|*.*";
            SaveFileDialog SaveAs = new SaveFileDialog(); SaveAs.Title = "Save File"; SaveAs.Filter = FilterString;
            if (SaveAs.ShowDialog() == DialogResult.OK)
            {
                string File_Path = SaveAs.FileName.ToString();
                string File_Name = SaveAs.FileName;
                System.IO.FileInfo InputFile = new FileInfo(File_Path);

                if (File_Path != "")
                {
                    frmProgressBar1 myProgressBar = new frmProgressBar1();
                    myProgressBar.Action = "WRITE-XLS-all";
                    myProgressBar.Status = false;
                    myProgressBar.strFileName = File_Path;
                    myProgressBar.strExcelFx = ExcelFileType;
                    myProgressBar.dsSource = dsSource;
                    myProgressBar.strTableName = "Table3";

                    myProgressBar.ShowDialog();

                    // Status starts false and is read back after the dialog closes; the handler
                    // returns in either case.
                    if (myProgressBar.Status == true) { return; }
                }
                else
                {
                    MessageBox.Show("Please select file", "Save File", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
            }
        }
        /// <summary>
        /// Lets the user pick one or more return files and passes all of them, with the company
        /// code, selected account and configured input encoding, to the progress form for reading.
        /// Tab 1 is reloaded afterwards.
        /// </summary>
        private void btnImport_Click(object sender, System.EventArgs e)
        {
            string ComAccount = cbbComAcc.SelectedValue != null ? cbbComAcc.SelectedValue.ToString() : "";
            OpenFileDialog myFile = new OpenFileDialog();
            myFile.Title = "Select File";
            myFile.Filter = "All Files|*.*|CSV File (*.csv)|*.csv|TEXT File (*.txt)|*.txt";
            myFile.FilterIndex = 1;
            // With multi-select, FileName is only the first selected file. That file alone is
            // checked for existence below, while all names in FileNames go to the reader.
            myFile.Multiselect = true;
            myFile.ShowReadOnly = false;

            if (myFile.ShowDialog() == DialogResult.OK)
            {

                try
                {
                    string[] strFileNames = myFile.FileNames;
                    string strFileName = myFile.FileName.ToString();

                    try
                    {
                        // If the first file is not found, it is retried as a full path. The
                        // warning appears if it is still missing, and no import runs on that path
                        // either way.
                        if (System.IO.File.Exists(strFileName) == false || System.IO.File.Exists(strFileName) == false)
                        {
                            strFileName = Path.GetFullPath(strFileName);

                            if (System.IO.File.Exists(strFileName) == false)
                            {
                                MessageBox.Show("Please give in the path to the data file.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                        }
                        else
                        {
                            frmProgressBar3 myProgressBar = new frmProgressBar3();
                            // These settings choose the reader's mode; the reading itself happens
                            // inside the modal progress form.
                            myProgressBar.Extension = "PAY_RETURN";
                            myProgressBar.Action = "READFILE";
                            myProgressBar.bolRead = true;
                            myProgressBar.ComCode = frmMain.CompanyCode;
                            myProgressBar.ComAccount = ComAccount;
                            myProgressBar.strReadEncode = ConfigXML.strInput_Encode;
                            myProgressBar.strSourceFile = strFileNames;
                            myProgressBar.ShowDialog();

                            #region [ Display on Data Grid ]
                            // Refreshes only the status grid, so the log and balance grids keep
                            // showing data from before the import.
                            this.DisplayDgvDataSet1();
                            #endregion
                        }
                    }
                    catch (Exception exp)
                    {
                        MessageBox.Show(exp.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                catch (Exception exp)
                {
                    MessageBox.Show(exp.Message, "Input File", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
        /// <summary>
        /// Runs the end-of-day step for the selected account. It derives the tab-3 range from
        /// stored balance and tracking dates, stops if From is not before To, refuses a locked
        /// date, asks for confirmation, runs the step modally and reloads the balance grid.
        /// </summary>
        private void btnEndDay_Click(object sender, System.EventArgs e)
        {
            // boolSetData becomes true only when the tracking data supplies a date. boolSelect is
            // never changed here, so step 2 always runs.
            bool boolSetData = false;
            bool boolSelect = false;
            string ComAccount = cbbComAcc.SelectedValue != null ? cbbComAcc.SelectedValue.ToString() : "";

            #region [ SetDateMonitor ]
            blBalanceSheet BalanceSheetBL = new blBalanceSheet();
            System.Data.DataTable dtEndDay = new System.Data.DataTable();
            // ----- 1
            dtEndDay = BalanceSheetBL.SelectBy1stEndBalPk(frmMain.CompanyCode,ComAccount);
            // Every row with a BalanceDate overwrites From in turn, so the last such row wins.
            // This step alone does not mark the range as usable.
            if (dtEndDay.Rows.Count > 0)
            {
                for (int inItem = 0; inItem <= dtEndDay.Rows.Count - 1; inItem++)
                {
                    DataRow dr = dtEndDay.Rows[inItem];
                    if (dr["BalanceDate"] != System.DBNull.Value)
                    {
                        dtp3DateFrom.Value = System.Convert.ToDateTime(dr["BalanceDate"].ToString());
                    }
                }
            }
            // ----- 2
            blPaymentTracking PaymentTrackingBL = new blPaymentTracking();
            System.Data.DataTable tbPaymentTracking = new System.Data.DataTable();
            if (boolSelect == false)
            {
                // Only the first tracking row is used: its value date minus one day replaces any
                // From from step 1. A value date of the 10th gives a From of the 9th.
                tbPaymentTracking = PaymentTrackingBL.SelectBy1stEndBalPk(frmMain.CompanyCode,ComAccount);
                if (tbPaymentTracking.Rows.Count > 0)
                {
                    for (int inItem = 0; inItem <= tbPaymentTracking.Rows.Count - 1; inItem++)
                    {
                        if (inItem == 0)
                        {
                            DataRow dr = tbPaymentTracking.Rows[inItem];
                            if (dr["ValueDate"] != System.DBNull.Value)
                            {
                                dtp3DateFrom.Value = System.Convert.ToDateTime(dr["ValueDate"].ToString()).AddDays(-1);
                                boolSetData = true;
                            }
                        }
                    }
                }
            }
            // Clear empties the previous result before the variable is reassigned to the last-end
            // query's table.
            tbPaymentTracking.Clear();
            tbPaymentTracking = PaymentTrackingBL.SelectByLastEndBalPk(frmMain.CompanyCode,ComAccount);
            if (tbPaymentTracking.Rows.Count > 0)
            {
                for (int inItem = 0; inItem <= tbPaymentTracking.Rows.Count - 1; inItem++)
                {
                    if (inItem == 0)
                    {
                        DataRow dr = tbPaymentTracking.Rows[inItem];
                        if (dr["LastupdateStatus"] != System.DBNull.Value)
                        {
                            // Sets To from the first row's last status update. Setting To fires
                            // dtp3DateTo_ValueChanged, which pulls From down to To if From is
                            // later.
                            dtp3DateTo.Value = System.Convert.ToDateTime(dr["LastupdateStatus"].ToString());
                            boolSetData = true;
                        }
                    }
                }
            }
            #endregion

            string strMsg;
            // Formatted with the culture captured before the thread switched to en-US, so digits
            // and year follow the user's original culture and calendar.
            string strDate1 = System.Convert.ToDateTime(dtp3DateFrom.Value).ToString("dd/MM/yyyy", culture);
            string strDate2 = System.Convert.ToDateTime(dtp3DateTo.Value).ToString("dd/MM/yyyy", culture);
            // An empty or inverted range cancels the run. With From on the 9th and To on the 12th
            // the check passes; equal dates, such as after the To handler has pulled From down,
            // lead to the "Empty Data" message.
            if (DateTime.Compare(dtp3DateFrom.Value, dtp3DateTo.Value) >= 0) { boolSetData = false; }
            if (boolSetData == true)
            {
                // The lock is checked for the day after From. With From on the 9th, the 10th is
                // tested, which is the first value date found in step 2.
                if (BalanceSheetBL.CheckLock(frmMain.CompanyCode, ComAccount, dtp3DateFrom.Value.AddDays(1)) == true)
                {
                    strMsg = "This transaction date (" + strDate1 + ") was lock.\r\n";
                    MessageBox.Show(strMsg, "END-DAY of " + frmMain.CompanyShortName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                DialogResult result = MessageBox.Show("Do you want to END-DAY \r\n From (" + strDate1 + ")\r\n To  (" + strDate2 + ") ?", "END-DAY of " + frmMain.CompanyShortName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result == DialogResult.Yes)
                {
                    frmProgressBar1 myProgressBar = new frmProgressBar1();
                    myProgressBar.Action = "END-DAY";
                    myProgressBar.Status = false;
                    myProgressBar.ComCode = frmMain.CompanyCode;
                    myProgressBar.ComAccount = ComAccount;
                    // Only To is sent as the transaction date; From serves only the lock check and
                    // the confirmation message.
                    myProgressBar.TxnDate = dtp3DateTo.Value;
                    myProgressBar.Authorizer = frmMain.LogOnName;
                    myProgressBar.AuthDate = System.DateTime.Now;
                    myProgressBar.AuthStatus = "A";
                    myProgressBar.strProvider = ConfigXML.strDatabase_Provider;
                    myProgressBar.strServer = ConfigXML.strDatabase_Server;
                    myProgressBar.strDataBase = ConfigXML.strDatabase_Name;
                    myProgressBar.strUserId = ConfigXML.strDatabase_UserId;
                    // The progress form gets the database connection settings from ConfigXML, with
                    // the stored password decrypted here.
                    myProgressBar.strPassword = myDBUserIdPassword.DecryptPassword(ConfigXML.strDatabase_Password);
                    myProgressBar.ShowDialog();
                    if (myProgressBar.Status == true)
                    {
                    }

                    // Reloads the balance grid whether or not the step reported success; the other
                    // two grids are not refreshed.
                    this.DisplayDgvDataSet3();
                }
            }
            else
            {
                MessageBox.Show("Empty Data", "END-DAY of " + frmMain.CompanyShortName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
		#endregion

		/// <summary>
		/// Sets frmMain.Menu14 back to true and increments frmMain.Config when the form closes.
		/// </summary>
		private void frmPayStatus_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			frmMain.Menu14 = true;
            frmMain.Config++;
		}

        /// <summary>
        /// A new account makes every grid out of date, so all three reload using the newly selected
        /// account.
        /// </summary>
        private void cbbComAcc_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.DisplayDgvDataSet1();
            this.DisplayDgvDataSet2();
            this.DisplayDgvDataSet3();
        }


		/// <summary>
		/// Releases the designer container's components before the base Form disposal.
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
		/// Creates and lays out the controls and wires their events. The designer defaults matter
		/// at run time: the lookup group and Logo1 are hidden, tab-1 and tab-3 date checkboxes are
		/// checked, Value Date is the tab-2 choice, the tab-3 search box is hidden, and the form
		/// opens maximized.
		/// </summary>
		private void InitializeComponent()
		{
            this.tabControlTable = new System.Windows.Forms.TabControl();
            this.tabPageStatus = new System.Windows.Forms.TabPage();
            this.grbSerch = new System.Windows.Forms.GroupBox();
            this.selectWhere = new System.Windows.Forms.ComboBox();
            this.selectSort = new System.Windows.Forms.ComboBox();
            this.selectSortBy = new System.Windows.Forms.ComboBox();
            this.selectScope = new System.Windows.Forms.ComboBox();
            this.selectType = new System.Windows.Forms.ComboBox();
            this.Logo1 = new System.Windows.Forms.PictureBox();
            this.grbBC1 = new System.Windows.Forms.GroupBox();
            this.chk1Date = new System.Windows.Forms.CheckBox();
            this.btnExport1 = new System.Windows.Forms.Button();
            this.lblSearch1 = new System.Windows.Forms.Label();
            this.btnSearch1 = new System.Windows.Forms.Button();
            this.txtSearch1 = new System.Windows.Forms.TextBox();
            this.lbl1DateTo = new System.Windows.Forms.Label();
            this.dtp1DateTo = new System.Windows.Forms.DateTimePicker();
            this.lbl1DateFrom = new System.Windows.Forms.Label();
            this.dtp1DateFrom = new System.Windows.Forms.DateTimePicker();
            this.btnImport = new System.Windows.Forms.Button();
            this.lblRecord_BC1 = new System.Windows.Forms.Label();
            this.dgvDataSet1 = new System.Windows.Forms.DataGridView();
            this.tabPageLog = new System.Windows.Forms.TabPage();
            this.grbBC2 = new System.Windows.Forms.GroupBox();
            this.rdb2DateStatus = new System.Windows.Forms.RadioButton();
            this.rdb2DateValue = new System.Windows.Forms.RadioButton();
            this.rdb2DateNone = new System.Windows.Forms.RadioButton();
            this.lbl2DateTo = new System.Windows.Forms.Label();
            this.dtp2DateTo = new System.Windows.Forms.DateTimePicker();
            this.lblSearch2 = new System.Windows.Forms.Label();
            this.btnSearch2 = new System.Windows.Forms.Button();
            this.txtSearch2 = new System.Windows.Forms.TextBox();
            this.btnExport2 = new System.Windows.Forms.Button();
            this.lbl2DateFrom = new System.Windows.Forms.Label();
            this.dtp2DateFrom = new System.Windows.Forms.DateTimePicker();
            this.lblRecord_BC2 = new System.Windows.Forms.Label();
            this.dgvDataSet2 = new System.Windows.Forms.DataGridView();
            this.Logo2 = new System.Windows.Forms.PictureBox();
            this.tabPageBalance = new System.Windows.Forms.TabPage();
            this.grbBC3 = new System.Windows.Forms.GroupBox();
            this.chk3Date = new System.Windows.Forms.CheckBox();
            this.lbl3DateFrom = new System.Windows.Forms.Label();
            this.dtp3DateFrom = new System.Windows.Forms.DateTimePicker();
            this.lblSearch3 = new System.Windows.Forms.Label();
            this.btnSearch3 = new System.Windows.Forms.Button();
            this.txtSearch3 = new System.Windows.Forms.TextBox();
            this.btnEndDay = new System.Windows.Forms.Button();
            this.btnExport3 = new System.Windows.Forms.Button();
            this.lbl3DateTo = new System.Windows.Forms.Label();
            this.dtp3DateTo = new System.Windows.Forms.DateTimePicker();
            this.lblRecord_BC3 = new System.Windows.Forms.Label();
            this.dgvDataSet3 = new System.Windows.Forms.DataGridView();
            this.Logo3 = new System.Windows.Forms.PictureBox();
            this.cbbComAcc = new System.Windows.Forms.ComboBox();
            this.lblComAcc = new System.Windows.Forms.Label();
            this.tabControlTable.SuspendLayout();
            this.tabPageStatus.SuspendLayout();
            this.grbSerch.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Logo1)).BeginInit();
            this.grbBC1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDataSet1)).BeginInit();
            this.tabPageLog.SuspendLayout();
            this.grbBC2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDataSet2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Logo2)).BeginInit();
            this.tabPageBalance.SuspendLayout();
            this.grbBC3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDataSet3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Logo3)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControlTable
            // 
            this.tabControlTable.Controls.Add(this.tabPageStatus);
            this.tabControlTable.Controls.Add(this.tabPageLog);
            this.tabControlTable.Controls.Add(this.tabPageBalance);
            this.tabControlTable.Location = new System.Drawing.Point(12, 33);
            this.tabControlTable.Name = "tabControlTable";
            this.tabControlTable.SelectedIndex = 0;
            this.tabControlTable.Size = new System.Drawing.Size(1057, 336);
            this.tabControlTable.TabIndex = 38;
            // 
            // tabPageStatus
            // 
            this.tabPageStatus.Controls.Add(this.grbSerch);
            this.tabPageStatus.Controls.Add(this.Logo1);
            this.tabPageStatus.Controls.Add(this.grbBC1);
            this.tabPageStatus.Controls.Add(this.lblRecord_BC1);
            this.tabPageStatus.Controls.Add(this.dgvDataSet1);
            this.tabPageStatus.Location = new System.Drawing.Point(4, 22);
            this.tabPageStatus.Name = "tabPageStatus";
            this.tabPageStatus.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageStatus.Size = new System.Drawing.Size(1049, 310);
            this.tabPageStatus.TabIndex = 0;
            this.tabPageStatus.Text = "TXN. Status";
            this.tabPageStatus.UseVisualStyleBackColor = true;
            // 
            // grbSerch
            // 
            this.grbSerch.Controls.Add(this.selectWhere);
            this.grbSerch.Controls.Add(this.selectSort);
            this.grbSerch.Controls.Add(this.selectSortBy);
            this.grbSerch.Controls.Add(this.selectScope);
            this.grbSerch.Controls.Add(this.selectType);
            this.grbSerch.Location = new System.Drawing.Point(606, 6);
            this.grbSerch.Name = "grbSerch";
            this.grbSerch.Size = new System.Drawing.Size(594, 134);
            this.grbSerch.TabIndex = 66;
            this.grbSerch.TabStop = false;
            this.grbSerch.Text = "Search";
            this.grbSerch.Visible = false;
            // 
            // selectWhere
            // 
            this.selectWhere.FormattingEnabled = true;
            this.selectWhere.Location = new System.Drawing.Point(17, 26);
            this.selectWhere.Name = "selectWhere";
            this.selectWhere.Size = new System.Drawing.Size(168, 21);
            this.selectWhere.TabIndex = 106;
            // 
            // selectSort
            // 
            this.selectSort.FormattingEnabled = true;
            this.selectSort.Location = new System.Drawing.Point(17, 53);
            this.selectSort.Name = "selectSort";
            this.selectSort.Size = new System.Drawing.Size(168, 21);
            this.selectSort.TabIndex = 105;
            // 
            // selectSortBy
            // 
            this.selectSortBy.FormattingEnabled = true;
            this.selectSortBy.Location = new System.Drawing.Point(191, 53);
            this.selectSortBy.Name = "selectSortBy";
            this.selectSortBy.Size = new System.Drawing.Size(121, 21);
            this.selectSortBy.TabIndex = 104;
            // 
            // selectScope
            // 
            this.selectScope.FormattingEnabled = true;
            this.selectScope.Location = new System.Drawing.Point(318, 26);
            this.selectScope.Name = "selectScope";
            this.selectScope.Size = new System.Drawing.Size(121, 21);
            this.selectScope.TabIndex = 103;
            // 
            // selectType
            // 
            this.selectType.FormattingEnabled = true;
            this.selectType.Location = new System.Drawing.Point(191, 26);
            this.selectType.Name = "selectType";
            this.selectType.Size = new System.Drawing.Size(121, 21);
            this.selectType.TabIndex = 102;
            // 
            // Logo1
            // 
            this.Logo1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Logo1.BackColor = System.Drawing.Color.Transparent;
            this.Logo1.Location = new System.Drawing.Point(606, 6);
            this.Logo1.Name = "Logo1";
            this.Logo1.Size = new System.Drawing.Size(134, 134);
            this.Logo1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.Logo1.TabIndex = 67;
            this.Logo1.TabStop = false;
            this.Logo1.Visible = false;
            // 
            // grbBC1
            // 
            this.grbBC1.Controls.Add(this.chk1Date);
            this.grbBC1.Controls.Add(this.btnExport1);
            this.grbBC1.Controls.Add(this.lblSearch1);
            this.grbBC1.Controls.Add(this.btnSearch1);
            this.grbBC1.Controls.Add(this.txtSearch1);
            this.grbBC1.Controls.Add(this.lbl1DateTo);
            this.grbBC1.Controls.Add(this.dtp1DateTo);
            this.grbBC1.Controls.Add(this.lbl1DateFrom);
            this.grbBC1.Controls.Add(this.dtp1DateFrom);
            this.grbBC1.Controls.Add(this.btnImport);
            this.grbBC1.Location = new System.Drawing.Point(6, 6);
            this.grbBC1.Name = "grbBC1";
            this.grbBC1.Size = new System.Drawing.Size(594, 134);
            this.grbBC1.TabIndex = 30;
            this.grbBC1.TabStop = false;
            this.grbBC1.UseCompatibleTextRendering = true;
            // 
            // chk1Date
            // 
            this.chk1Date.AutoSize = true;
            this.chk1Date.Checked = true;
            this.chk1Date.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chk1Date.Location = new System.Drawing.Point(119, 46);
            this.chk1Date.Name = "chk1Date";
            this.chk1Date.Size = new System.Drawing.Size(79, 17);
            this.chk1Date.TabIndex = 122;
            this.chk1Date.Text = "Value Date";
            this.chk1Date.UseVisualStyleBackColor = true;
            // 
            // btnExport1
            // 
            this.btnExport1.BackColor = System.Drawing.Color.Orange;
            this.btnExport1.Location = new System.Drawing.Point(517, 73);
            this.btnExport1.Name = "btnExport1";
            this.btnExport1.Size = new System.Drawing.Size(62, 29);
            this.btnExport1.TabIndex = 121;
            this.btnExport1.Text = "Export";
            this.btnExport1.UseVisualStyleBackColor = false;
            this.btnExport1.Click += new System.EventHandler(this.btnExport1_Click);
            // 
            // lblSearch1
            // 
            this.lblSearch1.Location = new System.Drawing.Point(11, 22);
            this.lblSearch1.Name = "lblSearch1";
            this.lblSearch1.Size = new System.Drawing.Size(102, 13);
            this.lblSearch1.TabIndex = 120;
            this.lblSearch1.Text = "Search : ";
            this.lblSearch1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnSearch1
            // 
            this.btnSearch1.Location = new System.Drawing.Point(517, 14);
            this.btnSearch1.Name = "btnSearch1";
            this.btnSearch1.Size = new System.Drawing.Size(62, 29);
            this.btnSearch1.TabIndex = 119;
            this.btnSearch1.Text = "Find";
            this.btnSearch1.UseVisualStyleBackColor = true;
            this.btnSearch1.Click += new System.EventHandler(this.btnSearch1_Click);
            // 
            // txtSearch1
            // 
            this.txtSearch1.BackColor = System.Drawing.SystemColors.HighlightText;
            this.txtSearch1.Location = new System.Drawing.Point(119, 19);
            this.txtSearch1.Name = "txtSearch1";
            this.txtSearch1.Size = new System.Drawing.Size(383, 20);
            this.txtSearch1.TabIndex = 118;
            // 
            // lbl1DateTo
            // 
            this.lbl1DateTo.Location = new System.Drawing.Point(8, 99);
            this.lbl1DateTo.Name = "lbl1DateTo";
            this.lbl1DateTo.Size = new System.Drawing.Size(105, 13);
            this.lbl1DateTo.TabIndex = 117;
            this.lbl1DateTo.Text = "To : ";
            this.lbl1DateTo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dtp1DateTo
            // 
            this.dtp1DateTo.CalendarMonthBackground = System.Drawing.Color.White;
            this.dtp1DateTo.Location = new System.Drawing.Point(119, 99);
            this.dtp1DateTo.Name = "dtp1DateTo";
            this.dtp1DateTo.Size = new System.Drawing.Size(159, 20);
            this.dtp1DateTo.TabIndex = 116;
            this.dtp1DateTo.ValueChanged += new System.EventHandler(this.dtp1DateTo_ValueChanged);
            // 
            // lbl1DateFrom
            // 
            this.lbl1DateFrom.Location = new System.Drawing.Point(9, 73);
            this.lbl1DateFrom.Name = "lbl1DateFrom";
            this.lbl1DateFrom.Size = new System.Drawing.Size(105, 13);
            this.lbl1DateFrom.TabIndex = 115;
            this.lbl1DateFrom.Text = "Date From : ";
            this.lbl1DateFrom.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dtp1DateFrom
            // 
            this.dtp1DateFrom.CalendarMonthBackground = System.Drawing.Color.White;
            this.dtp1DateFrom.Location = new System.Drawing.Point(119, 69);
            this.dtp1DateFrom.Name = "dtp1DateFrom";
            this.dtp1DateFrom.Size = new System.Drawing.Size(159, 20);
            this.dtp1DateFrom.TabIndex = 114;
            this.dtp1DateFrom.ValueChanged += new System.EventHandler(this.dtp1DateFrom_ValueChanged);
            // 
            // btnImport
            // 
            this.btnImport.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.btnImport.Location = new System.Drawing.Point(351, 73);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(100, 29);
            this.btnImport.TabIndex = 113;
            this.btnImport.Text = "Import Data";
            this.btnImport.UseVisualStyleBackColor = false;
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // lblRecord_BC1
            // 
            this.lblRecord_BC1.AutoSize = true;
            this.lblRecord_BC1.Location = new System.Drawing.Point(6, 143);
            this.lblRecord_BC1.Name = "lblRecord_BC1";
            this.lblRecord_BC1.Size = new System.Drawing.Size(59, 13);
            this.lblRecord_BC1.TabIndex = 29;
            this.lblRecord_BC1.Text = "0 Records.";
            this.lblRecord_BC1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dgvDataSet1
            // 
            this.dgvDataSet1.AllowUserToAddRows = false;
            this.dgvDataSet1.AllowUserToDeleteRows = false;
            this.dgvDataSet1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDataSet1.Location = new System.Drawing.Point(6, 159);
            this.dgvDataSet1.Name = "dgvDataSet1";
            this.dgvDataSet1.ReadOnly = true;
            this.dgvDataSet1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvDataSet1.Size = new System.Drawing.Size(594, 82);
            this.dgvDataSet1.TabIndex = 28;
            // 
            // tabPageLog
            // 
            this.tabPageLog.Controls.Add(this.grbBC2);
            this.tabPageLog.Controls.Add(this.lblRecord_BC2);
            this.tabPageLog.Controls.Add(this.dgvDataSet2);
            this.tabPageLog.Controls.Add(this.Logo2);
            this.tabPageLog.Location = new System.Drawing.Point(4, 22);
            this.tabPageLog.Name = "tabPageLog";
            this.tabPageLog.Size = new System.Drawing.Size(1049, 310);
            this.tabPageLog.TabIndex = 2;
            this.tabPageLog.Text = "TXN. Log";
            this.tabPageLog.UseVisualStyleBackColor = true;
            // 
            // grbBC2
            // 
            this.grbBC2.Controls.Add(this.rdb2DateStatus);
            this.grbBC2.Controls.Add(this.rdb2DateValue);
            this.grbBC2.Controls.Add(this.rdb2DateNone);
            this.grbBC2.Controls.Add(this.lbl2DateTo);
            this.grbBC2.Controls.Add(this.dtp2DateTo);
            this.grbBC2.Controls.Add(this.lblSearch2);
            this.grbBC2.Controls.Add(this.btnSearch2);
            this.grbBC2.Controls.Add(this.txtSearch2);
            this.grbBC2.Controls.Add(this.btnExport2);
            this.grbBC2.Controls.Add(this.lbl2DateFrom);
            this.grbBC2.Controls.Add(this.dtp2DateFrom);
            this.grbBC2.Location = new System.Drawing.Point(6, 6);
            this.grbBC2.Name = "grbBC2";
            this.grbBC2.Size = new System.Drawing.Size(594, 134);
            this.grbBC2.TabIndex = 31;
            this.grbBC2.TabStop = false;
            // 
            // rdb2DateStatus
            // 
            this.rdb2DateStatus.AutoSize = true;
            this.rdb2DateStatus.Location = new System.Drawing.Point(339, 46);
            this.rdb2DateStatus.Name = "rdb2DateStatus";
            this.rdb2DateStatus.Size = new System.Drawing.Size(81, 17);
            this.rdb2DateStatus.TabIndex = 128;
            this.rdb2DateStatus.Text = "Status Date";
            this.rdb2DateStatus.UseVisualStyleBackColor = true;
            // 
            // rdb2DateValue
            // 
            this.rdb2DateValue.AutoSize = true;
            this.rdb2DateValue.Checked = true;
            this.rdb2DateValue.Location = new System.Drawing.Point(229, 46);
            this.rdb2DateValue.Name = "rdb2DateValue";
            this.rdb2DateValue.Size = new System.Drawing.Size(78, 17);
            this.rdb2DateValue.TabIndex = 127;
            this.rdb2DateValue.TabStop = true;
            this.rdb2DateValue.Text = "Value Date";
            this.rdb2DateValue.UseVisualStyleBackColor = true;
            // 
            // rdb2DateNone
            // 
            this.rdb2DateNone.AutoSize = true;
            this.rdb2DateNone.Location = new System.Drawing.Point(119, 46);
            this.rdb2DateNone.Name = "rdb2DateNone";
            this.rdb2DateNone.Size = new System.Drawing.Size(51, 17);
            this.rdb2DateNone.TabIndex = 126;
            this.rdb2DateNone.Text = "None";
            this.rdb2DateNone.UseVisualStyleBackColor = true;
            // 
            // lbl2DateTo
            // 
            this.lbl2DateTo.Location = new System.Drawing.Point(8, 99);
            this.lbl2DateTo.Name = "lbl2DateTo";
            this.lbl2DateTo.Size = new System.Drawing.Size(105, 13);
            this.lbl2DateTo.TabIndex = 125;
            this.lbl2DateTo.Text = "To : ";
            this.lbl2DateTo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dtp2DateTo
            // 
            this.dtp2DateTo.CalendarMonthBackground = System.Drawing.Color.White;
            this.dtp2DateTo.Location = new System.Drawing.Point(119, 99);
            this.dtp2DateTo.Name = "dtp2DateTo";
            this.dtp2DateTo.Size = new System.Drawing.Size(159, 20);
            this.dtp2DateTo.TabIndex = 124;
            this.dtp2DateTo.ValueChanged += new System.EventHandler(this.dtp2DateTo_ValueChanged);
            // 
            // lblSearch2
            // 
            this.lblSearch2.Location = new System.Drawing.Point(11, 22);
            this.lblSearch2.Name = "lblSearch2";
            this.lblSearch2.Size = new System.Drawing.Size(102, 13);
            this.lblSearch2.TabIndex = 123;
            this.lblSearch2.Text = "Search : ";
            this.lblSearch2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnSearch2
            // 
            this.btnSearch2.Location = new System.Drawing.Point(517, 14);
            this.btnSearch2.Name = "btnSearch2";
            this.btnSearch2.Size = new System.Drawing.Size(62, 29);
            this.btnSearch2.TabIndex = 122;
            this.btnSearch2.Text = "Find";
            this.btnSearch2.UseVisualStyleBackColor = true;
            this.btnSearch2.Click += new System.EventHandler(this.btnSearch2_Click);
            // 
            // txtSearch2
            // 
            this.txtSearch2.BackColor = System.Drawing.SystemColors.HighlightText;
            this.txtSearch2.Location = new System.Drawing.Point(119, 19);
            this.txtSearch2.Name = "txtSearch2";
            this.txtSearch2.Size = new System.Drawing.Size(383, 20);
            this.txtSearch2.TabIndex = 121;
            // 
            // btnExport2
            // 
            this.btnExport2.BackColor = System.Drawing.Color.Orange;
            this.btnExport2.Location = new System.Drawing.Point(517, 73);
            this.btnExport2.Name = "btnExport2";
            this.btnExport2.Size = new System.Drawing.Size(62, 29);
            this.btnExport2.TabIndex = 102;
            this.btnExport2.Text = "Export";
            this.btnExport2.UseVisualStyleBackColor = false;
            this.btnExport2.Click += new System.EventHandler(this.btnExport2_Click);
            // 
            // lbl2DateFrom
            // 
            this.lbl2DateFrom.Location = new System.Drawing.Point(9, 73);
            this.lbl2DateFrom.Name = "lbl2DateFrom";
            this.lbl2DateFrom.Size = new System.Drawing.Size(105, 13);
            this.lbl2DateFrom.TabIndex = 98;
            this.lbl2DateFrom.Text = "Date From : ";
            this.lbl2DateFrom.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dtp2DateFrom
            // 
            this.dtp2DateFrom.CalendarMonthBackground = System.Drawing.Color.White;
            this.dtp2DateFrom.Location = new System.Drawing.Point(119, 69);
            this.dtp2DateFrom.Name = "dtp2DateFrom";
            this.dtp2DateFrom.Size = new System.Drawing.Size(159, 20);
            this.dtp2DateFrom.TabIndex = 97;
            this.dtp2DateFrom.ValueChanged += new System.EventHandler(this.dtp2DateFrom_ValueChanged);
            // 
            // lblRecord_BC2
            // 
            this.lblRecord_BC2.AutoSize = true;
            this.lblRecord_BC2.Location = new System.Drawing.Point(3, 143);
            this.lblRecord_BC2.Name = "lblRecord_BC2";
            this.lblRecord_BC2.Size = new System.Drawing.Size(59, 13);
            this.lblRecord_BC2.TabIndex = 30;
            this.lblRecord_BC2.Text = "0 Records.";
            this.lblRecord_BC2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dgvDataSet2
            // 
            this.dgvDataSet2.AllowUserToAddRows = false;
            this.dgvDataSet2.AllowUserToDeleteRows = false;
            this.dgvDataSet2.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDataSet2.Location = new System.Drawing.Point(6, 159);
            this.dgvDataSet2.Name = "dgvDataSet2";
            this.dgvDataSet2.ReadOnly = true;
            this.dgvDataSet2.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvDataSet2.Size = new System.Drawing.Size(597, 122);
            this.dgvDataSet2.TabIndex = 29;
            // 
            // Logo2
            // 
            this.Logo2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Logo2.BackColor = System.Drawing.Color.Transparent;
            this.Logo2.Location = new System.Drawing.Point(606, 6);
            this.Logo2.Name = "Logo2";
            this.Logo2.Size = new System.Drawing.Size(134, 134);
            this.Logo2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.Logo2.TabIndex = 65;
            this.Logo2.TabStop = false;
            // 
            // tabPageBalance
            // 
            this.tabPageBalance.Controls.Add(this.grbBC3);
            this.tabPageBalance.Controls.Add(this.lblRecord_BC3);
            this.tabPageBalance.Controls.Add(this.dgvDataSet3);
            this.tabPageBalance.Controls.Add(this.Logo3);
            this.tabPageBalance.Location = new System.Drawing.Point(4, 22);
            this.tabPageBalance.Name = "tabPageBalance";
            this.tabPageBalance.Size = new System.Drawing.Size(1049, 310);
            this.tabPageBalance.TabIndex = 3;
            this.tabPageBalance.Text = "Balance Sheet";
            this.tabPageBalance.UseVisualStyleBackColor = true;
            // 
            // grbBC3
            // 
            this.grbBC3.Controls.Add(this.chk3Date);
            this.grbBC3.Controls.Add(this.lbl3DateFrom);
            this.grbBC3.Controls.Add(this.dtp3DateFrom);
            this.grbBC3.Controls.Add(this.lblSearch3);
            this.grbBC3.Controls.Add(this.btnSearch3);
            this.grbBC3.Controls.Add(this.txtSearch3);
            this.grbBC3.Controls.Add(this.btnEndDay);
            this.grbBC3.Controls.Add(this.btnExport3);
            this.grbBC3.Controls.Add(this.lbl3DateTo);
            this.grbBC3.Controls.Add(this.dtp3DateTo);
            this.grbBC3.Location = new System.Drawing.Point(6, 6);
            this.grbBC3.Name = "grbBC3";
            this.grbBC3.Size = new System.Drawing.Size(594, 134);
            this.grbBC3.TabIndex = 34;
            this.grbBC3.TabStop = false;
            // 
            // chk3Date
            // 
            this.chk3Date.AutoSize = true;
            this.chk3Date.Checked = true;
            this.chk3Date.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chk3Date.Location = new System.Drawing.Point(119, 46);
            this.chk3Date.Name = "chk3Date";
            this.chk3Date.Size = new System.Drawing.Size(91, 17);
            this.chk3Date.TabIndex = 129;
            this.chk3Date.Text = "Balance Date";
            this.chk3Date.UseVisualStyleBackColor = true;
            // 
            // lbl3DateFrom
            // 
            this.lbl3DateFrom.Location = new System.Drawing.Point(9, 73);
            this.lbl3DateFrom.Name = "lbl3DateFrom";
            this.lbl3DateFrom.Size = new System.Drawing.Size(105, 13);
            this.lbl3DateFrom.TabIndex = 128;
            this.lbl3DateFrom.Text = "Date From : ";
            this.lbl3DateFrom.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dtp3DateFrom
            // 
            this.dtp3DateFrom.CalendarMonthBackground = System.Drawing.Color.White;
            this.dtp3DateFrom.Location = new System.Drawing.Point(119, 69);
            this.dtp3DateFrom.Name = "dtp3DateFrom";
            this.dtp3DateFrom.Size = new System.Drawing.Size(159, 20);
            this.dtp3DateFrom.TabIndex = 127;
            this.dtp3DateFrom.VisibleChanged += new System.EventHandler(this.dtp3DateFrom_VisibleChanged);
            // 
            // lblSearch3
            // 
            this.lblSearch3.Location = new System.Drawing.Point(11, 22);
            this.lblSearch3.Name = "lblSearch3";
            this.lblSearch3.Size = new System.Drawing.Size(102, 13);
            this.lblSearch3.TabIndex = 126;
            this.lblSearch3.Text = "Search Account : ";
            this.lblSearch3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblSearch3.Visible = false;
            // 
            // btnSearch3
            // 
            this.btnSearch3.Location = new System.Drawing.Point(517, 14);
            this.btnSearch3.Name = "btnSearch3";
            this.btnSearch3.Size = new System.Drawing.Size(62, 29);
            this.btnSearch3.TabIndex = 125;
            this.btnSearch3.Text = "Find";
            this.btnSearch3.UseVisualStyleBackColor = true;
            this.btnSearch3.Click += new System.EventHandler(this.btnSearch3_Click);
            // 
            // txtSearch3
            // 
            this.txtSearch3.BackColor = System.Drawing.SystemColors.HighlightText;
            this.txtSearch3.Location = new System.Drawing.Point(119, 19);
            this.txtSearch3.Name = "txtSearch3";
            this.txtSearch3.Size = new System.Drawing.Size(383, 20);
            this.txtSearch3.TabIndex = 124;
            this.txtSearch3.Visible = false;
            // 
            // btnEndDay
            // 
            this.btnEndDay.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.btnEndDay.Location = new System.Drawing.Point(351, 73);
            this.btnEndDay.Name = "btnEndDay";
            this.btnEndDay.Size = new System.Drawing.Size(100, 29);
            this.btnEndDay.TabIndex = 107;
            this.btnEndDay.Text = "END DAY";
            this.btnEndDay.UseVisualStyleBackColor = false;
            this.btnEndDay.Click += new System.EventHandler(this.btnEndDay_Click);
            // 
            // btnExport3
            // 
            this.btnExport3.BackColor = System.Drawing.Color.Orange;
            this.btnExport3.Location = new System.Drawing.Point(517, 73);
            this.btnExport3.Name = "btnExport3";
            this.btnExport3.Size = new System.Drawing.Size(62, 29);
            this.btnExport3.TabIndex = 104;
            this.btnExport3.Text = "Export";
            this.btnExport3.UseVisualStyleBackColor = false;
            this.btnExport3.Click += new System.EventHandler(this.btnExport3_Click);
            // 
            // lbl3DateTo
            // 
            this.lbl3DateTo.Location = new System.Drawing.Point(8, 99);
            this.lbl3DateTo.Name = "lbl3DateTo";
            this.lbl3DateTo.Size = new System.Drawing.Size(105, 13);
            this.lbl3DateTo.TabIndex = 100;
            this.lbl3DateTo.Text = "To : ";
            this.lbl3DateTo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dtp3DateTo
            // 
            this.dtp3DateTo.CalendarMonthBackground = System.Drawing.Color.White;
            this.dtp3DateTo.Location = new System.Drawing.Point(119, 99);
            this.dtp3DateTo.Name = "dtp3DateTo";
            this.dtp3DateTo.Size = new System.Drawing.Size(159, 20);
            this.dtp3DateTo.TabIndex = 99;
            this.dtp3DateTo.ValueChanged += new System.EventHandler(this.dtp3DateTo_ValueChanged);
            // 
            // lblRecord_BC3
            // 
            this.lblRecord_BC3.AutoSize = true;
            this.lblRecord_BC3.Location = new System.Drawing.Point(3, 143);
            this.lblRecord_BC3.Name = "lblRecord_BC3";
            this.lblRecord_BC3.Size = new System.Drawing.Size(59, 13);
            this.lblRecord_BC3.TabIndex = 33;
            this.lblRecord_BC3.Text = "0 Records.";
            this.lblRecord_BC3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dgvDataSet3
            // 
            this.dgvDataSet3.AllowUserToAddRows = false;
            this.dgvDataSet3.AllowUserToDeleteRows = false;
            this.dgvDataSet3.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDataSet3.Location = new System.Drawing.Point(6, 159);
            this.dgvDataSet3.Name = "dgvDataSet3";
            this.dgvDataSet3.ReadOnly = true;
            this.dgvDataSet3.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvDataSet3.Size = new System.Drawing.Size(597, 122);
            this.dgvDataSet3.TabIndex = 32;
            // 
            // Logo3
            // 
            this.Logo3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Logo3.BackColor = System.Drawing.Color.Transparent;
            this.Logo3.Location = new System.Drawing.Point(606, 6);
            this.Logo3.Name = "Logo3";
            this.Logo3.Size = new System.Drawing.Size(134, 113);
            this.Logo3.TabIndex = 65;
            this.Logo3.TabStop = false;
            // 
            // cbbComAcc
            // 
            this.cbbComAcc.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.cbbComAcc.FormattingEnabled = true;
            this.cbbComAcc.Location = new System.Drawing.Point(141, 6);
            this.cbbComAcc.Name = "cbbComAcc";
            this.cbbComAcc.Size = new System.Drawing.Size(384, 21);
            this.cbbComAcc.TabIndex = 39;
            this.cbbComAcc.SelectedIndexChanged += new System.EventHandler(this.cbbComAcc_SelectedIndexChanged);
            // 
            // lblComAcc
            // 
            this.lblComAcc.Location = new System.Drawing.Point(27, 9);
            this.lblComAcc.Name = "lblComAcc";
            this.lblComAcc.Size = new System.Drawing.Size(108, 13);
            this.lblComAcc.TabIndex = 40;
            this.lblComAcc.Text = "Debit Account : ";
            this.lblComAcc.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // frmPayStatus
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1081, 428);
            this.Controls.Add(this.cbbComAcc);
            this.Controls.Add(this.lblComAcc);
            this.Controls.Add(this.tabControlTable);
            this.Name = "frmPayStatus";
            this.ShowInTaskbar = false;
            this.Text = "Payment Status";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmPayStatus_FormClosed);
            this.Load += new System.EventHandler(this.frmPayStatus_Load);
            this.Resize += new System.EventHandler(this.frmPayStatus_Resize);
            this.tabControlTable.ResumeLayout(false);
            this.tabPageStatus.ResumeLayout(false);
            this.tabPageStatus.PerformLayout();
            this.grbSerch.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Logo1)).EndInit();
            this.grbBC1.ResumeLayout(false);
            this.grbBC1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDataSet1)).EndInit();
            this.tabPageLog.ResumeLayout(false);
            this.tabPageLog.PerformLayout();
            this.grbBC2.ResumeLayout(false);
            this.grbBC2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDataSet2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Logo2)).EndInit();
            this.tabPageBalance.ResumeLayout(false);
            this.tabPageBalance.PerformLayout();
            this.grbBC3.ResumeLayout(false);
            this.grbBC3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDataSet3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Logo3)).EndInit();
            this.ResumeLayout(false);

        }
	}
}
