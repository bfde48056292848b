// Stand-in for Microsoft Word driven through COM (namespace Word, as 013 CExportWordDoc and
// frmWeaveDescDlg use it). There is no COM here: `new Word.ApplicationClass()` makes an object of this
// file that keeps the documents in memory. Only the members those callers use, written from them.
//
// File form. A document file is plain UTF-8 XML, read by Documents.AddOld (the template) and written
// by Document.SaveAs / Save:
//
//   <?xml version="1.0" encoding="utf-8"?>
//   <document xml:space="preserve">
//     <p>a paragraph</p>
//     <table>
//       <row><cell>概算总表（表一）</cell><cell></cell></row>
//       <row><cell>1</cell><cell>B-1</cell><cell>工程费</cell></row>
//     </table>
//     <p></p>
//   </document>
//
// The document is its paragraphs and tables in order. Rows may hold different numbers of cells; a
// table's cells are numbered from 1 across each row and then down the rows, as Cells.Item counts them.
// Templates (导出模板.doc and the like) are files of this form.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;

namespace Word
{
    public enum WdAlertLevel
    {
        wdAlertsNone = 0,
    }

    /// <summary>The Word program: its documents, the active one and the clipboard.</summary>
    public class Application
    {
        private readonly Documents m_documents;
        internal Document m_activeDocument;
        // Paragraphs and tables taken by Selection.Copy.
        internal List<object> m_clipboard;
        private WdAlertLevel m_displayAlerts;
        private bool m_visible = true;

        public Application()
        {
            m_documents = new Documents(this);
        }

        public Documents Documents
        {
            get { return m_documents; }
        }

        /// <summary>The active document, or null with none open.</summary>
        public Document ActiveDocument
        {
            get { return m_activeDocument; }
        }

        /// <summary>The selection in the active document, or null with none open.</summary>
        public Selection Selection
        {
            get { return m_activeDocument == null ? null : m_activeDocument.m_selection; }
        }

        public WdAlertLevel DisplayAlerts
        {
            get { return m_displayAlerts; }
            set { m_displayAlerts = value; }
        }

        public bool Visible
        {
            get { return m_visible; }
            set { m_visible = value; }
        }

        /// <summary>Closes every document, saving them first when saveChanges is true.</summary>
        public void Quit(ref object saveChanges, ref object originalFormat, ref object routeDocument)
        {
            foreach (Document document in new List<Document>(m_documents.m_list))
                document.Close(ref saveChanges, ref originalFormat, ref routeDocument);
            m_clipboard = null;
        }
    }

    public class ApplicationClass : Application
    {
    }

    public class Documents
    {
        private readonly Application m_app;
        internal readonly List<Document> m_list = new List<Document>();

        internal Documents(Application app)
        {
            m_app = app;
        }

        /// <summary>
        /// A new document holding what the template file (form at the top of this file) holds. It has
        /// no file name until SaveAs and becomes the active document.
        /// </summary>
        public Document AddOld(ref object template, ref object newTemplate)
        {
            Document document = new Document(m_app);
            document.Read((string)template);
            m_list.Add(document);
            m_app.m_activeDocument = document;
            return document;
        }
    }

    internal class Paragraph
    {
        internal string Text;

        internal Paragraph(string text)
        {
            Text = text;
        }
    }

    public class Document
    {
        internal readonly Application m_app;
        // Paragraph and Table objects in document order.
        internal readonly List<object> m_blocks = new List<object>();
        internal readonly Selection m_selection;
        private readonly Tables m_tables;
        private string m_fullName;

        internal Document(Application app)
        {
            m_app = app;
            m_selection = new Selection(this);
            m_tables = new Tables(this);
        }

        public Tables Tables
        {
            get { return m_tables; }
        }

        public void Activate()
        {
            m_app.m_activeDocument = this;
        }

        /// <summary>Selects the whole document.</summary>
        public void Select()
        {
            m_selection.SelectAll();
        }

        /// <summary>Writes the document to its file; a document never saved under a name throws.</summary>
        public void Save()
        {
            if (m_fullName == null)
                throw new InvalidOperationException("The document has no file name yet.");
            Write(m_fullName);
        }

