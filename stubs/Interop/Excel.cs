// Stand-in for the Excel type library (Microsoft.Office.Interop.Excel), compiled only off Windows, where
// COM references can't be resolved. Holds only what WinDatabase.ExcelTab and WinQuesList.ExcelTab call,
// and keeps what it is given.
using System.Collections.Generic;

namespace Microsoft.Office.Interop.Excel
{
    public class Application
    {
        public Workbooks Workbooks { get; } = new Workbooks();
        public bool Visible { get; set; }
        public object ActiveSheet => Workbooks.Last.Sheet;
    }

    public class Workbooks
    {
        public Workbook Last { get; private set; }

        public Workbook Add(object Template)
        {
            Last = new Workbook();
            return Last;
        }
    }

    public class Workbook
    {
        public Worksheet Sheet { get; } = new Worksheet();
    }

    public class Worksheet
    {
        public Range Cells { get; } = new Range();
        public Range Range => Cells;

        public Range get_Range(object Cell1) => Cells[Cell1];
    }

    public class Range
    {
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();
        private readonly Dictionary<string, Range> ranges = new Dictionary<string, Range>();

        public object this[object RowIndex, object ColumnIndex]
        {
            // Reading a cell gives back the stored value, or null if it was never set, in this
            // stub. In Excel, Cells[row, column] gives a Range for that cell instead.
            get => values.TryGetValue(RowIndex + "," + ColumnIndex, out object value) ? value : null;
            set => values[RowIndex + "," + ColumnIndex] = value;
        }

        public Range this[object Cell1]
        {
            get
            {
                string key = Cell1.ToString().ToUpperInvariant();
                if (!ranges.ContainsKey(key)) ranges[key] = new Range();
                return ranges[key];
            }
        }

        public Range EntireRow => this;
        public Font Font { get; } = new Font();
    }

    public class Font
    {
        public object Bold { get; set; }
    }
}
