/*
 * Covers setup: companies, their accounts, users with their menu rights, and the links that assign
 * companies and accounts to users. These run through the same bl calls the screens make and, where
 * the outcome shows on a form, through frmSwitch, frmMaster and a bound ComboBox. Each test's
 * TestDb already holds ELDA01 (ComNo 1), its account 1234567896 and ADMIN (UserNo 1), and the
 * helpers add the rest. LogOn is where stored assignments are read back: it refills the static
 * frmMain fields that later checks compare.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using S1.Business;
using Xunit;
using Zippy.Common;

namespace EldaNex.Tests
{
    /// <summary>
    /// Switch corporate, corporate profiles, corporate accounts, users and rights, and
    /// assignments, through the bl calls the Setup screens make, with their arguments.
    /// </summary>
    public class SetupTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets a fresh database, dropped
        /// by Dispose.
        /// </summary>
        readonly TestDb db = new TestDb();
        public void Dispose() { db.Dispose(); }

        // frmCompany's Insert; returns the new ComNo.
        static long AddCompany(string code, string shortName, byte[] logo = null)
        {
            // A null logo becomes an empty array, so these inserts never store a null COMlogo;
            // ComNo is then looked up by the code just inserted.
            new blCOMPANY().Insert(code, shortName, shortName + " Co., Ltd.", "Bangkok", "10500", "TH", "0105550000000",
                false, false, false, logo ?? new byte[0], DateTime.Now);
            return Convert.ToInt64(new blCOMPANY().SelectByPkComcode(code).Rows[0]["ComNo"]);
        }

        // frmComAccount's Insert; returns the new RecNo.
        static long AddAccount(long comNo, string accountNo, string name)
        {
            // Every account gets bank 014, branch 0001, the same reference format and the same
            // product codes; RecNo is looked up by company and account number.
            new blCOMACCOUNT().Insert(comNo, accountNo, "014", name, "0001", "MMDDhhmmssff", false, false, false, false,
                "DCP", "MCL", "0010", "MCP", "DDP", DateTime.Now);
            return Convert.ToInt64(new blCOMACCOUNT().SelectByPk(comNo, accountNo).Rows[0]["RecNo"]);
        }

        // frmUserID's ADD with the given rights (Menu01..); returns the new UserNo.
        static long AddUser(string name, string pwd, params bool[] menus)
        {
            // Rights are 22 flags, Menu01 to Menu22. menus fills them from the front, the rest
            // stay false, and more than 22 would make CopyTo throw.
            bool[] m = new bool[22];
            menus.CopyTo(m, 0);
            // Only CryptAsym's cipher of the password is stored; the domain user is .\ followed by
            // the logon name.
            new blUSERID().TransInsertByIx(name, "First " + name, "Last", new CryptAsym().EncryptAsym(pwd), false, false, false, false,
                "", ".\\" + name, "", "", "", m[0], m[1], m[2], m[3], m[4], m[5], m[6], m[7], m[8], m[9], m[10], m[11], m[12], m[13],
                m[14], m[15], m[16], m[17], m[18], m[19], m[20], m[21], DateTime.Now);
            return Convert.ToInt64(new blUSERID().SelectByPkLogonname(name).Rows[0]["UserNo"]);
        }

        // frmAssign's ID/NAME/PRIMARY table.
        static DataTable Assigned(long primaryId, params long[] ids)
        {
            // The columns are untyped strings, so IDs and the PRIMARY flag go in as text; a
            // primaryId that matches no ID, such as 0, leaves every row non-primary.
            DataTable dt = new DataTable();
            dt.Columns.Add("ID");
            dt.Columns.Add("NAME");
            dt.Columns.Add("PRIMARY");
            foreach (long id in ids) dt.Rows.Add(id.ToString(), "n" + id, id == primaryId ? "true" : "false");
            return dt;
        }

        static string LogOn(string user, string pwd)
        {
            // SessionIsPass is reset so no earlier session state is carried in; the returned
            // message is empty on success.
            frmMain.SessionIsPass = false;
            using (frmLogin fl = new frmLogin())
                return fl.LogOn(user, pwd);
        }

        static string Column(DataTable dt, string column)
        {
            // Joins one column of every row with commas; an empty table gives an empty string,
            // which the tests compare against for an empty list.
            string s = "";
            foreach (DataRow dr in dt.Rows) s += (s == "" ? "" : ",") + dr[column];
            return s;
        }

        static T Field<T>(object form, string name)
        {
            // Reads a non-public instance field of the form, such as a control, by name; a wrong
            // name makes GetField return null and the call throw.
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        [Fact]
        public void SwitchCorporateSetsCompanyAndDebitAccountAndSetDefaultMovesTheLogOn()
        {
            long comNo = AddCompany("ELDA02", "Second");
            // RecNo 2 is ELDA01's: the account must come from the user's accounts of ELDA02.
            AddAccount(1, "3333333332", "Another of ELDA01");
            long recNo = AddAccount(comNo, "2222222228", "Second account");
            // User 1 gets ELDA01 (primary) and ELDA02, and the new ELDA02 account is given to user
            // 1.
            new blCOMUSERID().TransInsertPkUserno(1, Assigned(1, 1, comNo));
            new blCOMACCOUNTUSERID().TransInsertPkComAccUser(recNo, Assigned(0, 1));
            // The log-on starts on the primary company, ELDA01.
            Assert.Equal("", LogOn("admin", "admin"));
            Assert.Equal("ELDA01", frmMain.CompanyCode);

            using (frmSwitch fs = new frmSwitch())
            {
                // Showing the form fills the combo; each item reads as code, two spaces, short
                // name.
                fs.Show();
                ComboBox cbb = Field<ComboBox>(fs, "cbbCompany");
                Assert.Equal("ELDA01  Elda Trading", cbb.Text);
                Assert.Equal("ELDA02  Second", cbb.GetItemText(cbb.Items[1]));
                cbb.SelectedIndex = 1;
                Field<CheckBox>(fs, "chkDefault").Checked = true;
                // OK is invoked directly with the default box ticked. The asserts expect
                // CompanyNo, CompanyCode and the debit account to switch to ELDA02 and its account
                // 2222222228, not RecNo 2's number.
                typeof(frmSwitch).GetMethod("btnOk_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(fs, new object[] { null, EventArgs.Empty });
            }
            Assert.Equal(comNo, frmMain.CompanyNo);
            Assert.Equal("ELDA02", frmMain.CompanyCode);
            Assert.Equal("2222222228", frmMain.CompanyDebitAccount);

            // A new log-on lands on ELDA02, and COMUSERID's Primary column reads 0 for ELDA01 and
            // 1 for ELDA02 in ComNo order.
            Assert.Equal("", LogOn("admin", "admin"));
            Assert.Equal("ELDA02", frmMain.CompanyCode);
            Assert.Equal("0,1", db.Sql("SELECT [Primary] FROM COMUSERID WHERE UserNo = 1 ORDER BY ComNo").Replace("\n", ","));

            // Opened on ELDA01, which is not the default, the box stays clear and OK keeps the default.
            frmMain.CompanyNo = 1;
            // The fields are set back by hand, so the form opens on ELDA01 without a new log-on.
            frmMain.CompanyCode = "ELDA01";
            using (frmSwitch fs = new frmSwitch())
            {
                fs.Show();
                Assert.False(Field<CheckBox>(fs, "chkDefault").Checked);
                typeof(frmSwitch).GetMethod("btnOk_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(fs, new object[] { null, EventArgs.Empty });
            }
            // OK with the box clear leaves the stored primary on ELDA02.
            Assert.Equal("0,1", db.Sql("SELECT [Primary] FROM COMUSERID WHERE UserNo = 1 ORDER BY ComNo").Replace("\n", ","));
        }

        [Fact]
        public void CompanyIsAddedFoundEditedWithItsLogoAndDeletedWithItsAccountsAndAssignments()
        {
            byte[] logo;
            // A 4 by 4 JPEG serves as the logo; its exact bytes are compared after the insert and
            // again after the edit.
            using (Bitmap bmp = new Bitmap(4, 4))
            using (MemoryStream ms = new MemoryStream())
            {
                bmp.Save(ms, ImageFormat.Jpeg);
                logo = ms.ToArray();
            }
            long comNo = AddCompany("ELDA02", "Second", logo);
            blCOMPANY bl = new blCOMPANY();
            // Searches 'second' with type 1 over four fields, scope wide, ordered by COMcode
            // ascending; only the new company matches, as row 0.
            DataTable grid = bl.SelectAll(false, "ComNo, COMcode, COMshtName, COMname, COMaccLevel", "second", "1", "COMcode, COMshtName, COMname, COMtax", "wide", "COMcode", "ASC");
            Assert.Equal(comNo, Convert.ToInt64(grid.Rows[0][0]));
            Assert.Equal("ELDA02", grid.Rows[0][1]);

            DataRow dr = bl.SelectByIx(comNo).Rows[0];
            Assert.Equal(logo, (byte[])dr["COMlogo"]);
            // The stored bytes still decode to an image 4 pixels wide.
            using (Image img = Image.FromStream(new MemoryStream((byte[])dr["COMlogo"])))
                Assert.Equal(4, img.Width);

            // Changes the names and address and passes the stored logo back; the last two
            // arguments are the row's ComNo and its current code.
            Assert.True(bl.TransUpdateByIxComno("ELDA02", "Renamed", "Renamed Co., Ltd.", "Chiang Mai", "50000", "TH", "0105550000001",
                true, true, false, (byte[])dr["COMlogo"], DateTime.Now, comNo, "ELDA02"));
            dr = bl.SelectByIx(comNo).Rows[0];
            Assert.Equal("Renamed", dr["COMshtName"]);
            Assert.True((bool)dr["COMaccLevel"]);
            Assert.Equal(logo, (byte[])dr["COMlogo"]);
            // frmComAccount binds DisplayMember = Columns["Description"].ToString().
            DataTable combo = bl.SelectAllComCode();
            // A column's ToString is its name, which gives the form its DisplayMember; the values
            // are code, two spaces, short name.
            Assert.Equal("Description", combo.Columns["Description"].ToString());
            Assert.Equal("ELDA01  Elda Trading,ELDA02  Renamed", Column(combo, "Description"));

            long recNo = AddAccount(comNo, "2222222228", "Second account");
            // User 1 is linked to the company and to its account, so the delete has assignments to
            // remove.
            new blCOMUSERID().TransInsertPkComcode(comNo, Assigned(0, 1));
            new blCOMACCOUNTUSERID().TransInsertPkComAccUser(recNo, Assigned(0, 1));
            // Deleting the company removes its accounts and both kinds of assignment; a second
            // delete of the same ComNo returns false.
            Assert.True(bl.TransDeleteByIx(comNo));
            Assert.Equal("0|0|0", db.Sql("SELECT (SELECT COUNT(*) FROM COM_ACCOUNT WHERE ComNo = " + comNo + "), (SELECT COUNT(*) FROM COMUSERID WHERE ComNo = " + comNo +
                "), (SELECT COUNT(*) FROM COMACCOUNTUSERID WHERE ComNo = " + comNo + ")"));
            Assert.False(bl.TransDeleteByIx(comNo));
        }

        [Fact]
        public void AccountIsAddedFoundEditedAndDeletedWithItsAssignments()
        {
            // 2222222222 fails the account-number check.
            Assert.False(ClassCommon.ValidSCBAccount("2222222222"));
            long recNo = AddAccount(1, "2222222228", "Second account");
            blCOMACCOUNT bl = new blCOMACCOUNT();
            // The joined list of accounts with their company, sorted by code and then account
            // number descending, puts 2222222228 before the seeded 1234567896.
            DataTable grid = bl.SelectJoinAll(false, "[COM_ACCOUNT].RecNo, [COM_ACCOUNT].ComNo, [COMPANY].COMcode, [COMPANY].COMshtName, [COM_ACCOUNT].BankCode, [COM_ACCOUNT].BranchCode, [COM_ACCOUNT].AccountNo, [COM_ACCOUNT].AccountName",
                "", "1", "[COMPANY].COMcode, [COM_ACCOUNT].BankCode, [COM_ACCOUNT].BranchCode, [COM_ACCOUNT].AccountNo", "wide", "[COMPANY].COMcode, [COM_ACCOUNT].AccountNo", "DESC");
            Assert.Equal(2, grid.Rows.Count);
            Assert.Equal(recNo, Convert.ToInt64(grid.Rows[0][0]));
            Assert.Equal("ELDA01", grid.Rows[0][2]);
            // A second account with the same number at the same company throws.
            Assert.ThrowsAny<Exception>(() => AddAccount(1, "2222222228", "Same number"));

            // frmComAccount's EDIT shows the account's company as it binds the list.
            using (Form f = new Form())
            using (ComboBox cbb = new ComboBox())
            {
                f.Controls.Add(cbb);
                // The form is shown so the combo has a binding context. SelectedIndex -1 clears it
                // first; then SelectedValue is matched as a string against the ComNo ValueMember.
                f.Show();
                DataTable dtCOMPANY = new blCOMPANY().SelectAllComCode();
                cbb.DisplayMember = dtCOMPANY.Columns["Description"].ToString();
                cbb.ValueMember = dtCOMPANY.Columns["ComNo"].ToString();
                cbb.DataSource = dtCOMPANY;
                cbb.SelectedIndex = -1;
                cbb.SelectedValue = bl.SelectByIxRecno(recNo).Rows[0]["ComNo"].ToString();
                Assert.Equal("ELDA01  Elda Trading", cbb.Text);
            }

            // Its save: a new number; the holders, vendors and batches follow it.
            new blCOMACCOUNTUSERID().TransInsertPkComAccUser(recNo, Assigned(0, 1));
            db.Sql("INSERT INTO PARTNERAccLevel (COMcode, AccountNo, PNcode) VALUES ('ELDA01', '2222222228', 'V1');" +
                "INSERT INTO PAYBATCH (ComCode, DebitAccountNo, FeeAccountNo) VALUES ('ELDA01', '2222222228', '2222222228');");
            // The last three arguments are the old account number and two product codes. The new
            // number 3333333332 is expected in COMACCOUNTUSERID, PARTNERAccLevel and the batch's
            // debit and fee accounts.
            Assert.True(bl.TransUpdateByIxRecno(1, "3333333332", "014", "Edited", "0002", "REF", true, true, false, false, "DCP", "MCL", "0010", "MCP", "DDP",
                DateTime.Now, recNo, 1, "2222222228", "MCP", "DDP"));
            DataRow dr = bl.SelectByIxRecno(recNo).Rows[0];
            Assert.Equal("3333333332|Edited|0002|True", dr["AccountNo"] + "|" + dr["AccountName"] + "|" + dr["BranchCode"] + "|" + dr["SplitTxn"]);
            // User 1 now holds both 1234567896 and 3333333332 at ELDA01.
            Assert.Equal("1234567896,3333333332", Column(new blCOMACCOUNTUSERID().SelectByPkComAccUser_AccNo(1, 1), "AccountNo"));
            Assert.Equal("3333333332|3333333332|3333333332", db.Sql("SELECT (SELECT AccountNo FROM PARTNERAccLevel), DebitAccountNo, FeeAccountNo FROM PAYBATCH"));

            // Deleting the account also drops its holder row, leaving only the one for 1234567896.
            Assert.True(bl.DeleteByIxRecno(recNo));
            Assert.Equal(0, bl.SelectByIxRecno(recNo).Rows.Count);
            Assert.Equal("1", db.Sql("SELECT COUNT(*) FROM COMACCOUNTUSERID"));
        }

        [Fact]
        public void NewUserLogsOnWithTheGrantedMenusAndIsEditedAndDeleted()
        {
            // Tools, Setup, User-ID and Switch only.
            long userNo = AddUser("CLERK1", "pw1", true, false, true, false, false, true, false, false, false, false, false, false, true);
            // Logon names must be unique: a second CLERK1 throws.
            Assert.ThrowsAny<Exception>(() => AddUser("CLERK1", "pw2"));
            // Sorted by LogOnName descending, so CLERK1 comes before ADMIN.
            DataTable grid = new blUSERID().SelectAll(false, "UserNo, LogOnName, FirstName, LastName, Disable, Lock, Busy, DomainUserID", "", "1", "LogOnName, FirstName, LastName, DomainUserID", "wide", "LogOnName", "DESC");
            Assert.Equal("CLERK1,ADMIN", Column(grid, "LogOnName"));

            // The name is typed in lower case and still finds CLERK1.
            Assert.Equal("", LogOn("clerk1", "pw1"));
            Assert.Equal(userNo, frmMain.LogOnUserNo);
            // Menus 01, 03, 06 and 13 follow the true flags; 02, 04, 05, 07, 12 and 14 stay off.
            Assert.True(frmMain.Menu01 && frmMain.Menu03 && frmMain.Menu06 && frmMain.Menu13);
            Assert.False(frmMain.Menu02 || frmMain.Menu04 || frmMain.Menu05 || frmMain.Menu07 || frmMain.Menu12 || frmMain.Menu14);

            // frmUserID's EDIT, password unchanged (the stored cipher goes back).
            DataRow dr = new blUSERID().SelectByIxUserno(userNo).Rows[0];
            // CountMissing is set to 3 so the edit can be seen to reset it to 0.
            db.Sql("UPDATE USERID SET CountMissing = 3 WHERE UserNo = " + userNo);
            // Renames the user to CLERK2 and passes the stored cipher back, so pw1 still works;
            // only the second menu flag is true.
            Assert.True(new blUSERID().TransUpdateByIx("CLERK2", "New", "Name", dr["Pwd"].ToString(), false, false, false, false, 0, "desc", ".\\CLERK2",
                false, true, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false,
                DateTime.Now, userNo));
            Assert.Equal("CLERK2|New|0", db.Sql("SELECT LogOnName, FirstName, CountMissing FROM USERID WHERE UserNo = " + userNo));
            Assert.Equal("", LogOn("clerk2", "pw1"));
            Assert.True(frmMain.Menu02);
            Assert.False(frmMain.Menu01 || frmMain.Menu03);

            // CLERK2 gets a company and an account so the delete has assignments to remove.
            new blCOMUSERID().TransInsertPkUserno(userNo, Assigned(1, 1));
            new blCOMACCOUNTUSERID().TransInsertPkComAccUser(1, Assigned(0, 1, userNo));
            // The delete clears the USERID row, its USERSETUP row and both kinds of assignment;
            // logging on then reports the name not found.
            Assert.True(new blUSERID().TransDeleteByIx(userNo));
            Assert.Equal("0|0|0|0", db.Sql("SELECT (SELECT COUNT(*) FROM USERID WHERE UserNo = " + userNo + "), (SELECT COUNT(*) FROM USERSETUP WHERE UserNo = " + userNo +
                "), (SELECT COUNT(*) FROM COMUSERID WHERE UserNo = " + userNo + "), (SELECT COUNT(*) FROM COMACCOUNTUSERID WHERE UserNo = " + userNo + ")"));
            Assert.Contains("not found", LogOn("clerk2", "pw1"));
        }

        [Fact]
        public void AssignmentsFromTheThreeScreensShowInTheirListsAndWhereTheProgramReadsThem()
        {
            long comNo = AddCompany("ELDA02", "Second");
            long recNo = AddAccount(comNo, "2222222228", "Second account");
            long userNo = AddUser("CLERK1", "pw1");
            blCOMUSERID cu = new blCOMUSERID();
            blCOMACCOUNTUSERID cau = new blCOMACCOUNTUSERID();

            // A search that finds no one leaves ASSIGNED off, as EDIT and DEL.
            using (frmMaster m = new frmMaster { MasterName = "USER-ID" })
            {
                // MasterDataTests.Shown must return null for the first display and for the refresh
                // after searching 'nobody'; once no users are listed, btnAssign is off.
                Assert.Null(MasterDataTests.Shown(m.Show));
                Assert.True(Field<Button>(m, "btnAssign").Enabled);
                Field<TextBox>(m, "txtSearch").Text = "nobody";
                Assert.Null(MasterDataTests.Shown(() => typeof(frmMaster).GetMethod("gridDisplay", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(m, null)));
                Assert.False(Field<Button>(m, "btnAssign").Enabled);
            }

            // USER-ID screen: companies to a user, ELDA02 primary.
            Assert.Equal("ELDA01,ELDA02", Column(cu.SelectByPkUserno_Left(userNo), "COMcode"));
            // Assigning both companies with ELDA02 primary empties the left list.
            Assert.True(cu.TransInsertPkUserno(userNo, Assigned(comNo, 1, comNo)));
            Assert.Equal("", Column(cu.SelectByPkUserno_Left(userNo), "COMcode"));
            Assert.Equal("False,True", Column(cu.SelectByPkUserno_Right(userNo), "Primary"));
            // The user's companies by logon name, each shown as code, two spaces, short name.
            Assert.Equal("ELDA01  Elda Trading,ELDA02  Second", Column(cu.SelectByPkLogOnName("CLERK1"), "shtName"));

            // COMPANY PROFILES screen: users to a company (ADMIN joins ELDA02, CLERK1 stays primary there).
            Assert.Equal("ADMIN", Column(cu.SelectByPkComcode_Left(comNo), "LogOnName"));
            // Only ADMIN, not yet at ELDA02, was offered. Saving ADMIN and CLERK1 with CLERK1 as
            // primary leaves ADMIN non-primary.
            Assert.True(cu.TransInsertPkComcode(comNo, Assigned(userNo, 1, userNo)));
            Assert.Equal("ADMIN,CLERK1", Column(cu.SelectByPkComcode_Right(comNo), "LogOnName"));
            Assert.Equal("False,True", Column(cu.SelectByPkComcode_Right(comNo), "Primary"));
            Assert.Equal("ELDA01  Elda Trading,ELDA02  Second", Column(cu.SelectByPkLogOnName("ADMIN"), "shtName"));

            // COMPANY ACCOUNT screen: users of the company to an account.
            Assert.Equal("ADMIN,CLERK1", Column(cau.SelectByPkComAccUser_Left(recNo), "LogOnName"));
            // The account's left list offers the company's users; once CLERK1 holds the account,
            // only ADMIN is left.
            Assert.True(cau.TransInsertPkComAccUser(recNo, Assigned(0, userNo)));
            Assert.Equal("ADMIN", Column(cau.SelectByPkComAccUser_Left(recNo), "LogOnName"));
            Assert.Equal("CLERK1", Column(cau.SelectByPkComAccUser_Right(recNo), "LogOnName"));
            // AccName is account number, two spaces, account name; ADMIN (user 1) holds no account
            // at ELDA02.
            DataTable accounts = cau.SelectByPkComAccUser_AccNo(comNo, userNo);
            Assert.Equal("AccName", accounts.Columns["AccName"].ToString());
            Assert.Equal("2222222228  Second account", Column(accounts, "AccName"));
            Assert.Equal("", Column(cau.SelectByPkComAccUser_AccNo(comNo, 1), "AccName"));

            // With an account number, the query keeps only that account if the user holds it at
            // that company: CLERK1 holds 2222222228 at ELDA02 but not 1234567896 at ELDA01.
            Assert.Equal(1, cau.SelectByPkComAccUser_AccNo(comNo, userNo, "2222222228").Rows.Count);
            Assert.Equal(0, cau.SelectByPkComAccUser_AccNo(1, userNo, "1234567896").Rows.Count);

            // CLERK1's log-on opens its primary company, ELDA02, with its held account as debit
            // account.
            Assert.Equal("", LogOn("clerk1", "pw1"));
            Assert.Equal("ELDA02", frmMain.CompanyCode);
            Assert.Equal("2222222228", frmMain.CompanyDebitAccount);

            // Taken off the company, the user loses its accounts there; ADMIN keeps his.
            Assert.True(cu.TransInsertPkComcode(comNo, Assigned(1, 1)));
            // Saving ELDA02's users as ADMIN alone removes CLERK1's account rights there, while
            // CLERK1 keeps ELDA01 and ADMIN keeps 1234567896.
            Assert.Equal(0, cau.SelectByPkComAccUser_AccNo(comNo, userNo).Rows.Count);
            Assert.Equal("ELDA01", Column(cu.SelectByPkLogOnName("CLERK1"), "COMcode"));
            Assert.Equal(1, cau.SelectByPkComAccUser_AccNo(1, 1).Rows.Count);
        }

        [Fact]
        public void SearchMatchesLikeUnlikeSimilarDissimilarWideAndNarrowAndEmptyListsAll()
        {
            // 'alpha' matches ALPHA2 by code and short name, GAMMA3 by short name only (Alpha
            // Trade), and ELDA01 by neither.
            AddCompany("ALPHA2", "Alpha Foods");
            AddCompany("GAMMA3", "Alpha Trade");
            blCOMPANY bl = new blCOMPANY();
            string both = "COMcode, COMshtName";
            // find lists COMcode for a search text, match type, field list and scope, sorted
            // ascending.
            Func<string, string, string, string, string> find = (search, type, fields, scope) =>
                Column(bl.SelectAll(false, "ComNo, COMcode", search, type, fields, scope, "COMcode", "ASC"), "COMcode");

            // The expected lists show types 1/Like and 2/unlike testing containment and its
            // negation, and 3/Similar and 4/Dissimilar a match at the start and its negation. Wide
            // needs any field to match, narrow all of them; matching ignores case.
            Assert.Equal("ALPHA2,GAMMA3", find("alpha", "1", both, "wide"));
            Assert.Equal("ALPHA2", find("ALPHA", "Like", both, "Narrow"));
            Assert.Equal("ELDA01", find("alpha", "2", both, "wide"));
            Assert.Equal("ELDA01,GAMMA3", find("alpha", "unlike", both, "narrow"));
            Assert.Equal("ALPHA2", find("lpha", "Like", "COMcode", "Wide"));
            Assert.Equal("", find("lpha", "3", "COMcode", "wide"));
            Assert.Equal("ALPHA2,GAMMA3", find("a", "Similar", both, "WIDE"));
            Assert.Equal("ALPHA2", find("a", "3", both, "narrow"));
            Assert.Equal("ELDA01", find("a", "4", both, "wide"));
            Assert.Equal("ELDA01,GAMMA3", find("a", "Dissimilar", both, "narrow"));
            // An empty search lists every company, and a true first argument lists all companies
            // whatever the search text.
            Assert.Equal("ALPHA2,ELDA01,GAMMA3", find("", "1", both, "narrow"));
            Assert.Equal("ALPHA2,ELDA01,GAMMA3", Column(bl.SelectAll(true, "COMcode", "zzz", "1", both, "wide", "COMcode", "ASC"), "COMcode"));
            // DESC reverses the order.
            Assert.Equal("GAMMA3,ELDA01,ALPHA2", Column(bl.SelectAll(false, "COMcode", "", "1", both, "wide", "COMcode", "DESC"), "COMcode"));
        }

        [Fact]
        public void RenamedCompanyCodeReachesEveryTableKeyedByIt()
        {
            // Each table gets one row for ELDA01 and one for another code, so the rename can be
            // seen to change only ELDA01's rows.
            string[] tables = { "PARTNER", "PARTNERAccLevel", "PAYBATCH", "PaymentStatus", "PaymentTracking", "BalanceSheet", "BalanceFirst", "BC" };
            foreach (string t in tables)
                db.Sql("INSERT INTO " + t + " (COMcode) VALUES ('ELDA01'); INSERT INTO " + t + " (COMcode) VALUES ('OTHER');");
            AddCompany("ELDA02", "Second");
            blCOMPANY bl = new blCOMPANY();
            // Renaming ELDA01 to the existing code ELDA02 throws.
            Assert.ThrowsAny<Exception>(() => bl.TransUpdateByIxComno("ELDA02", "Elda", "", "", "", "TH", "", false, false, false, new byte[0], DateTime.Now, 1, "ELDA01"));
            // ComNo 1 and its current code ELDA01 pick the row; the new code is expected in every
            // listed table.
            Assert.True(bl.TransUpdateByIxComno("ELDANEW", "Elda", "", "", "", "TH", "", false, false, false, new byte[0], DateTime.Now, 1, "ELDA01"));
            foreach (string t in tables)
                Assert.Equal(t + ":ELDANEW,OTHER", t + ":" + db.Sql("SELECT COMcode FROM " + t + " ORDER BY COMcode").Replace("\n", ","));
            Assert.Equal("ELDANEW", bl.SelectByIx(1).Rows[0]["COMcode"]);
            // Accounts are looked up by ComNo, so ELDA01's account is still found under company 1
            // after the rename.
            Assert.Equal(1, new blCOMACCOUNT().SelectByPk(1, "1234567896").Rows.Count);
        }
    }
}
