/*
 * Extends the WinForms DataGrid with column-header filter drop-downs and a few input behaviours. A
 * left click on a column header, when NeedFilter is on, calls ShowFilterList. It raises
 * FilterRequestEvent to ask whether the column can be filtered, then FilterValuesRequestEvent for
 * the list contents, and shows a reused ListBox child. Picking an item goes through
 * CommitFilterList, which raises ValueChangingEvent and stores or removes that column's filter
 * text, then raises ValueChangedEvent. The grid never filters data itself; callers apply RowFilter
 * to their view. Other overrides map Enter to Tab, turn a second click into a row double-click,
 * block resize drags and auto-select whole rows.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace brareria
{
	/// <summary>
	/// 数据网格基类：列头下拉过滤、固定行高与列宽、回车跳到下一单元格、双击行事件、整行选择。
	/// 过滤时由 FilterRequestEvent 决定某列能否过滤，FilterValuesRequestEvent 给出下拉列表的内容，
	/// 选中一项时 ValueChangingEvent 给出该列的过滤条件，然后引发 ValueChangedEvent；
	/// RowFilter 是缺省过滤与各列过滤的组合，由使用者放到数据视图上。
	/// </summary>
	public class TurbDataGrid : System.Windows.Forms.DataGrid
	{
		#region 事件参数与委托
		/// <summary>
		/// 询问某列是否有过滤下拉框
		/// </summary>
		public class FilterEventArgs : EventArgs
		{
			private int m_nColumn;
			/// <summary>
			/// Stays false unless a handler sets it, so a column with no handler gets no drop-down
			/// and ShowFilterList returns false.
			/// </summary>
			private bool m_bHasFilter = false;

			public FilterEventArgs(int nColumn)
			{
				m_nColumn = nColumn;
			}

			public int Column
			{
				get { return m_nColumn; }
			}

			public bool HasFilter
			{
				get { return m_bHasFilter; }
				set { m_bHasFilter = value; }
			}
		}

		/// <summary>
		/// 取某列过滤下拉框的内容
		/// </summary>
		public class FilterValuesEventArgs : EventArgs
		{
			private int m_nColumn;
			/// <summary>
			/// When this is left null, ShowFilterList shows nothing and returns false.
			/// </summary>
			private DataTable m_dtSource = null;
			private string m_strDisplayMember = "";
			private string m_strValueMember = "";
			/// <summary>
			/// The default -1 measures every item; with 500 items and a value of 20, only the first
			/// 20 set the width.
			/// </summary>
			private int m_nMeasureWidthCount = -1;

			public FilterValuesEventArgs(int nColumn)
			{
				m_nColumn = nColumn;
			}

			public int Column
			{
				get { return m_nColumn; }
			}

			public DataTable DataSource
			{
				get { return m_dtSource; }
				set { m_dtSource = value; }
			}

			public string DisplayMember
			{
				get { return m_strDisplayMember; }
				set { m_strDisplayMember = value; }
			}

			public string ValueMember
			{
				get { return m_strValueMember; }
				set { m_strValueMember = value; }
			}

			/// <summary>
			/// 计算下拉框宽度时量取的项数，-1 为全部
			/// </summary>
			public int MeasureWidthCount
			{
				get { return m_nMeasureWidthCount; }
				set { m_nMeasureWidthCount = value; }
			}
		}

		/// <summary>
		/// 过滤下拉框中选中了一项；处理者给出该列的过滤条件，或取消
		/// </summary>
		public class ValueChangeEventArgs : EventArgs
		{
			private int m_nColumn;
			private int m_nIndex;
			private string m_strText;
			private string m_strValue;
			/// <summary>
			/// Cancel leaves the stored column filters unchanged and suppresses ValueChangedEvent.
			/// </summary>
			private bool m_bCancel = false;
			/// <summary>
			/// When Filter is true but FilterText is null or empty, CommitFilterList removes the
			/// column's filter as if Filter were false.
			/// </summary>
			private bool m_bFilter = true;
			private string m_strFilterText = "";

			public ValueChangeEventArgs(int nColumn, int nIndex, string strText, string strValue)
			{
				m_nColumn = nColumn;
				m_nIndex = nIndex;
				m_strText = strText;
				m_strValue = strValue;
			}

			public int Column
			{
				get { return m_nColumn; }
			}

			/// <summary>
			/// 选中项在下拉框中的序号
			/// </summary>
			public int Index
			{
				get { return m_nIndex; }
			}

			/// <summary>
			/// 选中项的显示文字
			/// </summary>
			public string Text
			{
				get { return m_strText; }
			}

			/// <summary>
			/// 选中项的值
			/// </summary>
			public string Value
			{
				get { return m_strValue; }
			}

			public bool Cancel
			{
				get { return m_bCancel; }
				set { m_bCancel = value; }
			}

			/// <summary>
			/// true：该列按 FilterText 过滤；false：取消该列的过滤
			/// </summary>
			public bool Filter
			{
				get { return m_bFilter; }
				set { m_bFilter = value; }
			}

			public string FilterText
			{
				get { return m_strFilterText; }
				set { m_strFilterText = value; }
			}
		}

		public delegate void FilterRequestEventHandler(object sender, FilterEventArgs e);
		public delegate void FilterValuesRequestEventHandler(object sender, FilterValuesEventArgs e);
		public delegate void ValueChangeEventHandler(object sender, ValueChangeEventArgs e);
		#endregion

		/// <summary>
		/// Windows key-down message id, compared against incoming messages in ProcessKeyPreview.
		/// </summary>
		private const int WM_KEYDOWN = 0x0100;

		private bool m_bTreatEnterToTab = false;
		private bool m_bTreatDblClickRow = false;
		private bool m_bRowHeightFixed = false;
		private bool m_bColumnWidthFixed = false;
		private bool m_bFullRowSelect = false;
		private bool m_bNeedFilter = false;
		private string m_strDefaultFilter = "";
		/// <summary>
		/// 列号 -> 该列的过滤条件
		/// </summary>
		private SortedList m_columnFilters = new SortedList();
		/// <summary>
		/// Created on the first filterable header click and reused for every later column, as a
		/// child control of the grid.
		/// </summary>
		private ListBox m_listFilter = null;
		/// <summary>
		/// Column whose values the list currently shows; CommitFilterList uses it as the key for
		/// the new filter.
		/// </summary>
		private int m_nFilterColumn = -1;
		/// <summary>
		/// Row selected by FullRowSelect, kept so it can be unselected when the current row moves;
		/// -1 means none.
		/// </summary>
		private int m_nAutoSelectedRow = -1;

		public event EventHandler DblClickRow;
		public event FilterRequestEventHandler FilterRequestEvent;
		public event FilterValuesRequestEventHandler FilterValuesRequestEvent;
		public event ValueChangeEventHandler ValueChangingEvent;
		public event EventHandler ValueChangedEvent;

		public TurbDataGrid()
			: base()
		{
		}

		#region 属性
		[Category("TurbDataGrid"), DefaultValue(false), Description("回车跳到下一单元格")]
		public bool TreatEnterToTab
		{
			get { return m_bTreatEnterToTab; }
			set { m_bTreatEnterToTab = value; }
		}

		[Category("TurbDataGrid"), DefaultValue(false), Description("双击行时引发 DblClickRow")]
		public bool TreatDblClickRow
		{
			get { return m_bTreatDblClickRow; }
			set { m_bTreatDblClickRow = value; }
		}

		[Category("TurbDataGrid"), DefaultValue(false), Description("不能拖动改变行高")]
		public bool RowHeightFixed
		{
			get { return m_bRowHeightFixed; }
			set { m_bRowHeightFixed = value; }
		}

		[Category("TurbDataGrid"), DefaultValue(false), Description("不能拖动改变列宽")]
		public bool ColumnWidthFixed
		{
			get { return m_bColumnWidthFixed; }
			set { m_bColumnWidthFixed = value; }
		}

		[Category("TurbDataGrid"), DefaultValue(false), Description("当前单元格不可编辑时选中整行")]
		public bool FullRowSelect
		{
			get { return m_bFullRowSelect; }
			set { m_bFullRowSelect = value; }
		}

		[Category("TurbDataGrid"), DefaultValue(false), Description("点击列头弹出过滤下拉框")]
		public bool NeedFilter
		{
			get { return m_bNeedFilter; }
			set
			{
				m_bNeedFilter = value;
				// Turning filtering off hides any open list but keeps the stored column filters.
				if (!m_bNeedFilter)
					HideFilterList();
			}
		}

		[Category("TurbDataGrid"), DefaultValue(""), Description("与各列过滤一起使用的缺省过滤条件")]
		public string DefaultFilter
		{
			get { return m_strDefaultFilter; }
			// Null is stored as an empty string so GetRowFilter can test Length without a null
			// check.
			set { m_strDefaultFilter = (value == null) ? "" : value; }
		}

		/// <summary>
		/// 缺省过滤与全部列过滤的组合
		/// </summary>
		[Browsable(false)]
		public string RowFilter
		{
			// Passing -1 excludes no column, so every stored column filter is included.
			get { return GetRowFilter(-1); }
		}

		/// <summary>
		/// 网格所显示的数据视图
		/// </summary>
		[Browsable(false)]
		public DataView DataViewDataSource
		{
			get
			{
				// The currency manager's list is preferred because it follows DataMember; the
				// fallbacks cover a grid with no binding context yet.
				CurrencyManager cm = GetCurrencyManager();
				if (cm != null)
					return cm.List as DataView;

				object ds = this.DataSource;
				if (ds is DataView)
					return (DataView)ds;
				if (ds is DataTable)
					return ((DataTable)ds).DefaultView;
				// A DataSet resolves only when DataMember is exactly one of its table names; any
				// other member gives null.
				if (ds is DataSet && ((DataSet)ds).Tables.Contains(this.DataMember))
					return ((DataSet)ds).Tables[this.DataMember].DefaultView;
				return null;
			}
		}
		#endregion

		#region 过滤
		/// <summary>
		/// 缺省过滤与除 nColumn 以外各列过滤的组合，nColumn 为 -1 时包含全部列
		/// </summary>
		public string GetRowFilter(int nColumn)
		{
			// Example: default "A>0" and column filters {2:"B='x'", 5:"C=1"}; GetRowFilter(5)
			// gives "(A>0) And (B='x')". A single part comes back without parentheses. SortedList
			// orders parts by column number.
			ArrayList parts = new ArrayList();
			if (m_strDefaultFilter.Length > 0)
				parts.Add(m_strDefaultFilter);
			foreach (DictionaryEntry entry in m_columnFilters)
			{
				// Keys are ints because CommitFilterList inserts them as ints; the cast depends on
				// that.
				if ((int)entry.Key != nColumn)
					parts.Add((string)entry.Value);
			}

			if (parts.Count == 0)
				return "";
			if (parts.Count == 1)
				return (string)parts[0];
			string[] filters = new string[parts.Count];
			for (int i = 0; i < parts.Count; i++)
				filters[i] = "(" + (string)parts[i] + ")";
			return string.Join(" And ", filters);
		}

		/// <summary>
		/// 清除缺省过滤和各列过滤
		/// </summary>
		public void ClearAllFilter()
		{
			HideFilterList();
			// No ValueChangedEvent is raised here, so the caller must reapply RowFilter itself.
			m_columnFilters.Clear();
			m_strDefaultFilter = "";
		}

		/// <summary>
		/// 换一个数据视图显示，原来各列的过滤不再有效
		/// </summary>
		public void ResetDataSource(DataView dv)
		{
			// Keeps DefaultFilter but drops column filters, since column numbers may mean
			// different fields in the new view; the source is reassigned only when it differs.
			HideFilterList();
			m_columnFilters.Clear();
			m_nAutoSelectedRow = -1;
			if (this.DataSource != dv)
			{
				this.DataSource = dv;
			}
		}

		protected virtual void OnFilterRequest(FilterEventArgs e)
		{
			if (FilterRequestEvent != null)
				FilterRequestEvent(this, e);
		}

		protected virtual void OnFilterValuesRequest(FilterValuesEventArgs e)
		{
			if (FilterValuesRequestEvent != null)
				FilterValuesRequestEvent(this, e);
		}

		protected virtual void OnValueChanging(ValueChangeEventArgs e)
		{
			if (ValueChangingEvent != null)
				ValueChangingEvent(this, e);
		}

		protected virtual void OnValueChanged(EventArgs e)
		{
			if (ValueChangedEvent != null)
				ValueChangedEvent(this, e);
		}

		/// <summary>
		/// 点击列头：该列可过滤时弹出下拉框
		/// </summary>
		private bool ShowFilterList(int nColumn, int x, int y)
		{
			// Returning false lets OnMouseDown fall through to the base header handling.
			FilterEventArgs eFilter = new FilterEventArgs(nColumn);
			OnFilterRequest(eFilter);
			if (!eFilter.HasFilter)
				return false;

			FilterValuesEventArgs eValues = new FilterValuesEventArgs(nColumn);
			OnFilterValuesRequest(eValues);
			if (eValues.DataSource == null)
				return false;

			if (m_listFilter == null)
			{
				m_listFilter = new ListBox();
				m_listFilter.IntegralHeight = false;
				m_listFilter.Visible = false;
				m_listFilter.MouseUp += new MouseEventHandler(FilterList_MouseUp);
				m_listFilter.KeyDown += new KeyEventHandler(FilterList_KeyDown);
				m_listFilter.LostFocus += new EventHandler(FilterList_LostFocus);
				this.Controls.Add(m_listFilter);
			}

			// Detaching first means the new DisplayMember and ValueMember are not checked against
			// the previous table's columns; the new source is bound after both are set.
			m_listFilter.DataSource = null;
			m_listFilter.DisplayMember = (eValues.DisplayMember == null) ? "" : eValues.DisplayMember;
			m_listFilter.ValueMember = (eValues.ValueMember == null) ? "" : eValues.ValueMember;
			m_listFilter.DataSource = eValues.DataSource;
			m_nFilterColumn = nColumn;

			// 位置：点击的列的左边，列头的下面
			Rectangle rcColumn = Rectangle.Empty;
			try
			{
				// GetCellBounds needs a current row; with no rows, or if it throws, the width
				// stays zero and the click x is used as the left edge.
				if (this.VisibleRowCount > 0 && this.CurrentRowIndex >= 0)
					rcColumn = this.GetCellBounds(this.CurrentRowIndex, nColumn);
			}
			catch
			{
			}
			int nLeft = (rcColumn.Width > 0) ? rcColumn.Left : x;
			int nWidth = Math.Max(rcColumn.Width, MeasureFilterListWidth(eValues.MeasureWidthCount));
			// Height shows 1 to 12 rows. Example: ItemHeight 13 and 30 items gives 12*13+4=160;
			// with y=10, top is 18, and a 150-pixel client clips it to max(132, 17)=132.
			int nItems = Math.Min(Math.Max(m_listFilter.Items.Count, 1), 12);
			int nHeight = nItems * m_listFilter.ItemHeight + 4;
			int nTop = y + 8;
			if (nTop + nHeight > this.ClientSize.Height)
				nHeight = Math.Max(this.ClientSize.Height - nTop, m_listFilter.ItemHeight + 4);
			// Shifts left so the list stays inside the grid; a 120-wide list at x=300 in a
			// 380-wide client moves to 260, never below 0.
			if (nLeft + nWidth > this.ClientSize.Width)
				nLeft = Math.Max(this.ClientSize.Width - nWidth, 0);

			m_listFilter.Bounds = new Rectangle(nLeft, nTop, nWidth, nHeight);
			// No item starts selected, so pressing Enter at once commits nothing, because
			// CommitFilterList returns on index -1.
			m_listFilter.SelectedIndex = -1;
			m_listFilter.Visible = true;
			m_listFilter.BringToFront();
			// Focus is needed for the key handler; losing it later hides the list through
			// FilterList_LostFocus.
			m_listFilter.Focus();
			return true;
		}

		private int MeasureFilterListWidth(int nMeasureCount)
		{
			// Result is the widest item text, at least 60 pixels, plus the scrollbar width and 8;
			// a 90-pixel item with a 17-pixel scrollbar gives 115.
			int nWidth = 60;
			int nCount = m_listFilter.Items.Count;
			// A count of 0 measures nothing and yields the 60-pixel minimum; a count above the
			// item count measures all items.
			if (nMeasureCount >= 0 && nMeasureCount < nCount)
				nCount = nMeasureCount;
			using (Graphics g = m_listFilter.CreateGraphics())
			{
				for (int i = 0; i < nCount; i++)
				{
					string strText = m_listFilter.GetItemText(m_listFilter.Items[i]);
					int nText = (int)Math.Ceiling(g.MeasureString(strText, m_listFilter.Font).Width);
					nWidth = Math.Max(nWidth, nText);
				}
			}
			return nWidth + SystemInformation.VerticalScrollBarWidth + 8;
		}

		private void HideFilterList()
		{
			if (m_listFilter != null && m_listFilter.Visible)
			{
				m_listFilter.Visible = false;
			}
		}

		/// <summary>
		/// 下拉框中选定一项：取该列的过滤条件
		/// </summary>
		private void CommitFilterList()
		{
			if (m_listFilter == null || !m_listFilter.Visible)
				return;
			// Index and column are read before hiding, since the list may be refilled by later
			// events.
			int nIndex = m_listFilter.SelectedIndex;
			int nColumn = m_nFilterColumn;
			if (nIndex < 0)
				return;

			string strText = m_listFilter.GetItemText(m_listFilter.SelectedItem);
			// SelectedValue is used only when ValueMember was given; otherwise the item itself is
			// converted to text.
			object value = (m_listFilter.ValueMember.Length > 0) ? m_listFilter.SelectedValue : m_listFilter.SelectedItem;
			// Null and DBNull both become an empty string for the handler.
			string strValue = (value == null || value is DBNull) ? "" : value.ToString();
			HideFilterList();
			// Focus returns to the grid before the events, so handlers see the grid active.
			this.Focus();

			ValueChangeEventArgs e = new ValueChangeEventArgs(nColumn, nIndex, strText, strValue);
			OnValueChanging(e);
			if (e.Cancel)
				return;

			// The filter text replaces any earlier filter for this column; one filter per column.
			if (e.Filter && e.FilterText != null && e.FilterText.Length > 0)
				m_columnFilters[nColumn] = e.FilterText;
			else
				m_columnFilters.Remove(nColumn);
			OnValueChanged(EventArgs.Empty);
		}

		private void FilterList_MouseUp(object sender, MouseEventArgs e)
		{
			// IndexFromPoint guards against clicks on empty space below the last item, which would
			// otherwise commit the still-selected item.
			if (e.Button == MouseButtons.Left && m_listFilter.IndexFromPoint(e.X, e.Y) >= 0)
				CommitFilterList();
		}

		private void FilterList_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
			{
				e.Handled = true;
				CommitFilterList();
			}
			else if (e.KeyCode == Keys.Escape)
			{
				e.Handled = true;
				// Escape closes the list without raising any event or changing filters.
				HideFilterList();
				this.Focus();
			}
		}

		private void FilterList_LostFocus(object sender, EventArgs e)
		{
			HideFilterList();
		}
		#endregion

		#region 编辑
		private CurrencyManager GetCurrencyManager()
		{
			if (this.DataSource == null || this.BindingContext == null)
				return null;
			// Returns null when there is no source or binding context; every editing helper treats
			// null as nothing to do.
			return this.BindingContext[this.DataSource, this.DataMember] as CurrencyManager;
		}

		private DataGridColumnStyle GetCurrentColumnStyle()
		{
			CurrencyManager cm = GetCurrencyManager();
			if (cm == null)
				return null;
			ITypedList typedList = cm.List as ITypedList;
			string strListName = (typedList == null) ? "" : typedList.GetListName(null);
			// Table styles are matched by the list name; when none matches, null is returned, so
			// EndEditDataGrid skips the cell and IsCurrentCellEditable reports false.
			if (!this.TableStyles.Contains(strListName))
				return null;
			GridColumnStylesCollection columns = this.TableStyles[strListName].GridColumnStyles;
			int nColumn = this.CurrentCell.ColumnNumber;
			if (nColumn < 0 || nColumn >= columns.Count)
				return null;
			return columns[nColumn];
		}

		/// <summary>
		/// 结束当前单元格及当前行的编辑，使输入的值进入数据行
		/// </summary>
		public void EndEditDataGrid()
		{
			EndEditDataGrid(true);
		}

		/// <summary>
		/// 结束当前单元格的编辑；bEndCurrentEdit 为 true 时同时结束当前行的编辑
		/// </summary>
		public void EndEditDataGrid(bool bEndCurrentEdit)
		{
			DataGridColumnStyle column = GetCurrentColumnStyle();
			if (column != null && this.CurrentRowIndex >= 0)
			{
				// The false argument commits the cell's pending text instead of discarding it.
				this.EndEdit(column, this.CurrentRowIndex, false);
			}
			if (bEndCurrentEdit)
			{
				CurrencyManager cm = GetCurrencyManager();
				// Pushes the row's pending edit into the data row; skipped on an empty list.
				if (cm != null && cm.Count > 0)
					cm.EndCurrentEdit();
			}
		}

		/// <summary>
		/// 当前单元格能否编辑：网格、列都不是只读，GARLETORTextBoxColumn 的单元格也允许编辑
		/// </summary>
		private bool IsCurrentCellEditable()
		{
			if (this.ReadOnly)
				return false;
			DataGridColumnStyle column = GetCurrentColumnStyle();
			if (column == null || column.ReadOnly)
				return false;
			GARLETORTextBoxColumn textColumn = column as GARLETORTextBoxColumn;
			// This column type decides editability per row, so one column can mix editable and
			// locked cells.
			if (textColumn != null)
				return textColumn.IsCellEnabled(this.CurrentRowIndex);
			return true;
		}

		protected override void OnCurrentCellChanged(EventArgs e)
		{
			base.OnCurrentCellChanged(e);
			if (!m_bFullRowSelect)
				return;

			int nRow = this.CurrentRowIndex;
			CurrencyManager cm = GetCurrencyManager();
			if (cm == null || nRow < 0 || nRow >= cm.Count)
				return;
			// 可编辑的单元格不选整行，否则编辑框会被关掉
			if (IsCurrentCellEditable())
				return;
			// Only the row this code selected earlier is unselected, and only while still in range
			// and selected.
			if (m_nAutoSelectedRow >= 0 && m_nAutoSelectedRow != nRow && m_nAutoSelectedRow < cm.Count && this.IsSelected(m_nAutoSelectedRow))
				this.UnSelect(m_nAutoSelectedRow);
			this.Select(nRow);
			m_nAutoSelectedRow = nRow;
		}

		/// <summary>
		/// 回车当作 Tab 键：移到下一单元格
		/// </summary>
		protected override bool ProcessDialogKey(Keys keyData)
		{
			if (m_bTreatEnterToTab && keyData == Keys.Enter)
			{
				// Enter is replayed to the grid as a Tab key so the grid's own Tab navigation
				// moves the cell.
				return this.ProcessGridKey(new KeyEventArgs(Keys.Tab));
			}
			return base.ProcessDialogKey(keyData);
		}

		protected override bool ProcessKeyPreview(ref Message m)
		{
			// Catches Enter coming from the cell's edit box, which ProcessDialogKey may not see;
			// only a plain Enter qualifies, so modified Enter keys pass through.
			if (m_bTreatEnterToTab && m.Msg == WM_KEYDOWN && (Keys)(int)m.WParam == Keys.Enter && Control.ModifierKeys == Keys.None)
			{
				return this.ProcessGridKey(new KeyEventArgs(Keys.Tab));
			}
			return base.ProcessKeyPreview(ref m);
		}

		protected virtual void OnDblClickRow(EventArgs e)
		{
			if (DblClickRow != null)
				DblClickRow(this, e);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			// Any mouse press in the grid closes an open filter list first.
			HideFilterList();
			if (e.Button == MouseButtons.Left)
			{
				DataGrid.HitTestInfo hti = this.HitTest(e.X, e.Y);
				switch (hti.Type)
				{
					case DataGrid.HitTestType.ColumnHeader:
						// Returning skips base handling of the header click while the list is
						// shown.
						if (m_bNeedFilter && ShowFilterList(hti.Column, e.X, e.Y))
							return;
						break;
					case DataGrid.HitTestType.ColumnResize:
						// Returning before the base call stops the resize drag from starting.
						if (m_bColumnWidthFixed)
							return;
						break;
					case DataGrid.HitTestType.RowResize:
						if (m_bRowHeightFixed)
							return;
						break;
					case DataGrid.HitTestType.Cell:
					case DataGrid.HitTestType.RowHeader:
						// Only the second click of a double click is diverted; the first still
						// goes to the base grid normally.
						if (m_bTreatDblClickRow && e.Clicks > 1)
						{
							// 第二次点击不再进入编辑，只当作双击行
							if (this.CurrentRowIndex != hti.Row)
								this.CurrentRowIndex = hti.Row;
							OnDblClickRow(EventArgs.Empty);
							return;
						}
						break;
				}
			}
			base.OnMouseDown(e);
		}
		#endregion
	}
}
