/*
 * A budget panel with eleven fee-item buttons above a data grid. Clicking a button highlights it,
 * loads that item's embedded RTF description into the inherited backgroundRTB, and binds the grid
 * to the fee table that ProjectKind returns for the button's caption. Checking for changes, saving
 * and cancelling are all passed on to ProjectKind. The list buttonsarr and the index currentIndex
 * hold the selection state, and the shared click handler rewrites both on every click.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using System.Data.OleDb;

namespace brareria
{
	//ゆ冬雨季施工增加费
	//ゆ夜间施工增加费
	//ゆ工程干扰费
	//ゆ特殊地区施工增加费
	//ゆ仪表使用费
	//ゆ生产工具用具使用费
	//ゆ工程车辆使用费
	//ゆ工地器材搬运费
	//ゆ人工费差价
	//ゆ工程点交及工地清理费
	//ゆ流动施工津贴
	public class JBudgetFeeCtrl2_5 : JBudgetFeeCtrl
	{
		private  FeeItemButton button1;
		private  FeeItemButton button2;
		private  FeeItemButton button3;
		private  FeeItemButton button4;
		private  FeeItemButton button6;
		private  FeeItemButton button7;
		private  FeeItemButton button8;
		private  FeeItemButton button9;
		private  FeeItemButton button10;
		private  FeeItemButton button11;
		private  FeeItemButton button12;
		private System.Windows.Forms.DataGrid dataGrid1;
		System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Holds the buttons in the order used for currentIndex, so an entry's position here is the
		/// number recorded.
		/// </summary>
		ArrayList buttonsarr;
		/// <summary>
		/// Stays -1 until the first click, then holds the zero-based position of the clicked button
		/// in buttonsarr.
		/// </summary>
		private int currentIndex = -1;//记录当前哪一个button被选中
		private Color clrSelected = Color.ForestGreen;
		private Font fontSelected = new Font ("黑体",9,FontStyle.Bold | FontStyle.Italic);
		/// <summary>
		/// The unselected colour and font are copied from button1 in the constructor and then
		/// applied to every button on reset.
		/// </summary>
		private Color clrUnSelected;
		private Font fontUnSelected;

		public JBudgetFeeCtrl2_5()
		{
			InitializeComponent();

			try
			{
                // If this load throws, the catch skips the rest of the block, so buttonsarr stays
                // null and no button gets the click handler.
                backgroundRTB.LoadFile(System.Reflection.Assembly.GetAssembly(this.GetType()).GetManifestResourceStream("brareria.通信建设工程其他直接费2.rtf"), RichTextBoxStreamType.RichText);
				buttonsarr = new ArrayList();
				buttonsarr.Add(button1);
				buttonsarr.Add(button2);
				buttonsarr.Add(button3);
				buttonsarr.Add(button4);
				buttonsarr.Add(button6);
				buttonsarr.Add(button7);
				buttonsarr.Add(button8);
				buttonsarr.Add(button9);
				buttonsarr.Add(button10);
				buttonsarr.Add(button11);
				buttonsarr.Add(button12);

				// Must run before any button is restyled, or the selected look would be captured
				// as the default.
				clrUnSelected  = button1.ForeColor;
				fontUnSelected = button1.Font;
				foreach (object o in buttonsarr)
				{
					Button b = (Button)o;
					// Every button shares one handler, which tells them apart by sender.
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
			// Commits a cell edit still in progress so the typed value reaches the bound row
			// before OtherDirectFeeTableChanged is asked.
			if (dataGrid1!=null)
			{
				if (dataGrid1.TableStyles.Count>0)
				{
					if (dataGrid1.CurrentCell.ColumnNumber>=0)
					{
						CurrencyManager cm = (CurrencyManager)BindingContext[dataGrid1.DataSource,dataGrid1.DataMember];
						// Passing false to EndEdit keeps the edit rather than aborting it, and
						// EndCurrentEdit then pushes it into the data source.
						dataGrid1.EndEdit(dataGrid1.TableStyles[0].GridColumnStyles[dataGrid1.CurrentCell.ColumnNumber],cm.Position,false);
						cm.EndCurrentEdit();
					}
				}
			}
			if (brareria.FeeCtrl.DirectFee.ProjectKind.OtherDirectFeeTableChanged())
			{
				Trace.WriteLine("Wang,Lei : --------------------Changes occured in JBudgetFeeCtrl_5");
				return true;
			}
			else
				return false;

		}

		public override void SaveItemData()
		{
			brareria.FeeCtrl.DirectFee.ProjectKind.SaveFeeTables();
		}

		/// <summary>
		/// Looks up the description and the table by caption text. Each resource suffix matches the
		/// button's number, so button10's caption loads "2_10" and button11's loads "2_11". A name
		/// that matches no case leaves the previous description in place.
		/// </summary>
		private void Show_OtherFeeTable(String strTable)
		{
			switch (strTable)
			{
				case "冬雨季施工增加费" : 
                    backgroundRTB.LoadFile(System.Reflection.Assembly.GetAssembly(this.GetType()).GetManifestResourceStream("brareria.通信建设工程其他直接费2_1.rtf"),RichTextBoxStreamType.RichText); 
					break;
				case "夜间施工增加费"	 : 
                    backgroundRTB.LoadFile(System.Reflection.Assembly.GetAssembly(this.GetType()).GetManifestResourceStream("brareria.通信建设工程其他直接费2_2.rtf"),RichTextBoxStreamType.RichText); 
					break;
				case "工程干扰费"		 : 
                    backgroundRTB.LoadFile(System.Reflection.Assembly.GetAssembly(this.GetType()).GetManifestResourceStream("brareria.通信建设工程其他直接费2_3.rtf"),RichTextBoxStreamType.RichText); 
					break;
				case "特殊地区施工增加费": 
                    backgroundRTB.LoadFile(System.Reflection.Assembly.GetAssembly(this.GetType()).GetManifestResourceStream("brareria.通信建设工程其他直接费2_4.rtf"),RichTextBoxStreamType.RichText); 
					break;
				case "仪表使用费"		 : 
                    backgroundRTB.LoadFile(System.Reflection.Assembly.GetAssembly(this.GetType()).GetManifestResourceStream("brareria.通信建设工程其他直接费2_6.rtf"),RichTextBoxStreamType.RichText); 
					break;
				case "生产工具用具使用费"	 : 
                    backgroundRTB.LoadFile(System.Reflection.Assembly.GetAssembly(this.GetType()).GetManifestResourceStream("brareria.通信建设工程其他直接费2_7.rtf"),RichTextBoxStreamType.RichText); 
					break;
				case "工程车辆使用费"	 : 
                    backgroundRTB.LoadFile(System.Reflection.Assembly.GetAssembly(this.GetType()).GetManifestResourceStream("brareria.通信建设工程其他直接费2_8.rtf"),RichTextBoxStreamType.RichText); 
					break;
				case "工地器材搬运费"	 : 
                    backgroundRTB.LoadFile(System.Reflection.Assembly.GetAssembly(this.GetType()).GetManifestResourceStream("brareria.通信建设工程其他直接费2_9.rtf"),RichTextBoxStreamType.RichText); 
					break;
				case "人工费差价"		 : 
                    backgroundRTB.LoadFile(System.Reflection.Assembly.GetAssembly(this.GetType()).GetManifestResourceStream("brareria.通信建设工程其他直接费2_11.rtf"),RichTextBoxStreamType.RichText); 
					break;
				case "工程点交及工地清理费": 
                    backgroundRTB.LoadFile(System.Reflection.Assembly.GetAssembly(this.GetType()).GetManifestResourceStream("brareria.通信建设工程其他直接费2_12.rtf"),RichTextBoxStreamType.RichText); 
					break;
				case "流动施工津贴"		 : 
                    backgroundRTB.LoadFile(System.Reflection.Assembly.GetAssembly(this.GetType()).GetManifestResourceStream("brareria.通信建设工程其他直接费2_10.rtf"),RichTextBoxStreamType.RichText); 
					break;
			}

			try
			{
				brareria.FeeCtrl.DirectFee.OtherFeeTableBase table = null;
				table = brareria.FeeCtrl.DirectFee.ProjectKind.Init_OtherDirectFeeTable(strTable);
				// For a name ProjectKind does not know, the grid keeps its previous binding and
				// styles.
				if (null == table)
				{
					Trace.WriteLine("Invalid table name");
					return;
				}
				// Clears the old binding and column styles first so the previous table's columns
				// don't stay behind.
				dataGrid1.DataSource = null;
				dataGrid1.TableStyles.Clear();
				dataGrid1.Refresh();
				table.SetGridStyle(dataGrid1);
				// For this item only, columns A and B get new headers and the styles for C, D and
				// E are removed, which hides those columns.
				if (strTable.Equals("仪表使用费"))
				{
					dataGrid1.TableStyles[0].GridColumnStyles["计费标准A"].HeaderText 	= "24芯以下";
					dataGrid1.TableStyles[0].GridColumnStyles["计费标准B"].HeaderText = 	"24芯以上";
					for (int i = 0 ; i < dataGrid1.TableStyles[0].GridColumnStyles.Count ; i ++)
					{
						if (dataGrid1.TableStyles[0].GridColumnStyles[i].MappingName.Equals("计费标准C")
							|| dataGrid1.TableStyles[0].GridColumnStyles[i].MappingName.Equals("计费标准D")
							|| dataGrid1.TableStyles[0].GridColumnStyles[i].MappingName.Equals("计费标准E"))
						{						
							dataGrid1.TableStyles[0].GridColumnStyles.RemoveAt(i);
							// RemoveAt shifts later styles down one place. If C sits at 3 and D at
							// 4, removing 3 moves D to 3, and the i-- makes the loop test index 3
							// again.
							i--;
						}
					}
				}
				// The table is bound after its styles are prepared so the grid uses them.
				dataGrid1.DataSource = table.GetTableForView();	
				Utility.SetDataGridImeMode(dataGrid1);
				table.SaveToDatabase();	
			}
			catch (Exception e)
			{
				MessageBox.Show(e.Message);
			}

		}

		private void feeType_ButtonClick(object sender, EventArgs ev)
		{
			// First resets every button to the unselected look, then finds the sender, marks it
			// selected and shows its table.
			FeeItemButton button  = null;
			foreach (object o in buttonsarr)
			{
				button = (FeeItemButton)o;
				button.bIsSelected = false;
				button.Font = fontUnSelected;
				button.ForeColor = clrUnSelected;

			}
			// Starting at -1 and incrementing before the comparison gives a zero-based index, so
			// clicking button6, the fifth entry, leaves currentIndex at 4.
			currentIndex = -1;
			foreach (object o in buttonsarr)
			{
				currentIndex++;
				if (o.Equals(sender))
				{
					//分别显示
					button = (FeeItemButton)o;
					button.bIsSelected = true;
					button.Font = fontSelected;
					button.ForeColor = clrSelected;
					button.Invalidate();


					break;
				}
				else 
				{
					// Reset on each mismatch, so button is non-null after the loop only when the
					// sender was found.
					button = null;
				}


			}
			if (null!=button)
			{
				// Captions drive the lookup, so renaming a button requires matching changes in the
				// switch and in ProjectKind.
				Show_OtherFeeTable(button.Text);
			}



		}

		/// <summary> 
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only the components container is disposed here; the base class handles the rest.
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
            this.button3 = new FeeItemButton();
            this.button4 = new FeeItemButton();
            this.button6 = new FeeItemButton();
            this.button7 = new FeeItemButton();
            this.button8 = new FeeItemButton();
            this.button9 = new FeeItemButton();
            this.button10 = new FeeItemButton();
            this.button11 = new FeeItemButton();
            this.button12 = new FeeItemButton();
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
            this.button10.Location = new System.Drawing.Point(384, 88);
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
            // dataGrid1
            // 
            this.dataGrid1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGrid1.DataMember = "";
            this.dataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dataGrid1.Location = new System.Drawing.Point(0, 240);
            this.dataGrid1.Name = "dataGrid1";
            this.dataGrid1.Size = new System.Drawing.Size(600, 232);
            this.dataGrid1.TabIndex = 2;
            // 
            // JBudgetFeeCtrl2_5
            // 
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.dataGrid1,
            this.button12,
            this.button11,
            this.button10,
            this.button9,
            this.button8,
            this.button7,
            this.button6,
            this.button4,
            this.button3,
            this.button2,
            this.button1,
            this.backgroundRTB});
            this.Name = "JBudgetFeeCtrl2_5";
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
