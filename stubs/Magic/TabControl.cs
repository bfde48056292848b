// Stand-in for the Magic library's tab control, under the namespace LANBERIO as the program's callers
// write it (015 Panel_Tab4MaterialInfo on its own; each leaf of LANBERIO.TabbedGroups holds one).
// A Windows Forms control: a strip of tabs on top, the selected page below; a click on a tab shows
// its page, a click on the close box (ShowClose) asks to close the shown page. Written from the callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace LANBERIO
{
    public class TabControl : Control
    {
        /// <summary>How the tabs are drawn. MultiDocument: a flat strip of tabs above the pages.</summary>
        public enum VisualAppearance
        {
            MultiDocument,
        }

        /// <summary>When the strip of tabs shows. ShowAlways: also with a single page.</summary>
        public enum HideTabsModes
        {
            ShowAlways,
        }

        /// <summary>
        /// False while tab groups move pages between their tab controls: the selection changes that
        /// such a move makes are not the user's, and the program's handlers skip them.
        /// </summary>
        public static bool m_bCanResponseTabIndexChanged = true;

        /// <summary>Raised before the shown page changes; SelectedIndex still gives the page being left.</summary>
        public event EventHandler SelectionChanging;

        /// <summary>Raised after the shown page changed.</summary>
        public event EventHandler SelectionChanged;

        // Raised when the close box is clicked, with the shown page as sender.
        internal event EventHandler ClosePressed;

        private const int TabGap = 2;
        private readonly TabPageCollection m_pages;
        private int m_selectedIndex = -1;
        private VisualAppearance m_appearance = VisualAppearance.MultiDocument;
        private HideTabsModes m_hideTabsMode = HideTabsModes.ShowAlways;
        private bool m_showArrows = true;
        private bool m_showClose = true;
        private int m_mouseLeaveTimeout = 200;
        private ImageList m_imageList;

        public TabControl()
        {
            m_pages = new TabPageCollection(this);
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.DoubleBuffer, true);
        }

        public VisualAppearance Appearance
        {
            get { return m_appearance; }
            set { m_appearance = value; Invalidate(); }
        }

        public HideTabsModes HideTabsMode
        {
            get { return m_hideTabsMode; }
            set { m_hideTabsMode = value; Invalidate(); }
        }

        /// <summary>Kept for the caller; the strip has no scroll arrows.</summary>
        public bool ShowArrows
        {
            get { return m_showArrows; }
            set { m_showArrows = value; }
        }

        /// <summary>Draws the close box at the right end of the strip.</summary>
        public bool ShowClose
        {
            get { return m_showClose; }
            set { m_showClose = value; Invalidate(); }
        }

        /// <summary>Kept for the caller; the strip does not react to the mouse leaving.</summary>
        public int MouseLeaveTimeout
        {
            get { return m_mouseLeaveTimeout; }
            set { m_mouseLeaveTimeout = value; }
        }

        // Images for TabPage.ImageIndex; the tab groups hand theirs on.
        internal ImageList ImageList
        {
            get { return m_imageList; }
            set { m_imageList = value; Invalidate(); }
        }

        public TabPageCollection TabPages
        {
            get { return m_pages; }
        }

        /// <summary>Position of the shown page, -1 with no pages. A value out of range is ignored.</summary>
        public int SelectedIndex
        {
            get { return m_selectedIndex; }
            set
            {
                if (value < 0 || value >= m_pages.Count || value == m_selectedIndex)
                    return;
                ChangeSelection(value);
            }
        }

        /// <summary>The shown page, or null. A page not among TabPages is ignored.</summary>
        public TabPage SelectedTab
        {
            get { return m_selectedIndex >= 0 && m_selectedIndex < m_pages.Count ? m_pages[m_selectedIndex] : null; }
            set
            {
                int index = m_pages.IndexOf(value);
                if (index >= 0)
                    SelectedIndex = index;
            }
        }

        /// <summary>Numbers the pages' Index by their position and shows the first page if none is shown.</summary>
        public void ResetTabPageIndex()
        {
            for (int i = 0; i < m_pages.Count; i++)
                m_pages[i].Index = i;
            if (m_selectedIndex < 0 && m_pages.Count > 0)
                ChangeSelection(0);
        }

        private void ChangeSelection(int newIndex)
        {
            if (SelectionChanging != null)
                SelectionChanging(this, EventArgs.Empty);
            TabPage oldPage = SelectedTab;
            m_selectedIndex = newIndex;
            TabPage newPage = SelectedTab;
            PerformLayout();
            Invalidate();
            if (oldPage != null)
                oldPage.OnPropertyChanged(TabPage.Property.Selected, true);
            if (newPage != null)
            {
                newPage.OnPropertyChanged(TabPage.Property.Selected, false);
                if (newPage.StartFocus != null && newPage.StartFocus.CanFocus)
                    newPage.StartFocus.Focus();
            }
            if (SelectionChanged != null)
                SelectionChanged(this, EventArgs.Empty);
        }

        // Called by the collection after a page came in.
        internal void PageAdded(TabPage page)
        {
            page.m_owner = this;
            bool wanted = page.WantsSelection;
            page.Selected = false;
            page.Visible = false;
            Controls.Add(page);
            if (m_selectedIndex < 0 || wanted)
                ChangeSelection(m_pages.IndexOf(page));
            else
            {
                PerformLayout();
                Invalidate();
            }
        }

        // Called by the collection after a page went out; index is where it was.
        internal void PageRemoved(TabPage page, int index)
        {
            page.m_owner = null;
            if (!page.IsDisposed)
                Controls.Remove(page);
            if (index == m_selectedIndex)
            {
                m_selectedIndex = -1;
                page.OnPropertyChanged(TabPage.Property.Selected, true);
                if (m_pages.Count > 0)
                    ChangeSelection(Math.Min(index, m_pages.Count - 1));
            }
            else if (index < m_selectedIndex)
            {
                m_selectedIndex--;
            }
            PerformLayout();
            Invalidate();
        }

        private int StripHeight
        {
            get { return Math.Max(Font.Height, 16) + 8; }
        }

        private Rectangle PageArea
        {
            get
            {
                Rectangle r = ClientRectangle;
                int h = StripHeight;
                return new Rectangle(r.X + 1, r.Y + h, Math.Max(0, r.Width - 2), Math.Max(0, r.Height - h - 1));
            }
        }

        private Rectangle CloseBox
        {
            get
            {
                int h = StripHeight;
                return new Rectangle(ClientRectangle.Right - h, 3, h - 6, h - 6);
            }
        }

        private Image TabImage(TabPage page)
        {
            if (page.Icon != null)
                return page.Icon.ToBitmap();
            if (m_imageList != null && page.ImageIndex >= 0 && page.ImageIndex < m_imageList.Images.Count)
                return m_imageList.Images[page.ImageIndex];
            return null;
        }

        // The tabs' rectangles on the strip, in page order.
        private List<Rectangle> TabRects(Graphics g)
        {
            List<Rectangle> rects = new List<Rectangle>();
            int x = 2;
            int h = StripHeight;
            foreach (TabPage page in m_pages)
            {
                int w = (int)Math.Ceiling(g.MeasureString(page.Title, Font).Width) + 12;
                if (TabImage(page) != null)
                    w += 18;
                rects.Add(new Rectangle(x, 2, w, h - 2));
                x += w + TabGap;
            }
            return rects;
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            Rectangle area = PageArea;
            for (int i = 0; i < m_pages.Count; i++)
            {
                TabPage page = m_pages[i];
                page.Bounds = area;
                page.Visible = i == m_selectedIndex;
            }
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            PerformLayout();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            int h = StripHeight;
            g.Clear(SystemColors.Control);
            List<Rectangle> rects = TabRects(g);
            for (int i = 0; i < m_pages.Count; i++)
            {
                TabPage page = m_pages[i];
                Rectangle r = rects[i];
                bool selected = i == m_selectedIndex;
                using (Brush back = new SolidBrush(selected ? SystemColors.Window : SystemColors.ControlLight))
                    g.FillRectangle(back, r);
                g.DrawRectangle(SystemPens.ControlDark, r.X, r.Y, r.Width, r.Height);
                int textX = r.X + 6;
                Image image = TabImage(page);
                if (image != null)
                {
                    g.DrawImage(image, new Rectangle(r.X + 4, r.Y + (r.Height - 16) / 2, 16, 16));
                    textX += 18;
                }
                using (Brush fore = new SolidBrush(ForeColor))
                    g.DrawString(page.Title, Font, fore, textX, r.Y + (r.Height - Font.Height) / 2);
            }
            g.DrawLine(SystemPens.ControlDark, 0, h, Width, h);
            if (m_showClose && m_pages.Count > 0)
            {
                Rectangle c = CloseBox;
                g.DrawLine(SystemPens.ControlText, c.Left + 2, c.Top + 2, c.Right - 2, c.Bottom - 2);
                g.DrawLine(SystemPens.ControlText, c.Right - 2, c.Top + 2, c.Left + 2, c.Bottom - 2);
            }
            base.OnPaint(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left || e.Y > StripHeight)
                return;
            if (m_showClose && m_pages.Count > 0 && CloseBox.Contains(e.Location))
            {
                if (ClosePressed != null)
                    ClosePressed(SelectedTab, EventArgs.Empty);
                return;
            }
            using (Graphics g = CreateGraphics())
            {
                List<Rectangle> rects = TabRects(g);
                for (int i = 0; i < rects.Count; i++)
                {
                    if (rects[i].Contains(e.Location))
                    {
                        SelectedIndex = i;
                        break;
                    }
                }
            }
        }
    }

    /// <summary>The pages of a LANBERIO.TabControl, in tab order.</summary>
    public class TabPageCollection : IEnumerable
    {
        private readonly TabControl m_owner;
        private readonly List<TabPage> m_list = new List<TabPage>();

        internal TabPageCollection(TabControl owner)
        {
            m_owner = owner;
        }

        public int Count
        {
            get { return m_list.Count; }
        }

        public TabPage this[int index]
        {
            get { return m_list[index]; }
        }

        public TabPage Add(TabPage page)
        {
            if (page.m_owner != null)
                page.m_owner.TabPages.Remove(page);
            m_list.Add(page);
            page.Disposed += Page_Disposed;
            m_owner.PageAdded(page);
            return page;
        }

        public void AddRange(TabPage[] pages)
        {
            foreach (TabPage page in pages)
                Add(page);
        }

        public void Remove(TabPage page)
        {
            int index = m_list.IndexOf(page);
            if (index < 0)
                return;
            m_list.RemoveAt(index);
            page.Disposed -= Page_Disposed;
            m_owner.PageRemoved(page, index);
        }

        public bool Contains(TabPage page)
        {
            return m_list.Contains(page);
        }

        public int IndexOf(TabPage page)
        {
            return m_list.IndexOf(page);
        }

        public IEnumerator GetEnumerator()
        {
            return m_list.GetEnumerator();
        }

        // A page disposed while still in the collection leaves it.
        private void Page_Disposed(object sender, EventArgs e)
        {
            Remove((TabPage)sender);
        }
    }
}
