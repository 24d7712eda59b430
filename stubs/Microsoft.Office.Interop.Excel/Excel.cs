// Stand-in for the outside assembly Microsoft.Office.Interop.Excel (Excel is a host program), which no registry here serves: the objects that the export calls, which keep nothing and open no window.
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

    public class Workbooks
    {
        public _Workbook Add(object template)
        {
            return new _Workbook();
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
        public object get_Item(object index)
        {
            return new _Worksheet();
        }
    }

    public class _Worksheet
    {
        public Range get_Range(object cell1, object cell2)
        {
            return new Range();
        }
    }

    public class Range
    {
        private readonly Font font = new Font();

        public Font Font
        {
            get { return font; }
        }

        public Range EntireColumn
        {
            get { return this; }
        }

        /// <summary>
        /// Returns this same Range, while Excel returns a new range of the given size.
        /// </summary>
        public Range get_Resize(object rowSize, object columnSize)
        {
            return this;
        }

        /// <summary>
        /// Drops the assigned values, where Excel writes them to the cells.
        /// </summary>
        public object Value2 { set { } }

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
