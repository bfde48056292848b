/*
 * Shows a two-level tree of downloadable projects and their single projects, read through
 * NetwareVersionInterface, and downloads the selected node. On Load each project row becomes a
 * root node tagged with its ProjID as uint. A second server call per project adds child nodes
 * tagged with each ItemID. Download branches on depth: a root node asks for a folder and downloads
 * the whole project group into it, and a child node asks for a file name and downloads that one
 * single project.
 */
using System;
using System.Drawing;
using System.Data;
using System.ComponentModel;
using System.Windows.Forms;

namespace brareria.VelvaFen
{
	/// <summary>
	/// 网络功能.下载工程: the counterpart of UploadProject. It shows the projects on the server the
	/// user may download, each with its single projects, and downloads the selected single project
	/// to a project file, or a whole project into a folder.
	/// </summary>
	public class DownloadProject : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TreeView treeView_Item;
		private System.Windows.Forms.Label label_Prompt;
		private System.Windows.Forms.Button button_Download;
		private System.Windows.Forms.Button button_Close;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		//网络版信息
		NetwareVersionInterface m_netUtil = null;

		public DownloadProject(NetwareVersionInterface netUtil)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			saveFileDialog1.DefaultExt = brareria.GlobalVariant.m_strExtProj;
			saveFileDialog1.Filter = "概预算工程文件(*." + brareria.GlobalVariant.m_strExtProj + ")" + "|*." + brareria.GlobalVariant.m_strExtProj;
			button_Download.Enabled = false;
			m_netUtil = netUtil;
		}

		/// <summary>
		/// Clean up any resources being used.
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.treeView_Item = new System.Windows.Forms.TreeView();
			this.label_Prompt = new System.Windows.Forms.Label();
			this.button_Download = new System.Windows.Forms.Button();
			this.button_Close = new System.Windows.Forms.Button();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
			this.SuspendLayout();
			// 
			// treeView_Item
			// 
			this.treeView_Item.FullRowSelect = true;
			this.treeView_Item.HideSelection = false;
			this.treeView_Item.Location = new System.Drawing.Point(8, 8);
			this.treeView_Item.Name = "treeView_Item";
			this.treeView_Item.Size = new System.Drawing.Size(444, 256);
			this.treeView_Item.TabIndex = 0;
			this.treeView_Item.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView_Item_AfterSelect);
			// 
			// label_Prompt
			// 
			this.label_Prompt.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label_Prompt.Location = new System.Drawing.Point(8, 272);
			this.label_Prompt.Name = "label_Prompt";
			this.label_Prompt.Size = new System.Drawing.Size(268, 20);
			this.label_Prompt.TabIndex = 1;
			this.label_Prompt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// button_Download
			// 
			this.button_Download.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.button_Download.Location = new System.Drawing.Point(284, 272);
			this.button_Download.Name = "button_Download";
			this.button_Download.TabIndex = 2;
			this.button_Download.Text = "下载(&D)";
			this.button_Download.Click += new System.EventHandler(this.button_Download_Click);
			// 
			// button_Close
			// 
			this.button_Close.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button_Close.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.button_Close.Location = new System.Drawing.Point(380, 272);
			this.button_Close.Name = "button_Close";
			this.button_Close.TabIndex = 3;
			this.button_Close.Text = "关闭(&C)";
			// 
			// saveFileDialog1
			// 
			this.saveFileDialog1.Title = "保存概预算工程文件";
			// 
			// folderBrowserDialog1
			// 
			this.folderBrowserDialog1.Description = "选择工程文件的保存位置";
			// 
			// DownloadProject
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.CancelButton = this.button_Close;
			this.ClientSize = new System.Drawing.Size(460, 297);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.button_Close,
																		  this.button_Download,
																		  this.label_Prompt,
																		  this.treeView_Item});
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DownloadProject";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "下载工程对话框";
			this.Load += new System.EventHandler(this.DownloadProject_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void DownloadProject_Load(object sender, System.EventArgs e)
		{
			// The dialog must be shown with an owner, because the owner's icon is read here.
			this.Icon = this.Owner.Icon;
			DataTable table = m_netUtil.GetCanDownloadItemsTable();
			// On failure the message goes to the prompt label rather than a message box, and the
			// tree stays empty.
			if(table == null)
			{
				label_Prompt.Text = m_netUtil.Message;
				return;
			}

			// Project nodes are at the first level and single-project nodes below them; the Tag
			// holds the project ID or the single project ID.
			foreach(DataRow tr in table.Rows)
			{
				uint GYSID = uint.Parse(tr["ProjID"].ToString() );
				TreeNode node = new TreeNode();
				node.Text = tr["ProjName"].ToString();
				node.Tag = GYSID;
				treeView_Item.Nodes.Add(node);
				// One extra server request per project. A null result leaves that project without
				// children, though it can still be downloaded as a whole.
				DataTable tableitem = m_netUtil.GetCanDownloadProjsTable(GYSID);
				if(tableitem == null)
					continue;

				foreach(DataRow tritem in tableitem.Rows)
				{
					uint id = uint.Parse(tritem["ItemID"].ToString() );
					TreeNode nodeitem = new TreeNode();
					// Name and number are joined with " __ ", so name A and number 3 give "A __
					// 3".
					nodeitem.Text = tritem["ItemName"].ToString() + " __ "
						+ tritem["ItemNumber"].ToString();
					nodeitem.Tag = id;
					node.Nodes.Add(nodeitem);
				}
			}
		}

		private void treeView_Item_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			// Any earlier prompt text is cleared when a new node is selected.
			button_Download.Enabled = e.Node != null;
			label_Prompt.Text = "";
		}

		private void button_Download_Click(object sender, System.EventArgs e)
		{
			TreeNode node = treeView_Item.SelectedNode;
			if(node == null)
				return;

			bool bOK;
			// Root nodes have no Parent. Both branches unbox Tag as uint, which matches what Load
			// stores at both levels.
			if(node.Parent == null)
			{
				// 下载整个工程文件组
				if(folderBrowserDialog1.ShowDialog(this) != DialogResult.OK)
					return;
				this.Cursor = Cursors.WaitCursor;
				try
				{
					bOK = m_netUtil.DownLoadProjGysFile((uint)node.Tag, folderBrowserDialog1.SelectedPath);
				}
				finally
				{
					this.Cursor = Cursors.Default;
				}
			}
			else
			{
				if(saveFileDialog1.ShowDialog(this) != DialogResult.OK)
					return;
				this.Cursor = Cursors.WaitCursor;
				try
				{
					bOK = m_netUtil.DownLoadGysFile((uint)node.Tag, saveFileDialog1.FileName);
				}
				finally
				{
					this.Cursor = Cursors.Default;
				}
			}
			// Both branches report failure the same way, with the interface's Message in an error
			// box.
			if(!bOK)
			{
				MessageBox.Show(this,m_netUtil.Message,brareria.GlobalVariant.TitleString,MessageBoxButtons.OK,MessageBoxIcon.Error);
				return ;
			}
			MessageBox.Show(this,"下载完成！",brareria.GlobalVariant.TitleString);
		}
	}
}
