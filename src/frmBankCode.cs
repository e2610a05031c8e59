/*
 * Edits one bank-code record in a dialog whose mode comes from the Action property set by the
 * caller. On Load the form clears every text box. For "EDIT" it then fetches the row matching Key
 * through blBANKCODE and copies the non-null columns into the boxes, while "ADD" starts empty. The
 * OK handler reads the boxes back, inserts or updates through the same business object, and
 * closes. Status starts false and becomes true only after a save call returns, so the caller can
 * read it once the dialog closes to learn whether anything was written.
 */
namespace EldaNex
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Windows.Forms;
    using S1.Business;

    public partial class frmBankCode : Form
    {
        /// <summary>
        /// Mode string compared exactly against "ADD" and "EDIT" in both Load and OK; any other
        /// value, including null, loads nothing and saves nothing.
        /// </summary>
        private string _Action;
        /// <summary>
        /// Identifies the row to load and update in "EDIT" mode; the "ADD" path never reads it.
        /// </summary>
        private string _Key;
        private string _MasterName;
        /// <summary>
        /// Public result flag for the caller; it stays false when the dialog is cancelled, when a
        /// save throws, or when Action matches neither case.
        /// </summary>
        public bool Status = false;
        private IContainer components;
        /// <summary>
        /// First row returned for Key, used as the source of the EDIT field values.
        /// </summary>
        private DataRow drBANKCODE;
        private Button btnCancel;
        private Button btnOK;
        private GroupBox grbDesc;
        private GroupBox grbProperty;
        private Label lblAccLength;
        private Label lblAccPosition;
        private Label lblBankCode;
        private Label lblBrnPosition;
        private Label lblEngName;
        private Label lblFillAccCharacter;
        private Label lblFillAccDigit;
        private Label lblFixBrnCode;
        private Label lblShortName;
        private Label lblThaiName;
        private System.Globalization.CultureInfo culture = new System.Globalization.CultureInfo("en-US");
        private DataSet dsSource = new DataSet("DataSetName");
        private blBANKCODE cblBANKCODE = new blBANKCODE();
        private DataTable dtBANKCODE = new DataTable();
        private TextBox txtAccLength;
        private TextBox txtAccPosition;
        private TextBox txtBankCode;
        private TextBox txtBrnPosition;
        private TextBox txtEngName;
        private TextBox txtFillAccCharacter;
        private TextBox txtFillAccDigit;
        private TextBox txtFixBrnCode;
        private TextBox txtShortName;
        private TextBox txtThaiName;

      
        public frmBankCode()
        {
            this.InitializeComponent();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        /// <summary>
        /// Collects the text boxes, saves them according to _Action, and closes. Text fields are
        /// passed through as typed, with no validation here. Any exception from parsing or saving
        /// is shown while the form stays open.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                string strBANK_Code = this.txtBankCode.Text;
                string strBANK_ThaiName = this.txtThaiName.Text;
                string strBANK_EngName = this.txtEngName.Text;
                string strBANK_ShortName = this.txtShortName.Text;
                string strBANK_AccLength = this.txtAccLength.Text;
                string strBANK_AccPosition = this.txtAccPosition.Text;
                string strBANK_BrnPosition = this.txtBrnPosition.Text;
                string strBANK_FixBranchCode = this.txtFixBrnCode.Text;
                // A fill-digit box that is blank or non-numeric leaves the value at 0, because
                // TryParse sets its out argument to 0 on failure. A number that parses as int but
                // lies outside the Int16 range, such as 40000, makes Convert.ToInt16 throw
                // OverflowException, which lands in the catch below so nothing is saved.
                int intBANK_FillAccDigit=0;
                if (int.TryParse(txtFillAccDigit.Text,out intBANK_FillAccDigit))
                {
                    intBANK_FillAccDigit = Convert.ToInt16(this.txtFillAccDigit.Text);
                }
                string strBANK_FillAccCharacter = this.txtFillAccCharacter.Text;
                // Local clock time passed as the record timestamp for both insert and update.
                DateTime dtmSYSTEM_DATE = DateTime.Now;
                
                #region Save Data
                switch (this._Action)
                {
                    case "ADD":
                        cblBANKCODE.Insert(strBANK_Code, strBANK_ThaiName, strBANK_EngName, strBANK_ShortName, strBANK_AccLength, strBANK_AccPosition, strBANK_BrnPosition, strBANK_FixBranchCode, intBANK_FillAccDigit, strBANK_FillAccCharacter, dtmSYSTEM_DATE);
                        this.Status = true;
                        break;

                    case "EDIT":
                        // Passes the edited code and Key as separate arguments; Key is the value
                        // the row was loaded with in Load.
                        cblBANKCODE.UpdateByPkBankCode(strBANK_Code, strBANK_ThaiName, strBANK_EngName, strBANK_ShortName, strBANK_AccLength, strBANK_AccPosition, strBANK_BrnPosition, strBANK_FixBranchCode, intBANK_FillAccDigit, strBANK_FillAccCharacter, dtmSYSTEM_DATE, Key);
                        this.Status = true;
                        break;
                }
                #endregion
                
                // Reached only when no exception was thrown; on failure the catch keeps the dialog
                // open and leaves Status unchanged.
                this.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error on " + this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Resets all boxes first so an ADD always starts blank, then for EDIT fills them from the
        /// stored row.
        /// </summary>
        private void frmBankCode_Load(object sender, EventArgs e)
        {
            try
            {
                this.txtBankCode.Text = "";
                this.txtThaiName.Text = "";
                this.txtEngName.Text = "";
                this.txtShortName.Text = "";
                this.txtAccLength.Text = "";
                this.txtAccPosition.Text = "";
                this.txtBrnPosition.Text = "";
                this.txtFixBrnCode.Text = "";
                this.txtFillAccDigit.Text = "";
                this.txtFillAccCharacter.Text = "";

                switch (this._Action)
                {
                    #region ADD
                    case "ADD":
                        break;
                    #endregion

                    #region EDIT
                    case "EDIT":
                        #region SELECT dtBANKCODE
                        // If no row matches Key, the table has no rows and every box stays blank.
                        dtBANKCODE = cblBANKCODE.SelectByPkBankCode(Key);
                        #endregion

                        if (dtBANKCODE.Rows.Count > 0)
                        {
                            drBANKCODE = dtBANKCODE.Rows[0];
                            #region SETVALUE
                            // Each column is copied only when it is not DBNull, so a null column
                            // leaves its box as the empty string set above; numeric columns such
                            // as BANK_FillAccDigit arrive as their ToString text.
                            if (drBANKCODE["BANK_Code"] != DBNull.Value)
                            {
                                this.txtBankCode.Text = drBANKCODE["BANK_Code"].ToString();
                            }
                            if (drBANKCODE["BANK_ThaiName"] != DBNull.Value)
                            {
                                this.txtThaiName.Text = drBANKCODE["BANK_ThaiName"].ToString();
                            }
                            if (drBANKCODE["BANK_EngName"] != DBNull.Value)
                            {
                                this.txtEngName.Text = drBANKCODE["BANK_EngName"].ToString();
                            }
                            if (drBANKCODE["BANK_ShortName"] != DBNull.Value)
                            {
                                this.txtShortName.Text = drBANKCODE["BANK_ShortName"].ToString();
                            }
                            if (drBANKCODE["BANK_AccLength"] != DBNull.Value)
                            {
                                this.txtAccLength.Text = drBANKCODE["BANK_AccLength"].ToString();
                            }
                            if (drBANKCODE["BANK_AccPosition"] != DBNull.Value)
                            {
                                this.txtAccPosition.Text = drBANKCODE["BANK_AccPosition"].ToString();
                            }
                            if (drBANKCODE["BANK_BrnPosition"] != DBNull.Value)
                            {
                                this.txtBrnPosition.Text = drBANKCODE["BANK_BrnPosition"].ToString();
                            }
                            if (drBANKCODE["BANK_FixBranchCode"] != DBNull.Value)
                            {
                                this.txtFixBrnCode.Text = drBANKCODE["BANK_FixBranchCode"].ToString();
                            }
                            if (drBANKCODE["BANK_FillAccDigit"] != DBNull.Value)
                            {
                                this.txtFillAccDigit.Text = drBANKCODE["BANK_FillAccDigit"].ToString();
                            }
                            if (drBANKCODE["BANK_FillAccCharacter"] != DBNull.Value)
                            {
                                this.txtFillAccCharacter.Text = drBANKCODE["BANK_FillAccCharacter"].ToString();
                            }
                            #endregion
                        }
                        break;
                    #endregion
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error on " + this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
    }
}
