/*
 * Base user control for a library grid. SetInitialValue ends any pending edit, discards the old
 * table, and builds a fresh table from CreateTable with defaults per column. It fills the table
 * with the rows for one library ID and binds a view sorted by 部标编码. A command generator keyed on
 * the library field and 部标编码 tracks the table so SaveData can write changes back. IsModified and
 * SaveData both commit the grid's pending edit before reading the table.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using LANBERIO;
using NorvaNia;

namespace brareria.VelvaFen.LibManager
{
	/// <summary>
	/// 材料、机械、仪器仪表库（及定额库）的主控件基类。库表格 dataGridMain 由子类的设计器代码建立，
	/// 子类给出存放的表、库ID字段；SetInitialValue 装入一个库的全部条目（按部标编码排序），
	/// 双击表格行时引发 DblClickDataGridEvent（sender 为该行的 DataRow）。
	/// </summary>
	internal class MainControlBase : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Created by subclass designer code; it stays null in the base, which is why every method
		/// checks it.
		/// </summary>
		protected TurbDataGrid dataGridMain = null;
		protected System.Windows.Forms.DataGridTableStyle dataGridTableStyle1 = null;
		/// <summary>
		/// Owned by this control: it is disposed when another library is loaded and in Dispose.
		/// </summary>
		protected DataTable m_dt = null;
		protected int m_nLibID = -1;
		protected bool m_bCanEdit = false;
		protected OleDbCommandGenerator m_oleDbCommandGenerator = null;

		/// <summary> 
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// 双击库表格中的一行，sender 为该行的 DataRow
		/// </summary>
		[Description("双击库条目")]
		public event System.EventHandler DblClickDataGridEvent;

		public MainControlBase()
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
				if(m_dt != null)
				{
					m_dt.Dispose();
					m_dt = null;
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
		/// 存放库条目的（空）表
		/// </summary>
		protected virtual DataTable CreateTable()
		{
			// SetInitialValue reads m_dt.Columns straight after this call, so subclasses must
			// return a table.
			return null;
		}

		/// <summary>
		/// 库ID字段
		/// </summary>
		protected virtual string LibFieldName()
		{
			return null;
		}

		/// <summary>
		/// 装入库 nLibID 的条目；bCanEdit 为 false（系统库）时只能浏览
		/// </summary>
		public virtual void SetInitialValue(int nLibID,bool bCanEdit)
		{
			if(dataGridMain == null)
				return;
			VerifyCurrentValue();
			// The grid is unbound before the table it shows is disposed.
			dataGridMain.ResetDataSource(null);
			if(m_dt != null)
			{
				m_dt.Dispose();
				m_dt = null;
			}
			m_nLibID = nLibID;
			m_bCanEdit = bCanEdit;
			m_dt = CreateTable();
			string strLibField = LibFieldName();
			foreach(DataColumn dc in m_dt.Columns)
			{
				if(dc.ColumnName == strLibField)
				{
					// Rows added in the grid default to the loaded library and cannot be saved
					// without one.
					dc.DefaultValue = nLibID;
					dc.AllowDBNull = false;
				}
				else if(dc.ColumnName == "调价系数")
				{
					// This branch is checked before the numeric rule, so 调价系数 gets 1 instead of 0.
					// Columns of other types keep their existing defaults.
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
			// OLE DB binds "?" parameters by position, so the added parameter's name does not
			// affect the query.
			OleDbDataAdapter da = Tool.GetRationDataAdapter("Select * From "+m_dt.TableName+" Where "+strLibField+"=?");
			da.SelectCommand.Parameters.AddWithValue("@"+strLibField,nLibID);
			da.Fill(m_dt);

			// 库中一个条目由库ID和部标编码确定
			m_oleDbCommandGenerator = new OleDbCommandGenerator(m_dt);
			m_oleDbCommandGenerator.AddPK(strLibField);
			m_oleDbCommandGenerator.AddPK("部标编码");

			// The 部标编码 sort is the key that DataView.Find uses in SelectAppointCode.
			DataView dv = new DataView(m_dt,null,"部标编码",DataViewRowState.CurrentRows);
			dv.AllowNew = bCanEdit;
			dv.AllowEdit = bCanEdit;
			dv.AllowDelete = bCanEdit;
			dataGridMain.ReadOnly = !bCanEdit;
			dataGridTableStyle1.MappingName = m_dt.TableName;
			dataGridMain.ResetDataSource(dv);
			Utility.SetDataGridImeMode(dataGridMain);
		}

		/// <summary>
		/// 为 true 时双击表格行引发 DblClickDataGridEvent（关联区用）
		/// </summary>
		public bool NeedDataGridDblClick
		{
			get
			{
				return dataGridMain != null && dataGridMain.TreatDblClickRow;
			}
			set
			{
				if(dataGridMain != null)
					dataGridMain.TreatDblClickRow = value;
			}
		}

		protected void VerifyCurrentValue()
		{
			if(dataGridMain != null && dataGridMain.DataSource != null)
				dataGridMain.EndEditDataGrid(true);
		}

		public virtual bool IsModified()
		{
			if(m_dt == null)
				return false;
			// A cell still being edited is written to the table first, so it counts as a change.
			VerifyCurrentValue();
			return Utility.IsDataTableModified(m_dt);
		}

		/// <summary>
		/// 保存修改；trans 为 null 时不在事务中
		/// </summary>
		public virtual void SaveData(OleDbTransaction trans)
		{
			if(m_dt == null)
				return;
			VerifyCurrentValue();
			m_oleDbCommandGenerator.StepExecute(Tool.ConnectionRation,trans,false);
		}

		/// <summary>
		/// 选中部标编码为 strCode 的条目
		/// </summary>
		public virtual void SelectAppointCode(string strCode)
		{
			// 表格还没有显示过（如在未选中的页上）时不能设当前行
			if(dataGridMain == null || strCode == null || !dataGridMain.IsHandleCreated)
				return;
			DataView dv = dataGridMain.DataSource as DataView;
			if(dv == null)
				return;
			// Find searches the sort key 部标编码 and returns -1 when no row matches.
			int nIndex = dv.Find(strCode);
			if(nIndex < 0)
				return;
			// The previous row's highlight is removed only when its index is still inside the
			// view.
			if(dataGridMain.CurrentRowIndex >= 0 && dataGridMain.CurrentRowIndex < dv.Count && dataGridMain.IsSelected(dataGridMain.CurrentRowIndex))
				dataGridMain.UnSelect(dataGridMain.CurrentRowIndex);
			dataGridMain.CurrentRowIndex = nIndex;
			dataGridMain.Select(nIndex);
		}

		/// <summary>
		/// 库表格的双击行（子类的设计器代码接到 dataGridMain.DblClickRow）
		/// </summary>
		protected void dataGridMain_DblClickRow(object sender, System.EventArgs e)
		{
			DataView dv = dataGridMain.DataSource as DataView;
			int nIndex = dataGridMain.CurrentRowIndex;
			// An index at or beyond dv.Count has no row in the view to report.
			if(dv == null || nIndex < 0 || nIndex >= dv.Count)
				return;
			if(DblClickDataGridEvent != null)
				DblClickDataGridEvent(dv[nIndex].Row,e);
		}
	}
}
