// Stand-in for Microsoft Excel driven through COM (namespace Excel, as 013 CExportExcelTable uses it).
// There is no COM here: `new Excel.ApplicationClass()` makes an object of this file that keeps the
// workbooks in memory. Only the members the export code calls, written from those callers.
//
// File form. A workbook file is plain UTF-8 XML, read by Workbooks.Open and written by Workbook.Save
// to the path it was opened from:
//
//   <?xml version="1.0" encoding="utf-8"?>
//   <workbook xml:space="preserve">
//     <sheet name="公共信息" visible="xlSheetHidden">
//       <cell ref="C5">="工程名称"</cell>
//       <cell ref="B14">1</cell>
//     </sheet>
//     <sheet name="表一">
//     </sheet>
//   </workbook>
//
// Sheets come in workbook order; Sheets[1] is the first. `visible` is a name of XlSheetVisibility
// (left out: xlSheetVisible). Each cell is one element with its A1 reference and, as text, exactly
// what was written to it through FormulaR1C1 or Value (a formula stays as written; nothing is
// calculated, and inserting rows does not rewrite row numbers inside formulas). A cell never written
// or written with "" has no element. Templates (导出模板.xls and the like) are files of this form.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;

namespace Excel
{
    public enum XlSheetVisibility
    {
        xlSheetHidden = 0,
        xlSheetVisible = -1,
        xlSheetVeryHidden = 2,
    }

    public enum XlCutCopyMode
    {
        xlCopy = 1,
        xlCut = 2,
    }

    /// <summary>The Excel program: the open workbooks, the active one, the selection and the clipboard.</summary>
    public class Application
    {
        private readonly Workbooks m_workbooks;
        internal Workbook m_activeWorkbook;
        // Cells taken by Range.Copy: content by (row, column) relative to the copied range's corner.
        internal Dictionary<long, string> m_clipboard;
        internal int m_clipboardRows;
        private XlCutCopyMode m_cutCopyMode;
        private bool m_visible = true;
        private bool m_displayAlerts = true;

        public Application()
        {
            m_workbooks = new Workbooks(this);
        }

        public Workbooks Workbooks
        {
            get { return m_workbooks; }
        }

        public Workbook ActiveWorkbook
        {
            get { return m_activeWorkbook; }
        }

        /// <summary>The active sheet of the active workbook (a Worksheet), or null.</summary>
        public object ActiveSheet
        {
            get { return m_activeWorkbook == null ? null : m_activeWorkbook.m_activeSheet; }
        }

        /// <summary>The selected range of the active sheet (a Range), or null.</summary>
        public object Selection
        {
            get
            {
                Worksheet sheet = (Worksheet)ActiveSheet;
                return sheet == null ? null : sheet.m_selection;
            }
        }

        /// <summary>The top left cell of the selection.</summary>
        public Range ActiveCell
        {
            get
            {
                Range selection = (Range)Selection;
                return selection == null ? null : new Range(selection.m_sheet, selection.m_row1, selection.m_col1, selection.m_row1, selection.m_col1);
            }
        }

        /// <summary>While set, the cells last copied wait to be inserted or pasted; 0 drops them.</summary>
        public XlCutCopyMode CutCopyMode
        {
            get { return m_clipboard == null ? 0 : m_cutCopyMode; }
            set
            {
                m_cutCopyMode = value;
                if (value == 0)
                    m_clipboard = null;
            }
        }

        public bool Visible
        {
            get { return m_visible; }
            set { m_visible = value; }
        }

        public bool DisplayAlerts
        {
            get { return m_displayAlerts; }
            set { m_displayAlerts = value; }
        }

        /// <summary>Closes every workbook without saving.</summary>
        public void Quit()
        {
            foreach (Workbook workbook in new List<Workbook>(m_workbooks.m_list))
                workbook.Close(false, null, null);
            m_clipboard = null;
        }
    }

    public class ApplicationClass : Application
    {
    }

    public class Workbooks
    {
        private readonly Application m_app;
        internal readonly List<Workbook> m_list = new List<Workbook>();

        internal Workbooks(Application app)
        {
            m_app = app;
        }

        /// <summary>Reads the workbook file (form at the top of this file) and makes it the active workbook.</summary>
        public Workbook Open(string fileName, object updateLinks, object readOnly, object format, object password,
            object writeResPassword, object ignoreReadOnlyRecommended, object origin, object delimiter,
            object editable, object notify, object converter, object addToMru)
        {
            Workbook workbook = Workbook.Read(m_app, fileName);
            m_list.Add(workbook);
            m_app.m_activeWorkbook = workbook;
            return workbook;
        }
    }

