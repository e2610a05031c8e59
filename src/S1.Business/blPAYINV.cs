using System;
using System.Data;

namespace S1.Business
{
    public class blPAYINV : _blRootBase
    {
        public DataTable SelectByIxTxnNo(long txnNo) { throw new NotImplementedException(); }
        public bool Trans_Insert_Update_Delete(long txnNo, DataTable lines) { throw new NotImplementedException(); }
    }
}
