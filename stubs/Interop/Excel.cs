// Stand-in for Microsoft.Office.Interop.Excel, not Excel: the members the program calls. Cells
// are kept in memory; when the program makes Excel visible (or closes a workbook saving it),
// each sheet is written as a CSV file in the folder ElleDex-Excel under the temp folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlWBATemplate { xlWBATChart = -4109, xlWBATExcel4IntlMacroSheet = 4, xlWBATExcel4MacroSheet = 3, xlWBATWorksheet = -4167 }
    public enum XlPlatform { xlMacintosh = 1, xlWindows = 2, xlMSDOS = 3 }
    public enum XlRgbColor { rgbBlack = 0, rgbSilver = 12632256, rgbWhite = 16777215 }
    public enum XlPattern { xlPatternSolid = 1 }
    public enum XlLineStyle { xlContinuous = 1 }

    public class Application
    {
        private static int books;
        public Workbooks Workbooks { get; private set; }
        public bool UserControl { get; set; }
        // No window stands behind this Excel.
        public int Hwnd { get { return 0; } }
        private bool visible;

        public Application() { Workbooks = new Workbooks(this); }

        internal static string NextName() { return "Book" + (++books); }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; if (value) foreach (Workbook book in Workbooks.List) book.Write(); }
        }

        public void Quit() { }
    }

    public class Workbooks
    {
        private readonly Application app;
        internal readonly List<Workbook> List = new List<Workbook>();
        internal Workbooks(Application app) { this.app = app; }

        /// <summary>
        /// Template is ignored: the new book always has exactly one sheet.
        /// </summary>
        public Workbook Add(object Template)
        {
            Workbook book = new Workbook(Application.NextName());
            book.Sheets.Add(Type.Missing, Type.Missing, Type.Missing, Type.Missing);
            List.Add(book);
            return book;
        }

        /// <summary>
        /// No file is read: the book is empty, with one sheet and the file's name, and a missing
        /// file raises no error as it would in Excel; all other arguments are ignored.
        /// </summary>
        public Workbook Open(string Filename, object UpdateLinks, object ReadOnly, object Format, object Password, object WriteResPassword, object IgnoreReadOnlyRecommended, object Origin, object Delimiter, object Editable, object Notify, object Converter, object AddToMru, object Local, object CorruptLoad)
        {
            Workbook book = new Workbook(Path.GetFileNameWithoutExtension(Filename));
            book.Sheets.Add(Type.Missing, Type.Missing, Type.Missing, Type.Missing);
            List.Add(book);
            return book;
        }
    }

    public class Workbook
    {
        public string Name { get; private set; }
        public Sheets Sheets { get; private set; }
        public Styles Styles { get; private set; }

        internal Workbook(string name) { Name = name; Sheets = new Sheets(); Styles = new Styles(); }

        /// <summary>
        /// Only the CSV files under the temp folder are written; the book's own file is not saved
        /// and Filename is ignored.
        /// </summary>
        public void Close(object SaveChanges, object Filename, object RouteWorkbook)
        {
            if (SaveChanges is bool && (bool)SaveChanges)
                Write();
        }

        internal void Write()
        {
            string folder = Path.Combine(Path.GetTempPath(), "ElleDex-Excel");
            Directory.CreateDirectory(folder);
            foreach (Worksheet sheet in Sheets.List)
                File.WriteAllText(Path.Combine(folder, Name + " - " + sheet.Name + ".csv"), sheet.ToCsv(), Encoding.UTF8);
        }
    }

    public class Sheets
    {
        internal readonly List<Worksheet> List = new List<Worksheet>();
        public int Count { get { return List.Count; } }
        /// <summary>
        /// Only a number is accepted; a sheet name, which Excel takes as well, fails in
        /// Convert.ToInt32.
        /// </summary>
        public object get_Item(object Index) { return List[Convert.ToInt32(Index) - 1]; }
        [System.Runtime.CompilerServices.IndexerName("Sheet")]
        public object this[object Index] { get { return get_Item(Index); } }

        // A new sheet goes before Before, after After, else first.
        public object Add(object Before, object After, object Count, object Type)
        {
            Worksheet sheet = new Worksheet("Sheet" + (List.Count + 1));
            int at = 0;
            if (Before is Worksheet) at = List.IndexOf((Worksheet)Before);
            else if (After is Worksheet) at = List.IndexOf((Worksheet)After) + 1;
            List.Insert(at, sheet);
            return sheet;
        }
    }

    public class Worksheet
    {
        internal readonly SortedDictionary<int, SortedDictionary<int, object>> Values = new SortedDictionary<int, SortedDictionary<int, object>>();
        public string Name { get; set; }
        public Range Cells { get; private set; }

        internal Worksheet(string name) { Name = name; Cells = new Range(this, 0, 0); }

        internal string ToCsv()
        {
            StringBuilder sb = new StringBuilder();
            int width = Values.Count == 0 ? 0 : Values.Values.Max(r => r.Keys.Max());
            foreach (var row in Values)
            {
                for (int c = 1; c <= width; c++)
                {
                    object v;
                    string s = row.Value.TryGetValue(c, out v) && v != null ? v.ToString() : "";
                    if (s.IndexOfAny(new[] { ',', '"', '\n', '\r' }) >= 0)
                        s = "\"" + s.Replace("\"", "\"\"") + "\"";
                    sb.Append(c > 1 ? "," : "").Append(s);
                }
                sb.Append("\r\n");
            }
            return sb.ToString();
        }
    }

    // A cell (row and column from 1), or the whole sheet (0, 0).
    public class Range
    {
        private readonly Worksheet sheet;
        private readonly int row, col;
        internal Range(Worksheet sheet, int row, int col) { this.sheet = sheet; this.row = row; this.col = col; Borders = new Borders(); }

        public Range this[object RowIndex, object ColumnIndex] { get { return new Range(sheet, Convert.ToInt32(RowIndex), Convert.ToInt32(ColumnIndex)); } }

        public object Value2
        {
            get
            {
                SortedDictionary<int, object> r;
                object v;
                return sheet.Values.TryGetValue(row, out r) && r.TryGetValue(col, out v) ? v : null;
            }
            set
            {
                SortedDictionary<int, object> r;
                if (!sheet.Values.TryGetValue(row, out r))
                    sheet.Values[row] = r = new SortedDictionary<int, object>();
                r[col] = value;
            }
        }

        /// <summary>
        /// Style is kept only on this Range object, which the indexer makes anew on each access, so
        /// it reaches no cell and no CSV.
        /// </summary>
        public object Style { get; set; }
        public Borders Borders { get; private set; }
        /// <summary>
        /// These give back this same range, where Excel gives a larger block of cells.
        /// </summary>
        public Range Columns { get { return this; } }
        public Range Rows { get { return this; } }
        public Range EntireColumn { get { return this; } }
        public Range EntireRow { get { return this; } }
        public Range CurrentRegion { get { return this; } }
        public object Select() { return true; }
        public object AutoFit() { return true; }
    }

    public class Borders
    {
        public object LineStyle { get; set; }
    }

    public class Styles
    {
        private readonly Dictionary<string, Style> styles = new Dictionary<string, Style>();

        // Like Excel's, the indexer throws for a style that is not there.
        public Style this[object Index] { get { return styles[(string)Index]; } }

        /// <summary>
        /// BasedOn is ignored and a name already present is replaced, where Excel raises an error.
        /// </summary>
        public Style Add(string Name, object BasedOn)
        {
            return styles[Name] = new Style(Name);
        }
    }

    public class Style
    {
        internal Style(string name) { Name = name; Font = new Font(); Interior = new Interior(); }
        public string Name { get; private set; }
        public Font Font { get; private set; }
        public Interior Interior { get; private set; }
        public object NumberFormat { get; set; }
    }

    public class Font
    {
        public object Name { get; set; }
        public object Size { get; set; }
        public object Color { get; set; }
    }

    public class Interior
    {
        public object Color { get; set; }
        public object Pattern { get; set; }
    }

    public class Shape
    {
        public float Rotation { get; set; }
        public FillFormat Fill { get; set; }
        public LineFormat Line { get; set; }
    }

    public class FillFormat
    {
        public Microsoft.Office.Core.MsoTriState Visible { get; set; }
        public float Transparency { get; set; }
    }

    public class LineFormat
    {
        public float Weight { get; set; }
        public Microsoft.Office.Core.MsoLineDashStyle DashStyle { get; set; }
        public float Transparency { get; set; }
        public Microsoft.Office.Core.MsoTriState Visible { get; set; }
        public ColorFormat ForeColor { get; set; }
        public ColorFormat BackColor { get; set; }
    }

    public class ColorFormat
    {
        public int RGB { get; set; }
    }
}

namespace Microsoft.Office.Core
{
    public enum MsoTriState { msoTrue = -1, msoFalse = 0 }
    public enum MsoLineDashStyle { msoLineSolid = 1 }
}
