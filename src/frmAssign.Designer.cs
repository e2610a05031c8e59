namespace EldaNex
{
    partial class frmAssign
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

        private void InitializeComponent()
        {
            this.lblKeyGroup = new System.Windows.Forms.Label();
            this.txtKeyGroup = new System.Windows.Forms.TextBox();
            this.lsbRight = new System.Windows.Forms.ListBox();
            this.lsbLeft = new System.Windows.Forms.ListBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnRight = new System.Windows.Forms.Button();
            this.btnLeft = new System.Windows.Forms.Button();
            this.btnRightAll = new System.Windows.Forms.Button();
            this.btnLeftAll = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblKeyGroup
            // 
            this.lblKeyGroup.Location = new System.Drawing.Point(10, 15);
            this.lblKeyGroup.Name = "lblKeyGroup";
            this.lblKeyGroup.Size = new System.Drawing.Size(73, 13);
            this.lblKeyGroup.TabIndex = 48;
            this.lblKeyGroup.Text = "Key Name : ";
            this.lblKeyGroup.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtKeyGroup
            // 
            this.txtKeyGroup.BackColor = System.Drawing.SystemColors.Window;
            this.txtKeyGroup.Location = new System.Drawing.Point(86, 12);
            this.txtKeyGroup.MaxLength = 100;
            this.txtKeyGroup.Name = "txtKeyGroup";
            this.txtKeyGroup.ReadOnly = true;
            this.txtKeyGroup.Size = new System.Drawing.Size(200, 20);
            this.txtKeyGroup.TabIndex = 1;
            // 
            // lsbRight
            // 
            this.lsbRight.FormattingEnabled = true;
            this.lsbRight.Location = new System.Drawing.Point(86, 55);
            this.lsbRight.Name = "lsbRight";
            this.lsbRight.Size = new System.Drawing.Size(200, 238);
            this.lsbRight.TabIndex = 2;
            this.lsbRight.DoubleClick += new System.EventHandler(this.lsbRight_DoubleClick);
            // 
            // lsbLeft
            // 
            this.lsbLeft.FormattingEnabled = true;
            this.lsbLeft.Location = new System.Drawing.Point(367, 55);
            this.lsbLeft.Name = "lsbLeft";
            this.lsbLeft.Size = new System.Drawing.Size(200, 238);
            this.lsbLeft.TabIndex = 3;
            this.lsbLeft.DoubleClick += new System.EventHandler(this.lsbLeft_DoubleClick);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(344, 307);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(229, 307);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 8;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnRight
            // 
            this.btnRight.Location = new System.Drawing.Point(305, 98);
            this.btnRight.Name = "btnRight";
            this.btnRight.Size = new System.Drawing.Size(39, 23);
            this.btnRight.TabIndex = 4;
            this.btnRight.Text = "<";
            this.btnRight.UseVisualStyleBackColor = true;
            this.btnRight.Click += new System.EventHandler(this.btnRight_Click);
            // 
            // btnLeft
            // 
            this.btnLeft.Location = new System.Drawing.Point(305, 217);
            this.btnLeft.Name = "btnLeft";
            this.btnLeft.Size = new System.Drawing.Size(39, 23);
            this.btnLeft.TabIndex = 7;
            this.btnLeft.Text = ">";
            this.btnLeft.UseVisualStyleBackColor = true;
            this.btnLeft.Click += new System.EventHandler(this.btnLeft_Click);
            // 
            // btnRightAll
            // 
            this.btnRightAll.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.btnRightAll.Location = new System.Drawing.Point(305, 136);
            this.btnRightAll.Name = "btnRightAll";
            this.btnRightAll.Size = new System.Drawing.Size(39, 23);
            this.btnRightAll.TabIndex = 5;
            this.btnRightAll.Text = "<<";
            this.btnRightAll.UseVisualStyleBackColor = true;
            this.btnRightAll.Click += new System.EventHandler(this.btnRightAll_Click);
            // 
            // btnLeftAll
            // 
            this.btnLeftAll.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.btnLeftAll.Location = new System.Drawing.Point(305, 175);
            this.btnLeftAll.Name = "btnLeftAll";
            this.btnLeftAll.Size = new System.Drawing.Size(39, 23);
            this.btnLeftAll.TabIndex = 6;
            this.btnLeftAll.Text = ">>";
            this.btnLeftAll.UseVisualStyleBackColor = true;
            this.btnLeftAll.Click += new System.EventHandler(this.btnLeftAll_Click);
            // 
            // frmAssign
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(640, 342);
            this.Controls.Add(this.btnLeftAll);
            this.Controls.Add(this.btnRightAll);
            this.Controls.Add(this.btnLeft);
            this.Controls.Add(this.btnRight);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lsbLeft);
            this.Controls.Add(this.lsbRight);
            this.Controls.Add(this.lblKeyGroup);
            this.Controls.Add(this.txtKeyGroup);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAssign";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Assignment";
            this.Load += new System.EventHandler(this.frmAssign_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblKeyGroup;
        private System.Windows.Forms.TextBox txtKeyGroup;
        private System.Windows.Forms.ListBox lsbRight;
        private System.Windows.Forms.ListBox lsbLeft;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnRight;
        private System.Windows.Forms.Button btnLeft;
        private System.Windows.Forms.Button btnRightAll;
        private System.Windows.Forms.Button btnLeftAll;
    }
}
