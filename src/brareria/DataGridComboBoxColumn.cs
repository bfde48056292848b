/*
 * A DataGrid column that stores a combo box value but displays that value's text, and is edited
 * through a hidden ComboBox hosted in the grid's Controls. Edit places the combo over the cell and
 * selects the current item. When the user commits a selection, the ComboValueChanged callback may
 * change the chosen text; the handler then maps the text back to an item and writes that item's
 * ValueMember value into the cell. Commit, Abort and leaving the combo hide it again. m_source,
 * m_nRow and m_bEditing carry the cell being edited from Edit to the selection handler.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace brareria
{
	/// <summary>
	/// 下拉列表列选定新项时的通知：rowChanging 为所在行，newValue 为选定项的显示文字。
	/// 处理者可改写 newValue，写入单元格的是显示文字为 newValue 的那一项的值。
	/// </summary>
	public delegate void ComboValueChanged(int rowChanging, ref object newValue);

	/// <summary>
	/// 下拉列表列：单元格保存 ColumnComboBox 的 ValueMember 值，显示 DisplayMember 文字；
	/// 编辑时在单元格上放下拉框，选定一项即写回单元格。
	/// </summary>
	public class DataGridComboBoxColumn : DataGridTextBoxColumn
	{
		private ComboBox m_comboBox;
		private ComboValueChanged m_valueChanged;
		private CurrencyManager m_source = null;
		private int m_nRow = -1;
		/// <summary>
		/// True only between Edit showing the combo and HideComboBox; outside that window,
		/// selection events are ignored.
		/// </summary>
		private bool m_bEditing = false;

		public DataGridComboBoxColumn(ComboValueChanged valueChanged, ComboBoxStyle style, object dataSource)
			: this(valueChanged, style, dataSource, null)
		{
		}

		/// <param name="dataSource">下拉框的数据源，null 时以后经 ColumnComboBox 设置</param>
		/// <param name="displayMember">下拉框的显示列，null 时以后经 ColumnComboBox 设置</param>
		public DataGridComboBoxColumn(ComboValueChanged valueChanged, ComboBoxStyle style, object dataSource, string displayMember)
			: base()
		{
			m_valueChanged = valueChanged;
			m_comboBox = new ComboBox();
			m_comboBox.DropDownStyle = style;
			m_comboBox.Visible = false;
			if (dataSource != null)
				m_comboBox.DataSource = dataSource;
			if (displayMember != null)
				m_comboBox.DisplayMember = displayMember;
			m_comboBox.SelectionChangeCommitted += new EventHandler(ComboBox_SelectionChangeCommitted);
			m_comboBox.Leave += new EventHandler(ComboBox_Leave);
		}

		/// <summary>
		/// 编辑用的下拉框（设置其 DataSource、DisplayMember、ValueMember）
		/// </summary>
		public ComboBox ColumnComboBox
		{
			get { return m_comboBox; }
		}

		protected override void SetDataGridInColumn(DataGrid value)
		{
			base.SetDataGridInColumn(value);
			// Moving the combo from its old grid to the new one means at most one grid hosts it.
			if (m_comboBox.Parent != null)
				m_comboBox.Parent.Controls.Remove(m_comboBox);
			if (value != null)
				value.Controls.Add(m_comboBox);
		}

		/// <summary>
		/// 单元格显示选项文字
		/// </summary>
		protected override object GetColumnValueAtRow(CurrencyManager source, int rowNum)
		{
			object value = base.GetColumnValueAtRow(source, rowNum);
			object text = GetDisplayText(value);
			// When no item matches, or ValueMember is empty, the stored value itself is shown.
			return text == null ? value : text;
		}

		protected override void Edit(CurrencyManager source, int rowNum, Rectangle bounds, bool readOnly, string instantText, bool cellIsVisible)
		{
			base.Edit(source, rowNum, bounds, readOnly, instantText, cellIsVisible);
			// Read-only or hidden cells keep the base TextBox editor, and the combo stays hidden.
			if (readOnly || this.ReadOnly || !cellIsVisible)
				return;

			m_source = source;
			m_nRow = rowNum;
			this.TextBox.Visible = false;
			object text = GetDisplayText(base.GetColumnValueAtRow(source, rowNum));
			// A value with no matching item leaves the combo with no selection (-1).
			m_comboBox.SelectedIndex = (text == null) ? -1 : m_comboBox.FindStringExact(text.ToString());
			m_comboBox.Bounds = bounds;
			m_comboBox.Visible = true;
			m_comboBox.BringToFront();
			m_comboBox.Focus();
			m_bEditing = true;
		}

		protected override bool Commit(CurrencyManager dataSource, int rowNum)
		{
			// The combo is hidden whatever base.Commit returns.
			bool bResult = base.Commit(dataSource, rowNum);
			HideComboBox();
			return bResult;
		}

		protected override void Abort(int rowNum)
		{
			HideComboBox();
			base.Abort(rowNum);
		}

		private void HideComboBox()
		{
			if (m_bEditing)
			{
				m_bEditing = false;
				m_comboBox.Visible = false;
			}
		}

		private void ComboBox_SelectionChangeCommitted(object sender, EventArgs e)
		{
			if (!m_bEditing || m_source == null)
				return;
			object newValue = m_comboBox.Text;
			if (m_valueChanged != null)
				m_valueChanged(m_nRow, ref newValue);

			// The callback may have changed the text, so the item is looked up again by the
			// returned text; text that matches no item writes nothing.
			int nIndex = m_comboBox.FindStringExact(newValue == null ? "" : newValue.ToString());
			if (nIndex < 0)
				return;
			// nIndex is a position in the combo and is used to index GetList(), so the combo's
			// items must be in the same order as that list.
			object item = GetList()[nIndex];
			// Without a ValueMember, the text itself is stored.
			object value = m_comboBox.ValueMember.Length > 0 ? GetMemberValue(item, m_comboBox.ValueMember) : newValue;
			ColumnStartedEditing(m_comboBox);
			SetColumnValueAtRow(m_source, m_nRow, value);
			Invalidate();
		}

		private void ComboBox_Leave(object sender, EventArgs e)
		{
			HideComboBox();
		}

		/// <summary>
		/// 值对应的选项文字；找不到时为 null
		/// </summary>
		private object GetDisplayText(object value)
		{
			// Without a ValueMember there is no mapping from value to text, so callers show the
			// raw value.
			if (value == null || value == DBNull.Value || m_comboBox.ValueMember.Length == 0)
				return null;
			string strValue = value.ToString();
			foreach (object item in GetList())
			{
				// Values are compared as strings: an int 5 matches the string "5", but not a
				// decimal 5.0, which prints as "5.0".
				if (Convert.ToString(GetMemberValue(item, m_comboBox.ValueMember)) == strValue)
					return m_comboBox.DisplayMember.Length > 0 ? GetMemberValue(item, m_comboBox.DisplayMember) : item;
			}
			return null;
		}

		private IList GetList()
		{
			object source = m_comboBox.DataSource;
			// A DataTable is an IListSource, so its default view is searched; a plain IList is
			// used as it is, and otherwise the combo's own Items are used.
			if (source is IListSource)
				return ((IListSource)source).GetList();
			if (source is IList)
				return (IList)source;
			return m_comboBox.Items;
		}

		private static object GetMemberValue(object item, string member)
		{
			// Find is called with ignoreCase true, so member names match regardless of case; an
			// unknown member gives null.
			PropertyDescriptor prop = TypeDescriptor.GetProperties(item).Find(member, true);
			return prop == null ? null : prop.GetValue(item);
		}
	}
}
