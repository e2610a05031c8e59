using System;
using System.Data;

namespace S1.Business
{
    public class _blBalanceFirst : _blRootBase
    {
        public DataTable SelectByPk(string comCode, string account) { throw new NotImplementedException(); }
    }
}
