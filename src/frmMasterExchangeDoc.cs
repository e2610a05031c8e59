/*
 * Modal dialog that adds or edits one exchange-document record through the blExchangeDocs business
 * object. The caller sets Action and, for edits, Key before showing it. Load clears the three
 * boxes and, on "EDIT", fills them from the first row SelectByPk returns. OK passes the box text
 * to Insert or UpdateByPk, sets Status and closes, so the caller reads Status after the dialog
 * returns to learn whether a save succeeded.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Globalization;

namespace EldaNex
{
	/// <summary>
	/// Summary description for frmMasterExchangeDoc.
	/// </summary>
	public class frmMasterExchangeDoc : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.GroupBox grbDesc;
		private System.Windows.Forms.TextBox txtDescTh;
		private System.Windows.Forms.Label lblDescTh;
		private System.Windows.Forms.TextBox txtCode;
		private System.Windows.Forms.Label lblCode;
		private System.Windows.Forms.TextBox txtDescEn;
		private System.Windows.Forms.Label lblDescEn;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOK;
		// <--Common-->
		public bool Status = false;
		private string _Key;
		/// <summary>
		/// Read by Load for SelectByPk and by OK as the last UpdateByPk argument, so it must be set
		/// before the form is shown.
		/// </summary>
		public string Key
		{
			get { return _Key; }
			set { _Key = value; }
		}
		
		private string _Action;
		/// <summary>
		/// Compared case-sensitively with "ADD" and "EDIT". Any other value, null included, makes
		/// Load only clear the boxes and makes OK close without saving.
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
		S1.Business.blExchangeDocs cblExchangeDocs = new S1.Business.blExchangeDocs();
		
		DataTable dtExchangeDocs = new DataTable();
		DataRow drExchangeDocs;
		
		public frmMasterExchangeDoc()
		{
			InitializeComponent();
		}

		private void frmMasterExchangeDoc_Load(object sender, System.EventArgs e)
		{
			try
			{
				txtCode.Text = "";
				txtDescEn.Text = "";
				txtDescTh.Text = "";

				switch (Action)
				{
					case  "ADD" : 
						break;
					case "EDIT" : 
						dtExchangeDocs = cblExchangeDocs.SelectByPk(Key);
						// If no row matches Key, the boxes stay empty; DBNull columns below also
						// leave their box empty.
						if (dtExchangeDocs.Rows.Count > 0)
						{
							drExchangeDocs = dtExchangeDocs.Rows[0];
							
							if (drExchangeDocs["Code"] != DBNull.Value) 
							{
								txtCode.Text = drExchangeDocs["Code"].ToString();
							}
							if (drExchangeDocs["DescEn"] != DBNull.Value) 
							{
								txtDescEn.Text = drExchangeDocs["DescEn"].ToString();
							}
							if (drExchangeDocs["DescTh"] != DBNull.Value) 
							{
								txtDescTh.Text = drExchangeDocs["DescTh"].ToString();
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
				
				switch (Action)
				{
					case  "ADD" : 
						cblExchangeDocs.Insert(Code, DescEn, DescTh);
						// Status is set only after the call returns. If the call throws, the catch
						// shows the message, the form stays open and Status keeps its prior value.
						Status = true;
						break;
					case "EDIT" : 
						cblExchangeDocs.UpdateByPk(Code, DescEn, DescTh, Key);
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
		/// with Handled at its default false. Every other key, lowercase letters included, is
		/// swallowed.
		/// </summary>
		private void txtCode_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (e.KeyChar == 8 || e.KeyChar == 46) {e.Handled = false; return;}
			if (e.KeyChar >= 65 && e.KeyChar <= 90) {e.Handled = false; return;}
			if (e.KeyChar >= 48 && e.KeyChar <= 57) {e.Handled = false; return;} 			if (e.KeyChar == 13) return;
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
			this.txtDescTh = new System.Windows.Forms.TextBox();
			this.lblDescTh = new System.Windows.Forms.Label();
			this.txtCode = new System.Windows.Forms.TextBox();
			this.lblCode = new System.Windows.Forms.Label();
			this.txtDescEn = new System.Windows.Forms.TextBox();
			this.lblDescEn = new System.Windows.Forms.Label();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.grbDesc.SuspendLayout();
			this.SuspendLayout();
			// 
			// grbDesc
			// 
			this.grbDesc.Controls.Add(this.txtDescTh);
			this.grbDesc.Controls.Add(this.lblDescTh);
			this.grbDesc.Controls.Add(this.txtCode);
			this.grbDesc.Controls.Add(this.lblCode);
			this.grbDesc.Controls.Add(this.txtDescEn);
			this.grbDesc.Controls.Add(this.lblDescEn);
			this.grbDesc.Location = new System.Drawing.Point(12, 17);
			this.grbDesc.Name = "grbDesc";
			this.grbDesc.Size = new System.Drawing.Size(513, 116);
			this.grbDesc.TabIndex = 42;
			this.grbDesc.TabStop = false;
			this.grbDesc.Text = "Description";
			// 
			// txtDescTh
			// 
			this.txtDescTh.Location = new System.Drawing.Point(106, 77);
			this.txtDescTh.MaxLength = 100;
			this.txtDescTh.Name = "txtDescTh";
			this.txtDescTh.Size = new System.Drawing.Size(397, 20);
			this.txtDescTh.TabIndex = 3;
			// 
			// lblDescTh
			// 
			this.lblDescTh.Location = new System.Drawing.Point(9, 80);
			this.lblDescTh.Name = "lblDescTh";
			this.lblDescTh.Size = new System.Drawing.Size(91, 13);
			this.lblDescTh.TabIndex = 14;
			this.lblDescTh.Text = "Desc. TH : ";
			this.lblDescTh.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtCode
			// 
			this.txtCode.Location = new System.Drawing.Point(106, 25);
			this.txtCode.MaxLength = 1;
			this.txtCode.Name = "txtCode";
			this.txtCode.Size = new System.Drawing.Size(65, 20);
			this.txtCode.TabIndex = 1;
			this.txtCode.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCode_KeyPress);
			// 
			// lblCode
			// 
			this.lblCode.Location = new System.Drawing.Point(6, 28);
			this.lblCode.Name = "lblCode";
			this.lblCode.Size = new System.Drawing.Size(94, 13);
			this.lblCode.TabIndex = 12;
			this.lblCode.Text = "Exchange Code : ";
			this.lblCode.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtDescEn
			// 
			this.txtDescEn.Location = new System.Drawing.Point(106, 51);
			this.txtDescEn.MaxLength = 100;
			this.txtDescEn.Name = "txtDescEn";
			this.txtDescEn.Size = new System.Drawing.Size(397, 20);
			this.txtDescEn.TabIndex = 2;
			// 
			// lblDescEn
			// 
			this.lblDescEn.Location = new System.Drawing.Point(9, 54);
			this.lblDescEn.Name = "lblDescEn";
			this.lblDescEn.Size = new System.Drawing.Size(91, 13);
			this.lblDescEn.TabIndex = 8;
			this.lblDescEn.Text = "Desc. EN : ";
			this.lblDescEn.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(286, 150);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 0;
			this.btnCancel.Text = "&Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(171, 150);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 4;
			this.btnOK.Text = "&OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// frmMasterExchangeDoc
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(537, 193);
			this.Controls.Add(this.grbDesc);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmMasterExchangeDoc";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Exchange Docs.";
			this.Load += new System.EventHandler(this.frmMasterExchangeDoc_Load);
			this.grbDesc.ResumeLayout(false);
			this.grbDesc.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

	}
}
