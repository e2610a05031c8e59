/*
 * The OK button passes the trimmed user-ID and the untrimmed password to LogOn, which finds the
 * USERID row and compares its stored Pwd with the CryptAsym cipher of the typed password. LogOn
 * then either returns a refusal text or fills frmMain's static session fields. Order matters: the
 * user's names are set first, then the forced password change, then the menu rights from
 * USERSETUP, then the company through SetCompany. Only after all of these is the session row
 * written and SessionIsPass set. A refusal keeps the dialog open with the password cleared.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using S1.Business;
using Zippy.Common;

namespace EldaNex
{
    /// <summary>
    /// Log-on dialog shown by the frmMain constructor. A user-ID and password that match USERID
    /// (and a user that is neither disabled nor locked) fill frmMain's session, menu rights and
    /// default company; Cancel leaves SessionIsPass false, so the main window closes.
    /// </summary>
    public class frmLogin : System.Windows.Forms.Form
    {
        #region [ Declaration ]
        /// <summary>
        /// Used both for the lookup and for both UpdateLogIn_LogOut writes, the failed-try count
        /// and the successful log-on.
        /// </summary>
        blUSERID cblUSERID = new blUSERID();
        CryptAsym myCryptAsym = new CryptAsym();
        #endregion

        #region [ Controls ]
        private System.ComponentModel.IContainer components = null;
        private Label lblUserID;
        private TextBox txtUserID;
        private Label lblPassword;
        private TextBox txtPassword;
        private Button btnOK;
        private Button btnCancel;
        #endregion

        public frmLogin()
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

        private void InitializeComponent()
        {
            this.lblUserID = new Label();
            this.txtUserID = new TextBox();
            this.lblPassword = new Label();
            this.txtPassword = new TextBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            this.lblUserID.Location = new Point(20, 23);
            this.lblUserID.Size = new Size(80, 17);
            this.lblUserID.Text = "User-ID";
            this.txtUserID.Location = new Point(105, 20);
            this.txtUserID.Size = new Size(170, 20);
            this.txtUserID.MaxLength = 50;
            this.txtUserID.Name = "txtUserID";
            this.txtUserID.TabIndex = 0;
            this.lblPassword.Location = new Point(20, 53);
            this.lblPassword.Size = new Size(80, 17);
            this.lblPassword.Text = "Password";
            this.txtPassword.Location = new Point(105, 50);
            this.txtPassword.Size = new Size(170, 20);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.TabIndex = 1;
            this.btnOK.Location = new Point(119, 88);
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.Name = "btnOK";
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "&OK";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(200, 88);
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "&Cancel";
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(300, 130);
            this.Controls.Add(this.lblUserID);
            this.Controls.Add(this.txtUserID);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmLogin";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "EldaNex Log-on";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #region [ Button Event ]
        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // Spaces around the password are kept, so they become part of the text that is
                // ciphered and compared.
                string strMsg = LogOn(txtUserID.Text.Trim(), txtPassword.Text);
                // An empty string is the only success signal. Close on a modal form without a
                // DialogResult gives Cancel, so ShowDialog's result does not tell success from
                // Cancel; frmMain.SessionIsPass does.
                if (strMsg == "")
                {
                    this.Close();
                }
                else
                {
                    MessageBox.Show(strMsg, "Log-on", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // The user-ID stays in its box so only the password has to be typed again.
                    txtPassword.Text = "";
                    txtPassword.Focus();
                }
            }
            catch (Exception ex)
            {
                // The dialog stays open. Session fields that LogOn set before the exception are
                // not reset.
                MessageBox.Show(ex.Message, "Error on " + this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region [ LogOn ]
        /// <summary>
        /// Checks the user and password and, when they pass, sets frmMain's session. Returns the
        /// reason for a refusal, or "" when the user is logged on.
        /// </summary>
        internal string LogOn(string strUserID, string strPassword)
        {
            // The user-ID is upper-cased for the lookup, while the messages echo it as typed; only
            // the first returned row is used.
            DataTable dtUSERID = cblUSERID.SelectByPkLogonname(strUserID.ToUpper());
            if (dtUSERID.Rows.Count == 0)
                return "User-ID '" + strUserID + "' not found.";
            DataRow drUSERID = dtUSERID.Rows[0];
            bool bolPwd = drUSERID["Pwd"].ToString() == myCryptAsym.EncryptAsym(strPassword);
            // Disabled is reported only with the right password; a wrong password for a disabled
            // user goes to the branch below and is counted as a miss.
            if (bolPwd && Flag(drUSERID, "Disable"))
                return "User-ID '" + strUserID + "' is disabled.";
            // A locked user with the right password also lands here, so the try is counted. For
            // example, CountMissing 2 is written as 3, and a null count is written as 1.
            if (!bolPwd || Flag(drUSERID, "Lock"))
            {
                // A wrong password, or a locked user's try, is counted for the Lock box of the
                // User-ID screen; a live session elsewhere keeps its terminal and session-id.
                cblUSERID.UpdateLogIn_LogOut(Flag(drUSERID, "Busy"), (drUSERID["CountMissing"] == DBNull.Value ? 0 : Convert.ToInt32(drUSERID["CountMissing"])) + 1, DateTime.Now,
                    drUSERID["SessionTerminal"].ToString(), drUSERID["SessionID"].ToString(), drUSERID["LogOnName"].ToString());
                // Here bolPwd true can only mean the Lock flag is set.
                return bolPwd ? "User-ID '" + strUserID + "' is locked." : "Invalid password.";
            }

            // These four are set before the forced-change check, so they stay set even when that
            // check refuses the log-on; SessionIsPass stays false then.
            frmMain.LogOnUserNo = Convert.ToInt64(drUSERID["UserNo"]);
            frmMain.LogOnName = drUSERID["LogOnName"].ToString();
            frmMain.FirstName = drUSERID["FirstName"].ToString();
            frmMain.LastName = drUSERID["LastName"].ToString();

            // New users change their password before they go on.
            if (Flag(drUSERID, "Force"))
            {
                frmChangePWD fcp = new frmChangePWD();
                fcp.ShowDialog();
                // An unconfirmed change refuses the log-on and leaves the dialog open for another
                // try.
                if (!fcp.Status)
                    return "The password must be changed at the first log-on.";
            }

            // With no USERSETUP row, drUSERSETUP is null and Flag turns every menu right below
            // off.
            DataTable dtUSERSETUP = new blUSERSETUP().SelectByPkUserno(frmMain.LogOnUserNo);
            DataRow drUSERSETUP = dtUSERSETUP.Rows.Count > 0 ? dtUSERSETUP.Rows[0] : null;
            frmMain.Menu01 = Flag(drUSERSETUP, "Menu01");
            frmMain.Menu02 = Flag(drUSERSETUP, "Menu02");
            frmMain.Menu03 = Flag(drUSERSETUP, "Menu03");
            frmMain.Menu04 = Flag(drUSERSETUP, "Menu04");
            frmMain.Menu05 = Flag(drUSERSETUP, "Menu05");
            frmMain.Menu06 = Flag(drUSERSETUP, "Menu06");
            frmMain.Menu07 = Flag(drUSERSETUP, "Menu07");
            frmMain.Menu08 = Flag(drUSERSETUP, "Menu08");
            frmMain.Menu09 = Flag(drUSERSETUP, "Menu09");
            frmMain.Menu10 = Flag(drUSERSETUP, "Menu10");
            frmMain.Menu11 = Flag(drUSERSETUP, "Menu11");
            frmMain.Menu12 = Flag(drUSERSETUP, "Menu12");
            frmMain.Menu13 = Flag(drUSERSETUP, "Menu13");
            frmMain.Menu14 = Flag(drUSERSETUP, "Menu14");
            frmMain.Menu15 = Flag(drUSERSETUP, "Menu15");
            frmMain.Menu16 = Flag(drUSERSETUP, "Menu16");
            frmMain.Menu17 = Flag(drUSERSETUP, "Menu17");
            frmMain.Menu18 = Flag(drUSERSETUP, "Menu18");
            frmMain.Menu19 = Flag(drUSERSETUP, "Menu19");
            frmMain.Menu20 = Flag(drUSERSETUP, "Menu20");
            frmMain.Menu21 = Flag(drUSERSETUP, "Menu21");
            frmMain.Menu22 = Flag(drUSERSETUP, "Menu22");

            // Each early return in SetCompany leaves the company fields it has not reached as
            // frmMain already held them; the log-on still succeeds.
            SetCompany();

            // The terminal is this machine's name, and the session ID is a fresh GUID as 32 hex
            // digits without dashes.
            frmMain.SessionTerminal = Environment.MachineName;
            frmMain.SessionID = Guid.NewGuid().ToString("N");
            // Marks the user busy, resets the miss count to 0 and records this terminal and
            // session. SessionIsPass comes last, so a failure in any earlier step leaves it false.
            cblUSERID.UpdateLogIn_LogOut(true, 0, DateTime.Now, frmMain.SessionTerminal, frmMain.SessionID, frmMain.LogOnName);
            frmMain.SessionIsPass = true;
            return "";
        }

        // The user's default company, read as frmSwitch reads a chosen one, and the first of its
        // accounts that the user holds as the debit account.
        private void SetCompany()
        {
            // The first link row is taken, then replaced by any row flagged Primary, so the last
            // Primary row wins. Rows A, B(Primary), C give B; rows A, B, C without any Primary
            // give A.
            blCOMUSERID cblCOMUSERID = new blCOMUSERID();
            DataTable dtCOMUSERID = cblCOMUSERID.SelectByPkLogOnName(frmMain.LogOnName);
            DataRow drCOMUSERID = null;
            foreach (DataRow dr in dtCOMUSERID.Rows)
                if (drCOMUSERID == null || Flag(dr, "Primary")) drCOMUSERID = dr;
            if (drCOMUSERID == null) return;

            // The RecNo of the chosen link row is passed back to the same business object to read
            // the company row.
            DataTable dtCOMPANY = cblCOMUSERID.SelectByPkRecNo(Convert.ToInt64(drCOMUSERID["RecNo"]));
            if (dtCOMPANY.Rows.Count == 0) return;
            DataRow drCOMPANY = dtCOMPANY.Rows[0];
            frmMain.CompanyNo = Convert.ToInt64(drCOMPANY["ComNo"]);
            frmMain.CompanyCode = drCOMPANY["COMcode"].ToString();
            frmMain.CompanyShortName = drCOMPANY["COMshtName"].ToString();
            frmMain.CompanyLongName = drCOMPANY["COMname"].ToString();
            frmMain.Company1TimeTxn = Flag(drCOMPANY, "COM1TimeTxn");
            frmMain.CompanyAccLevel = Flag(drCOMPANY, "COMaccLevel");
            frmMain.CompanyLockTxn = Flag(drCOMPANY, "COMlockTxn");
            // The logo is reset before reading, so a company without a logo does not keep an
            // earlier company's image.
            frmMain.rawData = new byte[0];
            frmMain.curImage = null;
            // Only a non-empty byte array is decoded. If decoding throws, rawData keeps the bytes
            // while curImage stays null.
            if (drCOMPANY["COMlogo"] is byte[] && ((byte[])drCOMPANY["COMlogo"]).Length > 0)
            {
                try
                {
                    frmMain.rawData = (byte[])drCOMPANY["COMlogo"];
                    // The stream is left open, since an Image made by FromStream needs its stream
                    // for its whole life.
                    frmMain.curImage = Image.FromStream(new MemoryStream(frmMain.rawData));
                }
                catch
                { }
            }
            frmMain.BC_LESS = (decimal).00;
            frmMain.BC_MORE = (decimal).00;

            // Only the first account row is used as the debit account; with no rows the account
            // fields are left as they were.
            DataTable dtAccount = new blCOMACCOUNTUSERID().SelectByPkComAccUser_AccNo(frmMain.CompanyNo, frmMain.LogOnUserNo);
            if (dtAccount.Rows.Count == 0) return;
            frmMain.CompanyDebitAccount = dtAccount.Rows[0]["AccountNo"].ToString();
            DataTable dtCOMACCOUNT = new blCOMACCOUNT().SelectByPk(frmMain.CompanyNo, frmMain.CompanyDebitAccount);
            if (dtCOMACCOUNT.Rows.Count == 0) return;
            DataRow drCOMACCOUNT = dtCOMACCOUNT.Rows[0];
            // This property takes the TrfCodeScbAccout column.
            frmMain.TrfCodeLorviraAccout = drCOMACCOUNT["TrfCodeScbAccout"].ToString();
            frmMain.TrfCodeOthersBank = drCOMACCOUNT["TrfCodeOthersBank"].ToString();
            frmMain.AccClearingHouse = drCOMACCOUNT["AccClearingHouse"].ToString();
            frmMain.ChqCodeSameArea = drCOMACCOUNT["ChqCodeSameArea"].ToString();
            frmMain.ChqCodeOthersArea = drCOMACCOUNT["ChqCodeOthersArea"].ToString();
        }

        /// <summary>
        /// Gives false for a missing row or a DBNull value. Otherwise it uses Convert.ToBoolean,
        /// where a number is true when non-zero.
        /// </summary>
        private static bool Flag(DataRow dr, string strColumn)
        {
            return dr != null && dr[strColumn] != DBNull.Value && Convert.ToBoolean(dr[strColumn]);
        }
        #endregion
    }
}
