/*
 * Drives Excel through its interop objects for the export. StartExcel makes or reuses the
 * application and opens a new workbook on its first sheet. FillRange and FormatRange then work on
 * that worksheet, so StartExcel has to run first. Both leave the shared field range on the block
 * they last touched.
 */
using Microsoft.Office.Interop.Excel;

namespace lanvalin
{
    public partial class ExportToExcel<T> where T : class
    {
        //启动Excel, 新建一个工作簿, 取第一张工作表
        private void StartExcel()
        {
            // The application is created only once, but each call still adds a fresh workbook and
            // points worksheet at its first sheet.
            if (this.excelApp == null)
            {
                this.excelApp = new Microsoft.Office.Interop.Excel.Application();
            }
            this.workbooks = this.excelApp.Workbooks;
            this.workbook = this.workbooks.Add(this.missingValue);
            this.sheets = this.workbook.Worksheets;
            this.worksheet = (_Worksheet)this.sheets.get_Item(1);
        }

        //从cell开始, rows行columns列写入values; this.range留在写入的区域上
        private void FillRange(string cell, int rows, int columns, object values)
        {
            this.range = this.worksheet.get_Range(cell, this.missingValue);
            // Resize grows the single start cell into a block: "A1" with 3 rows and 2 columns
            // covers A1:B3.
            this.range = this.range.get_Resize(rows, columns);
            this.range.Value2 = values;
        }

        //从cell开始的rows行columns列自动调整列宽
        private void FormatRange(string cell, int rows, int columns)
        {
            this.range = this.worksheet.get_Range(cell, this.missingValue);
            this.range = this.range.get_Resize(rows, columns);
            // EntireColumn widens the selection to whole columns, so for "A1" with 5 rows and 3
            // columns, all of columns A to C are fitted.
            this.range.EntireColumn.AutoFit();
        }
    }
}
