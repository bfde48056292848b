/*
 * Builds an in-memory table of the single projects whose 删除标记 is 0, each with its 表一 total row,
 * and lets the user tick which ones to include. On the button, it rewrites 工程汇总数据表 from the ticked
 * rows inside one transaction. After a successful commit it runs TableTreatCls.TreatHZTable and,
 * if that succeeds, shows PreviewDlg modally.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using NorvaNia;
using brareria.LantaNor;
using brareria.RenveZa;

namespace brareria
{
	/// <summary>
	/// 项目汇总表：列出建设项目的各单项工程及其表一总计，选定的单项工程写入工程汇总数据表，生成工程汇总显示表后预览。
	/// </summary>
	public class ItemAssemble : System.Windows.Forms.Form
	{
		// 表一总计行的各列（单项工程表一数据项）与工程汇总数据表中的对应列
		internal static readonly string[] m_arr表一列 = {"建筑工程", "需安设备", "安装工程", "不需安设备工器具", "其他费用", "预备费", "人民币总价", "其中外币总价"};
		/// <summary>
		/// Must keep the same length and order as m_arr表一列. The insert maps entry i of that array
		/// to entry i of this one, so 需安设备 goes into 需要安装的设备.
		/// </summary>
		internal static readonly string[] m_arr汇总列 = {"建筑工程", "需要安装的设备", "安装工程", "不需安装设备工器具", "其他费用", "预备费", "人民币总价", "外币总价"};

		private System.Windows.Forms.DataGrid dataGrid_SP;
		private System.Windows.Forms.Button button_Assemble;
		private System.Windows.Forms.Button button_Close;
		private System.Windows.Forms.Panel panel_Buttons;
		private System.ComponentModel.Container components = null;

		protected DataTable m_dtSP;	// 各单项工程及其表一总计，"汇总"列为是否参加汇总

		public ItemAssemble()
		{
			InitializeComponent();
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
			base.Dispose( disposing );
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.dataGrid_SP = new System.Windows.Forms.DataGrid();
			this.panel_Buttons = new System.Windows.Forms.Panel();
			this.button_Assemble = new System.Windows.Forms.Button();
			this.button_Close = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid_SP)).BeginInit();
			this.panel_Buttons.SuspendLayout();
			this.SuspendLayout();
			// 
			// dataGrid_SP
			// 
			this.dataGrid_SP.AllowNavigation = false;
			this.dataGrid_SP.CaptionText = "单项工程（表一总计）";
			this.dataGrid_SP.DataMember = "";
			this.dataGrid_SP.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGrid_SP.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGrid_SP.Name = "dataGrid_SP";
			this.dataGrid_SP.Size = new System.Drawing.Size(640, 320);
			this.dataGrid_SP.TabIndex = 0;
			// 
			// panel_Buttons
			// 
			this.panel_Buttons.Controls.Add(this.button_Assemble);
			this.panel_Buttons.Controls.Add(this.button_Close);
			this.panel_Buttons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel_Buttons.Location = new System.Drawing.Point(0, 320);
			this.panel_Buttons.Name = "panel_Buttons";
			this.panel_Buttons.Size = new System.Drawing.Size(640, 40);
			this.panel_Buttons.TabIndex = 1;
			// 
			// button_Assemble
			// 
			this.button_Assemble.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button_Assemble.Location = new System.Drawing.Point(456, 9);
			this.button_Assemble.Name = "button_Assemble";
			this.button_Assemble.Size = new System.Drawing.Size(88, 23);
			this.button_Assemble.TabIndex = 0;
			this.button_Assemble.Text = "汇总并预览(&S)";
			this.button_Assemble.Click += new System.EventHandler(this.button_Assemble_Click);
			// 
			// button_Close
			// 
			this.button_Close.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button_Close.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button_Close.Location = new System.Drawing.Point(552, 9);
			this.button_Close.Name = "button_Close";
			this.button_Close.Size = new System.Drawing.Size(75, 23);
			this.button_Close.TabIndex = 1;
			this.button_Close.Text = "关闭";
			// 
			// ItemAssemble
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.CancelButton = this.button_Close;
			this.ClientSize = new System.Drawing.Size(640, 360);
			this.Controls.Add(this.dataGrid_SP);
			this.Controls.Add(this.panel_Buttons);
			this.MinimizeBox = false;
			this.Name = "ItemAssemble";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "项目汇总表";
			this.Load += new System.EventHandler(this.ItemAssemble_Load);
			((System.ComponentModel.ISupportInitialize)(this.dataGrid_SP)).EndInit();
			this.panel_Buttons.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// 读出单项工程的表一总计行（单项工程表一数据项中费用名称为"总计"的一行），没有时返回 null。
		/// </summary>
		internal static DataRow Get表一总计(OleDbConnection conn, int nSPID)
		{
			// The total row is found by joining each data item to the fee list of the same single
			// project and picking the fee named 总计. If several rows match, only the first is used.
			OleDbDataAdapter da = new OleDbDataAdapter("Select A.建筑工程,A.需安设备,A.安装工程,A.不需安设备工器具,A.其他费用,A.预备费,A.人民币总价,A.其中外币总价,A.概预算表编号 From 单项工程表一数据项 AS A,单项工程表一费用列表 AS B Where A.费用ID = B.ID And A.单项工程ID = B.单项工程ID And A.单项工程ID = ? And B.费用名称 = ?", conn);
			da.SelectCommand.Parameters.AddWithValue("@单项工程ID", nSPID);
			da.SelectCommand.Parameters.AddWithValue("@费用名称", "总计");
			DataTable dt = new DataTable();
			da.Fill(dt);
			return dt.Rows.Count > 0 ? dt.Rows[0] : null;
		}

		private void ItemAssemble_Load(object sender, System.EventArgs e)
		{
			m_dtSP = new DataTable("单项工程");
			m_dtSP.Columns.Add("汇总", typeof(bool));
			m_dtSP.Columns.Add("单项工程ID", typeof(int));
			m_dtSP.Columns.Add("工程名称", typeof(string));
			m_dtSP.Columns.Add("概预算表编号", typeof(string));
			foreach(string strColumn in m_arr表一列)
				m_dtSP.Columns.Add(strColumn, typeof(decimal));
			DataTable dt = new DataTable();
			Tool.GetProjectDataAdapter("Select 单项工程ID,工程名称 From 单项工程基本信息表 Where 删除标记 = 0 Order By 单项工程ID").Fill(dt);
			foreach(DataRow row in dt.Rows)
			{
				DataRow rowNew = m_dtSP.NewRow();
				rowNew["单项工程ID"] = row["单项工程ID"];
				rowNew["工程名称"] = row["工程名称"];
				DataRow row总计 = Get表一总计(Tool.ConnectionProject, Convert.ToInt32(row["单项工程ID"]));
				// Projects without a total row start unticked and show zeros. They can still be
				// ticked, which then inserts zero amounts and an empty table number.
				rowNew["汇总"] = row总计 != null;
				foreach(string strColumn in m_arr表一列)
					rowNew[strColumn] = (row总计 == null || row总计[strColumn] is DBNull) ? 0M : Convert.ToDecimal(row总计[strColumn]);
				rowNew["概预算表编号"] = (row总计 == null) ? "" : row总计["概预算表编号"].ToString();
				m_dtSP.Rows.Add(rowNew);
			}
			// 只有"汇总"一列可改
			foreach(DataColumn column in m_dtSP.Columns)
				column.ReadOnly = column.ColumnName != "汇总";
			m_dtSP.AcceptChanges();
			// Rows cannot be added or deleted in the grid, so the list stays fixed to the projects
			// loaded here.
			m_dtSP.DefaultView.AllowNew = false;
			m_dtSP.DefaultView.AllowDelete = false;
			dataGrid_SP.DataSource = m_dtSP.DefaultView;
		}

		/// <summary>
		/// 所选单项工程的表一总计写入工程汇总数据表（原有内容清除），生成工程汇总显示表，然后预览工程汇总表。
		/// </summary>
		private void button_Assemble_Click(object sender, System.EventArgs e)
		{
			// Commits a tick box that is still being edited, so the loop below sees its latest
			// value.
			BindingContext[dataGrid_SP.DataSource].EndCurrentEdit();
			OleDbTransaction trans = Tool.ConnectionProject.BeginTransaction();
			try
			{
				// The old contents are deleted inside the same transaction, so a failed insert
				// rolls back to the previous summary instead of leaving the table empty.
				new OleDbCommand("Delete From 工程汇总数据表", Tool.ConnectionProject, trans).ExecuteNonQuery();
				int nIndex = 0;
				foreach(DataRow row in m_dtSP.Rows)
				{
					if(!(bool)row["汇总"])
						continue;
					// 序号 counts only ticked rows, so it runs without gaps. Ticks on the 1st and
					// 3rd rows give 序号 1 and 2.
					nIndex++;
					OleDbCommand cmd = new OleDbCommand("Insert Into 工程汇总数据表 (单项工程ID,序号,费用类别,工程或费用名称,概预算表格编号,建筑工程,需要安装的设备,安装工程,不需安装设备工器具,其他费用,预备费,人民币总价,外币总价,工程总投资) Values (?,?,?,?,?,?,?,?,?,?,?,?,?,?)", Tool.ConnectionProject, trans);
					// OleDb binds parameters by position, so the AddWithValue calls must follow
					// the order of the ? placeholders. The parameter names play no part.
					cmd.Parameters.AddWithValue("@单项工程ID", row["单项工程ID"]);
					cmd.Parameters.AddWithValue("@序号", nIndex);
					cmd.Parameters.AddWithValue("@费用类别", "预算金额");
					cmd.Parameters.AddWithValue("@工程或费用名称", row["工程名称"]);
					cmd.Parameters.AddWithValue("@概预算表格编号", row["概预算表编号"]);
					for(int i = 0; i < m_arr表一列.Length; i++)
						cmd.Parameters.AddWithValue("@" + m_arr汇总列[i], row[m_arr表一列[i]]);
					// 工程总投资 receives the same value as 人民币总价.
					cmd.Parameters.AddWithValue("@工程总投资", row["人民币总价"]);
					cmd.ExecuteNonQuery();
				}
				trans.Commit();
			}
			catch(Exception exp)
			{
				trans.Rollback();
				// After a rollback the method returns, so neither TreatHZTable nor the preview
				// runs.
				CommonForm.ShowExceptionInfoForm(122, "工程汇总数据表更新数据出错！", exp.Message);
				return;
			}
			// A false result here stops before the preview dialog opens.
			if(!TableTreatCls.TreatHZTable())
				return;
			new PreviewDlg(TREEITEMDATA.TYPE_TOTAL, GlobalVariant.m_nCurrentSPID, Tool.ConnectionProject, null, null).ShowDialog(this);
		}
	}
}
