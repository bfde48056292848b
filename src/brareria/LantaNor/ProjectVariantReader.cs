using System;
using System.Collections.Generic;
using NorvaNia;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using System.Collections;
using LANBERIO;
using brareria.FeeBank;

    namespace brareria.LantaNor
    {
        /// <summary>
        /// An instance holds the table-name map and the error state of its last TreatLoadControl
        /// run. m_nMapIndex is shared between findTable and the fee-list copy, so the copy depends
        /// on findTable having run just before it for the same table.
        /// </summary>
        public class ProjectVariantReader
        {
            /// <summary>
            /// Pairs each data-item table name with its fee-list table name. It is filled once in
            /// the constructor and searched by findTable, matching on the data-item name.
            /// </summary>
            private ArrayList m_mapString;
            /// <summary>
            /// Index into m_mapString of the pair matched by the last successful findTable call.
            /// The fee-list inserts read it right after findTable returns true, and a miss leaves
            /// it unchanged.
            /// </summary>
            private int m_nMapIndex;
            /// <summary>
            /// These three fields hold the result of a failed TreatLoadControl and are exposed
            /// through ErrorException, ErrorMessage and HasError. Only that method's catch sets the
            /// first two, while m_bError is also overwritten by the final TreatAllTable step of a
            /// successful full load.
            /// </summary>
            private Exception m_exception = null;
            private string m_errorMsg = "";
            private bool m_bError = false;

            public ProjectVariantReader()
            {
                m_mapString = new ArrayList();
                // Each pair links a data-item table listed in 系统控制表格名称表 to the fee-list table
                // whose rows must be copied first, so their new IDs are known; for example,
                // 单项工程表二数据项 maps to 单项工程表二费用列表. Three pairs are registered, so findTable can set
                // indexes 0 to 2.
                m_mapString.Add(new MapString("单项工程表二数据项", "单项工程表二费用列表"));
                m_mapString.Add(new MapString("单项工程表五甲数据项", "单项工程表五费用列表"));
                m_mapString.Add(new MapString("单项工程表一数据项", "单项工程表一费用列表"));
                m_nMapIndex = 0;
              
            }
            
            //处理装载工程文件数据：项目数据库工程信息表
            public void TreatLoadItemData(ContainerStatusBarPanel pbar, GARLETORProgressBar panel)
            {
                // In network-version mode only the current item ID is loaded. Otherwise every 项目ID
                // in the project database's 工程项目信息表 is loaded in turn. In both cases the progress
                // panel is stepped once before each project.
                if (GlobalVariant.m_bTrueNetVersionProject)
                {
                    panel.Value++;
                     TreatLoadProject(GlobalVariant.m_nCurrentItemID, pbar, panel);
                }
                else
                {
                    try
                    {   string str = "Select 项目ID From 工程项目信息表";
                        // If Tool.ConnectionProject is closed, Fill opens it for this query and
                        // closes it again afterwards.
                        OleDbDataAdapter adapter = new OleDbDataAdapter(str, Tool.ConnectionProject);
                        DataTable dataTable = new DataTable("TABLE");
                        adapter.Fill(dataTable);
  
                        foreach (DataRow row in dataTable.Rows)
                        {
                            panel.Value++;
                            // The cast requires 项目ID to come back as an int. A failing query or
                            // cast ends the whole loop and is shown through CommonForm rather than
                            // rethrown, while failures inside TreatLoadProject are caught there
                            // and do not stop the loop.
                            TreatLoadProject((int)row["项目ID"], pbar, panel);
                        }
                    }
                    catch (System.Exception e)
                    {
                        CommonForm.ShowExceptionInfoForm(48, "处理取得项目信息出错！", e.Message);
                    }
                }
            }

            //处理装载单个项目
            public void TreatLoadProject(int nItemID, ContainerStatusBarPanel pbar, GARLETORProgressBar panel){
                try {
                    // The rows loaded here are whatever Utility.Get单项工程_基本信息 returns from the
                    // project connection; this loop does not filter them by nItemID.
                    DataTable table = Utility.Get单项工程_基本信息(Tool.ConnectionProject, false);
                    foreach (DataRow row in table.Rows)
                    {
                        // TreatLoadSProject catches and reports its own failures, so one bad
                        // single project does not stop the others. The 是否归档 flag is added
                        // afterwards, under the ID held in the row's first column. A DBNull flag
                        // makes Convert.ToBoolean throw, which ends this loop in the catch below.
                        TreatLoadSProject((int)row["单项工程ID"], pbar, panel);
                        GlobalVariant.g_variantList.Add("是否归档", Convert.ToBoolean(row["是否归档"]), DataType.Boolean, (int)row[0]);
                    }

                } catch( Exception e ) {
                    CommonForm.ShowExceptionInfoForm(49, "处理装载工程文件数据库出错！" ,e.Message);
                }
            }

            
            //处理装载费率库
            public void TreatLoadControl(int nControlID, ContainerStatusBarPanel pbar, GARLETORProgressBar panel)
            {
                // Overload for callers with no outer transaction. Passing null makes the full
                // method open, commit or roll back its own transaction, and then run the variant
                // rebuild, piece-table reset and table pass, all of which are skipped when a
                // transaction is supplied.
                TreatLoadControl(nControlID, pbar, panel, null);
            }

            /// <summary>
            /// Appends a copy of every source row to dtDes, taking only the columns both tables
            /// share. Each copy is re-pointed at GlobalVariant.m_nTempSPID. When bSetFeiID is set,
            /// its 费用ID is replaced with the new ID that sortedIDList holds for the old one.
            /// Example: a source row with 费用ID 12, where the map holds 12 → 305, lands in dtDes
            /// with 费用ID 305 and the temp single-project ID. Rows are only added to the DataTable;
            /// writing them to the database is left to the caller's OleDbCommandGenerator.
            /// </summary>
            void CopyDataTable(DataTable dtDes, DataTable dtSrc, bool bSetFeiID,SortedList sortedIDList)
            {
                ArrayList nameList = new ArrayList();
                foreach (DataColumn col in dtSrc.Columns)
                { 
                    // Columns are matched by name. A column that exists only in the source is
                    // dropped, and one that exists only in the destination keeps its default
                    // value.
                    if (dtDes.Columns.Contains(col.ColumnName))
                    {
                        nameList.Add(col);
                    }
                }
                foreach (DataRow row in dtSrc.Rows)
                {
                    DataRow rDes = dtDes.NewRow();
                    foreach (DataColumn col in nameList)
                    {
                        rDes[col.ColumnName] = row[col];
                    }
                    // Overwrites whatever 单项工程ID the template row carried, so the copy belongs to
                    // the single project being built rather than to the template.
                    rDes["单项工程ID"] = GlobalVariant.m_nTempSPID;
                    if (bSetFeiID)
                    {
                        // The lookup key is the old 费用ID copied in the column loop above, so that
                        // copy must run before this remap.
                        rDes["费用ID"] = sortedIDList[rDes["费用ID"]];
                    }

                    dtDes.Rows.Add(rDes);
                }
            }


            //处理装载单个项目数据：项目控制表，单项工程工程控制信息表，取费费率
            public void TreatLoadControl(int nControlID, ContainerStatusBarPanel pbar, GARLETORProgressBar panel, OleDbTransaction trans)
            {
                // Used only for the last two progress values. With this value of 1, the step
                // before TreatAllTable sets the bar to (int)(1 / 3.5 * 3.35), which is about 0.957
                // and truncates to 0, and the final step sets it to 1.
                int totalPrgVal = 1;

                // cmdEx.ExecuteReader further down needs an already open connection, unlike
                // DataAdapter.Fill, which opens a closed connection by itself.
                if( Tool.ConnectionRation.State != ConnectionState.Open )
                {
                    Tool.OpenRationConnection();
                }
                OleDbTransaction tran = trans ;
                // Without a caller's transaction, a ReadCommitted transaction is opened on the
                // project connection. Every write below and every read of the project tables is
                // bound to tran, so the whole copy commits or rolls back together.
                if( trans == null )
                {
                    tran = Tool.ConnectionProject.BeginTransaction(IsolationLevel.ReadCommitted);
                }
                try {
                    // Lists every table to copy for this wizard ID, together with the 信息ID of the
                    // template rows in each. These reads run on the ration connection, outside
                    // tran.
                    string str = string.Format("SELECT * FROM 系统控制表格名称表 WHERE 向导ID = {0}", nControlID);
                    OleDbDataAdapter adap = new OleDbDataAdapter(str, Tool.ConnectionRation);
                    DataTable controlTable = new DataTable("系统控制表格名称表");
                    adap.Fill(controlTable);
                    // An empty list is treated as a failure. The throw lands in the catch below,
                    // which rolls back and records the error.
                    if (controlTable.Rows.Count == 0)
                    {
                        throw new Exception("系统控制表格名称表为空");
                    }
                        
                        // Maps a template fee-list ID to the ID given to its copy in the project
                        // database. It is rebuilt for each mapped table and is read only when that
                        // table's rows are copied with bSetFeiID true.
                        SortedList dic = null;
                        
                        pbar.HostedControl = panel;
                     
                        panel.Value = 0;
                        panel.Visible = true;
                        // Each table advances the bar three times: before the read type is chosen,
                        // after the SQL is built and after the write. The 3.5 factor leaves
                        // headroom. For example, 4 tables give a Maximum of 14 and a value of 12
                        // after the loop, and 3 tables give (int)10.5 = 10 and a value of 9.
                        panel.Maximum = (int)(controlTable.Rows.Count * 3.5);

                        foreach (DataRow row in controlTable.Rows)
                        {
                            string tableName = (string)row["表格名称"];
                            // Read type 1 is a data-item table with a matching fee list, 2 is the
                            // print-setting table, and the default 3 is a plain copy filtered by
                            // 信息ID.
                            int readtype = 3;
                            panel.Value++;
                            // findTable also sets m_nMapIndex, which the read-type-1 branch uses
                            // to name the fee-list table, so it must run before that branch.
                            if (findTable(tableName))
                            {
                                readtype = 1;
                            }
                            else if (tableName == "单项工程打印设置控制表")
                            {
                                readtype = 2;
                            }
                            string cmdStr;
                            
                            if (readtype == 3)
                            {
                                cmdStr = string.Format("Select * From {0} Where 信息ID={1}", tableName,(int)row["信息ID"]);
                                // Rows of 概预算表格编号 are read in 表格ID order, so they are appended to
                                // the destination in that order.
                                if (tableName == "概预算表格编号")
                                {
                                    cmdStr += " Order By 表格ID";
                                }

                            }
                            else if (readtype == 1)
                            {
                                // Template fee-list rows are read in ID order. This puts a
                                // parent's new ID into dic before any child that refers to it,
                                // provided parents have smaller IDs than their children.
                                string subcmd = string.Format("Select * From {0} Where 信息ID = {1} order by ID", ((MapString)m_mapString[m_nMapIndex]).m_listTable, (int)row["信息ID"]);
                                OleDbCommand cmdEx = new OleDbCommand(subcmd, Tool.ConnectionRation, null);

                                // The reader stays open on the ration connection while the inserts
                                // run on the project connection inside tran, so reading and
                                // writing never share a connection.
                                OleDbDataReader subreader = cmdEx.ExecuteReader();

                                try
                                {
                                    // Table one's fee list is copied without a 上级费用ID column. The
                                    // other fee lists keep their tree shape by remapping each
                                    // parent ID.
                                    bool bTable1 = tableName == "单项工程表一数据项";
                                    dic = new SortedList();
                                    while (subreader.Read())
                                    {   string insertStr ;
                                        if (bTable1)
                                        {
                                            insertStr = string.Format("Insert Into {0} (单项工程ID,费用名称) Values ({1},?)", ((MapString)m_mapString[m_nMapIndex]).m_listTable, GlobalVariant.m_nTempSPID);
                                        }
                                        else
                                        {
                                            // A parent that is not yet in dic gets 0 as its new
                                            // parent. Example: template row 8 with parent 3, where
                                            // 3 was copied as 120, is inserted with 上级费用ID 120.
                                            int nParent = 0;
                                            int fatherID = (int)subreader["上级费用ID"];
                                            if (dic != null)
                                            {
                                                if (dic.Contains(fatherID))
                                                {
                                                    nParent = (int)(dic[fatherID]);
                                                }
                                            }
                                            insertStr = string.Format("Insert Into {0} (单项工程ID,费用名称,上级费用ID) Values ({1},?,{2})", ((MapString)m_mapString[m_nMapIndex]).m_listTable, GlobalVariant.m_nTempSPID, nParent);
                                        }

                                        OleDbCommand command = new OleDbCommand(insertStr, Tool.ConnectionProject, tran);
                                        // The fee name fills the ? placeholder. OleDb binds
                                        // parameters by position, not by the name given here.
                                        command.Parameters.AddWithValue("@费用名称", subreader["费用名称"].ToString());
                                        command.ExecuteNonQuery();
                                        command.Parameters.Clear();
                                        // The same command, still on the project connection and in
                                        // tran, asks for @@IDENTITY, which returns the last
                                        // identity generated on that connection, here the insert
                                        // just run. The map then records template ID → new ID, for
                                        // example dic[8] = 121.
                                        command.CommandText = "SELECT @@IDENTITY";
                                        dic[(int)subreader["ID"]] = Convert.ToInt32(command.ExecuteScalar());
                                    }
                                    // The reader is closed on both the normal and the failure path
                                    // before the ration connection is used again by the adapter
                                    // further down.
                                    subreader.Close();
                                }
                                catch (Exception ex)
                                {
                                    if (!subreader.IsClosed)
                                    {
                                        subreader.Close();
                                    }
                                    // Rethrowing sends the failure to the outer catch, which rolls
                                    // back the fee-list rows already inserted.
                                    throw ex;
                                }


                                // The data-item rows are read in 费用ID order and then copied with
                                // their 费用ID remapped through dic.
                                cmdStr = string.Format("Select * From {0} Where 信息ID={1} Order By 费用ID", tableName, (int)row["信息ID"]);
                            }
                            else
                            {
                                // The print-setting rows are joined to 打印设置控制表, so each copy
                                // carries the printer, paper, margin and font settings of its
                                // 打印控制ID.
                                cmdStr = string.Format("SELECT A1.信息ID,A1.表格ID,A1.打印控制ID,A2.打印控制名称,A2.打印机,A2.打印方向,A2.打印纸张,A2.左边距,A2.右边距,A2.上边距,A2.下边距,A2.标题字体,A2.标题大小,A2.正文字体,A2.正文大小,A2.尾注字体,A2.尾注大小 FROM {0} AS A1,打印设置控制表 AS A2 WHERE A1.打印控制ID = A2.信息ID AND A1.信息ID = {1}", tableName, (int)row["信息ID"]);
                            }

                            panel.Value ++;
                            // The template rows are read from the ration database, and the adapter
                            // is disposed right after the fill.
                            OleDbDataAdapter adapOne = new OleDbDataAdapter(cmdStr,Tool.ConnectionRation);
                            DataTable dtSouceOld = new DataTable(tableName);
                            adapOne.Fill(dtSouceOld);
                            adapOne.Dispose();
                            // The destination is loaded with the rows this temp single project
                            // already has in that table. The select command carries tran, as OleDb
                            // requires for any command on a connection with a pending local
                            // transaction.
                            string strDesSql = string.Format("Select * From {0} Where 单项工程ID={1}",tableName,GlobalVariant.m_nTempSPID);
                            OleDbDataAdapter desAdap = new OleDbDataAdapter(strDesSql , Tool.ConnectionProject) ;
                            desAdap.SelectCommand = new OleDbCommand(strDesSql, Tool.ConnectionProject, tran);
                            DataTable dtDes = new DataTable(tableName);
                            desAdap.Fill(dtDes);
                            // The new rows are appended after the existing ones. Only read type 1
                            // remaps 费用ID; for the other types dic is passed but not read.
                            CopyDataTable(dtDes, dtSouceOld, readtype == 1,dic);
                            // In standard mode the template rows, not the copies, are also fed to
                            // GetControlData. That method acts only on its control-table names and
                            // only when exactly one row came back, so the variant list picks up
                            // the template's settings for the temp single project.
                            if (GlobalVariant.m_bStandardGYS)
                            {
                                GetControlData(tableName, dtSouceOld.Rows, GlobalVariant.m_nTempSPID, nControlID);
                            }

                            // Outside standard mode, 概预算表格编号 is written with a key of 单项工程ID plus
                            // 表格ID. Every other table uses its ID column as an auto-increment key
                            // when it has one.
                            if (!GlobalVariant.m_bStandardGYS && tableName.Equals("概预算表格编号"))
                            {
                                OleDbCommandGenerator generator = new OleDbCommandGenerator(dtDes, tableName);
                                generator.AddRangePK(new string[] { "单项工程ID", "表格ID" });
                                generator.Execute(desAdap.SelectCommand.Transaction, false, false, false);
                            }
                            else
                            {
                                OleDbCommandGenerator generator = new OleDbCommandGenerator(dtDes, tableName);
                                if (dtDes.Columns.Contains("ID"))
                                {
                                    generator.AutoIncField = "ID";
                                    generator.SetAutoIncFieldAsPKField();
                                }
                                generator.Execute(desAdap.SelectCommand.Transaction, false,false,false);
                            }
                            panel.Value++;
                        
                        }


                        try
                        {
                            // The template's survey and design fee records are re-tagged with the
                            // temp single-project ID and force-inserted in the same transaction.
                            OleDbDataAdapter adap1 = Tool.GetRationDataAdapter("Select * From 勘察设计费记录表 Where PROJID=" + nControlID ); 
                            DataTable km = new DataTable("勘察设计费记录表");
                            adap1.Fill(km);
                            if (km.Rows.Count > 0)
                            {
                                foreach (DataRow row in km.Rows)
                                {
                                    row["PROJID"] = GlobalVariant.m_nTempSPID;
                                }
                                OleDbCommandGenerator kmGenerator = new OleDbCommandGenerator(km);
                                kmGenerator.ForceInsertExecute(tran,false,false);
                            }
                        }
                        catch (Exception exKM)
                        {
                            // A failure here is only shown in a message box. The load continues,
                            // and the transaction can still commit without these records.
                            MessageBox.Show(exKM.Message);
                        }
                      
                        // Runs inside tran, so it can see the rows written above before they are
                        // committed.
                        GlobalVariant.Load表四费用名称(tran);
                        // Commits tran only when this method began it. A caller's transaction is
                        // left for the caller to commit.
                        if( trans == null )
                        {
                            tran.Commit();
                        }
                        // Sets the bar to three steps per table, the same value the loop itself
                        // reaches.
                        panel.Value = (int)(controlTable.Rows.Count * 3);
                    
                }
                catch( Exception e ) {
                    // Only a transaction begun here is rolled back; a caller's transaction is left
                    // to the caller. The error is recorded for HasError, ErrorMessage and
                    // ErrorException instead of being shown, and the bar is hidden and taken out
                    // of the status panel.
                    if( trans == null )
                    {
                        tran.Rollback();
                    }
                    m_exception = e;
                    m_bError = true;
                    m_errorMsg = e.Message;
                    pbar.HostedControl = null;
                    panel.Visible = false;
                    panel.Value = 0;
                    
                    return;
                }
                // When a caller supplied the transaction, the method ends here, so none of the
                // rebuilding below runs in that case.
                if( trans != null )
                {
                    return;
                }
                // The steps below run after the commit and outside any transaction. Outside
                // standard mode, fee ratios are loaded from the template and the global variant
                // list is rebuilt from the saved control data.
                if (!GlobalVariant.m_bStandardGYS)
                {
                    CLongDistGetFeeRatio cldGetFeeRatio = new CLongDistGetFeeRatio(Tool.ConnectionProject, GlobalVariant.m_nTempSPID);
                    cldGetFeeRatio.LoadFromTemplate(nControlID); //装载费率信息
        
                    TableTreatCls.SaveControlDataToGlobalVariantList(GlobalVariant.m_nTempSPID); //重建GlobalVariant.g_variantList
                }
                else
                {
                    // In standard mode VariantReader recomputes the table-two data for the temp
                    // single project.
                    VariantReader cls = new VariantReader(GlobalVariant.m_nTempSPID);
                    cls.GetTableFeeData(); //重建表二数据
                    GetPreAddedAutoRefreshVariant(GlobalVariant.m_nTempSPID);
                }
                // Must follow the variant rebuild, because the piece-table defaults read 费率库ID and
                // 工程归类码, and outside standard mode also the transport distances, from
                // g_variantList.
                ResetSProjectPieceDataInfo(GlobalVariant.m_nTempSPID);                
                panel.Value = (int)(totalPrgVal / 3.5 * 3.35);

                {
                    
                    TableTreatCls cls = new TableTreatCls(GlobalVariant.m_nTempSPID);
                    // -1 is passed as the TREEITEMDATA argument. m_bError is replaced by the
                    // negated result, so HasError ends up true after a committed copy exactly when
                    // TreatAllTable returns false.
                    m_bError = !cls.TreatAllTable(unchecked((TREEITEMDATA)(-1)));//变量遍历
                    panel.Value = totalPrgVal;

                }
                
            }

            
            

            /// <summary>
            /// Recomputes the default fee rates of every material and equipment piece row of one
            /// single project and writes them back. All reads, including the per-row lookups in
            /// GetDefaultPieceData, run before the transaction opens; only the two table writes
            /// share it, so both commit or both roll back. Any failure is shown in a message box
            /// and not rethrown.
            /// </summary>
            private void ResetSProjectPieceDataInfo(int nSPID)
            {
                OleDbTransaction tran = null;
                try
                {
                    OleDbDataAdapter adapM = Tool.GetProjectDataAdapter("Select * From 单项工程材料分段表 Where 单项工程ID = " + nSPID.ToString());
                    OleDbDataAdapter adapE = Tool.GetProjectDataAdapter("Select * From 单项工程设备分段表 Where 单项工程ID = " + nSPID.ToString());
                    // If 费率库ID cannot be read, GetFeeLibID reports it and leaves nFeeID at this
                    // default, so every QueryItem call below then receives 1.
                    int nFeeID = 1;
                    GetFeeLibID(nSPID, ref nFeeID);
                    DataTable dtM = new DataTable("TAB");
                    DataTable dtE = new DataTable("TAB");
                    adapM.Fill(dtM);
                    adapE.Fill(dtE);
                    // Each row is updated in place. true selects the six material freight columns
                    // and the material rates; false selects the equipment rates.
                    foreach (DataRow row in dtM.Rows)
                    {
                        GetDefaultPieceData(row, nSPID, true, nFeeID);
                    }
                    foreach (DataRow row in dtE.Rows)
                    {
                        GetDefaultPieceData(row, nSPID, false, nFeeID);
                    }
                    tran = Tool.ConnectionProject.BeginTransaction(IsolationLevel.ReadCommitted);
                    OleDbCommandGenerator materialGenerator = new OleDbCommandGenerator(dtM, "单项工程材料分段表");
                    // ID is made the auto-increment key, so the generator can match each updated
                    // row to its stored row.
                    materialGenerator.AutoIncField = "ID";
                    materialGenerator.SetAutoIncFieldAsPKField();
                    materialGenerator.Execute(tran, false, false, false);
                    OleDbCommandGenerator equipGenerator = new OleDbCommandGenerator(dtE, "单项工程设备分段表");
                    equipGenerator.AutoIncField = "ID";
                    equipGenerator.SetAutoIncFieldAsPKField();
                    equipGenerator.Execute(tran,false,false,false);
                    tran.Commit();
                }
                catch (Exception e)
                {
                    if (tran != null)
                        tran.Rollback();
                    MessageBox.Show(e.Message);
                }
            }

            private void GetPreAddedAutoRefreshVariant(int nSPID)
            {
            }

            //处理装载“单项工程”：工程总体取费信息表信息，工程甲控制，表二控制，表三，表四控制，工程乙控制，引进工程信息
            public void TreatLoadSProject(int nSPID, ContainerStatusBarPanel pbar, GARLETORProgressBar panel) {
                // The eight control tables read in standard mode. Each one has a matching branch
                // in GetControlData, which stores its values in g_variantList for nSPID.
                string[] names = { 
                                     "单项工程工程控制信息表",
                                     "单项工程总体取费信息表",
                                     "单项工程表一控制信息表",
                                     "单项工程表二控制信息表",
                                     "单项工程表三控制信息表",
                                     "单项工程表四甲控制信息表",
                                     "单项工程表五控制信息表",
                                     "单项工程引进工程控制信息表"};
                try {
                    // Outside standard mode the variant list is rebuilt from the saved control
                    // data in one call. In standard mode each control table is read for this
                    // single project and passed to GetControlData with -1 as the control ID.
                    if (!GlobalVariant.m_bStandardGYS)
                    {
                        TableTreatCls.SaveControlDataToGlobalVariantList(nSPID);
                    }
                    else
                    {
                        GetPreAddedAutoRefreshVariant(nSPID);

                        foreach (string name in names)
                        {
                            string strSql = string.Format("Select * From {0} Where 单项工程ID = {1}", name, nSPID);
                            // These reads run outside any transaction, on the project connection.
                            OleDbDataAdapter adap = new OleDbDataAdapter(strSql, Tool.ConnectionProject);
                            DataTable dt = new DataTable(name);
                            adap.Fill(dt);
                            panel.Value++;
                            GetControlData(name, dt.Rows, nSPID, -1);
                        }

                        VariantReader vReader = new VariantReader(nSPID);
                        // Runs after all eight control tables are in the variant list.
                        vReader.GetProjectFeeData();
                    }
                    panel.Value++;
                    TableTreatCls cls = new TableTreatCls(nSPID);
                    cls.Read变量表();

                    // Standard mode steps the bar 20 times per single project (eight tables, then
                    // 1, 9, 1 and 1). The other mode steps it 6 times (1, 4 and 1).
                    if ( GlobalVariant.m_bStandardGYS )
                    {
                        panel.Value += 9;
                    }
                    else
                    {
                        panel.Value += 4;
                    }

                    DataTable2Reader t2reader = new DataTable2Reader(nSPID, GlobalVariant.g_variantList);
                    // Table-two data is saved into the variant list only when GetProjectTable2Data
                    // returns true. Table five is handled the same way, in standard mode only.
                    if (t2reader.GetProjectTable2Data())
                    {
                        t2reader.SaveAllDataToVariant();
                    }
                    panel.Value++;

                    if ( GlobalVariant.m_bStandardGYS )
                    {
                        DataTable5Reader t5reader = new DataTable5Reader(nSPID, GlobalVariant.g_variantList);
                        if (t5reader.GetProjectTable5Data())
                        {
                            t5reader.SaveAllDataToVariant();
                        }
                        panel.Value++;
                    }
                } catch( Exception e ) {
                    // The failure is shown and not rethrown, so the calling loop in
                    // TreatLoadProject moves on to the next single project.
                    CommonForm.ShowExceptionInfoForm(50, "处理装载单项工程出错！",e.Message);
                }
            }

            /// <summary>
            /// Empty until a TreatLoadControl run fails, and then that run's exception message.
            /// </summary>
            public string ErrorMessage
            {
                get
                {
                    return m_errorMsg;
                }
            }

            /// <summary>
            /// True after a failed TreatLoadControl. A successful full run overwrites it with the
            /// negated TreatAllTable result.
            /// </summary>
            public bool HasError
            {
                get
                {
                    return m_bError;
                }
            }

            /// <summary>
            /// The exception caught by the last failed TreatLoadControl, or null if none has
            /// failed.
            /// </summary>
            public Exception ErrorException
            {
                get
                {
                    return m_exception;
                }
            }

            //处理装载控制数据表 是及需调整的全局变量都读一遍
            private void GetControlData(string tableName, DataRowCollection rows, int nSPID, int nCtrlID)
                {
                    // Each branch runs only when tableName equals one of the control-table names
                    // and exactly one row came back; any other table, and zero or several rows,
                    // add nothing. A missing column makes the row indexer throw an
                    // ArgumentException, which ends the call except where a try block below
                    // supplies a fallback.
                    if (tableName.CompareTo("单项工程总体取费信息表") == 0 && rows.Count == 1)
                    {
                        DataRow row = rows[0];
                        GlobalVariant.g_variantList.Add("人工单价计取要求", row["人工单价计取要求"], DataType.EnumInListBox, nSPID);
                        GlobalVariant.g_variantList.Add("计取线路小时工工日调整费", row["线路小时工取工日调整费"], DataType.Boolean, nSPID);
                        GlobalVariant.g_variantList.Add("计取管道工程城市规划管理费", row["管道工程城市规划管理费"], DataType.Boolean, nSPID);
                        GlobalVariant.g_variantList.Add("计取施工项目承包费", row["取施工包干普工津贴费"], DataType.Boolean, nSPID);
                        // 打印定额编号后缀 is optional. If reading it throws, for example because the
                        // column is absent, false is stored instead.
                        try
                        {
                            GlobalVariant.g_variantList.Add("打印定额编号后缀", row["打印定额编号后缀"], DataType.Boolean, nSPID);
                        }
                        catch
                        {
                            GlobalVariant.g_variantList.Add("打印定额编号后缀", false, DataType.Boolean, nSPID);
                        }
                        GlobalVariant.g_variantList.Add("设备类工程人工工日按技工工日处理", row["设备类工程人工工日按技工工日处理"], DataType.Boolean, nSPID);

                    }
                    else if (tableName.CompareTo("单项工程表一控制信息表") == 0 && rows.Count == 1)
                    {
                        DataRow row = rows[0];
                        GlobalVariant.g_variantList.Add("表一手工控制", row["手工控制"], DataType.Boolean, nSPID);
                        GlobalVariant.g_variantList.Add("计取预备费", row["预备费"], DataType.Boolean, nSPID);
                        GlobalVariant.g_variantList.Add("预备费基数包括外汇", row["预备费基数包括外汇"], DataType.Boolean, nSPID);
                        GlobalVariant.g_variantList.Add("引进设备单独计取预备费", row["引进设备单独计取预备费"], DataType.Boolean, nSPID);
                        GlobalVariant.g_variantList.Add("预备费费率控制", row["预备费费率控制"], DataType.EnumInListBox, nSPID);
                        GlobalVariant.g_variantList.Add("预备费费率", row["预备费费率"].ToString(), DataType.RationControl, nSPID);
                        GlobalVariant.g_variantList.Add("合计价格计算到元", row["合计价格计算到元"], DataType.EnumInListBox, nSPID);
                        GlobalVariant.g_variantList.Add("预备费显示名称", row["预备费显示名称"], DataType.RationControl, nSPID);
                        // Converted to bool here, so a DBNull value throws instead of being stored
                        // as is.
                        GlobalVariant.g_variantList.Add("千位显示", Convert.ToBoolean(row["千位显示"]), DataType.Boolean, nSPID);
                        // m_bApplyUnitConstraint mirrors the 表一手工控制 value just added. If reading
                        // it back fails, the flag falls back to false.
                        try
                        {
                            GlobalVariant.m_bApplyUnitConstraint = GlobalVariant.g_variantList.GetBoolValue("表一手工控制", nSPID);
                        }
                        catch (System.Exception)
                        {
                            GlobalVariant.m_bApplyUnitConstraint = false;
                        }
                    }
                    else if (tableName.CompareTo("单项工程表二控制信息表") == 0 && rows.Count == 1)
                    {
                        DataRow row = rows[0];
                        GlobalVariant.g_variantList.Add("表二手工控制", row["手工控制"], DataType.Boolean, nSPID);
                        GlobalVariant.g_variantList.Add("附表主材取税金", row["附表主材取税金"], DataType.Boolean, nSPID);
                        GlobalVariant.g_variantList.Add("光缆芯数", row["光缆芯数"], DataType.Decimal, nSPID);
                        GlobalVariant.g_variantList.Add("光缆公里数", row["光缆公里数"], DataType.Decimal, nSPID);
                        // The added-item flags and names accept DBNull: the flags default to false
                        // and the names to an empty string.
                        bool bSign = row["有增项一"] != System.DBNull.Value ? Convert.ToBoolean(row["有增项一"]) : false;
                        GlobalVariant.g_variantList.Add("有增项一", bSign, DataType.Boolean, nSPID);
                        bSign = row["有增项二"] != System.DBNull.Value ? Convert.ToBoolean(row["有增项二"]) : false;
                        GlobalVariant.g_variantList.Add("有增项二", bSign, DataType.Boolean, nSPID);
                        string strSign = row["增项一名称"] != DBNull.Value ? row["增项一名称"].ToString() : "";
                        GlobalVariant.g_variantList.Add("增项一名称", strSign, DataType.RationControl, false, nSPID);
                        strSign = row["增项二名称"] != DBNull.Value ? row["增项二名称"].ToString() : "";
                        GlobalVariant.g_variantList.Add("增项二名称", strSign, DataType.RationControl, false, nSPID);
                        GlobalVariant.g_variantList.Add("工程干扰费调整系数", row["工程干扰费调整系数"], DataType.Decimal, false, nSPID);
                        GlobalVariant.g_variantList.Add("夜间施工增加费调整系数", row["夜间施工增加费调整系数"], DataType.Decimal, false, nSPID);
                        GlobalVariant.g_variantList.Add("计费标准A数量", row["计费标准A数量"], DataType.Decimal, false, nSPID);
                        GlobalVariant.g_variantList.Add("计费标准B数量", row["计费标准B数量"], DataType.Decimal, false, nSPID);
                        GlobalVariant.g_variantList.Add("计费标准C数量", row["计费标准C数量"], DataType.Decimal, false, nSPID);
                        GlobalVariant.g_variantList.Add("计费标准D数量", row["计费标准D数量"], DataType.Decimal, false, nSPID);
                        GlobalVariant.g_variantList.Add("计费标准E数量", row["计费标准E数量"], DataType.Decimal, false, nSPID);
                        GlobalVariant.g_variantList.Add("计费标准A费率", row["计费标准A费率"], DataType.Decimal, false, nSPID);
                        GlobalVariant.g_variantList.Add("计费标准B费率", row["计费标准B费率"], DataType.Decimal, false, nSPID);
                        GlobalVariant.g_variantList.Add("计费标准C费率", row["计费标准C费率"], DataType.Decimal, false, nSPID);
                        GlobalVariant.g_variantList.Add("计费标准D费率", row["计费标准D费率"], DataType.Decimal, false, nSPID);
                        GlobalVariant.g_variantList.Add("计费标准E费率", row["计费标准E费率"], DataType.Decimal, false, nSPID);
                      
                        GlobalVariant.g_variantList.Add("冬雨季施工增加费调整系数", row["冬雨季施工增加费调整系数"], DataType.Decimal, nSPID);
                        GlobalVariant.g_variantList.Add("冬雨季施工增加费控制", row["冬雨季施工增加费控制"], DataType.Boolean, nSPID);
                        GlobalVariant.g_variantList.Add("夜间施工增加费调整系数", row["夜间施工增加费调整系数"], DataType.Decimal, nSPID);
                        GlobalVariant.g_variantList.Add("夜间施工增加费控制", row["夜间施工增加费控制"], DataType.Boolean, nSPID);
                        GlobalVariant.g_variantList.Add("工程干扰费调整系数", row["工程干扰费调整系数"], DataType.Decimal, nSPID);
                        GlobalVariant.g_variantList.Add("工程干扰费控制", row["工程干扰费控制"], DataType.Boolean, nSPID);
                        GlobalVariant.g_variantList.Add("特殊地区施工增加费调整系数", row["特殊地区施工增加费调整系数"], DataType.Decimal, nSPID);
                        GlobalVariant.g_variantList.Add("特殊地区施工增加费控制", row["特殊地区施工增加费控制"], DataType.Boolean, nSPID);
                        GlobalVariant.g_variantList.Add("普工流动施工津贴调整系数", row["普工流动施工津贴调整系数"], DataType.Decimal, nSPID);
                        GlobalVariant.g_variantList.Add("普工流动施工津贴控制", row["普工流动施工津贴控制"], DataType.Boolean, nSPID);

                        // Runs after all table-two values are in the list. nCtrlID is -1 when
                        // called from TreatLoadSProject and the wizard ID when called from
                        // TreatLoadControl.
                        TableTreatCls.TransVariant(GlobalVariant.g_variantList, nSPID, nCtrlID);

                    }
                    else if (tableName.CompareTo("单项工程表三控制信息表") == 0 && rows.Count == 1)
                    {
                        DataRow row = rows[0];
                        GlobalVariant.g_variantList.Add("表三手工控制", row["手工控制"], DataType.Boolean, nSPID);
                        GlobalVariant.g_variantList.Add("正常施工条件", row["施工条件"], DataType.EnumInListBox, nSPID);
                        GlobalVariant.g_variantList.Add("高原地区", row["高原地区"], DataType.EnumInListBox, nSPID);
                        GlobalVariant.g_variantList.Add("高原人工系数", row["高原人工系数"], DataType.Decimal, nSPID);
                        GlobalVariant.g_variantList.Add("高原机械系数", row["高原机械系数"], DataType.Decimal, nSPID);
                        GlobalVariant.g_variantList.Add("森林及沙漠地区", row["森林及沙漠地区"], DataType.EnumInListBox, nSPID);
                        GlobalVariant.g_variantList.Add("森林人工系数", row["森林人工系数"], DataType.Decimal, nSPID);
                        GlobalVariant.g_variantList.Add("森林机械系数", row["森林机械系数"], DataType.Decimal, nSPID);
                        GlobalVariant.g_variantList.Add("线路小工日调整100", row["工日调整100"], DataType.Decimal, nSPID);
                        GlobalVariant.g_variantList.Add("线路小工日调整250", row["工日调整250"], DataType.Decimal, nSPID);
                        GlobalVariant.g_variantList.Add("表三甲分段输出", row["分段输出"], DataType.Boolean, nSPID);
                        GlobalVariant.g_variantList.Add("扩建定额特殊调整", row["扩建定额特殊调整"], DataType.Boolean, nSPID);
                        // The special-area coefficients are derived from 施工条件. 0 stores zero for
                        // both, 1 copies the 高原 coefficients and 2 copies the 森林 ones, read back
                        // from the values added just above. Example: 施工条件 1 with 高原人工系数 0.13
                        // stores 0.13 as 特殊地区施工人工增加系数. Any other value adds neither entry, and the
                        // (int) cast throws if the column does not hold an int.
                        if ((int)row["施工条件"] == 0)
                        {
                            GlobalVariant.g_variantList.Add("特殊地区施工人工增加系数", (decimal)0, DataType.Decimal, nSPID);
                            GlobalVariant.g_variantList.Add("特殊地区施工机械增加系数", (decimal)0, DataType.Decimal, nSPID);
                        }
                        else if ((int)row["施工条件"] == 1)
                        {
                            GlobalVariant.g_variantList.Add("特殊地区施工人工增加系数", (decimal)GlobalVariant.g_variantList.GetDecimalValue("高原人工系数", nSPID), DataType.Decimal, nSPID);
                            GlobalVariant.g_variantList.Add("特殊地区施工机械增加系数", (decimal)GlobalVariant.g_variantList.GetDecimalValue("高原机械系数", nSPID), DataType.Decimal, nSPID);
                        }
                        else if ((int)row["施工条件"] == 2)
                        {
                            GlobalVariant.g_variantList.Add("特殊地区施工人工增加系数", (decimal)GlobalVariant.g_variantList.GetDecimalValue("森林人工系数", nSPID), DataType.Decimal, nSPID);
                            GlobalVariant.g_variantList.Add("特殊地区施工机械增加系数", (decimal)GlobalVariant.g_variantList.GetDecimalValue("森林机械系数", nSPID), DataType.Decimal, nSPID);
                        }
                        GlobalVariant.g_variantList.Add("工日调整", row["工日调整"], DataType.Boolean, nSPID);
                        GlobalVariant.g_variantList.Add("工日调整数量", row["工日调整数量"], DataType.Decimal, nSPID);
                    }
                    else if (tableName.CompareTo("单项工程表四甲控制信息表") == 0 && rows.Count == 1)
                    {
                        DataRow row = rows[0];
                        GlobalVariant.g_variantList.Add("表四甲手工控制", row["手工控制"], DataType.Boolean, nSPID);
                        GlobalVariant.g_variantList.Add("两级中转计取设备购置费", row["设备购置费"], DataType.Boolean, nSPID);
                        GlobalVariant.g_variantList.Add("机械台班单价", row["机械台班单价"].ToString(), DataType.RationControl, nSPID);
                        GlobalVariant.g_variantList.Add("国内主材单价", row["国内主材单价"].ToString(), DataType.RationControl, nSPID);
                        GlobalVariant.g_variantList.Add("国内设备单价", row["国内设备单价"].ToString(), DataType.RationControl, nSPID);
                        GlobalVariant.g_variantList.Add("设备购置费控制", row["设备购置费"], DataType.Boolean, nSPID);
                        GlobalVariant.g_variantList.Add("设备运距", row["设备运距"], DataType.EnumInListBox, nSPID);
                        GlobalVariant.g_variantList.Add("光缆运距", row["光缆运距"], DataType.EnumInListBox, nSPID);
                        GlobalVariant.g_variantList.Add("电缆运距", row["电缆运距"], DataType.EnumInListBox, nSPID);
                        GlobalVariant.g_variantList.Add("钢材运距", row["钢材运距"], DataType.EnumInListBox, nSPID);
                        GlobalVariant.g_variantList.Add("水泥运距", row["水泥运距"], DataType.EnumInListBox, nSPID);
                        GlobalVariant.g_variantList.Add("木材运距", row["木材运距"], DataType.EnumInListBox, nSPID);
                        GlobalVariant.g_variantList.Add("塑料运距", row["塑料运距"], DataType.EnumInListBox, nSPID); 
                        // Converted to bool, so a DBNull value throws here.
                        GlobalVariant.g_variantList.Add("不需安视作交流引入安装", Convert.ToBoolean(row["不需安视作交流引入安装"]), DataType.Boolean, nSPID);
                    }
                    else if (tableName.CompareTo("单项工程表五控制信息表") == 0 && rows.Count == 1)
                    {
                        DataRow row = rows[0];
                        GlobalVariant.g_variantList.Add("表五手工控制", row["手工控制"], DataType.Boolean, nSPID);
                        GlobalVariant.g_variantList.Add("施工企业到工地", row["施工企业到工地"], DataType.Decimal, nSPID);
                        GlobalVariant.g_variantList.Add("成建制普工到工地", row["成建制普工到工地"], DataType.Decimal, nSPID);
                        GlobalVariant.g_variantList.Add("设计新增人数", row["设计新增人数"], DataType.EnumInListBox, nSPID);
                        GlobalVariant.g_variantList.Add("大型机械调遣里程", row["大型机械调遣里程"], DataType.Decimal, nSPID);
                        GlobalVariant.g_variantList.Add("大型机械总吨位", row["大型机械总吨位"], DataType.Decimal, nSPID);
                        GlobalVariant.g_variantList.Add("筹建机构", row["筹建机构"], DataType.Boolean, nSPID);
                        GlobalVariant.g_variantList.Add("工程质量监督费单独计列", row["工程质量监督费单独计列"], DataType.Boolean, nSPID);
                        // 包工包料 defaults to true when its value cannot be converted, for example
                        // when it is DBNull or the column is missing.
                        bool bBag = true;
                        try
                        {
                            bBag = Convert.ToBoolean(row["包工包料"]);
                        }
                        catch (System.Exception)
                        {}
                        GlobalVariant.g_variantList.Add("包工包料", bBag, DataType.Boolean, nSPID);
                        GlobalVariant.g_variantList.Add("考虑电光缆设备费", row["手工控制"], DataType.Boolean, nSPID);
                        GlobalVariant.g_variantList.Add("施工队伍调遣费按单程计算", row["施工队伍调遣费按单程计算"], DataType.Boolean, nSPID);
                        GlobalVariant.g_variantList.Add("大型施工机械调遣费按单程处理", row["大型施工机械调遣费按单程处理"], DataType.Boolean, nSPID);
                        GlobalVariant.g_variantList.Add("施工监理费按新标准", row["施工监理费按新标准"], DataType.Boolean, nSPID);
                        GlobalVariant.g_variantList.Add("施工监理费计费额浮动", row["施工监理费计费额浮动"], DataType.Decimal, nSPID);
                    }
                    else if (tableName.CompareTo("单项工程引进工程控制信息表") == 0 && rows.Count == 1)
                    {
                        DataRow row = rows[0];
                        GlobalVariant.g_variantList.Add("结算外币ID", row["结算外币ID"], DataType.EnumInListBox, nSPID);
                        GlobalVariant.g_variantList.Add("合同外币ID", row["合同外币ID"], DataType.EnumInListBox, nSPID);
                        GlobalVariant.g_variantList.Add("合同外币兑换", row["合同外币兑换"], DataType.Decimal, nSPID);
                        GlobalVariant.g_variantList.Add("结算外币兑换", row["结算外币兑换"], DataType.Decimal, nSPID);
                        GlobalVariant.g_variantList.Add("使用合同外币", row["使用合同外币"], DataType.Boolean, nSPID);
                        GlobalVariant.g_variantList.Add("结算外币名称", row["结算外币名称"].ToString(), DataType.RationControl, nSPID);
                        GlobalVariant.g_variantList.Add("合同外币名称", row["合同外币名称"].ToString(), DataType.RationControl, nSPID);
                    }
                    else if (tableName.CompareTo("单项工程工程控制信息表") == 0 && rows.Count == 1)
                    {
                        DataRow row = rows[0];
                        GlobalVariant.g_variantList.Add("定额库ID", row["定额库ID"], DataType.EnumInListBox, nSPID);
               
                        // 定额库名称 is optional. If reading it fails, no entry is added at all, unlike
                        // the other optional fields, which store a fallback.
                        try
                        {
                            GlobalVariant.g_variantList.Add("定额库名称", row["定额库名称"].ToString(), DataType.RationControl, nSPID);
                        }
                        catch (System.Exception)
                        {

                        }
                        GlobalVariant.g_variantList.Add("材料库ID", row["材料库ID"], DataType.EnumInListBox, nSPID);
                        GlobalVariant.g_variantList.Add("设备库ID", row["设备库ID"], DataType.EnumInListBox, nSPID);
                        GlobalVariant.g_variantList.Add("机械库ID", row["机械库ID"], DataType.EnumInListBox, nSPID);
                        GlobalVariant.g_variantList.Add("费率库ID", row["费率库ID"], DataType.EnumInListBox, nSPID);

                        GlobalVariant.g_variantList.Add("成建制普工参与施工", row["成建制普工"], DataType.Boolean, nSPID);
                        GlobalVariant.g_variantList.Add("引进工程", row["引进工程"], DataType.Boolean, nSPID);
                        GlobalVariant.g_variantList.Add("工程类别", row["工程类别"], DataType.EnumInListBox, nSPID);
                        GlobalVariant.g_variantList.Add("工程性质", row["工程性质"], DataType.EnumInListBox, nSPID);
			           
                        GlobalVariant.g_variantList.Add("建设阶段", row["建设阶段"], DataType.EnumInListBox, nSPID);
                        GlobalVariant.g_variantList.Add("设计阶段", row["设计阶段"], DataType.EnumInListBox, nSPID);
          
                        GlobalVariant.g_variantList.Add("施工资质", row["施工资质"], DataType.EnumInListBox, nSPID);
                        GlobalVariant.g_variantList.Add("工程归类码", row["工程归类码"], DataType.EnumInListBox, nSPID);
                        GlobalVariant.g_variantList.Add("成建制普工参与比例", row["成建制普工参与比例"], DataType.Decimal, nSPID);


                    }
                }
            /// <summary>
            /// Linear search by exact data-item table name. On a hit it records the pair's position
            /// in m_nMapIndex; for example, 单项工程表五甲数据项 sets it to 1. On a miss it returns false and
            /// leaves m_nMapIndex as it was.
            /// </summary>
            private bool findTable(string tablename)
            {
                int nCount = 0;
                foreach (MapString map in m_mapString)
                {
                    if (map.m_dataTable.CompareTo(tablename) == 0)
                    {
                        m_nMapIndex = nCount;
                        return true;
                    }
                    nCount++;
                }
                return false;
            }
            
            /// <summary>
            /// Shows the error and returns false when 费率库ID cannot be read as an int. In that case
            /// the ref value is left as the caller set it.
            /// </summary>
            private bool GetFeeLibID(int nTempSPID,ref int m_nFeeID)
            {
                try
                {
                     m_nFeeID = GlobalVariant.g_variantList.GetIntValue("费率库ID", nTempSPID);
                }
                catch( Exception e ) {
                    CommonForm.ShowExceptionInfoForm(97,"取得费率库变量出错！",e.Message);
                    return false;
                }
                return true;
            }

            private bool FindPieceTable(string tablename)
            {
                return false;
            }

            /// <summary>
            /// A name pair used by findTable: m_dataTable is matched against 表格名称, and m_listTable
            /// names the fee-list table copied before it.
            /// </summary>
            private class MapString
            {
                public string m_dataTable;
                public string m_listTable;
                public MapString(string dataTable, string listTable)
                {
                    m_dataTable = dataTable;
                    m_listTable = listTable;
                }
            }


            //算物资供应点到工地的运杂费费率 dist赋的距离值，row是一行
            private void GetMaterialYJFee(int dist, DataRow row, string type,bool m_bMaterial,int m_nFeeID)
            {
                // dist is mapped to a band key in the fee library: up to 100, then 100-wide bands
                // up to 500, then 250-wide bands up to 2000. Above 2000, first_param selects the
                // per-250 increment rate and second_param the 1751-2000 base rate. Example: dist
                // 450 selects 401-500, and dist 2000 selects 1751-2000 with no second query.
                string first_param = "";
                string second_param = "";
                if (dist <= 100)
                {
                    first_param = "100以下";
                }
                else if (dist <= 200)
                {
                    first_param = "101-200";
                }
                else if (dist <= 300)
                {
                    first_param = "201-300";
                }
                else if (dist <= 400)
                {
                    first_param = "301-400";
                }
                else if (dist <= 500)
                {
                    first_param = "401-500";
                }
                else if (dist <= 750)
                {
                    first_param = "501-750";
                }
                else if (dist <= 1000)
                {
                    first_param = "751-1000";
                }
                else if (dist <= 1250)
                {
                    first_param = "1001-1250";
                }
                else if (dist <= 1500)
                {
                    first_param = "1251-1500";
                }
                else if (dist <= 1750)
                {
                    first_param = "1501-1750";
                }
                else if (dist <= 2000)
                {
                    first_param = "1751-2000";
                }
                else
                {
                    first_param = ">2000每增250";
                    second_param = "1751-2000";
                }
                // For materials, the rate comes from 器材运杂费率 filtered by band and type, and type
                // picks which one of six columns is written. If the query finds no row, the column
                // keeps its earlier value, which GetDefaultPieceData sets to 0.
                if (m_bMaterial)
                {

                    DataTable table = FeeBankQuery.QueryItem("材料费", m_nFeeID, "器材运杂费率", first_param, type);
                    DataRowCollection rs = table.Rows;
                    if (rs.Count > 0)
                    {
                        switch (type)
                        {
                            case "光缆":
                                row["光缆类运杂费费率"] = rs[0]["费率值"];
                                break;
                            case "电缆":
                                row["电缆类运杂费费率"] = rs[0]["费率值"];
                                break;
                            case "钢材及其他":
                                row["钢材类运杂费费率"] = rs[0]["费率值"];
                                break;
                            case "木材及木制品":
                                row["木材类运杂费费率"] = rs[0]["费率值"];
                                break;
                            case "水泥及水泥制品":
                                row["水泥类运杂费费率"] = rs[0]["费率值"];
                                break;
                            case "塑料及塑料制品":
                                row["塑料类运杂费费率"] = rs[0]["费率值"];
                                break;
                        }
                    }
                    if (second_param.Length > 0)
                    {
                        DataTable table2 = FeeBankQuery.QueryItem("材料费", m_nFeeID, "器材运杂费率", second_param, type);
                        // Past 2000, the column holds the increment rate from the first query, and
                        // it is replaced by base + count × increment, where count is the number of
                        // whole 250 steps beyond 2000. Example: dist 2600 gives count 600 / 250 =
                        // 2, so a base of 10 and an increment of 0.5 give 11. dist 2100 gives
                        // count 0, so only the base is stored.
                        int count = (dist - 2000) / 250;
                        decimal nc = Decimal.Parse(count.ToString());
                        DataRowCollection rs2 = table2.Rows;
                        if (rs2.Count > 0)
                        {
                            switch (type)
                            {
                                case "光缆":
                                    row["光缆类运杂费费率"] = Convert.ToDecimal(rs2[0]["费率值"]) + nc * (decimal)row["光缆类运杂费费率"];
                                    break;
                                case "电缆":
                                    row["电缆类运杂费费率"] = Convert.ToDecimal(rs2[0]["费率值"]) + nc * (decimal)row["电缆类运杂费费率"];
                                    break;
                                case "钢材及其他":
                                    row["钢材类运杂费费率"] = Convert.ToDecimal(rs2[0]["费率值"]) + nc * (decimal)row["钢材类运杂费费率"];
                                    break;
                                case "木材及木制品":
                                    row["木材类运杂费费率"] = Convert.ToDecimal(rs2[0]["费率值"]) + nc * (decimal)row["木材类运杂费费率"];
                                    break;
                                case "水泥及水泥制品":
                                    row["水泥类运杂费费率"] = Convert.ToDecimal(rs2[0]["费率值"]) + nc * (decimal)row["水泥类运杂费费率"];
                                    break;
                                case "塑料及塑料制品":
                                    row["塑料类运杂费费率"] = Convert.ToDecimal(rs2[0]["费率值"]) + nc * (decimal)row["塑料类运杂费费率"];
                                    break;
                            }
                        }
                    }
                }
                else
                {
                    // Equipment rows: both rates start at 0. In standard mode the 运杂费 rate is
                    // taken by band from 设备、工器具购置费, using the same base-plus-increments rule above
                    // 2000. type is not used in these queries, and an empty result makes Rows[0]
                    // throw.
                    row["运杂费费率"] = 0;
                    row["包装费费率"] = 0;
                    if (GlobalVariant.m_bStandardGYS)
                    {
                        DataTable Set运杂费 = FeeBankQuery.QueryItem("设备、工器具购置费", m_nFeeID, "运杂费", first_param, null);
                        row["运杂费费率"] = Set运杂费.Rows[0]["费率值"];
                        if (second_param.Length > 0)
                        {
                            DataTable Add运杂费 = FeeBankQuery.QueryItem("设备、工器具购置费", m_nFeeID, "运杂费", second_param, null);
                            int count = (dist - 2000) / 250;
                            decimal nc = Decimal.Parse(count.ToString());
                            row["运杂费费率"] =
                                Decimal.Parse(Add运杂费.Rows[0]["费率值"].ToString()) + nc *
                                (decimal)row["运杂费费率"];
                        }
                    }
                    else
                    {
                        row["运杂费费率"] = 0;
                    }
                }
            }

            //为文件*.t3p中的单项工程设备材料分段表，单项工程电光缆分段表赋默认值
            //m_bMaterial是判断分段表的表名，true为单项工程材料分段表，反则为设备分段表
            private void GetDefaultPieceData(DataRow row, int nTempSPID, bool m_bMaterial, int m_nFeeID)
            {
                // The distances are read again from 单项工程表四甲控制信息表 for every row passed in, so a
                // piece table with many rows runs this query once per row.
                string outerstr = string.Format(
                    "Select * From 单项工程表四甲控制信息表 Where 单项工程ID = {0}",
                    nTempSPID);
                OleDbDataReader outerreader = Tool.GetProjectReader(outerstr);
                int nEquipDist = 100;
                int nOFC = 100;//光缆运距
                int nCable = 100;//cable=电缆
                int nSteel = 100;
                int nPlastic = 100;
                int nTim = 100;
                int nCement = 100;
                bool bEquipFee = true;
                // Every distance defaults to 100 and bEquipFee to true. In standard mode each one
                // is replaced by the first control row's value only when its cast succeeds, so a
                // DBNull, a missing column or a non-int value keeps the default.
                if (GlobalVariant.m_bStandardGYS)
                {
                    if (outerreader.Read())
                    {
                        try
                        {
                            nEquipDist = (int)outerreader["设备运距"];
                        }
                        catch (System.Exception) { }
                        try
                        {
                            nOFC = (int)outerreader["光缆运距"];
                        }
                        catch (System.Exception) { }
                        try
                        {
                            nCable = (int)outerreader["电缆运距"];
                        }
                        catch (System.Exception) { }
                        try
                        {
                            nSteel = (int)outerreader["钢材运距"];
                        }
                        catch (System.Exception) { }
                        try
                        {
                            nPlastic = (int)outerreader["塑料运距"];
                        }
                        catch (System.Exception) { }
                        try
                        {
                            nTim = (int)outerreader["木材运距"];
                        }
                        catch (System.Exception) { }
                        try
                        {
                            nCement = (int)outerreader["水泥运距"];
                        }
                        catch (System.Exception) { }
                        try
                        {
                            bEquipFee = Convert.ToBoolean(outerreader["设备购置费"]);
                        }
                        catch (System.Exception) { }
                    }
                }

                else
                {
                    // Outside standard mode the distances come from g_variantList instead.
                    // nEquipDist stays at 100 because only the standard branch uses it, and the
                    // reader opened above is still closed below.
                    nOFC = GlobalVariant.g_variantList.GetIntValue("光缆运距", nTempSPID);
                    nCable = GlobalVariant.g_variantList.GetIntValue("电缆运距", nTempSPID);
                    nSteel = GlobalVariant.g_variantList.GetIntValue("钢材运距", nTempSPID);
                    nPlastic = GlobalVariant.g_variantList.GetIntValue("塑料运距", nTempSPID);
                    nTim = GlobalVariant.g_variantList.GetIntValue("木材运距", nTempSPID);
                    nCement = GlobalVariant.g_variantList.GetIntValue("水泥运距", nTempSPID);
                }
                outerreader.Close();

                if (m_bMaterial)
                {
                    // The six freight-rate columns are zeroed first, so a band lookup that finds
                    // nothing leaves 0 in its column.
                    row["光缆类运杂费费率"] = 0;
                    row["电缆类运杂费费率"] = 0;
                    row["钢材类运杂费费率"] = 0;
                    row["木材类运杂费费率"] = 0;
                    row["水泥类运杂费费率"] = 0;
                    row["塑料类运杂费费率"] = 0;

                GetMaterialYJFee(nOFC, row, "光缆", m_bMaterial, m_nFeeID);
                    GetMaterialYJFee(nCable, row, "电缆", m_bMaterial, m_nFeeID);
                    GetMaterialYJFee(nSteel, row, "钢材及其他", m_bMaterial, m_nFeeID);
                    GetMaterialYJFee(nTim, row, "木材及木制品", m_bMaterial, m_nFeeID);
                    GetMaterialYJFee(nCement, row, "水泥及水泥制品", m_bMaterial, m_nFeeID);
                    GetMaterialYJFee(nPlastic, row, "塑料及塑料制品", m_bMaterial, m_nFeeID);


                    // The fixed material rates are read with no band or type filter. An empty
                    // result makes Rows[0] throw, which ResetSProjectPieceDataInfo catches and
                    // shows.
                    DataTable Set供销部门手续费 = FeeBankQuery.QueryItem("材料费", m_nFeeID, "供销部门手续费", null, null);
                    row["供销部门手续费费率"] = Set供销部门手续费.Rows[0]["费率值"];
                    DataTable Set包装费 = FeeBankQuery.QueryItem("材料费", m_nFeeID, "包装费", null, null);
                    row["包装费费率"] = Set包装费.Rows[0]["费率值"];
                    DataTable Set材办费;
                    if (GlobalVariant.m_bStandardGYS)
                    {
                        // In standard mode the hundreds digit of 工程归类码 selects the category name:
                        // 300 gives 300 / 100 - 1 = 2, which is 邮政设备安装工程. Codes below 100, or of
                        // 900 and above, fall outside the eight names and throw.
                        int val = GlobalVariant.g_variantList.GetIntValue("工程归类码", nTempSPID) / 100 - 1;
                        string[] arry = { "通信线路工程", "通信设备安装工程", "邮政设备安装工程",
                                          "通信管道工程", "专用房屋建筑及其他", "空调设备安装工程",
                                          "自由归类的通信工程", "长线大修工程" };
                        Set材办费 = FeeBankQuery.QueryItem("材料费", m_nFeeID, "材料采购保管费", arry[val], null);
                }
                    else
                    {
                        // In the other mode the code must be 801 to 803; for example, 802 gives
                        // index 1 and the key 0802. Any other code throws.
                        int val = GlobalVariant.g_variantList.GetIntValue("工程归类码", nTempSPID) - 801;
                        string[] arry = { "0801", "0802", "0803" };
                        Set材办费 = FeeBankQuery.QueryItem("材料费", m_nFeeID, "材料采购保管费", arry[val], null);
                    }

                    row["采购及保管费费率"] = Set材办费.Rows[0]["费率值"];
                    DataTable Set运输保险费 = FeeBankQuery.QueryItem("材料费", m_nFeeID, "运输保险费", null, null);
                    row["运输保险费费率"] = Set运输保险费.Rows[0]["费率值"];


                    // 新加 is cleared on both material and equipment rows.
                    row["新加"] = 0;
                }
                else
                {
                    if (GlobalVariant.m_bStandardGYS)
                    {
                        // 安装类别 is parsed from its text form, so a DBNull or non-numeric value
                        // throws. The freight rate uses nEquipDist, the handling-fee key is 二级中转
                        // when bEquipFee is true, and the purchase-fee key depends on whether 安装类别
                        // is 1.
                        int nt = int.Parse(row["安装类别"].ToString());
                        GetMaterialYJFee(nEquipDist, row, "设备运距", m_bMaterial, m_nFeeID);
                        string temp = (bEquipFee == true) ? "二级中转" : "不需中转";
                        DataTable Set供销部门手续费 = FeeBankQuery.QueryItem("设备、工器具购置费", m_nFeeID, "供销部门手续费", temp, null);
                        row["供销部门手续费费率"] = Set供销部门手续费.Rows[0]["费率值"];
                        temp = (nt == 1) ? "需安装设备" : "不需安装设备";
                        DataTable Set采办费 = FeeBankQuery.QueryItem("设备、工器具购置费", m_nFeeID, "采购及保管费", temp, null);
                        row["采购及保管费费率"] = Set采办费.Rows[0]["费率值"];
                        DataTable Set运输保险费 = FeeBankQuery.QueryItem("设备、工器具购置费", m_nFeeID, "运输保险费", null, null);
                        row["运输保险费费率"] = Set运输保险费.Rows[0]["费率值"];

                    }
                    else
                    {

                        // Outside standard mode the equipment handling, purchase and insurance
                        // rates are all set to 0.
                        row["供销部门手续费费率"] = 0;
                        row["采购及保管费费率"] = 0;
                        row["运输保险费费率"] = 0;
                    }
                    row["新加"] = 0;
                }
            }
        }
}
