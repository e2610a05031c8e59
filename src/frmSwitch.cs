/*
 * Lets the logged-on user switch the active company among the company links returned for
 * frmMain.LogOnName, and optionally make the chosen one the default. Load binds those rows to the
 * combo box, remembers the RecNo of the row flagged Primary and of the row matching frmMain's
 * current company, and selects the matching row. The selection handler keeps the Set Default box
 * in step with whether the chosen row is the primary one. OK reloads the chosen row, copies its
 * company settings, logo and debit account into frmMain's static fields, moves the Primary flag
 * when asked, and closes.
 */
using S1.Business;
using System;
using System.Windows.Forms;
using System.Data;
using System.IO;
using System.Drawing;


namespace EldaNex
{
    public partial class frmSwitch : System.Windows.Forms.Form
    {
        private blCOMUSERID cblCOMUSERID = new blCOMUSERID();
        private DataTable dtCOMUSERID = new DataTable();
        /// <summary>
        /// Shared by Load and OK; each overwrites it with the row it is working on.
        /// </summary>
        private DataRow drCOMUSERID;
        /// <summary>
        /// RecNo of the row selected in the combo box, and below it RecNo of the user's primary
        /// row. Both stay "0" until a row sets them, and OK compares them to decide whether to move
        /// the Primary flag.
        /// </summary>
        private string strRecNoSel = "0";
        private string strRecNo = "0";
        private System.ComponentModel.IContainer components;

        public frmSwitch()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }


        private void frmSwitch_Load(object sender, System.EventArgs e)
        {
            try
            {
                dtCOMUSERID = cblCOMUSERID.SelectByPkLogOnName(frmMain.LogOnName);
                cbbCompany.Items.Clear();
                cbbCompany.DataSource = dtCOMUSERID;
                // Overwritten two lines below, so the column in effect for display is shtName and
                // the value column is RecNo.
                cbbCompany.DisplayMember = dtCOMUSERID.TableName;
                cbbCompany.ValueMember = dtCOMUSERID.Columns["RecNo"].ToString();
                cbbCompany.DisplayMember = dtCOMUSERID.Columns["shtName"].ToString();
                if (dtCOMUSERID.Rows.Count > 0)
                {
                    for (int i = 0; i < dtCOMUSERID.Rows.Count; i++)
                    {
                        drCOMUSERID = dtCOMUSERID.Rows[i];
                        {
                            // A null Primary is skipped. A non-null value is parsed from its
                            // string form, so it must read as True or False.
                            if (drCOMUSERID["Primary"] != DBNull.Value)
                            {
                                bool bolPrimary = System.Convert.ToBoolean(drCOMUSERID["Primary"].ToString());
                                if (bolPrimary == true && drCOMUSERID["RecNo"] != DBNull.Value)
                                {
                                    strRecNo = drCOMUSERID["RecNo"].ToString();
                                    // This test only matches when the current-company row came
                                    // earlier in the loop; the selection handler also sets the box
                                    // whenever the selected value changes.
                                    chkDefault.Checked = (strRecNoSel == strRecNo);
                                }

                            }
                        }

                        // Matches frmMain's active company by both number and code. Selecting the
                        // match can also run cbbCompany_SelectedValueChanged.
                        if (System.Convert.ToInt64(drCOMUSERID["ComNo"].ToString()) == frmMain.CompanyNo && drCOMUSERID["COMcode"].ToString() == frmMain.CompanyCode)
                        {
                            strRecNoSel = drCOMUSERID["RecNo"].ToString();
                            cbbCompany.SelectedValue = strRecNoSel;
                        }
                    }

                }

            }
            catch (Exception ex)
            {
                // Any failure disables OK and keeps the message only in a local, so nothing is
                // shown and no switch can be made.
                string strErrMsg = ex.Message;
                btnOk.Enabled = false;
            }

        }

