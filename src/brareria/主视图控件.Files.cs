/*
 * Opens, creates and closes project files, checks that the ration library and the project file
 * match the current mode, and builds the left tree of single-item projects with their table nodes.
 * Open and NewProject check the project type, read the stored operate stage and pass it to
 * LoadFile, which fills the tree through GetItemInfo and GetItemAndProjectInfo. AddTableNodes is
 * called once per single-item project and reads ConstValue.m_nTempSPID, so each caller sets that
 * id first. The m_nodesAll and m_nodesHide lists hold every table node built and the hidden
 * subset; CloseFile resets them along with the ids. Loading runs first; it opens the ration
 * connection and subscribes the dialog-container handlers.
 */
using System;
using System.Data;
using System.Drawing;
using System.Data.OleDb;
using System.Windows.Forms;
using brareria.VelvaFen;
using brareria.ZennoTo;
using brareria.LantaNor;
using brareria.RenveZa;
using brareria.RenraTia;
using NorvaNia;
namespace brareria
{
	using ConstValue = GlobalVariant;

	/// <summary>
	/// 主视图控件 的摘要说明。
	/// </summary>
	///
	public partial class 主视图控件:主视图控件基类
	{
		/// <summary>
		/// 处理自动生成单项工程
		/// </summary>
		/// <returns></returns>
		bool Treat_DirectCreateSP()
		{
			// Stays false unless the single-item project is created and its child nodes are added;
			// any exception is shown in a message box and also gives false.
			bool bResult = false;
			try
			{
				using(new WaitCursor(this.FindForm()))
				{
					// 事先创建单项
					TabControl_DirectCreateSP ctrl = 
						(TabControl_DirectCreateSP)(((DialogContainer)baseDialogContainer.tabControl_Base.SelectedTab).m_panelControl);
				    
					int nImageControlType = 1;
					// The out argument gives the control id selected in the list, which decides
					// how CreateSPFromControl builds the single-item project.
					ctrl.listBox_GetCurrentControlID(out nImageControlType);
					if(CreateSPFromControl(nImageControlType))
					{
						// The archive flag is stored against ConstValue.m_nTempSPID, the same id
						// that AddTableNodes and NewViewNode read for the new project's table
						// nodes.
						ConstValue.g_variantList.Add("是否归档",false,DataType.Boolean,ConstValue.m_nTempSPID);
						TreeNode newControl = null;
						// In this mode the node is built under a new ROOT node that is never put
						// in the tree, and the returned node is added at the top level. Otherwise
						// it goes under the current project item node.
						if(ConstValue.m_bTrueNetVersionProject)
						{
							TreeNode rootNode = new TreeNode("ROOT");
							newControl = NewTreeNodeAndAdd(rootNode,TREEITEMDATA.SP,ctrl.textBox_SPName.Text,3,3);
							treeView_LeftUpControl.Nodes.Add(newControl);
						}
						else
						{
							newControl = NewTreeNodeAndAdd(m_nodeCurrentItem,TREEITEMDATA.SP,ctrl.textBox_SPName.Text,3,3);
						}
						// Adds the table nodes and moves the stored operate stage to 2; the new
						// node is expanded only if that succeeds.
						bResult = CreateOtherNodes(newControl);
						if(bResult)
						{
							newControl.Expand();
						}
					}
				}
			}
			catch(Exception e)
			{
				MessageBox.Show(this,e.Message,"错误");
				bResult = false;
			}
			return bResult;
		}

		/// <summary>
		/// 处理查看单项工程基本信息
		/// </summary>
		/// <returns></returns>
		bool Treat_ViewSPInfo()
		{
			TabControl_DirectCreateSP ctrl_spInfo =
				(TabControl_DirectCreateSP)(((DialogContainer)baseDialogContainer.tabControl_Base.SelectedTab).m_panelControl);
			// Copies the name edited in the info panel onto the label of the current single-item
			// node; always reports success.
			this.FindCurrentSPNode().Text = ctrl_spInfo.textBox_SPName.Text;
			return true;
		}

		/// <summary>
		/// 处理装载控制信息
		/// </summary>
		/// <returns></returns>
		bool Treat_LoadAllControlInfo()
		{
			TabControl_AppWizardCreateSP ctrl = 
				(TabControl_AppWizardCreateSP)(((DialogContainer)baseDialogContainer.tabControl_Base.SelectedTab).m_panelControl);
			int nTable;
			ctrl.listBox_GetCurrentControlID(out nTable);
			return true;
		}

		/// <summary>
		/// 处理导入数据
		/// </summary>
		/// <returns></returns>
		bool Treat_LoadDataFromProject()
		{
			TabControl_LoadAndImportData ctrl_loadData = 
				((DialogContainer)baseDialogContainer.tabControl_Base.SelectedTab).m_panelControl as TabControl_LoadAndImportData;
			// The import's own success flag is passed back unchanged.
			return ctrl_loadData.ImportDataFromProject();
		}