    public class Workbook
    {
        internal readonly Application m_app;
        internal readonly string m_fullName;
        internal readonly List<Worksheet> m_sheets = new List<Worksheet>();
        internal Worksheet m_activeSheet;
        private readonly Sheets m_sheetsCollection;

        internal Workbook(Application app, string fullName)
        {
            m_app = app;
            m_fullName = fullName;
            m_sheetsCollection = new Sheets(this);
        }

        public Sheets Sheets
        {
            get { return m_sheetsCollection; }
        }

        public void Activate()
        {
            m_app.m_activeWorkbook = this;
        }

        /// <summary>Writes the workbook to the file it was opened from.</summary>
        public void Save()
        {
            Write(m_fullName);
        }

        /// <summary>Saves first when saveChanges is true (to fileName when given), then closes the workbook.</summary>
        public void Close(object saveChanges, object fileName, object routeWorkbook)
        {
            if (saveChanges is bool && (bool)saveChanges)
                Write(fileName is string ? (string)fileName : m_fullName);
            m_app.Workbooks.m_list.Remove(this);
            if (m_app.m_activeWorkbook == this)
                m_app.m_activeWorkbook = m_app.Workbooks.m_list.Count > 0 ? m_app.Workbooks.m_list[m_app.Workbooks.m_list.Count - 1] : null;
        }

        internal static Workbook Read(Application app, string fullName)
        {
            XmlDocument doc = new XmlDocument();
            doc.PreserveWhitespace = true;
            using (FileStream stream = new FileStream(fullName, FileMode.Open, FileAccess.Read))
                doc.Load(stream);
            XmlElement root = doc.DocumentElement;
            if (root == null || root.Name != "workbook")
                throw new FormatException("“" + fullName + "” is not a workbook file.");
            Workbook workbook = new Workbook(app, fullName);
            foreach (XmlNode node in root.ChildNodes)
            {
                XmlElement sheetElement = node as XmlElement;
                if (sheetElement == null || sheetElement.Name != "sheet")
                    continue;
                Worksheet sheet = new Worksheet(workbook, sheetElement.GetAttribute("name"));
                string visible = sheetElement.GetAttribute("visible");
                if (visible.Length > 0)
                    sheet.Visible = (XlSheetVisibility)Enum.Parse(typeof(XlSheetVisibility), visible);
                foreach (XmlNode cellNode in sheetElement.ChildNodes)
                {
                    XmlElement cellElement = cellNode as XmlElement;
                    if (cellElement == null || cellElement.Name != "cell")
                        continue;
                    int row, col;
                    Range.ParseCell(cellElement.GetAttribute("ref"), out row, out col);
                    sheet.SetCell(row, col, cellElement.InnerText);
                }
                workbook.m_sheets.Add(sheet);
            }
            if (workbook.m_sheets.Count > 0)
                workbook.m_activeSheet = workbook.m_sheets[0];
            return workbook;
        }

        private void Write(string fileName)
        {
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            settings.Encoding = new UTF8Encoding(false);
            using (FileStream stream = new FileStream(fileName, FileMode.Create, FileAccess.Write))
            using (XmlWriter w = XmlWriter.Create(stream, settings))
            {
                w.WriteStartElement("workbook");
                w.WriteAttributeString("xml", "space", null, "preserve");
                foreach (Worksheet sheet in m_sheets)
                {
                    w.WriteStartElement("sheet");
                    w.WriteAttributeString("name", sheet.Name);
                    if (sheet.Visible != XlSheetVisibility.xlSheetVisible)
                        w.WriteAttributeString("visible", sheet.Visible.ToString());
                    List<long> keys = new List<long>(sheet.m_cells.Keys);
                    keys.Sort();
                    foreach (long key in keys)
                    {
                        w.WriteStartElement("cell");
                        w.WriteAttributeString("ref", Range.CellName(Worksheet.RowOf(key), Worksheet.ColOf(key)));
                        w.WriteString(sheet.m_cells[key]);
                        w.WriteEndElement();
                    }
                    w.WriteEndElement();
                }
                w.WriteEndElement();
            }
        }
    }

    /// <summary>The sheets of a workbook, by name or by number from 1.</summary>
    public class Sheets
    {
        private readonly Workbook m_workbook;

        internal Sheets(Workbook workbook)
        {
            m_workbook = workbook;
        }

