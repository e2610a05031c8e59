/*
 * Shows a vendor search dialog: a keyword goes to the partner business layer, the rows fill a
 * read-only grid, and the picked row is handed back through public fields. The constructor binds
 * the match type, scope and sort combos; Load binds the field combos and runs a first query before
 * any keyword is typed. The static frmMain.CompanyAccLevel flag picks which business class is
 * queried, with Key2 as the account value in access-level mode. Cell clicks copy cells 0 and 1 of
 * the selected row into strKey and strValue; OK, or double-clicking a row with a non-empty key,
 * sets Status true and closes.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Drawing;

namespace EldaNex
{
    public partial class frmVendorSel : Form
    {
        /// <summary>
        /// Row and column of the first selected cell, rewritten on every click, double-click and
        /// search; only the row is used to read the key and value cells.
        /// </summary>
        private int intRowSelect = 0;
        private int intColSelect = 0;
        /// <summary>
        /// Starts false and is set only by OK (true), Cancel (false) and a double-click on a row
        /// with a non-empty key (true), each right before Close, so closing the window any other
        /// way leaves it false.
        /// </summary>
        public Boolean Status = false;
        private string _Key1;
        private string _Key2;
        private string _Key3;
        private string _Action;
        private string _MasterName;

        /// <summary>
        /// Key1 and Key2 are forwarded to gridDisplayVendorComAcc in access-level mode, where Key2
        /// becomes the account value sent to the business layer; gridDisplay skips that query when
        /// Key2 is an empty string, but a null Key2 still runs it.
        /// </summary>
        public string Key1
        {
            get { return _Key1; }
            set { _Key1 = value; }
        }
        public string Key2
        {
            get { return _Key2; }
            set { _Key2 = value; }
        }
        public string Key3
        {
            get { return _Key3; }
            set { _Key3 = value; }
        }
        public string Action
        {
            get { return _Action; }
            set { _Action = value; }
        }
        public string MasterName
        {
            get { return _MasterName; }
            set { _MasterName = value; }
        }

        System.Globalization.CultureInfo culture = new System.Globalization.CultureInfo("en-US");
        System.Data.DataSet dsSource = new DataSet("DataSetName");
        /// <summary>
        /// Hold cell 0 and cell 1 of the selected row as text; every read first resets both to
        /// empty strings, so a failed read leaves them empty rather than holding the previous row.
        /// </summary>
        public string strKey = "";
        public string strValue = "";

        /// <summary>
        /// Builds three small tables whose ValueMember column supplies the strings later read
        /// through SelectedValue.ToString(); the columns are added without a type, so they hold
        /// strings and the match type values 1 to 4 come back as "1" to "4". For example, choosing
        /// Descending would send "DESC" as the sort direction.
        /// </summary>
        public frmVendorSel()
        {
            InitializeComponent();

            DataTable dt = new DataTable();
            dt.Columns.Add("DisplayMember");
            dt.Columns.Add("ValueMember");
            dt.Columns.Add("AdditionalInfo");
            dt.Rows.Add("Like", 1, "เหมือน");
            dt.Rows.Add("Unlike", 2, "ไม่เหมือน");
            dt.Rows.Add("Similar", 3, "คล้าย");
            dt.Rows.Add("Dissimilar", 4, "ไม่คล้าย");

            // The designer hides this combo and the scope and sort combos, so the user cannot
            // change them on the form; the queries still read their selected values, so they must
            // be bound here before Load runs.
            selectType.Items.Clear();
            selectType.DataSource = dt;
            selectType.DisplayMember = "DisplayMember";
            selectType.ValueMember = "ValueMember";

            DataTable dtScope = new DataTable();
            dtScope.Columns.Add("DisplayMember");
            dtScope.Columns.Add("ValueMember");
            dtScope.Columns.Add("AdditionalInfo");
            dtScope.Clear();
            dtScope.Rows.Add("Wide", "wide", "กว้าง");
            dtScope.Rows.Add("Narrow", "narrow", "แคบ");

            selectScope.Items.Clear();
            selectScope.DataSource = dtScope;
            selectScope.DisplayMember = "DisplayMember";
            selectScope.ValueMember = "ValueMember";

            DataTable dtSortBy = new DataTable();
            dtSortBy.Columns.Add("DisplayMember");
            dtSortBy.Columns.Add("ValueMember");
            dtSortBy.Columns.Add("AdditionalInfo");
            dtSortBy.Rows.Add("Ascending","ASC", "จากน้อยไปมาก");
            dtSortBy.Rows.Add("Descending", "DESC", "จากมากไปน้อย");

            selectSortBy.Items.Clear();
            selectSortBy.DataSource = dtSortBy;
            selectSortBy.DisplayMember = "DisplayMember";
            selectSortBy.ValueMember = "ValueMember";
        }

        /// <summary>
        /// Binds the field combos first, then runs the initial query directly instead of through
        /// gridDisplay, so in access-level mode an empty Key2 is not skipped here, btnOK is left as
        /// designed and strKey and strValue are not filled until a cell is clicked.
        /// </summary>
        private void frmVendorSel_Load(object sender, EventArgs e)
        {
            SetDataFine();

            Boolean CompanyAccLevel = frmMain.CompanyAccLevel;
            if (CompanyAccLevel == false)
            {
                //ดูได้เฉพาะ partner company หลัก
                gridDisplayVendorCom();
            }
            else if (CompanyAccLevel == true)
            {
                //ดูได้เฉพาะ partner company บริษัทมหาชน
                gridDisplayVendorComAcc(Key1, Key2);
            }

        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Status = false;
            this.Close();
        }

        /// <summary>
        /// Sets Status true even when no row has been picked, in which case strKey and strValue may
        /// still be empty strings.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            Status = true;
            this.Close();
        }

        /// <summary>
        /// Fills the where and sort field combos with the same four entries whose values are
        /// partner column names such as PNcode; both CompanyAccLevel branches add identical rows,
        /// so the flag does not change the lists. Each call creates new tables and rebinds,
        /// replacing any earlier lists.
        /// </summary>
        public void SetDataFine()
        {
            System.Data.DataTable dt = new DataTable();
            dt.Columns.Add("DisplayMember");
            dt.Columns.Add("ValueMember");
            dt.Columns.Add("AdditionalInfo");

            System.Data.DataTable dtSort = new DataTable();
            dtSort.Columns.Add("DisplayMember");
            dtSort.Columns.Add("ValueMember");
            dtSort.Columns.Add("AdditionalInfo");

            dt.Clear();
            dtSort.Clear();


            Boolean CompanyAccLevel = frmMain.CompanyAccLevel;
            if (CompanyAccLevel == false)
            {
                //ดูได้เฉพาะ partner company หลัก
                dt.Rows.Add("Vendor Code", "PNcode", "PNcode");
                dt.Rows.Add("Tax ID", "PNtax", "PNtax");
                dt.Rows.Add("Vendor Name TH", "PNname_th", "PNname_th");
                dt.Rows.Add("Vendor Name EN", "PNname_en", "PNname_en");

                dtSort.Rows.Add("Vendor Code", "PNcode", "PNcode");
                dtSort.Rows.Add("Tax ID", "PNtax", "PNtax");
                dtSort.Rows.Add("Vendor Name TH", "PNname_th", "PNname_th");
                dtSort.Rows.Add("Vendor Name EN", "PNname_en", "PNname_en");
            }
            else if (CompanyAccLevel == true)
            {
                //ดูได้เฉพาะ partner company บริษัทมหาชน
                dt.Rows.Add("Vendor Code", "PNcode", "PNcode");
                dt.Rows.Add("Tax ID", "PNtax", "PNtax");
                dt.Rows.Add("Vendor Name TH", "PNname_th", "PNname_th");
                dt.Rows.Add("Vendor Name EN", "PNname_en", "PNname_en");

                dtSort.Rows.Add("Vendor Code", "PNcode", "PNcode");
                dtSort.Rows.Add("Tax ID", "PNtax", "PNtax");
                dtSort.Rows.Add("Vendor Name TH", "PNname_th", "PNname_th");
                dtSort.Rows.Add("Vendor Name EN", "PNname_en", "PNname_en");
            }

            selectWhere.Items.Clear();
            selectWhere.DataSource = dt;
            selectWhere.DisplayMember = "DisplayMember";
            selectWhere.ValueMember = "ValueMember";

            
            selectSort.Items.Clear();
            selectSort.DataSource = dtSort;
            selectSort.DisplayMember = "DisplayMember";
            selectSort.ValueMember = "ValueMember";
        }

        /// <summary>
        /// Reruns the search for the Find button and the Enter key, choosing the query by
        /// CompanyAccLevel the same way Load does, except that access-level mode skips the query
        /// when Key2 is exactly an empty string and keeps the previous grid contents.
        /// </summary>
        protected void gridDisplay()
        {
            Boolean CompanyAccLevel = frmMain.CompanyAccLevel;
            if (CompanyAccLevel == false)
            {
                //ดูได้เฉพาะ partner company หลัก
                gridDisplayVendorCom();
            }
            else if (CompanyAccLevel == true)
            {
                //ดูได้เฉพาะ partner company บริษัทมหาชน
                if (Key2 != "")
                {
                    gridDisplayVendorComAcc(Key1, Key2);
                }
            }


            // Both branches enable btnOK, so it ends enabled whether the query returned rows or
            // not.
            if (dgvDataSet.RowCount > 0)
            {
                btnOK.Enabled = true;
            }
            else
            {
                btnOK.Enabled = true;
            }

            // Reads the new selection so strKey and strValue follow the refreshed grid; when no
            // cell is selected, SelectedCells[0] throws and the empty catch leaves both as empty
            // strings.
            strKey = "";
            strValue = "";
            try
            {
                intRowSelect = dgvDataSet.SelectedCells[0].RowIndex;
                intColSelect = dgvDataSet.SelectedCells[0].ColumnIndex;
                strKey = dgvDataSet.Rows[intRowSelect].Cells[0].Value.ToString();
                strValue = dgvDataSet.Rows[intRowSelect].Cells[1].Value.ToString();
                if (strKey != "")
                {
                }
            }
            catch { }
        }

        /// <summary>
        /// Sends the company and user numbers from frmMain, the typed keyword, the match type,
        /// scope and direction from the combos, a fixed list of four search fields and the fixed
        /// sort field PNcode to blPARTNER.SelectAllRight, then binds the returned table and lays
        /// out the grid.
        /// </summary>
        protected void gridDisplayVendorCom()
        {
            string strKeyword = "";
            string ptnKeyword = txtSearch.Text;
            // These reads sit outside the try, so a combo with no selected value throws a
            // NullReferenceException to the caller instead of reaching the message box.
            string ptnKeytype = selectType.SelectedValue.ToString();
            string ptnKeyFieldF = "PNcode, PNname_th, PNname_en, PNtax";
            string ptnKeyscope = selectScope.SelectedValue.ToString();
            string strSortField = "PNcode";
            string strSortBy = selectSortBy.SelectedValue.ToString();

            S1.Business.blPARTNER objMas = new S1.Business.blPARTNER();
            System.Data.DataTable dTable = new DataTable();
            dTable.Clear();

            try
            {
                string CompanyCode = frmMain.CompanyCode;
                long CompanyNo = frmMain.CompanyNo;
                long UserNo = frmMain.LogOnUserNo;

                // Both branches make the same call, so an empty keyword reaches SelectAllRight as
                // it is.
                if (ptnKeyword == "")
                {
                    dTable = objMas.SelectAllRight(CompanyNo, UserNo, false, strKeyword, ptnKeyword, ptnKeytype, ptnKeyFieldF, ptnKeyscope, strSortField, strSortBy);
                }
                else
                {
                    dTable = objMas.SelectAllRight(CompanyNo, UserNo, false, strKeyword, ptnKeyword, ptnKeytype, ptnKeyFieldF, ptnKeyscope, strSortField, strSortBy);
                }

                dgvDataSet.DataSource = dTable;
                dgvDataSet.DataMember = dTable.TableName;
            }
            catch (Exception ex)
            {

                // If the query throws, dTable is still the empty table created above, so the grid
                // keeps its previous binding and the label in finally reports 0 Vendors.
                MessageBox.Show(ex.Message, "Master " + dTable.TableName, MessageBoxButtons.OK, MessageBoxIcon.Hand);

            }
            finally
            {
                // Runs after success or failure; for example, a 25-row result shows "25 Vendors.".
                // The layout below indexes columns 0 to 11, so it expects at least 12 columns:
                // column 0, which strKey reads, is hidden, and column 1, which strValue reads, is
                // shown as Vendor Code. With fewer columns, the first missing index throws and the
                // empty catch skips every later layout step, including the header styling.
                lblRecord.Text = dTable.Rows.Count.ToString() + " Vendors.";
                try
                {
                    dgvDataSet.Columns[0].Visible = false;
                    dgvDataSet.Columns[7].Visible = false;
                    dgvDataSet.Columns[8].Visible = false;
                    dgvDataSet.Columns[9].Visible = false;
                    dgvDataSet.Columns[10].Visible = false;
                    dgvDataSet.Columns[11].Visible = false;

                    dgvDataSet.ColumnHeadersDefaultCellStyle.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold);
                    dgvDataSet.ColumnHeadersDefaultCellStyle.ForeColor = Color.White;
                    dgvDataSet.ColumnHeadersDefaultCellStyle.BackColor = Color.DarkSlateGray;
                    dgvDataSet.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

                    dgvDataSet.Columns[1].HeaderText = "Vendor Code";
                    dgvDataSet.Columns[2].HeaderText = "Vendor Name (TH)";
                    dgvDataSet.Columns[3].HeaderText = "Vendor Name (EN)";
                    dgvDataSet.Columns[4].HeaderText = "Tax ID";
                    dgvDataSet.Columns[5].HeaderText = "Tax Type";
                    dgvDataSet.Columns[6].HeaderText = "Pay Type";

                    dgvDataSet.Columns[1].Width = 150;
                    dgvDataSet.Columns[2].Width = 350;
                    dgvDataSet.Columns[3].Width = 350;
                    dgvDataSet.Columns[4].Width = 100;
                    dgvDataSet.Columns[5].Width = 60;
                    dgvDataSet.Columns[1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    dgvDataSet.Columns[2].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    dgvDataSet.Columns[3].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    dgvDataSet.Columns[4].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    dgvDataSet.Columns[5].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    dgvDataSet.Columns[6].Width = 50;
                    dgvDataSet.Columns[6].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;


                    dgvDataSet.EnableHeadersVisualStyles = false;
                }
                catch { }
            }
        }

        /// <summary>
        /// Same flow as gridDisplayVendorCom against blPARTNERAccLevel with ComAcc as the account
        /// value: with no keyword it calls SelectCorpIDAcc, which takes only the company, user and
        /// account and none of the search, scope or sort values; with a keyword it calls
        /// SelectAllRight with ComAcc inserted after the user number.
        /// </summary>
        protected void gridDisplayVendorComAcc(string ComCode, string ComAcc)
        {
            string strKeyword = "";
            string ptnKeyword = txtSearch.Text;
            string ptnKeytype = selectType.SelectedValue.ToString();
            string ptnKeyFieldF = "PNcode, PNname_th, PNname_en, PNtax";
            string ptnKeyscope = selectScope.SelectedValue.ToString();
            string strSortField = "PNcode";
            string strSortBy = selectSortBy.SelectedValue.ToString();

            S1.Business.blPARTNERAccLevel objMas = new S1.Business.blPARTNERAccLevel();
            System.Data.DataTable dTable = new DataTable();
            dTable.Clear();

            try
            {
                string CompanyCode = frmMain.CompanyCode;
                long CompanyNo = frmMain.CompanyNo;
                long UserNo = frmMain.LogOnUserNo;

                if (ptnKeyword == "")
                {
                    dTable = objMas.SelectCorpIDAcc(CompanyNo, UserNo, ComAcc);
                }
                else
                {
                    dTable = objMas.SelectAllRight(CompanyNo, UserNo, ComAcc, false, strKeyword, ptnKeyword, ptnKeytype, ptnKeyFieldF, ptnKeyscope, strSortField, strSortBy);
                }

                dgvDataSet.DataSource = dTable;
                dgvDataSet.DataMember = dTable.TableName;
            }
            catch (Exception ex)
            {

                MessageBox.Show(ex.Message, "Master " + dTable.TableName, MessageBoxButtons.OK, MessageBoxIcon.Hand);

            }
            finally
            {
                // The layout hides columns 7 to 15 as well as 0, so it expects at least 16
                // columns; the header texts, widths and alignments match the non-access-level
                // grid.
                lblRecord.Text = dTable.Rows.Count.ToString() + " Vendors.";
                try 
	            {	        
                    dgvDataSet.Columns[0].Visible = false;
                    dgvDataSet.Columns[7].Visible = false;
                    dgvDataSet.Columns[8].Visible = false;
                    dgvDataSet.Columns[9].Visible = false;
                    dgvDataSet.Columns[10].Visible = false;
                    dgvDataSet.Columns[11].Visible = false;
                    dgvDataSet.Columns[12].Visible = false;
                    dgvDataSet.Columns[13].Visible = false;
                    dgvDataSet.Columns[14].Visible = false;
                    dgvDataSet.Columns[15].Visible = false;

                    dgvDataSet.ColumnHeadersDefaultCellStyle.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold);
                    dgvDataSet.ColumnHeadersDefaultCellStyle.ForeColor = Color.White;
                    dgvDataSet.ColumnHeadersDefaultCellStyle.BackColor = Color.DarkSlateGray;
                    dgvDataSet.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

                    dgvDataSet.Columns[1].HeaderText = "Vendor Code";
                    dgvDataSet.Columns[2].HeaderText = "Vendor Name (TH)";
                    dgvDataSet.Columns[3].HeaderText = "Vendor Name (EN)";
                    dgvDataSet.Columns[4].HeaderText = "Tax ID";
                    dgvDataSet.Columns[5].HeaderText = "Tax Type";
                    dgvDataSet.Columns[6].HeaderText = "Pay Type";

                    dgvDataSet.Columns[1].Width = 150;
                    dgvDataSet.Columns[2].Width = 350;
                    dgvDataSet.Columns[3].Width = 350;
                    dgvDataSet.Columns[4].Width = 100;
                    dgvDataSet.Columns[5].Width = 60;
                    dgvDataSet.Columns[1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    dgvDataSet.Columns[2].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    dgvDataSet.Columns[3].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    dgvDataSet.Columns[4].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    dgvDataSet.Columns[5].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    dgvDataSet.Columns[6].Width = 50;
                    dgvDataSet.Columns[6].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

                    
                    dgvDataSet.EnableHeadersVisualStyles = false;
		        }
                catch {}
	        }
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            gridDisplay();
        }

        /// <summary>
        /// Character 13 is the carriage return sent by Enter, so pressing Enter in the keyword box
        /// runs the same search as Find.
        /// </summary>
        private void txtSearch_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)13)
            { btnSearch_Click(sender, e); }
        }

        /// <summary>
        /// Takes the row from the first selected cell rather than from e, copies cells 0 and 1, and
        /// closes with Status true only when the key text is non-empty; a null cell value or an
        /// empty selection throws into the empty catch, and the form stays open with empty strings.
        /// </summary>
        private void dgvDataSet_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            strKey = "";
            strValue = "";

            try
            {
                intRowSelect = dgvDataSet.SelectedCells[0].RowIndex;
                intColSelect = dgvDataSet.SelectedCells[0].ColumnIndex;
                strKey = dgvDataSet.Rows[intRowSelect].Cells[0].Value.ToString();
                strValue = dgvDataSet.Rows[intRowSelect].Cells[1].Value.ToString();

                if (strKey != "")
                {
                    Status = true;
                    this.Close();
                }
            }
            catch { }
        }

        /// <summary>
        /// Same read as the double-click handler but never closes, so a single click only updates
        /// strKey and strValue for a later OK.
        /// </summary>
        private void dgvDataSet_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            strKey = "";
            strValue = "";

            try
            {
                intRowSelect = dgvDataSet.SelectedCells[0].RowIndex;
                intColSelect = dgvDataSet.SelectedCells[0].ColumnIndex;
                strKey = dgvDataSet.Rows[intRowSelect].Cells[0].Value.ToString();
                strValue = dgvDataSet.Rows[intRowSelect].Cells[1].Value.ToString();
                if (strKey != "")
                {

                }
            }
            catch { }
        }
    }
}
