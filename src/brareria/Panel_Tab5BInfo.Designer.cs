namespace brareria
{
    partial class Panel_Tab5BInfo
    {
        #region 组件设计器生成的代码
        /// <summary> 
        /// 设计器支持所需的方法 - 不要使用代码编辑器 
        /// 修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.m_dataset = new brareria.ZennoTo.Tab5BDataset();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.col序号 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col费用名称 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col单位 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col数量 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col外币单价 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col折合人民币单价 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col外币合价 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col折合人民币合价 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col备注 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemTextEditNormal = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemCalcEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCalcEdit();
            this.repositoryItemCalcEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemCalcEdit();
            this.button_Del = new System.Windows.Forms.Button();
            this.button_Save = new System.Windows.Forms.Button();
            this.buttonSetOrder = new System.Windows.Forms.Button();
            this.buttonReCal = new System.Windows.Forms.Button();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_dataset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditNormal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCalcEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCalcEdit2)).BeginInit();
            this.SuspendLayout();
            // 
            // gridControl1
            // 
            this.gridControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gridControl1.DataSource = this.m_dataset.单项工程表五乙数据项;
            this.gridControl1.EmbeddedNavigator.Name = "";
            this.gridControl1.Location = new System.Drawing.Point(4, 28);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemTextEdit1,
            this.repositoryItemTextEditNormal,
            this.repositoryItemCalcEdit1,
            this.repositoryItemCalcEdit2});
            this.gridControl1.Size = new System.Drawing.Size(886, 304);
            this.gridControl1.TabIndex = 4;
            // 
            // m_dataset
            // 
            this.m_dataset.DataSetName = "Tab5BDataset";
            this.m_dataset.Locale = new System.Globalization.CultureInfo("zh-CN");
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.col序号,
            this.col费用名称,
            this.col单位,
            this.col数量,
            this.col外币单价,
            this.col折合人民币单价,
            this.col外币合价,
            this.col折合人民币合价,
            this.col备注});
            this.gridView1.GroupPanelText = "引进工程其它费用概预算表(表五)乙";
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsSelection.MultiSelect = true;
            this.gridView1.OptionsView.ShowFooter = true;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.OptionsView.ShowNewItemRow = true;
            this.gridView1.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridView1_CustomDrawCell);
            this.gridView1.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridView1_CellValueChanged);
            this.gridView1.InitNewRow += new DevExpress.Data.InitNewRowEventHandler(this.gridView1_InitNewRow);
            // 
            // col序号
            // 
            this.col序号.Caption = "序号";
            this.col序号.ColumnEdit = this.repositoryItemTextEdit1;
            this.col序号.FieldName = "序号";
            this.col序号.Name = "col序号";
            this.col序号.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(((((((DevExpress.XtraGrid.Columns.ColumnOptions.CanFocused | DevExpress.XtraGrid.Columns.ColumnOptions.FocusSelect)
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
            this.col费用名称.ColumnEdit = this.repositoryItemTextEditNormal;
            this.col费用名称.FieldName = "费用名称";
            this.col费用名称.Name = "col费用名称";
            this.col费用名称.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(((((((DevExpress.XtraGrid.Columns.ColumnOptions.CanFocused | DevExpress.XtraGrid.Columns.ColumnOptions.FocusSelect)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.ShowInCustomizationForm)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanMoved)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanGrouped)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanSorted)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanFiltered)));
            this.col费用名称.VisibleIndex = 1;
            this.col费用名称.Width = 180;
            // 
            // col单位
            // 
            this.col单位.Caption = "单位";
            this.col单位.ColumnEdit = this.repositoryItemTextEditNormal;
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
            // col外币单价
            // 
            this.col外币单价.Caption = "外币单价";
            this.col外币单价.ColumnEdit = this.repositoryItemCalcEdit2;
            this.col外币单价.DisplayFormat.FormatString = "F03";
            this.col外币单价.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.col外币单价.FieldName = "外币单价";
            this.col外币单价.Name = "col外币单价";
            this.col外币单价.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(((((((DevExpress.XtraGrid.Columns.ColumnOptions.CanFocused | DevExpress.XtraGrid.Columns.ColumnOptions.FocusSelect)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.ShowInCustomizationForm)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanMoved)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanGrouped)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanSorted)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanFiltered)));
            this.col外币单价.VisibleIndex = 4;
            this.col外币单价.Width = 90;
            // 
            // col折合人民币单价
            // 
            this.col折合人民币单价.Caption = "折合人民币单价";
            this.col折合人民币单价.DisplayFormat.FormatString = "F02";
            this.col折合人民币单价.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.col折合人民币单价.FieldName = "折合人民币单价";
            this.col折合人民币单价.Name = "col折合人民币单价";
            this.col折合人民币单价.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(((((((DevExpress.XtraGrid.Columns.ColumnOptions.CanFocused | DevExpress.XtraGrid.Columns.ColumnOptions.ReadOnly)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.ShowInCustomizationForm)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanMoved)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanGrouped)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanSorted)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanFiltered)));
            this.col折合人民币单价.VisibleIndex = 5;
            this.col折合人民币单价.Width = 100;
            // 
            // col外币合价
            // 
            this.col外币合价.Caption = "外币合价";
            this.col外币合价.DisplayFormat.FormatString = "F03";
            this.col外币合价.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.col外币合价.FieldName = "外币合价";
            this.col外币合价.Name = "col外币合价";
            this.col外币合价.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(((((((DevExpress.XtraGrid.Columns.ColumnOptions.CanFocused | DevExpress.XtraGrid.Columns.ColumnOptions.ReadOnly)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.ShowInCustomizationForm)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanMoved)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanGrouped)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanSorted)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanFiltered)));
            this.col外币合价.SummaryItem.DisplayFormat = "合计={0:F02}";
            this.col外币合价.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            this.col外币合价.VisibleIndex = 6;
            this.col外币合价.Width = 100;
            // 
            // col折合人民币合价
            // 
            this.col折合人民币合价.Caption = "折合人民币合价";
            this.col折合人民币合价.DisplayFormat.FormatString = "F02";
            this.col折合人民币合价.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.col折合人民币合价.FieldName = "折合人民币合价";
            this.col折合人民币合价.Name = "col折合人民币合价";
            this.col折合人民币合价.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(((((((DevExpress.XtraGrid.Columns.ColumnOptions.CanFocused | DevExpress.XtraGrid.Columns.ColumnOptions.ReadOnly)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.ShowInCustomizationForm)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanMoved)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanGrouped)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanSorted)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanFiltered)));
            this.col折合人民币合价.SummaryItem.DisplayFormat = "合计={0:F02}";
            this.col折合人民币合价.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            this.col折合人民币合价.VisibleIndex = 7;
            this.col折合人民币合价.Width = 110;
            // 
            // col备注
            // 
            this.col备注.Caption = "备注";
            this.col备注.ColumnEdit = this.repositoryItemTextEditNormal;
            this.col备注.FieldName = "备注";
            this.col备注.Name = "col备注";
            this.col备注.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(((((((DevExpress.XtraGrid.Columns.ColumnOptions.CanFocused | DevExpress.XtraGrid.Columns.ColumnOptions.FocusSelect)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.ShowInCustomizationForm)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanMoved)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanGrouped)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanSorted)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanFiltered)));
            this.col备注.VisibleIndex = 8;
            this.col备注.Width = 160;
            // 
            // repositoryItemTextEdit1
            // 
            this.repositoryItemTextEdit1.AutoHeight = false;
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            this.repositoryItemTextEdit1.Validating += new System.ComponentModel.CancelEventHandler(this.repositoryItemTextEdit1_Validating);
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
            this.repositoryItemCalcEdit1.Enter += new System.EventHandler(this.repositoryItemCalcEdit1_Enter);
            // 
            // repositoryItemCalcEdit2
            // 
            this.repositoryItemCalcEdit2.AutoHeight = false;
            this.repositoryItemCalcEdit2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemCalcEdit2.Name = "repositoryItemCalcEdit2";
            this.repositoryItemCalcEdit2.Enter += new System.EventHandler(this.repositoryItemCalcEdit1_Enter);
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
            this.button_Del.Click += new System.EventHandler(this.button_Del_Click);
            // 
            // buttonSetOrder
            // 
            this.buttonSetOrder.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonSetOrder.Location = new System.Drawing.Point(188, 4);
            this.buttonSetOrder.Name = "buttonSetOrder";
            this.buttonSetOrder.Size = new System.Drawing.Size(88, 20);
            this.buttonSetOrder.TabIndex = 2;
            this.buttonSetOrder.Text = "排序";
            this.buttonSetOrder.Click += new System.EventHandler(this.buttonSetOrder_Click);
            // 
            // buttonReCal
            // 
            this.buttonReCal.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonReCal.Location = new System.Drawing.Point(280, 4);
            this.buttonReCal.Name = "buttonReCal";
            this.buttonReCal.Size = new System.Drawing.Size(88, 20);
            this.buttonReCal.TabIndex = 3;
            this.buttonReCal.Text = "重算";
            this.buttonReCal.Click += new System.EventHandler(this.buttonReCal_Click);
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.TransparentColor = System.Drawing.Color.Magenta;
            // 
            // Panel_Tab5BInfo
            // 
            this.Controls.Add(this.gridControl1);
            this.Controls.Add(this.buttonReCal);
            this.Controls.Add(this.buttonSetOrder);
            this.Controls.Add(this.button_Del);
            this.Controls.Add(this.button_Save);
            this.Name = "Panel_Tab5BInfo";
            this.Size = new System.Drawing.Size(894, 336);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_dataset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditNormal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCalcEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCalcEdit2)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
