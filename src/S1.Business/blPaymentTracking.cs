/*
 * Reads the payment-status event log in three ways: by one payment's key, by account (earliest or
 * latest row first), or through the user's account rights within a date range. The rights
 * condition comes from blPaymentStatus.Right, which appends its parameters to the same list that
 * the date bounds are added to afterwards. Because the "?" placeholders are positional, the list
 * order must match the order of the placeholders in the SQL text. The value-date and status-date
 * queries share one private builder that differs only in the column it filters and sorts on.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace S1.Business
{
    /// <summary>
    /// The log of every status the bank reported for a payment (table [PaymentTracking]), written
    /// by blPaymentStatus.
    /// </summary>
    public class blPaymentTracking : _blRootBase
    {
        /// <summary>
        /// A payment can have several log rows, one for each status reported. ORDER BY ID lists
        /// them in ID order.
        /// </summary>
        public DataTable SelectByPk(string comCode, string debitAccount, string customerRef, DateTime valueDate)
        {
            return Fill("SELECT * FROM [PaymentTracking] WHERE COMcode = ? AND DebitAccount = ? AND CustomerRef = ? AND ValueDate = ? ORDER BY ID",
                comCode, debitAccount, customerRef, DateText(valueDate));
        }

        // Row 0 holds the earliest value date of the account.
        public DataTable SelectBy1stEndBalPk(string comCode, string account)
        {
            // ID breaks ties between rows that share the same value date.
            return Fill("SELECT * FROM [PaymentTracking] WHERE COMcode = ? AND DebitAccount = ? ORDER BY ValueDate, ID", comCode, account);
        }

        // Row 0 holds the latest status date of the account.
        public DataTable SelectByLastEndBalPk(string comCode, string account)
        {
            // Among rows with the same status date, the one with the highest ID comes first.
            return Fill("SELECT * FROM [PaymentTracking] WHERE COMcode = ? AND DebitAccount = ? ORDER BY LastupdateStatus DESC, ID DESC", comCode, account);
        }

        public DataTable SelectAllRight(long comNo, long userNo, string comCode, string comAccount, bool all, string fields, string search, string matchType, string searchFields, string scope, string orderBy, string orderDir)
        {
            List<object> values = new List<object>();
            // The list starts empty, so the parameters that Right adds are the only ones passed
            // with its WHERE text.
            return Search("[PaymentTracking]", blPaymentStatus.Right(comNo, userNo, comCode, comAccount, values), values, all, fields,
                search, matchType, searchFields, scope, orderBy, orderDir);
        }

        public DataTable SelectByValueDate(long comNo, long userNo, string comCode, string comAccount, DateTime from, DateTime to)
        {
            return SelectByDate("ValueDate", comNo, userNo, comCode, comAccount, from, to);
        }

        public DataTable SelectByStatusDate(long comNo, long userNo, string comCode, string comAccount, DateTime from, DateTime to)
        {
            return SelectByDate("LastupdateStatus", comNo, userNo, comCode, comAccount, from, to);
        }

        /// <summary>
        /// The column name is joined into the SQL text, not bound as a parameter. Only the two
        /// fixed names from the public wrappers above reach it.
        /// </summary>
        private static DataTable SelectByDate(string column, long comNo, long userNo, string comCode, string comAccount, DateTime from, DateTime to)
        {
            List<object> values = new List<object>();
            string where = blPaymentStatus.Right(comNo, userNo, comCode, comAccount, values);
            // Right has already added comCode, comNo and userNo, plus comAccount when it is not
            // empty. For an empty account the list becomes [comCode, comNo, userNo, from, to],
            // which lines up with BETWEEN ? AND ?.
            values.Add(DateText(from));
            values.Add(DateText(to));
            // BETWEEN includes both bounds.
            return Fill("SELECT * FROM [PaymentTracking] WHERE " + where + " AND " + column + " BETWEEN ? AND ? ORDER BY " + column + ", ID", values.ToArray());
        }
    }
}
