/*
 * A user control that shows a DataTable in a DevExpress grid with six read-only columns and turns
 * that grid into export output. Callers assign DataSource, can relabel five column captions
 * through ResetHeader, and can hide the header row with ForExportInitial. Export writes the
 * current view to an XLS file. CopyForExport instead fills another DataTable with a caption row,
 * every source row and a blank trailing row.
 */
using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Blending;
using DevExpress.XtraGrid.Customization;
using DevExpress.XtraGrid.Design;
using DevExpress.XtraGrid.Export;
using DevExpress.XtraGrid.Repository;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Layout;

using DevExpress.XtraExport;




namespace brareria
{
    /// <summary>
    /// CalCostMarkerControl
    /// </summary>
    public class CalCostMarkerControl : System.Windows.Forms.UserControl
    {
        private DevExpress.XtraGrid.GridControl gridControl1;
        internal DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        /// <summary>
        /// The only column fixed on the left, and the only one whose caption ResetHeader leaves
        /// unchanged.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn col序号;
        private DevExpress.XtraGrid.Columns.GridColumn col型号;
        private DevExpress.XtraGrid.Columns.GridColumn col总和一;
        private DevExpress.XtraGrid.Columns.GridColumn col总和二;
        private DevExpress.XtraGrid.Columns.GridColumn col造价一;
        private DevExpress.XtraGrid.Columns.GridColumn col造价二;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public CalCostMarkerControl()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Child components are released only on an explicit Dispose, not from the finalizer
            // path.
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }


        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.col序号 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col型号 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col总和一 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col总和二 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col造价一 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col造价二 = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // gridControl1
            // 
            this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.Size = new System.Drawing.Size(552, 240);
            this.gridControl1.Styles.AddReplace("ColumnFilterButtonActive", new DevExpress.Utils.ViewStyleEx("ColumnFilterButtonActive", "Grid", System.Drawing.SystemColors.Control, System.Drawing.Color.Blue, System.Drawing.SystemColors.ControlLightLight, System.Drawing.Drawing2D.LinearGradientMode.Horizontal));
            this.gridControl1.TabIndex = 0;
            this.gridControl1.Text = "gridControl1";

            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
                                                                                              this.col序号,
                                                                                              this.col型号,
                                                                                              this.col总和一,
                                                                                              this.col总和二,
                                                                                              this.col造价一,
                                                                                              this.col造价二});
            this.gridView1.FixedLineWidth = 1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsCustomization.AllowGroup = false;
            this.gridView1.OptionsMenu.EnableColumnMenu = false;
            this.gridView1.OptionsMenu.EnableFooterMenu = false;
            this.gridView1.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.OptionsView.ShowIndicator = false;
            // 
            // col序号
            // 
            this.col序号.Caption = "序号";
            this.col序号.FieldName = "序号";
            this.col序号.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
            this.col序号.Name = "col序号";
            this.col序号.Options = DevExpress.XtraGrid.Columns.ColumnOptions.CanFocused | DevExpress.XtraGrid.Columns.ColumnOptions.ReadOnly;
            this.col序号.VisibleIndex = 0;
            this.col序号.Width = 45;
            // 
            // col型号
            // 
            this.col型号.Caption = "型号";
            this.col型号.FieldName = "型号";
            this.col型号.Name = "col型号";
            this.col型号.Options = DevExpress.XtraGrid.Columns.ColumnOptions.CanFocused | (DevExpress.XtraGrid.Columns.ColumnOptions.CanSorted | DevExpress.XtraGrid.Columns.ColumnOptions.ReadOnly);
            this.col型号.VisibleIndex = 1;
            this.col型号.Width = 84;
            // 
            // col总和一
            // 
            this.col总和一.Caption = "总和一";
            this.col总和一.FieldName = "总和一";
            this.col总和一.Name = "col总和一";
            this.col总和一.Options = DevExpress.XtraGrid.Columns.ColumnOptions.CanFocused | DevExpress.XtraGrid.Columns.ColumnOptions.OptionsFilter | DevExpress.XtraGrid.Columns.ColumnOptions.ReadOnly;
            this.col总和一.VisibleIndex = 2;
            this.col总和一.Width = 108;
            // 
            // col总和二
            // 
            this.col总和二.Caption = "总和二";
            this.col总和二.FieldName = "总和二";
            this.col总和二.Name = "col总和二";
            this.col总和二.Options = DevExpress.XtraGrid.Columns.ColumnOptions.CanFocused | DevExpress.XtraGrid.Columns.ColumnOptions.OptionsFilter | DevExpress.XtraGrid.Columns.ColumnOptions.ReadOnly;
            this.col总和二.VisibleIndex = 3;
            this.col总和二.Width = 109;
            // 
            // col造价一
            // 
            this.col造价一.Caption = "造价一";
            this.col造价一.FieldName = "造价一";
            this.col造价一.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Right;
            this.col造价一.Name = "col造价一";
            this.col造价一.Options = DevExpress.XtraGrid.Columns.ColumnOptions.CanFocused | DevExpress.XtraGrid.Columns.ColumnOptions.OptionsFilter | DevExpress.XtraGrid.Columns.ColumnOptions.ReadOnly;
            this.col造价一.VisibleIndex = 4;
            this.col造价一.Width = 102;
            // 
            // col造价二
            // 
            this.col造价二.Caption = "造价二";
            this.col造价二.FieldName = "造价二";
            this.col造价二.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Right;
            this.col造价二.Name = "col造价二";
            this.col造价二.Options = DevExpress.XtraGrid.Columns.ColumnOptions.CanFocused | DevExpress.XtraGrid.Columns.ColumnOptions.OptionsFilter | DevExpress.XtraGrid.Columns.ColumnOptions.ReadOnly;
            this.col造价二.VisibleIndex = 5;
            this.col造价二.Width = 102;
            // 
            // CalCostMarkerControl
            // 
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.gridControl1});
            this.Name = "CalCostMarkerControl";
            this.Size = new System.Drawing.Size(552, 240);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion

        /// <summary>
        /// Expects at least five strings, taken in column order from col型号 to col造价二. With fewer,
        /// the array index throws; any extra strings are ignored.
        /// </summary>
        internal void ResetHeader(params string[] strHeader)
        {
            int paraCnt = 0;
            col型号.Caption = strHeader[paraCnt++];
            col总和一.Caption = strHeader[paraCnt++];
            col总和二.Caption = strHeader[paraCnt++];
            col造价一.Caption = strHeader[paraCnt++];
            col造价二.Caption = strHeader[paraCnt++];
        }

        internal void ForExportInitial()
        {
            gridView1.OptionsView.ShowColumnHeaders = false;
        }
        #region property

        internal DataTable DataSource
        {
            // The as cast yields null when the grid is bound to anything other than a DataTable.
            get { return gridControl1.DataSource as DataTable; }
            set { gridControl1.DataSource = value; }

        }

        #endregion

        #region internal Delegate
        internal void Export(string strFileName)
        {
            DevExpress.XtraGrid.Export.BaseExportLink link;
            link = gridView1.CreateExportLink(new ExportXlsProvider(strFileName));
            link.ExportTo(true);
        }
        internal void CopyForExport(DataTable dt)
        {
            // dt needs a column for every grid FieldName, or the assignment throws. Its first row
            // holds the current captions.
            DataRow dr = dt.NewRow();
            foreach (DevExpress.XtraGrid.Columns.GridColumn gc in gridView1.Columns)
            {
                dr[gc.FieldName] = gc.Caption;
            }
            dt.Rows.Add(dr);
            // ImportRow matches values by column name. With three source rows, dt gains five rows
            // in total.
            foreach (DataRow dsr in DataSource.Rows)
            {
                dt.ImportRow(dsr);
            }
            // This trailing row is left with the table's default column values.
            dr = dt.NewRow();
            dt.Rows.Add(dr);
        }
        #endregion
    }

}
