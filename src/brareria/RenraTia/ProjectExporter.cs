/*
 * Exports one single project, chosen by its ID, from the open project database into a new project
 * file. The file is made by copying one of two template files to the path the user picks, then
 * opened through the Jet OLE DB provider. Inside one transaction the code adds a project row and
 * the single project's basic row, reads the new row's ID, and streams each named data item from a
 * ProjectTablesReader on the source into a ProjectTableWriter bound to that ID. Any failure rolls
 * the whole transaction back and reports the error.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Windows.Forms;

namespace brareria.RenraTia
{
	public class ProjectExporter
	{
		public ProjectExporter()
		{
		}
		/// <summary>
		/// Overwrites the target path with the template, so the export always starts from an empty
		/// project file; the GYS flag selects which template is copied.
		/// </summary>
		public static void ClearNewProjFile(string ff)
		{
				string TemplateFileName;
				if (GlobalVariant.m_bStandardGYS)
				{
					TemplateFileName = Utility.SoftPath + "\\GYS_project.lib";
				}
				else
				{
					TemplateFileName = Utility.SoftPath + "\\CXDX_project.lib";
				}
				File.Copy(TemplateFileName,ff,true);
		}
		public static void DoExport(int spid)
		{
				SaveFileDialog saveFile = new SaveFileDialog();
				saveFile.DefaultExt = NorvaNia.Tool.ProjectFileExt;
				saveFile.Filter = "概预算工程文件(*."+GlobalVariant.m_strExtProj+")|*."+GlobalVariant.m_strExtProj+"" ;
				saveFile.CheckPathExists = true;
				saveFile.AddExtension = true;
				saveFile.OverwritePrompt = true;
				saveFile.Title = "选择导出的概预算工程文件";
				if( saveFile.ShowDialog() != DialogResult.OK)
				{
					return;
				}
				// The template must be in place before the connection below opens, because the
				// connection string points at this file.
				ClearNewProjFile(saveFile.FileName);
				//打开文件连接
				string strConn ="Provider=Microsoft.Jet.OLEDB.4.0;User ID=Admin;Data Source="+saveFile.FileName+";Mode=Share Deny None;Extended Properties=\"\";Jet OLEDB:System database=\"\";Jet OLEDB:Registry Path=\"\";Jet OLEDB:Database Password=YOUR_PROJECT_FILE_PASSWORD;Jet OLEDB:Engine Type=5;Jet OLEDB:Database Locking Mode=1;Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Global Bulk Transactions=1;Jet OLEDB:New Database Password=\"\";Jet OLEDB:Create System Database=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:SFP=False";
				OleDbConnection ProjConn = NorvaNia.Tool.ConnectionProject;
				OleDbConnection conn = new OleDbConnection(strConn);
				try
				{
					conn.Open();
				}
				catch(System.Exception e)
				{
					MessageBox.Show("打开文件连接错误！\n"+e.Message);
					conn.Dispose();
					return;
				}
				OleDbTransaction tr = null;
				try
				{
					tr = conn.BeginTransaction();
					DataTable dtSP = Utility.Get单项工程_基本信息(NorvaNia.Tool.ConnectionProject,spid);
					DataRow row = dtSP.Rows[0];
					//创建项目数据表
					OleDbCommand cmd = new OleDbCommand("Insert Into 工程项目信息表( 建设项目名称 ,编制时间) Values ( '导入的项目',?)",conn);
					// Only the date part is stored; the time of day is dropped.
					cmd.Parameters.Add("编制时间",OleDbType.Date).Value = DateTime.Now.Date;
					cmd.Transaction = tr;
					cmd.ExecuteNonQuery();
					//添加单项工程数据
					cmd = new OleDbCommand("Insert Into 单项工程基本信息表( 项目ID ,工程名称,设计负责人 ,设计人 ,审核人 ,审核人概预算证号 ,编制人 ,编制人概预算证号 ,工程编号 ,设计编号,是否归档 ) Values ( 1, ?, ?, ?, ?, ?, ?, ?, ?, ?,false)",conn);
					string[] fields = new string[9]{"工程名称",
						"设计负责人",
						"设计人",
						"审核人",
						"审核人概预算证号",
						"编制人",
						"编制人概预算证号",
						"工程编号",
						"设计编号"
					};
					foreach(string field in fields)
					{
						// OleDb binds parameters by position, not by name, so the order of fields
						// must match the nine ? markers in the insert above.
						cmd.Parameters.AddWithValue(field,row[field].ToString());
					}
					cmd.Transaction = tr;
					cmd.ExecuteNonQuery();
					//获取自动增量
					cmd = new OleDbCommand("Select @@IDENTITY",conn);
					cmd.Transaction = tr;
					// @@IDENTITY must run on the same connection and transaction as the insert to
					// return the new single project's ID; every row the writer adds is filed under
					// this ID.
					int iordno = Convert.ToInt32(cmd.ExecuteScalar());
					//创建连接
					ProjectTablesReader reader = new ProjectTablesReader(ProjConn,spid);
					ProjectTableWriter writer =  new ProjectTableWriter(conn,iordno,tr);

					//填充数据
					string[] items = new string[37]{"表三甲数据",
						"表三乙数据",
						"表四甲需安设备数据",
						"表四甲不需安设备数据",
						"表四甲设备明细数据",
						"表四甲备品备件数据",
						"表四甲维护设备数据",
						"表四甲主要材料数据",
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
						"材料分段表",
						"设备分段表",
						"引进材料设备分段表",
						"引进工程控制信息表",
						
						"材料来源表",
						"定额材料缺省来源表",
						"赔补费明细表",
						"表四费用名称表"
					};
					// Each item gets a fresh DataSet, and items are copied in array order.
					foreach(string item in items)
					{
						DataSet srcData = new DataSet();
						reader.ReadDataItem(item,srcData);
						writer.WriteDataItem(item,srcData);
					}
					// With no WHERE clause, every row of 操作阶段记录 is set to 2.
					cmd = new OleDbCommand("update 操作阶段记录 set 操作阶段描述=2",conn);
					cmd.Transaction = tr;
					cmd.ExecuteNonQuery();

					tr.Commit();
				}
				catch(System.Exception e)
				{
					if (tr != null)
						tr.Rollback();
					MessageBox.Show("导出数据错误！\n"+e.Message,GlobalVariant.TitleString,MessageBoxButtons.OK,MessageBoxIcon.Error);
					return;
				}
				finally
				{
					// Runs after success and after the caught-error return, so the export
					// connection is always released.
					conn.Dispose();
				}
				MessageBox.Show("导出数据完成！",GlobalVariant.TitleString,MessageBoxButtons.OK,MessageBoxIcon.Information);
		}
	}
}
