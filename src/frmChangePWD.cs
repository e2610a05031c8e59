/*
 * Changes the logged-on user's password. Load copies the user name from frmMain.LogOnName. OK runs
 * ValidateData, which reads the user's row and checks the current password by encrypting the typed
 * text with CryptAsym and comparing it to the stored value, then checks the new-password fields.
 * Only if validation passes is the encrypted new password written through blUSERID, and Status
 * reports whether that update succeeded.
 */
using System;
using System.Data;
using System.Windows.Forms;
using S1.Business;
using Zippy.Common;

namespace EldaNex
{
    public partial class frmChangePWD : Form
    {
        #region Members
        DataRow drUSERID;

        /// <summary>
        /// Read by the caller after closing; it is true only after UpdateChangePWD reports success.
        /// </summary>
        public bool Status = false;
        blUSERID cblUSERID = new blUSERID();
        DataTable dtUSERID = new DataTable();
        /// <summary>
        /// Empty until Load runs, so validation and saving depend on Load having set it.
        /// </summary>
        String strUserID = "";

        CryptAsym myCryptAsym = new CryptAsym();

        #endregion

        #region Designer Generated
        private System.ComponentModel.IContainer components;

        private Button btnOK;
        private Label lblPassword;
        private TextBox txtPassword;
        private Label lblNewPassword;
        private TextBox txtNewPassword;
        private Label lblVerPassword;
        private TextBox txtVerPassword;
        #endregion

        #region Constructor
        public frmChangePWD()
        {
            InitializeComponent();
        }
        #endregion

        #region Form Event
        private void frmChangePWD_Load(object sender, EventArgs e)
        {
            strUserID = frmMain.LogOnName;
        }
        #endregion

        #region Button Event
        private void btnOK_Click(object sender, EventArgs e)
        {
            bool success;
            if (ValidateData())
            {
                success = false;
                // The verify box is encrypted rather than the new-password box; validation has
                // already required the two to be identical.
                string newpwd = myCryptAsym.EncryptAsym(txtVerPassword.Text);
                success = success = cblUSERID.UpdateChangePWD(newpwd, strUserID.ToUpper());

                if (success)
                {
                    Status = true;
                    MessageBox.Show("User-ID '" + strUserID + "' has been changed password.", "Successfully", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    this.Close();
                }
                else
                {
                    Status = false;
                    MessageBox.Show("User-ID '" + strUserID + "' can't change password.", "Failure", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }
        #endregion

        #region Method
        /// <summary>
        /// Gathers every failure into one message and shows it once. The user and current-password
        /// checks stop at the first failure, but the three new-password checks in the final branch
        /// all run. For example, a blank new password with a different verify entry yields both
        /// messages, and focus ends on the verify box because its Focus call comes last.
        /// </summary>
        private bool ValidateData()
        {
            bool valid = true;
            long usernoo = 0;
            string db_pwd = "";
            string db_logon = "";
            string strMsg = "";

            dtUSERID = cblUSERID.SelectByPkLogonname(strUserID.ToUpper());
            if (dtUSERID.Rows.Count > 0)
            {
                drUSERID = dtUSERID.Rows[0];
                if (drUSERID["UserNo"] != DBNull.Value) usernoo = Convert.ToInt64(drUSERID["UserNo"]);
                if (drUSERID["LogOnName"] != DBNull.Value) db_logon = drUSERID["LogOnName"].ToString();
                if (drUSERID["Pwd"] != DBNull.Value) db_pwd = drUSERID["Pwd"].ToString();
            }

            // The user mismatch is reported only when a row with a nonzero UserNo was read but its
            // LogOnName differs from strUserID.
            if (strUserID != db_logon && usernoo != 0)
            {
                strMsg = strMsg + "User-ID '" + strUserID + "' not valid.\r\n";
                valid = false;
            }
            else if (db_pwd != myCryptAsym.EncryptAsym(txtPassword.Text))
            {
                strMsg += "Invalid password.\r\n";
                valid = false;
                txtPassword.Focus();
            }
            else
            {
                // Compares encrypted forms, so the new password counts as unchanged only when its
                // encryption matches the stored value exactly.
                if (db_pwd == myCryptAsym.EncryptAsym(txtNewPassword.Text))
                {
                    strMsg += "New password must be different from current password.\r\n";
                    valid = false;
                    txtNewPassword.Focus();
                }
                if (txtNewPassword.Text.Trim() == "")
                {
                    strMsg += "New Password cannot be blank, Please fill out.\r\n";
                    valid = false;
                    txtNewPassword.Focus();
                }
                if (txtNewPassword.Text != txtVerPassword.Text)
                {
                    strMsg += "Make sure both new password fields contain the same data.\r\n";
                    valid = false;
                    txtVerPassword.Focus();
                }
            }

            if (!valid)
            {
                MessageBox.Show(strMsg, "Validation", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

            return valid;
        }
        #endregion

        #region Event Handler

        private void txtPassword_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Character 13 is Enter; the three handlers chain focus from password to new password
            // to verify, then to the OK button.
            if (e.KeyChar == (char)13) this.txtNewPassword.Focus();
        }

        private void txtNewPassword_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)13) this.txtVerPassword.Focus();
        }

        private void txtVerPassword_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)13) this.btnOK.Focus();
        } 
        #endregion
    }
}
