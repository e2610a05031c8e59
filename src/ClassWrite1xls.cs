using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace EldaNex
{
    // Being written (issue 5).
    class ClassWrite1xls
    {
        public ProgressBar senderProgressBar;
        public int numerator, denominator;
        public Label senderCount;
        public Button senderOK, senderCancel;
        public DataSet dsSource;
        public string strTableName, strFileName, strExcelFx;
        public BackgroundWorker bgwork = new BackgroundWorker();
        public bool bolDone;
        public ClassWrite1xls() { bgwork.DoWork += delegate { throw new System.NotImplementedException(); }; }
    }
}
