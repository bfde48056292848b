/*
 * Computes cost indicators for one single-item project across three categories: pipe, cable and
 * fiber. On load it reads the project's total cost and quota library ID, then calls ReCal. ReCal
 * rebuilds one result table per category from the quota entries in each category's code ranges,
 * and divides the total cost by each table's totals. The work runs inside one transaction on the
 * ration connection, which also holds the shared scratch table A_temp, so the categories must be
 * processed in a fixed order. Results can be recalculated, exported to one file, or have their
 * code ranges edited in a separate dialog.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms; 
using System.Drawing;
using QuameDex;
using NorvaNia;

namespace brareria
{
	public sealed partial class CalCostMarkerForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.TabPage tabPage3;
		private System.Windows.Forms.Button button_Exit;
		private CalCostMarkerControl calCostMarkerControlPipe;
		private CalCostMarkerControl calCostMarkerControlCable;
		private CalCostMarkerControl calCostMarkerControlFiber;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label label1;
		private DevExpress.XtraEditors.TextEdit textEdit造价;
		private System.Windows.Forms.Button buttonCal;
		/// <summary>
		/// Project ID captured once in the constructor; every query here filters on it.
		/// </summary>
		private int m_nCurrentSPID;
		/// <summary>
		/// One result table per category, each bound once to its grid control; ConstructDataTable
		/// clears and refills the same instance so the binding stays valid across recalculations.
		/// </summary>
		private CalCostMarkerDataset.工程造价表DataTable m_管道工程造价表 = new CalCostMarkerDataset.工程造价表DataTable();
		private CalCostMarkerDataset.工程造价表DataTable m_电缆工程造价表 = new CalCostMarkerDataset.工程造价表DataTable();
		private CalCostMarkerDataset.工程造价表DataTable m_光缆工程造价表 = new CalCostMarkerDataset.工程造价表DataTable();
		private System.Windows.Forms.Button buttonExport;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		private System.Windows.Forms.Button buttonSetting;
		private System.Windows.Forms.ImageList imageList1;
		/// <summary>
		/// Quota library ID read on load and used to join A_temp against 标准定额表.
		/// </summary>
		private int m_nLibID;
		/// <summary>
		/// Help topic active before this form opened, restored when it closes.
		/// </summary>
		private string m_strOldHelp;
        public CalCostMarkerForm()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();

			m_nCurrentSPID = GlobalVariant.m_nCurrentSPID;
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
		
		private void CalCostMarkerForm_Closed(object sender, System.EventArgs e)
		{
			Utility.CurrentHelp = m_strOldHelp;
		}

		private void CalCostMarkerForm_Load(object sender, System.EventArgs e)
		{
			m_strOldHelp = Utility.CurrentHelp;
			Utility.CurrentHelp = "6-6";
			try
			{
				if (Owner != null)
				{
					Icon = Owner.Icon;
				}

				calCostMarkerControlPipe.ResetHeader("孔数","沟公里","孔公里","沟公里造价","孔公里造价");
				calCostMarkerControlCable.ResetHeader("对数","皮长公里","百对公里","皮长公里造价","百对公里造价");
				calCostMarkerControlFiber.ResetHeader("芯数","皮长公里","芯公里","皮长公里造价","芯公里造价");
				
				object objTemp;
				decimal dTemp;
				// A missing 合计 row yields null and the cost defaults to 0; Cal造价 then produces
				// 0.00 for any positive total.
				objTemp = Tool.GetProjectCommand("Select 人民币总价 From 表一显示表 Where 工程或费用名称='合计' And 单项工程ID=" + m_nCurrentSPID).ExecuteScalar();
				dTemp = 0;
				if (objTemp != null) dTemp = Convert.ToDecimal(objTemp);
				textEdit造价.EditValue = dTemp;

				objTemp = Tool.GetProjectCommand("Select 定额库ID From 单项工程工程控制信息表 Where 单项工程ID=" + m_nCurrentSPID).ExecuteScalar();
				// A null scalar converts to 0 here.
				m_nLibID = Convert.ToInt32(objTemp);

				// Only the first calculation checks for the range table, so it is created at most
				// once per form load.
				ReCal(true);
				// Data sources are bound after the tables are filled, so the grids show computed
				// rows straight away.
				calCostMarkerControlPipe.DataSource = m_管道工程造价表;
				calCostMarkerControlCable.DataSource = m_电缆工程造价表;
				calCostMarkerControlFiber.DataSource = m_光缆工程造价表;
			}
			catch(Exception ex)
            {
                MessageBox.Show(this, ex.Message, "错误");
			}
        }

		private void ReCal()
		{
			ReCal(false);
		}
		/// <summary>
		/// Rebuilds all three tables and commits, then fills the per-unit cost columns. Any failure
		/// rolls back the transaction and shows the message instead of throwing.
		/// </summary>
		private void ReCal(bool bCheckLib)
		{
			OleDbTransaction trans = null;
			try
			{
				trans = Tool.ConnectionRation.BeginTransaction();
				if (bCheckLib)
				{
					DataTable table = Tool.ConnectionRation.GetOleDbSchemaTable(OleDbSchemaGuid.Tables,new object[]{null,null,"造价指标定额范围表","TABLE"});
					// The range table is created with default code ranges when the schema lookup
					// finds no table of that name; cable and fiber each get two ranges.
					if (table.Rows.Count == 0)
					{
						System.Collections.ArrayList aList = new System.Collections.ArrayList();
						aList.Add("Create Table 造价指标定额范围表 ([IID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,[类别] VarChar(50),[起始定额编号] VarChar(50),[终止定额编号] VarChar(50))");
						aList.Add("Insert Into 造价指标定额范围表 (类别,起始定额编号,终止定额编号) Values ('管道','TX2-015','TX2-058ZZZ')");
						aList.Add("Insert Into 造价指标定额范围表 (类别,起始定额编号,终止定额编号) Values ('电缆','TX4-074','TX4-095ZZZ')");
						aList.Add("Insert Into 造价指标定额范围表 (类别,起始定额编号,终止定额编号) Values ('电缆','TX4-100','TX4-111ZZZ')");
						aList.Add("Insert Into 造价指标定额范围表 (类别,起始定额编号,终止定额编号) Values ('光缆','TX4-001','TX4-036ZZZ')");
						aList.Add("Insert Into 造价指标定额范围表 (类别,起始定额编号,终止定额编号) Values ('光缆','TX4-047','TX4-060ZZZ')");
						foreach (string s in aList)
						{
							new OleDbCommand(s,trans.Connection,trans).ExecuteNonQuery();
						}
					}
					table.Clear();table.Dispose();table = null;
				}

				// The index values control A_temp's lifetime: 0 creates the table, 1 reuses it, 2
				// drops it afterwards. Pipe must therefore come first and fiber last.
				ConstructDataTable(trans,"管道",m_管道工程造价表,0);
				ConstructDataTable(trans,"电缆",m_电缆工程造价表,1);
				ConstructDataTable(trans,"光缆",m_光缆工程造价表,2);
				trans.Commit(); 
				// Cleared so the catch block won't roll back a transaction that has already
				// committed.
				trans = null;

				Cal造价(m_管道工程造价表);
				Cal造价(m_电缆工程造价表);
				Cal造价(m_光缆工程造价表);
			}
			catch(Exception ex)
			{
				// Rollback errors are swallowed so the original error message is still shown.
				try { if (trans != null) trans.Rollback(); } catch{}
                MessageBox.Show(this, ex.Message, "错误");
			}
		}
		/// <summary>
		/// Fills the 合计 row's cost columns with total cost divided by each total. For example, a
		/// cost of 120000 with 总和一 of 40.00 gives 3000.00. A zero or negative total leaves the
		/// column empty, which avoids dividing by zero.
		/// </summary>
		private void Cal造价(DataTable dt)
		{
			DataRow[] drs = dt.Select("序号='合计'");
			if (drs.Length == 0) return;
			decimal dTemp;
			DataRow r = drs[0];
			dTemp = Convert.ToDecimal(r["总和一"]);
			if (dTemp > 0)
				r["造价一"] = GARLETORMath.Round(Convert.ToDecimal(textEdit造价.EditValue)/dTemp,2).ToString("F02");
			else
				r["造价一"] = "";

			dTemp = Convert.ToDecimal(r["总和二"]);
			if (dTemp > 0)
				r["造价二"] = GARLETORMath.Round(Convert.ToDecimal(textEdit造价.EditValue)/dTemp,2).ToString("F02");
			else
				r["造价二"] = "";
		}
		/// <summary>
		/// Doubles single quotes so a value can sit inside a SQL string literal.
		/// </summary>
		private static string SqlText(object value)
		{
			return Convert.ToString(value).Replace("'","''");
		}
		/// <summary>
		/// Rebuilds one category's table: one row per technical parameter plus a final 合计 row.
		/// </summary>
		private void ConstructDataTable(OleDbTransaction trans,string strType,CalCostMarkerDataset.工程造价表DataTable dt造价表,int nDoIndex)
		{
			dt造价表.Clear();
			DataTable dtRange = new DataTable();
			OleDbDataAdapter da = new OleDbDataAdapter(string.Format("Select * From 造价指标定额范围表 Where 类别='{0}'",strType),trans.Connection);
			da.SelectCommand.Transaction = trans;
			da.Fill(dtRange);
			string strRange = "";
			foreach (DataRow r in dtRange.Rows)
			{
				if (strRange.Length > 0) strRange += " Or ";
				// Each range matches codes between its two bounds in either order, so a range
				// whose start and end are swapped still works. Ranges are joined with Or.
				strRange += string.Format("((定额编号>='{0}' And 定额编号<='{1}') Or (定额编号>='{1}' And 定额编号<='{0}'))",SqlText(r["起始定额编号"]),SqlText(r["终止定额编号"]));
			}

			string strSql;
			// Quantities are summed per quota code, leaving out rows whose 新拆更扩 is 2 or 5 and any
			// whose name starts with 拆除.
			strSql = string.Format("Select 定额编号,Sum(计算数量) As 数量 From 标准定额输入表 Where ({0}) And 单项工程ID={1} And 新拆更扩<>2 And 新拆更扩<>5 And 定额名称 Not Like '拆除%' Group By 定额编号",strRange,m_nCurrentSPID);
			dtRange.Clear();dtRange.Dispose();dtRange = new DataTable();
			// These quantities come from the project database through the project adapter. They
			// are copied into A_temp so they can be joined with the library tables on the ration
			// connection.
			Tool.GetProjectDataAdapter(strSql).Fill(dtRange);
			
			System.Collections.ArrayList aList = new System.Collections.ArrayList();
			if (nDoIndex == 0)
			{
				DataTable table;
				table = Tool.ConnectionRation.GetOleDbSchemaTable(OleDbSchemaGuid.Tables,new object[]{null,null,"A_temp","TABLE"});
				// A leftover A_temp from an earlier run is dropped before it is recreated.
				if (table.Rows.Count > 0) aList.Add("Drop Table A_temp");
				aList.Add("Create Table A_temp ([定额编号] VarChar(50),[数量] Decimal (18,4))");
				table.Clear();table.Dispose();table = null;
			}
			foreach (DataRow r in dtRange.Rows)
			{
				aList.Add(string.Format("Insert Into A_temp (定额编号,数量) Values ('{0}',{1})",SqlText(r["定额编号"]),r["数量"]));
			}
			foreach (string s in aList)
			{
				new OleDbCommand(s,trans.Connection,trans).ExecuteNonQuery();
			}

			// Scales quantities by unit before grouping. A code measured in 米 is multiplied by
			// 0.001, so 2500 becomes 2.5, and 百米 is multiplied by 0.1. The SQL Server branch uses
			// Case and the other uses IIF for the same logic.
			if (GlobalVariant.m_bSQLServerVersion)
				strSql = string.Format("Select A.技术参数,Sum(B.数量*(Case When 单位 Like '百米%' Or 单位 Like '100米%' Then 0.1 When 单位='米' Then 0.001 When 单位 Like '10米%' Or 单位 Like '十米%' Then 0.01 Else 1 End)) As 数量 From 标准定额表 A,A_temp B Where A.定额编号=B.定额编号 And A.定额库ID={0} Group By A.技术参数 Order By A.技术参数",m_nLibID);
			else
				strSql = string.Format("Select A.技术参数,Sum(B.数量*IIF(单位 Like '百米%' Or 单位 Like '100米%',0.1,(IIF(单位='米',0.001,IIF(单位 Like '10米%' Or 单位 Like '十米%',0.01,1))))) As 数量 From 标准定额表 A,A_temp B Where A.定额编号=B.定额编号 And A.定额库ID={0} Group By A.技术参数 Order By A.技术参数",m_nLibID);

			dtRange.Clear();dtRange.Dispose();dtRange = new DataTable();
			da = new OleDbDataAdapter(strSql,trans.Connection);
			da.SelectCommand.Transaction = trans;
			da.Fill(dtRange);

			int nIndex = 1;
			decimal sum1;
			decimal sum2;
			decimal sumTemp;
			decimal sumQuantity;
			sum1 = 0;
			sum2 = 0;
			DataRow newR;
			foreach (DataRow r in dtRange.Rows)
			{
				newR = dt造价表.NewRow();
				newR["序号"] = (nIndex++).ToString();
				newR["型号"] = r["技术参数"].ToString();
				sumQuantity = GARLETORMath.Round(r["数量"],2);
				newR["总和一"] = sumQuantity.ToString("F02");
				sum1 += sumQuantity;
				
				// The technical parameter is treated as a number, such as a hole, pair or core
				// count; a non-numeric parameter fails here.
				sumTemp = GARLETORMath.Round(r["技术参数"],2);
				// For cable the parameter is divided by 100, matching the 百对公里 column header.
				if (nDoIndex == 1) sumTemp/= 100;
				sumTemp = GARLETORMath.Round(sumQuantity,sumTemp,2);
				// Per-row values are rounded before being summed, so each total equals the sum of
				// the displayed rows.
				sum2 += sumTemp;
				newR["总和二"] = sumTemp.ToString("F02");
				
				dt造价表.Rows.Add(newR);
			}
			newR = dt造价表.NewRow();
			newR["序号"] = "合计";
			newR["总和一"] = GARLETORMath.Round(sum1,2).ToString("F02");
			newR["总和二"] = GARLETORMath.Round(sum2,2).ToString("F02");
			dt造价表.Rows.Add(newR);

			// The last category drops A_temp; the others only empty it for the next category.
			if (nDoIndex == 2)
				new OleDbCommand("Drop Table A_temp",trans.Connection,trans).ExecuteNonQuery();
			else
				new OleDbCommand("Delete From A_temp",trans.Connection,trans).ExecuteNonQuery();
		}

		/// <summary>
		/// Grid redraw is suspended while the tables are rebuilt. ReCal catches its own exceptions,
		/// so EndUpdate is always reached.
		/// </summary>
		private void buttonCal_Click(object sender, System.EventArgs e)
		{
			calCostMarkerControlPipe.gridView1.BeginUpdate();
			calCostMarkerControlCable.gridView1.BeginUpdate();
			calCostMarkerControlFiber.gridView1.BeginUpdate();
			ReCal();
			calCostMarkerControlPipe.gridView1.EndUpdate();
			calCostMarkerControlCable.gridView1.EndUpdate();
			calCostMarkerControlFiber.gridView1.EndUpdate();
		}

		private void buttonExport_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (saveFileDialog1.ShowDialog(this) == DialogResult.OK)
				{
					// A separate control, never shown, renders the combined table for export.
					CalCostMarkerControl c = new CalCostMarkerControl();
					CalCostMarkerDataset.工程造价表DataTable dt = new CalCostMarkerDataset.工程造价表DataTable();
					// All three categories are appended into one table in pipe, cable, fiber
					// order.
					calCostMarkerControlPipe.CopyForExport(dt);
					calCostMarkerControlCable.CopyForExport(dt);
					calCostMarkerControlFiber.CopyForExport(dt);
					c.ForExportInitial();
					c.DataSource = dt;
					c.Export(saveFileDialog1.FileName);
				}
			}
			catch(Exception ex)
			{
                MessageBox.Show(this, ex.Message, "错误");
			}
		}

		private void buttonSetting_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Results aren't recomputed after this dialog closes; edited ranges take effect on
				// the next calculation.
				CalCostMarkerRationForm frm = new CalCostMarkerRationForm();
				frm.ShowDialog(this);
			}
			catch(Exception ex)
            {
                MessageBox.Show(this, ex.Message, "错误");
			}
		}
	}
}
