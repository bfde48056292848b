/*
 * Lists files kept on the server through NetwareVersionInterface and downloads the chosen one to a
 * local path. The constructor uses bLib to choose between system ration libraries and the user's
 * project files, and sets the save dialog's extension and filter to match. On Load, FillListView
 * fetches the matching table and shows one row per file, keeping each DataRow in the item's Tag.
 * Selecting an item enables the download button. A double-click or the button asks for a target
 * path and calls the matching download method with the row's file ID.
 */
using System;
using System.Drawing;
using System.Data;
using System.ComponentModel;
using System.Windows.Forms;

namespace brareria.VelvaFen
{
	/// <summary>
	/// 网络功能.下载文档 / 下载定额库: the counterpart of UploadManager. It lists the user's project
	/// files kept on the server, or with bLib the system ration libraries, and downloads the one
	/// selected to a local file.
	/// </summary>
	public class DownloadManager : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ListView listView_List;
		private System.Windows.Forms.ColumnHeader columnHeader_File;
		private System.Windows.Forms.ColumnHeader columnHeader_Desc;
		private System.Windows.Forms.ColumnHeader columnHeader_Remark;
		private System.Windows.Forms.ColumnHeader columnHeader_UploadTime;
		private System.Windows.Forms.Button button_Download;
		private System.Windows.Forms.Button button_Close;
		private System.Windows.Forms.SaveFileDialog saveFileDialog_Sel;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;
		//系统数据库或业主自有数据库
		private bool m_bLib;
		/// <summary>
		/// Supplied by the caller and used for every server call; its Message holds the text shown
		/// when a call returns null or false.
		/// </summary>
		private NetwareVersionInterface m_netUtil;

