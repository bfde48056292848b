/*
 * Shows a modal grid that splits a single project's 表一 total row into six cost columns. Each row
 * gives the amount and its percentage of the sum of the six, and a total line follows.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;

namespace brareria
{
	/// <summary>
	/// 工程投资分析表：按单项工程表一的总计行列出各项费用及其占总投资的比例。
	/// </summary>
	public class ProjectAnasyle : System.Windows.Forms.Form
	{
		// 分析的费用：显示名称与表一总计行的列
		private static readonly string[] m_arr费用名称 = {"建筑工程费", "需要安装的设备费", "安装工程费", "不需安装的设备、工器具费", "其他费用", "预备费"};
		/// <summary>
		/// Parallel to the names above: entry i is the column read for display name i.
		/// </summary>
		private static readonly string[] m_arr表一列 = {"建筑工程", "需安设备", "安装工程", "不需安设备工器具", "其他费用", "预备费"};

		private System.Windows.Forms.DataGrid dataGrid_Analyse;
		private System.ComponentModel.Container components = null;

		private DataTable m_dtAnalyse;	// 分析结果

		public ProjectAnasyle()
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
			this.dataGrid_Analyse = new System.Windows.Forms.DataGrid();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid_Analyse)).BeginInit();
			this.SuspendLayout();
			// 
			// dataGrid_Analyse
			// 
			this.dataGrid_Analyse.AllowNavigation = false;
			this.dataGrid_Analyse.DataMember = "";
			this.dataGrid_Analyse.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGrid_Analyse.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGrid_Analyse.Name = "dataGrid_Analyse";
			this.dataGrid_Analyse.ReadOnly = true;
			this.dataGrid_Analyse.Size = new System.Drawing.Size(480, 240);
			this.dataGrid_Analyse.TabIndex = 0;
			// 
			// ProjectAnasyle
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(480, 240);
			this.Controls.Add(this.dataGrid_Analyse);
			this.MinimizeBox = false;
			this.Name = "ProjectAnasyle";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "工程投资分析表";
			((System.ComponentModel.ISupportInitialize)(this.dataGrid_Analyse)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// 分析单项工程 nSPID 的投资构成并显示。表一尚未生成（没有总计行）时给出提示。
		/// </summary>
		public void DoIt(OleDbConnection conn, int nSPID)
		{
			DataRow row总计 = ItemAssemble.Get表一总计(conn, nSPID);
			if(row总计 == null)
			{
				MessageBox.Show(Form.ActiveForm, "没有表一数据，请先全部生成！", GlobalVariant.TitleString, MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			m_dtAnalyse = new DataTable("工程投资分析表");
			m_dtAnalyse.Columns.Add("费用名称", typeof(string));
			m_dtAnalyse.Columns.Add("金额", typeof(decimal));
			m_dtAnalyse.Columns.Add("占总投资比例(%)", typeof(decimal));
			decimal dTotal = 0M;
			foreach(string strColumn in m_arr表一列)
				dTotal += ToDecimal(row总计[strColumn]);
			for(int i = 0; i < m_arr表一列.Length; i++)
			{
				decimal dValue = ToDecimal(row总计[m_arr表一列[i]]);
				// Shares are rounded to two places and fall back to 0 when the total is zero. For
				// example, with amounts 1, 1 and 1 and the rest empty, each row shows 33.33 while
				// the total row shows 100.
				m_dtAnalyse.Rows.Add(new object[] {m_arr费用名称[i], dValue, dTotal == 0M ? 0M : Math.Round(dValue * 100M / dTotal, 2)});
			}
			m_dtAnalyse.Rows.Add(new object[] {"总投资", dTotal, dTotal == 0M ? 0M : 100M});
			dataGrid_Analyse.DataSource = m_dtAnalyse;
			ShowDialog(Form.ActiveForm);
		}

		private static decimal ToDecimal(object value)
		{
			return (value is DBNull) ? 0M : Convert.ToDecimal(value);
		}
	}
}
