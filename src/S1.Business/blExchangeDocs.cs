/*
 * Reads and maintains the ExchangeDocs lookup rows through the base class's Fill, Search and
 * Execute helpers, with the text Code as the key.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace S1.Business
{
    /// <summary>
    /// Documents a cheque payee exchanges at pickup (table ExchangeDocs).
    /// </summary>
    public class blExchangeDocs : _blRootBase
    {
        public DataTable SelectAll()
        {
            return Fill("SELECT Code, DescEn, DescTh FROM ExchangeDocs ORDER BY Code");
        }

        /// <summary>
        /// This is the list-screen overload. It passes an empty fixed filter and an empty parameter
        /// list, so the caller's search, scope and order arguments do the narrowing and sorting.
        /// </summary>
        public DataTable SelectAll(bool all, string fields, string search, string matchType, string searchFields, string scope, string orderBy, string orderDir)
        {
            return Search("ExchangeDocs", "", new List<object>(), all, fields, search, matchType, searchFields, scope, orderBy, orderDir);
        }

        public DataTable SelectByPk(string code)
        {
            return Fill("SELECT * FROM ExchangeDocs WHERE Code = ?", code);
        }

        /// <summary>
        /// Runs the same query as SelectByPk under a second name.
        /// </summary>
        public DataTable SelectByPkCode(string code)
        {
            return SelectByPk(code);
        }

        public bool Insert(string code, string descEn, string descTh)
        {
            return Execute("INSERT INTO ExchangeDocs (Code, DescEn, DescTh) VALUES (?, ?, ?)", code, descEn, descTh) > 0;
        }

        /// <summary>
        /// oldCode finds the row, so Code itself can be changed. The result is true when the old
        /// code matched a row.
        /// </summary>
        public bool UpdateByPk(string code, string descEn, string descTh, string oldCode)
        {
            return Execute("UPDATE ExchangeDocs SET Code = ?, DescEn = ?, DescTh = ? WHERE Code = ?", code, descEn, descTh, oldCode) > 0;
        }

        // frmMaster calls this outside any try: a database error gives false.
        public bool DeleteByPk(string code)
        {
            try { return Execute("DELETE FROM ExchangeDocs WHERE Code = ?", code) > 0; }
            catch { return false; }
        }
    }
}
