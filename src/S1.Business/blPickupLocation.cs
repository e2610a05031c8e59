/*
 * Maintains the pickup-location master table. It offers a searchable listing, the distinct
 * clearing houses, lookups by code, and insert, update and delete keyed on Code.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace S1.Business
{
    /// <summary>
    /// Cheque pickup locations (table PickupLocation). ProductType lists the pay types a
    /// location serves, e.g. "CXO"; the payment screens find them with a "contains" search.
    /// </summary>
    public class blPickupLocation : _blRootBase
    {
        public DataTable SelectAll(bool all, string fields, string search, string matchType, string searchFields, string scope, string orderBy, string orderDir)
        {
            return Search("PickupLocation", "", new List<object>(), all, fields, search, matchType, searchFields, scope, orderBy, orderDir);
        }

        /// <summary>
        /// GROUP BY returns each clearing house once. There is no ORDER BY, so the order is not
        /// fixed.
        /// </summary>
        public DataTable SelectByAllGroupByCleringHouse()
        {
            return Fill("SELECT ClearingHouse FROM PickupLocation GROUP BY ClearingHouse");
        }

        public DataTable SelectByPk(string code)
        {
            return Fill("SELECT * FROM PickupLocation WHERE Code = ?", code);
        }

        /// <summary>
        /// Same query as SelectByPk.
        /// </summary>
        public DataTable SelectByPkCode(string code)
        {
            return SelectByPk(code);
        }

        /// <summary>
        /// Gives true only when a row was inserted. Unlike DeleteByPk, database errors here are not
        /// caught.
        /// </summary>
        public bool Insert(string code, string descEn, string descTh, string clearingHouse, string productType)
        {
            return Execute("INSERT INTO PickupLocation (Code, DescEn, DescTh, ClearingHouse, ProductType) VALUES (?, ?, ?, ?, ?)",
                code, descEn, descTh, clearingHouse, productType) > 0;
        }

        /// <summary>
        /// oldCode finds the row, so the code itself can be changed. The result is false when no
        /// row had oldCode.
        /// </summary>
        public bool UpdateByPk(string code, string descEn, string descTh, string clearingHouse, string productType, string oldCode)
        {
            return Execute("UPDATE PickupLocation SET Code = ?, DescEn = ?, DescTh = ?, ClearingHouse = ?, ProductType = ? WHERE Code = ?",
                code, descEn, descTh, clearingHouse, productType, oldCode) > 0;
        }

        // frmMaster calls this outside any try: a database error gives false.
        public bool DeleteByPk(string code)
        {
            // The result is false both when no row matched and when Execute throws, so the caller
            // cannot tell these cases apart.
            try { return Execute("DELETE FROM PickupLocation WHERE Code = ?", code) > 0; }
            catch { return false; }
        }
    }
}
