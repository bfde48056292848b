/*
 * Shows rows of a bound table grouped by a group field, with an optional check column and a
 * background colour for each group. InitialTableStyle must run first: it creates the only table
 * style, and the column, mapping and UseCheck members are no-ops or fail without it. AddNewColumn
 * and AddNOEditNewColumn then fill the style. ResetRowColumn sorts the view by group and writes a
 * Color into each row's "颜色" column, which GroupDataGridTextBoxColumn.Paint reads back. WndProc
 * handles clicks on the check column itself, writing "选择" for the whole group and, in radio mode,
 * clearing every other group.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using brareria;

namespace brareria
{
	[DefaultPropertyAttribute("IsRadioCheck")]
	public class GroupDataGrid: TurbDataGrid
	{
		/// <summary>
		/// Read-only display column whose background comes from the row's "颜色" value instead of the
		/// grid's own brush.
		/// </summary>
		internal class GroupDataGridTextBoxColumn:DataGridTextBoxColumn
		{
			/// <summary>
			/// Copies binding and display settings, so the new column shows the same field as
			/// srcColumn without adding srcColumn itself to the grid.
			/// </summary>
			public GroupDataGridTextBoxColumn(DataGridTextBoxColumn srcColumn)
			{
				this.PropertyDescriptor = srcColumn.PropertyDescriptor;
				this.Alignment			= srcColumn.Alignment;
				this.Format				= srcColumn.Format;
				this.FormatInfo			= srcColumn.FormatInfo;
				this.HeaderText			= srcColumn.HeaderText;
				this.MappingName		= srcColumn.MappingName;
				this.NullText			= srcColumn.NullText;
				this.ReadOnly			= srcColumn.ReadOnly;
				this.Width				= srcColumn.Width;
			}
			/// <summary>
			/// source.Current is used only to reach the DataView; if there is no current
			/// DataRowView, the default brush is kept.
			/// </summary>
			protected override void Paint(Graphics g, Rectangle rect, CurrencyManager source, int nRow, Brush bkBrush, Brush forBursh, bool bRightToLeft)
			{
				DataRowView currDataRowView = source.Current as DataRowView;
				if(null != currDataRowView)
				{
					DataView dataView = currDataRowView.DataView;
					// nRow indexes the view rather than the table, so colours follow the order set
					// by ResetRowColumn; the "颜色" column must hold Color values for this cast.
					Color gridColor = (System.Drawing.Color) dataView[nRow]["颜色"];
					// 空白行使用原来的颜色
					if(!gridColor.Equals(Color.White))
						bkBrush = new SolidBrush(gridColor);
				}
				base.Paint (g, rect, source, nRow, bkBrush, forBursh, bRightToLeft);
			}


			/// <summary>
			/// Left empty so a cell never enters edit mode and no text box appears.
			/// </summary>
			protected override void Edit(CurrencyManager source, 
				int rowNum,
				Rectangle bounds, 
				bool readOnly, 
				string instantText,
				bool cellIsVisible)
			{
			}
		
		}

		/// <summary>
		/// Win32 left-button down and double-click message ids, checked in WndProc.
		/// </summary>
		private const int WM_LBUTTONDOWN	= 0x0201;
		private const int WM_LBUTTONDBLCLK	= 0x0203;

		private System.Windows.Forms.DataGridBoolColumn dataGridBoolColumn1;
		private bool m_bIsRadioCheck	= true;			// 分组之间是否是只有一个可选
		private bool m_bUseAutoColor	= true;			// 是否使用自动颜色区分分组
		private bool m_bUseCheck		= true;
		private String m_strGroupField	= "组别";		// 组别字段名
		private DataGridTableStyle dataGridTableStyle1 = null;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Group value that marks a row as belonging to no group; ResetRowColumn paints such rows
		/// White. It is static, so every instance shares it.
		/// </summary>
		public static int NoInGroupIndex
		{
			get{return m_nNoInGroupIndex;}
		}
		public GroupDataGrid(): base()
		{
			InitializeComponent();
			RowHeightFixed = true;
		}



		/// <summary>
		/// A second call returns at once, so bAddCheckColumn from the first call wins. The check
		/// column is added before any other column, making it column 0, which WndProc's hit test
		/// relies on.
		/// </summary>
		public virtual void InitialTableStyle(bool bAddCheckColumn)
		{
			if(null != dataGridTableStyle1)		// 清理过重复调用
				return;
			this.dataGridTableStyle1 = new System.Windows.Forms.DataGridTableStyle();
			this.TableStyles.Add(this.dataGridTableStyle1);
			this.dataGridTableStyle1.AllowSorting = false;
			this.dataGridTableStyle1.DataGrid = this;
			this.dataGridTableStyle1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			// Left empty here; MapTableName must later be set to the bound table's name for the
			// style to apply.
			this.dataGridTableStyle1.MappingName = "";
			// 添加"选择"列
			if(bAddCheckColumn)				// 是否要添加选择列
			{
				this.dataGridBoolColumn1 = new System.Windows.Forms.DataGridBoolColumn();
				this.dataGridBoolColumn1.AllowNull = false;
				this.dataGridBoolColumn1.FalseValue = false;
				this.dataGridBoolColumn1.HeaderText = "选择";
				this.dataGridBoolColumn1.MappingName = "选择";
				this.dataGridBoolColumn1.NullText = "";
				this.dataGridBoolColumn1.NullValue = false;
				this.dataGridBoolColumn1.TrueValue = true;
				this.dataGridBoolColumn1.Width = 40;
				dataGridTableStyle1.GridColumnStyles.Add(dataGridBoolColumn1);
			}
			else
				this.dataGridBoolColumn1 = null;
		}
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing);
		}
		/// <summary> 
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.AllowSorting = false;
			this.RowHeadersVisible = false;
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();

		}
		[
			CategoryAttribute("GroupDataGrid"),
			DescriptionAttribute("设置或获取是否是组间互斥")
		]
		public bool IsRadioCheck
		{
			get{return m_bIsRadioCheck;}
			set{m_bIsRadioCheck = value;}
		}
		[
			CategoryAttribute("GroupDataGrid"),
			DescriptionAttribute("设置或获取是否使用自动颜色")
		]
		public bool UseAutoColor
		{
			get{return m_bUseAutoColor;}
			set{m_bUseAutoColor = value;}
		}
		/// <summary>
		/// The click is handled here instead of by the grid, so the toggle happens on a single
		/// press. It runs only for a Cell hit in column 0 while the check column is in the style.
		/// </summary>
		protected override void WndProc(ref System.Windows.Forms.Message m)
		{
			if(m_bUseCheck && (m.Msg == WM_LBUTTONDOWN || m.Msg == WM_LBUTTONDBLCLK))
			{
				// The Point(int) constructor takes x from the low word and y from the high word of
				// LParam.
				DataGrid.HitTestInfo htInfo = this.HitTest(new Point(m.LParam.ToInt32()));
				if(htInfo.Type == DataGrid.HitTestType.Cell && htInfo.Column == 0 && dataGridBoolColumn1 != null && null != dataGridTableStyle1)
				{
					// 是点击选择列的选按钮
					if(dataGridTableStyle1.GridColumnStyles.Contains(dataGridBoolColumn1))
					{
						DataView dataView = this.DataViewDataSource;
						if(null != dataView)
						{
							// htInfo.Row is a view index, so it is resolved through the view to
							// the underlying row.
							DataRow currRow = dataView[htInfo.Row].Row;
							bool bSelected = !((bool)currRow["选择"]);

							currRow["选择"] = bSelected;
							// AcceptChanges commits the toggle, so selection does not leave the
							// row in a modified RowState.
							currRow.AcceptChanges();
							// 查询同组的设置为true
							Object	objGroupName = currRow[m_strGroupField];
							// Example: rows in groups A, A, B, with B checked. Checking the first
							// A row sets both A rows true and, in radio mode, B false. Unchecking
							// clears only the clicked group.
							foreach(DataRowView dataRowView in dataView)
							{
								DataRow	tmpRow = dataRowView.Row;
								if(tmpRow != currRow)
								{
									// 同组
									if(tmpRow[m_strGroupField].Equals(objGroupName))
										tmpRow["选择"] = bSelected;
									else
									{
										if(m_bIsRadioCheck)				// 组间互斥
										{
											if(bSelected)
												tmpRow["选择"] = false;			// 反选
										}
									}
									tmpRow.AcceptChanges();
								}
							}
							// Returning skips base.WndProc, so the grid never processes this
							// click.
							return;
						}
					}
				}
			}
			base.WndProc (ref m);
		}

		/// <summary>
		/// Has no body; ResetRowColumn calls it with false before its updates and with true after
		/// them.
		/// </summary>
		public void DataTableColumnChanged(bool bAdd)
		{}

		[
			CategoryAttribute("GroupDataGrid"),
			DescriptionAttribute("设置或获取组别字段名")
		]
		public String GroupField
		{
			get{return m_strGroupField;}
			set{m_strGroupField = value;}
		}
		[
			CategoryAttribute("GroupDataGrid"),
			DescriptionAttribute("设置或获取映射的表名")
		]
		public String MapTableName
		{
			// Returns null, and the setter does nothing, until InitialTableStyle has created the
			// style.
			get{if(null == dataGridTableStyle1)
					return null;
				else
					return dataGridTableStyle1.MappingName;

			}
			set{if(null != dataGridTableStyle1)
					dataGridTableStyle1.MappingName = value;
			}
		}
		[
			CategoryAttribute("GroupDataGrid"),
			DescriptionAttribute("设置或获取使用选择")
		]
		public bool UseCheck
		{
			get
			{
				return m_bUseCheck;
			}
			// Turning the option on rebuilds the collection with the check column first, so [Name,
			// Qty] becomes [check, Name, Qty]. Because the loop skips the check column, it is
			// never added twice.
			set 
			{
				m_bUseCheck = value;
				if(null != dataGridTableStyle1 && null != dataGridBoolColumn1)
				{
					if(!m_bUseCheck)
					{
						dataGridTableStyle1.GridColumnStyles.Remove(dataGridBoolColumn1);
					}
					else
					{
						ArrayList arrPre = new ArrayList();
						arrPre.Add(dataGridBoolColumn1);
						foreach(DataGridColumnStyle column in dataGridTableStyle1.GridColumnStyles)
							if(column != dataGridBoolColumn1)
								arrPre.Add(column);
						dataGridTableStyle1.GridColumnStyles.Clear();
						dataGridTableStyle1.GridColumnStyles.AddRange((DataGridColumnStyle[])arrPre.ToArray(typeof(DataGridColumnStyle)));
					}
				}
			}
		}
		[
			CategoryAttribute("GroupDataGrid"),
			DescriptionAttribute("获取DataGridTableStyle")
		]
		public DataGridTableStyle GroupDataGridTableStyle
		{
			get{return dataGridTableStyle1;}
		}
		private static int m_nNoInGroupIndex = int.MaxValue;	// Int32.Maximum
		/// <summary>
		/// Also removes the check column; its reference is kept, so setting UseCheck to true puts
		/// it back.
		/// </summary>
		public void ClearAllColumn()
		{
			if(null != dataGridTableStyle1)
				dataGridTableStyle1.GridColumnStyles.Clear();
		}
		/// <summary>
		/// m_bUseCheck is left as it is, but WndProc's Contains test then stops toggling.
		/// </summary>
		public void RemoveCheckColumn()
		{
			if(null != dataGridTableStyle1 && null != dataGridBoolColumn1)
				dataGridTableStyle1.GridColumnStyles.Remove(dataGridBoolColumn1);
		}
		/// <summary>
		/// Wraps srcColumn in a coloured, non-editable column.
		/// </summary>
		public void AddNOEditNewColumn(DataGridTextBoxColumn srcColumn)
		{
			DataGridTextBoxColumn	column = new GroupDataGridTextBoxColumn(srcColumn);

			dataGridTableStyle1.GridColumnStyles.Add(column);
		}
		/// <summary>
		/// Adds srcColumn as it is: editable, with no group colouring.
		/// </summary>
		public void AddNewColumn(DataGridTextBoxColumn srcColumn)
		{
			dataGridTableStyle1.GridColumnStyles.Add(srcColumn);
		}



		/// <summary>
		/// Sorting keeps each group's rows together, so the colour changes only at group
		/// boundaries. Example with sorted int groups 1, 1, 2, 3, int.MaxValue: SkyBlue, SkyBlue,
		/// LightSteelBlue, SkyBlue, White.
		/// </summary>
		public void ResetRowColumn()
		{
			DataView dataView = this.DataViewDataSource;
			if(null == dataView)
				return;
			try
			{
				DataTableColumnChanged(false);
				dataView.Sort = m_strGroupField;

				Object			objGroupName	= null;
				System.Drawing.Color	tmpColor		= System.Drawing.Color.White;
				Color[] groupColors = new Color[]{Color.SkyBlue, Color.LightSteelBlue};
				int		nIndex = 0;

				foreach(DataRowView dataRowView in dataView)
				{
					DataRow dataRow = dataRowView.Row;
					if(this.m_bUseAutoColor)
					{
						Object itemGroupName = dataRow[m_strGroupField];
						// On the first row objGroupName is null, so the first group always starts
						// a new colour.
						if(!itemGroupName.Equals(objGroupName))
						{
							objGroupName = itemGroupName;
							// This matches only a boxed Int32 equal to int.MaxValue; a no-group
							// row keeps nIndex, so the next group continues the alternation.
							if(!objGroupName.Equals(m_nNoInGroupIndex))
							{
								if(nIndex == groupColors.Length)
									nIndex = 0;
								tmpColor = groupColors[nIndex++];
							}
							else		// NoInGroup
							{
								tmpColor = Color.White;
							}
						}
					}
					// When UseAutoColor is false, tmpColor stays White for every row. The value is
					// written only when it differs, which avoids a row change when the colour is
					// already right.
					if(!dataRow["颜色"].Equals(tmpColor))
						dataRow["颜色"] = tmpColor;
				}
			}
			finally
			{
				// Runs even if the sort or a missing column throws.
				DataTableColumnChanged(true);
			}
		}
	}

}
