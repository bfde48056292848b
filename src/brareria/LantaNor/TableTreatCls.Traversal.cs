/*
 * Recalculates cost tables as a chain of begin and end notifications around m_singal, then
 * rebuilds the summary display tables in the project database. TreatAllTable resets the signal and
 * requests items one at a time. TreetOperatrBegin runs the UpdateTable method that matches a
 * request and reports success through m_singal.OperateEnded. TreatOperateEnd, given an ended item
 * whose IsContinued flag is set, begins the next item, so one request can pull in several others.
 * TreatHZTable and TreatCXHZTable are static and do not touch m_singal: they read 工程汇总数据表, mark
 * every row of 工程汇总显示表 deleted, append newly formatted rows and totals, and save in one
 * transaction.
 */
using System.Windows.Forms;
using System;
using System.Data.OleDb;
using NorvaNia;
using System.Data;

namespace brareria.LantaNor
{
    public partial class TableTreatCls
    {
        /// <summary>
        /// Casts args to QuameDexTableEventArgs, so any other argument type throws
        /// InvalidCastException. It runs the UpdateTable method for args.Request and, only when
        /// that returns true, reports the same item through OperateEnded with the caller's
        /// IsContinued flag unchanged.
        /// </summary>
        private void TreetOperatrBegin(object sender, EventArgs args)
        {
            bool isParentContinue = ((QuameDexTableEventArgs)args).IsContinued;
            // Stored before the switch, so the field holds the current request after this handler
            // returns, even when the update fails.
            m_curTREEITEMDATA = ((QuameDexTableEventArgs)args).Request;
            switch (m_curTREEITEMDATA)
            {
                case TREEITEMDATA.DATA_AZFY1:
                    // Every case follows this pattern. A false result jumps to the DATA_QYTRESULT
                    // case, which only breaks, so OperateEnded is not called for that item.
                    // Example: UpdateTable3A returning false for DATA_AZFY1 sends no end
                    // notification from here.
                    if (!UpdateTable3A())
                    {
                        goto case TREEITEMDATA.DATA_QYTRESULT;
                    }
                    m_singal.OperateEnded(TREEITEMDATA.DATA_AZFY1, isParentContinue);
                    break;
                case TREEITEMDATA.DATA_AZFY2:
                    if (!UpdateTable3B())
                    {
                        goto case TREEITEMDATA.DATA_QYTRESULT;
                    }
                    m_singal.OperateEnded(TREEITEMDATA.DATA_AZFY2, isParentContinue);
                    break;
                case TREEITEMDATA.DATA_APPARATUS:
                    if (!UpdateTableApparatus())
                    {
                        goto case TREEITEMDATA.DATA_QYTRESULT;
                    }
                    m_singal.OperateEnded(TREEITEMDATA.DATA_APPARATUS, isParentContinue);
                    break;
                case TREEITEMDATA.DATA_ENGINEERINGMX:
                    if (!UpdateTable4MX())
                    {
                        goto case TREEITEMDATA.DATA_QYTRESULT;
                    }
                    m_singal.OperateEnded(TREEITEMDATA.DATA_ENGINEERINGMX, isParentContinue);
                    break;
                case TREEITEMDATA.DATA_BUILDENGINEERING:
                    if (!UpdateTable4XA())
                    {
                        goto case TREEITEMDATA.DATA_QYTRESULT;
                    }
                    m_singal.OperateEnded(TREEITEMDATA.DATA_BUILDENGINEERING, isParentContinue);
                    break;
                case TREEITEMDATA.DATA_SETUPENGINEERING:
                    if (!UpdateTable4BXA())
                    {
                        goto case TREEITEMDATA.DATA_QYTRESULT;
                    }
                    m_singal.OperateEnded(TREEITEMDATA.DATA_SETUPENGINEERING, isParentContinue);
                    break;
                case TREEITEMDATA.DATA_WHPAOBAO:
                    if (!UpdateTable4BPBJ())
                    {
                        goto case TREEITEMDATA.DATA_QYTRESULT;
                    }
                    m_singal.OperateEnded(TREEITEMDATA.DATA_WHPAOBAO, isParentContinue);
                    break;
                case TREEITEMDATA.DATA_ENGINEERINGWH:
                    if (!UpdateTable4WH())
                    {
                        goto case TREEITEMDATA.DATA_QYTRESULT;
                    }
                    m_singal.OperateEnded(TREEITEMDATA.DATA_ENGINEERINGWH, isParentContinue);
                    break;
                case TREEITEMDATA.DATA_APPWORKFEE:
                    if (!UpdateTable4ZC())
                    {
                        goto case TREEITEMDATA.DATA_QYTRESULT;
                    }
                    m_singal.OperateEnded(TREEITEMDATA.DATA_APPWORKFEE, isParentContinue);
                    break;
                case TREEITEMDATA.DATA_APPWORKFEEFB:
                    if (!UpdateTable4ZCFB())
                    {
                        goto case TREEITEMDATA.DATA_QYTRESULT;
                    }
                    m_singal.OperateEnded(TREEITEMDATA.DATA_APPWORKFEEFB, isParentContinue);
                    break;
                case TREEITEMDATA.DATA_APPWORKFEELIB:
                    if (!UpdateTable4ZCLib())
                    {
                        goto case TREEITEMDATA.DATA_QYTRESULT;
                    }
                    m_singal.OperateEnded(TREEITEMDATA.DATA_APPWORKFEELIB, isParentContinue);
                    break;
                case TREEITEMDATA.DATA_APPWORKFEEOLD:
                    if (!UpdateTable4ZCOld())
                    {
                        goto case TREEITEMDATA.DATA_QYTRESULT;
                    }
                    m_singal.OperateEnded(TREEITEMDATA.DATA_APPWORKFEEOLD, isParentContinue);
                    break;
                case TREEITEMDATA.DATA_APPWORKFEEJG:
                    if (!UpdateTable4ZCJG())
                    {
                        goto case TREEITEMDATA.DATA_QYTRESULT;
                    }
                    m_singal.OperateEnded(TREEITEMDATA.DATA_APPWORKFEEJG, isParentContinue);
                    break;
                case TREEITEMDATA.DATA_APPWORKFEEZC:
                    if (!UpdateTable4ZCZC())
                    {
                        goto case TREEITEMDATA.DATA_QYTRESULT;
                    }
                    m_singal.OperateEnded(TREEITEMDATA.DATA_APPWORKFEEZC, isParentContinue);
                    break;
                case TREEITEMDATA.DATA_ELECFACILITY:
                    if (!UpdateTable4YJXA())
                    {
                        goto case TREEITEMDATA.DATA_QYTRESULT;
                    }
                    m_singal.OperateEnded(TREEITEMDATA.DATA_ELECFACILITY, isParentContinue);
                    break;
                case TREEITEMDATA.DATA_ELECINSTRMX:
                    if (!UpdateTable4YJBXA())
                    {
                        goto case TREEITEMDATA.DATA_QYTRESULT;
                    }
                    m_singal.OperateEnded(TREEITEMDATA.DATA_ELECINSTRMX, isParentContinue);
                    break;
                case TREEITEMDATA.DATA_ELECINSTRBJ:
                    if (!UpdateTable4YJBJ())
                    {
                        goto case TREEITEMDATA.DATA_QYTRESULT;
                    }
                    m_singal.OperateEnded(TREEITEMDATA.DATA_ELECINSTRBJ, isParentContinue);
                    break;
                case TREEITEMDATA.DATA_ELECINSTR:
                    if (!UpdateTable4YJmx())
                    {
                        goto case TREEITEMDATA.DATA_QYTRESULT;
                    }
                    m_singal.OperateEnded(TREEITEMDATA.DATA_ELECINSTR, isParentContinue);
                    break;
                case TREEITEMDATA.DATA_ELECINSTRWH:
                    if (!UpdateTable4YJWH())
                    {
                        goto case TREEITEMDATA.DATA_QYTRESULT;
                    }
                    m_singal.OperateEnded(TREEITEMDATA.DATA_ELECINSTRWH, isParentContinue);
                    break;
                case TREEITEMDATA.DATA_ELECINSTRZC:
                    if (!UpdateTable4YJZC())
                    {
                        goto case TREEITEMDATA.DATA_QYTRESULT;
                    }
                    m_singal.OperateEnded(TREEITEMDATA.DATA_ELECINSTRZC, isParentContinue);
                    break;
                case TREEITEMDATA.DATA_SIGNALSYSTEMBX:
                    if (!UpdateTable4HSSB())
                    {
                        goto case TREEITEMDATA.DATA_QYTRESULT;
                    }
                    m_singal.OperateEnded(TREEITEMDATA.DATA_SIGNALSYSTEMBX, isParentContinue);
                    break;
                case TREEITEMDATA.DATA_SIGNALSYSTEMZC:
                    if (!UpdateTable4HSZC())
                    {
                        goto case TREEITEMDATA.DATA_QYTRESULT;
                    }
                    m_singal.OperateEnded(TREEITEMDATA.DATA_SIGNALSYSTEMZC, isParentContinue);
                    break;
                case TREEITEMDATA.DATA_SUMMARYTREAT:
                    if (!UpdateTable2())
                    {
                        goto case TREEITEMDATA.DATA_QYTRESULT;
                    }
                    m_singal.OperateEnded(TREEITEMDATA.DATA_SUMMARYTREAT, isParentContinue);
                    break;
                case TREEITEMDATA.DATA_EQUIPMENTCOST:
                    if (!UpdateTable5A())
                    {
                        goto case TREEITEMDATA.DATA_QYTRESULT;
                    }
                    m_singal.OperateEnded(TREEITEMDATA.DATA_EQUIPMENTCOST, isParentContinue);
                    break;
                case TREEITEMDATA.DATA_NOCOSTEQUIPMENT:
                    if (!UpdateTable5B())
                    {
                        goto case TREEITEMDATA.DATA_QYTRESULT;
                    }
                    m_singal.OperateEnded(TREEITEMDATA.DATA_NOCOSTEQUIPMENT, isParentContinue);
                    break;
                case TREEITEMDATA.DATA_OTHERCOST:
                    if (!UpdateTable6())
                    {
                        goto case TREEITEMDATA.DATA_QYTRESULT;
                    }
                    m_singal.OperateEnded(TREEITEMDATA.DATA_OTHERCOST, isParentContinue);
                    break;
                case TREEITEMDATA.DATA_RESERVECOST:
                    // Only this switch fixes which UpdateTable method serves each item;
                    // DATA_RESERVECOST, for example, runs UpdateTable1.
                    if (!UpdateTable1())
                    {
                        goto case TREEITEMDATA.DATA_QYTRESULT;
                    }
                    m_singal.OperateEnded(TREEITEMDATA.DATA_RESERVECOST, isParentContinue);
                    break;
                // Reached directly for DATA_QYTRESULT and by goto from every failed update. Values
                // with no case here, such as DATA_ALL, also leave the switch with no update and no
                // end notification.
                case TREEITEMDATA.DATA_QYTRESULT:
                    break;
            }
        }

