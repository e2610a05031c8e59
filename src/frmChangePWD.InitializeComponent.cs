/*
 * Builds the password dialog's three masked boxes, labels and OK button, wiring their events.
 */
namespace EldaNex
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class frmChangePWD
    {
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmChangePWD));
            this.btnOK = new Button();
            this.lblPassword = new Label();
            this.txtPassword = new TextBox();
            this.lblNewPassword = new Label();
            this.txtNewPassword = new TextBox();
            this.lblVerPassword = new Label();
            this.txtVerPassword = new TextBox();
            base.SuspendLayout();
            this.btnOK.Location = new Point(0x7c, 0x86);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(0x4b, 0x17);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new Point(0x2c, 0x18);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new Size(0x3e, 13);
            this.lblPassword.TabIndex = 11;
            this.lblPassword.Text = "Password : ";
            this.txtPassword.Location = new Point(0x70, 0x15);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new Size(0xb0, 20);
            this.txtPassword.TabIndex = 0;
            this.txtPassword.KeyPress += new KeyPressEventHandler(this.txtPassword_KeyPress);
            this.lblNewPassword.AutoSize = true;
            this.lblNewPassword.Location = new Point(0x13, 0x45);
            this.lblNewPassword.Name = "lblNewPassword";
            this.lblNewPassword.Size = new Size(0x57, 13);
            this.lblNewPassword.TabIndex = 14;
            this.lblNewPassword.Text = "New Password : ";
            this.txtNewPassword.Location = new Point(0x70, 0x42);
            this.txtNewPassword.Name = "txtNewPassword";
            this.txtNewPassword.PasswordChar = '*';
            this.txtNewPassword.Size = new Size(0xb0, 20);
            this.txtNewPassword.TabIndex = 1;
            this.txtNewPassword.KeyPress += new KeyPressEventHandler(this.txtNewPassword_KeyPress);
            this.lblVerPassword.AutoSize = true;
            this.lblVerPassword.Location = new Point(15, 0x5f);
            this.lblVerPassword.Name = "lblVerPassword";
            this.lblVerPassword.Size = new Size(0x5b, 13);
            this.lblVerPassword.TabIndex = 0x10;
            this.lblVerPassword.Text = "Verify Password : ";
            this.txtVerPassword.Location = new Point(0x70, 0x5c);
            this.txtVerPassword.Name = "txtVerPassword";
            this.txtVerPassword.PasswordChar = '*';
            this.txtVerPassword.Size = new Size(0xb0, 20);
            this.txtVerPassword.TabIndex = 2;
            this.txtVerPassword.KeyPress += new KeyPressEventHandler(this.txtVerPassword_KeyPress);
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x140, 0xa9);
            base.Controls.Add(this.lblVerPassword);
            base.Controls.Add(this.txtVerPassword);
            base.Controls.Add(this.lblNewPassword);
            base.Controls.Add(this.txtNewPassword);
            base.Controls.Add(this.btnOK);
            base.Controls.Add(this.lblPassword);
            base.Controls.Add(this.txtPassword);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.Icon = (Icon) resources.GetObject("$this.Icon");
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "frmChangePWD";
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Change Password";
            base.Load += new EventHandler(this.frmChangePWD_Load);
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
