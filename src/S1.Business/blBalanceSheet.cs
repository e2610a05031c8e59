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

        // END-DAY closes the account chosen on the screen from its first day (From + 1). It is
        // locked when that account has closed days on or after that day and no status came in
        // after the newest of them: there is nothing left to close. A newer status unlocks it,
        // and ClassDbEndDay1 then closes the days after the newest one.
        public bool CheckLock(string comCode, string account, DateTime date)
        {
            object newest = Fill("SELECT MAX(BalanceDate) FROM [BalanceSheet] WHERE COMcode = ? AND DebitAccount = ? AND BalanceDate >= ?", comCode, account, DateText(date)).Rows[0][0];
            return newest != DBNull.Value && Fill("SELECT ID FROM [PaymentTracking] WHERE COMcode = ? AND DebitAccount = ? AND LastupdateStatus >= ?",
                comCode, account, DateText(Convert.ToDateTime(newest).AddDays(1))).Rows.Count == 0;
        }
    }
}
