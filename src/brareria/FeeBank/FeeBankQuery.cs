/*
 * Reads rate (费率) data from the ration database through OleDb and turns it into single values or
 * display tables for fee calculation. Every query runs on Tool.ConnectionRation, which the query
 * methods open with Tool.OpenRationConnection before filling a DataTable. QueryItem and QueryItem2
 * return whole tables filtered by name, condition and base, dividing stored percentages by 100
 * where the fee table calls for it; QueryItem2 also builds an aligned label with the rate for each
 * row. The single-rate lookups filter 费率表表二 by the table ID from FeeBankBrowser.FeeTableID and a
 * fee-bank ID. They pick a rate by bracket choice, interpolation or increments over thresholds
 * stored as text in 条件, and return it through a ref parameter. Most of their errors are shown
 * through CommonForm and turned into a false result.
 */
using System;
using System.Collections.Generic;
using System.Text;

using System.Data;
using System.Data.OleDb;
using NorvaNia;


namespace brareria.FeeBank {

    /// <summary>
    /// Holds only static helpers; the empty constructor gives an instance with no state of its own.
    /// </summary>
    public class FeeBankQuery {

        public FeeBankQuery() {
        }

        public static OleDbConnection rationConnection = null;

        /// <summary>
        /// Forwards to the connection/transaction overload, using Tool.ConnectionRation as the
        /// connection.
        /// </summary>
        public static int LatestID(string strTableName, OleDbTransaction tran1) {
            return FeeBankQuery.LatestID(null, Tool.ConnectionRation, tran1);
        }

        public static int LatestID(string strTableName, OleDbConnection con1, OleDbTransaction tran1) {
            return FeeBankQuery.LatestID(con1, tran1);
        }

        /// <summary>
        /// Takes the connection from the transaction itself, so tran1 must be non-null and still
        /// attached to a connection.
        /// </summary>
        public static int LatestID(OleDbTransaction tran1) {
            return FeeBankQuery.LatestID(tran1.Connection, tran1);
        }

        /// <summary>
        /// 当前表中最后一条记录的ID值
        /// </summary>
        /// <returns></returns>
        public static int LatestID(OleDbConnection con1, OleDbTransaction tran1) {
            // @@IDENTITY returns the last identity value generated on this connection, so this
            // must run on the same connection as the insert, after it. The transaction is passed
            // because OleDb refuses a command without it while its connection has a transaction
            // pending.
            OleDbCommand latestIDCommand = new OleDbCommand("SELECT @@IDENTITY", con1, tran1);


            return Convert.ToInt32(latestIDCommand.ExecuteScalar());
        }

        /// <summary>
        /// 最大累加1， 用于10位字符串编码中
        /// </summary>
        /// <param name="strTableName"></param>
        /// <param name="strID"></param>
        /// <returns></returns>
        public static int MakeNewID(string strTableName, string strID, OleDbTransaction tran1) {
            // Sorting strID in descending order makes ExecuteScalar, which reads the first column
            // of the first row, return the largest stored value. Table and column names are
            // spliced in with string.Format because OleDb parameters can only carry values.
            string strQuery = string.Format("SELECT {0} From {1} order by {0} desc", strID, strTableName);
            OleDbCommand latestIDCommand = new OleDbCommand(strQuery, Tool.ConnectionRation, tran1);

            // On an empty table ExecuteScalar yields null, which Convert.ToInt32 turns into 0.
            return Convert.ToInt32(latestIDCommand.ExecuteScalar());
        }

