using System;
using System.Collections.Generic;
using System.Data;

namespace S1.Business
{
    /// <summary>
    /// The day-by-day balance of each debit account (table [BalanceSheet]), written only by the
    /// END-DAY and END-BAL jobs (ClassDbEndDay1, ClassDbEndBal1).
    /// </summary>
    public class blBalanceSheet : _blRootBase
    {
        public DataTable SelectBy1stEndBalPk(string comCode, string account)
        {
            return Fill("SELECT * FROM [BalanceSheet] WHERE COMcode = ? AND DebitAccount = ? ORDER BY BalanceDate, ID", comCode, account);
        }

        public DataTable SelectAllRight(long comNo, long userNo, string comCode, string comAccount)
        {
            List<object> values = new List<object>();
            string where = blPaymentStatus.Right(comNo, userNo, comCode, comAccount, values);
            return Fill("SELECT * FROM [BalanceSheet] WHERE " + where + " ORDER BY BalanceDate, DebitAccount, ID", values.ToArray());
        }

        public DataTable SelectAllRight(long comNo, long userNo, string comCode, string comAccount, DateTime from, DateTime to)
        {
            List<object> values = new List<object>();
            string where = blPaymentStatus.Right(comNo, userNo, comCode, comAccount, values);
            values.Add(DateText(from));
            values.Add(DateText(to));
            return Fill("SELECT * FROM [BalanceSheet] WHERE " + where + " AND BalanceDate BETWEEN ? AND ? ORDER BY BalanceDate, DebitAccount, ID", values.ToArray());
        }

        // A day of the company that END-DAY has already closed is locked.
        public bool CheckLock(string comCode, DateTime date)
        {
            return Fill("SELECT ID FROM [BalanceSheet] WHERE COMcode = ? AND BalanceDate = ?", comCode, DateText(date)).Rows.Count > 0;
        }
    }
}
