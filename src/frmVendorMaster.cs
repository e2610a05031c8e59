/*
 * A modal WinForms dialog that adds or edits one vendor (partner) record. The record is kept
 * either through the partner business object or the account-level one, chosen by
 * frmMain.CompanyAccLevel. Before showing the dialog, the caller sets Action ("ADD" or "EDIT"),
 * Key1 and Key2. Load fills every lookup combo through DataMaster, clears the inputs and, for
 * EDIT, copies the row found by Key1 into them. The payment type drives the rest: its Leave
 * handler rebinds the product and pickup-location lists, and ValidateData requires bank details
 * for "E" and cheque details otherwise. OK validates, writes through the matching Insert or
 * UpdateByIx, sets Status to true and closes.
 */
namespace EldaNex
{
    using S1.Business;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// The handlers below share state through fields: bolOnLoad gates txtPayType_Leave, the dt/dr
    /// partner fields hold the row loaded for EDIT, and Status is the one flag reporting a
    /// successful save.
    /// </summary>
    public class frmVendorMaster : Form
    {
        /// <summary>
        /// Set to true only after an insert or update call returns without throwing in btnOK_Click;
        /// cancelling, a failed validation or an exception leaves it as it was.
        /// </summary>
        public bool Status;
        /// <summary>
        /// Backing field for Key1: in EDIT it is parsed with Convert.ToInt64 as the record key for
        /// SelectByPk and UpdateByIx, and in ADD it is passed unchanged as the first Insert
        /// argument.
        /// </summary>
        private string _Key1;
        /// <summary>
        /// Backing field for Key2: shown in the disabled txtCorpAccLevel box and passed as the
        /// second argument only to the account-level Insert.
        /// </summary>
        private string _Key2;
        /// <summary>
        /// Backing field for Action; Load and btnOK_Click compare it case-sensitively against "ADD"
        /// and "EDIT", and any other value makes both skip their data work.
        /// </summary>
        private string _Action;
        private string _MasterName;
        /// <summary>
        /// Holds the partner row loaded in EDIT mode when frmMain.CompanyAccLevel is false; only
        /// Load reads it.
        /// </summary>
        private DataRow drPARTNER;
        /// <summary>
        /// Same role as drPARTNER for the account-level table, filled when frmMain.CompanyAccLevel
        /// is true.
        /// </summary>
        private DataRow drPARTNERAccLevel;
        private IContainer components;
        private Label lblBankCode;
        private TextBox txtPayType;
        private Label lblPayType;
        private TextBox txtTaxId;
        private Label lblTaxId;
        private Label lblPNcode;
        private TextBox txtPNcode;
        private Button btnCancel;
        private GroupBox grbBenefDesc;
        private TextBox txtEngName;
        private Label lblEngName;
        private TextBox txtBenAddress2;
        private Label lblBenAddress2;
        private TextBox txtBenAddress3;
        private Label lblBenAddress3;
        private TextBox txtBenAddress1;
        private Label lblBenAddress1;
        private TextBox txtThaiName;
        private Label lblThaiName;
        private Button btnOK;
        private ComboBox cbbExchangeDocs;
        private Label lblExchangeDocs;
        private GroupBox grbCheque;
        private ComboBox cbbPickupLocation;
        private Label lblPickupLocation;
        private GroupBox grbElectronic;
        private TextBox txtAccountNo;
        private Label lblAccountNo;
        private ComboBox cbbBankCode;
        private Label lblCorpAccLevel;
        private TextBox txtCorpAccLevel;
        private ComboBox cbbTaxType;
        private Label lblTaxType;
        private ComboBox cbbCharge;
        private Label lblCharge;
        private GroupBox grbAltWht;
        private TextBox txtAltAddress2;
        private Label lblAltAddress2;
        private TextBox txtAltAddress3;
        private Label lblAltAddress3;
        private TextBox txtAltAddress1;
        private Label lblAltAddress1;
        private TextBox txtAltName;
        private Label lblAltName;
        private GroupBox grbAdvices;
        private TextBox txtRemark;
        private Label lblRemark;
        private ComboBox cbbAdvice;
        private Label lblAdvice;
        private TextBox txtMobile;
        private Label lblMobile;
        private TextBox txtEmail;
        private Label lblEmail;
        private TextBox txtFax;
        private Label lblFax;
        private ComboBox cbbXproduct;
        private Label lblProduct;
        private ComboBox cbbDeliveryMode;
        private Label lblDeliveryMode;
        /// <summary>
        /// A non-numeric Key1 makes Convert.ToInt64 throw; in Load and in btnOK_Click that
        /// exception is caught and shown in a message box.
        /// </summary>
        public string Key1
        {
            get
            {
                return _Key1;
            }
            set
            {
                _Key1 = value;
            }
        }
        public string Key2
        {
            get
            {
                return _Key2;
            }
            set
            {
                _Key2 = value;
            }
        }
        /// <summary>
        /// Must be set before the form loads, since Load reads it once to decide whether to
        /// populate the fields.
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

        private System.Globalization.CultureInfo culture = new System.Globalization.CultureInfo("en-US");
        private DataSet dsSource = new DataSet("DataSetName");

        // PARTNER
        blPARTNER        cblPARTNER = new blPARTNER();
        /// <summary>
        /// Replaced wholesale by the table SelectByPk returns during EDIT.
        /// </summary>
        DataTable dtPARTNER = new DataTable();

        // PARTNER ACCOUNT LEVEL
        blPARTNERAccLevel  cblPARTNERAccLevel = new blPARTNERAccLevel();
        DataTable          dtPARTNERAccLevel = new DataTable();

        /// <summary>
        /// Starts true so that txtPayType_Leave returns at once; Load's finally block is the only
        /// place that clears it, just before calling that handler itself.
        /// </summary>
        private bool bolOnLoad = true;          // Defuse Text Chanage on Load

