// Stand-in for DevExpress's DevExpress.XtraGrid.Views.Grid drawing and input: a view's panel over a virtual-mode DataGridView.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Grid
{
    /// <summary>What a view shows: the group panel, the rows (a DataGridView in virtual mode that the view paints) and the footer.</summary>
    internal sealed class ViewHost : Panel
    {
        const int NewItem = GridControl.NewItemRowHandle;
        readonly GridView view;
        internal readonly GridRenderer Grid;
        /// <summary>
        /// The group panel is a plain label that only lists the grouped columns' captions; unlike
        /// the public grid view, columns cannot be dragged onto it or out of it to change the
        /// grouping.
        /// </summary>
        readonly Label groupPanel = new Label { Dock = DockStyle.Top, Height = 22, TextAlign = ContentAlignment.MiddleLeft, BackColor = SystemColors.ControlDark, ForeColor = SystemColors.ControlLightLight };
        readonly FooterPanel footer;
        readonly Dictionary<RepositoryItem, BaseEdit> editors = new Dictionary<RepositoryItem, BaseEdit>();
        internal List<GridColumn> Shown = new List<GridColumn>();
        bool syncing;

        internal ViewHost(GridView view)
        {
            this.view = view;
            Grid = new GridRenderer(view, this) { Dock = DockStyle.Fill };
            footer = new FooterPanel(this) { Dock = DockStyle.Bottom, Visible = false };
            Controls.Add(Grid);
            Controls.Add(footer);
            Controls.Add(groupPanel);
        }

        internal ViewStyle Style(string name)
        {
            GridControl g = view.GridControl;
            return g != null && g.Styles.Contains(name) ? g.Styles[name] : null;
        }

        /// <summary>Puts the view's columns and options into the DataGridView.</summary>
        internal void SyncLayout()
        {
            if (syncing) return;
            syncing = true;
            try
            {
                groupPanel.Visible = view.OptionsView.ShowGroupPanel;
                GridColumnReadOnlyCollection grouped = view.GroupedColumns;
                if (grouped.Count == 0) groupPanel.Text = view.GroupPanelText;
                else
                {
                    string t = "";
                    foreach (GridColumn c in grouped) t += (t.Length > 0 ? "  >  " : "") + "[" + c.Caption + "]";
                    groupPanel.Text = t;
                }
                ViewStyle hs = Style("HeaderPanel");
                DataGridViewCellStyle head = Grid.ColumnHeadersDefaultCellStyle;
                if (hs != null)
                {
                    if (hs.Font != null) head.Font = hs.Font;
                    if (!hs.BackColor.IsEmpty) head.BackColor = head.SelectionBackColor = hs.BackColor;
                    if (!hs.ForeColor.IsEmpty) head.ForeColor = head.SelectionForeColor = hs.ForeColor;
                    head.Alignment = hs.HAlignment == HorzAlignment.Center ? DataGridViewContentAlignment.MiddleCenter
                        : hs.HAlignment == HorzAlignment.Far ? DataGridViewContentAlignment.MiddleRight : DataGridViewContentAlignment.MiddleLeft;
                }
                Grid.RowHeadersVisible = view.IndicatorShown;
                if (view.IndicatorWidth > 4) Grid.RowHeadersWidth = view.IndicatorWidth;
                Grid.ColumnHeadersVisible = view.OptionsView.ShowColumnHeaders;
                int rowHeight = view.RowHeight > 0 ? view.RowHeight : Grid.Font.Height + 7;
                Grid.RowTemplate.Height = rowHeight;
                Grid.ColumnHeadersHeight = Math.Max(4, (rowHeight + 2) * (view.HasBands ? 2 : 1));
                footer.Visible = view.OptionsView.ShowFooter;
                footer.Height = view.FooterPanelHeight > 0 ? view.FooterPanelHeight : rowHeight + 4;

                List<GridColumn> cols = view.ShownColumns();
                bool same = cols.Count == Shown.Count && Grid.ColumnCount == cols.Count;
                for (int i = 0; same && i < cols.Count; i++) same = cols[i] == Shown[i];
                Shown = cols;
                if (!same)
                {
                    Grid.RowCount = 0;
                    Grid.Columns.Clear();
                    foreach (GridColumn c in cols)
                        Grid.Columns.Add(new DataGridViewTextBoxColumn { Tag = c, SortMode = DataGridViewColumnSortMode.Programmatic });
                }
                Grid.AutoSizeColumnsMode = view.OptionsView.ColumnAutoWidth ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
                int lastLeft = cols.FindLastIndex(c => c.Fixed == FixedStyle.Left);
                for (int i = 0; i < cols.Count; i++)
                {
                    DataGridViewColumn d = Grid.Columns[i];
                    GridColumn c = cols[i];
                    d.HeaderText = c.Caption;
                    d.MinimumWidth = Math.Max(2, Math.Min(c.MinWidth, c.Width));
                    if (i <= lastLeft) d.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    d.Width = c.Width;
                    d.FillWeight = Math.Max(1, c.Width);
                    d.Frozen = i <= lastLeft;
                    d.DividerWidth = i == lastLeft ? Math.Max(0, view.FixedLineWidth) : 0;
                    d.HeaderCell.SortGlyphDirection = c.SortOrder > 0 ? SortOrder.Ascending : c.SortOrder < 0 ? SortOrder.Descending : SortOrder.None;
                }
            }
            finally { syncing = false; }
            SyncRows();
        }

        /// <summary>Row count and repaint after the rows or the focus changed.</summary>
        internal void SyncRows()
        {
            int n = Grid.ColumnCount == 0 ? 0 : view.DisplayCount;
            if (Grid.RowCount != n) Grid.RowCount = n;
            InvalidateAll();
        }

        internal void InvalidateAll() { Grid.Invalidate(); footer.Invalidate(); }

        internal int ColumnOf(GridColumn c) { return Shown.IndexOf(c); }

        internal void EnsureVisible(int h, GridColumn col)
        {
            int r = view.DisplayIndex(h), c = col == null ? -1 : ColumnOf(col);
            try
            {
                if (r >= 0 && r < Grid.RowCount)
                {
                    int first = Grid.FirstDisplayedScrollingRowIndex, shown = Math.Max(1, Grid.DisplayedRowCount(false));
                    if (first >= 0 && r < first) Grid.FirstDisplayedScrollingRowIndex = r;
                    else if (first >= 0 && r >= first + shown) Grid.FirstDisplayedScrollingRowIndex = Math.Max(0, r - shown + 1);
                }
                if (c >= 0 && !Grid.Columns[c].Frozen && Grid.GetColumnDisplayRectangle(c, false).Width < Grid.Columns[c].Width)
                    Grid.FirstDisplayedScrollingColumnIndex = c;
            }
            catch (InvalidOperationException) { }
            Grid.Invalidate();
        }

        internal int TopRow
        {
            get { return Math.Max(0, Grid.FirstDisplayedScrollingRowIndex); }
            set { if (value >= 0 && value < Grid.RowCount) try { Grid.FirstDisplayedScrollingRowIndex = value; } catch (InvalidOperationException) { } }
        }

        internal int VisibleRowCount { get { return Grid.DisplayedRowCount(false); } }

        internal BaseEdit GetEditor(RepositoryItem item)
        {
            BaseEdit ed;
            if (editors.TryGetValue(item, out ed)) return ed;
            ed = item.CreateEditor();
            ed.InPlace = true;
            ed.InPlaceBorder = true;
            ed.Visible = false;
            ed.EditValueChanged += delegate { view.OnEditorChanging(ed); };
            ed.Leave += delegate
            {
                if (view.ActiveEditor == ed && IsHandleCreated)
                    BeginInvoke((MethodInvoker)delegate { if (view.ActiveEditor == ed && !ed.ContainsFocus && !ed.PopupOpen) view.CloseEditor(); });
            };
            editors[item] = ed;
            Grid.Controls.Add(ed);
            return ed;
        }

        internal void OpenEditor(BaseEdit ed, int h, GridColumn col)
        {
            EnsureVisible(h, col);
            Grid.PerformLayout();
            PlaceEditor();
            ed.Visible = true;
            ed.BringToFront();
            ed.Inner.Focus();
            TextBoxBase tb = ed.TypingBox;
            if (tb != null) tb.SelectAll();
            Grid.Invalidate();
        }

        /// <summary>Lays the open editor over its cell (after scrolling or column resizing too).</summary>
        internal void PlaceEditor()
        {
            BaseEdit ed = view.ActiveEditor;
            if (ed == null) return;
            int r = view.DisplayIndex(view.FocusedRowHandle), c = ColumnOf(view.FocusedColumn);
            Rectangle rect = r >= 0 && c >= 0 ? Grid.GetCellDisplayRectangle(c, r, false) : Rectangle.Empty;
            if (rect.Width <= 1 || rect.Height <= 1) { ed.Bounds = new Rectangle(-100, -100, 10, 10); return; }
            ed.Bounds = new Rectangle(rect.X, rect.Y, rect.Width - 1, rect.Height - 1);
        }

        internal void CloseEditor(BaseEdit ed)
        {
            bool had = ed.ContainsFocus;
            ed.Visible = false;
            if (had && Grid.CanFocus) Grid.Focus();
            InvalidateAll();
        }

        Point ToGrid(Point p)
        {
            Control owner = view.Owner;
            return owner == this || !owner.IsHandleCreated ? new Point(p.X - Grid.Left, p.Y - Grid.Top) : Grid.PointToClient(owner.PointToScreen(p));
        }

        internal Point FromGrid(Point p)
        {
            Control owner = view.Owner;
            return owner == this || !owner.IsHandleCreated ? new Point(p.X + Grid.Left, p.Y + Grid.Top) : owner.PointToClient(Grid.PointToScreen(p));
        }

        /// <summary>What is at a point given in the grid control's coordinates.</summary>
        internal GridHitInfo HitInfo(Point gridPoint)
        {
            GridHitInfo hi = new GridHitInfo();
            Point p = ToGrid(gridPoint);
            DataGridView.HitTestInfo ht = Grid.HitTest(p.X, p.Y);
            GridColumn col = ht.ColumnIndex >= 0 && ht.ColumnIndex < Shown.Count ? Shown[ht.ColumnIndex] : null;
            int h = ht.RowIndex >= 0 ? view.HandleAt(ht.RowIndex) : GridControl.InvalidRowHandle;
            switch (ht.Type)
            {
                case DataGridViewHitTestType.Cell:
                    hi.RowHandle = h;
                    if (view.GroupAt(h) != null) hi.HitTest = GridHitTest.GroupRow;
                    else { hi.HitTest = GridHitTest.RowCell; hi.Column = col; }
                    break;
                case DataGridViewHitTestType.ColumnHeader: hi.HitTest = GridHitTest.Column; hi.Column = col; break;
                case DataGridViewHitTestType.RowHeader: hi.HitTest = GridHitTest.RowIndicator; hi.RowHandle = h; break;
                case DataGridViewHitTestType.TopLeftHeader: hi.HitTest = GridHitTest.ColumnButton; break;
                default:
                    Point q = PointToClient(Grid.PointToScreen(p));
                    hi.HitTest = footer.Visible && footer.Bounds.Contains(q) ? GridHitTest.Footer
                        : groupPanel.Visible && groupPanel.Bounds.Contains(q) ? GridHitTest.GroupPanel : GridHitTest.Empty;
                    break;
            }
            return hi;
        }

        /// <summary>The column header menu: sorting, and grouping where the view and column allow it.</summary>
        internal void FillColumnMenu(Menu.GridViewMenu menu, GridColumn col)
        {
            if (col == null) return;
            if (view.OptionsCustomization.AllowSort && (col.Options & ColumnOptions.CanSorted) != 0)
            {
                menu.MenuItems.Add(new MenuItem("升序排序", delegate { view.SortBy(col, 1, false); }));
                menu.MenuItems.Add(new MenuItem("降序排序", delegate { view.SortBy(col, -1, false); }));
                menu.MenuItems.Add(new MenuItem("清除排序", delegate { view.ClearSorting(); }));
            }
            if (view.OptionsCustomization.AllowGroup && (col.Options & ColumnOptions.CanGrouped) != 0)
            {
                if (menu.MenuItems.Count > 0) menu.MenuItems.Add(new MenuItem("-"));
                if (col.GroupIndex < 0) menu.MenuItems.Add(new MenuItem("按此列分组", delegate { col.GroupIndex = view.GroupedColumns.Count; }));
                else menu.MenuItems.Add(new MenuItem("取消此列分组", delegate { col.GroupIndex = -1; if (col.VisibleIndex < 0) col.VisibleIndex = int.MaxValue; }));
                if (view.GroupedColumns.Count > 0) menu.MenuItems.Add(new MenuItem("展开全部分组", delegate { view.ExpandAllGroups(); }));
            }
        }

        /// <summary>The footer: each column's SummaryItem text under the column.</summary>
        sealed class FooterPanel : Control
        {
            readonly ViewHost host;
            internal FooterPanel(ViewHost host) { this.host = host; DoubleBuffered = true; }

            protected override void OnPaint(PaintEventArgs e)
            {
                ViewStyle s = host.view.GridControl != null ? host.view.GridControl.Styles["FooterPanel"] : new ViewStyle();
                e.Graphics.FillRectangle(s.BackBrush, ClientRectangle);
                for (int i = 0; i < host.Shown.Count && i < host.Grid.ColumnCount; i++)
                {
                    string text = host.view.FooterText(host.Shown[i]);
                    Rectangle r = host.Grid.GetColumnDisplayRectangle(i, false);
                    if (text == null || r.Width <= 0) continue;
                    Rectangle cell = new Rectangle(r.X + 1, 2, r.Width - 3, Height - 5);
                    ControlPaint.DrawBorder3D(e.Graphics, cell, Border3DStyle.SunkenOuter);
                    ViewStyle t = s.Merge(null);
                    t.TextOptions.HAlignment = HorzAlignment.Far;
                    t.DrawString(e.Graphics, text, cell);
                }
            }
        }
    }

    /// <summary>The rows of a view: a read-only, virtual-mode DataGridView whose cells the view paints and whose input it handles.</summary>
    internal sealed class GridRenderer : DataGridView
    {
        const int NewItem = GridControl.NewItemRowHandle;
        readonly GridView view;
        readonly ViewHost host;
        bool editOnUp;
        Font bold;

        internal GridRenderer(GridView view, ViewHost host)
        {
            this.view = view;
            this.host = host;
            VirtualMode = true;
            ReadOnly = true;
            // Column reordering by dragging headers is always off here, whatever the view's
            // customization options say, whereas the public grid view lets users move columns by
            // default.
            AllowUserToAddRows = AllowUserToDeleteRows = AllowUserToResizeRows = AllowUserToOrderColumns = false;
            MultiSelect = false;
            SelectionMode = DataGridViewSelectionMode.CellSelect;
            EditMode = DataGridViewEditMode.EditProgrammatically;
            ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            RowHeadersWidth = 20;
            EnableHeadersVisualStyles = false;
            BackgroundColor = SystemColors.Window;
            BorderStyle = BorderStyle.None;
            StandardTab = true;
            DoubleBuffered = true;
        }

        GridColumn ColumnAt(int i) { return i >= 0 && i < host.Shown.Count ? host.Shown[i] : null; }

        protected override void OnCellValueNeeded(DataGridViewCellValueEventArgs e)
        {
            int h = view.HandleAt(e.RowIndex);
            GridColumn c = ColumnAt(e.ColumnIndex);
            e.Value = c == null || h == GridControl.InvalidRowHandle || view.GroupAt(h) != null ? "" : view.GetDisplayText(h, c);
        }

        ViewStyle CellStyle(int h, GridColumn col, bool focusedCell)
        {
            ViewStyle s = (host.Style("Row") ?? new ViewStyle { BackColor = SystemColors.Window, ForeColor = SystemColors.WindowText }).Merge(null);
            if (s.Font == null) s.Font = Font;
            if (h == NewItem && host.Style("NewItemRow") != null) s.CopyFrom(host.Style("NewItemRow"));
            if (col.StyleName.Length > 0 && host.Style(col.StyleName) != null) s.CopyFrom(host.Style(col.StyleName));
            s.CopyFrom(col.Style);
            if (h >= 0 && view.IsRowSelected(h))
            {
                ViewStyle sel = host.Style(focusedCell && Focused ? "FocusedCell" : "SelectedRow");
                if (sel != null) s.CopyFrom(sel);
            }
            return s;
        }

        protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
        {
            base.OnCellPainting(e);
            if (e.RowIndex < 0)
            {
                if (view.HasBands && e.ColumnIndex >= 0)
                {
                    // The band headers take the top half (drawn in OnPaint); the column header the bottom.
                    Rectangle b = e.CellBounds;
                    int top = b.Height / 2;
                    using (SolidBrush br = new SolidBrush(e.CellStyle.BackColor)) e.Graphics.FillRectangle(br, b);
                    Rectangle hr = new Rectangle(b.X, b.Y + top, b.Width - 1, b.Height - top - 1);
                    ControlPaint.DrawBorder3D(e.Graphics, hr, Border3DStyle.RaisedInner);
                    TextRenderer.DrawText(e.Graphics, Convert.ToString(e.Value), e.CellStyle.Font, hr, e.CellStyle.ForeColor,
                        TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                    e.Handled = true;
                }
                return;
            }
            int h = view.HandleAt(e.RowIndex);
            Graphics g = e.Graphics;
            Rectangle cell = e.CellBounds;
            if (e.ColumnIndex < 0)
            {
                e.PaintBackground(cell, false);
                string glyph = h == NewItem ? (view.ActiveEditor != null && view.FocusedRowHandle == NewItem ? "✎" : "*")
                    : h == view.FocusedRowHandle ? (view.ActiveEditor != null ? "✎" : "▶") : "";
                TextRenderer.DrawText(g, glyph, Font, cell, SystemColors.ControlText, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
                e.Handled = true;
                return;
            }
            GridColumn col = ColumnAt(e.ColumnIndex);
            if (col == null) return;
            Rectangle r = new Rectangle(cell.X, cell.Y, cell.Width - 1, cell.Height - 1);
            if (view.GroupAt(h) != null)
            {
                ViewStyle gs = host.Style("GroupRow") ?? new ViewStyle();
                g.FillRectangle(gs.BackBrush, cell);
                g.DrawLine(SystemPens.ControlDark, cell.Left, cell.Bottom - 1, cell.Right, cell.Bottom - 1);
                e.Handled = true;
                return;
            }
            bool focusedCell = h == view.FocusedRowHandle && col == view.FocusedColumn;
            ViewStyle style = CellStyle(h, col, focusedCell);
            object value = view.GetRowCellValue(h, col);
            string text = view.ItemAt(h) == null ? "" : view.GetDisplayText(h, col);
            var a = new Base.RowCellCustomDrawEventArgs(g, r, style, h, col, value, text);
            view.RaiseCustomDraw(a);
            if (!a.Handled)
            {
                g.FillRectangle(style.BackBrush, r);
                style.DrawString(g, a.DisplayText, r);
            }
            g.DrawLine(SystemPens.ControlLight, cell.Right - 1, cell.Top, cell.Right - 1, cell.Bottom - 1);
            g.DrawLine(SystemPens.ControlLight, cell.Left, cell.Bottom - 1, cell.Right - 1, cell.Bottom - 1);
            if (focusedCell && Focused && view.ActiveEditor == null) ControlPaint.DrawFocusRectangle(g, r);
            e.Handled = true;
        }

        protected override void OnRowPostPaint(DataGridViewRowPostPaintEventArgs e)
        {
            base.OnRowPostPaint(e);
            GridView.GroupRow gr = view.GroupAt(view.HandleAt(e.RowIndex));
            if (gr == null) return;
            int x = (RowHeadersVisible ? RowHeadersWidth : 0) + 4 + gr.Level * 16;
            Rectangle box = new Rectangle(x, e.RowBounds.Y + (e.RowBounds.Height - 9) / 2, 9, 9);
            e.Graphics.FillRectangle(SystemBrushes.Window, box);
            e.Graphics.DrawRectangle(SystemPens.ControlDarkDark, box);
            e.Graphics.DrawLine(SystemPens.ControlText, box.X + 2, box.Y + 4, box.X + 7, box.Y + 4);
            if (!gr.Expanded) e.Graphics.DrawLine(SystemPens.ControlText, box.X + 4, box.Y + 2, box.X + 4, box.Y + 7);
            ViewStyle gs = (host.Style("GroupRow") ?? new ViewStyle()).Merge(null);
            if (gs.Font == null) gs.Font = bold ?? (bold = new Font(Font, FontStyle.Bold));
            Rectangle t = new Rectangle(x + 14, e.RowBounds.Y, Math.Max(1, DisplayRectangle.Width - x - 14), e.RowBounds.Height);
            gs.DrawString(e.Graphics, view.GroupText(gr), t);
            if (view.FocusedRowHandle == view.HandleAt(e.RowIndex) && Focused) ControlPaint.DrawFocusRectangle(e.Graphics, t);
        }

        /// <summary>Band captions over the column headers of a banded view.</summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!view.HasBands || !ColumnHeadersVisible) return;
            ViewStyle bs = (host.Style("BandPanel") ?? new ViewStyle()).Merge(null);
            if (bs.Font == null) bs.Font = ColumnHeadersDefaultCellStyle.Font ?? Font;
            foreach (KeyValuePair<string, List<GridColumn>> band in view.BandSpans())
            {
                Rectangle u = Rectangle.Empty;
                foreach (GridColumn c in band.Value)
                {
                    int i = host.ColumnOf(c);
                    Rectangle r = i < 0 ? Rectangle.Empty : GetCellDisplayRectangle(i, -1, false);
                    if (r.Width > 0) u = u.IsEmpty ? r : Rectangle.Union(u, r);
                }
                if (u.IsEmpty) continue;
                u.Height = ColumnHeadersHeight / 2;
                using (SolidBrush br = new SolidBrush(bs.BackColor.IsEmpty ? SystemColors.Control : bs.BackColor)) e.Graphics.FillRectangle(br, u);
                ControlPaint.DrawBorder3D(e.Graphics, new Rectangle(u.X, u.Y, u.Width - 1, u.Height), Border3DStyle.RaisedInner);
                bs.DrawString(e.Graphics, band.Key, u);
            }
        }

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            if (view.GridControl != null) view.GridControl.SetFocusView(view);
            Invalidate();
        }

        protected override void OnLeave(EventArgs e) { base.OnLeave(e); Invalidate(); }

        protected override void OnScroll(ScrollEventArgs e)
        {
            base.OnScroll(e);
            host.PlaceEditor();
            host.InvalidateAll();
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            if (host != null) host.PlaceEditor();
        }

        protected override void OnColumnWidthChanged(DataGridViewColumnEventArgs e)
        {
            base.OnColumnWidthChanged(e);
            GridColumn c = e.Column.Tag as GridColumn;
            if (c != null && !view.OptionsView.ColumnAutoWidth) c.SetWidthRaw(e.Column.Width);
            host.PlaceEditor();
            host.InvalidateAll();
        }

        protected override void OnColumnHeaderMouseClick(DataGridViewCellMouseEventArgs e)
        {
            base.OnColumnHeaderMouseClick(e);
            GridColumn c = ColumnAt(e.ColumnIndex);
            if (e.Button != MouseButtons.Left || c == null || !view.OptionsCustomization.AllowSort || (c.Options & ColumnOptions.CanSorted) == 0) return;
            if (!view.PostEditor()) return;
            view.SortBy(c, c.SortOrder > 0 ? -1 : 1, (ModifierKeys & Keys.Control) != 0);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            Point gp = host.FromGrid(e.Location);
            view.RaiseMouseDown(new MouseEventArgs(e.Button, e.Clicks, gp.X, gp.Y, e.Delta));
            HitTestInfo ht = HitTest(e.X, e.Y);
            if (e.Button == MouseButtons.Right) { Focus(); view.RaiseShowGridMenu(gp); return; }
            if (e.Button != MouseButtons.Left || (ht.Type != DataGridViewHitTestType.Cell && ht.Type != DataGridViewHitTestType.RowHeader))
            {
                base.OnMouseDown(e);
                return;
            }
            int h = view.HandleAt(ht.RowIndex);
            GridColumn col = ColumnAt(ht.ColumnIndex);
            Focus();
            GridView.GroupRow gr = view.GroupAt(h);
            if (gr != null)
            {
                int x = (RowHeadersVisible ? RowHeadersWidth : 0) + 4 + gr.Level * 16;
                if (view.MoveFocus(h, null) && (e.Clicks > 1 || (e.X >= x - 2 && e.X <= x + 12))) view.ToggleGroup(h, null);
                return;
            }
            bool was = h == view.FocusedRowHandle && col != null && col == view.FocusedColumn;
            bool ctrl = (ModifierKeys & Keys.Control) != 0, shift = (ModifierKeys & Keys.Shift) != 0;
            view.KeepSelection = ctrl || shift;
            bool moved;
            try { moved = view.MoveFocus(h, col); }
            finally { view.KeepSelection = false; }
            if (!moved) return;
            view.ClickSelect(h, ctrl, shift);
            editOnUp = col != null && (was || e.Clicks > 1) && !ctrl && !shift;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (editOnUp && e.Button == MouseButtons.Left) view.ShowEditor();
            editOnUp = false;
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (char.IsControl(e.KeyChar) || view.ActiveEditor != null) return;
            view.ShowEditor();
            BaseEdit ed = view.ActiveEditor;
            TextBoxBase tb = ed == null ? null : ed.TypingBox;
            if (tb == null || tb.ReadOnly) return;
            string s = e.KeyChar.ToString();
            RepositoryItemTextEdit ti = ed.props as RepositoryItemTextEdit;
            if (ti != null && !ti.MaskData.Accepts(s)) return;
            tb.Text = s;
            tb.SelectionStart = s.Length;
            e.Handled = true;
        }

        /// <summary>Keys for the view (its KeyDown first), whether the grid or its open editor has the focus.</summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (HandleKey(keyData)) return true;
            return base.ProcessCmdKey(ref msg, keyData);
        }

        bool HandleKey(Keys keyData)
        {
            Keys k = keyData & Keys.KeyCode;
            bool shift = (keyData & Keys.Shift) != 0, ctrl = (keyData & Keys.Control) != 0;
            BaseEdit ed = view.ActiveEditor;
            bool editing = ed != null && ed.ContainsFocus;
            if (!editing && !Focused) return false;
            if (k == Keys.ShiftKey || k == Keys.ControlKey || k == Keys.Menu) return false;
            if (view.RaiseKeyDown(new KeyEventArgs(keyData))) return true;
            if (view.ActiveEditor != ed) return true;
            bool list = editing && (ed.Inner is ComboBox || ed.Inner is NumericUpDown);
            switch (k)
            {
                case Keys.Enter:
                    if (editing) { if (view.PostEditor() && view.OptionsNavigation.EnterMoveNextColumn) NextColumn(1); }
                    else if (view.GroupAt(view.FocusedRowHandle) != null) view.ToggleGroup(view.FocusedRowHandle, null);
                    else if (view.OptionsNavigation.EnterMoveNextColumn) NextColumn(1);
                    else view.ShowEditor();
                    return true;
                case Keys.Tab:
                    if (!view.PostEditor()) return true;
                    NextColumn(shift ? -1 : 1);
                    return true;
                case Keys.Escape:
                    if (!editing && view.FocusedRowHandle != NewItem) return false;
                    view.CancelEdit();
                    Focus();
                    return true;
                case Keys.F2:
                    if (!editing) view.ShowEditor();
                    return !editing;
                case Keys.Up: case Keys.Down: case Keys.PageUp: case Keys.PageDown:
                    if (list) return false;
                    if (!view.PostEditor()) return true;
                    int page = Math.Max(1, DisplayedRowCount(false) - 1);
                    view.MoveDisplay(k == Keys.Up ? -1 : k == Keys.Down ? 1 : k == Keys.PageUp ? -page : page, true);
                    return true;
                case Keys.Home: case Keys.End:
                    if (editing || !ctrl) return false;
                    view.MoveDisplay(k == Keys.Home ? 0 : view.DisplayCount - 1, false);
                    return true;
                case Keys.Left: case Keys.Right:
                    if (editing) return false;
                    if (view.GroupAt(view.FocusedRowHandle) != null) { view.ToggleGroup(view.FocusedRowHandle, k == Keys.Right); return true; }
                    NextColumn(k == Keys.Left ? -1 : 1, false);
                    return true;
                case Keys.A:
                    if (editing || !ctrl || !view.OptionsSelection.MultiSelect) return false;
                    view.SelectAll();
                    return true;
            }
            return false;
        }

        /// <summary>Focuses the next (or previous) shown column; past the last one, the first column of the next row.</summary>
        void NextColumn(int step, bool wrap = true)
        {
            int i = host.ColumnOf(view.FocusedColumn) + step;
            if (i >= 0 && i < host.Shown.Count) { view.FocusedColumn = host.Shown[i]; return; }
            if (!wrap || host.Shown.Count == 0) return;
            int before = view.FocusedRowHandle;
            if (before == NewItem && step > 0)
            {
                // Past the last column of the new-item row the row is committed and a fresh new-item row focused.
                view.EndRowEdit();
                view.MoveFocus(NewItem, host.Shown[0]);
                return;
            }
            view.MoveDisplay(step, true);
            if (view.FocusedRowHandle != before || before == NewItem) view.FocusedColumn = host.Shown[step > 0 ? 0 : host.Shown.Count - 1];
        }
    }
}
