// Stand-in for Excel's object model (Microsoft.Office.Interop.Excel): workbooks of worksheets
// whose cells hold values in memory (numbers as double, dates as DateTime, text as string).
// Only the members that AutoStat calls are here; there is no renderer, so formatting members
// keep plain values or do nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlHAlign { xlHAlignGeneral = 1, xlHAlignLeft = -4131, xlHAlignCenter = -4108, xlHAlignRight = -4152 }

    public enum XlLineStyle { xlContinuous = 1, xlLineStyleNone = -4142 }

    public enum XlReferenceStyle { xlA1 = 1, xlR1C1 = -4150 }

    public enum XlSheetVisibility { xlSheetVisible = -1, xlSheetHidden = 0, xlSheetVeryHidden = 2 }

    public delegate void AppEvents_WorkbookOpenEventHandler(Workbook Wb);

    public delegate void AppEvents_WorkbookActivateEventHandler(Workbook Wb);

    public delegate void AppEvents_WorkbookDeactivateEventHandler(Workbook Wb);

    /// <summary>
    /// The application: its open workbooks, the active one, and the InputBox.
    /// </summary>
    public class _Application
    {
        private readonly Workbooks workbooks;

        public _Application()
        {
            workbooks = new Workbooks(this);
        }

        public Workbooks Workbooks { get { return workbooks; } }

        public Workbook ActiveWorkbook { get; internal set; }

        public Worksheet ActiveSheet { get { return ActiveWorkbook == null ? null : ActiveWorkbook.ActiveSheet; } }

        public Sheets Worksheets { get { return ActiveWorkbook == null ? null : ActiveWorkbook.Worksheets; } }

        public Sheets Sheets { get { return Worksheets; } }

        public bool ScreenUpdating { get; set; } = true;

        /// <summary>
        /// The handle of the main window, set by the window that shows this application.
        /// </summary>
        public int Hwnd { get; set; }

        /// <summary>
        /// Type 8 asks for a cell address in a small dialog and returns that range of the active
        /// sheet. Cancel, or an address that cannot be read, throws.
        /// </summary>
        public Range InputBox(string Prompt, object Title = null, object Default = null, object Left = null, object Top = null, object HelpFile = null, object HelpContextID = null, object Type = null)
        {
            string address = InputBoxDialog.Ask(Prompt, Title as string ?? "Input");
            if (address == null)
            {
                throw new InvalidOperationException("The input box was cancelled.");
            }
            return ActiveSheet.get_Range(address);
        }

        public event AppEvents_WorkbookOpenEventHandler WorkbookOpen;

        public event AppEvents_WorkbookActivateEventHandler WorkbookActivate;

        public event AppEvents_WorkbookDeactivateEventHandler WorkbookDeactivate;

        internal void OnWorkbookOpen(Workbook wb)
        {
            WorkbookOpen?.Invoke(wb);
        }

        internal void Activate(Workbook wb)
        {
            if (ActiveWorkbook == wb)
            {
                return;
            }
            if (ActiveWorkbook != null)
            {
                WorkbookDeactivate?.Invoke(ActiveWorkbook);
            }
            ActiveWorkbook = wb;
            if (wb != null)
            {
                WorkbookActivate?.Invoke(wb);
            }
        }

        internal void Close(Workbook wb)
        {
            if (ActiveWorkbook == wb)
            {
                WorkbookDeactivate?.Invoke(wb);
                ActiveWorkbook = null;
            }
            workbooks.Remove(wb);
            if (ActiveWorkbook == null && workbooks.Count > 0)
            {
                Activate(workbooks[workbooks.Count]);
            }
        }
    }

    public class Application : _Application
    {
    }

    public class Workbooks : IEnumerable
    {
        private readonly List<Workbook> items = new List<Workbook>();
        private readonly _Application application;

        internal Workbooks(_Application app)
        {
            application = app;
        }

        public int Count { get { return items.Count; } }

        /// <summary>
        /// A workbook by its 1-based position or by its name.
        /// </summary>
        public Workbook this[object index]
        {
            get
            {
                if (index is string name)
                {
                    return items.First(w => w.Name == name);
                }
                return items[Convert.ToInt32(index) - 1];
            }
        }

        /// <summary>
        /// Opens a CSV file as a workbook with one sheet named after the file: each field becomes
        /// a number, an ISO date (yyyy-MM-dd, optionally with HH:mm) as a DateTime, or text.
        /// </summary>
        public Workbook Open(string Filename)
        {
            string name = Path.GetFileNameWithoutExtension(Filename);
            Workbook wb = new Workbook(application, Path.GetFileName(Filename));
            Worksheet sheet = wb.Worksheets.Add();
            sheet.Name = name.Length > 31 ? name.Substring(0, 31) : name;
            string[] lines = File.ReadAllLines(Filename);
            for (int r = 0; r < lines.Length; r++)
            {
                string[] fields = lines[r].Split(',');
                for (int c = 0; c < fields.Length; c++)
                {
                    sheet.SetCell(r + 1, c + 1, ParseField(fields[c].Trim().Trim('"')));
                }
            }
            return Open(wb);
        }

        private Workbook Open(Workbook wb)
        {
            items.Add(wb);
            application.OnWorkbookOpen(wb);
            application.Activate(wb);
            return wb;
        }

        internal void Remove(Workbook wb)
        {
            items.Remove(wb);
        }

        private static object ParseField(string field)
        {
            if (field.Length == 0)
            {
                return null;
            }
            double number;
            if (double.TryParse(field, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
            {
                return number;
            }
            DateTime date;
            if (DateTime.TryParseExact(field, new[] { "yyyy-MM-dd", "yyyy-MM-dd HH:mm", "yyyy-MM-ddTHH:mm", "yyyy-MM-dd HH:mm:ss" }, CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
            {
                return date;
            }
            return field;
        }

        public IEnumerator GetEnumerator()
        {
            return items.ToList().GetEnumerator();
        }
    }

    public class Workbook
    {
        private readonly _Application application;

        internal Workbook(_Application app, string name)
        {
            application = app;
            Name = name;
            Worksheets = new Sheets(this);
            CustomDocumentProperties = new DocumentProperties();
        }

        public string Name { get; set; }

        public Sheets Worksheets { get; private set; }

        public Sheets Sheets { get { return Worksheets; } }

        public Worksheet ActiveSheet { get; internal set; }

        public DocumentProperties CustomDocumentProperties { get; private set; }

        public void Activate()
        {
            application.Activate(this);
        }

        public void Close(object SaveChanges = null)
        {
            application.Close(this);
        }
    }

    public class Sheets : IEnumerable
    {
        private readonly List<Worksheet> items = new List<Worksheet>();
        private readonly Workbook workbook;

        internal Sheets(Workbook wb)
        {
            workbook = wb;
        }

        public int Count { get { return items.Count; } }

        /// <summary>
        /// A worksheet by its 1-based position or by its name.
        /// </summary>
        public Worksheet this[object index]
        {
            get
            {
                if (index is string name)
                {
                    Worksheet ws = items.FirstOrDefault(w => string.Equals(w.Name, name, StringComparison.OrdinalIgnoreCase));
                    if (ws == null)
                    {
                        throw new ArgumentException("No worksheet named " + name);
                    }
                    return ws;
                }
                return items[Convert.ToInt32(index) - 1];
            }
        }

        /// <summary>
        /// Adds a sheet before the active one (or after the sheet named in After) and activates it.
        /// </summary>
        public Worksheet Add(object Before = null, object After = null, object Count = null, object Type = null)
        {
            int n = 1;
            while (items.Any(w => w.Name == "Sheet" + n))
            {
                n++;
            }
            Worksheet ws = new Worksheet(workbook, "Sheet" + n);
            int at = workbook.ActiveSheet == null ? items.Count : items.IndexOf(workbook.ActiveSheet);
            if (After is Worksheet after)
            {
                at = items.IndexOf(after) + 1;
            }
            else if (Before is Worksheet before)
            {
                at = items.IndexOf(before);
            }
            items.Insert(at, ws);
            workbook.ActiveSheet = ws;
            return ws;
        }

        public IEnumerator GetEnumerator()
        {
            return items.ToList().GetEnumerator();
        }
    }

    public class Worksheet
    {
        internal const int MaxRows = 1048576;
        internal const int MaxColumns = 16384;

        private readonly Dictionary<long, object> cells = new Dictionary<long, object>();
        private readonly Workbook workbook;

        internal Worksheet(Workbook wb, string name)
        {
            workbook = wb;
            Name = name;
            Visible = XlSheetVisibility.xlSheetVisible;
        }

        public string Name { get; set; }

        private XlSheetVisibility visible;

        /// <summary>
        /// Hiding the active sheet activates the next visible one (or else the one before it), as
        /// Excel does.
        /// </summary>
        public XlSheetVisibility Visible
        {
            get { return visible; }
            set
            {
                visible = value;
                if (value != XlSheetVisibility.xlSheetVisible && workbook.ActiveSheet == this)
                {
                    List<Worksheet> sheets = workbook.Worksheets.Cast<Worksheet>().ToList();
                    int at = sheets.IndexOf(this);
                    workbook.ActiveSheet = sheets.Skip(at + 1).Concat(sheets.Take(at).Reverse()).FirstOrDefault(w => w.Visible == XlSheetVisibility.xlSheetVisible) ?? this;
                }
            }
        }

        /// <summary>
        /// Every cell of the sheet: Cells[row, column], or Cells[n] counted along the rows.
        /// </summary>
        public Range Cells { get { return new Range(this, 1, 1, MaxRows, MaxColumns); } }

        /// <summary>
        /// The whole sheet; its string indexer takes an A1 address: Range["A1:B5"].
        /// </summary>
        public Range Range { get { return Cells; } }

        /// <summary>
        /// From A1 to the last row and column that hold a value (A1 alone on an empty sheet).
        /// </summary>
        public Range UsedRange
        {
            get
            {
                int lastRow = 1, lastCol = 1;
                foreach (long key in cells.Keys)
                {
                    lastRow = Math.Max(lastRow, (int)(key / (MaxColumns + 1)));
                    lastCol = Math.Max(lastCol, (int)(key % (MaxColumns + 1)));
                }
                return new Range(this, 1, 1, lastRow, lastCol);
            }
        }

        /// <summary>
        /// A range by an address ("A1", "$A$1:$C$9", "Sheet1!A1:B2") or by two corner cells.
        /// </summary>
        public Range get_Range(object Cell1, object Cell2 = null)
        {
            Range first = Cell1 as Range ?? ParseAddress(Cell1.ToString());
            Range second = Cell2 as Range ?? (Cell2 is string s ? ParseAddress(s) : null);
            if (second == null)
            {
                return first;
            }
            return new Range(first.Worksheet, Math.Min(first.Row, second.Row), Math.Min(first.Column, second.Column),
                Math.Max(first.LastRow, second.LastRow), Math.Max(first.LastColumn, second.LastColumn));
        }

        public void Activate()
        {
            workbook.ActiveSheet = this;
        }

        internal ChartObjects Charts { get; } = new ChartObjects();

        /// <summary>
        /// The sheet's embedded charts (a ChartObjects), or the Index-th one (from 1).
        /// </summary>
        public object ChartObjects(object Index = null)
        {
            return Index == null || Index == Type.Missing ? (object)Charts : Charts.Item(Index);
        }

        internal Range ParseAddress(string address)
        {
            Worksheet sheet = this;
            int bang = address.LastIndexOf('!');
            if (bang >= 0)
            {
                sheet = workbook.Worksheets[address.Substring(0, bang).Trim('\'')];
                address = address.Substring(bang + 1);
            }
            string[] parts = address.Replace("$", "").Trim().ToUpperInvariant().Split(':');
            int r1, c1, r2, c2;
            ParseCell(parts[0], out r1, out c1);
            if (parts.Length > 1)
            {
                ParseCell(parts[1], out r2, out c2);
            }
            else
            {
                r2 = r1;
                c2 = c1;
            }
            return new Range(sheet, Math.Min(r1, r2), Math.Min(c1, c2), Math.Max(r1, r2), Math.Max(c1, c2));
        }

        private static void ParseCell(string cell, out int row, out int column)
        {
            Match m = Regex.Match(cell, "^([A-Z]*)([0-9]*)$");
            if (!m.Success || (m.Groups[1].Length == 0 && m.Groups[2].Length == 0))
            {
                throw new ArgumentException("Not a cell address: " + cell);
            }
            column = 0;
            foreach (char ch in m.Groups[1].Value)
            {
                column = column * 26 + (ch - 'A' + 1);
            }
            row = m.Groups[2].Length == 0 ? 0 : int.Parse(m.Groups[2].Value, CultureInfo.InvariantCulture);
            // A whole column ("A:A") or a whole row ("3:3") leaves the other part open.
            if (row == 0)
            {
                row = -1;
            }
            if (column == 0)
            {
                column = -1;
            }
            if (row > MaxRows || column > MaxColumns)
            {
                throw new ArgumentException("Not a cell address: " + cell);
            }
        }

        internal static string ColumnLetters(int column)
        {
            string letters = "";
            while (column > 0)
            {
                int rem = (column - 1) % 26;
                letters = (char)('A' + rem) + letters;
                column = (column - 1) / 26;
            }
            return letters;
        }

        internal object GetCell(int row, int column)
        {
            object value;
            return cells.TryGetValue((long)row * (MaxColumns + 1) + column, out value) ? value : null;
        }

        internal void SetCell(int row, int column, object value)
        {
            long key = (long)row * (MaxColumns + 1) + column;
            if (value is CellValue cv)
            {
                value = cv.Inner;
            }
            if (value == null || (value is string s && s.Length == 0))
            {
                cells.Remove(key);
                return;
            }
            if (value is int || value is float || value is decimal || value is long || value is short)
            {
                value = Convert.ToDouble(value, CultureInfo.InvariantCulture);
            }
            cells[key] = value;
        }

        internal void ClearCells(int r1, int c1, int r2, int c2)
        {
            foreach (long key in cells.Keys.ToList())
            {
                int r = (int)(key / (MaxColumns + 1));
                int c = (int)(key % (MaxColumns + 1));
                if (r >= r1 && r <= r2 && c >= c1 && c <= c2)
                {
                    cells.Remove(key);
                }
            }
        }
    }

    /// <summary>
    /// A cell's value as Range.Value gives it: the number, DateTime or text inside, compared with
    /// numbers directly. GetType names the type of the value inside, as Excel's variant does.
    /// </summary>
    public class CellValue
    {
        internal CellValue(object inner)
        {
            Inner = inner;
        }

        internal object Inner { get; private set; }

        public new Type GetType()
        {
            return Inner.GetType();
        }

        public override string ToString()
        {
            return Convert.ToString(Inner, CultureInfo.CurrentCulture);
        }

        public override bool Equals(object obj)
        {
            return obj is CellValue other ? Equals(Inner, other.Inner) : Equals(Inner, obj);
        }

        public override int GetHashCode()
        {
            return Inner.GetHashCode();
        }

        public static bool operator ==(CellValue a, double b)
        {
            return !ReferenceEquals(a, null) && a.Inner is double d && d == b;
        }

        public static bool operator !=(CellValue a, double b)
        {
            return !(a == b);
        }

        public static implicit operator CellValue(string value) { return value == null ? null : new CellValue(value); }

        public static implicit operator CellValue(double value) { return new CellValue(value); }

    }

    public class Font
    {
        public bool Bold { get; set; }

    }

    public class Borders
    {
        public XlLineStyle LineStyle { get; set; } = XlLineStyle.xlLineStyleNone;

        public object Weight { get; set; }
    }

    /// <summary>
    /// A rectangle of cells on a worksheet, or a value on its way into a cell: the code writes
    /// Cells[r, c] = "text", which converts the text to a Range that the indexer then stores.
    /// </summary>
    public class Range
    {
        private enum Kind { Cells, Rows, Columns }

        private readonly Worksheet sheet;
        private readonly int row1, col1, row2, col2;
        private readonly Kind kind;
        private readonly object pending;

        internal Range(Worksheet ws, int r1, int c1, int r2, int c2) : this(ws, r1, c1, r2, c2, Kind.Cells)
        {
        }

        private Range(Worksheet ws, int r1, int c1, int r2, int c2, Kind k)
        {
            // An open row or column part (a whole column or row address) spans the sheet.
            sheet = ws;
            row1 = r1 < 0 ? 1 : r1;
            col1 = c1 < 0 ? 1 : c1;
            row2 = r2 < 0 ? Worksheet.MaxRows : r2;
            col2 = c2 < 0 ? Worksheet.MaxColumns : c2;
            kind = k;
        }

        private Range(object value)
        {
            pending = value;
        }

        public static implicit operator Range(string value) { return new Range(value); }

        public static implicit operator Range(double value) { return new Range(value); }

        public static implicit operator Range(int value) { return new Range((double)value); }

        public static implicit operator Range(DateTime value) { return new Range(value); }

        public Worksheet Worksheet { get { return sheet; } }

        public int Row { get { return row1; } }

        public int Column { get { return col1; } }

        internal int LastRow { get { return row2; } }

        internal int LastColumn { get { return col2; } }

        private int Width { get { return col2 - col1 + 1; } }

        private int Height { get { return row2 - row1 + 1; } }

        public int Count
        {
            get
            {
                switch (kind)
                {
                    case Kind.Rows: return Height;
                    case Kind.Columns: return Width;
                    default: return Height * Width;
                }
            }
        }

        public Range Cells { get { return new Range(sheet, row1, col1, row2, col2); } }

        public Range Rows { get { return new Range(sheet, row1, col1, row2, col2, Kind.Rows); } }

        public Range Columns { get { return new Range(sheet, row1, col1, row2, col2, Kind.Columns); } }

        public Range EntireColumn { get { return new Range(sheet, 1, col1, Worksheet.MaxRows, col2, Kind.Columns); } }

        /// <summary>
        /// The n-th row of Rows, column of Columns, or cell counted along the rows (n may run past
        /// the range: on a range w columns wide it is row (n-1)/w+1, column (n-1)%w+1).
        /// </summary>
        public Range this[int n]
        {
            get
            {
                switch (kind)
                {
                    case Kind.Rows: return new Range(sheet, row1 + n - 1, col1, row1 + n - 1, col2);
                    case Kind.Columns: return new Range(sheet, row1, col1 + n - 1, row2, col1 + n - 1);
                    default: return this[(n - 1) / Width + 1, (n - 1) % Width + 1];
                }
            }
            set { this[n].Store(value); }
        }

        /// <summary>
        /// The cell at row r and column c counted from this range's top-left cell (1-based; may
        /// run past the range).
        /// </summary>
        public Range this[int r, int c]
        {
            get { return new Range(sheet, row1 + r - 1, col1 + c - 1, row1 + r - 1, col1 + c - 1); }
            set { this[r, c].Store(value); }
        }

        /// <summary>
        /// An address relative to this range's top-left cell; on a whole sheet, as written.
        /// </summary>
        public Range this[string address]
        {
            get
            {
                Range r = sheet.ParseAddress(address);
                if (address.Contains("!") || (row1 == 1 && col1 == 1))
                {
                    return r;
                }
                return new Range(sheet, r.row1 + row1 - 1, r.col1 + col1 - 1, r.row2 + row1 - 1, r.col2 + col1 - 1);
            }
        }

        private void Store(Range value)
        {
            object v = value == null ? null : (value.sheet == null ? value.pending : value.Value2Raw());
            for (int r = row1; r <= row2; r++)
            {
                for (int c = col1; c <= col2; c++)
                {
                    sheet.SetCell(r, c, v);
                }
            }
        }

        private object Value2Raw()
        {
            return sheet.GetCell(row1, col1);
        }

        /// <summary>
        /// The top-left cell's value (DateTime for dates), or null when it is empty. Setting it
        /// fills every cell of the range.
        /// </summary>
        public CellValue Value
        {
            get
            {
                object v = Value2Raw();
                return v == null ? null : new CellValue(v);
            }
            set { Store(new Range(value == null ? null : value.Inner)); }
        }

        /// <summary>
        /// As Value, but a date comes back as its OLE automation number.
        /// </summary>
        public object Value2
        {
            get
            {
                object v = Value2Raw();
                return v is DateTime d ? d.ToOADate() : v;
            }
            set { Store(new Range(value is CellValue cv ? cv.Inner : value)); }
        }

        public Font Font { get; } = new Font();

        public Borders Borders { get; } = new Borders();

        public object HorizontalAlignment { get; set; }

        public object AutoFit()
        {
            return true;
        }

        public object Clear()
        {
            sheet.ClearCells(row1, col1, row2, col2);
            return true;
        }

        /// <summary>
        /// The address in A1 style, "$A$1" or "$A$1:$C$9" (without $ where not absolute).
        /// </summary>
        public string get_Address(object RowAbsolute = null, object ColumnAbsolute = null, XlReferenceStyle ReferenceStyle = XlReferenceStyle.xlA1, object External = null, object RelativeTo = null)
        {
            bool absRow = !(RowAbsolute is bool b1) || b1;
            bool absCol = !(ColumnAbsolute is bool b2) || b2;
            string first = Cell(row1, col1, absRow, absCol);
            return (row1 == row2 && col1 == col2) ? first : first + ":" + Cell(row2, col2, absRow, absCol);
        }

        private static string Cell(int r, int c, bool absRow, bool absCol)
        {
            return (absCol ? "$" : "") + Worksheet.ColumnLetters(c) + (absRow ? "$" : "") + r.ToString(CultureInfo.InvariantCulture);
        }
    }
}
