using System;
using System.Collections.Generic;
using System.Data;

namespace S1.Business
{
    /// <summary>
    /// Product codes (table PRODUCTSCODE). ProductType holds one or more pay-type letters
    /// (C, E, X, O); ProductSameSCB / ProductOtherSCB mark transfer codes for the house bank and
    /// for other banks.
    /// </summary>
    public class blPRODUCTSCODE : _blRootBase
    {
        public DataTable SelectByPk(string productCode)
        {
            return Fill("SELECT * FROM PRODUCTSCODE WHERE ProductCode = ?", productCode);
        }

        public DataTable SelectByPkProductcode(string productCode)
        {
            return SelectByPk(productCode);
        }

        // Products whose type contains the pay-type letter. Description (code and detail) is the
        // display of the corporate account form.
        public DataTable SelectByProductType(string productType)
        {
            return SelectByProductType(productType, false, true);
        }

        // Transfer codes for the house bank (sameBank) or for other banks; noBankFilter drops
        // that condition.
        public DataTable SelectByProductType(string productType, bool sameBank, bool noBankFilter)
        {
            string strBank = noBankFilter ? "" : sameBank ? " AND ProductSameSCB <> 0" : " AND ProductOtherSCB <> 0";
            return Display(Fill("SELECT ProductCode, ProductDetail FROM PRODUCTSCODE WHERE ProductType LIKE ?" + strBank + " ORDER BY ProductCode",
                "%" + productType + "%"), "Description", "ProductCode", "  ", "ProductDetail");
        }

        public DataTable SelectAll(bool all, string fields, string search, string matchType, string searchFields, string scope, string orderBy, string orderDir)
        {
            return Search("PRODUCTSCODE", "", new List<object>(), all, fields, search, matchType, searchFields, scope, orderBy, orderDir);
        }

        public bool Insert(string productCode, string productDetail, string productType, bool sameBank, bool otherBank)
        {
            return Execute("INSERT INTO PRODUCTSCODE (ProductCode, ProductDetail, ProductType, ProductSameSCB, ProductOtherSCB) VALUES (?, ?, ?, ?, ?)",
                productCode, productDetail, productType, sameBank, otherBank) > 0;
        }

        public bool UpdateByPk(string productCode, string productDetail, string productType, bool sameBank, bool otherBank, string oldProductCode)
        {
            return Execute("UPDATE PRODUCTSCODE SET ProductCode = ?, ProductDetail = ?, ProductType = ?, ProductSameSCB = ?, ProductOtherSCB = ? WHERE ProductCode = ?",
                productCode, productDetail, productType, sameBank, otherBank, oldProductCode) > 0;
        }

        // frmMaster calls this outside any try: a database error gives false.
        public bool DeleteByPk(string productCode)
        {
            try { return Execute("DELETE FROM PRODUCTSCODE WHERE ProductCode = ?", productCode) > 0; }
            catch { return false; }
        }
    }
}