        /// <summary>
        /// 查询费率库,根据费率表来查询费率ID
        /// </summary>
        /// <param name="feeTableName">费率表名</param>
        /// <param name="feeBankID">费率库ID</param>
        /// <param name="paramlist">查询参数集</param>
        /// <returns>查询结果数据集</returns>
        public static DataTable QueryItem(string feeTableName, int feeBankID, params object[] paramlist) {


            //查询比率数据库，返回名称及比率
            if (paramlist.Length != 3) {
                // paramlist must hold exactly three items, in the order name (名称), condition (条件),
                // base (基数). A null item leaves that column unfiltered.
                throw new Exception("查询费率错误: 查询参数长度不等于3");
            }
            // The SELECT template comes from Tool.GetString. It is formatted with {0} as the table
            // ID and {1} as the fee-bank ID, and the filters below are appended to it as further
            // and-clauses.
            string strSelect = Tool.GetString(14);

            string strQuery1 = string.Format(strSelect, FeeBankBrowser.FeeTableID(feeTableName), feeBankID);
            // Values are collected in the same order as their ? placeholders are appended, because
            // OleDb binds parameters by position, not by name.
            List<string> queryArgs = new List<string>();

            if (paramlist[0] != null) {
                // A value containing % is matched with LIKE so callers can pass wildcards;
                // otherwise an exact match is used. Example: ("仪表使用费", null, "计费%") appends " and
                // 名称 = ? and 基数 like ?" and adds two parameters in that order.
                if (paramlist[0].ToString().IndexOf("%") >= 0) {
                    strQuery1 += " and 名称 like ?";
                } else {
                    strQuery1 += " and 名称 = ?";
                }
                queryArgs.Add(paramlist[0].ToString());
            }
            if (paramlist[1] != null) {
                if (paramlist[1].ToString().IndexOf("%") >= 0) {
                    strQuery1 += " and 条件 like ?";
                } else {
                    strQuery1 += " and 条件 = ?";
                }
                queryArgs.Add(paramlist[1].ToString());
            }
            if (paramlist[2] != null) {
                if (paramlist[2].ToString().IndexOf("%") >= 0) {
                    strQuery1 += " and 基数 like ?";
                } else {
                    strQuery1 += " and 基数 = ?";
                }
                queryArgs.Add(paramlist[2].ToString());
            }

            Tool.OpenRationConnection();
            OleDbDataAdapter d = new OleDbDataAdapter(strQuery1, Tool.ConnectionRation);
            foreach (string arg in queryArgs) {
                // Every parameter is named "?", so only the order of the Add calls ties each value
                // to its placeholder.
                d.SelectCommand.Parameters.AddWithValue("?", arg);
            }
            DataTable dt1 = new DataTable();
            d.Fill(dt1);

            //在统计记录中，“费率值”字段被修改为实数，而非百分数
            bool toPercent = false;
            // Decides whether 费率值 is stored as a percentage that must be divided by 100. For
            // 通信建设工程其他直接费 the default is yes, except for the three listed names; 仪表使用费 is scaled
            // only when the condition is 0101, 0107, 0109 or 0110. For 工程建设其他费, every name except
            // three is scaled, and nothing is scaled when no name is given. Any other table is
            // decided by FeeBankInfo.FeeTablePercent.
            if (feeTableName.Equals("通信建设工程其他直接费")) {
                toPercent = true;
                if (paramlist[0] != null) {
                    if (paramlist[0].Equals("特殊地区施工增加费") ||
                       paramlist[0].Equals("人工费差价") ||
                       paramlist[0].Equals("流动施工津贴")) {
                        toPercent = false;
                    } else if (paramlist[0].Equals("仪表使用费")) {
                        toPercent = false;
                        if (paramlist[1] != null && (paramlist[1].Equals("0101") ||
                            paramlist[1].Equals("0107") ||
                            paramlist[1].Equals("0109") ||
                            paramlist[1].Equals("0110"))) {
                            toPercent = true;
                        }
                    }
                }
            } else if (feeTableName.Equals("工程建设其他费")) {
                if (paramlist[0] != null) {
                    if (paramlist[0].Equals("勘察设计工日单价") || paramlist[0].Equals("生产准备费")
                        || paramlist[0].Equals("大型施工机械调遣费")) {
                        toPercent = false;
                    } else {
                        toPercent = true;
                    }
                }
            } else {
                toPercent = FeeBankInfo.FeeTablePercent(feeTableName);
            }
            if (toPercent) {
                foreach (DataRow rw in dt1.Rows) {
                    // The (double) unboxing needs the column to arrive as a double; any other
                    // stored type throws here. Example: 3.5 becomes 0.035.
                    rw["费率值"] = (double)rw["费率值"] / 100.0;
                }
            }

            return dt1;

        }

