using System;
using System.Collections.Generic;
using System.Data;

namespace S1.Business
{
    /// <summary>
    /// Corporate profiles (table [COMPANY]). ComNo keys the account and assignment tables; COMcode
    /// is the text key of the vendor, batch, status and balance tables.
    /// </summary>
    public class blCOMPANY : _blRootBase
    {
        public DataTable SelectAll(bool all, string fields, string search, string matchType, string searchFields, string scope, string orderBy, string orderDir)
        {
            return Search("[COMPANY]", "", new List<object>(), all, fields, search, matchType, searchFields, scope, orderBy, orderDir);
        }

        // The company list: ComNo (value) and Description (display: code and short name), both
        // plain text. frmComAccount selects a company by SelectedValue = ComNo.ToString(), which
        // Mono's list binding matches only to text, and binds DisplayMember =
        // Columns["Description"].ToString(), which for a computed column adds its expression.
        public DataTable SelectAllComCode()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("ComNo", typeof(string));
            dt.Columns.Add("Description", typeof(string));
            foreach (DataRow dr in Fill("SELECT ComNo, COMcode, COMshtName FROM [COMPANY] ORDER BY COMcode").Rows)
                dt.Rows.Add(dr["ComNo"].ToString(), dr["COMcode"] + "  " + dr["COMshtName"]);
            return dt;
        }

        public DataTable SelectByIx(long comNo)
        {
            return Fill("SELECT * FROM [COMPANY] WHERE ComNo = ?", comNo);
        }

        public DataTable SelectByPkComcode(string comCode)
        {
            return Fill("SELECT * FROM [COMPANY] WHERE COMcode = ?", comCode);
        }

        public bool Insert(string COMcode, string COMshtName, string COMname, string COMaddress, string COMzip, string COMcountry, string COMtax, bool COM1TimeTxn, bool COMaccLevel, bool COMlockTxn, byte[] COMlogo, DateTime modifyDate)
        {
            return Execute("INSERT INTO [COMPANY] (COMcode, COMshtName, COMname, COMaddress, COMzip, COMcountry, COMtax, COM1TimeTxn, COMaccLevel, COMlockTxn, COMlogo, ModifyDate) " +
                "VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)",
                COMcode, COMshtName, COMname, COMaddress, COMzip, COMcountry, COMtax, COM1TimeTxn, COMaccLevel, COMlockTxn, COMlogo, modifyDate) > 0;
        }

        // A new company code is carried into every table that holds the old one as its key.
        public bool TransUpdateByIxComno(string COMcode, string COMshtName, string COMname, string COMaddress, string COMzip, string COMcountry, string COMtax, bool COM1TimeTxn, bool COMaccLevel, bool COMlockTxn, byte[] COMlogo, DateTime modifyDate, long comNo, string oldComCode)
        {
            return Trans(tran =>
            {
                int n = Execute(tran, "UPDATE [COMPANY] SET COMcode = ?, COMshtName = ?, COMname = ?, COMaddress = ?, COMzip = ?, COMcountry = ?, COMtax = ?, " +
                    "COM1TimeTxn = ?, COMaccLevel = ?, COMlockTxn = ?, COMlogo = ?, ModifyDate = ? WHERE ComNo = ?",
                    COMcode, COMshtName, COMname, COMaddress, COMzip, COMcountry, COMtax, COM1TimeTxn, COMaccLevel, COMlockTxn, COMlogo, modifyDate, comNo);
                if (n > 0 && COMcode != oldComCode)
                {
                    // PAYBATCH and BC spell the column ComCode; column names ignore case.
                    foreach (string strTable in new string[] { "PARTNER", "PARTNERAccLevel", "PAYBATCH", "[PaymentStatus]", "[PaymentTracking]", "[BalanceSheet]", "BalanceFirst", "[BC]" })
                        Execute(tran, "UPDATE " + strTable + " SET COMcode = ? WHERE COMcode = ?", COMcode, oldComCode);
                }
                return n > 0;
            });
        }

        // The company goes with its accounts and every assignment to it. frmMaster calls this
        // outside a try, so a failure answers false.
        public bool TransDeleteByIx(long comNo)
        {
            try
            {
                return Trans(tran =>
                {
                    Execute(tran, "DELETE FROM COMACCOUNTUSERID WHERE ComNo = ?", comNo);
                    Execute(tran, "DELETE FROM COMUSERID WHERE ComNo = ?", comNo);
                    Execute(tran, "DELETE FROM [COM_ACCOUNT] WHERE ComNo = ?", comNo);
                    return Execute(tran, "DELETE FROM [COMPANY] WHERE ComNo = ?", comNo) > 0;
                });
            }
            catch
            {
                return false;
            }
        }
    }
}
