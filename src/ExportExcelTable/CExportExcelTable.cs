/*
 * Exports one project's budget tables from an OLE DB database into an Excel workbook built from a
 * template file. The static ExportExcel entry points check a lock and a licence flag, then
 * DoExportExcel validates the connection and project and shows frmExportToExcel, which holds a
 * back-reference and calls the instance ExportExcel. That method starts a hidden Excel, writes a
 * fresh copy of the template to the target path, opens it, fills the 公共信息 sheet, and runs one
 * sheet exporter per checked list item before ReleaseExcel saves and quits. m_objExcelApp is valid
 * only between InitExcelApplication and ReleaseExcel, and every exporter works on its
 * ActiveWorkbook. Cells are written as ="..." text formulas through GetText, and growing tables
 * duplicate their current row with CopyInsertLine before filling it.
 */
using Excel;
using System;
using System.Data;
using System.Data.OleDb;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using System.Collections;

namespace ExportExcelTable
{
	public sealed class CExportExcelTable
	{
		/// <summary>
		/// Excel instance shared by every exporter through ActiveWorkbook and ActiveCell.
		/// InitExcelApplication sets it and ReleaseExcel clears it, so sheet exporters only work
		/// between those two calls and after OpenFile has activated the target workbook.
		/// </summary>
		private Excel.Application m_objExcelApp = null;

		/// <summary>
		/// Connection used by every query in the class. CheckDataCondition opens it when it is not
		/// already open, and nothing in this class closes it, so the caller keeps ownership.
		/// </summary>
		private OleDbConnection m_conn = null;

		/// <summary>
		/// Message from the most recent failure path. It stays null until something fails, and it
		/// is not cleared before a new export, so an old message can remain after a later success.
		/// </summary>
		private string m_strLastError = null;

		/// <summary>
		/// Project key that is formatted straight into the WHERE clause of every SQL statement
		/// here. It defaults to 1 when the parameterless constructor is used.
		/// </summary>
		private long m_nProjID = 1L;

		/// <summary>
		/// Changing this between exports selects which project the next export reads.
		/// CheckDataCondition only verifies the value when DoExportExcel runs.
		/// </summary>
		public long ProjID
		{
			get
			{
				return this.m_nProjID;
			}
			set
			{
				this.m_nProjID = value;
			}
		}

		/// <summary>
		/// Read-only view of m_strLastError. The static ExportExcel shows it in a message box when
		/// DoExportExcel returns false.
		/// </summary>
		public string LastError
		{
			get
			{
				return this.m_strLastError;
			}
		}

		/// <summary>
		/// Lets a caller of the parameterless constructor supply the connection afterwards. Without
		/// it, CheckDataCondition fails with a "no connection" message.
		/// </summary>
		public OleDbConnection ActiveConnect
		{
			get
			{
				return this.m_conn;
			}
			set
			{
				this.m_conn = value;
			}
		}

		/// <summary>
		/// Leaves the connection null and the project id at 1, so ActiveConnect (and usually
		/// ProjID) must be set before DoExportExcel can succeed.
		/// </summary>
		public CExportExcelTable()
		{
		}

		/// <summary>
		/// The static ExportExcel uses this overload, widening its int project id to long.
		/// </summary>
		public CExportExcelTable(OleDbConnection conn, long nProjID)
		{
			this.m_conn = conn;
			this.m_nProjID = nProjID;
		}

		/// <summary>
		/// Validates the connection and project, then hands control to the modal export dialog. The
		/// dialog receives this instance through m_clsExportExcel and runs the real work by calling
		/// ExportExcel. The method returns true as soon as the dialog closes, so a failure inside
		/// the export shows up only in LastError, not in this return value. Any exception thrown
		/// here, including from ShowDialog, is turned into a generic error message and a false
		/// result. arrIDList is passed through to the form untouched.
		/// </summary>
		public bool DoExportExcel(ArrayList arrIDList)
		{
			try
			{
				if (!this.CheckDataCondition())
				{
					return false;
				}
				frmExportToExcel frmExportToExcel = new frmExportToExcel(arrIDList);
				frmExportToExcel.m_clsExportExcel = this;
				frmExportToExcel.ShowDialog();
			}
			catch
			{
				this.m_strLastError = "严重错误，跳出！";
				return false;
			}
			return true;
		}

		/// <summary>
		/// Runs one complete export into strFileName. The order matters: Excel is started first,
		/// then any existing file is deleted, because the embedded-resource fallback in
		/// GetFileSource opens the file with FileMode.CreateNew and would fail if it still existed.
		/// The template is then written and opened, and the sheets are filled. Each failure after
		/// Excel has started sets a message and calls ReleaseExcel before returning false. b竖表打印
		/// selects the vertical-print template and adds extra base-info fields.
		/// </summary>
		internal bool ExportExcel(frmExportToExcel frmMain, string strFileName, bool b竖表打印)
		{
			// Repaints the dialog between long blocking steps, because this method runs on the UI
			// thread and the form cannot repaint itself until the method returns.
			frmMain.Refresh();
			// When Excel cannot be created, m_objExcelApp is never set, so this path returns
			// without calling ReleaseExcel.
			if (!this.InitExcelApplication(strFileName))
			{
				this.m_strLastError = "你没有安装 Microsoft Excel 或者你的 Microsoft Excel 安装有错!\n\n请你正确选择安装好 Microsoft Office 97/2000/2002/XP 后再去生成 Excel 文档。";
				return false;
			}
			if (System.IO.File.Exists(strFileName))
			{
				try
				{
					System.IO.File.Delete(strFileName);
				}
				catch
				{
					this.m_strLastError = string.Format("文件“{0}”已经存在，在删除时出错!", strFileName);
					this.ReleaseExcel();
					return false;
				}
			}
			// Writes the template to strFileName. Excel opens it only after the copy exists, so
			// the workbook that gets filled and saved is the target file itself.
			if (!this.GetFileSource(strFileName, b竖表打印))
			{
				this.m_strLastError = string.Format("在生成文件“{0}”时出错!", strFileName);
				this.ReleaseExcel();
				return false;
			}
			frmMain.Refresh();
			// From here on, ActiveWorkbook is the opened target file, and every sheet exporter
			// below relies on that.
			if (!this.OpenFile(strFileName))
			{
				this.m_strLastError = string.Format("在打开文件“{0}”时出错!", strFileName);
				this.ReleaseExcel();
				return false;
			}
			// The 公共信息 sheet is filled only when the base-info box is ticked. Other template
			// sheets reference its cells, for example the J9 formula that ExportTable01 writes.
			if (frmMain.checkBoxBaseInfo.CheckState == CheckState.Checked)
			{
				this.ExportTableBaseInfo(frmMain, b竖表打印);
			}
			frmMain.Refresh();
			// Table data is exported only when this box is ticked. Items that are not checked keep
			// whatever sheet content the template has.
			if (frmMain.chkOutTableData.CheckState == CheckState.Checked)
			{
				foreach (ListViewItem listViewItem in frmMain.listMain.Items)
				{
					if (listViewItem.Checked)
					{
						// Column 1 of the list shows per-item status. The explicit
						// ListView.Refresh is needed because the blocking loop would otherwise
						// delay painting until the whole export ends.
						listViewItem.SubItems[1].Text = "开始...";
						listViewItem.ListView.Refresh();
						// The Tag holds a numeric table id, and long.Parse throws on a Tag that is
						// not numeric. The switch tests id + 1. For example, Tag -1 gives case 0
						// (总表), Tag 1 gives case 2 (表一), and Tag 28 gives case 29 (the instrument
						// table). Tag 0 gives case 1, which has no branch, so nothing is written
						// for that item.
						long num = long.Parse(listViewItem.Tag.ToString());
						switch (num + 1L)
						{
						case 0L:
							this.ExportTableMain(frmMain);
							break;
						case 2L:
							this.ExportTable01(frmMain);
							break;
						case 3L:
							this.ExportTable02(frmMain);
							break;
						case 4L:
							this.ExportTable03(frmMain);
							break;
						case 5L:
							this.ExportTable03Y(frmMain);
							break;
						case 29L:
							this.ExportTable仪器仪表概预算表(frmMain);
							break;
						case 6L:
							this.ExportTable_XuAnSheBei(frmMain);
							break;
						case 7L:
							this.ExportTable_BuXuAnSheBei(frmMain);
							break;
						case 8L:
							this.ExportTable_SheBeiMingXi(frmMain);
							break;
						case 9L:
							this.ExportTable_BeiPinBeiJian(frmMain);
							break;
						case 10L:
							this.ExportTable_WeiHuQiJu(frmMain);
							break;
						case 11L:
							this.ExportTable_ZhuCai(frmMain);
							break;
						case 12L:
							this.ExportTable_WeiHuCaiLiao(frmMain);
							break;
						case 13L:
							this.ExportTable_XuAnSheBei_Y(frmMain);
							break;
						case 14L:
							this.ExportTable_BuXuAnSheBei_Y(frmMain);
							break;
						case 15L:
							this.ExportTable_SheBeiMingXi_Y(frmMain);
							break;
						case 16L:
							this.ExportTable_ZhuCai_Y(frmMain);
							break;
						case 17L:
							this.ExportTable_BeiPingBeiJian_Y(frmMain);
							break;
						case 18L:
							this.ExportTable_WeiHuQiJu_Y(frmMain);
							break;
						case 19L:
							this.ExportTable05(frmMain);
							break;
						case 20L:
							this.ExportTable05Y(frmMain);
							break;
						case 21L:
							this.ExportTable06(frmMain);
							break;
						case 22L:
							this.ExportTable_HuiShouCaiLiao(frmMain);
							break;
						case 23L:
							this.ExportTable_HuiShouSheBei(frmMain);
							break;
						case 24L:
							this.ExportTable_PeiBuFee(frmMain);
							break;
						case 25L:
							// Tags 24 to 27 reach these four cases and all use the generic 表四甲
							// layout with material codes enabled. They differ only in the sheet
							// name and the source view.
							this.ExportTable4(frmMain, "表四甲(国内主要利旧材料表)", "表四甲利旧材料显示表", true, false);
							break;
						case 26L:
							this.ExportTable4(frmMain, "表四甲(国内主要利库材料表)", "表四甲利库材料显示表", true, false);
							break;
						case 27L:
							this.ExportTable4(frmMain, "表四甲(国内主要局供材料表)", "表四甲局供材料显示表", true, false);
							break;
						case 28L:
							this.ExportTable4(frmMain, "表四甲(国内主要自筹材料表)", "表四甲自筹材料显示表", true, false);
							break;
						}
						// The item is marked finished even when its tag matched no case or its
						// exporter failed internally, because every exporter catches its own
						// exceptions and returns true.
						listViewItem.SubItems[1].Text = "完成！";
						listViewItem.ListView.Refresh();
					}
				}
				try
				{
					// Re-activates the 公共信息 sheet after the data sheets, so the saved workbook
					// opens on it. Errors, such as a template without that sheet, are ignored.
					// This step runs only inside the table-data branch.
					Excel.Worksheet worksheet = (Excel.Worksheet)this.m_objExcelApp.ActiveWorkbook.Sheets["公共信息"];
					worksheet.Visible = Excel.XlSheetVisibility.xlSheetVisible;
					worksheet.Activate();
				}
				catch
				{
				}
			}
			// Saves the active workbook in place and quits Excel. The method reports true no
			// matter which individual sheets failed.
			this.ReleaseExcel();
			return true;
		}

