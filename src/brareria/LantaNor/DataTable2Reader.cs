using System;
using System.Data;
using System.Data.OleDb;
using System.Text;
using System.Windows.Forms;
using System.Collections;
using NorvaNia;
using brareria.FeeBank;

namespace brareria.LantaNor
{
    /// <summary>
    /// 表二数据读取类
    /// </summary>
    public class DataTable2Reader
    {
        //att
        /// <summary>
        /// 数据集合
        /// </summary>
        private ArrayList m_records;
        /// <summary>
        /// 当前记录对象
        /// </summary>
        private Table2RowData m_current;
        /// <summary>
        /// 当前SPID索引
        /// </summary>
        public int m_nCurrentSPID;
        /// <summary>
        /// 当前行ID
        /// </summary>
        private int m_curIndex;
        /// <summary>
        /// 各种控制类型
        /// </summary>
        public CLongDistGetFeeRatio m_ControlInfo;
        private string[] m_level1NO = { "一", "二", "三", "四", "五", "六", "七", "八", "九" };
        private string[] m_level2NO = { "", "十", "百", "千", "万", "十万" };
        /// <summary>
        /// 工程类型
        /// </summary>
        private string m_strProjectType;
        /// <summary>
        /// 工程归类
        /// </summary>
        private string m_strProjectCode;
        /// <summary>
        /// 成建制
        /// </summary>
        private bool m_bCJZPG;
        /// <summary>
        /// 工程险易程度
        /// </summary>
        private string m_strProjectLevel;
        /// <summary>
        /// 用于绑定的表
        /// </summary>
        private DataTable tb = null;
        /// <summary>
        /// 当前全局变量集
        /// </summary>
        private GlobalVariantList m_varList;
        /// <summary>
        /// 等效材料类型
        /// </summary>
        private string m_strEqualProjType;

        /// <summary>
        /// 公式对应表
        /// </summary>
        private DataTable m_dtFormula = null;
        /// <summary>
        /// 临时全局变量值表
        /// </summary>
        private Hashtable m_varTable = null;

        /// <summary>
        /// 当前连接对象
        /// </summary>
        private OleDbConnection m_cn;
        /// <summary>
        /// 当前FEE的数据适配器
        /// </summary>
        private OleDbDataAdapter m_daFor = null;
        /// <summary>
        /// FEE数据表
        /// </summary>
        private DataTable m_dtFor = null;

        /// <summary>
        /// 事务
        /// </summary>
        public OleDbTransaction m_trans = null;//合并数据,初始为null 不影响流程

        //method
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="nCurrentSPID">当前工程SPID</param>
        public DataTable2Reader(int nCurrentSPID, GlobalVariantList varList)
        {
            // On the project page the project connection is active; otherwise the ration
            // connection is. WriteDataTable and WriteDiaplayData use this connection.
            if (GlobalVariant.g_bSPPage == true)
            {
                GlobalVariant.g_activeCn = Tool.ConnectionProject;
            }
            else
            {
                GlobalVariant.g_activeCn = Tool.ConnectionRation;
            }
            // m_varList is the list this instance reads for description flags, 增项 names and
            // project codes, and it receives the totals in SaveAllDataToVariant. The long-distance
            // labour figures below use GlobalVariant.g_variantList instead.
            m_varList = varList;
            // The list starts empty. ReadData or ReadTab2Data fills it, and until then the tree
            // walks and GetRoot find nothing.
            m_records = new ArrayList();
            // Despite the name, this value is a 信息ID when the project page is not active, because
            // ReadData and WriteDataTable then key the rows by 信息ID.
            m_nCurrentSPID = nCurrentSPID;
            // The formula cache must be loaded before GetDefaultFormula is called. Only this
            // constructor loads it.
            GetFormula();
            // Only long-distance mode computes the labour fees here and stores them in the global
            // variable list. The description code later reads 技工费, 普工费 and 成建制普工费 from that list.
            if (!GlobalVariant.m_bStandardGYS)
            {
                //长途工程，需要处理长途工程的技工费等
                m_ControlInfo = new CLongDistGetFeeRatio(Tool.ConnectionProject, m_nCurrentSPID);
                // This runs before any labour amount is read from the global list, and it uses the
                // same SPID as the reads that follow.
                TableTreatCls.SaveControlDataToGlobalVariantList(m_nCurrentSPID);
                // All three amounts start at 0. When 成建制普工 does not take part, 成建制普工费 is therefore
                // stored as 0.
                decimal Total_JiGongFee = 0;
                decimal Total_PuGongFee = 0;
                decimal ChengJianZhiPuGongFee = 0;
                //如果直接输入了技工费，则技工费按直接输入费用算，技工总工日按直接输入费用计算
                if (m_ControlInfo.IsDirectInputJiGongFee)
                {
                    // A directly entered amount replaces the price × 工日 product entirely, and
                    // 技工总工日 is not read in that case.
                    Total_JiGongFee = m_ControlInfo.JiGongFeeOfDirectInput;
                }
                else//如果没有直接输入技工费，则技工费按技工工日单价计算
                {

                    decimal 技工工日单价 = m_ControlInfo.JiGongPrice;
                    // Example: a 技工 price of 100 yuan × 50 技工总工日 gives 5000.
                    Total_JiGongFee = 技工工日单价 * GlobalVariant.g_variantList.GetDecimalValue("技工总工日", m_nCurrentSPID);
                }
                //如果直接输入了普工费，则普工费按直接输入费用算，普工总工日按直接输入费用计算
                if (m_ControlInfo.IsDirectInputPuGongFee)
                {
                    Total_PuGongFee = m_ControlInfo.PuGongFeeOfDirectInput;
                }
                else//如果没有直接输入普工费，则普工费按普工工日单价计算或按成建制普工工日单价计算
                {
                    // Both prices are read here, but only one of them is used, depending on the
                    // 成建制普工参与施工 flag checked below.
                    decimal 普工工日单价 = m_ControlInfo.PuGongPrice;
                    decimal 成建制普工工日单价 = m_ControlInfo.ChengJianZhiPuGongPrice;
                    // The flag decides which price and which 工日 total make up the 普工 amount.
                    if (!GlobalVariant.g_variantList.GetBoolValue("成建制普工参与施工", m_nCurrentSPID))
                    {
                        Total_PuGongFee = 普工工日单价 * GlobalVariant.g_variantList.GetDecimalValue("普工总工日", m_nCurrentSPID);
                    }
                    else
                    {
                        // Example: a 成建制 price of 60 yuan × 200 成建制普工总工日 gives 12000. That amount
                        // is moved to 成建制普工费 further down.
                        Total_PuGongFee = 成建制普工工日单价 * GlobalVariant.g_variantList.GetDecimalValue("成建制普工总工日", m_nCurrentSPID);
                    }
                }

                // 技工费 is stored for this SPID in the global list. Ratio-based long-distance rows
                // in GenerateCXFeeDescription read it back from there by name.
                GlobalVariant.g_variantList.Add("技工费", Total_JiGongFee, DataType.Decimal, false, m_nCurrentSPID);
                // When 成建制普工 takes part, the computed 普工 amount is moved to 成建制普工费 and 普工费 is
                // stored as 0, so the amount is counted only once.
                if (GlobalVariant.g_variantList.GetBoolValue("成建制普工参与施工", m_nCurrentSPID))
                {
                    ChengJianZhiPuGongFee = Total_PuGongFee;
                    Total_PuGongFee = 0;
                }
                GlobalVariant.g_variantList.Add("普工费", Total_PuGongFee, DataType.Decimal, false, m_nCurrentSPID);
                // Because at most one of 普工费 and 成建制普工费 is non-zero, a later sum of the two counts
                // the 普工 amount once.
                GlobalVariant.g_variantList.Add("成建制普工费", ChengJianZhiPuGongFee, DataType.Decimal, false, m_nCurrentSPID);
            }

            // m_varTable must exist before TreatAllRecords runs. PreTreatRecords clears it and
            // does not create it.
            m_varTable = new Hashtable();
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="nCurrentSPID">当前工程SPID</param>
        /// <param name="cn">一个打开的OLE连接类</param>
        public DataTable2Reader(int nCurrentSPID, OleDbConnection cn)
        {
            // This constructor sets only the connection, the list and the SPID. Members that need
            // m_varList, m_ControlInfo or m_varTable require the other constructor.
            m_cn = cn;
            // This constructor does not call GetFormula and does not create m_varTable, so a
            // formula run or GetDefaultFormula works only if the global cache was filled
            // elsewhere.
            m_records = new ArrayList();
            m_nCurrentSPID = nCurrentSPID;
        }


        /// <summary>
        /// 从数据库读取表二数据，合并用
        /// </summary>
        /// <returns>bool</returns>
        public bool ReadTab2Data()
        {
            // reader starts as null so the catch block can tell whether the command got as far as
            // opening it.
            OleDbDataReader reader = null;
            try
            {
                // The list is cleared first, so a repeated call replaces the rows and does not
                // append to them.
                m_records.Clear();
                string strCommand = "";
                // The rows are ordered by 费用ID. The tree walks depend on this order to find
                // children after their parents.
                strCommand = string.Format("Select B.上级费用ID,A.费用ID,A.控制类型,B.费用名称,A.费率值,A.依据和计算方法,A.技工费,A.普工费,A.合计,A.相关费率 From 单项工程表二数据项 AS A,单项工程表二费用列表 As B Where A.费用ID = B.ID And A.单项工程ID = B.单项工程ID And A.单项工程ID = {0} order by A.费用ID", m_nCurrentSPID);
                // m_cn is assigned only by the constructor that takes a connection. This read does
                // not use the global connections.
                OleDbCommand cmd = new OleDbCommand(strCommand, m_cn);
                reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    // Each result row becomes one Table2RowData. The columns are read by position
                    // in the order of the SELECT list.
                    Table2RowData data = new Table2RowData();
                    // The first three columns are read with GetInt32 without a DBNull check. A
                    // null parent ID, fee ID or control type therefore throws and ends up in the
                    // catch.
                    data.m_parentID = reader.GetInt32(0);
                    data.m_FeeID = reader.GetInt32(1);
                    data.m_controlType = reader.GetInt32(2);
                    // 序号 is left empty here. GenerateIndexNO or TreatTableData fills it later from
                    // the position of the row in the tree.
                    data.m_index = "";
                    // Null text columns become empty strings, so Replace, IndexOf and Length can
                    // be used later without null checks.
                    if (reader[3] != System.DBNull.Value)
                    {
                        data.m_name = reader.GetString(3);
                    }
                    else
                    {
                        data.m_name = "";
                    }
                    if (reader[4] != System.DBNull.Value)
                    {
                        // 费率值 is kept as text because, depending on the control type, it holds
                        // either a fixed number or a formula. TreatOneRecord interprets it.
                        data.m_fee = reader.GetString(4);
                    }
                    else
                    {
                        data.m_fee = "";
                    }
                    if (reader[5] != System.DBNull.Value)
                    {
                        data.m_according = reader.GetString(5);
                    }
                    else
                    {
                        data.m_according = "";
                    }
                    if (reader[6] != System.DBNull.Value)
                    {
                        // A null 技工费 column reads as 0, so sums over m_JG do not need null checks.
                        data.m_JG = reader.GetDecimal(6);
                    }
                    else
                    {
                        data.m_JG = 0;
                    }
                    // The 普工 column is read only in standard mode. In long-distance mode m_PG
                    // starts at 0.
                    if (GlobalVariant.m_bStandardGYS) //国标则处理普工值
                    {
                        if (reader[7] != System.DBNull.Value)
                        {
                            data.m_PG = reader.GetDecimal(7);
                        }
                        else
                        {
                            data.m_PG = 0;
                        }
                    }
                    else
                    {
                        data.m_PG = 0;
                    }
                    if (reader[8] != System.DBNull.Value)
                    {
                        // 合计 is loaded as stored. The recalculations in TreatTableData replace it
                        // for computed rows.
                        data.m_total = reader.GetDecimal(8);
                    }
                    else
                    {
                        data.m_total = 0;
                    }
                    if (reader[9] != System.DBNull.Value)
                    {
                        // 相关费率 becomes m_dFeeValue, the value bound to the name 费率 while this
                        // row's own formula runs.
                        data.m_dFeeValue = reader.GetDecimal(9);
                    }
                    else
                    {
                        data.m_dFeeValue = 0;
                    }
                    // Rows are appended in the query order, which is what the forward-only
                    // searches in HasChild and GetNextBrotherNode rely on.
                    m_records.Add(data);
                }
                // The reader is closed before returning, so the connection is free for the next
                // command.
                reader.Close();
                SortRecords();
            }
            catch (Exception ex)
            {
                // The reader may already be closed if the exception came after the Close call
                // above.
                if (reader != null && reader.IsClosed == false)
                {
                    reader.Close();
                }
                // The list is emptied on failure, so callers never work with a partly read table.
                m_records.Clear();
                // The error is shown to the user here, and false is the only signal the caller
                // gets.
                CommonForm.ShowExceptionInfoForm(21, "将读取表二数据出错！", ex.Message);
                return false;
            }
            // True is returned whenever no exception occurred, including when the query returned
            // no rows.
            return true;
        }

        /// <summary>
        /// 根据父ID查找相应记录，合并使用
        /// </summary>
        /// <param name="nParentID">父费用ID</param>
        /// <param name="arrList">返回</param>
        private void FindReocrd(int nParentID, ArrayList arrList)
        {
            // This collects all descendants depth-first: each matching child is added, followed by
            // its own subtree.
            foreach (Table2RowData obj in m_records)
            {
                if (obj.m_parentID == nParentID)
                {
                    arrList.Add(obj);
                    FindReocrd(obj.m_FeeID, arrList);
                }
            }
        }

        private void SortRecords()
        {
        }

        /// <summary>
        /// 将表2的数据显示插入到数据库中
        /// </summary>
        /// <param name="trans">数据库处理事务</param>
        /// <returns>成功与否</returns>
        public bool WriteTable2DisplayData(OleDbTransaction trans)
        {
            //删除原来的记录
            OleDbCommand cmd1 = new OleDbCommand("Delete From 表二显示表 Where 单项工程ID = " + m_nCurrentSPID.ToString(), trans.Connection, trans);
            // The old display rows for this SPID are deleted first, so the inserts below replace
            // the whole display table.
            cmd1.ExecuteNonQuery();

            // There is no try block in this method. An insert failure throws to the caller, which
            // owns trans and decides whether to roll back.
            string strCommand = "";
            // Each record is written in list order together with its current 序号, name, description
            // and amounts.
            foreach (Table2RowData data in m_records)
            {
                // Single quotes in text are doubled so they stay inside the SQL string literals.
                strCommand = string.Format("Insert into 表二显示表 (单项工程ID,序号,费用名称,依据和计算方法,技工费,普工费,合计) Values ({0},'{1}','{2}','{3}',{4},{5},{6})", m_nCurrentSPID, data.m_index.Replace("'", "''"), data.m_name.Replace("'", "''"), data.m_according.Replace("'", "''"), data.m_JG, data.m_PG, data.m_total);
                // Every insert uses the same connection and transaction as the delete above, so
                // they commit or roll back together.
                OleDbCommand cmd = new OleDbCommand(strCommand, trans.Connection, trans);
                cmd.ExecuteNonQuery();
            }
            // The transaction is neither committed nor rolled back here. That is left to whoever
            // passed it in.
            return true;
        }

        /// <summary>
        /// 合并由于需要单独读取表2的数据，并且需要和原来的数查找相应的对象，然后改变相应的值
        /// </summary>
        /// <param name="dataReader">被读取数据类</param>
        /// <returns>bool</returns>
        public bool UnionData(DataTable2Reader dataReader)
        {
            // dataReader.m_records can be read because both objects are of the same class. The
            // other reader should already have loaded its rows with ReadTab2Data.
            foreach (Table2RowData obj in dataReader.m_records)
            {
                // Records are matched by fee name. Only rows with a control type above 0 add their
                // amounts, and the merged row's description is cleared.
                Table2RowData current = FindFee(obj.m_name);

                // Example: a matched row with 技工费 100 merged with a row of type 2 and 技工费 50 ends
                // with 150. A type-0 row from the other reader changes nothing.
                if (obj.m_controlType > 0)
                {
                    current.m_JG += obj.m_JG;
                    current.m_PG += obj.m_PG;
                    current.m_total += obj.m_total;
                    current.m_according = "";
                    // The merged row takes the control type of the row added into it, so a type-0
                    // row here becomes non-zero once something has been merged into it.
                    current.m_controlType = obj.m_controlType;
                }
            }
            // The method returns true whenever the loop finishes.
            return true;
        }

        public bool GetProjectTable2Data()
        {
            // State 0 only loads the rows and generates no descriptions.
            return ReadData(0);
        }

        /// <summary>
        /// 从数据库读取表二数据
        /// </summary>
        /// <param name="state">0 读算费项 1 加入计算公式描述 2 计算公式描述采用默认 </param>
        /// <returns>bool</returns>
        public bool ReadData(int state)
        {
            OleDbDataReader reader = null;
            try
            {
                // The list is emptied before the query, so after a failure the caller is left with
                // no rows rather than stale ones.
                m_records.Clear();
                string strCommand = "";

                // The project page keys rows by 单项工程ID; otherwise the same tables are keyed by
                // 信息ID.
                if (GlobalVariant.g_bSPPage == true)
                {
                    strCommand = string.Format("Select B.上级费用ID,A.费用ID,A.控制类型,B.费用名称,A.费率值,A.依据和计算方法,A.技工费,A.普工费,A.合计,A.相关费率 From 单项工程表二数据项 AS A,单项工程表二费用列表 As B Where A.费用ID = B.ID And A.单项工程ID = B.单项工程ID And A.单项工程ID = {0} order by A.费用ID", m_nCurrentSPID);
                }
                else
                {
                    // In this branch m_nCurrentSPID holds a 信息ID, and the join matches A and B on
                    // that column.
                    strCommand = string.Format("Select B.上级费用ID,A.费用ID,A.控制类型,B.费用名称,A.费率值,A.依据和计算方法,A.技工费,A.普工费,A.合计,A.相关费率 From 单项工程表二数据项 AS A,单项工程表二费用列表 As B Where A.费用ID = B.ID And A.信息ID = B.信息ID And A.信息ID = {0} order by A.费用ID", m_nCurrentSPID);
                }

                // m_trans is null unless a caller set it, so the command runs outside a
                // transaction in that case.
                OleDbCommand cmd = new OleDbCommand(strCommand, GlobalVariant.g_bSPPage ? Tool.ConnectionProject : Tool.ConnectionRation, m_trans);//初始m_trans为空 合并数据 使用事务保存
                // The connection depends on the same page flag that the constructor used to pick
                // g_activeCn.
                reader = cmd.ExecuteReader();

                // The read loop matches ReadTab2Data column for column, so both methods produce
                // records in the same form.
                while (reader.Read())
                {
                    Table2RowData data = new Table2RowData();
                    data.m_parentID = reader.GetInt32(0);
                    data.m_FeeID = reader.GetInt32(1);
                    data.m_controlType = reader.GetInt32(2);
                    data.m_index = "";
                    if (reader[3] != System.DBNull.Value)
                    {
                        data.m_name = reader.GetString(3);
                    }
                    else
                    {
                        data.m_name = "";
                    }
                    if (reader[4] != System.DBNull.Value)
                    {
                        data.m_fee = reader.GetString(4);
                    }
                    else
                    {
                        data.m_fee = "";
                    }
                    if (reader[5] != System.DBNull.Value)
                    {
                        data.m_according = reader.GetString(5);
                    }
                    else
                    {
                        data.m_according = "";
                    }
                    if (reader[6] != System.DBNull.Value)
                    {
                        data.m_JG = reader.GetDecimal(6);
                    }
                    else
                    {
                        data.m_JG = 0;
                    }
                    // The 普工 column is read only in standard mode. In long-distance mode the 普工
                    // amount lives in m_JG.
                    if (GlobalVariant.m_bStandardGYS) //国标则处理普工值
                    {
                        if (reader[7] != System.DBNull.Value)
                        {
                            data.m_PG = reader.GetDecimal(7);
                        }
                        else
                        {
                            data.m_PG = 0;
                        }
                    }
                    else
                    {
                        data.m_PG = 0;
                    }
                    if (reader[8] != System.DBNull.Value)
                    {
                        data.m_total = reader.GetDecimal(8);
                    }
                    else
                    {
                        data.m_total = 0;
                    }
                    if (reader[9] != System.DBNull.Value)
                    {
                        data.m_dFeeValue = reader.GetDecimal(9);
                    }
                    else
                    {
                        data.m_dFeeValue = 0;
                    }
                    m_records.Add(data);
                }
                // The reader must be closed before GenerateCXFeeDescription runs, because that
                // method reads other values while this connection may still be busy.
                reader.Close();
                SortRecords();
            }
            catch (Exception ex)
            {
                if (reader != null && reader.IsClosed == false)
                {
                    reader.Close();
                }
                // A failed read leaves the list empty, and the description step below is skipped
                // because the method returns first.
                m_records.Clear();
                CommonForm.ShowExceptionInfoForm(21, "将读取表二数据出错！", ex.Message);
                return false;
            }
            //based on is Standard to generate the description or not
            if (state > 0 && !GlobalVariant.m_bStandardGYS)
            {
                // Both state 1 and state 2 regenerate the long-distance text, since
                // GenerateCXFeeDescription forces a reset. In standard mode this call is skipped
                // for every state.
                GenerateCXFeeDescription(state > 1 ? true : false);

            }

            // True means the rows were read. It says nothing about whether descriptions were
            // produced.
            return true;
        }

