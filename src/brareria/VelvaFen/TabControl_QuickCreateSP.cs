/*
 * Collects a project name, a first 单项工程 name and a template choice, then creates both rows in one
 * transaction. GetFromDatabase loads the templates (rows with 控制向导 = 0) into m_dtWizard and lists
 * them in the same order, so a list index is also a row index. Both the selection handler and
 * listBox_GetCurrentControlID rely on that. UpdateDatabase inserts the project and stores its ID
 * in GlobalVariant.m_nCurrentItemID, then inserts the 单项工程 under it and stores that ID in
 * GlobalVariant.m_nTempSPID. The chosen template is not applied here; listBox_GetCurrentControlID
 * is what exposes it.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using NorvaNia;

namespace brareria.VelvaFen
{
	/// <summary>
	/// 单项综合信息页：一次建立建设项目及其第一个单项工程，单项工程按所选模板建立。
	/// </summary>
	public class TabControl_QuickCreateSP : panelBaseControl
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textBox_ItemName;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox textBox_SPName;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ListBox listBox_Wizard;
		private System.Windows.Forms.Label label_Remark;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Row i here corresponds to item i of listBox_Wizard.
		/// </summary>
		private DataTable m_dtWizard = new DataTable("工程向导名称表");	// 单项工程模板

		public TabControl_QuickCreateSP()
		{
			InitializeComponent();
			Text = "单项综合信息";
			Tag = TREEITEMDATA.QUICKCREATESPINFO;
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

		#region 组件设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.textBox_ItemName = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.textBox_SPName = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.listBox_Wizard = new System.Windows.Forms.ListBox();
			this.label_Remark = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(112, 23);
			this.label1.TabIndex = 0;
			this.label1.Text = "建设项目名称(&I):";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// textBox_ItemName
			// 
			this.textBox_ItemName.Location = new System.Drawing.Point(136, 16);
			this.textBox_ItemName.Name = "textBox_ItemName";
			this.textBox_ItemName.Size = new System.Drawing.Size(320, 21);
			this.textBox_ItemName.TabIndex = 1;
			this.textBox_ItemName.Text = "";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(16, 48);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(112, 23);
			this.label2.TabIndex = 2;
			this.label2.Text = "单项工程名称(&N):";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// textBox_SPName
			// 
			this.textBox_SPName.Location = new System.Drawing.Point(136, 48);
			this.textBox_SPName.Name = "textBox_SPName";
			this.textBox_SPName.Size = new System.Drawing.Size(320, 21);
			this.textBox_SPName.TabIndex = 3;
			this.textBox_SPName.Text = "";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(16, 80);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(112, 23);
			this.label3.TabIndex = 4;
			this.label3.Text = "单项工程模板(&L):";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// listBox_Wizard
			// 
			this.listBox_Wizard.ItemHeight = 12;
			this.listBox_Wizard.Location = new System.Drawing.Point(136, 80);
			this.listBox_Wizard.Name = "listBox_Wizard";
			this.listBox_Wizard.Size = new System.Drawing.Size(176, 148);
			this.listBox_Wizard.TabIndex = 5;
			this.listBox_Wizard.SelectedIndexChanged += new System.EventHandler(this.listBox_Wizard_SelectedIndexChanged);
			// 
			// label_Remark
			// 
			this.label_Remark.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label_Remark.Location = new System.Drawing.Point(320, 80);
			this.label_Remark.Name = "label_Remark";
			this.label_Remark.Size = new System.Drawing.Size(136, 148);
			this.label_Remark.TabIndex = 6;
			// 
			// TabControl_QuickCreateSP
			// 
			this.Controls.Add(this.label1);
			this.Controls.Add(this.textBox_ItemName);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.textBox_SPName);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.listBox_Wizard);
			this.Controls.Add(this.label_Remark);
			this.Name = "TabControl_QuickCreateSP";
			this.Size = new System.Drawing.Size(480, 248);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>建设项目名称</summary>
		public string ItemName
		{
			// Both name properties trim, so the checks and the inserted names ignore leading and
			// trailing spaces.
			get { return textBox_ItemName.Text.Trim(); }
		}

		/// <summary>单项工程名称</summary>
		public string SPName
		{
			get { return textBox_SPName.Text.Trim(); }
		}

		/// <summary>
		/// 列出系统库中的单项工程模板，选中缺省模板。
		/// </summary>
		public override bool GetFromDatabase()
		{
			if(Tool.ConnectionRation.State != ConnectionState.Open)
				Tool.OpenRationConnection();
			// Clear removes the rows but keeps the columns, so loading again does not pile up
			// rows.
			m_dtWizard.Clear();
			Tool.GetRationDataAdapter("Select ID,工程向导名称,向导说明 From 工程向导名称表 Where 控制向导 = 0").Fill(m_dtWizard);
			listBox_Wizard.Items.Clear();
			// Starting at 0 selects the first template when no row has the default ID. For
			// example, IDs 3, 7, 9 with 默认模板ID 7 select index 1. If several rows match, the last
			// one wins.
			int nSelect = 0;
			for(int i = 0; i < m_dtWizard.Rows.Count; i++)
			{
				listBox_Wizard.Items.Add(m_dtWizard.Rows[i]["工程向导名称"]);
				if(Convert.ToInt32(m_dtWizard.Rows[i]["ID"]) == Utility.默认模板ID)
					nSelect = i;
			}
			// An empty list leaves SelectedIndex at -1, which CanClosePage rejects.
			if(listBox_Wizard.Items.Count > 0)
				listBox_Wizard.SelectedIndex = nSelect;
			return true;
		}

		private void listBox_Wizard_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The guard is needed because SelectedIndex is -1 when nothing is selected.
			if(listBox_Wizard.SelectedIndex >= 0)
				label_Remark.Text = m_dtWizard.Rows[listBox_Wizard.SelectedIndex]["向导说明"].ToString();
		}

		public void listBox_GetCurrentControlID(out int nControlID)
		{
			// Call this only while a template is selected. With SelectedIndex -1 the row lookup
			// throws.
			nControlID = Convert.ToInt32(m_dtWizard.Rows[listBox_Wizard.SelectedIndex]["ID"]);
		}

		public override bool CanClosePage()
		{
			// The checks run in this order, and only the first failing message is kept in
			// m_errorMsg.
			if(ItemName.Length == 0)
			{
				m_errorMsg = "建设项目名称为空！";
				return false;
			}
			if(SPName.Length == 0)
			{
				m_errorMsg = "单项工程名称为空！";
				return false;
			}
			if(listBox_Wizard.SelectedIndex < 0)
			{
				m_errorMsg = "请选择单项工程模板！";
				return false;
			}
			return true;
		}

		/// <summary>
		/// 在一个事务中插入建设项目与单项工程，记下它们的ID（m_nCurrentItemID、m_nTempSPID）。
		/// </summary>
		public override bool UpdateDatabase()
		{
			OleDbTransaction trans = null;
			try
			{
				trans = Tool.ConnectionProject.BeginTransaction();
				// The project row gets only its name and today's date.
				OleDbCommand cmd = new OleDbCommand("Insert Into 工程项目信息表 (建设项目名称,编制时间) Values (?,?)", Tool.ConnectionProject, trans);
				cmd.Parameters.AddWithValue("@建设项目名称", ItemName);
				cmd.Parameters.AddWithValue("@编制时间", DateTime.Now.Date);
				cmd.ExecuteNonQuery();
				GlobalVariant.m_nCurrentItemID = Tool.OleDbTool.LatestID("工程项目信息表", trans);

				cmd = new OleDbCommand("Insert Into 单项工程基本信息表 (项目ID,工程名称,编制日期,是否归档) Values (?,?,?,?)", Tool.ConnectionProject, trans);
				// Links the 单项工程 to the project ID read earlier in this same transaction.
				cmd.Parameters.AddWithValue("@项目ID", GlobalVariant.m_nCurrentItemID);
				cmd.Parameters.AddWithValue("@工程名称", SPName);
				cmd.Parameters.AddWithValue("@编制日期", DateTime.Now.Date);
				// A new 单项工程 starts as not archived.
				cmd.Parameters.AddWithValue("@是否归档", false);
				cmd.ExecuteNonQuery();
				GlobalVariant.m_nTempSPID = Tool.OleDbTool.LatestID("单项工程基本信息表", trans);
				trans.Commit();
			}
			catch(Exception exp)
			{
				// If either insert fails, the rollback undoes both. The IDs already written to
				// GlobalVariant are not reset.
				if(trans != null)
				{
					try
					{
						trans.Rollback();
					}
					catch(Exception)
					{
					}
				}
				CommonForm.ShowExceptionInfoForm(55, "【单项综合信息】保存信息出错！", exp.Message);
				return false;
			}
			return true;
		}
	}
}