        /// <summary>
        /// Applies the same three-item filter as QueryItem, but with its own template from
        /// Tool.GetString and LIKE for every value given. It then writes a display string into 提示文字
        /// on each row: a label chosen per fee table, padded to a common width, then a tab and the
        /// rate.
        /// </summary>
        public static DataTable QueryItem2(string feeTableName, int feeBankID, params object[] paramlist) {

            //查询比率数据库，返回名称及比率
            if (paramlist.Length != 3) {
                throw new Exception("查询费率错误: 查询参数长度不等于3");
            }
            string strSelect = Tool.GetString(13);

            string strQuery1 = string.Format(strSelect, FeeBankBrowser.FeeTableID(feeTableName), feeBankID);
            List<string> queryArgs = new List<string>();

            if (paramlist[0] != null) {
                strQuery1 += " and 名称 like ?";
                queryArgs.Add(paramlist[0].ToString());
                if (paramlist[0].ToString().Equals("仪表使用费")) {
                    // This literal clause has no placeholder, so it does not shift the positional
                    // binding of the values that follow. It narrows 仪表使用费 to rows whose 基数 starts
                    // with 计费标准, which the 计费标准A/B branch below labels.
                    strQuery1 += " And 基数 Like '计费标准%'";
                }
            }
            if (paramlist[1] != null) {
                strQuery1 += " and 条件 like ?";
                queryArgs.Add(paramlist[1].ToString());
            }
            if (paramlist[2] != null) {
                strQuery1 += " and 基数 like ?";
                queryArgs.Add(paramlist[2].ToString());
            }

            Tool.OpenRationConnection();
            OleDbDataAdapter d = new OleDbDataAdapter(strQuery1, Tool.ConnectionRation);
            foreach (string arg in queryArgs) {
                d.SelectCommand.Parameters.AddWithValue("?", arg);
            }
            DataTable dt1 = new DataTable();
            d.Fill(dt1);

            //在统计记录中，“费率值”字段被修改为实数，而非百分数
            bool toPercent = false;
            // Same scaling rules as in QueryItem. toPercent is kept because the formatting step at
            // the end uses it to show the rate as a percentage again.
            if (feeTableName.Equals("通信建设工程其他直接费")) {
                toPercent = true;
                if (paramlist[0] != null) {
                    if (paramlist[0].Equals("特殊地区施工增加费") ||
                        paramlist[0].Equals("人工费差价") ||
                        paramlist[0].Equals("流动施工津贴")) {
                        toPercent = false;
                    } else if (paramlist[0].Equals("仪表使用费")) {
                        toPercent = false;
                        if (paramlist[1] != null && (paramlist[1].Equals("0101") ||
                            paramlist[1].Equals("0107") ||
                            paramlist[1].Equals("0109") ||
                            paramlist[1].Equals("0110"))) {
                            toPercent = true;
                        }
                    }
                }
            } else if (feeTableName.Equals("工程建设其他费")) {
                if (paramlist[0] != null) {
                    if (paramlist[0].Equals("勘察设计工日单价") || paramlist[0].Equals("生产准备费")
                        || paramlist[0].Equals("大型施工机械调遣费")) {
                        toPercent = false;
                    } else {
                        toPercent = true;
                    }
                }
            } else {
                toPercent = FeeBankInfo.FeeTablePercent(feeTableName);
            }
            if (toPercent) {
                foreach (DataRow rw in dt1.Rows) {
                    rw["费率值"] = (double)rw["费率值"] / 100.0;
                }
            }

            // Clears 提示文字 on every row first, so rows that no branch below handles (for example a
            // 材料费 row with an unlisted 名称) end with an empty label. The template's result must
            // include a 提示文字 column, or these writes throw.
            foreach (DataRow rw in dt1.Rows) {
                rw["提示文字"] = "";
            }
            // Each branch builds the label for one fee table from the row's 名称, 条件 and 基数. Tables
            // not listed fall to the last branch and use 名称.
            if (feeTableName.Equals("预备费")) {
                foreach (DataRow rw in dt1.Rows) {
                    rw["提示文字"] = "预备费";
                }
            } else if (feeTableName.Equals("人工费")) {
                foreach (DataRow rw in dt1.Rows) {
                    rw["提示文字"] = rw["条件"].ToString() + "人工费";
                }
            } else if (feeTableName.Equals("材料费")) {
                foreach (DataRow rw in dt1.Rows) {
                    if (rw["名称"].Equals("包装费")) {
                        rw["提示文字"] = "包装费";
                    } else if (rw["名称"].Equals("材料采购保管费")) {
                        string projKind = rw["条件"].ToString();
                        // TheProjectKind maps the 条件 code to a project-kind label. If the lookup
                        // yields null, string concatenation treats it as empty and only the fee
                        // name remains.
                        rw["提示文字"] = "材料采购保管费" + brareria.FeeCtrl.DirectFee.ProjectKind.TheProjectKind[projKind];
                    } else if (rw["名称"].Equals("辅助材料费")) {
                        string projKind = rw["条件"].ToString();
                        rw["提示文字"] = "辅助材料费" + brareria.FeeCtrl.DirectFee.ProjectKind.TheProjectKind[projKind];
                    } else if (rw["名称"].Equals("供销部门手续费")) {
                        rw["提示文字"] = "供销部门手续费";
                    } else if (rw["名称"].Equals("器材运杂费率")) {
                        // Joins base, condition and the unit 公里. Example: base B and condition 500
                        // give "B500公里".
                        rw["提示文字"] = rw["基数"].ToString() + rw["条件"].ToString() + "公里";
                    } else if (rw["名称"].Equals("运输保险费")) {
                        rw["提示文字"] = "运输保险费";
                    }
                }
            } else if (feeTableName.Equals("人工机械调增量")) {
                foreach (DataRow rw in dt1.Rows) {
                    // Joins 名称, 基数 and 名称 again, so the name appears on both sides of the base.
                    rw["提示文字"] = rw["名称"].ToString() + rw["基数"].ToString() + rw["名称"].ToString();
                }
            } else if (feeTableName.Equals("扩建工程及线路小工日调整")) {
                foreach (DataRow rw in dt1.Rows) {
                    rw["提示文字"] = rw["名称"];
                }
            } else if (feeTableName.Equals("通信建设工程其他直接费")) {
                foreach (DataRow rw in dt1.Rows) {
                    string projKind = rw["条件"].ToString();
                    // Unlike the 材料费 branch, a missing project kind here aborts the whole query
                    // with an exception that names the code.
                    object kind = brareria.FeeCtrl.DirectFee.ProjectKind.TheProjectKind[projKind];
                    if (kind == null) {
                        throw new Exception("缺少工程类别: " + projKind);
                    }
                    string temp = kind.ToString();
                    if (rw["名称"].Equals("临时设施费")) {
                        rw["提示文字"] = temp + rw["基数"].ToString();
                    } else if (rw["名称"].Equals("现场管理费")) {
                        rw["提示文字"] = temp + rw["基数"].ToString();
                    } else if (rw["名称"].Equals("企业管理费")) {
                        rw["提示文字"] = rw["基数"];
                    } else if (rw["名称"].Equals("新技术培训费")) {
                        rw["提示文字"] = rw["名称"];
                    } else if (rw["名称"].Equals("冬雨季施工增加费")) {
                        rw["提示文字"] = temp;
                    } else if (rw["名称"].Equals("夜间施工增加费")) {
                        rw["提示文字"] = temp;
                    } else if (rw["名称"].Equals("仪表使用费")) {
                        // Only 计费标准A and 计费标准B get a label (24芯以下 or 24芯以上); any other 基数 keeps
                        // the empty text.
                        if (rw["基数"].Equals("计费标准A")) {
                            rw["提示文字"] = temp + "24芯以下";
                        } else if (rw["基数"].Equals("计费标准B")) {
                            rw["提示文字"] = temp + "24芯以上";
                        }
                    } else if (rw["名称"].Equals("人工费差价")) {
                        rw["提示文字"] = temp + rw["基数"];
                    } else if (rw["名称"].Equals("工程点交及工地清理费")) {
                        rw["提示文字"] = temp;
                    } else if (rw["名称"].Equals("流动施工津贴")) {
                        rw["提示文字"] = temp + rw["基数"].ToString();
                    } else if (rw["名称"].Equals("工地器材搬运费")) {
                        rw["提示文字"] = temp;
                    } else if (rw["名称"].Equals("工程车辆使用费")) {
                        rw["提示文字"] = temp;
                    } else if (rw["名称"].Equals("特殊地区施工增加费")) {
                        rw["提示文字"] = temp;
                    } else if (rw["名称"].Equals("工程干扰费")) {
                        rw["提示文字"] = temp;
                    } else if (rw["名称"].Equals("生产工具用具使用费")) {
                        rw["提示文字"] = temp + rw["基数"].ToString();
                    } else if (rw["名称"].Equals("财务费")) {
                        rw["提示文字"] = temp + rw["基数"].ToString();
                    }
                }
            } else if (feeTableName.Equals("计划利润表")) {
                foreach (DataRow rw in dt1.Rows) {
                    rw["提示文字"] = rw["条件"];
                }
            } else if (feeTableName.Equals("税金")) {
                foreach (DataRow rw in dt1.Rows) {
                    rw["提示文字"] = rw["名称"];
                }
            } else if (feeTableName.Equals("设备、工器具购置费")) {
                foreach (DataRow rw in dt1.Rows) {
                    rw["提示文字"] = rw["条件"];
                }
            } else if (feeTableName.Equals("施工队伍调遣人数表")) {
                foreach (DataRow rw in dt1.Rows) {
                    rw["提示文字"] = rw["基数"].ToString() + rw["条件"].ToString();
                }
            } else if (feeTableName.Equals("施工队伍每人单程调遣费定额表")) {
                foreach (DataRow rw in dt1.Rows) {
                    rw["提示文字"] = rw["基数"].ToString() + rw["条件"].ToString();
                }
            } else if (feeTableName.Equals("大型施工机械吨位表")) {
                foreach (DataRow rw in dt1.Rows) {
                    rw["提示文字"] = rw["条件"].ToString();
                }
            } else if (feeTableName.Equals("工程质量监督费费率表")) {
                foreach (DataRow rw in dt1.Rows) {
                    rw["提示文字"] = "工程质量监督费费率" + rw["条件"];
                }
            } else if (feeTableName.Equals("施工项目承包费费率表（包工包料方式）")) {
                foreach (DataRow rw in dt1.Rows) {
                    rw["提示文字"] = "包工包料施工项目承包费费率" + rw["基数"];
                }
            } else if (feeTableName.Equals("施工项目承包费费率表（包工不包料方式）")) {
                foreach (DataRow rw in dt1.Rows) {
                    rw["提示文字"] = "包工不包料施工项目承包费费率" + rw["基数"];
                }
            } else if (feeTableName.Equals("工程建设其他费")) {
                foreach (DataRow rw in dt1.Rows) {
                    rw["提示文字"] = rw["名称"];
                }
            } else if (feeTableName.Equals("城市规划管理费")) {
                foreach (DataRow rw in dt1.Rows) {
                    rw["提示文字"] = rw["名称"];
                }
            } else if (feeTableName.Equals("劳务费")) {
                foreach (DataRow rw in dt1.Rows) {
                    string projKind = rw["条件"].ToString();
                    // Same project-kind check as above; the label is the kind followed by 基数.
                    object kind = brareria.FeeCtrl.DirectFee.ProjectKind.TheProjectKind[projKind];
                    if (kind == null) {
                        throw new Exception("缺少工程类别: " + projKind);
                    }
                    string temp = kind.ToString();
                    rw["提示文字"] = temp + rw["基数"];
                }
            } else if (feeTableName.Equals("其他工程费")) {
                foreach (DataRow rw in dt1.Rows) {
                    // Only 勘察设计费 and 维护单位管理费 rows are labelled, and the rest keep empty text. The
                    // project-kind lookup happens only for 维护单位管理费 rows, so an unknown code throws
                    // only for those.
                    if (rw["名称"].Equals("勘察设计费")) {
                        rw["提示文字"] = rw["名称"].ToString();
                    } else if (rw["名称"].Equals("维护单位管理费")) {
                        string projKind = rw["条件"].ToString();

                        object kind =
                              brareria.FeeCtrl.DirectFee.ProjectKind.TheProjectKind[projKind];
                        if (kind == null) {
                            throw new Exception("缺少工程类别: " + projKind);
                        }
                        string temp = kind.ToString();
                        rw["提示文字"] = temp + rw["名称"].ToString();
                    }
                }
            } else if (feeTableName.Equals("工程建设监理费")) {
                foreach (DataRow rw in dt1.Rows) {
                    // Appends 万元 after the condition. Example: condition 500 gives the name
                    // followed by "500万元".
                    rw["提示文字"] = rw["名称"].ToString() + rw["条件"].ToString() + "万元";
                }
            } else if (feeTableName.Equals("建设单位管理费费率表")) {
                foreach (DataRow rw in dt1.Rows) {
                    rw["提示文字"] = "建设单位管理费费率" + rw["条件"].ToString();
                }
            } else {
                foreach (DataRow rw in dt1.Rows) {
                    rw["提示文字"] = rw["名称"];
                }
            }

            {
                // Pads every label to the longest one so the tab-separated rates line up. Length
                // counts UTF-16 characters, so a Chinese character counts as one.
                int len = 0;
                //确定长度
                foreach (DataRow rw in dt1.Rows) {
                    string t2 = rw["提示文字"].ToString();
                    if (t2.Length > len)
                        len = t2.Length;
                }

                foreach (DataRow rw in dt1.Rows) {
                    string t2 = rw["提示文字"].ToString();
                    if (t2.Length < len) {

                        t2 = t2.PadRight(len, ' ');
                    }

                    // 费率值 is parsed again as a decimal from its text, so the ×100 below gives an
                    // exact decimal; a non-numeric value throws here for every table. Example:
                    // 3.5, scaled to 0.035, parses as 0.035, and ×100 gives 3.500, so the label
                    // ends with a tab and "3.500%".
                    decimal t3 = decimal.Parse(rw["费率值"].ToString());


                    if (toPercent) {
                        t3 *= 100;
                        rw["提示文字"] = t2 + "\t" + t3.ToString() + "%";
                    } else {
                        // Rates that were not scaled are shown as stored, without %.
                        rw["提示文字"] = t2 + "\t" + rw["费率值"].ToString();
                    }
                }

                // Marks every label and scaled rate as unchanged, so the table reaches the caller
                // with no pending modifications for a later adapter Update to write.
                dt1.AcceptChanges();

                return dt1;
            }

        }

