namespace brareria
{
    partial class Panel_Tab5AInfo
    {
        #region 组件设计器生成的代码
        /// <summary> 
        /// 设计器支持所需的方法 - 不要使用代码编辑器 
        /// 修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.button_Save = new System.Windows.Forms.Button();
            this.button_PBF = new System.Windows.Forms.Button();
            this.buttonKSSJF = new System.Windows.Forms.Button();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.col序号 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col费用名称 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col单位 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col数量 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col单价 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col合价 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col备注 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemCalcEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCalcEdit();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCalcEdit1)).BeginInit();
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
            this.button_Save.Text = "保存表格5数据";
            this.button_Save.Click += new System.EventHandler(this.button_Save_Click);
            // 
            // button_PBF
            // 
            this.button_PBF.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_PBF.Location = new System.Drawing.Point(100, 4);
            this.button_PBF.Name = "button_PBF";
            this.button_PBF.Size = new System.Drawing.Size(88, 20);
            this.button_PBF.TabIndex = 1;
            this.button_PBF.Text = "赔补费";
            this.button_PBF.Click += new System.EventHandler(this.button_PBF_Click);
            // 
            // buttonKSSJF
            // 
            this.buttonKSSJF.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonKSSJF.Location = new System.Drawing.Point(192, 4);
            this.buttonKSSJF.Name = "buttonKSSJF";
            this.buttonKSSJF.Size = new System.Drawing.Size(88, 20);
            this.buttonKSSJF.TabIndex = 2;
            this.buttonKSSJF.Text = "勘察设计费";
            this.buttonKSSJF.Click += new System.EventHandler(this.buttonKSSJF_Click);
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
            this.repositoryItemTextEdit1,
            this.repositoryItemCalcEdit1});
            this.gridControl1.Size = new System.Drawing.Size(886, 304);
            this.gridControl1.TabIndex = 3;
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.col序号,
            this.col费用名称,
            this.col单位,
            this.col数量,
            this.col单价,
            this.col合价,
            this.col备注});
            this.gridView1.GroupPanelText = "工程建设其它费概预算表(表五)甲";
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsCustomization.AllowFilter = false;
            this.gridView1.OptionsCustomization.AllowGroup = false;
            this.gridView1.OptionsCustomization.AllowSort = false;
            this.gridView1.OptionsView.ShowFooter = true;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.OptionsView.ShowIndicator = false;
            this.gridView1.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridView1_FocusedRowChanged);
            this.gridView1.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridView1_CustomDrawCell);
            this.gridView1.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridView1_CellValueChanged);
            // 
            // col序号
            // 
            this.col序号.Caption = "序号";
            this.col序号.FieldName = "序号";
            this.col序号.Name = "col序号";
            this.col序号.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(((((((DevExpress.XtraGrid.Columns.ColumnOptions.CanFocused | DevExpress.XtraGrid.Columns.ColumnOptions.ReadOnly)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.ShowInCustomizationForm)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanMoved)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanGrouped)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanSorted)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanFiltered)));
            this.col序号.VisibleIndex = 0;
            this.col序号.Width = 50;
            // 
            // col费用名称
            // 
            this.col费用名称.Caption = "费用名称";
            this.col费用名称.FieldName = "费用名称";
            this.col费用名称.Name = "col费用名称";
            this.col费用名称.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(((((((DevExpress.XtraGrid.Columns.ColumnOptions.CanFocused | DevExpress.XtraGrid.Columns.ColumnOptions.ReadOnly)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.ShowInCustomizationForm)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanMoved)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanGrouped)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanSorted)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanFiltered)));
            this.col费用名称.VisibleIndex = 1;
            this.col费用名称.Width = 200;
            // 
            // col单位
            // 
            this.col单位.Caption = "单位";
            this.col单位.ColumnEdit = this.repositoryItemTextEdit1;
            this.col单位.FieldName = "单位";
            this.col单位.Name = "col单位";
            this.col单位.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(((((((DevExpress.XtraGrid.Columns.ColumnOptions.CanFocused | DevExpress.XtraGrid.Columns.ColumnOptions.FocusSelect)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.ShowInCustomizationForm)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanMoved)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanGrouped)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanSorted)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanFiltered)));
            this.col单位.VisibleIndex = 2;
            this.col单位.Width = 60;
            // 
            // col数量
            // 
            this.col数量.Caption = "数量";
            this.col数量.ColumnEdit = this.repositoryItemCalcEdit1;
            this.col数量.DisplayFormat.FormatString = "F03";
            this.col数量.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.col数量.FieldName = "数量";
            this.col数量.Name = "col数量";
            this.col数量.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(((((((DevExpress.XtraGrid.Columns.ColumnOptions.CanFocused | DevExpress.XtraGrid.Columns.ColumnOptions.FocusSelect)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.ShowInCustomizationForm)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanMoved)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanGrouped)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanSorted)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanFiltered)));
            this.col数量.VisibleIndex = 3;
            this.col数量.Width = 80;
            // 
            // col单价
            // 
            this.col单价.Caption = "单价";
            this.col单价.ColumnEdit = this.repositoryItemCalcEdit1;
            this.col单价.DisplayFormat.FormatString = "F02";
            this.col单价.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.col单价.FieldName = "单价";
            this.col单价.Name = "col单价";
            this.col单价.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(((((((DevExpress.XtraGrid.Columns.ColumnOptions.CanFocused | DevExpress.XtraGrid.Columns.ColumnOptions.FocusSelect)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.ShowInCustomizationForm)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanMoved)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanGrouped)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanSorted)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanFiltered)));
            this.col单价.VisibleIndex = 4;
            this.col单价.Width = 90;
            // 
            // col合价
            // 
            this.col合价.Caption = "合价";
            this.col合价.DisplayFormat.FormatString = "F02";
            this.col合价.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.col合价.FieldName = "合价";
            this.col合价.Name = "col合价";
            this.col合价.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(((((((DevExpress.XtraGrid.Columns.ColumnOptions.CanFocused | DevExpress.XtraGrid.Columns.ColumnOptions.ReadOnly)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.ShowInCustomizationForm)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanMoved)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanGrouped)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanSorted)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanFiltered)));
            this.col合价.SummaryItem.DisplayFormat = "合计={0:F02}";
            this.col合价.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            this.col合价.VisibleIndex = 5;
            this.col合价.Width = 100;
            // 
            // col备注
            // 
            this.col备注.Caption = "备注";
            this.col备注.ColumnEdit = this.repositoryItemTextEdit1;
            this.col备注.FieldName = "备注";
            this.col备注.Name = "col备注";
            this.col备注.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(((((((DevExpress.XtraGrid.Columns.ColumnOptions.CanFocused | DevExpress.XtraGrid.Columns.ColumnOptions.FocusSelect)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.ShowInCustomizationForm)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanMoved)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanGrouped)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanSorted)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanFiltered)));
            this.col备注.VisibleIndex = 6;
            this.col备注.Width = 200;
            // 
            // repositoryItemTextEdit1
            // 
            this.repositoryItemTextEdit1.AutoHeight = false;
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // repositoryItemCalcEdit1
            // 
            this.repositoryItemCalcEdit1.AutoHeight = false;
            this.repositoryItemCalcEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemCalcEdit1.Name = "repositoryItemCalcEdit1";
            this.repositoryItemCalcEdit1.Enter += new System.EventHandler(this.repositoryItemCalcEdit1_Enter);
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.TransparentColor = System.Drawing.Color.Magenta;
            // 
            // Panel_Tab5AInfo
            // 
            this.Controls.Add(this.gridControl1);
            this.Controls.Add(this.buttonKSSJF);
            this.Controls.Add(this.button_PBF);
            this.Controls.Add(this.button_Save);
            this.Name = "Panel_Tab5AInfo";
            this.Size = new System.Drawing.Size(894, 336);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCalcEdit1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
