/*
 * Loads the summary rows of one project's cost table from an OleDb database into an in-memory
 * list, recalculates subtotals and the reserve fee, and writes the rows back either as raw data or
 * as formatted display rows. ReadData and ReadTab1Data fill m_records from the fixed fee list, and
 * Read自定义数据 then splices in user-added rows by their 后ID anchor; SetDiaplayName and CalAllData
 * derive display names and running totals. m_current and m_curIndex form a shared cursor: FindFee
 * moves it and the amount properties read it, so several methods save and restore it. GetDataTable
 * must run before SetChangedData, which rewrites that table in place. Writes join m_trans when it
 * is set and otherwise open, commit or roll back their own transaction on Tool.ConnectionProject.
 */
using System;
using System.Collections;
using System.Data;
using NorvaNia;
namespace brareria.LantaNor
{
	public class DataTable1Reader
	{
		/// <summary>
		/// One row of the table. Amount fields default to zero, and m_b自定义 marks a user-added row
		/// that is stored in 表一附加数据 rather than in 单项工程表一数据项.
		/// </summary>
		private class Table1RowData
		{
			public int m_FeeID;
			/// <summary>
			/// Comes from 概预算表编号 and may later be replaced by SetTableNo, which matches m_tabname
			/// against 概预算表格编号.
			/// </summary>
			public string m_tableNO;
			/// <summary>
			/// Internal key used by GetIndex and CalAllData, for example "合计1"; m_disname holds the
			/// text that is shown.
			/// </summary>
			public string m_name;
			/// <summary>
			/// Filled by SetDiaplayName, Insert or EditName. Output methods and GetDataTable print
			/// this field, not m_name.
			/// </summary>
			public string m_disname;

			public decimal  m_JZGC;
			public decimal  m_XASB;
			public decimal  m_AZGC;
			public decimal  m_BXAGC;
			public decimal  m_other;
			public decimal  m_YBF;
			public decimal  m_RMB;
			public decimal  m_dollors;
			/// <summary>
			/// True when m_name contains "引进". When the project-level m_bImport is false, such rows
			/// are left out of every output.
			/// </summary>
			public bool  bImport;
			public string m_tabname;
			public bool m_b自定义 = false;
		}

		/// <summary>
		/// Row order matters: CalAllData accumulates from top to bottom, so a total row sums only
		/// the rows above it.
		/// </summary>
		private ArrayList m_records;
		/// <summary>
		/// Cursor shared by FindFee, SetCurrent, SetChangedData and the amount properties.
		/// </summary>
		private Table1RowData m_current;
		private int m_curIndex;
		/// <summary>
		/// Project ID used in every query and global-variable lookup.
		/// </summary>
		public int m_nCurrentSPID;
		/// <summary>
		/// Project-level "引进工程" flag. When false, import rows are hidden from GetDataTable and the
		/// display writers.
		/// </summary>
		private bool m_bImport;
		/// <summary>
		/// Set only by the constructor that takes a connection; ReadTab1Data reads through it.
		/// </summary>
		private System.Data.OleDb.OleDbConnection m_cn;
		/// <summary>
		/// Table built by GetDataTable. SetChangedData updates its rows by position.
		/// </summary>
		private DataTable m_dt = null;
		/// <summary>
		/// Value of "合计价格计算到元": 1 rounds to whole units and formats with "g0"; 2 applies a 0.0001
		/// scale in RefreshData; any other value rounds to 2 decimals.
		/// </summary>
		private int m_n计算方式 = 0;
		/// <summary>
		/// Set by the connection constructor. It makes SetDiaplayName show the reserve-fee row
		/// simply as "预备费".
		/// </summary>
		private bool m_bCollection = false;
		private int m_nControl = 1;
		/// <summary>
		/// When non-null, reads pass it to their commands and writes join it without committing or
		/// rolling back, so the caller owns its outcome.
		/// </summary>
		public System.Data.OleDb.OleDbTransaction m_trans = null;

		/// <summary>
		/// Takes the import flag from the global variable list for the given project.
		/// </summary>
		public DataTable1Reader(int nCurrentSPID)
		{
			m_records = new ArrayList();
			m_nCurrentSPID = nCurrentSPID;
			m_bImport = GlobalVariant.g_variantList.GetBoolValue("引进工程",m_nCurrentSPID);
			m_nControl = GlobalVariant.g_variantList.GetIntValue("预备费费率控制",m_nCurrentSPID);
		}
		/// <summary>
		/// Used when combining projects: the import flag is read straight from 单项工程工程控制信息表 on the
		/// given connection. If the query fails or returns DBNull, the exception is swallowed and
		/// m_bImport stays false.
		/// </summary>
		public DataTable1Reader(int nCurrentSPID,System.Data.OleDb.OleDbConnection cn)
		{
			m_bCollection = true;
			m_cn = cn;
			m_records = new ArrayList();
			m_nCurrentSPID = nCurrentSPID;
			m_bImport = false;
			try
			{
				object obj = (new System.Data.OleDb.OleDbCommand(
					"Select 引进工程 From 单项工程工程控制信息表 Where 单项工程ID = "+nCurrentSPID.ToString(),cn)).ExecuteScalar();
				m_bImport = Convert.ToBoolean(obj);
			}
			catch(Exception )
			{

			}
		}

