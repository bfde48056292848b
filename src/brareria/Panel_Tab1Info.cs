/*
 * Shows one project's table-one cost rows in a banded DevExpress grid, lets the user edit per-row
 * amounts and add, remove or rename custom rows, and writes the changes back in one OleDb
 * transaction. The constructor loads data through a DataTable1Reader for
 * GlobalVariant.m_nCurrentSPID, and GetFromDatabase binds the reader's "TABLE1DATA" table to the
 * grid. Every later edit goes both into m_dt and, through SetChangedData, Insert, Remove or
 * EditName, into the reader, which performs the writes on save. Which amount columns a row may
 * edit is decided by the Check…EnableValues predicates, used both when focus moves (to set columns
 * read-only) and when cells are painted. When m_bHas甲方 is set, a single 引进材料数量表 row for the
 * project is edited through two text boxes and saved in the same transaction.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace brareria
{
	public class Panel_Tab1Info : panelBaseControl
	{
		private System.Windows.Forms.Button button_Save;
		private System.ComponentModel.IContainer components=null;

		private DevExpress.XtraGrid.GridControl gridControl1;
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridView bandedGridView1;
		private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand1;
		private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand2;
		private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand3;
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn col表格编号;
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn col工程或费用名称;
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn col建筑工程;
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn col需要安装的设备;
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn col安装工程;
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn col不需安装的设备;
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn col其他费用;
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn col预备费;
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn col人民币总价;
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn col其中外币;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.Label label甲方费用;
		private brareria.NumTextBox textBox甲方费用;
		private System.Windows.Forms.Label label甲方依据;
		private System.Windows.Forms.TextBox textBox甲方依据;
		private System.Windows.Forms.Button buttonAdd;
		private System.Windows.Forms.Button buttonRemove;
		private System.Windows.Forms.Button buttonEdit;
		private DevExpress.XtraEditors.Repository.RepositoryItemCalcEdit repositoryItemCalcEdit1;

		/// <summary>
		/// Grid data source. buttonAdd_Click replaces it with a new table and reassigns
		/// m_reader.DataTable, so the panel and the reader keep working on the same table.
		/// </summary>
		private DataTable m_dt=null;
		private brareria.LantaNor.DataTable1Reader m_reader=null;

		/// <summary>
		/// Holds the 引进材料数量表 rows for the current project; only Rows[0] is read or written.
		/// </summary>
		private DataTable m_dt甲方=null;
		private bool m_bHas甲方=false;
		public Panel_Tab1Info()
		{
			InitializeComponent();
			// The reader must read and treat its data before GetFromDatabase asks it for
			// "TABLE1DATA".
			m_reader=new brareria.LantaNor.DataTable1Reader(GlobalVariant.m_nCurrentSPID);
			m_reader.ReadData();
			m_reader.TreatTableData(false);
			m_bHas甲方=Utility.Get竖表打印(NorvaNia.Tool.ConnectionProject,GlobalVariant.m_nCurrentSPID);
			if(m_bHas甲方)
			{
				// In this mode the owner-fee fields replace the add, remove and edit buttons;
				// FocusedRowChanged checks buttonRemove.Visible so the hidden buttons are left
				// alone.
				this.label甲方费用.Visible=this.textBox甲方费用.Visible=this.label甲方依据.Visible=this.textBox甲方依据.Visible=true;
				this.buttonAdd.Visible=this.buttonRemove.Visible=this.buttonEdit.Visible=false;
			}
			this.GetFromDatabase();
			Utility.CurrentHelp="5-7";
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// The focus handler is detached before the grid is disposed so it is not raised
				// during teardown.
				this.bandedGridView1.FocusedRowChanged-=new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.bandedGridView1_FocusedRowChanged);
				this.gridControl1.Dispose();
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Component Designer generated code
		/// <summary> 
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
			this.button_Save = new System.Windows.Forms.Button();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(brareria.Panel_Tab1Info));
			this.gridControl1 = new DevExpress.XtraGrid.GridControl();
			this.bandedGridView1 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridView();
			this.gridBand1 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
			this.col表格编号 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.col工程或费用名称 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.gridBand2 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
			this.col建筑工程 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.col安装工程 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.gridBand3 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
			this.col需要安装的设备 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.col不需安装的设备 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.col其他费用 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.col预备费 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.col人民币总价 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.col其中外币 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.label甲方费用 = new System.Windows.Forms.Label();
			this.textBox甲方费用 = new brareria.NumTextBox();
			this.label甲方依据 = new System.Windows.Forms.Label();
			this.textBox甲方依据 = new System.Windows.Forms.TextBox();
			this.buttonAdd = new System.Windows.Forms.Button();
			this.buttonRemove = new System.Windows.Forms.Button();
			this.buttonEdit = new System.Windows.Forms.Button();
			this.repositoryItemCalcEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCalcEdit();
			((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bandedGridView1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textBox甲方费用.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCalcEdit1)).BeginInit();
			this.SuspendLayout();
			// 
			// button_Save
			// 
			this.button_Save.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.button_Save.Font = new System.Drawing.Font("宋体", 9F);
			this.button_Save.ForeColor = System.Drawing.Color.Blue;
			this.button_Save.Location = new System.Drawing.Point(360, 4);
			this.button_Save.Name = "button_Save";
			this.button_Save.Size = new System.Drawing.Size(92, 20);
			this.button_Save.TabIndex = 17;
			this.button_Save.Text = "保存表格1数据";
			this.button_Save.Click += new System.EventHandler(this.button_Save_Click);
			// 
			// gridControl1
			// 
			this.gridControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.gridControl1.EmbeddedNavigator.Name = "";
			this.gridControl1.Location = new System.Drawing.Point(4, 28);
			this.gridControl1.MainView = this.bandedGridView1;
			this.gridControl1.MinimumSize = new System.Drawing.Size(200, 150);
			this.gridControl1.Name = "gridControl1";
			this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCalcEdit1});
			this.gridControl1.Size = new System.Drawing.Size(886, 290);
			this.gridControl1.Styles.AddReplace("HeaderPanel", new DevExpress.Utils.ViewStyle("gridControl1_HeaderPanel", null, new System.Drawing.Font("宋体", 9F), "", DevExpress.Utils.HorzAlignment.Center, DevExpress.Utils.VertAlignment.Center, DevExpress.Utils.WordWrap.Wrap, DevExpress.Utils.DrawMode.GlyphAlignment, false, false, false, false, new System.Drawing.Size(0, 0), "", System.Drawing.SystemColors.Control, System.Drawing.SystemColors.ControlDarkDark, DevExpress.Utils.HorzAlignment.Center, serializableAppearanceObject1));
			this.gridControl1.TabIndex = 1;
			this.gridControl1.UseEmbeddedNavigator = true;
			this.gridControl1.Use3DBorder = true;
			this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.bandedGridView1});
			this.gridControl1.Enter += new System.EventHandler(this.repositoryItemCalcEdit1_Enter);
			this.gridControl1.Leave += new System.EventHandler(this.repositoryItemCalcEdit1_Enter);
			// 
			// bandedGridView1
			// 
			this.bandedGridView1.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
            this.gridBand1,
            this.gridBand2,
            this.gridBand3});
			this.bandedGridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.col表格编号,
            this.col工程或费用名称,
            this.col建筑工程,
            this.col安装工程,
            this.col需要安装的设备,
            this.col不需安装的设备,
            this.col其他费用,
            this.col预备费,
            this.col人民币总价,
            this.col其中外币});
			this.bandedGridView1.DetailHeight = 300;
			this.bandedGridView1.FixedLineWidth = 3;
			this.bandedGridView1.FooterPanelHeight = 0;
			this.bandedGridView1.GridControl = this.gridControl1;
			this.bandedGridView1.Indicator.Visible = true;
			this.bandedGridView1.IndicatorWidth = 50;
			this.bandedGridView1.Name = "bandedGridView1";
			this.bandedGridView1.OptionsView.AutoCalcPreviewLineCount = true;
			this.bandedGridView1.OptionsView.ColumnAutoWidth = false;
			this.bandedGridView1.OptionsView.ShowIndicator = false;
			this.bandedGridView1.PreviewIndent = 0;
			this.bandedGridView1.RowHeight = 40;
			this.bandedGridView1.RowSeparatorHeight = 4;
			this.bandedGridView1.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.bandedGridView1_CellValueChanged);
			this.bandedGridView1.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.bandedGridView1_FocusedRowChanged);
			this.bandedGridView1.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.bandedGridView1_CustomDrawCell);
			// 
			// gridBand1
			// 
			this.gridBand1.AppearanceHeader.Options.UseTextOptions = true;
			this.gridBand1.AppearanceHeader.TextOptions.HAlignment = ((DevExpress.Utils.HorzAlignment)((DevExpress.Utils.HorzAlignment.Center | DevExpress.Utils.HorzAlignment.Center)));
			this.gridBand1.AppearanceHeader.TextOptions.VAlignment = ((DevExpress.Utils.VertAlignment)((DevExpress.Utils.VertAlignment.Center | DevExpress.Utils.VertAlignment.Center)));
			this.gridBand1.Columns.Add(this.col表格编号);
			this.gridBand1.Columns.Add(this.col工程或费用名称);
			this.gridBand1.Name = "gridBand1";
			this.gridBand1.Width = 172;
			// 
			// col表格编号
			// 
			this.col表格编号.Caption = "表格编号";
			this.col表格编号.DisplayFormat.Format = new NoShowZeroFormat();
			this.col表格编号.FieldName = "概预算表编号";
			this.col表格编号.FilterInfo = new DevExpress.XtraGrid.Columns.ColumnFilterInfo("[表格编号] Is Null", "", "");
			this.col表格编号.Name = "col表格编号";
			this.col表格编号.OptionsColumn.AllowEdit = false;
			this.col表格编号.OptionsColumn.ReadOnly = true;
			this.col表格编号.OptionsColumn.ShowInCustomizationForm = false;
			this.col表格编号.OptionsColumn.TabStop = false;
			this.col表格编号.OptionsFilter.AllowAutoFilter = false;
			this.col表格编号.OptionsFilter.AllowFilter = false;
			this.col表格编号.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
			this.col表格编号.Visible = true;
			// 
			// col工程或费用名称
			// 
			this.col工程或费用名称.Caption = "工程或费用名称";
			this.col工程或费用名称.FieldName = "工程或费用名称";
			this.col工程或费用名称.Name = "col工程或费用名称";
			this.col工程或费用名称.OptionsColumn.AllowEdit = false;
			this.col工程或费用名称.OptionsColumn.ReadOnly = true;
			this.col工程或费用名称.OptionsColumn.ShowInCustomizationForm = false;
			this.col工程或费用名称.OptionsColumn.TabStop = false;
			this.col工程或费用名称.OptionsFilter.AllowAutoFilter = false;
			this.col工程或费用名称.OptionsFilter.AllowFilter = false;
			this.col工程或费用名称.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
			this.col工程或费用名称.Visible = true;
			// 
			// gridBand2
			// 
			this.gridBand2.AppearanceHeader.Options.UseTextOptions = true;
			this.gridBand2.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.gridBand2.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.gridBand2.Columns.Add(this.col建筑工程);
			this.gridBand2.Columns.Add(this.col安装工程);
			this.gridBand2.Name = "gridBand2";
			this.gridBand2.Width = 122;
			// 
			// col建筑工程
			// 
			this.col建筑工程.Caption = "建筑工程费";
			this.col建筑工程.DisplayFormat.FormatString = "f2";
			this.col建筑工程.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.col建筑工程.FieldName = "建筑工程";
			this.col建筑工程.Name = "col建筑工程";
			this.col建筑工程.OptionsColumn.AllowEdit = false;
			this.col建筑工程.OptionsColumn.ReadOnly = true;
			this.col建筑工程.OptionsColumn.ShowInCustomizationForm = false;
			this.col建筑工程.OptionsColumn.TabStop = false;
			this.col建筑工程.OptionsFilter.AllowAutoFilter = false;
			this.col建筑工程.OptionsFilter.AllowFilter = false;
			this.col建筑工程.SummaryItem.DisplayFormat = "{0:0.00}";
			this.col建筑工程.SummaryItem.FieldName = "";
			this.col建筑工程.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
			this.col建筑工程.Visible = true;
			this.col建筑工程.Width = 60;
			// 
			// col安装工程
			// 
			this.col安装工程.Caption = "安装工程费";
			this.col安装工程.DisplayFormat.FormatString = "f2";
			this.col安装工程.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.col安装工程.FieldName = "安装工程";
			this.col安装工程.Name = "col安装工程";
			this.col安装工程.OptionsColumn.AllowEdit = false;
			this.col安装工程.OptionsColumn.ReadOnly = true;
			this.col安装工程.OptionsColumn.ShowInCustomizationForm = false;
			this.col安装工程.OptionsColumn.TabStop = false;
			this.col安装工程.OptionsFilter.AllowAutoFilter = false;
			this.col安装工程.OptionsFilter.AllowFilter = false;
			this.col安装工程.SummaryItem.DisplayFormat = "{0:0.00}";
			this.col安装工程.SummaryItem.FieldName = "";
			this.col安装工程.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
			this.col安装工程.Visible = true;
			this.col安装工程.Width = 62;
			// 
			// gridBand3
			// 
			this.gridBand3.AppearanceHeader.Options.UseTextOptions = true;
			this.gridBand3.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.gridBand3.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.gridBand3.Columns.Add(this.col需要安装的设备);
			this.gridBand3.Columns.Add(this.col不需安装的设备);
			this.gridBand3.Columns.Add(this.col其他费用);
			this.gridBand3.Columns.Add(this.col预备费);
			this.gridBand3.Columns.Add(this.col人民币总价);
			this.gridBand3.Columns.Add(this.col其中外币);
			this.gridBand3.Name = "gridBand3";
			// 
			// col需要安装的设备
			// 
			this.col需要安装的设备.Caption = "需要安装的设备";
			this.col需要安装的设备.DisplayFormat.FormatString = "f2";
			this.col需要安装的设备.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.col需要安装的设备.FieldName = "需安设备";
			this.col需要安装的设备.Name = "col需要安装的设备";
			this.col需要安装的设备.OptionsColumn.AllowEdit = false;
			this.col需要安装的设备.OptionsColumn.ReadOnly = true;
			this.col需要安装的设备.OptionsColumn.ShowInCustomizationForm = false;
			this.col需要安装的设备.OptionsColumn.TabStop = false;
			this.col需要安装的设备.OptionsFilter.AllowAutoFilter = false;
			this.col需要安装的设备.OptionsFilter.AllowFilter = false;
			this.col需要安装的设备.SummaryItem.DisplayFormat = "{0:0.00}";
			this.col需要安装的设备.SummaryItem.FieldName = "";
			this.col需要安装的设备.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
			this.col需要安装的设备.Visible = true;
			this.col需要安装的设备.Width = 74;
			// 
			// col不需安装的设备
			// 
			this.col不需安装的设备.Caption = "不安工器具费";
			this.col不需安装的设备.DisplayFormat.FormatString = "f2";
			this.col不需安装的设备.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.col不需安装的设备.FieldName = "不需安设备工器具";
			this.col不需安装的设备.Name = "col不需安装的设备";
			this.col不需安装的设备.OptionsColumn.AllowEdit = false;
			this.col不需安装的设备.OptionsColumn.ReadOnly = true;
			this.col不需安装的设备.OptionsColumn.ShowInCustomizationForm = false;
			this.col不需安装的设备.OptionsColumn.TabStop = false;
			this.col不需安装的设备.OptionsFilter.AllowAutoFilter = false;
			this.col不需安装的设备.OptionsFilter.AllowFilter = false;
			this.col不需安装的设备.SummaryItem.DisplayFormat = "{0:0.00}";
			this.col不需安装的设备.SummaryItem.FieldName = "";
			this.col不需安装的设备.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
			this.col不需安装的设备.Visible = true;
			this.col不需安装的设备.Width = 65;
			// 
			// col其他费用
			// 
			this.col其他费用.Caption = "工程费用";
			this.col其他费用.DisplayFormat.FormatString = "f2";
			this.col其他费用.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.col其他费用.FieldName = "其他费用";
			this.col其他费用.Name = "col其他费用";
			this.col其他费用.OptionsColumn.AllowEdit = false;
			this.col其他费用.OptionsColumn.ReadOnly = true;
			this.col其他费用.OptionsColumn.ShowInCustomizationForm = false;
			this.col其他费用.OptionsColumn.TabStop = false;
			this.col其他费用.OptionsFilter.AllowAutoFilter = false;
			this.col其他费用.OptionsFilter.AllowFilter = false;
			this.col其他费用.SummaryItem.DisplayFormat = "{0:0.00}";
			this.col其他费用.SummaryItem.FieldName = "";
			this.col其他费用.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
			this.col其他费用.Visible = true;
			// 
			// col预备费
			// 
			this.col预备费.Caption = "预备费";
			this.col预备费.DisplayFormat.FormatString = "f2";
			this.col预备费.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.col预备费.FieldName = "预备费";
			this.col预备费.Name = "col预备费";
			this.col预备费.OptionsColumn.AllowEdit = false;
			this.col预备费.OptionsColumn.ReadOnly = true;
			this.col预备费.OptionsColumn.ShowInCustomizationForm = false;
			this.col预备费.OptionsColumn.TabStop = false;
			this.col预备费.OptionsFilter.AllowAutoFilter = false;
			this.col预备费.OptionsFilter.AllowFilter = false;
			this.col预备费.SummaryItem.DisplayFormat = "{0:0.00}";
			this.col预备费.SummaryItem.FieldName = "";
			this.col预备费.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
			this.col预备费.Visible = true;
			// 
			// col人民币总价
			// 
			this.col人民币总价.Caption = "总价";
			this.col人民币总价.DisplayFormat.FormatString = "f2";
			this.col人民币总价.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.col人民币总价.FieldName = "人民币总价";
			this.col人民币总价.Name = "col人民币总价";
			this.col人民币总价.OptionsColumn.AllowEdit = false;
			this.col人民币总价.OptionsColumn.ReadOnly = true;
			this.col人民币总价.OptionsColumn.ShowInCustomizationForm = false;
			this.col人民币总价.OptionsColumn.TabStop = false;
			this.col人民币总价.OptionsFilter.AllowAutoFilter = false;
			this.col人民币总价.OptionsFilter.AllowFilter = false;
			this.col人民币总价.SummaryItem.DisplayFormat = "{0:0.00}";
			this.col人民币总价.SummaryItem.FieldName = "";
			this.col人民币总价.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
			this.col人民币总价.Visible = true;
			// 
			// col其中外币
			// 
			this.col其中外币.Caption = "其中外币";
			this.col其中外币.DisplayFormat.FormatString = "f2";
			this.col其中外币.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.col其中外币.FieldName = "外币总价";
			this.col其中外币.Name = "col其中外币";
			this.col其中外币.OptionsColumn.AllowEdit = false;
			this.col其中外币.OptionsColumn.ReadOnly = true;
			this.col其中外币.OptionsColumn.ShowInCustomizationForm = false;
			this.col其中外币.OptionsColumn.TabStop = false;
			this.col其中外币.SummaryItem.DisplayFormat = "{0:0.00}";
			this.col其中外币.SummaryItem.FieldName = "";
			this.col其中外币.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
			this.col其中外币.Visible = true;
			// 
			// imageList1
			// 
			this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Magenta;
			// 
			// label甲方费用
			// 
			this.label甲方费用.AutoSize = true;
			this.label甲方费用.Location = new System.Drawing.Point(98, 6);
			this.label甲方费用.Name = "label甲方费用";
			this.label甲方费用.Size = new System.Drawing.Size(53, 12);
			this.label甲方费用.TabIndex = 3;
			this.label甲方费用.Text = "甲方费用";
			this.label甲方费用.Visible = false;
			// 
			// textBox甲方费用
			// 
			this.textBox甲方费用.Font = new System.Drawing.Font("宋体", 9F);
			this.textBox甲方费用.Location = new System.Drawing.Point(152, 2);
			this.textBox甲方费用.Name = "textBox甲方费用";
			this.textBox甲方费用.Size = new System.Drawing.Size(58, 21);
			this.textBox甲方费用.TabIndex = 4;
			this.textBox甲方费用.Visible = false;
			this.textBox甲方费用.DecimalPlace = 2;
			// 
			// label甲方依据
			// 
			this.label甲方依据.AutoSize = true;
			this.label甲方依据.Location = new System.Drawing.Point(238, 6);
			this.label甲方依据.Name = "label甲方依据";
			this.label甲方依据.Size = new System.Drawing.Size(29, 12);
			this.label甲方依据.TabIndex = 5;
			this.label甲方依据.Text = "依据";
			this.label甲方依据.Visible = false;
			// 
			// textBox甲方依据
			// 
			this.textBox甲方依据.Font = new System.Drawing.Font("宋体", 9F);
			this.textBox甲方依据.Location = new System.Drawing.Point(274, 2);
			this.textBox甲方依据.Name = "textBox甲方依据";
			this.textBox甲方依据.Size = new System.Drawing.Size(76, 21);
			this.textBox甲方依据.TabIndex = 6;
			this.textBox甲方依据.Visible = false;
			// 
			// buttonAdd
			// 
			this.buttonAdd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonAdd.Location = new System.Drawing.Point(4, 4);
			this.buttonAdd.Name = "buttonAdd";
			this.buttonAdd.Size = new System.Drawing.Size(56, 20);
			this.buttonAdd.TabIndex = 14;
			this.buttonAdd.Text = "添加(&A)";
			this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
			// 
			// buttonRemove
			// 
			this.buttonRemove.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonRemove.Location = new System.Drawing.Point(96, 4);
			this.buttonRemove.Name = "buttonRemove";
			this.buttonRemove.Size = new System.Drawing.Size(56, 20);
			this.buttonRemove.TabIndex = 15;
			this.buttonRemove.Text = "删除(&D)";
			this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
			// 
			// buttonEdit
			// 
			this.buttonEdit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonEdit.Location = new System.Drawing.Point(152, 4);
			this.buttonEdit.Name = "buttonEdit";
			this.buttonEdit.Size = new System.Drawing.Size(96, 20);
			this.buttonEdit.TabIndex = 16;
			this.buttonEdit.Text = "修改工程名称(&E)";
			this.buttonEdit.Click += new System.EventHandler(this.buttonEdit_Click);
			// 
			// repositoryItemCalcEdit1
			// 
			this.repositoryItemCalcEdit1.AutoHeight = false;
			this.repositoryItemCalcEdit1.BestFitWidth = 100;
			this.repositoryItemCalcEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.repositoryItemCalcEdit1.DisplayFormat.FormatString = "f2";
			this.repositoryItemCalcEdit1.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.repositoryItemCalcEdit1.EditFormat.FormatString = "f3";
			this.repositoryItemCalcEdit1.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.repositoryItemCalcEdit1.FixedTooltip = true;
			this.repositoryItemCalcEdit1.Name = "repositoryItemCalcEdit1";
			// 
			// Panel_Tab1Info
			// 
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Controls.Add(this.textBox甲方依据);
			this.Controls.Add(this.label甲方依据);
			this.Controls.Add(this.textBox甲方费用);
			this.Controls.Add(this.label甲方费用);
			this.Controls.Add(this.buttonEdit);
			this.Controls.Add(this.buttonRemove);
			this.Controls.Add(this.buttonAdd);
			this.Controls.Add(this.button_Save);
			this.Controls.Add(this.gridControl1);
			this.Name = "Panel_Tab1Info";
			this.Size = new System.Drawing.Size(894, 336);
			((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bandedGridView1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textBox甲方费用.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCalcEdit1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		public override bool GetFromDatabase()
		{
			NoShowZeroFormat f=new NoShowZeroFormat();
			// Every column gets the "自定义" style; only the amount columns get NoShowZeroFormat,
			// while the number and name columns keep their own formats.
			foreach(DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn col in this.bandedGridView1.Columns) 
			{
				col.StyleName="自定义";
				if (col!=this.col表格编号 &&col!=this.col工程或费用名称)
				{
					col.DisplayFormat.Format=f;
				}
			}
			
			DevExpress.Utils.ViewStyle sytle=new DevExpress.Utils.ViewStyle();
			// The style is registered first and coloured afterwards; the grid holds the same
			// object, so the read-only background still applies.
			this.gridControl1.Styles.Add("自定义",sytle);
			sytle.BackColor=Utility.m_corlorReadOnlyBK;

			if (this.gridControl1.Styles.Contains("HeaderPanel")) 
			{
				sytle=this.gridControl1.Styles["HeaderPanel"];
				sytle.HAlignment= DevExpress.Utils.HorzAlignment.Center;
				sytle.DrawEndEllipsis=false;
			}

			m_dt=m_reader.GetDataTable("TABLE1DATA");
			// Marking the table unchanged makes Utility.IsDataTableModified measure edits from
			// this point on.
			m_dt.AcceptChanges();
			this.gridControl1.DataSource=m_dt;
			IsModified=false;
			ResetButtonState();

			if (m_bHas甲方)
			{
				m_dt甲方=new DataTable("引进材料数量表");
				// Loads this project's rows by its ID; only the first row is shown and saved.
				NorvaNia.Tool.GetProjectDataAdapter("Select ID,单项工程ID,计算数量,备注 From 引进材料数量表 Where 单项工程ID="+GlobalVariant.m_nCurrentSPID).Fill(m_dt甲方);
				if (m_dt甲方.Rows.Count>=1)
				{
					DataRow dr=m_dt甲方.Rows[0];
					this.textBox甲方费用.Value=Convert.ToDecimal(dr["计算数量"]);
					this.textBox甲方依据.Text=(string)dr["备注"];
				}
				else
				{
					// With no row, a blank row for this project is added so that
					// Save甲方 always has Rows[0] to write. The ID is left for the command generator
					// to fill in as an auto-increment key.
					DataRow drNew=m_dt甲方.NewRow();
					drNew["备注"]="";
					drNew["计算数量"]=0m;
					drNew["单项工程ID"]=GlobalVariant.m_nCurrentSPID;
					m_dt甲方.Rows.Add(drNew);
				}
			}


			return true;
		}

		public override void ResetButtonState()
		{
			// Grid editing and the Save button both follow the global read-only flag.
			this.bandedGridView1.OptionsBehavior.Editable=this.button_Save.Enabled=!GlobalVariant.m_bReadOnly;
		}

		private void button_Save_Click(object sender, System.EventArgs e)
		{
			SaveData();
		}
		
		/// <summary>
		/// CloseEditor pushes the active cell editor's value into the row, and reassigning Position
		/// makes the CurrencyManager end the current row edit, so pending input reaches m_dt before
		/// it is checked or saved. Errors are ignored.
		/// </summary>
		private void EndAllEditor()
		{
			try
			{
				this.bandedGridView1.CloseEditor();
				CurrencyManager cm=(CurrencyManager)this.BindingContext[m_dt];
				cm.Position=cm.Position;	
			}
			catch
			{}
			
		}

		public override void CheckEdit()
		{
			try
			{
				IsModified=false;
				EndAllEditor();
				
				IsModified= Utility.IsDataTableModified(m_dt);

				// The owner-fee fields are compared only when the grid itself is unchanged. This
				// relies on GetFromDatabase having left at least one row in m_dt甲方.
				if (!bModified && m_bHas甲方 && m_dt甲方!=null)
				{
					DataRow dr=m_dt甲方.Rows[0];
					// Object Equals is used, so a stored value and a text box value must match in
					// both type and value to count as unchanged; the remark is compared after
					// trimming.
					IsModified=!dr["计算数量"].Equals(this.textBox甲方费用.Value) ||
						!dr["备注"].Equals(this.textBox甲方依据.Text.Trim());
				}
			}
			catch
			{
			}
		}

		public override bool SaveData()
		{
			return UpdateDatabase();
		}

		/// <summary>
		/// Copies the text box values into Rows[0] only where they differ, so an untouched row
		/// keeps its current RowState. It then runs the generator inside the caller's transaction,
		/// with ID used as both the auto-increment field and the key.
		/// </summary>
		private void Save甲方(System.Data.OleDb.OleDbTransaction trans)
		{
			DataRow dr=m_dt甲方.Rows[0];
			if (!dr["计算数量"].Equals(this.textBox甲方费用.Value))
			{
				dr["计算数量"]=this.textBox甲方费用.Value;
			}
			if (!dr["备注"].Equals(this.textBox甲方依据.Text.Trim()))
			{
				dr["备注"]=this.textBox甲方依据.Text.Trim();
			}

			LANBERIO.OleDbCommandGenerator helper = new LANBERIO.OleDbCommandGenerator(m_dt甲方);
			helper.AutoIncField = "ID";
			helper.SetAutoIncFieldAsPKField();
			helper.Execute(trans, true);
		}
		/// <summary>
		/// There are three paths. If the grid changed, the reader writes the table and its display
		/// data, the owner row follows when enabled, and all commit together. If only the owner
		/// mode is on, a transaction is opened for that row alone. Otherwise the method returns
		/// true at once, still passing through finally. Any exception rolls back, shows an error
		/// and returns false. The finally block always clears the reader's transaction and
		/// re-enables Save.
		/// </summary>
		public override bool UpdateDatabase()
		{
			this.button_Save.Enabled=false;
			EndAllEditor();
			using(new WaitCursor(this.FindForm()))
			{
				System.Data.OleDb.OleDbTransaction trans=null;
				try
				{
					if(Utility.IsDataTableModified(m_dt))
					{
						trans=NorvaNia.Tool.ConnectionProject.BeginTransaction();
						// The reader's writes join this transaction through m_trans.
						m_reader.m_trans=trans;
						if (!m_reader.WriteDataTable())
						{
							// A false result from either write becomes an exception so the catch
							// block rolls back everything already written.
							throw new Exception("出错!");
						}
						if(!m_reader.WriteDiaplayData())
						{
							throw new Exception("出错!");
						}
						if (m_bHas甲方)
						{
							Save甲方(trans);
						}
						trans.Commit();
					}else if (m_bHas甲方)
					{
						trans=NorvaNia.Tool.ConnectionProject.BeginTransaction();
						Save甲方(trans);
						trans.Commit();
					}
					else
					{
						return true;
					}
				}
				catch (Exception ex)
				{
					if(trans!=null)trans.Rollback();
					CommonForm.ShowExceptionInfoForm(30,"保存表一数据出错！",ex.Message);
					return false;
				}
				finally
				{
					m_reader.m_trans=null;
					this.button_Save.Enabled=true;
				}
			}
			
			try
			{
				// After a commit, AcceptChanges marks every row unchanged. The focus handler is
				// detached and the focused handle restored so the rebinding does not re-run the
				// column read-only logic.
				this.bandedGridView1.FocusedRowChanged-=new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.bandedGridView1_FocusedRowChanged);
				this.gridControl1.BeginUpdate();
				int focusRowIndex=this.bandedGridView1.FocusedRowHandle;
				m_dt.AcceptChanges();
				this.bandedGridView1.FocusedRowHandle=focusRowIndex;
			}
			finally
			{
				this.bandedGridView1.FocusedRowChanged+=new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.bandedGridView1_FocusedRowChanged);
				this.gridControl1.EndUpdate();
			}
			bModified=false;
			return true;
		}

		/// <summary>
		/// Reads the boolean "自定义" column. Each predicate below lets a custom row edit its column,
		/// and otherwise decides by the row's name.
		/// </summary>
		private bool Is自定义(DataRow dr)
		{
			return Convert.ToBoolean(dr["自定义"]);
		}
		private bool Check建筑工程列EnableValues(DataRow dr)
		{
			return Is自定义(dr)||(string)dr["工程或费用名称"]=="建筑工程费";
		}
		private bool Check需安列EnableValues(DataRow dr)
		{
			if (Is自定义(dr)) 
			{
				return true;
			}
			string strName=(string)dr["工程或费用名称"];
			// Two names depend on Utility flags, and Check不需安列EnableValues tests the same flags
			// inverted. For example, with 设备明细费作为需安设备费 true, a "国内设备费" row is editable here and
			// not in the 不需安 column; with the flag false it is the reverse.
			return strName=="国内安装设备费"||
				strName=="引进安装设备费"||
				strName=="回收材料费"||
				strName=="回收设备费"||
				(strName=="国内备品备件费"&&Utility.备品备件费作为需安设备费)||
				(strName=="国内设备费"&&Utility.设备明细费作为需安设备费);
		}
		private bool Check不需安列EnableValues(DataRow dr)
		{
			if (Is自定义(dr)) 
			{
				return true;
			}
			string strName=(string)dr["工程或费用名称"];
			return (strName=="国内设备费"&&!Utility.设备明细费作为需安设备费)||
				strName=="国内不需安装设备费"||
				(strName=="国内备品备件费"&&!Utility.备品备件费作为需安设备费)||
				strName=="引进设备费"||
				strName=="引进不需安装设备费"||
				strName=="引进备品备件费"||
				strName=="国内维护器具"||
				strName=="引进维护仪表、工器具";
		}
		private bool Check其它费用列EnableValues(DataRow dr)
		{
			if (Is自定义(dr)) 
			{
				return true;
			}
			string strName=(string)dr["工程或费用名称"];
			return strName=="工程建设其它费" || strName=="引进工程建设其它费";
		}
		private bool Check安装工程列EnableValues(DataRow dr)
		{
			if (Is自定义(dr))
			{
				return true;
			}
			return (string)dr["工程或费用名称"]=="建筑安装工程费";
		}

		private void bandedGridView1_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
		{
			// Null values and rows with no DataRow are ignored.
			if(e.Value==null)return;
			DataRow dr=this.bandedGridView1.GetDataRow(e.RowHandle);
			if(dr==null)return;

			// Maps the edited field to the index the reader expects; any field not listed, such as
			// the name columns, leaves -1 and nothing is recorded.
			int rowStyle=-1;
			switch(e.Column.FieldName)
			{
				case "建筑工程":rowStyle=0;;break;
				case "需安设备":rowStyle=1;break;
				case "安装工程":rowStyle=2;break;
				case "不需安设备工器具":rowStyle=3;break;
				case "其他费用":rowStyle=4;break;
				case "预备费":
					rowStyle=5;
					break;
				case "人民币总价":rowStyle=6;break;
				case "外币总价":rowStyle=7;break;
			}
			if(rowStyle>-1)
			{
				try
				{
					this.gridControl1.BeginUpdate();
					// Values are rounded to two decimals before being stored, so 12.345 becomes
					// 12.35 (or 12.34, depending on GARLETORMath.Round) and the reader receives
					// the stored figure.
					dr[e.Column.FieldName]=GARLETORMath.Round(e.Value,2);
					// The reader receives the stored figure, keyed by the row's 工程或费用名称.
					m_reader.SetChangedData((string)dr["工程或费用名称"],Convert.ToDecimal(dr[e.Column.FieldName]),rowStyle);
				}
				catch
				{}
				finally
				{
					this.gridControl1.EndUpdate();
				}
			}
			
		}


		/// <summary>
		/// For the row at nIndex, enables remove and edit only for custom rows and makes each of
		/// the five amount columns read-only unless its predicate allows it. The 预备费 and two total
		/// columns are not changed here.
		/// </summary>
		private void FocusedRowChanged(int nIndex)
		{
			DataRow dr=this.bandedGridView1.GetDataRow(nIndex);
			if(dr==null)return;
			if(buttonRemove.Visible)
				this.buttonRemove.Enabled=this.buttonEdit.Enabled=Is自定义(dr);

			VelvaFen.TabControl_Table2Info.SetXtraGridColumnsReadOnly(col建筑工程,!Check建筑工程列EnableValues(dr));
			VelvaFen.TabControl_Table2Info.SetXtraGridColumnsReadOnly(col需要安装的设备,!Check需安列EnableValues(dr));
			VelvaFen.TabControl_Table2Info.SetXtraGridColumnsReadOnly(col不需安装的设备,!Check不需安列EnableValues(dr));
			VelvaFen.TabControl_Table2Info.SetXtraGridColumnsReadOnly(col其他费用,!Check其它费用列EnableValues(dr));
			VelvaFen.TabControl_Table2Info.SetXtraGridColumnsReadOnly(col安装工程,!Check安装工程列EnableValues(dr));

		}

		private void bandedGridView1_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
		{
			FocusedRowChanged(e.FocusedRowHandle);
		}

		private void bandedGridView1_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
		{
			// The focused selected row keeps the grid's default highlight.
			if(e.CellValue==null)return;
			if (e.RowHandle==this.bandedGridView1.FocusedRowHandle&&
				this.bandedGridView1.IsRowSelected(e.RowHandle))return;

			// Cells whose column has no predicate keep default painting, which includes the "自定义"
			// read-only background.
			bool bEnable=false;

			if(e.Column==this.col建筑工程)
			{
				DataRow dr=this.bandedGridView1.GetDataRow(e.RowHandle);
				if(dr!=null)
				{
					bEnable=Check建筑工程列EnableValues(dr);
				}
			}
			else if(e.Column==this.col需要安装的设备)
			{
				DataRow dr=this.bandedGridView1.GetDataRow(e.RowHandle);
				if(dr!=null)
				{
					bEnable=Check需安列EnableValues(dr);
				}
			}
			else if(e.Column==this.col不需安装的设备)
			{
				DataRow dr=this.bandedGridView1.GetDataRow(e.RowHandle);
				if(dr!=null)
				{
					bEnable=Check不需安列EnableValues(dr);
				}
			}
			else if(e.Column==this.col其他费用)
			{
				DataRow dr=this.bandedGridView1.GetDataRow(e.RowHandle);
				if(dr!=null)
				{
					bEnable=Check其它费用列EnableValues(dr);
				}
			}
			else if(e.Column==this.col安装工程)
			{
				DataRow dr=this.bandedGridView1.GetDataRow(e.RowHandle);
				if(dr!=null)
				{
					bEnable=Check安装工程列EnableValues(dr);
				}
			}
			else if(e.Column==this.col工程或费用名称)
			{
				DataRow dr=this.bandedGridView1.GetDataRow(e.RowHandle);
				if(dr!=null&&Is自定义(dr))
				{
					e.Handled=true;
					// The name cell of a custom row is painted SkyBlue to mark it as user-added.
					e.Graphics.FillRectangle(Brushes.SkyBlue,e.Bounds);
					e.Style.DrawString(e.Graphics,e.DisplayText,e.Bounds);
					return;
				}
			}
			if(bEnable)
			{
				e.Handled=true;
				// Editable amount cells get the window background, so editable and read-only cells
				// look different.
				e.Graphics.FillRectangle(SystemBrushes.Window,e.Bounds);
				e.Style.DrawString(e.Graphics,e.DisplayText,e.Bounds);
			}
		}

		/// <summary>
		/// Wired to both the grid's Enter and Leave events.
		/// </summary>
		private void repositoryItemCalcEdit1_Enter(object sender, System.EventArgs e)
		{
			Utility.SetControlImeMode(sender);
		}

		private void buttonAdd_Click(object sender, System.EventArgs e)
		{
			try
			{
				EndAllEditor();
				
				// Clone copies only the schema; the new row comes from the clone and is filled in
				// by the dialog.
				DataTable dt=m_dt.Clone();
				DataRow dr=dt.NewRow();
				using(Tab1NewItemForm frm=new Tab1NewItemForm(dr))
				{
					frm.IsEdit=false;
					frm.m_reader=this.m_reader;
					if(frm.ShowDialog(this)==DialogResult.OK)
					{
						try
						{
							this.bandedGridView1.FocusedRowChanged-=new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.bandedGridView1_FocusedRowChanged);
							this.gridControl1.BeginUpdate();
							int index=this.bandedGridView1.FocusedRowHandle;
							DataRow bodyRow=this.bandedGridView1.GetDataRow(index);
							// Rebuilds the table with the new row placed just before the focused
							// row. For example, rows A, B, C with B focused become A, new, B, C.
							// ImportRow keeps each row's state and original values, so pending
							// edits are still detected. If no row is focused, bodyRow is null, the
							// new row is never added, and the later name cast throws into the
							// outer catch.
							foreach(DataRow dr_temp in m_dt.Rows)
							{
								if(dr_temp==bodyRow)
								{
									dt.Rows.Add(dr);
								}
								dt.ImportRow(dr_temp);
							}

							// The grid is rebound to the new table before the old one is disposed.
							this.gridControl1.DataSource=dt;

							m_dt.Dispose();
							m_dt=dt;
							// The reader is switched to the new table before Insert, which
							// receives the name of the row the new one was placed before.
							m_reader.DataTable=m_dt;
							m_reader.Insert((string)bodyRow["工程或费用名称"],dr);
							
							// The handler is detached here, so the focus refresh is called
							// directly.
							this.bandedGridView1.FocusedRowHandle=index;
							FocusedRowChanged(index);
						}
						finally
						{
							this.bandedGridView1.FocusedRowChanged+=new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.bandedGridView1_FocusedRowChanged);
							this.gridControl1.EndUpdate();
						}
					}
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(this,ex.Message,"错误",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}

		private void buttonRemove_Click(object sender, System.EventArgs e)
		{
			try
			{
				int index=this.bandedGridView1.FocusedRowHandle;
				DataRow bodyRow=this.bandedGridView1.GetDataRow(index);
				// The name is read before the row is deleted, because the reader removes rows by
				// name.
				string strName=(string)bodyRow["工程或费用名称"];
				if(MessageBox.Show(this,"真的要删除:"+strName+" 吗?","提示",MessageBoxButtons.YesNo,MessageBoxIcon.Question)!=DialogResult.Yes)return;

				EndAllEditor();
				try
				{
					this.gridControl1.BeginUpdate();
					m_reader.Remove(strName);
					// DataRow.Delete drops a row that was only added and otherwise marks it
					// Deleted for the save.
					bodyRow.Delete();

					// Refreshes the button and column states for whichever row now has focus.
					FocusedRowChanged(this.bandedGridView1.FocusedRowHandle);
				}
				finally
				{
					this.gridControl1.EndUpdate();
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(this,ex.Message,"错误",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}

		private void buttonEdit_Click(object sender, System.EventArgs e)
		{
			try
			{
				int index=this.bandedGridView1.FocusedRowHandle;
				DataRow bodyRow=this.bandedGridView1.GetDataRow(index);
				// The old name is captured because the dialog edits bodyRow in place.
				string strOldName=(string)bodyRow["工程或费用名称"];
				using(Tab1NewItemForm frm=new Tab1NewItemForm(bodyRow))
				{
					frm.IsEdit=true;
					frm.m_reader=this.m_reader;
					if(frm.ShowDialog(this)==DialogResult.OK)
					{
						// The reader is given both the old name and the edited row so it can find
						// and rename its entry.
						m_reader.EditName(strOldName,bodyRow);
					}
				}
			}

			catch(Exception ex)
			{
				MessageBox.Show(this,ex.Message,"错误",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}

	
	}
}