        /// <summary>
        /// Finds the rate for totalCost by linear interpolation between rows whose 条件 holds an
        /// integer cost threshold. dnRow is the row with the largest threshold at or below
        /// totalCost, and upRow the row with the smallest threshold above it. Example: thresholds
        /// 500 (rate 2.0) and 1000 (rate 1.5) with totalCost 750 give 2.0 + 250/500 × (1.5 − 2.0) =
        /// 1.75. When only one side exists, its rate is returned as is, without extrapolation.
        /// </summary>
        private static bool QuerySuperviseFee(decimal totalCost, int feeBankID, ref decimal queryResult, string strSelect) {
            try {
                Tool.OpenRationConnection();
                OleDbDataAdapter d = new OleDbDataAdapter(strSelect,
                        Tool.ConnectionRation);
                DataTable dt1 = new DataTable();
                d.Fill(dt1);
                if (dt1.Rows.Count == 0) {
                    throw new Exception("费率库中没有这一项费用，请更新费率库");
                }
                DataRow upRow = null;
                DataRow dnRow = null;
                int upCost = 0;
                int dnCost = 0;
                for (int id = 0; id < dt1.Rows.Count; id++) {
                    DataRow rw = dt1.Rows[id];
                    int one_cost = int.Parse(rw["条件"].ToString());
                    if ((decimal)one_cost > totalCost) {
                        if (upRow == null) {
                            upRow = rw;
                            upCost = one_cost;
                        } else {
                            if (one_cost < upCost) {
                                upRow = rw;
                                upCost = one_cost;
                            }
                        }
                    } else if ((decimal)one_cost <= totalCost) {
                        if (dnRow == null) {
                            dnRow = rw;
                            dnCost = one_cost;
                        } else {
                            if (one_cost > dnCost) {
                                dnRow = rw;
                                dnCost = one_cost;
                            }
                        }
                    }
                }
                if (upRow == null && dnRow == null) {
                    throw new Exception("没有匹配的上下限值");
                } else if (upRow == null && dnRow != null) {
                    queryResult = decimal.Parse(dnRow["费率值"].ToString());
                    return true;
                } else if (upRow != null && dnRow == null) {
                    queryResult = decimal.Parse(upRow["费率值"].ToString());
                    return true;
                } else {
                    decimal dnRate = decimal.Parse(dnRow["费率值"].ToString());

                    decimal upRate = decimal.Parse(upRow["费率值"].ToString());
                    // upCost is strictly above totalCost and dnCost is at or below it, so the
                    // divisor is never zero. totalCost − dnCost is a decimal, so the division
                    // keeps the fraction.
                    queryResult = dnRate + (totalCost - dnCost) / (upCost - dnCost) * (upRate - dnRate);
                    return true;
                }
            } catch (Exception e) {
                // Shows the message and reports failure by returning false; queryResult keeps the
                // value the caller passed in.
                CommonForm.ShowExceptionInfoForm(261, "查询设计监理费失败", e.Message);
                return false;
            }
        }