		/// <summary>
		/// Loads rows through m_cn without m_trans and does not set display names or totals;
		/// UnionData sets the names afterwards. On any failure the list is cleared, an error form
		/// is shown and false is returned.
		/// </summary>
		public bool ReadTab1Data()
		{
			try
			{
				m_records.Clear();
				// Joins values with the fee list for the same project, ordered by B.ID. Read自定义数据
				// relies on this fee-ID order when it positions custom rows.
				string strCom = string.Format(
					"Select A.费用ID,B.费用名称,A.建筑工程,A.需安设备,\r\nA.安装工程,A.不需安设备工器具,A.其他费用,A.预备费,A.人民币总价,A.其中外币总价,A.概预算表编号,B.系统,A.表格名称 From 单项工程表一数据项 AS A,单项工程表一费用列表\r\n As B Where A.费用ID = B.ID And A.单项工程ID = B.单项工程ID And A.单项工程ID = {0} Order by B.ID",
					m_nCurrentSPID);
				System.Data.OleDb.OleDbCommand dc = new System.Data.OleDb.OleDbCommand(strCom,m_cn);
				using(System.Data.OleDb.OleDbDataReader om = dc.ExecuteReader())
				{
					while(om.Read())
					{
						Table1RowData data = new Table1RowData();
						// 费用ID is read without a DBNull check, so a null ID throws and fails the
						// whole read.
						data.m_FeeID = om.GetInt32(0);
						if(om[1]!=DBNull.Value)
							data.m_name = om.GetString(1);
						else 
							data.m_name = "";
						if(om[2]!=DBNull.Value)
							data.m_JZGC = om.GetDecimal(2);//建筑工程
						else 
							data.m_JZGC = 0;
						if(om[3]!=DBNull.Value)
							data.m_XASB = om.GetDecimal(3);//需安设备
						else 
							data.m_XASB = 0;
						if(om[4]!=DBNull.Value)
							data.m_AZGC = om.GetDecimal(4);//安装工程
						else 
							data.m_AZGC = 0;
						if(om[5]!=DBNull.Value)
							data.m_BXAGC = om.GetDecimal(5);//不需安设备工器具
						else 
							data.m_BXAGC = 0;
						if(om[6]!=DBNull.Value)
							data.m_other= om.GetDecimal(6);//其他费用
						else 
							data.m_other = 0;
						if(om[7]!=DBNull.Value)
							data.m_YBF = om.GetDecimal(7);//预备费
						else 
							data.m_YBF = 0;
						if(om[8]!=DBNull.Value)
							data.m_RMB = om.GetDecimal(8);//人民币总价
						else 
							data.m_RMB = 0;
						if(om[9]!=DBNull.Value)
							data.m_dollors = om.GetDecimal(9);//外币总价
						else 
							data.m_dollors = 0;
						if(om[10]!=DBNull.Value)
							data.m_tableNO = om.GetString(10);//序号
						else 
							data.m_tableNO="";
						if(om[12]!=DBNull.Value)
							data.m_tabname = om.GetString(12);
						else
							data.m_tabname = "";
						// Import rows are recognised only by the substring "引进" in the fee name.
						if(data.m_name.IndexOf("引进")>=0)
							data.bImport = true;
						else 
							data.bImport = false;
						m_records.Add(data);
					}
				}
				//读自定义的数据
				Read自定义数据(dc);
			}
			catch(Exception ex)
			{
				m_records.Clear();
				CommonForm.ShowExceptionInfoForm(17,"读取表一数据表费用序列出错！",ex.Message);
				return false;
			}
			return true;
		}
		/// <summary>
		/// Merges another reader's rows into this one by m_name: on a match, every amount including
		/// m_dollors is added, e.g. JZGC 100 plus 150 gives 250; unmatched rows are appended as the
		/// same objects. Display names are rebuilt afterwards. FindFee moves the cursor, and the
		/// method always returns true.
		/// </summary>
		public bool UnionData(DataTable1Reader reader)
		{
			foreach(Table1RowData rd in reader.m_records)
			{
				Table1RowData rdChange = FindFee(rd.m_name);
				if(rdChange != null)
				{
					rdChange.m_AZGC += rd.m_AZGC;
					rdChange.m_BXAGC += rd.m_BXAGC;
					rdChange.m_dollors += rd.m_dollors;
					rdChange.m_JZGC += rd.m_JZGC;
					rdChange.m_other += rd.m_other;
					rdChange.m_RMB += rd.m_RMB;
					rdChange.m_XASB += rd.m_XASB;
					rdChange.m_YBF += rd.m_YBF;
				}
				else
				{
					m_records.Add(rd);
				}
			}
			SetDiaplayName();
			return true;
		}
		private string GetValue(decimal dValue,string strFormat,bool b分隔)
		{
			// Amounts within ±0.0001 print as an empty cell, so zero columns show blank. With b分隔
			// the text is wrapped in parentheses: 12.5 with "F02" gives "(12.50)".
			if(Math.Abs(dValue)<=0.0001M)
			{
				return "";
			}
			else
			{
				if(!b分隔)
				{
					return dValue.ToString(strFormat);
				}
				else
				{
					return "("+dValue.ToString(strFormat)+")";
				}
			}
		}
		private string GetValue(decimal dValue,bool b分隔)
		{
			// An empty format string gives decimal's default ToString output.
			return GetValue(dValue,"",b分隔);
		}
		private static string SqlText(string strValue)
		{
			// Doubles single quotes so that a value can sit inside a quoted SQL literal, e.g. A'B
			// becomes A''B. Null passes through, and string.Format renders it as empty.
			return strValue == null ? null : strValue.Replace("'","''");
		}
		/// <summary>
		/// Rewrites 表一显示表 inside the caller's transaction: it deletes the project's rows, then
		/// inserts one row per record that is not hidden or empty, using default number formatting.
		/// bEmpty stays false, so no values are parenthesised.
		/// </summary>
		public void WriteTable1DisplayData(System.Data.OleDb.OleDbTransaction trans)
		{
			string strCmd = string.Format("Delete From 表一显示表 Where 单项工程ID = {0}",m_nCurrentSPID);
			System.Data.OleDb.OleDbCommand dc = new System.Data.OleDb.OleDbCommand(strCmd,trans.Connection,trans);
			dc.ExecuteNonQuery();
			string strInsert="";
			// 序号 is incremented only after an insert, so skipped rows leave no gaps in the
			// numbering.
			int nSequece = 1;
			bool bEmpty = false;
			foreach(Table1RowData record in m_records)
			{
				if(!m_bImport)
				{
					if(record.bImport)
						continue;
				}
				if(CheckNoneTableData(record))//若相关的数据为零则不修改
				{
					continue;
				}
				strInsert = string.Format("Insert into 表一显示表 (单项工程ID,序号,概预算表编号,"+
										"工程或费用名称,建筑工程,\r\n需安设备,安装工程,不需安装设备工器具,"+
										"其他费用,预备费,人民币总价,外币总价) "+
										"Values ({0},'{1}','{2}','{3}','{4}','{5}','{6}','{7}','{8}','{9}','{10}','{11}')",
										new object[]{m_nCurrentSPID,nSequece.ToString(),SqlText(record.m_tableNO),SqlText(record.m_disname),
										GetValue(record.m_JZGC,bEmpty),GetValue(record.m_XASB,bEmpty),GetValue(record.m_AZGC,bEmpty),GetValue(record.m_BXAGC,bEmpty),GetValue(record.m_other,bEmpty),GetValue(record.m_YBF,bEmpty),GetValue(record.m_RMB,bEmpty),GetValue(record.m_dollors,bEmpty)});
				dc.CommandText = strInsert;
				dc.ExecuteNonQuery();
				nSequece++;
			}
		}

		#region  从数据库中读自定义数据
		/// <summary>
		/// 从数据库中读自定义数据 
		/// </summary>
		/// <param name="dc"></param>
		private void Read自定义数据(System.Data.OleDb.OleDbCommand dc)
		{
			// Reuses the caller's command, so custom rows are read on the same connection and
			// transaction as the fixed rows, in ID order.
			dc.CommandText=string.Format("Select * From 表一附加数据 Where 单项工程ID={0} Order By ID",
										m_nCurrentSPID		);
			using(System.Data.OleDb.OleDbDataReader om = dc.ExecuteReader())
			{
				while(om.Read())
				{
					Table1RowData data = new Table1RowData();
					// Direct casts and Convert.ToDecimal throw on DBNull, so one null column
					// aborts the whole read in the caller's catch.
					data.m_FeeID = (int)om["ID"];
					data.m_b自定义 = true;
					data.m_name=	(string)om["工程或费用名称"];
					data.m_JZGC	=	Convert.ToDecimal(om["建筑工程"]);//建筑工程
					data.m_XASB	=	Convert.ToDecimal(om["需安设备"]);//需安设备
					data.m_AZGC	=	Convert.ToDecimal(om["安装工程"]);//安装工程
					data.m_BXAGC=	Convert.ToDecimal(om["不需安装设备工器具"]);//不需安设备工器具
					data.m_other=	Convert.ToDecimal(om["其他费用"]);//其他费用
					data.m_YBF	=	Convert.ToDecimal(om["预备费"]);//预备费
					data.m_RMB	=	Convert.ToDecimal(om["人民币总价"]);//人民币总价
					data.m_dollors=	Convert.ToDecimal(om["外币总价"]);//外币总价
					data.m_tableNO	=	(string)om["概预算表编号"];//序号
					data.m_tabname = "";
					data.bImport = false;
					// 后ID is the fee ID of the fixed row that this custom row follows, as written
					// by WriteDataTable.
					int nFeeID = (int)om["后ID"];
					bool bInserted = false;
					// Inserts before the first fixed row whose fee ID is greater than 后ID,
					// skipping custom rows. With fixed IDs 1, 2, 5 and two custom rows anchored at
					// 2, the list becomes 1, 2, c1, c2, 5. An anchor at or above the largest ID
					// appends the row.
					for(int iSeq	=	0;iSeq	<	m_records.Count;iSeq	++)
					{
						Table1RowData d2 = (Table1RowData)m_records[iSeq];
						if(d2.m_b自定义)
							continue;
						if(d2.m_FeeID > nFeeID)
						{
							m_records.Insert(iSeq,data);
							bInserted = true;
							break;
						}
					}
					if(!bInserted)
						m_records.Add(data);
				}
			}
		}
		#endregion

