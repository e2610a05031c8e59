/*
 * Logs on through frmLogin.LogOn, which returns an empty string on success and a message on
 * refusal. The tests read the outcome from frmMain's static session fields and from the USERID row
 * of a fresh TestDb. Since the session lives in statics, each attempt first clears SessionIsPass,
 * and the assembly runs tests one at a time. The other tests cover log-off, password change with
 * the Force flag, and the About box text built from config.xml's keys.
 */
using System;
using System.Data;
using S1.Business;
using Xunit;
using Zippy.Common;

namespace EldaNex.Tests
{
    /// <summary>Log on, log off and change password, through frmLogin and blUSERID.</summary>
    public class SessionTests : IDisposable
    {
        readonly TestDb db = new TestDb();
        public void Dispose() { db.Dispose(); }

        static string LogOn(string user, string pwd)
        {
            frmMain.SessionIsPass = false;
            using (frmLogin fl = new frmLogin())
                return fl.LogOn(user, pwd);
        }

        [Fact]
        public void SeededUserLogsOnWithCompanyAccountAndRights()
        {
            // The name is typed in lower case and stored as "ADMIN", so the name match ignores
            // case.
            Assert.Equal("", LogOn("admin", "admin"));
            Assert.True(frmMain.SessionIsPass);
            Assert.Equal("ADMIN", frmMain.LogOnName);
            Assert.Equal("System", frmMain.FirstName);
            Assert.Equal("ELDA01", frmMain.CompanyCode);
            // The company's debit account and its other-bank transfer code are loaded along with
            // the user.
            Assert.Equal("1234567896", frmMain.CompanyDebitAccount);
            Assert.Equal("MCL", frmMain.TrfCodeOthersBank);
            Assert.True(frmMain.Menu01 && frmMain.Menu14);
            // The session ID kept in frmMain is also written to the user's row.
            Assert.Equal(frmMain.SessionID, db.Sql("SELECT SessionID FROM USERID WHERE UserNo = 1"));
        }

        [Fact]
        public void WrongPasswordUnknownDisabledAndLockedUsersAreRefused()
        {
            // A miss is counted for the User-ID screen's Lock box; another terminal's live
            // session stays, and the next good log-on sets the count back to 0.
            db.Sql("UPDATE USERID SET Busy = 1, SessionTerminal = 'PC2', SessionID = 'S2'");
            // Two wrong passwords count two misses, as the next query shows.
            Assert.Equal("Invalid password.", LogOn("ADMIN", "wrong"));
            Assert.Equal("Invalid password.", LogOn("ADMIN", "wrong"));
            // The misses leave Busy, the terminal and the session of the other live session as
            // they were.
            Assert.Equal("2|1|PC2|S2", db.Sql("SELECT CountMissing || '|' || Busy || '|' || SessionTerminal || '|' || SessionID FROM USERID"));
            Assert.Equal("", LogOn("admin", "admin"));
            Assert.Equal("0", db.Sql("SELECT CountMissing FROM USERID"));
            // A name that does not exist gives a "not found" message.
            Assert.Contains("not found", LogOn("nobody", "admin"));
            db.Sql("UPDATE USERID SET Disable = 1");
            Assert.Contains("disabled", LogOn("ADMIN", "admin"));
            db.Sql("UPDATE USERID SET Disable = 0, Lock = 1");
            // A locked user's right password is refused and counted like a miss, so the User-ID
            // screen shows the Lock box to take it off; the user's session stays.
            Assert.Contains("locked", LogOn("ADMIN", "admin"));
            Assert.Equal("1|1", db.Sql("SELECT CountMissing || '|' || Busy FROM USERID"));
            Assert.False(frmMain.SessionIsPass);
        }

        [Fact]
        public void LogOffClearsTheSession()
        {
            Assert.Equal("", LogOn("admin", "admin"));
            // frmMain_FormClosed's call.
            new blUSERID().UpdateLogIn_LogOut(false, 0, DateTime.Now, "", "", frmMain.LogOnName.ToUpper());
            // Busy is 0 and both session columns are empty, so the output reads "0||".
            Assert.Equal("0||", db.Sql("SELECT Busy || '|' || SessionTerminal || '|' || SessionID FROM USERID WHERE UserNo = 1"));
        }

        [Fact]
        public void ChangedPasswordWorksAtTheNextLogOnAndClearsForce()
        {
            db.Sql("UPDATE USERID SET Force = 1");
            // frmChangePWD's save.
            Assert.True(new blUSERID().UpdateChangePWD(new CryptAsym().EncryptAsym("n3w"), "ADMIN"));
            // The old password no longer works.
            Assert.Equal("Invalid password.", LogOn("admin", "admin"));
            Assert.Equal("", LogOn("admin", "n3w"));
            // Force reads 0 after the change and the log-on that follows.
            Assert.Equal("0", db.Sql("SELECT Force FROM USERID WHERE UserNo = 1"));
        }

        [Fact]
        public void AboutShowsTheVersionAndTheKeysOfConfigXml()
        {
            // frmMain reads the keys of config.xml into RegisterKey and LicenseKey.
            string config = System.IO.Path.Combine(db.Folder, "config.xml");
            System.IO.File.WriteAllText(config, System.IO.File.ReadAllText(System.IO.Path.Combine(TestDb.Root, "config.xml"))
                .Replace("<register key=\"\"", "<register key=\"R-100\"").Replace("<license key=\"\"", "<license key=\"L-200\""));
            // ReadXmlConfig fills the static fields that frmMain copies into RegisterKey and
            // LicenseKey.
            Assert.True(ConfigXML.ReadXmlConfig(config));
            frmMain.RegisterKey = ConfigXML.strRegister_Key;
            frmMain.LicenseKey = ConfigXML.strLicense_Key;
            using (frmAbout fa = new frmAbout())
            {
                // Show is needed for the label to be filled, as the checked text shows.
                fa.Show();
                // The text is the product name and assembly version, a blank line, then the
                // Register and License lines, separated by CRLF.
                Assert.Equal("EldaNex " + typeof(frmAbout).Assembly.GetName().Version + "\r\n\r\nRegister : R-100\r\nLicense : L-200",
                    fa.Controls["lblAbout"].Text);
                fa.Close();
            }
        }
    }
}
