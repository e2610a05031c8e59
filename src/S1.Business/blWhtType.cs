using System;
using System.Data;

namespace S1.Business
{
    public class blWhtType : _blRootBase
    {
        public DataTable SelectAll() { throw new NotImplementedException(); }
    }
}
