/*
 * Loads the compensation cost rows for GlobalVariant.m_nCurrentSPID into a grid for editing, and
 * saves them back. IsInRation picks both the key column and the OleDb connection, so it has to be
 * set before Load fills m_dt, gives its columns defaults and binds the grid. Editing 数量 or 单价
 * recomputes 合价 in that row. UpdateDatabase first calls CheckEdit to flush the pending edit, then
 * replaces the stored rows in one transaction. DeleteRow only marks rows in m_dt, so the database
 * changes on the next save.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using LANBERIO;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors.Repository;

namespace brareria.VelvaFen
{
	/// <summary>
	/// 赔补费用明细
	/// </summary>
	public class CompensationTemplate : panelBaseControl
	{
		protected DevExpress.XtraGrid.GridControl gridControl1;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
		private DevExpress.XtraGrid.Columns.GridColumn col序号;
		private DevExpress.XtraGrid.Columns.GridColumn col费用名称;
		private DevExpress.XtraGrid.Columns.GridColumn col单位;
		private DevExpress.XtraGrid.Columns.GridColumn col数量;
		private DevExpress.XtraGrid.Columns.GridColumn col单价;
		private DevExpress.XtraGrid.Columns.GridColumn col合价;
		private DevExpress.XtraGrid.Columns.GridColumn col备注;
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
		private DevExpress.XtraEditors.Repository.RepositoryItemCalcEdit repositoryItemCalcEdit1;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Holds the loaded rows and serves as the grid's data source. It stays null until Load
		/// fills it, and stays null if the query fails.
		/// </summary>
		private System.Data.DataTable m_dt = null;
		/// <summary>
		/// Defaults to true, so a control whose IsInRation is never set reads and writes through
		/// the ration connection, keyed by 信息ID.
		/// </summary>
		private bool m_bIsInRation = true;
		/// <summary>
		/// Filled by SaveDisplayData during a project-mode save. It stays 0 until such a save runs.
		/// </summary>
		public decimal m_dTotal = 0;

		public CompensationTemplate()
		{
			InitializeComponent();
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				gridControl1.Dispose();
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// 设计器支持所需的方法 - 不要使用代码编辑器 
		/// 修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.gridControl1 = new DevExpress.XtraGrid.GridControl();
			this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.col序号 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.col费用名称 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			this.col单位 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.col数量 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemCalcEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCalcEdit();
			this.col单价 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.col合价 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.col备注 = new DevExpress.XtraGrid.Columns.GridColumn();
			((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCalcEdit1)).BeginInit();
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
																												 this.repositoryItemCalcEdit1});
			this.gridControl1.Size = new System.Drawing.Size(480, 354);
			this.gridControl1.Styles.AddReplace("ColumnFilterButtonActive", new DevExpress.Utils.ViewStyleEx("ColumnFilterButtonActive", "Grid", System.Drawing.SystemColors.Control, System.Drawing.Color.Blue, System.Drawing.SystemColors.ControlLightLight, System.Drawing.Drawing2D.LinearGradientMode.Horizontal));
			this.gridControl1.TabIndex = 5;
			this.gridControl1.Text = "gridControl1";
			this.gridControl1.UseEmbeddedNavigator = true;
			// 
			// gridView1
			// 
			this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
																							 this.col序号,
																							 this.col费用名称,
																							 this.col单位,
																							 this.col数量,
																							 this.col单价,
																							 this.col合价,
																							 this.col备注});
			this.gridView1.FixedLineWidth = 1;
			this.gridView1.GridControl = this.gridControl1;
			this.gridView1.Name = "gridView1";
			this.gridView1.OptionsBehavior.ShowAllTableValuesInFilterPopup = true;
			this.gridView1.OptionsBehavior.ShowEditorOnMouseUp = true;
			this.gridView1.OptionsCustomization.AllowFilter = false;
			this.gridView1.OptionsCustomization.AllowGroup = false;
			this.gridView1.OptionsMenu.EnableColumnMenu = false;
			this.gridView1.OptionsMenu.EnableFooterMenu = false;
			this.gridView1.OptionsMenu.EnableGroupPanelMenu = false;
			this.gridView1.OptionsNavigation.AutoFocusNewRow = true;
			this.gridView1.OptionsNavigation.EnterMoveNextColumn = true;
			this.gridView1.OptionsSelection.InvertSelection = true;
			this.gridView1.OptionsSelection.MultiSelect = true;
			this.gridView1.OptionsView.ColumnAutoWidth = false;
			this.gridView1.OptionsView.ShowFilterPanel = false;
			this.gridView1.OptionsView.ShowFooter = true;
			this.gridView1.OptionsView.ShowGroupPanel = false;
			this.gridView1.OptionsView.ShowNewItemRow = true;
			this.gridView1.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridView1_CellValueChanged);
			// 
			// col序号
			// 
			this.col序号.Caption = "序号";
			this.col序号.DisplayFormat.FormatString = "N0";
			this.col序号.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.col序号.FieldName = "序号";
			this.col序号.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
			this.col序号.Name = "col序号";
			this.col序号.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)((((((DevExpress.XtraGrid.Columns.ColumnOptions.CanMoved | DevExpress.XtraGrid.Columns.ColumnOptions.CanFiltered) 
				| DevExpress.XtraGrid.Columns.ColumnOptions.CanSorted) 
				| DevExpress.XtraGrid.Columns.ColumnOptions.Visible) 
				| DevExpress.XtraGrid.Columns.ColumnOptions.CanFocused) 
				| DevExpress.XtraGrid.Columns.ColumnOptions.ShowViewCaption)));
			this.col序号.Width = 50;
			// 
			// col费用名称
			// 
			this.col费用名称.Caption = "费用名称";
			this.col费用名称.ColumnEdit = this.repositoryItemTextEdit1;
			this.col费用名称.FieldName = "费用名称";
			this.col费用名称.Name = "col费用名称";
			this.col费用名称.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(((DevExpress.XtraGrid.Columns.ColumnOptions.CanFiltered | DevExpress.XtraGrid.Columns.ColumnOptions.CanSorted) 
				| DevExpress.XtraGrid.Columns.ColumnOptions.ShowViewCaption)));
			this.col费用名称.VisibleIndex = 0;
			this.col费用名称.Width = 140;
			// 
			// repositoryItemTextEdit1
			// 
			this.repositoryItemTextEdit1.AutoHeight = false;
			this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
			// 
			// col单位
			// 
			this.col单位.Caption = "单位";
			this.col单位.ColumnEdit = this.repositoryItemTextEdit1;
			this.col单位.FieldName = "单位";
			this.col单位.Name = "col单位";
			this.col单位.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(((DevExpress.XtraGrid.Columns.ColumnOptions.CanFiltered | DevExpress.XtraGrid.Columns.ColumnOptions.CanSorted) 
				| DevExpress.XtraGrid.Columns.ColumnOptions.ShowViewCaption)));
			this.col单位.VisibleIndex = 1;
			this.col单位.Width = 65;
			// 
			// col数量
			// 
			this.col数量.Caption = "数量";
			this.col数量.ColumnEdit = this.repositoryItemCalcEdit1;
			this.col数量.DisplayFormat.FormatString = "g0";
			this.col数量.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.col数量.FieldName = "数量";
			this.col数量.Name = "col数量";
			this.col数量.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(((DevExpress.XtraGrid.Columns.ColumnOptions.CanFiltered | DevExpress.XtraGrid.Columns.ColumnOptions.CanSorted) 
				| DevExpress.XtraGrid.Columns.ColumnOptions.ShowViewCaption)));
			this.col数量.VisibleIndex = 2;
			this.col数量.Width = 65;
			// 
			// repositoryItemCalcEdit1
			// 
			this.repositoryItemCalcEdit1.AutoHeight = false;
			this.repositoryItemCalcEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																												 new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Plus)});
			this.repositoryItemCalcEdit1.DisplayFormat.FormatString = "g0";
			this.repositoryItemCalcEdit1.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.repositoryItemCalcEdit1.EditFormat.FormatString = "g0";
			this.repositoryItemCalcEdit1.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.repositoryItemCalcEdit1.Name = "repositoryItemCalcEdit1";
			this.repositoryItemCalcEdit1.Enter += new System.EventHandler(this.repositoryItemCalcEdit1_Enter);
			// 
			// col单价
			// 
			this.col单价.Caption = "单价";
			this.col单价.ColumnEdit = this.repositoryItemCalcEdit1;
			this.col单价.DisplayFormat.FormatString = "g0";
			this.col单价.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.col单价.FieldName = "单价";
			this.col单价.Name = "col单价";
			this.col单价.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(((DevExpress.XtraGrid.Columns.ColumnOptions.CanFiltered | DevExpress.XtraGrid.Columns.ColumnOptions.CanSorted) 
				| DevExpress.XtraGrid.Columns.ColumnOptions.ShowViewCaption)));
			this.col单价.VisibleIndex = 3;
			this.col单价.Width = 90;
			// 
			// col合价
			// 
			this.col合价.Caption = "合价";
			this.col合价.DisplayFormat.FormatString = "g0";
			this.col合价.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.col合价.FieldName = "合价";
			this.col合价.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Right;
			this.col合价.Name = "col合价";
			this.col合价.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(((((DevExpress.XtraGrid.Columns.ColumnOptions.CanMoved | DevExpress.XtraGrid.Columns.ColumnOptions.CanSorted) 
				| DevExpress.XtraGrid.Columns.ColumnOptions.ShowInCustomizationForm) 
				| DevExpress.XtraGrid.Columns.ColumnOptions.ShowViewCaption) 
				| DevExpress.XtraGrid.Columns.ColumnOptions.NonEditable)));
			this.col合价.SummaryItem.DisplayFormat = "合计={0:F03}";
			this.col合价.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
			this.col合价.VisibleIndex = 5;
			this.col合价.Width = 100;
			// 
			// col备注
			// 
			this.col备注.Caption = "备注";
			this.col备注.ColumnEdit = this.repositoryItemTextEdit1;
			this.col备注.FieldName = "备注";
			this.col备注.Name = "col备注";
			this.col备注.VisibleIndex = 4;
			this.col备注.Width = 120;
			// 
			// CompensationTemplate
			// 
			this.Controls.Add(this.gridControl1);
			this.Name = "CompensationTemplate";
			this.Size = new System.Drawing.Size(480, 354);
			this.Load += new System.EventHandler(this.ProjGuid_Compensation_Load);
			((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCalcEdit1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The same flag also picks the connection below, so the key column and the database always
		/// change together.
		/// </summary>
		private string PKID
		{
			get
			{
				return this.m_bIsInRation == false ? "单项工程ID" : "信息ID";
			}
		}

		private System.Data.OleDb.OleDbConnection CurrentConnection
		{
			get
			{
				return this.m_bIsInRation == false ? NorvaNia.Tool.ConnectionProject : NorvaNia.Tool.ConnectionRation;
			}
		}
		/// <summary>
		/// Setting this after Load does not reload m_dt. Later saves use the new key and
		/// connection, but the grid still holds rows read under the earlier mode.
		/// </summary>
		public bool IsInRation
		{
			get
			{
				return this.m_bIsInRation;
			}
			set
			{
				this.m_bIsInRation = value;
			}
		}
		private void ProjGuid_Compensation_Load(object sender, System.EventArgs e)
		{
			// Reset before anything else, so the control reports no changes even when loading
			// returns early or fails.
			this.IsModified = false;
			
			try
			{
				if(base.DesignMode)
				{
					return;
				}

				// Only the ration connection is opened here. In project mode the project
				// connection is used as it is.
				if(this.IsInRation != false)
				{
					// 如果数据库连接未打开，连接数据库
					if(NorvaNia.Tool.ConnectionRation.State != System.Data.ConnectionState.Open)
					{
						NorvaNia.Tool.OpenRationConnection();
					}
				}
				if(this.IsInRation == false)
				{
					// In project mode the navigator gives no delete button.
					this.gridControl1.EmbeddedNavigator.Buttons.Remove.Visible = false;
				}
				// Format index 1 is the key column and index 0 is the id, so key 信息ID with id 42
				// gives "Where 信息ID=42".
				System.Data.OleDb.OleDbDataAdapter da = new System.Data.OleDb.OleDbDataAdapter(
					string.Format("Select * From 赔补费明细表 Where {1}={0} Order by 序号 ASC", GlobalVariant.m_nCurrentSPID, PKID), this.CurrentConnection );
				m_dt = new System.Data.DataTable( "赔补费明细表" );
				da.Fill( m_dt );
				// Defaults keep new rows from holding nulls and bind them to the current step. 数量
				// is checked first, so it gets 1 even if it is numeric.
				foreach( System.Data.DataColumn col in m_dt.Columns )
				{
					if (col.ColumnName == "数量")
					{
						col.DefaultValue = 1;
						continue;
					}

					if( col.ColumnName == PKID )
					{
						col.DefaultValue = GlobalVariant.m_nCurrentSPID;
					}
					else if( col.DataType == typeof( string ) )
					{
						col.DefaultValue = "";
					}
					else
					{
						col.DefaultValue = 0;
					}
				}
			}
			catch( System.Exception ex)
			{
				// After a failure m_dt may still be null. The grid then has no source, and
				// CheckEdit and UpdateDatabase skip their work.
				MessageBox.Show( ex.Message );
			}

			// In design mode the method has already returned and this line is not reached.
			gridControl1.DataSource = m_dt;
			// Both read-only columns share one named style, so the single back colour below
			// applies to both.
			col合价.StyleName = col序号.StyleName = "自定义";
			{
				DevExpress.Utils.ViewStyle cs = new DevExpress.Utils.ViewStyle();
				gridControl1.Styles.Add(this.col合价.StyleName, cs);
				cs.BackColor = Utility.m_corlorReadOnlyBK;
			}
		}

		/// <summary>
		/// 告诉控件管理器用户对选中的数据做了修改操作
		/// </summary>
		public override void CheckEdit()
		{
			// Any exception is swallowed and IsModified stays false, so a failure here reads as no
			// changes.
			try
			{
				IsModified = false;
				if(this.m_dt != null && gridControl1.DataSource != null)
				{
					// Closing the editor and reassigning Position push the pending cell edit into
					// the DataTable before it is checked for changes.
					gridView1.CloseEditor();
					System.Windows.Forms.CurrencyManager cm = (System.Windows.Forms.CurrencyManager)this.BindingContext[this.m_dt];
					cm.Position = cm.Position;
					IsModified=Utility.IsDataTableModified( m_dt );
				}
			}
			catch
			{
			}
		}

		public override bool UpdateDatabase()
		{
			// With nothing loaded there is nothing to write, so the control counts as saved.
			if( this.m_dt == null || gridControl1.DataSource == null )
			{
				return true;
			}

			// Run first so the value still in the cell editor reaches m_dt before the view is
			// enumerated below.
			this.CheckEdit();
			// Saving removes every stored row for this key and reinserts each row in the view as
			// new, all in one transaction. Rows deleted in the grid are not in the view, so they
			// are not reinserted.
			System.Data.OleDb.OleDbTransaction trans = CurrentConnection.BeginTransaction();
			try
			{
				new System.Data.OleDb.OleDbCommand( "Delete From 赔补费明细表 Where " + PKID + "=" + GlobalVariant.m_nCurrentSPID, trans.Connection, trans ).ExecuteNonQuery();
				
				// Enumerating this DataView yields the rows the view currently holds, in its
				// order.
				DataView dv = this.gridView1.DataSource as DataView;

				OleDbCommandGenerator odcg = new OleDbCommandGenerator(m_dt);
				foreach( DataRowView drv in dv )
				{
					odcg.Execute(drv.Row, trans.Connection, trans, false, false, DataRowState.Added);
				}

				// The total is only recomputed in project mode. Otherwise m_dTotal keeps its
				// earlier value.
				if (!m_bIsInRation)
				{
					//计算该明细的数据
					brareria.LantaNor.TableTreatCls.SaveDisplayData(dv, trans, out m_dTotal);
				}

				trans.Commit();
				this.bModified = false;
			}
			catch( System.Exception ex )
			{
				trans.Rollback();
				// The transaction is already rolled back here, so the stored rows for this key are
				// as they were before the save.
				CommonForm.ShowExceptionInfoForm( 373, "更新赔补费数据出错", ex.Message );
				return false;
			}

			// Changes are accepted only after a commit, so a failed save keeps the edits marked as
			// modified.
			m_dt.AcceptChanges();
			return true;
		}

		private void gridView1_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
		{
			// 合价 is NonEditable, so this handler is the only code shown that writes it.
			if(e.Column == this.col数量 || e.Column == this.col单价)
			{
				System.Data.DataRow dr = gridView1.GetDataRow(e.RowHandle);
				if(dr == null)
				{
					return;
				}
				// Rounded to 3 places to match the F03 footer sum. For example, 单价 12.5 times 数量 2
				// gives 合价 25.000. The total is only recomputed when quantity or price changes.
				dr[col合价.FieldName] = GARLETORMath.Round(dr[col单价.FieldName], dr[col数量.FieldName], 3);
			}
		}

		public void DeleteRow()
		{
			int[] rows = this.gridView1.GetSelectedRows();
			// An empty selection still shows the prompt, and confirming it deletes nothing.
			if( rows == null )
			{
				return;
			}

			string strPrompt = "确定删除选中的数据项吗?";
			if( System.Windows.Forms.DialogResult.OK != System.Windows.Forms.MessageBox.Show( this, 
				strPrompt, 
				brareria.GlobalVariant.TitleString, 
				System.Windows.Forms.MessageBoxButtons.OKCancel, 
				System.Windows.Forms.MessageBoxIcon.Question ) )
			{
				return;
			}

			// BeginUpdate and EndUpdate bracket the deletions, so the grid redraws once rather
			// than once per row.
			this.gridView1.BeginUpdate();
			// Rows are collected before any deletion, because deleting shifts the row handles of
			// the selection.
			ArrayList rowsToDelete = new ArrayList( rows.Length );
			foreach(int hRow in rows)
			{
				System.Data.DataRow dr = this.gridView1.GetDataRow(hRow);
				if(dr != null)
				{
					rowsToDelete.Add( dr );
				}
			}

			foreach( System.Data.DataRow drDelete in rowsToDelete )
			{
				// Marks the row deleted in m_dt, which takes it out of the view. The next
				// UpdateDatabase then leaves it out of the reinsert.
				drDelete.Delete();
			}
			this.gridView1.EndUpdate();
		}

		private void repositoryItemCalcEdit1_Enter(object sender, System.EventArgs e)
		{
			// Set on entering the numeric editor shared by 数量 and 单价.
			Utility.SetControlImeMode( sender );
		}

	}
}
