/*
 * xUnit tests that check the payment status workflow against a fresh TestDb for each test. Each
 * test either writes bank return files and runs them through the import workers, or seeds
 * PaymentStatus and PaymentTracking with SQL. It then runs the END DAY or balance workers and
 * checks the tables through the list queries, exports or raw SQL. The constructor sets static
 * culture, company, user and server fields that the workers and list classes read, so they must be
 * set before any worker runs. Private worker steps are reached by reflection, and each worker's
 * public Control fields get created first.
 */
using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using S1.Business;
using Xunit;

namespace EldaNex.Tests
{
    /// <summary>
    /// Payments Status: bank return files (ClassRead3, ClassRead3Db), the three lists, the
    /// Excel exports, END DAY (ClassDbEndDay1) and Setup Balance (blBalanceFirst, ClassDbEndBal1).
    /// </summary>
    public class StatusTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each fact, so each test gets its own database folder,
        /// and Dispose releases it afterwards.
        /// </summary>
        readonly TestDb db = new TestDb();
        public void Dispose() { db.Dispose(); }

        /// <summary>
        /// The account every file and seed row uses, unless a test passes 9999999999 or 8888888888
        /// to show rows of another account being left out or handled on their own.
        /// </summary>
        const string Acc = "1234567896";
        /// <summary>
        /// The columns the list queries search in; the "bo" search further down finds Boon through
        /// BeneficiaryName.
        /// </summary>
        const string Fields = "BeneficiaryName, ChequeNo, CustomerRef";

        public StatusTests()
        {
            // As frmMain sets them after log-on.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            frmMain.cultureERA = new CultureInfo("en-US");
            frmMain.CompanyNo = 1;
            frmMain.CompanyCode = "ELDA01";
            frmMain.LogOnUserNo = 1;
            // Both END DAY classes take their database from these static fields, and both are
            // pointed at the test folder and file in one statement.
            ClassDbEndDay1.Server = ClassDbEndBal1.Server = db.Folder + "/";
            ClassDbEndDay1.DataBase = ClassDbEndBal1.DataBase = "EldaNex.db";
        }

        // The worker's progress controls get handles, as on the progress form.
        static T Worker<T>(T worker)
        {
            // GetFields with no flags returns public fields only. A null field fails the "is
            // Control" test and is skipped.
            foreach (FieldInfo f in typeof(T).GetFields())
                if (f.GetValue(worker) is Control) ((Control)f.GetValue(worker)).CreateControl();
            return worker;
        }