        /// <summary>Writes the document to the given file, which becomes its file name.</summary>
        public void SaveAs(ref object fileName, ref object fileFormat, ref object lockComments, ref object password,
            ref object addToRecentFiles, ref object writePassword, ref object readOnlyRecommended,
            ref object embedTrueTypeFonts, ref object saveNativePictureFormat, ref object saveFormsData,
            ref object saveAsAOCELetter)
        {
            m_fullName = (string)fileName;
            Write(m_fullName);
        }

        /// <summary>Saves first when saveChanges is true, then closes the document.</summary>
        public void Close(ref object saveChanges, ref object originalFormat, ref object routeDocument)
        {
            if (saveChanges is bool && (bool)saveChanges)
                Save();
            List<Document> list = m_app.Documents.m_list;
            list.Remove(this);
            if (m_app.m_activeDocument == this)
                m_app.m_activeDocument = list.Count > 0 ? list[list.Count - 1] : null;
        }

        internal List<Table> TableList()
        {
            List<Table> tables = new List<Table>();
            foreach (object block in m_blocks)
                if (block is Table)
                    tables.Add((Table)block);
            return tables;
        }

        internal void Read(string fileName)
        {
            XmlDocument doc = new XmlDocument();
            doc.PreserveWhitespace = true;
            using (FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
                doc.Load(stream);
            XmlElement root = doc.DocumentElement;
            if (root == null || root.Name != "document")
                throw new FormatException("“" + fileName + "” is not a document file.");
            foreach (XmlNode node in root.ChildNodes)
            {
                XmlElement element = node as XmlElement;
                if (element == null)
                    continue;
                if (element.Name == "p")
                {
                    m_blocks.Add(new Paragraph(element.InnerText));
                }
                else if (element.Name == "table")
                {
                    Table table = new Table(this);
                    foreach (XmlNode rowNode in element.ChildNodes)
                    {
                        XmlElement rowElement = rowNode as XmlElement;
                        if (rowElement == null || rowElement.Name != "row")
                            continue;
                        List<Cell> row = new List<Cell>();
                        foreach (XmlNode cellNode in rowElement.ChildNodes)
                        {
                            XmlElement cellElement = cellNode as XmlElement;
                            if (cellElement != null && cellElement.Name == "cell")
                                row.Add(new Cell(cellElement.InnerText));
                        }
                        table.m_rows.Add(row);
                    }
                    m_blocks.Add(table);
                }
            }
        }

        private void Write(string fileName)
        {
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            settings.Encoding = new UTF8Encoding(false);
            using (FileStream stream = new FileStream(fileName, FileMode.Create, FileAccess.Write))
            using (XmlWriter w = XmlWriter.Create(stream, settings))
            {
                w.WriteStartElement("document");
                w.WriteAttributeString("xml", "space", null, "preserve");
                foreach (object block in m_blocks)
                {
                    Paragraph paragraph = block as Paragraph;
                    if (paragraph != null)
                    {
                        w.WriteElementString("p", paragraph.Text);
                        continue;
                    }
                    w.WriteStartElement("table");
                    foreach (List<Cell> row in ((Table)block).m_rows)
                    {
                        w.WriteStartElement("row");
                        foreach (Cell cell in row)
                            w.WriteElementString("cell", cell.m_text);
                        w.WriteEndElement();
                    }
                    w.WriteEndElement();
                }
                w.WriteEndElement();
            }
        }
    }

    /// <summary>The tables of a document, numbered from 1 in document order.</summary>
    public class Tables
    {
        private readonly Document m_document;

        internal Tables(Document document)
        {
            m_document = document;
        }

        public int Count
        {
            get { return m_document.TableList().Count; }
        }

        public Table Item(int index)
        {
            List<Table> tables = m_document.TableList();
            if (index < 1 || index > tables.Count)
                throw new ArgumentOutOfRangeException("index");
            return tables[index - 1];
        }
    }

    public class Table
    {
        internal readonly Document m_document;
        internal readonly List<List<Cell>> m_rows = new List<List<Cell>>();

        internal Table(Document document)
        {
            m_document = document;
        }

        public Range Range
        {
            get { return new Range(this, null); }
        }

        /// <summary>Selects the whole table.</summary>
        public void Select()
        {
            m_document.m_selection.SelectBlock(this);
        }

        internal Table Clone(Document document)
        {
            Table copy = new Table(document);
            foreach (List<Cell> row in m_rows)
            {
                List<Cell> cells = new List<Cell>();
                foreach (Cell cell in row)
                    cells.Add(new Cell(cell.m_text));
                copy.m_rows.Add(cells);
            }
            return copy;
        }
    }