        /// <summary>
        /// 设计阶段（含设计招标）监理收费
        /// </summary>
        /// <param name="totalCost"></param>
        /// <param name="feeBankID"></param>
        /// <param name="queryResult"></param>
        /// <returns></returns>
        public static bool QuerySuperviseFee_Design(decimal totalCost, int feeBankID, ref decimal queryResult) {
            // Selects the rate columns with 名称 aliased as 提示文字, filters by the 工程建设监理费 table ID
            // and the fee bank, then narrows to the design-stage rows that QuerySuperviseFee
            // interpolates over.
            string strSelect = "Select ID,表名ID,名称,条件,费率值,基数," +
                "费率库ID,名称 as 提示文字 from 费率表表二 where 表名ID={0} and  费率库ID={1}";
            string strQuery1 = string.Format(strSelect,
                FeeBankBrowser.FeeTableID("工程建设监理费"), feeBankID);
            strQuery1 += " and 名称='设计阶段（含设计招标）监理收费'";
            return QuerySuperviseFee(totalCost, feeBankID, ref queryResult, strQuery1);
        }

        /// <summary>
        /// 施工（含施工招标）及保修阶段监理取费
        /// </summary>
        /// <param name="totalCost"></param>
        /// <param name="feeBankID"></param>
        /// <param name="queryResult"></param>
        /// <returns></returns>
        public static bool QuerySuperviseFee_Construct(decimal totalCost, int feeBankID, ref decimal queryResult) {
            string strSelect = "Select ID,表名ID,名称,条件,费率值,基数," +
                "费率库ID,名称 as 提示文字 from 费率表表二 where 表名ID={0} and  费率库ID={1}";
            string strQuery1 = string.Format(strSelect,
                FeeBankBrowser.FeeTableID("工程建设监理费"), feeBankID);
            // Same lookup as the design-stage method, restricted to the construction and warranty
            // stage rows.
            strQuery1 += " and 名称='施工（含施工招标）及保修阶段监理取费'";
            return QuerySuperviseFee(totalCost, feeBankID, ref queryResult, strQuery1);
        }




