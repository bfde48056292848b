/*
 * Reads budget data kept as DBF tables in one project directory through a single ADO connection on
 * the Visual FoxPro ODBC driver, and copies each table into a typed table of a fresh
 * DatasetImport. Open must succeed first: it checks the directory holds Oneprj.dbf, opens the
 * shared connection and stores the directory path, and every import method joins that path with
 * its own file name. Each import returns an empty table or dataset when its DBF file is absent or
 * the connection is not open. Otherwise it walks the recordset row by row, converting columns and
 * filling defaults, some of them looked up with one query per row through Tool commands. Stage and
 * per-record progress go out through OnInfoChanged and OnInfoAdded, while a text log builds up in
 * m_strOutInfo until OutInfo hands it out. The table-four imports collect the segment numbers
 * their rows use, then keep only the matching rows from the companion qf file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Data.OleDb;

using ADODB;
using brareria.RenraTia.导旧版成捷迅;
using brareria.RenraTia.导旧版成捷迅.DatasetImportTableAdapters;
using 导旧版成捷迅 = brareria.RenraTia.导旧版成捷迅;

using NorvaNia;
using System.Collections;

namespace brareria.RenraTiaO
{
    public class ImportData
    {
        /// <summary>
        /// Log text that Open and the import methods append to with "\r\n" line ends; it grows
        /// until OutInfo is read, which clears it.
        /// </summary>
        private string m_strOutInfo;
        /// <summary>
        /// Project directory stored by Open with one trailing backslash removed, so that joining it
        /// with "\\Tab3.dbf" and the other file names gives a single separator; for example
        /// "D:\\prj\\" is stored as "D:\\prj".
        /// </summary>
        private string m_strPath;    
        /// <summary>
        /// The one ADO connection that every import reads through; Open may be called again and
        /// closes it first, and the finalizer closes it last.
        /// </summary>
        private ADODB.Connection m_sysConn = new ADODB.Connection();
        public ImportData()
        {
            // Starting from an empty string lets the first "+=" append to text instead of to null.
            m_strOutInfo = "";
        }

        /// <summary>
        /// 导出信息
        /// 只读
        /// </summary>
        public string OutInfo
        {
            get {
                // Read-and-clear: each read returns only the messages logged since the previous
                // read, so reading twice in a row gives the second caller an empty string.
                string sTemp = m_strOutInfo;
                m_strOutInfo = "";
                return sTemp; 
            }
        }

        /// <summary>
        /// 析构函数
        /// </summary>
        ~ImportData()
        {
            // State is an int bit field, and Equals with the boxed int value of adStateOpen is an
            // exact match, so Close runs only when the state is exactly open.
            if (m_sysConn.State.Equals( (int)ObjectStateEnum.adStateOpen ) )
            {
                m_sysConn.Close();
            }
        }

        //检查操作系统类型
        private bool IsWin2K()
        {
            // True on the NT platform with major version 5 or above; for example 6.1 gives true,
            // and any Win32Windows platform gives false. Open uses this to pick the ODBC driver
            // name.
            OperatingSystem osInfo = Environment.OSVersion;
            if (osInfo.Platform == PlatformID.Win32NT
               && osInfo.Version.Major >= 5)
            {
                return true;
            }
            return false;
        }
        //是否是win操作系统
        private bool IsWindows()
        {
            // True only for the Win32Windows platform family, where IsWin2K is false.
            OperatingSystem osInfo = Environment.OSVersion;
            if (osInfo.Platform == PlatformID.Win32Windows)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 打开本地系统数据接口，从中读取数据
        /// </summary>
        /// <param name="strProjPath">打开文件路径</param>
        /// <returns>
        /// true  成功
        /// false 失败
        /// </returns>
        public bool Open(string strProjPath)
        {
            // Every failure inside the try is logged, shown in a message box and rethrown, so this
            // method either returns true or throws and never returns false.
            try
            {
                //判断文件路径合法性
                if (!CheckValidPath(strProjPath)) 
                {
                    throw new Exception("文件路径错误，不是概预算数据文件所在目录！");
                }

                // ADO allows the connection string to change only while the connection is closed,
                // so a connection left open by an earlier call is closed before the new string is
                // set.
                if (m_sysConn.State.Equals((int)ObjectStateEnum.adStateOpen))
                {
                    m_sysConn.Close();
                }
                m_strOutInfo += "--连接数据表\r\n";

                //与外部系统连接

                if (IsWin2K())
                {
                    m_sysConn.ConnectionString =
                                    "DRIVER=Driver para o Microsoft Visual FoxPro;" +
                                    "UID="      + string.Empty + ";" +
                                    "Deleted="  + "Yes"        + ";" +
                                    "Null="     + "Yes"        + ";" +
                                    "Collate="  + "Machine"    + ";" +
                                    "BackgroundFetch="  + "Yes"        + ";" +
                                    "Exclusive="        + "No"        + ";" +
                                    "SourceType=" + "DBF" + ";" +
                                    "SourceDB=" + strProjPath;
                    m_sysConn.ConnectionTimeout = 30;
                    // A client-side cursor makes the driver fetch the result into a local
                    // recordset that the imports then walk with EOF and MoveNext.
                    m_sysConn.CursorLocation = CursorLocationEnum.adUseClient;
                }
                else
                {
                    m_sysConn.ConnectionString =
                                    "DRIVER=Microsoft Visual FoxPro Driver;" +
                                    "UID=" + string.Empty + ";" +
                                    "Deleted=" + "Yes" + ";" +
                                    "Null=" + "Yes" + ";" +
                                    "Collate=" + "Machine" + ";" +
                                    "BackgroundFetch=" + "Yes" + ";" +
                                    "Exclusive=" + "No" + ";" +
                                    "SourceType=" + "DBF" + ";" +
                                    "SourceDB=" + strProjPath;
                    m_sysConn.ConnectionTimeout = 30;
                    m_sysConn.CursorLocation = CursorLocationEnum.adUseClient;
                }
                // Empty user, password and connection options, with -1 as the options argument; an
                // open failure throws and lands in the catch below.
                m_sysConn.Open("", "", "", -1); //ActiveConnection方式下是不需要打开的，但是Connection方式需要打开之后才能使用 
                // The path is stored only after the connection has opened, so after a failed Open
                // the imports still join file names with the earlier path, or with null if none
                // was stored.
                m_strPath = strProjPath;
                // Strips exactly one trailing backslash; a path such as "D:\\prj" is stored
                // unchanged.
                if( m_strPath[ m_strPath.Length-1] == '\\' )
                {
                    m_strPath = m_strPath.Remove(m_strPath.Length - 1, 1);
                }
                m_strOutInfo += "--连接成功" + "\r\n";
            }
            catch (Exception e)
            {
                m_strOutInfo += "--连接失败" + "\r\n";
                MessageBox.Show(e.Message);
                throw e;
            }
            return true;
        }

        //检查文件路径是否合法
        public bool CheckValidPath(string strProjPath)
        {
            try
            {
                // Appends "\\Oneprj.dbf" to the given text and reports whether that file exists; a
                // path that FileInfo rejects, such as one with invalid characters, is caught and
                // reported as false.
                FileInfo fi = new FileInfo(strProjPath + "\\Oneprj.dbf");
                return fi.Exists;
            }
            catch (Exception )
            {
                return false;
            }
        }


        //获取double类型数据
        private double GetDoubleData(object obj)
        {
            // DBNull becomes 0.0; any other value is turned into text and parsed with the current
            // culture, so "12.5" gives 12.5 and non-numeric text throws FormatException, which
            // reaches the caller's catch.
            if (obj == DBNull.Value)
            {
                return 0.0;
            }
            return double.Parse(obj.ToString());
        }
        //获取小节Id
        private int GetCurrentSectionID(object code)
        {
            // A DBNull code gives section 0 without a query. ImportTable3 passes an already
            // converted string, so there every row does run the query below.
            if (code == DBNull.Value)
            {
                return 0;
            }
            // The code goes in as an OleDb parameter, while the ration library ID comes from the
            // global variant list for the current project and is concatenated into the SQL text.
            // OleDb binds parameters by position to "?", so the parameter name plays no part in
            // the binding.
            string sql = "Select 小节ID From 标准定额表 Where 定额编号 = ?" 
                       + " And 定额库ID = " + GlobalVariant.g_variantList.GetIntValue("定额库ID", GlobalVariant.m_nCurrentSPID).ToString();
            OleDbCommand cmd = Tool.GetRationCommand(sql);
            cmd.Parameters.AddWithValue("@定额编号", code.ToString());
            object result = cmd.ExecuteScalar();
            // No matching ration, or a null section, gives 0; a non-integer result would throw in
            // int.Parse.
            if (result == null || result == DBNull.Value)
            {
                return 0;
            }
            return int.Parse(result.ToString());
        }


        //导入表三（新赋予ID并没有赋值）
        public 导旧版成捷迅.DatasetImport.标准定额输入表DataTable ImportTable3()
        {
            // A new dataset is built on every call, so rows never carry over between imports and
            // the caller owns the returned table.
            导旧版成捷迅.DatasetImport dsImport = new 导旧版成捷迅.DatasetImport();
            导旧版成捷迅.DatasetImport.标准定额输入表DataTable dtTab4P1 = dsImport.标准定额输入表;
            dtTab4P1.Clear();

            try
            {
                // An absent Tab3.dbf is not an error: the empty table is returned and nothing is
                // logged.
                FileInfo fi = new FileInfo(m_strPath + @"\Tab3.dbf");
                if (!fi.Exists)
                {
                    return dtTab4P1;
                }
                // Likewise, if Open has not succeeded the empty table comes back, so callers
                // cannot tell an unopened connection from a missing file.
                if (!m_sysConn.State.Equals((int)ObjectStateEnum.adStateOpen))
                {
                    return dtTab4P1;
                }
                Recordset objRS;
                bool bReverO = false; //判断输入文件格式

                //读取数据
                object obj1 = new object();
                // Reads every column because the column count is used next to tell the two file
                // layouts apart.
                objRS = (Recordset)m_sysConn.Execute("Select * From TAB3", out obj1, -1);
                if (!objRS.Equals(null))
                {
                    // Files with 14 or more columns are taken as the newer layout that carries the
                    // four flag columns dybj, yjbj, grbj and tsbj; with 13 or fewer those columns
                    // are never read.
                    bReverO = (objRS.Fields.Count >= 14);
                    OnInfoChanged(this, new RenraTiaInfoChangedArgs("正在读取"));
                    // Row loop: each pass builds one typed row from the current record, adds it
                    // and advances with MoveNext until EOF.
                    for (; !objRS.EOF; )
                    {
                        导旧版成捷迅.DatasetImport.标准定额输入表Row row = dtTab4P1.New标准定额输入表Row();
                        row.定额编号 = objRS.get_Collect("BH").ToString().Trim();
                        row.定额名称 = objRS.get_Collect("XMMC").ToString().Trim();
                        row.单位 = objRS.get_Collect("dw").ToString().Trim();
                        // The formula keeps the raw text of sl, while the quantity parses it; a
                        // stored 3.5 gives formula "3.5" and quantity 3.5, and a DBNull gives an
                        // empty formula and quantity 0.
                        row.计算公式 = objRS.get_Collect("sl").ToString();
                        row.计算数量 = GetDoubleData(objRS.get_Collect("sl"));
                        // These direct casts unbox, so each field must come back as a boxed
                        // decimal; a DBNull or any other type throws InvalidCastException and
                        // aborts the whole table through the catch.
                        row.技工工日 = (decimal)objRS.get_Collect("jggr");
                        row.普工工日 = (decimal)objRS.get_Collect("pggr");
                        row.预算技工 = (decimal)objRS.get_Collect("zjggr");
                        row.预算普工 = (decimal)objRS.get_Collect("zpggr");
                        // bj is trimmed and compared with "C": "C" or "C " gives 2, and every
                        // other value, blank included, gives 1.
                        row.新拆更扩 = objRS.get_Collect("bj").ToString().Trim().CompareTo("C") == 0 ? 2 : 1;
                        row.系数 = (decimal)objRS.get_Collect("grxs");
                        // Costs one query against the ration database per imported row.
                        row.小节ID = GetCurrentSectionID(row.定额编号);
                        if (bReverO)  //是否是新格式数据
                        {
                            // Only an exact "N" after trimming clears a flag; "Y", a blank or any
                            // other text sets it to true.
                            row.冬 = (objRS.get_Collect("dybj").ToString().Trim().CompareTo("N") == 0) ? false : true;
                            row.夜 = (objRS.get_Collect("yjbj").ToString().Trim().CompareTo("N") == 0) ? false : true;
                            row.扰 = (objRS.get_Collect("grbj").ToString().Trim().CompareTo("N") == 0) ? false : true;
                            row.特 = (objRS.get_Collect("tsbj").ToString().Trim().CompareTo("N") == 0) ? false : true;
                        }
                        else
                        {
                            // Old-layout files have no flag columns, so all four flags default to
                            // true.
                            row.冬 = true;
                            row.夜 = true;
                            row.扰 = true;
                            row.特 = true;
                        }
                        // Section ID 0 is set for every imported row.
                        row.段ID = 0;
                        dtTab4P1.Rows.Add(row);
                        // One "." per record lets a progress display advance by one step for each
                        // row added.
                        OnInfoAdded(this , new RenraTiaInfoChangedArgs( "." ) );
                        objRS.MoveNext();
                    }
                    objRS.Close();
                    // Logged only when the recordset was walked to the end without an exception.
                    m_strOutInfo += "\r\n--表三导入成功" + "\r\n";
                }//if
            }
            catch (System.Exception e)
            {
                // The error text is logged and the exception rethrown, so the caller gets no table
                // and must read OutInfo for the log.
                m_strOutInfo += e.Message + "\r\n";
                throw e;
            }
            return dtTab4P1;
        }

        //导入表三乙
        public 导旧版成捷迅.DatasetImport.机械数量表DataTable ImportTable3Y()
        {
            // Same guard and loop pattern as ImportTable3, filling the machine-quantity table of a
            // new dataset.
            导旧版成捷迅.DatasetImport dsImport = new 导旧版成捷迅.DatasetImport();
            导旧版成捷迅.DatasetImport.机械数量表DataTable dtTab3Y = dsImport.机械数量表;
            dtTab3Y.Clear();
            try
            {
                FileInfo fi = new FileInfo(m_strPath + "\\Tab3y.dbf");
                if (!fi.Exists)
                {
                    return dtTab3Y;
                }
                if (!m_sysConn.State.Equals((int)ObjectStateEnum.adStateOpen))
                {
                    return dtTab3Y;
                }

                Recordset objRS;
                object obj1 = new object();
                // Names its columns instead of "*"; if the file lacks any listed column, Execute
                // throws and the import fails through the catch.
                objRS = (Recordset)m_sysConn.Execute("Select xh, bh, xmmc, jxmc, dw, sl, tbsl, dj, ztbsl, hj, bz FROM tab3y", out obj1, -1);
                if (!objRS.Equals(null))
                {
                    OnInfoChanged(this, new RenraTiaInfoChangedArgs("正在读取数据"));
                    for (; !objRS.EOF;)
                    {
                        导旧版成捷迅.DatasetImport.机械数量表Row row = dtTab3Y.New机械数量表Row();
                        row.定额编号 = objRS.get_Collect("BH").ToString().Trim();
                        row.定额名称 = objRS.get_Collect("XMMC").ToString().Trim();
                        row.机械名称 = objRS.get_Collect("jxmc").ToString().Trim() ;
                        row.单位 = objRS.get_Collect("dw").ToString().Trim();
                        // Calculated quantity is unboxed as decimal, while the ration quantity
                        // tbsl is parsed from text into a double, so a DBNull tbsl becomes an
                        // empty string and throws FormatException.
                        row.计算数量 = (decimal)objRS.get_Collect("sl");
                        row.定额数量 = double.Parse(objRS.get_Collect("tbsl").ToString());
                        row.单价 = (decimal)objRS.get_Collect("dj");
                        row.总数量 = (decimal)objRS.get_Collect("ztbsl");
                        row.合价 = (decimal)objRS.get_Collect("hj");
                        row.备注 = objRS.get_Collect("bz").ToString().Trim();
                        // Advancing before the row is added is harmless, because every field was
                        // already copied out of the current record.
                        objRS.MoveNext();
                        OnInfoAdded(this, new RenraTiaInfoChangedArgs("."));
                        dtTab3Y.Rows.Add(row);
                    }
                    objRS.Close();
                    m_strOutInfo += "\r\n--表三乙导入成功" + "\r\n";
                }
            }
            catch (System.Exception e)
            {
                m_strOutInfo += e.Message + "\r\n";
                throw e;
            }
            return dtTab3Y;
        }

        //导入表41
        public 导旧版成捷迅.DatasetImport ImportTable41()
        {
            // Fills two tables of one new dataset: the equipment rows from Tab41.dbf, then the
            // segment rows from tab41qf.dbf that those equipment rows refer to.
            导旧版成捷迅.DatasetImport dsImport = new 导旧版成捷迅.DatasetImport();
            导旧版成捷迅.DatasetImport.设备数量表DataTable dtTab4P1 = dsImport.设备数量表;
            导旧版成捷迅.DatasetImport.单项工程设备分段表DataTable dtSegment = dsImport.单项工程设备分段表;
            dtTab4P1.Clear();
            dtSegment.Clear();

            try
            {
                FileInfo fi = new FileInfo(m_strPath + "\\Tab41.dbf");
                if (!fi.Exists)
                {
                    return dsImport;
                }
                if (!m_sysConn.State.Equals((int)ObjectStateEnum.adStateOpen))
                {
                    return dsImport;
                }
                //读取数据
                OnInfoChanged(this, new RenraTiaInfoChangedArgs("正在读取数据"));               
                Recordset objRS;
                // Distinct seg values seen in Tab41, kept as the boxed field objects. IndexOf
                // matches with Equals, so a SEGNO value later matches only if it has the same type
                // and value; a decimal 1 matches a decimal 1 but not an int 1.
                System.Collections.ArrayList lstSegs = new System.Collections.ArrayList();

                object obj1 = new object();
                // The LIKE pattern drops any row whose mc has 小 followed anywhere later by 计, so
                // subtotal lines are not imported as equipment.
                objRS = (Recordset)m_sysConn.Execute("Select * From Tab41 Where mc not like '%小%计%'", out obj1, -1);
                if (!objRS.Equals(null))
                {
                    for (; !objRS.EOF; )
                    {
                        导旧版成捷迅.DatasetImport.设备数量表Row row = dtTab4P1.New设备数量表Row();
                        row.部标编码        = objRS.get_Collect("bh").ToString().Trim();
                        row.设备名称        = objRS.get_Collect("mc").ToString().Trim();
                        row.规格型号        = objRS.get_Collect("gc").ToString().Trim();
                        row.单位            = objRS.get_Collect("dw").ToString().Trim();
                        row.计算数量        = (decimal)objRS.get_Collect("sl");
                        // Total quantity starts equal to the calculated quantity.
                        row.总数量          = row.计算数量;
                        row.单价            = (decimal)objRS.get_Collect("dj");
                        row.合价            = (decimal)objRS.get_Collect("hj");
                        row.备注            = objRS.get_Collect("bz").ToString().Trim();
                        // Installation category 1 marks these as equipment to be installed;
                        // ImportTable43 writes 2 into the same column.
                        row.安装类别ID      = 1;
                        // seg must parse as an int or the whole import aborts, while the segment
                        // list below keeps the raw field value.
                        row.段ID            = int.Parse(objRS.get_Collect("seg").ToString());
                        dtTab4P1.Rows.Add(row);
                        // A failure while collecting the segment value is swallowed, so it can
                        // only leave that segment out of the list; the equipment row is already
                        // added.
                        try
                        {
                            if (lstSegs.IndexOf(objRS.get_Collect("seg")) < 0)
                            {
                                lstSegs.Add(objRS.get_Collect("seg"));
                            }
                        }
                        catch (System.Exception)
                        {
                        }
                        objRS.MoveNext();
                        OnInfoAdded(this, new RenraTiaInfoChangedArgs("."));
                    }
                    objRS.Close();
                    m_strOutInfo += "\r\n--表四甲(设备表)导入成功" + "\r\n";
                    OnInfoChanged(this, new RenraTiaInfoChangedArgs("表四甲(设备表)导入成功"));
                }
                //////设备分段
                FileInfo fiSeg = new FileInfo(m_strPath + "\\tab41qf.dbf");
                if (fiSeg.Exists)
                {
                    objRS = (Recordset)m_sysConn.Execute("Select * From tab41qf", out obj1, -1);
                    if (!object.Equals(objRS, null))
                    {
                        OnInfoChanged(this, new RenraTiaInfoChangedArgs("开始读取设备段"));           
                        while (!objRS.EOF)
                        {
                            // Each segment record is converted inside its own try, so a record
                            // with a bad or DBNull field is skipped silently and the loop goes on
                            // to the next.
                            try
                            {
                                if( lstSegs.IndexOf( objRS.get_Collect("SEGNO")) >= 0 )
                                {
                                    导旧版成捷迅.DatasetImport.单项工程设备分段表Row segRow = dtSegment.New单项工程设备分段表Row();
                                    // Both the sequence number and the ID come from SEGNO, so the
                                    // segment ID equals the 段ID that the equipment rows hold for
                                    // it.
                                    segRow.序号 = int.Parse(objRS.get_Collect("SEGNO").ToString());
                                    segRow.描述 = objRS.get_Collect("SEGDESC").ToString().Trim();
                                    // The discount factor is kept as trimmed text, not as a
                                    // number.
                                    segRow.优惠系数 = objRS.get_Collect("SegYhfl").ToString().Trim();
                                    segRow.供销部门手续费费率 = (decimal)objRS.get_Collect("SegGxSxFl");
                                    segRow.运杂费费率 = (decimal)objRS.get_Collect("SegYzFl");
                                    segRow.采购及保管费费率 = (decimal)objRS.get_Collect("SegCgBgFl");
                                    segRow.运输保险费费率 = (decimal)objRS.get_Collect("SegYsbxfl");
                                    segRow.包装费费率 = (decimal)objRS.get_Collect("SegBzf");
                                    segRow.ID = int.Parse(objRS.get_Collect("SegNO").ToString());
                                    segRow.安装类别 = 1;
                                    dtSegment.Rows.Add(segRow);
                                    OnInfoAdded(this, new RenraTiaInfoChangedArgs("."));
                                }
                            }
                            catch (System.Exception)
                            {
                            }
                            objRS.MoveNext();
                        }
                        objRS.Close();
                    }
                }
                // Runs even when no segment file exists, so the log reports success whenever Tab41
                // itself was read.
                m_strOutInfo += "\r\n--表四甲(设备表)导入成功" + "\r\n";
                OnInfoChanged(this, new RenraTiaInfoChangedArgs("读取设备段成功"));
            }
            catch (System.Exception e)
            {
                m_strOutInfo += e.Message + "\r\n";
                throw e;
            }
            return dsImport;
        }
        //获得缺省的材料来源
        private int GetDefaultMaterialSourceID()
        {
            // ExecuteScalar yields the first column of the first row, so with the ascending sort
            // this is the smallest source ID for the current project, or 1 when the project has
            // none.
            OleDbCommand cmd = Tool.GetProjectCommand("Select 来源ID From 材料来源表 Where 单项工程ID = " + GlobalVariant.m_nCurrentSPID + " Order by 来源ID");
            Object result = cmd.ExecuteScalar();
            if (result != null && result != DBNull.Value)
            {
                return int.Parse(result.ToString());
            }
            else
            {
                return 1;
            }
        }

        //获得缺省的材料分段ID
        private int GetDefaultMaterialPieceID(int nType)
        {
            // Smallest segment ID of the current project whose 主要材料 equals nType, or 1 when there
            // is none; ImportTable42 asks for types 4, 3, 5 and 6.
            OleDbCommand cmd = Tool.GetProjectCommand("Select ID From 单项工程材料分段表 Where 单项工程ID = " 
                                + GlobalVariant.m_nCurrentSPID + " And 主要材料 = "
                                 + nType + " Order by ID" );
            Object result = cmd.ExecuteScalar();
            if (result != null && result != DBNull.Value)
            {
                return int.Parse(result.ToString());
            }
            else
            {
                return 1;
            }
        }


        //导入表四甲2
        public 导旧版成捷迅.DatasetImport ImportTable42()
        {
            // Material counterpart of ImportTable41: material rows from Tab42.dbf plus the
            // matching segments from tab42qf.dbf, in one new dataset.
            导旧版成捷迅.DatasetImport dsImport = new 导旧版成捷迅.DatasetImport();
            导旧版成捷迅.DatasetImport.材料数量表DataTable dtTab4P2 = dsImport.材料数量表;
            导旧版成捷迅.DatasetImport.单项工程材料分段表DataTable dtSegment = dsImport.单项工程材料分段表;
            dtTab4P2.Clear();
            dtSegment.Clear();

            try
            {
                FileInfo fi = new FileInfo(m_strPath + "\\Tab42.dbf");
                if (!fi.Exists)
                {
                    return dsImport ;
                }
                if (!m_sysConn.State.Equals((int)ObjectStateEnum.adStateOpen))
                {
                    return dsImport ;
                }

                Recordset objRS;
                m_strOutInfo += "--开始导入表四甲(材料表)\r\n";

                OnInfoChanged(this, new RenraTiaInfoChangedArgs("正在读取材料数据"));               
                System.Collections.ArrayList lstSegs = new System.Collections.ArrayList();
                //读取数据
                object obj1 = new object();
                objRS = (Recordset)m_sysConn.Execute("Select * From tab42 where mc not like '%小%计%'", out obj1, -1);
                if (!object.Equals(objRS, null) )
                {
                    for (; !objRS.EOF; ) 
                    {
                        导旧版成捷迅.DatasetImport.材料数量表Row row = dtTab4P2.New材料数量表Row();
                        string strBH = objRS.get_Collect("bh").ToString().Trim();
                        row.材料编号 = strBH;
                        row.材料名称 = objRS.get_Collect("mc").ToString().Trim();
                        row.规格型号 = objRS.get_Collect("gc").ToString().Trim();
                        row.单位 = objRS.get_Collect("dw").ToString().Trim();
                        row.计算数量 = (decimal)objRS.get_Collect("sl");
                        row.总数量 = (decimal)objRS.get_Collect("sl");
                        row.单价 = (decimal)objRS.get_Collect("dj");
                        row.合价 = (decimal)objRS.get_Collect("hj");
                        row.备注 = objRS.get_Collect("bz").ToString().Trim();
                        row.段ID = int.Parse(objRS.get_Collect("seg").ToString());
                        // The material class comes from the first letter of the code; an empty
                        // code gets 7 directly, because GetMaterialTypeID indexes the first
                        // character and would throw on an empty string.
                        row.材料主类 = (strBH.Length > 0) ? GetMaterialTypeID(strBH) : 7;
                        // Main-material value 1 is written both here and on the segment rows
                        // below; ImportTable44 uses 0 and ImportTable45 uses 2 for their rows and
                        // segments.
                        row.主要材料 = 1;
                        // One project query per row; every row gets the same default source.
                        row.材料来源ID = GetDefaultMaterialSourceID();
                        // The three price splits start at the full unit price with zero quantity
                        // and total; a unit price of 12.50 gives 12.50, 0 and 0 for the stock
                        // split, and the same for 局供 and 自筹, while the reuse split starts at zero
                        // throughout.
                        row.利库单价 = row.单价;
                        row.利库数量 = 0;
                        row.利库合价 = 0;
                        row.利旧单价 = 0;
                        row.利旧合价 = 0;
                        row.利旧数量 = 0;
                        // Each of the four segment IDs is its own project query, so every material
                        // row costs five project queries in all, counting the source query above.
                        row.利库段ID = GetDefaultMaterialPieceID(4);
                        row.利旧段ID = GetDefaultMaterialPieceID(3);
                        row.局供段ID = GetDefaultMaterialPieceID(5);
                        row.自筹段ID = GetDefaultMaterialPieceID(6);
                        row.局供单价 = row.单价;
                        row.局供数量 = 0;
                        row.局供合价 = 0;
                        row.自筹单价 = row.单价;
                        row.自筹数量 = 0;
                        row.自筹合价 = 0;
                        // Actual total quantity starts equal to the total quantity.
                        row.实际总数量 = row.总数量;
                        dtTab4P2.Rows.Add(row);
                        try
                        {
                            if (lstSegs.IndexOf(objRS.get_Collect("seg")) < 0)
                            {
                                lstSegs.Add(objRS.get_Collect("seg"));
                            }
                        }
                        catch (System.Exception )
                        {
                        }
                        OnInfoAdded(this  , new RenraTiaInfoChangedArgs( "."));
                        objRS.MoveNext();
                    }
                    // Cleared so that the variable can be reused for the segment recordset below.
                    objRS.Close(); objRS = null;
                    OnInfoChanged(this, new RenraTiaInfoChangedArgs("成功读取材料数据"));
                }
                //////处理设备分段读取
                FileInfo fiSeg = new FileInfo(m_strPath + "\\tab42qf.dbf");
                if (fiSeg.Exists)
                {
                    OnInfoChanged(this, new RenraTiaInfoChangedArgs("正在读取材料分段数据"));                   
                    objRS = (Recordset)m_sysConn.Execute("Select * From tab42qf", out obj1, -1);
                    if (!object.Equals(objRS, null))
                    {
                        for (; !objRS.EOF; )
                        {
                            try
                            {
                                // Only segments that some material row used are imported; a record
                                // that fails any conversion is skipped by the empty catch.
                                if (lstSegs.IndexOf(objRS.get_Collect("SEGNO")) >= 0)
                                {
                                    导旧版成捷迅.DatasetImport.单项工程材料分段表Row segRow = dtSegment.New单项工程材料分段表Row();
                                    segRow.序号 = int.Parse(objRS.get_Collect("SEGNO").ToString());
                                    segRow.描述 = objRS.get_Collect("SEGDESC").ToString().Trim();
                                    segRow.供销部门手续费费率 = (decimal)objRS.get_Collect("SEGGXSXFL");
                                    // The six freight-rate columns SEGYZFL1 to SEGYZFL6 are
                                    // copied, in order, into the optical cable, cable, steel,
                                    // plastic, timber and cement rates.
                                    segRow.光缆类运杂费费率 = (decimal)objRS.get_Collect("SEGYZFL1");
                                    segRow.电缆类运杂费费率 = (decimal)objRS.get_Collect("SEGYZFL2");
                                    segRow.钢材类运杂费费率 = (decimal)objRS.get_Collect("SEGYZFL3");
                                    segRow.塑料类运杂费费率 = (decimal)objRS.get_Collect("SEGYZFL4");
                                    segRow.木材类运杂费费率 = (decimal)objRS.get_Collect("SEGYZFL5");
                                    segRow.水泥类运杂费费率 = (decimal)objRS.get_Collect("SEGYZFL6");
                                    segRow.采购及保管费费率 = (decimal)objRS.get_Collect("SegCGBGFL");
                                    segRow.运输保险费费率 = (decimal)objRS.get_Collect("SegYSBXFL");
                                    segRow.ID = int.Parse(objRS.get_Collect("SEGNO").ToString());
                                    segRow.主要材料 = 1;
                                    dtSegment.Rows.Add(segRow);
                                }
                            }
                            catch (System.Exception)
                            {
                            }
                            // Unlike ImportTable41, progress is reported for every segment record
                            // read, whether or not it was kept.
                            OnInfoAdded(this, new RenraTiaInfoChangedArgs("."));
                            objRS.MoveNext();
                        }
                        objRS.Close();
                    }
                }
                m_strOutInfo += "\r\n--表四甲(材料表)导入成功" + "\r\n";
            }
            catch (System.Exception e)
            {
                m_strOutInfo += e.Message + "\r\n";
                throw e;
            }
            return dsImport;
        }
        //导入表四甲3
        public 导旧版成捷迅.DatasetImport ImportTable43()
        {
            // Imports equipment that needs no installation from Tab43.dbf; the rows all belong to
            // one built-in segment, not to a segment file.
            导旧版成捷迅.DatasetImport dsImport = new 导旧版成捷迅.DatasetImport();
            导旧版成捷迅.DatasetImport.设备数量表DataTable dtTab4P3 = dsImport.设备数量表;
            导旧版成捷迅.DatasetImport.单项工程设备分段表DataTable dtSegment = dsImport.单项工程设备分段表;
            dtTab4P3.Clear();
            dtSegment.Clear();
            // One segment row with ID 1 is added before any file check, so even an absent
            // Tab43.dbf returns a dataset that holds this segment.
            导旧版成捷迅.DatasetImport.单项工程设备分段表Row segRow = dtSegment.New单项工程设备分段表Row();
            segRow.ID = 1;
            dtSegment.Rows.Add(segRow);
            try
            {
                FileInfo fi = new FileInfo(m_strPath + @"\Tab43.dbf");

                if (!fi.Exists)
                {
                    return dsImport;
                }

                if (!m_sysConn.State.Equals((int)ObjectStateEnum.adStateOpen))
                {
                    return dsImport;
                }

                Recordset objRS;
                m_strOutInfo += "--开始导入表四甲(不需安装设备表)\r\n";
                object obj1 = new object();
                objRS = (Recordset)m_sysConn.Execute("Select * From Tab43 Where mc not like '%小%计%'", out obj1, -1);
                if (!objRS.Equals(null))
                {
                    OnInfoChanged(this, new RenraTiaInfoChangedArgs("读取设备数据"));
                    for (; !objRS.EOF; )
                    {
                        导旧版成捷迅.DatasetImport.设备数量表Row row = dtTab4P3.New设备数量表Row();
                        row.部标编码 = objRS.get_Collect("bh").ToString().Trim();
                        row.设备名称 = objRS.get_Collect("mc").ToString().Trim();
                        row.规格型号 = objRS.get_Collect("gc").ToString().Trim();
                        row.单位 = objRS.get_Collect("dw").ToString().Trim();
                        row.计算数量 = (decimal)objRS.get_Collect("sl"); ;
                        row.总数量 = row.计算数量; ;
                        row.单价 = (decimal)objRS.get_Collect("dj"); ;
                        row.合价 = (decimal)objRS.get_Collect("hj"); ;
                        row.备注 = objRS.get_Collect("bz").ToString().Trim();
                        // Category 2, where ImportTable41 writes 1, and segment 1, the row
                        // preloaded above.
                        row.安装类别ID     = 2;
                        row.段ID = 1;
                        dtTab4P3.Rows.Add(row);
                        OnInfoAdded(this, new RenraTiaInfoChangedArgs("."));
                        objRS.MoveNext();
                    }
                    objRS.Close();
                }
                m_strOutInfo = "\r\n--表四甲(不需安装设备表)导入成功" + "\r\n";
            }
            catch (System.Exception e)
            {
                m_strOutInfo += e.Message + "\r\n";
                throw e;
            }
            return dsImport;
        }
        //导入表四甲4
        public 导旧版成捷迅.DatasetImport ImportTable44()
        {
            // Same flow as ImportTable42 with main-material value 0, but no price splits or
            // default segment IDs are set and no per-row progress is raised.
            导旧版成捷迅.DatasetImport dsImport = new 导旧版成捷迅.DatasetImport();
            导旧版成捷迅.DatasetImport.材料数量表DataTable dtTab4P4 = dsImport.材料数量表;
            导旧版成捷迅.DatasetImport.单项工程材料分段表DataTable dtSegment = dsImport.单项工程材料分段表;
            dtTab4P4.Clear();
            dtSegment.Clear();
            try
            {
                FileInfo fi = new FileInfo(m_strPath + @"\Tab44.dbf");

                if (!fi.Exists)
                {
                    return dsImport;
                }

                if (!m_sysConn.State.Equals((int)ObjectStateEnum.adStateOpen))
                {
                    return dsImport;
                }

                Recordset objRS;
                m_strOutInfo += "--开始导入表四甲(维护材料表)\r\n";
                System.Collections.ArrayList lstSegs = new System.Collections.ArrayList();

                //读取数据
                object obj1 = new object();
                // The same subtotal filter as the other table-four queries.
                objRS = (Recordset)m_sysConn.Execute("Select * From tab44 where mc not like '%小%计%'", out obj1, -1);
                if (!object.Equals(objRS, null))
                {
                    for (; !objRS.EOF; )
                    {
                        导旧版成捷迅.DatasetImport.材料数量表Row row = dtTab4P4.New材料数量表Row();
                        string strBH = objRS.get_Collect("bh").ToString().Trim();
                        row.材料编号 = strBH;
                        row.材料名称 = objRS.get_Collect("mc").ToString().Trim();
                        row.规格型号 = objRS.get_Collect("gc").ToString().Trim();
                        row.单位 = objRS.get_Collect("dw").ToString().Trim();
                        row.计算数量 = (decimal)objRS.get_Collect("sl");
                        row.总数量 = (decimal)objRS.get_Collect("sl");
                        row.单价 = (decimal)objRS.get_Collect("dj");
                        row.合价 = (decimal)objRS.get_Collect("hj");
                        row.备注 = objRS.get_Collect("bz").ToString().Trim();
                        row.段ID = int.Parse(objRS.get_Collect("seg").ToString());
                        // Empty codes get class 7 directly, as in ImportTable42.
                        row.材料主类 = (strBH.Length > 0) ? GetMaterialTypeID(strBH) : 7;
                        row.主要材料 = 0;
                        row.材料来源ID = GetDefaultMaterialSourceID();
                        row.实际总数量 = row.总数量;
                        dtTab4P4.Rows.Add(row);
                        try
                        {
                            if (lstSegs.IndexOf(objRS.get_Collect("seg")) < 0)
                            {
                                lstSegs.Add(objRS.get_Collect("seg"));
                            }
                        }
                        catch (System.Exception )
                        {
                        }
                        objRS.MoveNext();
                    }
                    // Here the segment file is read only inside the branch for a non-null
                    // recordset, after the material rows are done.
                    objRS.Close(); objRS = null;
                    //////设备分段
                    FileInfo fiSeg = new FileInfo(m_strPath + "\\tab44qf.dbf");
                    if (fiSeg.Exists)
                    {
                        objRS = (Recordset)m_sysConn.Execute("Select * From tab44qf", out obj1, -1);
                        if (!object.Equals(objRS, null))
                        {
                            for (; !objRS.EOF; )
                            {
                                try
                                {
                                    // Segments are kept only if a material row used them, compared
                                    // with Equals on the boxed values.
                                    if (lstSegs.IndexOf(objRS.get_Collect("SEGNO")) >= 0)
                                    {
                                        导旧版成捷迅.DatasetImport.单项工程材料分段表Row segRow = dtSegment.New单项工程材料分段表Row();
                                        segRow.序号 = int.Parse(objRS.get_Collect("SEGNO").ToString());
                                        segRow.描述 = objRS.get_Collect("SEGDESC").ToString().Trim() ;
                                        segRow.供销部门手续费费率 = (decimal)objRS.get_Collect("SEGGXSXFL");
                                        segRow.光缆类运杂费费率 = (decimal)objRS.get_Collect("SEGYZFL1") ;
                                        segRow.电缆类运杂费费率 = (decimal)objRS.get_Collect("SEGYZFL2") ;
                                        segRow.钢材类运杂费费率 = (decimal)objRS.get_Collect("SEGYZFL3");
                                        segRow.塑料类运杂费费率 = (decimal)objRS.get_Collect("SEGYZFL4");
                                        segRow.木材类运杂费费率 = (decimal)objRS.get_Collect("SEGYZFL5") ;
                                        segRow.水泥类运杂费费率 = (decimal)objRS.get_Collect("SEGYZFL6") ;
                                        segRow.采购及保管费费率 = (decimal)objRS.get_Collect("SegCGBGFL") ;
                                        segRow.运输保险费费率 = (decimal)objRS.get_Collect("SegYSBXFL") ;
                                        segRow.ID = int.Parse(objRS.get_Collect("SEGNO").ToString()) ;
                                        // Value 0 ties these segments to the rows of this table.
                                        segRow.主要材料 = 0;
                                        dtSegment.Rows.Add(segRow);
                                    }
                                }
                                catch (System.Exception )
                                {
                                }
                                objRS.MoveNext();
                            }
                            objRS.Close();
                        }
                    }
                    // Written only inside the recordset branch, after the segment file has been
                    // handled.
                    m_strOutInfo += "\r\n--表四甲(维护材料表)导入成功" + "\r\n";
                }
            }
            catch (System.Exception e)
            {
                m_strOutInfo += e.Message + "\r\n";
                throw e;
            }
            return dsImport;
        }
        //导入表四甲5
        public 导旧版成捷迅.DatasetImport ImportTable45()
        {
            // Same flow as ImportTable44 with main-material value 2 on both the material rows and
            // their segments.
            导旧版成捷迅.DatasetImport dsImport = new 导旧版成捷迅.DatasetImport();
            导旧版成捷迅.DatasetImport.材料数量表DataTable dtTab4P5 = dsImport.材料数量表;
            导旧版成捷迅.DatasetImport.单项工程材料分段表DataTable dtSegment = dsImport.单项工程材料分段表;
            dtTab4P5.Clear();
            dtSegment.Clear();
            try
            {
                FileInfo fi = new FileInfo(m_strPath + @"\Tab45.dbf");
                if (!fi.Exists)
                {
                    return dsImport;
                }

                if (!m_sysConn.State.Equals((int)ObjectStateEnum.adStateOpen))
                {
                    return dsImport;
                }

                Recordset objRS;
                m_strOutInfo += "--开始导入表四甲(回收材料表)\r\n";
                System.Collections.ArrayList lstSegs = new System.Collections.ArrayList();
                //读取数据
                object obj1 = new object();
                objRS = (Recordset)m_sysConn.Execute("Select * From tab45 where mc not like '%小%计%'", out obj1, -1);
                if (!object.Equals(objRS, null))
                {
                    for (; !objRS.EOF; )
                    {
                        导旧版成捷迅.DatasetImport.材料数量表Row row = dtTab4P5.New材料数量表Row();
                        string strBH = objRS.get_Collect("bh").ToString().Trim();
                        row.材料编号 = strBH;
                        row.材料名称 = objRS.get_Collect("mc").ToString().Trim();
                        row.规格型号 = objRS.get_Collect("gc").ToString().Trim();
                        row.单位   = objRS.get_Collect("dw").ToString().Trim() ;
                        row.计算数量 = (decimal)objRS.get_Collect("sl");
                        row.总数量 = (decimal)objRS.get_Collect("sl");
                        row.单价 = (decimal)objRS.get_Collect("dj"); ;
                        row.合价 = (decimal)objRS.get_Collect("hj");
                        row.备注 = objRS.get_Collect("bz").ToString().Trim();
                        row.段ID = int.Parse(objRS.get_Collect("seg").ToString());
                        // An empty code gives class 7 without calling GetMaterialTypeID.
                        row.材料主类 = (strBH.Length > 0) ? GetMaterialTypeID(strBH) : 7;
                        row.主要材料 = 2;
                        row.材料来源ID = GetDefaultMaterialSourceID();
                        row.实际总数量 = row.总数量;
                        dtTab4P5.Rows.Add(row);
                        try
                        {
                            if (lstSegs.IndexOf(objRS.get_Collect("seg")) < 0)
                            {
                                lstSegs.Add(objRS.get_Collect("seg"));
                            }
                        }
                        catch (System.Exception)
                        {
                        }
                        objRS.MoveNext();
                    }
                    objRS.Close(); objRS = null;
                    //////设备分段
                    FileInfo fiSeg = new FileInfo(m_strPath + "\\tab45qf.dbf");
                    // The qf file is optional, and segments no row refers to are dropped.
                    if (fiSeg.Exists)
                    {
                        objRS = (Recordset)m_sysConn.Execute("Select * From tab45qf", out obj1, -1);
                        if (!object.Equals(objRS, null))
                        {
                            for (; !objRS.EOF; )
                            {
                                try
                                {
                                    if (lstSegs.IndexOf(objRS.get_Collect("SEGNO")) >= 0)
                                    {
                                        导旧版成捷迅.DatasetImport.单项工程材料分段表Row segRow = dtSegment.New单项工程材料分段表Row();
                                        segRow.序号 = int.Parse(objRS.get_Collect("SEGNO").ToString());
                                        segRow.描述                 = objRS.get_Collect("SEGDESC").ToString().Trim() ;
                                        segRow.供销部门手续费费率   = (decimal)objRS.get_Collect("SEGGXSXFL");
                                        segRow.光缆类运杂费费率     = (decimal)objRS.get_Collect("SEGYZFL1") ;
                                        segRow.电缆类运杂费费率     = (decimal)objRS.get_Collect("SEGYZFL2") ;
                                        segRow.钢材类运杂费费率     = (decimal)objRS.get_Collect("SEGYZFL3") ;
                                        segRow.塑料类运杂费费率     = (decimal)objRS.get_Collect("SEGYZFL4") ;
                                        segRow.木材类运杂费费率     = (decimal)objRS.get_Collect("SEGYZFL5");
                                        segRow.水泥类运杂费费率     = (decimal)objRS.get_Collect("SEGYZFL6");
                                        segRow.采购及保管费费率     = (decimal)objRS.get_Collect("SegCGBGFL");
                                        segRow.运输保险费费率       = (decimal)objRS.get_Collect("SegYSBXFL");
                                        segRow.ID                   = int.Parse(objRS.get_Collect("SEGNO").ToString()) ;
                                        // Value 2 ties these segments to the rows of this table.
                                        segRow.主要材料 = 2;
                                        dtSegment.Rows.Add(segRow);
                                    }
                                }
                                catch (System.Exception)
                                {
                                }
                                objRS.MoveNext();
                            }
                            objRS.Close();
                        }
                    }
                    m_strOutInfo += "\r\n--表四甲(回收材料表)导入成功" + "\r\n";
                }
            }
            catch (System.Exception e)
            {
                // Unlike the other imports, a failure here is logged and shown through
                // CommonForm.ShowExceptionInfoForm, not rethrown, and the dataset comes back
                // holding whatever rows were added before the error.
                m_strOutInfo += e.Message + "\r\n";
                CommonForm.ShowExceptionInfoForm(400, e.Message,"当前正在导入表四甲(回收材料表)！");
            }
            return dsImport;
        }
        //导入表4乙库存设备
        public bool ImportTable4Y1()
        {
            // Reports success without opening a file or touching the connection; the other bool
            // imports below do the same.
            return true;
        }
        //导入表4乙需用设备
        public bool ImportTable4Y2()
        {
            return true;
        }
        //导入表4乙其他
        public bool ImportTable4Y3()
        {
            return true;
        }
        //导入表五
        public bool ImportTable5()
        {
            return true;
        }
        //导入表五乙
        public bool ImportTable5Y()
        {
            return true;
        }
        //导入表六
        public 导旧版成捷迅.DatasetImport.单项工程表六数据项DataTable ImportTable6()
        {
            // Reads Tab6.dbf into the table-six items table of a new dataset, with the same
            // missing-file and closed-connection guards as the other imports.
            导旧版成捷迅.DatasetImport dsImport = new 导旧版成捷迅.DatasetImport();
            导旧版成捷迅.DatasetImport.单项工程表六数据项DataTable dtTab6 = dsImport.单项工程表六数据项;
            dtTab6.Clear();

            try
            {
                FileInfo fi = new FileInfo(m_strPath + @"\Tab6.dbf");

                if (!fi.Exists)
                {
                    return dtTab6;
                }

                if (!m_sysConn.State.Equals((int)ObjectStateEnum.adStateOpen))
                {
                    return dtTab6;
                }

                Recordset objRS;
                m_strOutInfo += "--开始导入表六" + "\r\n";
                //读取数据
                object obj1 = new object();
                // Names its columns; a file lacking one of them makes Execute throw and the import
                // fail.
                objRS = (Recordset)m_sysConn.Execute("Select xh, bh, mc, dw, sl, dj, hj, bz From tab6", out obj1, -1);
                if (!objRS.Equals(null))
                {
                    OnInfoChanged(this, new RenraTiaInfoChangedArgs("读取表六数据"));
                    for (; !objRS.EOF; )
                    {
                        导旧版成捷迅.DatasetImport.单项工程表六数据项Row row = dtTab6.New单项工程表六数据项Row();
                        // xh must be an integer in text form, or int.Parse aborts the import; mc
                        // becomes the small-building name below.
                        row.序号 = int.Parse(objRS.get_Collect("xh").ToString());
                        row.编号 = objRS.get_Collect("bh").ToString().Trim();
                        row.小型建筑物名称 = objRS.get_Collect("mc").ToString().Trim();
                        row.单位 = objRS.get_Collect("dw").ToString().Trim();
                        row.数量 = (decimal)objRS.get_Collect("sl");
                        row.单价 = (decimal)objRS.get_Collect("dj");
                        row.合价 = (decimal)objRS.get_Collect("hj");
                        row.备注 = objRS.get_Collect("bz").ToString().Trim();
                        // The record is advanced before the row is added, which is harmless
                        // because every field was already copied.
                        objRS.MoveNext();
                        OnInfoAdded(this, new RenraTiaInfoChangedArgs("."));
                        dtTab6.Rows.Add(row);
                    }
                    objRS.Close();
                    m_strOutInfo += "--表六导入成功" + "\r\n";
                }
            }
            catch (System.Exception e)
            {
                m_strOutInfo += e.Message + "\r\n";
                throw e;
            }
            return dtTab6;
        }
        //导入工程项目信息
        public bool ImportProjectInfos()
        {
            return true;
        }
        //导入其他数据
        public bool ImportOtherDatas()
        {
            return true;
        }
        /// <summary>
        /// Both events carry RenraTiaInfoChangedArgs. OnInfoChanged reports a new stage, and
        /// OnInfoAdded reports one more record read.
        /// </summary>
        public delegate void InfoChanged(object sender,RenraTiaInfoChangedArgs e);
        public delegate void InfoAdded(object sender, RenraTiaInfoChangedArgs e);
        //进度条显示处理函数
        public event InfoChanged OnInfoChanged;
        /// <summary>
        /// Both events are raised without a null check, so a caller must subscribe to both before
        /// any import that opens a recordset, or the first raise throws NullReferenceException.
        /// </summary>
        public event InfoAdded OnInfoAdded;

        //通过材料编号判断材料主类id
        private int GetMaterialTypeID(string strMaterBH)
        {
            // Only the first character matters, after upper-casing: "c123" gives 'C' and 1, "F2"
            // gives 2, "E", "D", "A" and "B" give 3 to 6, and anything else, digits included,
            // gives 7. An empty string throws, which is why callers check the length first.
            char c = strMaterBH.ToUpper()[0];
            if (object .Equals (c,'C'))
            {
                return 1;      //表四甲2
            }
            else if (object.Equals ( c,'F'))
            {
                return 2;
            }
            else if (object.Equals ( c,'E'))
            {
                return 3;
            }
            else if (object.Equals ( c,'D'))
            {
                return 4;
            }
            else if (object.Equals ( c,'A'))
            {
                return 5;
            }
            else if (object.Equals ( c,'B'))
            {
                return 6;
            }
            else
            {
                return 7;
            }
        }

    }
}