    public class Cell
    {
        internal string m_text;

        internal Cell(string text)
        {
            m_text = text;
        }

        public Range Range
        {
            get { return new Range(null, this); }
        }
    }

    /// <summary>The cells of a table, numbered from 1 across each row and then down the rows.</summary>
    public class Cells
    {
        private readonly Table m_table;

        internal Cells(Table table)
        {
            m_table = table;
        }

        public Cell Item(int index)
        {
            int n = index;
            foreach (List<Cell> row in m_table.m_rows)
            {
                if (n <= row.Count)
                    return row[n - 1];
                n -= row.Count;
            }
            throw new ArgumentOutOfRangeException("index", "The table has no cell " + index + ".");
        }
    }

    /// <summary>A part of a document: a whole table or one cell.</summary>
    public class Range
    {
        private readonly Table m_table;
        private readonly Cell m_cell;

        internal Range(Table table, Cell cell)
        {
            m_table = table;
            m_cell = cell;
        }

        /// <summary>The cells of the table the range is.</summary>
        public Cells Cells
        {
            get
            {
                if (m_table == null)
                    throw new InvalidOperationException("The range is not a table.");
                return new Cells(m_table);
            }
        }

        /// <summary>The cell's text; setting replaces it.</summary>
        public string Text
        {
            get { return OwnCell().m_text; }
            set { OwnCell().m_text = value == null ? "" : value; }
        }

        /// <summary>Adds the text at the end of the cell's text.</summary>
        public void InsertAfter(string text)
        {
            OwnCell().m_text += text;
        }

        private Cell OwnCell()
        {
            if (m_cell == null)
                throw new InvalidOperationException("The range is not a cell.");
            return m_cell;
        }
    }

    /// <summary>
    /// The selection in a document: the whole document, one table, or a caret between two of the
    /// document's paragraphs and tables.
    /// </summary>
    public class Selection
    {
        private readonly Document m_document;
        private readonly Find m_find;
        private bool m_all;
        private object m_block;
        // Place of the caret: before m_blocks[m_caret].
        private int m_caret;
        // True when the text last written there ended with a line break: new text starts a paragraph.
        private bool m_afterBreak;

        internal Selection(Document document)
        {
            m_document = document;
            m_find = new Find(document);
        }

        public Find Find
        {
            get { return m_find; }
        }

        internal void SelectAll()
        {
            m_all = true;
            m_block = null;
            m_afterBreak = false;
        }

        internal void SelectBlock(object block)
        {
            m_all = false;
            m_block = block;
            m_caret = m_document.m_blocks.IndexOf(block);
            m_afterBreak = false;
        }

        private void Collapse(int caret)
        {
            caret = Math.Max(0, Math.Min(caret, m_document.m_blocks.Count));
            if (m_all || m_block != null || caret != m_caret)
                m_afterBreak = false;
            m_all = false;
            m_block = null;
            m_caret = caret;
        }

        /// <summary>Removes what is selected: the whole document's content or the selected table.</summary>
        public void Delete(ref object unit, ref object count)
        {
            if (m_all)
            {
                m_document.m_blocks.Clear();
                Collapse(0);
            }
            else if (m_block != null)
            {
                int index = m_document.m_blocks.IndexOf(m_block);
                m_document.m_blocks.Remove(m_block);
                Collapse(index);
            }
        }

        /// <summary>Takes the selected table (or the whole content) for Paste.</summary>
        public void Copy()
        {
            List<object> blocks = new List<object>();
            if (m_all)
                blocks.AddRange(m_document.m_blocks);
            else if (m_block != null)
                blocks.Add(m_block);
            else
                return;
            m_document.m_app.m_clipboard = blocks;
        }

        /// <summary>Puts a copy of what Copy took at the caret; the caret goes past it.</summary>
        public void Paste()
        {
            List<object> clipboard = m_document.m_app.m_clipboard;
            if (clipboard == null)
                return;
            int at = m_all ? 0 : m_caret;
            if (m_all)
                m_document.m_blocks.Clear();
            foreach (object block in clipboard)
            {
                Table table = block as Table;
                m_document.m_blocks.Insert(at++, table != null ? (object)table.Clone(m_document) : new Paragraph(((Paragraph)block).Text));
            }
            Collapse(at);
        }

