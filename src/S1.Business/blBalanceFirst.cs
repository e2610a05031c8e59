/*
 * Adds and changes opening-balance rows by binding values by position through the shared Execute,
 * and answers true when at least one row was affected.
 */
using System;
using System.Data;

namespace S1.Business
{
    /// <summary>
    /// Opening balances (table BalanceFirst), set in Help -> Setup Balance; END-BAL rebuilds the
    /// account's balance sheet from them.
    /// </summary>
    public class blBalanceFirst : _blBalanceFirst
    {
        /// <summary>
        /// BalanceDate is sent as text from DateText rather than as a DateTime, so
        /// DateTime.MinValue is stored as "0001-01-01", not NULL.
        /// </summary>
        public bool Insert(string comCode, string account, DateTime balanceDate, int onHandTotal, decimal onHandAmount, int balanceTotal, decimal balanceAmount, int endingTotal, decimal endingAmount)
        {
            return Execute("INSERT INTO BalanceFirst (COMcode, DebitAccount, BalanceDate, OnHandTotal, OnHandAmount, BalanceTotal, BalanceAmount, EndingBalanceTotal, EndingBalanceAmount) VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?)",
                comCode, account, DateText(balanceDate), onHandTotal, onHandAmount, balanceTotal, balanceAmount, endingTotal, endingAmount) > 0;
        }

        /// <summary>
        /// The row is found by its ID, so company and account may both change; id is bound last to
        /// match the final ? mark.
        /// </summary>
        public bool UpdateByPk(long id, string comCode, string account, DateTime balanceDate, int onHandTotal, decimal onHandAmount, int balanceTotal, decimal balanceAmount, int endingTotal, decimal endingAmount)
        {
            return Execute("UPDATE BalanceFirst SET COMcode = ?, DebitAccount = ?, BalanceDate = ?, OnHandTotal = ?, OnHandAmount = ?, BalanceTotal = ?, BalanceAmount = ?, EndingBalanceTotal = ?, EndingBalanceAmount = ? WHERE ID = ?",
                comCode, account, DateText(balanceDate), onHandTotal, onHandAmount, balanceTotal, balanceAmount, endingTotal, endingAmount, id) > 0;
        }
    }
}
