// Stand-in for Microsoft.Office.Interop.Excel (COM Excel, not available here), with only the
// members ClassRead2xls calls: new Application(), Workbooks.Open(path), Workbook.Sheets[n],
// _Worksheet.UsedRange, Range.Rows.Count, Range.Columns.Count, Range.Cells[i, j].Value,
// Workbook.Close() and Application.Quit(). NPOI reads the file (.xls, .xlsx or .xlsm).

using System;
using System.IO;

using NPOI.SS.UserModel;

namespace Microsoft.Office.Interop.Excel
{
    // Nothing is started, so Quit has nothing to end.
    public class Application
    {
        public readonly Workbooks Workbooks = new Workbooks();

        public void Quit()
        {
        }
    }

    public class Workbooks
    {
        // The file is read whole and closed at once; NPOI tells .xls from .xlsx/.xlsm by content.
        public Workbook Open(string Filename)
        {
            using (FileStream fs = File.OpenRead(Filename))
            {
                return new Workbook { Sheets = new Sheets(WorkbookFactory.Create(fs)) };
            }
        }
    }

    public class Workbook
    {
        public Sheets Sheets;

        public void Close()
        {
        }
    }

    // Numbered from 1, as in Excel.
    public class Sheets
    {
        private readonly IWorkbook book;

        internal Sheets(IWorkbook book)
        {
            this.book = book;
        }

        public _Worksheet this[int Index]
        {
            get { return new _Worksheet(book.GetSheetAt(Index - 1)); }
        }
    }

    public class _Worksheet
    {
        private readonly ISheet sheet;

        internal _Worksheet(ISheet sheet)
        {
            this.sheet = sheet;
        }

        // From A1 to the last row and column that hold a cell. Excel's starts at the first used
        // cell, but ClassRead2xls reads fixed column numbers, which match the sheet only from A1.
        public Range UsedRange
        {
            get
            {
                int columns = 1;
                for (int r = 0; r <= sheet.LastRowNum; r++)
                {
                    if (sheet.GetRow(r) != null) columns = Math.Max(columns, sheet.GetRow(r).LastCellNum);
                }
                return new Range(sheet, 1, 1, sheet.LastRowNum + 1, columns);
            }
        }
    }

    // rows x columns cells from (row, column); Cells[i, j] counts from its top-left cell, from 1.
    public class Range
    {
        private readonly ISheet sheet;
        private readonly int row, column, rows, columns;

        internal Range(ISheet sheet, int row, int column, int rows, int columns)
        {
            this.sheet = sheet;
            this.row = row;
            this.column = column;
            this.rows = rows;
            this.columns = columns;
        }

        public Range Rows { get { return new Range(sheet, row, column, rows, 1); } }
        public Range Columns { get { return new Range(sheet, row, column, 1, columns); } }
        public Range Cells { get { return this; } }
        public int Count { get { return rows * columns; } }

        public Range this[int RowIndex, int ColumnIndex]
        {
            get { return new Range(sheet, row + RowIndex - 1, column + ColumnIndex - 1, 1, 1); }
        }

        // The top-left cell as Excel gives it: a number as double, a date as DateTime, text, TRUE or
        // FALSE, and null for an empty cell; a formula gives its stored result.
        public object Value
        {
            get
            {
                IRow r = sheet.GetRow(row - 1);
                ICell cell = r == null ? null : r.GetCell(column - 1);
                if (cell == null) return null;
                switch (cell.CellType == CellType.Formula ? cell.CachedFormulaResultType : cell.CellType)
                {
                    case CellType.Numeric:
                        return DateUtil.IsCellDateFormatted(cell) ? (object)cell.DateCellValue : cell.NumericCellValue;
                    case CellType.String:
                        return cell.StringCellValue;
                    case CellType.Boolean:
                        return cell.BooleanCellValue;
                    default:
                        return null;
                }
            }
        }
    }
}
