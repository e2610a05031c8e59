/*
 * A dialog for adding or editing one product code record. The caller sets Action to "ADD" or
 * "EDIT" before the form loads, and sets Key when editing. On Load the dialog clears every field,
 * and for EDIT it fills them from the first row that SelectByPk returns. OK sends the fields to
 * Insert or UpdateByPk, sets Status to true and closes the form. Cancel closes the form without
 * touching Status, so the caller can read Status afterwards to see whether a write succeeded.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;

namespace EldaNex
{
	/// <summary>
	/// Dialog for adding and editing product codes.
	/// </summary>
	public class frmMasterProduct : System.Windows.Forms.Form
	{
		/// <summary>
		/// Stays false unless Insert or UpdateByPk returns without throwing. An unrecognised Action
		/// closes on OK with Status still false.
		/// </summary>
		public bool Status = false;
        private CultureInfo culture = new CultureInfo("en-US");
        private DataSet dsSource = new DataSet("DataSetName");
        S1.Business.blPRODUCTSCODE cblPRODUCTSCODE = new S1.Business.blPRODUCTSCODE();
        /// <summary>
        /// Identifies the record being edited. It is passed to SelectByPk and as the last argument
        /// of UpdateByPk, so the code typed in txtProductCode can differ from it.
        /// </summary>
        private string _Key;
		/// <summary>
		/// Matched case-sensitively against "ADD" and "EDIT". Any other value, including null,
		/// falls to default: Load shows blank fields and OK only closes the form.
		/// </summary>
		private string _Action;
        private string _MasterName;
        private DataRow drPRODUCTSCODE;
        private DataTable dtPRODUCTSCODE = new DataTable();

        private System.Windows.Forms.GroupBox grbDesc;
		private System.Windows.Forms.CheckBox chkProductOtherLORVIRA;
		private System.Windows.Forms.CheckBox chkProductSameLORVIRA;

		private System.Windows.Forms.Label lblProductType;
		private System.Windows.Forms.TextBox txtProductCode;
		private System.Windows.Forms.Label lblProductCode;
		private System.Windows.Forms.TextBox txtProductDetail;
		private System.Windows.Forms.Label lblProductDetail;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.TextBox txtProductType;


		public string Key
		{
			set
			{
				_Key = value;
			}
			get { return _Key; }
		}
		public string Action
		{
			set
			{
				_Action = value;
			}
			get { return _Action; }
		}
        public string MasterName
        {
            set
            {
                _MasterName = value;
            }
            get { return _MasterName; }
        }

		private System.ComponentModel.IContainer components;

		public frmMasterProduct()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		private void frmMasterProduct_Load(object sender, System.EventArgs e)
		{
			try
			{
                // Clearing happens first so that an EDIT whose key matches no row still shows a
                // blank form.
                txtProductCode.Text = "";
                txtProductDetail.Text = "";
                txtProductType.Text = "";
                chkProductSameLORVIRA.Checked = false;
                chkProductOtherLORVIRA.Checked = false;

				switch (_Action)
				{
					case "ADD":
						break;
					case "EDIT":
                        dtPRODUCTSCODE = cblPRODUCTSCODE.SelectByPk(this.Key);
                        // If no row comes back there is no message and the fields stay blank. OK
                        // would still call UpdateByPk with this Key.
                        if (dtPRODUCTSCODE.Rows.Count > 0)
                        {
                            drPRODUCTSCODE = dtPRODUCTSCODE.Rows[0];
                            // A DBNull column leaves its control at the cleared value set above.
                            if (drPRODUCTSCODE["ProductCode"] != System.DBNull.Value)
                            {
                                this.txtProductCode.Text = drPRODUCTSCODE["ProductCode"].ToString();
                            }
                            if (drPRODUCTSCODE["ProductDetail"] != System.DBNull.Value)
                            {
                                this.txtProductDetail.Text = drPRODUCTSCODE["ProductDetail"].ToString();
                            }
                            if (drPRODUCTSCODE["ProductType"] != System.DBNull.Value)
                            {
                                this.txtProductType.Text = drPRODUCTSCODE["ProductType"].ToString();
                            }
                            // The ProductSameSCB column drives the "Same" checkbox and
                            // ProductOtherSCB drives the "Others" one. Convert.ToBoolean treats a
                            // nonzero number as true.
                            if (drPRODUCTSCODE["ProductSameSCB"] != System.DBNull.Value)
                            {
                                this.chkProductSameLORVIRA.Checked = System.Convert.ToBoolean(drPRODUCTSCODE["ProductSameSCB"]);
                            }
                            if (drPRODUCTSCODE["ProductOtherSCB"] != System.DBNull.Value)
                            {
                                this.chkProductOtherLORVIRA.Checked = System.Convert.ToBoolean(drPRODUCTSCODE["ProductOtherSCB"]);
                            }
                        }
						break;
					default:
						break;
				}
			}
			catch (Exception exc)
			{
				// After an error the form stays open, keeping any fields filled before the
				// failure.
				MessageBox.Show(exc.Message, "Error on " + this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			try
			{
				switch (_Action)
				{
					case "ADD":
                        // The argument order is code, detail, type, same flag, other flag.
                        cblPRODUCTSCODE.Insert(this.txtProductCode.Text,
                                            this.txtProductDetail.Text,
                                            this.txtProductType.Text,
                                            this.chkProductSameLORVIRA.Checked,
                                            this.chkProductOtherLORVIRA.Checked);
                        Status = true;
						break;
					case "EDIT":
                        // Key goes last and selects the row to update, while the first five
                        // arguments are the new values.
                        cblPRODUCTSCODE.UpdateByPk(this.txtProductCode.Text,
                                            this.txtProductDetail.Text,
                                            this.txtProductType.Text,
                                            this.chkProductSameLORVIRA.Checked,
                                            this.chkProductOtherLORVIRA.Checked,
                                            this.Key);
                        Status = true;
						break;
					default:
						break;
				}

				// This is reached only when no exception was thrown, so a failed write leaves the
				// dialog open for the user to retry.
				Close();
			}
			catch (Exception exc)
			{
				MessageBox.Show(exc.Message, "Error on " + this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// Closes the form without setting Status, so the caller sees false.
			Close();
		}

		/// <summary>
		/// Also disposes the designer's components container when one was created.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.grbDesc = new System.Windows.Forms.GroupBox();
            this.chkProductOtherLORVIRA = new System.Windows.Forms.CheckBox();
            this.chkProductSameLORVIRA = new System.Windows.Forms.CheckBox();
            this.lblProductType = new System.Windows.Forms.Label();
            this.txtProductCode = new System.Windows.Forms.TextBox();
            this.lblProductCode = new System.Windows.Forms.Label();
            this.txtProductDetail = new System.Windows.Forms.TextBox();
            this.lblProductDetail = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.txtProductType = new System.Windows.Forms.TextBox();
            this.grbDesc.SuspendLayout();
            this.SuspendLayout();
            // 
            // grbDesc
            // 
            this.grbDesc.Controls.Add(this.txtProductType);
            this.grbDesc.Controls.Add(this.chkProductOtherLORVIRA);
            this.grbDesc.Controls.Add(this.chkProductSameLORVIRA);
            this.grbDesc.Controls.Add(this.lblProductType);
            this.grbDesc.Controls.Add(this.txtProductCode);
            this.grbDesc.Controls.Add(this.lblProductCode);
            this.grbDesc.Controls.Add(this.txtProductDetail);
            this.grbDesc.Controls.Add(this.lblProductDetail);
            this.grbDesc.Location = new System.Drawing.Point(12, 19);
            this.grbDesc.Name = "grbDesc";
            this.grbDesc.Size = new System.Drawing.Size(513, 157);
            this.grbDesc.TabIndex = 36;
            this.grbDesc.TabStop = false;
            this.grbDesc.Text = "Description";
            // 
            // chkProductOtherLORVIRA
            // 
            this.chkProductOtherLORVIRA.AutoSize = true;
            this.chkProductOtherLORVIRA.Location = new System.Drawing.Point(106, 126);
            this.chkProductOtherLORVIRA.Name = "chkProductOtherLORVIRA";
            this.chkProductOtherLORVIRA.Size = new System.Drawing.Size(85, 17);
            this.chkProductOtherLORVIRA.TabIndex = 5;
            this.chkProductOtherLORVIRA.Text = "Others Bank";
            this.chkProductOtherLORVIRA.UseVisualStyleBackColor = true;
            // 
            // chkProductSameLORVIRA
            // 
            this.chkProductSameLORVIRA.AutoSize = true;
            this.chkProductSameLORVIRA.Location = new System.Drawing.Point(106, 103);
            this.chkProductSameLORVIRA.Name = "chkProductSameLORVIRA";
            this.chkProductSameLORVIRA.Size = new System.Drawing.Size(77, 17);
            this.chkProductSameLORVIRA.TabIndex = 4;
            this.chkProductSameLORVIRA.Text = "Same LORVIRA";
            this.chkProductSameLORVIRA.UseVisualStyleBackColor = true;
            // 
            // lblProductType
            // 
            this.lblProductType.Location = new System.Drawing.Point(14, 80);
            this.lblProductType.Name = "lblProductType";
            this.lblProductType.Size = new System.Drawing.Size(86, 13);
            this.lblProductType.TabIndex = 14;
            this.lblProductType.Text = "Type : ";
            this.lblProductType.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtProductCode
            // 
            this.txtProductCode.Location = new System.Drawing.Point(106, 25);
            this.txtProductCode.MaxLength = 3;
            this.txtProductCode.Name = "txtProductCode";
            this.txtProductCode.Size = new System.Drawing.Size(126, 20);
            this.txtProductCode.TabIndex = 1;
            this.txtProductCode.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtProductCode_KeyPress);
            // 
            // lblProductCode
            // 
            this.lblProductCode.Location = new System.Drawing.Point(14, 28);
            this.lblProductCode.Name = "lblProductCode";
            this.lblProductCode.Size = new System.Drawing.Size(86, 13);
            this.lblProductCode.TabIndex = 12;
            this.lblProductCode.Text = "Product Code : ";
            this.lblProductCode.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtProductDetail
            // 
            this.txtProductDetail.Location = new System.Drawing.Point(106, 51);
            this.txtProductDetail.MaxLength = 50;
            this.txtProductDetail.Name = "txtProductDetail";
            this.txtProductDetail.Size = new System.Drawing.Size(397, 20);
            this.txtProductDetail.TabIndex = 2;
            // 
            // lblProductDetail
            // 
            this.lblProductDetail.Location = new System.Drawing.Point(16, 54);
            this.lblProductDetail.Name = "lblProductDetail";
            this.lblProductDetail.Size = new System.Drawing.Size(84, 13);
            this.lblProductDetail.TabIndex = 8;
            this.lblProductDetail.Text = "Detail : ";
            this.lblProductDetail.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(287, 194);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(172, 194);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 6;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // txtProductType
            // 
            this.txtProductType.Location = new System.Drawing.Point(106, 77);
            this.txtProductType.MaxLength = 5;
            this.txtProductType.Name = "txtProductType";
            this.txtProductType.Size = new System.Drawing.Size(126, 20);
            this.txtProductType.TabIndex = 3;
            // 
            // frmMasterProduct
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(537, 229);
            this.Controls.Add(this.grbDesc);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmMasterProduct";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Products";
            this.Load += new System.EventHandler(this.frmMasterProduct_Load);
            this.grbDesc.ResumeLayout(false);
            this.grbDesc.PerformLayout();
            this.ResumeLayout(false);

        }
		#endregion

        /// <summary>
        /// Filters keystrokes for the product code box, which MaxLength limits to 3 characters.
        /// Backspace (8), '.' (46), uppercase A-Z and digits are allowed. Lowercase is rejected
        /// rather than converted: 'a' (97) matches no range and is blocked, while 'A' (65) is
        /// accepted.
        /// </summary>
        private void txtProductCode_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 08 || e.KeyChar == 46) // backspace || .
            { e.Handled = false; return; }

            if (e.KeyChar >= 65 && e.KeyChar <= 90) // A-Z
            { e.Handled = false; return; }

            if (e.KeyChar >= 48 && e.KeyChar <= 57) // 0-9
            { e.Handled = false; return; }

            // Enter returns without setting Handled, so it keeps its default of false and is not
            // suppressed.
            if (e.KeyChar == '\r') //return/enter
            { return; }

            e.Handled = true; // ignore all other input
        }
	}
}