        private void btnOk_Click(object sender, System.EventArgs e)
        {
            DataTable dtCOMUSERID = new DataTable();
            // With no selection the dialog closes and frmMain stays unchanged.
            if (cbbCompany.SelectedValue == null)
            {
                this.Close();
                return;
            }
            dtCOMUSERID = cblCOMUSERID.SelectByPkRecNo(System.Convert.ToInt64(cbbCompany.SelectedValue.ToString()));
            if (dtCOMUSERID.Rows.Count > 0)
            {
                drCOMUSERID = dtCOMUSERID.Rows[0];
                // Each setting is copied only when its column is not null, so a null column leaves
                // frmMain's earlier value in place.
                if (drCOMUSERID["ComNo"] != DBNull.Value)
                {
                    frmMain.CompanyNo = System.Convert.ToInt64(drCOMUSERID["ComNo"].ToString());
                }
                if (drCOMUSERID["COMcode"] != DBNull.Value)
                {
                    frmMain.CompanyCode = drCOMUSERID["COMcode"].ToString();
                }
                if (drCOMUSERID["COMshtName"] != DBNull.Value)
                {
                    frmMain.CompanyShortName = drCOMUSERID["COMshtName"].ToString();
                }
                if (drCOMUSERID["COMname"] != DBNull.Value)
                {
                    frmMain.CompanyLongName = drCOMUSERID["COMname"].ToString();
                }
                if (drCOMUSERID["COM1TimeTxn"] != DBNull.Value)
                {
                    frmMain.Company1TimeTxn = System.Convert.ToBoolean(drCOMUSERID["COM1TimeTxn"]);
                }
                if (drCOMUSERID["COMaccLevel"] != DBNull.Value)
                {
                    frmMain.CompanyAccLevel = System.Convert.ToBoolean(drCOMUSERID["COMaccLevel"]);
                }
                if (drCOMUSERID["COMlockTxn"] != DBNull.Value)
                {
                    frmMain.CompanyLockTxn = System.Convert.ToBoolean(drCOMUSERID["COMlockTxn"]);
                }

                if (drCOMUSERID["COMlogo"] != DBNull.Value)
                {
                    // curImage is cleared first, so a logo that fails to cast or decode leaves it
                    // null. That failure is swallowed, and rawData keeps the bytes if only the
                    // decoding failed.
                    frmMain.curImage = null;
                    try
                    {
                        frmMain.rawData = (byte[])drCOMUSERID["COMlogo"];
                        frmMain.curImage = this.Set_BackgroundImage(drCOMUSERID["COMlogo"]);
                    }
                    catch
                    { }

                }
                // Both values are reset to zero on every switch that finds the chosen row.
                frmMain.BC_LESS = (decimal).00;
                frmMain.BC_MORE = (decimal).00;
                blCOMACCOUNTUSERID cblCOMACCOUNT = new blCOMACCOUNTUSERID();
                DataTable dtCOMACCOUNT = new DataTable();
                // The first of the new company's accounts that the user holds becomes the debit
                // account, as at log-on. With none, CompanyDebitAccount keeps its earlier value.
                dtCOMACCOUNT = cblCOMACCOUNT.SelectByPkComAccUser_AccNo(frmMain.CompanyNo, frmMain.LogOnUserNo);
                if (dtCOMACCOUNT.Rows.Count > 0)
                {
                    DataRow drCOMACCOUNT = dtCOMACCOUNT.Rows[0];
                    if (drCOMACCOUNT["AccountNo"] != DBNull.Value)
                    {
                        frmMain.CompanyDebitAccount = drCOMACCOUNT["AccountNo"].ToString();
                    }
                }
            }

            // Runs even when the row lookup found nothing. For example, with primary RecNo 7 and
            // selection 9 with the box checked, row 7 loses Primary and row 9 gains it. With no
            // primary row strRecNo is still "0", so the first update is made for 0. Unchecking the
            // box never clears a flag.
            if (strRecNoSel != strRecNo && chkDefault.Checked == true)
            {
                cblCOMUSERID.UpdatePrimaryByIx(Convert.ToInt64(strRecNo), false);
                cblCOMUSERID.UpdatePrimaryByIx(System.Convert.ToInt64(strRecNoSel), true);

            }

            this.Close();
        }

        /// <summary>
        /// Decodes a logo column's bytes into an Image. A value that is not a byte array, or bytes
        /// that are not an image, throw to the caller.
        /// </summary>
        private System.Drawing.Image Set_BackgroundImage(object DataObject)
        {
            System.Drawing.Image Image = null;
            byte[] BackImg = new byte[0];
            BackImg = (byte[])DataObject;
            int size = BackImg.GetUpperBound(0);
            // The stream is left open, because the image reads from it for as long as it is used.
            MemoryStream ImgStream = new MemoryStream(BackImg);
            Image = System.Drawing.Image.FromStream(ImgStream);
            return Image;
        }
        /// <summary>
        /// For example, with primary RecNo 7, choosing 7 checks the box and choosing 9 clears it;
        /// either way strRecNoSel takes the new value. A null selected value changes nothing.
        /// </summary>
        private void cbbCompany_SelectedValueChanged(object sender, System.EventArgs e)
        {
            if (cbbCompany.SelectedValue != null)
            {
                if (cbbCompany.SelectedValue.ToString() == strRecNo)
                {
                    chkDefault.Checked = true;
                }
                else
                {
                    chkDefault.Checked = false;
                }
                strRecNoSel = cbbCompany.SelectedValue.ToString();
            }
        }
    }
}
