/*
 * Builds the 表四甲 device display rows and their fee totals for the current project, and records the
 * totals as per-project variables in GlobalVariant.g_variantList keyed by m_nCurrentSPID.
 * TreatTable4DeviceO reads segment, device and accessory rows, plus material rows for 需安设备. It
 * deletes the project's old display rows, rebuilds numbered subtotal, discount, fee and total
 * lines in memory, writes them back and stores the grand total. It joins m_trans when that is set;
 * otherwise it begins, commits or rolls back its own transaction. The UpdateTable4 wrappers pick a
 * device kind or material table, and most material wrappers then recombine 国内主要材料费.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using LANBERIO;
using NorvaNia;
using System.Data.OleDb;
using System.Collections;
namespace brareria.LantaNor
{
    public partial class TableTreatCls
    {
        /// <summary>
        /// Rebuilds one device display table for the current project and returns true; failures
        /// surface as exceptions instead. deviceType selects the row of 设备安装类别表 whose ID feeds the
        /// queries. displayTableName is the table that is cleared and refilled, and feeName is the
        /// variable that receives the grand total. "回收设备" suppresses subtotal, discount and fee
        /// lines and totals on the pre-discount base. "需安设备" also lists each segment's main
        /// materials with their own fee lines.
        /// </summary>
        private bool TreatTable4DeviceO(String deviceType, String displayTableName, String feeName)
        {
            // The two flags are exclusive. Every other device kind leaves both false and gets the
            // ordinary device layout with fee lines.
            bool bIsHS = (deviceType.Equals("回收设备"));
            bool bIsXA = (!bIsHS && deviceType.Equals("需安设备"));
            // Only the ration connection is opened on demand here; the project connection used for
            // the transaction below is not opened by this method.
            if (Tool.ConnectionRation.State != System.Data.ConnectionState.Open)
                Tool.OpenRationConnection();
            OleDbCommand sqlCmd = Tool.GetRationCommand("Select ID From 设备安装类别表 Where 设备类别描述 = ?");
            sqlCmd.Parameters.AddWithValue("@设备类别描述", deviceType);
            int deviceID = 0;
            try
            {
                // Convert.ToInt32 turns a null scalar (no matching row) into 0. Any exception is
                // rethrown as a new one that carries the original message after a newline.
                deviceID = Convert.ToInt32(sqlCmd.ExecuteScalar());
            }
            catch (Exception ex)
            {
                throw new Exception("设备安装类别表受损！请重新安装概预算系统！" + "\n" + ex.Message);
            }

            // The stored templates are formatted with {0} = current project ID and {1} = device
            // category ID. str0 fills the segment table t1, str1 the device rows t2 (grouped by
            // 段ID), and str2 the accessory rows t5 (linked by 设备ID).
            string str0 = string.Format(Tool.GetString(17), m_nCurrentSPID, deviceID);
            string str1 = string.Format(Tool.GetString(18), m_nCurrentSPID, deviceID);
            string str2 = string.Format(Tool.GetString(19), m_nCurrentSPID, deviceID);
            if (Utility.Has设备物资编码)
            {
                // Substring(7) drops seven characters, the length of "Select ", so "Select a,b"
                // becomes "Select 国标编码,a,b". This relies on str1 starting with exactly that
                // prefix.
                str1 = "Select 国标编码," + str1.Substring(7);
            }
            OleDbDataAdapter d1 = Tool.GetProjectDataAdapter(str0);
            DataTable t1 = new DataTable("TAB");
            OleDbDataAdapter d2 = Tool.GetProjectDataAdapter(str1);
            DataTable t2 = new DataTable("TAB");

            // trans is either the caller's m_trans or a transaction begun here. Only the latter is
            // committed or rolled back by this method.
            OleDbTransaction trans = null;
            // The delete and every read below run on trans. The refill therefore sees the table
            // after the delete, and a rollback restores the old rows.
            OleDbCommand sqlCmdDel = Tool.GetProjectCommand(string.Format("Delete From {0} Where 单项工程ID={1}", displayTableName, m_nCurrentSPID));
            // t3 is filled after the delete with the same project filter, so it arrives without
            // rows and serves as the typed target for the new lines written at the end.
            OleDbDataAdapter d3 = Tool.GetProjectDataAdapter(string.Format("Select * From {0} Where  单项工程ID = {1}", displayTableName, m_nCurrentSPID));
            DataTable t3 = new DataTable("TAB");

            OleDbDataAdapter d5 = Tool.GetProjectDataAdapter(str2);
            DataTable t5 = new DataTable();

            // These hold the grand-total discount string and its description line, both read from
            // the first segment row.
            string strBeYHMFHJ = "";
            string strBeYHMFHJYHXS = "";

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
                sqlCmdDel.Transaction = trans;
                sqlCmdDel.ExecuteNonQuery();

                d3.SelectCommand.Transaction = trans;
                d1.SelectCommand.Transaction = trans;
                d2.SelectCommand.Transaction = trans;
                d3.Fill(t3);
                d2.Fill(t2);
                d1.Fill(t1);

                d5.SelectCommand.Transaction = trans;
                d5.Fill(t5);

                // Rows[0] throws when no segment rows exist. That exception reaches the catch
                // below, which rolls back an own transaction and rethrows.
                strBeYHMFHJ = t1.Rows[0]["设备段合计后优惠"].ToString();
                strBeYHMFHJYHXS = t1.Rows[0]["设备段合计后优惠描述"].ToString();
                DataTable tb3 = null;
                if (bIsXA)
                {
                    // The material-to-device variable is recorded as 0 before any material section
                    // is processed. It is written again with a sum near the end only when material
                    // sections were produced.
                    GlobalVariant.g_variantList.Add("国内主要材料费转设备", new decimal(0), DataType.Decimal, m_nCurrentSPID);

                    tb3 = new DataTable();
                    // tb3 holds the 需安设备 material rows from template 21, formatted with the same
                    // project and category IDs. Its rows are later filtered by 段ID, 材料段ID, 材料类别
                    // and 材料主类.
                    string str02 = string.Format(Tool.GetString(21), m_nCurrentSPID, deviceID);
                    OleDbDataAdapter da02 = Tool.GetProjectDataAdapter(str02);
                    da02.SelectCommand.Transaction = trans;
                    da02.Fill(tb3);
                    DoUnitConstraint(tb3, "数量", 0);
                }
                DoUnitConstraint(t2, "数量", 2);
                // nCount numbers the "(n)" calculation lines across all segments, and nCount2 is
                // the sequence number of listed device and material rows. nCount3 numbers the
                // material "小 计 (n)" lines. end02 remembers a per-segment total line that may be
                // deleted later. arrSP collects one fee object per device segment and per material
                // section, arrSPBF collects only the material ones, and arrPre collects the
                // heading rows.
                int nCount = 1;
                int nCount2 = 1;
                int nCount3 = 1;
                DataRow end02 = null;
                ArrayList arrSP = new ArrayList();
                ArrayList arrSPBF = new ArrayList();
                ArrayList arrPre = new ArrayList();
                foreach (DataRow rowT1 in t1.Rows)
                {
                    // This segment's devices are taken in 输出顺序 then ID order, and each segment
                    // gets a fresh Table4ZCFee accumulator.
                    DataRow[] rs = t2.Select(String.Format("段ID={0}", rowT1["ID"]), "输出顺序,ID", DataViewRowState.CurrentRows);
                    Table4ZCFee fee = new Table4ZCFee();
                    // A heading line is added only when 显示段标题 is true and 描述 is non-empty. arrPre
                    // counts these so the final write can tell whether anything beyond headings
                    // was produced.
                    if (Convert.ToBoolean(rowT1["显示段标题"]))
                    {
                        string str = rowT1["描述"].ToString();
                        str.Trim();
                        if (str.Length > 0)
                        {
                            arrPre.Add(InsertOneLineToTable4(t3, m_nCurrentSPID, 0, str, "", "", new decimal(0), new decimal(0), new decimal(0), ""));
                        }
                    }
                    foreach (DataRow row2 in rs)
                    {
                        // Each device row gets the next sequence number, and its accessories from
                        // t5 follow it with number 0.
                        AddDeviceDisplayNewRow(t3, row2, nCount2);
                        try
                        {
                            // A 合价 that is empty or not a decimal is skipped by the empty catch
                            // and adds nothing to the pre-discount base.
                            fee.PreDiscountBase += decimal.Parse(row2["合价"].ToString());
                        }
                        catch (Exception)
                        {

                        }
                        nCount2++;
                        DataRow[] fss = t5.Select("设备ID=" + row2["ID"], "输出顺序,ID");
                        foreach (DataRow row5 in fss)
                        {
                            AddDeviceDisplayNewRow(t3, row5, 0);
                        }
                    }
                    // nQCount is the first calculation line that the segment total sums from; it
                    // moves to the discount line when one is written.
                    int nQCount = nCount;
                    int nECount = 0;
                    if (rs.Length > 0)
                    {
                        // Fee lines are built only for segments that listed at least one device.
                        // CalDeviceYHXS is given the segment row before any fee amount is read.
                        fee.CalDeviceYHXS(rowT1);

                        if (!bIsHS)
                            InsertOneLineToTable4(t3, m_nCurrentSPID, 0, string.Format("({0}).小计", nCount), "", "", 0, new decimal(0), fee.PreDiscountBase, "");

                        // strLast names the line that the fee formulas multiply: the 小计 line, or
                        // the discount line when there is one. With a discount and a supply fee
                        // the lines read "(1).小计", "(2).对(1)优惠计算:…", "(3).供销部门手续费: (2)×rate",
                        // leaving nCount at 4.
                        string strLast = string.Format("({0})", nCount);
                        nCount++;
                        if (fee.m_strYHXS.Length > 0 && !bIsHS)
                        {
                            nQCount = nCount;
                            string str = string.Format("({0}).对({2})优惠计算:{1}", nCount, fee.m_strYHXSDesc, nCount - 1);
                            InsertOneLineToTable4(t3, m_nCurrentSPID, 0, str, "", "", 0, new decimal(0), fee.DiscountedBase, "");
                            strLast = string.Format("({0})", nCount);
                            nCount++;
                        }

                        // Each of the five fee lines appears only when its amount is non-zero and
                        // the kind is not 回收设备, and takes the next number. Replace材料四费名称 adjusts
                        // every label except 设备运杂费, which is inserted as built.
                        if (fee.SupplyFee != 0 && !bIsHS)
                        {
                            string strGX = string.Format("({0}).供销部门手续费: {2}×{1}", nCount, Get四费字符(rowT1["供销部门手续费费率"]), strLast);
                            Replace材料四费名称(ref strGX, "供销部门手续费");
                            InsertOneLineToTable4(t3, m_nCurrentSPID, 0, strGX, "", "", 0, new decimal(0), fee.SupplyFee, "");
                            nCount++;
                        }
                        if (fee.PackagingFee != 0 && !bIsHS)
                        {
                            string strBZ = string.Format("({0}).包装费: {2}×{1}", nCount, Get四费字符(rowT1["包装费费率"]), strLast);
                            Replace材料四费名称(ref strBZ, "包装费");
                            InsertOneLineToTable4(t3, m_nCurrentSPID, 0, strBZ, "", "", 0, new decimal(0), fee.PackagingFee, "");
                            nCount++;
                        }
                        if (fee.FiberFreightFee != 0 && !bIsHS)
                        {
                            string strYZGL = string.Format("({0}).设备运杂费: {2}×{1}", nCount, Get四费字符(rowT1["运杂费费率"]), strLast);
                            InsertOneLineToTable4(t3, m_nCurrentSPID, 0, strYZGL, "", "", 0, new decimal(0), fee.FiberFreightFee, "");
                            nCount++;
                        }
                        if (fee.PurchaseFee != 0 && !bIsHS)
                        {
                            string strCG = string.Format("({0}).采购及保管费: {2}×{1}", nCount, Get四费字符(rowT1["采购及保管费费率"]), strLast);
                            Replace材料四费名称(ref strCG, "采购及保管费");
                            InsertOneLineToTable4(t3, m_nCurrentSPID, 0, strCG, "", "", 0, new decimal(0), fee.PurchaseFee, "");
                            nCount++;
                        }
                        if (fee.TransportInsuranceFee != 0 && !bIsHS)
                        {
                            string strYS = string.Format("({0}).运输保险费: {2}×{1}", nCount, Get四费字符(rowT1["运输保险费费率"]), strLast);
                            Replace材料四费名称(ref strYS, "运输保险费");
                            InsertOneLineToTable4(t3, m_nCurrentSPID, 0, strYS, "", "", 0, new decimal(0), fee.TransportInsuranceFee, "");
                            nCount++;
                        }

                        // GetHJString gets the segment's first and last calculation numbers and
                        // its 1-based position among all entries. With no discount and two fees
                        // starting at 1 this is (1, 3, k); with a discount and one fee it is (2,
                        // 3, k).
                        fee.GetHJString(nQCount, nCount - 1, arrSP.Count + 1);
                        // A per-segment total is written only when there are several segments or
                        // the kind is 需安设备, whose material sections add further entries.
                        if (t1.Rows.Count > 1 || bIsXA)
                        {
                            if (!bIsHS)
                            {
                                // end02 keeps this line so it can be deleted if it turns out to be
                                // the only entry. A differing after-discount total adds a second
                                // line and clears end02, so neither line is deleted.
                                end02 = InsertOneLineToTable4(t3, m_nCurrentSPID, 0, fee.m_strXH, "", "", new decimal(0), new decimal(0), fee.Total, "");
                                if (fee.Total != fee.TotalAfterDiscount)
                                {
                                    end02 = null;
                                    InsertOneLineToTable4(t3, m_nCurrentSPID, 0, fee.m_strAfYHXSDesc, "", "", new decimal(0), new decimal(0), fee.TotalAfterDiscount, "");
                                }
                            }
                            else
                            {
                                // For 回收设备 the segment total is the pre-discount base, and the
                                // line is never a candidate for deletion.
                                InsertOneLineToTable4(t3, m_nCurrentSPID, 0, fee.m_strXH, "", "", 0, new decimal(0), fee.PreDiscountBase, "");
                            }
                        }
                        arrSP.Add(fee);
                        nECount++;
                    }
                    // For 需安设备 each segment is followed by its main materials, grouped by material
                    // section (rows of tw) and then by 材料主类.
                    if (bIsXA)
                    {
                        rs = tb3.Select(string.Format("段ID={0}", rowT1["ID"] ), "材料类别,材料主类", 
                            DataViewRowState.CurrentRows);
                        ArrayList list4 = new ArrayList();
                        ArrayList list5 = new ArrayList();
                        // list4 and list5 collect the distinct 材料类别 and 材料主类 values in first-seen
                        // order.
                        foreach ( DataRow ttrow in rs )
                        {
                            int nType = (int)ttrow["材料类别"];
                            if (!list4.Contains(nType))
                            {
                                list4.Add(nType);
                            }
                            nType = (int)ttrow["材料主类"];
                            if (!list5.Contains(nType))
                            {
                                list5.Add(nType);
                            }
                        }
                        if (list5.Count > 0)
                        {
                            // The 材料主类 list is filtered and reordered to the row order of template
                            // 20's table in the ration database, so only main types present there
                            // are processed.
                            OleDbDataAdapter da01 = Tool.GetRationDataAdapter(Tool.GetString(20));
                            DataTable tb1 = new DataTable("TAB");
                            da01.Fill(tb1);
                            ArrayList list2 = new ArrayList();
                            foreach (DataRow rtb1 in tb1.Rows)
                            {
                                if (list5.Contains(rtb1["ID"]))
                                {
                                    list2.Add(rtb1["ID"]);
                                }
                            }
                            list5 = list2;
                        }
                        ArrayList list = new ArrayList();
                        // There is one pass per distinct 材料类别. Its sections come from 单项工程材料分段表
                        // where 主要材料 equals that value, in 序号, ID order.
                        foreach (int nType in list4)
                        {
                            string strCW = string.Format("Select * From 单项工程材料分段表 Where 单项工程ID = {0} And 主要材料 = {1} Order by 序号,ID", m_nCurrentSPID, nType);
                            DataTable tw = new DataTable("TAB");
                            OleDbDataAdapter daw = Tool.GetProjectDataAdapter(strCW);
                            daw.SelectCommand.Transaction = trans;
                            daw.Fill(tw);
                            // lst maps a 材料主类 to the number of its latest "小 计" line, which the
                            // freight lines cite. nBackCount is the first subtotal number of this
                            // 材料类别 pass, used for the "合计[小计…]" range. Both are set once per pass,
                            // not per section.
                            SortedList lst = new SortedList();
                            int nBackCount = nCount3;
                            foreach (DataRow tw1 in tw.Rows)
                            {
                                // list3 gathers the non-empty row groups of this section, one per
                                // 材料主类 in list5 order. A section with no rows produces no lines
                                // and no fee entry.
                                ArrayList list3 = new ArrayList();
                                foreach (int nSubType in list5)
                                {
                                    rs = tb3.Select(string.Format("段ID={0} And 材料段ID={1} And 材料类别={2} And 材料主类={3}",
                                        rowT1["ID"], tw1["ID"], nType, nSubType),
                                        "材料主类", DataViewRowState.CurrentRows);
                                    if (rs.Length > 0)
                                        list3.Add(rs);
                                }
                                if (list3.Count == 0)
                                    continue;
                                Table4ZCFee fData = new Table4ZCFee();
                                list.Add(fData);
                                // nYBGSL ends up as the first non-zero 材料来源ID among the section's
                                // rows; it stays 0 if all of them are 0.
                                int nYBGSL = 0;
                                foreach (DataRow[] rsAll in list3)
                                {
                                    decimal dHJ = new decimal(0);
                                    int nYT = 0;
                                    foreach (DataRow rsOne in rsAll)
                                    {
                                        nYT = (int)rsOne["材料主类"];
                                        if (nYBGSL == 0)
                                            nYBGSL = (int)rsOne["材料来源ID"];
                                        decimal dHJ2 = new decimal(0);
                                        try
                                        {
                                            // A DBNull 合价 counts as 0, and a conversion failure is
                                            // ignored the same way.
                                            Object objhj = rsOne["合价"];
                                            if (!(objhj is System.DBNull))
                                                dHJ2 = Convert.ToDecimal(objhj);
                                        }
                                        catch{}
                                        // A row is left out when its 数量 equals the empty string
                                        // and Utility.表四材料表不打印数量为0的项 is set, or likewise for 单价
                                        // with 表四材料表不打印单价为0的项. An omitted row adds nothing to any
                                        // sum.
                                        if (!rsOne["数量"].Equals("") || !Utility.表四材料表不打印数量为0的项)
                                        {
                                            if (!rsOne["单价"].Equals("") || !Utility.表四材料表不打印单价为0的项)
                                            {
                                                AddDeviceDisplayNewRow(t3, rsOne, nCount2);
                                                nCount2++;
                                                fData.PreDiscountBase += dHJ2;
                                                dHJ += dHJ2;
                                                // The amount also goes to one freight bucket chosen
                                                // by 材料主类: 1 SteelFreightFee, 2 CementFreightFee, 3
                                                // WoodFreightFee, 4 PlasticFreightFee, 5
                                                // FiberFreightFee, 6 CableFreightFee. Any other
                                                // value adds to no bucket.
                                                switch (nYT)
                                                {
                                                    case 1:
                                                        fData.SteelFreightFee += dHJ2;
                                                        break;
                                                    case 2:
                                                        fData.CementFreightFee += dHJ2;
                                                        break;
                                                    case 3:
                                                        fData.WoodFreightFee += dHJ2;
                                                        break;
                                                    case 4:
                                                        fData.PlasticFreightFee += dHJ2;
                                                        break;
                                                    case 5:
                                                        fData.FiberFreightFee += dHJ2;
                                                        break;
                                                    case 6:
                                                        fData.CableFreightFee += dHJ2;
                                                        break;
                                                }
                                            }
                                        }
                                    }
                                    // Every group gets a "小 计" line, even when all its rows were
                                    // omitted, and lst records that line's number under the
                                    // group's 材料主类.
                                    lst[nYT] = nCount3;
                                    InsertOneLineToTable4(t3, m_nCurrentSPID, 0, string.Format("  小 计 ({0})", nCount3++), "", "", 0, new decimal(0), dHJ, "");
                                }
                                // A 材料来源ID other than 3, 4 or 6 is treated as 3. For 3 the section
                                // row takes the segment's 供销部门手续费费率, for 6 every column ending in
                                // 费率 is zeroed, and 4 keeps the section's own rates. Only the
                                // in-memory row tw1 is changed, before CalculateDiscount reads it.
                                if (nYBGSL != 3 && nYBGSL != 4 && nYBGSL != 6)
                                    nYBGSL = 3;
                                if (nYBGSL == 3)
                                {
                                    tw1["供销部门手续费费率"] = rowT1["供销部门手续费费率"];
                                }
                                else if (nYBGSL == 6)
                                {
                                    foreach (DataColumn col in tw1.Table.Columns)
                                    {
                                        if (col.ColumnName.EndsWith("费率"))
                                        {
                                            tw1[col] = new decimal(0);
                                        }
                                    }
                                }
                                fData.CalculateDiscount(tw1);
                                // Get相加的数字 receives the first and last subtotal numbers of the
                                // pass, e.g. (1, 3) after subtotals 1 to 3.
                                InsertOneLineToTable4(t3, m_nCurrentSPID, 0, string.Format("({0}).合计[小计{1}]", nCount,
                                    Get相加的数字(nBackCount,nCount3 - 1)), "", "", 0, new decimal(0), fData.PreDiscountBase, "");

                                // Unlike the device lines, nCount is incremented here before each
                                // extra line, and nlast is where the section total starts.
                                // Entering with nCount 3, "(3).合计", "(4).对(3)优惠计算" and a supply
                                // fee "(5)…: (4)×rate" give GetHJString(4, 5, k), and nCount
                                // reaches 6 after the total line.
                                int nlast = nCount;
                                string strLast = string.Format("({0})", nCount);
                                if (fData.m_strYHXS.Length > 0)
                                {
                                    nlast++;
                                    nCount++;
                                    string str = string.Format("({0}).对({1})优惠计算:{2}", nCount, nCount - 1, fData.m_strYHXSDesc);
                                    InsertOneLineToTable4(t3, m_nCurrentSPID, 0, str, "", "", 0, new decimal(0), fData.DiscountedBase, "");
                                    strLast = string.Format("({0})", nCount);
                                }
                                if (fData.SupplyFee != new decimal(0))
                                {
                                    nCount++;
                                    string strGX = string.Format("({0}).供销部门手续费: {2}×{1}", nCount, Get四费字符(tw1["供销部门手续费费率"]), strLast);
                                    Replace材料四费名称(ref strGX, "供销部门手续费");
                                    InsertOneLineToTable4(t3, m_nCurrentSPID, 0, strGX, "", "", 0, new decimal(0), fData.SupplyFee, "");
                                }
                                if (fData.PackagingFee != new decimal(0))
                                {
                                    nCount++;
                                    string strBZ = string.Format("({0}).包装费: {2}×{1}", nCount, Get四费字符(tw1["包装费费率"]), strLast);
                                    Replace材料四费名称(ref strBZ, "包装费");
                                    InsertOneLineToTable4(t3, m_nCurrentSPID, 0, strBZ, "", "", 0, new decimal(0), fData.PackagingFee, "");
                                }
                                if (fData.PurchaseFee != new decimal(0))
                                {
                                    nCount++;
                                    string strCG = string.Format("({0}).采购及保管费: {2}×{1}", nCount, Get四费字符(tw1["采购及保管费费率"]),
                                        strLast);
                                    Replace材料四费名称(ref strCG, "采购及保管费");
                                    InsertOneLineToTable4(t3, m_nCurrentSPID, 0, strCG, "", "", 0, new decimal(0), fData.PurchaseFee, "");
                                }
                                if (fData.TransportInsuranceFee != new decimal(0))
                                {
                                    nCount++;
                                    string strYS = string.Format("({0}).运输保险费: {2}×{1}", nCount, Get四费字符(tw1["运输保险费费率"]),
                                        strLast);
                                    Replace材料四费名称(ref strYS, "运输保险费");
                                    InsertOneLineToTable4(t3, m_nCurrentSPID, 0, strYS, "", "", 0, new decimal(0), fData.TransportInsuranceFee, "");
                                }
                                // Freight lines multiply the rate by the matching "小计(n)" from
                                // lst, or by a plain "小计" when that 材料主类 had no subtotal in this
                                // pass. They are not passed through Replace材料四费名称.
                                if (fData.FiberFreightFee != new decimal(0))
                                {
                                    nCount++;
                                    string strSubTotal = "小计";
                                    if (lst.Contains(5))
                                    {
                                        strSubTotal = string.Format("小计({0})", lst[5]);
                                    }
                                    string strADD = string.Format("({0}).光缆类运杂费: {2}×{1}", nCount, Get四费字符(tw1["光缆类运杂费费率"]),
                                        strSubTotal);
                                    InsertOneLineToTable4(t3, m_nCurrentSPID, 0, strADD, "", "", 0, new decimal(0), fData.FiberFreightFee, "");
                                }
                                if (fData.CableFreightFee != new decimal(0))
                                {
                                    nCount++;
                                    string strSubTotal = "小计";
                                    if (lst.Contains(6))
                                    {
                                        strSubTotal = string.Format("小计({0})", lst[6]);
                                    }
                                    string strADD = string.Format("({0}).电缆类运杂费: {2}×{1}", nCount, Get四费字符(tw1["电缆类运杂费费率"]),
                                        strSubTotal);
                                    InsertOneLineToTable4(t3, m_nCurrentSPID, 0, strADD, "", "", 0, new decimal(0), fData.CableFreightFee, "");
                                }
                                if (fData.SteelFreightFee != new decimal(0))
                                {
                                    nCount++;
                                    string strSubTotal = "小计";
                                    if (lst.Contains(1))
                                    {
                                        strSubTotal = string.Format("小计({0})", lst[1]);
                                    }
                                    string strADD = string.Format("({0}).钢材类运杂费: {2}×{1}", nCount, Get四费字符(tw1["钢材类运杂费费率"]),
                                        strSubTotal);
                                    InsertOneLineToTable4(t3, m_nCurrentSPID, 0, strADD, "", "", 0, new decimal(0), fData.SteelFreightFee, "");
                                }
                                if (fData.PlasticFreightFee != new decimal(0))
                                {
                                    nCount++;
                                    string strSubTotal = "小计";
                                    if (lst.Contains(4))
                                    {
                                        strSubTotal = string.Format("小计({0})", lst[4]);
                                    }
                                    string strADD = string.Format("({0}).塑料类运杂费: {2}×{1}", nCount, Get四费字符(tw1["塑料类运杂费费率"]),
                                       strSubTotal);
                                    InsertOneLineToTable4(t3, m_nCurrentSPID, 0, strADD, "", "", 0, new decimal(0), fData.PlasticFreightFee, "");
                                }
                                if (fData.WoodFreightFee != new decimal(0))
                                {
                                    nCount++;
                                    string strSubTotal = "小计";
                                    if (lst.Contains(3))
                                    {
                                        strSubTotal = string.Format("小计({0})", lst[3]);
                                    }
                                    string strADD = string.Format("({0}).木材类运杂费: {2}×{1}", nCount, Get四费字符(tw1["木材类运杂费费率"]),
                                        strSubTotal);
                                    InsertOneLineToTable4(t3, m_nCurrentSPID, 0, strADD, "", "", 0, new decimal(0), fData.WoodFreightFee, "");
                                }
                                if (fData.CementFreightFee != new decimal(0))
                                {
                                    nCount++;
                                    string strSubTotal = "小计";
                                    if (lst.Contains(2))
                                    {
                                        strSubTotal = string.Format("小计({0})", lst[2]);
                                    }
                                    string strADD = string.Format("({0}).水泥类运杂费: {2}×{1}", nCount, Get四费字符(tw1["水泥类运杂费费率"]),
                                        strSubTotal);
                                    InsertOneLineToTable4(t3, m_nCurrentSPID, 0, strADD, "", "", 0, new decimal(0), fData.CementFreightFee, "");
                                }
                                // The section total line is always written here, unlike in the
                                // device branch, and the section is recorded in both arrSP and
                                // arrSPBF.
                                fData.GetHJString(nlast, nCount, arrSP.Count + 1);

                                InsertOneLineToTable4(t3, m_nCurrentSPID, 0, fData.m_strXH, "", "", 0, new decimal(0), fData.Total, "");
                                nCount++;

                                nECount++;

                                arrSP.Add(fData);

                                arrSPBF.Add(fData);                                

                            }//end foreach
                        }
                    }

                }
                // With at most one entry overall, a kept per-segment total line would repeat the
                // grand total, so it is marked deleted in t3.
                if (arrSP.Count <= 1)
                {
                    if (end02 != null)
                        end02.Delete();
                }

                {
                    decimal dHJ = new decimal(0);
                    // With several entries the grand total sums each TotalAfterDiscount, or
                    // PreDiscountBase for 回收设备, and the label spans the first and last entries'
                    // m_strHJ joined by "～".
                    if (arrSP.Count > 1)
                    {
                        foreach (Table4ZCFee fss in arrSP)
                        {
                            if (!bIsHS)
                            {
                                dHJ += fss.TotalAfterDiscount;
                            }
                            else
                            {
                                dHJ += fss.PreDiscountBase;
                            }
                        }
                        string str = ((Table4ZCFee)arrSP[0]).m_strHJ + "～" + ((Table4ZCFee)arrSP[arrSP.Count - 1]).m_strHJ;
                        InsertOneLineToTable4(t3, m_nCurrentSPID, 0, "总 计[" + str + "]", "", "", new decimal(0), new decimal(0), dHJ, "");
                        // An invalid 设备段合计后优惠 string shows a warning and leaves the total
                        // unchanged. A valid one that changes the total adds a line with
                        // 设备段合计后优惠描述 and replaces dHJ.
                        if (!ParseYHText.ParseYHString(strBeYHMFHJ, dHJ))
                        {
                            MessageBox.Show("设备总计优惠字符串\"" + strBeYHMFHJ + "\"不符合规则！请修改！本次计算将不考虑优惠系数设置！", GlobalVariant.TitleString, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        else
                        {
                            decimal dHJ3 = ParseYHText.CalYHData(strBeYHMFHJ, dHJ);
                            if (dHJ3 != dHJ)
                            {
                                InsertOneLineToTable4(t3, m_nCurrentSPID, 0, strBeYHMFHJYHXS, "", "", new decimal(0), new decimal(0), dHJ3, "");
                                dHJ = dHJ3;
                            }
                        }
                    }
                    else if (arrSP.Count == 1)
                    {
                        // A single 回收设备 entry gets no 总 计 line, and its total is the pre-discount
                        // base. With no entries at all, dHJ stays 0.
                        if (!bIsHS)
                        {
                            dHJ = ((Table4ZCFee)arrSP[0]).TotalAfterDiscount;
                            InsertOneLineToTable4(t3, m_nCurrentSPID, 0, "总 计", "", "", new decimal(0), new decimal(0), dHJ, "");
                            if (!ParseYHText.ParseYHString(strBeYHMFHJ, dHJ))
                            {
                                MessageBox.Show("设备总计优惠字符串\"" + strBeYHMFHJ + "\"不符合规则！请修改！本次计算将不考虑优惠系数设置！", GlobalVariant.TitleString, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                            else
                            {
                                decimal dHJ3 = ParseYHText.CalYHData(strBeYHMFHJ, dHJ);
                                if (dHJ3 != dHJ)
                                {
                                    InsertOneLineToTable4(t3, m_nCurrentSPID, 0, strBeYHMFHJYHXS, "", "", new decimal(0), new decimal(0), dHJ3, "");
                                    dHJ = dHJ3;
                                }
                            }
                        }
                        else
                        {
                            dHJ = ((Table4ZCFee)arrSP[0]).PreDiscountBase;
                        }
                    }

                    {
                        // The after-discount totals of the material sections are summed into
                        // 国内主要材料费转设备; they also remain part of dHJ.
                        if (arrSPBF.Count > 0)
                        {
                            decimal dHJ2 = 0;
                            foreach (Table4ZCFee fe in arrSPBF)
                            {
                                dHJ2 += fe.TotalAfterDiscount;
                            }
                            GlobalVariant.g_variantList.Add("国内主要材料费转设备", dHJ2, DataType.Decimal, m_nCurrentSPID);
                        }
                    }

                    // feeName receives the final total, including any grand-total discount.
                    GlobalVariant.g_variantList.Add(feeName, dHJ, DataType.Decimal, m_nCurrentSPID);
                    // Rows are written only when t3 holds more than the heading lines. The write
                    // runs on trans, with ID as the auto-increment key field.
                    if (t3.Rows.Count > arrPre.Count)
                    {
                        LANBERIO.OleDbCommandGenerator gnr02 = new LANBERIO.OleDbCommandGenerator(t3, displayTableName);
                        gnr02.AutoIncField = "ID";
                        gnr02.SetAutoIncFieldAsPKField();
                        gnr02.Execute(trans,false, false, false);
                    }

                    // Only an own transaction is committed; a caller-supplied m_trans is left for
                    // the caller to finish.
                    if (m_trans == null)
                    {
                        trans.Commit();
                    }
                }
            }
            catch (Exception ex)
            {
                // Rollback likewise applies only to an own transaction. With m_trans the exception
                // is simply rethrown, and the caller decides.
                if (trans != null)
                {
                    if (m_trans == null)
                    {
                        trans.Rollback();
                    }
                }
                throw ex;
            }
            return true;
        }
        /// <summary>
        /// Returns true without touching anything when GlobalVariant.m_bStandardGYS is false;
        /// otherwise it returns TreatTable4DeviceO's result for 需安设备, which writes 国内需要安装设备费.
        /// </summary>
        private bool UpdateTable4XA()
        {
            if (GlobalVariant.m_bStandardGYS)
            {
                return TreatTable4DeviceO("需安设备", "表四甲需安设备显示表", "国内需要安装设备费");
            }
            return true;
        }
        /// <summary>
        /// Same pattern for 不需安设备, writing 国内不需要安装设备费.
        /// </summary>
        private bool UpdateTable4BXA()
        {
            if (GlobalVariant.m_bStandardGYS)
            {
                return TreatTable4DeviceO("不需安设备", "表四甲不需安设备显示表", "国内不需要安装设备费");
            }
            return true;
        }
        /// <summary>
        /// Same pattern for 备品备件, writing 国内备品备件设备费.
        /// </summary>
        private bool UpdateTable4BPBJ()
        {
            if (GlobalVariant.m_bStandardGYS)
            {
                return TreatTable4DeviceO("备品备件", "表四甲备品备件显示表", "国内备品备件设备费");
            }
            return true;
        }
        /// <summary>
        /// Same pattern for 维护设备, using the 表四甲维护器具显示表 table and writing 国内维护设备费.
        /// </summary>
        private bool UpdateTable4WH()
        {
            if (GlobalVariant.m_bStandardGYS)
            {
                return TreatTable4DeviceO("维护设备", "表四甲维护器具显示表", "国内维护设备费");
            }
            return true;
        }
        /// <summary>
        /// Same pattern for 设备明细, writing 国内设备明细费.
        /// </summary>
        private bool UpdateTable4MX()
        {
            if (GlobalVariant.m_bStandardGYS)
            {
                return TreatTable4DeviceO("设备明细", "表四甲设备明细显示表", "国内设备明细费");
            }
            return true;
        }
        /// <summary>
        /// Adds name for this project with value 0 only when Find reports it absent, so an existing
        /// value is kept.
        /// </summary>
        private void DoCheckVariant(string name, DataType ttype, int nSPID)
        {
            if (!GlobalVariant.g_variantList.Find(name, nSPID))
            {
                GlobalVariant.g_variantList.Add(name, 0, ttype, nSPID);
            }
        }
        /// <summary>
        /// Ensures 13 per-project variables exist so later reads find them: 国内主要材料费转设备, plus the
        /// fee, 考虑税率 and 仅计算不考虑税率部分 variables for each of 利库, 实际主要, 局供 and 自筹.
        /// </summary>
        private void DoCheckPreVariantOfMaterial()
        {
            DoCheckVariant("国内主要材料费转设备", DataType.Decimal, m_nCurrentSPID);

            DoCheckVariant("国内利库材料费", DataType.Decimal, m_nCurrentSPID);
            DoCheckVariant("国内利库材料费考虑税率", DataType.Decimal, m_nCurrentSPID);
            DoCheckVariant("国内利库材料仅计算不考虑税率部分", DataType.Decimal, m_nCurrentSPID);

            DoCheckVariant("国内实际主要材料费", DataType.Decimal, m_nCurrentSPID);
            DoCheckVariant("国内实际主要材料费考虑税率", DataType.Decimal, m_nCurrentSPID);
            DoCheckVariant("国内实际主要材料仅计算不考虑税率部分", DataType.Decimal, m_nCurrentSPID);

            DoCheckVariant("国内局供材料费", DataType.Decimal, m_nCurrentSPID);
            DoCheckVariant("国内局供材料费考虑税率", DataType.Decimal, m_nCurrentSPID);
            DoCheckVariant("国内局供材料仅计算不考虑税率部分", DataType.Decimal, m_nCurrentSPID);

            DoCheckVariant("国内自筹材料费", DataType.Decimal, m_nCurrentSPID);
            DoCheckVariant("国内自筹材料费考虑税率", DataType.Decimal, m_nCurrentSPID);
            DoCheckVariant("国内自筹材料仅计算不考虑税率部分", DataType.Decimal, m_nCurrentSPID);
        }
        /// <summary>
        /// 国内主要材料费 is 国内实际主要材料费 plus each of 利库, 局供 and 自筹 whose Utility …计入主材费 flag is set. For
        /// example, 实际 1000, 利库 200 with its flag on and 局供 300 with its flag off give 1200. The
        /// two tax-related companions copy only the 实际 values.
        /// </summary>
        private void Table4主材合并操作()
        {
            GlobalVariant.g_variantList.Add("国内主要材料费",
                   GlobalVariant.g_variantList.GetDecimalValue("国内实际主要材料费", m_nCurrentSPID) +
                   ((Utility.利库材料费计入主材费) ? GlobalVariant.g_variantList.GetDecimalValue("国内利库材料费", m_nCurrentSPID) : 0) +
                   ((Utility.局供材料费计入主材费) ? GlobalVariant.g_variantList.GetDecimalValue("国内局供材料费", m_nCurrentSPID) : 0) +
                   ((Utility.自筹材料费计入主材费) ? GlobalVariant.g_variantList.GetDecimalValue("国内自筹材料费", m_nCurrentSPID) : 0)

                   , DataType.Decimal, m_nCurrentSPID);

            GlobalVariant.g_variantList.Add("国内主要材料费考虑税率",
                GlobalVariant.g_variantList.GetDecimalValue("国内实际主要材料费考虑税率", m_nCurrentSPID), DataType.Decimal, m_nCurrentSPID);

            GlobalVariant.g_variantList.Add("国内主要材料仅计算不考虑税率部分",
                GlobalVariant.g_variantList.GetDecimalValue("国内实际主要材料仅计算不考虑税率部分", m_nCurrentSPID), DataType.Decimal, m_nCurrentSPID);
        }
        /// <summary>
        /// 国外主要材料费 is added as 0 only if missing. The three computations are chained with
        /// &amp;&amp;, so a false result skips the rest, but Table4主材合并操作 still runs either way.
        /// </summary>
        private bool UpdateTable4ZC()
        {
            if (!GlobalVariant.g_variantList.Find("国外主要材料费", m_nCurrentSPID))
            {
                GlobalVariant.g_variantList.Add("国外主要材料费", 0, DataType.Decimal, m_nCurrentSPID);
            }
            DoCheckPreVariantOfMaterial();
            bool bReturn = UpdateTable4Material("表四甲主要材料显示表", 1, "国内实际主要材料费");
            bReturn = bReturn && UpdateTable4Material("表四甲主要材料显示表", 1, "国内实际主要材料费考虑税率", true);
            bReturn = bReturn && UpdateTable4Material000(1, "国内实际主要材料仅计算不考虑税率部分");
            Table4主材合并操作();
            return bReturn;
        }
        /// <summary>
        /// Same setup for the 利库 table: only its own fee is computed, then the combined material
        /// fee is rebuilt.
        /// </summary>
        private bool UpdateTable4ZCLib()
        {
            if (!GlobalVariant.g_variantList.Find("国外主要材料费", m_nCurrentSPID))
            {
                GlobalVariant.g_variantList.Add("国外主要材料费", 0, DataType.Decimal, m_nCurrentSPID);
            }
            DoCheckPreVariantOfMaterial();
            bool bReturn = UpdateTable4Material("表四甲利库材料显示表", 4, "国内利库材料费");
            Table4主材合并操作();
            return bReturn;
        }
        /// <summary>
        /// Unlike the other material wrappers, this one neither creates missing variables nor
        /// recombines 国内主要材料费.
        /// </summary>
        private bool UpdateTable4ZCOld()
        {
            return UpdateTable4Material003("表四甲利旧材料显示表", 3, "国内利旧材料费");
        }
        /// <summary>
        /// Same setup for the 局供 table, followed by the recombination.
        /// </summary>
        private bool UpdateTable4ZCJG()
        {
            if (!GlobalVariant.g_variantList.Find("国外主要材料费", m_nCurrentSPID))
            {
                GlobalVariant.g_variantList.Add("国外主要材料费", 0, DataType.Decimal, m_nCurrentSPID);
            }
            DoCheckPreVariantOfMaterial();
            bool bReturn = UpdateTable4Material("表四甲局供材料显示表", 5, "国内局供材料费");
            Table4主材合并操作();
            return bReturn;
        }
        /// <summary>
        /// Same setup for the 自筹 table, followed by the recombination.
        /// </summary>
        private bool UpdateTable4ZCZC()
        {
            if (!GlobalVariant.g_variantList.Find("国外主要材料费", m_nCurrentSPID))
            {
                GlobalVariant.g_variantList.Add("国外主要材料费", 0, DataType.Decimal, m_nCurrentSPID);
            }
            DoCheckPreVariantOfMaterial();
            bool bReturn = UpdateTable4Material("表四甲自筹材料显示表", 6, "国内自筹材料费");
            Table4主材合并操作();
            return bReturn;
        }
    }
}
