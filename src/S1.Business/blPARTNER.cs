using System;
using System.Data;

namespace S1.Business
{
    public class blPARTNER : _blRootBase
    {
        public DataTable SelectByPk(string comCode, string pnCode) { throw new NotImplementedException(); }
        public DataTable SelectByPk(long recNo) { throw new NotImplementedException(); }
        public DataTable SelectAllRight(long comNo, long userNo, bool all, string extraWhere, string search, string matchType, string searchFields, string scope, string orderBy, string orderDir) { throw new NotImplementedException(); }
        public bool Insert(string comCode, string PNcode, string PNpay_type, string PNtax, string PNtax_type, string PNname_th, string PNname_en, string PNaddress1, string PNaddress2, string PNaddress3, string AltWhtName, string AltWhtaddress1, string AltWhtaddress2, string AltWhtaddress3, string PNemail, string PNfax, string PNmobile, string PNadvice, string ProductCode, string PNbank, string PNacc, string PNcharge, string PNlocation, string PNdelivery, string PNexchangeDocs, string Remark, string zMaker, DateTime zMakeDate, string zMakeStatus, string zAuthorizer, DateTime zAuthDate, string zAuthStatus) { throw new NotImplementedException(); }
        public bool UpdateByIx(string PNcode, string PNpay_type, string PNtax, string PNtax_type, string PNname_th, string PNname_en, string PNaddress1, string PNaddress2, string PNaddress3, string AltWhtName, string AltWhtaddress1, string AltWhtaddress2, string AltWhtaddress3, string PNemail, string PNfax, string PNmobile, string PNadvice, string ProductCode, string PNbank, string PNacc, string PNcharge, string PNlocation, string PNdelivery, string PNexchangeDocs, string Remark, string zMaker, DateTime zMakeDate, string zMakeStatus, string zAuthorizer, DateTime zAuthDate, string zAuthStatus, long recNo) { throw new NotImplementedException(); }
        public bool DeleteByIxRecNo(long recNo) { throw new NotImplementedException(); }
    }
}
