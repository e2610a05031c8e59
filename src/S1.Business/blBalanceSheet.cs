using System;
using System.Data;

namespace S1.Business
{
    public class blBalanceSheet : _blRootBase
    {
        public DataTable SelectBy1stEndBalPk(string comCode, string account) { throw new NotImplementedException(); }
        public DataTable SelectAllRight(long comNo, long userNo, string comCode, string comAccount) { throw new NotImplementedException(); }
        public DataTable SelectAllRight(long comNo, long userNo, string comCode, string comAccount, DateTime from, DateTime to) { throw new NotImplementedException(); }
        public bool CheckLock(string comCode, DateTime date) { throw new NotImplementedException(); }
    }
}
