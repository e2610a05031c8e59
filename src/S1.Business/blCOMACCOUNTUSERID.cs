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
        public DataTable SelectAllRight(long comNo, long userNo) { throw new NotImplementedException(); }
    }
}
