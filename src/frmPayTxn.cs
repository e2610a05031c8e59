/*
 * Runs a modal Windows Forms dialog that adds or edits one payment transaction: the payee, the
 * payment type letter, product code, banking or cheque delivery details, the amount, and the
 * withholding-tax (WHT) and invoice lines attached to it. Callers set Key1, Key2, Key3, Action and
 * PayDate before showing it and read Status afterwards. Load fills the lookup combos through
 * DataMaster; in EDIT mode it then copies the stored row from blPAYTXN into the controls and loads
 * the WHT and INV lines into dsSource. While bolOnLoad is true the change handlers do nothing.
 * After that, Enter/Change flag pairs decide whether leaving the vendor code, payment type, amount
 * or pickup location re-reads partner data or recomputes the product code. OK recomputes the
 * product code, runs ValidateData, then inserts or updates the header and passes the WHT and INV
 * tables to their business classes under the transaction number.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using S1.Business;

namespace EldaNex
{
    /// <summary>
    /// Keeps its editing state in plain fields rather than a bound row. The str*, dec* and bol*
    /// fields are written just before saving, either from the controls or as fixed values. A few of
    /// them also carry values read during Load or from the partner master so they can be reapplied
    /// later.
    /// </summary>
    public class frmPayTxn : System.Windows.Forms.Form
    {
        /// <summary>
        /// Shared with the WHT and INV dialogs. Set_DataTable_WHT and Set_DataTable_INV put tables
        /// named "WHT" and "INV" in it, and the same DataSet object is handed to frmPayWht and
        /// frmPayInv. The tables those dialogs return become dtWHT and dtINV for saving.
        /// </summary>
        public DataSet dsSource = new DataSet("DataSetName");
        private System.Windows.Forms.DateTimePicker dtpERA = new System.Windows.Forms.DateTimePicker();

        public static string ERA = "";
        public static int DiffERA = 0;
        public static int DifYear = 0;

        /// <summary>
        /// Set to true only after a successful insert or update in btnOK_Click, and a caller reads
        /// it after the dialog closes. Cancel, a validation failure or an exception leave it false.
        /// </summary>
        public bool Status;
        private string _Key1;
        private string _Key2;
        private string _Key3;
        private string _Action;
        private string _MasterName;
        private DateTime _PayDate = DateTime.MinValue;
        /// <summary>
        /// True from construction until Load's finally block. The TextChanged, Enter and Leave
        /// handlers check it, so filling controls in Load does not start partner lookups or
        /// product-code recalculation.
        /// </summary>
        private bool bolOnLoad = true;
        /// <summary>
        /// These are Enter/Change flag pairs: Enter is set when the user focuses the control, and
        /// Change when its text changes. The matching Leave handler acts only when its flags allow
        /// it, then clears both. The payment-type Leave needs only Change to rebind its lists, and
        /// needs Enter as well to reload partner banking fields.
        /// </summary>
        private bool bolPNcode_Enter;
        private bool bolPNcode_Change;
        private bool bolPayType_Enter;
        private bool bolPayType_Change;
        /// <summary>
        /// Set when the pickup-location combo gets focus after loading; its Leave handler
        /// recomputes the product code only when this is set.
        /// </summary>
        private bool bolPickupLocation_Enter;
        private bool bolAmount_Enter;
        private bool bolAmount_Change;

        /// <summary>
        /// Header-row access: SelectByPk in Load, and Insert or UpdateByIxTxnno in btnOK_Click.
        /// dtPAYTXN and drPAYTXN keep the row that Load read.
        /// </summary>
        S1.Business.blPAYTXN cblPAYTXN = new S1.Business.blPAYTXN();
        DataTable dtPAYTXN = new DataTable();
        DataRow drPAYTXN;

        /// <summary>
        /// dtWHT is the table handed to cblPAYWHT on save. It is the empty table created here until
        /// an accepted WHT dialog replaces it with its "WHT" table. dtPAYWHT holds the raw rows
        /// read by Set_DataTable_WHT.
        /// </summary>
        S1.Business.blPAYWHT cblPAYWHT = new S1.Business.blPAYWHT();
        DataTable dtWHT = new DataTable();
        DataTable dtPAYWHT = new DataTable();
        DataRow drPAYWHT;

        /// <summary>
        /// Same arrangement for invoices: dtINV is saved through cblPAYINV and is replaced only by
        /// an accepted invoice dialog, while dtPAYINV holds the rows read by Set_DataTable_INV.
        /// </summary>
        S1.Business.blPAYINV cblPAYINV = new S1.Business.blPAYINV();
        DataTable dtINV = new DataTable();
        DataTable dtPAYINV = new DataTable();
        DataRow drPAYINV;

        /// <summary>
        /// Present flags. DataMaster sets them from the company account, EDIT overwrites them from
        /// the stored row, and btnOK_Click sets them to true, false, false just before saving.
        /// </summary>
        public bool bolCrtPresent;
        public bool bolInvPresent;
        public bool bolWhtPresent;

        /// <summary>
        /// Staging values for the save call, refreshed from the controls in btnOK_Click.
        /// strProductCode, strLocation, strDelivery and strExchange also remember the stored or
        /// partner choice, so it can be selected again after the product, pickup, delivery and
        /// exchange lists are rebound.
        /// </summary>
        private string strProductCode = "";
        private string strPNcode = "";
        private string strTaxId = "";
        private string strTaxType = "";
        private string strCharge = "";
        private string strPayType = "";
        private string strThaiName = "";
        private string strEngName = "";
        private string strBenAddress1 = "";
        private string strBenAddress2 = "";
        private string strBenAddress3 = "";
        private string strAltName = "";
        private string strAltAddress1 = "";
        private string strAltAddress2 = "";
        private string strAltAddress3 = "";
        private string strAdvice = "";
        private string strEmail = "";
        private string strMobile = "";
        private string strFax = "";
        private string strBankCode = "";
        private string strAccountNo = "";
        private string strDelivery = "";
        private string strXproduct = "";
        private string strLocation = "";
        private string strExchange = "";
        private decimal decPayAmount;
        /// <summary>
        /// Line count and amount of the WHT lines. They come from the stored row in EDIT and from
        /// the WHT dialog afterwards, and are saved with the header. A WHT amount above zero makes
        /// ValidateData demand a 13-character tax ID and a tax type.
        /// </summary>
        public int intWhtTotal;
        public decimal decWhtTotalAmount;
        /// <summary>
        /// Count and sum of the invoice lines not marked 'DEL'. They are read from the stored row
        /// in EDIT and recomputed when the invoice dialog is accepted.
        /// </summary>
        public int intInvTotal;
        public decimal decInvTotalAmount;
        private string strCustRef = "";
        private string strCustRemark = "";
        private string strPaymentTypeCode = "";
        private string strServicesType = "";
        /// <summary>
        /// Run and sequence numbers for the WHT lines. They are read from the stored row in EDIT,
        /// sent into the WHT dialog, taken back from it when it is accepted, and saved with the
        /// header.
        /// </summary>
        public string strWHTRunNo = "";
        public string strWHTSeqNo = "";
        private string strWHTSignatory = "";
        private string strWHTPayType = "";
        private string strWHTRemark = "";
        private DateTime dteWHTDeductDate = DateTime.MinValue;
        private string strRemark = "";
        /// <summary>
        /// Audit values start as made by the current logon with status M. btnOK_Click resets them
        /// the same way on every save, setting the zAuth fields back to empty and
        /// DateTime.MinValue.
        /// </summary>
        private string strzMaker = frmMain.LogOnName;
        private DateTime dtezMakeDate = DateTime.Now;
        private string strzMakeStatus = "M";
        private string strzAuth = "";
        private DateTime dtezAuthDate = DateTime.MinValue;
        private string strzAuthStatus = "";

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TextBox txtFax;
        private System.Windows.Forms.Label lblAccountNo;
        private System.Windows.Forms.ComboBox cbbBankCode;
        private System.Windows.Forms.GroupBox grbAltWht;
        private System.Windows.Forms.TextBox txtAltAddress2;
        private System.Windows.Forms.Label lblAltAddress2;
        private System.Windows.Forms.TextBox txtAltAddress3;
        private System.Windows.Forms.Label lblAltAddress3;
        private System.Windows.Forms.TextBox txtAltAddress1;
        private System.Windows.Forms.Label lblAltAddress1;
        private System.Windows.Forms.TextBox txtAltName;
        private System.Windows.Forms.Label lblAltName;
        private System.Windows.Forms.ComboBox cbbCharge;
        private System.Windows.Forms.Label lblCharge;
        private System.Windows.Forms.ComboBox cbbTaxType;
        private System.Windows.Forms.Label lblTaxType;
        private System.Windows.Forms.TextBox txtAccountNo;
        private System.Windows.Forms.GroupBox grbAdvices;
        private System.Windows.Forms.TextBox txtRemark;
        private System.Windows.Forms.Label lblRemark;
        private System.Windows.Forms.ComboBox cbbAdvice;
        private System.Windows.Forms.Label lblAdvice;
        private System.Windows.Forms.TextBox txtMobile;
        private System.Windows.Forms.Label lblMobile;
        private System.Windows.Forms.TextBox txtEmail;
        private System.Windows.Forms.Label lblEmail;
        private System.Windows.Forms.Label lblFax;
        private System.Windows.Forms.GroupBox grbElectronic;
        private System.Windows.Forms.Label lblBankCode;
        private System.Windows.Forms.TextBox txtPayType;
        private System.Windows.Forms.Label lblPayType;
        private System.Windows.Forms.TextBox txtTaxId;
        private System.Windows.Forms.Label lblTaxId;
        private System.Windows.Forms.Label lblPNcode;
        private System.Windows.Forms.TextBox txtPNcode;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.GroupBox grbBenefDesc;
        private System.Windows.Forms.TextBox txtEngName;
        private System.Windows.Forms.Label lblEngName;
        private System.Windows.Forms.TextBox txtBenAddress2;
        private System.Windows.Forms.Label lblBenAddress2;
        private System.Windows.Forms.TextBox txtBenAddress3;
        private System.Windows.Forms.Label lblBenAddress3;
        private System.Windows.Forms.TextBox txtBenAddress1;
        private System.Windows.Forms.Label lblBenAddress1;
        private System.Windows.Forms.TextBox txtThaiName;
        private System.Windows.Forms.Label lblThaiName;
        private System.Windows.Forms.Label lblPickupLocation;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.ComboBox cbbExchangeDocs;
        private System.Windows.Forms.Label lblExchangeDocs;
        private System.Windows.Forms.GroupBox grbCheque;
        private System.Windows.Forms.ComboBox cbbXproduct;
        private System.Windows.Forms.Label lblProduct;
        private System.Windows.Forms.ComboBox cbbPickupLocation;
        private System.Windows.Forms.Label lblAmount;
        private System.Windows.Forms.TextBox txtAmount;
        private System.Windows.Forms.Button btnWHT;
        private System.Windows.Forms.Button btnINV;
        private System.Windows.Forms.TextBox txtProductCode;
        private System.Windows.Forms.TextBox txtCustRef;
        private System.Windows.Forms.Label lblCustRef;
        private System.Windows.Forms.TextBox txtCustRemark;
        private System.Windows.Forms.Label lblCustRemark;
        private System.Windows.Forms.Button btnVendor;
        private System.Windows.Forms.TextBox txtWht;
        private System.Windows.Forms.Label lblWht;
        private System.Windows.Forms.ComboBox cbbDeliveryMode;
        private System.Windows.Forms.Label lblDeliveryMode;

        /// <summary>
        /// Converted to Int64 and passed as the first argument of both blPAYTXN.Insert and
        /// UpdateByIxTxnno.
        /// </summary>
        public string Key1
        {
            get { return _Key1; }
            set { _Key1 = value; }
        }

        /// <summary>
        /// The second key of the company-account lookup (with frmMain.CompanyNo) and of the
        /// account-level partner lookup. It is also passed to ClassCommon.SetProductCode and to the
        /// vendor picker.
        /// </summary>
        public string Key2
        {
            get { return _Key2; }
            set { _Key2 = value; }
        }

        /// <summary>
        /// The transaction number. EDIT reads the row with it, saves against it and loads the WHT
        /// and INV lines by it, and the invoice dialog receives it. A null string converts to 0
        /// through Convert.ToInt64.
        /// </summary>
        public string Key3
        {
            get { return _Key3; }
            set { _Key3 = value; }
        }

        /// <summary>
        /// Copied into dteWHTDeductDate on every save; it stays DateTime.MinValue if the caller
        /// never sets it.
        /// </summary>
        public DateTime PayDate
        {
            get { return _PayDate; }
            set { _PayDate = value; }
        }

        /// <summary>
        /// Only "ADD" and "EDIT" do anything in Load and btnOK_Click. Any other value shows an
        /// empty form that closes on OK without saving.
        /// </summary>
        public string Action
        {
            get { return _Action; }
            set { _Action = value; }
        }

        public string MasterName
        {
            get { return _MasterName; }
            set { _MasterName = value; }
        }

        /// <summary>
        /// Only builds the controls. Data is loaded in the Load handler, so properties set between
        /// construction and ShowDialog are already in place when Load runs.
        /// </summary>
        public frmPayTxn()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer's component container when disposing; the base class disposes
            // the controls.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Fills the lookup combos, clears every input, and in EDIT mode copies the stored
        /// transaction into the controls and fields. The finally block runs even after an error. It
        /// locks controls according to company settings, ends the load phase, replays the
        /// payment-type handlers to show the right group and rebind the product, pickup and
        /// delivery lists, and selects the stored choices again.
        /// </summary>
        private void frmPayTxn_Load(object sender, System.EventArgs e)
        {
            try
            {
                // Runs first, while txtPayType is still empty. DataMaster therefore takes its
                // non-electronic branch and loads pickup locations with the empty-type query.
                DataMaster();

                // Red labels mark required inputs on this form. The vendor code is required unless
                // the company allows one-time transactions, which ValidateData also enforces.
                if (!(frmMain.Company1TimeTxn))
                {
                    lblPNcode.ForeColor = Color.Red;
                }

                // Clearing happens while bolOnLoad is still true, so none of the change handlers
                // start lookups.
                txtProductCode.Text = "";
                txtPNcode.Text = "";
                txtTaxId.Text = "";
                cbbTaxType.SelectedIndex = -1;
                cbbCharge.SelectedIndex = -1;
                txtPayType.Text = "";
                txtThaiName.Text = "";
                txtEngName.Text = "";
                txtBenAddress1.Text = "";
                txtBenAddress2.Text = "";
                txtBenAddress3.Text = "";
                txtAltName.Text = "";
                txtAltAddress1.Text = "";
                txtAltAddress2.Text = "";
                txtAltAddress3.Text = "";
                cbbAdvice.SelectedIndex = -1;
                txtEmail.Text = "";
                txtMobile.Text = "";
                txtFax.Text = "";
                txtRemark.Text = "";
                cbbBankCode.SelectedIndex = -1;
                txtAccountNo.Text = "";
                cbbDeliveryMode.SelectedIndex = -1;
                cbbXproduct.SelectedIndex = -1;
                cbbPickupLocation.SelectedIndex = -1;
                cbbExchangeDocs.SelectedIndex = -1;
                txtCustRef.Text = "";
                txtCustRemark.Text = "";
                txtAmount.Text = "";
                txtWht.Text = "";

                switch (_Action)
                {
                    case "ADD":
                        break;
                    case "EDIT":
                        // Key3 selects the transaction. If no row comes back, the form stays
                        // cleared as for ADD, the WHT and INV lines are not loaded, and the
                        // finally block still runs.
                        dtPAYTXN = cblPAYTXN.SelectByPk(Convert.ToInt64(Key3));
                        if (dtPAYTXN.Rows.Count > 0)
                        {
                            drPAYTXN = dtPAYTXN.Rows[0];

                            // The product code is shown and also kept in strProductCode, so the
                            // finally block can select it again in the product combo after that
                            // list is rebound.
                            if (drPAYTXN["ProductCode"] != System.DBNull.Value)
                            {
                                txtProductCode.Text = drPAYTXN["ProductCode"].ToString();
                                strProductCode = drPAYTXN["ProductCode"].ToString();

                                S1.Business.blPRODUCTSCODE clsPRODUCTSCODE = new S1.Business.blPRODUCTSCODE();
                                DataTable dtPRODUCTSCODE = new DataTable();
                                dtPRODUCTSCODE = clsPRODUCTSCODE.SelectByPk(txtProductCode.Text);
                                if (dtPRODUCTSCODE.Rows.Count > 0)
                                {
                                    DataRow drPRODUCTSCODE = dtPRODUCTSCODE.Rows[0];

                                    if (drPRODUCTSCODE["ProductType"] != System.DBNull.Value)
                                    {
                                        txtPayType.Text = drPRODUCTSCODE["ProductType"].ToString();
                                    }
                                    // Keeps only the last character of the product type as the
                                    // payment type; for example, a type ending in E gives E. A
                                    // stored Pay_Type read further down replaces it.
                                    txtPayType.Text = txtPayType.Text.Substring(txtPayType.Text.Length - 1, 1);

                                }

                            }
                            if (drPAYTXN["PNcode"] != System.DBNull.Value)
                            {
                                txtPNcode.Text = drPAYTXN["PNcode"].ToString();
                            }
                            if (drPAYTXN["PNtax"] != System.DBNull.Value)
                            {
                                txtTaxId.Text = drPAYTXN["PNtax"].ToString();
                            }
                            if (drPAYTXN["PNtax_type"] != System.DBNull.Value)
                            {
                                cbbTaxType.SelectedValue = drPAYTXN["PNtax_type"].ToString();
                            }
                            if (drPAYTXN["PNname_th"] != System.DBNull.Value)
                            {
                                txtThaiName.Text = drPAYTXN["PNname_th"].ToString();
                            }
                            if (drPAYTXN["PNname_en"] != System.DBNull.Value)
                            {
                                txtEngName.Text = drPAYTXN["PNname_en"].ToString();
                            }
                            if (drPAYTXN["PNaddress1"] != System.DBNull.Value)
                            {
                                txtBenAddress1.Text = drPAYTXN["PNaddress1"].ToString();
                            }
                            if (drPAYTXN["PNaddress2"] != System.DBNull.Value)
                            {
                                txtBenAddress2.Text = drPAYTXN["PNaddress2"].ToString();
                            }
                            if (drPAYTXN["PNaddress3"] != System.DBNull.Value)
                            {
                                txtBenAddress3.Text = drPAYTXN["PNaddress3"].ToString();
                            }
                            if (drPAYTXN["AltWhtName"] != System.DBNull.Value)
                            {
                                txtAltName.Text = drPAYTXN["AltWhtName"].ToString();
                            }
                            if (drPAYTXN["AltWhtaddress1"] != System.DBNull.Value)
                            {
                                txtAltAddress1.Text = drPAYTXN["AltWhtaddress1"].ToString();
                            }
                            if (drPAYTXN["AltWhtaddress2"] != System.DBNull.Value)
                            {
                                txtAltAddress2.Text = drPAYTXN["AltWhtaddress2"].ToString();
                            }
                            if (drPAYTXN["AltWhtaddress3"] != System.DBNull.Value)
                            {
                                txtAltAddress3.Text = drPAYTXN["AltWhtaddress3"].ToString();
                            }
                            if (drPAYTXN["PNemail"] != System.DBNull.Value)
                            {
                                txtEmail.Text = drPAYTXN["PNemail"].ToString();
                            }
                            if (drPAYTXN["PNfax"] != System.DBNull.Value)
                            {
                                txtFax.Text = drPAYTXN["PNfax"].ToString();
                            }
                            if (drPAYTXN["PNmobile"] != System.DBNull.Value)
                            {
                                txtMobile.Text = drPAYTXN["PNmobile"].ToString();
                            }
                            if (drPAYTXN["PNadvice"] != System.DBNull.Value)
                            {
                                cbbAdvice.SelectedValue = drPAYTXN["PNadvice"].ToString();
                            }
                            // The product combo is set here, but the finally block rebinds its
                            // list, which is why strProductCode is applied again there.
                            if (drPAYTXN["ProductCode"] != System.DBNull.Value)
                            {
                                cbbXproduct.SelectedValue = drPAYTXN["ProductCode"].ToString();
                            }
                            if (drPAYTXN["PNbank"] != System.DBNull.Value)
                            {
                                cbbBankCode.SelectedValue = drPAYTXN["PNbank"].ToString();
                            }
                            if (drPAYTXN["PNacc"] != System.DBNull.Value)
                            {
                                txtAccountNo.Text = drPAYTXN["PNacc"].ToString();
                            }
                            if (drPAYTXN["PNcharge"] != System.DBNull.Value)
                            {
                                cbbCharge.SelectedValue = drPAYTXN["PNcharge"].ToString();
                            }
                            // Location, delivery and exchange go only into fields here. For
                            // cheque-type payments the finally block selects them in the combos
                            // after their lists are rebuilt.
                            if (drPAYTXN["PNlocation"] != System.DBNull.Value)
                            {
                                strLocation = drPAYTXN["PNlocation"].ToString();
                            }
                            if (drPAYTXN["PNdelivery"] != System.DBNull.Value)
                            {
                                strDelivery = drPAYTXN["PNdelivery"].ToString();
                            }
                            if (drPAYTXN["PNexchangeDocs"] != System.DBNull.Value)
                            {
                                strExchange = drPAYTXN["PNexchangeDocs"].ToString();
                            }
                            // These stored flags replace the company-account values that
                            // DataMaster set.
                            if (drPAYTXN["CrtPresent"] != System.DBNull.Value)
                            {
                                bolCrtPresent = Convert.ToBoolean(drPAYTXN["CrtPresent"]);
                            }
                            if (drPAYTXN["InvPresent"] != System.DBNull.Value)
                            {
                                bolInvPresent = Convert.ToBoolean(drPAYTXN["InvPresent"]);
                            }
                            if (drPAYTXN["WhtPresent"] != System.DBNull.Value)
                            {
                                bolWhtPresent = Convert.ToBoolean(drPAYTXN["WhtPresent"]);
                            }
                            if (drPAYTXN["PayAmount"] != System.DBNull.Value)
                            {
                                // Shown with thousands separators and two decimals; for example,
                                // 1234.5 becomes 1,234.50. Convert.ToDecimal reads that text back
                                // later, because its default number style accepts group
                                // separators.
                                txtAmount.Text = Convert.ToDecimal(drPAYTXN["PayAmount"]).ToString("#,##0.#0"); ;
                            }
                            if (drPAYTXN["WhtTotal"] != System.DBNull.Value)
                            {
                                // Convert.ToInt16 throws for counts beyond its range; the catch
                                // below reports that, and the form still opens.
                                intWhtTotal = Convert.ToInt16(drPAYTXN["WhtTotal"]);
                            }
                            if (drPAYTXN["WhtTotalAmount"] != System.DBNull.Value)
                            {
                                decWhtTotalAmount = Convert.ToDecimal(drPAYTXN["WhtTotalAmount"]);
                                // The WHT box is disabled in the designer and only displays the
                                // amount. btnWHT_Click reads the amount from it to pass to the
                                // dialog.
                                txtWht.Text = decWhtTotalAmount.ToString("#,##0.#0");
                            }
                            if (drPAYTXN["InvTotal"] != System.DBNull.Value)
                            {
                                intInvTotal = Convert.ToInt16(drPAYTXN["InvTotal"]);
                            }
                            if (drPAYTXN["InvTotalAmount"] != System.DBNull.Value)
                            {
                                decInvTotalAmount = Convert.ToDecimal(drPAYTXN["InvTotalAmount"]);
                            }
                            if (drPAYTXN["CustRef"] != System.DBNull.Value)
                            {
                                txtCustRef.Text = drPAYTXN["CustRef"].ToString();
                            }
                            if (drPAYTXN["CustRemark"] != System.DBNull.Value)
                            {
                                txtCustRemark.Text = drPAYTXN["CustRemark"].ToString();
                            }
                            // These values are read here, but btnOK_Click replaces PaymentTypeCode
                            // and ServicesType with fixed values before saving.
                            if (drPAYTXN["PaymentTypeCode"] != System.DBNull.Value)
                            {
                                strPaymentTypeCode = drPAYTXN["PaymentTypeCode"].ToString();
                            }
                            if (drPAYTXN["ServicesType"] != System.DBNull.Value)
                            {
                                strServicesType = drPAYTXN["ServicesType"].ToString();
                            }
                            if (drPAYTXN["WHTRunNo"] != System.DBNull.Value)
                            {
                                strWHTRunNo = drPAYTXN["WHTRunNo"].ToString();
                            }
                            if (drPAYTXN["WHTSeqNo"] != System.DBNull.Value)
                            {
                                strWHTSeqNo = drPAYTXN["WHTSeqNo"].ToString();
                            }
                            if (drPAYTXN["WHTSignatory"] != System.DBNull.Value)
                            {
                                strWHTSignatory = drPAYTXN["WHTSignatory"].ToString();
                            }
                            if (drPAYTXN["WHTPayType"] != System.DBNull.Value)
                            {
                                strWHTPayType = drPAYTXN["WHTPayType"].ToString();
                            }
                            if (drPAYTXN["WHTRemark"] != System.DBNull.Value)
                            {
                                strWHTRemark = drPAYTXN["WHTRemark"].ToString();
                            }
                            if (drPAYTXN["WHTDeductDate"] != System.DBNull.Value)
                            {
                                dteWHTDeductDate = Convert.ToDateTime(drPAYTXN["WHTDeductDate"]);
                            }
                            if (drPAYTXN["Remark"] != System.DBNull.Value)
                            {
                                txtRemark.Text = drPAYTXN["Remark"].ToString();
                            }
                            // A stored Pay_Type wins over the letter taken from the product type
                            // above.
                            if (drPAYTXN["Pay_Type"] != System.DBNull.Value)
                            {
                                txtPayType.Text = drPAYTXN["Pay_Type"].ToString();
                            }

                            // Loads the saved lines into dsSource so the WHT and INV dialogs open
                            // with them. dtWHT and dtINV are only emptied here, not filled.
                            Set_DataTable_WHT(Convert.ToInt64(Key3));
                            Set_DataTable_INV(Convert.ToInt64(Key3));

                            // A customer reference is required for every type except E. Its label
                            // therefore takes the plain remark colour for E and the red
                            // payment-type colour otherwise, the same rule txtPayType_Leave
                            // applies.
                            if (txtPayType.Text.ToUpper() == "E")
                            {
                                lblCustRef.ForeColor = lblCustRemark.ForeColor;
                            }
                            else
                            {
                                lblCustRef.ForeColor = lblPayType.ForeColor;
                            }

                        }
                        break;

                }
            }
            catch (Exception ex)
            {
                // A failure while loading is shown under the form title, and the form still opens
                // with whatever was filled so far.
                MessageBox.Show(ex.Message, "Error on " + this.Text,
               MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {

                // CompanyLockTxn freezes the payee, alternate WHT, advice, banking, vendor,
                // payment type, tax and amount inputs. Otherwise, when one-time transactions are
                // not allowed, only the payee description and banking groups are disabled, so only
                // the vendor lookup fills them.
                if (frmMain.CompanyLockTxn)
                {
                    grbBenefDesc.Enabled = false;
                    grbAltWht.Enabled = false;
                    grbAdvices.Enabled = false;
                    grbElectronic.Enabled = false;
                    txtPNcode.Enabled = false;
                    btnVendor.Enabled = false;
                    txtPayType.Enabled = false;
                    txtTaxId.Enabled = false;
                    cbbTaxType.Enabled = false;
                    txtAmount.Enabled = false;
                }
                else if (!frmMain.Company1TimeTxn)
                {
                    grbBenefDesc.Enabled = false;
                    grbElectronic.Enabled = false;
                }

                // Ends the load phase before replaying the payment-type handlers. TextChanged
                // shows the cheque or electronic group and sets the change flag, and Leave then
                // rebinds the product, delivery and pickup lists. bolPayType_Enter is still false,
                // so no partner data is read.
                bolOnLoad = false;
                txtPayType_TextChanged(null, null);
                txtPayType_Leave(null, null);

                // Rebinding cleared the selections, so the stored choices are applied again for C,
                // X and O. For E, the bank and account were set directly and are not rebound.
                if (txtPayType.Text.ToUpper() == "C" || txtPayType.Text.ToUpper() == "X" || txtPayType.Text.ToUpper() == "O")
                {
                    cbbXproduct.SelectedValue = strProductCode;
                    cbbPickupLocation.SelectedValue = strLocation;
                    cbbDeliveryMode.SelectedValue = strDelivery;
                    cbbExchangeDocs.SelectedValue = strExchange;
                }

            }

        }

        /// <summary>
        /// Saves the transaction. The product code is recomputed first, so validation and the save
        /// see the code that matches the current bank, amount and pickup location.
        /// </summary>
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            SetUp_ProductCode();
            // ValidateData shows its own message; returning keeps the dialog open with Status
            // false.
            if (!ValidateData())
            {
                return;
            }

            try
            {
                strProductCode = txtProductCode.Text;
                strPNcode = txtPNcode.Text;
                strTaxId = txtTaxId.Text;
                // A combo with no selection has a null SelectedValue and is saved as an empty
                // string.
                strTaxType = (cbbTaxType.SelectedValue != null ? cbbTaxType.SelectedValue.ToString() : "");
                strCharge = (cbbCharge.SelectedValue != null ? cbbCharge.SelectedValue.ToString() : "");
                strPayType = txtPayType.Text;
                strThaiName = txtThaiName.Text;
                strEngName = txtEngName.Text;
                strBenAddress1 = txtBenAddress1.Text;
                strBenAddress2 = txtBenAddress2.Text;
                strBenAddress3 = txtBenAddress3.Text;
                strAltName = txtAltName.Text;
                strAltAddress1 = txtAltAddress1.Text;
                strAltAddress2 = txtAltAddress2.Text;
                strAltAddress3 = txtAltAddress3.Text;
                strAdvice = (cbbAdvice.SelectedValue != null ? cbbAdvice.SelectedValue.ToString() : "");
                strEmail = txtEmail.Text;
                strMobile = txtMobile.Text;
                strFax = txtFax.Text;
                strBankCode = (cbbBankCode.SelectedValue != null ? cbbBankCode.SelectedValue.ToString() : "");
                strAccountNo = txtAccountNo.Text;
                strDelivery = (cbbDeliveryMode.SelectedValue != null ? cbbDeliveryMode.SelectedValue.ToString() : "");
                strXproduct = (cbbXproduct.SelectedValue != null ? cbbXproduct.SelectedValue.ToString() : "");
                strLocation = (cbbPickupLocation.SelectedValue != null ? cbbPickupLocation.SelectedValue.ToString() : "");
                strExchange = (cbbExchangeDocs.SelectedValue != null ? cbbExchangeDocs.SelectedValue.ToString() : "");
                // The present flags, payment type code, services type, signatory and WHT pay type
                // get fixed values on every save, whatever Load or DataMaster read.
                bolCrtPresent = true;
                bolInvPresent = false;
                bolWhtPresent = false;
                // ValidateData has already checked this text with ClassCommon.IsDecimal. The
                // formatted form, such as 1,234.50, converts back to 1234.50.
                decPayAmount = Convert.ToDecimal(txtAmount.Text);
                strCustRef = txtCustRef.Text;
                strCustRemark = txtCustRemark.Text;
                strPaymentTypeCode = "";
                strServicesType = "4";
                strWHTSignatory = "B";
                // The signatory is C only when the product code is exactly CCP, and B for every
                // other code.
                if (strProductCode == "CCP")
                {
                    strWHTSignatory = "C";
                }
                strWHTPayType = "3";
                // The WHT deduct date is always the caller's PayDate, replacing any date read in
                // EDIT.
                dteWHTDeductDate = PayDate;
                strRemark = txtRemark.Text;
                strzMaker = frmMain.LogOnName;
                dtezMakeDate = System.DateTime.Now;
                strzMakeStatus = "M";
                strzAuth = "";
                dtezAuthDate = DateTime.MinValue;
                strzAuthStatus = "";

                switch (_Action)
                {
                    // Insert returns the new transaction number, which then becomes the parent key
                    // for both line tables.
                    case "ADD":
                        Int64 intTxnNo = 0;

                        intTxnNo = cblPAYTXN.Insert(Convert.ToInt64(Key1), strProductCode, strPNcode, strTaxId, strTaxType,
                            strThaiName, strEngName, strBenAddress1, strBenAddress2, strBenAddress3, strAltName,
                            strAltAddress1, strAltAddress2, strAltAddress3, strEmail, strFax, strMobile, strAdvice,
                            strBankCode, strAccountNo, strCharge, strLocation, strDelivery, strExchange, bolCrtPresent,
                            bolInvPresent, bolWhtPresent, decPayAmount, intWhtTotal, decWhtTotalAmount, intInvTotal,
                            decInvTotalAmount, strCustRef, strCustRemark, strPaymentTypeCode, strServicesType,
                            strWHTRunNo, strWHTSeqNo, strWHTSignatory, strWHTPayType, strWHTRemark, dteWHTDeductDate, strRemark,
                            strzMaker, dtezMakeDate, strzMakeStatus, strzAuth, dtezAuthDate, strzAuthStatus, strPayType, true);

                        // Each business class receives the whole line table, including any rows
                        // whose Action is 'DEL'. Before any WHT or INV dialog is accepted, these
                        // are the empty tables created with the form.
                        cblPAYWHT.Trans_Insert_Update_Delete(intTxnNo, dtWHT);
                        cblPAYINV.Trans_Insert_Update_Delete(intTxnNo, dtINV);

                        Status = true;
                        break;
                    case "EDIT":
                        // The update is addressed by Key3, the last argument, and the lines are
                        // saved under the same number.
                        cblPAYTXN.UpdateByIxTxnno(Convert.ToInt64(Key1), strProductCode, strPNcode, strTaxId, strTaxType,
                            strThaiName, strEngName, strBenAddress1, strBenAddress2, strBenAddress3, strAltName,
                            strAltAddress1, strAltAddress2, strAltAddress3, strEmail, strFax, strMobile, strAdvice,
                            strBankCode, strAccountNo, strCharge, strLocation, strDelivery, strExchange, bolCrtPresent,
                            bolInvPresent, bolWhtPresent, decPayAmount, intWhtTotal, decWhtTotalAmount, intInvTotal,
                            decInvTotalAmount, strCustRef, strCustRemark, strPaymentTypeCode, strServicesType,
                            strWHTRunNo, strWHTSeqNo, strWHTSignatory, strWHTPayType, strWHTRemark, dteWHTDeductDate, strRemark,
                            strzMaker, dtezMakeDate, strzMakeStatus, strzAuth, dtezAuthDate, strzAuthStatus, strPayType, true, Convert.ToInt64(Key3));

                        cblPAYWHT.Trans_Insert_Update_Delete(Convert.ToInt64(Key3), dtWHT);
                        cblPAYINV.Trans_Insert_Update_Delete(Convert.ToInt64(Key3), dtINV);

                        Status = true;
                        break;
                }
                // Closes after a save. For any Action other than ADD or EDIT it closes without
                // saving, and Status stays false.
                this.Close();
            }
            catch (Exception ex)
            {
                // On a save error the message is shown and the dialog stays open, so the user can
                // retry or cancel.
                MessageBox.Show(ex.Message, "Error on " + this.Text,
               MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Closes without saving, so Status stays false.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Opens the WHT dialog on the shared dsSource with the current run number, sequence number
        /// and amount. Only if the dialog reports Status does this form take its "WHT" table,
        /// numbers and amount; cancelling leaves everything as it was.
        /// </summary>
        private void btnWHT_Click(object sender, System.EventArgs e)
        {
            frmPayWht frmPayWht = new frmPayWht();
            frmPayWht.MasterName = "WHT";
            frmPayWht.WHTRunNo = strWHTRunNo;
            frmPayWht.WHTSeqNo = strWHTSeqNo;
            frmPayWht.dsSource = dsSource;
            // An empty WHT box sends no amount. Displayed text such as 1,500.00 converts back to
            // 1500.
            if (txtWht.Text.Trim() != "")
            {
                frmPayWht.decWhtAmount = Convert.ToDecimal(txtWht.Text);
            }
            frmPayWht.ShowDialog();
            if (frmPayWht.Status)
            {
                dtWHT.Clear();
                dtWHT = frmPayWht.dsSource.Tables["WHT"];
                strWHTRunNo = frmPayWht.WHTRunNo;
                strWHTSeqNo = frmPayWht.WHTSeqNo;
                decWhtTotalAmount = frmPayWht.decWhtAmount;
                // The line counts go with the amounts: the S1 003 record carries them and the
                // export refuses a WHT amount without lines.
                intWhtTotal = dtWHT.Select("Action <> 'DEL'").Length;
                // Shown in the same two-decimal format Load uses.
                txtWht.Text = decWhtTotalAmount.ToString("#,##0.#0"); ;
            }
        }

        /// <summary>
        /// Opens the invoice dialog for transaction Key3 on the shared dsSource. When it is
        /// accepted, the returned "INV" table becomes dtINV and the count and sum are recomputed
        /// from it.
        /// </summary>
        private void btnINV_Click(object sender, System.EventArgs e)
        {
            frmPayInv frmPayInv = new frmPayInv();
            frmPayInv.MasterName = "INV";
            frmPayInv.lngTxnNo = Convert.ToInt64(Key3);
            frmPayInv.dsSource = dsSource;
            frmPayInv.ShowDialog();
            if (frmPayInv.Status)
            {
                dtINV.Clear();
                dtINV = frmPayInv.dsSource.Tables["INV"];
                // Rows whose Action is 'DEL' stay in the table but are left out of both the count
                // and the sum. For example, amounts 100, 250 and 50 with the 50 row marked DEL
                // give a count of 2 and a total of 350.
                intInvTotal = dtINV.Select("Action <> 'DEL'").Length;
                // Compute returns DBNull when no row matches, and Convert.ToDecimal cannot convert
                // that. A zero count therefore goes straight to 0.
                decInvTotalAmount = intInvTotal == 0 ? 0 : Convert.ToDecimal(dtINV.Compute("SUM(InvAmount)", "Action <> 'DEL'"));
            }
        }

        //---------------------------------------------------------------------
        private void DataMaster()
        {
            // TaxType
            S1.Business.blWhtType clsWhtType = new S1.Business.blWhtType();
            // Binds each lookup combo to a freshly read table, with a code column as value and a
            // description column for display. In each block the last DisplayMember assignment is
            // the one that holds.
            DataTable dtWhtType = new DataTable();
            dtWhtType.Clear();
            dtWhtType = clsWhtType.SelectAll();
            cbbTaxType.Items.Clear();
            cbbTaxType.DataSource = dtWhtType;
            cbbTaxType.DisplayMember = dtWhtType.TableName;
            cbbTaxType.ValueMember = dtWhtType.Columns["Code"].ToString();
            cbbTaxType.DisplayMember = dtWhtType.Columns["DescTh"].ToString();

            // Charge
            S1.Business.blCharges clsCharges = new S1.Business.blCharges();
            DataTable dtCharges = new DataTable();
            dtCharges.Clear();
            dtCharges = clsCharges.SelectAll();
            cbbCharge.Items.Clear();
            cbbCharge.DataSource = dtCharges;
            cbbCharge.DisplayMember = dtCharges.TableName;
            cbbCharge.ValueMember = dtCharges.Columns["Code"].ToString();
            cbbCharge.DisplayMember = dtCharges.Columns["Description"].ToString();

            // Advices Code
            S1.Business.blAdvices clsAdvices = new S1.Business.blAdvices();
            DataTable dtAdvices = new DataTable();
            dtAdvices.Clear();
            dtAdvices = clsAdvices.SelectAll();
            cbbAdvice.Items.Clear();
            cbbAdvice.DataSource = dtAdvices;
            cbbAdvice.DisplayMember = dtAdvices.TableName;
            cbbAdvice.ValueMember = dtAdvices.Columns["Code"].ToString();
            cbbAdvice.DisplayMember = dtAdvices.Columns["Description"].ToString();

            // Bank Code
            S1.Business.blBANKCODE clsbankCode = new S1.Business.blBANKCODE();
            DataTable dtbankCode = new DataTable();
            dtbankCode.Clear();
            dtbankCode = clsbankCode.SelectAllBankCode();
            cbbBankCode.Items.Clear();
            cbbBankCode.DataSource = dtbankCode;
            cbbBankCode.DisplayMember = dtbankCode.TableName;
            // Banks are keyed by BANK_Code. That is the value SetUp_ProductCode and ValidateData
            // compare, and the key Check_BankLength looks up.
            cbbBankCode.ValueMember = dtbankCode.Columns["BANK_Code"].ToString();
            cbbBankCode.DisplayMember = dtbankCode.Columns["nameTH"].ToString();

            S1.Business.blPRODUCTSCODE clsPRODUCTSCODE;
            DataTable dtPRODUCTSCODE;
            DataTable dtDeliveryMode;

            // During Load txtPayType is empty here, so this branch runs and SelectByProductType
            // gets an empty string. txtPayType_Leave later rebinds the product and delivery lists
            // for the real type.
            if (txtPayType.Text != "E")
            {
                //Product Code for Cheque & Exchange
                clsPRODUCTSCODE = new S1.Business.blPRODUCTSCODE();
                dtPRODUCTSCODE = new DataTable();
                dtPRODUCTSCODE.Clear();
                dtPRODUCTSCODE = clsPRODUCTSCODE.SelectByProductType(txtPayType.Text);
                cbbXproduct.Items.Clear();
                cbbXproduct.DataSource = dtPRODUCTSCODE;
                cbbXproduct.DisplayMember = dtPRODUCTSCODE.TableName;
                cbbXproduct.ValueMember = dtPRODUCTSCODE.Columns["ProductCode"].ToString();
                cbbXproduct.DisplayMember = dtPRODUCTSCODE.Columns["ProductDetail"].ToString();

                //Delivery Mode for Cheque & Exchange
                dtDeliveryMode = new DataTable();
                dtDeliveryMode.Columns.Add("DisplayMember");
                dtDeliveryMode.Columns.Add("ValueMember");
                dtDeliveryMode.Columns.Add("AdditionalInfo");

                dtDeliveryMode.Rows.Add("Counter", "C", "C");
                dtDeliveryMode.Rows.Add("Mail", "M", "M");
                dtDeliveryMode.Rows.Add("Pickup", "P", "P");

                cbbDeliveryMode.Items.Clear();
                cbbDeliveryMode.DataSource = dtDeliveryMode;
                cbbDeliveryMode.DisplayMember = "DisplayMember";
                cbbDeliveryMode.ValueMember = "ValueMember";
            }
            else
            {
                //DataSource for Eletronic
                dtDeliveryMode = new DataTable();
                dtDeliveryMode.Columns.Add("DisplayMember");
                dtDeliveryMode.Columns.Add("ValueMember");
                dtDeliveryMode.Columns.Add("AdditionalInfo");

                dtDeliveryMode.Rows.Add("LORVIRA BizNet", "S", "S");
                dtDeliveryMode.Rows.Add("Mail", "M", "M");
                dtDeliveryMode.Rows.Add("Pickup", "P", "P");

                cbbDeliveryMode.Items.Clear();
                cbbDeliveryMode.DataSource = dtDeliveryMode;
                cbbDeliveryMode.DisplayMember = "DisplayMember";
                cbbDeliveryMode.ValueMember = "ValueMember";
            }

            // Pickup Location
            String Columns = "Code, DescEn, DescTh, ClearingHouse, ProductType";
            // Pickup locations are filtered by the payment type on the ProductType column, sorted
            // by DescTh ascending. An empty type switches the first SelectAll argument to true.
            String strSelectValue = txtPayType.Text;
            String strSelectOpt = "Like";
            string strSelectCol = "ProductType";
            string strSelectText = "Wide";
            string strOrderByCol = "DescTh";
            string strOrderBy = "ASC";

            S1.Business.blPickupLocation clsPickupLocation = new S1.Business.blPickupLocation();
            DataTable dtPickupLocation = new DataTable();
            dtPickupLocation.Clear();
            if (strSelectValue == "")
            {
                dtPickupLocation = clsPickupLocation.SelectAll(true, Columns, strSelectValue, strSelectOpt, strSelectCol, strSelectText, strOrderByCol,
                      strOrderBy);
            }
            else
            {
                dtPickupLocation = clsPickupLocation.SelectAll(false, Columns, strSelectValue, strSelectOpt, strSelectCol, strSelectText, strOrderByCol,
                     strOrderBy);
            }

            cbbPickupLocation.Items.Clear();
            cbbPickupLocation.DataSource = dtPickupLocation;
            cbbPickupLocation.DisplayMember = dtPickupLocation.TableName;
            cbbPickupLocation.ValueMember = dtPickupLocation.Columns["Code"].ToString();
            cbbPickupLocation.DisplayMember = dtPickupLocation.Columns["DescTh"].ToString();

            // ExchangeDocs
            S1.Business.blExchangeDocs clsExchangeDocs = new S1.Business.blExchangeDocs();
            DataTable dtExchangeDocs = new DataTable();
            dtExchangeDocs.Clear();
            dtExchangeDocs = clsExchangeDocs.SelectAll();
            cbbExchangeDocs.Items.Clear();
            cbbExchangeDocs.DataSource = dtExchangeDocs;
            cbbExchangeDocs.DisplayMember = dtExchangeDocs.TableName;
            cbbExchangeDocs.ValueMember = dtExchangeDocs.Columns["Code"].ToString();
            cbbExchangeDocs.DisplayMember = dtExchangeDocs.Columns["DescTh"].ToString();

            // Check Company-Account present flags
            S1.Business.blCOMACCOUNT clsCOMACCOUNT = new S1.Business.blCOMACCOUNT();
            DataTable dtCOMACCOUNT = new DataTable();
            // Reads the company account for frmMain.CompanyNo and Key2. A missing row leaves the
            // present flags as they were, false on a new form.
            dtCOMACCOUNT = clsCOMACCOUNT.SelectByPk(frmMain.CompanyNo, Key2);
            if (dtCOMACCOUNT.Rows.Count > 0)
            {
                DataRow drCOMACCOUNT = dtCOMACCOUNT.Rows[0];

                if (drCOMACCOUNT["CrtPresent"] != System.DBNull.Value)
                {
                    // The value goes through ToString before Convert.ToBoolean, so the stored
                    // value must format as True or False.
                    bolCrtPresent = Convert.ToBoolean(drCOMACCOUNT["CrtPresent"].ToString());
                }
                if (drCOMACCOUNT["InvPresent"] != System.DBNull.Value)
                {
                    bolInvPresent = Convert.ToBoolean(drCOMACCOUNT["InvPresent"].ToString());
                }
                if (drCOMACCOUNT["WhtPresent"] != System.DBNull.Value)
                {
                    bolWhtPresent = Convert.ToBoolean(drCOMACCOUNT["WhtPresent"].ToString());
                }
            }
        }

        /// <summary>
        /// Shows the group that matches the payment letter: E shows the electronic group, C, X and
        /// O the cheque group, and anything else, including empty, hides both. It only marks the
        /// type as changed; the lists are rebound on Leave.
        /// </summary>
        private void txtPayType_TextChanged(object sender, System.EventArgs e)
        {
            if (bolOnLoad) { return; }

            if (txtPayType.Text.ToUpper() == "E")
            {
                // Both groups sit at the designer position 514,224, so only one of them is visible
                // at a time.
                grbCheque.Visible = false; grbCheque.Location = new Point(1500, 224);
                grbElectronic.Visible = true;
                grbCheque.Location = new Point(514, 224);
            }
            else if (txtPayType.Text.ToUpper() == "C" || txtPayType.Text.ToUpper() == "X" || txtPayType.Text.ToUpper() == "O")
            {
                grbElectronic.Visible = false; grbCheque.Location = new Point(1500, 224);
                grbCheque.Visible = true;
                grbCheque.Location = new Point(514, 224);
            }
            else
            {
                grbElectronic.Visible = false;
                grbCheque.Visible = false;
            }

            // Tells txtPayType_Leave that it has work to do.
            bolPayType_Change = true;

        }

        /// <summary>
        /// Filters keystrokes without regard to case. Backspace, '.', C, E, X and O pass, Enter is
        /// left unhandled, and every other key is swallowed. With MaxLength 1 the box holds one
        /// character; a lower-case letter stays as typed until Leave upper-cases it.
        /// </summary>
        private void txtPayType_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            switch (Convert.ToChar(e.KeyChar.ToString().ToUpper()))
            {
                case '\b': e.Handled = false; break;
                case '.': e.Handled = false; break;
                case 'C': e.Handled = false; break;
                case 'E': e.Handled = false; break;
                case 'X': e.Handled = false; break;
                case 'O': e.Handled = false; break;
                default:
                    // Character 13 is Enter; leaving Handled false lets default processing see it.
                    if (Convert.ToChar(e.KeyChar.ToString().ToUpper()) == 13)
                    {
                    }
                    else
                    {
                        e.Handled = true;
                    }
                    break;
            }
        }

        /// <summary>
        /// Rebinds the product, delivery and pickup lists for the new payment type. If the user
        /// actually focused the box, it then recomputes the product code and reloads the payee's
        /// banking and delivery defaults. Without a change since the last run it only clears the
        /// flags.
        /// </summary>
        private void txtPayType_Leave(object sender, System.EventArgs e)
        {
            if (bolOnLoad || !bolPayType_Change)
            {
                bolPayType_Enter = false;
                bolPayType_Change = false;
                return;
            }

            // Product Code for Cheque & Exchange
            S1.Business.blPRODUCTSCODE clsPRODUCTSCODE = new S1.Business.blPRODUCTSCODE();
            DataTable dtPRODUCTSCODE = new DataTable();
            // For E the product list is loaded with product type C, and the delivery list gets S,
            // M and P.
            if (txtPayType.Text.ToUpper() == "E")
            {
                dtPRODUCTSCODE.Clear();
                dtPRODUCTSCODE = clsPRODUCTSCODE.SelectByProductType("C");
                cbbXproduct.DataSource = dtPRODUCTSCODE;
                cbbXproduct.DisplayMember = dtPRODUCTSCODE.TableName;
                cbbXproduct.ValueMember = dtPRODUCTSCODE.Columns["ProductCode"].ToString();
                cbbXproduct.DisplayMember = dtPRODUCTSCODE.Columns["ProductDetail"].ToString();

                //DataSource for Eletronic
                DataTable dtDeliveryMode = new DataTable();
                dtDeliveryMode.Columns.Add("DisplayMember");
                dtDeliveryMode.Columns.Add("ValueMember");
                dtDeliveryMode.Columns.Add("AdditionalInfo");

                dtDeliveryMode.Rows.Add("LORVIRA BizNet", "S", "S");
                dtDeliveryMode.Rows.Add("Mail", "M", "M");
                dtDeliveryMode.Rows.Add("Pickup", "P", "P");

                cbbDeliveryMode.DataSource = dtDeliveryMode;
                cbbDeliveryMode.DisplayMember = "DisplayMember";
                cbbDeliveryMode.ValueMember = "ValueMember";

                // Same label rule as in Load: the customer reference label is not red when the
                // type is E.
                lblCustRef.ForeColor = lblCustRemark.ForeColor;
            }
            else
            {
                // Types other than C, X, O and E keep their previous product and delivery lists.
                if (txtPayType.Text.ToUpper() == "C" || txtPayType.Text.ToUpper() == "X" || txtPayType.Text.ToUpper() == "O")
                {
                    // Product Code for Cheque & Exchange
                    dtPRODUCTSCODE.Clear();
                    dtPRODUCTSCODE = clsPRODUCTSCODE.SelectByProductType(txtPayType.Text);
                    cbbXproduct.DataSource = dtPRODUCTSCODE;
                    cbbXproduct.DisplayMember = dtPRODUCTSCODE.TableName;
                    cbbXproduct.ValueMember = dtPRODUCTSCODE.Columns["ProductCode"].ToString();
                    cbbXproduct.DisplayMember = dtPRODUCTSCODE.Columns["ProductDetail"].ToString();

                    //Delivery Mode for Cheque & Exchange
                    DataTable dtDeliveryMode = new DataTable();
                    dtDeliveryMode.Columns.Add("DisplayMember");
                    dtDeliveryMode.Columns.Add("ValueMember");
                    dtDeliveryMode.Columns.Add("AdditionalInfo");

                    dtDeliveryMode.Rows.Add("Counter", "C", "C");
                    dtDeliveryMode.Rows.Add("Mail", "M", "M");
                    dtDeliveryMode.Rows.Add("Pickup", "P", "P");

                    cbbDeliveryMode.DataSource = dtDeliveryMode;
                    cbbDeliveryMode.DisplayMember = "DisplayMember";
                    cbbDeliveryMode.ValueMember = "ValueMember";
                }
                lblCustRef.ForeColor = lblPayType.ForeColor;
            }

            // Rebinding reset the delivery selection, so the remembered value is applied again.
            cbbDeliveryMode.SelectedValue = strDelivery;

            // Pickup Location
            txtPayType.Text = txtPayType.Text.ToUpper();
            String Columns = "Code, DescEn, DescTh, ClearingHouse, ProductType";
            String strSelectValue = txtPayType.Text;
            String strSelectOpt = "Like";
            string strSelectCol = "ProductType";
            string strSelectText = "Wide";
            string strOrderByCol = "DescTh";
            string strOrderBy = "ASC";

            S1.Business.blPickupLocation clsPickupLocation = new S1.Business.blPickupLocation();
            DataTable dtPickupLocation = new DataTable();
            dtPickupLocation.Clear();
            if (strSelectValue == "")
            {
                dtPickupLocation = clsPickupLocation.SelectAll(true, Columns, strSelectValue, strSelectOpt, strSelectCol, strSelectText, strOrderByCol,
                      strOrderBy);
            }
            else
            {
                dtPickupLocation = clsPickupLocation.SelectAll(false, Columns, strSelectValue, strSelectOpt, strSelectCol, strSelectText, strOrderByCol,
                     strOrderBy);
            }

            cbbPickupLocation.DataSource = dtPickupLocation;
            cbbPickupLocation.DisplayMember = dtPickupLocation.TableName;
            cbbPickupLocation.ValueMember = dtPickupLocation.Columns["Code"].ToString();
            cbbPickupLocation.DisplayMember = dtPickupLocation.Columns["DescTh"].ToString();

            // Only runs after the user entered the box. Load's replay arrives with the flag false
            // and skips this.
            if (bolPayType_Enter)
            {
                SetUp_ProductCode();
                // With account-level partners the payee is read by company, Key2 and vendor code;
                // otherwise by company and vendor code. Both branches copy only bank, account,
                // charge, location, delivery, exchange and product, and update the remembered
                // fields as well.
                if (!(frmMain.CompanyAccLevel))
                {
                    S1.Business.blPARTNER clsPARTNER = new S1.Business.blPARTNER();
                    DataTable dtPARTNER = new DataTable();

                    dtPARTNER = clsPARTNER.SelectByPk(frmMain.CompanyCode, txtPNcode.Text);
                    if (dtPARTNER.Rows.Count > 0)
                    {
                        DataRow drPARTNER = dtPARTNER.Rows[0];

                        if (drPARTNER["PNbank"] != System.DBNull.Value)
                        {
                            cbbBankCode.SelectedValue = drPARTNER["PNbank"].ToString();
                        }
                        if (drPARTNER["PNacc"] != System.DBNull.Value)
                        {
                            txtAccountNo.Text = drPARTNER["PNacc"].ToString();
                        }
                        if (drPARTNER["PNcharge"] != System.DBNull.Value)
                        {
                            cbbCharge.SelectedValue = drPARTNER["PNcharge"].ToString();
                        }
                        if (drPARTNER["PNlocation"] != System.DBNull.Value)
                        {
                            strLocation = drPARTNER["PNlocation"].ToString();
                            cbbPickupLocation.SelectedValue = drPARTNER["PNlocation"].ToString();
                        }

                        if (drPARTNER["PNdelivery"] != System.DBNull.Value)
                        {
                            strDelivery = drPARTNER["PNdelivery"].ToString();
                            cbbDeliveryMode.SelectedValue = drPARTNER["PNdelivery"].ToString();
                        }
                        if (drPARTNER["PNexchangeDocs"] != System.DBNull.Value)
                        {
                            strExchange = drPARTNER["PNexchangeDocs"].ToString();
                            cbbExchangeDocs.SelectedValue = drPARTNER["PNexchangeDocs"].ToString();
                        }
                        if (drPARTNER["ProductCode"] != System.DBNull.Value)
                        {
                            strProductCode = drPARTNER["ProductCode"].ToString();
                            cbbXproduct.SelectedValue = drPARTNER["ProductCode"].ToString();
                        }
                    }
                }
                else
                {
                    S1.Business.blPARTNERAccLevel clsPARTNERAccLevel = new S1.Business.blPARTNERAccLevel();
                    DataTable dtPARTNERAccLevel = new DataTable();
                    dtPARTNERAccLevel = clsPARTNERAccLevel.SelectByPk(frmMain.CompanyCode, Key2, txtPNcode.Text);

                    if (dtPARTNERAccLevel.Rows.Count > 0)
                    {
                        DataRow drPARTNERAccLevel = dtPARTNERAccLevel.Rows[0];

                        if (drPARTNERAccLevel["PNbank"] != System.DBNull.Value)
                        {
                            cbbBankCode.SelectedValue = drPARTNERAccLevel["PNbank"].ToString();
                        }
                        if (drPARTNERAccLevel["PNacc"] != System.DBNull.Value)
                        {
                            txtAccountNo.Text = drPARTNERAccLevel["PNacc"].ToString();
                        }
                        if (drPARTNERAccLevel["PNcharge"] != System.DBNull.Value)
                        {
                            cbbCharge.SelectedValue = drPARTNERAccLevel["PNcharge"].ToString();
                        }
                        if (drPARTNERAccLevel["PNlocation"] != System.DBNull.Value)
                        {
                            strLocation = drPARTNERAccLevel["PNlocation"].ToString();
                            cbbPickupLocation.SelectedValue = drPARTNERAccLevel["PNlocation"].ToString();
                        }
                        if (drPARTNERAccLevel["PNdelivery"] != System.DBNull.Value)
                        {
                            strDelivery = drPARTNERAccLevel["PNdelivery"].ToString();
                            cbbDeliveryMode.SelectedValue = drPARTNERAccLevel["PNdelivery"].ToString();
                        }
                        if (drPARTNERAccLevel["PNexchangeDocs"] != System.DBNull.Value)
                        {
                            strExchange = drPARTNERAccLevel["PNexchangeDocs"].ToString();
                            cbbExchangeDocs.SelectedValue = drPARTNERAccLevel["PNexchangeDocs"].ToString();
                        }
                        if (drPARTNERAccLevel["ProductCode"] != System.DBNull.Value)
                        {
                            strProductCode = drPARTNERAccLevel["ProductCode"].ToString();
                            cbbXproduct.SelectedValue = drPARTNERAccLevel["ProductCode"].ToString();
                        }
                    }
                }

            }

            // Both flags are cleared, so the next Leave does nothing until the box is changed
            // again.
            bolPayType_Enter = false;
            bolPayType_Change = false;

        }

        /// <summary>
        /// Fills txtProductCode from the payment type. For E the result depends on the bank: 014
        /// calls ClassCommon.SetProductCode with true, 111 gives PPY, any other non-empty bank
        /// calls it with false, and an empty value gives an empty code. For other types the bank
        /// and account are cleared and the code comes from the product combo. Any exception leaves
        /// the code empty.
        /// </summary>
        private void SetUp_ProductCode()
        {
            // Set Up Product Code
            try
            {
                if (txtPayType.Text.ToUpper() == "E")
                {
                    // Electronic payments carry no pickup location or exchange documents, so both
                    // selections are cleared.
                    cbbPickupLocation.SelectedIndex = -1;
                    cbbExchangeDocs.SelectedIndex = -1;
                    // Convert.ToDecimal on the amount throws for empty or non-numeric text; the
                    // catch at the end turns any such failure into an empty code.
                    if (!string.IsNullOrEmpty(cbbBankCode.SelectedValue.ToString()))
                    {
                        if (cbbBankCode.SelectedValue.ToString() == "014")
                        {
                            txtProductCode.Text = ClassCommon.SetProductCode(frmMain.CompanyNo, Key2, txtPayType.Text, true, "", Convert.ToDecimal(txtAmount.Text));
                        }
                        else if (cbbBankCode.SelectedValue.ToString() == "111")
                        {
                            txtProductCode.Text = "PPY";
                        }
                        else
                        {
                            txtProductCode.Text = ClassCommon.SetProductCode(frmMain.CompanyNo, Key2, txtPayType.Text, false, "", Convert.ToDecimal(txtAmount.Text));
                        }
                    }
                    else
                    {
                        txtProductCode.Text = "";
                    }
                }
                else
                {
                    cbbBankCode.SelectedIndex = -1;
                    txtAccountNo.Text = "";

                    string PickupLocation = (cbbPickupLocation.SelectedValue != null ? cbbPickupLocation.SelectedValue.ToString() : "");
                    // A code is computed only for C with no product chosen, using the selected
                    // pickup location. A product already picked by the user or the partner is
                    // kept.
                    if (txtPayType.Text.ToUpper() == "C" && cbbXproduct.SelectedIndex == -1)
                    {
                        // This local hides the field of the same name, so the field is not changed
                        // here.
                        string strProductCode = ClassCommon.SetProductCode(frmMain.CompanyNo, Key2, txtPayType.Text, false, PickupLocation, Convert.ToDecimal(txtAmount.Text));
                        cbbXproduct.SelectedValue = strProductCode;
                    }
                    // Copies the combo's value into the code box; with nothing selected this
                    // throws, and the catch below empties the code.
                    txtProductCode.Text = cbbXproduct.SelectedValue.ToString();
                }
            }
            catch
            {
                txtProductCode.Text = "";
            }
        }

        /// <summary>
        /// Blocks typing into the product code, and Enter moves focus to the charge combo. The code
        /// is set only by SetUp_ProductCode or the product combo.
        /// </summary>
        private void txtProductCode_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (Convert.ToChar(e.KeyChar.ToString().ToUpper()) == 13)
            {
                cbbCharge.Focus();
            }
            else
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Copies the chosen product into txtProductCode for non-electronic types, while
        /// txtProductCode_TextChanged copies the other way. A failure, such as a null
        /// SelectedValue, empties the code.
        /// </summary>
        private void cbbXproduct_SelectedValueChanged(object sender, System.EventArgs e)
        {
            if (bolOnLoad)
            {
                return;
            }
            try
            {
                if (txtPayType.Text.ToUpper() != "E" && !string.IsNullOrEmpty(cbbXproduct.SelectedValue.ToString()))
                {
                    txtProductCode.Text = cbbXproduct.SelectedValue.ToString();
                }
            }
            catch
            {
                txtProductCode.Text = "";
            }

        }

        /// <summary>
        /// Loads the payee row for the typed vendor code and copies its details into the form. It
        /// then replays the payment-type handlers and selects the payee's product, location,
        /// delivery and exchange again. It acts only after both an Enter and a change; the Enter
        /// key and the vendor picker call it directly.
        /// </summary>
        private void txtPNcode_Leave(object sender, System.EventArgs e)
        {
            // The Enter key calls this before focus leaves and clears the flags there, so the real
            // Leave that follows returns at this point.
            if (bolOnLoad || !bolPNcode_Change || !bolPNcode_Enter)
            {
                bolPNcode_Enter = false;
                bolPNcode_Change = false;
                return;
            }

            if (!(frmMain.CompanyAccLevel))
            {
                S1.Business.blPARTNER clsPARTNER = new S1.Business.blPARTNER();
                DataTable dtPARTNER = new DataTable();

                dtPARTNER = clsPARTNER.SelectByPk(frmMain.CompanyCode, txtPNcode.Text);
                // An unknown vendor code copies nothing, but the payment-type replay below still
                // runs with the current type.
                if (dtPARTNER.Rows.Count > 0)
                {
                    DataRow drPARTNER = dtPARTNER.Rows[0];

                    if (drPARTNER["PNcode"] != System.DBNull.Value)
                    {
                        txtPNcode.Text = drPARTNER["PNcode"].ToString();
                    }
                    if (drPARTNER["PNpay_type"] != System.DBNull.Value)
                    {
                        // Setting the type raises TextChanged, which switches the visible group
                        // and flags the change for the explicit Leave call below.
                        txtPayType.Text = drPARTNER["PNpay_type"].ToString();
                    }
                    if (drPARTNER["PNtax"] != System.DBNull.Value)
                    {
                        txtTaxId.Text = drPARTNER["PNtax"].ToString();
                    }
                    if (drPARTNER["PNtax_type"] != System.DBNull.Value)
                    {
                        cbbTaxType.SelectedValue = drPARTNER["PNtax_type"].ToString();
                    }
                    if (drPARTNER["PNname_th"] != System.DBNull.Value)
                    {
                        txtThaiName.Text = drPARTNER["PNname_th"].ToString();
                    }
                    if (drPARTNER["PNname_en"] != System.DBNull.Value)
                    {
                        txtEngName.Text = drPARTNER["PNname_en"].ToString();
                    }
                    if (drPARTNER["PNaddress1"] != System.DBNull.Value)
                    {
                        txtBenAddress1.Text = drPARTNER["PNaddress1"].ToString();
                    }
                    if (drPARTNER["PNaddress2"] != System.DBNull.Value)
                    {
                        txtBenAddress2.Text = drPARTNER["PNaddress2"].ToString();
                    }
                    if (drPARTNER["PNaddress3"] != System.DBNull.Value)
                    {
                        txtBenAddress3.Text = drPARTNER["PNaddress3"].ToString();
                    }
                    if (drPARTNER["AltWhtName"] != System.DBNull.Value)
                    {
                        txtAltName.Text = drPARTNER["AltWhtName"].ToString();
                    }
                    if (drPARTNER["AltWhtaddress1"] != System.DBNull.Value)
                    {
                        txtAltAddress1.Text = drPARTNER["AltWhtaddress1"].ToString();
                    }
                    if (drPARTNER["AltWhtaddress2"] != System.DBNull.Value)
                    {
                        txtAltAddress2.Text = drPARTNER["AltWhtaddress2"].ToString();
                    }
                    if (drPARTNER["AltWhtaddress3"] != System.DBNull.Value)
                    {
                        txtAltAddress3.Text = drPARTNER["AltWhtaddress3"].ToString();
                    }
                    if (drPARTNER["PNemail"] != System.DBNull.Value)
                    {
                        txtEmail.Text = drPARTNER["PNemail"].ToString();
                    }
                    if (drPARTNER["PNfax"] != System.DBNull.Value)
                    {
                        txtFax.Text = drPARTNER["PNfax"].ToString();
                    }
                    if (drPARTNER["PNmobile"] != System.DBNull.Value)
                    {
                        txtMobile.Text = drPARTNER["PNmobile"].ToString();
                    }
                    if (drPARTNER["PNadvice"] != System.DBNull.Value)
                    {
                        cbbAdvice.SelectedValue = drPARTNER["PNadvice"].ToString();
                    }
                    // The product, location, delivery and exchange are kept in fields as well as
                    // selected, because the payment-type replay rebinds those lists and they must
                    // be applied again afterwards.
                    if (drPARTNER["ProductCode"] != System.DBNull.Value)
                    {
                        strProductCode = drPARTNER["ProductCode"].ToString();
                        cbbXproduct.SelectedValue = drPARTNER["ProductCode"].ToString();
                    }

                    if (drPARTNER["PNbank"] != System.DBNull.Value)
                    {
                        cbbBankCode.SelectedValue = drPARTNER["PNbank"].ToString();
                    }
                    if (drPARTNER["PNacc"] != System.DBNull.Value)
                    {
                        txtAccountNo.Text = drPARTNER["PNacc"].ToString();
                    }
                    if (drPARTNER["PNcharge"] != System.DBNull.Value)
                    {
                        cbbCharge.SelectedValue = drPARTNER["PNcharge"].ToString();
                    }
                    if (drPARTNER["PNlocation"] != System.DBNull.Value)
                    {
                        strLocation = drPARTNER["PNlocation"].ToString();
                        cbbPickupLocation.SelectedValue = drPARTNER["PNlocation"].ToString();
                    }

                    if (drPARTNER["PNdelivery"] != System.DBNull.Value)
                    {
                        strDelivery = drPARTNER["PNdelivery"].ToString();
                        cbbDeliveryMode.SelectedValue = drPARTNER["PNdelivery"].ToString();
                    }
                    if (drPARTNER["PNexchangeDocs"] != System.DBNull.Value)
                    {
                        strExchange = drPARTNER["PNexchangeDocs"].ToString();
                        cbbExchangeDocs.SelectedValue = drPARTNER["PNexchangeDocs"].ToString();
                    }

                    if (drPARTNER["Remark"] != System.DBNull.Value)
                    {
                        txtRemark.Text = drPARTNER["Remark"].ToString();
                    }

                }

            }
            else
            {
                // The account-level lookup adds Key2 and copies the same columns as the
                // company-level branch above.
                S1.Business.blPARTNERAccLevel clsPARTNERAccLevel = new S1.Business.blPARTNERAccLevel();
                DataTable dtPARTNERAccLevel = new DataTable();
                dtPARTNERAccLevel = clsPARTNERAccLevel.SelectByPk(frmMain.CompanyCode, Key2, txtPNcode.Text);
                if (dtPARTNERAccLevel.Rows.Count > 0)
                {
                    DataRow drPARTNERAccLevel = dtPARTNERAccLevel.Rows[0];

                    if (drPARTNERAccLevel["PNcode"] != System.DBNull.Value)
                    {
                        txtPNcode.Text = drPARTNERAccLevel["PNcode"].ToString();
                    }
                    if (drPARTNERAccLevel["PNpay_type"] != System.DBNull.Value)
                    {
                        txtPayType.Text = drPARTNERAccLevel["PNpay_type"].ToString();
                    }
                    if (drPARTNERAccLevel["PNtax"] != System.DBNull.Value)
                    {
                        txtTaxId.Text = drPARTNERAccLevel["PNtax"].ToString();
                    }
                    if (drPARTNERAccLevel["PNtax_type"] != System.DBNull.Value)
                    {
                        cbbTaxType.SelectedValue = drPARTNERAccLevel["PNtax_type"].ToString();
                    }
                    if (drPARTNERAccLevel["PNname_th"] != System.DBNull.Value)
                    {
                        txtThaiName.Text = drPARTNERAccLevel["PNname_th"].ToString();
                    }
                    if (drPARTNERAccLevel["PNname_en"] != System.DBNull.Value)
                    {
                        txtEngName.Text = drPARTNERAccLevel["PNname_en"].ToString();
                    }
                    if (drPARTNERAccLevel["PNaddress1"] != System.DBNull.Value)
                    {
                        txtBenAddress1.Text = drPARTNERAccLevel["PNaddress1"].ToString();
                    }
                    if (drPARTNERAccLevel["PNaddress2"] != System.DBNull.Value)
                    {
                        txtBenAddress2.Text = drPARTNERAccLevel["PNaddress2"].ToString();
                    }
                    if (drPARTNERAccLevel["PNaddress3"] != System.DBNull.Value)
                    {
                        txtBenAddress3.Text = drPARTNERAccLevel["PNaddress3"].ToString();
                    }
                    if (drPARTNERAccLevel["AltWhtName"] != System.DBNull.Value)
                    {
                        txtAltName.Text = drPARTNERAccLevel["AltWhtName"].ToString();
                    }
                    if (drPARTNERAccLevel["AltWhtaddress1"] != System.DBNull.Value)
                    {
                        txtAltAddress1.Text = drPARTNERAccLevel["AltWhtaddress1"].ToString();
                    }
                    if (drPARTNERAccLevel["AltWhtaddress2"] != System.DBNull.Value)
                    {
                        txtAltAddress2.Text = drPARTNERAccLevel["AltWhtaddress2"].ToString();
                    }
                    if (drPARTNERAccLevel["AltWhtaddress3"] != System.DBNull.Value)
                    {
                        txtAltAddress3.Text = drPARTNERAccLevel["AltWhtaddress3"].ToString();
                    }
                    if (drPARTNERAccLevel["PNemail"] != System.DBNull.Value)
                    {
                        txtEmail.Text = drPARTNERAccLevel["PNemail"].ToString();
                    }
                    if (drPARTNERAccLevel["PNfax"] != System.DBNull.Value)
                    {
                        txtFax.Text = drPARTNERAccLevel["PNfax"].ToString();
                    }
                    if (drPARTNERAccLevel["PNmobile"] != System.DBNull.Value)
                    {
                        txtMobile.Text = drPARTNERAccLevel["PNmobile"].ToString();
                    }
                    if (drPARTNERAccLevel["PNadvice"] != System.DBNull.Value)
                    {
                        cbbAdvice.SelectedValue = drPARTNERAccLevel["PNadvice"].ToString();
                    }
                    if (drPARTNERAccLevel["ProductCode"] != System.DBNull.Value)
                    {
                        strProductCode = drPARTNERAccLevel["ProductCode"].ToString();
                        cbbXproduct.SelectedValue = drPARTNERAccLevel["ProductCode"].ToString();
                    }

                    if (drPARTNERAccLevel["PNbank"] != System.DBNull.Value)
                    {
                        cbbBankCode.SelectedValue = drPARTNERAccLevel["PNbank"].ToString();
                    }
                    if (drPARTNERAccLevel["PNacc"] != System.DBNull.Value)
                    {
                        txtAccountNo.Text = drPARTNERAccLevel["PNacc"].ToString();
                    }
                    if (drPARTNERAccLevel["PNcharge"] != System.DBNull.Value)
                    {
                        cbbCharge.SelectedValue = drPARTNERAccLevel["PNcharge"].ToString();
                    }
                    if (drPARTNERAccLevel["PNlocation"] != System.DBNull.Value)
                    {
                        strLocation = drPARTNERAccLevel["PNlocation"].ToString();
                        cbbPickupLocation.SelectedValue = drPARTNERAccLevel["PNlocation"].ToString();
                    }
                    if (drPARTNERAccLevel["PNdelivery"] != System.DBNull.Value)
                    {
                        strDelivery = drPARTNERAccLevel["PNdelivery"].ToString();
                        cbbDeliveryMode.SelectedValue = drPARTNERAccLevel["PNdelivery"].ToString();
                    }
                    if (drPARTNERAccLevel["PNexchangeDocs"] != System.DBNull.Value)
                    {
                        strExchange = drPARTNERAccLevel["PNexchangeDocs"].ToString();
                        cbbExchangeDocs.SelectedValue = drPARTNERAccLevel["PNexchangeDocs"].ToString();
                    }

                    if (drPARTNERAccLevel["Remark"] != System.DBNull.Value)
                    {
                        txtRemark.Text = drPARTNERAccLevel["Remark"].ToString();
                    }

                }
            }

            // Replays TextChanged and Leave so the lists match the payee's payment type before the
            // remembered values are selected.
            txtPayType_TextChanged(null, null);
            txtPayType_Leave(null, null);

            // Only cheque types select the combos again; for E the bank and account were set
            // directly.
            if (txtPayType.Text.ToUpper() == "C" || txtPayType.Text.ToUpper() == "X" || txtPayType.Text.ToUpper() == "O")
            {
                cbbXproduct.SelectedValue = strProductCode;
                cbbPickupLocation.SelectedValue = strLocation;
                cbbDeliveryMode.SelectedValue = strDelivery;
                cbbExchangeDocs.SelectedValue = strExchange;
            }
            bolPNcode_Enter = false;
            bolPNcode_Change = false;
        }

        /// <summary>
        /// Rebuilds dsSource's "WHT" table from the stored lines of one transaction, so the WHT
        /// dialog starts from them. With no stored lines, dsSource is not changed.
        /// </summary>
        private void Set_DataTable_WHT(Int64 intTxnNo)
        {
            // Only dtWHT is emptied; the table that btnOK_Click saves stays empty until the WHT
            // dialog returns one.
            dtWHT.Clear();
            dtPAYWHT = cblPAYWHT.SelectByIxTxnNo(intTxnNo);
            if (dtPAYWHT.Rows.Count > 0)
            {
                // The old table is dropped and recreated with a fixed schema, so reloading never
                // duplicates rows or columns.
                if (dsSource.Tables.Contains("WHT"))
                {
                    dsSource.Tables.Remove("WHT");
                }
                if (!dsSource.Tables.Contains("WHT"))
                {
                    DataTable dt = dsSource.Tables.Add("WHT");

                    DataColumn dc = dt.Columns.Add("ID", typeof(Int32));
                    dt.Columns.Add("WhtNo", typeof(Int64));
                    dt.Columns.Add("TxnNo", typeof(Int64));
                    dt.Columns.Add("WhtAmount", typeof(Decimal));
                    dt.Columns.Add("WhtIncomeType", typeof(String));
                    dt.Columns.Add("WhtIncomeDesc", typeof(String));
                    dt.Columns.Add("WhtDeductRate", typeof(Decimal));
                    dt.Columns.Add("WhtBaseAmount", typeof(Decimal));
                    dt.Columns.Add("Action", typeof(String));
                    // ID is the primary key and holds the row's position in the result, 0 to n-1,
                    // not the stored WhtNo.
                    dt.PrimaryKey = new DataColumn[] { dc };
                }

                for (Int32 i = 0; i < dtPAYWHT.Rows.Count; i++)
                {
                    // Defaults stand in for DBNull: 0 for numbers and an empty string for text.
                    Int64 WhtNo = 0;
                    Int64 TxnNo = 0;
                    decimal WhtAmount = 0;
                    string WhtIncomeType = "";
                    string WhtIncomeDesc = "";
                    decimal WhtDeductRate = 0;
                    decimal WhtBaseAmount = 0;
                    string strAction = "";

                    drPAYWHT = dtPAYWHT.Rows[i];

                    if (drPAYWHT["WhtNo"] != System.DBNull.Value)
                    {
                        WhtNo = Convert.ToInt64(drPAYWHT["WhtNo"].ToString());
                    }
                    if (drPAYWHT["TxnNo"] != System.DBNull.Value)
                    {
                        TxnNo = Convert.ToInt64(drPAYWHT["TxnNo"].ToString());
                    }
                    if (drPAYWHT["WhtAmount"] != System.DBNull.Value)
                    {
                        WhtAmount = Convert.ToDecimal(drPAYWHT["WhtAmount"].ToString());
                    }
                    if (drPAYWHT["WhtIncomeType"] != System.DBNull.Value)
                    {
                        WhtIncomeType = drPAYWHT["WhtIncomeType"].ToString();
                    }
                    if (drPAYWHT["WhtIncomeDesc"] != System.DBNull.Value)
                    {
                        WhtIncomeDesc = drPAYWHT["WhtIncomeDesc"].ToString();
                    }
                    if (drPAYWHT["WhtDeductRate"] != System.DBNull.Value)
                    {
                        WhtDeductRate = Convert.ToDecimal(drPAYWHT["WhtDeductRate"].ToString());
                    }
                    if (drPAYWHT["WhtBaseAmount"] != System.DBNull.Value)
                    {
                        WhtBaseAmount = Convert.ToDecimal(drPAYWHT["WhtBaseAmount"].ToString());
                    }

                    DataRow NDr = dsSource.Tables["WHT"].NewRow();
                    NDr["ID"] = i;
                    NDr["WhtNo"] = WhtNo;
                    NDr["TxnNo"] = TxnNo;
                    NDr["WhtAmount"] = WhtAmount;
                    NDr["WhtIncomeType"] = WhtIncomeType;
                    NDr["WhtIncomeDesc"] = WhtIncomeDesc;
                    NDr["WhtDeductRate"] = WhtDeductRate;
                    NDr["WhtBaseAmount"] = WhtBaseAmount;
                    // Loaded rows get an empty Action, so the filters on Action <> 'DEL' count
                    // them.
                    NDr["Action"] = strAction;

                    dsSource.Tables["WHT"].Rows.Add(NDr);

                }
            }
        }

        /// <summary>
        /// Same rebuild for the "INV" table; a null invoice date becomes DateTime.MinValue.
        /// </summary>
        private void Set_DataTable_INV(Int64 intTxnNo)
        {
            dtINV.Clear();
            dtPAYINV = cblPAYINV.SelectByIxTxnNo(intTxnNo);
            if (dtPAYINV.Rows.Count > 0)
            {
                if (dsSource.Tables.Contains("INV"))
                {
                    dsSource.Tables.Remove("INV");
                }
                if (!dsSource.Tables.Contains("INV"))
                {
                    DataTable dt = dsSource.Tables.Add("INV");

                    DataColumn dc = dt.Columns.Add("ID", typeof(Int32));
                    dt.Columns.Add("InvNo", typeof(Int64));
                    dt.Columns.Add("TxnNo", typeof(Int64));
                    dt.Columns.Add("InvoiceNo", typeof(string));
                    dt.Columns.Add("InvAmount", typeof(Decimal));
                    dt.Columns.Add("InvDate", typeof(DateTime));
                    dt.Columns.Add("InvDesc", typeof(string));
                    dt.Columns.Add("PONo", typeof(string));
                    dt.Columns.Add("VatAmount", typeof(Decimal));
                    dt.Columns.Add("WhtAmount", typeof(Decimal));
                    dt.Columns.Add("PrintLanguage", typeof(string));
                    dt.Columns.Add("Action", typeof(String));
                    dt.PrimaryKey = new DataColumn[] { dc };
                }

                for (Int32 i = 0; i < dtPAYINV.Rows.Count; i++)
                {
                    Int64 InvNo = 0;
                    Int64 TxnNo = 0;
                    string InvoiceNo = "";
                    decimal InvAmount = 0;
                    DateTime InvDate = DateTime.MinValue;
                    string InvDesc = "";
                    string PONo = "";
                    decimal VatAmount = 0;
                    decimal WhtAmount = 0;
                    string PrintLanguage = "";
                    string strAction = "";

                    drPAYINV = dtPAYINV.Rows[i];

                    if (drPAYINV["InvNo"] != System.DBNull.Value)
                    {
                        InvNo = Convert.ToInt64(drPAYINV["InvNo"].ToString());
                    }
                    if (drPAYINV["TxnNo"] != System.DBNull.Value)
                    {
                        TxnNo = Convert.ToInt64(drPAYINV["TxnNo"].ToString());
                    }
                    if (drPAYINV["InvoiceNo"] != System.DBNull.Value)
                    {
                        InvoiceNo = drPAYINV["InvoiceNo"].ToString();
                    }
                    if (drPAYINV["InvAmount"] != System.DBNull.Value)
                    {
                        InvAmount = Convert.ToDecimal(drPAYINV["InvAmount"].ToString());
                    }
                    if (drPAYINV["InvDate"] != System.DBNull.Value)
                    {
                        InvDate = Convert.ToDateTime(drPAYINV["InvDate"]);
                    }
                    if (drPAYINV["InvDesc"] != System.DBNull.Value)
                    {
                        InvDesc = drPAYINV["InvDesc"].ToString();
                    }
                    if (drPAYINV["PONo"] != System.DBNull.Value)
                    {
                        PONo = drPAYINV["PONo"].ToString();
                    }
                    if (drPAYINV["VatAmount"] != System.DBNull.Value)
                    {
                        VatAmount = Convert.ToDecimal(drPAYINV["VatAmount"].ToString());
                    }
                    if (drPAYINV["WhtAmount"] != System.DBNull.Value)
                    {
                        WhtAmount = Convert.ToDecimal(drPAYINV["WhtAmount"].ToString());
                    }
                    if (drPAYINV["PrintLanguage"] != System.DBNull.Value)
                    {
                        PrintLanguage = drPAYINV["PrintLanguage"].ToString();
                    }

                    DataRow NDr = dsSource.Tables["INV"].NewRow();
                    // ID again follows the row position, so the first stored invoice gets 0.
                    NDr["ID"] = i;
                    NDr["InvNo"] = InvNo;
                    NDr["TxnNo"] = TxnNo;
                    NDr["InvoiceNo"] = InvoiceNo;
                    NDr["InvAmount"] = InvAmount;
                    NDr["InvDate"] = InvDate;
                    NDr["InvDesc"] = InvDesc;
                    NDr["PONo"] = PONo;
                    NDr["VatAmount"] = VatAmount;
                    NDr["WhtAmount"] = WhtAmount;
                    NDr["PrintLanguage"] = PrintLanguage;
                    NDr["Action"] = strAction;

                    dsSource.Tables["INV"].Rows.Add(NDr);

                }
            }
        }

        /// <summary>
        /// Checks the form and shows every failure in one message, returning false if any check
        /// fails. From the company account it uses only SplitTxn, which lifts the amount cap below.
        /// </summary>
        private bool ValidateData()
        {
            bool validate = true;
            bool SplitTxn = false;
            S1.Business.blCOMACCOUNT clsCOMACCOUNT = new S1.Business.blCOMACCOUNT();
            DataTable dtCOMACCOUNT = new DataTable();
            dtCOMACCOUNT = clsCOMACCOUNT.SelectByPk(frmMain.CompanyNo, Key2);
            if (dtCOMACCOUNT.Rows.Count > 0)
            {
                DataRow drCOMACCOUNT = dtCOMACCOUNT.Rows[0];

                if (drCOMACCOUNT["SplitTxn"] != System.DBNull.Value)
                {
                    SplitTxn = Convert.ToBoolean(drCOMACCOUNT["SplitTxn"]);
                }
                if (drCOMACCOUNT["CrtPresent"] != System.DBNull.Value)
                {
                    Convert.ToBoolean(drCOMACCOUNT["CrtPresent"]);
                }
                if (drCOMACCOUNT["InvPresent"] != System.DBNull.Value)
                {
                    Convert.ToBoolean(drCOMACCOUNT["InvPresent"]);
                }
                if (drCOMACCOUNT["WhtPresent"] != System.DBNull.Value)
                {
                    Convert.ToBoolean(drCOMACCOUNT["WhtPresent"]);
                }
                if (drCOMACCOUNT["TrfCodeScbAccout"] != System.DBNull.Value)
                {
                    drCOMACCOUNT["TrfCodeScbAccout"].ToString();
                }
                if (drCOMACCOUNT["TrfCodeOthersBank"] != System.DBNull.Value)
                {
                    drCOMACCOUNT["TrfCodeOthersBank"].ToString();
                }
                if (drCOMACCOUNT["AccClearingHouse"] != System.DBNull.Value)
                {
                    drCOMACCOUNT["AccClearingHouse"].ToString();
                }
                if (drCOMACCOUNT["ChqCodeSameArea"] != System.DBNull.Value)
                {
                    drCOMACCOUNT["ChqCodeSameArea"].ToString();
                }
                if (drCOMACCOUNT["ChqCodeOthersArea"] != System.DBNull.Value)
                {
                    drCOMACCOUNT["ChqCodeOthersArea"].ToString();
                }

            }

            string strMessage = "";
            // The vendor code is mandatory unless the company allows one-time transactions.
            if (!(frmMain.Company1TimeTxn) && txtPNcode.Text.Trim() == "")
            {
                strMessage = strMessage + "Vendor Code must not be empty." + "\r\n";
                validate = false;
            }
            if (txtPayType.Text.Trim() == "")
            {
                strMessage = strMessage + "Payment Type must not be empty." + "\r\n";
                validate = false;
            }

            // Electronic payments need a Thai name, a bank and an account. Product codes starting
            // with BNT also need the English name and the first address line.
            if (txtPayType.Text == "E")
            {
                if (txtThaiName.Text.Trim() == "")
                {
                    strMessage = strMessage + "Benef. Thai Name must not be empty." + "\r\n";
                    validate = false;
                }

                // The length test keeps Substring(0, 3) from throwing on short or empty codes.
                if (txtProductCode.Text.Length >= 3)
                {
                    if (txtProductCode.Text.Substring(0, 3) == "BNT" && txtEngName.Text.Trim() == "")
                    {
                        strMessage = strMessage + "Benef. English Name must not be empty." + "\r\n";
                        validate = false;
                    }
                    if (txtProductCode.Text.Substring(0, 3) == "BNT" && txtBenAddress1.Text.Trim() == "")
                    {
                        strMessage = strMessage + "Benef. Address1 must not be empty." + "\r\n";
                        validate = false;
                    }
                }

                // Without a bank, the account is checked only for being empty. With a bank, its
                // length must match one of the bank's allowed lengths, and bank 014 must also pass
                // ClassCommon's account check.
                if (cbbBankCode.SelectedIndex == -1)
                {
                    strMessage = strMessage + "Bank Code must not be empty." + "\r\n";
                    validate = false;

                    if (txtAccountNo.Text.Trim() == "")
                    {
                        strMessage = strMessage + "Account No. must not be empty." + "\r\n";
                        validate = false;
                    }
                }
                else
                {
                    if (txtAccountNo.Text.Trim() == "")
                    {
                        strMessage = strMessage + "Account No. must not be empty." + "\r\n";
                        validate = false;
                    }
                    else
                    {
                        if (!Check_BankLength(cbbBankCode.SelectedValue.ToString(), txtAccountNo.Text))
                        {
                            strMessage = strMessage + "Invalid Bank -->" + cbbBankCode.SelectedValue.ToString() + " account Length.\r\n";
                            validate = false;
                        }

                        if (cbbBankCode.SelectedValue.ToString() == "014" && !ClassCommon.ValidSCBAccount(txtAccountNo.Text.Trim()))
                        {
                            strMessage = strMessage + "Account Incorrect -->LORVIRA account should be 10 digit." + "\r\n";
                            validate = false;
                        }
                    }
                }
            }

            else
            {
                // All other types, including an empty one, need a product, delivery mode, pickup
                // location and exchange documents chosen.
                if (cbbXproduct.SelectedIndex == -1)
                {
                    strMessage = strMessage + "Product Code must not be empty." + "\r\n";
                    validate = false;
                }
                if (cbbDeliveryMode.SelectedIndex == -1)
                {
                    strMessage = strMessage + "Delivery Mode must not be empty." + "\r\n";
                    validate = false;
                }
                if (cbbPickupLocation.SelectedIndex == -1)
                {
                    strMessage = strMessage + "Pickup Location must not be empty." + "\r\n";
                    validate = false;
                }
                if (cbbExchangeDocs.SelectedIndex == -1)
                {
                    strMessage = strMessage + "Exchange Docs. must not be empty." + "\r\n";
                    validate = false;
                }

            }

            // A customer reference is required for every type except E, matching the label colour
            // set in Load and txtPayType_Leave.
            if (txtCustRef.Text.Trim() == "" && txtPayType.Text != "E")
            {
                strMessage = strMessage + "Customer Refference must not be empty." + "\r\n";
                validate = false;
            }
            // Any non-numeric amount fails with this message, not only an empty one.
            if (!ClassCommon.IsDecimal(txtAmount.Text.Trim()))
            {
                strMessage = strMessage + "Payment Amount must not be empty." + "\r\n";
                validate = false;
            }

            // Electronic payments to a bank other than 014 may not exceed 2,000,000 unless the
            // product code starts with BNT or the account allows split transactions. The test is
            // strictly greater than: 2,000,000.00 passes, 2,000,000.01 fails, and the message
            // starts with the first three characters of the product code.
            if (txtPayType.Text == "E")
            {
                if (cbbBankCode.SelectedValue != null && cbbBankCode.SelectedValue.ToString() != "014" && ClassCommon.IsDecimal(txtAmount.Text.Trim()))
                {
                    if ((Convert.ToDecimal(txtAmount.Text.Trim()) > (Decimal)2000000) && !txtProductCode.Text.StartsWith("BNT", StringComparison.Ordinal) && !SplitTxn)
                    {
                        strMessage = strMessage + (txtProductCode.Text.Length >= 3 ? txtProductCode.Text.Substring(0, 3) : txtProductCode.Text) + " Amount must not exceed 2,000,000 THB." + "\r\n";
                        validate = false;
                    }
                }
            }

            // Tax details are demanded only once WHT lines carry an amount. The tax ID must be
            // exactly 13 characters after trimming, and a tax type must be chosen.
            if (decWhtTotalAmount > 0)
            {
                if (txtTaxId.Text.Trim().Length != 13)
                {
                    strMessage = strMessage + "Incorrect Tax-ID." + "\r\n";
                    validate = false;
                }

                if (cbbTaxType.SelectedIndex == -1)
                {
                    strMessage = strMessage + "Tax Type must not be empty." + "\r\n";
                    validate = false;
                }
            }

            if (!(validate))
            {
                MessageBox.Show(strMessage, "Validation",
                MessageBoxButtons.OK,
                MessageBoxIcon.Information);
            }

            return validate;
        }

        /// <summary>
        /// Returns true if the account number's length equals one of the comma-separated lengths
        /// stored in BANK_AccLength for the bank. For example, "10,12" accepts accounts of 10 or 12
        /// characters and rejects 11.
        /// </summary>
        private bool Check_BankLength(String BankCode, String yourAccountNo)
        {
            bool BankLength = false;
            string BANK_AccLength = "";
            try
            {
                // Check Bank
                S1.Business.blBANKCODE clsBANKCODE = new S1.Business.blBANKCODE();
                DataTable dtBANKCODE = new DataTable();
                dtBANKCODE = clsBANKCODE.SelectByPkBankCode(BankCode);
                if (dtBANKCODE.Rows.Count > 0)
                {
                    DataRow drBANKCODE = dtBANKCODE.Rows[0];

                    if (drBANKCODE["BANK_AccLength"] != System.DBNull.Value)
                    {
                        BANK_AccLength = drBANKCODE["BANK_AccLength"].ToString();
                    }
                }

                // A bank with no row or no stored length gives an empty string, whose single empty
                // entry makes Convert.ToInt16 throw, so the result is false. A bad entry ends the
                // scan, but a match found before it still returns true.
                string[] arrBank_AccLength = BANK_AccLength.Split(',');
                foreach (string value in arrBank_AccLength)
                {
                    if (yourAccountNo.Length == Convert.ToInt16(value))
                    {
                        BankLength = true;
                    }
                }
            }
            catch
            {
            }

            return BankLength;

        }

        /// <summary>
        /// Enter runs the vendor lookup at once instead of waiting for focus to leave.
        /// </summary>
        private void txtPNcode_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (Convert.ToInt32(e.KeyChar) == 13)
            {
                txtPNcode_Leave(sender, e);
            }

        }

        /// <summary>
        /// Opens the vendor picker for this company and Key2. The Enter flag is set first because
        /// txtPNcode_Leave needs both flags. After a pick, the code is written and the lookup runs.
        /// The flag is cleared whether or not a vendor was picked.
        /// </summary>
        private void btnVendor_Click(object sender, System.EventArgs e)
        {
            bolPNcode_Enter = true;
            frmVendorSel frmVendorSel = new frmVendorSel();
            frmVendorSel.MasterName = "Select (VENDOR)";
            frmVendorSel.Key1 = frmMain.CompanyCode;
            frmVendorSel.Key2 = Key2;
            frmVendorSel.Action = "";
            frmVendorSel.ShowDialog();
            if (frmVendorSel.Status)
            {
                txtPNcode.Text = frmVendorSel.strValue;
                bolPNcode_Change = true;
                txtPNcode_Leave(sender, e);
            }
            bolPNcode_Enter = false;
        }

        /// <summary>
        /// Keeps the product combo in step with the code box: a code selects its item, and an empty
        /// code clears the selection.
        /// </summary>
        private void txtProductCode_TextChanged(object sender, System.EventArgs e)
        {
            if (bolOnLoad) { return; }
            if (txtProductCode.Text != "")
            {
                cbbXproduct.SelectedValue = txtProductCode.Text;
            }
            else
            {
                cbbXproduct.SelectedIndex = -1;
            }
        }

        /// <summary>
        /// When the amount has changed, reformats it with separators and two decimals; for example,
        /// 2500 becomes 2,500.00. If the user had focused the box, it then recomputes the product
        /// code, which can depend on the amount. Text that cannot be parsed becomes 0.
        /// </summary>
        private void txtAmount_Leave(object sender, System.EventArgs e)
        {
            if (!bolOnLoad)
            {
                if (bolAmount_Change)
                {
                    try
                    {
                        // Reformatting raises TextChanged and sets the change flag again; the
                        // flags are cleared at the end either way.
                        txtAmount.Text = Convert.ToDecimal(txtAmount.Text).ToString("#,##0.#0");
                        if (bolAmount_Enter)
                        {
                            SetUp_ProductCode();
                        }
                    }
                    catch
                    {
                        txtAmount.Text = "0";
                    }
                }
            }
            bolAmount_Enter = false;
            bolAmount_Change = false;
        }

        /// <summary>
        /// Records a user focus so that leaving the combo recomputes the product code.
        /// </summary>
        private void cbbPickupLocation_Enter(object sender, System.EventArgs e)
        {
            if (!bolOnLoad)
            {
                bolPickupLocation_Enter = true;
            }
        }

        /// <summary>
        /// Leaving after a user focus recomputes the product code, which for C can depend on the
        /// selected location.
        /// </summary>
        private void cbbPickupLocation_Leave(object sender, System.EventArgs e)
        {
            if (!bolOnLoad)
            {
                if (bolPickupLocation_Enter)
                {
                    SetUp_ProductCode();
                }
            }
            bolPickupLocation_Enter = false;
        }

        /// <summary>
        /// Allows backspace (8), '.' (46) and the digits 0 to 9. Enter returns with the key left
        /// unhandled, and all other keys are blocked. MaxLength 13 matches the 13-character tax ID
        /// that ValidateData requires when a WHT amount is present.
        /// </summary>
        private void txtTaxId_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {

            if (e.KeyChar == 8 || e.KeyChar == 46)
            {
                e.Handled = false;
            }
            else if (e.KeyChar >= 48 && e.KeyChar <= 57)
            {
                e.Handled = false;
            }
            else if (e.KeyChar == 13)
            {
                return;
            }
            else
            {
                e.Handled = true;
            }

        }

        /// <summary>
        /// Marks that the user focused the payment type, which lets Leave reload partner banking
        /// defaults.
        /// </summary>
        private void txtPayType_Enter(object sender, EventArgs e)
        {
            if (!bolOnLoad)
            {
                bolPayType_Enter = true;
            }
        }

        /// <summary>
        /// Marks that the user focused the vendor code; txtPNcode_Leave needs this as well as a
        /// change.
        /// </summary>
        private void txtPNcode_Enter(object sender, EventArgs e)
        {
            if (!bolOnLoad)
            {
                bolPNcode_Enter = true;
            }
        }

        /// <summary>
        /// Marks that the user focused the amount, so Leave recomputes the product code.
        /// </summary>
        private void txtAmount_Enter(object sender, EventArgs e)
        {
            if (!bolOnLoad)
            {
                bolAmount_Enter = true;
            }
        }

        /// <summary>
        /// Records a change made after loading, so txtPNcode_Leave runs the lookup.
        /// </summary>
        private void txtPNcode_TextChanged(object sender, EventArgs e)
        {
            if (!bolOnLoad)
            {
                bolPNcode_Change = true;
            }
        }

        /// <summary>
        /// Records a change made after loading, so txtAmount_Leave reformats the amount.
        /// </summary>
        private void txtAmount_TextChanged(object sender, EventArgs e)
        {
            if (!bolOnLoad)
            {
                bolAmount_Change = true;
            }
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtFax = new System.Windows.Forms.TextBox();
            this.lblAccountNo = new System.Windows.Forms.Label();
            this.cbbBankCode = new System.Windows.Forms.ComboBox();
            this.grbAltWht = new System.Windows.Forms.GroupBox();
            this.txtAltAddress2 = new System.Windows.Forms.TextBox();
            this.lblAltAddress2 = new System.Windows.Forms.Label();
            this.txtAltAddress3 = new System.Windows.Forms.TextBox();
            this.lblAltAddress3 = new System.Windows.Forms.Label();
            this.txtAltAddress1 = new System.Windows.Forms.TextBox();
            this.lblAltAddress1 = new System.Windows.Forms.Label();
            this.txtAltName = new System.Windows.Forms.TextBox();
            this.lblAltName = new System.Windows.Forms.Label();
            this.cbbCharge = new System.Windows.Forms.ComboBox();
            this.lblCharge = new System.Windows.Forms.Label();
            this.cbbTaxType = new System.Windows.Forms.ComboBox();
            this.lblTaxType = new System.Windows.Forms.Label();
            this.txtAccountNo = new System.Windows.Forms.TextBox();
            this.grbAdvices = new System.Windows.Forms.GroupBox();
            this.txtRemark = new System.Windows.Forms.TextBox();
            this.lblRemark = new System.Windows.Forms.Label();
            this.cbbAdvice = new System.Windows.Forms.ComboBox();
            this.lblAdvice = new System.Windows.Forms.Label();
            this.txtMobile = new System.Windows.Forms.TextBox();
            this.lblMobile = new System.Windows.Forms.Label();
            this.txtEmail = new System.Windows.Forms.TextBox();
            this.lblEmail = new System.Windows.Forms.Label();
            this.lblFax = new System.Windows.Forms.Label();
            this.grbElectronic = new System.Windows.Forms.GroupBox();
            this.lblBankCode = new System.Windows.Forms.Label();
            this.txtPayType = new System.Windows.Forms.TextBox();
            this.lblPayType = new System.Windows.Forms.Label();
            this.txtTaxId = new System.Windows.Forms.TextBox();
            this.lblTaxId = new System.Windows.Forms.Label();
            this.lblPNcode = new System.Windows.Forms.Label();
            this.txtPNcode = new System.Windows.Forms.TextBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.grbBenefDesc = new System.Windows.Forms.GroupBox();
            this.txtEngName = new System.Windows.Forms.TextBox();
            this.lblEngName = new System.Windows.Forms.Label();
            this.txtBenAddress2 = new System.Windows.Forms.TextBox();
            this.lblBenAddress2 = new System.Windows.Forms.Label();
            this.txtBenAddress3 = new System.Windows.Forms.TextBox();
            this.lblBenAddress3 = new System.Windows.Forms.Label();
            this.txtBenAddress1 = new System.Windows.Forms.TextBox();
            this.lblBenAddress1 = new System.Windows.Forms.Label();
            this.txtThaiName = new System.Windows.Forms.TextBox();
            this.lblThaiName = new System.Windows.Forms.Label();
            this.lblPickupLocation = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.cbbExchangeDocs = new System.Windows.Forms.ComboBox();
            this.lblExchangeDocs = new System.Windows.Forms.Label();
            this.grbCheque = new System.Windows.Forms.GroupBox();
            this.cbbXproduct = new System.Windows.Forms.ComboBox();
            this.lblProduct = new System.Windows.Forms.Label();
            this.cbbPickupLocation = new System.Windows.Forms.ComboBox();
            this.lblAmount = new System.Windows.Forms.Label();
            this.txtAmount = new System.Windows.Forms.TextBox();
            this.btnWHT = new System.Windows.Forms.Button();
            this.btnINV = new System.Windows.Forms.Button();
            this.txtProductCode = new System.Windows.Forms.TextBox();
            this.txtCustRef = new System.Windows.Forms.TextBox();
            this.lblCustRef = new System.Windows.Forms.Label();
            this.txtCustRemark = new System.Windows.Forms.TextBox();
            this.lblCustRemark = new System.Windows.Forms.Label();
            this.btnVendor = new System.Windows.Forms.Button();
            this.txtWht = new System.Windows.Forms.TextBox();
            this.lblWht = new System.Windows.Forms.Label();
            this.cbbDeliveryMode = new System.Windows.Forms.ComboBox();
            this.lblDeliveryMode = new System.Windows.Forms.Label();
            this.grbAltWht.SuspendLayout();
            this.grbAdvices.SuspendLayout();
            this.grbElectronic.SuspendLayout();
            this.grbBenefDesc.SuspendLayout();
            this.grbCheque.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtFax
            // 
            this.txtFax.Location = new System.Drawing.Point(327, 81);
            this.txtFax.MaxLength = 10;
            this.txtFax.Name = "txtFax";
            this.txtFax.Size = new System.Drawing.Size(143, 20);
            this.txtFax.TabIndex = 18;
            // 
            // lblAccountNo
            // 
            this.lblAccountNo.ForeColor = System.Drawing.Color.Red;
            this.lblAccountNo.Location = new System.Drawing.Point(9, 52);
            this.lblAccountNo.Name = "lblAccountNo";
            this.lblAccountNo.Size = new System.Drawing.Size(76, 13);
            this.lblAccountNo.TabIndex = 48;
            this.lblAccountNo.Text = "Account No. : ";
            this.lblAccountNo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cbbBankCode
            // 
            this.cbbBankCode.FormattingEnabled = true;
            this.cbbBankCode.Location = new System.Drawing.Point(89, 19);
            this.cbbBankCode.Name = "cbbBankCode";
            this.cbbBankCode.Size = new System.Drawing.Size(380, 21);
            this.cbbBankCode.TabIndex = 27;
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
            this.grbAltWht.Location = new System.Drawing.Point(514, 76);
            this.grbAltWht.Name = "grbAltWht";
            this.grbAltWht.Size = new System.Drawing.Size(483, 142);
            this.grbAltWht.TabIndex = 11;
            this.grbAltWht.TabStop = false;
            this.grbAltWht.Text = "ALT. WHT. Description";
            // 
            // txtAltAddress2
            // 
            this.txtAltAddress2.Location = new System.Drawing.Point(90, 79);
            this.txtAltAddress2.MaxLength = 70;
            this.txtAltAddress2.Name = "txtAltAddress2";
            this.txtAltAddress2.Size = new System.Drawing.Size(279, 20);
            this.txtAltAddress2.TabIndex = 22;
            // 
            // lblAltAddress2
            // 
            this.lblAltAddress2.Location = new System.Drawing.Point(9, 82);
            this.lblAltAddress2.Name = "lblAltAddress2";
            this.lblAltAddress2.Size = new System.Drawing.Size(77, 13);
            this.lblAltAddress2.TabIndex = 56;
            this.lblAltAddress2.Text = "Address 2 : ";
            this.lblAltAddress2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtAltAddress3
            // 
            this.txtAltAddress3.Location = new System.Drawing.Point(90, 105);
            this.txtAltAddress3.MaxLength = 70;
            this.txtAltAddress3.Name = "txtAltAddress3";
            this.txtAltAddress3.Size = new System.Drawing.Size(279, 20);
            this.txtAltAddress3.TabIndex = 23;
            // 
            // lblAltAddress3
            // 
            this.lblAltAddress3.Location = new System.Drawing.Point(9, 108);
            this.lblAltAddress3.Name = "lblAltAddress3";
            this.lblAltAddress3.Size = new System.Drawing.Size(76, 13);
            this.lblAltAddress3.TabIndex = 55;
            this.lblAltAddress3.Text = "Address 3 : ";
            this.lblAltAddress3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtAltAddress1
            // 
            this.txtAltAddress1.Location = new System.Drawing.Point(90, 51);
            this.txtAltAddress1.MaxLength = 70;
            this.txtAltAddress1.Name = "txtAltAddress1";
            this.txtAltAddress1.Size = new System.Drawing.Size(279, 20);
            this.txtAltAddress1.TabIndex = 21;
            // 
            // lblAltAddress1
            // 
            this.lblAltAddress1.Location = new System.Drawing.Point(11, 55);
            this.lblAltAddress1.Name = "lblAltAddress1";
            this.lblAltAddress1.Size = new System.Drawing.Size(75, 13);
            this.lblAltAddress1.TabIndex = 48;
            this.lblAltAddress1.Text = "Address1 : ";
            this.lblAltAddress1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtAltName
            // 
            this.txtAltName.Location = new System.Drawing.Point(90, 24);
            this.txtAltName.MaxLength = 100;
            this.txtAltName.Name = "txtAltName";
            this.txtAltName.Size = new System.Drawing.Size(380, 20);
            this.txtAltName.TabIndex = 20;
            // 
            // lblAltName
            // 
            this.lblAltName.Location = new System.Drawing.Point(19, 27);
            this.lblAltName.Name = "lblAltName";
            this.lblAltName.Size = new System.Drawing.Size(68, 13);
            this.lblAltName.TabIndex = 8;
            this.lblAltName.Text = "Alt. Name : ";
            this.lblAltName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cbbCharge
            // 
            this.cbbCharge.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.cbbCharge.FormattingEnabled = true;
            this.cbbCharge.Location = new System.Drawing.Point(603, 44);
            this.cbbCharge.Name = "cbbCharge";
            this.cbbCharge.Size = new System.Drawing.Size(99, 21);
            this.cbbCharge.TabIndex = 6;
            // 
            // lblCharge
            // 
            this.lblCharge.Location = new System.Drawing.Point(539, 46);
            this.lblCharge.Name = "lblCharge";
            this.lblCharge.Size = new System.Drawing.Size(62, 13);
            this.lblCharge.TabIndex = 109;
            this.lblCharge.Text = "Charge : ";
            this.lblCharge.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cbbTaxType
            // 
            this.cbbTaxType.FormattingEnabled = true;
            this.cbbTaxType.Location = new System.Drawing.Point(350, 43);
            this.cbbTaxType.Name = "cbbTaxType";
            this.cbbTaxType.Size = new System.Drawing.Size(136, 21);
            this.cbbTaxType.TabIndex = 4;
            // 
            // lblTaxType
            // 
            this.lblTaxType.Location = new System.Drawing.Point(266, 48);
            this.lblTaxType.Name = "lblTaxType";
            this.lblTaxType.Size = new System.Drawing.Size(78, 13);
            this.lblTaxType.TabIndex = 108;
            this.lblTaxType.Text = "Tax Type : ";
            this.lblTaxType.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtAccountNo
            // 
            this.txtAccountNo.Location = new System.Drawing.Point(89, 50);
            this.txtAccountNo.MaxLength = 25;
            this.txtAccountNo.Name = "txtAccountNo";
            this.txtAccountNo.Size = new System.Drawing.Size(165, 20);
            this.txtAccountNo.TabIndex = 28;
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
            this.grbAdvices.Location = new System.Drawing.Point(17, 247);
            this.grbAdvices.Name = "grbAdvices";
            this.grbAdvices.Size = new System.Drawing.Size(482, 143);
            this.grbAdvices.TabIndex = 10;
            this.grbAdvices.TabStop = false;
            this.grbAdvices.Text = "Advices Detail";
            // 
            // txtRemark
            // 
            this.txtRemark.Location = new System.Drawing.Point(89, 108);
            this.txtRemark.MaxLength = 100;
            this.txtRemark.Name = "txtRemark";
            this.txtRemark.Size = new System.Drawing.Size(380, 20);
            this.txtRemark.TabIndex = 19;
            // 
            // lblRemark
            // 
            this.lblRemark.Location = new System.Drawing.Point(11, 111);
            this.lblRemark.Name = "lblRemark";
            this.lblRemark.Size = new System.Drawing.Size(75, 13);
            this.lblRemark.TabIndex = 104;
            this.lblRemark.Text = "Remark : ";
            this.lblRemark.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cbbAdvice
            // 
            this.cbbAdvice.FormattingEnabled = true;
            this.cbbAdvice.Location = new System.Drawing.Point(89, 24);
            this.cbbAdvice.Name = "cbbAdvice";
            this.cbbAdvice.Size = new System.Drawing.Size(99, 21);
            this.cbbAdvice.TabIndex = 15;
            // 
            // lblAdvice
            // 
            this.lblAdvice.Location = new System.Drawing.Point(4, 28);
            this.lblAdvice.Name = "lblAdvice";
            this.lblAdvice.Size = new System.Drawing.Size(82, 13);
            this.lblAdvice.TabIndex = 101;
            this.lblAdvice.Text = "Advice : ";
            this.lblAdvice.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtMobile
            // 
            this.txtMobile.Location = new System.Drawing.Point(88, 81);
            this.txtMobile.MaxLength = 10;
            this.txtMobile.Name = "txtMobile";
            this.txtMobile.Size = new System.Drawing.Size(143, 20);
            this.txtMobile.TabIndex = 17;
            // 
            // lblMobile
            // 
            this.lblMobile.Location = new System.Drawing.Point(6, 84);
            this.lblMobile.Name = "lblMobile";
            this.lblMobile.Size = new System.Drawing.Size(78, 13);
            this.lblMobile.TabIndex = 100;
            this.lblMobile.Text = "Mobile : ";
            this.lblMobile.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtEmail
            // 
            this.txtEmail.Location = new System.Drawing.Point(89, 51);
            this.txtEmail.MaxLength = 64;
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Size = new System.Drawing.Size(380, 20);
            this.txtEmail.TabIndex = 16;
            // 
            // lblEmail
            // 
            this.lblEmail.Location = new System.Drawing.Point(6, 54);
            this.lblEmail.Name = "lblEmail";
            this.lblEmail.Size = new System.Drawing.Size(79, 13);
            this.lblEmail.TabIndex = 98;
            this.lblEmail.Text = "Email : ";
            this.lblEmail.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblFax
            // 
            this.lblFax.Location = new System.Drawing.Point(266, 84);
            this.lblFax.Name = "lblFax";
            this.lblFax.Size = new System.Drawing.Size(55, 13);
            this.lblFax.TabIndex = 97;
            this.lblFax.Text = "FAX : ";
            this.lblFax.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // grbElectronic
            // 
            this.grbElectronic.Controls.Add(this.txtAccountNo);
            this.grbElectronic.Controls.Add(this.lblAccountNo);
            this.grbElectronic.Controls.Add(this.cbbBankCode);
            this.grbElectronic.Controls.Add(this.lblBankCode);
            this.grbElectronic.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.grbElectronic.ForeColor = System.Drawing.SystemColors.ControlText;
            this.grbElectronic.Location = new System.Drawing.Point(514, 224);
            this.grbElectronic.Name = "grbElectronic";
            this.grbElectronic.Size = new System.Drawing.Size(483, 79);
            this.grbElectronic.TabIndex = 13;
            this.grbElectronic.TabStop = false;
            this.grbElectronic.Text = "ELECTRONIC";
            this.grbElectronic.Visible = false;
            // 
            // lblBankCode
            // 
            this.lblBankCode.ForeColor = System.Drawing.Color.Red;
            this.lblBankCode.Location = new System.Drawing.Point(6, 22);
            this.lblBankCode.Name = "lblBankCode";
            this.lblBankCode.Size = new System.Drawing.Size(79, 13);
            this.lblBankCode.TabIndex = 43;
            this.lblBankCode.Text = "Bank Code : ";
            this.lblBankCode.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtPayType
            // 
            this.txtPayType.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtPayType.Location = new System.Drawing.Point(446, 14);
            this.txtPayType.MaxLength = 1;
            this.txtPayType.Name = "txtPayType";
            this.txtPayType.Size = new System.Drawing.Size(40, 20);
            this.txtPayType.TabIndex = 2;
            this.txtPayType.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtPayType.TextChanged += new System.EventHandler(this.txtPayType_TextChanged);
            this.txtPayType.Enter += new System.EventHandler(this.txtPayType_Enter);
            this.txtPayType.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPayType_KeyPress);
            this.txtPayType.Leave += new System.EventHandler(this.txtPayType_Leave);
            // 
            // lblPayType
            // 
            this.lblPayType.ForeColor = System.Drawing.Color.Red;
            this.lblPayType.Location = new System.Drawing.Point(300, 17);
            this.lblPayType.Name = "lblPayType";
            this.lblPayType.Size = new System.Drawing.Size(142, 13);
            this.lblPayType.TabIndex = 106;
            this.lblPayType.Text = "Payment Type ( C, E, X ) : ";
            this.lblPayType.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtTaxId
            // 
            this.txtTaxId.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtTaxId.Location = new System.Drawing.Point(106, 44);
            this.txtTaxId.MaxLength = 13;
            this.txtTaxId.Name = "txtTaxId";
            this.txtTaxId.Size = new System.Drawing.Size(148, 20);
            this.txtTaxId.TabIndex = 3;
            this.txtTaxId.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtTaxId_KeyPress);
            // 
            // lblTaxId
            // 
            this.lblTaxId.Location = new System.Drawing.Point(51, 47);
            this.lblTaxId.Name = "lblTaxId";
            this.lblTaxId.Size = new System.Drawing.Size(51, 13);
            this.lblTaxId.TabIndex = 105;
            this.lblTaxId.Text = "TAX ID : ";
            this.lblTaxId.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblPNcode
            // 
            this.lblPNcode.Location = new System.Drawing.Point(15, 17);
            this.lblPNcode.Name = "lblPNcode";
            this.lblPNcode.Size = new System.Drawing.Size(89, 13);
            this.lblPNcode.TabIndex = 104;
            this.lblPNcode.Text = "Vendor Code : ";
            this.lblPNcode.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtPNcode
            // 
            this.txtPNcode.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtPNcode.Location = new System.Drawing.Point(107, 14);
            this.txtPNcode.MaxLength = 20;
            this.txtPNcode.Name = "txtPNcode";
            this.txtPNcode.Size = new System.Drawing.Size(147, 20);
            this.txtPNcode.TabIndex = 1;
            this.txtPNcode.TextChanged += new System.EventHandler(this.txtPNcode_TextChanged);
            this.txtPNcode.Enter += new System.EventHandler(this.txtPNcode_Enter);
            this.txtPNcode.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPNcode_KeyPress);
            this.txtPNcode.Leave += new System.EventHandler(this.txtPNcode_Leave);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(523, 415);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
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
            this.grbBenefDesc.Location = new System.Drawing.Point(17, 77);
            this.grbBenefDesc.Name = "grbBenefDesc";
            this.grbBenefDesc.Size = new System.Drawing.Size(482, 164);
            this.grbBenefDesc.TabIndex = 9;
            this.grbBenefDesc.TabStop = false;
            this.grbBenefDesc.Text = "Benef Description";
            // 
            // txtEngName
            // 
            this.txtEngName.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.txtEngName.Location = new System.Drawing.Point(90, 51);
            this.txtEngName.MaxLength = 70;
            this.txtEngName.Name = "txtEngName";
            this.txtEngName.Size = new System.Drawing.Size(380, 20);
            this.txtEngName.TabIndex = 11;
            // 
            // lblEngName
            // 
            this.lblEngName.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblEngName.Location = new System.Drawing.Point(18, 55);
            this.lblEngName.Name = "lblEngName";
            this.lblEngName.Size = new System.Drawing.Size(66, 13);
            this.lblEngName.TabIndex = 60;
            this.lblEngName.Text = "Eng Name : ";
            this.lblEngName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtBenAddress2
            // 
            this.txtBenAddress2.Location = new System.Drawing.Point(90, 103);
            this.txtBenAddress2.MaxLength = 70;
            this.txtBenAddress2.Name = "txtBenAddress2";
            this.txtBenAddress2.Size = new System.Drawing.Size(279, 20);
            this.txtBenAddress2.TabIndex = 13;
            // 
            // lblBenAddress2
            // 
            this.lblBenAddress2.Location = new System.Drawing.Point(9, 106);
            this.lblBenAddress2.Name = "lblBenAddress2";
            this.lblBenAddress2.Size = new System.Drawing.Size(77, 13);
            this.lblBenAddress2.TabIndex = 56;
            this.lblBenAddress2.Text = "Address 2 : ";
            this.lblBenAddress2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtBenAddress3
            // 
            this.txtBenAddress3.Location = new System.Drawing.Point(90, 129);
            this.txtBenAddress3.MaxLength = 70;
            this.txtBenAddress3.Name = "txtBenAddress3";
            this.txtBenAddress3.Size = new System.Drawing.Size(279, 20);
            this.txtBenAddress3.TabIndex = 14;
            // 
            // lblBenAddress3
            // 
            this.lblBenAddress3.Location = new System.Drawing.Point(9, 132);
            this.lblBenAddress3.Name = "lblBenAddress3";
            this.lblBenAddress3.Size = new System.Drawing.Size(76, 13);
            this.lblBenAddress3.TabIndex = 55;
            this.lblBenAddress3.Text = "Address 3 : ";
            this.lblBenAddress3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtBenAddress1
            // 
            this.txtBenAddress1.Location = new System.Drawing.Point(90, 77);
            this.txtBenAddress1.MaxLength = 70;
            this.txtBenAddress1.Name = "txtBenAddress1";
            this.txtBenAddress1.Size = new System.Drawing.Size(279, 20);
            this.txtBenAddress1.TabIndex = 12;
            // 
            // lblBenAddress1
            // 
            this.lblBenAddress1.Location = new System.Drawing.Point(9, 80);
            this.lblBenAddress1.Name = "lblBenAddress1";
            this.lblBenAddress1.Size = new System.Drawing.Size(75, 13);
            this.lblBenAddress1.TabIndex = 48;
            this.lblBenAddress1.Text = "Address1 : ";
            this.lblBenAddress1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtThaiName
            // 
            this.txtThaiName.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtThaiName.Location = new System.Drawing.Point(90, 24);
            this.txtThaiName.MaxLength = 100;
            this.txtThaiName.Name = "txtThaiName";
            this.txtThaiName.Size = new System.Drawing.Size(380, 20);
            this.txtThaiName.TabIndex = 10;
            // 
            // lblThaiName
            // 
            this.lblThaiName.ForeColor = System.Drawing.Color.Red;
            this.lblThaiName.Location = new System.Drawing.Point(19, 27);
            this.lblThaiName.Name = "lblThaiName";
            this.lblThaiName.Size = new System.Drawing.Size(68, 13);
            this.lblThaiName.TabIndex = 8;
            this.lblThaiName.Text = "Thai Name : ";
            this.lblThaiName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblPickupLocation
            // 
            this.lblPickupLocation.ForeColor = System.Drawing.Color.Red;
            this.lblPickupLocation.Location = new System.Drawing.Point(9, 23);
            this.lblPickupLocation.Name = "lblPickupLocation";
            this.lblPickupLocation.Size = new System.Drawing.Size(78, 13);
            this.lblPickupLocation.TabIndex = 61;
            this.lblPickupLocation.Text = "Location : ";
            this.lblPickupLocation.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(408, 415);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 34;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // cbbExchangeDocs
            // 
            this.cbbExchangeDocs.FormattingEnabled = true;
            this.cbbExchangeDocs.Location = new System.Drawing.Point(88, 47);
            this.cbbExchangeDocs.Name = "cbbExchangeDocs";
            this.cbbExchangeDocs.Size = new System.Drawing.Size(380, 21);
            this.cbbExchangeDocs.TabIndex = 26;
            // 
            // lblExchangeDocs
            // 
            this.lblExchangeDocs.ForeColor = System.Drawing.Color.Red;
            this.lblExchangeDocs.Location = new System.Drawing.Point(14, 50);
            this.lblExchangeDocs.Name = "lblExchangeDocs";
            this.lblExchangeDocs.Size = new System.Drawing.Size(71, 13);
            this.lblExchangeDocs.TabIndex = 55;
            this.lblExchangeDocs.Text = "Exchange : ";
            this.lblExchangeDocs.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // grbCheque
            // 
            this.grbCheque.Controls.Add(this.cbbXproduct);
            this.grbCheque.Controls.Add(this.lblProduct);
            this.grbCheque.Controls.Add(this.cbbPickupLocation);
            this.grbCheque.Controls.Add(this.lblPickupLocation);
            this.grbCheque.Controls.Add(this.cbbExchangeDocs);
            this.grbCheque.Controls.Add(this.lblExchangeDocs);
            this.grbCheque.Location = new System.Drawing.Point(514, 224);
            this.grbCheque.Name = "grbCheque";
            this.grbCheque.Size = new System.Drawing.Size(483, 79);
            this.grbCheque.TabIndex = 12;
            this.grbCheque.TabStop = false;
            this.grbCheque.Text = "CHEQUE";
            this.grbCheque.Visible = false;
            // 
            // cbbXproduct
            // 
            this.cbbXproduct.FormattingEnabled = true;
            this.cbbXproduct.Location = new System.Drawing.Point(327, 19);
            this.cbbXproduct.Name = "cbbXproduct";
            this.cbbXproduct.Size = new System.Drawing.Size(143, 21);
            this.cbbXproduct.TabIndex = 25;
            this.cbbXproduct.SelectedValueChanged += new System.EventHandler(this.cbbXproduct_SelectedValueChanged);
            // 
            // lblProduct
            // 
            this.lblProduct.Location = new System.Drawing.Point(259, 23);
            this.lblProduct.Name = "lblProduct";
            this.lblProduct.Size = new System.Drawing.Size(64, 13);
            this.lblProduct.TabIndex = 63;
            this.lblProduct.Text = "Product  : ";
            this.lblProduct.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cbbPickupLocation
            // 
            this.cbbPickupLocation.FormattingEnabled = true;
            this.cbbPickupLocation.Location = new System.Drawing.Point(89, 19);
            this.cbbPickupLocation.Name = "cbbPickupLocation";
            this.cbbPickupLocation.Size = new System.Drawing.Size(164, 21);
            this.cbbPickupLocation.TabIndex = 24;
            this.cbbPickupLocation.Enter += new System.EventHandler(this.cbbPickupLocation_Enter);
            this.cbbPickupLocation.Leave += new System.EventHandler(this.cbbPickupLocation_Leave);
            // 
            // lblAmount
            // 
            this.lblAmount.ForeColor = System.Drawing.Color.Red;
            this.lblAmount.Location = new System.Drawing.Point(520, 349);
            this.lblAmount.Name = "lblAmount";
            this.lblAmount.Size = new System.Drawing.Size(76, 13);
            this.lblAmount.TabIndex = 111;
            this.lblAmount.Text = "Amount : ";
            this.lblAmount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtAmount
            // 
            this.txtAmount.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.txtAmount.Location = new System.Drawing.Point(602, 346);
            this.txtAmount.MaxLength = 100;
            this.txtAmount.Name = "txtAmount";
            this.txtAmount.Size = new System.Drawing.Size(166, 20);
            this.txtAmount.TabIndex = 30;
            this.txtAmount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtAmount.TextChanged += new System.EventHandler(this.txtAmount_TextChanged);
            this.txtAmount.Enter += new System.EventHandler(this.txtAmount_Enter);
            this.txtAmount.Leave += new System.EventHandler(this.txtAmount_Leave);
            // 
            // btnWHT
            // 
            this.btnWHT.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.btnWHT.Location = new System.Drawing.Point(807, 355);
            this.btnWHT.Name = "btnWHT";
            this.btnWHT.Size = new System.Drawing.Size(62, 29);
            this.btnWHT.TabIndex = 32;
            this.btnWHT.Text = "WHT.";
            this.btnWHT.UseVisualStyleBackColor = false;
            this.btnWHT.Click += new System.EventHandler(this.btnWHT_Click);
            // 
            // btnINV
            // 
            this.btnINV.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnINV.Location = new System.Drawing.Point(920, 355);
            this.btnINV.Name = "btnINV";
            this.btnINV.Size = new System.Drawing.Size(62, 29);
            this.btnINV.TabIndex = 33;
            this.btnINV.Text = "INV.";
            this.btnINV.UseVisualStyleBackColor = false;
            this.btnINV.Click += new System.EventHandler(this.btnINV_Click);
            // 
            // txtProductCode
            // 
            this.txtProductCode.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtProductCode.Location = new System.Drawing.Point(514, 14);
            this.txtProductCode.MaxLength = 100;
            this.txtProductCode.Name = "txtProductCode";
            this.txtProductCode.Size = new System.Drawing.Size(189, 20);
            this.txtProductCode.TabIndex = 5;
            this.txtProductCode.TextChanged += new System.EventHandler(this.txtProductCode_TextChanged);
            this.txtProductCode.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtProductCode_KeyPress);
            // 
            // txtCustRef
            // 
            this.txtCustRef.Location = new System.Drawing.Point(807, 14);
            this.txtCustRef.MaxLength = 20;
            this.txtCustRef.Name = "txtCustRef";
            this.txtCustRef.Size = new System.Drawing.Size(165, 20);
            this.txtCustRef.TabIndex = 7;
            // 
            // lblCustRef
            // 
            this.lblCustRef.ForeColor = System.Drawing.Color.Red;
            this.lblCustRef.Location = new System.Drawing.Point(709, 17);
            this.lblCustRef.Name = "lblCustRef";
            this.lblCustRef.Size = new System.Drawing.Size(92, 13);
            this.lblCustRef.TabIndex = 116;
            this.lblCustRef.Text = "Cust. Ref. : ";
            this.lblCustRef.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtCustRemark
            // 
            this.txtCustRemark.Location = new System.Drawing.Point(807, 45);
            this.txtCustRemark.MaxLength = 50;
            this.txtCustRemark.Name = "txtCustRemark";
            this.txtCustRemark.Size = new System.Drawing.Size(165, 20);
            this.txtCustRemark.TabIndex = 8;
            // 
            // lblCustRemark
            // 
            this.lblCustRemark.Location = new System.Drawing.Point(708, 47);
            this.lblCustRemark.Name = "lblCustRemark";
            this.lblCustRemark.Size = new System.Drawing.Size(93, 13);
            this.lblCustRemark.TabIndex = 118;
            this.lblCustRemark.Text = "Cust. Remark : ";
            this.lblCustRemark.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnVendor
            // 
            this.btnVendor.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.btnVendor.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.btnVendor.Location = new System.Drawing.Point(260, 9);
            this.btnVendor.Name = "btnVendor";
            this.btnVendor.Size = new System.Drawing.Size(34, 29);
            this.btnVendor.TabIndex = 119;
            this.btnVendor.Text = "V";
            this.btnVendor.UseVisualStyleBackColor = false;
            this.btnVendor.Click += new System.EventHandler(this.btnVendor_Click);
            // 
            // txtWht
            // 
            this.txtWht.BackColor = System.Drawing.SystemColors.Control;
            this.txtWht.Enabled = false;
            this.txtWht.ForeColor = System.Drawing.Color.Red;
            this.txtWht.Location = new System.Drawing.Point(602, 370);
            this.txtWht.MaxLength = 10;
            this.txtWht.Name = "txtWht";
            this.txtWht.Size = new System.Drawing.Size(166, 20);
            this.txtWht.TabIndex = 31;
            this.txtWht.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblWht
            // 
            this.lblWht.Location = new System.Drawing.Point(514, 373);
            this.lblWht.Name = "lblWht";
            this.lblWht.Size = new System.Drawing.Size(82, 13);
            this.lblWht.TabIndex = 121;
            this.lblWht.Text = "WHT : ";
            this.lblWht.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cbbDeliveryMode
            // 
            this.cbbDeliveryMode.FormattingEnabled = true;
            this.cbbDeliveryMode.Location = new System.Drawing.Point(602, 309);
            this.cbbDeliveryMode.Name = "cbbDeliveryMode";
            this.cbbDeliveryMode.Size = new System.Drawing.Size(166, 21);
            this.cbbDeliveryMode.TabIndex = 29;
            // 
            // lblDeliveryMode
            // 
            this.lblDeliveryMode.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.lblDeliveryMode.Location = new System.Drawing.Point(521, 312);
            this.lblDeliveryMode.Name = "lblDeliveryMode";
            this.lblDeliveryMode.Size = new System.Drawing.Size(76, 13);
            this.lblDeliveryMode.TabIndex = 123;
            this.lblDeliveryMode.Text = "Delivery : ";
            this.lblDeliveryMode.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // frmPayTxn
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1004, 450);
            this.Controls.Add(this.cbbDeliveryMode);
            this.Controls.Add(this.lblDeliveryMode);
            this.Controls.Add(this.grbElectronic);
            this.Controls.Add(this.lblWht);
            this.Controls.Add(this.txtWht);
            this.Controls.Add(this.btnVendor);
            this.Controls.Add(this.txtCustRemark);
            this.Controls.Add(this.lblCustRemark);
            this.Controls.Add(this.txtCustRef);
            this.Controls.Add(this.lblCustRef);
            this.Controls.Add(this.txtProductCode);
            this.Controls.Add(this.btnWHT);
            this.Controls.Add(this.btnINV);
            this.Controls.Add(this.lblAmount);
            this.Controls.Add(this.txtAmount);
            this.Controls.Add(this.grbAltWht);
            this.Controls.Add(this.cbbCharge);
            this.Controls.Add(this.lblCharge);
            this.Controls.Add(this.cbbTaxType);
            this.Controls.Add(this.lblTaxType);
            this.Controls.Add(this.grbAdvices);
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
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmPayTxn";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Payment Txn.";
            this.Load += new System.EventHandler(this.frmPayTxn_Load);
            this.grbAltWht.ResumeLayout(false);
            this.grbAltWht.PerformLayout();
            this.grbAdvices.ResumeLayout(false);
            this.grbAdvices.PerformLayout();
            this.grbElectronic.ResumeLayout(false);
            this.grbElectronic.PerformLayout();
            this.grbBenefDesc.ResumeLayout(false);
            this.grbBenefDesc.PerformLayout();
            this.grbCheque.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

    }
}
