// Stand-in for Microsoft.Office.Interop.Excel (COM Excel): being written (issue 5).
namespace Microsoft.Office.Interop.Excel
{
    public class Application { public Workbooks Workbooks; public void Quit() { } }
    public class Workbooks { public Workbook Open(string p) { throw new System.NotImplementedException(); } }
    public class Workbook { public Sheets Sheets; public void Close() { } }
    public class Sheets { public _Worksheet this[int i] { get { return null; } } }
    public class _Worksheet { public Range UsedRange; }
    public class Range { public Range Rows, Columns, Cells; public int Count; public Range this[int i, int j] { get { return null; } } public dynamic Value; public dynamic Value2; }
}
