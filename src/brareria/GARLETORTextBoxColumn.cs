/*
 * Declares two delegate types and a DataGrid text column that asks its CheckCellEnabled
 * subscribers, through IsCellEnabled, whether a row's cell is enabled. Paint uses the answer to
 * swap in the BrushColor background, and Edit uses it to refuse editing. When IsBound is false,
 * reads return the row number and writes are dropped. With no subscriber, every cell counts as
 * enabled.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace brareria
{
	/// <summary>
	/// 单元格可否编辑的询问，处理者设置 e.EnableValue
	/// </summary>
	public delegate void EnableCellEventHandler(object sender, DataGridEnableEventArgs e);

	/// <summary>
	/// 删除项目的请求
	/// </summary>
	public delegate void DelItemRequest(object sender, EventArgs e);

	/// <summary>
	/// 文本列：每个单元格绘制和编辑前引发 CheckCellEnabled，不可编辑的单元格以 BrushColor 为底色且不进入编辑；
	/// IsBound 为 false 时该列显示行序号而不是数据。
	/// </summary>
	public class GARLETORTextBoxColumn : System.Windows.Forms.DataGridTextBoxColumn
	{
		/// <summary>
		/// Color.Empty means no special background, and then Paint never calls IsCellEnabled.
		/// </summary>
		private Color m_colorBrush = Color.Empty;
		private int m_nCol = 0;
		private bool m_bIsBound = true;

		public event EnableCellEventHandler CheckCellEnabled;

		public GARLETORTextBoxColumn()
			: base()
		{
		}

		/// <summary>
		/// 不可编辑单元格的底色
		/// </summary>
		[Category("GARLETORTextBoxColumn"), Description("不可编辑单元格的底色")]
		public Color BrushColor
		{
			get { return m_colorBrush; }
			set { m_colorBrush = value; }
		}

		/// <summary>
		/// CheckCellEnabled 中报告的列号
		/// </summary>
		[Category("GARLETORTextBoxColumn"), DefaultValue(0), Description("本列的列号")]
		public int Col
		{
			get { return m_nCol; }
			set { m_nCol = value; }
		}

		/// <summary>
		/// false：本列显示行序号（从 1 开始），不显示也不写回数据
		/// </summary>
		[Category("GARLETORTextBoxColumn"), DefaultValue(true), Description("是否显示绑定的数据")]
		public bool IsBound
		{
			get { return m_bIsBound; }
			set { m_bIsBound = value; }
		}

		/// <summary>
		/// 询问 nRow 行本列的单元格能否编辑
		/// </summary>
		internal bool IsCellEnabled(int nRow)
		{
			// The args start as enabled. Every subscriber gets the same args object, so with
			// several subscribers the last value written to EnableValue wins.
			DataGridEnableEventArgs e = new DataGridEnableEventArgs(nRow, m_nCol, true);
			if (CheckCellEnabled != null)
				CheckCellEnabled(this, e);
			return e.EnableValue;
		}

		protected override object GetColumnValueAtRow(CurrencyManager source, int rowNum)
		{
			if (!m_bIsBound)
				return (rowNum + 1).ToString();
			return base.GetColumnValueAtRow(source, rowNum);
		}

		protected override void SetColumnValueAtRow(CurrencyManager source, int rowNum, object value)
		{
			if (!m_bIsBound)
				return;
			base.SetColumnValueAtRow(source, rowNum, value);
		}

		protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, Brush backBrush, Brush foreBrush, bool alignToRight)
		{
			// Selected rows keep the grid's selection brush, so the disabled colour never hides a
			// selection.
			bool bSelected = (this.DataGridTableStyle != null && this.DataGridTableStyle.DataGrid != null && this.DataGridTableStyle.DataGrid.IsSelected(rowNum));
			if (!bSelected && !m_colorBrush.IsEmpty && !IsCellEnabled(rowNum))
			{
				// The temporary brush is disposed after the base paint. The caller's backBrush is
				// left untouched.
				using (Brush brush = new SolidBrush(m_colorBrush))
				{
					base.Paint(g, bounds, source, rowNum, brush, foreBrush, alignToRight);
				}
				return;
			}
			base.Paint(g, bounds, source, rowNum, backBrush, foreBrush, alignToRight);
		}

		protected override void Edit(CurrencyManager source, int rowNum, Rectangle bounds, bool readOnly, string instantText, bool cellIsVisible)
		{
			// Row-number cells and disabled cells never open the editor, whatever readOnly says.
			if (!m_bIsBound || !IsCellEnabled(rowNum))
				return;
			base.Edit(source, rowNum, bounds, readOnly, instantText, cellIsVisible);
		}
	}
}
