/*
 * Shows the rows of two rate tables of the current fee bank in two grids, and saves both together.
 * Each table has its own adapter and DataTable, built from one select text that differs only in
 * the table ID parameter. HaveChanged commits the cell being edited in each grid through
 * EndGridEdit, and reports a change if either table has one. SaveItemData then writes table one
 * and then table two inside a single transaction, so a failure in the second update also undoes
 * the first. CancelChanges reverts both tables.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;

namespace brareria.OtherConstruct
{
	/// <summary>
	/// 施工人员调遣费: the rows of 施工队伍每人单程调遣费定额表 (upper grid) and 施工队伍调遣人数表 (lower
	/// grid) of the current fee bank, one grid row per stored row; only 费率值 can be edited. Both
	/// tables are saved in one transaction.
	/// </summary>
	public class JBudgetFeeCtrl_13_1 : JBudgetFeeCtrl
	{
		private System.Windows.Forms.DataGrid dataGrid1;
		private System.Windows.Forms.DataGridTableStyle ts1;
		private System.Windows.Forms.DataGridTextBoxColumn col名称1;
		private System.Windows.Forms.DataGridTextBoxColumn col条件1;
		private System.Windows.Forms.DataGridTextBoxColumn col基数1;
		private System.Windows.Forms.DataGridTextBoxColumn col费率值1;
		private System.Windows.Forms.DataGrid dataGrid2;
		private System.Windows.Forms.DataGridTableStyle ts2;
		private System.Windows.Forms.DataGridTextBoxColumn col名称2;
		private System.Windows.Forms.DataGridTextBoxColumn col条件2;
		private System.Windows.Forms.DataGridTextBoxColumn col基数2;
		private System.Windows.Forms.DataGridTextBoxColumn col费率值2;
		/// <summary>
		/// Bound to dataGrid1. It is assigned right before feeTable2, so both are null or both are
		/// filled.
		/// </summary>
		private DataTable feeTable1 = null;
		private DataTable feeTable2 = null;
		/// <summary>
		/// Kept for SaveItemData, which reuses its select command and bound parameters;
		/// oleDbDataAdapter2 does the same for the second table.
		/// </summary>
		private OleDbDataAdapter oleDbDataAdapter1 = null;
		private OleDbDataAdapter oleDbDataAdapter2 = null;
		private System.ComponentModel.Container components = null;

		public JBudgetFeeCtrl_13_1()
		{
			InitializeComponent();

			try
			{
				// 初始化成溶液，动态加载资源文件中的说明文本
				this.backgroundRTB.LoadFile(Assembly.GetAssembly(this.GetType()).GetManifestResourceStream("brareria.施工人员调遣费.rtf"),
					RichTextBoxStreamType.RichText);

				// The two ? are bound by position: table ID first, then fee bank ID. ID stays in the
				// select list so the command builder can derive the update.
				string strSqlSelect = "Select ID,表名ID,名称,条件,费率值,基数,费率库ID from 费率表表二 where 表名ID=? and 费率库ID=?";
				oleDbDataAdapter1 = NorvaNia.Tool.GetRationDataAdapter(strSqlSelect);
				oleDbDataAdapter1.SelectCommand.Parameters.AddWithValue("@表名ID", FeeBankInfo.FeeTableID("施工队伍每人单程调遣费定额表"));
				oleDbDataAdapter1.SelectCommand.Parameters.AddWithValue("@费率库ID", FeeBankInfo.feeBankID);
				OleDbCommandBuilder cb1 = new OleDbCommandBuilder(oleDbDataAdapter1);
				// Same select text, but a separate adapter and command, so each keeps its own
				// table ID parameter.
				oleDbDataAdapter2 = NorvaNia.Tool.GetRationDataAdapter(strSqlSelect);
				oleDbDataAdapter2.SelectCommand.Parameters.AddWithValue("@表名ID", FeeBankInfo.FeeTableID("施工队伍调遣人数表"));
				oleDbDataAdapter2.SelectCommand.Parameters.AddWithValue("@费率库ID", FeeBankInfo.feeBankID);
				OleDbCommandBuilder cb2 = new OleDbCommandBuilder(oleDbDataAdapter2);

				// The table names are the MappingNames of ts1 and ts2.
				DataTable tab1 = new DataTable("施工队伍每人单程调遣费定额表");
				oleDbDataAdapter1.Fill(tab1);
				DataTable tab2 = new DataTable("施工队伍调遣人数表");
				// A failure in either fill skips both assignments below, so neither table is
				// bound.
				oleDbDataAdapter2.Fill(tab2);
				// The rows of the library are only edited here, never added or removed.
				tab1.DefaultView.AllowNew = false;
				tab1.DefaultView.AllowDelete = false;
				tab2.DefaultView.AllowNew = false;
				tab2.DefaultView.AllowDelete = false;
				this.feeTable1 = tab1;
				this.feeTable2 = tab2;
				this.dataGrid1.DataSource = this.feeTable1;
				this.dataGrid2.DataSource = this.feeTable2;
				Utility.SetDataGridImeMode(this.dataGrid1);
				Utility.SetDataGridImeMode(this.dataGrid2);
			}
			catch(Exception e)
			{
				// If setup stopped before the assignments, both tables stay null and HaveChanged
				// returns false.
				MessageBox.Show(e.Message);
			}
		}

		public override void CancelChanges()
		{
			// 将更改退回
			this.feeTable1.RejectChanges();
			this.feeTable2.RejectChanges();
		}

		/// <summary>
		/// A page that could not read its rows has nothing to save.
		/// </summary>
		public override bool HaveChanged()
		{
			// Checking only feeTable1 is enough, because both tables are assigned one right after
			// the other with nothing between that can throw.
			if(this.feeTable1 == null)
			{
				return false;
			}
			// Pending cell edits are committed first, otherwise they would not appear in GetChanges.
			EndGridEdit(this.dataGrid1, this.ts1, this.feeTable1);
			EndGridEdit(this.dataGrid2, this.ts2, this.feeTable2);
			DataTable dt1 = this.feeTable1.GetChanges();
			DataTable dt2 = this.feeTable2.GetChanges();
			// Either table alone is enough for a change. With edits only in the lower grid, dt1 is
			// null and dt2 has rows, so the method returns true.
			if((dt1 == null || dt1.Rows.Count == 0) && (dt2 == null || dt2.Rows.Count == 0))
			{
				return false;
			}
			Trace.WriteLine("--------------------Changes occured in JBudgetFeeCtrl_13_1");
			return true;
		}

		/// <summary>
		/// Commits the cell of grid that is being edited into its row of tab.
		/// CurrentCell.ColumnNumber indexes the columns of ts, ordered 名称, 条件, 基数, 费率值, so an edit
		/// in 费率值 ends the style at index 3. A table with no rows is skipped, since it has no
		/// current row.
		/// </summary>
		private void EndGridEdit(DataGrid grid, DataGridTableStyle ts, DataTable tab)
		{
			if(tab.Rows.Count > 0 && grid.CurrentCell.ColumnNumber >= 0)
			{
				CurrencyManager cm = (CurrencyManager)this.BindingContext[grid.DataSource, grid.DataMember];
				// The false argument keeps the typed value. EndCurrentEdit then ends the row edit,
				// so the DataTable marks the row modified.
				grid.EndEdit(ts.GridColumnStyles[grid.CurrentCell.ColumnNumber], cm.Position, false);
				cm.EndCurrentEdit();
			}
		}

		public override void SaveItemData()
		{
			OleDbTransaction Trans = null;
			try
			{
				NorvaNia.Tool.OpenRationConnection();
				Trans = NorvaNia.Tool.ConnectionRation.BeginTransaction();
				// The update commands come from the select commands, so the transaction is set on
				// them before the builders are made.
				oleDbDataAdapter1.SelectCommand.Transaction = Trans;
				OleDbCommandBuilder cb1 = new OleDbCommandBuilder(oleDbDataAdapter1);
				// Table one is written first; if its update throws, table two is not tried.
				oleDbDataAdapter1.Update(this.feeTable1);
				oleDbDataAdapter2.SelectCommand.Transaction = Trans;
				OleDbCommandBuilder cb2 = new OleDbCommandBuilder(oleDbDataAdapter2);
				// A failure here also rolls back the rows already written for table one.
				oleDbDataAdapter2.Update(this.feeTable2);
				Trans.Commit();
			}
			catch(Exception e)
			{
				if(Trans != null)
				{
					// A rollback leaves the database unchanged. The tables keep the edited values.
					Trans.Rollback();
				}
				// The exception is handled here and not rethrown, so SaveItemData returns normally
				// after a failed save.
				CommonForm.ShowExceptionInfoForm(218, "施工人员调遣费", e.Message);
			}
		}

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
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.dataGrid1 = new System.Windows.Forms.DataGrid();
			this.ts1 = new System.Windows.Forms.DataGridTableStyle();
			this.col名称1 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.col条件1 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.col基数1 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.col费率值1 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGrid2 = new System.Windows.Forms.DataGrid();
			this.ts2 = new System.Windows.Forms.DataGridTableStyle();
			this.col名称2 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.col条件2 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.col基数2 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.col费率值2 = new System.Windows.Forms.DataGridTextBoxColumn();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid2)).BeginInit();
			this.SuspendLayout();
			// 
			// dataGrid1
			// 
			this.dataGrid1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.dataGrid1.CaptionText = "施工队伍每人单程调遣费定额表";
			this.dataGrid1.DataMember = "";
			this.dataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGrid1.Location = new System.Drawing.Point(0, 120);
			this.dataGrid1.Name = "dataGrid1";
			this.dataGrid1.Size = new System.Drawing.Size(600, 300);
			this.dataGrid1.TabIndex = 1;
			this.dataGrid1.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
																								  this.ts1});
			// 
			// ts1
			// 
			this.ts1.AllowSorting = false;
			this.ts1.DataGrid = this.dataGrid1;
			this.ts1.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
																								  this.col名称1,
																								  this.col条件1,
																								  this.col基数1,
																								  this.col费率值1});
			this.ts1.GridLineColor = System.Drawing.Color.DarkGreen;
			this.ts1.HeaderBackColor = System.Drawing.Color.AliceBlue;
			this.ts1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.ts1.MappingName = "施工队伍每人单程调遣费定额表";
			this.ts1.RowHeadersVisible = false;
			// 
			// col名称1
			// 
			this.col名称1.HeaderText = "名称";
			this.col名称1.MappingName = "名称";
			this.col名称1.ReadOnly = true;
			this.col名称1.Width = 195;
			// 
			// col条件1
			// 
			this.col条件1.HeaderText = "条件";
			this.col条件1.MappingName = "条件";
			this.col条件1.ReadOnly = true;
			this.col条件1.Width = 120;
			// 
			// col基数1
			// 
			this.col基数1.HeaderText = "基数";
			this.col基数1.MappingName = "基数";
			this.col基数1.ReadOnly = true;
			this.col基数1.Width = 100;
			// 
			// col费率值1
			// 
			this.col费率值1.HeaderText = "费率值";
			this.col费率值1.MappingName = "费率值";
			this.col费率值1.Width = 65;
			// 
			// dataGrid2
			// 
			this.dataGrid2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.dataGrid2.CaptionText = "施工队伍调遣人数表";
			this.dataGrid2.DataMember = "";
			this.dataGrid2.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGrid2.Location = new System.Drawing.Point(0, 430);
			this.dataGrid2.Name = "dataGrid2";
			this.dataGrid2.Size = new System.Drawing.Size(600, 300);
			this.dataGrid2.TabIndex = 2;
			this.dataGrid2.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
																								  this.ts2});
			// 
			// ts2
			// 
			this.ts2.AllowSorting = false;
			this.ts2.DataGrid = this.dataGrid2;
			this.ts2.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
																								  this.col名称2,
																								  this.col条件2,
																								  this.col基数2,
																								  this.col费率值2});
			this.ts2.GridLineColor = System.Drawing.Color.DarkGreen;
			this.ts2.HeaderBackColor = System.Drawing.Color.AliceBlue;
			this.ts2.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.ts2.MappingName = "施工队伍调遣人数表";
			this.ts2.RowHeadersVisible = false;
			// 
			// col名称2
			// 
			this.col名称2.HeaderText = "名称";
			this.col名称2.MappingName = "名称";
			this.col名称2.ReadOnly = true;
			this.col名称2.Width = 195;
			// 
			// col条件2
			// 
			this.col条件2.HeaderText = "条件";
			this.col条件2.MappingName = "条件";
			this.col条件2.ReadOnly = true;
			this.col条件2.Width = 120;
			// 
			// col基数2
			// 
			this.col基数2.HeaderText = "基数";
			this.col基数2.MappingName = "基数";
			this.col基数2.ReadOnly = true;
			this.col基数2.Width = 100;
			// 
			// col费率值2
			// 
			this.col费率值2.HeaderText = "费率值";
			this.col费率值2.MappingName = "费率值";
			this.col费率值2.Width = 65;
			// 
			// JBudgetFeeCtrl_13_1
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.dataGrid1,
																		  this.dataGrid2,
																		  this.backgroundRTB});
			this.Name = "JBudgetFeeCtrl_13_1";
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid2)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
