/*
 * Stores payment transactions in PAYTXN and answers the batch screens' per-transaction and grouped
 * queries. Insert and UpdateByIxTxnno both run their arguments through Values, whose order must
 * match Columns, and both build their SQL text from that same list. Insert runs inside Trans so
 * that the TxnNo read back belongs to the row it just added; the caller then saves WHT and invoice
 * lines under that number. DeleteTxns is shared with blPAYBATCH and removes PAYWHT and PAYINV
 * lines before the transactions they hang on.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Linq;

namespace S1.Business
{
    /// <summary>
    /// Payment transactions of a batch (table PAYTXN), with their WHT lines (PAYWHT) and invoice
    /// lines (PAYINV) under TxnNo.
    /// </summary>
    public class blPAYTXN : _blRootBase
    {
        #region [ Columns ]
        // The columns in the order of the Insert and Update parameters (the trailing flag, always
        // true, is not stored).
        private const string Columns = "BatchNo, ProductCode, PNcode, PNtax, PNtax_type, PNname_th, PNname_en, PNaddress1, PNaddress2, PNaddress3, " +
            "AltWhtName, AltWhtaddress1, AltWhtaddress2, AltWhtaddress3, PNemail, PNfax, PNmobile, PNadvice, PNbank, PNacc, PNcharge, PNlocation, " +
            "PNdelivery, PNexchangeDocs, CrtPresent, InvPresent, WhtPresent, PayAmount, WhtTotal, WhtTotalAmount, InvTotal, InvTotalAmount, " +
            "CustRef, CustRemark, PaymentTypeCode, ServicesType, WHTRunNo, WHTSeqNo, WHTSignatory, WHTPayType, WHTRemark, WHTDeductDate, Remark, " +
            "zMaker, zMakeDate, zMakeStatus, zAuthorizer, zAuthDate, zAuthStatus, Pay_Type";

        /// <summary>
        /// Packs the 50 parameters in Columns order. WHTDeductDate is cut to its date, so any time
        /// part is dropped, while zMakeDate and zAuthDate are stored as given.
        /// </summary>
        private static object[] Values(long BatchNo, string ProductCode, string PNcode, string PNtax, string PNtax_type, string PNname_th, string PNname_en, string PNaddress1, string PNaddress2, string PNaddress3, string AltWhtName, string AltWhtaddress1, string AltWhtaddress2, string AltWhtaddress3, string PNemail, string PNfax, string PNmobile, string PNadvice, string PNbank, string PNacc, string PNcharge, string PNlocation, string PNdelivery, string PNexchangeDocs, bool CrtPresent, bool InvPresent, bool WhtPresent, decimal PayAmount, int WhtTotal, decimal WhtTotalAmount, int InvTotal, decimal InvTotalAmount, string CustRef, string CustRemark, string PaymentTypeCode, string ServicesType, string WHTRunNo, string WHTSeqNo, string WHTSignatory, string WHTPayType, string WHTRemark, DateTime WHTDeductDate, string Remark, string zMaker, DateTime zMakeDate, string zMakeStatus, string zAuthorizer, DateTime zAuthDate, string zAuthStatus, string Pay_Type)
        {
            return new object[] { BatchNo, ProductCode, PNcode, PNtax, PNtax_type, PNname_th, PNname_en, PNaddress1, PNaddress2, PNaddress3,
                AltWhtName, AltWhtaddress1, AltWhtaddress2, AltWhtaddress3, PNemail, PNfax, PNmobile, PNadvice, PNbank, PNacc, PNcharge, PNlocation,
                PNdelivery, PNexchangeDocs, CrtPresent, InvPresent, WhtPresent, PayAmount, WhtTotal, WhtTotalAmount, InvTotal, InvTotalAmount,
                CustRef, CustRemark, PaymentTypeCode, ServicesType, WHTRunNo, WHTSeqNo, WHTSignatory, WHTPayType, WHTRemark, WHTDeductDate.Date, Remark,
                zMaker, zMakeDate, zMakeStatus, zAuthorizer, zAuthDate, zAuthStatus, Pay_Type };
        }
        #endregion [ Columns ]

        #region [ Insert / Update ]
        // Returns the new TxnNo, under which the caller saves the WHT and invoice lines.
        public long Insert(long BatchNo, string ProductCode, string PNcode, string PNtax, string PNtax_type, string PNname_th, string PNname_en, string PNaddress1, string PNaddress2, string PNaddress3, string AltWhtName, string AltWhtaddress1, string AltWhtaddress2, string AltWhtaddress3, string PNemail, string PNfax, string PNmobile, string PNadvice, string PNbank, string PNacc, string PNcharge, string PNlocation, string PNdelivery, string PNexchangeDocs, bool CrtPresent, bool InvPresent, bool WhtPresent, decimal PayAmount, int WhtTotal, decimal WhtTotalAmount, int InvTotal, decimal InvTotalAmount, string CustRef, string CustRemark, string PaymentTypeCode, string ServicesType, string WHTRunNo, string WHTSeqNo, string WHTSignatory, string WHTPayType, string WHTRemark, DateTime WHTDeductDate, string Remark, string zMaker, DateTime zMakeDate, string zMakeStatus, string zAuthorizer, DateTime zAuthDate, string zAuthStatus, string Pay_Type, bool flag)
        {
            // Builds the values before the transaction opens, so the transaction holds only the
            // insert and the key read.
            object[] values = Values(BatchNo, ProductCode, PNcode, PNtax, PNtax_type, PNname_th, PNname_en, PNaddress1, PNaddress2, PNaddress3, AltWhtName, AltWhtaddress1, AltWhtaddress2, AltWhtaddress3, PNemail, PNfax, PNmobile, PNadvice, PNbank, PNacc, PNcharge, PNlocation, PNdelivery, PNexchangeDocs, CrtPresent, InvPresent, WhtPresent, PayAmount, WhtTotal, WhtTotalAmount, InvTotal, InvTotalAmount, CustRef, CustRemark, PaymentTypeCode, ServicesType, WHTRunNo, WHTSeqNo, WHTSignatory, WHTPayType, WHTRemark, WHTDeductDate, Remark, zMaker, zMakeDate, zMakeStatus, zAuthorizer, zAuthDate, zAuthStatus, Pay_Type);
            return Trans(tran =>
            {
                // One placeholder per value, so 50 "?" marks match the 50 names in Columns.
                Execute(tran, "INSERT INTO PAYTXN (" + Columns + ") VALUES (" + string.Join(", ", Enumerable.Repeat("?", values.Length)) + ")", values);
                // The key is read on tran, the same connection and transaction that added the row,
                // before Trans ends.
                return Identity(tran);
            });
        }

        public bool UpdateByIxTxnno(long BatchNo, string ProductCode, string PNcode, string PNtax, string PNtax_type, string PNname_th, string PNname_en, string PNaddress1, string PNaddress2, string PNaddress3, string AltWhtName, string AltWhtaddress1, string AltWhtaddress2, string AltWhtaddress3, string PNemail, string PNfax, string PNmobile, string PNadvice, string PNbank, string PNacc, string PNcharge, string PNlocation, string PNdelivery, string PNexchangeDocs, bool CrtPresent, bool InvPresent, bool WhtPresent, decimal PayAmount, int WhtTotal, decimal WhtTotalAmount, int InvTotal, decimal InvTotalAmount, string CustRef, string CustRemark, string PaymentTypeCode, string ServicesType, string WHTRunNo, string WHTSeqNo, string WHTSignatory, string WHTPayType, string WHTRemark, DateTime WHTDeductDate, string Remark, string zMaker, DateTime zMakeDate, string zMakeStatus, string zAuthorizer, DateTime zAuthDate, string zAuthStatus, string Pay_Type, bool flag, long txnNo)
        {
            object[] values = Values(BatchNo, ProductCode, PNcode, PNtax, PNtax_type, PNname_th, PNname_en, PNaddress1, PNaddress2, PNaddress3, AltWhtName, AltWhtaddress1, AltWhtaddress2, AltWhtaddress3, PNemail, PNfax, PNmobile, PNadvice, PNbank, PNacc, PNcharge, PNlocation, PNdelivery, PNexchangeDocs, CrtPresent, InvPresent, WhtPresent, PayAmount, WhtTotal, WhtTotalAmount, InvTotal, InvTotalAmount, CustRef, CustRemark, PaymentTypeCode, ServicesType, WHTRunNo, WHTSeqNo, WHTSignatory, WHTPayType, WHTRemark, WHTDeductDate, Remark, zMaker, zMakeDate, zMakeStatus, zAuthorizer, zAuthDate, zAuthStatus, Pay_Type);
            // Replace turns each ", " into " = ?, " and the appended " = ?" covers the last name,
            // giving 50 SET placeholders. txnNo is added as the 51st value for WHERE TxnNo. This
            // split looks for comma-space where blPARTNER.UpdateSql looks for a comma, and each
            // matches the way its own list is written.
            return Execute("UPDATE PAYTXN SET " + Columns.Replace(", ", " = ?, ") + " = ? WHERE TxnNo = ?", values.Concat(new object[] { txnNo }).ToArray()) > 0;
        }
        #endregion [ Insert / Update ]

        #region [ Select ]
        public DataTable SelectByPk(long txnNo)
        {
            return Fill("SELECT * FROM PAYTXN WHERE TxnNo = ?", txnNo);
        }

        // The item grid reads these 23 columns by position.
        public DataTable SelectByIxBatchno(long batchNo)
        {
            // Adding or moving a column here shifts every later position the grid reads. Rows come
            // in TxnNo order.
            return Fill("SELECT TxnNo, BatchNo, ProductCode, PNcode, PNname_th, PNname_en, CustRef, PayAmount, PNtax, PNtax_type, PNbank, PNacc, " +
                "PNcharge, PNlocation, PNdelivery, PNadvice, CustRemark, WhtTotal, WhtTotalAmount, InvTotal, InvTotalAmount, WHTRunNo, WHTSeqNo " +
                "FROM PAYTXN WHERE BatchNo = ? ORDER BY TxnNo", batchNo);
        }

        /// <summary>
        /// Returns every PAYTXN column of the batch, in TxnNo order.
        /// </summary>
        public DataTable SelectByIxBatchnoAll(long batchNo)
        {
            return Fill("SELECT * FROM PAYTXN WHERE BatchNo = ? ORDER BY TxnNo", batchNo);
        }

        /// <summary>
        /// Returns the same rows as SelectByIxBatchnoAll.
        /// </summary>
        public DataTable SelectByIxBatchnoAllValidate(long batchNo)
        {
            return SelectByIxBatchnoAll(batchNo);
        }

        // Count and amount per product and pickup location, over every transaction of the batch.
        public DataTable SelectByIxBatchnoGroupBy(long batchNo)
        {
            // Transactions with the same product and location merge into one row. For example, two
            // rows with one product at one location paying 100 and 250 give a single row with Txn
            // 2 and PayAmt 350.
            return Fill("SELECT ProductCode, PNlocation, COUNT(*) AS Txn, SUM(PayAmount) AS PayAmt FROM PAYTXN WHERE BatchNo = ? " +
                "GROUP BY ProductCode, PNlocation", batchNo);
        }

        /// <summary>
        /// This aggregate list is shared by the two grouped queries below. Txn counts rows, Wht and
        /// Inv add up each transaction's WhtTotal and InvTotal counts, and the Amt columns add up
        /// the money.
        /// </summary>
        private const string Totals = "COUNT(*) AS Txn, SUM(PayAmount) AS PayAmt, SUM(WhtTotal) AS Wht, SUM(WhtTotalAmount) AS WhtAmt, " +
            "SUM(InvTotal) AS Inv, SUM(InvTotalAmount) AS InvAmt";

        // The BAHTNET transactions in one row: Txn is how many there are.
        public DataTable SelectByIxBatchnoGroupByBNT(long batchNo)
        {
            // Grouping by ProductCode alone puts every BNT transaction into one row whatever its
            // location; MIN shows the lowest location value. A batch with no BNT transactions
            // yields no row at all.
            return Fill("SELECT ProductCode, MIN(PNlocation) AS PNlocation, " + Totals + " FROM PAYTXN WHERE BatchNo = ? AND ProductCode = ? " +
                "GROUP BY ProductCode", batchNo, "BNT");
        }

        public DataTable SelectByIxBatchnoGroupByExcludeBNT(long batchNo)
        {
            // This is the counterpart of the BNT query: other products are still split by
            // location. ProductCode <> ? also leaves out rows whose ProductCode is NULL.
            return Fill("SELECT ProductCode, PNlocation, " + Totals + " FROM PAYTXN WHERE BatchNo = ? AND ProductCode <> ? " +
                "GROUP BY ProductCode, PNlocation", batchNo, "BNT");
        }

        public DataTable SelectByIxBatchnoBNT(long batchNo)
        {
            // Lists the BNT transactions one by one, with the amounts that the grouped BNT query
            // adds up.
            return Fill("SELECT TxnNo, ProductCode, PNlocation, PayAmount, WhtTotal, WhtTotalAmount, InvTotal, InvTotalAmount FROM PAYTXN " +
                "WHERE BatchNo = ? AND ProductCode = ? ORDER BY TxnNo", batchNo, "BNT");
        }
        #endregion [ Select ]

        #region [ Delete ]
        public bool TransDeleteByIxTxnno(long txnNo)
        {
            // Returns true when the transaction row itself was deleted; its WHT and invoice lines
            // go first, in the same transaction.
            return Trans(tran => DeleteTxns(tran, "TxnNo", txnNo) > 0);
        }

        // Every transaction of the batch goes; the batch stays.
        public bool TransDeleteByIxBatchno(long batchNo)
        {
            return Trans(tran =>
            {
                // A batch with no transactions still answers true, since zero rows deleted is not
                // treated as a failure here.
                DeleteTxns(tran, "BatchNo", batchNo);
                return true;
            });
        }

        // Deletes the transactions whose column (TxnNo or BatchNo) holds the key, with their
        // WHT and invoice lines; returns how many transactions went.
        internal static int DeleteTxns(OleDbTransaction tran, string column, long key)
        {
            // The subquery is kept as text and reused, so both line deletes pick their
            // transactions by the same column and key.
            string txns = "SELECT TxnNo FROM PAYTXN WHERE " + column + " = ?";
            // The lines are removed before PAYTXN because, once the transactions are gone, this
            // subquery would find nothing and the lines would stay behind.
            Execute(tran, "DELETE FROM PAYWHT WHERE TxnNo IN (" + txns + ")", key);
            Execute(tran, "DELETE FROM PAYINV WHERE TxnNo IN (" + txns + ")", key);
            // The count returned covers PAYTXN rows only, not the WHT or invoice lines deleted
            // above.
            return Execute(tran, "DELETE FROM PAYTXN WHERE " + column + " = ?", key);
        }
        #endregion [ Delete ]
    }
}
