using System;
using System.Data;

namespace S1.Business
{
    public class blCharges : _blRootBase
    {
        public DataTable SelectAll() { throw new NotImplementedException(); }
    }
}
