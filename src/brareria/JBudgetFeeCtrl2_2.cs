/*
 * Edits the material-fee rates of one rate bank. It reads every rate row for that fee table into
 * orgTable, spreads the freight rates (per distance band and per material) into a 12 by 7 grid
 * table, and puts the other named rates into nine float edit boxes. GetDataFromDB and SaveItemData
 * mirror each other, matching rows on the same name, condition and base values. DataRow_GridRow
 * and DataRow_GridColumn turn a freight row's condition and base into grid coordinates. Change
 * detection combines the grid table's row change tracking, which GetDataFromDB resets, with a flag
 * that any box's TextChanged sets.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace brareria
{
	/// <summary>
	/// Summary description for JBudgetFeeCtrl2_2.
	/// </summary>
	public class JBudgetFeeCtrl2_2 : JBudgetFeeCtrl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Set by the shared TextChanged handler and cleared only by CancelChanges and
		/// SaveItemData; HaveChanged consults it only when the grid table has no pending row
		/// changes.
		/// </summary>
		private bool bFloatEditChanged		= false;
		private System.Windows.Forms.DataGrid transportGrid;
		/// <summary>
		/// Display table bound to transportGrid: column 0 is the read-only distance band and
		/// columns 1 to 6 are rates per material, with one row per band in the order
		/// DataRow_GridRow returns.
		/// </summary>
		private System.Data.DataTable transportFeeTable;
		/// <summary>
		/// Filled by the adapter's select, so its columns run ID, 表名ID, 名称, 条件, 费率值, 基数; the
		/// numeric indexes 2, 3 and 4 used below mean 名称, 条件 and 费率值.
		/// </summary>
		private System.Data.DataTable orgTable;	//存放所有费率和说明（除“运杂费率”）
		private CfgFloatEdit textBox1;
		private CfgFloatEdit textBox2;
		private CfgFloatEdit textBox3;
		private CfgFloatEdit textBox4;
		private CfgFloatEdit textBox5;
		private CfgFloatEdit textBox6;
		private CfgFloatEdit textBox11;
		private CfgFloatEdit textBox12;
		private CfgFloatEdit textBox13;

		private System.Windows.Forms.DataGridTableStyle ts1;
		/// <summary>
		/// The select parameters are bound once here with values read at construction, so this
		/// control stays tied to the fee bank that was current when it was built.
		/// </summary>
		private System.Data.OleDb.OleDbDataAdapter oleDbDataAdapter1 = null;//用于更新数据库
		
		public JBudgetFeeCtrl2_2()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			transportGrid.BringToFront();

            // This runs before the try block, so an exception here is not caught by the handler
            // below and escapes the constructor.
            backgroundRTB.LoadFile(System.Reflection.Assembly.GetAssembly(this.GetType()).GetManifestResourceStream("brareria.材料费2.rtf"), RichTextBoxStreamType.RichText);
		

			//从数据库读出费率
			try
			{
				string selectStr;

				selectStr = "Select ID,表名ID,名称,条件,费率值,基数,费率库ID from 费率表表二 ";
				// OLE DB binds the positional ? markers in the order the parameters are added
				// below, not by the names given to them.
				selectStr += " where 表名ID=? and 费率库ID=?";

				oleDbDataAdapter1 = NorvaNia.Tool.GetRationDataAdapter(selectStr);
				oleDbDataAdapter1.SelectCommand.Parameters.AddWithValue("表名ID", FeeBankInfo.FeeTableID("材料费"));
				oleDbDataAdapter1.SelectCommand.Parameters.AddWithValue("费率库ID", FeeBankInfo.feeBankID);
			
				// Attaching a builder lets the adapter's Update generate its insert, update and
				// delete commands from this select.
				System.Data.OleDb.OleDbCommandBuilder cb=new System.Data.OleDb.OleDbCommandBuilder(oleDbDataAdapter1);
				
			
				orgTable=new DataTable();
				oleDbDataAdapter1.Fill(orgTable);

				//添加列：
				transportFeeTable=new DataTable();
				// Deletion is disabled here and new rows are disabled after binding, so the twelve
				// band rows stay fixed and only rate cells can change.
				transportFeeTable.DefaultView.AllowDelete=false;
				// This name must equal ts1.MappingName for the grid to apply the style.
				transportFeeTable.TableName="运杂费率";

				DataColumn newColumn = transportFeeTable.Columns.Add();
				newColumn.ReadOnly = true;
				newColumn.ColumnName = "运距";
				newColumn.DataType = System.Type.GetType("System.String");

				newColumn = transportFeeTable.Columns.Add();
				newColumn.ColumnName = "光缆";
				newColumn.DataType = System.Type.GetType("System.Double");
	
				newColumn = transportFeeTable.Columns.Add();
				newColumn.ColumnName = "电缆";
				newColumn.DataType = System.Type.GetType("System.Double");

				newColumn = transportFeeTable.Columns.Add();
				newColumn.ColumnName = "钢材及其他";
				newColumn.DataType = System.Type.GetType("System.Double");
	
				newColumn = transportFeeTable.Columns.Add();
				newColumn.ColumnName = "塑料及塑料制品";
				newColumn.DataType = System.Type.GetType("System.Double");
	
				newColumn = transportFeeTable.Columns.Add();
				newColumn.ColumnName = "木材及木制品";
				newColumn.DataType = System.Type.GetType("System.Double");
	
				newColumn = transportFeeTable.Columns.Add();
				newColumn.ColumnName = "水泥及水泥制品";
				newColumn.DataType = System.Type.GetType("System.Double");
	
				//table style
				ts1 = new DataGridTableStyle();
				ts1.MappingName = "运杂费率";
				ts1.GridLineColor = Color.DarkGreen; 
				ts1.HeaderBackColor = Color.AliceBlue;
 
				this.transportGrid.TableStyles.Add(ts1);
				ts1.RowHeadersVisible = false;
				ts1.AllowSorting = false;
				ts1.PreferredRowHeight = 10;
				
 				DataGridColumnStyle column11 = new DataGridTextBoxColumn();
				column11.MappingName = "运距";
				column11.Width = 75;
				column11.HeaderText = "运距";
				column11.ReadOnly = true;

 				// The widths add up to 75 + 6 × 32 = 267 pixels, which fits the grid's 272-pixel
 				// designer width.
 				DataGridColumnStyle column1 = new DataGridTextBoxColumn();
				column1.MappingName = "光缆";
				column1.Width = 32;
				column1.HeaderText = "光缆";

				DataGridColumnStyle column2 = new DataGridTextBoxColumn();
				column2.MappingName = "电缆";
				column2.Width = 32;
				column2.HeaderText = "电缆";

 				DataGridColumnStyle column3 = new DataGridTextBoxColumn();
				column3.MappingName = "钢材及其他";
				column3.Width = 32;
				column3.HeaderText = "钢材及其他";

 				DataGridColumnStyle column4 = new DataGridTextBoxColumn();
				column4.MappingName = "塑料及塑料制品";
				column4.Width = 32;
				column4.HeaderText = "塑料及塑料制品";

 				DataGridColumnStyle column5 = new DataGridTextBoxColumn();
				column5.MappingName = "木材及木制品";
				column5.Width = 32;
				column5.HeaderText = "木材及木制品";

 				DataGridColumnStyle column6 = new DataGridTextBoxColumn();
				column6.MappingName = "水泥及水泥制品";
				column6.Width = 32;
				column6.HeaderText = "水泥及水泥制品";

				//Assembly table style
				this.ts1.GridColumnStyles.Add(column11);
				this.ts1.GridColumnStyles.Add(column1);
				this.ts1.GridColumnStyles.Add(column2);
				this.ts1.GridColumnStyles.Add(column3);
				this.ts1.GridColumnStyles.Add(column4);
				this.ts1.GridColumnStyles.Add(column5);
				this.ts1.GridColumnStyles.Add(column6);

				// Seeds every band with zero rates so GetDataFromDB can address cells by index; a
				// cell with no matching database row stays 0.
				this.transportFeeTable.Rows.Add(new object[] {"100以下",0,0,0,0,0,0});
				this.transportFeeTable.Rows.Add(new object[] {"101-200",0,0,0,0,0,0});
				this.transportFeeTable.Rows.Add(new object[] {"201-300",0,0,0,0,0,0});
				this.transportFeeTable.Rows.Add(new object[] {"301-400",0,0,0,0,0,0});
				this.transportFeeTable.Rows.Add(new object[] {"401-500",0,0,0,0,0,0});
				this.transportFeeTable.Rows.Add(new object[] {"501-750",0,0,0,0,0,0});
				this.transportFeeTable.Rows.Add(new object[] {"751-1000",0,0,0,0,0,0});
				this.transportFeeTable.Rows.Add(new object[] {"1001-1250",0,0,0,0,0,0});
				this.transportFeeTable.Rows.Add(new object[] {"1251-1500",0,0,0,0,0,0});
				this.transportFeeTable.Rows.Add(new object[] {"1501-1750",0,0,0,0,0,0});
				this.transportFeeTable.Rows.Add(new object[] {"1751-2000",0,0,0,0,0,0});
				this.transportFeeTable.Rows.Add(new object[] {">2000每增250",0,0,0,0,0,0});

				GetDataFromDB();

				new FixWidthDataGrid(transportGrid);
				this.transportGrid.DataSource = this.transportFeeTable;
				Utility.SetDataGridImeMode(transportGrid); //设置DataGrid输入状态

				transportFeeTable.DefaultView.AllowNew=false;

			}
			catch(Exception e)
			{
				MessageBox.Show(e.Message);				
			}
			// These are attached only after the initial fill, so any text changes that filling
			// makes are not counted as edits; they are attached even when loading failed.
			textBox1.TextChanged+=new System.EventHandler(FeeCtrl2_FloatTextChanged);
			textBox2.TextChanged+=new System.EventHandler(FeeCtrl2_FloatTextChanged);
			textBox3.TextChanged+=new System.EventHandler(FeeCtrl2_FloatTextChanged);
			textBox4.TextChanged+=new System.EventHandler(FeeCtrl2_FloatTextChanged);
			textBox5.TextChanged+=new System.EventHandler(FeeCtrl2_FloatTextChanged);
			textBox6.TextChanged+=new System.EventHandler(FeeCtrl2_FloatTextChanged);
			textBox11.TextChanged+=new System.EventHandler(FeeCtrl2_FloatTextChanged);
			textBox12.TextChanged+=new System.EventHandler(FeeCtrl2_FloatTextChanged);
			textBox13.TextChanged+=new System.EventHandler(FeeCtrl2_FloatTextChanged);
		}
		//从orgTable中得到数据存入transportFeeTable, textBox1 ... textBox13
		private void GetDataFromDB()
		{
			int gridRow,gridColumn;
			foreach(System.Data.DataRow orgRow in orgTable.Rows)
			{
				// Freight rows are placed by condition and base. For example, 条件 "201-300" with 基数
				// "电缆" lands in row 2, column 2.
				if(orgRow["名称"].ToString()=="器材运杂费率")
				{
					gridRow=DataRow_GridRow(orgRow);
					gridColumn=DataRow_GridColumn(orgRow);
					transportFeeTable.Rows[gridRow][gridColumn]=orgRow["费率值"];
				}
				else if(orgRow[2].ToString()=="供销部门手续费")
				{
					textBox1.SetDefaultValue((double)orgRow[4]);
				}
				else if(orgRow[2].ToString()=="包装费")
				{
					textBox2.SetDefaultValue((double)orgRow[4]);
				}
				else if(orgRow[2].ToString()=="运输保险费")
				{
					textBox3.SetDefaultValue((double)orgRow[4]);
				}
				else if(orgRow[2].ToString()=="材料采购保管费")
				{
					// Two names are split across three boxes each by the condition value; a row
					// with any other condition is ignored.
					if(orgRow[3].ToString()=="0801")
					{
						textBox4.SetDefaultValue((double)orgRow[4]);
					}
					else if(orgRow[3].ToString()=="0802")
					{
						textBox5.SetDefaultValue((double)orgRow[4]);
					}
					else if(orgRow[3].ToString()=="0803")
					{
						textBox6.SetDefaultValue((double)orgRow[4]);
					}
				}
				else if (orgRow[2].ToString()=="辅助材料费")
				{
					if(orgRow[3].ToString()=="0801")
					{
						textBox11.SetDefaultValue((double)orgRow[4]);
					}
					else if(orgRow[3].ToString()=="0802")
					{
						textBox12.SetDefaultValue((double)orgRow[4]);
					}
					else if(orgRow[3].ToString()=="0803")
					{
						textBox13.SetDefaultValue((double)orgRow[4]);
					}
				}

				// Marks the loaded grid values as unchanged, so HaveChanged sees only later edits.
				transportFeeTable.AcceptChanges();
				((System.Data.DataTable)transportFeeTable).AcceptChanges();
			}
		}

		#region 
		/// <summary>
        /// 主框架关闭调用此函数判断是否应存档。非常重要函数！对于存档重要！
		/// </summary>
		public override bool HaveChanged()
		{
			// Commits a cell still being edited before checking, so that a value typed but not yet
			// left shows up in GetChanges.
			if(transportGrid.CurrentCell.ColumnNumber>=0)
			{
				System.Windows.Forms.CurrencyManager currencyMgr = (System.Windows.Forms.CurrencyManager)(this.BindingContext[transportGrid.DataSource,transportGrid.DataMember]);
				this.transportGrid.EndEdit(ts1.GridColumnStyles[transportGrid.CurrentCell.ColumnNumber],currencyMgr.Position,false);
				currencyMgr.EndCurrentEdit();
			}
		
			// GetChanges returns null when nothing changed since the last AcceptChanges.
			System.Data.DataTable orgChanges=transportFeeTable.GetChanges();
			if(orgChanges!=null && orgChanges.Rows.Count!=0)
			{
				System.Diagnostics.Trace.WriteLine("Wang,Lei : --------------------Changes occured in JBudgetFeeCtrl_2");
				
				return true;
			}
			else
			{
				// Reached only when the grid has no changes, so the box flag decides the result.
				if(!bFloatEditChanged)
				{
					return false;		//没有变化，不用保存
				}
			}
			System.Diagnostics.Trace.WriteLine("Wang,Lei : --------------------Changes occured in JBudgetFeeCtrl_2");

			return true;
		}
		#endregion

		/// <summary>
		/// One handler serves all nine boxes and cannot tell user typing from text set by code, so
		/// callers that refill the boxes clear the flag afterwards.
		/// </summary>
		private void FeeCtrl2_FloatTextChanged(object sender, System.EventArgs e)
		{
			bFloatEditChanged=true;
		}
		//返回运杂费行号
		private int DataRow_GridRow(System.Data.DataRow row1)
		{
			// Counts through the bands in the same order the constructor seeds them. For example,
			// "751-1000" passes six increments and returns 6, and ">2000每增250" returns 11. Equals
			// compares the field object, so only an identical string matches.
			int no=0;
			if(row1["条件"].Equals("100以下"))
			{
				return no;
			}
			no++;
			if(row1["条件"].Equals("101-200"))
			{
				return no;
			}
			no++;
			if(row1["条件"].Equals("201-300"))
			{
				return no;
			}
			no++;
			if(row1["条件"].Equals("301-400"))
			{
				return no;
			}
			no++;
			if(row1["条件"].Equals("401-500"))
			{
				return no;
			}
			no++;
			if(row1["条件"].Equals("501-750"))
			{
				return no;
			}
			no++;
			if(row1["条件"].Equals("751-1000"))
			{
				return no;
			}
			no++;
			if(row1["条件"].Equals("1001-1250"))
			{
				return no;
			}
			no++;
			if(row1["条件"].Equals("1251-1500"))
			{
				return no;
			}
			no++;
			if(row1["条件"].Equals("1501-1750"))
			{
				return no;
			}
			no++;
			if(row1["条件"].Equals("1751-2000"))
			{
				return no;
			}
			no++;
			if(row1["条件"].Equals(">2000每增250"))
			{
				return no;
			}
			// A condition that matches no band trips the assertion, and the method returns -1.
			System.Diagnostics.Trace.Assert(false);
			return -1;
		}
		private int DataRow_GridColumn(System.Data.DataRow row1)
		{
			// Starts at 1 because grid column 0 holds the distance text. For example, "钢材及其他"
			// returns 3 and "水泥及水泥制品" returns 6.
			int no=1;
			if(row1["基数"].Equals("光缆"))
			{
				return no;
			}
			no++;
			if(row1["基数"].Equals("电缆"))
			{
				return no;
			}
			no++;
			if(row1["基数"].Equals("钢材及其他"))
			{
				return no;
			}
			no++;
			if(row1["基数"].Equals("塑料及塑料制品"))
			{
				return no;
			}
			no++;
			if(row1["基数"].Equals("木材及木制品"))
			{
				return no;
			}
			no++;
			if(row1["基数"].Equals("水泥及水泥制品"))
			{
				return no;
			}
			System.Diagnostics.Trace.Assert(false);
			return -1;
		}
		//这个函数主要是在预算被打开时调用
		public override void CancelChanges()
		{
			// Refills from the in-memory orgTable rather than the database, then clears the flag
			// so text changes raised during the refill are not counted.
			GetDataFromDB();
			bFloatEditChanged=false;
		}

		/// <summary>
        /// 保存DataTable数据，由虚函数继承产生
		/// </summary>
		public override void SaveItemData()
		{
			int gridRow,gridColumn;
			// Each row is matched by the same tests as in GetDataFromDB, and its 费率值 is
			// overwritten from the grid cell or box; rows that match none keep their value.
			foreach(System.Data.DataRow orgRow in orgTable.Rows)
			{
				if(orgRow[2].ToString()=="器材运杂费率")
				{
					gridRow=DataRow_GridRow(orgRow);
					gridColumn=DataRow_GridColumn(orgRow);
					orgRow[4]=transportFeeTable.Rows[gridRow][gridColumn];
				}
				else if(orgRow[2].ToString()=="供销部门手续费")
				{
					orgRow[4]=textBox1.GetInputValue();
				}
				else if(orgRow[2].ToString()=="包装费")
				{
					orgRow[4]=textBox2.GetInputValue();
				}
				else if(orgRow[2].ToString()=="运输保险费")
				{
					orgRow[4]=textBox3.GetInputValue();
				}
				else if(orgRow[2].ToString()=="材料采购保管费")
				{
					if(orgRow[3].ToString()=="0801")
					{
						orgRow[4]=textBox4.GetInputValue();
					}
					else if(orgRow[3].ToString()=="0802")
					{
						orgRow[4]=textBox5.GetInputValue();
					}
					else if(orgRow[3].ToString()=="0803")
					{
						orgRow[4]=textBox6.GetInputValue();
					}
				}
				else if(orgRow[2].ToString()=="辅助材料费")
				{
					if(orgRow[3].ToString()=="0801")
					{
						orgRow[4]=textBox11.GetInputValue();
					}
					else if(orgRow[3].ToString()=="0802")
					{
						orgRow[4]=textBox12.GetInputValue();
					}
					else if(orgRow[3].ToString()=="0803")
					{
						orgRow[4]=textBox13.GetInputValue();
					}
				}
			}
			// Cleared after the loop, whose GetInputValue calls rewrite the box texts, and before
			// the write, so a failed save below still leaves the textbox flag reset.
			bFloatEditChanged=false;


			//开启一个Transaction
			System.Data.OleDb.OleDbTransaction trans=null;
			try
			{
				//打开数据库
				NorvaNia.Tool.OpenRationConnection();

				// The transaction goes on the select command because the commands the builder
				// generates take their connection and transaction from it.
				trans=NorvaNia.Tool.ConnectionRation.BeginTransaction();
				oleDbDataAdapter1.SelectCommand.Transaction=trans;

				System.Data.OleDb.OleDbCommandBuilder cb=new System.Data.OleDb.OleDbCommandBuilder(oleDbDataAdapter1);
				// Update sends only the rows whose state changed since Fill or the last successful
				// update.
				oleDbDataAdapter1.Update(orgTable);

				trans.Commit();
			}
			catch(System.Exception Exc)
			{
				if(trans!=null)
				{
					// Rolls back any partial writes. The failure is reported through the common
					// form and not rethrown, so the caller sees no exception.
					trans.Rollback();
				}
				//相应处理
				CommonForm.ShowExceptionInfoForm(223,"保存费率库通信工程材料费失败",Exc.Message);
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Designer components are released only on an explicit Dispose, not from a finalizer;
			// the base class then releases the control itself.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
            base.Dispose(disposing);
		}
		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.transportGrid = new System.Windows.Forms.DataGrid();
			this.textBox1 = new CfgFloatEdit();
			this.textBox2 = new CfgFloatEdit();
			this.textBox3 = new CfgFloatEdit();
			this.textBox4 = new CfgFloatEdit();
			this.textBox5 = new CfgFloatEdit();
			this.textBox6 = new CfgFloatEdit();
			this.textBox11 = new CfgFloatEdit();
			this.textBox12 = new CfgFloatEdit();
			this.textBox13 = new CfgFloatEdit();
			((System.ComponentModel.ISupportInitialize)(this.transportGrid)).BeginInit();
			this.SuspendLayout();
			// 
			// transportGrid
			// 
			this.transportGrid.CaptionVisible = false;
			this.transportGrid.DataMember = "";
			this.transportGrid.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.transportGrid.Location = new System.Drawing.Point(248, 112);
			this.transportGrid.Name = "transportGrid";
			this.transportGrid.PreferredRowHeight = 15;
			this.transportGrid.Size = new System.Drawing.Size(272, 240);
			this.transportGrid.TabIndex = 1;
			// 
			// textBox1
			// 
			this.textBox1.AcceptsReturn = true;
			this.textBox1.AutoSize =false;
			this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBox1.Location = new System.Drawing.Point(173, 124);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(33, 17);
			this.textBox1.TabIndex = 2;
			this.textBox1.Text = "70";
			// 
			// textBox2
			// 
			this.textBox2.AcceptsReturn = true;
			this.textBox2.AutoSize =false;
			this.textBox2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBox2.Location = new System.Drawing.Point(173, 140);
			this.textBox2.Name = "textBox2";
			this.textBox2.Size = new System.Drawing.Size(33, 17);
			this.textBox2.TabIndex = 2;
			this.textBox2.Text = "70";
			// 
			// textBox3
			// 
			this.textBox3.AcceptsReturn = true;
			this.textBox3.AutoSize =false;
			this.textBox3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBox3.Location = new System.Drawing.Point(173, 156);
			this.textBox3.Name = "textBox3";
			this.textBox3.Size = new System.Drawing.Size(33, 16);
			this.textBox3.TabIndex = 2;
			this.textBox3.Text = "70";
			// 
			// textBox4
			// 
			this.textBox4.AcceptsReturn = true;
			this.textBox4.AutoSize =false;
			this.textBox4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBox4.Location = new System.Drawing.Point(142, 205);
			this.textBox4.Name = "textBox4";
			this.textBox4.Size = new System.Drawing.Size(58, 17);
			this.textBox4.TabIndex = 2;
			this.textBox4.Text = "70";
			// 
			// textBox5
			// 
			this.textBox5.AcceptsReturn = true;
			this.textBox5.AutoSize =false;
			this.textBox5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBox5.Location = new System.Drawing.Point(142, 221);
			this.textBox5.Name = "textBox5";
			this.textBox5.Size = new System.Drawing.Size(58, 17);
			this.textBox5.TabIndex = 2;
			this.textBox5.Text = "70";
			// 
			// textBox6
			// 
			this.textBox6.AcceptsReturn = true;
			this.textBox6.AutoSize =false;
			this.textBox6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBox6.Location = new System.Drawing.Point(142, 237);
			this.textBox6.Name = "textBox6";
			this.textBox6.Size = new System.Drawing.Size(58, 17);
			this.textBox6.TabIndex = 2;
			this.textBox6.Text = "70";
			// 
			// textBox11
			// 
			this.textBox11.AcceptsReturn = true;
			this.textBox11.AutoSize =false;
			this.textBox11.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBox11.Location = new System.Drawing.Point(131, 353);
			this.textBox11.Name = "textBox11";
			this.textBox11.Size = new System.Drawing.Size(58, 17);
			this.textBox11.TabIndex = 2;
			this.textBox11.Text = "70";
			// 
			// textBox12
			// 
			this.textBox12.AcceptsReturn = true;
			this.textBox12.AutoSize =false;
			this.textBox12.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBox12.Location = new System.Drawing.Point(131, 369);
			this.textBox12.Name = "textBox12";
			this.textBox12.Size = new System.Drawing.Size(58, 17);
			this.textBox12.TabIndex = 2;
			this.textBox12.Text = "70";
			// 
			// textBox13
			// 
			this.textBox13.AcceptsReturn = true;
			this.textBox13.AutoSize =false;
			this.textBox13.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBox13.Location = new System.Drawing.Point(131, 385);
			this.textBox13.Name = "textBox13";
			this.textBox13.Size = new System.Drawing.Size(58, 16);
			this.textBox13.TabIndex = 2;
			this.textBox13.Text = "70";
			// 
			// JBudgetFeeCtrl2_2
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.textBox11,
																		  this.textBox12,
																		  this.textBox13,
																		  this.textBox6,
																		  this.textBox5,
																		  this.textBox4,
																		  this.textBox3,
																		  this.textBox2,
																		  this.textBox1,
																		  this.transportGrid,
																		  this.backgroundRTB,
																  });
			this.Name = "JBudgetFeeCtrl2_2";
			((System.ComponentModel.ISupportInitialize)(this.transportGrid)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