        /// <summary>
        /// Picks a single bracket rate, without interpolation, from the 建设单位管理费费率表 rows for a
        /// mapped project code. projCode 2, 3 and 6 map to 2, 1 and 4 stay as they are, and every
        /// other code becomes 1. D2 formats the code as "01", "02" or "04" to match 基数.
        /// </summary>
        public static bool QueryManageFee_Construct(decimal totalCost, int feeBankID, int projCode, ref decimal queryResult) {
            int code = 0;
            switch (projCode) {
                case 2:
                case 3:
                case 6:
                    code = 2;
                    break;
                case 1:
                case 4:
                    code = projCode;
                    break;
                default:
                    code = 1;
                    break;
            }
            string strSelect = "Select ID,表名ID,名称,条件,费率值,基数," +
                "费率库ID,名称 as 提示文字 from 费率表表二 where 表名ID={0} and  费率库ID={1}";
            string strQuery1 = string.Format(strSelect,
                FeeBankBrowser.FeeTableID("建设单位管理费费率表"), feeBankID);
            strQuery1 += " and 名称='建设单位管理费费率表' and 基数='" + code.ToString("D2") + "'";
            try {
                Tool.OpenRationConnection();
                OleDbDataAdapter d = new OleDbDataAdapter(strQuery1,
                        Tool.ConnectionRation);
                DataTable dt1 = new DataTable();
                d.Fill(dt1);
                if (dt1.Rows.Count == 0) {
                    throw new Exception("费率库中没有这一项费用，请更新费率库");
                }
                DataRow upRow = null;
                DataRow dnRow = null;
                int upCost = 0;
                int dnCost = 0;
                for (int id = 0; id < dt1.Rows.Count; id++) {
                    DataRow rw = dt1.Rows[id];
                    // 条件 must be at least three characters and start with digits; the leading
                    // number is the threshold. The scan stops only at a non-digit, so one must
                    // follow the number. If the scan runs past the end of the text, the exception
                    // is reported like any other failure.
                    string scope = rw["条件"].ToString();
                    if (scope.Length < 3) {
                        throw new Exception("费率库错误，请更新费率库");
                    }
                    int pos = 0;
                    for (; scope[pos] <= '9' && scope[pos] >= '0'; pos++) ;
                    int tCost = int.Parse(scope.Substring(0, pos));
                    // A row ending in 以上 becomes the fallback dnRow when none is set yet or its
                    // threshold is at least the current one, and then skips the upper test. An 以上
                    // row that does not replace dnRow falls through to the upper test.
                    if (scope.Substring(scope.Length - 2).Equals("以上")) {
                        if (dnRow == null || dnCost <= tCost) {
                            dnRow = rw;
                            dnCost = tCost;
                            continue;
                        }
                    }
                    // Thresholds are in units of 10,000 of totalCost. Example: totalCost
                    // 25,000,000 compares as 2500, and among thresholds 1000 and 5000, upRow
                    // becomes 5000, the smallest one not below it.
                    if ((decimal)tCost >= totalCost / 10000) {
                        if (upRow == null) {
                            upRow = rw;
                            upCost = tCost;
                        } else {
                            if (tCost < upCost) {
                                upRow = rw;
                                upCost = tCost;
                            }
                        }
                    }
                }
                // An upper bracket wins whenever one exists; the 以上 fallback is used only when no
                // row qualified as upper.
                if (upRow != null) {
                    queryResult = decimal.Parse(upRow["费率值"].ToString());
                    return true;
                } else if (dnRow != null) {
                    queryResult = decimal.Parse(dnRow["费率值"].ToString());
                    return true;
                }
                throw new Exception("没有查到合适的费率值");
            } catch (Exception e) {
                CommonForm.ShowExceptionInfoForm(261, "查询建设单位管理费费率失败", e.Message);
                return false;
            }
        }