        /// <summary>
        /// Decides which item to begin after one ends. The chain moves only when IsContinued is
        /// true, and the flag is passed on unchanged. A chain started with true therefore continues
        /// until it reaches an item that has no case in the active switch.
        /// </summary>
        private void TreatOperateEnd(object sender, EventArgs args)
        {
            bool isParentContinue = ((QuameDexTableEventArgs)args).IsContinued;
            // With m_bStandardGYS set, the chain is DATA_APPWORKFEE, then DATA_SUMMARYTREAT, then
            // DATA_EQUIPMENTCOST, then DATA_RESERVECOST. DATA_RESERVECOST has no case here, so the
            // chain stops there.
            if (GlobalVariant.m_bStandardGYS)
            {
                switch (((QuameDexTableEventArgs)args).Request)
                {
                    case TREEITEMDATA.DATA_SUMMARYTREAT:
                        if (!isParentContinue)
                        {
                            break;
                        }
                        m_singal.BeginOperate(TREEITEMDATA.DATA_EQUIPMENTCOST, isParentContinue);
                        break;
                    case TREEITEMDATA.DATA_APPWORKFEE:
                        if (!isParentContinue)
                        {
                            break;
                        }
                        m_singal.BeginOperate(TREEITEMDATA.DATA_SUMMARYTREAT, isParentContinue);
                        break;
                    case TREEITEMDATA.DATA_EQUIPMENTCOST:
                        if (!isParentContinue)
                        {
                            break;
                        }
                        m_singal.BeginOperate(TREEITEMDATA.DATA_RESERVECOST, isParentContinue);
                        break;
                }
            }
            else
            {
                // Without the standard flag, any of the five items below leads to DATA_OTHERCOST,
                // which leads to DATA_SUMMARYTREAT. DATA_SUMMARYTREAT has no case in this switch,
                // so it ends the chain. Example: DATA_AZFY2 ending with IsContinued true begins
                // DATA_OTHERCOST, and the end of DATA_OTHERCOST begins DATA_SUMMARYTREAT.
                switch (((QuameDexTableEventArgs)args).Request)
                {
                    case TREEITEMDATA.DATA_AZFY1:
                    case TREEITEMDATA.DATA_AZFY2:
                    case TREEITEMDATA.DATA_APPWORKFEE:
                    case TREEITEMDATA.DATA_APPWORKFEEFB:
                    case TREEITEMDATA.DATA_APPARATUS:
                        // With IsContinued false, nothing follows. TreatAllTable passes false for
                        // most of its steps, so each of those runs alone without entering this
                        // chain.
                        if (!isParentContinue)
                        {
                            break;
                        }
                        m_singal.BeginOperate(TREEITEMDATA.DATA_OTHERCOST, isParentContinue);
                        break;
                    case TREEITEMDATA.DATA_OTHERCOST:
                        if (!isParentContinue)
                        {
                            break;
                        }
                        m_singal.BeginOperate(TREEITEMDATA.DATA_SUMMARYTREAT, isParentContinue);
                        break;
                }
            }
        }

