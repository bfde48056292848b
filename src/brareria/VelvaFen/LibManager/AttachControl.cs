/*
 * Shows the attachment rows of the current ration in a grid, with a library selector above it. The
 * grid is bound to a filtered DataView over m_dtAttach. Initial builds the column styles for the
 * manager type, creates the view with a filter that matches no rows, and fills the library combo.
 * For apparatus the combo comes from a fixed one-row table, otherwise from the database's
 * library-name table. Changing the combo raises LibChangeEvent with the library's row as sender,
 * and a handler can refuse the change so the previous index comes back. ReloadAttachInfoEx
 * rebuilds the view's filter from m_drRation and rebinds the grid only when that filter changes.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using NorvaNia;

namespace brareria.VelvaFen.LibManager
{
	/// <summary>
	/// 当前定额关联的材料（机械、仪器仪表）：上面选择关联用的库（选择变化引发 LibChangeEvent，
	/// sender 为库名表中该库的行），下面是当前定额（AttachBaseControl.m_drRation）的关联条目。
	/// </summary>
	internal class AttachControl : AttachBaseControl
	{
		/// <summary>
		/// 关联库切换时的参数；处理者把 m_bAllowChange 置为 false 则保留原来的库
		/// </summary>
		internal class SelectedChangeEventArgs : EventArgs
		{
			/// <summary>
			/// A handler sets this to false to refuse the switch; it starts true, so with no
			/// handler every switch is kept.
			/// </summary>
			public bool m_bAllowChange = true;
		}

		private System.Windows.Forms.Panel panelLib;
		private System.Windows.Forms.Label labelLib;
		private System.Windows.Forms.ComboBox comboBoxLib;
		private TurbDataGrid dataGridAttach;
		private System.Windows.Forms.DataGridTableStyle dataGridTableStyle1;
		/// <summary>
		/// True while a refused switch restores the old index, so the SelectedIndexChanged that
		/// this raises is ignored.
		/// </summary>
		private bool m_bChangingLib = false;
		private DataTable m_dtLib = null;
		/// <summary>
		/// The last filter applied to m_dv. It starts as "1=0", which matches no rows and is also
		/// what GetRationFilter returns with no current ration, so there is no rebind until a
		/// ration is set.
		/// </summary>
		private string m_strFilter = "1=0";
		private DataView m_dv = null;

		/// <summary> 
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// 关联用的库发生了变化
		/// </summary>
		[
			Description("关联库切换")
		]
		public event System.EventHandler LibChangeEvent;

		public AttachControl()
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
			this.panelLib = new System.Windows.Forms.Panel();
			this.labelLib = new System.Windows.Forms.Label();
			this.comboBoxLib = new System.Windows.Forms.ComboBox();
			this.dataGridAttach = new TurbDataGrid();
			this.dataGridTableStyle1 = new System.Windows.Forms.DataGridTableStyle();
			this.panelLib.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridAttach)).BeginInit();
			this.SuspendLayout();
			// 
			// panelLib
			// 
			this.panelLib.Controls.AddRange(new System.Windows.Forms.Control[] {
																				   this.comboBoxLib,
																				   this.labelLib});
			this.panelLib.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelLib.Name = "panelLib";
			this.panelLib.Size = new System.Drawing.Size(528, 24);
			this.panelLib.TabIndex = 0;
			// 
			// labelLib
			// 
			this.labelLib.Location = new System.Drawing.Point(0, 4);
			this.labelLib.Name = "labelLib";
			this.labelLib.Size = new System.Drawing.Size(72, 16);
			this.labelLib.TabIndex = 0;
			this.labelLib.Text = "关联库(&L):";
			this.labelLib.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// comboBoxLib
			// 
			this.comboBoxLib.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxLib.Location = new System.Drawing.Point(76, 1);
			this.comboBoxLib.Name = "comboBoxLib";
			this.comboBoxLib.Size = new System.Drawing.Size(240, 20);
			this.comboBoxLib.TabIndex = 1;
			this.comboBoxLib.SelectedIndexChanged += new System.EventHandler(this.comboBoxLib_SelectedIndexChanged);
			// 
			// dataGridAttach
			// 
			this.dataGridAttach.CaptionVisible = false;
			this.dataGridAttach.DataMember = "";
			this.dataGridAttach.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGridAttach.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGridAttach.Name = "dataGridAttach";
			this.dataGridAttach.Size = new System.Drawing.Size(528, 60);
			this.dataGridAttach.TabIndex = 1;
			this.dataGridAttach.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
																									   this.dataGridTableStyle1});
			this.dataGridAttach.TreatEnterToTab = true;
			this.dataGridAttach.CurrentCellChanged += new System.EventHandler(this.dataGridAttach_CurrentCellChanged);
			// 
			// dataGridTableStyle1
			// 
			this.dataGridTableStyle1.DataGrid = this.dataGridAttach;
			this.dataGridTableStyle1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGridTableStyle1.MappingName = "";
			// 
			// AttachControl
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.dataGridAttach,
																		  this.panelLib});
			this.Name = "AttachControl";
			this.Size = new System.Drawing.Size(528, 84);
			this.panelLib.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dataGridAttach)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		public override void Initial(RationManagerForm.RationManagerTypeEnum eType,DataTable dtAttach,int nLibID,bool bEnable)
		{
			// Called before the column styles are built, since they read m_dtAttach and m_eType.
			base.Initial(eType,dtAttach,nLibID,bEnable);

			//表格列：编码、名称、规格、单位只读，数量等可改
			dataGridTableStyle1.MappingName = m_dtAttach.TableName;
			dataGridTableStyle1.GridColumnStyles.Clear();
			dataGridTableStyle1.GridColumnStyles.Add(NewColumn("部标编码","部标编码",75,true));
			dataGridTableStyle1.GridColumnStyles.Add(NewColumn("名称","名称",150,true));
			dataGridTableStyle1.GridColumnStyles.Add(NewColumn("规格型号","规格型号",75,true));
			dataGridTableStyle1.GridColumnStyles.Add(NewColumn("单位","单位",50,true));
			// Passing !bEnable as the read-only flag makes the editable columns follow bEnable,
			// while the code, name, spec and unit columns stay read-only.
			dataGridTableStyle1.GridColumnStyles.Add(NewColumn("数量","数量",60,!bEnable));
			// Only the material type gets the recovery quantity column and the recovery-type combo
			// column. That combo lists m_dtCallback and stores its 值 member into 回收主材.
			if(m_eType == RationManagerForm.RationManagerTypeEnum.RationManagerType_Material)
			{
				dataGridTableStyle1.GridColumnStyles.Add(NewColumn("回收数量","回收数量",60,!bEnable));
				InitialCallbackTable();
				DataGridComboBoxColumn columnType = new DataGridComboBoxColumn(new ComboValueChanged(ComboTypeChanged),ComboBoxStyle.DropDownList,null,null);
				columnType.ColumnComboBox.DataSource = m_dtCallback.DefaultView;
				columnType.ColumnComboBox.DisplayMember = "类别";
				columnType.ColumnComboBox.ValueMember = "值";
				columnType.HeaderText = "回收类别";
				columnType.MappingName = "回收主材";
				columnType.NullText = "";
				columnType.ReadOnly = !bEnable;
				columnType.Width = 60;
				dataGridTableStyle1.GridColumnStyles.Add(columnType);
			}
			dataGridTableStyle1.GridColumnStyles.Add(NewColumn("备注","备注",75,!bEnable));

			// 只显示当前定额的关联；新关联由双击库条目加入
			DataView dv = new DataView(m_dtAttach,"1=0","部标编码",DataViewRowState.CurrentRows);
			// AllowNew is false, so the grid never adds rows itself; editing and deleting follow
			// bEnable.
			dv.AllowNew = false;
			dv.AllowEdit = bEnable;
			dv.AllowDelete = bEnable;
			m_dv = dv;
			dataGridAttach.DataSource = dv;

			//关联用的库
			DataTable dtLib = new DataTable();
			if(m_eType == RationManagerForm.RationManagerTypeEnum.RationManagerType_Apparatus)
			{
				// 仪器仪表库只有一个（库ID 1）
				dtLib.Columns.Add("ID",typeof(int));
				dtLib.Columns.Add("名称",typeof(string));
				dtLib.Columns.Add("系统标志",typeof(bool));
				dtLib.Rows.Add(new object[]{1,"标准仪器仪表库",false});
			}
			else
			{
				// Other types read the type's library-name table, ordered by 排列序号 and then ID.
				OleDbDataAdapter da = Tool.GetRationDataAdapter("Select ID,名称,系统标志 From "+RationManagerForm.GetTypeName(m_eType)+"库名表 Order By 排列序号,ID");
				da.Fill(dtLib);
			}
			// 下拉框只放库名；第 i 项对应 m_dtLib 的第 i 行
			m_dtLib = dtLib;
			// Set to -1 so that selecting index 0 below counts as a change and raises
			// LibChangeEvent for the first library.
			m_nOldLibSelIndex = -1;
			comboBoxLib.Items.Clear();
			foreach(DataRow dr in m_dtLib.Rows)
				comboBoxLib.Items.Add(dr["名称"].ToString());
			// With an empty library table the combo is left with no selection and no event fires.
			if(comboBoxLib.Items.Count > 0)
				comboBoxLib.SelectedIndex = 0;
		}

		private DataGridTextBoxColumn NewColumn(string strMapping,string strHeader,int nWidth,bool bReadOnly)
		{
			DataGridTextBoxColumn column = new DataGridTextBoxColumn();
			column.Format = "";
			column.FormatInfo = null;
			column.HeaderText = strHeader;
			column.MappingName = strMapping;
			column.NullText = "";
			column.ReadOnly = bReadOnly;
			column.Width = nWidth;
			return column;
		}

		/// <summary>
		/// 关联行用 IID 确定
		/// </summary>
		protected override void CreateCommand()
		{
			// IID is the auto-increment field and the key for the generated commands.
			m_oleDbCommandGenerator.AutoIncField = "IID";
			m_oleDbCommandGenerator.SetAutoIncFieldAsPKField();
		}

		public override TurbDataGrid GetEditDataGrid()
		{
			return dataGridAttach;
		}

		/// <summary>
		/// 关联库切换：处理者不允许时回到原来的库
		/// </summary>
		private void comboBoxLib_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Ignores the change made while restoring after a refusal, a cleared selection, and
			// choosing the library already selected.
			if(m_bChangingLib || comboBoxLib.SelectedIndex < 0 || comboBoxLib.SelectedIndex == m_nOldLibSelIndex)
				return;
			if(m_dtLib == null || comboBoxLib.SelectedIndex >= m_dtLib.Rows.Count)
				return;
			SelectedChangeEventArgs args = new SelectedChangeEventArgs();
			if(LibChangeEvent != null)
				LibChangeEvent(m_dtLib.Rows[comboBoxLib.SelectedIndex],args);
			if(!args.m_bAllowChange)
			{
				m_bChangingLib = true;
				try
				{
					// If the very first switch is refused, the old index is -1, so the combo is
					// left with no selection.
					comboBoxLib.SelectedIndex = m_nOldLibSelIndex;
				}
				finally
				{
					m_bChangingLib = false;
				}
				return;
			}
			m_nOldLibSelIndex = comboBoxLib.SelectedIndex;
		}

		/// <summary>
		/// 定额变化后显示新定额的关联
		/// </summary>
		public void ReloadAttachInfo()
		{
			ReloadAttachInfoEx(true);
		}

		/// <summary>
		/// 当前定额还没有关联时，加第一行之前先解除表格的绑定（ReloadAttachInfoEx 中再绑定）：
		/// Mono 的 DataGrid 在不能加行的空视图有了行时会失去它的行
		/// </summary>
		protected override void SetOtherValue(DataRow drNew)
		{
			// The grid is unbound only while the view is empty, that is, when the ration has no
			// attachments yet.
			if(m_dv.Count == 0)
				dataGridAttach.DataSource = null;
		}

		protected override void ReloadAttachInfoEx(bool bSendCellChange)
		{
			DataView dv = m_dv;
			if(dv == null)
				return;
			// Rebinds the grid here if SetOtherValue unbound it before a first row was added.
			if(dataGridAttach.DataSource == null)
				dataGridAttach.DataSource = dv;
			base.ReloadAttachInfoEx(bSendCellChange);
			string strFilter = GetRationFilter();
			if(strFilter != m_strFilter)
			{
				// 换过滤条件时先解除表格的绑定：Mono 的 DataGrid 在不能加行的空视图又有了行时会失去它的行
				m_strFilter = strFilter;
				// The handler is detached during the rebind so that swapping the data source does
				// not run it.
				dataGridAttach.CurrentCellChanged -= new System.EventHandler(this.dataGridAttach_CurrentCellChanged);
				dataGridAttach.DataSource = null;
				dv.RowFilter = strFilter;
				dataGridAttach.DataSource = dv;
				dataGridAttach.CurrentCellChanged += new System.EventHandler(this.dataGridAttach_CurrentCellChanged);
			}
			// Forgets the earlier grid row, since row positions belonged to the old filter.
			m_nOldDataGridSelIndex = -1;
			// The cell-change handler is run by hand only when the caller asks for it and the view
			// has rows.
			if(bSendCellChange && dv.Count > 0)
				dataGridAttach_CurrentCellChanged(dataGridAttach,EventArgs.Empty);
		}

		/// <summary>
		/// 当前定额的关联行的过滤条件，没有当前定额时不显示任何行
		/// </summary>
		internal static string GetRationFilter()
		{
			if(m_drRation == null)
				return "1=0";
			// Quotes in 定额编号 are doubled for the filter literal: 小节ID 5 and number A'1 give 小节ID=5
			// And 定额编号='A''1'.
			return "小节ID="+m_drRation["小节ID"]+" And 定额编号='"+m_drRation["定额编号"].ToString().Replace("'","''")+"'";
		}
	}
}