		/// <summary>
		/// 处理增加单项工程表格节点
		/// </summary>
		/// <returns></returns>
		bool Treat_ViewTableControlInfo()
		{
			// Rebuilds the table children of the selected node. The entries for the current
			// project are gathered first and removed afterwards, so m_nodesAll is not changed
			// while it is being enumerated. Both lists are purged because AddTableNodes adds every
			// stored entry for the id, old ones included.
			m_curSelectedNode.Nodes.Clear();
			System.Collections.ArrayList oldNodes = new System.Collections.ArrayList();
			foreach(NodeInfo currNodeInfo in m_nodesAll)
			{
				if(currNodeInfo.SPID == ConstValue.m_nTempSPID)
					oldNodes.Add(currNodeInfo);
			}
			foreach(NodeInfo currNodeInfo in oldNodes)
			{
				m_nodesAll.Remove(currNodeInfo);
				m_nodesHide.Remove(currNodeInfo);
			}
			return AddTableNodes(m_curSelectedNode);
		}

		/// <summary>
		/// 增加表格节点
		/// </summary>
		/// <param name="tableNode"></param>
		/// <returns></returns>
		bool AddTableNodes(System.Windows.Forms.TreeNode tableNode)
		{
			// In standard mode each row of 概预算表格编号 for the current project, not marked as modified
			// and ordered by 表格ID, becomes a view node. Its item type is CFMTB_SUMMARY offset by
			// 表格ID - 1, so table 3 maps to CFMTB_SUMMARY + 2. Every node is recorded in
			// m_nodesAll; only the entries for this id that are not in m_nodesHide become children
			// of tableNode.
			if(ConstValue.m_bStandardGYS)
			{
				OleDbCommand cmd = Tool.GetProjectCommand(string.Format("Select 引进工程 From 单项工程工程控制信息表 Where 单项工程ID = {0}",ConstValue.m_nTempSPID));
				object objResult = cmd.ExecuteScalar();
				bool bIsImportProject = false;
				try
				{
					// A missing row (null) converts to false. A DBNull or other value that cannot
					// be converted throws, the catch swallows it, and the flag stays false.
					bIsImportProject = Convert.ToBoolean(objResult);
				}
				catch(Exception)
				{
				}
				OleDbDataReader data = Tool.GetProjectReader(string.Format("Select 是否打印,表格ID From 概预算表格编号 Where 单项工程ID = {0} and 修改标志 = {1}  Order By 表格ID",ConstValue.m_nTempSPID,ConstValue.GetBoolString(false)));
				TREEITEMDATA nTableItemNo = TREEITEMDATA.CFMTB_SUMMARY;
				while(data.Read())
				{
					// Column 1 is 表格ID and column 0 is the print flag, matching the select list
					// order.
					int nTableNo = data.GetInt32(1);
					TreeNode node = NewViewNode((TREEITEMDATA)((int)nTableItemNo + nTableNo - 1),Get概预算表格简名(nTableNo),5,7);
					NodeInfo ni = new NodeInfo(node, ConstValue.m_nTempSPID, nTableNo);
					m_nodesAll.Add(ni);
					// A table is hidden if it is not set to print, or if its name contains "引进"
					// while the project is not an import project.
					if(!data.GetBoolean(0) || (!bIsImportProject && node.Text.IndexOf("引进")>= 0))
					{
						m_nodesHide.Add(ni);
					}
				}
				// The reader is closed before the nodes are attached to the tree.
				data.Close();

				foreach(NodeInfo currNodeInfo in m_nodesAll)
				{
					if(currNodeInfo.SPID == ConstValue.m_nTempSPID)
					{
						if (! m_nodesHide.Contains(currNodeInfo))
							tableNode.Nodes.Add(currNodeInfo.Node);
					}
				}
				return true;
			}
			else
			{
                // The other mode keeps only tables whose 备注 is 'CXDX', and hides a table only by
                // its print flag.
                OleDbDataReader data = Tool.GetProjectReader(string.Format("Select 表格名称,是否打印,表格ID From 概预算表格编号 Where 单项工程ID = {0} And 备注 = 'CXDX' And 修改标志 = {1} Order By 表格ID", ConstValue.m_nTempSPID, ConstValue.GetBoolString(false)));
                TREEITEMDATA nTableItemNo = TREEITEMDATA.CFMTB_SUMMARY;
				{
					for (int nTableNo = 0; data.Read(); )
					{
                        // Subtracting 1 here gives the same offset as the standard path: 表格ID 1
                        // maps to CFMTB_SUMMARY. The node title and NodeInfo still use the raw
                        // 表格ID.
                        nTableNo = (int)data["表格ID"] - 1;
                        TreeNode node = NewViewNode((TREEITEMDATA)((int)nTableItemNo + nTableNo), Get概预算表格简名((int)data["表格ID"]), 5, 7);
                        NodeInfo ni = new NodeInfo(node, ConstValue.m_nTempSPID, data.GetInt32(2));
                        m_nodesAll.Add(ni);
                        if (!data.GetBoolean(1))
                        {
                            m_nodesHide.Add(ni);
                        }
					}
					data.Close();

					foreach(NodeInfo currNodeInfo in m_nodesAll)
					{
						if(currNodeInfo.SPID == ConstValue.m_nTempSPID)
						{
							if (! m_nodesHide.Contains(currNodeInfo))
								tableNode.Nodes.Add(currNodeInfo.Node);
						}
					}
					return true;
				}
			}
		}