		/// <summary>
		/// Same query as ReadTab1Data, but on Tool.ConnectionProject under m_trans. After a
		/// successful load it sets display names, reads the calculation mode and, if bNeedCal is
		/// set, recomputes totals. On failure it returns false before any of these steps.
		/// </summary>
		private bool ReadData(bool bNeedCal)
		{
			try
			{
				m_records.Clear();
				string strCom = string.Format(
				"Select A.费用ID,B.费用名称,A.建筑工程,A.需安设备,\r\nA.安装工程,A.不需安设备工器具,A.其他费用,A.预备费,A.人民币总价,A.其中外币总价,A.概预算表编号,B.系统,A.表格名称 From 单项工程表一数据项 AS A,单项工程表一费用列表\r\n As B Where A.费用ID = B.ID And A.单项工程ID = B.单项工程ID And A.单项工程ID = {0} Order by B.ID",
					m_nCurrentSPID);
				using(System.Data.OleDb.OleDbCommand dc = new System.Data.OleDb.OleDbCommand(strCom,Tool.ConnectionProject,m_trans))
				{
					using(System.Data.OleDb.OleDbDataReader om = dc.ExecuteReader())
					{
						while(om.Read())
						{
							Table1RowData data = new Table1RowData();
							data.m_FeeID = om.GetInt32(0);
							if(om[1]!=DBNull.Value)
								data.m_name = om.GetString(1);
							else 
								data.m_name = "";
							if(om[2]!=DBNull.Value)
								data.m_JZGC = om.GetDecimal(2);//建筑工程
							else 
								data.m_JZGC = 0;
							if(om[3]!=DBNull.Value)
								data.m_XASB = om.GetDecimal(3);//需安设备
							else 
								data.m_XASB = 0;
							if(om[4]!=DBNull.Value)
								data.m_AZGC = om.GetDecimal(4);//安装工程
							else 
								data.m_AZGC = 0;
							if(om[5]!=DBNull.Value)
								data.m_BXAGC = om.GetDecimal(5);//不需安设备工器具
							else 
								data.m_BXAGC = 0;
							if(om[6]!=DBNull.Value)
								data.m_other= om.GetDecimal(6);//其他费用
							else 
								data.m_other = 0;
							if(om[7]!=DBNull.Value)
								data.m_YBF = om.GetDecimal(7);//预备费
							else 
								data.m_YBF = 0;
							if(om[8]!=DBNull.Value)
								data.m_RMB = om.GetDecimal(8);//人民币总价
							else 
								data.m_RMB = 0;
							if(om[9]!=DBNull.Value)
								data.m_dollors = om.GetDecimal(9);//外币总价
							else 
								data.m_dollors = 0;
							if(om[10]!=DBNull.Value)
								data.m_tableNO = om.GetString(10);//序号
							else 
								data.m_tableNO="";
							if(om[12]!=DBNull.Value)
								data.m_tabname = om.GetString(12);
							else
								data.m_tabname = "";

							if(data.m_name.IndexOf("引进")>=0)
								data.bImport = true;
							else 
								data.bImport = false;
							m_records.Add(data);
						}
					}
					//读自定义的数据
					Read自定义数据(dc);
				}
			}
			catch(Exception ex)
			{
				m_records.Clear();
				CommonForm.ShowExceptionInfoForm(17,"读取表一数据表费用序列出错！",ex.Message);
				return false;
			}
			SetDiaplayName();
			// Read after loading because CalAllData uses it to choose the rounding for the reserve
			// fee.
			m_n计算方式 = GlobalVariant.g_variantList.GetIntValue("合计价格计算到元",m_nCurrentSPID);
			Re计算值();
			if(bNeedCal)
			{
				CalAllData();
			}
			return true;
		}
		/// <summary>
		/// 获得一条记录的索引
		/// </summary>
		/// <param name="strName"></param>
		/// <returns></returns>
		private int GetIndex(string strName)
		{
			// Maps display aliases back to internal keys: "合计" to "合计1", "其它合计" to "合计2", and any
			// name starting with "预备费", such as "预备费(不计取)", to "预备费". The first exact match wins,
			// and -1 means not found.
			if(strName == "合计")
				strName = "合计1";
			else if(strName == "其它合计")
				strName = "合计2";
			else if(strName.StartsWith("预备费"))
				strName = "预备费";
			for(int i=0;i<m_records.Count;i++)
			{
				Table1RowData rd = (Table1RowData)m_records[i];
				if(rd.m_name == strName)
				{
					return i;
				}
			}
			return -1;
		}
		//安装合并时把组成数据的费用项插入表一
		public void Insert(string strOldName,DataRow dr)
		{
			// Adds a zero-amount row with fee ID 0 directly before the row named strOldName, or
			// does nothing if that name is absent. dr must supply 自定义, 工程或费用名称 and 概预算表编号, and
			// totals are not recalculated here.
			int index = GetIndex(strOldName);
			if(index < 0)
				return;
			Table1RowData newRd = new Table1RowData();
			newRd.m_FeeID = 0;
			newRd.m_b自定义 = Convert.ToBoolean(dr["自定义"]);
			newRd.m_name = (string)dr["工程或费用名称"];
			newRd.m_JZGC = 0;
			newRd.m_XASB = 0;
			newRd.m_AZGC = 0;
			newRd.m_BXAGC = 0;
			newRd.m_other = 0;
			newRd.m_YBF = 0;
			newRd.m_RMB = 0;
			newRd.m_dollors = 0;
			newRd.m_tableNO = (string)dr["概预算表编号"];
			newRd.m_tabname = "";
			newRd.m_disname = newRd.m_name;
			newRd.bImport = false;
			m_records.Insert(index,newRd);
		}
		//由于安装合并把费用项移掉
		public void Remove(string strOldName)
		{
			// Removes the first row with that name and then recomputes totals, because the removed
			// row fed the subtotals below it.
			int index = GetIndex(strOldName);
			if(index>=0)
			{
				m_records.RemoveAt(index);
				CalAllData();
			}
		}
		public void EditName(string strOldName,DataRow dr)
		{
			// Any exception, including a null record for an unknown name, is swallowed, so the
			// call does nothing visible for a missing row.
			try
			{
				Table1RowData record = FindFee(strOldName);
				record.m_name = (string)dr["工程或费用名称"];
				record.m_tableNO = (string)dr["概预算表编号"];
				record.m_disname = record.m_name;
			}
			catch{}
		}
		public bool HasName(string strName)
		{
			// Accepts display aliases such as "合计" because it goes through GetIndex.
			return GetIndex(strName) >= 0;
		}

		/// <summary>
		/// 重读费率与比例
		/// </summary>
		private void Re计算值()
		{
		}
		/// <summary>
		/// 读取数据
		/// </summary>
		/// <returns></returns>
		public bool ReadData()
		{
			// Loads without totals, then applies table numbers. SetTableNo also runs after a
			// failed load, when the list is empty.
			bool bOk = ReadData(false);
			SetTableNo();
			return bOk;
		}


