/*
 * Shows the current ration's selectable materials as one tab page per distinct 类索引 value, each
 * page a GroupControl over the shared m_dtAttach and ration filter. ReloadAttachInfoEx rebuilds
 * every page from the rows that pass AttachControl.GetRationFilter(), ordering the pages by the
 * absolute class value. The edit grid handed to the base is the selected page's grid, so adding,
 * filtering and cell tracking all act on the current page. Pages raise AddEvent and DeleteEvent to
 * create a new class or drop their own page; removal is deferred until the page's event has
 * returned.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using NorvaNia;

namespace brareria.VelvaFen.LibManager
{
	/// <summary>
	/// 设计定材料（X定额材料表）：当前定额的可选材料按类（类索引）分页，每页一个 GroupControl，
	/// 页内按组（组索引）合并；类索引为负表示该类允许多选。
	/// </summary>
	internal class CustomMaterialSelControl : AttachBaseControl
	{
		/// <summary>
		/// Each page is a GroupControl whose Tag holds its signed class number as a boxed int,
		/// which group_AddEvent unboxes.
		/// </summary>
		private System.Windows.Forms.TabControl tabControlClass;

		/// <summary> 
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public CustomMaterialSelControl()
		{
			// 该调用是 Windows.Forms 窗体设计器所必需的。
			InitializeComponent();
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
			this.tabControlClass = new System.Windows.Forms.TabControl();
			this.SuspendLayout();
			// 
			// tabControlClass
			// 
			this.tabControlClass.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControlClass.Name = "tabControlClass";
			this.tabControlClass.SelectedIndex = 0;
			this.tabControlClass.Size = new System.Drawing.Size(528, 84);
			this.tabControlClass.TabIndex = 0;
			this.tabControlClass.SelectedIndexChanged += new System.EventHandler(this.tabControlClass_SelectedIndexChanged);
			// 
			// CustomMaterialSelControl
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.tabControlClass});
			this.Name = "CustomMaterialSelControl";
			this.Size = new System.Drawing.Size(528, 84);
			this.ResumeLayout(false);

		}
		#endregion

		public override void Initial(RationManagerForm.RationManagerTypeEnum eType,DataTable dtAttach,int nLibID,bool bEnable)
		{
			base.Initial(eType,dtAttach,nLibID,bEnable);
			// 分组表格按“颜色”列给各组着色；这一列不存入库（见 CreateCommand）
			if(!m_dtAttach.Columns.Contains("颜色"))
			{
				// Added only when absent, so calling Initial again on the same table does not fail
				// with a duplicate column name.
				DataColumn dcColor = new DataColumn("颜色",typeof(Color));
				dcColor.DefaultValue = Color.White;
				m_dtAttach.Columns.Add(dcColor);
			}
		}

		protected override void CreateCommand()
		{
			// IID becomes the auto-increment field and also the primary key used by the generated
			// commands.
			m_oleDbCommandGenerator.AutoIncField = "IID";
			m_oleDbCommandGenerator.SetAutoIncFieldAsPKField();
			m_oleDbCommandGenerator.AddIF("颜色");
		}

		private GroupControl CurrentGroup
		{
			get
			{
				// 没有页时不取 SelectedTab
				int nIndex = tabControlClass.SelectedIndex;
				// SelectedIndex is -1 when there are no pages, so this returns null instead of
				// indexing an empty collection.
				if(nIndex < 0 || nIndex >= tabControlClass.TabPages.Count)
					return null;
				return tabControlClass.TabPages[nIndex] as GroupControl;
			}
		}

		public override TurbDataGrid GetEditDataGrid()
		{
			GroupControl group = CurrentGroup;
			// Null while no page exists; ReloadAttachInfoEx uses this to skip the base reload on
			// the first build.
			return group == null ? null : group.groupDataGrid1;
		}

		/// <summary>
		/// 同一材料可以出现在不同的类和组中
		/// </summary>
		protected override bool GetNeedCheckMultiple()
		{
			return false;
		}

		protected override string GetSortField()
		{
			return "组索引";
		}

		/// <summary>
		/// 新材料加到当前类，不在任何组中
		/// </summary>
		protected override void SetOtherValue(DataRow drNew)
		{
			drNew["颜色"] = Color.White;
			// CurrentGroup is used without a null check, so this needs a selected page;
			// ReloadAttachInfoEx adds class 1 whenever a ration is loaded, which provides one.
			CurrentGroup.SetOtherValue(drNew);
			// 加行时先解除表格的绑定（ResetDataViewRowFilter 中再绑定）：Mono 的 DataGrid 在不能加行的空视图
			// 有了行时会失去它的行
			CurrentGroup.groupDataGrid1.DataSource = null;
		}

		protected override void ResetDataViewRowFilter(DataView dv)
		{
			// Rebinds the grid that SetOtherValue unbound and refreshes its rows and columns for
			// the new view.
			CurrentGroup.groupDataGrid1.DataSource = dv;
			CurrentGroup.groupDataGrid1.ResetRowColumn();
		}

		/// <summary>
		/// 定额变化后按类重建各页
		/// </summary>
		public void ReloadAttachInfo()
		{
			ReloadAttachInfoEx(true);
		}

		protected override void ReloadAttachInfoEx(bool bSendCellChange)
		{
			if(m_dtAttach == null)
				return;
			// The base reload needs a page to supply the edit grid, and there is none before the
			// first build.
			if(GetEditDataGrid() != null)
				base.ReloadAttachInfoEx(bSendCellChange);

			string strFilter = AttachControl.GetRationFilter();
			// 各页着色改写的只是“颜色”，原来没有修改的行着色后仍算没有修改
			ArrayList unchanged = new ArrayList(m_dtAttach.Select(strFilter,null,DataViewRowState.Unchanged));

			tabControlClass.SuspendLayout();
			try
			{
				// Old pages are removed and disposed before new ones are created over the same
				// table.
				ClearGroups();
				ArrayList classes = new ArrayList();
				// Rows come sorted by 类索引, and ArrayList.Contains compares the boxed ints by
				// value, so each class is kept once. For example, values 2, -1, 2, 3 give [-1, 2,
				// 3].
				foreach(DataRow dr in m_dtAttach.Select(strFilter,"类索引",DataViewRowState.CurrentRows))
				{
					if(!classes.Contains(dr["类索引"]))
						classes.Add(dr["类索引"]);
				}
				// Sorting by absolute value puts a negative class among the positive ones: [-1, 3,
				// 2] becomes pages 第1类, 第2类, 第3类.
				classes.Sort(new ClassIndexComparer());
				foreach(int nClass in classes)
					AddGroup(nClass,strFilter);
				// 有定额时至少有一页，才能往里加材料
				if(classes.Count == 0 && m_drRation != null)
					AddGroup(1,strFilter);
			}
			finally
			{
				tabControlClass.ResumeLayout();
			}
			// Rows that were edited before the reload are not in the list, so they keep their
			// Modified state.
			foreach(DataRow dr in unchanged)
			{
				if(dr.RowState == DataRowState.Modified)
					dr.AcceptChanges();
			}
			m_nOldDataGridSelIndex = -1;
		}

		private class ClassIndexComparer : IComparer
		{
			public int Compare(object x,object y)
			{
				// Unboxes both values, so every entry must be an int. -1 and 1 compare equal, and
				// their relative order after the sort is not fixed.
				return Math.Abs((int)x).CompareTo(Math.Abs((int)y));
			}
		}

		private void ClearGroups()
		{
			// Always removes the first page until none are left, disposing each page after it
			// leaves the tab control.
			while(tabControlClass.TabPages.Count > 0)
			{
				GroupControl group = tabControlClass.TabPages[0] as GroupControl;
				tabControlClass.TabPages.RemoveAt(0);
				group.Dispose();
			}
		}

		private GroupControl AddGroup(int nClass,string strFilter)
		{
			GroupControl group = new GroupControl();
			group.Tag = nClass;
			// The tab text drops the sign, so class -3 shows as 第3类.
			group.Text = "第"+Math.Abs(nClass)+"类";
			// Every page shares the same table and filter; the page uses its own class to select
			// its rows.
			group.Initial(m_bEnable,m_dtAttach,strFilter);
			group.AddEvent += new EventHandler(this.group_AddEvent);
			group.DeleteEvent += new EventHandler(this.group_DeleteEvent);
			group.groupDataGrid1.CurrentCellChanged += new System.EventHandler(this.dataGridAttach_CurrentCellChanged);
			tabControlClass.TabPages.Add(group);
			return group;
		}

		/// <summary>
		/// 新加一类：类号比已有的最大类号大 1
		/// </summary>
		private void group_AddEvent(object sender, EventArgs e)
		{
			// Starting at 0 means an empty tab control yields class 1. Pages tagged 1 and -2 give
			// a maximum of 2, so the new class is 3. A new class is always positive.
			int nClass = 0;
			foreach(TabPage page in tabControlClass.TabPages)
				nClass = Math.Max(nClass,Math.Abs((int)page.Tag));
			GroupControl group = AddGroup(nClass+1,AttachControl.GetRationFilter());
			tabControlClass.SelectedTab = group;
		}

		/// <summary>
		/// 删除本类：该页的行由 GroupControl 删除，页在事件之后移去；最后一页保留
		/// </summary>
		private void group_DeleteEvent(object sender, EventArgs e)
		{
			GroupControl group = sender as GroupControl;
			if(tabControlClass.TabPages.Count <= 1)
				return;
			// BeginInvoke runs RemoveGroup after the page's event has returned, so the page is not
			// disposed while still raising it. Without a window handle BeginInvoke cannot be used,
			// so the page is removed at once.
			if(this.IsHandleCreated)
				this.BeginInvoke(new EventHandler(this.RemoveGroup),new object[]{group,EventArgs.Empty});
			else
				RemoveGroup(group,EventArgs.Empty);
		}

		private void RemoveGroup(object sender, EventArgs e)
		{
			GroupControl group = sender as GroupControl;
			tabControlClass.TabPages.Remove(group);
			group.Dispose();
		}

		private void tabControlClass_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The stored grid selection index refers to the previous page's grid, so it is cleared
			// when the page changes.
			m_nOldDataGridSelIndex = -1;
		}
	}
}
