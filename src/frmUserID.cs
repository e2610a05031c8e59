/*
 * Runs a dialog that creates or edits one user record together with that user's menu access flags.
 * Before the form loads, the caller sets Action to "ADD" or "EDIT" and, for EDIT, sets Key to the
 * user number. Load clears every control and then either seeds defaults for a new user or fills
 * the controls from the user row and the setup row returned by the two business objects. OK
 * gathers the control values, keeps the stored encrypted password unless a new one was typed, and
 * calls the insert or update method that matches Action. After the form closes, the caller reads
 * Status to learn whether that call succeeded.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Globalization;
using S1.Business;
using Zippy.Common;

namespace EldaNex
{
    public partial class frmUserID : System.Windows.Forms.Form
    {

        private CultureInfo culture = new CultureInfo("en-US");
        private DataSet dsSource = new DataSet("DataSetName");
        /// <summary>
        /// Business object for user rows, used for the EDIT lookup and for both the insert and the
        /// update call made in OK.
        /// </summary>
        private blUSERID cblUSERID = new blUSERID();
        private DataTable dtUSERID = new DataTable();
        /// <summary>
        /// Loads the per-user Menu01 to Menu22 flags in EDIT; saving them goes through cblUSERID's
        /// insert and update calls instead.
        /// </summary>
        private blUSERSETUP cblUSERIDSETUP = new blUSERSETUP();
        private DataTable dtUSERIDSETUP = new DataTable();
        private DataRow drUSERID;
        private DataRow drUSERIDSETUP;
        /// <summary>
        /// Encrypts only a newly typed password in OK; a password loaded in EDIT is kept in its
        /// stored encrypted form and is never decrypted here.
        /// </summary>
        private CryptAsym myCryptAsym = new CryptAsym();
        /// <summary>
        /// Encrypted password copied from the EDIT row so OK can write it back unchanged; it stays
        /// empty in ADD and when the Pwd column is DBNull.
        /// </summary>
        private string strEncryptPwd = "";
        /// <summary>
        /// Parsed from Key in EDIT, then replaced by the row's UserNo column if present; it keys
        /// both the setup lookup and TransUpdateByIx.
        /// </summary>
        private Int64 intUserNo;


        /// <summary>
        /// Starts false and becomes true only after the insert or update call returns without
        /// throwing; Cancel, an error, or an unmatched Action leave it false.
        /// </summary>
        public bool Status = false;


        /// <summary>
        /// For EDIT this must hold a number that Convert.ToInt64 accepts; non-numeric text throws
        /// in Load and is shown in the error box, and a null string converts to 0.
        /// </summary>
        public string Key
        {
            get
            {
                return _Key;
            }
            set
            {
                _Key = value;
            }
        }

        /// <summary>
        /// Compared case-sensitively against "ADD" and "EDIT"; any other value loads blank controls
        /// and makes OK close without saving.
        /// </summary>
        public string Action
        {
            get
            {
                return _Action;
            }
            set
            {
                _Action = value;
            }
        }


        public string MasterName
        {
            get
            {
                return _MasterName;
            }
            set
            {
                _MasterName = value;
            }
        }

        private string _Key;
        private string _Action;
        private string _MasterName;

        public frmUserID()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clearing every control first gives ADD a blank form and leaves EDIT controls at their
        /// defaults wherever a column is DBNull, because each copy below is guarded by a DBNull
        /// check.
        /// </summary>
        private void frmUserID_Load(object sender, System.EventArgs e)
        {
            try
            {
                txtLogOnName.Text = "";
                txtFirstName.Text = "";
                txtLastName.Text = "";
                txtPwd.Text = "";
                txtDomainUserID.Text = "";
                txtDescription.Text = "";

                chkForce.Checked = false;
                chkDisable.Checked = false;
                chkLock.Checked = false;
                chkBusy.Checked = false;

                chkMenu01.Checked = false;
                chkMenu02.Checked = false;
                chkMenu03.Checked = false;
                chkMenu04.Checked = false;
                chkMenu05.Checked = false;
                chkMenu11.Checked = false;
                chkMenu06.Checked = false;
                chkMenu07.Checked = false;
                chkMenu08.Checked = false;
                chkMenu09.Checked = false;
                chkMenu10.Checked = false;
                chkMenu11.Checked = false;
                chkMenu12.Checked = false;
                chkMenu13.Checked = false;
                chkMenu14.Checked = false;
                chkMenu15.Checked = false;
                chkMenu16.Checked = false;
                chkMenu17.Checked = false;
                chkMenu18.Checked = false;
                chkMenu19.Checked = false;
                chkMenu20.Checked = false;
                chkMenu21.Checked = false;
                chkMenu22.Checked = false;

                switch (_Action)
                {
                    case "ADD":
                        // New users default to being forced to change their password; the domain
                        // box is seeded with the configured domain prefix and a backslash.
                        chkForce.Checked = true;
                        txtDomainUserID.Text = ConfigXML.strDomain + "\\";
                        break;

                    case "EDIT":
                        // Convert.ToInt64 throws FormatException for non-numeric Key text, which
                        // lands in the catch below and leaves the form open.
                        intUserNo = Convert.ToInt64(Key);

                        dtUSERID = cblUSERID.SelectByIxUserno(intUserNo);
                        // When no user row is found, the controls stay blank, but the setup lookup
                        // below still runs with the parsed number.
                        if (dtUSERID.Rows.Count > 0)
                        {
                            drUSERID = dtUSERID.Rows[0];
                            if (drUSERID["UserNo"] != System.DBNull.Value)
                            {
                                intUserNo = Convert.ToInt64(drUSERID["UserNo"]);
                            }
                            if (drUSERID["LogOnName"] != System.DBNull.Value)
                            {
                                // Setting the login text raises TextChanged, which rebuilds the
                                // domain box; DomainUserID is therefore copied later so that the
                                // stored value replaces the rebuilt one.
                                txtLogOnName.Text = drUSERID["LogOnName"].ToString();
                            }
                            if (drUSERID["FirstName"] != System.DBNull.Value)
                            {
                                txtFirstName.Text = drUSERID["FirstName"].ToString();
                            }
                            if (drUSERID["LastName"] != System.DBNull.Value)
                            {
                                txtLastName.Text = drUSERID["LastName"].ToString();
                            }
                            if (drUSERID["Pwd"] != System.DBNull.Value)
                            {
                                strEncryptPwd = drUSERID["Pwd"].ToString();
                                // The box shows an eight-asterisk placeholder instead of the
                                // password; OK compares the box against this exact text to decide
                                // whether to reuse strEncryptPwd.
                                txtPwd.Text = "********";
                            }
                            if (drUSERID["Force"] != System.DBNull.Value)
                            {
                                chkForce.Checked = Convert.ToBoolean(drUSERID["Force"]);
                            }
                            if (drUSERID["Disable"] != System.DBNull.Value)
                            {
                                chkDisable.Checked = Convert.ToBoolean(drUSERID["Disable"]);
                            }
                            if (drUSERID["Lock"] != System.DBNull.Value)
                            {
                                chkLock.Checked = Convert.ToBoolean(drUSERID["Lock"]);
                            }
                            if (drUSERID["Busy"] != System.DBNull.Value)
                            {
                                chkBusy.Checked = Convert.ToBoolean(drUSERID["Busy"]);
                            }
                            // The lock box is visible only when CountMissing is above zero. For
                            // example, a CountMissing of 3 makes the label read "Lock (3 pwd.
                            // attempts)"; the count is inserted as its stored string.
                            // Convert.ToInt16 throws for values outside the Int16 range.
                            if (drUSERID["CountMissing"] != System.DBNull.Value)
                            {
                                if (Convert.ToInt16(drUSERID["CountMissing"].ToString()) > 0)
                                {
                                    chkLock.Visible = true;
                                    chkLock.Text = "Lock (" + string.Format("{0:#,###.##}", drUSERID["CountMissing"].ToString()) + " pwd. attempts)";
                                }
                                else
                                {
                                    chkLock.Visible = false;
                                    chkLock.Text = "Lock (PWD. attempt)";
                                }
                            }
                            else
                            {
                                chkLock.Visible = false;
                                chkLock.Text = "Lock (PWD. attempt)";
                            }
                            if (drUSERID["Description"] != System.DBNull.Value)
                            {
                                txtDescription.Text = drUSERID["Description"].ToString();
                            }
                            if (drUSERID["DomainUserID"] != System.DBNull.Value)
                            {
                                txtDomainUserID.Text = drUSERID["DomainUserID"].ToString();
                            }
                        }

                        // Only the first setup row is read; when there is none, every menu box
                        // stays unchecked.
                        dtUSERIDSETUP = cblUSERIDSETUP.SelectByPkUserno(intUserNo);
                        if (dtUSERIDSETUP.Rows.Count > 0)
                        {
                            drUSERIDSETUP = dtUSERIDSETUP.Rows[0];
                            if (drUSERIDSETUP["Menu01"] != System.DBNull.Value)
                            {
                                chkMenu01.Checked = Convert.ToBoolean(drUSERIDSETUP["Menu01"]);
                            }
                            if (drUSERIDSETUP["Menu02"] != System.DBNull.Value)
                            {
                                chkMenu02.Checked = Convert.ToBoolean(drUSERIDSETUP["Menu02"]);
                            }
                            if (drUSERIDSETUP["Menu03"] != System.DBNull.Value)
                            {
                                chkMenu03.Checked = Convert.ToBoolean(drUSERIDSETUP["Menu03"]);
                            }
                            if (drUSERIDSETUP["Menu04"] != System.DBNull.Value)
                            {
                                chkMenu04.Checked = Convert.ToBoolean(drUSERIDSETUP["Menu04"]);
                            }
                            if (drUSERIDSETUP["Menu05"] != System.DBNull.Value)
                            {
                                chkMenu05.Checked = Convert.ToBoolean(drUSERIDSETUP["Menu05"]);
                            }
                            if (drUSERIDSETUP["Menu06"] != System.DBNull.Value)
                            {
                                chkMenu06.Checked = Convert.ToBoolean(drUSERIDSETUP["Menu06"]);
                            }
                            if (drUSERIDSETUP["Menu07"] != System.DBNull.Value)
                            {
                                chkMenu07.Checked = Convert.ToBoolean(drUSERIDSETUP["Menu07"]);
                            }
                            if (drUSERIDSETUP["Menu08"] != System.DBNull.Value)
                            {
                                chkMenu08.Checked = Convert.ToBoolean(drUSERIDSETUP["Menu08"]);
                            }
                            if (drUSERIDSETUP["Menu09"] != System.DBNull.Value)
                            {
                                chkMenu09.Checked = Convert.ToBoolean(drUSERIDSETUP["Menu09"]);
                            }
                            if (drUSERIDSETUP["Menu10"] != System.DBNull.Value)
                            {
                                chkMenu10.Checked = Convert.ToBoolean(drUSERIDSETUP["Menu10"]);
                            }
                            if (drUSERIDSETUP["Menu11"] != System.DBNull.Value)
                            {
                                chkMenu11.Checked = Convert.ToBoolean(drUSERIDSETUP["Menu11"]);
                            }
                            if (drUSERIDSETUP["Menu12"] != System.DBNull.Value)
                            {
                                chkMenu12.Checked = Convert.ToBoolean(drUSERIDSETUP["Menu12"]);
                            }
                            if (drUSERIDSETUP["Menu13"] != System.DBNull.Value)
                            {
                                chkMenu13.Checked = Convert.ToBoolean(drUSERIDSETUP["Menu13"]);
                            }
                            if (drUSERIDSETUP["Menu14"] != System.DBNull.Value)
                            {
                                chkMenu14.Checked = Convert.ToBoolean(drUSERIDSETUP["Menu14"]);
                            }
                            if (drUSERIDSETUP["Menu15"] != System.DBNull.Value)
                            {
                                chkMenu15.Checked = Convert.ToBoolean(drUSERIDSETUP["Menu15"]);
                            }
                            if (drUSERIDSETUP["Menu16"] != System.DBNull.Value)
                            {
                                chkMenu16.Checked = Convert.ToBoolean(drUSERIDSETUP["Menu16"]);
                            }
                            if (drUSERIDSETUP["Menu17"] != System.DBNull.Value)
                            {
                                chkMenu17.Checked = Convert.ToBoolean(drUSERIDSETUP["Menu17"]);
                            }
                            if (drUSERIDSETUP["Menu18"] != System.DBNull.Value)
                            {
                                chkMenu18.Checked = Convert.ToBoolean(drUSERIDSETUP["Menu18"]);
                            }
                            if (drUSERIDSETUP["Menu19"] != System.DBNull.Value)
                            {
                                chkMenu19.Checked = Convert.ToBoolean(drUSERIDSETUP["Menu19"]);
                            }
                            if (drUSERIDSETUP["Menu20"] != System.DBNull.Value)
                            {
                                chkMenu20.Checked = Convert.ToBoolean(drUSERIDSETUP["Menu20"]);
                            }
                            if (drUSERIDSETUP["Menu21"] != System.DBNull.Value)
                            {
                                chkMenu21.Checked = Convert.ToBoolean(drUSERIDSETUP["Menu21"]);
                            }
                            if (drUSERIDSETUP["Menu22"] != System.DBNull.Value)
                            {
                                chkMenu22.Checked = Convert.ToBoolean(drUSERIDSETUP["Menu22"]);
                            }
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                // Any load failure is reported in a box whose caption is built from the form
                // title; the form stays open with whatever was filled before the error.
                MessageBox.Show(ex.Message, "Error on " + this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
            }
        }


        /// <summary>
        /// Runs on every change to the login box and overwrites the domain box with the configured
        /// domain, a backslash and the login text, so a manual edit of the domain box is lost on
        /// the next keystroke. For example, a domain of DOM and the login abc give DOM\abc.
        /// </summary>
        private void txtLogOnName_TextChanged(object sender, System.EventArgs e)
        {
            txtDomainUserID.Text = ConfigXML.strDomain + "\\" + txtLogOnName.Text;
        }

        /// <summary>
        /// Reads every control into locals, resolves the password, then calls the insert or update
        /// method that matches Action; on success the form closes, and on an exception it stays
        /// open with the message shown.
        /// </summary>
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            try
            {
                // An empty domain box falls back to the upper-cased login name, and that fallback
                // is written into the box before it is read below.
                if (txtDomainUserID.Text == "")
                {
                    txtDomainUserID.Text = txtLogOnName.Text.ToUpper();
                }

                // Login names are stored upper-cased in both paths, whatever case was typed.
                string strLogOnName = txtLogOnName.Text.ToUpper();
                string strFirstName = txtFirstName.Text;
                string strLastName = txtLastName.Text;
                string strPwd = "";
                string strDomainUserID = txtDomainUserID.Text;
                string strDescription = txtDescription.Text;
                bool blnForce = chkForce.Checked;
                bool blnDisable = chkDisable.Checked;
                bool blnLock = chkLock.Checked;
                bool blnBusy = chkBusy.Checked;
                bool blnMenu01 = chkMenu01.Checked;
                bool blnMenu02 = chkMenu02.Checked;
                bool blnMenu03 = chkMenu03.Checked;
                bool blnMenu04 = chkMenu04.Checked;
                bool blnMenu05 = chkMenu05.Checked;
                bool blnMenu06 = chkMenu06.Checked;
                bool blnMenu07 = chkMenu07.Checked;
                bool blnMenu08 = chkMenu08.Checked;
                bool blnMenu09 = chkMenu09.Checked;
                bool blnMenu10 = chkMenu10.Checked;
                bool blnMenu11 = chkMenu11.Checked;
                bool blnMenu12 = chkMenu12.Checked;
                bool blnMenu13 = chkMenu13.Checked;
                bool blnMenu14 = chkMenu14.Checked;
                bool blnMenu15 = chkMenu15.Checked;
                bool blnMenu16 = chkMenu16.Checked;
                bool blnMenu17 = chkMenu17.Checked;
                bool blnMenu18 = chkMenu18.Checked;
                bool blnMenu19 = chkMenu19.Checked;
                bool blnMenu20 = chkMenu20.Checked;
                bool blnMenu21 = chkMenu21.Checked;
                bool blnMenu22 = chkMenu22.Checked;

                // The timestamp comes from the local clock at the moment OK is pressed and is
                // passed to both the insert and the update call.
                DateTime strUpdateDate = DateTime.Now;
                // Any text equal to the placeholder keeps the stored encrypted password; any other
                // text, including an empty box, is encrypted as typed.
                if (txtPwd.Text == "********")
                {
                    strPwd = strEncryptPwd;
                }
                else
                {
                    strPwd = myCryptAsym.EncryptAsym(txtPwd.Text);
                }

                switch (_Action)
                {
                    case "ADD":
                        // The arguments are positional, so their order must match the insert
                        // method exactly, including the three empty strings after strDomainUserID.
                        // No user number is passed here.
                        cblUSERID.TransInsertByIx(strLogOnName.ToUpper(), strFirstName, strLastName, strPwd, blnForce, blnDisable, blnLock, blnBusy,
                            strDescription, strDomainUserID,
                            "", "", "",
                            blnMenu01, blnMenu02, blnMenu03, blnMenu04, blnMenu05, blnMenu06, blnMenu07, blnMenu08, blnMenu09, blnMenu10,
                            blnMenu11, blnMenu12, blnMenu13, blnMenu14, blnMenu15, blnMenu16, blnMenu17, blnMenu18, blnMenu19, blnMenu20,
                            blnMenu21, blnMenu22,
                            strUpdateDate);

                        // Reached only if the insert did not throw; an exception skips both this
                        // line and Close.
                        Status = true;
                        break;

                    case "EDIT":
                        // The update takes a literal 0 in the slot after blnBusy and takes
                        // intUserNo last, as the key of the row to change.
                        cblUSERID.TransUpdateByIx(strLogOnName.ToUpper(), strFirstName, strLastName, strPwd, blnForce, blnDisable, blnLock, blnBusy, 0,
                            strDescription, strDomainUserID,
                            blnMenu01, blnMenu02, blnMenu03, blnMenu04, blnMenu05, blnMenu06, blnMenu07, blnMenu08, blnMenu09, blnMenu10,
                            blnMenu11, blnMenu12, blnMenu13, blnMenu14, blnMenu15, blnMenu16, blnMenu17, blnMenu18, blnMenu19, blnMenu20,
                            blnMenu21, blnMenu22,
                            strUpdateDate, intUserNo);

                        Status = true;
                        break;
                }
                // Also reached when Action matched neither case, so the form closes with Status
                // still false.
                Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error on " + this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
            }
        }

        /// <summary>
        /// Closes without saving and without touching Status, so the caller sees false unless an
        /// earlier OK already succeeded.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Filters typed characters in the login box: backspace, '.', ASCII digits and ASCII
        /// letters are let through, and everything else, such as spaces, '-' or '_', is suppressed
        /// by setting Handled.
        /// </summary>
        private void txtLogOnName_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar == (char)Keys.Back) || (e.KeyChar == '.'))
            {
                //Allow the backspace and the "."
                e.Handled = false;
            }
            else if ((e.KeyChar >= '0') && (e.KeyChar <= '9'))
            {
                //Allow the DIGIT
                e.Handled = false;
            }
            else if (Char.IsLetter(e.KeyChar))
            {
                // Char.IsLetter also accepts non-ASCII letters, so these range checks narrow the
                // filter to A to Z and a to z; a letter such as 'é' falls to the final else and is
                // rejected.
                if ((e.KeyChar >= 'A') && (e.KeyChar <= 'Z'))
                {
                    //Allow the UPPERCASE Character
                    e.Handled = false;
                }
                else if ((e.KeyChar >= 'a') && (e.KeyChar <= 'z'))
                {
                    //Allow the LOWERCASE Character
                    e.Handled = false;
                }
                else
                {
                    //Do not allow
                    e.Handled = true;
                }
            }
            else
            {
                //Do not allow
                e.Handled = true;
            }
        }

    }
}