        /// <summary>
        /// Runs either the full sequence (DATA_ALL) or a single item together with its follow-on
        /// chain. After each BeginOperate, a true IsOperating is treated as failure and throws,
        /// which skips every later step. The method therefore returns true whenever it returns at
        /// all, and failures reach the caller only as exceptions.
        /// </summary>
        public bool TreatAllTable(TREEITEMDATA enumData)
        {
            // Called before the first BeginOperate so that each run starts from a reset signal.
            m_singal.Reset();
            switch (enumData)
            {
                // The full run has a fixed order: the two AZFY items, the optional apparatus item,
                // the seven items tied to 引进工程, the signal, engineering and work-fee items,
                // DATA_OTHERCOST, and finally DATA_APPWORKFEE. Each step except the last is begun
                // with IsContinued false, so nothing chains early.
                case TREEITEMDATA.DATA_ALL:
                    m_singal.BeginOperate(TREEITEMDATA.DATA_AZFY1, false);
                    // This guard repeats after every step. A signal that is still operating after
                    // BeginOperate returns stops the whole run at that step.
                    if (m_singal.IsOperating)
                    {
                        throw new Exception("更新数据库时发生错误！");
                    }
                    m_singal.BeginOperate(TREEITEMDATA.DATA_AZFY2, false);
                    if (m_singal.IsOperating)
                    {
                        throw new Exception("更新数据库时发生错误！");
                    }
                    // When Tool.HasApparatus is false, the apparatus step is left out; the run
                    // does not fail.
                    if (Tool.HasApparatus)
                    {
                        m_singal.BeginOperate(TREEITEMDATA.DATA_APPARATUS, false);
                        if (m_singal.IsOperating)
                        {
                            throw new Exception("更新数据库时发生错误！");
                        }
                    }
                    // The seven steps in this block run only when the variant list reports 引进工程 as
                    // true for m_nCurrentSPID, so the set of recalculated items depends on that
                    // setting for each SPID.
                    if (GlobalVariant.g_variantList.GetBoolValue("引进工程", this.m_nCurrentSPID))
                    {
                        m_singal.BeginOperate(TREEITEMDATA.DATA_ELECINSTRBJ, false);
                        if (m_singal.IsOperating)
                        {
                            throw new Exception("更新数据库时发生错误！");
                        }
                        m_singal.BeginOperate(TREEITEMDATA.DATA_ELECINSTRMX, false);
                        if (m_singal.IsOperating)
                        {
                            throw new Exception("更新数据库时发生错误！");
                        }
                        m_singal.BeginOperate(TREEITEMDATA.DATA_ELECINSTR, false);
                        if (m_singal.IsOperating)
                        {
                            throw new Exception("更新数据库时发生错误！");
                        }
                        m_singal.BeginOperate(TREEITEMDATA.DATA_ELECINSTRWH, false);
                        if (m_singal.IsOperating)
                        {
                            throw new Exception("更新数据库时发生错误！");
                        }
                        m_singal.BeginOperate(TREEITEMDATA.DATA_ELECFACILITY, false);
                        if (m_singal.IsOperating)
                        {
                            throw new Exception("更新数据库时发生错误！");
                        }
                        m_singal.BeginOperate(TREEITEMDATA.DATA_ELECINSTRZC, false);
                        if (m_singal.IsOperating)
                        {
                            throw new Exception("更新数据库时发生错误！");
                        }
                        m_singal.BeginOperate(TREEITEMDATA.DATA_NOCOSTEQUIPMENT, false);
                        if (m_singal.IsOperating)
                        {
                            throw new Exception("更新数据库时发生错误！");
                        }
                    }
                    m_singal.BeginOperate(TREEITEMDATA.DATA_SIGNALSYSTEMBX, false);
                    if (m_singal.IsOperating)
                    {
                        throw new Exception("更新数据库时发生错误！");
                    }

                    m_singal.BeginOperate(TREEITEMDATA.DATA_SIGNALSYSTEMZC, false);
                    if (m_singal.IsOperating)
                    {
                        throw new Exception("更新数据库时发生错误！");
                    }
                    m_singal.BeginOperate(TREEITEMDATA.DATA_ENGINEERINGMX, false);
                    if (m_singal.IsOperating)
                    {
                        throw new Exception("更新数据库时发生错误！");
                    }
                    m_singal.BeginOperate(TREEITEMDATA.DATA_BUILDENGINEERING, false);
                    if (m_singal.IsOperating)
                    {
                        throw new Exception("更新数据库时发生错误！");
                    }
                    m_singal.BeginOperate(TREEITEMDATA.DATA_SETUPENGINEERING, false);
                    if (m_singal.IsOperating)
                    {
                        throw new Exception("更新数据库时发生错误！");
                    }
                    m_singal.BeginOperate(TREEITEMDATA.DATA_ENGINEERINGWH, false);
                    if (m_singal.IsOperating)
                    {
                        throw new Exception("更新数据库时发生错误！");
                    }
                    m_singal.BeginOperate(TREEITEMDATA.DATA_WHPAOBAO, false);
                    if (m_singal.IsOperating)
                    {
                        throw new Exception("更新数据库时发生错误！");
                    }
                    m_singal.BeginOperate(TREEITEMDATA.DATA_APPWORKFEEFB, false);
                    if (m_singal.IsOperating)
                    {
                        throw new Exception("更新数据库时发生错误！");
                    }
                    m_singal.BeginOperate(TREEITEMDATA.DATA_APPWORKFEELIB, false);
                    if (m_singal.IsOperating)
                    {
                        throw new Exception("更新数据库时发生错误！");
                    }
                    m_singal.BeginOperate(TREEITEMDATA.DATA_APPWORKFEEOLD, false);
                    if (m_singal.IsOperating)
                    {
                        throw new Exception("更新数据库时发生错误！");
                    }
                    m_singal.BeginOperate(TREEITEMDATA.DATA_APPWORKFEEJG, false);
                    if (m_singal.IsOperating)
                    {
                        throw new Exception("更新数据库时发生错误！");
                    }
                    m_singal.BeginOperate(TREEITEMDATA.DATA_APPWORKFEEZC, false);
                    if (m_singal.IsOperating)
                    {
                        throw new Exception("更新数据库时发生错误！");
                    }
                    m_singal.BeginOperate(TREEITEMDATA.DATA_OTHERCOST, false);
                    if (m_singal.IsOperating)
                    {
                        throw new Exception("更新数据库时发生错误！");
                    }
                    // The only step begun with IsContinued true, so its end notification can start
                    // the chain in TreatOperateEnd. In standard mode that chain is the summary,
                    // equipment-cost and reserve-cost items; otherwise it is DATA_OTHERCOST and
                    // then DATA_SUMMARYTREAT.
                    m_singal.BeginOperate(TREEITEMDATA.DATA_APPWORKFEE, true);
                    if (m_singal.IsOperating)
                    {
                        throw new Exception("更新数据库时发生错误！");
                    }
                    break;
                default:
                    // Any other value runs alone with IsContinued true and pulls in its follow-on
                    // items. Example: DATA_OTHERCOST with the standard flag off also begins
                    // DATA_SUMMARYTREAT; an item with no case in TreatOperateEnd runs by itself.
                    m_singal.BeginOperate(enumData, true);
                    if (m_singal.IsOperating)
                    {
                        throw new Exception("更新数据库时发生错误");
                    }
                    break;
            }
            return true;
        }

