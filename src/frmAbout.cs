/*
 * Builds a fixed dialog whose single label joins the assembly version with frmMain's static
 * RegisterKey and LicenseKey; the OK button is both the accept and the cancel button, so Enter and
 * Esc both close it with DialogResult.OK.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace EldaNex
{
    /// <summary>
    /// Help -> About: the program's name and version, and the register and license keys read
    /// from config.xml.
    /// </summary>
    public class frmAbout : System.Windows.Forms.Form
    {
        #region [ Controls ]
        private System.ComponentModel.IContainer components = null;
        private Label lblAbout;
        private Button btnOK;
        #endregion

        public frmAbout()
        {
            InitializeComponent();
        }

        #region [ Windows Form Designer generated code ]
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The keys are read when the form is constructed, so the label shows their values at that
        /// moment, not when the dialog is shown.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblAbout = new Label();
            this.btnOK = new Button();
            this.SuspendLayout();
            this.lblAbout.Location = new Point(15, 15);
            this.lblAbout.Name = "lblAbout";
            this.lblAbout.Size = new Size(330, 90);
            this.lblAbout.Text = "EldaNex " + Assembly.GetExecutingAssembly().GetName().Version +
                "\r\n\r\nRegister : " + frmMain.RegisterKey + "\r\nLicense : " + frmMain.LicenseKey;
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(270, 115);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.Text = "&OK";
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnOK;
            this.ClientSize = new Size(360, 150);
            this.Controls.Add(this.lblAbout);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAbout";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "About EldaNex";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
