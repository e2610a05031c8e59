/*
 * Checks vendor rows at company level through blPARTNER and at account level through
 * blPARTNERAccLevel, vendor import through the CSV and Excel readers followed by ClassDbInsertV2,
 * and export through the two writer classes. The constructor sets frmMain's statics to company 1
 * and user 1, and AccountLevel switches the company and the static flag together. Insert and
 * UpdateByIx are reached by reflection, with argument arrays built from Vendor and Args. Worker
 * creates the controls that the reader and writer classes expose, before their worker code runs.
 * Results are read back through the business classes' grids, through SQL, and through NPOI for the
 * written files.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using OfficeOpenXml;
using S1.Business;
using Xunit;

namespace EldaNex.Tests
{
    /// <summary>
    /// Vendors (company and account level), vendor import, vendor export and report,
    /// through the classes frmVendor, frmVendorMaster, frmProgressBar1 and frmProgressBar2 call.
    /// </summary>
    public class VendorTests : IDisposable
    {
        /// <summary>
        /// Each test gets its own database.
        /// </summary>
        readonly TestDb db = new TestDb();
        public void Dispose() { db.Dispose(); }

        public VendorTests()
        {
            // These statics stand in for a logged-on session. They are set again for every test
            // because AccountLevel leaves CompanyAccLevel true.
            frmMain.CompanyNo = 1;
            frmMain.CompanyCode = "ELDA01";
            frmMain.LogOnUserNo = 1;
            frmMain.LogOnName = "ADMIN";
            frmMain.CompanyAccLevel = false;
        }

        // The account-level company of the vendor tests: COMaccLevel set, the seeded account 1234567896 held
        // by ADMIN, and 9876543210 not.
        void AccountLevel()
        {
            // Both statements run in one sqlite3 call. The second account belongs to the same
            // company and bank.
            db.Sql("UPDATE [COMPANY] SET COMaccLevel = 1; INSERT INTO [COM_ACCOUNT] (ComNo, AccountNo, BankCode, BranchCode, AccountName) " +
                "VALUES (1, '9876543210', '014', '0002', 'Other');");
            // The static flag is set to match the updated COMPANY row.
            frmMain.CompanyAccLevel = true;
        }

        // frmVendorMaster's save: a transfer vendor (E: bank and account) or a cheque vendor (C:
        // product, pickup location, delivery, exchange docs).
        static object[] Vendor(string code, string payType, string name)
        {
            // Only pay type "E" gets bank 014 and account 1234567896. Any other type gets product
            // MCP, location 0111, delivery P and documents "1".
            bool e = payType == "E";
            // These are 31 positional values in the order Insert and UpdateByIx take after their
            // leading arguments.
            return new object[] { code, payType, "1234567890123", "53", name, name + " EN", "1 Road", "", "", "", "", "", "",
                "a@b.c", "", "", "E", e ? "" : "MCP", e ? "014" : "", e ? "1234567896" : "", "O", e ? "" : "0111", e ? "" : "P",
                e ? "" : "1", "", "ADMIN", DateTime.Now, "M", "", DateTime.MinValue, "" };
        }

        static object[] Args(object[] head, object[] vendor, params object[] tail)
        {
            // The head holds the key arguments (company, or company and account) and the tail
            // holds UpdateByIx's RecNo. For example, Args({"ELDA01"}, Vendor(...)) gives 32
            // arguments.
            return head.Concat(vendor).Concat(tail).ToArray();
        }

        static object Call(object cls, string method, params object[] args)
        {
            // Public and private instance methods are both found. An overloaded name would throw
            // AmbiguousMatchException.
            return cls.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(cls, args);
        }

        // The worker's progress bars, labels and buttons need a handle for its BeginInvoke calls.
        static T Worker<T>(T cls)
        {
            // GetFields() without flags lists only public fields, so only the controls that were
            // handed in get CreateControl.
            foreach (FieldInfo f in typeof(T).GetFields())
                if (f.GetValue(cls) is Control c) c.CreateControl();
            return cls;
        }

        static string Codes(DataTable dt)
        {
            // Columns are read by name, so the same string works for both the company grid and the
            // account grid.
            return string.Join(",", dt.Rows.Cast<DataRow>().Select(r => r["PNcode"] + ":" + r["PNname_th"]));
        }

        DataTable CompanyGrid(string search = "")
        {
            // Company 1 and user 1, the search text, the columns to show, and a PNcode ascending
            // sort.
            return new blPARTNER().SelectAllRight(1, 1, false, "", search, "1", "PNcode, PNname_th, PNname_en, PNtax", "wide", "PNcode", "ASC");
        }

        [Fact]
        public void CompanyLevelVendorsAreAddedFoundEditedAndDeleted()
        {
            blPARTNER bl = new blPARTNER();
            foreach (object[] v in new[] { Vendor("V001", "E", "Transfer"), Vendor("V002", "C", "Cheque") })
                Assert.True((bool)Call(bl, "Insert", Args(new object[] { "ELDA01" }, v)));
            // Jet would refuse the same code twice for the company; the dialog then stays open.
            Assert.ThrowsAny<Exception>(() => Call(bl, "Insert", Args(new object[] { "ELDA01" }, Vendor("V001", "E", "Again"))));

            DataTable grid = CompanyGrid();
            Assert.Equal(12, grid.Columns.Count);
            Assert.Equal("V001:Transfer,V002:Cheque", Codes(grid));
            // Column 6 of the grid holds the pay type. V002 is the cheque vendor.
            Assert.Equal("C", grid.Rows[1][6]);
            // The lower-case "cheq" finds "Cheque".
            Assert.Equal("V002:Cheque", Codes(CompanyGrid("cheq")));

            // Column 0 is RecNo, the row key that UpdateByIx and DeleteByIxRecNo take.
            long recNo = Convert.ToInt64(grid.Rows[1][0]);
            // The cheque fields from Vendor are stored in the PARTNER columns.
            Assert.Equal("MCP|0111|P|1", db.Sql("SELECT ProductCode || '|' || PNlocation || '|' || PNdelivery || '|' || PNexchangeDocs FROM PARTNER WHERE RecNo = " + recNo));
            // The empty head gives the vendor fields followed by RecNo.
            Assert.True((bool)Call(bl, "UpdateByIx", Args(new object[0], Vendor("V002", "C", "Cheque2"), recNo)));
            Assert.Equal("V002", bl.SelectByPk(recNo).Rows[0]["PNcode"]);
            // SelectByPk also finds the row by company and code.
            Assert.Equal("Cheque2", bl.SelectByPk("ELDA01", "V002").Rows[0]["PNname_th"]);
            // The transfer vendor keeps its bank and account.
            Assert.Equal("014|1234567896", db.Sql("SELECT PNbank || '|' || PNacc FROM PARTNER WHERE PNcode = 'V001'"));

            // Only V001 is left after the delete.
            Assert.True(bl.DeleteByIxRecNo(recNo));
            Assert.Equal("V001:Transfer", Codes(CompanyGrid()));
        }

        [Fact]
        public void AccountLevelVendorsAreAddedFoundEditedAndDeletedUnderTheAccount()
        {
            AccountLevel();
            DataTable accounts = new blCOMACCOUNTUSERID().SelectAllRight(1, 1);
            // The account grid has 10 columns and one row: the seeded account held by ADMIN.
            Assert.Equal(10, accounts.Columns.Count);
            Assert.Single(accounts.Rows);
            // Columns 2, 6 and 8 hold the company code, the bank and the account number.
            Assert.Equal("ELDA01|014|1234567896", accounts.Rows[0][2] + "|" + accounts.Rows[0][6] + "|" + accounts.Rows[0][8]);

            blPARTNERAccLevel bl = new blPARTNERAccLevel();
            foreach (object[] v in new[] { Vendor("V001", "E", "Transfer"), Vendor("V002", "C", "Cheque") })
                Assert.True((bool)Call(bl, "Insert", Args(new object[] { "ELDA01", "1234567896" }, v)));

            // The arguments are company 1, user 1 and the account number.
            DataTable grid = bl.SelectCorpIDAcc(1, 1, "1234567896");
            Assert.Equal(16, grid.Columns.Count);
            Assert.Equal("V001:Transfer,V002:Cheque", Codes(grid));
            // Column 8 of the vendor grid holds the account.
            Assert.Equal("1234567896", grid.Rows[0][8]);
            // Searching for "V001" keeps only that vendor.
            Assert.Equal("V001:Transfer", Codes(bl.SelectAllRight(1, 1, "1234567896", false, "", "V001", "1", "PNcode, PNname_th, PNname_en, PNtax", "wide", "PNcode", "ASC")));

            long recNo = Convert.ToInt64(grid.Rows[0][0]);
            // The edited name is read back by company, account and code.
            Assert.True((bool)Call(bl, "UpdateByIx", Args(new object[0], Vendor("V001", "E", "Transfer2"), recNo)));
            Assert.Equal("Transfer2", bl.SelectByPk("ELDA01", "1234567896", "V001").Rows[0]["PNname_th"]);
            Assert.True(bl.DeleteByIxRecNo(recNo));
            // The other vendor on the account remains.
            Assert.Equal("V002:Cheque", Codes(bl.SelectCorpIDAcc(1, 1, "1234567896")));
        }

        [Fact]
        public void AccountLevelVendorsAreSeenOnlyUnderTheirAccountAndCompanyLevelOnesOnlyAtCompanyLevel()
        {
            AccountLevel();
            blPARTNER com = new blPARTNER();
            blPARTNERAccLevel acc = new blPARTNERAccLevel();
            // The same code, V001, is inserted at company level and under both accounts, so each
            // query below must pick its own row.
            Call(com, "Insert", Args(new object[] { "ELDA01" }, Vendor("V001", "E", "Company")));
            Call(acc, "Insert", Args(new object[] { "ELDA01", "1234567896" }, Vendor("V001", "E", "Held")));
            Call(acc, "Insert", Args(new object[] { "ELDA01", "9876543210" }, Vendor("V001", "E", "NotHeld")));

            Assert.Equal("V001:Company", Codes(CompanyGrid()));
            Assert.Equal("V001:Held", Codes(acc.SelectCorpIDAcc(1, 1, "1234567896")));
            // The same code under the account of 9876543210 is not returned.
            Assert.Equal("V001:Held", Codes(acc.SelectByPk("ELDA01", "1234567896", "V001")));
            // The account ADMIN does not hold, and a user without the company or account, see nothing.
            Assert.Empty(acc.SelectCorpIDAcc(1, 1, "9876543210").Rows);
            // The new user has no rights to the company or to any account.
            db.Sql("INSERT INTO USERID (LogOnName) VALUES ('OTHER');");
            Assert.Empty(acc.SelectCorpIDAcc(1, 2, "1234567896").Rows);
            Assert.Empty(new blPARTNER().SelectAllRight(1, 2, false, "", "", "1", "PNcode", "wide", "PNcode", "ASC").Rows);
            Assert.Empty(new blCOMACCOUNTUSERID().SelectAllRight(1, 2).Rows);
        }

        // The files of layouts F2 and F3, two vendors each, codes prefix + 1 and prefix + 2.
        string VendorFile(string ext, string prefix)
        {
            // The file is written in the test database's folder and takes its name from prefix and
            // ext.
            string file = Path.Combine(db.Folder, prefix + ext);
            string[] names = { prefix + " One", prefix + " Two" };
            if (ext == ".csv")
            {
                // The header row holds 24 fields, H1 to H24.
                StringBuilder sb = new StringBuilder(string.Join(",", Enumerable.Range(1, 24).Select(i => "H" + i)) + "\r\n");
                for (int v = 1; v <= 2; v++)
                {
                    string[] f = Enumerable.Repeat("", 24).ToArray();
                    // Index 3 is the code, 5 the Thai name, 6 the address, quoted because it holds
                    // a comma, 13 the English name and 17 the tax number. For v = 1 this gives
                    // "3105550001".
                    f[3] = prefix + v; f[5] = names[v - 1]; f[6] = "\"1 Road, Bangkok\""; f[13] = "EN " + v; f[17] = "310555000" + v;
                    sb.Append(string.Join(",", f) + "\r\n");
                }
                File.WriteAllText(file, sb.ToString());
            }
            else if (ext == ".xlsm")
            {
                // Any other extension goes to NPOI below: .xls as HSSF and everything else as
                // XSSF.
                using (ExcelPackage p = new ExcelPackage())
                {
                    ExcelWorksheet ws = p.Workbook.Worksheets.Add("Database");
                    // A title row comes first, then the header row, so the vendors sit in rows 3
                    // and 4.
                    ws.Cells[1, 1].Value = "Vendor list";
                    ws.Cells[2, 1].Value = "Code"; ws.Cells[2, 3].Value = "Bank";
                    for (int v = 1; v <= 2; v++)
                    {
                        ws.Cells[v + 2, 1].Value = prefix + v; ws.Cells[v + 2, 2].Value = names[v - 1];
                        ws.Cells[v + 2, 3].Value = "014 SCB"; ws.Cells[v + 2, 4].Value = "1234567896"; ws.Cells[v + 2, 13].Value = 3105550001d;
                    }
                    p.SaveAs(new FileInfo(file));
                }
            }
            else
            {
                // The header is in row 0 and the vendors in rows 1 and 2. The code is in column C,
                // the name in D, the tax in L and the address in Z.
                IWorkbook wb = ext == ".xls" ? (IWorkbook)new HSSFWorkbook() : new NPOI.XSSF.UserModel.XSSFWorkbook();
                ISheet sh = wb.CreateSheet("Vendors");
                sh.CreateRow(0).CreateCell(2).SetCellValue("Supplier Code");
                for (int v = 1; v <= 2; v++)
                {
                    IRow r = sh.CreateRow(v);
                    r.CreateCell(2).SetCellValue(prefix + v); r.CreateCell(3).SetCellValue(names[v - 1]);
                    // Both vendors get the same tax number.
                    r.CreateCell(11).SetCellValue(3105550001d); r.CreateCell(25).SetCellValue("1 Road");
                }
                using (FileStream fs = File.Create(file)) wb.Write(fs);
            }
            return file;
        }

        // frmProgressBar2 "VENDOR": OK reads the file, then SAVE inserts what was read. Returns the
        // reader's buttons as "OK text|Cancel text|OK enabled" after the read.
        static string Import(string file, string key1, string key2, out bool saved)
        {
            // The reader fills this DataSet, and the insert step then reads it.
            DataSet ds = new DataSet();
            object reader;
            if (file.EndsWith(".csv"))
                reader = Worker(new ClassRead2csv { strExtension = "VENDOR", SourceFile = file, strEncodingRead = "utf8", dsSource = ds, Key1 = key1, Key2 = key2 });
            else
                reader = Worker(new ClassRead2xls { strExtension = "VENDOR", SourceFile = file, dsSource = ds, Key1 = key1, Key2 = key2 });
            // ReadFILE returns true even for the short CSV below, so the result of the read is
            // judged by the buttons and by the TXN table.
            Assert.True((bool)Call(reader, "ReadFILE"));
            // The completion handler is called directly with null arguments, and it sets the OK
            // and Cancel buttons.
            Call(reader, "bgwork_RunWorkerCompleted", null, null);
            Button ok = (Button)reader.GetType().GetField("senderOK").GetValue(reader);
            Button cancel = (Button)reader.GetType().GetField("senderCancel").GetValue(reader);
            saved = false;
            // TXN exists only after a successful read, so a failed read inserts nothing.
            if (ds.Tables.Contains("TXN"))
            {
                // Only the company code goes to the insert step. Key2 (the account) reaches it
                // only through the reader.
                ClassDbInsertV2 insert = Worker(new ClassDbInsertV2 { ComCode = key1, dsSource = ds });
                Call(insert, "InsertDB", ds);
                // bolDone is the insert step's success flag.
                saved = insert.bolDone;
            }
            // For example, a successful read gives "SAVE|Close|True".
            return ok.Text + "|" + cancel.Text + "|" + ok.Enabled;
        }

        [Fact]
        public void CsvXlsxXlsmAndXlsImportsEndInTheVendorGridAndAWrongCsvReadsNothing()
        {
            bool saved;
            foreach (string ext in new[] { ".csv", ".xlsx", ".xlsm", ".xls" })
            {
                // The prefix is the upper-cased extension, for example CSV1 and CSV2 from ".csv".
                Assert.Equal("SAVE|Close|True", Import(VendorFile(ext, ext.Substring(1).ToUpper()), "ELDA01", "", out saved));
                Assert.True(saved);
            }
            DataTable grid = CompanyGrid();
            // The grid is sorted on PNcode, so the XLS codes come before XLSM and XLSX.
            Assert.Equal("CSV1:CSV One,CSV2:CSV Two,XLS1:XLS One,XLS2:XLS Two,XLSM1:XLSM One,XLSM2:XLSM Two,XLSX1:XLSX One,XLSX2:XLSX Two", Codes(grid));
            // The quoted address keeps its comma, and the English name and the tax come from
            // indexes 13 and 17.
            Assert.Equal("1 Road, Bangkok|EN 1|3105550001", db.Sql("SELECT PNaddress1 || '|' || PNname_en || '|' || PNtax FROM PARTNER WHERE PNcode = 'CSV1'"));
            // The .xlsm layout gives a transfer vendor with bank 014 and an account.
            Assert.Equal("E|014|1234567896|3105550001", db.Sql("SELECT PNpay_type || '|' || PNbank || '|' || PNacc || '|' || PNtax FROM PARTNER WHERE PNcode = 'XLSM1'"));
            Assert.Equal("3105550001|1 Road", db.Sql("SELECT PNtax || '|' || PNaddress1 FROM PARTNER WHERE PNcode = 'XLS2'"));

            // A CSV whose lines are not 24 fields reads nothing and offers only Close.
            string file = Path.Combine(db.Folder, "short.csv");
            // These lines have 5 fields where the layout expects 24.
            File.WriteAllText(file, "a,b,c,d,e\r\n1,2,3,V9,5\r\n");
            Assert.Equal("|Close|False", Import(file, "ELDA01", "", out saved));
            Assert.False(saved);
            // Eight rows are in PARTNER: 4 files with 2 vendors each, and nothing from short.csv.
            Assert.Equal("8", db.Sql("SELECT count(*) FROM PARTNER"));
        }

        [Fact]
        public void ImportSkipsVendorsAlreadyPresentAtItsOwnLevel()
        {
            // CSV1 already exists with the name "Kept".
            Call(new blPARTNER(), "Insert", Args(new object[] { "ELDA01" }, Vendor("CSV1", "E", "Kept")));
            string file = VendorFile(".csv", "CSV");
            Import(file, "ELDA01", "", out bool saved);
            // The second import still reports saved, while the count below shows no duplicate
            // rows.
            Import(file, "ELDA01", "", out saved);
            Assert.True(saved);
            // The existing CSV1 keeps its name, so an import does not overwrite it.
            Assert.Equal("CSV1:Kept,CSV2:CSV Two", Codes(CompanyGrid()));

            // At account level the company-level CSV1 does not count; the account's own copy does.
            AccountLevel();
            Import(file, "ELDA01", "1234567896", out saved);
            Import(file, "ELDA01", "1234567896", out saved);
            Assert.True(saved);
            // Both vendors are added under the account even though CSV1 exists at company level.
            Assert.Equal("CSV1:CSV One,CSV2:CSV Two", Codes(new blPARTNERAccLevel().SelectCorpIDAcc(1, 1, "1234567896")));
            // PARTNER holds CSV1 and CSV2 from the company-level imports, and PARTNERAccLevel
            // holds the account's two rows.
            Assert.Equal("2|2", db.Sql("SELECT (SELECT count(*) FROM PARTNER) || '|' || count(*) FROM PARTNERAccLevel"));
        }

        // frmProgressBar1 "WRITE-XLSx" / "WRITE-XLS-webui" / "WRITE-XLS-all", then the completion.
        static void Write(ClassWrite1xlsx writer, DataSet ds, string file)
        {
            Worker(writer);
            writer.dsSource = ds;
            // The writer finds its table in dsSource by this name.
            writer.strTableName = ds.Tables[0].TableName;
            writer.strFileName = file;
            // Both the return value and bolDone must be true.
            Assert.True(writer.WriteXLSX());
            Assert.True(writer.bolDone);
            // new object[2] passes a null sender and null event arguments to the private handler.
            typeof(ClassWrite1xlsx).GetMethod("bgwork_RunWorkerCompleted", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(writer, new object[2]);
            // Cancel reads "Close" after the completion handler has run.
            Assert.Equal("Close", writer.senderCancel.Text);
        }

        internal static object[][] ReadBack(string file)
        {
            using (FileStream fs = File.OpenRead(file))
            {
                // WorkbookFactory works out the format from the content, so the check below shows
                // that the .xls writer wrote HSSF and the .xlsx writer did not.
                IWorkbook wb = WorkbookFactory.Create(fs);
                Assert.Equal(file.EndsWith(".xls"), wb is HSSFWorkbook);
                ISheet sh = wb.GetSheetAt(0);
                // LastCellNum is one past the last cell's index, so each row covers all its cells.
                // A missing row would throw on GetRow(r).
                return Enumerable.Range(0, sh.LastRowNum + 1).Select(r => Enumerable.Range(0, sh.GetRow(r).LastCellNum).Select(c =>
                {
                    ICell cell = sh.GetRow(r).GetCell(c);
                    if (cell == null) return null;
                    if (cell.CellType == CellType.Numeric)
                        return DateUtil.IsCellDateFormatted(cell) ? (object)cell.DateCellValue : cell.NumericCellValue;
                    return cell.CellType == CellType.Boolean ? (object)cell.BooleanCellValue : cell.StringCellValue;
                }).ToArray()).ToArray();
            }
        }

        [Fact]
        public void ExportAndReportHoldTheGridRows()
        {
            foreach (object[] v in new[] { Vendor("V001", "E", "Transfer"), Vendor("V002", "C", "Cheque") })
                Call(new blPARTNER(), "Insert", Args(new object[] { "ELDA01" }, v));
            DataTable grid = CompanyGrid();
            // This name becomes strTableName in Write.
            grid.TableName = "Table1";
            DataSet ds = new DataSet();
            ds.Tables.Add(grid);

            // The report goes over a file already there.
            string xlsx = Path.Combine(db.Folder, "vendors.xlsx"), xls = Path.Combine(db.Folder, "vendors.xls");
            // "old" is not a workbook, so the later read succeeds only if the file was replaced.
            File.WriteAllText(xlsx, "old");
            Write(new ClassWrite1xlsx(), ds, xlsx);
            // strExcelFx "webui" selects the writer's webui layout.
            Write(new ClassWrite1xls { strExcelFx = "webui" }, ds, xls);
            foreach (string file in new[] { xlsx, xls })
            {
                object[][] rows = ReadBack(file);
                // A header row and the two vendors.
                Assert.Equal(3, rows.Length);
                Assert.Equal(new object[] { "RecNo", "PNcode", "PNname_th" }, rows[0].Take(3));
                // RecNo reads back as the double 1.
                Assert.Equal(new object[] { 1d, "V001", "Transfer" }, rows[1].Take(3));
                // The columns follow the grid's order, and the cheque vendor's row carries the
                // company code and product MCP.
                Assert.Equal(new object[] { 2d, "V002", "Cheque", "Cheque EN", "1234567890123", "53", "C", "ELDA01", "MCP" }, rows[2].Take(9));
            }
        }
    }
}
