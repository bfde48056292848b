/*
 * Builds a bottom-tabbed layout with two trees and one grid with eight table styles.
 */
using System;
using System.Windows.Forms;
using QuameDex;
using NorvaNia;
namespace brareria
{
	public partial class 主视图控件 : 主视图控件基类
	{
		/// <summary>
		/// Layout stays suspended until every child is configured.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(主视图控件));
			this.panel_MainWnd = new System.Windows.Forms.Panel();
			this.tabControl_Main = new System.Windows.Forms.TabControl();
			this.tabPage_Project = new GARLETORTabPage();
			this.panel_MainUp = new System.Windows.Forms.Panel();
			this.panel_UpRightView = new System.Windows.Forms.Panel();
			this.splitter_UpVertical = new System.Windows.Forms.Splitter();
			this.panelUpLeft = new System.Windows.Forms.Panel();
			this.treeView_LeftUpControl = new System.Windows.Forms.TreeView();
			this.imageList_LeftUpTree = new System.Windows.Forms.ImageList(this.components);
			this.splitter_MainHorizon = new System.Windows.Forms.Splitter();
			this.panel_MainBottom = new System.Windows.Forms.Panel();
			this.dataGrid_BottomRightView = new GARLETORClickableDataGrid();
			this.dataGridTableStyle_Code = new System.Windows.Forms.DataGridTableStyle();
			this.dataGridTextBoxColumn_CodeNO = new GARLETORTextBoxColumn();
			this.dataGridTextBoxColumn_CodeName = new GARLETORTextBoxColumn();
			this.dataGridTextBoxColumn_CodeUnit = new GARLETORTextBoxColumn();
			this.dataGridTextBoxColumn_CodeJG = new GARLETORTextBoxColumn();
			this.dataGridTextBoxColumnCodePG = new GARLETORTextBoxColumn();
			this.dataGridTableStyle_Mahine = new System.Windows.Forms.DataGridTableStyle();
			this.dataGridTextBoxColumn_MachineCodeNO = new GARLETORTextBoxColumn();
			this.dataGridTextBoxColumn_MachineNo = new GARLETORTextBoxColumn();
			this.dataGridTextBoxColumn_MachineName = new GARLETORTextBoxColumn();
			this.dataGridTextBoxColumn_MachineType = new GARLETORTextBoxColumn();
			this.dataGridTextBoxColumn_MachineUnit = new GARLETORTextBoxColumn();
			this.dataGridTextBoxColumn_MachineNumber = new GARLETORTextBoxColumn();
			this.dataGridTextBoxColumn_Price = new GARLETORTextBoxColumn();
			this.dataGridTextBoxColumn_MachineRemark = new GARLETORTextBoxColumn();
			this.dataGridTableStyle_SmallBuild = new System.Windows.Forms.DataGridTableStyle();
			this.dataGridTextBoxColumn_SmallBH = new GARLETORTextBoxColumn();
			this.dataGridTextBoxColumn_SmallName = new GARLETORTextBoxColumn();
			this.dataGridTextBoxColumn_SmallUnit = new GARLETORTextBoxColumn();
			this.dataGridTextBoxColumn_SmallPrice = new GARLETORTextBoxColumn();
			this.dataGridTextBoxColumn_SmallRemark = new GARLETORTextBoxColumn();
			this.dataGridTableStyle_Device = new System.Windows.Forms.DataGridTableStyle();
			this.dataGridTextBoxColumn_DeviceGB = new GARLETORTextBoxColumn();
			this.dataGridTextBoxColumn_DeviceBB = new GARLETORTextBoxColumn();
			this.dataGridTextBoxColumn_DeviceName = new GARLETORTextBoxColumn();
			this.dataGridTextBoxColumn_DeviceGGXH = new GARLETORTextBoxColumn();
			this.dataGridTextBoxColumn_DeviceUnit = new GARLETORTextBoxColumn();
			this.dataGridTextBoxColumn_DevicePrice = new GARLETORTextBoxColumn();
			this.dataGridTextBoxColumn_DeviceRemark = new GARLETORTextBoxColumn();
			this.dataGridTableStyle_Material = new System.Windows.Forms.DataGridTableStyle();
			this.dataGridTextBoxColumn_GB = new GARLETORTextBoxColumn();
			this.dataGridTextBoxColumn_BB = new GARLETORTextBoxColumn();
			this.dataGridTextBoxColumn_Name = new GARLETORTextBoxColumn();
			this.dataGridTextBoxColumn_GGXH = new GARLETORTextBoxColumn();
			this.dataGridTextBoxColumn_Unit = new GARLETORTextBoxColumn();
			this.dataGridTextBoxColumn_MPrice = new GARLETORTextBoxColumn();
			this.dataGridTextBoxColumn_Remark = new GARLETORTextBoxColumn();
			this.dataGridTableStyle_YJMaterial = new System.Windows.Forms.DataGridTableStyle();
			this.dataGridTextBoxColumn_YJMBM = new GARLETORTextBoxColumn();
			this.dataGridTextBoxColumn_YJMName = new GARLETORTextBoxColumn();
			this.dataGridTextBoxColumn_YJMFName = new GARLETORTextBoxColumn();
			this.dataGridTextBoxColumn_YJMGGXH = new GARLETORTextBoxColumn();
			this.dataGridTextBoxColumn_YJMUnit = new GARLETORTextBoxColumn();
			this.dataGridTextBoxColumn_YJMPrice = new GARLETORTextBoxColumn();
			this.dataGridTextBoxColumn_YJMRemark = new GARLETORTextBoxColumn();
			this.dataGridTableStyle_YJDEVICE = new System.Windows.Forms.DataGridTableStyle();
			this.dataGridTextBoxColumn_YJDBM = new GARLETORTextBoxColumn();
			this.dataGridTextBoxColumn_YJDName = new GARLETORTextBoxColumn();
			this.dataGridTextBoxColumn_YJDFName = new GARLETORTextBoxColumn();
			this.dataGridTextBoxColumn_YJDGGXH = new GARLETORTextBoxColumn();
			this.dataGridTextBoxColumn_YJDUnit = new GARLETORTextBoxColumn();
			this.dataGridTextBoxColumn_YIDPrice = new GARLETORTextBoxColumn();
			this.dataGridTextBoxColumn_YJDRemark = new GARLETORTextBoxColumn();
			this.dataGridTableStyle_TrueMachine = new System.Windows.Forms.DataGridTableStyle();
			this.dataGridTextBoxColumn1 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn2 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn3 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn4 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn5 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn6 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn7 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.splitter_BottomVertical = new System.Windows.Forms.Splitter();
			this.panelBottomLeft = new System.Windows.Forms.Panel();
			this.treeView_BottomLeftView = new System.Windows.Forms.TreeView();
			this.imageList_LeftDownControl = new System.Windows.Forms.ImageList(this.components);
			this.tabPage_SysMain = new GARLETORTabPage();
			this.imageList_TabImage = new System.Windows.Forms.ImageList(this.components);
			this.contextMenu_LeftControl = new System.Windows.Forms.ContextMenu();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.imageList_ControlTab = new System.Windows.Forms.ImageList(this.components);
			this.panel_MainWnd.SuspendLayout();
			this.tabControl_Main.SuspendLayout();
			this.tabPage_Project.SuspendLayout();
			this.panel_MainUp.SuspendLayout();
			this.panelUpLeft.SuspendLayout();
			this.panel_MainBottom.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid_BottomRightView)).BeginInit();
			this.panelBottomLeft.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel_MainWnd
			// 
			this.panel_MainWnd.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel_MainWnd.Controls.AddRange(new System.Windows.Forms.Control[] {
																						 this.tabControl_Main});
			this.panel_MainWnd.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel_MainWnd.Name = "panel_MainWnd";
			this.panel_MainWnd.Size = new System.Drawing.Size(696, 400);
			this.panel_MainWnd.TabIndex = 5;
			// 
			// tabControl_Main
			// 
			this.tabControl_Main.Alignment = System.Windows.Forms.TabAlignment.Bottom;
			this.tabControl_Main.Controls.AddRange(new System.Windows.Forms.Control[] {
																						  this.tabPage_Project,
																						  this.tabPage_SysMain});
			this.tabControl_Main.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl_Main.HotTrack = true;
			this.tabControl_Main.ImageList = this.imageList_TabImage;
			this.tabControl_Main.Name = "tabControl_Main";
			this.tabControl_Main.SelectedIndex = 0;
			this.tabControl_Main.Size = new System.Drawing.Size(692, 396);
			this.tabControl_Main.TabIndex = 4;
			this.tabControl_Main.SelectedIndexChanged += new System.EventHandler(this.tabControl_Main_SelectedIndexChanged);
			// 
			// tabPage_Project
			// 
			this.tabPage_Project.Controls.AddRange(new System.Windows.Forms.Control[] {
																						  this.panel_MainUp,
																						  this.splitter_MainHorizon,
																						  this.panel_MainBottom});
			this.tabPage_Project.ImageIndex = 0;
			this.tabPage_Project.IsModified = false;
			this.tabPage_Project.Location = new System.Drawing.Point(4, 4);
			this.tabPage_Project.Name = "tabPage_Project";
			this.tabPage_Project.Size = new System.Drawing.Size(684, 369);
			this.tabPage_Project.TabIndex = 0;
			this.tabPage_Project.Text = "工程数据";
			this.tabPage_Project.ToolTipText = "处理概预算工程数据";
			// 
			// panel_MainUp
			// 
			this.panel_MainUp.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel_MainUp.Controls.AddRange(new System.Windows.Forms.Control[] {
																					   this.panel_UpRightView,
																					   this.splitter_UpVertical,
																					   this.panelUpLeft});
			this.panel_MainUp.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel_MainUp.Name = "panel_MainUp";
			this.panel_MainUp.Size = new System.Drawing.Size(684, 230);
			this.panel_MainUp.TabIndex = 8;
			// 
			// panel_UpRightView
			// 
			this.panel_UpRightView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel_UpRightView.Location = new System.Drawing.Point(171, 0);
			this.panel_UpRightView.Name = "panel_UpRightView";
			this.panel_UpRightView.Size = new System.Drawing.Size(509, 226);
			this.panel_UpRightView.TabIndex = 14;
			// 
			// splitter_UpVertical
			// 
			this.splitter_UpVertical.Location = new System.Drawing.Point(168, 0);
			this.splitter_UpVertical.Name = "splitter_UpVertical";
			this.splitter_UpVertical.Size = new System.Drawing.Size(3, 226);
			this.splitter_UpVertical.TabIndex = 13;
			this.splitter_UpVertical.TabStop = false;
			// 
			// panelUpLeft
			// 
			this.panelUpLeft.Controls.AddRange(new System.Windows.Forms.Control[] {
																					  this.treeView_LeftUpControl});
			this.panelUpLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelUpLeft.Name = "panelUpLeft";
			this.panelUpLeft.Size = new System.Drawing.Size(168, 226);
			this.panelUpLeft.TabIndex = 0;
			// 
			// treeView_LeftUpControl
			// 
			this.treeView_LeftUpControl.BackColor = System.Drawing.SystemColors.Info;
			this.treeView_LeftUpControl.Cursor = System.Windows.Forms.Cursors.Default;
			this.treeView_LeftUpControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeView_LeftUpControl.FullRowSelect = true;
			this.treeView_LeftUpControl.HideSelection = false;
			this.treeView_LeftUpControl.ImageList = this.imageList_LeftUpTree;
			this.treeView_LeftUpControl.Indent = 19;
			this.treeView_LeftUpControl.ItemHeight = 20;
			this.treeView_LeftUpControl.Name = "treeView_LeftUpControl";
			this.treeView_LeftUpControl.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
																							   new System.Windows.Forms.TreeNode("建立建设项目...", 1, 1),
																							   new System.Windows.Forms.TreeNode("单项综合信息...", 1, 1)});
			this.treeView_LeftUpControl.ShowRootLines = false;
			this.treeView_LeftUpControl.Size = new System.Drawing.Size(168, 226);
			this.treeView_LeftUpControl.TabIndex = 12;
			this.treeView_LeftUpControl.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeView_LeftUpControl_MouseDown);
			this.treeView_LeftUpControl.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView_LeftUpControl_AfterSelect);
			this.treeView_LeftUpControl.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeView_LeftUpControl_BeforeSelect);
			this.treeView_LeftUpControl.BeforeCollapse += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeView_LeftUpControl_BeforeCollapse);
			this.treeView_LeftUpControl.MouseMove += new System.Windows.Forms.MouseEventHandler(this.treeView_LeftUpControl_MouseMove);
			// 
			// imageList_LeftUpTree
			// 
			this.imageList_LeftUpTree.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.imageList_LeftUpTree.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList_LeftUpTree.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList_LeftUpTree.ImageStream")));
			this.imageList_LeftUpTree.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// splitter_MainHorizon
			// 
			this.splitter_MainHorizon.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.splitter_MainHorizon.Location = new System.Drawing.Point(0, 230);
			this.splitter_MainHorizon.Name = "splitter_MainHorizon";
			this.splitter_MainHorizon.Size = new System.Drawing.Size(684, 3);
			this.splitter_MainHorizon.TabIndex = 6;
			this.splitter_MainHorizon.TabStop = false;
			// 
			// panel_MainBottom
			// 
			this.panel_MainBottom.Controls.AddRange(new System.Windows.Forms.Control[] {
																						   this.dataGrid_BottomRightView,
																						   this.splitter_BottomVertical,
																						   this.panelBottomLeft});
			this.panel_MainBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel_MainBottom.Location = new System.Drawing.Point(0, 233);
			this.panel_MainBottom.Name = "panel_MainBottom";
			this.panel_MainBottom.Size = new System.Drawing.Size(684, 136);
			this.panel_MainBottom.TabIndex = 5;
			// 
			// dataGrid_BottomRightView
			// 
			this.dataGrid_BottomRightView.AllowNavigation = false;
			this.dataGrid_BottomRightView.BackgroundColor = System.Drawing.SystemColors.Window;
			this.dataGrid_BottomRightView.ColumnWidthFixed = false;
			this.dataGrid_BottomRightView.DataMember = "";
			this.dataGrid_BottomRightView.DefaultFilter = "";
			this.dataGrid_BottomRightView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGrid_BottomRightView.FullRowSelect = true;
			this.dataGrid_BottomRightView.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGrid_BottomRightView.Location = new System.Drawing.Point(171, 0);
			this.dataGrid_BottomRightView.Name = "dataGrid_BottomRightView";
			this.dataGrid_BottomRightView.NeedFilter = true;
			this.dataGrid_BottomRightView.RowHeaderWidth = 7;
			this.dataGrid_BottomRightView.RowHeightFixed = true;
			this.dataGrid_BottomRightView.Size = new System.Drawing.Size(513, 136);
			this.dataGrid_BottomRightView.TabIndex = 14;
			this.dataGrid_BottomRightView.TreatDblClickRow = true;
			this.dataGrid_BottomRightView.TreatEnterToTab = false;
			this.dataGrid_BottomRightView.ValueChangingEvent += new TurbDataGrid.ValueChangeEventHandler(this.dataGrid_BottomRightView_ValueChangingEvent);
			this.dataGrid_BottomRightView.FilterValuesRequestEvent += new TurbDataGrid.FilterValuesRequestEventHandler(this.dataGrid_BottomRightView_FilterValuesRequestEvent);
			this.dataGrid_BottomRightView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGrid_BottomRightView_KeyDown);
			this.dataGrid_BottomRightView.ValueChangedEvent += new System.EventHandler(this.dataGrid_BottomRightView_ValueChangedEvent);
			this.dataGrid_BottomRightView.CurrentCellChanged += new System.EventHandler(this.dataGrid_BottomRightView_CurrentCellChanged);
			this.dataGrid_BottomRightView.FilterRequestEvent += new TurbDataGrid.FilterRequestEventHandler(this.dataGrid_BottomRightView_FilterRequestEvent);
			this.dataGrid_BottomRightView.DblClickRow += new System.EventHandler(this.dataGrid_BottomRightView_DoubleClick);
			// 
			// dataGridTableStyle_Code
			// 
			this.dataGridTableStyle_Code.AllowSorting = false;
			this.dataGridTableStyle_Code.DataGrid = this.dataGrid_BottomRightView;
			this.dataGridTableStyle_Code.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
																													   this.dataGridTextBoxColumn_CodeNO,
																													   this.dataGridTextBoxColumn_CodeName,
																													   this.dataGridTextBoxColumn_CodeUnit,
																													   this.dataGridTextBoxColumn_CodeJG,
																													   this.dataGridTextBoxColumnCodePG});
			this.dataGridTableStyle_Code.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGridTableStyle_Code.MappingName = "CODETABLE";
			this.dataGridTableStyle_Code.RowHeaderWidth = 7;
			// 
			// dataGridTextBoxColumn_CodeNO
			// 
			this.dataGridTextBoxColumn_CodeNO.BrushColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(245)), ((System.Byte)(245)));
			this.dataGridTextBoxColumn_CodeNO.Col = 0;
			this.dataGridTextBoxColumn_CodeNO.Format = "";
			this.dataGridTextBoxColumn_CodeNO.FormatInfo = null;
			this.dataGridTextBoxColumn_CodeNO.HeaderText = "定额编号";
			this.dataGridTextBoxColumn_CodeNO.MappingName = "定额编号";
			this.dataGridTextBoxColumn_CodeNO.NullText = "";
			this.dataGridTextBoxColumn_CodeNO.Width = 70;
			// 
			// dataGridTextBoxColumn_CodeName
			// 
			this.dataGridTextBoxColumn_CodeName.BrushColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(245)), ((System.Byte)(245)));
			this.dataGridTextBoxColumn_CodeName.Col = 1;
			this.dataGridTextBoxColumn_CodeName.Format = "";
			this.dataGridTextBoxColumn_CodeName.FormatInfo = null;
			this.dataGridTextBoxColumn_CodeName.HeaderText = "定额名称";
			this.dataGridTextBoxColumn_CodeName.MappingName = "条目名称";
			this.dataGridTextBoxColumn_CodeName.NullText = "";
			this.dataGridTextBoxColumn_CodeName.Width = 300;
			// 
			// dataGridTextBoxColumn_CodeUnit
			// 
			this.dataGridTextBoxColumn_CodeUnit.BrushColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(245)), ((System.Byte)(245)));
			this.dataGridTextBoxColumn_CodeUnit.Col = 2;
			this.dataGridTextBoxColumn_CodeUnit.Format = "";
			this.dataGridTextBoxColumn_CodeUnit.FormatInfo = null;
			this.dataGridTextBoxColumn_CodeUnit.HeaderText = "单位";
			this.dataGridTextBoxColumn_CodeUnit.MappingName = "单位";
			this.dataGridTextBoxColumn_CodeUnit.NullText = "";
			this.dataGridTextBoxColumn_CodeUnit.Width = 75;
			// 
			// dataGridTextBoxColumn_CodeJG
			// 
			this.dataGridTextBoxColumn_CodeJG.BrushColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(245)), ((System.Byte)(245)));
			this.dataGridTextBoxColumn_CodeJG.Col = 3;
			this.dataGridTextBoxColumn_CodeJG.Format = "#,#.##";
			this.dataGridTextBoxColumn_CodeJG.FormatInfo = null;
			this.dataGridTextBoxColumn_CodeJG.HeaderText = "技工工日";
			this.dataGridTextBoxColumn_CodeJG.MappingName = "技工工日";
			this.dataGridTextBoxColumn_CodeJG.NullText = "0";
			this.dataGridTextBoxColumn_CodeJG.Width = 50;
			// 
			// dataGridTextBoxColumnCodePG
			// 
			this.dataGridTextBoxColumnCodePG.BrushColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(245)), ((System.Byte)(245)));
			this.dataGridTextBoxColumnCodePG.Col = 4;
			this.dataGridTextBoxColumnCodePG.Format = "#,#.##";
			this.dataGridTextBoxColumnCodePG.FormatInfo = null;
			this.dataGridTextBoxColumnCodePG.HeaderText = "普工工日";
			this.dataGridTextBoxColumnCodePG.MappingName = "普工工日";
			this.dataGridTextBoxColumnCodePG.NullText = "0";
			this.dataGridTextBoxColumnCodePG.Width = 50;
			// 
			// dataGridTableStyle_Mahine
			// 
			this.dataGridTableStyle_Mahine.AllowSorting = false;
			this.dataGridTableStyle_Mahine.DataGrid = this.dataGrid_BottomRightView;
			this.dataGridTableStyle_Mahine.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
																														this.dataGridTextBoxColumn_MachineCodeNO,
																														this.dataGridTextBoxColumn_MachineNo,
																														this.dataGridTextBoxColumn_MachineName,
																														this.dataGridTextBoxColumn_MachineType,
																														this.dataGridTextBoxColumn_MachineUnit,
																														this.dataGridTextBoxColumn_MachineNumber,
																														this.dataGridTextBoxColumn_Price,
																														this.dataGridTextBoxColumn_MachineRemark});
			this.dataGridTableStyle_Mahine.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGridTableStyle_Mahine.MappingName = "MACHINETABLE";
			this.dataGridTableStyle_Mahine.RowHeaderWidth = 7;
			// 
			// dataGridTextBoxColumn_MachineCodeNO
			// 
			this.dataGridTextBoxColumn_MachineCodeNO.BrushColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(245)), ((System.Byte)(245)));
			this.dataGridTextBoxColumn_MachineCodeNO.Col = 0;
			this.dataGridTextBoxColumn_MachineCodeNO.Format = "";
			this.dataGridTextBoxColumn_MachineCodeNO.FormatInfo = null;
			this.dataGridTextBoxColumn_MachineCodeNO.HeaderText = "定额编号";
			this.dataGridTextBoxColumn_MachineCodeNO.MappingName = "定额编号";
			this.dataGridTextBoxColumn_MachineCodeNO.NullText = "";
			this.dataGridTextBoxColumn_MachineCodeNO.Width = 65;
			// 
			// dataGridTextBoxColumn_MachineNo
			// 
			this.dataGridTextBoxColumn_MachineNo.BrushColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(245)), ((System.Byte)(245)));
			this.dataGridTextBoxColumn_MachineNo.Col = 1;
			this.dataGridTextBoxColumn_MachineNo.Format = "";
			this.dataGridTextBoxColumn_MachineNo.FormatInfo = null;
			this.dataGridTextBoxColumn_MachineNo.HeaderText = "定额名称";
			this.dataGridTextBoxColumn_MachineNo.MappingName = "定额名称";
			this.dataGridTextBoxColumn_MachineNo.NullText = "";
			this.dataGridTextBoxColumn_MachineNo.Width = 240;
			// 
			// dataGridTextBoxColumn_MachineName
			// 
			this.dataGridTextBoxColumn_MachineName.BrushColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(245)), ((System.Byte)(245)));
			this.dataGridTextBoxColumn_MachineName.Col = 2;
			this.dataGridTextBoxColumn_MachineName.Format = "";
			this.dataGridTextBoxColumn_MachineName.FormatInfo = null;
			this.dataGridTextBoxColumn_MachineName.HeaderText = "名称";
			this.dataGridTextBoxColumn_MachineName.MappingName = "机械名称";
			this.dataGridTextBoxColumn_MachineName.NullText = "";
			this.dataGridTextBoxColumn_MachineName.Width = 130;
			// 
			// dataGridTextBoxColumn_MachineType
			// 
			this.dataGridTextBoxColumn_MachineType.BrushColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(245)), ((System.Byte)(245)));
			this.dataGridTextBoxColumn_MachineType.Col = 3;
			this.dataGridTextBoxColumn_MachineType.Format = "";
			this.dataGridTextBoxColumn_MachineType.FormatInfo = null;
			this.dataGridTextBoxColumn_MachineType.HeaderText = "规格型号";
			this.dataGridTextBoxColumn_MachineType.MappingName = "规格型号";
			this.dataGridTextBoxColumn_MachineType.NullText = "";
			this.dataGridTextBoxColumn_MachineType.Width = 70;
			// 
			// dataGridTextBoxColumn_MachineUnit
			// 
			this.dataGridTextBoxColumn_MachineUnit.BrushColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(245)), ((System.Byte)(245)));
			this.dataGridTextBoxColumn_MachineUnit.Col = 4;
			this.dataGridTextBoxColumn_MachineUnit.Format = "";
			this.dataGridTextBoxColumn_MachineUnit.FormatInfo = null;
			this.dataGridTextBoxColumn_MachineUnit.HeaderText = "单位";
			this.dataGridTextBoxColumn_MachineUnit.MappingName = "单位";
			this.dataGridTextBoxColumn_MachineUnit.NullText = "";
			this.dataGridTextBoxColumn_MachineUnit.Width = 50;
			// 
			// dataGridTextBoxColumn_MachineNumber
			// 
			this.dataGridTextBoxColumn_MachineNumber.Alignment = System.Windows.Forms.HorizontalAlignment.Right;
			this.dataGridTextBoxColumn_MachineNumber.BrushColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(245)), ((System.Byte)(245)));
			this.dataGridTextBoxColumn_MachineNumber.Col = 5;
			this.dataGridTextBoxColumn_MachineNumber.Format = "#,#.##";
			this.dataGridTextBoxColumn_MachineNumber.FormatInfo = null;
			this.dataGridTextBoxColumn_MachineNumber.HeaderText = "定额数量";
			this.dataGridTextBoxColumn_MachineNumber.MappingName = "定额数量";
			this.dataGridTextBoxColumn_MachineNumber.NullText = "0";
			this.dataGridTextBoxColumn_MachineNumber.Width = 60;
			// 
			// dataGridTextBoxColumn_Price
			// 
			this.dataGridTextBoxColumn_Price.Alignment = System.Windows.Forms.HorizontalAlignment.Right;
			this.dataGridTextBoxColumn_Price.BrushColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(245)), ((System.Byte)(245)));
			this.dataGridTextBoxColumn_Price.Col = 6;
			this.dataGridTextBoxColumn_Price.Format = "N02";
			this.dataGridTextBoxColumn_Price.FormatInfo = null;
			this.dataGridTextBoxColumn_Price.HeaderText = "单价";
			this.dataGridTextBoxColumn_Price.MappingName = "单价";
			this.dataGridTextBoxColumn_Price.NullText = "0.00";
			this.dataGridTextBoxColumn_Price.Width = 60;
			// 
			// dataGridTextBoxColumn_MachineRemark
			// 
			this.dataGridTextBoxColumn_MachineRemark.BrushColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(245)), ((System.Byte)(245)));
			this.dataGridTextBoxColumn_MachineRemark.Col = 7;
			this.dataGridTextBoxColumn_MachineRemark.Format = "";
			this.dataGridTextBoxColumn_MachineRemark.FormatInfo = null;
			this.dataGridTextBoxColumn_MachineRemark.HeaderText = "备注";
			this.dataGridTextBoxColumn_MachineRemark.MappingName = "备注";
			this.dataGridTextBoxColumn_MachineRemark.NullText = "";
			this.dataGridTextBoxColumn_MachineRemark.Width = 130;
			// 
			// dataGridTableStyle_SmallBuild
			// 
			this.dataGridTableStyle_SmallBuild.AllowSorting = false;
			this.dataGridTableStyle_SmallBuild.DataGrid = this.dataGrid_BottomRightView;
			this.dataGridTableStyle_SmallBuild.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
																														  this.dataGridTextBoxColumn_SmallBH,
																														  this.dataGridTextBoxColumn_SmallName,
																														  this.dataGridTextBoxColumn_SmallUnit,
																														  this.dataGridTextBoxColumn_SmallPrice,
																														  this.dataGridTextBoxColumn_SmallRemark});
			this.dataGridTableStyle_SmallBuild.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGridTableStyle_SmallBuild.MappingName = "SMALLBUILD";
			this.dataGridTableStyle_SmallBuild.RowHeaderWidth = 7;
			// 
			// dataGridTextBoxColumn_SmallBH
			// 
			this.dataGridTextBoxColumn_SmallBH.BrushColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(245)), ((System.Byte)(245)));
			this.dataGridTextBoxColumn_SmallBH.Col = 0;
			this.dataGridTextBoxColumn_SmallBH.Format = "";
			this.dataGridTextBoxColumn_SmallBH.FormatInfo = null;
			this.dataGridTextBoxColumn_SmallBH.HeaderText = "编号";
			this.dataGridTextBoxColumn_SmallBH.MappingName = "编号";
			this.dataGridTextBoxColumn_SmallBH.NullText = "";
			this.dataGridTextBoxColumn_SmallBH.Width = 45;
			// 
			// dataGridTextBoxColumn_SmallName
			// 
			this.dataGridTextBoxColumn_SmallName.BrushColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(245)), ((System.Byte)(245)));
			this.dataGridTextBoxColumn_SmallName.Col = 1;
			this.dataGridTextBoxColumn_SmallName.Format = "";
			this.dataGridTextBoxColumn_SmallName.FormatInfo = null;
			this.dataGridTextBoxColumn_SmallName.HeaderText = "小型建筑物名称";
			this.dataGridTextBoxColumn_SmallName.MappingName = "名称";
			this.dataGridTextBoxColumn_SmallName.NullText = "";
			this.dataGridTextBoxColumn_SmallName.Width = 300;
			// 
			// dataGridTextBoxColumn_SmallUnit
			// 
			this.dataGridTextBoxColumn_SmallUnit.BrushColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(245)), ((System.Byte)(245)));
			this.dataGridTextBoxColumn_SmallUnit.Col = 2;
			this.dataGridTextBoxColumn_SmallUnit.Format = "";
			this.dataGridTextBoxColumn_SmallUnit.FormatInfo = null;
			this.dataGridTextBoxColumn_SmallUnit.HeaderText = "单位";
			this.dataGridTextBoxColumn_SmallUnit.MappingName = "单位";
			this.dataGridTextBoxColumn_SmallUnit.NullText = "";
			this.dataGridTextBoxColumn_SmallUnit.Width = 75;
			// 
			// dataGridTextBoxColumn_SmallPrice
			// 
			this.dataGridTextBoxColumn_SmallPrice.BrushColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(245)), ((System.Byte)(245)));
			this.dataGridTextBoxColumn_SmallPrice.Col = 3;
			this.dataGridTextBoxColumn_SmallPrice.Format = "N02";
			this.dataGridTextBoxColumn_SmallPrice.FormatInfo = null;
			this.dataGridTextBoxColumn_SmallPrice.HeaderText = "单价";
			this.dataGridTextBoxColumn_SmallPrice.MappingName = "单价";
			this.dataGridTextBoxColumn_SmallPrice.NullText = "0.00";
			this.dataGridTextBoxColumn_SmallPrice.Width = 75;
			// 
			// dataGridTextBoxColumn_SmallRemark
			// 
			this.dataGridTextBoxColumn_SmallRemark.BrushColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(245)), ((System.Byte)(245)));
			this.dataGridTextBoxColumn_SmallRemark.Col = 4;
			this.dataGridTextBoxColumn_SmallRemark.Format = "";
			this.dataGridTextBoxColumn_SmallRemark.FormatInfo = null;
			this.dataGridTextBoxColumn_SmallRemark.HeaderText = "备注";
			this.dataGridTextBoxColumn_SmallRemark.MappingName = "备注";
			this.dataGridTextBoxColumn_SmallRemark.NullText = "";
			this.dataGridTextBoxColumn_SmallRemark.Width = 150;
			// 
			// dataGridTableStyle_Device
			// 
			this.dataGridTableStyle_Device.DataGrid = this.dataGrid_BottomRightView;
			this.dataGridTableStyle_Device.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
																														 this.dataGridTextBoxColumn_DeviceGB,
																														 this.dataGridTextBoxColumn_DeviceBB,
																														 this.dataGridTextBoxColumn_DeviceName,
																														 this.dataGridTextBoxColumn_DeviceGGXH,
																														 this.dataGridTextBoxColumn_DeviceUnit,
																														 this.dataGridTextBoxColumn_DevicePrice,
																														 this.dataGridTextBoxColumn_DeviceRemark});
			this.dataGridTableStyle_Device.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGridTableStyle_Device.MappingName = "DEVICE";
			this.dataGridTableStyle_Device.ReadOnly = true;
			this.dataGridTableStyle_Device.RowHeaderWidth = 7;
			// 
			// dataGridTextBoxColumn_DeviceGB
			// 
			this.dataGridTextBoxColumn_DeviceGB.BrushColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(245)), ((System.Byte)(245)));
			this.dataGridTextBoxColumn_DeviceGB.Col = 0;
			this.dataGridTextBoxColumn_DeviceGB.Format = "";
			this.dataGridTextBoxColumn_DeviceGB.FormatInfo = null;
			this.dataGridTextBoxColumn_DeviceGB.HeaderText = "国标编码";
			this.dataGridTextBoxColumn_DeviceGB.MappingName = "国标编码";
			this.dataGridTextBoxColumn_DeviceGB.NullText = "";
			this.dataGridTextBoxColumn_DeviceGB.Width = 60;
			// 
			// dataGridTextBoxColumn_DeviceBB
			// 
			this.dataGridTextBoxColumn_DeviceBB.BrushColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(245)), ((System.Byte)(245)));
			this.dataGridTextBoxColumn_DeviceBB.Col = 1;
			this.dataGridTextBoxColumn_DeviceBB.Format = "";
			this.dataGridTextBoxColumn_DeviceBB.FormatInfo = null;
			this.dataGridTextBoxColumn_DeviceBB.HeaderText = "部标编码";
			this.dataGridTextBoxColumn_DeviceBB.MappingName = "部标编码";
			this.dataGridTextBoxColumn_DeviceBB.NullText = "";
			this.dataGridTextBoxColumn_DeviceBB.Width = 75;
			// 
			// dataGridTextBoxColumn_DeviceName
			// 
			this.dataGridTextBoxColumn_DeviceName.BrushColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(245)), ((System.Byte)(245)));
			this.dataGridTextBoxColumn_DeviceName.Col = 2;
			this.dataGridTextBoxColumn_DeviceName.Format = "";
			this.dataGridTextBoxColumn_DeviceName.FormatInfo = null;
			this.dataGridTextBoxColumn_DeviceName.HeaderText = "设备名称";
			this.dataGridTextBoxColumn_DeviceName.MappingName = "名称";
			this.dataGridTextBoxColumn_DeviceName.NullText = "";
			this.dataGridTextBoxColumn_DeviceName.Width = 160;
			// 
			// dataGridTextBoxColumn_DeviceGGXH
			// 
			this.dataGridTextBoxColumn_DeviceGGXH.BrushColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(245)), ((System.Byte)(245)));
			this.dataGridTextBoxColumn_DeviceGGXH.Col = 3;
			this.dataGridTextBoxColumn_DeviceGGXH.Format = "";
			this.dataGridTextBoxColumn_DeviceGGXH.FormatInfo = null;
			this.dataGridTextBoxColumn_DeviceGGXH.HeaderText = "规格型号";
			this.dataGridTextBoxColumn_DeviceGGXH.MappingName = "规格型号";
			this.dataGridTextBoxColumn_DeviceGGXH.NullText = "";
			this.dataGridTextBoxColumn_DeviceGGXH.Width = 90;
			// 
			// dataGridTextBoxColumn_DeviceUnit
			// 
			this.dataGridTextBoxColumn_DeviceUnit.BrushColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(245)), ((System.Byte)(245)));
			this.dataGridTextBoxColumn_DeviceUnit.Col = 4;
			this.dataGridTextBoxColumn_DeviceUnit.Format = "";
			this.dataGridTextBoxColumn_DeviceUnit.FormatInfo = null;
			this.dataGridTextBoxColumn_DeviceUnit.HeaderText = "单位";
			this.dataGridTextBoxColumn_DeviceUnit.MappingName = "单位";
			this.dataGridTextBoxColumn_DeviceUnit.NullText = "";
			this.dataGridTextBoxColumn_DeviceUnit.Width = 50;
			// 
			// dataGridTextBoxColumn_DevicePrice
			// 
			this.dataGridTextBoxColumn_DevicePrice.Alignment = System.Windows.Forms.HorizontalAlignment.Right;
			this.dataGridTextBoxColumn_DevicePrice.BrushColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(245)), ((System.Byte)(245)));
			this.dataGridTextBoxColumn_DevicePrice.Col = 5;
			this.dataGridTextBoxColumn_DevicePrice.Format = "N02";
			this.dataGridTextBoxColumn_DevicePrice.FormatInfo = null;
			this.dataGridTextBoxColumn_DevicePrice.HeaderText = "单价";
			this.dataGridTextBoxColumn_DevicePrice.MappingName = "单价";
			this.dataGridTextBoxColumn_DevicePrice.NullText = "0.00";
			this.dataGridTextBoxColumn_DevicePrice.Width = 70;
			// 
			// dataGridTextBoxColumn_DeviceRemark
			// 
			this.dataGridTextBoxColumn_DeviceRemark.BrushColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(245)), ((System.Byte)(245)));
			this.dataGridTextBoxColumn_DeviceRemark.Col = 6;
			this.dataGridTextBoxColumn_DeviceRemark.Format = "";
			this.dataGridTextBoxColumn_DeviceRemark.FormatInfo = null;
			this.dataGridTextBoxColumn_DeviceRemark.HeaderText = "备注";
			this.dataGridTextBoxColumn_DeviceRemark.MappingName = "备注";
			this.dataGridTextBoxColumn_DeviceRemark.NullText = "";
			this.dataGridTextBoxColumn_DeviceRemark.Width = 130;
			// 
			// dataGridTableStyle_Material
			// 
			this.dataGridTableStyle_Material.DataGrid = this.dataGrid_BottomRightView;
			this.dataGridTableStyle_Material.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
																														  this.dataGridTextBoxColumn_GB,
																														  this.dataGridTextBoxColumn_BB,
																														  this.dataGridTextBoxColumn_Name,
																														  this.dataGridTextBoxColumn_GGXH,
																														  this.dataGridTextBoxColumn_Unit,
																														  this.dataGridTextBoxColumn_MPrice,
																														  this.dataGridTextBoxColumn_Remark});
			this.dataGridTableStyle_Material.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGridTableStyle_Material.MappingName = "MATERIAL";
			this.dataGridTableStyle_Material.ReadOnly = true;
			this.dataGridTableStyle_Material.RowHeaderWidth = 7;
			// 
			// dataGridTextBoxColumn_GB
			// 
			this.dataGridTextBoxColumn_GB.BrushColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(245)), ((System.Byte)(245)));
			this.dataGridTextBoxColumn_GB.Col = 0;
			this.dataGridTextBoxColumn_GB.Format = "";
			this.dataGridTextBoxColumn_GB.FormatInfo = null;
			this.dataGridTextBoxColumn_GB.HeaderText = "国标编码";
			this.dataGridTextBoxColumn_GB.MappingName = "国标编码";
			this.dataGridTextBoxColumn_GB.NullText = "";
			this.dataGridTextBoxColumn_GB.Width = 75;
			// 
			// dataGridTextBoxColumn_BB
			// 
			this.dataGridTextBoxColumn_BB.BrushColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(245)), ((System.Byte)(245)));
			this.dataGridTextBoxColumn_BB.Col = 1;
			this.dataGridTextBoxColumn_BB.Format = "";
			this.dataGridTextBoxColumn_BB.FormatInfo = null;
			this.dataGridTextBoxColumn_BB.HeaderText = "部标编码";
			this.dataGridTextBoxColumn_BB.MappingName = "部标编码";
			this.dataGridTextBoxColumn_BB.NullText = "";
			this.dataGridTextBoxColumn_BB.Width = 75;
			// 
			// dataGridTextBoxColumn_Name
			// 
			this.dataGridTextBoxColumn_Name.BrushColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(245)), ((System.Byte)(245)));
			this.dataGridTextBoxColumn_Name.Col = 2;
			this.dataGridTextBoxColumn_Name.Format = "";
			this.dataGridTextBoxColumn_Name.FormatInfo = null;
			this.dataGridTextBoxColumn_Name.HeaderText = "材料名称";
			this.dataGridTextBoxColumn_Name.MappingName = "材料名称";
			this.dataGridTextBoxColumn_Name.NullText = "";
			this.dataGridTextBoxColumn_Name.Width = 150;
			// 
			// dataGridTextBoxColumn_GGXH
			// 
			this.dataGridTextBoxColumn_GGXH.BrushColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(245)), ((System.Byte)(245)));
			this.dataGridTextBoxColumn_GGXH.Col = 3;
			this.dataGridTextBoxColumn_GGXH.Format = "";
			this.dataGridTextBoxColumn_GGXH.FormatInfo = null;
			this.dataGridTextBoxColumn_GGXH.HeaderText = "规格型号";
			this.dataGridTextBoxColumn_GGXH.MappingName = "规格型号";
			this.dataGridTextBoxColumn_GGXH.NullText = "";
			this.dataGridTextBoxColumn_GGXH.Width = 75;
			// 
			// dataGridTextBoxColumn_Unit
			// 
			this.dataGridTextBoxColumn_Unit.BrushColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(245)), ((System.Byte)(245)));
			this.dataGridTextBoxColumn_Unit.Col = 4;
			this.dataGridTextBoxColumn_Unit.Format = "";
			this.dataGridTextBoxColumn_Unit.FormatInfo = null;
			this.dataGridTextBoxColumn_Unit.HeaderText = "单位";
			this.dataGridTextBoxColumn_Unit.MappingName = "单位";
			this.dataGridTextBoxColumn_Unit.NullText = "";
			this.dataGridTextBoxColumn_Unit.Width = 45;
			// 
			// dataGridTextBoxColumn_MPrice
			// 
			this.dataGridTextBoxColumn_MPrice.Alignment = System.Windows.Forms.HorizontalAlignment.Right;
			this.dataGridTextBoxColumn_MPrice.BrushColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(245)), ((System.Byte)(245)));
			this.dataGridTextBoxColumn_MPrice.Col = 5;
			this.dataGridTextBoxColumn_MPrice.Format = "N03";
			this.dataGridTextBoxColumn_MPrice.FormatInfo = null;
			this.dataGridTextBoxColumn_MPrice.HeaderText = "单价";
			this.dataGridTextBoxColumn_MPrice.MappingName = "单价";
			this.dataGridTextBoxColumn_MPrice.NullText = "0.000";
			this.dataGridTextBoxColumn_MPrice.Width = 55;
			// 
			// dataGridTextBoxColumn_Remark
			// 
			this.dataGridTextBoxColumn_Remark.BrushColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(245)), ((System.Byte)(245)));
			this.dataGridTextBoxColumn_Remark.Col = 6;
			this.dataGridTextBoxColumn_Remark.Format = "";
			this.dataGridTextBoxColumn_Remark.FormatInfo = null;
			this.dataGridTextBoxColumn_Remark.HeaderText = "备注";
			this.dataGridTextBoxColumn_Remark.MappingName = "备注";
			this.dataGridTextBoxColumn_Remark.NullText = "";
			this.dataGridTextBoxColumn_Remark.Width = 130;
			// 
			// dataGridTableStyle_YJMaterial
			// 
			this.dataGridTableStyle_YJMaterial.DataGrid = this.dataGrid_BottomRightView;
			this.dataGridTableStyle_YJMaterial.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
																															this.dataGridTextBoxColumn_YJMBM,
																															this.dataGridTextBoxColumn_YJMName,
																															this.dataGridTextBoxColumn_YJMFName,
																															this.dataGridTextBoxColumn_YJMGGXH,
																															this.dataGridTextBoxColumn_YJMUnit,
																															this.dataGridTextBoxColumn_YJMPrice,
																															this.dataGridTextBoxColumn_YJMRemark});
			this.dataGridTableStyle_YJMaterial.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGridTableStyle_YJMaterial.MappingName = "YJMATERIAL";
			this.dataGridTableStyle_YJMaterial.ReadOnly = true;
			this.dataGridTableStyle_YJMaterial.RowHeaderWidth = 7;
			// 
			// dataGridTextBoxColumn_YJMBM
			// 
			this.dataGridTextBoxColumn_YJMBM.BrushColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(245)), ((System.Byte)(245)));
			this.dataGridTextBoxColumn_YJMBM.Col = 0;
			this.dataGridTextBoxColumn_YJMBM.Format = "";
			this.dataGridTextBoxColumn_YJMBM.FormatInfo = null;
			this.dataGridTextBoxColumn_YJMBM.MappingName = "";
			this.dataGridTextBoxColumn_YJMBM.Width = 50;
			// 
			// dataGridTextBoxColumn_YJMName
			// 
			this.dataGridTextBoxColumn_YJMName.BrushColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(245)), ((System.Byte)(245)));
			this.dataGridTextBoxColumn_YJMName.Col = 1;
			this.dataGridTextBoxColumn_YJMName.Format = "";
			this.dataGridTextBoxColumn_YJMName.FormatInfo = null;
			this.dataGridTextBoxColumn_YJMName.HeaderText = "中文名称";
			this.dataGridTextBoxColumn_YJMName.MappingName = "名称";
			this.dataGridTextBoxColumn_YJMName.NullText = "";
			this.dataGridTextBoxColumn_YJMName.Width = 75;
			// 
			// dataGridTextBoxColumn_YJMFName
			// 
			this.dataGridTextBoxColumn_YJMFName.BrushColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(245)), ((System.Byte)(245)));
			this.dataGridTextBoxColumn_YJMFName.Col = 2;
			this.dataGridTextBoxColumn_YJMFName.Format = "";
			this.dataGridTextBoxColumn_YJMFName.FormatInfo = null;
			this.dataGridTextBoxColumn_YJMFName.HeaderText = "外文名称";
			this.dataGridTextBoxColumn_YJMFName.MappingName = "外文名称";
			this.dataGridTextBoxColumn_YJMFName.NullText = "";
			this.dataGridTextBoxColumn_YJMFName.Width = 75;
			// 
			// dataGridTextBoxColumn_YJMGGXH
			// 
			this.dataGridTextBoxColumn_YJMGGXH.BrushColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(245)), ((System.Byte)(245)));
			this.dataGridTextBoxColumn_YJMGGXH.Col = 3;
			this.dataGridTextBoxColumn_YJMGGXH.Format = "";
			this.dataGridTextBoxColumn_YJMGGXH.FormatInfo = null;
			this.dataGridTextBoxColumn_YJMGGXH.HeaderText = "规格型号";
			this.dataGridTextBoxColumn_YJMGGXH.MappingName = "规格型号";
			this.dataGridTextBoxColumn_YJMGGXH.NullText = "";
			this.dataGridTextBoxColumn_YJMGGXH.Width = 65;
			// 
			// dataGridTextBoxColumn_YJMUnit
			// 
			this.dataGridTextBoxColumn_YJMUnit.BrushColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(245)), ((System.Byte)(245)));
			this.dataGridTextBoxColumn_YJMUnit.Col = 4;
			this.dataGridTextBoxColumn_YJMUnit.Format = "";
			this.dataGridTextBoxColumn_YJMUnit.FormatInfo = null;
			this.dataGridTextBoxColumn_YJMUnit.HeaderText = "单位";
			this.dataGridTextBoxColumn_YJMUnit.MappingName = "单位";
			this.dataGridTextBoxColumn_YJMUnit.NullText = "";
			this.dataGridTextBoxColumn_YJMUnit.Width = 50;
			// 
			// dataGridTextBoxColumn_YJMPrice
			// 
			this.dataGridTextBoxColumn_YJMPrice.BrushColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(245)), ((System.Byte)(245)));
			this.dataGridTextBoxColumn_YJMPrice.Col = 5;
			this.dataGridTextBoxColumn_YJMPrice.Format = "N03";
			this.dataGridTextBoxColumn_YJMPrice.FormatInfo = null;
			this.dataGridTextBoxColumn_YJMPrice.HeaderText = "单价";
			this.dataGridTextBoxColumn_YJMPrice.MappingName = "单价";
			this.dataGridTextBoxColumn_YJMPrice.NullText = "";
			this.dataGridTextBoxColumn_YJMPrice.Width = 75;
			// 
			// dataGridTextBoxColumn_YJMRemark
			// 
			this.dataGridTextBoxColumn_YJMRemark.BrushColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(245)), ((System.Byte)(245)));
			this.dataGridTextBoxColumn_YJMRemark.Col = 6;
			this.dataGridTextBoxColumn_YJMRemark.Format = "";
			this.dataGridTextBoxColumn_YJMRemark.FormatInfo = null;
			this.dataGridTextBoxColumn_YJMRemark.HeaderText = "备注";
			this.dataGridTextBoxColumn_YJMRemark.MappingName = "备注";
			this.dataGridTextBoxColumn_YJMRemark.NullText = "";
			this.dataGridTextBoxColumn_YJMRemark.Width = 150;
			// 
			// dataGridTableStyle_YJDEVICE
			// 
			this.dataGridTableStyle_YJDEVICE.DataGrid = this.dataGrid_BottomRightView;
			this.dataGridTableStyle_YJDEVICE.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
																														  this.dataGridTextBoxColumn_YJDBM,
																														  this.dataGridTextBoxColumn_YJDName,
																														  this.dataGridTextBoxColumn_YJDFName,
																														  this.dataGridTextBoxColumn_YJDGGXH,
																														  this.dataGridTextBoxColumn_YJDUnit,
																														  this.dataGridTextBoxColumn_YIDPrice,
																														  this.dataGridTextBoxColumn_YJDRemark});
			this.dataGridTableStyle_YJDEVICE.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGridTableStyle_YJDEVICE.MappingName = "YJDEVICE";
			this.dataGridTableStyle_YJDEVICE.ReadOnly = true;
			this.dataGridTableStyle_YJDEVICE.RowHeaderWidth = 7;
			// 
			// dataGridTextBoxColumn_YJDBM
			// 
			this.dataGridTextBoxColumn_YJDBM.BrushColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(245)), ((System.Byte)(245)));
			this.dataGridTextBoxColumn_YJDBM.Col = 0;
			this.dataGridTextBoxColumn_YJDBM.Format = "";
			this.dataGridTextBoxColumn_YJDBM.FormatInfo = null;
			this.dataGridTextBoxColumn_YJDBM.HeaderText = "部标编码";
			this.dataGridTextBoxColumn_YJDBM.MappingName = "部标编码";
			this.dataGridTextBoxColumn_YJDBM.NullText = "";
			this.dataGridTextBoxColumn_YJDBM.Width = 50;
			// 
			// dataGridTextBoxColumn_YJDName
			// 
			this.dataGridTextBoxColumn_YJDName.BrushColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(245)), ((System.Byte)(245)));
			this.dataGridTextBoxColumn_YJDName.Col = 1;
			this.dataGridTextBoxColumn_YJDName.Format = "";
			this.dataGridTextBoxColumn_YJDName.FormatInfo = null;
			this.dataGridTextBoxColumn_YJDName.HeaderText = "中文名称";
			this.dataGridTextBoxColumn_YJDName.MappingName = "名称";
			this.dataGridTextBoxColumn_YJDName.NullText = "";
			this.dataGridTextBoxColumn_YJDName.Width = 75;
			// 
			// dataGridTextBoxColumn_YJDFName
			// 
			this.dataGridTextBoxColumn_YJDFName.BrushColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(245)), ((System.Byte)(245)));
			this.dataGridTextBoxColumn_YJDFName.Col = 2;
			this.dataGridTextBoxColumn_YJDFName.Format = "";
			this.dataGridTextBoxColumn_YJDFName.FormatInfo = null;
			this.dataGridTextBoxColumn_YJDFName.HeaderText = "外文名称";
			this.dataGridTextBoxColumn_YJDFName.MappingName = "外文名称";
			this.dataGridTextBoxColumn_YJDFName.NullText = "";
			this.dataGridTextBoxColumn_YJDFName.Width = 75;
			// 
			// dataGridTextBoxColumn_YJDGGXH
			// 
			this.dataGridTextBoxColumn_YJDGGXH.BrushColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(245)), ((System.Byte)(245)));
			this.dataGridTextBoxColumn_YJDGGXH.Col = 3;
			this.dataGridTextBoxColumn_YJDGGXH.Format = "";
			this.dataGridTextBoxColumn_YJDGGXH.FormatInfo = null;
			this.dataGridTextBoxColumn_YJDGGXH.HeaderText = "规格型号";
			this.dataGridTextBoxColumn_YJDGGXH.MappingName = "规格型号";
			this.dataGridTextBoxColumn_YJDGGXH.NullText = "";
			this.dataGridTextBoxColumn_YJDGGXH.Width = 65;
			// 
			// dataGridTextBoxColumn_YJDUnit
			// 
			this.dataGridTextBoxColumn_YJDUnit.BrushColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(245)), ((System.Byte)(245)));
			this.dataGridTextBoxColumn_YJDUnit.Col = 4;
			this.dataGridTextBoxColumn_YJDUnit.Format = "";
			this.dataGridTextBoxColumn_YJDUnit.FormatInfo = null;
			this.dataGridTextBoxColumn_YJDUnit.HeaderText = "单位";
			this.dataGridTextBoxColumn_YJDUnit.MappingName = "单位";
			this.dataGridTextBoxColumn_YJDUnit.NullText = "";
			this.dataGridTextBoxColumn_YJDUnit.Width = 50;
			// 
			// dataGridTextBoxColumn_YIDPrice
			// 
			this.dataGridTextBoxColumn_YIDPrice.Alignment = System.Windows.Forms.HorizontalAlignment.Right;
			this.dataGridTextBoxColumn_YIDPrice.BrushColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(245)), ((System.Byte)(245)));
			this.dataGridTextBoxColumn_YIDPrice.Col = 5;
			this.dataGridTextBoxColumn_YIDPrice.Format = "N02";
			this.dataGridTextBoxColumn_YIDPrice.FormatInfo = null;
			this.dataGridTextBoxColumn_YIDPrice.HeaderText = "外币单价";
			this.dataGridTextBoxColumn_YIDPrice.MappingName = "外币单价";
			this.dataGridTextBoxColumn_YIDPrice.NullText = "0.00";
			this.dataGridTextBoxColumn_YIDPrice.Width = 75;
			// 
			// dataGridTextBoxColumn_YJDRemark
			// 
			this.dataGridTextBoxColumn_YJDRemark.BrushColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(245)), ((System.Byte)(245)));
			this.dataGridTextBoxColumn_YJDRemark.Col = 6;
			this.dataGridTextBoxColumn_YJDRemark.Format = "";
			this.dataGridTextBoxColumn_YJDRemark.FormatInfo = null;
			this.dataGridTextBoxColumn_YJDRemark.HeaderText = "备注";
			this.dataGridTextBoxColumn_YJDRemark.MappingName = "备注";
			this.dataGridTextBoxColumn_YJDRemark.NullText = "";
			this.dataGridTextBoxColumn_YJDRemark.Width = 150;
			// 
			// dataGridTableStyle_TrueMachine
			// 
			this.dataGridTableStyle_TrueMachine.DataGrid = this.dataGrid_BottomRightView;
			this.dataGridTableStyle_TrueMachine.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
																													  this.dataGridTextBoxColumn1,
																													  this.dataGridTextBoxColumn2,
																													  this.dataGridTextBoxColumn3,
																													  this.dataGridTextBoxColumn4,
																													  this.dataGridTextBoxColumn5,
																													  this.dataGridTextBoxColumn6,
																													  this.dataGridTextBoxColumn7});
			this.dataGridTableStyle_TrueMachine.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGridTableStyle_TrueMachine.MappingName = "标准机械表";
			// 
			// dataGridTextBoxColumn1
			// 
			this.dataGridTextBoxColumn1.Format = "";
			this.dataGridTextBoxColumn1.FormatInfo = null;
			this.dataGridTextBoxColumn1.HeaderText = "国标编码";
			this.dataGridTextBoxColumn1.MappingName = "国标编码";
			this.dataGridTextBoxColumn1.NullText = "";
			this.dataGridTextBoxColumn1.ReadOnly = true;
			this.dataGridTextBoxColumn1.Width = 75;
			// 
			// dataGridTextBoxColumn2
			// 
			this.dataGridTextBoxColumn2.Format = "";
			this.dataGridTextBoxColumn2.FormatInfo = null;
			this.dataGridTextBoxColumn2.HeaderText = "部标编码";
			this.dataGridTextBoxColumn2.MappingName = "部标编码";
			this.dataGridTextBoxColumn2.NullText = "";
			this.dataGridTextBoxColumn2.ReadOnly = true;
			this.dataGridTextBoxColumn2.Width = 75;
			// 
			// dataGridTextBoxColumn3
			// 
			this.dataGridTextBoxColumn3.Format = "";
			this.dataGridTextBoxColumn3.FormatInfo = null;
			this.dataGridTextBoxColumn3.HeaderText = "机械名称";
			this.dataGridTextBoxColumn3.MappingName = "机械名称";
			this.dataGridTextBoxColumn3.NullText = "";
			this.dataGridTextBoxColumn3.ReadOnly = true;
			this.dataGridTextBoxColumn3.Width = 150;
			// 
			// dataGridTextBoxColumn4
			// 
			this.dataGridTextBoxColumn4.Format = "";
			this.dataGridTextBoxColumn4.FormatInfo = null;
			this.dataGridTextBoxColumn4.HeaderText = "规格型号";
			this.dataGridTextBoxColumn4.MappingName = "规格型号";
			this.dataGridTextBoxColumn4.NullText = "";
			this.dataGridTextBoxColumn4.ReadOnly = true;
			this.dataGridTextBoxColumn4.Width = 90;
			// 
			// dataGridTextBoxColumn5
			// 
			this.dataGridTextBoxColumn5.Format = "";
			this.dataGridTextBoxColumn5.FormatInfo = null;
			this.dataGridTextBoxColumn5.HeaderText = "单位";
			this.dataGridTextBoxColumn5.MappingName = "单位";
			this.dataGridTextBoxColumn5.NullText = "";
			this.dataGridTextBoxColumn5.ReadOnly = true;
			this.dataGridTextBoxColumn5.Width = 60;
			// 
			// dataGridTextBoxColumn6
			// 
			this.dataGridTextBoxColumn6.Format = "";
			this.dataGridTextBoxColumn6.FormatInfo = null;
			this.dataGridTextBoxColumn6.HeaderText = "单价";
			this.dataGridTextBoxColumn6.MappingName = "单价";
			this.dataGridTextBoxColumn6.NullText = "";
			this.dataGridTextBoxColumn6.ReadOnly = true;
			this.dataGridTextBoxColumn6.Width = 75;
			// 
			// dataGridTextBoxColumn7
			// 
			this.dataGridTextBoxColumn7.Format = "";
			this.dataGridTextBoxColumn7.FormatInfo = null;
			this.dataGridTextBoxColumn7.HeaderText = "备注";
			this.dataGridTextBoxColumn7.MappingName = "备注";
			this.dataGridTextBoxColumn7.NullText = "";
			this.dataGridTextBoxColumn7.ReadOnly = true;
			this.dataGridTextBoxColumn7.Width = 120;
			// The styles are added once their mapping names are set: Mono refuses a second style without one.
			this.dataGrid_BottomRightView.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
																												 this.dataGridTableStyle_Code,
																												 this.dataGridTableStyle_Mahine,
																												 this.dataGridTableStyle_SmallBuild,
																												 this.dataGridTableStyle_Device,
																												 this.dataGridTableStyle_Material,
																												 this.dataGridTableStyle_YJMaterial,
																												 this.dataGridTableStyle_YJDEVICE,
																												 this.dataGridTableStyle_TrueMachine});
			// 
			// splitter_BottomVertical
			// 
			this.splitter_BottomVertical.Location = new System.Drawing.Point(168, 0);
			this.splitter_BottomVertical.Name = "splitter_BottomVertical";
			this.splitter_BottomVertical.Size = new System.Drawing.Size(3, 136);
			this.splitter_BottomVertical.TabIndex = 13;
			this.splitter_BottomVertical.TabStop = false;
			// 
			// panelBottomLeft
			// 
			this.panelBottomLeft.Controls.AddRange(new System.Windows.Forms.Control[] {
																						  this.treeView_BottomLeftView});
			this.panelBottomLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelBottomLeft.Name = "panelBottomLeft";
			this.panelBottomLeft.Size = new System.Drawing.Size(168, 136);
			this.panelBottomLeft.TabIndex = 0;
			// 
			// treeView_BottomLeftView
			// 
			this.treeView_BottomLeftView.BackColor = System.Drawing.SystemColors.Info;
			this.treeView_BottomLeftView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeView_BottomLeftView.HideSelection = false;
			this.treeView_BottomLeftView.ImageList = this.imageList_LeftDownControl;
			this.treeView_BottomLeftView.Name = "treeView_BottomLeftView";
			this.treeView_BottomLeftView.Size = new System.Drawing.Size(168, 136);
			this.treeView_BottomLeftView.TabIndex = 12;
			this.treeView_BottomLeftView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView_BottomLeftView_AfterSelect);
			// 
			// imageList_LeftDownControl
			// 
			this.imageList_LeftDownControl.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.imageList_LeftDownControl.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList_LeftDownControl.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList_LeftDownControl.ImageStream")));
			this.imageList_LeftDownControl.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// tabPage_SysMain
			// 
			this.tabPage_SysMain.ImageIndex = 1;
			this.tabPage_SysMain.IsModified = false;
			this.tabPage_SysMain.Location = new System.Drawing.Point(4, 4);
			this.tabPage_SysMain.Name = "tabPage_SysMain";
			this.tabPage_SysMain.Size = new System.Drawing.Size(684, 369);
			this.tabPage_SysMain.TabIndex = 1;
			this.tabPage_SysMain.Text = "系统工具";
			this.tabPage_SysMain.ToolTipText = "进行系统数据维护";
			this.tabPage_SysMain.Visible = false;
			// 
			// imageList_TabImage
			// 
			this.imageList_TabImage.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.imageList_TabImage.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList_TabImage.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList_TabImage.ImageStream")));
			this.imageList_TabImage.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// contextMenu_LeftControl
			// 
			this.contextMenu_LeftControl.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																									 this.menuItem1});
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 0;
			this.menuItem1.Text = "删除当前单项工程";
			// 
			// imageList_ControlTab
			// 
			this.imageList_ControlTab.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.imageList_ControlTab.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList_ControlTab.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList_ControlTab.ImageStream")));
			this.imageList_ControlTab.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// 主视图控件
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.panel_MainWnd});
			this.Name = "主视图控件";
			this.Size = new System.Drawing.Size(696, 400);
			this.Load += new System.EventHandler(this.MainWnd_Load);
			this.panel_MainWnd.ResumeLayout(false);
			this.tabControl_Main.ResumeLayout(false);
			this.tabPage_Project.ResumeLayout(false);
			this.panel_MainUp.ResumeLayout(false);
			this.panelUpLeft.ResumeLayout(false);
			this.panel_MainBottom.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dataGrid_BottomRightView)).EndInit();
			this.panelBottomLeft.ResumeLayout(false);
			this.ResumeLayout(false);

		}
	}
}
