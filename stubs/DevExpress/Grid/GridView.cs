// Stand-in for DevExpress's DevExpress.XtraGrid.Views.Grid.GridView (rows, focus, selection, editing, summaries of a bound list).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Grid
{
    /// <summary>
    /// A table view of the list behind the grid's CurrencyManager. Row handles number the data rows in
    /// display order (after the view's filter, grouping and sort); group rows have handles -1, -2, ...;
    /// the new-item row, shown on top, is GridControl.NewItemRowHandle and holds the list's pending
    /// AddNew row (still Detached) while it is typed into. The focused data row and cm.Position follow
    /// each other. Values are written straight to the row, so only a new row is pending until the row
    /// is left or the CurrencyManager ends the edit.
    /// </summary>
    public class GridView : ColumnView
    {
        const int Invalid = GridControl.InvalidRowHandle, NewItem = GridControl.NewItemRowHandle;

        internal sealed class GroupRow
        {
            internal int Level, First, Count;
            internal object Key;
            internal string Path;
            internal GridColumn Column;
            internal bool Expanded;
        }

        GridControl grid;
        readonly GridColumnCollection columns;
        internal readonly ViewHost Host;
        internal GridView MasterView;

        CurrencyManager cm;
        IList list;
        BindingContext ownContext;
        object bindSource;
        string bindMember;
        readonly Dictionary<string, PropertyDescriptor> props = new Dictionary<string, PropertyDescriptor>();

        readonly List<int> data = new List<int>();           // handle -> list index
        readonly List<int> vis = new List<int>();            // shown row -> handle
        readonly List<GroupRow> groups = new List<GroupRow>();
        readonly Dictionary<object, int> handleOf = new Dictionary<object, int>();
        readonly HashSet<string> expanded = new HashSet<string>();
        bool expandAll, dirty = true;
        int lastCount = -1;
        DataRowView newRow;

        int focused = Invalid;
        object focusKey;
        GridColumn focusedColumn;
        readonly List<object> selected = new List<object>();
        object anchorKey;
        bool rowModified;
        internal bool KeepSelection;    // a Ctrl/Shift click: the focus moves, the selection stays
        int moving, syncing, updating, sorting, initCount;
        internal bool DetailAllowed;

        internal BaseEdit ActiveEditor;
        GridColumn editColumn;
        object editOriginal;
        RepositoryItemTextEdit defaultEdit;

        public GridView()
        {
            columns = CreateColumns();
            OptionsView.View = OptionsBehavior.View = OptionsSelection.View = OptionsDetail.View = this;
            Host = new ViewHost(this);
        }

        internal virtual GridColumnCollection CreateColumns() { return new GridColumnCollection(this); }

        #region options, events, properties

        public GridOptionsView OptionsView { get; } = new GridOptionsView();
        public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();
        public GridOptionsMenu OptionsMenu { get; } = new GridOptionsMenu();
        public GridOptionsCustomization OptionsCustomization { get; } = new GridOptionsCustomization();
        public GridOptionsNavigation OptionsNavigation { get; } = new GridOptionsNavigation();
        public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();
        public GridOptionsDetail OptionsDetail { get; } = new GridOptionsDetail();
        public GridOptionsHint OptionsHint { get; } = new GridOptionsHint();
        public GridGroupSummaryItemCollection GroupSummary { get; } = new GridGroupSummaryItemCollection();
        public override GridColumnCollection Columns { get { return columns; } }

        public string GroupPanelText { get; set; } = "";
        public int FixedLineWidth { get; set; } = 2;
        public int RowHeight { get; set; } = -1;
        public int IndicatorWidth { get; set; } = -1;
        /// <summary>
        /// DetailHeight, PreviewIndent and RowSeparatorHeight are only stored in this stub and
        /// change nothing drawn; the public view uses them to size detail views, indent preview
        /// text and space rows apart.
        /// </summary>
        public int DetailHeight { get; set; } = 350;
        public int FooterPanelHeight { get; set; } = -1;
        public int PreviewIndent { get; set; } = -1;
        public int RowSeparatorHeight { get; set; }

        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event FocusedColumnChangedEventHandler FocusedColumnChanged;
        public event CellValueChangedEventHandler CellValueChanged;
        public event CellValueChangedEventHandler CellValueChanging;
        public event RowCellCustomDrawEventHandler CustomDrawCell;
        public event InitNewRowEventHandler InitNewRow;
        public event ValidateRowEventHandler ValidateRow;
        public event RowAllowEventHandler BeforeLeaveRow;
        public event GridMenuEventHandler ShowGridMenu;
        public event MasterRowCanExpandEventHandler MasterRowExpanding;
        public event KeyEventHandler KeyDown;
        public event MouseEventHandler MouseDown;

        public override GridControl GridControl
        {
            get { return grid; }
            set { grid = value; }
        }

        /// <summary>The list shown (cm.List, a DataView for a table).</summary>
        public object DataSource { get { return cm == null ? null : cm.List; } }

        internal bool Initializing { get { return initCount > 0; } }
        internal bool ShowsNewItemRow { get { return OptionsView.ShowNewItemRow || newRow != null; } }
        internal Control Owner { get { return (Control)grid ?? Host; } }
        internal virtual bool HasBands { get { return false; } }
        internal virtual bool IndicatorShown { get { return OptionsView.ShowIndicator; } }
        internal virtual IEnumerable<KeyValuePair<string, List<GridColumn>>> BandSpans() { yield break; }

        #endregion

        #region binding and rows

        /// <summary>Binds to BindingContext[source, member] of the grid, or unbinds for a null source.</summary>
        internal void Bind(object source, string member)
        {
            bindSource = source; bindMember = member ?? "";
            if (Initializing) return;
            CurrencyManager n = null;
            if (source != null && grid != null)
            {
                BindingContext bc = grid.BindingContext ?? (ownContext ?? (ownContext = new BindingContext()));
                try { n = (CurrencyManager)bc[source, bindMember]; }
                catch (ArgumentException) { n = null; }
            }
            if (n == cm && (n == null || n.List == list)) { Refresh(); return; }
            HideEditor();
            if (cm != null) { cm.PositionChanged -= OnPositionChanged; cm.ListChanged -= OnListChanged; }
            cm = n;
            if (cm != null) { cm.PositionChanged += OnPositionChanged; cm.ListChanged += OnListChanged; }
            list = null; dirty = true; newRow = null; rowModified = false;
            selected.Clear();
            EnsureRows();
            Host.SyncLayout();
            if (focusedColumn == null || !columns.Contains(focusedColumn)) focusedColumn = FirstColumn();
            focusKey = null;
            SetFocusCore(data.Count > 0 ? 0 : ShowsNewItemRow ? NewItem : Invalid, KeyAt(0));
            Host.SyncRows();
        }

        void OnPositionChanged(object sender, EventArgs e)
        {
            if (syncing > 0 || moving > 0 || cm == null) return;
            dirty = true;
            EnsureRows();
            DataRowView cur = cm.Position >= 0 && cm.Position < cm.Count ? cm.Current as DataRowView : null;
            int h = cur != null && cur.IsNew ? NewItem : CmHandle();
            if (h != Invalid && h != focused) SetFocusCore(h, KeyAt(h));
        }

        void OnListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.PropertyDescriptorAdded || e.ListChangedType == ListChangedType.PropertyDescriptorDeleted
                || e.ListChangedType == ListChangedType.PropertyDescriptorChanged) props.Clear();
            if (e.ListChangedType != ListChangedType.ItemChanged || newRow != null || HasOrdering) dirty = true;
            if (syncing > 0 || updating > 0 || sorting > 0 || Initializing) { Host.InvalidateAll(); return; }
            Refresh();
        }

        /// <summary>Rebuilds the rows if the list changed, then moves the focus if its row went away.</summary>
        internal void Refresh()
        {
            EnsureRows();
            if (moving == 0 && updating == 0) ReconcileFocus();
            Host.SyncRows();
        }

        bool HasOrdering
        {
            get
            {
                foreach (GridColumn c in columns)
                    if (c.GroupIndex >= 0 || c.SortOrder != 0 || c.FilterInfo.FilterString.Length > 0) return true;
                return false;
            }
        }

        void EnsureRows()
        {
            IList l = cm == null ? null : cm.List;
            if (l != list) { list = l; dirty = true; props.Clear(); }
            if (!dirty && (list == null ? 0 : list.Count) == lastCount) return;
            dirty = false;
            Rebuild();
            int h;
            if (focused != NewItem && focusKey != null && handleOf.TryGetValue(focusKey, out h)) focused = h;
        }

        void Rebuild()
        {
            data.Clear(); vis.Clear(); groups.Clear(); handleOf.Clear(); newRow = null;
            lastCount = list == null ? 0 : list.Count;
            if (list == null) return;
            HashSet<DataRow> pass = FilteredRows();
            for (int i = 0; i < list.Count; i++)
            {
                DataRowView drv = list[i] as DataRowView;
                if (drv != null && drv.IsNew) { newRow = drv; continue; }
                if (pass != null && (drv == null || !pass.Contains(drv.Row))) continue;
                data.Add(i);
            }
            List<GridColumn> gcols = columns.Ordered(c => c.GroupIndex, null);
            List<GridColumn> keys = new List<GridColumn>(gcols);
            List<GridColumn> sorted = new List<GridColumn>();
            foreach (GridColumn c in columns) if (c.SortOrder != 0 && c.GroupIndex < 0) sorted.Add(c);
            sorted.Sort((a, b) => a.SortIndex.CompareTo(b.SortIndex));
            keys.AddRange(sorted);
            if (keys.Count > 0)
            {
                int[] idx = data.ToArray();
                Comparison<int> cmp = (a, b) =>
                {
                    foreach (GridColumn k in keys)
                    {
                        int r = CompareValues(ListValue(a, k), ListValue(b, k));
                        if (r != 0) return k.SortOrder < 0 ? -r : r;
                    }
                    return a.CompareTo(b);
                };
                Array.Sort(idx, cmp);
                data.Clear(); data.AddRange(idx);
            }
            for (int h = 0; h < data.Count; h++) handleOf[KeyOf(list[data[h]])] = h;
            if (gcols.Count == 0) for (int h = 0; h < data.Count; h++) vis.Add(h);
            else AddGroups(gcols, 0, 0, data.Count, "");
            expandAll = false;
            selected.RemoveAll(k => !handleOf.ContainsKey(k));
        }

        void AddGroups(List<GridColumn> gcols, int level, int from, int to, string path)
        {
            if (level == gcols.Count) { for (int h = from; h < to; h++) vis.Add(h); return; }
            GridColumn col = gcols[level];
            for (int s = from; s < to;)
            {
                object key = ListValue(data[s], col);
                int e = s + 1;
                while (e < to && CompareValues(ListValue(data[e], col), key) == 0) e++;
                string p = path + "\u0001" + Convert.ToString(key);
                if (expandAll) expanded.Add(p);
                GroupRow g = new GroupRow { Level = level, First = s, Count = e - s, Key = key, Path = p, Column = col, Expanded = expanded.Contains(p) };
                groups.Add(g);
                vis.Add(-groups.Count);
                if (g.Expanded) AddGroups(gcols, level + 1, s, e, p);
                s = e;
            }
        }

        HashSet<DataRow> FilteredRows()
        {
            List<string> parts = new List<string>();
            foreach (GridColumn c in columns) if (c.FilterInfo.FilterString.Length > 0) parts.Add("(" + c.FilterInfo.FilterString + ")");
            DataView dv = list as DataView;
            if (parts.Count == 0 || dv == null || dv.Table == null) return null;
            try { return new HashSet<DataRow>(dv.Table.Select(string.Join(" AND ", parts.ToArray()))); }
            catch (Exception) { return null; }
        }

        static object KeyOf(object item) { DataRowView d = item as DataRowView; return d != null ? d.Row : item; }

        internal static int CompareValues(object a, object b)
        {
            bool na = a == null || a is DBNull, nb = b == null || b is DBNull;
            if (na || nb) return na == nb ? 0 : na ? -1 : 1;
            if (Utils.FormatInfo.IsNumber(a) && Utils.FormatInfo.IsNumber(b)) return Convert.ToDecimal(a).CompareTo(Convert.ToDecimal(b));
            if (a is string || b is string) return string.Compare(a.ToString(), b.ToString(), StringComparison.CurrentCulture);
            IComparable ca = a as IComparable;
            if (ca != null && a.GetType() == b.GetType()) return ca.CompareTo(b);
            return string.Compare(a.ToString(), b.ToString(), StringComparison.CurrentCulture);
        }

        PropertyDescriptor Prop(string field)
        {
            PropertyDescriptor pd;
            if (cm == null || string.IsNullOrEmpty(field)) return null;
            if (!props.TryGetValue(field, out pd)) props[field] = pd = cm.GetItemProperties().Find(field, true);
            return pd;
        }

        object ListValue(int listIndex, GridColumn col)
        {
            PropertyDescriptor pd = Prop(col.FieldName);
            return pd == null ? null : pd.GetValue(list[listIndex]);
        }

        /// <summary>The list item of a data handle, or the pending new row for the new-item row.</summary>
        internal object ItemAt(int h)
        {
            EnsureRows();
            if (h >= 0 && h < data.Count) return list[data[h]];
            return h == NewItem ? newRow : null;
        }

        object KeyAt(int h) { object i = ItemAt(h); return i == null ? null : KeyOf(i); }

        int CmHandle()
        {
            int h;
            if (cm == null || cm.Position < 0 || list == null || cm.Position >= list.Count) return Invalid;
            return handleOf.TryGetValue(KeyOf(list[cm.Position]), out h) ? h : Invalid;
        }

        internal GroupRow GroupAt(int h) { int i = -1 - h; return h < 0 && i < groups.Count ? groups[i] : null; }

        /// <summary>Rows as shown: the new-item row first if shown, then group and data rows.</summary>
        internal int DisplayCount { get { EnsureRows(); return vis.Count + (ShowsNewItemRow ? 1 : 0); } }

        internal int HandleAt(int display)
        {
            EnsureRows();
            if (ShowsNewItemRow) { if (display == 0) return NewItem; display--; }
            return display >= 0 && display < vis.Count ? vis[display] : Invalid;
        }

        internal int DisplayIndex(int h)
        {
            EnsureRows();
            int off = ShowsNewItemRow ? 1 : 0;
            if (h == NewItem) return off == 1 ? 0 : -1;
            int i = vis.IndexOf(h);
            return i < 0 ? -1 : i + off;
        }

        internal void ToggleGroup(int h, bool? expand)
        {
            GroupRow g = GroupAt(h);
            if (g == null) return;
            bool on = expand ?? !g.Expanded;
            if (on) expanded.Add(g.Path); else expanded.Remove(g.Path);
            dirty = true;
            EnsureRows();
            int nh;
            focused = h;
            if (focusKey != null && handleOf.TryGetValue(focusKey, out nh) && DisplayIndex(nh) >= 0) focused = nh;
            Host.SyncRows();
        }

        #endregion

        #region focus

        public int FocusedRowHandle
        {
            get { EnsureRows(); return focused; }
            set { MoveFocus(value, null); }
        }

        public GridColumn FocusedColumn
        {
            get { return focusedColumn; }
            set { SetFocusedColumn(value); }
        }

        internal bool SetFocusedColumn(GridColumn col)
        {
            if (col == focusedColumn) return true;
            if (!PostEditor()) return false;
            GridColumn prev = focusedColumn;
            focusedColumn = col;
            Host.InvalidateAll();
            Host.EnsureVisible(focused, col);
            FocusedColumnChanged?.Invoke(this, new FocusedColumnChangedEventArgs(prev, col));
            return true;
        }

        GridColumn FirstColumn()
        {
            List<GridColumn> l = ShownColumns();
            return l.Count > 0 ? l[0] : null;
        }

        /// <summary>The columns shown, left to right: fixed left ones, the others, then fixed right ones.</summary>
        internal virtual List<GridColumn> ShownColumns()
        {
            List<GridColumn> l = columns.Ordered(c => c.VisibleIndex, null);
            l.RemoveAll(c => c.GroupIndex >= 0 && !OptionsView.ShowGroupedColumns);
            List<GridColumn> r = l.FindAll(c => c.Fixed == FixedStyle.Left);
            r.AddRange(l.FindAll(c => c.Fixed == FixedStyle.None));
            r.AddRange(l.FindAll(c => c.Fixed == FixedStyle.Right));
            return r;
        }

        int Normalize(int h)
        {
            if (h == NewItem) return ShowsNewItemRow ? h : (data.Count > 0 ? 0 : Invalid);
            if (h >= 0) return data.Count == 0 ? (ShowsNewItemRow ? NewItem : Invalid) : Math.Min(h, data.Count - 1);
            return GroupAt(h) != null ? h : Invalid;
        }

        /// <summary>Moves the focus as a click or the code does: the editor is posted and the row left (BeforeLeaveRow, ValidateRow, commit) first.</summary>
        internal bool MoveFocus(int h, GridColumn col)
        {
            EnsureRows();
            h = Normalize(h);
            object key = KeyAt(h);
            if (h == focused && Equals(key, focusKey)) { if (col != null) SetFocusedColumn(col); Host.EnsureVisible(h, focusedColumn); return true; }
            moving++;
            try { if (!LeaveRow()) return false; }
            finally { moving--; }
            EnsureRows();
            int nh;
            if (key != null && handleOf.TryGetValue(key, out nh)) h = nh;
            else if (key == null && h != NewItem && GroupAt(h) == null) h = Normalize(h);
            SetFocusCore(h, key ?? KeyAt(h));
            if (col != null) SetFocusedColumn(col);
            Host.EnsureVisible(focused, focusedColumn);
            return true;
        }

        void SetFocusCore(int h, object key)
        {
            int prev = focused;
            object prevKey = focusKey;
            focused = h; focusKey = key;
            if (prev == h && Equals(prevKey, key)) return;
            SyncCm();
            if (!KeepSelection)
            {
                selected.Clear();
                if (key != null && h >= 0) selected.Add(key);
                anchorKey = key;
            }
            Host.SyncRows();
            FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(prev, h));
            if (grid != null && grid.MainView == this) CheckDetail();
        }

        void SyncCm()
        {
            if (cm == null || focused < 0 || focused >= data.Count) return;
            int idx = data[focused];
            if (cm.Position == idx) return;
            syncing++;
            try { cm.Position = idx; }
            finally { syncing--; }
            if (dirty) { EnsureRows(); }
        }

        void ReconcileFocus()
        {
            int h;
            object key;
            if (newRow != null) { h = NewItem; key = newRow.Row; }
            else if (focusKey != null && handleOf.TryGetValue(focusKey, out h)) key = focusKey;
            else if (focusKey == null && GroupAt(focused) != null) { h = focused; key = null; }
            else if (focusKey == null && focused == NewItem && ShowsNewItemRow) { h = focused; key = null; }
            else
            {
                h = CmHandle();
                if (h == Invalid) h = data.Count > 0 ? Math.Max(0, Math.Min(focused, data.Count - 1)) : ShowsNewItemRow ? NewItem : Invalid;
                key = KeyAt(h);
            }
            SetFocusCore(h, key);
        }

        void CheckDetail()
        {
            bool allow = focused >= 0;
            if (allow && MasterRowExpanding != null)
            {
                MasterRowCanExpandEventArgs e = new MasterRowCanExpandEventArgs(focused, 0);
                MasterRowExpanding(this, e);
                allow = e.Allow;
            }
            DetailAllowed = allow;
            grid.ShowDetails();
        }

        /// <summary>The relations of LevelDefaults the bound table has, while master-detail mode is on.</summary>
        internal List<string> DetailRelations()
        {
            List<string> l = new List<string>();
            DataView dv = DataSource as DataView;
            if (grid == null || dv == null || dv.Table == null || !OptionsDetail.EnableMasterViewMode || !OptionsView.ShowDetailButtons) return l;
            foreach (string n in grid.LevelDefaults.Names) if (dv.Table.ChildRelations.Contains(n)) l.Add(n);
            return l;
        }

        /// <summary>Leaves the focused row: BeforeLeaveRow, then ValidateRow for a changed or new row, then the pending new row is committed.</summary>
        bool LeaveRow()
        {
            if (!PostEditor()) return false;
            object row = ItemAt(focused);
            if (row == null) return true;
            RowAllowEventArgs a = new RowAllowEventArgs(focused, true);
            BeforeLeaveRow?.Invoke(this, a);
            if (!a.Allow) return false;
            if (newRow != null && !rowModified) { CancelNewRow(); return true; }
            if (rowModified)
            {
                ValidateRowEventArgs v = new ValidateRowEventArgs(focused, row);
                ValidateRow?.Invoke(this, v);
                if (!v.Valid)
                {
                    string msg = (v.ErrorText ?? "") + "\n\n要更正吗?";
                    if (MessageBox.Show(Owner.FindForm(), msg, "错误", MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.Yes) return false;
                    CancelNewRow();
                    rowModified = false;
                    return true;
                }
            }
            rowModified = false;
            return CommitNewRow();
        }

        /// <summary>Adds the pending new row to its table, as the CurrencyManager's EndCurrentEdit does.</summary>
        bool CommitNewRow()
        {
            DataRowView nr = newRow;
            if (nr == null) return true;
            try { cm.EndCurrentEdit(); if (nr.IsNew) ((IEditableObject)nr).EndEdit(); }
            catch (Exception ex) { MessageBox.Show(Owner.FindForm(), ex.Message, "错误"); return false; }
            dirty = true;
            return true;
        }

        void CancelNewRow()
        {
            DataRowView nr = newRow;
            if (nr == null) return;
            moving++;
            try { cm.CancelCurrentEdit(); if (nr.IsNew) nr.CancelEdit(); }
            finally { moving--; }
            dirty = true;
            rowModified = false;
            if (focused == NewItem) focusKey = null;
            Refresh();
        }

        /// <summary>Starts the pending row of the new-item row: AddNew on the CurrencyManager, then InitNewRow.</summary>
        bool StartNewRow()
        {
            if (cm == null || newRow != null) return newRow != null;
            moving++;
            try { cm.AddNew(); }
            catch (Exception ex) { MessageBox.Show(Owner.FindForm(), ex.Message, "错误"); return false; }
            finally { moving--; }
            dirty = true;
            EnsureRows();
            if (newRow == null) return false;
            int prev = focused;
            focused = NewItem; focusKey = newRow.Row;
            if (prev != NewItem) FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(prev, NewItem));
            InitNewRow?.Invoke(this, new InitNewRowEventArgs(NewItem));
            rowModified = false;
            Host.SyncRows();
            return true;
        }

        #endregion

        #region values

        public DataRow GetDataRow(int rowHandle)
        {
            DataRowView d = ItemAt(rowHandle) as DataRowView;
            return d == null ? null : d.Row;
        }

        public object GetRowCellValue(int rowHandle, GridColumn column)
        {
            object item = ItemAt(rowHandle);
            PropertyDescriptor pd = column == null ? null : Prop(column.FieldName);
            return item == null || pd == null ? null : pd.GetValue(item);
        }

        /// <summary>Writes the value to the row (a new-item row being typed in too) and raises CellValueChanged.</summary>
        public void SetRowCellValue(int rowHandle, GridColumn column, object value)
        {
            object item = ItemAt(rowHandle);
            PropertyDescriptor pd = column == null ? null : Prop(column.FieldName);
            if (item == null || pd == null) return;
            pd.SetValue(item, value ?? DBNull.Value);
            if (rowHandle == NewItem) rowModified = true;
            CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(rowHandle, column, value));
            if (ActiveEditor != null && column == editColumn && rowHandle == focused) ActiveEditor.LoadValue(GetRowCellValue(rowHandle, column));
            Host.InvalidateAll();
        }

        /// <summary>The text a cell shows: the repository item's FormatEditValue and the column's (or item's) display format.</summary>
        internal string GetDisplayText(int h, GridColumn col)
        {
            object v = GetRowCellValue(h, col);
            if (col.ColumnEdit != null) return col.ColumnEdit.GetDisplayText(col.DisplayFormat, v);
            return col.DisplayFormat.GetDisplayText(v);
        }

        internal object ConvertValue(object v, GridColumn col)
        {
            PropertyDescriptor pd = Prop(col.FieldName);
            Type t = pd == null ? typeof(object) : Nullable.GetUnderlyingType(pd.PropertyType) ?? pd.PropertyType;
            if (v == null || v is DBNull || (v is string && ((string)v).Trim().Length == 0 && t != typeof(string))) return DBNull.Value;
            if (t == typeof(object) || t.IsInstanceOfType(v)) return v;
            if (v is string && (t == typeof(decimal) || t == typeof(double) || t == typeof(float)))
                return Convert.ChangeType(decimal.Parse(((string)v).Trim(), NumberStyles.Any, CultureInfo.CurrentCulture), t);
            return Convert.ChangeType(v is string ? ((string)v).Trim() : v, t, CultureInfo.CurrentCulture);
        }

        internal void RaiseCustomDraw(RowCellCustomDrawEventArgs e) { CustomDrawCell?.Invoke(this, e); }

        internal object SummaryValue(GridSummaryItem item, int first, int count)
        {
            if (item.SummaryType == SummaryItemType.Count) return count;
            decimal sum = 0;
            PropertyDescriptor pd = Prop(item.Field);
            if (pd == null) return 0m;
            for (int h = first; h < first + count; h++)
            {
                object v = pd.GetValue(list[data[h]]);
                if (Utils.FormatInfo.IsNumber(v)) sum += Convert.ToDecimal(v);
            }
            return sum;
        }

        internal string FooterText(GridColumn col)
        {
            GridSummaryItem s = col.SummaryItem;
            // Only Sum and Count summaries give footer text in this stub; any other summary type
            // leaves the footer cell blank, whereas the public view also computes Min, Max,
            // Average and custom summaries.
            if (s.SummaryType != SummaryItemType.Sum && s.SummaryType != SummaryItemType.Count) return null;
            EnsureRows();
            return s.Text(SummaryValue(s, 0, data.Count));
        }

        internal string GroupText(GroupRow g)
        {
            string key = g.Column.ColumnEdit != null ? g.Column.ColumnEdit.GetDisplayText(g.Column.DisplayFormat, g.Key) : g.Column.DisplayFormat.GetDisplayText(g.Key);
            string s = g.Column.Caption + ": " + key;
            foreach (GridSummaryItem i in GroupSummary)
            {
                // Group summaries of any type other than Sum or Count are skipped here, while the
                // public view also shows Min, Max, Average and custom group summaries.
                if (i.SummaryType != SummaryItemType.Sum && i.SummaryType != SummaryItemType.Count) continue;
                object v = SummaryValue(i, g.First, g.Count);
                string cap = i.Column != null ? i.Column.Caption : i.Field;
                s += "  " + (string.IsNullOrEmpty(i.DisplayFormat) ? "(" + cap + (i.SummaryType == SummaryItemType.Count ? " 计数=" : " 合计=") + i.Text(v) + ")" : i.Text(v));
            }
            return s;
        }

        #endregion

        #region editing

        internal bool CanEdit(int h, GridColumn col)
        {
            return col != null && OptionsBehavior.Editable && col.CanEdit && (h >= 0 || h == NewItem) && cm != null;
        }

        /// <summary>Opens the in-place editor on the focused cell; in the new-item row this starts the new row.</summary>
        public void ShowEditor()
        {
            EnsureRows();
            if (ActiveEditor != null || !CanEdit(focused, focusedColumn)) return;
            if (focused == NewItem && newRow == null && !StartNewRow()) return;
            if (ItemAt(focused) == null) return;
            RepositoryItem item = focusedColumn.ColumnEdit ?? (defaultEdit ?? (defaultEdit = new RepositoryItemTextEdit()));
            BaseEdit ed = Host.GetEditor(item);
            editColumn = focusedColumn;
            editOriginal = GetRowCellValue(focused, focusedColumn);
            ActiveEditor = ed;
            ed.LoadValue(editOriginal);
            Host.OpenEditor(ed, focused, focusedColumn);
        }

        /// <summary>
        /// Posts the editor's value (Validating, ParseEditValue, then CellValueChanged if it changed) and closes it.
        /// The callers follow it with cm.Position = cm.Position to end the row's edit; Mono's
        /// CurrencyManager does nothing for an unchanged Position, so the edit of a pending new or a
        /// changed row is ended here.
        /// </summary>
        public void CloseEditor()
        {
            if (!PostEditor() || !rowModified) return;
            moving++;
            try { if (newRow != null) CommitNewRow(); else (ItemAt(focused) as IEditableObject)?.EndEdit(); }
            finally { moving--; }
            Refresh();
        }

        internal void HideEditor()
        {
            BaseEdit ed = ActiveEditor;
            ActiveEditor = null;
            if (ed != null) Host.CloseEditor(ed);
        }

        internal bool PostEditor()
        {
            BaseEdit ed = ActiveEditor;
            if (ed == null) return true;
            if (!ed.props.RaiseValidating(ed)) return false;
            object v = ed.EditValue;
            GridColumn col = editColumn;
            try
            {
                if (!ed.props.RaiseParse(ed, ref v)) v = ConvertValue(v, col);
            }
            catch (Exception ex)
            {
                MessageBox.Show(Owner.FindForm(), "无效的值: " + ex.Message, "错误");
                return false;
            }
            ActiveEditor = null;
            try
            {
                if (CompareValues(v, editOriginal) != 0 || (v is DBNull) != (editOriginal is DBNull || editOriginal == null))
                {
                    rowModified = true;
                    SetRowCellValue(focused, col, v);
                }
            }
            catch (Exception ex)
            {
                ActiveEditor = ed;
                MessageBox.Show(Owner.FindForm(), ex.Message, "错误");
                return false;
            }
            Host.CloseEditor(ed);
            return true;
        }

        internal void OnEditorChanging(BaseEdit ed)
        {
            if (ed == ActiveEditor) CellValueChanging?.Invoke(this, new CellValueChangedEventArgs(focused, editColumn, ed.EditValue));
        }

        /// <summary>Esc: closes the editor unposted, or else drops the new row being typed.</summary>
        internal void CancelEdit()
        {
            if (ActiveEditor != null) HideEditor();
            else CancelNewRow();
        }

        public void DeleteRow(int rowHandle)
        {
            if (rowHandle == NewItem) { HideEditor(); CancelNewRow(); return; }
            object item = ItemAt(rowHandle);
            if (item == null) return;
            if (rowHandle == focused) HideEditor();
            DataRowView d = item as DataRowView;
            if (d != null) d.Delete(); else cm.RemoveAt(data[rowHandle]);
        }

        internal void Navigate(XtraEditors.NavigatorButtonType t)
        {
            int page = Math.Max(1, Host.VisibleRowCount - 1);
            switch (t)
            {
                case XtraEditors.NavigatorButtonType.First: MoveDisplay(0, false); break;
                case XtraEditors.NavigatorButtonType.Last: MoveDisplay(DisplayCount - 1, false); break;
                case XtraEditors.NavigatorButtonType.Prev: MoveDisplay(-1, true); break;
                case XtraEditors.NavigatorButtonType.Next: MoveDisplay(1, true); break;
                case XtraEditors.NavigatorButtonType.PrevPage: MoveDisplay(-page, true); break;
                case XtraEditors.NavigatorButtonType.NextPage: MoveDisplay(page, true); break;
                case XtraEditors.NavigatorButtonType.Append:
                    if (MoveFocus(NewItem, null) && focused == NewItem) { if (focusedColumn == null) focusedColumn = FirstColumn(); StartNewRow(); ShowEditor(); }
                    break;
                case XtraEditors.NavigatorButtonType.Remove: DeleteRow(focused); break;
                case XtraEditors.NavigatorButtonType.Edit: ShowEditor(); break;
                case XtraEditors.NavigatorButtonType.EndEdit: EndRowEdit(); break;
                case XtraEditors.NavigatorButtonType.CancelEdit: HideEditor(); CancelNewRow(); break;
            }
        }

        /// <summary>Posts the editor and commits the focused row without moving the focus.</summary>
        internal void EndRowEdit()
        {
            if (!PostEditor()) return;
            moving++;
            try { LeaveRow(); }
            finally { moving--; }
            Refresh();
        }

        /// <summary>Moves the focus to a shown row, by position or by an offset from the focused one.</summary>
        internal void MoveDisplay(int n, bool relative)
        {
            int cur = DisplayIndex(focused);
            int i = relative ? Math.Max(0, cur) + n : n;
            i = Math.Max(0, Math.Min(i, DisplayCount - 1));
            int h = HandleAt(i);
            if (h != Invalid) MoveFocus(h, null);
        }

        #endregion

        #region public view members

        public int RowCount { get { EnsureRows(); return vis.Count + (ShowsNewItemRow ? 1 : 0); } }

        public GridColumnReadOnlyCollection GroupedColumns
        {
            get { return new GridColumnReadOnlyCollection(columns.Ordered(c => c.GroupIndex, null)); }
        }

        public int TopRowIndex
        {
            get { return Host.TopRow; }
            set { Host.TopRow = value; }
        }

        public bool IsRowSelected(int rowHandle)
        {
            EnsureRows();
            if (!OptionsSelection.MultiSelect) return rowHandle == focused;
            object k = KeyAt(rowHandle);
            return k != null && selected.Contains(k);
        }

        /// <summary>Handles of the selected rows (the focused row without MultiSelect), or null when none.</summary>
        public int[] GetSelectedRows()
        {
            EnsureRows();
            List<int> l = new List<int>();
            if (!OptionsSelection.MultiSelect) { if (focused != Invalid && focused != NewItem) l.Add(focused); }
            else foreach (object k in selected) { int h; if (handleOf.TryGetValue(k, out h)) l.Add(h); }
            l.Sort();
            return l.Count == 0 ? null : l.ToArray();
        }

        public int SelectedRowsCount { get { int[] r = GetSelectedRows(); return r == null ? 0 : r.Length; } }

        public void SelectRow(int rowHandle)
        {
            object k = KeyAt(rowHandle);
            if (k != null && !selected.Contains(k)) selected.Add(k);
            Host.InvalidateAll();
        }

        internal void UnselectRow(int rowHandle) { selected.Remove(KeyAt(rowHandle)); Host.InvalidateAll(); }

        /// <summary>Ctrl toggles one row, Shift selects from the anchor to it.</summary>
        internal void ClickSelect(int h, bool ctrl, bool shift)
        {
            if (!OptionsSelection.MultiSelect || h < 0) return;
            object k = KeyAt(h);
            int a;
            if (shift && anchorKey != null && handleOf.TryGetValue(anchorKey, out a))
            {
                selected.Clear();
                for (int i = Math.Min(a, h); i <= Math.Max(a, h); i++) selected.Add(KeyAt(i));
            }
            else if (ctrl) { if (!selected.Remove(k)) selected.Add(k); anchorKey = k; }
            Host.InvalidateAll();
        }

        public void SelectAll()
        {
            EnsureRows();
            selected.Clear();
            for (int h = 0; h < data.Count; h++) selected.Add(KeyAt(h));
            Host.InvalidateAll();
        }

        public void ClearSelection() { selected.Clear(); Host.InvalidateAll(); }
        /// <summary>
        /// BeginSelection has an empty body here and EndSelection only repaints, so nothing is
        /// batched; in the public view the pair holds back selection-changed notifications and
        /// repaints until the batch ends.
        /// </summary>
        public void BeginSelection() { }
        public void EndSelection() { Host.InvalidateAll(); }

        public override void BeginUpdate() { updating++; }

        public override void EndUpdate()
        {
            if (updating == 0 || --updating > 0) return;
            Host.SyncLayout();
            Refresh();
        }

        /// <summary>Keeps the row order until EndSort, however values change.</summary>
        public void BeginSort() { sorting++; }

        public void EndSort()
        {
            if (sorting == 0 || --sorting > 0) return;
            dirty = true;
            Refresh();
        }

        public override void BeginInit() { initCount++; }

        public override void EndInit()
        {
            if (initCount == 0 || --initCount > 0) return;
            columns.Normalize();
            if (bindMember != null) Bind(bindSource, bindMember);
            OnColumnsChanged(true);
        }

        public void ClearSorting() { foreach (GridColumn c in columns) c.SortOrder = 0; OnColumnsChanged(true); }
        public void ClearColumnsFilter() { foreach (GridColumn c in columns) c.FilterInfo = null; }
        public void ClearGrouping() { BeginUpdate(); foreach (GridColumn c in columns) c.GroupIndex = -1; EndUpdate(); }
        public void ExpandAllGroups() { expandAll = true; dirty = true; Refresh(); }
        /// <summary>
        /// Here this only closes the open editors of the other LevelDefaults views; the public
        /// method collapses every expanded master row so that no detail view stays open.
        /// </summary>
        public void CollapseAllDetails() { if (grid != null) foreach (string n in grid.LevelDefaults.Names) { GridView d = grid.LevelDefaults[n]; if (d != this) d.HideEditor(); } }

        /// <summary>Sorts by a column from its header: Ctrl adds it to the sort, else it becomes the only one.</summary>
        internal void SortBy(GridColumn col, int order, bool add)
        {
            if (!add) foreach (GridColumn c in columns) if (c != col) c.SortOrder = 0;
            int max = 0;
            foreach (GridColumn c in columns) if (c.SortOrder != 0 && c != col) max = Math.Max(max, c.SortIndex + 1);
            col.SortIndex = max;
            col.SortOrder = order;
            OnColumnsChanged(true);
        }

        /// <summary>
        /// The invalidate argument is ignored in this stub: Host.EnsureVisible always repaints the
        /// rows. In the public view the flag decides whether the row is redrawn.
        /// </summary>
        public void MakeRowVisible(int rowHandle, bool invalidate) { Host.EnsureVisible(rowHandle, null); }

        public GridHitInfo CalcHitInfo(Point pt) { return Host.HitInfo(pt); }

        public Export.BaseExportLink CreateExportLink(XtraExport.IExportProvider provider) { return new Export.BaseExportLink(this, provider); }

        /// <summary>The view as shown, for export: the captions (if headers show), then each data row's cell texts.</summary>
        internal string[][] ExportTable()
        {
            EnsureRows();
            List<GridColumn> cols = ShownColumns();
            List<string[]> rows = new List<string[]>();
            if (OptionsView.ShowColumnHeaders) rows.Add(cols.ConvertAll(c => c.Caption).ToArray());
            for (int h = 0; h < data.Count; h++) rows.Add(cols.ConvertAll(c => GetDisplayText(h, c)).ToArray());
            return rows.ToArray();
        }

        internal bool RaiseKeyDown(KeyEventArgs e) { KeyDown?.Invoke(this, e); return e.Handled; }
        internal void RaiseMouseDown(MouseEventArgs e) { MouseDown?.Invoke(this, e); }

        /// <summary>Right click: the column menu over headers (sorting and grouping), an empty one elsewhere, handed to ShowGridMenu.</summary>
        internal void RaiseShowGridMenu(Point pt)
        {
            GridHitInfo hi = CalcHitInfo(pt);
            Menu.GridViewMenu menu = new Menu.GridViewMenu(this);
            if (hi.HitTest == GridHitTest.Column && OptionsMenu.EnableColumnMenu) Host.FillColumnMenu(menu, hi.Column);
            GridMenuEventArgs e = new GridMenuEventArgs(menu, pt, true);
            ShowGridMenu?.Invoke(this, e);
            if (e.Allow && menu.MenuItems.Count > 0) menu.Show(Owner, pt);
        }

        internal void OnColumnsChanged(bool layout)
        {
            if (Initializing) return;
            if (!layout) { Host.InvalidateAll(); return; }
            dirty = true;
            if (updating > 0) return;
            Host.SyncLayout();
            if (focusedColumn == null || !columns.Contains(focusedColumn)) focusedColumn = FirstColumn();
            Refresh();
            if (grid != null && grid.MainView == this) grid.RefreshDetails();
        }

        internal virtual void OnColumnRemoved(GridColumn c)
        {
            if (c == focusedColumn) { HideEditor(); focusedColumn = null; }
            OnColumnsChanged(true);
            if (focusedColumn == null) focusedColumn = FirstColumn();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (cm != null) { cm.PositionChanged -= OnPositionChanged; cm.ListChanged -= OnListChanged; cm = null; }
                Host.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