		/// <summary>
		/// 增加下属节点
		/// </summary>
		/// <param name="rootNode"></param>
		/// <returns></returns>
		bool CreateOtherNodes(TreeNode rootNode)
		{
			// After the table nodes are added, every stage value of 0 or 1 in 操作阶段记录 becomes 2, so
			// the next Open loads the project through GetItemAndProjectInfo. A failure in either
			// step is reported and returns false.
			try
			{
				if (!AddTableNodes(rootNode)) 
				{
					throw new Exception("增加表格节点错误");
				}
				Tool.ExecuteProjectNonQuery("Update 操作阶段记录 Set 操作阶段描述 = 2 Where (操作阶段描述 = 0) Or ( 操作阶段描述 = 1)");  //将以前的 0,1 全部变更为2
			}
			catch (Exception e)
			{
				CommonForm.ShowExceptionInfoForm((int)ProjectTreeManage.CREATE_SP,"增加控制节点出错！",e.Message);
				return false;
			}

			return true;
		}

		/// <summary>
		/// 增加控制节点
		/// </summary>
		/// <param name="controlNode"></param>
		/// <returns></returns>
		bool AddControlNodes(TreeNode controlNode)
		{
			// Standard mode adds seven control children; the first six use image 0 and the print
			// node uses image 1. The other mode adds only a print-control node.
			if(ConstValue.m_bStandardGYS)
			{    
				NewTreeNodeAndAdd(controlNode,TREEITEMDATA.CONTROL_BASIS,"总体信息",0,0);
				NewTreeNodeAndAdd(controlNode,TREEITEMDATA.CONTROL_JUNGONG,"表一信息",0,0);
				NewTreeNodeAndAdd(controlNode,TREEITEMDATA.CONTROL_JIANZAFEI,"表二信息",0,0);
				NewTreeNodeAndAdd(controlNode,TREEITEMDATA.CONTROL_DONGBEIFEI,"表三信息",0,0);
				NewTreeNodeAndAdd(controlNode,TREEITEMDATA.CONTROL_DONGBEI,"表四信息",0,0);
				NewTreeNodeAndAdd(controlNode,TREEITEMDATA.CONTROL_DONGWU,"表五信息",0,0);
				NewTreeNodeAndAdd(controlNode,TREEITEMDATA.CONTROL_PRINT,"打印信息",1,1);
				return true;
			}
			else
			{
                NewTreeNodeAndAdd(controlNode, TREEITEMDATA.CONTROL_PRINT, "打印控制信息", 1, 1);
				return true;
			}
		}
		
		/// <summary>
		/// 建立视图节点并添加
		/// </summary>
		/// <param name="rootNode"></param>
		/// <param name="enumType"></param>
		/// <param name="nodeText"></param>
		/// <param name="imageIndex"></param>
		/// <param name="selImageIndex"></param>
		/// <returns></returns>
		TreeNode NewViewNodeAndAdd(TreeNode rootNode,TREEITEMDATA enumType, string nodeText,int imageIndex,int selImageIndex)
		{
			// Builds the node with NewViewNode and appends it as the last child of rootNode.
			TreeNode newNode = NewViewNode(enumType,nodeText,imageIndex,selImageIndex);
			rootNode.Nodes.Add(newNode);
			return newNode;
		}

		/// <summary>
		/// The Tag records the item type and the current ConstValue.m_nTempSPID, so the id must be
		/// set before this is called.
		/// </summary>
		TreeNode NewViewNode(TREEITEMDATA enumType, string nodeText,int imageIndex,int selImageIndex)
		{
			TreeNode newNode = new TreeNode();
			newNode.Text = nodeText;
			newNode.ImageIndex = imageIndex;
			newNode.SelectedImageIndex = selImageIndex;
			newNode.Tag = new TreeNodeInfo(enumType,ConstValue.m_nTempSPID, true);
			return newNode;
		}

