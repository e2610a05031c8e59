using System;
using System.Data;

namespace S1.Business
{
    /// <summary>
    /// Payment batches (table PAYBATCH): one debit account, value date and references; their
    /// transactions are in PAYTXN.
    /// </summary>
    public class blPAYBATCH : _blRootBase
    {
        #region [ Select ]
        public DataTable SelectByPk(long batchNo)
        {
            return Fill("SELECT * FROM PAYBATCH WHERE BatchNo = ?", batchNo);
        }

        // The batch grid reads its 21 columns by position: 0-8 the batch row (hidden), 9 the
        // account name, 10-16 the shown copies of 2-8, 17 AccLevel, 18 SelectGen, 19 and 20 the
        // item count and amount. A user sees the batches of the company whose debit account is
        // assigned to him.
        private const string SelectRight =
            "SELECT b.BatchNo, b.ComCode, b.DebitAccountNo, b.FeeAccountNo, b.CustRef, b.SendDate, b.BatchRef, b.ValueDate, b.PromptpayCycle, " +
            "a.AccountName, b.DebitAccountNo AS DebitAccount, b.FeeAccountNo AS FeeAccount, b.CustRef AS CustReference, b.SendDate AS GenDate, " +
            "b.BatchRef AS BatchReference, b.ValueDate AS PayDate, b.PromptpayCycle AS PayCycle, b.AccLevel, b.SelectGen, " +
            "(SELECT COUNT(*) FROM PAYTXN t WHERE t.BatchNo = b.BatchNo) AS TotalItem, " +
            "(SELECT SUM(t.PayAmount) FROM PAYTXN t WHERE t.BatchNo = b.BatchNo) AS TotalAmount " +
            "FROM ((PAYBATCH b INNER JOIN [COMPANY] c ON b.ComCode = c.COMcode) " +
            "INNER JOIN [COM_ACCOUNT] a ON (a.ComNo = c.ComNo AND a.AccountNo = b.DebitAccountNo)) " +
            "INNER JOIN COMACCOUNTUSERID u ON (u.ComNo = a.ComNo AND u.AccountNo = a.AccountNo) " +
            "WHERE c.ComNo = ? AND u.UserNo = ?";

        // accLevel is the company's vendor level; batches are always seen by account.
        public DataTable SelectAllRight(long comNo, long userNo, bool accLevel)
        {
            return Money(Fill(SelectRight + " ORDER BY b.BatchNo", comNo, userNo), "TotalAmount");
        }

        public DataTable SelectAllRightSelectGen(long comNo, long userNo, bool accLevel)
        {
            return Money(Fill(SelectRight + " AND b.SelectGen = ? ORDER BY b.BatchNo", comNo, userNo, true), "TotalAmount");
        }

        public DataTable SelectBatchTotal(long batchNo)
        {
            return Fill("SELECT COUNT(*) AS CountTxn, SUM(PayAmount) AS SumTxn FROM PAYTXN WHERE BatchNo = ?", batchNo);
        }

        // A SUM comes back typed by its values (whole sums as integers); the grid writes decimal
        // totals into the column, so it is made Decimal.
        private static DataTable Money(DataTable dt, string column)
        {
            DataTable dtMoney = dt.Clone();
            dtMoney.Columns[column].DataType = typeof(decimal);
            foreach (DataRow dr in dt.Rows)
                dtMoney.ImportRow(dr);
            return dtMoney;
        }
        #endregion [ Select ]

        #region [ Insert / Update / Delete ]
        public bool Insert(string comCode, string debitAccountNo, string feeAccountNo, string custRef, DateTime sendDate, string batchRef, DateTime valueDate, string promptpayCycle, bool accLevel, bool selectGen)
        {
            return Execute("INSERT INTO PAYBATCH (ComCode, DebitAccountNo, FeeAccountNo, CustRef, SendDate, BatchRef, ValueDate, PromptpayCycle, AccLevel, SelectGen) " +
                "VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?)",
                comCode, debitAccountNo, feeAccountNo, custRef, sendDate, batchRef, valueDate.Date, promptpayCycle, accLevel, selectGen) > 0;
        }

        public bool UpdateByPk(string comCode, string debitAccountNo, string feeAccountNo, string custRef, DateTime sendDate, string batchRef, DateTime valueDate, string promptpayCycle, bool accLevel, bool selectGen, long batchNo)
        {
            return Execute("UPDATE PAYBATCH SET ComCode = ?, DebitAccountNo = ?, FeeAccountNo = ?, CustRef = ?, SendDate = ?, BatchRef = ?, " +
                "ValueDate = ?, PromptpayCycle = ?, AccLevel = ?, SelectGen = ? WHERE BatchNo = ?",
                comCode, debitAccountNo, feeAccountNo, custRef, sendDate, batchRef, valueDate.Date, promptpayCycle, accLevel, selectGen, batchNo) > 0;
        }

        public bool UpdateByIxBatchno(bool selectGen, long batchNo)
        {
            return Execute("UPDATE PAYBATCH SET SelectGen = ? WHERE BatchNo = ?", selectGen, batchNo) > 0;
        }

        // The batch goes with its transactions and their WHT and invoice lines.
        public bool TransDeleteByIxBatchno(long batchNo)
        {
            return Trans(tran =>
            {
                blPAYTXN.DeleteTxns(tran, "BatchNo", batchNo);
                return Execute(tran, "DELETE FROM PAYBATCH WHERE BatchNo = ?", batchNo) > 0;
            });
        }
        #endregion [ Insert / Update / Delete ]
    }
}
