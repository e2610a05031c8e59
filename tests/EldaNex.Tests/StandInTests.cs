using System;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace EldaNex.Tests
{
    /// <summary>
    /// The OleDb stand-in's rules, through the program's own OleDb code (ClassDbInsert2's cheque
    /// import into [BC]).
    /// </summary>
    public class StandInTests : IDisposable
    {
        readonly TestDb db = new TestDb();
        public void Dispose() { db.Dispose(); }

        static DataSet Cheques(params object[][] rows)
        {
            DataTable dt = new DataTable("PaymentStatus");
            for (int i = 0; i < 21; i++) dt.Columns.Add("c" + i, typeof(object));
            foreach (object[] r in rows) dt.Rows.Add(r);
            DataSet ds = new DataSet();
            ds.Tables.Add(dt);
            return ds;
        }

        static object[] Cheque(string status, DateTime statusDate, decimal amount)
        {
            return new object[] { 1L, "ELDA01", "CHQ001", "014", "0001", "1234567896", amount, new DateTime(2026, 1, 10),
                status, statusDate, "V1", "002", "0002", "9999999999", new DateTime(2026, 1, 11), "0010", "0111",
                "remark", "memo", new DateTime(2026, 1, 9), "MCP" };
        }

        static void Import(DataSet ds)
        {
            ClassDbInsert2.Provider = "Microsoft.ACE.OLEDB.12.0";
            ClassDbInsert2.Server = EldaNex.Tests.TestDb.Current.Folder + "/";
            ClassDbInsert2.DataBase = "EldaNex.db";
            ClassDbInsert2 cls = new ClassDbInsert2();
            foreach (Control c in new Control[] { cls.senderProgressBarTable, cls.senderProgressBarRow, cls.senderCountTable,
                cls.senderCountRow, cls.senderTimeSpanTable, cls.senderTimeSpanRow })
                c.CreateControl();
            frmMain.CompanyCode = "ELDA01";
            typeof(ClassDbInsert2).GetMethod("InsertBC", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(cls, new object[] { ds, "ELDA01", DateTime.Today, "", DateTime.MinValue, "" });
        }

        [Fact]
        public void DateParameterFindsTheStoredChequeAndTheSkippedAt25BindsTheRecNo()
        {
            // The second row is the same cheque (found by its date parameter) with a later status:
            // the UPDATE ends in "@23 ... WHERE [RecNo] = @25" with 24 values, bound by position.
            Import(Cheques(Cheque("P", new DateTime(2026, 1, 12), 100.25m), Cheque("S", new DateTime(2026, 1, 13), 100.25m)));
            Assert.Equal("1|S|2026-01-13|100.25", db.Sql("SELECT count(*) || '|' || max(CHEQUE_Status) || '|' || max(CHEQUE_Status_Date) || '|' || max(CHEQUE_Amt) FROM BC"));
        }
    }
}