		/// <summary>
		/// 计算预备费费率
		/// </summary>
		/// <returns></returns>
		private decimal dGetYBFData()
		{
			// Returns zero when "计取预备费" is off, otherwise the parsed "预备费费率" string.
			if(!GlobalVariant.g_variantList.GetBoolValue("计取预备费",m_nCurrentSPID))
				return 0;
			return Get预备费费率(GlobalVariant.g_variantList.GetStringValue("预备费费率",m_nCurrentSPID));
		}

		/// <summary>
		/// A trimmed text with no space is parsed as is, so "0.03" gives 0.03. Otherwise the token
		/// after the last space is read as a percent, so "rate 3" gives 0.03. Null or unparsable
		/// text yields 0.
		/// </summary>
		public static decimal Get预备费费率(string strText)
		{
			decimal dYBF = 0;
			try
			{
				string strValue = strText.Trim();
				int i=strValue.LastIndexOf(" ");
				if(i < 0)
				{
					dYBF = decimal.Parse(strValue);
				}
				else//新格式
					dYBF = 0.01M*decimal.Parse(strValue.Substring(i).Trim());

			}
			catch
			{
			}
			return dYBF;
		}
		//设置显示名称
		private void SetDiaplayName()
		{
			// Requires rows keyed "合计1", "合计2" and "预备费": if one is missing, FindFee returns null
			// and the assignment throws. The cursor is saved and restored because FindFee moves
			// it.
			foreach(Table1RowData record in m_records)
				record.m_disname = record.m_name;
			Table1RowData cur = m_current;
			int row = m_curIndex;
			Table1RowData rd = FindFee("合计1");
			rd.m_disname = "合计";
			rd = FindFee("合计2");
			rd.m_disname = "其它合计";
			rd = FindFee("预备费");
			// The branches are checked in order: a combined reader shows a plain name; a standard
			// table with the fee not charged shows "(不计取)"; rate control 0 shows the configured
			// name; otherwise it shows the base name and the rate multiplied by 100 as a percent.
			if(m_bCollection)
			{
				rd.m_disname = "预备费";
			}
			else if(GlobalVariant.m_bStandardGYS && !GlobalVariant.g_variantList.GetBoolValue("计取预备费",m_nCurrentSPID))
			{
				rd.m_disname = "预备费(不计取)";
			}
			else if(GlobalVariant.m_bStandardGYS && GlobalVariant.g_variantList.GetIntValue("预备费费率控制",m_nCurrentSPID)==0)
			{
				string strName = GlobalVariant.g_variantList.GetStringValue("预备费显示名称",m_nCurrentSPID);
				rd.m_disname = "预备费(" + strName +")";
			}
			else//以比例计取
			{
				string strName = GlobalVariant.g_variantList.GetStringValue("预备费显示名称",m_nCurrentSPID);
				rd.m_disname = "预备费["+strName+"×"+(100*dGetYBFData()).ToString("g0")+"%]";
			}

			m_current = cur;
			m_curIndex = row;
		}
		/// <summary>
		/// 计算全部数据
		/// </summary>
		private void CalAllData()
		{
			// A single pass in list order keeps running sums. Rows named 总计, 合计1 or 合计2 take the
			// current sums without adding to them, and 总计 also resets them. Example: A 100, B 50,
			// 合计1 gives 150, then C 30, 合计2 gives 180.
			decimal dJZGC=0;
			decimal dXASB=0;
			decimal dBXA=0;
			decimal dAZ=0;
			decimal dOther=0;
			decimal dYBF=0;
			decimal dRMB=0;
			decimal dDollors = 0;
			foreach(Table1RowData rd in m_records)
			{
				switch(rd.m_name)
				{
					case "总计":
					case "合计1":
					case "合计2":
						//合并的数据
						rd.m_JZGC = dJZGC;
						rd.m_XASB = dXASB;
						rd.m_BXAGC = dBXA;
						rd.m_AZGC = dAZ;
						rd.m_other = dOther;
						rd.m_YBF = dYBF;
						rd.m_RMB = dRMB;
						rd.m_dollors = dDollors;
						if(rd.m_name == "总计")
						{
							dDollors = dRMB = dYBF = dOther = dBXA = dAZ = dXASB = dJZGC = 0;
						}
						continue;
					// The reserve row is cleared first, so it holds only the computed fee. If the
					// fee is not charged it stays zero, and a failed calculation is swallowed and
					// also leaves it zero.
					case "预备费":
						///预备费部分
						rd.m_YBF = rd.m_RMB = rd.m_JZGC = rd.m_XASB = rd.m_AZGC = rd.m_BXAGC = rd.m_other = 0;
						if(GlobalVariant.g_variantList.GetBoolValue("计取预备费",m_nCurrentSPID))//计取预备费
						{
							if(GlobalVariant.g_variantList.GetIntValue("预备费费率控制",m_nCurrentSPID)==0)
							{
								try
								{
									// Zero decimals when m_n计算方式 is 1, otherwise two.
									int decLength = m_n计算方式 == 1?0:2;
									rd.m_YBF = GARLETORMath.Round(dGetYBFData(),decLength);
								}
								catch(Exception )
								{}
							}
							else//按建安费计取
							{
								try
								{
									int decLength = m_n计算方式 == 1?0:2;
									string strName = GlobalVariant.g_variantList.GetStringValue("预备费显示名称",m_nCurrentSPID);
									decimal dValue;
									// With these base names the base comes from the global
									// "建筑安装工程费" value; otherwise it is dRMB, the running total of
									// the rows above the reserve row.
									if(strName == "建安费" || strName == "建筑安装工程费")
									{
										dValue = GlobalVariant.g_variantList.GetDecimalValue("建筑安装工程费",m_nCurrentSPID);
									}
									else
									{
										dValue = dRMB;
									}
									rd.m_YBF = GARLETORMath.Round(dValue , dGetYBFData(),decLength);
								}
								catch(Exception )
								{
								}
							}
						}

						break;
				}
				// RMB total is the sum of the six amount columns, so m_dollors is tracked
				// separately. Example: JZGC 10, XASB 20, AZGC 5, other 3 gives RMB 38.
				rd.m_RMB = rd.m_AZGC + rd.m_BXAGC + rd.m_JZGC + rd.m_XASB + rd.m_other + rd.m_YBF;
				//合并总价 总计部分
				dJZGC += rd.m_JZGC;
				dXASB += rd.m_XASB;
				dBXA += rd.m_BXAGC;
				dAZ	+= rd.m_AZGC;
				dOther += rd.m_other;
				dYBF += rd.m_YBF;
				dRMB += rd.m_RMB;
				dDollors += rd.m_dollors;
			}

		}

