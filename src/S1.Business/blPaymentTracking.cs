using System;
using System.Data;

namespace S1.Business
{
    public class blPaymentTracking : _blRootBase
    {
        public DataTable SelectByPk(string comCode, string debitAccount, string customerRef, DateTime valueDate) { throw new NotImplementedException(); }
        public DataTable SelectBy1stEndBalPk(string comCode, string account) { throw new NotImplementedException(); }
        public DataTable SelectByLastEndBalPk(string comCode, string account) { throw new NotImplementedException(); }
        public DataTable SelectAllRight(long comNo, long userNo, string comCode, string comAccount, bool all, string fields, string search, string matchType, string searchFields, string scope, string orderBy, string orderDir) { throw new NotImplementedException(); }
        public DataTable SelectByValueDate(long comNo, long userNo, string comCode, string comAccount, DateTime from, DateTime to) { throw new NotImplementedException(); }
        public DataTable SelectByStatusDate(long comNo, long userNo, string comCode, string comAccount, DateTime from, DateTime to) { throw new NotImplementedException(); }
    }
}
