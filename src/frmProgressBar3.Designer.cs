namespace EldaNex
{
    partial class frmProgressBar3 : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label lblTimeSpan;
        private System.Windows.Forms.Label lblRow;
        private System.Windows.Forms.ProgressBar pgbRow;
        private System.Windows.Forms.Label lblTable;
        private System.Windows.Forms.Label lblFile;
        private System.Windows.Forms.ProgressBar pgbFile;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.ProgressBar pgbTable;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            this.lblTimeSpan = new System.Windows.Forms.Label();
            this.lblRow = new System.Windows.Forms.Label();
            this.pgbRow = new System.Windows.Forms.ProgressBar();
            this.lblTable = new System.Windows.Forms.Label();
            this.lblFile = new System.Windows.Forms.Label();
            this.pgbFile = new System.Windows.Forms.ProgressBar();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.pgbTable = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // lblTimeSpan
            // 
            this.lblTimeSpan.AutoSize = true;
            this.lblTimeSpan.Location = new System.Drawing.Point(10, 140);
            this.lblTimeSpan.Name = "lblTimeSpan";
            this.lblTimeSpan.Size = new System.Drawing.Size(214, 13);
            this.lblTimeSpan.TabIndex = 22;
            this.lblTimeSpan.Text = "{0} days, {1} hours, {2} minues, {3} seconds";
            this.lblTimeSpan.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblRow
            // 
            this.lblRow.AutoSize = true;
            this.lblRow.Location = new System.Drawing.Point(10, 95);
            this.lblRow.Name = "lblRow";
            this.lblRow.Size = new System.Drawing.Size(71, 13);
            this.lblRow.TabIndex = 21;
            this.lblRow.Text = "1 of 100 rows";
            // 
            // pgbRow
            // 
            this.pgbRow.Location = new System.Drawing.Point(5, 111);
            this.pgbRow.Name = "pgbRow";
            this.pgbRow.Size = new System.Drawing.Size(587, 26);
            this.pgbRow.TabIndex = 20;
            // 
            // lblTable
            // 
            this.lblTable.AutoSize = true;
            this.lblTable.Location = new System.Drawing.Point(10, 52);
            this.lblTable.Name = "lblTable";
            this.lblTable.Size = new System.Drawing.Size(70, 13);
            this.lblTable.TabIndex = 19;
            this.lblTable.Text = "1 of 100 lines";
            // 
            // lblFile
            // 
            this.lblFile.AutoSize = true;
            this.lblFile.Location = new System.Drawing.Point(10, 8);
            this.lblFile.Name = "lblFile";
            this.lblFile.Size = new System.Drawing.Size(67, 13);
            this.lblFile.TabIndex = 18;
            this.lblFile.Text = "1 of 100 files";
            // 
            // pgbFile
            // 
            this.pgbFile.Location = new System.Drawing.Point(5, 24);
            this.pgbFile.Name = "pgbFile";
            this.pgbFile.Size = new System.Drawing.Size(587, 26);
            this.pgbFile.TabIndex = 17;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(367, 160);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(154, 160);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "&OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // pgbTable
            // 
            this.pgbTable.Location = new System.Drawing.Point(5, 68);
            this.pgbTable.Name = "pgbTable";
            this.pgbTable.Size = new System.Drawing.Size(587, 26);
            this.pgbTable.TabIndex = 14;
            // 
            // frmProgressBar3
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(597, 191);
            this.ControlBox = false;
            this.Controls.Add(this.lblTimeSpan);
            this.Controls.Add(this.lblRow);
            this.Controls.Add(this.pgbRow);
            this.Controls.Add(this.lblTable);
            this.Controls.Add(this.lblFile);
            this.Controls.Add(this.pgbFile);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.pgbTable);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmProgressBar3";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Progress";
            this.Load += new System.EventHandler(this.frmProgressBar3_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
