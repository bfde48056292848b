/*
 * Shows one named fee table in an editable DataGrid, over a rich-text background read from an
 * embedded resource. The constructor binds the grid to the table's view and saves it once.
 * CancelChanges, HaveChanged and SaveItemData each request the table again through
 * Init_OtherDirectFeeTable, so every call must use the same name string.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Diagnostics;
using System.Windows.Forms;
using System.Reflection;

namespace brareria
{
	/// <summary>
	/// 企业管理费汇总表
	/// </summary>

	public class JBudgetFeeCtrl_8 : JBudgetFeeCtrl
	{
		private System.Windows.Forms.DataGrid dataGrid1;

		/// <summary> 
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// When the lookup returns null, only the background is loaded, the grid remains unbound
		/// and nothing is saved. Any exception from these steps ends in a message box, and
		/// construction still completes.
		/// </summary>
		public JBudgetFeeCtrl_8()
		{
			// 该调用是 Windows.Forms 窗体设计器所必需的。
			InitializeComponent();

			try
			{
				// 
				// 读取背景文件
				// 
				this.backgroundRTB.LoadFile(Assembly.GetAssembly(this.GetType()).GetManifestResourceStream("brareria.企业管理费.rtf"),RichTextBoxStreamType.RichText);

				brareria.FeeCtrl.DirectFee.OtherFeeTableBase otherTable = brareria.FeeCtrl.DirectFee.ProjectKind.Init_OtherDirectFeeTable("企业管理费");
				if(otherTable == null)
				{
					System.Diagnostics.Trace.WriteLine("Invalid table name");
					return;
				}
				// Clearing the data source and styles before SetGridStyle leaves exactly the
				// table's own style at index 0, which HaveChanged depends on.
				this.dataGrid1.DataSource = null;
				this.dataGrid1.TableStyles.Clear();
				this.dataGrid1.Refresh();
				otherTable.SetGridStyle(this.dataGrid1);
				this.dataGrid1.DataSource = otherTable.GetTableForView();

				Utility.SetDataGridImeMode(this.dataGrid1);
				// Saved once immediately after binding, before the user can edit.
				otherTable.SaveToDatabase();
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}
		
		//<summary>
		//清除画面修改的内容
		//</summary>
		public override void CancelChanges()
		{
			brareria.FeeCtrl.DirectFee.OtherFeeTableBase otherTable = brareria.FeeCtrl.DirectFee.ProjectKind.Init_OtherDirectFeeTable("企业管理费");
			if(otherTable == null)
			{
				MessageBox.Show("错误 " + "brareria.FeeBank.DirectFee.ProjectKind.Init_OtherDirectFeeTable");
				return;
			}		
			otherTable.GetTableForView().RejectChanges();
		}

		//<summary>
		//窗的内容有改动
		//</summary>
		public override bool HaveChanged()
		{
			// Needs at least one table style, because TableStyles[0] is indexed below.
			if(this.dataGrid1 != null &&
				this.dataGrid1.TableStyles.Count > 0)
			{
				if(this.dataGrid1.CurrentCell.ColumnNumber >= 0)
				{
					CurrencyManager cm = (CurrencyManager) this.BindingContext[dataGrid1.DataSource,dataGrid1.DataMember];
					// Ends the edit in the current cell and the current row so the typed value
					// reaches the DataTable before changes are counted.
					this.dataGrid1.EndEdit(dataGrid1.TableStyles[0].GridColumnStyles[dataGrid1.CurrentCell.ColumnNumber],cm.Position,false);
					cm.EndCurrentEdit();
				}
			}
	
			brareria.FeeCtrl.DirectFee.OtherFeeTableBase otherTable = brareria.FeeCtrl.DirectFee.ProjectKind.Init_OtherDirectFeeTable("企业管理费");
			if(otherTable == null)
			{
				MessageBox.Show("错误 " + "brareria.FeeBank.DirectFee.ProjectKind.Init_OtherDirectFeeTable");
				// A missing table throws here after the message, rather than returning false.
				throw new Exception("Init_OtherDirectFeeTable 未成功初始化表");	
			}
			DataTable changedTable = otherTable.GetTableForView().GetChanges();
			// A null result from GetChanges and an empty one are both treated as unchanged.
			if(changedTable == null || changedTable.Rows.Count == 0)
			{
				return false;
			}			
			System.Diagnostics.Trace.WriteLine("Wang,Lei : --------------------Changes occured in JBudgetFeeCtrl_6"); 
			return true;             
		}

		//<summary>
		//保存子窗中数据
		//</summary>
		public override void SaveItemData()
		{
			brareria.FeeCtrl.DirectFee.OtherFeeTableBase otherTable = brareria.FeeCtrl.DirectFee.ProjectKind.Init_OtherDirectFeeTable("企业管理费");
			if(otherTable == null)
			{
				MessageBox.Show("错误 " + "brareria.FeeBank.DirectFee.ProjectKind.Init_OtherDirectFeeTable");
				return;	
			}
			otherTable.SaveToDatabase();			
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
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
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.dataGrid1 = new System.Windows.Forms.DataGrid();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).BeginInit();
			this.SuspendLayout();
			// 
			// dataGrid1
			// 
			this.dataGrid1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.dataGrid1.CaptionVisible = false;
			this.dataGrid1.DataMember = "";
			this.dataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGrid1.Location = new System.Drawing.Point(0, 80);
			this.dataGrid1.Name = "dataGrid1";
			this.dataGrid1.Size = new System.Drawing.Size(600, 400);
			this.dataGrid1.TabIndex = 1;
			// 
			// JBudgetFeeCtrl_8
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.dataGrid1,
																		  this.backgroundRTB});
			this.Name = "JBudgetFeeCtrl_8";
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

	}
}
