using System;
using System.Collections.Generic;
using System.Data;

namespace S1.Business
{
    /// <summary>
    /// Banks (table BANKCODE): names, and the account layout rules the export reshapes accounts
    /// with. BANK_AccLength is a comma list of allowed lengths, e.g. "10,12".
    /// </summary>
    public class blBANKCODE : _blRootBase
    {
        public DataTable SelectByPkBankCode(string bankCode)
        {
            return Fill("SELECT * FROM BANKCODE WHERE BANK_Code = ?", bankCode);
        }

        // The bank combos: BANK_Code is the value, nameTH (code and Thai name) the display.
        public DataTable SelectAllBankCode()
        {
            return Display(Fill("SELECT BANK_Code, BANK_ThaiName FROM BANKCODE ORDER BY BANK_Code"), "nameTH", "BANK_Code", " ", "BANK_ThaiName");
        }

        // The corporate account form asks for the house bank "014" only.
        public DataTable SelectAllBankCode(string bankCode)
        {
            return Display(Fill("SELECT BANK_Code, BANK_ThaiName FROM BANKCODE WHERE BANK_Code = ? ORDER BY BANK_Code", bankCode), "nameTH", "BANK_Code", " ", "BANK_ThaiName");
        }

        public DataTable SelectAll(bool all, string fields, string search, string matchType, string searchFields, string scope, string orderBy, string orderDir)
        {
            return Search("BANKCODE", "", new List<object>(), all, fields, search, matchType, searchFields, scope, orderBy, orderDir);
        }

        public bool Insert(string BANK_Code, string BANK_ThaiName, string BANK_EngName, string BANK_ShortName, string BANK_AccLength, string BANK_AccPosition, string BANK_BrnPosition, string BANK_FixBranchCode, int BANK_FillAccDigit, string BANK_FillAccCharacter, DateTime systemDate)
        {
            return Execute("INSERT INTO BANKCODE (BANK_Code, BANK_ThaiName, BANK_EngName, BANK_ShortName, BANK_AccLength, BANK_AccPosition, " +
                "BANK_BrnPosition, BANK_FixBranchCode, BANK_FillAccDigit, BANK_FillAccCharacter, SYSTEM_DATE) VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)",
                BANK_Code, BANK_ThaiName, BANK_EngName, BANK_ShortName, BANK_AccLength, BANK_AccPosition, BANK_BrnPosition,
                BANK_FixBranchCode, BANK_FillAccDigit, BANK_FillAccCharacter, systemDate) > 0;
        }

        // The row is found by its old code, so the code itself may change.
        public bool UpdateByPkBankCode(string BANK_Code, string BANK_ThaiName, string BANK_EngName, string BANK_ShortName, string BANK_AccLength, string BANK_AccPosition, string BANK_BrnPosition, string BANK_FixBranchCode, int BANK_FillAccDigit, string BANK_FillAccCharacter, DateTime systemDate, string oldBankCode)
        {
            return Execute("UPDATE BANKCODE SET BANK_Code = ?, BANK_ThaiName = ?, BANK_EngName = ?, BANK_ShortName = ?, BANK_AccLength = ?, " +
                "BANK_AccPosition = ?, BANK_BrnPosition = ?, BANK_FixBranchCode = ?, BANK_FillAccDigit = ?, BANK_FillAccCharacter = ?, " +
                "SYSTEM_DATE = ? WHERE BANK_Code = ?",
                BANK_Code, BANK_ThaiName, BANK_EngName, BANK_ShortName, BANK_AccLength, BANK_AccPosition, BANK_BrnPosition,
                BANK_FixBranchCode, BANK_FillAccDigit, BANK_FillAccCharacter, systemDate, oldBankCode) > 0;
        }

        // frmMaster calls this outside any try: a database error gives false.
        public bool DeleteByPkBankCode(string bankCode)
        {
            try { return Execute("DELETE FROM BANKCODE WHERE BANK_Code = ?", bankCode) > 0; }
            catch { return false; }
        }
    }
}