		public override bool Loading()
		{
			try
			{
				// Order matters: the ration info is initialised and the connection opened before
				// its state is checked, and the version check and library preload need that open
				// connection.
				brareria.VelvaFen.SplashFormBase.Msg = "定额库初始化...";
				Tool.InitialRationInfo();
				Tool.OpenRationConnection();
				brareria.VelvaFen.SplashFormBase.SetEndMsg();
				if(Tool.ConnectionRation.State != ConnectionState.Open)
				{
					throw new Exception("初始化定额库连接出错！请检查系统定额库文件是否存在！");
				}
				brareria.VelvaFen.SplashFormBase.Msg = "检查定额库版本...";
				CheckRatioVersion();
				brareria.VelvaFen.SplashFormBase.SetEndMsg();
				PreLoadLib();
			}
			catch(Exception e)
			{
				// On any startup failure the form is brought to the top so the message is visible,
				// and then the application exits.
				this.FindForm().TopMost = true;
				MessageBox.Show(this,e.Message,ConstValue.TitleString);
				Application.Exit();
				return false;
			}
			// Each handler is removed before it is added, so repeated calls to Loading leave
			// exactly one subscription; removing a handler that is not subscribed does nothing.
			baseDialogContainer.OnUserRequest -= new BaseDialogContainer.UserRequest(UserReq);
			baseDialogContainer.OnUserRequest += new BaseDialogContainer.UserRequest(UserReq);
			baseDialogContainer.Saved -= new EventHandler(OnControlsSaved);
			baseDialogContainer.Saved += new EventHandler(OnControlsSaved);
			return base.Loading();
		}

		private void OnControlsSaved(object sender, EventArgs e)
		{
			// Refreshes the view after the dialog container reports a save.
			Do全部生成后刷新();
		}

		void CheckRatioVersion()
		{
			if(Tool.ConnectionRation.State != ConnectionState.Open)
			{
				Tool.OpenRationConnection();
			}
			// Counts version rows marked 'CXDX' in the ration library. The non-standard mode needs
			// at least one such row and standard mode needs none; for example, a count of 1 in
			// standard mode throws. Only a library that matches goes on to conversion.
			OleDbCommand cmd = Tool.GetRationCommand("Select Count(最低兼容版本字串) as 数量 From 版本描述表 Where 最低兼容版本字串 = 'CXDX'");
			object objResult = cmd.ExecuteScalar();
			if(!ConstValue.m_bStandardGYS)
			{
				if (objResult == null || objResult == DBNull.Value || (int)objResult == 0)
				{
					throw new Exception("定额库错误！请使用长线大修相关定额库！");
				}
			}
			else
			{
				if (objResult != null && objResult != DBNull.Value && (int)objResult > 0)
				{
					throw new Exception("定额库错误！请使用标准概预算定额库！");
                }
            }
			CVersionTranslator translator = new CVersionTranslator();
			translator.DoConvertLib();
		}

		public override bool PropmtToSaveModified()
		{
			// A prompt appears only when a project is open, a table view node (type from
			// CFMTB_SUMMARY up to, but not including, END) is selected, its panel is modified, and
			// the project is not read-only.
			if(ConstValue.bHasProjectOpened &&
				m_curSelectedNode != null && 
				((TreeNodeInfo)m_curSelectedNode.Tag).ItemType >= TREEITEMDATA.CFMTB_SUMMARY && 
				((TreeNodeInfo)m_curSelectedNode.Tag).ItemType < TREEITEMDATA.END &&
				((panelBaseControl)(panel_UpRightView.Controls[0])).IsModified &&
				!ConstValue.m_bReadOnly)
			{
				DialogResult dResult = MessageBox.Show(this,"部分数据有改动！是否保存？",ConstValue.TitleString,
					MessageBoxButtons.YesNoCancel,
					MessageBoxIcon.Question);
				// Yes saves and No discards, and both return true. Cancel returns false, so the
				// caller should stop the action that asked.
				if(dResult == DialogResult.Yes)
				{
					if(panel_UpRightView.Controls.Count > 0)
					{
						panelBaseControl theCtrl = panel_UpRightView.Controls[0] as panelBaseControl;
						theCtrl.SaveData();
					}
					return true;
				}
				else if(dResult == DialogResult.No)
				{
					return true;
				}
				else
				{
					return false;
				}

			}
			return true;
		}

		void ChangeTreeNodeState()
		{
			// Stage 0 puts the create-project node at index 1, right after the root project node,
			// if it is missing. Any other stage removes it.
			switch(m_nOperateStage)
			{
				case 0:// 新建工程，增加创建节点
					if(m_directCreateSPNode != null && 
						!treeView_LeftUpControl.Nodes.Contains(m_directCreateSPNode))
					{
						treeView_LeftUpControl.Nodes.Insert(1,m_directCreateSPNode);
					}
					break;
				default:
					if(m_directCreateSPNode != null && 
                        treeView_LeftUpControl.Nodes.Contains(m_directCreateSPNode))
					{
						treeView_LeftUpControl.Nodes.Remove(m_directCreateSPNode);
					}
					break;
			}
		}