        static void Call(object target, string method, params object[] args)
        {
            // Only private or protected instance methods are found. A wrong name makes GetMethod
            // return null and Invoke then throws. Exceptions thrown inside the method arrive
            // wrapped in TargetInvocationException.
            target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, args);
        }

        string File(string name, params string[] lines)
        {
            // Writes one text line for each argument into the test folder and returns the full
            // path for the import. All lines used here are plain ASCII.
            string path = Path.Combine(db.Folder, name);
            System.IO.File.WriteAllLines(path, lines);
            return path;
        }

        // Fields of a fixed-width line at their 1-based positions.
        static string Fixed(params object[] at)
        {
            // Arguments come in (position, text) pairs. For example, Fixed(1, "500", 50, "ELDA01")
            // puts "500" at indices 0 to 2 and "ELDA01" at 49 to 54. Text running past column 420
            // makes CopyTo throw.
            char[] line = new string(' ', 420).ToCharArray();
            for (int i = 0; i < at.Length; i += 2)
                ((string)at[i + 1]).CopyTo(0, line, (int)at[i] - 1, ((string)at[i + 1]).Length);
            return new string(line);
        }

        // Payments Status -> Import Data: read the files (frmProgressBar3 OK), then SAVE.
        static ClassRead3 Import(params string[] files)
        {
            // The worker gets the company code and the chosen account. Rows of other accounts in a
            // file are not saved, as the 9999999999 rows show.
            ClassRead3 read = Worker(new ClassRead3 { strExtension = "PAY_RETURN", SourceFile = files, strEncodingRead = "TIS-620",
                ComCode = "ELDA01", ComAccount = Acc });
            // ReadFILE parses the files into read.dsSource. bolDone must be true before the
            // completion handler is called.
            Call(read, "ReadFILE");
            Assert.True(read.bolDone);
            // The completion handler is called with null sender and args. It sets the OK button to
            // "SAVE" when there is something to save; otherwise the test at the end of the first
            // fact sees only Close.
            Call(read, "bgwork_RunWorkerCompleted", null, null);
            if (read.senderOK.Text == "SAVE")
            {
                // The save worker gets the DataSet the reader filled, both as a property and as
                // the InsertDB argument.
                ClassRead3Db save = Worker(new ClassRead3Db { dsSource = read.dsSource, ComCode = "ELDA01", ComAccount = Acc });
                Call(save, "InsertDB", read.dsSource);
                Assert.True(save.bolDone);
            }
            return read;
        }

        static DataTable Status()
        {
            // Sorting by ValueDate and then ID gives the fixed row order the import assertions
            // compare against. The second argument, 1, is the logged-on user; passing 2 returns
            // nothing, as a later test shows.
            return new blPaymentStatus().SelectAllRight(1, 1, "ELDA01", Acc, false, "[PaymentStatus].*", "", "1", Fields, "wide",
                "[PaymentStatus].[ValueDate], [PaymentStatus].[ID]", "ASC");
        }

        static DataTable Tracking()
        {
            // The log is ordered by ID, so entries come back in the order they were written, as
            // the "P S R" check relies on.
            return new blPaymentTracking().SelectAllRight(1, 1, "ELDA01", Acc, true, "[PaymentTracking].*", "", "1", Fields, "wide", "ID", "ASC");
        }

        static string Csv(string custRef, string product, string mode, string pickup, string last, string lastDate, string account = Acc)
        {
            // Builds one CSV return row. For example, Csv("R_C002_1", "MCP", "C", "P", "D",
            // "20260116") gives
            // "MCP,B-CSV,,1234567896,20260114,20260114,,Malee,R_C002_1,0001234,800.50,C,P,20260115,D,20260116,Malee
            // Suk,W01". A pickup date of the 15th is added only when a pickup status is given.
            return product + ",B-CSV,," + account + ",20260114,20260114,,Malee," + custRef + ",0001234,800.50," + mode + "," + pickup + ","
                + (pickup == "" ? "" : "20260115") + "," + last + "," + lastDate + ",Malee Suk,W01";
        }

        [Fact]
        public void ImportTxtCsvAndPipeFilesSavesTheAccountsPaymentsAndLogsEachStatus()
        {
            // A fixed-width file with header record 500, detail records 510 and trailer 599. The
            // amounts carry three implied decimals: 0000000001500000 is expected as 1500 and
            // 0000000000250500 as 250.5. The "R_T001_1" references are stored as T001.
            string txt = File("return.txt",
                Fixed(1, "500", 50, "ELDA01", 62, "DCP", 152, "B-TXT", 187, "20260105"),
                Fixed(1, "510", 7, "0000000001500000", 23, "1112223334", 48, "Somchai", 163, "002", 201, "0001", 221, "S", 222, "Credited", 369, "R_T001_1"),
                Fixed(1, "510", 7, "0000000000250500", 23, "5556667778", 48, "Suda", 163, "004", 201, "0002", 221, "F", 222, "Account closed", 369, "R_T002_1"),
                Fixed(1, "510", 7, "0000000000100000", 23, "5556667778", 48, "Waiting", 221, "W", 369, "R_T003_1"),
                Fixed(1, "599"));
            // The third CSV row belongs to 9999999999 and must not show up in the lists.
            string csv = File("return.csv",
                Csv("R_C001_1", "DCP", "", "", "S", "20260114"),
                Csv("R_C002_1", "MCP", "C", "P", "D", "20260116"),
                Csv("R_C003_1", "DCP", "", "", "S", "20260114", "9999999999"));
            // A pipe-separated file. The T line's 3045.25 equals the two detail amounts, 3000.00
            // plus 45.25. M002 fails on the 8th, a day after its value date.
            string mea = File("mea.txt",
                "MEA RETURN|20260107",
                "T|B-MEA|||||||||3045.25",
                "1|B-MEA|R_M001_1|" + Acc + "|20260107|20260107||Napa|BNT||3000.00||||S|20260107|Napa|",
                "2|B-MEA|R_M002_1|" + Acc + "|20260107|20260107||Udom|PPY||45.25||||F|20260108|Udom|");

            // All three files go through one import and one save.
            Import(txt, csv, mea);

            // The grid's 21 columns, dates as DateTime; each file's rows of the account with their status.
            DataTable dt = Status();
            // Column 4 is ValueDate, compared as a DateTime and not as text.
            Assert.Equal(21, dt.Columns.Count);
            Assert.Equal(new DateTime(2026, 1, 5), dt.Rows[0][4]);
            // The columns read here are 3 CustomerRef, 10 amount, 17 LastStatus and 18
            // LastupdateStatus. The waiting row T003 and the 9999999999 row are missing, so six
            // payments remain, sorted by value date: T on the 5th, M on the 7th, C on the 14th.
            Assert.Equal("T001|2026-01-05|1500|S|2026-01-05\nT002|2026-01-05|250.5|F|2026-01-05\nM001|2026-01-07|3000|S|2026-01-07\n"
                + "M002|2026-01-07|45.25|F|2026-01-08\nC001|2026-01-14|800.5|S|2026-01-14\nC002|2026-01-14|800.5|D|2026-01-16",
                string.Join("\n", Array.ConvertAll(dt.Select(), r => r[3] + "|" + ((DateTime)r[4]).ToString("yyyy-MM-dd") + "|" + r[10]
                    + "|" + r[17] + "|" + ((DateTime)r[18]).ToString("yyyy-MM-dd"))));
            // The cheque's pickup (P on the 15th) and its later status (D on the 16th): one row, two log entries.
            Assert.Equal(7, Tracking().Rows.Count);
            // C002's pickup status P takes the pickup date, the 15th, and its last status D takes
            // the 16th.
            Assert.Equal("P|2026-01-15\nD|2026-01-16", db.Sql("SELECT LastStatus || '|' || LastupdateStatus FROM PaymentTracking WHERE CustomerRef = 'C002' ORDER BY ID"));

            // A file with nothing for the user's accounts offers only Close.
            ClassRead3 none = Import(File("none.csv", Csv("R_C009_1", "DCP", "", "", "S", "20260114", "9999999999")));
            // With no row for the user's accounts, Cancel reads "Close" and OK stays disabled, so
            // Import skips the save step.
            Assert.Equal("Close", none.senderCancel.Text);
            Assert.False(none.senderOK.Enabled);
        }

        [Fact]
        public void NewerStatusUpdatesTheRowAndOlderOrRepeatedOnesDoNot()
        {
            // P of the 14th is stored first, and then S of the 16th, the newer status, replaces
            // it.
            Import(File("a.csv", Csv("R_C001_1", "DCP", "", "", "P", "20260114")));
            Import(File("b.csv", Csv("R_C001_1", "DCP", "", "", "S", "20260116")));
            Assert.Equal("S|2026-01-16", db.Sql("SELECT LastStatus || '|' || LastupdateStatus FROM PaymentStatus"));
            // An older status is logged but leaves the row; the same status again adds nothing.
            Import(File("c.csv", Csv("R_C001_1", "DCP", "", "", "R", "20260115")));
            // The same S of the 16th as the stored one adds neither a log entry nor a change.
            Import(File("d.csv", Csv("R_C001_1", "DCP", "", "", "S", "20260116")));
            Assert.Equal("S|2026-01-16", db.Sql("SELECT LastStatus || '|' || LastupdateStatus FROM PaymentStatus"));
            // The log holds P, S and R only; the repeated S was not logged.
            Assert.Equal("P S R", string.Join(" ", Array.ConvertAll(Tracking().Select(), r => r["LastStatus"].ToString())));
        }

        // Payments of the 5th and 6th January: status rows and their log. The log's first row, and
        // its first by the (CustomerRef, ValueDate) index, is of the 6th: only ORDER BY [ValueDate]
        // finds the first day.
        void Seed()
        {
            // Five rows of 1234567896, three on the 5th and two on the 6th, and one row X1 of
            // 9999999999. The log copies them in ID order, so its first row is P4 of the 6th. Q3
            // is valued on the 5th but reached D on the 6th.
            db.Sql(@"INSERT INTO PaymentStatus (COMcode, DebitAccount, CustomerRef, ValueDate, ProductCode, DeliveryMode, PaymentAmount, BeneficiaryName, LastStatus, LastupdateStatus) VALUES
                ('ELDA01', '1234567896', 'P4', '2026-01-06', 'MCL', '', 300, 'Dao', 'S', '2026-01-06'),
                ('ELDA01', '1234567896', 'P5', '2026-01-06', 'MCP', 'C', 700, 'Ek', 'P', '2026-01-06'),
                ('ELDA01', '1234567896', 'Q1', '2026-01-05', 'DCP', '', 1000, 'Anan', 'S', '2026-01-05'),
                ('ELDA01', '1234567896', 'Q2', '2026-01-05', 'BNT', '', 2000, 'Boon', 'S', '2026-01-05'),
                ('ELDA01', '1234567896', 'Q3', '2026-01-05', 'MCP', 'C', 500, 'Chai', 'D', '2026-01-06'),
                ('ELDA01', '9999999999', 'X1', '2026-01-05', 'DCP', '', 9000, 'Other', 'S', '2026-01-05');
                INSERT INTO PaymentTracking (COMcode, DebitAccount, CustomerRef, ValueDate, LastStatus, LastupdateStatus, ProductCode, DeliveryMode, PaymentAmount, BeneficiaryName)
                SELECT COMcode, DebitAccount, CustomerRef, ValueDate, LastStatus, LastupdateStatus, ProductCode, DeliveryMode, PaymentAmount, BeneficiaryName FROM PaymentStatus ORDER BY ID;");
        }

        static bool EndDay(DateTime to, string account = Acc)
        {
            ClassDbEndDay1 endDay = Worker(new ClassDbEndDay1 { ComAccount = account });
            // Returns TransEND_DAY's result: closing up to the given date, with "ADMIN" as the
            // user and now as the stamp.
            return endDay.TransEND_DAY("ELDA01", to, "ADMIN", DateTime.Now, "A");
        }

        // Date, then the totals and amounts of the given BalanceSheet columns, for each day.
        string Sheet(string account, params string[] cols)
        {
            // For example, Sheet(Acc, "Pay", "DCP") runs "SELECT BalanceDate || ' ' || PayTotal ||
            // '/' || PayAmount || ' ' || DCPTotal || '/' || DCPAmount FROM BalanceSheet WHERE
            // DebitAccount = '1234567896' ORDER BY BalanceDate, ID". Each day comes back as one
            // line.
            return db.Sql("SELECT BalanceDate || ' ' || " + string.Join(" || ' ' || ", Array.ConvertAll(cols, c => c + "Total || '/' || " + c + "Amount"))
                + " FROM BalanceSheet WHERE DebitAccount = '" + account + "' ORDER BY BalanceDate, ID");
        }

        [Fact]
        public void ListsShowTheChosenAccountWithTheirDateFiltersAndSearch()
        {
            Seed();
            // END DAY runs first so that the balance sheet queries below have rows.
            Assert.True(EndDay(new DateTime(2026, 1, 6)));
            var ps = new blPaymentStatus();
            // An empty account returns the user's five rows of 1234567896 and not X1 of
            // 9999999999.
            Assert.Equal(5, ps.SelectAllRight(1, 1, "ELDA01", "", false, "[PaymentStatus].*", "", "1", Fields, "wide", "[PaymentStatus].[ValueDate], [PaymentStatus].[ID]", "ASC").Rows.Count);
            Assert.Equal("Boon", ps.SelectAllRight(1, 1, "ELDA01", Acc, false, "[PaymentStatus].*", "bo", "1", Fields, "wide", "[PaymentStatus].[ValueDate]", "ASC").Rows[0][11]);
            // The range starts at 9:30 and ends at 8:00 on the same day, yet P4 and P5 of the 6th
            // are still found, so only the date parts are compared.
            DataTable byDate = ps.SelectByValueDate(1, 1, "ELDA01", Acc, new DateTime(2026, 1, 6, 9, 30, 0), new DateTime(2026, 1, 6, 8, 0, 0));
            Assert.Equal("P4 P5", byDate.Rows[0][3] + " " + byDate.Rows[1][3]);

            var pt = new blPaymentTracking();
            // In descending ValueDate order the log starts with the 6th.
            DataTable log = pt.SelectAllRight(1, 1, "ELDA01", Acc, true, "[PaymentTracking].*", "", "1", Fields, "wide", "ValueDate", "DESC");
            Assert.Equal("ValueDate LastStatus LastupdateStatus", log.Columns[4] + " " + log.Columns[5] + " " + log.Columns[6]);
            Assert.Equal(new DateTime(2026, 1, 6), log.Rows[0][4]);
            // Valued on the 5th: Q1, Q2 and Q3.
            Assert.Equal(3, pt.SelectByValueDate(1, 1, "ELDA01", Acc, new DateTime(2026, 1, 5), new DateTime(2026, 1, 5)).Rows.Count);
            // Status dated the 6th: P4, P5 and Q3, whose D came a day after its value date.
            Assert.Equal(3, pt.SelectByStatusDate(1, 1, "ELDA01", Acc, new DateTime(2026, 1, 6), new DateTime(2026, 1, 6)).Rows.Count);

            var bs = new blBalanceSheet();
            DataTable sheet = bs.SelectAllRight(1, 1, "ELDA01", Acc);
            // Column 3 is BalanceDate and column 38 is EndingBalanceTotal.
            Assert.Equal(40, sheet.Columns.Count);
            Assert.Equal("BalanceDate EndingBalanceTotal", sheet.Columns[3] + " " + sheet.Columns[38]);
            Assert.Equal(new DateTime(2026, 1, 6), bs.SelectAllRight(1, 1, "ELDA01", Acc, new DateTime(2026, 1, 6), new DateTime(2026, 1, 31)).Rows[0][3]);
            // A user without the account sees none of it.
            Assert.Equal(0, bs.SelectAllRight(1, 2, "ELDA01", Acc).Rows.Count + ps.SelectAllRight(1, 2, "ELDA01", "", true, "[PaymentStatus].*", "", "1", Fields, "wide", "ID", "ASC").Rows.Count);
        }

        [Fact]
        public void ExportsWriteTheThreeListsAndKeepDatesAndNumbers()
        {
            Seed();
            Assert.True(EndDay(new DateTime(2026, 1, 6)));
            // frmPayStatus keeps the three lists in its DataSet as Table1, Table2 and Table3; the
            // balance sheet goes through ClassWrite1xls as "office".
            DataSet ds = new DataSet();
            // The writers look up their table in ds by strTableName, so the three lists are
            // renamed Table1 to Table3 before being added.
            DataTable[] lists = { Status(), Tracking(), new blBalanceSheet().SelectAllRight(1, 1, "ELDA01", Acc) };
            for (int i = 0; i < 3; i++)
            {
                lists[i].TableName = "Table" + (i + 1);
                ds.Tables.Add(lists[i]);
            }
            foreach (string table in new[] { "Table1", "Table2", "Table3" })
            {
                string path = Path.Combine(db.Folder, table + ".xlsx");
                // Table3 is written by ClassWrite1xls with strExcelFx "office"; the other two are
                // written by ClassWrite1xlsx.
                bool done = table == "Table3"
                    ? Worker(new ClassWrite1xls { dsSource = ds, strTableName = table, strFileName = path, strExcelFx = "office" }).WriteXLSX()
                    : Worker(new ClassWrite1xlsx { dsSource = ds, strTableName = table, strFileName = path }).WriteXLSX();
                Assert.True(done);
                object[][] rows = VendorTests.ReadBack(path);
                // The read-back rows contain one header row plus every data row, and have as many
                // cells as the table has columns.
                Assert.Equal(ds.Tables[table].Rows.Count + 1, rows.Length);
                Assert.Equal(ds.Tables[table].Columns.Count, rows[0].Length);
                // The header of column 2 is DebitAccount, and the last data row still holds the
                // account as text.
                Assert.Equal("DebitAccount|" + Acc, rows[0][2] + "|" + rows[rows.Length - 1][2]);
                if (table == "Table3")
                    Assert.Equal(new object[] { new DateTime(2026, 1, 5), 1d, 500d }, new[] { rows[1][3], rows[1][24], rows[1][25] });
            }
        }

        [Fact]
        public void EndDayStartsOnTheFirstValueDateThatSelectTop1OrderByValueDateFinds()
        {
            Seed();
            Assert.True(EndDay(new DateTime(2026, 1, 6)));
            // ClassDbEndDay1's "SELECT TOP 1 * FROM [PaymentTracking] ... ORDER BY [ValueDate] ASC"
            // (run as LIMIT 1) picks the 5th, although the log's first row is of the 6th.
            Assert.Equal("2026-01-05\n2026-01-06", db.Sql("SELECT BalanceDate FROM BalanceSheet ORDER BY ID"));
        }

        [Fact]
        public void EndDayCountsEachDayByProductGroupAndCarriesTheBalanceToTheNextDay()
        {
            Seed();
            // Nothing has been closed yet, so the account is not locked.
            Assert.False(new blBalanceSheet().CheckLock("ELDA01", Acc, new DateTime(2026, 1, 5)));
            Assert.True(EndDay(new DateTime(2026, 1, 6)));
            // On the 5th, Pay 3/3500 is Q1 1000, Q2 2000 and Q3 500. BNT counts Q2, DCP counts Q1,
            // and CHQ counts Q3 (MCP with mode C). On the 6th, Pay 2/1000 is P4 300 and P5 700,
            // and Delivery 1/500 is Q3's D dated that day.
            Assert.Equal("2026-01-05 3/3500 0/0 1/2000 1/1000 0/0 1/500 1/500 0/0 0/0 0/0 0/0\n"
                + "2026-01-06 2/1000 0/0 0/0 0/0 1/300 1/700 1/700 1/500 1/500 1/700 0/0",
                Sheet(Acc, "Pay", "TRFfail", "BNT", "DCP", "MCL", "CHQ", "CHQc", "Delivery", "CountPaid", "Paid", "CHQreject"));
            // The 6th's Balance of 2/1200 equals the 5th's ending 1/500 plus the 6th's cheque of
            // 1/700.
            Assert.Equal("2026-01-05 1/500 1/500 1/500\n2026-01-06 2/1200 1/700 1/500", Sheet(Acc, "Balance", "OnHand", "EndingBalance"));
            // Nothing came in after the 6th: a second END DAY is refused, and run anyway it
            // writes the closed 6th no second time.
            Assert.True(new blBalanceSheet().CheckLock("ELDA01", Acc, new DateTime(2026, 1, 5)));
            // A second run still returns true, and the unchanged sheet below shows it added no
            // row.
            Assert.True(EndDay(new DateTime(2026, 1, 6)));
            Assert.Equal("2026-01-05 1/500 1/500 1/500\n2026-01-06 2/1200 1/700 1/500", Sheet(Acc, "Balance", "OnHand", "EndingBalance"));

            // A status of the 7th unlocks it, and END DAY closes just the 7th, going on from the
            // stored last day with its balances. Its M cheque counts as delivered, although no
            // item reached D that day, and its failed transfer as TRF fail.
            db.Sql(@"INSERT INTO PaymentStatus (COMcode, DebitAccount, CustomerRef, ValueDate, ProductCode, DeliveryMode, PaymentAmount, LastStatus, LastupdateStatus) VALUES ('ELDA01', '1234567896', 'S6', '2026-01-07', 'DDP', 'M', 40, 'P', '2026-01-07 10:00:00');
                INSERT INTO PaymentTracking (COMcode, DebitAccount, CustomerRef, ValueDate, LastStatus, LastupdateStatus) VALUES ('ELDA01', '1234567896', 'S6', '2026-01-07', 'P', '2026-01-07 10:00:00');
                INSERT INTO PaymentTracking (COMcode, DebitAccount, CustomerRef, ValueDate, ProductCode, PaymentAmount, LastStatus, LastupdateStatus) VALUES ('ELDA01', '1234567896', 'T7', '2026-01-07', 'BNT', 60, 'F', '2026-01-07');");
            Assert.False(new blBalanceSheet().CheckLock("ELDA01", Acc, new DateTime(2026, 1, 5)));
            Assert.True(EndDay(new DateTime(2026, 1, 7)));
            // Only the 7th is added; the rows of the 5th and 6th are unchanged.
            Assert.Equal("2026-01-05 1/500 1/500 1/500\n2026-01-06 2/1200 1/700 1/500\n2026-01-07 2/1200 1/700 2/540", Sheet(Acc, "Balance", "OnHand", "EndingBalance"));
            Assert.EndsWith("2026-01-07 1/40", Sheet(Acc, "Delivery"));
            Assert.EndsWith("2026-01-07 1/60", Sheet(Acc, "TRFfail"));
            // After the 7th is closed, the account is locked again.
            Assert.True(new blBalanceSheet().CheckLock("ELDA01", Acc, new DateTime(2026, 1, 5)));

            // The lock is judged on the account chosen on the screen: 9999999999's log begins on
            // the same day and has nothing closed, so its END DAY runs, once.
            Assert.False(new blBalanceSheet().CheckLock("ELDA01", "9999999999", new DateTime(2026, 1, 5)));
            // 9999999999 is closed on its own: one day, with X1's 9000 under DCP.
            Assert.True(EndDay(new DateTime(2026, 1, 5), "9999999999"));
            Assert.Equal("2026-01-05 1/9000", Sheet("9999999999", "DCP"));
            Assert.True(new blBalanceSheet().CheckLock("ELDA01", "9999999999", new DateTime(2026, 1, 5)));

            // A date before the next day to close writes nothing, and the progress bar gets an
            // empty range.
            ClassDbEndDay1 early = Worker(new ClassDbEndDay1 { ComAccount = "9999999999" });
            // The 1st comes before the next day to close, the 6th. The call still returns true but
            // writes nothing.
            Assert.True(early.TransEND_DAY("ELDA01", new DateTime(2026, 1, 1), "ADMIN", DateTime.Now, "A"));
            // Lets pending window messages run so the progress bar's Maximum is updated before it
            // is read.
            Application.DoEvents();
            Application.DoEvents();
            Assert.Equal(0, early.senderProgressBar.Maximum);

            // Running totals past 32,767 are carried into the next day.
            db.Sql("UPDATE BalanceSheet SET BalanceTotal = 40000, OnHandTotal = 40001, EndingBalanceTotal = 40002 WHERE DebitAccount = '9999999999';"
                + "INSERT INTO PaymentTracking (COMcode, DebitAccount, CustomerRef, ValueDate, LastStatus, LastupdateStatus) VALUES ('ELDA01', '9999999999', 'X2', '2026-01-06', 'S', '2026-01-06');");
            Assert.True(EndDay(new DateTime(2026, 1, 6), "9999999999"));
            // The three totals are carried over unchanged. The amounts are 0 because the UPDATE
            // left them unset.
            Assert.EndsWith("2026-01-06 40000/0 40001/0 40002/0", Sheet("9999999999", "Balance", "OnHand", "EndingBalance"));
        }

        [Fact]
        public void SetupBalanceStoresTheOpeningBalanceAndEndBalRebuildsTheAccountFromIt()
        {
            Seed();
            Assert.True(EndDay(new DateTime(2026, 1, 6)));
            // A 9999999999 balance row of 9/90 that the rebuilds below must leave alone, as
            // checked at the end.
            db.Sql("INSERT INTO BalanceSheet (COMcode, DebitAccount, BalanceDate, BalanceTotal, BalanceAmount) VALUES ('ELDA01', '9999999999', '2026-01-05', 9, 90);");
            // frmBal1st's OK: the opening balance of the 4th, saved and then changed.
            var bf = new blBalanceFirst();
            // Inserted with a time of 15:00 and then updated with the date alone.
            Assert.True(bf.Insert("ELDA01", Acc, new DateTime(2026, 1, 4, 15, 0, 0), 1, 100m, 1, 100m, 1, 100m));
            // SelectByPk is reached through the _blBalanceFirst type.
            long id = Convert.ToInt64(((_blBalanceFirst)bf).SelectByPk("ELDA01", Acc).Rows[0]["ID"]);
            // As the next check shows, the second count/amount pair, 40003 and 300.25, is what
            // BalanceTotal and BalanceAmount hold.
            Assert.True(bf.UpdateByPk(id, "ELDA01", Acc, new DateTime(2026, 1, 4), 40002, 200m, 40003, 300.25m, 40004, 400m));
            DataRow first = ((_blBalanceFirst)bf).SelectByPk("ELDA01", Acc).Rows[0];
            Assert.Equal("2026-01-04|40003|300.25", ((DateTime)first["BalanceDate"]).ToString("yyyy-MM-dd") + "|" + first["BalanceTotal"] + "|" + first["BalanceAmount"]);
            using (frmBal1st f = new frmBal1st { strComcode = "ELDA01", strAccount = Acc })
            {
                Assert.Null(MasterDataTests.Shown(f.Show));
                // The form shows the stored BalanceTotal with en-US grouping.
                Assert.Equal("40,003", ((TextBox)typeof(frmBal1st).GetField("txtBalTotal", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f)).Text);
            }

            ClassDbEndBal1 endBal = Worker(new ClassDbEndBal1 { ComAccount = Acc });
            // Rebuilds the account's sheet from the opening balance of the 4th; the rows for both
            // the 5th and the 6th are replaced.
            Assert.True(endBal.TransEND_BAL("ELDA01", Acc, new DateTime(2026, 1, 4), new DateTime(2026, 1, 5), "ADMIN", DateTime.Now, "A"));
            Assert.Equal("2026-01-05 40004/800.25 40003/700 40005/900\n2026-01-06 40005/1500.25 40003/900 40005/900", Sheet(Acc, "Balance", "OnHand", "EndingBalance"));
            // No failed transfers in the rebuilt days.
            Assert.Equal("2026-01-05 0/0\n2026-01-06 0/0", Sheet(Acc, "TRFfail"));

            // A payment whose status came before its value date leaves no day to rebuild, and the
            // progress bar an empty range.
            db.Sql("INSERT INTO PaymentTracking (COMcode, DebitAccount, CustomerRef, ValueDate, LastStatus, LastupdateStatus) VALUES ('ELDA01', '8888888888', 'R1', '2026-01-10', 'R', '2026-01-07');");
            ClassDbEndBal1 early = Worker(new ClassDbEndBal1 { ComAccount = "8888888888" });
            // Returns true, although no day lies between the value date and the status.
            Assert.True(early.TransEND_BAL("ELDA01", "8888888888", new DateTime(2026, 1, 4), new DateTime(2026, 1, 5), "ADMIN", DateTime.Now, "A"));
            Application.DoEvents();
            Application.DoEvents();
            Assert.Equal(0, early.senderProgressBar.Maximum);
            // The other account's row of 9/90 is untouched by the 8888888888 rebuild.
            Assert.Equal("2026-01-05 9/90", Sheet("9999999999", "Balance"));
        }

        [Fact]
        public void SetupBalanceShowsItsOwnMessageForATotalThatCannotBeReadAndSavesNothing()
        {
            using (frmBal1st f = new frmBal1st { strComcode = "ELDA01", strAccount = Acc })
            {
                Assert.Null(MasterDataTests.Shown(f.Show));
                ((TextBox)typeof(frmBal1st).GetField("txtOnHandTotal", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f)).Text = "abc";
                // Shown captures the message raised by OK, identified by the company and account.
                Assert.Equal("Balance Setup ELDA01 " + Acc, MasterDataTests.Shown(() => Call(f, "btnOK_Click", null, EventArgs.Empty)));
            }
            // The failed OK leaves BalanceFirst empty.
            Assert.Equal("0", db.Sql("SELECT COUNT(*) FROM BalanceFirst"));
        }
    }
}
