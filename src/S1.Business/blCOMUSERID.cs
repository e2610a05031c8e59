using System;
using System.Data;

namespace S1.Business
{
    /// <summary>
    /// Companies assigned to users (table COMUSERID); [Primary] marks the user's default company.
    /// </summary>
    public class blCOMUSERID : _blRootBase
    {
        // Users not assigned to the company.
        public DataTable SelectByPkComcode_Left(long comNo)
        {
            return Fill("SELECT UserNo, LogOnName FROM USERID WHERE UserNo NOT IN (SELECT UserNo FROM COMUSERID WHERE ComNo = ?) ORDER BY LogOnName", comNo);
        }

        public DataTable SelectByPkComcode_Right(long comNo)
        {
            return Fill("SELECT USERID.UserNo, USERID.LogOnName, COMUSERID.[Primary] FROM COMUSERID INNER JOIN USERID ON COMUSERID.UserNo = USERID.UserNo " +
                "WHERE COMUSERID.ComNo = ? ORDER BY USERID.LogOnName", comNo);
        }

        // Companies not assigned to the user.
        public DataTable SelectByPkUserno_Left(long userNo)
        {
            return Fill("SELECT ComNo, COMcode, COMshtName FROM [COMPANY] WHERE ComNo NOT IN (SELECT ComNo FROM COMUSERID WHERE UserNo = ?) ORDER BY COMcode", userNo);
        }

        public DataTable SelectByPkUserno_Right(long userNo)
        {
            return Fill("SELECT [COMPANY].ComNo, [COMPANY].COMcode, [COMPANY].COMshtName, COMUSERID.[Primary] FROM COMUSERID INNER JOIN [COMPANY] ON COMUSERID.ComNo = [COMPANY].ComNo " +
                "WHERE COMUSERID.UserNo = ? ORDER BY [COMPANY].COMcode", userNo);
        }

        // assigned: ID = ComNo, PRIMARY = "true"/"false".
        public bool TransInsertPkUserno(long userNo, DataTable assigned)
        {
            return ReplaceAssigned("UserNo", "ComNo", userNo, assigned);
        }

        // assigned: ID = UserNo, PRIMARY = "true"/"false".
        public bool TransInsertPkComcode(long comNo, DataTable assigned)
        {
            return ReplaceAssigned("ComNo", "UserNo", comNo, assigned);
        }

        // The assigned rows become the only ones of that user (or company); a user loses the
        // accounts of a company no longer assigned.
        private static bool ReplaceAssigned(string strKey, string strOther, long key, DataTable assigned)
        {
            return Trans(tran =>
            {
                Execute(tran, "DELETE FROM COMUSERID WHERE " + strKey + " = ?", key);
                foreach (DataRow dr in assigned.Rows)
                    Execute(tran, "INSERT INTO COMUSERID (" + strKey + ", " + strOther + ", [Primary]) VALUES (?, ?, ?)",
                        key, Convert.ToInt64(dr["ID"]), Convert.ToBoolean(dr["PRIMARY"]));
                Execute(tran, "DELETE FROM COMACCOUNTUSERID WHERE " + strKey + " = ? AND " + strOther + " NOT IN (SELECT " + strOther +
                    " FROM COMUSERID WHERE " + strKey + " = ?)", key, key);
                return true;
            });
        }

        // The user's companies for frmSwitch: RecNo (value, as text: frmSwitch selects the current
        // company by SelectedValue = RecNo text, which Mono's list binding matches only to text),
        // Primary, ComNo, COMcode and shtName (display: code and short name, a plain column as in
        // blCOMPANY.SelectAllComCode).
        public DataTable SelectByPkLogOnName(string logOnName)
        {
            DataTable dtFill = Fill("SELECT COMUSERID.RecNo, COMUSERID.[Primary], [COMPANY].ComNo, [COMPANY].COMcode, [COMPANY].COMshtName " +
                "FROM (COMUSERID INNER JOIN [COMPANY] ON COMUSERID.ComNo = [COMPANY].ComNo) " +
                "INNER JOIN USERID ON COMUSERID.UserNo = USERID.UserNo " +
                "WHERE USERID.LogOnName = ? ORDER BY [COMPANY].COMcode", logOnName);
            DataTable dt = dtFill.Clone();
            dt.Columns["RecNo"].DataType = typeof(string);
            dt.Columns.Add("shtName", typeof(string));
            foreach (DataRow dr in dtFill.Rows)
                dt.Rows.Add(dr["RecNo"].ToString(), dr["Primary"], dr["ComNo"], dr["COMcode"], dr["COMshtName"], dr["COMcode"] + "  " + dr["COMshtName"]);
            return dt;
        }

        public DataTable SelectByPkRecNo(long recNo)
        {
            return Fill("SELECT COMUSERID.RecNo, COMUSERID.UserNo, COMUSERID.[Primary], [COMPANY].* " +
                "FROM COMUSERID INNER JOIN [COMPANY] ON COMUSERID.ComNo = [COMPANY].ComNo WHERE COMUSERID.RecNo = ?", recNo);
        }

        public bool UpdatePrimaryByIx(long recNo, bool primary)
        {
            return Execute("UPDATE COMUSERID SET [Primary] = ? WHERE RecNo = ?", primary, recNo) > 0;
        }
    }
}
