/*
 * Implements a dialog that searches a chosen file or folder tree for files matching a search
 * pattern, opens each one as an OLE DB database, and lists those whose project and sub-project
 * rows pass optional name filters. button_Path_Click fills label_Path, and button_Find_Click
 * starts a worker thread in RecursiveFileProcessor, which walks folders depth-first through
 * ProcessDirectory. ProcessFile hands each path to UpdateString on the UI thread through the
 * shared strNode field. UpdateString asks GetProjectInfo to build a three-level tree node and
 * keeps it only if no exception occurs. Selecting a node stores its root path for FileName, and
 * CheckCanFind re-gates the Find button after every filter or text change.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Data.OleDb;
using System.IO;
using System.Threading;

namespace brareria.VelvaFen
{
	/// <summary>
	/// FindProject 的摘要说明。
	/// </summary>
	public class FindProject : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TextBox textBox_File;
		private System.Windows.Forms.TextBox textBox_Item;
		private System.Windows.Forms.TextBox textBox_Project;
		private System.Windows.Forms.Button button_Find;
		private System.Windows.Forms.Button button_Open;
		private System.Windows.Forms.Button button_Exit;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.TreeView treeView_ProjectList;

		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Root-node text of the last selected tree node. It stays null until a node is selected,
		/// and a new search does not reset it.
		/// </summary>
		private string fileName;
		/// <summary>
		/// Every path handed to ProcessFile, including files that UpdateString later leaves out of
		/// the tree; cleared at each Find.
		/// </summary>
		private System.Collections.Specialized.StringCollection strList;
		private System.Windows.Forms.TreeNodeCollection node;
		private System.Windows.Forms.Button button_Path;
		private System.Windows.Forms.Button button_Stop;
		/// <summary>
		/// Single-slot handoff from the worker thread to UpdateString on the UI thread, written in
		/// ProcessFile just before each Invoke.
		/// </summary>
		private string strNode;
		private System.Windows.Forms.ImageList imageList2;
		private System.Windows.Forms.Label label_Find;
		private System.Windows.Forms.CheckBox checkBox_ProjFile;
		private System.Windows.Forms.CheckBox checkBox_ProjName;
		private System.Windows.Forms.CheckBox checkBox_SProj;
		private System.Windows.Forms.CheckBox checkBox_PNMatch;
		private System.Windows.Forms.CheckBox checkBox_SPMatch;
		private System.Windows.Forms.TextBox label_Path;
		/// <summary>
		/// Search pattern for Directory.GetFiles, set here and again at each Find.
		/// </summary>
		private string matchstr;

		/// <summary>
		/// The signature matches EventHandler, so the event can be passed to Control.Invoke with a
		/// sender and EventArgs pair.
		/// </summary>
		private delegate void OnUpdatStr(object sender, EventArgs e);

		/// <summary>
		/// Its only subscriber is UpdateString, attached in the constructor.
		/// </summary>
		private event OnUpdatStr UpdatStr;

		/// <summary>
		/// The current search worker. Each Find replaces it, and EndThread aborts it.
		/// </summary>
		private Thread m_thd=null;
		private string m_strOldHelp=null;


		/// <summary>
		/// Find starts disabled until a path is chosen. Only the file-pattern filter starts on.
		/// </summary>
		public FindProject()
		{
			// matchstr is set before InitializeComponent, so it already holds the project pattern
			// if no Find ever runs.
			matchstr="*."+GlobalVariant.m_strExtProj;
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();

			// Replaces the designer's "*.*" default with the project extension pattern.
			this.textBox_File.Text="*."+GlobalVariant.m_strExtProj;
			this.textBox_Item.Text="";
			this.textBox_Project.Text="";
			this.strList=new System.Collections.Specialized.StringCollection();
			this.button_Open.Enabled=false;
			this.button_Find.Enabled=false;
			this.button_Stop.Enabled=false;
            this.node = null;
            this.UpdatStr += new OnUpdatStr(this.UpdateString);
			this.checkBox_PNMatch.Checked=false;
			this.checkBox_SPMatch.Checked=false;
			// Checking this box raises checkBox_ProjFile_CheckedChanged. CheckCanFind then returns
			// false because label_Path is still empty, so Find stays disabled.
			this.checkBox_ProjFile.Checked=true;
			this.checkBox_ProjName.Checked=false;
			this.checkBox_SProj.Checked=false;
			// These controls stay disabled until their filter checkbox is ticked; the
			// CheckedChanged handlers toggle them.
			this.textBox_Item.Enabled=false;
			this.textBox_Project.Enabled=false;
			this.checkBox_PNMatch.Enabled=false;
			this.checkBox_SPMatch.Enabled=false;
		}

		/// <summary>
		/// 清理所有正在使用的资源。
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

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FindProject));
			this.treeView_ProjectList = new System.Windows.Forms.TreeView();
			this.imageList2 = new System.Windows.Forms.ImageList(this.components);
			this.textBox_File = new System.Windows.Forms.TextBox();
			this.textBox_Item = new System.Windows.Forms.TextBox();
			this.textBox_Project = new System.Windows.Forms.TextBox();
			this.button_Find = new System.Windows.Forms.Button();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.button_Open = new System.Windows.Forms.Button();
			this.button_Exit = new System.Windows.Forms.Button();
			this.button_Stop = new System.Windows.Forms.Button();
			this.button_Path = new System.Windows.Forms.Button();
			this.label_Find = new System.Windows.Forms.Label();
			this.checkBox_ProjFile = new System.Windows.Forms.CheckBox();
			this.checkBox_ProjName = new System.Windows.Forms.CheckBox();
			this.checkBox_SProj = new System.Windows.Forms.CheckBox();
			this.checkBox_PNMatch = new System.Windows.Forms.CheckBox();
			this.checkBox_SPMatch = new System.Windows.Forms.CheckBox();
			this.label_Path = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// treeView_ProjectList
			// 
			this.treeView_ProjectList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.treeView_ProjectList.ImageList = this.imageList2;
			this.treeView_ProjectList.Location = new System.Drawing.Point(8, 112);
			this.treeView_ProjectList.Name = "treeView_ProjectList";
			this.treeView_ProjectList.Size = new System.Drawing.Size(474, 178);
			this.treeView_ProjectList.TabIndex = 0;
			this.treeView_ProjectList.DoubleClick += new System.EventHandler(this.treeView_ProjectList_DoubleClick);
			this.treeView_ProjectList.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView_ProjectList_AfterSelect);
			// 
			// imageList2
			// 
			this.imageList2.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.imageList2.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
			this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// textBox_File
			// 
			this.textBox_File.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.textBox_File.Location = new System.Drawing.Point(124, 8);
			this.textBox_File.Name = "textBox_File";
			this.textBox_File.Size = new System.Drawing.Size(358, 21);
			this.textBox_File.TabIndex = 4;
			this.textBox_File.Text = "*.*";
			this.textBox_File.TextChanged += new System.EventHandler(this.textBox_File_TextChanged);
			// 
			// textBox_Item
			// 
			this.textBox_Item.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.textBox_Item.Location = new System.Drawing.Point(124, 34);
			this.textBox_Item.Name = "textBox_Item";
			this.textBox_Item.Size = new System.Drawing.Size(246, 21);
			this.textBox_Item.TabIndex = 5;
			this.textBox_Item.Text = "";
			this.textBox_Item.TextChanged += new System.EventHandler(this.textBox_Item_TextChanged);
			// 
			// textBox_Project
			// 
			this.textBox_Project.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.textBox_Project.Location = new System.Drawing.Point(124, 60);
			this.textBox_Project.Name = "textBox_Project";
			this.textBox_Project.Size = new System.Drawing.Size(246, 21);
			this.textBox_Project.TabIndex = 6;
			this.textBox_Project.Text = "";
			this.textBox_Project.TextChanged += new System.EventHandler(this.textBox_Project_TextChanged);
			// 
			// button_Find
			// 
			this.button_Find.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.button_Find.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.button_Find.Image = ((System.Drawing.Image)(resources.GetObject("button_Find.Image")));
			this.button_Find.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.button_Find.ImageIndex = 0;
			this.button_Find.ImageList = this.imageList1;
			this.button_Find.Location = new System.Drawing.Point(14, 320);
			this.button_Find.Name = "button_Find";
			this.button_Find.Size = new System.Drawing.Size(98, 23);
			this.button_Find.TabIndex = 7;
			this.button_Find.Text = "立即查找(&F)";
			this.button_Find.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.button_Find.Click += new System.EventHandler(this.button_Find_Click);
			// 
			// imageList1
			// 
			this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// button_Open
			// 
			this.button_Open.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.button_Open.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.button_Open.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.button_Open.Image = ((System.Drawing.Image)(resources.GetObject("button_Open.Image")));
			this.button_Open.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.button_Open.ImageIndex = 1;
			this.button_Open.ImageList = this.imageList1;
			this.button_Open.Location = new System.Drawing.Point(130, 320);
			this.button_Open.Name = "button_Open";
			this.button_Open.Size = new System.Drawing.Size(98, 23);
			this.button_Open.TabIndex = 8;
			this.button_Open.Text = "打开文件(&O)";
			this.button_Open.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.button_Open.Click += new System.EventHandler(this.button_Open_Click);
			// 
			// button_Exit
			// 
			this.button_Exit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.button_Exit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button_Exit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.button_Exit.Image = ((System.Drawing.Image)(resources.GetObject("button_Exit.Image")));
			this.button_Exit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.button_Exit.ImageIndex = 2;
			this.button_Exit.ImageList = this.imageList1;
			this.button_Exit.Location = new System.Drawing.Point(370, 320);
			this.button_Exit.Name = "button_Exit";
			this.button_Exit.Size = new System.Drawing.Size(98, 23);
			this.button_Exit.TabIndex = 9;
			this.button_Exit.Text = "退  出(&C)";
			this.button_Exit.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.button_Exit.Click += new System.EventHandler(this.button_Exit_Click);
			// 
			// button_Stop
			// 
			this.button_Stop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.button_Stop.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.button_Stop.Image = ((System.Drawing.Image)(resources.GetObject("button_Stop.Image")));
			this.button_Stop.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.button_Stop.ImageIndex = 3;
			this.button_Stop.ImageList = this.imageList1;
			this.button_Stop.Location = new System.Drawing.Point(250, 320);
			this.button_Stop.Name = "button_Stop";
			this.button_Stop.Size = new System.Drawing.Size(94, 23);
			this.button_Stop.TabIndex = 10;
			this.button_Stop.Text = "停止搜索(&S)";
			this.button_Stop.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.button_Stop.Click += new System.EventHandler(this.button_Stop_Click);
			// 
			// button_Path
			// 
			this.button_Path.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.button_Path.Image = ((System.Drawing.Image)(resources.GetObject("button_Path.Image")));
			this.button_Path.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.button_Path.ImageIndex = 4;
			this.button_Path.ImageList = this.imageList1;
			this.button_Path.Location = new System.Drawing.Point(10, 86);
			this.button_Path.Name = "button_Path";
			this.button_Path.Size = new System.Drawing.Size(92, 23);
			this.button_Path.TabIndex = 13;
			this.button_Path.Text = "路径(&P):";
			this.button_Path.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.button_Path.Click += new System.EventHandler(this.button_Path_Click);
			// 
			// label_Find
			// 
			this.label_Find.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.label_Find.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label_Find.Location = new System.Drawing.Point(8, 294);
			this.label_Find.Name = "label_Find";
			this.label_Find.Size = new System.Drawing.Size(474, 23);
			this.label_Find.TabIndex = 14;
			this.label_Find.Text = "无查找操作";
			this.label_Find.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// checkBox_ProjFile
			// 
			this.checkBox_ProjFile.Location = new System.Drawing.Point(8, 8);
			this.checkBox_ProjFile.Name = "checkBox_ProjFile";
			this.checkBox_ProjFile.Size = new System.Drawing.Size(112, 24);
			this.checkBox_ProjFile.TabIndex = 15;
			this.checkBox_ProjFile.Text = "工程文件名(&N)";
			this.checkBox_ProjFile.CheckedChanged += new System.EventHandler(this.checkBox_ProjFile_CheckedChanged);
			// 
			// checkBox_ProjName
			// 
			this.checkBox_ProjName.Location = new System.Drawing.Point(8, 34);
			this.checkBox_ProjName.Name = "checkBox_ProjName";
			this.checkBox_ProjName.Size = new System.Drawing.Size(114, 24);
			this.checkBox_ProjName.TabIndex = 16;
			this.checkBox_ProjName.Text = "工程项目名(&I)";
			this.checkBox_ProjName.CheckedChanged += new System.EventHandler(this.checkBox_ProjName_CheckedChanged);
			// 
			// checkBox_SProj
			// 
			this.checkBox_SProj.Location = new System.Drawing.Point(8, 60);
			this.checkBox_SProj.Name = "checkBox_SProj";
			this.checkBox_SProj.Size = new System.Drawing.Size(110, 24);
			this.checkBox_SProj.TabIndex = 17;
			this.checkBox_SProj.Text = "单项工程名(&D)";
			this.checkBox_SProj.CheckedChanged += new System.EventHandler(this.checkBox_SProj_CheckedChanged);
			// 
			// checkBox_PNMatch
			// 
			this.checkBox_PNMatch.Location = new System.Drawing.Point(380, 34);
			this.checkBox_PNMatch.Name = "checkBox_PNMatch";
			this.checkBox_PNMatch.Size = new System.Drawing.Size(102, 24);
			this.checkBox_PNMatch.TabIndex = 18;
			this.checkBox_PNMatch.Text = "全字匹配(&T)";
			// 
			// checkBox_SPMatch
			// 
			this.checkBox_SPMatch.Location = new System.Drawing.Point(380, 60);
			this.checkBox_SPMatch.Name = "checkBox_SPMatch";
			this.checkBox_SPMatch.Size = new System.Drawing.Size(102, 24);
			this.checkBox_SPMatch.TabIndex = 19;
			this.checkBox_SPMatch.Text = "全字匹配(&A)";
			// 
			// label_Path
			// 
			this.label_Path.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.label_Path.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label_Path.Location = new System.Drawing.Point(104, 88);
			this.label_Path.Name = "label_Path";
			this.label_Path.ReadOnly = true;
			this.label_Path.Size = new System.Drawing.Size(378, 21);
			this.label_Path.TabIndex = 20;
			this.label_Path.Text = "";
			// 
			// FindProject
			// 
			this.AcceptButton = this.button_Open;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.CancelButton = this.button_Exit;
			this.ClientSize = new System.Drawing.Size(494, 347);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.label_Path,
																		  this.checkBox_SPMatch,
																		  this.checkBox_PNMatch,
																		  this.checkBox_SProj,
																		  this.checkBox_ProjName,
																		  this.checkBox_ProjFile,
																		  this.label_Find,
																		  this.button_Path,
																		  this.button_Stop,
																		  this.button_Exit,
																		  this.button_Open,
																		  this.button_Find,
																		  this.textBox_Project,
																		  this.textBox_Item,
																		  this.textBox_File,
																		  this.treeView_ProjectList});
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(502, 322);
			this.Name = "FindProject";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "查找工程文件对话框";
			this.Load += new System.EventHandler(this.FindProject_Load);
			this.Closed += new System.EventHandler(this.FindProject_Closed);
			this.ResumeLayout(false);

		}
		#endregion

		private void FindProject_Load(object sender, System.EventArgs e)
		{
			// Owner is dereferenced, so the dialog has to be shown with an owner.
			this.Icon=this.Owner.Icon;
			// The previous help topic is saved here and restored in FindProject_Closed.
			m_strOldHelp = Utility.CurrentHelp;
			Utility.CurrentHelp = "6-7";
		}

		private void FindProject_Closed(object sender, System.EventArgs e)
		{
			// The worker is stopped when the form closes by any route, not only through the
			// buttons.
			EndThread();
			Utility.CurrentHelp = m_strOldHelp;
		}

		private void button_Find_Click(object sender, System.EventArgs e)
		{
			// Results from a previous search are discarded before the new walk starts.
			this.treeView_ProjectList.Nodes.Clear();
			this.textBox_File.Text.Trim();
			this.textBox_Item.Text.Trim();
			this.textBox_Project.Text.Trim();
			this.strList.Clear();
			// An empty pattern falls back to the project extension.
			if(this.textBox_File.Text.Length>0)
			{
				// The text is taken from textBox_File whether or not checkBox_ProjFile is checked.
				matchstr=this.textBox_File.Text;
			}
			else
			{
				matchstr="*."+GlobalVariant.m_strExtProj;
			}
			if(this.strList.Count==0)
			{
                node = treeView_ProjectList.Nodes;

                // The search runs on a worker thread so the form keeps handling Stop and
                // selection.
                m_thd = new Thread(new ThreadStart(RecursiveFileProcessor));
                m_thd.Start();

				// The worker flips these two buttons back when it finishes, through Invoke in
				// RecursiveFileProcessor.
				this.button_Stop.Enabled=true;
				this.button_Find.Enabled=false;

			}
		}

		/// <summary>
		/// button_Open has DialogResult OK and closes the form, so the search is stopped first.
		/// </summary>
		private void button_Open_Click(object sender, System.EventArgs e)
		{
			EndThread();
		}

		private void button_Exit_Click(object sender, System.EventArgs e)
		{
			EndThread();
		}

		/// <summary>
		/// Aborts the worker while it is alive, also when it waits in Invoke. The status label is
		/// reset either way.
		/// </summary>
		private void EndThread()
		{
			if(m_thd!=null)
			{
				if(m_thd.IsAlive)
				{
					m_thd.Abort();
				}
			}
			this.label_Find.Text="无查找操作";
		}

		private void treeView_ProjectList_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			if(e.Node!=null)
			{
				this.button_Open.Enabled=true;
				TreeNode pnode=e.Node;
				while(pnode.Parent!=null)
				{
					pnode=pnode.Parent;
				}
				// The root node's text is the full file path. Selecting any child node still
				// yields the file it belongs to.
				fileName=pnode.Text;
			}
		}

		/// <summary>
		/// Returns null if no tree node has been selected since the dialog opened.
		/// </summary>
		public string FileName
		{
			get
			{
				return this.fileName;
			}
		}
		private void RecursiveFileProcessor()
		{
			// The path may name one file or a folder. If neither exists, nothing is added and the
			// count is zero.
			string path = this.label_Path.Text;
			if (File.Exists(path))
			{
				// This path is a file
				ProcessFile(path);
			}        
			else if (System.IO.Directory.Exists(path))
			{
				// This path is a directory
				ProcessDirectory(path);
			}

			// The worker may not touch controls directly, so the final button states and summary
			// text are marshalled to the UI thread.
			this.Invoke((MethodInvoker)delegate
			{
				this.button_Find.Enabled=true;
				this.button_Stop.Enabled=false;
				this.label_Find.Text="查找完成！共找到 "+this.treeView_ProjectList.Nodes.Count.ToString()+"个工程文件！";
			});
		}

		/// <summary>
		/// Runs on the worker thread and visits a folder's matching files before recursing into its
		/// subfolders.
		/// </summary>
		private void ProcessDirectory(string targetDirectory)
		{
			// Process the list of files found in the directory.
			this.Invoke((MethodInvoker)delegate
			{
				this.label_Find.Text=targetDirectory;
			
				// Refresh repaints the label at once, so the current folder is visible while the
				// walk continues.
				this.label_Find.Refresh();
			});
			
			// matchstr is a GetFiles search pattern, applied separately in each folder.
			string [] fileEntries;
			string [] subdirectoryEntries;
			// A folder that cannot be listed is skipped along with its whole subtree. Other
			// exception types are not caught here.
			try
			{
				fileEntries = Directory.GetFiles(targetDirectory,this.matchstr);
				subdirectoryEntries = Directory.GetDirectories(targetDirectory);
			}
			catch(UnauthorizedAccessException)
			{
				return;
			}
			// The loop variable hides the fileName field, which this method does not change.
			foreach (string fileName in fileEntries)
				ProcessFile(fileName);

			// Recurse into subdirectories of this directory.
			foreach (string subdirectory in subdirectoryEntries)
				ProcessDirectory(subdirectory);
		}

		/// <summary>
		/// Runs on the worker thread.
		/// </summary>
		private void ProcessFile(string path) 
		{
			this.strList.Add(path);
			this.strNode=path;
			// Invoke blocks until UpdateString has run on the UI thread. The single strNode slot
			// therefore can't be overwritten before it is read.
			this.Invoke(this.UpdatStr,new object[2]{this,new EventArgs()});
		}

		/// <summary>
		/// Runs on the UI thread. A file whose database can't be read, or that fails a filter,
		/// throws inside GetProjectInfo and is left out of the tree. The final count therefore
		/// counts only matching files.
		/// </summary>
		private void UpdateString(object sender,EventArgs e)
		{
			// Image indexes 0, 1 and 2 mark the file, project and sub-project levels in
			// imageList2.
			TreeNode node=new TreeNode(strNode,0,0);
			try
			{
				GetProjectInfo(strNode,node);
			}
			catch(Exception)
			{
				return ;
			}
			// Reached only when GetProjectInfo returned normally, so every root node in the tree
			// passed all checked filters.
			this.treeView_ProjectList.Nodes.Add(node);
		}

		private void button_Path_Click(object sender, System.EventArgs e)
		{
			DirBrowser dlg=new DirBrowser();
			if(dlg.ShowDialog()==DialogResult.OK)
			{
                // label_Path is read-only, so this assignment is the only way the search path
                // changes.
                label_Path.Text = dlg.ReturnPath;
				// Find can be enabled only once a folder has been returned.
				if(label_Path.Text.Length>0)
				{
					this.button_Find.Enabled=CheckCanFind();
				}
			}
		}

		private void button_Stop_Click(object sender, System.EventArgs e)
		{
			// The buttons are reset before the abort, so Find is usable again even if the worker
			// never reaches its final Invoke.
			this.button_Stop.Enabled=false;
			this.button_Find.Enabled=true;
			EndThread();
		}

		private void treeView_ProjectList_DoubleClick(object sender, System.EventArgs e)
		{
			// Closes with the same OK result as button_Open, so the caller reads FileName either
			// way.
			this.DialogResult=DialogResult.OK;
			this.Close();
		}

		/// <summary>
		/// Fills node with a project-name child and sub-project grandchildren. It signals "skip
		/// this file" by throwing, which UpdateString relies on.
		/// </summary>
		private void GetProjectInfo(string filename,TreeNode node)
		{
			string strCon = "Provider=Microsoft.Jet.OLEDB.4.0;User ID=Admin;Data Source="+filename+";Mode=Share Deny None;Extended Properties=\"\";Jet OLEDB:System database=\"\";Jet OLEDB:Registry Path=\"\";Jet OLEDB:Database Password=YOUR_DATABASE_PASSWORD;Jet OLEDB:Engine Type=5;Jet OLEDB:Database Locking Mode=1;Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Global Bulk Transactions=1;Jet OLEDB:New Database Password=\"\";Jet OLEDB:Create System Database=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:SFP=False";
			OleDbConnection cnnOle=new OleDbConnection(strCon);
			// A file that is not a readable database makes Open throw, and the file is skipped.
			cnnOle.Open();
			OleDbDataReader myReaderOle=null;

			try
			{
				OleDbCommand cmd=null;
				// The project query is unfiltered, an exact match, or a loose LIKE match,
				// depending on checkBox_ProjName and checkBox_PNMatch.
				if(this.checkBox_ProjName.Checked==false)
				{
					cmd=new OleDbCommand("Select * From 工程项目信息表",cnnOle);
				}
				else
				{
					if(this.checkBox_PNMatch.Checked)
					{
						cmd=new OleDbCommand("Select * From 工程项目信息表 Where 建设项目名称 = ?",cnnOle);
						// OleDb binds parameters by position, so the "@name" label has no effect
						// on matching.
						cmd.Parameters.AddWithValue("@name",this.textBox_Item.Text);
					}
					else
					{
						cmd=new OleDbCommand("Select * From 工程项目信息表 Where 建设项目名称 Like ?",cnnOle);
						cmd.Parameters.AddWithValue("@name",this.MakeProjLikeString());
					}
				}
				myReaderOle=cmd.ExecuteReader();
				if(myReaderOle==null)
				{
					throw new Exception("文件损坏！");
				}
			
				myReaderOle.Read();
				// Only the first row is used. If the filter matched no row, reading the column
				// throws and the file is skipped.
				node.Nodes.Add(new TreeNode(myReaderOle["建设项目名称"].ToString(),1,1));
				// The reader is closed before the adapter runs a second query on the same open
				// connection.
				myReaderOle.Close();
				string strSql="";
				string strParam=null;
				// The sub-project query follows the same three-way choice as the project query,
				// using checkBox_SProj and checkBox_SPMatch.
				if(this.checkBox_SProj.Checked==false)
				{
					strSql="Select * From 单项工程基本信息表";
				}
				else
				{
					if(this.checkBox_SPMatch.Checked)
					{
						strSql="Select * From 单项工程基本信息表 Where 工程名称 = ?";
						strParam=this.textBox_Project.Text;
					}
					else
					{
						strSql="Select * From 单项工程基本信息表 Where 工程名称 Like ?";
						strParam=this.MakeSPLikeString();
					}	
				}
				OleDbDataAdapter adp=new OleDbDataAdapter(strSql,cnnOle);
				// A null strParam means the unfiltered query, which has no placeholder to fill.
				if(strParam!=null)
				{
					adp.SelectCommand.Parameters.AddWithValue("@name",strParam);
				}
				DataTable dt=new DataTable("TAB");
				// The connection is already open, so Fill uses it as it stands.
				adp.Fill(dt);
				// Throwing here makes UpdateString drop the file when the sub-project filter is on
				// and nothing matched.
				if(this.checkBox_SProj.Checked && dt.Rows.Count==0)
				{
					throw new Exception("找不到单项工程！");
				}
				// With the filter off, all sub-project rows are listed. With it on, only the
				// matching rows are listed.
				foreach(DataRow dr in dt.Rows)
				{
					// Nodes[0] is the project-name node added above, so sub-projects nest under
					// it.
					node.Nodes[0].Nodes.Add(new TreeNode(dr["工程名称"].ToString(),2,2));
				}
				adp.Dispose();
			}
			catch(Exception ex)
			{
				// Every failure reaches UpdateString, which catches any Exception.
				throw ex;
			}
			finally
			{
				if(myReaderOle!=null)
				{
					myReaderOle.Close();
				}
				// The finally block closes the reader and connection on both the success and the
				// skip paths.
				cnnOle.Close();
			}
		}

		/// <summary>
		/// Turns the item text into a loose LIKE pattern: its characters must appear in order, with
		/// anything between them. For example, "abc" gives "%a%b%c%", and empty text gives "%".
		/// </summary>
		private string MakeProjLikeString()
		{
			string str=this.textBox_Item.Text;
			string retStr="";
			foreach(char ch in str)
			{
				retStr=retStr+"%"+ch;
			}
			return retStr+"%";
		}

		/// <summary>
		/// Same loose pattern as MakeProjLikeString, built from the sub-project text.
		/// </summary>
		private string MakeSPLikeString()
		{
			string str=this.textBox_Project.Text;
			string retStr="";
			foreach(char ch in str)
			{
				retStr=retStr+"%"+ch;
			}
			return retStr+"%";
		}

		/// <summary>
		/// Each checkbox and text handler re-runs CheckCanFind, so the Find button tracks the
		/// current filter state.
		/// </summary>
		private void checkBox_ProjFile_CheckedChanged(object sender, System.EventArgs e)
		{
			this.textBox_File.Enabled=this.checkBox_ProjFile.Checked;
			this.button_Find.Enabled=CheckCanFind();
		}

		private void checkBox_ProjName_CheckedChanged(object sender, System.EventArgs e)
		{
			this.textBox_Item.Enabled=this.checkBox_ProjName.Checked;
			this.checkBox_PNMatch.Enabled=this.checkBox_ProjName.Checked;
			this.button_Find.Enabled=CheckCanFind();
		}

		private void checkBox_SProj_CheckedChanged(object sender, System.EventArgs e)
		{
			this.textBox_Project.Enabled=this.checkBox_SProj.Checked;
			this.checkBox_SPMatch.Enabled=this.checkBox_SProj.Checked;
			this.button_Find.Enabled=CheckCanFind();
		}

		private void textBox_File_TextChanged(object sender, System.EventArgs e)
		{
			this.button_Find.Enabled=CheckCanFind();
		}

		private void textBox_Item_TextChanged(object sender, System.EventArgs e)
		{
			this.button_Find.Enabled=CheckCanFind();
		}

		private void textBox_Project_TextChanged(object sender, System.EventArgs e)
		{
			this.button_Find.Enabled=CheckCanFind();
		}
		


		/// <summary>
		/// Every checked filter needs non-blank text, and whitespace alone counts as blank. A
		/// search path must also be set.
		/// </summary>
		private bool CheckCanFind()
		{
			if(this.checkBox_ProjFile.Checked==true && this.textBox_File.Text.Trim().Length==0)
			{
				return false;
			}
			if(this.checkBox_ProjName.Checked==true && this.textBox_Item.Text.Trim().Length==0)
			{
				return false;
			}
			if(this.checkBox_SProj.Checked==true && this.textBox_Project.Text.Trim().Length==0)
			{
				return false;
			}
			// Because label_Path is read-only, Find stays disabled until button_Path_Click has
			// stored a non-empty path.
			if(this.label_Path.Text.Trim().Length==0)
			{
				return false;
			}

			return true;
		}
	}
}
