/*
 * Shows thirteen fee-type buttons above a grid. Clicking a button highlights only that button and
 * binds the grid to the direct-fee table named by its text. Change tracking, cancelling and saving
 * all go through FeeCtrl.DirectFee.ProjectKind rather than through state held here. HaveChanged
 * first commits any half-finished grid cell edit, so that ProjectKind sees the typed value.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using System.Diagnostics;

namespace brareria
{
	public class JBudgetFeeCtrl_5 : JBudgetFeeCtrl
	{
		FeeItemButton button1;
		FeeItemButton button2;
		FeeItemButton button3;
		FeeItemButton button4;
		FeeItemButton button5;
		FeeItemButton button6;
		FeeItemButton button7;
		FeeItemButton button8;
		FeeItemButton button9;
		FeeItemButton button10;
		FeeItemButton button11;
		FeeItemButton button12;
		FeeItemButton button13;
		DataGrid dataGrid1;
		/// <summary>
		/// Holds button1 through button13 in order. The click handler uses a button's position in
		/// this list as currentIndex.
		/// </summary>
		ArrayList buttonsarr;

		private System.ComponentModel.IContainer components=null;
		int currentIndex = -1;
		Color clrUnSelected;
		Color clrSelected = Color.ForestGreen;
		Font fontUnSelected;
		Font fontSelected = new Font("黑体", 9, FontStyle.Bold | FontStyle.Italic);

		public JBudgetFeeCtrl_5()
		{
			InitializeComponent();

			// 初始化成溶液，动态加载资源文件中的说明文本
			this.backgroundRTB.LoadFile(Assembly.GetAssembly(this.GetType()).GetManifestResourceStream("brareria.通信建设工程其他直接费.rtf"),
				RichTextBoxStreamType.RichText);

			// 小按钮添加事件和属性
			buttonsarr = new ArrayList();

			buttonsarr.Add(button1);
			buttonsarr.Add(button2);
			buttonsarr.Add(button3);
			buttonsarr.Add(button4);
			buttonsarr.Add(button5);
			buttonsarr.Add(button6);
			buttonsarr.Add(button7);
			buttonsarr.Add(button8);
			buttonsarr.Add(button9);
			buttonsarr.Add(button10);
			buttonsarr.Add(button11);
			buttonsarr.Add(button12);
			buttonsarr.Add(button13);
			// The unselected colour and font are read from button13 after InitializeComponent, so
			// deselecting a button restores the designer's default look.
			this.clrUnSelected = button13.ForeColor;
			this.fontUnSelected = button13.Font;
            
			foreach(object obj in buttonsarr)
			{
				Button bt = (Button)obj;

				bt.Click += new EventHandler(feeType_ButtonClick);
			}
		}
		public override void CancelChanges()
		{
			// 请调用FeeCtrl.DirectFee.ProjectKind.CancelViewTableChanges函数
			FeeCtrl.DirectFee.ProjectKind.CancelViewTableChanges();
		}
		public override bool HaveChanged()
		{
			if(dataGrid1 != null && this.dataGrid1.TableStyles.Count > 0)
			{
				CurrencyManager cm;

				// EndEdit with shouldAbort false, followed by EndCurrentEdit, pushes the cell's
				// pending value into the bound row before the changed check.
				if(dataGrid1.CurrentCell.ColumnNumber >= 0)
				{
					cm = (CurrencyManager)BindingContext[dataGrid1.DataSource, dataGrid1.DataMember];
					dataGrid1.EndEdit(dataGrid1.TableStyles[0].GridColumnStyles[dataGrid1.CurrentCell.ColumnNumber],
						cm.Position, false);
					cm.EndCurrentEdit();
				}
			}
			if(!FeeCtrl.DirectFee.ProjectKind.OtherDirectFeeTableChanged())
			{
				return false;
			}
			Trace.WriteLine("Zhao,Lin : --------------------Changes occured in JBudgetFeeCtrl_5");
			return true;
		}
		public override void SaveItemData()
		{
			FeeCtrl.DirectFee.ProjectKind.SaveFeeTables();
		}

		// 显示一种直接费表
		void Show_OtherFeeTable(string strTable)
		{
			try
			{
				FeeCtrl.DirectFee.OtherFeeTableBase otherFeeTable = null;
				// An unrecognised name returns null. The method then leaves the grid showing
				// whatever table it had before.
				otherFeeTable = FeeCtrl.DirectFee.ProjectKind.Init_OtherDirectFeeTable(strTable);
				if(otherFeeTable == null)
				{
					Trace.WriteLine("Invalid table name");
					return;
				}
				// Clearing the data source and the old table styles before applying the new style
				// keeps the previous table's column mapping from being applied to a different
				// table.
				this.dataGrid1.DataSource = null;
				this.dataGrid1.TableStyles.Clear();
				this.dataGrid1.Refresh();
				otherFeeTable.SetGridStyle(this.dataGrid1);
				this.dataGrid1.DataSource = otherFeeTable.GetTableForView();
				Utility.SetDataGridImeMode(dataGrid1);
				otherFeeTable.SaveToDatabase();
			}
			catch(Exception e)
			{
				MessageBox.Show(e.Message);
			}
		}
		private void feeType_ButtonClick(object sender, EventArgs ev)
		{
			FeeItemButton feeItemButton = null;
			foreach(object obj in buttonsarr)
			{
				feeItemButton = (FeeItemButton)obj;
				feeItemButton.bIsSelected = false;
				feeItemButton.Font = fontUnSelected;
				feeItemButton.ForeColor = clrUnSelected;
			}

			// Counts the list position of the sender. For example, a click on button3 stops the
			// loop with currentIndex 2. If the sender is not in the list, the loop runs to the
			// end, leaving currentIndex at 12 and feeItemButton null, so no table is shown.
			currentIndex = -1;
			foreach(object obj in buttonsarr)
			{
				currentIndex++;
				if(obj.Equals(sender))
				{
					feeItemButton = (FeeItemButton)obj;
					feeItemButton.bIsSelected = true;
					feeItemButton.Font = fontSelected;
					feeItemButton.ForeColor = clrSelected;
					feeItemButton.Invalidate();
					break;
				}
				feeItemButton = null;
			}

			if(feeItemButton != null)
			{
				// The button text is the table name, so each button's Text must be a name that
				// Init_OtherDirectFeeTable accepts.
				Show_OtherFeeTable(feeItemButton.Text);
			}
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
			this.button1 = new FeeItemButton();
			this.button2 = new FeeItemButton();
			this.button3 = new FeeItemButton();
			this.button4 = new FeeItemButton();
			this.button5 = new FeeItemButton();
			this.button6 = new FeeItemButton();
			this.button7 = new FeeItemButton();
			this.button8 = new FeeItemButton();
			this.button9 = new FeeItemButton();
			this.button10 = new FeeItemButton();
			this.button11 = new FeeItemButton();
			this.button12 = new FeeItemButton();
			this.button13 = new FeeItemButton();
			this.dataGrid1 = new System.Windows.Forms.DataGrid();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).BeginInit();
			this.SuspendLayout();
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(64, 40);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(136, 23);
			this.button1.TabIndex = 1;
			this.button1.Text = "冬雨季施工增加费";
			this.button1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// button2
			// 
			this.button2.Location = new System.Drawing.Point(64, 64);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(136, 23);
			this.button2.TabIndex = 1;
			this.button2.Text = "夜间施工增加费";
			this.button2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// button3
			// 
			this.button3.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.button3.Location = new System.Drawing.Point(64, 88);
			this.button3.Name = "button3";
			this.button3.Size = new System.Drawing.Size(136, 23);
			this.button3.TabIndex = 1;
			this.button3.Text = "工程干扰费";
			this.button3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// button4
			// 
			this.button4.Location = new System.Drawing.Point(64, 112);
			this.button4.Name = "button4";
			this.button4.Size = new System.Drawing.Size(136, 23);
			this.button4.TabIndex = 1;
			this.button4.Text = "特殊地区施工增加费";
			this.button4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// button5
			// 
			this.button5.Location = new System.Drawing.Point(64, 136);
			this.button5.Name = "button5";
			this.button5.Size = new System.Drawing.Size(136, 23);
			this.button5.TabIndex = 1;
			this.button5.Text = "新技术培训费";
			this.button5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// button6
			// 
			this.button6.Location = new System.Drawing.Point(224, 40);
			this.button6.Name = "button6";
			this.button6.Size = new System.Drawing.Size(136, 23);
			this.button6.TabIndex = 1;
			this.button6.Text = "仪表使用费";
			this.button6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// button7
			// 
			this.button7.Location = new System.Drawing.Point(224, 64);
			this.button7.Name = "button7";
			this.button7.Size = new System.Drawing.Size(136, 23);
			this.button7.TabIndex = 1;
			this.button7.Text = "生产工具用具使用费";
			this.button7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// button8
			// 
			this.button8.Location = new System.Drawing.Point(224, 88);
			this.button8.Name = "button8";
			this.button8.Size = new System.Drawing.Size(136, 23);
			this.button8.TabIndex = 1;
			this.button8.Text = "工程车辆使用费";
			this.button8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// button9
			// 
			this.button9.Location = new System.Drawing.Point(224, 112);
			this.button9.Name = "button9";
			this.button9.Size = new System.Drawing.Size(136, 23);
			this.button9.TabIndex = 1;
			this.button9.Text = "工地器材搬运费";
			this.button9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// button10
			// 
			this.button10.Location = new System.Drawing.Point(224, 136);
			this.button10.Name = "button10";
			this.button10.Size = new System.Drawing.Size(136, 23);
			this.button10.TabIndex = 1;
			this.button10.Text = "流动施工津贴";
			this.button10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// button11
			// 
			this.button11.Location = new System.Drawing.Point(384, 40);
			this.button11.Name = "button11";
			this.button11.Size = new System.Drawing.Size(136, 23);
			this.button11.TabIndex = 1;
			this.button11.Text = "人工费差价";
			this.button11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// button12
			// 
			this.button12.Location = new System.Drawing.Point(384, 64);
			this.button12.Name = "button12";
			this.button12.Size = new System.Drawing.Size(136, 23);
			this.button12.TabIndex = 1;
			this.button12.Text = "工程点交及工地清理费";
			this.button12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// button13
			// 
			this.button13.Location = new System.Drawing.Point(384, 88);
			this.button13.Name = "button13";
			this.button13.Size = new System.Drawing.Size(136, 23);
			this.button13.TabIndex = 1;
			this.button13.Text = "施工用水、电、蒸汽费";
			this.button13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// dataGrid1
			// 
			this.dataGrid1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.dataGrid1.DataMember = "";
			this.dataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGrid1.Location = new System.Drawing.Point(0, 208);
			this.dataGrid1.Name = "dataGrid1";
			this.dataGrid1.Size = new System.Drawing.Size(600, 270);
			this.dataGrid1.TabIndex = 2;
			// 
			// JBudgetFeeCtrl_5
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.dataGrid1,
                                                                          this.button13,
                                                                          this.button12,
                                                                          this.button11,
                                                                          this.button10,
                                                                          this.button9,
                                                                          this.button8,
                                                                          this.button7,
                                                                          this.button6,
                                                                          this.button5,
                                                                          this.button4,
                                                                          this.button3,
                                                                          this.button2,
                                                                          this.button1,
                                                                          this.backgroundRTB});
			this.Name = "JBudgetFeeCtrl_5";
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).EndInit();
			this.ResumeLayout(false);

		}

	}
}