		public override bool Open(string filename)
		{
			// Steps run in order: open the file, check its type, ask for the password, then read
			// the stage. A type mismatch or a wrong password throws out of Open before any tree is
			// loaded.
			Tool.OpenProject(filename);
			GlobalVariant.ProjectFileName = filename;
			CheckProjectType();
			CheckAndAskForPassword();
			GetProjectOperateStage(ref m_nOperateStage);
			// The previous project's item node is removed so that loading does not leave two of
			// them.
			if(m_nodeCurrentItem != null)
			{
				treeView_LeftUpControl.Nodes.Remove(m_nodeCurrentItem);
			}
			ChangeTreeNodeState();
			LoadFile(m_nOperateStage);
			if(treeView_LeftUpControl.Nodes.Count > 1)
			{
				treeView_LeftUpControl.BeginUpdate();
				TreeNode rootNode = treeView_LeftUpControl.Nodes[1];
				rootNode.Expand();
				// Node 1 is expanded, and when it has two or three children each of those is
				// expanded as well.
				if(rootNode.Nodes.Count >= 2 && rootNode.Nodes.Count <=3)
				{
					foreach(TreeNode node in rootNode.Nodes)
					{
						node.Expand();
					}
				}
				treeView_LeftUpControl.EndUpdate();
			}
			tabControl_Main.Focus();
			return true;
		}

		public override bool Open(int nProjID, string projName)
		{
			// No file is opened here; the project connection is queried as it stands. The id is
			// set before LoadFile(), whose loop then overwrites it with each row's single-item id.
			GlobalVariant.ProjectFileName = projName;
			CheckProjectType();
			CheckAndAskForPassword();
			GlobalVariant.m_nTempSPID = nProjID;
			LoadFile();
			tabControl_Main.Focus();
			return true;
		}

		void CheckProjectType()
		{
			// Makes the same 'CXDX' mode check as CheckRatioVersion, but against the project file.
			// The connection is closed before throwing, so a mismatched file is not left open.
			OleDbCommand cmd = Tool.GetProjectCommand("Select count(最低兼容版本字串) From 版本描述表 Where 最低兼容版本字串 = 'CXDX'");
			object objResult = cmd.ExecuteScalar();
			if(!ConstValue.m_bStandardGYS)
			{
				if (objResult == null || objResult == DBNull.Value || (int)objResult < 1)
				{
					Tool.CloseProjectConnection();
					throw new Exception("工程文件打开错误！请使用长线大修工程文件！");
				}
			}
			else
			{
				if(objResult != null && objResult != DBNull.Value && (int)objResult > 0)
				{
					Tool.CloseProjectConnection();
					throw new Exception("工程文件打开错误！请选择标准概预算工程文件！");
				}
			}
			CVersionTranslator translator = new CVersionTranslator();
			translator.DoConvertProject();
		}

		bool CheckAndAskForPassword()
		{
			string strPassword;
			OleDbCommand cmd;
			object objResult;
			try
			{
				// No row makes objResult null, and the ToString call then throws into the catch.
				// So a missing row, DBNull, an empty password or any query error all open the
				// project without asking.
				cmd = Tool.GetProjectCommand("Select 工程密码 From 工程密码表 Where 操作员 = 'Admin'");
				objResult = cmd.ExecuteScalar();
				if(objResult == DBNull.Value)
				{
					return true;
				}
				strPassword = objResult.ToString();
				if(strPassword.Length == 0)
				{
					return true;
				}
			}
			catch(Exception)
			{
				return true;
			}
			AskPassword dlg = new AskPassword(strPassword);
			// Cancelling or failing the dialog throws rather than returning false, which aborts
			// the caller's Open.
			if(dlg.ShowDialog(this) == DialogResult.OK)
			{
				return true;
			}
			else
			{
				throw new Exception("工程密码错误!");
			}

		}

		public override bool NewProject(string fileName)
		{
			// Follows the same steps as Open, without the password prompt or the node expansion.
			Tool.NewProject(fileName);
			GlobalVariant.ProjectFileName = fileName;
			CheckProjectType();
			GetProjectOperateStage(ref m_nOperateStage);
			if(m_nodeCurrentItem != null)
			{
				treeView_LeftUpControl.Nodes.Remove(m_nodeCurrentItem);
			}
			ChangeTreeNodeState();
			LoadFile(m_nOperateStage);
			return true;
		}

