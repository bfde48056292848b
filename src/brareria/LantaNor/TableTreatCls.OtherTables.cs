/*
 * Rebuilds the display tables of one single project, the one in m_nCurrentSPID, from its source
 * tables. Each routine clears the project's display rows and reads the source rows. It then writes
 * numbered detail rows, subtotal rows and total rows, and stores the totals in
 * GlobalVariant.g_variantList for later steps. All database work runs in one OleDbTransaction:
 * m_trans when the caller supplies one, otherwise a transaction the routine opens and then commits
 * or rolls back itself. Most routines do nothing unless GlobalVariant.m_bStandardGYS is set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Windows.Forms;
using LANBERIO;
using System.Data;
using NorvaNia;
namespace brareria.LantaNor
{
    /// <summary>
    /// s： 该文件可以提供其他文件中使用
    /// s：计算用表的处理类
    /// </summary>
    public partial class TableTreatCls
    {
        /// <summary>
        /// 
        /// </summary>
        /// <param name="str显示表名"></param>
        /// <param name="n表格ID"></param>
        /// <param name="str费用名称"></param>
        private void Treat表四乙(string str显示表名, int n表格ID, string str费用名称)
        {
            // The method returns at once, before any transaction is opened, when the standard flag
            // is off, so callers that check the flag themselves lose nothing.
            if (!GlobalVariant.m_bStandardGYS)
                return;
            //s 如果是外部事务的话那么将ojbTrans与外部事务一致
            OleDbTransaction ojbTrans = null;
            // The delete, the reads and the final insert share one transaction, so a failure
            // anywhere leaves the old display rows in place when this method owns the transaction.
            try
            {
                //s 开始事务处理
                if (m_trans == null)
                {
                    ojbTrans = NorvaNia.Tool.ConnectionProject.BeginTransaction();
                }
                else
                {
                    // With an outer transaction, the caller commits or rolls back. This method
                    // only enlists its commands in it.
                    ojbTrans = m_trans;
                }
                // Every InsertOneLineToYJTable4 call below gets these column names, which pair the
                // positional values with display-table columns.
                string[] strColName = new string[] { "序号", "中文名称", "外文名称", 
                    "单位", "数量", "外币单价", "外币合价", "备注", "人民币合价", "人民币单价" };
                //s删除已有的表四的数据
                OleDbCommand cmd = NorvaNia.Tool.GetProjectCommand(
                    string.Format("Delete From {0} Where 单项工程ID={1}", str显示表名, m_nCurrentSPID));
                //s 事务处理
                cmd.Transaction = ojbTrans;
                //s 执行命令
                cmd.ExecuteNonQuery();

                // Sections of this table ID, ordered by 序号. Each one becomes a block of rows with
                // its own subtotal chain.
                DataTable dtb引进材料设备分段 = new DataTable();
                //s 获取数据表四中所有的“引进需要安装的设备(安装形工程)费明细表”存储所有的“引进需要安装的设备(安装形工程)费分段表”数据的数据表

                OleDbDataAdapter oda = NorvaNia.Tool.GetProjectDataAdapter(
                    string.Format("Select * From 引进材料设备分段表 Where 单项工程ID={0} And 表格ID={1} Order By 序号",
                   m_nCurrentSPID, n表格ID)
                    );
                //s 事务处理
                oda.SelectCommand.Transaction = ojbTrans;
                // The adapter's select command keeps this transaction, so the later fills that
                // only swap CommandText also run inside it.
                oda.Fill(dtb引进材料设备分段);

                DataTable dtb引进材料设备表 = new DataTable();
                // Detail rows come ordered by 输出顺序. They are split into sections later with
                // DataTable.Select on 段ID.
                oda.SelectCommand.CommandText = string.Format("Select * From 引进材料设备表 Where 单项工程ID={0} And 表格ID={1} Order By 输出顺序",
                     m_nCurrentSPID, n表格ID);
                // This fills a second table through the same adapter, now running the new command
                // text.
                oda.Fill(dtb引进材料设备表);
                //s 所有的“引进需要安装的设备(安装形工程)费下级表”数据的数据表

                DataTable dtb引进材料设备下级表 = new DataTable();
                //s 如果是“引进主要材料费明细表”

                if (n表格ID == 15)
                {
                    oda.SelectCommand.CommandText = "Select * From 引进材料设备下级表 Where IID=-1";
                }
                else
                {
                    oda.SelectCommand.CommandText = string.Format(
                                  "Select * From 引进材料设备下级表 Where 上级ID In (Select IID From 引进材料设备表 Where 单项工程ID={0} And 表格ID={1}) Order By 输出顺序",
                                           m_nCurrentSPID, n表格ID);
                }

                // For table ID 15 this yields only columns. Otherwise it holds the child rows of
                // all sections.
                oda.Fill(dtb引进材料设备下级表);

                DataTable dtb表四乙显示表 = new DataTable(str显示表名);
                // ID=-1 is used to fetch the display table's schema while matching no row that has
                // another ID, so the table starts empty and holds only rows inserted below.
                oda.SelectCommand.CommandText = string.Format("Select * From {0} Where ID=-1", str显示表名);
                //s 填充数据
                oda.Fill(dtb表四乙显示表);

                //s 所有的“引进需要安装的设备(安装形工程)费外币费用”存储所有的“引进需要安装的设备(安装形工程)费外币费用”的数据表
                DataTable dtb引进费率库 = new DataTable();
                //s 按照分段ID设置SQL语句，存储当前单项工程中的所有的，段ID为上述的所有的“引进需要安装的设备(安装形工程)费分段表”的主键数据
                oda.SelectCommand.CommandText = string.Format(
                    "Select * From 引进费率库 Where 段ID In (Select IID From 引进材料设备分段表 Where 单项工程ID={0} And 表格ID={1})",
                    m_nCurrentSPID, n表格ID);
                //s 填充数据
                oda.Fill(dtb引进费率库);

                //s 按照表四乙显示表设置每一列的“数据项”数据，
                foreach (DataColumn dc in dtb表四乙显示表.Columns)
                {
                    // Auto-number columns get no default, so the database assigns them on insert.
                    if (dc.AutoIncrement) //s如果是自动编号项，那么不处理。
                        continue;
                    //s  如果是“单项工程ID”的话那么设置成为当前单项工程的主键，
                    if (dc.ColumnName.CompareTo("单项工程ID") == 0)
                    {
                        // Each inserted row then belongs to the current project without every
                        // insert call setting 单项工程ID.
                        dc.DefaultValue = m_nCurrentSPID;
                    }
                    //s  如果是字符串字段那么默认设置成""，否则都是0
                    else if (dc.DataType == typeof(string))
                    {
                        dc.DefaultValue = "";
                    }
                    //s  如果是数字字段的话那么默认设置成0
                    else
                    {
                        dc.DefaultValue = 0;
                    }
                }

                // The contract currency name labels the contract-price rows. It is also the
                // settlement label when bUseContractWW is true.
                string strConExchangeTypeName = GlobalVariant.g_variantList.GetStringValue("合同外币名称", m_nCurrentSPID);
                //s 是否使用合同外币来计算，true 使用合同外币计算，否则使用结算外币
                bool bUseContractWW = !GlobalVariant.g_variantList.GetBoolValue("使用合同外币", m_nCurrentSPID);
                // When bUseContractWW is false the settlement currency name is read for the
                // separate settlement-price row. Otherwise the contract name is reused.
                string strSettleTypeName;
                if (!bUseContractWW)
                    strSettleTypeName = GlobalVariant.g_variantList.GetStringValue("结算外币名称", m_nCurrentSPID);
                else
                    strSettleTypeName = strConExchangeTypeName;
                //s 取出得到的国际国外工程币种转换值
                decimal n国际间到岸价 =  Get引进工程币转换值(m_nCurrentSPID);
                //s 根据m_bUseCopntractWW的值，是否使用合同外币，如果是，那么，获取CConExchange_Rate的值作为外币兑换率，否则获取CsettleExchange_rate作为外币兑换率
                decimal n外币兑换率 = GlobalVariant.g_variantList.GetDecimalValue(bUseContractWW ? "合同外币兑换" : "结算外币兑换", m_nCurrentSPID);

                //s 按设备明细表，逐条分段显示
                int n显示序号 = 0, n合计号 = 0, ntable4ZCFeeIndex = 0, ncnt = 0;
                // This keeps the currency label of the last section that produced rows. It labels
                // the grand total row.
                string strwwMark = "";
                decimal dSumWW = 0, dSumRMB = 0;

                //s 逐条处理每一段进行显示
                foreach (DataRow dr引进需要安装设备分段 in dtb引进材料设备分段.Rows)
                {
                    //s 段上级费用信息
                    ArrayList parentFee = new ArrayList();
                    // Element 0 carries the converted value from Get引进工程币转换值. Elements 1 and 2
                    // start at 0 and are read after the detail rows as this section's foreign and
                    // RMB subtotals.
                    parentFee.AddRange(new decimal[] { n国际间到岸价, 0, 0 });
                    parentFee.Add(false);//段内有无余项，是否提取到段上级费用外币费样

                    //s 段标题显示
                    if (Convert.ToBoolean(dr引进需要安装设备分段["显示段标题"]))
                        InsertOneLineToYJTable4(dtb表四乙显示表, strColName, "", dr引进需要安装设备分段["描述"]);

                    //s 通过段ID找数据表四引进需要安装的设备(安装形工程)费明细表中的的“”数据
                    DataRow[] drShebei_sectionID =
                        dtb引进材料设备表.Select("段ID=" + dr引进需要安装设备分段["IID"],
                        "输出顺序,IID", DataViewRowState.CurrentRows);

                    // This is the display number the section's first detail row will get. With the
                    // previous section ending at 4 and three rows here, the subtotal label reads
                    // 5～7.
                    int n原序号 = n显示序号 + 1;
                    //s 逐条显示本段的明细及其下级项
                    foreach (DataRow dr引进材料设备 in drShebei_sectionID)
                    {
                        // The flag is set just for this call and cleared right after, so the child
                        // rows of this item see false.
                        parentFee[3] = true;
                        InsertOneLineToYJTable4(dtb表四乙显示表, parentFee, strColName, ++n显示序号,
                            dr引进材料设备["名称"], dr引进材料设备["外文名称"], dr引进材料设备["单位"],
                            dr引进材料设备["计算数量"], dr引进材料设备["外币单价"], dr引进材料设备["外币合价"],
                            dr引进材料设备["备注"]);
                        parentFee[3] = false;

                        // Children are matched to the current detail row by 上级ID and inserted
                        // under it without a display number.
                        DataRow[] dr下级项 = dtb引进材料设备下级表.Select("上级ID=" + dr引进材料设备["IID"],
                            "输出顺序", DataViewRowState.CurrentRows);
                        foreach (DataRow dr下级 in dr下级项)
                        {
                            InsertOneLineToYJTable4(dtb表四乙显示表, parentFee, strColName, "",
                                dr下级["名称"], dr下级["外文名称"], dr下级["单位"],
                                dr下级["总数量"], dr下级["外币单价"], dr下级["外币合价"],
                                dr下级["备注"]);
                        }
                    }
                    //s 如果drShebei_sectionID的长度不为0 
                    if (drShebei_sectionID.Length != 0)
                    {
                        //s 如果本单项工程当前工程(相当于设计的工程)的进口设备是境内采购，那么布尔类型变量bItemES是true，否则是false，
                        bool bItemES = Convert.ToBoolean(dr引进需要安装设备分段["直接按CIF计算"]);
                        //s 设置外币为字符串
                        string strworth = "外币为" + strConExchangeTypeName;
                        // The bracketed fee numbers run on across sections because
                        // ntable4ZCFeeIndex is pre-incremented and never reset. Table ID 15 labels
                        // the subtotal 材料, the others 设备.
                        string strItem2 = string.Format("({0}).引进{1}小计({2}～{3}之和)[合同价]",
                                  ++ntable4ZCFeeIndex, n表格ID == 15 ? "材料" : "设备",
                                  n原序号, n显示序号);

                        //s 设置表四乙显示表的数据

                        InsertOneLineToYJTable4(dtb表四乙显示表, strColName, "", strItem2,
                            bItemES ? "( C.I.F )" : "( F.O.B )", "", "", "", parentFee[1], strworth, parentFee[2]);

                        //s 提取出段上级费用的外币合计和人民币合计值
                        decimal _dSumWW = Convert.ToDecimal(parentFee[1]);
                        // _dSumWW and _dSumRMB copy the section subtotals from parentFee. The
                        // discount and fee steps then change these copies through ref.
                        decimal _dSumRMB = Convert.ToDecimal(parentFee[2]);


                        //s 处理到岸价上的各项显示，包括段上下各级费用外币和人民币处理
                        Treat表四乙优惠(dtb表四乙显示表, strColName,
                            ref ntable4ZCFeeIndex, strworth, dr引进需要安装设备分段[
                            (bItemES) ? "CIF优惠" : "FOB优惠"],
                            ref _dSumWW, ref _dSumRMB, n国际间到岸价);
                        //只有在结算与合同不是同一种币才显示hh
                        if (!bUseContractWW)
                        {
                            //s 外币兑换率替换为合同外币兑换率,注意这里针对的是不使用合同外币兑换话的情况，那么意味着这时要取合同外币币种，所以替换成设置里的“合同外币兑换率”
                            //s 外币为合同
                            strworth = "外币为" + strSettleTypeName;
                            //s 显示结算价价格
                            strItem2 = string.Format("({0}).引进{1}小计[结算价]",
                                ++ntable4ZCFeeIndex, n表格ID == 15 ? "材料" : "设备");

                            // Before the settlement-price row, the foreign sum is recomputed by
                            // GARLETORMath.Round from the stored 合同外币兑换 value, with 3 as the last
                            // argument. strworth keeps the settlement label for the rest of this
                            // section.
                            _dSumWW = GARLETORMath.Round(GlobalVariant.g_variantList.GetDecimalValue("合同外币兑换", m_nCurrentSPID), _dSumWW, 3);

                            InsertOneLineToYJTable4(dtb表四乙显示表, strColName, "", strItem2,
                               bItemES ? "( C.I.F )" : "( F.O.B )", "", "", "",
                               _dSumWW, strworth, _dSumRMB);
                        }

                        //s 如果不是直接按CIF作价那么处理
                        if (!bItemES)
                        {
                            //s 国际间运输费等费处理
                            Treat表四乙其它费("国际间费用", dtb引进费率库,
                               dtb表四乙显示表, strColName
                      , ref ntable4ZCFeeIndex, strworth, "FOB", ref _dSumWW,
                      ref _dSumRMB, true, n外币兑换率, dr引进需要安装设备分段["IID"], 1);
                            // Sections not priced directly at CIF first get the 国际间费用 rows through
                            // Treat表四乙其它费. Then comes a C.I.F subtotal row and then the CIF
                            // discount, so the later fee steps start from the landed value.
                            strItem2 = string.Format("({0}).引进到岸价", ++ntable4ZCFeeIndex);
                            InsertOneLineToYJTable4(dtb表四乙显示表, strColName, "", strItem2
                                , "( C.I.F )", "", "", "",
                               _dSumWW, strworth, _dSumRMB);
                            //s 到岸价优惠
                            Treat表四乙优惠(dtb表四乙显示表, strColName
                                , ref ntable4ZCFeeIndex, strworth, dr引进需要安装设备分段["CIF优惠"],
                                ref _dSumWW, ref _dSumRMB, n外币兑换率);
                        }

                        //s 相关外币费处理
                        int nPre;
                        nPre = ntable4ZCFeeIndex;
                        decimal dSumWW1 = _dSumWW;
                        decimal dSumRMB1 = _dSumRMB;
                        Treat表四乙其它费("相关外币费用", dtb引进费率库, dtb表四乙显示表, strColName
                         , ref ntable4ZCFeeIndex, strworth, "CIF外币", ref dSumWW1,
                          ref dSumRMB1, true, n外币兑换率, dr引进需要安装设备分段["IID"], 1);
                        //s 对外币的处理放到人民币之前
                        decimal dDif = dSumRMB1 - _dSumRMB;
                        // The RMB-fee step takes this zero as its foreign accumulator, so RMB-only
                        // fees never change the foreign totals.
                        decimal dSumRMB2 = 0;
                        // If the foreign-fee step numbered no line, the index is unchanged and 1
                        // is passed; otherwise 2 is passed to the RMB-fee step.
                        int ntable4index = (nPre == ntable4ZCFeeIndex) ? 1 : 2;
                        //s 人民币费处理,这个是包括到岸价，不然是放到到岸价与相关外币之间
                        Treat表四乙其它费("相关人民币费用", dtb引进费率库, dtb表四乙显示表
                      , strColName, ref ntable4ZCFeeIndex, "",
                      "CIF人民币", ref dSumRMB2, ref _dSumRMB,
                      false, n外币兑换率, dr引进需要安装设备分段["IID"], ntable4index);
                        // Both increases are combined. For example, with _dSumRMB at 100, foreign
                        // fees raising the copy to 130 (dDif 30), and RMB fees raising _dSumRMB to
                        // 120, the result is 150.
                        _dSumRMB = dDif + _dSumRMB;

                        //s 是否有段优惠
                        bool b段优惠 = Has表四乙优惠(dr引进需要安装设备分段["段优惠"]);

                        //s 如果不存在段优惠的话，如果存在多段的话那么合计项显示合计(1)～合计(n)之和，否则只显示合计
                        if (!b段优惠)
                        {
                            // With a single section the total row has no index. With several, ncnt
                            // is pre-incremented so each section's total gets the next string from
                            // Table4ZCFee.GetIndexString.
                            if (dtb引进材料设备分段.Rows.Count == 1)
                                strItem2 = string.Format("合计:({0}～{1}之和)", nPre, ntable4ZCFeeIndex);
                            else
                                strItem2 = string.Format("合计({2}):({0}～{1}之和)", nPre, ntable4ZCFeeIndex,
                                    Table4ZCFee.GetIndexString(++ncnt));

                            // Without a section discount, the section's total is dSumWW1, the
                            // foreign sum after the foreign fees, together with the combined RMB
                            // sum.
                            InsertOneLineToYJTable4(dtb表四乙显示表, strColName, "", strItem2, ""
                                , "", "", "", dSumWW1, strworth, _dSumRMB);
                        }
                        else//s如果存在优惠的话那么将段优惠作为一段来处理
                        {
                            // With a section discount, the sum before the discount is first shown
                            // as a numbered fee line. Its label ends at the index reached so far.
                            int nTable4Start = ntable4ZCFeeIndex;
                            strItem2 = string.Format("({2}).合计({0}～{1}之和)", nPre, nTable4Start
                                , ++ntable4ZCFeeIndex);
                            InsertOneLineToYJTable4(dtb表四乙显示表, strColName, "", strItem2, ""
                                , "", "", "", dSumWW1, strworth, _dSumRMB);

                            //s 段优惠处理,注意存在此优惠的情况下那么合计的信息
                            Treat表四乙优惠(dtb表四乙显示表, strColName, ref ntable4ZCFeeIndex,
                                strworth, dr引进需要安装设备分段["段优惠"],
                                ref dSumWW1, ref _dSumRMB, n外币兑换率, false);

                            //s 对存在多段与一段的情况区分处理
                            if (dtb引进材料设备分段.Rows.Count == 1)
                                strItem2 = "合计:";
                            else
                                strItem2 = "合计(" + Table4ZCFee.GetIndexString(++ncnt) + "):";
                            // After Treat表四乙优惠 has applied the discount to dSumWW1 and _dSumRMB,
                            // the section total row shows the reduced values.
                            InsertOneLineToYJTable4(dtb表四乙显示表, strColName, "", strItem2, ""
                                , "", "", "", dSumWW1, strworth, _dSumRMB);
                        }

                        //s 总计外币合计,注意dSumWW1与_dSumRMB在上面的语句中是不会改变的
                        dSumWW += dSumWW1;
                        // Only sections with at least one detail row reach this point, so empty
                        // sections add nothing to the grand totals or to n合计号.
                        dSumRMB += _dSumRMB;

                        //s 记下外币说明，用于总计行
                        strwwMark = strworth;

                        // This counts the sections that produced totals. The grand total label
                        // runs from index 1 to this count.
                        n合计号++;
                    }
                }
                //s 插入总计
                if (dtb引进材料设备分段.Rows.Count > 1 && dtb表四乙显示表.Rows.Count > 0)
                {
                    // The grand total row needs more than one section and a positive foreign or
                    // RMB sum, so a single-section table never gets a duplicate total.
                    if (dSumWW > 0 || dSumRMB > 0)
                    {
                        string strItem3 = string.Format("总计[合计({0})～({1})之和]:",
                            Table4ZCFee.GetIndexString(1), Table4ZCFee.GetIndexString(n合计号));

                        // The grand total row uses the currency label of the last section that
                        // produced rows, even if earlier sections used a different one.
                        InsertOneLineToYJTable4(dtb表四乙显示表, strColName, "", strItem3, ""
                            , "", "", "", dSumWW, strwwMark, dSumRMB);
                    }
                }

                //s 设置插入的主键
                OleDbCommandGenerator g = new OleDbCommandGenerator(dtb表四乙显示表);
                // Marking the auto-number ID as the key lets the generator insert the built rows
                // while leaving ID to the database.
                g.AutoIncField = "ID"; g.SetAutoIncFieldAsPKField();
                //s 执行插入
                g.Execute(ojbTrans, false, false, false);

                // Only a transaction this method opened is committed here.
                if (m_trans == null)
                    ojbTrans.Commit();
                // The totals are stored after the insert and, when this method owns the
                // transaction, after the commit. On failure, earlier stored values for the project
                // are left as they were.
                GlobalVariant.g_variantList.Add(str费用名称, dSumRMB, DataType.dt费用值, m_nCurrentSPID);
                GlobalVariant.g_variantList.Add(str费用名称 + "外币", dSumWW, DataType.dt费用值, m_nCurrentSPID); //新增外币方便以后取得外币为用途。
            }
            catch (Exception exc)
            {
                // A rollback failure is swallowed so that the original exception, not the rollback
                // error, reaches the caller.
                if (m_trans == null && ojbTrans != null)
                {
                    try
                    {
                        ojbTrans.Rollback();
                    }
                    catch
                    {
                    }
                }
                // After the rollback attempt the exception is rethrown, so callers see the failure
                // and no totals are stored.
                throw exc;
            }
        }

        /// <summary>
        /// 更新需要安装的设备的处理
        /// </summary>
        /// <returns></returns>
        private bool UpdateTable4YJXA()
        {
            // Table ID 12 feeds the 表四乙需安设备显示表 display table and stores its total as 引进需要安装设备费.
            // The methods that follow differ only in table ID, display table and total name.
            if (GlobalVariant.m_bStandardGYS)
                Treat表四乙("表四乙需安设备显示表", 12, "引进需要安装设备费");
            return true;
        }

        /// <summary>
        /// 更新不需要安装设备处理
        /// </summary>
        /// <returns></returns>
        private bool UpdateTable4YJBXA()
        {
            // Table ID 13 feeds the 表四乙不需安设备显示表 display table.
            if (GlobalVariant.m_bStandardGYS)
                Treat表四乙("表四乙不需安设备显示表", 13, "引进不需要安装设备费");
            return true;
        }

        /// <summary>
        /// 更新引进设备费
        /// </summary>
        /// <returns></returns>
        private bool UpdateTable4YJmx()
        {
            // Table ID 14 feeds the 表四乙设备明细显示表 display table and stores the 引进设备费 total.
            if (GlobalVariant.m_bStandardGYS)
                Treat表四乙("表四乙设备明细显示表", 14, "引进设备费");
            return true;
        }

        /// <summary>
        /// 更新主要材料费
        /// </summary>
        /// <returns></returns>
        private bool UpdateTable4YJZC()
        {
            // Table ID 15 is the one that skips child rows and labels its subtotals 材料.
            if (GlobalVariant.m_bStandardGYS)
                Treat表四乙("表四乙主要材料显示表", 15, "国外主要材料费");
            return true;
        }

        /// <summary>
        /// 更新备品备件费
        /// </summary>
        /// <returns></returns>
        private bool UpdateTable4YJBJ()
        {
            // Table ID 16 feeds the 表四乙备品备件显示表 display table.
            if (GlobalVariant.m_bStandardGYS)
                Treat表四乙("表四乙备品备件显示表", 16, "引进备品备件费");
            return true;
        }

        /// <summary>
        /// 更新维护器具
        /// </summary>
        /// <returns></returns>
        private bool UpdateTable4YJWH()
        {
            // Table ID 17 feeds the 表四乙维护器具显示表 display table. Like its siblings, it always returns
            // true, since a failure surfaces as an exception.
            if (GlobalVariant.m_bStandardGYS)
                Treat表四乙("表四乙维护器具显示表", 17, "引进维护器具费");
            return true;
        }

        //-------------------甲回收部分----------
        /// <summary>
        /// 更新表四甲回收材料
        /// </summary>
        /// <returns></returns>
        private bool UpdateTable4HSZC()
        {
            // Both branches fill the same display table from table ID 2 and differ only in the
            // stored total names. The second call, with true, runs only when the first returns
            // true, because && short-circuits.
            if (GlobalVariant.m_bStandardGYS)
                return UpdateTable4Material("表四甲回收材料显示表", 2, "国内回收材料费") &&
                    UpdateTable4Material("表四甲回收材料显示表", 2, "国内回收材料费考虑税率", true);
            return UpdateTable4Material("表四甲回收材料显示表", 2, "回收材料费") &&
                UpdateTable4Material("表四甲回收材料显示表", 2, "回收材料费考虑税率", true);
        }

        /// <summary>
        /// 更新表四甲回收设备
        /// </summary>
        /// <returns></returns>
        private bool UpdateTable4HSSB()
        {
            // When the standard flag is off this returns true without calling TreatTable4DeviceO.
            return !GlobalVariant.m_bStandardGYS || TreatTable4DeviceO("回收设备", "表四甲回收设备显示表", "国内回收设备费");
        }

        /// <summary>
        /// 更新表五乙
        /// </summary>
        /// <returns></returns>
        private bool UpdateTable5B()
        {
            // Outside the standard mode nothing is rebuilt and success is reported.
            if (!GlobalVariant.m_bStandardGYS)
                return true;
            //s 构造表五的SQL语句,选取单项工程表五乙数据项表中当前单项工程ID的记录存储到表五乙数据项数据表中
            string strsql = string.Format("Select * From 单项工程表五乙数据项 Where 单项工程ID = {0} Order by 序号", m_nCurrentSPID);

            OleDbDataAdapter oda = NorvaNia.Tool.GetProjectDataAdapter(strsql);
            DataTable dtb = new DataTable("TAB");

            //s 如果是外部事务的话那么将ojbTrans与外部事务一致
            OleDbTransaction ojbTrans = null;

            //s 构造SQL，选取表五乙显示表中当前单项工程的记录
            string strdisplaysql = string.Format("Select * From 表五乙显示表 Where 单项工程ID = {0}", m_nCurrentSPID);

            OleDbDataAdapter odadisplay = NorvaNia.Tool.GetProjectDataAdapter(strdisplaysql);
            DataTable dtbdisplay = new DataTable("TAB");
            try
            {

                //s 开始事务处理
                if (m_trans == null)
                {
                    // The same ownership rule as in Treat表四乙 applies: this method opens, commits
                    // and rolls back only a transaction it started itself.
                    ojbTrans = NorvaNia.Tool.ConnectionProject.BeginTransaction();
                }
                else
                {
                    ojbTrans = m_trans;
                }
                string strDelsql = "Delete From 表五乙显示表 Where 单项工程ID =" + m_nCurrentSPID;
                // The delete runs on the transaction's own connection, so it joins the transaction
                // whether it is inner or outer.
                OleDbCommand cmd = new OleDbCommand(strDelsql, ojbTrans.Connection, ojbTrans);
                cmd.ExecuteNonQuery();

                // This fill runs after the delete in the same transaction. It returns the
                // project's display rows minus the deleted ones, so dtbdisplay starts with the
                // schema and no old rows.
                odadisplay.SelectCommand.Transaction = ojbTrans;
                //s 填充table
                odadisplay.Fill(dtbdisplay);

                //s 事务处理
                oda.SelectCommand.Transaction = ojbTrans;
                // Source rows arrive ordered by 序号, so display numbers 1, 2, 3… follow that order.
                oda.Fill(dtb);

                decimal _dSumWW = 0, dSumRMB = 0;
                int n显示序号 = 0;
                foreach (DataRow dr in dtb.Rows)
                {
                    // Each source row is copied into a fresh display row with a new sequential 序号.
                    DataRow newdr = dtbdisplay.NewRow();
                    newdr["单项工程ID"] = m_nCurrentSPID;
                    newdr["序号"] = (++n显示序号).ToString();
                    newdr["费用名称"] = dr["费用名称"];
                    newdr["单位"] = dr["单位"];
                    newdr["数量"] = Utility.GetDecimalString(dr["数量"], "F03");
                    newdr["外币单价"] = Utility.GetDecimalString(dr["外币单价"], "F03");
                    newdr["人民币单价"] = Utility.GetDecimalString(dr["折合人民币单价"], "F02");
                    // The ref overloads receive the running totals as each row's totals are
                    // formatted.
                    newdr["外币合价"] = Utility.GetDecimalString(dr["外币合价"], "F03", ref _dSumWW);
                    newdr["人民币合价"] = Utility.GetDecimalString(dr["折合人民币合价"], "F02", ref dSumRMB);
                    newdr["备注"] = dr["备注"];
                    newdr["空行"] = 0;
                    dtbdisplay.Rows.Add(newdr);
                }

                //插入总计
                if (dtbdisplay.Rows.Count > 0)
                {
                    DataRow newdr = dtbdisplay.NewRow();
                    newdr["单项工程ID"] = m_nCurrentSPID;
                    newdr["序号"] = "";
                    newdr["费用名称"] = "    总计 ";
                    newdr["单位"] = "";
                    newdr["数量"] = "";
                    newdr["外币单价"] = "";
                    newdr["人民币单价"] = "";
                    newdr["外币合价"] = _dSumWW.ToString("F03");
                    newdr["人民币合价"] = dSumRMB.ToString("F02");
                    newdr["空行"] = 0;
                    newdr["备注"] = "";
                    dtbdisplay.Rows.Add(newdr);
                }

                //s 生成更新命令
                OleDbCommandGenerator g = new OleDbCommandGenerator(dtbdisplay, "表五乙显示表");
                //s 设置自动生成字段
                g.AutoIncField = "ID";
                //s 生成对应的SQL表达式
                g.SetAutoIncFieldAsPKField();
                //s 执行SQL语句
                g.Execute(ojbTrans, false, false, false);

                GlobalVariant.g_variantList.Add("引进工程建设其他费外币", _dSumWW, DataType.dt费用值, this.m_nCurrentSPID);
                GlobalVariant.g_variantList.Add("引进工程建设其他费人民币", dSumRMB, DataType.dt费用值, this.m_nCurrentSPID);

                if (m_trans == null)
                    ojbTrans.Commit();


            }
            catch (Exception exc)
            {
                // The rollback runs only for a transaction this method opened. It is not guarded,
                // so a rollback error would replace the original exception.
                if (ojbTrans != null)
                    if (m_trans == null)
                        ojbTrans.Rollback();
                throw exc;
            }
            return true;
        }

        /// <summary>
        /// 表二计算
        /// </summary>
        /// <returns></returns>
        private bool UpdateTable2()
        {
            //s 表二读取数据
            DataTable2Reader dr = new DataTable2Reader(m_nCurrentSPID, GlobalVariant.g_variantList);
            // The reader shares this object's transaction so its writes join the caller's unit of
            // work when there is one.
            dr.m_trans = m_trans;
            //s 读取数据
            if (!dr.ReadData(Table2Scale.表二))
                return false;

            //s 按标准框架处理
            if (!dr.TreatTableData(GlobalVariant.m_bStandardGYS))
                return false;

            //s 写入数据项表
            if (!dr.WriteDataTable())
                return false;

            //s 写入显示表
            if (!dr.WriteDiaplayData())
                return false;

            //s 获取数据放到当前工作日志中
            if (!dr.GetValueOfVariant())
                return false;

            // Each step runs only if the previous one returned true. The first false ends the
            // chain and is returned without rollback here.
            return true;
        }

        /// <summary>
        /// 表五甲的表四费用处理，只有当使用标准框架时才执行
        /// </summary>
        /// <returns></returns>
        private bool UpdateTable5A()
        {
            // Unlike UpdateTable2, this whole routine is skipped outside the standard mode, which
            // is why TreatTableData receives a literal true.
            if (!GlobalVariant.m_bStandardGYS)
                return true;
            //s 表五甲读取数据
            DataTable5Reader dr = new DataTable5Reader(m_nCurrentSPID, GlobalVariant.g_variantList);
            // As in UpdateTable2, the reader gets m_trans so its writes share the caller's
            // transaction.
            dr.m_trans = m_trans;
            // ReadData must come first. The later steps process, write and publish what it loaded.
            if (!dr.ReadData())
                return false;

            if (!dr.TreatTableData(true))
                return false;

            // The data-item table is written before the display table; a false from either stops
            // the chain.
            if (!dr.WriteDataTable())
                return false;

            // WriteDiaplayData runs only after WriteDataTable has succeeded.
            if (!dr.WriteDiaplayData())
                return false;

            // The last step publishes values to the variant list, and only after both writes
            // succeeded.
            if (!dr.GetValueOfVariant())
                return false;
            // Success is reported only when all five reader steps returned true.
            return true;
        }

        /// <summary>
        /// 二级建筑工程费
        /// </summary>
        /// <returns></returns>
        private bool UpdateTable6()
        {
            //s 如果是外部事务的话那么将ojbTrans与外部事务一致
            OleDbTransaction ojbTrans = null;
            // The transaction rule is the same as above: m_trans is reused when present, otherwise
            // a local transaction is opened and owned.
            try
            {
                //s 开始事务处理
                if (m_trans == null)
                {
                    // This transaction is opened and owned here because no outer one was supplied.
                    ojbTrans = NorvaNia.Tool.ConnectionProject.BeginTransaction();
                }
                else
                {
                    // The outer transaction is reused, and committing it is left to the caller.
                    ojbTrans = m_trans;
                }
                //s 删除表六显示表原有的数据
                string strsql = "Delete From 表六显示表 Where 单项工程ID = " + m_nCurrentSPID;
                // The old display rows for this project are removed before the new ones are
                // inserted.
                OleDbCommand cmd = NorvaNia.Tool.GetProjectCommand(strsql);
                cmd.Transaction = ojbTrans;
                cmd.ExecuteNonQuery();

                //s 设置插入语句
                string strSQL = string.Format(
                @"SELECT [编号],[小型建筑物名称],[单位],Sum([数量]) As 数量,[单价],Sum([合价]) As 合价,[备注]  FROM [单项工程表六数据项] Where [单项工程ID]={0} Group By [编号],[小型建筑物名称],[单位],[单价],[数量],[合价],[备注] {1}",
                m_nCurrentSPID, "Order by 小型建筑物名称");
                //s 提取数据表六数据项的数据
                OleDbDataAdapter oda = NorvaNia.Tool.GetProjectDataAdapter(strSQL);
                //s 事务处理
                oda.SelectCommand.Transaction = ojbTrans;
                // Columns are read below by position: 1 name, 2 unit, 3 quantity, 4 unit price, 5
                // amount, 6 remark. Column 0 (编号) is not written.
                DataTable dtb = new DataTable("TAB6"); //表六数据
                // The grouped rows are loaded inside the transaction, after the delete.
                oda.Fill(dtb);

                // dSum totals column 5 for the 总计 row and the 建筑工程费 variant. nIndex numbers the
                // display rows from 1.
                decimal dSum = 0;
                int nIndex = 1;
                //s 将显示表六的添加数据设置成语句
                foreach (DataRow dr in dtb.Rows)
                {
                    //s 构造插入数据语句
                    strSQL = "Insert Into 表六显示表 (单项工程ID,序号,小型建筑物名称,单位,数量,单价,合价,备注,空行) " +
                      "Values(?,?,?,?,?,?,?,?,0)";
                    //s 构造命令
                    cmd = NorvaNia.Tool.GetProjectCommand(strSQL);
                    // OleDb binds '?' placeholders by position, not by name, so these AddWithValue
                    // calls must stay in the same order as the column list.
                    cmd.Parameters.AddWithValue("@单项工程ID", this.m_nCurrentSPID);
                    cmd.Parameters.AddWithValue("@序号", nIndex.ToString());
                    cmd.Parameters.AddWithValue("@小型建筑物名称", Convert.ToString(dr[1]));
                    cmd.Parameters.AddWithValue("@单位", Convert.ToString(dr[2]));
                    cmd.Parameters.AddWithValue("@数量", Utility.GetDecimalString(dr[3], "F03"));
                    cmd.Parameters.AddWithValue("@单价", Utility.GetDecimalString(dr[4], "F02"));
                    cmd.Parameters.AddWithValue("@合价", Utility.GetDecimalString(dr[5], "F02"));
                    cmd.Parameters.AddWithValue("@备注", Convert.ToString(dr[6]));
                    //s 事务处理
                    cmd.Transaction = ojbTrans;
                    //s 执行插入操作
                    cmd.ExecuteNonQuery();
                    // Null amounts are skipped in the total.
                    if (dr[5] != DBNull.Value)
                        dSum += Convert.ToDecimal(dr[5]);
                    nIndex++;
                }
                //s 如果插入的数据表六不为0
                if (dtb.Rows.Count > 0)
                {
                    //s 插入总计数据语句
                    strSQL = "Insert Into 表六显示表 (单项工程ID,序号,小型建筑物名称,单位,数量,单价,合价,备注,空行) " +
                                  string.Format("Values({0},' ','总计','','','','{1}',' ',0)", m_nCurrentSPID, Utility.GetDecimalString(dSum, "F02"));

                    // The total row is inserted inside the same transaction.
                    cmd = NorvaNia.Tool.GetProjectCommand(strSQL);
                    cmd.Transaction = ojbTrans;
                    cmd.ExecuteNonQuery();
                }


                // 建筑工程费 is stored even when no rows exist; it is then 0.
                GlobalVariant.g_variantList.Add("建筑工程费", dSum, DataType.dt费用值, m_nCurrentSPID);
                if (m_trans == null)
                {
                    // Only a locally opened transaction is committed here.
                    ojbTrans.Commit();
                }
            }
            catch (Exception exc)
            {
                // Rollback happens only for a transaction this method opened.
                if (ojbTrans != null)
                {
                    // Errors during rollback are ignored so the original exception is the one
                    // rethrown.
                    try
                    {
                        if (m_trans == null)
                        {
                            ojbTrans.Rollback();
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
                // The exception is rethrown so callers know the rebuild failed.
                throw exc;
            }
            // The method always returns true on success; failures surface as exceptions.
            return true;
        }

        /// <summary>
        /// 表一处理
        /// </summary>
        /// <returns></returns>
        private bool UpdateTable1()
        {
            //s 使用try,finally语句对需要保存的项目信息进行保存

            try
            {
                //s 如果按标准框架，那么进行数据写入显示表。
                if (GlobalVariant.m_bStandardGYS)
                {
                    // This reader is built without the variant list that UpdateTable2 and
                    // UpdateTable5A pass, and GetValueOfVariant is never called for it.
                    DataTable1Reader dr = new DataTable1Reader(m_nCurrentSPID);
                    // The reader joins the current transaction, if there is one.
                    dr.m_trans = m_trans;
                    // A false from any step returns early. The finally block still calls Save变量.
                    if (!dr.ReadData())
                        return false;

                    // The steps run in order: read, treat, write the data table, write the display
                    // table.
                    if (!dr.TreatTableData(GlobalVariant.m_bStandardGYS))
                        return false;

                    // The data table is written first, and a false returns early.
                    if (!dr.WriteDataTable())
                        return false;
                    // The display table is written last, and a false returns early.
                    if (!dr.WriteDiaplayData())
                        return false;
                }
            }
            finally
            {
                //s 保存变量值
                Save变量();
            }
            // Save变量 runs in the finally on every path: standard mode or not, success, an early
            // false, or an exception.
            return true;
        }
    }
}
