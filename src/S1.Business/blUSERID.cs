using System;
using System.Data;

namespace S1.Business
{
    /// <summary>
    /// Users (table USERID). LogOnName is stored upper-case; Pwd holds CryptAsym's cipher.
    /// </summary>
    public class blUSERID : _blRootBase
    {
        public DataTable SelectByPkLogonname(string logOnName)
        {
            return Fill("SELECT * FROM USERID WHERE LogOnName = ?", logOnName);
        }

        public DataTable SelectByIxUserno(long userNo) { throw new NotImplementedException(); }
        public DataTable SelectAll(bool all, string fields, string search, string matchType, string searchFields, string scope, string orderBy, string orderDir) { throw new NotImplementedException(); }
        public bool TransInsertByIx(string logOnName, string firstName, string lastName, string pwd, bool force, bool disable, bool lock_, bool busy, string description, string domainUserID, string sessionTerminal, string sessionID, string reserved1, bool menu01, bool menu02, bool menu03, bool menu04, bool menu05, bool menu06, bool menu07, bool menu08, bool menu09, bool menu10, bool menu11, bool menu12, bool menu13, bool menu14, bool menu15, bool menu16, bool menu17, bool menu18, bool menu19, bool menu20, bool menu21, bool menu22, DateTime updateDate) { throw new NotImplementedException(); }
        public bool TransUpdateByIx(string logOnName, string firstName, string lastName, string pwd, bool force, bool disable, bool lock_, bool busy, int countMissing, string description, string domainUserID, bool menu01, bool menu02, bool menu03, bool menu04, bool menu05, bool menu06, bool menu07, bool menu08, bool menu09, bool menu10, bool menu11, bool menu12, bool menu13, bool menu14, bool menu15, bool menu16, bool menu17, bool menu18, bool menu19, bool menu20, bool menu21, bool menu22, DateTime updateDate, long userNo) { throw new NotImplementedException(); }
        public bool TransDeleteByIx(long userNo) { throw new NotImplementedException(); }

        // The forced-change path ends here too, so the Force flag is cleared with the new password.
        public bool UpdateChangePWD(string newPwd, string logOnName)
        {
            return Execute("UPDATE USERID SET Pwd = ?, Force = ?, UpdateDate = ? WHERE LogOnName = ?",
                newPwd, false, DateTime.Now, logOnName) > 0;
        }

        // Log-in (busy = true) records the terminal and session; log-out clears them.
        public bool UpdateLogIn_LogOut(bool busy, int countMissing, DateTime when, string sessionTerminal, string sessionID, string logOnName)
        {
            return Execute("UPDATE USERID SET Busy = ?, CountMissing = ?, LastLogDate = ?, SessionTerminal = ?, SessionID = ? WHERE LogOnName = ?",
                busy, countMissing, when, sessionTerminal, sessionID, logOnName.ToUpper()) > 0;
        }
    }
}
