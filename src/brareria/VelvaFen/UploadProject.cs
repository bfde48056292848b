/*
 * Shows a dialog for uploading project data: the user picks a project file, checks projects listed
 * from it, and uploads the checked ones through the network interface given to the constructor. On
 * load, a tree is filled with uploadable items and their child projects, read from two tables that
 * m_netUtil returns. Accepting a file opens it as a Jet database over OleDb and refills the
 * check-box list with the projects it holds. The m_bIniStep flag gates the ItemCheck handler,
 * which refuses projects with an empty number and keeps the Upload button's state in line with the
 * check boxes. Upload gathers the name and number of each checked row and passes them, with the
 * file path, to UploadGysFile.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Data;
using System.Data.OleDb;
using System.Resources;
using DevExpress.Data;

namespace brareria.VelvaFen
{
	public class UploadProject : System.Windows.Forms.Form
	{
		private HeaderGroupBox groupBox_Head;
		private HeaderGroupBox groupBox1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button button_File;
		private System.Windows.Forms.Button button_Upload;
		private System.Windows.Forms.Button button_Close;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private GARLETORListView listView_SP;
		private System.Windows.Forms.TreeView treeView_Item;
		private System.Windows.Forms.Label label_Prompt;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		//外部接口
		//网络版信息
		NetwareVersionInterface m_netUtil = null;

		/// <summary>
		/// Stays false until a file has loaded, so check changes before then are ignored by
		/// listView_SP_ItemCheck.
		/// </summary>
		private bool m_bIniStep = false;
		//-------------------------------------------------------------------------
		public UploadProject(NetwareVersionInterface netUtil)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// These values replace the designer's extension and filter with the extension from
			// GlobalVariant.
			openFileDialog1.DefaultExt = "\"" + brareria.GlobalVariant.m_strExtProj + "\"";
			// The filter has a single pattern, "*." plus the project extension, so the dialog
			// lists only files with that extension.
			openFileDialog1.Filter = "概预算工程文件(*." + brareria.GlobalVariant.m_strExtProj + ")" + "|*." + brareria.GlobalVariant.m_strExtProj;
			label1.Text = "";
			// Upload stays disabled until a file has loaded and at least one of its items is
			// checked.
			button_Upload.Enabled = false;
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(UploadProject));
            this.groupBox_Head = new HeaderGroupBox();
            this.treeView_Item = new System.Windows.Forms.TreeView();
            this.groupBox1 = new HeaderGroupBox();
            this.listView_SP = new GARLETORListView();
            this.button_File = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.button_Upload = new System.Windows.Forms.Button();
            this.button_Close = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.label_Prompt = new System.Windows.Forms.Label();
            this.groupBox_Head.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox_Head
            // 
            this.groupBox_Head.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.treeView_Item});
            this.groupBox_Head.Location = new System.Drawing.Point(8, 36);
            this.groupBox_Head.Name = "groupBox_Head";
            this.groupBox_Head.Padding = 0;
            this.groupBox_Head.Size = new System.Drawing.Size(200, 236);
            this.groupBox_Head.TabIndex = 0;
            this.groupBox_Head.TabStop = false;
            this.groupBox_Head.Text = "网络项目信息列表";
            // 
            // treeView_Item
            // 
            this.treeView_Item.FullRowSelect = true;
            this.treeView_Item.ImageIndex = -1;
            this.treeView_Item.Location = new System.Drawing.Point(4, 20);
            this.treeView_Item.Name = "treeView_Item";
            this.treeView_Item.SelectedImageIndex = -1;
            this.treeView_Item.Size = new System.Drawing.Size(196, 212);
            this.treeView_Item.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.listView_SP});
            this.groupBox1.Location = new System.Drawing.Point(212, 36);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = 0;
            this.groupBox1.Size = new System.Drawing.Size(244, 232);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "当前文件中的项目信息";
            // 
            // listView_SP
            // 
            this.listView_SP.CheckBoxes = true;
            this.listView_SP.FullRowSelect = true;
            this.listView_SP.GridLines = true;
            this.listView_SP.HideSelection = false;
            this.listView_SP.Location = new System.Drawing.Point(4, 20);
            this.listView_SP.MultiSelect = false;
            this.listView_SP.Name = "listView_SP";
            this.listView_SP.Size = new System.Drawing.Size(236, 212);
            this.listView_SP.TabIndex = 2;
            this.listView_SP.View = System.Windows.Forms.View.Details;
            this.listView_SP.DoubleClick += new System.EventHandler(this.listView_SP_DoubleClick);
            this.listView_SP.Click += new System.EventHandler(this.listView_SP_Click);
            this.listView_SP.SelectedIndexChanged += new System.EventHandler(this.listView_SP_SelectedIndexChanged);
            this.listView_SP.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.listView_SP_ItemCheck);
            // 
            // button_File
            // 
            this.button_File.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button_File.Location = new System.Drawing.Point(8, 4);
            this.button_File.Name = "button_File";
            this.button_File.TabIndex = 2;
            this.button_File.Text = "文件(&F)...";
            this.button_File.Click += new System.EventHandler(this.button_File_Click);
            // 
            // label1
            // 
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label1.Location = new System.Drawing.Point(88, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(364, 20);
            this.label1.TabIndex = 3;
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // button_Upload
            // 
            this.button_Upload.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button_Upload.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button_Upload.Location = new System.Drawing.Point(284, 272);
            this.button_Upload.Name = "button_Upload";
            this.button_Upload.TabIndex = 4;
            this.button_Upload.Text = "上载(&U)";
            this.button_Upload.Click += new System.EventHandler(this.button_Upload_Click);
            // 
            // button_Close
            // 
            this.button_Close.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button_Close.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Close.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button_Close.Location = new System.Drawing.Point(380, 272);
            this.button_Close.Name = "button_Close";
            this.button_Close.TabIndex = 5;
            this.button_Close.Text = "关闭(&C)";
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.DefaultExt = "\"bud\"";
            this.openFileDialog1.Filter = "概预算工程文件(*.*)|*.*";
            this.openFileDialog1.Title = "选择概预算工程文件";
            this.openFileDialog1.FileOk += new System.ComponentModel.CancelEventHandler(this.openFileDialog1_FileOk);
            // 
            // label_Prompt
            // 
            this.label_Prompt.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label_Prompt.Location = new System.Drawing.Point(8, 272);
            this.label_Prompt.Name = "label_Prompt";
            this.label_Prompt.Size = new System.Drawing.Size(268, 20);
            this.label_Prompt.TabIndex = 6;
            this.label_Prompt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // UploadProject
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.CancelButton = this.button_Close;
            this.ClientSize = new System.Drawing.Size(460, 297);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.label_Prompt,
            this.button_Close,
            this.button_Upload,
            this.label1,
            this.button_File,
            this.groupBox1,
            this.groupBox_Head});
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UploadProject";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "上载工程对话框";
            this.Load += new System.EventHandler(this.UploadProject_Load);
            this.groupBox_Head.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
		#endregion

		private void openFileDialog1_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
		{
			label1.Text = openFileDialog1.FileName;
			try
			{
				// Loading runs here, once the user accepts a file, and not in button_File_Click,
				// which ignores the dialog result.
				UpdateRightListView(label1.Text);
			}
			catch(Exception m)
			{
				MessageBox.Show(this,m.Message,brareria.GlobalVariant.TitleString,MessageBoxButtons.OK,MessageBoxIcon.Error);
				button_Upload.Enabled = false;
				listView_SP.Items.Clear();
				label_Prompt.Text = m.Message;
				// The path is cleared so that a later upload cannot use a file that failed to
				// load.
				label1.Text = "";
				return;
			}

			// The list was refilled, so the Upload button state is worked out again from the check
			// boxes.
			CheckButtonUpload();
		}

		private void button_File_Click(object sender, System.EventArgs e)
		{
			// The result is not checked, because all the work for an accepted file happens in
			// openFileDialog1_FileOk.
			openFileDialog1.ShowDialog(this);
		}
	
		/// <summary>
		/// Upload is enabled only while at least one item is checked.
		/// </summary>
		void CheckButtonUpload()
		{
			foreach(ListViewItem Item in listView_SP.Items)
			{
				if(Item.Checked)
				{
					button_Upload.Enabled = true;
					return;
				}
			}
			button_Upload.Enabled = false;
		}
		/// <summary>
		/// Works like the parameterless overload but treats the item at index as unchecked; for
		/// example, with items 0 and 2 checked and index 2, item 0 keeps Upload enabled, while with
		/// only item 2 checked, Upload is disabled.
		/// </summary>
		void CheckButtonUpload(int index)
		{
			int i=0;
			foreach(ListViewItem Item in listView_SP.Items)
			{
				if( index == i)
				{
					i++;
					continue ;
				}
				if(Item.Checked)
				{
					button_Upload.Enabled = true;
					return;
				}
				i++;
			}
			button_Upload.Enabled = false;
		}
		private void UploadProject_Load(object sender, System.EventArgs e)
		{
			// The dialog must be shown with an owner, because its icon is read from Owner.
			this.Icon = this.Owner.Icon;
			// Each row supplies ProjID and ProjName for a top-level node, and that ID is then used
			// to fetch the node's children.
			DataTable table = m_netUtil.GetCanUploadItemsTable();
			
			listView_SP.Setup(new string[]{"工程名称",  "工程编号"},
							  new string[]{"工程名称",  "工程编号"},
							  new int[]{80,  80},	"");
			listView_SP.SetType(new ListViewCompareType[]{ListViewCompareType.Caption_SortString,
															 ListViewCompareType.Caption_SortString});

			foreach(DataRow tr in table.Rows)
			{
				// The IDs must parse as unsigned integers. A negative or non-numeric value throws.
				uint GYSID = uint.Parse(tr["ProjID"].ToString() );
				TreeNode node = new TreeNode();
				node.Text = tr["ProjName"].ToString();
				node.Tag = GYSID;
				treeView_Item.Nodes.Add(node);
				DataTable tableitem = m_netUtil.GetCanUploadProjsTable(GYSID);

				foreach(DataRow tritem in tableitem.Rows)
				{
					uint id = uint.Parse(tritem["ItemID"].ToString() );
					TreeNode nodeitem = new TreeNode();
					// The child text joins the name and number with " __ ", so name A and number 7
					// gives "A __ 7".
					nodeitem.Text = tritem["ItemName"].ToString() + " __ "
									+ tritem["ItemNumber"].ToString();
					nodeitem.Tag = id;
					node.Nodes.Add(nodeitem);
				}
			}
			
		}

		/// <summary>
		/// 更新右边的列表控件
		/// </summary>
		/// <param name="filename">文件名称</param>		
		private void UpdateRightListView(string filename)
		{			
			// The chosen file becomes the Data Source, so it is opened as an Access-format
			// database through the Jet provider.
			string strProvider="Provider=Microsoft.Jet.OLEDB.4.0;User ID=Admin;Data Source="+filename
				+ ";Mode=Share Deny None;Extended Properties=\"\";Jet OLEDB:System database=\"\";Jet OLEDB:Registry Path=\"\";Jet OLEDB:Database Password="
				+"DB_PASSWORD_PLACEHOLDER"
				+";Jet OLEDB:Engine Type=5;Jet OLEDB:Database Locking Mode=1;Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Global Bulk Transactions=1;Jet OLEDB:New Database Password=\"\";Jet OLEDB:Create System Database=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:SFP=False";
				
			OleDbConnection oleDBConn=null;
			try
			{
				oleDBConn = new OleDbConnection(strProvider);
				oleDBConn.Open();
			}
			catch(Exception )
			{				
				if(oleDBConn != null)
					oleDBConn.Dispose();
				// Any failure to open is reported as a wrong file format. The FileOk handler shows
				// the message and clears the path.
				throw new Exception("文件格式不正确！");
			}
			try
			{
				// 读取单项工程表中的基本信息
				DataTable table = Utility.Get单项工程_基本信息(oleDBConn,false);
				// Clearing this flag makes the ItemCheck handler ignore check changes while the
				// list is refilled, so loading does not run project-number checks or change the
				// prompt.
				m_bIniStep = false;
				listView_SP.ReFillData(table);
				m_bIniStep = true;
			}
			catch(Exception )
			{
				// Any read or fill error is replaced by one generic message. If ReFillData throws,
				// m_bIniStep is never set back to true, so check changes are ignored until a later
				// load succeeds.
				throw new Exception("未知错误！");
			}
			finally
			{
				// The connection is disposed here both after a successful read and after a failed
				// one.
				oleDBConn.Dispose();
			}
		}
		private bool CheckProjectNumber(string text)
		{
			// Only an empty number is refused, and the reason is left in label_Prompt for the user
			// to see.
			if(text.Length == 0)
			{
				label_Prompt.Text = "工程编号为空，不能上载！";					
				return false;
			}

			return true;
		}

		private void listView_SP_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
		{
			if(!m_bIniStep )
				return;
			if(e.NewValue == CheckState.Checked )
			{
				// Column 1 is the project number, the second column set up in the Load handler.
				if(!CheckProjectNumber(listView_SP.Items[e.Index].SubItems[1].Text) )
				{
					// Setting NewValue here cancels the check, so a project with no number never
					// stays checked.
					e.NewValue = CheckState.Unchecked;
				}
				else
				{
					// One newly checked item is enough to enable Upload, so the other items are
					// not scanned.
					button_Upload.Enabled = true;	
					label_Prompt.Text = "";
				}				
				return;
			}
			// ItemCheck fires before the item's Checked value changes, so the item being unchecked
			// still reads as checked. Its index is skipped so that it does not keep Upload
			// enabled.
			CheckButtonUpload(e.Index);	
			label_Prompt.Text = "";
		}

		private void listView_SP_DoubleClick(object sender, System.EventArgs e)
		{
		}
		private void listView_SP_Click(object sender, System.EventArgs e)
		{
		}
		/// <summary>
		/// Clearing the selection on every change keeps rows unselected, so the check boxes are the
		/// only way items are marked.
		/// </summary>
		private void listView_SP_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			//禁止选中
			listView_SP.SelectedItems.Clear();
		}

		private void button_Upload_Click(object sender, System.EventArgs e)
		{
			// Holds one CProjItemInfo for each checked row, in list order.
			ArrayList al = new ArrayList() ;

			//遍历整个
			foreach(ListViewItem item in listView_SP.Items)
			{
				if(item.Checked)
				{
					NorvaNia.CProjItemInfo si = new NorvaNia.CProjItemInfo();
					si.m_strItemName = item.SubItems[0].Text ;
					si.m_strItemNumber = item.SubItems[1].Text;
					al.Add(si) ;
				}
			}
			// label1 holds the path of the file that was last loaded.
			if(!m_netUtil.UploadGysFile(label1.Text ,al ) )
			{
				// On failure, the message shown is the one m_netUtil reports through its Message
				// property.
				MessageBox.Show(this,m_netUtil.Message,brareria.GlobalVariant.TitleString,MessageBoxButtons.OK,MessageBoxIcon.Error);
				return ;
			}
			MessageBox.Show(this,"上载完成！",brareria.GlobalVariant.TitleString);
		}
	}
}
