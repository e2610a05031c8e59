using System;
using System.Data;

namespace S1.Business
{
    public class blPaymentStatus : _blPaymentStatus
    {
        public long TransInsert(DataRow drIn, DataRow[] trackings) { throw new NotImplementedException(); }
        public long TransUpdate(long id, DataRow drIn, DataRow[] trackings, bool newer) { throw new NotImplementedException(); }
        public DataTable SelectAllRight(long comNo, long userNo, string comCode, string comAccount, bool all, string fields, string search, string matchType, string searchFields, string scope, string orderBy, string orderDir) { throw new NotImplementedException(); }
        public DataTable SelectByValueDate(long comNo, long userNo, string comCode, string comAccount, DateTime from, DateTime to) { throw new NotImplementedException(); }
    }
}
