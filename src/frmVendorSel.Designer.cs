using System.ComponentModel;

namespace EldaNex
{
    partial class frmVendorSel
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;
        private System.Windows.Forms.Label lblRecord;
        private System.Windows.Forms.DataGridView dgvDataSet;
        private System.Windows.Forms.GroupBox grbSearch;
        private System.Windows.Forms.TextBox txtSearch;
        private System.Windows.Forms.Label lblSortBy;
        private System.Windows.Forms.Label lblWhere;
        private System.Windows.Forms.ComboBox selectSort;
        private System.Windows.Forms.ComboBox selectSortBy;
        private System.Windows.Forms.ComboBox selectScope;
        private System.Windows.Forms.ComboBox selectWhere;
        private System.Windows.Forms.ComboBox selectType;
        private System.Windows.Forms.Button btnSearch;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblRecord = new System.Windows.Forms.Label();
            this.dgvDataSet = new System.Windows.Forms.DataGridView();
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
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDataSet)).BeginInit();
            this.grbSearch.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblRecord
            // 
            this.lblRecord.AutoSize = true;
            this.lblRecord.Location = new System.Drawing.Point(666, 83);
            this.lblRecord.Name = "lblRecord";
            this.lblRecord.Size = new System.Drawing.Size(59, 13);
            this.lblRecord.TabIndex = 30;
            this.lblRecord.Text = "0 Records.";
            this.lblRecord.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dgvDataSet
            // 
            this.dgvDataSet.AllowUserToAddRows = false;
            this.dgvDataSet.AllowUserToDeleteRows = false;
            this.dgvDataSet.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDataSet.Location = new System.Drawing.Point(12, 99);
            this.dgvDataSet.Name = "dgvDataSet";
            this.dgvDataSet.ReadOnly = true;
            this.dgvDataSet.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvDataSet.Size = new System.Drawing.Size(715, 307);
            this.dgvDataSet.TabIndex = 2;
            this.dgvDataSet.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvDataSet_CellClick);
            this.dgvDataSet.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvDataSet_CellDoubleClick);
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
            this.grbSearch.Location = new System.Drawing.Point(12, 12);
            this.grbSearch.Name = "grbSearch";
            this.grbSearch.Size = new System.Drawing.Size(713, 68);
            this.grbSearch.TabIndex = 28;
            this.grbSearch.TabStop = false;
            this.grbSearch.Text = "Search";
            // 
            // txtSearch
            // 
            this.txtSearch.BackColor = System.Drawing.SystemColors.HighlightText;
            this.txtSearch.Location = new System.Drawing.Point(16, 27);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Size = new System.Drawing.Size(607, 20);
            this.txtSearch.TabIndex = 1;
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
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(388, 415);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(273, 415);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // frmVendorSel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(739, 450);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblRecord);
            this.Controls.Add(this.dgvDataSet);
            this.Controls.Add(this.grbSearch);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmVendorSel";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Search Vendor";
            this.Load += new System.EventHandler(this.frmVendorSel_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvDataSet)).EndInit();
            this.grbSearch.ResumeLayout(false);
            this.grbSearch.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
