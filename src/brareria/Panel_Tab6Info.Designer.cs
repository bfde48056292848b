namespace brareria
{
    partial class Panel_Tab6Info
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
            this.button_Del = new System.Windows.Forms.Button();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.m_dataset = new brareria.ZennoTo.Tab6Dataset();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.col编号 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col小型建筑物名称 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col单位 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col数量 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col单价 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col合价 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col备注 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemTextEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemCalcEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCalcEdit();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_dataset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCalcEdit1)).BeginInit();
            this.SuspendLayout();
            // 
            // button_Save
            // 
            this.button_Save.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_Save.ForeColor = System.Drawing.Color.Blue;
            this.button_Save.Location = new System.Drawing.Point(4, 4);
            this.button_Save.Name = "button_Save";
            this.button_Save.Size = new System.Drawing.Size(88, 20);
            this.button_Save.TabIndex = 0;
            this.button_Save.Text = "保存(&S)";
            this.button_Save.Click += new System.EventHandler(this.button_Save_Click);
            // 
            // button_Del
            // 
            this.button_Del.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_Del.Location = new System.Drawing.Point(96, 4);
            this.button_Del.Name = "button_Del";
            this.button_Del.Size = new System.Drawing.Size(88, 20);
            this.button_Del.TabIndex = 1;
            this.button_Del.Text = "删除(&D)";
            this.button_Del.Click += new System.EventHandler(this.button_Undo_Click);
            // 
            // gridControl1
            // 
            this.gridControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gridControl1.DataSource = this.m_dataset.单项工程表六数据项;
            this.gridControl1.EmbeddedNavigator.Name = "";
            this.gridControl1.Location = new System.Drawing.Point(4, 28);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemTextEdit1,
            this.repositoryItemTextEdit2,
            this.repositoryItemCalcEdit1});
            this.gridControl1.Size = new System.Drawing.Size(886, 304);
            this.gridControl1.TabIndex = 2;
            // 
            // m_dataset
            // 
            this.m_dataset.DataSetName = "Tab6Dataset";
            this.m_dataset.Locale = new System.Globalization.CultureInfo("zh-CN");
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.col编号,
            this.col小型建筑物名称,
            this.col单位,
            this.col数量,
            this.col单价,
            this.col合价,
            this.col备注});
            this.gridView1.GroupPanelText = "小型建筑工程表(表六)";
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsSelection.MultiSelect = true;
            this.gridView1.OptionsView.ShowFooter = true;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.OptionsView.ShowNewItemRow = true;
            this.gridView1.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridView1_CellValueChanged);
            this.gridView1.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridView1_CustomDrawCell);
            // 
            // col编号
            // 
            this.col编号.Caption = "编号";
            this.col编号.ColumnEdit = this.repositoryItemTextEdit1;
            this.col编号.FieldName = "编号";
            this.col编号.Name = "col编号";
            this.col编号.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(((((((DevExpress.XtraGrid.Columns.ColumnOptions.CanFocused | DevExpress.XtraGrid.Columns.ColumnOptions.FocusSelect)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.ShowInCustomizationForm)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanMoved)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanGrouped)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanSorted)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanFiltered)));
            this.col编号.VisibleIndex = 0;
            this.col编号.Width = 80;
            // 
            // col小型建筑物名称
            // 
            this.col小型建筑物名称.Caption = "小型建筑物名称";
            this.col小型建筑物名称.ColumnEdit = this.repositoryItemTextEdit1;
            this.col小型建筑物名称.FieldName = "小型建筑物名称";
            this.col小型建筑物名称.Name = "col小型建筑物名称";
            this.col小型建筑物名称.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(((((((DevExpress.XtraGrid.Columns.ColumnOptions.CanFocused | DevExpress.XtraGrid.Columns.ColumnOptions.FocusSelect)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.ShowInCustomizationForm)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanMoved)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanGrouped)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanSorted)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanFiltered)));
            this.col小型建筑物名称.VisibleIndex = 1;
            this.col小型建筑物名称.Width = 200;
            // 
            // col单位
            // 
            this.col单位.Caption = "单位";
            this.col单位.ColumnEdit = this.repositoryItemTextEdit2;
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
            this.col数量.DisplayFormat.FormatString = "F02";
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
            this.col备注.ColumnEdit = this.repositoryItemTextEdit2;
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
            // repositoryItemTextEdit2
            // 
            this.repositoryItemTextEdit2.AutoHeight = false;
            this.repositoryItemTextEdit2.Name = "repositoryItemTextEdit2";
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
            // Panel_Tab6Info
            // 
            this.Controls.Add(this.gridControl1);
            this.Controls.Add(this.button_Del);
            this.Controls.Add(this.button_Save);
            this.Name = "Panel_Tab6Info";
            this.Size = new System.Drawing.Size(894, 336);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_dataset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCalcEdit1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