        /// <summary>The Worksheet; an unknown name or number throws.</summary>
        public object this[object index]
        {
            get
            {
                if (index is string)
                {
                    foreach (Worksheet sheet in m_workbook.m_sheets)
                        if (string.Equals(sheet.Name, (string)index, StringComparison.OrdinalIgnoreCase))
                            return sheet;
                    throw new ArgumentException("No sheet named “" + index + "”.");
                }
                int number = Convert.ToInt32(index);
                if (number < 1 || number > m_workbook.m_sheets.Count)
                    throw new ArgumentOutOfRangeException("index");
                return m_workbook.m_sheets[number - 1];
            }
        }
    }

    public class Worksheet
    {
        internal const int MaxColumn = 256;
        internal readonly Workbook m_workbook;
        internal readonly string Name;
        // Cell contents by row * 1000 + column.
        internal readonly Dictionary<long, string> m_cells = new Dictionary<long, string>();
        internal Range m_selection;
        private XlSheetVisibility m_visible = XlSheetVisibility.xlSheetVisible;

        internal Worksheet(Workbook workbook, string name)
        {
            m_workbook = workbook;
            Name = name;
            m_selection = new Range(this, 1, 1, 1, 1);
        }

        public XlSheetVisibility Visible
        {
            get { return m_visible; }
            set { m_visible = value; }
        }

        /// <summary>Makes this the active sheet and its workbook the active workbook.</summary>
        public void Activate()
        {
            m_workbook.m_activeSheet = this;
            m_workbook.Activate();
        }

        /// <summary>
        /// The range named by an A1 reference: a cell ("C5"), cells ("A1:C3") or whole rows ("13:13").
        /// With a second reference, the range spanning both.
        /// </summary>
        public Range get_Range(object cell1, object cell2)
        {
            Range first = Range.Parse(this, cell1.ToString());
            if (cell2 == null || cell2 == System.Reflection.Missing.Value)
                return first;
            Range second = Range.Parse(this, cell2.ToString());
            return new Range(this, Math.Min(first.m_row1, second.m_row1), Math.Min(first.m_col1, second.m_col1),
                Math.Max(first.m_row2, second.m_row2), Math.Max(first.m_col2, second.m_col2));
        }

        internal static long Key(int row, int col)
        {
            return (long)row * 1000 + col;
        }

        internal static int RowOf(long key)
        {
            return (int)(key / 1000);
        }

        internal static int ColOf(long key)
        {
            return (int)(key % 1000);
        }

        internal string GetCell(int row, int col)
        {
            string text;
            return m_cells.TryGetValue(Key(row, col), out text) ? text : "";
        }

        internal void SetCell(int row, int col, string text)
        {
            if (string.IsNullOrEmpty(text))
                m_cells.Remove(Key(row, col));
            else
                m_cells[Key(row, col)] = text;
        }

        // Moves every cell from row `at` down by `count` rows.
        internal void ShiftRowsDown(int at, int count)
        {
            List<long> keys = new List<long>(m_cells.Keys);
            keys.Sort();
            keys.Reverse();
            foreach (long key in keys)
            {
                int row = RowOf(key);
                if (row < at)
                    continue;
                string text = m_cells[key];
                m_cells.Remove(key);
                m_cells[Key(row + count, ColOf(key))] = text;
            }
        }
    }

    /// <summary>A block of cells on one sheet, rows and columns counted from 1.</summary>
    public class Range
    {
        internal readonly Worksheet m_sheet;
        internal readonly int m_row1, m_col1, m_row2, m_col2;

        internal Range(Worksheet sheet, int row1, int col1, int row2, int col2)
        {
            m_sheet = sheet;
            m_row1 = row1;
            m_col1 = col1;
            m_row2 = row2;
            m_col2 = col2;
        }

        /// <summary>First row of the range.</summary>
        public int Row
        {
            get { return m_row1; }
        }

        /// <summary>The whole rows the range lies in.</summary>
        public Range EntireRow
        {
            get { return new Range(m_sheet, m_row1, 1, m_row2, Worksheet.MaxColumn); }
        }

        /// <summary>Content of the top left cell; setting writes every cell of the range ("" or null empties it).</summary>
        public object FormulaR1C1
        {
            get { return m_sheet.GetCell(m_row1, m_col1); }
            set { Write(value); }
        }

        /// <summary>Same store as FormulaR1C1: a cell keeps one content.</summary>
        public object Value
        {
            get { return m_sheet.GetCell(m_row1, m_col1); }
            set { Write(value); }
        }

        /// <summary>Makes the sheet active and the range its selection.</summary>
        public void Select()
        {
            m_sheet.Activate();
            m_sheet.m_selection = this;
        }

