/*
 * Keeps company-level vendor rows in PARTNER, and builds the INSERT and UPDATE text from one
 * column list that blPARTNERAccLevel also uses for its own table. Insert and UpdateByIx pass their
 * values in the order of Columns, so the list, the generated SQL and the argument order must
 * change together. SelectAllRight joins PARTNER through COMPANY and COMUSERID, so a user gets only
 * the vendors of a company he is assigned to. Extra conditions from the caller are appended to
 * that fixed filter.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace S1.Business
{
    /// <summary>
    /// Company-level vendors (table PARTNER), keyed by COMcode and PNcode.
    /// </summary>
    public class blPARTNER : _blRootBase
    {
        // The columns that Insert and UpdateByIx write after the keys, in their parameter order.
        internal const string Columns = "PNcode, PNpay_type, PNtax, PNtax_type, PNname_th, PNname_en, PNaddress1, PNaddress2, PNaddress3, " +
            "AltWhtName, AltWhtaddress1, AltWhtaddress2, AltWhtaddress3, PNemail, PNfax, PNmobile, PNadvice, ProductCode, PNbank, PNacc, " +
            "PNcharge, PNlocation, PNdelivery, PNexchangeDocs, Remark, zMaker, zMakeDate, zMakeStatus, zAuthorizer, zAuthDate, zAuthStatus";

        // "INSERT INTO table (keys, Columns) VALUES (?, ...)" and "UPDATE table SET Columns = ? ... WHERE RecNo = ?".
        internal static string InsertSql(string table, string keys)
        {
            // There is one placeholder per name, counted by splitting the keys and Columns on
            // commas. With keys "COMcode", the 31 listed columns give 32 placeholders; with
            // "COMcode, AccountNo" they give 33. A key list therefore needs commas only between
            // names.
            int n = (keys + ", " + Columns).Split(',').Length;
            return "INSERT INTO " + table + " (" + keys + ", " + Columns + ") VALUES (" + string.Join(", ", Enumerable.Repeat("?", n)) + ")";
        }

        internal static string UpdateSql(string table)
        {
            // Each comma becomes " = ?," and a final " = ?" covers the last name, so every column
            // gets its own placeholder. RecNo, the last parameter, picks the row. The keys are not
            // in the SET list, so COMcode (and AccountNo in the account-level table) keep their
            // inserted values.
            return "UPDATE " + table + " SET " + Columns.Replace(",", " = ?,") + " = ? WHERE RecNo = ?";
        }

        public DataTable SelectByPk(string comCode, string pnCode)
        {
            return Fill("SELECT * FROM PARTNER WHERE COMcode = ? AND PNcode = ?", comCode, pnCode);
        }

        /// <summary>
        /// Looks up by the row identity that UpdateByIx and DeleteByIxRecNo also use.
        /// </summary>
        public DataTable SelectByPk(long recNo)
        {
            return Fill("SELECT * FROM PARTNER WHERE RecNo = ?", recNo);
        }

        // The vendors of the company, when the user is assigned to it. The grid reads the columns by
        // position: 0 RecNo (key), 1 PNcode, 2-6 shown, 7-11 hidden.
        public DataTable SelectAllRight(long comNo, long userNo, bool all, string extraWhere, string search, string matchType, string searchFields, string scope, string orderBy, string orderDir)
        {
            // The join runs on the text COMcode while the filter is on the numeric ComNo.
            // extraWhere is added as raw SQL with AND, and the parameter list carries only comNo
            // and userNo, in that order, for the two fixed placeholders.
            return Search("(PARTNER INNER JOIN [COMPANY] ON PARTNER.COMcode = [COMPANY].COMcode) " +
                "INNER JOIN COMUSERID ON [COMPANY].ComNo = COMUSERID.ComNo",
                "[COMPANY].ComNo = ? AND COMUSERID.UserNo = ?" + (string.IsNullOrEmpty(extraWhere) ? "" : " AND " + extraWhere),
                new List<object> { comNo, userNo }, all,
                "PARTNER.RecNo, PNcode, PNname_th, PNname_en, PNtax, PNtax_type, PNpay_type, PARTNER.COMcode, ProductCode, PNbank, PNacc, Remark",
                search, matchType, searchFields, scope, orderBy, orderDir);
        }

        /// <summary>
        /// comCode fills the key column COMcode; the remaining 31 values follow Columns in order.
        /// The result is true when a row was added.
        /// </summary>
        public bool Insert(string comCode, string PNcode, string PNpay_type, string PNtax, string PNtax_type, string PNname_th, string PNname_en, string PNaddress1, string PNaddress2, string PNaddress3, string AltWhtName, string AltWhtaddress1, string AltWhtaddress2, string AltWhtaddress3, string PNemail, string PNfax, string PNmobile, string PNadvice, string ProductCode, string PNbank, string PNacc, string PNcharge, string PNlocation, string PNdelivery, string PNexchangeDocs, string Remark, string zMaker, DateTime zMakeDate, string zMakeStatus, string zAuthorizer, DateTime zAuthDate, string zAuthStatus)
        {
            return Execute(InsertSql("PARTNER", "COMcode"), comCode, PNcode, PNpay_type, PNtax, PNtax_type, PNname_th, PNname_en,
                PNaddress1, PNaddress2, PNaddress3, AltWhtName, AltWhtaddress1, AltWhtaddress2, AltWhtaddress3, PNemail, PNfax, PNmobile,
                PNadvice, ProductCode, PNbank, PNacc, PNcharge, PNlocation, PNdelivery, PNexchangeDocs, Remark,
                zMaker, zMakeDate, zMakeStatus, zAuthorizer, zAuthDate, zAuthStatus) > 0;
        }

        /// <summary>
        /// Every Columns value, PNcode included, is written to the row whose RecNo is recNo, which
        /// is the last argument. The result is false when no row has that RecNo.
        /// </summary>
        public bool UpdateByIx(string PNcode, string PNpay_type, string PNtax, string PNtax_type, string PNname_th, string PNname_en, string PNaddress1, string PNaddress2, string PNaddress3, string AltWhtName, string AltWhtaddress1, string AltWhtaddress2, string AltWhtaddress3, string PNemail, string PNfax, string PNmobile, string PNadvice, string ProductCode, string PNbank, string PNacc, string PNcharge, string PNlocation, string PNdelivery, string PNexchangeDocs, string Remark, string zMaker, DateTime zMakeDate, string zMakeStatus, string zAuthorizer, DateTime zAuthDate, string zAuthStatus, long recNo)
        {
            return Execute(UpdateSql("PARTNER"), PNcode, PNpay_type, PNtax, PNtax_type, PNname_th, PNname_en,
                PNaddress1, PNaddress2, PNaddress3, AltWhtName, AltWhtaddress1, AltWhtaddress2, AltWhtaddress3, PNemail, PNfax, PNmobile,
                PNadvice, ProductCode, PNbank, PNacc, PNcharge, PNlocation, PNdelivery, PNexchangeDocs, Remark,
                zMaker, zMakeDate, zMakeStatus, zAuthorizer, zAuthDate, zAuthStatus, recNo) > 0;
        }

        public bool DeleteByIxRecNo(long recNo)
        {
            // Removes one vendor by RecNo only; the result is false when nothing matched.
            return Execute("DELETE FROM PARTNER WHERE RecNo = ?", recNo) > 0;
        }
    }
}
