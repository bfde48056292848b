/*
 * Lets the current user pick a project from a tree that is loaded lazily from the project
 * database. Load and Refresh call ExpandSubItemItem(null) to fill the top level, and BeforeExpand
 * calls it with a node the first time that node opens. For each call it runs
 * sp_GetProjectByUserItemID for this user and parent id, then adds one node per row, each tagged
 * with a ProjectTreeNodeInfo and given a blank child. AfterSelect enables Open only for non-Item
 * nodes. Open or a double-click then closes with OK, after which the caller reads the Selected*
 * properties. HasDesignPurView queries the permission table on its own.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;

namespace brareria.VelvaFen
{
	/// <summary>
	/// OpenProject 的摘要说明。
	/// </summary>
	public class OpenProject_NP : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button button_Cancel;
		private System.Windows.Forms.Button button_Open;
		private System.Windows.Forms.TreeView treeView_Project;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button button_Refresh;
		/// <summary>
		/// Passed to the stored procedure and to the permission query, so every tree level is
		/// filtered for this user.
		/// </summary>
		private int m_nCurrentUserID ;
		private System.Windows.Forms.ImageList imageList_Project;
		private System.ComponentModel.IContainer components;
		public OpenProject_NP(int nUserID)
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
			m_nCurrentUserID = nUserID ;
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

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(OpenProject_NP));
			this.button_Cancel = new System.Windows.Forms.Button();
			this.button_Open = new System.Windows.Forms.Button();
			this.treeView_Project = new System.Windows.Forms.TreeView();
			this.imageList_Project = new System.Windows.Forms.ImageList(this.components);
			this.label2 = new System.Windows.Forms.Label();
			this.button_Refresh = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// button_Cancel
			// 
			this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button_Cancel.Location = new System.Drawing.Point(236, 324);
			this.button_Cancel.Name = "button_Cancel";
			this.button_Cancel.TabIndex = 1;
			this.button_Cancel.Text = "取消(&C)";
			// 
			// button_Open
			// 
			this.button_Open.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.button_Open.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.button_Open.Enabled = false;
			this.button_Open.Location = new System.Drawing.Point(236, 276);
			this.button_Open.Name = "button_Open";
			this.button_Open.TabIndex = 0;
			this.button_Open.Text = "打开(&O)";
			// 
			// treeView_Project
			// 
			this.treeView_Project.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.treeView_Project.FullRowSelect = true;
			this.treeView_Project.ImageList = this.imageList_Project;
			this.treeView_Project.Location = new System.Drawing.Point(12, 32);
			this.treeView_Project.Name = "treeView_Project";
			this.treeView_Project.Size = new System.Drawing.Size(208, 316);
			this.treeView_Project.TabIndex = 3;
			this.treeView_Project.DoubleClick += new System.EventHandler(this.treeView_Project_DoubleClick);
			this.treeView_Project.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView_Project_AfterSelect);
			this.treeView_Project.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeView_Project_BeforeExpand);
			// 
			// imageList_Project
			// 
			this.imageList_Project.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.imageList_Project.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList_Project.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList_Project.ImageStream")));
			this.imageList_Project.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 8);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(108, 23);
			this.label2.TabIndex = 2;
			this.label2.Text = "当前工程列表(&L):";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// button_Refresh
			// 
			this.button_Refresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
			this.button_Refresh.Location = new System.Drawing.Point(236, 36);
			this.button_Refresh.Name = "button_Refresh";
			this.button_Refresh.TabIndex = 4;
			this.button_Refresh.Text = "刷新(&R)";
			this.button_Refresh.Click += new System.EventHandler(this.button_Refresh_Click);
			// 
			// OpenProject_NP
			// 
			this.AcceptButton = this.button_Open;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.CancelButton = this.button_Cancel;
			this.ClientSize = new System.Drawing.Size(328, 358);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.button_Refresh,
																		  this.label2,
																		  this.treeView_Project,
																		  this.button_Open,
																		  this.button_Cancel});
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(336, 392);
			this.Name = "OpenProject_NP";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "打开工程对话框";
			this.Load += new System.EventHandler(this.OpenProject_NP_Load);
			this.ResumeLayout(false);

		}
		#endregion

		//选择树的节点后，选择工程,非Item类型可以打开
		private void treeView_Project_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			bool bEnable = false ;
			try
			{
				// An untagged node or any exception leaves bEnable false, and finally then
				// disables Open.
				if(e.Node == null || e.Node.Tag == null)
					return ;
				// The as cast yields null for any other tag type instead of throwing.
				ProjectTreeNodeInfo item = e.Node.Tag as ProjectTreeNodeInfo ;
				if( item == null )
					return ;
				// Only nodes that are not of type Item can be opened.
				bEnable = item.m_nodeType != NodeType.Item ;
			}
			catch
			{}
				
			finally
			{
				this.button_Open.Enabled = bEnable ;
			}
		}
		//工程信息
		string GetProjectInfo(int nProjectID)
		{
			string strInfo = "";
			DataTable tableEdit = new DataTable("TAB") ;
			OleDbDataAdapter adapter = new OleDbDataAdapter("Select * From 单项工程基本信息表 Where 项目ID = " + nProjectID.ToString(),NorvaNia.Tool.ConnectionProject);
			adapter.Fill(tableEdit);
			// With no rows, a fixed message replaces the field lines.
			if(tableEdit.Rows.Count == 0)
			{
				strInfo = "当前工程没有任何数据";
				return strInfo ;
			}
			// Each name must be a column of the query result, or the row indexer throws.
			string [] strArray = {"工程名称","设计负责人","工程编号","设计编号","编制日期"}  ;
			foreach(string strName in strArray)
			{
				// Only the first row is read, and each column adds a "name:\tvalue\n" line, so the
				// five names give five lines; a DBNull value appends as empty text.
				strInfo += strName + ":\t" + tableEdit.Rows[0][strName] + "\n";
			}
			return strInfo ;
		}
		private void treeView_Project_BeforeExpand(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
		{
			// Only expand actions load children.
			if(e.Action != TreeViewAction.Expand)
				return ;
			if(e.Node == null || e.Node.Tag == null)
				return ;
			ProjectTreeNodeInfo item = e.Node.Tag as ProjectTreeNodeInfo ;
			// m_bExpanded limits the database load to the first expansion of each node. Refresh
			// rebuilds the whole tree.
			if( item == null || item.m_bExpanded )
				return ;
			ExpandSubItemItem(e.Node) ;
		}

		private void treeView_Project_DoubleClick(object sender, System.EventArgs e)
		{
			// Double-click works only when Open is enabled, i.e. a non-Item node is selected.
			if(button_Open.Enabled )
			{
				Close();
				// Both calls run inside this handler, and ShowDialog returns only after the
				// handler finishes, so the OK set second is the result it sees.
				this.DialogResult = DialogResult.OK;
			}
		}

		private void button_Refresh_Click(object sender, System.EventArgs e)
		{
			// Discards all nodes, so expansion state and selection are lost and every node reloads
			// on its next expansion.
			ExpandSubItemItem(null);
		}

		private void OpenProject_NP_Load(object sender, System.EventArgs e)
		{
			if( Owner != null )
			{
				Icon = Owner.Icon ;
			}
			ExpandSubItemItem(null);
		}
		//展开子工程
		void ExpandSubItemItem(TreeNode tn )
		{
			// Holds the parent's tag first and is then reused for each new child's info.
			ProjectTreeNodeInfo itemInfo = null ;
			if(tn != null)
			{
				itemInfo = tn.Tag as ProjectTreeNodeInfo ;
				// Clearing also removes the blank placeholder child added when the node was
				// created.
				tn.Nodes.Clear();
			}
			else
				treeView_Project.Nodes.Clear();

			// Parent ID 0 asks for top-level projects. Load and Refresh pass null to get them.
			int nParentID = 0 ;
	
			if(itemInfo != null)
			{
				nParentID = itemInfo.m_nOwnID ;
				// The node is flagged before the query. If ExecStoredProject throws, the node
				// stays empty and flagged, and it does not reload until Refresh.
				itemInfo.m_bExpanded = true ;
			}			
			// Each returned row must supply the ProjectID, ProjectType, LockMark and ProjectName
			// columns read below.
			DataTable tabProject = ExecStoredProject(m_nCurrentUserID, nParentID);
			foreach( DataRow row in tabProject.Rows )
			{
				itemInfo = new ProjectTreeNodeInfo();
				itemInfo.m_nOwnID = Convert.ToInt32(row["ProjectID"]) ;
				// ProjectType is cast straight to NodeType, so database values must match the
				// enum's numbers.
				itemInfo.m_nodeType = (NodeType)Convert.ToInt32(row["ProjectType"])  ;
				itemInfo.m_bLocked = Convert.ToBoolean( row["LockMark"] ) ;
				itemInfo.m_nParentID = nParentID ;

				TreeNode tNode = new TreeNode( row["ProjectName"].ToString() );
				tNode.Tag = itemInfo ;
				tNode.ImageIndex = itemInfo.IconIndex ;
				// The selected image is set to the same index, so the icon does not change when
				// the node is selected.
				tNode.SelectedImageIndex = tNode.ImageIndex ;
				if( tn == null )
				{
					treeView_Project.Nodes.Add(tNode);
				}
				else
					tn.Nodes.Add(tNode);

				// This blank child makes the node show an expand mark so BeforeExpand fires. Its
				// real children are loaded then.
				tNode.Nodes.Add(new TreeNode(""));//多依附一个节点
			}
		}

		DataTable ExecStoredProject(int nUserID, int nParentID)
		{
			// Both ids are formatted into the Exec text; for example, user 7 and parent 0 give
			// "Exec sp_GetProjectByUserItemID 7,0".
			OleDbDataAdapter adapter = new OleDbDataAdapter(string.Format("Exec sp_GetProjectByUserItemID {0},{1}", nUserID, nParentID),NorvaNia.Tool.ConnectionProject);
			DataTable tableEdit = new DataTable("TAB") ;
			// Fill opens the connection when it is closed and closes it again afterwards.
			adapter.Fill(tableEdit);
			return tableEdit ;
		}

		//获取选择的树的ProjID
		public int SelectedProjectID
		{
			get
			{
				// Read this after OK. Open is enabled only when the selected node carries a
				// ProjectTreeNodeInfo.
				ProjectTreeNodeInfo item = treeView_Project.SelectedNode.Tag as ProjectTreeNodeInfo;
				return item.m_nOwnID ;
			}
		}

		public bool SelectedProjectLocked
		{
			get
			{
				ProjectTreeNodeInfo item = treeView_Project.SelectedNode.Tag as ProjectTreeNodeInfo;
				// Returns the LockMark read when the node was loaded; it is not queried again.
				return item.m_bLocked ;
			}
		}

		//选择的工程名称
		public string SelectedProjectName
		{
			get
			{
				// This is the ProjectName from the row that created the node.
				return treeView_Project.SelectedNode.Text ;
			}
		}

		//当前用户对选择的工程是否有修改权限（图形设计员）
		public bool HasDesignPurView()
		{
			// Checks GlobalVariant.m_nCurrentItemID, not the tree selection. Only the lowest bit
			// of PurView grants design rights: 3 gives true, 2 gives false.
			string strSQL = string.Format("Select PurView From 设计授权表 Where DeleteMark=0 And ProjectID={0} And ManID={1}" , GlobalVariant.m_nCurrentItemID , m_nCurrentUserID );
			// ExecuteScalar needs an open connection, unlike Fill, so it is opened here and left
			// open afterwards.
			if(NorvaNia.Tool.ConnectionProject.State != ConnectionState.Open)
				NorvaNia.Tool.ConnectionProject.Open();

			OleDbCommand cmd = new OleDbCommand(strSQL , NorvaNia.Tool.ConnectionProject) ;
			object obj = cmd.ExecuteScalar();
			// No matching row gives null, which means no permission.
			if(obj == null )
				return false ;
			return ( Convert.ToInt32(obj) & 1 ) == 1 ;
		}
	}
}
