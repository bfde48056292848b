/*
 * A tab page that shows the rows of one class from a shared DataTable in a group grid and lets the
 * user regroup, delete and edit them. Initial must be called before use: it enables the buttons,
 * builds the columns and binds a view filtered by the base filter plus 类索引 equal to this page's
 * Tag, sorted by 组索引. The Tag's sign records the multi-select state, and toggling the check box
 * flips both the Tag and the 类索引 of every row it shows. The button handlers rewrite 组索引 or delete
 * rows through that view, and add and delete requests go out to the owner through AddEvent and
 * DeleteEvent.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace brareria.VelvaFen.LibManager
{
	/// <summary>
	/// GroupControl 的摘要说明。
	/// </summary>
	internal sealed class GroupControl : System.Windows.Forms.TabPage
	{
		public GroupDataGrid groupDataGrid1;
		private System.Windows.Forms.CheckBox checkBoxRadio;
		public System.Windows.Forms.Button buttonDelOwn;
		private System.Windows.Forms.Button buttonDel;
		private System.Windows.Forms.Button buttonAddType;
		private System.Windows.Forms.Button buttonCombine;
		private System.Windows.Forms.Button buttonRefresh;
		private System.Windows.Forms.Button buttonSingleGroup;

		/// <summary> 
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Raised after the user confirms 删除本类 and before this page deletes its own rows, so
		/// handlers still see them.
		/// </summary>
		[Category("GroupControlTabPage"),Description("删除类事件")]
		public event EventHandler DeleteEvent;
		[Category("GroupControlTabPage"),Description("新加类事件")]
		public event EventHandler AddEvent;

		/// <summary>
		/// Kept by Initial and reused whenever a view is rebuilt. It must be a non-empty
		/// expression, because " And ..." is appended to it.
		/// </summary>
		private string	m_strBaseFilter = null;

		public GroupControl()
		{
			// Windows 窗体设计器支持所必需的
			InitializeComponent();
		}

		/// <summary>
		/// Tag must hold a boxed int, since it is cast with (int) here and elsewhere.
		/// AttachBaseControl.InitialCallbackTable runs before InitialDataGridColumn because the
		/// combo column binds to m_dtCallback.
		/// </summary>
		public void Initial(bool bEdit,DataTable dtTable,string strBaseFilter)
		{
			buttonRefresh.Enabled		=
			buttonSingleGroup.Enabled	=
			buttonDelOwn.Enabled		=
			buttonDel.Enabled			=
			buttonAddType.Enabled		=
			buttonCombine.Enabled		= 
			checkBoxRadio.Enabled		= bEdit;

			AttachBaseControl.InitialCallbackTable();
			groupDataGrid1.InitialTableStyle(false);
			groupDataGrid1.MapTableName		= dtTable.TableName;
			InitialDataGridColumn(bEdit);

			//各种过滤条件
			m_strBaseFilter = strBaseFilter;

			// For example, with Tag 3 the filter becomes "<base> And 类索引=3".
			DataView dvGrid	= new DataView(dtTable,m_strBaseFilter + " And 类索引=" + this.Tag,"组索引",DataViewRowState.CurrentRows | DataViewRowState.ModifiedCurrent);

			// An empty view leaves multi-select off. Otherwise a negative Tag (for example -3)
			// means it was turned on earlier.
			if(dvGrid.Count == 0)
			{
				//第一次加载
				this.checkBoxRadio.Checked = false;
			}
			else
			{
				//非第一次加载
				this.checkBoxRadio.Checked = (int)this.Tag < 0;
			}				

			// Rows are never added through the grid. SetOtherValue fills in the key columns of
			// rows added elsewhere.
			dvGrid.AllowNew			= false;
			dvGrid.AllowEdit		= bEdit;
			dvGrid.AllowDelete		= bEdit;
			
			this.groupDataGrid1.DataSource	= dvGrid;
			Utility.SetDataGridImeMode(this.groupDataGrid1);
			groupDataGrid1.ResetRowColumn();
		}

		/// <summary> 
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) components.Dispose();

			this.groupDataGrid1.Dispose();
			base.Dispose(disposing);
		}

		#region 组件设计器生成的代码
		/// <summary> 
		/// 设计器支持所需的方法 - 不要使用代码编辑器 
		/// 修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.groupDataGrid1		= new GroupDataGrid();
			this.checkBoxRadio		= new System.Windows.Forms.CheckBox();
			this.buttonDelOwn		= new System.Windows.Forms.Button();
			this.buttonDel			= new System.Windows.Forms.Button();
			this.buttonAddType		= new System.Windows.Forms.Button();
			this.buttonCombine		= new System.Windows.Forms.Button();
			this.buttonRefresh		= new System.Windows.Forms.Button();
			this.buttonSingleGroup	= new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.groupDataGrid1)).BeginInit();
			this.SuspendLayout();
			// groupDataGrid1
			this.groupDataGrid1.AllowSorting	= false;
			this.groupDataGrid1.Anchor			= ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.groupDataGrid1.CaptionVisible	= false;
			this.groupDataGrid1.ColumnWidthFixed	= false;
			this.groupDataGrid1.DataMember		= "";
			this.groupDataGrid1.DefaultFilter	= "";
			this.groupDataGrid1.GroupField		= "组索引";
			this.groupDataGrid1.HeaderForeColor	= System.Drawing.SystemColors.ControlText;
			this.groupDataGrid1.IsRadioCheck	= true;
			this.groupDataGrid1.MapTableName	= null;
			this.groupDataGrid1.Name			= "groupDataGrid1";
			this.groupDataGrid1.NeedFilter		= false;
			this.groupDataGrid1.RowHeadersVisible	= false;
			this.groupDataGrid1.RowHeaderWidth	= 7;
			this.groupDataGrid1.RowHeightFixed	= true;
			this.groupDataGrid1.Size			= new System.Drawing.Size(568, 212);
			this.groupDataGrid1.TabIndex		= 0;
			this.groupDataGrid1.TreatDblClickRow	= false;
			this.groupDataGrid1.TreatEnterToTab	= true;
			this.groupDataGrid1.UseAutoColor	= true;
			this.groupDataGrid1.UseCheck		= false;
			// checkBoxRadio
			this.checkBoxRadio.Anchor	= ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.checkBoxRadio.Location	= new System.Drawing.Point(8, 216);
			this.checkBoxRadio.Name		= "checkBoxRadio";
			this.checkBoxRadio.Size		= new System.Drawing.Size(80, 24);
			this.checkBoxRadio.TabIndex	= 1;
			this.checkBoxRadio.Text		= "允许多选";
			this.checkBoxRadio.CheckedChanged += new System.EventHandler(this.checkBoxRadio_CheckedChanged);
			// buttonDelOwn
			this.buttonDelOwn.Anchor	= ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.buttonDelOwn.Location	= new System.Drawing.Point(176, 216);
			this.buttonDelOwn.Name		= "buttonDelOwn";
			this.buttonDelOwn.Size		= new System.Drawing.Size(80, 24);
			this.buttonDelOwn.TabIndex	= 3;
			this.buttonDelOwn.Text		= "删除本类";
			this.buttonDelOwn.Click		+= new EventHandler(buttonDelOwn_Click);
			// buttonDel
			this.buttonDel.Anchor	= ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonDel.Location	= new System.Drawing.Point(408, 216);
			this.buttonDel.Name		= "buttonDel";
			this.buttonDel.Size		= new System.Drawing.Size(56, 24);
			this.buttonDel.TabIndex	= 6;
			this.buttonDel.Text		= "删除";
			this.buttonDel.Click	+= new EventHandler(buttonDel_Click);
			// buttonAddType
			this.buttonAddType.Anchor	= ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.buttonAddType.Location	= new System.Drawing.Point(88, 216);
			this.buttonAddType.Name	= "buttonAddType";
			this.buttonAddType.Size	= new System.Drawing.Size(80, 24);
			this.buttonAddType.TabIndex = 2;
			this.buttonAddType.Text	= "新加一类";
			this.buttonAddType.Click += new System.EventHandler(this.buttonAddType_Click);
			// buttonCombine
			this.buttonCombine.Anchor	= ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonCombine.Location	= new System.Drawing.Point(472, 216);
			this.buttonCombine.Name		= "buttonCombine";
			this.buttonCombine.Size	= new System.Drawing.Size(88, 24);
			this.buttonCombine.TabIndex	= 7;
			this.buttonCombine.Text		= "合并为一组";
			this.buttonCombine.Click += new System.EventHandler(this.buttonCombine_Click);
			// buttonRefresh
			this.buttonRefresh.Anchor	= ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonRefresh.Location	= new System.Drawing.Point(344, 216);
			this.buttonRefresh.Name		= "buttonRefresh";
			this.buttonRefresh.Size		= new System.Drawing.Size(56, 24);
			this.buttonRefresh.TabIndex	= 5;
			this.buttonRefresh.Text		= "刷新";
			this.buttonRefresh.Click	+= new EventHandler(buttonRefresh_Click);
			// buttonSingleGroup
			this.buttonSingleGroup.Anchor	= ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonSingleGroup.Location	= new System.Drawing.Point(272, 216);
			this.buttonSingleGroup.Name		= "buttonSingleGroup";
			this.buttonSingleGroup.Size		= new System.Drawing.Size(64, 24);
			this.buttonSingleGroup.TabIndex	= 4;
			this.buttonSingleGroup.Text		= "单条一组";
			this.buttonSingleGroup.Click	+= new System.EventHandler(this.buttonSingleGroup_Click);
			// GroupControl
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.buttonDelOwn,
																		  this.checkBoxRadio,
																		  this.groupDataGrid1,
																		  this.buttonDel,
																		  this.buttonAddType,
																		  this.buttonCombine,
																		  this.buttonRefresh,
																		  this.buttonSingleGroup});
			this.Name	= "GroupControl";
			this.Size	= new System.Drawing.Size(568, 240);
			((System.ComponentModel.ISupportInitialize)(this.groupDataGrid1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// DeleteEvent fires before the loop. The loop always deletes index 0 because a deleted row
		/// drops out of a CurrentRows view and the next row moves up to index 0.
		/// </summary>
		private void buttonDelOwn_Click(object sender, EventArgs e)
		{
			if(MessageBox.Show(this.FindForm(),"真的要删除本类吗?","提示",MessageBoxButtons.YesNo,MessageBoxIcon.Question) != DialogResult.Yes)
				return;

			if(DeleteEvent != null)
				DeleteEvent(this,e);

			DataView dv = groupDataGrid1.DataViewDataSource;
			if(dv != null)
				while(dv.Count > 0)
					dv.Delete(0);
		}

		private void buttonDel_Click(object sender, EventArgs e)
		{
			// Sends a Delete key-down to the grid's window so the grid's own delete handling
			// removes the current row.
			User32.SendMessage(this.groupDataGrid1.Handle,Msgs.WM_KEYDOWN,(uint)Keys.Delete,0);
		}

		private void buttonCombine_Click(object sender, System.EventArgs e)
		{
			// Commits any pending cell edit before selection is read.
			this.groupDataGrid1.EndEditDataGrid(true);

			DataView dv = groupDataGrid1.DataViewDataSource;
			if(dv == null)
				return;

			// The selected rows are copied out first because the view is sorted by 组索引, and
			// changing it would reorder the rows under a live index loop.
			System.Collections.ArrayList	list = new System.Collections.ArrayList();

			for(int i=0;i<dv.Count;i++)
			{
				if(this.groupDataGrid1.IsSelected(i))
					list.Add(dv[i].Row);
			}

			if(list.Count < 1)
			{
				MessageBox.Show(this.FindForm(),"请先选择合并项!","提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
				return;
			}

			this.groupDataGrid1.DataTableColumnChanged(false);
			
			// All selected rows get one fresh index, one past the highest existing group.
			int nIndex = GetNewGroupIndex(dv);

			foreach(DataRow dr in list)
			{
				dr["组索引"] = nIndex;
			}

			this.groupDataGrid1.DataTableColumnChanged(true);
			this.groupDataGrid1.ResetRowColumn();
		}

		private void buttonAddType_Click(object sender, System.EventArgs e)
		{
			if(AddEvent != null)
				AddEvent(this,e);
		}

		/// <summary>
		/// 设置Grid
		/// </summary>
		private void InitialDataGridColumn(bool bEdit)
		{
			System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumnSeq		= new System.Windows.Forms.DataGridTextBoxColumn();
			System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumnName	= new System.Windows.Forms.DataGridTextBoxColumn();
			System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumnStanSpec= new System.Windows.Forms.DataGridTextBoxColumn();
			System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumnUnit	= new System.Windows.Forms.DataGridTextBoxColumn();
			System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumnCount	= new System.Windows.Forms.DataGridTextBoxColumn();
			System.Windows.Forms.DataGridTextBoxColumn dataGridBackNumColumn;
			DataGridComboBoxColumn dataGridTextBoxColumnType						=new DataGridComboBoxColumn(new ComboValueChanged(ComboTypeChanged),ComboBoxStyle.DropDownList,null,null);
			System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumnOwnRemark=new System.Windows.Forms.DataGridTextBoxColumn();
			dataGridBackNumColumn = new DataGridTextBoxColumn();
			// dataGridTextBoxColumnSeq
			dataGridTextBoxColumnSeq.Format			= "";
			dataGridTextBoxColumnSeq.FormatInfo		= null;
			dataGridTextBoxColumnSeq.HeaderText		= "部标编码";
			dataGridTextBoxColumnSeq.MappingName	= "部标编码";
			dataGridTextBoxColumnSeq.NullText		= "";
			dataGridTextBoxColumnSeq.ReadOnly		= true;
			dataGridTextBoxColumnSeq.Width			= 75;
			// dataGridTextBoxColumnName
			dataGridTextBoxColumnName.Format		= "";
			dataGridTextBoxColumnName.FormatInfo	= null;
			dataGridTextBoxColumnName.HeaderText	= "名称";
			dataGridTextBoxColumnName.MappingName	= "名称";
			dataGridTextBoxColumnName.NullText		= "";
			dataGridTextBoxColumnName.ReadOnly		= true;
			dataGridTextBoxColumnName.Width			= 150;
			// dataGridTextBoxColumnStanSpec
			dataGridTextBoxColumnStanSpec.Format	= "";
			dataGridTextBoxColumnStanSpec.FormatInfo= null;
			dataGridTextBoxColumnStanSpec.HeaderText		= "规格型号";
			dataGridTextBoxColumnStanSpec.MappingName		= "规格型号";
			dataGridTextBoxColumnStanSpec.NullText			= "";
			dataGridTextBoxColumnStanSpec.ReadOnly			= true;
			dataGridTextBoxColumnStanSpec.Width				= 75;
			// dataGridTextBoxColumnUnit
			dataGridTextBoxColumnUnit.Format				= "";
			dataGridTextBoxColumnUnit.FormatInfo			= null;
			dataGridTextBoxColumnUnit.HeaderText			= "单位";
			dataGridTextBoxColumnUnit.MappingName			= "单位";
			dataGridTextBoxColumnUnit.NullText				= "";
			dataGridTextBoxColumnUnit.ReadOnly				= true;
			dataGridTextBoxColumnUnit.Width					= 75;
			// dataGridTextBoxColumnCount
			dataGridTextBoxColumnCount.Format		= "";
			dataGridTextBoxColumnCount.FormatInfo	= null;
			dataGridTextBoxColumnCount.HeaderText	= "数量";
			dataGridTextBoxColumnCount.MappingName	= "数量";
			dataGridTextBoxColumnCount.NullText		= "";
			dataGridTextBoxColumnCount.Width		= 75;
			// dataGridBackNumColumn
			dataGridBackNumColumn.Format = "";
			dataGridBackNumColumn.FormatInfo = null;
			dataGridBackNumColumn.HeaderText = "回收数量";
			dataGridBackNumColumn.MappingName = "回收数量";
			dataGridBackNumColumn.NullText = "";
			dataGridBackNumColumn.Width = 75;
			// dataGridTextBoxColumnOwnRemark
			dataGridTextBoxColumnOwnRemark.Format		= "";
			dataGridTextBoxColumnOwnRemark.FormatInfo	= null;
			dataGridTextBoxColumnOwnRemark.HeaderText	= "备注";
			dataGridTextBoxColumnOwnRemark.MappingName	= "备注";
			dataGridTextBoxColumnOwnRemark.NullText		= "";
			dataGridTextBoxColumnOwnRemark.Width		= 75;
			// dataGridTextBoxColumnType
			dataGridTextBoxColumnType.ColumnComboBox.DataSource		= AttachBaseControl.m_dtCallback.DefaultView;
			dataGridTextBoxColumnType.ColumnComboBox.DisplayMember	= "类别";
			dataGridTextBoxColumnType.ColumnComboBox.ValueMember	= "值";
			dataGridTextBoxColumnType.HeaderText					= "回收类别";
			dataGridTextBoxColumnType.MappingName					= "回收主材";
			dataGridTextBoxColumnType.NullText						= "";
			dataGridTextBoxColumnType.Width							= 60;

			this.groupDataGrid1.AddNOEditNewColumn(dataGridTextBoxColumnSeq);
			this.groupDataGrid1.AddNOEditNewColumn(dataGridTextBoxColumnName);
			this.groupDataGrid1.AddNOEditNewColumn(dataGridTextBoxColumnStanSpec);
			this.groupDataGrid1.AddNOEditNewColumn(dataGridTextBoxColumnUnit);
			if(bEdit)
			{
				this.groupDataGrid1.AddNewColumn(dataGridTextBoxColumnCount);
				this.groupDataGrid1.AddNewColumn(dataGridBackNumColumn);
				this.groupDataGrid1.AddNewColumn(dataGridTextBoxColumnType);
				this.groupDataGrid1.AddNewColumn(dataGridTextBoxColumnOwnRemark);
			}
			else
			{
				this.groupDataGrid1.AddNOEditNewColumn(dataGridTextBoxColumnCount);
				this.groupDataGrid1.AddNOEditNewColumn(dataGridBackNumColumn);
				this.groupDataGrid1.AddNOEditNewColumn(dataGridTextBoxColumnType);
				this.groupDataGrid1.AddNOEditNewColumn(dataGridTextBoxColumnOwnRemark);
			}
		}

		/// <summary>
		/// 类型修改处理函数
		/// </summary>
		private void ComboTypeChanged(int rowChanging,ref object newValue)
		{
			DataTable	dt = AttachBaseControl.m_dtCallback;
			DataView dvLines= new DataView(dt,null,"类别",DataViewRowState.CurrentRows | DataViewRowState.ModifiedCurrent);
			int	dvLinesIndex= dvLines.Find(newValue);
			if(dvLinesIndex < 0)
				return;

			int iLinesType = (int)dvLines[dvLinesIndex]["值"];
			if(iLinesType == 0)
				return;

			this.groupDataGrid1.DataTableColumnChanged(false);

			DataView	dvTemp	= this.groupDataGrid1.DataSource as DataView;

			//不去过滤类索引,组索引
			dvTemp = new DataView(dvTemp.Table,m_strBaseFilter,null,dvTemp.RowStateFilter);
			for(int i=0;i<dvTemp.Count;i++)
			{
				if(!dvTemp[i].Row["回收主材"].Equals(0))
					dvTemp[i].Row["回收主材"] = iLinesType;
			}

			this.groupDataGrid1.DataTableColumnChanged(true);
		}

		/// <summary>
		/// 产生组索引
		/// </summary>
		/// <param name="dv">dv中如果有数据则说明索引不是从零开始</param>
		private int GetNewGroupIndex(DataView dv)
		{
			int		iNewIndex = 1;	//默认值

			if(dv.Count > 0)
			{
				DataView		dvSort = new DataView(dv.Table,dv.RowFilter + " And 组索引<>" + GroupDataGrid.NoInGroupIndex,"组索引",dv.RowStateFilter);

				if(dvSort.Count > 0)
				{
					iNewIndex = (int)dvSort[dvSort.Count-1]["组索引"] + 1;		
				}
			}

			return iNewIndex;
		}

		/// <summary>
		/// 产生组索引
		/// 检查当前DataSet是否有数据,如果有数据则说明索引不是从零开始
		/// </summary>
		private int GetNewGroupIndex()
		{
			return GetNewGroupIndex(this.groupDataGrid1.DataViewDataSource);
		}

		/// <summary>
		/// Stamps a row created outside the grid with this page's class and the ungrouped marker.
		/// </summary>
		public void SetOtherValue(DataRow drNew)
		{
			drNew["类索引"]				= 	this.Tag;
			drNew["组索引"]				=	GroupDataGrid.NoInGroupIndex;
		}

		/// <summary>
		/// Negates the Tag, for example 3 becomes -3, and writes it to every row shown. The filter
		/// is then rebuilt so those same rows stay visible under the new class value.
		/// </summary>
		private void checkBoxRadio_CheckedChanged(object sender, System.EventArgs e)
		{
			this.groupDataGrid1.DataTableColumnChanged(false);
			DataView dv		= groupDataGrid1.DataViewDataSource;

			if(dv != null)
			{
				int		i_tag	= (int)this.Tag * -1;

				this.Tag		= i_tag;

				foreach(DataRowView dr in dv)
					dr.Row["类索引"]	= i_tag;

				dv.RowFilter	= m_strBaseFilter + " And 类索引=" + this.Tag;				
			}

			this.groupDataGrid1.DataTableColumnChanged(true);
		}

		/// <summary>
		/// Returns false when nothing is bound or the view is empty.
		/// </summary>
		public bool HasItems()
		{
			DataView dv = this.groupDataGrid1.DataViewDataSource;

			if(dv == null)
				return false;

			return dv.Count > 0;
		}

		private void buttonRefresh_Click(object sender, EventArgs e)
		{
			groupDataGrid1.ResetRowColumn();
		}

		/// <summary>
		/// Copies the rows first because renumbering 组索引 re-sorts the view. Each row then gets its
		/// own group, numbered 1, 2, 3 and so on in the current display order.
		/// </summary>
		private void buttonSingleGroup_Click(object sender, EventArgs e)
		{
			DataView dv		= groupDataGrid1.DataViewDataSource;
			if(dv == null)
				return;

			DataRow[] rows	= new DataRow[dv.Count];
			for(int i=0;i<dv.Count;i++)	
				rows[i]	= dv[i].Row;
			for(int i=0;i<rows.Length;i++)
				rows[i]["组索引"]	= i+1;

			groupDataGrid1.ResetRowColumn();
		}
	}
}
