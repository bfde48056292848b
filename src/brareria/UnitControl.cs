/*
 * A WinForms user control that shows and edits one category of rows from 计量单位表 in a DevExpress
 * grid bound to a typed dataset. Initial must run first: it sets column defaults for the category,
 * fills the rounding combo with 0–2 and loads the rows whose 类别 matches strMark. The rounding
 * column stores an integer, and Get取舍描述 turns it into text for both the formatter and the dropdown
 * painter. A right-click menu on a column header sets 取舍方法 or 小数位数 on every selected row at once.
 * SaveData and Modified both call EndEdit first, so an open cell edit reaches the table.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;
using LANBERIO;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace brareria
{
	/// <summary>
	/// 计量单位表的数据管理类
	/// </summary>
	internal sealed class UnitControl : System.Windows.Forms.UserControl
	{
		private DevExpress.XtraGrid.GridControl gridControl_Unit;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView_Unit;
		private DevExpress.XtraGrid.Columns.GridColumn col单位名称;
		private DevExpress.XtraGrid.Columns.GridColumn col小数位数;
		private DevExpress.XtraGrid.Columns.GridColumn col取舍方法;
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit2;
		private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox1;
		/// <summary>
		/// Typed dataset behind the grid: Initial fills it, SaveData writes it out and Modified
		/// inspects it.
		/// </summary>
		private UnitDataset m_dataset;

		public UnitControl()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if ( disposing )
			{
				gridControl_Unit.Dispose();

				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region 组件设计器生成的代码
		private System.ComponentModel.Container components = null;

		private void InitializeComponent()
		{
			gridControl_Unit = new DevExpress.XtraGrid.GridControl();
			this.m_dataset = new UnitDataset();
			gridView_Unit = new DevExpress.XtraGrid.Views.Grid.GridView();
			col单位名称 = new DevExpress.XtraGrid.Columns.GridColumn();
			repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			col小数位数 = new DevExpress.XtraGrid.Columns.GridColumn();
			repositoryItemTextEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			col取舍方法 = new DevExpress.XtraGrid.Columns.GridColumn();
			repositoryItemComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
			((System.ComponentModel.ISupportInitialize)(gridControl_Unit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_dataset)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(gridView_Unit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(repositoryItemTextEdit1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(repositoryItemTextEdit2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(repositoryItemComboBox1)).BeginInit();
			this.SuspendLayout();
			gridControl_Unit.DataSource = this.m_dataset.计量单位表;
			gridControl_Unit.Dock = System.Windows.Forms.DockStyle.Fill;
			gridControl_Unit.EmbeddedNavigator.Buttons.Append.Visible = false;
			gridControl_Unit.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
			gridControl_Unit.EmbeddedNavigator.Buttons.Edit.Visible = false;
			gridControl_Unit.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
			gridControl_Unit.MainView = gridView_Unit;
			gridControl_Unit.Name = "gridControl_Unit";
			gridControl_Unit.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
														repositoryItemTextEdit1,
														repositoryItemTextEdit2,
														repositoryItemComboBox1});
			gridControl_Unit.Size = new System.Drawing.Size(496, 248);
			gridControl_Unit.Styles.AddReplace("ColumnFilterButtonActive", new DevExpress.Utils.ViewStyleEx("ColumnFilterButtonActive", "Grid", System.Drawing.SystemColors.Control, System.Drawing.Color.Blue, System.Drawing.SystemColors.ControlLightLight, System.Drawing.Drawing2D.LinearGradientMode.Horizontal));
			gridControl_Unit.TabIndex = 0;
			gridControl_Unit.Text = "gridControl1";
			gridControl_Unit.UseEmbeddedNavigator = true;
			// 
			// m_dataset
			// 
			this.m_dataset.DataSetName = "UnitDataset";
			this.m_dataset.Locale = new System.Globalization.CultureInfo("en-US");
			this.m_dataset.Namespace = "http://tempuri.org/UnitDataset.xsd";
			// 
			// gridView_Unit
			// 
			gridView_Unit.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
															col单位名称,
															col小数位数,
															col取舍方法});
			gridView_Unit.Name = "gridView_Unit";
			gridView_Unit.OptionsBehavior.ShowAllTableValuesInFilterPopup = true;
			gridView_Unit.OptionsBehavior.ShowEditorOnMouseUp = true;
			gridView_Unit.OptionsMenu.EnableFooterMenu = false;
			gridView_Unit.OptionsMenu.EnableGroupPanelMenu = false;
			gridView_Unit.OptionsNavigation.AutoFocusNewRow = true;
			gridView_Unit.OptionsNavigation.EnterMoveNextColumn = true;
			gridView_Unit.OptionsSelection.MultiSelect = true;
			gridView_Unit.OptionsView.ShowDetailButtons = false;
			gridView_Unit.OptionsView.ShowGroupPanel = false;
			gridView_Unit.OptionsView.ShowNewItemRow = true;
			gridView_Unit.ValidateRow += new DevExpress.XtraGrid.Views.Base.ValidateRowEventHandler(this.gridView_Unit_ValidateRow);
			gridView_Unit.ShowGridMenu += new DevExpress.XtraGrid.Views.Grid.GridMenuEventHandler(this.gridView_Unit_ShowGridMenu);
			// 
			// col单位名称
			// 
			col单位名称.Caption = "单位名称";
			col单位名称.ColumnEdit = repositoryItemTextEdit1;
			col单位名称.FieldName = "单位名称";
			col单位名称.Name = "col单位名称";
			col单位名称.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)((((((DevExpress.XtraGrid.Columns.ColumnOptions.CanFocused | DevExpress.XtraGrid.Columns.ColumnOptions.CanFiltered) 
				| DevExpress.XtraGrid.Columns.ColumnOptions.NonEditable) 
				| DevExpress.XtraGrid.Columns.ColumnOptions.CanMoved) 
				| DevExpress.XtraGrid.Columns.ColumnOptions.CanSorted) 
				| DevExpress.XtraGrid.Columns.ColumnOptions.CanGrouped)));
			col单位名称.VisibleIndex = 0;
			col单位名称.Width = 261;
			// 
			// repositoryItemTextEdit1
			// 
			repositoryItemTextEdit1.AutoHeight = false;
			repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
			// 
			// col小数位数
			// 
			col小数位数.Caption = "小数位数";
			col小数位数.ColumnEdit = repositoryItemTextEdit2;
			col小数位数.FieldName = "小数位数";
			col小数位数.Name = "col小数位数";
			col小数位数.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)((((((DevExpress.XtraGrid.Columns.ColumnOptions.CanFocused | DevExpress.XtraGrid.Columns.ColumnOptions.CanFiltered) 
				| DevExpress.XtraGrid.Columns.ColumnOptions.NonEditable) 
				| DevExpress.XtraGrid.Columns.ColumnOptions.CanMoved) 
				| DevExpress.XtraGrid.Columns.ColumnOptions.CanSorted) 
				| DevExpress.XtraGrid.Columns.ColumnOptions.CanGrouped)));
			col小数位数.VisibleIndex = 1;
			col小数位数.Width = 100;
			// 
			// repositoryItemTextEdit2
			// 
			repositoryItemTextEdit2.AutoHeight = false;
			repositoryItemTextEdit2.DisplayFormat.FormatString = "N0";
			repositoryItemTextEdit2.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			repositoryItemTextEdit2.EditFormat.FormatString = "N0";
			repositoryItemTextEdit2.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			repositoryItemTextEdit2.MaskData.BeepOnError = true;
			repositoryItemTextEdit2.MaskData.Blank = " ";
			repositoryItemTextEdit2.MaskData.EditMask = "\\d";
			repositoryItemTextEdit2.MaskData.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
			repositoryItemTextEdit2.MaxLength = 1;
			repositoryItemTextEdit2.Name = "repositoryItemTextEdit2";
			repositoryItemTextEdit2.ValidateOnEnterKey = true;
			repositoryItemTextEdit2.Enter += new System.EventHandler(this.repositoryItemTextEdit2_Enter);
			// 
			// col取舍方法
			// 
			col取舍方法.Caption = "取舍方法";
			col取舍方法.ColumnEdit = repositoryItemComboBox1;
			col取舍方法.FieldName = "取舍方法";
			col取舍方法.Name = "col取舍方法";
			col取舍方法.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)((((((DevExpress.XtraGrid.Columns.ColumnOptions.CanFocused | DevExpress.XtraGrid.Columns.ColumnOptions.CanFiltered) 
				| DevExpress.XtraGrid.Columns.ColumnOptions.NonEditable) 
				| DevExpress.XtraGrid.Columns.ColumnOptions.CanMoved) 
				| DevExpress.XtraGrid.Columns.ColumnOptions.CanSorted) 
				| DevExpress.XtraGrid.Columns.ColumnOptions.CanGrouped)));
			col取舍方法.VisibleIndex = 2;
			col取舍方法.Width = 121;
			// 
			// repositoryItemComboBox1
			// 
			repositoryItemComboBox1.AutoHeight = false;
			repositoryItemComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																 new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			repositoryItemComboBox1.Name = "repositoryItemComboBox1";
			repositoryItemComboBox1.PopupSizeable = true;
			repositoryItemComboBox1.PrePopupWidth = 0;
			repositoryItemComboBox1.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			repositoryItemComboBox1.DropDownCustomDrawItem += new DevExpress.XtraEditors.ListBoxDrawItemEventHandler(this.repositoryItemComboBox1_DropDownCustomDrawItem);
			repositoryItemComboBox1.FormatEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(this.repositoryItemComboBox1_FormatEditValue);
			// 
			// UnitControl
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
													 this.gridControl_Unit});
			this.Name = "UnitControl";
			this.Size = new System.Drawing.Size(496, 248);
			((System.ComponentModel.ISupportInitialize)(gridControl_Unit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_dataset)).EndInit();
			((System.ComponentModel.ISupportInitialize)(gridView_Unit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(repositoryItemTextEdit1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(repositoryItemTextEdit2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(repositoryItemComboBox1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		internal void Initial(string strMark)
		{
			// New rows get temporary IDs that count downward in steps of one; SaveData then names
			// ID as the auto-increment field.
			m_dataset.计量单位表.IDColumn.AutoIncrement = true;
			m_dataset.计量单位表.IDColumn.AutoIncrementStep = -1;

			m_dataset.计量单位表.单位名称Column.DefaultValue = "";
			m_dataset.计量单位表.小数位数Column.DefaultValue = 0;
			// Each new row inherits the category passed in, so it is saved under the same 类别 the
			// load query filtered on.
			m_dataset.计量单位表.类别Column.DefaultValue = strMark;
			//设置主材计量单位的取舍
			if( strMark.ToUpper() == "ZC" )
				m_dataset.计量单位表.取舍方法Column.DefaultValue = 1;
			else
				m_dataset.计量单位表.取舍方法Column.DefaultValue = 0;

			// Items are the stored integers rather than texts. The formatter and the dropdown
			// painter turn them into descriptions, and the header menu builds one entry per item.
			// Calling Initial again would add the items a second time.
			repositoryItemComboBox1.Items.BeginUpdate();
			repositoryItemComboBox1.Items.Add(0);
			repositoryItemComboBox1.Items.Add(1);
			repositoryItemComboBox1.Items.Add(2);
			repositoryItemComboBox1.Items.EndUpdate();

			// A duplicate unit name raises a constraint error from the DataTable when the row is
			// committed.
			m_dataset.计量单位表.单位名称Column.Unique = true;

			// Doubling quotes keeps strMark inside the SQL literal, so O'K becomes O''K.
			NorvaNia.Tool.GetRationDataAdapter("Select * From 计量单位表 Where 类别='" + strMark.Replace("'", "''")  + "'").Fill(m_dataset.计量单位表);		
		}
		
		#region repositoryItemComboBox1
		/// <summary>
		/// Maps 0, 1 and 2 to their descriptions; any other value falls back to the text for 0.
		/// </summary>
		private string Get取舍描述(int nValue)
		{
			switch( nValue )
			{
				case 0:				
					return "进一法";
				case 1:				
					return "四舍五入";
				case 2:				
					return "直接取整";
			}

			return "进一法";
		}

		private void repositoryItemComboBox1_FormatEditValue(object sender, DevExpress.XtraEditors.Controls.ConvertEditValueEventArgs e)
		{
			if( e.Value == null )
				return;

			// A DBNull cell is displayed as the description of 0.
			if( e.Value is System.DBNull )
				e.Value = 0;

			// Only int values are replaced; values of any other type pass through unchanged and
			// Handled stays unset.
			if( e.Value is int )
			{
				e.Handled = true;
				e.Value = this.Get取舍描述( System.Convert.ToInt32( e.Value ) );
			}
		}

		private void repositoryItemComboBox1_DropDownCustomDrawItem(object sender, DevExpress.XtraEditors.ListBoxDrawItemEventArgs e)
		{
			if( !(e.Item is int) )
				return;

			// Uses the item's index, not its value, which matches only because Items holds 0, 1, 2
			// in that order.
			string s = this.Get取舍描述( (int) e.Index );

			//画选择条
			if( (e.State & DrawItemState.Selected) > 0 )
			{				
				e.Graphics.FillRectangle(Brushes.Blue, e.Bounds);
				e.Graphics.DrawString( s, e.Style.Font, Brushes.White, e.Bounds);
			}
			else
			{
				e.Graphics.FillRectangle( e.Style.BackBrush, e.Bounds);
				e.Graphics.DrawString(s, e.Style.Font, e.Style.ForeBrush, e.Bounds);
			}
			e.Handled = true;
		}
		#endregion

        internal void SaveData(OleDbTransaction trans)
		{
			this.EndEdit();

			// Builds commands for the table, with ID as the auto-increment field, and runs them
			// inside the caller's transaction.
			OleDbCommandGenerator gen = new OleDbCommandGenerator(this.m_dataset.计量单位表);
			gen.AutoIncField = "ID";
			gen.SetAutoIncFieldAsPKField();

			gen.Execute(trans, true);
		}

		private void EndEdit()
		{
			// Pushes the value in the active cell editor into its row before the position is
			// reassigned.
			this.gridView_Unit.CloseEditor();
			CurrencyManager cm = (CurrencyManager)this.BindingContext[m_dataset.计量单位表];
			cm.Position = cm.Position;
		}

        private void repositoryItemTextEdit2_Enter(object sender, System.EventArgs e)
        {
            Utility.SetControlImeMode(sender);
        }

		private void gridView_Unit_ValidateRow(object sender, DevExpress.XtraGrid.Views.Base.ValidateRowEventArgs e)
		{
			// Rows with no DataRow behind the handle are not checked.
			DataRow row = gridView_Unit.GetDataRow(e.RowHandle);
			if( row == null )
				return;

			string s = row["单位名称"].ToString().Trim();
			// An empty or whitespace-only name keeps the user on the row with this error text.
			if( s.Length == 0 )
			{
				e.ErrorText = "单位名称不能为空,";
				e.Valid = false;
				return;
			}
		}

		private ArrayList GetSelectedDataRow()
		{
			ArrayList arr = new ArrayList();

			int[] rows = this.gridView_Unit.GetSelectedRows();
			if( rows != null )
			{
				DataRow row;
				foreach( int handle in rows )
				{
					row = gridView_Unit.GetDataRow( handle );
					if( row != null )
						arr.Add( row );
				}
			}
			return arr;
		}

		private void OnSet取舍方式(Object sender, System.EventArgs e)
		{
			try
			{
				gridView_Unit.BeginUpdate();

				System.Windows.Forms.MenuItem item = sender as System.Windows.Forms.MenuItem;
				// Reads the digit just before the closing parenthesis, e.g. "…(&2)" gives 2. Any
				// exception is swallowed, leaving rows unchanged.
				int value = System.Convert.ToInt32( item.Text.Substring(item.Text.Length-2,1));

				foreach( UnitDataset.计量单位表Row row in this.GetSelectedDataRow() )
				{
					// Only rows with a different value are assigned, so the others keep their row
					// state.
					if( row.取舍方法 != value )
						row.取舍方法 = value;
				}
			}
			catch{}
			finally
			{
				gridView_Unit.EndUpdate();
			}
		}

		private void OnSet小数位数(Object sender, System.EventArgs e)
		{
			try
			{
				gridView_Unit.BeginUpdate();

				System.Windows.Forms.MenuItem item = sender as System.Windows.Forms.MenuItem;
				// Reads the last character, e.g. "选择项都设置为:&3" gives 3.
				int value = System.Convert.ToInt32( item.Text.Substring(item.Text.Length-1));

				foreach( UnitDataset.计量单位表Row row in this.GetSelectedDataRow() )
				{
					if( row.小数位数 != value )
						row.小数位数 = value;
				}
			}
			catch{}
			finally
			{
				gridView_Unit.EndUpdate();
			}
		}

		private void gridView_Unit_ShowGridMenu(object sender, DevExpress.XtraGrid.Views.Grid.GridMenuEventArgs e)
		{
			// The menu stays suppressed unless every check below passes.
			e.Allow = false;

			if( this.gridView_Unit.RowCount <= 1 )
				return;

			GridHitInfo info = gridView_Unit.CalcHitInfo(e.Point);
			if( info.HitTest != GridHitTest.Column )
				return;

			// The name column gets no bulk-set menu.
			if( info.Column == this.col单位名称 )
				return;

			//菜单加子菜单
			e.Menu.MenuItems.Clear();
			System.Windows.Forms.MenuItem item;
			if( info.Column == this.col取舍方法 )
			{
				EventHandler eh = new EventHandler(this.OnSet取舍方式);
				foreach( int val in this.repositoryItemComboBox1.Items )
				{
					item = new System.Windows.Forms.MenuItem("选择项都设置为:" + this.Get取舍描述( val ) +"(&" + val +")",eh);
					e.Menu.MenuItems.Add(item);
				}
            }
            else if (info.Column == this.col小数位数)
            {
                EventHandler eh = new EventHandler(this.OnSet小数位数);
                // Offers 0 to 4, although the cell mask accepts any single digit.
                for (int i = 0; i <= 4; i++)
                {
                    item = new System.Windows.Forms.MenuItem("选择项都设置为:&" + i, eh);
                    e.Menu.MenuItems.Add(item);
                }
            }
			e.Allow = true;
		}


		internal bool Modified
		{
			get
			{
				// Reading this property commits any open edit first.
				this.EndEdit();
				return Utility.IsDataTableModified(this.m_dataset.计量单位表);				
			}
		}
	}
}
