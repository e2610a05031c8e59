namespace EldaNex
{
    using System;
    using System.Windows.Forms;

    public partial class frmBankCode
    {
        // Properties
        public string Action
        {
            get
            {
                return this._Action;
            }
            set
            {
                this._Action = value;
            }
        }

        public string Key
        {
            get
            {
                return this._Key;
            }
            set
            {
                this._Key = value;
            }
        }

        public string MasterName
        {
            get
            {
                return this._MasterName;
            }
            set
            {
                this._MasterName = value;
            }
        }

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
