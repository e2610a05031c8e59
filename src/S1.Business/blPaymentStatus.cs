using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;

namespace S1.Business
{
    /// <summary>
    /// The latest status of each payment the bank reported (table [PaymentStatus]); every status
    /// event also goes into the log [PaymentTracking].
    /// </summary>
    public class blPaymentStatus : _blPaymentStatus
    {
        // The columns after ID, in the order of the rows ClassRead3 builds (drIn[1] to drIn[20]).
        // PaymentTracking has the same columns in another order.
        private static readonly string[] Cols = { "COMcode", "DebitAccount", "CustomerRef", "ValueDate", "IssueDate",
            "BatchRef", "ProductCode", "DeliveryMode", "ChequeNo", "PaymentAmount", "BeneficiaryName", "BenefBank",
            "BenefBranch", "BenefAccount", "PickupStatus", "PickupDate", "LastStatus", "LastupdateStatus",
            "StatusDetail", "WhtSerialNo" };
        private static readonly string ColsValues = " (" + string.Join(", ", Cols) + ") VALUES (" + string.Join(", ", Enumerable.Repeat("?", Cols.Length)) + ")";

        #region [ Import ]
        public long TransInsert(DataRow drIn, DataRow[] trackings)
        {
            return Trans(tran =>
            {
                Execute(tran, "INSERT INTO [PaymentStatus]" + ColsValues, Values(drIn));
                long id = Identity(tran);
                Track(tran, drIn, trackings);
                return id;
            });
        }

        // Only a newer status replaces the stored one; the event is logged either way.
        public long TransUpdate(long id, DataRow drIn, DataRow[] trackings, bool newer)
        {
            return Trans(tran =>
            {
                if (newer)
                {
                    List<object> values = new List<object>(Values(drIn));
                    values.Add(id);
                    Execute(tran, "UPDATE [PaymentStatus] SET " + string.Join(" = ?, ", Cols) + " = ? WHERE ID = ?", values.ToArray());
                }
                Track(tran, drIn, trackings);
                return id;
            });
        }

        private static object[] Values(DataRow drIn)
        {
            object[] values = new object[Cols.Length];
            Array.Copy(drIn.ItemArray, 1, values, 0, Cols.Length);
            return values;
        }

        // Logs the status event unless the payment's log already holds that status on that date.
        private static void Track(OleDbTransaction tran, DataRow drIn, DataRow[] trackings)
        {
            foreach (DataRow dr in trackings)
                if (dr["LastStatus"].ToString() == drIn["LastStatus"].ToString()
                    && Equals(Value(dr["LastupdateStatus"]), Value(drIn["LastupdateStatus"])))
                    return;
            Execute(tran, "INSERT INTO [PaymentTracking]" + ColsValues, Values(drIn));
        }
        #endregion [ Import ]

        #region [ Lists ]
        // The company's rows on the accounts the user holds, or on the one account chosen.
        internal static string Right(long comNo, long userNo, string comCode, string comAccount, List<object> values)
        {
            values.AddRange(new object[] { comCode, comNo, userNo });
            string where = "COMcode = ? AND DebitAccount IN (SELECT AccountNo FROM COMACCOUNTUSERID WHERE ComNo = ? AND UserNo = ?)";
            if (comAccount == "") return where;
            values.Add(comAccount);
            return where + " AND DebitAccount = ?";
        }

        public DataTable SelectAllRight(long comNo, long userNo, string comCode, string comAccount, bool all, string fields, string search, string matchType, string searchFields, string scope, string orderBy, string orderDir)
        {
            List<object> values = new List<object>();
            return Search("[PaymentStatus]", Right(comNo, userNo, comCode, comAccount, values), values, all, fields,
                search, matchType, searchFields, scope, orderBy, orderDir);
        }

        public DataTable SelectByValueDate(long comNo, long userNo, string comCode, string comAccount, DateTime from, DateTime to)
        {
            List<object> values = new List<object>();
            string where = Right(comNo, userNo, comCode, comAccount, values);
            values.Add(DateText(from));
            values.Add(DateText(to));
            return Fill("SELECT * FROM [PaymentStatus] WHERE " + where + " AND ValueDate BETWEEN ? AND ? ORDER BY ValueDate, ID", values.ToArray());
        }
        #endregion [ Lists ]
    }
}
