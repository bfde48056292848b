/*
 * Shows one named fee table in an editable DataGrid over a rich-text background from an embedded
 * resource. The table is looked up once in the constructor and kept in theTable, which
 * CancelChanges, HaveChanged and SaveItemData then use directly.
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
	/// 财务费汇总表
	/// </summary>
	public class JBudgetFeeCtrl_9 : JBudgetFeeCtrl
	{
		private System.Windows.Forms.DataGrid dataGrid1;

		/// <summary> 
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Stays null if the constructor's lookup fails. The overrides below dereference it without
		/// a check, so they rely on a successful constructor.
		/// </summary>
		private brareria.FeeCtrl.DirectFee.OtherFeeTableBase theTable = null;
		public JBudgetFeeCtrl_9()
		{
			// 该调用是 Windows.Forms 窗体设计器所必需的。
			InitializeComponent();

			try
			{
				// 
				// 读取背景文件
				// 
				this.backgroundRTB.LoadFile(Assembly.GetAssembly(this.GetType()).GetManifestResourceStream("brareria.财务费.rtf"),RichTextBoxStreamType.RichText);

				this.theTable = brareria.FeeCtrl.DirectFee.ProjectKind.Init_OtherDirectFeeTable("财务费");
				if(theTable == null)
				{
					// Turns a null lookup into an exception, so the catch below reports it in a
					// message box. Binding and the initial save are then skipped.
					throw new Exception("未能正确初始化表格");
				}
				this.theTable.SetGridStyle(dataGrid1);
				this.dataGrid1.DataSource = this.theTable.GetTableForView();
				
				Utility.SetDataGridImeMode(this.dataGrid1);
				// Written back once, right after the grid is bound.
				this.theTable.SaveToDatabase();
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
			// Reverts the view table's rows to their last accepted state.
			this.theTable.GetTableForView().RejectChanges();
		}

		//<summary>
		//窗的内容有改动
		//</summary>
		public override bool HaveChanged()
		{
			if(this.dataGrid1 != null && this.dataGrid1.TableStyles.Count > 0)
			{
				// Commits the current cell's pending edit so that GetChanges below sees it.
				if(this.dataGrid1.CurrentCell.ColumnNumber >= 0)
				{
					CurrencyManager cm = (CurrencyManager) this.BindingContext[dataGrid1.DataSource,dataGrid1.DataMember];
					this.dataGrid1.EndEdit(dataGrid1.TableStyles[0].GridColumnStyles[dataGrid1.CurrentCell.ColumnNumber],cm.Position,false);
					cm.EndCurrentEdit();
				}
			}
	
			DataTable changedTable = this.theTable.GetTableForView().GetChanges();
			// GetChanges gives null when nothing is pending, so null and zero rows both mean
			// unchanged.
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
			this.theTable.SaveToDatabase();			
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
			// JBudgetFeeCtrl_9
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.dataGrid1,
																		  this.backgroundRTB});
			this.Name = "JBudgetFeeCtrl_9";
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

	}
}
