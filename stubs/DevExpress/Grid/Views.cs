// Stand-in for DevExpress's DevExpress.XtraGrid.Views.Base, .Views.Grid (options, event args), .Views.Grid.ViewInfo, .Menu, .Export and DevExpress.XtraExport.
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid.Views.Base
{
    public abstract class BaseView : Component, ISupportInitialize
    {
        public string Name { get; set; } = "";
        public abstract GridControl GridControl { get; set; }
        public abstract void BeginUpdate();
        public abstract void EndUpdate();
        public abstract void BeginInit();
        public abstract void EndInit();
    }

    public abstract class ColumnView : BaseView
    {
        public abstract GridColumnCollection Columns { get; }
    }

    public class FocusedRowChangedEventArgs : EventArgs
    {
        public FocusedRowChangedEventArgs(int prevFocusedRowHandle, int focusedRowHandle)
        {
            PrevFocusedRowHandle = prevFocusedRowHandle; FocusedRowHandle = focusedRowHandle;
        }
        public int PrevFocusedRowHandle { get; }
        public int FocusedRowHandle { get; }
    }

    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

    public class FocusedColumnChangedEventArgs : EventArgs
    {
        public FocusedColumnChangedEventArgs(GridColumn prevFocusedColumn, GridColumn focusedColumn)
        {
            PrevFocusedColumn = prevFocusedColumn; FocusedColumn = focusedColumn;
        }
        public GridColumn PrevFocusedColumn { get; }
        public GridColumn FocusedColumn { get; }
    }

    public delegate void FocusedColumnChangedEventHandler(object sender, FocusedColumnChangedEventArgs e);

    public class CellValueChangedEventArgs : EventArgs
    {
        public CellValueChangedEventArgs(int rowHandle, GridColumn column, object value) { RowHandle = rowHandle; Column = column; Value = value; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public object Value { get; }
    }

    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

    public class CustomDrawEventArgs : EventArgs
    {
        public CustomDrawEventArgs(Graphics graphics, Rectangle bounds, ViewStyle style) { Graphics = graphics; Bounds = bounds; Style = style; }
        public Graphics Graphics { get; }
        public Rectangle Bounds { get; }
        public ViewStyle Style { get; }
        public bool Handled { get; set; }
    }

    /// <summary>A data cell about to be painted: its value and text (DisplayText may be replaced), its effective style.</summary>
    public class RowCellCustomDrawEventArgs : CustomDrawEventArgs
    {
        public RowCellCustomDrawEventArgs(Graphics graphics, Rectangle bounds, ViewStyle style, int rowHandle, GridColumn column, object cellValue, string displayText)
            : base(graphics, bounds, style)
        {
            RowHandle = rowHandle; Column = column; CellValue = cellValue; DisplayText = displayText;
        }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public object CellValue { get; }
        public string DisplayText { get; set; }
    }

    public delegate void RowCellCustomDrawEventHandler(object sender, RowCellCustomDrawEventArgs e);

    public class ValidateRowEventArgs : EventArgs
    {
        public ValidateRowEventArgs(int rowHandle, object row) { RowHandle = rowHandle; Row = row; }
        public int RowHandle { get; }
        public object Row { get; }
        public bool Valid { get; set; } = true;
        public string ErrorText { get; set; } = "";
    }

    public delegate void ValidateRowEventHandler(object sender, ValidateRowEventArgs e);

    public class RowAllowEventArgs : EventArgs
    {
        public RowAllowEventArgs(int rowHandle, bool allow) { RowHandle = rowHandle; Allow = allow; }
        public int RowHandle { get; }
        public bool Allow { get; set; }
    }

    public delegate void RowAllowEventHandler(object sender, RowAllowEventArgs e);
}

namespace DevExpress.XtraGrid.Views.Grid
{
    /// <summary>Options whose change the view must show at once.</summary>
    public abstract class ViewOptions
    {
        internal GridView View;
        protected void Set<T>(ref T field, T value)
        {
            if (Equals(field, value)) return;
            field = value;
            if (View != null) View.OnColumnsChanged(true);
        }
    }

    public class GridOptionsView : ViewOptions
    {
        bool autoWidth = true, headers = true, detailButtons = true, filterPanel = true, footer, grouped, groupPanel = true, indicator = true, newItemRow, rowAutoHeight;
        public bool AutoCalcPreviewLineCount { get; set; }
        public bool ColumnAutoWidth { get { return autoWidth; } set { Set(ref autoWidth, value); } }
        public bool RowAutoHeight { get { return rowAutoHeight; } set { Set(ref rowAutoHeight, value); } }
        public bool ShowColumnHeaders { get { return headers; } set { Set(ref headers, value); } }
        public bool ShowDetailButtons { get { return detailButtons; } set { Set(ref detailButtons, value); } }
        public bool ShowFilterPanel { get { return filterPanel; } set { Set(ref filterPanel, value); } }
        public bool ShowFooter { get { return footer; } set { Set(ref footer, value); } }
        public bool ShowGroupedColumns { get { return grouped; } set { Set(ref grouped, value); } }
        public bool ShowGroupPanel { get { return groupPanel; } set { Set(ref groupPanel, value); } }
        public bool ShowIndicator { get { return indicator; } set { Set(ref indicator, value); } }
        public bool ShowNewItemRow { get { return newItemRow; } set { Set(ref newItemRow, value); } }
    }

    public class GridOptionsBehavior : ViewOptions
    {
        bool editable = true;
        public bool AllowOnlyOneMasterRowExpanded { get; set; }
        public bool AutoUpdateTotalSummary { get; set; } = true;
        public bool Editable { get { return editable; } set { Set(ref editable, value); } }
        public bool ShowAllTableValuesInFilterPopup { get; set; }
        public bool ShowEditorOnMouseUp { get; set; }
    }

    public class GridOptionsMenu
    {
        public bool EnableColumnMenu { get; set; } = true;
        public bool EnableFooterMenu { get; set; } = true;
        public bool EnableGroupPanelMenu { get; set; } = true;
    }

    public class GridOptionsCustomization
    {
        public bool AllowFilter { get; set; } = true;
        public bool AllowGroup { get; set; } = true;
        public bool AllowSort { get; set; } = true;
    }

    public class GridOptionsNavigation
    {
        public bool AutoFocusNewRow { get; set; }
        public bool EnterMoveNextColumn { get; set; }
    }

    public class GridOptionsSelection : ViewOptions
    {
        bool multi;
        public bool InvertSelection { get; set; }
        public bool MultiSelect { get { return multi; } set { Set(ref multi, value); } }
    }

    public class GridOptionsDetail : ViewOptions
    {
        bool masterMode = true;
        public bool AllowExpandEmptyDetails { get; set; }
        public bool AllowZoomDetail { get; set; } = true;
        public bool EnableMasterViewMode { get { return masterMode; } set { Set(ref masterMode, value); } }
        public bool ShowDetailTabs { get; set; } = true;
    }

    public class GridOptionsHint
    {
        public bool ShowCellHints { get; set; } = true;
        public bool ShowColumnHeaderHints { get; set; } = true;
    }

    public class IndicatorOptions : ViewOptions
    {
        bool visible = true;
        public bool Visible { get { return visible; } set { Set(ref visible, value); } }
    }

    /// <summary>A right click on the grid: the menu about to open (the column menu over headers, else empty) and where.</summary>
    public class GridMenuEventArgs : EventArgs
    {
        public GridMenuEventArgs(DevExpress.XtraGrid.Menu.GridViewMenu menu, Point point, bool allow) { Menu = menu; Point = point; Allow = allow; }
        public DevExpress.XtraGrid.Menu.GridViewMenu Menu { get; }
        public Point Point { get; }
        public bool Allow { get; set; }
    }

    public delegate void GridMenuEventHandler(object sender, GridMenuEventArgs e);

    public class MasterRowCanExpandEventArgs : EventArgs
    {
        public MasterRowCanExpandEventArgs(int rowHandle, int relationIndex) { RowHandle = rowHandle; RelationIndex = relationIndex; }
        public int RowHandle { get; }
        public int RelationIndex { get; }
        public bool Allow { get; set; } = true;
    }

    public delegate void MasterRowCanExpandEventHandler(object sender, MasterRowCanExpandEventArgs e);
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public enum GridHitTest { None, Empty, RowCell, Column, RowIndicator, GroupRow, GroupPanel, Footer, ColumnButton }

    /// <summary>What is under a point of the grid control.</summary>
    public class GridHitInfo
    {
        public GridHitTest HitTest { get; internal set; } = GridHitTest.None;
        public int RowHandle { get; internal set; } = GridControl.InvalidRowHandle;
        public GridColumn Column { get; internal set; }
        public bool InRow { get { return RowHandle != GridControl.InvalidRowHandle; } }
        public bool InRowCell { get { return HitTest == GridHitTest.RowCell; } }
        public bool InColumn { get { return HitTest == GridHitTest.Column; } }
    }
}

namespace DevExpress.XtraGrid.Menu
{
    /// <summary>
    /// In this stub the grid menu derives from the WinForms ContextMenu, and its constructor only
    /// stores the view. In DevExpress, GridViewMenu derives from DXPopupMenu.
    /// </summary>
    public class GridViewMenu : ContextMenu
    {
        public GridViewMenu(GridView view) { View = view; }
        public GridView View { get; }
    }
}

namespace DevExpress.XtraGrid.Export
{
    /// <summary>Writes a view as shown (visible columns, rows in display order, display texts) to an export provider.</summary>
    public class BaseExportLink
    {
        readonly GridView view;
        readonly XtraExport.IExportProvider provider;
        internal BaseExportLink(GridView view, XtraExport.IExportProvider provider) { this.view = view; this.provider = provider; }

        public bool ExportTo(bool openAfterExport)
        {
            provider.Write(view.ExportTable());
            if (openAfterExport)
            {
                try { System.Diagnostics.Process.Start(provider.FileName); } catch (Exception) { }
            }
            return true;
        }
    }
}

namespace DevExpress.XtraExport
{
    public interface IExportProvider
    {
        string FileName { get; }
        void Write(string[][] rows);
    }

    /// <summary>An Excel file in the Excel 2003 XML (SpreadsheetML) form, which Excel opens under an .xls name too.</summary>
    public class ExportXlsProvider : IExportProvider
    {
        public ExportXlsProvider(string fileName) { FileName = fileName; }
        public string FileName { get; }

        public void Write(string[][] rows)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<?mso-application progid=\"Excel.Sheet\"?>\n");
            sb.Append("<Workbook xmlns=\"urn:schemas-microsoft-com:office:spreadsheet\" xmlns:ss=\"urn:schemas-microsoft-com:office:spreadsheet\">\n");
            sb.Append("<Worksheet ss:Name=\"Sheet1\"><Table>\n");
            foreach (string[] row in rows)
            {
                sb.Append("<Row>");
                foreach (string cell in row)
                {
                    decimal d;
                    bool num = decimal.TryParse(cell, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out d);
                    sb.Append("<Cell><Data ss:Type=\"").Append(num ? "Number" : "String").Append("\">")
                      .Append(System.Security.SecurityElement.Escape(cell ?? "")).Append("</Data></Cell>");
                }
                sb.Append("</Row>\n");
            }
            sb.Append("</Table></Worksheet></Workbook>\n");
            File.WriteAllText(FileName, sb.ToString(), Encoding.UTF8);
        }
    }
}
