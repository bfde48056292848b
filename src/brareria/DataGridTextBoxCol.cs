/*
 * Looks each cell value up in a DataView set by SetDisAndSourceValue and shows the matching
 * display column instead of the value. The lookup is a linear scan that compares values as
 * strings, so each cell drawn costs one pass over the view.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace brareria
{
	/// <summary>
	/// 文本列：单元格保存的是值（如 来源ID），显示的是另一表中与之对应的名称（如 来源名称）。
	/// 未设对照表、或对照表中找不到该值时，照原值显示。
	/// </summary>
	public class DataGridTextBoxCol : GARLETORTextBoxColumn
	{
		private DataView m_dvSource = null;
		private string m_strDisplayMember = "";
		private string m_strValueMember = "";

		public DataGridTextBoxCol()
			: base()
		{
		}

		/// <summary>
		/// 设置对照表：source 中 valueMember 列等于单元格值的行，显示其 displayMember 列
		/// </summary>
		public void SetDisAndSourceValue(DataView source, string displayMember, string valueMember)
		{
			m_dvSource = source;
			m_strDisplayMember = displayMember;
			m_strValueMember = valueMember;
			// Repainting makes every cell show the new mapping at once.
			this.Invalidate();
		}

		protected override object GetColumnValueAtRow(CurrencyManager source, int rowNum)
		{
			object value = base.GetColumnValueAtRow(source, rowNum);
			if (m_dvSource == null || value == null || value == DBNull.Value)
				return value;
			string strValue = value.ToString();
			foreach (DataRowView drv in m_dvSource)
			{
				if (Convert.ToString(drv[m_strValueMember]) == strValue)
					return drv[m_strDisplayMember];
			}
			return value;
		}
	}
}
