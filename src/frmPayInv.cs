/*
 * Lets the user add, edit and delete invoice rows held in the "INV" table of dsSource, showing
 * them in a grid. On load, INV is copied into dtInit as a snapshot, and the rows whose Action is
 * not DEL are copied into dtTempINV, which is the grid's data source. Each change is written to
 * both INV and dtTempINV, so INV keeps deleted rows flagged DEL while the grid drops them. The
 * ADD, EDIT and DEL buttons set the Action mode, clicks on the grid replay that mode for the
 * clicked row, and Submit applies it. OK closes with Status true and keeps INV as edited, while
 * Cancel rebuilds INV from the dtInit snapshot.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Zippy.Common;
using S1.Business;

namespace EldaNex
{
    public partial class frmPayInv : Form
    {
        #region Class variable and Property 
        /// <summary>
        /// Written into the TxnNo column of each row added or edited through Submit; the delete
        /// confirmation in btnDel_Click writes 0 there instead.
        /// </summary>
        public Int64 lngTxnNo = 0;

        /// <summary>
        /// ID for the next added row. gridDisplay resets it to INV's full row count, DEL-flagged
        /// rows included, so with three rows in INV the next added row gets ID 3.
        /// </summary>
        private Int64 lngRecNo;
        /// <summary>
        /// Grid row and column of the cell last picked in edit or delete mode, used to restore the
        /// selection after the grid is refreshed.
        /// </summary>
        private Int32 intRowSelect = 0;
        private Int32 intColSelect = 0;

        /// <summary>
        /// Shared with the code that opens the form: its INV table is both the input read on load
        /// and the result left behind on close.
        /// </summary>
        public DataSet dsSource = new DataSet("DataSetName");
        /// <summary>
        /// Copy of INV as it stood on load; btnCancel_Click rebuilds INV from it.
        /// </summary>
        private DataTable dtInit = new DataTable();
        /// <summary>
        /// Grid data source: INV rows minus those whose Action is DEL, with the same twelve columns
        /// in the same order.
        /// </summary>
        private DataTable dtTempINV = new DataTable();

        /// <summary>
        /// ID of the selected row as text. It is spliced into "ID = " filter expressions and
        /// converted with ToUInt32, so it has to hold a plain number.
        /// </summary>
        string strKey = "";

        /// <summary>
        /// Set to true only by OK and to false by Cancel.
        /// </summary>
        public Boolean Status = false;
        private String _Key;
        /// <summary>
        /// Current mode, "ADD", "EDIT" or "DEL", set by the mode buttons. It is also stored in the
        /// Action column of rows written here.
        /// </summary>
        private String _Action;
        private String _MasterName;

        public String Key  { get { return this._Key; } set { this._Key = value; } }

        public String Action  { get { return this._Action; } set { this._Action = value; } }

        public String MasterName  { get { return this._MasterName; } set { this._MasterName = value; } }
        #endregion
        
        /// <summary>
        /// Builds the controls, then switches the date picker to a day, abbreviated month and
        /// four-digit year display.
        /// </summary>
        public frmPayInv()
        {
            InitializeComponent();

            //*** Custome
            dtpInvDate.CustomFormat = "dd MMM yyyy";
            // CustomFormat only takes effect when Format is Custom.
            dtpInvDate.Format = DateTimePickerFormat.Custom;
        }

        #region Events
        /// <summary>
        /// Prepares the three tables, disables the detail group until a mode button is pressed, and
        /// fills the grid.
        /// </summary>
        private void frmPayInv_Load(object sender, EventArgs e)
        {
            try
            {
                #region Set DataTable
                // INV already exists: Clone copies only the schema, so the rows are imported one
                // by one to fill the dtInit snapshot.
                if (dsSource.Tables.Contains("INV"))
                {
                    dtInit = dsSource.Tables["INV"].Clone();
                    DataRow[] drs = dsSource.Tables["INV"].Select();
                    foreach (DataRow dr in drs)
                        dtInit.ImportRow(dr);
                }
                else
                {
                    #region Set Variable
                    DataTable myTable;
                    DataColumn myColumn;
                    #endregion

                    #region dtSource
                    // No INV yet: create it with the twelve-column layout keyed on ID. Rows are
                    // copied by column position elsewhere, so this column order must match in
                    // every table.
                    myTable = dsSource.Tables.Add("INV");
                    myColumn = dsSource.Tables["INV"].Columns.Add("ID", typeof(System.Int32));
                    myTable.Columns.Add("InvNo", typeof(System.Int64));
                    myTable.Columns.Add("TxnNo", typeof(System.Int64));
                    myTable.Columns.Add("InvoiceNo", typeof(System.String));
                    myTable.Columns.Add("InvAmount", typeof(System.Decimal));
                    myTable.Columns.Add("InvDate", typeof(System.DateTime));
                    myTable.Columns.Add("InvDesc", typeof(System.String));
                    myTable.Columns.Add("PONo", typeof(System.String));
                    myTable.Columns.Add("VatAmount", typeof(System.Decimal));
                    myTable.Columns.Add("WhtAmount", typeof(System.Decimal));
                    myTable.Columns.Add("PrintLanguage", typeof(System.String));
                    myTable.Columns.Add("Action", typeof(System.String));
                    myTable.PrimaryKey = new DataColumn[] { myColumn };
                    #endregion

                    #region dtInit
                    // dtInit gets the same layout so that Cancel can restore an empty INV.
                    myColumn = dtInit.Columns.Add("ID", typeof(System.Int32));
                    dtInit.Columns.Add("InvNo", typeof(System.Int64));
                    dtInit.Columns.Add("TxnNo", typeof(System.Int64));
                    dtInit.Columns.Add("InvoiceNo", typeof(System.String));
                    dtInit.Columns.Add("InvAmount", typeof(System.Decimal));
                    dtInit.Columns.Add("InvDate", typeof(System.DateTime));
                    dtInit.Columns.Add("InvDesc", typeof(System.String));
                    dtInit.Columns.Add("PONo", typeof(System.String));
                    dtInit.Columns.Add("VatAmount", typeof(System.Decimal));
                    dtInit.Columns.Add("WhtAmount", typeof(System.Decimal));
                    dtInit.Columns.Add("PrintLanguage", typeof(System.String));
                    dtInit.Columns.Add("Action", typeof(System.String));
                    dtInit.PrimaryKey = new DataColumn[] { myColumn };
                    #endregion
                }

                DataRow drTemp;
                #region Temple Table
                {
                    // INV always exists at this point, because the else branch above has just
                    // added it, so dtTempINV always gets its schema.
                    if (dsSource.Tables.Contains("INV"))
                    {
                        // Only rows not flagged for deletion go to the grid table.
                        DataRow[] drs = dsSource.Tables["INV"].Select("[Action] <> 'DEL'");

                        //*** create temp;
                        DataColumn myColumn;

                        #region dtEntity
                        myColumn = dtTempINV.Columns.Add("ID", typeof(System.Int32));
                        dtTempINV.Columns.Add("InvNo", typeof(System.Int64));
                        dtTempINV.Columns.Add("TxnNo", typeof(System.Int64));
                        dtTempINV.Columns.Add("InvoiceNo", typeof(System.String));
                        dtTempINV.Columns.Add("InvAmount", typeof(System.Decimal));
                        dtTempINV.Columns.Add("InvDate", typeof(System.DateTime));
                        dtTempINV.Columns.Add("InvDesc", typeof(System.String));
                        dtTempINV.Columns.Add("PONo", typeof(System.String));
                        dtTempINV.Columns.Add("VatAmount", typeof(System.Decimal));
                        dtTempINV.Columns.Add("WhtAmount", typeof(System.Decimal));
                        dtTempINV.Columns.Add("PrintLanguage", typeof(System.String));
                        dtTempINV.Columns.Add("Action", typeof(System.String));
                        dtTempINV.PrimaryKey = new DataColumn[] { myColumn };
                        #endregion

                        // Values are copied by ordinal, dr[0] to dr[11], which relies on INV
                        // having exactly the column order defined above.
                        foreach (DataRow dr in drs)
                        {
                            drTemp = dtTempINV.NewRow();
                            drTemp["ID"] = dr[0];
                            drTemp["InvNo"] = dr[1];
                            drTemp["TxnNo"] = dr[2];
                            drTemp["InvoiceNo"] = dr[3];
                            drTemp["InvAmount"] = dr[4];
                            drTemp["InvDate"] = dr[5];
                            drTemp["InvDesc"] = dr[6];
                            drTemp["PONo"] = dr[7];
                            drTemp["VatAmount"] = dr[8];
                            drTemp["WhtAmount"] = dr[9];
                            drTemp["PrintLanguage"] = dr[10];
                            drTemp["Action"] = dr[11];
                       
                            dtTempINV.Rows.Add(drTemp);
                        }
                    }

                    // The detail fields stay disabled until ADD or EDIT enables them.
                    grbDoc.Enabled = false;

                    gridDisplay();
                }
                #endregion
                #endregion

            }
            catch (Exception ex)
            {
                // Any load failure is shown in a message box and the form stays open.
                MessageBox.Show(ex.Message, "Error on " + this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Runs even when loading failed. While frmMain.CompanyLockTxn is set, every edit
                // path and OK are disabled, leaving only Cancel.
                if (frmMain.CompanyLockTxn)
                {
                    btnAdd.Enabled = false;
                    btnEdit.Enabled = false;
                    btnDel.Enabled = false;
                    btnOK.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Leaves dsSource's INV with every change made in this session and reports success through
        /// Status.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            this.Status = true;
            this.Close();
        }

        /// <summary>
        /// Discards this session's changes by replacing INV with a fresh table rebuilt from the
        /// dtInit snapshot.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Status = false;
            #region resetData
            // The table is removed and recreated instead of cleared, so INV becomes a new
            // DataTable object within dsSource.
            if (dsSource.Tables.Contains("INV"))
                dsSource.Tables.Remove("INV");

            // Always true after the removal above.
            if (!dsSource.Tables.Contains("INV"))
            {
                #region Resat Data
                DataTable dt = dsSource.Tables.Add("INV");
                DataColumn myColumn = dt.Columns.Add("ID", typeof(System.Int32));
                dt.Columns.Add("InvNo", typeof(System.Int64));
                dt.Columns.Add("TxnNo", typeof(System.Int64));
                dt.Columns.Add("InvoiceNo", typeof(System.String));
                dt.Columns.Add("InvAmount", typeof(System.Decimal));
                dt.Columns.Add("InvDate", typeof(System.DateTime));
                dt.Columns.Add("InvDesc", typeof(System.String));
                dt.Columns.Add("PONo", typeof(System.String));
                dt.Columns.Add("VatAmount", typeof(System.Decimal));
                dt.Columns.Add("WhtAmount", typeof(System.Decimal));
                dt.Columns.Add("PrintLanguage", typeof(System.String));
                dt.Columns.Add("Action", typeof(System.String));
                dt.PrimaryKey = new DataColumn[] { myColumn };

                //*** set detail
                DataRow[] drs = dtInit.Select();
                DataRow drTemp;
                // Rows are recreated through NewRow and Rows.Add, so every restored row has
                // RowState Added, not its state from load.
                foreach (DataRow dr in drs)
                {
                    drTemp = dt.NewRow();
                    drTemp["ID"] = dr[0];
                    drTemp["InvNo"] = dr[1];
                    drTemp["TxnNo"] = dr[2];
                    drTemp["InvoiceNo"] = dr[3];
                    drTemp["InvAmount"] = dr[4];
                    drTemp["InvDate"] = dr[5];
                    drTemp["InvDesc"] = dr[6];
                    drTemp["PONo"] = dr[7];
                    drTemp["VatAmount"] = dr[8];
                    drTemp["WhtAmount"] = dr[9];
                    drTemp["PrintLanguage"] = dr[10];
                    drTemp["Action"] = dr[11];

                    dt.Rows.Add(drTemp);
                }

                #endregion
            }
            #endregion
            // Closes with Status false.
            this.Close();
        }

        /// <summary>
        /// Applies the current mode to the detail fields. Each change goes to INV, which the caller
        /// reads, and to dtTempINV, which the grid shows.
        /// </summary>
        private void btnINVok_Click(object sender, EventArgs e)
        {
            // ValidateData shows its own messages; nothing is written when it returns false.
            if (ValidateData())
            {
                try
                {
                    // Adding requires an invoice number, a description and an amount whose text is
                    // not exactly "0"; if any is missing, nothing is added and the grid is still
                    // refreshed.
                    if (Action == "ADD")
                    {
                        if (txtInvoiceNo.Text != "" && txtInvAmount.Text != "0" && txtInvDesc.Text != "")
                        {
                            #region add
                            // New rows are keyed by lngRecNo, which gridDisplay keeps at INV's row
                            // count.
                            DataRow dr = dsSource.Tables["INV"].NewRow();
                            dr["ID"] = lngRecNo;
                            // lblInvNo is hidden. It holds "0" for new rows and the grid's InvNo
                            // value for an existing row.
                            dr["InvNo"] = System.Convert.ToUInt64(lblInvNo.Text);
                            dr["TxnNo"] = lngTxnNo;
                            dr["InvoiceNo"] = txtInvoiceNo.Text;
                            dr["InvAmount"] = System.Convert.ToDecimal(txtInvAmount.Text);
                            // The picker value is formatted with frmMain.cultureERA and parsed
                            // back. This stores only the calendar date and drops the time of day
                            // that DateTime.Now brings in.
                            dr["InvDate"] = System.Convert.ToDateTime(dtpInvDate.Value.ToString("dd/MMM/yyyy", frmMain.cultureERA));
                            dr["InvDesc"] = txtInvDesc.Text;
                            dr["PONo"] = txtPONo.Text;
                            dr["VatAmount"] = System.Convert.ToDecimal(txtVatAmount.Text);
                            dr["WhtAmount"] = System.Convert.ToDecimal(txtWhtAmount.Text);
                            dr["PrintLanguage"] = txtPrintLanguage.Text;
                            dr["Action"] = Action;
                            // Added rows keep Action "ADD" in both tables.
                            dsSource.Tables["INV"].Rows.Add(dr);

                            DataRow drTemp;
                            drTemp = dtTempINV.NewRow();
                            drTemp["ID"] = lngRecNo;
                            drTemp["InvNo"] = System.Convert.ToUInt64(lblInvNo.Text);
                            drTemp["TxnNo"] = lngTxnNo;
                            drTemp["InvoiceNo"] = txtInvoiceNo.Text;
                            drTemp["InvAmount"] = System.Convert.ToDecimal(txtInvAmount.Text);
                            drTemp["InvDate"] = System.Convert.ToDateTime(dtpInvDate.Value.ToString("dd/MMM/yyyy", frmMain.cultureERA));
                            drTemp["InvDesc"] = txtInvDesc.Text;
                            drTemp["PONo"] = txtPONo.Text;
                            drTemp["VatAmount"] = System.Convert.ToDecimal(txtVatAmount.Text);
                            drTemp["WhtAmount"] = System.Convert.ToDecimal(txtWhtAmount.Text);
                            drTemp["PrintLanguage"] = txtPrintLanguage.Text;
                            drTemp["Action"] = Action;
                            dtTempINV.Rows.Add(drTemp);

                            // gridDisplay below resets lngRecNo to INV's row count anyway.
                            lngRecNo += 1;
                            #endregion
                        }
                    }
                    else if (Action == "EDIT")
                    {
                        #region edit
                        // strKey was set in btnEdit_Click from the ID cell of the selected row;
                        // both tables are updated so the grid and INV stay in step.
                        DataRow[] drs = dsSource.Tables["INV"].Select("ID = " + strKey);

                        foreach (DataRow dr in drs)
                        {
                            dr["ID"] = System.Convert.ToUInt32(strKey);
                            dr["InvNo"] = System.Convert.ToUInt64(lblInvNo.Text);
                            dr["TxnNo"] = lngTxnNo;
                            dr["InvoiceNo"] = txtInvoiceNo.Text;
                            dr["InvAmount"] = System.Convert.ToDecimal(txtInvAmount.Text);
                            dr["InvDate"] = System.Convert.ToDateTime(dtpInvDate.Value.ToString("dd/MMM/yyyy", frmMain.cultureERA));
                            dr["InvDesc"] = txtInvDesc.Text;
                            dr["PONo"] = txtPONo.Text;
                            dr["VatAmount"] = System.Convert.ToDecimal(txtVatAmount.Text);
                            dr["WhtAmount"] = System.Convert.ToDecimal(txtWhtAmount.Text);
                            dr["PrintLanguage"] = txtPrintLanguage.Text;
                            // Action is set to "EDIT" even when the row was added in this session
                            // and still held "ADD".
                            dr["Action"] = Action;
                        }

                        drs = dtTempINV.Select("ID = " + strKey);

                        foreach (DataRow dr in drs)
                        {
                            dr["ID"] = System.Convert.ToUInt32(strKey);
                            dr["InvNo"] = System.Convert.ToUInt64(lblInvNo.Text);
                            dr["TxnNo"] = lngTxnNo;
                            dr["InvoiceNo"] = txtInvoiceNo.Text;
                            dr["InvAmount"] = System.Convert.ToDecimal(txtInvAmount.Text);
                            dr["InvDate"] = System.Convert.ToDateTime(dtpInvDate.Value.ToString("dd/MMM/yyyy", frmMain.cultureERA));
                            dr["InvDesc"] = txtInvDesc.Text;
                            dr["PONo"] = txtPONo.Text;
                            dr["VatAmount"] = System.Convert.ToDecimal(txtVatAmount.Text);
                            dr["WhtAmount"] = System.Convert.ToDecimal(txtWhtAmount.Text);
                            dr["PrintLanguage"] = txtPrintLanguage.Text;
                            dr["Action"] = Action;
                        }
                        #endregion
                    }
                    else if (Action == "DEL")
                    {
                        #region del
                        // btnINVok sits inside grbDoc, which delete mode disables, so deletions
                        // normally go through the confirmation in btnDel_Click.
                        DataRow[] drs = dsSource.Tables["INV"].Select("ID = " + strKey);

                        foreach (DataRow dr in drs)
                        {
                            dr["ID"] = System.Convert.ToUInt32(strKey);
                            dr["InvNo"] = System.Convert.ToUInt64(lblInvNo.Text);
                            dr["TxnNo"] = lngTxnNo;
                            dr["InvoiceNo"] = txtInvoiceNo.Text;
                            dr["InvAmount"] = System.Convert.ToDecimal(txtInvAmount.Text);
                            dr["InvDate"] = System.Convert.ToDateTime(dtpInvDate.Value.ToString("dd/MMM/yyyy", frmMain.cultureERA));
                            dr["InvDesc"] = txtInvDesc.Text;
                            dr["PONo"] = txtPONo.Text;
                            dr["VatAmount"] = System.Convert.ToDecimal(txtVatAmount.Text);
                            dr["WhtAmount"] = System.Convert.ToDecimal(txtWhtAmount.Text);
                            dr["PrintLanguage"] = txtPrintLanguage.Text;
                            dr["Action"] = Action;
                        }

                        drs = dtTempINV.Select("ID = " + strKey);

                        foreach (DataRow dr in drs)
                        {
                            // The row stays in INV flagged DEL and only leaves the grid table.
                            dtTempINV.Rows.Remove(dr);
                        }

                        #endregion
                    }

                    #region ClearText

                    // Rebinds the grid and reselects the cell last picked. If that row index no
                    // longer exists, the exception is swallowed by the empty catch below.
                    gridDisplay();
                    dgvDataSet1.Refresh();
                    dgvDataSet1.CurrentCell = dgvDataSet1[intColSelect, intRowSelect];
                    dgvDataSet1.Rows[intRowSelect].Selected = true;
                    dgvDataSet1.FirstDisplayedCell = dgvDataSet1.CurrentCell;
                    #endregion
                }
                catch { }
            }
        }

        /// <summary>
        /// Enters add mode: enables the detail fields, resets them to blank or zero defaults and
        /// highlights ADD.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            grbDoc.Enabled = true;

            #region ClearText
            // "0" marks the hidden InvNo of a new invoice.
            lblInvNo.Text = "0";
            txtInvoiceNo.Text = "";
            txtInvAmount.Text = "0";
            dtpInvDate.Value = DateTime.Now;
            txtInvDesc.Text = "";
            txtPONo.Text = "";
            txtVatAmount.Text = "0";
            txtWhtAmount.Text = "0";
            txtPrintLanguage.Text = "T";
           

            #endregion

            btnAdd.BackColor = Color.Red;
            btnEdit.BackColor = DefaultBackColor;
            btnDel.BackColor = DefaultBackColor;

            // The mode is read later by btnINVok_Click and dgvDataSet1_CellClick.
            this.Action = "ADD";
        }

        /// <summary>
        /// Enters edit mode and loads the selected grid row into the detail fields. If no cell is
        /// selected, the fields stay cleared.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            grbDoc.Enabled = true;

            #region ClearText
            lblInvNo.Text = "0";
            txtInvoiceNo.Text = "";
            txtInvAmount.Text = "0";
            dtpInvDate.Value = DateTime.Now;
            txtInvDesc.Text = "";
            txtPONo.Text = "";
            txtVatAmount.Text = "0";
            txtWhtAmount.Text = "0";
            txtPrintLanguage.Text = "T";
            #endregion

            btnAdd.BackColor = DefaultBackColor;
            btnEdit.BackColor = Color.Red;
            btnDel.BackColor = DefaultBackColor;

            Action = "EDIT";

            // If no cell is selected, SelectedCells[0] throws here and the empty catch leaves the
            // fields blank while edit mode stays on.
            try
            {
                intRowSelect = dgvDataSet1.SelectedCells[0].RowIndex;
                intColSelect = dgvDataSet1.SelectedCells[0].ColumnIndex;
                // Cell 0 is the hidden ID column and becomes the key for the later Select calls.
                strKey = dgvDataSet1.Rows[intRowSelect].Cells[0].Value.ToString();

                // Cells are read by position, following the dtTempINV column order: 1 InvNo, 3
                // InvoiceNo, 4 InvAmount, 5 InvDate, 6 InvDesc, 7 PONo, 8 VatAmount, 9 WhtAmount
                // and 10 PrintLanguage.
                lblInvNo.Text = dgvDataSet1.Rows[intRowSelect].Cells[1].Value.ToString();
                txtInvoiceNo.Text = dgvDataSet1.Rows[intRowSelect].Cells[3].Value.ToString();
                txtInvAmount.Text = dgvDataSet1.Rows[intRowSelect].Cells[4].Value.ToString();
                // The date cell goes through its string form and back to a DateTime under the
                // current culture.
                dtpInvDate.Value = System.Convert.ToDateTime(dgvDataSet1.Rows[intRowSelect].Cells[5].Value.ToString());
                txtInvDesc.Text = dgvDataSet1.Rows[intRowSelect].Cells[6].Value.ToString();
                txtPONo.Text = dgvDataSet1.Rows[intRowSelect].Cells[7].Value.ToString();
                txtVatAmount.Text = dgvDataSet1.Rows[intRowSelect].Cells[8].Value.ToString();
                txtWhtAmount.Text = dgvDataSet1.Rows[intRowSelect].Cells[9].Value.ToString();
                txtPrintLanguage.Text = dgvDataSet1.Rows[intRowSelect].Cells[10].Value.ToString();
            }
            catch { }
        }

        /// <summary>
        /// Enters delete mode, loads the selected row and asks for confirmation. Answering Yes
        /// flags the row DEL in INV and removes it from the grid table at once.
        /// </summary>
        private void btnDel_Click(object sender, EventArgs e)
        {
            // The fields only show the row being deleted, so they stay disabled.
            grbDoc.Enabled = false;

            #region ClearText
            lblInvNo.Text = "0";
            txtInvoiceNo.Text = "";
            txtInvAmount.Text = "0";
            dtpInvDate.Value = DateTime.Now;
            txtInvDesc.Text = "";
            txtPONo.Text = "";
            txtVatAmount.Text = "0";
            txtWhtAmount.Text = "0";
            txtPrintLanguage.Text = "T";
            #endregion

            btnAdd.BackColor = DefaultBackColor;
            btnEdit.BackColor = DefaultBackColor;
            btnDel.BackColor = Color.Red;

            Action = "DEL";

            try
            {
                intRowSelect = dgvDataSet1.SelectedCells[0].RowIndex;
                intColSelect = dgvDataSet1.SelectedCells[0].ColumnIndex;
                strKey = dgvDataSet1.Rows[intRowSelect].Cells[0].Value.ToString();

                lblInvNo.Text = dgvDataSet1.Rows[intRowSelect].Cells[1].Value.ToString();
                txtInvoiceNo.Text = dgvDataSet1.Rows[intRowSelect].Cells[3].Value.ToString();
                txtInvAmount.Text = dgvDataSet1.Rows[intRowSelect].Cells[4].Value.ToString();
                dtpInvDate.Value = System.Convert.ToDateTime(dgvDataSet1.Rows[intRowSelect].Cells[5].Value.ToString());
                txtInvDesc.Text = dgvDataSet1.Rows[intRowSelect].Cells[6].Value.ToString();
                txtPONo.Text = dgvDataSet1.Rows[intRowSelect].Cells[7].Value.ToString();
                txtVatAmount.Text = dgvDataSet1.Rows[intRowSelect].Cells[8].Value.ToString();
                txtWhtAmount.Text = dgvDataSet1.Rows[intRowSelect].Cells[9].Value.ToString();
                txtPrintLanguage.Text = dgvDataSet1.Rows[intRowSelect].Cells[10].Value.ToString();

                // Confirmation text built from the visible invoice number.
                String strMessage = " Invoice No. : " + dgvDataSet1.Rows[intRowSelect].Cells[3].Value.ToString();

                // strKey is never empty here: a row without an ID cell value would have thrown on
                // ToString above.
                if (strKey != "")
                {
                    String strCaption = "Delete " + this.Text;
                    string strQuestion = "Do you want to delete record Invoice No. " + " ?" + "\n " + strMessage;
                    // Answering No leaves both tables untouched; delete mode stays on.
                    DialogResult dlgResult = System.Windows.Forms.MessageBox.Show(strQuestion, strCaption, System.Windows.Forms.MessageBoxButtons.YesNo);
                   
                    if (dlgResult == System.Windows.Forms.DialogResult.Yes)
                    {
                        Boolean blnChk = false;

                        // Always true, since Action was set to "DEL" a few lines above.
                        if (Action == "DEL")
                        {
                            DataRow[] drs = dsSource.Tables["INV"].Select("ID = " + strKey);

                            foreach (DataRow dr in drs)
                            {
                                dr["ID"] = System.Convert.ToUInt32(strKey);
                                dr["InvNo"] = System.Convert.ToUInt64(lblInvNo.Text);
                                // Deleted rows get TxnNo 0 rather than lngTxnNo.
                                dr["TxnNo"] = 0;
                                dr["InvoiceNo"] = txtInvoiceNo.Text;
                                dr["InvAmount"] = System.Convert.ToDecimal(txtInvAmount.Text);
                                dr["InvDate"] = System.Convert.ToDateTime(dtpInvDate.Value.ToString("dd/MMM/yyyy", frmMain.cultureERA));
                                dr["InvDesc"] = txtInvDesc.Text;
                                dr["PONo"] = txtPONo.Text;
                                dr["VatAmount"] = System.Convert.ToDecimal(txtVatAmount.Text);
                                dr["WhtAmount"] = System.Convert.ToDecimal(txtWhtAmount.Text);
                                dr["PrintLanguage"] = txtPrintLanguage.Text;
                                dr["Action"] = Action;
                            }

                            drs = dtTempINV.Select("ID = " + strKey);

                            foreach (DataRow dr in drs)
                            {
                                // The row leaves the grid but stays in INV flagged DEL.
                                dtTempINV.Rows.Remove(dr);
                            }
                            
                            blnChk = true;
                        }

                        // Reselects the previous position; after deleting the last row, that index
                        // is out of range and the exception is swallowed by the outer empty catch.
                        if (blnChk)
                        {
                            #region Clear Text
                            gridDisplay();
                            dgvDataSet1.Refresh();
                            dgvDataSet1.CurrentCell = dgvDataSet1[intColSelect, intRowSelect];
                            dgvDataSet1.Rows[intRowSelect].Selected = true;
                            dgvDataSet1.FirstDisplayedCell = dgvDataSet1.CurrentCell;
                            #endregion
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Binds dtTempINV to the grid, refreshes lngRecNo and the count label, then hides the
        /// technical columns and styles the rest.
        /// </summary>
        protected void gridDisplay()
        {
            // lngRecNo counts every INV row, DEL-flagged rows included, so IDs of flagged rows are
            // never handed out again.
            try
            {
                #region Display

                //*** Set grid data
                dgvDataSet1.DataSource = dtTempINV;

                //*** Set rec
                if (dsSource.Tables.Contains("INV"))
                    lngRecNo = dsSource.Tables["INV"].Rows.Count;
            }
            catch (Exception e)
            {
                // Shows the failure, then the finally block still updates the label and column
                // styles.
                MessageBox.Show(e.Message, "Master " + dtTempINV.TableName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                //*** Record
                lblRecord1.Text = dtTempINV.Rows.Count.ToString() + " Docs.";

                // Columns are addressed by position, so they follow the dtTempINV layout. ID,
                // InvNo, TxnNo, PrintLanguage and Action are hidden; if the grid has fewer
                // columns, the empty catch skips the rest of the styling.
                try
                {
                    //*** hid
                    dgvDataSet1.Columns[0].Visible = false;
                    dgvDataSet1.Columns[1].Visible = false;
                    dgvDataSet1.Columns[2].Visible = false;
                    dgvDataSet1.Columns[10].Visible = false;
                    dgvDataSet1.Columns[11].Visible = false;

                    //*** Header
                    dgvDataSet1.ColumnHeadersDefaultCellStyle.Font = new Font("Microsoft Sans Serif", 9, FontStyle.Bold);
                    // Header colours set here only show because EnableHeadersVisualStyles is
                    // turned off below.
                    dgvDataSet1.ColumnHeadersDefaultCellStyle.ForeColor = Color.White;
                    dgvDataSet1.ColumnHeadersDefaultCellStyle.BackColor = Color.DarkSlateGray;
                    dgvDataSet1.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

                    //*** head
                    dgvDataSet1.Columns[3].HeaderText = "Invoice No.";
                    // Visible headers for the seven shown columns, 3 to 9.
                    dgvDataSet1.Columns[4].HeaderText = "Amount (INV)";
                    dgvDataSet1.Columns[5].HeaderText = "Date (INV)";
                    dgvDataSet1.Columns[6].HeaderText = "Desc.";
                    dgvDataSet1.Columns[7].HeaderText = "PO No.";
                    dgvDataSet1.Columns[8].HeaderText = "Amount (VAT)";
                    dgvDataSet1.Columns[9].HeaderText = "Amount (WHT)";

                    // Fixed widths in pixels for the visible columns.
                    dgvDataSet1.Columns[3].Width = 150;
                    dgvDataSet1.Columns[4].Width = 100;
                    dgvDataSet1.Columns[5].Width = 100;
                    dgvDataSet1.Columns[6].Width = 200;
                    dgvDataSet1.Columns[7].Width = 150;
                    dgvDataSet1.Columns[8].Width = 100;
                    dgvDataSet1.Columns[9].Width = 100;

                    dgvDataSet1.Columns[3].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    dgvDataSet1.Columns[4].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    // Amounts show with thousands separators and two decimals, so a value of
                    // 1234.5 appears as 1,234.50.
                    dgvDataSet1.Columns[4].DefaultCellStyle.Format = "#,##0.00";
                    dgvDataSet1.Columns[5].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    dgvDataSet1.Columns[5].DefaultCellStyle.Format = "dd MMM yyyy"; 
                    dgvDataSet1.Columns[6].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    dgvDataSet1.Columns[7].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    dgvDataSet1.Columns[8].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    dgvDataSet1.Columns[8].DefaultCellStyle.Format = "#,##0.00";
                    dgvDataSet1.Columns[9].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    dgvDataSet1.Columns[9].DefaultCellStyle.Format = "#,##0.00";

                    // Without this, the visual style theme overrides the header colours set above.
                    dgvDataSet1.EnableHeadersVisualStyles = false;
                }
                catch { }
            }
            #endregion
        }

        /// <summary>
        /// Clicking a cell replays the current mode's button handler, which loads the clicked row.
        /// In delete mode, each click asks again for deletion; in add mode, it clears the fields
        /// again.
        /// </summary>
        private void dgvDataSet1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (Action == "ADD")
            {
                btnAdd_Click(sender, e);
            }
            else if (Action == "EDIT")
            {
                btnEdit_Click(sender, e);
            }
            else if (Action == "DEL")
            {
                btnDel_Click(sender, e);
            }
        }

        #endregion

        #region Control Events
        /// <summary>
        /// Reformats the amount on leaving the field with thousands grouping. Text that
        /// Convert.ToDecimal cannot read becomes "0".
        /// </summary>
        private void txtInvAmount_Leave(object sender, EventArgs e)
        {
            try
            {
                txtInvAmount.Text = System.Convert.ToDecimal(txtInvAmount.Text).ToString("#,##0.#0");
            }
            catch { txtInvAmount.Text = "0"; }
        }
        /// <summary>
        /// Same normalisation for the VAT amount.
        /// </summary>
        private void txtVatAmount_Leave(object sender, EventArgs e)
        {
            try
            {
                txtVatAmount.Text = System.Convert.ToDecimal(txtVatAmount.Text).ToString("#,##0.#0");
            }
            catch { txtVatAmount.Text = "0"; }
        }
        /// <summary>
        /// Same normalisation for the WHT amount.
        /// </summary>
        private void txtWhtAmount_Leave(object sender, EventArgs e)
        {
            try
            {
                txtWhtAmount.Text = System.Convert.ToDecimal(txtWhtAmount.Text).ToString("#,##0.#0");
            }
            catch { txtWhtAmount.Text = "0"; }
        }

        /// <summary>
        /// Checks every required field, collects all failures into one message box, and returns
        /// false if any check failed.
        /// </summary>
        private Boolean ValidateData()
        {
            Boolean blnResult = true;
            String strMessage = "";

            if (this.txtInvoiceNo.Text.Trim() == "")
            {
                strMessage += "Invoice No. must not be empty.\r\n";
                blnResult = false;
            }

            // decimal.Parse reads the grouped text written by the Leave handlers; a zero amount
            // counts as empty.
            if (decimal.Parse(this.txtInvAmount.Text) == 0)
            {
                strMessage += "Invoice amount must not be empty.\r\n";
                blnResult = false;
            }

            // The picker's value is compared to DateTime.MinValue as the empty case.
            if (this.dtpInvDate.Value == DateTime.MinValue)
            {
                strMessage += "Invoice Date must not be empty.\r\n";
                blnResult = false;
            }

            if (this.txtInvDesc.Text.Trim() == "")
            {
                strMessage += "Invoice Description must not be empty.\r\n";
                blnResult = false;
            }

            // Shown once with every failure listed, one per line.
            if (!blnResult)
            {
                MessageBox.Show(strMessage, "Validation", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            return blnResult;
        }
        #endregion

    }
}
