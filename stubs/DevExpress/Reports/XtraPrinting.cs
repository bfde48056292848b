// Stands in for DevExpress's DevExpress.XtraPrinting (document pages, page settings, printing through System.Drawing.Printing).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using DevExpress.XtraReports.Native;
using DevExpress.XtraReports.UI;

namespace DevExpress.XtraPrinting
{
    public enum PageInfo { Number, NumberOfTotal, DateTime }

    public delegate void GetPrintDialogHandler(object sender, GetPrintDialogEventArgs e);

    /// <summary>Lets the program show its own print dialog: OK = true means use dlg (which may be null) instead of the standard one.</summary>
    public class GetPrintDialogEventArgs : EventArgs
    {
        readonly PrintDocument printDocument;
        internal GetPrintDialogEventArgs(PrintDocument printDocument) { this.printDocument = printDocument; }

        public bool OK { get; set; }
        public CommonDialog dlg { get; set; }
        public PrintDocument PrintDocument { get { return printDocument; } }
    }

    public class PrintingSystem
    {
        /// <summary>Print the pages last to first.</summary>
        public static bool m_bReversePrint;

        readonly XtraReport report;
        readonly Document document;
        readonly XtraPageSettings pageSettings;

        internal PrintingSystem(XtraReport report)
        {
            this.report = report;
            document = new Document(report);
            pageSettings = new XtraPageSettings(report);
        }

        public event GetPrintDialogHandler GetPrintDialog;

        public Document Document { get { return document; } }
        public XtraPageSettings PageSettings { get { return pageSettings; } }

        /// <summary>A PrintDocument that prints the laid-out pages, honouring a page range and m_bReversePrint.</summary>
        internal PrintDocument CreatePrintDocument()
        {
            PrintDocument doc = new PrintDocument();
            doc.DocumentName = report.Name.Length > 0 ? report.Name : report.GetType().Name;
            doc.PrinterSettings.MinimumPage = 1;
            doc.PrinterSettings.MaximumPage = Math.Max(1, document.PageCount);
            doc.PrinterSettings.FromPage = 1;
            doc.PrinterSettings.ToPage = Math.Max(1, document.PageCount);
            List<int> order = new List<int>();
            int next = 0;
            doc.BeginPrint += delegate
            {
                PrinterSettings ps = doc.PrinterSettings;
                int from = 1, to = document.PageCount;
                if (ps.PrintRange == PrintRange.SomePages)
                {
                    from = Math.Max(1, ps.FromPage);
                    to = Math.Min(to, ps.ToPage);
                }
                order.Clear();
                for (int i = from; i <= to; i++)
                    order.Add(i - 1);
                if (m_bReversePrint)
                    order.Reverse();
                next = 0;
            };
            doc.QueryPageSettings += delegate(object sender, QueryPageSettingsEventArgs e) { ApplyTo(e.PageSettings); };
            doc.PrintPage += delegate(object sender, PrintPageEventArgs e)
            {
                if (next >= order.Count)
                {
                    e.Cancel = true;
                    return;
                }
                e.Graphics.PageUnit = GraphicsUnit.Display;
                PointF origin = new PointF(-e.PageSettings.HardMarginX, -e.PageSettings.HardMarginY);
                PageRenderer.Draw(e.Graphics, report, order[next], report.HundredthsInchPerUnit, 100f / 96f, 1f, origin);
                next++;
                e.HasMorePages = next < order.Count;
            };
            return doc;
        }

        void ApplyTo(PageSettings ps)
        {
            ps.Landscape = report.Landscape;
            ps.Margins = new Margins(pageSettings.LeftMargin, pageSettings.RightMargin, pageSettings.TopMargin, pageSettings.BottomMargin);
            foreach (PaperSize size in ps.PrinterSettings.PaperSizes)
            {
                if (size.Kind == report.PaperKind && report.PaperKind != PaperKind.Custom)
                {
                    ps.PaperSize = size;
                    return;
                }
            }
            float f = report.HundredthsInchPerUnit;
            ps.PaperSize = new PaperSize(report.PaperKind.ToString(), (int)Math.Round(report.PageWidth * f), (int)Math.Round(report.PageHeight * f));
        }

