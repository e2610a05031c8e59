using System;
using System.Data;

namespace S1.Business
{
    public class blAdvices : _blRootBase
    {
        public DataTable SelectAll() { throw new NotImplementedException(); }
    }
}
