using System;
using System.Data;

namespace S1.Business
{
    public class blPRODUCTSCODE : _blRootBase
    {
        public DataTable SelectByPk(string productCode) { throw new NotImplementedException(); }
        public DataTable SelectByPkProductcode(string productCode) { throw new NotImplementedException(); }
        public DataTable SelectByProductType(string productType) { throw new NotImplementedException(); }
        public DataTable SelectByProductType(string productType, bool sameBank, bool noBankFilter) { throw new NotImplementedException(); }
        public DataTable SelectAll(bool all, string fields, string search, string matchType, string searchFields, string scope, string orderBy, string orderDir) { throw new NotImplementedException(); }
        public bool Insert(string productCode, string productDetail, string productType, bool sameBank, bool otherBank) { throw new NotImplementedException(); }
        public bool UpdateByPk(string productCode, string productDetail, string productType, bool sameBank, bool otherBank, string oldProductCode) { throw new NotImplementedException(); }
        public bool DeleteByPk(string productCode) { throw new NotImplementedException(); }
    }
}