        /// <summary>Moves the caret down by count paragraphs or tables, stopping at the end.</summary>
        public void MoveDown(ref object unit, ref object count, ref object extend)
        {
            int n = count == null ? 1 : Convert.ToInt32(count);
            int from = m_all ? m_document.m_blocks.Count : (m_block != null ? m_document.m_blocks.IndexOf(m_block) + 1 : m_caret);
            Collapse(from + n);
        }

        /// <summary>Moves the caret to the end: of the document for unit 6 (story), else of its place.</summary>
        public void EndKey(ref object unit, ref object extend)
        {
            if (unit != null && Convert.ToInt32(unit) == 6)
                Collapse(m_document.m_blocks.Count);
            else
                Collapse(m_all ? m_document.m_blocks.Count : (m_block != null ? m_document.m_blocks.IndexOf(m_block) + 1 : m_caret));
        }

        /// <summary>
        /// Writes text at the caret: into the paragraph before it (a new one when a table, nothing or a
        /// line break is before it); a line break ends the paragraph. The caret goes past the text.
        /// </summary>
        public void InsertAfter(string text)
        {
            if (m_all || m_block != null)
            {
                object story = 6, extend = null;
                EndKey(ref story, ref extend);
            }
            string[] lines = text.Replace("\r\n", "\r").Replace('\n', '\r').Split('\r');
            List<object> blocks = m_document.m_blocks;
            Paragraph current = !m_afterBreak && m_caret > 0 ? blocks[m_caret - 1] as Paragraph : null;
            for (int i = 0; i < lines.Length; i++)
            {
                if (i > 0)
                {
                    current = null;
                    if (i == lines.Length - 1 && lines[i].Length == 0)
                    {
                        m_afterBreak = true;
                        return;
                    }
                }
                if (current == null)
                {
                    current = new Paragraph("");
                    blocks.Insert(m_caret++, current);
                }
                current.Text += lines[i];
                m_afterBreak = false;
            }
        }

    }

    public class Find
    {
        private readonly Document m_document;

        internal Find(Document document)
        {
            m_document = document;
        }

        /// <summary>
        /// Looks for findText in the document's paragraphs and cells, matching case only when matchCase
        /// is true. replace: 0 only finds, 1 replaces the first place found, 2 every place. True when
        /// found.
        /// </summary>
        public bool ExecuteOld(ref object findText, ref object matchCase, ref object matchWholeWord,
            ref object matchWildcards, ref object matchSoundsLike, ref object matchAllWordForms,
            ref object forward, ref object wrap, ref object format, ref object replaceWith, ref object replace)
        {
            string what = findText == null ? "" : findText.ToString();
            if (what.Length == 0)
                return false;
            StringComparison comparison = IsTrue(matchCase) ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            int mode = replace == null || replace == System.Reflection.Missing.Value ? 0 : Convert.ToInt32(replace);
            string with = replaceWith == null || replaceWith == System.Reflection.Missing.Value ? "" : replaceWith.ToString();
            bool found = false;
            foreach (object block in m_document.m_blocks)
            {
                Paragraph paragraph = block as Paragraph;
                if (paragraph != null)
                {
                    paragraph.Text = ReplaceIn(paragraph.Text, what, with, mode, comparison, ref found);
                }
                else
                {
                    foreach (List<Cell> row in ((Table)block).m_rows)
                        foreach (Cell cell in row)
                            cell.m_text = ReplaceIn(cell.m_text, what, with, mode, comparison, ref found);
                }
                if (found && mode != 2)
                    break;
            }
            return found;
        }

        private static bool IsTrue(object value)
        {
            if (value == null || value == System.Reflection.Missing.Value)
                return false;
            return value is bool ? (bool)value : Convert.ToInt32(value) != 0;
        }

        private static string ReplaceIn(string text, string what, string with, int mode, StringComparison comparison, ref bool found)
        {
            StringBuilder result = new StringBuilder();
            int start = 0;
            while (true)
            {
                if (found && mode != 2)
                    break;
                int at = text.IndexOf(what, start, comparison);
                if (at < 0)
                    break;
                found = true;
                if (mode == 0)
                    return text;
                result.Append(text, start, at - start).Append(with);
                start = at + what.Length;
            }
            result.Append(text, start, text.Length - start);
            return result.ToString();
        }
    }
}
