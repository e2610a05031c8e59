/*
 * Shows payment batches in the upper grid and the transactions of the selected batch in the lower
 * grid, loading them through blPAYBATCH and blPAYTXN and reloading after the frmPayBatch or
 * frmPayTxn dialogs report Status true. The key of a batch is column 0 of its upper row. strKey
 * remembers the last key seen, and a click that changes it reloads the lower grid through
 * gridDisplayTXN. After any transaction change the handlers query SelectBatchTotal again and write
 * the count and sum into columns 19 and 20 of the current batch row, without reloading the upper
 * grid. Export, import and the PDF report act on the selected batch through progress forms and
 * ClassWritePDFreport. Nearly every handler is wrapped in try/catch, so an empty selection or a
 * missing cell ends it without a message.
 */
using System;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

using EldaNex;

using S1.Business;

namespace EldaNex
{
    /// <summary>
    /// Handlers read the grids by fixed column position, so the business layer's queries must
    /// return columns in the order these indexes expect. For a batch: key in 0, debit account in
    /// 10, value date in 15, the Generate flag in 18, and count and sum in 19 and 20. For a
    /// transaction: key in 0 and customer reference in 6.
    /// </summary>
    public class frmPayments : System.Windows.Forms.Form
    {
        /// <summary>
        /// Used only for the yyyyMMdd part of the default export and report file names, so that
        /// date stamp does not depend on the machine's culture settings.
        /// </summary>
        private CultureInfo culture = new CultureInfo("en-US");
        /// <summary>
        /// Row index of the selected batch, set by gridDisplayBAT and dgvDataSet1_CellClick. lblBat
        /// shows this value plus one.
        /// </summary>
        private int intRowSelect;
        /// <summary>
        /// Column index of the selected batch cell, stored next to intRowSelect whenever the
        /// selection is read.
        /// </summary>
        private int intColSelect;
        /// <summary>
        /// Batch key of the selected upper row, as text. It starts empty, and gridDisplayTXN turns
        /// an empty key into "0". dgvDataSet1_CellClick compares its old and new values to decide
        /// whether the lower grid must be reloaded.
        /// </summary>
        private string strKey = "";

        /// <summary>
        /// gridDisplayTXN stores each newly loaded transaction table here under the name "Table1",
        /// replacing the previous one.
        /// </summary>
        private DataSet dsSource = new DataSet("DataSetName");

        #region " Windows Form Designer generated code "

        /// <summary>
        /// The data is not loaded here. InitializeComponent wires Load to frmPayments_Load, which
        /// fills both grids once the form is shown.
        /// </summary>
        public frmPayments()
            : base()
        {
            //This call is required by the Windows Form Designer.
            InitializeComponent();
        }

        /// <summary>
        /// Releases the resources used by the Form.
        /// </summary>
        /// <param name="disposing">true if managed resources should be 
        /// disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components holds designer-created components. It is null when the designer added
            // none, which is why it is checked before disposing.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Always runs, whatever the disposing flag, so the base Form releases its own handle
            // and child controls.
            base.Dispose(disposing);
        }

        //Required by the Windows Form Designer
        private System.ComponentModel.IContainer components;

        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        private System.Windows.Forms.DataGridView dgvDataSet1;
        /// <summary>
        /// Shows the row count of the upper grid, which gridDisplayBAT writes as "N Batchs.".
        /// </summary>
        private System.Windows.Forms.Label lblRecord1;
        private System.Windows.Forms.Button btnEditTxn;
        private System.Windows.Forms.Button btnAddTxn;
        /// <summary>
        /// Transaction grid. Its contents always belong to the batch whose key was last passed to
        /// gridDisplayTXN.
        /// </summary>
        private System.Windows.Forms.DataGridView dgvDataSet2;
        /// <summary>
        /// Shows the row count of the lower grid, which gridDisplayTXN writes as "N Txns.".
        /// </summary>
        private System.Windows.Forms.Label lblRecord2;
        private System.Windows.Forms.Button btnDelTxn;
        private System.Windows.Forms.Button btnEditBatch;
        private System.Windows.Forms.Button btnAddBatch;
        private System.Windows.Forms.Button btnDelBatch;
        private System.Windows.Forms.Button btnExport;
        private System.Windows.Forms.Button btnReport;
        private System.Windows.Forms.Button btnImport;
        /// <summary>
        /// Shows the 1-based number of the selected batch row, formatted with "#,###".
        /// </summary>
        private System.Windows.Forms.Label lblBat;
        /// <summary>
        /// Shows the 1-based number of the selected transaction row. gridDisplayTXN resets it to
        /// "1" or "0".
        /// </summary>
        private System.Windows.Forms.Label lblTxn;
        /// <summary>
        /// Labelled "DEL All". It deletes every transaction of the selected batch but keeps the
        /// batch row itself.
        /// </summary>
        private System.Windows.Forms.Button btnClearAll;

