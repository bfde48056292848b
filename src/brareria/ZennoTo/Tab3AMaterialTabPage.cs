/*
 * Shows the material rows of a ration in a DevExpress grid, and keeps each row's prices,
 * quantities and totals consistent as the user edits spec/model, source, quota quantity or unit
 * price. Initial must run first: it fills the source dropdown, loads the default-source table,
 * installs column defaults, fills source names and binds the table. Focus events then refill the
 * 规格型号 dropdown from Panel_Tab4AllMaterialBase.m_dtAllMaterialTable, caching the last material
 * name in m_strLastMeterialName. Cell edits look up prices and call Calculate总数量 and
 * CalculateTotalPrice, which the static helpers for adding and replacing rows also use. The grid
 * layout is restored on construction and saved on dispose under the same key.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.Utils;

using brareria.RenveZa;
using brareria.LantaNor;
using brareria.VelvaFen;
using NorvaNia;




namespace brareria.ZennoTo {
    class Tab3AMaterialTabPage : LANBERIO.TabPage {
        #region 控件声明
        internal DevExpress.XtraGrid.Views.Grid.GridView gridView_Material;
        private DevExpress.XtraGrid.Columns.GridColumn col材料编号;
        private DevExpress.XtraGrid.Columns.GridColumn col材料定额编号;
        private DevExpress.XtraGrid.Columns.GridColumn col材料名称;
        private DevExpress.XtraGrid.Columns.GridColumn col材料规格型号;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItem材料名称下拉;
        private DevExpress.XtraGrid.Columns.GridColumn col材料单位;
        private DevExpress.XtraGrid.Columns.GridColumn col材料定额数量;
        private DevExpress.XtraGrid.Columns.GridColumn col材料计算数量;
        private DevExpress.XtraGrid.Columns.GridColumn col材料总数量;
        private DevExpress.XtraEditors.Repository.RepositoryItemCalcEdit repositoryItem常规数字下拉控件;
        private DevExpress.XtraGrid.Columns.GridColumn col材料单价;
        private DevExpress.XtraGrid.Columns.GridColumn col材料去向;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItem下拉选择;
        /// <summary>
        /// Receives MaterialRowChanged for each newly focused attached row, so it must be non-null
        /// before the user moves between rows; it starts as null.
        /// </summary>
        internal Panel_Tab3AInfo m_panelTab3a = null;
        private DevExpress.XtraGrid.GridControl gridControl_Material = null;

        #endregion

        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Rebuilt on each Initial call from 定额材料缺省来源表 for the current project, and read by
        /// GetMaterialSourceID; it is null until Initial runs.
        /// </summary>
        internal DataTable m_dtDefaultMaterialSource = null;
        /// <summary>
        /// Compared with Equals against the row's 材料名称 object; it is reset to empty when no row is
        /// focused, so the next focused row always reloads the list.
        /// </summary>
        private string m_strLastMeterialName = "";//上一次改变规格型号时的材料名称，如果相同，则表示已经改了材料名称相同情况下的规格型号的下拉值无需改变
        /// <summary>
        /// InitializeComponent must run first so the columns exist before the saved layout under
        /// "标准材料" is applied; Dispose saves under the same key.
        /// </summary>
        public Tab3AMaterialTabPage() {
            InitializeComponent();
            //表四的材料单价是否保留4位小数
            if (Utility.表四材料单价保留4位) {
                // Overrides the designer's "F03" format; the same flag chooses 4 or 3 digits when
                // prices are rounded in CellValueChanged and AddMaterialDataToTable.
                this.col材料单价.DisplayFormat.FormatString = "F04";
            }
            Tab3ARationTabPage.RestoreGridViewLayoutFromXml(this.gridView_Material, "标准材料");
        }

        /// <summary>
        /// The layout is saved before the view is disposed, because saving reads the live view's
        /// columns.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                Tab3ARationTabPage.SaveGridViewLayoutToXml(this.gridView_Material, "标准材料");
                this.gridView_Material.Dispose();
                if (this.gridControl_Material != null) {
                    this.gridControl_Material.Dispose();
                }
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent() {
            this.gridControl_Material = new DevExpress.XtraGrid.GridControl();
            this.gridView_Material = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.col材料编号 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col材料定额编号 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col材料名称 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col材料单位 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col材料规格型号 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItem下拉选择 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItem常规数字下拉控件 = new DevExpress.XtraEditors.Repository.RepositoryItemCalcEdit();
            this.col材料单价 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col材料定额数量 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col材料计算数量 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col材料总数量 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col材料去向 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItem材料名称下拉 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl_Material)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView_Material)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItem下拉选择)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItem常规数字下拉控件)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItem材料名称下拉)).BeginInit();
            this.SuspendLayout();
            // 
            // gridControl_Material
            // 
            this.gridControl_Material.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl_Material.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gridControl_Material.Location = new System.Drawing.Point(17, 17);
            this.gridControl_Material.MainView = this.gridView_Material;
            this.gridControl_Material.Name = "gridControl_Material";
            this.gridControl_Material.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItem下拉选择,
            this.repositoryItem常规数字下拉控件,
            this.repositoryItem材料名称下拉});
            this.gridControl_Material.Size = new System.Drawing.Size(200, 100);
            this.gridControl_Material.Styles.AddReplace("ColumnFilterButtonActive", new DevExpress.Utils.ViewStyleEx("ColumnFilterButtonActive", "Grid", System.Drawing.SystemColors.Control, System.Drawing.Color.Blue, System.Drawing.SystemColors.ControlLightLight, System.Drawing.Drawing2D.LinearGradientMode.Horizontal));
            this.gridControl_Material.TabIndex = 0;
            this.gridControl_Material.Text = "gridControl1";
            // 
            // gridView_Material
            // 
            this.gridView_Material.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.col材料编号,
            this.col材料定额编号,
            this.col材料名称,
            this.col材料单位,
            this.col材料规格型号,
            this.col材料单价,
            this.col材料定额数量,
            this.col材料计算数量,
            this.col材料总数量,
            this.col材料去向});
            this.gridView_Material.FixedLineWidth = 1;
            this.gridView_Material.GroupSummary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Sum, "定额数量", this.col材料定额数量, ""),
            new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Sum, "计算数量", this.col材料计算数量, ""),
            new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Sum, "总数量", this.col材料总数量, "")});
            this.gridView_Material.Name = "gridView_Material";
            this.gridView_Material.OptionsBehavior.ShowAllTableValuesInFilterPopup = true;
            this.gridView_Material.OptionsBehavior.ShowEditorOnMouseUp = true;
            this.gridView_Material.OptionsNavigation.EnterMoveNextColumn = true;
            this.gridView_Material.OptionsSelection.InvertSelection = true;
            this.gridView_Material.OptionsSelection.MultiSelect = true;
            this.gridView_Material.OptionsView.ShowFooter = true;
            this.gridView_Material.FocusedColumnChanged += new DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventHandler(this.gridView_Material_FocusedColumnChanged);
            this.gridView_Material.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridView_Material_FocusedRowChanged);
            this.gridView_Material.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridView_Material_CellValueChanged);
            this.gridView_Material.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridView_Material_CustomDrawCell);
            // 
            // col材料编号
            // 
            this.col材料编号.Caption = "材料编号";
            this.col材料编号.FieldName = "材料编号";
            this.col材料编号.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
            this.col材料编号.Name = "col材料编号";
            this.col材料编号.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(831));
            this.col材料编号.VisibleIndex = 0;
            this.col材料编号.Width = 80;
            // 
            // col材料定额编号
            // 
            this.col材料定额编号.Caption = "定额编号";
            this.col材料定额编号.FieldName = "定额编号";
            this.col材料定额编号.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
            this.col材料定额编号.Name = "col材料定额编号";
            this.col材料定额编号.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(831));
            this.col材料定额编号.VisibleIndex = 1;
            this.col材料定额编号.Width = 80;
            // 
            // col材料名称
            // 
            this.col材料名称.Caption = "材料名称";
            this.col材料名称.FieldName = "材料名称";
            this.col材料名称.Name = "col材料名称";
            this.col材料名称.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(287));
            this.col材料名称.SummaryItem.DisplayFormat = "数量={0}";
            this.col材料名称.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Count;
            this.col材料名称.VisibleIndex = 2;
            this.col材料名称.Width = 120;
            // 
            // col材料单位
            // 
            this.col材料单位.Caption = "单位";
            this.col材料单位.FieldName = "单位";
            this.col材料单位.Name = "col材料单位";
            this.col材料单位.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(831));
            this.col材料单位.VisibleIndex = 3;
            this.col材料单位.Width = 65;
            // 
            // col材料规格型号
            // 
            this.col材料规格型号.Caption = "规格型号";
            this.col材料规格型号.ColumnEdit = this.repositoryItem下拉选择;
            this.col材料规格型号.FieldName = "规格型号";
            this.col材料规格型号.Name = "col材料规格型号";
            this.col材料规格型号.VisibleIndex = 4;
            this.col材料规格型号.Width = 80;
            // 
            // repositoryItem下拉选择
            // 
            this.repositoryItem下拉选择.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItem下拉选择.DropDownRows = 15;
            this.repositoryItem下拉选择.Name = "repositoryItemComboBox1";
            this.repositoryItem下拉选择.PopupSizeable = true;
            this.repositoryItem下拉选择.PrePopupWidth = 0;
            this.repositoryItem下拉选择.SelectedIndexChanged += new System.EventHandler(this.repositoryItem下拉选择_SelectedIndexChanged);
            // 
            // repositoryItem常规数字下拉控件
            // 
            this.repositoryItem常规数字下拉控件.AutoHeight = false;
            this.repositoryItem常规数字下拉控件.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItem常规数字下拉控件.Name = "repositoryItemCalcEdit1";
            this.repositoryItem常规数字下拉控件.ShowCloseButton = true;
            this.repositoryItem常规数字下拉控件.Enter += new System.EventHandler(this.repositoryItem常规数字下拉控件_Enter);
            // 
            // col材料单价
            // 
            this.col材料单价.Caption = "单价";
            this.col材料单价.ColumnEdit = this.repositoryItem常规数字下拉控件;
            this.col材料单价.DisplayFormat.FormatString = "F03";
            this.col材料单价.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.col材料单价.FieldName = "单价";
            this.col材料单价.Name = "col材料单价";
            this.col材料单价.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(410));
            this.col材料单价.VisibleIndex = 5;
            // 
            // col材料定额数量
            // 
            this.col材料定额数量.Caption = "定额数量";
            this.col材料定额数量.ColumnEdit = this.repositoryItem常规数字下拉控件;
            this.col材料定额数量.DisplayFormat.FormatString = "g0";
            this.col材料定额数量.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.col材料定额数量.FieldName = "定额数量";
            this.col材料定额数量.Name = "col材料定额数量";
            this.col材料定额数量.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(410));
            this.col材料定额数量.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            this.col材料定额数量.VisibleIndex = 6;
            // 
            // col材料计算数量
            // 
            this.col材料计算数量.Caption = "数量";
            this.col材料计算数量.ColumnEdit = this.repositoryItem常规数字下拉控件;
            this.col材料计算数量.DisplayFormat.FormatString = "g0";
            this.col材料计算数量.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.col材料计算数量.FieldName = "计算数量";
            this.col材料计算数量.Name = "col材料计算数量";
            this.col材料计算数量.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(826));
            this.col材料计算数量.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            this.col材料计算数量.VisibleIndex = 7;
            // 
            // col材料总数量
            // 
            this.col材料总数量.Caption = "总数量";
            this.col材料总数量.DisplayFormat.FormatString = "F03";
            this.col材料总数量.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.col材料总数量.FieldName = "总数量";
            this.col材料总数量.Name = "col材料总数量";
            this.col材料总数量.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(824));
            this.col材料总数量.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            this.col材料总数量.VisibleIndex = 8;
            // 
            // col材料去向
            // 
            this.col材料去向.Caption = "材料去向";
            this.col材料去向.ColumnEdit = this.repositoryItem材料名称下拉;
            this.col材料去向.FieldName = "材料来源";
            this.col材料去向.Name = "col材料去向";
            this.col材料去向.VisibleIndex = 9;
            this.col材料去向.Width = 80;
            // 
            // repositoryItem材料名称下拉
            // 
            this.repositoryItem材料名称下拉.AutoHeight = false;
            this.repositoryItem材料名称下拉.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItem材料名称下拉.Name = "repositoryItemComboBox2";
            this.repositoryItem材料名称下拉.PrePopupWidth = 0;
            this.repositoryItem材料名称下拉.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.repositoryItem材料名称下拉.SelectedIndexChanged += new System.EventHandler(this.repositoryItem材料名称下拉_SelectedIndexChanged);
            // 
            // Tab3AMaterialTabPage
            // 
            this.Controls.Add(this.gridControl_Material);
            this.StartFocus = ((System.Windows.Forms.Control)(this.gridControl_Material));
            ((System.ComponentModel.ISupportInitialize)(this.gridControl_Material)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView_Material)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItem下拉选择)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItem常规数字下拉控件)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItem材料名称下拉)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        //自定义设计的材料,红色标记
        private void gridView_Material_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e) {
            // Without this check, Convert.ToDecimal would throw on DBNull; returning leaves the
            // cell to default drawing.
            if (e.CellValue == null || e.CellValue == DBNull.Value) return;
            if (e.Column == this.col材料单价
              || e.Column == this.col材料定额数量
              || e.Column == this.col材料总数量)
            {
                // A zero or negative 单价, 定额数量 or 总数量 gets a green background (for example 单价 0 or
                // 定额数量 -1). Because Handled suppresses default drawing, the text has to be drawn
                // again by hand.
                if (Convert.ToDecimal(e.CellValue) <= 0) {
                    e.Graphics.FillRectangle(Brushes.Green, e.Bounds);
                    e.Style.DrawString(e.Graphics, e.DisplayText, e.Bounds);
                    e.Handled = true;
                }
            } else if (e.Column == this.col材料编号
              && e.CellValue.Equals(Panel_Tab3AInfo.m_strCustomDesignNO)) {
                // Rows whose 材料编号 equals the custom-design number are painted red; these are the
                // only rows ReplaceDesignMaterial will act on.
                e.Graphics.FillRectangle(Brushes.Red, e.Bounds);
                e.Style.DrawString(e.Graphics, e.DisplayText, e.Bounds);
                e.Handled = true;
            }
        }

        //修改规格型号
        private void gridView_Material_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e) {
            GridView view = (sender as GridView);
            // Changing 规格型号 re-prices the row from the master material table, matching on the
            // row's 材料名称, the new spec and its 材料类别.
            if (e.Column == this.col材料规格型号) {
                try {
                    DataRow drv = view.GetDataRow(e.RowHandle);
                    if (drv == null)
                        return;
                    // Rows whose 材料类别 is zero or negative keep their current code and prices; no
                    // lookup is made.
                    if (Convert.ToInt32(drv["材料类别"]) <= 0)
                        return;
                    DataTable dt = Panel_Tab4AllMaterialBase.m_dtAllMaterialTable;
                    DataView dv = new DataView(dt
                      , "材料名称='" + drv["材料名称"] + " ' And 规格型号='" + e.Value + "' And 类别ID=" + drv["材料类别"], "", DataViewRowState.CurrentRows);
                    // BeginEdit and EndEdit wrap the assignments so the row's changes are
                    // committed together at EndEdit.
                    drv.BeginEdit();
                    // The first match wins. Its 部标编码 becomes 材料编号, and its 单价 is copied into all
                    // five price columns. CalculateTotalPrice then reuses the row's existing 实际总数量
                    // and the four source quantities.
                    if (dv.Count > 0) {
                        drv["材料编号"] = dv[0]["部标编码"];
                        drv["单价"] = dv[0]["单价"];
                        drv["利库单价"] = drv["单价"];
                        drv["利旧单价"] = drv["单价"];
                        drv["局供单价"] = drv["单价"];
                        drv["自筹单价"] = drv["单价"];
                        CalculateTotalPrice(drv);
                    }
                    else {
                        // With no match, the code is cleared and every price and 合价 column is set
                        // to 0.
                        drv["材料编号"] = "";
                        drv["单价"] = 0;
                        drv["利库单价"] = drv["单价"];
                        drv["利旧单价"] = drv["单价"];
                        drv["合价"] = 0;
                        drv["利库合价"] = 0;
                        drv["利旧合价"] = 0;
                        drv["局供单价"] = drv["单价"];
                        drv["局供合价"] = 0;
                        drv["自筹单价"] = drv["单价"];
                        drv["自筹合价"] = 0;
                    }
                    drv.EndEdit();
                }
                catch (Exception ex) {
                    MessageBox.Show(ex.Message);
                }
            } else if (e.Column == this.col材料去向) {
                // The 材料去向 column is bound to the 材料来源 field, so the chosen name is mapped back to
                // an ID through the first MaterialSource row with that 来源名称.
                DataRow dr = view.GetDataRow(e.RowHandle);
                if (dr == null) return;
                dr.BeginEdit();
                dr["材料来源ID"] = Utility.MaterialSource.Select("来源名称='" + e.Value + "'")[0]["ID"];
                dr.EndEdit();
            } else if (e.Column == this.col材料定额数量
              || e.Column == this.col材料单价) {
                // Calculate总数量 runs first so that 实际总数量 is current before 合价 is derived from it.
                // The price is rounded to 4 or 3 digits by the same flag as the display format,
                // and 合价 to 2.
                try {
                    DataRow drv = view.GetDataRow(e.RowHandle);
                    if (drv == null) return;
                    drv.BeginEdit();
                    Calculate总数量(drv);
                    drv["单价"] = GARLETORMath.Round((Decimal)drv["单价"], Utility.表四材料单价保留4位 ? 4 : 3);
                    drv["合价"] = GARLETORMath.Round((Decimal)drv["单价"], (Decimal)drv["实际总数量"], 2);
                    drv.EndEdit();
                }
                catch (Exception ex) {
                }
            }
        }

        //当当前行数据发生更改时需要执行的代码
        private void gridView_Material_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e) {
            GridView gridView1 = sender as GridView;
            DataRow drv = gridView1.GetDataRow(e.FocusedRowHandle);
            if (drv == null) return;
            // Moving to another row while 规格型号 stays focused raises no FocusedColumnChanged event.
            // The handler is therefore called directly, so the dropdown lists the specs of the new
            // row's material.
            if (((GridView)this.gridView_Material).FocusedColumn == this.col材料规格型号) {
                FocusedColumnChangedEventArgs fcce = new FocusedColumnChangedEventArgs(null, col材料规格型号);
                gridView_Material_FocusedColumnChanged(sender, fcce);
            }
            // Detached rows belong to no table yet, so the panel is only told about rows that have
            // been added.
            if (drv.RowState == DataRowState.Detached) return;
            m_panelTab3a.MaterialRowChanged(drv);


        }

        //当字段被改变的时候，更改规格型号下拉控件的下拉值
        private void gridView_Material_FocusedColumnChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventArgs e) {
            // Until the master material table is loaded there are no specs to offer, and the
            // dropdown is left as it is.
            if (Panel_Tab4AllMaterialBase.m_dtAllMaterialTable == null)
                return;
            if (e.FocusedColumn != this.col材料规格型号)
                return;
            GridView gridView1 = sender as GridView;
            DataRow drv = gridView1.GetDataRow(gridView1.FocusedRowHandle);
            if (drv == null) {
                this.m_strLastMeterialName = "";
                this.repositoryItem下拉选择.Items.Clear();
                return;
            }
            // Skipping the reload when the name is unchanged keeps the list as it is while the
            // user moves between rows of the same material.
            if (this.m_strLastMeterialName.Equals(drv["材料名称"]))
                return;
            // The repository item and its Items collection are both put in update mode, so the
            // grid redraws once after the whole list is rebuilt.
            repositoryItem下拉选择.BeginUpdate();
            this.m_strLastMeterialName = (string)drv["材料名称"];
            this.repositoryItem下拉选择.Items.BeginUpdate();
            this.repositoryItem下拉选择.Items.Clear();
            // The filter uses only 材料名称, sorted by 规格型号. If the same spec appears under two
            // categories, it is added twice.
            DataView dv = new DataView(Panel_Tab4AllMaterialBase.m_dtAllMaterialTable, "材料名称='" + this.m_strLastMeterialName + "'", "规格型号", DataViewRowState.CurrentRows);
            foreach (DataRowView drw in dv)
                this.repositoryItem下拉选择.Items.Add(drw["规格型号"]);
            this.repositoryItem下拉选择.Items.EndUpdate();
            repositoryItem下拉选择.EndUpdate();
        }


        /// <summary>
        /// CloseEditor posts the chosen spec to the row at once, so CellValueChanged re-prices the
        /// row on selection rather than when the cell loses focus.
        /// </summary>
        private void repositoryItem下拉选择_SelectedIndexChanged(object sender, EventArgs e) {
            this.gridView_Material.CloseEditor();
        }
        /// <summary>
        /// The text editor of this dropdown is hidden, so selection is the only input, and closing
        /// the editor commits it straight away.
        /// </summary>
        private void repositoryItem材料名称下拉_SelectedIndexChanged(object sender, EventArgs e) {
            this.gridView_Material.CloseEditor();
        }

        //得到分段ID。Initialize中用到。
        internal int GetSectionID(int nID) {
            // Reads the first column of the first row of 单项工程材料分段表 for the current project where
            // 主要材料 equals nID; Initial passes 1, 3, 4, 5 or 6 for the five section-ID columns.
            object oSection = NorvaNia.Tool.GetProjectCommand("Select ID From 单项工程材料分段表 Where 单项工程ID=" +
              GlobalVariant.m_nCurrentSPID +
              " And 主要材料=" + nID.ToString()).ExecuteScalar();
            // A missing row or a null ID gives -1, which then becomes the column default.
            if (oSection == null || oSection.Equals(DBNull.Value)) return -1;
            else return Convert.ToInt32(oSection);
        }
        //初始化
        internal void Initial(DataTable dt) {
            // This pairs with EndUpdate at the end of Initial, so the grid repaints once after the
            // data is bound.
            this.gridView_Material.BeginUpdate();
            this.repositoryItem材料名称下拉.Items.BeginUpdate();
            DataRowCollection rows = Utility.MaterialSource.Rows;
            int count = rows.Count;
            for (int i = 0; i < count; i++) {
                DataRow dr = rows[i];
                this.repositoryItem材料名称下拉.Items.Add(dr["来源名称"]);
            }
            this.repositoryItem材料名称下拉.Items.EndUpdate();

            // A new table is created on each call, replacing any earlier default-source data.
            m_dtDefaultMaterialSource = new DataTable();
            (NorvaNia.Tool.GetProjectDataAdapter("Select * From 定额材料缺省来源表 Where 单项工程ID=" + GlobalVariant.m_nCurrentSPID)).Fill(m_dtDefaultMaterialSource);

            DataColumnCollection columns = dt.Columns;
            // The defaults set here apply to every row created later with NewRow. For example, new
            // rows get 主要材料 = 1 and the first MaterialSource row as their source, and the section
            // IDs are queried once per Initial call.
            for (int num = 0; num < columns.Count; num++) {
                DataColumn dc = columns[num];
                switch (dc.ColumnName) {
                    case "主要材料":
                    case "标志":
                        dc.DefaultValue = 1;
                        continue;
                    case "段ID":
                        dc.DefaultValue = GetSectionID(1);//主要材料
                        continue;
                    case "利库段ID":
                        dc.DefaultValue = GetSectionID(4);//利库
                        continue;
                    case "局供段ID":
                        dc.DefaultValue = GetSectionID(5);//局供
                        continue;
                    case "自筹段ID":
                        dc.DefaultValue = GetSectionID(6);//自筹
                        continue;
                    case "利旧段ID":
                        dc.DefaultValue = GetSectionID(3);//利旧
                        continue;
                    case "材料来源ID":
                        dc.DefaultValue = Utility.MaterialSource.Rows[0]["ID"];
                        continue;
                    case "材料来源":
                        dc.DefaultValue = Utility.MaterialSource.Rows[0]["来源名称"];
                        continue;
                    case "单项工程ID":
                        dc.DefaultValue = GlobalVariant.m_nCurrentSPID;
                        continue;
                }
                // Any other column gets "" or 0, so the decimal unboxing in Calculate总数量 and
                // CalculateTotalPrice finds a value rather than DBNull on new rows; auto-increment
                // columns are left alone.
                if (dc.DataType == typeof(System.String))
                    dc.DefaultValue = "";
                else if (!dc.AutoIncrement) dc.DefaultValue = 0;
            }
            rows = dt.Rows;
            count = rows.Count;
            // Each existing row has its 材料来源 name filled from its ID. AcceptChanges then returns
            // the row to Unchanged, so this display-only fill is not seen as a user edit.
            for (int i = 0; i < count; i++) {
                DataRow dr = rows[i];
                dr.BeginEdit();
                SetMaterialSource(dr);
                dr.EndEdit();
                dr.AcceptChanges();
            }
            // These six columns share the style "自定义". The style is added before its BackColor is
            // set, but it is the same object, so the read-only background still applies.
            col材料计算数量.StyleName = col材料总数量.StyleName = col材料单位.StyleName = col材料编号.StyleName = col材料定额编号.StyleName = col材料名称.StyleName = "自定义";
            {
                ViewStyle viewStyle = new ViewStyle();
                this.gridControl_Material.Styles.Add(col材料编号.StyleName, viewStyle);
                viewStyle.BackColor = Utility.m_corlorReadOnlyBK;
                // The table is bound only after its column defaults are installed, so rows added
                // through the grid already get them.
                this.gridControl_Material.DataSource = dt;
                this.gridView_Material.FocusedColumn = this.col材料单价;
                this.gridView_Material.EndUpdate();
                // This is called after binding, so editability follows the global read-only flag
                // from the start.
                SetReadOnly();
            }
        }

        //依据来源ID设置来源名称
        private void SetMaterialSource(DataRow dr) {
            // Takes the first MaterialSource row whose ID matches; the ID is compared as a number
            // in the filter.
            dr["材料来源"] = Utility.MaterialSource.Select("ID=" + dr["材料来源ID"].ToString())[0]["来源名称"];
        }

        //获取缺省设置的材料来源ID
        internal int GetMaterialSourceID(int nMaterialTypeID) {
            // Reads the defaults loaded by Initial, so it depends on Initial having run.
            return Panel_Tab4AllMaterialBase.GetMaterialSourceID(nMaterialTypeID, this.m_dtDefaultMaterialSource);
        }
        //依据来源的ID获得名称
        internal string GetMaterialSourceName(int nSrcID) {
            return Utility.MaterialSource.Select("ID=" + nSrcID.ToString())[0]["来源名称"].ToString();
        }

        //将材料数据转换物理模型中
        internal static void ReplaceMaterialDataToTable(DataRow drOld, DataRow drNew) {
            // Overwrites a row's material identity from a standard material row: 部标编码 becomes
            // 材料编号, and 类别ID and 主类ID become 材料类别 and 材料主类. 利旧单价 is set to 0 while 利库, 局供 and 自筹
            // take 单价. The totals are then recomputed from the row's existing quantities.
            drOld.BeginEdit();
            drOld["材料编号"] = drNew["部标编码"];
            drOld["材料名称"] = drNew["材料名称"];
            drOld["规格型号"] = drNew["规格型号"];
            drOld["单位"] = drNew["单位"];
            drOld["单价"] = drNew["单价"];
            drOld["利库单价"] = drNew["单价"];
            drOld["利旧单价"] = 0m;
            drOld["材料类别"] = drNew["类别ID"];
            drOld["材料主类"] = drNew["主类ID"];
            drOld["局供单价"] = drNew["单价"];
            drOld["自筹单价"] = drNew["单价"];
            CalculateTotalPrice(drOld);
            drOld.EndEdit();
        }

        //计算总数量
        internal static void Calculate总数量(DataRow dr) {
            // 总数量 is rounded to 3 digits from 计算数量 and 定额数量. 实际总数量 is what remains after the four
            // source quantities, floored at zero. For example, 总数量 10 with 利库 3, 利旧 2, 局供 0 and 自筹
            // 6 gives -1, so it is stored as 0. The (Decimal) casts throw if any of these columns
            // holds DBNull or a non-decimal value.
            dr["总数量"] = GARLETORMath.Round((Decimal)dr["计算数量"], (Decimal)dr["定额数量"], 3);
            var actualTotalQuantity = (Decimal)dr["总数量"] - (Decimal)dr["利库数量"] - (Decimal)dr["利旧数量"] - (Decimal)dr["局供数量"] - (Decimal)dr["自筹数量"];
            actualTotalQuantity = actualTotalQuantity > 0 ? actualTotalQuantity : 0;
            dr["实际总数量"] = GARLETORMath.Round(actualTotalQuantity, 3);
        }

        //计算各种方式的合价
        internal static void CalculateTotalPrice(DataRow drOld) {
            // 合价 uses 实际总数量, while each other 合价 uses its own price and quantity, all rounded to 2
            // digits; for example, 单价 12.5 and 实际总数量 3 give 37.50. Call Calculate总数量 first so that
            // 实际总数量 is current.
            drOld["合价"] = GARLETORMath.Round((Decimal)drOld["单价"] * (Decimal)drOld["实际总数量"], 2);
            drOld["利库合价"] = GARLETORMath.Round((Decimal)drOld["利库单价"] * (Decimal)drOld["利库数量"], 2);
            drOld["利旧合价"] = GARLETORMath.Round((Decimal)drOld["利旧单价"] * (Decimal)drOld["利旧数量"], 2);
            drOld["局供合价"] = GARLETORMath.Round((Decimal)drOld["局供单价"] * (Decimal)drOld["局供数量"], 2);
            drOld["自筹合价"] = GARLETORMath.Round((Decimal)drOld["自筹单价"] * (Decimal)drOld["自筹数量"], 2);
        }

        //将定额物理模型中加入一行材料数据
        internal void AddMaterialDataToTable(DataRow dr, DataRow drRation, DataTable dt) {
            try {
                // Fields not set below, such as 定额数量 and 总数量, take the column defaults installed
                // by Initial.
                DataRow drOld = dt.NewRow();
                drOld["材料编号"] = dr["部标编码"];
                drOld["材料名称"] = dr["材料名称"];
                drOld["规格型号"] = dr["规格型号"];
                drOld["单位"] = dr["单位"];
                drOld["单价"] = GARLETORMath.Round(Convert.ToDecimal(dr["单价"]), Utility.表四材料单价保留4位 ? 4 : 3);
                drOld["材料类别"] = dr["类别ID"];
                drOld["材料主类"] = dr["主类ID"];
                drOld["定额编号"] = drRation["定额编号"];
                drOld["计算公式"] = "";
                // 计算数量 comes from the ration's 计算数量 and 材料系数, rounded to 3 digits.
                drOld["计算数量"] = GARLETORMath.Round((Decimal)drRation["计算数量"], (Decimal)drRation["材料系数"], 3);
                drOld["备注"] = dr["备注"];
                drOld["定额ID"] = drRation["ID"];
                // The source defaults from the material's 主类ID through the default-source table,
                // and SetMaterialSource then fills in the matching name.
                drOld["材料来源ID"] = GetMaterialSourceID(Convert.ToInt32(dr["主类ID"]));
                SetMaterialSource(drOld);
                drOld["利旧单价"] = dr["单价"];
                drOld["利库单价"] = dr["单价"];
                drOld["局供单价"] = dr["单价"];
                drOld["自筹单价"] = dr["单价"];
                dt.Rows.Add(drOld);
            }
            catch (Exception ex) {
                // On any failure the message is shown and no row is added.
                MessageBox.Show(ex.Message);
            }
        }

        //替换自定义设计的材料
        internal static void ReplaceDesignMaterial(DevExpress.XtraGrid.Views.Grid.GridView gridView, DataTable dtMaterial) {
            DataRow drCurrent = gridView.GetDataRow(gridView.FocusedRowHandle);
            if (drCurrent == null) return;
            // Only the red custom-design row can be replaced; any other focused row returns with
            // no dialog.
            if (!drCurrent["材料编号"].Equals(Panel_Tab3AInfo.m_strCustomDesignNO))
                return;
            SelectDesignMaterialForm dlg = new SelectDesignMaterialForm((string)drCurrent["定额编号"],
                        GlobalVariant.g_variantList.GetIntValue("定额库ID", GlobalVariant.m_nCurrentSPID));
            if (!dlg.HasCustomMaterial) {
                MessageBox.Show(((System.Windows.Forms.Control)gridView.GridControl).FindForm(),
                   "    该设计定的材料，没有可供选择的材料。\n请使用系统维护进行关联。", "提示",
                  MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // If the dialog is cancelled or nothing is selected, the placeholder row stays as it
            // is.
            if (dlg.ShowDialog(((System.Windows.Forms.Control)gridView.GridControl).FindForm()) != DialogResult.OK) return;
            DataRow[] drSelected = dlg.Selected;
            if (drSelected == null || drSelected.Length == 0) return;
            try {
                gridView.BeginUpdate();
                for (int i = 0; i < drSelected.Length; i++) {
                    DataTable dt = new DataTable("mat");
                    // The price column's name comes from the project variable 国内主材单价 and is placed
                    // into the SQL. The 部标编码 is passed as a positional OleDb '?' parameter, so it
                    // is matched by position, not by the name given below.
                    string sql = string.Format(
                        @"Select A.国标编码,A.部标编码,A.类别ID,B.材料主类ID AS 主类ID,A.名称 as 材料名称,A.规格型号,A.单位,A.{0} AS 
			单价,A.备注 From 标准材料表 AS A,材料类别表 AS B Where A.材料库ID = {1} And A.类别ID = B.ID And A.部标编码 = ? ORDER BY A.类别ID", GlobalVariant.g_variantList.GetStringValue("国内主材单价", GlobalVariant.m_nCurrentSPID)
                            , GlobalVariant.g_variantList.GetIntValue("材料库ID", GlobalVariant.m_nCurrentSPID));
                    OleDbDataAdapter adapter = new OleDbDataAdapter(sql, NorvaNia.Tool.ConnectionRation);
                    adapter.SelectCommand.Parameters.AddWithValue("部标编码", Convert.ToString(drSelected[i]["部标编码"]));
                    adapter.Fill(dt);
                    // A selected code with no standard material in this library adds no rows.
                    if (dt.Rows.Count == 0)
                        continue;

                    // Each match becomes a new row with the placeholder's ration context (定额编号,
                    // 计算数量, section IDs, source) and the dialog's 数量 as 定额数量. Its totals are
                    // computed before the row is added.
                    foreach (DataRow drOld in dt.Rows) {
                        DataRow drNew = dtMaterial.NewRow();
                        drNew["材料编号"] = drOld["部标编码"];
                        drNew["材料名称"] = drOld["材料名称"];
                        drNew["规格型号"] = drOld["规格型号"];
                        drNew["单位"] = drOld["单位"];
                        drNew["定额数量"] = drSelected[i]["数量"];
                        drNew["计算数量"] = drCurrent["计算数量"];
                        drNew["定额编号"] = drCurrent["定额编号"];
                        drNew["标志"] = drCurrent["标志"];
                        drNew["段ID"] = drCurrent["段ID"];
                        drNew["主要材料"] = drCurrent["主要材料"];
                        drNew["材料主类"] = drOld["主类ID"];
                        drNew["材料类别"] = drOld["类别ID"];
                        drNew["单价"] = drOld["单价"];
                        drNew["备注"] = drOld["备注"];
                        drNew["定额ID"] = drCurrent["定额ID"];
                        drNew["材料来源ID"] = drCurrent["材料来源ID"];
                        drNew["利库段ID"] = drCurrent["利库段ID"];
                        drNew["利旧段ID"] = drCurrent["利旧段ID"];
                        drNew["局供段ID"] = drCurrent["局供段ID"];
                        drNew["自筹段ID"] = drCurrent["自筹段ID"];
                        drNew["利旧单价"] = drOld["单价"];
                        drNew["利库单价"] = drOld["单价"];
                        drNew["局供单价"] = drOld["单价"];
                        drNew["自筹单价"] = drOld["单价"];
                        Calculate总数量(drNew);
                        CalculateTotalPrice(drNew);
                        dtMaterial.Rows.Add(drNew);
                    }
                }
                // The placeholder is deleted only after all selections have been added without an
                // exception.
                drCurrent.Delete();
            }
            catch { }
            finally {
                // EndUpdate is in finally, so the grid resumes repainting even if a query or row
                // insert fails.
                gridView.EndUpdate();
            }
        }

        /// <summary>
        /// Editing is turned off as a whole while the global read-only flag is set.
        /// </summary>
        internal void SetReadOnly() {
            this.gridView_Material.OptionsBehavior.Editable = !GlobalVariant.m_bReadOnly;
        }

        private void repositoryItem常规数字下拉控件_Enter(object sender, EventArgs e) {
            // Passes the numeric editor that is being entered to Utility.SetControlImeMode.
            Utility.SetControlImeMode(sender);
        }
    }
}
