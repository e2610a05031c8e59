using System;
using System.Data;

namespace S1.Business
{
    public class blWhtTypeRate : _blRootBase
    {
        public DataTable SelectWhtCode5() { throw new NotImplementedException(); }
    }
}
