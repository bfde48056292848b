/*
 * Manages the libraries of one kind (ration, material, machine, device or apparatus). The left
 * side lists the libraries from the kind's library-name table, and the right side edits the
 * selected one. Every selection goes through SelectLib, which creates the editing control once and
 * reuses it. SelectLib also makes libraries with the system flag browse-only. AskSave settles
 * unsaved edits before switching library, creating, appending or closing. Saving, creating (with
 * its copy) and deleting each run in one transaction on the ration connection and roll back as a
 * whole when any step throws.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;
using brareria;
using brareria.VelvaFen.LibManager;
using LANBERIO;

namespace NorvaNia
{
	/// <summary>
	/// 库编辑窗（系统工具树的定额库、材料库、机械库、设备库管理）：左边是该类的库（库名表），
	/// 可新建、复制、附加复制、改名、删除；右边编辑选中的库。系统库（系统标志）只能浏览。
	/// 修改在“保存”时于定额库连接的一个事务中写入。
	/// </summary>
	public class RationManagerForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// 编辑的库。人机具台班为定额库；长线* 与相应的 RationManagerType_* 为同一类。
		/// </summary>
		public enum RationManagerTypeEnum
		{
			/// <summary>
			/// Value 0. It falls to the default branch of GetTypeName, so its tables are named
			/// after 定额, and it alone uses the name field 定额库名称.
			/// </summary>
			人机具台班,
			RationManagerType_Material,
			RationManagerType_Machine,
			RationManagerType_Device,
			RationManagerType_Apparatus,
			/// <summary>
			/// The 长线 members reuse the values of the matching RationManagerType_* members, so both
			/// names compare equal and take the same switch branch. For example, 长线材料 is 1, the
			/// same as RationManagerType_Material.
			/// </summary>
			长线材料 = RationManagerType_Material,
			长线机械 = RationManagerType_Machine,
			长线设备 = RationManagerType_Device,
			长线仪表 = RationManagerType_Apparatus
		}

		private System.Windows.Forms.Panel panelLib;
		private System.Windows.Forms.ListView listViewLib;
		private System.Windows.Forms.ColumnHeader columnHeaderNO;
		private System.Windows.Forms.ColumnHeader columnHeaderName;
		private System.Windows.Forms.Panel panelLibButtons;
		private System.Windows.Forms.Label labelLibName;
		private System.Windows.Forms.TextBox textBoxLibName;
		private System.Windows.Forms.Button buttonNew;
		private System.Windows.Forms.Button buttonCopy;
		private System.Windows.Forms.Button buttonRename;
		private System.Windows.Forms.Button buttonAddCopy;
		private System.Windows.Forms.Button buttonDelete;
		private System.Windows.Forms.ProgressBar progressBar1;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.Panel panelEdit;
		private System.Windows.Forms.Panel panelBottom;
		private System.Windows.Forms.Button buttonSave;
		private System.Windows.Forms.Button buttonClose;

		/// <summary>
		/// Fixed at construction. It picks the table names, the name field, the editing control and
		/// the copy and delete branches.
		/// </summary>
		private RationManagerTypeEnum m_eType;
		/// <summary>
		/// Created on the first selection for every kind except device and reused for later
		/// libraries. It stays null for the device kind.
		/// </summary>
		private MainControlBase m_mainControl = null;			//定额、材料、机械库
		/// <summary>
		/// The device editor and its category tree are created together on the first device
		/// selection and removed together after a delete.
		/// </summary>
		private DeviceEditControl m_deviceControl = null;		//设备库
		private TreeView m_treeViewDeviceType = null;			//设备类别
		/// <summary>
		/// -1 when no library is selected. The buttons that act on the selected library return
		/// early on a negative value.
		/// </summary>
		private int m_nLibID = -1;
		/// <summary>
		/// The item whose library is loaded in the editor. It is used to restore the selection when
		/// a switch is cancelled and to ignore a repeated selection of the same item.
		/// </summary>
		private ListViewItem m_itemSelected = null;
		/// <summary>
		/// Set while the code itself changes the list or its selection, so
		/// listViewLib_SelectedIndexChanged ignores the events this raises.
		/// </summary>
		private bool m_bReselecting = false;

		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public RationManagerForm(RationManagerTypeEnum eType)
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();

			m_eType = eType;
			// Captions come from the kind name. For example, RationManagerType_Machine gives the
			// title 编辑机械库 and the column 机械库名称.
			this.Text = "编辑"+GetTypeName(eType)+"库";
			this.columnHeaderName.Text = GetTypeName(eType)+"库名称";
			// 附加复制只用于材料、机械、设备库
			this.buttonAddCopy.Visible = eType == RationManagerTypeEnum.RationManagerType_Material
				|| eType == RationManagerTypeEnum.RationManagerType_Machine
				|| eType == RationManagerTypeEnum.RationManagerType_Device;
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
			this.panelLib = new System.Windows.Forms.Panel();
			this.listViewLib = new System.Windows.Forms.ListView();
			this.columnHeaderNO = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderName = new System.Windows.Forms.ColumnHeader();
			this.panelLibButtons = new System.Windows.Forms.Panel();
			this.labelLibName = new System.Windows.Forms.Label();
			this.textBoxLibName = new System.Windows.Forms.TextBox();
			this.buttonNew = new System.Windows.Forms.Button();
			this.buttonCopy = new System.Windows.Forms.Button();
			this.buttonRename = new System.Windows.Forms.Button();
			this.buttonAddCopy = new System.Windows.Forms.Button();
			this.buttonDelete = new System.Windows.Forms.Button();
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.panelEdit = new System.Windows.Forms.Panel();
			this.panelBottom = new System.Windows.Forms.Panel();
			this.buttonSave = new System.Windows.Forms.Button();
			this.buttonClose = new System.Windows.Forms.Button();
			this.panelLib.SuspendLayout();
			this.panelLibButtons.SuspendLayout();
			this.panelBottom.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelLib
			// 
			this.panelLib.Controls.AddRange(new System.Windows.Forms.Control[] {
																				   this.listViewLib,
																				   this.panelLibButtons});
			this.panelLib.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelLib.Name = "panelLib";
			this.panelLib.Size = new System.Drawing.Size(216, 608);
			this.panelLib.TabIndex = 0;
			// 
			// listViewLib
			// 
			this.listViewLib.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						  this.columnHeaderNO,
																						  this.columnHeaderName});
			this.listViewLib.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listViewLib.FullRowSelect = true;
			this.listViewLib.GridLines = true;
			this.listViewLib.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.listViewLib.HideSelection = false;
			this.listViewLib.MultiSelect = false;
			this.listViewLib.Name = "listViewLib";
			this.listViewLib.Size = new System.Drawing.Size(216, 424);
			this.listViewLib.TabIndex = 0;
			this.listViewLib.View = System.Windows.Forms.View.Details;
			this.listViewLib.SelectedIndexChanged += new System.EventHandler(this.listViewLib_SelectedIndexChanged);
			// 
			// columnHeaderNO
			// 
			this.columnHeaderNO.Text = "序号";
			this.columnHeaderNO.Width = 40;
			// 
			// columnHeaderName
			// 
			this.columnHeaderName.Text = "库名称";
			this.columnHeaderName.Width = 170;
			// 
			// panelLibButtons
			// 
			this.panelLibButtons.Controls.AddRange(new System.Windows.Forms.Control[] {
																						  this.progressBar1,
																						  this.buttonDelete,
																						  this.buttonAddCopy,
																						  this.buttonRename,
																						  this.buttonCopy,
																						  this.buttonNew,
																						  this.textBoxLibName,
																						  this.labelLibName});
			this.panelLibButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelLibButtons.Location = new System.Drawing.Point(0, 424);
			this.panelLibButtons.Name = "panelLibButtons";
			this.panelLibButtons.Size = new System.Drawing.Size(216, 184);
			this.panelLibButtons.TabIndex = 1;
			// 
			// labelLibName
			// 
			this.labelLibName.Location = new System.Drawing.Point(8, 8);
			this.labelLibName.Name = "labelLibName";
			this.labelLibName.Size = new System.Drawing.Size(200, 16);
			this.labelLibName.TabIndex = 0;
			this.labelLibName.Text = "新库名称(&M):";
			// 
			// textBoxLibName
			// 
			this.textBoxLibName.Location = new System.Drawing.Point(8, 28);
			this.textBoxLibName.Name = "textBoxLibName";
			this.textBoxLibName.Size = new System.Drawing.Size(200, 21);
			this.textBoxLibName.TabIndex = 1;
			this.textBoxLibName.Text = "";
			// 
			// buttonNew
			// 
			this.buttonNew.Location = new System.Drawing.Point(8, 56);
			this.buttonNew.Name = "buttonNew";
			this.buttonNew.Size = new System.Drawing.Size(96, 24);
			this.buttonNew.TabIndex = 2;
			this.buttonNew.Text = "新建空库(&N)";
			this.buttonNew.Click += new System.EventHandler(this.buttonNew_Click);
			// 
			// buttonCopy
			// 
			this.buttonCopy.Location = new System.Drawing.Point(112, 56);
			this.buttonCopy.Name = "buttonCopy";
			this.buttonCopy.Size = new System.Drawing.Size(96, 24);
			this.buttonCopy.TabIndex = 3;
			this.buttonCopy.Text = "复制选中库(&C)";
			this.buttonCopy.Click += new System.EventHandler(this.buttonCopy_Click);
			// 
			// buttonRename
			// 
			this.buttonRename.Location = new System.Drawing.Point(8, 88);
			this.buttonRename.Name = "buttonRename";
			this.buttonRename.Size = new System.Drawing.Size(96, 24);
			this.buttonRename.TabIndex = 4;
			this.buttonRename.Text = "改名(&R)";
			this.buttonRename.Click += new System.EventHandler(this.buttonRename_Click);
			// 
			// buttonAddCopy
			// 
			this.buttonAddCopy.Location = new System.Drawing.Point(112, 88);
			this.buttonAddCopy.Name = "buttonAddCopy";
			this.buttonAddCopy.Size = new System.Drawing.Size(96, 24);
			this.buttonAddCopy.TabIndex = 5;
			this.buttonAddCopy.Text = "附加复制(&A)";
			this.buttonAddCopy.Click += new System.EventHandler(this.buttonAddCopy_Click);
			// 
			// buttonDelete
			// 
			this.buttonDelete.Location = new System.Drawing.Point(8, 120);
			this.buttonDelete.Name = "buttonDelete";
			this.buttonDelete.Size = new System.Drawing.Size(96, 24);
			this.buttonDelete.TabIndex = 6;
			this.buttonDelete.Text = "删除库(&D)";
			this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
			// 
			// progressBar1
			// 
			this.progressBar1.Location = new System.Drawing.Point(8, 152);
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new System.Drawing.Size(200, 16);
			this.progressBar1.TabIndex = 7;
			// 
			// splitter1
			// 
			this.splitter1.Location = new System.Drawing.Point(216, 0);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(3, 608);
			this.splitter1.TabIndex = 1;
			this.splitter1.TabStop = false;
			// 
			// panelEdit
			// 
			this.panelEdit.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelEdit.Location = new System.Drawing.Point(219, 0);
			this.panelEdit.Name = "panelEdit";
			this.panelEdit.Size = new System.Drawing.Size(781, 608);
			this.panelEdit.TabIndex = 2;
			// 
			// panelBottom
			// 
			this.panelBottom.Controls.AddRange(new System.Windows.Forms.Control[] {
																					  this.buttonClose,
																					  this.buttonSave});
			this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelBottom.Location = new System.Drawing.Point(0, 608);
			this.panelBottom.Name = "panelBottom";
			this.panelBottom.Size = new System.Drawing.Size(1000, 40);
			this.panelBottom.TabIndex = 3;
			// 
			// buttonSave
			// 
			this.buttonSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonSave.Location = new System.Drawing.Point(816, 8);
			this.buttonSave.Name = "buttonSave";
			this.buttonSave.Size = new System.Drawing.Size(80, 24);
			this.buttonSave.TabIndex = 0;
			this.buttonSave.Text = "保存(&S)";
			this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
			// 
			// buttonClose
			// 
			this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonClose.Location = new System.Drawing.Point(904, 8);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.Size = new System.Drawing.Size(80, 24);
			this.buttonClose.TabIndex = 1;
			this.buttonClose.Text = "退出(&X)";
			// 
			// RationManagerForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.CancelButton = this.buttonClose;
			this.ClientSize = new System.Drawing.Size(1000, 648);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.panelEdit,
																		  this.splitter1,
																		  this.panelLib,
																		  this.panelBottom});
			this.MinimizeBox = false;
			this.Name = "RationManagerForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "库编辑";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.RationManagerForm_Closing);
			this.Load += new System.EventHandler(this.RationManagerForm_Load);
			this.panelLib.ResumeLayout(false);
			this.panelLibButtons.ResumeLayout(false);
			this.panelBottom.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// 库的类名：定额、材料、机械、设备、仪器仪表（库名表为“类名+库名表”，标准表为“标准+类名+表”）
		/// </summary>
		public static string GetTypeName(RationManagerTypeEnum eType)
		{
			// 人机具台班 is the only declared member without its own case, so it gets 定额. Any other
			// unmatched value also lands on the default.
			switch(eType)
			{
				case RationManagerTypeEnum.RationManagerType_Material:
					return "材料";
				case RationManagerTypeEnum.RationManagerType_Machine:
					return "机械";
				case RationManagerTypeEnum.RationManagerType_Device:
					return "设备";
				case RationManagerTypeEnum.RationManagerType_Apparatus:
					return "仪器仪表";
				default:
					return "定额";
			}
		}

		/// <summary>
		/// 库名表中的名称字段
		/// </summary>
		private string NameField
		{
			get
			{
				// Only the ration kind's library table names its field 定额库名称; every other kind
				// uses 名称. The queries here are built from this and LibTableName, so both must
				// match the table layout.
				return m_eType == RationManagerTypeEnum.人机具台班 ? "定额库名称" : "名称";
			}
		}

		private string LibTableName
		{
			get
			{
				// For example, the material kind reads 材料库名表.
				return GetTypeName(m_eType)+"库名表";
			}
		}

		private void RationManagerForm_Load(object sender, System.EventArgs e)
		{
			// Takes the owner's icon when there is an owner.
			if(this.Owner != null)
				this.Icon = this.Owner.Icon;
			// Opened before LoadLibList issues its first query on the ration connection.
			Tool.OpenRationConnection();
			// With -1 the lookup normally finds no item and falls back to the first library.
			LoadLibList(-1);
		}

		/// <summary>
		/// 列出库（按排列序号），选中库 nSelectID，没有时选中第一个
		/// </summary>
		private void LoadLibList(int nSelectID)
		{
			DataTable dt = new DataTable();
			// Rows come ordered by 排列序号 and then by ID, so the list order and the 序号 column follow
			// the stored sort numbers, not the row positions.
			Tool.GetRationDataAdapter("Select ID,"+NameField+",排列序号,系统标志 From "+LibTableName+" Order By 排列序号,ID").Fill(dt);
			// Clearing and refilling the list raises selection events, and this flag makes the
			// handler skip them.
			m_bReselecting = true;
			try
			{
				listViewLib.Items.Clear();
				// Reset so that the later SelectLib call is not skipped as a repeat of the old
				// item.
				m_itemSelected = null;
				foreach(DataRow dr in dt.Rows)
				{
					ListViewItem item = new ListViewItem(new string[]{dr["排列序号"].ToString(),dr[NameField].ToString()});
					// AddCopyForm 取 (long)Tag
					item.Tag = Convert.ToInt64(dr["ID"]);
					// System libraries are drawn in blue. SelectLib asks the database separately
					// whether editing is allowed.
					if(Convert.ToBoolean(dr["系统标志"]))
						item.ForeColor = Color.Blue;
					listViewLib.Items.Add(item);
				}
			}
			finally
			{
				m_bReselecting = false;
			}
			// The last item whose ID equals nSelectID wins. With no match the first item is
			// chosen, and with an empty list nothing is.
			ListViewItem itemSelect = null;
			foreach(ListViewItem item in listViewLib.Items)
			{
				if((long)item.Tag == nSelectID)
					itemSelect = item;
			}
			if(itemSelect == null && listViewLib.Items.Count > 0)
				itemSelect = listViewLib.Items[0];
			// Cleared before selecting, so an empty list leaves no stale library ID for the
			// buttons.
			m_nLibID = -1;
			if(itemSelect != null)
			{
				// If this does raise the event, the handler runs SelectLib and sets
				// m_itemSelected, so the check below avoids loading the library twice.
				itemSelect.Selected = true;
				// 选中没有变化时不会引发 SelectedIndexChanged
				if(m_itemSelected != itemSelect)
					SelectLib(itemSelect);
			}
		}

		private bool IsSystemLib(int nLibID)
		{
			// Editing rights come from the database flag, not from the list colour.
			OleDbCommand cmd = Tool.GetRationCommand("Select 系统标志 From "+LibTableName+" Where ID=?");
			cmd.Parameters.AddWithValue("@ID",nLibID);
			object obj = cmd.ExecuteScalar();
			// A missing row or a DBNull flag counts as not a system library.
			return obj != null && obj != DBNull.Value && Convert.ToBoolean(obj);
		}

		private void listViewLib_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Skips events raised by code, and the moment between deselection and new selection
			// when no item is selected.
			if(m_bReselecting || listViewLib.SelectedItems.Count == 0)
				return;
			ListViewItem item = listViewLib.SelectedItems[0];
			// Reselecting the library already loaded does nothing.
			if(item == m_itemSelected)
				return;
			// 当前库有修改时先问是否保存，取消则回到原来的库
			if(!AskSave())
			{
				// Restoring the old selection raises more events, and the guard keeps them from
				// re-entering this handler.
				m_bReselecting = true;
				try
				{
					item.Selected = false;
					if(m_itemSelected != null)
						m_itemSelected.Selected = true;
				}
				finally
				{
					m_bReselecting = false;
				}
				return;
			}
			SelectLib(item);
		}

		/// <summary>
		/// 编辑库 item（系统库只能浏览）
		/// </summary>
		private void SelectLib(ListViewItem item)
		{
			m_itemSelected = item;
			// Tag holds a boxed long, so it is unboxed as long before narrowing to int. Unboxing
			// it straight to int would throw.
			m_nLibID = (int)(long)item.Tag;
			bool bCanEdit = !IsSystemLib(m_nLibID);
			textBoxLibName.Text = item.SubItems[1].Text;
			// The rename, delete and append buttons follow the edit right of the newly selected
			// library.
			buttonRename.Enabled = bCanEdit;
			buttonDelete.Enabled = bCanEdit;
			buttonAddCopy.Enabled = bCanEdit;
			Cursor = Cursors.WaitCursor;
			try
			{
				switch(m_eType)
				{
					case RationManagerTypeEnum.RationManagerType_Device:
						ShowDeviceLib(bCanEdit);
						break;
					default:
						if(m_mainControl == null)
						{
							// The control type is chosen once from m_eType, which does not change
							// for this window.
							if(m_eType == RationManagerTypeEnum.人机具台班)
								m_mainControl = new MainControlRation();
							else if(m_eType == RationManagerTypeEnum.RationManagerType_Material)
								m_mainControl = new MainControlMaterial();
							else if(m_eType == RationManagerTypeEnum.RationManagerType_Machine)
								m_mainControl = new MainControlMachine();
							else
								m_mainControl = new MainControlApparatus();
							m_mainControl.Dock = DockStyle.Fill;
							m_mainControl.NeedDataGridDblClick = false;
							panelEdit.Controls.Add(m_mainControl);
						}
						// Each later selection reloads the same control with the new library ID
						// and edit right.
						m_mainControl.SetInitialValue(m_nLibID,bCanEdit);
						break;
				}
			}
			finally
			{
				Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// 设备库：左边是设备类别（“全部设备”下为设备类别表的类别），右边是该类的设备
		/// </summary>
		private void ShowDeviceLib(bool bCanEdit)
		{
			// The first call builds the editor for the current library along with the category
			// tree. Later calls reload the editor through SetAllValue and keep the tree as it is.
			if(m_deviceControl == null)
			{
				m_deviceControl = new DeviceEditControl(m_nLibID,bCanEdit);
				m_deviceControl.Dock = DockStyle.Fill;
				m_treeViewDeviceType = new TreeView();
				m_treeViewDeviceType.Dock = DockStyle.Left;
				m_treeViewDeviceType.Width = 160;
				m_treeViewDeviceType.HideSelection = false;
				m_treeViewDeviceType.AllowDrop = true;
				TreeNode root = new TreeNode("全部设备");
				// Tag 0 marks the root. ChangeDeviceType gets 0 for it, and DropTarget refuses it
				// as a drop target.
				root.Tag = 0;
				DataTable dt = new DataTable();
				Tool.GetRationDataAdapter("Select ID,类别名称 From 设备类别表 Order By ID").Fill(dt);
				foreach(DataRow dr in dt.Rows)
				{
					TreeNode node = new TreeNode(dr["类别名称"].ToString());
					// Category nodes carry the 设备类别表 ID as a boxed int, which the handlers unbox
					// with (int).
					node.Tag = Convert.ToInt32(dr["ID"]);
					root.Nodes.Add(node);
				}
				m_treeViewDeviceType.Nodes.Add(root);
				root.Expand();
				m_treeViewDeviceType.AfterSelect += new TreeViewEventHandler(this.treeViewDeviceType_AfterSelect);
				m_treeViewDeviceType.DragOver += new DragEventHandler(this.treeViewDeviceType_DragOver);
				m_treeViewDeviceType.DragDrop += new DragEventHandler(this.treeViewDeviceType_DragDrop);
				// The tree comes after the editor in the collection, so its left dock is laid out
				// first and the editor fills the rest.
				panelEdit.Controls.AddRange(new Control[]{m_deviceControl,m_treeViewDeviceType});
				m_deviceControl.InitialTubeGrid();
				// The AfterSelect handler is already attached, so selecting the root may already
				// filter the editor.
				m_treeViewDeviceType.SelectedNode = root;
			}
			else
				m_deviceControl.SetAllValue(m_nLibID,bCanEdit);
			TreeNode selected = m_treeViewDeviceType.SelectedNode;
			// The editor is filtered by the selected category, and a null selection counts as 0,
			// all devices.
			m_deviceControl.ChangeDeviceType(selected == null ? 0 : (int)selected.Tag);
		}

		private void treeViewDeviceType_AfterSelect(object sender, TreeViewEventArgs e)
		{
			// Unboxes the node's int Tag, which is 0 for the root.
			m_deviceControl.ChangeDeviceType((int)e.Node.Tag);
		}

		private TreeNode DropTarget(DragEventArgs e)
		{
			// A drop is accepted only when the editor allows editing and the dragged data is an
			// array of DataRow.
			if(!m_deviceControl.CanEdit || !e.Data.GetDataPresent(typeof(DataRow[])))
				return null;
			// e.X and e.Y are screen coordinates, so they are converted to the tree's client
			// coordinates before the hit test.
			TreeNode node = m_treeViewDeviceType.GetNodeAt(m_treeViewDeviceType.PointToClient(new Point(e.X,e.Y)));
			// Empty space and the root node are not targets, since the root has no category ID of
			// its own.
			if(node == null || (int)node.Tag == 0)
				return null;
			return node;
		}

		private void treeViewDeviceType_DragOver(object sender, DragEventArgs e)
		{
			e.Effect = DropTarget(e) == null ? DragDropEffects.None : DragDropEffects.Move;
		}

		/// <summary>
		/// 设备拖到一个类别上：改为该类别
		/// </summary>
		private void treeViewDeviceType_DragDrop(object sender, DragEventArgs e)
		{
			TreeNode node = DropTarget(e);
			if(node == null)
				return;
			// Only the category field of the dragged rows changes. Deleted and detached rows are
			// skipped, since writing to a deleted row throws.
			foreach(DataRow dr in (DataRow[])e.Data.GetData(typeof(DataRow[])))
			{
				if(dr.RowState != DataRowState.Deleted && dr.RowState != DataRowState.Detached)
					dr["类别ID"] = (int)node.Tag;
			}
			// Refilters by the current category, so devices moved to another category drop out of
			// the view.
			TreeNode selected = m_treeViewDeviceType.SelectedNode;
			m_deviceControl.ChangeDeviceType(selected == null ? 0 : (int)selected.Tag);
		}

		private bool IsModified()
		{
			// Only one of the two controls is ever created for a given kind, so the first non-null
			// one answers. With neither loaded, nothing counts as modified.
			if(m_mainControl != null)
				return m_mainControl.IsModified();
			if(m_deviceControl != null)
				return m_deviceControl.IsModified();
			return false;
		}

		/// <summary>
		/// 在定额库连接的一个事务中保存当前库的修改
		/// </summary>
		private bool SaveData()
		{
			// With nothing modified, nothing is written and the save counts as successful.
			if(!IsModified())
				return true;
			Tool.OpenRationConnection();
			// The whole save shares one transaction, so a failure part way through leaves the
			// database unchanged after the rollback.
			OleDbTransaction trans = Tool.ConnectionRation.BeginTransaction();
			try
			{
				// IsModified returned true, so one control exists. The device control is used when
				// the main control is null.
				if(m_mainControl != null)
					m_mainControl.SaveData(trans);
				else
					m_deviceControl.SaveData(trans);
				trans.Commit();
				return true;
			}
			catch(Exception ex)
			{
				// A failed rollback is swallowed so that the original error is still shown.
				try
				{
					trans.Rollback();
				}
				catch
				{
				}
				MessageBox.Show(this,"保存出错!\n"+ex.Message,"错误",MessageBoxButtons.OK,MessageBoxIcon.Error);
				return false;
			}
		}

		/// <summary>
		/// 有修改时问是否保存；返回 false 表示取消（或保存失败）
		/// </summary>
		private bool AskSave()
		{
			if(!IsModified())
				return true;
			// Yes saves and returns the save's result, No drops the edits and lets the caller go
			// on, and Cancel stops the caller.
			DialogResult dr = MessageBox.Show(this,"当前库发生了数据更改，保存吗？","提示",MessageBoxButtons.YesNoCancel,MessageBoxIcon.Question);
			if(dr == DialogResult.Cancel)
				return false;
			if(dr == DialogResult.Yes)
				return SaveData();
			return true;
		}

		private void buttonSave_Click(object sender, System.EventArgs e)
		{
			// The result is not used here, since SaveData has already shown any error.
			SaveData();
		}

		private void RationManagerForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Cancel, or a failed save after Yes, keeps the window open.
			if(!AskSave())
				e.Cancel = true;
		}

		/// <summary>
		/// 输入的新库名：不能为空，也不能与已有的库重名
		/// </summary>
		private string GetNewLibName()
		{
			// The name is trimmed first, so a name of only spaces counts as empty.
			string strName = textBoxLibName.Text.Trim();
			if(strName.Length == 0)
			{
				MessageBox.Show(this,"库名称为空！","提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
				textBoxLibName.Focus();
				return null;
			}
			// Duplicates are checked against this kind's own library table by exact match, outside
			// any transaction.
			OleDbCommand cmd = Tool.GetRationCommand("Select Count(*) From "+LibTableName+" Where "+NameField+"=?");
			cmd.Parameters.AddWithValue("@名称",strName);
			if(Convert.ToInt32(cmd.ExecuteScalar()) > 0)
			{
				MessageBox.Show(this,"库“"+strName+"”已经存在！","提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
				textBoxLibName.Focus();
				return null;
			}
			return strName;
		}

		/// <summary>
		/// 在库名表中加一个（非系统）库，返回它的ID
		/// </summary>
		private int InsertLib(string strName,OleDbTransaction trans)
		{
			// The new library goes to the end of the list. Max gives DBNull on an empty table, so
			// the first library gets 1. With 1, 2 and 5 present, the new one gets 6.
			OleDbCommand cmd = new OleDbCommand("Select Max(排列序号) From "+LibTableName,Tool.ConnectionRation,trans);
			object obj = cmd.ExecuteScalar();
			int nNO = (obj == null || obj == DBNull.Value) ? 1 : Convert.ToInt32(obj)+1;
			cmd = new OleDbCommand("Insert Into "+LibTableName+" ("+NameField+",排列序号,备注,系统标志) Values (?,?,?,?)",Tool.ConnectionRation,trans);
			cmd.Parameters.AddWithValue("@名称",strName);
			cmd.Parameters.AddWithValue("@排列序号",nNO);
			cmd.Parameters.AddWithValue("@备注","");
			cmd.Parameters.AddWithValue("@系统标志",false);
			cmd.ExecuteNonQuery();
			// The new ID is read through LatestID for this table in the same transaction as the
			// insert.
			return Tool.OleDbTool.LatestID(LibTableName,trans);
		}

		private void buttonNew_Click(object sender, System.EventArgs e)
		{
			CreateLib(false);
		}

		private void buttonCopy_Click(object sender, System.EventArgs e)
		{
			// Copying needs a selected library as its source.
			if(m_nLibID < 0)
				return;
			CreateLib(true);
		}

		/// <summary>
		/// 新建库；bCopy 为 true 时复制选中库的内容
		/// </summary>
		private void CreateLib(bool bCopy)
		{
			// Unsaved edits are settled first, because the reload at the end switches the editor
			// to the new library.
			if(!AskSave())
				return;
			string strName = GetNewLibName();
			if(strName == null)
				return;
			int nSrcID = m_nLibID;
			int nNewID = -1;
			Tool.OpenRationConnection();
			OleDbConnection con = Tool.ConnectionRation;
			OleDbTransaction trans = con.BeginTransaction();
			Cursor = Cursors.WaitCursor;
			try
			{
				// The name row and all the copied content are inserted in one transaction, and any
				// exception undoes both.
				nNewID = InsertLib(strName,trans);
				if(bCopy)
				{
					// The apparatus kind has no branch here, so for it only the name row is added.
					switch(m_eType)
					{
						case RationManagerTypeEnum.人机具台班:
							// Ration libraries carry a book, chapter and section tree whose IDs
							// change on copy, so CopyRation is used instead of a plain row copy.
							CopyRation(con,con,nNewID,nSrcID,trans,trans,false,progressBar1);
							break;
						case RationManagerTypeEnum.RationManagerType_Material:
							CopyRows(con,con,trans,trans,"标准材料表","材料库ID",null,nNewID,nSrcID);
							break;
						case RationManagerTypeEnum.RationManagerType_Machine:
							CopyRows(con,con,trans,trans,"标准机械表","机械库ID",null,nNewID,nSrcID);
							break;
						case RationManagerTypeEnum.RationManagerType_Device:
							CopyRows(con,con,trans,trans,"标准设备表","设备库ID",null,nNewID,nSrcID);
							// Passing IID as the autonumber field lets the target table give those
							// rows their own IID values.
							CopyRows(con,con,trans,trans,"标准设备下级表","设备库ID","IID",nNewID,nSrcID);
							break;
					}
				}
				trans.Commit();
			}
			catch(Exception ex)
			{
				try
				{
					trans.Rollback();
				}
				catch
				{
				}
				MessageBox.Show(this,"新建库出错!\n"+ex.Message,"错误",MessageBoxButtons.OK,MessageBoxIcon.Error);
				// On failure the list is not reloaded, so the source library stays selected.
				return;
			}
			finally
			{
				Cursor = Cursors.Default;
				// The progress bar is reset whether the create succeeded or not.
				progressBar1.Value = progressBar1.Minimum;
			}
			// Reloads the list and selects the new library by its ID.
			LoadLibList(nNewID);
		}

		private void buttonRename_Click(object sender, System.EventArgs e)
		{
			// The system flag is checked again in the database, since the button state was set at
			// selection time.
			if(m_nLibID < 0 || IsSystemLib(m_nLibID))
				return;
			string strName = GetNewLibName();
			if(strName == null)
				return;
			// The rename writes directly, without a transaction, and then updates only the visible
			// list text.
			OleDbCommand cmd = Tool.GetRationCommand("Update "+LibTableName+" Set "+NameField+"=? Where ID=?");
			cmd.Parameters.AddWithValue("@名称",strName);
			cmd.Parameters.AddWithValue("@ID",m_nLibID);
			cmd.ExecuteNonQuery();
			m_itemSelected.SubItems[1].Text = strName;
		}

		/// <summary>
		/// 把别的库的条目附加复制到选中的库中，然后重新装入它
		/// </summary>
		private void buttonAddCopy_Click(object sender, System.EventArgs e)
		{
			// The target must be an editable library with its edits settled, since the editor is
			// reloaded afterwards.
			if(m_nLibID < 0 || IsSystemLib(m_nLibID) || !AskSave())
				return;
			using(AddCopyForm dlg = new AddCopyForm(listViewLib,m_eType))
			{
				dlg.ShowDialog(this);
			}
			// The selected library is reloaded whatever the dialog returned, so any rows it
			// appended show up.
			SelectLib(m_itemSelected);
		}

		private void buttonDelete_Click(object sender, System.EventArgs e)
		{
			if(m_nLibID < 0)
				return;
			if(IsSystemLib(m_nLibID))
			{
				MessageBox.Show(this,"系统库不能删除！","提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
				return;
			}
			if(MessageBox.Show(this,"真的要删除库“"+m_itemSelected.SubItems[1].Text+"”及其全部内容吗？","提示",MessageBoxButtons.YesNo,MessageBoxIcon.Question) != DialogResult.Yes)
				return;
			Tool.OpenRationConnection();
			OleDbConnection con = Tool.ConnectionRation;
			OleDbTransaction trans = con.BeginTransaction();
			try
			{
				// Content rows are deleted before the library's name row. For devices, the 下级表
				// rows go before their 标准设备表 rows.
				switch(m_eType)
				{
					case RationManagerTypeEnum.人机具台班:
						DeleteRationLib(con,trans,m_nLibID);
						break;
					case RationManagerTypeEnum.RationManagerType_Material:
						Execute(con,trans,"Delete From 标准材料表 Where 材料库ID=?",m_nLibID);
						break;
					case RationManagerTypeEnum.RationManagerType_Machine:
						Execute(con,trans,"Delete From 标准机械表 Where 机械库ID=?",m_nLibID);
						break;
					case RationManagerTypeEnum.RationManagerType_Device:
						Execute(con,trans,"Delete From 标准设备下级表 Where 设备库ID=?",m_nLibID);
						Execute(con,trans,"Delete From 标准设备表 Where 设备库ID=?",m_nLibID);
						break;
				}
				// The name row is removed last, in the same transaction as the content.
				Execute(con,trans,"Delete From "+LibTableName+" Where ID=?",m_nLibID);
				trans.Commit();
			}
			catch(Exception ex)
			{
				try
				{
					trans.Rollback();
				}
				catch
				{
				}
				MessageBox.Show(this,"删除库出错!\n"+ex.Message,"错误",MessageBoxButtons.OK,MessageBoxIcon.Error);
				return;
			}
			// 删去的库的修改不再保存
			if(m_mainControl != null)
			{
				// Disposing the editors drops their pending edits for the deleted library, and the
				// next selection builds a fresh control.
				panelEdit.Controls.Remove(m_mainControl);
				m_mainControl.Dispose();
				m_mainControl = null;
			}
			if(m_deviceControl != null)
			{
				panelEdit.Controls.Remove(m_deviceControl);
				panelEdit.Controls.Remove(m_treeViewDeviceType);
				m_deviceControl.Dispose();
				m_treeViewDeviceType.Dispose();
				m_deviceControl = null;
				m_treeViewDeviceType = null;
			}
			// -1 selects the first remaining library, or nothing when none is left.
			LoadLibList(-1);
		}

		private static void Execute(OleDbConnection con,OleDbTransaction trans,string strSQL,params object[] values)
		{
			OleDbCommand cmd = new OleDbCommand(strSQL,con,trans);
			for(int i=0;i<values.Length;i++)
				cmd.Parameters.AddWithValue("@p"+i,values[i]);
			cmd.ExecuteNonQuery();
		}

		private static DataTable Fill(OleDbConnection con,OleDbTransaction trans,string strSQL,params object[] values)
		{
			OleDbDataAdapter da = new OleDbDataAdapter(strSQL,con);
			// OleDb requires a command on a connection with a pending transaction to carry that
			// transaction, or the command fails.
			da.SelectCommand.Transaction = trans;
			for(int i=0;i<values.Length;i++)
				da.SelectCommand.Parameters.AddWithValue("@p"+i,values[i]);
			DataTable dt = new DataTable();
			da.Fill(dt);
			return dt;
		}

		/// <summary>
		/// 把源库 idSrc 在表 strTable 中的行复制为目标库 idDes 的行（库ID字段 strLibField）；
		/// strAutoInc 为自动编号字段，复制时由目标库另给
		/// </summary>
		private static void CopyRows(OleDbConnection conDes,OleDbConnection conSrc,OleDbTransaction tranDes,OleDbTransaction tranSrc,string strTable,string strLibField,string strAutoInc,int idDes,int idSrc)
		{
			// All source rows are read into memory first. Each is then pointed at idDes and
			// written through the target connection and transaction, which may differ from the
			// source.
			DataTable dt = Fill(conSrc,tranSrc,"Select * From "+strTable+" Where "+strLibField+"=?",idSrc);
			OleDbCommandGenerator gen = new OleDbCommandGenerator(dt,strTable);
			if(strAutoInc != null)
				gen.AutoIncField = strAutoInc;
			foreach(DataRow dr in dt.Rows)
			{
				dr[strLibField] = idDes;
				// Each row is passed with DataRowState.Added, the state used for inserts.
				gen.Execute(dr,conDes,tranDes,false,false,DataRowState.Added);
			}
		}

		/// <summary>
		/// 删除定额库 nLibID 的手册、章节、定额、关联和显示方案
		/// </summary>
		private static void DeleteRationLib(OleDbConnection con,OleDbTransaction trans,int nLibID)
		{
			// Rows keyed directly on the library ID go first. 定额仪器仪表表 is included only when
			// Tool.HasApparatus is set.
			ArrayList tables = new ArrayList(new string[]{"定额材料表","X定额材料表","定额机械表","标准定额表","定额显示方案表"});
			if(Tool.HasApparatus)
				tables.Add("定额仪器仪表表");
			foreach(string strTable in tables)
				Execute(con,trans,"Delete From "+strTable+" Where 定额库ID=?",nLibID);
			// Sections, chapters and books are deleted from the bottom up, because each delete
			// finds its rows through the parent rows. Deleting the books first would leave these
			// subqueries nothing to match.
			Execute(con,trans,"Delete From 定额手册节表 Where 章ID In (Select ID From 定额手册章表 Where 手册ID In (Select ID From 定额手册名表 Where 定额库ID=?))",nLibID);
			Execute(con,trans,"Delete From 定额手册章表 Where 手册ID In (Select ID From 定额手册名表 Where 定额库ID=?)",nLibID);
			Execute(con,trans,"Delete From 定额手册名表 Where 定额库ID=?",nLibID);
		}

		/// <summary>
		/// 把源定额库（conSrc 中的 idSrc）复制到目标定额库（conDes 中的 idDes）：手册、章、节得到新的ID，
		/// 定额、关联和显示方案随之改指新的小节、章、节。bReplace 为 true 时先清空目标库。
		/// 出错时抛出异常，由调用者回滚。
		/// </summary>
		public static bool CopyRation(OleDbConnection conDes,OleDbConnection conSrc,int idDes,int idSrc,OleDbTransaction tranDes,OleDbTransaction tranSrc,bool bReplace,ProgressBar pg)
		{
			// The target is cleared inside tranDes, so when a later step throws and the caller
			// rolls back, the old target content comes back too.
			if(bReplace)
				DeleteRationLib(conDes,tranDes,idDes);

			ArrayList attachTables = new ArrayList(new string[]{"定额材料表","X定额材料表","定额机械表"});
			if(Tool.HasApparatus)
				attachTables.Add("定额仪器仪表表");
			if(pg != null)
			{
				pg.Minimum = 0;
				// One step for the book tree, one per row table (标准定额表 plus each attach table) and
				// one for the display schemes. That is 6 steps, or 7 when HasApparatus adds a
				// table.
				pg.Maximum = 3+attachTables.Count;
				pg.Value = 0;
				pg.Step = 1;
			}

			// Keys and values are boxed ints, so every lookup must use an int key. A long key
			// would not match.
			Hashtable chapters = new Hashtable();	//源章ID -> 新章ID
			Hashtable sections = new Hashtable();	//源节表ID -> 新节表ID
			DataTable dtBook = Fill(conSrc,tranSrc,"Select * From 定额手册名表 Where 定额库ID=? Order By ID",idSrc);
			OleDbCommandGenerator genBook = new OleDbCommandGenerator(dtBook,"定额手册名表");
			genBook.AutoIncField = "ID";
			foreach(DataRow drBook in dtBook.Rows)
			{
				// The source ID is saved before the insert, because the code afterwards reads
				// drBook["ID"] as the new ID.
				object oldBookID = drBook["ID"];
				drBook["定额库ID"] = idDes;
				genBook.Execute(drBook,conDes,tranDes,true,false,DataRowState.Added);

				// Chapters are read by the source book ID and relinked to the new book ID.
				DataTable dtChapter = Fill(conSrc,tranSrc,"Select * From 定额手册章表 Where 手册ID=? Order By ID",oldBookID);
				OleDbCommandGenerator genChapter = new OleDbCommandGenerator(dtChapter,"定额手册章表");
				genChapter.AutoIncField = "ID";
				foreach(DataRow drChapter in dtChapter.Rows)
				{
					int oldChapterID = Convert.ToInt32(drChapter["ID"]);
					drChapter["手册ID"] = drBook["ID"];
					genChapter.Execute(drChapter,conDes,tranDes,true,false,DataRowState.Added);
					// For example, source chapter 12 inserted as 305 records 12 -> 305 for the
					// display schemes below.
					chapters[oldChapterID] = Convert.ToInt32(drChapter["ID"]);

					DataTable dtSection = Fill(conSrc,tranSrc,"Select * From 定额手册节表 Where 章ID=? Order By ID",oldChapterID);
					OleDbCommandGenerator genSection = new OleDbCommandGenerator(dtSection,"定额手册节表");
					genSection.AutoIncField = "ID";
					foreach(DataRow drSection in dtSection.Rows)
					{
						int oldSectionID = Convert.ToInt32(drSection["ID"]);
						drSection["章ID"] = drChapter["ID"];
						genSection.Execute(drSection,conDes,tranDes,true,false,DataRowState.Added);
						sections[oldSectionID] = Convert.ToInt32(drSection["ID"]);
					}
				}
			}
			if(pg != null)
				pg.PerformStep();

			// 定额和关联：改指新的小节；小节已不在手册中的行不复制
			ArrayList rowTables = new ArrayList();
			rowTables.Add("标准定额表");
			rowTables.AddRange(attachTables);
			foreach(string strTable in rowTables)
			{
				DataTable dt = Fill(conSrc,tranSrc,"Select * From "+strTable+" Where 定额库ID=?",idSrc);
				OleDbCommandGenerator gen = new OleDbCommandGenerator(dt,strTable);
				// 标准定额表 rows get no autonumber field here, while the attach tables get new IID
				// values.
				if(strTable != "标准定额表")
					gen.AutoIncField = "IID";
				foreach(DataRow dr in dt.Rows)
				{
					// Converting to int matches the boxed int keys. A missing key yields null,
					// which is the skip test below.
					object newSection = sections[Convert.ToInt32(dr["小节ID"])];
					if(newSection == null)
						continue;
					dr["定额库ID"] = idDes;
					dr["小节ID"] = newSection;
					gen.Execute(dr,conDes,tranDes,false,false,DataRowState.Added);
				}
				if(pg != null)
					pg.PerformStep();
			}

			// 显示方案：章ID、节ID为 0 的保持 0
			DataTable dtShow = Fill(conSrc,tranSrc,"Select * From 定额显示方案表 Where 定额库ID=?",idSrc);
			OleDbCommandGenerator genShow = new OleDbCommandGenerator(dtShow,"定额显示方案表");
			genShow.AutoIncField = "ID";
			foreach(DataRow dr in dtShow.Rows)
			{
				int nChapter = Convert.ToInt32(dr["章ID"]);
				int nSection = Convert.ToInt32(dr["节ID"]);
				// A scheme that points at a chapter or section that was not copied is skipped. For
				// example, 章ID 7 with no entry in chapters is skipped.
				if((nChapter != 0 && chapters[nChapter] == null) || (nSection != 0 && sections[nSection] == null))
					continue;
				dr["定额库ID"] = idDes;
				dr["章ID"] = nChapter == 0 ? 0 : chapters[nChapter];
				dr["节ID"] = nSection == 0 ? 0 : sections[nSection];
				genShow.Execute(dr,conDes,tranDes,false,false,DataRowState.Added);
			}
			if(pg != null)
				pg.PerformStep();
			// Always returns true, so a failure is reported only by an exception.
			return true;
		}
	}
}