        /// <summary>
        /// 施工队伍每人单程调遣费
        /// </summary>
        /// <param name="strType"></param>
        /// <param name="dist"></param>
        /// <param name="feeBankID"></param>
        /// <param name="queryResult"></param>
        /// <returns></returns>
        public static bool QueryDispatchFee(string strType, int dist, int feeBankID, ref decimal queryResult) {
            // The type check runs before the try, so an invalid strType reaches the caller as an
            // exception instead of a false result.
            if (!strType.Equals("技工") && !strType.Equals("成建制普工")) {
                throw new Exception("只能查询技工、城建制普工");
            }
            string strSelect = "Select ID,表名ID,名称,条件,费率值,基数," +
                "费率库ID,名称 as 提示文字 from 费率表表二 where 表名ID={0} and  费率库ID={1}";
            string strQuery1 = string.Format(strSelect,
                FeeBankBrowser.FeeTableID("施工队伍每人单程调遣费定额表"), feeBankID);
            strQuery1 += " and 名称='施工队伍每人单程调遣费定额表' and 基数='" + strType + "'";
            try {
                Tool.OpenRationConnection();
                OleDbDataAdapter d = new OleDbDataAdapter(strQuery1,
                        Tool.ConnectionRation);
                DataTable dt1 = new DataTable();
                d.Fill(dt1);
                if (dt1.Rows.Count == 0) {
                    throw new Exception("费率库中没有这一项费用，请更新费率库");
                }
                // minDist starts high so that the first range lowers it, and maxRow tracks the
                // range with the largest upper bound. Each whole 400 of distance past that bound
                // adds one increment.
                int maxDist = 0;
                int minDist = 90000;
                int distDelta = 400;
                DataRow deltaRow = null;
                DataRow maxRow = null;
                for (int id = 0; id < dt1.Rows.Count; id++) {
                    DataRow rw = dt1.Rows[id];
                    string scope = rw["条件"].ToString();
                    // A 条件 longer than 9 characters is taken as the increment row. Every other 条件
                    // must be a range "a-b", inclusive at both ends.
                    if (scope.Length > 9) {
                        deltaRow = rw;
                        continue;
                    }
                    string[] arr = scope.Split('-');
                    if (arr.Length != 2) {
                        throw new Exception("条件参数错误，请更新费率库");
                    }
                    int rng2 = int.Parse(arr[1]);
                    int rng1 = int.Parse(arr[0]);
                    if (rng1 < minDist) {
                        minDist = rng1;
                    }
                    if (rng2 > maxDist) {
                        maxDist = rng2;
                        maxRow = rw;
                    }
                    // The first range containing dist wins, in row order.
                    if (rng2 >= dist && rng1 <= dist) {
                        queryResult = decimal.Parse(rw["费率值"].ToString());
                        return true;
                    }
                }
                // A distance below every range costs nothing.
                if (minDist > dist) {
                    queryResult = 0;
                    return true;
                }
                if (maxDist <= dist) {
                    if (deltaRow == null) {
                        throw new Exception("缺少调遣里程增量记录，请更新费率库");
                    }
                    // Integer division counts only whole 400-unit steps past maxDist. Example:
                    // maxDist 1000 and dist 1900 give 900 / 400 = 2, so the result is maxRow's
                    // rate plus twice the increment rate.
                    queryResult = decimal.Parse(deltaRow["费率值"].ToString()) *
                        ((dist - maxDist) / distDelta);
                    queryResult += decimal.Parse(maxRow["费率值"].ToString());
                    return true;
                }
                // Reached only when dist falls into a gap between ranges.
                throw new Exception("缺少相应的调遣距离区间，请更新费率库");
            } catch (Exception e) {
                CommonForm.ShowExceptionInfoForm(261, "查询建设单位管理费费率失败", e.Message);
                return false;
            }
        }

        /// <summary>
        /// Maps a project code to the dispatch table's code: 1 and 2 stay, 3 and 6 become 2, and
        /// all others become 1. This differs from the mapping in QueryManageFee_Construct, where 4
        /// stays 4.
        /// </summary>
        private static int GetTrueCode(int projCode) {
            switch (projCode) {
                case 1:
                case 2:
                    return projCode;
                case 3:
                case 6:
                    return 2;
                default:
                    return 1;
            }
        }

