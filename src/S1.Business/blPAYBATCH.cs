using System;
using System.Data;

namespace S1.Business
{
    public class blPAYBATCH : _blRootBase
    {
        public DataTable SelectByPk(long batchNo) { throw new NotImplementedException(); }
        public bool Insert(string comCode, string debitAccountNo, string feeAccountNo, string custRef, DateTime sendDate, string batchRef, DateTime valueDate, string promptpayCycle, bool accLevel, bool selectGen) { throw new NotImplementedException(); }
        public bool UpdateByPk(string comCode, string debitAccountNo, string feeAccountNo, string custRef, DateTime sendDate, string batchRef, DateTime valueDate, string promptpayCycle, bool accLevel, bool selectGen, long batchNo) { throw new NotImplementedException(); }
        public DataTable SelectAllRight(long comNo, long userNo, bool accLevel) { throw new NotImplementedException(); }
        public DataTable SelectAllRightSelectGen(long comNo, long userNo, bool accLevel) { throw new NotImplementedException(); }
        public DataTable SelectBatchTotal(long batchNo) { throw new NotImplementedException(); }
        public bool UpdateByIxBatchno(bool selectGen, long batchNo) { throw new NotImplementedException(); }
        public bool TransDeleteByIxBatchno(long batchNo) { throw new NotImplementedException(); }
    }
}
