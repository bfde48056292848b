/*
 * Merges the edited material, machine and apparatus working tables for one single-project ID into
 * the stored quantity tables, inside the caller's OleDb transaction. Each save method gathers the
 * working rows that were added, deleted or modified in a tracked column. It then loads the
 * project's stored rows, deletes every stored row in each affected group and rebuilds that group
 * as one merged row with CopyMaterial or CopyMachine. Material saving also recalculates derived
 * totals and amounts before LANBERIO.OleDbCommandGenerator writes the changes with ID as the
 * auto-increment key.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Collections;
using LANBERIO;
using System.Collections.Specialized;

using NorvaNia;

namespace brareria.LantaNor
{
    /// <summary>
    /// 定额关联数据合并类（合并材料、机械、仪器仪表数量并保存到对应数量表）
    /// </summary>
    public class CombinationOfRationLinkedData
    {
        /// <summary>
        /// Working tables whose RowState values decide what gets saved, so AcceptChanges must not
        /// run on them before a save, or every row reads as Unchanged and nothing is written.
        /// </summary>
        private DataTable m_dtMaterial;
        private DataTable m_dtMachine;
        private DataTable m_dtApparatus;

        /// <summary>
        /// Single-project ID placed into each WHERE clause that loads stored rows.
        /// </summary>
        private int m_nCurrentSPID;
        public CombinationOfRationLinkedData(DataTable dtMaterial, DataTable dtApparatus, DataTable dtMachine, int nSPID)
        {
            m_dtMachine = dtMachine;
            m_dtMaterial = dtMaterial;
            m_dtApparatus = dtApparatus;
            m_nCurrentSPID = nSPID;
        }

        //合并数据
        private void CopyMaterial(DataTable dtMaterial, DataRow[] drs, ArrayList alist)
        {
            // The caller must pass a non-null array; an empty array adds nothing, so a group with
            // no working rows left simply vanishes from the target table.
            if (drs.Length > 0)
            {
                // The descriptive columns and prices come from the group's first row, so a
                // differing 单价 on a later row is ignored.
                DataRow drNew = dtMaterial.NewRow();
                drNew["单项工程ID"] = drs[0]["单项工程ID"];
                drNew["材料编号"] = drs[0]["材料编号"];
                drNew["材料类别"] = drs[0]["材料类别"];
                drNew["材料主类"] = drs[0]["材料主类"];
                drNew["材料名称"] = drs[0]["材料名称"];
                drNew["规格型号"] = drs[0]["规格型号"];
                drNew["单位"] = drs[0]["单位"];
                drNew["段ID"] = drs[0]["段ID"];
                drNew["单价"] = drs[0]["单价"];
                drNew["利库单价"] = drs[0]["利库单价"];
                drNew["材料来源ID"] = drs[0]["材料来源ID"];
                drNew["主要材料"] = drs[0]["主要材料"];
                drNew["总数量"] = drs[0]["总数量"];
                drNew["合价"] = drs[0]["合价"];
                drNew["标志"] = drs[0]["标志"];
                drNew["备注"] = drs[0]["备注"];
                drNew["利库段ID"] = drs[0]["利库段ID"];
                drNew["利旧段ID"] = drs[0]["利旧段ID"];
                drNew["实际总数量"] = drs[0]["实际总数量"];
                drNew["利库数量"] = drs[0]["利库数量"];
                drNew["利库合价"] = drs[0]["利库合价"];
                drNew["利旧数量"] = drs[0]["利旧数量"];
                drNew["局供单价"] = drs[0]["局供单价"];
                drNew["局供数量"] = drs[0]["局供数量"];
                drNew["局供合价"] = drs[0]["局供合价"];
                drNew["局供段ID"] = drs[0]["局供段ID"];
                drNew["自筹单价"] = drs[0]["自筹单价"];
                drNew["自筹数量"] = drs[0]["自筹数量"];
                drNew["自筹合价"] = drs[0]["自筹合价"];
                drNew["自筹段ID"] = drs[0]["自筹段ID"];

                // Only quantity and amount columns are summed, from the second row onward; for
                // example 总数量 values 2, 3 and 5 merge to 10. Convert.ToDecimal needs numbers here,
                // and DBNull in any summed column throws.
                for (int i = 1; i < drs.Length; i++)
                {
                    drNew["总数量"] = Convert.ToDecimal(drNew["总数量"]) + Convert.ToDecimal(drs[i]["总数量"]);

                    drNew["实际总数量"] = Convert.ToDecimal(drNew["实际总数量"]) + Convert.ToDecimal(drs[i]["实际总数量"]);
                    drNew["合价"] = Convert.ToDecimal(drNew["合价"]) + Convert.ToDecimal(drs[i]["合价"]);

                    drNew["利库数量"] = Convert.ToDecimal(drNew["利库数量"]) + Convert.ToDecimal(drs[i]["利库数量"]);
                    drNew["利库合价"] = Convert.ToDecimal(drNew["利库合价"]) + Convert.ToDecimal(drs[i]["利库合价"]);

                    drNew["利旧数量"] = Convert.ToDecimal(drNew["利旧数量"]) + Convert.ToDecimal(drs[i]["利旧数量"]);

                    drNew["局供数量"] = Convert.ToDecimal(drNew["局供数量"]) + Convert.ToDecimal(drs[i]["局供数量"]);
                    drNew["局供合价"] = Convert.ToDecimal(drNew["局供合价"]) + Convert.ToDecimal(drs[i]["局供合价"]);

                    drNew["自筹数量"] = Convert.ToDecimal(drNew["自筹数量"]) + Convert.ToDecimal(drs[i]["自筹数量"]);
                    drNew["自筹合价"] = Convert.ToDecimal(drNew["自筹合价"]) + Convert.ToDecimal(drs[i]["自筹合价"]);
                    // Taking merged rows out of the caller's list is what lets its while loop
                    // advance past the whole group; a null list skips this.
                    if (alist != null)
                    {
                        if (alist.Contains(drs[i]))
                        {
                            alist.Remove(drs[i]);
                        }
                    }
                }
                if (alist != null)
                {
                    if (alist.Contains(drs[0]))
                    {
                        alist.Remove(drs[0]);
                    }
                }
                // The new row is added in the Added state, so the command generator inserts it.
                dtMaterial.Rows.Add(drNew);
            }
        }

        /// <summary>
        /// 保存到真正的材料数量表
        /// </summary>
        public void SaveToTrueMaterialTable(OleDbTransaction trans)
        {
            // Additions and key changes go to alChanged; deletions go to alDelete and are handled
            // first.
            ArrayList alChanged = new ArrayList();
            ArrayList alDelete = new ArrayList();
            StringCollection sc = new StringCollection();
            // This column list serves two purposes: it detects modified rows, and after two totals
            // are removed below, it builds the grouping filters.
            sc.AddRange(Tool.GetStringArray(1));
            foreach (DataRow dr in m_dtMaterial.Rows)
            {
                // Detached rows are not in Rows, and Unchanged rows need no save.
                if (dr.RowState != DataRowState.Unchanged && dr.RowState != DataRowState.Detached)
                {
                    if (dr.RowState == DataRowState.Added)
                    {
                        alChanged.Add(dr);
                    }
                    else if (dr.RowState == DataRowState.Deleted)
                    {
                        alDelete.Add(dr);
                    }
                    else if (dr.RowState == DataRowState.Modified)
                    {
                        if (dr.HasVersion(DataRowVersion.Original))
                        {
                            foreach (string str in sc)
                            {
                                // A modified row is queued only when at least one listed column
                                // differs from its original value; edits confined to other columns
                                // are not saved.
                                if (!dr[str, DataRowVersion.Current].Equals(dr[str, DataRowVersion.Original]))
                                {
                                    alChanged.Add(dr);
                                    break;
                                }
                            }
                        }
                        else
                        {
                            alChanged.Add(dr);
                        }
                    }
                }
            }
            // Dropping the totals from the list makes the filters match rows by their identifying
            // columns alone, so rows with different quantities still merge.
            sc.Remove("总数量");
            sc.Remove("实际总数量");

            {
                DataTable dt = new DataTable("TAB");
                // Only stored rows with 主要材料 = 1 and 标志 not equal to the false string are loaded,
                // and the select runs inside the caller's transaction.
                OleDbDataAdapter oda = new OleDbDataAdapter("Select * From 材料数量表 Where 主要材料 = 1 And 单项工程ID = " + m_nCurrentSPID + " And 标志 <> " + GlobalVariant.GetBoolString(false), Tool.ConnectionProject);
                oda.SelectCommand.Transaction = trans;
                oda.Fill(dt);
                while (alDelete.Count > 0)
                {
                    DataRow dr = alDelete[0] as DataRow;

                    string strfilter1 = Utility.GetCombinationString(sc, dr);
                    DataRow[] drsOld = dt.Select(strfilter1);
                    foreach (DataRow dr1 in drsOld)
                    {
                        dr1.Delete();
                    }
                    // When a second deleted row in the same group comes up, its filter finds the
                    // merged row just added; Delete on an Added row removes it outright, and the
                    // group is rebuilt again to the same result.
                    alDelete.RemoveAt(0);

                    // DataTable.Select returns current rows only, so the group is rebuilt from the
                    // working rows that survive the deletion.
                    DataRow[] drsNew = m_dtMaterial.Select(strfilter1);
                    CopyMaterial(dt, drsNew, null);
                }
                while (alChanged.Count > 0)
                {
                    DataRow dr = alChanged[0] as DataRow;
                    string strfilter1 = Utility.GetCombinationString(sc, dr);
                    // The original-value filter lets a row whose identifying columns changed clear
                    // out the stored group it used to belong to.
                    string strfilter2 = Utility.GetOrigionCombinationString(sc, dr);
                    DataRow[] drsCurrent = m_dtMaterial.Select(strfilter1);

                    DataRow[] drsOld = m_dtMaterial.Select(strfilter2);

                    DataRow[] drsOldTrue = dt.Select(strfilter2);
                    DataRow[] drsCurrentTrue = dt.Select(strfilter1);
                    foreach (DataRow dr1 in drsOldTrue)
                    {
                        dr1.Delete();
                    }
                    foreach (DataRow dr1 in drsCurrentTrue)
                    {
                        dr1.Delete();
                    }
                    // For example, if a row's 规格型号 changes from A to B, the stored rows for both A
                    // and B are deleted, B is rebuilt here, and A is rebuilt below from the
                    // working rows still marked A.
                    CopyMaterial(dt, drsCurrent, alChanged);
                    if (drsOld.Length > 0)
                    {
                        // The case-insensitive comparison stops an unchanged key from rebuilding
                        // the same group twice.
                        if (!strfilter2.ToUpper().Equals(strfilter1.ToUpper()))
                        {
                            CopyMaterial(dt, drsOld, null);
                        }
                    }
                }
                // The CurrentRows view excludes the stored rows deleted above, so only rows that
                // will be written are recalculated.
                DataView dv = new DataView(dt, "", "", DataViewRowState.CurrentRows);
                // Each entry is a prefix that names a 数量, 单价 and 合价 column on the row.
                string[] strPhases = Tool.GetStringArray(2);

                foreach (DataRowView drv in dv)
                {
                    drv.BeginEdit();
                    GARLETORNumberInfo.ConvertMaterial(drv.Row, "单位", "总数量");
                    // Actual total equals total minus every prefixed quantity, floored at zero; 10
                    // − 3 − 4 gives 3, while 10 − 8 − 4 gives −2 and is clamped to 0.
                    decimal nRealMaterial = (decimal)drv["总数量"];
                    foreach (string strSubFiles in strPhases)
                    {
                        GARLETORNumberInfo.ConvertMaterial(drv.Row, "单位", strSubFiles + "数量");
                        nRealMaterial -= (decimal)drv[strSubFiles + "数量"];
                    }
                    nRealMaterial = nRealMaterial > 0 ? nRealMaterial : 0;
                    drv["实际总数量"] = nRealMaterial;
                    GARLETORNumberInfo.ConvertMaterial(drv.Row, "单位", "实际总数量");
                    // Uses the recalculated actual total; the (decimal) casts throw if 单价 or the
                    // quantity is DBNull.
                    drv["合价"] = GARLETORMath.Round(Decimal.Multiply((decimal)drv["单价"], (decimal)drv["实际总数量"]), 2);

                    foreach (string strSubFiles in strPhases)
                    {
                        // A missing prefixed price falls back to 单价 and is also written into the
                        // row before its amount is computed.
                        var v = drv[strSubFiles + "单价"];
                        if (v is DBNull)
                        {
                            drv[strSubFiles + "单价"] = drv["单价"];
                            v = drv[strSubFiles + "单价"];
                        }
                        drv[strSubFiles + "合价"] = GARLETORMath.Round(Decimal.Multiply((decimal)v, (decimal)drv[strSubFiles + "数量"]), 2);
                    }

                    drv.EndEdit();
                }
                // Inserts the rebuilt rows and applies the deletions made above.
                LANBERIO.OleDbCommandGenerator cog = new LANBERIO.OleDbCommandGenerator(dt, "材料数量表");
                cog.AutoIncField = "ID";
                cog.SetAutoIncFieldAsPKField();
                cog.Execute(trans, false, false, false);
                // The stored snapshot is only needed for this one save, so it is cleared and
                // disposed here.
                dt.Clear();
                dt.Dispose();
            }

        }

        #region 机械仪器仪表部分

        //合并数据
        private void CopyMachine(DataTable dtMachine, DataRow[] drs, ArrayList alist, bool b机械)
        {
            // A null array is tolerated here, and an empty one adds nothing.
            if (drs != null)
            {
                if (drs.Length > 0)
                {
                    DataRow drNew = dtMachine.NewRow();
                    drNew["单项工程ID"] = drs[0]["单项工程ID"];
                    drNew["国标编码"] = drs[0]["国标编码"];
                    drNew["部标编码"] = drs[0]["部标编码"];
                    // Machine and apparatus tables differ only in this name column, so one flag
                    // handles both.
                    if (b机械)
                    {
                        drNew["机械名称"] = drs[0]["机械名称"];
                    }
                    else
                    {
                        drNew["仪器仪表名称"] = drs[0]["仪器仪表名称"];
                    }
                    drNew["定额编号"] = drs[0]["定额编号"];
                    drNew["定额名称"] = drs[0]["定额名称"];
                    drNew["规格型号"] = drs[0]["规格型号"];
                    drNew["定额数量"] = drs[0]["定额数量"];
                    drNew["单位"] = drs[0]["单位"];
                    drNew["计算公式"] = drs[0]["计算公式"];
                    drNew["计算数量"] = drs[0]["计算数量"];
                    drNew["总数量"] = drs[0]["总数量"];
                    drNew["单价"] = drs[0]["单价"];
                    drNew["合价"] = drs[0]["合价"];
                    drNew["标志"] = drs[0]["标志"];
                    drNew["备注"] = drs[0]["备注"];

                    // Only 计算数量 is summed; 总数量 and 合价 are recomputed from it at each step with
                    // GARLETORMath.Round. A single-row group never enters the loop and keeps its
                    // copied totals.
                    for (int i = 1; i < drs.Length; i++)
                    {
                        drNew["计算数量"] = Convert.ToDecimal(drNew["计算数量"]) + Convert.ToDecimal(drs[i]["计算数量"]);
                        drNew["总数量"] = GARLETORMath.Round(drNew["定额数量"], drNew["计算数量"],3);
                        drNew["合价"] = GARLETORMath.Round(drNew["单价"], drNew["总数量"], 2);
                        if (alist != null)
                        {
                            if (alist.Contains(drs[i]))
                            {
                                alist.Remove(drs[i]);
                            }
                        }
                    }
                    // The merged row is added before drs[0] leaves the list; the caller's loop
                    // just needs it removed before the next pass.
                    dtMachine.Rows.Add(drNew);
                    if (alist != null)
                    {
                        if (alist.Contains(drs[0]))
                        {
                            alist.Remove(drs[0]);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 保存到真正的仪器仪表数量表
        /// </summary>
        public void SaveToTrueApparatusTable(OleDbTransaction trans)
        {
            // Sharing one routine keeps apparatus and machine grouping and writing identical,
            // apart from the name column and the table.
            SaveToTrueMachineTable(trans, false);
        }
        /// <summary>
        /// 保存到真正的机械数量表
        /// </summary>
        public void SaveToTrueMachineTable(OleDbTransaction trans)
        {
            SaveToTrueMachineTable(trans, true);
        }
        /// <summary>
        /// 保存到对应的机械或仪器仪表数量表
        /// </summary>
        public void SaveToTrueMachineTable(OleDbTransaction trans, bool b机械)
        {
            // The flag chooses both the working table and the stored table; false means apparatus.
            ArrayList alChanged = new ArrayList();
            ArrayList alDelete = new ArrayList();
            StringCollection sc = new StringCollection();
            sc.AddRange(Tool.GetStringArray(3));
            if (!b机械)
            {
                // Swaps the third tracked column for the apparatus name, which assumes the list
                // from index 3 has at least three entries with the machine name third.
                sc[2] = "仪器仪表名称";
            }

            DataTable dtMachine = b机械 ? m_dtMachine : m_dtApparatus;
            foreach (DataRow dr in dtMachine.Rows)
            {
                if (dr.RowState != DataRowState.Unchanged && dr.RowState != DataRowState.Detached)
                {
                    if (dr.RowState == DataRowState.Added)
                    {
                        alChanged.Add(dr);
                    }
                    else if (dr.RowState == DataRowState.Deleted)
                    {
                        alDelete.Add(dr);
                    }
                    else if (dr.RowState == DataRowState.Modified)
                    {
                        if (dr.HasVersion(DataRowVersion.Original))
                        {
                            foreach (string str in sc)
                            {
                                if (!dr[str, DataRowVersion.Current].Equals(dr[str, DataRowVersion.Original]))
                                {
                                    alChanged.Add(dr);
                                    break;
                                }
                            }
                        }
                        else
                        {
                            alChanged.Add(dr);
                        }
                    }
                }
            }
            // As with materials, the computed quantities are removed so grouping ignores them.
            sc.Remove("总数量");
            sc.Remove("计算数量");
            string file = b机械 ? "机械数量表" : "仪器仪表数量表";
            {
                DataTable dt = new DataTable("TAB");
                // Unlike the material save, no 主要材料 condition applies; all of the project's stored
                // rows are loaded except those whose 标志 equals the false string.
                OleDbDataAdapter oda = new OleDbDataAdapter("Select * From " + file + " Where 单项工程ID = " + m_nCurrentSPID + " And 标志 <> " + GlobalVariant.GetBoolString(false),
                    Tool.ConnectionProject);
                oda.SelectCommand.Transaction = trans;
                oda.Fill(dt);
                while (alDelete.Count > 0)
                {
                    DataRow dr = alDelete[0] as DataRow;

                    string strfilter1 = Utility.GetCombinationString(sc, dr);
                    DataRow[] drsOld = dt.Select(strfilter1);
                    // Selecting from the working table finds only non-deleted rows, so a group
                    // whose rows were all deleted is not rebuilt.
                    DataRow[] drsNew = dtMachine.Select(strfilter1);
                    foreach (DataRow dr1 in drsOld)
                    {
                        dr1.Delete();
                    }
                    alDelete.RemoveAt(0);
                    CopyMachine(dt, drsNew, null, b机械);
                }
                while (alChanged.Count > 0)
                {
                    // The stored rows under both the original key and the current key are deleted
                    // here. The current
                    // group is rebuilt from dtMachine, and CopyMachine removes its rows from
                    // alChanged so the loop moves forward.
                    DataRow dr = alChanged[0] as DataRow;
                    string strfilter1 = Utility.GetCombinationString(sc, dr);
                    string strfilter2 = Utility.GetOrigionCombinationString(sc, dr);
                    DataRow[] drsCurrent = dtMachine.Select(strfilter1);
                    DataRow[] drsOld = dtMachine.Select(strfilter2);

                    DataRow[] drsOldTrue = dt.Select(strfilter2);
                    DataRow[] drsCurrentTrue = dt.Select(strfilter1);

                    foreach (DataRow dr1 in drsOldTrue)
                    {
                        dr1.Delete();
                    }
                    foreach (DataRow dr1 in drsCurrentTrue)
                    {
                        dr1.Delete();
                    }
                    CopyMachine(dt, drsCurrent, alChanged, b机械);
                    // The old group is rebuilt only if working rows still hold the old key and it
                    // differs from the current one; its rows stay in alChanged and may be visited
                    // again later.
                    if (drsOld.Length > 0 && !strfilter2.ToUpper().Equals(strfilter1.ToUpper()))
                    {
                        CopyMachine(dt, drsOld, null, b机械);
                    }
                }
                // The target table name follows the flag, and ID is again the auto-increment key.
                LANBERIO.OleDbCommandGenerator cog = new LANBERIO.OleDbCommandGenerator(dt, file);
                cog.AutoIncField = "ID";
                cog.SetAutoIncFieldAsPKField();
                cog.Execute(trans, false);
                dt.Clear();
                dt.Dispose();
            }
        }
        #endregion
    }
}
