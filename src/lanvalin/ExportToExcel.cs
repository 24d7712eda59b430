/*
 * Exports a list of objects to a visible Excel sheet through COM interop. GenerateReport runs
 * StartExcel, GenerateContent and ShowExcel in that order. The header row holds every public
 * property name of T, and those names are then read by reflection from each item to fill the rows
 * below. The COM objects sit in fields shared by these steps, so GenerateReport's finally block
 * can release them whether the export succeeded or not.
 */
using Microsoft.Office.Interop.Excel;
using System;
using System.Windows;
using System.Windows.Input;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Collections.Generic;

namespace lanvalin
{
    public partial class ExportToExcel<T> where T : class
    {

        /// <summary>
        /// Set by the caller before GenerateReport; each element becomes one sheet row.
        /// </summary>
        public List<T> dataToPrint;
        private Microsoft.Office.Interop.Excel.Application excelApp;
        private Workbooks workbooks;
        private _Workbook workbook;
        private Sheets sheets;
        private _Worksheet worksheet;
        private Range range;
        private Microsoft.Office.Interop.Excel.Font font;
        private object missingValue;
        /// <summary>
        /// Runs the export only when there is at least one record; with a null or empty list no
        /// sheet is created, and only the COM references that were set are released.
        /// </summary>
        public void GenerateReport()
        {
            try
            {
                if (this.dataToPrint != null && this.dataToPrint.Count != 0)
                {
                    Mouse.SetCursor(Cursors.Wait);
                    this.StartExcel();
                    this.GenerateContent();
                    this.ShowExcel();
                    // The cursor is reset only on success; after an exception control goes
                    // straight to the message box.
                    Mouse.SetCursor(Cursors.Arrow);
                }
            }
            catch
            {
                // Any failure is shown as a single generic message box.
                MessageBox.Show("导出到excel发生错误.");
            }
            finally
            {
                // Release runs font and range first and application last, child objects before the
                // objects that own them, after a failure too.
                this.ReleaseObject(this.font);
                this.ReleaseObject(this.range);
                this.ReleaseObject(this.worksheet);
                this.ReleaseObject(this.sheets);
                this.ReleaseObject(this.workbook);
                this.ReleaseObject(this.workbooks);
                this.ReleaseObject(this.excelApp);
            }
        }

        //显示Excel
        private void ShowExcel()
        {
            this.excelApp.Visible = true;
        }

        //生成主题
        private void GenerateContent()
        {
            // The header is written first because its array of property names sets both the column
            // count and which properties FillData reads.
            this.FillData(this.CreateHeader());
        }
        //生成表格中内容
        private void FillData(object[] columns)
        {
            // Every cell is stored as a string, and a null property value is written as empty
            // text.
            object[,] values = new object[this.dataToPrint.Count, columns.Length];
            for (int row = 0; row < this.dataToPrint.Count; row++)
            {
                T item = this.dataToPrint[row];
                for (int col = 0; col < columns.Length; col++)
                {
                    // Reads the property by name on each item, so the column order follows the
                    // order GetProperties returns.
                    object value = typeof(T).InvokeMember(columns[col].ToString(), BindingFlags.GetProperty, null, item, null);
                    values[row, col] = value == null ? "" : value.ToString();
                }
            }
            // Data starts at a2, below the header. For 3 items with 4 properties the block is 3
            // rows by 4 columns, and the formatted area starts at a1 and spans 4 rows so that it
            // takes in the header.
            this.FillRange("a2", this.dataToPrint.Count, columns.Length, values);
            this.FormatRange("a1", this.dataToPrint.Count + 1, columns.Length);
        }
        //生成表格中列
        private object[] CreateHeader()
        {
            PropertyInfo[] properties = typeof(T).GetProperties();
            List<object> names = new List<object>();
            for (int i = 0; i < properties.Length; i++)
            {
                names.Add(properties[i].Name);
            }
            object[] cv = names.ToArray();
            // SetHeaderBold reads this.range, so it works on the range field as it stands after
            // this FillRange call.
            this.FillRange("a1", 1, cv.Length, cv);
            this.SetHeaderBold();
            return cv;
        }
        //设置表格字体粗体
        private void SetHeaderBold()
        {
            // Kept in a field so GenerateReport can release the font COM object.
            this.font = this.range.Font;
            this.font.Bold = true;
        }
        //releaseObject()方法
        private void ReleaseObject(object obj)
        {
            // Fields left null by steps that never ran are skipped.
            if (obj == null)
            {
                return;
            }
            try
            {
                Marshal.ReleaseComObject(obj);
            }
            catch (Exception e)
            {
                // A failed release is shown in a message box rather than thrown, so the remaining
                // objects in GenerateReport's finally block are still released.
                MessageBox.Show(e.Message);
            }
            finally
            {
                GC.Collect();
            }
        }
        /// <summary>
        /// Starts with every COM reference null, so ReleaseObject skips any that GenerateReport
        /// never set.
        /// </summary>
        public ExportToExcel()
        {
            this.excelApp = null;
            this.workbooks = null;
            this.workbook = null;
            this.sheets = null;
            this.worksheet = null;
            this.range = null;
            this.font = null;
            // Missing.Value is how COM interop passes an omitted optional argument.
            this.missingValue = Missing.Value;
        }


    }
}
