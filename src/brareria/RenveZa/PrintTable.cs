/*
 * Prints or previews one budget table, chosen by TREEITEMDATA, for one project id held in nSPID,
 * using an OleDb project database and a .repx template. Print and ShowPreviewDialog follow the
 * same path: FillPrintPage.GetTableName, GetRptFileName, GetPrintControlInfo for margins, then
 * FillProjectInfo, which ends in Convert表名别名, to build a SortedList of header texts. Most tables
 * then load their rows into a DataTable for 直接打印单表. 表二 is different: its values are spread into
 * the SortedList by FillTable2DataField, or by FillTable2DataField竖表 in vertical mode. The
 * constructor may redirect m_enumdata before any of this runs. GetRptFileName writes the static
 * GlobalVariant.m_b老何记录下来用的, which Print and FillProjectInfo read afterwards.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using DevExpress.XtraPrinting;
using System.Windows.Forms;
using System.Drawing.Printing;
using DevExpress.XtraGrid;
using DevExpress.XtraEditors;
using QuameDex.PrintReport;
using System.IO;


namespace brareria.RenveZa
{
	internal class PrintTable
	{
		/// <summary>
		/// The table being printed. The constructor may replace it, and every query, template name,
		/// table ID and label choice below depends on it.
		/// </summary>
		internal TREEITEMDATA m_enumdata;

		/// <summary>
		/// When true, FillProjectInfo adds the page-number expressions BGBH and DPHYM to the label
		/// list. Nothing in this class sets it, so callers must set it before printing.
		/// </summary>
		internal bool m_bHasTotalIndex = false;
		/// <summary>
		/// FillProjectInfo writes m_nStartPage-1 into DPHYM, so the default of 1 produces "0".
		/// </summary>
		internal int m_nStartPage = 1;
		/// <summary>
		/// At -1, BGBH carries no page offset. Any other value adds m_nTab4StartPage-1 to
		/// PageNumber in the BGBH expression.
		/// </summary>
		internal int m_nTab4StartPage = -1;//表四甲不设置起始页数

		/// <summary>
		/// Project id used in every WHERE clause and in every PrintAllReportPage.m_printVariantList
		/// lookup.
		/// </summary>
		private int nSPID;
		private OleDbConnection m_projectConnection;

		/// <summary>
		/// Maps Chinese field names to the English keys under which values are placed in the label
		/// SortedList.
		/// </summary>
		private FeeStringConstructor m_mapStringConstructor = null;

        /// <summary>
        /// Summary mode. FillProjectInfo uses a query without a table number, and settings are read
        /// from Utility.m_sortedListFor多项汇总表 instead of per-project print variants.
        /// </summary>
        private bool m_b多项汇总表 = false;
        /// <summary>
        /// Vertical-layout flag. It selects the 竖表 template names and folder, and routes 表二 to
        /// FillTable2DataField竖表.
        /// </summary>
        internal bool m_b竖表打印 = false;
        
        /// <summary>
        /// Optional progress display. Both fields are null when the shorter constructors are used,
        /// and FillTable2DataField then skips all progress updates.
        /// </summary>
        private ContainerStatusBarPanel m_pbar = null;
        private GARLETORProgressBar m_panel = null;

        #region Construct
        /// <summary>
        /// A negative n竖表打印 reads the stored project setting through the 竖表打印 property; zero forces
        /// vertical mode off and a positive value forces it on. The stored setting needs
        /// m_projectConnection and nSPID, which are assigned before the check. In vertical mode, 表一
        /// and 表五甲 are redirected to 表二, so they print through the 表二 path and the "竖表总表" template.
        /// </summary>
        public PrintTable(TREEITEMDATA data, int nSPID, OleDbConnection projectConnection, FeeStringConstructor mapStringConstructor, bool b多项汇总表, ContainerStatusBarPanel pbar, GARLETORProgressBar panel, int n竖表打印)
        {
            this.m_enumdata = data;
            this.nSPID = nSPID;
            this.m_mapStringConstructor = mapStringConstructor;

            this.m_b多项汇总表 = b多项汇总表;

            this.m_pbar = pbar;
            this.m_panel = panel;

            this.m_projectConnection = projectConnection;

            // Assigned through the type name, so this is a static setting shared by all printing
            // in the process, not only by this instance.
            DevExpress.XtraPrinting.PrintingSystem.m_bReversePrint = Utility.反向打印; // 打印全部时是否反向打印

            if (n竖表打印 < 0)
            {
                this.m_b竖表打印 = this.竖表打印;
            }
            else
            {
                this.m_b竖表打印 = n竖表打印 > 0;
            }

            if (this.m_b竖表打印)
            {
                if (m_enumdata == TREEITEMDATA.表一 || m_enumdata == TREEITEMDATA.表五甲)
                {
                    m_enumdata = TREEITEMDATA.表二;
                }
            }
        }
		/// <summary>
		/// Passes -1, so the vertical flag comes from the stored project setting.
		/// </summary>
		public PrintTable(TREEITEMDATA data, int nSPID, OleDbConnection projectConnection, FeeStringConstructor mapStringConstructor)
			: this(data, nSPID, projectConnection, mapStringConstructor, -1)
		{
		}

        /// <summary>
        /// Not in summary mode and without a progress bar, so FillTable2DataField runs silently.
        /// </summary>
        public PrintTable(TREEITEMDATA data, int nSPID, OleDbConnection projectConnection, FeeStringConstructor mapStringConstructor, int n竖表打印)
            : this(data, nSPID, projectConnection, mapStringConstructor, false, null, null, n竖表打印)
        {
        }

        /// <summary>
        /// Queries the stored setting on every access. Only the constructor reads it, and only when
        /// it is given a negative flag.
        /// </summary>
        private bool 竖表打印
        {
            get
            {
                return Utility.Get竖表打印(this.m_projectConnection, this.nSPID);
            }
        }

		/// <summary>
		/// Static; it only forwards a global setting and needs no instance.
		/// </summary>
		internal static bool IsNeedTotalIndex()
		{
			//返回是否添加页号
            return Utility.NeedTotalIndex;
		}
		#endregion

		#region GetPrintControlInfo
		/// <summary>
		/// Returns the margin row for this table and project. The row's RowState later tells
		/// SetPrintControlInfo whether to update or insert it.
		/// </summary>
		private DataRow GetPrintControlInfo()
		{
			return FillPrintPage.GetPrintControlInfo(m_enumdata, nSPID, m_projectConnection);
		}

		/// <summary>
		/// Writes edited margins back to the database. A Modified row becomes an UPDATE, an Added
		/// row becomes an INSERT, and any other state writes nothing. A null row is ignored.
		/// </summary>
		private void SetPrintControlInfo(DataRow drMargins)
		{
			if(drMargins != null)
			{
				string strSql = null;
				// The table ID is the enum's numeric distance from 表一 plus one, so 表一 gives 1.
				// Convert表名别名 and FillProjectInfo use the same formula.
				int nTableSortID = (int)m_enumdata-(int)TREEITEMDATA.表一+1;

				if(drMargins.RowState == DataRowState.Modified)
				{
					strSql = string.Format("Update 单项工程打印设置控制表 Set 左边距={2},右边距={3},上边距={4},下边距={5} Where 单项工程ID={0} And 表格ID={1}",
						nSPID,nTableSortID,drMargins["左边距"],drMargins["右边距"],drMargins["上边距"],drMargins["下边距"]);
				}
				else if(drMargins.RowState == DataRowState.Added)
				{
					strSql = string.Format("Insert Into 单项工程打印设置控制表 (左边距,右边距,上边距,下边距,单项工程ID,表格ID) Values ({2},{3},{4},{5},{0},{1})",
						nSPID,nTableSortID,drMargins["左边距"],drMargins["右边距"],drMargins["上边距"],drMargins["下边距"]);
				}

				if(strSql != null)
				{
					OleDbCommand cmd = new OleDbCommand(strSql, m_projectConnection);
					cmd.ExecuteNonQuery();

					// Returns the row to Unchanged, so the repeated calls in ShowPreviewDialog
					// write only margins edited since the last save.
					drMargins.AcceptChanges();
				}
			}
		}
        #endregion

        #region GetRptFileName
        /// <summary>
        /// Resolves the template file path, or returns null, in which case both callers stop.
        /// Vertical mode maps 表二 to "竖表总表" and prefixes other names with "竖表". Non-vertical 表二 in
        /// standard fill mode first tries "表二标准显示表". For 表四甲主要材料显示表, the "(物资)" variant is used
        /// when it exists in the root folder. This method can also set the global flag that Print
        /// checks.
        /// </summary>
        private string GetRptFileName(string strTableName)
		{
            bool b使用标准表二 = false;
            string strTable2Name = null;

			string szCurPath = Utility.SoftPath + "\\";
			if(m_b竖表打印)
			{
                if (m_enumdata == TREEITEMDATA.表二)
                {
                    strTableName = "竖表总表";
                }
                else
                {
                    strTableName = "竖表" + strTableName;
                }
			}
			else if(m_enumdata == TREEITEMDATA.表二 && Utility.Tab2标准埴写方式)
			{
                strTable2Name = strTableName;
                strTableName = "表二标准显示表";
                b使用标准表二 = true;
			}
            else if (strTableName == "表四甲主要材料显示表" && File.Exists(szCurPath + "表四甲主要材料显示表(物资).repx"))
            {
                strTableName = "表四甲主要材料显示表(物资)";
            }

            // Runs until a lock has been found. It copies NorvaNia.Tool.Table3AInfo into the
            // global flag. In batch mode the value also becomes PrintAllReportPage.m_b找到锁, and a
            // false value returns null, so no template is found for this table.
            if (!PrintAllReportPage.m_b找到锁)
            {
                GlobalVariant.m_b老何记录下来用的 = NorvaNia.Tool.Table3AInfo;
                if (PrintAllReportPage.m_b批量打印)
                {
                    PrintAllReportPage.m_b找到锁 = GlobalVariant.m_b老何记录下来用的;
                    if(!PrintAllReportPage.m_b找到锁)
                        return null;
                }
            }
            string strFileName;
            // Runs at most twice. The second pass happens only when the standard 表二 template is
            // missing, and it retries with the original caption. Non-vertical names are searched
            // in the software folder and then in 打印模板文件; vertical names only in 竖表打印模板文件.
            while (true)
            {
                if (!m_b竖表打印)
                {
                    strFileName = szCurPath + strTableName + ".repx";
                    if (File.Exists(strFileName))
                        return strFileName;

                    strFileName = szCurPath + "打印模板文件\\" + strTableName + ".repx";
                }
                else
                {
                    strFileName = szCurPath + "竖表打印模板文件\\" + strTableName + ".repx";
                }
                if (File.Exists(strFileName))
                    return strFileName;

                if (b使用标准表二)
                {
                    b使用标准表二 = false;
                    //不存在模板文件则打印报表二
                    strTableName = strTable2Name;
                }
                else
                    break;
            }
            return null;
		}
		#endregion

		/// <summary>
		/// Reformats 表一 amount columns with group separators while keeping each value's decimal
		/// count. It does nothing for summary printing, for other tables, or when 千位显示 is off. For
		/// example, "12345.60" has its point at index 5 of 8 characters, giving 8-5-1=2 and the
		/// format "N02", so it becomes "12,345.60". "(1234)" is stripped to "1234", formatted with
		/// "N0" and rewrapped as "(1,234)".
		/// </summary>
		private void 处理表一千位显示(DataTable dt)
		{
            if (Utility.m_sortedListFor多项汇总表 != null)
                return;
			if(m_enumdata != TREEITEMDATA.表一 || !PrintAllReportPage.m_printVariantList.GetBoolValue("千位显示", nSPID))
				return;
			
			try
			{
				ArrayList arrColumnId = new ArrayList();
				arrColumnId.AddRange(new string[] { "建筑工程", "需安设备", "安装工程", "不需安装设备工器具", "其他费用", "预备费", "人民币总价", "外币总价" });

				string str;
                bool b带括号;
                int nPos;
                string str格式;
				foreach(DataRow row in dt.Rows)
				{
					row.BeginEdit();
					foreach(DataColumn column in dt.Columns)
					{
						if(!arrColumnId.Contains(column.ColumnName))
							continue;
						str = ((string)row[column]).Trim();
						if(str.Length == 0)
							continue;
                        b带括号 = false;
                        if (str.StartsWith("("))
                        {
                            str = str.TrimStart('(');
                            str = str.TrimEnd(')');
                            b带括号 = true;
                        }
                        nPos = str.IndexOf('.');
						str格式 = "N0";
						if(nPos != -1)
						{
							str格式 += (str.Length - nPos - 1).ToString();
						}

						// A value that does not convert is written back unchanged, without
						// surrounding spaces.
						try
						{
							str = Convert.ToDecimal(str).ToString(str格式);
						}
						catch
						{}
                        if (b带括号)
                        {
                            str = "(" + str + ")";
                        }

						row[column] = str;
					}
					row.EndEdit();
				}
			}
			catch
			{

			}
		}

		/// <summary>
		/// Makes the last line of each page of rows a 小计 row summing the two labour-day columns
		/// over that page's numbered rows. First a backward scan finds the last numbered row. If it
		/// sits before index nRowsPerPage-1, the whole table fits on one page and nothing is
		/// inserted. Row counts of 1 or less, and empty tables, are also left alone.
		/// </summary>
		private void 处理表三甲每页最后一行为该页小计(DataTable dt, int nRowsPerPage)
		{
			if(nRowsPerPage <= 1)
				return;
			int nMaxRow = dt.Rows.Count;
			if(nMaxRow == 0)
				return;
			for(int i=nMaxRow-1; i>=0; i--)
			{
				if(dt.Rows[i]["序号"].ToString().Trim().Length > 0)
				{
					if(i < nRowsPerPage-1)
					{
						return;
					}
					break;
				}
			}

			// Example with nRowsPerPage=5 and rows 0-7 numbered 1-8. Pass one sums rows 0-3,
			// renumbers rows 4-7 to 6-9, and inserts subtotal 5 at index 4. Pass two starts at 5
			// with nMaxRow=4, which marks the last page. It sums rows 5-8 and inserts subtotal 10
			// at index 9.
			int nStart = 0;
			int nPageCount = 1;
			while(true)
			{
				// Marks the last page when fewer original rows remain than one page holds. nMaxRow
				// counts the original rows not yet placed on a page.
				bool b是最后一页 = nMaxRow < nRowsPerPage;
				decimal[] decHJGR = new decimal[2] { 0, 0 };
				// Numbered rows before this index fill the page; the subtotal is inserted at this
				// index, which is the page's last slot.
				int nMaxPageRow = nStart + nRowsPerPage - 1;//每页最大行数
				bool b有数据 = false;
				
				int nLastValidIndex = -1;
				int n序号;
				for(int i=nStart; i<dt.Rows.Count; i++)
				{
					DataRow row = dt.Rows[i];
					string szNum = row["序号"].ToString().Trim();
					if(szNum.Length == 0)
						continue;
					// One more than the stored number. For a row on the page this is the candidate
					// subtotal number; for a later row it is its shifted number.
					n序号 = Convert.ToInt32(szNum)+1;
					if(i < nMaxPageRow)
					{
						b有数据 = true;
						nLastValidIndex = i;
						nPageCount = n序号;
						string s;
						s = row["概预算技工工日"].ToString().Trim();
						if(s.Length > 0)
							decHJGR[0] += Convert.ToDecimal(s);
						s = row["概预算普工工日"].ToString().Trim();
						if(s.Length > 0)
							decHJGR[1] += Convert.ToDecimal(s);
					}
					else if(b有数据)
					{
						// Rows below the page are renumbered only on a pass that inserts a
						// subtotal, so each inserted subtotal pushes their numbers up once more.
						row["序号"] = n序号.ToString();
					}
				}
				// A page without numbered rows gets no subtotal and is skipped by a full page.
				if(!b有数据)
				{
					if(b是最后一页)
						break;
					nStart += nRowsPerPage;
					nMaxRow -= nRowsPerPage;
					continue;
				}

				//加入小计
				if(b是最后一页)
				{
					// On the last page the subtotal goes directly after the last numbered row
					// instead of at the page end.
					nMaxPageRow = nLastValidIndex + 1;
				}
				DataRow newRow = dt.NewRow();
				newRow["序号"] = nPageCount.ToString();
				newRow["定额编号"] = "小计";
				newRow["概预算技工工日"] = Utility.GetDecimalString(decHJGR[0], "F02");
				newRow["概预算普工工日"] = Utility.GetDecimalString(decHJGR[1], "F02");
				dt.Rows.InsertAt(newRow, nMaxPageRow);

				if(b是最后一页)
					break;
				nStart = nMaxPageRow + 1;
				// The page consumed nRowsPerPage-1 original rows, because its last slot now holds
				// the inserted subtotal.
				nMaxRow -= nRowsPerPage-1;
				nPageCount++;
			}
		}

        #region 打印
        /// <summary>
        /// Sends the table straight to the printer, without preview and without writing margins
        /// back. For 表四乙 when NorvaNia.Tool.HasApparatus is set, the template is looked up by table
        /// name instead of caption.
        /// </summary>
        internal void Print(PrinterSettings printerSettings)
		{
			String szTableCaption = "";
			String szTableName = "";
			if(!FillPrintPage.GetTableName(m_enumdata,ref szTableName,ref szTableCaption))
				return;
            string szRptFileName;
            if (NorvaNia.Tool.HasApparatus && m_enumdata == TREEITEMDATA.表四乙)
            {
                szRptFileName = GetRptFileName(szTableName);
            }
            else
            {
                szRptFileName = GetRptFileName(szTableCaption);
            }
            
            if (szRptFileName == null)
                return;

            // The flag is set inside GetRptFileName; when it is false, nothing is printed.
            if (!GlobalVariant.m_b老何记录下来用的)
                return;

			DataRow drMargins = this.GetPrintControlInfo();
			SortedList sortedList;
			FillProjectInfo(out sortedList);
			if(m_enumdata != TREEITEMDATA.表二)
			{
				// Ordering by ID keeps the printed row order stable. The page row count comes from
				// the margins in drMargins.
				OleDbDataAdapter oda = new OleDbDataAdapter(String.Format("Select * From {0} Where 单项工程ID={1} Order By ID",szTableName,nSPID),m_projectConnection);
				int nCount = FillPrintPage.GetCountofPage(m_enumdata,nSPID,m_projectConnection, drMargins,m_b竖表打印);
				DataTable dt = new DataTable(szTableCaption);
				oda.Fill(dt);
				处理表一千位显示(dt);
					
				直接打印单表.Print(szRptFileName,dt,nCount, sortedList, drMargins, printerSettings);
				return;
			}
			//表二抽出来单独处理
			FillTable2DataField(sortedList,null,null);
			直接打印单表.Print(szRptFileName,sortedList,drMargins,printerSettings);
        }

		/// <summary>
		/// Previews the table and lets the user edit margins. Unlike Print, 总览 reads the whole
		/// table without a project filter, and margins are saved after every preview round and once
		/// more at the end.
		/// </summary>
		public void ShowPreviewDialog(IWin32Window owner)
		{
			String szTableCaption = "";
			String szTableName = "";
			if(!FillPrintPage.GetTableName(m_enumdata,ref szTableName,ref szTableCaption))
				return;
            
            string szRptFileName;
            if (NorvaNia.Tool.HasApparatus && m_enumdata == TREEITEMDATA.表四乙)
            {
                szRptFileName = GetRptFileName(szTableName);
            }
            else
            {
                szRptFileName = GetRptFileName(szTableCaption);
            }
			
            if (szRptFileName == null)
                return;

			DataRow drMargins = this.GetPrintControlInfo();
			SortedList sortedList;
			FillProjectInfo(out sortedList);
            if (!GlobalVariant.m_bStandardGYS && m_enumdata == TREEITEMDATA.总览)
            {
                FillTableHZData(sortedList, null, null);
            }
			if(m_enumdata != TREEITEMDATA.表二)
			{
				String strSql = m_enumdata==TREEITEMDATA.总览 ?
					String.Format("Select * From {0} Order By ID",szTableName) :
					String.Format("Select * From {0} Where 单项工程ID={1} Order By ID",szTableName,nSPID);
				OleDbDataAdapter oda = new OleDbDataAdapter(strSql,m_projectConnection);
				DataTable dt = new DataTable(szTableCaption);
				oda.Fill(dt);
				处理表一千位显示(dt);
				
				//判断是否为表三甲，且处理每页的末行为该页小计
				DataTable dt2 = dt;
				// Only for 表三 with the page-subtotal setting on. The subtotals are inserted into a
				// copy, so the loaded rows stay untouched for later rounds.
				bool bSpecial = m_enumdata == TREEITEMDATA.表三 &&
					Utility.表三甲每页最后一行为该页小计;
				if(bSpecial)
				{
					dt2 = dt.Copy();
				}

				// PrintPreview returning true asks for another round. Each round saves the
				// margins, recomputes rows per page from them, and rebuilds dt2 from dt, so
				// subtotals are never inserted twice.
				while(true)
				{
					int nCount = FillPrintPage.GetCountofPage(m_enumdata,nSPID,m_projectConnection, drMargins,m_b竖表打印);
					if(bSpecial)
					{
						处理表三甲每页最后一行为该页小计(dt2, nCount);
					}
					// The first argument is the table name without its last three characters, so
					// the name must be at least three characters long.
					if(!直接打印单表.PrintPreview(szTableName.Substring(0, szTableName.Length -3),szRptFileName,dt2,nCount, sortedList, drMargins, owner))
						break;
					
					SetPrintControlInfo(drMargins);
					if(bSpecial)
					{
						dt2.Clear();
						dt2 = dt.Copy();
					}
				}

				SetPrintControlInfo(drMargins);
				return;
			}
			//表二抽出来单独处理
			FillTable2DataField(sortedList,m_pbar, m_panel);
			直接打印单表.PrintPreview(szTableName.Substring(0, szTableName.Length -3),szRptFileName,sortedList,drMargins,owner);
			SetPrintControlInfo(drMargins);
		}
		#endregion

		#region FillProjectInfo
		/// <summary>
		/// Builds the header label list. The query has three forms: a single project table joined
		/// to its table number, the 总览 project level, and summary mode, which has an empty table
		/// number. Columns line up by position with arrProperties once 打印时降级处理 is removed. Both
		/// hold 12 entries in the single and summary forms. The names differ, for example 工程名称 goes
		/// to 单项工程名称, so the two lists must be changed together.
		/// </summary>
		private void FillProjectInfo(out SortedList sortedList)
		{
			sortedList = new SortedList();
			// Set first so that it is present even when the early return below leaves every other
			// label out.
			sortedList["系统标志"] = GlobalVariant.m_b老何记录下来用的;

			int nSortId;
			String strSql;
			String[] arrProperties = null;
			if(m_enumdata != TREEITEMDATA.总览 && !m_b多项汇总表)
			{
                //是单项工程

                //审核人概预算证号，编制人概预算证号是备份时新添的表字段，需防止为DBNull
                nSortId = (int)m_enumdata-(int)TREEITEMDATA.表一+1;
                strSql = string.Format(@"SELECT B.审核人概预算证号,B.编制人概预算证号,A.建设项目名称, A.建设单位, A.编制单位, A.打印时降级处理,B.工程名称, B.编制日期, B.编制人, B.设计负责人, B.审核人, C.表格编号,B.备注  
FROM 工程项目信息表 AS A, 单项工程基本信息表 AS B, 概预算表格编号 AS C WHERE A.项目ID=1 And B.单项工程ID={0} And C.表格ID={1} And C.单项工程ID={0}",
					nSPID,nSortId);
				arrProperties = new string[] {"审核人概预算证号","编制人概预算证号","建设项目名称","建设单位名称","编制单位","单项工程名称","编制日期","编制","设计负责人","审核","表格编号","负责人"};
			}
			else if(!m_b多项汇总表)
			{
                //建设项目
                //审核人概预算证号，编制人概预算证号是备份时新添的表字段。所以不使用，以防止为DBNull
				nSortId = -1;
                if (GlobalVariant.m_bStandardGYS)
                {
                    strSql =
                        string.Format(@"SELECT 建设项目名称,建设项目名称 as 建设项目名称1, 建设单位, 编制单位, 编制时间 as 编制日期, 编制人, 设计负责人, 审核人, 项目编号 as 表格编号,设计负责名称 as 备注,打印时降级处理 
FROM 工程项目信息表 WHERE 项目ID=1");

                    arrProperties = new string[] { "建设项目名称", "建设项目名称1", "建设单位名称", "编制单位", "编制日期", "编制", "设计负责人", "审核", "表格编号", "负责人" };
                }
                else
                {
                    strSql =
                        string.Format(@"SELECT 建设项目名称,建设项目名称 as 建设项目名称1, 建设单位, 编制单位, 编制时间 as 编制日期, 编制人, 设计负责人, 审核人, 项目编号 as 表格编号,设计负责名称 as 备注,汇总备注信息,打印时降级处理  
FROM 工程项目信息表 WHERE 项目ID=1");

                    arrProperties = new string[] { "建设项目名称", "建设项目名称1", "建设单位名称", "编制单位", "编制日期", "编制", "设计负责人", "审核", "表格编号", "负责人", "说明" };
                }
			}
			else
			{
                //单项工程汇总表
                //审核人概预算证号，编制人概预算证号是备份时新添的表字段。所以不使用，以防止为DBNull
				nSortId = (int)m_enumdata-(int)TREEITEMDATA.表一+1;
                strSql = string.Format(@"SELECT B.审核人概预算证号,B.编制人概预算证号,A.建设项目名称, A.建设单位, A.编制单位, A.打印时降级处理,B.工程名称, B.编制日期, B.编制人, B.设计负责人, B.审核人, '' as 表格编号,B.备注  
FROM 工程项目信息表 AS A, 单项工程基本信息表 AS B  WHERE A.项目ID=1 And B.单项工程ID={0} ",
					nSPID,nSortId);
				arrProperties = new string[] {"审核人概预算证号","编制人概预算证号","建设项目名称","建设单位名称","编制单位","单项工程名称","编制日期","编制","设计负责人","审核","表格编号","负责人"};
			}

			OleDbDataAdapter oda = new OleDbDataAdapter(strSql,m_projectConnection);
			DataTable dt = new DataTable("TB");
			oda.Fill(dt);
			
			// Anything other than exactly one row returns with only 系统标志 set. Convert表名别名 is then
			// skipped as well.
			if(dt.Rows.Count != 1)
				return;
			DataRow row = dt.Rows[0];
			// A stored "无" prints as an empty field.
			if(row["建设项目名称"].ToString().Trim() == "无")
			{
				row["建设项目名称"] = "";
			}
			if(dt.Columns.Contains("工程名称") && row["工程名称"].ToString().Trim() == "无")
			{
				row["工程名称"] = "";
			}
			// This column only chooses the two caption texts. It is removed afterwards so it does
			// not shift the positional mapping.
			if(Convert.ToBoolean(row["打印时降级处理"]))
			{
				sortedList["xmmc"] = "单项工程名称:";
				sortedList["xrLabel3"] = "单位工程名称:";
			}
			else
			{
				sortedList["xmmc"] = "建设项目名称:";
				sortedList["xrLabel3"] = "单项工程名称:";
			}
			dt.Columns.Remove("打印时降级处理");

			int pos = 0;
			{
                string szDateFormat;
				foreach(object obj in row.ItemArray)
				{
					// Dates use Utility.编制日期格式. An empty format prints an empty date, and a
					// failure leaves that key unset.
					if(obj is DateTime)
					{
                        try
                        {
                            szDateFormat = Utility.编制日期格式;
                            if (szDateFormat.Length > 0)
                            {
                                sortedList[m_mapStringConstructor.GetEnglishFromChinese(arrProperties[pos++])] = ((DateTime)obj).ToString(szDateFormat);
                            }
                            else
                            {
                                sortedList[m_mapStringConstructor.GetEnglishFromChinese(arrProperties[pos++])] = "";
                            }
                        }
                        catch (System.Exception)
                        {
                        }
					}
					else
					{
						sortedList[m_mapStringConstructor.GetEnglishFromChinese(arrProperties[pos++])] = obj.ToString();
					}
				}
			}
			// The page-number expressions are plain strings. For a table number "B3" with
			// m_nTab4StartPage=5, BGBH becomes "B3-PageNumber+4"; with the default m_nStartPage=1,
			// DPHYM becomes "0".
			if(m_bHasTotalIndex && m_enumdata != TREEITEMDATA.总览)
			{
				if(m_nTab4StartPage == -1)
				{
					sortedList["BGBH"] = String.Format("{0}-PageNumber",row["表格编号"]);
				}
				else
				{
					sortedList["BGBH"] = String.Format("{0}-PageNumber+{1}",row["表格编号"],m_nTab4StartPage-1);
				}
				sortedList["DPHYM"] = String.Format("{0}",m_nStartPage-1);
			}

			Convert表名别名(sortedList);
		}

		/// <summary>
		/// Adds the table's print name (BM) and alias (BMBM), plus the stage-, unit- and
		/// currency-dependent column headings. Name and alias default to a single space when no row
		/// is found or the read fails.
		/// </summary>
		private void Convert表名别名(SortedList sortedList)
		{
			int nSortId = (int)m_enumdata-(int)TREEITEMDATA.表一+1;
			String strMasterSql = String.Format("Select 打印表名,打印别名 From 概预算表格编号 Where 单项工程ID={0} And 表格ID={1}",nSPID,nSortId);

			OleDbDataReader odr = null;
            String szPrintTabName = " ";
            String szPrintTabAlias = " ";
			try
			{
				odr= new OleDbCommand(strMasterSql,m_projectConnection).ExecuteReader();
				if(odr.Read())
				{
					szPrintTabName = (string) odr["打印表名"];
					szPrintTabAlias =  (string) odr["打印别名"];
				}
			}
			catch
			{
			}
			finally
			{
				if(odr!=null)
					odr.Close();
			}

			try
			{
				if(m_enumdata != TREEITEMDATA.总览)
				{
					sortedList["BM"] = szPrintTabName;
					
					// When automatic wording is on, the name text is rewritten for the
					// construction stage. Stages 1 to 4 also set the 表一, 表三 and 表四 heading texts;
					// any other stage leaves them unset.
					if(Utility.自动替换概预结决字)
					{
                        int nConstructionStage = 1;
                        if (!m_b多项汇总表)
                        {
                            nConstructionStage = PrintAllReportPage.m_printVariantList.GetIntValue("建设阶段", nSPID);
                        }
                        else
                        {
                            nConstructionStage = Utility.m_sortedListFor多项汇总表 != null ? // 采用公共条件以方便消除报编译器警告
                                Convert.ToInt32(Utility.m_sortedListFor多项汇总表["建设阶段"]) : 1;
                        }
						sortedList["BM"] = TextReplaceUtil.ReplaceText(szPrintTabName,nConstructionStage);

						switch(nConstructionStage)
						{
							case 1://概算
								if(m_enumdata == TREEITEMDATA.表一)
								{
									sortedList["表一表格编号"] = "概算表格编号";
									sortedList["表一概预算价值"] = "概  算  价  值  (元)  或  外  币  ( )";
								}
								else if(m_enumdata == TREEITEMDATA.表三)
								{
									sortedList["表三甲概预算值"] = "概算值(工日)";
								}
								else if(m_enumdata == TREEITEMDATA.表四)
								{
									sortedList["表三乙概预算值"] = "概算值";
								}
								break;
							case 2://预算
								if(m_enumdata == TREEITEMDATA.表一)
								{
									sortedList["表一表格编号"] = "预算表格编号";
									sortedList["表一概预算价值"] = "预  算  价  值  (元)  或  外  币  ( )";
								}
								else if(m_enumdata == TREEITEMDATA.表三)
								{
									sortedList["表三甲概预算值"] = "预算值(工日)";
								}
								else if(m_enumdata == TREEITEMDATA.表四)
								{
									sortedList["表三乙概预算值"] = "预算值";
								}
								break;
							case 3://结算
								if(m_enumdata == TREEITEMDATA.表一)
								{
									sortedList["表一表格编号"] = "结算表格编号";
									sortedList["表一概预算价值"] = "结  算  价  值  (元)  或  外  币  ( )";
								}
								else if(m_enumdata == TREEITEMDATA.表三)
								{
									sortedList["表三甲概预算值"] = "结算值(工日)";
								}
								else if(m_enumdata == TREEITEMDATA.表四)
								{
									sortedList["表三乙概预算值"] = "结算值";
								}
								break;
							case 4://决算
								if(m_enumdata == TREEITEMDATA.表一)
								{
									sortedList["表一表格编号"] = "决算表格编号";
									sortedList["表一概预算价值"] = "决  算  价  值  (元)  或  外  币  ( )";
								}
								else if(m_enumdata == TREEITEMDATA.表三)
								{
									sortedList["表三甲概预算值"] = "决算值(工日)";
								}
								else if(m_enumdata == TREEITEMDATA.表四)
								{
									sortedList["表三乙概预算值"] = "决算值";
								}
								break;
							default:
								break;
						}
					}
					else if(m_enumdata == TREEITEMDATA.表一)
					{
						sortedList["表一概预算价值"] = "概、预  算  价  值  (元)  或  外  币  ( )";
					}

					// A 合计价格计算到元 value of 2 switches 表一 to 万元: the unit cell becomes "(万元)", and
					// "(元)" inside the heading built above is replaced.
					if(m_enumdata == TREEITEMDATA.表一)
					{
                        bool b元修改为万元打印;
						if (m_b多项汇总表)
                        {
                            b元修改为万元打印 = (Utility.m_sortedListFor多项汇总表 != null && // 采用公共条件以方便消除报编译器警告
                            Convert.ToInt32(Utility.m_sortedListFor多项汇总表["合计价格计算到元"]) == 2);
                        }
                        else
                        {
                            b元修改为万元打印 = PrintAllReportPage.m_printVariantList.GetIntValue("合计价格计算到元", nSPID) == 2;
                        }
                        if (b元修改为万元打印)
                        {
                            sortedList["xrTableCell34"] = "(万元)";
                            sortedList["表一概预算价值"] = ((string)sortedList["表一概预算价值"]).Replace("(元)", "(万元)");
                        }
						else
						{
							sortedList["xrTableCell34"] = "(元)";
						}
					}
				}
				else
				{
					sortedList["BM"] = szPrintTabName + "项目汇总表";
					sortedList["DXGCMC"] = "";
				}

				bool b引进工程;
				if (m_b多项汇总表)
				{
					b引进工程 = (Utility.m_sortedListFor多项汇总表 != null &&
						Convert.ToBoolean(Utility.m_sortedListFor多项汇总表["引进工程"]));
				}
				else
				{
					b引进工程 = PrintAllReportPage.m_printVariantList.GetBoolValue("引进工程", nSPID);
				}
				// Imported projects fill currency unit captions as "(name)". 表一 and 表五乙 take the
				// settlement currency name when 使用合同外币 is on. 表一 also replaces the "( )"
				// placeholder in its heading. The two range checks depend on the enum's member
				// order.
				if (b引进工程)
				{
					string szKey = "合同外币名称";
					if(m_enumdata == TREEITEMDATA.表一 || m_enumdata == TREEITEMDATA.表五乙)
					{
						bool b使用合同外币;
						if (m_b多项汇总表)
						{
							b使用合同外币 = (Utility.m_sortedListFor多项汇总表 != null &&
								Convert.ToBoolean(Utility.m_sortedListFor多项汇总表["使用合同外币"]));
						}
						else
						{
							b使用合同外币 = PrintAllReportPage.m_printVariantList.GetBoolValue("使用合同外币", nSPID);
						}
						if (b使用合同外币)
						{
							szKey = "结算外币名称";
						}
							
					}
					string szUnit;
					if(m_b多项汇总表)
					{
						szUnit = "(" + (Utility.m_sortedListFor多项汇总表 != null ? // 采用公共条件以方便消除报编译器警告
                            Utility.m_sortedListFor多项汇总表[szKey].ToString() : "")
							+")";
					}
					else
					{
						szUnit = "("+PrintAllReportPage.m_printVariantList.GetStringValue(szKey,nSPID)+")";
					}
					if(m_enumdata == TREEITEMDATA.表一)
					{
						sortedList["表一概预算价值"] = ((string)sortedList["表一概预算价值"]).Replace("( )",szUnit);
						sortedList["表一外币单位"] = szUnit;
					}
					else if(m_enumdata == TREEITEMDATA.表五乙)
					{
						sortedList["表五乙外币单价单位"] = szUnit;
						sortedList["表五乙外币合价单位"] = szUnit;
					}
					else if(m_enumdata == TREEITEMDATA.表四建安)
					{
						sortedList["材料外币单价单位"] = szUnit;
						sortedList["材料外币合价单位"] = szUnit;
					}
					else if((m_enumdata >= TREEITEMDATA.表四安装主要材料 && m_enumdata <= TREEITEMDATA.表四主要设备)
						|| (m_enumdata >= TREEITEMDATA.表四分项增加材料 && m_enumdata <= TREEITEMDATA.表四分项扣除材料))
					{
						sortedList["设备外币单价单位"] = szUnit;
						sortedList["设备外币合价单位"] = szUnit;
					}
				}
			}
			catch
			{}

			// The three cell texts form one stacked caption, chosen by 不需安视作交流引入安装.
			if(m_enumdata == TREEITEMDATA.表一)
			{
				bool b取消需安视作以外;
				if (m_b多项汇总表)
				{
					b取消需安视作以外 = (Utility.m_sortedListFor多项汇总表 != null &&
						Convert.ToBoolean(Utility.m_sortedListFor多项汇总表["不需安视作交流引入安装"]));
				}
				else
				{
					b取消需安视作以外 = PrintAllReportPage.m_printVariantList.GetBoolValue("不需安视作交流引入安装", nSPID);
				}
				if(b取消需安视作以外)
				{
					sortedList["xrTableCell47"] = "交流引入";
					sortedList["xrTableCell39"] = " 安  装 ";
					sortedList["xrTableCell31"] = "工 程 费";
				}
				else
				{
					sortedList["xrTableCell47"] = "不需要安";
					sortedList["xrTableCell39"] = "装的设备、";
					sortedList["xrTableCell31"] = "工 器 具";
				}
			}

			// Written in every case, so the alias key is a single space when no alias row was
			// read.
			sortedList["BMBM"] = szPrintTabAlias;
		}
		#endregion

		#region FillTable2DataField
		/// <summary>
		/// Fills the 表二 labels from 表二显示表 in the normal layout; vertical mode is handed off at
		/// once. Each row's 费用名称 becomes an English key, and values are stored under that key plus
		/// YJ (basis), ZJGF, ZPGF (standard mode only) and ZHJ (total).
		/// </summary>
		private void FillTable2DataField(SortedList sortedList, ContainerStatusBarPanel pbar, GARLETORProgressBar panel)
		{
			if(m_b竖表打印)
			{
				FillTable2DataField竖表(sortedList);
				return;
			}


            string strSQL = string.Format("Select * From 表二显示表 Where 单项工程ID = {0} order by ID", nSPID);
			OleDbDataAdapter oda = new OleDbDataAdapter(strSQL,m_projectConnection);
			DataTable dt = new DataTable();
			oda.Fill(dt);

			//为操作计数准备
			if(pbar != null)
			{
				pbar.HostedControl = panel;
				panel.Value = 0;
				panel.Visible = true;
				// The maximum is taken before the first row may be removed, so the count reaches
				// Maximum only through the assignment at the end.
				panel.Maximum = dt.Rows.Count;
			}

			//去掉表二至少含有的一行
			if(!GlobalVariant.m_bStandardGYS)
			{
				// Outside standard mode the first row of 表二显示表 is dropped before mapping.
				dt.Rows.RemoveAt(0);
			}

			foreach(DataRow row in dt.Rows)
			{
				if(pbar != null)
				{
					panel.Value += 1;
				}

				// Split-rate rows lose their bracketed marker, for example "人工费差价(技工)" becomes
				// "人工费差价技工". Otherwise the first "、" is removed. A marker at position 0 is not
				// matched because the test is nPos > 0.
				string strProperty = row["费用名称"].ToString();
				int nPos;
				nPos = strProperty.IndexOf("(技工)");
				if(nPos > 0)
				{
					strProperty = strProperty.Substring(0,nPos);
					strProperty += "技工";
				}
				else
				{
					nPos = strProperty.IndexOf("(普工)");
					if(nPos > 0)
					{
						strProperty = strProperty.Substring(0,nPos);
						strProperty += "普工";
					}
					else
					{
						nPos = strProperty.IndexOf("(成建制普工)");
						if(nPos > 0)
						{
							strProperty = strProperty.Substring(0,nPos);
							strProperty += "成建制普工";
						}
						else
						{
							nPos = strProperty.IndexOf("、");
							if(nPos > 0)
							{
								strProperty = strProperty.Remove(nPos, 1);
							}
						}
					}
				}

				string szField = m_mapStringConstructor.GetEnglishFromChinese(strProperty);
				bool b有值 = false;
				bool b增项 = false;
				// An 增项 row prints only when enabled for the project, or always in summary mode.
				// Its number is "14"/"15" in standard mode and "㈤"/"㈥" otherwise, and its caption
				// comes from the print variants. A disabled row gets blank number, caption and
				// values.
				if(strProperty.StartsWith("增项"))
				{
					b增项 = true;
					if(m_b多项汇总表 || PrintAllReportPage.m_printVariantList.GetBoolValue("有"+strProperty,nSPID))
					{
						string sz序号;
                        if (GlobalVariant.m_bStandardGYS)
                        {
                            sz序号 = (strProperty == "增项一" ? "14" : "15");
                        }
                        else
                        {
                            sz序号 = (strProperty == "增项一" ? "㈤" : "㈥");
                        }
						sortedList[szField+"BH"] = sz序号;
						
						if(!m_b多项汇总表)
						{
							sz序号 = PrintAllReportPage.m_printVariantList.GetStringValue(strProperty+"名称",nSPID);
						}
						else
						{
							sz序号 = strProperty;
						}
						sortedList[szField] = sz序号;

						b有值 = true;
					}
					else
					{
						sortedList[szField+"BH"] = "";
						sortedList[szField] = "";
					}
				}
				if(!b增项 || b有值)
				{
					sortedList[szField+"YJ"] = row["依据和计算方法"].ToString();
					sortedList[szField+"ZJGF"] = Utility.GetDecimalString(row["技工费"],"F02");
                    if (GlobalVariant.m_bStandardGYS)
                    {
                        sortedList[szField + "ZPGF"] = Utility.GetDecimalString(row["普工费"], "F02");
                    }
					sortedList[szField+"ZHJ"] = Utility.GetDecimalString(row["合计"],"F02");
				}
				else
				{
					sortedList[szField+"YJ"] = "";
					sortedList[szField+"ZJGF"] = "";
                    if (GlobalVariant.m_bStandardGYS)
                    {
                        sortedList[szField + "ZPGF"] = "";
                    }
					sortedList[szField+"ZHJ"] = "";
				}
			}

			
			//表二新的处理方式，添就最后一行为小结行
			if(Utility.Tab2标准埴写方式)
			{
				string[] t表三材料 = new string[] {"SCGJYJSYFPGZPGFHJ","SCGJYJSYFJGZJGFHJ","RGFCJPGZPGFHJ","RGFCJJGZJGFHJ","LSSSFJGZJGFHJ","LSSSFPGZPGFHJ","XCGLFJGZJGFHJ","XCGLFPGZPGFHJ"};
				string[] t表二费用 = new string[] {"SCGJYJSYFPGZPGF","SCGJYJSYFJGZJGF","RGFCJPGZPGF","RGFCJJGZJGF","LSSSFJGZJGF","LSSSFPGZPGF","XCGLFJGZJGF","XCGLFPGZPGF"};
				for(int i=0; i<t表二费用.Length; i++)
				{
					if(!sortedList.ContainsKey(t表二费用[i]))
					{
						sortedList[t表三材料[i]] = sortedList[t表二费用[i]] = "";
						continue;
					}
					sortedList[t表三材料[i]] = sortedList[t表二费用[i]];
				}
			}
			// Shows the bar as complete, then detaches and hides it.
			if(pbar != null)
			{

                panel.Value = panel.Maximum;
                panel.Refresh();
				pbar.HostedControl = null;
				panel.Visible = false;
			}
		}

        /// <summary>
        /// Collects the calculation bases of rows whose name starts with str费用名称 but is not equal
        /// to it, such as its 技工 and 普工 rows. They are taken in ID order, and blank or null entries
        /// are skipped. For example, bases "x" and "y" give "x+y". Like with '*' is the
        /// DataTable.Select prefix wildcard.
        /// </summary>
        private void Get竖表表二技工普工合并依据(out string str计算依据, string str费用名称, DataTable dt)
        {
            //获取技工费普工费结合在一起的费用名称的计算依据，通常是指表二的含有“生产工具用具使用费”的行
            str计算依据 = "";

            DataRow[] rowsTemp = dt.Select("费用名称 Like '" + str费用名称 + "*' And 费用名称<>'" + str费用名称 + "'", "ID", DataViewRowState.CurrentRows);
            foreach (DataRow rowTemp in rowsTemp)
            {
                object obj = rowTemp["依据和计算方法"];
                if (obj is DBNull || obj == null)
                    continue;
                string str = ((string)obj).Trim();
                if (str.Length == 0)
                    continue;
                if (str计算依据.Length > 0)
                    str计算依据 += "+";
                str计算依据 += str;
            }
        }

		/// <summary>
		/// Fills the vertical-layout 表二 labels. It also computes the totals that the vertical sheet
		/// shows from 表五甲显示表, the 表一 reserve-fee row and 引进材料数量表. Rows for 增项 and split 技工/普工 rows
		/// are skipped, because the five combined fees take their merged bases instead.
		/// </summary>
		private void FillTable2DataField竖表(SortedList sortedList)
		{
			string strSQL = String.Format("Select * From 表二显示表 Where 单项工程ID = {0} order by ID",nSPID);
			OleDbDataAdapter oda = new OleDbDataAdapter(strSQL, m_projectConnection);
			DataTable dt = new DataTable();
			oda.Fill(dt);

            // Every "技工总工日" or "普工总工日" in a basis is replaced with the project value, for example
            // "技工总工日(12.50)".
            string str技工总工日 = string.Format("技工总工日({0:F02})", PrintAllReportPage.m_printVariantList.GetDecimalValue("技工总工日", nSPID));
            string str普工总工日 = string.Format("普工总工日({0:F02})", PrintAllReportPage.m_printVariantList.GetDecimalValue("普工总工日", nSPID));

			foreach(DataRow row in dt.Rows)
			{
                string str费用名称 = ((string)row["费用名称"]).Trim();
                if (str费用名称.StartsWith("增项") || str费用名称.EndsWith("(技工)") || str费用名称.EndsWith("普工)"))
					continue;
                string str计算依据;
                switch (str费用名称)
                {
                    case "生产工具用具使用费":
                    case "工程车辆使用费":
                    case "人工费差价":
                    case "临时设施费":
                    case "现场管理费":
                        Get竖表表二技工普工合并依据(out str计算依据, str费用名称, dt);
                        break;
                    case "税金":
                        // 税金's basis swaps the "(一+二+三)" reference for "[(26)+(29)+(30)]".
                        str计算依据 = row["依据和计算方法"].ToString().Trim().Replace("(一+二+三)", "[(26)+(29)+(30)]");
                        break;
                    default:
                        str计算依据 = null;
                        break;
                }

                if (str计算依据 == null)
                {
					str计算依据 = row["依据和计算方法"].ToString();
                }
                str计算依据 = str计算依据.Replace("技工总工日",str技工总工日).Replace("普工总工日",str普工总工日);
				
                string strKey = m_mapStringConstructor.GetEnglishFromChinese( str费用名称.Replace("、",""));
				sortedList[strKey+"YJ"] = str计算依据;
				sortedList[strKey+"ZHJ"] = Utility.GetDecimalString(row["合计"],"F02");
			}


			{
				string strKey;
				{
					// strKey holds the formatted equipment fee here. It may be empty, which the
					// branch below handles.
					strKey = Utility.GetDecimalString(PrintAllReportPage.m_printVariantList.GetDecimalValue("国内需要安装设备费", nSPID), "F02");
					sortedList["XASBFHJ"] = strKey;
				}
				decimal dec设备 = 0;
				{
					// GCFHJ is the first row's 合计 plus the equipment fee; for example, 1000.00 and
					// 250.00 give 1250.00. dec设备 also feeds the reserve fee and the grand total
					// below.
					if(dt.Rows.Count > 0)
                    {
                        DataRow row = dt.Rows[0];
						decimal dec合计 = Convert.ToDecimal(Utility.GetDecimalString(row["合计"],"F02","0"));
						if(strKey.Length == 0)
						{
							dec设备 = dec合计;
						}
						else
						{
							dec设备 = dec合计 + Convert.ToDecimal(strKey);
						}

						sortedList["GCFHJ"] = Utility.GetDecimalString(dec设备, "F02");
					}
					else
					{
						sortedList["GCFHJ"] = "";
					}
				}
				dt.Dispose();
				//费用部分
				strSQL = String.Format("Select 费用名称,数量,单价,合价,备注 From 表五甲显示表 Where 单项工程ID={0} Order By ID",nSPID);
				// The same adapter is reused; only its command text changes for each later query.
				oda.SelectCommand.CommandText = strSQL;
				dt = new DataTable();
				oda.Fill(dt);

				decimal dec土地及工程其他费=0;
				{
                    bool b发现其他 = false;
                    {
                        bool b已处理建设场地征用及清理费 = false;
                        {
							string strFee;
							string strComment;
							foreach(DataRow row in dt.Rows)
							{
                                // Parentheses are stripped so bracketed amounts still format as
                                // numbers.
                                string s = row["合价"].ToString();
                                s =  s.TrimStart('(');
                                s = s.TrimEnd(')');
                                strFee =Utility.GetDecimalString(s,"F02");
								
								strComment = row["备注"].ToString().Trim();

								string strFeeKey = ((string)row["费用名称"]).Trim();
                                switch (strFeeKey)
                                {
                                    case "建设用地及综合赔补费":
                                        sortedList["JSYDJZHPBFHJ"] = strFee;
                                        sortedList["JSYDJZHPBFBZ"] = strComment;
                                        break;
                                    case "勘察设计费":
                                        sortedList["KCSJFHJ"] = strFee;
                                        sortedList["KCSJFBZ"] = strComment;
                                        break;
                                    case "定额编制管理费":
                                        sortedList["DEBZGLFHJ"] = strFee;
                                        sortedList["DEBZGLFBZ"] = strComment;
                                        break;
                                    case "建设单位管理费":
                                        sortedList["JSDWGLFHJ"] = strFee;
                                        sortedList["JSDWGLFBZ"] = strComment;
                                        break;
                                    case "其中:工程质量监督费":
                                    case "工程质量监督费":
                                        sortedList["GCZLJDFHJ"] = strFee;
                                        sortedList["GCZLJDFBZ"] = strComment;
                                        break;
                                    // 运土费 arms b发现其他. The next row matching no named case is
                                    // stored as the single 其他费 entry (QTF keys), and a 合计 row
                                    // disarms it.
                                    case "运土费":
                                        b发现其他=true;
										sortedList["YTFZHJ"] = strFee;
										sortedList["YTFBZ"] = strComment;
                                        break;
                                    case "大型施工机械调遣费":
										sortedList["DXSGJXDQFHJ"] = strFee;
										sortedList["DXSGJXDQFBZ"] = strComment;
                                        break;
                                    case "施工队伍调遣费":
                                        // When exactly one "(1).技工调遣费" row exists, its amount,
                                        // remark and 数量 are used. When remark and amount are both
                                        // non-empty, "技工调遣人数" in the remark is replaced by that
                                        // quantity.
                                        DataRow[] rowsTemp = dt.Select("费用名称='(1).技工调遣费'");
                                        DataRow rowTemp;
                                        if (rowsTemp.Length == 1)
                                        {
                                            rowTemp = rowsTemp[0];
											strFee = Utility.GetDecimalString(rowTemp["合价"],"F02");
											strComment = rowTemp["备注"].ToString().Trim();
                                        }
                                        else
                                        {
											rowTemp = row;
                                        }

                                        if (strComment.Length > 0 && strFee.Length > 0)
                                        {
											strComment = strComment.Replace("技工调遣人数",rowTemp["数量"].ToString());
                                        }

										sortedList["SGDWDQFHJ"] = strFee;
										sortedList["SGDWDQFBZ"] = strComment;
                                        break;
                                    // The 合计 row supplies dec土地及工程其他费, which is used in the
                                    // reserve-fee base and the grand total.
                                    case "合计":
										//费用合计
										if(strFee.Length > 0)
                                            dec土地及工程其他费 = Convert.ToDecimal(strFee);
										b发现其他=false;

										sortedList["GCJSQTFHJ"] = strFee;
                                        break;
									default:
										if(b发现其他)
										{
											b发现其他=false;
											b已处理建设场地征用及清理费=true;

											sortedList["QTFMC"] = strFeeKey;
											sortedList["QTFHJ"] = strFee;
											sortedList["QTFBZ"] = strComment;
										}
										break;
                                }
							}
							// With no 其他费 row found, the three keys are blanked so the template
							// shows nothing there.
							if (!b已处理建设场地征用及清理费)
							{
								sortedList["QTFMC"] = "";
								sortedList["QTFHJ"] = "";
								sortedList["QTFBZ"] = "";
							}
						}
						dt.Dispose();
						//引进部分
						{
							decimal dec预备费= 0;
							{
								string results;
								// Looks for the 表一 reserve-fee row whose name carries the rate
								// after "合计×".
								strSQL = String.Format("Select 工程或费用名称 From 表一显示表 Where 单项工程ID={0} And 工程或费用名称 Like '预备费%合计×%'",nSPID);
								oda.SelectCommand.CommandText = strSQL;
								dt = new DataTable();
								oda.Fill(dt);

								sortedList["YBF"] = "";
								sortedList["YBFYJ"] = "";
                                {

									if(dt.Rows.Count == 1)
									{
										DataRow row = dt.Rows[0];
										// Drops the first seven characters and any trailing ']'.
										// The remainder's last character is also dropped before
										// conversion, so a remainder of "3%" gives a rate of
										// 3×0.01 on (其他费 + 设备).
										results = ((string)row["工程或费用名称"]).Trim().Substring(7).TrimEnd(']');
										sortedList["YBFYJ"] = "[(34)+(43)]×"+results;
										dec预备费 = (dec土地及工程其他费+dec设备)*(Convert.ToDecimal(results.Substring(0,results.Length-1))*0.01m);
										sortedList["YBF"] = Utility.GetDecimalString(dec预备费,"F02");
										// Re-read from the rounded text so the grand total adds
										// the same figure that is printed.
										dec预备费 = Convert.ToDecimal(sortedList["YBF"]);
                                    }
                                    {
                                        decimal dec国产走私费 = 0;
                                        {
											strSQL = "Select 计算数量,备注 From 引进材料数量表 Where 单项工程ID="+nSPID;
											oda.SelectCommand.CommandText = strSQL;
                                            dt = new DataTable();
											oda.Fill(dt);

                                            // Only a single row counts; otherwise JFF and its
                                            // basis print blank and contribute 0.
                                            if (dt.Rows.Count == 1)
                                            {
												DataRow row = dt.Rows[0];
                                                dec国产走私费 = Convert.ToDecimal(row["计算数量"]);
												sortedList["JFF"] = Utility.GetDecimalString(dec国产走私费, "F02");
												sortedList["JFFYJ"] = (string)row["备注"];
                                            }
                                            else
                                            {
												sortedList["JFF"] = "";
												sortedList["JFFYJ"] = "";
                                            }

											// Grand total = 其他费 + 设备 + 预备费 + JFF, formatted to two
											// decimals.
											sortedList["GCGYSZFH"] = Utility.GetDecimalString(dec土地及工程其他费+dec设备+dec预备费+dec国产走私费, "F02");
                                        }

                                    }
                                }
                            }
                        }
                    }
                }
            }
		}
		#endregion

		#region FillTableHZData
		private void FillTableHZData(SortedList sortedList, ContainerStatusBarPanel pbar, GARLETORProgressBar panel)
		{
            if (GlobalVariant.m_bStandardGYS)
            {
                return;
            }
		}
		#endregion
	}
}
