/*
 * Edits a ration library through a tree of books, chapters, sections and subsections next to a
 * RationEditControl that receives the selected tree node. SetInitialValue rebuilds the tree from
 * the book, chapter and section tables, creates a new editor and reselects the node that had the
 * same path before. A section is the group of section-table rows sharing a chapter and 节序号, and
 * each row with 小节序号 above 0 is a subsection. Each add, delete, rename or save runs its SQL in
 * RunInTransaction and changes the tree only after a commit. A delete also rebuilds the editor,
 * because rations and their links were removed from the database.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using NorvaNia;

namespace brareria.VelvaFen.LibManager
{
	/// <summary>
	/// 定额库：左边是定额手册树（册、章、节、小节），右边是 RationEditControl。
	/// 树的增删改直接写入定额库；结点文字为“序号 名称”（册只有名称）。
	/// </summary>
	internal class MainControlRation : MainControlBase
	{
		/// <summary>
		/// 定额树结点的 Tag
		/// </summary>
		internal class RationTypeData
		{
			private int m_nLevel;	//0 册，1 章，2 节，3 小节
			private int m_nID;		//册、章的ID；节、小节为定额手册节表的ID（节取它的第一行）
			private int m_nNO;		//手册序号、章序号、节序号、小节序号

			/// <summary>
			/// nLevel sets which Is property is true; a value outside 0 to 3 makes all four false.
			/// </summary>
			public RationTypeData(int nLevel,int nID,int nNO)
			{
				m_nLevel = nLevel;
				m_nID = nID;
				m_nNO = nNO;
			}

			public bool IsBook
			{
				get { return m_nLevel == 0; }
			}

			public bool IsChapter
			{
				get { return m_nLevel == 1; }
			}

			public bool IsSection
			{
				get { return m_nLevel == 2; }
			}

			public bool IsSubSection
			{
				get { return m_nLevel == 3; }
			}

			public int ID
			{
				get { return m_nID; }
			}

			public int NO
			{
				get { return m_nNO; }
			}

			/// <summary>
			/// 小节和没有小节的节（小节序号为 0 的一行）放定额，定额的小节ID即它的ID
			/// </summary>
			public bool HasRation(TreeNode node)
			{
				// A section with child nodes holds no rations; the rations sit under its
				// subsections' IDs instead.
				return IsSubSection || (IsSection && node.Nodes.Count == 0);
			}
		}

		private System.Windows.Forms.TreeView treeViewRation;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.Panel panelEdit;
		/// <summary>
		/// Replaced on every SetInitialValue, and null until the first call.
		/// </summary>
		private RationEditControl m_editControl = null;

		/// <summary> 
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public MainControlRation()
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
			this.treeViewRation = new System.Windows.Forms.TreeView();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.panelEdit = new System.Windows.Forms.Panel();
			this.SuspendLayout();
			// 
			// treeViewRation
			// 
			this.treeViewRation.Dock = System.Windows.Forms.DockStyle.Left;
			this.treeViewRation.HideSelection = false;
			this.treeViewRation.Name = "treeViewRation";
			this.treeViewRation.Size = new System.Drawing.Size(200, 536);
			this.treeViewRation.TabIndex = 0;
			this.treeViewRation.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewRation_AfterSelect);
			// 
			// splitter1
			// 
			this.splitter1.Location = new System.Drawing.Point(200, 0);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(3, 536);
			this.splitter1.TabIndex = 1;
			this.splitter1.TabStop = false;
			// 
			// panelEdit
			// 
			this.panelEdit.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelEdit.Location = new System.Drawing.Point(203, 0);
			this.panelEdit.Name = "panelEdit";
			this.panelEdit.Size = new System.Drawing.Size(600, 536);
			this.panelEdit.TabIndex = 2;
			// 
			// MainControlRation
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.panelEdit,
																		  this.splitter1,
																		  this.treeViewRation});
			this.Name = "MainControlRation";
			this.Size = new System.Drawing.Size(803, 536);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// 装入定额库 nLibID 的手册树和定额编辑控件
		/// </summary>
		public override void SetInitialValue(int nLibID,bool bCanEdit)
		{
			// Kept so that ReloadEditor can call this method again with the same arguments.
			m_nLibID = nLibID;
			m_bCanEdit = bCanEdit;
			// Taken before LoadTree clears the nodes; FullPath joins node texts with the tree's
			// PathSeparator.
			string strPath = treeViewRation.SelectedNode == null ? null : treeViewRation.SelectedNode.FullPath;

			// The old editor is removed from the panel and disposed before its replacement is
			// created.
			if(m_editControl != null)
			{
				panelEdit.Controls.Remove(m_editControl);
				m_editControl.Dispose();
				m_editControl = null;
			}
			LoadTree();
			m_editControl = new RationEditControl(nLibID,bCanEdit);
			m_editControl.Dock = DockStyle.Fill;
			panelEdit.Controls.Add(m_editControl);
			m_editControl.InitialTubeGrid();

			// If no node has the old path, for example after a rename changed a node's text, the
			// first book is selected.
			TreeNode node = strPath == null ? null : FindNode(treeViewRation.Nodes,strPath);
			if(node == null && treeViewRation.Nodes.Count > 0)
				node = treeViewRation.Nodes[0];
			if(node != null)
			{
				treeViewRation.SelectedNode = node;
				// 与原来选中的是同一结点时不会引发 AfterSelect
				m_editControl.ChangeDeviceType(node);
			}
		}

		/// <summary>
		/// Depth-first search in tree order; when two nodes have the same path, the earlier one is
		/// returned.
		/// </summary>
		private static TreeNode FindNode(TreeNodeCollection nodes,string strPath)
		{
			foreach(TreeNode node in nodes)
			{
				if(node.FullPath == strPath)
					return node;
				TreeNode found = FindNode(node.Nodes,strPath);
				if(found != null)
					return found;
			}
			return null;
		}

		private static DataTable Query(string strSQL,params object[] values)
		{
			OleDbDataAdapter da = Tool.GetRationDataAdapter(strSQL);
			for(int i=0;i<values.Length;i++)
				da.SelectCommand.Parameters.AddWithValue("@p"+i,values[i]);
			DataTable dt = new DataTable();
			da.Fill(dt);
			return dt;
		}

		/// <summary>
		/// Example: 3 and "土方" give "3 土方"; a DBNull name gives "3 ".
		/// </summary>
		private static string NodeText(int nNO,object name)
		{
			return nNO.ToString()+" "+name.ToString();
		}

		/// <summary>
		/// 册按手册序号、章按章序号、节按节序号和小节序号排列；节的各行中小节序号大于 0 的是它的小节
		/// </summary>
		private void LoadTree()
		{
			// EndUpdate sits in finally, so drawing resumes even if a query throws partway through
			// the load.
			treeViewRation.BeginUpdate();
			try
			{
				treeViewRation.Nodes.Clear();
				// One query per book and one per chapter, so load time grows with the number of
				// chapters.
				foreach(DataRow drBook in Query("Select ID,手册序号,名称 From 定额手册名表 Where 定额库ID=? Order By 手册序号,ID",m_nLibID).Rows)
				{
					TreeNode tnBook = new TreeNode(drBook["名称"].ToString());
					tnBook.Tag = new RationTypeData(0,Convert.ToInt32(drBook["ID"]),Convert.ToInt32(drBook["手册序号"]));
					treeViewRation.Nodes.Add(tnBook);
					foreach(DataRow drChapter in Query("Select ID,章序号,名称 From 定额手册章表 Where 手册ID=? Order By 章序号,ID",drBook["ID"]).Rows)
					{
						TreeNode tnChapter = new TreeNode(NodeText(Convert.ToInt32(drChapter["章序号"]),drChapter["名称"]));
						tnChapter.Tag = new RationTypeData(1,Convert.ToInt32(drChapter["ID"]),Convert.ToInt32(drChapter["章序号"]));
						tnBook.Nodes.Add(tnChapter);
						// Reset for each chapter, so section grouping never carries over from the
						// chapter before.
						TreeNode tnSection = null;
						int nSectionNO = int.MinValue;
						foreach(DataRow drSection in Query("Select ID,节序号,小节序号,节名称,小节名称 From 定额手册节表 Where 章ID=? Order By 节序号,小节序号,ID",drChapter["ID"]).Rows)
						{
							int nNO = Convert.ToInt32(drSection["节序号"]);
							int nSubNO = Convert.ToInt32(drSection["小节序号"]);
							// Rows are sorted by 节序号, so a section's rows are adjacent and the
							// first one gives the section its ID. Example: rows (ID 10, 节1, 小节0),
							// (11, 1, 1), (12, 1, 2), (13, 2, 0) give section 1 with ID 10 and
							// subsections with IDs 11 and 12, and section 2 with ID 13 and no
							// children.
							if(tnSection == null || nNO != nSectionNO)
							{
								nSectionNO = nNO;
								tnSection = new TreeNode(NodeText(nNO,drSection["节名称"]));
								tnSection.Tag = new RationTypeData(2,Convert.ToInt32(drSection["ID"]),nNO);
								tnChapter.Nodes.Add(tnSection);
							}
							// A row with 小节序号 0 adds no child, so a section made only of that row
							// has no child nodes and holds rations itself.
							if(nSubNO > 0)
							{
								TreeNode tnSub = new TreeNode(NodeText(nSubNO,drSection["小节名称"]));
								tnSub.Tag = new RationTypeData(3,Convert.ToInt32(drSection["ID"]),nSubNO);
								tnSection.Nodes.Add(tnSub);
							}
						}
					}
				}
			}
			finally
			{
				treeViewRation.EndUpdate();
			}
		}

		private void treeViewRation_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			if(m_editControl != null && e.Node != null)
				m_editControl.ChangeDeviceType(e.Node);
		}

		/// <summary>
		/// With no editor yet, nothing counts as modified.
		/// </summary>
		public override bool IsModified()
		{
			return m_editControl != null && m_editControl.IsModified();
		}

		public override void SaveData(OleDbTransaction trans)
		{
			if(m_editControl != null)
				m_editControl.SaveData(trans);
		}

		public override void SelectAppointCode(string strCode)
		{
		}

		public bool HasTreeNode()
		{
			return treeViewRation.Nodes.Count > 0;
		}

		/// <summary>
		/// Returns null when the node's Tag is not a RationTypeData.
		/// </summary>
		private static RationTypeData TypeData(TreeNode node)
		{
			return node.Tag as RationTypeData;
		}

		/// <summary>
		/// 结点的备注和工作内容（工作内容只有节、小节有）
		/// </summary>
		public void GetRemarkWorkInfo(out string remark,out string work,TreeNode node)
		{
			// Both outputs stay empty when the row no longer exists.
			remark = "";
			work = "";
			RationTypeData rtd = TypeData(node);
			DataTable dt;
			if(rtd.IsBook)
				dt = Query("Select 备注 From 定额手册名表 Where ID=?",rtd.ID);
			else if(rtd.IsChapter)
				dt = Query("Select 备注 From 定额手册章表 Where ID=?",rtd.ID);
			else
				dt = Query("Select 备注,工作内容 From 定额手册节表 Where ID=?",rtd.ID);
			if(dt.Rows.Count == 0)
				return;
			remark = dt.Rows[0]["备注"].ToString();
			// Only the section-table query selects 工作内容, so books and chapters always return an
			// empty work text.
			if(dt.Columns.Contains("工作内容"))
				work = dt.Rows[0]["工作内容"].ToString();
		}

		/// <summary>
		/// 在一个事务中执行带参数的语句
		/// </summary>
		private static void Execute(OleDbTransaction trans,string strSQL,params object[] values)
		{
			// OleDb requires every command on a connection with an open local transaction to carry
			// that transaction, or it throws.
			OleDbCommand cmd = new OleDbCommand(strSQL,Tool.ConnectionRation,trans);
			for(int i=0;i<values.Length;i++)
				cmd.Parameters.AddWithValue("@p"+i,values[i]);
			cmd.ExecuteNonQuery();
		}

		/// <summary>
		/// MAX over no rows returns NULL, so this gives 0 and the first child gets number 1.
		/// </summary>
		private static int MaxNO(string strSQL,params object[] values)
		{
			DataTable dt = Query(strSQL,values);
			if(dt.Rows.Count == 0 || dt.Rows[0][0] == DBNull.Value)
				return 0;
			return Convert.ToInt32(dt.Rows[0][0]);
		}

		private delegate void TransactionWork(OleDbTransaction trans);

		/// <summary>
		/// 在库连接的事务中写库，出错时回滚并提示
		/// </summary>
		private bool RunInTransaction(TransactionWork work,string strError)
		{
			// The connection must be open before BeginTransaction is called.
			Tool.OpenRationConnection();
			OleDbTransaction trans = Tool.ConnectionRation.BeginTransaction();
			try
			{
				work(trans);
				trans.Commit();
				return true;
			}
			catch(Exception ex)
			{
				// A failing Rollback is ignored so that the message still shows the original
				// error.
				try
				{
					trans.Rollback();
				}
				catch
				{
				}
				// Callers get false and then leave the tree unchanged, so the tree stays in line
				// with the database.
				MessageBox.Show(this.FindForm(),strError+"\n"+ex.Message,"错误",MessageBoxButtons.OK,MessageBoxIcon.Error);
				return false;
			}
		}

		/// <summary>
		/// 增加新册（同一定额库中册名不能重复）
		/// </summary>
		public bool TreeNodeAddBook(string strName)
		{
			// The duplicate check runs outside the transaction.
			if(Query("Select ID From 定额手册名表 Where 定额库ID=? And 名称=?",m_nLibID,strName).Rows.Count > 0)
			{
				MessageBox.Show(this.FindForm(),"手册“"+strName+"”已经存在！","提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
				return false;
			}
			// Example: existing numbers 1, 2 and 5 give 6.
			int nNO = MaxNO("Select Max(手册序号) From 定额手册名表 Where 定额库ID=?",m_nLibID)+1;
			int nID = 0;
			// nID is set inside the delegate and read after the commit; LatestID runs in the same
			// transaction as the insert.
			if(!RunInTransaction(delegate(OleDbTransaction trans)
				{
					Execute(trans,"Insert Into 定额手册名表 (定额库ID,手册序号,名称,备注) Values (?,?,?,?)",m_nLibID,nNO,strName,"");
					nID = Tool.OleDbTool.LatestID("定额手册名表",trans);
				},"增加新册出错!"))
				return false;
			TreeNode node = new TreeNode(strName);
			node.Tag = new RationTypeData(0,nID,nNO);
			// Added at the end without sorting; its number is the largest in the library, so the
			// order stays correct.
			treeViewRation.Nodes.Add(node);
			treeViewRation.SelectedNode = node;
			return true;
		}

		/// <summary>
		/// 给选中的册加章、章加节、节加小节；nNO 为 -1 时序号取已有的最大序号加 1。
		/// 没有小节的节加第一个小节时，节的那一行改作这个小节，节中原有的定额随之归入它。
		/// </summary>
		public void TreeNodeAddSub(string strName,int nNO)
		{
			TreeNode node = treeViewRation.SelectedNode;
			if(node == null)
				return;
			RationTypeData rtd = TypeData(node);
			TreeNode tnNew = null;
			if(rtd.IsBook)
			{
				// Any number of 0 or less, not just -1, means the next free number.
				if(nNO <= 0)
					nNO = MaxNO("Select Max(章序号) From 定额手册章表 Where 手册ID=?",rtd.ID)+1;
				else if(Query("Select ID From 定额手册章表 Where 手册ID=? And 章序号=?",rtd.ID,nNO).Rows.Count > 0)
				{
					MessageBox.Show(this.FindForm(),"章序号"+nNO+"已经存在！","提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
					return;
				}
				int nID = 0;
				if(!RunInTransaction(delegate(OleDbTransaction trans)
					{
						Execute(trans,"Insert Into 定额手册章表 (手册ID,章序号,名称,备注) Values (?,?,?,?)",rtd.ID,nNO,strName,"");
						nID = Tool.OleDbTool.LatestID("定额手册章表",trans);
					},"增加新章出错!"))
					return;
				tnNew = new TreeNode(NodeText(nNO,strName));
				tnNew.Tag = new RationTypeData(1,nID,nNO);
			}
			else if(rtd.IsChapter)
			{
				if(nNO <= 0)
					nNO = MaxNO("Select Max(节序号) From 定额手册节表 Where 章ID=?",rtd.ID)+1;
				else if(Query("Select ID From 定额手册节表 Where 章ID=? And 节序号=?",rtd.ID,nNO).Rows.Count > 0)
				{
					MessageBox.Show(this.FindForm(),"节序号"+nNO+"已经存在！","提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
					return;
				}
				int nID = 0;
				if(!RunInTransaction(delegate(OleDbTransaction trans)
					{
						// A new section starts as a single row with 小节序号 0, which is where its
						// rations go.
						Execute(trans,"Insert Into 定额手册节表 (章ID,节序号,小节序号,节名称,小节名称,起始编号,终止编号,工作内容,备注) Values (?,?,0,?,'','','','','')",rtd.ID,nNO,strName);
						nID = Tool.OleDbTool.LatestID("定额手册节表",trans);
					},"增加新节出错!"))
					return;
				tnNew = new TreeNode(NodeText(nNO,strName));
				tnNew.Tag = new RationTypeData(2,nID,nNO);
			}
			else if(rtd.IsSection)
			{
				// A section's rows are found by chapter and 节序号, so its chapter ID comes from the
				// parent node.
				int nChapterID = TypeData(node.Parent).ID;
				if(nNO <= 0)
					nNO = MaxNO("Select Max(小节序号) From 定额手册节表 Where 章ID=? And 节序号=?",nChapterID,rtd.NO)+1;
				else if(Query("Select ID From 定额手册节表 Where 章ID=? And 节序号=? And 小节序号=?",nChapterID,rtd.NO,nNO).Rows.Count > 0)
				{
					MessageBox.Show(this.FindForm(),"小节序号"+nNO+"已经存在！","提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
					return;
				}
				// The section name is the text after the first space, for example "2 土方" gives
				// "土方"; every subsection row repeats it.
				string strSection = node.Text.Substring(node.Text.IndexOf(' ')+1);
				int nID = rtd.ID;
				// A section with no subsections turns its own row into the first subsection, so
				// rations already stored under that row's ID move with it. nID stays the same, and
				// the section node and the new subsection share one ID.
				bool bFirst = node.Nodes.Count == 0;
				if(!RunInTransaction(delegate(OleDbTransaction trans)
					{
						if(bFirst)
							Execute(trans,"Update 定额手册节表 Set 小节序号=?,小节名称=? Where ID=?",nNO,strName,rtd.ID);
						else
						{
							// Later subsections are new rows with the same 节序号 and section name.
							Execute(trans,"Insert Into 定额手册节表 (章ID,节序号,小节序号,节名称,小节名称,起始编号,终止编号,工作内容,备注) Values (?,?,?,?,?,'','','','')",nChapterID,rtd.NO,nNO,strSection,strName);
							nID = Tool.OleDbTool.LatestID("定额手册节表",trans);
						}
					},"增加新小节出错!"))
					return;
				tnNew = new TreeNode(NodeText(nNO,strName));
				tnNew.Tag = new RationTypeData(3,nID,nNO);
			}
			else
				return;
			// 按序号插到兄弟结点中
			int nIndex = 0;
			// Example: siblings 1, 3 and 5 with nNO 4 give index 2, before 5; a new number equal
			// to a sibling's goes after it.
			while(nIndex < node.Nodes.Count && TypeData(node.Nodes[nIndex]).NO <= nNO)
				nIndex++;
			node.Nodes.Insert(nIndex,tnNew);
			node.Expand();
			treeViewRation.SelectedNode = tnNew;
		}

		/// <summary>
		/// 结点下所有定额手册节表行的ID
		/// </summary>
		private static void CollectSectionRows(TreeNode node,ArrayList ids)
		{
			RationTypeData rtd = TypeData(node);
			if(rtd.IsSubSection || (rtd.IsSection && node.Nodes.Count == 0))
				ids.Add(rtd.ID);
			foreach(TreeNode child in node.Nodes)
				CollectSectionRows(child,ids);
		}

		/// <summary>
		/// 删除选中的册、章、节或小节，连同其下的定额和定额的关联
		/// </summary>
		public void TreeNodeDelete()
		{
			TreeNode node = treeViewRation.SelectedNode;
			if(node == null)
				return;
			if(MessageBox.Show(this.FindForm(),"真的要删除“"+node.Text+"”及其下所有的定额吗？","提示",MessageBoxButtons.YesNo,MessageBoxIcon.Question) != DialogResult.Yes)
				return;
			RationTypeData rtd = TypeData(node);
			ArrayList ids = new ArrayList();
			CollectSectionRows(node,ids);
			// 删掉最后一个小节的节也随之没有了
			TreeNode tnRemove = node;
			// When a section's only subsection is deleted, its last row is gone, so the section
			// node is removed as well.
			if(rtd.IsSubSection && node.Parent.Nodes.Count == 1)
				tnRemove = node.Parent;
			// Every table here keys rations by 小节ID; the instrument table is included only when
			// Tool.HasApparatus is set.
			ArrayList tables = new ArrayList(new string[]{"标准定额表","定额材料表","X定额材料表","定额机械表"});
			if(Tool.HasApparatus)
				tables.Add("定额仪器仪表表");
			if(!RunInTransaction(delegate(OleDbTransaction trans)
				{
					// Dependent rows are deleted before the section-table row they belong to.
					foreach(int nID in ids)
					{
						foreach(string strTable in tables)
							Execute(trans,"Delete From "+strTable+" Where 小节ID=?",nID);
						Execute(trans,"Delete From 定额显示方案表 Where 节ID=?",nID);
						Execute(trans,"Delete From 定额手册节表 Where ID=?",nID);
					}
					// Also removes any other rows left in the section, such as a 小节序号 0 row beside
					// its subsections.
					if(rtd.IsSection)
						Execute(trans,"Delete From 定额手册节表 Where 章ID=? And 节序号=?",TypeData(node.Parent).ID,rtd.NO);
					else if(rtd.IsChapter)
					{
						Execute(trans,"Delete From 定额显示方案表 Where 章ID=?",rtd.ID);
						Execute(trans,"Delete From 定额手册章表 Where ID=?",rtd.ID);
					}
					else if(rtd.IsBook)
					{
						// Display rows are deleted before chapters, because the subquery finds
						// them through chapter rows that must still exist.
						Execute(trans,"Delete From 定额显示方案表 Where 章ID In (Select ID From 定额手册章表 Where 手册ID=?)",rtd.ID);
						Execute(trans,"Delete From 定额手册章表 Where 手册ID=?",rtd.ID);
						Execute(trans,"Delete From 定额手册名表 Where ID=?",rtd.ID);
					}
				},"删除出错!"))
				return;
			// Parent is read before Remove, which detaches the node and leaves its Parent null.
			TreeNode tnParent = tnRemove.Parent;
			tnRemove.Remove();
			if(tnParent != null)
				treeViewRation.SelectedNode = tnParent;
			// 定额和关联已从库中删除，重新装入编辑控件；删除按钮在编辑控件上，等它的事件处理完再换掉它
			if(this.IsHandleCreated)
				this.BeginInvoke(new MethodInvoker(this.ReloadEditor));
			else
				ReloadEditor();
		}

		/// <summary>
		/// Rebuilds both the tree and the editor, reselecting by path.
		/// </summary>
		private void ReloadEditor()
		{
			SetInitialValue(m_nLibID,m_bCanEdit);
		}

		/// <summary>
		/// 重命名选中的结点
		/// </summary>
		public void TreeNodeRename(string strName)
		{
			TreeNode node = treeViewRation.SelectedNode;
			if(node == null)
				return;
			RationTypeData rtd = TypeData(node);
			if(!RunInTransaction(delegate(OleDbTransaction trans)
				{
					// Renaming a section updates 节名称 on every row of the group, because each
					// subsection row repeats it; a subsection changes only its own row.
					if(rtd.IsBook)
						Execute(trans,"Update 定额手册名表 Set 名称=? Where ID=?",strName,rtd.ID);
					else if(rtd.IsChapter)
						Execute(trans,"Update 定额手册章表 Set 名称=? Where ID=?",strName,rtd.ID);
					else if(rtd.IsSection)
						Execute(trans,"Update 定额手册节表 Set 节名称=? Where 章ID=? And 节序号=?",strName,TypeData(node.Parent).ID,rtd.NO);
					else
						Execute(trans,"Update 定额手册节表 Set 小节名称=? Where ID=?",strName,rtd.ID);
				},"重命名出错!"))
				return;
			// Books show the bare name; other levels keep the number prefix that LoadTree uses.
			node.Text = rtd.IsBook ? strName : NodeText(rtd.NO,strName);
		}

		/// <summary>
		/// 保存选中结点的备注
		/// </summary>
		public void TreeNodeSaveRemark(string strRemark)
		{
			TreeNode node = treeViewRation.SelectedNode;
			if(node == null)
				return;
			RationTypeData rtd = TypeData(node);
			// A section's remark goes to the group's first row, the same row GetRemarkWorkInfo
			// reads.
			string strTable = rtd.IsBook ? "定额手册名表" : (rtd.IsChapter ? "定额手册章表" : "定额手册节表");
			RunInTransaction(delegate(OleDbTransaction trans)
				{
					Execute(trans,"Update "+strTable+" Set 备注=? Where ID=?",strRemark,rtd.ID);
				},"保存备注出错!");
		}

		/// <summary>
		/// 保存选中的节（没有小节）或小节的工作内容
		/// </summary>
		public void TreeNodeSaveWork(string strWork)
		{
			TreeNode node = treeViewRation.SelectedNode;
			if(node == null)
				return;
			RationTypeData rtd = TypeData(node);
			// Books and chapters have no work content and are skipped; a failure is reported only
			// through the error message.
			if(rtd.IsBook || rtd.IsChapter)
				return;
			RunInTransaction(delegate(OleDbTransaction trans)
				{
					Execute(trans,"Update 定额手册节表 Set 工作内容=? Where ID=?",strWork,rtd.ID);
				},"保存工作内容出错!");
		}
	}
}