        /// <summary>
        /// Rebuilds 工程汇总显示表 from 工程汇总数据表. Each source row is copied with a renumbered 序号 and
        /// formatted amounts, and a 总  计 row is appended from column sums. 回收费用 and 运营费 rows are
        /// added only when their sums are positive. Returns false only when the save fails; earlier
        /// errors either propagate, appear in a message box, or are swallowed.
        /// </summary>
        public static bool TreatHZTable()
        {
            // Ordered by 序号, so the display rows follow the source order even though their own 序号
            // values are renumbered.
            string strSql = "Select * From 工程汇总数据表 order by 序号";
            OleDbDataAdapter adapter = Tool.GetProjectDataAdapter(strSql);
            System.Data.DataTable table = new System.Data.DataTable("TAB");
            adapter.Fill(table);

            // Only adapterDis writes back; the source table is only read.
            OleDbDataAdapter adapterDis = Tool.GetProjectDataAdapter("select * From 工程汇总显示表");
            System.Data.DataTable tableDis = new System.Data.DataTable("TAB");
            adapterDis.Fill(tableDis);

            // Delete on rows loaded by Fill only marks them Deleted and keeps them in Rows. That
            // is why deleting inside this foreach works, and Update later issues a DELETE for each
            // old row. New rows are appended after the deleted ones.
            foreach (DataRow row in tableDis.Rows)
            {
                row.Delete();
            }

            int index = 0;
            DataRow r;
            foreach (DataRow row in table.Rows)
            {
                try
                {
                    // index is advanced before the row is built, so a row that throws still uses
                    // up its number. With three source rows where the second fails, the display
                    // shows 1 and 3.
                    index++;
                    r = tableDis.NewRow();
                    r["序号"] = index.ToString();
                    r["概预算表格编号"] = row["概预算表格编号"];
                    r["工程或费用名称"] = row["工程或费用名称"];
                    // Each amount is stored as the result of Utility.GetDecimalString with format
                    // F02, not as the raw source value.
                    r["建筑工程"] = Utility.GetDecimalString(row["建筑工程"], "F02");
                    r["需要安装的设备"] = Utility.GetDecimalString(row["需要安装的设备"], "F02");
                    r["安装工程"] = Utility.GetDecimalString(row["安装工程"], "F02");
                    r["不需安装设备工器具"] = Utility.GetDecimalString(row["不需安装设备工器具"], "F02");
                    r["其他费用"] = Utility.GetDecimalString(row["其他费用"], "F02");
                    r["预备费"] = Utility.GetDecimalString(row["预备费"], "F02");
                    r["人民币总价"] = Utility.GetDecimalString(row["人民币总价"], "F02");
                    r["外币总价"] = Utility.GetDecimalString(row["外币总价"], "F02");
                    // 空行 is 0 for every copied row and for the total row; the 回收费用 and 运营费 rows
                    // below leave it unset.
                    r["空行"] = 0;
                    tableDis.Rows.Add(r);
                }
                catch (Exception e)
                {
                    // A failing row is shown in a message box and is not added, because Rows.Add
                    // is the last statement of the try; the loop goes on with the next row.
                    MessageBox.Show(e.Message);
                }
            }

            // Sums every row of 工程汇总数据表. 回收费用 and 运营费 are summed as well, but they appear only as
            // separate rows, not in the total row.
            strSql = "select sum(建筑工程) as 建筑工程,sum(需要安装的设备) as 需要安装的设备, sum(安装工程) as 安装工程, sum(不需安装设备工器具) as 不需安装设备工器具,sum(其他费用) as 其他费用, sum(预备费) as 预备费, sum(人民币总价) as 人民币总价,sum(外币总价) as 外币总价,sum(回收费用) as 回收费用, sum(运营费) as 运营费  From 工程汇总数据表";
            OleDbDataReader r1 = GetProjectReader(strSql, null);
            try
            {
                // When Read returns false, no total row is added and the save below still runs.
                if (r1.Read())
                {
                    r = tableDis.NewRow();
                    index++;
                    r["序号"] = index.ToString();
                    r["概预算表格编号"] = "";
                    r["工程或费用名称"] = "总  计";
                    r["建筑工程"] = Utility.GetDecimalString(r1["建筑工程"], "F02");
                    r["需要安装的设备"] = Utility.GetDecimalString(r1["需要安装的设备"], "F02");
                    r["安装工程"] = Utility.GetDecimalString(r1["安装工程"], "F02");
                    r["不需安装设备工器具"] = Utility.GetDecimalString(r1["不需安装设备工器具"], "F02");
                    r["其他费用"] = Utility.GetDecimalString(r1["其他费用"], "F02");
                    r["预备费"] = Utility.GetDecimalString(r1["预备费"], "F02");
                    r["人民币总价"] = Utility.GetDecimalString(r1["人民币总价"], "F02");
                    r["外币总价"] = Utility.GetDecimalString(r1["外币总价"], "F02");
                    r["空行"] = 0;
                    tableDis.Rows.Add(r);
                    // The cast to decimal succeeds only when the provider returns the sum as
                    // decimal. A DBNull sum, or a sum of zero or below, adds no row. Any exception
                    // in this block is swallowed, so rows added before the exception stay and
                    // later ones are not added.
                    if (r1["回收费用"] != System.DBNull.Value && (decimal)r1["回收费用"] > 0.0M)
                    {
                        r = tableDis.NewRow();
                        index++;
                        r["序号"] = index.ToString();
                        r["概预算表格编号"] = "";
                        r["工程或费用名称"] = "回收费用";
                        r["人民币总价"] = Utility.GetDecimalString(r1["回收费用"], "F02");
                        tableDis.Rows.Add(r);
                    }

                    if (r1["运营费"] != System.DBNull.Value && (decimal)r1["运营费"] > 0.0M)
                    {
                        r = tableDis.NewRow();
                        index++;
                        r["序号"] = index.ToString();
                        r["概预算表格编号"] = "";
                        r["工程或费用名称"] = "运营费";
                        // The formatted 运营费 sum is wrapped in parentheses; on these two extra rows
                        // only 人民币总价 is filled.
                        r["人民币总价"] = "(" + Utility.GetDecimalString(r1["运营费"], "F02") + ")";
                        tableDis.Rows.Add(r);
                    }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // Closed in finally, so the reader is released even when the block above throws.
                r1.Close();
            }

            // BeginTransaction needs Tool.ConnectionProject to be open; the Update below has to
            // run inside this transaction.
            OleDbTransaction trans = Tool.ConnectionProject.BeginTransaction();
            // OleDb rejects commands on a connection with a pending local transaction unless they
            // carry it. The command builder derives its insert, update and delete commands from
            // this select command.
            adapterDis.SelectCommand.Transaction = trans;
            try
            {
                // The builder is never read, but constructing it attaches it to adapterDis, so
                // Update can generate commands for the deleted and added rows.
                OleDbCommandBuilder builder = new OleDbCommandBuilder(adapterDis);
                // Sends a DELETE for each old display row and an INSERT for each new one. A
                // failure on any row throws and reaches the rollback below.
                adapterDis.Update(tableDis);
                trans.Commit();
            }
            catch (Exception e)
            {
                // Rolls back, so the display table is not left with its old rows deleted and the
                // new ones missing. The error form gets code 122 and the exception message, and
                // false tells the caller that nothing was saved.
                trans.Rollback();
                CommonForm.ShowExceptionInfoForm(122, "工程汇总数据表更新显示数据出错！", e.Message);
                return false;
            }
            return true;

        }

        /// <summary>
        /// Appends a row with only 序号, 工程或费用名称 and 空行 filled. TreatCXHZTable passes the position
        /// within a nine-row block as index and the block number as nInd.
        /// </summary>
        private static void AddNewRow(DataTable dtDis, string name, int index, int nInd)
        {
            DataRow r1 = dtDis.NewRow();
            r1["序号"] = index;
            r1["工程或费用名称"] = name;
            r1["空行"] = nInd;
            dtDis.Rows.Add(r1);
        }

        /// <summary>
        /// Builds a cross-tab in blocks of nine heading rows. Each source row fills one column of a
        /// block, alternating budget (预算) and audit (审计) columns for projects 一, 二 and 三, so six
        /// source rows fill one block. The last block also receives overall totals split by 费用类别.
        /// Saves in one transaction as TreatHZTable does and returns false only when the save
        /// fails.
        /// </summary>
        public static bool TreatCXHZTable()
        {
            string strSql = "Select * From 工程汇总数据表 order by 序号";
            OleDbDataAdapter adapter = Tool.GetProjectDataAdapter(strSql);
            System.Data.DataTable table = new System.Data.DataTable("TAB");
            adapter.Fill(table);

            OleDbDataAdapter adapterDis = Tool.GetProjectDataAdapter("select * From 工程汇总显示表");
            System.Data.DataTable tableDis = new System.Data.DataTable("TAB");
            adapterDis.Fill(tableDis);
            // Counted before the rows are marked Deleted. Deleted rows stay in Rows, so the new
            // rows start at position totalIndex, and every position below is offset by it.
            // Example: with 4 old rows, the first new heading row is Rows[4].
            int totalIndex = tableDis.Rows.Count;

            foreach (DataRow row in tableDis.Rows)
            {
                row.Delete();
            }

            int index = 0;
            int curIndex, len;
            // Used to build column names such as 项目一预算 or 项目三审计. index/2%3 is always 0, 1 or 2, so
            // the index stays within this array.
            string[] yxz = { "一", "二", "三" };
            string strYsOrSh;
            // One block for every six source rows, rounded up, with at least one block. 7 rows
            // give (7-1)/2/3+1 = 2 blocks and 6 rows give 1. 0 rows give (-1)/2/3+1 = 1, because
            // C# integer division truncates toward zero, so there is always a block to hold the
            // totals.
            for (int i = 0; i < ((table.Rows.Count) - 1) / 2 / 3 + 1; i++)
            {
                AddNewRow(tableDis, "工程总投资", 1, i);
                AddNewRow(tableDis, "直接费", 2, i);
                AddNewRow(tableDis, "间接费", 3, i);
                AddNewRow(tableDis, "其他工程费", 4, i);
                AddNewRow(tableDis, "预备费", 5, i);
                AddNewRow(tableDis, "维护用房建筑费", 6, i);
                AddNewRow(tableDis, "主要折旧材料费", 7, i);
                AddNewRow(tableDis, "其他折旧材料费", 8, i);
                AddNewRow(tableDis, "工程实际总投资", 9, i);
            }

            // Rows are placed by their position in 序号 order, not by the 费用类别 column. The columns
            // therefore match the totals, which the query below splits by 费用类别, only when the rows
            // alternate budget then audit.
            foreach (DataRow row in table.Rows)
            {
                try
                {
                    // Start of the block for this source row. Example with totalIndex 0: index 5
                    // gives block 5/2/3 = 0, so curIndex is 0, and because 5 is odd the column is
                    // 项目三审计 (5/2%3 = 2). Index 6 gives curIndex 9 and the column 项目一预算.
                    curIndex = totalIndex + index / 2 / 3 * 9;
                    DataRow r = tableDis.Rows[curIndex];
                    strYsOrSh = "";
                    if (index % 2 == 0)
                    {
                        strYsOrSh = "项目" + yxz[index / 2 % 3] + "预算";
                    }
                    else
                    {
                        strYsOrSh = "项目" + yxz[index / 2 % 3] + "审计";
                    }

                    // The nine amounts go down the block in the same order as the heading rows
                    // added by AddNewRow, so the two lists must stay in step.
                    tableDis.Rows[curIndex][strYsOrSh] = Utility.GetDecimalString(row["工程总投资"], "F02");
                    tableDis.Rows[curIndex + 1][strYsOrSh] = Utility.GetDecimalString(row["直接费"], "F02");
                    tableDis.Rows[curIndex + 2][strYsOrSh] = Utility.GetDecimalString(row["间接费"], "F02");
                    tableDis.Rows[curIndex + 3][strYsOrSh] = Utility.GetDecimalString(row["其他工程费"], "F02");
                    tableDis.Rows[curIndex + 4][strYsOrSh] = Utility.GetDecimalString(row["预备费"], "F02");
                    tableDis.Rows[curIndex + 5][strYsOrSh] = Utility.GetDecimalString(row["维护用房建筑费"], "F02");
                    tableDis.Rows[curIndex + 6][strYsOrSh] = Utility.GetDecimalString(row["主要折旧材料费"], "F02");
                    tableDis.Rows[curIndex + 7][strYsOrSh] = Utility.GetDecimalString(row["其他折旧材料费"], "F02");
                    tableDis.Rows[curIndex + 8][strYsOrSh] = Utility.GetDecimalString(row["工程实际总投资"], "F02");
                }
                catch (Exception e)
                {
                    // The failure is reported, and index still advances after the catch. Later
                    // rows therefore keep their positions instead of moving into the failed row's
                    // slot.
                    MessageBox.Show(e.Message);
                }
                index++;
            }

            //加入总计
            strSql = "select sum(iif(费用类别='预算金额',工程总投资,0.0)) as 工程总投资预算,sum(iif(费用类别='审计金额',工程总投资,0.0)) as 工程总投资审计, sum(iif(费用类别='预算金额',直接费,0.0)) as 直接费预算,sum(iif(费用类别='审计金额',直接费,0.0)) as 直接费审计, sum(iif(费用类别='预算金额',间接费,0.0)) as 间接费预算,sum(iif(费用类别='审计金额',间接费,0.0)) as 间接费审计, sum(iif(费用类别='预算金额',其他工程费,0.0)) as 其他工程费预算,sum(iif(费用类别='审计金额',其他工程费,0.0)) as 其他工程费审计, sum(iif(费用类别='预算金额',预备费,0.0)) as 预备费预算,sum(iif(费用类别='审计金额',预备费,0.0)) as 预备费审计, sum(iif(费用类别='预算金额',维护用房建筑费,0.0)) as 维护用房建筑费预算,sum(iif(费用类别='审计金额',维护用房建筑费,0.0)) as 维护用房建筑费审计, sum(iif(费用类别='预算金额',主要折旧材料费,0.0)) as 主要折旧材料费预算,sum(iif(费用类别='审计金额',主要折旧材料费,0.0)) as 主要折旧材料费审计, sum(iif(费用类别='预算金额',其他折旧材料费,0.0)) as 其他折旧材料费预算,sum(iif(费用类别='审计金额',其他折旧材料费,0.0)) as 其他折旧材料费审计, sum(iif(费用类别='预算金额',工程实际总投资,0.0)) as 工程实际总投资预算,sum(iif(费用类别='审计金额',工程实际总投资,0.0)) as 工程实际总投资审计  From 工程汇总数据表";
            OleDbDataReader r1 = GetProjectReader(strSql, null);
            try
            {
                // len is the first row of the last block, because the new rows follow the deleted
                // ones and the final nine entries of Rows form the last block. Example: 4 old rows
                // and 2 blocks give Rows.Count 22 and len 13, which is 4 + 9.
                len = tableDis.Rows.Count - 9;
                if (r1.Read())
                {
                    // 总计预算 receives the sums of rows whose 费用类别 is 预算金额, in the block's heading
                    // order.
                    tableDis.Rows[len]["总计预算"] = Utility.GetDecimalString(r1["工程总投资预算"], "F02");
                    tableDis.Rows[len + 1]["总计预算"] = Utility.GetDecimalString(r1["直接费预算"], "F02");
                    tableDis.Rows[len + 2]["总计预算"] = Utility.GetDecimalString(r1["间接费预算"], "F02");
                    tableDis.Rows[len + 3]["总计预算"] = Utility.GetDecimalString(r1["其他工程费预算"], "F02");
                    tableDis.Rows[len + 4]["总计预算"] = Utility.GetDecimalString(r1["预备费预算"], "F02");
                    tableDis.Rows[len + 5]["总计预算"] = Utility.GetDecimalString(r1["维护用房建筑费预算"], "F02");
                    tableDis.Rows[len + 6]["总计预算"] = Utility.GetDecimalString(r1["主要折旧材料费预算"], "F02");
                    tableDis.Rows[len + 7]["总计预算"] = Utility.GetDecimalString(r1["其他折旧材料费预算"], "F02");
                    tableDis.Rows[len + 8]["总计预算"] = Utility.GetDecimalString(r1["工程实际总投资预算"], "F02");

                    // 总计审核 receives the 审计金额 sums. Any exception in this block is swallowed, so
                    // the totals may be only partly written when the save runs.
                    tableDis.Rows[len]["总计审核"] = Utility.GetDecimalString(r1["工程总投资审计"], "F02");
                    tableDis.Rows[len + 1]["总计审核"] = Utility.GetDecimalString(r1["直接费审计"], "F02");
                    tableDis.Rows[len + 2]["总计审核"] = Utility.GetDecimalString(r1["间接费审计"], "F02");
                    tableDis.Rows[len + 3]["总计审核"] = Utility.GetDecimalString(r1["其他工程费审计"], "F02");
                    tableDis.Rows[len + 4]["总计审核"] = Utility.GetDecimalString(r1["预备费审计"], "F02");
                    tableDis.Rows[len + 5]["总计审核"] = Utility.GetDecimalString(r1["维护用房建筑费审计"], "F02");
                    tableDis.Rows[len + 6]["总计审核"] = Utility.GetDecimalString(r1["主要折旧材料费审计"], "F02");
                    tableDis.Rows[len + 7]["总计审核"] = Utility.GetDecimalString(r1["其他折旧材料费审计"], "F02");
                    tableDis.Rows[len + 8]["总计审核"] = Utility.GetDecimalString(r1["工程实际总投资审计"], "F02");
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                r1.Close();
            }

            // Saved as in TreatHZTable: the deletes of the old rows and the inserts of the new
            // ones commit together or roll back together.
            OleDbTransaction trans = Tool.ConnectionProject.BeginTransaction();
            adapterDis.SelectCommand.Transaction = trans;
            try
            {
                OleDbCommandBuilder builder = new OleDbCommandBuilder(adapterDis);
                adapterDis.Update(tableDis);
                trans.Commit();
            }
            catch (Exception e)
            {
                // The same code 122 and message as in TreatHZTable are shown, so the error form
                // alone does not tell the two saves apart.
                trans.Rollback();
                CommonForm.ShowExceptionInfoForm(122, "工程汇总数据表更新显示数据出错！", e.Message);
                return false;
            }
            return true;
        }
    }
}
