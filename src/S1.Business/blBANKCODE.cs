using System;
using System.Data;

namespace S1.Business
{
    public class blBANKCODE : _blRootBase
    {
        public DataTable SelectByPkBankCode(string bankCode) { throw new NotImplementedException(); }
        public DataTable SelectAllBankCode() { throw new NotImplementedException(); }
        public DataTable SelectAllBankCode(string bankCode) { throw new NotImplementedException(); }
        public DataTable SelectAll(bool all, string fields, string search, string matchType, string searchFields, string scope, string orderBy, string orderDir) { throw new NotImplementedException(); }
        public bool Insert(string BANK_Code, string BANK_ThaiName, string BANK_EngName, string BANK_ShortName, string BANK_AccLength, string BANK_AccPosition, string BANK_BrnPosition, string BANK_FixBranchCode, int BANK_FillAccDigit, string BANK_FillAccCharacter, DateTime systemDate) { throw new NotImplementedException(); }
        public bool UpdateByPkBankCode(string BANK_Code, string BANK_ThaiName, string BANK_EngName, string BANK_ShortName, string BANK_AccLength, string BANK_AccPosition, string BANK_BrnPosition, string BANK_FixBranchCode, int BANK_FillAccDigit, string BANK_FillAccCharacter, DateTime systemDate, string oldBankCode) { throw new NotImplementedException(); }
        public bool DeleteByPkBankCode(string bankCode) { throw new NotImplementedException(); }
    }
}
