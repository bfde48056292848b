/*
 * Keeps the attachment rows in m_dtAttach, which are tied to a ration row by 小节ID and 定额编号, and
 * shows them through a grid that subclasses supply via GetEditDataGrid. Initial must run first: it
 * fills the table for one library, builds m_oleDbCommandGenerator and sets column defaults, and
 * every other method relies on these. DeleteRation, EditRation and AddAttach keep attachments in
 * step when a ration is deleted, renumbered or copied. Add inserts a row from a picked source row,
 * and SaveData commits the grid's pending edit and then runs the generator within a transaction.
 * The static m_drRation and m_dtCallback are shared by all instances.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using NorvaNia;
using LANBERIO;

namespace brareria.VelvaFen.LibManager
{
	/// <summary>
	/// 定额相关的主材机管理
	/// </summary>
	internal class AttachBaseControl : System.Windows.Forms.UserControl
	{
		protected System.Data.DataTable m_dtAttach = null;
		/// <summary>
		/// Static, so one selected ration is shared by every instance; Add refuses to insert while
		/// it is null.
		/// </summary>
		public static System.Data.DataRow m_drRation = null;
		protected RationManagerForm.RationManagerTypeEnum m_eType;
		/// <summary>
		/// Maps category text to an integer; built once by InitialCallbackTable and read by
		/// ComboTypeChanged.
		/// </summary>
		internal static System.Data.DataTable		m_dtCallback    = null;
		protected int m_nOldLibSelIndex = -1;
		/// <summary>
		/// Last grid row reported through AttachChangeEvent, kept so the same row is not reported
		/// twice in a row.
		/// </summary>
		protected int m_nOldDataGridSelIndex = -1;
		protected LANBERIO.OleDbCommandGenerator m_oleDbCommandGenerator;
		
		/// <summary> 
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;
		protected bool m_bEnable;
		
		/// <summary>
		/// 关联发生变化切换了
		/// </summary>
		[
			Description("关联切换")
		]
		public event System.EventHandler AttachChangeEvent;

		public AttachBaseControl()
		{
			// 该调用是 Windows.Forms 设计器所必需的。
			InitializeComponent();
		}

		public virtual void Initial(RationManagerForm.RationManagerTypeEnum eType,DataTable dtAttach,int nLibID,bool bEnable)
		{
			m_bEnable = bEnable;
			m_dtAttach = dtAttach;
			m_eType = eType;
			// With a step of -1, rows added locally take descending IID values.
			m_dtAttach.Columns["IID"].AutoIncrementStep = -1;
			// The table name and nLibID are concatenated into the select statement.
			OleDbDataAdapter da = NorvaNia.Tool.GetRationDataAdapter("Select * From "+m_dtAttach.TableName+" Where 定额库ID="+nLibID);
			da.Fill(m_dtAttach);
			m_oleDbCommandGenerator = new OleDbCommandGenerator(m_dtAttach);

			//数量应该有一个初始值0
			DataColumn m_dcNumber = m_dtAttach.Columns["数量"];
			// 数量 defaults to 0.0 and rejects null, so rows created by Add or NewRow always carry a
			// number.
			m_dcNumber.DefaultValue = (double)0;
			m_dcNumber.AllowDBNull = false;

			if(m_eType == RationManagerForm.RationManagerTypeEnum.RationManagerType_Material)
			{
				//回收数量;回收主材默认值
				DataColumn m_dcBackNumber = m_dtAttach.Columns["回收数量"];
				m_dcBackNumber.DefaultValue = (double)0;
				m_dcBackNumber.AllowDBNull = false;

				DataColumn m_dcBackMaterial = m_dtAttach.Columns["回收主材"];
				// An integer 0 here matches 不回收 in m_dtCallback, which ComboTypeChanged treats as
				// "not recycled".
				m_dcBackMaterial.DefaultValue = 0;
				m_dcBackMaterial.AllowDBNull = false;
			}

			// Subclass hook; it runs only after the table is filled and the defaults are set.
			CreateCommand();
		}

		protected virtual void CreateCommand()
		{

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
			components = new System.ComponentModel.Container();
		}
		#endregion

		/// <summary>
		/// 关联信息是否发生变化
		/// </summary>
		/// <returns></returns>
		public bool IsModified()
		{
			DataTable dt = m_dtAttach.GetChanges();
			// GetChanges returns null when nothing was added, changed or deleted, so both checks
			// are needed before this returns true.
			return dt != null && dt.Rows.Count > 0;
		}

		internal System.Data.DataTable Table
		{
			get
			{
				return m_dtAttach;
			}
		}

		public void DeleteRation(DataRow dr)
		{
			try
			{
				// Original values are read so the match still works after the ration's key was
				// edited or the row deleted. An exception is shown in a message box, and rows
				// deleted before it stay deleted.
				string sFilter = "小节ID="+dr["小节ID",DataRowVersion.Original]+" And 定额编号='"+dr["定额编号",DataRowVersion.Original]+"'";
				DataRow[] rows = m_dtAttach.Select(sFilter);
				foreach(DataRow drTemp in rows)
				{
					drTemp.Delete();
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		public void EditRation(DataRow dr)
		{
			// Matches on the current 小节ID but the original 定额编号, so a ration renumbered from A1 to
			// A2 moves its attachments from A1 to A2.
			DataRow[] rows = m_dtAttach.Select("小节ID="+dr["小节ID"]+" And 定额编号='"+dr["定额编号",DataRowVersion.Original]+"'");
			foreach(DataRow drTemp in rows)
			{
				drTemp["定额编号"] = dr["定额编号"];
			}
		}

		//将本定额的所有常关联主材机复制到另外一个定额中
		public void AddAttach(DataRow drOld,DataRow drNew)
		{
			// Auto-increment columns are skipped so each copy gets a new IID; 小节ID is kept from
			// the source row and only 定额编号 comes from drNew.
			DataRow[] rows = m_dtAttach.Select("小节ID="+drOld["小节ID"]+" And 定额编号='"+drOld["定额编号"]+"'");
			foreach(DataRow drTemp in rows)
			{
				DataRow drNewTemp = m_dtAttach.NewRow();
				drNewTemp.BeginEdit();

				//复制数据
				foreach(DataColumn dcTemp in m_dtAttach.Columns)
				{
					if(!dcTemp.AutoIncrement)
					{
						drNewTemp[dcTemp] = drTemp[dcTemp.ColumnName];
					}
				}

				//将定额编号赋值
				drNewTemp["定额编号"] = drNew["定额编号"];
				drNewTemp.EndEdit();
				m_dtAttach.Rows.Add(drNewTemp);
			}
		}

		/// <summary>
		/// 获得当前的编辑中的当前DataGrid的引用
		/// </summary>
		/// <returns></returns>
		public virtual TurbDataGrid GetEditDataGrid()
		{
			return null;
		}

		/// <summary>
		/// 保存所有的编辑修改的信息
		/// </summary>
		public void SaveData(OleDbTransaction trans)
		{
			TurbDataGrid dataGrid = GetEditDataGrid();
			if(dataGrid != null)
			{
				// Commits any value still in a cell editor, otherwise it would not be in
				// m_dtAttach when commands are generated.
				dataGrid.EndEditDataGrid();
			}
			m_oleDbCommandGenerator.StepExecute(trans,true);
		}

		/// <summary>
		/// 回收类别发生变化时响应
		/// </summary>
		protected void ComboTypeChanged(int rowChanging,ref object newValue)
		{
			//由值去获取取值
			DataView dv = new DataView(m_dtCallback,null,"类别",DataViewRowState.CurrentRows);
			// Find works because the view is sorted on 类别; an unknown value changes nothing.
			int index = dv.Find(newValue);
			if(index < 0)
			{
				return;
			}
			int nValue = (int)dv[index]["值"];
			//如果是不回收，不用管了
			if(nValue == 0)
			{
				return;
			}
			//全部刷成这个值
			DataView m_dv = ((DataGrid)GetEditDataGrid()).DataSource as DataView;
			for(int i=0;i<m_dv.Count;i++)
			{
				//只有更改选定行之外的非0状态才更改
				if(i != rowChanging && !m_dv[i].Row["回收主材"].Equals(0))
				{
					m_dv[i].Row["回收主材"] = nValue;
				}
			}
		}

		/// <summary>
		/// 初始化回收类别对应表
		/// </summary>
		internal static void InitialCallbackTable()
		{
			//第一次运行初始化
			if(m_dtCallback == null)
			{
				m_dtCallback = new DataTable();
				m_dtCallback.Columns.Add("类别");
				m_dtCallback.Columns.Add("值",System.Type.GetType("System.Int32"));
				// Each category's 值 is its position in this array, 0 to 3.
				string[] s = {"不回收","自动回收","更换回收","拆除回收"};
				for(int i=0;i<s.Length;i++)
				{
					DataRow dr = m_dtCallback.NewRow();
					dr["类别"] = s[i];
					dr["值"] = i;
					m_dtCallback.Rows.Add(dr);
				}
			}
		}

		protected void dataGridAttach_CurrentCellChanged(object sender, System.EventArgs e)
		{
			TurbDataGrid m_currentDataGrid = GetEditDataGrid();
			DataView m_currentView = m_currentDataGrid.DataSource as DataView;
			if(m_currentView.Count == 0)
			{
				return;
			}
			if(m_currentDataGrid.CurrentRowIndex == -1)
			{
				return;
			}
			if(m_nOldDataGridSelIndex == m_currentDataGrid.CurrentRowIndex)
			{
				return;
			}
			m_nOldDataGridSelIndex = m_currentDataGrid.CurrentRowIndex;

			// The attachment's 部标编码 string is passed as the sender instead of the grid.
			if(AttachChangeEvent != null && m_nOldDataGridSelIndex < m_currentView.Count)
				AttachChangeEvent(m_currentView[m_nOldDataGridSelIndex].Row["部标编码"].ToString(),e);
		}

		protected virtual void ResetDataViewRowFilter(DataView dv)
		{

		}

		/// <summary>
		/// 当添加了一个关联主材机
		/// </summary>
		/// <param name="dr"></param>
		public bool Add(DataRow dr)
		{
			//必须选择了一条定额
			if(m_drRation==null)
			{
				return false;
			}
			DataGrid m_dataGrid = GetEditDataGrid();
			DataGridTableStyle m_currentStyle = m_dataGrid.TableStyles[m_dtAttach.TableName];
			DataView m_currentView = m_dataGrid.DataSource as DataView;

			if(GetNeedCheckMultiple())
			{
				//检查不能增加重复的编码
				DataRowView[] rows = m_currentView.FindRows(dr["部标编码"]);

				if(rows != null && rows.Length > 0)
				{
					if(MessageBox.Show("该编码已加入关联，要刷新相关信息吗？","提示",MessageBoxButtons.YesNo,MessageBoxIcon.Question) == DialogResult.Yes)
					{
						//将所有粘贴信息覆盖(去掉部标编码)
						foreach(DataRowView drvTemp in rows)
						{
							foreach(DataGridColumnStyle gcsTemp in m_currentStyle.GridColumnStyles)
							{
								//部标编码不需要赋值,当不存在的字段和无变化的字段不需要赋值
								if(gcsTemp.MappingName != "部标编码" && dr.Table.Columns.Contains(gcsTemp.MappingName) && !drvTemp.Row[gcsTemp.MappingName].Equals(dr[gcsTemp.MappingName]))
								{
									drvTemp.Row[gcsTemp.MappingName] = dr[gcsTemp.MappingName];
								}
							}
						}
					
						//移动到此行到选中
						m_dataGrid.CurrentCellChanged -= new System.EventHandler(this.dataGridAttach_CurrentCellChanged);
						m_dataGrid.CurrentRowIndex = m_currentView.Find(dr["部标编码"]);
						//仅让当前定额行选择为选中
						for(int i=0;i<m_currentView.Count;i++)
						{
							if(i != m_dataGrid.CurrentRowIndex 
								&& m_dataGrid.IsSelected(i))
							{
								m_dataGrid.UnSelect(i);
							}
						}
						m_dataGrid.Select(m_dataGrid.CurrentRowIndex);
						m_dataGrid.CurrentCellChanged += new System.EventHandler(this.dataGridAttach_CurrentCellChanged);
					}
					// A duplicate always returns false, whether or not the existing rows were
					// refreshed.
					return false;
				}
			}

			DataRow drNew = m_dtAttach.NewRow();

			//先赋值表内系统列
			drNew["定额编号"] = m_drRation["定额编号"];
			drNew["小节ID"] = m_drRation["小节ID"];
			drNew["定额库ID"] = m_drRation["定额库ID"];

			//再赋值其他列
			foreach(DataGridColumnStyle dgcsTemp in m_currentStyle.GridColumnStyles)
			{
				//当不存在的字段不需要赋值
				if(dr.Table.Columns.Contains(dgcsTemp.MappingName))
				{
					drNew[dgcsTemp.MappingName] = dr[dgcsTemp.MappingName];				
				}
			}

			m_dataGrid.CurrentCellChanged -= new System.EventHandler(this.dataGridAttach_CurrentCellChanged);

			// Subclass values are set before Rows.Add, so the row is complete when it joins the
			// table.
			SetOtherValue(drNew);
			m_dtAttach.Rows.Add(drNew);
			if(GetNeedCheckMultiple())
			{
				//解决一下编码获取会导致出现不一致，直接通过编码拉过来
				ReloadAttachInfoEx(false);
				// DataView.Find returns -1 when the key is absent, and the check below then skips
				// selection.
				m_dataGrid.CurrentRowIndex = m_currentView.Find(drNew[GetSortField()]);
			}
			else
			{
				//获取增加的行（更改DataView的那个不显示的状态）
				ResetDataViewRowFilter(m_currentView);

				//设置查询行为止新增行
				m_dataGrid.CurrentRowIndex = m_currentView.Count - 1;
			}
			if(m_dataGrid.CurrentRowIndex >= 0)
				m_dataGrid.Select(m_dataGrid.CurrentRowIndex);
			m_dataGrid.CurrentCellChanged += new System.EventHandler(this.dataGridAttach_CurrentCellChanged);
			return true;
		}

		protected virtual string GetSortField()
		{
			return "部标编码";
		}

		protected virtual void SetOtherValue(DataRow drNew)
		{
		}

		protected virtual bool GetNeedCheckMultiple()
		{
			return true;
		}

		protected virtual void ReloadAttachInfoEx(bool bSendCellChange)
		{
			// The base version only ends grid editing; bSendCellChange is unused here.
			GetEditDataGrid().EndEditDataGrid(true);
		}
	}
}
