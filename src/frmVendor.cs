/*
 * Shows a Windows Forms screen for browsing and maintaining vendors, in one of two modes chosen by
 * the static flag frmMain.CompanyAccLevel. When the flag is false, only the lower grid is used,
 * and it lists the company's vendors loaded through blPARTNER. When it is true, the upper grid
 * lists accounts from blCOMACCOUNTUSERID, and the lower grid shows the vendors tied to the account
 * number in column 8 of the selected account row. Add, edit, delete and import open modal dialogs,
 * then reload through gridDisplay, which also restores the account selection and enables the
 * buttons. Each vendor load stores its table as "Table1" in dsSource, which the export and report
 * buttons pass on to frmProgressBar1.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Globalization;

namespace EldaNex
{
    public class frmVendor : Form
    {
        CultureInfo culture = new CultureInfo("en-US");
        /// <summary>
        /// Row index of the most recent selection. It is written from either grid, and after a
        /// dialog or delete it is reused to reselect the same row index in dgvDataSet2.
        /// </summary>
        private int intRowSelect = 0;
        /// <summary>
        /// Column index captured alongside intRowSelect. Only gridDisplayComAcc reads it back, to
        /// restore the current cell in the account grid.
        /// </summary>
        private int intColSelect = 0;
        private IContainer components;
        private Label lblRecord2;
        private DataGridView dgvDataSet2;
        private GroupBox grbSearch;
        private TextBox txtSearch;
        private Label lblSortBy;
        private Label lblWhere;
        private ComboBox selectSort;
        private ComboBox selectSortBy;
        private ComboBox selectScope;
        private ComboBox selectWhere;
        private ComboBox selectType;
        private Button btnSearch;
        private Label lblRecord1;
        private DataGridView dgvDataSet1;
        private Button btnImport;
        private Button btnReport;
        private Button btnExport;
        private Button btnEdit;
        private Button btnAdd;
        private Button btnDel;
        /// <summary>
        /// Holds the most recently loaded vendor table under the name "Table1". The report and
        /// export buttons pass this DataSet to frmProgressBar1 together with that table name, so
        /// nothing can be exported until a vendor load has succeeded.
        /// </summary>
        private DataSet dsSource = new DataSet("DataSetName");
        
        /// <summary>
        /// Keys passed to frmVendorMaster and frmProgressBar2. In account mode they are filled from
        /// the selected account row: Cells[0] or Cells[2] for strKey1, depending on the handler,
        /// and Cells[8] for strKey2. In company mode strKey1 takes the company code and strKey2 is
        /// blank.
        /// </summary>
        String strKey1 = "";
        String strKey2 = "";

        /// <summary>
        /// Binds the three search-option combo boxes from small in-memory tables. It must run after
        /// InitializeComponent, because that call creates the combo boxes. Each table is built with
        /// DataTable.Columns.Add(name), which makes string columns, so a value such as 1 is stored
        /// and later read back through SelectedValue.ToString() as "1".
        /// </summary>
        public frmVendor()
        {
            this.InitializeComponent();

            DataTable dtComboWhere = new DataTable();
            dtComboWhere.Columns.Add("DisplayMember");
            dtComboWhere.Columns.Add("ValueMember");
            dtComboWhere.Columns.Add("AdditionalInfo");
            // selectType supplies the match mode "1" to "4". Its first row is selected once the
            // box is bound, and the vendor queries pass that value as Type.
            dtComboWhere.Rows.Add(new object[] { "Like", 1, "เหมือน" });
            dtComboWhere.Rows.Add(new object[] { "Unlike", 2, "ไม่เหมือน" });
            dtComboWhere.Rows.Add(new object[] { "Similar", 3, "คล้าย" });
            dtComboWhere.Rows.Add(new object[] { "Dissimilar", 4, "ไม่คล้าย" });
            // Items must be cleared before DataSource is set, because a bound ComboBox does not
            // allow its Items collection to be changed directly.
            this.selectType.Items.Clear();
            this.selectType.DataSource = dtComboWhere;
            this.selectType.DisplayMember = "DisplayMember";
            this.selectType.ValueMember = "ValueMember";
            DataTable dtComboType = new DataTable();
            dtComboType.Columns.Add("DisplayMember");
            dtComboType.Columns.Add("ValueMember");
            dtComboType.Columns.Add("AdditionalInfo");
            dtComboType.Clear();
            // selectScope supplies "wide" or "narrow" as the Scope argument of the vendor queries.
            dtComboType.Rows.Add(new object[] { "Wide", "wide", "กว้าง" });
            dtComboType.Rows.Add(new object[] { "Narrow", "narrow", "แคบ" });
            this.selectScope.Items.Clear();
            this.selectScope.DataSource = dtComboType;
            this.selectScope.DisplayMember = "DisplayMember";
            this.selectScope.ValueMember = "ValueMember";
            DataTable dtComboSortBy = new DataTable();
            dtComboSortBy.Columns.Add("DisplayMember");
            dtComboSortBy.Columns.Add("ValueMember");
            dtComboSortBy.Columns.Add("AdditionalInfo");
            // selectSortBy supplies "ASC" or "DESC" as the SortBy argument, applied to the fixed
            // sort column PNcode.
            dtComboSortBy.Rows.Add(new object[] { "Ascending", "ASC", "จากน้อยไปมาก" });
            dtComboSortBy.Rows.Add(new object[] { "Descending", "DESC", "จากมากไปน้อย" });
            this.selectSortBy.Items.Clear();
            this.selectSortBy.DataSource = dtComboSortBy;
            this.selectSortBy.DisplayMember = "DisplayMember";
            this.selectSortBy.ValueMember = "ValueMember";
        }


        /// <summary>
        /// Sets up the layout for the current mode, binds the Where and Sort boxes, then loads the
        /// grids. In company mode it loads vendors and returns. In account mode it loads accounts
        /// first, then loads vendors for the first selected account.
        /// </summary>
        private void frmVendor_Load(object sender, EventArgs e)
        {
            #region-TRUE/FALSE-
            Boolean ACC_TRUE = true;
            Boolean ACC_FALSE = false;
            #endregion

            #region-ACC CustAcc IS FALSE-
            // In company mode the account grid is hidden and the buttons move up to the account
            // label's row. With the designer positions, the buttons move from Y 207 to Y 83,
            // lblRecord2 moves to (660, 101), and dgvDataSet2 moves from Y 242 to Y 117.
            if (frmMain.CompanyAccLevel == ACC_FALSE)
            {
                dgvDataSet1.Visible = false;
                lblRecord1.Visible = false;

                btnAdd.Location = new Point(btnAdd.Location.X, lblRecord1.Location.Y);
                btnEdit.Location = new Point(btnEdit.Location.X, lblRecord1.Location.Y);
                btnDel.Location = new Point(btnDel.Location.X, lblRecord1.Location.Y);
                btnExport.Location = new Point(btnExport.Location.X, lblRecord1.Location.Y);
                btnReport.Location = new Point(btnReport.Location.X, lblRecord1.Location.Y);
                btnImport.Location = new Point(btnImport.Location.X, lblRecord1.Location.Y);

                lblRecord2.Location = new Point(lblRecord1.Location.X, lblRecord1.Location.Y + 18);
                dgvDataSet2.Location = new Point(dgvDataSet1.Location.X, dgvDataSet1.Location.Y + 18);
            }
            #endregion

            // Binds selectWhere and selectSort. The vendor queries below use fixed Field and Sort
            // strings rather than these boxes, so they do not depend on this call.
            SetDataFine();

            #region-ACC Company IS FALSE-
            if (frmMain.CompanyAccLevel == ACC_FALSE)
            {
                gridDisplayVendorCom();
                return;
            }
            #endregion

            #region-ACC Company IS TRUE-
            if (frmMain.CompanyAccLevel == ACC_TRUE)
            {
                // Fills dgvDataSet1 with the accounts the logged-on user may see, using
                // frmMain.CompanyNo and frmMain.LogOnUserNo.
                gridDisplayComAcc(frmMain.CompanyNo);

                String BankAcc = "";

                // Reads the account number from Cells[8] of the first selected row. If the account
                // grid is empty, SelectedCells[0] throws, the catch swallows it, and BankAcc stays
                // blank for the vendor query.
                try
                {
                    int row = dgvDataSet1.SelectedCells[0].RowIndex;
                    int col = dgvDataSet1.SelectedCells[0].ColumnIndex;

                    String txt2 = dgvDataSet1.Rows[row].Cells[0].Value.ToString();
                    BankAcc = dgvDataSet1.Rows[row].Cells[8].Value.ToString();
                }
                catch { }

                gridDisplayVendorComAcc(frmMain.CompanyCode, BankAcc);
                return;
            }
            #endregion
        }

        /// <summary>
        /// On close, sets frmMain.Menu07 to true and increments frmMain.Config by one.
        /// </summary>
        private void frmVendor_FormClosed(object sender, FormClosedEventArgs e)
        {
            frmMain.Menu07 = true;
            frmMain.Config = frmMain.Config + 1;
        }

        private void frmVendor_Resize(object sender, EventArgs e)
        {
            ResizeForm();
        }

        /// <summary>
        /// Stretches both grids to the form width once the form is wider than the search box plus a
        /// 22-pixel margin, and keeps the record labels near the right edge. For example, a
        /// 1024-pixel-wide form passes the 6 + 713 + 22 = 741 test, so both grids become 996 wide
        /// and both labels move to left 943. The vendor grid height fills down to 45 pixels above
        /// the form's bottom edge, so a form height of 768 gives 768 − 242 − 45 = 481.
        /// </summary>
        private void ResizeForm()
        {
            if (this.Width > (grbSearch.Width + grbSearch.Left + 22))
            {
                dgvDataSet1.Width = this.Width - 28;
                dgvDataSet2.Width = this.Width - 28;

                lblRecord1.Left = dgvDataSet1.Width - 53;
                lblRecord2.Left = dgvDataSet2.Width - 53;
            }

            if (this.Height > this.Top)
            {
                dgvDataSet2.Height = this.Height - dgvDataSet2.Top - 45;
            }
        }

        /// <summary>
        /// Find reruns the full reload, which reads the current search text.
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            gridDisplay();
        }

        /// <summary>
        /// Opens frmVendorMaster in ADD mode. The keys come from the company code in company mode,
        /// or from the selected account row in account mode.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            #region-ACC CustAcc IS FALSE-
            if (frmMain.CompanyAccLevel == false)
            {
                strKey1 = frmMain.CompanyCode;
                strKey2 = "";
            }
            #endregion

            #region-ACC CustAcc IS TRUE-
            if (frmMain.CompanyAccLevel == true)
            {
                // Account-level add uses the selected account row: Cells[2] is "Corp. ID" and
                // Cells[8] is "Account No.". With no selection, the dialog is not opened.
                if (dgvDataSet1.SelectedCells.Count == 0) { return; }
                intRowSelect = dgvDataSet1.SelectedCells[0].RowIndex;
                intColSelect = dgvDataSet1.SelectedCells[0].ColumnIndex;

                strKey1 = dgvDataSet1.Rows[intRowSelect].Cells[2].Value.ToString();
                strKey2 = dgvDataSet1.Rows[intRowSelect].Cells[8].Value.ToString();
            }
            #endregion

            // The dialog is modal. Its Status property is read after it closes, and only a true
            // value triggers a reload.
            frmVendorMaster frm = new frmVendorMaster();
            frm.MasterName = "ADD (VENDOR)";
            frm.Key1 = strKey1;
            frm.Key2 = strKey2;
            frm.Action = "ADD";
            frm.ShowDialog();

            if (frm.Status) { gridDisplay(); }

            // Reselects the remembered row in the vendor grid. Column 1 is used because column 0
            // is hidden, and a hidden cell cannot become CurrentCell. If the index is past the
            // last row, the exception is swallowed and no row is selected.
            try
            {
                dgvDataSet2.Refresh();
                dgvDataSet2.CurrentCell = dgvDataSet2[1, intRowSelect];
                dgvDataSet2.Rows[intRowSelect].Selected = true;
                dgvDataSet2.FirstDisplayedCell = dgvDataSet2.CurrentCell;
            }
            catch { }
        }

        /// <summary>
        /// Edits the vendor in the selected row of dgvDataSet2. Column 0, which is hidden, holds
        /// the record key and is passed as Key1, while Key2 is whatever strKey2 last held. With no
        /// selection or a null cell, the exception is swallowed and nothing opens.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            String txt = "";

            try
            {
                intRowSelect = dgvDataSet2.SelectedCells[0].RowIndex;
                intColSelect = dgvDataSet2.SelectedCells[0].ColumnIndex;

                txt = dgvDataSet2.Rows[intRowSelect].Cells[0].Value.ToString();
                String txt2 = dgvDataSet2.Rows[intRowSelect].Cells[1].Value.ToString();

                // A blank key means there is no record to edit, so the dialog is skipped.
                if (txt != "")
                {
                    frmVendorMaster frm = new frmVendorMaster();
                    frm.MasterName = "EDIT (VENDOR)";
                    frm.Key1 = txt;
                    frm.Key2 = strKey2;
                    frm.Action = "EDIT";
                    frm.ShowDialog();

                    if (frm.Status) { gridDisplay(); }

                    // These steps run even when the dialog was cancelled, so the same row is
                    // reselected and scrolled into view.
                    dgvDataSet2.Refresh();
                    dgvDataSet2.CurrentCell = dgvDataSet2[1, intRowSelect];
                    dgvDataSet2.Rows[intRowSelect].Selected = true;
                    dgvDataSet2.FirstDisplayedCell = dgvDataSet2.CurrentCell;
                }
            }
            catch { }
        }

        /// <summary>
        /// Deletes the selected vendor after a Yes/No confirmation that names the vendor code from
        /// column 1. The record key in column 0 is converted with Convert.ToInt64, so a non-numeric
        /// key throws and is swallowed without any message.
        /// </summary>
        private void btnDel_Click(object sender, EventArgs e)
        {
            String txt = "";
            String txt2 = "";

            try
            {
                intRowSelect = dgvDataSet2.SelectedCells[0].RowIndex;
                intColSelect = dgvDataSet2.SelectedCells[0].ColumnIndex;

                txt = dgvDataSet2.Rows[intRowSelect].Cells[0].Value.ToString();
                txt2 = dgvDataSet2.Rows[intRowSelect].Cells[1].Value.ToString();

                if (txt != "")
                {
                    String sMessage = "Delete " + this.Text;
                    String sDescription = "Do you want to delete record Vendor  " + txt2 + " ?";
                    DialogResult result = MessageBox.Show(sDescription, sMessage, MessageBoxButtons.YesNo);

                    if (result == DialogResult.Yes)
                    {
                        Boolean result2 = false;

                        #region-ACC CustAcc IS FALSE-
                        // The delete goes through the business class that matches the mode:
                        // blPARTNER in company mode and blPARTNERAccLevel in account mode. Both
                        // are called with the same record number.
                        if (frmMain.CompanyAccLevel == false)
                        {
                            S1.Business.blPARTNER del = new S1.Business.blPARTNER();
                            result2 = del.DeleteByIxRecNo(Convert.ToInt64(txt));
                        }
                        #endregion

                        #region-ACC CustAcc IS TRUE-
                        if (frmMain.CompanyAccLevel == true)
                        {
                            S1.Business.blPARTNERAccLevel del = new S1.Business.blPARTNERAccLevel();
                            result2 = del.DeleteByIxRecNo(Convert.ToInt64(txt));
                        }
                        #endregion

                        // The success message and reload appear only when the business call
                        // returns true. A false result closes the confirmation with no further
                        // feedback.
                        if (result2)
                        {
                            MessageBox.Show("Vendor Code " + txt2 + " has been deleted.", "DEL", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            gridDisplay();

                            dgvDataSet2.Refresh();
                            // After the delete, the row that was removed shifts the list. If it
                            // was the last row, intRowSelect is now out of range, and the
                            // swallowed exception leaves the grid unselected.
                            dgvDataSet2.CurrentCell = dgvDataSet2[1, intRowSelect];
                            dgvDataSet2.Rows[intRowSelect].Selected = true;
                            dgvDataSet2.FirstDisplayedCell = dgvDataSet2.CurrentCell;
                        }
                    }
                    else
                    {
                    }
                }
            }
            catch { }
        }

        #region-METHOD-
        /// <summary>
        /// Central reload used after every change. It first re-reads and reselects the current
        /// account row, keeping its account number from Cells[8]. It then reloads vendors for the
        /// current mode, and finally sets button states from the vendor row count.
        /// </summary>
        protected void gridDisplay()
        {
            #region-TRUE/FALSE-
            Boolean ACC_TRUE = true;
            Boolean ACC_FALSE = false;
            #endregion
            int row, col;
            String txt2 = "";

            // When the account grid is hidden or empty, SelectedCells[0] throws, and txt2 stays
            // blank.
            try
            {
                row = dgvDataSet1.SelectedCells[0].RowIndex;
                col = dgvDataSet1.SelectedCells[0].ColumnIndex;

                String txt = dgvDataSet1.Rows[row].Cells[0].Value.ToString();
                txt2 = dgvDataSet1.Rows[row].Cells[8].Value.ToString();

                dgvDataSet1.Refresh();
                dgvDataSet1.CurrentCell = dgvDataSet1[col, row];
                dgvDataSet1.Rows[row].Selected = true;
                dgvDataSet1.FirstDisplayedCell = dgvDataSet1.CurrentCell;
            }
            catch { }

            #region-ACC Company IS FALSE-
            if (frmMain.CompanyAccLevel == ACC_FALSE)
            {
                gridDisplayVendorCom();
            }
            #endregion

            #region-ACC Company IS TRUE-
            else if (frmMain.CompanyAccLevel == ACC_TRUE)
            {
                // In account mode a blank account number skips the vendor query, so the vendor
                // grid keeps its previous rows.
                if (txt2 != "")
                {
                    gridDisplayVendorComAcc(frmMain.CompanyCode, txt2);
                }
            }
            #endregion
            // Add stays enabled in both branches. Edit and Del are enabled only while the vendor
            // grid has at least one row.
            if (dgvDataSet2.RowCount > 0)
            {
                btnAdd.Enabled = true;
                btnEdit.Enabled = true;
                btnDel.Enabled = true;
            }
            else
            {
                btnAdd.Enabled = true;
                btnEdit.Enabled = false;
                btnDel.Enabled = false;
            }
        }

        /// <summary>
        /// Binds selectWhere and selectSort to the same four vendor fields in both modes. Each
        /// ValueMember is a field name that also appears in the fixed Field list the vendor queries
        /// pass. Two separate tables are built so that the two boxes keep independent selections;
        /// with one shared table, they would share a CurrencyManager and move together.
        /// </summary>
        public void SetDataFine()
        {
            Boolean ACC_TRUE = true;
            DataTable dtCombo = new DataTable();
            dtCombo.Columns.Add("DisplayMember");
            dtCombo.Columns.Add("ValueMember");
            dtCombo.Columns.Add("AdditionalInfo");
            DataTable dtCombo2 = new DataTable();
            dtCombo2.Columns.Add("DisplayMember");
            dtCombo2.Columns.Add("ValueMember");
            dtCombo2.Columns.Add("AdditionalInfo"); dtCombo.Clear();
            dtCombo2.Clear();

            #region-ACC CustAcc IS FALSE-
            if (frmMain.CompanyAccLevel == false)
            {
                dtCombo.Rows.Add(new object[] { "Vendor Code", "PNcode", "PNcode" });
                dtCombo.Rows.Add(new object[] { "Tax ID", "PNtax", "PNtax" });
                dtCombo.Rows.Add(new object[] { "Vendor Name TH", "PNname_th", "PNname_th" });
                dtCombo.Rows.Add(new object[] { "Vendor Name EN", "PNname_en", "PNname_en" });

                dtCombo2.Rows.Add(new object[] { "Vendor Code", "PNcode", "PNcode" });
                dtCombo2.Rows.Add(new object[] { "Tax ID", "PNtax", "PNtax" });
                dtCombo2.Rows.Add(new object[] { "Vendor Name TH", "PNname_th", "PNname_th" });
                dtCombo2.Rows.Add(new object[] { "Vendor Name EN", "PNname_en", "PNname_en" });
            }
            #endregion

            #region-ACC CustAcc IS TRUE-
            if (frmMain.CompanyAccLevel == ACC_TRUE)
            {
                dtCombo.Rows.Add(new object[] { "Vendor Code", "PNcode", "PNcode" });
                dtCombo.Rows.Add(new object[] { "Tax ID", "PNtax", "PNtax" });
                dtCombo.Rows.Add(new object[] { "Vendor Name TH", "PNname_th", "PNname_th" });
                dtCombo.Rows.Add(new object[] { "Vendor Name EN", "PNname_en", "PNname_en" });

                dtCombo2.Rows.Add(new object[] { "Vendor Code", "PNcode", "PNcode" });
                dtCombo2.Rows.Add(new object[] { "Tax ID", "PNtax", "PNtax" });
                dtCombo2.Rows.Add(new object[] { "Vendor Name TH", "PNname_th", "PNname_th" });
                dtCombo2.Rows.Add(new object[] { "Vendor Name EN", "PNname_en", "PNname_en" });
            }
            #endregion
            this.selectWhere.Items.Clear();
            this.selectWhere.DataSource = dtCombo;
            this.selectWhere.DisplayMember = "DisplayMember";
            this.selectWhere.ValueMember = "ValueMember";
            this.selectSort.Items.Clear();
            this.selectSort.DataSource = dtCombo2;
            this.selectSort.DisplayMember = "DisplayMember";
            this.selectSort.ValueMember = "ValueMember";
        }

        /// <summary>
        /// Loads the account grid from blCOMACCOUNTUSERID.SelectAllRight for the current company
        /// and user. Its intComno parameter is not read; frmMain.CompanyNo is passed instead. The
        /// finally block always updates the count label, so a failed load shows "0 Accounts." from
        /// the empty table created here.
        /// </summary>
        protected void gridDisplayComAcc(long intComno)
        {
            S1.Business.blCOMACCOUNTUSERID gridControl = new S1.Business.blCOMACCOUNTUSERID();

            System.Data.DataTable dtOutPut = new System.Data.DataTable();
            dtOutPut.Clear();

            try
            {
                dtOutPut = gridControl.SelectAllRight(frmMain.CompanyNo, frmMain.LogOnUserNo);
                dgvDataSet1.DataSource = dtOutPut;
                dgvDataSet1.DataMember = dtOutPut.TableName;

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Master " + dtOutPut.TableName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                lblRecord1.Text = dtOutPut.Rows.Count.ToString() + " Accounts.";

                // The layout expects at least 10 columns. It hides columns 0, 1 and 3 to 5, and
                // shows 2 and 6 to 9 with fixed headers and widths. A shorter table throws partway
                // through, and the rest of the styling is skipped without a message.
                try
                {
                    dgvDataSet1.Columns[0].Visible = false;
                    dgvDataSet1.Columns[1].Visible = false;
                    dgvDataSet1.Columns[3].Visible = false;
                    dgvDataSet1.Columns[4].Visible = false;
                    dgvDataSet1.Columns[5].Visible = false;

                    dgvDataSet1.ColumnHeadersDefaultCellStyle.Font = new Font("Microsoft Sans Serif", 9, FontStyle.Bold);
                    dgvDataSet1.ColumnHeadersDefaultCellStyle.ForeColor = Color.White;
                    dgvDataSet1.ColumnHeadersDefaultCellStyle.BackColor = Color.DarkSlateGray;
                    dgvDataSet1.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    dgvDataSet1.Columns[2].HeaderText = "Corp. ID";
                    dgvDataSet1.Columns[6].HeaderText = "Bank";
                    dgvDataSet1.Columns[7].HeaderText = "Branch";
                    dgvDataSet1.Columns[8].HeaderText = "Account No.";
                    dgvDataSet1.Columns[9].HeaderText = "Account Name";

                    dgvDataSet1.Columns[2].Width = 200;
                    dgvDataSet1.Columns[6].Width = 100;
                    dgvDataSet1.Columns[7].Width = 100;
                    dgvDataSet1.Columns[8].Width = 200;
                    dgvDataSet1.Columns[9].Width = 300;
                    dgvDataSet1.Columns[2].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    dgvDataSet1.Columns[6].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    dgvDataSet1.Columns[7].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    dgvDataSet1.Columns[8].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    dgvDataSet1.Columns[9].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    dgvDataSet1.EnableHeadersVisualStyles = false;
                }
                catch { }
                finally
                {
                    //-----LOCATION-----
                    try
                    {
                        // Captures the first selected account row into the shared keys. Here Key1
                        // is taken from Cells[0], whereas btnAdd_Click and btnImport_Click take it
                        // from Cells[2].
                        intRowSelect = dgvDataSet1.SelectedCells[0].RowIndex;
                        intColSelect = dgvDataSet1.SelectedCells[0].ColumnIndex;

                        strKey1 = dgvDataSet1.Rows[intRowSelect].Cells[0].Value.ToString();
                        strKey2 = dgvDataSet1.Rows[intRowSelect].Cells[8].Value.ToString();
                        dgvDataSet1.Refresh();
                        dgvDataSet1.CurrentCell = dgvDataSet1[intColSelect, intRowSelect];
                        dgvDataSet1.Rows[intRowSelect].Selected = true;
                        dgvDataSet1.FirstDisplayedCell = dgvDataSet1.CurrentCell;
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Loads the company's vendors through blPARTNER.SelectAllRight, passing the search text,
        /// the match type, scope and sort direction from the combo boxes, and a fixed field list
        /// and sort column. The SelectedValue reads sit before the try block, so a combo box with
        /// no selection raises a NullReferenceException to the caller instead of showing the error
        /// box.
        /// </summary>
        protected void gridDisplayVendorCom()
        {
            String Where = "";
            String Search = txtSearch.Text;
            //1=like, 2=unlike, 3=similar, 4=dissimilar
            String Type = selectType.SelectedValue.ToString();
            //PNname_th, PNname_en, PNcode, PNtax,..
            String Field = "PNcode, PNname_th, PNname_en, PNtax";
            String Scope = selectScope.SelectedValue.ToString();
            String Sort = "PNcode";
            String SortBy = selectSortBy.SelectedValue.ToString();
            S1.Business.blPARTNER gridControl = new S1.Business.blPARTNER();
            System.Data.DataTable dtOutPut = new System.Data.DataTable();
            dtOutPut.Clear();

            try
            {
                String CompanyCode = frmMain.CompanyCode;
                long CompanyNo = frmMain.CompanyNo;
                long UserNo = frmMain.LogOnUserNo;

                // Both branches pass the same arguments, so an empty search text reaches the
                // business layer unchanged.
                if (Search == "")
                {
                    dtOutPut = gridControl.SelectAllRight(CompanyNo, UserNo, false, Where, Search, Type, Field, Scope, Sort, SortBy);
                }
                else
                {
                    dtOutPut = gridControl.SelectAllRight(CompanyNo, UserNo, false, Where, Search, Type, Field, Scope, Sort, SortBy);
                }

                dgvDataSet2.DataSource = dtOutPut;
                dgvDataSet2.DataMember = dtOutPut.TableName;

                //ADD TABLE TO DATASET
                DataTable dtAdd = dtOutPut;
                dtAdd.TableName = "Table1";

                if (dsSource.Tables.Contains("Table1"))
                {
                    dsSource.Tables.Remove("Table1");
                }

                this.dsSource.Tables.Add(dtAdd);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Master " + dtOutPut.TableName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // The count comes from dtOutPut, so it stays at zero when the query throws.
                lblRecord2.Text = dtOutPut.Rows.Count.ToString() + " Vendors.";

                try
                {
                    // Columns 0 and 7 to 11 are hidden, and 1 to 6 are shown. Column 0 still holds
                    // the record key that the edit and delete handlers read.
                    dgvDataSet2.Columns[0].Visible = false;
                    dgvDataSet2.Columns[7].Visible = false;
                    dgvDataSet2.Columns[8].Visible = false;
                    dgvDataSet2.Columns[9].Visible = false;
                    dgvDataSet2.Columns[10].Visible = false;
                    dgvDataSet2.Columns[11].Visible = false;

                    dgvDataSet2.ColumnHeadersDefaultCellStyle.Font = new Font("Microsoft Sans Serif", 9, FontStyle.Bold);
                    dgvDataSet2.ColumnHeadersDefaultCellStyle.ForeColor = Color.White;
                    dgvDataSet2.ColumnHeadersDefaultCellStyle.BackColor = Color.DarkSlateGray;
                    dgvDataSet2.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    dgvDataSet2.Columns[1].HeaderText = "Vendor Code";
                    dgvDataSet2.Columns[2].HeaderText = "Vendor Name (TH)";
                    dgvDataSet2.Columns[3].HeaderText = "Vendor Name (EN)";
                    dgvDataSet2.Columns[4].HeaderText = "Tax ID";
                    dgvDataSet2.Columns[5].HeaderText = "Tax Type";
                    dgvDataSet2.Columns[6].HeaderText = "Pay Type";

                    dgvDataSet2.Columns[1].Width = 150;
                    dgvDataSet2.Columns[2].Width = 350;
                    dgvDataSet2.Columns[3].Width = 350;
                    dgvDataSet2.Columns[4].Width = 100;
                    dgvDataSet2.Columns[5].Width = 60;
                    dgvDataSet2.Columns[6].Width = 50;
                    dgvDataSet2.Columns[1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    dgvDataSet2.Columns[2].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    dgvDataSet2.Columns[3].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    dgvDataSet2.Columns[4].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    dgvDataSet2.Columns[5].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    dgvDataSet2.Columns[6].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    dgvDataSet2.EnableHeadersVisualStyles = false;

                }
                catch { }
            }
        }

        /// <summary>
        /// Loads vendors for the account number in ComAcc through blPARTNERAccLevel. The ComCode
        /// parameter is not read inside. An empty search text lists every vendor of that account
        /// through SelectCorpIDAcc; otherwise SelectAllRight applies the search options as in
        /// gridDisplayVendorCom.
        /// </summary>
        protected void gridDisplayVendorComAcc(String ComCode, String ComAcc)
        {
            String Where = "";
            String Search = txtSearch.Text;
            //1=like, 2=unlike, 3=similar, 4=dissimilar
            String Type = selectType.SelectedValue.ToString();
            //PNname_th, PNname_en, PNcode, PNtax,..
            String Field = "PNcode, PNname_th, PNname_en, PNtax";
            String Scope = selectScope.SelectedValue.ToString();
            String Sort = "PNcode";
            String SortBy = selectSortBy.SelectedValue.ToString();
            S1.Business.blPARTNERAccLevel gridControl = new S1.Business.blPARTNERAccLevel();
            System.Data.DataTable dtOutPut = new System.Data.DataTable();
            dtOutPut.Clear();

            try
            {
                String CompanyCode = frmMain.CompanyCode;
                long CompanyNo = frmMain.CompanyNo;
                long UserNo = frmMain.LogOnUserNo;

                if (Search == "")
                {
                    dtOutPut = gridControl.SelectCorpIDAcc(CompanyNo, UserNo, ComAcc);
                }
                else
                {
                    dtOutPut = gridControl.SelectAllRight(CompanyNo, UserNo, ComAcc, false, Where, Search, Type, Field, Scope, Sort, SortBy);
                }
                // Like gridDisplayVendorCom, the same table is bound to the grid and stored as
                // "Table1" for export.
                dgvDataSet2.DataSource = dtOutPut;
                dgvDataSet2.DataMember = dtOutPut.TableName;

                //ADD TABLE TO DATASET
                DataTable dtAdd = dtOutPut;
                dtAdd.TableName = "Table1";

                if (dsSource.Tables.Contains("Table1"))
                {
                    dsSource.Tables.Remove("Table1");
                }

                this.dsSource.Tables.Add(dtAdd);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Master " + dtOutPut.TableName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                lblRecord2.Text = dtOutPut.Rows.Count.ToString() + " Vendors.";

                try
                {
                    // This result carries more trailing columns, so 0 and 7 to 15 are hidden,
                    // leaving the same visible columns 1 to 6.
                    dgvDataSet2.Columns[0].Visible = false;
                    dgvDataSet2.Columns[7].Visible = false;
                    dgvDataSet2.Columns[8].Visible = false;
                    dgvDataSet2.Columns[9].Visible = false;
                    dgvDataSet2.Columns[10].Visible = false;
                    dgvDataSet2.Columns[11].Visible = false;
                    dgvDataSet2.Columns[12].Visible = false;
                    dgvDataSet2.Columns[13].Visible = false;
                    dgvDataSet2.Columns[14].Visible = false;
                    dgvDataSet2.Columns[15].Visible = false;

                    dgvDataSet2.ColumnHeadersDefaultCellStyle.Font = new Font("Microsoft Sans Serif", 9, FontStyle.Bold);
                    dgvDataSet2.ColumnHeadersDefaultCellStyle.ForeColor = Color.White;
                    dgvDataSet2.ColumnHeadersDefaultCellStyle.BackColor = Color.DarkSlateGray;
                    dgvDataSet2.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    dgvDataSet2.Columns[1].HeaderText = "Vendor Code";
                    dgvDataSet2.Columns[2].HeaderText = "Vendor Name (TH)";
                    dgvDataSet2.Columns[3].HeaderText = "Vendor Name (EN)";
                    dgvDataSet2.Columns[4].HeaderText = "Tax ID";
                    dgvDataSet2.Columns[5].HeaderText = "Tax Type";
                    dgvDataSet2.Columns[6].HeaderText = "Pay Type";

                    dgvDataSet2.Columns[1].Width = 150;
                    dgvDataSet2.Columns[2].Width = 350;
                    dgvDataSet2.Columns[3].Width = 350;
                    dgvDataSet2.Columns[4].Width = 100;
                    dgvDataSet2.Columns[5].Width = 60;
                    dgvDataSet2.Columns[6].Width = 50;
                    dgvDataSet2.Columns[1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    dgvDataSet2.Columns[2].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    dgvDataSet2.Columns[3].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    dgvDataSet2.Columns[4].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    dgvDataSet2.Columns[5].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    dgvDataSet2.Columns[6].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    dgvDataSet2.EnableHeadersVisualStyles = false;
                }
                catch { }
            }
        }
        #endregion

        private void dgvDataSet1_SelectionChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Reads a vendor file chosen by the user through frmProgressBar2, then reloads the grids.
        /// In account mode it first captures the selected account's Corp. ID and account number. If
        /// no account is selected, that step throws, and the outer catch ends the handler before
        /// the file dialog opens.
        /// </summary>
        private void btnImport_Click(object sender, EventArgs e)
        {
            try
            {
                #region-ACC CustAcc IS TRUE-
                if (frmMain.CompanyAccLevel == true)
                {
                    intRowSelect = dgvDataSet1.SelectedCells[0].RowIndex;
                    intColSelect = dgvDataSet1.SelectedCells[0].ColumnIndex;

                    strKey1 = dgvDataSet1.Rows[intRowSelect].Cells[2].Value.ToString();
                    strKey2 = dgvDataSet1.Rows[intRowSelect].Cells[8].Value.ToString();
                }
                #endregion

                using (OpenFileDialog fDialog = new OpenFileDialog())
                {
                    fDialog.InitialDirectory = ConfigXML.strInput_Folder;
                    fDialog.Title = "Select File";
                    fDialog.Filter = "All Files|*.*|Excel File (*.xls)|*.xls|CSV File (*.csv)|*.csv|TEXT File (*.txt)|*.txt";
                    // FilterIndex is 1-based, so 1 selects the first entry, "All Files".
                    fDialog.FilterIndex = 1;
                    fDialog.Multiselect = false;
                    fDialog.ShowReadOnly = false;

                    if (fDialog.ShowDialog() == DialogResult.OK)
                    {
                        try
                        {
                            String strFileName = fDialog.FileName.ToString();
                            String strFileName2 = fDialog.FileName.ToString();

                            try
                            {
                                if (!File.Exists(strFileName) && !File.Exists(strFileName2))
                                {
                                    strFileName2 = Path.GetFullPath(strFileName2);

                                    if (!File.Exists(strFileName2))
                                    {
                                        MessageBox.Show("Please give in the path to the data file."
                                        , "Warning", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    }
                                }
                                else
                                {
                                    // The progress form receives the source file,
                                    // ConfigXML.strInput_Encode as the read encoding, and keys
                                    // that match the mode. The grids are reloaded after it closes,
                                    // whatever it reports.
                                    using (frmProgressBar2 bar = new frmProgressBar2())
                                    {
                                        bar.Extension = "VENDOR";
                                        bar.Action = "READFILE";
                                        bar.bolRead = true;
                                        bar.strReadEncode = ConfigXML.strInput_Encode;
                                        bar.strSourceFile = strFileName;
                                        #region-ACC CustAcc IS FALSE-
                                        if (frmMain.CompanyAccLevel == false)
                                        {
                                            bar.Key1 = frmMain.CompanyCode;
                                            bar.Key2 = "";
                                        }
                                        #endregion
                                        #region-ACC CustAcc IS TRUE-
                                        if (frmMain.CompanyAccLevel == true)
                                        {
                                            bar.Key1 = strKey1;
                                            bar.Key2 = strKey2;
                                        }
                                        #endregion
                                        bar.ShowDialog();

                                        gridDisplay();
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message, "Input File", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Pressing Enter, character code 13, in the search box runs the same reload as the Find
        /// button.
        /// </summary>
        private void txtSearch_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 13)
            {
                gridDisplay();
            }
        }

        /// <summary>
        /// Clicking an account row stores its keys and reloads that account's vendors. If reading
        /// the row fails, the previous strKey2 is still used for the reload.
        /// </summary>
        private void dgvDataSet1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                intRowSelect = dgvDataSet1.SelectedCells[0].RowIndex;
                intColSelect = dgvDataSet1.SelectedCells[0].ColumnIndex;

                strKey1 = dgvDataSet1.Rows[intRowSelect].Cells[0].Value.ToString();
                strKey2 = dgvDataSet1.Rows[intRowSelect].Cells[8].Value.ToString();
            }
            catch { }

            gridDisplayVendorComAcc(frmMain.CompanyCode, strKey2);
        }

        /// <summary>
        /// Double-clicking a vendor cell behaves like the EDIT button.
        /// </summary>
        private void dgvDataSet2_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            btnEdit_Click(sender, e);
        }

        #region-REPORT-
        /// <summary>
        /// Writes dsSource's "Table1" to a file the user chooses, through frmProgressBar1 with
        /// Action "WRITE-XLS-webui". The dialog opens in ConfigXML.strOutput_Folder.
        /// </summary>
        private void btnReport_Click(object sender, EventArgs e)
        {
            String webUI = "webui";

            //FOLDER
            SaveFileDialog objSFD = new SaveFileDialog();
            objSFD.Title = "Save File";
            objSFD.Filter = "Excel File (*.xls)|*.xls|All Files|*.*";
            objSFD.InitialDirectory = ConfigXML.strOutput_Folder;

            if (objSFD.ShowDialog() == DialogResult.OK)
            {
                String txtFileName = objSFD.FileName;
                FileInfo strInfoW = new FileInfo(txtFileName);

                if (txtFileName != "")
                {
                    new frmProgressBar1 { Action = "WRITE-XLS-webui", Status = false, strFileName = txtFileName, strExcelFx = webUI, dsSource = dsSource, strTableName = "Table1" }.ShowDialog();
                }
                else
                {
                    MessageBox.Show("Please select file"
                        , "Save File", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }
        #endregion

        /// <summary>
        /// Draws a 1-based row number centred in each row header. The header width only grows, to
        /// the measured text width plus 40 pixels. For example, if "100" measures 21 pixels, the
        /// header becomes at least 61 wide, and later rows with shorter numbers do not shrink it.
        /// </summary>
        private void dgvDataSet1_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            DataGridView objGrid = sender as DataGridView;
            String rowNumber = (e.RowIndex + 1).ToString();
            StringFormat centerFormat = new StringFormat
            {
                Alignment = StringAlignment.Center,
                LineAlignment = StringAlignment.Center
            };
            Size size = TextRenderer.MeasureText(rowNumber, this.Font);

            if (objGrid.RowHeadersWidth < size.Width + 40)
            {
                objGrid.RowHeadersWidth = size.Width + 40;
            }

            Rectangle headerBounds = new Rectangle(e.RowBounds.Left, e.RowBounds.Top, objGrid.RowHeadersWidth, e.RowBounds.Height);
            e.Graphics.DrawString(rowNumber, this.Font, SystemBrushes.ControlText, headerBounds, centerFormat);
        }

        /// <summary>
        /// Same row numbering as the account grid, applied to the vendor grid.
        /// </summary>
        private void dgvDataSet2_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            DataGridView objGrid = sender as DataGridView;
            String rowNumber = (e.RowIndex + 1).ToString();
            StringFormat centerFormat = new StringFormat
            {
                Alignment = StringAlignment.Center,
                LineAlignment = StringAlignment.Center
            };
            Size size = TextRenderer.MeasureText(rowNumber, this.Font);

            if (objGrid.RowHeadersWidth < size.Width + 40)
            {
                objGrid.RowHeadersWidth = size.Width + 40;
            }

            Rectangle headerBounds = new Rectangle(e.RowBounds.Left, e.RowBounds.Top, objGrid.RowHeadersWidth, e.RowBounds.Height);
            e.Graphics.DrawString(rowNumber, this.Font, SystemBrushes.ControlText, headerBounds, centerFormat);
        }

        /// <summary>
        /// After each binding, colours a vendor row red when column 6 ("Pay Type") is blank after
        /// trimming, and black otherwise. It also bolds column 8. A DBNull cell converts to an
        /// empty string and so turns red, while a null Value would throw from ToString.
        /// </summary>
        private void dgvDataSet2_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            int intRow = dgvDataSet2.Rows.Count;
            for (int i = 0; i < intRow; i++)
            {
                String txt = dgvDataSet2.Rows[i].Cells[0].Value.ToString();
                String txt2 = dgvDataSet2.Rows[i].Cells[6].Value.ToString();

                if (txt2.Trim() != "")
                {
                    dgvDataSet2.Rows[i].DefaultCellStyle.ForeColor = Color.Black;
                }
                else
                {
                    dgvDataSet2.Rows[i].DefaultCellStyle.ForeColor = Color.Red;
                }

                dgvDataSet2.Rows[i].Cells[8].Style.Font = new Font("Microsoft Sans Serif", 8, FontStyle.Bold);
            }
        }

        /// <summary>
        /// Exports dsSource's "Table1" through frmProgressBar1 with Action "WRITE-XLSx" and
        /// strExcelFx "office". Unlike the report, no initial folder is set.
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e)
        {
            String officeXLS = "office";

            //FOLDER
            SaveFileDialog objSFD = new SaveFileDialog();
            objSFD.Title = "Save File";
            objSFD.Filter = "Excel File (*.xlsx)|*.xlsx|All Files|*.*";

            if (objSFD.ShowDialog() == DialogResult.OK)
            {
                String txtFileName = objSFD.FileName;
                FileInfo strInfoW = new FileInfo(txtFileName);

                if (txtFileName != "")
                {
                    frmProgressBar1 frm = new frmProgressBar1();
                    frm.Action = "WRITE-XLSx";
                    frm.Status = false;
                    frm.strFileName = txtFileName;
                    frm.strExcelFx = officeXLS;
                    frm.dsSource = dsSource;
                    frm.strTableName = "Table1";
                    frm.ShowDialog();

                    if (frm.Status) { return; }
                }
                else
                {
                    MessageBox.Show("Please select file"
                        , "Save File", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

        #region-CONTROL-
        /// <summary>
        /// Disposes the components container, when one was created, before the base form cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Builds the layout: the search box at the top, the account grid at Y 99, the button row
        /// at Y 207 and the vendor grid at Y 242, with both grids read-only and set to cell
        /// selection. Every search combo box is created invisible, so only the text box and Find
        /// button show, while the hidden boxes still supply their selected values to the queries.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblRecord2 = new System.Windows.Forms.Label();
            this.dgvDataSet2 = new System.Windows.Forms.DataGridView();
            this.grbSearch = new System.Windows.Forms.GroupBox();
            this.txtSearch = new System.Windows.Forms.TextBox();
            this.lblSortBy = new System.Windows.Forms.Label();
            this.lblWhere = new System.Windows.Forms.Label();
            this.selectSort = new System.Windows.Forms.ComboBox();
            this.selectSortBy = new System.Windows.Forms.ComboBox();
            this.selectScope = new System.Windows.Forms.ComboBox();
            this.selectWhere = new System.Windows.Forms.ComboBox();
            this.selectType = new System.Windows.Forms.ComboBox();
            this.btnSearch = new System.Windows.Forms.Button();
            this.lblRecord1 = new System.Windows.Forms.Label();
            this.dgvDataSet1 = new System.Windows.Forms.DataGridView();
            this.btnImport = new System.Windows.Forms.Button();
            this.btnReport = new System.Windows.Forms.Button();
            this.btnExport = new System.Windows.Forms.Button();
            this.btnEdit = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnDel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDataSet2)).BeginInit();
            this.grbSearch.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDataSet1)).BeginInit();
            this.SuspendLayout();
            // 
            // lblRecord2
            // 
            this.lblRecord2.AutoSize = true;
            this.lblRecord2.Location = new System.Drawing.Point(660, 226);
            this.lblRecord2.Name = "lblRecord2";
            this.lblRecord2.Size = new System.Drawing.Size(59, 13);
            this.lblRecord2.TabIndex = 25;
            this.lblRecord2.Text = "0 Records.";
            this.lblRecord2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dgvDataSet2
            // 
            this.dgvDataSet2.AllowUserToAddRows = false;
            this.dgvDataSet2.AllowUserToDeleteRows = false;
            this.dgvDataSet2.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDataSet2.Location = new System.Drawing.Point(6, 242);
            this.dgvDataSet2.Name = "dgvDataSet2";
            this.dgvDataSet2.ReadOnly = true;
            this.dgvDataSet2.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvDataSet2.Size = new System.Drawing.Size(715, 354);
            this.dgvDataSet2.TabIndex = 20;
            this.dgvDataSet2.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvDataSet2_CellDoubleClick);
            this.dgvDataSet2.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dgvDataSet2_DataBindingComplete);
            this.dgvDataSet2.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.dgvDataSet2_RowPostPaint);
            // 
            // grbSearch
            // 
            this.grbSearch.Controls.Add(this.txtSearch);
            this.grbSearch.Controls.Add(this.lblSortBy);
            this.grbSearch.Controls.Add(this.lblWhere);
            this.grbSearch.Controls.Add(this.selectSort);
            this.grbSearch.Controls.Add(this.selectSortBy);
            this.grbSearch.Controls.Add(this.selectScope);
            this.grbSearch.Controls.Add(this.selectWhere);
            this.grbSearch.Controls.Add(this.selectType);
            this.grbSearch.Controls.Add(this.btnSearch);
            this.grbSearch.Location = new System.Drawing.Point(6, 12);
            this.grbSearch.Name = "grbSearch";
            this.grbSearch.Size = new System.Drawing.Size(713, 68);
            this.grbSearch.TabIndex = 24;
            this.grbSearch.TabStop = false;
            this.grbSearch.Text = "Search";
            // 
            // txtSearch
            // 
            this.txtSearch.BackColor = System.Drawing.SystemColors.HighlightText;
            this.txtSearch.Location = new System.Drawing.Point(16, 27);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Size = new System.Drawing.Size(607, 20);
            this.txtSearch.TabIndex = 4;
            this.txtSearch.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSearch_KeyPress);
            // 
            // lblSortBy
            // 
            this.lblSortBy.Location = new System.Drawing.Point(70, 17);
            this.lblSortBy.Name = "lblSortBy";
            this.lblSortBy.Size = new System.Drawing.Size(49, 13);
            this.lblSortBy.TabIndex = 8;
            this.lblSortBy.Text = "Sort by : ";
            this.lblSortBy.Visible = false;
            // 
            // lblWhere
            // 
            this.lblWhere.Location = new System.Drawing.Point(13, 22);
            this.lblWhere.Name = "lblWhere";
            this.lblWhere.Size = new System.Drawing.Size(48, 13);
            this.lblWhere.TabIndex = 7;
            this.lblWhere.Text = "Where : ";
            this.lblWhere.Visible = false;
            // 
            // selectSort
            // 
            this.selectSort.FormattingEnabled = true;
            this.selectSort.Location = new System.Drawing.Point(122, 14);
            this.selectSort.Name = "selectSort";
            this.selectSort.Size = new System.Drawing.Size(248, 21);
            this.selectSort.TabIndex = 5;
            this.selectSort.Visible = false;
            // 
            // selectSortBy
            // 
            this.selectSortBy.FormattingEnabled = true;
            this.selectSortBy.Location = new System.Drawing.Point(376, 14);
            this.selectSortBy.Name = "selectSortBy";
            this.selectSortBy.Size = new System.Drawing.Size(121, 21);
            this.selectSortBy.TabIndex = 6;
            this.selectSortBy.Visible = false;
            // 
            // selectScope
            // 
            this.selectScope.FormattingEnabled = true;
            this.selectScope.Location = new System.Drawing.Point(446, 19);
            this.selectScope.Name = "selectScope";
            this.selectScope.Size = new System.Drawing.Size(121, 21);
            this.selectScope.TabIndex = 3;
            this.selectScope.Visible = false;
            // 
            // selectWhere
            // 
            this.selectWhere.FormattingEnabled = true;
            this.selectWhere.Location = new System.Drawing.Point(65, 19);
            this.selectWhere.Name = "selectWhere";
            this.selectWhere.Size = new System.Drawing.Size(248, 21);
            this.selectWhere.TabIndex = 1;
            this.selectWhere.Visible = false;
            // 
            // selectType
            // 
            this.selectType.FormattingEnabled = true;
            this.selectType.Location = new System.Drawing.Point(319, 19);
            this.selectType.Name = "selectType";
            this.selectType.Size = new System.Drawing.Size(121, 21);
            this.selectType.TabIndex = 2;
            this.selectType.Visible = false;
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(638, 22);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(62, 29);
            this.btnSearch.TabIndex = 0;
            this.btnSearch.Text = "Find";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // lblRecord1
            // 
            this.lblRecord1.AutoSize = true;
            this.lblRecord1.Location = new System.Drawing.Point(660, 83);
            this.lblRecord1.Name = "lblRecord1";
            this.lblRecord1.Size = new System.Drawing.Size(59, 13);
            this.lblRecord1.TabIndex = 27;
            this.lblRecord1.Text = "0 Records.";
            this.lblRecord1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dgvDataSet1
            // 
            this.dgvDataSet1.AllowUserToAddRows = false;
            this.dgvDataSet1.AllowUserToDeleteRows = false;
            this.dgvDataSet1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDataSet1.Location = new System.Drawing.Point(6, 99);
            this.dgvDataSet1.Name = "dgvDataSet1";
            this.dgvDataSet1.ReadOnly = true;
            this.dgvDataSet1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvDataSet1.Size = new System.Drawing.Size(715, 102);
            this.dgvDataSet1.TabIndex = 26;
            this.dgvDataSet1.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvDataSet1_CellClick);
            this.dgvDataSet1.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.dgvDataSet1_RowPostPaint);
            // 
            // btnImport
            // 
            this.btnImport.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.btnImport.Location = new System.Drawing.Point(414, 207);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(62, 29);
            this.btnImport.TabIndex = 113;
            this.btnImport.Text = "Import";
            this.btnImport.UseVisualStyleBackColor = false;
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // btnReport
            // 
            this.btnReport.BackColor = System.Drawing.Color.Orange;
            this.btnReport.Location = new System.Drawing.Point(346, 207);
            this.btnReport.Name = "btnReport";
            this.btnReport.Size = new System.Drawing.Size(62, 29);
            this.btnReport.TabIndex = 112;
            this.btnReport.Text = "Report";
            this.btnReport.UseVisualStyleBackColor = false;
            this.btnReport.Click += new System.EventHandler(this.btnReport_Click);
            // 
            // btnExport
            // 
            this.btnExport.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.btnExport.Location = new System.Drawing.Point(278, 207);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(62, 29);
            this.btnExport.TabIndex = 111;
            this.btnExport.Text = "Export";
            this.btnExport.UseVisualStyleBackColor = false;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.Location = new System.Drawing.Point(75, 207);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(62, 29);
            this.btnEdit.TabIndex = 109;
            this.btnEdit.Text = "EDIT";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(7, 207);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(62, 29);
            this.btnAdd.TabIndex = 108;
            this.btnAdd.Text = "ADD";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnDel
            // 
            this.btnDel.Location = new System.Drawing.Point(143, 207);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(62, 29);
            this.btnDel.TabIndex = 110;
            this.btnDel.Text = "DEL";
            this.btnDel.UseVisualStyleBackColor = true;
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // frmVendor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(735, 552);
            this.Controls.Add(this.btnImport);
            this.Controls.Add(this.btnReport);
            this.Controls.Add(this.btnExport);
            this.Controls.Add(this.btnEdit);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnDel);
            this.Controls.Add(this.lblRecord1);
            this.Controls.Add(this.dgvDataSet1);
            this.Controls.Add(this.lblRecord2);
            this.Controls.Add(this.dgvDataSet2);
            this.Controls.Add(this.grbSearch);
            this.Name = "frmVendor";
            this.ShowInTaskbar = false;
            this.Text = "Vendor";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmVendor_FormClosed);
            this.Load += new System.EventHandler(this.frmVendor_Load);
            this.Resize += new System.EventHandler(this.frmVendor_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.dgvDataSet2)).EndInit();
            this.grbSearch.ResumeLayout(false);
            this.grbSearch.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDataSet1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
