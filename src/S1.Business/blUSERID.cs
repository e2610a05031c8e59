/*
 * Manages user accounts and their menu rights. It looks users up by log-on name or number, lists
 * them, and creates, edits and deletes them, and it records password changes and log-in or log-out
 * state. Creating or editing a user runs inside one Trans call together with SaveSetup, which
 * replaces the user's USERSETUP row, so the account and its rights are written as one unit.
 * Deleting removes the user's rows in COMACCOUNTUSERID, COMUSERID and USERSETUP before the USERID
 * row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;

namespace S1.Business
{
    /// <summary>
    /// Users (table USERID). LogOnName is stored upper-case; Pwd holds CryptAsym's cipher.
    /// </summary>
    public class blUSERID : _blRootBase
    {
        /// <summary>
        /// The name is compared as passed. This method does not upper-case it, unlike
        /// UpdateLogIn_LogOut.
        /// </summary>
        public DataTable SelectByPkLogonname(string logOnName)
        {
            return Fill("SELECT * FROM USERID WHERE LogOnName = ?", logOnName);
        }

        public DataTable SelectByIxUserno(long userNo)
        {
            return Fill("SELECT * FROM USERID WHERE UserNo = ?", userNo);
        }

        public DataTable SelectAll(bool all, string fields, string search, string matchType, string searchFields, string scope, string orderBy, string orderDir)
        {
            return Search("USERID", "", new List<object>(), all, fields, search, matchType, searchFields, scope, orderBy, orderDir);
        }

        // The user and the menu rights in USERSETUP; a LogOnName already taken fails.
        public bool TransInsertByIx(string logOnName, string firstName, string lastName, string pwd, bool force, bool disable, bool lock_, bool busy, string description, string domainUserID, string sessionTerminal, string sessionID, string reserved1, bool menu01, bool menu02, bool menu03, bool menu04, bool menu05, bool menu06, bool menu07, bool menu08, bool menu09, bool menu10, bool menu11, bool menu12, bool menu13, bool menu14, bool menu15, bool menu16, bool menu17, bool menu18, bool menu19, bool menu20, bool menu21, bool menu22, DateTime updateDate)
        {
            // CountMissing is set to the literal 0 in the SQL text, so a new user starts with no
            // count. The other 14 values fill the 14 placeholders in order.
            return Trans(tran =>
            {
                Execute(tran, "INSERT INTO USERID (LogOnName, FirstName, LastName, Pwd, Force, Disable, Lock, Busy, CountMissing, [Description], DomainUserID, " +
                    "SessionTerminal, SessionID, Reserved1, UpdateDate) VALUES (?, ?, ?, ?, ?, ?, ?, ?, 0, ?, ?, ?, ?, ?, ?)",
                    logOnName, firstName, lastName, pwd, force, disable, lock_, busy, description, domainUserID, sessionTerminal, sessionID, reserved1, updateDate);
                // The number returned by Identity(tran) right after the insert, on the same
                // transaction, becomes the UserNo of the setup row. This call therefore has to
                // follow the insert.
                SaveSetup(tran, Identity(tran), updateDate, menu01, menu02, menu03, menu04, menu05, menu06, menu07, menu08, menu09, menu10, menu11,
                    menu12, menu13, menu14, menu15, menu16, menu17, menu18, menu19, menu20, menu21, menu22);
                return true;
            });
        }

        public bool TransUpdateByIx(string logOnName, string firstName, string lastName, string pwd, bool force, bool disable, bool lock_, bool busy, int countMissing, string description, string domainUserID, bool menu01, bool menu02, bool menu03, bool menu04, bool menu05, bool menu06, bool menu07, bool menu08, bool menu09, bool menu10, bool menu11, bool menu12, bool menu13, bool menu14, bool menu15, bool menu16, bool menu17, bool menu18, bool menu19, bool menu20, bool menu21, bool menu22, DateTime updateDate, long userNo)
        {
            // The edit does not touch SessionTerminal, SessionID or Reserved1, so a user who is
            // logged on keeps those values.
            return Trans(tran =>
            {
                int n = Execute(tran, "UPDATE USERID SET LogOnName = ?, FirstName = ?, LastName = ?, Pwd = ?, Force = ?, Disable = ?, Lock = ?, Busy = ?, " +
                    "CountMissing = ?, [Description] = ?, DomainUserID = ?, UpdateDate = ? WHERE UserNo = ?",
                    logOnName, firstName, lastName, pwd, force, disable, lock_, busy, countMissing, description, domainUserID, updateDate, userNo);
                // When no row has userNo, the menu rights are not written and the method gives
                // false.
                if (n > 0)
                    SaveSetup(tran, userNo, updateDate, menu01, menu02, menu03, menu04, menu05, menu06, menu07, menu08, menu09, menu10, menu11,
                        menu12, menu13, menu14, menu15, menu16, menu17, menu18, menu19, menu20, menu21, menu22);
                return n > 0;
            });
        }

        // The user goes with the menu rights and every company and account assignment. frmMaster
        // calls this outside a try, so a failure answers false.
        public bool TransDeleteByIx(long userNo)
        {
            // The try wraps Trans, so an exception thrown by any of the deletes gives false
            // instead of reaching the caller.
            try
            {
                return Trans(tran =>
                {
                    // The dependent rows in the company, account and rights tables go first; the
                    // USERID row is deleted last.
                    Execute(tran, "DELETE FROM COMACCOUNTUSERID WHERE UserNo = ?", userNo);
                    Execute(tran, "DELETE FROM COMUSERID WHERE UserNo = ?", userNo);
                    Execute(tran, "DELETE FROM USERSETUP WHERE UserNo = ?", userNo);
                    // The result depends only on this delete. For an unknown userNo the earlier
                    // deletes match nothing and the method gives false.
                    return Execute(tran, "DELETE FROM USERID WHERE UserNo = ?", userNo) > 0;
                });
            }
            catch
            {
                return false;
            }
        }

        // Writes the user's USERSETUP row (Menu01..Menu22) afresh.
        private static void SaveSetup(OleDbTransaction tran, long userNo, DateTime updateDate, params bool[] menus)
        {
            // The order is userNo, then the menu flags, then updateDate. With 22 flags that makes
            // 24 values for the 24 placeholders. The number of flags passed is not checked here.
            List<object> values = new List<object>();
            values.Add(userNo);
            foreach (bool bolMenu in menus) values.Add(bolMenu);
            values.Add(updateDate);
            // Deleting first means the insert never meets an existing row. It works the same for a
            // new user, who has no row yet.
            Execute(tran, "DELETE FROM USERSETUP WHERE UserNo = ?", userNo);
            Execute(tran, "INSERT INTO USERSETUP (UserNo, Menu01, Menu02, Menu03, Menu04, Menu05, Menu06, Menu07, Menu08, Menu09, Menu10, Menu11, " +
                "Menu12, Menu13, Menu14, Menu15, Menu16, Menu17, Menu18, Menu19, Menu20, Menu21, Menu22, UpdateDate) " +
                "VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)", values.ToArray());
        }

        // The forced-change path ends here too, so the Force flag is cleared with the new password.
        public bool UpdateChangePWD(string newPwd, string logOnName)
        {
            // The change time comes from DateTime.Now, not from the caller.
            return Execute("UPDATE USERID SET Pwd = ?, Force = ?, UpdateDate = ? WHERE LogOnName = ?",
                newPwd, false, DateTime.Now, logOnName) > 0;
        }

        // Log-in (busy = true) records the terminal and session; log-out clears them.
        public bool UpdateLogIn_LogOut(bool busy, int countMissing, DateTime when, string sessionTerminal, string sessionID, string logOnName)
        {
            // The name is upper-cased here to match the stored form. A null logOnName throws
            // before any update is run.
            return Execute("UPDATE USERID SET Busy = ?, CountMissing = ?, LastLogDate = ?, SessionTerminal = ?, SessionID = ? WHERE LogOnName = ?",
                busy, countMissing, when, sessionTerminal, sessionID, logOnName.ToUpper()) > 0;
        }
    }
}
