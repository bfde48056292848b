// Stand-in for the tab page of the Magic library's tab controls, under the namespace LANBERIO as the
// program's callers write it (015 Panel_Tab3AInfo, Panel_Tab4MaterialInfo, ZennoTo/Tab3A*TabPage).
// A panel that a LANBERIO.TabControl shows while it is the selected page. Written from the callers.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace LANBERIO
{
    public class TabPage : Panel
    {
        /// <summary>The page properties whose changes PropertyChanged reports.</summary>
        public enum Property
        {
            Title,
            Icon,
            ImageIndex,
            Selected,
        }

        public delegate void PropChangeHandler(TabPage page, Property prop, object oldValue);

        /// <summary>Raised after a property changed; for Selected on both the page left and the page shown.</summary>
        public event PropChangeHandler PropertyChanged;

        private string m_title = "";
        private Icon m_icon;
        private int m_imageIndex = -1;
        private int m_index = -1;
        private bool m_selected;
        private Control m_startFocus;

        // The tab control the page is in, or null.
        internal TabControl m_owner;

        public TabPage()
        {
        }

        /// <summary>Text shown on the tab.</summary>
        public string Title
        {
            get { return m_title; }
            set
            {
                string old = m_title;
                m_title = value == null ? "" : value;
                if (old != m_title)
                    OnPropertyChanged(Property.Title, old);
            }
        }

        /// <summary>Image shown on the tab; it goes before ImageIndex.</summary>
        public Icon Icon
        {
            get { return m_icon; }
            set
            {
                Icon old = m_icon;
                m_icon = value;
                if (old != value)
                    OnPropertyChanged(Property.Icon, old);
            }
        }

        /// <summary>Index of the tab's image in the image list of the tab groups; -1 for none.</summary>
        public int ImageIndex
        {
            get { return m_imageIndex; }
            set
            {
                int old = m_imageIndex;
                m_imageIndex = value;
                if (old != value)
                    OnPropertyChanged(Property.ImageIndex, old);
            }
        }

        /// <summary>
        /// The page's place among its tab control's pages. TabControl.ResetTabPageIndex numbers the
        /// pages by position; TabbedGroups.TabPageReposition puts them back in this order.
        /// </summary>
        public int Index
        {
            get { return m_index; }
            set { m_index = value; }
        }

        /// <summary>Control that gets the focus when the page is shown.</summary>
        public Control StartFocus
        {
            get { return m_startFocus; }
            set { m_startFocus = value; }
        }

        /// <summary>
        /// True while the page is the one its tab control shows. Setting true shows it; a page not
        /// yet in a tab control is shown when it is added. Setting false on the shown page leaves it
        /// shown, since a tab control with pages always shows one.
        /// </summary>
        public bool Selected
        {
            get
            {
                if (m_owner != null)
                    return m_owner.SelectedTab == this;
                return m_selected;
            }
            set
            {
                m_selected = value;
                if (value && m_owner != null)
                    m_owner.SelectedTab = this;
            }
        }

        internal bool WantsSelection
        {
            get { return m_selected; }
        }

        internal void OnPropertyChanged(Property prop, object oldValue)
        {
            if (m_owner != null)
                m_owner.Invalidate();
            if (PropertyChanged != null)
                PropertyChanged(this, prop, oldValue);
        }
    }
}
