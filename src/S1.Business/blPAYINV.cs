/*
 * Reads and saves the invoice lines of one PAYTXN transaction, each keyed by InvNo and tied to it
 * by TxnNo.
 */
using System;
using System.Data;
using System.Linq;

namespace S1.Business
{
    /// <summary>
    /// Invoice lines of a payment transaction (table PAYINV).
    /// </summary>
    public class blPAYINV : _blRootBase
    {
        public DataTable SelectByIxTxnNo(long txnNo)
        {
            return Fill("SELECT * FROM PAYINV WHERE TxnNo = ? ORDER BY InvNo", txnNo);
        }

        // Saves the "INV" table of frmPayInv or of an import under txnNo, by each row's Action,
        // the same way as blPAYWHT.
        public bool Trans_Insert_Update_Delete(long txnNo, DataTable lines)
        {
            // A table without an Action column counts as nothing to save, so true comes back
            // without opening a transaction.
            if (!lines.Columns.Contains("Action")) return true;
            return Trans(tran =>
            {
                foreach (DataRow dr in lines.Rows)
                {
                    string strAction = dr["Action"].ToString();
                    long lngInvNo = Convert.ToInt64(dr["InvNo"]);
                    // InvNo comes last so that the first nine values fit the INSERT and all ten
                    // fit the UPDATE, whose WHERE InvNo takes the tenth.
                    object[] values = { txnNo, dr["InvoiceNo"], dr["InvAmount"], dr["InvDate"], dr["InvDesc"], dr["PONo"], dr["VatAmount"], dr["WhtAmount"], dr["PrintLanguage"], lngInvNo };
                    // An EDIT row with InvNo 0 was never stored, so it is inserted. A DEL row with
                    // InvNo 0 is skipped, and any other Action value does nothing.
                    if (strAction == "ADD" || (strAction == "EDIT" && lngInvNo == 0))
                        Execute(tran, "INSERT INTO PAYINV (TxnNo, InvoiceNo, InvAmount, InvDate, InvDesc, PONo, VatAmount, WhtAmount, PrintLanguage) VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?)",
                            values.Take(9).ToArray());
                    else if (strAction == "EDIT")
                        Execute(tran, "UPDATE PAYINV SET TxnNo = ?, InvoiceNo = ?, InvAmount = ?, InvDate = ?, InvDesc = ?, PONo = ?, VatAmount = ?, WhtAmount = ?, PrintLanguage = ? WHERE InvNo = ?", values);
                    else if (strAction == "DEL" && lngInvNo != 0)
                        Execute(tran, "DELETE FROM PAYINV WHERE InvNo = ?", lngInvNo);
                }
                // Rows are written in table order inside one transaction, and true is returned
                // once the loop finishes.
                return true;
            });
        }
    }
}
