/*
 * A fee page that loads the 劳务费 description into backgroundRTB and binds its grid to the view
 * table that Init_OtherDirectFeeTable("劳务费") returns. The cancel, change-check and save overrides
 * each call that method again and act on whatever table it returns. Their effect on the grid
 * therefore depends on getting back the table the grid is bound to.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Reflection;
using System.Diagnostics;

namespace brareria
{
	/// <summary>
	/// 劳务费 of the long-distance overhaul edition, one rate per project kind in a grid.
	/// </summary>
	public class JBudgetFeeCtrl2_1 : JBudgetFeeCtrl
	{
		private DataGrid dataGrid1;
		private System.ComponentModel.IContainer components=null;

		/// <summary>
		/// Page that edits the labour-service cost table in a grid.
		/// </summary>
		public JBudgetFeeCtrl2_1()
		{
			InitializeComponent();
			try
			{
				// 初始化成溶液，动态加载资源文件中的说明文本
				this.backgroundRTB.LoadFile(Assembly.GetAssembly(this.GetType()).GetManifestResourceStream("brareria.劳务费.rtf"),
					RichTextBoxStreamType.RichText);

				FeeCtrl.DirectFee.OtherFeeTableBase otherFeeTable = null;
				otherFeeTable = FeeCtrl.DirectFee.ProjectKind.Init_OtherDirectFeeTable("劳务费");
				if(otherFeeTable == null)
				{
					// With no table, the grid stays empty and no save happens.
					Trace.WriteLine("Invalid table name");
					return;
				}
				// The data source and the old styles are reset before SetGridStyle applies the
				// style for this table.
				this.dataGrid1.DataSource = null;
				this.dataGrid1.TableStyles.Clear();
				this.dataGrid1.Refresh();
				otherFeeTable.SetGridStyle(this.dataGrid1);
				this.dataGrid1.DataSource = otherFeeTable.GetTableForView();
				Utility.SetDataGridImeMode(dataGrid1);
				// 打开一种直接费表就保存一次
				otherFeeTable.SaveToDatabase();
			}
			catch(Exception e)
			{
				// Any failure while loading is shown only in a message box, and the page is still
				// created.
				MessageBox.Show(e.Message);
			}
		}

		public override void CancelChanges()
		{
			// 将更改退回
			FeeCtrl.DirectFee.OtherFeeTableBase otherFeeTable = null;
			otherFeeTable = FeeCtrl.DirectFee.ProjectKind.Init_OtherDirectFeeTable("劳务费");
			if(otherFeeTable == null)
			{
				MessageBox.Show("错误 brareria.FeeBank.DirectFee.ProjectKind.Init_OtherDirectFeeTable");
				return;
			}
			// Rejects every pending row change on the returned view table.
			otherFeeTable.GetTableForView().RejectChanges();

		}
		public override bool HaveChanged()
		{
			if(dataGrid1 != null && this.dataGrid1.TableStyles.Count > 0)
			{
				CurrencyManager cm;

				// A column number of 0 or more means a cell is current. Its edit is pushed into
				// the row before GetChanges is read; otherwise a value still being typed would not
				// count as a change.
				if(dataGrid1.CurrentCell.ColumnNumber >= 0)
				{
					cm = (CurrencyManager)BindingContext[dataGrid1.DataSource, dataGrid1.DataMember];
					dataGrid1.EndEdit(dataGrid1.TableStyles[0].GridColumnStyles[dataGrid1.CurrentCell.ColumnNumber],
						cm.Position, false);
					cm.EndCurrentEdit();
				}
			}

			// 取劳务费表的修改部分，如果为空则没有改变否则表示改变了
			FeeCtrl.DirectFee.OtherFeeTableBase otherFeeTable = null;
			otherFeeTable = FeeCtrl.DirectFee.ProjectKind.Init_OtherDirectFeeTable("劳务费");
			if(otherFeeTable == null)
			{
				MessageBox.Show("错误 brareria.FeeBank.DirectFee.ProjectKind.Init_OtherDirectFeeTable");
				// Unlike cancel and save, a missing table here throws after the message. The
				// caller sees a failure rather than a false "unchanged".
				throw new Exception("Init_OtherDirectFeeTable 未成功初始化表");
			}
			DataTable dt = otherFeeTable.GetTableForView().GetChanges();
			// Both a null result and an empty change table count as unchanged.
			if(dt == null || dt.Rows.Count == 0)
			{
				return false;
			}
			Trace.WriteLine("--------------------Changes occured in JBudgetFeeCtrl2_1");
			return true;
		}
		public override void SaveItemData()
		{
			FeeCtrl.DirectFee.OtherFeeTableBase otherFeeTable = null;
			otherFeeTable = FeeCtrl.DirectFee.ProjectKind.Init_OtherDirectFeeTable("劳务费");
			if(otherFeeTable == null)
			{
				MessageBox.Show("错误 brareria.FeeBank.DirectFee.ProjectKind.Init_OtherDirectFeeTable");
				return;
			}
			otherFeeTable.SaveToDatabase();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)    {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.dataGrid1 = new System.Windows.Forms.DataGrid();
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
			// 
			// JBudgetFeeCtrl2_1
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.dataGrid1,
                                                                          this.backgroundRTB});
			this.Name = "JBudgetFeeCtrl2_1";
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).EndInit();
			this.ResumeLayout(false);

		}
	}
}
