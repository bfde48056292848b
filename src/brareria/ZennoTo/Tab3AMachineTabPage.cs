/*
 * Shows a ration's machine rows in a DevExpress grid inside a tab page and keeps each row's
 * quantity and amount figures consistent. The constructor restores the grid layout, and Dispose
 * saves it under the same key. Initial gives every table column a default, styles the fixed
 * columns, binds the table and applies the global read-only flag. Edits to the ration quantity or
 * unit price go through CalculateTotal, which AddMachineDataToTable also calls before adding a
 * row, while ReplaceMachineDataToTable reprices an existing row. Focus moves on saved rows are
 * forwarded to the owning panel.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace brareria.ZennoTo
{
    internal class Tab3AMachineTabPage : LANBERIO.TabPage
    {
        private IContainer components = null;
        private DevExpress.XtraGrid.GridControl gridControl_Machine = null;
        internal DevExpress.XtraGrid.Views.Grid.GridView gridView_Machine;
        private DevExpress.XtraGrid.Columns.GridColumn col机械编码;
        private DevExpress.XtraGrid.Columns.GridColumn col机械定额编号;
        private DevExpress.XtraGrid.Columns.GridColumn col机械名称;
        private DevExpress.XtraGrid.Columns.GridColumn col机械规格型号;
        private DevExpress.XtraGrid.Columns.GridColumn col机械单位;
        private DevExpress.XtraGrid.Columns.GridColumn col机械定额数量;
        private DevExpress.XtraGrid.Columns.GridColumn col机械计算数量;
        private DevExpress.XtraEditors.Repository.RepositoryItemCalcEdit repositoryItemCalcEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn col机械总数量;
        private DevExpress.XtraGrid.Columns.GridColumn col机械单价;
        private DevExpress.XtraGrid.Columns.GridColumn col机械合价;
        private DevExpress.XtraGrid.Columns.GridColumn col机械备注;

        /// <summary>
        /// Owning panel that receives focused saved rows; FocusedRowChanged calls it without a null
        /// check, so it is expected to be assigned before rows can take focus.
        /// </summary>
        internal Panel_Tab3AInfo m_panelTab3a = null;

        public Tab3AMachineTabPage()
        {
            InitializeComponent();

            // Reads the layout stored under this key; Dispose writes it back under the same key,
            // so renaming one without the other loses the saved layout.
            Tab3ARationTabPage.RestoreGridViewLayoutFromXml(gridView_Machine, "标准机械");

        }
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Detaching the handler means no further focus change reaches m_panelTab3a while
                // the page is being torn down.
                gridView_Machine.FocusedRowChanged -= new FocusedRowChangedEventHandler(this.gridView_Machine_FocusedRowChanged);
                // The layout is saved under the same key it was restored from in the constructor,
                // and this happens before the view is disposed.
                Tab3ARationTabPage.SaveGridViewLayoutToXml(gridView_Machine, "标准机械");
                gridView_Machine.Dispose();
                if (gridControl_Machine != null)
                    gridControl_Machine.Dispose();
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);


        }

        /// <summary>
        /// Four columns get group sums, and 机械名称 counts rows in the footer. One calculator editor
        /// is shared by 定额数量, 计算数量 and 单价. Of the eleven columns only 机械编码, 定额数量 and 单价 lack the
        /// ReadOnly option, and only the last two trigger recalculation in CellValueChanged.
        /// </summary>
        private void InitializeComponent()
        {
            this.gridControl_Machine = new DevExpress.XtraGrid.GridControl();
            this.gridView_Machine = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.col机械编码 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col机械定额编号 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col机械名称 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col机械规格型号 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col机械单位 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col机械定额数量 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCalcEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCalcEdit();
            this.col机械计算数量 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col机械总数量 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col机械单价 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col机械合价 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col机械备注 = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl_Machine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView_Machine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCalcEdit1)).BeginInit();
            this.SuspendLayout();
            this.gridControl_Machine.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // gridControl_Machine
            // 
            this.gridControl_Machine.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gridControl_Machine.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gridControl_Machine.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gridControl_Machine.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gridControl_Machine.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gridControl_Machine.Location = new System.Drawing.Point(17, 17);
            this.gridControl_Machine.MainView = this.gridView_Machine;
            this.gridControl_Machine.Name = "gridControl_Machine";
            this.gridControl_Machine.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCalcEdit1});
            this.gridControl_Machine.Size = new System.Drawing.Size(632, 280);
            this.gridControl_Machine.Styles.AddReplace("ColumnFilterButtonActive", new DevExpress.Utils.ViewStyleEx("ColumnFilterButtonActive", "Grid", System.Drawing.SystemColors.Control, System.Drawing.Color.Blue, System.Drawing.SystemColors.ControlLightLight, System.Drawing.Drawing2D.LinearGradientMode.Horizontal));
            this.gridControl_Machine.TabIndex = 0;
            // 
            // gridView_Machine
            // 
            this.gridView_Machine.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.col机械编码,
            this.col机械定额编号,
            this.col机械名称,
            this.col机械规格型号,
            this.col机械单位,
            this.col机械定额数量,
            this.col机械计算数量,
            this.col机械总数量,
            this.col机械单价,
            this.col机械合价,
            this.col机械备注});
            this.gridView_Machine.FixedLineWidth = 1;
            this.gridView_Machine.GroupSummary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Sum, "合价", this.col机械合价, ""),
            new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Sum, "总数量", this.col机械总数量, ""),
            new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Sum, "定额数量", this.col机械定额数量, ""),
            new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Sum, "计算数量", this.col机械计算数量, "")});
            this.gridView_Machine.Name = "gridView_Machine";
            this.gridView_Machine.OptionsBehavior.ShowAllTableValuesInFilterPopup = true;
            this.gridView_Machine.OptionsBehavior.ShowEditorOnMouseUp = true;
            this.gridView_Machine.OptionsNavigation.EnterMoveNextColumn = true;
            this.gridView_Machine.OptionsSelection.InvertSelection = true;
            this.gridView_Machine.OptionsSelection.MultiSelect = true;
            this.gridView_Machine.OptionsView.ColumnAutoWidth = false;
            this.gridView_Machine.OptionsView.ShowFooter = true;
            this.gridView_Machine.FocusedRowChanged += new FocusedRowChangedEventHandler(this.gridView_Machine_FocusedRowChanged);
            this.gridView_Machine.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridView_Machine_CellValueChanged);
            this.gridView_Machine.CustomDrawCell += new RowCellCustomDrawEventHandler(gridView_Machine_CustomDrawCell);
            // 
            // col机械编码
            // 
            this.col机械编码.Caption = "机械编码";
            this.col机械编码.FieldName = "部标编码";
            this.col机械编码.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
            this.col机械编码.Name = "col机械编码";
            this.col机械编码.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)((((((DevExpress.XtraGrid.Columns.ColumnOptions.CanFocused | DevExpress.XtraGrid.Columns.ColumnOptions.ShowInCustomizationForm)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanMoved)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanGrouped)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanSorted)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanFiltered)));
            this.col机械编码.VisibleIndex = 0;
            this.col机械编码.Width = 80;
            // 
            // col机械定额编号
            // 
            this.col机械定额编号.Caption = "定额编号";
            this.col机械定额编号.FieldName = "定额编号";
            this.col机械定额编号.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
            this.col机械定额编号.Name = "col机械定额编号";
            this.col机械定额编号.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(((((((DevExpress.XtraGrid.Columns.ColumnOptions.CanFocused | DevExpress.XtraGrid.Columns.ColumnOptions.ReadOnly)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.ShowInCustomizationForm)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanMoved)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanGrouped)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanSorted)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanFiltered)));
            this.col机械定额编号.VisibleIndex = 1;
            this.col机械定额编号.Width = 80;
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
            this.col机械名称.Width = 120;
            // 
            // col机械规格型号
            // 
            this.col机械规格型号.Caption = "规格型号";
            this.col机械规格型号.FieldName = "规格型号";
            this.col机械规格型号.Name = "col机械规格型号";
            this.col机械规格型号.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(((((((DevExpress.XtraGrid.Columns.ColumnOptions.CanFocused | DevExpress.XtraGrid.Columns.ColumnOptions.ReadOnly)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.ShowInCustomizationForm)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanMoved)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanGrouped)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanSorted)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanFiltered)));
            this.col机械规格型号.VisibleIndex = 3;
            this.col机械规格型号.Width = 85;
            // 
            // col机械单位
            // 
            this.col机械单位.Caption = "单位";
            this.col机械单位.FieldName = "单位";
            this.col机械单位.Name = "col机械单位";
            this.col机械单位.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(((((((DevExpress.XtraGrid.Columns.ColumnOptions.CanFocused | DevExpress.XtraGrid.Columns.ColumnOptions.ReadOnly)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.ShowInCustomizationForm)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanMoved)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanGrouped)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanSorted)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanFiltered)));
            this.col机械单位.VisibleIndex = 4;
            // 
            // col机械定额数量
            // 
            this.col机械定额数量.Caption = "定额数量";
            this.col机械定额数量.ColumnEdit = this.repositoryItemCalcEdit1;
            this.col机械定额数量.DisplayFormat.FormatString = "g0";
            this.col机械定额数量.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.col机械定额数量.FieldName = "定额数量";
            this.col机械定额数量.Name = "col机械定额数量";
            this.col机械定额数量.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(((((DevExpress.XtraGrid.Columns.ColumnOptions.CanFocused | DevExpress.XtraGrid.Columns.ColumnOptions.FocusSelect)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.ShowInCustomizationForm)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanMoved)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanFiltered)));
            this.col机械定额数量.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            this.col机械定额数量.VisibleIndex = 5;
            // 
            // repositoryItemCalcEdit1
            // 
            this.repositoryItemCalcEdit1.AutoHeight = false;
            this.repositoryItemCalcEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemCalcEdit1.Name = "repositoryItemCalcEdit1";
            this.repositoryItemCalcEdit1.Enter += new System.EventHandler(this.repositoryItemCalcEdit1_Enter);
            // 
            // col机械计算数量
            // 
            this.col机械计算数量.Caption = "数量";
            this.col机械计算数量.ColumnEdit = this.repositoryItemCalcEdit1;
            this.col机械计算数量.DisplayFormat.FormatString = "g0";
            this.col机械计算数量.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.col机械计算数量.FieldName = "计算数量";
            this.col机械计算数量.Name = "col机械计算数量";
            this.col机械计算数量.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)((((((((DevExpress.XtraGrid.Columns.ColumnOptions.CanFocused | DevExpress.XtraGrid.Columns.ColumnOptions.FocusSelect)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.ReadOnly)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.ShowInCustomizationForm)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanMoved)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanGrouped)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanSorted)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanFiltered)));
            this.col机械计算数量.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            this.col机械计算数量.VisibleIndex = 6;
            // 
            // col机械总数量
            // 
            this.col机械总数量.Caption = "总数量";
            this.col机械总数量.DisplayFormat.FormatString = "g0";
            this.col机械总数量.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.col机械总数量.FieldName = "总数量";
            this.col机械总数量.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Right;
            this.col机械总数量.Name = "col机械总数量";
            this.col机械总数量.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(((((((DevExpress.XtraGrid.Columns.ColumnOptions.CanFocused | DevExpress.XtraGrid.Columns.ColumnOptions.ReadOnly)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.ShowInCustomizationForm)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanMoved)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanGrouped)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanSorted)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanFiltered)));
            this.col机械总数量.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            this.col机械总数量.VisibleIndex = 9;
            // 
            // col机械单价
            // 
            this.col机械单价.Caption = "单价";
            this.col机械单价.ColumnEdit = this.repositoryItemCalcEdit1;
            this.col机械单价.DisplayFormat.FormatString = "F02";
            this.col机械单价.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.col机械单价.FieldName = "单价";
            this.col机械单价.Name = "col机械单价";
            this.col机械单价.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(((((DevExpress.XtraGrid.Columns.ColumnOptions.CanFocused | DevExpress.XtraGrid.Columns.ColumnOptions.FocusSelect)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.ShowInCustomizationForm)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanMoved)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanFiltered)));
            this.col机械单价.VisibleIndex = 7;
            // 
            // col机械合价
            // 
            this.col机械合价.Caption = "合价";
            this.col机械合价.DisplayFormat.FormatString = "F02";
            this.col机械合价.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.col机械合价.FieldName = "合价";
            this.col机械合价.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Right;
            this.col机械合价.Name = "col机械合价";
            this.col机械合价.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(((((((DevExpress.XtraGrid.Columns.ColumnOptions.CanFocused | DevExpress.XtraGrid.Columns.ColumnOptions.ReadOnly)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.ShowInCustomizationForm)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanMoved)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanGrouped)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanSorted)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanFiltered)));
            this.col机械合价.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            this.col机械合价.VisibleIndex = 10;
            // 
            // col机械备注
            // 
            this.col机械备注.Caption = "备注";
            this.col机械备注.FieldName = "备注";
            this.col机械备注.Name = "col机械备注";
            this.col机械备注.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(((((((DevExpress.XtraGrid.Columns.ColumnOptions.CanFocused | DevExpress.XtraGrid.Columns.ColumnOptions.ReadOnly)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.ShowInCustomizationForm)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanMoved)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanGrouped)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanSorted)
                        | DevExpress.XtraGrid.Columns.ColumnOptions.CanFiltered)));
            this.col机械备注.VisibleIndex = 8;
            this.col机械备注.Width = 100;
            // 
            // Tab3AMachineTabPage
            // 
            this.Controls.Add(this.gridControl_Machine);
            this.Size = new System.Drawing.Size(632, 280);
            this.StartFocus = this.gridControl_Machine;
            ((System.ComponentModel.ISupportInitialize)(this.gridControl_Machine)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView_Machine)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCalcEdit1)).EndInit();
            this.ResumeLayout(false);

        }
        /// <summary>
        /// Strings get an empty string and other non-auto-increment columns get 0, so rows made by
        /// NewRow start filled. A new row's 定额数量 is then 0, and CalculateTotal yields 总数量 0 and 合价
        /// 0 for it.
        /// </summary>
        internal void Initial(DataTable dt)
        {

            gridView_Machine.BeginUpdate();
            foreach (DataColumn dc in dt.Columns)
            {
                switch (dc.ColumnName)
                {
                    // New rows default to 1 here and to the current single-project ID below, so
                    // rows added without these fields stay tied to that project.
                    case "标志":
                        dc.DefaultValue = 1;
                        break;
                    case "单项工程ID":
                        dc.DefaultValue = GlobalVariant.m_nCurrentSPID;
                        break;
                    default:
                        if (dc.DataType == typeof(string))
                            dc.DefaultValue = "";
                        else if (!dc.AutoIncrement)
                            dc.DefaultValue = 0;
                        break;
                }
            }

            // 定额数量 and 单价 are left out of this list, so the two recalculating columns keep the
            // normal background while the rest get the read-only colour.
            col机械编码.StyleName =
            col机械定额编号.StyleName =
            col机械名称.StyleName =
            col机械规格型号.StyleName =
            col机械单位.StyleName =
            col机械总数量.StyleName =
            col机械计算数量.StyleName =
            col机械合价.StyleName =
            col机械备注.StyleName = "自定义";
        

            // All read-only-looking columns share one style name, so a single style added here
            // colours them all.
            ViewStyle vs = new ViewStyle();
            gridControl_Machine.Styles.Add(col机械定额编号.StyleName, vs);  //加入样式
            // The style is already registered, and its back colour is set after adding it.
            vs.BackColor = Utility.m_corlorReadOnlyBK;

            // The DataSource is set inside BeginUpdate and EndUpdate, so the grid redraws only
            // once.
            gridControl_Machine.DataSource = dt;
            gridView_Machine.EndUpdate();
            // Runs after binding, so the global read-only flag decides whether any cell can be
            // edited.
            SetReadOnly();
           
        }

        /// <summary>
        /// Highlighting is limited to four numeric columns; 计算数量 is not among them, so a zero there
        /// is drawn normally.
        /// </summary>
        void gridView_Machine_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            if (e.CellValue == null || e.CellValue == DBNull.Value)
                return;
            if (e.Column == col机械单价 || e.Column == col机械定额数量
                || e.Column == col机械总数量 || e.Column == col机械合价)
            {
                // Any zero or negative price, quantity or amount is filled green so it stands out.
                // Null and DBNull cells are skipped above, so Convert.ToDecimal is not given them.
                if (Convert.ToDecimal(e.CellValue) <= 0)
                {
                    // The text is drawn over the green fill with the cell's own style, and Handled
                    // stops the grid from drawing the cell again on top.
                    e.Graphics.FillRectangle(Brushes.Green, e.Bounds);
                    e.Style.DrawString(e.Graphics, e.DisplayText, e.Bounds);
                    e.Handled = true;
                }
            }

        }
        /// <summary>
        /// Shared by the edit handler and AddMachineDataToTable. It writes 总数量, 单价 and 合价 in place
        /// and expects the numeric fields it reads to convert to decimal.
        /// </summary>
        internal static void CalculateTotal(DataRow dr)
        {
            // Total quantity is the row's quantity times its ration quantity, kept to 3 decimals;
            // e.g. 2.5 × 1.2345 = 3.08625 gives 3.086. Unit price is rounded to 2 decimals before
            // the amount is taken, so the amount uses the stored values: 3.086 × 10.004 is
            // computed as 3.086 × 10.00 = 30.86.
            decimal dDecLastNum = Convert.ToDecimal(dr["计算数量"]) * Convert.ToDecimal(dr["定额数量"]);
            dr["总数量"] = GARLETORMath.Round(dDecLastNum, 3);
            dr["单价"] = GARLETORMath.Round(Convert.ToDecimal(dr["单价"]), 2);
            // Reads 单价 and 总数量 back from the row, so this line must stay after the two writes
            // above it.
            dr["合价"] = GARLETORMath.Round(Convert.ToDecimal(dr["单价"]) * Convert.ToDecimal(dr["总数量"]), 2);
        }

        private void gridView_Machine_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
           
            // Only the two editable numeric columns trigger a recalculation; the other columns are
            // read-only or not part of the formula.
            if (e.Column == col机械单价 || e.Column == col机械定额数量)
            {
                // GetDataRow gives null when the handle has no backing DataRow, and then nothing
                // is recomputed.
                DataRow dr = gridView_Machine.GetDataRow(e.RowHandle);
                if (dr == null)
                    return;
                // BeginEdit and EndEdit group the three writes in CalculateTotal into one edit of
                // the row.
                dr.BeginEdit();
                CalculateTotal(dr);
                dr.EndEdit();                
            }
        }
       
        /// <summary>
        /// Forwards the focused data row to m_panelTab3a.MachineRowChanged after guards drop group
        /// rows, rows without data and added rows.
        /// </summary>
        private void gridView_Machine_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            
		    // Negative handles are group rows or the new-item row, which have no DataRow.
		    if(e.FocusedRowHandle<0 )
		        return;
         
            DataRow dr = gridView_Machine.GetDataRow(e.FocusedRowHandle);
            if (dr == null)
                return;

            // Newly added rows are not passed to the panel.
            if(dr.RowState==DataRowState.Added)
                return ;

            m_panelTab3a.MachineRowChanged(dr); 
                    
        }

        /// <summary>
        /// Swaps a different machine onto an existing row. Codes, name, model, unit and price come
        /// from drNew, while 定额编号, 计算数量, 定额数量, 总数量 and 备注 stay. For example, with 总数量 3.086 and a
        /// new price of 12.3449, 单价 becomes 12.34 and 合价 is 12.34 × 3.086 = 38.08124, stored as
        /// 38.08.
        /// </summary>
        internal static void ReplaceMachineDataToTable(DataRow drOld, DataRow drNew)
        {          
            drOld.BeginEdit();
            drOld["部标编码"] = drNew["部标编码"];
            drOld["国标编码"] = drNew["国标编码"];
            drOld["机械名称"] = drNew["机械名称"];
            drOld["规格型号"] = drNew["规格型号"];
            drOld["单位"] = drNew["单位"];
            drOld["单价"] = GARLETORMath.Round((decimal)(drNew["单价"]), 2);
            // The amount keeps this row's existing total quantity; only the price comes from the
            // new row. The casts throw if either field holds DBNull.
            drOld["合价"] = GARLETORMath.Round((decimal)(drOld["单价"]) * (decimal)(drOld["总数量"]), 2);
            drOld.EndEdit();
        }
        /// <summary>
        /// Adds one machine row under a ration: dr supplies the machine's own fields, and drRation
        /// supplies its number, name, ID and quantity basis.
        /// </summary>
        internal void AddMachineDataToTable(DataRow dr, DataRow drRation, DataTable dt)
        {
            try
            {
                // If dt went through Initial, NewRow fills unassigned fields such as 定额数量, 标志 and
                // 单项工程ID from the defaults set there.
                DataRow newdr1 = dt.NewRow();
                newdr1["定额编号"] = drRation["定额编号"];
                newdr1["定额名称"] = drRation["定额名称"];
                newdr1["部标编码"] = dr["部标编码"];
                newdr1["国标编码"] = dr["国标编码"];
                newdr1["机械名称"] = dr["机械名称"];
                newdr1["规格型号"] = dr["规格型号"];
                newdr1["单位"] = dr["单位"];
                newdr1["单价"] = dr["单价"];
                // The quantity here is derived from the ration's quantity and machine factor,
                // rounded to 3 places, and must be set before CalculateTotal reads it.
                newdr1["计算数量"] = GARLETORMath.Round((decimal)(drRation["计算数量"]), (decimal)(drRation["机械系数"]), 3);
               
                newdr1["备注"] = dr["备注"];
                // Stores the ration row's ID, linking this machine row to its ration.
                newdr1["定额ID"] = drRation["ID"];
                CalculateTotal(newdr1);
                // The row is added only after its totals are filled, so CellValueChanged is not
                // needed to compute them. On any failure the message is shown and no row is added.
                dt.Rows.Add(newdr1);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

        }
        /// <summary>
        /// 设置数据表格的只读状态，控制单元格是否可编辑
        /// </summary>
        internal void SetReadOnly()
        {
            // Editable covers the whole view; columns marked ReadOnly stay locked even when it is
            // true.
            this.gridView_Machine.OptionsBehavior.Editable = !GlobalVariant.m_bReadOnly;//如果只读，就不让编辑
        }

        /// <summary>
        /// Hands the calculator editor to Utility.SetControlImeMode each time it gains focus, for
        /// all three columns that use it.
        /// </summary>
        private void repositoryItemCalcEdit1_Enter(object sender, EventArgs e)
        {
            Utility.SetControlImeMode(sender);
        }
    }
}
