/*
 * Helpers that reshape the rows of display tables: they shorten quota codes, put a construction
 * state in front of item names, fold labour-day columns together, rename rows to standard quota
 * names while merging duplicate rows, and add a "GD-" code column. Project queries go through
 * GetProjectReader, which enlists the shared m_trans when it is set. System-variable lookups are
 * keyed by m_nCurrentSPID, which the constructor sets. Table edits are made in place and finish
 * with AcceptChanges, or roll back with RejectChanges when an error occurs.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Data;
using NorvaNia;
using System.Collections.Specialized;

namespace brareria.LantaNor
{
    //DataTable加工原则：
    //1、首先保证表中的文本型字段是字符型的
    //2、对于某些表，根据系统设定对相应的字符串进行加工
    //3、对于某些表，根据系统变量进行数据加工

    /// <summary>
    /// 转换表的数据显示到各个表中
    /// </summary>
    public partial class TableTreatCls
    {
        OperateSingal m_singal;

        /// <summary>
        /// Stores the item ID used for variable lookups and subscribes the begin and end handlers
        /// to a new OperateSingal.
        /// </summary>
        public TableTreatCls(int nCurrentSPID)
        {
            m_nCurrentSPID = nCurrentSPID;

            m_singal = new OperateSingal();
            m_singal.OnOperatingEnded += new OperateSingal.OperatingEnded(TreatOperateEnd);
            m_singal.OnBeginningOperate += new OperateSingal.BeginningOperate(TreetOperatrBegin);
        }

        private int m_nCurrentSPID;              //当前单项的ID
        private TREEITEMDATA m_curTREEITEMDATA;   //当前的树节点数据

        #region 数据库工具

        /// <summary>
        /// Transaction for the project reader queries; while it is null, commands run without one.
        /// </summary>
        public OleDbTransaction m_trans = null;
        /// <summary>
        /// Attaches the given transaction to a project command and executes it; the caller owns the
        /// returned reader and must close it.
        /// </summary>
        static OleDbDataReader GetProjectReader(string strCmd, OleDbTransaction trans)
        {
            OleDbCommand comm = Tool.GetProjectCommand(strCmd);
            comm.Transaction = trans;
            return comm.ExecuteReader();
        }

        private OleDbDataReader GetProjectReader(string strCmd)
        {
            return GetProjectReader(strCmd, m_trans);
        }


        #endregion

        #region 辅助函数

        /// <summary>
        /// Prefix groups for GetItemNameOfTab3A. The first entry of each group sets the prefix
        /// length that is cut from a name, so only entries of that same length can match.
        /// </summary>
        private static string[] m_strHeads1 = new string[] { "人工", "折合系数", "（调）", "(换）", "(调)", " 折合系数", "scala_" };
        private static string[] m_strHeads2 = new string[] { "补人工", "调", "换" };
        private static string[] m_strHeads4 = new string[] { "拆除" };
        private static string[] m_strHeads5 = new string[] { "更换", "更" };
        private static string[][] m_strHeads = new string[][] { m_strHeads1, m_strHeads2, m_strHeads4, m_strHeads5 };

        //通过更新数据表里的数据源表
        private bool UpdateTable3A()
        {
            try
            {
                GenerateTable3A();
            }
            catch (Exception exc)
            {
                CommonForm.ShowExceptionInfoForm("更新表三甲数据库出错！", exc.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// With bPrintExt false, trims the extension after a code. Example "TXL-12A": the dash is
        /// at 3, the prefix is "TX" so 4 characters are kept ("TXL-12A"), and the digit scan stops
        /// at 'A', giving "TXL-12". A null or DBNull value gives "", and "GD-" codes and codes
        /// without a dash after the first character are returned whole.
        /// </summary>
        private string PrintCodeExtStr(object obj, bool bPrintExt)
        {
            string strCode = "";
            if (obj != null && obj != DBNull.Value)
            {
                strCode = obj.ToString();
            }
            if (bPrintExt)
            {
                return strCode;
            }
            else //去掉转换套数量(工程量)扩展
            {
                if (strCode.StartsWith("GD-"))
                {
                    return strCode;
                }

                int nPos = strCode.IndexOf("-");
                if (nPos <= 0)
                {
                    return strCode;
                }
                string strPre = strCode.Substring(0, 2);

                // Codes starting with XB or SB keep 5 characters after the dash, all others keep
                // 4.
                int nCharCount = (strPre == "XB" || strPre == "SB") ? 5 : 4;

                int nEndPos = Math.Min(nPos + nCharCount, strCode.Length);
                strCode = strCode.Substring(0, nEndPos);

                //定额编号后可能带有C+C1+C2+...标识
                int nPos1 = nPos + 1;
                for (; nPos1 < strCode.Length && char.IsDigit(strCode, nPos1); ++nPos1)
                {
                    ;
                }

                return strCode.Substring(0, nPos1);
            }
        }

        /// <summary>
        /// Rounds by formatting and parsing again; for example 3.14159 with "F2" becomes 3.14.
        /// </summary>
        private decimal GetTrueData(decimal obj, string format)
        {
            string strNum = obj.ToString(format);
            return decimal.Parse(strNum);
        }

        private string GetItemNameOfTab3A(ref string str不自动加在定额编号上的状态, string conState, string itemname, string ratio)
        {
            // Adds a "[工日×ratio]" suffix only when ratio is not null.
            return GetItemNameOfTab3A(ref str不自动加在定额编号上的状态, conState, itemname) + (ratio == null ? "" : "[工日×" + ratio + "]");
        }

        /// <summary>
        /// The name is left unchanged for "新建", for a name that already starts with the state, or
        /// when the state appears as "$state$" in the exclusion string. Otherwise a matching prefix
        /// is swapped for the state: "拆除" with "人工费" gives "拆除费", because "人工" matches the first
        /// group.
        /// </summary>
        private string GetItemNameOfTab3A(ref string str不自动加在定额编号上的状态, string conState, string itemname)
        {
            try
            {
                if (conState == "新建" || itemname.StartsWith(conState) || str不自动加在定额编号上的状态.IndexOf("$" + conState + "$") != -1)
                {
                    return itemname;
                }

                foreach (string[] strHeads in m_strHeads)
                {
                    int nLen = strHeads[0].Length;

                    // Only names strictly longer than the prefix are checked, so a name equal to
                    // the prefix gets the state added in front of it instead.
                    if (itemname.Length > nLen)
                    {
                        string pre = itemname.Substring(0, nLen);

                        foreach (string strHead in strHeads)
                        {
                            if (pre == strHead)
                            {
                                return conState + itemname.Substring(nLen);
                            }
                        }
                    }
                }
            }
            catch
            {
            }
            return conState + itemname;
        }

        static DataSet m_dsVar;

        //如果有系统变量调整技工普工就返回true,同时返回相关系数
        private bool AdJust表三技工普工费(ref decimal dJG, ref decimal dPG, ref decimal dAdjust)
        {
            // When 工日调整 is set for this item, both values are replaced with
            // GARLETORMath.Round(dAdjust, value, 2), and the factor is returned through dAdjust.
            if (GlobalVariant.g_variantList.GetBoolValue("工日调整", m_nCurrentSPID))
            {
                dAdjust = GlobalVariant.g_variantList.GetDecimalValue("工日调整数量", m_nCurrentSPID);
                if (!dAdjust.Equals((Decimal)1) || dAdjust >= 0)
                {
                    dJG = GARLETORMath.Round(dAdjust, dJG, 2);
                    dPG = GARLETORMath.Round(dAdjust, dPG, 2);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Null, DBNull, blank or unparsable values all give 0, because the exception is swallowed.
        /// </summary>
        private decimal ConvertStringToDecimal(object objValue)
        {
            try
            {
                string strValue = objValue.ToString().Trim();
                if (strValue.Equals(""))
                {
                    return 0.0m;
                }
                else
                {
                    return decimal.Parse(strValue);
                }
            }
            catch
            {
                ;
            }

            return 0.0m;
        }

        /// <summary>
        /// 设备类工程人工工日按技工工日处理
        /// </summary>
        private void Treat设备类工程人工工日按技工工日处理(DataRow dr)
        {
            dr["概预算技工工日"] = Utility.GetDecimalString(ConvertStringToDecimal(dr["概预算技工工日"]) + ConvertStringToDecimal(dr["概预算普工工日"]), "F02");
            dr["概预算普工工日"] = "";

            dr["定额技工工日"] = Utility.GetDecimalString(ConvertStringToDecimal(dr["定额技工工日"]) + ConvertStringToDecimal(dr["定额普工工日"]), "F02");
            dr["定额普工工日"] = "";
        }

        private void Treat设备类工程人工工日按技工工日处理(bool b设备类工程人工工日按技工工日处理, DataRow dr)
        {
            if (b设备类工程人工工日按技工工日处理)
            {
                Treat设备类工程人工工日按技工工日处理(dr);
            }
        }

        /// <summary>
        /// Each non-"GD-" row that is still current is renamed from 标准定额表 (library 1). Rows that
        /// agree on all ten key columns are merged into the first row visited: their 普工, 技工 and 数量
        /// values are summed and the other rows are deleted. Those deleted rows are then skipped by
        /// the RowState check when the loop reaches them.
        /// </summary>
        private void Treat使用标准定额名称(DataTable dt)
        {
            try 
            {
                Tool.OpenRationConnection();
                using (OleDbCommand comm = Tool.GetRationCommand(""))
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        if (dr.RowState == DataRowState.Deleted)
                        {
                            continue;
                        }

                        // The cast requires 定额编号 to be a string; a DBNull value throws, which
                        // takes the rollback path.
                        if (((string)dr["定额编号"]).StartsWith("GD-"))
                        {
                            continue;
                        }

                        StringCollection sc = new StringCollection();
                        sc.AddRange(new string[] { "定额编号", "定额技工工日", "定额普工工日", "系数", "冬", "夜", "扰", "特", "新拆更扩","段ID"});
                        string strFilter = Utility.GetCombinationString(sc, dr);

                        // The filter also matches dr itself, so drs.Length > 1 means there are
                        // duplicates.
                        DataRow[] drs = dt.Select(strFilter, "", DataViewRowState.CurrentRows);
                        if (drs.Length > 0)
                        {
                            comm.CommandText = "Select 条目名称 From 标准定额表 Where 定额编号=? And 定额库ID=1";
                            comm.Parameters.Clear();
                            comm.Parameters.AddWithValue("@定额编号", dr["定额编号"]);
                            object objValue = comm.ExecuteScalar();
                            if (objValue != null && objValue != DBNull.Value)
                            {
                                dr.BeginEdit();
                                dr["项目名称"] = objValue;

                                //合并数据
                                if (drs.Length > 1)
                                {
                                    Decimal dPGSum = Convert.ToDecimal(dr["概预算普工工日"]);
                                    Decimal dJGSum = Convert.ToDecimal(dr["概预算技工工日"]);
                                    Decimal dNumSum = Convert.ToDecimal(dr["数量"]);
                                    foreach (DataRow dr1 in drs)
                                    {
                                        if (!Object.ReferenceEquals(dr1, dr))
                                        {
                                            dPGSum += Convert.ToDecimal(dr1["概预算普工工日"]);
                                            dJGSum += Convert.ToDecimal(dr1["概预算技工工日"]);
                                            dNumSum += Convert.ToDecimal(dr1["数量"]);

                                            dr1.Delete();
                                        }
                                    }

                                    dr["概预算普工工日"] = dPGSum;
                                    dr["概预算技工工日"] = dJGSum;
                                    dr["数量"] = dNumSum;
                                }

                                dr.EndEdit();
                            }
                        }
                    }

                    // Commits the renames and deletions so that the deleted rows leave the table.
                    dt.AcceptChanges();
                }

            }
            catch 
            { 
                // On any failure the pending changes of the table are rolled back and the
                // exception is passed on to the caller.
                dt.RejectChanges();
                throw; 
            }
        }

        /// <summary>
        /// Returns false and leaves the table unchanged when no current row has a "GD-" code.
        /// Otherwise it adds the 广东定额编号 column, so the table must not already have one, and fills
        /// it with each code carrying a "GD-" prefix, for example "TXL1-001" becoming
        /// "GD-TXL1-001".
        /// </summary>
        private bool Check广东定额编号(DataTable dt)
        {
            using (DataView dv = new DataView(dt, "定额编号 Like 'GD-*'", "", DataViewRowState.CurrentRows))
            {
                if (dv.Count == 0)
                {
                    return false;
                }
            }
            DataColumn clm = dt.Columns.Add("广东定额编号");
            foreach (DataRow dr in dt.Rows)
            {
                if (dr["定额编号"].ToString().StartsWith("GD-"))
                {
                    dr[clm] = dr["定额编号"];
                }
                else
                {
                    dr[clm] = "GD-" + dr["定额编号"];
                }
            }
            return true;
        }

        #endregion
    }
}
