/*
 * Reads, adds, changes and removes company debit accounts through _blRootBase, each call opening
 * its own connection or, for the two multi-table changes, one Trans transaction. Update and delete
 * find the account by RecNo and carry the change to the rows that name it by company and number:
 * user assignments, and, when renumbered, vendor and batch rows. Delete turns any failure into
 * false; insert and update let exceptions reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace S1.Business
{
    /// <summary>
    /// Company debit accounts (table [COM_ACCOUNT]).
    /// </summary>
    public class blCOMACCOUNT : _blRootBase
    {
        public DataTable SelectByPk(long comNo, string accountNo)
        {
            return Fill("SELECT * FROM [COM_ACCOUNT] WHERE ComNo = ? AND AccountNo = ?", comNo, accountNo);
        }

        /// <summary>
        /// The inner join drops an account whose ComNo has no COMPANY row.
        /// </summary>
        public DataTable SelectByPkJoinCompany(string bankCode, string branchCode, string accountNo)
        {
            return Fill("SELECT [COM_ACCOUNT].*, [COMPANY].COMcode FROM [COM_ACCOUNT] INNER JOIN [COMPANY] ON [COM_ACCOUNT].ComNo = [COMPANY].ComNo " +
                "WHERE [COM_ACCOUNT].BankCode = ? AND [COM_ACCOUNT].BranchCode = ? AND [COM_ACCOUNT].AccountNo = ?", bankCode, branchCode, accountNo);
        }

        public DataTable SelectByIxRecno(long recNo)
        {
            return Fill("SELECT * FROM [COM_ACCOUNT] WHERE RecNo = ?", recNo);
        }

        /// <summary>
        /// ComNo exists in both joined tables, so fields, searchFields and orderBy may need
        /// [COM_ACCOUNT]. or [COMPANY]. before it.
        /// </summary>
        public DataTable SelectJoinAll(bool all, string fields, string search, string matchType, string searchFields, string scope, string orderBy, string orderDir)
        {
            return Search("[COM_ACCOUNT] INNER JOIN [COMPANY] ON [COM_ACCOUNT].ComNo = [COMPANY].ComNo", "", new List<object>(),
                all, fields, search, matchType, searchFields, scope, orderBy, orderDir);
        }

        /// <summary>
        /// crtDate passes through Value: a time of day is kept as yyyy-MM-dd HH:mm:ss, and
        /// DateTime.MinValue becomes NULL.
        /// </summary>
        public bool Insert(long comNo, string accountNo, string bankCode, string accountName, string branchCode, string customerRef, bool splitTxn, bool crtPresent, bool invPresent, bool whtPresent, string trfCodeScbAccout, string trfCodeOthersBank, string accClearingHouse, string chqCodeSameArea, string chqCodeOthersArea, DateTime crtDate)
        {
            return Execute("INSERT INTO [COM_ACCOUNT] (ComNo, AccountNo, BankCode, AccountName, BranchCode, CustomerRef, SplitTxn, CrtPresent, InvPresent, WhtPresent, " +
                "TrfCodeScbAccout, TrfCodeOthersBank, AccClearingHouse, ChqCodeSameArea, ChqCodeOthersArea, CrtDate) VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)",
                comNo, accountNo, bankCode, accountName, branchCode, customerRef, splitTxn, crtPresent, invPresent, whtPresent,
                trfCodeScbAccout, trfCodeOthersBank, accClearingHouse, chqCodeSameArea, chqCodeOthersArea, crtDate) > 0;
        }

        // The account's user assignments follow it to its new company and number; a new number is
        // also carried into the company's account-level vendors and batches. frmComAccount passes
        // the chosen company again as comNoKey; the old company is read from the row. The old
        // cheque codes are not needed here.
        public bool TransUpdateByIxRecno(long comNo, string accountNo, string bankCode, string accountName, string branchCode, string customerRef, bool splitTxn, bool crtPresent, bool invPresent, bool whtPresent, string trfCodeScbAccout, string trfCodeOthersBank, string accClearingHouse, string chqCodeSameArea, string chqCodeOthersArea, DateTime crtDate, long recNo, long comNoKey, string oldAccountNo, string oldChqCodeSameArea, string oldChqCodeOthersArea)
        {
            return Trans(tran =>
            {
                // The old ComNo must be read before the update below overwrites it.
                DataTable dtOld = Fill(tran.Connection, tran, "SELECT ComNo FROM [COM_ACCOUNT] WHERE RecNo = ?", recNo);
                // With no row for recNo nothing is written, and the transaction commits an empty
                // change.
                if (dtOld.Rows.Count == 0) return false;
                long oldComNo = Convert.ToInt64(dtOld.Rows[0]["ComNo"]);
                Execute(tran, "UPDATE [COM_ACCOUNT] SET ComNo = ?, AccountNo = ?, BankCode = ?, AccountName = ?, BranchCode = ?, CustomerRef = ?, SplitTxn = ?, CrtPresent = ?, " +
                    "InvPresent = ?, WhtPresent = ?, TrfCodeScbAccout = ?, TrfCodeOthersBank = ?, AccClearingHouse = ?, ChqCodeSameArea = ?, ChqCodeOthersArea = ?, CrtDate = ? WHERE RecNo = ?",
                    comNo, accountNo, bankCode, accountName, branchCode, customerRef, splitTxn, crtPresent, invPresent, whtPresent,
                    trfCodeScbAccout, trfCodeOthersBank, accClearingHouse, chqCodeSameArea, chqCodeOthersArea, crtDate, recNo);
                // oldAccountNo comes from the caller, not from the row, so it must be the number
                // the row held before.
                Execute(tran, "UPDATE COMACCOUNTUSERID SET ComNo = ?, AccountNo = ? WHERE ComNo = ? AND AccountNo = ?", comNo, accountNo, oldComNo, oldAccountNo);
                if (accountNo != oldAccountNo)
                {
                    // Vendor and batch rows name the company by code, so this subquery turns
                    // oldComNo into its code. The ? order becomes new number, old company number,
                    // old number, e.g. "222", 5, "111".
                    string strComCode = "(SELECT COMcode FROM [COMPANY] WHERE ComNo = ?)";
                    Execute(tran, "UPDATE PARTNERAccLevel SET AccountNo = ? WHERE COMcode = " + strComCode + " AND AccountNo = ?", accountNo, oldComNo, oldAccountNo);
                    // Debit and fee columns are updated separately, so a batch that uses the
                    // account for only one of them is still moved.
                    Execute(tran, "UPDATE PAYBATCH SET DebitAccountNo = ? WHERE ComCode = " + strComCode + " AND DebitAccountNo = ?", accountNo, oldComNo, oldAccountNo);
                    Execute(tran, "UPDATE PAYBATCH SET FeeAccountNo = ? WHERE ComCode = " + strComCode + " AND FeeAccountNo = ?", accountNo, oldComNo, oldAccountNo);
                }
                // True once the row was found; the update counts are not checked.
                return true;
            });
        }

        // The account goes with its user assignments. frmMaster calls this outside a try, so a
        // failure answers false.
        public bool DeleteByIxRecno(long recNo)
        {
            try
            {
                return Trans(tran =>
                {
                    // Assignments are removed first, because the EXISTS matches them through the
                    // account row, which must still be there.
                    Execute(tran, "DELETE FROM COMACCOUNTUSERID WHERE EXISTS (SELECT * FROM [COM_ACCOUNT] WHERE [COM_ACCOUNT].RecNo = ? " +
                        "AND [COM_ACCOUNT].ComNo = COMACCOUNTUSERID.ComNo AND [COM_ACCOUNT].AccountNo = COMACCOUNTUSERID.AccountNo)", recNo);
                    // True only when the account row itself was removed; a missing recNo deletes
                    // nothing and answers false.
                    return Execute(tran, "DELETE FROM [COM_ACCOUNT] WHERE RecNo = ?", recNo) > 0;
                });
            }
            catch
            {
                // Any exception, after Trans has rolled back, ends here as false.
                return false;
            }
        }
    }
}