        /// <summary>
        /// 将当前内存的表格数据写入数据库
        /// </summary>
        public bool WriteDataTable()
        {
            // trans stays null if BeginTransaction itself throws, which the catch block checks
            // before trying to roll back.
            OleDbTransaction trans = null;

            try
            {
                // A transaction is opened here only when no outer one is set. That transaction is
                // then committed or rolled back in this method, while an outer transaction is left
                // to its owner.
                if (m_trans == null)
                    trans = GlobalVariant.g_activeCn.BeginTransaction();
                else
                    trans = m_trans;
                //删除原来的记录
                string strCommand0 = "";
                // The delete key follows the same page rule as ReadData, so this method deletes
                // exactly the rows that ReadData loads.
                if (GlobalVariant.g_bSPPage == true)
                {
                    // All rows for the key are deleted and the list is inserted again, so the
                    // database ends up matching the memory exactly.
                    strCommand0 = string.Format("Delete From 单项工程表二数据项 Where 单项工程ID = {0}", m_nCurrentSPID);
                }
                else
                {
                    strCommand0 = string.Format("Delete From 单项工程表二数据项 Where 信息ID = {0}", m_nCurrentSPID);
                }
                // The command uses GlobalVariant.g_activeCn, so an outer m_trans must belong to
                // that connection.
                OleDbCommand cmd1 = new OleDbCommand(strCommand0, GlobalVariant.g_activeCn, trans);
                cmd1.ExecuteNonQuery();
                //写新纪录
                string strCommand = "";
                // The rows are inserted in list order. 序号 is not stored in this table; only the
                // display table keeps it.
                foreach (Table2RowData data in m_records)
                {
                    if (GlobalVariant.g_bSPPage == true)
                    {
                        // Example of quoting: a description such as 由表'四' is written as 由表''四''
                        // inside the literal, and the database stores the original text.
                        strCommand = string.Format("Insert into 单项工程表二数据项 (单项工程ID,费用ID,控制类型,费率值,依据和计算方法,技工费,普工费,合计,相关费率) Values ({0},{1},{2},'{3}','{4}',{5},{6},{7},{8})", m_nCurrentSPID, data.m_FeeID, data.m_controlType, data.m_fee.Replace("'", "''"), data.m_according.Replace("'", "''"), data.m_JG, data.m_PG, data.m_total, data.m_dFeeValue);
                    }
                    else
                    {
                        strCommand = string.Format("Insert into 单项工程表二数据项 (信息ID,费用ID,控制类型,费率值,依据和计算方法,技工费,普工费,合计,相关费率) Values ({0},{1},{2},'{3}','{4}',{5},{6},{7},{8})", m_nCurrentSPID, data.m_FeeID, data.m_controlType, data.m_fee.Replace("'", "''"), data.m_according.Replace("'", "''"), data.m_JG, data.m_PG, data.m_total, data.m_dFeeValue);
                    }
                    OleDbCommand cmd = new OleDbCommand(strCommand, GlobalVariant.g_activeCn, trans);
                    cmd.ExecuteNonQuery();
                }
                // Only a transaction begun in this method is committed. An outer one stays open
                // for its owner.
                if (m_trans == null)
                    trans.Commit();
            }
            catch (Exception ex)
            {
                // When trans is null, nothing was begun and there is nothing to roll back.
                if (trans != null)
                    try
                    {
                        // An outer transaction is never rolled back here. Errors from the rollback
                        // itself are swallowed so the original message can still be shown.
                        if (m_trans == null)//如果是自己创建的事务 则也自己回滚
                            trans.Rollback();
                    }
                    catch (Exception)
                    { }
                // After the message the method returns false. An outer transaction keeps whatever
                // was executed before the failure, and its owner decides what to do with it.
                CommonForm.ShowExceptionInfoForm(22, "写表二数据出错！", ex.Message);
                return false;
            }
            // True means the delete and every insert ran and, when the transaction is local, it
            // was committed.
            return true;
        }

        /// <summary>
        /// 将当前内存的表格显示数据写入数据库
        /// </summary>
        /// <returns>处理情况</returns>
        public bool WriteDiaplayData()
        {
            // Below the project page, nothing is written. The totals are only pushed into the
            // variable list for roll-up.
            if (GlobalVariant.g_bSPPage == false) //单项工程及以下的表二显示表计算
            {
                // Below the project page the totals still reach the variable list, so summaries
                // higher up see them even though no display rows are written.
                SaveAllDataToVariant();
                return true;
            }
            OleDbTransaction trans = null;
            try
            {
                // The same ownership rule as in WriteDataTable applies: only a transaction begun
                // here is committed or rolled back here.
                if (m_trans == null)
                    trans = GlobalVariant.g_activeCn.BeginTransaction();
                else
                    trans = m_trans;
                //删除原来的记录
                OleDbCommand cmd1 = null;
                // The delete uses a command from Tool.GetProjectCommand, and the transaction is
                // attached to it on the next line. The inserts below use g_activeCn, which the
                // first constructor sets to the project connection on this page.
                cmd1 = Tool.GetProjectCommand("Delete From 表二显示表 Where 单项工程ID = " + m_nCurrentSPID.ToString());

                cmd1.Transaction = trans;
                // The old display rows for this 单项工程 are removed before the new ones are written.
                cmd1.ExecuteNonQuery();
                //写新纪录
                string strCommand = "";
                // One display row is written for each record, in list order, including 增项 rows
                // that the grid hides.
                foreach (Table2RowData data in m_records)
                {
                    // For formula rows (type 2) whose total is 0, an empty description is written
                    // in place of the formula text.
                    strCommand = string.Format("Insert into 表二显示表 (单项工程ID,序号,费用名称,依据和计算方法,技工费,普工费,合计) Values ({0},'{1}','{2}','{3}',{4},{5},{6})", m_nCurrentSPID, data.m_index.Replace("'", "''"), data.m_name.Replace("'", "''"), (data.m_total.Equals(0) == true && data.m_controlType == 2) == true ? "" : data.m_according.Replace("'", "''"), data.m_JG, data.m_PG, data.m_total);
                    // Each insert joins the same transaction as the delete, so a failure partway
                    // through can be undone as a whole when the transaction is local.
                    OleDbCommand cmd = new OleDbCommand(strCommand, GlobalVariant.g_activeCn, trans);
                    cmd.ExecuteNonQuery();
                }
                // The commit happens only after every row has been inserted.
                if (m_trans == null)
                    trans.Commit();
            }
            catch (Exception ex)
            {
                if (trans != null)
                    try
                    {
                        if (m_trans == null)//如果是自己创建的事务 则也自己回滚
                            trans.Rollback();
                    }
                    catch (Exception)
                    { }
                // On failure the method returns before SaveAllDataToVariant, so the variable list
                // is not updated from a failed write.
                CommonForm.ShowExceptionInfoForm(23, "写表二显示数据出错！", ex.Message);
                return false;
            }

            // The totals are pushed only after a successful write.
            SaveAllDataToVariant();
            return true;
        }

        /// <summary>
        /// 将当前记录集合(一般为单工程表二显示表记录集) 的数据写到当前变量列表中
        /// 作为上级节点(如项目总表 个体工程)汇总使用
        /// </summary>
        public void SaveAllDataToVariant()
        {
            foreach (Table2RowData data in m_records)
            {
                // Rows whose name contains 技工 or 普工 are not pushed as variables. Every other row
                // is stored under its name with its total.
                if (data.m_name.IndexOf("技工") < 0 && data.m_name.IndexOf("普工") < 0)
                {
                    // The key is the fee name exactly as stored, brackets included. This differs
                    // from the bracket-free names that TreatOneRecord puts into m_varTable.
                    m_varList.Add(data.m_name, data.m_total, DataType.Decimal, m_nCurrentSPID);
                }
            }
        }

        /// <summary>
        /// 生成各项费用的计算描述
        /// </summary>
        public void GenerateFeeDescription()
        {
            // Both branches regenerate with reset. Standard mode builds text from 计算公式表 order, and
            // long-distance mode also recomputes the amounts.
            if (GlobalVariant.m_bStandardGYS)
                GenerateFeeDescription(true);
            else
                GenerateCXFeeDescription(true);
        }

