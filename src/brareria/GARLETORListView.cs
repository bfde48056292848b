/*
 * Shows the rows of a DataTable in a ListView. Setup stores header texts, column names, widths and
 * a row filter, builds the headers and wires column-click sorting. ReFillData then wraps each new
 * table in a filtered DataView and rebuilds the items. Setup must run first, since it creates the
 * sorter that SetType uses.
 */
using System;
using System.Windows.Forms;
using System.Data;

namespace brareria
{
    public class GARLETORListView : ListView
    {
        private ListViewSorter sorter;
        public GARLETORListView()
        {
        }

        private DataTable m_dt;
        private string[] m_headList;
        private string[] m_colList;
        private DataView m_dv;
        private string m_filterStr;
        private int[] m_colWidth;

        /// <summary>
        /// colWidht needs at least as many entries as headList; colList, not headList, decides
        /// which data columns fill each row.
        /// </summary>
        public void Setup(string[] headList, string[] colList, int[] colWidht, string filStr)
        {
            m_headList = headList;
            m_colList = colList;
            m_filterStr = filStr;
            m_colWidth = colWidht;

            sorter = new ListViewSorter();
            Initialize();
            this.ColumnClick += new ColumnClickEventHandler(sorter.OnListViewColumnClick);
        }

        private void Initialize()
        {
            int i = 0;
            foreach (string col in m_headList)
            {
                ColumnHeader ch = new ColumnHeader();
                ch.Text = col;
                ch.TextAlign = HorizontalAlignment.Left;
                ch.Width = m_colWidth[i++];
                this.Columns.Add(ch);
            }
        }

        /// <summary>
        /// Matches substrings of the full type name in order, so any name containing "Int" (UInt32
        /// too) is Integer before later checks, Decimal counts as Float and DateTime as Date.
        /// </summary>
        private ListViewCompareType CheckType(Type tt)
        {
            string name = tt.FullName;
            if (name.IndexOf("Int") >= 0)
            {
                return ListViewCompareType.Integer;
            }
            else if (name.IndexOf("Double") >= 0 ||
                  name.IndexOf("Decimal") >= 0 ||
                  name.IndexOf("Float") >= 0)
            {
                return ListViewCompareType.Float;
            }
            else if (name.IndexOf("String") >= 0 || name.IndexOf("Char") >= 0)
            {
                return ListViewCompareType.String;
            }
            else if (name.IndexOf("Date") >= 0)
            {
                return ListViewCompareType.Date;
            }
            else
            {
                return ListViewCompareType.None;
            }
        }

        public void SetType(ListViewCompareType[] typeList)
        {
            sorter.SetColumns(typeList);
        }

        public void FillValues()
        {

            foreach (DataRowView dr in m_dv)
            {
                // colList must hold at least one entry; the row view stays in Tag so a selected
                // item leads back to its data row.
                ListViewItem item = new ListViewItem(dr[m_colList[0]].ToString());
                item.Tag = dr;
                for (int i = 1; i < m_colList.Length; i++)
                {
                    item.SubItems.Add(dr[m_colList[i]].ToString());
                }
                this.Items.Add(item);
            }
        }

        public void ReFillData(DataTable dt)
        {
            m_dt = dt;
            // The row-state filter leaves out deleted rows and shows current values of modified
            // ones; the sort string is empty, so rows keep table order.
            m_dv = new DataView(m_dt, m_filterStr, "", DataViewRowState.Added | DataViewRowState.ModifiedCurrent | DataViewRowState.Unchanged);
            this.Items.Clear();
            FillValues();
        }
    }
}
