/*
 * Exercises payments end to end against a fresh TestDb per test. Batches, transactions, WHT lines
 * and invoice lines are written through the bl classes with the arguments the screens pass. Files
 * are read and saved through the import workers, and the export worker writes text and PDF files
 * that are checked field by field and read back. The constructor logs on and seeds three vendors,
 * so every test starts from the same frmMain session fields and the same partners. Workers are
 * built by reflection, and their private ReadFILE, InsertDB, WriteFILE and ValidateData are
 * invoked directly in the order the helpers call them.
 */
using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using S1.Business;
using Xunit;

namespace EldaNex.Tests
{
    /// <summary>
    /// Payments: batches, transactions with WHT and invoices, imports (CSV, S1 text,
    /// Excel), the S1 export with its control PDF and the batch report, through the bl classes
    /// and workers the screens call; then the rules they rest on.
    /// </summary>
    public class PaymentTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so each test gets its own database and
        /// Dispose drops it afterwards; no rows carry over between tests.
        /// </summary>
        readonly TestDb db = new TestDb();
        public void Dispose() { db.Dispose(); }

        /// <summary>
        /// The logged-on company's account: every batch uses it as both debit and fee account, and
        /// export and import run with it as Key2.
        /// </summary>
        const string Acc = "1234567896";
        /// <summary>
        /// Computed once when the class loads. Batches dated here pass export validation, which
        /// refuses a past value date (APastValueDateIsRefusedWithItsMessage shows this for
        /// yesterday).
        /// </summary>
        static readonly DateTime Tomorrow = DateTime.Today.AddDays(1);

        // Logged on as ADMIN (company ELDA01, account 1234567896). The vendors' codes are their
        // tax IDs: S1 import looks the payee up by the tax ID of its 004 record.
        public PaymentTests()
        {
            // frmMain's fields are static and outlive each test, so the culture and SessionIsPass
            // are set again here before logging on rather than carried over from an earlier test.
            frmMain.cultureERA = new CultureInfo("en-US");
            frmMain.SessionIsPass = false;
            // LogOn returns an empty string on success and fills the frmMain fields the bl calls
            // below read, such as CompanyNo, LogOnUserNo and CompanyAccLevel.
            using (frmLogin fl = new frmLogin())
                Assert.Equal("", fl.LogOn("admin", "admin"));
            // Two type-E vendors with a bank and an account, and one type-C vendor with location
            // 0010 and delivery C and no bank; the tests expect different product codes for them.
            Vendor("0105551000011", "E", "บริษัท สยามพาณิชย์ จำกัด", "014", "1112223338", "", "");
            Vendor("0105551000022", "E", "บริษัท กรุงเทพค้าส่ง จำกัด", "002", "2223334445", "", "");
            Vendor("0105551000033", "C", "ห้างหุ้นส่วน ชลบุรีการช่าง", "", "", "0010", "C");
            // Exchange document A, which Vendor attaches to every vendor with a location, so the
            // type-C vendor's payments carry PNexchangeDocs A.
            db.Sql("INSERT INTO ExchangeDocs VALUES ('A', 'Invoice copy', 'สำเนาใบแจ้งหนี้');");
        }

        #region [ Helpers ]
        /// <summary>
        /// Inserts a PARTNER of ELDA01 whose code and tax ID are both code, with tax type 53 and
        /// fixed address and contact fields; PNexchangeDocs is A when a location is given and empty
        /// otherwise.
        /// </summary>
        void Vendor(string code, string payType, string nameTh, string bank, string acc, string location, string delivery)
        {
            db.Sql("INSERT INTO PARTNER (COMcode, PNcode, PNpay_type, PNtax, PNtax_type, PNname_th, PNname_en, PNaddress1, PNaddress2, PNaddress3, " +
                "AltWhtName, AltWhtaddress1, AltWhtaddress2, AltWhtaddress3, PNemail, PNfax, PNmobile, PNadvice, ProductCode, PNbank, PNacc, " +
                "PNcharge, PNlocation, PNdelivery, PNexchangeDocs, Remark) VALUES ('ELDA01', '" + code + "', '" + payType + "', '" + code +
                "', '53', '" + nameTh + "', 'Vendor " + code + "', '1 Silom Road', 'Bangrak', 'Bangkok 10500', '', '', '', '', 'pay@example.com', " +
                "'', '', 'E', '', '" + bank + "', '" + acc + "', '', '" + location + "', '" + delivery + "', '" + (location == "" ? "" : "A") + "', '');");
        }

        /// <summary>
        /// The new batch belongs to ELDA01, uses Acc for debit and fee, has CustRef CUSTREF and
        /// cycle 2, and has its generate flag on (SelectGen reads back True).
        /// </summary>
        long Batch(DateTime valueDate, string batchRef)
        {
            Assert.True(new blPAYBATCH().Insert("ELDA01", Acc, Acc, "CUSTREF", DateTime.MinValue, batchRef, valueDate, "2", false, true));
            // The largest BatchNo is taken as the new batch, which holds as long as batch numbers
            // grow with each insert. TestDb.Sql returns text, hence the parse; the tests expect
            // rows joined by a line feed and columns by '|'.
            return long.Parse(db.Sql("SELECT MAX(BatchNo) FROM PAYBATCH"));
        }