        /// <summary>
        /// 默认情况下生成各项费用的计算描述，生成后，用户可以修改
        /// </summary>
        /// <param name="obj">费用对象</param>
        /// <param name="bReset">是否重置为标准描述 true-是 false-否</param>
        private void GetDefaultFeeDescriptionOfFee(Table2RowData obj, bool bReset)
        {
            // obj is null when a name listed in 计算公式表 has no matching record.
            if (obj == null)//空记录退出
                return;

            // With bReset, rows of control type 0 or 1 have their description cleared. Without it,
            // an existing description for those rows is kept untouched.
            if (bReset)
            {
                if (obj.m_controlType == 0 || obj.m_controlType == 1)
                {
                    obj.m_according = "";
                    return;
                }
            }
            else
            {

                if (obj.m_controlType == 0 || obj.m_controlType == 1)
                {
                    return;
                }
            }



            // A type-2 row whose name has no case below keeps its current description, whether or
            // not bReset is set.
            switch (obj.m_name)
            {
                case "技工费":
                    {
                        // decimal.Equals compares values, so a rate stored as 0.00 also counts as
                        // zero and gives an empty description.
                        if (obj.m_dFeeValue.Equals(0))
                        {
                            obj.m_according = "";
                        }
                        else
                        {
                            // m_dFeeValue is an amount in yuan for per-工日 items. "g0" prints it
                            // with no fixed decimals, so 85 shows as "85".
                            obj.m_according = string.Format("技工总工日×{0}元", obj.m_dFeeValue.ToString("g0"));
                        }
                    } break;
                case "普工费":
                    {
                        if (obj.m_dFeeValue.Equals(0))
                        {
                            obj.m_according = "";
                        }
                        else
                        {
                            obj.m_according = string.Format("普工总工日×{0}元", obj.m_dFeeValue.ToString("g0"));
                        }
                    } break;
                case "成建制普工费":
                    {
                        // The flag is read from this instance's list. When 成建制普工 does not take
                        // part, the description is empty whatever the rate is.
                        if (!m_varList.GetBoolValue("成建制普工参与施工", m_nCurrentSPID))
                        {
                            obj.m_according = "";
                        }
                        else
                        {
                            if (obj.m_dFeeValue.Equals(0))
                            {
                                obj.m_according = "";
                            }
                            else
                            {
                                obj.m_according = string.Format("成普总工日×{0}元", obj.m_dFeeValue.ToString("g0"));
                            }
                        }
                    } break;
                // This is fixed text. The amount itself is not computed in this method.
                case "主要材料费":
                    {
                        obj.m_according = "由表四";
                    } break;
                case "辅助材料费":
                    {
                        // Both FindFee calls move the cursor, so the current row is no longer
                        // 辅助材料费 after this point.
                        Table2RowData objTmp1 = FindFee("辅助材料费(国内材料)");
                        Table2RowData objTmp2 = FindFee("辅助材料费(国外材料)");
                        // The foreign text is cleared when the project is not 引进工程, even if the 国外
                        // case already set it earlier in the 计算公式表 order.
                        if (objTmp2 != null && !m_varList.GetBoolValue("引进工程", m_nCurrentSPID)) //去除国外材料费
                        {
                            objTmp2.m_according = "";
                        }
                        // The combined description joins the domestic and foreign parts with "+".
                        // An empty part is left out.
                        if (objTmp1 != null && objTmp2 != null)
                        {
                            if (objTmp2.m_according.Equals(""))
                            {
                                obj.m_according = objTmp1.m_according;
                            }
                            else
                            {
                                if (objTmp1.m_according.Equals(""))
                                {
                                    obj.m_according = objTmp2.m_according;
                                }
                                else
                                {
                                    obj.m_according = objTmp1.m_according + "+" + objTmp2.m_according;
                                }
                            }
                        }
                        else
                        {
                            // When one of the two sub-rows is missing, the text falls back to main
                            // material times the domestic rate, or to empty when that rate is 0 or
                            // the domestic row is missing too.
                            if (objTmp1 == null || objTmp1.m_dFeeValue.Equals(0))
                            {
                                obj.m_according = "";
                            }
                            else
                            {
                                // Example: a domestic rate of 0.05 gives "主要材料费×5%".
                                obj.m_according = string.Format("主要材料费×{0}%", (objTmp1.m_dFeeValue * 100).ToString("g0"));
                            }
                        }
                    } break;
                case "辅助材料费(国内材料)":
                    {//国内辅助材料费
                        if (obj.m_dFeeValue.Equals(0))
                        {
                            obj.m_according = "";
                        }
                        else
                        {
                            // The rate is stored as a fraction and shown as a percentage. Example:
                            // 0.03 shows as "3".
                            obj.m_according = string.Format("国内材料费×{0}%", (obj.m_dFeeValue * 100).ToString("g0"));
                        }
                    } break;
                case "辅助材料费(国外材料)":
                    {//国外辅助材料费
                        if (!obj.m_dFeeValue.Equals(0) && m_varList.GetBoolValue("引进工程", m_nCurrentSPID))
                        {
                            // Both conditions are needed: a non-zero rate and the 引进工程 flag.
                            // Otherwise the foreign text is empty.
                            obj.m_according = string.Format("国外材料费×{0}%", (obj.m_dFeeValue * 100).ToString("g0"));
                        }
                        else
                        {
                            obj.m_according = "";
                        }
                    } break;
                case "机械使用费":
                    {
                        // string.Format with no arguments returns the text as written.
                        obj.m_according = string.Format("由表三乙");
                    } break;
                case "冬雨季施工增加费":
                case "夜间施工增加费":
                case "工程干扰费":
                    {
                        if (obj.m_dFeeValue.Equals(0))
                        {
                            obj.m_according = "";
                        }
                        else
                        {
                            decimal 调整系数 = 1;
                            // The flag and coefficient names are built from the fee name. For
                            // example, 工程干扰费 reads "工程干扰费控制" and "工程干扰费调整系数".
                            if (m_varList.GetBoolValue(obj.m_name + "控制", m_nCurrentSPID))
                            {
                                调整系数 = m_varList.GetDecimalValue(obj.m_name + "调整系数", m_nCurrentSPID);
                            }
                            // A coefficient of 0 drops the description. Below 1, the reduction is
                            // shown as a second percentage, so a rate of 0.02 with a coefficient
                            // of 0.5 reads "人工费×2%×50%". A coefficient of 1 or more prints the
                            // plain rate.
                            if (调整系数 == 0)
                            {
                                obj.m_according = "";
                            }
                            else if (调整系数 < 1)
                            {
                                obj.m_according = string.Format("人工费×{0}%×{1}%", (obj.m_dFeeValue * 100).ToString("g0"), (调整系数 * 100).ToString("g0"));
                            }
                            else
                            {
                                obj.m_according = string.Format("人工费×{0}%", (obj.m_dFeeValue * 100).ToString("g0"));
                            }
                        }
                    } break;
                case "特殊地区施工增加费":
                    {
                        if (obj.m_dFeeValue.Equals(0))
                        {
                            obj.m_according = "";
                        }
                        else
                        {
                            // The coefficient defaults to 1, so the plain text is printed when the
                            // control flag is off.
                            decimal 调整系数 = 1;
                            if (m_varList.GetBoolValue("特殊地区施工增加费控制", m_nCurrentSPID))
                            {
                                调整系数 = m_varList.GetDecimalValue("特殊地区施工增加费调整系数", m_nCurrentSPID);
                            }
                            if (调整系数 == 0)
                            {
                                obj.m_according = "";
                            }
                            else if (调整系数 < 1)
                            {
                                // Here the rate is an amount in yuan per 工日, not a percentage, so
                                // it is not multiplied by 100. A coefficient of 0.8 with 3 yuan
                                // reads "总工日×3元×80%".
                                obj.m_according = string.Format("总工日×{0}元×{1}%", obj.m_dFeeValue.ToString("g0"), (调整系数 * 100).ToString("g0"));
                            }
                            else
                            {
                                obj.m_according = string.Format("总工日×{0}元", obj.m_dFeeValue.ToString("g0"));
                            }
                        }
                    } break;
                case "新技术培训费":
                    {
                        if (obj.m_dFeeValue.Equals(0))
                        {
                            obj.m_according = "";
                        }
                        else
                        {
                            // Example: a rate of 0.015 gives "技工费×1.5%", because "g0" keeps the
                            // significant decimals.
                            obj.m_according = string.Format("技工费×{0}%", (obj.m_dFeeValue * 100).ToString("g0"));
                        }
                    } break;
                case "仪器仪表使用费":
                    {
                        try
                        {
                            decimal personA = 0;
                            decimal personB = 0;
                            decimal personC = 0;
                            decimal personD = 0;
                            decimal personE = 0;
                            // The text is reset before the switch, so codes that take the A to E
                            // path start from an empty string.
                            obj.m_according = "";
                            // The description branch is chosen by the integer project code itself,
                            // not by the padded string form that GetPreInfo builds.
                            int nProjectCode = m_varList.GetIntValue("工程归类码", this.m_nCurrentSPID);//工程归类码

                            // The project classification code decides which of the 计费标准 A to E
                            // products are shown. Code 105 and unlisted codes return early with
                            // their own single-rate text.
                            switch (nProjectCode)
                            {
                                // Code 105 uses a per-段 amount in yuan in place of the A to E
                                // products.
                                case 105:
                                    if (obj.m_dFeeValue.Equals(0))
                                    {
                                        obj.m_according = "";
                                    }
                                    else
                                    {
                                        obj.m_according = string.Format("中继段数×{0}元", obj.m_dFeeValue.ToString("g0"));
                                    }
                                    return;
                                // These four codes use standards A to D. E is forced to 0.
                                case 102:
                                case 103:
                                case 104:
                                case 106:
                                    //A
                                    personA = m_varList.GetDecimalValue("计费标准A数量", this.m_nCurrentSPID) * m_varList.GetDecimalValue("计费标准A费率", this.m_nCurrentSPID);
                                    //B
                                    personB = m_varList.GetDecimalValue("计费标准B数量", m_nCurrentSPID) * m_varList.GetDecimalValue("计费标准B费率", m_nCurrentSPID);
                                    //C
                                    personC = m_varList.GetDecimalValue("计费标准C数量", m_nCurrentSPID) * m_varList.GetDecimalValue("计费标准C费率", m_nCurrentSPID);
                                    //D
                                    personD = m_varList.GetDecimalValue("计费标准D数量", m_nCurrentSPID) * m_varList.GetDecimalValue("计费标准D费率", m_nCurrentSPID);
                                    personE = 0;
                                    break;
                                // These codes use only standards A and B.
                                case 108:
                                case 201:
                                case 202:
                                case 211:
                                    personA = m_varList.GetDecimalValue("计费标准A数量", this.m_nCurrentSPID) * m_varList.GetDecimalValue("计费标准A费率", this.m_nCurrentSPID);
                                    personB = m_varList.GetDecimalValue("计费标准B数量", m_nCurrentSPID) * m_varList.GetDecimalValue("计费标准B费率", this.m_nCurrentSPID);
                                    personC = 0;
                                    personD = 0;
                                    personE = 0;
                                    break;
                                // These codes use standards A, B and C.
                                case 203:
                                case 205:
                                case 209:
                                case 210:
                                case 212:
                                    personA = m_varList.GetDecimalValue("计费标准A数量", this.m_nCurrentSPID) * m_varList.GetDecimalValue("计费标准A费率", this.m_nCurrentSPID);
                                    personB = m_varList.GetDecimalValue("计费标准B数量", m_nCurrentSPID) * m_varList.GetDecimalValue("计费标准B费率", this.m_nCurrentSPID);
                                    personC = m_varList.GetDecimalValue("计费标准C数量", m_nCurrentSPID) * m_varList.GetDecimalValue("计费标准C费率", this.m_nCurrentSPID);
                                    personD = 0;
                                    personE = 0;
                                    break;
                                // These codes use standard A only.
                                case 204:
                                case 206:
                                    personA = m_varList.GetDecimalValue("计费标准A数量", this.m_nCurrentSPID) * m_varList.GetDecimalValue("计费标准A费率", this.m_nCurrentSPID);
                                    personB = 0;
                                    personC = 0;
                                    personD = 0;
                                    personE = 0;
                                    break;
                                // These codes use all five standards, A to E.
                                case 207:
                                case 208:
                                    personA = m_varList.GetDecimalValue("计费标准A数量", this.m_nCurrentSPID) * m_varList.GetDecimalValue("计费标准A费率", this.m_nCurrentSPID);
                                    personB = m_varList.GetDecimalValue("计费标准B数量", m_nCurrentSPID) * m_varList.GetDecimalValue("计费标准B费率", this.m_nCurrentSPID);
                                    personC = m_varList.GetDecimalValue("计费标准C数量", m_nCurrentSPID) * m_varList.GetDecimalValue("计费标准C费率", this.m_nCurrentSPID);
                                    personD = m_varList.GetDecimalValue("计费标准D数量", m_nCurrentSPID) * m_varList.GetDecimalValue("计费标准D费率", this.m_nCurrentSPID);
                                    personE = m_varList.GetDecimalValue("计费标准E数量", m_nCurrentSPID) * m_varList.GetDecimalValue("计费标准E费率", this.m_nCurrentSPID);
                                    break;
                                // Codes not listed fall back to a 技工费 percentage, the same form as
                                // the other rate rows.
                                default:
                                    if (obj.m_dFeeValue.Equals(0))
                                    {
                                        obj.m_according = "";
                                    }
                                    else
                                    {
                                        obj.m_according = string.Format("技工费×{0}%", (obj.m_dFeeValue * 100).ToString("g0"));
                                    }
                                    return;
                            }

                            // Only products greater than 0 appear, joined with "+". For example, 3
                            // of A at 200 and 0 of B give "3×200".
                            obj.m_according = (personA > 0) == true ? m_varList.GetDecimalValue("计费标准A数量", m_nCurrentSPID).ToString() + "×" + m_varList.GetDecimalValue("计费标准A费率", m_nCurrentSPID).ToString() : "";
                            obj.m_according = obj.m_according + ((personB > 0) == true ? "+" + m_varList.GetDecimalValue("计费标准B数量", m_nCurrentSPID).ToString() + "×" + m_varList.GetDecimalValue("计费标准B费率", m_nCurrentSPID).ToString() : "");
                            obj.m_according = obj.m_according + ((personC > 0) == true ? "+" + m_varList.GetDecimalValue("计费标准C数量", m_nCurrentSPID).ToString() + "×" + m_varList.GetDecimalValue("计费标准C费率", m_nCurrentSPID).ToString() : "");
                            obj.m_according = obj.m_according + ((personD > 0) == true ? "+" + m_varList.GetDecimalValue("计费标准D数量", m_nCurrentSPID).ToString() + "×" + m_varList.GetDecimalValue("计费标准D费率", m_nCurrentSPID).ToString() : "");
                            obj.m_according = obj.m_according + ((personE > 0) == true ? "+" + m_varList.GetDecimalValue("计费标准E数量", m_nCurrentSPID).ToString() + "×" + m_varList.GetDecimalValue("计费标准E费率", m_nCurrentSPID).ToString() : "");
                        }
                        catch (Exception ex)
                        {
                            // An exception while reading the variables is shown in a message box,
                            // and the description keeps whatever text had been built before the
                            // failure.
                            MessageBox.Show(ex.Message);
                        }
                    } break;
                case "生产工具用具使用费(技工)":
                    {
                        if (obj.m_dFeeValue.Equals(0))
                        {
                            obj.m_according = "";
                        }
                        else
                        {
                            obj.m_according = string.Format("技工费×{0}%", (obj.m_dFeeValue * 100).ToString("g0"));
                        }
                    } break;
                case "生产工具用具使用费(普工)":
                    {
                        if (obj.m_dFeeValue.Equals(0))
                        {
                            obj.m_according = "";
                        }
                        else
                        {
                            // This row's base is 普工费, unlike the 技工 variant above, which uses 技工费.
                            obj.m_according = string.Format("普工费×{0}%", (obj.m_dFeeValue * 100).ToString("g0"));
                        }
                    } break;
                case "工程车辆使用费(技工)":
                    {
                        if (obj.m_dFeeValue.Equals(0))
                        {
                            obj.m_according = "";
                        }
                        else
                        {
                            obj.m_according = string.Format("技工费×{0}%", (obj.m_dFeeValue * 100).ToString("g0"));
                        }
                    } break;
                case "工程车辆使用费(普工)":
                    {
                        if (obj.m_dFeeValue.Equals(0))
                        {
                            obj.m_according = "";
                        }
                        else
                        {
                            obj.m_according = string.Format("普工费×{0}%", (obj.m_dFeeValue * 100).ToString("g0"));
                        }
                    } break;
                case "工程车辆使用费(成建制普工)":
                    {
                        if (!m_varList.GetBoolValue("成建制普工参与施工", m_nCurrentSPID))
                        {
                            obj.m_according = "";
                        }
                        else
                        {
                            if (obj.m_dFeeValue.Equals(0))
                            {
                                obj.m_according = "";
                            }
                            else
                            {
                                // When 成建制普工 takes part, this row's base is named 成建制普工费.
                                obj.m_according = string.Format("成建制普工费×{0}%", (obj.m_dFeeValue * 100).ToString("g0"));
                            }
                        }
                    } break;
                case "工地器材搬运费":
                    {
                        if (obj.m_dFeeValue.Equals(0))
                        {
                            obj.m_according = "";
                        }
                        else
                        {
                            obj.m_according = string.Format("技工费×{0}%", (obj.m_dFeeValue * 100).ToString("g0"));
                        }
                    } break;
                case "流动施工津贴":
                    {
                        // Each FindFee call moves the cursor, so after these three lookups the
                        // current record is 流动施工津贴(成建制普工).
                        Table2RowData objTmp1 = FindFee("流动施工津贴(技工)");
                        Table2RowData objTmp2 = FindFee("流动施工津贴(普工)");
                        Table2RowData objTmp3 = FindFee("流动施工津贴(成建制普工)");
                        // This assumes the three sub-rows exist and already have descriptions. The
                        // parent text is their non-empty parts joined with "+".
                        if (objTmp1.m_according.Length > 0)
                        {
                            obj.m_according = objTmp1.m_according;
                        }
                        if (objTmp2.m_according.Length > 0)
                        {
                            // Example: texts "技工总工日×20元" and "普工总工日×15元" join as
                            // "技工总工日×20元+普工总工日×15元".
                            obj.m_according = obj.m_according.Length > 0 ? obj.m_according + "+" + objTmp2.m_according : objTmp2.m_according;
                        }
                        if (objTmp3.m_according.Length > 0)
                        {
                            obj.m_according = obj.m_according.Length > 0 ? obj.m_according + "+" + objTmp3.m_according : objTmp3.m_according;
                        }
                    } break;
                case "流动施工津贴(技工)":
                    {
                        if (obj.m_dFeeValue.Equals(0))
                        {
                            obj.m_according = "";
                        }
                        else
                        {
                            obj.m_according = string.Format("技工总工日×{0}元", obj.m_dFeeValue.ToString("g0"));
                        }
                    } break;
                case "流动施工津贴(普工)":
                    {
                        if (obj.m_dFeeValue.Equals(0))
                        {
                            obj.m_according = "";
                        }
                        else
                        {
                            decimal 调整系数 = 1;
                            if (m_varList.GetBoolValue("普工流动施工津贴控制", m_nCurrentSPID))
                            {
                                // Only when the control flag is on does the coefficient come from
                                // the list. Otherwise it stays 1 and the plain text is used.
                                调整系数 = m_varList.GetDecimalValue("普工流动施工津贴调整系数", m_nCurrentSPID);
                            }
                            // A coefficient of 0 or below drops the text. Exactly 1 prints the
                            // plain amount. Any other value, above or below 1, adds the
                            // percentage.
                            if (调整系数 <= 0)
                            {
                                obj.m_according = "";
                            }
                            else if (调整系数 == 1)
                            {
                                obj.m_according = string.Format("普工总工日×{0}元", obj.m_dFeeValue.ToString("g0"));
                            }
                            else
                            {
                                // Example: a rate of 20 with a coefficient of 1.2 reads
                                // "普工总工日×20元×120%".
                                obj.m_according = string.Format("普工总工日×{0}元×{1}%", obj.m_dFeeValue.ToString("g0"), (调整系数 * 100).ToString("g0"));
                            }
                        }
                    } break;
                case "流动施工津贴(成建制普工)":
                    {
                        if (!m_varList.GetBoolValue("成建制普工参与施工", m_nCurrentSPID))
                        {
                            obj.m_according = "";
                        }
                        else
                        {
                            if (obj.m_dFeeValue.Equals(0))
                            {
                                obj.m_according = "";
                            }
                            else
                            {
                                obj.m_according = string.Format("成普总工日×{0}元", obj.m_dFeeValue.ToString("g0"));
                            }
                        }
                    } break;
                case "人工费差价(技工)":
                    {
                        if (obj.m_dFeeValue.Equals(0))
                        {
                            obj.m_according = "";
                        }
                        else
                        {
                            // The 人工费差价 rows print a yuan amount per 工日, the same form as 技工费 and
                            // 普工费.
                            obj.m_according = string.Format("技工总工日×{0}元", obj.m_dFeeValue.ToString("g0"));
                        }
                    } break;
                case "人工费差价(普工)":
                    {
                        if (obj.m_dFeeValue.Equals(0))
                        {
                            obj.m_according = "";
                        }
                        else
                        {
                            obj.m_according = string.Format("普工总工日×{0}元", obj.m_dFeeValue.ToString("g0"));
                        }
                    } break;
                case "工程点交、场地清理费":
                    {
                        if (obj.m_dFeeValue.Equals(0))
                        {
                            obj.m_according = "";
                        }
                        else
                        {
                            obj.m_according = string.Format("技工费×{0}%", (obj.m_dFeeValue * 100).ToString("g0"));
                        }
                    } break;
                case "施工生产用水电蒸汽费":
                    {
                        if (obj.m_dFeeValue.Equals(0))
                        {
                            obj.m_according = "";
                        }
                        else
                        {
                            obj.m_according = string.Format("技工费×{0}%", (obj.m_dFeeValue * 100).ToString("g0"));
                        }
                    } break;
                case "临时设施费(技工)":
                    {
                        if (obj.m_dFeeValue.Equals(0))
                        {
                            obj.m_according = "";
                        }
                        else
                        {
                            obj.m_according = string.Format("技工费×{0}%", (obj.m_dFeeValue * 100).ToString("g0"));
                        }
                    } break;
                case "临时设施费(普工)":
                    {
                        if (obj.m_dFeeValue.Equals(0))
                        {
                            obj.m_according = "";
                        }
                        else
                        {
                            obj.m_according = string.Format("普工费×{0}%", (obj.m_dFeeValue * 100).ToString("g0"));
                        }
                    } break;
                case "临时设施费(成建制普工)":
                    {
                        if (!m_varList.GetBoolValue("成建制普工参与施工", m_nCurrentSPID))
                        {
                            obj.m_according = "";
                        }
                        else
                        {
                            if (obj.m_dFeeValue.Equals(0))
                            {
                                obj.m_according = "";
                            }
                            else
                            {
                                // This text uses the label 成普工费, while the vehicle row above uses
                                // 成建制普工费.
                                obj.m_according = string.Format("成普工费×{0}%", (obj.m_dFeeValue * 100).ToString("g0"));
                            }
                        }
                    } break;
                case "现场管理费(技工)":
                    {
                        if (obj.m_dFeeValue.Equals(0))
                        {
                            obj.m_according = "";
                        }
                        else
                        {
                            obj.m_according = string.Format("技工费×{0}%", (obj.m_dFeeValue * 100).ToString("g0"));
                        }
                    } break;
                case "现场管理费(普工)":
                    {
                        if (obj.m_dFeeValue.Equals(0))
                        {
                            obj.m_according = "";
                        }
                        else
                        {
                            obj.m_according = string.Format("普工费×{0}%", (obj.m_dFeeValue * 100).ToString("g0"));
                        }
                    } break;
                case "现场管理费(成建制普工)":
                    {
                        if (!m_varList.GetBoolValue("成建制普工参与施工", m_nCurrentSPID))
                        {
                            obj.m_according = "";
                        }
                        else
                        {
                            if (obj.m_dFeeValue.Equals(0))
                            {
                                obj.m_according = "";
                            }
                            else
                            {
                                obj.m_according = string.Format("成普工费×{0}%", (obj.m_dFeeValue * 100).ToString("g0"));
                            }
                        }
                    } break;
                case "企业管理费":
                    {
                        if (obj.m_dFeeValue.Equals(0))
                        {
                            obj.m_according = "";
                        }
                        else
                        {
                            obj.m_according = string.Format("技工费×{0}%", (obj.m_dFeeValue * 100).ToString("g0"));
                        }
                    } break;
                case "财务费":
                    {
                        if (obj.m_dFeeValue.Equals(0))
                        {
                            obj.m_according = "";
                        }
                        else
                        {
                            obj.m_according = string.Format("技工费×{0}%", (obj.m_dFeeValue * 100).ToString("g0"));
                        }
                    } break;
                case "计划利润":
                    {
                        if (obj.m_dFeeValue.Equals(0))
                        {
                            obj.m_according = "";
                        }
                        else
                        {
                            obj.m_according = string.Format("人工费×{0}%", (obj.m_dFeeValue * 100).ToString("g0"));
                        }
                    } break;
                case "税金":
                    {
                        if (obj.m_dFeeValue.Equals(0))
                        {
                            obj.m_according = "";
                        }
                        else
                        {
                            // The text refers to the top-level sections by their 序号 numbers, so it
                            // only reads correctly if those sections are numbered 一, 二 and 三.
                            obj.m_according = string.Format("(一+二+三)×{0}%", (obj.m_dFeeValue * 100).ToString("g0"));
                        }
                    } break;
                case "建筑安装工程费":
                    {
                        // The summary rows get fixed texts that name their parts by 序号. The
                        // amounts come from the tree sum.
                        obj.m_according = "一+二+三+四";
                    } break;
                case "直接工程费":
                    {
                        obj.m_according = "(一)+(二)+(三)";
                    } break;
                case "直接费":
                    {
                        obj.m_according = "1.+2.+3.";
                    } break;
                case "人工费":
                    {
                        obj.m_according = "(1)+(2)+(3)";
                    } break;
                case "材料费":
                    {
                        obj.m_according = "(1) + (2)";
                    } break;
                case "其他直接费":
                    {
                        // Both flags start as false, so if both lookups fail the text falls back
                        // to the 1-13 form.
                        bool bIncreaseOne = false;
                        bool bIncreaseTwo = false;
                        try
                        {
                            // When the lookup in m_varList throws, the global list is used for the
                            // same SPID.
                            bIncreaseOne = m_varList.GetBoolValue("有增项一", m_nCurrentSPID);
                            bIncreaseTwo = m_varList.GetBoolValue("有增项二", m_nCurrentSPID);
                        }
                        catch (Exception)//usually the variable is not got
                        {
                            //force the value with the global variant list
                            bIncreaseOne = GlobalVariant.g_variantList.GetBoolValue("有增项一", m_nCurrentSPID);
                            bIncreaseTwo = GlobalVariant.g_variantList.GetBoolValue("有增项二", m_nCurrentSPID);
                        }
                        // With both extra items the sum covers items 1 to 15; with only the first
                        // it covers 1 to 14; otherwise 1 to 13.
                        if (bIncreaseOne == true)
                        {
                            if (bIncreaseTwo == true)
                            {
                                obj.m_according = "1-15之和";
                                // This break leaves the switch, so the 1-14 and 1-13 assignments
                                // below are not reached.
                                break;
                            }
                        }
                        if (bIncreaseOne == true)
                        {
                            obj.m_according = "1-14之和";
                            break;
                        }
                        obj.m_according = "1-13之和";
                    } break;
                case "现场经费":
                    {
                        obj.m_according = "1. + 2.";
                    } break;
                case "间接费":
                    {
                        obj.m_according = "(一)+(二)";
                    } break;
            }
        }

        /// <summary>
        /// 生成各项费用的计算描述，生成后，用户可以修改
        /// </summary>
        /// <param name="bReset">是否重置为标准描述 true-是 false-否</param>
        private void GenerateFeeDescription(bool bReset)
        {

            // This method only builds standard texts. Long-distance descriptions come from
            // GenerateCXFeeDescription.
            if (!GlobalVariant.m_bStandardGYS)
            {
                return;
            }

            // The adapter and table are created once and reused. The fill runs on every call, so
            // changes to the formula table are picked up.
            if (m_dtFor == null)
            {
                m_dtFor = new DataTable("FOR");
                if (Tool.ConnectionRation.State != ConnectionState.Open)
                {
                    Tool.OpenRationConnection();
                }
                m_daFor = Tool.GetRationDataAdapter("Select 费用名称 From 计算公式表 Order By 序号");
            }
            // The table is cleared before the fill so rows from an earlier call are not
            // duplicated.
            m_dtFor.Clear();
            m_daFor.Fill(m_dtFor);
            // Descriptions are built in the 序号 order of 计算公式表. Combined rows such as 辅助材料费 or
            // 流动施工津贴 read their sub-rows' text, so the sub-rows must come earlier in that order.
            foreach (DataRow row in m_dtFor.Rows)
            {
                // FindFee moves the cursor to each row in turn, so after the loop the cursor is on
                // the last row found.
                Table2RowData data = FindFee(row["费用名称"].ToString());
                GetDefaultFeeDescriptionOfFee(data, bReset);
            }
        }

        /// <summary>
        /// 计算所有叶子节点的值，不进行公式计算
        /// </summary>
        private bool CalAllLeafValueWithoutFunction()
        {
            // An empty list leaves nothing to compute, and the caller receives false.
            if (!GetRoot())
                return false;
            int i = 0;
            foreach (Table2RowData obj in m_records)
            {
                // The cursor is set to each record in turn, because HasChild looks only at records
                // after m_curIndex.
                m_current = obj;
                m_curIndex = i;
                if (!HasChild())//没有子节点
                {
                    if (m_current.m_name.IndexOf("技工") >= 0 || m_current.m_name.IndexOf("普工") >= 0) //普工、技工费取值修改为 只取一级
                    {
                        // Only leaves whose name contains 技工 or 普工 are re-totalled here, as 技工费
                        // plus 普工费 rounded to two places. Other leaves keep the total they already
                        // hold.
                        m_current.m_total = GARLETORMath.Round(m_current.m_JG + m_current.m_PG, 2);
                    }
                }
                // i mirrors the foreach position so m_curIndex stays equal to the record's index
                // in m_records.
                i++;
            }
            // These lookups run after the loop, so they see the re-totalled leaves. They also
            // leave the cursor on 普工费.
            Table2RowData objtmp = FindFee("人工费");
            Table2RowData objJiGong = FindFee("技工费");
            Table2RowData objPuGong = FindFee("普工费");
            // In standard mode 人工费 is left as its children total it later, so the override below
            // runs only for long-distance.
            if (GlobalVariant.m_bStandardGYS)
                return true;
            // In long-distance mode the 普工 amount is held in m_JG (see GenerateCXFeeDescription),
            // so 人工费 adds the m_JG of both rows. Example: 技工费 5000 + 普工费 3000 gives 人工费 8000 in
            // m_JG and in the total.
            objtmp.m_JG = GARLETORMath.Round(objJiGong.m_JG + objPuGong.m_JG, 2);
            // 人工费 carries no separate 普工 part in long-distance mode, so m_PG is set to 0 and the
            // total equals m_JG.
            objtmp.m_PG = 0;
            objtmp.m_total = GARLETORMath.Round(objtmp.m_JG + objtmp.m_PG, 2);
            return true;
        }

        /// <summary>
        /// 处理整个表格，根据当前树的显示情况处理
        /// </summary>
        /// <param name="bCalFunction">是否计算公式</param>
        /// <returns>处理情况</returns>
        public bool TreatTableData(bool bCalFunction)
        {
            // With formulas, every row's amount comes from TreatOneRecord in 计算公式表 order, and
            // parent rows are not re-summed from their children.
            if (bCalFunction)
            {
                // The 序号 values are set first, because the formula run does not number the rows.
                GenerateIndexNO();
                return TreatAllRecords();
            }
            else
            {
                if (!CalAllLeafValueWithoutFunction())
                    return false;
                if (!GetRoot())
                    return false;
                //递归调用子孙节点，从左到右，从上到下

                m_current.m_index = "";
                // The root is numbered at level 0, which GetLevelNO maps to an empty string. Its
                // children at level 1 get 一, 二, 三 and so on.
                int nIndex = 1;
                int nLevel = 0;
                decimal dRes = 0;
                // If the list has more than one top-level row, dRes also collects those siblings,
                // and the first record then gets their sum as its total.
                if (!TreatLoopBrotherData(m_current, nLevel, nIndex, ref dRes))
                {
                    return false;
                }

                // The root total is rounded to two places like every parent.
                m_current.m_total = GARLETORMath.Round(dRes, 2);

                //如果是长途计算，则这里还需要修正一些值
                if (!GlobalVariant.m_bStandardGYS)//if is 长途
                {
                    // CalLaowuFee must run after the tree sum, because it scales the
                    // already-summed 劳务费 and then re-sums 直接费. The investment figures below read
                    // 直接费 after that step.
                    CalLaowuFee();

                    // Each of these lookups moves the cursor. The cursor is only put back on the
                    // root by GetRoot at the end of this branch.
                    Table2RowData objZhiJieFee = FindFee("直接费");
                    Table2RowData objJianJieFee = FindFee("间接费");
                    Table2RowData objOtherFee = FindFee("其他工程费");
                    Table2RowData objYuBeiFee = FindFee("预备费");
                    Table2RowData objJianZhuFee = FindFee("维护用房建筑费");
                    Table2RowData objZongTouZiFee = FindFee("工程总投资");
                    Table2RowData objZheJiuFee = FindFee("工程折旧费");
                    Table2RowData objShuiZhuangTouZiFee = FindFee("工程实际投资");
                    Table2RowData objWeiHuDanWeiGuanLiFee = FindFee("维护单位管理费");
                    Table2RowData objGongChengSheJiFee = FindFee("勘察设计费");
                    //计算勘察设计费					
                    if (m_ControlInfo.IsCalcKanChaSheJiFee && (!m_ControlInfo.IsDirectGetKanChaSheJiFee))
                    {
                        // This runs only when the fee is computed rather than entered directly.
                        // Example: 直接费 100000 plus 间接费 20000, times a rate of 0.02, gives 2400.00.
                        objGongChengSheJiFee.m_total = GARLETORMath.Round((objZhiJieFee.m_total + objJianJieFee.m_total) * m_ControlInfo.KanChaSheJiFL, 2);
                    }
                    //计算维护单位管理费
                    if (m_ControlInfo.IsCalcWeiHuDanWeiGuanLiFee)
                    {
                        objWeiHuDanWeiGuanLiFee.m_total = GARLETORMath.Round((objZhiJieFee.m_total + objJianJieFee.m_total) * m_ControlInfo.WeiHuDanWeiGuanLiFL, 2);
                    }
                    //计算其他工程费
                    objOtherFee.m_total = objWeiHuDanWeiGuanLiFee.m_total + FindFee("土地青苗补偿费").m_total + FindFee("联合试运转费").m_total + FindFee("勘察设计费").m_total;
                    //计算预备费
                    decimal dYuBeiFL = new decimal(0);
                    if (m_ControlInfo.IsCalcYuBeiFee)
                    {
                        dYuBeiFL = m_ControlInfo.YuBeiFL;
                    }
                    // When 预备费 is not computed, the rate stays 0, so this row becomes 0.
                    objYuBeiFee.m_total = GARLETORMath.Round((objZhiJieFee.m_total + objJianJieFee.m_total + objOtherFee.m_total) * dYuBeiFL, 2);
                    //计算总投资
                    objZongTouZiFee.m_total = objZhiJieFee.m_total + objJianJieFee.m_total + objOtherFee.m_total + objYuBeiFee.m_total + objJianZhuFee.m_total;
                    //计算实际投资
                    objShuiZhuangTouZiFee.m_total = objZongTouZiFee.m_total - objZheJiuFee.m_total;

                    //recalculate the total value	
                    GetRoot();
                    // In long-distance mode the root shows 工程实际投资, not the sum of its children.
                    m_current.m_total = objShuiZhuangTouZiFee.m_total;
                }

                return true;
            }
        }