		/// <summary>
		/// With bSet, the fixed rows are first overwritten from the global variables. Subtotals and
		/// the reserve fee are then always rebuilt, and the method always returns true.
		/// </summary>
		public bool TreatTableData(bool bSet)//处理表一数据
		{
			if(bSet)
			{
                //全部建筑工程费、全部国内设备购置费、全部工程建设其他费、全部引进工程部分费用，
                //计算到表一时四舍五入保留到元，对表一进行刷新
				RefreshData();
				m_n计算方式 = GlobalVariant.g_variantList.GetIntValue("合计价格计算到元",m_nCurrentSPID);
				Re计算值();
			}
			CalAllData();
			return true;
		}
		/// <summary>
		/// 设置表一中的表格编号
		/// </summary>
		private void SetTableNo()
		{
			Table1RowData backRow = m_current;
			int backrow = m_curIndex;
			// For each row of 概预算表格编号, the first record whose m_tabname equals 表格名称 receives 表格编号.
			// An exception on one row skips only that row.
			System.Data.OleDb.OleDbDataAdapter om = Tool.GetProjectDataAdapter( 
				string.Format("Select 表格名称,表格编号 From 概预算表格编号 Where 单项工程ID = {0}",
							  m_nCurrentSPID));
			om.SelectCommand.Transaction = m_trans;
			System.Data.DataTable dt = new DataTable("TAB");
			om.Fill(dt);
			foreach(DataRow dr in dt.Rows)
			{
				try
				{
					foreach(Table1RowData rd in m_records)
					{
						if(rd.m_tabname.CompareTo(dr["表格名称"].ToString())==0)
						{
							rd.m_tableNO = dr["表格编号"].ToString();
							break;
						}
					}
				}
				catch(Exception )
				{}
			}
			m_current = backRow;
			m_curIndex = backrow;
		}
		private void RefreshData()
		{
			// Every FindFee target below must exist, or the assignment throws. The scale is 0.0001
			// in mode 2 and 1 otherwise, and all values go through GARLETORMath.Round with that
			// scale and the decimal count.
			decimal dScale = GetCurrentScale();
			int decimalLength = m_n计算方式 == 1?0:2;
			//安装工程费
			Table1RowData rd = FindFee("建筑安装工程费");
			decimal dValue = GlobalVariant.g_variantList.GetDecimalValue("建筑安装工程费",m_nCurrentSPID);
			decimal d需主材设备=GlobalVariant.g_variantList.GetDecimalValue("国内需要安装设备费",m_nCurrentSPID);
			// The same rule applies to each of three material kinds. If the material counts into
			// main material and not into the table, it is subtracted from the installation base;
			// otherwise, if set, it is added to installed equipment. Example: a base of 1000 with
			// 100 of 局供 material subtracted gives 900.
			if( Utility.局供材料费计入主材费 && (!Utility.局供材料费计入表一))
				dValue-=GlobalVariant.g_variantList.GetDecimalValue("国内局供材料费",m_nCurrentSPID);
			else if(Utility.局供材料费直接计入表一需安设备费)
					d需主材设备+=GlobalVariant.g_variantList.GetDecimalValue("国内局供材料费",m_nCurrentSPID);

			if( Utility.自筹材料费计入主材费 && (!Utility.自筹材料费计入表一))
				dValue-=GlobalVariant.g_variantList.GetDecimalValue("国内自筹材料费",m_nCurrentSPID);
			else if(Utility.自筹材料费直接计入表一需安设备费)
					d需主材设备+=GlobalVariant.g_variantList.GetDecimalValue("国内自筹材料费",m_nCurrentSPID);

			if( Utility.利库材料费计入主材费 && (!Utility.利库材料费计入表一))
				dValue-=GlobalVariant.g_variantList.GetDecimalValue("国内利库材料费",m_nCurrentSPID);
			else if(Utility.利库材料费直接计入表一需安设备费)
					d需主材设备+=GlobalVariant.g_variantList.GetDecimalValue("国内利库材料费",m_nCurrentSPID);

			rd.m_AZGC= GARLETORMath.Round(dScale , dValue , decimalLength);
			rd = FindFee("国内设备费");
			dValue = GARLETORMath.Round(dScale,GlobalVariant.g_variantList.GetDecimalValue("国内设备明细费",m_nCurrentSPID),decimalLength);
			// The detail equipment fee goes wholly to one column and the other column is zeroed,
			// so a change of the setting does not leave a stale value.
			if(Utility.设备明细费作为需安设备费)
			{
				rd.m_XASB = dValue;
				rd.m_BXAGC = 0;
			}
			else
			{
				rd.m_XASB = 0;
				rd.m_BXAGC = dValue;
			}
			rd = FindFee("国内备品备件费");
			dValue = GARLETORMath.Round(dScale,GlobalVariant.g_variantList.GetDecimalValue("国内备品备件设备费",m_nCurrentSPID),decimalLength);
			if(Utility.备品备件费作为需安设备费)
			{
				rd.m_XASB = dValue;
				rd.m_BXAGC = 0;
			}
			else
			{
				rd.m_XASB = 0;
                rd.m_BXAGC = dValue;
			}
			rd = FindFee("国内安装设备费");
			rd.m_XASB = GARLETORMath.Round(dScale,d需主材设备,decimalLength);
			rd = FindFee("国内不需安装设备费");
			rd.m_BXAGC = GARLETORMath.Round(dScale , GlobalVariant.g_variantList.GetDecimalValue("国内不需要安装设备费",m_nCurrentSPID),decimalLength);
			rd = FindFee("工程建设其它费");
			rd.m_other = GARLETORMath.Round(dScale ,GlobalVariant.g_variantList.GetDecimalValue("国内工程建设其它费",m_nCurrentSPID),decimalLength);
			rd = FindFee("建筑工程费");
			rd.m_JZGC= GARLETORMath.Round(dScale , GlobalVariant.g_variantList.GetDecimalValue("建筑工程费",m_nCurrentSPID),decimalLength);
			rd = FindFee("国内维护器具");
			rd.m_BXAGC =GARLETORMath.Round(dScale, GlobalVariant.g_variantList.GetDecimalValue("国内维护设备费",m_nCurrentSPID),decimalLength);
			rd = FindFee("回收设备费");
			// Recovered equipment and material rows are reset to zero here.
			rd.m_BXAGC = 0;
			rd = FindFee("回收材料费");
			rd.m_BXAGC = 0;

			// Import rows are filled only for import projects. Each gets an RMB-side column plus
			// its foreign-currency amount.
			if(GlobalVariant.g_variantList.GetBoolValue("引进工程",m_nCurrentSPID))
			{
				//引进工程
				rd = FindFee("引进工程建设其它费");
				rd.m_other = GARLETORMath.Round(dScale, GlobalVariant.g_variantList.GetDecimalValue("引进工程建设其他费人民币",m_nCurrentSPID),decimalLength);
				rd.m_dollors = GARLETORMath.Round(dScale , GlobalVariant.g_variantList.GetDecimalValue("引进工程建设其他费外币",m_nCurrentSPID),decimalLength);
				rd = FindFee("引进安装设备费");
				rd.m_XASB = GARLETORMath.Round(dScale , GlobalVariant.g_variantList.GetDecimalValue("引进需要安装设备费",m_nCurrentSPID),decimalLength);
				rd.m_dollors = GARLETORMath.Round(dScale , GlobalVariant.g_variantList.GetDecimalValue("引进需要安装设备费外币",m_nCurrentSPID),decimalLength);
				rd = FindFee("引进不需安装设备费");
				rd.m_BXAGC= GARLETORMath.Round(dScale ,GlobalVariant.g_variantList.GetDecimalValue("引进不需要安装设备费",m_nCurrentSPID),decimalLength);
				rd.m_dollors = GARLETORMath.Round(dScale ,GlobalVariant.g_variantList.GetDecimalValue("引进不需要安装设备费外币",m_nCurrentSPID),decimalLength);
				rd = FindFee("引进设备费");
				rd.m_BXAGC =  GARLETORMath.Round(dScale ,GlobalVariant.g_variantList.GetDecimalValue("引进设备费",m_nCurrentSPID),decimalLength);
				rd.m_dollors = GARLETORMath.Round(dScale ,GlobalVariant.g_variantList.GetDecimalValue("引进设备费外币",m_nCurrentSPID),decimalLength);
				rd = FindFee("引进备品备件费");
				rd.m_BXAGC =  GARLETORMath.Round(dScale,GlobalVariant.g_variantList.GetDecimalValue("引进备品备件费",m_nCurrentSPID),decimalLength);
				rd.m_dollors =  GARLETORMath.Round(dScale , GlobalVariant.g_variantList.GetDecimalValue("引进备品备件费外币",m_nCurrentSPID),decimalLength);
				rd = FindFee("引进维护仪表、工器具");
				rd.m_BXAGC = GARLETORMath.Round(dScale , GlobalVariant.g_variantList.GetDecimalValue("引进维护器具费",m_nCurrentSPID),decimalLength);
				rd.m_dollors = GARLETORMath.Round(dScale , GlobalVariant.g_variantList.GetDecimalValue("引进维护器具费外币",m_nCurrentSPID),decimalLength);
			}
		}
		//由其它工程返回
		public bool GetProjectTable1Data()
		{
			// Same as ReadData() but without applying table numbers.
			return ReadData(false);
		}
		public void SaveAllDataToVariant()
		{

		}

