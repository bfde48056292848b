/*
 * Lists the 费率表表二 rows of one fee table in the current fee bank in a grid, together with a help
 * text read from an embedded RTF. The constructor fills orgTable through oleDbDataAdapter1 and
 * binds it to the grid. HaveChanged commits a pending cell edit before asking orgTable for
 * changes. SaveItemData writes those changes back in one transaction through the same adapter, and
 * CancelChanges discards them.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;

namespace brareria
{
	/// <summary>
	/// 计划利润: every rate of the 计划利润表 table of the current fee bank, one grid row per stored
	/// row; only 费率值 can be edited.
	/// </summary>
	public class JBudgetFeeCtrl_10 : JBudgetFeeCtrl
	{
		private System.Windows.Forms.DataGrid dataGrid1;
		/// <summary>
		/// Its MappingName must equal the table name, and its column order sets the ColumnNumber
		/// used in HaveChanged; for example, 3 is 费率值.
		/// </summary>
		private System.Windows.Forms.DataGridTableStyle ts1;
		private System.Windows.Forms.DataGridTextBoxColumn col名称;
		private System.Windows.Forms.DataGridTextBoxColumn col条件;
		private System.Windows.Forms.DataGridTextBoxColumn col基数;
		private System.Windows.Forms.DataGridTextBoxColumn col费率值;
		/// <summary>
		/// Stays null when loading fails before it is assigned, and HaveChanged then reports
		/// nothing to save.
		/// </summary>
		private DataTable orgTable = null;
		private OleDbDataAdapter oleDbDataAdapter1 = null;
		private System.ComponentModel.Container components = null;

		public JBudgetFeeCtrl_10()
		{
			InitializeComponent();

			try
			{
				// 初始化成溶液，动态加载资源文件中的说明文本
				this.backgroundRTB.LoadFile(Assembly.GetAssembly(this.GetType()).GetManifestResourceStream("brareria.计划利润.rtf"),
					RichTextBoxStreamType.RichText);

				// The two ? are bound by position: table ID first, then fee bank ID. ID stays in the
				// select list so the command builder can derive the update.
				string strSqlSelect = "Select ID,表名ID,名称,条件,费率值,基数,费率库ID from 费率表表二 where 表名ID=? and 费率库ID=?";
				oleDbDataAdapter1 = NorvaNia.Tool.GetRationDataAdapter(strSqlSelect);
				oleDbDataAdapter1.SelectCommand.Parameters.AddWithValue("@表名ID", FeeBankInfo.FeeTableID("计划利润表"));
				oleDbDataAdapter1.SelectCommand.Parameters.AddWithValue("@费率库ID", FeeBankInfo.feeBankID);
				OleDbCommandBuilder cb = new OleDbCommandBuilder(oleDbDataAdapter1);
				// The table name is the MappingName of ts1.
				DataTable tab = new DataTable("计划利润表");
				// Fill creates the columns from the select list; a fee bank with no matching rows
				// gives an empty grid.
				oleDbDataAdapter1.Fill(tab);
				// The rows of the library are only edited here, never added or removed.
				tab.DefaultView.AllowNew = false;
				tab.DefaultView.AllowDelete = false;
				this.orgTable = tab;
				this.dataGrid1.DataSource = this.orgTable;
				Utility.SetDataGridImeMode(this.dataGrid1);
			}
			catch(Exception e)
			{
				MessageBox.Show(e.Message);
			}
		}

		/// <summary>
		/// Edited rows return to the values last read or last saved, since a successful Update
		/// accepts the rows it writes.
		/// </summary>
		public override void CancelChanges()
		{
			// 将更改退回
			this.orgTable.RejectChanges();
		}

		/// <summary>
		/// A page that could not read its rows has nothing to save.
		/// </summary>
		public override bool HaveChanged()
		{
			if(this.orgTable == null)
			{
				return false;
			}
			// A value still in the cell's text box is not yet in its DataRow, so it is committed
			// before GetChanges runs.
			if(this.orgTable.Rows.Count > 0 && this.dataGrid1.CurrentCell.ColumnNumber >= 0)
			{
				CurrencyManager cm = (CurrencyManager)this.BindingContext[dataGrid1.DataSource, dataGrid1.DataMember];
				this.dataGrid1.EndEdit(this.ts1.GridColumnStyles[dataGrid1.CurrentCell.ColumnNumber], cm.Position, false);
				cm.EndCurrentEdit();
			}
			DataTable dt = this.orgTable.GetChanges();
			if(dt == null || dt.Rows.Count == 0)
			{
				return false;
			}
			Trace.WriteLine("--------------------Changes occured in JBudgetFeeCtrl_10");
			return true;
		}

		public override void SaveItemData()
		{
			OleDbTransaction Trans = null;
			try
			{
				NorvaNia.Tool.OpenRationConnection();
				Trans = NorvaNia.Tool.ConnectionRation.BeginTransaction();
				// The update command comes from the select command, so the transaction is set on it
				// before the builder is made.
				oleDbDataAdapter1.SelectCommand.Transaction = Trans;
				OleDbCommandBuilder cb = new OleDbCommandBuilder(oleDbDataAdapter1);
				// The generated UPDATE matches each row by its original values, so a row changed
				// in the database since Fill makes Update throw and the whole save roll back.
				oleDbDataAdapter1.Update(this.orgTable);
				Trans.Commit();
			}
			catch(Exception e)
			{
				if(Trans != null)
				{
					Trans.Rollback();
				}
				// The exception ends here, so the method returns normally after the message.
				CommonForm.ShowExceptionInfoForm(212, "计划利润", e.Message);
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
			this.col名称 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.col条件 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.col基数 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.col费率值 = new System.Windows.Forms.DataGridTextBoxColumn();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).BeginInit();
			this.SuspendLayout();
			// 
			// dataGrid1
			// 
			this.dataGrid1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.dataGrid1.CaptionVisible = false;
			this.dataGrid1.DataMember = "";
			this.dataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGrid1.Location = new System.Drawing.Point(0, 120);
			this.dataGrid1.Name = "dataGrid1";
			this.dataGrid1.Size = new System.Drawing.Size(600, 360);
			this.dataGrid1.TabIndex = 1;
			this.dataGrid1.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
																								  this.ts1});
			// 
			// ts1
			// 
			this.ts1.AllowSorting = false;
			this.ts1.DataGrid = this.dataGrid1;
			this.ts1.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
																								  this.col名称,
																								  this.col条件,
																								  this.col基数,
																								  this.col费率值});
			this.ts1.GridLineColor = System.Drawing.Color.DarkGreen;
			this.ts1.HeaderBackColor = System.Drawing.Color.AliceBlue;
			this.ts1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.ts1.MappingName = "计划利润表";
			this.ts1.RowHeadersVisible = false;
			// 
			// col名称
			// 
			this.col名称.HeaderText = "名称";
			this.col名称.MappingName = "名称";
			this.col名称.ReadOnly = true;
			this.col名称.Width = 195;
			// 
			// col条件
			// 
			this.col条件.HeaderText = "条件";
			this.col条件.MappingName = "条件";
			this.col条件.ReadOnly = true;
			this.col条件.Width = 120;
			// 
			// col基数
			// 
			this.col基数.HeaderText = "基数";
			this.col基数.MappingName = "基数";
			this.col基数.ReadOnly = true;
			this.col基数.Width = 100;
			// 
			// col费率值
			// 
			this.col费率值.HeaderText = "费率值";
			this.col费率值.MappingName = "费率值";
			this.col费率值.Width = 65;
			// 
			// JBudgetFeeCtrl_10
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.dataGrid1,
																		  this.backgroundRTB});
			this.Name = "JBudgetFeeCtrl_10";
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
