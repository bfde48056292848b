// Stand-in for the Magic library's tab groups (TabbedGroups, TabGroupLeaf, the group sequence and
// TGCloseRequestEventArgs), under the namespace LANBERIO as the program's callers write it
// (015 Panel_Tab3AInfo). A Windows Forms control holding one or more leaves, each a LANBERIO.TabControl;
// pages can be split off into a new leaf beside or below the others, put back together, and a close
// request on a page is asked of the owner first. Written from the callers.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LANBERIO
{
    /// <summary>A leaf or a sequence in the tree of tab groups.</summary>
    public abstract class TabGroupBase
    {
        internal TabGroupSequence m_parent;
    }

    /// <summary>A group of tab pages: one LANBERIO.TabControl.</summary>
    public class TabGroupLeaf : TabGroupBase
    {
        internal readonly TabControl m_tabControl;

        internal TabGroupLeaf(TabControl tabControl)
        {
            m_tabControl = tabControl;
        }

        /// <summary>The leaf's LANBERIO.TabControl.</summary>
        public Control GroupControl
        {
            get { return m_tabControl; }
        }

        public TabPageCollection TabPages
        {
            get { return m_tabControl.TabPages; }
        }
    }

    /// <summary>Groups laid out one after another, side by side or (Vertical) one below the other.</summary>
    public class TabGroupSequence : TabGroupBase
    {
        internal readonly List<TabGroupBase> m_children = new List<TabGroupBase>();
        internal bool m_vertical;

        public TabGroupBase this[int index]
        {
            get { return m_children[index]; }
        }

        internal void Add(TabGroupBase group)
        {
            group.m_parent = this;
            m_children.Add(group);
        }
    }

    /// <summary>What the owner answers to a request to close a page.</summary>
    public class TGCloseRequestEventArgs : EventArgs
    {
        private bool m_cancel;
        private bool m_comeBack;
        internal readonly TabGroupLeaf m_leaf;
        internal readonly TabPage m_page;

        internal TGCloseRequestEventArgs(TabGroupLeaf leaf, TabPage page)
        {
            m_leaf = leaf;
            m_page = page;
        }

        /// <summary>True keeps the page: it is not closed.</summary>
        public bool Cancel
        {
            get { return m_cancel; }
            set { m_cancel = value; }
        }

        /// <summary>True sends the page back to the main leaf instead of closing it.</summary>
        public bool ComeBack
        {
            get { return m_comeBack; }
            set { m_comeBack = value; }
        }
    }

    public class TabbedGroups : Control, ISupportInitialize
    {
        public delegate void PageCloseRequestHandler(TabbedGroups tg, TGCloseRequestEventArgs e);

        /// <summary>Raised when the close box of a leaf is clicked, before anything is closed.</summary>
        public event PageCloseRequestHandler PageCloseRequest;

        /// <summary>Raised when another leaf becomes active, and after pages were moved between leaves.</summary>
        public event EventHandler ActiveLeafChanged;

        private const int BarWidth = 4;
        private readonly TabGroupSequence m_root = new TabGroupSequence();
        private TabGroupLeaf m_activeLeaf;
        private TabGroupLeaf m_mainLeaf;
        private TabGroupLeaf m_prominentLeaf;
        private bool m_atLeastOneLeaf;
        private ImageList m_imageList;
        private Color m_resizeBarColor = SystemColors.Control;

        public TabbedGroups()
        {
            BackColor = m_resizeBarColor;
        }

        public void BeginInit()
        {
            SuspendLayout();
        }

        public void EndInit()
        {
            ResumeLayout(true);
        }

        /// <summary>The outermost sequence of groups.</summary>
        public TabGroupSequence RootSequence
        {
            get { return m_root; }
        }

        /// <summary>True keeps one leaf even with no pages; setting it creates the leaf if there is none.</summary>
        public bool AtLeastOneLeaf
        {
            get { return m_atLeastOneLeaf; }
            set
            {
                m_atLeastOneLeaf = value;
                if (value && FirstLeaf() == null)
                    m_root.Add(NewLeaf());
                PerformLayout();
            }
        }

        /// <summary>The leaf the user works in: the one last clicked or entered.</summary>
        public TabGroupLeaf ActiveLeaf
        {
            get { return m_activeLeaf; }
            set
            {
                if (m_activeLeaf == value)
                    return;
                m_activeLeaf = value;
                OnActiveLeafChanged();
            }
        }

        /// <summary>The leaf pages come back to (TGCloseRequestEventArgs.ComeBack, TabPageReposition).</summary>
        public TabGroupLeaf MainLeaf
        {
            get { return m_mainLeaf; }
            set { m_mainLeaf = value; }
        }

        /// <summary>Kept for the caller; leaves are laid out in equal shares.</summary>
        public TabGroupLeaf ProminentLeaf
        {
            get { return m_prominentLeaf; }
            set { m_prominentLeaf = value; }
        }

        /// <summary>Images for the pages' ImageIndex.</summary>
        public ImageList ImageList
        {
            get { return m_imageList; }
            set
            {
                m_imageList = value;
                for (TabGroupLeaf leaf = FirstLeaf(); leaf != null; leaf = NextLeaf(leaf))
                    leaf.m_tabControl.ImageList = value;
            }
        }

        /// <summary>Colour of the bars between the groups.</summary>
        public Color ResizeBarColor
        {
            get { return m_resizeBarColor; }
            set
            {
                m_resizeBarColor = value;
                BackColor = value;
            }
        }

        /// <summary>The first leaf, top left first; null with none.</summary>
        public TabGroupLeaf FirstLeaf()
        {
            List<TabGroupLeaf> leaves = Leaves();
            return leaves.Count > 0 ? leaves[0] : null;
        }

        /// <summary>The leaf after the given one in the same order as FirstLeaf; null after the last.</summary>
        public TabGroupLeaf NextLeaf(TabGroupLeaf leaf)
        {
            List<TabGroupLeaf> leaves = Leaves();
            int index = leaves.IndexOf(leaf);
            return index >= 0 && index + 1 < leaves.Count ? leaves[index + 1] : null;
        }

        /// <summary>
        /// Takes the page out of its leaf into a new leaf: with horizontal true below the other groups
        /// (a horizontal bar between them), otherwise to their right. The emptied leaf goes away.
        /// </summary>
        public void TabPageSplit(TabPage page, bool horizontal)
        {
            TabGroupLeaf from = LeafOf(page);
            if (from == null)
                return;
            bool old = TabControl.m_bCanResponseTabIndexChanged;
            TabControl.m_bCanResponseTabIndexChanged = false;
            try
            {
                TabGroupLeaf leaf = NewLeaf();
                leaf.m_tabControl.TabPages.Add(page);
                if (m_root.m_children.Count > 1 && m_root.m_vertical != horizontal)
                {
                    // The groups so far become one group of the new direction.
                    TabGroupSequence inner = new TabGroupSequence();
                    inner.m_vertical = m_root.m_vertical;
                    foreach (TabGroupBase child in m_root.m_children)
                        inner.Add(child);
                    m_root.m_children.Clear();
                    m_root.Add(inner);
                }
                m_root.m_vertical = horizontal;
                m_root.Add(leaf);
                RemoveEmptyLeaves();
            }
            finally
            {
                TabControl.m_bCanResponseTabIndexChanged = old;
            }
            PerformLayout();
            OnActiveLeafChanged();
        }

        /// <summary>
        /// Puts every page back into the main leaf (the first leaf without one) and removes the other
        /// leaves. orderByIndex puts the pages in the order of their Index; keepSelection shows the page
        /// that the active leaf showed.
        /// </summary>
        public void TabPageReposition(bool orderByIndex, bool keepSelection)
        {
            TabGroupLeaf main = m_mainLeaf != null && LeafOf(m_mainLeaf) ? m_mainLeaf : FirstLeaf();
            if (main == null)
                return;
            TabPage shown = m_activeLeaf != null ? m_activeLeaf.m_tabControl.SelectedTab : null;
            bool old = TabControl.m_bCanResponseTabIndexChanged;
            TabControl.m_bCanResponseTabIndexChanged = false;
            try
            {
                List<TabPage> pages = new List<TabPage>();
                foreach (TabGroupLeaf leaf in Leaves())
                    foreach (TabPage page in leaf.TabPages)
                        pages.Add(page);
                if (orderByIndex)
                {
                    List<TabPage> byPosition = new List<TabPage>(pages);
                    pages.Sort(delegate (TabPage a, TabPage b)
                    {
                        int c = a.Index.CompareTo(b.Index);
                        return c != 0 ? c : byPosition.IndexOf(a).CompareTo(byPosition.IndexOf(b));
                    });
                }
                foreach (TabPage page in pages)
                    main.m_tabControl.TabPages.Remove(page);
                foreach (TabPage page in pages)
                    main.m_tabControl.TabPages.Add(page);
                if (keepSelection && shown != null)
                    main.m_tabControl.SelectedTab = shown;
                RemoveEmptyLeaves();
                m_root.m_children.Clear();
                m_root.m_vertical = false;
                m_root.Add(main);
                m_activeLeaf = main;
            }
            finally
            {
                TabControl.m_bCanResponseTabIndexChanged = old;
            }
            PerformLayout();
            OnActiveLeafChanged();
        }

        protected virtual void OnActiveLeafChanged()
        {
            if (ActiveLeafChanged != null)
                ActiveLeafChanged(this, EventArgs.Empty);
        }

        private TabGroupLeaf NewLeaf()
        {
            TabControl tabControl = new TabControl();
            tabControl.ImageList = m_imageList;
            TabGroupLeaf leaf = new TabGroupLeaf(tabControl);
            tabControl.Enter += delegate { ActiveLeaf = leaf; };
            tabControl.MouseDown += delegate { ActiveLeaf = leaf; };
            tabControl.SelectionChanged += delegate
            {
                if (TabControl.m_bCanResponseTabIndexChanged)
                    ActiveLeaf = leaf;
            };
            tabControl.ClosePressed += delegate (object sender, EventArgs e) { ClosePage(leaf, (TabPage)sender); };
            Controls.Add(tabControl);
            return leaf;
        }

        private void ClosePage(TabGroupLeaf leaf, TabPage page)
        {
            TGCloseRequestEventArgs e = new TGCloseRequestEventArgs(leaf, page);
            if (PageCloseRequest != null)
                PageCloseRequest(this, e);
            if (e.ComeBack)
            {
                TabGroupLeaf main = m_mainLeaf != null && LeafOf(m_mainLeaf) ? m_mainLeaf : FirstLeaf();
                if (main == leaf)
                    return;
                bool old = TabControl.m_bCanResponseTabIndexChanged;
                TabControl.m_bCanResponseTabIndexChanged = false;
                try
                {
                    main.m_tabControl.TabPages.Add(page);
                    RemoveEmptyLeaves();
                }
                finally
                {
                    TabControl.m_bCanResponseTabIndexChanged = old;
                }
                PerformLayout();
                OnActiveLeafChanged();
            }
            else if (!e.Cancel)
            {
                leaf.TabPages.Remove(page);
                RemoveEmptyLeaves();
                PerformLayout();
            }
        }

        private List<TabGroupLeaf> Leaves()
        {
            List<TabGroupLeaf> leaves = new List<TabGroupLeaf>();
            CollectLeaves(m_root, leaves);
            return leaves;
        }

        private static void CollectLeaves(TabGroupSequence sequence, List<TabGroupLeaf> leaves)
        {
            foreach (TabGroupBase child in sequence.m_children)
            {
                if (child is TabGroupLeaf)
                    leaves.Add((TabGroupLeaf)child);
                else
                    CollectLeaves((TabGroupSequence)child, leaves);
            }
        }

        private bool LeafOf(TabGroupLeaf leaf)
        {
            return Leaves().Contains(leaf);
        }

        private TabGroupLeaf LeafOf(TabPage page)
        {
            foreach (TabGroupLeaf leaf in Leaves())
                if (leaf.TabPages.Contains(page))
                    return leaf;
            return null;
        }

        // Leaves without pages go, and so do sequences left empty; one leaf stays with AtLeastOneLeaf.
        private void RemoveEmptyLeaves()
        {
            foreach (TabGroupLeaf leaf in Leaves())
            {
                if (leaf.TabPages.Count > 0)
                    continue;
                if (m_atLeastOneLeaf && Leaves().Count == 1)
                    break;
                TabGroupSequence parent = leaf.m_parent;
                parent.m_children.Remove(leaf);
                while (parent != m_root && parent.m_children.Count == 0)
                {
                    parent.m_parent.m_children.Remove(parent);
                    parent = parent.m_parent;
                }
                Controls.Remove(leaf.m_tabControl);
                leaf.m_tabControl.Dispose();
                if (m_activeLeaf == leaf)
                    m_activeLeaf = FirstLeaf();
                if (m_mainLeaf == leaf)
                    m_mainLeaf = FirstLeaf();
                if (m_prominentLeaf == leaf)
                    m_prominentLeaf = null;
            }
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            LayoutSequence(m_root, ClientRectangle);
        }

        // Shares the rectangle equally among the sequence's groups, with a bar between two groups.
        private static void LayoutSequence(TabGroupSequence sequence, Rectangle bounds)
        {
            int count = sequence.m_children.Count;
            if (count == 0)
                return;
            int total = (sequence.m_vertical ? bounds.Height : bounds.Width) - BarWidth * (count - 1);
            int pos = sequence.m_vertical ? bounds.Top : bounds.Left;
            for (int i = 0; i < count; i++)
            {
                int size = i == count - 1 ? (sequence.m_vertical ? bounds.Bottom : bounds.Right) - pos : Math.Max(0, total / count);
                Rectangle r = sequence.m_vertical
                    ? new Rectangle(bounds.Left, pos, bounds.Width, Math.Max(0, size))
                    : new Rectangle(pos, bounds.Top, Math.Max(0, size), bounds.Height);
                TabGroupBase child = sequence.m_children[i];
                if (child is TabGroupLeaf)
                    ((TabGroupLeaf)child).m_tabControl.Bounds = r;
                else
                    LayoutSequence((TabGroupSequence)child, r);
                pos += size + BarWidth;
            }
        }
    }
}
