/*
 * Callers set the public strTitle and strMessages before showing the form; both are read only in
 * the Load handler, so later changes are not shown. The text box is read-only with both scrollbars
 * and no wrapping, and it and the Close button are anchored so they follow a resize. Close is both
 * the accept and the cancel button.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace EldaNex
{
    /// <summary>
    /// Shows the per-row error list of an import or export (strMessages, lines split by "\r\n",
    /// "\n" and "\n\t") in a scrollable read-only box under the title strTitle.
    /// </summary>
    public class frmMessage : System.Windows.Forms.Form
    {
        public string strTitle = "";
        public string strMessages = "";

        #region [ Controls ]
        private System.ComponentModel.IContainer components = null;
        private TextBox txtMessages;
        private Button btnClose;
        #endregion

        public frmMessage()
        {
            InitializeComponent();
        }

        #region [ Windows Form Designer generated code ]
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.txtMessages = new TextBox();
            this.btnClose = new Button();
            this.SuspendLayout();
            this.txtMessages.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.txtMessages.Location = new Point(12, 12);
            this.txtMessages.Multiline = true;
            this.txtMessages.Name = "txtMessages";
            this.txtMessages.ReadOnly = true;
            this.txtMessages.ScrollBars = ScrollBars.Both;
            this.txtMessages.Size = new Size(560, 300);
            this.txtMessages.TabIndex = 1;
            this.txtMessages.WordWrap = false;
            this.btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnClose.DialogResult = DialogResult.OK;
            this.btnClose.Location = new Point(497, 322);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(75, 23);
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = "&Close";
            this.AcceptButton = this.btnClose;
            this.CancelButton = this.btnClose;
            this.ClientSize = new Size(584, 357);
            this.Controls.Add(this.txtMessages);
            this.Controls.Add(this.btnClose);
            this.Name = "frmMessage";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Load += new EventHandler(this.frmMessage_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private void frmMessage_Load(object sender, EventArgs e)
        {
            // Below, "a\nb\r\nc" first becomes "a\nb\nc" and then "a\r\nb\r\nc"; doing the first
            // Replace before the second keeps an existing "\r\n" from becoming "\r\r\n".
            this.Text = strTitle;
            // A TextBox breaks lines only at "\r\n", so lone "\n" are widened first.
            this.txtMessages.Text = (strMessages ?? "").Replace("\r\n", "\n").Replace("\n", "\r\n");
            // Puts the caret at the start, so the box opens at the first line with no text
            // selected.
            this.txtMessages.Select(0, 0);
        }
    }
}
