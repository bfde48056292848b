/*
 * A user control lists the rows of one category of a coefficient table in a banded grid, loads
 * them by that category and writes changes back inside a transaction the caller supplies. The
 * constructor sets empty-string defaults and a negative ID step. Initial must then run with Tag
 * holding the category string: it sets the per-category coefficient defaults and fills the table.
 * While rows are edited, BeforeLeaveRow stops the user leaving a row whose start or end code is
 * blank. SaveData and Modified both first push any open edit into the DataRow through EndEdit.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using NorvaNia;

namespace brareria
{
	internal class 新拆更扩系数Control : System.Windows.Forms.UserControl
	{
		private DevExpress.XtraGrid.GridControl gridControl1;
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridView bandedGridView1;
		private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand1;
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn col起始编号;
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn col终止编号;
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn col说明;
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn col人工系数;
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn col机械系数;
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn col材料系数;
		private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand2;
		private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand3;
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit说明;
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit编号;
		private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEdit系数;
		/// <summary>
		/// The single table the grid binds to through DataMember; every method here reads or writes
		/// this dataset's table.
		/// </summary>
		private 新拆更扩系数Dataset m_dataset;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// InitializeComponent creates m_dataset, so the column defaults set below must come after
		/// it.
		/// </summary>
		public 新拆更扩系数Control()
		{
			// 该调用是 Windows.Forms 窗体设计器所必需的。
			InitializeComponent();

			新拆更扩系数Dataset.拆扩更系数表DataTable mainTable =
				m_dataset.拆扩更系数表;
			// Empty strings instead of DBNull let the range checks call Trim on new rows without
			// failing.
			mainTable.起始编号Column.DefaultValue = "";
			mainTable.终止编号Column.DefaultValue = "";
			mainTable.说明Column.DefaultValue = "";
			// 根据ID降序排列
			mainTable.IDColumn.AutoIncrementStep = -1;
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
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
		private void InitializeComponent()
		{
			this.m_dataset = new 新拆更扩系数Dataset();
			this.gridControl1 = new DevExpress.XtraGrid.GridControl();
			this.bandedGridView1 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridView();
			this.gridBand1 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
			this.col起始编号 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.repositoryItemTextEdit编号 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			this.col终止编号 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.gridBand2 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
			this.col人工系数 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.repositoryItemSpinEdit系数 = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
			this.col机械系数 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.col材料系数 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.gridBand3 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
			this.col说明 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.repositoryItemTextEdit说明 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			((System.ComponentModel.ISupportInitialize)(this.m_dataset)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bandedGridView1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit编号)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit系数)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit说明)).BeginInit();
			this.SuspendLayout();
			// 
			// m_dataset
			// 
			this.m_dataset.DataSetName = "新拆更扩系数Dataset";
			this.m_dataset.Locale = new System.Globalization.CultureInfo("en-US");
			this.m_dataset.Namespace = "http://tempuri.org/新拆更扩系数Dataset.xsd";
			// 
			// gridControl1
			// 
			this.gridControl1.DataMember = "拆扩更系数表";
			this.gridControl1.DataSource = this.m_dataset;
			this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridControl1.EmbeddedNavigator.Buttons.Append.Visible = false;
			this.gridControl1.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
			this.gridControl1.EmbeddedNavigator.Buttons.Edit.Visible = false;
			this.gridControl1.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
			this.gridControl1.MainView = this.bandedGridView1;
			this.gridControl1.Name = "gridControl1";
			this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
																											   this.repositoryItemTextEdit说明,
																											   this.repositoryItemTextEdit编号,
																											   this.repositoryItemSpinEdit系数});
			this.gridControl1.Size = new System.Drawing.Size(680, 264);
			this.gridControl1.Styles.AddReplace("HeaderPanel", new DevExpress.Utils.ViewStyleEx("HeaderPanel", "Grid", "", true, false, false, DevExpress.Utils.HorzAlignment.Center, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.SystemColors.Control, System.Drawing.SystemColors.ControlText, System.Drawing.Color.Empty, System.Drawing.Drawing2D.LinearGradientMode.Horizontal));
			this.gridControl1.Styles.AddReplace("BandPanel", new DevExpress.Utils.ViewStyleEx("BandPanel", "Grid", new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold), "", true, false, false, DevExpress.Utils.HorzAlignment.Center, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.SystemColors.Control, System.Drawing.SystemColors.ControlText, System.Drawing.Color.Empty, System.Drawing.Drawing2D.LinearGradientMode.Horizontal));
			this.gridControl1.TabIndex = 0;
			this.gridControl1.Text = "gridControl1";
			this.gridControl1.UseEmbeddedNavigator = true;
			// 
			// bandedGridView1
			// 
			this.bandedGridView1.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
																									   this.gridBand1,
																									   this.gridBand2,
																									   this.gridBand3});
			this.bandedGridView1.Columns.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] {
																												  this.col起始编号,
																												  this.col终止编号,
																												  this.col人工系数,
																												  this.col机械系数,
																												  this.col材料系数,
																												  this.col说明});
			this.bandedGridView1.FixedLineWidth = 1;
			this.bandedGridView1.Name = "bandedGridView1";
			this.bandedGridView1.OptionsBehavior.ShowAllTableValuesInFilterPopup = true;
			this.bandedGridView1.OptionsBehavior.ShowEditorOnMouseUp = true;
			this.bandedGridView1.OptionsCustomization.AllowGroup = false;
			this.bandedGridView1.OptionsMenu.EnableColumnMenu = false;
			this.bandedGridView1.OptionsMenu.EnableFooterMenu = false;
			this.bandedGridView1.OptionsMenu.EnableGroupPanelMenu = false;
			this.bandedGridView1.OptionsNavigation.AutoFocusNewRow = true;
			this.bandedGridView1.OptionsNavigation.EnterMoveNextColumn = true;
			this.bandedGridView1.OptionsSelection.InvertSelection = true;
			this.bandedGridView1.OptionsSelection.MultiSelect = true;
			this.bandedGridView1.OptionsView.ColumnAutoWidth = false;
			this.bandedGridView1.OptionsView.ShowDetailButtons = false;
			this.bandedGridView1.OptionsView.ShowGroupedColumns = false;
			this.bandedGridView1.OptionsView.ShowGroupPanel = false;
			this.bandedGridView1.OptionsView.ShowNewItemRow = true;
			this.bandedGridView1.BeforeLeaveRow += new DevExpress.XtraGrid.Views.Base.RowAllowEventHandler(this.bandedGridView1_BeforeLeaveRow);
			// 
			// gridBand1
			// 
			this.gridBand1.Caption = "编号";
			this.gridBand1.Columns.Add(this.col起始编号);
			this.gridBand1.Columns.Add(this.col终止编号);
			this.gridBand1.Name = "gridBand1";
			this.gridBand1.Width = 200;
			// 
			// col起始编号
			// 
			this.col起始编号.Caption = "起始";
			this.col起始编号.ColumnEdit = this.repositoryItemTextEdit编号;
			this.col起始编号.FieldName = "起始编号";
			this.col起始编号.Name = "col起始编号";
			this.col起始编号.Visible = true;
			this.col起始编号.Width = 100;
			// 
			// repositoryItemTextEdit编号
			// 
			this.repositoryItemTextEdit编号.AutoHeight = false;
			this.repositoryItemTextEdit编号.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.repositoryItemTextEdit编号.Name = "repositoryItemTextEdit编号";
			this.repositoryItemTextEdit编号.Enter += new System.EventHandler(this.repositoryItemTextEdit编号_Enter);
			// 
			// col终止编号
			// 
			this.col终止编号.Caption = "终止";
			this.col终止编号.ColumnEdit = this.repositoryItemTextEdit编号;
			this.col终止编号.FieldName = "终止编号";
			this.col终止编号.Name = "col终止编号";
			this.col终止编号.Visible = true;
			this.col终止编号.Width = 100;
			// 
			// gridBand2
			// 
			this.gridBand2.Caption = "系数";
			this.gridBand2.Columns.Add(this.col人工系数);
			this.gridBand2.Columns.Add(this.col机械系数);
			this.gridBand2.Columns.Add(this.col材料系数);
			this.gridBand2.Name = "gridBand2";
			this.gridBand2.Width = 180;
			// 
			// col人工系数
			// 
			this.col人工系数.Caption = "人工";
			this.col人工系数.ColumnEdit = this.repositoryItemSpinEdit系数;
			this.col人工系数.FieldName = "人工系数";
			this.col人工系数.Name = "col人工系数";
			this.col人工系数.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(((((DevExpress.XtraGrid.Columns.ColumnOptions.CanFocused | DevExpress.XtraGrid.Columns.ColumnOptions.CanSorted) 
				| DevExpress.XtraGrid.Columns.ColumnOptions.ShowInCustomizationForm) 
				| DevExpress.XtraGrid.Columns.ColumnOptions.NonEditable) 
				| DevExpress.XtraGrid.Columns.ColumnOptions.CanShowEditor)));
			this.col人工系数.Visible = true;
			this.col人工系数.Width = 60;
			// 
			// repositoryItemSpinEdit系数
			// 
			this.repositoryItemSpinEdit系数.AutoHeight = false;
			this.repositoryItemSpinEdit系数.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																													new DevExpress.XtraEditors.Controls.EditorButton()});
			this.repositoryItemSpinEdit系数.DisplayFormat.FormatString = "G0";
			this.repositoryItemSpinEdit系数.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.repositoryItemSpinEdit系数.EditFormat.FormatString = "G0";
			this.repositoryItemSpinEdit系数.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.repositoryItemSpinEdit系数.Increment = new System.Decimal(new int[] {
																						 1,
																						 0,
																						 0,
																						 65536});
			this.repositoryItemSpinEdit系数.MaxValue = new System.Decimal(new int[] {
																					 99,
																					 0,
																					 0,
																					 65536});
			this.repositoryItemSpinEdit系数.Name = "repositoryItemSpinEdit系数";
			this.repositoryItemSpinEdit系数.UseCtrlIncrement = true;
			this.repositoryItemSpinEdit系数.Enter += new System.EventHandler(this.repositoryItemTextEdit编号_Enter);
			// 
			// col机械系数
			// 
			this.col机械系数.Caption = "机械";
			this.col机械系数.ColumnEdit = this.repositoryItemSpinEdit系数;
			this.col机械系数.FieldName = "机械系数";
			this.col机械系数.Name = "col机械系数";
			this.col机械系数.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(((((DevExpress.XtraGrid.Columns.ColumnOptions.CanFocused | DevExpress.XtraGrid.Columns.ColumnOptions.CanSorted) 
				| DevExpress.XtraGrid.Columns.ColumnOptions.ShowInCustomizationForm) 
				| DevExpress.XtraGrid.Columns.ColumnOptions.NonEditable) 
				| DevExpress.XtraGrid.Columns.ColumnOptions.CanShowEditor)));
			this.col机械系数.Visible = true;
			this.col机械系数.Width = 60;
			// 
			// col材料系数
			// 
			this.col材料系数.Caption = "材料";
			this.col材料系数.ColumnEdit = this.repositoryItemSpinEdit系数;
			this.col材料系数.FieldName = "材料系数";
			this.col材料系数.Name = "col材料系数";
			this.col材料系数.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(((((DevExpress.XtraGrid.Columns.ColumnOptions.CanFocused | DevExpress.XtraGrid.Columns.ColumnOptions.CanSorted) 
				| DevExpress.XtraGrid.Columns.ColumnOptions.ShowInCustomizationForm) 
				| DevExpress.XtraGrid.Columns.ColumnOptions.NonEditable) 
				| DevExpress.XtraGrid.Columns.ColumnOptions.CanShowEditor)));
			this.col材料系数.Visible = true;
			this.col材料系数.Width = 60;
			// 
			// gridBand3
			// 
			this.gridBand3.Caption = "说明";
			this.gridBand3.Columns.Add(this.col说明);
			this.gridBand3.Name = "gridBand3";
			this.gridBand3.Width = 250;
			// 
			// col说明
			// 
			this.col说明.Caption = "说明";
			this.col说明.ColumnEdit = this.repositoryItemTextEdit说明;
			this.col说明.FieldName = "说明";
			this.col说明.Name = "col说明";
			this.col说明.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(((((DevExpress.XtraGrid.Columns.ColumnOptions.CanFocused | DevExpress.XtraGrid.Columns.ColumnOptions.CanSorted) 
				| DevExpress.XtraGrid.Columns.ColumnOptions.ShowInCustomizationForm) 
				| DevExpress.XtraGrid.Columns.ColumnOptions.NonEditable) 
				| DevExpress.XtraGrid.Columns.ColumnOptions.CanShowEditor)));
			this.col说明.Visible = true;
			this.col说明.Width = 250;
			// 
			// repositoryItemTextEdit说明
			// 
			this.repositoryItemTextEdit说明.AutoHeight = false;
			this.repositoryItemTextEdit说明.Name = "repositoryItemTextEdit说明";
			// 
			// 新拆更扩系数Control
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.gridControl1});
			this.Name = "新拆更扩系数Control";
			this.Size = new System.Drawing.Size(680, 264);
			((System.ComponentModel.ISupportInitialize)(this.m_dataset)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bandedGridView1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit编号)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit系数)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit说明)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		public void Initial()
		{
			// Without a category tag nothing is loaded and new rows get no category default.
			if (Tag == null)
			{
				return;
			}
			// A Tag that is not a string throws InvalidCastException here.
			string sTag = (string)Tag;
			新拆更扩系数Dataset.拆扩更系数表DataTable mainTable = m_dataset.拆扩更系数表;
			mainTable.标志Column.DefaultValue = sTag;

			// The material default stays 1 unless the tag is CL or CB, which set it to 0. For KJ,
			// the defaults are labour 1.1, machinery 1.1 and material 1.
			decimal decZeroValue = 1;
			decimal decDefaultValue = 1;
			decimal decDefaultValue1 = 1;
			// GH gives the same defaults as KJ. NN and any unlisted tag keep all three at 1. For
			// CB the result is labour 0.5, machinery 0.5 and material 0.
			switch(sTag)
			{
				case "KJ":
					decDefaultValue = 1.1m;
					decDefaultValue1 = decDefaultValue;
					break;
				case "GH":
					decDefaultValue = 1.1m;
					decDefaultValue1 = decDefaultValue;
					break;
				case "CL":
				case "CB":
					decZeroValue = 0;
					decDefaultValue = 0.5m;
					decDefaultValue1 = decDefaultValue;
					break;
				case "NN":
					break;
			}

			// Defaults must be set before Fill, so that they apply to rows the user adds
			// afterwards.
			mainTable.机械系数Column.DefaultValue = decDefaultValue1;
			mainTable.材料系数Column.DefaultValue = decZeroValue;
			mainTable.人工系数Column.DefaultValue = decDefaultValue;

			// OleDb matches the ? placeholder by position, so the order in which parameters are
			// added matters, not their names.
			OleDbDataAdapter adapter = NorvaNia.Tool.GetRationDataAdapter(
				"Select * From 拆扩更系数表 " +
				"Where 标志=? Order By 起始编号");
			adapter.SelectCommand.Parameters.Add(new OleDbParameter("标志", sTag));
			// Fill puts the fetched rows into the table the grid is already bound to, so they
			// appear without rebinding.
			adapter.Fill(mainTable);
		}

		internal void SaveData(OleDbTransaction trans)
		{
			// Flush the open cell editor first, or the value being typed is not saved.
			EndEdit();
			LANBERIO.OleDbCommandGenerator scmdGenerator = new LANBERIO.OleDbCommandGenerator(
				m_dataset.拆扩更系数表);
			// ID is the auto-increment key the generator uses to match rows; new rows carry
			// negative temporary IDs from the step of -1 set in the constructor.
			scmdGenerator.AutoIncField = "ID";
			scmdGenerator.SetAutoIncFieldAsPKField();
			scmdGenerator.Execute(trans, true);

		}
		private void EndEdit()
		{
			// CloseEditor posts the active cell editor's value to the view before the position is
			// re-assigned.
			bandedGridView1.CloseEditor();
			CurrencyManager cm = (CurrencyManager)BindingContext[m_dataset.拆扩更系数表];
			// Re-assigning the current position pushes the pending grid edit into the DataRow, so
			// the save and the modified check see the latest value.
			cm.Position = cm.Position;
		}

		/// <summary>
		/// Both the code editor and the coefficient spin editor use this handler, so entering
		/// either one sets the IME mode of the editor through Utility.
		/// </summary>
		private void repositoryItemTextEdit编号_Enter(object sender, System.EventArgs e)
		{
			Utility.SetControlImeMode( sender );
		}

		private void bandedGridView1_BeforeLeaveRow(object sender, DevExpress.XtraGrid.Views.Base.RowAllowEventArgs e)
		{
			新拆更扩系数Dataset.拆扩更系数表Row mainRow = bandedGridView1.GetDataRow( e.RowHandle )
				as 新拆更扩系数Dataset.拆扩更系数表Row;
			// The new-item row is still detached while it is being typed; it is checked here too,
			// once anything is typed into it: the grid drops it untouched when it is left.
			if ( mainRow == null )
			{
				return;
			}
			if ( mainRow.RowState == DataRowState.Detached )
			{
				// A detached row counts as typed when any column that is not auto-increment
				// differs from its default. For example, typing only 说明 = "x" differs from "", so
				// a blank start code then blocks leaving the row.
				bool bTyped = false;
				foreach ( DataColumn col in mainRow.Table.Columns )
				{
					bTyped |= !col.AutoIncrement && !object.Equals( mainRow[col], col.DefaultValue );
				}
				if ( !bTyped )
				{
					return;
				}
			}

			// Both checks run on purpose, so if both ends are empty the user gets two messages and
			// still cannot leave the row.
			if ( mainRow.起始编号.Trim().Length == 0 )
			{
				e.Allow = false;
				MessageBox.Show(this, "起始编号不能为空!", "错误");
			}
			if ( mainRow.终止编号.Trim().Length == 0 )
			{
				e.Allow = false;
				MessageBox.Show(this, "终止编号不能为空!", "错误");
			}
		}

		/// <summary>
		/// Reading this commits any pending edit first.
		/// </summary>
		internal bool Modified
		{
			get
			{
				EndEdit();
				// The check reads the DataTable state, which is why EndEdit runs just before it.
				return Utility.IsDataTableModified(m_dataset.拆扩更系数表);
			}
		}
	}
}