        /// <summary>
        /// 施工队伍调遣人数
        /// </summary>
        /// <param name="strType"></param>
        /// <param name="projCode"></param>
        /// <param name="totalLabor"></param>
        /// <param name="feeBankID"></param>
        /// <param name="queryResult"></param>
        /// <returns></returns>
        public static bool QueryDispatchMan(string strType, int projCode, int totalLabor, int feeBankID, ref decimal queryResult) {
            // As in QueryDispatchFee, an invalid type throws before the try and reaches the caller
            // as an exception.
            if (!strType.Equals("技工") && !strType.Equals("成建制普工")) {
                throw new Exception("只能查询技工、城建制普工");
            }
            string strSelect = "Select ID,表名ID,名称,条件,费率值,基数," +
                "费率库ID,名称 as 提示文字 from 费率表表二 where 表名ID={0} and  费率库ID={1}";
            string strQuery1 = string.Format(strSelect,
                FeeBankBrowser.FeeTableID("施工队伍调遣人数表"), feeBankID);
            // 名称 holds the two-digit mapped code (projCode 6 gives "02"), and 基数 holds the worker
            // type.
            strQuery1 += " and 名称='" + GetTrueCode(projCode).ToString("D2") +
                "' and 基数='" + strType + "'";
            // For mapped code 2, the 成建制普工 count is returned as 0 without opening the connection
            // or querying.
            if (GetTrueCode(projCode) == 2 && strType == "成建制普工") {
                queryResult = 0;
                return true;
            }
            try {
                Tool.OpenRationConnection();
                OleDbDataAdapter d = new OleDbDataAdapter(strQuery1,
                        Tool.ConnectionRation);
                DataTable dt1 = new DataTable();
                d.Fill(dt1);
                if (dt1.Rows.Count == 0) {
                    throw new Exception("费率库中没有这一项费用，请更新费率库");
                }
                // Step size of totalLabor for one increment: 5000 when the raw projCode is 1,
                // otherwise 1000. The test uses projCode itself, not the mapped code.
                int delta = 1000;
                if (projCode == 1) {
                    delta = 5000;
                }
                DataRow upRow = null;
                DataRow dnRow = null;
                DataRow deltaRow = null;
                int upValue = 0;
                int dnValue = 0;
                for (int id = 0; id < dt1.Rows.Count; id++) {
                    DataRow rw = dt1.Rows[id];
                    string scope = rw["条件"].ToString();
                    if (scope.Length < 3) {
                        throw new Exception("费率库错误，请更新费率库");
                    }
                    int pos = 0;
                    // Reads the leading number of 条件 as the threshold. This happens before the
                    // length test, so the increment row must also start with digits.
                    for (; scope[pos] <= '9' && scope[pos] >= '0'; pos++) ;
                    int tTotal = int.Parse(scope.Substring(0, pos));
                    if (scope.Length > 9) {
                        deltaRow = rw;
                        continue;
                    }
                    // dnRow ends as the row with the largest threshold, the base for
                    // extrapolation. upRow ends as the row with the smallest threshold at or above
                    // totalLabor.
                    if (tTotal > dnValue) {
                        dnRow = rw;
                        dnValue = tTotal;
                    }
                    if (tTotal >= totalLabor) {
                        if (upRow == null) {
                            upRow = rw;
                            upValue = tTotal;
                        } else {
                            if (tTotal < upValue) {
                                upRow = rw;
                                upValue = tTotal;
                            }
                        }
                    }
                }
                if (upRow != null) {
                    queryResult = decimal.Parse(upRow["费率值"].ToString());
                    return true;
                } else {
                    if (deltaRow == null) {
                        throw new Exception("缺少调遣人数增量记录，请更新费率库");
                    }
                    // Past the last bracket, the result is the largest bracket's value plus one
                    // increment for each whole delta step. Example: top threshold 10000,
                    // totalLabor 23000 and delta 5000 give 13000 / 5000 = 2 increments.
                    queryResult = decimal.Parse(deltaRow["费率值"].ToString()) *
                        ((totalLabor - dnValue) / delta);
                    queryResult += decimal.Parse(dnRow["费率值"].ToString());
                    return true;
                }
            } catch (Exception e) {
                CommonForm.ShowExceptionInfoForm(261, "查询技工、城建制普工调遣人数失败", e.Message);
                return false;
            }
        }

        /// <summary>
        /// 预备费费率
        /// </summary>
        /// <param name="projCode"></param>
        /// <param name="feeBankID"></param>
        /// <param name="queryResult"></param>
        public static bool QueryPrepareFee(int projCode, int feeBankID, ref decimal queryResult) {
            string strSelect = "Select ID,表名ID,名称,条件,费率值,基数," +
                "费率库ID,名称 as 提示文字 from 费率表表二 where 表名ID={0} and  费率库ID={1}";
            string strQuery1 = string.Format(strSelect,
                FeeBankBrowser.FeeTableID("预备费"), feeBankID);
            // The 预备费 row is found by the project name from ProjMainKind.GetProjectName, and only
            // the first matching row is read.
            strQuery1 += " and 名称='" + ProjMainKind.GetProjectName(projCode) + "'";
            try {
                Tool.OpenRationConnection();
                OleDbDataAdapter d = new OleDbDataAdapter(strQuery1,
                        Tool.ConnectionRation);
                DataTable dt1 = new DataTable();
                d.Fill(dt1);
                if (dt1.Rows.Count == 0) {
                    throw new Exception("费率库中没有这一项费用，请更新费率库");
                }
                queryResult = decimal.Parse(dt1.Rows[0]["费率值"].ToString());
                // The value is stored as a percentage; dividing by 100 returns a fraction, so 3
                // becomes 0.03.
                queryResult /= 100;
                return true;
            } catch (Exception e) {
                CommonForm.ShowExceptionInfoForm(261, "查询预备费费率失败", e.Message);
                return false;
            }
        }
    }
}
