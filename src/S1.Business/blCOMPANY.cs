using System;
using System.Data;

namespace S1.Business
{
    public class blCOMPANY : _blRootBase
    {
        public DataTable SelectAll(bool all, string fields, string search, string matchType, string searchFields, string scope, string orderBy, string orderDir) { throw new NotImplementedException(); }
        public DataTable SelectAllComCode() { throw new NotImplementedException(); }
        public DataTable SelectByIx(long comNo) { throw new NotImplementedException(); }
        public DataTable SelectByPkComcode(string comCode) { throw new NotImplementedException(); }
        public bool Insert(string COMcode, string COMshtName, string COMname, string COMaddress, string COMzip, string COMcountry, string COMtax, bool COM1TimeTxn, bool COMaccLevel, bool COMlockTxn, byte[] COMlogo, DateTime modifyDate) { throw new NotImplementedException(); }
        public bool TransUpdateByIxComno(string COMcode, string COMshtName, string COMname, string COMaddress, string COMzip, string COMcountry, string COMtax, bool COM1TimeTxn, bool COMaccLevel, bool COMlockTxn, byte[] COMlogo, DateTime modifyDate, long comNo, string oldComCode) { throw new NotImplementedException(); }
        public bool TransDeleteByIx(long comNo) { throw new NotImplementedException(); }
    }
}
