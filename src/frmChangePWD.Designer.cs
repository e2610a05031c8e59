namespace EldaNex
{
    using System.Windows.Forms;

    public partial class frmChangePWD
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

       
    }
}
