using System;
using System.Data;

namespace S1.Business
{
    /// <summary>
    /// Base of blBalanceFirst: the opening balance of a company's debit account.
    /// </summary>
    public class _blBalanceFirst : _blRootBase
    {
        public DataTable SelectByPk(string comCode, string account)
        {
            return Fill("SELECT * FROM BalanceFirst WHERE COMcode = ? AND DebitAccount = ? ORDER BY ID", comCode, account);
        }
    }
}
