using System;
using System.Data;

namespace S1.Business
{
    public class blExchangeDocs : _blRootBase
    {
        public DataTable SelectAll() { throw new NotImplementedException(); }
        public DataTable SelectAll(bool all, string fields, string search, string matchType, string searchFields, string scope, string orderBy, string orderDir) { throw new NotImplementedException(); }
        public DataTable SelectByPk(string code) { throw new NotImplementedException(); }
        public DataTable SelectByPkCode(string code) { throw new NotImplementedException(); }
        public bool Insert(string code, string descEn, string descTh) { throw new NotImplementedException(); }
        public bool UpdateByPk(string code, string descEn, string descTh, string oldCode) { throw new NotImplementedException(); }
        public bool DeleteByPk(string code) { throw new NotImplementedException(); }
    }
}
