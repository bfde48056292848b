/*
 * Sorts a ListView by the clicked column, comparing the cell text according to the type set for
 * each column. OnListViewColumnClick picks the column and the direction, then either attaches the
 * sorter or re-sorts. The list view then calls Compare, which reads that column's text from both
 * items, compares them through CompareText and negates the result for descending order.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Windows.Forms;

namespace brareria
{
	/// <summary>
	/// 列表列的比较方式
	/// </summary>
	public enum ListViewCompareType
	{
		None,
		String,
		Integer,
		Float,
		Date,
		DateTime,
		Caption_SortString,
	}

	/// <summary>
	/// 点击列头排序。SetColumns 给出每列的比较方式，点击同一列时升序、降序交替；
	/// 比较方式为 None 或未给出的列不排序。
	/// </summary>
	public class ListViewSorter : IComparer
	{
		/// <summary>
		/// Entry i is the compare type of column i; columns beyond the end count as None.
		/// </summary>
		private ListViewCompareType[] m_types = new ListViewCompareType[0];
		/// <summary>
		/// -1 together with SortOrder.None means no sort has been chosen, and Compare then returns
		/// 0 for every pair.
		/// </summary>
		private int m_nColumn = -1;
		private SortOrder m_order = SortOrder.None;

		public ListViewSorter()
		{
		}

		public void SetColumns(ListViewCompareType[] types)
		{
			// A new column set resets the sort state, so the next click sorts ascending.
			m_types = (types == null) ? new ListViewCompareType[0] : types;
			m_nColumn = -1;
			m_order = SortOrder.None;
		}

		private ListViewCompareType GetCompareType(int nColumn)
		{
			if (nColumn < 0 || nColumn >= m_types.Length)
				return ListViewCompareType.None;
			return m_types[nColumn];
		}

		public void OnListViewColumnClick(object sender, ColumnClickEventArgs e)
		{
			ListView listView = sender as ListView;
			if (listView == null || GetCompareType(e.Column) == ListViewCompareType.None)
				return;

			if (e.Column == m_nColumn)
			{
				// A repeated click turns Ascending into Descending and any other order into
				// Ascending.
				m_order = (m_order == SortOrder.Ascending) ? SortOrder.Descending : SortOrder.Ascending;
			}
			else
			{
				m_nColumn = e.Column;
				m_order = SortOrder.Ascending;
			}

			// Setting ListViewItemSorter already sorts the list, so Sort is called only when this
			// sorter is already attached.
			if (listView.ListViewItemSorter != this)
				listView.ListViewItemSorter = this;
			else
				listView.Sort();
		}

		private static string GetText(object item, int nColumn)
		{
			ListViewItem listItem = item as ListViewItem;
			if (listItem == null)
				return "";
			if (nColumn == 0)
				return listItem.Text;
			// A missing subitem reads as empty text.
			if (nColumn < listItem.SubItems.Count)
				return listItem.SubItems[nColumn].Text;
			return "";
		}

		public int Compare(object x, object y)
		{
			if (m_nColumn < 0 || m_order == SortOrder.None)
				return 0;

			string strX = GetText(x, m_nColumn);
			string strY = GetText(y, m_nColumn);
			int nResult = CompareText(GetCompareType(m_nColumn), strX, strY);
			return (m_order == SortOrder.Descending) ? -nResult : nResult;
		}

		private static int CompareText(ListViewCompareType type, string strX, string strY)
		{
			switch (type)
			{
				case ListViewCompareType.Integer:
				{
					long nX, nY;
					// Both sides must parse. For example, "9" against "10" gives 9 < 10, while the
					// text fallback would put "10" first.
					if (long.TryParse(strX.Trim(), out nX) && long.TryParse(strY.Trim(), out nY))
						return nX.CompareTo(nY);
					break;
				}
				case ListViewCompareType.Float:
				{
					decimal dX, dY;
					if (decimal.TryParse(strX.Trim(), out dX) && decimal.TryParse(strY.Trim(), out dY))
						return dX.CompareTo(dY);
					break;
				}
				case ListViewCompareType.Date:
				case ListViewCompareType.DateTime:
				{
					DateTime tX, tY;
					if (DateTime.TryParse(strX.Trim(), out tX) && DateTime.TryParse(strY.Trim(), out tY))
					{
						// Date drops the time part, so two values on the same day compare equal.
						if (type == ListViewCompareType.Date)
							return tX.Date.CompareTo(tY.Date);
						return tX.CompareTo(tY);
					}
					break;
				}
				case ListViewCompareType.Caption_SortString:
					// 中文标题按汉字的拼音顺序
					return CultureInfo.GetCultureInfo("zh-CN").CompareInfo.Compare(strX, strY);
			}
			// 无法按数值或日期比较的内容按文字比较
			return string.Compare(strX, strY, StringComparison.CurrentCulture);
		}
	}
}
