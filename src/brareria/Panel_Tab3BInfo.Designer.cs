namespace brareria
{
    partial class Panel_Tab3BInfo
    {
        #region 组件设计器生成的代码
        /// <summary> 
        /// 设计器支持所需的方法 - 不要使用代码编辑器 
        /// 修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.gridControl_Machine = new DevExpress.XtraGrid.GridControl();
            this.m_dataset = new brareria.ZennoTo.Tab3bDataset();
            this.gridView_Machine = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.col部标编码 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col定额编号 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col机械名称 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col定额名称 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col单位 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col定额数量 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col计算数量 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col总数量 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col单价 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col合价 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col备注 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col标志 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemCalcEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCalcEdit();
            this.repositoryItemTextEditNormal = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.checkBoxLock = new System.Windows.Forms.CheckBox();
            this.button_Del = new System.Windows.Forms.Button();
            this.button_Save = new System.Windows.Forms.Button();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl_Machine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_dataset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView_Machine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCalcEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditNormal)).BeginInit();
            this.SuspendLayout();
            // 
            // gridControl_Machine
            // 
            this.gridControl_Machine.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gridControl_Machine.DataSource = this.m_dataset.机械数量表;
            this.gridControl_Machine.EmbeddedNavigator.Name = "";
            this.gridControl_Machine.Location = new System.Drawing.Point(4, 28);
            this.gridControl_Machine.MainView = this.gridView_Machine;
            this.gridControl_Machine.Name = "gridControl_Machine";
            this.gridControl_Machine.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemTextEdit1,
            this.repositoryItemCalcEdit1,
            this.repositoryItemTextEditNormal});
            this.gridControl_Machine.Size = new System.Drawing.Size(886, 304);
            this.gridControl_Machine.TabIndex = 3;
            // 
            // m_dataset
            // 
            this.m_dataset.DataSetName = "Tab3bDataset";
            this.m_dataset.Locale = new System.Globalization.CultureInfo("zh-CN");
            // 
            // gridView_Machine
            // 
            this.gridView_Machine.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.col部标编码,
            this.col定额编号,
            this.col机械名称,
            this.col定额名称,
            this.col单位,
            this.col定额数量,
            this.col计算数量,
            this.col总数量,
            this.col单价,
            this.col合价,
            this.col备注,
            this.col标志});
            this.gridView_Machine.FixedLineWidth = 1;
            this.gridView_Machine.GroupPanelText = "施工机械使用费概预算表(表三)乙";
            this.gridView_Machine.Name = "gridView_Machine";
            this.gridView_Machine.OptionsBehavior.ShowEditorOnMouseUp = true;
            this.gridView_Machine.OptionsNavigation.EnterMoveNextColumn = true;
            this.gridView_Machine.OptionsSelection.MultiSelect = true;
            this.gridView_Machine.OptionsView.ColumnAutoWidth = false;
            this.gridView_Machine.OptionsView.ShowFooter = true;
            this.gridView_Machine.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridView_Machine_CellValueChanged);
            this.gridView_Machine.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridView_Machine_FocusedRowChanged);
            this.gridView_Machine.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridView_Machine_CustomDrawCell);
            // 
            // col部标编码
            // 
            this.col部标编码.Caption = "部标编码";
            this.col部标编码.FieldName = "部标编码";
            this.col部标编码.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
            this.col部标编码.Name = "col部标编码";
            this.col部标编码.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(((((((DevExpress.XtraGrid.Columns.ColumnOptions.CanFocused | DevExpress.XtraGrid.Columns.ColumnOptions.ReadOnly)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.ShowInCustomizationForm)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanMoved)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanGrouped)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanSorted)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanFiltered)));
            this.col部标编码.VisibleIndex = 0;
            this.col部标编码.Width = 80;
            // 
            // col定额编号
            // 
            this.col定额编号.Caption = "定额编号";
            this.col定额编号.ColumnEdit = this.repositoryItemTextEdit1;
            this.col定额编号.FieldName = "定额编号";
            this.col定额编号.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
            this.col定额编号.Name = "col定额编号";
            this.col定额编号.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(((((((DevExpress.XtraGrid.Columns.ColumnOptions.CanFocused | DevExpress.XtraGrid.Columns.ColumnOptions.FocusSelect)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.ShowInCustomizationForm)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanMoved)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanGrouped)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanSorted)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanFiltered)));
            this.col定额编号.VisibleIndex = 1;
            this.col定额编号.Width = 80;
            // 
            // col机械名称
            // 
            this.col机械名称.Caption = "机械名称";
            this.col机械名称.FieldName = "机械名称";
            this.col机械名称.Name = "col机械名称";
            this.col机械名称.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(((((((DevExpress.XtraGrid.Columns.ColumnOptions.CanFocused | DevExpress.XtraGrid.Columns.ColumnOptions.ReadOnly)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.ShowInCustomizationForm)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanMoved)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanGrouped)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanSorted)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanFiltered)));
            this.col机械名称.SummaryItem.DisplayFormat = "数量={0}";
            this.col机械名称.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Count;
            this.col机械名称.VisibleIndex = 2;
            this.col机械名称.Width = 140;
            // 
            // col定额名称
            // 
            this.col定额名称.Caption = "定额名称";
            this.col定额名称.FieldName = "定额名称";
            this.col定额名称.Name = "col定额名称";
            this.col定额名称.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(((((((DevExpress.XtraGrid.Columns.ColumnOptions.CanFocused | DevExpress.XtraGrid.Columns.ColumnOptions.ReadOnly)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.ShowInCustomizationForm)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanMoved)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanGrouped)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanSorted)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanFiltered)));
            this.col定额名称.VisibleIndex = 3;
            this.col定额名称.Width = 140;
            // 
            // col单位
            // 
            this.col单位.Caption = "单位";
            this.col单位.FieldName = "单位";
            this.col单位.Name = "col单位";
            this.col单位.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(((((((DevExpress.XtraGrid.Columns.ColumnOptions.CanFocused | DevExpress.XtraGrid.Columns.ColumnOptions.ReadOnly)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.ShowInCustomizationForm)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanMoved)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanGrouped)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanSorted)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanFiltered)));
            this.col单位.VisibleIndex = 4;
            this.col单位.Width = 50;
            // 
            // col定额数量
            // 
            this.col定额数量.Caption = "定额数量";
            this.col定额数量.ColumnEdit = this.repositoryItemCalcEdit1;
            this.col定额数量.DisplayFormat.FormatString = "g0";
            this.col定额数量.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.col定额数量.FieldName = "定额数量";
            this.col定额数量.Name = "col定额数量";
            this.col定额数量.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(((((((DevExpress.XtraGrid.Columns.ColumnOptions.CanFocused | DevExpress.XtraGrid.Columns.ColumnOptions.FocusSelect)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.ShowInCustomizationForm)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanMoved)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanGrouped)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanSorted)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanFiltered)));
            this.col定额数量.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            this.col定额数量.VisibleIndex = 5;
            this.col定额数量.Width = 70;
            // 
            // col计算数量
            // 
            this.col计算数量.Caption = "数量";
            this.col计算数量.ColumnEdit = this.repositoryItemCalcEdit1;
            this.col计算数量.DisplayFormat.FormatString = "g0";
            this.col计算数量.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.col计算数量.FieldName = "计算数量";
            this.col计算数量.Name = "col计算数量";
            this.col计算数量.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(((((((DevExpress.XtraGrid.Columns.ColumnOptions.CanFocused | DevExpress.XtraGrid.Columns.ColumnOptions.FocusSelect)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.ShowInCustomizationForm)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanMoved)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanGrouped)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanSorted)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanFiltered)));
            this.col计算数量.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            this.col计算数量.VisibleIndex = 6;
            this.col计算数量.Width = 70;
            // 
            // col总数量
            // 
            this.col总数量.Caption = "总数量";
            this.col总数量.DisplayFormat.FormatString = "g0";
            this.col总数量.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.col总数量.FieldName = "总数量";
            this.col总数量.Name = "col总数量";
            this.col总数量.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(((((((DevExpress.XtraGrid.Columns.ColumnOptions.CanFocused | DevExpress.XtraGrid.Columns.ColumnOptions.ReadOnly)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.ShowInCustomizationForm)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanMoved)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanGrouped)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanSorted)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanFiltered)));
            this.col总数量.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            this.col总数量.VisibleIndex = 7;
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
            this.col单价.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(((((((DevExpress.XtraGrid.Columns.ColumnOptions.CanFocused | DevExpress.XtraGrid.Columns.ColumnOptions.FocusSelect)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.ShowInCustomizationForm)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanMoved)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanGrouped)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanSorted)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanFiltered)));
            this.col单价.VisibleIndex = 8;
            this.col单价.Width = 70;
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
            this.col合价.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            this.col合价.VisibleIndex = 9;
            this.col合价.Width = 80;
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
            this.col备注.VisibleIndex = 10;
            this.col备注.Width = 100;
            // 
            // col标志
            // 
            this.col标志.Caption = "标志";
            this.col标志.FieldName = "标志";
            this.col标志.Name = "col标志";
            this.col标志.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(((((((DevExpress.XtraGrid.Columns.ColumnOptions.CanFocused | DevExpress.XtraGrid.Columns.ColumnOptions.ReadOnly)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.ShowInCustomizationForm)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanMoved)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanGrouped)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanSorted)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanFiltered)));
            this.col标志.VisibleIndex = 11;
            this.col标志.Width = 40;
            // 
            // repositoryItemTextEdit1
            // 
            this.repositoryItemTextEdit1.AutoHeight = false;
            this.repositoryItemTextEdit1.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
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
            // repositoryItemTextEditNormal
            // 
            this.repositoryItemTextEditNormal.AutoHeight = false;
            this.repositoryItemTextEditNormal.Name = "repositoryItemTextEditNormal";
            // 
            // checkBoxLock
            // 
            this.checkBoxLock.Location = new System.Drawing.Point(196, 6);
            this.checkBoxLock.Name = "checkBoxLock";
            this.checkBoxLock.Size = new System.Drawing.Size(120, 16);
            this.checkBoxLock.TabIndex = 2;
            this.checkBoxLock.Text = "锁定定额索引";
            // 
            // button_Del
            // 
            this.button_Del.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_Del.Location = new System.Drawing.Point(100, 4);
            this.button_Del.Name = "button_Del";
            this.button_Del.Size = new System.Drawing.Size(88, 20);
            this.button_Del.TabIndex = 1;
            this.button_Del.Text = "删除(&D)";
            this.button_Del.Click += new System.EventHandler(this.button_Del_Click);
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
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.TransparentColor = System.Drawing.Color.Magenta;
            // 
            // Panel_Tab3BInfo
            // 
            this.Controls.Add(this.gridControl_Machine);
            this.Controls.Add(this.checkBoxLock);
            this.Controls.Add(this.button_Del);
            this.Controls.Add(this.button_Save);
            this.Name = "Panel_Tab3BInfo";
            this.Size = new System.Drawing.Size(894, 336);
            this.Load += new System.EventHandler(this.Panel_Tab3BInfo_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl_Machine)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_dataset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView_Machine)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCalcEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditNormal)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
