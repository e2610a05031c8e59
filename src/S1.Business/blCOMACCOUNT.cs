using System;
using System.Data;

namespace S1.Business
{
    /// <summary>
    /// Company debit accounts (table [COM_ACCOUNT]).
    /// </summary>
    public class blCOMACCOUNT : _blRootBase
    {
        public DataTable SelectByPk(long comNo, string accountNo)
        {
            return Fill("SELECT * FROM [COM_ACCOUNT] WHERE ComNo = ? AND AccountNo = ?", comNo, accountNo);
        }

        public DataTable SelectByPkJoinCompany(string bankCode, string branchCode, string accountNo)
        {
            return Fill("SELECT [COM_ACCOUNT].*, [COMPANY].COMcode FROM [COM_ACCOUNT] INNER JOIN [COMPANY] ON [COM_ACCOUNT].ComNo = [COMPANY].ComNo " +
                "WHERE [COM_ACCOUNT].BankCode = ? AND [COM_ACCOUNT].BranchCode = ? AND [COM_ACCOUNT].AccountNo = ?", bankCode, branchCode, accountNo);
        }
        public DataTable SelectByIxRecno(long recNo) { throw new NotImplementedException(); }
        public DataTable SelectJoinAll(bool all, string fields, string search, string matchType, string searchFields, string scope, string orderBy, string orderDir) { throw new NotImplementedException(); }
        public bool Insert(long comNo, string accountNo, string bankCode, string accountName, string branchCode, string customerRef, bool splitTxn, bool crtPresent, bool invPresent, bool whtPresent, string trfCodeScbAccout, string trfCodeOthersBank, string accClearingHouse, string chqCodeSameArea, string chqCodeOthersArea, DateTime crtDate) { throw new NotImplementedException(); }
        public bool TransUpdateByIxRecno(long comNo, string accountNo, string bankCode, string accountName, string branchCode, string customerRef, bool splitTxn, bool crtPresent, bool invPresent, bool whtPresent, string trfCodeScbAccout, string trfCodeOthersBank, string accClearingHouse, string chqCodeSameArea, string chqCodeOthersArea, DateTime crtDate, long recNo, long oldComNo, string oldAccountNo, string oldChqCodeSameArea, string oldChqCodeOthersArea) { throw new NotImplementedException(); }
        public bool DeleteByIxRecno(long recNo) { throw new NotImplementedException(); }
    }
}
