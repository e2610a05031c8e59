/*
 * A single window lists, searches and maintains several kinds of master records, and the caller
 * picks which kind by setting MasterName before the form is shown. On load that name becomes the
 * window title. Every handler then switches on the title to choose the business-layer class, the
 * field lists, the grid layout and the add or edit dialog. The constructor fills the operator,
 * scope and sort-direction combo boxes, which are the same for every table. Load then fills the
 * per-table field combos, and gridDisplay runs the query and formats the grid. Add, edit and
 * delete open modal dialogs or call delete methods, re-query when something changed, and try to
 * reselect the cell that was current before.
 */
namespace EldaNex
{
    #region Using
    using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Data;
	using System.Windows.Forms;

	using System.Globalization;
	using System.IO;
	using System.Threading;

	using S1.Business;

	using System.Drawing.Printing;
	#endregion
	
	/// <summary>
	/// Summary description for frmMaster.
	/// </summary>
	public class frmMaster : System.Windows.Forms.Form
	{
        #region Property
        /// <summary>
        /// Set from the company dialog's own Teminate flag after a company-profile edit. When it is
        /// true after an edit, this window closes itself. Nothing in this class sets it back to
        /// false.
        /// </summary>
        public bool Teminate = false;

        /// <summary>
        /// Backing field for MasterName; frmMaster_Load copies it into the window title.
        /// </summary>
        private string _MasterName;

        /// <summary>
        /// Must be set before the form loads. Every switch in this class compares the title against
        /// exact names such as "COMPANY PROFILES" or "BANK". With a name that matches no case, the
        /// field combos are bound to empty tables, no query runs, and only the Add button is
        /// enabled, with no add case to run.
        /// </summary>
        public string MasterName
        {
            get { return _MasterName; }
            set { _MasterName = value; }
        }
        #endregion

        private System.Globalization.CultureInfo culture = new System.Globalization.CultureInfo("en-US");

        private DataSet dsSource = new DataSet("DataSetName");

        /// <summary>
        /// Cell values of the selected row, captured by btnEdit_Click. Column 0 is the record key
        /// handed to the edit dialogs. Column 1 is compared with the logged-on user name for the
        /// USER-ID table.
        /// </summary>
        string strKey1 = "";
        /// <summary>
        /// btnAssign_Click declares locals with these same names, so it does not touch these
        /// fields.
        /// </summary>
        string strKey2 = "";

        /// <summary>
        /// Row and column of the first selected cell, saved before an add or edit dialog opens.
        /// After the grid is re-queried they are used to restore the current cell and scroll
        /// position.
        /// </summary>
        int intRowSelect = 0;
        /// <summary>
        /// If the re-queried grid is narrower or shorter than these indexes allow, the restore
        /// throws and the surrounding empty catch drops it.
        /// </summary>
        int intColSelect = 0;
        
		private System.Windows.Forms.DataGridView dgvDataSet;

        private System.Windows.Forms.TextBox txtSearch;

        private System.Windows.Forms.GroupBox grbSearch;

        private System.Windows.Forms.Button btnSearch;

        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnEdit;
        private System.Windows.Forms.Button btnDel;
        private System.Windows.Forms.ComboBox selectSort;
        private System.Windows.Forms.ComboBox selectSortBy;
        private System.Windows.Forms.ComboBox selectScope;
        private System.Windows.Forms.ComboBox selectWhere;
        private System.Windows.Forms.ComboBox selectType;
        private System.Windows.Forms.Label lblSortBy;
        private System.Windows.Forms.Label lblWhere;
        private System.Windows.Forms.Button btnAssign;
        private System.Windows.Forms.Button btnImport;

