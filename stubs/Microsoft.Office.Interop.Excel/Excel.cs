// Stand-in for the outside assembly Microsoft.Office.Interop.Excel (Excel is a host program), which no registry here serves: a workbook of sheets that keep the values written to their cells, and no window.
using System;
using System.Collections.Generic;

namespace Microsoft.Office.Interop.Excel
{
    public class Application
    {
        private readonly Workbooks workbooks = new Workbooks();

        public bool Visible { get; set; }

        public Workbooks Workbooks
        {
            get { return workbooks; }
        }
    }

    public class Workbooks : List<_Workbook>
    {
        public _Workbook Add(object template)
        {
            _Workbook workbook = new _Workbook();
            base.Add(workbook);
            return workbook;
        }
    }

    public class _Workbook
    {
        private readonly Sheets worksheets = new Sheets();

        public Sheets Worksheets
        {
            get { return worksheets; }
        }
    }

    public class Sheets
    {
        private readonly List<_Worksheet> items = new List<_Worksheet> { new _Worksheet() };

        /// <summary>Sheets are counted from 1, as in Excel.</summary>
        public object get_Item(object index)
        {
            return items[Convert.ToInt32(index) - 1];
        }
    }

    public class _Worksheet
    {
        internal readonly Dictionary<string, object> cells = new Dictionary<string, object>();

        /// <summary>Takes a cell name such as "a2" or "B10".</summary>
        public Range get_Range(object cell1, object cell2)
        {
            string name = cell1.ToString().ToUpperInvariant();
            int i = 0, column = 0;
            while (i < name.Length && char.IsLetter(name[i]))
                column = column * 26 + (name[i++] - 'A' + 1);
            return new Range(this, int.Parse(name.Substring(i)), column, 1, 1);
        }

        public object GetCell(int row, int column)
        {
            object value;
            return cells.TryGetValue(row + "," + column, out value) ? value : null;
        }
    }

    public class Range
    {
        private readonly _Worksheet sheet;
        private readonly int row, column, rows, columns;
        private readonly Font font = new Font();

        internal Range(_Worksheet sheet, int row, int column, int rows, int columns)
        {
            this.sheet = sheet;
            this.row = row;
            this.column = column;
            this.rows = rows;
            this.columns = columns;
        }

        public Font Font
        {
            get { return font; }
        }

        public Range EntireColumn
        {
            get { return this; }
        }

        public Range get_Resize(object rowSize, object columnSize)
        {
            return new Range(sheet, row, column, Convert.ToInt32(rowSize), Convert.ToInt32(columnSize));
        }

        /// <summary>Writes a two-dimensional array cell by cell, or a one-dimensional array along the row.</summary>
        public object Value2
        {
            set
            {
                object[,] block = value as object[,];
                object[] line = value as object[];
                for (int r = 0; r < rows; r++)
                    for (int c = 0; c < columns; c++)
                        sheet.cells[(row + r) + "," + (column + c)] = block != null ? block[r, c] : line != null ? line[c] : value;
            }
        }

        public object AutoFit()
        {
            return true;
        }
    }

    public class Font
    {
        public object Bold { get; set; }
    }
}
