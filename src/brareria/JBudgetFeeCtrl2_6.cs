/*
 * A fee page with two FeeItemButtons whose captions are table names. A click marks the clicked
 * button in bold green and loads the named table into the grid through Show_OtherFeeTable, which
 * also saves it once. No table is shown until a button is clicked. Cancel, the change check and
 * save call ProjectKind methods that take no table name, so what they act on does not depend on
 * which button was clicked last.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;

namespace brareria
{
	/// <summary>
	/// 现场经费 of the long-distance overhaul edition: two buttons, 临时设施费 and 现场管理费, each
	/// showing that other direct-cost table in the grid. Like JBudgetFeeCtrl2_5, changes, saving and
	/// cancelling go through the shared tables of FeeCtrl.DirectFee.ProjectKind.
	/// </summary>
	public class JBudgetFeeCtrl2_6 : JBudgetFeeCtrl
	{
		private FeeItemButton button1;
		private FeeItemButton button2;
		private System.Windows.Forms.DataGrid dataGrid1;
		System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Holds both buttons, so the click handler can reset each of them and find the sender.
		/// </summary>
		ArrayList buttonsarr;
		private Color clrSelected = Color.ForestGreen;
		/// <summary>
		/// Each page allocates its own font for the selected button.
		/// </summary>
		private Font fontSelected = new Font ("黑体",9,FontStyle.Bold | FontStyle.Italic);
		private Color clrUnSelected;
		private Font fontUnSelected;

		public JBudgetFeeCtrl2_6()
		{
			InitializeComponent();

			try
			{
				backgroundRTB.LoadFile(System.Reflection.Assembly.GetAssembly(this.GetType()).GetManifestResourceStream("brareria.现场经费2.rtf"), RichTextBoxStreamType.RichText);
				buttonsarr = new ArrayList();
				buttonsarr.Add(button1);
				buttonsarr.Add(button2);

				// Read before any click changes button1, so these designer defaults are what
				// deselected buttons are reset to.
				clrUnSelected  = button1.ForeColor;
				fontUnSelected = button1.Font;
				foreach (object o in buttonsarr)
				{
					Button b = (Button)o;
					// Both buttons share one handler, and the sender decides which table is shown.
					b.Click+=new EventHandler(feeType_ButtonClick);
				}
			}
			catch(Exception e)
			{
				MessageBox.Show(e.Message);
			}
		}

		public override void CancelChanges()
		{
			brareria.FeeCtrl.DirectFee.ProjectKind.CancelViewTableChanges();
		}

		public override bool HaveChanged()
		{
			// The commit is skipped when the grid has no table style, because the column lookup
			// below indexes TableStyles[0].
			if (dataGrid1.TableStyles.Count>0)
			{
				// Commits the cell still being edited before the change check.
				if (dataGrid1.CurrentCell.ColumnNumber>=0)
				{
					CurrencyManager cm = (CurrencyManager)BindingContext[dataGrid1.DataSource,dataGrid1.DataMember];
					dataGrid1.EndEdit(dataGrid1.TableStyles[0].GridColumnStyles[dataGrid1.CurrentCell.ColumnNumber],cm.Position,false);
					cm.EndCurrentEdit();
				}
			}
			if (brareria.FeeCtrl.DirectFee.ProjectKind.OtherDirectFeeTableChanged())
			{
				Trace.WriteLine("--------------------Changes occured in JBudgetFeeCtrl2_6");
				return true;
			}
			else
				return false;
		}

		public override void SaveItemData()
		{
			brareria.FeeCtrl.DirectFee.ProjectKind.SaveFeeTables();
		}

		private void Show_OtherFeeTable(String strTable)
		{
			try
			{
				brareria.FeeCtrl.DirectFee.OtherFeeTableBase table = null;
				table = brareria.FeeCtrl.DirectFee.ProjectKind.Init_OtherDirectFeeTable(strTable);
				// An unknown name returns before the grid is touched, so the grid keeps what it
				// showed before.
				if (null == table)
				{
					Trace.WriteLine("Invalid table name");
					return;
				}
				// The data source and old styles are cleared before the new table's style goes on.
				dataGrid1.DataSource = null;
				dataGrid1.TableStyles.Clear();
				dataGrid1.Refresh();
				table.SetGridStyle(dataGrid1);
				dataGrid1.DataSource = table.GetTableForView();
				Utility.SetDataGridImeMode(dataGrid1);
				// 打开一种直接费表就保存一次
				table.SaveToDatabase();
			}
			catch (Exception e)
			{
				// Load or save errors only show a message box. The grid is left in whatever state
				// it had reached.
				MessageBox.Show(e.Message);
			}
		}

		private void feeType_ButtonClick(object sender, EventArgs ev)
		{
			FeeItemButton button = null;
			foreach (object o in buttonsarr)
			{
				((FeeItemButton)o).bIsSelected = false;
				((FeeItemButton)o).Font = fontUnSelected;
				((FeeItemButton)o).ForeColor = clrUnSelected;
				if (o.Equals(sender))
				{
					button = (FeeItemButton)o;
				}
			}
			// button stays null only when the sender is not in buttonsarr, and then nothing is
			// shown.
			if (null!=button)
			{
				button.bIsSelected = true;
				button.Font = fontSelected;
				button.ForeColor = clrSelected;
				// Repaints the button at once so the new selection becomes visible.
				button.Invalidate();
				// The button caption is the table name.
				Show_OtherFeeTable(button.Text);
			}
		}

		/// <summary> 
		/// 清理所有正在使用的资源。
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
		#region 组件设计器生成的代码
		/// <summary> 
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.button1 = new FeeItemButton();
			this.button2 = new FeeItemButton();
			this.dataGrid1 = new System.Windows.Forms.DataGrid();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).BeginInit();
			this.SuspendLayout();
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(64, 88);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(136, 23);
			this.button1.TabIndex = 1;
			this.button1.Text = "临时设施费";
			this.button1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// button2
			// 
			this.button2.Location = new System.Drawing.Point(224, 88);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(136, 23);
			this.button2.TabIndex = 1;
			this.button2.Text = "现场管理费";
			this.button2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// dataGrid1
			// 
			this.dataGrid1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.dataGrid1.DataMember = "";
			this.dataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGrid1.Location = new System.Drawing.Point(0, 120);
			this.dataGrid1.Name = "dataGrid1";
			this.dataGrid1.Size = new System.Drawing.Size(600, 360);
			this.dataGrid1.TabIndex = 2;
			// 
			// JBudgetFeeCtrl2_6
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.dataGrid1,
																		  this.button2,
																		  this.button1,
																		  this.backgroundRTB});
			this.Name = "JBudgetFeeCtrl2_6";
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
