/*
 * A WinForms control for editing a rate library. The first tab stacks a ration grid
 * (rationControl1) above an attach area; the attach area's tabs link materials, machines and
 * optional apparatus to the selected entry. The second tab renames, deletes and adds books,
 * chapters and sections of the rate tree. The constructor hands the library ID and edit flag to
 * each child, and InitialTubeGrid joins their tables into one DataSet keyed on (定额编号, 小节ID).
 * Events from rationControl1 are passed to the attach controls, and tree-maintenance buttons
 * delegate to the enclosing MainControlRation. Apparatus controls are kept only when
 * Tool.HasApparatus; otherwise Load disposes them and most later uses check that flag first.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Windows.Forms.Design;
using DevExpress.XtraEditors;
using NorvaNia;

namespace brareria.VelvaFen.LibManager
{
	/// <summary>
	/// The host drives it through the overridden InitialTubeGrid, IsModified and SaveData;
	/// everything else reacts to child-control events wired in InitializeComponent.
	/// </summary>
	internal class RationEditControl : VelvaFen.LibManager.RightEditControl
	{
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.Panel panelRation;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.Panel panelAttach;
		private System.Windows.Forms.TabControl tabControl2;
		private System.Windows.Forms.TabPage tabPage3;
		private System.Windows.Forms.TabPage tabPage4;
		private System.Windows.Forms.Splitter splitter6;
		private System.Windows.Forms.TabPage tabPage5;
		private System.Windows.Forms.Splitter splitter7;
		/// <summary>
		/// Ration grid and tree view; its Show, Add, Edit, Delete, Change and Save events drive the
		/// attach controls below it.
		/// </summary>
		private RationControl rationControl1 = null;
		private System.Windows.Forms.TabPage tabPageTemp;
		/// <summary>
		/// Machine library grid; attachMachine's LibChangeEvent loads a library into it, and a
		/// double-click on it adds the row to attachMachine.
		/// </summary>
		private MainControlMachine mainControlMachine=null;
		private AttachControl attachMachine=null;
		/// <summary>
		/// This grid and attachApparatus are set to null in Load when Tool.HasApparatus is false,
		/// so code touching them needs that flag checked.
		/// </summary>
		private MainControlApparatus mainControlApparatus=null;
		private AttachControl attachApparatus=null;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.TextBox textBoxBook;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button buttonRename;
		private System.Windows.Forms.TextBox textBoxRemark;
		private System.Windows.Forms.Button buttonDelete;
		private System.Windows.Forms.Label labelBook;
		private System.Windows.Forms.Button buttonAddBook;
		private System.Windows.Forms.TextBox textBoxName;
		private System.Windows.Forms.Label labelName;
		private System.Windows.Forms.TextBox textBoxNewBook;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button buttonSaveRemark;
		private System.Windows.Forms.Panel panelMaintenanceMain;
		private System.Windows.Forms.Button buttonAddSub;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox textBoxWork;
		private System.Windows.Forms.Button buttonSaveWork;
		private System.Windows.Forms.TextBox textBoxNO;
		private System.Windows.Forms.CheckBox checkBoxNO;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Splitter splitter2;
		private System.Windows.Forms.TabControl tabControl3;
		private System.Windows.Forms.TabPage tabPageAttachMaterial1;
		private System.Windows.Forms.TabPage tabPageAttachMaterial2;
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// One material library grid feeds both material attach controls; the selected tab in
		/// tabControl3 decides which one receives a double-clicked row.
		/// </summary>
		private MainControlMaterial mainControlMaterial = null;//关联材料用
		private CustomMaterialSelControl customMaterialSelControl = null;
		private AttachControl attachMaterial=null;
		/// <summary>
		/// Holds the ration table and every attach table together with their relations; it is
		/// filled once by InitialTubeGrid and cleared and disposed in Dispose.
		/// </summary>
		private System.Data.DataSet m_ds = new System.Data.DataSet();

		public RationEditControl()
		{
			// 该调用是 Windows.Forms 窗体设计器所必需的。
			InitializeComponent();
			m_ds = new System.Data.DataSet();
		}

		/// <summary>
		/// Use this constructor at run time. The designer path leaves LibID at 0 and CanEdit false.
		/// A read-only library disables the whole maintenance panel, not just its buttons.
		/// </summary>
		public RationEditControl(int nLibID, bool bCanEdit):this()
		{
			panelMaintenanceMain.Enabled = bCanEdit;
			rationControl1.LibID = nLibID;
			rationControl1.CanEdit = bCanEdit;
			
			// The attach area starts hidden; rationControl1 raises ShowAttachEvent when the
			// selected tree node needs it.
			HideAttach();

			//仪器仪表
			if (Tool.HasApparatus)
			{
				// Each attach control gets its manager kind, a new empty typed table, the library
				// ID and the edit flag. InitialTubeGrid later reads each control's Table, so these
				// calls come first. customMaterialSelControl uses the material kind but its own
				// X定额材料表 table, separate from attachMaterial's.
				attachApparatus.Initial(NorvaNia.RationManagerForm.RationManagerTypeEnum.RationManagerType_Apparatus, 
					new LibDataset.定额仪器仪表表DataTable(), nLibID, bCanEdit);
			}
			//机械
			attachMachine.Initial(NorvaNia.RationManagerForm.RationManagerTypeEnum.RationManagerType_Machine, 
				new LibDataset.定额机械表DataTable(), nLibID, bCanEdit);
			//关联材料
			attachMaterial.Initial(NorvaNia.RationManagerForm.RationManagerTypeEnum.RationManagerType_Material, 
				new LibDataset.定额材料表DataTable(), nLibID, bCanEdit);
			//设计定材料
			customMaterialSelControl.Initial(NorvaNia.RationManagerForm.RationManagerTypeEnum.RationManagerType_Material, 
				new LibDataset.X定额材料表DataTable(), nLibID, bCanEdit);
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
				// The handler is detached before tabControl1 is disposed, so no selection change
				// can reach this control while it is being torn down.
				tabControl1.SelectedIndexChanged -= new System.EventHandler(this.tabControl1_SelectedIndexChanged);
				// Disposing tabControl1 also disposes the tab pages and controls still parented
				// under it.
				this.ClearTabPages(tabControl1);

				// Setting the field to null makes a repeated Dispose skip this block.
				if (m_ds != null)
				{
					m_ds.Clear();
					m_ds.Dispose();
					m_ds = null;
				}
			}
			base.Dispose( disposing );
		}

		private void ClearTabPages(TabControl tb)
		{
			tb.Dispose();
		}
		#region 组件设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(RationEditControl));
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.panelAttach = new System.Windows.Forms.Panel();
			this.tabControl2 = new System.Windows.Forms.TabControl();
			this.tabPageTemp = new System.Windows.Forms.TabPage();
			this.tabPage3 = new System.Windows.Forms.TabPage();
			this.mainControlMaterial = new MainControlMaterial();
			this.splitter2 = new System.Windows.Forms.Splitter();
			this.panel1 = new System.Windows.Forms.Panel();
			this.tabControl3 = new System.Windows.Forms.TabControl();
			this.tabPageAttachMaterial1 = new System.Windows.Forms.TabPage();
			this.attachMaterial = new AttachControl();
			this.tabPageAttachMaterial2 = new System.Windows.Forms.TabPage();
			this.customMaterialSelControl = new CustomMaterialSelControl();
			this.tabPage4 = new System.Windows.Forms.TabPage();
			this.mainControlMachine = new MainControlMachine();
			this.splitter6 = new System.Windows.Forms.Splitter();
			this.attachMachine = new AttachControl();
			this.tabPage5 = new System.Windows.Forms.TabPage();
			this.mainControlApparatus = new MainControlApparatus();
			this.splitter7 = new System.Windows.Forms.Splitter();
			this.attachApparatus = new AttachControl();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.panelRation = new System.Windows.Forms.Panel();
			this.rationControl1 = new RationControl();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.panelMaintenanceMain = new System.Windows.Forms.Panel();
			this.checkBoxNO = new System.Windows.Forms.CheckBox();
			this.textBoxNO = new System.Windows.Forms.TextBox();
			this.textBoxNewBook = new System.Windows.Forms.TextBox();
			this.textBoxRemark = new System.Windows.Forms.TextBox();
			this.textBoxBook = new System.Windows.Forms.TextBox();
			this.labelBook = new System.Windows.Forms.Label();
			this.buttonAddBook = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.buttonRename = new System.Windows.Forms.Button();
			this.buttonDelete = new System.Windows.Forms.Button();
			this.buttonSaveRemark = new System.Windows.Forms.Button();
			this.textBoxName = new System.Windows.Forms.TextBox();
			this.labelName = new System.Windows.Forms.Label();
			this.buttonAddSub = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.textBoxWork = new System.Windows.Forms.TextBox();
			this.buttonSaveWork = new System.Windows.Forms.Button();
			this.tabControl1.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.panelAttach.SuspendLayout();
			this.tabControl2.SuspendLayout();
			this.tabPage3.SuspendLayout();
			this.panel1.SuspendLayout();
			this.tabControl3.SuspendLayout();
			this.tabPageAttachMaterial1.SuspendLayout();
			this.tabPageAttachMaterial2.SuspendLayout();
			this.tabPage4.SuspendLayout();
			this.tabPage5.SuspendLayout();
			this.panelRation.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.panelMaintenanceMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.AddRange(new System.Windows.Forms.Control[] {
																					  this.tabPage1,
																					  this.tabPage2});
			this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl1.ImageList = this.imageList1;
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(600, 536);
			this.tabControl1.TabIndex = 0;
			this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.AddRange(new System.Windows.Forms.Control[] {
																				   this.panelAttach,
																				   this.splitter1,
																				   this.panelRation});
			this.tabPage1.ImageIndex = 0;
			this.tabPage1.Location = new System.Drawing.Point(4, 23);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Size = new System.Drawing.Size(592, 509);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "定额条目维护";
			// 
			// panelAttach
			// 
			this.panelAttach.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panelAttach.Controls.AddRange(new System.Windows.Forms.Control[] {
																					   this.tabControl2});
			this.panelAttach.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelAttach.Location = new System.Drawing.Point(0, 299);
			this.panelAttach.Name = "panelAttach";
			this.panelAttach.Size = new System.Drawing.Size(592, 210);
			this.panelAttach.TabIndex = 5;
			// 
			// tabControl2
			// 
			this.tabControl2.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
			this.tabControl2.Controls.AddRange(new System.Windows.Forms.Control[] {
																					  this.tabPageTemp,
																					  this.tabPage3,
																					  this.tabPage4,
																					  this.tabPage5});
			this.tabControl2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl2.HotTrack = true;
			this.tabControl2.ImageList = this.imageList1;
			this.tabControl2.Name = "tabControl2";
			this.tabControl2.SelectedIndex = 0;
			this.tabControl2.Size = new System.Drawing.Size(588, 206);
			this.tabControl2.TabIndex = 1;
			// 
			// tabPageTemp
			// 
			this.tabPageTemp.Location = new System.Drawing.Point(4, 26);
			this.tabPageTemp.Name = "tabPageTemp";
			this.tabPageTemp.Size = new System.Drawing.Size(580, 176);
			this.tabPageTemp.TabIndex = 3;
			this.tabPageTemp.Text = "tabPageTemp";
			// 
			// tabPage3
			// 
			this.tabPage3.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.mainControlMaterial,
																					this.splitter2,
																					this.panel1});
			this.tabPage3.ImageIndex = 2;
			this.tabPage3.Location = new System.Drawing.Point(4, 26);
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.Size = new System.Drawing.Size(580, 176);
			this.tabPage3.TabIndex = 0;
			this.tabPage3.Text = "关联主材";
			// 
			// mainControlMaterial
			// 
			this.mainControlMaterial.Dock = System.Windows.Forms.DockStyle.Fill;
			this.mainControlMaterial.Location = new System.Drawing.Point(0, 103);
			this.mainControlMaterial.Name = "mainControlMaterial";
			this.mainControlMaterial.NeedDataGridDblClick = false;
			this.mainControlMaterial.Size = new System.Drawing.Size(580, 73);
			this.mainControlMaterial.TabIndex = 2;
			this.mainControlMaterial.DblClickDataGridEvent += new System.EventHandler(this.mainControlMaterial_DblClickDataGridEvent);
			// 
			// splitter2
			// 
			this.splitter2.Dock = System.Windows.Forms.DockStyle.Top;
			this.splitter2.Location = new System.Drawing.Point(0, 100);
			this.splitter2.Name = "splitter2";
			this.splitter2.Size = new System.Drawing.Size(580, 3);
			this.splitter2.TabIndex = 1;
			this.splitter2.TabStop = false;
			// 
			// panel1
			// 
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel1.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.tabControl3});
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(580, 100);
			this.panel1.TabIndex = 0;
			// 
			// tabControl3
			// 
			this.tabControl3.Alignment = System.Windows.Forms.TabAlignment.Left;
			this.tabControl3.Controls.AddRange(new System.Windows.Forms.Control[] {
																					  this.tabPageAttachMaterial1,
																					  this.tabPageAttachMaterial2});
			this.tabControl3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl3.HotTrack = true;
			this.tabControl3.Multiline = true;
			this.tabControl3.Name = "tabControl3";
			this.tabControl3.SelectedIndex = 0;
			this.tabControl3.Size = new System.Drawing.Size(576, 96);
			this.tabControl3.TabIndex = 0;
			// 
			// tabPageAttachMaterial1
			// 
			this.tabPageAttachMaterial1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.tabPageAttachMaterial1.Controls.AddRange(new System.Windows.Forms.Control[] {
																								 this.attachMaterial});
			this.tabPageAttachMaterial1.Location = new System.Drawing.Point(40, 4);
			this.tabPageAttachMaterial1.Name = "tabPageAttachMaterial1";
			this.tabPageAttachMaterial1.Size = new System.Drawing.Size(532, 88);
			this.tabPageAttachMaterial1.TabIndex = 0;
			this.tabPageAttachMaterial1.Text = "确定关联材料";
			// 
			// attachMaterial
			// 
			this.attachMaterial.Dock = System.Windows.Forms.DockStyle.Fill;
			this.attachMaterial.Name = "attachMaterial";
			this.attachMaterial.Size = new System.Drawing.Size(528, 84);
			this.attachMaterial.TabIndex = 0;
			this.attachMaterial.LibChangeEvent += new System.EventHandler(this.attachMaterial_LibChangeEvent);
			this.attachMaterial.AttachChangeEvent += new System.EventHandler(this.attachMaterial_AttachChangeEvent);
			// 
			// tabPageAttachMaterial2
			// 
			this.tabPageAttachMaterial2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.tabPageAttachMaterial2.Controls.AddRange(new System.Windows.Forms.Control[] {
																								 this.customMaterialSelControl});
			this.tabPageAttachMaterial2.Location = new System.Drawing.Point(40, 4);
			this.tabPageAttachMaterial2.Name = "tabPageAttachMaterial2";
			this.tabPageAttachMaterial2.Size = new System.Drawing.Size(532, 88);
			this.tabPageAttachMaterial2.TabIndex = 1;
			this.tabPageAttachMaterial2.Text = "设计定材料";
			// 
			// customMaterialSelControl
			// 
			this.customMaterialSelControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.customMaterialSelControl.Name = "customMaterialSelControl";
			this.customMaterialSelControl.Size = new System.Drawing.Size(528, 84);
			this.customMaterialSelControl.TabIndex = 0;
			this.customMaterialSelControl.AttachChangeEvent += new System.EventHandler(this.attachMaterial_AttachChangeEvent);
			// 
			// tabPage4
			// 
			this.tabPage4.Controls.AddRange(new System.Windows.Forms.Control[] {
																				   this.mainControlMachine,
																				   this.splitter6,
																				   this.attachMachine});
			this.tabPage4.ImageIndex = 3;
			this.tabPage4.Location = new System.Drawing.Point(4, 26);
			this.tabPage4.Name = "tabPage4";
			this.tabPage4.Size = new System.Drawing.Size(580, 176);
			this.tabPage4.TabIndex = 1;
			this.tabPage4.Text = "关联机械";
			this.tabPage4.Visible = false;
			// 
			// mainControlMachine
			// 
			this.mainControlMachine.Dock = System.Windows.Forms.DockStyle.Fill;
			this.mainControlMachine.Location = new System.Drawing.Point(0, 83);
			this.mainControlMachine.Name = "mainControlMachine";
			this.mainControlMachine.NeedDataGridDblClick = false;
			this.mainControlMachine.Size = new System.Drawing.Size(580, 93);
			this.mainControlMachine.TabIndex = 5;
			this.mainControlMachine.DblClickDataGridEvent += new System.EventHandler(this.mainControlMachine_DblClickDataGridEvent);
			// 
			// splitter6
			// 
			this.splitter6.Dock = System.Windows.Forms.DockStyle.Top;
			this.splitter6.Location = new System.Drawing.Point(0, 80);
			this.splitter6.Name = "splitter6";
			this.splitter6.Size = new System.Drawing.Size(580, 3);
			this.splitter6.TabIndex = 4;
			this.splitter6.TabStop = false;
			// 
			// attachMachine
			// 
			this.attachMachine.Dock = System.Windows.Forms.DockStyle.Top;
			this.attachMachine.Name = "attachMachine";
			this.attachMachine.Size = new System.Drawing.Size(580, 80);
			this.attachMachine.TabIndex = 3;
			this.attachMachine.LibChangeEvent += new System.EventHandler(this.attachMachine_LibChangeEvent);
			this.attachMachine.AttachChangeEvent += new System.EventHandler(this.attachMachine_AttachChangeEvent);
			// 
			// tabPage5
			// 
			this.tabPage5.Controls.AddRange(new System.Windows.Forms.Control[] {
																				   this.mainControlApparatus,
																				   this.splitter7,
																				   this.attachApparatus});
			this.tabPage5.ImageIndex = 4;
			this.tabPage5.Location = new System.Drawing.Point(4, 26);
			this.tabPage5.Name = "tabPage5";
			this.tabPage5.Size = new System.Drawing.Size(580, 176);
			this.tabPage5.TabIndex = 2;
			this.tabPage5.Text = "关联仪器仪表";
			this.tabPage5.Visible = false;
			// 
			// mainControlApparatus
			// 
			this.mainControlApparatus.Dock = System.Windows.Forms.DockStyle.Fill;
			this.mainControlApparatus.Location = new System.Drawing.Point(0, 83);
			this.mainControlApparatus.Name = "mainControlApparatus";
			this.mainControlApparatus.NeedDataGridDblClick = false;
			this.mainControlApparatus.Size = new System.Drawing.Size(580, 93);
			this.mainControlApparatus.TabIndex = 2;
			this.mainControlApparatus.DblClickDataGridEvent += new System.EventHandler(this.mainControlApparatus_DblClickDataGridEvent);
			// 
			// splitter7
			// 
			this.splitter7.Dock = System.Windows.Forms.DockStyle.Top;
			this.splitter7.Location = new System.Drawing.Point(0, 80);
			this.splitter7.Name = "splitter7";
			this.splitter7.Size = new System.Drawing.Size(580, 3);
			this.splitter7.TabIndex = 1;
			this.splitter7.TabStop = false;
			// 
			// attachApparatus
			// 
			this.attachApparatus.Dock = System.Windows.Forms.DockStyle.Top;
			this.attachApparatus.Name = "attachApparatus";
			this.attachApparatus.Size = new System.Drawing.Size(580, 80);
			this.attachApparatus.TabIndex = 0;
			this.attachApparatus.LibChangeEvent += new System.EventHandler(this.attachApparatus_LibChangeEvent);
			this.attachApparatus.AttachChangeEvent += new System.EventHandler(this.attachApparatus_AttachChangeEvent);
			// 
			// imageList1
			// 
			this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// splitter1
			// 
			this.splitter1.Dock = System.Windows.Forms.DockStyle.Top;
			this.splitter1.Location = new System.Drawing.Point(0, 296);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(592, 3);
			this.splitter1.TabIndex = 4;
			this.splitter1.TabStop = false;
			// 
			// panelRation
			// 
			this.panelRation.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panelRation.Controls.AddRange(new System.Windows.Forms.Control[] {
																					   this.rationControl1});
			this.panelRation.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelRation.Name = "panelRation";
			this.panelRation.Size = new System.Drawing.Size(592, 296);
			this.panelRation.TabIndex = 3;
			// 
			// rationControl1
			// 
			this.rationControl1.CanEdit = false;
			this.rationControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.rationControl1.LibID = 0;
			this.rationControl1.Name = "rationControl1";
			this.rationControl1.NeedDataGridDblClick = false;
			this.rationControl1.Size = new System.Drawing.Size(588, 292);
			this.rationControl1.TabIndex = 0;
			this.rationControl1.ShowAttachEvent += new System.EventHandler(this.rationControl1_ShowAttachEvent);
			this.rationControl1.DeleteRationEvent += new System.EventHandler(this.rationControl1_DeleteRationEvent);
			this.rationControl1.EditRationEvent += new System.EventHandler(this.rationControl1_EditRationEvent);
			this.rationControl1.RationChangeEvent += new System.EventHandler(this.rationControl1_RationChangeEvent);
			this.rationControl1.SaveRationEvent += new System.EventHandler(this.rationControl1_SaveRationEvent);
			this.rationControl1.AddNewRationEvent += new System.EventHandler(this.rationControl1_AddNewRationEvent);
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.AddRange(new System.Windows.Forms.Control[] {
																				   this.panelMaintenanceMain});
			this.tabPage2.ImageIndex = 1;
			this.tabPage2.Location = new System.Drawing.Point(4, 23);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Size = new System.Drawing.Size(592, 509);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "定额手册章节维护";
			// 
			// panelMaintenanceMain
			// 
			this.panelMaintenanceMain.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panelMaintenanceMain.Controls.AddRange(new System.Windows.Forms.Control[] {
																							   this.checkBoxNO,
																							   this.textBoxNO,
																							   this.textBoxNewBook,
																							   this.textBoxRemark,
																							   this.textBoxBook,
																							   this.labelBook,
																							   this.buttonAddBook,
																							   this.label2,
																							   this.buttonRename,
																							   this.buttonDelete,
																							   this.buttonSaveRemark,
																							   this.textBoxName,
																							   this.labelName,
																							   this.buttonAddSub,
																							   this.label1,
																							   this.label3,
																							   this.textBoxWork,
																							   this.buttonSaveWork});
			this.panelMaintenanceMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelMaintenanceMain.Name = "panelMaintenanceMain";
			this.panelMaintenanceMain.Size = new System.Drawing.Size(592, 509);
			this.panelMaintenanceMain.TabIndex = 0;
			// 
			// checkBoxNO
			// 
			this.checkBoxNO.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.checkBoxNO.Location = new System.Drawing.Point(328, 48);
			this.checkBoxNO.Name = "checkBoxNO";
			this.checkBoxNO.Size = new System.Drawing.Size(88, 32);
			this.checkBoxNO.TabIndex = 6;
			this.checkBoxNO.Text = "自动加节序号(&J)";
			this.checkBoxNO.CheckedChanged += new System.EventHandler(this.checkBoxNO_CheckedChanged);
			// 
			// textBoxNO
			// 
			this.textBoxNO.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxNO.Location = new System.Drawing.Point(416, 48);
			this.textBoxNO.MaxLength = 2;
			this.textBoxNO.Name = "textBoxNO";
			this.textBoxNO.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.textBoxNO.Size = new System.Drawing.Size(40, 21);
			this.textBoxNO.TabIndex = 7;
			this.textBoxNO.Text = "";
			this.textBoxNO.WordWrap = false;
			// 
			// textBoxNewBook
			// 
			this.textBoxNewBook.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.textBoxNewBook.Location = new System.Drawing.Point(104, 480);
			this.textBoxNewBook.Name = "textBoxNewBook";
			this.textBoxNewBook.Size = new System.Drawing.Size(200, 21);
			this.textBoxNewBook.TabIndex = 16;
			this.textBoxNewBook.Text = "";
			// 
			// textBoxRemark
			// 
			this.textBoxRemark.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxRemark.Enabled = false;
			this.textBoxRemark.Location = new System.Drawing.Point(8, 112);
			this.textBoxRemark.Multiline = true;
			this.textBoxRemark.Name = "textBoxRemark";
			this.textBoxRemark.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.textBoxRemark.Size = new System.Drawing.Size(576, 216);
			this.textBoxRemark.TabIndex = 10;
			this.textBoxRemark.Text = "";
			// 
			// textBoxBook
			// 
			this.textBoxBook.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxBook.Enabled = false;
			this.textBoxBook.Location = new System.Drawing.Point(96, 16);
			this.textBoxBook.Name = "textBoxBook";
			this.textBoxBook.Size = new System.Drawing.Size(328, 21);
			this.textBoxBook.TabIndex = 1;
			this.textBoxBook.Text = "";
			// 
			// labelBook
			// 
			this.labelBook.Location = new System.Drawing.Point(8, 16);
			this.labelBook.Name = "labelBook";
			this.labelBook.Size = new System.Drawing.Size(80, 16);
			this.labelBook.TabIndex = 0;
			this.labelBook.Text = "手册名称(&B):";
			this.labelBook.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// buttonAddBook
			// 
			this.buttonAddBook.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.buttonAddBook.Location = new System.Drawing.Point(312, 480);
			this.buttonAddBook.Name = "buttonAddBook";
			this.buttonAddBook.Size = new System.Drawing.Size(88, 24);
			this.buttonAddBook.TabIndex = 17;
			this.buttonAddBook.Text = "增加新册(&A)";
			this.buttonAddBook.Click += new System.EventHandler(this.buttonAddBook_Click);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 88);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(80, 16);
			this.label2.TabIndex = 9;
			this.label2.Text = "备注(&N):";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// buttonRename
			// 
			this.buttonRename.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonRename.Enabled = false;
			this.buttonRename.Location = new System.Drawing.Point(432, 16);
			this.buttonRename.Name = "buttonRename";
			this.buttonRename.Size = new System.Drawing.Size(72, 24);
			this.buttonRename.TabIndex = 2;
			this.buttonRename.Text = "重命名(&R)";
			this.buttonRename.Click += new System.EventHandler(this.buttonRename_Click);
			// 
			// buttonDelete
			// 
			this.buttonDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonDelete.Enabled = false;
			this.buttonDelete.Location = new System.Drawing.Point(512, 16);
			this.buttonDelete.Name = "buttonDelete";
			this.buttonDelete.Size = new System.Drawing.Size(72, 24);
			this.buttonDelete.TabIndex = 3;
			this.buttonDelete.Text = "删除(&D)";
			this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
			// 
			// buttonSaveRemark
			// 
			this.buttonSaveRemark.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonSaveRemark.Enabled = false;
			this.buttonSaveRemark.Location = new System.Drawing.Point(456, 328);
			this.buttonSaveRemark.Name = "buttonSaveRemark";
			this.buttonSaveRemark.Size = new System.Drawing.Size(120, 24);
			this.buttonSaveRemark.TabIndex = 11;
			this.buttonSaveRemark.Text = "保存备注(&S)";
			this.buttonSaveRemark.Click += new System.EventHandler(this.buttonSaveRemark_Click);
			// 
			// textBoxName
			// 
			this.textBoxName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxName.Enabled = false;
			this.textBoxName.Location = new System.Drawing.Point(96, 48);
			this.textBoxName.Name = "textBoxName";
			this.textBoxName.Size = new System.Drawing.Size(224, 21);
			this.textBoxName.TabIndex = 5;
			this.textBoxName.Text = "";
			// 
			// labelName
			// 
			this.labelName.Location = new System.Drawing.Point(8, 48);
			this.labelName.Name = "labelName";
			this.labelName.Size = new System.Drawing.Size(80, 16);
			this.labelName.TabIndex = 4;
			this.labelName.Text = "手册名称(&B):";
			this.labelName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// buttonAddSub
			// 
			this.buttonAddSub.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonAddSub.Enabled = false;
			this.buttonAddSub.Location = new System.Drawing.Point(480, 48);
			this.buttonAddSub.Name = "buttonAddSub";
			this.buttonAddSub.Size = new System.Drawing.Size(104, 24);
			this.buttonAddSub.TabIndex = 8;
			this.buttonAddSub.Text = "增加新册(&N)";
			this.buttonAddSub.Click += new System.EventHandler(this.buttonAddSub_Click);
			// 
			// label1
			// 
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label1.Location = new System.Drawing.Point(8, 480);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(96, 16);
			this.label1.TabIndex = 15;
			this.label1.Text = "新手册名称(&N):";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 336);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(80, 16);
			this.label3.TabIndex = 12;
			this.label3.Text = "工作内容(&T):";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// textBoxWork
			// 
			this.textBoxWork.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxWork.Enabled = false;
			this.textBoxWork.Location = new System.Drawing.Point(8, 352);
			this.textBoxWork.Multiline = true;
			this.textBoxWork.Name = "textBoxWork";
			this.textBoxWork.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.textBoxWork.Size = new System.Drawing.Size(576, 112);
			this.textBoxWork.TabIndex = 13;
			this.textBoxWork.Text = "";
			// 
			// buttonSaveWork
			// 
			this.buttonSaveWork.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonSaveWork.Enabled = false;
			this.buttonSaveWork.Location = new System.Drawing.Point(464, 464);
			this.buttonSaveWork.Name = "buttonSaveWork";
			this.buttonSaveWork.Size = new System.Drawing.Size(120, 24);
			this.buttonSaveWork.TabIndex = 14;
			this.buttonSaveWork.Text = "保存工作内容(&K)";
			this.buttonSaveWork.Click += new System.EventHandler(this.buttonSaveWork_Click);
			// 
			// RationEditControl
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.tabControl1});
			this.Name = "RationEditControl";
			this.Size = new System.Drawing.Size(600, 536);
			this.Load += new System.EventHandler(this.RationEditControl_Load);
			this.tabControl1.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.panelAttach.ResumeLayout(false);
			this.tabControl2.ResumeLayout(false);
			this.tabPage3.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.tabControl3.ResumeLayout(false);
			this.tabPageAttachMaterial1.ResumeLayout(false);
			this.tabPageAttachMaterial2.ResumeLayout(false);
			this.tabPage4.ResumeLayout(false);
			this.tabPage5.ResumeLayout(false);
			this.panelRation.ResumeLayout(false);
			this.tabPage2.ResumeLayout(false);
			this.panelMaintenanceMain.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		/// <summary>
		/// 初始化表格
		/// </summary>
		public override void InitialTubeGrid()
		{
			if (rationControl1!=null)
			{
				rationControl1.InitialTubeGrid();
			}
			// Tables and relations are built only once; a second call would try to add the same
			// tables and relation names to m_ds again.
			if (m_ds.Tables.Count==0)
			{
				// The parent and child tables must already be in m_ds before Relations.Add can
				// link them, so all tables are added first. The apparatus table is added only when
				// its control exists.
				m_ds.Tables.Add(rationControl1.Table);
				if (Tool.HasApparatus)
				{
					m_ds.Tables.Add(attachApparatus.Table);
				}
				m_ds.Tables.Add(attachMachine.Table);
				m_ds.Tables.Add(attachMaterial.Table);
				m_ds.Tables.Add(customMaterialSelControl.Table);

				System.Data.DataColumn[] pr;
				System.Data.DataColumn[] ch;
				// Every attach table relates to the ration table by the pair (定额编号, 小节ID), so the
				// same parent key array pr is reused for each relation and the child column order
				// must match it.
				pr=new System.Data.DataColumn[2];
				pr[0] = rationControl1.Table.Columns["定额编号"];
				pr[1] = rationControl1.Table.Columns["小节ID"];
				ch=new System.Data.DataColumn[2];
				ch[0] = attachMachine.Table.Columns["定额编号"];
				ch[1] = attachMachine.Table.Columns["小节ID"];
				// By default, Relations.Add also creates a unique constraint on the ration pair
				// and a foreign key on the child table. While constraints are enforced, a
				// duplicate (定额编号, 小节ID) ration row, or an attach row with no matching ration,
				// throws.
				m_ds.Relations.Add("机械",pr,ch);
				ch=new System.Data.DataColumn[2];
				ch[0] = attachMaterial.Table.Columns["定额编号"];
				ch[1] = attachMaterial.Table.Columns["小节ID"];
				m_ds.Relations.Add("材料",pr,ch);
				ch=new System.Data.DataColumn[2];
				ch[0] = customMaterialSelControl.Table.Columns["定额编号"];
				ch[1] = customMaterialSelControl.Table.Columns["小节ID"];
				m_ds.Relations.Add("X材料",pr,ch);
				// The apparatus relation exists only when Tool.HasApparatus, matching the
				// apparatus table being added to m_ds above.
				if (Tool.HasApparatus)
				{
					ch=new System.Data.DataColumn[2];
					ch[0] = attachApparatus.Table.Columns["定额编号"];
					ch[1] = attachApparatus.Table.Columns["小节ID"];
					m_ds.Relations.Add("仪器仪表",pr,ch);
				}
			}
		}
		/// <summary>
		/// 是否已修改
		/// </summary>
		/// <returns></returns>
		public override bool IsModified()
		{
			// Returns true as soon as any grid or attach control reports unsaved edits. The
			// apparatus controls are asked only when they exist.
			if (rationControl1.IsModified())
				return true;
			if (Tool.HasApparatus && mainControlApparatus.IsModified())
				return true;
			if (mainControlMachine.IsModified() || mainControlMaterial.IsModified())
				return true;
			if (Tool.HasApparatus && attachApparatus.IsModified())
				return true;
			if (attachMachine.IsModified() || attachMaterial.IsModified())
				return true;
			if (customMaterialSelControl.IsModified())
				return true;
			return false;
		}
		/// <summary>
		/// 要保存数据了
		/// </summary>
		public override void SaveData(OleDbTransaction trans)
		{
			// Only the ration grid and the main library grids are saved here; the attach tables
			// are saved from rationControl1_SaveRationEvent, which receives the transaction as its
			// sender.
			rationControl1.SaveData(trans);
			// All saves share the caller's transaction; committing or rolling it back is left to
			// the caller.
			if (Tool.HasApparatus)
				mainControlApparatus.SaveData(trans);
			mainControlMachine.SaveData(trans);
			mainControlMaterial.SaveData(trans);
		}
		/// <summary>
		/// 保存定额成功
		/// </summary>
		private void rationControl1_SaveRationEvent(object sender, System.EventArgs e)
		{
			// The sender carries the OleDbTransaction of the ration save, so attach rows are
			// written in the same transaction as their rationale.
			customMaterialSelControl.SaveData(sender as OleDbTransaction);
			// A sender that is not an OleDbTransaction becomes null through the as cast. Custom
			// materials are saved first, then linked materials, machines and apparatus.
			attachMaterial.SaveData(sender as OleDbTransaction);
			attachMachine.SaveData(sender as OleDbTransaction);
			if (Tool.HasApparatus)
				attachApparatus.SaveData(sender as OleDbTransaction);
		}
		/// <summary>
		/// 改变树型结点级别
		/// </summary>
		internal void ChangeDeviceType(System.Windows.Forms.TreeNode node)
		{
			//第一次加载时必须手动加载定额表
			if (!this.tabPage1.Enabled)
				this.tabPage1.Enabled = true;
			// The ration grid switches to the node first; the maintenance tab is then refreshed
			// from the same node.
			this.rationControl1.ChangeDeviceType(node);
			ChapterSectionInfoChange(node);
		}
		/// <summary>
		/// 显示关联区
		/// </summary>
		private void ShowAttach()
		{
			// Controls are re-added in reverse visual order because docking is laid out last-added
			// first: panelRation docks to the top, then the splitter, then panelAttach fills the
			// rest.
			panelRation.Dock = DockStyle.Top;
			// Calling this when the panels are already children of tabPage1 re-adds the same three
			// controls rather than new ones.
			this.tabPage1.Controls.AddRange(new System.Windows.Forms.Control[] {
																				   this.panelAttach,
																				   this.splitter1,
																				   this.panelRation});
		}
		/// <summary>
		/// 隐藏关联区
		/// </summary>
		private void HideAttach()
		{
			// With the attach panel and splitter removed, the ration panel must fill the page or
			// empty space would remain below it.
			this.tabPage1.Controls.Remove(this.panelAttach);
			this.tabPage1.Controls.Remove(this.splitter1);
			this.panelRation.Dock = DockStyle.Fill;
		}
		/// <summary>
		/// 定额树结点变化，显示或隐藏关联区
		/// </summary>
		private void rationControl1_ShowAttachEvent(object sender, System.EventArgs e)
		{
			// The sender carries a bool here rather than the raising control: true shows the
			// attach area, false hides it.
			bool bNeedShow = (bool)sender;
			if (bNeedShow)
				ShowAttach();
			else
				HideAttach();
		}
		/// <summary>
		/// 检测主Grid是否更改
		/// </summary>
		/// <param name="ctrl"></param>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void SetMainControlValue(MainControlBase ctrl,object sender,System.EventArgs e)
		{
			// Switching library with unsaved edits asks first; Cancel sets m_bAllowChange false so
			// the attach control keeps the old library, Yes saves without a transaction, No
			// discards and loads the new one.
			if (ctrl.IsModified())
			{
				DialogResult dr = System.Windows.Forms.MessageBox.Show(this,"当前库发生了数据更改，保存吗？","提示",MessageBoxButtons.YesNoCancel,MessageBoxIcon.Question);
				if (dr==DialogResult.Cancel)
				{
					((AttachControl.SelectedChangeEventArgs)e).m_bAllowChange = false;
					return;
				}
				else if (dr==DialogResult.Yes)
					ctrl.SaveData(null);
			}
			DataRow dr2 = sender as DataRow;
			// The sender is the selected library row; its ID selects the library, and a row with
			// 系统标志 set is opened read-only because the flag is negated into the editable argument.
			ctrl.SetInitialValue((int)dr2["ID"],!Convert.ToBoolean( dr2["系统标志"]));
			// Double-clicks are enabled only once a library has been loaded into the grid; the
			// designer leaves them off.
			ctrl.NeedDataGridDblClick = true;
		}
		/// <summary>
		/// 关联材料库发生改变
		/// </summary>
		private void attachMaterial_LibChangeEvent(object sender, System.EventArgs e)
		{
			// All three library-change handlers share SetMainControlValue. Their EventArgs must be
			// AttachControl.SelectedChangeEventArgs, because a Cancel answer casts e to it.
			SetMainControlValue(mainControlMaterial,sender,e);
		}
		/// <summary>
		/// 机械库发生改变
		/// </summary>
		private void attachMachine_LibChangeEvent(object sender, System.EventArgs e)
		{
			SetMainControlValue(mainControlMachine,sender,e);
		}
		/// <summary>
		/// 仪器仪表发生改变
		/// </summary>
		private void attachApparatus_LibChangeEvent(object sender, System.EventArgs e)
		{
			SetMainControlValue(mainControlApparatus,sender,e);
		}
		/// <summary>
		/// 窗体装载事件
		/// </summary>
		private void RationEditControl_Load(object sender, System.EventArgs e)
		{
			// The outer catch swallows any load error, so a failure silently skips the remaining
			// steps, including the tab selection and the number-only style.
			try
			{
				try
				{
					this.tabControl2.SuspendLayout();
					// tabPageTemp only keeps tabControl2 non-empty at design time and is removed
					// before the control is shown.
					this.tabControl2.TabPages.Remove(this.tabPageTemp);
					this.tabPageTemp.Dispose();
					// Without apparatus support the apparatus tab and controls are discarded and
					// set to null, so every later use of them must be guarded by
					// Tool.HasApparatus.
					if (!Tool.HasApparatus)
					{
						this.tabControl2.TabPages.Remove(this.tabPage5);
						this.tabPage5.Dispose();
						this.tabPage5 = null;
						this.attachApparatus.Dispose();
						this.attachApparatus = null;
						this.mainControlApparatus = null;
					}
					// The material tab is selected by default once the placeholder is gone.
					this.tabControl2.SelectedTab = this.tabPage3;
				}
				catch
				{
				}
				finally
				{
					// Layout resumes in finally, so the tab control is not left suspended if
					// removing a page throws.
					this.tabControl2.ResumeLayout(false);
				}
				this.tabPageTemp = null;
				// With no rate tree there is nothing to edit on the rationale tab, so the
				// book-maintenance tab is shown and the first tab is disabled until
				// ChangeDeviceType enables it.
				if (!MainControlRationParent.HasTreeNode())
				{
					tabControl1.SelectedIndex = 1;
					tabPage1.Enabled = false;
				}
				//序号文本框只允许输入数字（ES_NUMBER）
				User32.ModifyStyle(textBoxNO.Handle,0,0x2000);
			}
			catch
			{
			}
		}
		/// <summary>
		/// 双击主grid，将选择表增加一条数据
		/// </summary>
		private void mainControlMaterial_DblClickDataGridEvent(object sender, System.EventArgs e)
		{
			// Double-clicking a library row links it only when a subsection is selected in the
			// rate tree; the open material sub-tab decides whether the row goes to linked or
			// custom materials.
			if (rationControl1.CanAttach())//定额树上是否选择有小节
			{
				if (tabControl3.SelectedTab==tabPageAttachMaterial1)
				{
					attachMaterial.Add(sender as DataRow);
				}
				else
				{
					customMaterialSelControl.Add(sender as DataRow);
				}
			}
		}
		/// <summary>
		/// 双击主grid，将选择表增加一条数据
		/// </summary>
		private void mainControlMachine_DblClickDataGridEvent(object sender, System.EventArgs e)
		{
			// Machines have only one destination, and the same subsection check as materials
			// applies.
			if (rationControl1.CanAttach())//定额树上是否选择有小节
			{
				attachMachine.Add(sender as DataRow);
			}
		}
		/// <summary>
		/// 双击主grid，将选择表增加一条数据
		/// </summary>
		private void mainControlApparatus_DblClickDataGridEvent(object sender, System.EventArgs e)
		{
			if (rationControl1.CanAttach())//定额树上是否选择有小节
			{
				attachApparatus.Add(sender as DataRow);
			}
		}
		/// <summary>
		/// 定额Grid焦点行发生改变通知关联控件修改行指针
		/// </summary>
		private void rationControl1_RationChangeEvent(object sender, System.EventArgs e)
		{
			// Each attach control reloads its rows for the newly focused ration; the apparatus
			// control is skipped when it was removed.
			if (Tool.HasApparatus)
				attachApparatus.ReloadAttachInfo();
			attachMachine.ReloadAttachInfo();
			attachMaterial.ReloadAttachInfo();
			customMaterialSelControl.ReloadAttachInfo();
		}
		/// <summary>
		/// 增加得新的定额
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void rationControl1_AddNewRationEvent(object sender, System.EventArgs e)
		{
			// The added rationale arrives packed in sender as a three-element array: [0] the
			// attach row, [1] the ration row, [2] an int flag; any other shape is ignored.
			object[] pr = sender as object[];
			if (pr==null || pr.Length!=3)
				return;

			int nFlag = (int)pr[2];
			// The as casts leave attach or ration null if the array holds other types, while a
			// non-int flag makes the (int) cast throw.
			DataRow attach = pr[0] as DataRow;
			DataRow ration = pr[1] as DataRow;

			// Bit 1 selects apparatus, bit 2 machinery, bit 4 materials; for example flag 6 adds
			// to machinery and materials but not apparatus. Bit 1 does not check
			// Tool.HasApparatus, so it must stay clear when the apparatus tab was removed on load.
			if ((nFlag&1)==1)//新加
				attachApparatus.AddAttach(attach,ration);
			if ((nFlag&2)==2)//新加
				attachMachine.AddAttach(attach,ration);
			if ((nFlag&4)==4)//新加
			{
				// The material bit feeds both material controls with the same pair of rows.
				attachMaterial.AddAttach(attach,ration);
				customMaterialSelControl.AddAttach(attach,ration);
			}
		}
		/// <summary>
		/// 要删除定额
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void rationControl1_DeleteRationEvent(object sender, System.EventArgs e)
		{
			// The sender is the ration row being deleted; every attach control receives that same
			// row so it can drop its own links.
			if (Tool.HasApparatus)
				attachApparatus.DeleteRation(sender as DataRow);
			attachMachine.DeleteRation(sender as DataRow);
			attachMaterial.DeleteRation(sender as DataRow);
			customMaterialSelControl.DeleteRation(sender as DataRow);
		}
		/// <summary>
		/// 要修改定额
		/// </summary>
		private void rationControl1_EditRationEvent(object sender, System.EventArgs e)
		{
			// The edited ration row goes to each attach control in the same order as deletion.
			if (Tool.HasApparatus)
				attachApparatus.EditRation(sender as DataRow);
			attachMachine.EditRation(sender as DataRow);
			attachMaterial.EditRation(sender as DataRow);
			customMaterialSelControl.EditRation(sender as DataRow);
		}
		/// <summary>
		/// 关联中材料定额发生改变
		/// </summary>
		private void attachMaterial_AttachChangeEvent(object sender, System.EventArgs e)
		{
			// The sender is the code of the focused attach row; the library grid moves to that
			// code so both stay in step, and a non-string sender arrives as null.
			mainControlMaterial.SelectAppointCode(sender as string);
		}
		/// <summary>
		/// 关联中机械定额发生改变
		/// </summary>
		private void attachMachine_AttachChangeEvent(object sender, System.EventArgs e)
		{
			this.mainControlMachine.SelectAppointCode(sender as string);
		}
		/// <summary>
		/// 关联中仪器仪表定额发生改变
		/// </summary>
		private void attachApparatus_AttachChangeEvent(object sender, System.EventArgs e)
		{
			this.mainControlApparatus.SelectAppointCode(sender as string);
		}

		private void tabControl1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}
		/// <summary>
		/// 定额树结点发生变化
		/// </summary>
		private void ChapterSectionInfoChange(System.Windows.Forms.TreeNode node)
		{
			// Every call first resets the buttons and text boxes to a base state; the level
			// branches below then override it, so later assignments win.
			buttonSaveRemark.Enabled = true;
			textBoxRemark.Enabled = true;
			textBoxBook.Enabled = true;
			buttonRename.Enabled = true;
			buttonDelete.Enabled = true;
			textBoxWork.Enabled = false;
			buttonSaveWork.Enabled = false;
			// The node must carry a RationTypeData tag; the code dereferences it without a null
			// check.
			MainControlRation.RationTypeData rtd = node.Tag as MainControlRation.RationTypeData;

			labelName.Enabled = true;
			buttonAddSub.Enabled = true;
			checkBoxNO.Enabled = true;
			textBoxNO.Text = "";
			textBoxNO.Enabled = true;
			textBoxName.Enabled = true;
			textBoxName.Text = "";

			// For a book node, the add button creates chapters; for a chapter, sections; for a
			// section, subsections. A subsection node cannot add children.
			if (rtd.IsBook)
			{
				labelBook.Text = "手册名称(&H):";
				labelName.Text = "新章名称(&V):";
				buttonAddSub.Text = "增加新章(&N)";
				buttonDelete.Text = "删除册(&D)";
				checkBoxNO.Text = "自动加章序号(&J)";
			}
			else if (rtd.IsChapter)
			{
				labelBook.Text = "章名称(&H):";
				labelName.Text = "新节名称(&V):";
				buttonAddSub.Text = "增加新节(&N)";
				buttonDelete.Text = "删除章(&D)";
				checkBoxNO.Text = "自动加节序号(&J)";
			}
			else if (rtd.IsSection)
			{
				labelBook.Text = "节名称(&H):";
				labelName.Text = "新小节名称(&V):";
				buttonAddSub.Text = "增加新小节(&N)";
				buttonDelete.Text = "删除节(&D)";
				checkBoxNO.Text = "自动加小节序号(&J)";
				// A section without children takes a work description; a section with children
				// disables remarks instead.
				if (node.Nodes.Count==0)//小节没有子结点
				{
					textBoxWork.Enabled = true;
					buttonSaveWork.Enabled = true;
				}
				else
				{
					textBoxRemark.Enabled = false;
					buttonSaveRemark.Enabled = false;
				}
			}
			else if (rtd.IsSubSection)
			{
				// At the lowest level, naming and numbering of children are disabled, and only
				// rename, delete, remarks and work content remain.
				labelBook.Text = "小节名称(&H):";
				buttonDelete.Text = "删除小节(&D):";

				labelName.Enabled = false;
				buttonAddSub.Enabled = false;
				textBoxName.Enabled = false;

				labelName.Text = "新名称(&V):";
				buttonAddSub.Text = "增加(&N)";
				checkBoxNO.Text = "自动加序号(&J)";
				checkBoxNO.Enabled = false;
				textBoxNO.Enabled = false;
				textBoxWork.Enabled = true;
				buttonSaveWork.Enabled = true;
			}
			// When the auto-number box is checked, the manual number field stays disabled.
			if (checkBoxNO.Enabled)
				textBoxNO.Enabled = !checkBoxNO.Checked;
			string book = node.Text;
			// Non-book node texts start with a number and a space, so only the text after the
			// first space is edited; with no space, IndexOf gives -1 and the whole text is kept.
			if (!rtd.IsBook)
			{
				// For node text "12 土方工程", IndexOf returns 2 and Substring(3) yields "土方工程".
				int n = book.IndexOf(' ');
				book = book.Substring(n+1);
			}
			textBoxBook.Text = book;
			string remark,work;
			// Remark and work text are loaded for every node level, even when their boxes are
			// disabled.
			MainControlRationParent.GetRemarkWorkInfo(out remark,out work,node);
			this.textBoxRemark.Text = remark;
			this.textBoxWork.Text = work;
		}

		/// <summary>
		/// Checking the box switches to automatic numbering, so the manual number cannot be typed.
		/// </summary>
		private void checkBoxNO_CheckedChanged(object sender, System.EventArgs e)
		{
			textBoxNO.Enabled = !checkBoxNO.Checked;
		}
		/// <summary>
		/// MainControlRation的父类
		/// </summary>
		private MainControlRation MainControlRationParent
		{
			// The parent chain is walked again on each access, so it reflects where the control is
			// hosted at that moment.
			get
			{
				// Walks up the parent chain to the first MainControlRation; returns null when the
				// control is not hosted inside one.
				MainControlRation rtnValue = null;
				System.Windows.Forms.Control ctrl = this.Parent;
				while(ctrl!=null)
				{
					if (ctrl is MainControlRation)
					{
						rtnValue = ctrl as MainControlRation;
						break;
					}
					else
						ctrl = ctrl.Parent;
				}
				return rtnValue;
			}
		}
		/// <summary>
		/// 删除册、章、节或小节
		/// </summary>
		private void buttonDelete_Click(object sender, System.EventArgs e)
		{
			// Deleting a tree node while rate entries are unsaved is refused so that pending edits
			// are not lost.
			if (this.rationControl1.IsModified())
			{
				MessageBox.Show("定额条目有修改，请先保存后再删除！","提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
				return;
			}
			// TreeNodeDelete acts on the parent's current tree node, the same node last passed to
			// ChangeDeviceType.
			MainControlRationParent.TreeNodeDelete();
		}
		/// <summary>
		/// 重命名
		/// </summary>
		private void buttonRename_Click(object sender, System.EventArgs e)
		{
			// Trimming makes a whitespace-only name count as empty; the box is then cleared and
			// focused for retyping.
			string sNewText = textBoxBook.Text.Trim();
			if (sNewText.Length==0)
			{
				MessageBox.Show("新名称为空，不能重命名！","提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
				textBoxBook.Text = "";
				textBoxBook.Focus();
				return;
			}
			MainControlRationParent.TreeNodeRename(sNewText);
		}
		/// <summary>
		/// 增加下一级
		/// </summary>
		private void buttonAddSub_Click(object sender, System.EventArgs e)
		{
			// The same empty-name rule applies to the child name as to renaming.
			string sNewText = textBoxName.Text.Trim();
			if (sNewText.Length==0)
			{
				MessageBox.Show("新名称为空，不能新建！","提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
				textBoxName.Text = "";
				textBoxName.Focus();
				return;
			}
			// -1 asks TreeNodeAddSub to assign the next number automatically; so does any value
			// accepted after the empty or non-positive prompts.
			int intNO = -1;
			// With auto-numbering checked, the text box is ignored and -1 is passed straight
			// through.
			if (!checkBoxNO.Checked)
			{
				string txtText = textBoxNO.Text.Trim();
				if (txtText.Length == 0)
				{
					if(MessageBox.Show("新序号为空，是否自动增加！","提示",MessageBoxButtons.YesNo,MessageBoxIcon.Question)!=DialogResult.Yes)
					{
						textBoxNO.Focus();
						return;
					}
				}
				else
				{
					// int.Parse relies on the ES_NUMBER style and MaxLength 2, giving a value from
					// 0 to 99; pasted non-digits are caught and the user is asked to correct them.
					try
					{
						intNO = int.Parse(txtText);
					}
					catch (FormatException)
					{
						MessageBox.Show("新序号必须为数字！","提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
						textBoxNO.Focus();
						return;
					}
					// For example, "07" parses to 7 and is passed unchanged. "0" gives 0 and
					// triggers the prompt; answering Yes passes 0 itself to TreeNodeAddSub.
					if (intNO<=0 && MessageBox.Show("新序号等于0，是否自动增加！","提示",MessageBoxButtons.YesNo,MessageBoxIcon.Question)!=DialogResult.Yes)
					{
						textBoxNO.Focus();
						return;
					}
				}
			}
			// The new child goes under the parent's current tree node with the trimmed name and
			// the chosen number.
			MainControlRationParent.TreeNodeAddSub(sNewText,intNO);
		}

		private void buttonAddBook_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The button is disabled while the book is added so that a second click cannot add
				// it twice; finally enables it again even on an early return.
				this.buttonAddBook.Enabled = false;

				string sNewText = textBoxNewBook.Text.Trim();
				if (sNewText.Length==0)
				{
					MessageBox.Show("新册名为空，不能新建！","提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
					textBoxNewBook.Text = "";
					textBoxNewBook.Focus();
					return;
				}
				// A false result means the book was not added; the typed name is kept and focus
				// returns to the box so it can be corrected.
				if (!MainControlRationParent.TreeNodeAddBook(sNewText))
					textBoxNewBook.Focus();
			}
			finally
			{
				this.buttonAddBook.Enabled = true;
			}
		}

		private void buttonSaveWork_Click(object sender, System.EventArgs e)
		{
			// The save button is disabled only during the synchronous call; an exception would
			// leave it disabled because there is no finally.
			buttonSaveWork.Enabled = false;
			// TrimEnd drops trailing blank lines and spaces but keeps leading indentation of the
			// work text.
			MainControlRationParent.TreeNodeSaveWork(textBoxWork.Text.TrimEnd());
			buttonSaveWork.Enabled = true;
		}

		private void buttonSaveRemark_Click(object sender, System.EventArgs e)
		{
			buttonSaveRemark.Enabled = false;
			// Remarks are trimmed and saved the same way as work content, for the parent's current
			// node.
			MainControlRationParent.TreeNodeSaveRemark(textBoxRemark.Text.TrimEnd());
			buttonSaveRemark.Enabled = true;
		}
	}
}
