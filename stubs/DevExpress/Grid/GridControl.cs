// Stand-in for DevExpress's DevExpress.XtraGrid (the grid control, summaries, detail levels).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    /// <summary>
    /// The grid: shows its MainView bound to DataSource/DataMember through the parent's BindingContext
    /// (so the form's CurrencyManager and the grid move together), with the detail views of LevelDefaults
    /// (one tab per relation, showing the children of the focused master row) and the navigator below.
    /// A plain Control, not a container, so the BindingContext is always the parent's.
    /// </summary>
    public class GridControl : Control, ISupportInitialize
    {
        public const int InvalidRowHandle = int.MinValue;
        public const int NewItemRowHandle = int.MinValue + 1;

        object dataSource;
        string dataMember = "";
        GridView mainView;
        BaseView focusView;
        int updating, initCount;
        string detailKey = "";
        readonly TabControl details = new TabControl { Dock = DockStyle.Bottom, Height = 150, Visible = false };
        readonly Splitter splitter = new Splitter { Dock = DockStyle.Bottom, Visible = false };

        public GridControl()
        {
            Size = new Size(400, 200);
            LevelDefaults = new GridLevelNodeCollection(this);
            EmbeddedNavigator = new ControlNavigator { Visible = false };
            EmbeddedNavigator.Execute = t => { GridView v = KeyboardFocusView as GridView; if (v != null) v.Navigate(t); };
            Controls.Add(splitter);
            Controls.Add(details);
            Controls.Add(EmbeddedNavigator);
            details.SelectedIndexChanged += delegate { ShowDetails(); };
            Styles.Changed += delegate { Invalidate(true); };
            AddDefaultStyles();
        }

        public object DataSource
        {
            get { return dataSource; }
            set { dataSource = value; Rebind(); }
        }

        public string DataMember
        {
            get { return dataMember; }
            set { dataMember = value ?? ""; Rebind(); }
        }

        public GridView MainView
        {
            get { return mainView; }
            set
            {
                if (mainView == value) return;
                if (mainView != null) Controls.Remove(mainView.Host);
                mainView = value;
                focusView = value;
                if (value != null)
                {
                    value.GridControl = this;
                    value.Host.Dock = DockStyle.Fill;
                    Controls.Add(value.Host);
                    value.Host.BringToFront();
                }
                Rebind();
            }
        }

        public ViewStyleCollection Styles { get; } = new ViewStyleCollection();
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public ViewRepositoryCollection ViewCollection { get; } = new ViewRepositoryCollection();
        public GridLevelNodeCollection LevelDefaults { get; }
        public ControlNavigator EmbeddedNavigator { get; }
        public bool UseEmbeddedNavigator { get { return EmbeddedNavigator.Visible; } set { EmbeddedNavigator.Visible = value; } }
        public bool Use3DBorder { get; set; }

        /// <summary>The view whose rows have the keyboard: the main view or the detail view last entered.</summary>
        public BaseView KeyboardFocusView { get { return focusView ?? mainView; } }
        public event ViewFocusEventHandler KeyboardFocusViewChanged;

        internal void SetFocusView(BaseView v)
        {
            BaseView prev = KeyboardFocusView;
            if (v == prev) return;
            focusView = v;
            KeyboardFocusViewChanged?.Invoke(this, new ViewFocusEventArgs(v, prev));
        }

        public void BeginUpdate() { updating++; if (mainView != null) mainView.BeginUpdate(); }

        public void EndUpdate()
        {
            if (updating == 0) return;
            updating--;
            if (mainView != null) mainView.EndUpdate();
        }

        public void BeginInit() { initCount++; }
        public void EndInit() { if (initCount > 0 && --initCount == 0) Rebind(); }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            if (mainView != null && mainView.Host.Grid.CanFocus) mainView.Host.Grid.Focus();
        }

        protected override void OnBindingContextChanged(EventArgs e) { base.OnBindingContextChanged(e); Rebind(); }
        protected override void OnParentChanged(EventArgs e) { base.OnParentChanged(e); Rebind(); }

        internal void Rebind()
        {
            if (mainView == null || initCount > 0) return;
            mainView.Bind(dataSource, dataMember);
            RefreshDetails();
        }

        /// <summary>Tabs for the detail levels whose relation the master list has; shown while master-detail mode is on.</summary>
        internal void RefreshDetails()
        {
            List<string> names = mainView == null || initCount > 0 ? new List<string>() : mainView.DetailRelations();
            bool on = names.Count > 0;
            string key = string.Join("\n", names.ToArray());
            if (key == detailKey) { ShowDetails(); return; }
            detailKey = key;
            details.SuspendLayout();
            foreach (TabPage p in details.TabPages) p.Controls.Clear();
            details.TabPages.Clear();
            foreach (string n in names)
            {
                TabPage p = new TabPage(n) { Tag = n };
                details.TabPages.Add(p);
            }
            details.ResumeLayout();
            details.Visible = splitter.Visible = on;
            if (!on && focusView != mainView && focusView != null) SetFocusView(mainView);
            ShowDetails();
        }

        /// <summary>Binds the selected tab's pattern view to the focused master row's children.</summary>
        internal void ShowDetails()
        {
            // The library opens a master row's details inside the grid, under that row once it is
            // expanded. Here only the focused master row's children show, in a tab page below the
            // main view, and they are re-bound each time the tab or binding changes.
            TabPage page = details.SelectedTab;
            if (page == null || mainView == null) return;
            GridView v = LevelDefaults[(string)page.Tag];
            if (v == null) return;
            v.GridControl = this;
            v.MasterView = mainView;
            if (v.Host.Parent != page) { v.Host.Dock = DockStyle.Fill; page.Controls.Add(v.Host); }
            string path = dataMember.Length > 0 ? dataMember + "." + page.Tag : (string)page.Tag;
            v.Bind(mainView.DetailAllowed ? dataSource : null, path);
        }

        void AddDefaultStyles()
        {
            Styles.AddReplace("HeaderPanel", new ViewStyle { BackColor = SystemColors.Control, ForeColor = SystemColors.ControlText });
            Styles.AddReplace("BandPanel", new ViewStyle { BackColor = SystemColors.Control, ForeColor = SystemColors.ControlText, HAlignment = HorzAlignment.Center });
            Styles.AddReplace("Row", new ViewStyle { BackColor = SystemColors.Window, ForeColor = SystemColors.WindowText });
            Styles.AddReplace("SelectedRow", new ViewStyle { BackColor = SystemColors.Highlight, ForeColor = SystemColors.HighlightText });
            Styles.AddReplace("FocusedCell", new ViewStyle { BackColor = SystemColors.Window, ForeColor = SystemColors.WindowText });
            Styles.AddReplace("GroupRow", new ViewStyle { BackColor = SystemColors.Control, ForeColor = SystemColors.ControlText });
            Styles.AddReplace("FooterPanel", new ViewStyle { BackColor = SystemColors.Control, ForeColor = SystemColors.ControlText });
            Styles.AddReplace("NewItemRow", new ViewStyle { BackColor = Color.FromArgb(245, 245, 235), ForeColor = SystemColors.WindowText });
        }
    }

    /// <summary>A total shown in the footer (a column's SummaryItem) or in group rows: Sum or Count, with a display format such as "合计={0:F03}".</summary>
    public class GridSummaryItem
    {
        internal GridColumn Column;
        public string FieldName { get; set; } = "";
        public SummaryItemType SummaryType { get; set; } = SummaryItemType.None;
        public string DisplayFormat { get; set; } = "";

        internal string Field { get { return FieldName.Length > 0 || Column == null ? FieldName : Column.FieldName; } }

        internal string Text(object value)
        {
            string f = string.IsNullOrEmpty(DisplayFormat) ? (SummaryType == SummaryItemType.Count ? "{0}" : "{0:0.##}") : DisplayFormat;
            try { return string.Format(f, value); } catch (FormatException) { return Convert.ToString(value); }
        }
    }

    public class GridGroupSummaryItem : GridSummaryItem
    {
        public GridGroupSummaryItem() { }
        public GridGroupSummaryItem(SummaryItemType type, string fieldName, GridColumn showInColumn, string displayFormat)
        {
            SummaryType = type; FieldName = fieldName ?? ""; Column = showInColumn; DisplayFormat = displayFormat ?? "";
        }
    }

    public class GridGroupSummaryItemCollection : CollectionBase
    {
        public GridSummaryItem this[int i] { get { return (GridSummaryItem)List[i]; } }
        public int Add(GridSummaryItem item) { return List.Add(item); }
        public void AddRange(GridSummaryItem[] items) { foreach (GridSummaryItem i in items) List.Add(i); }
    }

    /// <summary>Detail levels: relation name → the view that shows that relation's rows.</summary>
    public class GridLevelNodeCollection
    {
        readonly GridControl grid;
        readonly List<KeyValuePair<string, GridView>> levels = new List<KeyValuePair<string, GridView>>();
        internal GridLevelNodeCollection(GridControl grid) { this.grid = grid; }

        public int Count { get { return levels.Count; } }
        public GridView this[string relationName]
        {
            get { foreach (var l in levels) if (l.Key == relationName) return l.Value; return null; }
        }

        internal IEnumerable<string> Names { get { foreach (var l in levels) yield return l.Key; } }

        public void Add(string relationName, GridView view)
        {
            Remove(relationName);
            levels.Add(new KeyValuePair<string, GridView>(relationName, view));
            view.GridControl = grid;
            grid.RefreshDetails();
        }

        public bool Contains(string relationName) { return this[relationName] != null; }

        public void Remove(string relationName)
        {
            if (levels.RemoveAll(l => l.Key == relationName) > 0) grid.RefreshDetails();
        }
    }

    public class ViewRepositoryCollection : CollectionBase
    {
        public BaseView this[int i] { get { return (BaseView)List[i]; } }
        public void AddRange(BaseView[] views) { foreach (BaseView v in views) List.Add(v); }
    }

    public class ViewFocusEventArgs : EventArgs
    {
        public ViewFocusEventArgs(BaseView view, BaseView previousView) { View = view; PreviousView = previousView; }
        public BaseView View { get; }
        public BaseView PreviousView { get; }
    }

    public delegate void ViewFocusEventHandler(object sender, ViewFocusEventArgs e);
}
