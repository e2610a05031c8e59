using System;
using System.Data;
using System.Linq;

namespace S1.Business
{
    /// <summary>
    /// Withholding-tax lines of a payment transaction (table PAYWHT).
    /// </summary>
    public class blPAYWHT : _blRootBase
    {
        public DataTable SelectByIxTxnNo(long txnNo)
        {
            return Fill("SELECT * FROM PAYWHT WHERE TxnNo = ? ORDER BY WhtNo", txnNo);
        }

        // Saves the "WHT" table of frmPayWht or of an import under txnNo, row by row as its
        // Action says: ADD inserts, EDIT updates by WhtNo (inserts when the line has no number
        // yet), DEL deletes; rows loaded from the database (no Action) stay as they are. A table
        // without columns means the dialog was never opened.
        public bool Trans_Insert_Update_Delete(long txnNo, DataTable lines)
        {
            if (!lines.Columns.Contains("Action")) return true;
            return Trans(tran =>
            {
                foreach (DataRow dr in lines.Rows)
                {
                    string strAction = dr["Action"].ToString();
                    long lngWhtNo = Convert.ToInt64(dr["WhtNo"]);
                    object[] values = { txnNo, dr["WhtAmount"], dr["WhtIncomeType"], dr["WhtIncomeDesc"], dr["WhtDeductRate"], dr["WhtBaseAmount"], lngWhtNo };
                    if (strAction == "ADD" || (strAction == "EDIT" && lngWhtNo == 0))
                        Execute(tran, "INSERT INTO PAYWHT (TxnNo, WhtAmount, WhtIncomeType, WhtIncomeDesc, WhtDeductRate, WhtBaseAmount) VALUES (?, ?, ?, ?, ?, ?)",
                            values.Take(6).ToArray());
                    else if (strAction == "EDIT")
                        Execute(tran, "UPDATE PAYWHT SET TxnNo = ?, WhtAmount = ?, WhtIncomeType = ?, WhtIncomeDesc = ?, WhtDeductRate = ?, WhtBaseAmount = ? WHERE WhtNo = ?", values);
                    else if (strAction == "DEL" && lngWhtNo != 0)
                        Execute(tran, "DELETE FROM PAYWHT WHERE WhtNo = ?", lngWhtNo);
                }
                return true;
            });
        }
    }
}
