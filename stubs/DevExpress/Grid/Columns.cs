// Stand-in for DevExpress's DevExpress.XtraGrid.Columns (grid columns, their options and collections).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid.Columns
{
    /// <summary>
    /// Column flags (XtraGrid 2/3). The designer also writes them as numbers (410 editable, 826 read-only
    /// amounts), which fixes ReadOnly=32, CanMoved=128, CanFocused=256, ShowInCustomizationForm=512.
    /// Only ReadOnly stops editing; CanSorted and CanGrouped open sorting and grouping to the user.
    /// </summary>
    [Flags]
    public enum ColumnOptions
    {
        FocusSelect = 1, CanSorted = 2, NonEditable = 4, CanGrouped = 8, CanFiltered = 16, ReadOnly = 32,
        ShowViewCaption = 64, CanMoved = 128, CanFocused = 256, ShowInCustomizationForm = 512,
        CanEdit = 1024, CanFocus = 2048, CanSelected = 4096, CanShowEditor = 8192, OptionsFilter = 16384,
        TabStop = 32768, TabStopBelowReadOnly = 65536, Visible = 131072
    }

    public enum FixedStyle { None, Left, Right }

    /// <summary>A filter on a column, in DataView expression syntax ("[表格编号] Is Null").</summary>
    public class ColumnFilterInfo
    {
        public ColumnFilterInfo() : this("", "", "") { }
        public ColumnFilterInfo(string filterString, string displayText, string value)
        {
            FilterString = filterString ?? ""; DisplayText = displayText;
        }
        public string FilterString { get; }
        public string DisplayText { get; }
    }

    public class OptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public bool ReadOnly { get; set; }
        public bool ShowInCustomizationForm { get; set; } = true;
        public bool TabStop { get; set; } = true;
    }

    public class OptionsColumnFilter
    {
        public bool AllowAutoFilter { get; set; } = true;
        public bool AllowFilter { get; set; } = true;
    }

    /// <summary>A column of a grid view: the field it shows, how (format, editor, style) and where (visible/group index, width, fixed side).</summary>
    public class GridColumn : Component
    {
        internal GridView View;
        internal int SortOrder;       // 0 none, 1 ascending, -1 descending
        internal int SortIndex;
        string fieldName = "", styleName = "", caption;
        int visibleIndex = -1, groupIndex = -1, width = 75;
        ColumnOptions options = ColumnOptions.CanSorted | ColumnOptions.CanGrouped | ColumnOptions.CanFiltered | ColumnOptions.CanMoved
            | ColumnOptions.CanFocused | ColumnOptions.ShowInCustomizationForm | ColumnOptions.CanEdit | ColumnOptions.CanFocus
            | ColumnOptions.CanSelected | ColumnOptions.CanShowEditor | ColumnOptions.TabStop;
        FixedStyle fixedStyle;
        RepositoryItem columnEdit;
        ColumnFilterInfo filterInfo = new ColumnFilterInfo();

        public GridColumn() { SummaryItem = new GridSummaryItem { Column = this }; }

        public string Name { get; set; } = "";
        public string Caption { get { return caption ?? fieldName; } set { caption = value; Changed(false); } }
        public string FieldName { get { return fieldName; } set { fieldName = value ?? ""; Changed(true); } }
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public ViewStyle Style { get; } = new ViewStyle();
        public GridSummaryItem SummaryItem { get; }
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
        public OptionsColumnFilter OptionsFilter { get; } = new OptionsColumnFilter();
        public int MinWidth { get; set; } = 20;

        public RepositoryItem ColumnEdit { get { return columnEdit; } set { columnEdit = value; Changed(false); } }
        public string StyleName { get { return styleName; } set { styleName = value ?? ""; Changed(false); } }
        /// <summary>The ReadOnly flag is OptionsColumn.ReadOnly; adding CanEdit opens the column (OptionsColumn.AllowEdit).</summary>
        public ColumnOptions Options
        {
            get { return OptionsColumn.ReadOnly ? options | ColumnOptions.ReadOnly : options & ~ColumnOptions.ReadOnly; }
            set
            {
                options = value;
                OptionsColumn.ReadOnly = (value & ColumnOptions.ReadOnly) != 0;
                if ((value & ColumnOptions.CanEdit) != 0) OptionsColumn.AllowEdit = true;
                Changed(false);
            }
        }
        public FixedStyle Fixed { get { return fixedStyle; } set { fixedStyle = value; Changed(true); } }
        public int Width { get { return width; } set { width = Math.Max(value, 1); Changed(true); } }
        public ColumnFilterInfo FilterInfo { get { return filterInfo; } set { filterInfo = value ?? new ColumnFilterInfo(); Changed(true); } }

        /// <summary>Position among the shown columns; -1 hides. Setting it moves the column there and renumbers the others.</summary>
        public int VisibleIndex
        {
            get { return visibleIndex; }
            set
            {
                if (View == null || View.Initializing) { visibleIndex = value; Changed(true); return; }
                View.Columns.Place(this, value, c => c.visibleIndex, (c, i) => c.visibleIndex = i);
                View.OnColumnsChanged(true);
            }
        }

        /// <summary>Position among the grouping columns; -1 ungroups.</summary>
        public int GroupIndex
        {
            get { return groupIndex; }
            set
            {
                if (View == null || View.Initializing) { groupIndex = value; Changed(true); return; }
                View.Columns.Place(this, value, c => c.groupIndex, (c, i) => c.groupIndex = i);
                View.OnColumnsChanged(true);
            }
        }

        public bool Visible { get { return visibleIndex >= 0; } set { if (value != Visible) VisibleIndex = value ? int.MaxValue : -1; } }

        /// <summary>Editing needs the view editable and the column allowed to edit and not read-only.</summary>
        internal bool CanEdit
        {
            get { return OptionsColumn.AllowEdit && !OptionsColumn.ReadOnly; }
        }

        internal void SetIndexRaw(int visible, int group) { visibleIndex = visible; groupIndex = group; }
        internal void SetWidthRaw(int w) { width = w; }

        void Changed(bool layout) { if (View != null) View.OnColumnsChanged(layout); }

        public override string ToString() { return Caption; }
    }

    public class GridColumnCollection : CollectionBase, IEnumerable<GridColumn>
    {
        internal readonly GridView View;
        internal GridColumnCollection(GridView view) { View = view; }

        public GridColumn this[int i] { get { return (GridColumn)List[i]; } }
        public GridColumn this[string fieldName]
        {
            get { foreach (GridColumn c in this) if (c.FieldName == fieldName) return c; return null; }
        }

        public int Add(GridColumn c) { return List.Add(c); }
        public void AddRange(GridColumn[] columns)
        {
            foreach (GridColumn c in columns) List.Add(c);
            Normalize();
        }
        public bool Contains(GridColumn c) { return List.Contains(c); }
        public void Remove(GridColumn c) { if (List.Contains(c)) List.Remove(c); }
        public GridColumn ColumnByName(string name) { foreach (GridColumn c in this) if (c.Name == name) return c; return null; }
        public GridColumn ColumnByFieldName(string name) { return this[name]; }

        protected override void OnInsertComplete(int index, object value)
        {
            ((GridColumn)value).View = View;
            View.OnColumnsChanged(true);
        }

        protected override void OnRemoveComplete(int index, object value)
        {
            GridColumn c = (GridColumn)value;
            c.View = null;
            View.OnColumnRemoved(c);
            Normalize();
        }

        protected override void OnClearComplete() { View.OnColumnsChanged(true); }

        IEnumerator<GridColumn> IEnumerable<GridColumn>.GetEnumerator() { foreach (GridColumn c in InnerList) yield return c; }

        /// <summary>Renumbers visible and group indexes 0..n-1 in their present order.</summary>
        internal void Normalize()
        {
            Renumber(c => c.VisibleIndex, (c, i) => c.SetIndexRaw(i, c.GroupIndex));
            Renumber(c => c.GroupIndex, (c, i) => c.SetIndexRaw(c.VisibleIndex, i));
        }

        void Renumber(Func<GridColumn, int> get, Action<GridColumn, int> set)
        {
            List<GridColumn> l = Ordered(get, null);
            for (int i = 0; i < l.Count; i++) set(l[i], i);
        }

        /// <summary>Columns with a non-negative index, by that index (ties in collection order).</summary>
        internal List<GridColumn> Ordered(Func<GridColumn, int> get, GridColumn except)
        {
            List<GridColumn> l = new List<GridColumn>();
            foreach (GridColumn c in this) if (c != except && get(c) >= 0) l.Add(c);
            List<GridColumn> all = new List<GridColumn>(this);
            l.Sort((a, b) => get(a) != get(b) ? get(a).CompareTo(get(b)) : all.IndexOf(a).CompareTo(all.IndexOf(b)));
            return l;
        }

        internal void Place(GridColumn col, int index, Func<GridColumn, int> get, Action<GridColumn, int> set)
        {
            List<GridColumn> l = Ordered(get, col);
            if (index >= 0) l.Insert(Math.Min(index, l.Count), col);
            else set(col, -1);
            for (int i = 0; i < l.Count; i++) set(l[i], i);
        }
    }

    public class GridColumnReadOnlyCollection : ReadOnlyCollectionBase
    {
        internal GridColumnReadOnlyCollection(IEnumerable<GridColumn> cols) { foreach (GridColumn c in cols) InnerList.Add(c); }
        public GridColumn this[int i] { get { return (GridColumn)InnerList[i]; } }
    }
}
