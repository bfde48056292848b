/*
 * Summarizes several project files in one dialog. The user builds a list of files, and Collect
 * empties 工程汇总数据表 in a temporary project file. It copies in one row per non-deleted single project
 * from each listed file, then reads the table back, appends a grand-total row and shows the result
 * in the grid. Each source file gets its own connection inside a try, so a file that fails is
 * reported and the remaining files are still collected.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using NorvaNia;

namespace brareria
{
	/// <summary>
	/// 多项目汇总：把若干工程文件中各单项工程的表一总计收集到一个临时工程文件的工程汇总数据表中，并列出合计。
	/// </summary>
	public class CollectAllProjectData : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ListBox listBox_Files;
		private System.Windows.Forms.Button button_Add;
		private System.Windows.Forms.Button button_Remove;
		private System.Windows.Forms.Button button_Collect;
		private System.Windows.Forms.Button button_Close;
		private System.Windows.Forms.DataGrid dataGrid_Result;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Its 工程汇总数据表 is emptied and refilled on every Collect, so it holds only the latest run.
		/// </summary>
		private string m_strTempFile;	// 存放汇总数据的临时工程文件

		public CollectAllProjectData(string strTempFile)
		{
			InitializeComponent();
			m_strTempFile = strTempFile;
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

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.listBox_Files = new System.Windows.Forms.ListBox();
			this.button_Add = new System.Windows.Forms.Button();
			this.button_Remove = new System.Windows.Forms.Button();
			this.button_Collect = new System.Windows.Forms.Button();
			this.button_Close = new System.Windows.Forms.Button();
			this.dataGrid_Result = new System.Windows.Forms.DataGrid();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid_Result)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(12, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(200, 20);
			this.label1.TabIndex = 0;
			this.label1.Text = "汇总的工程文件(&F):";
			// 
			// listBox_Files
			// 
			this.listBox_Files.HorizontalScrollbar = true;
			this.listBox_Files.ItemHeight = 12;
			this.listBox_Files.Location = new System.Drawing.Point(12, 28);
			this.listBox_Files.Name = "listBox_Files";
			this.listBox_Files.Size = new System.Drawing.Size(520, 100);
			this.listBox_Files.TabIndex = 1;
			// 
			// button_Add
			// 
			this.button_Add.Location = new System.Drawing.Point(544, 28);
			this.button_Add.Name = "button_Add";
			this.button_Add.Size = new System.Drawing.Size(75, 23);
			this.button_Add.TabIndex = 2;
			this.button_Add.Text = "添加(&A)...";
			this.button_Add.Click += new System.EventHandler(this.button_Add_Click);
			// 
			// button_Remove
			// 
			this.button_Remove.Location = new System.Drawing.Point(544, 60);
			this.button_Remove.Name = "button_Remove";
			this.button_Remove.Size = new System.Drawing.Size(75, 23);
			this.button_Remove.TabIndex = 3;
			this.button_Remove.Text = "移除(&R)";
			this.button_Remove.Click += new System.EventHandler(this.button_Remove_Click);
			// 
			// button_Collect
			// 
			this.button_Collect.Location = new System.Drawing.Point(544, 104);
			this.button_Collect.Name = "button_Collect";
			this.button_Collect.Size = new System.Drawing.Size(75, 23);
			this.button_Collect.TabIndex = 4;
			this.button_Collect.Text = "汇总(&S)";
			this.button_Collect.Click += new System.EventHandler(this.button_Collect_Click);
			// 
			// dataGrid_Result
			// 
			this.dataGrid_Result.AllowNavigation = false;
			this.dataGrid_Result.CaptionText = "汇总结果";
			this.dataGrid_Result.DataMember = "";
			this.dataGrid_Result.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGrid_Result.Location = new System.Drawing.Point(12, 140);
			this.dataGrid_Result.Name = "dataGrid_Result";
			this.dataGrid_Result.ReadOnly = true;
			this.dataGrid_Result.Size = new System.Drawing.Size(607, 248);
			this.dataGrid_Result.TabIndex = 5;
			// 
			// button_Close
			// 
			this.button_Close.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button_Close.Location = new System.Drawing.Point(544, 400);
			this.button_Close.Name = "button_Close";
			this.button_Close.Size = new System.Drawing.Size(75, 23);
			this.button_Close.TabIndex = 6;
			this.button_Close.Text = "关闭";
			// 
			// CollectAllProjectData
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.CancelButton = this.button_Close;
			this.ClientSize = new System.Drawing.Size(632, 436);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.listBox_Files);
			this.Controls.Add(this.button_Add);
			this.Controls.Add(this.button_Remove);
			this.Controls.Add(this.button_Collect);
			this.Controls.Add(this.dataGrid_Result);
			this.Controls.Add(this.button_Close);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CollectAllProjectData";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "多项目汇总";
			((System.ComponentModel.ISupportInitialize)(this.dataGrid_Result)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void button_Add_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog dlg = new OpenFileDialog();
			dlg.DefaultExt = "\"" + GlobalVariant.m_strExtProj + "\"";
			dlg.Filter = "概预算工程文件(*." + GlobalVariant.m_strExtProj + ")|*." + GlobalVariant.m_strExtProj;
			dlg.CheckFileExists = true;
			dlg.Multiselect = true;
			dlg.Title = "选择概预算工程文件";
			if(dlg.ShowDialog(this) == DialogResult.OK)
			{
				foreach(string strFile in dlg.FileNames)
				{
					// Contains compares whole path strings, so a file picked twice is listed once;
					// paths that differ only in letter case count as different.
					if(!listBox_Files.Items.Contains(strFile))
						listBox_Files.Items.Add(strFile);
				}
			}
		}

		private void button_Remove_Click(object sender, System.EventArgs e)
		{
			// With nothing selected the click does nothing.
			if(listBox_Files.SelectedIndex >= 0)
				listBox_Files.Items.RemoveAt(listBox_Files.SelectedIndex);
		}

		/// <summary>
		/// 各文件中未删除的单项工程（建设项目名称/单项工程名称）及其表一总计写入临时文件，再读回并加上合计行。
		/// 打不开的文件报告后跳过。
		/// </summary>
		private void button_Collect_Click(object sender, System.EventArgs e)
		{
			using(new WaitCursor(this))
			using(OleDbConnection connTemp = Tool.OleDbTool.CreateLibConnection(m_strTempFile))
			{
				connTemp.Open();
				// Emptying first keeps rows from an earlier Collect out of this result.
				new OleDbCommand("Delete From 工程汇总数据表", connTemp).ExecuteNonQuery();
				// nIndex runs across all files, so 序号 numbers the rows 1, 2, 3 and so on over the
				// whole summary instead of restarting for each file.
				int nIndex = 0;
				foreach(string strFile in listBox_Files.Items)
				{
					try
					{
						using(OleDbConnection conn = Tool.OleDbTool.CreateLibConnection(strFile))
						{
							conn.Open();
							// If no 项目ID = 1 row exists, ExecuteScalar returns null and
							// Convert.ToString turns it into an empty name, so the row name then
							// starts with "/".
							object objItemName = new OleDbCommand("Select 建设项目名称 From 工程项目信息表 Where 项目ID = 1", conn).ExecuteScalar();
							DataTable dtSP = new DataTable();
							new OleDbDataAdapter("Select 单项工程ID,工程名称 From 单项工程基本信息表 Where 删除标记 = 0 Order By 单项工程ID", conn).Fill(dtSP);
							foreach(DataRow rowSP in dtSP.Rows)
							{
								DataRow row总计 = ItemAssemble.Get表一总计(conn, Convert.ToInt32(rowSP["单项工程ID"]));
								// A single project with no 表一 total is skipped and does not use up
								// a 序号.
								if(row总计 == null)
									continue;
								nIndex++;
								OleDbCommand cmd = new OleDbCommand("Insert Into 工程汇总数据表 (单项工程ID,序号,费用类别,工程或费用名称,概预算表格编号,建筑工程,需要安装的设备,安装工程,不需安装设备工器具,其他费用,预备费,人民币总价,外币总价,工程总投资) Values (?,?,?,?,?,?,?,?,?,?,?,?,?,?)", connTemp);
								cmd.Parameters.AddWithValue("@单项工程ID", rowSP["单项工程ID"]);
								cmd.Parameters.AddWithValue("@序号", nIndex);
								cmd.Parameters.AddWithValue("@费用类别", "预算金额");
								// The name is "project/single project": project A with single
								// project B gives "A/B".
								cmd.Parameters.AddWithValue("@工程或费用名称", Convert.ToString(objItemName) + "/" + rowSP["工程名称"]);
								cmd.Parameters.AddWithValue("@概预算表格编号", row总计["概预算表编号"]);
								// m_arr表一列 and m_arr汇总列 are parallel, so the i-th 表一 column fills
								// the i-th summary parameter. OleDb binds ? parameters by
								// position, so this order must match the column list of the
								// Insert.
								for(int i = 0; i < ItemAssemble.m_arr表一列.Length; i++)
									cmd.Parameters.AddWithValue("@" + ItemAssemble.m_arr汇总列[i], row总计[ItemAssemble.m_arr表一列[i]]);
								// 工程总投资 takes only 人民币总价; 外币总价 is not added to it.
								cmd.Parameters.AddWithValue("@工程总投资", row总计["人民币总价"]);
								cmd.ExecuteNonQuery();
							}
						}
					}
					catch(Exception exp)
					{
						// Rows already inserted from this file before the error stay in the table,
						// and the loop goes on with the next file.
						MessageBox.Show(this, strFile + "\n" + exp.Message, GlobalVariant.TitleString, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}
				}

				DataTable dtResult = new DataTable("工程汇总数据表");
				new OleDbDataAdapter("Select 序号,工程或费用名称,建筑工程,需要安装的设备,安装工程,不需安装设备工器具,其他费用,预备费,人民币总价,外币总价 From 工程汇总数据表 Order By 序号", connTemp).Fill(dtResult);
				// The total row lives only in the in-memory table and is not written back to the
				// temporary file.
				DataRow rowTotal = dtResult.NewRow();
				rowTotal["工程或费用名称"] = "总  计";
				foreach(DataColumn column in dtResult.Columns)
				{
					if(column.ColumnName == "序号" || column.ColumnName == "工程或费用名称")
						continue;
					// Sum over a column with no rows returns DBNull, which is shown as 0.
					object objSum = dtResult.Compute("Sum(" + column.ColumnName + ")", "");
					rowTotal[column] = (objSum is DBNull) ? 0M : objSum;
				}
				dtResult.Rows.Add(rowTotal);
				dataGrid_Result.DataSource = dtResult;
			}
		}
	}
}