		/// <summary>
		/// 写表一到数据入
		/// </summary>
		public bool WriteDataTable()
		{
			// Deletes both stored tables for the project, then inserts rows in list order. Fixed
			// rows go to 单项工程表一数据项; custom rows go to 表一附加数据 with 后ID set to the fee ID of the
			// last fixed row before them (0 if none). Example: fee1, fee2, custom, fee5 saves the
			// custom row with 后ID 2.
			System.Data.OleDb.OleDbTransaction trans = null;
			try
			{
				if(m_trans == null)
					trans = Tool.ConnectionProject.BeginTransaction();
				else
					trans = m_trans;
				string strCom = "";
				using(System.Data.OleDb.OleDbCommand dc = new System.Data.OleDb.OleDbCommand(strCom,Tool.ConnectionProject,trans))
				{
					dc.CommandText = string.Format("Delete From 单项工程表一数据项 Where 单项工程ID={0}",this.m_nCurrentSPID);
					dc.ExecuteNonQuery();
					dc.CommandText = string.Format("Delete From 表一附加数据 Where 单项工程ID={0}",this.m_nCurrentSPID);
					dc.ExecuteNonQuery();
					int nBeforeID = 0;
					foreach(Table1RowData data in m_records)
					{
						object[] inserObj;
						if(!data.m_b自定义)
						{
							//20031125为了解决自定义数据项与后一个数据项相同时的问题
							strCom = "Insert into 单项工程表一数据项 (单项工程ID,费用ID,建筑工程,需安设备,安装工程"+
								"\r\n,不需安设备工器具,其他费用,预备费,人民币总价,其中外币总价,概预算表编号,表格名称) "+
								"Values ({0},{1},{2},{3},{4},{5},{6},{7},{8},{9},'{10}','{11}')";
							inserObj = new object[]{m_nCurrentSPID,data.m_FeeID,
													   data.m_JZGC,
													   data.m_XASB,
													   data.m_AZGC,
													   data.m_BXAGC,
													   data.m_other,
													   data.m_YBF,
													   data.m_RMB,
													   data.m_dollors,
													   SqlText(data.m_tableNO),
													   SqlText(data.m_tabname)};
							strCom = string.Format(strCom,inserObj);
							nBeforeID = data.m_FeeID;//20031125
						}
						else
						{
							strCom = "Insert into 表一附加数据 (单项工程ID,后ID,建筑工程,需安设备,安装工程"+
									"\r\n,不需安装设备工器具,其他费用,预备费,人民币总价,外币总价,概预算表编号,工程或费用名称) "+
									"Values ({0},{1},{2},{3},{4},{5},{6},{7},{8},{9},'{10}','{11}')";
							// m_tableNO and m_name are escaped with Replace directly, so a custom
							// row must not have either field null.
							inserObj = new object[]{m_nCurrentSPID,nBeforeID,
													   data.m_JZGC,
													   data.m_XASB,
													   data.m_AZGC,
													   data.m_BXAGC,
													   data.m_other,
													   data.m_YBF,
													   data.m_RMB,
													   data.m_dollors,
												   data.m_tableNO.Replace("'","''"),
												   data.m_name.Replace("'","''")};
						
							strCom = string.Format(strCom,inserObj);
						}
						dc.CommandText = strCom;
						dc.ExecuteNonQuery();
					}
				}
				// Commits only a transaction it opened itself. On failure it rolls back only that
				// transaction, swallows errors from the rollback, shows a form and returns false.
				if(m_trans == null)
					trans.Commit();
			}
			catch(Exception  ex)
			{
				try
				{
					if(m_trans == null)
						trans.Rollback();
				}
				catch(Exception )
				{}
				CommonForm.ShowExceptionInfoForm(18,"将表一数据写回到数据库出错！",ex.Message);
				return false;
			}
			return true;
		}
		/// <summary>
		/// 此行是否全为空
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		private bool CheckNoneTableData(Table1RowData obj)
		{
			//新的校验方法
			if((Utility.表一预备费始终输出) && (obj.m_name == "预备费"))
			{
					return false;
			}
			// A row counts as empty only when both totals are exactly zero; other columns are not
			// checked. The setting 表一预备费始终输出 keeps the reserve row even when it is zero.
			return (obj.m_dollors == 0 && obj.m_RMB == 0);
		}
		/// <summary>
		/// Main display writer. It replaces the project's 表一显示表 rows with formatted text, can merge
		/// domestic equipment rows into other rows, and can append an operating-fee row.
		/// </summary>
		public bool WriteDiaplayData()
		{
			System.Data.OleDb.OleDbTransaction trans = null;
			try
			{
                if (m_trans == null)
                {
                    trans = Tool.ConnectionProject.BeginTransaction();
                }
                else
                {
                    trans = m_trans; 
                }
				string strCom = string.Format("Delete From 表一显示表 Where 单项工程ID = {0}",m_nCurrentSPID);
                System.Data.OleDb.OleDbCommand dc = Tool.GetProjectCommand( strCom);
                dc.Transaction = trans;
				dc.ExecuteNonQuery();
				string strInsert="";
				int nSequece = 1;
				bool bEmpty = false;
				// "g0" for whole-unit mode, otherwise fixed two decimals.
				string strFormat = m_n计算方式 == 1?"g0":"F02";
				bool b分行输出工程费 = Utility.表一工程费分行输出;
				// When these flags are set, the 国内设备费 or 国内备品备件费 row is never written on its own,
				// and its amounts are folded into the row that matches its column setting.
				bool b设备单列=Utility.设备明细费表一输出不单列;//20031001
				bool b备品备件单列=Utility.备品备件费表一输出不单列;
				foreach(Table1RowData record in m_records)
				{
					if(!m_bImport)
					{
						if(record.bImport)
							continue;
					}
					if(b设备单列 && record.m_name == "国内设备费"){continue;}//20031001
                    if(b备品备件单列 && record.m_name=="国内备品备件费"){continue;}
					bool bWidth21 = false;
					decimal d需XASB = 0;
					decimal d不需=0;
					decimal dRMB= 0;
					decimal dDollor = 0;
					string strName = null;
					string strTableNo = null;
					// Without line-by-line output, the four domestic equipment rows are dropped
					// and merged into the 建筑安装工程费 row, printed as "工  程  费". Example: RMB 500 plus
					// installed 200, not-installed 50 and detail 30 (installed) gives XASB 230,
					// BXAGC 50, RMB 780.
					if(!b分行输出工程费)
					{
						if(record.m_name == "国内安装设备费" || record.m_name == "国内不需安装设备费" || record.m_name == "国内设备费" || record.m_name=="国内备品备件费")
							continue;
						if(record.m_name == "建筑安装工程费")
						{
							Table1RowData rd2=FindFee("国内安装设备费");
							if(rd2 != null)
							{
								d需XASB = rd2.m_XASB;
								dDollor += rd2.m_dollors;
							}
							rd2=FindFee("国内不需安装设备费");
							if(rd2 != null)
							{
								d不需 = rd2.m_BXAGC;
								dDollor += rd2.m_dollors;
							}
							rd2=FindFee("国内设备费");
							if(rd2 != null)
							{
								if(Utility.设备明细费作为需安设备费)
									d需XASB+=rd2.m_XASB;
								else
									d不需+=rd2.m_BXAGC;
								dDollor +=rd2.m_dollors;
							}
							Table1RowData rd3=FindFee("国内备品备件费");
							if(rd3 != null)
							{
								if(Utility.备品备件费作为需安设备费)
									d需XASB+=rd3.m_XASB;
								else
									d不需+=rd3.m_BXAGC;
								dDollor+=rd3.m_dollors;
							}

							bWidth21 = true;		//合并输出 需安设备+安装工程+不需安设备器具
							dRMB = d需XASB + d不需 + record.m_RMB;
							dDollor += record.m_dollors;	//new 20051009
							strName = "工  程  费";
							strTableNo = "";
						}
					}
					else
					{
						// With line-by-line output, an installed or not-installed row absorbs the
						// detail and spare-part rows whose setting points at it. Example: XASB 100
						// plus detail 40 is printed as XASB 140, RMB 140.
						if(record.m_name == "国内安装设备费" ||record.m_name == "国内不需安装设备费")
						{
							//由"国内设备费","国内备品备件费"合并来的  
							bool bAz = record.m_name == "国内安装设备费";
							d需XASB = record.m_XASB;
							dDollor = record.m_dollors;d不需 = record.m_BXAGC;dRMB = record.m_RMB;
							
							if(b设备单列 && ((bAz && Utility.设备明细费作为需安设备费) || ((!bAz) && (!Utility.设备明细费作为需安设备费))))
							{
								Table1RowData rd2=FindFee("国内设备费");
								if(rd2 != null)
								{
									bWidth21 = true;
									if(bAz)
										d需XASB+=rd2.m_XASB;
									else
										d不需+=rd2.m_BXAGC;
									dRMB += rd2.m_RMB;
									dDollor +=rd2.m_dollors;
								}
							}
							if(b备品备件单列 && ((bAz && Utility.备品备件费作为需安设备费) || ((!bAz) && (!Utility.备品备件费作为需安设备费))))
							{
								Table1RowData rd3=FindFee("国内备品备件费");
								if(rd3 != null)
								{
									bWidth21 = true;
									if(bAz)
										d需XASB+=rd3.m_XASB;
									else
										d不需+=rd3.m_BXAGC;
									dRMB += rd3.m_RMB;
									dDollor+=rd3.m_dollors;
								}
							}
							// Merged values are used only if the merge changed at least one of
							// them; otherwise the record's own values are printed.
							bWidth21 = bWidth21 && 
								((d不需!=record.m_BXAGC) || (d需XASB!=record.m_XASB) || (dDollor!=record.m_dollors) || (dRMB!=record.m_RMB));
						}
					}
					// Empty rows are not written, but 总计 still switches on bEmpty, so values
					// written after it are parenthesised.
					if(CheckNoneTableData(record))//若相关的数据为零则不修改
					{
						//最后一行，显示数据
						if(!bEmpty && record.m_name == "总计")
							bEmpty = true;
						continue;
					}

					// Uses the merged name and table number when set, otherwise the record's own.
					strInsert = string.Format("Insert into 表一显示表 (单项工程ID,序号,概预算表编号,"+
						"工程或费用名称,建筑工程,\r\n需安设备,安装工程,不需安装设备工器具,"+
						"其他费用,预备费,人民币总价,外币总价) "+
						"Values ({0},'{1}','{2}','{3}','{4}','{5}','{6}','{7}','{8}','{9}','{10}','{11}')",
						new object[]{m_nCurrentSPID,nSequece.ToString(),
						SqlText(strTableNo != null?strTableNo:record.m_tableNO),
						SqlText(strName != null?strName:record.m_disname),
						GetValue(record.m_JZGC,strFormat,bEmpty),
						GetValue(bWidth21?d需XASB:record.m_XASB,strFormat,bEmpty),GetValue(record.m_AZGC,strFormat,bEmpty),
						GetValue(bWidth21?d不需:record.m_BXAGC,strFormat,bEmpty),GetValue(record.m_other,strFormat,bEmpty),
						GetValue(record.m_YBF,strFormat,bEmpty),GetValue(bWidth21?dRMB:record.m_RMB,strFormat,bEmpty),
						GetValue(bWidth21?dDollor:record.m_dollors,strFormat,bEmpty)});
					System.Data.OleDb.OleDbCommand com = new System.Data.OleDb.OleDbCommand(strInsert,Tool.ConnectionProject,trans);
					com.Transaction = trans;
					com.ExecuteNonQuery();
					
					if(!bEmpty && record.m_name == "总计")
						bEmpty = true;

					nSequece++;
				}
				#region  添加运营费
				try
				{
					// Reads the 合价 of 生产准备费 and, if it is positive, adds it as 运营费 in the 其他费用 and
					// 人民币总价 columns. Example: 123456 in mode 2 becomes "(12.35)". Errors here are
					// swallowed so that the rows above are still committed.
					if(Utility.运营费在表一中列支)
					{
						strCom = string.Format("Select B.合价 From 单项工程表五费用列表 A,单项工程表五甲数据项 B Where A.单项工程ID={0} And A.费用名称='生产准备费' And A.ID=B.费用ID",m_nCurrentSPID);
						dc=Tool.GetProjectCommand( strCom);
						dc.Transaction = trans;
						object obj = dc.ExecuteScalar();
						if((obj!=null) && (obj!=DBNull.Value))
						{
							decimal decValue = Convert.ToDecimal(obj);
							if(decValue>0)
							{
								int nDecLength = GlobalVariant.g_variantList.GetIntValue("合计价格计算到元",m_nCurrentSPID);
								string strValue=null;
								if(nDecLength==2)
								{
									decValue/=10000;
								}
								else if(nDecLength == 1)
								{
									decValue = GARLETORMath.Round(decValue,0);
								}
								strValue = decValue.ToString("F02");
								strCom = string.Format("Insert Into 表一显示表 (单项工程ID,序号,概预算表编号,"+
									"工程或费用名称,建筑工程,\r\n需安设备,安装工程,不需安装设备工器具,"+
									"其他费用,预备费,人民币总价,外币总价) "+
									"Values ({0},'{1}','','运营费','','','','','{2}','','{2}','')",m_nCurrentSPID,nSequece,
									"("+strValue+")");
								dc.CommandText=(strCom);
								dc.ExecuteNonQuery();
							}
						}
					}
				}
				catch
				{}
				#endregion
                // Commits only its own transaction; with m_trans set, the caller decides.
                if (m_trans == null)
                {
                    trans.Commit();
                }
			}
			catch(Exception  ex)
			{
				try
				{
                    if (m_trans == null)
                    {
                        trans.Rollback();
                    }
				}
				catch(Exception )
				{}
				CommonForm.ShowExceptionInfoForm(19,"将表一显示表数据写回到数据库出错！",ex.Message);
				return false;
			}
			return true;
		}