        /// <summary>
        /// Both grids are read-only, with cell selection and no user add or delete, so every change
        /// goes through the buttons and dialogs. Clicks on column 18 of the upper grid toggle that
        /// flag in code instead of editing the cell. The upper grid sits at y=47 with height 129
        /// and the lower grid at y=219, and ResizeForm later stretches their widths and the lower
        /// grid's height.
        /// </summary>
        private void InitializeComponent()
        {
            dgvDataSet1 = new System.Windows.Forms.DataGridView();
            lblRecord1 = new System.Windows.Forms.Label();
            btnEditTxn = new System.Windows.Forms.Button();
            btnAddTxn = new System.Windows.Forms.Button();
            dgvDataSet2 = new System.Windows.Forms.DataGridView();
            lblRecord2 = new System.Windows.Forms.Label();
            btnDelTxn = new System.Windows.Forms.Button();
            btnEditBatch = new System.Windows.Forms.Button();
            btnAddBatch = new System.Windows.Forms.Button();
            btnDelBatch = new System.Windows.Forms.Button();
            btnExport = new System.Windows.Forms.Button();
            btnReport = new System.Windows.Forms.Button();
            btnImport = new System.Windows.Forms.Button();
            lblBat = new System.Windows.Forms.Label();
            lblTxn = new System.Windows.Forms.Label();
            btnClearAll = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)dgvDataSet1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dgvDataSet2).BeginInit();
            this.SuspendLayout();
            // 
            // dgvDataSet1
            // 
            dgvDataSet1.AllowUserToAddRows = false;
            dgvDataSet1.AllowUserToDeleteRows = false;
            dgvDataSet1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvDataSet1.Location = new System.Drawing.Point(4, 47);
            dgvDataSet1.Name = "dgvDataSet1";
            dgvDataSet1.ReadOnly = true;
            dgvDataSet1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            dgvDataSet1.Size = new System.Drawing.Size(715, 129);
            dgvDataSet1.TabIndex = 34;
            dgvDataSet1.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(dgvDataSet1_CellClick);
            dgvDataSet1.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(dgvDataSet1_CellDoubleClick);
            dgvDataSet1.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(dgvDataSet1_RowPostPaint);
            // 
            // lblRecord1
            // 
            lblRecord1.AutoSize = true;
            lblRecord1.Location = new System.Drawing.Point(660, 31);
            lblRecord1.Name = "lblRecord1";
            lblRecord1.Size = new System.Drawing.Size(59, 13);
            lblRecord1.TabIndex = 35;
            lblRecord1.Text = "0 Records.";
            lblRecord1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnEditTxn
            // 
            btnEditTxn.Location = new System.Drawing.Point(74, 184);
            btnEditTxn.Name = "btnEditTxn";
            btnEditTxn.Size = new System.Drawing.Size(62, 29);
            btnEditTxn.TabIndex = 30;
            btnEditTxn.Text = "EDIT";
            btnEditTxn.UseVisualStyleBackColor = true;
            btnEditTxn.Click += new System.EventHandler(btnEditTxn_Click);
            // 
            // btnAddTxn
            // 
            btnAddTxn.Location = new System.Drawing.Point(6, 184);
            btnAddTxn.Name = "btnAddTxn";
            btnAddTxn.Size = new System.Drawing.Size(62, 29);
            btnAddTxn.TabIndex = 29;
            btnAddTxn.Text = "ADD";
            btnAddTxn.UseVisualStyleBackColor = true;
            btnAddTxn.Click += new System.EventHandler(btnAddTxn_Click);
            // 
            // dgvDataSet2
            // 
            dgvDataSet2.AllowUserToAddRows = false;
            dgvDataSet2.AllowUserToDeleteRows = false;
            dgvDataSet2.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvDataSet2.Location = new System.Drawing.Point(4, 219);
            dgvDataSet2.Name = "dgvDataSet2";
            dgvDataSet2.ReadOnly = true;
            dgvDataSet2.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            dgvDataSet2.Size = new System.Drawing.Size(715, 333);
            dgvDataSet2.TabIndex = 28;
            dgvDataSet2.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(dgvDataSet2_CellClick);
            dgvDataSet2.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(dgvDataSet2_CellDoubleClick);
            dgvDataSet2.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(dgvDataSet2_DataBindingComplete);
            dgvDataSet2.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(dgvDataSet2_RowPostPaint);
            // 
            // lblRecord2
            // 
            lblRecord2.AutoSize = true;
            lblRecord2.Location = new System.Drawing.Point(660, 203);
            lblRecord2.Name = "lblRecord2";
            lblRecord2.Size = new System.Drawing.Size(59, 13);
            lblRecord2.TabIndex = 33;
            lblRecord2.Text = "0 Records.";
            lblRecord2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnDelTxn
            // 
            btnDelTxn.Location = new System.Drawing.Point(142, 184);
            btnDelTxn.Name = "btnDelTxn";
            btnDelTxn.Size = new System.Drawing.Size(62, 29);
            btnDelTxn.TabIndex = 31;
            btnDelTxn.Text = "DEL";
            btnDelTxn.UseVisualStyleBackColor = true;
            btnDelTxn.Click += new System.EventHandler(btnDelTxn_Click);
            // 
            // btnEditBatch
            // 
            btnEditBatch.Location = new System.Drawing.Point(74, 12);
            btnEditBatch.Name = "btnEditBatch";
            btnEditBatch.Size = new System.Drawing.Size(62, 29);
            btnEditBatch.TabIndex = 37;
            btnEditBatch.Text = "EDIT";
            btnEditBatch.UseVisualStyleBackColor = true;
            btnEditBatch.Click += new System.EventHandler(btnEditBatch_Click);
            // 
            // btnAddBatch
            // 
            btnAddBatch.Location = new System.Drawing.Point(6, 12);
            btnAddBatch.Name = "btnAddBatch";
            btnAddBatch.Size = new System.Drawing.Size(62, 29);
            btnAddBatch.TabIndex = 36;
            btnAddBatch.Text = "ADD";
            btnAddBatch.UseVisualStyleBackColor = true;
            btnAddBatch.Click += new System.EventHandler(btnAddBatch_Click);
            // 
            // btnDelBatch
            // 
            btnDelBatch.Location = new System.Drawing.Point(142, 12);
            btnDelBatch.Name = "btnDelBatch";
            btnDelBatch.Size = new System.Drawing.Size(62, 29);
            btnDelBatch.TabIndex = 38;
            btnDelBatch.Text = "DEL";
            btnDelBatch.UseVisualStyleBackColor = true;
            btnDelBatch.Click += new System.EventHandler(btnDelBatch_Click);
            // 
            // btnExport
            // 
            btnExport.BackColor = System.Drawing.Color.FromArgb(192, 192, 255);
            btnExport.Location = new System.Drawing.Point(277, 12);
            btnExport.Name = "btnExport";
            btnExport.Size = new System.Drawing.Size(62, 29);
            btnExport.TabIndex = 105;
            btnExport.Text = "Export";
            btnExport.UseVisualStyleBackColor = false;
            btnExport.Click += new System.EventHandler(btnExport_Click);
            // 
            // btnReport
            // 
            btnReport.BackColor = System.Drawing.Color.Orange;
            btnReport.Location = new System.Drawing.Point(277, 184);
            btnReport.Name = "btnReport";
            btnReport.Size = new System.Drawing.Size(62, 29);
            btnReport.TabIndex = 106;
            btnReport.Text = "Report";
            btnReport.UseVisualStyleBackColor = false;
            btnReport.Click += new System.EventHandler(btnReport_Click);
            // 
            // btnImport
            // 
            btnImport.BackColor = System.Drawing.Color.FromArgb(192, 192, 255);
            btnImport.Location = new System.Drawing.Point(345, 12);
            btnImport.Name = "btnImport";
            btnImport.Size = new System.Drawing.Size(62, 29);
            btnImport.TabIndex = 107;
            btnImport.Text = "Import";
            btnImport.UseVisualStyleBackColor = false;
            btnImport.Click += new System.EventHandler(btnImport_Click);
            // 
            // lblBat
            // 
            lblBat.AutoSize = true;
            lblBat.Location = new System.Drawing.Point(232, 20);
            lblBat.Name = "lblBat";
            lblBat.Size = new System.Drawing.Size(13, 13);
            lblBat.TabIndex = 108;
            lblBat.Text = "0";
            lblBat.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTxn
            // 
            lblTxn.AutoSize = true;
            lblTxn.Location = new System.Drawing.Point(232, 192);
            lblTxn.Name = "lblTxn";
            lblTxn.Size = new System.Drawing.Size(13, 13);
            lblTxn.TabIndex = 109;
            lblTxn.Text = "0";
            lblTxn.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnClearAll
            // 
            btnClearAll.Location = new System.Drawing.Point(413, 184);
            btnClearAll.Name = "btnClearAll";
            btnClearAll.Size = new System.Drawing.Size(62, 29);
            btnClearAll.TabIndex = 110;
            btnClearAll.Text = "DEL All";
            btnClearAll.UseVisualStyleBackColor = true;
            btnClearAll.Click += new System.EventHandler(btnClearAll_Click);
            // 
            // frmPayments
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(733, 534);
            Controls.Add(btnClearAll);
            Controls.Add(lblTxn);
            Controls.Add(lblBat);
            Controls.Add(btnImport);
            Controls.Add(btnReport);
            Controls.Add(btnExport);
            Controls.Add(btnEditBatch);
            Controls.Add(btnAddBatch);
            Controls.Add(btnDelBatch);
            Controls.Add(dgvDataSet1);
            Controls.Add(lblRecord1);
            Controls.Add(btnEditTxn);
            Controls.Add(btnAddTxn);
            Controls.Add(dgvDataSet2);
            Controls.Add(lblRecord2);
            Controls.Add(btnDelTxn);
            Name = "frmPayments";
            ShowInTaskbar = false;
            Text = "Payments";
            WindowState = System.Windows.Forms.FormWindowState.Maximized;
            FormClosed += new System.Windows.Forms.FormClosedEventHandler(frmPayments_FormClosed);
            Load += new System.EventHandler(frmPayments_Load);
            Resize += new System.EventHandler(frmPayments_Resize);
            ((System.ComponentModel.ISupportInitialize)dgvDataSet1).EndInit();
            ((System.ComponentModel.ISupportInitialize)dgvDataSet2).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        #region "Function"
        /// <summary>
        /// gridDisplay first loads the batches, which sets strKey from the first selected row, and
        /// then loads that batch's transactions. The lower grid therefore opens on the batch the
        /// upper grid shows as selected.
        /// </summary>
        private void frmPayments_Load(System.Object sender, System.EventArgs e)
        {
            gridDisplay();
        }

        /// <summary>
        /// Reports the close back to frmMain by setting its static Menu12 flag and incrementing its
        /// static Config counter.
        /// </summary>
        private void frmPayments_FormClosed(object sender, FormClosedEventArgs e)
        {
            frmMain.Menu12 = true;
            frmMain.Config++;
        }

        private void frmPayments_Resize(object sender, System.EventArgs e)
        {
            // Runs on every size change, including the switch to the Maximized state set in
            // InitializeComponent.
            ResizeForm();
        }
        /// <summary>
        /// Stretches both grids to the form width and the lower grid to the form height. The record
        /// labels move with the grids so they stay right-aligned.
        /// </summary>
        private void ResizeForm()
        {
            // Widths only change above 750 pixels, so shrinking the form below that leaves the
            // last widths in place. For example, a 1000-pixel form makes both grids 972 wide and
            // puts both record labels at 919.
            if (this.Width > 750)
            {
                dgvDataSet1.Width = this.Width - 28;
                dgvDataSet2.Width = this.Width - 28;
                lblRecord1.Left = dgvDataSet1.Width - 53;
                lblRecord2.Left = dgvDataSet2.Width - 53;
            }
            if (this.Height > this.Top)
            {
                // The lower grid ends 45 pixels above the form's bottom edge. For example, with
                // Height 800 and the grid's Top at 219, its height becomes 536.
                dgvDataSet2.Height = this.Height - dgvDataSet2.Top - 45;
            }
        }
        /// <summary>
        /// Opens the batch dialog in ADD mode with key "0". It reloads both grids only when the
        /// dialog reports Status true, and then tries to reselect the row index that was selected
        /// before.
        /// </summary>
        private void btnAddBatch_Click(object sender, System.EventArgs e)
        {
            int intR1 = 0;

            try
            {
                // With an empty grid SelectedCells is empty, so the index is only read when rows
                // exist. Otherwise intR1 stays 0.
                if (dgvDataSet1.RowCount > 0)
                {
                    intR1 = dgvDataSet1.SelectedCells[0].RowIndex;
                    int intC1 = dgvDataSet1.SelectedCells[0].ColumnIndex;
                }

                frmPayBatch frmPayBatch = new frmPayBatch();
                frmPayBatch.MasterName = "ADD (BATCH)";
                frmPayBatch.Key = "0";
                frmPayBatch.Action = "ADD";
                frmPayBatch.ShowDialog();
                // Status true means the dialog saved a batch. Cancelling leaves the grids as they
                // were.
                if (frmPayBatch.Status == true)
                {
                    gridDisplay();
                }

                // Reselection is skipped when there is one row or none. With one row, the binding
                // already selects that row.
                if (dgvDataSet1.RowCount > 1)
                {
                    dgvDataSet1.Refresh();
                    // Column 9 is the first visible column, because gridDisplayBAT hides columns 0
                    // to 8 and a hidden cell cannot become the current cell. An index past the new
                    // last row throws, and the outer catch ends the handler.
                    dgvDataSet1.CurrentCell = dgvDataSet1[9, intR1];
                    dgvDataSet1.Rows[intR1].Selected = true;
                    dgvDataSet1.FirstDisplayedCell = dgvDataSet1.CurrentCell;
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Edits the selected batch, found by its column 0 key. After a save it reloads only the
        /// upper grid. It then restores the same row and reloads that batch's transactions, because
        /// gridDisplayBAT does not touch the lower grid.
        /// </summary>
        private void btnEditBatch_Click(object sender, System.EventArgs e)
        {
            bool blnFlag = true;

            int intR1;
            int intC1;

            string strS5 = "";
            string strS6 = "";
            try
            {
                // With no batch selected this throws, and the empty catch ends the handler before
                // any dialog opens.
                intR1 = dgvDataSet1.SelectedCells[0].RowIndex;
                intC1 = dgvDataSet1.SelectedCells[0].ColumnIndex;
                // Column 0 holds the batch key, which is passed as the dialog's Key and used again
                // below for the transaction reload.
                strS5 = dgvDataSet1.Rows[intR1].Cells[0].Value.ToString();
                strS6 = "\r\n Cust. Ref. : " + dgvDataSet1.Rows[intR1].Cells[4].Value.ToString() + "\r\n Batch Ref. : " + dgvDataSet1.Rows[intR1].Cells[6].Value.ToString();

                frmPayBatch frmPayBatch = new frmPayBatch();
                frmPayBatch.MasterName = "EDIT (BATCH)";
                frmPayBatch.Key = strS5;
                frmPayBatch.Action = "EDIT";
                frmPayBatch.ShowDialog();
                if (frmPayBatch.Status == true)
                {
                    // blnFlag is always true, so these two branches cover both values of
                    // CompanyAccLevel. The flag decides the AccLevel argument of SelectAllRight.
                    if (frmMain.CompanyAccLevel == false)
                    {
                        gridDisplayBAT(frmMain.CompanyCode, false);
                    }
                    else if (frmMain.CompanyAccLevel == blnFlag)
                    {
                        gridDisplayBAT(frmMain.CompanyCode, true);
                    }
                }

                // Runs even when the dialog was cancelled, so the selection returns to the edited
                // row and column 9 (the first visible column) in either case.
                dgvDataSet1.Refresh();
                dgvDataSet1.CurrentCell = dgvDataSet1[9, intR1];
                dgvDataSet1.Rows[intR1].Selected = true;
                dgvDataSet1.FirstDisplayedCell = dgvDataSet1.CurrentCell;
                // Uses the key read before the dialog opened, so the lower grid shows the edited
                // batch even if the reload moved the selection.
                gridDisplayTXN(strS5);
            }
            catch
            {
            }
        }
        /// <summary>
        /// Deletes the selected batch after a Yes/No confirmation that shows the values from
        /// columns 12 and 14, which have the headers Cust. Ref. and Batch Ref.
        /// </summary>
        private void btnDelBatch_Click(object sender, System.EventArgs e)
        {
            int intR1;
            int intC1;
            string strS5 = "";
            string strS6 = "";

            try
            {
                intR1 = dgvDataSet1.SelectedCells[0].RowIndex;
                intC1 = dgvDataSet1.SelectedCells[0].ColumnIndex;
                strS5 = dgvDataSet1.Rows[intR1].Cells[0].Value.ToString();
                strS6 = "\r\n Cust. Ref : " + dgvDataSet1.Rows[intR1].Cells[12].Value.ToString() + "\r\n Batch Ref : " + dgvDataSet1.Rows[intR1].Cells[14].Value.ToString();

                // An empty column 0 value gives an empty key, and then nothing is asked or
                // deleted.
                if (strS5 != "")
                {
                    string vbMsg = "Delete " + this.Text;
                    string vbMsg1 = "Do you want to delete record Batch " + " ? " + strS6;
                    DialogResult dlgResult = MessageBox.Show(vbMsg1, vbMsg, MessageBoxButtons.YesNo);
                    if (dlgResult == DialogResult.Yes)
                    {
                        bool blnFlag = false;

                        blPAYBATCH BL0 = new blPAYBATCH();
                        // Convert.ToInt64 throws on a key that is not numeric. The outer catch
                        // then ends the handler without a message.
                        blnFlag = BL0.TransDeleteByIxBatchno(Convert.ToInt64(strS5));
                        // Only a true result from the business layer counts as deleted. False
                        // leaves the grids unchanged and shows no message.
                        if (blnFlag == true)
                        {
                            MessageBox.Show("Batch has been deleted.", "DEL", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            // Reloads both grids, so the transactions shown follow whichever batch
                            // is selected after the reload.
                            gridDisplay();
                            dgvDataSet1.Refresh();
                            // Tries to select the row at the deleted row's old index. If the
                            // deleted batch was the last row, that index no longer exists, the
                            // line throws, and the catch ends the handler after the success
                            // message has already been shown.
                            dgvDataSet1.CurrentCell = dgvDataSet1[9, intR1];
                            dgvDataSet1.Rows[intR1].Selected = true;
                            dgvDataSet1.FirstDisplayedCell = dgvDataSet1.CurrentCell;
                        }
                    }
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Writes the selected batch to a text file through frmProgressBar3 in WRITEFILE mode. The
        /// batch key and the column 10 value, headed Debit Account, are passed as Key1 and Key2.
        /// </summary>
        private void btnExport_Click(object sender, System.EventArgs e)
        {
            int intR1;
            int intC1;
            string strS5 = "";
            string strS6 = "";

            try
            {
                // With no batch selected this throws, and the outer catch ends the handler before
                // the save dialog opens.
                intR1 = dgvDataSet1.SelectedCells[0].RowIndex;
                intC1 = dgvDataSet1.SelectedCells[0].ColumnIndex;
                strS5 = dgvDataSet1.Rows[intR1].Cells[0].Value.ToString();
                strS6 = dgvDataSet1.Rows[intR1].Cells[10].Value.ToString();

                SaveFileDialog saveFileDialog1 = new SaveFileDialog();
                saveFileDialog1.Title = "Save File";
                saveFileDialog1.Filter = "Text File (*.txt)|*.txt|All Files|*.*";
                saveFileDialog1.InitialDirectory = ConfigXML.strOutput_Folder;
                // The default name is a fixed prefix, an underscore and today's date as yyyyMMdd,
                // formatted with the en-US culture field.
                saveFileDialog1.FileName = "SCB" + "_" + DateTime.Now.ToString("yyyyMMdd", culture);
                saveFileDialog1.FilterIndex = 1;
                if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        // A save dialog allows only one file, so FileNames holds that single path.
                        // The progress form receives the path as this array.
                        string[] strQ22 = saveFileDialog1.FileNames;
                        string strQ23 = saveFileDialog1.FileName.ToString();

                        // An empty chosen name skips the write and shows no message.
                        if (strQ23 != "")
                        {
                            frmProgressBar3 frmProcess = new frmProgressBar3();
                            frmProcess.Extension = "S1_PAYMENT";
                            frmProcess.Action = "WRITEFILE";
                            frmProcess.bolWrite = true;
                            frmProcess.strWriteEncode = ConfigXML.strOutput_Encode;
                            frmProcess.strSourceFile = strQ22;
                            frmProcess.Key1 = strS5;
                            frmProcess.Key2 = strS6;
                            frmProcess.ShowDialog();
                            // The success message depends only on the progress form's Status. A
                            // false Status closes silently.
                            if (frmProcess.Status == true)
                            {
                                MessageBox.Show("Successfully", "Completed", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Generates a PDF report for the selected batch. The first try collects the batch key, the
        /// Debit Account (column 10), the Account Name (column 9) and the Value Date (column 15). A
        /// failure there leaves the values empty and still lets the save dialog open.
        /// </summary>
        private void btnReport_Click(object sender, System.EventArgs e)
        {
            string strSaveFileName;

            int intR1;

            string strS5 = "";
            string strS6 = "";
            string strS7 = "";

            string strDate = "";

            try
            {
                intR1 = dgvDataSet1.SelectedCells[0].RowIndex;
                int intC1 = dgvDataSet1.SelectedCells[0].ColumnIndex;
                strS5 = dgvDataSet1.Rows[intR1].Cells[0].Value.ToString();
                strS6 = dgvDataSet1.Rows[intR1].Cells[10].Value.ToString();
                strS7 = dgvDataSet1.Rows[intR1].Cells[9].Value.ToString();

                DateTime dteDate;
                // The date is formatted as dd/MMM/yyyy without an explicit culture, so the month
                // abbreviation follows the machine's current culture.
                dteDate = Convert.ToDateTime(dgvDataSet1.Rows[intR1].Cells[15].Value);
                strDate = dteDate.ToString("dd/MMM/yyyy");
            }
            catch
            {
            }

            try
            {
                SaveFileDialog saveFileDialog1 = new SaveFileDialog();
                saveFileDialog1.Title = "Save File";
                saveFileDialog1.Filter = "PDF File (*.pdf)|*.pdf";
                saveFileDialog1.InitialDirectory = ConfigXML.strReport_Folder;
                // Default name is "Report_", the debit account, an underscore and the date. When
                // the selection could not be read the account part is empty, giving "Report__"
                // followed by the date.
                saveFileDialog1.FileName = "Report_" + strS6 + "_" + DateTime.Now.ToString("yyyyMMdd", culture);
                saveFileDialog1.FilterIndex = 1;
                if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    strSaveFileName = saveFileDialog1.FileName;
                    var fileInfo = new FileInfo(strSaveFileName);
                    // A non-empty name is needed to write anything. The message below appears only
                    // when the dialog returned OK with an empty name.
                    if (strSaveFileName != "")
                    {
                        // Without a batch key no file is created, and no message says so.
                        if (strS5 != "")
                        {
                            // FileMode.Create truncates an existing file of the same name, so the
                            // report replaces it.
                            FileStream fsStream = new FileStream(strSaveFileName, FileMode.Create);
                            // Passes the open stream and its path together with the batch key,
                            // debit account, account name, company code and formatted value date.
                            ClassWritePDFreport.doGeneratePDF(fsStream, strSaveFileName, strS5, strS6, strS7, frmMain.CompanyCode, strDate);

                        }
                    }
                    else
                    {
                        MessageBox.Show("Please select file", "Save File", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
            }
            catch (Exception eX)
            {
                MessageBox.Show(eX.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Imports transactions from a file into the selected batch through frmProgressBar2 in
        /// READFILE mode. It then reloads the lower grid and refreshes the batch's count and sum
        /// cells.
        /// </summary>
        private void btnImport_Click(object sender, System.EventArgs e)
        {
            int intR1;
            int intC1;
            string strS5 = "";
            string strS6 = "";

            try
            {
                // With no batch selected this throws, and the outermost catch ends the handler
                // before the open dialog appears.
                intR1 = dgvDataSet1.SelectedCells[0].RowIndex;
                intC1 = dgvDataSet1.SelectedCells[0].ColumnIndex;
                strS5 = dgvDataSet1.Rows[intR1].Cells[0].Value.ToString();
                strS6 = dgvDataSet1.Rows[intR1].Cells[10].Value.ToString();

                // Opens in the configured input folder. The first filter, All Files, is
                // preselected, so CSV or text files are not required. Only one file can be picked.
                OpenFileDialog openFileDialog1 = new OpenFileDialog
                {
                    InitialDirectory = ConfigXML.strInput_Folder,
                    Title = "Select File",
                    Filter = "All Files|*.*|CSV File (*.csv)|*.csv|TEXT File (*.txt)|*.txt",
                    FilterIndex = 1,
                    Multiselect = false,
                    ShowReadOnly = false
                };
                if (openFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        string strQ20 = openFileDialog1.FileName;
                        string strQ21 = openFileDialog1.FileName.ToString();

                        try
                        {
                            // A file that cannot be found, even after conversion to a full path,
                            // produces a warning and is not imported.
                            if (!System.IO.File.Exists(strQ21))
                            {
                                strQ21 = Path.GetFullPath(strQ21);

                                if (!System.IO.File.Exists(strQ21))
                                {
                                    MessageBox.Show("Please give in the path to the data file.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                }
                            }
                            else
                            {
                                frmProgressBar2 frmProgressBar2 = new frmProgressBar2();
                                frmProgressBar2.Extension = "PAYMENT";
                                frmProgressBar2.Action = "READFILE";
                                frmProgressBar2.bolRead = true;
                                frmProgressBar2.strReadEncode = ConfigXML.strInput_Encode;
                                // The batch key and debit account go in as Key1 and Key2, and the
                                // input encoding comes from the configuration.
                                frmProgressBar2.strSourceFile = strQ20;
                                frmProgressBar2.Key1 = strS5;
                                frmProgressBar2.Key2 = strS6;
                                frmProgressBar2.ShowDialog();
                                // Reloads the transactions whatever the progress form's outcome,
                                // so the grid shows what was actually stored.
                                gridDisplayTXN(strS5);

                                // Count Sum AmountDue
                                blPAYBATCH BL0 = new blPAYBATCH();
                                DataTable dt0 = new DataTable();
                                DataRow dr;
                                short shrR1 = 0;
                                decimal decQ1 = 0;
                                // SelectBatchTotal returns the batch's transaction count and
                                // amount sum in its first row. A DBNull in either column leaves 0,
                                // and no row at all leaves both cells untouched.
                                dt0 = BL0.SelectBatchTotal(Convert.ToInt64(strS5));
                                if (dt0.Rows.Count > 0)
                                {
                                    dr = dt0.Rows[0];
                                    if (dr["CountTxn"] != System.DBNull.Value)
                                    {
                                        // Convert.ToInt16 throws OverflowException above 32767
                                        // transactions, for example 40000. The catch below then
                                        // shows the message and the cells keep their old values.
                                        shrR1 = Convert.ToInt16(dr["CountTxn"]);
                                    }

                                    if (dr["SumTxn"] != System.DBNull.Value)
                                    {
                                        decQ1 = Convert.ToDecimal(dr["SumTxn"]);
                                    }

                                    // Writes into the bound row of the current batch so the Total
                                    // Item and Total Amount columns update without reloading the
                                    // upper grid and losing its selection.
                                    dgvDataSet1.Rows[dgvDataSet1.CurrentRow.Index].Cells[19].Value = shrR1;
                                    dgvDataSet1.Rows[dgvDataSet1.CurrentRow.Index].Cells[20].Value = decQ1;

                                }
                            }
                        }
                        catch (Exception exp)
                        {
                            MessageBox.Show(exp.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    }
                    catch (Exception exc)
                    {
                        MessageBox.Show(exc.Message, "Input File", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Adds a transaction to the selected batch. The dialog receives the batch key, debit
        /// account and value date, with key "0" for the new transaction. After a save it reloads
        /// the lower grid, reselects a row and refreshes the batch totals.
        /// </summary>
        private void btnAddTxn_Click(object sender, System.EventArgs e)
        {
            int intR1;
            int intC1;
            string strS5 = "0";
            string strS6 = "";
            string strS7 = "0";
            DateTime dteS8 = DateTime.MinValue;

            try
            {
                // With no batch selected this throws, and the outer catch ends the handler before
                // the dialog opens.
                intR1 = dgvDataSet1.SelectedCells[0].RowIndex;
                intC1 = dgvDataSet1.SelectedCells[0].ColumnIndex;
                strS5 = dgvDataSet1.Rows[intR1].Cells[0].Value.ToString();
                strS6 = dgvDataSet1.Rows[intR1].Cells[10].Value.ToString();
                // The batch's Value Date (column 15) is passed as the dialog's PayDate.
                dteS8 = Convert.ToDateTime(dgvDataSet1.Rows[intR1].Cells[15].Value);
                // When transactions exist, intR1 switches to the selected transaction row so that
                // row can be restored after the reload. With an empty lower grid it keeps the
                // batch row index.
                if (dgvDataSet2.RowCount > 0)
                {
                    intR1 = dgvDataSet2.SelectedCells[0].RowIndex;
                    intC1 = dgvDataSet2.SelectedCells[0].ColumnIndex;
                }

                frmPayTxn frmPayTxn = new frmPayTxn();
                frmPayTxn.MasterName = "ADD (TXN.)";
                frmPayTxn.Key1 = strS5;
                frmPayTxn.Key2 = strS6;
                frmPayTxn.Key3 = strS7;
                frmPayTxn.PayDate = dteS8;
                frmPayTxn.Action = "ADD";
                frmPayTxn.ShowDialog();
                if (frmPayTxn.Status == true)
                {
                    gridDisplayTXN(strS5);
                }

                if (dgvDataSet2.RowCount > 1)
                {
                    dgvDataSet2.Refresh();
                    // Column 2 is the first visible transaction column, because gridDisplayTXN
                    // hides columns 0 and 1.
                    dgvDataSet2.CurrentCell = dgvDataSet2[2, intR1];
                    dgvDataSet2.Rows[intR1].Selected = true;
                    dgvDataSet2.FirstDisplayedCell = dgvDataSet2.CurrentCell;
                }

                // Totals are only queried again when the dialog saved. The batch row is read again
                // from the upper grid's selection.
                if (frmPayTxn.Status == true)
                {
                    // Count Sum AmountDue
                    try
                    {
                        string strQ1 = "0";
                        intR1 = dgvDataSet1.SelectedCells[0].RowIndex;
                        intC1 = dgvDataSet1.SelectedCells[0].ColumnIndex;
                        strQ1 = dgvDataSet1.Rows[intR1].Cells[0].Value.ToString();
                        blPAYBATCH BL0 = new blPAYBATCH();
                        DataTable dt0 = new DataTable();
                        DataRow dr;
                        short shrR1 = 0;
                        decimal decQ1 = 0;
                        dt0 = BL0.SelectBatchTotal(Convert.ToInt64(strQ1));
                        if (dt0.Rows.Count > 0)
                        {
                            dr = dt0.Rows[0];
                            if (dr["CountTxn"] != System.DBNull.Value)
                            {
                                shrR1 = Convert.ToInt16(dr["CountTxn"]);
                            }

                            if (dr["SumTxn"] != System.DBNull.Value)
                            {
                                decQ1 = Convert.ToDecimal(dr["SumTxn"]);
                            }

                            // Same in-memory update as in the import: the count goes to column 19
                            // and the sum to column 20 of the current batch row. A failed query is
                            // ignored by the empty catch.
                            dgvDataSet1.Rows[dgvDataSet1.CurrentRow.Index].Cells[19].Value = shrR1;
                            dgvDataSet1.Rows[dgvDataSet1.CurrentRow.Index].Cells[20].Value = decQ1;

                        }

                    }
                    catch 
                    {

                    }


                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Edits the selected transaction. It needs a selection in both grids, because the dialog
        /// gets the batch key, debit account, value date and the transaction key from column 0 of
        /// the lower grid.
        /// </summary>
        private void btnEditTxn_Click(object sender, System.EventArgs e)
        {
            int intR1;
            int intC1;
            string strS5 = "0";
            string strS6 = "";
            DateTime dteS8 = DateTime.MinValue;

            string strS7 = "0";

            try
            {
                intR1 = dgvDataSet1.SelectedCells[0].RowIndex;
                intC1 = dgvDataSet1.SelectedCells[0].ColumnIndex;
                strS5 = dgvDataSet1.Rows[intR1].Cells[0].Value.ToString();
                strS6 = dgvDataSet1.Rows[intR1].Cells[10].Value.ToString();
                dteS8 = Convert.ToDateTime(dgvDataSet1.Rows[intR1].Cells[15].Value);

                // With an empty lower grid SelectedCells is empty and this throws, so no dialog
                // opens and nothing is shown.
                intR1 = dgvDataSet2.SelectedCells[0].RowIndex;
                intC1 = dgvDataSet2.SelectedCells[0].ColumnIndex;
                strS7 = dgvDataSet2.Rows[intR1].Cells[0].Value.ToString();

                frmPayTxn frmPayTxn = new frmPayTxn();
                frmPayTxn.MasterName = "EDIT (TXN.)";
                frmPayTxn.Key1 = strS5;
                frmPayTxn.Key2 = strS6;
                frmPayTxn.Key3 = strS7;
                frmPayTxn.PayDate = dteS8;
                frmPayTxn.Action = "EDIT";
                frmPayTxn.ShowDialog();
                if (frmPayTxn.Status == true)
                {
                    gridDisplayTXN(strS5);
                }

                // Runs whether or not the dialog saved, restoring the edited row at column 2 after
                // a possible reload.
                dgvDataSet2.Refresh();
                dgvDataSet2.CurrentCell = dgvDataSet2[2, intR1];
                dgvDataSet2.Rows[intR1].Selected = true;
                dgvDataSet2.FirstDisplayedCell = dgvDataSet2.CurrentCell;

                // Only a saved edit can change the amount, so totals are refreshed only then.
                if (frmPayTxn.Status == true)
                {
                    // Count Sum AmountDue
                    try
                    {
                        string strQ1 = "0";
                        intR1 = dgvDataSet1.SelectedCells[0].RowIndex;
                        intC1 = dgvDataSet1.SelectedCells[0].ColumnIndex;
                        strQ1 = dgvDataSet1.Rows[intR1].Cells[0].Value.ToString();
                        blPAYBATCH BL0 = new blPAYBATCH();
                        DataTable dt0 = new DataTable();
                        DataRow dr;
                        short shrR1 = 0;
                        decimal decQ1 = 0;
                        dt0 = BL0.SelectBatchTotal(Convert.ToInt64(strQ1));
                        if (dt0.Rows.Count > 0)
                        {
                            dr = dt0.Rows[0];
                            if (dr["CountTxn"] != System.DBNull.Value)
                            {
                                shrR1 = Convert.ToInt16(dr["CountTxn"]);
                            }

                            if (dr["SumTxn"] != System.DBNull.Value)
                            {
                                decQ1 = Convert.ToDecimal(dr["SumTxn"]);
                            }

                            dgvDataSet1.Rows[dgvDataSet1.CurrentRow.Index].Cells[19].Value = shrR1;
                            dgvDataSet1.Rows[dgvDataSet1.CurrentRow.Index].Cells[20].Value = decQ1;

                        }
                    }
                    catch 
                    {

                    }


                }

            }
            catch
            {
            }
        }
        /// <summary>
        /// Deletes the selected transaction after a confirmation that shows the batch's Cust. Ref.
        /// (upper column 12) and the transaction's Cust. Ref. (lower column 6). It then restores
        /// the selection, reloads the lower grid and refreshes the batch totals.
        /// </summary>
        private void btnDelTxn_Click(object sender, System.EventArgs e)
        {
            int intR1;
            int intC1;

            string strS5 = "0";
            string strS6 = "";
            string strS7 = "0";
            string strS8 = "";

            try
            {
                intR1 = dgvDataSet1.SelectedCells[0].RowIndex;
                intC1 = dgvDataSet1.SelectedCells[0].ColumnIndex;
                strS5 = dgvDataSet1.Rows[intR1].Cells[0].Value.ToString();
                strS6 = dgvDataSet1.Rows[intR1].Cells[10].Value.ToString();
                strS8 = "\r\n Batch Cust. Ref : " + dgvDataSet1.Rows[intR1].Cells[12].Value.ToString();

                // With no transaction selected this throws, and the outer catch ends the handler
                // before any confirmation.
                intR1 = dgvDataSet2.SelectedCells[0].RowIndex;
                intC1 = dgvDataSet2.SelectedCells[0].ColumnIndex;
                strS7 = dgvDataSet2.Rows[intR1].Cells[0].Value.ToString();
                strS8 = strS8 + "\r\n Txn. Cust. Ref. : " + dgvDataSet2.Rows[intR1].Cells[6].Value.ToString();

                intR1 = dgvDataSet2.SelectedCells[0].RowIndex;
                intC1 = dgvDataSet2.SelectedCells[0].ColumnIndex;

                // The confirmation is gated on the batch's debit account text (column 10) being
                // non-empty.
                if (strS6 != "")
                {
                    string vbMsg = "Delete " + this.Text;
                    string vbMsg1 = "Do you want to delete record Txn. " + " ? " + strS8;
                    DialogResult dlgResult = MessageBox.Show(vbMsg1, vbMsg, MessageBoxButtons.YesNo);
                    if (dlgResult == DialogResult.Yes)
                    {
                        bool blnFlag = false;

                        blPAYTXN BL0 = new blPAYTXN();
                        // Deletes by the transaction key from column 0 of the lower grid,
                        // converted to Int64.
                        blnFlag = BL0.TransDeleteByIxTxnno(Convert.ToInt64(strS7));

                        if (blnFlag == true)
                        {
                            MessageBox.Show("Txn. has been deleted.", "DEL", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            // Selection is restored on the grid as it was before the reload below.
                            // A failure here is ignored so that the reload still runs.
                            try
                            {
                                dgvDataSet2.Refresh();
                                dgvDataSet2.CurrentCell = dgvDataSet2[2, intR1];
                                dgvDataSet2.Rows[intR1].Selected = true;
                                dgvDataSet2.FirstDisplayedCell = dgvDataSet2.CurrentCell;
                            }
                            catch
                            {
                            }
                            // Reloads the batch's transactions, so the deleted row disappears from
                            // the lower grid.
                            gridDisplayTXN(strS5);
                        }

                        // Count Sum AmountDue
                        if (blnFlag == true)
                        {
                            try
                            {
                                string strQ1 = "0";
                                intR1 = dgvDataSet1.SelectedCells[0].RowIndex;
                                intC1 = dgvDataSet1.SelectedCells[0].ColumnIndex;
                                strQ1 = dgvDataSet1.Rows[intR1].Cells[0].Value.ToString();
                                blPAYBATCH BL1 = new blPAYBATCH();
                                DataTable dt0 = new DataTable();
                                DataRow dr;
                                short shrR1 = 0;
                                decimal decQ1 = 0;
                                dt0 = BL1.SelectBatchTotal(Convert.ToInt64(strQ1));
                                if (dt0.Rows.Count > 0)
                                {
                                    dr = dt0.Rows[0];
                                    if (dr["CountTxn"] != System.DBNull.Value)
                                    {
                                        shrR1 = Convert.ToInt16(dr["CountTxn"]);
                                    }

                                    if (dr["SumTxn"] != System.DBNull.Value)
                                    {
                                        decQ1 = Convert.ToDecimal(dr["SumTxn"]);
                                    }

                                    dgvDataSet1.Rows[dgvDataSet1.CurrentRow.Index].Cells[19].Value = shrR1;
                                    dgvDataSet1.Rows[dgvDataSet1.CurrentRow.Index].Cells[20].Value = decQ1;

                                }

                            }
                            catch 
                            {

                            }


                        }
                    }
                }

            }
            catch
            {
            }
        }

        /// <summary>
        /// Deletes every transaction of the selected batch through blPAYTXN, keyed by the batch
        /// key. The batch row stays, and its count and sum cells are then refreshed.
        /// </summary>
        private void btnClearAll_Click(object sender, System.EventArgs e)
        {
            int intR1;
            int intC1;
            string strS5 = "";
            string strS6 = "";

            try
            {
                intR1 = dgvDataSet1.SelectedCells[0].RowIndex;
                intC1 = dgvDataSet1.SelectedCells[0].ColumnIndex;
                strS5 = dgvDataSet1.Rows[intR1].Cells[0].Value.ToString();
                // The confirmation shows the batch's Cust. Ref. (column 12) and Batch Ref. (column
                // 14).
                strS6 = "\r\n Cust. Ref : " + dgvDataSet1.Rows[intR1].Cells[12].Value.ToString() + "\r\n Batch Ref : " + dgvDataSet1.Rows[intR1].Cells[14].Value.ToString();

                if (strS5 != "")
                {
                    string vbMsg = "Delete All " + this.Text;
                    string vbMsg1 = "Do you want to delete all Txn. record in Batch " + " ? " + strS6;
                    DialogResult dlgResult = MessageBox.Show(vbMsg1, vbMsg, MessageBoxButtons.YesNo);
                    if (dlgResult == DialogResult.Yes)
                    {
                        bool blnFlag = false;

                        blPAYTXN BL0 = new blPAYTXN();
                        // This is the transaction layer's delete by batch number, so only the
                        // batch's transactions are removed, not the batch itself.
                        blnFlag = BL0.TransDeleteByIxBatchno(Convert.ToInt64(strS5));
                        if (blnFlag == true)
                        {
                            MessageBox.Show("All Txn. has been deleted.", "DEL", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            try
                            {
                                // Reselects the same batch row at column 9, the first visible
                                // column, before the lower grid is reloaded.
                                dgvDataSet1.Refresh();
                                dgvDataSet1.CurrentCell = dgvDataSet1[9, intR1];
                                dgvDataSet1.Rows[intR1].Selected = true;
                                dgvDataSet1.FirstDisplayedCell = dgvDataSet1.CurrentCell;
                            }
                            catch
                            {
                            }
                            gridDisplayTXN(strS5);
                        }

                        // Count Sum AmountDue
                        if (blnFlag == true)
                        {
                            try
                            {
                                string strQ1 = "0";
                                intR1 = dgvDataSet1.SelectedCells[0].RowIndex;
                                intC1 = dgvDataSet1.SelectedCells[0].ColumnIndex;
                                strQ1 = dgvDataSet1.Rows[intR1].Cells[0].Value.ToString();
                                blPAYBATCH BL1 = new blPAYBATCH();
                                DataTable dt0 = new DataTable();
                                DataRow dr;
                                short shrR1 = 0;
                                decimal decQ1 = 0;
                                // After clearing, the totals query may return DBNull, which leaves
                                // count and sum at 0 in columns 19 and 20.
                                dt0 = BL1.SelectBatchTotal(Convert.ToInt64(strQ1));
                                if (dt0.Rows.Count > 0)
                                {
                                    dr = dt0.Rows[0];
                                    if (dr["CountTxn"] != System.DBNull.Value)
                                    {
                                        shrR1 = Convert.ToInt16(dr["CountTxn"]);
                                    }

                                    if (dr["SumTxn"] != System.DBNull.Value)
                                    {
                                        decQ1 = Convert.ToDecimal(dr["SumTxn"]);
                                    }

                                    dgvDataSet1.Rows[dgvDataSet1.CurrentRow.Index].Cells[19].Value = shrR1;
                                    dgvDataSet1.Rows[dgvDataSet1.CurrentRow.Index].Cells[20].Value = decQ1;

                                }

                            }
                            catch 
                            {

                            }


                        }
                    }
                }
            }
            catch
            {
            }
        }


        #endregion

        #region "Method"
        /// <summary>
        /// Reloads both grids. strKey is read after gridDisplayBAT has set it from the new
        /// selection, so the transactions match the selected batch. If the batch grid ends up
        /// empty, strKey keeps its previous value.
        /// </summary>
        protected void gridDisplay()
        {
            // blnFlag is always true, so the else-if acts as a plain else. The two branches differ
            // only in the AccLevel passed on.
            bool blnFlag = true;
            if (frmMain.CompanyAccLevel == false)
            {
                gridDisplayBAT(frmMain.CompanyCode, false);
                gridDisplayTXN(strKey);
            }
            else if (frmMain.CompanyAccLevel == blnFlag)
            {
                gridDisplayBAT(frmMain.CompanyCode, true);
                gridDisplayTXN(strKey);
            }
        }
        /// <summary>
        /// Binds the batch grid to SelectAllRight for the current company number, logged-on user
        /// and access level. It then styles the columns, enables the buttons and stores the new
        /// selection in intRowSelect, intColSelect and strKey.
        /// </summary>
        protected void gridDisplayBAT(string ComCode, bool AccLevel)
        {
            blPAYBATCH BL0 = new blPAYBATCH();
            DataTable dt0 = new DataTable();
            dt0.Clear();

            try
            {
                // If the query throws, dt0 stays the empty table created above, so the finally
                // block reports zero batches.
                dt0 = BL0.SelectAllRight(frmMain.CompanyNo, frmMain.LogOnUserNo, AccLevel);
                dgvDataSet1.DataSource = dt0;
                dgvDataSet1.DataMember = dt0.TableName;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Master " + dt0.TableName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // The count comes from the DataTable, not the grid. lblBat is written from
                // intRowSelect before the selection is read again at the end, so it shows the row
                // remembered from the previous load or click. For example, a stored index of 1233
                // shows "1,234".
                lblRecord1.Text = dt0.Rows.Count.ToString() + " Batchs.";
                lblBat.Text = (intRowSelect + 1).ToString("#,###");

                // Formatting has its own try because a failed load leaves no columns, and then the
                // first index access throws.
                try
                {
                    // Columns 0 to 8, 13 and 17 are hidden. Column 0 still holds the batch key
                    // that the handlers read.
                    dgvDataSet1.Columns[0].Visible = false;
                    dgvDataSet1.Columns[1].Visible = false;
                    dgvDataSet1.Columns[2].Visible = false;
                    dgvDataSet1.Columns[3].Visible = false;
                    dgvDataSet1.Columns[4].Visible = false;
                    dgvDataSet1.Columns[5].Visible = false;
                    dgvDataSet1.Columns[6].Visible = false;
                    dgvDataSet1.Columns[7].Visible = false;
                    dgvDataSet1.Columns[8].Visible = false;
                    dgvDataSet1.Columns[13].Visible = false;
                    dgvDataSet1.Columns[17].Visible = false;
                    // EnableHeadersVisualStyles is set to false further down. Without it, the
                    // header colours set here would be replaced by the system theme.
                    dgvDataSet1.ColumnHeadersDefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.0F, System.Drawing.FontStyle.Bold);
                    dgvDataSet1.ColumnHeadersDefaultCellStyle.ForeColor = System.Drawing.Color.White;
                    dgvDataSet1.ColumnHeadersDefaultCellStyle.BackColor = System.Drawing.Color.Purple;
                    dgvDataSet1.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

                    dgvDataSet1.Columns[9].HeaderText = "Account Name";
                    dgvDataSet1.Columns[10].HeaderText = "Debit Account";
                    dgvDataSet1.Columns[11].HeaderText = "Fee Account";
                    dgvDataSet1.Columns[12].HeaderText = "Cust. Ref.";
                    dgvDataSet1.Columns[14].HeaderText = "Batch Ref.";
                    dgvDataSet1.Columns[15].HeaderText = "Value Date";
                    dgvDataSet1.Columns[16].HeaderText = "Pay Cycle";
                    dgvDataSet1.Columns[18].HeaderText = "Generate";
                    dgvDataSet1.Columns[19].HeaderText = "Total Item";
                    dgvDataSet1.Columns[20].HeaderText = "Total Amount";
                    dgvDataSet1.Columns[9].Width = 200;
                    dgvDataSet1.Columns[10].Width = 100;
                    dgvDataSet1.Columns[11].Width = 100;
                    dgvDataSet1.Columns[12].Width = 150;
                    dgvDataSet1.Columns[14].Width = 150;
                    dgvDataSet1.Columns[15].Width = 100;
                    dgvDataSet1.Columns[16].Width = 60;
                    dgvDataSet1.Columns[18].Width = 150;
                    dgvDataSet1.Columns[19].Width = 120;
                    dgvDataSet1.Columns[20].Width = 120;
                    dgvDataSet1.Columns[9].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    dgvDataSet1.Columns[10].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    dgvDataSet1.Columns[11].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    dgvDataSet1.Columns[12].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    dgvDataSet1.Columns[14].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    dgvDataSet1.Columns[15].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    // Value Date uses the dd MMM yyyy pattern. Total Item and Total Amount below
                    // use grouped integer and two-decimal formats, so a sum of 1234.5 shows as
                    // 1,234.50.
                    dgvDataSet1.Columns[15].DefaultCellStyle.Format = "dd MMM yyyy";
                    dgvDataSet1.Columns[16].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    dgvDataSet1.Columns[18].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

                    dgvDataSet1.Columns[19].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    dgvDataSet1.Columns[19].DefaultCellStyle.Format = "#,##0";
                    dgvDataSet1.Columns[20].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    dgvDataSet1.Columns[20].DefaultCellStyle.Format = "#,##0.00";

                    dgvDataSet1.EnableHeadersVisualStyles = false;
                }
                catch
                {
                }

            }
            try
            {
                // ADD stays available even with no batches. All other batch actions need at least
                // one row to act on.
                if (dgvDataSet1.RowCount > 0)
                {
                    btnAddBatch.Enabled = true;
                    btnEditBatch.Enabled = true;
                    btnDelBatch.Enabled = true;

                    btnExport.Enabled = true;
                    btnReport.Enabled = true;
                    btnImport.Enabled = true;
                }
                else
                {
                    btnAddBatch.Enabled = true;
                    btnEditBatch.Enabled = false;
                    btnDelBatch.Enabled = false;

                    btnExport.Enabled = false;
                    btnReport.Enabled = false;
                    btnImport.Enabled = false;
                }
            }
            catch
            {
            }
            try
            {
                // With an empty grid this throws, so intRowSelect and strKey keep their previous
                // values.
                intRowSelect = dgvDataSet1.SelectedCells[0].RowIndex;
                intColSelect = dgvDataSet1.SelectedCells[0].ColumnIndex;
                strKey = dgvDataSet1.Rows[intRowSelect].Cells[0].Value.ToString();
            }
            catch
            {
            }
        }
        /// <summary>
        /// Binds the lower grid to the transactions of the given batch key. It stores the table in
        /// dsSource, updates the count labels, styles the columns and sets the transaction buttons
        /// from the row count and the company's transaction lock.
        /// </summary>
        protected void gridDisplayTXN(string BatchNo)
        {
            blPAYTXN BL1 = new blPAYTXN();
            DataTable dt1 = new DataTable();

            dt1.Clear();

            try
            {
                // An empty key, as on first load before any batch is known, is queried as batch 0.
                if (BatchNo == "")
                {
                    BatchNo = "0";
                }

                // Convert.ToInt64 throws on a key that is not numeric. The catch shows the error
                // and the grid keeps its previous binding.
                dt1 = BL1.SelectByIxBatchno(Convert.ToInt64(BatchNo));

                dgvDataSet2.DataSource = dt1;
                dgvDataSet2.DataMember = dt1.TableName;

                // tempTable is the same object as dt1, so the rename also changes the table bound
                // just above. The rename happens after DataMember was set.
                var tempTable = dt1;
                tempTable.TableName = "Table1";

                // A DataSet cannot hold two tables with the same name, so the previous "Table1" is
                // removed before the new one is added.
                if (dsSource.Tables.Contains(dt1.TableName))
                {
                    dsSource.Tables.Remove(dt1.TableName);
                }

                dsSource.Tables.Add(tempTable);

            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, "Master " + dt1.TableName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // The count comes from dt1, which is still the empty table when the query failed.
                lblRecord2.Text = dt1.Rows.Count.ToString() + " Txns.";

                // Resets the selected-row label to the first row, because a freshly bound grid
                // selects its first cell.
                if (dt1.Rows.Count > 0)
                {
                    lblTxn.Text = "1";
                }
                else
                {
                    lblTxn.Text = "0";
                }

                try
                {
                    // Columns 0 and 1 are hidden. Column 0 holds the transaction key used by edit
                    // and delete.
                    dgvDataSet2.Columns[0].Visible = false;
                    dgvDataSet2.Columns[1].Visible = false;
                    dgvDataSet2.ColumnHeadersDefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.0F, System.Drawing.FontStyle.Bold);
                    dgvDataSet2.ColumnHeadersDefaultCellStyle.ForeColor = System.Drawing.Color.White;
                    dgvDataSet2.ColumnHeadersDefaultCellStyle.BackColor = System.Drawing.Color.Purple;
                    dgvDataSet2.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    dgvDataSet2.Columns[2].HeaderText = "Product Code";
                    dgvDataSet2.Columns[3].HeaderText = "Vendor Code";
                    dgvDataSet2.Columns[4].HeaderText = "Vendor Name (TH)";
                    dgvDataSet2.Columns[5].HeaderText = "Vendor Name (EN)";
                    dgvDataSet2.Columns[6].HeaderText = "Cust. Ref.";
                    dgvDataSet2.Columns[7].HeaderText = "Amount";
                    dgvDataSet2.Columns[8].HeaderText = "Tax ID";
                    dgvDataSet2.Columns[9].HeaderText = "Tax Type";
                    dgvDataSet2.Columns[10].HeaderText = "Bank Code";
                    dgvDataSet2.Columns[11].HeaderText = "Account No.";
                    dgvDataSet2.Columns[12].HeaderText = "Charge";
                    dgvDataSet2.Columns[13].HeaderText = "Chq. Location";
                    dgvDataSet2.Columns[14].HeaderText = "Delivery Mode";
                    dgvDataSet2.Columns[15].HeaderText = "Advice";
                    dgvDataSet2.Columns[16].HeaderText = "Cust. Remark";
                    dgvDataSet2.Columns[17].HeaderText = "WHT. Total";
                    dgvDataSet2.Columns[18].HeaderText = "WHT. Amount";
                    dgvDataSet2.Columns[19].HeaderText = "INV. Total";
                    dgvDataSet2.Columns[20].HeaderText = "INV. Amount";
                    dgvDataSet2.Columns[21].HeaderText = "WHT. Run No.";
                    dgvDataSet2.Columns[22].HeaderText = "WHT. Seq No.";
                    dgvDataSet2.Columns[2].Width = 70;
                    dgvDataSet2.Columns[3].Width = 100;
                    dgvDataSet2.Columns[4].Width = 300;
                    dgvDataSet2.Columns[5].Width = 300;
                    dgvDataSet2.Columns[6].Width = 100;
                    dgvDataSet2.Columns[7].Width = 120;
                    dgvDataSet2.Columns[8].Width = 100;
                    dgvDataSet2.Columns[9].Width = 50;
                    dgvDataSet2.Columns[10].Width = 50;
                    dgvDataSet2.Columns[11].Width = 130;
                    dgvDataSet2.Columns[12].Width = 60;
                    dgvDataSet2.Columns[13].Width = 100;
                    dgvDataSet2.Columns[14].Width = 100;
                    dgvDataSet2.Columns[15].Width = 50;
                    dgvDataSet2.Columns[16].Width = 100;
                    dgvDataSet2.Columns[17].Width = 100;
                    dgvDataSet2.Columns[18].Width = 100;
                    dgvDataSet2.Columns[19].Width = 100;
                    dgvDataSet2.Columns[20].Width = 100;
                    dgvDataSet2.Columns[21].Width = 100;
                    dgvDataSet2.Columns[22].Width = 100;
                    dgvDataSet2.Columns[2].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    dgvDataSet2.Columns[3].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    dgvDataSet2.Columns[4].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    dgvDataSet2.Columns[5].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    dgvDataSet2.Columns[6].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    dgvDataSet2.Columns[7].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    // Amount, WHT. Amount and INV. Amount use two decimals, for example 1,500.00.
                    // WHT. Total and INV. Total use grouped whole numbers.
                    dgvDataSet2.Columns[7].DefaultCellStyle.Format = "#,##0.00";
                    dgvDataSet2.Columns[8].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    dgvDataSet2.Columns[9].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    dgvDataSet2.Columns[10].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    dgvDataSet2.Columns[11].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    dgvDataSet2.Columns[12].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    dgvDataSet2.Columns[13].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    dgvDataSet2.Columns[14].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    dgvDataSet2.Columns[15].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    dgvDataSet2.Columns[16].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    dgvDataSet2.Columns[17].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    dgvDataSet2.Columns[17].DefaultCellStyle.Format = "#,##0";
                    dgvDataSet2.Columns[18].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    dgvDataSet2.Columns[18].DefaultCellStyle.Format = "#,##0.00";
                    dgvDataSet2.Columns[19].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    dgvDataSet2.Columns[19].DefaultCellStyle.Format = "#,##0";
                    dgvDataSet2.Columns[20].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    dgvDataSet2.Columns[20].DefaultCellStyle.Format = "#,##0.00";
                    dgvDataSet2.Columns[21].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    dgvDataSet2.Columns[22].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

                    dgvDataSet2.EnableHeadersVisualStyles = false;
                }
                catch
                {
                }
            }
            try
            {
                // Add is enabled by default, and edit and delete need at least one row. When
                // frmMain.CompanyLockTxn is set, add and edit are disabled in both cases, while
                // delete stays enabled whenever rows exist.
                if (dgvDataSet2.RowCount > 0)
                {
                    
                    btnAddTxn.Enabled = true;
                    btnEditTxn.Enabled = true;
                    btnDelTxn.Enabled = true;
                    if (frmMain.CompanyLockTxn)
                    {
                        btnAddTxn.Enabled = false;
                        btnEditTxn.Enabled = false;
                    }
                }
                else
                {
                    
                    btnAddTxn.Enabled = true;
                    btnEditTxn.Enabled = false;
                    btnDelTxn.Enabled = false;
                    if (frmMain.CompanyLockTxn)
                    {
                        btnAddTxn.Enabled = false;
                        btnEditTxn.Enabled = false;
                    }
                }

            }
            catch
            {
            }
        }
        #endregion

        /// <summary>
        /// Stores the clicked batch as the selection. A click on column 18 (Generate) toggles that
        /// batch's flag and writes it through UpdateByIxBatchno. The finally block reloads the
        /// transactions only when the batch key changed.
        /// </summary>
        private void dgvDataSet1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // The key before the click is kept so the finally block can skip the reload when the
            // same batch is clicked again.
            string strKeyBeforeSelect = strKey;
            try
            {

                intRowSelect = dgvDataSet1.SelectedCells[0].RowIndex;
                intColSelect = dgvDataSet1.SelectedCells[0].ColumnIndex;
                strKey = dgvDataSet1.Rows[intRowSelect].Cells[0].Value.ToString();

                // A header click has RowIndex -1, so only data cells in column 18 toggle the flag.
                if (e.ColumnIndex == 18 && e.RowIndex >= 0)
                {
                    blPAYBATCH BL0 = new blPAYBATCH();
                    DataGridViewCheckBoxCell checkBox = new DataGridViewCheckBoxCell();

                    // The cast needs column 18 to be generated as a check box column, which a
                    // boolean data column gives. Any other cell type throws, and the catch ignores
                    // it.
                    checkBox = (DataGridViewCheckBoxCell)dgvDataSet1.Rows[dgvDataSet1.CurrentRow.Index].Cells[18];
                    // A null value counts as unchecked, so the toggle below turns it on.
                    if (checkBox.Value == null)
                    {
                        checkBox.Value = false;
                    }

                    // A bool's text is "True" or "False". A DBNull value is not null and its text
                    // is empty, so it falls through to default and nothing is saved.
                    switch (checkBox.Value.ToString())
                    {
                        case "True":
                            checkBox.Value = false;
                            // The cell is changed first and the database second. If the update
                            // throws, the grid shows the new value until the next reload.
                            BL0.UpdateByIxBatchno(false, Convert.ToInt64(strKey));
                            break;
                        case "False":
                            checkBox.Value = true;
                            BL0.UpdateByIxBatchno(true, Convert.ToInt64(strKey));
                            break;
                        default:
                            break;
                    }
                }
                // Shows the 1-based row number. For example, row index 0 shows "1".
                lblBat.Text = (intRowSelect + 1).ToString("#,###");

            }
            catch
            {
            }
            finally
            {
                // In finally so the lower grid follows the new batch even when the flag toggle
                // threw.
                if (strKeyBeforeSelect != strKey)
                {
                    this.gridDisplayTXN(strKey);
                }
            }
        }
        private void dgvDataSet1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Double-clicking a batch cell works like EDIT, using the current selection.
            btnEditBatch_Click(sender, e);
        }
        private void dgvDataSet2_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Double-clicking a transaction cell works like EDIT in the transaction section.
            btnEditTxn_Click(sender, e);
        }

        /// <summary>
        /// Reads the batch and transaction selections. Its visible effect is updating lblTxn to the
        /// 1-based transaction row. If nothing is selected in the upper grid, the read throws and
        /// the label is not changed.
        /// </summary>
        private void dgvDataSet2_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            string strS5 = "0";
            string strS6 = "";
            DateTime dteS8 = DateTime.MinValue;
            string strS7 = "0";
            int intR1 = 0;
            int intC1;
            try
            {
                intR1 = dgvDataSet1.SelectedCells[0].RowIndex;
                intC1 = dgvDataSet1.SelectedCells[0].ColumnIndex;
                strS5 = dgvDataSet1.Rows[intR1].Cells[0].Value.ToString();
                strS6 = dgvDataSet1.Rows[intR1].Cells[10].Value.ToString();
                dteS8 = Convert.ToDateTime(dgvDataSet1.Rows[intR1].Cells[15].Value);

                intR1 = dgvDataSet2.SelectedCells[0].RowIndex;
                intC1 = dgvDataSet2.SelectedCells[0].ColumnIndex;
                strS7 = dgvDataSet2.Rows[intR1].Cells[0].Value.ToString();
                lblTxn.Text = (intR1 + 1).ToString("#,###");
            }
            catch
            {
            }
        }
        /// <summary>
        /// Colours each transaction row after binding, using column 18 (WHT. Amount) and column 17
        /// (WHT. Total). A zero in column 18 makes the row black. Otherwise the row is red when
        /// column 17 is zero and blue when it is not. The Tax ID cell (column 8) is always shown in
        /// bold.
        /// </summary>
        private void dgvDataSet2_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            for (int intR = 0; intR < dgvDataSet2.Rows.Count; intR++)
            {
                string strS7 = dgvDataSet2.Rows[intR].Cells[0].Value.ToString();
                // Parsing uses the cell's text, so column 17 must hold an integer and column 18 a
                // decimal in the current culture's format. An empty cell makes Parse throw, and
                // this handler has no catch.
                int intInvAmnt = int.Parse(dgvDataSet2.Rows[intR].Cells[17].Value.ToString());
                decimal decInvTotal = decimal.Parse(dgvDataSet2.Rows[intR].Cells[18].Value.ToString());

                if (decInvTotal == 0)
                {
                    dgvDataSet2.Rows[intR].DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
                }
                else
                {
                    if (intInvAmnt == 0)
                    {
                        dgvDataSet2.Rows[intR].DefaultCellStyle.ForeColor = System.Drawing.Color.Red;
                    }
                    else
                    {
                        dgvDataSet2.Rows[intR].DefaultCellStyle.ForeColor = System.Drawing.Color.Blue;
                    }
                }

                dgvDataSet2.Rows[intR].Cells[8].Style.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.0F, System.Drawing.FontStyle.Bold);
            }
        }

        /// <summary>
        /// Draws the 1-based row number centred in each row header of the batch grid.
        /// </summary>
        private void dgvDataSet1_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            DataGridView grid = sender as DataGridView;
            string rowNumber = (e.RowIndex + 1).ToString();

            StringFormat centerFormat = new StringFormat()
            {
                Alignment = StringAlignment.Center,
                LineAlignment = StringAlignment.Center
            };

            // The header only ever grows, to the text width plus 40 pixels. If the text measures
            // 30 pixels, the header becomes 70 unless it is already wider.
            Size size = TextRenderer.MeasureText(rowNumber, this.Font);
            if (grid.RowHeadersWidth < size.Width + 40)
            {
                grid.RowHeadersWidth = size.Width + 40;
            }

            // The header rectangle starts at the row's left edge and spans the full header width,
            // so the number is centred inside it.
            Rectangle headerBounds = new Rectangle(e.RowBounds.Left, e.RowBounds.Top, grid.RowHeadersWidth, e.RowBounds.Height);
            e.Graphics.DrawString(rowNumber, this.Font, System.Drawing.SystemBrushes.ControlText, headerBounds, centerFormat);

        }
        /// <summary>
        /// Draws the 1-based row number in each row header of the transaction grid, growing the
        /// header in the same way as the batch grid.
        /// </summary>
        private void dgvDataSet2_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            DataGridView grid = sender as DataGridView;
            string rowNumber = (e.RowIndex + 1).ToString();

            StringFormat centerFormat = new StringFormat()
            {
                Alignment = StringAlignment.Center,
                LineAlignment = StringAlignment.Center
            };

            Size size = TextRenderer.MeasureText(rowNumber, this.Font);
            if (grid.RowHeadersWidth < size.Width + 40)
            {
                grid.RowHeadersWidth = size.Width + 40;
            }

            Rectangle headerBounds = new Rectangle(e.RowBounds.Left, e.RowBounds.Top, grid.RowHeadersWidth, e.RowBounds.Height);
            e.Graphics.DrawString(rowNumber, this.Font, System.Drawing.SystemBrushes.ControlText, headerBounds, centerFormat);

        }
    }
}