        /// <summary>Print from the preview: the program's dialog if GetPrintDialog supplies one, else the standard one.</summary>
        internal void PrintWithDialog(IWin32Window owner)
        {
            PrintDocument doc = CreatePrintDocument();
            GetPrintDialogEventArgs e = new GetPrintDialogEventArgs(doc);
            if (GetPrintDialog != null)
                GetPrintDialog(this, e);
            if (e.OK)
            {
                if (e.dlg != null && e.dlg.ShowDialog(owner) != DialogResult.OK)
                    return;
            }
            else
            {
                using (System.Windows.Forms.PrintDialog standard = new System.Windows.Forms.PrintDialog())
                {
                    standard.Document = doc;
                    standard.AllowSomePages = true;
                    if (standard.ShowDialog(owner) != DialogResult.OK)
                        return;
                }
            }
            doc.Print();
        }
    }

    /// <summary>The report's margins in hundredths of an inch (read through to XtraReport.Margins).</summary>
    public class XtraPageSettings
    {
        readonly XtraReport report;
        internal XtraPageSettings(XtraReport report) { this.report = report; }

        int ToHundredths(int value) { return (int)Math.Round(value * report.HundredthsInchPerUnit); }

        public int LeftMargin { get { return ToHundredths(report.Margins.Left); } }
        public int RightMargin { get { return ToHundredths(report.Margins.Right); } }
        public int TopMargin { get { return ToHundredths(report.Margins.Top); } }
        public int BottomMargin { get { return ToHundredths(report.Margins.Bottom); } }
    }

    public class Page
    {
        readonly List<XRBrick> bricks = new List<XRBrick>();
        /// <summary>The bricks of the bands and of the controls placed directly in them (children sit inside their brick).</summary>
        public IList<XRBrick> Bricks { get { return bricks; } }
    }

    public class PageList : IEnumerable
    {
        readonly List<Page> pages = new List<Page>();
        public int Count { get { return pages.Count; } }
        public Page this[int index] { get { return pages[index]; } }
        internal void Add(Page page) { pages.Add(page); }
        internal void Clear() { pages.Clear(); }
        public IEnumerator GetEnumerator() { return pages.GetEnumerator(); }
    }

    /// <summary>The report laid out on pages: page header, as many detail rows as fit, page footer at the bottom.</summary>
    public class Document
    {
        readonly XtraReport report;
        readonly PageList pages = new PageList();
        internal Document(XtraReport report) { this.report = report; }

        public int PageCount { get { return pages.Count; } }
        public PageList Pages { get { return pages; } }

        internal SizeF PageSize
        {
            get
            {
                return report.Landscape ? new SizeF(report.PageHeight, report.PageWidth) : new SizeF(report.PageWidth, report.PageHeight);
            }
        }

        internal void Build()
        {
            pages.Clear();
            PageHeaderBand header = report.Bands.Find<PageHeaderBand>();
            DetailBand detail = report.Bands.Find<DetailBand>();
            PageFooterBand footer = report.Bands.Find<PageFooterBand>();
            SizeF size = PageSize;
            Margins m = report.Margins;
            float width = size.Width - m.Left - m.Right;
            float bottom = size.Height - m.Bottom;
            float hh = header != null ? header.Height : 0;
            float fh = footer != null ? footer.Height : 0;
            float dh = detail != null ? detail.Height : 0;
            // No data source: the detail band once; a list: once per item.
            IList rows = report.GetDataRows();
            int count = detail == null ? 0 : rows == null ? 1 : rows.Count;
            int perPage = dh > 0 ? Math.Max(1, (int)Math.Floor((bottom - m.Top - hh - fh) / dh + 0.001f)) : Math.Max(1, count);
            int pageCount = Math.Max(1, (count + perPage - 1) / perPage);
            for (int p = 0, n = 0; p < pageCount; p++)
            {
                Page page = new Page();
                float y = m.Top;
                if (header != null)
                {
                    AddBand(page, header, m.Left, y, width, null);
                    y += hh;
                }
                for (int i = 0; i < perPage && n < count; i++, n++)
                {
                    AddBand(page, detail, m.Left, y, width, rows == null ? null : rows[n]);
                    y += dh;
                }
                if (footer != null)
                    AddBand(page, footer, m.Left, bottom - fh, width, null);
                pages.Add(page);
            }
        }