		/// <summary>
		/// On a match the cursor moves to that row. On a miss it returns null and leaves the cursor
		/// unchanged.
		/// </summary>
		private Table1RowData FindFee(string name)
		{
			int index = GetIndex(name);
			if(index == -1)
				return null;
			m_curIndex = index;
			m_current = (Table1RowData)m_records[index];
			return m_current;
		}

		private bool GetRoot()
		{
			if(m_records.Count>0)
			{
				m_curIndex = 0;
				m_current = (Table1RowData)m_records[0];
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// 得到当前的比例结果
		/// </summary>
		/// <returns></returns>
		private decimal GetCurrentScale()
		{
			// A scale of 0.0001 in mode 2, otherwise 1. RefreshData passes it to
			// GARLETORMath.Round.
			if(m_n计算方式 == 2)
				return 0.0001M;
			else
				return 1;
		}

		/// <summary>
		/// 得到DataTable
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		public DataTable GetDataTable(string name)
		{
			
			// Builds a grid copy of the visible rows, with 序号 counting only included rows. Columns
			// default so that a row added in the grid is custom, named "新的费用" and has zero
			// amounts. The table is kept in m_dt for SetChangedData.
			DataTable dt = new DataTable(name);
			DataColumn dcXH = new DataColumn("序号");
			DataColumn dcTableNo = new DataColumn("概预算表编号");
			DataColumn dcDisplayName = new DataColumn("工程或费用名称");
			DataColumn dcJZGC = new DataColumn("建筑工程",typeof(decimal));
			DataColumn dcXAZB = new DataColumn("需安设备",typeof(decimal));
			DataColumn dcAZGC = new DataColumn("安装工程",typeof(decimal));
			DataColumn dcBXAZB = new DataColumn("不需安设备工器具",typeof(decimal));
			DataColumn dcOther = new DataColumn("其他费用",typeof(decimal));
			DataColumn dcYBF = new DataColumn("预备费",typeof(decimal));
			DataColumn dcRMB = new DataColumn("人民币总价",typeof(decimal));
			DataColumn dcDollors = new DataColumn("外币总价",typeof(decimal));
			DataColumn dcName = new DataColumn("名称");
			DataColumn dcb自定义 = new DataColumn("自定义",typeof(bool));
			dcb自定义.DefaultValue = true;
			dcDisplayName.DefaultValue = "新的费用";
			dcTableNo.DefaultValue = "";
			dcXH.DefaultValue = "";
			dcName.DefaultValue = "";
			dt.Columns.AddRange(new DataColumn[]
            {
                dcXH,
                dcTableNo,
                dcDisplayName,
                dcJZGC,
                dcXAZB,
                dcAZGC,
                dcBXAZB,
                dcOther,
                dcYBF,
                dcRMB,
                dcDollors,
                dcName,
                dcb自定义,
            });
			// Decimal columns default to 0 instead of DBNull.
			foreach(DataColumn dcs in dt.Columns)
			{
				if(dcs.DataType == typeof(decimal))
				{
					dcs.DefaultValue = (decimal)0;
				}
			}
			int row=1;
			foreach(Table1RowData rd in m_records)
			{
				if(!m_bImport)
				{
					if(rd.bImport)
						continue;
				}
				DataRow dr = dt.NewRow();
				dr["序号"] = row.ToString();
				dr["概预算表编号"] = rd.m_tableNO;
				dr["工程或费用名称"] = rd.m_disname;
				dr["建筑工程"] = rd.m_JZGC;
				dr["需安设备"] = rd.m_XASB;
				dr["安装工程"] = rd.m_AZGC;
				dr["不需安设备工器具"] = rd.m_BXAGC;
				dr["其他费用"] = rd.m_other;
				dr["预备费"] = rd.m_YBF;
				dr["人民币总价"] = rd.m_RMB;
				dr["外币总价"] = rd.m_dollors;
				dr["名称"] = rd.m_name;
				dr["自定义"] = rd.m_b自定义;
				dt.Rows.Add(dr);
				row++;
			}
			m_dt = dt;
			return dt;
		}

		public DataTable DataTable
		{
			get
			{
				return m_dt;
			}
			// A replacement table must still line up row by row with the visible records, because
			// SetChangedData indexes it by position.
			set
			{
				m_dt = value;
			}
		}
		public void SetCurrent(int nRow,string name)
		{
			// An unknown name sets the cursor to null, after which the amount properties throw.
			m_current = FindFee(name);
		}

		//获得建筑工程费
		public decimal JZGCFee
		{
			get
			{
				// Every amount property reads the row last selected by FindFee or SetCurrent.
				return m_current.m_JZGC;
			}
		}
		//需安设备
		public decimal XASBF
		{
			get
			{
				return m_current.m_XASB;
			}
		}
		//安装工程
		public decimal AZGCF
		{
			get
			{
				return m_current.m_AZGC ;
			}
		}
		//不需安装设备工器具
		public decimal BXAGCF
		{
			get
			{
				return m_current.m_BXAGC;
			}
		}
		//其他费用
		public decimal OtherFee
		{
			get
			{
				return m_current.m_other;
			}
		}
		//预备费
		public decimal YBF
		{
			get
			{
				return m_current.m_YBF;
			}
		}
		//人民币
		public decimal RMB
		{
			get
			{
				return m_current.m_RMB;
			}
		}
		//外币总价
		public decimal Dollors
		{
			get
			{
				return m_current.m_dollors;
			}
		}
		/// <summary>
		/// nCol values 0–5 and 7 set one column. Any other value, including 6 for RMB total,
		/// changes nothing because RMB is recomputed anyway. An unknown name returns before the
		/// recalculation.
		/// </summary>
		public void SetChangedData(string strName,decimal data,int nCol)
		{
			if(FindFee(strName) == null)
				return;
			switch(nCol)
			{
				case 0:
					m_current.m_JZGC = data;
					break;
				case 1:
					m_current.m_XASB = data;
					break;
				case 2:
					m_current.m_AZGC = data;
					break;
				case 3:
					m_current.m_BXAGC = data;
					break;
				case 4:
					m_current.m_other = data;
					break;
				case 5:
					m_current.m_YBF = data;
					break;
				case 7:		//外币总价
					m_current.m_dollors = data;
					break;
			}
			Table1RowData backRow = m_current;
			int backIndex = m_curIndex;
			CalAllData();
			int row = 0;
			foreach(Table1RowData rd in m_records)
			{
				if(!m_bImport)
				{
					if(rd.bImport)
						continue;
				}
				// Assumes m_dt still matches the visible records in order, as GetDataTable built
				// it. Rows added or removed since then misalign the update or throw. The 自定义
				// column is not rewritten.
				DataRow dr = m_dt.Rows[row];
				dr.BeginEdit();
				dr["序号"] = (row+1).ToString();
				dr["概预算表编号"] = rd.m_tableNO;
				dr["工程或费用名称"] = rd.m_disname;
				dr["建筑工程"] = rd.m_JZGC;
				dr["需安设备"] = rd.m_XASB;
				dr["安装工程"] = rd.m_AZGC;
				dr["不需安设备工器具"] = rd.m_BXAGC;
				dr["其他费用"] = rd.m_other;
				dr["预备费"] = rd.m_YBF;
				dr["人民币总价"] = rd.m_RMB;
				dr["外币总价"] = rd.m_dollors;
				dr["名称"] = rd.m_name;
				dr.EndEdit();
				row++;
			}
			// Restores the edited row as the current row for the amount properties.
			m_current = backRow;
			m_curIndex = backIndex;
		}
	}
}