        // frmPayTxn's save of one payment to a stored vendor (the form's fixed values).
        long Txn(long batch, string vendor, string product, decimal amount, string custRef, int wht = 0, decimal whtAmount = 0, int inv = 0, decimal invAmount = 0)
        {
            // Reads the stored vendor so the payment copies its tax ID, names, bank, account,
            // location, delivery, exchange documents and pay type; an unknown code makes Rows[0]
            // throw.
            DataRow v = new blPARTNER().SelectByPk("ELDA01", vendor).Rows[0];
            string payType = v["PNpay_type"].ToString();
            // Returns the new TxnNo. wht and inv are the line counts, and whtAmount and invAmount
            // the totals, stored on the transaction itself. The lines are written separately
            // through blPAYWHT and blPAYINV, and nothing here checks the stored totals against
            // them.
            return new blPAYTXN().Insert(batch, product, vendor, v["PNtax"].ToString(), "53", v["PNname_th"].ToString(), v["PNname_en"].ToString(),
                "1 Silom Road", "Bangrak", "Bangkok 10500", "", "", "", "", "pay@example.com", "", "", "E", v["PNbank"].ToString(), v["PNacc"].ToString(), "",
                v["PNlocation"].ToString(), v["PNdelivery"].ToString(), v["PNexchangeDocs"].ToString(), true, false, false, amount, wht, whtAmount, inv, invAmount,
                custRef, "", "", "4", "", "", "B", "3", "", Tomorrow, "", "ADMIN", DateTime.Now, "M", "", DateTime.MinValue, "", payType, true);
        }

        // The "WHT" table of frmPayWht and the "INV" table of frmPayInv, one row per line.
        static DataTable Lines(string table, params object[][] rows)
        {
            // Column types come from the first row's values, so at least one row must be passed
            // and later rows must hold values of matching types.
            DataTable dt = new DataTable(table);
            // The column order matches the values in each row array: the WHT table has 9 columns
            // and the INV table 12, both ending in Action; any other table name gets the INV
            // layout.
            string[] cols = table == "WHT"
                ? new[] { "ID", "WhtNo", "TxnNo", "WhtAmount", "WhtIncomeType", "WhtIncomeDesc", "WhtDeductRate", "WhtBaseAmount", "Action" }
                : new[] { "ID", "InvNo", "TxnNo", "InvoiceNo", "InvAmount", "InvDate", "InvDesc", "PONo", "VatAmount", "WhtAmount", "PrintLanguage", "Action" };
            for (int i = 0; i < cols.Length; i++) dt.Columns.Add(cols[i], rows[0][i].GetType());
            foreach (object[] r in rows) dt.Rows.Add(r);
            return dt;
        }

        // A worker as its progress form builds it: controls with handles, public fields set.
        static T Worker<T>(T worker, params object[] fields)
        {
            // Only public instance fields are visited, and every Control among them gets its
            // handle created before any field is set.
            foreach (FieldInfo f in typeof(T).GetFields())
                if (f.GetValue(worker) is Control c) c.CreateControl();
            // fields holds name/value pairs, so its length must be even; each name is tried as a
            // public field first, then as a property.
            for (int i = 0; i < fields.Length; i += 2)
            {
                FieldInfo f = typeof(T).GetField((string)fields[i]);
                if (f != null) f.SetValue(worker, fields[i + 1]);
                else typeof(T).GetProperty((string)fields[i]).SetValue(worker, fields[i + 1]);
            }
            return worker;
        }

