using System;
using System.Data;

namespace S1.Business
{
    public class blDeliveryMode : _blRootBase
    {
        public DataTable SelectAll() { throw new NotImplementedException(); }
    }
}
