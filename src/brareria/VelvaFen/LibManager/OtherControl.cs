/*
 * Provides a base grid editor for one library's standard item table, where subclasses supply the
 * table names, the library field, the keys and the column layout. SetAllValue sets column
 * defaults, fills the caller's table through the adapter and builds the command generator that
 * SaveData later runs. It then binds a view sorted by 部标编码. EnableControls turns the edit right
 * and the subclass hooks into view permissions and button states. Delete, find, the
 * referencing-ration lookup and row-header drag all work on the rows that GetSelectedRows returns.
 * IsModified and SaveData first commit any pending grid edit.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using LANBERIO;
using NorvaNia;

namespace brareria.VelvaFen.LibManager
{
	/// <summary>
	/// 设备库、仪器仪表库等标准表的编辑：一个库的全部条目显示在 dataGrid1 中（按部标编码排序），
	/// 可查找、删除、查看引用条目的定额；子类给出表名、库ID字段、主键和表格列。
	/// </summary>
	internal class OtherControl : RightEditControl
	{
		protected TurbDataGrid dataGrid1;
		protected System.Windows.Forms.DataGridTableStyle dataGridTableStyle1;
		protected System.Windows.Forms.GroupBox groupBox1;
		protected System.Windows.Forms.Button buttonDel;
		protected System.Windows.Forms.Button buttonShowAttachRation;
		protected System.Windows.Forms.CheckBox checkBoxDeletePrompt;
		private System.Windows.Forms.Label labelFind;
		private System.Windows.Forms.TextBox textBoxFind;
		private System.Windows.Forms.Button buttonFind;

		/// <summary>
		/// Stays null until SetAllValue runs, and IsModified reports no change while it is null.
		/// </summary>
		protected DataTable m_dt = null;
		protected bool m_bCanEdit = false;
		/// <summary>
		/// Created anew by each SetAllValue, so SaveData depends on SetAllValue having run first.
		/// </summary>
		protected OleDbCommandGenerator m_oleDbCommandGenerator = null;
		/// <summary>
		/// Point.Empty means no drag is armed.
		/// </summary>
		private Point m_ptDragStart = Point.Empty;

		/// <summary> 
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public OtherControl()
		{
			// 该调用是 Windows.Forms 窗体设计器所必需的。
			InitializeComponent();
		}

		/// <summary>
		/// 装入库 nID 的条目：dt 为存放的表，strSelect 为取数的语句
		/// </summary>
		public OtherControl(int nID,bool bCanEdit,DataTable dt,string strSelect):this()
		{
			SetAllValue(nID,bCanEdit,dt,strSelect);
		}

		/// <summary> 
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region 组件设计器生成的代码
		/// <summary> 
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.dataGrid1 = new TurbDataGrid();
			this.dataGridTableStyle1 = new System.Windows.Forms.DataGridTableStyle();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.labelFind = new System.Windows.Forms.Label();
			this.textBoxFind = new System.Windows.Forms.TextBox();
			this.buttonFind = new System.Windows.Forms.Button();
			this.buttonDel = new System.Windows.Forms.Button();
			this.buttonShowAttachRation = new System.Windows.Forms.Button();
			this.checkBoxDeletePrompt = new System.Windows.Forms.CheckBox();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).BeginInit();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// dataGrid1
			// 
			this.dataGrid1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.dataGrid1.CaptionVisible = false;
			this.dataGrid1.DataMember = "";
			this.dataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGrid1.Location = new System.Drawing.Point(8, 8);
			this.dataGrid1.Name = "dataGrid1";
			this.dataGrid1.Size = new System.Drawing.Size(584, 320);
			this.dataGrid1.TabIndex = 0;
			this.dataGrid1.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
																								  this.dataGridTableStyle1});
			this.dataGrid1.TreatEnterToTab = true;
			this.dataGrid1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dataGrid1_MouseDown);
			this.dataGrid1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.dataGrid1_MouseMove);
			// 
			// dataGridTableStyle1
			// 
			this.dataGridTableStyle1.DataGrid = this.dataGrid1;
			this.dataGridTableStyle1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGridTableStyle1.MappingName = "";
			// 
			// groupBox1
			// 
			this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.labelFind,
																					this.textBoxFind,
																					this.buttonFind});
			this.groupBox1.Location = new System.Drawing.Point(8, 332);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(584, 44);
			this.groupBox1.TabIndex = 1;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "查找";
			// 
			// labelFind
			// 
			this.labelFind.Location = new System.Drawing.Point(8, 18);
			this.labelFind.Name = "labelFind";
			this.labelFind.Size = new System.Drawing.Size(96, 16);
			this.labelFind.TabIndex = 0;
			this.labelFind.Text = "部标编码/名称(&F):";
			this.labelFind.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// textBoxFind
			// 
			this.textBoxFind.Location = new System.Drawing.Point(112, 16);
			this.textBoxFind.Name = "textBoxFind";
			this.textBoxFind.Size = new System.Drawing.Size(200, 21);
			this.textBoxFind.TabIndex = 1;
			this.textBoxFind.Text = "";
			// 
			// buttonFind
			// 
			this.buttonFind.Location = new System.Drawing.Point(320, 15);
			this.buttonFind.Name = "buttonFind";
			this.buttonFind.Size = new System.Drawing.Size(72, 23);
			this.buttonFind.TabIndex = 2;
			this.buttonFind.Text = "查找下一个";
			this.buttonFind.Click += new System.EventHandler(this.buttonFind_Click);
			// 
			// buttonDel
			// 
			this.buttonDel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.buttonDel.Location = new System.Drawing.Point(200, 384);
			this.buttonDel.Name = "buttonDel";
			this.buttonDel.Size = new System.Drawing.Size(88, 23);
			this.buttonDel.TabIndex = 2;
			this.buttonDel.Text = "删除(&D)";
			this.buttonDel.Click += new System.EventHandler(this.buttonDel_Click);
			// 
			// buttonShowAttachRation
			// 
			this.buttonShowAttachRation.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.buttonShowAttachRation.Location = new System.Drawing.Point(296, 384);
			this.buttonShowAttachRation.Name = "buttonShowAttachRation";
			this.buttonShowAttachRation.Size = new System.Drawing.Size(104, 23);
			this.buttonShowAttachRation.TabIndex = 3;
			this.buttonShowAttachRation.Text = "引用的定额(&R)";
			this.buttonShowAttachRation.Click += new System.EventHandler(this.buttonShowAttachRation_Click);
			// 
			// checkBoxDeletePrompt
			// 
			this.checkBoxDeletePrompt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.checkBoxDeletePrompt.Checked = true;
			this.checkBoxDeletePrompt.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxDeletePrompt.Location = new System.Drawing.Point(408, 384);
			this.checkBoxDeletePrompt.Name = "checkBoxDeletePrompt";
			this.checkBoxDeletePrompt.Size = new System.Drawing.Size(104, 24);
			this.checkBoxDeletePrompt.TabIndex = 4;
			this.checkBoxDeletePrompt.Text = "删除前提示(&P)";
			// 
			// OtherControl
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.buttonDel,
																		  this.groupBox1,
																		  this.buttonShowAttachRation,
																		  this.checkBoxDeletePrompt,
																		  this.dataGrid1});
			this.Name = "OtherControl";
			this.Size = new System.Drawing.Size(600, 416);
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// 换到库 nID（子类用自己的表和语句调用下面的 SetAllValue）
		/// </summary>
		public virtual void SetAllValue(int nID,bool bCanEdit)
		{
		}

		/// <summary>
		/// 装入库 nID 的条目。新条目的库ID取 nID，数值列缺省 0（调价系数缺省 1），文字列缺省空串；
		/// 命令生成器的主键由 SetPKIF 给出。
		/// </summary>
		protected void SetAllValue(int nID,bool bCanEdit,DataTable dt,string strSelect)
		{
			// Detaches the grid from the previous library's view before the table behind it is
			// replaced.
			if(dataGrid1.DataSource != null)
			{
				dataGrid1.ResetDataSource(null);
			}
			m_bCanEdit = bCanEdit;
			m_dt = dt;
			string strLibField = LibFieldName();
			// These defaults fill rows added later through the grid. 调价系数 is checked before the
			// type tests, so it gets 1 even when it is decimal, while any other decimal, double or
			// int column gets 0. Columns of other types get no default.
			foreach(DataColumn dc in m_dt.Columns)
			{
				if(dc.AutoIncrement)
					continue;
				if(dc.ColumnName == strLibField)
				{
					dc.DefaultValue = nID;
					// New rows can never leave the library field empty; they always carry nID.
					dc.AllowDBNull = false;
				}
				else if(dc.ColumnName == "调价系数")
				{
					dc.DefaultValue = 1;
				}
				else if(dc.DataType == typeof(decimal) || dc.DataType == typeof(double) || dc.DataType == typeof(int))
				{
					dc.DefaultValue = 0;
				}
				else if(dc.DataType == typeof(string))
				{
					dc.DefaultValue = "";
				}
			}
			OleDbDataAdapter da = Tool.GetRationDataAdapter(strSelect);
			da.Fill(m_dt);
			m_dt.TableNewRow += new DataTableNewRowEventHandler(this.m_dt_TableNewRow);

			// The generator is built over the filled table, and SetPKIF must follow so it knows
			// which columns locate rows.
			m_oleDbCommandGenerator = new OleDbCommandGenerator(m_dt);
			SetPKIF();

			// Reuses the filter the grid already had, so switching libraries keeps the current
			// filter. CurrentRows hides rows that are deleted but not yet saved.
			DataView dv = new DataView(m_dt,dataGrid1.RowFilter,"部标编码",DataViewRowState.CurrentRows);
			// The table style's columns only apply when its MappingName equals the bound table's
			// name.
			dataGridTableStyle1.MappingName = m_dt.TableName;
			dataGrid1.ResetDataSource(dv);
			EnableControls(DefaultCanAddNewItem());
		}

		/// <summary>
		/// 新加的条目补上其他数据（如类别）
		/// </summary>
		private void m_dt_TableNewRow(object sender, DataTableNewRowEventArgs e)
		{
			SetOtherDataToNewItem(e.Row);
		}

		public override void InitialTubeGrid()
		{
			Utility.SetDataGridImeMode(dataGrid1);
			EnableControls(DefaultCanAddNewItem());
		}

		/// <summary>
		/// 没有类别的库一开始就能加条目；有类别（TypeTableName）的库要先选定类别
		/// </summary>
		public virtual bool DefaultCanAddNewItem()
		{
			// For example, a library whose TypeTableName returns a name starts with AllowNew off
			// until a category is chosen.
			return TypeTableName() == null;
		}

		/// <summary>
		/// 定额中引用本库条目的表（定额设备表、定额仪器仪表表）
		/// </summary>
		protected virtual string TableName()
		{
			return null;
		}

		/// <summary>
		/// 标准表中的库ID字段
		/// </summary>
		protected virtual string LibFieldName()
		{
			return null;
		}

		/// <summary>
		/// 条目的类别表，没有类别时为 null
		/// </summary>
		protected virtual string TypeTableName()
		{
			return null;
		}

		/// <summary>
		/// 设置命令生成器的主键
		/// </summary>
		protected virtual void SetPKIF()
		{
		}

		/// <summary>
		/// Row-header dragging starts only when a subclass returns true.
		/// </summary>
		protected virtual bool NeedDragData()
		{
			return false;
		}

		protected virtual void SetOtherDataToNewItem(DataRow dr)
		{
		}

		/// <summary>
		/// 可编辑时允许修改、删除；bCanAddNewItem 决定能否加新条目
		/// </summary>
		protected virtual void EnableControls(bool bCanAddNewItem)
		{
			// Before SetAllValue there is no view, so only the buttons are updated.
			DataView dv = DataSourceView;
			if(dv != null)
			{
				dv.AllowNew = m_bCanEdit && bCanAddNewItem;
				dv.AllowEdit = m_bCanEdit;
				dv.AllowDelete = m_bCanEdit;
				dataGrid1.ReadOnly = !m_bCanEdit;
			}
			buttonDel.Enabled = m_bCanEdit;
			checkBoxDeletePrompt.Enabled = m_bCanEdit;
			// The lookup button depends only on a referencing table being named, not on edit
			// rights.
			buttonShowAttachRation.Enabled = TableName() != null;
		}

		public bool CanEdit
		{
			get
			{
				return m_bCanEdit;
			}
		}

		/// <summary>
		/// 表格显示的数据视图
		/// </summary>
		protected DataView DataSourceView
		{
			get
			{
				return dataGrid1.DataSource as DataView;
			}
		}

		/// <summary>
		/// 改变表格视图的过滤条件。先解除表格的绑定：Mono 的 DataGrid 在不能加行的空视图又有了行时
		/// 会失去它的行。
		/// </summary>
		protected void SetRowFilter(string strFilter)
		{
			DataView dv = DataSourceView;
			dataGrid1.DataSource = null;
			dv.RowFilter = strFilter;
			dataGrid1.DataSource = dv;
		}

		/// <summary>
		/// 结束表格中正在进行的编辑，使输入的值进入数据表
		/// </summary>
		protected void VerifyCurrentValue()
		{
			if(dataGrid1.DataSource != null)
			{
				dataGrid1.EndEditDataGrid(true);
			}
		}

		public override bool IsModified()
		{
			if(m_dt == null)
				return false;
			// Commits the cell being edited first, so an unfinished entry counts as a change.
			VerifyCurrentValue();
			return Utility.IsDataTableModified(m_dt);
		}

		public override void SaveData(OleDbTransaction trans)
		{
			VerifyCurrentValue();
			m_oleDbCommandGenerator.StepExecute(trans,false);
		}

		/// <summary>
		/// 表格中选中的行，没有选中行时为当前行
		/// </summary>
		private DataRow[] GetSelectedRows()
		{
			// Returns rows of the underlying table in view order. With nothing selected and
			// current row 3 it returns dv[3].Row. It returns an empty array when there is no view
			// or no valid current row.
			DataView dv = DataSourceView;
			System.Collections.ArrayList list = new System.Collections.ArrayList();
			if(dv == null)
				return new DataRow[0];
			for(int i=0;i<dv.Count;i++)
			{
				if(dataGrid1.IsSelected(i))
					list.Add(dv[i].Row);
			}
			if(list.Count == 0 && dataGrid1.CurrentRowIndex >= 0 && dataGrid1.CurrentRowIndex < dv.Count)
				list.Add(dv[dataGrid1.CurrentRowIndex].Row);
			return (DataRow[])list.ToArray(typeof(DataRow));
		}

		private void buttonDel_Click(object sender, System.EventArgs e)
		{
			// Commits the edit first so the selection and the rows reflect what the user typed.
			VerifyCurrentValue();
			DataRow[] rows = GetSelectedRows();
			if(!m_bCanEdit || rows.Length == 0)
				return;
			if(checkBoxDeletePrompt.Checked && MessageBox.Show(this.FindForm(),"真的要删除选中的"+rows.Length+"个条目吗?","提示",MessageBoxButtons.YesNo,MessageBoxIcon.Question) != DialogResult.Yes)
				return;
			foreach(DataRow dr in rows)
			{
				// Skips rows that are already removed so Delete is not called on them a second
				// time.
				if(dr.RowState != DataRowState.Deleted && dr.RowState != DataRowState.Detached)
					dr.Delete();
			}
		}

		/// <summary>
		/// 列出引用当前条目的定额
		/// </summary>
		private void buttonShowAttachRation_Click(object sender, System.EventArgs e)
		{
			DataRow[] rows = GetSelectedRows();
			if(rows.Length == 0 || TableName() == null)
				return;
			// Only the first selected row is looked up.
			string strCode = rows[0]["部标编码"].ToString();
			try
			{
				// OleDb parameters are positional, so the single ? is bound by order and not by
				// the parameter name.
				OleDbCommand cmd = Tool.GetRationCommand("Select Distinct 定额编号 From "+TableName()+" Where 部标编码=? Order By 定额编号");
				cmd.Parameters.AddWithValue("@部标编码",strCode);
				StringBuilder sb = new StringBuilder();
				using(OleDbDataReader reader = cmd.ExecuteReader())
				{
					while(reader.Read())
					{
						// Codes are joined in query order, for example "A1、A2".
						if(sb.Length > 0)
							sb.Append("、");
						sb.Append(reader.GetValue(0).ToString());
					}
				}
				if(sb.Length == 0)
					MessageBox.Show(this.FindForm(),"没有定额引用"+strCode+"。","提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
				else
					MessageBox.Show(this.FindForm(),"引用"+strCode+"的定额："+sb.ToString(),"提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
			}
			catch(Exception ex)
			{
				// Any failure in the query is reported in a message box and not rethrown.
				MessageBox.Show(this.FindForm(),ex.Message,"错误",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// 从当前行的下一行起找部标编码或名称含有查找文字的条目
		/// </summary>
		private void buttonFind_Click(object sender, System.EventArgs e)
		{
			DataView dv = DataSourceView;
			string strFind = textBoxFind.Text.Trim();
			if(dv == null || dv.Count == 0 || strFind.Length == 0)
				return;
			VerifyCurrentValue();
			int nStart = dataGrid1.CurrentRowIndex;
			// Searches with wrap-around, starting after the current row. With 5 rows and current
			// row 3 it checks 4, 0, 1, 2 and then 3. With no current row (-1) it checks 0 through
			// 4.
			for(int k=1;k<=dv.Count;k++)
			{
				int i = (nStart + k) % dv.Count;
				// Keeps the index non-negative if the remainder comes out negative.
				if(i < 0)
					i += dv.Count;
				// Matches a case-sensitive substring in either the code or the name.
				if(dv[i]["部标编码"].ToString().IndexOf(strFind) >= 0 || dv[i]["名称"].ToString().IndexOf(strFind) >= 0)
				{
					dataGrid1.CurrentRowIndex = i;
					dataGrid1.Select(i);
					return;
				}
			}
			MessageBox.Show(this.FindForm(),"没有找到"+strFind+"。","提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
		}

		private void dataGrid1_MouseDown(object sender, MouseEventArgs e)
		{
			// Reset on every press, so only a left press on a row header arms a drag.
			m_ptDragStart = Point.Empty;
			if(e.Button == MouseButtons.Left && NeedDragData() && dataGrid1.HitTest(e.X,e.Y).Type == DataGrid.HitTestType.RowHeader)
				m_ptDragStart = new Point(e.X,e.Y);
		}

		/// <summary>
		/// 从行头拖出选中的条目（DataRow[]），放到宿主的类别上即改变它们的类别
		/// </summary>
		private void dataGrid1_MouseMove(object sender, MouseEventArgs e)
		{
			if(m_ptDragStart.IsEmpty || e.Button != MouseButtons.Left)
				return;
			Size sz = SystemInformation.DragSize;
			// Small movements are ignored. With a drag size of 4×4, a move of 2 by 3 pixels starts
			// nothing.
			if(Math.Abs(e.X - m_ptDragStart.X) < sz.Width && Math.Abs(e.Y - m_ptDragStart.Y) < sz.Height)
				return;
			// Disarmed before the drag starts, so one press produces at most one drag.
			m_ptDragStart = Point.Empty;
			DataRow[] rows = GetSelectedRows();
			// The drag data is the DataRow[] itself, and it is offered only when the library is
			// editable.
			if(m_bCanEdit && rows.Length > 0)
				dataGrid1.DoDragDrop(rows,DragDropEffects.Move);
		}
	}
}
