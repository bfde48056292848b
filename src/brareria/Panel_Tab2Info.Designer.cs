namespace brareria
{
    partial class Panel_Tab2Info
    {
        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.button_Save = new System.Windows.Forms.Button();
            this.buttonSDZQF = new System.Windows.Forms.Button();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.col序号 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col费用名称 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col依据和计算方法 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.col技工费 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col普工费 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col合计 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            this.SuspendLayout();
            // 
            // button_Save
            // 
            this.button_Save.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_Save.ForeColor = System.Drawing.Color.Blue;
            this.button_Save.Location = new System.Drawing.Point(4, 4);
            this.button_Save.Name = "button_Save";
            this.button_Save.Size = new System.Drawing.Size(92, 20);
            this.button_Save.TabIndex = 0;
            this.button_Save.Text = "保存表格2数据";
            this.button_Save.Click += new System.EventHandler(this.button_Save_Click);
            // 
            // buttonSDZQF
            // 
            this.buttonSDZQF.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonSDZQF.Location = new System.Drawing.Point(100, 4);
            this.buttonSDZQF.Name = "buttonSDZQF";
            this.buttonSDZQF.Size = new System.Drawing.Size(92, 20);
            this.buttonSDZQF.TabIndex = 1;
            this.buttonSDZQF.Text = "水电蒸汽费";
            this.buttonSDZQF.Click += new System.EventHandler(this.buttonSDZQF_Click);
            // 
            // gridControl1
            // 
            this.gridControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gridControl1.EmbeddedNavigator.Name = "";
            this.gridControl1.Location = new System.Drawing.Point(4, 28);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemTextEdit1});
            this.gridControl1.Size = new System.Drawing.Size(886, 304);
            this.gridControl1.TabIndex = 2;
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.col序号,
            this.col费用名称,
            this.col依据和计算方法,
            this.col技工费,
            this.col普工费,
            this.col合计});
            this.gridView1.GroupPanelText = "建筑安装工程费用概预算表(表二)";
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsCustomization.AllowFilter = false;
            this.gridView1.OptionsCustomization.AllowGroup = false;
            this.gridView1.OptionsCustomization.AllowSort = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.OptionsView.ShowIndicator = false;
            this.gridView1.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridView1_CustomDrawCell);
            // 
            // col序号
            // 
            this.col序号.Caption = "序号";
            this.col序号.FieldName = "序号";
            this.col序号.Name = "col序号";
            this.col序号.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(((DevExpress.XtraGrid.Columns.ColumnOptions.CanFocused | DevExpress.XtraGrid.Columns.ColumnOptions.ReadOnly)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.ShowInCustomizationForm)));
            this.col序号.VisibleIndex = 0;
            this.col序号.Width = 50;
            // 
            // col费用名称
            // 
            this.col费用名称.Caption = "费用名称";
            this.col费用名称.FieldName = "费用名称";
            this.col费用名称.Name = "col费用名称";
            this.col费用名称.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(((DevExpress.XtraGrid.Columns.ColumnOptions.CanFocused | DevExpress.XtraGrid.Columns.ColumnOptions.ReadOnly)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.ShowInCustomizationForm)));
            this.col费用名称.VisibleIndex = 1;
            this.col费用名称.Width = 160;
            // 
            // col依据和计算方法
            // 
            this.col依据和计算方法.Caption = "依据和计算方法";
            this.col依据和计算方法.ColumnEdit = this.repositoryItemTextEdit1;
            this.col依据和计算方法.FieldName = "依据和计算方法";
            this.col依据和计算方法.Name = "col依据和计算方法";
            this.col依据和计算方法.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(((DevExpress.XtraGrid.Columns.ColumnOptions.CanFocused | DevExpress.XtraGrid.Columns.ColumnOptions.FocusSelect)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.ShowInCustomizationForm)));
            this.col依据和计算方法.VisibleIndex = 2;
            this.col依据和计算方法.Width = 300;
            // 
            // repositoryItemTextEdit1
            // 
            this.repositoryItemTextEdit1.AutoHeight = false;
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // col技工费
            // 
            this.col技工费.Caption = "技工费";
            this.col技工费.DisplayFormat.FormatString = "F02";
            this.col技工费.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.col技工费.FieldName = "技工费";
            this.col技工费.Name = "col技工费";
            this.col技工费.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(((DevExpress.XtraGrid.Columns.ColumnOptions.CanFocused | DevExpress.XtraGrid.Columns.ColumnOptions.ReadOnly)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.ShowInCustomizationForm)));
            this.col技工费.VisibleIndex = 3;
            this.col技工费.Width = 90;
            // 
            // col普工费
            // 
            this.col普工费.Caption = "普工费";
            this.col普工费.DisplayFormat.FormatString = "F02";
            this.col普工费.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.col普工费.FieldName = "普工费";
            this.col普工费.Name = "col普工费";
            this.col普工费.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(((DevExpress.XtraGrid.Columns.ColumnOptions.CanFocused | DevExpress.XtraGrid.Columns.ColumnOptions.ReadOnly)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.ShowInCustomizationForm)));
            this.col普工费.VisibleIndex = 4;
            this.col普工费.Width = 90;
            // 
            // col合计
            // 
            this.col合计.Caption = "合计";
            this.col合计.DisplayFormat.FormatString = "F02";
            this.col合计.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.col合计.FieldName = "合计";
            this.col合计.Name = "col合计";
            this.col合计.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(((DevExpress.XtraGrid.Columns.ColumnOptions.CanFocused | DevExpress.XtraGrid.Columns.ColumnOptions.ReadOnly)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.ShowInCustomizationForm)));
            this.col合计.VisibleIndex = 5;
            this.col合计.Width = 100;
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.TransparentColor = System.Drawing.Color.Magenta;
            // 
            // Panel_Tab2Info
            // 
            this.Controls.Add(this.gridControl1);
            this.Controls.Add(this.buttonSDZQF);
            this.Controls.Add(this.button_Save);
            this.Name = "Panel_Tab2Info";
            this.Size = new System.Drawing.Size(894, 336);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
