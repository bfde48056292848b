/*
 * Pins a DataGrid's column widths. Construction records each column width of the grid's first
 * table style and hooks that column's WidthChanged event, and any later resize restores all
 * recorded widths. The table style and its columns must exist before construction, or nothing is
 * recorded.
 */
using System;
using System.Collections;
using System.Windows.Forms;
namespace brareria
{
	public class FixWidthDataGrid
	{
		DataGrid theGrid;
		ArrayList widArr = new ArrayList();
		public FixWidthDataGrid(DataGrid grid1)
		{
			theGrid = grid1;
			PushAllColumnWidth(grid1);
		}
		private void PushAllColumnWidth(DataGrid grid1)
		{
			if(grid1.TableStyles.Count>0)
			{
				GridColumnStylesCollection col1 = grid1.TableStyles[0].GridColumnStyles;
				if(col1.Count>0)
				{
					for(int i=0;i<col1.Count;i++)
					{
						widArr.Add(col1[i].Width);
						col1[i].WidthChanged += new EventHandler(this.FixGrid_ColumnWidthChanged);
					}
				}
			}
		}
		private void FixGrid_ColumnWidthChanged(object sender, EventArgs e)
		{
			if(theGrid.TableStyles.Count>0)
			{
				GridColumnStylesCollection col1 = theGrid.TableStyles[0].GridColumnStyles;
				if(col1.Count>0)
				{
					for(int i=0;i<col1.Count;i++)
					{
						// Relies on widArr having one entry per column, in the same order as at
						// construction.
						col1[i].Width =(int) widArr[i];
					}
				}
			}
		}
	}
}
