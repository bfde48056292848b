/*
 * A user control that wraps a DevExpress grid for editing rows with the fields 费用名称, 立即数标志, 费率, 备注
 * and 取费标志, bound through DataSource. The 费率 cell is stored as a decimal. The parse and format
 * handlers convert it to and from text that ends with a percent sign. When the focused row or
 * column changes, the shared 费率 editor's mask is switched according to that row's 立即数标志.
 * CustomDrawCell then hides the percent sign for those rows and gives 取费标志 cells a background
 * colour based on their value.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.ComponentModel;
using System.Drawing.Drawing2D;

using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;

using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;
using DevExpress.Utils;
using DevExpress.XtraEditors.Mask;

using DevExpress.XtraGrid.Columns;
using DevExpress.Data;

namespace brareria.VelvaFen {
	public class ImportGridControl : System.Windows.Forms.UserControl {
		private DevExpress.XtraGrid.GridControl gridControl1;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
		private DevExpress.XtraGrid.Columns.GridColumn col费用名称;
		private DevExpress.XtraGrid.Columns.GridColumn col费率;
		private DevExpress.XtraGrid.Columns.GridColumn col取费标志;
		private DevExpress.XtraGrid.Columns.GridColumn col备注;
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit2;
		private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox1;
		private DevExpress.XtraGrid.Columns.GridColumn col立即数标志;
		/// <summary> 
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public ImportGridControl() {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary> 
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				// The view's handlers are detached before the view and the grid control are
				// disposed.
				this.gridView1.FocusedRowChanged -= new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridView1_FocusedRowChanged);
				this.gridView1.FocusedColumnChanged -= new DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventHandler(this.gridView1_FocusedColumnChanged);
				this.gridView1.Dispose();
				this.gridControl1.Dispose();
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region 组件设计器生成的代码
		/// <summary> 
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent() {
			this.gridControl1 = new DevExpress.XtraGrid.GridControl();
			this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.col费用名称 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			this.col费率 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemTextEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			this.col取费标志 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
			this.col立即数标志 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.col备注 = new DevExpress.XtraGrid.Columns.GridColumn();
			((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// gridControl1
			// 
			this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridControl1.EmbeddedNavigator.Buttons.Append.Visible = false;
			this.gridControl1.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
			this.gridControl1.EmbeddedNavigator.Buttons.Edit.Visible = false;
			this.gridControl1.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
			this.gridControl1.MainView = this.gridView1;
			this.gridControl1.Name = "gridControl1";
			this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
																												 this.repositoryItemTextEdit1,
																												 this.repositoryItemTextEdit2,
																												 this.repositoryItemComboBox1});
			this.gridControl1.Size = new System.Drawing.Size(536, 304);
			this.gridControl1.Styles.AddReplace("ColumnFilterButtonActive", new DevExpress.Utils.ViewStyleEx("ColumnFilterButtonActive", "Grid", System.Drawing.SystemColors.Control, System.Drawing.Color.Blue, System.Drawing.SystemColors.ControlLightLight, System.Drawing.Drawing2D.LinearGradientMode.Horizontal));
			this.gridControl1.TabIndex = 4;
			this.gridControl1.Text = "gridControl1";
			this.gridControl1.UseEmbeddedNavigator = true;
			// 
			// gridView1
			// 
			this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
																							this.col费用名称,
																							this.col费率,
																							this.col取费标志,
																							this.col立即数标志,
																							this.col备注});
			this.gridView1.FixedLineWidth = 1;
			this.gridView1.Name = "gridView1";
			this.gridView1.OptionsBehavior.ShowEditorOnMouseUp = true;
			this.gridView1.OptionsCustomization.AllowFilter = false;
			this.gridView1.OptionsCustomization.AllowGroup = false;
			this.gridView1.OptionsMenu.EnableColumnMenu = false;
			this.gridView1.OptionsMenu.EnableFooterMenu = false;
			this.gridView1.OptionsMenu.EnableGroupPanelMenu = false;
			this.gridView1.OptionsNavigation.AutoFocusNewRow = true;
			this.gridView1.OptionsNavigation.EnterMoveNextColumn = true;
			this.gridView1.OptionsView.ColumnAutoWidth = false;
			this.gridView1.OptionsView.ShowGroupPanel = false;
			this.gridView1.OptionsView.ShowNewItemRow = true;
			this.gridView1.FocusedColumnChanged += new DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventHandler(this.gridView1_FocusedColumnChanged);
			this.gridView1.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridView1_FocusedRowChanged);
			this.gridView1.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridView1_CellValueChanging);
			this.gridView1.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridView1_CustomDrawCell);
			// 
			// col费用名称
			// 
			this.col费用名称.Caption = "费用名称";
			this.col费用名称.ColumnEdit = this.repositoryItemTextEdit1;
			this.col费用名称.FieldName = "费用名称";
			this.col费用名称.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
			this.col费用名称.Name = "col费用名称";
			this.col费用名称.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(((((((DevExpress.XtraGrid.Columns.ColumnOptions.CanFocused | DevExpress.XtraGrid.Columns.ColumnOptions.ShowInCustomizationForm) 
				| DevExpress.XtraGrid.Columns.ColumnOptions.CanMoved) 
				| DevExpress.XtraGrid.Columns.ColumnOptions.CanGrouped) 
				| DevExpress.XtraGrid.Columns.ColumnOptions.CanSorted) 
				| DevExpress.XtraGrid.Columns.ColumnOptions.CanFiltered))));
			this.col费用名称.VisibleIndex = 0;
			this.col费用名称.Width = 150;
			// 
			// repositoryItemTextEdit1
			// 
			this.repositoryItemTextEdit1.AutoHeight = false;
			this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
			// 
			// col费率
			// 
			this.col费率.Caption = "费率";
			this.col费率.ColumnEdit = this.repositoryItemTextEdit2;
			this.col费率.FieldName = "费率";
			this.col费率.Name = "col费率";
			this.col费率.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(((((((DevExpress.XtraGrid.Columns.ColumnOptions.CanFocused | DevExpress.XtraGrid.Columns.ColumnOptions.ShowInCustomizationForm) 
				| DevExpress.XtraGrid.Columns.ColumnOptions.CanMoved) 
				| DevExpress.XtraGrid.Columns.ColumnOptions.CanGrouped) 
				| DevExpress.XtraGrid.Columns.ColumnOptions.CanSorted) 
				| DevExpress.XtraGrid.Columns.ColumnOptions.CanFiltered))));
			this.col费率.VisibleIndex = 2;
			// 
			// repositoryItemTextEdit2
			// 
			this.repositoryItemTextEdit2.AutoHeight = false;
			this.repositoryItemTextEdit2.MaskData.Blank = " ";
			this.repositoryItemTextEdit2.MaskData.EditMask = "\\d*\\.\\d*%";
			this.repositoryItemTextEdit2.MaskData.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
			this.repositoryItemTextEdit2.Name = "repositoryItemTextEdit2";
			this.repositoryItemTextEdit2.ParseEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(this.repositoryItemTextEdit2_ParseEditValue);
			this.repositoryItemTextEdit2.FormatEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(this.repositoryItemTextEdit2_FormatEditValue);
			// 
			// col取费标志
			// 
			this.col取费标志.Caption = "取费标志";
			this.col取费标志.ColumnEdit = this.repositoryItemComboBox1;
			this.col取费标志.FieldName = "取费标志";
			this.col取费标志.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Right;
			this.col取费标志.Name = "col取费标志";
			this.col取费标志.VisibleIndex = 4;
			this.col取费标志.Width = 100;
			// 
			// repositoryItemComboBox1
			// 
			this.repositoryItemComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																												 new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.repositoryItemComboBox1.Name = "repositoryItemComboBox1";
			this.repositoryItemComboBox1.PrePopupWidth = 0;
			this.repositoryItemComboBox1.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			// 
			// col立即数标志
			// 
			this.col立即数标志.Caption = "立即数";
			this.col立即数标志.FieldName = "立即数标志";
			this.col立即数标志.Name = "col立即数标志";
			this.col立即数标志.VisibleIndex = 1;
			// 
			// col备注
			// 
			this.col备注.Caption = "备注";
			this.col备注.ColumnEdit = this.repositoryItemTextEdit1;
			this.col备注.FieldName = "备注";
			this.col备注.Name = "col备注";
			this.col备注.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(((((((DevExpress.XtraGrid.Columns.ColumnOptions.CanFocused | DevExpress.XtraGrid.Columns.ColumnOptions.ShowInCustomizationForm) 
				| DevExpress.XtraGrid.Columns.ColumnOptions.CanMoved) 
				| DevExpress.XtraGrid.Columns.ColumnOptions.CanGrouped) 
				| DevExpress.XtraGrid.Columns.ColumnOptions.CanSorted) 
				| DevExpress.XtraGrid.Columns.ColumnOptions.CanFiltered))));
			this.col备注.VisibleIndex = 3;
			this.col备注.Width = 220;
			// 
			// ImportGridControl
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.gridControl1});
			this.Name = "ImportGridControl";
			this.Size = new System.Drawing.Size(536, 304);
			this.Load += new System.EventHandler(this.ImportGridControl_Load);
			((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// These strings must match the literals in CustomDrawCell for the colouring to work: FOB
		/// and CIF人民币 get their own colours, and every other value, CIF外币 included, is drawn grey.
		/// </summary>
		private void ImportGridControl_Load(object sender,EventArgs e) {
			this.repositoryItemComboBox1.Items.BeginUpdate();
			this.repositoryItemComboBox1.Items.Add("CIF人民币");
			this.repositoryItemComboBox1.Items.Add("CIF外币");
			this.repositoryItemComboBox1.Items.Add("FOB");
			this.repositoryItemComboBox1.Items.EndUpdate();
		}

		/// <summary>
		/// Handled is set first, so every path below returns the converted value. A decimal passes
		/// through unchanged, and null or any other non-string becomes 0. For example, "12.5%" has
		/// its percent sign trimmed and becomes 12.5m. decimal.Parse throws FormatException on text
		/// it cannot read.
		/// </summary>
		private void repositoryItemTextEdit2_ParseEditValue(object sender,DevExpress.XtraEditors.Controls.ConvertEditValueEventArgs e) {
			e.Handled = true;
			if( e.Value is decimal ) return;
			if( e.Value == null || !(e.Value is string) ) {
				e.Value = 0M ;
				return ;
			}
			string s = (string)e.Value;
			if( !s.EndsWith("%") ) {
				e.Value =  decimal.Parse(s);
				return;
			}
			e.Value = decimal.Parse( s.TrimEnd( '%' ) ) ;
		}

		private void gridView1_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e) {
			// Null cells are left to the grid's default drawing.
			if( e.CellValue == null ) return;
			if( e.Column == col费率) {
				DataRow dr = this.gridView1.GetDataRow( e.RowHandle ) ;
				if( dr == null ) return;
				object objV = dr["立即数标志"] ;
				if( objV is DBNull ) return ;
				// When 立即数标志 is true, "12.500000%" is shown as "12.500000". A DBNull flag leaves
				// the text as it is.
				if( System.Convert.ToBoolean( objV ) ) {
					e.DisplayText = e.DisplayText.TrimEnd('%');
				}
			} else if( e.Column == this.col取费标志 ) {
				// Selected rows keep the grid's own highlight drawing.
				if(this.gridView1.IsRowSelected( e.RowHandle )) return ;
				DataRow dr = this.gridView1.GetDataRow( e.RowHandle );
				if( dr == null ) return;
				object objV = dr["取费标志"] ;
				Color c;
				// A DBNull value matches neither literal and falls through to grey.
				if( objV.Equals( "FOB" ) ) {
					c = Color.FromArgb( 219,249,191) ;
				} else if( objV.Equals( "CIF人民币" ) ) {
					c = Color.FromArgb( 213,223,249) ;
				} else {
					c = Color.FromArgb( 245,245,245) ;
				}
				e.Graphics.FillRectangle( new SolidBrush( c ) , e.Bounds ) ;
				e.Style.DrawString( e.Graphics , e.DisplayText , e.Bounds ) ;

				// Setting Handled stops the grid from drawing the cell again over this fill and
				// text.
				e.Handled = true;
			}
		}

		/// <summary>
		/// A decimal 12.5 becomes "12.500000%". Values that are not decimal stay unhandled, so the
		/// grid formats them itself.
		/// </summary>
		private void repositoryItemTextEdit2_FormatEditValue(object sender, DevExpress.XtraEditors.Controls.ConvertEditValueEventArgs e) {
			if( e.Value == null ) return;
			if( e.Value is decimal ) {
				e.Handled = true;
				e.Value = string.Format( "{0:F06}%",(decimal)e.Value );
				return ;
			}
		}

		private void ChangeEditMask( bool b立即数标志 ) {
			// When 立即数标志 is true, the mask no longer needs the trailing percent sign.
			this.repositoryItemTextEdit2.MaskData.EditMask  = (b立即数标志?@"\d*\.\d*":@"\d*\.\d*%");
		}
		/// <summary>
		/// b取反 inverts the row's flag. A null row or a DBNull flag leaves the mask from the
		/// previously focused row in place.
		/// </summary>
		private void ChangeEditMask( DataRow dr,bool b取反 ) {
			if( dr == null ) return ;
			object objV = dr["立即数标志"] ;
			if( objV is DBNull ) return ;
			bool b立即数标志 = System.Convert.ToBoolean( objV );
			if(b取反) b立即数标志 = !b立即数标志;
			ChangeEditMask( b立即数标志 ) ;
		}
		/// <summary>
		/// repositoryItemTextEdit2 is shared by every row, so its mask must follow the focused row
		/// before editing starts.
		/// </summary>
		private void gridView1_FocusedRowChanged(object sender,DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e) {
			DataRow dr = this.gridView1.GetDataRow( e.FocusedRowHandle ) ;
			ChangeEditMask( dr , false ) ;
		}

		/// <summary>
		/// Column changes re-apply the mask, which keeps it matching the focused row's current
		/// 立即数标志.
		/// </summary>
		private void gridView1_FocusedColumnChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventArgs e) {
			DataRow dr = this.gridView1.GetDataRow( this.gridView1.FocusedRowHandle ) ;
			ChangeEditMask( dr , false ) ;
		}

		private void gridView1_CellValueChanging(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e) {
		}

		/// <summary>
		/// Exposes the inner view so callers can configure it or read rows from it.
		/// </summary>
		public DevExpress.XtraGrid.Views.Grid.GridView GridView{
			get { return this.gridView1 ; }
		}
		public DevExpress.XtraGrid.GridControl GridControl {
			get { return this.gridControl1 ; }
		}
		/// <summary>
		/// The handlers read cells through GetDataRow and return early when it gives null.
		/// </summary>
		public object DataSource {
			get { return this.gridControl1.DataSource ; }
			set { this.gridControl1.DataSource = value ; }
		}
	}
}