		public override bool CloseFile(bool bWhenCloseSoft)
		{
			try
			{
				// The connection is closed first; when the whole program is closing, nothing else
				// is reset.
				Tool.CloseProjectConnection();
				if(bWhenCloseSoft)
				{
					return true;
				}
				Utility.ResetDefaultHelp();
				using(new WaitCursor(this.FindForm()))
				{
					// Removes the bottom panel, the left panel and their splitters; LoadFile adds
					// the left pair back.
					tabPage_Project.SuspendLayout();
					if(tabPage_Project.Contains(panel_MainBottom))
					{
						tabPage_Project.Controls.Remove(panel_MainBottom);
					}
					if(tabPage_Project.Contains(splitter_MainHorizon))
					{
						tabPage_Project.Controls.Remove(splitter_MainHorizon);
					}
					panel_MainUp.SuspendLayout();
					if(panel_MainUp.Contains(panelUpLeft))
					{
						panel_MainUp.Controls.Remove(panelUpLeft);
					}
					if(panel_MainUp.Contains(splitter_UpVertical))
					{
						panel_MainUp.Controls.Remove(splitter_UpVertical);
					}
					panel_MainUp.ResumeLayout(true);
					tabPage_Project.ResumeLayout(true);
					this.Text = ConstValue.TitleString;
                    m_nOperateStage = 0;

					treeView_LeftUpControl.BeginUpdate();
					// AfterSelect is detached while the tree is cleared down to its root node
					// (index 0), so removing the selected node does not run the selection handler.
					treeView_LeftUpControl.AfterSelect -= new TreeViewEventHandler(treeView_LeftUpControl_AfterSelect);
					TreeNode rootProjectNode = treeView_LeftUpControl.Nodes[0];
					treeView_LeftUpControl.Nodes.Clear();
					treeView_LeftUpControl.Nodes.Add(rootProjectNode);
                    treeView_LeftUpControl.AfterSelect += new TreeViewEventHandler(treeView_LeftUpControl_AfterSelect);
					treeView_LeftUpControl.EndUpdate();
					SwitchUpRightPanel(panelDummy,BorderStyle.None);
					m_nodeCurrentItem = null;
					m_curSelectedNode = null;
					// The ids are reset to -1 and the lists are cleared, so the next load starts
					// with no state from this project. Errors are only shown, and the method still
					// returns true.
					ConstValue.m_nCurrentItemID = -1;
					ConstValue.m_nCurrentSPID = -1;
					ConstValue.m_nTempSPID = -1;
					ConstValue.g_variantList.Clear();
					ConstValue.g_variantTmp.Clear();
					m_nodesAll.Clear();
					m_nodesHide.Clear();
					GlobalVariant.ProjectFileName = "";
					tabControl_Main.Focus();
				}				
			}
			catch(Exception e)
			{
				MessageBox.Show(this,e.Message,"错误");
			}
			return true;
		}

		void GetProjectOperateStage(ref int nOperateStage)
		{
			OleDbCommand cmd = new OleDbCommand("Select 操作阶段描述 From 操作阶段记录",Tool.ConnectionProject);
			// Reads the first row's stage. With no row the result is null and the caller's value
			// is left unchanged.
			object objResult = cmd.ExecuteScalar();
			if(objResult != null)
			{
				nOperateStage = (int)objResult;
			}

		}

		bool LoadFile(int nOperateStage)
		{
			bool bResult = true;
			try
			{
				using(new WaitCursor(this.FindForm()))
				{
					panel_MainUp.SuspendLayout();
					panel_MainUp.Controls.Add(splitter_UpVertical);
					panel_MainUp.Controls.Add(panelUpLeft);
					panel_MainUp.ResumeLayout();
					// Only stages 0 to 4 are handled. Stage 0 (a new project) loads nothing, 1
					// loads the item node only, and 2 loads the item and its single-item projects.
					// Stages 3 and 4 first run an import that reports through the status bar, then
					// load as in stage 2.
					if(nOperateStage < 0 || nOperateStage > 4)
					{
						MessageBox.Show(this,"操作阶段超出范围",ConstValue.TitleString);
						return false;
					}
					switch(nOperateStage)
					{
						case 0:
							break;
						case 1:
							bResult = GetItemInfo();
							treeView_LeftUpControl.Nodes.Add(m_nodeCurrentItem);
							if(treeView_LeftUpControl.Nodes.Count > 1)
							{
								treeView_LeftUpControl.Nodes[1].Expand();
							}
							break;
						case 2:
							bResult = GetItemAndProjectInfo();
							break;
						case 3:
							CJXXLDataImporter importTool = new CJXXLDataImporter();
							importTool.statusBar_MainFrame = statusBar_MainFrame;
							importTool.statusBar_ReadyPanel = statusBar_ReadyPanel;
							importTool.CreateImportProject();
							statusBar_ReadyPanel.Text = "处理完毕，开始装载数据...";
							bResult = GetItemAndProjectInfo();
							statusBar_MainFrame.HostedControl = null;
							statusBar_ReadyPanel.Value = 0;
							statusBar_ReadyPanel.Visible = false;
							break;
						case 4:
							CJXXLDataImporter jfImportTool = new CJXXLDataImporter();
							jfImportTool.statusBar_MainFrame = statusBar_MainFrame;
							jfImportTool.statusBar_ReadyPanel = statusBar_ReadyPanel;
							jfImportTool.CreateJFImportProject();
							statusBar_ReadyPanel.Text = "处理完毕，开始装载数据...";
							bResult = GetItemAndProjectInfo();
							statusBar_MainFrame.HostedControl = null;
							statusBar_ReadyPanel.Value = 0;
							statusBar_ReadyPanel.Visible = false;
							break;
					}			
				}
			}
			catch(Exception e)
			{
				MessageBox.Show(this,e.Message,"错误");
			}
			return bResult;
		}

