/*
 * Runs the project tab of the main view. It cycles keyboard focus among the tab's visible panes,
 * removes a single-project node and flags its database row as deleted, and loads single-project
 * nodes into the tree while showing progress in the status bar. It also finds nodes by item type
 * under the current single project, exports summary text files from chosen project databases, and
 * handles a few menu commands. The methods share m_curSelectedNode, m_nodeCurrentItem and
 * GlobalVariant fields such as m_nCurrentSPID, and the node lookups need m_curSelectedNode to lie
 * at or under a FeeListWithout node.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Data;

using Microsoft.Win32;

using NorvaNia;
using brareria.VelvaFen;
using brareria.RenveZa;
using brareria.LantaNor;
using brareria.RenraTia;
using static brareria.GARLETORMessageFilter;

namespace brareria
{
	/// <summary>
	///	主视图控件ＵserＣontrol的中间类
	/// </summary>
	public partial class 主视图控件:主视图控件基类
	{
		///<summary>处理焦点问题</summary>
		#region 明细向左切换焦点
		private void MainFocusChangedHandler(object sender,GARLETORMessageEvent e)
		{
			// The handler acts only while the first tab is selected and this control's form is the
			// active form; otherwise it marks the event cancelled and returns.
			if(this.tabControl_Main.SelectedIndex!=0
				|| System.Windows.Forms.Form.ActiveForm != this.FindForm())
			{
				e.Cancel = true;
				return;
			}
			int index=0;
			// The focus ring runs in a fixed order: upper tree, first child of the upper-right
			// panel, bottom tree, bottom grid. Only panes currently on the tab are added, so the
			// code assumes at least one is present.
			ArrayList list=new ArrayList();
			if(this.tabPage_Project.Contains(this.panel_MainUp))
			{
				if(this.panel_MainUp.Contains(this.treeView_LeftUpControl))
					list.Add(this.treeView_LeftUpControl);
				if(this.panel_MainUp.Contains(this.panel_UpRightView) && this.panel_UpRightView.Controls.Count>0)
					list.Add(this.panel_UpRightView.Controls[0]);
			}
			if(this.tabPage_Project.Contains(this.panel_MainBottom))
			{
				if(this.panel_MainBottom.Contains(this.treeView_BottomLeftView))
					list.Add(this.treeView_BottomLeftView);
				if(this.panel_MainBottom.Contains(this.dataGrid_BottomRightView))
					list.Add(this.dataGrid_BottomRightView);
			}
			// index stops at the pane holding focus, or reaches list.Count if none does; it then
			// moves on by one and wraps to 0. With four panes, focus in the grid gives 3, then 4,
			// then 0; with no focused pane it also wraps to 0.
			foreach(Control cc in list)
			{
				if(this.CheckFocused(cc))
					break;
				index++;
			}
			index++;
			if(index>=list.Count)
				index=0;
			// A pane that cannot take focus itself, such as a container, is searched for a
			// focusable grid inside it.
			if((list[index] as Control).CanFocus)
				(list[index] as Control).Focus();
			else
				this.SetFocused(list[index] as Control);
		}
		#endregion

		/// <summary>
		/// Depth-first: returns true if the control or any descendant has focus.
		/// </summary>
		private bool CheckFocused(Control ctrl)
		{
			if(ctrl.Focused)
				return true;
			bool result;
			foreach(Control cc in ctrl.Controls)
			{
				result=this.CheckFocused(cc);
				if(result)
					return true;
			}
			return false;
		}

		/// <summary>
		/// Depth-first search for the first focusable control whose type full name contains
		/// "DataGrid"; it focuses that one and stops, or returns false and leaves focus unchanged.
		/// </summary>
		private bool SetFocused(Control ctrl)
		{
			if(ctrl.CanFocus && ctrl.GetType().FullName.IndexOf("DataGrid")>=0)
			{
				ctrl.Focus();
				return true;
			}
			bool result;
			foreach(Control cc in ctrl.Controls)
			{
				result=this.SetFocused(cc);
				if(result)
					return true;
			}
			return false;
		}

		#region 找到当前选定结点所在的单项工程结点
		/// <summary>
		/// Climbs parents from the selected node to the nearest FeeListWithout node; a null
		/// selection or a missing ancestor would fail on the Tag access.
		/// </summary>
		private TreeNode FindCurrentSPNode()
		{
			TreeNode node=this.m_curSelectedNode;
			while(((TreeNodeInfo)node.Tag).ItemType != TREEITEMDATA.FeeListWithout)
				node=node.Parent;
			return node;
		}
		#endregion

		#region 删除当前选定特殊工程
		/// <summary>
		/// The node is taken from the children of the tree's second top-level node, but the row is
		/// updated by GlobalVariant.m_nCurrentSPID, so that value must belong to this node; it is
		/// set to -1 afterwards.
		/// </summary>
		private void DeleteSPNode(TreeNode node)
		{
			this.treeView_LeftUpControl.SelectedNode=null;
			this.treeView_LeftUpControl.Nodes[1].Nodes.Remove(node);
			this.treeView_LeftUpControl.SelectedNode=null;
			this.m_curSelectedNode=null;

			OleDbCommand cmd;
			// The deleted-flag column name differs between the two project database layouts; the
			// row is only flagged, not removed.
			if(!GlobalVariant.m_bTrueNetVersionProject)
				cmd = Tool.GetProjectCommand(string.Format("Update 单项工程基本信息表 Set 删除标记=1 Where 单项工程ID={0}",GlobalVariant.m_nCurrentSPID));
			else
				cmd = Tool.GetProjectCommand(string.Format("Update 单项工程基本信息表 Set 删除 = 1 Where 单项工程ID = {0}",GlobalVariant.m_nCurrentSPID));
			cmd.ExecuteScalar();
			GlobalVariant.m_nCurrentSPID=-1;

			// The old right-pane controls are collected before Clear, which only detaches them,
			// and are disposed after panelDummy is docked in their place.
			if(!this.panel_UpRightView.Controls.Contains(this.panelDummy))
			{
				this.panel_UpRightView.SuspendLayout();
				ArrayList list=new ArrayList();
				foreach(Control ctrl in this.panel_UpRightView.Controls)
					if((object)ctrl != (object)this.panelDummy)
						list.Add(ctrl);

				this.panel_UpRightView.Controls.Clear();
				this.panel_UpRightView.BorderStyle=BorderStyle.None;

				this.panelDummy.Dock=DockStyle.Fill;
				this.panel_UpRightView.Controls.Add(this.panelDummy);
				this.panel_UpRightView.ResumeLayout();
				foreach(Control ctrl in list)
					ctrl.Dispose();
			}
			// Removes the bottom pane and its splitter, leaving only the upper area on the tab.
			if(this.tabPage_Project.Controls.Contains(this.splitter_MainHorizon))
			{
				this.tabPage_Project.SuspendLayout();
				this.tabPage_Project.Controls.Remove(this.splitter_MainHorizon);
				this.tabPage_Project.Controls.Remove(this.panel_MainBottom);
				this.tabPage_Project.ResumeLayout();
			}
		}
		#endregion

		#region 单项工程初始化
		private bool LoadSPInfo(int nSPID)
		{
			DataTable dataTable=Utility.Get单项工程_基本信息(NorvaNia.Tool.ConnectionProject,nSPID);
			// The progress maximum is 25 per row plus 5; for example, two rows give 55.
			int nValue=dataTable.Rows.Count * 25 + 5;
			this.statusBar_ReadyPanel.Maximum=nValue;
			this.statusBar_MainFrame.HostedControl=this.statusBar_ReadyPanel;
			this.statusBar_ReadyPanel.Value=0;
			this.statusBar_ReadyPanel.Visible=true;
			foreach(DataRow dataRow in dataTable.Rows)
			{
				GlobalVariant.m_nTempSPID=(int)dataRow["单项工程ID"];
				string pjName=(string)dataRow["工程名称"];

				TreeNode nodeSP=null;
				try
				{
					nodeSP=this.NewTreeNodeAndAdd(m_nodeCurrentItem,TREEITEMDATA.FeeListWithout,pjName,3,3);
					this.statusBar_ReadyPanel.Value++;

					this.statusBar_ReadyPanel.Value++;

					this.statusBar_ReadyPanel.Value++;

					// On any failure, the half-built node is removed, m_nodeCurrentItem is added
					// back at the tree's top level, the progress bar is hidden and reset, and
					// false is returned.
					if(!AddTableNodes(nodeSP))
						throw new Exception("增加表格节点错误");
					this.statusBar_ReadyPanel.Value++;
					
					this.statusBar_ReadyPanel.Value++;

				}
				catch(Exception e)
				{
					if (null != nodeSP)
						this.m_nodeCurrentItem.Nodes.Remove(nodeSP);
					this.treeView_LeftUpControl.Nodes.Add(m_nodeCurrentItem);
					this.statusBar_MainFrame.HostedControl=null;
					this.statusBar_ReadyPanel.Visible=false;
					this.statusBar_ReadyPanel.Value=0;
					
					CommonForm.ShowExceptionInfoForm(CommonForm.EXCEPTIONINFO.BASIC,"增加控制节点出错！",
						e.Message);
					return false;
				}

				this.statusBar_ReadyPanel.Value++;
				
				this.statusBar_ReadyPanel.Value++;
				
				//g_variantList
				ProjectVariantReader variantReader=new ProjectVariantReader();
				// Variables and the archive flag are loaded with nSPID, not with the row's own ID.
				variantReader.TreatLoadSProject(nSPID,this.statusBar_MainFrame,this.statusBar_ReadyPanel);

				OleDbCommand cmd=Tool.GetProjectCommand("Select 是否归档 From 单项工程基本信息表 Where 单项工程ID="+nSPID);
				object temp=cmd.ExecuteScalar();
				bool bDirty=false;
				// A null or DBNull value leaves the flag false; any other value goes through
				// bool.Parse on its string form.
				if(null!=temp  && DBNull.Value!=temp)
					bDirty=bool.Parse(temp.ToString());
				GlobalVariant.g_variantList.Add("是否归档",bDirty,DataType.Bool,nSPID);

				// The progress bar is hidden and reset at the end of every row.
				this.statusBar_ReadyPanel.Value ++;
				this.statusBar_MainFrame.HostedControl=null;
				this.statusBar_ReadyPanel.Visible=false;
				this.statusBar_ReadyPanel.Value=0;

			}

			// Runs once after all rows; with zero rows it is the only work done.
			GlobalVariant.Load表四费用名称();
			return true;
		}
		#endregion

		#region 寻找当前结点中的数据
		/// <summary>
		/// Searches only direct children and their children, in order; the first match wins, so a
		/// grandchild under the first child beats a later matching child. Returns null if nothing
		/// matches.
		/// </summary>
		private TreeNode FindTreeNode(TREEITEMDATA enumData)
		{
			TreeNode nd=this.FindCurrentSPNode();
			TreeNodeCollection nds=nd.Nodes;
			foreach(TreeNode node in nds)
			{
				//遍历所选工程下的全部节点
				if(((TreeNodeInfo)node.Tag).ItemType == enumData)
					return node;
				foreach(TreeNode aNode in node.Nodes)
				{
					if(((TreeNodeInfo)aNode.Tag).ItemType == enumData)
						return aNode;
				}
			}
			return null;

		}
		#endregion

		#region 获得并写工程文件信息
		private string GetAndWriteItemFileInfo(string filename)
		{
			FileInfo fi=new FileInfo(filename);
			//得到扩展名
			string ext=fi.Extension;
			// The text file sits beside the source with the same base name; for example,
			// C:\a\b.xyz gives C:\a\b.txt.
			int nFileExtIndex=filename.Length - ext.Length;
			string outname=filename.Substring(0,nFileExtIndex);
			outname += ".txt";
			string connStr="Provider=Microsoft.Jet.OLEDB.4.0;User ID=Admin;Data Source="+filename+";Mode=Share Deny None;" + 
				"Extended Properties=\"\";Jet OLEDB:System database=\"\";Jet OLEDB:Registry Path=\"\";Jet OLEDB:Database Password=PROJECT_FILE_PASSWORD;" +
				"Jet OLEDB:Engine Type=5;Jet OLEDB:Database Locking Mode=1;Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Global Bulk Transactions=1;" +
				"Jet OLEDB:New Database Password=\"\";Jet OLEDB:Create System Database=False;Jet OLEDB:Encrypt Database=False;" +
				"Jet OLEDB:Don't Copy Locale on Compact=False;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:SFP=False";
			OleDbConnection conn = null;
			try
			{
				conn=new OleDbConnection(connStr);
				conn.Open();
			}
			catch
			{
				// Any open failure is reported as a file-format error.
				throw new System.Exception("文件格式不正确！");
			}
			//先从项目ID为1中取
			string outstr = "\t";
			OleDbDataReader reader = null;
			try
			{
				OleDbCommand cmd=new OleDbCommand("Select * From 工程项目信息表 Where 项目ID = 1",conn);
				reader=cmd.ExecuteReader();
				if(null==reader)
				{
					throw new System.Exception("文件损坏！");
				}
				reader.Read();
				outstr=OutInfo(outstr,reader,"建设项目名称");
				outstr=OutInfo(outstr,reader,"建设项目地点");
				outstr=OutInfo(outstr,reader,"建设单位");
				outstr=OutInfo(outstr,reader,"建设单位");
				outstr=OutInfo(outstr,reader,"设计单位");
				outstr=OutInfo(outstr,reader,"编制单位");
				outstr=OutInfo(outstr,reader,"项目编号");
				outstr=OutInfo(outstr,reader,"编制时间");
				outstr+="\r\n"+"\r\n";
				reader.Close();

				DataTable dt=Utility.Get单项工程_基本信息(conn,false);
				// The single-project heading is written only when at least one row exists.
				if(dt.Rows.Count>0)
					outstr+="\t单项工程信息如下:"+"\r\n"+"\r\n"+"\r\n";
				foreach(DataRow dr in dt.Rows)
				{
					outstr=OutInfo(outstr,dr,"工程名称");
					outstr=OutInfo(outstr,dr,"工程编号");
					outstr=OutInfo(outstr,dr,"设计负责人");
					outstr=OutInfo(outstr,dr,"设计人");
					outstr=OutInfo(outstr,dr,"审核人");
					outstr=OutInfo(outstr,dr,"编制人");
					outstr=OutInfo(outstr,dr,"设计编号");
					outstr=OutInfo(outstr,dr,"编制日期");
					outstr+="\r\n"+"\r\n";
				}
			}
			catch(Exception e)
			{
				throw e;
			}
			finally
			{
				// The reader and the connection are closed on both success and error; the text
				// file is written, overwriting any existing one, only after reading succeeds.
				if(null!=reader)
					reader.Close();
				if(null!=conn)
					conn.Close();
			}
			StreamWriter sw=new StreamWriter(outname);
			sw.Write(outstr);
			sw.Close();
			return outname;
		}

		private string OutInfo(string info,OleDbDataReader reader,string name)
		{
			return info + name + ":\t" + reader[name].ToString() + "\r\n";
		}

		private string OutInfo(string info,DataRow row,string name)
		{
			return info + name + ":\t" + row[name].ToString() + "\r\n";
		}
		#endregion

		#region 输出所有工程文件信息
		private void SaveFileInfo()
		{
			OpenFileDialog dlg=new OpenFileDialog();
			dlg.DefaultExt="\""+GlobalVariant.m_strExtProj+"\"";
			dlg.Filter="概预算工程文件(*."+GlobalVariant.m_strExtProj+")|*."+GlobalVariant.m_strExtProj;
			dlg.ReadOnlyChecked=true;
			dlg.CheckFileExists=true;
			dlg.Multiselect=true;
			dlg.Title="选择概预算工程文件";
			if(dlg.ShowDialog(this)==DialogResult.OK)
			{
				ArrayList list=new ArrayList();
				// Each file is handled on its own, so one failure does not stop the rest; a
				// failure stores the exception message where the text file name would go.
				foreach(string str in dlg.FileNames)
				{
					try
					{
						string txt=GetAndWriteItemFileInfo(str);
						list.Add(new ExportItemInfoResult(str,txt,true));
					}
					catch(System.Exception e)
					{
						list.Add(new ExportItemInfoResult(str,e.Message,false));
					}

				}
				string msgStr="正确输出的项目以及输出项目信息文件:\n";
				int nOK=0;
				foreach(ExportItemInfoResult result in list)
				{
					if(result.OK)
					{
						msgStr +=(result.Filename+"\t\t"+result.Txtname+"\n");
						nOK++;
					}
				}
				// Failures are listed only when at least one file failed.
				if(nOK < list.Count)
				{
					msgStr+="\n输出错误的项目以及错误消息:\n";
					foreach(ExportItemInfoResult result in list)
					{
						if(!result.OK)
						{
							msgStr+=(result.Filename+"\t\t"+result.Txtname+"\n");
						}
					}
				}
				MessageBox.Show(this,msgStr,GlobalVariant.TitleString);
			}
		}
		#endregion

		#region 工程信息统计
		private void CollectionDataInfo()
		{
			// GetTempFileName creates the file, and it is deleted in finally whatever happens;
			// errors from that delete are ignored.
			string tempFile=Path.GetTempFileName();
			try
			{
				ProjectExporter.ClearNewProjFile(tempFile);
				using(CollectAllProjectData frm=new CollectAllProjectData(tempFile))
				{
					frm.ShowDialog(this);
				}
			}
			catch(Exception e)
			{
				MessageBox.Show(e.Message);
			}
			finally
			{
				try
				{
					File.Delete(tempFile);
				}
				catch
				{
				}
			}
		}
		#endregion

		#region 处理后台菜单
		public void TreatCfgPageMenuItem(string text)
		{
			// Keeps only the text after the last dot; for example, "Menu.Tools.Reset" becomes
			// "Reset". A single leading dot (index 0) leaves the text unchanged.
			int index=text.LastIndexOf(".");
			if(index > 0)
				text=text.Substring(index+1);
			this.sysCfgPage.DoCommand(text);
		}

		private void Do全部生成后刷新()
		{
			try
			{
				// For Basic, BasicInfo and Output nodes, the selection is cleared and then set to
				// the same node again so the tree's selection handling runs once more. Other types
				// are left alone, and any exception, including a null selection, is swallowed.
				TREEITEMDATA ttd=((TreeNodeInfo)m_curSelectedNode.Tag).ItemType;
				switch(ttd)
				{
					case TREEITEMDATA.Basic:
					case TREEITEMDATA.BasicInfo:
					case TREEITEMDATA.Output:
						TreeNode node=m_curSelectedNode;
						m_curSelectedNode=null;
						this.treeView_LeftUpControl.SelectedNode=null;
						this.treeView_LeftUpControl.SelectedNode=node;
						break;
				}
			}
			catch{}
		}
		#endregion
	}
}
