// Stand-in for Microsoft.Office.Interop.Excel, the COM interface of the Excel program, which is
// not available on this platform. It has only the members that ClassRead2xls calls
// (ReadVxls and ReadPxls): new Application(), Workbooks.Open(path), Workbook.Sheets[n],
// _Worksheet.UsedRange, Range.Rows.Count, Range.Columns.Count, Range.Cells[i, j].Value,
// Workbook.Close() and Application.Quit().
//
// The reading is done by the NPOI package (HSSF for .xls, XSSF for .xlsx and .xlsm), the same
// package ClassWrite1xls writes .xls with. Cell values come back as Interop gives them from
// Range.Value: numbers as double, dates (date-formatted numbers) as DateTime, text as string,
// TRUE/FALSE as bool, error cells as the Int32 code Excel returns, and empty cells as null. A
// formula cell gives the result stored in the file.

using System;
using System.IO;

using NPOI.SS.UserModel;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// Stands in for the Excel program. Nothing is started, so Quit has nothing to end.
    /// </summary>
    public class Application
    {
        private readonly Workbooks _Workbooks = new Workbooks();

        public Workbooks Workbooks
        {
            get { return _Workbooks; }
        }

        public void Quit()
        {
        }
    }

    /// <summary>
    /// Opens a workbook file. The file is read into memory and closed again at once, so it is not
    /// held open while the sheet is being read.
    /// </summary>
    public class Workbooks
    {
        public Workbook Open(string Filename)
        {
            using (FileStream fs = new FileStream(Filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                // WorkbookFactory tells .xls (BIFF8) from .xlsx/.xlsm (OOXML) by the file's
                // content, not by its extension.
                return new Workbook(WorkbookFactory.Create(fs));
            }
        }
    }

    public class Workbook
    {
        private IWorkbook _Book;
        private readonly Sheets _Sheets;

        internal Workbook(IWorkbook book)
        {
            _Book = book;
            _Sheets = new Sheets(this);
        }

        internal IWorkbook Book
        {
            get
            {
                if (_Book == null)
                {
                    throw new InvalidOperationException("The workbook is closed.");
                }
                return _Book;
            }
        }

        public Sheets Sheets
        {
            get { return _Sheets; }
        }

        public void Close()
        {
            if (_Book != null)
            {
                _Book.Close();
                _Book = null;
            }
        }
    }

    /// <summary>
    /// The workbook's sheets, numbered from 1 as in Excel.
    /// </summary>
    public class Sheets
    {
        private readonly Workbook _Owner;

        internal Sheets(Workbook owner)
        {
            _Owner = owner;
        }

        public _Worksheet this[int Index]
        {
            get
            {
                IWorkbook book = _Owner.Book;
                if (Index < 1 || Index > book.NumberOfSheets)
                {
                    throw new ArgumentOutOfRangeException("Index", Index, "The workbook has " + book.NumberOfSheets + " sheet(s).");
                }
                return new _Worksheet(book.GetSheetAt(Index - 1));
            }
        }
    }

    public class _Worksheet
    {
        private readonly ISheet _Sheet;

        internal _Worksheet(ISheet sheet)
        {
            _Sheet = sheet;
        }

        /// <summary>
        /// Always starts at A1 and reaches the last row and the last column that hold a cell.
        /// Excel's own UsedRange starts at the first used cell instead, so on a sheet whose first
        /// rows or columns are empty its Cells[i, j] are shifted. ClassRead2xls reads fixed column
        /// numbers, which only match the sheet when the range starts at A1.
        /// </summary>
        public Range UsedRange
        {
            get
            {
                int rows = 0;
                int columns = 0;
                if (_Sheet.PhysicalNumberOfRows > 0)
                {
                    rows = _Sheet.LastRowNum + 1;
                    for (int r = 0; r < rows; r++)
                    {
                        IRow row = _Sheet.GetRow(r);
                        if (row != null && row.LastCellNum > columns)
                        {
                            columns = row.LastCellNum;
                        }
                    }
                }
                // An empty sheet still has A1 as its used range, as in Excel.
                if (rows < 1) rows = 1;
                if (columns < 1) columns = 1;
                return new Range(_Sheet, 1, 1, rows, columns);
            }
        }
    }

    /// <summary>
    /// A rectangle of cells. Rows and Columns give the same rectangle, so their Count is the number
    /// of rows or columns. Cells[i, j] is counted from the top-left cell of the range, from 1.
    /// </summary>
    public class Range
    {
        private enum Along { Cells, Rows, Columns }

        private readonly ISheet _Sheet;
        private readonly int _Row;
        private readonly int _Column;
        private readonly int _RowCount;
        private readonly int _ColumnCount;
        private readonly Along _Along;

        internal Range(ISheet sheet, int row, int column, int rowCount, int columnCount)
            : this(sheet, row, column, rowCount, columnCount, Along.Cells)
        {
        }

        private Range(ISheet sheet, int row, int column, int rowCount, int columnCount, Along along)
        {
            _Sheet = sheet;
            _Row = row;
            _Column = column;
            _RowCount = rowCount;
            _ColumnCount = columnCount;
            _Along = along;
        }

        public Range Rows
        {
            get { return new Range(_Sheet, _Row, _Column, _RowCount, _ColumnCount, Along.Rows); }
        }

        public Range Columns
        {
            get { return new Range(_Sheet, _Row, _Column, _RowCount, _ColumnCount, Along.Columns); }
        }

        public Range Cells
        {
            get { return new Range(_Sheet, _Row, _Column, _RowCount, _ColumnCount, Along.Cells); }
        }

        public int Count
        {
            get
            {
                switch (_Along)
                {
                    case Along.Rows: return _RowCount;
                    case Along.Columns: return _ColumnCount;
                    default: return _RowCount * _ColumnCount;
                }
            }
        }

        /// <summary>
        /// As in Excel, an index may point outside the range; the cell is then read from the sheet
        /// all the same.
        /// </summary>
        public Range this[int RowIndex, int ColumnIndex]
        {
            get { return new Range(_Sheet, _Row + RowIndex - 1, _Column + ColumnIndex - 1, 1, 1, Along.Cells); }
        }

        /// <summary>
        /// The value of the range's top-left cell.
        /// </summary>
        public object Value
        {
            get
            {
                IRow row = _Sheet.GetRow(_Row - 1);
                if (row == null)
                {
                    return null;
                }
                ICell cell = row.GetCell(_Column - 1);
                if (cell == null)
                {
                    return null;
                }
                CellType type = cell.CellType;
                if (type == CellType.Formula)
                {
                    type = cell.CachedFormulaResultType;
                }
                switch (type)
                {
                    case CellType.Numeric:
                        if (DateUtil.IsCellDateFormatted(cell))
                        {
                            return cell.DateCellValue;
                        }
                        return cell.NumericCellValue;
                    case CellType.String:
                        return cell.StringCellValue;
                    case CellType.Boolean:
                        return cell.BooleanCellValue;
                    case CellType.Error:
                        // Excel gives an error cell as the Int32 0x800A0000 + 2000 + the error's
                        // code; #DIV/0! (code 7) is -2146826281.
                        return unchecked((int)0x800A0000) + 2000 + cell.ErrorCellValue;
                    default:
                        return null;
                }
            }
        }
    }
}
