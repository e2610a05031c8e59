/*
 * Modal dialog that adds or edits one pickup-location record through the blPickupLocation business
 * object. The caller sets Action ("ADD" or "EDIT") and Key before showing it. Load fills the boxes
 * on "EDIT" from the first row SelectByPk returns, and OK sends the five box values to Insert or
 * UpdateByPk, sets Status and closes. KeyPress handlers limit the code and clearing-house boxes to
 * uppercase letters, digits and '.', and the payment-type box to letters, which it uppercases as
 * typed.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Globalization;

namespace EldaNex
{
	/// <summary>
	/// Summary description for frmMasterLocation.
	/// </summary>
	public class frmMasterLocation : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.GroupBox grbDesc;
		private System.Windows.Forms.TextBox txtClearingHouse;
		private System.Windows.Forms.Label lblClearingHouse;
		private System.Windows.Forms.TextBox txtDescTh;
		private System.Windows.Forms.Label lblDescTh;
		private System.Windows.Forms.TextBox txtCode;
		private System.Windows.Forms.Label lblCode;
		private System.Windows.Forms.TextBox txtDescEn;
		private System.Windows.Forms.Label lblDescEn;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.TextBox txtPayType;
		private System.Windows.Forms.Label lblPayType;
		// <--Common-->
		public bool Status = false;
		private string _Key;
		/// <summary>
		/// Read by Load for SelectByPk and passed by OK as the last UpdateByPk argument, so it must
		/// be set before the form is shown.
		/// </summary>
		public string Key
		{
			get { return _Key; }
			set { _Key = value; }
		}
		
		private string _Action;
		/// <summary>
		/// Compared case-sensitively with "ADD" and "EDIT"; any other value makes Load only clear
		/// boxes and OK close without saving, leaving Status false.
		/// </summary>
		public string Action
		{
			get { return _Action; }
			set { _Action = value; }
		}
		
		private string _MasterName;
		public string MasterName
		{
			get { return _MasterName; }
			set { _MasterName = value; }
		}
		
		CultureInfo culture = new CultureInfo ("en-US");
		DataSet dsSource = new DataSet("DataSetName");
		S1.Business.blPickupLocation cblLOCATIONS = new S1.Business.blPickupLocation();
		
		DataTable dtLOCATIONS = new DataTable();
		DataRow drLOCATIONS;
		
		public frmMasterLocation()
		{
			InitializeComponent();
		}

		private void frmMasterLocation_Load(object sender, System.EventArgs e)
		{
			try
			{
				txtCode.Text = "";
				txtDescEn.Text = "";
				txtDescTh.Text = "";
				// txtPayType is not in this list, so it keeps whatever text it already holds; on
				// "EDIT" it is filled from ProductType below.
				txtClearingHouse.Text = "";

				switch (Action)
				{
					case  "ADD" : 
						break;
					case "EDIT" : 
						dtLOCATIONS = cblLOCATIONS.SelectByPk(Key);
						if (dtLOCATIONS.Rows.Count > 0)
						{
							drLOCATIONS = dtLOCATIONS.Rows[0];
							
							if (drLOCATIONS["Code"] != DBNull.Value) 
							{
								txtCode.Text = drLOCATIONS["Code"].ToString();
							}
							if (drLOCATIONS["DescEn"] != DBNull.Value) 
							{
								txtDescEn.Text = drLOCATIONS["DescEn"].ToString();
							}
							if (drLOCATIONS["DescTh"] != DBNull.Value) 
							{
								txtDescTh.Text = drLOCATIONS["DescTh"].ToString();
							}
							if (drLOCATIONS["ClearingHouse"] != DBNull.Value) 
							{
								txtClearingHouse.Text = drLOCATIONS["ClearingHouse"].ToString();
							}

							// The ProductType column feeds the payment-type box, and OK sends that
							// box's text back as the PayType argument.
							if (drLOCATIONS["ProductType"] != DBNull.Value) 
							{
								txtPayType.Text = drLOCATIONS["ProductType"].ToString();
							}
						}
						break;
				} 
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "Error on " + this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			try
			{
				string Code = txtCode.Text;
				string DescEn = txtDescEn.Text;
				string DescTh = txtDescTh.Text;
				string ClearingHouse = txtClearingHouse.Text;
				string PayType = txtPayType.Text;
				
				switch (Action)
				{
					case  "ADD" : 
						cblLOCATIONS.Insert(Code, DescEn, DescTh, ClearingHouse, PayType);
						// Reached only if Insert returns without throwing. On an exception the
						// catch shows the message, the dialog stays open and Status is unchanged.
						Status = true;
						break;
					case "EDIT" : 
						// Key is passed separately from the edited Code, as the final argument.
						cblLOCATIONS.UpdateByPk(Code, DescEn, DescTh, ClearingHouse, PayType, Key);
						Status = true;
						break;
				} 
				Close();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "Error on " + this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Backspace (8), '.' (46), 'A'–'Z' (65–90) and '0'–'9' (48–57) pass. Enter (13) returns
		/// with Handled left false. Lowercase letters and all other keys are swallowed.
		/// </summary>
		private void txtCode_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (e.KeyChar == 8 || e.KeyChar == 46) {e.Handled = false; return;}
			if (e.KeyChar >= 65 && e.KeyChar <= 90) {e.Handled = false; return;}
			if (e.KeyChar >= 48 && e.KeyChar <= 57) {e.Handled = false; return;} 			if (e.KeyChar == 13) return;
			e.Handled = true;
		}

		/// <summary>
		/// Same filter as txtCode_KeyPress, applied to the 20-character clearing-house box.
		/// </summary>
		private void txtClearingHouse_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (e.KeyChar == 8 || e.KeyChar == 46) {e.Handled = false; return;}
			if (e.KeyChar >= 65 && e.KeyChar <= 90) {e.Handled = false; return;}
			if (e.KeyChar >= 48 && e.KeyChar <= 57) {e.Handled = false; return;} 			if (e.KeyChar == 13) return;
			e.Handled = true;
		}

		private void txtPayType_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Uppercasing first lets lowercase letters pass the 65–90 test. For example, 'b' (98)
			// becomes 'B' (66), is accepted, and KeyChar is rewritten so 'B' is what appears.
			// Digits are swallowed here, unlike in the other two boxes.
			Char chTempYN = Char.ToUpper(e.KeyChar);
			if (e.KeyChar == 8 || e.KeyChar == 46) {e.Handled = false; return;}
			if (chTempYN >= 65 && chTempYN <= 90) {e.KeyChar = Char.ToUpper(e.KeyChar);  e.Handled = false; return;}
			if (e.KeyChar == 13) return;
			e.Handled = true;
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.grbDesc = new System.Windows.Forms.GroupBox();
			this.txtClearingHouse = new System.Windows.Forms.TextBox();
			this.lblClearingHouse = new System.Windows.Forms.Label();
			this.txtDescTh = new System.Windows.Forms.TextBox();
			this.lblDescTh = new System.Windows.Forms.Label();
			this.txtCode = new System.Windows.Forms.TextBox();
			this.lblCode = new System.Windows.Forms.Label();
			this.txtDescEn = new System.Windows.Forms.TextBox();
			this.lblDescEn = new System.Windows.Forms.Label();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.txtPayType = new System.Windows.Forms.TextBox();
			this.lblPayType = new System.Windows.Forms.Label();
			this.grbDesc.SuspendLayout();
			this.SuspendLayout();
			// 
			// grbDesc
			// 
			this.grbDesc.Controls.Add(this.txtPayType);
			this.grbDesc.Controls.Add(this.lblPayType);
			this.grbDesc.Controls.Add(this.txtClearingHouse);
			this.grbDesc.Controls.Add(this.lblClearingHouse);
			this.grbDesc.Controls.Add(this.txtDescTh);
			this.grbDesc.Controls.Add(this.lblDescTh);
			this.grbDesc.Controls.Add(this.txtCode);
			this.grbDesc.Controls.Add(this.lblCode);
			this.grbDesc.Controls.Add(this.txtDescEn);
			this.grbDesc.Controls.Add(this.lblDescEn);
			this.grbDesc.Location = new System.Drawing.Point(12, 15);
			this.grbDesc.Name = "grbDesc";
			this.grbDesc.Size = new System.Drawing.Size(513, 140);
			this.grbDesc.TabIndex = 39;
			this.grbDesc.TabStop = false;
			this.grbDesc.Text = "Description";
			// 
			// txtClearingHouse
			// 
			this.txtClearingHouse.Location = new System.Drawing.Point(106, 103);
			this.txtClearingHouse.MaxLength = 20;
			this.txtClearingHouse.Name = "txtClearingHouse";
			this.txtClearingHouse.Size = new System.Drawing.Size(126, 20);
			this.txtClearingHouse.TabIndex = 4;
			this.txtClearingHouse.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtClearingHouse_KeyPress);
			// 
			// lblClearingHouse
			// 
			this.lblClearingHouse.Location = new System.Drawing.Point(14, 106);
			this.lblClearingHouse.Name = "lblClearingHouse";
			this.lblClearingHouse.Size = new System.Drawing.Size(86, 13);
			this.lblClearingHouse.TabIndex = 86;
			this.lblClearingHouse.Text = "Clearing House : ";
			this.lblClearingHouse.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtDescTh
			// 
			this.txtDescTh.Location = new System.Drawing.Point(106, 77);
			this.txtDescTh.MaxLength = 50;
			this.txtDescTh.Name = "txtDescTh";
			this.txtDescTh.Size = new System.Drawing.Size(397, 20);
			this.txtDescTh.TabIndex = 3;
			// 
			// lblDescTh
			// 
			this.lblDescTh.Location = new System.Drawing.Point(14, 80);
			this.lblDescTh.Name = "lblDescTh";
			this.lblDescTh.Size = new System.Drawing.Size(86, 13);
			this.lblDescTh.TabIndex = 14;
			this.lblDescTh.Text = "Desc. TH : ";
			this.lblDescTh.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtCode
			// 
			this.txtCode.Location = new System.Drawing.Point(106, 25);
			this.txtCode.MaxLength = 4;
			this.txtCode.Name = "txtCode";
			this.txtCode.Size = new System.Drawing.Size(126, 20);
			this.txtCode.TabIndex = 1;
			this.txtCode.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCode_KeyPress);
			// 
			// lblCode
			// 
			this.lblCode.Location = new System.Drawing.Point(14, 28);
			this.lblCode.Name = "lblCode";
			this.lblCode.Size = new System.Drawing.Size(86, 13);
			this.lblCode.TabIndex = 12;
			this.lblCode.Text = "Location Code : ";
			this.lblCode.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtDescEn
			// 
			this.txtDescEn.Location = new System.Drawing.Point(106, 51);
			this.txtDescEn.MaxLength = 50;
			this.txtDescEn.Name = "txtDescEn";
			this.txtDescEn.Size = new System.Drawing.Size(397, 20);
			this.txtDescEn.TabIndex = 2;
			// 
			// lblDescEn
			// 
			this.lblDescEn.Location = new System.Drawing.Point(16, 54);
			this.lblDescEn.Name = "lblDescEn";
			this.lblDescEn.Size = new System.Drawing.Size(84, 13);
			this.lblDescEn.TabIndex = 8;
			this.lblDescEn.Text = "Desc. EN : ";
			this.lblDescEn.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(288, 174);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 0;
			this.btnCancel.Text = "&Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(173, 174);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 6;
			this.btnOK.Text = "&OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// txtPayType
			// 
			this.txtPayType.Location = new System.Drawing.Point(377, 103);
			this.txtPayType.MaxLength = 5;
			this.txtPayType.Name = "txtPayType";
			this.txtPayType.Size = new System.Drawing.Size(126, 20);
			this.txtPayType.TabIndex = 5;
			this.txtPayType.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPayType_KeyPress);
			// 
			// lblPayType
			// 
			this.lblPayType.Location = new System.Drawing.Point(285, 106);
			this.lblPayType.Name = "lblPayType";
			this.lblPayType.Size = new System.Drawing.Size(86, 13);
			this.lblPayType.TabIndex = 88;
			this.lblPayType.Text = "Payment Type : ";
			this.lblPayType.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// frmMasterLocation
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(537, 216);
			this.Controls.Add(this.grbDesc);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmMasterLocation";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Pickup Location";
			this.Load += new System.EventHandler(this.frmMasterLocation_Load);
			this.grbDesc.ResumeLayout(false);
			this.grbDesc.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

	}
}