        static void AddBand(Page page, Band band, float x, float y, float width, object row)
        {
            page.Bricks.Add(new XRBrick(band, new RectangleF(x, y, width, band.Height), null));
            foreach (XRComponent c in band.XRComponents)
                if (c is XRControl)
                    page.Bricks.Add(MakeBrick((XRControl)c, x, y, row));
        }

        static XRBrick MakeBrick(XRControl control, float x, float y, object row)
        {
            RectangleF bounds = control.Bounds;
            bounds.Offset(x, y);
            XRLabel label = control as XRLabel;
            XRBrick brick = new XRBrick(control, bounds, label != null ? label.GetText(row) : null);
            foreach (XRComponent c in control.XRComponents)
                if (c is XRControl)
                    brick.Children.Add(MakeBrick((XRControl)c, bounds.X, bounds.Y, row));
            return brick;
        }
    }

    /// <summary>
    /// Draws one page. scale = device units per report unit, pixel = device units per 1/96 inch
    /// (pen widths), fontZoom = font size factor (1 when the device unit already follows points).
    /// </summary>
    internal sealed class PageRenderer
    {
        readonly Graphics g;
        readonly float scale, pixel, fontZoom;
        readonly PointF origin;
        readonly int pageIndex, pageCount;
        readonly Dictionary<Font, Font> fonts = new Dictionary<Font, Font>();

        PageRenderer(Graphics g, float scale, float pixel, float fontZoom, PointF origin, int pageIndex, int pageCount)
        {
            this.g = g;
            this.scale = scale;
            this.pixel = pixel;
            this.fontZoom = fontZoom;
            this.origin = origin;
            this.pageIndex = pageIndex;
            this.pageCount = pageCount;
        }

        internal static void Draw(Graphics g, XtraReport report, int pageIndex, float scale, float pixel, float fontZoom, PointF origin)
        {
            Document doc = report.PrintingSystem.Document;
            PageRenderer r = new PageRenderer(g, scale, pixel, fontZoom, origin, pageIndex, doc.PageCount);
            SizeF size = doc.PageSize;
            if (!report.BackColor.IsEmpty)
                using (SolidBrush b = new SolidBrush(report.BackColor))
                    g.FillRectangle(b, r.Map(new RectangleF(PointF.Empty, size)));
            try
            {
                // Backgrounds first, so no fill covers a neighbour's border or line.
                foreach (XRBrick brick in doc.Pages[pageIndex].Bricks)
                    r.FillBrick(brick);
                foreach (XRBrick brick in doc.Pages[pageIndex].Bricks)
                    r.DrawBrick(brick);
            }
            finally
            {
                foreach (Font f in r.fonts.Values)
                    f.Dispose();
            }
        }

        RectangleF Map(RectangleF rc)
        {
            return new RectangleF(origin.X + rc.X * scale, origin.Y + rc.Y * scale, rc.Width * scale, rc.Height * scale);
        }

        void FillBrick(XRBrick brick)
        {
            Color back = brick.Control.BackColor;
            if (!back.IsEmpty && back.A > 0)
                using (SolidBrush b = new SolidBrush(back))
                    g.FillRectangle(b, Map(brick.Bounds));
            foreach (XRBrick child in brick.Children)
                FillBrick(child);
        }

