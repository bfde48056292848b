/*
 * A panel page that imports chosen data items from another project file into the current single
 * project, GlobalVariant.m_nCurrentSPID. The constructor lists the importable items that
 * Import2003Version enumerates, and the Browse button fills the path box. ImportDataFromProject
 * checks the path and the selection, sends the importer's progress messages to listBox_Info, opens
 * the file, passes the item codes and the delete option, and runs the import under a wait cursor.
 * Create引进分段信息 is a separate static helper that inserts a default first segment row inside the
 * caller's transaction.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using brareria.RenraTia;

namespace brareria.VelvaFen
{
	/// <summary>
	/// 工程参考页：从另一个概预算工程文件中选择单项工程，把选中的数据项导入当前单项工程。
	/// </summary>
	public class TabControl_LoadAndImportData : brareria.panelBaseControl
	{
		private System.Windows.Forms.Label label_File;
		private System.Windows.Forms.TextBox textBox_FilePath;
		private System.Windows.Forms.Button button_Browse;
		private System.Windows.Forms.Label label_Items;
		private System.Windows.Forms.CheckedListBox checkedListBox_Items;
		private System.Windows.Forms.Button button_SelectAll;
		private System.Windows.Forms.Button button_SelectNone;
		private System.Windows.Forms.CheckBox checkBox_DelOld;
		private System.Windows.Forms.ListBox listBox_Info;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		/// <summary> 
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public TabControl_LoadAndImportData()
		{
			// 该调用是 Windows.Forms 窗体设计器所必需的。
			InitializeComponent();

			Text	=	"工程参考";
			Tag		=	TREEITEMDATA.DATA_GONG_CANKAO;

			// 可导入的数据项由导入类给出
			this.checkedListBox_Items.DisplayMember = "CodeDesc";
			// A throwaway importer is built only to list the item codes. Each ImplementFunc shows
			// its CodeDesc property in the list.
			foreach(ImplementFunc func in new Import2003Version(GlobalVariant.m_nCurrentSPID).EnumFunctionCode)
			{
				this.checkedListBox_Items.Items.Add(func);
			}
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
		/// 设计器支持所需的方法 - 不要使用代码编辑器 
		/// 修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.label_File = new System.Windows.Forms.Label();
			this.textBox_FilePath = new System.Windows.Forms.TextBox();
			this.button_Browse = new System.Windows.Forms.Button();
			this.label_Items = new System.Windows.Forms.Label();
			this.checkedListBox_Items = new System.Windows.Forms.CheckedListBox();
			this.button_SelectAll = new System.Windows.Forms.Button();
			this.button_SelectNone = new System.Windows.Forms.Button();
			this.checkBox_DelOld = new System.Windows.Forms.CheckBox();
			this.listBox_Info = new System.Windows.Forms.ListBox();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.SuspendLayout();
			// 
			// label_File
			// 
			this.label_File.Location = new System.Drawing.Point(8, 12);
			this.label_File.Name = "label_File";
			this.label_File.Size = new System.Drawing.Size(88, 16);
			this.label_File.TabIndex = 0;
			this.label_File.Text = "参考工程文件：";
			// 
			// textBox_FilePath
			// 
			this.textBox_FilePath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.textBox_FilePath.Location = new System.Drawing.Point(96, 8);
			this.textBox_FilePath.Name = "textBox_FilePath";
			this.textBox_FilePath.Size = new System.Drawing.Size(296, 21);
			this.textBox_FilePath.TabIndex = 1;
			this.textBox_FilePath.Text = "";
			// 
			// button_Browse
			// 
			this.button_Browse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.button_Browse.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.button_Browse.Location = new System.Drawing.Point(400, 8);
			this.button_Browse.Name = "button_Browse";
			this.button_Browse.Size = new System.Drawing.Size(64, 21);
			this.button_Browse.TabIndex = 2;
			this.button_Browse.Text = "浏览...";
			this.button_Browse.Click += new System.EventHandler(this.button_Browse_Click);
			// 
			// label_Items
			// 
			this.label_Items.Location = new System.Drawing.Point(8, 40);
			this.label_Items.Name = "label_Items";
			this.label_Items.Size = new System.Drawing.Size(120, 16);
			this.label_Items.TabIndex = 3;
			this.label_Items.Text = "导入的数据项：";
			// 
			// checkedListBox_Items
			// 
			this.checkedListBox_Items.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left)));
			this.checkedListBox_Items.CheckOnClick = true;
			this.checkedListBox_Items.Location = new System.Drawing.Point(8, 60);
			this.checkedListBox_Items.Name = "checkedListBox_Items";
			this.checkedListBox_Items.Size = new System.Drawing.Size(200, 196);
			this.checkedListBox_Items.TabIndex = 4;
			// 
			// button_SelectAll
			// 
			this.button_SelectAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.button_SelectAll.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.button_SelectAll.Location = new System.Drawing.Point(8, 264);
			this.button_SelectAll.Name = "button_SelectAll";
			this.button_SelectAll.Size = new System.Drawing.Size(64, 21);
			this.button_SelectAll.TabIndex = 5;
			this.button_SelectAll.Text = "全选";
			this.button_SelectAll.Click += new System.EventHandler(this.button_SelectAll_Click);
			// 
			// button_SelectNone
			// 
			this.button_SelectNone.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.button_SelectNone.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.button_SelectNone.Location = new System.Drawing.Point(80, 264);
			this.button_SelectNone.Name = "button_SelectNone";
			this.button_SelectNone.Size = new System.Drawing.Size(64, 21);
			this.button_SelectNone.TabIndex = 6;
			this.button_SelectNone.Text = "全不选";
			this.button_SelectNone.Click += new System.EventHandler(this.button_SelectNone_Click);
			// 
			// checkBox_DelOld
			// 
			this.checkBox_DelOld.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.checkBox_DelOld.Location = new System.Drawing.Point(216, 40);
			this.checkBox_DelOld.Name = "checkBox_DelOld";
			this.checkBox_DelOld.Size = new System.Drawing.Size(248, 16);
			this.checkBox_DelOld.TabIndex = 7;
			this.checkBox_DelOld.Text = "导入前删除当前单项工程中的原有数据";
			// 
			// listBox_Info
			// 
			this.listBox_Info.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.listBox_Info.ItemHeight = 12;
			this.listBox_Info.Location = new System.Drawing.Point(216, 60);
			this.listBox_Info.Name = "listBox_Info";
			this.listBox_Info.Size = new System.Drawing.Size(248, 196);
			this.listBox_Info.TabIndex = 8;
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.Filter = "概预算文件(*.bud)|*.bud|所有文件(*.*)|*.*";
			this.openFileDialog1.Title = "选择参考工程文件";
			// 
			// TabControl_LoadAndImportData
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.listBox_Info,
																		  this.checkBox_DelOld,
																		  this.button_SelectNone,
																		  this.button_SelectAll,
																		  this.checkedListBox_Items,
																		  this.label_Items,
																		  this.button_Browse,
																		  this.textBox_FilePath,
																		  this.label_File});
			this.Name = "TabControl_LoadAndImportData";
			this.Size = new System.Drawing.Size(472, 292);
			this.ResumeLayout(false);

		}
		#endregion

		private void button_Browse_Click(object sender, System.EventArgs e)
		{
			// The dialog starts from the current path. On cancel the text box is left unchanged.
			this.openFileDialog1.FileName = this.textBox_FilePath.Text;
			if(this.openFileDialog1.ShowDialog(this) == DialogResult.OK)
			{
				this.textBox_FilePath.Text = this.openFileDialog1.FileName;
			}
		}

		private void button_SelectAll_Click(object sender, System.EventArgs e)
		{
			for(int i = 0; i < this.checkedListBox_Items.Items.Count; i++)
			{
				this.checkedListBox_Items.SetItemChecked(i, true);
			}
		}

		private void button_SelectNone_Click(object sender, System.EventArgs e)
		{
			for(int i = 0; i < this.checkedListBox_Items.Items.Count; i++)
			{
				this.checkedListBox_Items.SetItemChecked(i, false);
			}
		}

		private void Import_OnInfoChanged(object sender, RenraTiaInfoChangedArgs e)
		{
			// Both OnInfoChanged and OnInfoAdded arrive here. Selecting the last item scrolls to
			// the newest message. DoImport runs synchronously on the UI thread, so Update forces a
			// repaint while the message loop is blocked.
			this.listBox_Info.Items.Add(e.Info);
			this.listBox_Info.SelectedIndex = this.listBox_Info.Items.Count - 1;
			this.listBox_Info.Update();
		}

		private void Import_OnInfoEnded(object sender, EventArgs e)
		{
			this.listBox_Info.Update();
		}

		/// <summary>
		/// 打开参考工程文件，选择其中的单项工程，把选中的数据项导入当前单项工程
		/// </summary>
		public bool ImportDataFromProject()
		{
			string strPath = this.textBox_FilePath.Text.Trim();
			// Both an empty path and a path to a file that does not exist stop here with a prompt.
			if(strPath.Length == 0 || !System.IO.File.Exists(strPath))
			{
				MessageBox.Show(this, "请选择参考工程文件！", GlobalVariant.TitleString, MessageBoxButtons.OK, MessageBoxIcon.Information);
				return false;
			}
			ArrayList enumList = new ArrayList();
			// Only the checked items' FuncCode values go to the importer, in list order.
			foreach(ImplementFunc func in this.checkedListBox_Items.CheckedItems)
			{
				enumList.Add(func.FuncCode);
			}
			if(enumList.Count == 0)
			{
				MessageBox.Show(this, "请选择要导入的数据项！", GlobalVariant.TitleString, MessageBoxButtons.OK, MessageBoxIcon.Information);
				return false;
			}

			// The log is cleared before each run, so it shows only the latest import.
			this.listBox_Info.Items.Clear();
			try
			{
				Import2003Version import = new Import2003Version(GlobalVariant.m_nCurrentSPID);
				import.OnInfoChanged += new ImportImplementOfAll.InfoChanged(this.Import_OnInfoChanged);
				import.OnInfoAdded += new ImportImplementOfAll.InfoAdded(this.Import_OnInfoChanged);
				import.OnInfoEnded += new ImportImplementOfAll.InfoEnded(this.Import_OnInfoEnded);
				// A failed open returns false without a message from this method.
				if(!import.Open(strPath, 0))
				{
					return false;
				}
				import.SetInfo(enumList, this.checkBox_DelOld.Checked);
				// The using block restores the cursor even when DoImport throws or returns.
				using(new WaitCursor(this.FindForm()))
				{
					return import.DoImport();
				}
			}
			catch(Exception ex)
			{
				// Any exception from building the importer, opening the file or importing is shown
				// and reported as false.
				MessageBox.Show(this, ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
		}

		/// <summary>
		/// 为当前单项工程的引进表格建立缺省的分段（第一段）
		/// </summary>
		/// <param name="trans">项目数据库上的事务</param>
		/// <param name="nTableID">引进表格的表格ID</param>
		public static void Create引进分段信息(OleDbTransaction trans, int nTableID)
		{
			// The command is bound to the caller's transaction, so the insert commits or rolls
			// back with it. OleDb binds the ? placeholders by position, so the parameters below
			// must stay in the column order. Their names are ignored.
			OleDbCommand cmd = new OleDbCommand(
				"Insert Into 引进材料设备分段表 (单项工程ID,表格ID,序号,描述,显示段标题,直接按CIF计算,CIF优惠,段优惠) Values (?,?,?,?,?,?,?,?)",
				trans.Connection, trans);
			cmd.Parameters.AddWithValue("@单项工程ID", GlobalVariant.m_nCurrentSPID);
			cmd.Parameters.AddWithValue("@表格ID", nTableID);
			// The default segment gets number 1, a description, both flags false and empty
			// discount strings.
			cmd.Parameters.AddWithValue("@序号", 1);
			cmd.Parameters.AddWithValue("@描述", "第一段");
			cmd.Parameters.AddWithValue("@显示段标题", false);
			cmd.Parameters.AddWithValue("@直接按CIF计算", false);
			cmd.Parameters.AddWithValue("@CIF优惠", "");
			cmd.Parameters.AddWithValue("@段优惠", "");
			cmd.ExecuteNonQuery();
		}
	}
}
