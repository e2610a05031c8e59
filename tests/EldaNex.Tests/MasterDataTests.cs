/*
 * Drives frmMaster's search grid and the master-data dialogs by reflection, reaching their private
 * controls and handlers by name, and checks each save through the business classes or through SQL
 * run straight on the test database. Open sets a dialog's Action and Key and shows it, Ok fills
 * named boxes and clicks OK, and Find sets frmMaster's search text and pickers before calling
 * gridDisplay and reading the first grid column. Every show and click goes through Guard, so a
 * MessageBox fails the test instead of blocking it. The last two tests check which rows the
 * corporate-account, vendor and withholding-tax screens load into their combo boxes.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using S1.Business;
using Xunit;

namespace EldaNex.Tests
{
    /// <summary>
    /// Bank codes, product codes, pickup locations and exchange documents through frmMaster
    /// and its dialogs, and the lookup rules the payment and vendor screens rest on.
    /// </summary>
    public class MasterDataTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance of the class for each test, so each test gets a fresh
        /// database built from schema.sql's seed rows.
        /// </summary>
        readonly TestDb db = new TestDb();
        public void Dispose() { db.Dispose(); }

        /// <summary>
        /// NonPublic is included because the designer's controls and the event handlers are private
        /// members.
        /// </summary>
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

        /// <summary>
        /// GetField gives null for an unknown name, so a misspelt control name ends in a
        /// NullReferenceException.
        /// </summary>
        static object Field(object o, string name) { return o.GetType().GetField(name, Any).GetValue(o); }
        /// <summary>
        /// The method is looked up by name alone, so an overloaded name throws
        /// AmbiguousMatchException before the call.
        /// </summary>
        static object Call(object o, string name, params object[] args) { return o.GetType().GetMethod(name, Any).Invoke(o, args); }

        // frmMaster's Find: the search text with the match type and scope pickers as given.
        static string[] Find(string master, string text, int type = 0, int scope = 0)
        {
            // The form is disposed once the codes have been copied into the returned array.
            using (frmMaster m = new frmMaster())
            {
                // MasterName is set before Show, so the form is already on the chosen master when
                // it loads.
                m.MasterName = master;
                Guard(m.Show);
                ((TextBox)Field(m, "txtSearch")).Text = text;
                ((ComboBox)Field(m, "selectType")).SelectedIndex = type;
                ((ComboBox)Field(m, "selectScope")).SelectedIndex = scope;
                // gridDisplay is called directly, with the values set above, rather than through a
                // control event.
                Guard(() => Call(m, "gridDisplay"));
                DataTable dt = (DataTable)((DataGridView)Field(m, "dgvDataSet")).DataSource;
                // Column 0 holds the code, and rows come back in the order the grid's table holds
                // them.
                return dt.Rows.Cast<DataRow>().Select(r => r[0].ToString()).ToArray();
            }
        }

        // The dialogs show a failure in a MessageBox, whose modal loop would hold the test: a
        // timer on the same thread closes it, and the test fails with its caption.
        static void Guard(Action a) { Assert.Null(Shown(a)); }

        // The caption of the MessageBox that the action showed, or null.
        internal static string Shown(Action a)
        {
            // Stays null when no box was open at a tick, so Guard passes.
            string shown = null;
            // This is the Windows Forms timer, so it ticks on the test thread. That only happens
            // while a message loop runs, such as the modal loop of an open MessageBox.
            using (Timer t = new Timer())
            {
                // Each MessageBox therefore costs about two seconds before it is closed.
                t.Interval = 2000;
                t.Tick += delegate
                {
                    // Boxes are matched by the type name of the form that MessageBox opens. The
                    // list is copied first because Close changes OpenForms during the loop.
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(x => x.GetType().Name == "MessageBoxForm").ToList())
                    {
                        // When several boxes are open, the caption of the last one closed is
                        // returned.
                        shown = box.Text;
                        box.Close();
                    }
                };
                t.Start();
                a();
            }
            return shown;
        }

        // Opens a dialog as frmMaster's ADD/EDIT does.
        static Form Open(Form f, string action, string key)
        {
            // GetProperty without flags finds only public properties. Key is null for ADD and
            // holds the record's code for EDIT.
            f.GetType().GetProperty("Action").SetValue(f, action);
            f.GetType().GetProperty("Key").SetValue(f, key);
            // For EDIT, Show fills the boxes from Key, as the EDIT checks further down confirm.
            Guard(f.Show);
            return f;
        }

        static string Text(Form f, string box) { return ((TextBox)Field(f, box)).Text; }

        // Types into the named boxes (a bool ticks a checkbox) and presses OK; gives Status.
        static bool Ok(Form f, params object[] boxes)
        {
            // The arguments are name/value pairs. An odd count throws on boxes[i + 1].
            for (int i = 0; i < boxes.Length; i += 2)
            {
                object c = Field(f, (string)boxes[i]);
                // Any control that is not a CheckBox is cast to TextBox, so another kind of
                // control throws InvalidCastException.
                if (c is CheckBox) ((CheckBox)c).Checked = (bool)boxes[i + 1];
                else ((TextBox)c).Text = (string)boxes[i + 1];
            }
            // The handler is invoked with a null sender, as a direct call.
            Guard(() => Call(f, "btnOK_Click", null, EventArgs.Empty));
            // Status is the dialog's private flag, which these tests expect to be true after a
            // successful save.
            return (bool)Field(f, "Status");
        }

        [Fact]
        public void BankCodeFindAddEditDelete()
        {
            // Account length holds two lengths, "10,12". The EDIT check reads it back unchanged.
            Assert.True(Ok(Open(new frmBankCode(), "ADD", null), "txtBankCode", "006", "txtThaiName", "ธนาคารเมฆขาว",
                "txtEngName", "Mek Khao Bank", "txtShortName", "MKB", "txtAccLength", "10,12", "txtAccPosition", "0123456789",
                "txtBrnPosition", "123", "txtFixBrnCode", "0001", "txtFillAccDigit", "1", "txtFillAccCharacter", "0"));
            // The seed holds banks 002, 004 and 014, and the new 006 sorts between them.
            Assert.Equal(new[] { "002", "004", "006", "014" }, Find("BANK", ""));
            // Type 0 with lower-case text matches "Mek Khao Bank", so the match ignores case.
            Assert.Equal(new[] { "006" }, Find("BANK", "mek khao"));
            // With match type 1, "MKB" gives every bank except 006, the one whose short name is
            // MKB.
            Assert.Equal(new[] { "002", "004", "014" }, Find("BANK", "MKB", 1));

            Form f = Open(new frmBankCode(), "EDIT", "006");
            Assert.Equal("10,12", Text(f, "txtAccLength"));
            Assert.Equal("1", Text(f, "txtFillAccDigit"));
            // Typing a new code in EDIT renames the key from 006 to 066. Boxes left untouched keep
            // their loaded values.
            Assert.True(Ok(f, "txtBankCode", "066", "txtShortName", "MKB2"));
            // LIKE '0%6' matches both 006 and 066, so a single row shows the old row was renamed
            // rather than copied. The sqlite3 tool separates columns with "|".
            Assert.Equal("066|MKB2|10,12|123|0001|1|0", db.Sql("SELECT BANK_Code, BANK_ShortName, BANK_AccLength, BANK_BrnPosition, " +
                "BANK_FixBranchCode, BANK_FillAccDigit, BANK_FillAccCharacter FROM BANKCODE WHERE BANK_Code LIKE '0%6'"));

            // The delete goes through the business class, not the dialog.
            Assert.True(new blBANKCODE().DeleteByPkBankCode("066"));
            Assert.Equal(new[] { "002", "004", "014" }, Find("BANK", ""));
            Assert.Equal("014 ธนาคารลอร์วีรา", new blBANKCODE().SelectAllBankCode("014").Rows.Cast<DataRow>().Single()["nameTH"]);
        }

        [Fact]
        public void ProductsCodeFindAddEditDeleteKeepsBothFlags()
        {
            // XMQ has only the same-bank flag, and XDQ below has only the other-bank flag, so each
            // flag is checked on its own.
            Assert.True(Ok(Open(new frmMasterProduct(), "ADD", null), "txtProductCode", "XMQ", "txtProductDetail", "Exchange cheque",
                "txtProductType", "X", "chkProductSameLORVIRA", true, "chkProductOtherLORVIRA", false));
            Assert.True(Ok(Open(new frmMasterProduct(), "ADD", null), "txtProductCode", "XDQ", "txtProductDetail", "Exchange draft",
                "txtProductType", "X", "chkProductSameLORVIRA", false, "chkProductOtherLORVIRA", true));
            // Both details contain "Exchange", and the codes come back in code order.
            Assert.Equal(new[] { "XDQ", "XMQ" }, Find("PRODUCTS", "exchange"));

            Form f = Open(new frmMasterProduct(), "EDIT", "XMQ");
            Assert.True(((CheckBox)Field(f, "chkProductSameLORVIRA")).Checked);
            Assert.False(((CheckBox)Field(f, "chkProductOtherLORVIRA")).Checked);
            // The code is renamed to XMC and both flags are flipped in the same save.
            Assert.True(Ok(f, "txtProductCode", "XMC", "chkProductSameLORVIRA", false, "chkProductOtherLORVIRA", true));
            f = Open(new frmMasterProduct(), "EDIT", "XMC");
            // The detail survives the rename, and the other-bank flag reads back ticked.
            Assert.Equal("Exchange cheque", Text(f, "txtProductDetail"));
            Assert.True(((CheckBox)Field(f, "chkProductOtherLORVIRA")).Checked);
            f.Close();

            // The code box refuses a lower-case letter and lets capitals and digits through.
            using (frmMasterProduct p = new frmMasterProduct())
                foreach (char c in "aZ9")
                {
                    // The handler is called with a null sender, and e.Handled is then read as the
                    // refusal.
                    KeyPressEventArgs e = new KeyPressEventArgs(c);
                    Call(p, "txtProductCode_KeyPress", null, e);
                    // Only 'a' is marked handled, so 'Z' and '9' go through.
                    Assert.Equal(c == 'a', e.Handled);
                }

            Assert.True(new blPRODUCTSCODE().DeleteByPk("XMC"));
            // Only XDQ is left, so the delete removed the renamed row.
            Assert.Equal(new[] { "XDQ" }, Find("PRODUCTS", "exchange"));
        }

        [Fact]
        public void PickupLocationFindAddEditDelete()
        {
            Assert.True(Ok(Open(new frmMasterLocation(), "ADD", null), "txtCode", "0200", "txtDescEn", "Chiang Mai Branch",
                "txtDescTh", "สาขาเชียงใหม่", "txtClearingHouse", "0050", "txtPayType", "CX"));
            Assert.Equal(new[] { "0010", "0111", "0200" }, Find("LOCATIONS", ""));
            // The lower-case "chiang" finds "Chiang Mai Branch".
            Assert.Equal(new[] { "0200" }, Find("LOCATIONS", "chiang"));
            // frmPayTxn and frmVendorMaster list the locations that serve a pay type by any letter
            // of ProductType: seed 0010 serves "CXO", 0111 "C"; sorted on DescTh.
            Func<string, string[]> payType = t => Codes(new blPickupLocation().SelectAll(false, "Code, DescEn, DescTh, ClearingHouse, ProductType",
                t, "Like", "ProductType", "Wide", "DescTh", "ASC"));
            // "C" is in 0111's "C", 0200's "CX" and 0010's "CXO". The order 0111, 0200, 0010 is
            // the DescTh order, not the code order.
            Assert.Equal(new[] { "0111", "0200", "0010" }, payType("C"));
            Assert.Equal(new[] { "0200", "0010" }, payType("X"));
            // No location's ProductType contains "E".
            Assert.Empty(payType("E"));

            Form f = Open(new frmMasterLocation(), "EDIT", "0200");
            Assert.Equal("CX", Text(f, "txtPayType"));
            // The code is renamed to 0201 and the clearing house and pay type change. DescEn is
            // left as it was.
            Assert.True(Ok(f, "txtCode", "0201", "txtClearingHouse", "0010", "txtPayType", "XO"));
            // LIKE '020%' would match both 0200 and 0201, so one row shows a rename.
            Assert.Equal("0201|Chiang Mai Branch|0010|XO", db.Sql("SELECT Code, DescEn, ClearingHouse, ProductType FROM PickupLocation WHERE Code LIKE '020%'"));

            // After the delete, only the seed codes remain.
            Assert.True(new blPickupLocation().DeleteByPk("0201"));
            Assert.Equal(new[] { "0010", "0111" }, Find("LOCATIONS", ""));
        }

        [Fact]
        public void ExchangeDocsFindOnEachFieldAddEditDelete()
        {
            // Two documents are added, P and L, so the searches below have one hit each to tell
            // apart.
            Assert.True(Ok(Open(new frmMasterExchangeDoc(), "ADD", null), "txtCode", "P", "txtDescEn", "Passport copy", "txtDescTh", "สำเนาหนังสือเดินทาง"));
            Assert.True(Ok(Open(new frmMasterExchangeDoc(), "ADD", null), "txtCode", "L", "txtDescEn", "Letter of authority", "txtDescTh", "หนังสือมอบอำนาจ"));
            // With scope index 2, "L" finds only L.
            Assert.Equal(new[] { "L" }, Find("EXCHANGE DOCS", "L", 2));
            // The lower-case "passport" matches DescEn "Passport copy".
            Assert.Equal(new[] { "P" }, Find("EXCHANGE DOCS", "passport"));
            Assert.Contains("L", Codes(new blExchangeDocs().SelectAll()));
            // Thai text matches on DescTh.
            Assert.Equal(new[] { "L" }, Find("EXCHANGE DOCS", "มอบอำนาจ"));

            Form f = Open(new frmMasterExchangeDoc(), "EDIT", "P");
            Assert.Equal("Passport copy", Text(f, "txtDescEn"));
            // The code is renamed from P to Q and DescEn is shortened, while DescTh is kept.
            Assert.True(Ok(f, "txtCode", "Q", "txtDescEn", "Passport"));
            // The query selects by DescEn, so it finds the row whatever its code is now.
            Assert.Equal("Q|Passport|สำเนาหนังสือเดินทาง", db.Sql("SELECT Code, DescEn, DescTh FROM ExchangeDocs WHERE DescEn LIKE 'Pass%'"));

            Assert.True(new blExchangeDocs().DeleteByPk("Q"));
            Assert.Equal(new[] { "L" }, Find("EXCHANGE DOCS", "L", 2));
            // Q no longer matches "passport", so the renamed row is gone.
            Assert.Empty(Find("EXCHANGE DOCS", "passport"));
        }

        /// <summary>
        /// Column 0 of each row, in the table's order.
        /// </summary>
        static string[] Codes(DataTable dt) { return dt.Rows.Cast<DataRow>().Select(r => r[0].ToString()).ToArray(); }

        /// <summary>
        /// Expects the combo to be bound to a DataTable. Any other DataSource fails the cast.
        /// </summary>
        static string[] List(Form f, string combo) { return Codes((DataTable)((ComboBox)Field(f, combo)).DataSource); }

        static string Shown(Form f, string combo, int item)
        {
            ComboBox cbb = (ComboBox)Field(f, combo);
            // GetItemText gives the shown text of the item, which follows the combo's
            // DisplayMember.
            return cbb.GetItemText(cbb.Items[item]);
        }

        [Fact]
        public void CorporateAccountListsSplitTransferCodesBySameAndOtherBank()
        {
            // The columns are filled by position: code, detail, type CE, and both flags set to 1.
            db.Sql("INSERT INTO PRODUCTSCODE VALUES ('CCP', 'Corporate cheque', 'CE', 1, 1)");
            using (Form f = Open(new frmComAccount(), "ADD", null))
            {
                // CCP is listed under the same-bank transfer codes because its same-bank flag is
                // 1.
                Assert.Equal(new[] { "CCP", "DCP" }, List(f, "cbbTrfCodeScbAccout"));
                Assert.Equal("DCP  Direct Credit", Shown(f, "cbbTrfCodeScbAccout", 1));
                // CCP is listed again among the other-bank codes because its other-bank flag is
                // also 1.
                Assert.Equal(new[] { "BNT", "CCP", "MCL", "PPY" }, List(f, "cbbTrfCodeOthersBank"));
                // Cheque codes: a type of several letters is found by each of its letters.
                Assert.Equal(new[] { "CCP", "DDP", "MCP" }, List(f, "cbbChqCodeSameArea"));
                // 014 is the only bank listed for the account.
                Assert.Equal(new[] { "014" }, List(f, "cbbBankCode"));
                Assert.Equal("014 ธนาคารลอร์วีรา", Shown(f, "cbbBankCode", 0));
                // 0010 is the only clearing house listed.
                Assert.Equal(new[] { "0010" }, List(f, "cbbAccClearingHouse"));
            }
        }

        /// <summary>
        /// One element per output row. Empty output gives a single empty string.
        /// </summary>
        string[] Column(string sql) { return db.Sql(sql).Split('\n'); }

        [Fact]
        public void VendorAndWhtScreensFillTheirListsFromTheDatabase()
        {
            // Location 0300 is added with ProductType "OX", so it serves pay type X.
            db.Sql("INSERT INTO PickupLocation VALUES ('0300', 'Korat', 'โคราช', '0030', 'OX')");
            using (frmVendorMaster f = new frmVendorMaster())
            {
                ((TextBox)Field(f, "txtPayType")).Text = "X";
                Call(f, "DataMaster");
                // Each list is compared with its whole table in code order, so any missing or
                // extra row fails.
                Assert.Equal(Column("SELECT Code FROM WhtType ORDER BY Code"), List(f, "cbbTaxType"));
                Assert.Equal(Column("SELECT Code FROM Charges ORDER BY Code"), List(f, "cbbCharge"));
                Assert.Equal(Column("SELECT Code FROM Advices ORDER BY Code"), List(f, "cbbAdvice"));
                Assert.Equal(Column("SELECT BANK_Code FROM BANKCODE ORDER BY BANK_Code"), List(f, "cbbBankCode"));
                // The first bank's shown text joins the code and the Thai name.
                Assert.Equal("002 ธนาคารนครทอง", Shown(f, "cbbBankCode", 0));
                Assert.Equal(Column("SELECT Code FROM DeliveryMode ORDER BY Code"), List(f, "cbbDeliveryMode"));
                Assert.Equal(Column("SELECT Code FROM ExchangeDocs ORDER BY Code"), List(f, "cbbExchangeDocs"));
                // Locations serving pay type X: 0010 ("CXO") and 0300 ("OX"), sorted on DescTh.
                Assert.Equal(new[] { "0010", "0300" }, List(f, "cbbPickupLocation"));
            }
            // frmPayWht's standard-rate combos leave out the service type "6".
            using (frmPayWht w = new frmPayWht())
            {
                // DataMaster is called without showing the form.
                Call(w, "DataMaster");
                // The combo's codes are compared with WhtTypeRate minus that code.
                Assert.Equal(Column("SELECT Code FROM WhtTypeRate WHERE Code <> '6' ORDER BY Code"), List(w, "cbbWhtType5_1"));
            }
        }
    }
}
