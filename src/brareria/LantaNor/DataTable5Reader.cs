/*
 * Loads, recalculates, renumbers and saves the 表五 fee rows of one 单项工程 or 信息 record. It keeps them
 * in an ordered in-memory list of Table5RowData, linked parent to child by FeeID/parentID pairs.
 * ReadData or ReadTab5Data fills the list. TreatTableData then evaluates each row's formula with
 * FormulaParser against GlobalVariantList values, rolls child totals into parents, assigns printed
 * numbers and sums the grand total. Most navigation shares one cursor (m_current with m_curIndex)
 * that FindFee, GetRoot and the child/sibling helpers move, so the recursive walkers save and
 * restore it. WriteDataTable, WriteDiaplayData and WriteIndexTable persist the list through OleDb,
 * while GetDataTable and GetControlDataTable expose it as grids whose rows line up by position
 * with the list.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Collections;
using System.Collections.Specialized;
using brareria.FeeBank ;
using NorvaNia ;


namespace brareria.LantaNor
{
	/// <summary>
	/// 表五相关数据读取
	/// </summary>
	public class DataTable5Reader
	{
		/// <summary>
		/// One fee row. m_controlType decides how m_total is produced. Type 0 is a manual row:
		/// TreatOneRecord clears it to zero, and CalAllLeafValue computes it as number × price.
		/// Type 1 stores a fixed amount as text in m_fee. Types 2 and 3 treat m_fee as a formula.
		/// m_disname is what grids and printouts show and may gain prefixes such as "(1)." or
		/// "其中:". m_name stays the key for FindFee and for variable names.
		/// </summary>
		class Table5RowData
		{
			/// <summary>
			/// 父费用ID, 0代表没有父
			/// </summary>
			public int m_parentID ;
			/// <summary>
			/// 费用ID 
			/// </summary>
			public int m_FeeID;
			/// <summary>
			/// 控制类型(费用项数据)
			/// </summary>
			public int m_controlType ;

			/// <summary>
			/// 序列
			/// </summary>
			public string m_index ;		
			/// <summary>
			/// 费用名称
			/// </summary>
			public string m_name ;	
			/// <summary>
			/// 新的(或者任意)费用描述
			/// </summary>
			public string m_disname;
			/// <summary>
			/// 计算公式
			/// </summary>
			public string m_fee ;
			/// <summary>
			/// 单位
			/// </summary>
			public string m_unit ;
			/// <summary>
			/// 数量
			/// </summary>
			public decimal m_number ;
			/// <summary>
			/// 单价
			/// </summary>
			public decimal m_price ;
			/// <summary>
			/// 合价
			/// </summary>
			public decimal m_total ;
			/// <summary>
			/// 备注
			/// </summary>
			public string m_remark;
            /// <summary>
            /// 是否新加数据
            /// </summary>
		    public bool m_bNewData = false;
			public Table5RowData()
			{
			}

			/// <summary>
			/// Field-by-field copy, used by Get监理费计算基数 to rewrite a formula on a scratch row
			/// without touching the stored row.
			/// </summary>
			public Table5RowData(Table5RowData obj) 
			{
				m_parentID = obj.m_parentID ;
				m_FeeID = obj.m_FeeID;
				m_controlType = obj.m_controlType ;
				m_index = obj.m_index ;		
				m_name = obj.m_name ;	
				m_disname = obj.m_disname;
				m_fee = obj.m_fee ;
				m_unit = obj.m_unit ;
				m_number = obj.m_number ;
				m_price = obj.m_price ;
				m_total = obj.m_total ;
				m_remark = obj.m_remark;
                m_bNewData = obj.m_bNewData;
			}

			/// <summary>
			/// 当前是公式处理
			/// </summary>
			public bool Is公式
			{
				// Types 2 and 3 are the formula types. TreatNonFormula uses this test to decide
				// whether evaluation should run, and ParseFunction throws for any type other than
				// 0 and 1 that fails it.
				get {return m_controlType == 2 || m_controlType == 3  ;}
			}
		}

		/// <summary>
		/// Rows in display order. Navigation assumes a parent comes before its children, because
		/// HasChild() and GetNextBrotherNode only scan forward; AddItem and UnionData insert
		/// children after their parent to keep that order.
		/// </summary>
		private ArrayList m_records;
		/// <summary>
		/// Shared cursor: the row most helpers read and move. FindFee, GetRoot, SetCurrent,
		/// GetFirstChildNode and GetNextBrotherNode all overwrite it, which is why the recursive
		/// walkers and TreatTableChanged save and restore it.
		/// </summary>
		private Table5RowData m_current;
		/// <summary>
		/// Position of m_current in m_records. GetNextBrotherNode and HasChild() start their scan
		/// just after it, so it must stay in step with m_current.
		/// </summary>
		private int m_curIndex;
		/// <summary>
		/// True when 工程质量监督费 is listed on its own. When false, that row is shown with "其中:" and
		/// passes its sequence number on to the next sibling.
		/// </summary>
		private bool m_bSingleCal;
		/// <summary>
		/// Key of the owning record: written to 单项工程ID in project mode (GlobalVariant.g_bSPPage),
		/// otherwise to 信息ID.
		/// </summary>
		public int m_nCurrentSPID;
		/// <summary>
		/// Variable store that formulas read and SaveAllDataToVariant writes; left unset by the two
		/// shorter constructors.
		/// </summary>
		private GlobalVariantList m_varList;
		private OleDbConnection m_cn;
		/// <summary>
		/// Last grid built by GetDataTable or GetControlDataTable. TreatTableChanged and SaveKCSJF
		/// update its rows by list position.
		/// </summary>
		private DataTable tb = null;
		/// <summary>
		/// Grand total of the table, excluding 生产准备费 and "其中" rows; written as the 合计 line and as
		/// the variable 国内工程建设其它费.
		/// </summary>
		private decimal m_totalAll = 0;
		/// <summary>
		/// False only for the connection constructor, which has no variable list. GetLevelNO and
		/// the index walkers then read no variables and rely on the "其中:" renaming done by
		/// ReadTab5Data.
		/// </summary>
		private bool m_bNeedToGetVar = true;
		/// <summary>
		/// Caller-owned transaction. When it is set, ReadData runs inside it, and the write methods
		/// neither commit nor roll back, leaving that to the caller.
		/// </summary>
		public OleDbTransaction m_trans = null;
		/// <summary>
		/// Seed for new FeeIDs, -1 until first used. In project mode it counts down from -1, giving
		/// temporary negative IDs that WriteDataTable replaces with database identities; otherwise
		/// AddItem first raises it to the largest existing FeeID and then counts up.
		/// </summary>
		private int m_nFeeIDSeed = -1;

        /// <summary>
        /// 构造 用于获取当前费用的默认费率
        /// </summary>
        /// <param name="nCurrentSPID">当前单项工程ID</param>
        /// <param name="varList">变量</param>
        public DataTable5Reader(int nCurrentSPID, GlobalVariantList varList)
        {
            // The choice of connection is global. It becomes GlobalVariant.g_activeCn, on which
            // WriteDataTable, WriteDiaplayData and WriteIndexTable later run their commands, so
            // building a reader also switches the connection for anything else reading that
            // global.
            if (GlobalVariant.g_bSPPage)
            {
                GlobalVariant.g_activeCn = Tool.ConnectionProject;
            }
            else
            {
                GlobalVariant.g_activeCn = Tool.ConnectionRation;
            }
            m_varList = varList;
            this.m_records = new ArrayList();
            this.m_totalAll = 0;
            this.m_nCurrentSPID = nCurrentSPID;
            // Stores 工程费 in the variable list at once, so formulas evaluated later can reference
            // it.
            GetProjectFeeVariant();
        }

        /// <summary>
        /// 构造-表五根据定额查找数据时用
        /// </summary>
        /// <param name="nCurrentSPID">当前单项工程ID</param>
		public DataTable5Reader(int nCurrentSPID)
		{
            // Always the ration connection here; no variable list is stored and the grand total is
            // left at its default.
            GlobalVariant.g_activeCn = Tool.ConnectionRation;
			this.m_records = new ArrayList();
			this.m_nCurrentSPID = nCurrentSPID;
		}

		/// <summary>
		/// 总数
		/// </summary>
		public decimal Total
		{
			get {return this.m_totalAll ;}
		}

	    /// <summary>
	    /// Reader bound to an explicit connection, used by ReadTab5Data, UnionData and
	    /// WriteTable5DisplayData without any variable list.
	    /// </summary>
	    public DataTable5Reader(int nCurrentSPID, OleDbConnection cn)
		{
			this.m_cn = cn;
			this.m_records = new ArrayList();
			this.m_totalAll = 0;
			this.m_nCurrentSPID = nCurrentSPID;
			// No variable list exists in this form, so numbering must not query variables.
			this.m_bNeedToGetVar = false;

			this.m_bSingleCal = false;
			// The separate-listing flag comes straight from 单项工程表五控制信息表 instead of from the
			// variable list.
			OleDbCommand cmd = new OleDbCommand("Select 工程质量监督费单独计列 From 单项工程表五控制信息表 Where 单项工程ID = " + nCurrentSPID, cn);
			object temp = cmd.ExecuteScalar();
			try
			{
				// No matching row gives null, which converts to false. A DBNull or unconvertible
				// value throws and is swallowed, which also leaves false.
				this.m_bSingleCal = Convert.ToBoolean(temp);
			}
			catch(Exception)
			{
			}
		}

	    /// <summary>
		/// 从当前选择的单项工程中读取表五相关数据
		/// </summary>
		/// <returns></returns>
        public bool ReadTab5Data()
        {
            OleDbDataReader reader = null;

            String strSql;
            try
            {
                m_records.Clear();
                strSql = "";

				// Joins the value rows (A) with the fee list (B) on fee ID and project ID to get
				// each row's parent ID and name. Ordering by 输出顺序 restores the sequence
				// WriteDataTable saved, and 费用ID breaks ties.
				strSql = "Select B.上级费用ID,A.费用ID,A.控制类型,B.费用名称,A.费率值,A.单位,A.数量,A.单价,A.合价,A.备注 From 单项工程表五甲数据项 AS A,单项工程表五费用列表 As B Where A.费用ID = B.ID And A.单项工程ID = B.单项工程ID And A.单项工程ID = " + this.m_nCurrentSPID + " Order by A.输出顺序,A.费用ID ";

                // Runs on the constructor's connection, without m_trans.
                OleDbCommand cmd = new OleDbCommand(strSql, m_cn);
                reader = cmd.ExecuteReader();

                while (reader.Read())
                {
                    Table5RowData tab5 = new Table5RowData();

                    // Columns 0 to 2 are read without a DBNull check, so they must hold integers.
                    // The other columns fall back to "" or 0.
                    tab5.m_parentID = reader.GetInt32(0);
                    tab5.m_FeeID = reader.GetInt32(1);
                    tab5.m_controlType = reader.GetInt32(2);
                    tab5.m_index = "";
                    if (reader[3] != DBNull.Value)
                    {
                        tab5.m_name = reader.GetString(3);
                    }
                    else
                    {
                        tab5.m_name = "";
                    }

                    if (reader[4] != DBNull.Value)
                    {
                        tab5.m_fee = reader.GetString(4);
                    }
                    else
                    {
                        tab5.m_fee = "";
                    }

                    if (reader[5] != DBNull.Value)
                    {
                        tab5.m_unit = reader.GetString(5);
                    }
                    else
                    {
                        tab5.m_unit = "";
                    }

                    if (reader[6] != DBNull.Value)
                    {
                        tab5.m_number = reader.GetDecimal(6);
                    }
                    else
                    {
                        tab5.m_number = 0;
                    }

                    if (reader[7] != DBNull.Value)
                    {
                        tab5.m_price = reader.GetDecimal(7);
                    }
                    else
                    {
                        tab5.m_price = 0;
                    }
                    if (reader[8] != DBNull.Value)
                    {
                        tab5.m_total = reader.GetDecimal(8);
                    }
                    else
                    {
                        tab5.m_total = 0;
                    }

                    if (reader[9] != DBNull.Value)
                    {
                        tab5.m_remark = reader.GetString(9);
                    }
                    else
                    {
                        tab5.m_remark = "";
                    }
                    m_records.Add(tab5);
                }
                reader.Close();
            }
            catch (Exception e)
            {
                // On any failure the list is emptied, so no half-read table remains, and the error
                // is shown instead of thrown.
                if (reader != null && !reader.IsClosed)
                {
                    reader.Close();
                }
                m_records.Clear();
                CommonForm.ShowExceptionInfoForm(25, "读取表五相关信息出错！", e.Message);
                return false;
            }

            // When the fee is not listed separately, m_name itself gets the "其中:" prefix. The
            // connection-mode branches of GetLevelNO and TreatLoopBrotherControlData look for that
            // exact name.
            Table5RowData res = FindFee("工程质量监督费");
            if (res != null && !m_bSingleCal)
            {
                res.m_name = "其中:工程质量监督费";
            }

	        // The total counts only top-level rows, skipping 生产准备费 and any row whose name starts
	        // with "其中". Example: top-level rows of 100, 50, 生产准备费 20 and 其中:工程质量监督费 5 give 150.
	        foreach (Table5RowData data in this.m_records)
	        {
	            data.m_disname = data.m_name;

	            if (data.m_parentID == 0 && !data.m_name.Equals("生产准备费") && data.m_disname.IndexOf("其中") != 0)
	            {
	                m_totalAll += data.m_total;
	            }
	        }
            return true;
        }
        /// <summary>
        /// 合并数据
        /// </summary>
        /// <param name="reader">目标数据</param>
        /// <returns>成功或者失败</returns>
        public bool UnionData(DataTable5Reader reader)
        {
            // IDs for adopted rows start 10 above the last row's FeeID. With a last ID of 35, the
            // first adopted row gets 45 and the next 46. The list must not be empty.
            int nFeeID = (m_records[m_records.Count - 1] as Table5RowData).m_FeeID + 10;

            // Rows are matched by m_name. Rows found here accumulate the other side's values; rows
            // not found are adopted.
            foreach (object obj in reader.m_records)
            {
                Table5RowData data = obj as Table5RowData;
                Table5RowData temp = FindFee(data.m_name);
                if (temp != null)
                {
                    // A matched row accumulates only when the other side has a nonzero control
                    // type or a positive total. Its remark is then cleared and it takes the other
                    // side's control type.
                    if (data.m_controlType > 0 || data.m_total > 0)
                    {
                        temp.m_number += data.m_number;
                        temp.m_total += data.m_total;
                        temp.m_remark = "";
                        temp.m_controlType = data.m_controlType;
                        // Only top-level rows that are neither 生产准备费 nor "其中" rows feed the grand
                        // total, as in ReadTab5Data.
                        if (data.m_parentID == 0 && !data.m_name.Equals("生产准备费") && data.m_disname.IndexOf("其中") != 0)
                        {
                            this.m_totalAll += data.m_total;
                        }
                    }
                }
                else
                {
                    // An unmatched top-level row is appended with a fresh FeeID; an unmatched
                    // top-level 生产准备费 or "其中" row is not added. The same object moves across, so
                    // the other reader's row also carries the new IDs.
                    if (data.m_parentID == 0 && !data.m_name.Equals("生产准备费") && data.m_disname.IndexOf("其中") != 0)
                    {
                        data.m_FeeID = nFeeID++;
                        this.m_records.Add(data);
                        this.m_totalAll += data.m_total;
                    }
                    else if (data.m_parentID > 0)
                    {
                        // The child's parent is found in the other reader through that reader's
                        // cursor, then looked up here by name. The child is re-parented to the
                        // local FeeID and inserted right after that parent.
                        reader.m_current = data;
                        Table5RowData obj2 = reader.GetParentNode();
                        temp = FindFee(obj2.m_name);

                        data.m_parentID = temp.m_FeeID;
                        data.m_FeeID = nFeeID++;
                        m_records.Insert(m_records.IndexOf(temp) + 1, data);
                    }
                }
            }
            // Renumbers, since rows were appended or inserted.
            GenerateControlIndexText();
            return true;
        }

        /// <summary>
		/// 写表五显示相关数据到数据库与变量中
		/// </summary>
        public bool WriteTable5DisplayData(OleDbTransaction trans)
        {
            //删除以前的显示表内容
            OleDbCommand cmd = new OleDbCommand("Delete From 表五甲显示表 Where 单项工程ID = " + m_nCurrentSPID, trans.Connection, trans);
            // Replaces the whole display set for this project inside the caller's transaction;
            // nothing is committed here.
            cmd.ExecuteNonQuery();

            string strSql = "";

            //写入数据库单项工程表五甲显示表表
            foreach (Table5RowData data in this.m_records)
            {

                // A total of zero or less counts as zero. When the suppress-zero setting is on,
                // such rows are skipped; otherwise they are written with blank unit and total.
                bool bIsZero = (data.m_total  <= 0);//合价为0

                if (bIsZero && Utility.表五甲不打印合价为0的项) //设置不打印合价为0的项且等于零
                {
                    continue;
                }
				//序号,费用名称,单位,数量,单价,合价,备注

				strSql = "Insert into 表五甲显示表 (单项工程ID,序号,费用名称,单位,数量,单价,合价,备注) Values ({0},'{1}','{2}','{3}','{4}','{5}','{6}','{7}')";				

				// Quantity and unit price are always written empty here. Only number, display
				// name, unit, total and remark carry data.
				strSql = string.Format(strSql, m_nCurrentSPID, SqlText(data.m_index),
					SqlText(data.m_disname),
					bIsZero ? "" : SqlText(data.m_unit),
                    "",
					"",
					bIsZero ? "" : Utility.GetDecimalString(data.m_total,"F02") , //格式化字符串显示合价
					data.m_remark.Replace("'","''"));
				
				cmd = new OleDbCommand(strSql, trans.Connection, trans);
				cmd.ExecuteNonQuery();
			}

			//加入合计值
			strSql = "Insert into 表五甲显示表 (单项工程ID,序号,费用名称,单位,数量,单价,合价,备注) Values ({0},'{1}','{2}','{3}','{4}','{5}','{6}','{7}')";				
				
			// The closing 合计 row shows m_totalAll, which counts top-level rows only, so it can
			// differ from the sum of the printed totals.
			strSql = string.Format(strSql, m_nCurrentSPID,
				"",
				"合计",
				"",
				"",
				"",
                Utility.GetDecimalString(m_totalAll,"F02")   ,
				"");
				
			cmd = new OleDbCommand(strSql, trans.Connection, trans);
            cmd.ExecuteNonQuery();

			return true;
		}

		/// <summary>
		/// 从数据库读取费用
		/// </summary>
		/// <returns></returns>
		public bool ReadData()
		{
			// Reads, then recalculates every row in project mode.
			return ReadData(true);
		}

        public bool GetProjectTable5Data()
        {
            // Reads without recalculating, keeping the stored totals.
            return ReadData(false);
        }

	    private bool ReadData(bool bRead)
		{
            OleDbDataReader reader = null;

            try
            {
                m_records.Clear();
                string strSql = "";
                // Project mode keys rows by 单项工程ID, otherwise by 信息ID; both order by 输出顺序 and then
                // by 费用ID.
                if (GlobalVariant.g_bSPPage)
                    strSql = "Select B.上级费用ID,A.费用ID,A.控制类型,B.费用名称,A.费率值,A.单位,A.数量,A.单价,A.合价,A.备注 From 单项工程表五甲数据项 AS A,单项工程表五费用列表 As B Where A.费用ID = B.ID And A.单项工程ID = B.单项工程ID And A.单项工程ID = " + this.m_nCurrentSPID + " Order by A.输出顺序,A.费用ID ";
                else
                    strSql = "Select B.上级费用ID,A.费用ID,A.控制类型,B.费用名称,A.费率值,A.单位,A.数量,A.单价,A.合价,A.备注 From 单项工程表五甲数据项 AS A,单项工程表五费用列表 As B Where A.费用ID = B.ID And A.信息ID = B.信息ID And A.信息ID = " + this.m_nCurrentSPID + " Order by A.输出顺序,A.费用ID";

                // The connection follows g_bSPPage. m_trans is attached so the read can run while
                // a caller's transaction is open on that connection.
                OleDbCommand cmd = new OleDbCommand(strSql, GlobalVariant.g_bSPPage ? Tool.ConnectionProject : Tool.ConnectionRation, m_trans);
                reader = cmd.ExecuteReader();

                while (reader.Read())
                {
                    Table5RowData tab5 = new Table5RowData();

                    tab5.m_parentID = reader.GetInt32(0);
                    tab5.m_FeeID = reader.GetInt32(1);
                    tab5.m_controlType = reader.GetInt32(2);
                    tab5.m_index = "";
                    if (reader[3] != DBNull.Value)
                    {
                        tab5.m_name = reader.GetString(3);
                    }
                    else
                    {
                        tab5.m_name = "";
                    }

                    if (reader[4] != DBNull.Value)
                    {
                        tab5.m_fee = reader.GetString(4);
                    }
                    else
                    {
                        tab5.m_fee = "";
                    }

                    if (reader[5] != DBNull.Value)
                    {
                        tab5.m_unit = reader.GetString(5);
                    }
                    else
                    {
                        tab5.m_unit = "";
                    }

                    if (reader[6] != DBNull.Value)
                    {
                        tab5.m_number = reader.GetDecimal(6);
                    }
                    else
                    {
                        tab5.m_number = 0;
                    }

                    if (reader[7] != DBNull.Value)
                    {
                        tab5.m_price = reader.GetDecimal(7);
                    }
                    else
                    {
                        tab5.m_price = 0;
                    }

                    if (reader[8] != DBNull.Value)
                    {
                        tab5.m_total = reader.GetDecimal(8);
                    }
                    else
                    {
                        tab5.m_total = 0;
                    }


                    if (reader[9] != DBNull.Value)
                    {
                        tab5.m_remark = reader.GetString(9);
                    }
                    else
                    {
                        tab5.m_remark = "";
                    }
                    m_records.Add(tab5);
                }
                reader.Close();
            }
            catch (Exception e)
            {
                if (reader != null && !reader.IsClosed)
                {
                    reader.Close();
                }
                m_records.Clear();
                CommonForm.ShowExceptionInfoForm(25, "读取表五相关信息出错！", e.Message);
                return false;
            }

            foreach (Table5RowData data in this.m_records)
            {
                // Display names start as the plain names; numbering adds prefixes later.
                data.m_disname = data.m_name;
            }
            if (bRead)
	        {
		        // GenerateFeeDescription returns at once outside project mode.
		        GenerateFeeDescription();
	        }
			return true;
		}

		/// <summary>
		/// Sums direct children only; grandchildren count through their parent's own total. It
		/// supplies the {子项合计} formula variable, so it reads whatever totals the children hold at
		/// that moment.
		/// </summary>
		private decimal GetChildTotal(Table5RowData objParent)
		{
			decimal dTotal = 0.0M;

			ArrayList childs = FindChild(objParent);
			foreach(Table5RowData obj in childs)
			{
				dTotal += obj.m_total ;
			}
			return dTotal ;
		}

		/// <summary>
		/// Linear scan for rows whose parentID equals this row's FeeID; does not move the cursor.
		/// </summary>
		private ArrayList FindChild(Table5RowData objParent) 
		{
			ArrayList list = new ArrayList();
			foreach(Table5RowData obj in this.m_records)
			{
				if(obj.m_parentID == objParent.m_FeeID )
				{
					list.Add(obj);
				}
			}
			return list ;
		}

		/// <summary>
		/// 将表五数据写入数据库
		/// </summary>
		public bool WriteDataTable() 
		{
			// With no transaction, WriteDataTable uses m_trans if it is set, or else opens and
			// commits its own.
			return WriteDataTable(null); 
		}

		/// <summary>
		/// Deletes the record's old value rows, then writes every list row to 单项工程表五甲数据项. Rows
		/// added since the last save also get a 单项工程表五费用列表 entry first.
		/// </summary>
		public bool WriteDataTable(OleDbTransaction trans) 
		{
			bool bNewTrans = (trans == null);
			// Rows whose new flag this attempt cleared; on failure the flag is restored so a retry
			// inserts their fee-list entries again.
			ArrayList clearedRows = new ArrayList();

			try 
			{
				if(bNewTrans == true)
				{
                    if (m_trans == null)
                    {
                        trans = GlobalVariant.g_activeCn.BeginTransaction();
                    }
                    else
                    {
                        trans = m_trans;
                    }
				}

				OleDbCommand cmd = new OleDbCommand("",GlobalVariant.g_activeCn, trans);

				cmd.CommandText = GlobalVariant.g_bSPPage ? 
					string.Format("Delete From 单项工程表五甲数据项 Where 单项工程ID = {0}", this.m_nCurrentSPID) : 
					string.Format("Delete From 单项工程表五甲数据项 Where 信息ID = {0}", this.m_nCurrentSPID);
				
				// Every value row for the key is deleted first, so each list row is re-inserted
				// and 输出顺序 is rebuilt from 1.
				cmd.ExecuteNonQuery();

				int nOutIndex = 1;

				foreach(Table5RowData data in  this.m_records)
				{
					if(data.m_bNewData)
					{
						data.m_bNewData = false;
						clearedRows.Add(data);
						// Outside project mode the fee list takes the row's own FeeID (from
						// AddItem's upward seed); in project mode the database assigns the ID.
						if (!GlobalVariant.g_bSPPage)
						{
							cmd.CommandText = string.Format("Insert Into 单项工程表五费用列表 (ID,信息ID,费用名称,上级费用ID ) Values ({0},{1},'{2}',{3})",
								data.m_FeeID, m_nCurrentSPID, SqlText(data.m_name), data.m_parentID);
						}
						else
						{
							cmd.CommandText = string.Format("Insert Into 单项工程表五费用列表 (单项工程ID,费用名称,上级费用ID ) Values ({0},'{1}',{2})",
								m_nCurrentSPID, SqlText(data.m_name), data.m_parentID);
						}

						cmd.ExecuteNonQuery();

						if (GlobalVariant.g_bSPPage)
						{
							// The new identity replaces the temporary negative FeeID. Children are
							// re-pointed before their own insert, which works because they follow
							// the parent in the list. Example: a new parent -1 with child -2
							// becomes, say, 57, and the child's parentID is 57 when it is written.
							cmd.CommandText = "Select @@IDENTITY";
							int nInsertID = Convert.ToInt32(cmd.ExecuteScalar());
                                         
							ArrayList childs =FindChild(data);
							foreach (Table5RowData chData in childs)
							{
								chData.m_parentID = nInsertID;
							}
							data.m_FeeID  = nInsertID;
						}
					}

					// 输出顺序 takes nOutIndex, so the saved order is the list order, which ReadData
					// sorts by.
					cmd.CommandText = string.Format(
                        (GlobalVariant.g_bSPPage ? "Insert into 单项工程表五甲数据项 (单项工程ID,费用ID,控制类型,费率值,单位,数量,单价,合价,备注,输出顺序) Values ({0},{1},{2},'{3}','{4}',{5},{6},{7},'{8}',{9})" 
						: "Insert into 单项工程表五甲数据项 (信息ID,费用ID,控制类型,费率值,单位,数量,单价,合价,备注,输出顺序) Values ({0},{1},{2},'{3}','{4}',{5},{6},{7},'{8}',{9})") , 
						 m_nCurrentSPID , data.m_FeeID , data.m_controlType , SqlText(data.m_fee) , SqlText(data.m_unit) , data.m_number , data.m_price , data.m_total 
						, data.m_remark.Replace("'","''") , nOutIndex ++ ); 

					cmd.ExecuteNonQuery();
				}

				// A transaction passed in, or held in m_trans, is left for its owner to commit.
				if(bNewTrans == true)
				{
					if(m_trans == null) 
					{
						trans.Commit();
					}
				}
			} 
			catch (Exception e) 
			{
				foreach (Table5RowData row in clearedRows)
				{
					row.m_bNewData = true;
				}
				// With a caller's transaction the exception propagates unchanged. Otherwise a
				// locally opened transaction is rolled back and the error is shown.
				if (!bNewTrans)
				{
					throw;
				}

				if(trans != null)
				{
					try
					{
                        if (m_trans == null)
						    trans.Rollback();
					}
					catch (Exception) 
					{
					}
				}


                CommonForm.ShowExceptionInfoForm(26, "写表五相关信息出错！", e.Message);
				return false;
			}

			return true;
		}

		/// <summary>
		/// Unit price for the display table. Manual rows, rows with a quantity at or near zero, and
		/// 生产准备费 keep the raw price; the others go through GARLETORMath.Round with 4 places.
		/// </summary>
		private decimal GetPrice(Table5RowData obj)
		{
			if(obj.m_controlType == 0 || obj.m_number <= 0.000000000001M)
			{
				return obj.m_price ;
			}

			if(obj.m_name == "生产准备费")
			{
				return obj.m_price;
			}

			return GARLETORMath.Round(obj.m_price , 4);
		}

		/// <summary>
		/// 转义SQL字符串中的单引号
		/// </summary>
		private static string SqlText(string value)
		{
			// A null value stays null, and string.Format renders it as an empty field.
			return value == null ? null : value.Replace("'", "''");
		}

		/// <summary>
		/// 将表五内容显示相关存入数据库
		/// 如果(m_trans == null) 写入数据库并提交
        /// 否则由调用者后续提交
		/// </summary>
		/// <returns>是否成功</returns>
		public bool WriteDiaplayData()
		{
		    // Outside project mode nothing is written to the database; the values only go into the
		    // variable list.
		    if (!GlobalVariant.g_bSPPage)
		    {
		        SaveAllDataToVariant();
				return true;
		    }

            OleDbTransaction trans = null;

			try
			{
			    // Same ownership rule as WriteDataTable: a local transaction is opened and
			    // committed only when m_trans is null.
			    if (m_trans == null)
			    {
			        trans = GlobalVariant.g_activeCn.BeginTransaction();
			    }
			    else
			    {
			        trans = m_trans;
			    }

                //删除以前的显示表内容
                string strSql = GlobalVariant.g_bSPPage ? 
					string.Format("Delete From 表五甲显示表 Where 单项工程ID = {0}", this.m_nCurrentSPID) : 
					string.Format("Delete From 表五甲显示表 Where 信息ID = {0}", this.m_nCurrentSPID);

                OleDbCommand cmd = new OleDbCommand(strSql, GlobalVariant.g_activeCn, trans);
                cmd.ExecuteNonQuery();

                //写入数据库单项工程表五甲显示表表
                 strSql = "";

                 // isEmpty is true when a 工程质量监督费 row exists with a positive total. Only then are
                 // "其中" rows, and a nonzero 生产准备费, printed with their totals in parentheses, such
                 // as "(1234.00)". FindFee also moves the cursor here.
                 Table5RowData obj = FindFee("工程质量监督费");
                 bool isEmpty = obj != null && (obj.m_total > 0);

                 int index = 0;
                 // Holds the suppress-zero setting. When it is on, printed numbers are reassigned
                 // consecutively, because skipped rows would leave gaps. Example: numbers "1.",
                 // "2." and "3." where the second row is zero print as "1." and "2.".
                 bool bTable5CanPrintZero = Utility.表五甲不打印合价为0的项;

                foreach (Table5RowData data in this.m_records)
                {
                    bool bIsFillRemarkEmpTy = (((data.m_disname.IndexOf("其中") >= 0)
                         || (data.m_name.Equals("生产准备费") && !data.m_total.Equals(0)))
                        && (isEmpty));
                     string strLeftBlank = (bIsFillRemarkEmpTy? "(" : "");
                     string strRightBlank = (bIsFillRemarkEmpTy? ")" : "");

                     if (GlobalVariant.g_bSPPage)
                     {
                         bool bIsZero = (data.m_total <= 0.0M);//合价为0

                         if (bIsZero && Utility.表五甲不打印合价为0的项) //设置不打印合价为0的项且等于零
                         {
                             continue;
                         }

                         string m_indexStr = "";

                         if (bTable5CanPrintZero) //不打印合价为0的项时重新编号
                         {
                             // Rows with an empty number, such as children and "其中" rows, stay
                             // unnumbered.
                             if (data.m_index.Length > 0)
                             {
                                 m_indexStr = ((++index) + ".");
                             }
                         }
                         else
                         {
                             m_indexStr = data.m_index;
                         }
                         strSql = "Insert into 表五甲显示表 (单项工程ID,序号,费用名称,单位,数量,单价,合价,备注) Values ({0},'{1}','{2}','{3}','{4}','{5}','{6}','{7}')";
                         // Zero rows print only number and name. Quantity and price use "g0", and
                         // the price comes from GetPrice.
                         strSql = string.Format(strSql, m_nCurrentSPID, SqlText(m_indexStr),
                             SqlText(data.m_disname),
                             bIsZero ? "" : SqlText(data.m_unit),
                             bIsZero ? "" : Utility.GetDecimalString(data.m_number, "g0"),
                             bIsZero ? "" : Utility.GetDecimalString(GetPrice(data), "g0"),
                             bIsZero ? "" : (strLeftBlank + Utility.GetDecimalString(data.m_total, "F02") + strRightBlank), //格式化字符串显示合价
                             bIsZero ? "" : data.m_remark.Replace("'", "''"));
                     }
                     else
                     {
                         strSql = "Insert into 表五甲显示表 (信息ID,序号,费用名称,单位,数量,单价,合价,备注) Values ({0},'{1}','{2}','{3}','{4}','{5}','{6}','{7}')";
                         strSql = string.Format(strSql, m_nCurrentSPID, SqlText(data.m_index),
                             SqlText(data.m_disname),
                             SqlText(data.m_unit),
                             Utility.GetDecimalString(data.m_number, "g0"),
                             Utility.GetDecimalString(data.m_controlType == 0 ? data.m_price : data.m_number == 0.0M ? data.m_price :
                             data.m_total / data.m_number, "g0"),
                             strLeftBlank + Utility.GetDecimalString(data.m_total, "F02") + strRightBlank, //格式化字符串显示合价
                             data.m_remark.Replace("'", "''"));
                     }
                                        
                    cmd = new OleDbCommand(strSql, GlobalVariant.g_activeCn, trans);
                    cmd.ExecuteNonQuery();
                }

	            if (GlobalVariant.g_bSPPage)
	            {
                    //加入合计值
                    strSql = "Insert into 表五甲显示表 (单项工程ID,序号,费用名称,单位,数量,单价,合价,备注) Values ({0},'{1}','{2}','{3}','{4}','{5}','{6}','{7}')";

	                strSql = string.Format(strSql, m_nCurrentSPID,
	                                       "",
	                                       "合计",
	                                       "",
	                                       "",
	                                       "",
	                                       Utility.GetDecimalString(m_totalAll, "F02"),
	                                       "");
	            }
	            else
	            {
	                //加入合计值
	                strSql = "Insert into 表五甲显示表 (信息ID,序号,费用名称,单位,数量,单价,合价,备注) Values ({0},'{1}','{2}','{3}','{4}','{5}','{6}','{7}')";

	                strSql = string.Format(strSql, m_nCurrentSPID,
	                                       "",
	                                       "合计",
	                                       "",
	                                       "",
	                                       "",
	                                       Utility.GetDecimalString(m_totalAll, "F02"),
	                                       "");
	            }

	            cmd = new OleDbCommand(strSql, GlobalVariant.g_activeCn, trans);
                cmd.ExecuteNonQuery();

                if (m_trans == null)
                {
                    trans.Commit();
                }
            }
            catch (Exception e)
            {
                if (trans != null)
                {
                    try
                    {
                        if (m_trans == null)
                        {
                            trans.Rollback();
                        }
                    }
                    catch (Exception)
                    {
                    }
                }

                CommonForm.ShowExceptionInfoForm(27, "写表五相关显示信息出错！", e.Message);
                return false;
            }
		    // Variables are refreshed only after a successful write; the error path returns before
		    // this line.
		    SaveAllDataToVariant();
            return true;
        }

        /// <summary>
        /// 将数据存入变里
        /// </summary>
        public void SaveAllDataToVariant()
        {
            //加到ABC各自的变量表
            foreach (Table5RowData data in m_records)
            {
                // Each row's total becomes a variable under its m_name, so later formulas can
                // reference other fees by name.
                m_varList.Add(data.m_name, data.m_total, DataType.dtDecimal, m_nCurrentSPID);
            }

            // The grand total is stored as 国内工程建设其它费.
            m_varList.Add("国内工程建设其它费", m_totalAll, DataType.dtDecimal , m_nCurrentSPID);
        }

		/// <summary>
		/// Evaluation without the material-cost adjustment.
		/// </summary>
		private decimal ParseFunction(Table5RowData obj) 
		{
			return ParseFunction(obj, false);
		}

        /// <summary>
        /// Reads 默认值 from R_工程监理费费率表 for the given 工程区分 and the project's 费率库ID; ParseFunction
        /// passes -2 for 专业调整系数 and -3 for 工程复杂程度调整系数. Any failure, including no matching row,
        /// yields 1, which leaves a product unchanged.
        /// </summary>
        private decimal Get施工监理服务收费系数(int n工程区分)
        {
            try
            {
                int nDBaseID = m_varList.GetIntValue("费率库ID", m_nCurrentSPID);
                using (OleDbDataReader reader = Tool.GetRationReader("Select 默认值 From R_工程监理费费率表 Where 工程区分=" + n工程区分
                    + " And 定额库ID=" + nDBaseID))
                {
                    reader.Read();
                    return Convert.ToDecimal(reader[0]);
                }

            }
            catch
            {
            }
            return 1;
        }

        private decimal Get施工监理服务高程系数()
        {
            try
            {
                int nIndex = 0;
                // The 高原地区 value is used as the row ID only when 正常施工条件 equals 1; otherwise row 0
                // is read. A failed lookup yields 1.
                if (m_varList.GetIntValue("正常施工条件", m_nCurrentSPID) == 1)
                {
                    nIndex = m_varList.GetIntValue("高原地区", m_nCurrentSPID);
                }
                int nDBaseID = m_varList.GetIntValue("费率库ID", m_nCurrentSPID);
                using (OleDbDataReader reader = Tool.GetRationReader("Select 默认值 From R_工程监理费费率表 Where 工程区分=-4 And 定额库ID=" + nDBaseID
                    + " And ID=" + nIndex))
                {
                    reader.Read();
                    return Convert.ToDecimal(reader[0]);
                }
            }
            catch
            {
            }
            return 1;

        }

        /// <summary>
        /// Computes the construction-supervision base fee from the rows with 工程区分 -1 in the
        /// project's rate library. Any failure, such as an empty table or no matching band, returns
        /// 0.
        /// </summary>
        private decimal Get施工监理服务收费基价()
        {
            try
            {
                using (DataTable table = new DataTable())
                {
                    int nDBaseID = m_varList.GetIntValue("费率库ID", m_nCurrentSPID);
                    using (OleDbDataAdapter adapt = Tool.GetRationDataAdapter("Select * From R_工程监理费费率表 Where 工程区分=-1 And 定额库ID=" + nDBaseID))
                    {
                        adapt.Fill(table);
                    }
                    decimal dZJF = m_varList.GetDecimalValue("建筑安装工程费", m_nCurrentSPID);
                    decimal dSB = m_varList.GetDecimalValue("国内需要安装设备费", m_nCurrentSPID);
                    dSB += m_varList.GetDecimalValue("国内不需要安装设备费", m_nCurrentSPID);

                    //计费额=建筑安装工程费+设备安装工程费（设备购置费）
                    decimal dRes = dZJF + dSB;
                    //用这个计费额后计算出的监理费与工程费的比值不得超过4/10。
                    //如果，大于，则使用新的计费额
                    decimal dJFE = dRes;
                    // When equipment exceeds 40% of the combined base, the base becomes the larger
                    // of 建筑安装工程费 + 0.4 × equipment and 建筑安装工程费 / 0.6. Example: 100 and 100 give
                    // 200. Since 100 > 80, the candidates are 140 and 166.67, and the base is
                    // 166.67.
                    if (dSB > dRes * 0.4M)
                    {
                        dJFE = dZJF + dSB * 0.4M;

                        decimal dJFE0 = dZJF / 0.6M;
                        dJFE = Math.Max(dJFE, dJFE0);
                    }
                    // The 施工监理费计费额浮动 adjustment is added afterwards, and a negative result is
                    // clamped to 0.
                    dJFE = dJFE + m_varList.GetDecimalValue("施工监理费计费额浮动", m_nCurrentSPID);
                    if (dJFE < 0) //为负数，则为0
                    {
                        dJFE = 0;
                    }

                    decimal dFees = 0;

                    //跟费表一比较，计算监理费
                    DataView view = table.DefaultView;
                    // Sorting bands by ID makes the first and last rows the bottom and top bands.
                    // Band bounds are multiplied by 10000 before they are compared with the base.
                    view.Sort = "ID";

                    // Below the first band's upper bound, or above the last band's lower bound,
                    // the fee is the base times that band's 默认值.
                    if (dJFE < Convert.ToDecimal(view[0]["费大值"]) * 10000) //小于最小值，固定费率（小于等于）
                    {
                        dFees = dJFE * Convert.ToDecimal(view[0]["默认值"]);
                    }
                    else if (dJFE > Convert.ToDecimal(view[view.Count - 1]["费小值"]) * 10000) //如果大于最大值，用最大的费率（大于）
                    {
                        dFees = dJFE * Convert.ToDecimal(view[view.Count - 1]["默认值"]);
                    }
                    else //采用不同的值，算内差
                    {
                        decimal d计费额 = dJFE / 10000;
                        // Picks the band with 费小值 ≤ base/10000 < 费大值. If no band matches, view[0]
                        // throws and the method returns 0.
                        view.RowFilter = "费小值<=" + d计费额 + " And 费大值>" + d计费额;

                        if (Utility.工程监理费费率使用内差法计算)
                        {
                            decimal d1 = Convert.ToDecimal(view[0]["费率小值"]) * 10000;
                            decimal d2 = Convert.ToDecimal(view[0]["费率大值"]) * 10000;
                            decimal d3 = Convert.ToDecimal(view[0]["费小值"]) * 10000;
                            decimal d4 = Convert.ToDecimal(view[0]["费大值"]) * 10000;

                            // Linear interpolation between the band's fee ends. Example: bounds
                            // 500–1000 and fees 16.5–30.1 scale to 5,000,000–10,000,000 and
                            // 165,000–301,000. A base of 7,500,000 then gives 165,000 + 136,000 /
                            // 5,000,000 × 2,500,000 = 233,000.
                            dFees = d1 + (d2 - d1) / (d4 - d3) * (dJFE - d3);
                        }
                        else
                        {
                            // Without interpolation, the band's 默认值 × 10000 is a flat fee, not a
                            // rate.
                            dFees = Convert.ToDecimal(view[0]["默认值"]) * 10000;
                        }
                    }

                    return dFees;
                }
            }
            catch
            {
            }
            return 0;
        }

        /// <summary>
        /// Evaluates a row's formula text against named values. Types 0 and 1 return at once, and
        /// an empty formula gives 0. Parse errors, unknown variables and calculation errors are
        /// shown in a message box rather than thrown. b替换国内材料费 adjusts one material-related
        /// variable before evaluation.
        /// </summary>
        private decimal ParseFunction(Table5RowData obj, bool b替换国内材料费)
        {
            if (obj.m_controlType == 0)
            {
                return 0;
            }

            if (obj.m_controlType == 1)
            {
                return obj.m_price;
            }

            if (!obj.Is公式)
            {
                throw new Exception("系统设定被不正当修改！");
            }

            if (obj.m_fee.Length == 0)
            {
                return 0;
            }

            FormulaParser parser = new FormulaParser(obj.m_fee);
            if (parser.Parse() == FormulaParser.ParseStatusEnum.preStatusError)
            {
                MessageBox.Show("计算公式错误！请在表五甲控制表中重新输入合法计算公式！", GlobalVariant.TitleString ,
                    MessageBoxButtons.OK , MessageBoxIcon.Error);
                return 0;
            }

            FormulaParser.MapVariable2Value map = new FormulaParser.MapVariable2Value();

            StringCollection variables = parser.Variables;
            //解析变量
            bool b替换 = false;
            // The adjustment targets 国内主要材料费 when the formula uses it. Otherwise it targets the
            // first of 建筑安装工程费 or 工程费 met while walking the variables, and b替换 keeps it to one.
            // Example: "工程费*费率" adjusts 工程费, while "国内主要材料费+工程费" adjusts only 国内主要材料费.
            bool b国内替换标记 = b替换国内材料费 && variables.Contains("国内主要材料费");
            foreach (string str in variables)
            {
               
                // 单价 and 费率 both bind to m_price, and 数量 to m_number, so a formula works with the
                // row's own edited inputs.
                if (str == "单价" || str == "费率")
                {
                    map[str] = obj.m_price;
                    continue;
                }
                if (str == "数量")
                {
                    map[str] = obj.m_number;
                    continue;
                }

                if (str == "施工监理服务收费基价")
                {
                    map[str] = Get施工监理服务收费基价();
                }
                else if (str == "专业调整系数")
                {
                    map[str] = Get施工监理服务收费系数(-2);
                }
                else if (str == "工程复杂程度调整系数")
                {
                    map[str] = Get施工监理服务收费系数(-3);
                }
                else if (str == "高程调整系数")
                {
                    map[str] = Get施工监理服务高程系数();
                }
                else if (str == "{子项合计}")
                {
                    // Current totals of the direct children; see GetChildTotal.
                    map[str] = GetChildTotal(obj);
                }
                else
                {
                    try
                    {
                        decimal dValue = m_varList.GetDecimalValue(str, m_nCurrentSPID);
                        bool bIsReplace = false;
                        if (b替换国内材料费 && !b替换)
                        {
                            if (b国内替换标记 && str == "国内主要材料费")
                            {
                                b替换 = true;
                                // 国内主要材料费 gains 国内主要材料费转设备 and loses 国内主要材料仅计算不考虑税率部分.
                                dValue += m_varList.GetDecimalValue("国内主要材料费转设备", m_nCurrentSPID);
                                dValue -= m_varList.GetDecimalValue("国内主要材料仅计算不考虑税率部分", m_nCurrentSPID);
                                bIsReplace = true;
                            } else if (!b国内替换标记)
                            {
                                if (str == "建筑安装工程费" || str == "工程费")
                                {
                                    b替换 = true;
                                    bIsReplace = true;
                                }
                            }
                        }

                        if (bIsReplace)
                        {
                            // For each material source (利库, 局供, 自筹), the amount is added when it
                            // is outside the main material cost but should count toward 表五 fees,
                            // and subtracted in the opposite case. When both settings agree, the
                            // value is left alone.
                            if (!Utility.利库材料费计入主材费 && Utility.利库材料计算表五相关费用) //不在工程造价中
                            {
                                dValue += m_varList.GetDecimalValue("国内利库材料费", m_nCurrentSPID);
                            }
                            else if (Utility.利库材料费计入主材费 && !Utility.利库材料计算表五相关费用) //在工程造价中
                            {
                                dValue -= m_varList.GetDecimalValue("国内利库材料费", m_nCurrentSPID);
                            }

                            if (!Utility.局供材料费计入主材费 && Utility.局供材料计算表五相关费用) //不在工程造价中
                            {
                                dValue += m_varList.GetDecimalValue("国内局供材料费", m_nCurrentSPID);
                            }
                            else if (Utility.局供材料费计入主材费 && !Utility.局供材料计算表五相关费用) //在工程造价中
                            {
                                dValue -= m_varList.GetDecimalValue("国内局供材料费", m_nCurrentSPID);
                            }

                            if (!Utility.自筹材料费计入主材费 && Utility.自筹材料计算表五相关费用) //不在工程造价中
                            {
                                dValue += m_varList.GetDecimalValue("国内自筹材料费", m_nCurrentSPID);
                            }
                            else if (Utility.自筹材料费计入主材费 && !Utility.自筹材料计算表五相关费用) //在工程造价中
                            {
                                dValue -= m_varList.GetDecimalValue("国内自筹材料费", m_nCurrentSPID);
                            }
                        }
                        map[str] = dValue;
                    }
                    catch (Exception)
                    {
                        // A missing variable aborts the whole formula with 0 after a message.
                        MessageBox.Show("计算公式错误！找不到变量 '" + str + "'！\n请在表五甲控制表中重新输入合法计算公式", 
                            GlobalVariant.TitleString,
                            MessageBoxButtons.OK , MessageBoxIcon.Error);
                        return 0;
                    }
                }
            }

            decimal dRes;
            // On a calculation error the message is shown, and dRes is returned as Calculate left
            // it.
            if (!parser.Calculate(out dRes, map))
            {
                MessageBox.Show("计算公式错误:" + parser.ErrorInfo + "！\n请在表五甲控制表中重新输入合法计算公式", GlobalVariant.TitleString,
                 MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return dRes;
        }

		/// <summary>
		/// 处理非公式的控制类型：清零或按费用数值设置合价
		/// </summary>
		/// <returns>已处理(或不是公式)返回true</returns>
		private static bool TreatNonFormula(Table5RowData obj, bool bClear)
		{
			// bClear zeroes quantity, price and total and reports the row as handled.
			if (bClear)
			{
				obj.m_number = 0 ;
				obj.m_price = 0 ;
				obj.m_total = 0 ;
				return true;
			}
			// Type 1: the fixed amount is parsed from m_fee, and unparsable text leaves 0.
			// Quantity becomes 1 and price 0, so the row prints as a lump sum.
			if (obj.m_controlType == 1)
			{
				decimal dTotal = 0.0M ;
				obj.m_number = 1;
				try 
				{
					dTotal = decimal.Parse(obj.m_fee); 
				} 
				catch(Exception) 
				{
				}
				obj.m_price = 0 ;
				obj.m_total = GARLETORMath.Round(dTotal, 2) ;
				return true;
			}
			// Types 2 and 3 return false, so the caller evaluates the formula; any other type
			// returns true and stays untouched.
			return !obj.Is公式;
		}

		/// <summary>
		/// Recomputes one row's total according to its name. Every branch except 施工队伍调遣费 first lets
		/// TreatNonFormula clear type-0 rows and settle type-1 rows. Formula failures are
		/// swallowed, leaving the previous total.
		/// </summary>
		private void TreatOneRecord(Table5RowData obj)
		{
			switch (obj.m_name)
			{
				// No recalculation for this row here.
				case "施工队伍调遣费" :
					break;
				case "建设用地及综合赔补费" : 
				case "研究试验费" : 
				case "勘察设计费" : 
				case "生产准备费" : 
				case "供电贴费" : 
				case "技工调遣费" : 
				case "大型施工机械调遣费" : 
				case "建设期投资贷款利息" : 
				case "工程质量监督费" : 
				case "运土费" : 
				case "施工项目承包费" : 
				case "其他费用" : 
				case "定额编制管理费" : 
					if (TreatNonFormula(obj, obj.m_controlType == 0))
					{
						return;
					}
				    bool bProcessedByHand = false;
				    // With the 进一法 setting, the 生产准备费 formula is evaluated with 单价 set to 1.0.
				    // That head count is raised by GARLETORMath.IncreaseRound to a whole number
				    // and only then multiplied by the price. Example: "单价*工程费/1000000" with 工程费
				    // 2,300,000 gives 2.3, which becomes 3; at a price of 5000 the total is 15000.
				    if (obj.m_name == "生产准备费" && Utility.生产准备费人数按进一法计算)
				    {
				        //生产准备费人数按进一法计算
				        string strOldFee = obj.m_fee;
				        string strFee = strOldFee.Replace(" ", string.Empty);
				        //人数公式一般是这样 单价 * 工程费 / 1000000
				        if (strFee.IndexOf("单价") != -1)
				        {
				            obj.m_fee = strFee.Replace("单价", "1.0"); //先把单价替换为1.0
				            try
				            {
				                decimal dTemp = GARLETORMath.IncreaseRound(ParseFunction(obj, false), 0); //进一法
				                dTemp = decimal.Multiply(dTemp, obj.m_price); //然后再乘以单价
				                obj.m_total = GARLETORMath.Round(dTemp, 2);
				                bProcessedByHand = true; //已经手动计算
				            }
				            catch
				            {
				            }
				            // The original formula text is restored whether or not the evaluation
				            // succeeded.
				            obj.m_fee = strOldFee;
				        }
				    }
				    if (!bProcessedByHand)
				    {
				        try
				        {
				            // 定额编制管理费 and 工程质量监督费 evaluate with the material-cost adjustment; the
				            // other names in this group evaluate without it.
				            obj.m_total = GARLETORMath.Round(ParseFunction(obj, obj.m_name == "定额编制管理费" || obj.m_name == "工程质量监督费"), 2);
				        }
				        catch (Exception)
				        {
				        }
				    }
				    break;
				case "工程监理费" :
					if (TreatNonFormula(obj, obj.m_controlType == 0))
					{
						return;
					}
				    //有一个只要引用了工程监理费变量就有重复的
				    if (obj.m_fee.IndexOf("设计监理费") >= 0 || obj.m_fee.IndexOf("施工监理费") >= 0)
				    {
				        // A 工程监理费 row whose formula refers to 设计监理费 or 施工监理费 is zeroed, because
				        // those rows carry the amount themselves.
				        obj.m_number = obj.m_price = obj.m_total = 0;
				        return;
				    }
				    // 工程费 is recomputed first, so the formula sees current project costs.
				    GetProjectFeeVariant();
				    try
				    {
				        obj.m_total = GARLETORMath.Round(ParseFunction(obj, true), 2);
				    }
				    catch (Exception)
				    {
				    }
				    break;
				case "工程监理费(设计)" :
				case "工程监理费（设计）" :
				case "工程监理费设计" : 
				case "设计监理费" :
				case "工程监理费(施工)" :
				case "工程监理费（施工）" :
				case "工程监理费施工" : 
				case "施工监理费" :
					if (TreatNonFormula(obj, obj.m_controlType == 0))
					{
						return;
					}
				    GetProjectFeeVariant();
				    try
				    {
				        obj.m_total = GARLETORMath.Round(ParseFunction(obj, true), 2);
				    }
				    catch (Exception)
				    {
				    }
				    break;
                case "成建制普工调遣费" : 
					// The row is also cleared when the 成建制普工参与施工 flag is false.
					if (TreatNonFormula(obj, obj.m_controlType == 0 || !m_varList.GetBoolValue("成建制普工参与施工", m_nCurrentSPID)))
					{
						return;
					}
					try
					{					
						obj.m_total  = GARLETORMath.Round(ParseFunction(obj), 2);
					}
					catch (Exception) 
					{
					}		
					break;
				case "建设单位管理费" : 
					if (TreatNonFormula(obj, obj.m_controlType == 0))
					{
						return;
					}
				    // 费率计算百分比 is set from one of two percentages according to the 筹建机构 flag, so
				    // the formula can refer to it.
				    if (m_varList.GetBoolValue("筹建机构", m_nCurrentSPID))
				    {
				        m_varList.Add("费率计算百分比",
				                      m_varList.GetDecimalValue("建设单位管理费委托监理百分比", m_nCurrentSPID),
				                      DataType.dtDecimal, m_nCurrentSPID);
				    }
				    else
				    {
				        m_varList.Add("费率计算百分比",
				                      m_varList.GetDecimalValue("建设单位管理费不委托监理百分比", m_nCurrentSPID),
				                      DataType.dtDecimal, m_nCurrentSPID);
				    }
				        
				    GetProjectFeeVariant();
					try 
					{
						obj.m_total  = GARLETORMath.Round(ParseFunction(obj, true), 2);
					}
					catch (Exception) 
					{
					}
				    break;
				default:
					//自定义公式
					if (TreatNonFormula(obj, obj.m_controlType == 0))
					{
						return;
					}
					try
					{
						// Fees added by the user evaluate without the material-cost adjustment.
						obj.m_total  = GARLETORMath.Round(ParseFunction(obj), 2);
					}
					catch (Exception) 
					{
					}
					break;
			}
		}

		/// <summary>
		/// Runs in project mode only. Rows are processed in list order, so a parent using {子项合计}
		/// sees its children's totals from before this pass. When called from TreatTableData, the
		/// roll-up that follows replaces parent totals with the children's sum.
		/// </summary>
		private void GenerateFeeDescription()
		{
			if (!GlobalVariant.g_bSPPage)
			{
				return;
			}

			foreach(Table5RowData data in this.m_records)
			{
				TreatOneRecord(data);
			}
		}

		/// <summary>
		/// 从表五数据树中找出所有叶子节点结点，根据公式计算相关值。
		/// 此方法用于已经读入表五数据，需更新数据
		/// </summary>
		/// <returns>成功返回true, 失败返回false</returns>
		private bool CalAllLeafValue() 
		{
            //执行一次，让数据想关可见
			if(GetRoot() == false)
			{
				return false;
			}

            int nCounter = 0;

			foreach(Table5RowData data in this.m_records)
			{
				this.m_current = data ;
				this.m_curIndex = nCounter;
				// Only rows with no later child are computed. Type 0 becomes number × price,
				// formula rows are evaluated with errors reported, and type 1 rows are left as
				// they are.
				if (HasChild() == false) 
				{
					if(m_current.m_controlType == 0) 
					{
						m_current.m_total  = GARLETORMath.Round(m_current.m_number * m_current.m_price ,2) ;
					}
					else if(m_current.Is公式 == true) 
					{
						try
						{					
							m_current.m_total  = GARLETORMath.Round(ParseFunction(m_current), 2);
						}
						catch (Exception e) 
						{
							CommonForm.ShowExceptionInfoForm(28, "计算表五相关信息出错！", e.Message);
						}		
					}
						
				}
				nCounter ++ ;
			}
			return true ;
		}

		public bool TreatTableData(bool bCalFunction)
		{
		    // Full recalculation. It refreshes the separate-listing flag and, when asked, reloads
		    // default rates and remarks through RefreshStructData. It then evaluates every row,
		    // numbers the rows and rolls child totals into parents in one tree walk. Returns false
		    // for an empty list.
		    m_bSingleCal = m_varList.GetBoolValue("工程质量监督费单独计列", m_nCurrentSPID);
            //计算变量值
            if (bCalFunction)
            {
                RefreshStructData();
            }
		    
		    GenerateFeeDescription();

            //执行一次，让数据想关可见
            if (GetRoot() == false)
            {
                return false;
            }

            this.m_current.m_index = "";
            const int nLevel = 0;
            const int nIndex = 1;
            decimal dTotalAll = 0;
            // The walk starts at the first row as level 0, number 1, and follows its siblings, so
            // the first row must be top-level.
            if (TreatLoopBrotherData(this.m_current, nLevel, nIndex, ref dTotalAll) == false)
            {
                return false;
            }

            Table5RowData Fee = FindFee("生产准备费");
            if (Fee != null)
            {
                // 生产准备费 is part of dTotalAll but is taken out of the grand total. Example:
                // top-level totals of 100, 50 and 生产准备费 20 give 170, minus 20, so 150.
                m_totalAll = GARLETORMath.Round(dTotalAll - Fee.m_total, 2);
            }
            else
            {
                m_totalAll = GARLETORMath.Round(dTotalAll, 2);
            }

            return true;
		}

		private bool TreatLoopBrotherData(Table5RowData data, int nLevel, int nIndex, ref decimal dRes)
		{
			// Recursive walk over one sibling chain, entered with m_current equal to data. It
			// numbers the row, and recursing into the first child's chain makes the parent's total
			// the rounded sum of its children. The row is added to dRes unless its display name
			// contains "其中", then the walk recurses to the next sibling. The cursor is restored
			// after each recursion because the helpers move it.
			int nOldIndex = this.m_curIndex ;
			Table5RowData obj = this.m_current ;

			//1. 设置父子关系各自的index.
			data.m_index = GetLevelNO(nLevel, nIndex);

			//2. 若还有子  计算子的结果
			Table5RowData objChild = GetFirstChildNode();
			if(objChild != null) 
			{
				decimal dChildRes = 0;
				// dChildRes collects only this chain of children, so each parent receives exactly
				// its own children's sum and its formula total is overwritten.
				TreatLoopBrotherData(objChild, nLevel + 1, 1, ref dChildRes);
				
				this.m_current = obj ;
				this.m_curIndex = nOldIndex ;

				m_current.m_total = GARLETORMath.Round(dChildRes , 2) ;
			}
			
			//3. 统计父节点  
            if (m_current.m_disname.IndexOf("其中") < 0)
			{
				// "其中" rows are shown but not added, since their amount is already part of another
				// row.
				dRes += m_current.m_total ;
			}

            bool bIsGCFee = false;

            if(m_current.m_name.IndexOf("工程质量监督费") >= 0)
            {
                bIsGCFee = true;
            }

			//4. 处理兄弟
			Table5RowData objNext = GetNextBrotherNode();
			if(objNext == null)
			{
                return true;
			}

            // A quality-supervision row that is not listed separately passes its number on, so the
            // next sibling reuses it. Example: siblings A, 工程质量监督费 and C are numbered "1.", "" and
            // "2.".
            if(bIsGCFee && !m_bSingleCal)
            {
                TreatLoopBrotherData(objNext, nLevel , nIndex , ref dRes );
            }
            else
            {
                TreatLoopBrotherData(objNext, nLevel , nIndex + 1 , ref dRes );
            }
			
			this.m_current = obj ;
			this.m_curIndex = nOldIndex ;

			return true;
		}

		private Table5RowData GetParentNode()
		{
			// Parent of m_current, or null for a top-level row or a missing parent; the cursor
			// does not move.
			if(this.m_current.m_parentID <= 0)
			{
				return null;
			}
			foreach(Table5RowData obj in this.m_records )
			{
				if(obj.m_FeeID == this.m_current.m_parentID )
				{
					return obj;
				}
			}
			return null;
		}

		private Table5RowData GetFirstChildNode()
		{
			// Finds the first row anywhere in the list whose parentID is m_current's FeeID and
			// moves the cursor onto it. When there is none, it returns null and leaves the cursor
			// where it was.
			int nCounter = 0;
			foreach(Table5RowData obj in this.m_records )
			{
				if(obj.m_parentID == this.m_current.m_FeeID)
				{
					this.m_curIndex = nCounter;
					this.m_current = obj ;
					return this.m_current;
				}
				nCounter ++;
			}
			return null;
		}

		public bool HasChild(string name)
		{
			// FindFee moves the cursor onto the named row, so GetFirstChildNode then looks for
			// that row's children. On success the cursor is left on the first child.
			Table5RowData data = FindFee(name);
			if(data == null) 
			{
				return false;
			}

			if(GetFirstChildNode() == null)
			{
				return false;
			}
			return true;
		}

		public bool IsChild(string strName)
		{
			// True when the named row's parent ID is above 0; FindFee leaves the cursor on that
			// row.
			Table5RowData data = FindFee(strName);
			if(data == null) 
			{
				return false;
			}

			return data.m_parentID > 0;		
		}

		private Table5RowData GetNextBrotherNode() 
		{
			// Scans forward from the cursor for the next row with the same parentID, stepping over
			// the current row's descendants, and moves onto it. Earlier rows are never found.
			for(int i = this.m_curIndex + 1 ; i < this.m_records.Count ; i++ )
			{
				Table5RowData obj = (Table5RowData)this.m_records[i] ;
				if(obj.m_parentID == this.m_current.m_parentID) 
				{
					m_current = obj ;
					m_curIndex = i ;
					return m_current;
				}
			}
			return null ;
		}

		public bool HasChild() 
		{
			// Forward-only check for a direct child after the cursor; the cursor does not move.
			for(int i = this.m_curIndex + 1 ; i < this.m_records.Count ; i++ )
			{
				Table5RowData obj = (Table5RowData)this.m_records[i] ;
				if(obj.m_parentID == this.m_current.m_FeeID) 
				{
					return true ;
				}
			}
			return false; 
		}



		private Table5RowData FindFee(string name)
		{
			// Returns the first row whose m_name compares equal with string.CompareTo and moves
			// the cursor onto it; many callers rely on that move. It matches m_name rather than
			// the display name, so prefixes such as "(1)." or "其中:" on m_disname do not affect it.
			int nCounter = 0;
			foreach(Table5RowData rowdata in this.m_records )
			{
				if(rowdata.m_name.CompareTo(name) == 0)
				{
					this.m_current = rowdata;
					this.m_curIndex = nCounter;
					return rowdata;
				}
				nCounter ++;
			}
			return null;
		}

		private bool GetRoot()
		{
			// Puts the cursor on the first row. An empty list returns false, which callers pass on
			// as failure.
			if(this.m_records.Count > 0)
			{
				this.m_curIndex = 0;
				this.m_current = (Table5RowData)this.m_records[0] ;
				return true;
			}
			return false;
		}

		/// <summary>
		/// 获得当前费用的制表序号
		/// </summary> 
		/// <param name="nLevel">同级序号</param>
		/// <param name="nIndex">同父序号</param>
		/// <returns>返回制表格式编号</returns>
		private string GetLevelNO(int nLevel , int nIndex)
        {
            // The flag is refreshed from variables only when a variable list exists; the
            // connection-mode reader keeps the value read in its constructor.
            if (m_bNeedToGetVar)
            {
                m_bSingleCal = m_varList.GetBoolValue("工程质量监督费单独计列", m_nCurrentSPID);
            }

		    // Returns the printed number for m_current and rewrites its display name. Level-1 rows
		    // become "(n).name" with no number. A 工程质量监督费 row gets "其中:" and no number unless it
		    // is listed separately. Other rows get "n." unless their display name already contains
		    // "其中". Example: level 0 with nIndex 3 gives "3."; level 1 with nIndex 2 gives
		    // "(2).name".
		    int nDeep  = nLevel ;
			
			if (nDeep == 1)
			{
				this.m_current.m_disname = string.Format("({0}).{1}" , nIndex , m_current.m_name );
				return "";
			}
            if(m_current.m_name.Equals("工程质量监督费")&& m_bNeedToGetVar)//m_bNeedToGetVar这个变量就是在取本工程的工程质量监督费标记
            {
                if (!m_bSingleCal)
                {
                    m_current.m_disname = "其中:" +m_current.m_name;
                    return "";
                }
                else
                {
                    m_current.m_disname =m_current.m_name;
                   
                    return nIndex.ToString() + ".";
                }
            }

            // In connection mode ReadTab5Data already renamed this row, so it is shown as it is
            // and stays unnumbered.
            if (!m_bNeedToGetVar && this.m_current.m_name.Equals("其中:工程质量监督费")) //不取本工程，目的只是为了表五其他工情设置能用到相关数据
            {
                this.m_current.m_disname = m_current.m_name;
                return "";
            }

            if (this.m_current.m_disname.IndexOf("其中") < 0 )
			{
				return nIndex.ToString() + ".";
			}
			return "";
		}

		/// <summary>
		/// 形成数据的表格数据
		/// </summary>
		/// <param name="name">表格名称</param>
		/// <returns>表格</returns>
		public DataTable GetDataTable(string name)
		{
			// Builds the result grid in list order and keeps it in tb. Grid row i matches
			// m_records[i] for SetCurrent, TreatTableChanged and SaveKCSJF until the list changes.
			DataTable table = new DataTable(name);
			DataColumn colIndexStr = new DataColumn("序号", typeof(string));
			DataColumn colName = new DataColumn("费用名称", typeof(string));
			DataColumn colUnit = new DataColumn("单位", typeof(string));
			DataColumn colNumber = new DataColumn("数量", typeof(decimal));
			DataColumn colPrice = new DataColumn("单价", typeof(decimal));
			DataColumn colTotal = new DataColumn("合价", typeof(decimal));
			DataColumn colRemark = new DataColumn("备注", typeof(string));
			DataColumn colControlType = new DataColumn("控制类型", typeof(int));

			table.Columns.AddRange(new DataColumn[]{colIndexStr , colName , colUnit , colNumber ,
													colPrice , colTotal ,colRemark, colControlType});

			foreach(Table5RowData rowdata in this.m_records)
			{
				DataRow tempRow = table.NewRow() ;

				tempRow["序号"] = rowdata.m_index ;
				tempRow["费用名称"] = rowdata.m_disname ;
				tempRow["单位"] = rowdata.m_unit ;
				tempRow["数量"] = rowdata.m_number ;
				tempRow["单价"] = rowdata.m_price ;
				tempRow["合价"] = rowdata.m_total ;
				tempRow["备注"] = rowdata.m_remark ;
				tempRow["控制类型"] = rowdata.m_controlType ;

				table.Rows.Add(tempRow);
			}
			this.tb = table;
			return table;
		}

		public void SetCurrent(int nRow)
		{
			// nRow is a grid row index, valid only while the grid was built from the current list
			// order.
			this.m_curIndex = nRow ;
			this.m_current = (Table5RowData)this.m_records[nRow] ;
		}

        public void TreatTableChanged(string name, decimal data)
        {
            // Applies one edited cell to m_current, recalculates the whole table, then copies
            // every row back into tb.
            if (m_current.m_controlType == 1)
            {
                //特殊处理名称为“单价”的情况
                if (name.CompareTo("单价") == 0)
                {
                    // For a fixed-amount row, an edited 单价 becomes the whole amount. m_fee gets
                    // the same value as text, so TreatNonFormula parses it back on the next
                    // recalculation instead of restoring the old amount.
                    m_current.m_price = data;
                    m_current.m_total = GARLETORMath.Round(data, 2);
                    m_current.m_fee = data.ToString("g0");
                }
            }
            else if (m_current.Is公式)
            {
                // For formula rows the edit changes only an input; the total still comes from the
                // formula.
                if (name.CompareTo("数量") == 0)
                {
                    this.m_current.m_number = data;
                }
                else if (name.CompareTo("单价") == 0)
                {
                    this.m_current.m_price = data;
                }
            }

            // TreatTableData moves the cursor, so it is saved and restored to keep later edits on
            // the same row.
            Table5RowData objbk = this.m_current;
            int nIndex = this.m_curIndex;
            TreatTableData(false);
            this.m_current = objbk;
            this.m_curIndex = nIndex;

            int nCounter = 0;
            foreach (Table5RowData obj in m_records)
            {
                tb.Rows[nCounter].BeginEdit();
                tb.Rows[nCounter]["序号"] = obj.m_index;
                tb.Rows[nCounter]["费用名称"] = obj.m_disname;
                tb.Rows[nCounter]["单位"] = obj.m_unit;
                // The control grid from GetControlDataTable has no 数量 or 合价 columns, hence these
                // checks. Either grid must have one row for every list row.
                if (tb.Columns.Contains("数量"))
                    tb.Rows[nCounter]["数量"] = obj.m_number;
                tb.Rows[nCounter]["单价"] = obj.m_price;
                if (tb.Columns.Contains("合价"))
                    tb.Rows[nCounter]["合价"] = GARLETORMath.Round(obj.m_total,2);
                tb.Rows[nCounter]["备注"] = obj.m_remark;
                tb.Rows[nCounter]["控制类型"] = obj.m_controlType;
                tb.Rows[nCounter].EndEdit();
                nCounter++;
            }
        }

        public void TreatRemarkChanged(string remark)
        {
            m_current.m_remark = remark;
        }

        public void TreatUnitChanged(string unit)
        {
            m_current.m_unit = unit;
        }

		public DataTable GetControlDataTable(string name)
		{
			// Builds the control-settings grid. 实际名称 carries m_name because 费用名称 shows the
			// prefixed display name, and SaveDataToRow looks rows up by 实际名称.
			DataTable table = new DataTable(name);
			DataColumn colIndexStr = new DataColumn("序号");
			DataColumn colName = new DataColumn("费用名称");
			DataColumn colUnit = new DataColumn("单位");
			DataColumn colValue = new DataColumn("控制类型", typeof(int));
			DataColumn colData = new DataColumn("费率单价或公式");
			DataColumn colCommon = new DataColumn("备注");
			DataColumn colPrice = new DataColumn("单价" , typeof(decimal));
			DataColumn colCurrentName = new DataColumn("实际名称");
			
			table.Columns.AddRange(new DataColumn[]{
													   colIndexStr , colName , colUnit ,
													   colValue , colData , colCommon , colPrice , colCurrentName
												   });

			foreach(Table5RowData rowdata in this.m_records)
			{
				DataRow tempRow = table.NewRow() ;
				
				tempRow["序号"] = rowdata.m_index ;
				tempRow["费用名称"] = rowdata.m_disname ;
				tempRow["单位"] = rowdata.m_unit ;
				tempRow["控制类型"] = rowdata.m_controlType ;
				tempRow["费率单价或公式"] = rowdata.m_fee ;
				tempRow["备注"] = rowdata.m_remark ;
				tempRow["单价"] = rowdata.m_price ;
				tempRow["实际名称"] = rowdata.m_name ;

				table.Rows.Add(tempRow);
			}
			this.tb = table;
			return table;

		}

		public void SaveDataToRow(DataRowView row)
		{
			SaveDataToRow(row.Row);
		}

		public void SaveDataToRow(DataRow row)
		{
			// FindFee moves the cursor to the row named in 实际名称, and the edits are written through
			// m_current. 单价 and 控制类型 must parse; otherwise the exception reaches the caller.
			Table5RowData obj = FindFee(row["实际名称"].ToString());
			this.m_current.m_price = decimal.Parse(row["单价"].ToString());
			this.m_current.m_controlType = Convert.ToInt32(row["控制类型"].ToString());

			this.m_current.m_fee = row["费率单价或公式"].ToString();
			this.m_current.m_remark = row["备注"].ToString();
		}

		/// <summary>
		/// 自动形成制表层次格式
		/// </summary>
		public bool GenerateControlIndexText() 
		{
		    // Renumbers rows and rewrites display names without recalculating totals. AddItem,
		    // DeleteItem, Move and UnionData call it after changing the structure.
		    if (m_bNeedToGetVar)
		    {
		        m_bSingleCal = m_varList.GetBoolValue("工程质量监督费单独计列", m_nCurrentSPID);
		    }
		    if (this.GetRoot() == false)
		    {
		        return false; //执行一次，让数据想关可见
		    }
		    this.m_current.m_index = "";
		    const int nLevel = 0;
		    const int nIndex = 1;
		    if (TreatLoopBrotherControlData(this.m_current, nLevel, nIndex) == false)
		    {
		        return false;
		    }
		    return true;
		}

		private bool TreatLoopBrotherControlData(Table5RowData data , int nLevel , int nIndex)
		{
			// Same walk as TreatLoopBrotherData, but for numbering only; no totals are touched.
			int nOldIndex = this.m_curIndex ;
			Table5RowData obj = this.m_current ;
			//1. 设置父子关系各自的index.
			data.m_index = this.GetLevelNO(nLevel,nIndex);
			//2. 若还有子  计算子的结果
			Table5RowData objChild = this.GetFirstChildNode();
			if(objChild != null) 
			{				
				TreatLoopBrotherControlData(objChild , nLevel + 1 , 1 );				
				this.m_current = obj ;
				this.m_curIndex = nOldIndex ;
			}           

            bool bIsGCFee = false;

            // With variables, any name containing 工程质量监督费 matches. In connection mode only the
            // renamed "其中:工程质量监督费" matches.
            if (m_bNeedToGetVar)
            {
                if (m_current.m_name.IndexOf("工程质量监督费") >= 0)
                {
                    bIsGCFee = true;
                }
            }
            else
            {
                if (m_current.m_name.IndexOf("其中:工程质量监督费") >= 0)
                {
                    bIsGCFee = true;
                }
            }

            //4. 处理兄弟
			Table5RowData objNext = GetNextBrotherNode();

			if(objNext == null)
			{
				return true ;
			}

            if (bIsGCFee && !m_bSingleCal)
            {
                TreatLoopBrotherControlData(objNext, nLevel, nIndex );
            }
            else
            {
                TreatLoopBrotherControlData(objNext, nLevel, nIndex + 1);
            }

        
			this.m_current = obj ;
			this.m_curIndex = nOldIndex ;
			return true;
		}

		/// <summary>
		/// 工程费发生变化
		/// </summary>
		public void ChangeProjectFee()
		{
			// Re-reads the separate-listing flag, then renumbers.
			this.m_bSingleCal = m_varList.GetBoolValue("工程质量监督费单独计列", m_nCurrentSPID);
			GenerateControlIndexText();
		}

        /// <summary>
        /// 计算工程费
        /// </summary>
		public void GetProjectFeeVariant()
		{

			// 工程费 is 建筑安装工程费 plus the domestic equipment costs, plus the imported ones when
			// GlobalVariant.g_variantList (the global list, not m_varList) marks the project as
			// 引进工程. Example: 1,000,000 + 200,000 + 50,000 + 0 + 0 = 1,250,000. If a lookup throws,
			// the amounts summed up to that point are still stored.
			decimal dProjectFee = 0;
			try
			{
				dProjectFee = m_varList.GetDecimalValue("建筑安装工程费" , m_nCurrentSPID);
				dProjectFee += m_varList.GetDecimalValue("国内需要安装设备费" , m_nCurrentSPID) ;
				dProjectFee += m_varList.GetDecimalValue("国内不需要安装设备费" , m_nCurrentSPID) ;
				dProjectFee += m_varList.GetDecimalValue("国内备品备件设备费" , m_nCurrentSPID);
                dProjectFee += m_varList.GetDecimalValue("国内设备明细费", m_nCurrentSPID);
					
				if(GlobalVariant.g_variantList.GetBoolValue("引进工程" , m_nCurrentSPID) == true)
				{
					dProjectFee += m_varList.GetDecimalValue("引进需要安装设备费" , m_nCurrentSPID);
					dProjectFee += m_varList.GetDecimalValue("引进不需要安装设备费" , m_nCurrentSPID);
					dProjectFee += m_varList.GetDecimalValue("引进备品备件费" , m_nCurrentSPID);
                    dProjectFee += m_varList.GetDecimalValue("引进设备费", m_nCurrentSPID);
				}
			}
			catch(Exception)
			{
			}

            m_varList.Add("工程费", dProjectFee, DataType.dtDecimal, m_nCurrentSPID);
		}

		/// <summary>
		/// 根据实际名称取得值填写变量列表
		/// </summary>
		/// <returns>成功或者失败</returns>
		public bool GetValueOfVariant()
		{
			try
			{
				// Publishes each row's total under its name, as SaveAllDataToVariant does but
				// without the grand total. An exception is shown and the method returns false.
				foreach(Table5RowData obj in this.m_records)
				{
					m_varList.Add(obj.m_name , obj.m_total , DataType.dtDecimal,m_nCurrentSPID);
				}
			}
			catch (Exception e)
			{
				CommonForm.ShowExceptionInfoForm(29, "取得或填充表五相关变出错！",e.Message);
				return false;
			}
			return true;
		}

		/// <summary>
		/// 处理示表五中的数据是否发生变化，若发生变化，写入表及变量
		/// </summary>
		/// <param name="name">费用名称</param>
		/// <param name="dataStr">改变后的数据</param>
		public void TreatDataDefineChanged(string name , string dataStr ) 
		{
			Table5RowData data = this.m_current ;

			// Only 计算公式, 备注 and 单位 are handled; no recalculation follows.
			if(name.CompareTo("计算公式") == 0)
			{
				data.m_fee = dataStr ;
			}
			else if(name.CompareTo("备注") == 0)
			{
				data.m_remark = dataStr ;
			}
			else if(name.CompareTo("单位") == 0)
			{
				data.m_unit = dataStr ;
			}
		}

		public bool FindFeeInfo(string strFeeName , string valueStr , int controlType)
		{
			// Sets the control type and formula text on the first row with this name. Returns
			// false for an empty list or no match. The cursor is left on the first row, and
			// nothing is recalculated.
			if(this.GetRoot() == false)
			{
				return false ;
			}
			foreach(Table5RowData data in this.m_records)
			{
				if(data.m_name.CompareTo(strFeeName) == 0 )
				{
					data.m_controlType = controlType;
					data.m_fee = valueStr;
					return true ;
				}
			}
			return false;
		}

        public void SetJXDQFDist(decimal dDist)
        {
            try
            {
                //大型施工机械调遣费 
                Table5RowData data = FindFee("大型施工机械调遣费");
                if (data != null)
                {
                    // Only the quantity changes; the total follows on the next recalculation.
                    data.m_number = dDist;
                }
                return;
            }
            catch (Exception)
            {
            }
            return;
        }

        public void SetJGDQFDist(string strdist)
        {
            try
            {
                //技工调遣费
                Table5RowData data = FindFee("技工调遣费");
                if (data != null)
                {
                    // A parse error is swallowed, leaving the old quantity.
                    data.m_number = decimal.Parse(strdist.Trim());
                }
                return;
            }
            catch (Exception)
            {
            }
            return;
        }

        public void Set生产准备费人数(int nNum)
        {
            try
            {
                //生产准备费
                Table5RowData data = FindFee("生产准备费");
                if (data != null)
                {
                    data.m_number = nNum;
                }
                return;
            }
            catch (Exception)
            {
            }
            return;
        }

        public void SetPGDQFDist(string strdist)
        {
            try
            {
                //成建制普工调遣费
                Table5RowData data = FindFee("成建制普工调遣费");
                if (data != null)
                {
                    data.m_number = decimal.Parse(strdist.Trim());
                }
                return;
            }
            catch (Exception)
            {
            }
            return;
        }

        /// <summary>
        /// Supervision and management fee names whose rate and remark RefreshStructData resets from
        /// defaults.
        /// </summary>
        string[] strControlFees = new string[] 
        {
            "工程监理费" ,
			"工程监理费(设计)" ,
			"工程监理费(施工)" ,
			"工程监理费（设计）" ,
			"工程监理费（施工）" ,
			"设计监理费",
            "施工监理费",
			"建设单位管理费",                
        }; 

		/// <summary>
		/// 刷新表中结构
		/// </summary>
        public void RefreshStructData()
        {
            // Only type-2 rows named in strControlFees are refreshed. A design-supervision row
            // keeps its price when 施工监理费按新标准 is on, and every matched row gets a regenerated
            // remark. SetSDDQRS then resets the dispatch head counts.
            int nID = m_varList.GetIntValue("费率库ID", m_nCurrentSPID);
            foreach (Table5RowData data in m_records)
            {
                if (data.m_controlType == 2) //公式处理
                {
                    foreach (string str in strControlFees)
                    {
                        if (str == data.m_name)
                        {
                            bool b设计监理费 = data.m_name == "工程监理费(设计)" || data.m_name == "工程监理费（设计）"
                                || data.m_name == "工程监理费设计" || data.m_name == "设计监理费";
                            if (!b设计监理费 || !m_varList.GetBoolValue("施工监理费按新标准", m_nCurrentSPID))
                            {
                                data.m_price = GetDefaultFee(data.m_name, nID, 0);
                            }
                            data.m_remark = GetDefaultDescription(data.m_name);
                            break;
                        }
                    }
                }
            }
            SetSDDQRS(nID);
        }

        private decimal Get监理费计算基数(string feeName)
        {
            try
            {
                // Base amount for the supervision ratio lookups. A formula that is exactly 工程费
                // times 费率 (spaces ignored) returns 工程费. Otherwise 费率 is replaced by 1 and the
                // copy is evaluated, floored at 0: for example, "工程费*费率*0.8" becomes "工程费*1*0.8".
                // A missing row throws inside the try and yields 0.
                GetProjectFeeVariant();

                Table5RowData tempFee = FindFee(feeName);
                Table5RowData data = new Table5RowData(tempFee);
                data.m_fee = data.m_fee.Replace(" ", string.Empty);
                if (data.m_fee == "工程费*费率" || data.m_fee == "费率*工程费")
                {
                    return m_varList.GetDecimalValue("工程费", m_nCurrentSPID);
                }
                else
                {
                    data.m_fee = data.m_fee.Replace("费率", "1");
                    return Math.Max(ParseFunction(data), 0);
                }
            }
            catch
            {
            }
            return 0;
        }

        public decimal GetDefaultFee(string feeName, int m_nFeeID, decimal dist)
        {
            // Default rate or amount for a fee name. Here m_nFeeID is the rate library ID that
            // RefreshStructData passes in. Names not handled return 0.
            switch (feeName)
            {
                case "生产准备费":
                    {
                        #region 生产准备费
                        // Library rates come back as text in 费率值 of the first row; no row gives 0.
                        DataTable table = FeeBankQuery.QueryItem2("工程建设其他费", m_nFeeID, "生产准备费", null, null);
                        if (table != null && table.Rows.Count > 0)
                        {
                            return decimal.Parse(table.Rows[0]["费率值"].ToString());
                        }
                        else
                        {
                            return 0;
                        }
                        #endregion
                    }
                case "定额编制管理费":
                    {
                        #region 定额编制管理费
                        DataTable table = FeeBankQuery.QueryItem2("工程建设其他费", m_nFeeID, "定额编制费", null, null);
                        if (table != null && table.Rows.Count > 0)
                        {
                            return decimal.Parse(table.Rows[0]["费率值"].ToString());
                        }
                        else
                        {
                            return 0;
                        }
                        #endregion
                    }
                case "大型施工机械调遣费":
                    {
                        #region 大型施工机械调遣费
                        DataTable table = FeeBankQuery.QueryItem2("工程建设其他费", m_nFeeID, "大型施工机械调遣费", null, null);
                        if (table != null && table.Rows.Count > 0)
                        {
                            return decimal.Parse(table.Rows[0]["费率值"].ToString());
                        }
                        else
                        {
                            return 0;
                        }
                        #endregion
                    }
                case "建设单位管理费":
                    {
                        #region 建设单位管理费
                        decimal 建筑安装工程费 = 0;
                        try
                        {
                            GetProjectFeeVariant();
                            建筑安装工程费 = m_varList.GetDecimalValue("工程费", m_nCurrentSPID);
                        }
                        catch (Exception)
                        {
                        }

                        decimal dFeeRatio = 0;
                        // 工程归类码 / 100 selects the project class, so 203 gives class 2.
                        int nFeeType = m_varList.GetIntValue("工程归类码", m_nCurrentSPID) / 100; ; //建设单位管理费

                        FeeBankQuery.QueryManageFee_Construct(建筑安装工程费, m_nFeeID, nFeeType, ref dFeeRatio); //建设单位管理费
                        // The ratio from QueryManageFee_Construct is divided by 100, so 1.5
                        // becomes 0.015.
                        return dFeeRatio / 100;
                        #endregion
                    }
                case "工程质量监督费":
                    {
                        #region 工程质量监督费
                        // The class index is 工程归类码 / 100 − 1 into strClassify, so 203 gives 1,
                        // which is 通信设备安装工程. Codes below 100 or from 900 up fall outside the array
                        // and throw.
                        int ntemp = m_varList.GetIntValue("工程归类码", m_nCurrentSPID) / 100 - 1;
                        string[] strClassify = new string[]
                                                   {	"通信线路工程",
											            "通信设备安装工程",
											            "邮政设备安装工程",
											            "通信管道工程",
											            "专用房屋建筑及其他",
											            "空调设备安装工程",
											            "自由归类的通信工程" ,
										                "长线大修工程"
										            };
                        DataTable table = FeeBankQuery.QueryItem2("工程质量监督费费率表", m_nFeeID, "工程质量监督费费率表", strClassify[ntemp], null);
                        if (table != null && table.Rows.Count > 0)
                        {
                            return decimal.Parse(table.Rows[0]["费率值"].ToString());
                        }
                        else
                        {
                            return 0;
                        }
                        #endregion
                    }
                case "技工调遣费":
                    {
                        #region 技工调遣费
                        decimal dTotal = 0; //技工调遣费
                        // The distance is truncated to an int, so 125.8 becomes 125.
                        FeeBankQuery.QueryDispatchFee("技工", (int)dist, m_nFeeID, ref dTotal);
                        return dTotal;
                        #endregion
                    }
                case "成建制普工调遣费":
                    {
                        #region 成建制普工调遣费
                        decimal dTotal = 0; //成建制普工调遣费
                        FeeBankQuery.QueryDispatchFee("成建制普工", (int)dist, m_nFeeID, ref dTotal);
                        return dTotal;
                        #endregion
                    }
                case "工程监理费"://用工程监理费差值表
                    {
                        #region 工程监理费
                    	// Returns 0 once the fee is split into 设计监理费 or 施工监理费 rows.
                    	if (FindFee("设计监理费") != null || FindFee("施工监理费") != null)
                    	{
                    		return 0;
                    	}
						// Under the new standard the 施工监理费 rules apply.
						if (m_varList.GetBoolValue("施工监理费按新标准", m_nCurrentSPID))
						{
							goto case "施工监理费";
						}
                        decimal dFeeBase = Get监理费计算基数(feeName);
                        int nGBaseType2 = m_varList.GetIntValue("工程归类码", m_nCurrentSPID) / 100; //工程归类码
                        int nSelect;
                        #region switch
                        // Maps class to ratio type: 1 to 3; 2, 3 and 6 to 4; 4 to 2; anything else
                        // to 1.
                        switch (nGBaseType2)
                        {
                            case 1://1通信线路工程
                                nSelect = 3;
                                break;
                            //2通信设备安装工程
                            //3邮政设备安装工程
                            //6空调设备安装工程
                            case 2:
                            case 3:
                            case 6:
                                nSelect = 4;
                                break;
                            case 4://4专用房屋建筑及其他
                                nSelect = 2;
                                break;
                            default://5通信管道工程 7自由归类的通信工程 8长途大修工程 所有变化率为0默认
                                nSelect = 1;
                                break;
                        }
                        #endregion
                        CStakeoutManage StGC = new CStakeoutManage();
                        decimal dResult = StGC.GetStakeoutRatio(Tool.ConnectionRation, m_varList.GetIntValue("费率库ID", m_nCurrentSPID), dFeeBase, (utlManageStakeOut.E_Type)nSelect);
                        return dResult;
                        #endregion
                    }
                case "设计监理费":
                case "工程监理费(设计)":
                case "工程监理费（设计）":
                case "工程监理费设计":
                    {
						// Old standard: the ratio comes from GetStakeoutRatio with type 1 for the
						// computed base. New standard: the 费小值 of the row with ID 2 and 工程区分 -6.
						if (!m_varList.GetBoolValue("施工监理费按新标准", m_nCurrentSPID))
						{
							decimal dFeeBase = Get监理费计算基数(feeName);
							CStakeoutManage SJGC = new CStakeoutManage();
							decimal dResult = SJGC.GetStakeoutRatio(Tool.ConnectionRation, m_varList.GetIntValue("费率库ID", m_nCurrentSPID), dFeeBase, (utlManageStakeOut.E_Type)1);
							return dResult;
						}
						
						using (OleDbCommand cmd = Tool.GetRationCommand( "Select 费小值 From R_工程监理费费率表 Where ID=2 And 工程区分=-6 And 定额库ID=" + m_nFeeID)) //默认型系数
						{
							return Convert.ToDecimal(cmd.ExecuteScalar());
						}
                    }
                case "施工监理费":
                case "工程监理费(施工)"://用工程监理费差值表
                case "工程监理费（施工）":
                case "工程监理费施工":
                    {
                    	// Old standard uses the same class mapping as 工程监理费, except that other
                    	// classes return 0. New standard reads 默认值 of the 工程区分 -5 row, and a
                    	// missing row throws.
                    	if (!m_varList.GetBoolValue("施工监理费按新标准", m_nCurrentSPID))
                    	{
                    		decimal dFeeBase1 = Get监理费计算基数(feeName);
                    		int nGBaseType3 = m_varList.GetIntValue("工程归类码", m_nCurrentSPID) / 100; 
                    		int nSelect3;
                    		switch (nGBaseType3)
                    		{
                    			case 1:
                    				nSelect3 = 3;
                    				break;
                    			case 2:
                    			case 3:
                    			case 6:
                    				nSelect3 = 4;
                    				break;
                    			case 4:
                    				nSelect3 = 2;
                    				break;
                    			default:
                    				return 0;
                    		}
                    		CStakeoutManage STGC = new CStakeoutManage();
                    		return STGC.GetStakeoutRatio(Tool.ConnectionRation,
                    		                             m_varList.GetIntValue("费率库ID", m_nCurrentSPID),
                    		                             dFeeBase1, (utlManageStakeOut.E_Type)nSelect3);
						}
						
						using (OleDbDataReader reader = Tool.GetRationReader("Select 默认值 From R_工程监理费费率表 Where 工程区分=-5 And 定额库ID=" + m_nFeeID)) //默认型系数
						{
							reader.Read();
							return Convert.ToDecimal(reader[0]);
						}
                     }
                case "施工项目承包费":
                    {
                        #region 施工项目承包费
                        bool bByPackage = true;
                        // dist selects the table: 0 means 包工不包料, anything else 包工包料.
                        if (dist == 0)
                        {
                            bByPackage = false;
                        }

                        int nGBaseType4 = m_varList.GetIntValue("工程归类码", m_nCurrentSPID) / 100 - 1;
                                string[] strby = new string[]
                                                   { "通信线路工程",
											            "通信设备安装工程",
											            "邮政设备安装工程",
											            "通信管道工程",
											            "专用房屋建筑及其他" ,
											            "空调设备安装工程",
											            "自由归类的通信工程",
											            "长线大修工程"
											        };
                    	DataTable m_table;
                    	if (bByPackage )
                        {
                            m_table = FeeBankQuery.QueryItem2( "施工项目承包费费率表（包工包料方式）",
                                                                         m_nFeeID,
                                                                        "施工项目承包费费率表（包工包料方式）",
                                                                         null,
                                                                        strby[nGBaseType4]);
                        }
                        else
                        {
                            m_table = FeeBankQuery.QueryItem2("施工项目承包费费率表（包工不包料方式）",
                                                                            m_nFeeID,
                                                                            "施工项目承包费费率表（包工不包料方式）",
                                                                            null,
                                                                            strby[nGBaseType4]);
                        }


                        if (m_table != null && m_table.Rows.Count > 0)
                        {
                            return decimal.Parse(m_table.Rows[0]["费率值"].ToString());
                        }
                        // No matching row falls through to the final return of 0.
                        break;
                        #endregion
                    }
            }
            return 0;
        }

		/// <summary>
		/// 设置技工与成建制普工调遣人数
		/// </summary>
		/// <param name="m_nFeeID">费率库ID</param>
		public void SetSDDQRS(int m_nFeeID)
		{
			// Each head count is computed in its own try, so a failure for 技工 does not stop 成建制普工.
			// Total workdays are truncated to int before the lookup, and the result becomes the
			// row's quantity, not its total.
			try
			{
				//技工调遣费
				//根据总框信息的归类工程设置调遣人数和定额库ID提取费率
				int nGBaseType = m_varList.GetIntValue("工程归类码" , m_nCurrentSPID) /100;  //工程归类码
				decimal dPersent = 0;

				decimal dTotal = m_varList.GetDecimalValue("技工总工日" , m_nCurrentSPID) ; //技工总工日
				FeeBankQuery.QueryDispatchMan("技工" ,nGBaseType , (int)dTotal , m_nFeeID, ref dPersent);//技工调遣人数
				Table5RowData obj = FindFee( "技工调遣费");
				if(obj != null)
				{
					obj.m_number = dPersent;					
				}
			}
			catch(Exception) 
			{
			}

			try
			{
				//成建制普工调遣费
				int nGBaseType = m_varList.GetIntValue("工程归类码" , m_nCurrentSPID) /100;  //工程归类码
				decimal dPersent = 0;

				decimal dTotal = m_varList.GetDecimalValue("成建制普工总工日" , m_nCurrentSPID) ; //成建制普工总工日
				FeeBankQuery.QueryDispatchMan("成建制普工" ,nGBaseType , (int)dTotal , m_nFeeID, ref dPersent);//成建制普工调遣人数
				Table5RowData obj = FindFee( "成建制普工调遣费");
				if(obj != null)
				{
					obj.m_number = dPersent;					
				}
			}
			catch(Exception) 
			{
			}
		}

		public bool AddItem(string name , int controlType , string unit , string strValue , string remark)
		{
			// Adds a top-level row.
			return this.AddItem(name , controlType , unit , strValue , remark , null);
        }

        public bool AddItem(string name, int controlType, string unit, string strValue, string remark, string strParentName)
		{
			// Adds a fee under an optional parent and renumbers. A duplicate name or an exception
			// shows a message and returns false.
			try 
			{
				if(FindFee(name) != null)
				{
					MessageBox.Show(Form.ActiveForm,"已有名称为:“" + name + "”的费用，不能加入！" , "提示" , 
							MessageBoxButtons.OK , MessageBoxIcon.Information);
					return false ;
				}

			    // Outside project mode the seed starts from the largest FeeID (at least 1), and
			    // each new row gets the next value, matching the explicit IDs WriteDataTable
			    // inserts there. Example: rows 3, 9 and 12 give 13, then 14.
			    if (!GlobalVariant.g_bSPPage && m_nFeeIDSeed == -1)
				{
					m_nFeeIDSeed = 1;
					foreach (Table5RowData obj in m_records)
					{
						m_nFeeIDSeed = Math.Max(m_nFeeIDSeed , obj.m_FeeID);
					}
				}

				// A null or unknown parent name adds the row at top level, at the end of the list.
				Table5RowData parent = null == strParentName ? null : FindFee( strParentName );

				Table5RowData objNew = new Table5RowData();

				objNew.m_disname = name;
				objNew.m_name = name;
				objNew.m_controlType = controlType;
				objNew.m_fee = strValue;

			    // In project mode IDs count down -1, -2, … and stay negative until WriteDataTable
			    // replaces them with identity values.
			    objNew.m_FeeID = !GlobalVariant.g_bSPPage ? ++ m_nFeeIDSeed : m_nFeeIDSeed --;

				objNew.m_number = 0;
				objNew.m_parentID = parent == null ? 0 : parent.m_FeeID;
				objNew.m_price = 0 ;
				objNew.m_remark = remark;
				objNew.m_total = 0 ;
				objNew.m_unit = unit ;
				objNew.m_bNewData = true ;

				if(parent == null)
				{
					this.m_records.Add(objNew);
				}
				else
				{
					Table5RowData obj = (Table5RowData)parent;
					// The new row goes after the last direct child of the parent in list order, or
					// right after the parent when it has none.
					foreach(Table5RowData objchild in this.m_records)
					{
						if(objchild.m_parentID == parent.m_FeeID)
						{
							obj = objchild ;
						}
					}

					int nCounter = this.m_records.IndexOf(obj);
					this.m_records.Insert(nCounter + 1 , objNew);
				    // A formula parent is switched to {子项合计}, so it evaluates to the sum of its
				    // direct children.
				    if (parent.Is公式)
				    {
				        parent.m_fee = "{子项合计}";
				    }
				}
				GenerateControlIndexText();
				return true ;
			}
			catch(Exception e)
			{
				MessageBox.Show(Form.ActiveForm ,e.Message , "错误" );
			}	
			
			return false;		
		}

        /// <summary>
        /// 设置表五建设用地及综合赔补费
        /// </summary>
        /// <param name="data">补偿数据（用户输入）</param>
        /// <returns></returns>
        public bool SetCompensationData(decimal data)
        {
            //取得表五建设用地及综合赔补费数据
            Table5RowData obj = this.FindFee("建设用地及综合赔补费");
            // Only a fixed-amount (type 1) row can take the value; m_fee stores it as text, so the
            // next recalculation keeps it.
            if (obj == null)     //没有找到
            {
                return false;   //找不到
            }

            if (obj.m_controlType != 1) //不是“费用数值”
            {
                MessageBox.Show("\"建设用地及综合赔补费\"的控制类型不是[费用数值]，故不能设置，\n请在表五控制信息中修改！", GlobalVariant.TitleString,
                    MessageBoxButtons.OK , MessageBoxIcon.Warning);
                return false;
            }

            //为以后的表五及表五呈报写入数据
            obj.m_fee = data.ToString("g0");//费率值
            obj.m_total = GARLETORMath.Round(data, 2);//合价
            return true;
        }

		public bool ChangeLinkedInfo(DataView view)
		{
			//按照联动的费用级别进行链接
			Table5RowData constObj = m_current ;
			
			if(constObj.m_controlType == 0) 
			{
				ChangeChildInfo(view);
			}
			return false;
		}

		private void ChangeChildInfo(DataView view) 
		{
		    HasChild();
		}


		public bool DeleteItem(string name)
		{
			// Removes the first row with this name and renumbers.
			Table5RowData obj = FindFee(name);
			if(obj == null)
			{
				return false;
			}
			this.m_records.Remove(obj);
			GenerateControlIndexText();
			return true;
		}

		private bool Move(string strName , bool bUp)
		{
			// Moves a row, together with the direct children that follow it, one place among its
			// siblings. Moving up puts the group in front of the previous sibling. Moving down
			// moves the next sibling's group in front of this row. Example: with A, A1, B, B1, B2,
			// C, where A1, B1 and B2 are children, MoveUp("B") and MoveDown("A") both give B, B1,
			// B2, A, A1, C.
			Table5RowData data = null ;

			//1. 寻找第 1 个同名节点及其兄弟节点，加入 groupnode 中, 或者第一个节点的下一个节点
			ArrayList groupnode = new ArrayList() ;

			foreach(Table5RowData obj in this.m_records) 
			{
				if( data == null) 
				{
					if(obj.m_name != strName) 
					{
						continue;
					}

					data = obj ;

					if (bUp == false)
					{
						break;
					}
					continue;
				}
				// Collection stops at the first row that is not a direct child, such as a
				// grandchild, so only the contiguous direct children travel.
				if(obj.m_parentID != data.m_FeeID ) 
				{
					break;
				}
				groupnode.Add(obj);
			}

			if(data == null)
			{
				return false;
			}

		   //2. 寻找同父节点, 或者(pobj , data)
			Table5RowData pobj = null ;
			Table5RowData cobj = null ;
			bool bFound = false;

			foreach(Table5RowData obj in this.m_records) 
			{
				if(bUp)
				{
					if(obj == data)
					{
						break;
					}
					// Moving up, pobj ends as the last earlier row sharing data's parent, which is
					// the previous sibling.
					if(obj.m_parentID == data.m_parentID ) 
					{
						pobj = obj ;
					}
					continue ;
				}

				//bDown
				if(obj == data) 
				{
					bFound = true ;
					continue;
				}
				if(bFound  == false) 
				{
					continue;
				}
				
				// Moving down, rows between data and its next sibling (data's children) are
				// skipped, then cobj's contiguous direct children are gathered.
				if(cobj == null) 
				{
					if(obj.m_parentID == data.m_parentID  ) 
					{
						cobj = obj ;
					}
					continue;
				}
				if(obj.m_parentID != cobj.m_FeeID) 
				{
					break;
				}
				groupnode.Add(obj);
			}

			//3. 生成新的相对位置， 重新插入表格中
			if(bUp == false)
			{
				// With no next sibling (down) or no previous sibling (up), it returns false and
				// changes nothing.
				if(cobj == null) 
				{
					return false;
				}
				pobj = data ;
				data = cobj ;
			}
			if(pobj == null) 
			{
				return false;
			}

			groupnode.Insert(0 , data);
			foreach(Table5RowData obj in groupnode) 
			{
				this.m_records.Remove(obj);
			}

			// The group is inserted from pobj's index onward, pushing pobj and its children after
			// it.
			int nCounter = this.m_records.IndexOf(pobj);
			foreach(Table5RowData obj in groupnode) 
			{
				this.m_records.Insert(nCounter++ , obj);
			}
			GenerateControlIndexText();
			return true;
		}

		public bool MoveUp(string strName)
		{
			return Move(strName, true);
		}

		public bool MoveDown(string strName)
		{
			return Move(strName, false);
		}

		public string GetDefaultDescription(string name)
		{
			// Regenerates the named row's remark and returns it. An unknown name gives "" and
			// changes nothing. FindFee moves the cursor.
			Table5RowData data = FindFee(name);
			if(data == null)
			{
				return "";
			}

			GetDefaultFeeDescriptionOfFee(data);

			return data.m_remark;
		}

		/// <summary>
		/// 既然系统确定的公式包括一种用代码表示的折现系数，计算公式无法自动统计
		/// 干脆把自己统计的折现率写上去，自己的统计很简单，只要是含有*的，一律认为是含有折现系数
		/// 直接比算了
		/// </summary>
		/// <param name="obj"></param>
		private void AddTo自己又加了个零点几(Table5RowData obj)
		{
			// Appends the number after the last '*' in the formula to the remark as a percentage.
			// Example: "工程费*费率*0.8" appends "×80%". "工程费*费率" ends in 费率, which does not parse, so
			// nothing is appended.
			int nIndex = obj.m_fee.LastIndexOf('*');
			if(nIndex != -1)
			{
				try 
				{
					string strTemp = obj.m_fee.Substring(nIndex + 1);
					Decimal dValue = Convert.ToDecimal(strTemp);
					obj.m_remark = obj.m_remark + "×" + (dValue * 100).ToString("g0") + "%";
				}
				catch 
				{
				}
			}			
		}

		private void GetDefaultFeeDescriptionOfFee(Table5RowData obj)
		{
			if (obj == null)
			{
				return;
			}

			// Manual and fixed-amount rows get an empty remark. Formula rows get a text built from
			// their current price and settings, and names not listed keep their remark.
			if (obj.m_controlType == 0 || obj.m_controlType == 1)
			{
				obj.m_remark = "";
				return;
			}

            switch (obj.m_name)
            {
                case "施工队伍调遣费":
                    obj.m_remark = "技工调遣费 + 成建制普工调遣费";
                    break;
                case "建设用地及综合赔补费":
                case "研究试验费":
                case "勘察设计费":
                case "供电贴费":
                    break;
                case "生产准备费":
                    // Quantity and price go in as "g0" text, so 3 people at 5000 give
                    // "定员人数[3]×60%×5000元，按运营费处理".
                    obj.m_remark = "定员人数[" + obj.m_number.ToString("g0") + "]×60%×" + obj.m_price.ToString("g0") + "元，按运营费处理";
                    break;
                case "技工调遣费":
                    {
                        // Without the one-way setting the text ends with "×2".
                        bool b施工队伍调遣费按单程计算 = m_varList.GetBoolValue("施工队伍调遣费按单程计算", m_nCurrentSPID);
                        if (!b施工队伍调遣费按单程计算)
                        {
                            obj.m_remark = "技工调遣人数×" + obj.m_price.ToString("g0") + "元×2"; //单价、无换算
                        }else
                        {
                            obj.m_remark = "技工调遣人数×" + obj.m_price.ToString("g0") + "元"; //单价、无换算
                        }
                            
                    }
                    break;
                case "成建制普工调遣费":
                    {
                        bool b施工队伍调遣费按单程计算 = m_varList.GetBoolValue("施工队伍调遣费按单程计算", m_nCurrentSPID);
                        if (!b施工队伍调遣费按单程计算)
                        {
                            obj.m_remark = "成建制普工调遣人数×" + obj.m_price.ToString("g0") + "元×2"; //单价、无换算
                        }
                        else
                        {
                            obj.m_remark = "成建制普工调遣人数×" + obj.m_price.ToString("g0") + "元"; //单价、无换算
                        }
                    }
                    break;
                case "大型施工机械调遣费":
                    {
                        bool b大型施工机械调遣费按单程处理 = m_varList.GetBoolValue("大型施工机械调遣费按单程处理", m_nCurrentSPID);
                        decimal d大型机械总吨位 = m_varList.GetDecimalValue("大型机械总吨位", m_nCurrentSPID);
                        decimal d大型机械调遣里程 = m_varList.GetDecimalValue("大型机械调遣里程", m_nCurrentSPID);
                        if (b大型施工机械调遣费按单程处理)
                        {
                            obj.m_remark = "单程运价[" + obj.m_price.ToString("g0") + "元/吨公里]×" + d大型机械总吨位.ToString("g0")
                                + "吨×" + d大型机械调遣里程.ToString("g0") + "公里";
                        }
                        else
                        {
                            obj.m_remark = "单程运价[" + obj.m_price.ToString("g0") + "元/吨公里]×" + d大型机械总吨位.ToString("g0")
                                + "吨×" + d大型机械调遣里程.ToString("g0") + "公里×2";
                        }
                        break;
                    }
                case "建设期投资贷款利息":
                    obj.m_remark = "安投资额和贷款利率计算利息";
                    break;
                case "工程质量监督费":
                    if (m_varList.GetBoolValue("考虑电光缆设备费", m_nCurrentSPID))
                    {
                        // m_price is a fraction shown as a percentage, so 0.0015 appears as 0.15%.
                        obj.m_remark = "建筑安装工程费(考虑光电缆设备费)×" + (obj.m_price * 100).ToString("g0") + "%";
                    }
                    else
                    {
                        obj.m_remark = "建筑安装工程费×" + (obj.m_price * 100).ToString("g0") + "%";
                    }
                    AddTo自己又加了个零点几(obj);
                    break;
                case "运土费":
                case "施工项目承包费":
                case "其他费用":
                    {
                        // For a two-factor formula with 费率 on one side, the other side is shown
                        // with the price: "运土量*费率" at a price of 12 gives "运土量×12". Any other
                        // shape leaves the remark as it is.
                        int nSelect  = obj.m_fee.IndexOf('*');
                        if (nSelect != -1)
                        {
                            string str1 = obj.m_fee.Substring(0, nSelect).Trim();
                            string str2 = obj.m_fee.Substring(nSelect + 1).Trim();

                            string str = null;

                            if (str1 == "费率")
                            {
                                str = str2;
                            }
                            else if (str2 == "费率")
                            {
                                str = str1;
                            }

                            if (str != null)
                            {
                                obj.m_remark = string.Format("{0}×{1}", str, obj.m_price.ToString("g0"));
                            }
                        }
                        break;
                    }
                case "工程监理费":
                    {
                        bool b设计监理费 = FindFee("设计监理费") != null;
                        bool b施工监理费 = FindFee("施工监理费") != null;

                        // The remark names whichever split rows exist; with neither of them, the
                        // 施工监理费 text is used.
                        if (b设计监理费 && b施工监理费)
                        {
                            obj.m_remark = "设计监理费+施工监理费";
                        }
                        else if(b设计监理费)
                        {
                            obj.m_remark = "设计监理费";
                        }
                        else if(b施工监理费)
                        {
                            obj.m_remark = "施工监理费";
                        }
                        else
                        {
                            goto case "施工监理费";
                        }
                    }
                    break;
				case "工程监理费(施工)":
				case "工程监理费（施工）":
				case "工程监理费施工":
                case "施工监理费":
                    if (m_varList.GetBoolValue("施工监理费按新标准", m_nCurrentSPID))
                    {
						// Under the new standard the price is a factor shown against 1 in percent
						// format, so 1.1 gives "1+10%" and 0.9 gives "1-10%".
						obj.m_remark = "施工监理服务收费基准价×(" 
						                + ((obj.m_price >= 1)  ? 
                        				("1+" + (obj.m_price-1).ToString("P0")) :				 
						               	("1-" + (1-obj.m_price).ToString("P0") )) + ")";
						
                    	break;
                    }
					// Under the old standard the design-supervision text is used.
					goto case "工程监理费(设计)";
                case "工程监理费(设计)":
                case "工程监理费（设计）":
				case "工程监理费设计":
				case "设计监理费":
					// Old standard: "工程费×{price×100}%" plus any trailing multiplier. New standard:
					// "工日×price".
					if ( !m_varList.GetBoolValue("施工监理费按新标准", m_nCurrentSPID))
					{
						obj.m_remark = string.Format("工程费×{0}%" , (obj.m_price * 100).ToString("g0"));
						AddTo自己又加了个零点几(obj);
						break;
	                }
               		
					string temstr = "工日×" + obj.m_price.ToString("G0");
					obj.m_remark = temstr;
					break;
                case "定额编制管理费":
                    if (m_varList.GetBoolValue("考虑电光缆设备费", m_nCurrentSPID))
                    {
                        obj.m_remark = "建筑安装工程费(考虑光电缆设备费)×" + (obj.m_price * 100).ToString("g0") + "%";
                    }
                    else
                    {
                        obj.m_remark = "建筑安装工程费×" + (obj.m_price * 100).ToString("g0") + "%";
                    }
                    break;
                case "建设单位管理费":
                    // The 筹建机构 flag picks the percentage that follows the rate, matching the
                    // 费率计算百分比 value that TreatOneRecord sets.
                    if (m_varList.GetBoolValue("筹建机构", m_nCurrentSPID))
                    {
                        obj.m_remark = "工程费×" + (obj.m_price * 100).ToString("g0")
                                       + "%×" + (m_varList.GetDecimalValue("建设单位管理费委托监理百分比", m_nCurrentSPID) * 100).ToString("g0") + "%";
                    }
                    else
                    {
                        obj.m_remark = "工程费×" + (obj.m_price * 100).ToString("g0")
                                       + "%×" + (m_varList.GetDecimalValue("建设单位管理费不委托监理百分比", m_nCurrentSPID) * 100).ToString("g0") + "%"; 
                    }

                    AddTo自己又加了个零点几(obj);
                    break;
            }	
		}

		/// <summary>
		/// 改变设定时改变“工程监理费”为“设计监理费”与有“施工监理费”
		/// 使表五当中设计监理费和施工监理费的计算公式和备注与工程监理费中的一致。	
		/// </summary>
		public void ChangeFeeName()
		{
			foreach(Table5RowData obj in m_records)
			{
				// Renames any name that contains 工程监理费 along with 设计 or 施工 to 设计监理费 or 施工监理费, so
				// "工程监理费（设计）" becomes "设计监理费". A bare 工程监理费 row stays as it is, and only m_name
				// changes.
				if(obj.m_name.IndexOf("工程监理费") >= 0)
				{
					if(obj.m_name.IndexOf("设计") >= 0)
					{
						obj.m_name = "设计监理费";
					}
					else if(obj.m_name.IndexOf("施工") >= 0)
					{
						obj.m_name = "施工监理费";
					}
				}
			}				
		}

		/// <summary>
		/// 将工程监理费划为两项
		/// </summary>
		public void ReOrderData() 
		{
			// Splits 工程监理费 into 设计监理费 and 施工监理费 children, or creates a 工程监理费 parent over existing
			// split rows, shifting FeeIDs to make room.
			Table5RowData parent = FindFee("工程监理费");
			Table5RowData designNode = FindFee("设计监理费");
			Table5RowData constructionNode = FindFee("施工监理费");

			ArrayList lst1 = new ArrayList(); //lst1,2,3 为拆分表五的数据
			ArrayList lst2 = new ArrayList();
			ArrayList lst3 = new ArrayList();
			
			bool bOrder = false;
			
			if(parent != null) 
			{
				bOrder = true ;
				// With the parent present, every FeeID and parentID above the parent's shifts by
				// 2, and the two new children take parent+1 and parent+2. Example: with parent 7,
				// rows 8 and 9 become 10 and 11, and the children take 8 and 9.
				foreach(Table5RowData obj in this.m_records )
				{
					if(obj.m_FeeID > parent.m_FeeID)
					{
						obj.m_FeeID += 2 ;
						lst3.Add(obj);
					}
					else 
					{
						lst1.Add(obj);
					}

					if(obj.m_parentID > parent.m_FeeID) 
					{
						obj.m_parentID += 2 ;
					}
				}
				

				Table5RowData tempDesign = new Table5RowData();
				tempDesign.m_controlType = 2;
				tempDesign.m_disname = "设计监理费";
				tempDesign.m_fee = "工程费*费率";
				tempDesign.m_FeeID = parent.m_FeeID + 1;
				tempDesign.m_name = "设计监理费";
				tempDesign.m_number = 1;
				tempDesign.m_parentID = parent.m_FeeID;
				tempDesign.m_remark = "工程费×费率";
				tempDesign.m_unit = "项";
				
				Table5RowData tempConstruct = new Table5RowData();
				tempConstruct.m_controlType = 2;
				tempConstruct.m_disname = "施工监理费";
				tempConstruct.m_fee = "工程费*费率";
				tempConstruct.m_FeeID = parent.m_FeeID + 2;
				tempConstruct.m_name = "施工监理费";
				tempConstruct.m_number = 1;
				tempConstruct.m_parentID = parent.m_FeeID;
				tempConstruct.m_remark = "工程费×费率";
				tempConstruct.m_unit = "项";

				parent.m_fee = "设计监理费+施工监理费";
				parent.m_remark = "设计监理费+施工监理费";
				
				// The rebuilt list is: the rows with FeeID up to the parent's, then the new rows,
				// then the shifted rows.
				lst2.Add(tempDesign);
				lst2.Add(tempConstruct);
				
				//无需从表五删除工程监理费
			}
		else if(designNode != null || constructionNode != null)
			{
				bOrder = true ;
				Table5RowData tempNode = designNode != null ? designNode : constructionNode ;
				foreach(Table5RowData obj in this.m_records )
				{
                    // Without the parent, every row whose FeeID is at or above the first split
                    // row's original ID moves up by 1, so the new top-level parent takes that
                    // original ID.
                    if (obj.m_FeeID >= tempNode.m_FeeID)
					{
						obj.m_FeeID += 1 ;
						lst3.Add(obj);
					}
					else 
					{
						lst1.Add(obj);
					}

					if(obj.m_parentID > tempNode.m_FeeID) 
					{
						obj.m_parentID += 1 ;
					}

				}

				Table5RowData tempParentNode = new Table5RowData();
				tempParentNode.m_controlType = 2;
				tempParentNode.m_disname = "工程监理费";
				tempParentNode.m_fee = "设计监理费+施工监理费";
				tempParentNode.m_FeeID = tempNode.m_FeeID - 1;
				tempParentNode.m_name = "工程监理费";
				tempParentNode.m_number = 1;
				tempParentNode.m_parentID = 0;
				tempParentNode.m_remark = "设计监理费+施工监理费";
				tempParentNode.m_unit = "项";
				lst2.Add(tempParentNode);

				if(designNode != null) 
				{
					designNode.m_parentID = tempParentNode.m_FeeID ;
				}

				if(constructionNode != null) 
				{
					constructionNode.m_parentID = tempParentNode.m_FeeID ;
				}				
			}

			if(bOrder == true)
			{
				this.m_records.Clear();
				this.m_records.AddRange(lst1);
				this.m_records.AddRange(lst2);
				this.m_records.AddRange(lst3);
			}
		}

		/// <summary>
		/// 生产表五甲控制表信息
		/// </summary>
		public void WriteIndexTable(OleDbTransaction trans) 
		{
			// Rewrites the fee list keyed by 信息ID, with explicit IDs and parent IDs, inside the
			// caller's transaction.
			string strSql = string.Format("Delete From 单项工程表五费用列表 Where 信息ID = {0}",this.m_nCurrentSPID );
			OleDbCommand cmd = new OleDbCommand(strSql , GlobalVariant.g_activeCn , trans);
			cmd.ExecuteNonQuery();
			
			strSql = "";

			foreach(Table5RowData obj in this.m_records)
			{
				strSql = "Insert into 单项工程表五费用列表 (ID,信息ID,费用名称,上级费用ID) Values ({0},{1},'{2}',{3})" ;
				strSql = string.Format(strSql , obj.m_FeeID , m_nCurrentSPID , SqlText(obj.m_name) , obj.m_parentID);
				cmd = new OleDbCommand(strSql , GlobalVariant.g_activeCn , trans);
				cmd.ExecuteNonQuery();
			}
		}

        /// <summary>
        /// 保存勘察设计费
        /// </summary>
        /// <param name="dValue"></param>
        public void SaveKCSJF(decimal dValue)
        {
            try
            {
                // Turns 勘察设计费 into a fixed amount and mirrors it into tb at the same position, so
                // tb must be the GetDataTable grid built from the current list. Errors are shown
                // in a message box.
                int nCounter = 0;
                foreach (Table5RowData obj in m_records)
                {
                    if (obj.m_name == "勘察设计费")
                    {
                        obj.m_controlType = 1;
                        obj.m_number = 1;
                        obj.m_fee = dValue.ToString("g0");
                        obj.m_price = 0;
                        obj.m_total = GARLETORMath.Round(dValue,2);

                        DataRow row = this.tb.Rows[nCounter];
                        row.BeginEdit();
                        row["单位"] = obj.m_unit;
                        row["数量"] = obj.m_number;
                        row["单价"] = obj.m_price;
                        row["合价"] = GARLETORMath.Round(obj.m_total, 2);
                        row.EndEdit();

                        break;
                    }
                    ++nCounter;
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }
	}
}