		/// <summary>
		/// Precondition check run before the dialog is shown. It needs a non-null connection that
		/// is open or can be opened, a schema in which the 单项工程基本信息表 query runs, and a row for
		/// m_nProjID. Each failed condition sets its own message in m_strLastError and returns
		/// false. Exceptions from Open or anything else fall into the outer catch, which adds the
		/// exception message.
		/// </summary>
		private bool CheckDataCondition()
		{
			try
			{
				if (this.m_conn == null)
				{
					this.m_strLastError = "没有给连接！";
					return false;
				}
				// A closed connection is opened here and left open afterwards, so later exporters
				// can run their adapters without reopening it.
				if (this.m_conn.State != ConnectionState.Open)
				{
					this.m_conn.Open();
				}
				if (this.m_conn.State != ConnectionState.Open)
				{
					this.m_strLastError = "所给的连接，打不开！";
					return false;
				}
				string cmdText = string.Format("Select [单项工程ID] From 单项工程基本信息表 Where [单项工程ID]={0}", this.m_nProjID);
				OleDbCommand oleDbCommand = new OleDbCommand(cmdText, this.m_conn);
				OleDbDataReader oleDbDataReader = null;
				// A failure when running the query is treated as the file having the wrong schema
				// rather than as a connection problem, which is why it gets its own message.
				try
				{
					oleDbDataReader = oleDbCommand.ExecuteReader();
				}
				catch
				{
					this.m_strLastError = string.Format("严重错误，直接跳出！\n\n 打开的文件应该不是“brareria”的数据文件！", new object[0]);
					return false;
				}
				// Only the existence of a row matters here. The reader is closed before the result
				// is tested, so no reader remains open on the connection.
				bool flag = oleDbDataReader.Read();
				oleDbDataReader.Close();
				if (!flag)
				{
					this.m_strLastError = "没有这个单项工程！";
					return false;
				}
			}
			catch (Exception ex)
			{
				this.m_strLastError = string.Format("严重错误，直接跳出！\n\n{0}", ex.Message);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Turns a reader value into text for the ="..." formulas in ExportTableBaseInfo. DBNull
		/// becomes a single space, not an empty string, so a missing value still produces a valid
		/// formula (=" ") and a cell that looks blank. Unlike GetText, quotes inside the value are
		/// not doubled.
		/// </summary>
		private string GetReadString(object obj)
		{
			string result = " ";
			if (!(obj is DBNull))
			{
				result = obj.ToString();
			}
			return result;
		}

		/// <summary>
		/// Fills the 公共信息 sheet from four queries: the table-number list, the single-project row,
		/// the parent project row, and the control and import-currency rows. Each query sits in its
		/// own try/catch, so a missing table or an unexpected null skips only that block and the
		/// rest of the sheet is still filled. The method always returns true. In vertical mode two
		/// extra fields are read and written to C13 and C17.
		/// </summary>
		private bool ExportTableBaseInfo(frmExportToExcel frmMain, bool b竖表打印)
		{
			try
			{
				// Table numbers are written down column C starting at row 23, one row per entry in
				// 表格ID order. Three entries land in C23, C24 and C25.
				int num = 23;
				Excel.Worksheet worksheet = (Excel.Worksheet)this.m_objExcelApp.ActiveWorkbook.Sheets["公共信息"];
				worksheet.Visible = Excel.XlSheetVisibility.xlSheetVisible;
				worksheet.Activate();
				string selectCommand = string.Format("Select [表格编号],'' As [完成] From 概预算表格编号 Where [单项工程ID]={0} Order By [表格ID]", this.m_nProjID);
				try
				{
					OleDbDataAdapter oleDbDataAdapter = new OleDbDataAdapter(selectCommand, this.m_conn);
					DataTable dataTable = new DataTable();
					oleDbDataAdapter.Fill(dataTable);
					foreach (DataRow dataRow in dataTable.Rows)
					{
						worksheet.get_Range("C" + num.ToString(), System.Reflection.Missing.Value).FormulaR1C1 = "=\"" + dataRow["表格编号"].ToString() + "\"";
						num++;
					}
				}
				catch
				{
				}
				// The vertical template has cells for the two certificate numbers, so only that
				// mode selects columns 6 and 7. This keeps the column indexes used below valid for
				// each mode.
				if (b竖表打印)
				{
					selectCommand = string.Format("Select [项目ID],[工程名称],[设计负责人],[审核人],[编制人],[编制日期],[审核人概预算证号],[编制人概预算证号] From 单项工程基本信息表 Where [单项工程ID]={0}", this.m_nProjID);
				}
				else
				{
					selectCommand = string.Format("Select [项目ID],[工程名称],[设计负责人],[审核人],[编制人],[编制日期] From 单项工程基本信息表 Where [单项工程ID]={0}", this.m_nProjID);
				}
				// -1 marks "project id not found". It skips the 工程项目信息表 lookup further down
				// whenever the first query returns no row or throws before this value is set.
				long num2 = -1L;
				OleDbCommand oleDbCommand;
				OleDbDataReader oleDbDataReader;
				try
				{
					oleDbCommand = new OleDbCommand(selectCommand, this.m_conn);
					oleDbDataReader = oleDbCommand.ExecuteReader();
					if (oleDbDataReader.Read())
					{
						// Column 0 is read as Int32 and then turned into a long through a string
						// round trip. A DBNull value throws here, which leaves num2 at -1 and
						// skips every cell write in this block.
						num2 = long.Parse(oleDbDataReader.GetInt32(0).ToString());
						worksheet.get_Range("C6", System.Reflection.Missing.Value).FormulaR1C1 = "=\"" + this.GetReadString(oleDbDataReader[1]) + "\"";
						worksheet.get_Range("C8", System.Reflection.Missing.Value).FormulaR1C1 = "=\"" + this.GetReadString(oleDbDataReader[2]) + "\"";
						worksheet.get_Range("C9", System.Reflection.Missing.Value).FormulaR1C1 = "=\"" + this.GetReadString(oleDbDataReader[3]) + "\"";
						worksheet.get_Range("C10", System.Reflection.Missing.Value).FormulaR1C1 = "=\"" + this.GetReadString(oleDbDataReader[4]) + "\"";
						try
						{
							// The date pattern comes from a global setting. When that setting is
							// blank, the fixed Chinese year-month-day pattern with no leading
							// zeros is used. A null or unparsable date throws inside this try, so
							// C11 keeps its template content and the other fields are unaffected.
							string text = brareria.Utility.编制日期格式.Trim();
							if (text.Length == 0)
							{
								this.SetValue(worksheet, "C11", Convert.ToDateTime(oleDbDataReader[5]).ToString("yyyy年M月d日"));
							}
							else
							{
								this.SetValue(worksheet, "C11", Convert.ToDateTime(oleDbDataReader[5]).ToString(text));
							}
						}
						catch
						{
						}
						// GetString throws on DBNull. That jumps to this block's catch, which
						// skips the reader.Close call that follows.
						if (b竖表打印)
						{
							this.SetValue(worksheet, "C13", oleDbDataReader.GetString(6));
							this.SetValue(worksheet, "C17", oleDbDataReader.GetString(7));
						}
					}
					oleDbDataReader.Close();
				}
				catch
				{
				}
				// Parent-project fields are written only when the first query produced an id. The
				// 设计单位 column (index 1) is selected but not written.
				if (num2 != -1L)
				{
					selectCommand = string.Format("Select [建设项目名称],[设计单位],[编制单位],[建设单位],[设计负责名称] From 工程项目信息表 Where [项目ID]={0}", num2);
					try
					{
						oleDbCommand = new OleDbCommand(selectCommand, this.m_conn);
						oleDbDataReader = oleDbCommand.ExecuteReader();
						if (oleDbDataReader.Read())
						{
							string readString = this.GetReadString(oleDbDataReader[0]);
							// A project name stored as the literal 无 leaves C5 as the template has
							// it, instead of printing that placeholder.
							if (readString != "无")
							{
								worksheet.get_Range("C5", System.Reflection.Missing.Value).FormulaR1C1 = "=\"" + readString + "\"";
							}
							worksheet.get_Range("C7", System.Reflection.Missing.Value).FormulaR1C1 = "=\"" + this.GetReadString(oleDbDataReader[3]) + "\"";
							worksheet.get_Range("C12", System.Reflection.Missing.Value).FormulaR1C1 = "=\"" + this.GetReadString(oleDbDataReader[2]) + "\"";
							worksheet.get_Range("C18", System.Reflection.Missing.Value).FormulaR1C1 = "=\"" + this.GetReadString(oleDbDataReader[4]) + "\"";
						}
						oleDbDataReader.Close();
					}
					catch
					{
					}
				}
				bool flag = false;
				// flag records the 引进工程 column. It gates the import-currency query below and stays
				// false when this query fails or returns no row.
				selectCommand = string.Format("Select [建设阶段],[引进工程] From 单项工程工程控制信息表 Where [单项工程ID]={0}", this.m_nProjID);
				try
				{
					oleDbCommand = new OleDbCommand(selectCommand, this.m_conn);
					oleDbDataReader = oleDbCommand.ExecuteReader();
					if (oleDbDataReader.Read())
					{
						// Stage code mapping: 1 gives 概算, 2 gives 预算, 3 gives 结算, and any other
						// value, including 0, gives 决算. The column is read up to three times, once
						// for each comparison.
						string text = (oleDbDataReader.GetInt32(0) == 1) ? "概算" : ((oleDbDataReader.GetInt32(0) == 2) ? "预算" : ((oleDbDataReader.GetInt32(0) == 3) ? "结算" : "决算"));
						worksheet.get_Range("C14", System.Reflection.Missing.Value).FormulaR1C1 = "=\"" + text + "\"";
						flag = oleDbDataReader.GetBoolean(1);
					}
					oleDbDataReader.Close();
				}
				catch
				{
				}
				if (flag)
				{
					// Runs only for import projects. C15 always receives the settlement currency
					// name, and C16 receives the contract currency name only when 使用合同外币 is true.
					// Otherwise C16 keeps its template content.
					selectCommand = string.Format("Select [结算外币名称],[使用合同外币],[合同外币名称] From 单项工程引进工程控制信息表 Where [单项工程ID]={0}", this.m_nProjID);
					try
					{
						oleDbCommand = new OleDbCommand(selectCommand, this.m_conn);
						oleDbDataReader = oleDbCommand.ExecuteReader();
						if (oleDbDataReader.Read())
						{
							worksheet.get_Range("C15", System.Reflection.Missing.Value).FormulaR1C1 = "=\"" + this.GetReadString(oleDbDataReader[0]) + "\"";
							if (oleDbDataReader.GetBoolean(1))
							{
								worksheet.get_Range("C16", System.Reflection.Missing.Value).FormulaR1C1 = "=\"" + this.GetReadString(oleDbDataReader[2]) + "\"";
							}
						}
						oleDbDataReader.Close();
					}
					catch
					{
					}
				}
			}
			catch
			{
			}
			return true;
		}

		/// <summary>
		/// Builds a combined calculation basis from the worker-type sub-rows of one 表二 fee. The
		/// filter matches every 费用名称 that starts with the given name but is not equal to it,
		/// ordered by ID, and joins their non-blank bases with "+". For example, with name 临时设施费
		/// and sub-rows 临时设施费(技工) basis "A" and 临时设施费(普工) basis "B", the result is "A+B". The
		/// parent row is excluded. With no usable sub-row the out value is "", never null.
		/// </summary>
		private void Get竖表表二技工普工合并依据(out string str计算依据, string str费用名称, DataTable dt)
		{
			str计算依据 = "";
			DataRow[] array = dt.Select(string.Concat(new string[]
			{
				"费用名称 Like '",
				str费用名称,
				"*' And 费用名称<>'",
				str费用名称,
				"'"
			}), "ID", DataViewRowState.CurrentRows);
			DataRow[] array2 = array;
			for (int i = 0; i < array2.Length; i++)
			{
				DataRow dataRow = array2[i];
				object obj = dataRow["依据和计算方法"];
				// Null and DBNull bases are skipped, and so are bases that are blank after
				// trimming. A "+" is added only between two non-empty parts, so the result never
				// starts or ends with "+".
				if (!(obj is DBNull) && obj != null)
				{
					string text = ((string)obj).Trim();
					if (text.Length != 0)
					{
						if (str计算依据.Length > 0)
						{
							str计算依据 += "+";
						}
						str计算依据 += text;
					}
				}
			}
		}

		/// <summary>
		/// Writes strText through GetText, so the cell gets a ="..." text formula with quotes
		/// doubled. An empty strText produces ="", which is a cell that looks blank.
		/// </summary>
		private void SetValue(Excel.Worksheet sheet, string strPos, string strText)
		{
			sheet.get_Range(strPos, System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(strText);
		}

		/// <summary>
		/// Fills the 总表 summary sheet at fixed rows. First, 表二 totals and bases go to columns H and
		/// I. Then 表五甲 fees go to rows 42 to 51, the reserve fund to row 52, imported-material
		/// quantity to row 53, and the grand total to H54. Running values carry between sections:
		/// num holds the 表二 total plus installed equipment, num2 the 表五甲 total, num3 the reserve,
		/// and num4 the imported amount. Any exception stops the remaining writes silently, and the
		/// method still returns true.
		/// </summary>
		private bool ExportTableMain(frmExportToExcel frmMain)
		{
			try
			{
				Excel.Worksheet worksheet = (Excel.Worksheet)this.m_objExcelApp.ActiveWorkbook.Sheets["总表"];
				worksheet.Visible = Excel.XlSheetVisibility.xlSheetVisible;
				worksheet.Activate();
				OleDbDataAdapter oleDbDataAdapter = new OleDbDataAdapter(string.Format("Select * From 表二显示表 Where 单项工程ID = {0} order by ID", this.m_nProjID), this.m_conn);
				DataTable dataTable = new DataTable();
				oleDbDataAdapter.Fill(dataTable);
				// Labels for the labour-day totals, formatted to two decimals from the global
				// variant list. For example, a value of 12.5 gives 技工总工日(12.50). These labels
				// replace the bare words inside each basis text further down.
				string str计算依据 = string.Format("技工总工日({0:F02})", brareria.GlobalVariant.g_variantList.GetDecimalValue("技工总工日", (int)this.m_nProjID));
				string str计算依据2 = string.Format("普工总工日({0:F02})", brareria.GlobalVariant.g_variantList.GetDecimalValue("普工总工日", (int)this.m_nProjID));
				foreach (DataRow dataRow in dataTable.Rows)
				{
					string text = ((string)dataRow["费用名称"]).Trim();
					// Per-worker-type sub-rows and 增项 rows get no row on this sheet. The "普工)"
					// suffix test catches both (普工) and (成建制普工) rows.
					if (!text.StartsWith("增项") && !text.EndsWith("(技工)") && !text.EndsWith("普工)"))
					{
						string text2 = null;
						switch (text)
						{
						case "生产工具用具使用费":
						case "工程车辆使用费":
						case "人工费差价":
						case "临时设施费":
						case "现场管理费":
							// For these five fees, the basis shown is the sub-rows' bases joined
							// by Get竖表表二技工普工合并依据. Because that helper returns "" rather than null,
							// the parent row's own basis is not used for them, even when no
							// sub-row has one.
							this.Get竖表表二技工普工合并依据(out text2, text, dataTable);
							break;
						case "税金":
							// The tax basis is rewritten so its reference to parts one, two and
							// three points at sheet rows 26, 29 and 30 instead.
							text2 = dataRow["依据和计算方法"].ToString().Trim().Replace("(一+二+三)", "[(26)+(29)+(30)]");
							break;
						}
						if (text2 == null)
						{
							text2 = dataRow["依据和计算方法"].ToString();
						}
						// Replace makes a single pass, so the inserted labels, which contain the
						// search words again, are not expanded twice. A basis of 技工总工日×48 becomes
						// 技工总工日(12.50)×48.
						text2 = text2.Replace("技工总工日", str计算依据).Replace("普工总工日", str计算依据2);
						int nRow = -1;
						bool bWriteBasis = true;
						switch (text)
						{
						case "建筑安装工程费":
							nRow = 39;
							bWriteBasis = false;
							break;
						case "直接工程费":
							nRow = 33;
							bWriteBasis = false;
							break;
						case "直接费":
							nRow = 15;
							bWriteBasis = false;
							break;
						case "人工费":
							nRow = 10;
							bWriteBasis = false;
							break;
						case "技工费":
							nRow = 8;
							break;
						case "普工费":
							nRow = 9;
							break;
						case "材料费":
							nRow = 13;
							bWriteBasis = false;
							break;
						case "主要材料费":
							nRow = 11;
							bWriteBasis = false;
							break;
						case "辅助材料费":
							nRow = 12;
							break;
						case "机械使用费":
							nRow = 14;
							bWriteBasis = false;
							break;
						case "其他直接费":
							nRow = 29;
							bWriteBasis = false;
							break;
						case "冬雨季施工增加费":
							nRow = 16;
							break;
						case "夜间施工增加费":
							nRow = 17;
							break;
						case "工程干扰费":
							nRow = 18;
							break;
						case "特殊地区施工增加费":
							nRow = 19;
							break;
						case "仪器仪表使用费":
							nRow = 20;
							break;
						case "生产工具用具使用费":
							nRow = 21;
							break;
						case "工程车辆使用费":
							nRow = 22;
							break;
						case "工地器材搬运费":
							nRow = 23;
							break;
						case "流动施工津贴":
							nRow = 24;
							break;
						case "人工费差价":
							nRow = 25;
							break;
						case "工程点交、场地清理费":
							nRow = 26;
							break;
						case "施工生产用水电蒸汽费":
							nRow = 27;
							bWriteBasis = false;
							break;
						case "现场经费":
							nRow = 32;
							bWriteBasis = false;
							break;
						case "临时设施费":
							nRow = 30;
							break;
						case "现场管理费":
							nRow = 31;
							break;
						case "间接费":
							nRow = 36;
							bWriteBasis = false;
							break;
						case "企业管理费":
							nRow = 34;
							break;
						case "财务费":
							nRow = 35;
							break;
						case "计划利润":
							nRow = 37;
							break;
						case "税金":
							nRow = 38;
							break;
						}
						if (nRow != -1)
						{
							this.SetValue(worksheet, "H" + nRow, brareria.Utility.GetDecimalString(dataRow["合计"], "F02"));
							if (bWriteBasis)
							{
								this.SetValue(worksheet, "I" + nRow, text2);
							}
						}
					}
				}
				// H40 holds the installed-equipment cost from the global variant list. If that
				// string is empty, H41 uses only the 表二 amount.
				string str2 = brareria.Utility.GetDecimalString(brareria.GlobalVariant.g_variantList.GetDecimalValue("国内需要安装设备费", (int)this.m_nProjID), "F02");
				this.SetValue(worksheet, "H40", str2);
				decimal num = new decimal(0);
				if (dataTable.Rows.Count > 0)
				{
					// The first 表二 row by ID is taken as the installation total. For example, a
					// first-row 合计 of 1000.00 and an H40 of 200.00 give 1200.00 in H41. This sum
					// is reused in the reserve and grand-total formulas below.
					decimal d = Convert.ToDecimal(brareria.Utility.GetDecimalString(dataTable.Rows[0]["合计"], "F02", "0"));
					if (str2.Length == 0)
					{
						num = d;
					}
					else
					{
						num = d + Convert.ToDecimal(str2);
					}
					this.SetValue(worksheet, "H41", brareria.Utility.GetDecimalString(num, "F02"));
				}
				dataTable.Dispose();
				// The same adapter is reused with new command text for each later query. Each
				// query fills a fresh DataTable, so columns from the previous query do not mix in.
				oleDbDataAdapter.SelectCommand.CommandText = string.Format("Select 费用名称,数量,单价,合价,备注 From 表五甲显示表 Where 单项工程ID={0} Order By ID", this.m_nProjID);
				dataTable = new DataTable();
				oleDbDataAdapter.Fill(dataTable);
				decimal num2 = new decimal(0);
				bool flag = false;
				foreach (DataRow dataRow2 in dataTable.Rows)
				{
					// Strips surrounding parentheses before formatting, so a stored "(123.4)" is
					// written as 123.40.
					string text3 = dataRow2["合价"].ToString().TrimStart(new char[]
					{
						'('
					}).TrimEnd(new char[]
					{
						')'
					});
					text3 = brareria.Utility.GetDecimalString(text3, "F02");
					string text4 = dataRow2["备注"].ToString().Trim();
					string text5 = ((string)dataRow2["费用名称"]).Trim();
					switch (text5)
					{
					case "建设用地及综合赔补费":
						this.SetValue(worksheet, "H42", text3);
						this.SetValue(worksheet, "I42", text4);
						break;
					case "勘察设计费":
						this.SetValue(worksheet, "H43", text3);
						this.SetValue(worksheet, "I43", text4);
						break;
					case "定额编制管理费":
						this.SetValue(worksheet, "H46", text3);
						this.SetValue(worksheet, "I46", text4);
						break;
					case "建设单位管理费":
						this.SetValue(worksheet, "H47", text3);
						this.SetValue(worksheet, "I47", text4);
						break;
					case "其中:工程质量监督费":
					case "工程质量监督费":
						this.SetValue(worksheet, "H48", text3);
						this.SetValue(worksheet, "I48", text4);
						break;
					// 运土费 arms flag so that the next row matched by none of the named cases is
					// treated as the extra fee. Its name goes to D50 and its amount and note to
					// H50 and I50.
					case "运土费":
						flag = true;
						this.SetValue(worksheet, "H49", text3);
						this.SetValue(worksheet, "I49", text4);
						break;
					case "大型施工机械调遣费":
						this.SetValue(worksheet, "H45", text3);
						this.SetValue(worksheet, "I45", text4);
						break;
					// The team-dispatch line is taken from the single "(1).技工调遣费" sub-row when
					// exactly one exists, and from the row itself otherwise. When both the note
					// and the amount are non-empty, the placeholder 技工调遣人数 in the note is replaced
					// by that row's 数量.
					case "施工队伍调遣费":
					{
						DataRow[] array = dataTable.Select("费用名称='(1).技工调遣费'");
						DataRow dataRow3;
						if (array.Length == 1)
						{
							dataRow3 = array[0];
							text3 = brareria.Utility.GetDecimalString(dataRow3["合价"], "F02");
							text4 = dataRow3["备注"].ToString().Trim();
						}
						else
						{
							dataRow3 = dataRow2;
						}
						if (text4.Length > 0 && text3.Length > 0)
						{
							text4 = text4.Replace("技工调遣人数", dataRow3["数量"].ToString());
						}
						this.SetValue(worksheet, "H44", text3);
						this.SetValue(worksheet, "I44", text4);
						break;
					}
					// The 表五甲 合计 row sets num2, which feeds the reserve and the grand total. It
					// also disarms flag, so no row after the total can land in row 50.
					case "合计":
						if (text3.Length > 0)
						{
							num2 = Convert.ToDecimal(text3);
						}
						flag = false;
						this.SetValue(worksheet, "H51", text3);
						break;
					default:
						if (flag)
						{
							flag = false;
							this.SetValue(worksheet, "D50", text5);
							this.SetValue(worksheet, "H50", text3);
							this.SetValue(worksheet, "I50", text4);
						}
						break;
					}
				}
				dataTable.Dispose();
				// Looks for the single 表一 reserve-fund row whose name contains the rate. When zero
				// or several rows match, num3 stays 0 and H52 and I52 are not written.
				oleDbDataAdapter.SelectCommand.CommandText = string.Format("Select 工程或费用名称 From 表一显示表 Where 单项工程ID={0} And 工程或费用名称 Like '预备费%合计×%'", this.m_nProjID);
				dataTable = new DataTable();
				oleDbDataAdapter.Fill(dataTable);
				decimal num3 = new decimal(0);
				if (dataTable.Rows.Count == 1)
				{
					DataRow dataRow4 = dataTable.Rows[0];
					// Drops the first seven characters and any trailing ']' to keep the rate text.
					// Then the last character is dropped and the rest is scaled by 0.01 (new
					// decimal(1,0,0,false,2)). If the remaining text is "3%", the rate is 0.03,
					// and with num2 500 and num 1200 the reserve is 1700 × 0.03 = 51.00.
					string text6 = ((string)dataRow4["工程或费用名称"]).Trim().Substring(7).TrimEnd(new char[]
					{
						']'
					});
					num3 = (num2 + num) * (Convert.ToDecimal(text6.Substring(0, text6.Length - 1)) * new decimal(1, 0, 0, false, 2));
					this.SetValue(worksheet, "H52", brareria.Utility.GetDecimalString(num3, "F02"));
					this.SetValue(worksheet, "I52", "[(34)+(43)]×" + text6);
					// The reserve is rounded to two places through its formatted string, so H54
					// adds the same value that is shown in H52.
					num3 = Convert.ToDecimal(brareria.Utility.GetDecimalString(num3, "F02"));
				}
				decimal num4 = new decimal(0);
				oleDbDataAdapter.SelectCommand.CommandText = "Select 计算数量,备注 From 引进材料数量表 Where 单项工程ID=" + this.m_nProjID;
				dataTable = new DataTable();
				oleDbDataAdapter.Fill(dataTable);
				// The imported-material amount is used only when exactly one 引进材料数量表 row exists
				// for the project. Otherwise num4 stays 0.
				if (dataTable.Rows.Count == 1)
				{
					DataRow dataRow5 = dataTable.Rows[0];
					num4 = Convert.ToDecimal(dataRow5["计算数量"]);
					this.SetValue(worksheet, "H53", brareria.Utility.GetDecimalString(num4, "F02"));
					this.SetValue(worksheet, "I53", dataRow5["备注"].ToString());
				}
				// The grand total is the sum of the four running values. With the figures above
				// and no imported material, it is 500 + 1200 + 51 + 0 = 1751.00.
				this.SetValue(worksheet, "H54", brareria.Utility.GetDecimalString(num2 + num + num3 + num4, "F02"));
			}
			catch
			{
			}
			return true;
		}

		/// <summary>
		/// Fills 表一 starting at row 13 + 1. Each 表一显示表 row that is not blank goes to a fixed set of
		/// columns in ID order. The template has formatted rows up to 31, so rows are inserted only
		/// once the data passes that point.
		/// </summary>
		private bool ExportTable01(frmExportToExcel frmMain)
		{
			try
			{
				int num = 14;
				Excel.Worksheet worksheet = (Excel.Worksheet)this.m_objExcelApp.ActiveWorkbook.Sheets["表一"];
				worksheet.Visible = Excel.XlSheetVisibility.xlSheetVisible;
				worksheet.Activate();
				string selectCommand = string.Format("Select [序号],[概预算表编号],[工程或费用名称],[建筑工程],[需安设备],[安装工程],[不需安装设备工器具],[其他费用],[预备费],[人民币总价],[外币总价] From 表一显示表 Where [单项工程ID]={0} and 空行=0 Order By [ID]", this.m_nProjID);
				if (frmMain != null)
				{
					frmMain.progressBar1.Value = 0;
				}
				OleDbDataAdapter oleDbDataAdapter = new OleDbDataAdapter(selectCommand, this.m_conn);
				if (frmMain != null)
				{
					frmMain.progressBar1.Value += 2;
				}
				DataTable dataTable = new DataTable();
				if (frmMain != null)
				{
					frmMain.progressBar1.Value += 2;
				}
				oleDbDataAdapter.Fill(dataTable);
				foreach (DataRow dataRow in dataTable.Rows)
				{
					worksheet.get_Range("B" + num, System.Reflection.Missing.Value).Select();
					// From the 19th data row on, CopyInsertLine duplicates the current row below
					// itself before it is filled. For example, 20 data rows cause two insertions,
					// at rows 32 and 33, and push the template's footer down by two.
					if (num > 31)
					{
						this.CopyInsertLine();
					}
					worksheet.get_Range("B" + num, System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataRow["序号"]);
					worksheet.get_Range("C" + num, System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataRow["概预算表编号"]);
					worksheet.get_Range("F" + num, System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataRow["工程或费用名称"]);
					worksheet.get_Range("J" + num, System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataRow["建筑工程"]);
					worksheet.get_Range("K" + num, System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataRow["需安设备"]);
					worksheet.get_Range("L" + num, System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataRow["安装工程"]);
					worksheet.get_Range("M" + num, System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataRow["不需安装设备工器具"]);
					worksheet.get_Range("N" + num, System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataRow["其他费用"]);
					worksheet.get_Range("O" + num, System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataRow["预备费"]);
					worksheet.get_Range("P" + num, System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataRow["人民币总价"]);
					worksheet.get_Range("Q" + num, System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataRow["外币总价"]);
					if (frmMain != null)
					{
						// Progress uses 2 + 2 + 96 / count per row with integer division. With 7
						// rows, each adds 13, which totals 95 before the final assignment of 100.
						// With more than 96 rows the step is 0. With no rows the loop body never
						// runs, so the division is never reached.
						frmMain.progressBar1.Value += 96 / dataTable.Rows.Count;
					}
					num++;
				}
				dataTable.Dispose();
				OleDbCommand oleDbCommand = new OleDbCommand("Select 合计价格计算到元 From 单项工程表一控制信息表 Where 单项工程ID=" + this.m_nProjID, this.m_conn);
				object obj = oleDbCommand.ExecuteScalar();
				// A stored value of 2 switches the money headings to 万元. J9 becomes a live formula
				// that combines the stage from 公共信息!C14 with the currency from C15. Null or any
				// other value leaves the template headings unchanged.
				if (obj != null && obj != DBNull.Value && Convert.ToInt32(obj) == 2)
				{
					worksheet.get_Range("P12", System.Reflection.Missing.Value).Value = "(万元)";
					worksheet.get_Range("J9", System.Reflection.Missing.Value).FormulaR1C1 = "=公共信息!C14 & \"价值(万元)或外币(\" &公共信息!C15 & \")\"";
				}
				if (frmMain != null)
				{
					frmMain.progressBar1.Value = 100;
				}
			}
			catch
			{
			}
			return true;
		}

		/// <summary>
		/// Fills the fixed 表二 layout. The left block (columns F, J, K, L) is addressed by row
		/// position, so the query must return at least 25 rows in the expected ID order. With
		/// fewer, the indexer throws and everything after that point is skipped. The right block
		/// (columns R, V, W, X) is looked up by fee name through a DataView and skips any name it
		/// cannot find. dataTable holds the 表二 control row with the 增项 flags and names.
		/// </summary>
		private bool ExportTable02(frmExportToExcel frmMain)
		{
			try
			{
				Excel.Worksheet worksheet = (Excel.Worksheet)this.m_objExcelApp.ActiveWorkbook.Sheets["表二"];
				worksheet.Visible = Excel.XlSheetVisibility.xlSheetVisible;
				worksheet.Activate();
				string selectCommand = string.Format("Select [费用名称],[依据和计算方法],[技工费],[普工费],[合计] From 表二显示表 Where [单项工程ID]={0} Order By [ID]", this.m_nProjID);
				if (frmMain != null)
				{
					frmMain.progressBar1.Value = 0;
				}
				OleDbDataAdapter oleDbDataAdapter = new OleDbDataAdapter(selectCommand, this.m_conn);
				if (frmMain != null)
				{
					frmMain.progressBar1.Value += 2;
				}
				DataTable dataTable = new DataTable();
				new OleDbDataAdapter("Select * From 单项工程表二控制信息表 Where 单项工程ID=" + this.m_nProjID, this.m_conn).Fill(dataTable);
				if (frmMain != null)
				{
					frmMain.progressBar1.Value += 2;
				}
				DataTable dataTable2 = new DataTable();
				oleDbDataAdapter.Fill(dataTable2);
				if (frmMain != null)
				{
					frmMain.progressBar1.Value += 2;
				}
				worksheet.get_Range("L13", System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataTable2.Rows[0]["合计"]);
				worksheet.get_Range("L14", System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataTable2.Rows[1]["合计"]);
				worksheet.get_Range("L15", System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataTable2.Rows[2]["合计"]);
				if (frmMain != null)
				{
					frmMain.progressBar1.Value += 2;
				}
				worksheet.get_Range("J16", System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataTable2.Rows[3]["技工费"]);
				worksheet.get_Range("K16", System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataTable2.Rows[3]["普工费"]);
				worksheet.get_Range("L16", System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataTable2.Rows[3]["合计"]);
				if (frmMain != null)
				{
					frmMain.progressBar1.Value += 2;
				}
				worksheet.get_Range("F17", System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataTable2.Rows[4]["依据和计算方法"]);
				worksheet.get_Range("J17", System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataTable2.Rows[4]["技工费"]);
				worksheet.get_Range("L17", System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataTable2.Rows[4]["合计"]);
				if (frmMain != null)
				{
					frmMain.progressBar1.Value += 2;
				}
				worksheet.get_Range("F18", System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataTable2.Rows[5]["依据和计算方法"]);
				worksheet.get_Range("K18", System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataTable2.Rows[5]["普工费"]);
				worksheet.get_Range("L18", System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataTable2.Rows[5]["合计"]);
				if (frmMain != null)
				{
					frmMain.progressBar1.Value += 2;
				}
				worksheet.get_Range("F19", System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataTable2.Rows[6]["依据和计算方法"]);
				worksheet.get_Range("K19", System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataTable2.Rows[6]["普工费"]);
				worksheet.get_Range("L19", System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataTable2.Rows[6]["合计"]);
				if (frmMain != null)
				{
					frmMain.progressBar1.Value += 2;
				}
				worksheet.get_Range("L20", System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataTable2.Rows[7]["合计"]);
				if (frmMain != null)
				{
					frmMain.progressBar1.Value += 2;
				}
				worksheet.get_Range("F21", System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataTable2.Rows[8]["依据和计算方法"]);
				worksheet.get_Range("L21", System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataTable2.Rows[8]["合计"]);
				if (frmMain != null)
				{
					frmMain.progressBar1.Value += 2;
				}
				string str = "";
				// Row 22's basis joins the bases of rows 10 and 11 with a comma, taking only those
				// whose total is non-zero and whose basis is not blank. The "0" prefix lets an
				// empty total parse as zero: "" parses as 0, and "12.5" becomes "012.5", which is
				// 12.5.
				if (decimal.Parse("0" + dataTable2.Rows[10]["合计"].ToString()) != 0 && dataTable2.Rows[10]["依据和计算方法"].ToString().Trim().Length != 0)
				{
					str = dataTable2.Rows[10]["依据和计算方法"].ToString().Trim();
				}
				if (decimal.Parse("0" + dataTable2.Rows[11]["合计"].ToString()) != 0 && dataTable2.Rows[11]["依据和计算方法"].ToString().Trim().Length != 0)
				{
					if (str.Length != 0)
					{
						str += ",";
					}
					str += dataTable2.Rows[11]["依据和计算方法"].ToString().Trim();
				}
				if (frmMain != null)
				{
					frmMain.progressBar1.Value += 2;
				}
				worksheet.get_Range("F22", System.Reflection.Missing.Value).FormulaR1C1 = str;
				worksheet.get_Range("L22", System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataTable2.Rows[9]["合计"]);
				if (frmMain != null)
				{
					frmMain.progressBar1.Value += 2;
				}
				worksheet.get_Range("F23", System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataTable2.Rows[12]["依据和计算方法"]);
				worksheet.get_Range("J23", System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataTable2.Rows[12]["技工费"]);
				worksheet.get_Range("K23", System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataTable2.Rows[12]["普工费"]);
				worksheet.get_Range("L23", System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataTable2.Rows[12]["合计"]);
				if (frmMain != null)
				{
					frmMain.progressBar1.Value += 2;
				}
				worksheet.get_Range("F24", System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataTable2.Rows[13]["依据和计算方法"]);
				worksheet.get_Range("L24", System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataTable2.Rows[13]["合计"]);
				if (frmMain != null)
				{
					frmMain.progressBar1.Value += 2;
				}
				worksheet.get_Range("F25", System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataTable2.Rows[14]["依据和计算方法"]);
				worksheet.get_Range("J25", System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataTable2.Rows[14]["技工费"]);
				worksheet.get_Range("K25", System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataTable2.Rows[14]["普工费"]);
				worksheet.get_Range("L25", System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataTable2.Rows[14]["合计"]);
				if (frmMain != null)
				{
					frmMain.progressBar1.Value += 2;
				}
				worksheet.get_Range("F26", System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataTable2.Rows[15]["依据和计算方法"]);
				worksheet.get_Range("J26", System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataTable2.Rows[15]["技工费"]);
				worksheet.get_Range("K26", System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataTable2.Rows[15]["普工费"]);
				worksheet.get_Range("L26", System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataTable2.Rows[15]["合计"]);
				if (frmMain != null)
				{
					frmMain.progressBar1.Value += 2;
				}
				worksheet.get_Range("F27", System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataTable2.Rows[16]["依据和计算方法"]);
				worksheet.get_Range("J27", System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataTable2.Rows[16]["技工费"]);
				worksheet.get_Range("K27", System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataTable2.Rows[16]["普工费"]);
				worksheet.get_Range("L27", System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataTable2.Rows[16]["合计"]);
				if (frmMain != null)
				{
					frmMain.progressBar1.Value += 2;
				}
				worksheet.get_Range("F28", System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataTable2.Rows[17]["依据和计算方法"]);
				worksheet.get_Range("J28", System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataTable2.Rows[17]["技工费"]);
				worksheet.get_Range("K28", System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataTable2.Rows[17]["普工费"]);
				worksheet.get_Range("L28", System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataTable2.Rows[17]["合计"]);
				if (frmMain != null)
				{
					frmMain.progressBar1.Value += 2;
				}
				worksheet.get_Range("F29", System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataTable2.Rows[18]["依据和计算方法"]);
				worksheet.get_Range("J29", System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataTable2.Rows[18]["技工费"]);
				worksheet.get_Range("K29", System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataTable2.Rows[18]["普工费"]);
				worksheet.get_Range("L29", System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataTable2.Rows[18]["合计"]);
				if (frmMain != null)
				{
					frmMain.progressBar1.Value += 2;
				}
				worksheet.get_Range("F30", System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataTable2.Rows[19]["依据和计算方法"]);
				worksheet.get_Range("J30", System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataTable2.Rows[19]["技工费"]);
				worksheet.get_Range("K30", System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataTable2.Rows[19]["普工费"]);
				worksheet.get_Range("L30", System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataTable2.Rows[19]["合计"]);
				if (frmMain != null)
				{
					frmMain.progressBar1.Value += 2;
				}
				// Row 20 supplies the combined total for L31. Its technician part comes from row
				// 21 (F31, J31) and its labourer part from row 22 (F32, K32).
				worksheet.get_Range("F31", System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataTable2.Rows[21]["依据和计算方法"]);
				worksheet.get_Range("J31", System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataTable2.Rows[21]["技工费"]);
				worksheet.get_Range("F32", System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataTable2.Rows[22]["依据和计算方法"]);
				worksheet.get_Range("K32", System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataTable2.Rows[22]["普工费"]);
				worksheet.get_Range("L31", System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataTable2.Rows[20]["合计"]);
				if (frmMain != null)
				{
					frmMain.progressBar1.Value += 2;
				}
				int num = 24;
				worksheet.get_Range("R13", System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataTable2.Rows[num]["依据和计算方法"]);
				worksheet.get_Range("V13", System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataTable2.Rows[num]["技工费"]);
				// The view is sorted on 费用名称 because DataView.Find searches the sort key. Find
				// returns -1 when a name is missing, and every lookup below checks for that before
				// reading the row.
				DataView dataView = new DataView(dataTable2, "", "费用名称", DataViewRowState.CurrentRows);
				num = 25;
				worksheet.get_Range("R14", System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataTable2.Rows[num]["依据和计算方法"]);
				// Labourer cost in W14 adds the 成建制普工 sub-row to row 25's own 普工费 when that
				// sub-row exists. The sum is written only when it is positive, and a DBNull in
				// either value throws inside the inner try and leaves W14 unwritten.
				int num2 = dataView.Find("工程车辆使用费(成建制普工)");
				if (num2 >= 0)
				{
					try
					{
						decimal d = Convert.ToDecimal(dataTable2.Rows[num]["普工费"]) + Convert.ToDecimal(dataView[num2]["普工费"]);
						if (d > new decimal(0))
						{
							worksheet.get_Range("W14", System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(d);
						}
					}
					catch
					{
					}
				}
				else
				{
					worksheet.get_Range("W14", System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataTable2.Rows[num]["普工费"]);
				}
				num = 23;
				worksheet.get_Range("X13", System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataTable2.Rows[num]["合计"]);
				if (frmMain != null)
				{
					frmMain.progressBar1.Value += 2;
				}
				num = 27;
				num = dataView.Find("工地器材搬运费");
				if (num >= 0)
				{
					worksheet.get_Range("R15", System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataView[num]["依据和计算方法"]);
					worksheet.get_Range("V15", System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataView[num]["技工费"]);
					worksheet.get_Range("W15", System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataView[num]["普工费"]);
					worksheet.get_Range("X15", System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataView[num]["合计"]);
				}
				if (frmMain != null)
				{
					frmMain.progressBar1.Value += 2;
				}
				num = 28;
				num = dataView.Find("流动施工津贴");
				if (num >= 0)
				{
					worksheet.get_Range("R16", System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataView[num]["依据和计算方法"]);
					worksheet.get_Range("V16", System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataView[num]["技工费"]);
					worksheet.get_Range("W16", System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataView[num]["普工费"]);
					worksheet.get_Range("X16", System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataView[num]["合计"]);
				}
				if (frmMain != null)
				{
					frmMain.progressBar1.Value += 2;
				}
				num = 33;
				num = dataView.Find("人工费差价(技工)");
				if (num >= 0)
				{
					worksheet.get_Range("R17", System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataView[num]["依据和计算方法"]);
					worksheet.get_Range("V17", System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataView[num]["技工费"]);
				}
				num = 34;
				num = dataView.Find("人工费差价(普工)");
				if (num >= 0)
				{
					worksheet.get_Range("R18", System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataView[num]["依据和计算方法"]);
					worksheet.get_Range("W18", System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataView[num]["普工费"]);
				}
				num = 32;
				num = dataView.Find("人工费差价");
				if (num >= 0)
				{
					worksheet.get_Range("X17", System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataView[num]["合计"]);
				}
				if (frmMain != null)
				{
					frmMain.progressBar1.Value += 2;
				}
				num = 35;
				num = dataView.Find("工程点交、场地清理费");
				if (num >= 0)
				{
					worksheet.get_Range("R19", System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataView[num]["依据和计算方法"]);
					worksheet.get_Range("V19", System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataView[num]["技工费"]);
					worksheet.get_Range("W19", System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataView[num]["普工费"]);
					worksheet.get_Range("X19", System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataView[num]["合计"]);
				}
				if (frmMain != null)
				{
					frmMain.progressBar1.Value += 2;
				}
				num = 36;
				num = dataView.Find("施工生产用水电蒸汽费");
				if (num >= 0)
				{
					worksheet.get_Range("R20", System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataView[num]["依据和计算方法"]);
					worksheet.get_Range("V20", System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataView[num]["技工费"]);
					worksheet.get_Range("W20", System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataView[num]["普工费"]);
					worksheet.get_Range("X20", System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataView[num]["合计"]);
				}
				if (frmMain != null)
				{
					frmMain.progressBar1.Value += 2;
				}
				// A 增项 block is written when there is no control row or its 有增项 flag is true. The
				// label in O21 is then the configured name, or the literal 增项一 when no control row
				// exists. Unlike the other cells, the label is assigned raw, not through GetText.
				if (dataTable.Rows.Count == 0 || Convert.ToBoolean(dataTable.Rows[0]["有增项一"]))
				{
					num = 37;
					num = dataView.Find("增项一");
					if (num >= 0)
					{
						worksheet.get_Range("O21", System.Reflection.Missing.Value).FormulaR1C1 = ((dataTable.Rows.Count == 0) ? "增项一" : dataTable.Rows[0]["增项一名称"]);
						worksheet.get_Range("R21", System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataView[num]["依据和计算方法"]);
						worksheet.get_Range("V21", System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataView[num]["技工费"]);
						worksheet.get_Range("W21", System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataView[num]["普工费"]);
						worksheet.get_Range("X21", System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataView[num]["合计"]);
					}
				}
				if (frmMain != null)
				{
					frmMain.progressBar1.Value += 2;
				}
				if (dataTable.Rows.Count == 0 || Convert.ToBoolean(dataTable.Rows[0]["有增项二"]))
				{
					num = 38;
					num = dataView.Find("增项二");
					if (num >= 0)
					{
						worksheet.get_Range("O22", System.Reflection.Missing.Value).FormulaR1C1 = ((dataTable.Rows.Count == 0) ? "增项二" : dataTable.Rows[0]["增项二名称"]);
						worksheet.get_Range("R22", System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataView[num]["依据和计算方法"]);
						worksheet.get_Range("V22", System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataView[num]["技工费"]);
						worksheet.get_Range("W22", System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataView[num]["普工费"]);
						worksheet.get_Range("X22", System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataView[num]["合计"]);
					}
				}
				if (frmMain != null)
				{
					frmMain.progressBar1.Value += 2;
				}
				num = 39;
				num = dataView.Find("现场经费");
				if (num >= 0)
				{
					worksheet.get_Range("V23", System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataView[num]["技工费"]);
					worksheet.get_Range("W23", System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataView[num]["普工费"]);
					worksheet.get_Range("X23", System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataView[num]["合计"]);
				}
				if (frmMain != null)
				{
					frmMain.progressBar1.Value += 2;
				}
				num = 41;
				num = dataView.Find("临时设施费(技工)");
				if (num >= 0)
				{
					worksheet.get_Range("R24", System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataView[num]["依据和计算方法"]);
					worksheet.get_Range("V24", System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataView[num]["技工费"]);
				}
				num = 42;
				num = dataView.Find("临时设施费(普工)");
				if (num >= 0)
				{
					// The same labourer merge as W14: W25 adds the 临时设施费(成建制普工) cost to the (普工)
					// cost when present, and writes it only if the sum is positive. W27 below does
					// the same for 现场管理费.
					num2 = dataView.Find("临时设施费(成建制普工)");
					worksheet.get_Range("R25", System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataView[num]["依据和计算方法"]);
					if (num2 >= 0)
					{
						try
						{
							decimal d2 = Convert.ToDecimal(dataView[num]["普工费"]) + Convert.ToDecimal(dataView[num2]["普工费"]);
							if (d2 > new decimal(0))
							{
								worksheet.get_Range("W25", System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(d2);
							}
						}
						catch
						{
						}
					}
					else
					{
						worksheet.get_Range("W25", System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataView[num]["普工费"]);
					}
				}
				num = 40;
				num = dataView.Find("临时设施费");
				if (num >= 0)
				{
					worksheet.get_Range("X24", System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataView[num]["合计"]);
				}
				if (frmMain != null)
				{
					frmMain.progressBar1.Value += 2;
				}
				num = 45;
				num = dataView.Find("现场管理费(技工)");
				if (num >= 0)
				{
					worksheet.get_Range("R26", System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataView[num]["依据和计算方法"]);
					worksheet.get_Range("V26", System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataView[num]["技工费"]);
				}
				num = 46;
				num = dataView.Find("现场管理费(普工)");
				if (num >= 0)
				{
					worksheet.get_Range("R27", System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataView[num]["依据和计算方法"]);
					num2 = dataView.Find("现场管理费(成建制普工)");
					if (num2 >= 0)
					{
						try
						{
							decimal d3 = Convert.ToDecimal(dataView[num]["普工费"]) + Convert.ToDecimal(dataView[num2]["普工费"]);
							if (d3 > new decimal(0))
							{
								worksheet.get_Range("W27", System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(d3);
							}
						}
						catch
						{
						}
					}
					else
					{
						worksheet.get_Range("W27", System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataView[num]["普工费"]);
					}
				}
				num = 44;
				num = dataView.Find("现场管理费");
				if (num >= 0)
				{
					worksheet.get_Range("X26", System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataView[num]["合计"]);
				}
				if (frmMain != null)
				{
					frmMain.progressBar1.Value += 2;
				}
				num = 48;
				num = dataView.Find("间接费");
				if (num >= 0)
				{
					worksheet.get_Range("V28", System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataView[num]["技工费"]);
					worksheet.get_Range("W28", System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataView[num]["普工费"]);
					worksheet.get_Range("X28", System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataView[num]["合计"]);
				}
				if (frmMain != null)
				{
					frmMain.progressBar1.Value += 2;
				}
				num = 49;
				num = dataView.Find("企业管理费");
				if (num >= 0)
				{
					worksheet.get_Range("R29", System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataView[num]["依据和计算方法"]);
					worksheet.get_Range("V29", System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataView[num]["技工费"]);
					worksheet.get_Range("W29", System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataView[num]["普工费"]);
					worksheet.get_Range("X29", System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataView[num]["合计"]);
				}
				if (frmMain != null)
				{
					frmMain.progressBar1.Value += 2;
				}
				num = 50;
				num = dataView.Find("财务费");
				if (num >= 0)
				{
					worksheet.get_Range("R30", System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataView[num]["依据和计算方法"]);
					worksheet.get_Range("V30", System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataView[num]["技工费"]);
					worksheet.get_Range("W30", System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataView[num]["普工费"]);
					worksheet.get_Range("X30", System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataView[num]["合计"]);
				}
				if (frmMain != null)
				{
					frmMain.progressBar1.Value += 2;
				}
				num = 51;
				num = dataView.Find("计划利润");
				if (num >= 0)
				{
					worksheet.get_Range("R31", System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataView[num]["依据和计算方法"]);
					worksheet.get_Range("V31", System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataView[num]["技工费"]);
					worksheet.get_Range("W31", System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataView[num]["普工费"]);
					worksheet.get_Range("X31", System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataView[num]["合计"]);
				}
				if (frmMain != null)
				{
					frmMain.progressBar1.Value += 2;
				}
				num = 52;
				num = dataView.Find("税金");
				if (num >= 0)
				{
					worksheet.get_Range("R32", System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataView[num]["依据和计算方法"]);
					worksheet.get_Range("V32", System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataView[num]["技工费"]);
					worksheet.get_Range("W32", System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataView[num]["普工费"]);
					worksheet.get_Range("X32", System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataView[num]["合计"]);
				}
				if (frmMain != null)
				{
					frmMain.progressBar1.Value = 100;
				}
			}
			catch
			{
			}
			return true;
		}

		/// <summary>
		/// Fills 表三甲 from row 13 with the 表三甲显示表 rows that are not blank. Unlike 表一, every row
		/// first calls CopyInsertLine, so the template's row 13 acts as a pattern that is copied
		/// once per data row.
		/// </summary>
		private bool ExportTable03(frmExportToExcel frmMain)
		{
			try
			{
				int num = 13;
				Excel.Worksheet worksheet = (Excel.Worksheet)this.m_objExcelApp.ActiveWorkbook.Sheets["表三甲"];
				worksheet.Visible = Excel.XlSheetVisibility.xlSheetVisible;
				worksheet.Activate();
				string selectCommand = string.Format("Select [序号],[定额编号],[项目名称],[单位],[数量],[定额技工工日],[定额普工工日],[概预算技工工日],[概预算普工工日] From 表三甲显示表 Where [单项工程ID]={0} and 空行=0 Order By [ID]", this.m_nProjID);
				if (frmMain != null)
				{
					frmMain.progressBar1.Value = 0;
				}
				OleDbDataAdapter oleDbDataAdapter = new OleDbDataAdapter(selectCommand, this.m_conn);
				if (frmMain != null)
				{
					frmMain.progressBar1.Value += 2;
				}
				DataTable dataTable = new DataTable();
				if (frmMain != null)
				{
					frmMain.progressBar1.Value += 2;
				}
				oleDbDataAdapter.Fill(dataTable);
				foreach (DataRow dataRow in dataTable.Rows)
				{
					// Selecting the B cell is what tells CopyInsertLine which row to duplicate,
					// because that method works from ActiveCell.
					worksheet.get_Range("B" + num, System.Reflection.Missing.Value).Select();
					this.CopyInsertLine();
					worksheet.get_Range("B" + num, System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataRow["序号"]);
					worksheet.get_Range("C" + num, System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataRow["定额编号"]);
					worksheet.get_Range("F" + num, System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataRow["项目名称"]);
					worksheet.get_Range("K" + num, System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataRow["单位"]);
					worksheet.get_Range("L" + num, System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataRow["数量"]);
					worksheet.get_Range("M" + num, System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataRow["定额技工工日"]);
					worksheet.get_Range("N" + num, System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataRow["定额普工工日"]);
					worksheet.get_Range("O" + num, System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataRow["概预算技工工日"]);
					worksheet.get_Range("P" + num, System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataRow["概预算普工工日"]);
					if (frmMain != null)
					{
						frmMain.progressBar1.Value += 96 / dataTable.Rows.Count;
					}
					num++;
				}
				if (frmMain != null)
				{
					frmMain.progressBar1.Value = 100;
				}
			}
			catch
			{
			}
			return true;
		}

		/// <summary>
		/// Uses the machine-table layout of 表三乙 for the instrument sheet, reading a view with the
		/// same column set.
		/// </summary>
		private bool ExportTable仪器仪表概预算表(frmExportToExcel frmMain)
		{
			return this.ExportTable03Y0(frmMain, "仪器仪表概预算表", "仪器仪表显示表");
		}

		/// <summary>
		/// Shared filler for sheets laid out like 表三乙. objSheet is passed to the Sheets indexer,
		/// and strTable is placed into the FROM clause. Each data row is written into a duplicated
		/// pattern row from row 13 down. An unknown sheet name or a view missing any selected
		/// column throws and is swallowed.
		/// </summary>
		private bool ExportTable03Y0(frmExportToExcel frmMain, object objSheet, string strTable)
		{
			try
			{
				int num = 13;
				Excel.Worksheet worksheet = (Excel.Worksheet)this.m_objExcelApp.ActiveWorkbook.Sheets[objSheet];
				worksheet.Visible = Excel.XlSheetVisibility.xlSheetVisible;
				worksheet.Activate();
				string selectCommand = string.Format("Select [序号],[定额编号],[项目名称],[机械名称],[单位],[数量],[定额数量],[定额单价],[概预算数量],[概预算合价],[备注] From {1} Where [单项工程ID]={0} and 空行=0 Order By [ID]", this.m_nProjID, strTable);
				if (frmMain != null)
				{
					frmMain.progressBar1.Value = 0;
				}
				OleDbDataAdapter oleDbDataAdapter = new OleDbDataAdapter(selectCommand, this.m_conn);
				if (frmMain != null)
				{
					frmMain.progressBar1.Value += 2;
				}
				DataTable dataTable = new DataTable();
				if (frmMain != null)
				{
					frmMain.progressBar1.Value += 2;
				}
				oleDbDataAdapter.Fill(dataTable);
				foreach (DataRow dataRow in dataTable.Rows)
				{
					worksheet.get_Range("B" + num, System.Reflection.Missing.Value).Select();
					this.CopyInsertLine();
					worksheet.get_Range("B" + num, System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataRow["序号"]);
					worksheet.get_Range("C" + num, System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataRow["定额编号"]);
					worksheet.get_Range("F" + num, System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataRow["项目名称"]);
					worksheet.get_Range("I" + num, System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataRow["机械名称"]);
					worksheet.get_Range("L" + num, System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataRow["单位"]);
					worksheet.get_Range("M" + num, System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataRow["数量"]);
					worksheet.get_Range("N" + num, System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataRow["定额数量"]);
					worksheet.get_Range("O" + num, System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataRow["定额单价"]);
					worksheet.get_Range("P" + num, System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataRow["概预算数量"]);
					worksheet.get_Range("Q" + num, System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataRow["概预算合价"]);
					worksheet.get_Range("R" + num, System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataRow["备注"]);
					if (frmMain != null)
					{
						frmMain.progressBar1.Value += 96 / dataTable.Rows.Count;
					}
					num++;
				}
				if (frmMain != null)
				{
					frmMain.progressBar1.Value = 100;
				}
			}
			catch
			{
			}
			return true;
		}

		private bool ExportTable03Y(frmExportToExcel frmMain)
		{
			return this.ExportTable03Y0(frmMain, "表三乙", "表三乙显示表");
		}

		/// <summary>
		/// The two recycled tables use the generic 表四甲 layout with both code options off, so the
		/// name always goes to column C.
		/// </summary>
		private bool ExportTable_HuiShouCaiLiao(frmExportToExcel frmMain)
		{
			return this.ExportTable4(frmMain, "回收材料表", "表四甲回收材料显示表");
		}

		private bool ExportTable_HuiShouSheBei(frmExportToExcel frmMain)
		{
			return this.ExportTable4(frmMain, "回收设备表", "表四甲回收设备显示表");
		}

		/// <summary>
		/// Equipment sheets turn on the equipment-code option, so when the global equipment-code
		/// setting is also on, the code goes to column C and the name to E.
		/// </summary>
		private bool ExportTable_XuAnSheBei(frmExportToExcel frmMain)
		{
			return this.ExportTable4(frmMain, "表四甲(国内需安设备表)", "表四甲需安设备显示表", false, true);
		}

		private bool ExportTable_BuXuAnSheBei(frmExportToExcel frmMain)
		{
			return this.ExportTable4(frmMain, "表四甲(国内不需安设备表)", "表四甲不需安设备显示表", false, true);
		}

		private bool ExportTable_SheBeiMingXi(frmExportToExcel frmMain)
		{
			return this.ExportTable4(frmMain, "表四甲(国内设备明细表)", "表四甲设备明细显示表", false, true);
		}

		private bool ExportTable_BeiPinBeiJian(frmExportToExcel frmMain)
		{
			return this.ExportTable4(frmMain, "表四甲(国内备品备件表)", "表四甲备品备件显示表", false, true);
		}

		private bool ExportTable_WeiHuQiJu(frmExportToExcel frmMain)
		{
			return this.ExportTable4(frmMain, "表四甲(国内维护器具表)", "表四甲维护器具显示表", false, true);
		}

		/// <summary>
		/// Overload with both code options off, so the name lands in column C whatever the global
		/// code settings are.
		/// </summary>
		private bool ExportTable4(frmExportToExcel frmMain, string strSheetName, string strTableName)
		{
			return this.ExportTable4(frmMain, strSheetName, strTableName, false, false);
		}

		/// <summary>
		/// Generic 表四甲 filler. It uses Select *, so the view must supply 序号, 规格程式, 单位, 数量, 单价, 合价,
		/// 备注 and 名称, plus 物资编码 when a code branch is taken. Where the name goes depends on both
		/// the caller flag and the matching global setting: material codes put the code in C and
		/// the name in D, equipment codes put the code in C and the name in E, and otherwise the
		/// name goes in C.
		/// </summary>
		private bool ExportTable4(frmExportToExcel frmMain, string strSheetName, string strTableName, bool bCheck物资编码, bool bCheck设备物资编码)
		{
			try
			{
				int num = 13;
				Excel.Worksheet worksheet = (Excel.Worksheet)this.m_objExcelApp.ActiveWorkbook.Sheets[strSheetName];
				worksheet.Visible = Excel.XlSheetVisibility.xlSheetVisible;
				worksheet.Activate();
				string selectCommand = string.Format("Select * From {1} Where [单项工程ID]={0} and 空行=0 Order By [ID]", this.m_nProjID, strTableName);
				if (frmMain != null)
				{
					frmMain.progressBar1.Value = 0;
				}
				OleDbDataAdapter oleDbDataAdapter = new OleDbDataAdapter(selectCommand, this.m_conn);
				if (frmMain != null)
				{
					frmMain.progressBar1.Value += 2;
				}
				DataTable dataTable = new DataTable();
				if (frmMain != null)
				{
					frmMain.progressBar1.Value += 2;
				}
				oleDbDataAdapter.Fill(dataTable);
				foreach (DataRow dataRow in dataTable.Rows)
				{
					worksheet.get_Range("B" + num, System.Reflection.Missing.Value).Select();
					this.CopyInsertLine();
					worksheet.get_Range("B" + num, System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataRow["序号"]);
					worksheet.get_Range("G" + num, System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataRow["规格程式"]);
					worksheet.get_Range("K" + num, System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataRow["单位"]);
					worksheet.get_Range("L" + num, System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataRow["数量"]);
					worksheet.get_Range("M" + num, System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataRow["单价"]);
					worksheet.get_Range("N" + num, System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataRow["合价"]);
					worksheet.get_Range("O" + num, System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataRow["备注"]);
					// The material-code branch is checked first. If a caller ever passed both
					// flags as true, the equipment branch would run only when the material-code
					// global setting is off.
					if (bCheck物资编码 && brareria.Utility.Has物资编码)
					{
						worksheet.get_Range("C" + num, System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataRow["物资编码"]);
						worksheet.get_Range("D" + num, System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataRow["名称"]);
					}
					else if (bCheck设备物资编码 && brareria.Utility.Has设备物资编码)
					{
						worksheet.get_Range("C" + num, System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataRow["物资编码"]);
						worksheet.get_Range("E" + num, System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataRow["名称"]);
					}
					else
					{
						worksheet.get_Range("C" + num, System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataRow["名称"]);
					}
					if (frmMain != null)
					{
						frmMain.progressBar1.Value += 96 / dataTable.Rows.Count;
					}
					num++;
				}
				if (frmMain != null)
				{
					frmMain.progressBar1.Value = 100;
				}
			}
			catch
			{
			}
			return true;
		}

		private bool ExportTable_ZhuCai(frmExportToExcel frmMain)
		{
			return this.ExportTable4(frmMain, "表四甲(国内主材表)", "表四甲主要材料显示表", true, false);
		}

		private bool ExportTable_WeiHuCaiLiao(frmExportToExcel frmMain)
		{
			return this.ExportTable4(frmMain, "表四甲(国内维护材料表)", "表四甲维护材料显示表");
		}

		/// <summary>
		/// Filler for the imported (乙) 表四 sheets. It writes foreign-currency and RMB unit and total
		/// prices in separate columns M to P, with the same row duplication from row 13.
		/// </summary>
		private bool ExportTable4Y(frmExportToExcel frmMain, string strSheetName, string strTableName)
		{
			try
			{
				int num = 13;
				Excel.Worksheet worksheet = (Excel.Worksheet)this.m_objExcelApp.ActiveWorkbook.Sheets[strSheetName];
				worksheet.Visible = Excel.XlSheetVisibility.xlSheetVisible;
				worksheet.Activate();
				string selectCommand = string.Format("Select [序号],[中文名称],[外文名称],[单位],[数量],[外币单价],[人民币单价],[外币合价],[人民币合价],[备注] From {1} Where [单项工程ID]={0} and 空行=0 Order By [ID]", this.m_nProjID, strTableName);
				if (frmMain != null)
				{
					frmMain.progressBar1.Value = 0;
				}
				OleDbDataAdapter oleDbDataAdapter = new OleDbDataAdapter(selectCommand, this.m_conn);
				if (frmMain != null)
				{
					frmMain.progressBar1.Value += 2;
				}
				DataTable dataTable = new DataTable();
				if (frmMain != null)
				{
					frmMain.progressBar1.Value += 2;
				}
				oleDbDataAdapter.Fill(dataTable);
				foreach (DataRow dataRow in dataTable.Rows)
				{
					worksheet.get_Range("B" + num, System.Reflection.Missing.Value).Select();
					this.CopyInsertLine();
					worksheet.get_Range("B" + num, System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataRow["序号"]);
					worksheet.get_Range("C" + num, System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataRow["中文名称"]);
					worksheet.get_Range("G" + num, System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataRow["外文名称"]);
					worksheet.get_Range("K" + num, System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataRow["单位"]);
					worksheet.get_Range("L" + num, System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataRow["数量"]);
					worksheet.get_Range("M" + num, System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataRow["外币单价"]);
					worksheet.get_Range("N" + num, System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataRow["人民币单价"]);
					worksheet.get_Range("O" + num, System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataRow["外币合价"]);
					worksheet.get_Range("P" + num, System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataRow["人民币合价"]);
					worksheet.get_Range("Q" + num, System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataRow["备注"]);
					if (frmMain != null)
					{
						frmMain.progressBar1.Value += 96 / dataTable.Rows.Count;
					}
					num++;
				}
				if (frmMain != null)
				{
					frmMain.progressBar1.Value = 100;
				}
			}
			catch
			{
			}
			return true;
		}

		private bool ExportTable_XuAnSheBei_Y(frmExportToExcel frmMain)
		{
			return this.ExportTable4Y(frmMain, "表四乙(引进需安设备表)", "表四乙需安设备显示表");
		}

		private bool ExportTable_BuXuAnSheBei_Y(frmExportToExcel frmMain)
		{
			return this.ExportTable4Y(frmMain, "表四乙(引进不需安设备表)", "表四乙不需安设备显示表");
		}

		private bool ExportTable_SheBeiMingXi_Y(frmExportToExcel frmMain)
		{
			return this.ExportTable4Y(frmMain, "表四乙(引进设备明细表)", "表四乙设备明细显示表");
		}

		private bool ExportTable_ZhuCai_Y(frmExportToExcel frmMain)
		{
			return this.ExportTable4Y(frmMain, "表四乙(引进主材表)", "表四乙主要材料显示表");
		}

		private bool ExportTable_BeiPingBeiJian_Y(frmExportToExcel frmMain)
		{
			return this.ExportTable4Y(frmMain, "表四乙(引进备品备件表)", "表四乙备品备件显示表");
		}

		private bool ExportTable_WeiHuQiJu_Y(frmExportToExcel frmMain)
		{
			return this.ExportTable4Y(frmMain, "表四乙(引进维护器具表)", "表四乙维护器具显示表");
		}

		/// <summary>
		/// Converts a cell value into a text formula. DBNull and decimal zero both give "", which
		/// clears the cell, so zero amounts print blank. Strings have embedded quotes doubled.
		/// Everything else uses ToString. For example, ab"c becomes ="ab""c", which displays as
		/// ab"c, and 12.50m becomes ="12.50". Zero values of other numeric types, such as int 0,
		/// are still written as ="0".
		/// </summary>
		private object GetText(object obj)
		{
			if (obj is DBNull)
			{
				return "";
			}
			// Equals on decimal compares value, not scale, so 0.00m counts as zero and is blanked
			// as well.
			if (obj is decimal && obj.Equals(new decimal(0)))
			{
				return "";
			}
			string text;
			if (obj is string)
			{
				text = ((string)obj).Replace("\"", "\"\"");
			}
			else
			{
				text = obj.ToString();
			}
			return "=\"" + text + "\"";
		}

		/// <summary>
		/// Fills 表五甲 from row 13 with its seven columns, duplicating the pattern row for each data
		/// row.
		/// </summary>
		private bool ExportTable05(frmExportToExcel frmMain)
		{
			try
			{
				int num = 13;
				Excel.Worksheet worksheet = (Excel.Worksheet)this.m_objExcelApp.ActiveWorkbook.Sheets["表五甲"];
				worksheet.Visible = Excel.XlSheetVisibility.xlSheetVisible;
				worksheet.Activate();
				string selectCommand = string.Format("Select [序号],[费用名称],[单位],[数量],[单价],[合价],[备注] From 表五甲显示表 Where [单项工程ID]={0} and 空行=0 Order By [ID]", this.m_nProjID);
				if (frmMain != null)
				{
					frmMain.progressBar1.Value = 0;
				}
				OleDbDataAdapter oleDbDataAdapter = new OleDbDataAdapter(selectCommand, this.m_conn);
				if (frmMain != null)
				{
					frmMain.progressBar1.Value += 2;
				}
				DataTable dataTable = new DataTable();
				if (frmMain != null)
				{
					frmMain.progressBar1.Value += 2;
				}
				oleDbDataAdapter.Fill(dataTable);
				foreach (DataRow dataRow in dataTable.Rows)
				{
					worksheet.get_Range("B" + num, System.Reflection.Missing.Value).Select();
					this.CopyInsertLine();
					worksheet.get_Range("B" + num, System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataRow["序号"]);
					worksheet.get_Range("C" + num, System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataRow["费用名称"]);
					worksheet.get_Range("K" + num, System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataRow["单位"]);
					worksheet.get_Range("L" + num, System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataRow["数量"]);
					worksheet.get_Range("M" + num, System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataRow["单价"]);
					worksheet.get_Range("N" + num, System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataRow["合价"]);
					worksheet.get_Range("O" + num, System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataRow["备注"]);
					if (frmMain != null)
					{
						frmMain.progressBar1.Value += 96 / dataTable.Rows.Count;
					}
					num++;
				}
				if (frmMain != null)
				{
					frmMain.progressBar1.Value = 100;
				}
			}
			catch
			{
			}
			return true;
		}

		/// <summary>
		/// Imported counterpart of 表五甲. It has separate foreign-currency and RMB unit and total
		/// prices, laid out like ExportTable4Y.
		/// </summary>
		private bool ExportTable05Y(frmExportToExcel frmMain)
		{
			try
			{
				int num = 13;
				Excel.Worksheet worksheet = (Excel.Worksheet)this.m_objExcelApp.ActiveWorkbook.Sheets["表五乙"];
				worksheet.Visible = Excel.XlSheetVisibility.xlSheetVisible;
				worksheet.Activate();
				string selectCommand = string.Format("Select [序号],[费用名称],[单位],[数量],[外币单价],[人民币单价],[外币合价],[人民币合价],[备注] From 表五乙显示表 Where [单项工程ID]={0} and 空行=0 Order By [ID]", this.m_nProjID);
				if (frmMain != null)
				{
					frmMain.progressBar1.Value = 0;
				}
				OleDbDataAdapter oleDbDataAdapter = new OleDbDataAdapter(selectCommand, this.m_conn);
				if (frmMain != null)
				{
					frmMain.progressBar1.Value += 2;
				}
				DataTable dataTable = new DataTable();
				if (frmMain != null)
				{
					frmMain.progressBar1.Value += 2;
				}
				oleDbDataAdapter.Fill(dataTable);
				foreach (DataRow dataRow in dataTable.Rows)
				{
					worksheet.get_Range("B" + num, System.Reflection.Missing.Value).Select();
					this.CopyInsertLine();
					worksheet.get_Range("B" + num, System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataRow["序号"]);
					worksheet.get_Range("C" + num, System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataRow["费用名称"]);
					worksheet.get_Range("K" + num, System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataRow["单位"]);
					worksheet.get_Range("L" + num, System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataRow["数量"]);
					worksheet.get_Range("M" + num, System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataRow["外币单价"]);
					worksheet.get_Range("N" + num, System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataRow["人民币单价"]);
					worksheet.get_Range("O" + num, System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataRow["外币合价"]);
					worksheet.get_Range("P" + num, System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataRow["人民币合价"]);
					worksheet.get_Range("Q" + num, System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataRow["备注"]);
					if (frmMain != null)
					{
						frmMain.progressBar1.Value += 96 / dataTable.Rows.Count;
					}
					num++;
				}
				if (frmMain != null)
				{
					frmMain.progressBar1.Value = 100;
				}
			}
			catch
			{
			}
			return true;
		}

		/// <summary>
		/// Fills 表六 from row 13, with the building name in column C and the rest laid out like 表五甲.
		/// </summary>
		private bool ExportTable06(frmExportToExcel frmMain)
		{
			try
			{
				int num = 13;
				Excel.Worksheet worksheet = (Excel.Worksheet)this.m_objExcelApp.ActiveWorkbook.Sheets["表六"];
				worksheet.Visible = Excel.XlSheetVisibility.xlSheetVisible;
				worksheet.Activate();
				string selectCommand = string.Format("Select [序号],[小型建筑物名称],[单位],[数量],[单价],[合价],[备注] From 表六显示表 Where [单项工程ID]={0} and 空行=0 Order By [ID]", this.m_nProjID);
				if (frmMain != null)
				{
					frmMain.progressBar1.Value = 0;
				}
				OleDbDataAdapter oleDbDataAdapter = new OleDbDataAdapter(selectCommand, this.m_conn);
				if (frmMain != null)
				{
					frmMain.progressBar1.Value += 2;
				}
				DataTable dataTable = new DataTable();
				if (frmMain != null)
				{
					frmMain.progressBar1.Value += 2;
				}
				oleDbDataAdapter.Fill(dataTable);
				foreach (DataRow dataRow in dataTable.Rows)
				{
					worksheet.get_Range("B" + num, System.Reflection.Missing.Value).Select();
					this.CopyInsertLine();
					worksheet.get_Range("B" + num, System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataRow["序号"]);
					worksheet.get_Range("C" + num, System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataRow["小型建筑物名称"]);
					worksheet.get_Range("K" + num, System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataRow["单位"]);
					worksheet.get_Range("L" + num, System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataRow["数量"]);
					worksheet.get_Range("M" + num, System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataRow["单价"]);
					worksheet.get_Range("N" + num, System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataRow["合价"]);
					worksheet.get_Range("O" + num, System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataRow["备注"]);
					if (frmMain != null)
					{
						frmMain.progressBar1.Value += 96 / dataTable.Rows.Count;
					}
					num++;
				}
				if (frmMain != null)
				{
					frmMain.progressBar1.Value = 100;
				}
			}
			catch
			{
			}
			return true;
		}

		/// <summary>
		/// Fills the compensation-fee sheet with the same layout as 表五甲, reading 赔补费显示表.
		/// </summary>
		private bool ExportTable_PeiBuFee(frmExportToExcel frmMain)
		{
			try
			{
				int num = 13;
				Excel.Worksheet worksheet = (Excel.Worksheet)this.m_objExcelApp.ActiveWorkbook.Sheets["赔补费表"];
				worksheet.Visible = Excel.XlSheetVisibility.xlSheetVisible;
				worksheet.Activate();
				string selectCommand = string.Format("Select [序号],[费用名称],[单位],[数量],[单价],[合价],[备注] From 赔补费显示表 Where [单项工程ID]={0} and 空行=0 Order By [ID]", this.m_nProjID);
				if (frmMain != null)
				{
					frmMain.progressBar1.Value = 0;
				}
				OleDbDataAdapter oleDbDataAdapter = new OleDbDataAdapter(selectCommand, this.m_conn);
				if (frmMain != null)
				{
					frmMain.progressBar1.Value += 2;
				}
				DataTable dataTable = new DataTable();
				if (frmMain != null)
				{
					frmMain.progressBar1.Value += 2;
				}
				oleDbDataAdapter.Fill(dataTable);
				foreach (DataRow dataRow in dataTable.Rows)
				{
					worksheet.get_Range("B" + num, System.Reflection.Missing.Value).Select();
					this.CopyInsertLine();
					worksheet.get_Range("B" + num, System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataRow["序号"]);
					worksheet.get_Range("C" + num, System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataRow["费用名称"]);
					worksheet.get_Range("K" + num, System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataRow["单位"]);
					worksheet.get_Range("L" + num, System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataRow["数量"]);
					worksheet.get_Range("M" + num, System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataRow["单价"]);
					worksheet.get_Range("N" + num, System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataRow["合价"]);
					worksheet.get_Range("O" + num, System.Reflection.Missing.Value).FormulaR1C1 = this.GetText(dataRow["备注"]);
					if (frmMain != null)
					{
						frmMain.progressBar1.Value += 96 / dataTable.Rows.Count;
					}
					num++;
				}
				if (frmMain != null)
				{
					frmMain.progressBar1.Value = 100;
				}
			}
			catch
			{
			}
			return true;
		}

		/// <summary>
		/// Starts Excel through COM interop. Alerts are turned off so that Save, Close and
		/// overwrite prompts cannot block the hidden, unattended instance. When Excel is not
		/// installed or not registered, the constructor throws and the method returns false.
		/// strFileName is not used.
		/// </summary>
		private bool InitExcelApplication(string strFileName)
		{
			try
			{
				this.m_objExcelApp = new Excel.ApplicationClass();
				if (this.m_objExcelApp == null)
				{
					return false;
				}
				this.m_objExcelApp.DisplayAlerts = false;
				this.m_objExcelApp.Visible = false;
			}
			catch
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Shuts down the Excel session that InitExcelApplication started. The active workbook is
		/// saved in place, which is how the filled target file is written, and then closed without
		/// a second save. Each step has its own try, so a failed save still lets Quit run. If no
		/// workbook was opened yet, as on the early failure paths in ExportExcel, only Quit runs.
		/// The field is nulled afterwards.
		/// </summary>
		private void ReleaseExcel()
		{
			try
			{
				if (this.m_objExcelApp != null)
				{
					try
					{
						if (this.m_objExcelApp.ActiveWorkbook != null)
						{
							this.m_objExcelApp.ActiveWorkbook.Save();
							this.m_objExcelApp.ActiveWorkbook.Close(false, null, null);
						}
					}
					catch
					{
					}
					try
					{
						this.m_objExcelApp.Quit();
					}
					catch
					{
					}
					this.m_objExcelApp = null;
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Opens the target file with every optional argument left as Missing, then activates it so
		/// that ActiveWorkbook refers to this file for all exporters and for ReleaseExcel.
		/// </summary>
		private bool OpenFile(string strFileName)
		{
			object objValue = System.Reflection.Missing.Value;
			try
			{
				Excel.Workbook workbook = this.m_objExcelApp.Workbooks.Open(strFileName, objValue, objValue, objValue, objValue, objValue, objValue, objValue, objValue, objValue, objValue, objValue, objValue);
				workbook.Activate();
			}
			catch
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Duplicates the row of the active cell directly below itself, then reselects column A of
		/// the original row. The caller writes into the original row, and the next iteration
		/// selects the copy. For example, starting at row 13, the row is copied to a new row 14 and
		/// the old rows 14 and below shift down by one. After N data rows, row 13 + N is the
		/// unfilled copy of the pattern. Failures are swallowed, so the next row would overwrite
		/// the template row below.
		/// </summary>
		private void CopyInsertLine()
		{
			try
			{
				int row = this.m_objExcelApp.ActiveCell.Row;
				string arg = row.ToString();
				string str = (row + 1).ToString();
				Excel.Worksheet worksheet = (Excel.Worksheet)this.m_objExcelApp.ActiveSheet;
				worksheet.get_Range(arg + ":" + arg, System.Reflection.Missing.Value).Select();
				this.m_objExcelApp.CutCopyMode = Excel.XlCutCopyMode.xlCopy;
				Excel.Range range = (Excel.Range)this.m_objExcelApp.Selection;
				range.Copy(System.Reflection.Missing.Value);
				worksheet.get_Range("A" + str, System.Reflection.Missing.Value).Select();
				Excel.Range range2 = (Excel.Range)this.m_objExcelApp.Selection;
				// Inserting entire rows while Excel holds a copied range inserts the copied cells,
				// formats included, instead of blank rows. That is why the copy has to happen
				// before the insert.
				range2.EntireRow.Insert(System.Reflection.Missing.Value);
				this.m_objExcelApp.CutCopyMode = Excel.XlCutCopyMode.xlCopy;
				worksheet.get_Range("A" + arg, System.Reflection.Missing.Value).Select();
			}
			catch
			{
			}
		}

		/// <summary>
		/// Puts a template at strFileName. The template file under SoftPath is chosen by mode:
		/// vertical print, material codes, or the plain template. It is copied with overwrite. If
		/// that file is missing or the copy fails, the embedded template resource is written
		/// instead, whatever the mode. The method returns false on any exception, including when
		/// the resource cannot be found.
		/// </summary>
		private bool GetFileSource(string strFileName, bool b竖表打印)
		{
			try
			{
				string text;
				if (b竖表打印)
				{
					text = brareria.Utility.SoftPath + "\\竖表导出模板.xls";
				}
				else if (brareria.Utility.Has物资编码)
				{
					text = brareria.Utility.SoftPath + "\\导出模板(物资编码).xls";
				}
				else
				{
					text = brareria.Utility.SoftPath + "\\导出模板.xls";
				}
				if (System.IO.File.Exists(text))
				{
					try
					{
						System.IO.File.Copy(text, strFileName, true);
						return true;
					}
					catch
					{
					}
				}
				Assembly assembly = Assembly.GetAssembly(base.GetType());
				System.IO.Stream manifestResourceStream = assembly.GetManifestResourceStream("CStakeoutManage.概预算表格模板.xls");
				// CreateNew throws if the file already exists, which is why ExportExcel deletes
				// the target before calling this method.
				System.IO.FileStream fileStream = new System.IO.FileStream(strFileName, FileMode.CreateNew, System.IO.FileAccess.Write);
				// The checked cast throws OverflowException for a resource larger than
				// int.MaxValue bytes, and the outer catch turns that into a false result.
				byte[] array = new byte[checked((int)manifestResourceStream.Length)];
				manifestResourceStream.Read(array, 0, (int)manifestResourceStream.Length);
				fileStream.Write(array, 0, (int)manifestResourceStream.Length);
				fileStream.Close();
			}
			catch
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Convenience entry point that exports without an id list, passing null through to the
		/// dialog.
		/// </summary>
		public static void ExportExcel(OleDbConnection conn, int nProjID)
		{
			CExportExcelTable.ExportExcel(conn, nProjID, null);
		}

		/// <summary>
		/// UI entry point. It returns silently when JudgeLock.CheckLock returns false, and shows
		/// either the demo notice or LastError when the export cannot run. Any exception is
		/// reported in a message box and is not rethrown.
		/// </summary>
		public static void ExportExcel(OleDbConnection conn, int nProjID, ArrayList arrIDList)
		{
			try
			{
				if (!JudgeLock.CheckLock())
				{
					return;
				}
				// The global flag is ANDed with NorvaNia.Tool.Table3AInfo and written back. Once
				// it is false it stays false for every later call through this method, because
				// nothing here sets it back to true.
				brareria.GlobalVariant.m_b老何记录下来用的 = brareria.GlobalVariant.m_b老何记录下来用的 && NorvaNia.Tool.Table3AInfo;
				if (brareria.GlobalVariant.m_b老何记录下来用的)
				{
					CExportExcelTable cExportExcelTable = new CExportExcelTable(conn, (long)nProjID);
					// DoExportExcel returns false only when the precondition check fails or the
					// dialog throws. Errors inside the dialog's own export are not reported here.
					if (!cExportExcelTable.DoExportExcel(arrIDList))
					{
						MessageBox.Show(Form.ActiveForm, cExportExcelTable.LastError, brareria.GlobalVariant.TitleString);
					}
				}
				else
				{
					MessageBox.Show(Form.ActiveForm, "演示版未提供此功能,请购买成捷迅概预算正式版!", "提示");
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(Form.ActiveForm, ex.Message, brareria.GlobalVariant.TitleString);
			}
		}
	}
}