        /// <summary>
        /// 计算劳务费和直接费的值
        /// </summary>
        private void CalLaowuFee()
        {
            Table2RowData objLaowuFee = FindFee("劳务费");
            if (!m_ControlInfo.IsCalcLaoWuFee)
            {
                // When 劳务费 is not calculated, its total is forced to 0, so 直接费 below is re-summed
                // without it.
                FindFee("劳务费").m_total = 0;
            }
            else
            {
                objLaowuFee = FindFee("劳务费");
                // 劳务费's stored total is treated as the base and scaled by the rate. Example: a
                // base of 10000 with LaoWuFL 0.05 gives 500.00.
                objLaowuFee.m_total = objLaowuFee.m_total * m_ControlInfo.LaoWuFL;
                // The product is rounded to two places before it is added into 直接费.
                objLaowuFee.m_total = GARLETORMath.Round(objLaowuFee.m_total, 2);
            }

            Table2RowData objZhiJieFee = FindFee("直接费");
            // FindFee just above made 直接费 the current node, so HasChild and the child walk below
            // operate on 直接费's children.
            if (HasChild())
            {
                decimal dRes = 0;
                // Only the direct children are summed. Each child's total is taken as it stands
                // after the tree sum and the 劳务费 adjustment. The loop leaves the cursor on the
                // last child.
                for (Table2RowData obj = GetFirstChildNode(); obj != null; obj = GetNextBrotherNode())
                {
                    dRes = dRes + obj.m_total;
                }
                // 直接费 is replaced by the new rounded sum, so any change to 劳务费 is carried up into
                // it.
                objZhiJieFee.m_total = GARLETORMath.Round(dRes, 2);
            }
        }

        /// <summary>
        /// 根据树的层次结构和顺序，递归计算每个节点的数据
        /// </summary>
        /// <param name="data">当前对象</param>
        /// <param name="nLevel">当前层次</param>
        /// <param name="nIndex">当前索引</param>
        /// <param name="dRes">当前值</param>
        private bool TreatLoopBrotherData(Table2RowData data, int nLevel, int nIndex, ref decimal dRes)
        {
            // The tree walk moves the shared cursor (m_current / m_curIndex) through
            // GetFirstChildNode and GetNextBrotherNode. The cursor is saved here and restored
            // after each recursive call so the caller's node is current again.
            int tmpRowIndex = m_curIndex;
            // objtmp is the caller's current node, which is not always the data argument. The
            // restores below return to it.
            Table2RowData objtmp = m_current;

            // The number depends only on depth and position among siblings. For example, the
            // second child at level 1 gets "二".
            data.m_index = GetLevelNO(nLevel, nIndex);
            // Example: a root with child A (total 10) and child B, whose children are B1 (5) and
            // B2 (7), gives B = 12 and a root total of 22.
            Table2RowData obj = GetFirstChildNode();
            if (obj != null)
            {
                decimal dTmpRes = 0;
                // Children are summed into their own accumulator. A parent's total is therefore
                // always replaced by the rounded sum of its children's totals, and whatever it
                // held before is discarded.
                TreatLoopBrotherData(obj, nLevel + 1, 1, ref dTmpRes);
                // The cursor is restored before the parent's total is written, so the total lands
                // on the parent and not on its last child.
                m_current = objtmp;
                m_curIndex = tmpRowIndex;
                //计算当前行的
                m_current.m_total = GARLETORMath.Round(dTmpRes, 2);
            }
            // Every sibling at this level adds its total into the caller's accumulator. The parent
            // one level up receives this sum.
            dRes = dRes + m_current.m_total;
            // Looking for the next brother starts from the restored cursor, so the search
            // continues after the current node.
            Table2RowData obj1 = GetNextBrotherNode();
            if (obj1 == null)
            {
                return true;
            }
            // Siblings are handled by recursion rather than a loop, so the depth of the call stack
            // grows with the number of siblings at one level.
            TreatLoopBrotherData(obj1, nLevel, nIndex + 1, ref dRes);
            // Restoring the cursor after the recursion lets every level hand control back with its
            // own node current.
            m_current = objtmp;
            m_curIndex = tmpRowIndex;
            return true;
        }