		bool LoadFile()
		{
			bool bResult = true;
			try
			{
				using(new WaitCursor(this.FindForm()))
				{
					panel_MainUp.SuspendLayout();
					panel_MainUp.Controls.Add(splitter_UpVertical);
					panel_MainUp.Controls.Add(panelUpLeft);
					panel_MainUp.ResumeLayout();
					// Always runs the project import and then loads the item and its single-item
					// projects, recording the tree's selected node as the current one.
					CJXXLDataImporter importTool = new CJXXLDataImporter();
					importTool.statusBar_MainFrame = statusBar_MainFrame;
					importTool.statusBar_ReadyPanel = statusBar_ReadyPanel;
					importTool.CreateImportProject();
					statusBar_ReadyPanel.Text = "处理完毕，开始装载数据...";
					bResult = GetItemAndProjectInfo();
					m_curSelectedNode = treeView_LeftUpControl.SelectedNode;
					statusBar_MainFrame.HostedControl = null;
					statusBar_ReadyPanel.Value = 0;
					statusBar_ReadyPanel.Visible = false;
				}
			}
			catch(Exception e)
			{
				MessageBox.Show(this,e.Message,"错误");
				bResult = false;
			}
			return bResult;
		}

		bool GetItemInfo()
		{
			// In this mode the tree is cleared and no item row is read.
			if(ConstValue.m_bTrueNetVersionProject)
			{
				treeView_LeftUpControl.Nodes.Clear();
				return true;
			}
			OleDbDataReader data = null;
			try
			{
				OleDbCommand cmd = new OleDbCommand("Select 项目ID,建设项目名称 From 工程项目信息表", Tool.ConnectionProject);
				data = cmd.ExecuteReader();
				// Only the first row of 工程项目信息表 is used; with no row the method returns false.
				if(data.Read())
				{
					ConstValue.m_nCurrentItemID = (int)data[0];
					TreeNode newNode = new TreeNode();
					newNode.Text = data[1].ToString();
					data.Close();
					newNode.Tag = new TreeNodeInfo(TREEITEMDATA.ITEM,-1);
					newNode.ImageIndex = 2;
					newNode.SelectedImageIndex = 2;
					// Greys the root project node once an item exists. Because this mode returned
					// earlier, the create child always gets the "直接建立单项工程..." text here.
					treeView_LeftUpControl.Nodes[0].ForeColor = Color.Gray;
					NewTreeNodeAndAdd(newNode,TREEITEMDATA.CONTROL_SP,
						ConstValue.m_bTrueNetVersionProject ? "建立工程文件..." : "直接建立单项工程...",6,6);
					// Clears the variant list and both node lists so the single-item projects can
					// be loaded fresh under the new item node.
					GlobalVariant.g_variantList.Clear();
					m_nodesAll.Clear();
					m_nodesHide.Clear();
					m_nodeCurrentItem = newNode;
					return true;
				}
				data.Close();
				return false;
			}
			catch(Exception e)
			{
				if(data != null && !data.IsClosed)
				{
					data.Close();
				}
				CommonForm.ShowExceptionInfoForm((int)ProjectTreeManage.LOAD_ITEM,"读取【建设项目信息】出错！",e.Message);
				return false;
			}
		}

