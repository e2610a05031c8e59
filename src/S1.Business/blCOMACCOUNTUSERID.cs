using System;
using System.Data;

namespace S1.Business
{
    /// <summary>
    /// Company accounts assigned to users (table COMACCOUNTUSERID).
    /// </summary>
    public class blCOMACCOUNTUSERID : _blRootBase
    {
        public DataTable SelectByPkComAccUser_AccNo(long comNo, long userNo, string accountNo) { throw new NotImplementedException(); }

        // The company's accounts that the user holds; AccName is the list's display text.
        public DataTable SelectByPkComAccUser_AccNo(long comNo, long userNo)
        {
            DataTable dt = Fill("SELECT [COM_ACCOUNT].AccountNo, [COM_ACCOUNT].AccountName, [COM_ACCOUNT].RecNo " +
                "FROM [COM_ACCOUNT] INNER JOIN COMACCOUNTUSERID ON ([COM_ACCOUNT].ComNo = COMACCOUNTUSERID.ComNo " +
                "AND [COM_ACCOUNT].AccountNo = COMACCOUNTUSERID.AccountNo) " +
                "WHERE [COM_ACCOUNT].ComNo = ? AND COMACCOUNTUSERID.UserNo = ? ORDER BY [COM_ACCOUNT].AccountNo", comNo, userNo);
            dt.Columns.Add("AccName", typeof(string), "AccountNo + '  ' + AccountName");
            return dt;
        }

        public DataTable SelectByPkComAccUser_Left(long accountRecNo) { throw new NotImplementedException(); }
        public DataTable SelectByPkComAccUser_Right(long accountRecNo) { throw new NotImplementedException(); }
        public bool TransInsertPkComAccUser(long accountRecNo, DataTable assigned) { throw new NotImplementedException(); }
        // The company's accounts that the user holds, for the vendor screen's account grid. It reads
        // the columns by position: 2 Corp. ID, 6 Bank, 7 Branch, 8 Account No., 9 Account Name
        // shown; 0, 1, 3, 4 and 5 hidden.
        public DataTable SelectAllRight(long comNo, long userNo)
        {
            return Fill("SELECT [COM_ACCOUNT].RecNo, [COM_ACCOUNT].ComNo, [COMPANY].COMcode, [COMPANY].COMshtName, USERID.UserNo, USERID.LogOnName, " +
                "[COM_ACCOUNT].BankCode, [COM_ACCOUNT].BranchCode, [COM_ACCOUNT].AccountNo, [COM_ACCOUNT].AccountName " +
                "FROM (([COM_ACCOUNT] INNER JOIN [COMPANY] ON [COM_ACCOUNT].ComNo = [COMPANY].ComNo) " +
                "INNER JOIN COMACCOUNTUSERID ON ([COM_ACCOUNT].ComNo = COMACCOUNTUSERID.ComNo AND [COM_ACCOUNT].AccountNo = COMACCOUNTUSERID.AccountNo)) " +
                "INNER JOIN USERID ON COMACCOUNTUSERID.UserNo = USERID.UserNo " +
                "WHERE [COM_ACCOUNT].ComNo = ? AND COMACCOUNTUSERID.UserNo = ? ORDER BY [COM_ACCOUNT].AccountNo", comNo, userNo);
        }
    }
}