        /// <summary>
        /// 得到各级层次索引号
        /// </summary>
        /// <returns>处理情况</returns>
        public bool GenerateIndexNO()
        {
            // Numbering needs a root. An empty list returns false and changes nothing.
            if (!GetRoot())
                return false;
            //递归调用子孙节点，从左到右，从上到下

            m_current.m_index = "";
            int nIndex = 1;
            int nLevel = 0;
            // The walk numbers every node reachable from the root and does not touch any total.
            if (!TreatLoopBrotherDataControl(m_current, nLevel, nIndex))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 根据树的层次结构和顺序，递归计算每个节点的数据
        /// </summary>
        /// <param name="data">当前对象</param>
        /// <param name="nLevel">当前层次</param>
        /// <param name="nIndex">当前索引</param>
        private bool TreatLoopBrotherDataControl(Table2RowData data, int nLevel, int nIndex)
        {
            int tmpRowIndex = m_curIndex;
            Table2RowData objtmp = m_current;

            // Numbering uses the same depth and position rules as TreatLoopBrotherData, so both
            // walks produce the same 序号 text.
            data.m_index = GetLevelNO(nLevel, nIndex);
            Table2RowData obj = GetFirstChildNode();
            if (obj != null)
            {
                // Children start again at index 1 one level deeper, so each parent's children are
                // numbered from 一, (一) or 1.
                TreatLoopBrotherDataControl(obj, nLevel + 1, 1);
                m_current = objtmp;
                m_curIndex = tmpRowIndex;
            }
            Table2RowData obj1 = GetNextBrotherNode();
            if (obj1 == null)
            {
                return true;
            }
            // Brothers keep the same level and take the next index.
            TreatLoopBrotherDataControl(obj1, nLevel, nIndex + 1);
            m_current = objtmp;
            m_curIndex = tmpRowIndex;
            return true;
        }
        #region 树行为
        /// <summary>
        /// 在当前节点的基础上找到父节点
        /// </summary>
        /// <returns>当没有父节点的时候则返回null</returns>
        private Table2RowData GetParentNode()
        {
            if (m_current.m_parentID <= 0)
            {
                return null;
            }
            //find the parent node
            foreach (Table2RowData obj in m_records)
            {
                if (obj.m_FeeID == m_current.m_parentID)
                {
                    return obj;
                }
            }
            return null;
        }


        /// <summary>
        /// 得到当前行的第一个子节点
        /// </summary>
        private Table2RowData GetFirstChildNode()
        {
            // nRow counts positions so that m_curIndex matches the record the cursor points to.
            int nRow = 0;
            foreach (Table2RowData obj in m_records)
            {
                // This is the first record in list order whose parent is the current node. The
                // cursor moves to that record as a side effect.
                if (obj.m_parentID == m_current.m_FeeID)
                {
                    m_curIndex = nRow;
                    m_current = obj;
                    return m_current;
                }
                nRow++;
            }
            // When no child exists, the cursor is left unchanged.
            return null;

        }


        /// <summary>
        /// 根据当前节点获得下一个兄弟节点，并将当前行设置为下一个兄弟节点
        /// </summary>
        /// <returns>当没有下一个点的时候则返回null</returns>
        private Table2RowData GetNextBrotherNode()
        {
            // The search runs forward from the cursor only. A brother stored before the current
            // record is never reached, so siblings must appear in list order, which ReadData sets
            // by 费用ID.
            for (int i = m_curIndex + 1; i < m_records.Count; i++)
            {
                Table2RowData obj = (Table2RowData)m_records[i];
                // Brothers are records that share the current record's parent ID. Top-level
                // records share whatever parent value the root has.
                if (obj.m_parentID == m_current.m_parentID)
                {
                    m_current = (Table2RowData)m_records[i];
                    m_curIndex = i;
                    return m_current;
                }
            }
            // With no further brother the cursor stays where it was, which the recursive walks use
            // to stop.
            return null;
        }
        /// <summary>
        /// 该节点是否有子节点
        /// </summary>
        /// <returns>有  true 无 false</returns>
        public bool HasChild()
        {
            // The search starts after the cursor, so a child is found only if it is stored after
            // its parent. GetFirstChildNode, by contrast, scans the whole list from the start.
            for (int i = m_curIndex + 1; i < m_records.Count; i++)
            {
                Table2RowData obj = (Table2RowData)m_records[i];
                // Only a match on parent ID counts, so a record whose parent ID equals this fee ID
                // is taken as a child.
                if (obj.m_parentID == m_current.m_FeeID)
                {
                    return true;
                }
            }
            return false;
        }

        //find the fee with the name

        private Table2RowData FindFee(string name)
        {
            // i follows the foreach position so m_curIndex can be set to the index of the match.
            int i = 0;
            foreach (Table2RowData obj in m_records)
            {
                // FindFee moves the cursor to the first record whose name compares equal, and
                // returns null when no record matches. Callers that rely on the cursor afterwards,
                // such as HasChild in CalLaowuFee, depend on this side effect.
                if (obj.m_name.CompareTo(name) == 0) //是相等
                {
                    m_current = obj;
                    m_curIndex = i;
                    return obj;
                }
                i++;
            }
            // When no record matches, null is returned and the cursor is left unchanged.
            return null;

        }
        /// <summary>
        /// 找到当前层次的根节点
        /// </summary>
        private bool GetRoot()
        {
            // The first record is taken as the root whatever its parent ID is. This relies on the
            // 费用ID order from ReadData putting the root first.
            if (m_records.Count > 0)//ensure it is not null
            {
                m_curIndex = 0;
                m_current = (Table2RowData)m_records[0];
                return true;
            }
            return false;
        }
        #endregion

        /// <summary>
        /// 获得大层次码
        /// </summary>
        /// <param name="nIndex"></param>
        private string GetLargeCode(int nIndex)
        {
            // Digits are read from the decimal string of nIndex. nIndex is expected to be positive
            // and to have at most six digits, the length of level2NO.
            StringBuilder sbTotal = new StringBuilder(50);
            string str = nIndex.ToString();
            int nLength = str.Length;
            // nLevel is the place of the current digit: 0 for units, 1 for tens, and so on.
            int nLevel = 0;
            Stack sta = new Stack();
            // Index 0 is an empty string here, unlike m_level1NO, so the digit value can be used
            // directly as the index.
            string[] level1NO = { "", "一", "二", "三", "四", "五", "六", "七", "八", "九" };
            string[] level2NO = { "", "十", "百", "千", "万", "十万" };
            for (int i = nLength - 1; i > -1; i--)
            {

                // Digits are read from least to most significant. Each digit is paired with its
                // place name and pushed on a stack, so popping the stack restores the written
                // order. Example: 12 gives "一十" then "二", producing "一十二". A zero in the units
                // place gives an empty string and is skipped, so 10 gives "一十".
                int nIndexCur = int.Parse(str[i].ToString());
                StringBuilder sbTmp = new StringBuilder(10);
                // The digit value indexes level1NO directly, so digit 3 gives "三".
                sbTmp.Append(level1NO[nIndexCur]);

                // The place name is appended even for a zero digit that is not in the units place,
                // so the two parts are built separately.
                sbTmp.Append(level2NO[nLevel]);
                nLevel++;
                // A piece is empty only when a zero digit falls in the units place, where both
                // parts are empty. Example: 20 gives "二十".
                if (sbTmp.Length > 0)
                {
                    sta.Push(sbTmp);
                }
            }
            while (sta.Count > 0)
            {
                // Popping reverses the order in which the digits were pushed, so the most
                // significant digit comes first.
                sbTotal.Append((StringBuilder)sta.Pop());
            }

            return sbTotal.ToString();
        }
        /// <summary>
        /// 根据层次和索引值，返回具体的str
        /// </summary>
        /// <param name="nLevel">层次</param>
        /// <param name="nIndex">索引</param>
        private string GetLevelNO(int nLevel, int nIndex)
        {
            // Level 0 (the root) and any level deeper than 4 get no number.
            switch (nLevel)
            {
                case 1:
                    {
                        // Example: the third top-level section gets "三".
                        return GetLargeCode(nIndex);
                    }
                case 2:
                    {
                        // The leading spaces indent deeper levels in the 序号 column.
                        return "  (" + GetLargeCode(nIndex) + ")";
                    }
                case 3:
                    {
                        // Level 3 uses Arabic numerals with a trailing dot, such as "  3.".
                        return "  " + nIndex.ToString() + ".";
                    }
                case 4:
                    {
                        // Level 4 wraps Arabic numerals in parentheses, such as "   (2)".
                        return "   (" + nIndex.ToString() + ")";
                    }
            }
            return "";
        }
        /// <summary>
        /// 更新当前全局变量工程管理变量
        /// </summary>
        public bool GetValueOfVariant()
        {
            try
            {
                foreach (Table2RowData data in m_records)
                {
                    // Unlike SaveAllDataToVariant, this adds every record, including those whose
                    // name contains 技工 or 普工.
                    m_varList.Add(data.m_name, data.m_total, DataType.Decimal, m_nCurrentSPID);
                }
            }
            catch (Exception ex)
            {
                // Any failure while adding is reported with its message, and false is returned.
                // Variables added before the failure stay in the list.
                CommonForm.ShowExceptionInfoForm(24, "取得或填充表二相关变量出错！", ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 根据当前数据生成一个表格
        /// </summary>
        public DataTable GetDataTable(string name)
        {
            // The table is built fresh on each call and holds only values copied from the records,
            // so edits to it do not reach the records on their own.
            DataTable tblCurrent = new DataTable(name);
            DataColumn colIndex = new DataColumn("序号");
            DataColumn colName = new DataColumn("费用名称");
            DataColumn colDes = new DataColumn("依据和计算方法");
            // The amount columns are typed as Decimal so that the grid sorts and formats them as
            // numbers.
            DataColumn colJG = new DataColumn("技工费", System.Type.GetType("System.Decimal"));
            DataColumn colPG = new DataColumn("普工费", System.Type.GetType("System.Decimal"));
            DataColumn colTotal = new DataColumn("合计", System.Type.GetType("System.Decimal"));
            // 费用显示名称 starts equal to the fee name, and only 增项 rows may change it.
            DataColumn colDisName = new DataColumn("费用显示名称");
            // In long-distance mode the grid has no 普工费 column. Writes to that column further down
            // are guarded by the same flag.
            if (GlobalVariant.m_bStandardGYS)
            {
                tblCurrent.Columns.AddRange(new DataColumn[] { colIndex, colName, colDes, colJG, colPG, colTotal, colDisName });
            }
            else
            {
                tblCurrent.Columns.AddRange(new DataColumn[] { colIndex, colName, colDes, colJG, colTotal, colDisName });
            }
            foreach (Table2RowData data in m_records)
            {
                DataRow row = tblCurrent.NewRow();
                row["序号"] = data.m_index;
                row["费用名称"] = data.m_name;
                // 费用名称 keeps the internal name that FindFee and SaveDataToRow need, while the
                // display column can differ.
                row["费用显示名称"] = data.m_name;
                row["依据和计算方法"] = data.m_according;
                row["技工费"] = data.m_JG;
                // 增项 rows appear only when switched on, under their user-given display name. A row
                // that is switched off is skipped, so the grid can have fewer rows than m_records.
                if (data.m_name.IndexOf("增项") == 0)
                {
                    if (data.m_name.CompareTo("增项一") == 0)
                    {
                        if (m_varList.GetBoolValue("有增项一", m_nCurrentSPID))
                        {
                            row["费用显示名称"] = m_varList.GetStringValue("增项一名称", m_nCurrentSPID);
                        }
                        else
                        {
                            continue;
                        }
                    }
                    else if (data.m_name.CompareTo("增项二") == 0)
                    {
                        if (m_varList.GetBoolValue("有增项二", m_nCurrentSPID))
                        {
                            row["费用显示名称"] = m_varList.GetStringValue("增项二名称", m_nCurrentSPID);
                        }
                        else
                        {
                            continue;
                        }
                    }
                }

                if (GlobalVariant.m_bStandardGYS)
                {
                    row["普工费"] = data.m_PG;

                }
                // Only the total is rounded for display here. The amount columns hold the record
                // values as they are.
                row["合计"] = GARLETORMath.Round(data.m_total, 2);
                tblCurrent.Rows.Add(row);
            }
            // tb is kept so that TreatTableChanged and SetSDZQF can update these rows in place by
            // position.
            tb = tblCurrent;
            return tblCurrent;
        }
        /// <summary>
        /// 设置当前行
        /// </summary>
        /// <param name="nRow"></param>
        public void SetCurrent(int nRow)
        {
            // nRow is a position in m_records, not a grid row number. The two differ once hidden
            // 增项 rows come before it.
            m_curIndex = nRow;
            m_current = (Table2RowData)m_records[nRow];
        }
        /// <summary>
        /// 计算公式已经修改
        /// </summary>
        /// <param name="according"></param>
        public void TreatDescChanged(string according)
        {
            // The new description goes to whatever record the cursor points to. Nothing is
            // recalculated.
            m_current.m_according = according;

        }

        /// <summary>
        /// 计算公式已经修改
        /// </summary>
        /// <param name="str费用名称"></param>
        /// <param name="str备注"></param>
        public void TreatDescChanged(string str费用名称, string str备注)
        {
            // An unknown name is ignored. A match also moves the cursor to that row.
            Table2RowData obj = FindFee(str费用名称);
            if (obj != null)
            {
                obj.m_according = str备注;
            }
        }

        /// <summary>
        /// 工程管理数据已经修改，并重新计算
        /// </summary>
        /// <param name="name"></param>
        /// <param name="data"></param>
        public void TreatTableChanged(string name, decimal data)
        {
            // Example: setting 技工费 to 100 on a row with 普工费 50 gives a total of 150.00.
            if (name.CompareTo("技工费") == 0)
            {
                m_current.m_JG = data;
                m_current.m_total = GARLETORMath.Round(m_current.m_JG + m_current.m_PG, 2);
            }
            else if (name.CompareTo("普工费") == 0)
            {
                m_current.m_PG = data;
                m_current.m_total = GARLETORMath.Round(m_current.m_JG + m_current.m_PG, 2);
            }
            else
            {
                // For any column other than 技工费 or 普工费, the typed value becomes the row total
                // directly.
                m_current.m_total = GARLETORMath.Round(data, 2);
            }
            // The edited record and its index are saved, because the full recalculation below
            // moves the cursor.
            Table2RowData objtmp = m_current;
            int nIndex = m_curIndex;
            // A full recalculation without formulas. Parent totals are rebuilt from the edited
            // leaf upward, and the cursor is put back afterwards.
            TreatTableData(false);
            m_current = objtmp;
            m_curIndex = nIndex;
            // i counts grid rows, while the foreach walks records. Hidden 增项 records do not
            // advance i.
            int i = 0;
            foreach (Table2RowData dataTmp in m_records)
            {
                // Grid row i is written from the i-th record shown in the grid. Switched-off 增项
                // records are skipped, as in GetDataTable.
                if ((dataTmp.m_name.CompareTo("增项一") == 0 && !m_varList.GetBoolValue("有增项一", m_nCurrentSPID)) || (dataTmp.m_name.CompareTo("增项二") == 0 && !m_varList.GetBoolValue("有增项二", m_nCurrentSPID)))
                {
                    continue;
                }
                // Every visible row is refreshed, because a single edit can change any parent
                // total and the root.
                tb.Rows[i]["序号"] = dataTmp.m_index;
                tb.Rows[i]["费用名称"] = dataTmp.m_name;
                tb.Rows[i]["依据和计算方法"] = dataTmp.m_according;
                tb.Rows[i]["技工费"] = GARLETORMath.Round(dataTmp.m_JG, 2);
                if (GlobalVariant.m_bStandardGYS)
                {
                    tb.Rows[i]["普工费"] = GARLETORMath.Round(dataTmp.m_PG, 2);
                }
                tb.Rows[i]["合计"] = GARLETORMath.Round(dataTmp.m_total, 2);
                i++;
            }
        }


        /// <summary>
        /// 数据定义发生改变
        /// </summary>
        /// <param name="name"></param>
        /// <param name="dataStr"></param>
        public void TreatDataDefineChanged(string name, string dataStr)
        {
            Table2RowData objtmp = m_current;
            // The column name "计算公式" edits the fee or formula text. Any other name edits the
            // description.
            if (name.CompareTo("计算公式") == 0)
            {
                objtmp.m_fee = dataStr;
                return;
            }
            objtmp.m_according = dataStr;
        }
        /// <summary>
        /// 当成建制普工发生改变的时候，调用前从变量表中得到
        /// </summary>
        public DataTable GetControlTable(string name)
        {
            // GetPreInfo first refreshes the project type, code and level fields from m_varList.
            GetPreInfo();
            //默认从定额库获取普工和技工的费率
            DataTable tblCurrent = new DataTable(name);
            DataColumn colIndex = new DataColumn("序号");
            DataColumn colName = new DataColumn("费用名称");
            DataColumn colControl = new DataColumn("控制类型", System.Type.GetType("System.Int32"));
            DataColumn colRatio = new DataColumn("费率值");
            DataColumn colRelateFee = new DataColumn("相关费率", System.Type.GetType("System.Decimal"));
            DataColumn colDes = new DataColumn("依据和计算方法");
            DataColumn colDisName = new DataColumn("费用显示名称");
            // This grid shows the editable definition of each row: control type, 费率值, 相关费率 and
            // description. The amounts are not part of it.
            tblCurrent.Columns.AddRange(new DataColumn[] { colIndex, colName, colControl, colRatio, colRelateFee, colDes, colDisName });
            foreach (Table2RowData data in m_records)
            {
                DataRow row = tblCurrent.NewRow();
                row["序号"] = data.m_index;
                row["费用名称"] = data.m_name;
                row["控制类型"] = data.m_controlType;
                row["费用显示名称"] = data.m_name;
                // 相关费率 is the value bound to 费率 while this row's formula runs, shown here as a
                // Decimal.
                row["相关费率"] = data.m_dFeeValue;
                if (data.m_name.IndexOf("增项") == 0)
                {
                    if (data.m_name.CompareTo("增项一") == 0)
                    {
                        if (m_varList.GetBoolValue("有增项一", m_nCurrentSPID))
                        {
                            row["费用显示名称"] = m_varList.GetStringValue("增项一名称", m_nCurrentSPID);

                        }
                        else
                        {
                            continue;
                        }
                    }
                    else if (data.m_name.CompareTo("增项二") == 0)
                    {
                        if (m_varList.GetBoolValue("有增项二", m_nCurrentSPID))
                        {
                            row["费用显示名称"] = m_varList.GetStringValue("增项二名称", m_nCurrentSPID);
                        }
                        else
                        {
                            continue;
                        }
                    }
                }
                // These are set after the 增项 check, so a skipped row never gets them.
                row["费率值"] = data.m_fee;
                row["依据和计算方法"] = data.m_according;
                tblCurrent.Rows.Add(row);
            }
            // tb now points at the control grid, so later positional updates go to this table.
            tb = tblCurrent;
            return tblCurrent;
        }

        /// <summary>
        /// 根据工程变量表取得所有相关变量,并显示数据
        /// </summary>
        /// <param name="name"></param>
        /// <param name="bTmpVariantList"></param>
        public DataTable GetControlTable(string name, bool bTmpVariantList)
        {
            // With false, the call is simply handed on to the one-argument overload.
            if (!bTmpVariantList)
            {
                return GetControlTable(name);
            }

            // With true, the table is built here from the same record fields.
            GetPreInfo();
            //默认从定额库获取普工和技工的费率
            DataTable tblCurrent = new DataTable(name);
            DataColumn colIndex = new DataColumn("序号");
            DataColumn colName = new DataColumn("费用名称");
            DataColumn colControl = new DataColumn("控制类型", System.Type.GetType("System.Int32"));
            DataColumn colRatio = new DataColumn("费率值");
            DataColumn colRelateFee = new DataColumn("相关费率", System.Type.GetType("System.Decimal"));
            DataColumn colDes = new DataColumn("依据和计算方法");
            DataColumn colDisName = new DataColumn("费用显示名称");
            tblCurrent.Columns.AddRange(new DataColumn[] { colIndex, colName, colControl, colRatio, colRelateFee, colDes, colDisName });

            foreach (Table2RowData data in m_records)
            {
                DataRow row = tblCurrent.NewRow();
                row["序号"] = data.m_index;
                row["费用名称"] = data.m_name;
                row["控制类型"] = data.m_controlType;
                row["费用显示名称"] = data.m_name;
                row["相关费率"] = data.m_dFeeValue;
                if (data.m_name.IndexOf("增项") == 0)
                {
                    if (data.m_name.CompareTo("增项一") == 0)
                    {
                        if (m_varList.GetBoolValue("有增项一", m_nCurrentSPID))
                        {
                            row["费用显示名称"] = m_varList.GetStringValue("增项一名称", m_nCurrentSPID);
                        }
                        else
                        {
                            continue;
                        }
                    }
                    else if (data.m_name.CompareTo("增项二") == 0)
                    {
                        if (m_varList.GetBoolValue("有增项二", m_nCurrentSPID))
                        {
                            row["费用显示名称"] = m_varList.GetStringValue("增项二名称", m_nCurrentSPID);
                        }
                        else
                        {
                            continue;
                        }
                    }
                }
                row["费率值"] = data.m_fee;
                row["依据和计算方法"] = data.m_according;
                tblCurrent.Rows.Add(row);
            }
            tb = tblCurrent;
            return tblCurrent;
        }
        /// <summary>
        /// 检查是否允许修改该项,并且检查修改对何处影响
        /// </summary>
        /// <param name="name"></param>
        /// <param name="nEditPlace"></param>
        public bool CheckEditState(string name, int nEditPlace)
        {
            // Editing is allowed only in long-distance mode, only for the two 折旧 material fees,
            // and only when nEditPlace is 1. Every other case returns false.
            if (!GlobalVariant.m_bStandardGYS)
            {
                // The switch matches on the exact fee name passed in.
                switch (name)
                {
                    case "主要折旧材料费":
                    case "其他折旧材料费":
                        {
                            if (nEditPlace == 1)
                                return true;
                        } break;
                    default:
                        break;
                }
            }
            return false;
        }
        /// <summary>
        /// 得到当前选定值
        /// </summary>
        public decimal Total
        {
            get
            {
                // m_current must already be set by FindFee, SetCurrent or a tree walk. Otherwise
                // this read throws.
                return m_current.m_total;
            }
        }
        /// <summary>
        /// 根据名字设置当前行
        /// </summary>
        public void SetCurrent(int nRow, string name)
        {
            // FindFee already moves the cursor. The assignments here make the same choice explicit
            // and also cover the case where the name is not found.
            m_current = FindFee(name);
            // The row number argument is not used. The cursor is set by name, and when the name is
            // not found m_current is null and the index is -1.
            m_curIndex = m_records.IndexOf(m_current);
        }

        /// <summary>
        /// 是否允许编辑 true 是 false 否
        /// </summary>
        /// <param name="nEditPlace">0 -依据和计算方法 1 -费率值</param>
        public bool GetReadOnlyState(int nEditPlace)
        {
            // The value comes from CheckEditState for the cursor row, so it is true only for the
            // two 折旧 rows in long-distance mode with nEditPlace 1.
            return CheckEditState(m_current.m_name, nEditPlace);
        }

        /// <summary>
        /// 生成长途费用的计算描述
        /// </summary>
        /// <param name="bReset">是否见计算描述重置为标准方法</param>
        private void GenerateCXFeeDescription(bool bReset)
        {
            // nTmp counts the position of obj in m_records. 辅助材料费 uses it to point the cursor at
            // itself.
            int nTmp = 0;
            // bReset is forced to true. Every branch below that tests !bReset therefore never
            // stops early, and descriptions and amounts are always regenerated.
            bReset = true;//直接按重置计算
            foreach (Table2RowData obj in m_records)
            {
                // Each total starts at 0. Rows that do not set a total get it from m_JG at the end
                // of the loop.
                obj.m_total = 0;
                // Rows are handled in list order, and every case reads its inputs from
                // GlobalVariant.g_variantList or m_ControlInfo, not from other rows.
                switch (obj.m_name)
                {
                    case "技工费":
                        {
                            if (m_ControlInfo.IsDirectInputJiGongFee)
                            {
                                // A directly entered amount fills both the total and m_JG, and the
                                // entered description is used as it is.
                                obj.m_total = m_ControlInfo.JiGongFeeOfDirectInput;
                                obj.m_JG = m_ControlInfo.JiGongFeeOfDirectInput;
                                obj.m_according = m_ControlInfo.JiGongFeeDescOfDirectInput;
                            }
                            else
                            {
                                decimal dTmp = m_ControlInfo.JiGongPrice;
                                // "N02" prints the price with two decimals, so 85 shows as
                                // "85.00".
                                obj.m_according = string.Format("技工工日×{0}元", dTmp.ToString("N02"));
                                // Example: a price of 100 × 50 技工总工日 gives 5000 in m_JG. The total
                                // is set from m_JG at the end of the loop.
                                decimal d = dTmp * GlobalVariant.g_variantList.GetDecimalValue("技工总工日", m_nCurrentSPID);
                                obj.m_JG = d;
                            }
                            break;
                        }
                    case "普工费":
                        {
                            if (m_ControlInfo.IsDirectInputPuGongFee)
                            {
                                obj.m_total = m_ControlInfo.PuGongFeeOfDirectInput;
                                // The directly entered 普工 amount is stored in m_JG, because in
                                // long-distance mode the grid has no 普工费 column.
                                obj.m_JG = m_ControlInfo.PuGongFeeOfDirectInput;
                                obj.m_according = m_ControlInfo.PuGongFeeDescOfDirectInput;
                            }
                            else
                            {
                                decimal dTmp = m_ControlInfo.PuGongPrice;
                                decimal dTmpC = m_ControlInfo.ChengJianZhiPuGongPrice;
                                // The same flag that the constructor used decides which price and
                                // which 工日 total apply here.
                                if (!GlobalVariant.g_variantList.GetBoolValue("成建制普工参与施工", m_nCurrentSPID))
                                {
                                    obj.m_according = string.Format("普工工日×{0}元", dTmp.ToString("N02"));
                                    obj.m_JG = dTmp * GlobalVariant.g_variantList.GetDecimalValue("普工总工日", m_nCurrentSPID);
                                    break;
                                }
                                // In the 成建制 case the text keeps the 普工工日 label but shows the 成建制
                                // price.
                                obj.m_according = string.Format("普工工日×{0}元", dTmpC.ToString("N02"));
                                obj.m_JG = dTmpC * GlobalVariant.g_variantList.GetDecimalValue("成建制普工总工日", m_nCurrentSPID);
                            }
                            break;
                        }
                    case "主要材料费":
                        {
                            // If a lookup throws, the total stays 0 and the end of the loop falls
                            // back to m_JG, which this case does not set.
                            try
                            {
                                decimal dTmp = 0;
                                if (m_ControlInfo.IsDirectInputCaiLiaoFee)
                                {
                                    dTmp = m_ControlInfo.CaiLiaoFeeOfDirectInput;
                                    obj.m_total = dTmp;
                                    obj.m_according = m_ControlInfo.CaiLiaoFeeDescOfDirectInput;
                                }
                                else
                                {
                                    // The rate-adjusted main material value is used as the total
                                    // when nothing was entered directly.
                                    dTmp = GlobalVariant.g_variantList.GetDecimalValue("国内主要材料费考虑税率", m_nCurrentSPID);
                                    obj.m_total = dTmp;
                                }
                            }
                            catch (Exception)
                            {
                                //do nothing
                            }
                            break;
                        }
                    case "辅助材料费":
                        {
                            try
                            {
                                // nTmp tracks the position of obj in m_records, so the cursor
                                // points at 辅助材料费 while it is being worked out.
                                m_curIndex = nTmp;
                                m_current = obj;
                                decimal dTmpM = 0;
                                decimal dTmpR = 0;
                                if (m_ControlInfo.IsDirectInputFuCaiFee)
                                {
                                    obj.m_according = m_ControlInfo.FuCaiFeeDescOfDirectInput;
                                    obj.m_total = m_ControlInfo.FuCaiFeeOfDirectInput;
                                }
                                else
                                {
                                    if (m_ControlInfo.IsDirectInputCaiLiaoFee)
                                    {
                                        dTmpM = m_ControlInfo.CaiLiaoFeeOfDirectInput;
                                    }
                                    else
                                    {
                                        // The base is 国内主要材料费 without the tax adjustment, unlike
                                        // the main material row above.
                                        dTmpM = GlobalVariant.g_variantList.GetDecimalValue("国内主要材料费", m_nCurrentSPID);
                                    }

                                    dTmpR = m_ControlInfo.GuNeiFuCaiFL;
                                    obj.m_according = string.Format("主要材料费×{0}", dTmpR.ToString("p"));
                                    // Example: a main material cost of 200000 at GuNeiFuCaiFL 0.03
                                    // gives 6000. The "p" format shows the rate as a percentage.
                                    obj.m_total = dTmpM * dTmpR;
                                }
                            }
                            catch (Exception)
                            {
                                //do nothing
                            }
                            break;
                        }
                    case "机械使用费":
                        {
                            // A direct entry supplies both the text and the total, and the break
                            // skips the lookup below.
                            if (m_ControlInfo.IsDirectInputJiXieFee)
                            {
                                obj.m_according = m_ControlInfo.JiXieDescOfDirectInput;
                                obj.m_total = m_ControlInfo.JiXieFeeOfDirectInput;
                                break;
                            }
                            // Without a direct entry, the amount comes from the global 机械使用费
                            // variable and the description is left as it was.
                            decimal dTmp = GlobalVariant.g_variantList.GetDecimalValue("机械使用费", m_nCurrentSPID);

                            obj.m_total = dTmp;
                            break;
                        }
                    case "冬雨季施工增加费":
                        {
                            // A fee that is switched off has its text and amounts cleared, and the
                            // fallback at the end of the loop then gives a total of 0.
                            if (!m_ControlInfo.IsCalcDongYuJiShiGongZengJiaFee)
                            {
                                obj.m_according = "";
                                obj.m_JG = 0;
                                obj.m_PG = 0;
                                break;
                            }
                            // The rate is printed as a percentage in the text and multiplied in as
                            // a fraction below.
                            decimal dRatio = m_ControlInfo.DongYuJiShiGongZengJiaFL;
                            if (bReset)
                            {
                                obj.m_according = string.Format("人工费×{0}", dRatio.ToString("p"));
                            }
                            // The amount is 工日 × rate × the daily wage rate. The wage rate values
                            // (技工费率值 and the others) are taken from the global variable list.
                            decimal JiCal = GlobalVariant.g_variantList.GetDecimalValue("技工冬季增加费工日合计", m_nCurrentSPID) * dRatio * GlobalVariant.g_variantList.GetDecimalValue("技工费率值", m_nCurrentSPID);
                            decimal PuCal = 0;
                            if (!GlobalVariant.g_variantList.GetBoolValue("成建制普工参与施工", m_nCurrentSPID))
                            {
                                PuCal = GlobalVariant.g_variantList.GetDecimalValue("普工冬季增加费工日合计", m_nCurrentSPID) * dRatio * GlobalVariant.g_variantList.GetDecimalValue("普工费率值", m_nCurrentSPID);
                            }
                            else
                            {
                                PuCal = GlobalVariant.g_variantList.GetDecimalValue("普工冬季增加费工日合计", m_nCurrentSPID) * dRatio * GlobalVariant.g_variantList.GetDecimalValue("成建制普工费率值", m_nCurrentSPID);
                            }
                            if (bReset)
                            {
                                // Example: 10 技工 工日 × 0.05 × 100 yuan gives 50. Adding 20 普工 工日 ×
                                // 0.05 × 80 gives 80 more, so m_JG is 130.
                                obj.m_JG = JiCal + PuCal;
                            }
                            obj.m_total = GARLETORMath.Round(obj.m_JG + obj.m_PG, 2);
                            break;
                        }
                    case "夜间施工增加费":
                        {
                            if (!m_ControlInfo.IsCalcYeJianShiGongZengJiaFee)
                            {
                                obj.m_according = "";
                                obj.m_JG = 0;
                                obj.m_PG = 0;
                                break;
                            }
                            decimal dRatio = m_ControlInfo.YeJianShiGongZengJiaFL;
                            if (bReset)
                            {
                                obj.m_according = string.Format("人工费×{0}", dRatio.ToString("p"));
                            }
                            // City-ratio mode replaces the 工日-based calculation with a share of
                            // the labour fees already stored.
                            if (m_ControlInfo.AccordingRatioInCity)//计算城市内按比例计算
                            {
                                decimal dtmpJiGong = GlobalVariant.g_variantList.GetDecimalValue("技工费", m_nCurrentSPID);
                                decimal dtmpPuGong = 0;
                                if (!GlobalVariant.g_variantList.GetBoolValue("成建制普工参与施工", m_nCurrentSPID))
                                {
                                    dtmpPuGong = GlobalVariant.g_variantList.GetDecimalValue("普工费", m_nCurrentSPID);
                                }
                                else
                                {
                                    dtmpPuGong = GlobalVariant.g_variantList.GetDecimalValue("成建制普工费", m_nCurrentSPID);
                                }
                                // In the city-ratio mode, the labour fees already computed (技工费
                                // plus either 普工费 or 成建制普工费) are scaled by InCityRatio in place of
                                // the 工日 totals.
                                decimal dTmp = (dtmpJiGong + dtmpPuGong) * m_ControlInfo.InCityRatio;
                                if (bReset)
                                {
                                    obj.m_JG = dTmp;
                                }
                            }
                            else
                            {
                                //设置技工费
                                decimal JiCal = GlobalVariant.g_variantList.GetDecimalValue("技工夜间增加费工日合计", m_nCurrentSPID) * dRatio * GlobalVariant.g_variantList.GetDecimalValue("技工费率值", m_nCurrentSPID);
                                decimal PuCal = 0;
                                if (!GlobalVariant.g_variantList.GetBoolValue("成建制普工参与施工", m_nCurrentSPID))
                                {
                                    PuCal = GlobalVariant.g_variantList.GetDecimalValue("普工夜间增加费工日合计", m_nCurrentSPID) * dRatio * GlobalVariant.g_variantList.GetDecimalValue("普工费率值", m_nCurrentSPID);
                                }
                                else
                                {
                                    PuCal = GlobalVariant.g_variantList.GetDecimalValue("普工夜间增加费工日合计", m_nCurrentSPID) * dRatio * GlobalVariant.g_variantList.GetDecimalValue("成建制普工费率值", m_nCurrentSPID);
                                }
                                if (bReset)
                                {
                                    obj.m_JG = JiCal + PuCal;
                                }
                            }
                            // The rounded sum of m_JG and m_PG is set here, so the end-of-loop
                            // fallback does not apply to this row.
                            obj.m_total = GARLETORMath.Round(obj.m_JG + obj.m_PG, 2);
                            break;
                        }
                    case "工程干扰费":
                        {
                            if (!m_ControlInfo.IsCalcGongChengGanRaoFee)
                            {
                                obj.m_according = "";
                                obj.m_JG = 0;
                                obj.m_PG = 0;
                                break;
                            }
                            // 工程干扰费 follows the same two calculation modes as 夜间施工增加费, with its
                            // own 工日 totals.
                            decimal dRatio = m_ControlInfo.GongChengGanRaoFL;
                            if (bReset)
                            {
                                obj.m_according = string.Format("人工费×{0}", dRatio.ToString("p"));
                            }
                            if (m_ControlInfo.AccordingRatioInCity)//计算城市内按比例计算
                            {
                                decimal dtmpJiGong = GlobalVariant.g_variantList.GetDecimalValue("技工费", m_nCurrentSPID);
                                decimal dtmpPuGong = 0;
                                if (!GlobalVariant.g_variantList.GetBoolValue("成建制普工参与施工", m_nCurrentSPID))
                                {
                                    dtmpPuGong = GlobalVariant.g_variantList.GetDecimalValue("普工费", m_nCurrentSPID);
                                }
                                else
                                {
                                    dtmpPuGong = GlobalVariant.g_variantList.GetDecimalValue("成建制普工费", m_nCurrentSPID);
                                }
                                decimal dTmp = (dtmpJiGong + dtmpPuGong) * m_ControlInfo.InCityRatio;
                                if (bReset)
                                {
                                    obj.m_JG = dTmp;
                                }
                            }
                            else
                            {
                                //设置技工费
                                decimal JiCal = GlobalVariant.g_variantList.GetDecimalValue("技工城市干扰费工日合计", m_nCurrentSPID) * dRatio * GlobalVariant.g_variantList.GetDecimalValue("技工费率值", m_nCurrentSPID);
                                decimal PuCal = 0;
                                if (!GlobalVariant.g_variantList.GetBoolValue("成建制普工参与施工", m_nCurrentSPID))
                                {
                                    PuCal = GlobalVariant.g_variantList.GetDecimalValue("普工城市干扰费工日合计", m_nCurrentSPID) * dRatio * GlobalVariant.g_variantList.GetDecimalValue("普工费率值", m_nCurrentSPID);
                                }
                                else
                                {
                                    PuCal = GlobalVariant.g_variantList.GetDecimalValue("普工城市干扰费工日合计", m_nCurrentSPID) * dRatio * GlobalVariant.g_variantList.GetDecimalValue("成建制普工费率值", m_nCurrentSPID);
                                }
                                if (bReset)
                                {
                                    obj.m_JG = JiCal + PuCal;
                                }
                            }
                            obj.m_total = GARLETORMath.Round(obj.m_JG + obj.m_PG, 2);
                            break;
                        }
                    case "特殊地区施工增加费":
                        {
                            if (!m_ControlInfo.IsCalcTeShuDiQuShiGongZengJiaFee)
                            {
                                obj.m_according = "";
                                obj.m_JG = 0;
                                obj.m_PG = 0;
                                break;
                            }
                            // This value is a price in yuan per 工日, not a percentage, so the text
                            // uses "N02" instead of "p".
                            decimal dRatio = m_ControlInfo.TeShuDiQuShiGongZengJiaPrice;
                            if (bReset)
                            {
                                obj.m_according = string.Format("总工日×{0}元", dRatio.ToString("N02"));
                            }
                            // Example: 30 技工 工日 at 4 yuan gives 120. The 普工 工日 are added at the
                            // same price.
                            decimal JiCal = GlobalVariant.g_variantList.GetDecimalValue("技工特殊地区增加费工日合计", m_nCurrentSPID) * dRatio;
                            decimal PuCal = 0;
                            if (!GlobalVariant.g_variantList.GetBoolValue("成建制普工参与施工", m_nCurrentSPID))
                            {
                                PuCal = GlobalVariant.g_variantList.GetDecimalValue("普工特殊地区增加费工日合计", m_nCurrentSPID) * dRatio;
                            }
                            else
                            {
                                PuCal = GlobalVariant.g_variantList.GetDecimalValue("普工特殊地区增加费工日合计", m_nCurrentSPID) * dRatio;
                            }
                            if (bReset)
                            {
                                obj.m_JG = JiCal + PuCal;
                            }
                            obj.m_total = GARLETORMath.Round(obj.m_JG + obj.m_PG, 2);
                            break;
                        }
                    case "仪器仪表使用费":
                        {
                            if (!m_ControlInfo.IsCalcYiBiaoShiYongFee)
                            {
                                obj.m_according = "";
                                obj.m_JG = 0;
                                obj.m_PG = 0;
                                break;
                            }
                            // The amount and description are taken as provided by the control
                            // info. The total comes from m_JG at the end of the loop.
                            obj.m_JG = m_ControlInfo.YiBiaoShiYongFee;
                            obj.m_according = m_ControlInfo.YiBiaoShiYongFeeDesc;
                            break;
                        }
                    case "生产工具用具使用费(技工)":
                        {
                            if (!m_ControlInfo.IsCalcJiGongGongJuFee)
                            {
                                obj.m_according = "";
                                obj.m_JG = 0;
                                obj.m_PG = 0;
                                break;
                            }
                            decimal dRatio = m_ControlInfo.JiGongGongJuFL;
                            if (bReset)
                            {
                                obj.m_according = string.Format("技工费×{0}", dRatio.ToString("p"));
                            }
                            //设置技工费
                            decimal dTmp = dRatio * GlobalVariant.g_variantList.GetDecimalValue("技工费", m_nCurrentSPID);
                            if (bReset)
                            {
                                obj.m_JG = dTmp;
                            }
                            break;
                        }
                    case "生产工具用具使用费(普工)":
                        {
                            if (!m_ControlInfo.IsCalcPuGongGongJuFee)
                            {
                                obj.m_according = "";
                                obj.m_JG = 0;
                                obj.m_PG = 0;
                                break;
                            }
                            decimal dRatio = m_ControlInfo.PuGongGongJuFL;
                            if (bReset)
                            {
                                obj.m_according = string.Format("普工费×{0}", dRatio.ToString("p"));
                            }
                            // dTmp is computed but not used in this branch. The amount comes from
                            // the two assignments below.
                            decimal dTmp = dRatio * GlobalVariant.g_variantList.GetDecimalValue("技工费", m_nCurrentSPID);
                            // The amount is the rate applied to either 普工费 or 成建制普工费, whichever
                            // the flag selects.
                            if (!GlobalVariant.g_variantList.GetBoolValue("成建制普工参与施工", m_nCurrentSPID))
                            {
                                obj.m_JG = dRatio * GlobalVariant.g_variantList.GetDecimalValue("普工费", m_nCurrentSPID);
                            }
                            else
                            {
                                obj.m_JG = dRatio * GlobalVariant.g_variantList.GetDecimalValue("成建制普工费", m_nCurrentSPID);
                            }
                            break;
                        }
                    case "工程车辆使用费(技工)":
                        {
                            if (!m_ControlInfo.IsCalcJiGongCheLianShiYongFee)
                            {
                                obj.m_according = "";
                                obj.m_JG = 0;
                                obj.m_PG = 0;
                                break;
                            }
                            if (!bReset)
                            {
                                break;
                            }
                            decimal dRatio = m_ControlInfo.JiGongCheLianShiYongFL;
                            obj.m_according = string.Format("技工费×{0}", dRatio.ToString("p"));
                            // Example: a rate of 0.02 on 技工费 5000 gives 100.
                            decimal dTmp = dRatio * GlobalVariant.g_variantList.GetDecimalValue("技工费", m_nCurrentSPID);
                            obj.m_JG = dTmp;
                            break;
                        }
                    case "工程车辆使用费(普工)":
                        {
                            if (!m_ControlInfo.IsCalcPuGongCheLianShiYongFee)
                            {
                                obj.m_according = "";
                                obj.m_JG = 0;
                                obj.m_PG = 0;
                                break;
                            }
                            if (!bReset)
                            {
                                break;
                            }
                            if (!GlobalVariant.g_variantList.GetBoolValue("成建制普工参与施工", m_nCurrentSPID))
                            {
                                decimal dRatio = m_ControlInfo.PuGongCheLianShiYongFL;
                                obj.m_according = string.Format("普工费×{0}", dRatio.ToString("p"));
                                // The base is 普工费 when 成建制普工 does not take part, and 成建制普工费 when
                                // it does. The text keeps the 普工费 label in both cases.
                                decimal dTmp = dRatio * GlobalVariant.g_variantList.GetDecimalValue("普工费", m_nCurrentSPID);
                                obj.m_JG = dTmp;
                                break;
                            }
                            else
                            {
                                decimal dRatio = m_ControlInfo.PuGongCheLianShiYongFL;
                                obj.m_according = string.Format("普工费×{0}", dRatio.ToString("p"));
                                decimal dTmp = dRatio * GlobalVariant.g_variantList.GetDecimalValue("成建制普工费", m_nCurrentSPID);
                                obj.m_JG = dTmp;
                            }
                            break;
                        }
                    case "工地器材搬运费":
                        {
                            if (!m_ControlInfo.IsCalcQiCaiBanYunFee)
                            {
                                obj.m_according = "";
                                obj.m_JG = 0;
                                obj.m_PG = 0;
                                break;
                            }
                            decimal dRatio = m_ControlInfo.QiCaiBanYunFL;
                            if (!bReset)
                            {
                                break;
                            }
                            obj.m_according = string.Format("人工费×{0}", dRatio.ToString("p"));
                            // All three labour fees are added. The constructor stores 0 for
                            // whichever of 普工费 and 成建制普工费 does not apply, so the 普工 amount is
                            // counted once.
                            obj.m_JG = dRatio * (GlobalVariant.g_variantList.GetDecimalValue("技工费", m_nCurrentSPID) + GlobalVariant.g_variantList.GetDecimalValue("普工费", m_nCurrentSPID) + GlobalVariant.g_variantList.GetDecimalValue("成建制普工费", m_nCurrentSPID));
                            break;
                        }
                    case "流动施工津贴":
                        {
                            if (!m_ControlInfo.IsCalcLiuDongShiGongJinTie)
                            {
                                obj.m_according = "";
                                obj.m_JG = 0;
                                obj.m_PG = 0;
                                break;
                            }
                            if (!bReset)
                            {
                                break;
                            }
                            decimal dRatio = m_ControlInfo.LiuDongShiGongJinTiePrice;
                            // The same price is applied to both 技工 and 成建制普工 工日.
                            obj.m_according = string.Format("技工工日×{0}＋成建制普工工日×{1}元", dRatio.ToString("N02"), dRatio.ToString("N02"));
                            // Example: a price of 10 yuan with 100 技工 工日 and 50 成建制 工日 gives 1500.
                            decimal dTmp = dRatio * (GlobalVariant.g_variantList.GetDecimalValue("技工总工日", m_nCurrentSPID) + GlobalVariant.g_variantList.GetDecimalValue("成建制普工总工日", m_nCurrentSPID));
                            obj.m_JG = dTmp;
                            break;
                        }
                    case "人工费差价(技工)":
                        {
                            if (!m_ControlInfo.IsCalcJiGongChaJia)
                            {
                                obj.m_according = "";
                                obj.m_JG = 0;
                                obj.m_PG = 0;
                                break;
                            }
                            if (!bReset)
                            {
                                break;
                            }
                            decimal dRatio = m_ControlInfo.JiGongChaJiaPrice;
                            obj.m_according = string.Format("技工工日×{0}元", dRatio.ToString("N02"));
                            decimal dTmp = dRatio * GlobalVariant.g_variantList.GetDecimalValue("技工总工日", m_nCurrentSPID);
                            obj.m_JG = dTmp;
                            break;
                        }
                    case "人工费差价(普工)":
                        {
                            // The row is cleared only when both kinds of 普工 price difference are
                            // off. The branches below then check the kind that applies.
                            if (!m_ControlInfo.IsCalcChengJianZhiPuGongChaJia && !m_ControlInfo.IsCalcPuGongChaJia)
                            {
                                obj.m_according = "";
                                obj.m_JG = 0;
                                obj.m_PG = 0;
                                break;
                            }
                            if (!GlobalVariant.g_variantList.GetBoolValue("成建制普工参与施工", m_nCurrentSPID))
                            {
                                if (!m_ControlInfo.IsCalcPuGongChaJia)
                                {
                                    obj.m_according = "";
                                    obj.m_JG = 0;
                                    obj.m_PG = 0;
                                    break;
                                }
                                decimal dRatio = m_ControlInfo.PuGongChaJiaPrice;
                                obj.m_according = string.Format("普工工日×{0}元", dRatio.ToString("N02"));
                                decimal dTmp = dRatio * GlobalVariant.g_variantList.GetDecimalValue("普工总工日", m_nCurrentSPID);
                                obj.m_JG = dTmp;
                            }
                            else
                            {
                                if (!m_ControlInfo.IsCalcChengJianZhiPuGongChaJia)
                                {
                                    obj.m_according = "";
                                    obj.m_JG = 0;
                                    obj.m_PG = 0;
                                    break;
                                }
                                decimal dRatio = m_ControlInfo.ChengJianZhiPuGongChaJiaPrice;
                                // As with 普工费, the 成建制 case keeps the 普工工日 label but uses the 成建制
                                // price.
                                obj.m_according = string.Format("普工工日×{0}元", dRatio.ToString("N02"));
                                decimal dTmp = dRatio * GlobalVariant.g_variantList.GetDecimalValue("成建制普工总工日", m_nCurrentSPID);
                                obj.m_JG = dTmp;
                            }
                            break;
                        }
                    case "工程点交、场地清理费":
                        {
                            if (!m_ControlInfo.IsCalcChangDiQingLiFee)
                            {
                                obj.m_according = "";
                                obj.m_JG = 0;
                                obj.m_PG = 0;
                                break;
                            }
                            decimal dRatio = m_ControlInfo.ChangDiQingLiFL;
                            decimal dTmp = new decimal(0);
                            if (bReset)
                            {
                                // "P" and "p" are the same percent format specifier.
                                obj.m_according = string.Format("人工费×{0}", dRatio.ToString("P"));
                            }
                            // The base is the sum of the three labour fees, as for 工地器材搬运费.
                            dTmp = dRatio * (GlobalVariant.g_variantList.GetDecimalValue("技工费", m_nCurrentSPID) + GlobalVariant.g_variantList.GetDecimalValue("普工费", m_nCurrentSPID) + GlobalVariant.g_variantList.GetDecimalValue("成建制普工费", m_nCurrentSPID));
                            obj.m_JG = dTmp;
                            break;

                        }
                    case "临时设施费(技工)":
                        {
                            if (!m_ControlInfo.IsCalcJiGongLinShiSheShiFee)
                            {
                                obj.m_according = "";
                                obj.m_JG = 0;
                                obj.m_PG = 0;
                                break;
                            }
                            decimal dRatio = m_ControlInfo.JiGongLinShiSheShiFL;
                            // Here the text is set without checking bReset, which makes no
                            // difference because bReset is forced to true.
                            obj.m_according = string.Format("技工费×{0}", dRatio.ToString("p"));
                            decimal dTmp = dRatio * GlobalVariant.g_variantList.GetDecimalValue("技工费", m_nCurrentSPID);
                            obj.m_JG = dTmp;
                            break;
                        }
                    case "临时设施费(普工)":
                        {
                            if (!m_ControlInfo.IsCalcPuGongLinShiSheShiFee)
                            {
                                obj.m_according = "";
                                obj.m_JG = 0;
                                obj.m_PG = 0;
                                break;
                            }
                            decimal dRatio = m_ControlInfo.PuGongLinShiSheShiFL;
                            obj.m_according = string.Format("普工费×{0}", dRatio.ToString("p"));
                            if (GlobalVariant.g_variantList.GetBoolValue("成建制普工参与施工", m_nCurrentSPID))
                            {
                                // Example: a rate of 0.1 on 成建制普工费 12000 gives 1200.
                                decimal dTmp = dRatio * GlobalVariant.g_variantList.GetDecimalValue("成建制普工费", m_nCurrentSPID);
                                obj.m_JG = dTmp;
                            }
                            else
                            {
                                decimal dTmp = dRatio * GlobalVariant.g_variantList.GetDecimalValue("普工费", m_nCurrentSPID);
                                obj.m_JG = dTmp;
                            }
                            break;
                        }
                    case "现场管理费(技工)":
                        {
                            if (!m_ControlInfo.IsCalcJiGongXianChangGuanLiFee)
                            {
                                obj.m_according = "";
                                obj.m_JG = 0;
                                obj.m_PG = 0;
                                break;
                            }
                            decimal dRatio = m_ControlInfo.JiGongXianChangGuanLiFL;
                            obj.m_according = string.Format("技工费×{0}", dRatio.ToString("p"));
                            decimal dTmp = dRatio * GlobalVariant.g_variantList.GetDecimalValue("技工费", m_nCurrentSPID);
                            obj.m_JG = dTmp;
                            break;
                        }
                    case "现场管理费(普工)":
                        {
                            if (!m_ControlInfo.IsCalcPuGongXianChangGuanLiFee)
                            {
                                obj.m_according = "";
                                obj.m_JG = 0;
                                obj.m_PG = 0;
                                break;
                            }
                            decimal dRatio = m_ControlInfo.PuGongXianChangGuanLiFL;
                            obj.m_according = string.Format("普工费×{0}", dRatio.ToString("p"));
                            if (GlobalVariant.g_variantList.GetBoolValue("成建制普工参与施工", m_nCurrentSPID))
                            {
                                // The base follows the 成建制 flag in the same way as the 临时设施费 row
                                // above.
                                obj.m_JG = dRatio * GlobalVariant.g_variantList.GetDecimalValue("成建制普工费", m_nCurrentSPID);
                            }
                            else
                            {
                                obj.m_JG = dRatio * GlobalVariant.g_variantList.GetDecimalValue("普工费", m_nCurrentSPID);
                            }
                            break;
                        }
                    case "税金":
                        {
                            // Only the text is set here. The tax amount is not computed in this
                            // method, so the total comes from m_JG.
                            decimal dRatio = GlobalVariant.g_variantList.GetDecimalValue("税金费率", m_nCurrentSPID);
                            obj.m_according = string.Format("(一+二+三)×{0}", dRatio.ToString("p"));
                            break;
                        }
                    case "施工管理费":
                        {
                            if (!m_ControlInfo.IsCalcShiGongGuanLiFee)
                            {
                                obj.m_according = "";
                                obj.m_JG = 0;
                                obj.m_PG = 0;
                                // This case sets the total explicitly when the fee is off, not
                                // just m_JG.
                                obj.m_total = 0;
                                break;
                            }
                            decimal dRatio = m_ControlInfo.ShiGongGuanLiFL;
                            obj.m_according = string.Format("人工费×{0}", dRatio.ToString("p"));
                            obj.m_JG = dRatio * (GlobalVariant.g_variantList.GetDecimalValue("技工费", m_nCurrentSPID) + GlobalVariant.g_variantList.GetDecimalValue("普工费", m_nCurrentSPID) + GlobalVariant.g_variantList.GetDecimalValue("成建制普工费", m_nCurrentSPID));
                            obj.m_total = GARLETORMath.Round(obj.m_JG, 2);
                            break;
                        }
                    case "施工队伍调遣费":
                        {
                            if (!m_ControlInfo.IsCalcShiGongDuiWuDiaoQianFee)
                            {
                                obj.m_according = "";
                                obj.m_JG = 0;
                                obj.m_PG = 0;
                                break;
                            }
                            // The travel distance feeds the price calculations when the prices are
                            // not entered directly.
                            decimal dTmp = m_ControlInfo.RenYuanDiaoQianGongLi;
                            decimal dTmpJ = new decimal(0);//技工
                            decimal dTmpP = new decimal(0);//普工
                            if (m_ControlInfo.IsDirectInputDiaoQianPrice)
                            {
                                dTmpJ = m_ControlInfo.JiGongDiaoQianPrice;
                                dTmpP = m_ControlInfo.PuGongDiaoQianPrice;

                            }
                            else
                            {
                                // Each price is derived from the distance through the control
                                // info. The order of the two calls does not affect the result.
                                dTmpP = m_ControlInfo.GetCalcChengJianZhiPuGongDiaoQianPrice(dTmp);
                                dTmpJ = m_ControlInfo.GetCalcJiGongDiaoQianPrice(dTmp);
                            }

                            decimal dTmpJC = new decimal(0);
                            decimal dTmpPC = new decimal(0);
                            if (m_ControlInfo.IsDirectInputDiaoQianRenShu)
                            {
                                dTmpJC = m_ControlInfo.JiGongDiaoQianRenShu;
                                dTmpPC = m_ControlInfo.PuGongDiaoQianRenShu;
                            }
                            else
                            {
                                decimal dTaskTime = GlobalVariant.g_variantList.GetDecimalValue("技工总工日", m_nCurrentSPID);
                                // When the headcounts are not entered directly, they are derived
                                // from the 工日 totals: 技工 from 技工总工日 and the 成建制 part from
                                // 成建制普工总工日.
                                dTmpJC = m_ControlInfo.GetCalcJiGongDiaoQianRenShu(dTaskTime);
                                dTmpPC = m_ControlInfo.GetCalcChengJianZhiPuGongDiaoQianRenShu(GlobalVariant.g_variantList.GetDecimalValue("成建制普工总工日", m_nCurrentSPID));
                            }
                            obj.m_according = string.Format("调遣人数×调遣费率×2");
                            // The factor 2 counts the trip out and the trip back. Example: 2 × 50
                            // yuan × 10 people gives 1000 for the 技工 part.
                            obj.m_JG =
                                2 * dTmpJ * dTmpJC
                                +
                                2 * dTmpP * dTmpPC
                                ;
                            obj.m_total = GARLETORMath.Round(obj.m_JG, 2);
                            break;
                        }
                    case "大型施工机械调遣费":
                        {
                            if (!m_ControlInfo.IsCalcShiGongJiXieDiaoQianFee)
                            {
                                obj.m_according = "";
                                obj.m_JG = 0;
                                obj.m_PG = 0;
                                break;
                            }
                            decimal dTmpL = m_ControlInfo.JiXieDiaoQianGongLi;
                            decimal dTmpT = m_ControlInfo.JiXieDiaoQianPrice;
                            decimal dTmpW = m_ControlInfo.JiXieDiaoQianDunWei;
                            obj.m_according = string.Format("{0}元×总吨位×调遣里程×2", dTmpT.ToString("N02"));
                            obj.m_JG =
                                2 * dTmpT * dTmpW * dTmpL;
                            obj.m_total = GARLETORMath.Round(obj.m_JG, 2);
                            break;
                        }
                    case "土地青苗补偿费":
                        {
                            if (!m_ControlInfo.IsCalcQingMiaoPeiBuFee)
                            {
                                obj.m_according = "";
                                obj.m_JG = 0;
                                obj.m_PG = 0;
                                break;
                            }
                            decimal dTmpT = m_ControlInfo.QingMiaoPeiBuFee;
                            obj.m_JG = dTmpT;
                            // These fixed amounts are taken from the control info and rounded into
                            // the total directly.
                            obj.m_total = GARLETORMath.Round(dTmpT, 2);
                            break;
                        }
                    case "联合试运转费":
                        {
                            if (!m_ControlInfo.IsCalcLianHeShiYunZhuanFee)
                            {
                                obj.m_according = "";
                                obj.m_JG = 0;
                                obj.m_PG = 0;
                                break;
                            }
                            decimal dTmp = m_ControlInfo.LianHeShiYunZhuanFee;
                            obj.m_JG = dTmp;
                            obj.m_total = GARLETORMath.Round(dTmp, 2);
                            break;
                        }
                    case "勘察设计费":
                        {
                            if (!m_ControlInfo.IsCalcKanChaSheJiFee)
                            {
                                obj.m_according = "";
                                obj.m_JG = 0;
                                obj.m_PG = 0;
                                obj.m_total = 0;
                                break;
                            }
                            if (m_ControlInfo.IsDirectGetKanChaSheJiFee)
                            {
                                // A directly given 勘察设计费 fills both the amount and the total, and
                                // TreatTableData then leaves it as it is.
                                decimal dRatio = m_ControlInfo.KanChaSheJiFee;
                                obj.m_JG = dRatio;
                                obj.m_total = dRatio;
                            }
                            else
                            {
                                decimal dRatio = m_ControlInfo.KanChaSheJiFL;
                                // Only the description is set here. The amount is computed from
                                // 直接费 and 间接费 in TreatTableData.
                                obj.m_according = string.Format("(一 + 二)×{0}", dRatio.ToString("p"));

                            }
                            break;
                        }
                    case "维护单位管理费":
                        {
                            if (!m_ControlInfo.IsCalcWeiHuDanWeiGuanLiFee)
                            {
                                obj.m_according = "";
                                obj.m_JG = 0;
                                obj.m_PG = 0;
                                break;
                            }
                            decimal dRatio = m_ControlInfo.WeiHuDanWeiGuanLiFL;
                            obj.m_according = string.Format("(一 + 二)×{0}", dRatio.ToString("p"));
                            // Only the text is set. TreatTableData computes the amount from 直接费
                            // and 间接费 when the fee is enabled.
                            break;
                        }
                    case "预备费":
                        {
                            if (!m_ControlInfo.IsCalcYuBeiFee)
                            {
                                obj.m_according = "";
                                obj.m_JG = 0;
                                obj.m_PG = 0;
                                break;
                            }
                            decimal dRatio = m_ControlInfo.YuBeiFL;
                            obj.m_according = string.Format("(一 + 二 + 三)×{0}", dRatio.ToString("p"));
                            // Only the text is set here. The amount of 预备费 is computed later in
                            // TreatTableData.
                            break;
                        }
                    case "维护用房建筑费":
                        {
                            if (GlobalVariant.m_bStandardGYS)
                                break;
                            if (!bReset)
                                break;
                            // The amount is copied from the global 建筑工程费 variable into both m_JG
                            // and the total.
                            decimal dTmp = GlobalVariant.g_variantList.GetDecimalValue("建筑工程费", m_nCurrentSPID);
                            obj.m_JG = dTmp;
                            obj.m_total = dTmp;
                            break;
                        }
                    case "主要折旧材料费":
                        {
                            if (GlobalVariant.m_bStandardGYS)
                                break;
                            if (!bReset)
                                break;
                            // The amount comes from the 回收材料费 variable. This is one of the two
                            // rows that CheckEditState allows to be edited.
                            decimal dTmp = GlobalVariant.g_variantList.GetDecimalValue("回收材料费", m_nCurrentSPID);
                            obj.m_JG = dTmp;
                            obj.m_total = dTmp;
                            break;
                        }
                    case "增项一":
                        {
                            if (GlobalVariant.m_bStandardGYS)
                                break;
                            if (!bReset)
                                break;
                            // Index 0 of the user-defined fee arrays belongs to 增项一 and index 1 to
                            // 增项二.
                            if (m_ControlInfo.IsCalcUserDefineFee[0])
                            {
                                obj.m_JG = m_ControlInfo.UserDefineFee[0];
                                obj.m_total = obj.m_JG;
                                obj.m_according = m_ControlInfo.UserDefineFeeAccording[0];
                            }
                            else
                            {
                                obj.m_JG = 0;
                                obj.m_total = 0;
                                obj.m_according = "";
                            }
                            break;
                        }
                    case "增项二":
                        {
                            if (GlobalVariant.m_bStandardGYS)
                                break;
                            if (!bReset)
                                break;
                            if (m_ControlInfo.IsCalcUserDefineFee[1])
                            {
                                obj.m_JG = m_ControlInfo.UserDefineFee[1];
                                obj.m_total = obj.m_JG;
                                obj.m_according = m_ControlInfo.UserDefineFeeAccording[1];
                            }
                            else
                            {
                                obj.m_JG = 0;
                                obj.m_total = 0;
                                obj.m_according = "";
                            }
                            break;
                        }
                    case "其他工程费":
                        {
                            if (GlobalVariant.m_bStandardGYS)
                                break;

                            if (!bReset)
                            {
                                break;
                            }
                            // The text lists sections (一) to (四), with (五) and (六) appended only
                            // when the matching user-defined fee is enabled.
                            obj.m_according = "(一)+(二)+(三)+(四)";
                            if (m_ControlInfo.IsCalcUserDefineFee[0])
                            {
                                obj.m_according += "+(五)";

                            }
                            if (m_ControlInfo.IsCalcUserDefineFee[1])
                            {
                                obj.m_according += "+(六)";
                            }
                            break;
                        }
                    case "劳务费":
                        {
                            if (!GlobalVariant.m_bStandardGYS)
                            {
                                if (bReset)
                                {
                                    // Only the text is set. CalLaowuFee scales the amount by the
                                    // same rate during TreatTableData.
                                    obj.m_according = string.Format("人工费×{0}", m_ControlInfo.LaoWuFL.ToString("p"));
                                }
                            }
                            break;
                        }
                }
                // Rows that set no total take the rounded m_JG. A row whose amount is genuinely 0
                // ends with 0 either way.
                if (obj.m_total == 0)
                {
                    obj.m_total = GARLETORMath.Round(obj.m_JG, 2);
                }
                // nTmp moves on for every record, so it stays equal to the foreach position.
                nTmp++;
            }

        }



        /// <summary>
        /// 得到公式对应表，以方便参数化公式。
        /// </summary>
        private void GetFormula()
        {
            // The formula table is loaded once and cached globally for all instances.
            // Hashtable.Add throws if 计算公式表 has two rows with the same fee name.
            if (GlobalVariant.m_formulaTable == null)
            {
                // The ration connection is opened on demand before the adapter is used.
                if (Tool.ConnectionRation.State != ConnectionState.Open)
                {
                    Tool.OpenRationConnection();
                }
                // m_dtFormula is only used to build the hash table. The cache lives in
                // GlobalVariant.m_formulaTable.
                m_dtFormula = new DataTable("TAB");
                OleDbDataAdapter da = Tool.GetRationDataAdapter("Select * From 计算公式表 ORDER BY 序号");
                da.Fill(m_dtFormula);
                GlobalVariant.m_formulaTable = new Hashtable();
                foreach (DataRow row in m_dtFormula.Rows)
                {
                    // The key is 费用名称 and the value is the 计算公式 text. ToString turns a DBNull
                    // formula into an empty string.
                    GlobalVariant.m_formulaTable.Add(row["费用名称"].ToString(), row["计算公式"].ToString());
                }
            }
        }
        /// <summary>
        /// 根据不同费用名称得到默认的计算公式
        /// </summary>
        /// <param name="feeName">费用名称</param>
        public string GetDefaultFormula(string feeName)
        {
            // GlobalVariant.m_formulaTable must already be loaded; the variable-list constructor
            // does this through GetFormula.
            if (GlobalVariant.m_formulaTable.ContainsKey(feeName))
            {
                return GlobalVariant.m_formulaTable[feeName].ToString();
            }
            // A fee with no stored formula falls back to the fee's own rate multiplied by 1.
            return "1*费率";
        }
        /// <summary>
        /// 从当前变量中得到主或变量值
        /// </summary>
        private void GetPreInfo()
        {
            try
            {
                // Both codes are read as integers. A failing lookup goes to the catch block at the
                // end.
                int nResType = m_varList.GetIntValue("施工资质", m_nCurrentSPID);
                int nProjectType = m_varList.GetIntValue("工程类别", m_nCurrentSPID);
                string strSZPCL = "";
                // Qualification codes 1, 2, 3 and 5 have their own labels. Any other value counts
                // as 四级.
                switch (nResType)
                {
                    case 1:
                        {
                            strSZPCL = "一级";
                        } break;
                    case 2:
                        {
                            strSZPCL = "二级";
                        } break;
                    case 3:
                        {
                            strSZPCL = "三级";
                        } break;
                    case 5:
                        {
                            strSZPCL = "集体所有制";
                        } break;
                    default:
                        {
                            strSZPCL = "四级";
                        } break;
                }
                // Project classes 1 to 3 have their own labels, and any other value becomes 四类工程.
                switch (nProjectType)
                {
                    case 1:
                        {
                            m_strProjectLevel = "一类工程";
                        } break;
                    case 2:
                        {
                            m_strProjectLevel = "二类工程";
                        } break;
                    case 3:
                        {
                            m_strProjectLevel = "三类工程";
                        } break;
                    default:
                        {
                            m_strProjectLevel = "四类工程";
                        } break;
                }
                // When the labour price rule is set, the label comes from the larger of the
                // qualification code and the project class. Example: qualification 1 with class 3
                // gives 三级 and 三类工程.
                if (m_varList.GetIntValue("人工单价计取要求", m_nCurrentSPID) > 0)
                {
                    // Example: qualification 5 with class 2 gives 5, so the labels become 集体所有制
                    // and 四类工程.
                    int nMax = Math.Max(nResType, nProjectType);

                    switch (nMax)
                    {
                        case 1:
                            {
                                m_strEqualProjType = "一级";
                                m_strProjectLevel = "一类工程";
                            } break;
                        case 2:
                            {
                                m_strEqualProjType = "二级";
                                m_strProjectLevel = "二类工程";
                            } break;
                        case 3:
                            {
                                m_strEqualProjType = "三级";
                                m_strProjectLevel = "三类工程";
                            } break;
                        case 5:
                            {
                                m_strEqualProjType = "集体所有制";
                                m_strProjectLevel = "四类工程";
                            } break;
                        default:
                            {
                                m_strEqualProjType = "四级";
                                m_strProjectLevel = "四类工程";
                            } break;
                    }

                }
                else
                {
                    // Without the labour price rule, the qualification label from the first switch
                    // is used as it is.
                    m_strEqualProjType = strSZPCL;

                }
                // The hundreds digit selects the project type. Example: code 203 gives 203 / 100 -
                // 1 = 1, which is 通信设备安装工程. A code below 100 gives -1, and the resulting exception
                // is caught below.
                int nTmp = m_varList.GetIntValue("工程归类码", m_nCurrentSPID) / 100 - 1;
                // The array has eight entries, so only codes from 100 to 899 select a type. Other
                // codes go to the catch block.
                string[] strTmpArray = { "通信线路工程", "通信设备安装工程", "邮政设备安装工程", "通信管道工程", "专用房屋建筑及其他", "空调设备安装工程", "自由归类的通信工程", "引进工程主材费率" };
                m_strProjectType = strTmpArray[nTmp];
                nTmp = m_varList.GetIntValue("工程归类码", m_nCurrentSPID);
                // The code is padded to four digits, so 203 becomes "0203". This is the key used
                // in the rate library queries.
                m_strProjectCode = nTmp.ToString("0000");
                // The 成建制 flag is refreshed together with the other project fields.
                m_bCJZPG = m_varList.GetBoolValue("成建制普工参与施工", m_nCurrentSPID);

            }
            catch (Exception ex)
            {
                // Fields assigned before the failure keep their new values. The rest keep whatever
                // they held before.
                CommonForm.ShowExceptionInfoForm(166, "取得施工资质变量出错！", ex.Message);
            }
        }
        /// <summary>
        /// 得到当前酬费用的系统默认值
        /// </summary>
        /// <param name="feeName"></param>
        /// <param name="nFeeLibID"></param>
        public decimal GetDefaultFee(string feeName, int nFeeLibID)
        {
            // GetPreInfo runs first because the queries below depend on the type, code and level
            // strings it sets.
            GetPreInfo();
            DataTable tblData = null;
            switch (feeName)
            {
                case "技工费":
                    {
                        // The labour rates are looked up by worker kind and by the qualification
                        // label from GetPreInfo.
                        tblData = FeeBankQuery.QueryItem2("人工费", nFeeLibID, "技工", m_strEqualProjType, null);
                    } break;
                case "成建制普工费":
                    {
                        // 成建制普工费 and 普工费 use the same query, so both defaults come out the same.
                        tblData = FeeBankQuery.QueryItem2("人工费", nFeeLibID, "普工", m_strEqualProjType, null);
                    } break;
                case "普工费":
                    {
                        tblData = FeeBankQuery.QueryItem2("人工费", nFeeLibID, "普工", m_strEqualProjType, null);
                    } break;

                case "辅助材料费(国内材料)":
                    {
                        // Domestic auxiliary material is looked up by project type, while the
                        // foreign rate uses a fixed type name.
                        tblData = FeeBankQuery.QueryItem2("材料费", nFeeLibID, "辅助材料费", m_strProjectType, null);
                    } break;
                case "辅助材料费(国外材料)":
                    {
                        tblData = FeeBankQuery.QueryItem2("材料费", nFeeLibID, "辅助材料费", "引进工程主材费率", null);
                    } break;
                case "冬雨季施工增加费":
                    {
                        // The surcharge rows are looked up by the four-digit project code, such as
                        // "0203".
                        tblData = FeeBankQuery.QueryItem2("通信建设工程其他直接费", nFeeLibID, "冬雨季施工增加费", m_strProjectCode, null);
                    } break;
                case "夜间施工增加费":
                    {
                        tblData = FeeBankQuery.QueryItem2("通信建设工程其他直接费", nFeeLibID, "夜间施工增加费", m_strProjectCode, null);
                    } break;
                case "工程干扰费":
                    {
                        tblData = FeeBankQuery.QueryItem2("通信建设工程其他直接费", nFeeLibID, "工程干扰费", m_strProjectCode, null);
                    } break;
                case "特殊地区施工增加费":
                    {
                        tblData = FeeBankQuery.QueryItem2("通信建设工程其他直接费", nFeeLibID, "特殊地区施工增加费", m_strProjectCode, null);
                    } break;
                case "新技术培训费":
                    {
                        tblData = FeeBankQuery.QueryItem2("通信建设工程其他直接费", nFeeLibID, "新技术培训费", m_strProjectCode, null);
                    } break;
                case "仪器仪表使用费":
                    {
                        // A default 仪器仪表 rate is looked up only for these five codes. Any other
                        // code returns 0.
                        if (!(
                            m_strProjectCode.Equals("0101", StringComparison.InvariantCultureIgnoreCase) ||
                             m_strProjectCode.Equals("0105", StringComparison.InvariantCultureIgnoreCase) ||
                             m_strProjectCode.Equals("0107", StringComparison.InvariantCultureIgnoreCase) ||
                             m_strProjectCode.Equals("0109", StringComparison.InvariantCultureIgnoreCase) ||
                             m_strProjectCode.Equals("0110", StringComparison.InvariantCultureIgnoreCase)))
                        {
                            break;
                        }

                        // Only the rate of standard A is returned as the default.
                        tblData = FeeBankQuery.QueryItem2("通信建设工程其他直接费", nFeeLibID, "仪表使用费", m_strProjectCode, "计费标准A");
                    } break;
                case "生产工具用具使用费(技工)":
                    {
                        tblData = FeeBankQuery.QueryItem2("通信建设工程其他直接费", nFeeLibID, "生产工具用具使用费", m_strProjectCode, "技工费率");
                    } break;
                case "生产工具用具使用费(普工)":
                    {
                        tblData = FeeBankQuery.QueryItem2("通信建设工程其他直接费", nFeeLibID, "生产工具用具使用费", m_strProjectCode, "普工费率");
                    } break;
                case "工程车辆使用费(技工)":
                    {
                        tblData = FeeBankQuery.QueryItem2("通信建设工程其他直接费", nFeeLibID, "工程车辆使用费", m_strProjectCode, "技工费率");
                    } break;
                case "工程车辆使用费(普工)":
                    {
                        tblData = FeeBankQuery.QueryItem2("通信建设工程其他直接费", nFeeLibID, "工程车辆使用费", m_strProjectCode, "普工费率");
                    } break;

                case "工程车辆使用费(成建制普工)":
                    {
                        tblData = FeeBankQuery.QueryItem2("通信建设工程其他直接费", nFeeLibID, "工程车辆使用费", m_strProjectCode, "成建制普工费");
                    } break;
                case "工地器材搬运费":
                    {
                        tblData = FeeBankQuery.QueryItem2("通信建设工程其他直接费", nFeeLibID, "工地器材搬运费", m_strProjectCode, null);
                    } break;
                case "流动施工津贴(技工)":
                    {
                        tblData = FeeBankQuery.QueryItem2("通信建设工程其他直接费", nFeeLibID, "流动施工津贴", m_strProjectCode, "技工");
                    } break;
                case "流动施工津贴(普工)":
                    {
                        tblData = FeeBankQuery.QueryItem2("通信建设工程其他直接费", nFeeLibID, "流动施工津贴", m_strProjectCode, "非成建制普工");
                    } break;
                case "流动施工津贴(成建制普工)":
                    {
                        tblData = FeeBankQuery.QueryItem2("通信建设工程其他直接费", nFeeLibID, "流动施工津贴", m_strProjectCode, "成建制普工");
                    } break;
                case "人工费差价(技工)":
                    {
                        tblData = FeeBankQuery.QueryItem2("通信建设工程其他直接费", nFeeLibID, "人工费差价", m_strProjectCode, "技工费差价");
                    } break;
                case "人工费差价(普工)":
                    {
                        tblData = FeeBankQuery.QueryItem2("通信建设工程其他直接费", nFeeLibID, "人工费差价", m_strProjectCode, "普工费差价");
                    } break;
                case "工程点交、场地清理费":
                    {
                        tblData = FeeBankQuery.QueryItem2("通信建设工程其他直接费", nFeeLibID, "工程点交及工地清理费", m_strProjectCode, null);
                    } break;
                case "施工生产用水电蒸汽费":
                    {
                        tblData = FeeBankQuery.QueryItem2("通信建设工程其他直接费", nFeeLibID, "施工用水、电、蒸汽费", m_strProjectCode, null);
                    } break;
                case "临时设施费(技工)":
                    {
                        // Distances above 26 km select the 26km以远 rate; 26 km or less selects
                        // 26km以内.
                        tblData = FeeBankQuery.QueryItem2("通信建设工程其他直接费", nFeeLibID, "临时设施费", m_strProjectCode, ((m_varList.GetDecimalValue("施工企业到工地", m_nCurrentSPID) > 26) == true ? "26km以远" : "26km以内") + "技工");
                    } break;
                case "临时设施费(普工)":
                    {
                        tblData = FeeBankQuery.QueryItem2("通信建设工程其他直接费", nFeeLibID, "临时设施费", m_strProjectCode, ((m_varList.GetDecimalValue("施工企业到工地", m_nCurrentSPID) > 26) == true ? "26km以远" : "26km以内") + "非成建制普工");
                    } break;
                case "临时设施费(成建制普工)":
                    {
                        // The 成建制 row uses its own distance variable, 成建制普工到工地, with the same 26
                        // km threshold.
                        tblData = FeeBankQuery.QueryItem2("通信建设工程其他直接费", nFeeLibID, "临时设施费", m_strProjectCode, ((m_varList.GetDecimalValue("成建制普工到工地", m_nCurrentSPID) > 26) == true ? "26km以远" : "26km以内") + "成建制普工");
                    } break;
                case "现场管理费(技工)":
                    {
                        // The key joins the project level and the worker kind, for example
                        // "一类工程技工".
                        tblData = FeeBankQuery.QueryItem2("通信建设工程其他直接费", nFeeLibID, "现场管理费", m_strProjectCode, m_strProjectLevel + "技工");
                    } break;
                case "现场管理费(普工)":
                    {
                        tblData = FeeBankQuery.QueryItem2("通信建设工程其他直接费", nFeeLibID, "现场管理费", m_strProjectCode, m_strProjectLevel + "非成建制普工");
                    } break;
                case "现场管理费(成建制普工)":
                    {
                        tblData = FeeBankQuery.QueryItem2("通信建设工程其他直接费", nFeeLibID, "现场管理费", m_strProjectCode, m_strProjectLevel + "成建制普工");
                    } break;
                case "企业管理费":
                    {
                        tblData = FeeBankQuery.QueryItem2("通信建设工程其他直接费", nFeeLibID, "企业管理费", m_strProjectCode, m_strProjectLevel);
                    } break;
                case "财务费":
                    {
                        tblData = FeeBankQuery.QueryItem2("通信建设工程其他直接费", nFeeLibID, "财务费", m_strProjectCode, m_strProjectLevel);
                    } break;
                case "计划利润":
                    {
                        // 计划利润 depends only on the project level.
                        tblData = FeeBankQuery.QueryItem2("计划利润表", nFeeLibID, null, m_strProjectLevel, null);
                    } break;
                case "税金":
                    {
                        // 税金 is looked up without any filters, so the first row returned gives the
                        // rate.
                        tblData = FeeBankQuery.QueryItem2("税金", nFeeLibID, null, null, null);
                    } break;
            }
            // decimal.Parse is applied to the cell text. An empty or non-numeric cell throws, and
            // nothing in this method catches it.
            if (tblData != null && tblData.Rows.Count > 0)
            {
                // Only the first returned row is used. When no table or no rows come back, the
                // result is 0.
                return decimal.Parse(tblData.Rows[0]["费率值"].ToString());
            }
            return 0;
        }

        /// <summary>
        /// 取得计算描述默认值
        /// </summary>
        /// <param name="feeName"></param>
        public string GetDefaultDescription(string feeName)
        {
            // FindFee moves the cursor to the requested row, and the description is always rebuilt
            // with reset.
            Table2RowData obj = FindFee(feeName);
            GetDefaultFeeDescriptionOfFee(obj, true);
            // This throws when the fee name is not in the list, because obj is then null.
            return obj.m_according;
        }


        /// <summary>
        /// 将名称中的第一个括号和顿号去掉
        /// </summary>
        /// <param name="str"></param>
        private string TrimBracket(string str)
        {
            // The original string is searched for "(" and the working copy for the other two
            // characters. The result is the same, because removing the bracket does not move
            // anything before it.
            string strTmp = str;
            // Only the first "(", the first ")" and the first "、" are removed, and only ASCII
            // parentheses count. Example: "生产工具用具使用费(技工)" becomes "生产工具用具使用费技工". Formulas refer to
            // rows by this form of the name.
            int nIndex = str.IndexOf("(");
            if (nIndex >= 0)
            {
                strTmp = strTmp.Remove(nIndex, 1);
            }
            // Only the first ")" is removed. A name with two bracket pairs keeps its second pair.
            nIndex = strTmp.IndexOf(")");
            if (nIndex >= 0)
            {
                strTmp = strTmp.Remove(nIndex, 1);
            }
            // Example: "工程点交、场地清理费" becomes "工程点交场地清理费".
            nIndex = strTmp.IndexOf("、");
            if (nIndex >= 0)
            {
                strTmp = strTmp.Remove(nIndex, 1);
            }
            return strTmp;
        }


        /// <summary>
        /// 解析公式，返回公式的值
        /// </summary>
        /// <param name="formula"></param>
        private decimal ParseFunctionOfFormula(string formula)
        {
            // This overload never applies the domestic-material adjustment.
            return ParseFunctionOfFormula(formula, false);
        }

        /// <summary>
        /// 解析公式，返回公式的值
        /// </summary>
        /// <param name="formula"></param>
        /// <param name="b替换国内材料费">为真时替换</param>
        private decimal ParseFunctionOfFormula(string formula, bool b替换国内材料费)
        {
            // A new parser is created for each call, so nothing carries over from one formula to
            // the next.
            FormulaParser parser = new FormulaParser(formula);
            // Only a variable error stops the parse here. Other problems surface when Calculate
            // runs.
            if (parser.Parse() == FormulaParser.ParseStatusEnum.VARIABLE_ERROR)
            {
                throw new Exception(parser.ErrorInfo + ",请编辑公式");
            }
            // The map is filled with one value for each variable name that the parser found in the
            // formula.
            FormulaParser.MapVariable2Value variables = new FormulaParser.MapVariable2Value();

            foreach (string strVariant in parser.Variables)
            {
                decimal dTmp = 0;
                try
                {
                    // A variable missing from m_varTable makes the cast fail. This is reported as
                    // "找不到变量" together with the variable's name.
                    dTmp = (decimal)m_varTable[strVariant];
                    // For domestic auxiliary material, the main-material base is adjusted. The 转设备
                    // part is always added. Each of 利库, 局供 and 自筹 is added when it is kept out of
                    // the main material fee but still counts toward auxiliary material, and
                    // subtracted in the opposite case.
                    if (b替换国内材料费 && strVariant == "国内主要材料费")
                    {
                        //按原来做法的理解,如果不计列入主材的材料费则相应的辅材费计算方法（包括辅助费、其他材料费、速生树木材料费、草皮费用）
                        //国内、国外器材辅助费=主要材料费×费率
                        dTmp += (decimal)m_varTable["国内主要材料费转设备"];
                        // Example: a base of 100000 plus 转设备 5000, with 利库 2000 not counted in the
                        // main fee but counted for auxiliary, gives 107000.
                        if (!Utility.利库材料费计入主材费 && Utility.利库材料计算辅材费)
                        {
                            dTmp += (decimal)m_varTable["国内利库材料费"];
                        }
                        else if (Utility.利库材料费计入主材费 && !Utility.利库材料计算辅材费)
                        {
                            dTmp -= (decimal)m_varTable["国内利库材料费"];
                        }
                        if (!Utility.局供材料费计入主材费 && Utility.局供材料计算辅材费)
                        {
                            dTmp += (decimal)m_varTable["国内局供材料费"];
                        }
                        else if (Utility.局供材料费计入主材费 && !Utility.局供材料计算辅材费)
                        {
                            dTmp -= (decimal)m_varTable["国内局供材料费"];
                        }
                        if (!Utility.自筹材料费计入主材费 && Utility.自筹材料计算辅材费)
                        {
                            dTmp += (decimal)m_varTable["国内自筹材料费"];
                        }
                        else if (Utility.自筹材料费计入主材费 && !Utility.自筹材料计算辅材费)
                        {
                            dTmp -= (decimal)m_varTable["国内自筹材料费"];
                        }
                    }
                    else if (strVariant == "国内主要材料仅计算不考虑税率部分")
                    {
                        //但由于利库主材费计不计税不能单独设置,默认与主材费一致,所以要排除这仅影响税的利库主材费
                        if (!Utility.利库材料费计入主材费 && Utility.利库材料计算税金)
                        {
                            dTmp -= (decimal)m_varTable["国内利库材料费"];
                        }
                        else if (Utility.利库材料费计入主材费 && !Utility.利库材料计算税金)
                        {
                            dTmp += (decimal)m_varTable["国内利库材料费"];
                        }
                        if (!Utility.局供材料费计入主材费 && Utility.局供材料计算税金)
                        {
                            dTmp -= (decimal)m_varTable["国内局供材料费"];
                        }
                        else if (Utility.局供材料费计入主材费 && !Utility.局供材料计算税金)
                        {
                            dTmp += (decimal)m_varTable["国内局供材料费"];
                        }
                        if (!Utility.自筹材料费计入主材费 && Utility.自筹材料计算税金)
                        {
                            dTmp -= (decimal)m_varTable["国内自筹材料费"];
                        }
                        else if (Utility.自筹材料费计入主材费 && !Utility.自筹材料计算税金)
                        {
                            dTmp += (decimal)m_varTable["国内自筹材料费"];
                        }
                    }
                }
                catch
                {
                    // Any failure in this block, including a missing adjustment variable, is
                    // reported as "找不到变量" with the formula variable's name.
                    throw new Exception("找不到变量 " + strVariant + ",请编辑公式");
                }

                // The adjusted value is bound only for this evaluation, and m_varTable itself is
                // left unchanged.
                variables[strVariant] = dTmp;
            }
            decimal decValue = 0;
            // A false result from Calculate becomes an exception with the parser's error text,
            // just as a failed parse does.
            if (!parser.Calculate(out decValue, variables))
            {
                throw new Exception("公式计算出错:" + parser.ErrorInfo);
            }

            return decValue;

        }

        /// <summary>
        /// 将一个变量的值加入临时变量表
        /// </summary>
        /// <param name="varName"></param>
        private void AddOneVariantToTmpHashTable(string varName)
        {
            // Hashtable.Add throws on a name already present. PreTreatRecords clears the table
            // first, so each name is added only once per run.
            m_varTable.Add(varName, m_varList.GetDecimalValue(varName, m_nCurrentSPID));
        }

        /// <summary>
        /// 预先处理所有记录。把节点的值填充到记录中。
        /// </summary>
        private bool PreTreatRecords()
        {
            // The table is rebuilt on every recalculation. Totals from an earlier run never leak
            // into formulas.
            m_varTable.Clear();

            // The 仪器仪表使用费 variable is loaded only when Tool.HasApparatus is true. Formulas that
            // use it otherwise fail as missing variables.
            if (Tool.HasApparatus)
            {
                AddOneVariantToTmpHashTable("仪器仪表使用费");
            }

            // These names are the fixed inputs that formulas may use. Each value comes from
            // m_varList for the current SPID.
            AddOneVariantToTmpHashTable("技工总工日");
            AddOneVariantToTmpHashTable("普工总工日");
            AddOneVariantToTmpHashTable("成建制普工总工日");
            AddOneVariantToTmpHashTable("国内主要材料费");
            AddOneVariantToTmpHashTable("国内主要材料费考虑税率");
            AddOneVariantToTmpHashTable("国内主要材料仅计算不考虑税率部分");
            AddOneVariantToTmpHashTable("国外主要材料费");
            AddOneVariantToTmpHashTable("技工冬季增加费工日合计");
            AddOneVariantToTmpHashTable("普工冬季增加费工日合计");
            AddOneVariantToTmpHashTable("成建制普工冬季增加费工日合计");
            AddOneVariantToTmpHashTable("技工夜间增加费工日合计");
            AddOneVariantToTmpHashTable("普工夜间增加费工日合计");
            AddOneVariantToTmpHashTable("成建制普工夜间增加费工日合计");
            AddOneVariantToTmpHashTable("技工城市干扰费工日合计");
            AddOneVariantToTmpHashTable("普工城市干扰费工日合计");
            AddOneVariantToTmpHashTable("成建制普工城市干扰费工日合计");
            AddOneVariantToTmpHashTable("技工特殊地区增加费工日合计");
            AddOneVariantToTmpHashTable("普工特殊地区增加费工日合计");
            AddOneVariantToTmpHashTable("成建制普工特殊地区增加费工日合计");
            AddOneVariantToTmpHashTable("机械使用费");
            AddOneVariantToTmpHashTable("冬雨季施工增加费调整系数");
            AddOneVariantToTmpHashTable("工程干扰费调整系数");
            AddOneVariantToTmpHashTable("特殊地区施工增加费调整系数");
            AddOneVariantToTmpHashTable("夜间施工增加费调整系数");
            AddOneVariantToTmpHashTable("普工流动施工津贴调整系数");
            AddOneVariantToTmpHashTable("国内主要材料费转设备");
            AddOneVariantToTmpHashTable("国内利库材料费");
            AddOneVariantToTmpHashTable("国内局供材料费");
            AddOneVariantToTmpHashTable("国内自筹材料费");
            AddOneVariantToTmpHashTable("国内利库材料费考虑税率");
            AddOneVariantToTmpHashTable("国内局供材料费考虑税率");
            AddOneVariantToTmpHashTable("国内自筹材料费考虑税率");

            //将不同归类代码的仪表使用费的相关变量传到计算器里
            int nProjectCode = m_varList.GetIntValue("工程归类码", this.m_nCurrentSPID);//工程归类码
            ArrayList varArray;
            // The 仪器仪表 quantity and rate variables depend on the project classification code. Each
            // one is loaded under the prefix "数量_" or "费率_".
            TableTreatCls.GetTab2仪器仪表变量ListBy工程归类码(nProjectCode, out varArray);
            foreach (string varName in varArray)
            {
                AddOneVariantToTmpHashTable("数量_" + varName);
                AddOneVariantToTmpHashTable("费率_" + varName);
            }
            // The method returns true, and failures show up as exceptions from Add or the variable
            // list.
            return true;
        }

        /// <summary>
        /// 计算一个对象
        /// </summary>
        /// <param name="obj"></param>
        private bool TreatOneRecord(Table2RowData obj)
        {
            //计算技工费和普工费,当费用为0的时候，则按0计算
            if (obj.m_controlType == 0)
            {
                // Type 0 clears the row, so its total, published below under its name, is 0.
                obj.m_according = "";
                obj.m_JG = 0;
                obj.m_PG = 0;
                obj.m_total = 0;
            }
            else if (obj.m_controlType == 1)
            {
                // decTmp stays 0 when the parse fails, so a malformed fixed value gives a total of
                // 0.
                decimal decTmp = 0;
                try
                {
                    // A fixed value that fails to parse counts as 0.
                    decTmp = decimal.Parse(obj.m_fee);
                }
                catch (Exception)
                {
                    //do nothing
                }
                // A fixed value has no 技工 or 普工 split. Only the total is set.
                obj.m_JG = 0;
                obj.m_PG = 0;
                obj.m_total = GARLETORMath.Round(decTmp, 2);
            }
            else if (obj.m_controlType == 2)
            {
                // 其他直接费 is summed from its direct children, not from a formula. Those children
                // must already have been evaluated earlier in the 计算公式表 order.
                if (obj.m_name == "其他直接费")//特殊情况的解决方案
                {
                    // The row is reset before its children are added, so repeated runs do not
                    // double its value.
                    obj.m_JG = 0;
                    obj.m_PG = 0;
                    obj.m_total = 0;
                    foreach (Table2RowData objTmp in m_records)
                    {
                        if (obj.m_FeeID == objTmp.m_parentID)//找到孩子节点的费用
                        {
                            obj.m_PG += objTmp.m_PG;
                            obj.m_JG += objTmp.m_JG;
                            obj.m_total += objTmp.m_total;
                        }
                    }
                }
                else
                {
                    string strFormulaJiGong = "";
                    string strFormulaPuGong = "";
                    // The fee formula is split into a 技工 part and a 普工 part. A part that comes
                    // back null contributes 0.
                    FormulaParser.Split(obj.m_fee, out strFormulaJiGong, out strFormulaPuGong);
                    decimal dTmpJiGong = 0;
                    decimal dTmpPuGong = 0;
                    if (strFormulaJiGong != null)
                    {
                        try
                        {
                            // 费率 is removed before it is added because Hashtable.Add throws on a
                            // key that is already present.
                            if (m_varTable.Contains("费率"))
                            {
                                m_varTable.Remove("费率");
                            }
                            // "费率" is a temporary variable holding this row's rate while its own
                            // formula runs. It is removed afterwards so the next row cannot read a
                            // stale rate.
                            m_varTable.Add("费率", obj.m_dFeeValue);
                            // The domestic-material adjustment applies only to rows whose name
                            // starts with "辅助材料费(国内", and only to the 技工 part.
                            decimal dTmp = ParseFunctionOfFormula(strFormulaJiGong, obj.m_name.StartsWith("辅助材料费(国内"));
                            // Example: a formula "技工总工日*费率" with 50 工日 and a rate of 100.126 gives
                            // 5006.30 after rounding.
                            dTmpJiGong = GARLETORMath.Round(dTmp, 2);
                        }
                        catch (Exception ex3)
                        {
                            // The error is shown, and false is returned before the row's amounts
                            // are changed, so the row keeps its earlier values.
                            MessageBox.Show(null, ex3.Message, GlobalVariant.TitleString, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return false;
                        }
                    }
                    if (strFormulaPuGong != null)
                    {
                        try
                        {
                            if (m_varTable.Contains("费率"))
                            {
                                m_varTable.Remove("费率");
                            }
                            m_varTable.Add("费率", obj.m_dFeeValue);
                            // The 普工 part is evaluated without the domestic-material adjustment.
                            dTmpPuGong = GARLETORMath.Round(ParseFunctionOfFormula(strFormulaPuGong), 2);
                        }
                        catch (Exception ex4)
                        {
                            MessageBox.Show(null, ex4.Message, GlobalVariant.TitleString, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return false;
                        }
                    }
                    obj.m_JG = GARLETORMath.Round(dTmpJiGong, 2);
                    obj.m_PG = GARLETORMath.Round(dTmpPuGong, 2);
                    // Each part is rounded on its own, so the total is the sum of two values
                    // already rounded to two places.
                    obj.m_total = obj.m_JG + obj.m_PG;
                }
                // After a formula row, 费率 is removed so that the next row does not read it.
                if (m_varTable.Contains("费率"))
                {
                    m_varTable.Remove("费率");
                }
            }
            else
            {
                // Any other control type leaves the row untouched and publishes no variable for
                // it.
                return false;
            }
            switch (obj.m_name)
            {
                case "技工费":
                    {
                        // The labour rates are published for later formulas such as the winter and
                        // night surcharges. Add throws if a second row with the same name is
                        // evaluated in one run.
                        m_varTable.Add("技工费率值", obj.m_dFeeValue);
                        break;
                    }
                case "普工费":
                    {
                        m_varTable.Add("普工费率值", obj.m_dFeeValue);
                        break;
                    }
                case "成建制普工费":
                    {
                        m_varTable.Add("成建制普工费率值", obj.m_dFeeValue);
                        break;
                    }
            }

            string strName = obj.m_name;
            try
            {
                // The variable name is the fee name with its first brackets and 、 removed, which
                // is how formulas refer to other rows.
                strName = TrimBracket(obj.m_name);
            }
            catch (Exception ex2)
            {
                MessageBox.Show(null, ex2.Message, GlobalVariant.TitleString, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            // An earlier value under this name is replaced, so the latest total wins.
            if (m_varTable.Contains(strName))
            {
                m_varTable.Remove(strName);
            }
            // The row's total becomes a variable under its bracket-free name, and later rows'
            // formulas can refer to it.
            m_varTable.Add(strName, obj.m_total);
            return true;
        }

        /// <summary>
        /// 重新计算所有记录的值
        /// </summary>
        private bool TreatAllRecords()
        {
            // The temporary variable table is rebuilt before any row is evaluated.
            PreTreatRecords();
            // The adapter and table are shared with GenerateFeeDescription, and whichever runs
            // first creates them.
            if (m_dtFor == null)
            {
                m_dtFor = new DataTable("FOR");
                if (Tool.ConnectionRation.State != ConnectionState.Open)
                {
                    Tool.OpenRationConnection();
                }
                m_daFor = Tool.GetRationDataAdapter("Select 费用名称 From 计算公式表 Order By 序号");
            }
            m_dtFor.Clear();
            m_daFor.Fill(m_dtFor);
            // Rows are evaluated in the 序号 order of 计算公式表, so a formula may only use the totals of
            // rows listed before it. Names missing from the list are skipped.
            foreach (DataRow row in m_dtFor.Rows)
            {
                Table2RowData data = FindFee(row["费用名称"].ToString());
                if (data != null)
                {
                    // The result of TreatOneRecord is not checked, so a failing row does not stop
                    // the rows after it.
                    TreatOneRecord(data);
                }
            }
            // True is returned even when individual rows failed.
            return true;
        }
        /// <summary>
        /// 用当前行表格的内容修改记录集
        /// </summary>
        /// <param name="row"></param>
        public bool SaveDataToRow(DataRowView row)
        {
            // The view is unwrapped to its underlying DataRow.
            return SaveDataToRow(row.Row);
        }



        /// <summary>
        /// 用表格行的内容修改对应的记录
        /// </summary>
        /// <param name="row"></param>
        public bool SaveDataToRow(DataRow row)
        {
            // The row is found by fee name. The cell casts assume the grid built by
            // GetControlTable, where 控制类型 is an Int32 and 相关费率 a Decimal.
            Table2RowData obj = FindFee(row["费用名称"].ToString());
            // The casts assume the cells were never set to DBNull. Such a value throws.
            obj.m_controlType = (int)row["控制类型"];
            obj.m_fee = row["费率值"].ToString();
            obj.m_dFeeValue = (decimal)row["相关费率"];
            obj.m_according = row["依据和计算方法"].ToString();
            // Only the definition fields are copied. Amounts stay as they are until the next
            // recalculation.
            return true;
        }


        /// <summary>
        /// 当需要联动修改的时候，改变相应的值
        /// </summary>
        public bool ChangeLinkedInfo(DataView view)
        {
            // The check uses the cursor row, so the caller must point the cursor at the edited row
            // first.
            Table2RowData objtmp = m_current;
            // Only setting a row to type 0 triggers a change: all of its descendants are cleared
            // as well. The method always returns false.
            if (objtmp.m_controlType == 0)
            {
                // Setting a row to type 0 clears its whole subtree, both in the records and in the
                // view.
                ChangeChildInfo(view);
            }
            return false;//目前没有联动
        }

        /// <summary>
        /// 修改所有孩子节点为空,
        /// </summary>
        private void ChangeChildInfo(DataView view)
        {
            // HasChild looks after the cursor position, which is expected to be on the row whose
            // children are cleared.
            if (HasChild())
            {
                // The loop moves the cursor from child to child. SetCurrent inside the loop puts
                // it back before GetNextBrotherNode is called.
                for (Table2RowData data = GetFirstChildNode(); data != null; data = GetNextBrotherNode())
                {
                    //修改相应的值
                    data.m_controlType = 0;
                    data.m_according = "";
                    data.m_fee = "";
                    data.m_dFeeValue = 0;
                    // SetCurrent by name moves the cursor. The view row is addressed by the record
                    // index, which assumes the view keeps the same order as m_records.
                    SetCurrent(0, data.m_name);
                    // The view row is addressed by the record index, so the view must list the
                    // rows in the same order as m_records.
                    view[m_curIndex].BeginEdit();
                    view[m_curIndex]["费率值"] = "";
                    view[m_curIndex]["控制类型"] = 0;
                    view[m_curIndex]["相关费率"] = 0;
                    view[m_curIndex]["依据和计算方法"] = "";
                    view[m_curIndex].EndEdit();
                    Table2RowData objtmp = m_current;
                    // The recursion clears grandchildren, and the cursor is then reset to this
                    // child so GetNextBrotherNode continues from it.
                    ChangeChildInfo(view);
                    // Restoring the cursor by name returns it to this child after the recursion,
                    // so the brother search continues from it.
                    SetCurrent(0, objtmp.m_name);

                }
            }
        }


        /// <summary>
        /// 设置施工生产用水电蒸汽费的值
        /// </summary>
        /// <param name="dValue"></param>
        public void SetSDZQF(decimal dValue)
        {
            // tmpRowIndex counts records to find the matching grid row in tb.
            int tmpRowIndex = 0;
            foreach (Table2RowData data in m_records)
            {
                if (data.m_name == "施工生产用水电蒸汽费")
                {
                    // The value becomes a fixed entry (type 1) with no 技工 or 普工 split. The grid
                    // row at the same position is updated, which again assumes tb rows match
                    // m_records one to one.
                    data.m_controlType = 1;
                    // The value becomes the fixed text for type 1, so TreatOneRecord parses it
                    // back into the total on the next formula run.
                    data.m_fee = dValue.ToString();
                    data.m_total = GARLETORMath.Round(dValue, 2);
                    // 相关费率 is set equal to the rounded total.
                    data.m_dFeeValue = data.m_total;
                    data.m_JG = data.m_PG = 0;
                    data.m_according = "";
                    //更改显示
                    DataRow objtmp = tb.Rows[tmpRowIndex];
                    objtmp.BeginEdit();
                    objtmp["依据和计算方法"] = data.m_according;
                    objtmp["合计"] = data.m_total;
                    objtmp["技工费"] = data.m_JG;
                    if (GlobalVariant.m_bStandardGYS)
                    {
                        objtmp["普工费"] = data.m_PG;
                    }
                    objtmp.EndEdit();
                    // Only the first row with this name is updated.
                    break;
                }
                tmpRowIndex++;
            }
        }

        /// <summary>
        /// 表二的一行数据
        /// </summary>
        private class Table2RowData
        {
            /// <summary>
            /// The tree walks match a child to its parent through this value, which holds the
            /// parent's m_FeeID.
            /// </summary>
            public int m_parentID;
            /// <summary>
            /// Fee IDs come from the database and also set the list order.
            /// </summary>
            public int m_FeeID;
            /// <summary>
            /// 0 means no fee, 1 a fixed value held in m_fee, and 2 a formula held in m_fee.
            /// m_dFeeValue is the related rate or unit price used as "费率".
            /// </summary>
            public int m_controlType;
            /// <summary>
            /// 序号 text built from the row's depth and position, with leading spaces for deeper
            /// levels.
            /// </summary>
            public string m_index;
            /// <summary>
            /// The fee name is the key for FindFee, for the description switch and for the
            /// published variables.
            /// </summary>
            public string m_name;
            /// <summary>
            /// Holds the fixed number for type 1 or the formula text for type 2, as read from 费率值.
            /// </summary>
            public string m_fee;
            /// <summary>
            /// The description shown in 依据和计算方法.
            /// </summary>
            public string m_according;
            /// <summary>
            /// In long-distance mode this holds the whole amount of most rows, because that mode
            /// has no separate 普工 column.
            /// </summary>
            public decimal m_JG;
            /// <summary>
            /// In long-distance mode ReadData leaves this at 0.
            /// </summary>
            public decimal m_PG;
            /// <summary>
            /// The row total that parents sum and that is published as a variable.
            /// </summary>
            public decimal m_total;
            public decimal m_dFeeValue;
        }
    }
}
