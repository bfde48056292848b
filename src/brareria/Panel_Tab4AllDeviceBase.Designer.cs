namespace brareria
{
    namespace ZennoTo
    {
        public partial class Panel_Tab4AllDeviceBase
        {
            #region 组件设计器生成的代码
            /// <summary>
            /// 设计器支持所需的方法 - 不要使用代码编辑器修改
            /// 此方法的内容。
            /// </summary>
            private void InitializeComponent()
            {
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Panel_Tab4AllDeviceBase));
			this.m_dataset = new brareria.ZennoTo.Tab4DeviceDataset();
			this.gridControl_Device = new DevExpress.XtraGrid.GridControl();
			this.gridView_NextDevice = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.col下级输出顺序 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.col下级设备名称 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.col下级规格型号 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.col下级单位 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.col下级设备数量 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.col下级总数量 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.col下级单价 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.col下级合价 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.col下级备注 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridView_Device = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.col输出顺序 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.col部标编码 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.col物资编码 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.col设备名称 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.col规格型号 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.col单位 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.col总数量 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.col单价 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.col合价 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.col段ID = new DevExpress.XtraGrid.Columns.GridColumn();
			this.col备注 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemTextEdit输出顺序 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			this.repositoryItemTextEdit编码 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			this.repositoryItemTextEditNormal = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			this.repositoryItemCalcEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCalcEdit();
			this.repositoryItemComboBox段 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.checkBoxLock = new System.Windows.Forms.CheckBox();
			this.button_Save = new System.Windows.Forms.Button();
			this.button_Del = new System.Windows.Forms.Button();
			this.button_SetPiece = new System.Windows.Forms.Button();
			this.button_CopyMove = new System.Windows.Forms.Button();
			this.buttonSetOrder = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.comboBox_Piece = new System.Windows.Forms.ComboBox();
			((System.ComponentModel.ISupportInitialize)(this.m_dataset)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridControl_Device)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView_NextDevice)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView_Device)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit输出顺序)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit编码)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditNormal)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCalcEdit1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox段)).BeginInit();
			this.SuspendLayout();
			// 
			// m_dataset
			// 
			this.m_dataset.DataSetName = "Tab4DeviceDataset";
			this.m_dataset.Locale = new System.Globalization.CultureInfo("en-US");
			// 
			// gridControl_Device
			// 
			this.gridControl_Device.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.gridControl_Device.DataSource = this.m_dataset.设备数量表;
			this.gridControl_Device.LevelDefaults.Add("设备数量表设备数量下级表", this.gridView_NextDevice);
			this.gridControl_Device.MainView = this.gridView_Device;
			this.gridControl_Device.Name = "gridControl_Device";
			this.gridControl_Device.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
			this.repositoryItemTextEdit输出顺序,
			this.repositoryItemTextEdit编码,
			this.repositoryItemTextEditNormal,
			this.repositoryItemCalcEdit1,
			this.repositoryItemComboBox段});
			this.gridControl_Device.Size = new System.Drawing.Size(820, 344);
			this.gridControl_Device.TabIndex = 0;
			this.gridControl_Device.Text = "gridControl_Device";
			this.gridControl_Device.KeyboardFocusViewChanged += new DevExpress.XtraGrid.ViewFocusEventHandler(this.gridControl_Device_KeyboardFocusViewChanged);
			// 
			// gridView_NextDevice
			// 
			this.gridView_NextDevice.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
			this.col下级输出顺序,
			this.col下级设备名称,
			this.col下级规格型号,
			this.col下级单位,
			this.col下级设备数量,
			this.col下级总数量,
			this.col下级单价,
			this.col下级合价,
			this.col下级备注});
			this.gridView_NextDevice.Name = "gridView_NextDevice";
			this.gridView_NextDevice.OptionsCustomization.AllowFilter = false;
			this.gridView_NextDevice.OptionsCustomization.AllowGroup = false;
			this.gridView_NextDevice.OptionsSelection.MultiSelect = true;
			this.gridView_NextDevice.OptionsView.ShowGroupPanel = false;
			this.gridView_NextDevice.OptionsView.ShowNewItemRow = true;
			this.gridView_NextDevice.InitNewRow += new DevExpress.Data.InitNewRowEventHandler(this.gridView_NextDevice_InitNewRow);
			this.gridView_NextDevice.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridView_NextDevice_CellValueChanged);
			this.gridView_NextDevice.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridView_NextDevice_CustomDrawCell);
			// 
			// col下级输出顺序
			// 
			this.col下级输出顺序.Caption = "序号";
			this.col下级输出顺序.ColumnEdit = this.repositoryItemTextEdit输出顺序;
			this.col下级输出顺序.FieldName = "输出顺序";
			this.col下级输出顺序.Name = "col下级输出顺序";
			this.col下级输出顺序.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(410));
			this.col下级输出顺序.VisibleIndex = 0;
			this.col下级输出顺序.Width = 45;
			// 
			// col下级设备名称
			// 
			this.col下级设备名称.Caption = "设备名称";
			this.col下级设备名称.ColumnEdit = this.repositoryItemTextEditNormal;
			this.col下级设备名称.FieldName = "设备名称";
			this.col下级设备名称.Name = "col下级设备名称";
			this.col下级设备名称.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(410));
			this.col下级设备名称.VisibleIndex = 1;
			this.col下级设备名称.Width = 140;
			// 
			// col下级规格型号
			// 
			this.col下级规格型号.Caption = "规格型号";
			this.col下级规格型号.ColumnEdit = this.repositoryItemTextEditNormal;
			this.col下级规格型号.FieldName = "规格型号";
			this.col下级规格型号.Name = "col下级规格型号";
			this.col下级规格型号.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(410));
			this.col下级规格型号.VisibleIndex = 2;
			this.col下级规格型号.Width = 90;
			// 
			// col下级单位
			// 
			this.col下级单位.Caption = "单位";
			this.col下级单位.ColumnEdit = this.repositoryItemTextEditNormal;
			this.col下级单位.FieldName = "单位";
			this.col下级单位.Name = "col下级单位";
			this.col下级单位.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(410));
			this.col下级单位.VisibleIndex = 3;
			this.col下级单位.Width = 50;
			// 
			// col下级设备数量
			// 
			this.col下级设备数量.Caption = "单位数量";
			this.col下级设备数量.ColumnEdit = this.repositoryItemCalcEdit1;
			this.col下级设备数量.DisplayFormat.FormatString = "F03";
			this.col下级设备数量.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.col下级设备数量.FieldName = "设备数量";
			this.col下级设备数量.Name = "col下级设备数量";
			this.col下级设备数量.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(410));
			this.col下级设备数量.VisibleIndex = 4;
			this.col下级设备数量.Width = 70;
			// 
			// col下级总数量
			// 
			this.col下级总数量.Caption = "总数量";
			this.col下级总数量.DisplayFormat.FormatString = "F03";
			this.col下级总数量.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.col下级总数量.FieldName = "总数量";
			this.col下级总数量.Name = "col下级总数量";
			this.col下级总数量.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(826));
			this.col下级总数量.VisibleIndex = 5;
			this.col下级总数量.Width = 70;
			// 
			// col下级单价
			// 
			this.col下级单价.Caption = "单价";
			this.col下级单价.ColumnEdit = this.repositoryItemCalcEdit1;
			this.col下级单价.DisplayFormat.FormatString = "F02";
			this.col下级单价.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.col下级单价.FieldName = "单价";
			this.col下级单价.Name = "col下级单价";
			this.col下级单价.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(410));
			this.col下级单价.VisibleIndex = 6;
			this.col下级单价.Width = 80;
			// 
			// col下级合价
			// 
			this.col下级合价.Caption = "合价";
			this.col下级合价.DisplayFormat.FormatString = "F02";
			this.col下级合价.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.col下级合价.FieldName = "合价";
			this.col下级合价.Name = "col下级合价";
			this.col下级合价.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(826));
			this.col下级合价.VisibleIndex = 7;
			this.col下级合价.Width = 90;
			// 
			// col下级备注
			// 
			this.col下级备注.Caption = "备注";
			this.col下级备注.ColumnEdit = this.repositoryItemTextEditNormal;
			this.col下级备注.FieldName = "备注";
			this.col下级备注.Name = "col下级备注";
			this.col下级备注.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(410));
			this.col下级备注.VisibleIndex = 8;
			this.col下级备注.Width = 100;
			// 
			// gridView_Device
			// 
			this.gridView_Device.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
			this.col输出顺序,
			this.col部标编码,
			this.col物资编码,
			this.col设备名称,
			this.col规格型号,
			this.col单位,
			this.col总数量,
			this.col单价,
			this.col合价,
			this.col段ID,
			this.col备注});
			this.gridView_Device.Name = "gridView_Device";
			this.gridView_Device.OptionsBehavior.ShowEditorOnMouseUp = true;
			this.gridView_Device.OptionsNavigation.EnterMoveNextColumn = true;
			this.gridView_Device.OptionsSelection.MultiSelect = true;
			this.gridView_Device.OptionsView.ShowFooter = true;
			this.gridView_Device.OptionsView.ShowNewItemRow = true;
			this.gridView_Device.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridView_Device_FocusedRowChanged);
			this.gridView_Device.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridView_Device_CellValueChanged);
			this.gridView_Device.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridView_Device_CustomDrawCell);
			this.gridView_Device.InitNewRow += new DevExpress.Data.InitNewRowEventHandler(this.gridView_Device_InitNewRow);
			this.gridView_Device.MasterRowExpanding += new DevExpress.XtraGrid.Views.Grid.MasterRowCanExpandEventHandler(this.gridView_Device_MasterRowExpanding);
			this.gridView_Device.ShowGridMenu += new DevExpress.XtraGrid.Views.Grid.GridMenuEventHandler(this.gridView_Device_ShowGridMenu);
			// 
			// col输出顺序
			// 
			this.col输出顺序.Caption = "序号";
			this.col输出顺序.ColumnEdit = this.repositoryItemTextEdit输出顺序;
			this.col输出顺序.FieldName = "输出顺序";
			this.col输出顺序.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
			this.col输出顺序.Name = "col输出顺序";
			this.col输出顺序.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(410));
			this.col输出顺序.VisibleIndex = 0;
			this.col输出顺序.Width = 45;
			// 
			// col部标编码
			// 
			this.col部标编码.Caption = "设备编码";
			this.col部标编码.ColumnEdit = this.repositoryItemTextEdit编码;
			this.col部标编码.FieldName = "部标编码";
			this.col部标编码.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
			this.col部标编码.Name = "col部标编码";
			this.col部标编码.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(410));
			this.col部标编码.VisibleIndex = 1;
			this.col部标编码.Width = 90;
			// 
			// col物资编码
			// 
			this.col物资编码.Caption = "物资编码";
			this.col物资编码.ColumnEdit = this.repositoryItemTextEditNormal;
			this.col物资编码.FieldName = "国标编码";
			this.col物资编码.Name = "col物资编码";
			this.col物资编码.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(410));
			this.col物资编码.VisibleIndex = 2;
			this.col物资编码.Width = 90;
			// 
			// col设备名称
			// 
			this.col设备名称.Caption = "设备名称";
			this.col设备名称.ColumnEdit = this.repositoryItemTextEditNormal;
			this.col设备名称.FieldName = "设备名称";
			this.col设备名称.Name = "col设备名称";
			this.col设备名称.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(410));
			this.col设备名称.SummaryItem.DisplayFormat = "数量={0}";
			this.col设备名称.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Count;
			this.col设备名称.VisibleIndex = 3;
			this.col设备名称.Width = 140;
			// 
			// col规格型号
			// 
			this.col规格型号.Caption = "规格型号";
			this.col规格型号.ColumnEdit = this.repositoryItemTextEditNormal;
			this.col规格型号.FieldName = "规格型号";
			this.col规格型号.Name = "col规格型号";
			this.col规格型号.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(410));
			this.col规格型号.VisibleIndex = 4;
			this.col规格型号.Width = 90;
			// 
			// col单位
			// 
			this.col单位.Caption = "单位";
			this.col单位.ColumnEdit = this.repositoryItemTextEditNormal;
			this.col单位.FieldName = "单位";
			this.col单位.Name = "col单位";
			this.col单位.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(410));
			this.col单位.VisibleIndex = 5;
			this.col单位.Width = 50;
			// 
			// col总数量
			// 
			this.col总数量.Caption = "数量";
			this.col总数量.ColumnEdit = this.repositoryItemCalcEdit1;
			this.col总数量.DisplayFormat.FormatString = "F03";
			this.col总数量.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.col总数量.FieldName = "总数量";
			this.col总数量.Name = "col总数量";
			this.col总数量.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(410));
			this.col总数量.VisibleIndex = 6;
			this.col总数量.Width = 70;
			// 
			// col单价
			// 
			this.col单价.Caption = "单价";
			this.col单价.ColumnEdit = this.repositoryItemCalcEdit1;
			this.col单价.DisplayFormat.FormatString = "F02";
			this.col单价.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.col单价.FieldName = "单价";
			this.col单价.Name = "col单价";
			this.col单价.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(410));
			this.col单价.VisibleIndex = 7;
			this.col单价.Width = 80;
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
			this.col合价.VisibleIndex = 8;
			this.col合价.Width = 90;
			// 
			// col段ID
			// 
			this.col段ID.Caption = "段";
			this.col段ID.ColumnEdit = this.repositoryItemComboBox段;
			this.col段ID.FieldName = "段ID";
			this.col段ID.Name = "col段ID";
			this.col段ID.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(410));
			this.col段ID.VisibleIndex = 9;
			this.col段ID.Width = 80;
			// 
			// col备注
			// 
			this.col备注.Caption = "备注";
			this.col备注.ColumnEdit = this.repositoryItemTextEditNormal;
			this.col备注.FieldName = "备注";
			this.col备注.Name = "col备注";
			this.col备注.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(410));
			this.col备注.VisibleIndex = 10;
			this.col备注.Width = 100;
			// 
			// repositoryItemTextEdit输出顺序
			// 
			this.repositoryItemTextEdit输出顺序.AutoHeight = false;
			this.repositoryItemTextEdit输出顺序.Name = "repositoryItemTextEdit输出顺序";
			this.repositoryItemTextEdit输出顺序.Validating += new System.ComponentModel.CancelEventHandler(this.repositoryItemTextEdit输出顺序_Validating);
			// 
			// repositoryItemTextEdit编码
			// 
			this.repositoryItemTextEdit编码.AutoHeight = false;
			this.repositoryItemTextEdit编码.Name = "repositoryItemTextEdit编码";
			// 
			// repositoryItemTextEditNormal
			// 
			this.repositoryItemTextEditNormal.AutoHeight = false;
			this.repositoryItemTextEditNormal.Name = "repositoryItemTextEditNormal";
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
			this.repositoryItemComboBox段.SelectedIndexChanged += new System.EventHandler(this.repositoryItemComboBox段_SelectedIndexChanged);
			this.repositoryItemComboBox段.DropDownCustomDrawItem += new DevExpress.XtraEditors.ListBoxDrawItemEventHandler(this.repositoryItemComboBox段_DropDownCustomDrawItem);
			this.repositoryItemComboBox段.FormatEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(this.repositoryItemComboBox段_FormatEditValue);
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
			// buttonSetOrder
			// 
			this.buttonSetOrder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.buttonSetOrder.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.buttonSetOrder.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonSetOrder.ImageIndex = 4;
			this.buttonSetOrder.ImageList = this.imageList1;
			this.buttonSetOrder.Location = new System.Drawing.Point(380, 349);
			this.buttonSetOrder.Name = "buttonSetOrder";
			this.buttonSetOrder.Size = new System.Drawing.Size(86, 23);
			this.buttonSetOrder.TabIndex = 6;
			this.buttonSetOrder.Text = "重排序号";
			this.buttonSetOrder.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.buttonSetOrder.Click += new System.EventHandler(this.buttonSetOrder_Click);
			// 
			// label1
			// 
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.label1.Location = new System.Drawing.Point(652, 349);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(48, 23);
			this.label1.TabIndex = 7;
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
			this.comboBox_Piece.TabIndex = 8;
			// 
			// Panel_Tab4AllDeviceBase
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
			this.comboBox_Piece,
			this.label1,
			this.buttonSetOrder,
			this.button_CopyMove,
			this.button_SetPiece,
			this.button_Del,
			this.button_Save,
			this.checkBoxLock,
			this.gridControl_Device});
			this.Name = "Panel_Tab4AllDeviceBase";
			this.Size = new System.Drawing.Size(820, 376);
			((System.ComponentModel.ISupportInitialize)(this.m_dataset)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridControl_Device)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView_NextDevice)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView_Device)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit输出顺序)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit编码)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditNormal)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCalcEdit1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox段)).EndInit();
			this.ResumeLayout(false);

            }
            #endregion
        }
    }
}