        static object Call(object o, string method, params object[] args)
        {
            // Invokes a non-public instance method by name. Exceptions thrown inside it arrive
            // wrapped in TargetInvocationException, and callers cast the result, for example to
            // bool for ReadFILE, WriteFILE and ValidateData.
            return o.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args);
        }

        // frmProgressBar2 PAYMENT: OK reads the file into TXN/WHT/INV, SAVE inserts them.
        static void Import<T>(T reader, string file, long batch, bool saved = true)
        {
            // The reader fills this DataSet and the saver receives the same one, so what was read
            // is what gets inserted.
            DataSet ds = new DataSet();
            // Key1 carries the target batch number and Key2 the debit account; the files the tests
            // write are TIS-620, matching the read encoding.
            Worker(reader, "strExtension", "PAYMENT", "SourceFile", file, "strEncodingRead", "TIS-620", "dsSource", ds, "Key1", batch.ToString(), "Key2", Acc);
            // ReadFILE must report success; a false fails the test before InsertDB runs.
            Assert.True((bool)Call(reader, "ReadFILE"));
            ClassDbInsertP2 save = Worker(new ClassDbInsertP2(), "dsSource", ds);
            Call(save, "InsertDB", ds);
            // bolDone is false when the insert failed, as with the refused WHT lines in
            // CsvAndExcelPaymentFilesEndInTheBatch, so callers pass saved = false to expect that
            // outcome.
            Assert.Equal(saved, save.bolDone);
        }

        // frmPayments Export -> frmProgressBar3 S1_PAYMENT; returns the files written.
        static string[] Export(string folder)
        {
            // The file name given is a base. As the results show, one .txt and one .pdf are
            // written per generated batch, named base_account_n with n counting from 1.
            ClassWrite3S1 w = Worker(new ClassWrite3S1(), "strExtension", "S1_PAYMENT", "SourceFile", new[] { Path.Combine(folder, "SCB_20260101.txt") },
                "strEncodingWrite", "TIS-620", "Key1", "1", "Key2", Acc);
            Assert.True((bool)Call(w, "WriteFILE"));
            // Lists every file in the folder sorted by name, so each call needs its own empty
            // folder.
            return Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(n => n).ToArray();
        }

        string Folder(string name)
        {
            // CreateDirectory does nothing if the folder already exists, so a name reused within
            // one test returns the same folder with its earlier files.
            string folder = Path.Combine(db.Folder, name);
            Directory.CreateDirectory(folder);
            return folder;
        }

        // The batch's payments (and their WHT and invoice lines) in a comparable form.
        string Payments(long batch)
        {
            // One line per transaction in TxnNo order. printf('%.2f') makes 800 compare as 800.00.
            // The subqueries give an empty field when a payment has no WHT or invoice lines, which
            // is why expected lines then end in '||'.
            return db.Sql("SELECT ProductCode, PNcode, PNtax, PNname_th, PNbank, PNacc, PNlocation, PNdelivery, PNexchangeDocs, printf('%.2f', PayAmount), " +
                "CustRef, WhtTotal, printf('%.2f', WhtTotalAmount), InvTotal, printf('%.2f', InvTotalAmount), Pay_Type, " +
                "(SELECT group_concat(WhtIncomeType || ':' || printf('%.2f', WhtAmount) || ':' || printf('%.2f', WhtBaseAmount), ',') FROM PAYWHT w WHERE w.TxnNo = t.TxnNo), " +
                "(SELECT group_concat(InvoiceNo || ':' || printf('%.2f', InvAmount) || ':' || InvDate, ',') FROM PAYINV i WHERE i.TxnNo = t.TxnNo) " +
                "FROM PAYTXN t WHERE BatchNo = " + batch + " ORDER BY TxnNo");
        }
        #endregion [ Helpers ]

        #region [ Jobs ]
        [Fact]
        public void BatchesAreAddedEditedAndDeletedWithTheirTransactions()
        {
            // Two batches, so the grid has a second row and the delete can be seen to leave the
            // other batch.
            long b1 = Batch(Tomorrow, "BATCH-1");
            long b2 = Batch(Tomorrow, "BATCH-2");
            // Changes b2's customer reference, batch reference, value date (one day later) and
            // cycle (to empty); the last argument picks the row.
            Assert.True(new blPAYBATCH().UpdateByPk("ELDA01", Acc, Acc, "NEWREF", DateTime.MinValue, "BATCH-2B", Tomorrow.AddDays(1), "", false, true, b2));
            // With two batches, row 1 is b2. The positions picked below are 0 batch number, 9
            // company name, 10 account, 12 customer ref, 14 batch ref and 15 value date; position
            // 16 is empty here.
            DataTable dt = new blPAYBATCH().SelectAllRight(frmMain.CompanyNo, frmMain.LogOnUserNo, frmMain.CompanyAccLevel);
            Assert.Equal(21, dt.Columns.Count);
            Assert.Equal(b2 + "|Elda Trading Co., Ltd.|" + Acc + "|NEWREF|BATCH-2B|" + Tomorrow.AddDays(1).ToString("yyyyMMdd") + "|",
                string.Join("|", new[] { 0, 9, 10, 12, 14, 15, 16 }.Select(i => dt.Rows[1][i] is DateTime ? ((DateTime)dt.Rows[1][i]).ToString("yyyyMMdd") : dt.Rows[1][i].ToString())));
            DataRow dr = new blPAYBATCH().SelectByPk(b1).Rows[0];
            Assert.Equal("BATCH-1|2|True", dr["BatchRef"] + "|" + dr["PromptpayCycle"] + "|" + dr["SelectGen"]);

            long txn = Txn(b1, "0105551000011", "DCP", 100m, "R1", 1, 3m, 1, 100m);
            new blPAYWHT().Trans_Insert_Update_Delete(txn, Lines("WHT", new object[] { 1, 0, 0, 3m, "2", "Fees", 3m, 100m, "ADD" }));
            new blPAYINV().Trans_Insert_Update_Delete(txn, Lines("INV", new object[] { 1, 0, 0, "INV-1", 100m, DateTime.Today, "Goods", "", 0m, 0m, "T", "ADD" }));
            // Deleting b1 takes its transaction and that transaction's WHT and invoice lines with
            // it; the query checks that only b2 is left and all three child tables are empty.
            Assert.True(new blPAYBATCH().TransDeleteByIxBatchno(b1));
            Assert.Equal(b2 + "|0|0|0", db.Sql("SELECT group_concat(BatchNo) || '|' || (SELECT count(*) FROM PAYTXN) || '|' || (SELECT count(*) FROM PAYWHT) || '|' || (SELECT count(*) FROM PAYINV) FROM PAYBATCH"));
        }

        [Fact]
        public void GenerateFlagTogglesAndIsKept()
        {
            long b1 = Batch(Tomorrow, "B1");
            Batch(Tomorrow, "B2");
            blPAYBATCH bl = new blPAYBATCH();
            // Clears the generate flag on b1 only; passing true sets it again.
            Assert.True(bl.UpdateByIxBatchno(false, b1));
            // Column 18 is the flag as a bool: False for b1 and True for b2.
            DataTable dt = bl.SelectAllRight(frmMain.CompanyNo, frmMain.LogOnUserNo, false);
            Assert.Equal(typeof(bool), dt.Columns[18].DataType);
            Assert.Equal("False,True", string.Join(",", dt.Rows.Cast<DataRow>().Select(r => r[18].ToString())));
            // SelectAllRightSelectGen lists only flagged batches: one while b1 is cleared, two
            // after it is set again.
            Assert.Single(bl.SelectAllRightSelectGen(frmMain.CompanyNo, frmMain.LogOnUserNo, false).Rows);
            bl.UpdateByIxBatchno(true, b1);
            Assert.Equal(2, bl.SelectAllRightSelectGen(frmMain.CompanyNo, frmMain.LogOnUserNo, false).Rows.Count);
        }

        [Fact]
        public void TransactionsWithWhtAndInvoicesAreAddedEditedAndDeleted()
        {
            long batch = Batch(Tomorrow, "B");
            // The totals passed here (2 WHT lines for 35.00, 2 invoices for 1000.50) are stored as
            // given; ItemGrid shows the counts as its last two fields.
            long e = Txn(batch, "0105551000022", "MCL", 1000.50m, "R-E", 2, 35m, 2, 1000.50m);
            long c = Txn(batch, "0105551000033", "MCP", 2500m, "R-C");
            // Transactions are numbered one after another, so the second insert's TxnNo is one
            // above the first.
            Assert.Equal(c, e + 1);
            // New lines carry WhtNo and TxnNo 0 and Action ADD; the first argument names the
            // transaction they belong to.
            new blPAYWHT().Trans_Insert_Update_Delete(e, Lines("WHT", new object[] { 1, 0, 0, 30m, "2", "Fees", 3m, 1000m, "ADD" },
                new object[] { 2, 0, 0, 5m, "6", "Transport", 1m, 500m, "ADD" }));
            // InvDate values are DateTime; the later query expects them back as yyyy-MM-dd text.
            new blPAYINV().Trans_Insert_Update_Delete(e, Lines("INV", new object[] { 1, 0, 0, "INV-1", 500.25m, new DateTime(2026, 1, 5), "Goods", "PO-1", 0m, 0m, "T", "ADD" },
                new object[] { 2, 0, 0, "INV-2", 500.25m, new DateTime(2026, 1, 6), "Service", "", 0m, 0m, "E", "ADD" }));
            Assert.Equal(new[] { "0105551000022|MCL|1000.5|2|2", "0105551000033|MCP|2500|0|0" }, ItemGrid(batch));

            // Edit: the form passes the lines it loaded with their Action (EDIT, DEL, or none).
            DataTable wht = new blPAYWHT().SelectByIxTxnNo(e);
            // Row 1 updates the stored line to 45.00 on a base of 1500.00 and row 2 deletes the
            // other stored line. Row 3, with WhtNo 0 and EDIT, is expected to arrive as a new line
            // (5:1:20 below).
            DataTable inv = new blPAYINV().SelectByIxTxnNo(e);
            new blPAYWHT().Trans_Insert_Update_Delete(e, Lines("WHT", new object[] { 1, wht.Rows[0]["WhtNo"], e, 45m, "2", "Fees", 3m, 1500m, "EDIT" },
                new object[] { 2, wht.Rows[1]["WhtNo"], e, 5m, "6", "Transport", 1m, 500m, "DEL" }, new object[] { 3, 0, 0, 1m, "5", "Rent", 5m, 20m, "EDIT" }));
            // The first invoice has no Action and stays as it is; the second is deleted, so only
            // the 2026-01-05 date remains.
            new blPAYINV().Trans_Insert_Update_Delete(e, Lines("INV", new object[] { 1, inv.Rows[0]["InvNo"], e, "INV-1", 500.25m, new DateTime(2026, 1, 5), "Goods", "PO-1", 0m, 0m, "T", "" },
                new object[] { 2, inv.Rows[1]["InvNo"], e, "INV-2", 500.25m, new DateTime(2026, 1, 6), "Service", "", 0m, 0m, "E", "DEL" }));
            // Rewrites the transaction with a new Thai name, amount 1200 and totals of 2 WHT lines
            // for 46.00 and 1 invoice for 500.25; TxnNo e in the last argument picks the row.
            Assert.True(new blPAYTXN().UpdateByIxTxnno(batch, "MCL", "0105551000022", "0105551000022", "53", "ชื่อใหม่", "New name", "", "", "", "", "", "", "", "", "", "", "E",
                "002", "2223334445", "", "", "", "", true, false, false, 1200m, 2, 46m, 1, 500.25m, "R-E", "", "", "4", "", "", "B", "3", "", Tomorrow, "", "ADMIN",
                DateTime.Now, "M", "", DateTime.MinValue, "", "E", true, e));
            // PayAmount is read here without printf, so it compares as 1200.
            Assert.Equal("ชื่อใหม่|1200|2026-01-05", db.Sql("SELECT PNname_th || '|' || PayAmount || '|' || (SELECT group_concat(InvDate) FROM PAYINV) FROM PAYTXN WHERE TxnNo = " + e));
            Assert.Equal("2:45:1500,5:1:20", db.Sql("SELECT group_concat(WhtIncomeType || ':' || WhtAmount || ':' || WhtBaseAmount) FROM PAYWHT WHERE TxnNo = " + e));
            // frmPayWht: emptying a stored line's base flags it "DEL", and OK hands it on to be deleted.
            wht = new blPAYWHT().SelectByIxTxnNo(e);
            using (frmPayWht w = new frmPayWht())
            {
                // The dialog works on its own dsSource, so the WHT table is added there, holding
                // the one stored line with no Action, and is read back from there after OK.
                w.dsSource.Tables.Add(Lines("WHT", new object[] { 1, wht.Rows[0]["WhtNo"], e, 45m, "2", "Fees", 3m, 1500m, "" }));
                w.Show();
                typeof(frmPayWht).GetField("ObjectName", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(w, "BaseAmt");
                ((TextBox)typeof(frmPayWht).GetField("txtWhtBase5_1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(w)).Text = "";
                // OK is invoked directly with a null sender; the table it leaves is then handed to
                // Trans_Insert_Update_Delete just as the caller of the dialog would.
                Call(w, "btnOK_Click", null, EventArgs.Empty);
                Assert.True(new blPAYWHT().Trans_Insert_Update_Delete(e, w.dsSource.Tables["WHT"]));
            }
            // The 2:45:1500 line is gone, and the 5:1:20 line added in the edit above is
            // untouched.
            Assert.Equal("5:1:20", db.Sql("SELECT group_concat(WhtIncomeType || ':' || WhtAmount || ':' || WhtBaseAmount) FROM PAYWHT WHERE TxnNo = " + e));
            // A dialog never opened leaves an empty table without columns.
            Assert.True(new blPAYWHT().Trans_Insert_Update_Delete(e, new DataTable()));

            // Deletes one transaction by number. TransDeleteByIxBatchno below removes all of a
            // batch's transactions and lines but, as the final counts show, keeps the batch row.
            Assert.True(new blPAYTXN().TransDeleteByIxTxnno(c));
            Assert.Single(ItemGrid(batch));
            Assert.True(new blPAYTXN().TransDeleteByIxBatchno(batch));
            Assert.Equal("1|0|0|0", db.Sql("SELECT (SELECT count(*) FROM PAYBATCH) || '|' || (SELECT count(*) FROM PAYTXN) || '|' || (SELECT count(*) FROM PAYWHT) || '|' || (SELECT count(*) FROM PAYINV)"));
        }

        // frmPayments' item grid: 23 columns read by position.
        static string[] ItemGrid(long batch)
        {
            // The count check guards the positions read below: 3 vendor code, 2 product code, 7
            // amount, and 17 and 19 the WHT and invoice counts stored on the transaction.
            DataTable dt = new blPAYTXN().SelectByIxBatchno(batch);
            Assert.Equal(23, dt.Columns.Count);
            // Amounts use 0.## in the invariant culture, so 1000.50 shows as 1000.5 and 2500 as
            // 2500.
            return dt.Rows.Cast<DataRow>().Select(r => r[3] + "|" + r[2] + "|" + Convert.ToDecimal(r[7]).ToString("0.##", CultureInfo.InvariantCulture) + "|" + r[17] + "|" + r[19]).ToArray();
        }

        [Fact]
        public void CsvAndExcelPaymentFilesEndInTheBatch()
        {
            // F1: header, then 21 fields; 3 Cust. Ref, 4 WHT date, 6-9 amounts (8 = E, 9 = C), 11 WHT
            // amount, 17 vendor code, 18-19 names.
            string csv = Path.Combine(Folder("in"), "pay.csv");
            // Written in TIS-620 so the Thai fields survive; Import sets the reader to the same
            // encoding.
            File.WriteAllLines(csv, new[] {
                string.Join(",", Enumerable.Range(1, 21).Select(i => "H" + i)),
                "1,x,CSV-1,05/01/2026,x,0,0,1500.25,0,x,15,x,x,x,x,x,0105551000022,ชื่อ,Name,x,x",
                "2,x,CSV-2,05/01/2026,x,0,0,0,800,x,0,x,x,x,x,x,0105551000033,ชื่อ,Name,x,x" }, Encoding.GetEncoding("TIS-620"));
            long b1 = Batch(Tomorrow, "CSV");
            Import(new ClassRead2csv(), csv, b1);
            // Names, bank and account come from the stored vendors, not from the file's fields
            // 18-19. The E row gets MCL and the C row MCP, with its location, delivery and
            // document A. Field 11's 15 becomes WhtTotalAmount 15.00 while WhtTotal stays 0 and no
            // WHT lines are made.
            Assert.Equal("MCL|0105551000022|0105551000022|บริษัท กรุงเทพค้าส่ง จำกัด|002|2223334445||||1500.25|CSV-1|0|15.00|0|0.00|E||\n" +
                "MCP|0105551000033|0105551000033|ห้างหุ้นส่วน ชลบุรีการช่าง|||0010|C|A|800.00|CSV-2|0|0.00|0|0.00|C||",
                Payments(b1));

            // F4: first sheet from row 3; 5 Cust. Ref, 7-9 WHT descriptions, 10-12 bases, 13-15
            // amounts, 16-18 rates, 22 vendor code, 23 tax ID, 26 Thai name, 33 tax type, 55 amount.
            string xls = Path.Combine(Folder("in"), "pay.xls");
            // An .xls workbook built in memory with NPOI; rows 1 and 2 hold a title and a heading
            // that the reader passes over.
            IWorkbook wb = new HSSFWorkbook();
            ISheet sh = wb.CreateSheet("Pay");
            sh.CreateRow(0).CreateCell(0).SetCellValue("Payments");
            sh.CreateRow(1).CreateCell(0).SetCellValue("No.");
            // Each row array holds pairs of a 1-based column number and a value. The second row
            // has two WHT lines, in columns 7-8, 10-11, 13-14 and 16-17.
            object[][] rows = { new object[] { 5, "XLS-1", 7, "Transport", 10, 1000d, 13, 10d, 16, 1d, 22, "0105551000011", 55, 990d },
                new object[] { 5, "XLS-2", 7, "Repair", 8, "Cleaning", 10, 200d, 11, 300d, 13, 6d, 14, 9d, 16, 3d, 17, 3d, 22, "0105551000022", 55, 485d } };
            for (int r = 0; r < rows.Length; r++)
            {
                IRow row = sh.CreateRow(r + 2);
                for (int i = 0; i < rows[r].Length; i += 2)
                {
                    // NPOI columns are 0-based, so column 55 becomes index 54; doubles become
                    // numeric cells and strings text cells.
                    ICell cell = row.CreateCell((int)rows[r][i] - 1);
                    if (rows[r][i + 1] is double) cell.SetCellValue((double)rows[r][i + 1]); else cell.SetCellValue((string)rows[r][i + 1]);
                }
            }
            // The using closes the file before the reader opens it.
            using (FileStream fs = File.Create(xls)) wb.Write(fs);
            long b2 = Batch(Tomorrow, "XLS");
            Import(new ClassRead2xls(), xls, b2);
            // Each WHT line is expected as income type 6 with its amount and base. WhtTotal counts
            // the lines and WhtTotalAmount sums them: 10.00 for one line, 6.00 + 9.00 = 15.00 for
            // two. The product code follows the vendor: DCP for the bank-014 vendor, MCL for the
            // bank-002 one.
            Assert.Equal("DCP|0105551000011|0105551000011|บริษัท สยามพาณิชย์ จำกัด|014|1112223338||||990.00|XLS-1|1|10.00|0|0.00|E|6:10.00:1000.00|\n" +
                "MCL|0105551000022|0105551000022|บริษัท กรุงเทพค้าส่ง จำกัด|002|2223334445||||485.00|XLS-2|2|15.00|0|0.00|E|6:6.00:200.00,6:9.00:300.00|",
                Payments(b2));

            // WHT lines that the database refuses fail their rows, and take their payments out again.
            db.Sql("CREATE TRIGGER NoWht BEFORE INSERT ON PAYWHT BEGIN SELECT RAISE(ABORT, 'refused'); END;");
            // The trigger refuses every PAYWHT insert until the test ends; both rows have WHT
            // lines, so both fail, and the empty Payments(b3) shows their payment rows are gone
            // too.
            long b3 = Batch(Tomorrow, "XLS-FAIL");
            Import(new ClassRead2xls(), xls, b3, false);
            Assert.Equal("", Payments(b3));
        }

        [Fact]
        public void ExportWritesTheS1FileAndPdfPerGeneratedBatchAndReadsBack()
        {
            // b1 holds a type-E payment with one WHT and one invoice line plus a type-C payment,
            // and b2 holds one payment. b3's generate flag is cleared below, so it is expected to
            // produce no files.
            long b1 = Batch(Tomorrow, "EXP-1");
            long e = Txn(b1, "0105551000011", "DCP", 1234.5m, "E-1", 1, 30m, 1, 1000m);
            new blPAYWHT().Trans_Insert_Update_Delete(e, Lines("WHT", new object[] { 1, 0, 0, 30m, "2", "ค่านายหน้า", 3m, 1000m, "ADD" }));
            new blPAYINV().Trans_Insert_Update_Delete(e, Lines("INV", new object[] { 1, 0, 0, "INV-9", 1000m, new DateTime(2026, 2, 3), "Goods", "PO-9", 70m, 30m, "T", "ADD" }));
            Txn(b1, "0105551000033", "MCP", 500m, "C-1");
            long b2 = Batch(Tomorrow, "EXP-2");
            Txn(b2, "0105551000022", "MCL", 99m, "E-2");
            long b3 = Batch(Tomorrow, "NOT-MARKED");
            Txn(b3, "0105551000022", "MCL", 1m, "E-3");
            new blPAYBATCH().UpdateByIxBatchno(false, b3);

            // The company logo (Corporate ID) is drawn on the control PDF.
            using (MemoryStream ms = new MemoryStream())
            using (System.Drawing.Bitmap logo = new System.Drawing.Bitmap(40, 20))
            {
                // A 40 by 20 red JPEG whose bytes go into frmMain.rawData; that field is static,
                // so it stays set after this test.
                System.Drawing.Graphics.FromImage(logo).Clear(System.Drawing.Color.Red);
                logo.Save(ms, System.Drawing.Imaging.ImageFormat.Jpeg);
                frmMain.rawData = ms.ToArray();
            }
            string folder = Folder("out");
            // Two generated batches give two pairs of files, numbered 1 and 2; the _1 file is
            // b1's, as the read-back below requires.
            Assert.Equal(new[] { "SCB_20260101_" + Acc + "_1.pdf", "SCB_20260101_" + Acc + "_1.txt", "SCB_20260101_" + Acc + "_2.pdf", "SCB_20260101_" + Acc + "_2.txt" },
                Export(folder));
            // The raw PDF text contains /Subtype/Image only when an image object was embedded,
            // which is how the test detects the drawn logo.
            Assert.Contains("/Subtype/Image", File.ReadAllText(Path.Combine(folder, "SCB_20260101_" + Acc + "_1.pdf")));

            long back = Batch(Tomorrow, "BACK");
            // Reads _1.txt back through the S1 reader into a fresh batch. The equality needs every
            // compared field of both payments, and of their WHT and invoice lines, to survive the
            // round trip.
            Import(new ClassRead2S1(), Path.Combine(folder, "SCB_20260101_" + Acc + "_1.txt"), back);
            Assert.Equal(Payments(b1), Payments(back));
        }

        [Fact]
        public void APastValueDateIsRefusedWithItsMessage()
        {
            // Insert accepts a value date of yesterday; only export validation refuses it.
            long b = Batch(DateTime.Today.AddDays(-1), "OLD");
            Txn(b, "0105551000022", "MCL", 10m, "E-1");
            // ValidateData is given only the account in Key2, and no file is written.
            ClassWrite3S1 w = Worker(new ClassWrite3S1(), "Key2", Acc);
            Assert.False((bool)Call(w, "ValidateData"));
            // strMessage is private; the check only needs the sentence to appear somewhere inside
            // it.
            Assert.Contains("The payment date must not be retroactive.", (string)typeof(ClassWrite3S1).GetField("strMessage", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(w));
        }

        [Fact]
        public void ReportListsTheBatchAndOpensWithoutError()
        {
            long b = Batch(Tomorrow, "REP");
            long e = Txn(b, "0105551000011", "DCP", 100m, "E-1", 1, 3m);
            new blPAYWHT().Trans_Insert_Update_Delete(e, Lines("WHT", new object[] { 1, 0, 0, 3m, "2", "ค่านายหน้า", 3m, 100m, "ADD" }));
            Txn(b, "0105551000033", "MCP", 200m, "C-1");
            Txn(b, "0105551000022", "MCL", 300m, "E-2");
            // The report is for batch b, with one payment to each vendor and a WHT line on the
            // first.
            string pdf = Path.Combine(Folder("report"), "Report_" + Acc + "_20260101.pdf");
            // No company logo: the placeholder SCB.jpg of the working folder (the start command's) is drawn.
            string cwd = Directory.GetCurrentDirectory();
            // The placeholder image is found relative to the current directory, which is
            // process-wide. It is switched to TestDb.Root and restored in finally, even if
            // generation throws.
            Directory.SetCurrentDirectory(TestDb.Root);
            try { ClassWritePDFreport.doGeneratePDF(new FileStream(pdf, FileMode.Create), pdf, b.ToString(), Acc, "Elda Trading Co., Ltd.", "ELDA01", "02/Jan/2026"); }
            finally { Directory.SetCurrentDirectory(cwd); }
            Assert.Contains("/Subtype/Image", File.ReadAllText(pdf));
        }
        #endregion [ Jobs ]

        #region [ Rules ]
        [Fact]
        public void S1FileHasTheRecordLayoutAndItsSha1Line()
        {
            // The value date is expected to replace YYYYMMDD and the reference to come out in
            // lower case. CustRef is cleared, so the 32 characters after the padded company code
            // in 001 are blank.
            long b = Batch(Tomorrow, "LAYOUT-YYYYMMDD");
            db.Sql("UPDATE PAYBATCH SET CustRef = '' WHERE BatchNo = " + b);
            long e = Txn(b, "0105551000022", "MCL", 1234.5m, "E-1", 1, 30m, 1, 1000m);
            new blPAYWHT().Trans_Insert_Update_Delete(e, Lines("WHT", new object[] { 1, 0, 0, 30m, "2", "Fees", 3m, 1000m, "ADD" }));
            new blPAYINV().Trans_Insert_Update_Delete(e, Lines("INV", new object[] { 1, 0, 0, "INV-9", 1000m, new DateTime(2026, 2, 3), "Goods", "PO-9", 70m, 30m, "T", "ADD" }));
            string folder = Folder("out");
            Export(folder);
            byte[] bytes = File.ReadAllBytes(Path.Combine(folder, "SCB_20260101_" + Acc + "_1.txt"));
            string text = Encoding.GetEncoding("TIS-620").GetString(bytes);
            // The first line is the hash; everything after its CRLF is the hashed body.
            string body = text.Substring(text.IndexOf("\r\n") + 2);
            // SHA-1 of the body's TIS-620 bytes, written as 40 uppercase hex characters, must
            // equal the file's first 40 characters.
            string sha1 = string.Concat(new SHA1Managed().ComputeHash(Encoding.GetEncoding("TIS-620").GetBytes(body)).Select(x => x.ToString("X2")));
            Assert.Equal(sha1, text.Substring(0, 40));

            string[] l = body.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            // A payment with one WHT line and one invoice line gives one record of each type 001
            // to 006, then the 999 trailer; each record starts with its three-digit type.
            Assert.Equal(new[] { "001", "002", "003", "004", "005", "006", "999" }, l.Select(x => x.Substring(0, 3)).ToArray());
            // Substring offsets are 0-based positions in a record; here the company code is padded
            // to 12 characters at offset 3.
            Assert.Equal("ELDA01      " + new string(' ', 32), l[0].Substring(3, 44));
            Assert.Equal("BCM" + ("layout-" + Tomorrow.ToString("yyyyMMdd", CultureInfo.InvariantCulture)).PadRight(32), l[0].Substring(61, 35));
            // The 002 record holds the product code, the value date as yyyyMMdd and the debit
            // account padded to 25.
            Assert.Equal("MCL" + Tomorrow.ToString("yyyyMMdd", CultureInfo.InvariantCulture) + Acc.PadRight(25), l[1].Substring(3, 36));
            // Amounts carry three implied decimals and are zero-padded to 16: 1234.50 is written
            // 1234500, that is 0000000001234500.
            Assert.Equal("THB" + "1234500".PadLeft(16, '0') + "00000001" + "000001", l[1].Substring(45, 33));
            // The 003 record holds sequence 000001, the vendor's account padded to 25, the same
            // amount and THB. The vendor's bank 002 sits at offset 180, and the transaction's
            // CustRef E-1, padded to 20, at 259.
            Assert.Equal("000001" + "2223334445".PadRight(25) + "1234500".PadLeft(16, '0') + "THB00000001", l[2].Substring(3, 58));
            Assert.Equal("002", l[2].Substring(180, 3));
            Assert.Equal("E-1".PadRight(20), l[2].Substring(259, 20));
            // 004 holds the tax ID padded to 15 and the Thai name. 005 holds the WHT amount 30.00
            // as 30000 with income type 2, and 006 invoice INV-9 with 1000.00 as 1000000 and date
            // 20260203. All three start with the same 14 digits.
            Assert.Equal("00000001000001" + "0105551000022  " + "บริษัท กรุงเทพค้าส่ง จำกัด", l[3].Substring(3, 55));
            Assert.Equal("00000001000001" + "00" + "30000".PadLeft(16, '0') + "2    ", l[4].Substring(3, 37));
            Assert.Equal("00000001000001000000INV-9          " + "1000000".PadLeft(16, '0') + "20260203", l[5].Substring(3, 59));
            // The 999 trailer holds two six-digit counts, then the total: 1234.50 as 1234500,
            // padded to 16.
            Assert.Equal("999000001000001" + "1234500".PadLeft(16, '0'), l[6]);
        }

        [Fact]
        public void OtherBankTransferAbove2MillionIsSplitWhenTheAccountSplits()
        {
            long b = Batch(Tomorrow, "SPLIT");
            // 5,000,000 goes to the bank-002 vendor as MCL while the account's SplitTxn is still
            // on.
            long t = Txn(b, "0105551000022", "MCL", 5000000m, "BIG");
            string folder = Folder("split");
            Export(folder);
            string[] l = File.ReadAllLines(Path.Combine(folder, "SCB_20260101_" + Acc + "_1.txt"));
            // The expected split is 2,000,000 + 2,000,000 + 1,000,000. Each 003 amount at offset
            // 34 is in thousandths (2000000000); leading zeros are trimmed before comparing.
            Assert.Equal(new[] { "2000000000", "2000000000", "1000000000" }, l.Where(x => x.StartsWith("003")).Select(x => x.Substring(34, 16).TrimStart('0')).ToArray());
            // The 002 record's count at offset 72 and the trailer's second count both become 3,
            // while the trailer total stays 5,000,000.
            Assert.Equal("000003", l.Single(x => x.StartsWith("002")).Substring(72, 6));
            Assert.Equal("999000001000003" + "5000000000".PadLeft(16, '0'), l.Last());

            // Without SplitTxn the payment is BAHTNET (SetProductCode) and stays one line.
            db.Sql("UPDATE COM_ACCOUNT SET SplitTxn = 0; UPDATE PAYTXN SET ProductCode = 'BNT' WHERE TxnNo = " + t + ";");
            string folder2 = Folder("nosplit");
            Export(folder2);
            Assert.Single(File.ReadAllLines(Path.Combine(folder2, "SCB_20260101_" + Acc + "_1.txt")), x => x.StartsWith("003"));
        }

        [Fact]
        public void ProductCodeFollowsBankAmountSplitAndClearingHouse()
        {
            // SetProductCode takes the company, the debit account, the pay type, a flag, a
            // location and an amount; these cases fix its answers.
            long com = frmMain.CompanyNo;
            // Type E with the flag set gives DCP even for 3,000,000. With the flag clear and
            // SplitTxn on, it gives MCL both at 2,000,000 and just above.
            Assert.Equal("DCP", ClassCommon.SetProductCode(com, Acc, "E", true, "", 3000000m));
            Assert.Equal("MCL", ClassCommon.SetProductCode(com, Acc, "E", false, "", 2000000m));
            Assert.Equal("MCL", ClassCommon.SetProductCode(com, Acc, "E", false, "", 2000000.01m));
            // Type C at location 0111 gives MCP; once a PickupLocation row for 0500 ending in C
            // exists, location 0500 gives DDP.
            Assert.Equal("MCP", ClassCommon.SetProductCode(com, Acc, "C", true, "0111", 10m));
            db.Sql("INSERT INTO PickupLocation VALUES ('0500', 'Chiang Mai', 'เชียงใหม่', '0500', 'C');");
            Assert.Equal("DDP", ClassCommon.SetProductCode(com, Acc, "C", true, "0500", 10m));
            // With SplitTxn off, type E at 2,000,000.01 gives BNT; an account number the company
            // does not hold gives an empty code.
            db.Sql("UPDATE COM_ACCOUNT SET SplitTxn = 0");
            Assert.Equal("BNT", ClassCommon.SetProductCode(com, Acc, "E", false, "", 2000000.01m));
            Assert.Equal("", ClassCommon.SetProductCode(com, "0000000000", "E", true, "", 1m));
        }

        [Fact]
        public void BatchTotalsFollowTheTransactions()
        {
            long b = Batch(Tomorrow, "TOT");
            // Reads the totals two ways, SelectBatchTotal and grid columns 19 and 20, so both must
            // agree after every change.
            Func<string> totals = () =>
            {
                DataRow t = new blPAYBATCH().SelectBatchTotal(b).Rows[0];
                DataRow g = new blPAYBATCH().SelectAllRight(frmMain.CompanyNo, frmMain.LogOnUserNo, false).Rows[0];
                Assert.Equal(typeof(decimal), g.Table.Columns[20].DataType);
                // An empty batch has SumTxn DBNull, shown as '-', and grid column 20 DBNull, shown
                // as empty, which gives 0|-|0|.
                return Convert.ToInt16(t["CountTxn"]) + "|" + (t["SumTxn"] == DBNull.Value ? "-" : Convert.ToDecimal(t["SumTxn"]).ToString(CultureInfo.InvariantCulture)) + "|" + g[19] + "|" + g[20];
            };
            Assert.Equal("0|-|0|", totals());
            long t1 = Txn(b, "0105551000022", "MCL", 1000m, "A");
            Txn(b, "0105551000033", "MCP", 250.75m, "B");
            // Two payments give 1000 + 250.75 = 1250.75; deleting the 1000 one leaves 1 payment
            // and 250.75.
            Assert.Equal("2|1250.75|2|1250.75", totals());
            new blPAYTXN().TransDeleteByIxTxnno(t1);
            Assert.Equal("1|250.75|1|250.75", totals());
        }
        #endregion [ Rules ]
    }
}