        public frmVendorMaster()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Populates the dialog in a fixed order. Lookup lists come first, then every input is
        /// reset, then, for EDIT only, field values are copied from one row. Last, in the finally
        /// block, come the payment-type-dependent lists and the four selections that depend on
        /// them. Values that live in lists rebuilt later are held in locals rather than applied
        /// straight away.
        /// </summary>
        private void frmVendorMaster_Load(object sender, EventArgs e)
        {
            // These four locals stay empty unless EDIT finds values in the row; the finally block
            // applies them even after an exception, so an empty string is what ADD ends up
            // selecting.
            string ProductCode = "";
            string PickupLocation = "";
            string DeliveryMode = "";
            string Exchange = "";

            try
            {
                // Binding the combos must come first, because assigning SelectedValue later is
                // matched against the ValueMember column bound here.
                DataMaster();

                // Key2 is shown read-only here for both ADD and EDIT.
                txtCorpAccLevel.Text = Key2;

                // Clear All Controls
                txtPNcode.Text               = "";
                txtTaxId.Text                = "";
                cbbTaxType.SelectedIndex     = -1;
                cbbCharge.SelectedIndex      = -1;

                txtPayType.Text              = "";

                txtThaiName.Text             = "";
                txtEngName.Text              = "";
                txtBenAddress1.Text          = "";
                txtBenAddress2.Text          = "";
                txtBenAddress3.Text          = "";

                txtAltName.Text              = "";
                txtAltAddress1.Text          = "";
                txtAltAddress2.Text          = "";
                txtAltAddress3.Text          = "";

                cbbAdvice.SelectedIndex      = -1;
                txtEmail.Text                = "";
                txtMobile.Text               = "";
                txtFax.Text                  = "";
                txtRemark.Text               = "";

                cbbBankCode.SelectedIndex    = -1;
                txtAccountNo.Text            = "";

                cbbDeliveryMode.SelectedIndex      = -1;
                cbbXproduct.SelectedIndex          = -1;
                cbbPickupLocation.SelectedIndex    = -1;
                cbbExchangeDocs.SelectedIndex      = -1;


                switch (_Action)
                {
                    case "ADD":
                        break;

                    case "EDIT":
                        // CompanyAccLevel picks the source table; both branches copy the same
                        // column names into the same controls, so a column added to one branch
                        // must be added to the other.
                        if (!frmMain.CompanyAccLevel)
                        {
                            // Get 1 Partner
                            dtPARTNER = cblPARTNER.SelectByPk(Convert.ToInt64(Key1));
                            // If no row matches Key1, nothing is copied and every field stays as
                            // cleared above.
                            if (dtPARTNER.Rows.Count > 0)
                            {
                                // Only the first row is used if SelectByPk returns more than one.
                                drPARTNER = dtPARTNER.Rows[0];

                                // PN Code
                                if (drPARTNER["PNcode"] != DBNull.Value)
                                {
                                    // Each column is copied only when it is not DBNull, so a null
                                    // leaves the cleared default in place.
                                    txtPNcode.Text = drPARTNER["PNcode"].ToString();
                                }

                                // PN Pay Type
                                if (drPARTNER["PNpay_type"] != DBNull.Value)
                                {
                                    txtPayType.Text = drPARTNER["PNpay_type"].ToString();
                                }

                                // PN Tax ID
                                if (drPARTNER["PNtax"] != DBNull.Value)
                                {
                                    txtTaxId.Text = drPARTNER["PNtax"].ToString();
                                }

                                // Tax Type
                                if (drPARTNER["PNtax_type"] != DBNull.Value)
                                {
                                    // For combos the stored code is matched against the
                                    // ValueMember column bound in DataMaster (Code for tax type).
                                    cbbTaxType.SelectedValue = drPARTNER["PNtax_type"].ToString();
                                }
       
                                // PN Thai Name
                                if (drPARTNER["PNname_th"] != DBNull.Value)
                                {
                                    txtThaiName.Text = drPARTNER["PNname_th"].ToString();
                                }

                                // PN Eng name
                                if (drPARTNER["PNname_en"] != DBNull.Value)
                                {
                                    txtEngName.Text = drPARTNER["PNname_en"].ToString();
                                }

                                // PN Address1
                                if (drPARTNER["PNaddress1"] != DBNull.Value)
                                {
                                    txtBenAddress1.Text = drPARTNER["PNaddress1"].ToString();
                                }

                                // PN Address2
                                if (drPARTNER["PNaddress2"] != DBNull.Value)
                                {
                                    txtBenAddress2.Text = drPARTNER["PNaddress2"].ToString();
                                }

                                // PN Address3
                                if (drPARTNER["PNaddress3"] != DBNull.Value)
                                {
                                    txtBenAddress3.Text = drPARTNER["PNaddress3"].ToString();
                                }

                                // Alt. Wht Name
                                if (drPARTNER["AltWhtName"] != DBNull.Value)
                                {
                                    txtAltName.Text = drPARTNER["AltWhtName"].ToString();
                                }

                                // Alt. Wht Address1
                                if (drPARTNER["AltWhtaddress1"] != DBNull.Value)
                                {
                                    txtAltAddress1.Text = drPARTNER["AltWhtaddress1"].ToString();
                                }

                                // Alt. Wht Address2
                                if (drPARTNER["AltWhtaddress2"] != DBNull.Value)
                                {
                                    txtAltAddress2.Text = drPARTNER["AltWhtaddress2"].ToString();
                                }

                                // Alt. Wht Address3
                                if (drPARTNER["AltWhtaddress3"] != DBNull.Value)
                                {
                                    txtAltAddress3.Text = drPARTNER["AltWhtaddress3"].ToString();
                                }

                                // PN Email
                                if (drPARTNER["PNemail"] != DBNull.Value)
                                {
                                    txtEmail.Text = drPARTNER["PNemail"].ToString();
                                }

                                // PN FAX
                                if (drPARTNER["PNfax"] != DBNull.Value)
                                {
                                    txtFax.Text = drPARTNER["PNfax"].ToString();
                                }

                                // PN Mobile
                                if (drPARTNER["PNmobile"] != DBNull.Value)
                                {
                                    txtMobile.Text = drPARTNER["PNmobile"].ToString();
                                }

                                // PN Advice
                                if (drPARTNER["PNadvice"] != DBNull.Value)
                                {
                                    cbbAdvice.SelectedValue = drPARTNER["PNadvice"].ToString();
                                }

                                // Product Code
                                if (drPARTNER["ProductCode"] != DBNull.Value)
                                {
                                    // The product is selected here and also saved, because
                                    // txtPayType_Leave rebinds cbbXproduct in the finally block
                                    // and that new DataSource replaces this selection.
                                    cbbXproduct.SelectedValue = drPARTNER["ProductCode"].ToString();
                                    ProductCode = drPARTNER["ProductCode"].ToString(); 
                                }

                                // Bank Code
                                if (drPARTNER["PNbank"] != DBNull.Value)
                                {
                                    cbbBankCode.SelectedValue = drPARTNER["PNbank"].ToString();
                                }

                                // Account No.
                                if (drPARTNER["PNacc"] != DBNull.Value)
                                {
                                    txtAccountNo.Text = drPARTNER["PNacc"].ToString();
                                }

                                // Charge
                                if (drPARTNER["PNcharge"] != DBNull.Value)
                                {
                                    cbbCharge.SelectedValue = drPARTNER["PNcharge"].ToString();
                                }

                                // Pickup Location
                                if (drPARTNER["PNlocation"] != DBNull.Value)
                                {
                                    // Pickup location is only saved here; it is applied after
                                    // txtPayType_Leave rebuilds the pickup list for the loaded
                                    // payment type.
                                    PickupLocation = drPARTNER["PNlocation"].ToString(); 
                                }

                                // Delivery Mode
                                if (drPARTNER["PNdelivery"] != DBNull.Value)
                                {
                                    // Delivery mode and exchange docs are likewise deferred to the
                                    // finally block alongside the pickup location.
                                    DeliveryMode = drPARTNER["PNdelivery"].ToString();
                                }
                                // Exchange Docs
                                if (drPARTNER["PNexchangeDocs"] != DBNull.Value)
                                {
                                    Exchange = drPARTNER["PNexchangeDocs"].ToString();
                                }

                                // Remark
                                if (drPARTNER["Remark"] != DBNull.Value)
                                {
                                    txtRemark.Text = drPARTNER["Remark"].ToString();
                                }

                            }
                        }
                        else
                        { // Comnpany Level

                            // Get 1 Partner
                            dtPARTNERAccLevel = cblPARTNERAccLevel.SelectByPk(Convert.ToInt64(Key1));
                            // Account-level branch: the same mapping, read from the account-level
                            // business object by the same numeric Key1.
                            if (dtPARTNERAccLevel.Rows.Count > 0)
                            {
                                drPARTNERAccLevel = dtPARTNERAccLevel.Rows[0];

                                // PN Code
                                if (drPARTNERAccLevel["PNcode"] != DBNull.Value)
                                {
                                    txtPNcode.Text = drPARTNERAccLevel["PNcode"].ToString();
                                }

                                // PN Pay Type
                                if (drPARTNERAccLevel["PNpay_type"] != DBNull.Value)
                                {
                                    txtPayType.Text = drPARTNERAccLevel["PNpay_type"].ToString();
                                }

                                // PN Tax ID
                                if (drPARTNERAccLevel["PNtax"] != DBNull.Value)
                                {
                                    txtTaxId.Text = drPARTNERAccLevel["PNtax"].ToString();
                                }

                                // Tax Type
                                if (drPARTNERAccLevel["PNtax_type"] != DBNull.Value)
                                {
                                    cbbTaxType.SelectedValue = drPARTNERAccLevel["PNtax_type"].ToString();
                                }

                                // PN Thai Name
                                if (drPARTNERAccLevel["PNname_th"] != DBNull.Value)
                                {
                                    txtThaiName.Text = drPARTNERAccLevel["PNname_th"].ToString();
                                }

                                // PN Eng name
                                if (drPARTNERAccLevel["PNname_en"] != DBNull.Value)
                                {
                                    txtEngName.Text = drPARTNERAccLevel["PNname_en"].ToString();
                                }

                                // PN Address1
                                if (drPARTNERAccLevel["PNaddress1"] != DBNull.Value)
                                {
                                    txtBenAddress1.Text = drPARTNERAccLevel["PNaddress1"].ToString();
                                }

                                // PN Address2
                                if (drPARTNERAccLevel["PNaddress2"] != DBNull.Value)
                                {
                                    txtBenAddress2.Text = drPARTNERAccLevel["PNaddress2"].ToString();
                                }

                                // PN Address3
                                if (drPARTNERAccLevel["PNaddress3"] != DBNull.Value)
                                {
                                    txtBenAddress3.Text = drPARTNERAccLevel["PNaddress3"].ToString();
                                }

                                // Alt. Wht Name
                                if (drPARTNERAccLevel["AltWhtName"] != DBNull.Value)
                                {
                                    txtAltName.Text = drPARTNERAccLevel["AltWhtName"].ToString();
                                }

                                // Alt. Wht Address1
                                if (drPARTNERAccLevel["AltWhtaddress1"] != DBNull.Value)
                                {
                                    txtAltAddress1.Text = drPARTNERAccLevel["AltWhtaddress1"].ToString();
                                }

                                // Alt. Wht Address2
                                if (drPARTNERAccLevel["AltWhtaddress2"] != DBNull.Value)
                                {
                                    txtAltAddress2.Text = drPARTNERAccLevel["AltWhtaddress2"].ToString();
                                }

                                // Alt. Wht Address3
                                if (drPARTNERAccLevel["AltWhtaddress3"] != DBNull.Value)
                                {
                                    txtAltAddress3.Text = drPARTNERAccLevel["AltWhtaddress3"].ToString();
                                }

                                // PN Email
                                if (drPARTNERAccLevel["PNemail"] != DBNull.Value)
                                {
                                    txtEmail.Text = drPARTNERAccLevel["PNemail"].ToString();
                                }

                                // PN FAX
                                if (drPARTNERAccLevel["PNfax"] != DBNull.Value)
                                {
                                    txtFax.Text = drPARTNERAccLevel["PNfax"].ToString();
                                }

                                // PN Mobile
                                if (drPARTNERAccLevel["PNmobile"] != DBNull.Value)
                                {
                                    txtMobile.Text = drPARTNERAccLevel["PNmobile"].ToString();
                                }

                                // PN Advice
                                if (drPARTNERAccLevel["PNadvice"] != DBNull.Value)
                                {
                                    cbbAdvice.SelectedValue = drPARTNERAccLevel["PNadvice"].ToString();
                                }

                                // Product Code
                                if (drPARTNERAccLevel["ProductCode"] != DBNull.Value)
                                {
                                    cbbXproduct.SelectedValue = drPARTNERAccLevel["ProductCode"].ToString();
                                    // Saved for re-selection after the product list is rebuilt, as
                                    // in the partner branch.
                                    ProductCode = drPARTNERAccLevel["ProductCode"].ToString(); 
                                }

                                // Bank Code
                                if (drPARTNERAccLevel["PNbank"] != DBNull.Value)
                                {
                                    cbbBankCode.SelectedValue = drPARTNERAccLevel["PNbank"].ToString();
                                }

                                // Account No.
                                if (drPARTNERAccLevel["PNacc"] != DBNull.Value)
                                {
                                    txtAccountNo.Text = drPARTNERAccLevel["PNacc"].ToString();
                                }

                                // Charge
                                if (drPARTNERAccLevel["PNcharge"] != DBNull.Value)
                                {
                                    cbbCharge.SelectedValue = drPARTNERAccLevel["PNcharge"].ToString();
                                }

                                // Pickup Location
                                if (drPARTNERAccLevel["PNlocation"] != DBNull.Value)
                                {
                                    PickupLocation = drPARTNERAccLevel["PNlocation"].ToString(); 
                                }

                                // Delivery Mode
                                if (drPARTNERAccLevel["PNdelivery"] != DBNull.Value)
                                {
                                    DeliveryMode = drPARTNERAccLevel["PNdelivery"].ToString();
                                }

                                // Exchange Docs
                                if (drPARTNERAccLevel["PNexchangeDocs"] != DBNull.Value)
                                {
                                    Exchange = drPARTNERAccLevel["PNexchangeDocs"].ToString();
                                }

                                // Remark
                                if (drPARTNERAccLevel["Remark"] != DBNull.Value)
                                {
                                    txtRemark.Text = drPARTNERAccLevel["Remark"].ToString();
                                }
                            }
                        }
                        break;

                    // Unrecognised actions leave every control as cleared above.
                    default:
                        break;
                }

            }
            catch (Exception ex)
            {
                // Errors from lookup loading or from parsing Key1 land here; the finally block
                // still runs, so the form opens with whatever was filled before the failure.
                MessageBox.Show(ex.Message, "Error on " + Text, 
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Cleared before the call below so that txtPayType_Leave does its work instead of
                // returning early.
                bolOnLoad = false;         // Defuse Text Chanage on Load

                // Rebinds the product and pickup lists for the loaded payment type. For example, a
                // loaded "X" loads products of type X. An empty pay type in ADD keeps the product
                // list from DataMaster and reloads pickups with the empty filter.
                txtPayType_Leave(null, null);   // Load Product Code Refer to Payment Type

                // Set ProductCode : Because Changed in txtPayType_Leave()
                cbbXproduct.SelectedValue = ProductCode;

                // Set Pickup,mode,exchange
                cbbPickupLocation.SelectedValue = PickupLocation ;
                // The delivery mode and exchange docs lists are not rebuilt by txtPayType_Leave,
                // but their selections are applied here together with the pickup location.
                cbbDeliveryMode.SelectedValue = DeliveryMode ;
                cbbExchangeDocs.SelectedValue = Exchange ;

            }

        }

        /// <summary>
        /// Saves the dialog in three steps: validation, then every control value read into a
        /// string, then one Insert (ADD) or UpdateByIx (EDIT) call. That call goes to the business
        /// object chosen by frmMain.CompanyAccLevel. The form closes only when nothing throws; on
        /// error the message is shown and the user can correct the input and retry.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // ValidateData shows its own message listing every failed rule, so a false result just
            // leaves the form open.
            if (ValidateData())
            {
                try
                {
                    string txtPNcode_Text = txtPNcode.Text;
                    string txtTaxId_Text = txtTaxId.Text;
                    string cbbTaxType_SelectedValue;
                    // An unselected combo gives a null SelectedValue, which is stored as an empty
                    // string; the same rule applies to every combo read below.
                    if (cbbTaxType.SelectedValue != null)
                    {
                        cbbTaxType_SelectedValue = cbbTaxType.SelectedValue.ToString();
                    }
                    else
                    {
                        cbbTaxType_SelectedValue = "";
                    }

                    string cbbCharge_SelectedValue = (cbbCharge.SelectedValue != null) ? cbbCharge.SelectedValue.ToString() : ""; 
                    string txtPayType_Text = txtPayType.Text;
                    string txtThaiName_Text = txtThaiName.Text;
                    string txtEngName_Text = txtEngName.Text;
                    string txtBenAddress1_Text = txtBenAddress1.Text;
                    string txtBenAddress2_Text = txtBenAddress2.Text;
                    string txtBenAddress3_Text = txtBenAddress3.Text;
                    string txtAltName_Text = txtAltName.Text;
                    string txtAltAddress1_Text = txtAltAddress1.Text;
                    string txtAltAddress2_Text = txtAltAddress2.Text;
                    string txtAltAddress3_Text = txtAltAddress3.Text;
                    string cbbAdvice_SelectedValue;
                    if (cbbAdvice.SelectedValue != null)
                    {
                        cbbAdvice_SelectedValue = cbbAdvice.SelectedValue.ToString();
                    }
                    else
                    {
                        cbbAdvice_SelectedValue = "";
                    }

                    string txtEmail_Text = txtEmail.Text;
                    string txtMobile_Text = txtMobile.Text;
                    string txtFax_Text = txtFax.Text;
                    string txtRemark_Text = txtRemark.Text;
                    string cbbBankCode_SelectedValue;
                    if (cbbBankCode.SelectedValue != null)
                    {
                        cbbBankCode_SelectedValue = cbbBankCode.SelectedValue.ToString();
                    }
                    else
                    {
                        cbbBankCode_SelectedValue = "";
                    }

                    string txtAccountNo_Text = txtAccountNo.Text;
                    string cbbDeliveryMode_SelectedValue;
                    if (cbbDeliveryMode.SelectedValue != null)
                    {
                        cbbDeliveryMode_SelectedValue = cbbDeliveryMode.SelectedValue.ToString();
                    }
                    else
                    {
                        cbbDeliveryMode_SelectedValue = "";
                    }

                    string cbbXproduct_SelectedValue;
                    if (cbbXproduct.SelectedValue != null)
                    {
                        cbbXproduct_SelectedValue = cbbXproduct.SelectedValue.ToString();
                    }
                    else
                    {
                        cbbXproduct_SelectedValue = "";
                    }

                    string cbbPickupLocation_SelectedValue;
                    if (cbbPickupLocation.SelectedValue != null)
                    {
                        cbbPickupLocation_SelectedValue = cbbPickupLocation.SelectedValue.ToString();
                    }
                    else
                    {
                        cbbPickupLocation_SelectedValue = "";
                    }

                    string cbbExchangeDocs_SelectedValue;
                    if (cbbExchangeDocs.SelectedValue != null)
                    {
                        cbbExchangeDocs_SelectedValue = cbbExchangeDocs.SelectedValue.ToString();
                    }
                    else
                    {
                        cbbExchangeDocs_SelectedValue = "";
                    }

                    // Audit values: the logged-on user and the current local time, passed the same
                    // way to inserts and to updates.
                    string logonName = frmMain.LogOnName;
                    DateTime addDateTime = DateTime.Now;
                    // Both inserts and updates send status "M" with an empty approver,
                    // DateTime.MinValue as approval date and an empty data status; the business
                    // objects receive these as given.
                    string frmCompanyMaster_Status = "M";
                    string app_User = "";
                    DateTime approve_Date = DateTime.MinValue;
                    string data_Status = "";
                    switch (_Action)
                    {
                        case "ADD":
                            // The partner-level insert takes Key1 only, while the account-level
                            // insert below also takes Key2; the remaining argument order is the
                            // same in both and must match the business objects' parameter lists.
                            if (!frmMain.CompanyAccLevel)
                            {
                                cblPARTNER.Insert(Key1,
                                    txtPNcode_Text, txtPayType_Text, txtTaxId_Text, cbbTaxType_SelectedValue, txtThaiName_Text,
                                    txtEngName_Text, txtBenAddress1_Text, txtBenAddress2_Text, txtBenAddress3_Text, 
                                    txtAltName_Text, txtAltAddress1_Text, txtAltAddress2_Text, txtAltAddress3_Text, txtEmail_Text, 
                                    txtFax_Text, txtMobile_Text, cbbAdvice_SelectedValue,
                                    cbbXproduct_SelectedValue, cbbBankCode_SelectedValue, txtAccountNo_Text, cbbCharge_SelectedValue,
                                    cbbPickupLocation_SelectedValue, cbbDeliveryMode_SelectedValue, cbbExchangeDocs_SelectedValue,
                                    txtRemark_Text, 
                                    logonName, addDateTime, frmCompanyMaster_Status, 
                                    app_User, approve_Date, data_Status);
                            }
                            else
                            {
                                cblPARTNERAccLevel.Insert(Key1, Key2,
                                    txtPNcode_Text, txtPayType_Text, txtTaxId_Text, cbbTaxType_SelectedValue, txtThaiName_Text,
                                    txtEngName_Text, txtBenAddress1_Text, txtBenAddress2_Text, txtBenAddress3_Text,
                                    txtAltName_Text, txtAltAddress1_Text, txtAltAddress2_Text, txtAltAddress3_Text, txtEmail_Text,
                                    txtFax_Text, txtMobile_Text, cbbAdvice_SelectedValue,
                                    cbbXproduct_SelectedValue, cbbBankCode_SelectedValue, txtAccountNo_Text, cbbCharge_SelectedValue,
                                    cbbPickupLocation_SelectedValue, cbbDeliveryMode_SelectedValue, cbbExchangeDocs_SelectedValue,
                                    txtRemark_Text, 
                                    logonName, addDateTime, frmCompanyMaster_Status, 
                                    app_User, approve_Date, data_Status);
                            }
                            // Status is set only after the write call returns, so an exception
                            // thrown by Insert skips it.
                            Status = true;
                            break;

                        case "EDIT":
                            if (!frmMain.CompanyAccLevel)
                            {
                                // Updates locate the record by Key1 parsed as Int64, passed as the
                                // last argument after the same field list used for inserts.
                                cblPARTNER.UpdateByIx(
                                    txtPNcode_Text, txtPayType_Text, txtTaxId_Text, cbbTaxType_SelectedValue, txtThaiName_Text,
                                    txtEngName_Text, txtBenAddress1_Text, txtBenAddress2_Text, txtBenAddress3_Text, 
                                    txtAltName_Text, txtAltAddress1_Text, txtAltAddress2_Text, txtAltAddress3_Text, txtEmail_Text, 
                                    txtFax_Text, txtMobile_Text, cbbAdvice_SelectedValue,
                                    cbbXproduct_SelectedValue, cbbBankCode_SelectedValue, txtAccountNo_Text, cbbCharge_SelectedValue,
                                    cbbPickupLocation_SelectedValue, cbbDeliveryMode_SelectedValue, cbbExchangeDocs_SelectedValue,
                                    txtRemark_Text, 
                                    logonName, addDateTime, frmCompanyMaster_Status, 
                                    app_User, approve_Date, data_Status,
                                    Convert.ToInt64(Key1));
                            }
                            else
                            {
                                cblPARTNERAccLevel.UpdateByIx(
                                    txtPNcode_Text, txtPayType_Text, txtTaxId_Text, cbbTaxType_SelectedValue, txtThaiName_Text,
                                    txtEngName_Text, txtBenAddress1_Text, txtBenAddress2_Text, txtBenAddress3_Text,
                                    txtAltName_Text, txtAltAddress1_Text, txtAltAddress2_Text, txtAltAddress3_Text, txtEmail_Text,
                                    txtFax_Text, txtMobile_Text, cbbAdvice_SelectedValue,
                                    cbbXproduct_SelectedValue, cbbBankCode_SelectedValue, txtAccountNo_Text, cbbCharge_SelectedValue,
                                    cbbPickupLocation_SelectedValue, cbbDeliveryMode_SelectedValue, cbbExchangeDocs_SelectedValue,
                                    txtRemark_Text, 
                                    logonName, addDateTime, frmCompanyMaster_Status, 
                                    app_User, approve_Date, data_Status,
                                    Convert.ToInt64(Key1));
                            }
                            Status = true;
                            break;

                        // An unrecognised action writes nothing and leaves Status unchanged, yet
                        // the form still closes below.
                        default:
                            break;
                    }

                    // Reached only when no call above threw, so a failed write keeps the dialog
                    // open with the user's input intact.
                    Close(); 
                }
                catch (Exception ex)
                {
                    // The form caption is included in the error title; the dialog stays open after
                    // this message.
                    MessageBox.Show(ex.Message, "Error on " + Text, 
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Closes without writing; Status is left untouched.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Binds every lookup combo to a table from its business object, with a code column as
        /// ValueMember and a description column as DisplayMember. Load calls it before any value is
        /// selected. It reads txtPayType.Text, which is still empty at that point, to filter the
        /// product and pickup lists.
        /// </summary>
        private void DataMaster()
        {
            // Tax Type
            blWhtType cblWhtType = new blWhtType();
            DataTable dtWhtType = new DataTable();
            dtWhtType.Clear();
            dtWhtType = cblWhtType.SelectAll();
            // Items.Clear runs before DataSource is set on each combo. The DisplayMember assigned
            // from TableName is replaced by the description column two lines later, so that last
            // assignment is the one shown.
            cbbTaxType.Items.Clear();
            cbbTaxType.DataSource = dtWhtType;
            cbbTaxType.DisplayMember = dtWhtType.TableName;
            cbbTaxType.ValueMember = dtWhtType.Columns["Code"].ToString();
            cbbTaxType.DisplayMember = dtWhtType.Columns["DescTh"].ToString();

            // Charge
            blCharges cblCharges = new blCharges();
            DataTable dtCharges = new DataTable();
            dtCharges.Clear();
            dtCharges = cblCharges.SelectAll();
            cbbCharge.Items.Clear();
            cbbCharge.DataSource = dtCharges;
            cbbCharge.DisplayMember = dtCharges.TableName;
            cbbCharge.ValueMember = dtCharges.Columns["Code"].ToString();
            cbbCharge.DisplayMember = dtCharges.Columns["Description"].ToString();

            // Advice
            blAdvices cblAdvices = new blAdvices();
            DataTable dtAdvices = new DataTable();
            dtAdvices.Clear();
            dtAdvices = cblAdvices.SelectAll();
            cbbAdvice.Items.Clear();
            cbbAdvice.DataSource = dtAdvices;
            cbbAdvice.DisplayMember = dtAdvices.TableName;
            cbbAdvice.ValueMember = dtAdvices.Columns["Code"].ToString();
            cbbAdvice.DisplayMember = dtAdvices.Columns["Description"].ToString();

            // Bank Code
            blBANKCODE cblBANKCODE = new blBANKCODE();
            DataTable dtBANKCODE = new DataTable();
            dtBANKCODE.Clear();
            dtBANKCODE = cblBANKCODE.SelectAllBankCode();
            cbbBankCode.Items.Clear();
            cbbBankCode.DataSource = dtBANKCODE;
            cbbBankCode.DisplayMember = dtBANKCODE.TableName;
            // The bank combo uses BANK_Code as its value and nameTH as its text; ValidateData
            // later passes this value to Check_BankLength.
            cbbBankCode.ValueMember = dtBANKCODE.Columns["BANK_Code"].ToString();
            cbbBankCode.DisplayMember = dtBANKCODE.Columns["nameTH"].ToString();

            // Delivery Mode
            blDeliveryMode cblDeliveryMode = new blDeliveryMode();
            DataTable dtDeliveryMode = new DataTable();
            dtDeliveryMode.Clear();
            dtDeliveryMode = cblDeliveryMode.SelectAll();
            cbbDeliveryMode.Items.Clear();
            cbbDeliveryMode.DataSource = dtDeliveryMode;
            cbbDeliveryMode.DisplayMember = dtDeliveryMode.TableName;
            cbbDeliveryMode.ValueMember = dtDeliveryMode.Columns["Code"].ToString();
            cbbDeliveryMode.DisplayMember = dtDeliveryMode.Columns["Description"].ToString();

            // Product Code
            if (txtPayType.Text != "E")
            {
                blPRODUCTSCODE cblPRODUCTSCODE = new blPRODUCTSCODE();
                DataTable dtPRODUCTSCODE = new DataTable();
                dtPRODUCTSCODE.Clear();
                // SelectByProductType receives the raw pay type text; the ProductCode and
                // ProductDetail columns become value and display.
                dtPRODUCTSCODE = cblPRODUCTSCODE.SelectByProductType(txtPayType.Text);
                cbbXproduct.Items.Clear();
                cbbXproduct.DataSource = dtPRODUCTSCODE;
                cbbXproduct.DisplayMember = dtPRODUCTSCODE.TableName;
                cbbXproduct.ValueMember = dtPRODUCTSCODE.Columns["ProductCode"].ToString();
                cbbXproduct.DisplayMember = dtPRODUCTSCODE.Columns["ProductDetail"].ToString(); 
            }

            // Pickup Location
            string Fields = "Code, DescEn, DescTh, ClearingHouse, ProductType";
            // These locals shadow the form's Text property and the public Status field, so
            // assigning them changes neither; txtPayType_Leave repeats the same pattern.
            string Text = txtPayType.Text;
            string textSearch = "Like";                 // Like | End With
            string fldSearch = "ProductType";
            string Status = "Wide";                     // Avaliable | Blocked | Wide
            string SortField = "DescTh";                // State what field to be sort
            string SortOrder = "ASC";                   // ASC | DESC

            blPickupLocation cblPickupLocation = new blPickupLocation();
            DataTable dtPickupLocation = new DataTable();
            dtPickupLocation.Clear();
            // SelectAll's first argument is true only when no pay type is entered, and the pay
            // type is also passed as the search text matched against the ProductType column.
            if (Text == "")
            {
                dtPickupLocation = cblPickupLocation.SelectAll(true, Fields, Text, textSearch, fldSearch, Status, SortField, SortOrder);
            }
            else
            {
                dtPickupLocation = cblPickupLocation.SelectAll(false, Fields, Text, textSearch, fldSearch, Status, SortField, SortOrder);
            }
            cbbPickupLocation.Items.Clear();
            cbbPickupLocation.DataSource = dtPickupLocation;
            cbbPickupLocation.DisplayMember = dtPickupLocation.TableName;
            cbbPickupLocation.ValueMember = dtPickupLocation.Columns["Code"].ToString();
            // Pickup locations use Code as value and DescTh as display; Load later selects the
            // saved PNlocation against the Code column.
            cbbPickupLocation.DisplayMember = dtPickupLocation.Columns["DescTh"].ToString();


            // Exchange Docs.
            blExchangeDocs cblExchangeDocs= new blExchangeDocs();
            DataTable dtExchangeDocs = new DataTable();
            dtExchangeDocs.Clear();
            // The exchange docs list is bound once here and is not rebuilt when the pay type
            // changes.
            dtExchangeDocs = cblExchangeDocs.SelectAll();
            cbbExchangeDocs.Items.Clear();
            cbbExchangeDocs.DataSource = dtExchangeDocs;
            cbbExchangeDocs.DisplayMember = dtExchangeDocs.TableName;
            cbbExchangeDocs.ValueMember = dtExchangeDocs.Columns["Code"].ToString();
            cbbExchangeDocs.DisplayMember = dtExchangeDocs.Columns["DescTh"].ToString();

        }

        /// <summary>
        /// Restricts the one-character payment type box to C, E, X or O in either case, plus a few
        /// control keys; setting Handled to true swallows every other key.
        /// </summary>
        private void txtPayType_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only the letter test uses the upper-cased copy; a lower-case letter is still typed
            // as lower case and is upper-cased later by txtPayType_Leave.
            char C = char.ToUpper(e.KeyChar);
            // Backspace (8) and the '.' character (46) pass through.
            if (e.KeyChar == (char)8 || e.KeyChar == (char)46)
            {
                e.Handled = false;
                return;
            }
            switch (C)
            {
                case 'C':
                case 'E':
                case 'X':
                case 'O':
                    e.Handled = false;
                    return;
            }
            // Enter (13) returns without touching Handled, which keeps its default of false, so
            // the key is not suppressed.
            if (e.KeyChar == (char)13)
            {
                return;
            }
            e.Handled = true;
        }

        /// <summary>
        /// Checks all rules, adds one line per failure to ErrorMessage and shows them together in a
        /// single message box, returning false if any check failed. Vendor code, payment type and
        /// Thai name are required in every case. Payment type "E" then needs bank details, and
        /// every other value needs the four cheque fields.
        /// </summary>
        private bool ValidateData()
        {

            // Local flag, separate from the public Status field; it only ever moves from true to
            // false.
            bool Status = true;
            string ErrorMessage = "";
            try
            {

                // Check PN Code
                if (txtPNcode.Text.Trim() == "")
                {
                    ErrorMessage += "Vendor Code must not be empty.\r\n";
                    Status = false;
                }

                // Check Pay Type
                if (txtPayType.Text.Trim() == "")
                {
                    ErrorMessage += "Payment Type must not be empty.\r\n";
                    Status = false;
                }

                // Check Thai Name
                if (txtThaiName.Text.Trim() == "")
                {
                    ErrorMessage += "Benef. Thai Name must not be empty.\r\n";
                    Status = false;
                }

                // Check Bank Code Length
                if (txtPayType.Text == "E")
                {
                    // Compared case-sensitively without ToUpper; txtPayType_Leave upper-cases the
                    // text when the box loses focus.
                    if (cbbBankCode.SelectedIndex == -1)
                    {
                        // With no bank chosen the account is still checked, so an empty account
                        // adds a second line: "Bank Code must not be empty." followed by "Account
                        // No. must not be empty.".
                        ErrorMessage += "Bank Code must not be empty.\r\n";
                        Status = false;

                        if (txtAccountNo.Text.Trim() == "")
                        {
                            ErrorMessage += "Account No. must not be empty.\r\n";
                            Status = false;
                        }

                    }
                    else
                    {
                        // With a bank chosen, a blank account ends the checks here; only a
                        // non-blank account goes on to the length and bank-specific rules.
                        if (txtAccountNo.Text.Trim() == "")
                        {
                            ErrorMessage += "Account No. must not be empty.\r\n";
                            Status = false;
                        }
                        else
                        {
                            // Check_BankLength counts every character of the untrimmed account
                            // text against the bank's allowed lengths.
                            if (!Check_BankLength(cbbBankCode.SelectedValue.ToString(), txtAccountNo.Text))
                            {
                                ErrorMessage += "Invalid Account Length.\r\n";
                                Status = false;
                            }

                            // LORVIRA Account
                            if (
                                    cbbBankCode.SelectedValue.ToString() == "014" &&
                                    ClassCommon.ValidSCBAccount(txtAccountNo.Text.Trim()) == false
                                )
                            {
                                // An extra rule applies to bank code "014" only and is delegated
                                // to ClassCommon.ValidSCBAccount on the trimmed account; it can
                                // add a line after the length message.
                                ErrorMessage += "Account Incorrect -->LORVIRA account should be 10 digit.\r\n";
                                Status = false;
                            }
                        }
                    }
                }
                else
                {
                    // Check Product Code
                    if (cbbXproduct.SelectedIndex == -1)
                    {
                        // Any value other than "E" reaches this branch, including C, X, O and the
                        // empty string, so an empty pay type yields its own message plus these
                        // cheque messages.
                        ErrorMessage += "Product Code must not be empty.\r\n";
                        Status = false;
                    }

                    // Check Delivery Mode
                    if (cbbDeliveryMode.SelectedIndex == -1)
                    {
                        ErrorMessage += "Delivery Mode must not be empty.\r\n";
                        Status = false;
                    }

                    // Check Pickup Location
                    if (cbbPickupLocation.SelectedIndex == -1)
                    {
                        ErrorMessage += "Pickup Location must not be empty.\r\n";
                        Status = false;
                    }

                    // Check Exchange Docs.
                    if (cbbExchangeDocs.SelectedIndex == -1)
                    {
                        ErrorMessage += "Exchange Docs. must not be empty.\r\n";
                        Status = false;
                    }
                }

            }
            catch
            {
            }

            // Exceptions inside the checks are swallowed above, so the messages collected up to
            // that point are still shown and the flag keeps whatever value it had reached.
            if (!Status)
            {
                MessageBox.Show(ErrorMessage, "Validation", 
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            } 
            // btnOK_Click proceeds to save only on true.
            return Status;
        }

        /// <summary>
        /// Returns true when the account number's character count equals one of the lengths in the
        /// bank's BANK_AccLength column, a comma-separated list. For example, "10,12" with a
        /// 10-character account matches on the first entry, while an 11-character account matches
        /// neither.
        /// </summary>
        private bool Check_BankLength(string BankCode, string yourAccountNo)
        {
            bool Status = false;
            string BANKAccLength = "";

            try
            {
                blBANKCODE cblBANKCODE = new blBANKCODE();
                DataTable dtBANKCODE = new DataTable();
                dtBANKCODE = cblBANKCODE.SelectByPkBankCode(BankCode);

                // With no row or a null column the list stays empty; Split then yields one empty
                // entry, Convert.ToInt16 throws on it, and the catch makes the result false.
                if (dtBANKCODE.Rows.Count > 0)
                {
                    DataRow dr = dtBANKCODE.Rows[0];

                    if (dr["BANK_AccLength"] != DBNull.Value)
                    {
                        BANKAccLength = dr["BANK_AccLength"].ToString();
                    }
                }

                string[] BandAccountLength = BANKAccLength.Split(',');

                foreach (string x in BandAccountLength)
                {
                    // Every entry is tested even after a match, so the result is true if any
                    // listed length matches; a non-numeric entry throws and ends the loop with the
                    // result reached so far.
                    if (yourAccountNo.Length == Convert.ToInt16(x))
                    {
                        Status = true;
                    }
                }

            }
            catch
            {

            }

            return Status;
        } 

        /// <summary>
        /// Runs when the payment type box loses focus, and once from Load's finally block with null
        /// arguments. It rebinds cbbXproduct to the products for the entered pay type and
        /// upper-cases the text. It then rebuilds the pickup-location list with the same filter
        /// DataMaster uses.
        /// </summary>
        private void txtPayType_Leave(object sender, EventArgs e)
        {

            // Defuse Text Chanage on Load
            if (bolOnLoad)
            {
                // While Load is running, the lists bound by DataMaster are kept as they are.
                return;
            }

            // Load Product Code
            blPRODUCTSCODE cblPRODUCTSCODE = new blPRODUCTSCODE();
            DataTable dtPRODUCTSCODE = new DataTable();

            // Pay type "E" loads the products of type "C". Replacing DataSource in either branch
            // drops the current product selection, which is why Load applies it again afterwards.
            if (txtPayType.Text.ToUpper() == "E")
            {
                // C
                dtPRODUCTSCODE.Clear();
                dtPRODUCTSCODE = cblPRODUCTSCODE.SelectByProductType("C");

                cbbXproduct.DataSource = dtPRODUCTSCODE;
                cbbXproduct.DisplayMember = dtPRODUCTSCODE.TableName;
                cbbXproduct.ValueMember = dtPRODUCTSCODE.Columns["ProductCode"].ToString();
                cbbXproduct.DisplayMember = dtPRODUCTSCODE.Columns["ProductDetail"].ToString();
            }
            else
            {
                // Any other text, including empty, leaves the product list untouched.
                if (txtPayType.Text.ToUpper() == "C" || txtPayType.Text.ToUpper() == "X" || txtPayType.Text.ToUpper() == "O")
                {
                    dtPRODUCTSCODE.Clear();
                    // The query receives the text as typed, before the upper-casing below.
                    dtPRODUCTSCODE = cblPRODUCTSCODE.SelectByProductType(txtPayType.Text);

                    cbbXproduct.DataSource = dtPRODUCTSCODE;
                    cbbXproduct.DisplayMember = dtPRODUCTSCODE.TableName;
                    cbbXproduct.ValueMember = dtPRODUCTSCODE.Columns["ProductCode"].ToString();
                    cbbXproduct.DisplayMember = dtPRODUCTSCODE.Columns["ProductDetail"].ToString(); 
                }
            }

            // Upper-casing happens after the product query but before the pickup query, so the
            // pickup filter sees the upper-case letter.
            txtPayType.Text = txtPayType.Text.ToUpper();

            // On Change Process this Source on Change
             // Load Pickup Location

            string Fields = "Code, DescEn, DescTh, ClearingHouse, ProductType";
            string Text = txtPayType.Text;
            string textSearch = "Like";                  // Like | End With
            string fldSearch = "ProductType";
            string Status = "Wide";                      // Avaliable | Blocked | Wide
            string SortField = "DescTh";                // State what field to be sort
            string SortOrder = "ASC";                   // ASC | DESC

            blPickupLocation cblPickupLocation = new blPickupLocation();
            DataTable dtPickupLocation = new DataTable();
            dtPickupLocation.Clear();
            // Same filter as in DataMaster: the first argument is true only for an empty pay type,
            // and the pay type is the text searched in the ProductType column.
            if (Text == "")
            {
                dtPickupLocation = cblPickupLocation.SelectAll(true, Fields, Text, textSearch, fldSearch, Status, SortField, SortOrder);
            }
            else
            {
                dtPickupLocation = cblPickupLocation.SelectAll(false, Fields, Text, textSearch, fldSearch, Status, SortField, SortOrder);
            }
            // Replaces the pickup list without an Items.Clear call; Load applies the saved pickup
            // code again after this handler returns.
            cbbPickupLocation.DataSource = dtPickupLocation;
            cbbPickupLocation.DisplayMember = dtPickupLocation.TableName;
            cbbPickupLocation.ValueMember = dtPickupLocation.Columns["Code"].ToString();
            cbbPickupLocation.DisplayMember = dtPickupLocation.Columns["DescTh"].ToString();

        }
        
        /// <summary>
        /// Accepts only the digits '0' to '9' (48 to 57), backspace (8), '.' (46) and Enter in the
        /// tax ID box, whose MaxLength is 13; all other keys are swallowed.
        /// </summary>
        private void txtTaxId_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)8 || e.KeyChar == (char)46)
            {
                e.Handled = false;
                return;
            }
            if (e.KeyChar >= (char)48 && e.KeyChar <= (char)57)
            {
                e.Handled = false;
                return;
            }
            // Enter returns with Handled left false, as in txtPayType_KeyPress.
            if (e.KeyChar == (char)13)
            {
                return;
            }
            e.Handled = true;
        }

        /// <summary>
        /// Disposes the designer component container when disposing; the base Form disposes its
        /// child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the controls and wires the events: KeyPress and Leave on the
        /// payment type box, KeyPress on the tax ID box, Click on OK and Cancel, and the form's
        /// Load. MaxLength values cap input: pay type 1 character, tax ID 13, vendor code 20, Thai
        /// name 100, addresses 70, account 25, mobile and fax 10. Bank and account sit in the
        /// ELECTRONIC group, and pickup, product and exchange docs in the CHEQUE group. Delivery
        /// mode sits outside both groups; the dialog has a fixed border and centres on its parent.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblBankCode = new Label();
            this.txtPayType = new TextBox();
            this.lblPayType = new Label();
            this.txtTaxId = new TextBox();
            this.lblTaxId = new Label();
            this.lblPNcode = new Label();
            this.txtPNcode = new TextBox();
            this.btnCancel = new Button();
            this.grbBenefDesc = new GroupBox();
            this.txtEngName = new TextBox();
            this.lblEngName = new Label();
            this.txtBenAddress2 = new TextBox();
            this.lblBenAddress2 = new Label();
            this.txtBenAddress3 = new TextBox();
            this.lblBenAddress3 = new Label();
            this.txtBenAddress1 = new TextBox();
            this.lblBenAddress1 = new Label();
            this.txtThaiName = new TextBox();
            this.lblThaiName = new Label();
            this.btnOK = new Button();
            this.cbbExchangeDocs = new ComboBox();
            this.lblExchangeDocs = new Label();
            this.grbCheque = new GroupBox();
            this.cbbXproduct = new ComboBox();
            this.lblProduct = new Label();
            this.cbbPickupLocation = new ComboBox();
            this.lblPickupLocation = new Label();
            this.grbElectronic = new GroupBox();
            this.txtAccountNo = new TextBox();
            this.lblAccountNo = new Label();
            this.cbbBankCode = new ComboBox();
            this.lblCorpAccLevel = new Label();
            this.txtCorpAccLevel = new TextBox();
            this.cbbTaxType = new ComboBox();
            this.lblTaxType = new Label();
            this.cbbCharge = new ComboBox();
            this.lblCharge = new Label();
            this.grbAltWht = new GroupBox();
            this.txtAltAddress2 = new TextBox();
            this.lblAltAddress2 = new Label();
            this.txtAltAddress3 = new TextBox();
            this.lblAltAddress3 = new Label();
            this.txtAltAddress1 = new TextBox();
            this.lblAltAddress1 = new Label();
            this.txtAltName = new TextBox();
            this.lblAltName = new Label();
            this.grbAdvices = new GroupBox();
            this.txtRemark = new TextBox();
            this.lblRemark = new Label();
            this.cbbAdvice = new ComboBox();
            this.lblAdvice = new Label();
            this.txtMobile = new TextBox();
            this.lblMobile = new Label();
            this.txtEmail = new TextBox();
            this.lblEmail = new Label();
            this.txtFax = new TextBox();
            this.lblFax = new Label();
            this.cbbDeliveryMode = new ComboBox();
            this.lblDeliveryMode = new Label();
            this.grbBenefDesc.SuspendLayout();
            this.grbCheque.SuspendLayout();
            this.grbElectronic.SuspendLayout();
            this.grbAltWht.SuspendLayout();
            this.grbAdvices.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblBankCode
            // 
            this.lblBankCode.Location = new Point(6, 22);
            this.lblBankCode.Name = "lblBankCode";
            this.lblBankCode.Size = new Size(79, 13);
            this.lblBankCode.TabIndex = 43;
            this.lblBankCode.Text = "Bank Code : ";
            this.lblBankCode.TextAlign = ContentAlignment.MiddleRight;
            // 
            // txtPayType
            // 
            this.txtPayType.BackColor = Color.FromArgb(192, 255, 192);
            this.txtPayType.Location = new Point(931, 16);
            this.txtPayType.MaxLength = 1;
            this.txtPayType.Name = "txtPayType";
            this.txtPayType.Size = new Size(40, 20);
            this.txtPayType.TabIndex = 6;
            this.txtPayType.TextAlign = HorizontalAlignment.Center;
            this.txtPayType.KeyPress += new KeyPressEventHandler(this.txtPayType_KeyPress);
            this.txtPayType.Leave += new EventHandler(this.txtPayType_Leave);
            // 
            // lblPayType
            // 
            this.lblPayType.Location = new Point(751, 18);
            this.lblPayType.Name = "lblPayType";
            this.lblPayType.Size = new Size(174, 13);
            this.lblPayType.TabIndex = 80;
            this.lblPayType.Text = "Payment Type ( C, E, X ) : ";
            this.lblPayType.TextAlign = ContentAlignment.MiddleRight;
            // 
            // txtTaxId
            // 
            this.txtTaxId.BackColor = Color.FromArgb(192, 255, 192);
            this.txtTaxId.Location = new Point(105, 44);
            this.txtTaxId.MaxLength = 13;
            this.txtTaxId.Name = "txtTaxId";
            this.txtTaxId.Size = new Size(148, 20);
            this.txtTaxId.TabIndex = 2;
            this.txtTaxId.KeyPress += new KeyPressEventHandler(this.txtTaxId_KeyPress);
            // 
            // lblTaxId
            // 
            this.lblTaxId.Location = new Point(48, 47);
            this.lblTaxId.Name = "lblTaxId";
            this.lblTaxId.Size = new Size(51, 13);
            this.lblTaxId.TabIndex = 75;
            this.lblTaxId.Text = "TAX ID : ";
            this.lblTaxId.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblPNcode
            // 
            this.lblPNcode.ForeColor = Color.Red;
            this.lblPNcode.Location = new Point(10, 17);
            this.lblPNcode.Name = "lblPNcode";
            this.lblPNcode.Size = new Size(89, 13);
            this.lblPNcode.TabIndex = 73;
            this.lblPNcode.Text = "Vendor Code : ";
            this.lblPNcode.TextAlign = ContentAlignment.MiddleRight;
            // 
            // txtPNcode
            // 
            this.txtPNcode.BackColor = Color.FromArgb(192, 255, 192);
            this.txtPNcode.Location = new Point(106, 14);
            this.txtPNcode.MaxLength = 20;
            this.txtPNcode.Name = "txtPNcode";
            this.txtPNcode.Size = new Size(147, 20);
            this.txtPNcode.TabIndex = 1;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new Point(520, 415);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // grbBenefDesc
            // 
            this.grbBenefDesc.Controls.Add(this.txtEngName);
            this.grbBenefDesc.Controls.Add(this.lblEngName);
            this.grbBenefDesc.Controls.Add(this.txtBenAddress2);
            this.grbBenefDesc.Controls.Add(this.lblBenAddress2);
            this.grbBenefDesc.Controls.Add(this.txtBenAddress3);
            this.grbBenefDesc.Controls.Add(this.lblBenAddress3);
            this.grbBenefDesc.Controls.Add(this.txtBenAddress1);
            this.grbBenefDesc.Controls.Add(this.lblBenAddress1);
            this.grbBenefDesc.Controls.Add(this.txtThaiName);
            this.grbBenefDesc.Controls.Add(this.lblThaiName);
            this.grbBenefDesc.Location = new Point(16, 77);
            this.grbBenefDesc.Name = "grbBenefDesc";
            this.grbBenefDesc.Size = new Size(478, 164);
            this.grbBenefDesc.TabIndex = 7;
            this.grbBenefDesc.TabStop = false;
            this.grbBenefDesc.Text = "Benef Description";
            // 
            // txtEngName
            // 
            this.txtEngName.BackColor = Color.FromArgb(192, 255, 255);
            this.txtEngName.Location = new Point(90, 51);
            this.txtEngName.MaxLength = 70;
            this.txtEngName.Name = "txtEngName";
            this.txtEngName.Size = new Size(380, 20);
            this.txtEngName.TabIndex = 8;
            // 
            // lblEngName
            // 
            this.lblEngName.Location = new Point(18, 55);
            this.lblEngName.Name = "lblEngName";
            this.lblEngName.Size = new Size(66, 13);
            this.lblEngName.TabIndex = 60;
            this.lblEngName.Text = "Eng Name : ";
            this.lblEngName.TextAlign = ContentAlignment.MiddleRight;
            // 
            // txtBenAddress2
            // 
            this.txtBenAddress2.Location = new Point(90, 103);
            this.txtBenAddress2.MaxLength = 70;
            this.txtBenAddress2.Name = "txtBenAddress2";
            this.txtBenAddress2.Size = new Size(279, 20);
            this.txtBenAddress2.TabIndex = 10;
            // 
            // lblBenAddress2
            // 
            this.lblBenAddress2.Location = new Point(9, 106);
            this.lblBenAddress2.Name = "lblBenAddress2";
            this.lblBenAddress2.Size = new Size(77, 13);
            this.lblBenAddress2.TabIndex = 56;
            this.lblBenAddress2.Text = "Address 2 : ";
            this.lblBenAddress2.TextAlign = ContentAlignment.MiddleRight;
            // 
            // txtBenAddress3
            // 
            this.txtBenAddress3.Location = new Point(90, 129);
            this.txtBenAddress3.MaxLength = 70;
            this.txtBenAddress3.Name = "txtBenAddress3";
            this.txtBenAddress3.Size = new Size(279, 20);
            this.txtBenAddress3.TabIndex = 11;
            // 
            // lblBenAddress3
            // 
            this.lblBenAddress3.Location = new Point(9, 132);
            this.lblBenAddress3.Name = "lblBenAddress3";
            this.lblBenAddress3.Size = new Size(76, 13);
            this.lblBenAddress3.TabIndex = 55;
            this.lblBenAddress3.Text = "Address 3 : ";
            this.lblBenAddress3.TextAlign = ContentAlignment.MiddleRight;
            // 
            // txtBenAddress1
            // 
            this.txtBenAddress1.Location = new Point(90, 77);
            this.txtBenAddress1.MaxLength = 70;
            this.txtBenAddress1.Name = "txtBenAddress1";
            this.txtBenAddress1.Size = new Size(279, 20);
            this.txtBenAddress1.TabIndex = 9;
            // 
            // lblBenAddress1
            // 
            this.lblBenAddress1.Location = new Point(9, 80);
            this.lblBenAddress1.Name = "lblBenAddress1";
            this.lblBenAddress1.Size = new Size(75, 13);
            this.lblBenAddress1.TabIndex = 48;
            this.lblBenAddress1.Text = "Address1 : ";
            this.lblBenAddress1.TextAlign = ContentAlignment.MiddleRight;
            // 
            // txtThaiName
            // 
            this.txtThaiName.BackColor = Color.FromArgb(192, 255, 192);
            this.txtThaiName.Location = new Point(90, 24);
            this.txtThaiName.MaxLength = 100;
            this.txtThaiName.Name = "txtThaiName";
            this.txtThaiName.Size = new Size(380, 20);
            this.txtThaiName.TabIndex = 7;
            // 
            // lblThaiName
            // 
            this.lblThaiName.ForeColor = Color.Red;
            this.lblThaiName.Location = new Point(19, 27);
            this.lblThaiName.Name = "lblThaiName";
            this.lblThaiName.Size = new Size(68, 13);
            this.lblThaiName.TabIndex = 8;
            this.lblThaiName.Text = "Thai Name : ";
            this.lblThaiName.TextAlign = ContentAlignment.MiddleRight;
            // 
            // btnOK
            // 
            this.btnOK.Location = new Point(405, 415);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.TabIndex = 27;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // cbbExchangeDocs
            // 
            this.cbbExchangeDocs.FormattingEnabled = true;
            this.cbbExchangeDocs.Location = new Point(89, 47);
            this.cbbExchangeDocs.Name = "cbbExchangeDocs";
            this.cbbExchangeDocs.Size = new Size(380, 21);
            this.cbbExchangeDocs.TabIndex = 25;
            // 
            // lblExchangeDocs
            // 
            this.lblExchangeDocs.Location = new Point(13, 50);
            this.lblExchangeDocs.Name = "lblExchangeDocs";
            this.lblExchangeDocs.Size = new Size(71, 13);
            this.lblExchangeDocs.TabIndex = 55;
            this.lblExchangeDocs.Text = "Exchange : ";
            this.lblExchangeDocs.TextAlign = ContentAlignment.MiddleRight;
            // 
            // grbCheque
            // 
            this.grbCheque.Controls.Add(this.cbbXproduct);
            this.grbCheque.Controls.Add(this.lblProduct);
            this.grbCheque.Controls.Add(this.cbbPickupLocation);
            this.grbCheque.Controls.Add(this.lblPickupLocation);
            this.grbCheque.Controls.Add(this.cbbExchangeDocs);
            this.grbCheque.Controls.Add(this.lblExchangeDocs);
            this.grbCheque.Location = new Point(510, 283);
            this.grbCheque.Name = "grbCheque";
            this.grbCheque.Size = new Size(483, 79);
            this.grbCheque.TabIndex = 11;
            this.grbCheque.TabStop = false;
            this.grbCheque.Text = "CHEQUE";
            // 
            // cbbXproduct
            // 
            this.cbbXproduct.FormattingEnabled = true;
            this.cbbXproduct.Location = new Point(326, 19);
            this.cbbXproduct.Name = "cbbXproduct";
            this.cbbXproduct.Size = new Size(143, 21);
            this.cbbXproduct.TabIndex = 24;
            // 
            // lblProduct
            // 
            this.lblProduct.Location = new Point(244, 23);
            this.lblProduct.Name = "lblProduct";
            this.lblProduct.Size = new Size(76, 13);
            this.lblProduct.TabIndex = 63;
            this.lblProduct.Text = "Product : ";
            this.lblProduct.TextAlign = ContentAlignment.MiddleRight;
            // 
            // cbbPickupLocation
            // 
            this.cbbPickupLocation.FormattingEnabled = true;
            this.cbbPickupLocation.Location = new Point(89, 20);
            this.cbbPickupLocation.Name = "cbbPickupLocation";
            this.cbbPickupLocation.Size = new Size(149, 21);
            this.cbbPickupLocation.TabIndex = 23;
            // 
            // lblPickupLocation
            // 
            this.lblPickupLocation.Location = new Point(8, 23);
            this.lblPickupLocation.Name = "lblPickupLocation";
            this.lblPickupLocation.Size = new Size(78, 13);
            this.lblPickupLocation.TabIndex = 61;
            this.lblPickupLocation.Text = "Location : ";
            this.lblPickupLocation.TextAlign = ContentAlignment.MiddleRight;
            // 
            // grbElectronic
            // 
            this.grbElectronic.Controls.Add(this.txtAccountNo);
            this.grbElectronic.Controls.Add(this.lblAccountNo);
            this.grbElectronic.Controls.Add(this.cbbBankCode);
            this.grbElectronic.Controls.Add(this.lblBankCode);
            this.grbElectronic.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(222)));
            this.grbElectronic.ForeColor = SystemColors.ControlText;
            this.grbElectronic.Location = new Point(510, 196);
            this.grbElectronic.Name = "grbElectronic";
            this.grbElectronic.Size = new Size(483, 79);
            this.grbElectronic.TabIndex = 10;
            this.grbElectronic.TabStop = false;
            this.grbElectronic.Text = "ELECTRONIC";
            // 
            // txtAccountNo
            // 
            this.txtAccountNo.Location = new Point(89, 50);
            this.txtAccountNo.MaxLength = 25;
            this.txtAccountNo.Name = "txtAccountNo";
            this.txtAccountNo.Size = new Size(150, 20);
            this.txtAccountNo.TabIndex = 22;
            // 
            // lblAccountNo
            // 
            this.lblAccountNo.Location = new Point(9, 52);
            this.lblAccountNo.Name = "lblAccountNo";
            this.lblAccountNo.Size = new Size(76, 13);
            this.lblAccountNo.TabIndex = 48;
            this.lblAccountNo.Text = "Account No. : ";
            this.lblAccountNo.TextAlign = ContentAlignment.MiddleRight;
            // 
            // cbbBankCode
            // 
            this.cbbBankCode.FormattingEnabled = true;
            this.cbbBankCode.Location = new Point(89, 19);
            this.cbbBankCode.Name = "cbbBankCode";
            this.cbbBankCode.Size = new Size(380, 21);
            this.cbbBankCode.TabIndex = 21;
            // 
            // lblCorpAccLevel
            // 
            this.lblCorpAccLevel.ForeColor = Color.FromArgb(255, 128, 0);
            this.lblCorpAccLevel.Location = new Point(259, 17);
            this.lblCorpAccLevel.Name = "lblCorpAccLevel";
            this.lblCorpAccLevel.Size = new Size(97, 13);
            this.lblCorpAccLevel.TabIndex = 85;
            this.lblCorpAccLevel.Text = "Corp. ID Acc. : ";
            this.lblCorpAccLevel.TextAlign = ContentAlignment.MiddleRight;
            // 
            // txtCorpAccLevel
            // 
            this.txtCorpAccLevel.Enabled = false;
            this.txtCorpAccLevel.Location = new Point(358, 16);
            this.txtCorpAccLevel.MaxLength = 12;
            this.txtCorpAccLevel.Name = "txtCorpAccLevel";
            this.txtCorpAccLevel.Size = new Size(136, 20);
            this.txtCorpAccLevel.TabIndex = 3;
            // 
            // cbbTaxType
            // 
            this.cbbTaxType.FormattingEnabled = true;
            this.cbbTaxType.Location = new Point(358, 44);
            this.cbbTaxType.Name = "cbbTaxType";
            this.cbbTaxType.Size = new Size(136, 21);
            this.cbbTaxType.TabIndex = 4;
            // 
            // lblTaxType
            // 
            this.lblTaxType.Location = new Point(259, 47);
            this.lblTaxType.Name = "lblTaxType";
            this.lblTaxType.Size = new Size(97, 13);
            this.lblTaxType.TabIndex = 86;
            this.lblTaxType.Text = "Tax Type : ";
            this.lblTaxType.TextAlign = ContentAlignment.MiddleRight;
            // 
            // cbbCharge
            // 
            this.cbbCharge.BackColor = Color.FromArgb(192, 255, 192);
            this.cbbCharge.FormattingEnabled = true;
            this.cbbCharge.Location = new Point(598, 15);
            this.cbbCharge.Name = "cbbCharge";
            this.cbbCharge.Size = new Size(99, 21);
            this.cbbCharge.TabIndex = 5;
            // 
            // lblCharge
            // 
            this.lblCharge.Location = new Point(531, 18);
            this.lblCharge.Name = "lblCharge";
            this.lblCharge.Size = new Size(62, 13);
            this.lblCharge.TabIndex = 90;
            this.lblCharge.Text = "Charge : ";
            this.lblCharge.TextAlign = ContentAlignment.MiddleRight;
            // 
            // grbAltWht
            // 
            this.grbAltWht.Controls.Add(this.txtAltAddress2);
            this.grbAltWht.Controls.Add(this.lblAltAddress2);
            this.grbAltWht.Controls.Add(this.txtAltAddress3);
            this.grbAltWht.Controls.Add(this.lblAltAddress3);
            this.grbAltWht.Controls.Add(this.txtAltAddress1);
            this.grbAltWht.Controls.Add(this.lblAltAddress1);
            this.grbAltWht.Controls.Add(this.txtAltName);
            this.grbAltWht.Controls.Add(this.lblAltName);
            this.grbAltWht.Location = new Point(16, 256);
            this.grbAltWht.Name = "grbAltWht";
            this.grbAltWht.Size = new Size(478, 142);
            this.grbAltWht.TabIndex = 8;
            this.grbAltWht.TabStop = false;
            this.grbAltWht.Text = "ALT. WHT. Description";
            // 
            // txtAltAddress2
            // 
            this.txtAltAddress2.Location = new Point(90, 79);
            this.txtAltAddress2.MaxLength = 70;
            this.txtAltAddress2.Name = "txtAltAddress2";
            this.txtAltAddress2.Size = new Size(279, 20);
            this.txtAltAddress2.TabIndex = 14;
            // 
            // lblAltAddress2
            // 
            this.lblAltAddress2.Location = new Point(9, 82);
            this.lblAltAddress2.Name = "lblAltAddress2";
            this.lblAltAddress2.Size = new Size(77, 13);
            this.lblAltAddress2.TabIndex = 56;
            this.lblAltAddress2.Text = "Address 2 : ";
            this.lblAltAddress2.TextAlign = ContentAlignment.MiddleRight;
            // 
            // txtAltAddress3
            // 
            this.txtAltAddress3.Location = new Point(90, 105);
            this.txtAltAddress3.MaxLength = 70;
            this.txtAltAddress3.Name = "txtAltAddress3";
            this.txtAltAddress3.Size = new Size(279, 20);
            this.txtAltAddress3.TabIndex = 15;
            // 
            // lblAltAddress3
            // 
            this.lblAltAddress3.Location = new Point(9, 108);
            this.lblAltAddress3.Name = "lblAltAddress3";
            this.lblAltAddress3.Size = new Size(76, 13);
            this.lblAltAddress3.TabIndex = 55;
            this.lblAltAddress3.Text = "Address 3 : ";
            this.lblAltAddress3.TextAlign = ContentAlignment.MiddleRight;
            // 
            // txtAltAddress1
            // 
            this.txtAltAddress1.Location = new Point(90, 51);
            this.txtAltAddress1.MaxLength = 70;
            this.txtAltAddress1.Name = "txtAltAddress1";
            this.txtAltAddress1.Size = new Size(279, 20);
            this.txtAltAddress1.TabIndex = 13;
            // 
            // lblAltAddress1
            // 
            this.lblAltAddress1.Location = new Point(11, 55);
            this.lblAltAddress1.Name = "lblAltAddress1";
            this.lblAltAddress1.Size = new Size(75, 13);
            this.lblAltAddress1.TabIndex = 48;
            this.lblAltAddress1.Text = "Address1 : ";
            this.lblAltAddress1.TextAlign = ContentAlignment.MiddleRight;
            // 
            // txtAltName
            // 
            this.txtAltName.Location = new Point(90, 24);
            this.txtAltName.MaxLength = 100;
            this.txtAltName.Name = "txtAltName";
            this.txtAltName.Size = new Size(380, 20);
            this.txtAltName.TabIndex = 12;
            // 
            // lblAltName
            // 
            this.lblAltName.Location = new Point(19, 27);
            this.lblAltName.Name = "lblAltName";
            this.lblAltName.Size = new Size(68, 13);
            this.lblAltName.TabIndex = 8;
            this.lblAltName.Text = "Alt. Name : ";
            this.lblAltName.TextAlign = ContentAlignment.MiddleRight;
            // 
            // grbAdvices
            // 
            this.grbAdvices.Controls.Add(this.txtRemark);
            this.grbAdvices.Controls.Add(this.lblRemark);
            this.grbAdvices.Controls.Add(this.cbbAdvice);
            this.grbAdvices.Controls.Add(this.lblAdvice);
            this.grbAdvices.Controls.Add(this.txtMobile);
            this.grbAdvices.Controls.Add(this.lblMobile);
            this.grbAdvices.Controls.Add(this.txtEmail);
            this.grbAdvices.Controls.Add(this.lblEmail);
            this.grbAdvices.Controls.Add(this.txtFax);
            this.grbAdvices.Controls.Add(this.lblFax);
            this.grbAdvices.Location = new Point(510, 47);
            this.grbAdvices.Name = "grbAdvices";
            this.grbAdvices.Size = new Size(482, 143);
            this.grbAdvices.TabIndex = 9;
            this.grbAdvices.TabStop = false;
            this.grbAdvices.Text = "Advices Detail";
            // 
            // txtRemark
            // 
            this.txtRemark.Location = new Point(89, 108);
            this.txtRemark.MaxLength = 100;
            this.txtRemark.Name = "txtRemark";
            this.txtRemark.Size = new Size(380, 20);
            this.txtRemark.TabIndex = 20;
            // 
            // lblRemark
            // 
            this.lblRemark.Location = new Point(11, 111);
            this.lblRemark.Name = "lblRemark";
            this.lblRemark.Size = new Size(75, 13);
            this.lblRemark.TabIndex = 104;
            this.lblRemark.Text = "Remark : ";
            this.lblRemark.TextAlign = ContentAlignment.MiddleRight;
            // 
            // cbbAdvice
            // 
            this.cbbAdvice.FormattingEnabled = true;
            this.cbbAdvice.Location = new Point(89, 24);
            this.cbbAdvice.Name = "cbbAdvice";
            this.cbbAdvice.Size = new Size(99, 21);
            this.cbbAdvice.TabIndex = 16;
            // 
            // lblAdvice
            // 
            this.lblAdvice.Location = new Point(4, 28);
            this.lblAdvice.Name = "lblAdvice";
            this.lblAdvice.Size = new Size(82, 13);
            this.lblAdvice.TabIndex = 101;
            this.lblAdvice.Text = "Advice : ";
            this.lblAdvice.TextAlign = ContentAlignment.MiddleRight;
            // 
            // txtMobile
            // 
            this.txtMobile.Location = new Point(88, 81);
            this.txtMobile.MaxLength = 10;
            this.txtMobile.Name = "txtMobile";
            this.txtMobile.Size = new Size(150, 20);
            this.txtMobile.TabIndex = 18;
            // 
            // lblMobile
            // 
            this.lblMobile.Location = new Point(6, 84);
            this.lblMobile.Name = "lblMobile";
            this.lblMobile.Size = new Size(78, 13);
            this.lblMobile.TabIndex = 100;
            this.lblMobile.Text = "Mobile : ";
            this.lblMobile.TextAlign = ContentAlignment.MiddleRight;
            // 
            // txtEmail
            // 
            this.txtEmail.Location = new Point(88, 54);
            this.txtEmail.MaxLength = 64;
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Size = new Size(380, 20);
            this.txtEmail.TabIndex = 17;
            // 
            // lblEmail
            // 
            this.lblEmail.Location = new Point(6, 54);
            this.lblEmail.Name = "lblEmail";
            this.lblEmail.Size = new Size(79, 13);
            this.lblEmail.TabIndex = 98;
            this.lblEmail.Text = "Email : ";
            this.lblEmail.TextAlign = ContentAlignment.MiddleRight;
            // 
            // txtFax
            // 
            this.txtFax.Location = new Point(326, 81);
            this.txtFax.MaxLength = 10;
            this.txtFax.Name = "txtFax";
            this.txtFax.Size = new Size(143, 20);
            this.txtFax.TabIndex = 19;
            // 
            // lblFax
            // 
            this.lblFax.Location = new Point(258, 85);
            this.lblFax.Name = "lblFax";
            this.lblFax.Size = new Size(54, 13);
            this.lblFax.TabIndex = 97;
            this.lblFax.Text = "FAX : ";
            this.lblFax.TextAlign = ContentAlignment.MiddleRight;
            // 
            // cbbDeliveryMode
            // 
            this.cbbDeliveryMode.FormattingEnabled = true;
            this.cbbDeliveryMode.Location = new Point(598, 368);
            this.cbbDeliveryMode.Name = "cbbDeliveryMode";
            this.cbbDeliveryMode.Size = new Size(151, 21);
            this.cbbDeliveryMode.TabIndex = 26;
            // 
            // lblDeliveryMode
            // 
            this.lblDeliveryMode.Location = new Point(517, 371);
            this.lblDeliveryMode.Name = "lblDeliveryMode";
            this.lblDeliveryMode.Size = new Size(76, 13);
            this.lblDeliveryMode.TabIndex = 92;
            this.lblDeliveryMode.Text = "Delivery : ";
            this.lblDeliveryMode.TextAlign = ContentAlignment.MiddleRight;
            // 
            // frmVendorMaster
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1004, 450);
            this.Controls.Add(this.cbbDeliveryMode);
            this.Controls.Add(this.lblDeliveryMode);
            this.Controls.Add(this.grbAdvices);
            this.Controls.Add(this.grbAltWht);
            this.Controls.Add(this.cbbCharge);
            this.Controls.Add(this.lblCharge);
            this.Controls.Add(this.cbbTaxType);
            this.Controls.Add(this.lblTaxType);
            this.Controls.Add(this.lblCorpAccLevel);
            this.Controls.Add(this.txtCorpAccLevel);
            this.Controls.Add(this.grbElectronic);
            this.Controls.Add(this.txtPayType);
            this.Controls.Add(this.lblPayType);
            this.Controls.Add(this.txtTaxId);
            this.Controls.Add(this.lblTaxId);
            this.Controls.Add(this.lblPNcode);
            this.Controls.Add(this.txtPNcode);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.grbBenefDesc);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.grbCheque);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmVendorMaster";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Vendor Master";
            this.Load += new EventHandler(this.frmVendorMaster_Load);
            this.grbBenefDesc.ResumeLayout(false);
            this.grbBenefDesc.PerformLayout();
            this.grbCheque.ResumeLayout(false);
            this.grbElectronic.ResumeLayout(false);
            this.grbElectronic.PerformLayout();
            this.grbAltWht.ResumeLayout(false);
            this.grbAltWht.PerformLayout();
            this.grbAdvices.ResumeLayout(false);
            this.grbAdvices.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
