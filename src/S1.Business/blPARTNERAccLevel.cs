/*
 * Keeps account-level vendor rows in PARTNERAccLevel; these carry the PARTNER columns plus
 * AccountNo in their key. Insert and UpdateByIx borrow blPARTNER's SQL builders, so the values
 * after the keys follow blPARTNER.Columns. Visibility goes by account: SelectAllRight joins
 * COMACCOUNTUSERID on both company and account, and SelectCorpIDAcc calls it with no search or
 * extra filter.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace S1.Business
{
    /// <summary>
    /// Account-level vendors (table PARTNERAccLevel), keyed by COMcode, AccountNo and PNcode; the
    /// columns are PARTNER's.
    /// </summary>
    public class blPARTNERAccLevel : _blRootBase
    {
        /// <summary>
        /// Looks up by the three-part text key. The RecNo overload below gives the row identity
        /// that update and delete use.
        /// </summary>
        public DataTable SelectByPk(string comCode, string accountNo, string pnCode)
        {
            return Fill("SELECT * FROM PARTNERAccLevel WHERE COMcode = ? AND AccountNo = ? AND PNcode = ?", comCode, accountNo, pnCode);
        }

        public DataTable SelectByPk(long recNo)
        {
            return Fill("SELECT * FROM PARTNERAccLevel WHERE RecNo = ?", recNo);
        }

        // Every vendor of the account, by PNcode.
        public DataTable SelectCorpIDAcc(long comNo, long userNo, string accountNo)
        {
            // Passes all = true with empty filter and search arguments. The company, user and
            // account conditions of SelectAllRight still apply, so a user not assigned to the
            // account gets no rows.
            return SelectAllRight(comNo, userNo, accountNo, true, "", "", "", "", "", "PNcode", "ASC");
        }

        // The vendors of one account of the company, when the user is assigned to that account.
        // The grid reads the columns by position: 0 RecNo (key), 1 PNcode, 2-6 shown, 7-15 hidden.
        public DataTable SelectAllRight(long comNo, long userNo, string accountNo, bool all, string extraWhere, string search, string matchType, string searchFields, string scope, string orderBy, string orderDir)
        {
            // The join on COMACCOUNTUSERID matches both ComNo and AccountNo, so assignment to the
            // company alone is not enough. The three fixed placeholders take comNo, userNo and
            // accountNo in that order. extraWhere is added after them as raw SQL with AND.
            return Search("(PARTNERAccLevel INNER JOIN [COMPANY] ON PARTNERAccLevel.COMcode = [COMPANY].COMcode) " +
                "INNER JOIN COMACCOUNTUSERID ON ([COMPANY].ComNo = COMACCOUNTUSERID.ComNo AND PARTNERAccLevel.AccountNo = COMACCOUNTUSERID.AccountNo)",
                "[COMPANY].ComNo = ? AND COMACCOUNTUSERID.UserNo = ? AND PARTNERAccLevel.AccountNo = ?" + (string.IsNullOrEmpty(extraWhere) ? "" : " AND " + extraWhere),
                new List<object> { comNo, userNo, accountNo }, all,
                "PARTNERAccLevel.RecNo, PNcode, PNname_th, PNname_en, PNtax, PNtax_type, PNpay_type, PARTNERAccLevel.COMcode, " +
                "PARTNERAccLevel.AccountNo, ProductCode, PNbank, PNacc, PNcharge, PNlocation, PNdelivery, Remark",
                search, matchType, searchFields, scope, orderBy, orderDir);
        }

        public bool Insert(string comCode, string accountNo, string PNcode, string PNpay_type, string PNtax, string PNtax_type, string PNname_th, string PNname_en, string PNaddress1, string PNaddress2, string PNaddress3, string AltWhtName, string AltWhtaddress1, string AltWhtaddress2, string AltWhtaddress3, string PNemail, string PNfax, string PNmobile, string PNadvice, string ProductCode, string PNbank, string PNacc, string PNcharge, string PNlocation, string PNdelivery, string PNexchangeDocs, string Remark, string zMaker, DateTime zMakeDate, string zMakeStatus, string zAuthorizer, DateTime zAuthDate, string zAuthStatus)
        {
            // The keys "COMcode, AccountNo" give 33 placeholders: comCode and accountNo come
            // first, then the 31 values in blPARTNER.Columns order.
            return Execute(blPARTNER.InsertSql("PARTNERAccLevel", "COMcode, AccountNo"), comCode, accountNo, PNcode, PNpay_type, PNtax, PNtax_type,
                PNname_th, PNname_en, PNaddress1, PNaddress2, PNaddress3, AltWhtName, AltWhtaddress1, AltWhtaddress2, AltWhtaddress3, PNemail,
                PNfax, PNmobile, PNadvice, ProductCode, PNbank, PNacc, PNcharge, PNlocation, PNdelivery, PNexchangeDocs, Remark,
                zMaker, zMakeDate, zMakeStatus, zAuthorizer, zAuthDate, zAuthStatus) > 0;
        }

        public bool UpdateByIx(string PNcode, string PNpay_type, string PNtax, string PNtax_type, string PNname_th, string PNname_en, string PNaddress1, string PNaddress2, string PNaddress3, string AltWhtName, string AltWhtaddress1, string AltWhtaddress2, string AltWhtaddress3, string PNemail, string PNfax, string PNmobile, string PNadvice, string ProductCode, string PNbank, string PNacc, string PNcharge, string PNlocation, string PNdelivery, string PNexchangeDocs, string Remark, string zMaker, DateTime zMakeDate, string zMakeStatus, string zAuthorizer, DateTime zAuthDate, string zAuthStatus, long recNo)
        {
            // The SET list is blPARTNER.Columns alone, so COMcode and AccountNo keep their
            // inserted values. recNo, the last argument, picks the row.
            return Execute(blPARTNER.UpdateSql("PARTNERAccLevel"), PNcode, PNpay_type, PNtax, PNtax_type, PNname_th, PNname_en,
                PNaddress1, PNaddress2, PNaddress3, AltWhtName, AltWhtaddress1, AltWhtaddress2, AltWhtaddress3, PNemail, PNfax, PNmobile,
                PNadvice, ProductCode, PNbank, PNacc, PNcharge, PNlocation, PNdelivery, PNexchangeDocs, Remark,
                zMaker, zMakeDate, zMakeStatus, zAuthorizer, zAuthDate, zAuthStatus, recNo) > 0;
        }

        public bool DeleteByIxRecNo(long recNo)
        {
            // Deletes by RecNo only; the result is false when no row matched.
            return Execute("DELETE FROM PARTNERAccLevel WHERE RecNo = ?", recNo) > 0;
        }
    }
}
