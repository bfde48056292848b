namespace brareria.ZennoTo
{
    internal partial class Tab4SectionForm
    {
        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.buttonOK = new System.Windows.Forms.Button();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.buttonCancel = new System.Windows.Forms.Button();
            this.gridControl_Section = new DevExpress.XtraGrid.GridControl();
            this.bandedGridView_Section = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridView();
            this.gridBand1 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.gridBand2 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.gridBand3 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.gridBand4 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.col序号 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.col描述 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.col显示段标题 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.col优惠系数 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.col段合计后优惠系数 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.col段合计后优惠描述 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.col光缆类运杂费费率 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.col电缆类运杂费费率 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.col钢材类运杂费费率 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.col塑料类运杂费费率 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.col木材类运杂费费率 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.col水泥类运杂费费率 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.col供销部门手续费费率 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.col运杂费费率 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.col包装费费率 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.col采购及保管费费率 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.col运输保险费费率 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.repositoryItemTextEdit序号 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemButtonEdit优惠 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.repositoryItemComboBox光缆类 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemComboBox电缆类 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemComboBox钢材类 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemComboBox塑料类 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemComboBox木材类 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemComboBox水泥类 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemComboBox供销部门手续费 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemComboBox运杂费 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemComboBox包装费 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemComboBox采购及保管费 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemComboBox运输保险费 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.button_RefreshPiece = new System.Windows.Forms.Button();
            this.label_ZJYH = new System.Windows.Forms.Label();
            this.textBox_ZJYH = new DevExpress.XtraEditors.ButtonEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.textBox_ZJYHDesc = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl_Section)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bandedGridView_Section)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit序号)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit优惠)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox光缆类)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox电缆类)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox钢材类)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox塑料类)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox木材类)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox水泥类)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox供销部门手续费)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox运杂费)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox包装费)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox采购及保管费)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox运输保险费)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox_ZJYH.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.buttonOK.ImageList = this.imageList1;
            this.buttonOK.Location = new System.Drawing.Point(548, 300);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(80, 24);
            this.buttonOK.TabIndex = 6;
            this.buttonOK.Text = "确定(&O)";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.buttonCancel.ImageList = this.imageList1;
            this.buttonCancel.Location = new System.Drawing.Point(640, 300);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(80, 24);
            this.buttonCancel.TabIndex = 7;
            this.buttonCancel.Text = "取消(&C)";
            // 
            // gridControl_Section
            // 
            this.gridControl_Section.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            	| System.Windows.Forms.AnchorStyles.Left) 
            	| System.Windows.Forms.AnchorStyles.Right)));
            this.gridControl_Section.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gridControl_Section.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gridControl_Section.EmbeddedNavigator.ButtonClick += new DevExpress.XtraEditors.NavigatorButtonClickEventHandler(this.gridControl_Section_EmbeddedNavigator_ButtonClick);
            this.gridControl_Section.Location = new System.Drawing.Point(8, 8);
            this.gridControl_Section.MainView = this.bandedGridView_Section;
            this.gridControl_Section.Name = "gridControl_Section";
            this.gridControl_Section.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemTextEdit序号,
            this.repositoryItemTextEdit1,
            this.repositoryItemButtonEdit优惠,
            this.repositoryItemComboBox光缆类,
            this.repositoryItemComboBox电缆类,
            this.repositoryItemComboBox钢材类,
            this.repositoryItemComboBox塑料类,
            this.repositoryItemComboBox木材类,
            this.repositoryItemComboBox水泥类,
            this.repositoryItemComboBox供销部门手续费,
            this.repositoryItemComboBox运杂费,
            this.repositoryItemComboBox包装费,
            this.repositoryItemComboBox采购及保管费,
            this.repositoryItemComboBox运输保险费});
            this.gridControl_Section.Size = new System.Drawing.Size(712, 252);
            this.gridControl_Section.Styles.AddReplace("BandPanel", new DevExpress.Utils.ViewStyleEx("BandPanel", "BandedView", System.Drawing.SystemColors.Control, System.Drawing.SystemColors.ControlText, System.Drawing.SystemColors.ControlLightLight, System.Drawing.Drawing2D.LinearGradientMode.Horizontal));
            this.gridControl_Section.TabIndex = 0;
            this.gridControl_Section.Text = "gridControl_Section";
            this.gridControl_Section.UseEmbeddedNavigator = true;
            // 
            // bandedGridView_Section
            // 
            this.bandedGridView_Section.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
            this.gridBand1,
            this.gridBand2,
            this.gridBand3,
            this.gridBand4});
            this.bandedGridView_Section.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.col序号,
            this.col描述,
            this.col显示段标题,
            this.col光缆类运杂费费率,
            this.col电缆类运杂费费率,
            this.col钢材类运杂费费率,
            this.col塑料类运杂费费率,
            this.col木材类运杂费费率,
            this.col水泥类运杂费费率,
            this.col供销部门手续费费率,
            this.col运杂费费率,
            this.col包装费费率,
            this.col采购及保管费费率,
            this.col运输保险费费率,
            this.col优惠系数,
            this.col段合计后优惠系数,
            this.col段合计后优惠描述});
            this.bandedGridView_Section.Name = "bandedGridView_Section";
            this.bandedGridView_Section.OptionsCustomization.AllowFilter = false;
            this.bandedGridView_Section.OptionsCustomization.AllowGroup = false;
            this.bandedGridView_Section.OptionsView.ShowGroupPanel = false;
            this.bandedGridView_Section.OptionsView.ShowNewItemRow = true;
            this.bandedGridView_Section.InitNewRow += new DevExpress.Data.InitNewRowEventHandler(this.bandedGridView_Section_InitNewRow);
            this.bandedGridView_Section.FocusedColumnChanged += new DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventHandler(this.bandedGridView_Section_FocusedColumnChanged);
            // 
            // gridBand1
            // 
            this.gridBand1.Caption = "分段";
            this.gridBand1.Columns.Add(this.col序号);
            this.gridBand1.Columns.Add(this.col描述);
            this.gridBand1.Columns.Add(this.col显示段标题);
            this.gridBand1.Name = "gridBand1";
            this.gridBand1.Width = 200;
            // 
            // col序号
            // 
            this.col序号.Caption = "序号";
            this.col序号.ColumnEdit = this.repositoryItemTextEdit序号;
            this.col序号.FieldName = "序号";
            this.col序号.Name = "col序号";
            this.col序号.VisibleIndex = 0;
            this.col序号.Width = 40;
            // 
            // col描述
            // 
            this.col描述.Caption = "段名称";
            this.col描述.ColumnEdit = this.repositoryItemTextEdit1;
            this.col描述.FieldName = "描述";
            this.col描述.Name = "col描述";
            this.col描述.VisibleIndex = 1;
            this.col描述.Width = 100;
            // 
            // col显示段标题
            // 
            this.col显示段标题.Caption = "显示段标题";
            this.col显示段标题.FieldName = "显示段标题";
            this.col显示段标题.Name = "col显示段标题";
            this.col显示段标题.VisibleIndex = 2;
            this.col显示段标题.Width = 60;
            // 
            // gridBand2
            // 
            this.gridBand2.Caption = "运杂费费率";
            this.gridBand2.Columns.Add(this.col光缆类运杂费费率);
            this.gridBand2.Columns.Add(this.col电缆类运杂费费率);
            this.gridBand2.Columns.Add(this.col钢材类运杂费费率);
            this.gridBand2.Columns.Add(this.col塑料类运杂费费率);
            this.gridBand2.Columns.Add(this.col木材类运杂费费率);
            this.gridBand2.Columns.Add(this.col水泥类运杂费费率);
            this.gridBand2.Name = "gridBand2";
            this.gridBand2.Width = 360;
            // 
            // col光缆类运杂费费率
            // 
            this.col光缆类运杂费费率.Caption = "光缆类";
            this.col光缆类运杂费费率.ColumnEdit = this.repositoryItemComboBox光缆类;
            this.col光缆类运杂费费率.DisplayFormat.FormatString = "p03";
            this.col光缆类运杂费费率.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.col光缆类运杂费费率.FieldName = "光缆类运杂费费率";
            this.col光缆类运杂费费率.Name = "col光缆类运杂费费率";
            this.col光缆类运杂费费率.VisibleIndex = 3;
            this.col光缆类运杂费费率.Width = 60;
            // 
            // col电缆类运杂费费率
            // 
            this.col电缆类运杂费费率.Caption = "电缆类";
            this.col电缆类运杂费费率.ColumnEdit = this.repositoryItemComboBox电缆类;
            this.col电缆类运杂费费率.DisplayFormat.FormatString = "p03";
            this.col电缆类运杂费费率.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.col电缆类运杂费费率.FieldName = "电缆类运杂费费率";
            this.col电缆类运杂费费率.Name = "col电缆类运杂费费率";
            this.col电缆类运杂费费率.VisibleIndex = 4;
            this.col电缆类运杂费费率.Width = 60;
            // 
            // col钢材类运杂费费率
            // 
            this.col钢材类运杂费费率.Caption = "钢材类";
            this.col钢材类运杂费费率.ColumnEdit = this.repositoryItemComboBox钢材类;
            this.col钢材类运杂费费率.DisplayFormat.FormatString = "p03";
            this.col钢材类运杂费费率.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.col钢材类运杂费费率.FieldName = "钢材类运杂费费率";
            this.col钢材类运杂费费率.Name = "col钢材类运杂费费率";
            this.col钢材类运杂费费率.VisibleIndex = 5;
            this.col钢材类运杂费费率.Width = 60;
            // 
            // col塑料类运杂费费率
            // 
            this.col塑料类运杂费费率.Caption = "塑料类";
            this.col塑料类运杂费费率.ColumnEdit = this.repositoryItemComboBox塑料类;
            this.col塑料类运杂费费率.DisplayFormat.FormatString = "p03";
            this.col塑料类运杂费费率.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.col塑料类运杂费费率.FieldName = "塑料类运杂费费率";
            this.col塑料类运杂费费率.Name = "col塑料类运杂费费率";
            this.col塑料类运杂费费率.VisibleIndex = 6;
            this.col塑料类运杂费费率.Width = 60;
            // 
            // col木材类运杂费费率
            // 
            this.col木材类运杂费费率.Caption = "木材类";
            this.col木材类运杂费费率.ColumnEdit = this.repositoryItemComboBox木材类;
            this.col木材类运杂费费率.DisplayFormat.FormatString = "p03";
            this.col木材类运杂费费率.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.col木材类运杂费费率.FieldName = "木材类运杂费费率";
            this.col木材类运杂费费率.Name = "col木材类运杂费费率";
            this.col木材类运杂费费率.VisibleIndex = 7;
            this.col木材类运杂费费率.Width = 60;
            // 
            // col水泥类运杂费费率
            // 
            this.col水泥类运杂费费率.Caption = "水泥类";
            this.col水泥类运杂费费率.ColumnEdit = this.repositoryItemComboBox水泥类;
            this.col水泥类运杂费费率.DisplayFormat.FormatString = "p03";
            this.col水泥类运杂费费率.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.col水泥类运杂费费率.FieldName = "水泥类运杂费费率";
            this.col水泥类运杂费费率.Name = "col水泥类运杂费费率";
            this.col水泥类运杂费费率.VisibleIndex = 8;
            this.col水泥类运杂费费率.Width = 60;
            // 
            // gridBand3
            // 
            this.gridBand3.Caption = "其他费率";
            this.gridBand3.Columns.Add(this.col供销部门手续费费率);
            this.gridBand3.Columns.Add(this.col运杂费费率);
            this.gridBand3.Columns.Add(this.col包装费费率);
            this.gridBand3.Columns.Add(this.col采购及保管费费率);
            this.gridBand3.Columns.Add(this.col运输保险费费率);
            this.gridBand3.Name = "gridBand3";
            this.gridBand3.Width = 360;
            // 
            // col供销部门手续费费率
            // 
            this.col供销部门手续费费率.Caption = "供销部门手续费";
            this.col供销部门手续费费率.ColumnEdit = this.repositoryItemComboBox供销部门手续费;
            this.col供销部门手续费费率.DisplayFormat.FormatString = "p03";
            this.col供销部门手续费费率.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.col供销部门手续费费率.FieldName = "供销部门手续费费率";
            this.col供销部门手续费费率.Name = "col供销部门手续费费率";
            this.col供销部门手续费费率.VisibleIndex = 9;
            this.col供销部门手续费费率.Width = 60;
            // 
            // col运杂费费率
            // 
            this.col运杂费费率.Caption = "运杂费";
            this.col运杂费费率.ColumnEdit = this.repositoryItemComboBox运杂费;
            this.col运杂费费率.DisplayFormat.FormatString = "p03";
            this.col运杂费费率.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.col运杂费费率.FieldName = "运杂费费率";
            this.col运杂费费率.Name = "col运杂费费率";
            this.col运杂费费率.VisibleIndex = 10;
            this.col运杂费费率.Width = 60;
            // 
            // col包装费费率
            // 
            this.col包装费费率.Caption = "包装费";
            this.col包装费费率.ColumnEdit = this.repositoryItemComboBox包装费;
            this.col包装费费率.DisplayFormat.FormatString = "p03";
            this.col包装费费率.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.col包装费费率.FieldName = "包装费费率";
            this.col包装费费率.Name = "col包装费费率";
            this.col包装费费率.VisibleIndex = 11;
            this.col包装费费率.Width = 60;
            // 
            // col采购及保管费费率
            // 
            this.col采购及保管费费率.Caption = "采购及保管费";
            this.col采购及保管费费率.ColumnEdit = this.repositoryItemComboBox采购及保管费;
            this.col采购及保管费费率.DisplayFormat.FormatString = "p03";
            this.col采购及保管费费率.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.col采购及保管费费率.FieldName = "采购及保管费费率";
            this.col采购及保管费费率.Name = "col采购及保管费费率";
            this.col采购及保管费费率.VisibleIndex = 12;
            this.col采购及保管费费率.Width = 60;
            // 
            // col运输保险费费率
            // 
            this.col运输保险费费率.Caption = "运输保险费";
            this.col运输保险费费率.ColumnEdit = this.repositoryItemComboBox运输保险费;
            this.col运输保险费费率.DisplayFormat.FormatString = "p03";
            this.col运输保险费费率.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.col运输保险费费率.FieldName = "运输保险费费率";
            this.col运输保险费费率.Name = "col运输保险费费率";
            this.col运输保险费费率.VisibleIndex = 13;
            this.col运输保险费费率.Width = 60;
            // 
            // gridBand4
            // 
            this.gridBand4.Caption = "优惠";
            this.gridBand4.Columns.Add(this.col优惠系数);
            this.gridBand4.Columns.Add(this.col段合计后优惠系数);
            this.gridBand4.Columns.Add(this.col段合计后优惠描述);
            this.gridBand4.Name = "gridBand4";
            this.gridBand4.Width = 120;
            // 
            // col优惠系数
            // 
            this.col优惠系数.Caption = "优惠";
            this.col优惠系数.ColumnEdit = this.repositoryItemButtonEdit优惠;
            this.col优惠系数.FieldName = "优惠系数";
            this.col优惠系数.Name = "col优惠系数";
            this.col优惠系数.VisibleIndex = 14;
            this.col优惠系数.Width = 120;
            // 
            // col段合计后优惠系数
            // 
            this.col段合计后优惠系数.Caption = "段合计后优惠";
            this.col段合计后优惠系数.ColumnEdit = this.repositoryItemButtonEdit优惠;
            this.col段合计后优惠系数.FieldName = "段合计后优惠";
            this.col段合计后优惠系数.Name = "col段合计后优惠系数";
            this.col段合计后优惠系数.Width = 100;
            // 
            // col段合计后优惠描述
            // 
            this.col段合计后优惠描述.Caption = "段合计后优惠描述";
            this.col段合计后优惠描述.ColumnEdit = this.repositoryItemTextEdit1;
            this.col段合计后优惠描述.FieldName = "段合计后优惠描述";
            this.col段合计后优惠描述.Name = "col段合计后优惠描述";
            this.col段合计后优惠描述.Width = 100;
            // 
            // repositoryItemTextEdit序号
            // 
            this.repositoryItemTextEdit序号.AutoHeight = false;
            this.repositoryItemTextEdit序号.Name = "repositoryItemTextEdit序号";
            this.repositoryItemTextEdit序号.Validating += new System.ComponentModel.CancelEventHandler(this.repositoryItemTextEdit序号_Validating);
            // 
            // repositoryItemTextEdit1
            // 
            this.repositoryItemTextEdit1.AutoHeight = false;
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // repositoryItemButtonEdit优惠
            // 
            this.repositoryItemButtonEdit优惠.AutoHeight = false;
            this.repositoryItemButtonEdit优惠.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemButtonEdit优惠.Name = "repositoryItemButtonEdit优惠";
            this.repositoryItemButtonEdit优惠.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.repositoryItemButtonEdit优惠.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repositoryItemButtonEdit优惠_ButtonClick);
            // 
            // repositoryItemComboBox光缆类
            // 
            this.repositoryItemComboBox光缆类.AutoHeight = false;
            this.repositoryItemComboBox光缆类.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBox光缆类.DisplayFormat.FormatString = "p03";
            this.repositoryItemComboBox光缆类.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.repositoryItemComboBox光缆类.DropDownRows = 15;
            this.repositoryItemComboBox光缆类.Name = "repositoryItemComboBox光缆类";
            this.repositoryItemComboBox光缆类.PopupSizeable = true;
            this.repositoryItemComboBox光缆类.DropDownCustomDrawItem += new DevExpress.XtraEditors.ListBoxDrawItemEventHandler(this.repositoryItemComboBoxFee_DropDownCustomDrawItem);
            this.repositoryItemComboBox光缆类.FormatEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(this.repositoryItemComboBoxFee_FormatEditValue);
            this.repositoryItemComboBox光缆类.ParseEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(this.repositoryItemComboBoxFee_ParseEditValue);
            this.repositoryItemComboBox光缆类.SelectedIndexChanged += new System.EventHandler(this.repositoryItemComboBoxFee_SelectedIndexChanged);
            this.repositoryItemComboBox光缆类.Enter += new System.EventHandler(this.repositoryItemComboBox费率_Enter);
            // 
            // repositoryItemComboBox电缆类
            // 
            this.repositoryItemComboBox电缆类.AutoHeight = false;
            this.repositoryItemComboBox电缆类.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBox电缆类.DisplayFormat.FormatString = "p03";
            this.repositoryItemComboBox电缆类.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.repositoryItemComboBox电缆类.DropDownRows = 15;
            this.repositoryItemComboBox电缆类.Name = "repositoryItemComboBox电缆类";
            this.repositoryItemComboBox电缆类.PopupSizeable = true;
            this.repositoryItemComboBox电缆类.DropDownCustomDrawItem += new DevExpress.XtraEditors.ListBoxDrawItemEventHandler(this.repositoryItemComboBoxFee_DropDownCustomDrawItem);
            this.repositoryItemComboBox电缆类.FormatEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(this.repositoryItemComboBoxFee_FormatEditValue);
            this.repositoryItemComboBox电缆类.ParseEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(this.repositoryItemComboBoxFee_ParseEditValue);
            this.repositoryItemComboBox电缆类.SelectedIndexChanged += new System.EventHandler(this.repositoryItemComboBoxFee_SelectedIndexChanged);
            this.repositoryItemComboBox电缆类.Enter += new System.EventHandler(this.repositoryItemComboBox费率_Enter);
            // 
            // repositoryItemComboBox钢材类
            // 
            this.repositoryItemComboBox钢材类.AutoHeight = false;
            this.repositoryItemComboBox钢材类.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBox钢材类.DisplayFormat.FormatString = "p03";
            this.repositoryItemComboBox钢材类.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.repositoryItemComboBox钢材类.DropDownRows = 15;
            this.repositoryItemComboBox钢材类.Name = "repositoryItemComboBox钢材类";
            this.repositoryItemComboBox钢材类.PopupSizeable = true;
            this.repositoryItemComboBox钢材类.DropDownCustomDrawItem += new DevExpress.XtraEditors.ListBoxDrawItemEventHandler(this.repositoryItemComboBoxFee_DropDownCustomDrawItem);
            this.repositoryItemComboBox钢材类.FormatEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(this.repositoryItemComboBoxFee_FormatEditValue);
            this.repositoryItemComboBox钢材类.ParseEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(this.repositoryItemComboBoxFee_ParseEditValue);
            this.repositoryItemComboBox钢材类.SelectedIndexChanged += new System.EventHandler(this.repositoryItemComboBoxFee_SelectedIndexChanged);
            this.repositoryItemComboBox钢材类.Enter += new System.EventHandler(this.repositoryItemComboBox费率_Enter);
            // 
            // repositoryItemComboBox塑料类
            // 
            this.repositoryItemComboBox塑料类.AutoHeight = false;
            this.repositoryItemComboBox塑料类.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBox塑料类.DisplayFormat.FormatString = "p03";
            this.repositoryItemComboBox塑料类.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.repositoryItemComboBox塑料类.DropDownRows = 15;
            this.repositoryItemComboBox塑料类.Name = "repositoryItemComboBox塑料类";
            this.repositoryItemComboBox塑料类.PopupSizeable = true;
            this.repositoryItemComboBox塑料类.DropDownCustomDrawItem += new DevExpress.XtraEditors.ListBoxDrawItemEventHandler(this.repositoryItemComboBoxFee_DropDownCustomDrawItem);
            this.repositoryItemComboBox塑料类.FormatEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(this.repositoryItemComboBoxFee_FormatEditValue);
            this.repositoryItemComboBox塑料类.ParseEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(this.repositoryItemComboBoxFee_ParseEditValue);
            this.repositoryItemComboBox塑料类.SelectedIndexChanged += new System.EventHandler(this.repositoryItemComboBoxFee_SelectedIndexChanged);
            this.repositoryItemComboBox塑料类.Enter += new System.EventHandler(this.repositoryItemComboBox费率_Enter);
            // 
            // repositoryItemComboBox木材类
            // 
            this.repositoryItemComboBox木材类.AutoHeight = false;
            this.repositoryItemComboBox木材类.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBox木材类.DisplayFormat.FormatString = "p03";
            this.repositoryItemComboBox木材类.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.repositoryItemComboBox木材类.DropDownRows = 15;
            this.repositoryItemComboBox木材类.Name = "repositoryItemComboBox木材类";
            this.repositoryItemComboBox木材类.PopupSizeable = true;
            this.repositoryItemComboBox木材类.DropDownCustomDrawItem += new DevExpress.XtraEditors.ListBoxDrawItemEventHandler(this.repositoryItemComboBoxFee_DropDownCustomDrawItem);
            this.repositoryItemComboBox木材类.FormatEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(this.repositoryItemComboBoxFee_FormatEditValue);
            this.repositoryItemComboBox木材类.ParseEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(this.repositoryItemComboBoxFee_ParseEditValue);
            this.repositoryItemComboBox木材类.SelectedIndexChanged += new System.EventHandler(this.repositoryItemComboBoxFee_SelectedIndexChanged);
            this.repositoryItemComboBox木材类.Enter += new System.EventHandler(this.repositoryItemComboBox费率_Enter);
            // 
            // repositoryItemComboBox水泥类
            // 
            this.repositoryItemComboBox水泥类.AutoHeight = false;
            this.repositoryItemComboBox水泥类.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBox水泥类.DisplayFormat.FormatString = "p03";
            this.repositoryItemComboBox水泥类.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.repositoryItemComboBox水泥类.DropDownRows = 15;
            this.repositoryItemComboBox水泥类.Name = "repositoryItemComboBox水泥类";
            this.repositoryItemComboBox水泥类.PopupSizeable = true;
            this.repositoryItemComboBox水泥类.DropDownCustomDrawItem += new DevExpress.XtraEditors.ListBoxDrawItemEventHandler(this.repositoryItemComboBoxFee_DropDownCustomDrawItem);
            this.repositoryItemComboBox水泥类.FormatEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(this.repositoryItemComboBoxFee_FormatEditValue);
            this.repositoryItemComboBox水泥类.ParseEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(this.repositoryItemComboBoxFee_ParseEditValue);
            this.repositoryItemComboBox水泥类.SelectedIndexChanged += new System.EventHandler(this.repositoryItemComboBoxFee_SelectedIndexChanged);
            this.repositoryItemComboBox水泥类.Enter += new System.EventHandler(this.repositoryItemComboBox费率_Enter);
            // 
            // repositoryItemComboBox供销部门手续费
            // 
            this.repositoryItemComboBox供销部门手续费.AutoHeight = false;
            this.repositoryItemComboBox供销部门手续费.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBox供销部门手续费.DisplayFormat.FormatString = "p03";
            this.repositoryItemComboBox供销部门手续费.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.repositoryItemComboBox供销部门手续费.DropDownRows = 15;
            this.repositoryItemComboBox供销部门手续费.Name = "repositoryItemComboBox供销部门手续费";
            this.repositoryItemComboBox供销部门手续费.PopupSizeable = true;
            this.repositoryItemComboBox供销部门手续费.DropDownCustomDrawItem += new DevExpress.XtraEditors.ListBoxDrawItemEventHandler(this.repositoryItemComboBoxFee_DropDownCustomDrawItem);
            this.repositoryItemComboBox供销部门手续费.FormatEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(this.repositoryItemComboBoxFee_FormatEditValue);
            this.repositoryItemComboBox供销部门手续费.ParseEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(this.repositoryItemComboBoxFee_ParseEditValue);
            this.repositoryItemComboBox供销部门手续费.SelectedIndexChanged += new System.EventHandler(this.repositoryItemComboBoxFee_SelectedIndexChanged);
            this.repositoryItemComboBox供销部门手续费.Enter += new System.EventHandler(this.repositoryItemComboBox费率_Enter);
            // 
            // repositoryItemComboBox运杂费
            // 
            this.repositoryItemComboBox运杂费.AutoHeight = false;
            this.repositoryItemComboBox运杂费.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBox运杂费.DisplayFormat.FormatString = "p03";
            this.repositoryItemComboBox运杂费.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.repositoryItemComboBox运杂费.DropDownRows = 15;
            this.repositoryItemComboBox运杂费.Name = "repositoryItemComboBox运杂费";
            this.repositoryItemComboBox运杂费.PopupSizeable = true;
            this.repositoryItemComboBox运杂费.DropDownCustomDrawItem += new DevExpress.XtraEditors.ListBoxDrawItemEventHandler(this.repositoryItemComboBoxFee_DropDownCustomDrawItem);
            this.repositoryItemComboBox运杂费.FormatEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(this.repositoryItemComboBoxFee_FormatEditValue);
            this.repositoryItemComboBox运杂费.ParseEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(this.repositoryItemComboBoxFee_ParseEditValue);
            this.repositoryItemComboBox运杂费.SelectedIndexChanged += new System.EventHandler(this.repositoryItemComboBoxFee_SelectedIndexChanged);
            this.repositoryItemComboBox运杂费.Enter += new System.EventHandler(this.repositoryItemComboBox费率_Enter);
            // 
            // repositoryItemComboBox包装费
            // 
            this.repositoryItemComboBox包装费.AutoHeight = false;
            this.repositoryItemComboBox包装费.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBox包装费.DisplayFormat.FormatString = "p03";
            this.repositoryItemComboBox包装费.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.repositoryItemComboBox包装费.DropDownRows = 15;
            this.repositoryItemComboBox包装费.Name = "repositoryItemComboBox包装费";
            this.repositoryItemComboBox包装费.PopupSizeable = true;
            this.repositoryItemComboBox包装费.DropDownCustomDrawItem += new DevExpress.XtraEditors.ListBoxDrawItemEventHandler(this.repositoryItemComboBoxFee_DropDownCustomDrawItem);
            this.repositoryItemComboBox包装费.FormatEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(this.repositoryItemComboBoxFee_FormatEditValue);
            this.repositoryItemComboBox包装费.ParseEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(this.repositoryItemComboBoxFee_ParseEditValue);
            this.repositoryItemComboBox包装费.SelectedIndexChanged += new System.EventHandler(this.repositoryItemComboBoxFee_SelectedIndexChanged);
            this.repositoryItemComboBox包装费.Enter += new System.EventHandler(this.repositoryItemComboBox费率_Enter);
            // 
            // repositoryItemComboBox采购及保管费
            // 
            this.repositoryItemComboBox采购及保管费.AutoHeight = false;
            this.repositoryItemComboBox采购及保管费.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBox采购及保管费.DisplayFormat.FormatString = "p03";
            this.repositoryItemComboBox采购及保管费.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.repositoryItemComboBox采购及保管费.DropDownRows = 15;
            this.repositoryItemComboBox采购及保管费.Name = "repositoryItemComboBox采购及保管费";
            this.repositoryItemComboBox采购及保管费.PopupSizeable = true;
            this.repositoryItemComboBox采购及保管费.DropDownCustomDrawItem += new DevExpress.XtraEditors.ListBoxDrawItemEventHandler(this.repositoryItemComboBoxFee_DropDownCustomDrawItem);
            this.repositoryItemComboBox采购及保管费.FormatEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(this.repositoryItemComboBoxFee_FormatEditValue);
            this.repositoryItemComboBox采购及保管费.ParseEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(this.repositoryItemComboBoxFee_ParseEditValue);
            this.repositoryItemComboBox采购及保管费.SelectedIndexChanged += new System.EventHandler(this.repositoryItemComboBoxFee_SelectedIndexChanged);
            this.repositoryItemComboBox采购及保管费.Enter += new System.EventHandler(this.repositoryItemComboBox费率_Enter);
            // 
            // repositoryItemComboBox运输保险费
            // 
            this.repositoryItemComboBox运输保险费.AutoHeight = false;
            this.repositoryItemComboBox运输保险费.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBox运输保险费.DisplayFormat.FormatString = "p03";
            this.repositoryItemComboBox运输保险费.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.repositoryItemComboBox运输保险费.DropDownRows = 15;
            this.repositoryItemComboBox运输保险费.Name = "repositoryItemComboBox运输保险费";
            this.repositoryItemComboBox运输保险费.PopupSizeable = true;
            this.repositoryItemComboBox运输保险费.DropDownCustomDrawItem += new DevExpress.XtraEditors.ListBoxDrawItemEventHandler(this.repositoryItemComboBoxFee_DropDownCustomDrawItem);
            this.repositoryItemComboBox运输保险费.FormatEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(this.repositoryItemComboBoxFee_FormatEditValue);
            this.repositoryItemComboBox运输保险费.ParseEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(this.repositoryItemComboBoxFee_ParseEditValue);
            this.repositoryItemComboBox运输保险费.SelectedIndexChanged += new System.EventHandler(this.repositoryItemComboBoxFee_SelectedIndexChanged);
            this.repositoryItemComboBox运输保险费.Enter += new System.EventHandler(this.repositoryItemComboBox费率_Enter);
            // 
            // button_RefreshPiece
            // 
            this.button_RefreshPiece.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button_RefreshPiece.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button_RefreshPiece.ImageList = this.imageList1;
            this.button_RefreshPiece.Location = new System.Drawing.Point(8, 300);
            this.button_RefreshPiece.Name = "button_RefreshPiece";
            this.button_RefreshPiece.Size = new System.Drawing.Size(96, 24);
            this.button_RefreshPiece.TabIndex = 5;
            this.button_RefreshPiece.Text = "费率全置0";
            this.button_RefreshPiece.Click += new System.EventHandler(this.button_RefreshPiece_Click);
            // 
            // label_ZJYH
            // 
            this.label_ZJYH.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label_ZJYH.Location = new System.Drawing.Point(8, 268);
            this.label_ZJYH.Name = "label_ZJYH";
            this.label_ZJYH.Size = new System.Drawing.Size(112, 20);
            this.label_ZJYH.TabIndex = 1;
            this.label_ZJYH.Text = "设备段合计后优惠:";
            this.label_ZJYH.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBox_ZJYH
            // 
            this.textBox_ZJYH.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.textBox_ZJYH.Location = new System.Drawing.Point(124, 268);
            this.textBox_ZJYH.Name = "textBox_ZJYH";
            this.textBox_ZJYH.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.textBox_ZJYH.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.textBox_ZJYH.Size = new System.Drawing.Size(160, 21);
            this.textBox_ZJYH.TabIndex = 2;
            this.textBox_ZJYH.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.textBox_ZJYH_ButtonClick);
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label1.Location = new System.Drawing.Point(292, 268);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(64, 20);
            this.label1.TabIndex = 3;
            this.label1.Text = "优惠描述:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBox_ZJYHDesc
            // 
            this.textBox_ZJYHDesc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            	| System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_ZJYHDesc.Location = new System.Drawing.Point(360, 268);
            this.textBox_ZJYHDesc.Name = "textBox_ZJYHDesc";
            this.textBox_ZJYHDesc.Size = new System.Drawing.Size(360, 21);
            this.textBox_ZJYHDesc.TabIndex = 4;
            this.textBox_ZJYHDesc.Text = "";
            // 
            // Tab4SectionForm
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(728, 332);
            this.Controls.Add(this.textBox_ZJYHDesc);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBox_ZJYH);
            this.Controls.Add(this.label_ZJYH);
            this.Controls.Add(this.button_RefreshPiece);
            this.Controls.Add(this.gridControl_Section);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(500, 300);
            this.Name = "Tab4SectionForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "分段表";
            this.Load += new System.EventHandler(this.Tab4SectionForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl_Section)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bandedGridView_Section)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit序号)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit优惠)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox光缆类)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox电缆类)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox钢材类)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox塑料类)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox木材类)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox水泥类)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox供销部门手续费)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox运杂费)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox包装费)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox采购及保管费)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox运输保险费)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox_ZJYH.Properties)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
