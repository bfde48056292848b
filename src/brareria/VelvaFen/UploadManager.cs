/*
 * A dialog for choosing a local file, giving it an alias and a description, uploading it through a
 * NetwareVersionInterface, and listing or deleting files uploaded before. The constructor's bool
 * selects the mode. When true, the dialog is retitled and filtered to .lib files, the list stays
 * empty, and clicking Upload does nothing. When false, the list is reloaded from
 * GetSelfGysFileTable on Load and after each upload or delete. The path shown in label_Position is
 * shared state: selecting a file writes it, ValidFile enables Upload from it, and the upload reads
 * it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;


namespace brareria.VelvaFen
{
	public class UploadManager : System.Windows.Forms.Form
	{
		private System.ComponentModel.Container components = null;

		private System.Windows.Forms.Button button_SelFile;
		private System.Windows.Forms.Label label_Position;
		private System.Windows.Forms.Button button_Upload;
		private System.Windows.Forms.Button button_Close;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textBox_Alias;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox textBox_Desc;
		private System.Windows.Forms.OpenFileDialog openFileDialog_Sel;
		//系统数据库或业主自有数据库
		private bool m_bLib;
		private System.Windows.Forms.ListView listView_List;
		private System.Windows.Forms.ColumnHeader columnHeader_File;
		private System.Windows.Forms.ColumnHeader columnHeader_Desc;
		private System.Windows.Forms.ColumnHeader columnHeader_Remark;
		private System.Windows.Forms.ColumnHeader columnHeader_UploadTime;
		/// <summary>
		/// Carries every network call here; after a failed call, its Message text is what the
		/// dialog shows.
		/// </summary>
		private NetwareVersionInterface m_netUtil;   	
		private System.Windows.Forms.Button button_Delete;
		/// <summary>
		/// Sorts the list when a column header is clicked, using the per-column compare types set
		/// in the constructor.
		/// </summary>
		private ListViewSorter sorter;
		/// <summary>
		/// 需要设置m_netUtil变量
		/// </summary>
		/// <param name="bLib"></param>
		public UploadManager(bool bLib,NetwareVersionInterface netUtil)
		{
			m_netUtil = netUtil;
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();

            this.m_bLib = bLib;
            // Library mode only changes the dialog and file-picker text; the form's default title
            // and picker title are the project-file ones.
            if (bLib)
            {
                this.Text = "系统定额库上载对话框";
                this.openFileDialog_Sel.DefaultExt=GlobalVariant.m_strExtProj;
				this.openFileDialog_Sel.Filter="概预算定额库文件(*.lib)|*.lib";
				this.openFileDialog_Sel.Title="选择概预算定额库文件";
            }
			// Starting with no path keeps Upload disabled until a file is chosen.
			label_Position.Text="";
			sorter = new ListViewSorter();
			// One compare type per column, in the order the columns are bound; the fourth, upload
			// time, sorts as a date.
			sorter.SetColumns(new ListViewCompareType[]{ListViewCompareType.String,ListViewCompareType.String,ListViewCompareType.String,ListViewCompareType.DateTime});
			this.listView_List.ColumnClick+=new ColumnClickEventHandler(sorter.OnListViewColumnClick); 
			ValidFile();
			// Stays disabled until a row is selected; CheckButton_Change turns it back on.
			this.button_Delete.Enabled=false;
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(UploadManager));
			this.button_SelFile = new System.Windows.Forms.Button();
			this.label_Position = new System.Windows.Forms.Label();
			this.button_Upload = new System.Windows.Forms.Button();
			this.button_Close = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.textBox_Alias = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.textBox_Desc = new System.Windows.Forms.TextBox();
			this.openFileDialog_Sel = new System.Windows.Forms.OpenFileDialog();
			this.listView_List = new System.Windows.Forms.ListView();
			this.columnHeader_File = new System.Windows.Forms.ColumnHeader();
			this.columnHeader_Desc = new System.Windows.Forms.ColumnHeader();
			this.columnHeader_Remark = new System.Windows.Forms.ColumnHeader();
			this.columnHeader_UploadTime = new System.Windows.Forms.ColumnHeader();
			this.button_Delete = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// button_SelFile
			// 
			this.button_SelFile.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.button_SelFile.Location = new System.Drawing.Point(16, 8);
			this.button_SelFile.Name = "button_SelFile";
			this.button_SelFile.Size = new System.Drawing.Size(88, 23);
			this.button_SelFile.TabIndex = 0;
			this.button_SelFile.Text = "文件来源(&S)";
			this.button_SelFile.Click += new System.EventHandler(this.button_SelFile_Click);
			// 
			// label_Position
			// 
			this.label_Position.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.label_Position.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label_Position.Location = new System.Drawing.Point(112, 8);
			this.label_Position.Name = "label_Position";
			this.label_Position.Size = new System.Drawing.Size(404, 23);
			this.label_Position.TabIndex = 1;
			this.label_Position.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// button_Upload
			// 
			this.button_Upload.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button_Upload.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.button_Upload.Location = new System.Drawing.Point(348, 312);
			this.button_Upload.Name = "button_Upload";
			this.button_Upload.TabIndex = 3;
			this.button_Upload.Text = "上载(&U)";
			this.button_Upload.Click += new System.EventHandler(this.button1_Click);
			// 
			// button_Close
			// 
			this.button_Close.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button_Close.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button_Close.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.button_Close.Location = new System.Drawing.Point(440, 312);
			this.button_Close.Name = "button_Close";
			this.button_Close.TabIndex = 4;
			this.button_Close.Text = "关闭(&C)";
			// 
			// label1
			// 
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label1.Location = new System.Drawing.Point(8, 236);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(72, 20);
			this.label1.TabIndex = 5;
			this.label1.Text = "文件别名:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// textBox_Alias
			// 
			this.textBox_Alias.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.textBox_Alias.Location = new System.Drawing.Point(88, 232);
			this.textBox_Alias.Name = "textBox_Alias";
			this.textBox_Alias.Size = new System.Drawing.Size(428, 21);
			this.textBox_Alias.TabIndex = 6;
			this.textBox_Alias.Text = "";
			// 
			// label2
			// 
			this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label2.Location = new System.Drawing.Point(0, 264);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(80, 20);
			this.label2.TabIndex = 7;
			this.label2.Text = "详细描述:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// textBox_Desc
			// 
			this.textBox_Desc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.textBox_Desc.Location = new System.Drawing.Point(88, 260);
			this.textBox_Desc.Multiline = true;
			this.textBox_Desc.Name = "textBox_Desc";
			this.textBox_Desc.Size = new System.Drawing.Size(428, 48);
			this.textBox_Desc.TabIndex = 8;
			this.textBox_Desc.Text = "";
			// 
			// openFileDialog_Sel
			// 
			this.openFileDialog_Sel.Title = "选择工程文档";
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
			this.listView_List.Location = new System.Drawing.Point(16, 36);
			this.listView_List.Name = "listView_List";
			this.listView_List.Size = new System.Drawing.Size(500, 192);
			this.listView_List.TabIndex = 9;
			this.listView_List.View = System.Windows.Forms.View.Details;
			this.listView_List.SelectedIndexChanged += new System.EventHandler(this.listView_List_SelectedIndexChanged);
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
			// button_Delete
			// 
			this.button_Delete.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.button_Delete.Location = new System.Drawing.Point(256, 312);
			this.button_Delete.Name = "button_Delete";
			this.button_Delete.TabIndex = 11;
			this.button_Delete.Text = "删除(&D)";
			this.button_Delete.Click += new System.EventHandler(this.button_Delete_Click);
			// 
			// UploadManager
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(524, 337);
			this.Controls.Add(this.button_Delete);
			this.Controls.Add(this.listView_List);
			this.Controls.Add(this.textBox_Desc);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.textBox_Alias);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.button_Close);
			this.Controls.Add(this.button_Upload);
			this.Controls.Add(this.label_Position);
			this.Controls.Add(this.button_SelFile);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(408, 148);
			this.Name = "UploadManager";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "工程文件上载对话框";
			this.Load += new System.EventHandler(this.UploadManager_Load);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Only project files are uploaded; in library mode this handler does nothing. A blank
		/// alias is replaced by a fixed default name.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
            if(!this.m_bLib)
            {
				CIndiGysData filedata=new CIndiGysData();
				filedata.m_strGysDesc=this.textBox_Desc.Text;
				string sFileAlias = this.textBox_Alias.Text.Trim();
				if(sFileAlias.Length==0)
				{
					// For example, an alias of "   " trims to length 0 and is stored under this
					// default name.
					sFileAlias="文件别名";
				}
				filedata.m_strGysName=sFileAlias;
				this.Cursor=Cursors.WaitCursor;
				try
				{
					UInt32 fileid;
					// A false result shows the interface's Message; the returned fileid is not
					// used afterwards.
					if(false==m_netUtil.AddSelfFile(this.label_Position.Text,filedata,out fileid))
					{
						MessageBox.Show(m_netUtil.Message);
					}
				}
				catch (Exception ee)
				{
					MessageBox.Show(ee.Message);
				}
				finally
				{
					this.Cursor=Cursors.Default;
					// Runs in finally so the table is reloaded even when the upload fails or
					// throws.
					this.FillListView(this.m_bLib);
				}
			}	

		}

		/// <summary>
		/// Called at construction and after every file-dialog close, so the Upload button follows
		/// the current path.
		/// </summary>
		private void ValidFile()
		{
			// Upload is enabled only when the chosen path exists on disk; library files also have
			// to pass CheckValidLibFile.
			if(this.label_Position.Text.Length==0 || false==System.IO.File.Exists(this.label_Position.Text))
			{
				this.button_Upload.Enabled=false;
			}
			else
			{
			
				if(true==this.m_bLib)
				{
					//库文件
					this.button_Upload.Enabled=this.CheckValidLibFile();
				}
				else
				{
					//工程文件
					this.button_Upload.Enabled=true;
				}
			}
		}
		private bool CheckValidLibFile()
		{		
			return true;
		}

		private void button_SelFile_Click(object sender, System.EventArgs e)
		{
			// Passing this makes the form the owner of the picker; on cancel, the earlier path is
			// kept.
			if(DialogResult.OK==this.openFileDialog_Sel.ShowDialog(this))
			{
				this.label_Position.Text=this.openFileDialog_Sel.FileName;
			}
			// Rechecked even on cancel, because the earlier file may have been removed since it
			// was chosen.
			this.ValidFile();
		}
		/// <summary>
		/// 删除和上载按钮状态更换
		/// </summary>
		private void CheckButton_Change()
		{
			// Any selection enables Delete, and the delete handler acts on every selected row, not
			// only the focused one.
			if(this.listView_List.Items.Count>0 && this.listView_List.SelectedItems.Count>0)
			{
				this.button_Delete.Enabled=true;
			}
			else
			{
				this.button_Delete.Enabled=false;
			}
		}
		private void listView_List_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			this.CheckButton_Change();
		}
			
		
		/// <summary>
		/// Each row becomes one item: column dataColStrList[0] is the item text and the remaining
		/// columns become subitems in order. For example, FileLastUploadDate lands in the fourth
		/// column, which the sorter compares as a DateTime. colindex is not read.
		/// </summary>
		private void BindDataToListView(DataTable dt,int colindex,string[]dataColStrList)
		{
			// Rows are added only when the table is empty, so callers must clear it first or
			// nothing is shown.
			bool IsNotInit=(this.listView_List.Items.Count==0);
			if(IsNotInit)
			{
				ListViewItem lvi;
				foreach (DataRow dr in dt.Rows)
				{
					lvi=new ListViewItem(dr[dataColStrList[0]].ToString());
					// The DataRow is kept on the item so deletion can read its SelfFileID.
					lvi.Tag=dr;
					for(int i=1;i<dataColStrList.Length;i++)
					{
						lvi.SubItems.Add(dr[dataColStrList[i]].ToString());
					}
					this.listView_List.Items.Add(lvi);
				}
			}
		}

		/// <summary>
		/// The clear comes first, so in library mode any earlier rows are removed before returning.
		/// </summary>
		private void FillListView(bool bSys)
		{
			this.listView_List.Items.Clear();
			
			if(bSys)
			{
				//在系统定额库文件上载对话框中禁用
				return;
			}
			// In library mode the table is cleared and left empty.
			this.listView_List.Items.Clear();
			
			//对自由数据显示
			BindDataToListView(this.m_netUtil.GetSelfGysFileTable(),0,new string[4]{"FileName","SelfItemName","SelfItemDesc","FileLastUploadDate"});		
		}

		private void button_Delete_Click(object sender, System.EventArgs e)
		{
			// Any answer other than Yes leaves everything untouched.
			if(DialogResult.Yes!=MessageBox.Show(this,"确定删除吗？是/否(Yes/No)", GlobalVariant.TitleString, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
			{
				return;
			}
			
			DataRow dr;
			foreach(ListViewItem lvi in this.listView_List.SelectedItems)
			{
				// Items whose Tag is not a DataRow are skipped silently; rows bound by
				// BindDataToListView always carry one.
				dr = lvi.Tag as DataRow;
				if(dr!=null)
				{
				
						// A failed delete shows the message and moves on to the next selected
						// item; the table is reloaded once afterwards.
						if(!m_netUtil.DeleteSelfFile(uint.Parse(dr["SelfFileID"].ToString()) ))
						{
							//删除失败
							MessageBox.Show(this, m_netUtil.Message, GlobalVariant.TitleString, MessageBoxButtons.OK, MessageBoxIcon.Information);
						}
				}
			}
			// A single reload after the loop shows which deletes took effect; it also clears the
			// selection, so Delete is disabled again.
			this.FillListView(this.m_bLib);
		}

		private void UploadManager_Load(object sender, System.EventArgs e)
		{
			// The dialog has to be shown with an owner, since its icon is read from the owner.
			this.Icon=this.Owner .Icon ;
			// In project mode this performs the first fetch of the uploaded-file table; in library
			// mode it only leaves the list empty.
			this.FillListView(this.m_bLib);
		}

	}
	
	
}