        void DrawBrick(XRBrick brick)
        {
            XRControl c = brick.Control;
            RectangleF rc = Map(brick.Bounds);
            XRLine line = c as XRLine;
            if (line != null)
            {
                DrawLine(line, rc);
                return;
            }
            if (!(c is Band))
            {
                XRPageInfo info = c as XRPageInfo;
                DrawText(c, info != null ? info.GetText(pageIndex, pageCount) : brick.Text, rc);
                DrawBorders(c, rc);
            }
            foreach (XRBrick child in brick.Children)
                DrawBrick(child);
        }

        void DrawLine(XRLine line, RectangleF rc)
        {
            using (Pen pen = new Pen(line.ForeColor, Math.Max(1, line.LineWidth) * pixel))
            {
                float midX = rc.Left + rc.Width / 2, midY = rc.Top + rc.Height / 2;
                switch (line.Direction)
                {
                    case XRLineDirection.Vertical: g.DrawLine(pen, midX, rc.Top, midX, rc.Bottom); break;
                    case XRLineDirection.Slant: g.DrawLine(pen, rc.Left, rc.Bottom, rc.Right, rc.Top); break;
                    case XRLineDirection.BackSlant: g.DrawLine(pen, rc.Left, rc.Top, rc.Right, rc.Bottom); break;
                    default: g.DrawLine(pen, rc.Left, midY, rc.Right, midY); break;
                }
            }
        }

        void DrawBorders(XRControl c, RectangleF rc)
        {
            if (c.Borders == XRBorders.None)
                return;
            using (Pen pen = new Pen(c.ForeColor, Math.Max(1, c.BorderWidth) * pixel))
            {
                if ((c.Borders & XRBorders.Left) != 0) g.DrawLine(pen, rc.Left, rc.Top, rc.Left, rc.Bottom);
                if ((c.Borders & XRBorders.Top) != 0) g.DrawLine(pen, rc.Left, rc.Top, rc.Right, rc.Top);
                if ((c.Borders & XRBorders.Right) != 0) g.DrawLine(pen, rc.Right, rc.Top, rc.Right, rc.Bottom);
                if ((c.Borders & XRBorders.Bottom) != 0) g.DrawLine(pen, rc.Left, rc.Bottom, rc.Right, rc.Bottom);
            }
        }

        void DrawText(XRControl c, string text, RectangleF rc)
        {
            if (string.IsNullOrEmpty(text))
                return;
            Font font = c.Font;
            if (fontZoom != 1f)
            {
                Font zoomed;
                if (!fonts.TryGetValue(font, out zoomed))
                    fonts[font] = zoomed = new Font(font.FontFamily, font.SizeInPoints * fontZoom, font.Style, GraphicsUnit.Point);
                font = zoomed;
            }
            int a = (int)c.TextAlignment;
            using (StringFormat sf = new StringFormat())
            using (SolidBrush brush = new SolidBrush(c.ForeColor))
            {
                // ContentAlignment: bits 0-2 top row, 4-6 middle row, 8-10 bottom row; left/center/right within each.
                int col = (a & 0x111) != 0 ? 0 : (a & 0x222) != 0 ? 1 : 2;
                sf.Alignment = col == 0 ? StringAlignment.Near : col == 1 ? StringAlignment.Center : StringAlignment.Far;
                sf.LineAlignment = a < 0x10 ? StringAlignment.Near : a < 0x100 ? StringAlignment.Center : StringAlignment.Far;
                if (!c.WordWrap)
                    sf.FormatFlags |= StringFormatFlags.NoWrap;
                RectangleF inner = RectangleF.Inflate(rc, -2 * pixel, 0);
                g.DrawString(text, font, brush, inner, sf);
            }
        }
    }
}
