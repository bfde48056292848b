/*
 * A dialog that imports one single project from another project file into the current project
 * database. The constructor takes the file path. On load, the form lists that file's single
 * projects, keeping their IDs in a list parallel to the list box. The import button copies the
 * chosen project's basic row under a new ID. It then copies 34 named data items through
 * ProjectTablesReader and ProjectTableWriter inside one transaction on the project connection,
 * advancing a progress bar, and closes with OK only after the commit.
 */
using System;
using System.Data;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.OleDb;
using LANBERIO;

namespace brareria.RenraTia
{
	/// <summary>
	/// Summary description for ProjectReadAndWriter.
	/// </summary>
	public class ProjectReadAndWriter : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ListBox listBox1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button button1;
		private string m_strProjFile;
		/// <summary>
		/// Holds the source IDs in the same order as listBox1.Items, so a list index maps straight
		/// to a source single-project ID.
		/// </summary>
		ArrayList idarr = new ArrayList();
		public int createdID;
		private System.Windows.Forms.ProgressBar progressBar1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public ProjectReadAndWriter()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		public ProjectReadAndWriter(string strFile):this()
		{
			m_strProjFile = strFile;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.listBox1 = new System.Windows.Forms.ListBox();
			this.label1 = new System.Windows.Forms.Label();
			this.button1 = new System.Windows.Forms.Button();
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.SuspendLayout();
			// 
			// listBox1
			// 
			this.listBox1.ItemHeight = 12;
			this.listBox1.Location = new System.Drawing.Point(8, 24);
			this.listBox1.Name = "listBox1";
			this.listBox1.Size = new System.Drawing.Size(352, 196);
			this.listBox1.TabIndex = 0;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(112, 16);
			this.label1.TabIndex = 1;
			this.label1.Text = "选择要导入的单项工程";
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(8, 240);
			this.button1.Name = "button1";
			this.button1.TabIndex = 2;
			this.button1.Text = "导入(&G)";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// progressBar1
			// 
			this.progressBar1.Location = new System.Drawing.Point(96, 240);
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new System.Drawing.Size(264, 23);
			this.progressBar1.TabIndex = 3;
			// 
			// ProjectReadAndWriter
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(368, 277);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.progressBar1,
																		  this.button1,
																		  this.label1,
																		  this.listBox1});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ProjectReadAndWriter";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "导入单项工程";
			this.Load += new System.EventHandler(this.ProjectReadAndWriter_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void ProjectReadAndWriter_Load(object sender, System.EventArgs e)
		{
			if (this.Owner != null)
			{
				this.Icon = this.Owner.Icon;
			}
			// With no file path the form cancels and closes during load, before any connection is
			// tried.
			if (m_strProjFile == null || m_strProjFile.Length == 0)
			{
				this.DialogResult = DialogResult.Cancel;
				this.Close();
				return;
			}
			OleDbConnection SourObjConn = null;
			try
			{
				string strConn = "Provider=Microsoft.Jet.OLEDB.4.0;User ID=Admin;Data Source="+m_strProjFile+";Mode=Share Deny None;Extended Properties=\"\";Jet OLEDB:System database=\"\";Jet OLEDB:Registry Path=\"\";Jet OLEDB:Database Password=YOUR_PROJECT_FILE_PASSWORD;Jet OLEDB:Engine Type=5;Jet OLEDB:Database Locking Mode=1;Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Global Bulk Transactions=1;Jet OLEDB:New Database Password=\"\";Jet OLEDB:Create System Database=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:SFP=False";
				SourObjConn = new OleDbConnection(strConn);
				SourObjConn.Open();
				DataTable dt = Utility.Get单项工程_基本信息(SourObjConn,false);
				foreach(DataRow row in dt.Rows)
				{
					// Names and IDs are added in the same loop so the two lists stay aligned.
					this.listBox1.Items.Add(row["工程名称"]);
					this.idarr.Add(row["单项工程ID"]);
				}
				
			}
			catch (System.Exception ce)
			{
				MessageBox.Show(this,ce.Message,"错误");
			}
			finally
			{
				// Only the names and IDs are kept; the source connection is reopened on import.
				if (SourObjConn != null) SourObjConn.Close();
			}
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
			// Without a selection there is no index into idarr, so the import stops here.
			if (this.listBox1.SelectedIndex <0)
			{
				MessageBox.Show("请选择单项工程");return;
			}
			string strConn = "Provider=Microsoft.Jet.OLEDB.4.0;User ID=Admin;Data Source="+m_strProjFile+";Mode=Share Deny None;Extended Properties=\"\";Jet OLEDB:System database=\"\";Jet OLEDB:Registry Path=\"\";Jet OLEDB:Database Password=YOUR_PROJECT_FILE_PASSWORD;Jet OLEDB:Engine Type=5;Jet OLEDB:Database Locking Mode=1;Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Global Bulk Transactions=1;Jet OLEDB:New Database Password=\"\";Jet OLEDB:Create System Database=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:SFP=False";
			OleDbConnection LoadObjConn = new OleDbConnection(strConn);
			try
			{
				LoadObjConn.Open();
			}
			catch (System.Exception ce)
			{
				MessageBox.Show("打开文件连接错误！\n"+ce.Message);return;
			}
			OleDbTransaction tr = null;
			try
			{
				// The project connection must be open before a transaction can begin on it.
				NorvaNia.Tool.OpenProjectConnection();
				tr =   NorvaNia.Tool.ConnectionProject.BeginTransaction();
				
				//拷贝单项工程基本信息
				DataTable SPTable = Utility.Get单项工程_基本信息(LoadObjConn, Convert.ToInt32(idarr[this.listBox1.SelectedIndex]));
				// The generator works from the fetched table, with 单项工程ID set as both its
				// auto-increment field and its key field; row 0 is inserted as an added row on
				// tr.Connection within the transaction.
				OleDbCommandGenerator ocg = new OleDbCommandGenerator(SPTable);
				ocg.AutoIncField = "单项工程ID";
				ocg.SetAutoIncFieldAsPKField();
				OleDbConnection projConn =  NorvaNia.Tool.ConnectionProject;
				ocg.Execute(SPTable.Rows[0], tr.Connection, tr,false,false,DataRowState.Added);
				OleDbCommand cmd;		
				// The same connection and transaction as the insert, so @@IDENTITY returns the ID
				// just created in the project database.
				cmd = new OleDbCommand("Select @@IDENTITY",projConn);
				cmd.Transaction = tr;
				int spid = Convert.ToInt32(cmd.ExecuteScalar());
				this.createdID = spid;
				//创建连接
				ProjectTablesReader reader = new ProjectTablesReader(LoadObjConn,(int)idarr[this.listBox1.SelectedIndex]);
				ProjectTableWriter writer =  new ProjectTableWriter(NorvaNia.Tool.ConnectionProject,spid,tr);

				//填充数据
				string[] items = new string[34]{"表三甲数据",
											   "表三乙数据",
											   "表四甲不需安设备数据",
											   "表四甲设备明细数据",
											   "表四甲备品备件数据",
											   "表四甲维护设备数据",
											   "表四甲主要材料数据",
											   "表四甲需安设备数据",
											   "表四甲维护材料数据",
											   "表四乙引进需安设备数据",
											   "表四乙引进不需安设备数据",
											   "表四乙引进设备明细数据",
											   "表四乙引进备品备件数据",
											   "表四乙引进维护设备数据",
											   "表四乙引进主要材料数据",
											   "表五甲数据项",
											   "表五乙数据项",
											   "表六数据",
											   "回收设备数据",
											   "回收主材数据",
											   "总体取费信息表",
						
											   "表一控制信息表",
											   "表二控制信息表",
											   "表三控制信息表",
											   "表四甲控制信息表",
											   "表五控制信息表",
											   "概预算表格编号",
						
											   "打印设置控制表",
											   "工程控制信息表",
											   "引进工程控制信息表",
						
											   "材料来源表",
											   "定额材料缺省来源表",
											   "赔补费明细表",
											   "表四费用名称表"
										   };
				this.progressBar1.Minimum = 0;
				// One step per item, so the bar fills after all 34 items.
				this.progressBar1.Maximum = items.Length;
				this.progressBar1.Step = 1;
				foreach(string item in items)
				{
					DataSet srcData = new DataSet();
					reader.ReadDataItem(item,srcData);
					writer.WriteDataItem(item,srcData);
					this.progressBar1.PerformStep();
				}
				// Every row of 操作阶段记录 is set to 2, inside the same transaction.
				cmd = new OleDbCommand("update 操作阶段记录 set 操作阶段描述=2",projConn);
				cmd.Transaction = tr;
				cmd.ExecuteNonQuery();

				tr.Commit();
			}
			catch (System.Exception ce)
			{
				if (tr != null)
					tr.Rollback();
				MessageBox.Show("导入数据错误！\n"+ce.Message,GlobalVariant.TitleString,MessageBoxButtons.OK,MessageBoxIcon.Error);
				return;
			}
			finally
			{
				// Only the source file connection is closed; the project connection opened above
				// stays open.
				LoadObjConn.Close();
			}
			MessageBox.Show("导入数据完成！",GlobalVariant.TitleString,MessageBoxButtons.OK,MessageBoxIcon.Information);
			// Reached only after a commit, so an OK result means the whole import succeeded.
			this.DialogResult = DialogResult.OK;
			this.Close();
		}
	}
}
