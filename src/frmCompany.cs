/*
 * A modal dialog that adds or edits one company record through the blCOMPANY business object. The
 * caller sets Action ("ADD" or "EDIT"), Key1 and, for edits, Key2 before showing the form. The
 * Load handler fills the controls from the stored row, and OK saves them. The logo travels as raw
 * bytes in rawDataPhoto: Load, the Logo button and a double-click on the picture each change it.
 * After the form closes, the caller reads Status to learn whether a save went through, and
 * Teminate to learn whether the program should end.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using S1.Business;


namespace EldaNex
{
    public class frmCompany : System.Windows.Forms.Form
    {
      
        System.Globalization.CultureInfo culture = new System.Globalization.CultureInfo("en-US");
                
        //** Variable from descent form
        public bool Teminate = false;
        /// <summary>
        /// Set to true only when Insert or TransUpdateByIxComno returns without throwing; Cancel
        /// leaves it false.
        /// </summary>
        public bool Status = false;

        /// <summary>
        /// Company number as text. btnOK_Click converts it with Convert.ToInt64 before its try
        /// block, so it must be null (converted to 0) or numeric, even in ADD mode.
        /// </summary>
        private string _Key1;
        /// <summary>
        /// Used only as the last argument to TransUpdateByIxComno in EDIT mode.
        /// </summary>
        private string _Key2;
        /// <summary>
        /// Only "ADD" and "EDIT" are handled. With any other value, Load just clears the fields and
        /// OK closes the form without saving.
        /// </summary>
        private string _Action;
        private string _MasterName;

        /// <summary>
        /// First row returned by SelectByIx in EDIT mode; every column read from it is checked for
        /// DBNull first.
        /// </summary>
        private DataRow drCOMPANY;

        //** Class variable
        DataSet dsSource = new System.Data.DataSet("DataSetName");
        blCOMPANY cblCOMPANY = new blCOMPANY();
        DataTable dtCOMPANY = new DataTable();
        /// <summary>
        /// Logo bytes passed to both Insert and the update. An empty array means no logo.
        /// </summary>
        byte[] rawDataPhoto = new byte[0];

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ComboBox cbbCountry;
        private System.Windows.Forms.Label lblCountry;
        private System.Windows.Forms.Button btnLogo;
        private System.Windows.Forms.PictureBox picComLogo;
        private System.Windows.Forms.TextBox txtTaxId;
        private System.Windows.Forms.Label lblTaxId;
        private System.Windows.Forms.Label lblShortName;
        private System.Windows.Forms.TextBox txtShortName;
        private System.Windows.Forms.Label lblComCode;
        private System.Windows.Forms.TextBox txtComCode;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.GroupBox grbDesc;
        private System.Windows.Forms.TextBox txtZipCode;
        private System.Windows.Forms.Label lblZipCode;
        private System.Windows.Forms.TextBox txtAddress;
        private System.Windows.Forms.Label lblAddress;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.CheckBox chkAccLevel;
        private System.Windows.Forms.CheckBox chk1TimeTxn;
        private System.Windows.Forms.CheckBox chkLockTxnPay;


        public string Key1
        {
            get { return _Key1; }
            set { _Key1 = value; }
        }

        public string Key2
        {
            get { return _Key2; }
            set { _Key2 = value; }
        }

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
        /// The country list holds a single row, Thailand with value "TH". Because of ValueMember,
        /// SelectedValue is the code, which Load matches against COMcountry and OK saves.
        /// </summary>
        public frmCompany()
        {
            this.InitializeComponent();
            DataTable dtCountryTH = new DataTable();
            dtCountryTH.Columns.Add("DisplayMember");
            dtCountryTH.Columns.Add("ValueMember");
            dtCountryTH.Columns.Add("AdditionalInfo");

            dtCountryTH.Rows.Add("Thailand", "TH", "TH");

            cbbCountry.Items.Clear();
            cbbCountry.DataSource = dtCountryTH;
            cbbCountry.DisplayMember = "DisplayMember";
            cbbCountry.ValueMember = "ValueMember";

        }

       
        /// <summary>
        /// Resets every control first, so an ADD starts blank and an EDIT shows only the columns
        /// that are not null.
        /// </summary>
        private void frmCompany_Load(object sender, EventArgs e)
        {
            try
            {
                txtComCode.Text = "";
                txtShortName.Text = "";
                txtTaxId.Text = "";

                chk1TimeTxn.Checked = false;
                chkAccLevel.Checked = false;
                chkLockTxnPay.Checked = false;


                txtName.Text = "";
                txtAddress.Text = "";
                txtZipCode.Text = "";
                // An index of -1 leaves no country chosen, so OK saves an empty country unless the
                // user picks one.
                cbbCountry.SelectedIndex = -1;

                switch (_Action)
                {
                    case "ADD":
                        break;

                    case "EDIT":

                        // If no row matches, the count check below skips the copy and the form
                        // stays blank.
                        dtCOMPANY = cblCOMPANY.SelectByIx(Convert.ToInt64(Key1));

                        if (dtCOMPANY.Rows.Count > 0)
                        {
                            drCOMPANY = dtCOMPANY.Rows[0];

                            if (drCOMPANY["ComNo"] != DBNull.Value)
                            {
                                // Replaces Key1 with the row's own ComNo, which btnOK_Click then
                                // parses and passes to the update.
                                Key1 = (drCOMPANY["ComNo"].ToString());
                            }

                            if (drCOMPANY["COMcode"] != DBNull.Value)
                            {
                                txtComCode.Text = drCOMPANY["COMcode"].ToString();
                            }

                            if (drCOMPANY["COMshtName"] != DBNull.Value)
                            {
                                txtShortName.Text = drCOMPANY["COMshtName"].ToString();
                            }

                            if (drCOMPANY["COMname"] != DBNull.Value)
                            {
                                txtName.Text = drCOMPANY["COMname"].ToString();
                            }

                            if (drCOMPANY["COMaddress"] != DBNull.Value)
                            {
                                txtAddress.Text = drCOMPANY["COMaddress"].ToString();
                            }

                            if (drCOMPANY["COMzip"] != DBNull.Value)
                            {
                                txtZipCode.Text = drCOMPANY["COMzip"].ToString();
                            }

                            if (drCOMPANY["COMcountry"] != DBNull.Value)
                            {
                                cbbCountry.SelectedValue = drCOMPANY["COMcountry"].ToString();
                            }

                            if (drCOMPANY["COMtax"] != DBNull.Value)
                            {
                                txtTaxId.Text = drCOMPANY["COMtax"].ToString();
                            }

                            if (drCOMPANY["COM1TimeTxn"] != DBNull.Value)
                            {
                                // Converts the stored flag column to bool; a null column leaves
                                // the box unchecked from the reset above.
                                chk1TimeTxn.Checked = Convert.ToBoolean(drCOMPANY["COM1TimeTxn"]);
                            }

                            if (drCOMPANY["COMaccLevel"] != DBNull.Value)
                            {
                                chkAccLevel.Checked = Convert.ToBoolean(drCOMPANY["COMaccLevel"]);
                            }

                            if (drCOMPANY["COMlockTxn"] != DBNull.Value)
                            {
                                chkLockTxnPay.Checked = Convert.ToBoolean(drCOMPANY["COMlockTxn"]);
                            }

                            if (drCOMPANY["COMlogo"] != DBNull.Value)
                            {
                                Image bmpPhoto = null;
                                byte[] MyData = new byte[0];
                                MyData = (byte[])drCOMPANY["COMlogo"];

                                int UpperBound = MyData.GetUpperBound(0);

                                // ** Open Stream **/
                                // The stream is left open, because the image reads from it for as
                                // long as it is used.
                                var ms = new MemoryStream(MyData);
                                // If the stored bytes are not a decodable image, the error is
                                // ignored: the picture stays empty and rawDataPhoto stays an empty
                                // array.
                                try
                                {
                                    bmpPhoto = Image.FromStream(ms);
                                    picComLogo.Image = bmpPhoto;
                                    rawDataPhoto = MyData;

                                }
                                catch (Exception exp1)
                                {
                                }

                            }

                        }

                        break;
                }
            }

            catch (Exception exp)
            {
                // Any failure while loading, such as a non-numeric Key1, is only reported. The
                // form still opens with whatever was filled in so far.
                MessageBox.Show(
                    exp.Message,
                    "Error on " + this.Text,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error
                );
            }
        }


        /// <summary>
        /// Collects every field, saves according to _Action, and closes the form only if the save
        /// did not throw.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            Int64 CompNo = Convert.ToInt64(Key1);

            string vcCode = txtComCode.Text;
            string vcShort = txtShortName.Text;
            string vcName = txtName.Text;
            string vcAddress = txtAddress.Text;
            string vcZipCode = txtZipCode.Text;
            // SelectedValue is null when no country is selected, which is stored as an empty
            // string.
            string vcCountry = cbbCountry.SelectedValue != null ? cbbCountry.SelectedValue.ToString() : "";
            string vcTexId = txtTaxId.Text;


            bool flag1time = chk1TimeTxn.Checked;
            bool flagaccLevel = chkAccLevel.Checked;
            bool flaglocktexn = chkLockTxnPay.Checked;


            // The local time is passed to both Insert and the update as the modification time.
            DateTime dtModify = System.DateTime.Now;

            try
            {
                switch (_Action)
                {
                    case "ADD":
                        cblCOMPANY.Insert(vcCode, vcShort, vcName, vcAddress, vcZipCode, vcCountry
                            , vcTexId, flag1time, flagaccLevel, flaglocktexn, rawDataPhoto, dtModify);

                        Status = true;

                        break;

                    case "EDIT":
                        cblCOMPANY.TransUpdateByIxComno(vcCode, vcShort, vcName, vcAddress, vcZipCode, vcCountry
                            , vcTexId, flag1time, flagaccLevel, flaglocktexn, rawDataPhoto, dtModify, Convert.ToInt64(Key1), Key2);

                        Status = true;
                        break;

                }

                // Reached only when the save succeeded. After an exception the dialog stays open
                // so the user can correct the input and retry.
                this.Close();


            }

            catch (Exception exp)
            {
                MessageBox.Show(
                    exp.Message,
                    "Error on " + this.Text,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error
                );
            }

            finally
            {
                // This runs after a successful save and after a failed one alike. Editing the
                // company whose number equals frmMain.CompanyNo always shows the notice and sets
                // Teminate.
                if ((_Action == "EDIT") && (frmMain.CompanyNo == CompNo))
                {
                    MessageBox.Show(
                            "Progarm will do teminate ",
                            this.Text,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Information
                        );

                    Teminate = true;

                }
            }
        }

        /// <summary>
        /// Closes without saving; Status keeps its value.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Reads the chosen file fully into a byte array, then decodes it separately from the path.
        /// Only if decoding succeeds are the picture and rawDataPhoto updated.
        /// </summary>
        private void btnLogo_Click(object sender, EventArgs e)
        {
            Image myImage = null;
            string bmpFileName = null;

            OpenFileDialog ofdOpenFile = new OpenFileDialog();

            // The third filter, "All Files", lets any file be chosen; non-images are rejected by
            // the decode step below.
            ofdOpenFile.Filter = "Jpeg Files (*.jpg)|*.jpg|Bitmap files (*.bmp)|*.bmp|All Files|*.*";

             string ff = ofdOpenFile.Filter;
            ofdOpenFile.Title = "Open a Bitmap File";


            if (ofdOpenFile.ShowDialog() == DialogResult.OK)
            {
                //** Get file name
                bmpFileName = ofdOpenFile.FileName;



                //** Open Stream **/
                var FS = new FileStream(bmpFileName, FileMode.OpenOrCreate, FileAccess.Read);

                //** Data **/
                System.Byte[] data = new byte[FS.Length];


                //** Read image to data **/
                FS.Read(data, 0, System.Convert.ToInt32(FS.Length));

                //** Close **/
                FS.Close();
                // The read stream is closed before decoding, and the bytes already read are what
                // will be saved.
                FS = null;


                // Throws if the chosen file is not an image. The error is shown in a message box,
                // and in that case rawDataPhoto keeps its previous value.
                try
                {
                    myImage = Image.FromFile(bmpFileName);
                    picComLogo.Image = myImage;

                    //** Save picture raw data
                    rawDataPhoto = data;
                }
                catch (Exception exp)
                {
                    MessageBox.Show(
                        exp.Message,
                        "Error on " + this.Text,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error
                    );
                }
            }



        }

        /// <summary>
        /// Clearing both the picture and the bytes means the next save stores an empty logo.
        /// </summary>
        private void picComLogo_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            Image myImage = null;
            byte[] data = new byte[0];
            picComLogo.Image = myImage;
            rawDataPhoto = data;
        }

        /// <summary>
        /// Disposes the designer component container before the base form's cleanup.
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
        /// Builds and lays out the controls and wires the Click, MouseDoubleClick and Load
        /// handlers, so the constructor must call it before using cbbCountry. The MaxLength values
        /// cap input at 12 characters for the code, 20 for the short name, 13 for the tax ID, 6 for
        /// the zip code and 255 for the name and address.
        /// </summary>
        private void InitializeComponent()
        {
            this.cbbCountry = new System.Windows.Forms.ComboBox();
            this.lblCountry = new System.Windows.Forms.Label();
            this.btnLogo = new System.Windows.Forms.Button();
            this.picComLogo = new System.Windows.Forms.PictureBox();
            this.txtTaxId = new System.Windows.Forms.TextBox();
            this.lblTaxId = new System.Windows.Forms.Label();
            this.lblShortName = new System.Windows.Forms.Label();
            this.txtShortName = new System.Windows.Forms.TextBox();
            this.lblComCode = new System.Windows.Forms.Label();
            this.txtComCode = new System.Windows.Forms.TextBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.grbDesc = new System.Windows.Forms.GroupBox();
            this.txtZipCode = new System.Windows.Forms.TextBox();
            this.lblZipCode = new System.Windows.Forms.Label();
            this.txtAddress = new System.Windows.Forms.TextBox();
            this.lblAddress = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.lblName = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.chkAccLevel = new System.Windows.Forms.CheckBox();
            this.chk1TimeTxn = new System.Windows.Forms.CheckBox();
            this.chkLockTxnPay = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.picComLogo)).BeginInit();
            this.grbDesc.SuspendLayout();
            this.SuspendLayout();
            // 
            // cbbCountry
            // 
            this.cbbCountry.FormattingEnabled = true;
            this.cbbCountry.Location = new System.Drawing.Point(90, 97);
            this.cbbCountry.Name = "cbbCountry";
            this.cbbCountry.Size = new System.Drawing.Size(207, 21);
            this.cbbCountry.TabIndex = 11;
            // 
            // lblCountry
            // 
            this.lblCountry.Location = new System.Drawing.Point(33, 100);
            this.lblCountry.Name = "lblCountry";
            this.lblCountry.Size = new System.Drawing.Size(52, 13);
            this.lblCountry.TabIndex = 57;
            this.lblCountry.Text = "Country : ";
            this.lblCountry.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnLogo
            // 
            this.btnLogo.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.btnLogo.Location = new System.Drawing.Point(259, 12);
            this.btnLogo.Name = "btnLogo";
            this.btnLogo.Size = new System.Drawing.Size(44, 40);
            this.btnLogo.TabIndex = 4;
            this.btnLogo.Text = "Logo";
            this.btnLogo.UseVisualStyleBackColor = false;
            this.btnLogo.Click += new System.EventHandler(this.btnLogo_Click);
            // 
            // picComLogo
            // 
            this.picComLogo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.picComLogo.BackColor = System.Drawing.SystemColors.ControlLight;
            this.picComLogo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picComLogo.Location = new System.Drawing.Point(305, 12);
            this.picComLogo.Name = "picComLogo";
            this.picComLogo.Size = new System.Drawing.Size(224, 173);
            this.picComLogo.TabIndex = 84;
            this.picComLogo.TabStop = false;
            this.picComLogo.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.picComLogo_MouseDoubleClick);
            // 
            // txtTaxId
            // 
            this.txtTaxId.Location = new System.Drawing.Point(108, 66);
            this.txtTaxId.MaxLength = 13;
            this.txtTaxId.Name = "txtTaxId";
            this.txtTaxId.Size = new System.Drawing.Size(145, 20);
            this.txtTaxId.TabIndex = 3;
            // 
            // lblTaxId
            // 
            this.lblTaxId.Location = new System.Drawing.Point(49, 69);
            this.lblTaxId.Name = "lblTaxId";
            this.lblTaxId.Size = new System.Drawing.Size(51, 13);
            this.lblTaxId.TabIndex = 75;
            this.lblTaxId.Text = "TAX ID : ";
            this.lblTaxId.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblShortName
            // 
            this.lblShortName.Location = new System.Drawing.Point(29, 43);
            this.lblShortName.Name = "lblShortName";
            this.lblShortName.Size = new System.Drawing.Size(72, 13);
            this.lblShortName.TabIndex = 73;
            this.lblShortName.Text = "Short Name : ";
            this.lblShortName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtShortName
            // 
            this.txtShortName.Location = new System.Drawing.Point(108, 40);
            this.txtShortName.MaxLength = 20;
            this.txtShortName.Name = "txtShortName";
            this.txtShortName.Size = new System.Drawing.Size(145, 20);
            this.txtShortName.TabIndex = 2;
            // 
            // lblComCode
            // 
            this.lblComCode.Location = new System.Drawing.Point(13, 17);
            this.lblComCode.Name = "lblComCode";
            this.lblComCode.Size = new System.Drawing.Size(88, 13);
            this.lblComCode.TabIndex = 71;
            this.lblComCode.Text = "Corporate ID : ";
            this.lblComCode.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtComCode
            // 
            this.txtComCode.Location = new System.Drawing.Point(108, 14);
            this.txtComCode.MaxLength = 12;
            this.txtComCode.Name = "txtComCode";
            this.txtComCode.Size = new System.Drawing.Size(145, 20);
            this.txtComCode.TabIndex = 1;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(293, 337);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // grbDesc
            // 
            this.grbDesc.Controls.Add(this.cbbCountry);
            this.grbDesc.Controls.Add(this.lblCountry);
            this.grbDesc.Controls.Add(this.txtZipCode);
            this.grbDesc.Controls.Add(this.lblZipCode);
            this.grbDesc.Controls.Add(this.txtAddress);
            this.grbDesc.Controls.Add(this.lblAddress);
            this.grbDesc.Controls.Add(this.txtName);
            this.grbDesc.Controls.Add(this.lblName);
            this.grbDesc.Location = new System.Drawing.Point(16, 187);
            this.grbDesc.Name = "grbDesc";
            this.grbDesc.Size = new System.Drawing.Size(513, 133);
            this.grbDesc.TabIndex = 67;
            this.grbDesc.TabStop = false;
            this.grbDesc.Text = "Company Description";
            // 
            // txtZipCode
            // 
            this.txtZipCode.Location = new System.Drawing.Point(90, 71);
            this.txtZipCode.MaxLength = 6;
            this.txtZipCode.Name = "txtZipCode";
            this.txtZipCode.Size = new System.Drawing.Size(72, 20);
            this.txtZipCode.TabIndex = 10;
            // 
            // lblZipCode
            // 
            this.lblZipCode.Location = new System.Drawing.Point(25, 74);
            this.lblZipCode.Name = "lblZipCode";
            this.lblZipCode.Size = new System.Drawing.Size(59, 13);
            this.lblZipCode.TabIndex = 50;
            this.lblZipCode.Text = "Zip Code : ";
            this.lblZipCode.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtAddress
            // 
            this.txtAddress.Location = new System.Drawing.Point(90, 45);
            this.txtAddress.MaxLength = 255;
            this.txtAddress.Name = "txtAddress";
            this.txtAddress.Size = new System.Drawing.Size(413, 20);
            this.txtAddress.TabIndex = 9;
            // 
            // lblAddress
            // 
            this.lblAddress.Location = new System.Drawing.Point(23, 48);
            this.lblAddress.Name = "lblAddress";
            this.lblAddress.Size = new System.Drawing.Size(62, 13);
            this.lblAddress.TabIndex = 48;
            this.lblAddress.Text = "Address : ";
            this.lblAddress.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(90, 19);
            this.txtName.MaxLength = 255;
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(413, 20);
            this.txtName.TabIndex = 8;
            // 
            // lblName
            // 
            this.lblName.Location = new System.Drawing.Point(16, 22);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(68, 13);
            this.lblName.TabIndex = 8;
            this.lblName.Text = "Name : ";
            this.lblName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(178, 337);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 12;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // chkAccLevel
            // 
            this.chkAccLevel.AutoSize = true;
            this.chkAccLevel.Location = new System.Drawing.Point(52, 105);
            this.chkAccLevel.Name = "chkAccLevel";
            this.chkAccLevel.Size = new System.Drawing.Size(147, 17);
            this.chkAccLevel.TabIndex = 5;
            this.chkAccLevel.Text = "Account Level for Vendor";
            this.chkAccLevel.UseVisualStyleBackColor = true;
            // 
            // chk1TimeTxn
            // 
            this.chk1TimeTxn.AutoSize = true;
            this.chk1TimeTxn.Location = new System.Drawing.Point(52, 128);
            this.chk1TimeTxn.Name = "chk1TimeTxn";
            this.chk1TimeTxn.Size = new System.Drawing.Size(181, 17);
            this.chk1TimeTxn.TabIndex = 6;
            this.chk1TimeTxn.Text = "Allow Payment One Time Vendor";
            this.chk1TimeTxn.UseVisualStyleBackColor = true;
            // 
            // chkLockTxnPay
            // 
            this.chkLockTxnPay.AutoSize = true;
            this.chkLockTxnPay.Location = new System.Drawing.Point(52, 151);
            this.chkLockTxnPay.Name = "chkLockTxnPay";
            this.chkLockTxnPay.Size = new System.Drawing.Size(229, 17);
            this.chkLockTxnPay.TabIndex = 7;
            this.chkLockTxnPay.Text = "Lock All Payment Txn.  (IMPORT File Only)";
            this.chkLockTxnPay.UseVisualStyleBackColor = true;
            // 
            // frmCompany
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(542, 374);
            this.Controls.Add(this.chkLockTxnPay);
            this.Controls.Add(this.chkAccLevel);
            this.Controls.Add(this.chk1TimeTxn);
            this.Controls.Add(this.btnLogo);
            this.Controls.Add(this.picComLogo);
            this.Controls.Add(this.txtTaxId);
            this.Controls.Add(this.lblTaxId);
            this.Controls.Add(this.lblShortName);
            this.Controls.Add(this.txtShortName);
            this.Controls.Add(this.lblComCode);
            this.Controls.Add(this.txtComCode);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.grbDesc);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCompany";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Corporate";
            this.Load += new System.EventHandler(this.frmCompany_Load);
            ((System.ComponentModel.ISupportInitialize)(this.picComLogo)).EndInit();
            this.grbDesc.ResumeLayout(false);
            this.grbDesc.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
     
    }
}
