namespace EldaNex
{
    partial class frmPayInv
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.lblRecord1 = new System.Windows.Forms.Label();
            this.dgvDataSet1 = new System.Windows.Forms.DataGridView();
            this.btnEdit = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnDel = new System.Windows.Forms.Button();
            this.grbDoc = new System.Windows.Forms.GroupBox();
            this.lblInvNo = new System.Windows.Forms.Label();
            this.btnINVok = new System.Windows.Forms.Button();
            this.txtPrintLanguage = new System.Windows.Forms.TextBox();
            this.txtWhtAmount = new System.Windows.Forms.TextBox();
            this.txtVatAmount = new System.Windows.Forms.TextBox();
            this.dtpInvDate = new System.Windows.Forms.DateTimePicker();
            this.lblInvDate = new System.Windows.Forms.Label();
            this.txtPONo = new System.Windows.Forms.TextBox();
            this.lblPONo = new System.Windows.Forms.Label();
            this.lblWhtAmount = new System.Windows.Forms.Label();
            this.txtInvDesc = new System.Windows.Forms.TextBox();
            this.lblInvDesc = new System.Windows.Forms.Label();
            this.lblInvAmount = new System.Windows.Forms.Label();
            this.txtInvoiceNo = new System.Windows.Forms.TextBox();
            this.lblVatAmount = new System.Windows.Forms.Label();
            this.lblPrintLanguage = new System.Windows.Forms.Label();
            this.txtInvAmount = new System.Windows.Forms.TextBox();
            this.lblInvoiceNo = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDataSet1)).BeginInit();
            this.grbDoc.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblRecord1
            // 
            this.lblRecord1.AutoSize = true;
            this.lblRecord1.Location = new System.Drawing.Point(913, 144);
            this.lblRecord1.Name = "lblRecord1";
            this.lblRecord1.Size = new System.Drawing.Size(59, 13);
            this.lblRecord1.TabIndex = 29;
            this.lblRecord1.Text = "0 Records.";
            this.lblRecord1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dgvDataSet1
            // 
            this.dgvDataSet1.AllowUserToAddRows = false;
            this.dgvDataSet1.AllowUserToDeleteRows = false;
            this.dgvDataSet1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDataSet1.Location = new System.Drawing.Point(8, 163);
            this.dgvDataSet1.Name = "dgvDataSet1";
            this.dgvDataSet1.ReadOnly = true;
            this.dgvDataSet1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvDataSet1.Size = new System.Drawing.Size(964, 215);
            this.dgvDataSet1.TabIndex = 14;
            this.dgvDataSet1.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvDataSet1_CellClick);
            // 
            // btnEdit
            // 
            this.btnEdit.Location = new System.Drawing.Point(80, 128);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(62, 29);
            this.btnEdit.TabIndex = 12;
            this.btnEdit.Text = "EDIT";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(12, 128);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(62, 29);
            this.btnAdd.TabIndex = 11;
            this.btnAdd.Text = "ADD";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnDel
            // 
            this.btnDel.Location = new System.Drawing.Point(148, 128);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(62, 29);
            this.btnDel.TabIndex = 13;
            this.btnDel.Text = "DEL";
            this.btnDel.UseVisualStyleBackColor = true;
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // grbDoc
            // 
            this.grbDoc.Controls.Add(this.lblInvNo);
            this.grbDoc.Controls.Add(this.btnINVok);
            this.grbDoc.Controls.Add(this.txtPrintLanguage);
            this.grbDoc.Controls.Add(this.txtWhtAmount);
            this.grbDoc.Controls.Add(this.txtVatAmount);
            this.grbDoc.Controls.Add(this.dtpInvDate);
            this.grbDoc.Controls.Add(this.lblInvDate);
            this.grbDoc.Controls.Add(this.txtPONo);
            this.grbDoc.Controls.Add(this.lblPONo);
            this.grbDoc.Controls.Add(this.lblWhtAmount);
            this.grbDoc.Controls.Add(this.txtInvDesc);
            this.grbDoc.Controls.Add(this.lblInvDesc);
            this.grbDoc.Controls.Add(this.lblInvAmount);
            this.grbDoc.Controls.Add(this.txtInvoiceNo);
            this.grbDoc.Controls.Add(this.lblVatAmount);
            this.grbDoc.Controls.Add(this.lblPrintLanguage);
            this.grbDoc.Controls.Add(this.txtInvAmount);
            this.grbDoc.Controls.Add(this.lblInvoiceNo);
            this.grbDoc.Location = new System.Drawing.Point(8, 12);
            this.grbDoc.Name = "grbDoc";
            this.grbDoc.Size = new System.Drawing.Size(964, 110);
            this.grbDoc.TabIndex = 1;
            this.grbDoc.TabStop = false;
            this.grbDoc.Text = "Detail";
            // 
            // lblInvNo
            // 
            this.lblInvNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.lblInvNo.Location = new System.Drawing.Point(18, 77);
            this.lblInvNo.Name = "lblInvNo";
            this.lblInvNo.Size = new System.Drawing.Size(82, 13);
            this.lblInvNo.TabIndex = 131;
            this.lblInvNo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblInvNo.Visible = false;
            // 
            // btnINVok
            // 
            this.btnINVok.Location = new System.Drawing.Point(816, 67);
            this.btnINVok.Name = "btnINVok";
            this.btnINVok.Size = new System.Drawing.Size(75, 23);
            this.btnINVok.TabIndex = 10;
            this.btnINVok.Text = "&Submit";
            this.btnINVok.UseVisualStyleBackColor = true;
            this.btnINVok.Click += new System.EventHandler(this.btnINVok_Click);
            // 
            // txtPrintLanguage
            // 
            this.txtPrintLanguage.Location = new System.Drawing.Point(740, 54);
            this.txtPrintLanguage.MaxLength = 1;
            this.txtPrintLanguage.Name = "txtPrintLanguage";
            this.txtPrintLanguage.Size = new System.Drawing.Size(58, 20);
            this.txtPrintLanguage.TabIndex = 9;
            this.txtPrintLanguage.Text = "T";
            this.txtPrintLanguage.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtPrintLanguage.Visible = false;
            // 
            // txtWhtAmount
            // 
            this.txtWhtAmount.Location = new System.Drawing.Point(528, 54);
            this.txtWhtAmount.MaxLength = 10;
            this.txtWhtAmount.Name = "txtWhtAmount";
            this.txtWhtAmount.Size = new System.Drawing.Size(127, 20);
            this.txtWhtAmount.TabIndex = 8;
            this.txtWhtAmount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtWhtAmount.Leave += new System.EventHandler(this.txtWhtAmount_Leave);
            // 
            // txtVatAmount
            // 
            this.txtVatAmount.Location = new System.Drawing.Point(305, 54);
            this.txtVatAmount.MaxLength = 10;
            this.txtVatAmount.Name = "txtVatAmount";
            this.txtVatAmount.Size = new System.Drawing.Size(127, 20);
            this.txtVatAmount.TabIndex = 7;
            this.txtVatAmount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtVatAmount.Leave += new System.EventHandler(this.txtVatAmount_Leave);
            // 
            // dtpInvDate
            // 
            this.dtpInvDate.CalendarMonthBackground = System.Drawing.Color.White;
            this.dtpInvDate.Location = new System.Drawing.Point(528, 22);
            this.dtpInvDate.Name = "dtpInvDate";
            this.dtpInvDate.Size = new System.Drawing.Size(129, 20);
            this.dtpInvDate.TabIndex = 4;
            // 
            // lblInvDate
            // 
            this.lblInvDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.lblInvDate.ForeColor = System.Drawing.Color.Red;
            this.lblInvDate.Location = new System.Drawing.Point(438, 26);
            this.lblInvDate.Name = "lblInvDate";
            this.lblInvDate.Size = new System.Drawing.Size(84, 13);
            this.lblInvDate.TabIndex = 125;
            this.lblInvDate.Text = "INV Date :";
            this.lblInvDate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtPONo
            // 
            this.txtPONo.Location = new System.Drawing.Point(84, 54);
            this.txtPONo.MaxLength = 15;
            this.txtPONo.Name = "txtPONo";
            this.txtPONo.Size = new System.Drawing.Size(127, 20);
            this.txtPONo.TabIndex = 6;
            // 
            // lblPONo
            // 
            this.lblPONo.Location = new System.Drawing.Point(7, 57);
            this.lblPONo.Name = "lblPONo";
            this.lblPONo.Size = new System.Drawing.Size(71, 13);
            this.lblPONo.TabIndex = 123;
            this.lblPONo.Text = "PO No. :";
            this.lblPONo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblWhtAmount
            // 
            this.lblWhtAmount.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.lblWhtAmount.Location = new System.Drawing.Point(438, 57);
            this.lblWhtAmount.Name = "lblWhtAmount";
            this.lblWhtAmount.Size = new System.Drawing.Size(84, 13);
            this.lblWhtAmount.TabIndex = 121;
            this.lblWhtAmount.Text = "WHT Amount :";
            this.lblWhtAmount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtInvDesc
            // 
            this.txtInvDesc.Location = new System.Drawing.Point(740, 22);
            this.txtInvDesc.MaxLength = 70;
            this.txtInvDesc.Name = "txtInvDesc";
            this.txtInvDesc.Size = new System.Drawing.Size(207, 20);
            this.txtInvDesc.TabIndex = 5;
            // 
            // lblInvDesc
            // 
            this.lblInvDesc.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.lblInvDesc.ForeColor = System.Drawing.Color.Red;
            this.lblInvDesc.Location = new System.Drawing.Point(663, 25);
            this.lblInvDesc.Name = "lblInvDesc";
            this.lblInvDesc.Size = new System.Drawing.Size(71, 13);
            this.lblInvDesc.TabIndex = 120;
            this.lblInvDesc.Text = "INV Desc. :";
            this.lblInvDesc.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblInvAmount
            // 
            this.lblInvAmount.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.lblInvAmount.ForeColor = System.Drawing.Color.Red;
            this.lblInvAmount.Location = new System.Drawing.Point(217, 26);
            this.lblInvAmount.Name = "lblInvAmount";
            this.lblInvAmount.Size = new System.Drawing.Size(82, 13);
            this.lblInvAmount.TabIndex = 116;
            this.lblInvAmount.Text = "INV Amount :";
            this.lblInvAmount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtInvoiceNo
            // 
            this.txtInvoiceNo.Location = new System.Drawing.Point(84, 23);
            this.txtInvoiceNo.MaxLength = 15;
            this.txtInvoiceNo.Name = "txtInvoiceNo";
            this.txtInvoiceNo.Size = new System.Drawing.Size(127, 20);
            this.txtInvoiceNo.TabIndex = 2;
            // 
            // lblVatAmount
            // 
            this.lblVatAmount.Location = new System.Drawing.Point(217, 57);
            this.lblVatAmount.Name = "lblVatAmount";
            this.lblVatAmount.Size = new System.Drawing.Size(82, 13);
            this.lblVatAmount.TabIndex = 114;
            this.lblVatAmount.Text = "VAT Amount :";
            this.lblVatAmount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblPrintLanguage
            // 
            this.lblPrintLanguage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.lblPrintLanguage.Location = new System.Drawing.Point(663, 57);
            this.lblPrintLanguage.Name = "lblPrintLanguage";
            this.lblPrintLanguage.Size = new System.Drawing.Size(71, 13);
            this.lblPrintLanguage.TabIndex = 110;
            this.lblPrintLanguage.Text = "Language :";
            this.lblPrintLanguage.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblPrintLanguage.Visible = false;
            // 
            // txtInvAmount
            // 
            this.txtInvAmount.Location = new System.Drawing.Point(305, 23);
            this.txtInvAmount.MaxLength = 10;
            this.txtInvAmount.Name = "txtInvAmount";
            this.txtInvAmount.Size = new System.Drawing.Size(127, 20);
            this.txtInvAmount.TabIndex = 3;
            this.txtInvAmount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtInvAmount.Leave += new System.EventHandler(this.txtInvAmount_Leave);
            // 
            // lblInvoiceNo
            // 
            this.lblInvoiceNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.lblInvoiceNo.ForeColor = System.Drawing.Color.Red;
            this.lblInvoiceNo.Location = new System.Drawing.Point(7, 26);
            this.lblInvoiceNo.Name = "lblInvoiceNo";
            this.lblInvoiceNo.Size = new System.Drawing.Size(71, 13);
            this.lblInvoiceNo.TabIndex = 109;
            this.lblInvoiceNo.Text = "INV No. :";
            this.lblInvoiceNo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(507, 396);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(392, 396);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 15;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // frmPayInv
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(984, 431);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.grbDoc);
            this.Controls.Add(this.btnEdit);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnDel);
            this.Controls.Add(this.lblRecord1);
            this.Controls.Add(this.dgvDataSet1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmPayInv";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "INV";
            this.Load += new System.EventHandler(this.frmPayInv_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvDataSet1)).EndInit();
            this.grbDoc.ResumeLayout(false);
            this.grbDoc.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblRecord1;
        private System.Windows.Forms.DataGridView dgvDataSet1;
        private System.Windows.Forms.Button btnEdit;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnDel;
        private System.Windows.Forms.GroupBox grbDoc;
        private System.Windows.Forms.Label lblInvDate;
        private System.Windows.Forms.TextBox txtPONo;
        private System.Windows.Forms.Label lblPONo;
        private System.Windows.Forms.Label lblWhtAmount;
        private System.Windows.Forms.TextBox txtInvDesc;
        private System.Windows.Forms.Label lblInvDesc;
        private System.Windows.Forms.Label lblInvAmount;
        private System.Windows.Forms.TextBox txtInvoiceNo;
        private System.Windows.Forms.Label lblVatAmount;
        private System.Windows.Forms.Label lblPrintLanguage;
        private System.Windows.Forms.TextBox txtInvAmount;
        private System.Windows.Forms.Label lblInvoiceNo;
        private System.Windows.Forms.DateTimePicker dtpInvDate;
        private System.Windows.Forms.TextBox txtPrintLanguage;
        private System.Windows.Forms.TextBox txtWhtAmount;
        private System.Windows.Forms.TextBox txtVatAmount;
        private System.Windows.Forms.Button btnINVok;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Label lblInvNo;
    }
}
