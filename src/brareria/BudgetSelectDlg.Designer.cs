using System;
using System.Drawing;
using System.Windows.Forms;

namespace brareria
{
	public partial class BudgetSelectDlg
	{
		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		/// <remarks>
		/// The grid's table style binds by MappingName, so it must match the name of dt_Ration
		/// ("RATION"). The 显示 column is the third column: dataGrid_Ration_CurrentCellChanged toggles
		/// it for a left click that hits column 2, so the column itself is read-only.
		/// </remarks>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.imageList_LeftDownControl = new System.Windows.Forms.ImageList(this.components);
			this.panel1 = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.comboBox_RationList = new System.Windows.Forms.ComboBox();
			this.panel_Main = new System.Windows.Forms.Panel();
			this.dataGrid_Ration = new GARLETORDataGrid();
			this.dataGridTableStyle_Code = new System.Windows.Forms.DataGridTableStyle();
			this.dataGridTextBoxColumn_RationNO = new GARLETORTextBoxColumn();
			this.dataGridTextBoxColumn_RationName = new GARLETORTextBoxColumn();
			this.dataGridBoolColumn_RationType = new System.Windows.Forms.DataGridBoolColumn();
			this.dataGridTextBoxColumn_RationUnit = new GARLETORTextBoxColumn();
			this.dataGridTextBoxColumn_RationJG = new GARLETORTextBoxColumn();
			this.dataGridTextBoxColumn_RationPG = new GARLETORTextBoxColumn();
			this.splitter_Vertical = new System.Windows.Forms.Splitter();
			this.treeView_Control = new System.Windows.Forms.TreeView();
			this.button_Save = new System.Windows.Forms.Button();
			this.button_OK = new System.Windows.Forms.Button();
			this.contextMenu_Popup = new System.Windows.Forms.ContextMenu();
			this.panel1.SuspendLayout();
			this.panel_Main.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid_Ration)).BeginInit();
			this.SuspendLayout();
			// 
			// imageList1
			// 
			this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// imageList_LeftDownControl
			// 
			this.imageList_LeftDownControl.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.imageList_LeftDownControl.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList_LeftDownControl.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// panel1
			// 
			this.panel1.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.comboBox_RationList,
																				 this.label1});
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(672, 36);
			this.panel1.TabIndex = 0;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 11);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(72, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "定额库(&L):";
			// 
			// comboBox_RationList
			// 
			this.comboBox_RationList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_RationList.Location = new System.Drawing.Point(80, 8);
			this.comboBox_RationList.Name = "comboBox_RationList";
			this.comboBox_RationList.Size = new System.Drawing.Size(264, 20);
			this.comboBox_RationList.TabIndex = 1;
			this.comboBox_RationList.SelectedIndexChanged += new System.EventHandler(this.comboBox_RationList_SelectedIndexChanged);
			// 
			// panel_Main
			// 
			this.panel_Main.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.panel_Main.Controls.AddRange(new System.Windows.Forms.Control[] {
																					 this.dataGrid_Ration,
																					 this.splitter_Vertical,
																					 this.treeView_Control});
			this.panel_Main.Location = new System.Drawing.Point(0, 36);
			this.panel_Main.Name = "panel_Main";
			this.panel_Main.Size = new System.Drawing.Size(672, 372);
			this.panel_Main.TabIndex = 1;
			// 
			// dataGrid_Ration
			// 
			this.dataGrid_Ration.AllowNavigation = false;
			this.dataGrid_Ration.BackgroundColor = System.Drawing.SystemColors.Window;
			this.dataGrid_Ration.CaptionVisible = false;
			this.dataGrid_Ration.DataMember = "";
			this.dataGrid_Ration.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGrid_Ration.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGrid_Ration.Location = new System.Drawing.Point(203, 0);
			this.dataGrid_Ration.Name = "dataGrid_Ration";
			this.dataGrid_Ration.Size = new System.Drawing.Size(469, 372);
			this.dataGrid_Ration.TabIndex = 2;
			this.dataGrid_Ration.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
																										this.dataGridTableStyle_Code});
			this.dataGrid_Ration.Click += new System.EventHandler(this.dataGrid_Ration_Click);
			this.dataGrid_Ration.CurrentCellChanged += new System.EventHandler(this.dataGrid_Ration_CurrentCellChanged);
			this.dataGrid_Ration.DoubleClick += new System.EventHandler(this.dataGrid_Ration_DoubleClick);
			this.dataGrid_Ration.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dataGrid_Ration_MouseDown);
			// 
			// dataGridTableStyle_Code
			// 
			this.dataGridTableStyle_Code.AllowSorting = false;
			this.dataGridTableStyle_Code.DataGrid = this.dataGrid_Ration;
			this.dataGridTableStyle_Code.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
																													   this.dataGridTextBoxColumn_RationNO,
																													   this.dataGridTextBoxColumn_RationName,
																													   this.dataGridBoolColumn_RationType,
																													   this.dataGridTextBoxColumn_RationUnit,
																													   this.dataGridTextBoxColumn_RationJG,
																													   this.dataGridTextBoxColumn_RationPG});
			this.dataGridTableStyle_Code.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGridTableStyle_Code.MappingName = "RATION";
			this.dataGridTableStyle_Code.RowHeaderWidth = 12;
			// 
			// dataGridTextBoxColumn_RationNO
			// 
			this.dataGridTextBoxColumn_RationNO.Col = 0;
			this.dataGridTextBoxColumn_RationNO.Format = "";
			this.dataGridTextBoxColumn_RationNO.FormatInfo = null;
			this.dataGridTextBoxColumn_RationNO.HeaderText = "定额编号";
			this.dataGridTextBoxColumn_RationNO.MappingName = "定额编号";
			this.dataGridTextBoxColumn_RationNO.NullText = "";
			this.dataGridTextBoxColumn_RationNO.Width = 70;
			// 
			// dataGridTextBoxColumn_RationName
			// 
			this.dataGridTextBoxColumn_RationName.Col = 1;
			this.dataGridTextBoxColumn_RationName.Format = "";
			this.dataGridTextBoxColumn_RationName.FormatInfo = null;
			this.dataGridTextBoxColumn_RationName.HeaderText = "定额名称";
			this.dataGridTextBoxColumn_RationName.MappingName = "条目名称";
			this.dataGridTextBoxColumn_RationName.NullText = "";
			this.dataGridTextBoxColumn_RationName.Width = 200;
			// 
			// dataGridBoolColumn_RationType
			// 
			this.dataGridBoolColumn_RationType.AllowNull = false;
			this.dataGridBoolColumn_RationType.FalseValue = false;
			this.dataGridBoolColumn_RationType.HeaderText = "显示";
			this.dataGridBoolColumn_RationType.MappingName = "显示";
			this.dataGridBoolColumn_RationType.NullValue = false;
			this.dataGridBoolColumn_RationType.ReadOnly = true;
			this.dataGridBoolColumn_RationType.TrueValue = true;
			this.dataGridBoolColumn_RationType.Width = 40;
			// 
			// dataGridTextBoxColumn_RationUnit
			// 
			this.dataGridTextBoxColumn_RationUnit.Col = 3;
			this.dataGridTextBoxColumn_RationUnit.Format = "";
			this.dataGridTextBoxColumn_RationUnit.FormatInfo = null;
			this.dataGridTextBoxColumn_RationUnit.HeaderText = "单位";
			this.dataGridTextBoxColumn_RationUnit.MappingName = "单位";
			this.dataGridTextBoxColumn_RationUnit.NullText = "";
			this.dataGridTextBoxColumn_RationUnit.Width = 60;
			// 
			// dataGridTextBoxColumn_RationJG
			// 
			this.dataGridTextBoxColumn_RationJG.Col = 4;
			this.dataGridTextBoxColumn_RationJG.Format = "#,#.##";
			this.dataGridTextBoxColumn_RationJG.FormatInfo = null;
			this.dataGridTextBoxColumn_RationJG.HeaderText = "技工工日";
			this.dataGridTextBoxColumn_RationJG.MappingName = "技工工日";
			this.dataGridTextBoxColumn_RationJG.NullText = "0";
			this.dataGridTextBoxColumn_RationJG.Width = 55;
			// 
			// dataGridTextBoxColumn_RationPG
			// 
			this.dataGridTextBoxColumn_RationPG.Col = 5;
			this.dataGridTextBoxColumn_RationPG.Format = "#,#.##";
			this.dataGridTextBoxColumn_RationPG.FormatInfo = null;
			this.dataGridTextBoxColumn_RationPG.HeaderText = "普工工日";
			this.dataGridTextBoxColumn_RationPG.MappingName = "普工工日";
			this.dataGridTextBoxColumn_RationPG.NullText = "0";
			this.dataGridTextBoxColumn_RationPG.Width = 55;
			// 
			// splitter_Vertical
			// 
			this.splitter_Vertical.Location = new System.Drawing.Point(200, 0);
			this.splitter_Vertical.Name = "splitter_Vertical";
			this.splitter_Vertical.Size = new System.Drawing.Size(3, 372);
			this.splitter_Vertical.TabIndex = 1;
			this.splitter_Vertical.TabStop = false;
			// 
			// treeView_Control
			// 
			this.treeView_Control.BackColor = System.Drawing.SystemColors.Info;
			this.treeView_Control.CheckBoxes = true;
			this.treeView_Control.Dock = System.Windows.Forms.DockStyle.Left;
			this.treeView_Control.HideSelection = false;
			this.treeView_Control.ImageList = this.imageList_LeftDownControl;
			this.treeView_Control.Name = "treeView_Control";
			this.treeView_Control.Size = new System.Drawing.Size(200, 372);
			this.treeView_Control.TabIndex = 0;
			// 
			// button_Save
			// 
			this.button_Save.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button_Save.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.button_Save.Location = new System.Drawing.Point(488, 416);
			this.button_Save.Name = "button_Save";
			this.button_Save.Size = new System.Drawing.Size(80, 24);
			this.button_Save.TabIndex = 2;
			this.button_Save.Text = "保存(&S)";
			this.button_Save.Click += new System.EventHandler(this.button1_Click);
			// 
			// button_OK
			// 
			this.button_OK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button_OK.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.button_OK.Location = new System.Drawing.Point(576, 416);
			this.button_OK.Name = "button_OK";
			this.button_OK.Size = new System.Drawing.Size(80, 24);
			this.button_OK.TabIndex = 3;
			this.button_OK.Text = "确定(&O)";
			this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
			// 
			// BudgetSelectDlg
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(672, 448);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.button_OK,
																		  this.button_Save,
																		  this.panel_Main,
																		  this.panel1});
			this.MinimizeBox = false;
			this.Name = "BudgetSelectDlg";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "定额显示方案设置";
			this.Load += new System.EventHandler(this.BudgetSelectDlg_Load);
			this.panel1.ResumeLayout(false);
			this.panel_Main.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dataGrid_Ration)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
