namespace brareria.ZennoTo
{
	public partial class Panel_Tab4AllMaterialBase
	{
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Panel_Tab4AllMaterialBase));
			this.m_dataset = new brareria.ZennoTo.Tab4ZCDataset();
			this.gridControl_Material = new DevExpress.XtraGrid.GridControl();
			this.gridView_Material = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.col材料编号 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.col段ID = new DevExpress.XtraGrid.Columns.GridColumn();
			this.col材料名称 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.col规格型号 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.col单位 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.col材料主类 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.col计算数量 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.col总数量 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.col利旧数量 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.col利库段ID = new DevExpress.XtraGrid.Columns.GridColumn();
			this.col利库数量 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.col利库单价 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.col利库合价 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.col局供段ID = new DevExpress.XtraGrid.Columns.GridColumn();
			this.col局供数量 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.col局供单价 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.col局供合价 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.col自筹段ID = new DevExpress.XtraGrid.Columns.GridColumn();
			this.col自筹数量 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.col自筹单价 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.col自筹合价 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.col实际总数量 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.col单价 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.col合价 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.col材料来源ID = new DevExpress.XtraGrid.Columns.GridColumn();
			this.col标志 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.col备注 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemCalcEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCalcEdit();
			this.repositoryItemComboBox段 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
			this.repositoryItemComboBox去向 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
			this.repositoryItemTextEdit编号 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			this.repositoryItemTextEdit材料主类 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.checkBoxLock = new System.Windows.Forms.CheckBox();
			this.button_Save = new System.Windows.Forms.Button();
			this.button_Del = new System.Windows.Forms.Button();
			this.button_SetPiece = new System.Windows.Forms.Button();
			this.button_CopyMove = new System.Windows.Forms.Button();
			this.buttonSetMetrialType = new System.Windows.Forms.Button();
			this.button_RefreshPrice = new System.Windows.Forms.Button();
			this.button_Price = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.comboBox_Piece = new System.Windows.Forms.ComboBox();
			((System.ComponentModel.ISupportInitialize)(this.m_dataset)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridControl_Material)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView_Material)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCalcEdit1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox段)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox去向)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit编号)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit材料主类)).BeginInit();
			this.SuspendLayout();
			// 
			// m_dataset
			// 
			this.m_dataset.DataSetName = "Tab4ZCDataset";
			this.m_dataset.Locale = new System.Globalization.CultureInfo("en-US");
			// 
			// gridControl_Material
			// 
			this.gridControl_Material.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.gridControl_Material.DataSource = this.m_dataset.材料数量表;
			this.gridControl_Material.MainView = this.gridView_Material;
			this.gridControl_Material.Name = "gridControl_Material";
			this.gridControl_Material.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
			this.repositoryItemCalcEdit1,
			this.repositoryItemComboBox段,
			this.repositoryItemComboBox去向,
			this.repositoryItemTextEdit编号,
			this.repositoryItemTextEdit材料主类});
			this.gridControl_Material.Size = new System.Drawing.Size(820, 344);
			this.gridControl_Material.TabIndex = 0;
			this.gridControl_Material.Text = "gridControl_Material";
			// 
			// gridView_Material
			// 
			this.gridView_Material.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
			this.col材料编号,
			this.col段ID,
			this.col材料名称,
			this.col规格型号,
			this.col单位,
			this.col材料主类,
			this.col计算数量,
			this.col总数量,
			this.col利旧数量,
			this.col利库段ID,
			this.col利库数量,
			this.col利库单价,
			this.col利库合价,
			this.col局供段ID,
			this.col局供数量,
			this.col局供单价,
			this.col局供合价,
			this.col自筹段ID,
			this.col自筹数量,
			this.col自筹单价,
			this.col自筹合价,
			this.col实际总数量,
			this.col单价,
			this.col合价,
			this.col材料来源ID,
			this.col标志,
			this.col备注});
			this.gridView_Material.Name = "gridView_Material";
			this.gridView_Material.OptionsBehavior.ShowEditorOnMouseUp = true;
			this.gridView_Material.OptionsNavigation.EnterMoveNextColumn = true;
			this.gridView_Material.OptionsSelection.MultiSelect = true;
			this.gridView_Material.OptionsView.ShowFooter = true;
			this.gridView_Material.OptionsView.ShowNewItemRow = true;
			this.gridView_Material.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridView_Material_FocusedRowChanged);
			this.gridView_Material.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridView_Material_CellValueChanged);
			this.gridView_Material.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridView_Material_CustomDrawCell);
			this.gridView_Material.ShowGridMenu += new DevExpress.XtraGrid.Views.Grid.GridMenuEventHandler(this.gridView_Material_ShowGridMenu);
			this.gridView_Material.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridView_Material_KeyDown);
			// 
			// col材料编号
			// 
			this.col材料编号.Caption = "材料编号";
			this.col材料编号.ColumnEdit = this.repositoryItemTextEdit编号;
			this.col材料编号.FieldName = "材料编号";
			this.col材料编号.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
			this.col材料编号.Name = "col材料编号";
			this.col材料编号.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(410));
			this.col材料编号.VisibleIndex = 0;
			this.col材料编号.Width = 80;
			// 
			// col段ID
			// 
			this.col段ID.Caption = "段";
			this.col段ID.ColumnEdit = this.repositoryItemComboBox段;
			this.col段ID.FieldName = "段ID";
			this.col段ID.Name = "col段ID";
			this.col段ID.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(410));
			this.col段ID.VisibleIndex = 1;
			this.col段ID.Width = 80;
			// 
			// col材料名称
			// 
			this.col材料名称.Caption = "材料名称";
			this.col材料名称.FieldName = "材料名称";
			this.col材料名称.Name = "col材料名称";
			this.col材料名称.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(410));
			this.col材料名称.SummaryItem.DisplayFormat = "数量={0}";
			this.col材料名称.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Count;
			this.col材料名称.VisibleIndex = 2;
			this.col材料名称.Width = 120;
			// 
			// col规格型号
			// 
			this.col规格型号.Caption = "规格型号";
			this.col规格型号.FieldName = "规格型号";
			this.col规格型号.Name = "col规格型号";
			this.col规格型号.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(410));
			this.col规格型号.VisibleIndex = 3;
			this.col规格型号.Width = 80;
			// 
			// col单位
			// 
			this.col单位.Caption = "单位";
			this.col单位.FieldName = "单位";
			this.col单位.Name = "col单位";
			this.col单位.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(410));
			this.col单位.VisibleIndex = 4;
			this.col单位.Width = 50;
			// 
			// col材料主类
			// 
			this.col材料主类.Caption = "材料主类";
			this.col材料主类.ColumnEdit = this.repositoryItemTextEdit材料主类;
			this.col材料主类.FieldName = "材料主类";
			this.col材料主类.Name = "col材料主类";
			this.col材料主类.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(826));
			this.col材料主类.VisibleIndex = 5;
			this.col材料主类.Width = 70;
			// 
			// col计算数量
			// 
			this.col计算数量.Caption = "数量";
			this.col计算数量.ColumnEdit = this.repositoryItemCalcEdit1;
			this.col计算数量.DisplayFormat.FormatString = "F03";
			this.col计算数量.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.col计算数量.FieldName = "计算数量";
			this.col计算数量.Name = "col计算数量";
			this.col计算数量.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(410));
			this.col计算数量.VisibleIndex = 6;
			this.col计算数量.Width = 70;
			// 
			// col总数量
			// 
			this.col总数量.Caption = "总数量";
			this.col总数量.ColumnEdit = this.repositoryItemCalcEdit1;
			this.col总数量.DisplayFormat.FormatString = "F03";
			this.col总数量.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.col总数量.FieldName = "总数量";
			this.col总数量.Name = "col总数量";
			this.col总数量.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(410));
			this.col总数量.VisibleIndex = 7;
			this.col总数量.Width = 70;
			// 
			// col利旧数量
			// 
			this.col利旧数量.Caption = "利旧数量";
			this.col利旧数量.ColumnEdit = this.repositoryItemCalcEdit1;
			this.col利旧数量.DisplayFormat.FormatString = "F03";
			this.col利旧数量.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.col利旧数量.FieldName = "利旧数量";
			this.col利旧数量.Name = "col利旧数量";
			this.col利旧数量.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(410));
			this.col利旧数量.VisibleIndex = 8;
			this.col利旧数量.Width = 70;
			// 
			// col利库段ID
			// 
			this.col利库段ID.Caption = "利库段";
			this.col利库段ID.ColumnEdit = this.repositoryItemComboBox段;
			this.col利库段ID.FieldName = "利库段ID";
			this.col利库段ID.Name = "col利库段ID";
			this.col利库段ID.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(410));
			this.col利库段ID.VisibleIndex = 9;
			this.col利库段ID.Width = 80;
			// 
			// col利库数量
			// 
			this.col利库数量.Caption = "利库数量";
			this.col利库数量.ColumnEdit = this.repositoryItemCalcEdit1;
			this.col利库数量.DisplayFormat.FormatString = "F03";
			this.col利库数量.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.col利库数量.FieldName = "利库数量";
			this.col利库数量.Name = "col利库数量";
			this.col利库数量.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(410));
			this.col利库数量.VisibleIndex = 10;
			this.col利库数量.Width = 70;
			// 
			// col利库单价
			// 
			this.col利库单价.Caption = "利库单价";
			this.col利库单价.ColumnEdit = this.repositoryItemCalcEdit1;
			this.col利库单价.DisplayFormat.FormatString = "F03";
			this.col利库单价.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.col利库单价.FieldName = "利库单价";
			this.col利库单价.Name = "col利库单价";
			this.col利库单价.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(410));
			this.col利库单价.VisibleIndex = 11;
			this.col利库单价.Width = 70;
			// 
			// col利库合价
			// 
			this.col利库合价.Caption = "利库合价";
			this.col利库合价.DisplayFormat.FormatString = "F02";
			this.col利库合价.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.col利库合价.FieldName = "利库合价";
			this.col利库合价.Name = "col利库合价";
			this.col利库合价.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(826));
			this.col利库合价.SummaryItem.DisplayFormat = "{0:F02}";
			this.col利库合价.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
			this.col利库合价.VisibleIndex = 12;
			this.col利库合价.Width = 80;
			// 
			// col局供段ID
			// 
			this.col局供段ID.Caption = "局供段";
			this.col局供段ID.ColumnEdit = this.repositoryItemComboBox段;
			this.col局供段ID.FieldName = "局供段ID";
			this.col局供段ID.Name = "col局供段ID";
			this.col局供段ID.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(410));
			this.col局供段ID.VisibleIndex = 13;
			this.col局供段ID.Width = 80;
			// 
			// col局供数量
			// 
			this.col局供数量.Caption = "局供数量";
			this.col局供数量.ColumnEdit = this.repositoryItemCalcEdit1;
			this.col局供数量.DisplayFormat.FormatString = "F03";
			this.col局供数量.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.col局供数量.FieldName = "局供数量";
			this.col局供数量.Name = "col局供数量";
			this.col局供数量.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(410));
			this.col局供数量.VisibleIndex = 14;
			this.col局供数量.Width = 70;
			// 
			// col局供单价
			// 
			this.col局供单价.Caption = "局供单价";
			this.col局供单价.ColumnEdit = this.repositoryItemCalcEdit1;
			this.col局供单价.DisplayFormat.FormatString = "F03";
			this.col局供单价.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.col局供单价.FieldName = "局供单价";
			this.col局供单价.Name = "col局供单价";
			this.col局供单价.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(410));
			this.col局供单价.VisibleIndex = 15;
			this.col局供单价.Width = 70;
			// 
			// col局供合价
			// 
			this.col局供合价.Caption = "局供合价";
			this.col局供合价.DisplayFormat.FormatString = "F02";
			this.col局供合价.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.col局供合价.FieldName = "局供合价";
			this.col局供合价.Name = "col局供合价";
			this.col局供合价.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(826));
			this.col局供合价.SummaryItem.DisplayFormat = "{0:F02}";
			this.col局供合价.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
			this.col局供合价.VisibleIndex = 16;
			this.col局供合价.Width = 80;
			// 
			// col自筹段ID
			// 
			this.col自筹段ID.Caption = "自筹段";
			this.col自筹段ID.ColumnEdit = this.repositoryItemComboBox段;
			this.col自筹段ID.FieldName = "自筹段ID";
			this.col自筹段ID.Name = "col自筹段ID";
			this.col自筹段ID.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(410));
			this.col自筹段ID.VisibleIndex = 17;
			this.col自筹段ID.Width = 80;
			// 
			// col自筹数量
			// 
			this.col自筹数量.Caption = "自筹数量";
			this.col自筹数量.ColumnEdit = this.repositoryItemCalcEdit1;
			this.col自筹数量.DisplayFormat.FormatString = "F03";
			this.col自筹数量.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.col自筹数量.FieldName = "自筹数量";
			this.col自筹数量.Name = "col自筹数量";
			this.col自筹数量.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(410));
			this.col自筹数量.VisibleIndex = 18;
			this.col自筹数量.Width = 70;
			// 
			// col自筹单价
			// 
			this.col自筹单价.Caption = "自筹单价";
			this.col自筹单价.ColumnEdit = this.repositoryItemCalcEdit1;
			this.col自筹单价.DisplayFormat.FormatString = "F03";
			this.col自筹单价.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.col自筹单价.FieldName = "自筹单价";
			this.col自筹单价.Name = "col自筹单价";
			this.col自筹单价.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(410));
			this.col自筹单价.VisibleIndex = 19;
			this.col自筹单价.Width = 70;
			// 
			// col自筹合价
			// 
			this.col自筹合价.Caption = "自筹合价";
			this.col自筹合价.DisplayFormat.FormatString = "F02";
			this.col自筹合价.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.col自筹合价.FieldName = "自筹合价";
			this.col自筹合价.Name = "col自筹合价";
			this.col自筹合价.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(826));
			this.col自筹合价.SummaryItem.DisplayFormat = "{0:F02}";
			this.col自筹合价.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
			this.col自筹合价.VisibleIndex = 20;
			this.col自筹合价.Width = 80;
			// 
			// col实际总数量
			// 
			this.col实际总数量.Caption = "实际数量";
			this.col实际总数量.DisplayFormat.FormatString = "F03";
			this.col实际总数量.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.col实际总数量.FieldName = "实际总数量";
			this.col实际总数量.Name = "col实际总数量";
			this.col实际总数量.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(826));
			this.col实际总数量.VisibleIndex = 21;
			this.col实际总数量.Width = 70;
			// 
			// col单价
			// 
			this.col单价.Caption = "单价";
			this.col单价.ColumnEdit = this.repositoryItemCalcEdit1;
			this.col单价.DisplayFormat.FormatString = "F03";
			this.col单价.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.col单价.FieldName = "单价";
			this.col单价.Name = "col单价";
			this.col单价.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(410));
			this.col单价.VisibleIndex = 22;
			this.col单价.Width = 70;
			// 
			// col合价
			// 
			this.col合价.Caption = "合价";
			this.col合价.DisplayFormat.FormatString = "F02";
			this.col合价.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.col合价.FieldName = "合价";
			this.col合价.Name = "col合价";
			this.col合价.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(826));
			this.col合价.SummaryItem.DisplayFormat = "{0:F02}";
			this.col合价.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
			this.col合价.VisibleIndex = 23;
			this.col合价.Width = 80;
			// 
			// col材料来源ID
			// 
			this.col材料来源ID.Caption = "材料去向";
			this.col材料来源ID.ColumnEdit = this.repositoryItemComboBox去向;
			this.col材料来源ID.FieldName = "材料来源ID";
			this.col材料来源ID.Name = "col材料来源ID";
			this.col材料来源ID.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(410));
			this.col材料来源ID.VisibleIndex = 24;
			this.col材料来源ID.Width = 70;
			// 
			// col标志
			// 
			this.col标志.Caption = "设计定";
			this.col标志.FieldName = "标志";
			this.col标志.Name = "col标志";
			this.col标志.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(826));
			this.col标志.VisibleIndex = 25;
			this.col标志.Width = 50;
			// 
			// col备注
			// 
			this.col备注.Caption = "备注";
			this.col备注.FieldName = "备注";
			this.col备注.Name = "col备注";
			this.col备注.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(410));
			this.col备注.VisibleIndex = 26;
			this.col备注.Width = 100;
			// 
			// repositoryItemCalcEdit1
			// 
			this.repositoryItemCalcEdit1.AutoHeight = false;
			this.repositoryItemCalcEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.repositoryItemCalcEdit1.Name = "repositoryItemCalcEdit1";
			this.repositoryItemCalcEdit1.ShowCloseButton = true;
			this.repositoryItemCalcEdit1.Enter += new System.EventHandler(this.repositoryItemCalcEdit1_Enter);
			// 
			// repositoryItemComboBox段
			// 
			this.repositoryItemComboBox段.AutoHeight = false;
			this.repositoryItemComboBox段.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.repositoryItemComboBox段.Name = "repositoryItemComboBox段";
			this.repositoryItemComboBox段.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.repositoryItemComboBox段.SelectedIndexChanged += new System.EventHandler(this.repositoryItemComboBox_SelectedIndexChanged);
			this.repositoryItemComboBox段.DropDownCustomDrawItem += new DevExpress.XtraEditors.ListBoxDrawItemEventHandler(this.repositoryItemComboBox段_DropDownCustomDrawItem);
			this.repositoryItemComboBox段.FormatEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(this.repositoryItemComboBox段_FormatEditValue);
			// 
			// repositoryItemComboBox去向
			// 
			this.repositoryItemComboBox去向.AutoHeight = false;
			this.repositoryItemComboBox去向.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.repositoryItemComboBox去向.Name = "repositoryItemComboBox去向";
			this.repositoryItemComboBox去向.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.repositoryItemComboBox去向.SelectedIndexChanged += new System.EventHandler(this.repositoryItemComboBox_SelectedIndexChanged);
			this.repositoryItemComboBox去向.DropDownCustomDrawItem += new DevExpress.XtraEditors.ListBoxDrawItemEventHandler(this.repositoryItemComboBox去向_DropDownCustomDrawItem);
			this.repositoryItemComboBox去向.FormatEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(this.repositoryItemComboBox去向_FormatEditValue);
			// 
			// repositoryItemTextEdit编号
			// 
			this.repositoryItemTextEdit编号.AutoHeight = false;
			this.repositoryItemTextEdit编号.Name = "repositoryItemTextEdit编号";
			// 
			// repositoryItemTextEdit材料主类
			// 
			this.repositoryItemTextEdit材料主类.AutoHeight = false;
			this.repositoryItemTextEdit材料主类.Name = "repositoryItemTextEdit材料主类";
			this.repositoryItemTextEdit材料主类.FormatEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(this.repositoryItemTextEdit材料主类_FormatEditValue);
			// 
			// imageList1
			// 
			this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// checkBoxLock
			// 
			this.checkBoxLock.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.checkBoxLock.Location = new System.Drawing.Point(4, 349);
			this.checkBoxLock.Name = "checkBoxLock";
			this.checkBoxLock.Size = new System.Drawing.Size(52, 23);
			this.checkBoxLock.TabIndex = 1;
			this.checkBoxLock.Text = "锁定";
			// 
			// button_Save
			// 
			this.button_Save.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.button_Save.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.button_Save.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.button_Save.ImageIndex = 0;
			this.button_Save.ImageList = this.imageList1;
			this.button_Save.Location = new System.Drawing.Point(60, 349);
			this.button_Save.Name = "button_Save";
			this.button_Save.Size = new System.Drawing.Size(66, 23);
			this.button_Save.TabIndex = 2;
			this.button_Save.Text = "保存";
			this.button_Save.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.button_Save.Click += new System.EventHandler(this.button_Save_Click);
			// 
			// button_Del
			// 
			this.button_Del.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.button_Del.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.button_Del.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.button_Del.ImageIndex = 1;
			this.button_Del.ImageList = this.imageList1;
			this.button_Del.Location = new System.Drawing.Point(130, 349);
			this.button_Del.Name = "button_Del";
			this.button_Del.Size = new System.Drawing.Size(66, 23);
			this.button_Del.TabIndex = 3;
			this.button_Del.Text = "删除";
			this.button_Del.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.button_Del.Click += new System.EventHandler(this.button_Del_Click);
			// 
			// button_SetPiece
			// 
			this.button_SetPiece.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.button_SetPiece.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.button_SetPiece.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.button_SetPiece.ImageIndex = 2;
			this.button_SetPiece.ImageList = this.imageList1;
			this.button_SetPiece.Location = new System.Drawing.Point(200, 349);
			this.button_SetPiece.Name = "button_SetPiece";
			this.button_SetPiece.Size = new System.Drawing.Size(86, 23);
			this.button_SetPiece.TabIndex = 4;
			this.button_SetPiece.Text = "分段信息";
			this.button_SetPiece.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.button_SetPiece.Click += new System.EventHandler(this.button_SetPiece_Click);
			// 
			// button_CopyMove
			// 
			this.button_CopyMove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.button_CopyMove.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.button_CopyMove.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.button_CopyMove.ImageIndex = 3;
			this.button_CopyMove.ImageList = this.imageList1;
			this.button_CopyMove.Location = new System.Drawing.Point(290, 349);
			this.button_CopyMove.Name = "button_CopyMove";
			this.button_CopyMove.Size = new System.Drawing.Size(86, 23);
			this.button_CopyMove.TabIndex = 5;
			this.button_CopyMove.Text = "移动复制";
			this.button_CopyMove.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.button_CopyMove.Click += new System.EventHandler(this.button_CopyMove_Click);
			// 
			// buttonSetMetrialType
			// 
			this.buttonSetMetrialType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.buttonSetMetrialType.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.buttonSetMetrialType.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonSetMetrialType.ImageIndex = 4;
			this.buttonSetMetrialType.ImageList = this.imageList1;
			this.buttonSetMetrialType.Location = new System.Drawing.Point(380, 349);
			this.buttonSetMetrialType.Name = "buttonSetMetrialType";
			this.buttonSetMetrialType.Size = new System.Drawing.Size(86, 23);
			this.buttonSetMetrialType.TabIndex = 6;
			this.buttonSetMetrialType.Text = "设定类别";
			this.buttonSetMetrialType.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.buttonSetMetrialType.Click += new System.EventHandler(this.buttonSetMetrialType_Click);
			// 
			// button_RefreshPrice
			// 
			this.button_RefreshPrice.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.button_RefreshPrice.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.button_RefreshPrice.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.button_RefreshPrice.ImageIndex = 5;
			this.button_RefreshPrice.ImageList = this.imageList1;
			this.button_RefreshPrice.Location = new System.Drawing.Point(470, 349);
			this.button_RefreshPrice.Name = "button_RefreshPrice";
			this.button_RefreshPrice.Size = new System.Drawing.Size(86, 23);
			this.button_RefreshPrice.TabIndex = 7;
			this.button_RefreshPrice.Text = "价格刷新";
			this.button_RefreshPrice.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.button_RefreshPrice.Click += new System.EventHandler(this.button_RefreshPrice_Click);
			// 
			// button_Price
			// 
			this.button_Price.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.button_Price.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.button_Price.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.button_Price.ImageIndex = 6;
			this.button_Price.ImageList = this.imageList1;
			this.button_Price.Location = new System.Drawing.Point(560, 349);
			this.button_Price.Name = "button_Price";
			this.button_Price.Size = new System.Drawing.Size(86, 23);
			this.button_Price.TabIndex = 8;
			this.button_Price.Text = "价格入库";
			this.button_Price.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.button_Price.Click += new System.EventHandler(this.button_Price_Click);
			// 
			// label1
			// 
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.label1.Location = new System.Drawing.Point(652, 349);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(48, 23);
			this.label1.TabIndex = 9;
			this.label1.Text = "当前段:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// comboBox_Piece
			// 
			this.comboBox_Piece.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.comboBox_Piece.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_Piece.Location = new System.Drawing.Point(704, 350);
			this.comboBox_Piece.Name = "comboBox_Piece";
			this.comboBox_Piece.Size = new System.Drawing.Size(112, 20);
			this.comboBox_Piece.TabIndex = 10;
			// 
			// Panel_Tab4AllMaterialBase
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
			this.comboBox_Piece,
			this.label1,
			this.button_Price,
			this.button_RefreshPrice,
			this.buttonSetMetrialType,
			this.button_CopyMove,
			this.button_SetPiece,
			this.button_Del,
			this.button_Save,
			this.checkBoxLock,
			this.gridControl_Material});
			this.Name = "Panel_Tab4AllMaterialBase";
			this.Size = new System.Drawing.Size(820, 376);
			((System.ComponentModel.ISupportInitialize)(this.m_dataset)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridControl_Material)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView_Material)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCalcEdit1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox段)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox去向)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit编号)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit材料主类)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