		bool GetItemAndProjectInfo()
		{
			if(!GetItemInfo())
			{
				treeView_LeftUpControl.Nodes.Add(m_nodeCurrentItem);
				if(treeView_LeftUpControl.Nodes.Count > 1)
				{
					treeView_LeftUpControl.Nodes[1].Expand();
				}
				return false;
			}
			else
			{
				if(treeView_LeftUpControl.Nodes.Count > 1)
				{
					treeView_LeftUpControl.Nodes[1].Expand();
				}
			}

			DataTable dataTable = Utility.Get单项工程_基本信息(Tool.ConnectionProject,true);
			// Each single-item project gets 25 progress steps plus 5 extra; with 4 projects the
			// maximum is 105. The loop uses 5 steps per project and 2 more follow it. The bar is
			// then set to its maximum after the item data is read.
			int nMaxValue = dataTable.Rows.Count * 25 + 5;
			statusBar_ReadyPanel.Maximum = nMaxValue;
			statusBar_MainFrame.HostedControl = statusBar_ReadyPanel;
			statusBar_ReadyPanel.Visible = true;
			statusBar_ReadyPanel.Value = 0;
			if(ConstValue.m_bTrueNetVersionProject)
			{
				// In this mode a detached ROOT holder stands in for the item node, and the create
				// node is added only with design rights.
				m_nodeCurrentItem = new TreeNode("ROOT");
				if(ConstValue.m_bHasDesignPurView)
				{
					NewTreeNodeAndAdd(m_nodeCurrentItem,TREEITEMDATA.CONTROL_SP,
						ConstValue.m_bTrueNetVersionProject ? "建立工程文件..." : "直接建立单项工程...",6,6);
				}
			}
			foreach(DataRow row in dataTable.Rows)
			{
				// Set per row because AddTableNodes and NewViewNode read this id.
				ConstValue.m_nTempSPID = (int)row["单项工程ID"];
				string spName = (string)row["工程名称"];
				TreeNode spNode = null;
				try
				{
					// 单项工程
					spNode = NewTreeNodeAndAdd(m_nodeCurrentItem,TREEITEMDATA.SP,spName,3,3);
					statusBar_ReadyPanel.Value += 1;
					statusBar_ReadyPanel.Value += 1;
					statusBar_ReadyPanel.Value += 1;
					if(!AddTableNodes(spNode)) 
					{
						throw new Exception("增加表格节点错误");
					}
					statusBar_ReadyPanel.Value += 1;
					statusBar_ReadyPanel.Value += 1;
				}
				catch(Exception e)
				{
					// The partly built node is dropped and the item node is put in the tree (in
					// this mode the tree is then cleared). Projects loaded before the failure stay
					// in place.
					if(spNode != null)
					{
						m_nodeCurrentItem.Nodes.Remove(spNode);
					}
					treeView_LeftUpControl.Nodes.Add(m_nodeCurrentItem);
					if(ConstValue.m_bTrueNetVersionProject)
					{
						treeView_LeftUpControl.Nodes.Clear();
					}
					statusBar_MainFrame.HostedControl = null;
					statusBar_ReadyPanel.Visible = false;
					statusBar_ReadyPanel.Value = 0;
					CommonForm.ShowExceptionInfoForm((int)ProjectTreeManage.ADD_CONTROLNODE,"增加控制节点出错！",e.Message);
					return false;
				}
			}
			statusBar_ReadyPanel.Value += 1;
			if(ConstValue.m_bTrueNetVersionProject)
			{
				treeView_LeftUpControl.Nodes.Clear();
				// The holder's children are moved to the top level and expanded. The first node is
				// then selected with both selection handlers detached, so selecting it does not
				// run them.
				foreach(TreeNode node in m_nodeCurrentItem.Nodes)
				{
					treeView_LeftUpControl.Nodes.Add(node);
					node.Expand();
				}
				treeView_LeftUpControl.AfterSelect -= new TreeViewEventHandler(treeView_LeftUpControl_AfterSelect);
				treeView_LeftUpControl.BeforeSelect -= new TreeViewCancelEventHandler(treeView_LeftUpControl_BeforeSelect);
				treeView_LeftUpControl.SelectedNode = treeView_LeftUpControl.Nodes[0];
				treeView_LeftUpControl.AfterSelect += new TreeViewEventHandler(treeView_LeftUpControl_AfterSelect);
				treeView_LeftUpControl.BeforeSelect += new TreeViewCancelEventHandler(treeView_LeftUpControl_BeforeSelect);
			}
			else
			{
				treeView_LeftUpControl.Nodes.Add(m_nodeCurrentItem);
			}
			statusBar_ReadyPanel.Value += 1;
			brareria.LantaNor.ProjectVariantReader reader = new brareria.LantaNor.ProjectVariantReader();
			// Loads the item's variant data using the same status bar.
			reader.TreatLoadItemData(statusBar_MainFrame,statusBar_ReadyPanel);
			statusBar_ReadyPanel.Value = statusBar_ReadyPanel.Maximum;
			statusBar_MainFrame.HostedControl = null;
			statusBar_ReadyPanel.Visible = false;
			statusBar_ReadyPanel.Value = 0;
			// The fee names for table four are loaded only after the tree and the variants have
			// been loaded.
			GlobalVariant.Load表四费用名称();
			return true;
		}
	}
}
