using System;
using System.Data;

namespace S1.Business
{
    public class _blPaymentStatus : _blRootBase
    {
        public DataTable SelectByPk(string comCode, string debitAccount, string customerRef, DateTime valueDate) { throw new NotImplementedException(); }
    }
}
