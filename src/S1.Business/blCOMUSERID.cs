using System;
using System.Data;

namespace S1.Business
{
    /// <summary>
    /// Companies assigned to users (table COMUSERID); [Primary] marks the user's default company.
    /// </summary>
    public class blCOMUSERID : _blRootBase
    {
        public DataTable SelectByPkComcode_Left(long comNo) { throw new NotImplementedException(); }
        public DataTable SelectByPkComcode_Right(long comNo) { throw new NotImplementedException(); }
        public DataTable SelectByPkUserno_Left(long userNo) { throw new NotImplementedException(); }
        public DataTable SelectByPkUserno_Right(long userNo) { throw new NotImplementedException(); }
        public bool TransInsertPkUserno(long userNo, DataTable assigned) { throw new NotImplementedException(); }
        public bool TransInsertPkComcode(long comNo, DataTable assigned) { throw new NotImplementedException(); }

        // shtName is the list's display text: the company code and short name.
        public DataTable SelectByPkLogOnName(string logOnName)
        {
            DataTable dt = Fill("SELECT COMUSERID.RecNo, COMUSERID.[Primary], [COMPANY].ComNo, [COMPANY].COMcode, [COMPANY].COMshtName " +
                "FROM (COMUSERID INNER JOIN [COMPANY] ON COMUSERID.ComNo = [COMPANY].ComNo) " +
                "INNER JOIN USERID ON COMUSERID.UserNo = USERID.UserNo " +
                "WHERE USERID.LogOnName = ? ORDER BY [COMPANY].COMcode", logOnName);
            dt.Columns.Add("shtName", typeof(string), "COMcode + '  ' + COMshtName");
            return dt;
        }

        public DataTable SelectByPkRecNo(long recNo)
        {
            return Fill("SELECT COMUSERID.RecNo, COMUSERID.UserNo, COMUSERID.[Primary], [COMPANY].* " +
                "FROM COMUSERID INNER JOIN [COMPANY] ON COMUSERID.ComNo = [COMPANY].ComNo WHERE COMUSERID.RecNo = ?", recNo);
        }

        public bool UpdatePrimaryByIx(long recNo, bool primary) { throw new NotImplementedException(); }
    }
}
