/*
 * Edits one category's rows of the ration range table in a grid bound to a private typed dataset.
 * Initial must run first: it loads that category's rows ordered by start code and makes the
 * category the default for rows the user adds. Modified and SaveData both flush the open cell
 * editor before they look at the table, and SaveData writes the changes through the caller's
 * transaction.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using NorvaNia;

namespace brareria
{
	/// <summary>
	/// 造价指标定额范围表中某一类别(管道、电缆、光缆)的定额编号范围的编辑
	/// </summary>
	internal class CalCostMarkerRationControl : System.Windows.Forms.UserControl
	{
		private DevExpress.XtraGrid.GridControl gridControl1;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
		private DevExpress.XtraGrid.Columns.GridColumn col起始定额编号;
		private DevExpress.XtraGrid.Columns.GridColumn col终止定额编号;
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit编号;
		private CalCostMarkerDataset m_dataset;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public CalCostMarkerRationControl()
		{
			// 该调用是 Windows.Forms 窗体设计器所必需的。
			InitializeComponent();

			// Blank defaults let a new row start with empty codes instead of nulls.
			CalCostMarkerDataset.造价指标定额范围表DataTable mainTable = m_dataset.造价指标定额范围表;
			mainTable.起始定额编号Column.DefaultValue = "";
			mainTable.终止定额编号Column.DefaultValue = "";
			// New rows get negative IDs so they cannot collide with the IDs loaded from the library.
			mainTable.IIDColumn.AutoIncrementStep = -1;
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
			this.m_dataset = new CalCostMarkerDataset();
			this.gridControl1 = new DevExpress.XtraGrid.GridControl();
			this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.col起始定额编号 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemTextEdit编号 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			this.col终止定额编号 = new DevExpress.XtraGrid.Columns.GridColumn();
			((System.ComponentModel.ISupportInitialize)(this.m_dataset)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit编号)).BeginInit();
			this.SuspendLayout();
			// 
			// m_dataset
			// 
			this.m_dataset.DataSetName = "CalCostMarkerDataset";
			this.m_dataset.Locale = new System.Globalization.CultureInfo("en-US");
			this.m_dataset.Namespace = "http://tempuri.org/CalCostMarkerDataset.xsd";
			// 
			// gridControl1
			// 
			this.gridControl1.DataMember = "造价指标定额范围表";
			this.gridControl1.DataSource = this.m_dataset;
			this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridControl1.EmbeddedNavigator.Buttons.Append.Visible = false;
			this.gridControl1.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
			this.gridControl1.EmbeddedNavigator.Buttons.Edit.Visible = false;
			this.gridControl1.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
			this.gridControl1.MainView = this.gridView1;
			this.gridControl1.Name = "gridControl1";
			this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
																												   this.repositoryItemTextEdit编号});
			this.gridControl1.Size = new System.Drawing.Size(496, 248);
			this.gridControl1.TabIndex = 0;
			this.gridControl1.Text = "gridControl1";
			this.gridControl1.UseEmbeddedNavigator = true;
			// 
			// gridView1
			// 
			this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
																							 this.col起始定额编号,
																							 this.col终止定额编号});
			this.gridView1.Name = "gridView1";
			this.gridView1.OptionsCustomization.AllowGroup = false;
			this.gridView1.OptionsMenu.EnableColumnMenu = false;
			this.gridView1.OptionsMenu.EnableFooterMenu = false;
			this.gridView1.OptionsMenu.EnableGroupPanelMenu = false;
			this.gridView1.OptionsNavigation.AutoFocusNewRow = true;
			this.gridView1.OptionsNavigation.EnterMoveNextColumn = true;
			this.gridView1.OptionsSelection.MultiSelect = true;
			this.gridView1.OptionsView.ShowGroupPanel = false;
			this.gridView1.OptionsView.ShowNewItemRow = true;
			// 
			// col起始定额编号
			// 
			this.col起始定额编号.Caption = "起始定额编号";
			this.col起始定额编号.ColumnEdit = this.repositoryItemTextEdit编号;
			this.col起始定额编号.FieldName = "起始定额编号";
			this.col起始定额编号.Name = "col起始定额编号";
			this.col起始定额编号.VisibleIndex = 0;
			this.col起始定额编号.Width = 200;
			// 
			// repositoryItemTextEdit编号
			// 
			this.repositoryItemTextEdit编号.AutoHeight = false;
			this.repositoryItemTextEdit编号.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.repositoryItemTextEdit编号.Name = "repositoryItemTextEdit编号";
			this.repositoryItemTextEdit编号.Enter += new System.EventHandler(this.repositoryItemTextEdit编号_Enter);
			// 
			// col终止定额编号
			// 
			this.col终止定额编号.Caption = "终止定额编号";
			this.col终止定额编号.ColumnEdit = this.repositoryItemTextEdit编号;
			this.col终止定额编号.FieldName = "终止定额编号";
			this.col终止定额编号.Name = "col终止定额编号";
			this.col终止定额编号.VisibleIndex = 1;
			this.col终止定额编号.Width = 200;
			// 
			// CalCostMarkerRationControl
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.gridControl1});
			this.Name = "CalCostMarkerRationControl";
			this.Size = new System.Drawing.Size(496, 248);
			((System.ComponentModel.ISupportInitialize)(this.m_dataset)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit编号)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// 读入类别为strType(管道、电缆、光缆)的定额范围；新增的行属于该类别
		/// </summary>
		internal void Initial(string strType)
		{
			CalCostMarkerDataset.造价指标定额范围表DataTable mainTable = m_dataset.造价指标定额范围表;
			// The default only affects rows added afterwards, so each row the user adds in the
			// grid gets this category, e.g. 光缆 after Initial("光缆").
			mainTable.类别Column.DefaultValue = strType;

			OleDbDataAdapter adapter = Tool.GetRationDataAdapter(
				"Select * From 造价指标定额范围表 Where 类别=? Order By 起始定额编号");
			// OleDb binds ? placeholders by position, so the parameter name is not used for
			// matching.
			adapter.SelectCommand.Parameters.Add(new OleDbParameter("类别", strType));
			adapter.Fill(mainTable);
		}

		/// <summary>
		/// Writes the added, changed and deleted ranges inside the caller's transaction; committing
		/// or rolling back is left to the caller.
		/// </summary>
		internal void SaveData(OleDbTransaction trans)
		{
			EndEdit();
			LANBERIO.OleDbCommandGenerator scmdGenerator = new LANBERIO.OleDbCommandGenerator(
				m_dataset.造价指标定额范围表);
			scmdGenerator.AutoIncField = "IID";
			scmdGenerator.SetAutoIncFieldAsPKField();
			scmdGenerator.Execute(trans, true);
		}

		private void EndEdit()
		{
			// Closing the cell editor moves its text into the view before the binding position is
			// re-set.
			gridView1.CloseEditor();
			CurrencyManager cm = (CurrencyManager)BindingContext[m_dataset, "造价指标定额范围表"];
			// Re-assigning the current position pushes the pending grid edit into the DataRow.
			cm.Position = cm.Position;
		}

		private void repositoryItemTextEdit编号_Enter(object sender, System.EventArgs e)
		{
			Utility.SetControlImeMode( sender );
		}

		internal bool Modified
		{
			get
			{
				// Flushing first counts a value still in the open editor as a change, so reading
				// this property also closes the editor.
				EndEdit();
				return Utility.IsDataTableModified(m_dataset.造价指标定额范围表);
			}
		}
	}
}
