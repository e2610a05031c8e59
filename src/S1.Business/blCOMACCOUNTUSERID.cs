using System;
using System.Data;

namespace S1.Business
{
    /// <summary>
    /// Company accounts assigned to users (table COMACCOUNTUSERID).
    /// </summary>
    public class blCOMACCOUNTUSERID : _blRootBase
    {
        // Rows only when the user holds that account of the company.
        public DataTable SelectByPkComAccUser_AccNo(long comNo, long userNo, string accountNo)
        {
            return Fill("SELECT * FROM COMACCOUNTUSERID WHERE ComNo = ? AND UserNo = ? AND AccountNo = ?", comNo, userNo, accountNo);
        }

        // The company's accounts that the user holds; AccName is the list's display text.
        public DataTable SelectByPkComAccUser_AccNo(long comNo, long userNo)
        {
            DataTable dt = Fill("SELECT [COM_ACCOUNT].AccountNo, [COM_ACCOUNT].AccountName, [COM_ACCOUNT].RecNo " +
                "FROM [COM_ACCOUNT] INNER JOIN COMACCOUNTUSERID ON ([COM_ACCOUNT].ComNo = COMACCOUNTUSERID.ComNo " +
                "AND [COM_ACCOUNT].AccountNo = COMACCOUNTUSERID.AccountNo) " +
                "WHERE [COM_ACCOUNT].ComNo = ? AND COMACCOUNTUSERID.UserNo = ? ORDER BY [COM_ACCOUNT].AccountNo", comNo, userNo);
            return Display(dt, "AccName", "AccountNo", "  ", "AccountName");
        }

        // Users of the account's company that do not hold the account (accountRecNo is
        // [COM_ACCOUNT].RecNo).
        public DataTable SelectByPkComAccUser_Left(long accountRecNo)
        {
            return Fill("SELECT USERID.UserNo, USERID.LogOnName FROM (USERID INNER JOIN COMUSERID ON USERID.UserNo = COMUSERID.UserNo) " +
                "INNER JOIN [COM_ACCOUNT] ON COMUSERID.ComNo = [COM_ACCOUNT].ComNo WHERE [COM_ACCOUNT].RecNo = ? AND USERID.UserNo NOT IN " +
                "(SELECT UserNo FROM COMACCOUNTUSERID WHERE ComNo = [COM_ACCOUNT].ComNo AND AccountNo = [COM_ACCOUNT].AccountNo) ORDER BY USERID.LogOnName", accountRecNo);
        }

        public DataTable SelectByPkComAccUser_Right(long accountRecNo)
        {
            return Fill("SELECT USERID.UserNo, USERID.LogOnName FROM (COMACCOUNTUSERID INNER JOIN [COM_ACCOUNT] ON (COMACCOUNTUSERID.ComNo = [COM_ACCOUNT].ComNo " +
                "AND COMACCOUNTUSERID.AccountNo = [COM_ACCOUNT].AccountNo)) INNER JOIN USERID ON COMACCOUNTUSERID.UserNo = USERID.UserNo " +
                "WHERE [COM_ACCOUNT].RecNo = ? ORDER BY USERID.LogOnName", accountRecNo);
        }

        // The users in assigned (ID = UserNo) become the only holders of the account.
        public bool TransInsertPkComAccUser(long accountRecNo, DataTable assigned)
        {
            return Trans(tran =>
            {
                DataTable dt = Fill(tran.Connection, tran, "SELECT ComNo, AccountNo FROM [COM_ACCOUNT] WHERE RecNo = ?", accountRecNo);
                if (dt.Rows.Count == 0) return false;
                object comNo = dt.Rows[0]["ComNo"], accountNo = dt.Rows[0]["AccountNo"];
                Execute(tran, "DELETE FROM COMACCOUNTUSERID WHERE ComNo = ? AND AccountNo = ?", comNo, accountNo);
                foreach (DataRow dr in assigned.Rows)
                    Execute(tran, "INSERT INTO COMACCOUNTUSERID (ComNo, AccountNo, UserNo) VALUES (?, ?, ?)", comNo, accountNo, Convert.ToInt64(dr["ID"]));
                return true;
            });
        }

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