        private System.Windows.Forms.Label lblRecord;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// InitializeComponent must run first, because the combo boxes filled below are created
		/// there.
		/// </summary>
		public frmMaster()
		{
			InitializeComponent();

            // Operator

            DataTable dtTypeSearch = new DataTable();

            // Columns added by name only get the string type, so the integer values in the
            // operator rows below are stored as text. Choosing "Similar", for example, gives
            // SelectedValue "3". AdditionalInfo is not bound to any control in this class.
            dtTypeSearch.Columns.Add("DisplayMember");
            dtTypeSearch.Columns.Add("ValueMember");
            dtTypeSearch.Columns.Add("AdditionalInfo");

            // The operator values 1 to 4 reach the business layer as strType in every grid query,
            // via selectType.SelectedValue.ToString().
            dtTypeSearch.Rows.Add(new object[] { "Like", 1, "เหมือน" });
            dtTypeSearch.Rows.Add(new object[] { "Unlike", 2, "ไม่เหมือน" });
            dtTypeSearch.Rows.Add(new object[] { "Similar", 3, "คล้าย" });
            dtTypeSearch.Rows.Add(new object[] { "Dissimilar", 4, "ไม่คล้าย" });

            // The grid methods call SelectedValue.ToString() on this box and the other two outside
            // their try blocks. Each box therefore needs a selected row whenever gridDisplay runs.
            selectType.Items.Clear();
            selectType.DataSource = dtTypeSearch;
            selectType.DisplayMember = "DisplayMember";
            // With ValueMember set, SelectedValue returns that column's value rather than the
            // display text.
            selectType.ValueMember = "ValueMember";

            // Scope

            DataTable dtScope = new DataTable();

            dtScope.Columns.Add("DisplayMember");
            dtScope.Columns.Add("ValueMember");
            dtScope.Columns.Add("AdditionalInfo");

            dtScope.Clear();
            // The lowercase strings "wide" and "narrow" are passed through unchanged as strScope.
            dtScope.Rows.Add(new object[] { "Wide", "wide", "กว้าง" });
            dtScope.Rows.Add(new object[] { "Narrow", "narrow", "แคบ" });

            selectScope.Items.Clear();
            selectScope.DataSource = dtScope;
            selectScope.DisplayMember = "DisplayMember";
            selectScope.ValueMember = "ValueMember";

            // Order By

            DataTable dtSortBy = new DataTable();

            dtSortBy.Columns.Add("DisplayMember");
            dtSortBy.Columns.Add("ValueMember");
            dtSortBy.Columns.Add("AdditionalInfo");
            
            // "ASC" or "DESC" becomes strSortBy and is paired with the sort field from selectSort.
            // For example, Company Name with Descending sends "COMname" and "DESC".
            dtSortBy.Rows.Add(new object[] { "Ascending", "ASC", "จากน้อยไปมาก" });
            dtSortBy.Rows.Add(new object[] { "Descending", "DESC", "จากมากไปน้อย" });

            selectSortBy.Items.Clear();
            selectSortBy.DataSource = dtSortBy;
            selectSortBy.DisplayMember = "DisplayMember";
            selectSortBy.ValueMember = "ValueMember";
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// components is only non-null when the designer has created a container, so the
				// null check keeps Dispose from throwing.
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
            this.dgvDataSet = new System.Windows.Forms.DataGridView();
            this.txtSearch = new System.Windows.Forms.TextBox();
            this.grbSearch = new System.Windows.Forms.GroupBox();
            this.lblSortBy = new System.Windows.Forms.Label();
            this.lblWhere = new System.Windows.Forms.Label();
            this.selectSort = new System.Windows.Forms.ComboBox();
            this.selectSortBy = new System.Windows.Forms.ComboBox();
            this.selectScope = new System.Windows.Forms.ComboBox();
            this.selectWhere = new System.Windows.Forms.ComboBox();
            this.selectType = new System.Windows.Forms.ComboBox();
            this.btnSearch = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnEdit = new System.Windows.Forms.Button();
            this.btnDel = new System.Windows.Forms.Button();
            this.btnAssign = new System.Windows.Forms.Button();
            this.btnImport = new System.Windows.Forms.Button();
            this.lblRecord = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDataSet)).BeginInit();
            this.grbSearch.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvDataSet
            // 
            this.dgvDataSet.AllowUserToAddRows = false;
            this.dgvDataSet.AllowUserToDeleteRows = false;
            this.dgvDataSet.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDataSet.Location = new System.Drawing.Point(13, 203);
            this.dgvDataSet.Name = "dgvDataSet";
            this.dgvDataSet.ReadOnly = true;
            this.dgvDataSet.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvDataSet.Size = new System.Drawing.Size(715, 354);
            this.dgvDataSet.TabIndex = 5;
            this.dgvDataSet.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.dgvDataSet_RowPostPaint);
            // 
            // txtSearch
            // 
            this.txtSearch.BackColor = System.Drawing.SystemColors.HighlightText;
            this.txtSearch.Location = new System.Drawing.Point(16, 53);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Size = new System.Drawing.Size(626, 20);
            this.txtSearch.TabIndex = 4;
            this.txtSearch.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSearch_KeyPress);
            // 
            // grbSearch
            // 
            this.grbSearch.Controls.Add(this.lblSortBy);
            this.grbSearch.Controls.Add(this.lblWhere);
            this.grbSearch.Controls.Add(this.selectSort);
            this.grbSearch.Controls.Add(this.selectSortBy);
            this.grbSearch.Controls.Add(this.selectScope);
            this.grbSearch.Controls.Add(this.selectWhere);
            this.grbSearch.Controls.Add(this.selectType);
            this.grbSearch.Controls.Add(this.btnSearch);
            this.grbSearch.Controls.Add(this.txtSearch);
            this.grbSearch.Location = new System.Drawing.Point(12, 11);
            this.grbSearch.Name = "grbSearch";
            this.grbSearch.Size = new System.Drawing.Size(716, 128);
            this.grbSearch.TabIndex = 16;
            this.grbSearch.TabStop = false;
            this.grbSearch.Text = "Search";
            // 
            // lblSortBy
            // 
            this.lblSortBy.Location = new System.Drawing.Point(13, 91);
            this.lblSortBy.Name = "lblSortBy";
            this.lblSortBy.Size = new System.Drawing.Size(49, 13);
            this.lblSortBy.TabIndex = 8;
            this.lblSortBy.Text = "Sort by : ";
            // 
            // lblWhere
            // 
            this.lblWhere.Location = new System.Drawing.Point(13, 22);
            this.lblWhere.Name = "lblWhere";
            this.lblWhere.Size = new System.Drawing.Size(48, 13);
            this.lblWhere.TabIndex = 7;
            this.lblWhere.Text = "Where : ";
            // 
            // selectSort
            // 
            this.selectSort.FormattingEnabled = true;
            this.selectSort.Location = new System.Drawing.Point(65, 88);
            this.selectSort.Name = "selectSort";
            this.selectSort.Size = new System.Drawing.Size(248, 21);
            this.selectSort.TabIndex = 5;
            // 
            // selectSortBy
            // 
            this.selectSortBy.FormattingEnabled = true;
            this.selectSortBy.Location = new System.Drawing.Point(319, 88);
            this.selectSortBy.Name = "selectSortBy";
            this.selectSortBy.Size = new System.Drawing.Size(121, 21);
            this.selectSortBy.TabIndex = 6;
            // 
            // selectScope
            // 
            this.selectScope.FormattingEnabled = true;
            this.selectScope.Location = new System.Drawing.Point(446, 19);
            this.selectScope.Name = "selectScope";
            this.selectScope.Size = new System.Drawing.Size(121, 21);
            this.selectScope.TabIndex = 3;
            // 
            // selectWhere
            // 
            this.selectWhere.FormattingEnabled = true;
            this.selectWhere.Location = new System.Drawing.Point(65, 19);
            this.selectWhere.Name = "selectWhere";
            this.selectWhere.Size = new System.Drawing.Size(248, 21);
            this.selectWhere.TabIndex = 1;
            // 
            // selectType
            // 
            this.selectType.FormattingEnabled = true;
            this.selectType.Location = new System.Drawing.Point(319, 19);
            this.selectType.Name = "selectType";
            this.selectType.Size = new System.Drawing.Size(121, 21);
            this.selectType.TabIndex = 2;
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(648, 48);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(62, 29);
            this.btnSearch.TabIndex = 0;
            this.btnSearch.Text = "Find";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(19, 158);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(62, 29);
            this.btnAdd.TabIndex = 7;
            this.btnAdd.Text = "ADD";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.Location = new System.Drawing.Point(87, 158);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(62, 29);
            this.btnEdit.TabIndex = 8;
            this.btnEdit.Text = "EDIT";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnDel
            // 
            this.btnDel.Location = new System.Drawing.Point(155, 158);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(62, 29);
            this.btnDel.TabIndex = 9;
            this.btnDel.Text = "DEL";
            this.btnDel.UseVisualStyleBackColor = true;
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // btnAssign
            // 
            this.btnAssign.Location = new System.Drawing.Point(331, 158);
            this.btnAssign.Name = "btnAssign";
            this.btnAssign.Size = new System.Drawing.Size(82, 29);
            this.btnAssign.TabIndex = 10;
            this.btnAssign.Text = "ASSIGNED";
            this.btnAssign.UseVisualStyleBackColor = true;
            this.btnAssign.Click += new System.EventHandler(this.btnAssign_Click);
            // 
            // btnImport
            // 
            this.btnImport.Location = new System.Drawing.Point(419, 158);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(82, 29);
            this.btnImport.TabIndex = 11;
            this.btnImport.Text = "IMPORT";
            this.btnImport.UseVisualStyleBackColor = true;
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // lblRecord
            // 
            this.lblRecord.AutoSize = true;
            this.lblRecord.Location = new System.Drawing.Point(668, 187);
            this.lblRecord.Name = "lblRecord";
            this.lblRecord.Size = new System.Drawing.Size(59, 13);
            this.lblRecord.TabIndex = 19;
            this.lblRecord.Text = "0 Records.";
            this.lblRecord.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // frmMaster
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(739, 570);
            this.Controls.Add(this.lblRecord);
            this.Controls.Add(this.btnImport);
            this.Controls.Add(this.btnAssign);
            this.Controls.Add(this.btnDel);
            this.Controls.Add(this.btnEdit);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.dgvDataSet);
            this.Controls.Add(this.grbSearch);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmMaster";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Master";
            this.Load += new System.EventHandler(this.frmMaster_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvDataSet)).EndInit();
            this.grbSearch.ResumeLayout(false);
            this.grbSearch.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

        /// <summary>
        /// Runs once, after the caller has set MasterName. It fixes the title, chooses which
        /// optional buttons show, fills the field combos and loads the first page of data.
        /// </summary>
        private void frmMaster_Load(object sender, System.EventArgs e)
        {
            // Every later switch reads Text, not MasterName. Changing the title after load would
            // therefore change which branch each handler takes.
            this.Text = _MasterName;

            // Assign is shown only for company profiles, company accounts and user IDs. Import is
            // hidden in every branch. BANK has no case of its own here and takes the default,
            // which hides both buttons.
            switch (this.Text)
            {
                case "COMPANY PROFILES":
                    btnAssign.Visible = true;
                    btnImport.Visible = false;
                    break;
                case "COMPANY ACCOUNT":
                    btnAssign.Visible = true;
                    btnImport.Visible = false;
                    break;
                case "USER-ID":
                    btnAssign.Visible = true;
                    btnImport.Visible = false;
                    break;
                case "PRODUCTS":
                    btnAssign.Visible = false;
                    btnImport.Visible = false;
                    break;
                case "LOCATIONS":
                    btnAssign.Visible = false;
                    btnImport.Visible = false;
                    break;
                case "EXCHANGE DOCS":
                    btnAssign.Visible = false;
                    btnImport.Visible = false;
                    break;
                default:
                    btnAssign.Visible = false;
                    btnImport.Visible = false;
                    break;
            }

            // DataMaster has to bind selectSort before gridDisplay runs, because most grid methods
            // read selectSort.SelectedValue as their sort field.
            DataMaster(this.Text);

            gridDisplay();
        }

        /// <summary>
        /// Public so that the field lists can be rebound for another table name. It builds two
        /// three-column lookup tables: one for the searchable fields (selectWhere) and one for the
        /// displayed or sortable fields (selectSort). ValueMember holds the column expression sent
        /// to the query, which can be table-qualified, such as "[COM_ACCOUNT].BankCode" for the
        /// joined account query. With a name that matches no case, both combos end up bound to
        /// empty tables.
        /// </summary>
        public void DataMaster(string strTableName)
        {
            DataTable dtFindData = new DataTable();

            dtFindData.Columns.Add("DisplayMember");
            dtFindData.Columns.Add("ValueMember");
            dtFindData.Columns.Add("AdditionalInfo");

            DataTable dtShowData = new DataTable();

            dtShowData.Columns.Add("DisplayMember");
            dtShowData.Columns.Add("ValueMember");
            dtShowData.Columns.Add("AdditionalInfo");

            dtFindData.Clear();
            dtShowData.Clear();

            switch (strTableName)
            {
                case "COMPANY PROFILES":

                    dtFindData.Rows.Add(new object[] { "Company Code", "COMcode", "COMcode" });
                    dtFindData.Rows.Add(new object[] { "Short Name", "COMshtName", "COMshtName" });
                    dtFindData.Rows.Add(new object[] { "Company Name", "COMname", "COMname" });

                    dtShowData.Rows.Add(new object[] { "Company Code", "COMcode", "COMcode" });
                    dtShowData.Rows.Add(new object[] { "Short Name", "COMshtName", "COMshtName" });
                    dtShowData.Rows.Add(new object[] { "Company Name", "COMname", "COMname" });

                    break;
                // The account sort list starts with RecNo, but gridDisplayCOMPANYACC uses a fixed
                // sort expression. Choosing an item here does not change that query's order; only
                // the direction box does.
                case "COMPANY ACCOUNT":

                    dtFindData.Rows.Add(new object[] { "Company Code", "[COMPANY].COMcode", "[COMPANY].COMcode" });
                    dtFindData.Rows.Add(new object[] { "Bank Code", "[COM_ACCOUNT].BankCode", "[COM_ACCOUNT].BankCode" });
                    dtFindData.Rows.Add(new object[] { "Branch Code", "[COM_ACCOUNT].BranchCode", "[COM_ACCOUNT].BranchCode" });
                    dtFindData.Rows.Add(new object[] { "Account No.", "[COM_ACCOUNT].AccountNo", "[COM_ACCOUNT].AccountNo" });

                    dtShowData.Rows.Add(new object[] { "RecNo", "[COM_ACCOUNT].RecNo", "[COM_ACCOUNT].RecNo" });
                    dtShowData.Rows.Add(new object[] { "Company Code", "[COMPANY].COMcode", "[COMPANY].COMcode" });
                    dtShowData.Rows.Add(new object[] { "Bank Code", "[COM_ACCOUNT].BankCode", "[COM_ACCOUNT].BankCode" });
                    dtShowData.Rows.Add(new object[] { "Branch Code", "[COM_ACCOUNT].BranchCode", "[COM_ACCOUNT].BranchCode" });
                    dtShowData.Rows.Add(new object[] { "Account No.", "[COM_ACCOUNT].AccountNo", "[COM_ACCOUNT].AccountNo" });
  
                    break;
                case "USER-ID":

                    // For users the searchable and sortable lists hold the same four columns.
                    // LogOnName is also the value the edit and delete handlers protect for the
                    // logged-on user.
                    dtFindData.Rows.Add(new object[] { "User-ID", "LogOnName", "LogOnName" });
                    dtFindData.Rows.Add(new object[] { "First Name", "FirstName", "FirstName" });
                    dtFindData.Rows.Add(new object[] { "Last Name TH", "LastName", "LastName" });
                    dtFindData.Rows.Add(new object[] { "Domain User-ID", "DomainUserID", "DomainUserID" });

                    dtShowData.Rows.Add(new object[] { "User-ID", "LogOnName", "LogOnName" });
                    dtShowData.Rows.Add(new object[] { "First Name", "FirstName", "FirstName" });
                    dtShowData.Rows.Add(new object[] { "Last Name TH", "LastName", "LastName" });
                    dtShowData.Rows.Add(new object[] { "Domain UserID", "DomainUserID", "DomainUserID" });

                    break;
                // BANK gets field lists here even though frmMaster_Load has no BANK case. That
                // only affects button visibility, which falls to the default.
                case "BANK":

                    dtFindData.Rows.Add(new object[] { "Bank Code", "BANK_Code", "BANK_Code" });
                    dtFindData.Rows.Add(new object[] { "Bank Name TH", "BANK_ThaiName", "BANK_ThaiName" });
                    dtFindData.Rows.Add(new object[] { "Bank Name EN", "BANK_EngName", "BANK_EngName" });
                    
                    dtShowData.Rows.Add(new object[] { "Bank Code", "BANK_Code", "BANK_Code" });
                    dtShowData.Rows.Add(new object[] { "Bank Name TH", "BANK_ThaiName", "BANK_ThaiName" });
                    dtShowData.Rows.Add(new object[] { "Bank Name EN", "BANK_EngName", "BANK_EngName" });
                    
                    break;
                case "PRODUCTS":

                    dtFindData.Rows.Add(new object[] { "Bank Code", "ProductCode", "ProductCode" });
                    dtFindData.Rows.Add(new object[] { "Branch Code", "ProductDetail", "ProductDetail" });
                    dtFindData.Rows.Add(new object[] { "Branch Name TH", "ProductType", "ProductType" });

                    dtShowData.Rows.Add(new object[] { "Products Code", "ProductCode", "ProductCode" });
                    dtShowData.Rows.Add(new object[] { "Products Detail", "ProductDetail", "ProductDetail" });
                    dtShowData.Rows.Add(new object[] { "Type", "ProductType", "ProductType" });
                    
                    break;
                case "LOCATIONS":

                    // Locations offer five fields in both lists. The same five columns are
                    // requested by gridDisplayLOCATIONS, so any entry here can serve as a sort
                    // field.
                    dtFindData.Rows.Add(new object[] { "Location Code", "Code", "Code" });
                    dtFindData.Rows.Add(new object[] { "Desc. EN", "DescEn", "DescEn" });
                    dtFindData.Rows.Add(new object[] { "Desc. TH", "DescTh", "DescTh" });
                    dtFindData.Rows.Add(new object[] { "Clearing House", "ClearingHouse", "ClearingHouse" });
                    dtFindData.Rows.Add(new object[] { "Product Type", "ProductType", "ProductType" });

                    dtShowData.Rows.Add(new object[] { "Location Code", "Code", "Code" });
                    dtShowData.Rows.Add(new object[] { "Desc. EN", "DescEn", "DescEn" });
                    dtShowData.Rows.Add(new object[] { "Desc. TH", "DescTh", "DescTh" });
                    dtShowData.Rows.Add(new object[] { "Clearing House", "ClearingHouse", "ClearingHouse" });
                    dtShowData.Rows.Add(new object[] { "Product Type", "ProductType", "ProductType" });
                    
                    break;
                case "EXCHANGE DOCS":

                    dtFindData.Rows.Add(new object[] { "Code", "Code", "Code" });
                    dtFindData.Rows.Add(new object[] { "Desc. EN", "DescEn", "DescEn" });
                    dtFindData.Rows.Add(new object[] { "Desc. TH", "DescTh", "DescTh" });

                    dtShowData.Rows.Add(new object[] { "Code", "Code", "Code" });
                    dtShowData.Rows.Add(new object[] { "Desc. EN", "DescEn", "DescEn" });
                    dtShowData.Rows.Add(new object[] { "Desc. TH", "DescTh", "DescTh" });

                    break;
            }

            // Rebinding replaces whatever list was there before, so a second call with another
            // table name switches both combos. The grid methods pass their own fixed field lists
            // as strField1 and do not read selectWhere.
            selectWhere.Items.Clear();
            selectWhere.DataSource = dtFindData;
            selectWhere.DisplayMember = "DisplayMember";
            selectWhere.ValueMember = "ValueMember";

            // The first row of dtShowData becomes the default sort field. For company profiles
            // that is "COMcode".
            selectSort.Items.Clear();
            selectSort.DataSource = dtShowData;
            selectSort.DisplayMember = "DisplayMember";
            selectSort.ValueMember = "ValueMember";
        }

        /// <summary>
        /// Re-runs the current table's query with the present search text, operator, scope and sort
        /// settings.
        /// </summary>
        private void btnSearch_Click(object sender, System.EventArgs e)
        {
            gridDisplay();
        }
        
        private void txtSearch_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // KeyPress reports Enter as the carriage-return character, so pressing Enter in the
            // search box searches like the Find button. Other keys type normally.
            if (e.KeyChar == '\r')
            {
                gridDisplay();
            }
        }

        /// <summary>
        /// Dispatches to the grid method for the current title, then sets the buttons from the
        /// resulting row count. With at least one row, Add, Edit, Delete and Assign are all
        /// enabled. With zero rows, only Add stays enabled. Edit, Delete and Assign all read
        /// SelectedCells[0], so disabling them on an empty grid keeps them from indexing an empty
        /// selection. Assign is enabled here even when it is hidden.
        /// </summary>
        protected void gridDisplay()
        {
            switch (this.Text)
            {
                case "COMPANY PROFILES":
                    gridDisplayCOMPANY();
                    break;
                case "COMPANY ACCOUNT":
                    gridDisplayCOMPANYACC();
                    break;
                case "USER-ID":
                    gridDisplayUSERID();
                    break;
                case "BANK":
                    gridDisplayBANKCODE();
                    break;
                case "PRODUCTS":
                    gridDisplayPRODUCTS();
                    break;
                case "LOCATIONS":
                    gridDisplayLOCATIONS();
                    break;
                case "EXCHANGE DOCS":
                    gridDisplayEXCHANGE_DOCS();
                    break;
            }

            if (dgvDataSet.RowCount > 0)
            {
                btnAdd.Enabled = true;
                btnEdit.Enabled = true;
                btnDel.Enabled = true;
                btnAssign.Enabled = true;
            }
            else
            {
                btnAdd.Enabled = true;
                btnEdit.Enabled = false;
                btnDel.Enabled = false;
                btnAssign.Enabled = false;
            }
        }

        /// <summary>
        /// Opens the add dialog for the current table. It re-queries only when the dialog reports
        /// success through Status, and then tries to return to the cell that was current before.
        /// </summary>
        private void btnAdd_Click(object sender, System.EventArgs e)
        {
            try
            {
                //get cell selected
                intRowSelect = dgvDataSet.SelectedCells[0].RowIndex;
                // With nothing selected, indexing SelectedCells throws. The empty catch keeps the
                // previous saved position, which may be stale or the initial 0,0.
                intColSelect = dgvDataSet.SelectedCells[0].ColumnIndex;
            }
            catch { }

            switch (this.Text)
            {
                case "COMPANY PROFILES":
                    // The same pattern repeats for each table: a caption naming the action, Action
                    // "ADD", then a modal ShowDialog. The dialog's Status is read only after it
                    // closes. A false Status leaves the grid as it was.
                    frmCompany frmCom = new frmCompany();
                    frmCom.MasterName = "ADD (COMPANY PROFILES)";
                    frmCom.Action = "ADD";
                    frmCom.ShowDialog();
                    
                    if (frmCom.Status == true)
                        gridDisplay(); 

                    break;
                case "COMPANY ACCOUNT":
                    frmComAccount frmComAcc = new frmComAccount();

                    frmComAcc.MasterName = "ADD (COMPANY ACCOUNT)";
                    frmComAcc.Action = "ADD";                    
                    frmComAcc.ShowDialog();

                    if (frmComAcc.Status == true)
                        gridDisplay(); 

                    break;
                case "USER-ID":
                    frmUserID frmUserID = new frmUserID();
                    frmUserID.MasterName = "ADD (USER-ID)";
                    frmUserID.Action = "ADD";
                    frmUserID.ShowDialog();

                    if (frmUserID.Status == true)
                        gridDisplay(); 

                    break;
                case "BANK":
                    frmBankCode frmBankCode = new frmBankCode();
                    frmBankCode.MasterName = "ADD (BANK CODE)";
                    frmBankCode.Action = "ADD";
                    frmBankCode.ShowDialog();

                    if (frmBankCode.Status == true)
                        gridDisplay(); 

                    break;
                case "PRODUCTS":
                    frmMasterProduct frmProduct = new frmMasterProduct();
                    frmProduct.MasterName = "ADD (PRODUCTS CODE)";
                    frmProduct.Action = "ADD";
                    frmProduct.ShowDialog();

                    if (frmProduct.Status == true)
                        gridDisplay(); 

                    break;
                case "LOCATIONS":
                    frmMasterLocation frmMasterLocation = new frmMasterLocation();
                    frmMasterLocation.MasterName = "ADD (PICKUP LOCATIONS)";
                    frmMasterLocation.Action = "ADD";
                    frmMasterLocation.ShowDialog();

                    if (frmMasterLocation.Status == true)
                        gridDisplay(); 

                    break;
                case "EXCHANGE DOCS":
                    frmMasterExchangeDoc frmMasterExchangeDoc = new frmMasterExchangeDoc();
                    frmMasterExchangeDoc.MasterName = "ADD (EXCHANGE DOCS)";
                    frmMasterExchangeDoc.Action = "ADD";
                    frmMasterExchangeDoc.ShowDialog();

                    if (frmMasterExchangeDoc.Status == true)
                        gridDisplay(); 

                    break;
            }

            // CurrentCell moves the focus, Rows[].Selected highlights the row, and
            // FirstDisplayedCell scrolls it into view. If the saved row or column no longer
            // exists, the indexer throws and the remaining steps are skipped.
            try
            {
                dgvDataSet.Refresh();
                dgvDataSet.CurrentCell = dgvDataSet[intColSelect, intRowSelect];
                dgvDataSet.Rows[intRowSelect].Selected = true;
                dgvDataSet.FirstDisplayedCell = dgvDataSet.CurrentCell;
            }
            catch { }
        }

        /// <summary>
        /// The whole handler sits in one try with an empty catch. Any failure silently cancels the
        /// edit: no selection, a null cell whose ToString throws, or a dialog error. Column 0 of
        /// the selected row is the key passed to the dialog.
        /// </summary>
        private void btnEdit_Click(object sender, System.EventArgs e)
        {
            try
            {
                intRowSelect = dgvDataSet.SelectedCells[0].RowIndex;
                intColSelect = dgvDataSet.SelectedCells[0].ColumnIndex;

                // Column 0 is the first field in each grid method's strField list. That is the
                // hidden ComNo for companies, RecNo for accounts and UserNo for users, and the
                // visible code column for banks, products, locations and exchange docs.
                strKey1 = dgvDataSet.Rows[intRowSelect].Cells[0].Value.ToString();
                // Column 1 is read for every table, but it is only used as Key2 for companies and
                // in the USER-ID self-check.
                strKey2 = dgvDataSet.Rows[intRowSelect].Cells[1].Value.ToString();

                switch (this.Text)
                {
                    case "COMPANY PROFILES":
                        frmCompany frmCom = new frmCompany();
                        frmCom.MasterName = "EDIT (COMPANY PROFILES)";
                        // Only the company dialog receives both keys; the other dialogs get just
                        // Key.
                        frmCom.Key1 = strKey1;
                        frmCom.Key2 = strKey2;
                        frmCom.Action = "EDIT";

                        frmCom.ShowDialog();

                        if (frmCom.Status == true)
                            gridDisplay(); 

                        // Teminate is copied only after a company-profile edit. If it comes back
                        // true, the window closes at the end of this handler.
                        Teminate = frmCom.Teminate;

                        break;
                    case "COMPANY ACCOUNT":
                        frmComAccount frmComAcc = new frmComAccount();
                        frmComAcc.MasterName = "EDIT (COMPANY ACCOUNT)";
                        frmComAcc.Key = strKey1;
                        frmComAcc.Action = "EDIT";
                        frmComAcc.ShowDialog();

                        if (frmComAcc.Status == true)
                            gridDisplay(); 

                        break;
                    case "USER-ID":
                        // Column 1 of the user grid is LogOnName. A row whose log-on name equals
                        // frmMain.LogOnName gets a warning instead of the edit dialog. For
                        // example, a user logged on as "admin" cannot edit the "admin" row here.
                        if (strKey2 != frmMain.LogOnName)
                        {
                            frmUserID frmUserID = new frmUserID();
                            frmUserID.MasterName = "EDIT (USER-ID)";
                            frmUserID.Key = strKey1;
                            frmUserID.Action = "EDIT";
                            frmUserID.ShowDialog();

                            if (frmUserID.Status == true)
                                gridDisplay(); 
                        }
                        else
                        {
                            MessageBox.Show("You can't do anything User '" + strKey2 + "'.", "EDIT", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        break;
                    case "BANK":
                        frmBankCode frmBankCode = new frmBankCode();
                        frmBankCode.MasterName = "EDIT (BANK CODE)";
                        frmBankCode.Key = strKey1;
                        frmBankCode.Action = "EDIT";
                        frmBankCode.ShowDialog();

                        if (frmBankCode.Status == true)
                            gridDisplay(); 

                        break;
                    case "PRODUCTS":
                        frmMasterProduct frmProduct = new frmMasterProduct();
                        frmProduct.MasterName = "EDIT (PRODUCTS CODE)";
                        frmProduct.Key = strKey1;
                        frmProduct.Action = "EDIT";
                        frmProduct.ShowDialog();

                        if (frmProduct.Status == true)
                            gridDisplay(); 

                        break;
                    case "LOCATIONS":
                        frmMasterLocation frmMasterLocation = new frmMasterLocation();
                        frmMasterLocation.MasterName = "EDIT (PICKUP LOCATIONS)";
                        frmMasterLocation.Key = strKey1;
                        frmMasterLocation.Action = "EDIT";
                        frmMasterLocation.ShowDialog();

                        if (frmMasterLocation.Status == true)
                            gridDisplay(); 

                        break;
                    case "EXCHANGE DOCS":
                        frmMasterExchangeDoc frmMasterExchangeDoc = new frmMasterExchangeDoc();
                        frmMasterExchangeDoc.MasterName = "EDIT (EXCHANGE DOCS)";
                        frmMasterExchangeDoc.Key = strKey1;
                        frmMasterExchangeDoc.Action = "EDIT";
                        frmMasterExchangeDoc.ShowDialog();

                        if (frmMasterExchangeDoc.Status == true)
                            gridDisplay(); 

                        break;
                }

                // The position is restored before the close check. Because both are in the same
                // try, an exception while restoring skips the check.
                dgvDataSet.Refresh();
                dgvDataSet.CurrentCell = dgvDataSet[intColSelect, intRowSelect];
                dgvDataSet.Rows[intRowSelect].Selected = true;
                dgvDataSet.FirstDisplayedCell = dgvDataSet.CurrentCell;

                // A true Teminate closes this master window right after the edit dialog has been
                // dismissed.
                if (Teminate)
                    this.Close();
            }
            catch { }
        }

        /// <summary>
        /// Unlike add and edit, this handler has no try block, so a failing conversion or delete
        /// call propagates to the caller. It relies on the grid having a selection, which
        /// gridDisplay ensures by disabling the button when there are no rows.
        /// </summary>
        private void btnDel_Click(object sender, System.EventArgs e)
        {
            int i, j;
            string mycode = ""; string userid = "";
            i = dgvDataSet.SelectedCells[0].RowIndex;
            j = dgvDataSet.SelectedCells[0].ColumnIndex;            
            mycode = dgvDataSet.Rows[i].Cells[0].Value.ToString();
            // Column 1 is compared with the logged-on name for every table, not only USER-ID. The
            // check runs against whatever column 1 holds, such as the bank short name or the
            // product detail.
            userid = dgvDataSet.Rows[i].Cells[1].Value.ToString();

            if (userid != frmMain.LogOnName)
            {
                string capMsg = "Delete " + this.Text;
                string strMsg = "Do you want to delete record ?";
                // The caption names the current table. For example, "Delete BANK" on the bank
                // list.
                DialogResult resMsg = MessageBox.Show(strMsg, capMsg, MessageBoxButtons.YesNo);
                if (resMsg == DialogResult.Yes)
                {
                    // DelDB stays false when the title matches no case, so nothing is reported or
                    // re-queried.
                    bool DelDB = false;
                    switch (this.Text)
                    {
                        case "COMPANY PROFILES":
                            blCOMPANY blC = new blCOMPANY();
                            // Company, account and user keys are numeric and go through
                            // Convert.ToInt64, which throws on text that is not a number. For
                            // example, "42" becomes 42. The remaining tables pass their code
                            // string unchanged.
                            DelDB = blC.TransDeleteByIx(Convert.ToInt64(mycode));
                            break;
                        case "COMPANY ACCOUNT":
                            blCOMACCOUNT blCA = new blCOMACCOUNT();
                            DelDB = blCA.DeleteByIxRecno(Convert.ToInt64(mycode));
                            break;
                        case "USER-ID":
                            blUSERID blU = new blUSERID();
                            DelDB = blU.TransDeleteByIx(Convert.ToInt64(mycode));
                            break;
                        case "BANK":
                            blBANKCODE blB = new blBANKCODE();
                            DelDB = blB.DeleteByPkBankCode((mycode));
                            break;
                        case "PRODUCTS":
                            blPRODUCTSCODE blP = new blPRODUCTSCODE();
                            DelDB = blP.DeleteByPk((mycode));
                            break;
                        case "LOCATIONS":
                            blPickupLocation blPL = new blPickupLocation();
                            DelDB = blPL.DeleteByPk((mycode));
                            break;
                        case "EXCHANGE DOCS":
                            blExchangeDocs blED = new blExchangeDocs();
                            DelDB = blED.DeleteByPk((mycode));
                            break;
                    }

                    // Only a true result from the business call shows the confirmation and
                    // re-queries the grid. A false result ends silently.
                    if (DelDB)
                    {
                        MessageBox.Show("Data record has been deleted.", "DEL", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        gridDisplay();

                        dgvDataSet.Refresh();
                        // The deleted row's old index is reselected when it still exists (it
                        // does not after the last row was deleted).
                        if (i < dgvDataSet.Rows.Count)
                        {
                            // After a delete, the old index usually points at the row that
                            // followed the deleted one. For example, deleting row 2 of 5 leaves 4
                            // rows, and index 2 now holds the former row 3.
                            dgvDataSet.CurrentCell = dgvDataSet[j, i];
                            dgvDataSet.Rows[i].Selected = true;
                            dgvDataSet.FirstDisplayedCell = dgvDataSet.CurrentCell;
                        }
                    }
                }
                else if (resMsg == DialogResult.No)
                {
                    return;
                }
            }
            else
            {
                // Reached whenever column 1 of the selected row equals the logged-on user's name.
                MessageBox.Show("You can't do anything User '" + userid + "'.", "DEL", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Opens the assignment dialog for the selected row, passing column 0 as Key and column 1
        /// as Value. Only USER-ID, COMPANY PROFILES and COMPANY ACCOUNT show the dialog. For any
        /// other title the dialog object is created but never shown. The grid is not re-queried
        /// afterwards.
        /// </summary>
        private void btnAssign_Click(object sender, System.EventArgs e)
        {
            string strKey1 = "";
            string strKey2 = "";

            frmAssign f;
            
            // There is no try here. The handler depends on gridDisplay disabling Assign when the
            // grid is empty.
            intRowSelect = dgvDataSet.SelectedCells[0].RowIndex;
            intColSelect = dgvDataSet.SelectedCells[0].ColumnIndex;

            strKey1 = dgvDataSet.Rows[intRowSelect].Cells[0].Value.ToString();
            strKey2 = dgvDataSet.Rows[intRowSelect].Cells[1].Value.ToString();

            f = new frmAssign();

            switch (this.Text)
            {
                case "USER-ID":
                    // MasterName is set twice in each branch. The later assignment wins, so the
                    // dialog receives the plain table name, for example "USER-ID".
                    f.MasterName = "Assignment (" + this.Text + ")";
                    f.Key = strKey1;
                    f.Value = strKey2;
                    f.Action = "";
                    f.MasterName = this.Text;
                    f.ShowDialog();
                    break;
                case "COMPANY PROFILES":
                    f.MasterName = "Assignment (" + this.Text + ")";
                    f.Key = strKey1;
                    f.Value = strKey2;
                    f.Action = "";
                    f.MasterName = this.Text;
                    f.ShowDialog();
                    break;
                case "COMPANY ACCOUNT":
                    f.MasterName = "Assignment (" + this.Text + ")";
                    f.Key = strKey1;
                    f.Value = strKey2;
                    f.Action = "";
                    f.MasterName = this.Text;
                    f.ShowDialog();
                    break;
            }
        }

        /// <summary>
        /// Builds the company query from the form's controls. strField lists the columns to return,
        /// strWhere is the raw search text, strType is the operator, strField1 lists the columns
        /// searched, and strScope, strSort and strSortBy come from the combos. The result is bound
        /// to the grid, and then the columns are formatted by position.
        /// </summary>
        protected void gridDisplayCOMPANY()
        {
            string strField = "ComNo, COMcode, COMshtName, COMname, COMaccLevel";

            string strWhere = txtSearch.Text;
            // These SelectedValue reads sit outside the try. A combo without a selection throws
            // NullReferenceException before the query runs, and it reaches gridDisplay's caller.
            string strType = selectType.SelectedValue.ToString();

            string strField1 = "COMcode, COMshtName, COMname, COMtax";
            string strScope = selectScope.SelectedValue.ToString();

            string strSort = selectSort.SelectedValue.ToString();
            string strSortBy = selectSortBy.SelectedValue.ToString();

            blCOMPANY func = new blCOMPANY();

            DataTable dtData = new DataTable();
            dtData.Clear();

            try
            {
                if (strWhere == "")
                {
                    // The leading false and the eight strings are passed positionally, so their
                    // order must match SelectAll's parameter list.
                    dtData = func.SelectAll(false, strField, strWhere, strType, strField1, strScope, strSort, strSortBy);
                }
                else
                {
                    dtData = func.SelectAll(false, strField, strWhere, strType, strField1, strScope, strSort, strSortBy);
                }

                this.dgvDataSet.DataSource = dtData;
                this.dgvDataSet.DataMember = dtData.TableName;
            }
            catch (Exception ex)
            {
                // On an error the grid keeps its previous binding, and dtData is still the empty
                // table created above.
                MessageBox.Show(ex.Message, "Master " + dtData.TableName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // The finally block runs after success or error. It counts the table just fetched,
                // so 12 rows give "12 Records." and a failed query gives "0 Records.".
                lblRecord.Text = dtData.Rows.Count + " Records.";

                // Formatting goes by column index, assuming the column order of strField. If fewer
                // columns come back, the first missing index throws, and the empty catch leaves
                // the rest of the formatting undone.
                try
                {
                    // Column 0 is ComNo. It is hidden from view, but edit, delete and assign still
                    // read it as the row key.
                    dgvDataSet.Columns[0].Visible = false;

                    dgvDataSet.ColumnHeadersDefaultCellStyle.Font = new Font("Microsoft Sans Serif", 9, FontStyle.Bold);
                    dgvDataSet.ColumnHeadersDefaultCellStyle.ForeColor = Color.Black;
                    dgvDataSet.ColumnHeadersDefaultCellStyle.BackColor = Color.DarkGray;
                    dgvDataSet.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

                    dgvDataSet.Columns[1].HeaderText = "Corp. ID";
                    dgvDataSet.Columns[2].HeaderText = "Short Name";
                    dgvDataSet.Columns[3].HeaderText = "Long Name";
                    dgvDataSet.Columns[4].HeaderText = "Acc. Level";

                    dgvDataSet.Columns[1].Width = 100;
                    dgvDataSet.Columns[2].Width = 180;
                    dgvDataSet.Columns[3].Width = 280;
                    dgvDataSet.Columns[4].Width = 100;

                    dgvDataSet.Columns[1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    dgvDataSet.Columns[2].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    dgvDataSet.Columns[3].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    dgvDataSet.Columns[4].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    // The header back and fore colours set above only take effect when
                    // EnableHeadersVisualStyles is false.
                    dgvDataSet.EnableHeadersVisualStyles = false;
                }
                catch { }
            }
        }
    
         /// <summary>
         /// Joins company accounts to companies. The sort order is fixed to company code, then
         /// account number, and only the direction comes from selectSortBy.
         /// </summary>
         protected void gridDisplayCOMPANYACC()
        {
            string strField = "[COM_ACCOUNT].RecNo, [COM_ACCOUNT].ComNo, [COMPANY].COMcode, [COMPANY].COMshtName, [COM_ACCOUNT].BankCode, [COM_ACCOUNT].BranchCode, [COM_ACCOUNT].AccountNo, [COM_ACCOUNT].AccountName";
            string strWhere = txtSearch.Text;
            string strType = selectType.SelectedValue.ToString();

            string strField1 = "[COMPANY].COMcode, [COM_ACCOUNT].BankCode, [COM_ACCOUNT].BranchCode, [COM_ACCOUNT].AccountNo";
            string strScope = selectScope.SelectedValue.ToString();

            // This fixed expression is used in place of selectSort's choice, for example giving
            // "[COMPANY].COMcode, [COM_ACCOUNT].AccountNo" with "DESC".
            string strSort = "[COMPANY].COMcode, [COM_ACCOUNT].AccountNo";
            string strSortBy = selectSortBy.SelectedValue.ToString();

            blCOMACCOUNT func = new blCOMACCOUNT();

            DataTable dtData = new DataTable();
            dtData.Clear();

            try
            {
                if (strWhere == "")
                {
                    dtData = func.SelectJoinAll(false, strField, strWhere, strType, strField1, strScope, strSort, strSortBy);
                }
                else
                {
                    dtData = func.SelectJoinAll(false, strField, strWhere, strType, strField1, strScope, strSort, strSortBy);
                }

                this.dgvDataSet.DataSource = dtData;
                this.dgvDataSet.DataMember = dtData.TableName;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Master " + dtData.TableName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                lblRecord.Text = dtData.Rows.Count + " Records.";

                try
                {
                    // Hides RecNo (0), ComNo (1), BankCode (4) and BranchCode (5). RecNo in column
                    // 0 stays the key that delete converts to Int64 for DeleteByIxRecno.
                    dgvDataSet.Columns[0].Visible = false;
                    dgvDataSet.Columns[1].Visible = false;
                    dgvDataSet.Columns[4].Visible = false;
                    dgvDataSet.Columns[5].Visible = false;

                    dgvDataSet.ColumnHeadersDefaultCellStyle.Font = new Font("Microsoft Sans Serif", 9, FontStyle.Bold);
                    dgvDataSet.ColumnHeadersDefaultCellStyle.ForeColor = Color.Black;
                    dgvDataSet.ColumnHeadersDefaultCellStyle.BackColor = Color.DarkGray;
                    dgvDataSet.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

                    dgvDataSet.Columns[2].HeaderText = "Corp. ID";
                    dgvDataSet.Columns[3].HeaderText = "Corp. Name";
                    dgvDataSet.Columns[4].HeaderText = "Bank";
                    dgvDataSet.Columns[5].HeaderText = "Branch";
                    dgvDataSet.Columns[6].HeaderText = "Account No.";
                    dgvDataSet.Columns[7].HeaderText = "Account Name";

                    // Widths and alignments are set on the hidden columns 4 and 5 as well, and
                    // have no visible effect while those columns are hidden.
                    dgvDataSet.Columns[2].Width = 100;
                    dgvDataSet.Columns[3].Width = 180;
                    dgvDataSet.Columns[4].Width = 100;
                    dgvDataSet.Columns[5].Width = 100;
                    dgvDataSet.Columns[6].Width = 180;
                    dgvDataSet.Columns[7].Width = 280;

                    dgvDataSet.Columns[2].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    dgvDataSet.Columns[3].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    dgvDataSet.Columns[4].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    dgvDataSet.Columns[5].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    dgvDataSet.Columns[6].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    dgvDataSet.Columns[7].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    dgvDataSet.EnableHeadersVisualStyles = false;
                }
                catch { }
            }
        }
         
         /// <summary>
         /// Loads user accounts. Column 0 (UserNo) is hidden and serves as the numeric key. Column
         /// 1 (LogOnName) is what edit and delete compare with the logged-on user.
         /// </summary>
         protected void gridDisplayUSERID()
        {
            string strField = "UserNo, LogOnName, FirstName, LastName, Disable, Lock, Busy, DomainUserID";
            string strWhere = txtSearch.Text;
            string strType = selectType.SelectedValue.ToString();

            string strField1 = "LogOnName, FirstName, LastName, DomainUserID";
            string strScope = selectScope.SelectedValue.ToString();

            // The sort field comes from selectSort, which DataMaster filled with the four user
            // columns. LogOnName is first and is the default.
            string strSort = selectSort.SelectedValue.ToString();
            string strSortBy = selectSortBy.SelectedValue.ToString();

            blUSERID func = new blUSERID();

            DataTable dtData = new DataTable();
            dtData.Clear();

            try
            {
                if (strWhere == "")
                {
                    dtData = func.SelectAll(false, strField, strWhere, strType, strField1, strScope, strSort, strSortBy);
                }
                else
                {
                    dtData = func.SelectAll(false, strField, strWhere, strType, strField1, strScope, strSort, strSortBy);
                }

                this.dgvDataSet.DataSource = dtData;
                this.dgvDataSet.DataMember = dtData.TableName;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Master " + dtData.TableName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                lblRecord.Text = dtData.Rows.Count + " Records.";

                try
                {
                    // Only UserNo is hidden. The Disable, Lock, Busy and DomainUserID columns
                    // appear under the headers Disable, Lock, Online and LDAP.
                    dgvDataSet.Columns[0].Visible = false;

                    dgvDataSet.ColumnHeadersDefaultCellStyle.Font = new Font("Microsoft Sans Serif", 9, FontStyle.Bold);
                    dgvDataSet.ColumnHeadersDefaultCellStyle.ForeColor = Color.Black;
                    dgvDataSet.ColumnHeadersDefaultCellStyle.BackColor = Color.DarkGray;
                    dgvDataSet.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

                    dgvDataSet.Columns[1].HeaderText = "User ID";
                    dgvDataSet.Columns[2].HeaderText = "First Name";
                    dgvDataSet.Columns[3].HeaderText = "Last Name";
                    dgvDataSet.Columns[4].HeaderText = "Disable";
                    dgvDataSet.Columns[5].HeaderText = "Lock";
                    dgvDataSet.Columns[6].HeaderText = "Online";
                    dgvDataSet.Columns[7].HeaderText = "LDAP";

                    dgvDataSet.Columns[1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    dgvDataSet.Columns[2].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    dgvDataSet.Columns[3].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    dgvDataSet.Columns[4].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    dgvDataSet.Columns[5].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    dgvDataSet.Columns[6].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    dgvDataSet.Columns[7].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    dgvDataSet.EnableHeadersVisualStyles = false;
                }
                catch { }
            }
        }
         
         /// <summary>
         /// Loads banks. No column is hidden, so column 0 (BANK_Code) is both visible and the
         /// string key passed to DeleteByPkBankCode and to the edit dialog.
         /// </summary>
         protected void gridDisplayBANKCODE()
        {
            string strField = "BANK_Code, BANK_ShortName, BANK_ThaiName, BANK_EngName";
            string strWhere = txtSearch.Text;
            string strType = selectType.SelectedValue.ToString();

            // The searched fields include BANK_ShortName, which the bank search combo does not
            // list.
            string strField1 = "BANK_Code, BANK_ShortName, BANK_ThaiName, BANK_EngName";
            string strScope = selectScope.SelectedValue.ToString();

            string strSort = selectSort.SelectedValue.ToString();
            string strSortBy = selectSortBy.SelectedValue.ToString();

            blBANKCODE func = new blBANKCODE();

            DataTable dtData = new DataTable();
            dtData.Clear();

            try
            {
                if (strWhere == "")
                {
                    dtData = func.SelectAll(false, strField, strWhere, strType, strField1, strScope, strSort, strSortBy);
                }
                else
                {
                    dtData = func.SelectAll(false, strField, strWhere, strType, strField1, strScope, strSort, strSortBy);
                }

                this.dgvDataSet.DataSource = dtData;
                this.dgvDataSet.DataMember = dtData.TableName;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Master " + dtData.TableName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                lblRecord.Text = dtData.Rows.Count + " Records.";

                try
                {
                    dgvDataSet.ColumnHeadersDefaultCellStyle.Font = new Font("Microsoft Sans Serif", 9, FontStyle.Bold);
                    dgvDataSet.ColumnHeadersDefaultCellStyle.ForeColor = Color.Black;
                    dgvDataSet.ColumnHeadersDefaultCellStyle.BackColor = Color.DarkGray;
                    dgvDataSet.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

                    dgvDataSet.Columns[0].HeaderText = "Bank";
                    dgvDataSet.Columns[1].HeaderText = "Short Name";
                    dgvDataSet.Columns[2].HeaderText = "Name TH";
                    dgvDataSet.Columns[3].HeaderText = "Name EN";

                    // Column 0 gets no explicit width and keeps the grid's default.
                    dgvDataSet.Columns[1].Width = 100;
                    dgvDataSet.Columns[2].Width = 250;
                    dgvDataSet.Columns[3].Width = 250;

                    dgvDataSet.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    dgvDataSet.Columns[1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    dgvDataSet.Columns[2].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    dgvDataSet.Columns[3].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    dgvDataSet.EnableHeadersVisualStyles = false;
                }
                catch { }
            }
        }
         
         /// <summary>
         /// Loads products. ProductCode in column 0 is visible and is the string key used by edit
         /// and delete.
         /// </summary>
         protected void gridDisplayPRODUCTS()
        {
            string strField = "ProductCode, ProductDetail, ProductType, ProductSameSCB, ProductOtherSCB";
            string strWhere = txtSearch.Text;
            string strType = selectType.SelectedValue.ToString();

            string strField1 = "ProductCode, ProductDetail, ProductType, ProductSameSCB, ProductOtherSCB";
            string strScope = selectScope.SelectedValue.ToString();

            string strSort = selectSort.SelectedValue.ToString();
            string strSortBy = selectSortBy.SelectedValue.ToString();

            blPRODUCTSCODE func = new blPRODUCTSCODE();

            DataTable dtData = new DataTable();
            dtData.Clear();

            try
            {
                if (strWhere == "")
                {
                    dtData = func.SelectAll(false, strField, strWhere, strType, strField1, strScope, strSort, strSortBy);
                }
                else
                {
                    dtData = func.SelectAll(false, strField, strWhere, strType, strField1, strScope, strSort, strSortBy);
                }

                this.dgvDataSet.DataSource = dtData;
                this.dgvDataSet.DataMember = dtData.TableName;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Master " + dtData.TableName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                lblRecord.Text = dtData.Rows.Count + " Records.";

                try
                {
                    dgvDataSet.ColumnHeadersDefaultCellStyle.Font = new Font("Microsoft Sans Serif", 9, FontStyle.Bold);
                    dgvDataSet.ColumnHeadersDefaultCellStyle.ForeColor = Color.Black;
                    dgvDataSet.ColumnHeadersDefaultCellStyle.BackColor = Color.DarkGray;
                    dgvDataSet.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

                    dgvDataSet.Columns[0].HeaderText = "Product Code";
                    dgvDataSet.Columns[1].HeaderText = "Detail";
                    dgvDataSet.Columns[2].HeaderText = "Type";
                    dgvDataSet.Columns[3].HeaderText = "Same Bank";
                    dgvDataSet.Columns[4].HeaderText = "Others";

                    // The widths add up to 620 pixels, which leaves room for the numbered row
                    // header inside the 715-pixel grid.
                    dgvDataSet.Columns[0].Width = 140;
                    dgvDataSet.Columns[1].Width = 230;
                    dgvDataSet.Columns[2].Width = 50;
                    dgvDataSet.Columns[3].Width = 100;
                    dgvDataSet.Columns[4].Width = 100;

                    dgvDataSet.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    dgvDataSet.Columns[1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    dgvDataSet.Columns[2].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    dgvDataSet.Columns[3].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    dgvDataSet.Columns[4].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    dgvDataSet.EnableHeadersVisualStyles = false;
                }
                catch { }
            }
        }
         
         /// <summary>
         /// Loads locations. Code in column 0 is visible and is the string key used by edit and
         /// delete.
         /// </summary>
         protected void gridDisplayLOCATIONS()
        {
            string strField = "Code, DescEn, DescTh, ClearingHouse, ProductType";
            string strWhere = txtSearch.Text;
            string strType = selectType.SelectedValue.ToString();

            string strField1 = "Code, DescEn, DescTh, ClearingHouse, ProductType";
            string strScope = selectScope.SelectedValue.ToString();

            string strSort = selectSort.SelectedValue.ToString();
            string strSortBy = selectSortBy.SelectedValue.ToString();

            blPickupLocation func = new blPickupLocation();

            DataTable dtData = new DataTable();
            dtData.Clear();

            try
            {
                if (strWhere == "")
                {
                    dtData = func.SelectAll(false, strField, strWhere, strType, strField1, strScope, strSort, strSortBy);
                }
                else
                {
                    dtData = func.SelectAll(false, strField, strWhere, strType, strField1, strScope, strSort, strSortBy);
                }

                this.dgvDataSet.DataSource = dtData;
                this.dgvDataSet.DataMember = dtData.TableName;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Master " + dtData.TableName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                lblRecord.Text = dtData.Rows.Count + " Records.";

                try
                {
                    dgvDataSet.ColumnHeadersDefaultCellStyle.Font = new Font("Microsoft Sans Serif", 9, FontStyle.Bold);
                    dgvDataSet.ColumnHeadersDefaultCellStyle.ForeColor = Color.Black;
                    dgvDataSet.ColumnHeadersDefaultCellStyle.BackColor = Color.DarkGray;
                    dgvDataSet.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

                    dgvDataSet.Columns[0].HeaderText = "Code";
                    dgvDataSet.Columns[1].HeaderText = "Desc. TH";
                    dgvDataSet.Columns[2].HeaderText = "Desc. EN";
                    dgvDataSet.Columns[3].HeaderText = "Clearing";
                    dgvDataSet.Columns[4].HeaderText = "Product Type";

                    // The widths add up to 630 pixels.
                    dgvDataSet.Columns[0].Width = 50;
                    dgvDataSet.Columns[1].Width = 200;
                    dgvDataSet.Columns[2].Width = 200;
                    dgvDataSet.Columns[3].Width = 100;
                    dgvDataSet.Columns[4].Width = 80;

                    dgvDataSet.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    dgvDataSet.Columns[1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    dgvDataSet.Columns[2].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    dgvDataSet.Columns[3].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    dgvDataSet.Columns[4].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    dgvDataSet.EnableHeadersVisualStyles = false;
                }
                catch { }
            }
        }
         
         /// <summary>
         /// Loads exchange documents, with three columns. Code in column 0 is the string key used
         /// by edit and delete.
         /// </summary>
         protected void gridDisplayEXCHANGE_DOCS()
        {
            string strField = "Code, DescEn, DescTh";
            string strWhere = txtSearch.Text;
            string strType = selectType.SelectedValue.ToString();

            string strField1 = "Code, DescEn, DescTh";
            string strScope = selectScope.SelectedValue.ToString();

            string strSort = selectSort.SelectedValue.ToString();
            string strSortBy = selectSortBy.SelectedValue.ToString();

            blExchangeDocs func = new blExchangeDocs();

            DataTable dtData = new DataTable();
            dtData.Clear();

            try
            {
                if (strWhere == "")
                {
                    dtData = func.SelectAll(false, strField, strWhere, strType, strField1, strScope, strSort, strSortBy);
                }
                else
                {
                    dtData = func.SelectAll(false, strField, strWhere, strType, strField1, strScope, strSort, strSortBy);
                }

                this.dgvDataSet.DataSource = dtData;
                this.dgvDataSet.DataMember = dtData.TableName;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Master " + dtData.TableName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                lblRecord.Text = dtData.Rows.Count + " Records.";

                try
                {
                    dgvDataSet.ColumnHeadersDefaultCellStyle.Font = new Font("Microsoft Sans Serif", 9, FontStyle.Bold);
                    dgvDataSet.ColumnHeadersDefaultCellStyle.ForeColor = Color.Black;
                    dgvDataSet.ColumnHeadersDefaultCellStyle.BackColor = Color.DarkGray;
                    dgvDataSet.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

                    dgvDataSet.Columns[0].HeaderText = "Code";
                    dgvDataSet.Columns[1].HeaderText = "Desc. TH";
                    dgvDataSet.Columns[2].HeaderText = "Desc. EN";

                    // The widths add up to 630 pixels.
                    dgvDataSet.Columns[0].Width = 50;
                    dgvDataSet.Columns[1].Width = 290;
                    dgvDataSet.Columns[2].Width = 290;

                    dgvDataSet.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    dgvDataSet.Columns[1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    dgvDataSet.Columns[2].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    dgvDataSet.EnableHeadersVisualStyles = false;
                }
                catch { }
            }
        }
    
        /// <summary>
        /// Lets the user pick a spreadsheet file and checks that it exists. The dialog allows
        /// several files to be selected, but only FileName is read, which is the first selected
        /// file. Only the existence check and its messages happen in this handler.
        /// </summary>
        private void btnImport_Click(object sender, System.EventArgs e)
        {
            OpenFileDialog OpenFile = new OpenFileDialog();

            OpenFile.Title = "Select File";
            // The pattern "*.xls*" matches any extension that begins with xls, such as .xls, .xlsx
            // and .xlsm.
            OpenFile.Filter = "Excel File (*.xls)|*.xls*|All Files|*.*";
            OpenFile.FilterIndex = 1;
            OpenFile.Multiselect = true;
            OpenFile.ShowReadOnly = false;

            if (OpenFile.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    string fileXls = OpenFile.FileName.ToString();

                    try
                    {
                        string path = fileXls;
                        if (!(File.Exists(path)) || !(File.Exists(path)))
                        {
                            // GetFullPath resolves a relative name against the current directory.
                            // It throws on a malformed path, which the inner catch reports.
                            path = System.IO.Path.GetFullPath(path);
                            if (!(File.Exists(path)))
                            {
                                // Shown only when the file cannot be found by either the path as
                                // given or its full form.
                                MessageBox.Show("Please give in the path to the excel file.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                catch (System.Exception excep)
                {
                    MessageBox.Show(excep.Message, "Input File", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Paints a 1-based row number centred in each row's header after the row is drawn,
        /// widening the header column when a number would not fit.
        /// </summary>
        private void dgvDataSet_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            DataGridView DG = sender as DataGridView;
            // RowIndex is zero-based, so the first row shows "1".
            var indexNumber = (e.RowIndex + 1).ToString();
            var sizef = System.Windows.Forms.TextRenderer.MeasureText(indexNumber, this.Font);
            var center = new StringFormat() { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };

            // The header only grows: the width becomes the text width plus 40 pixels. For example,
            // if "1000" measures 28 pixels, the header becomes at least 68. Scrolling back to
            // shorter numbers does not shrink it.
            if (DG.RowHeadersWidth < sizef.Width + 40)
            {
                DG.RowHeadersWidth = sizef.Width + 40;
            }

            // The rectangle starts at the row's left edge and spans the header width, so the
            // centred StringFormat places the number in the middle of the header cell.
            e.Graphics.DrawString(indexNumber, this.Font, SystemBrushes.ControlText, new Rectangle(e.RowBounds.Left, e.RowBounds.Top, DG.RowHeadersWidth, e.RowBounds.Height), center);
        }
    }
}
