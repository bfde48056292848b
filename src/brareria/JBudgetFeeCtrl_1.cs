/*
 * Edits labor-fee rates for the current fee bank. Rows of 费率表表二 are loaded into orgTable, pivoted
 * into the two-row laborFeeTable shown in laborGrid, and written back on save. Row 0 holds the 技工
 * rates and row 1 the 普工 rates, with columns 一级 to 集体所有制 matched against each row's 条件 value.
 * Editing 一级 or 二级 in row 0, or changing persentBox, recalculates 三级 and 四级 of row 0 as that
 * percentage, and those two cells are kept read-only. SaveItemData copies the grid back into
 * orgTable and updates the database inside one transaction.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.ComponentModel;
using System.Reflection;
using System.Diagnostics;
using System.IO;
using NorvaNia;
using brareria.ResExt;

namespace brareria
{
	public class JBudgetFeeCtrl_1 : JBudgetFeeCtrl
	{
		private DataGrid laborGrid;
		private DataTable laborFeeTable;
		/// <summary>
		/// Kept after construction so SaveItemData can reuse it; an OleDbCommandBuilder attached to
		/// it generates the update statements.
		/// </summary>
		private OleDbDataAdapter oleDbDataAdapter1 = null;
		/// <summary>
		/// Raw rate rows as read from the database; this is the only table sent back through the
		/// adapter.
		/// </summary>
		private DataTable orgTable;
		/// <summary>
		/// The percentage used to derive row 0's 三级 and 四级 from 一级 and 二级; its designer text is 70.
		/// </summary>
		private CfgFloatEdit persentBox;
		/// <summary>
		/// The table style for laborGrid; HaveChanged uses its column styles to commit the cell
		/// being edited.
		/// </summary>
		private System.Windows.Forms.DataGridTableStyle ts1;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public JBudgetFeeCtrl_1()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
		    InitializeComponent();

			try
			{
				Assembly asm=Assembly.GetAssembly(this.GetType());
				// Loads this page's own RTF into the inherited background box, replacing the text
				// the base constructor loaded.
				Stream st=asm.GetManifestResourceStream("brareria.人工费.rtf");
				backgroundRTB.LoadFile(st,RichTextBoxStreamType.RichText);

				// The grid and percentage box sit over the docked background text, so they are
				// brought to the front to stay visible.
				laborGrid.BringToFront();
				persentBox.BringToFront();

				persentBox.AccessData += new EventHandler(this.JBudgetFeeCtrl_1_AccessRadio);
                // The select order fixes the indexes used below: 2 is 名称, 3 is 条件 and 4 is 费率值.
                string sqlString = @"Select ID,表名ID,名称,条件,费率值,基数,费率库ID from 费率表表二 "
                    + @"where 表名ID={0} and 费率库ID={1}";
                // Limits the rows to the 人工费 fee table within the current fee bank.
                sqlString = string.Format(sqlString, FeeBankInfo.FeeTableID("人工费"),FeeBankInfo.feeBankID);

                oleDbDataAdapter1=Tool.GetRationDataAdapter(sqlString);
				// The builder derives UPDATE statements from the select, which needs the key
				// column ID included there.
				OleDbCommandBuilder cmdB = new OleDbCommandBuilder(oleDbDataAdapter1);
				orgTable=new DataTable();
				oleDbDataAdapter1.Fill(orgTable);

				laborFeeTable=new DataTable();
				laborFeeTable.DefaultView.AllowDelete=false;
				laborFeeTable.TableName="人工费";

				// Column 0 is a read-only label; columns 1 to 5 hold double rates, and the load,
				// save and recalculation code address them by these indexes.
				DataColumn dCol1=laborFeeTable.Columns.Add();
				dCol1.ReadOnly=true;
				dCol1.ColumnName="施工企业级别";
				dCol1.DataType=typeof(string);
                
				DataColumn dCol2=laborFeeTable.Columns.Add();
				dCol2.ColumnName="一级";
				dCol2.DataType=typeof(double);
				
				DataColumn dCol3=laborFeeTable.Columns.Add();
				dCol3.ColumnName="二级";
				dCol3.DataType=typeof(double);

				DataColumn dCol4=laborFeeTable.Columns.Add();
				dCol4.ColumnName="三级";
				dCol4.DataType=typeof(double);

				DataColumn dCol5=laborFeeTable.Columns.Add();
				dCol5.ColumnName="四级";
				dCol5.DataType=typeof(double);

				DataColumn dCol6=laborFeeTable.Columns.Add();
				dCol6.ColumnName="集体所有制";
				dCol6.DataType=typeof(double);

				
				// MappingName must equal laborFeeTable.TableName for the grid to apply this style.
				this.ts1=new System.Windows.Forms.DataGridTableStyle();
				ts1.MappingName = "人工费";
				ts1.GridLineColor=Color.DarkGreen;
				ts1.HeaderBackColor=Color.AliceBlue;

				laborGrid.TableStyles.Add(ts1);

				ts1.RowHeadersVisible=false;
				ts1.AllowSorting=false;

				DataGridColumnStyle ticketColStyle0 = new DataGridTextBoxColumn();
				ticketColStyle0.MappingName="施工企业级别";
				ticketColStyle0.Width=120;
				ticketColStyle0.HeaderText="施工企业级别";
				ticketColStyle0.ReadOnly=true;

				DataGridColumnStyle ticketColStyle1 = new DataGridTextBoxColumn();
				ticketColStyle1.MappingName = "一级";
				ticketColStyle1.Width = 50;
				ticketColStyle1.HeaderText = "一级";

				DataGridColumnStyle ticketColStyle2 = new DataGridTextBoxColumn();
				ticketColStyle2.MappingName = "二级";
				ticketColStyle2.Width = 50;
				ticketColStyle2.HeaderText = "二级";

				DataGridColumnStyle ticketColStyle3 = new DataGridTextBoxColumn();
				ticketColStyle3.MappingName = "三级";
				ticketColStyle3.Width = 50;
				ticketColStyle3.HeaderText = "三级";
				
				DataGridColumnStyle ticketColStyle4 = new DataGridTextBoxColumn();
				ticketColStyle4.MappingName = "四级";
				ticketColStyle4.Width = 50;
				ticketColStyle4.HeaderText = "四级";

				DataGridColumnStyle ticketColStyle5 = new DataGridTextBoxColumn();
				ticketColStyle5.MappingName = "集体所有制";
				ticketColStyle5.Width = 100;
				ticketColStyle5.HeaderText = "集体所有制";

				// Styles are added in table column order, so a grid ColumnNumber equals the
				// DataTable column index.
				ts1.GridColumnStyles.Add(ticketColStyle0);
				ts1.GridColumnStyles.Add(ticketColStyle1);
				ts1.GridColumnStyles.Add(ticketColStyle2);
				ts1.GridColumnStyles.Add(ticketColStyle3);
				ts1.GridColumnStyles.Add(ticketColStyle4);
				ts1.GridColumnStyles.Add(ticketColStyle5);

				laborGrid.Height=60;
				laborGrid.Width=425;

				// Created after the column styles exist, because it records only the widths
				// present at construction. The instance stays reachable through its event
				// subscriptions.
				FixWidthDataGrid fixGrid =new FixWidthDataGrid(laborGrid);

				// These are default rates; any matching database row overwrites them below, so a
				// rate missing from the database keeps its default. Row 0 must be the 技工 row,
				// because LaborFeeTable_ColumnChanged checks this label.
				laborFeeTable.Rows.Add(new object[]{"人工费标准（技工）",24,24,16.8,16.8,16.8});
				laborFeeTable.Rows.Add(new object[]{"人工费标准（普工）", 11, 11, 11, 11, 11});

				// Each rate row is mapped by 名称 to a grid row and by 条件 to a column. Rows with
				// other values are ignored, and a later duplicate overwrites an earlier one.
				// Example: 名称 普工 with 条件 三级 and 费率值 12 sets Rows[1][3] to 12.
				foreach(DataRow rowTmp in orgTable.Rows)
				{
					if(rowTmp[2].ToString()=="技工")
					{
						//获取技工一级
						if(rowTmp[3].Equals("一级"))
						{
							laborFeeTable.Rows[0][1]=rowTmp[4];
						}
						else if(rowTmp[3].Equals("二级"))
						{
							laborFeeTable.Rows[0][2]=rowTmp[4];
						}	
						else if(rowTmp[3].Equals("三级"))
						{
							laborFeeTable.Rows[0][3]=rowTmp[4];
						}	
						else if(rowTmp[3].Equals("四级"))
						{
							laborFeeTable.Rows[0][4]=rowTmp[4];
						}	
						else if(rowTmp[3].Equals("集体所有制"))
						{
							laborFeeTable.Rows[0][5]=rowTmp[4];
						}
					
					}
					else if(rowTmp[2].ToString()=="普工")
					{
						//获取普工一级
						if(rowTmp[3].ToString()=="一级")
						{
							laborFeeTable.Rows[1][1]=rowTmp[4];
						}
						else if(rowTmp[3].Equals("二级"))
						{
							laborFeeTable.Rows[1][2]=rowTmp[4];
						}	
						else if(rowTmp[3].Equals("三级"))
						{
							laborFeeTable.Rows[1][3]=rowTmp[4];
						}	
						else if(rowTmp[3].Equals("四级"))
						{
							laborFeeTable.Rows[1][4]=rowTmp[4];
						}	
						else if(rowTmp[3].Equals("集体所有制"))
						{
							laborFeeTable.Rows[1][5]=rowTmp[4];
						}
						
					}
				}



				// Blocks new rows, so the grid shows exactly the two rows built above.
				laborFeeTable.DefaultView.AllowNew=false;
				laborGrid.DataSource=laborFeeTable;
				Utility.SetDataGridImeMode(laborGrid);
				// Accepting here makes the loaded values the baseline, so HaveChanged sees only
				// the user's later edits.
				laborFeeTable.AcceptChanges();

				this.laborGrid.CurrentCellChanged+=new EventHandler(this.Grid_CurCellChange);
				// Subscribed last, so filling the table above does not trigger the percentage
				// recalculation.
				this.laborFeeTable.ColumnChanged+=new System.Data.DataColumnChangeEventHandler(this.LaborFeeTable_ColumnChanged);

			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message);
			}		
		}

        public override bool HaveChanged()
        {
            // Commits any cell still being edited, so its value reaches the DataTable before
            // changes are checked.
            if (this.laborGrid.CurrentCell.ColumnNumber >= 0)
            {
                System.Windows.Forms.CurrencyManager cm;
                cm = (System.Windows.Forms.CurrencyManager)(this.BindingContext[this.laborGrid.DataSource, this.laborGrid.DataMember]);
                laborGrid.EndEdit(ts1.GridColumnStyles[this.laborGrid.CurrentCell.ColumnNumber], cm.Position, false);
                cm.EndCurrentEdit();
            }

            // Only modified rows are counted; the view allows no new or deleted rows, so
            // modification is the only change it can produce.
            DataTable dTable = this.laborFeeTable.GetChanges(DataRowState.Modified);
            if (dTable == null || dTable.Rows.Count == 0)
            {
                return false;
            }
            Trace.WriteLine("Zhou,Lei : --------------------Changes occured in JBudgetFeeCtrl_1");
            return true;
        }

        public override void CancelChanges()
        {
            // Reverts both tables to their last accepted values.
            this.laborFeeTable.RejectChanges();
            this.orgTable.RejectChanges();
        }

        public override void SaveItemData()
        {
            // Accepts the grid edits before copying them, so laborFeeTable has no pending changes
            // while orgTable is updated.
            this.laborFeeTable.AcceptChanges();
            // This reverses the load mapping: each rate row takes its value from the grid cell
            // chosen by 名称 and 条件. The assignment marks the row Modified so that Update writes it.
            foreach (DataRow rowTmp in this.orgTable.Rows)
            {
                if (rowTmp[2].ToString() == "技工")
                {
                    //获取技工一级
                    if (rowTmp[3].Equals("一级"))
                    {
                        rowTmp[4] = this.laborFeeTable.Rows[0][1];
                    }
                    else if (rowTmp[3].Equals("二级"))
                    {
                        rowTmp[4] = this.laborFeeTable.Rows[0][2];
                    }
                    else if (rowTmp[3].Equals("三级"))
                    {
                        rowTmp[4] = this.laborFeeTable.Rows[0][3];
                    }
                    else if (rowTmp[3].Equals("四级"))
                    {
                        rowTmp[4] = this.laborFeeTable.Rows[0][4];
                    }
                    else if (rowTmp[3].Equals("集体所有制"))
                    {
                        rowTmp[4] = this.laborFeeTable.Rows[0][5];
                    }
                }
                else if (rowTmp[2].ToString() == "普工")
                {
                    //获取普工一级
                    if (rowTmp[3].Equals("一级"))
                    {
                        rowTmp[4] = this.laborFeeTable.Rows[1][1];
                    }
                    else if (rowTmp[3].Equals("二级"))
                    {
                        rowTmp[4] = this.laborFeeTable.Rows[1][2];
                    }
                    else if (rowTmp[3].Equals("三级"))
                    {
                        rowTmp[4] = this.laborFeeTable.Rows[1][3];
                    }
                    else if (rowTmp[3].Equals("四级"))
                    {
                        rowTmp[4] = this.laborFeeTable.Rows[1][4];
                    }
                    else if (rowTmp[3].Equals("集体所有制"))
                    {
                        rowTmp[4] = this.laborFeeTable.Rows[1][5];
                    }
                }

            }


            OleDbTransaction sqlTransaction = null;

            try
            {
                Tool.OpenRationConnection();
                sqlTransaction = Tool.ConnectionRation.BeginTransaction();
                // Attaches the transaction to the select command from which the builder generates
                // the update commands.
                this.oleDbDataAdapter1.SelectCommand.Transaction = sqlTransaction;
                OleDbCommandBuilder cmdB = new OleDbCommandBuilder(this.oleDbDataAdapter1);
                // Writes every modified orgTable row; the commit follows only if all of them
                // succeed, otherwise the catch rolls back.
                this.oleDbDataAdapter1.Update(orgTable);
                sqlTransaction.Commit();

                // Reached only after a commit, so a failed save leaves orgTable's edited rows
                // still marked Modified.
                this.laborFeeTable.AcceptChanges();
                this.orgTable.AcceptChanges();
            }
            catch (Exception ex)
            {
                if (sqlTransaction != null)
                {
                    sqlTransaction.Rollback();
                }
                CommonForm.ShowExceptionInfoForm(210, "保存数据库错误", ex.Message);
            }
        }

		/// <summary>
		/// Handles persentBox.AccessData: sets row 0's 三级 to 一级 times the percentage, and 四级 to 二级
		/// times it. Example: 一级 24 at 70 percent gives 三级 16.8. Exceptions are only traced.
		/// </summary>
		protected void JBudgetFeeCtrl_1_AccessRadio(object sender,EventArgs e)
		{
			try
			{
				laborFeeTable.Rows[0][3]=(double)laborFeeTable.Rows[0][1]*(double)persentBox.dVal/100.0;
				laborFeeTable.Rows[0][4]=(double)laborFeeTable.Rows[0][2]*(double)persentBox.dVal/100.0;
			}
			catch(Exception ex)
			{
				Trace.WriteLine(ex.Message);
			}
		}

		/// <summary>
		/// Runs after every cell change, but only edits to 一级 or 二级 in the 技工 row recalculate.
		/// Writing 三级 and 四级 raises this event again, but those columns fail the check, so the
		/// recalculation does not repeat.
		/// </summary>
		protected void LaborFeeTable_ColumnChanged(object sender,DataColumnChangeEventArgs e)
		{
			if(e.Row[0].Equals("人工费标准（技工）"))
			{
				if(e.Column.ColumnName.Equals("一级") || e.Column.ColumnName.Equals("二级"))
				{
					try
					{
						laborFeeTable.Rows[0][3]=(double)laborFeeTable.Rows[0][1]*(double)persentBox.dVal/100.0;
						laborFeeTable.Rows[0][4]=(double)laborFeeTable.Rows[0][2]*(double)persentBox.dVal/100.0;
					}
					catch(Exception ex)
					{
						MessageBox.Show(ex.Message);
					}
				}
			}
		}
		
		/*	设置当前单元格是否能编辑*/
		protected void Grid_CurCellChange(object sender,EventArgs e)
		{
            // Makes the whole grid read-only while the current cell is in row 0, column 3 or 4,
            // the derived cells, and editable anywhere else. For read-only users the grid's state
            // is left unchanged.
            if (ReadOnlyFormAndControls.ReadOnlyUser)
            {
                return;
            }
			if(laborGrid.CurrentCell.RowNumber==0)
			{
				if(laborGrid.CurrentCell.ColumnNumber==3
					|| laborGrid.CurrentCell.ColumnNumber==4)
					laborGrid.ReadOnly=true;
				else
					laborGrid.ReadOnly=false;
			}
			else
				laborGrid.ReadOnly=false;			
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
			this.laborGrid = new System.Windows.Forms.DataGrid();
			this.persentBox = new CfgFloatEdit();
			((System.ComponentModel.ISupportInitialize)(this.laborGrid)).BeginInit();
			this.SuspendLayout();
			// 
			// laborGrid
			// 
			this.laborGrid.AllowSorting = false;
			this.laborGrid.CaptionVisible = false;
			this.laborGrid.DataMember = "";
			this.laborGrid.GridLineColor = System.Drawing.SystemColors.Desktop;
			this.laborGrid.HeaderBackColor = System.Drawing.SystemColors.Info;
			this.laborGrid.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.laborGrid.Location = new System.Drawing.Point(20, 80);
			this.laborGrid.Name = "laborGrid";
			this.laborGrid.RowHeadersVisible = false;
			this.laborGrid.Size = new System.Drawing.Size(440, 80);
			this.laborGrid.TabIndex = 2;
			// 
			// persentBox
			// 
			this.persentBox.AutoSize = false;
			this.persentBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.persentBox.Location = new System.Drawing.Point(336, 159);
			this.persentBox.Name = "persentBox";
			this.persentBox.Size = new System.Drawing.Size(30, 16);
			this.persentBox.TabIndex = 3;
			this.persentBox.Text = "70";
			// 
			// JBudgetFeeCtrl_1
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.persentBox,
																		  this.laborGrid,
																		  this.backgroundRTB});
			this.Name = "JBudgetFeeCtrl_1";
			((System.ComponentModel.ISupportInitialize)(this.laborGrid)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
