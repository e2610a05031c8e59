/*
 * Writes one DataTable to an Excel file, either as a legacy .xls built here with NPOI or through
 * the inherited .xlsx writer. WriteXLSX on the base class calls this override, sets the row count
 * first and reports the final progress after it returns.
 */
using System;
using System.Data;
using System.IO;

using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace EldaNex
{
    /// <summary>
    /// ClassWrite1xlsx with the workbook kind chosen by strExcelFx: "webui" (the vendor Report)
    /// writes an Excel 97-2003 .xls (NPOI HSSF), "office" (the balance-sheet export) the .xlsx of
    /// ClassWrite1xlsx.
    /// </summary>
    class ClassWrite1xls : ClassWrite1xlsx
    {
        public string strExcelFx = "";

        protected override void Write(DataTable dt)
        {
            // Any value other than exactly "webui", including the empty default, goes to the .xlsx
            // writer.
            if (strExcelFx != "webui")
            {
                base.Write(dt);
                return;
            }
            HSSFWorkbook wb = new HSSFWorkbook();
            ISheet sheet = wb.CreateSheet(strTableName);
            // One date style is created and shared by every date cell, not one per cell.
            ICellStyle date = wb.CreateCellStyle();
            date.DataFormat = wb.CreateDataFormat().GetFormat("dd/mm/yyyy");

            IRow row = sheet.CreateRow(0);
            for (int c = 0; c < dt.Columns.Count; c++)
            {
                row.CreateCell(c).SetCellValue(dt.Columns[c].ColumnName);
            }
            for (int r = 0; r < dt.Rows.Count; r++)
            {
                bgwork.ReportProgress(r);
                // Record r goes to sheet row r + 1, under the header in row 0.
                row = sheet.CreateRow(r + 1);
                for (int c = 0; c < dt.Columns.Count; c++)
                {
                    object v = dt.Rows[r][c];
                    // No cell is created for DBNull, so the cell stays blank.
                    if (v == DBNull.Value) continue;
                    ICell cell = row.CreateCell(c);
                    if (v is DateTime)
                    {
                        cell.SetCellValue((DateTime)v);
                        cell.CellStyle = date;
                    }
                    else if (v is bool) cell.SetCellValue((bool)v);
                    else if (v is string) cell.SetCellValue((string)v);
                    else cell.SetCellValue(Convert.ToDouble(v));
                }
            }
            // FileMode.Create replaces an existing file of the same name.
            using (FileStream fs = new FileStream(strFileName, FileMode.Create))
            {
                wb.Write(fs);
            }
        }
    }
}