		/// <summary>
		/// 需要设置m_netUtil变量
		/// </summary>
		public DownloadManager(bool bLib,NetwareVersionInterface netUtil)
		{
			m_netUtil = netUtil;
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();

			this.m_bLib = bLib;
			if (bLib)
			{
				this.Text = "系统定额库下载对话框";
				this.saveFileDialog_Sel.DefaultExt = "lib";
				this.saveFileDialog_Sel.Filter = "概预算定额库文件(*.lib)|*.lib";
				this.saveFileDialog_Sel.Title = "保存概预算定额库文件";
			}
			else
			{
				this.saveFileDialog_Sel.DefaultExt = GlobalVariant.m_strExtProj;
				this.saveFileDialog_Sel.Filter = "概预算工程文件(*." + GlobalVariant.m_strExtProj + ")|*." + GlobalVariant.m_strExtProj;
			}
			// Stays disabled until a row is selected; FillListView disables it again after each
			// refill, because clearing the list drops the selection.
			this.button_Download.Enabled = false;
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
			this.listView_List = new System.Windows.Forms.ListView();
			this.columnHeader_File = new System.Windows.Forms.ColumnHeader();
			this.columnHeader_Desc = new System.Windows.Forms.ColumnHeader();
			this.columnHeader_Remark = new System.Windows.Forms.ColumnHeader();
			this.columnHeader_UploadTime = new System.Windows.Forms.ColumnHeader();
			this.button_Download = new System.Windows.Forms.Button();
			this.button_Close = new System.Windows.Forms.Button();
			this.saveFileDialog_Sel = new System.Windows.Forms.SaveFileDialog();
			this.SuspendLayout();
			// 
			// listView_List
			// 
			this.listView_List.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.listView_List.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																							 this.columnHeader_File,
																							 this.columnHeader_Desc,
																							 this.columnHeader_Remark,
																							 this.columnHeader_UploadTime});
			this.listView_List.FullRowSelect = true;
			this.listView_List.GridLines = true;
			this.listView_List.HideSelection = false;
			this.listView_List.Location = new System.Drawing.Point(16, 8);
			this.listView_List.MultiSelect = false;
			this.listView_List.Name = "listView_List";
			this.listView_List.Size = new System.Drawing.Size(500, 292);
			this.listView_List.TabIndex = 0;
			this.listView_List.View = System.Windows.Forms.View.Details;
			this.listView_List.SelectedIndexChanged += new System.EventHandler(this.listView_List_SelectedIndexChanged);
			this.listView_List.DoubleClick += new System.EventHandler(this.button_Download_Click);
			// 
			// columnHeader_File
			// 
			this.columnHeader_File.Text = "文件名";
			this.columnHeader_File.Width = 80;
			// 
			// columnHeader_Desc
			// 
			this.columnHeader_Desc.Text = "文件别名";
			this.columnHeader_Desc.Width = 100;
			// 
			// columnHeader_Remark
			// 
			this.columnHeader_Remark.Text = "详细描述";
			this.columnHeader_Remark.Width = 180;
			// 
			// columnHeader_UploadTime
			// 
			this.columnHeader_UploadTime.Text = "上载时间";
			this.columnHeader_UploadTime.Width = 80;
			// 
			// button_Download
			// 
			this.button_Download.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button_Download.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.button_Download.Location = new System.Drawing.Point(348, 308);
			this.button_Download.Name = "button_Download";
			this.button_Download.TabIndex = 1;
			this.button_Download.Text = "下载(&D)";
			this.button_Download.Click += new System.EventHandler(this.button_Download_Click);
			// 
			// button_Close
			// 
			this.button_Close.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button_Close.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button_Close.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.button_Close.Location = new System.Drawing.Point(440, 308);
			this.button_Close.Name = "button_Close";
			this.button_Close.TabIndex = 2;
			this.button_Close.Text = "关闭(&C)";
			// 
			// saveFileDialog_Sel
			// 
			this.saveFileDialog_Sel.Title = "保存工程文档";
			// 
			// DownloadManager
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.CancelButton = this.button_Close;
			this.ClientSize = new System.Drawing.Size(524, 337);
			this.Controls.Add(this.button_Close);
			this.Controls.Add(this.button_Download);
			this.Controls.Add(this.listView_List);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(408, 148);
			this.Name = "DownloadManager";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "工程文件下载对话框";
			this.Load += new System.EventHandler(this.DownloadManager_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void DownloadManager_Load(object sender, System.EventArgs e)
		{
			// The dialog must be shown with an owner, because the owner's icon is read here.
			this.Icon = this.Owner.Icon;
			this.FillListView(this.m_bLib);
		}

		/// <summary>
		/// The files on the server: the system ration libraries, or the user's own project files.
		/// Each item keeps its DataRow in Tag.
		/// </summary>
		private void FillListView(bool bSys)
		{
			this.listView_List.Items.Clear();
			DataTable dt;
			string[] dataColStrList;
			if(bSys)
			{
				dt = this.m_netUtil.GetSystemRationFileTable();
				// Both modes fill the list the same way: the first column name gives the item text
				// and the other three become sub-items in header order.
				dataColStrList = new string[4]{"FileName","SysRationName","SysRationDesc","FilelastUploadDate"};
			}
			else
			{
				dt = this.m_netUtil.GetSelfGysFileTable();
				dataColStrList = new string[4]{"FileName","SelfItemName","SelfItemDesc","FilelastUploadDate"};
			}
			// A null table means the call failed; the list stays empty and the server's message is
			// shown.
			if(dt == null)
			{
				MessageBox.Show(this, m_netUtil.Message, GlobalVariant.TitleString, MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			foreach (DataRow dr in dt.Rows)
			{
				ListViewItem lvi = new ListViewItem(dr[dataColStrList[0]].ToString());
				lvi.Tag = dr;
				for(int i = 1; i < dataColStrList.Length; i++)
				{
					lvi.SubItems.Add(dr[dataColStrList[i]].ToString());
				}
				this.listView_List.Items.Add(lvi);
			}
			this.button_Download.Enabled = false;
		}

		private void listView_List_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			this.button_Download.Enabled = this.listView_List.SelectedItems.Count > 0;
		}

		private void button_Download_Click(object sender, System.EventArgs e)
		{
			// Needed because the double-click handler shares this method and can run with nothing
			// selected.
			if(this.listView_List.SelectedItems.Count == 0)
				return;
			DataRow dr = this.listView_List.SelectedItems[0].Tag as DataRow;
			// The server's file name is offered as the default local name.
			this.saveFileDialog_Sel.FileName = dr["FileName"].ToString();
			if(DialogResult.OK != this.saveFileDialog_Sel.ShowDialog(this))
				return;

			bool bOK;
			this.Cursor = Cursors.WaitCursor;
			try
			{
				if(this.m_bLib)
				{
					// The ID column differs by mode (SysRationFileID or SelfFileID) and is parsed
					// as uint, so an empty or negative cell throws here.
					bOK = m_netUtil.DownloadSysRationFile(uint.Parse(dr["SysRationFileID"].ToString()), this.saveFileDialog_Sel.FileName);
				}
				else
				{
					bOK = m_netUtil.DownloadSelfGysFile(uint.Parse(dr["SelfFileID"].ToString()), this.saveFileDialog_Sel.FileName);
				}
			}
			finally
			{
				// The finally block restores the cursor even when the parse or the download
				// throws.
				this.Cursor = Cursors.Default;
			}
			if(bOK)
			{
				MessageBox.Show(this, "下载完成！", GlobalVariant.TitleString);
			}
			else
			{
				MessageBox.Show(this, m_netUtil.Message, GlobalVariant.TitleString, MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}
	}
}