        /// <summary>Copies the cells: onto the destination range's corner when one is given, else for a later Insert.</summary>
        public void Copy(object destination)
        {
            Dictionary<long, string> cells = new Dictionary<long, string>();
            foreach (KeyValuePair<long, string> cell in m_sheet.m_cells)
            {
                int row = Worksheet.RowOf(cell.Key), col = Worksheet.ColOf(cell.Key);
                if (row >= m_row1 && row <= m_row2 && col >= m_col1 && col <= m_col2)
                    cells[Worksheet.Key(row - m_row1, col - m_col1)] = cell.Value;
            }
            Range target = destination as Range;
            if (target != null)
            {
                Paste(target.m_sheet, target.m_row1, target.m_col1, cells, m_row2 - m_row1 + 1, m_col2 - m_col1 + 1);
                return;
            }
            Application app = m_sheet.m_workbook.m_app;
            app.m_clipboard = cells;
            app.m_clipboardRows = m_row2 - m_row1 + 1;
            app.CutCopyMode = XlCutCopyMode.xlCopy;
        }

        /// <summary>
        /// Inserts rows above the range's first row, pushing the rows below down. With cells waiting
        /// from Copy (CutCopyMode set) as many rows as were copied come in holding those cells; otherwise
        /// as many empty rows as the range has.
        /// </summary>
        public void Insert(object shift)
        {
            Application app = m_sheet.m_workbook.m_app;
            if (app.CutCopyMode != 0)
            {
                m_sheet.ShiftRowsDown(m_row1, app.m_clipboardRows);
                Paste(m_sheet, m_row1, 1, app.m_clipboard, app.m_clipboardRows, Worksheet.MaxColumn);
            }
            else
            {
                m_sheet.ShiftRowsDown(m_row1, m_row2 - m_row1 + 1);
            }
        }

        private static void Paste(Worksheet sheet, int row, int col, Dictionary<long, string> cells, int rows, int cols)
        {
            for (int r = 0; r < rows; r++)
                for (int c = 0; c < cols && col + c <= Worksheet.MaxColumn; c++)
                    sheet.SetCell(row + r, col + c, "");
            foreach (KeyValuePair<long, string> cell in cells)
                sheet.SetCell(row + Worksheet.RowOf(cell.Key), col + Worksheet.ColOf(cell.Key), cell.Value);
        }

        private void Write(object value)
        {
            string text = value == null ? "" : value.ToString();
            for (int r = m_row1; r <= m_row2; r++)
                for (int c = m_col1; c <= m_col2; c++)
                    m_sheet.SetCell(r, c, text);
        }

        internal static Range Parse(Worksheet sheet, string reference)
        {
            string[] parts = reference.Replace("$", "").Split(':');
            if (parts.Length > 2)
                throw new ArgumentException("Bad reference “" + reference + "”.");
            int row1, col1, row2, col2;
            ParseRef(parts[0], out row1, out col1);
            ParseRef(parts.Length == 2 ? parts[1] : parts[0], out row2, out col2);
            if (col1 == 0 && col2 == 0)
            {
                col1 = 1;
                col2 = Worksheet.MaxColumn;
            }
            if (row1 == 0 || col1 == 0)
                throw new ArgumentException("Bad reference “" + reference + "”.");
            return new Range(sheet, Math.Min(row1, row2), Math.Min(col1, col2), Math.Max(row1, row2), Math.Max(col1, col2));
        }

        internal static void ParseCell(string reference, out int row, out int col)
        {
            ParseRef(reference.Replace("$", ""), out row, out col);
            if (row == 0 || col == 0)
                throw new FormatException("Bad cell reference “" + reference + "”.");
        }

        // "C5" gives row 5, column 3; "13" gives row 13, column 0 (a whole row).
        private static void ParseRef(string text, out int row, out int col)
        {
            text = text.Trim().ToUpperInvariant();
            int i = 0;
            col = 0;
            while (i < text.Length && text[i] >= 'A' && text[i] <= 'Z')
                col = col * 26 + (text[i++] - 'A' + 1);
            if (i == text.Length || !int.TryParse(text.Substring(i), out row) || row < 1 || col > Worksheet.MaxColumn)
                throw new ArgumentException("Bad reference “" + text + "”.");
        }

        internal static string CellName(int row, int col)
        {
            string letters = "";
            for (int c = col; c > 0; c = (c - 1) / 26)
                letters = (char)('A' + (c - 1) % 26) + letters;
            return letters + row;
        }
    }
}
