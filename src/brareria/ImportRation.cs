/*
 * Copies data from an older budget program's DBF tables into a Jet database. The old tables are
 * read through an ADODB connection to a FoxPro ODBC driver, and the target is written through an
 * OleDbConnection. The caller first sets OldVarPath and opens the target with SetNewVarFile or
 * SetNewVerConnect, then calls ImportMatterLib, ImportMachineLib, ImportDeviceLib or
 * ImportRationLib. Each import checks and opens the old folder, finds or creates a named target
 * library, then walks the old recordset row by row and inserts or updates rows. All helpers share
 * one connection, one transaction field and one error text that the Message getter hands out once.
 * ImportRationLib looks up machine codes in the same-named machine library, so ImportMachineLib
 * must run first for those rows to be imported.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Windows.Forms;
using ADODB;

namespace brareria
{
    ///<summary>
    /// 导入老版本的定额数据
    ///</summary>
    public class ImportRation
    {
        /// <summary>
        /// Once set through OldVarPath it always ends with a backslash, because the file checks
        /// append file names straight onto it.
        /// </summary>
        private string m_strOldVarPath = "";                    // 原库的目录名
        /// <summary>
        /// Caches a passed CheckOldVarIsOK. It is cleared whenever OldVarPath changes, so a new
        /// folder is checked again.
        /// </summary>
        private bool m_bIsOKOld = false;                        // 原老版中是否有定额应用数据
        /// <summary>
        /// True once the old-version connection has opened. OpenOldVerConn returns early while it
        /// stays set.
        /// </summary>
        private bool m_bOpenOldVer = false;                     // 是否已打开
        /// <summary>
        /// Gate for every import. It is set only when the Jet connection reports Open, and
        /// BeginTransaction returns null while it is false.
        /// </summary>
        private bool m_bIsOKNewVer = false;                     // 新版库是否已打开
        /// <summary>
        /// Shared error text. The import methods clear it on entry, helpers write into it, and the
        /// Message getter hands it out once.
        /// </summary>
        private string m_strMessage = "";                       // 出错信息
        /// <summary>
        /// Cache of category IDs for main material categories 1 to 7, with slot n-1 for category n.
        /// A value of -1 means the category is not yet looked up or created.
        /// </summary>
        private int[] m_nMatterSubId = new int[7];              // 材料类别ID
        /// <summary>
        /// ADO connection to the old DBF folder. It is closed whenever OldVarPath changes and
        /// reopened by OpenOldVerConn.
        /// </summary>
        private ADODB.ConnectionClass m_connOldVer = new ADODB.ConnectionClass();
        /// <summary>
        /// Target Jet connection. SetNewVerConnect replaces it with the caller's connection, and
        /// SetNewVarFile reopens it on a file.
        /// </summary>
        private OleDbConnection m_connNew = new OleDbConnection();  // 使用的概预算库
        /// <summary>
        /// Single transaction joined by every helper. Null means none is pending, and
        /// BeginTransaction then starts a new one.
        /// </summary>
        private OleDbTransaction m_tranMain = null;
        /// <summary>
        /// Tells InsideCommit and InsideRollback whether m_tranMain belongs to this object. It
        /// turns false when a transaction is supplied through the Transaction property.
        /// </summary>
        private bool m_bSelfCreateTransaction = false;
        public ImportRation()
        {
            // Marks each of the seven category slots as not yet resolved, so GetMaterialTypeSubID
            // queries the database on first use.
            m_nMatterSubId[0] = -1;
            m_nMatterSubId[1] = -1;
            m_nMatterSubId[2] = -1;
            m_nMatterSubId[3] = -1;
            m_nMatterSubId[4] = -1;
            m_nMatterSubId[5] = -1;
            m_nMatterSubId[6] = -1;
        }
        /// <summary>
        /// 出错信息（读取后清空）
        /// </summary>
        public string Message
        {
            get
            {
                // Read-once: the text is cleared as it is returned, so a second read gives an
                // empty string until a later step writes again.
                string strRet = m_strMessage;
                m_strMessage = "";
                return strRet;
            }
        }

        #region 事务操作
        /// <summary>
        /// 开启一个事务处理，当设置Transaction之后将不能使用这个功能
        /// </summary>
        public OleDbTransaction BeginTransaction()
        {
            // Without an open target database there is nothing to attach to, and callers then run
            // their commands with a null transaction.
            if (!m_bIsOKNewVer) return null;
            // A pending transaction is reused, whether self-made or supplied, so every helper
            // calling this joins the same unit of work until someone commits.
            if (null == m_tranMain)
            {
                m_bSelfCreateTransaction = true;
                m_tranMain = m_connNew.BeginTransaction();
            }
            return m_tranMain;
        }
        /// <summary>
        /// 提交当前的事务
        /// </summary>
        public void Commit()
        {
            // Clearing the field after the commit lets the next BeginTransaction start a fresh
            // transaction and lets InsideRollback see that nothing is pending.
            m_tranMain.Commit();
            m_tranMain = null;
        }
        /// <summary>
        /// 内部调用的提交
        /// </summary>
        private void InsideCommit()
        {
            // A self-created transaction is committed and cleared, so the next step starts a fresh
            // one. A supplied transaction is left for the caller to commit.
            if (null != m_tranMain)
            {
                if (m_bSelfCreateTransaction)
                {
                    Commit();
                }
            }
        }
        /// <summary>
        /// 内部调用的撤销
        /// </summary>
        private void InsideRollback()
        {
            // Same ownership rule as InsideCommit. A supplied transaction is left for the caller.
            if (null != m_tranMain)
            {
                if (m_bSelfCreateTransaction)
                {
                    Rollback();
                }
            }
        }
        /// <summary>
        /// 撤消当前的事务
        /// </summary>
        public void Rollback()
        {
            // Clearing the field matches Commit, so a later InsideRollback does nothing and
            // BeginTransaction starts anew.
            m_tranMain.Rollback();
            m_tranMain = null;
        }
        /// <summary>
        /// 使用现有的事务处理，当设置之后，BeginTransaction将不能执行
        /// </summary>
        public OleDbTransaction Transaction
        {
            get { return m_tranMain; }
            set
            {
                // A supplied transaction is never committed or rolled back by the Inside helpers.
                // If it is later set to null, the next BeginTransaction creates one and takes
                // ownership again.
                m_tranMain = value;
                m_bSelfCreateTransaction = false;
            }
        }
        #endregion
        /// <summary>
        /// 原成捷迅库定额目录的目录
        /// </summary>
        public string OldVarPath
        {
            get { return m_strOldVarPath; }
            set
            {
                m_strOldVarPath = value;
                // A trailing backslash is added when missing, e.g. "old" becomes "old\".
                if (!m_strOldVarPath[m_strOldVarPath.Length - 1].Equals('\\'))
                {
                    m_strOldVarPath += "\\";
                }
                // Any open old-version connection is closed and errors while closing are ignored,
                // so the next OpenOldVerConn reconnects to the new folder.
                try
                {
                    if (m_bOpenOldVer)
                    {
                        m_connOldVer.Close();
                    }
                }
                catch
                {
                }
                // Both flags are reset so the next OpenOldVerConn re-runs the file check and
                // reopens the connection.
                m_bOpenOldVer = false;
                m_bIsOKOld = false;
            }
        }
        /// <summary>
        /// 设置新库的操作库，避免系统启动、取数据库配置时已打开数据库的问题（供系统启动时使用）
        /// </summary>
        /// <param name="strNewVerFileName">新库的文件名</param>
        /// <returns>新库是否已打开</returns>
        public bool SetNewVarFile(string strNewVerFileName)
        {
            try
            {
                // Starts true, and each failing branch below sets it false.
                m_bIsOKNewVer = true;
                if (!File.Exists(strNewVerFileName))
                {
                    m_bIsOKNewVer = false;
                    return false;
                }
                // The connection string may only be changed on a closed connection, so an open one
                // is closed first.
                if (ConnectionState.Open == m_connNew.State)
                {
                    m_connNew.Close();
                }
                // Jet OLE DB provider on the given file, opened in shared mode.
                m_connNew.ConnectionString = string.Format("Provider=Microsoft.Jet.OLEDB.4.0;Password=\"\";User ID=Admin;Data Source={0};Mode=Share Deny None;Extended Properties=\"\";Jet OLEDB:System database=\"\";Jet OLEDB:Registry Path=\"\";Jet OLEDB:Database Password=\"\";Jet OLEDB:Engine Type=5;Jet OLEDB:Database Locking Mode=1;Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Global Bulk Transactions=1;Jet OLEDB:New Database Password=\"\";Jet OLEDB:Create System Database=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:SFP=False",
                    strNewVerFileName);
                m_connNew.Open();
                // The flag follows the actual connection state, and any exception leaves it false.
                m_bIsOKNewVer = (ConnectionState.Open == m_connNew.State);
            }
            catch
            {
                m_bIsOKNewVer = false;
            }
            return m_bIsOKNewVer;
        }
        /// <summary>
        /// 设置新库使用的连接
        /// </summary>
        /// <param name="connNew">新库的连接</param>
        public bool SetNewVerConnect(OleDbConnection connNew)
        {
            try
            {
                // Only the connection being replaced is closed. The passed connection is opened
                // only when it is Closed, so one already open is used as it is.
                if (ConnectionState.Open == m_connNew.State)
                {
                    m_connNew.Close();
                }
                m_connNew = connNew;
                if (ConnectionState.Closed == m_connNew.State)
                {
                    m_connNew.Open();
                }
                m_bIsOKNewVer = (ConnectionState.Open == m_connNew.State);
            }
            catch
            {
                m_bIsOKNewVer = false;
            }
            return m_bIsOKNewVer;
        }
        /// <summary>
        /// 老版本是否已有效
        /// </summary>
        public bool OldVerIsOK
        {
            get { return m_bIsOKOld; }
        }
        /// <summary>
        /// 检查原老版本是否已完整
        /// </summary>
        /// <param name="strErrorInfo">检查出的问题</param>
        /// <returns>老版本是否有效</returns>
        public bool CheckOldVarIsOK(ref string strErrorInfo)
        {
            // The error text is reset on each call, and a cached pass returns at once with it
            // still empty.
            strErrorInfo = "";
            if (m_bIsOKOld) return m_bIsOKOld;
            // Starts as passed. Each missing piece below turns it false, but checking goes on, so
            // all problems are listed together in strErrorInfo.
            m_bIsOKOld = true;
            try
            {
                DirectoryInfo di = new DirectoryInfo(this.m_strOldVarPath);
                // A missing folder returns at once, since none of the file checks could pass.
                if (!di.Exists)
                {
                    strErrorInfo += "老概预算的定额库目录无效！\r\n";
                    m_bIsOKOld = false;
                    return m_bIsOKOld;
                }
            }
            catch
            {
                // An invalid path string does not return here. The file checks below still run and
                // add their own messages.
                strErrorInfo += "无效的目录！\r\n";
                m_bIsOKOld = false;
            }
            if (!File.Exists(m_strOldVarPath + "MAT1.DBF"))
            {
                strErrorInfo += "无主材表！\r\n";
                m_bIsOKOld = false;
            }
            if (!File.Exists(m_strOldVarPath + "MPRICE.DBF"))
            {
                strErrorInfo += "无机械表！\r\n";
                m_bIsOKOld = false;
            }
            if (!File.Exists(m_strOldVarPath + "RATION.DBF"))
            {
                strErrorInfo += "无定额表！\r\n";
                m_bIsOKOld = false;
            }
            if (!File.Exists(m_strOldVarPath + "RATMAT.DBF"))
            {
                strErrorInfo += "无定额材料表！\r\n";
                m_bIsOKOld = false;
            }
            if (!File.Exists(m_strOldVarPath + "MACHINE.DBF"))
            {
                strErrorInfo += "无定额机械表！\r\n";
                m_bIsOKOld = false;
            }
            // A missing BUILDING.DBF is reported but does not clear the flag, so the folder still
            // passes and the note stays in strErrorInfo.
            if (!File.Exists(m_strOldVarPath + "BUILDING.DBF"))
            {
                strErrorInfo += "无小型建筑表！\r\n";
            }
            if (!File.Exists(m_strOldVarPath + "DEVICE1.DBF"))
            {
                strErrorInfo += "无国内设备表！\r\n";
                m_bIsOKOld = false;
            }
            return m_bIsOKOld;
        }
        /// <summary>
        /// 打开老版本数据库连接
        /// </summary>
        /// <returns>是否已打开</returns>
        public bool OpenOldVerConn()
        {
            // Cleared first so that the ref argument below carries only what this check finds.
            m_strMessage = "";
            // The check writes its notes straight into m_strMessage. A cached pass skips the
            // check, so no notes appear on later calls.
            if (!m_bIsOKOld && !CheckOldVarIsOK(ref m_strMessage)) return false;
            if (m_bOpenOldVer) return true;
            try
            {
                try
                {
                    // The connection is closed before reconnecting, and errors from closing an
                    // unopened connection are ignored.
                    m_connOldVer.Close();
                }
                catch
                {
                }
                // SourceType=DBF opens the folder named in SourceDB as a set of free tables, so
                // each DBF file is queried by its name.
                m_connOldVer.ConnectionString = string.Format("DRIVER=Driver para o Microsoft Visual FoxPro;UID=;Deleted=Yes;Null=Yes;Collate=Machine;BackgroundFetch=Yes;Exclusive=No;SourceType=DBF;SourceDB={0}",
                    m_strOldVarPath);
                m_connOldVer.Open(null, null, null, (int)ConnectOptionEnum.adConnectUnspecified);
                m_bOpenOldVer = true;
            }
            catch (Exception e)
            {
                // Open failures are shown to the user directly rather than placed in Message.
                MessageBox.Show(e.Message);
                return false;
            }
            return true;
        }
        /// <summary>
        /// 将老版本的材料库数据导入到新版中
        /// </summary>
        /// <param name="strLibName">材料库名称</param>
        /// <param name="progBar">使用的进度条（可空）</param>
        /// <returns>true-导入完成 false-有错误</returns>
        public bool ImportMatterLib(string strLibName, ProgressBar progBar)
        {
            // Cleared so that only this run's errors remain in Message afterwards.
            m_strMessage = "";
            if (null != progBar)
            {
                progBar.Value = progBar.Minimum;
            }
            // Without the target database no library can be found or created, so the run stops
            // before touching the old folder.
            if (!m_bIsOKNewVer)
            {
                m_strMessage = "请找开新版的概预算库！";
                return false;
            }
            if (!OpenOldVerConn()) return false;
            // Finds or creates the target library "<strLibName>_材料库" and returns its ID, or -1
            // with the error in Message.
            long nLibId = GetMatterLibID(strLibName);
            if (-1 == nLibId)
            {
                if (0 == m_strMessage.Length)
                {
                    m_strMessage = "取得的材料库ID时出错";
                }
                return false;
            }
            // Any text left by earlier steps also stops the import. On the first open of a folder
            // without BUILDING.DBF, CheckOldVarIsOK passes but leaves its note, so that call
            // returns false; a later call, with the check cached, goes on.
            if (0 != m_strMessage.Length) return false;
            try
            {
                // Only codes longer than four characters after trimming are taken, so
                // GetMaterialTypeID always finds a first character to read.
                string strSQLText = "Select BH,MC,GC,DW,DJ,BZ from Mat1 Where Len(Alltrim(BH))>4";
                object vAffected = null;
                Recordset rs = m_connOldVer.Execute(strSQLText, out vAffected, 0);
                // When the recordset does not report a positive count, the bar keeps its current
                // Maximum.
                if ((rs.RecordCount > 0) && (null != progBar))
                {
                    progBar.Maximum = rs.RecordCount;
                }
                while (!rs.EOF)
                {
                    if (null != progBar)
                    {
                        // The wrap keeps Value in range. With Maximum 3 the values run 1, 2, then
                        // 3, which is over 2 and resets to 0, so a bar shorter than the row count
                        // cycles instead of overflowing.
                        progBar.Value += 1;
                        if (progBar.Value > (progBar.Maximum - 1))
                        {
                            progBar.Value = 0;
                        }
                    }
                    string strMatterNO = rs.Fields["BH"].Value.ToString().Trim();
                    // The category comes from the code's first letter. For "C..." the main
                    // category is 1, which GetMaterialTypeSubID turns into the ID of the
                    // "钢材及制品（GC）" row, creating that row if needed.
                    int nTypeSubID = GetMaterialTypeSubID(GetMaterialTypeID(strMatterNO));
                    string strName = rs.Fields["MC"].Value.ToString().Trim();
                    string strSpec = rs.Fields["GC"].Value.ToString().Trim();
                    string strUnit = rs.Fields["DW"].Value.ToString().Trim();
                    string strPrice = rs.Fields["DJ"].Value.ToString().Trim();
                    string strRemark = rs.Fields["BZ"].Value.ToString().Trim();
                    OleDbCommand cmd;
                    // Upsert by code within this library: an existing code has its fields
                    // overwritten, and a new code is inserted.
                    if (!IsExistMatterNO(strMatterNO, nLibId))
                    {
                        // The category and library IDs go into the SQL text as numbers. The other
                        // values bind to the "?" marks in order, with the one old price copied
                        // into all seven price columns.
                        cmd = CreateCommand(string.Format(
                            "Insert Into 标准材料表 (部标编码,类别ID,名称,规格型号,单位,本地价,本省价,部颁价,预算价,出厂价,合同价,自定义价,备注,材料库ID) Values (?,{0},?,?,?,?,?,?,?,?,?,?,?,{1})",
                            nTypeSubID, nLibId),
                            strMatterNO, strName, strSpec, strUnit,
                            strPrice, strPrice, strPrice, strPrice, strPrice, strPrice, strPrice,
                            strRemark);
                    }
                    else
                    {
                        // Parameter order follows the marks: name, spec, unit, seven prices,
                        // remark, then the code for the Where clause.
                        cmd = CreateCommand(string.Format(
                            "Update 标准材料表 set 名称=?,规格型号=?,单位=?,本地价=?,本省价=?,部颁价=?,预算价=?,出厂价=?,合同价=?,自定义价=?,备注 = ?  Where 部标编码=? and 材料库ID={0}",
                            nLibId),
                            strName, strSpec, strUnit,
                            strPrice, strPrice, strPrice, strPrice, strPrice, strPrice, strPrice,
                            strRemark, strMatterNO);
                    }
                    try
                    {
                        // When this object owns the transaction, each row runs in its own. A
                        // failed row is rolled back and skipped without undoing rows already
                        // committed.
                        cmd.Transaction = this.BeginTransaction();
                        cmd.ExecuteNonQuery();
                        this.InsideCommit();
                    }
                    catch
                    {
                        try
                        {
                            this.InsideRollback();
                        }
                        catch
                        {
                        }
                    }
                    // Failed rows are passed over silently, so a true result does not mean every
                    // row was written.
                    rs.MoveNext();
                }
                rs.Close();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                return false;
            }
            if (null != progBar)
            {
                // The bar is shown full on completion, whatever the wrap left it at.
                progBar.Value = progBar.Maximum;
            }
            return true;
        }
        /// <summary>
        /// 建立使用新库连接的命令，values依次对应语句中的“?”参数
        /// </summary>
        /// <param name="strSQLText">SQL语句</param>
        /// <param name="values">参数值</param>
        /// <returns>建立的命令</returns>
        private OleDbCommand CreateCommand(string strSQLText, params object[] values)
        {
            // OleDb binds "?" marks by position, so values must come in the order of the marks,
            // and the "?" name given below is not used for matching. The caller sets the
            // transaction.
            OleDbCommand cmd = new OleDbCommand(strSQLText, m_connNew);
            foreach (object value in values)
            {
                cmd.Parameters.AddWithValue("?", value);
            }
            return cmd;
        }
        /// <summary>
        /// 取得最后插入记录的ID
        /// </summary>
        private int GetLastID()
        {
            // @@Identity returns the last identity value made on this connection, so this must run
            // straight after the insert, on the same connection and inside the same transaction.
            return Convert.ToInt32(new OleDbCommand("Select @@Identity", m_connNew, this.BeginTransaction()).ExecuteScalar());
        }
        /// <summary>
        /// 取得材料库ID
        /// </summary>
        /// <param name="strLibName">材料库名称</param>
        /// <returns>小于0为错</returns>
        private long GetMatterLibID(string strLibName)
        {
            long nID = -1;
            try
            {
                // The row with ID 1 is never matched, so that library is never reused or changed.
                // The name gets "_材料库" appended, e.g. "A" looks up "A_材料库".
                string strCmdText = "Select * from 材料库名表 where ID<>1 and 名称=?";
                DataTable dt = new DataTable();
                OleDbDataAdapter objMyCommand = new OleDbDataAdapter(strCmdText, m_connNew);
                objMyCommand.SelectCommand.Parameters.AddWithValue("?", string.Format("{0}_{1}", strLibName, "材料库"));
                // The command builder derives from the select the insert command that Update uses
                // below.
                OleDbCommandBuilder objCommandBuilder = new OleDbCommandBuilder(objMyCommand);
                objMyCommand.SelectCommand.Transaction = this.BeginTransaction();
                objMyCommand.Fill(dt);
                // When no row matches, one row is added and written, then its new ID is read back
                // through GetLastID.
                if (0 == dt.Rows.Count)
                {
                    DataRow dr1 = dt.NewRow();
                    dt.Rows.Add(dr1);
                    dt.Rows[0]["名称"] = string.Format("{0}_{1}", strLibName, "材料库");
                    dt.Rows[0]["系统标志"] = 0;
                    dt.Rows[0]["备注"] = "从成捷迅老版概预算导入的材料库！";
                    objMyCommand.Update(dt);
                    nID = GetLastID();
                }
                else
                {
                    nID = long.Parse(dt.Rows[0]["ID"].ToString());
                }
                dt.Dispose();
                // Commits only when this object owns the transaction. Commit clears the field, so
                // the rollback in finally then does nothing.
                this.InsideCommit();
            }
            catch (Exception e)
            {
                // On failure the error text goes to Message and -1 is returned. The finally block
                // still rolls back a self-made transaction.
                m_strMessage = e.Message;
                return -1;
            }
            finally
            {
                try
                {
                    this.InsideRollback();
                }
                catch
                {
                }
            }
            return nID;
        }
        /// <summary>
        /// 检查材料库中是否已存在相同的部标编码
        /// </summary>
        /// <param name="strMatterNO">要检查的部标编码</param>
        /// <param name="nMatterLibID">要检查的材料库ID</param>
        private bool IsExistMatterNO(string strMatterNO, long nMatterLibID)
        {
            try
            {
                // The code binds to the mark, and the library ID goes into the text. No
                // transaction is set on this command.
                IDataReader dr = CreateCommand(string.Format(
                    "Select * From 标准材料表 Where 部标编码=? and 材料库ID={0}", nMatterLibID),
                    strMatterNO).ExecuteReader();
                // No row means the code is absent. Any exception is also reported as absent, which
                // leads the caller to insert.
                if ((null == dr) || (!dr.Read()))
                {
                    dr.Close();
                    return false;
                }
                dr.Close();
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// 取得材料类别的下级ID值，并检查是否存在，如不存在则建立
        /// </summary>
        /// <param name="nIndex">主材的索引</param>
        /// <returns>小于0为错</returns>
        private int GetMaterialTypeSubID(int nIndex)
        {
            // Only the first call for a category touches the database, and later calls return the
            // cached ID. The index must be 1 to 7, as GetMaterialTypeID returns.
            if (-1 == m_nMatterSubId[nIndex - 1])
            {
                string strSubName = "";
                switch (nIndex)
                {
                    case 1: strSubName = "钢材及制品（GC）"; break;
                    case 2: strSubName = "水泥（SN）"; break;
                    case 3: strSubName = "木材（MC）"; break;
                    case 4: strSubName = "塑料制品（SL）"; break;
                    case 5: strSubName = "光缆（GL）"; break;
                    case 6: strSubName = "市话电缆（SH）"; break;
                    case 7: strSubName = "其他类别"; break;
                    default: return -1;
                }
                // 检查是否存在，不存在插入
                string strSQLText = string.Format("Select * From 材料类别表  Where 类别名称='{0}' and 材料主类ID={1}",
                    strSubName, nIndex);
                try
                {
                    DataTable dt = new DataTable();
                    OleDbDataAdapter objMyCommand = new OleDbDataAdapter(strSQLText, m_connNew);
                    OleDbCommandBuilder objCommandBuilder = new OleDbCommandBuilder(objMyCommand);
                    objMyCommand.SelectCommand.Transaction = this.BeginTransaction();
                    objMyCommand.Fill(dt);
                    if (0 == dt.Rows.Count)
                    {
                        // 不存在，插入
                        DataRow dr = dt.NewRow();
                        dt.Rows.Add(dr);
                        dt.Rows[0]["类别名称"] = strSubName;
                        dt.Rows[0]["材料主类ID"] = nIndex;
                        // New categories are top-level rows (父类ID 0) under main category nIndex,
                        // marked to be shown (显示 1).
                        dt.Rows[0]["父类ID"] = 0;
                        dt.Rows[0]["显示"] = 1;
                        objMyCommand.Update(dt);
                        m_nMatterSubId[nIndex - 1] = GetLastID();
                    }
                    else
                    {
                        // 已存在
                        m_nMatterSubId[nIndex - 1] = int.Parse(dt.Rows[0]["ID"].ToString());
                    }
                    // The commit follows the optional insert, so a new category row and the
                    // identity read stay in one owned transaction.
                    this.InsideCommit();
                }
                catch
                {
                }
            }
            // If the lookup failed, the slot is still -1. That value is returned to the caller and
            // the lookup is tried again on the next call.
            return m_nMatterSubId[nIndex - 1];
        }
        /// <summary>
        /// 取得材料类别ID值
        /// </summary>
        /// <param name="strMaterBH">要取得材料主类别的材料编码</param>
        /// <returns>材料主类别对应的ID</returns>
        private int GetMaterialTypeID(string strMaterBH)
        {
            // Only the first character counts, case-insensitively. "c0101" gives 1, a leading "A"
            // gives 5, and any unlisted letter or a digit gives 7. Callers pass codes of more than
            // four characters, so the string is never empty here.
            char ch = strMaterBH.ToUpper()[0];
            if (ch.Equals('C')) return 1;
            else if (ch.Equals('F')) return 2;
            else if (ch.Equals('E')) return 3;
            else if (ch.Equals('D')) return 4;
            else if (ch.Equals('A')) return 5;
            else if (ch.Equals('B')) return 6;
            else return 7;
        }

        #region  导入机械库相关

        /// <summary>
        /// 取得机械库ID
        /// </summary>
        /// <param name="strLibName">库名</param>
        /// <returns>小于0为错</returns>
        private long GetMatchineLibID(string strLibName)
        {
            long nID = -1;
            try
            {
                // Same find-or-create as GetMatterLibID, with "_机械库" appended. ImportRationMachine
                // also calls this, so both find the same library for the same name.
                string strCmdText = "Select * from 机械库名表 where ID<>1 and 名称=?";
                DataTable dt = new DataTable();
                OleDbDataAdapter objMyCommand = new OleDbDataAdapter(strCmdText, m_connNew);
                objMyCommand.SelectCommand.Parameters.AddWithValue("?", string.Format("{0}_{1}", strLibName, "机械库"));
                OleDbCommandBuilder objCommandBuilder = new OleDbCommandBuilder(objMyCommand);
                objMyCommand.SelectCommand.Transaction = this.BeginTransaction();
                objMyCommand.Fill(dt);
                if (0 == dt.Rows.Count)
                {
                    //未发现相同的库名，增加
                    DataRow dr1 = dt.NewRow();
                    dt.Rows.Add(dr1);
                    dt.Rows[0]["名称"] = string.Format("{0}_{1}", strLibName, "机械库");
                    dt.Rows[0]["系统标志"] = 0;
                    dt.Rows[0]["备注"] = "从成捷迅老版概预算导入的机械库！";
                    objMyCommand.Update(dt);
                    nID = GetLastID();
                }
                else
                {
                    // 已存在
                    nID = long.Parse(dt.Rows[0]["ID"].ToString());
                }
                dt.Dispose();
                this.InsideCommit();
            }
            catch (Exception e)
            {
                m_strMessage = e.Message;
                return -1;
            }
            finally
            {
                try
                {
                    this.InsideRollback();
                }
                catch
                {
                }
            }
            return nID;
        }


        /// <summary>
        /// 检查机械库中是否已存在相同的机械名称
        /// </summary>
        /// <param name="strMatterName">要检查的机械名</param>
        /// <param name="nMachineLibID">要检查的机械库ID</param>
        private bool IsExistMachineName(string strMatterName, long nMachineLibID)
        {
            try
            {
                // Machines are matched by trimmed name within the library. Names are the key for
                // both the update here and the later lookups in GetMachineNo.
                IDataReader dr = CreateCommand(string.Format(
                    "Select * From 标准机械表 Where 名称=? and 机械库ID={0}", nMachineLibID),
                    strMatterName.Trim()).ExecuteReader();
                if ((null == dr) || (!dr.Read()))
                {
                    dr.Close();
                    return false;
                }
                dr.Close();
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// 取得机械库机械最大部标编码数字
        /// </summary>
        /// <param name="nMachineLibID">当前机械库的ID</param>
        /// <returns>返回最大的部标编码数字</returns>
        private int GetMaxMachineNo(long nMachineLibID)
        {
            try
            {
                // Sorting is on the text of the code, so the top row holds the greatest string,
                // which need not be the greatest number.
                string strSQLText = string.Format("Select Top 1 部标编码 From 标准机械表 Where 机械库ID={0} Order By 部标编码 Desc", nMachineLibID);
                OleDbCommand objCommand = new OleDbCommand(strSQLText, m_connNew);
                objCommand.Transaction = this.BeginTransaction();
                OleDbDataReader dr = objCommand.ExecuteReader();
                // Defaults to 1 when the library is empty or its top code does not begin with
                // "JX".
                int ret = 1;
                if (null != dr)
                {
                    if (dr.Read())
                    {
                        string strTmp = dr.GetString(0).ToString();
                        strTmp = strTmp.ToUpper();
                        if (('J' == strTmp[0]) && ('X' == strTmp[1]))
                        {
                            // Takes the digits after "JX" plus one, so "JX012" gives 12 + 1 = 13.
                            // The leading "0" makes a bare "JX" parse as 0, which gives 1.
                            ret = int.Parse("0" + strTmp.Substring(2)) + 1;
                        }
                    }
                }
                dr.Close();
                this.InsideCommit();
                return ret;
            }
            catch
            {
                // Any error, such as a tail that is not a number or a code shorter than two
                // characters, gives 1.
                return 1;
            }
        }

        /// <summary>
        /// 将老版本的机械库数据导入到新版中
        /// </summary>
        /// <param name="strLibName">机械库名称</param>
        /// <param name="progBar">使用的进度条（可空）</param>
        /// <returns>true-导入完成 false-有错误</returns>
        public bool ImportMachineLib(string strLibName, ProgressBar progBar)
        {
            m_strMessage = "";
            if (null != progBar)
            {
                progBar.Value = progBar.Minimum;
            }
            if (!m_bIsOKNewVer)
            {
                m_strMessage = "请找开新版的概预算库！";
                return false;
            }
            if (!OpenOldVerConn()) return false;
            long nLibId = GetMatchineLibID(strLibName);
            if (-1 == nLibId)
            {
                if (0 == m_strMessage.Length)
                {
                    m_strMessage = "取得的机械库ID时出错";
                }
                return false;
            }
            if (0 != m_strMessage.Length) return false;
            try
            {
                // Every MPRICE row is read, with no filter, and each row is keyed by machine name.
                string strSQLText = "Select JXMC,DJ from MPRICE";
                object vAffected = null;
                Recordset rs = m_connOldVer.Execute(strSQLText, out vAffected, 0);
                if ((rs.RecordCount > 0) && (null != progBar))
                {
                    progBar.Maximum = rs.RecordCount;
                }
                while (!rs.EOF)
                {
                    if (null != progBar)
                    {
                        progBar.Value += 1;
                        if (progBar.Value > (progBar.Maximum - 1))
                        {
                            progBar.Value = 0;
                        }
                    }
                    string strMachineName = rs.Fields["JXMC"].Value.ToString().Trim();
                    string strPrice = rs.Fields["DJ"].Value.ToString().Trim();
                    OleDbCommand cmd;
                    if (!IsExistMachineName(strMachineName, nLibId))
                    {
                        // The next number is padded to three digits, so 13 becomes "JX013". It is
                        // queried again for each new row, so each insert sees the code made before
                        // it.
                        string strMachineNo = string.Format("JX{0,3:000}", GetMaxMachineNo(nLibId));
                        // The unit is fixed to 台班, and the one old price fills both price columns.
                        cmd = CreateCommand(string.Format(
                            "Insert Into 标准机械表 (部标编码,名称,单位,全国价,地方价,机械库ID) Values (?,?,?,?,?,{0})", nLibId),
                            strMachineNo, strMachineName, "台班", strPrice, strPrice);
                    }
                    else
                    {
                        // For a machine name already present, only the two prices change. Its code
                        // stays as first assigned.
                        cmd = CreateCommand(string.Format(
                            "Update 标准机械表 Set  全国价=?,地方价=?  Where 名称=? and 机械库ID={0}", nLibId),
                            strPrice, strPrice, strMachineName);
                    }
                    try
                    {
                        cmd.Transaction = this.BeginTransaction();
                        cmd.ExecuteNonQuery();
                        this.InsideCommit();
                    }
                    catch
                    {
                        try
                        {
                            this.InsideRollback();
                        }
                        catch
                        {
                        }
                    }
                    rs.MoveNext();
                }
                rs.Close();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                return false;
            }
            if (null != progBar)
            {
                progBar.Value = progBar.Maximum;
            }
            return true;
        }
        #endregion

        #region  导入设备库相关

        /// <summary>
        /// 取得设备库ID
        /// </summary>
        /// <param name="strLibName">库名</param>
        /// <returns>小于0为错</returns>
        private long GetDeviceLibID(string strLibName)
        {
            long nID = -1;
            try
            {
                // Same find-or-create as GetMatterLibID, with "_设备库" appended.
                string strCmdText = "Select * from 设备库名表 where ID<>1 and 名称=?";
                DataTable dt = new DataTable();
                OleDbDataAdapter objMyCommand = new OleDbDataAdapter(strCmdText, m_connNew);
                objMyCommand.SelectCommand.Parameters.AddWithValue("?", string.Format("{0}_{1}", strLibName, "设备库"));
                OleDbCommandBuilder objCommandBuilder = new OleDbCommandBuilder(objMyCommand);
                objMyCommand.SelectCommand.Transaction = this.BeginTransaction();
                objMyCommand.Fill(dt);
                if (0 == dt.Rows.Count)
                {
                    DataRow dr1 = dt.NewRow();
                    dt.Rows.Add(dr1);
                    dt.Rows[0]["名称"] = string.Format("{0}_{1}", strLibName, "设备库");
                    dt.Rows[0]["系统标志"] = 0;
                    dt.Rows[0]["备注"] = "从成捷迅老版概预算导入的设备库！";
                    objMyCommand.Update(dt);
                    nID = GetLastID();
                }
                else
                {
                    nID = long.Parse(dt.Rows[0]["ID"].ToString());
                }
                dt.Dispose();
                this.InsideCommit();
            }
            catch (Exception e)
            {
                m_strMessage = e.Message;
                return -1;
            }
            finally
            {
                try
                {
                    this.InsideRollback();
                }
                catch
                {
                }
            }
            return nID;
        }
        /// <summary>
        /// 检查设备库中是否已存在相同的部标编码
        /// </summary>
        /// <param name="strDeviceNO">要检查的部标编码</param>
        /// <param name="nDeviceLibID">要检查的设备库ID</param>
        private bool IsExistDeviceNO(string strDeviceNO, long nDeviceLibID)
        {
            try
            {
                // The lookup is by code within the device library. An exception is reported as not
                // found, which leads the caller to insert.
                IDataReader dr = CreateCommand(string.Format(
                    "Select * From 标准设备表 Where 部标编码=? and 设备库ID={0}", nDeviceLibID),
                    strDeviceNO).ExecuteReader();
                if ((null == dr) || (!dr.Read()))
                {
                    dr.Close();
                    return false;
                }
                dr.Close();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 将老版本的设备库数据导入到新版中
        /// </summary>
        /// <param name="strLibName">设备库名称</param>
        /// <param name="progBar">使用的进度条（可空）</param>
        /// <returns>true-导入完成 false-有错误</returns>
        public bool ImportDeviceLib(string strLibName, ProgressBar progBar)
        {
            m_strMessage = "";
            if (null != progBar)
            {
                progBar.Value = progBar.Minimum;
            }
            if (!m_bIsOKNewVer)
            {
                m_strMessage = "请找开新版的概预算库！";
                return false;
            }
            if (!OpenOldVerConn()) return false;
            long nLibId = GetDeviceLibID(strLibName);
            if (-1 == nLibId)
            {
                if (0 == m_strMessage.Length)
                {
                    m_strMessage = "取得的设备库ID时出错";
                }
                return false;
            }
            if (0 != m_strMessage.Length) return false;
            try
            {
                // Reads Device1 with the same columns and code-length filter as the material
                // import.
                string strSQLText = "Select BH,MC,GC,DW,DJ,BZ from Device1 Where Len(Alltrim(BH))>4";
                object vAffected = null;
                Recordset rs = m_connOldVer.Execute(strSQLText, out vAffected, 0);
                if ((rs.RecordCount > 0) && (null != progBar))
                {
                    progBar.Maximum = rs.RecordCount;
                }
                while (!rs.EOF)
                {
                    if (null != progBar)
                    {
                        progBar.Value += 1;
                        if (progBar.Value > (progBar.Maximum - 1))
                        {
                            progBar.Value = 0;
                        }
                    }
                    string strDeviceNO = rs.Fields["BH"].Value.ToString().Trim();
                    // All devices go under category ID 1. There is no mapping from the code,
                    // unlike the material import.
                    int nTypeID = 1;
                    string strName = rs.Fields["MC"].Value.ToString().Trim();
                    string strSpec = rs.Fields["GC"].Value.ToString().Trim();
                    string strUnit = rs.Fields["DW"].Value.ToString().Trim();
                    string strPrice = rs.Fields["DJ"].Value.ToString().Trim();
                    string strRemark = rs.Fields["BZ"].Value.ToString().Trim();
                    OleDbCommand cmd;
                    // Upsert by code within the library, with the same parameter order as the
                    // material import.
                    if (!IsExistDeviceNO(strDeviceNO, nLibId))
                    {
                        cmd = CreateCommand(string.Format(
                            "Insert Into 标准设备表 (部标编码,类别ID,名称,规格型号,单位,本地价,本省价,部颁价,预算价,出厂价,合同价,自定义价,备注,设备库ID) Values (?,{0},?,?,?,?,?,?,?,?,?,?,?,{1})",
                            nTypeID, nLibId),
                            strDeviceNO, strName, strSpec, strUnit,
                            strPrice, strPrice, strPrice, strPrice, strPrice, strPrice, strPrice,
                            strRemark);
                    }
                    else
                    {
                        cmd = CreateCommand(string.Format(
                            "Update 标准设备表 set 名称=?,规格型号=?,单位=?,本地价=?,本省价=?,部颁价=?,预算价=?,出厂价=?,合同价=?,自定义价=?,备注 = ?  Where 部标编码=? and 设备库ID={0}",
                            nLibId),
                            strName, strSpec, strUnit,
                            strPrice, strPrice, strPrice, strPrice, strPrice, strPrice, strPrice,
                            strRemark, strDeviceNO);
                    }
                    try
                    {
                        cmd.Transaction = this.BeginTransaction();
                        cmd.ExecuteNonQuery();
                        this.InsideCommit();
                    }
                    catch
                    {
                        try
                        {
                            this.InsideRollback();
                        }
                        catch
                        {
                        }
                    }
                    rs.MoveNext();
                }
                rs.Close();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                return false;
            }
            if (null != progBar)
            {
                progBar.Value = progBar.Maximum;
            }
            return true;
        }
        #endregion

        #region  导入定额库

        /// <summary>
        /// 拷贝新版的定额手册的默认结构
        /// </summary>
        /// <param name="nLibId">新库的定额ID</param>
        /// <returns>true成功，false-不成功</returns>
        private bool CopyBookStruct(long nLibId)
        {
            try
            {
                // Book rows of the target library are deleted first so that a re-import does not
                // duplicate them.
                string strcopy = string.Format("Delete From 定额手册名表 Where 定额库ID={0}", nLibId);
                try
                {
                    OleDbCommand cmd = new OleDbCommand(strcopy, m_connNew);
                    cmd.Transaction = this.BeginTransaction();
                    cmd.ExecuteNonQuery();
                    this.InsideCommit();
                }
                catch (Exception e3)
                {
                    // A failed delete is shown to the user and stops the copy. Any owned
                    // transaction is rolled back.
                    MessageBox.Show(e3.Message);
                    try
                    {
                        this.InsideRollback();
                    }
                    catch
                    {
                    }
                    return false;
                }
                // Library 1 is the source. Its books, chapters and sections are copied under
                // nLibId.
                strcopy = string.Format("Select ID,名称,备注 From 定额手册名表 Where 定额库ID=1");
                DataTable dtCopy = new DataTable();
                OleDbDataAdapter objMyCommandCopy = new OleDbDataAdapter(strcopy, m_connNew);
                OleDbCommandBuilder objCommandBuilderCopy = new OleDbCommandBuilder(objMyCommandCopy);
                // From here nothing commits until the end, so the whole book tree copy sits in one
                // owned transaction.
                objMyCommandCopy.SelectCommand.Transaction = this.BeginTransaction();
                objMyCommandCopy.Fill(dtCopy);
                if (0 != dtCopy.Rows.Count)
                {
                    foreach (DataRow drCopy in dtCopy.Rows)
                    {
                        // The old ID finds the template's chapters. The new ID, read right after
                        // the insert, becomes their parent.
                        long nOldId = long.Parse(drCopy["ID"].ToString());
                        long nNewId = -1;
                        // 将当前书插入
                        OleDbCommand cmd = CreateCommand(string.Format(
                            "Insert Into 定额手册名表 (名称,定额库ID,备注) Values (?,{0},?)", nLibId),
                            drCopy["名称"].ToString(), drCopy["备注"].ToString());
                        cmd.Transaction = this.BeginTransaction();
                        cmd.ExecuteNonQuery();
                        // Must directly follow the insert on the same connection, because
                        // @@Identity reports the latest identity.
                        nNewId = GetLastID();
                        // 将当前书内的所有章插入
                        if (!CopyBookChapter(nNewId, nOldId))
                        {
                            // A false from the chapter copy ends the method with false.
                            return false;
                        }
                    }
                }
                // Commits the whole copied tree when the transaction is owned.
                this.InsideCommit();
                return true;
            }
            catch (Exception ee)
            {
                try
                {
                    this.InsideRollback();
                }
                catch
                {
                }
                // This text is replaced by ImportRationLib's own message when the copy fails.
                m_strMessage = string.Format("拷贝册时出错({0})！", ee.Message);
                return false;
            }
        }
        /// <summary>
        /// 拷贝新版的定额手册的章结构
        /// </summary>
        /// <param name="nId">新库的手册ID</param>
        /// <param name="nOldId">老库的手册ID</param>
        /// <returns>true成功，false-不成功</returns>
        private bool CopyBookChapter(long nId, long nOldId)
        {
            try
            {
                // Reads the chapters of the template book nOldId. The chapter ordinal is carried
                // over as a number written into the insert text.
                string strcopy = string.Format("Select ID,名称,章序号,备注 From 定额手册章表 Where 手册ID={0}", nOldId);
                DataTable dtCopy = new DataTable();
                OleDbDataAdapter objMyCommandCopy = new OleDbDataAdapter(strcopy, m_connNew);
                OleDbCommandBuilder objCommandBuilderCopy = new OleDbCommandBuilder(objMyCommandCopy);
                objMyCommandCopy.SelectCommand.Transaction = this.BeginTransaction();
                objMyCommandCopy.Fill(dtCopy);
                if (0 != dtCopy.Rows.Count)
                {
                    foreach (DataRow drCopy in dtCopy.Rows)
                    {
                        // The old chapter ID finds its sections, and the new one from GetLastID
                        // becomes their parent.
                        long nOldChapterId = long.Parse(drCopy["ID"].ToString());
                        long nNewChapterId = -1;
                        // 将当前章插入
                        OleDbCommand cmd = CreateCommand(string.Format(
                            "Insert Into 定额手册章表 (名称,手册ID,备注,章序号) Values (?,{0},?,{1})",
                            nId, long.Parse(drCopy["章序号"].ToString())),
                            drCopy["名称"].ToString(), drCopy["备注"].ToString());
                        cmd.Transaction = this.BeginTransaction();
                        cmd.ExecuteNonQuery();
                        // Read straight after the chapter insert, which is needed for @@Identity.
                        nNewChapterId = GetLastID();
                        // 将当前章内的所有节插入
                        if (!CopyBookSection(nNewChapterId, nOldChapterId))
                        {
                            return false;
                        }
                    }
                    return true;
                }
                // A book with no chapters counts as copied.
                return true; // 没有数据
            }
            catch (Exception ee)
            {
                m_strMessage = string.Format("拷贝章时出错({0})！", ee.Message);
                return false;
            }
        }
        /// <summary>
        /// 拷贝新版的定额手册的节结构
        /// </summary>
        /// <param name="nId">新库的章ID</param>
        /// <param name="nOldId">老库的章ID</param>
        /// <returns>true成功，false-不成功</returns>
        private bool CopyBookSection(long nId, long nOldId)
        {
            try
            {
                // The start and end codes copied here define the ranges that GetSectionID later
                // matches ration codes against.
                string strcopy = string.Format("Select ID,节名称,小节名称,起始编号,终止编号,工作内容,节序号,小节序号,备注 From 定额手册节表 Where 章ID={0}", nOldId);
                DataTable dtCopy = new DataTable();
                OleDbDataAdapter objMyCommandCopy = new OleDbDataAdapter(strcopy, m_connNew);
                OleDbCommandBuilder objCommandBuilderCopy = new OleDbCommandBuilder(objMyCommandCopy);
                objMyCommandCopy.SelectCommand.Transaction = this.BeginTransaction();
                objMyCommandCopy.Fill(dtCopy);
                if (0 != dtCopy.Rows.Count)
                {
                    foreach (DataRow drCopy in dtCopy.Rows)
                    {
                        // 将当前节插入
                        OleDbCommand cmd = CreateCommand(string.Format(
                            "Insert Into 定额手册节表 (章ID,节序号,小节序号,小节名称,节名称,起始编号,终止编号,工作内容,备注) Values ({0},{1},{2},?,?,?,?,?,?)",
                            nId, drCopy["节序号"].ToString(), drCopy["小节序号"].ToString()),
                            drCopy["小节名称"].ToString(), drCopy["节名称"].ToString(), drCopy["起始编号"].ToString(),
                            drCopy["终止编号"].ToString(), drCopy["工作内容"].ToString(), drCopy["备注"].ToString());
                        // No commit here, because each insert belongs to CopyBookStruct's single
                        // transaction.
                        cmd.Transaction = this.BeginTransaction();
                        cmd.ExecuteNonQuery();
                    }
                    return true;
                }
                return true; // 没有数据
            }
            catch 
            {
                m_strMessage = "拷贝节时出错！";
                return false;
            }
        }
        /// <summary>
        /// 取定额项所属的小节ID值
        /// </summary>
        /// <param name="nLibId">定额库ID值</param>
        /// <param name="strRationNo">定额编号</param>
        /// <param name="nSectionID">求得的小节ID</param>
        /// <returns>是否取到了值</returns>
        private bool GetSectionID(long nLibId, string strRationNo, out long nSectionID)
        {
            nSectionID = -1;
            try
            {
                // A_temp holds each section's start code and its end code with "ZZZZ" appended.
                // For the range "A-001" to "A-010", both "A-010" and "A-010B" sort at or below
                // "A-010ZZZZ", so codes that extend the end code still fall in the last section.
                string strSQLText = "Select ID From A_temp Where 始编<=? And 终编>=?";
                // The same code is bound twice, once for each mark.
                OleDbCommand cmd = CreateCommand(strSQLText, strRationNo, strRationNo);
                cmd.Transaction = this.BeginTransaction();
                bool bOk = true;
                // ExecuteScalar gives the first matching row's ID. Null or DBNull means no section
                // range covers the code.
                object objReader = cmd.ExecuteScalar();
                if ((null == objReader)||(objReader is DBNull))
                {
                    bOk = false;
                }
                else
                {
                    nSectionID = System.Convert.ToInt32(objReader);
                }
                this.InsideCommit();
                return bOk;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// 取得定额的库ID
        /// </summary>
        /// <param name="strLibName">库名</param>
        /// <returns>小于0为错</returns>
        private long GetRationLibID(string strLibName)
        {
            long nID = -1;
            try
            {
                // This table keys on 定额库名称, and only the name is set on a new row.
                string strCmdText = "Select * from 定额库名表 where ID<>1 and 定额库名称=?";
                DataTable dt = new DataTable();
                OleDbDataAdapter objMyCommand = new OleDbDataAdapter(strCmdText, m_connNew);
                objMyCommand.SelectCommand.Parameters.AddWithValue("?", string.Format("{0}_{1}", strLibName, "定额库"));
                OleDbCommandBuilder objCommandBuilder = new OleDbCommandBuilder(objMyCommand);
                objMyCommand.SelectCommand.Transaction = this.BeginTransaction();
                objMyCommand.Fill(dt);
                if (0 == dt.Rows.Count)
                {
                    // 增加
                    DataRow dr1 = dt.NewRow();
                    dt.Rows.Add(dr1);
                    dt.Rows[0]["定额库名称"] = string.Format("{0}_{1}", strLibName, "定额库");
                    objMyCommand.Update(dt);
                    nID = GetLastID();
                }
                else
                {
                    // 已存在
                    nID = long.Parse(dt.Rows[0]["ID"].ToString());
                }
                dt.Dispose();
                this.InsideCommit();
            }
            catch (Exception e)
            {
                m_strMessage = e.Message;
                return -1;
            }
            finally
            {
                try
                {
                    this.InsideRollback();
                }
                catch
                {
                }
            }
            return nID;
        }
        /// <summary>
        /// 将老版本的定额库数据导入到新版中
        /// </summary>
        /// <param name="strLibName">定额库名称</param>
        /// <param name="progBar">使用的进度条（可空）</param>
        /// <returns>true-导入完成 false-有错误</returns>
        public bool ImportRationLib(string strLibName, ProgressBar progBar)
        {
            m_strMessage = "";
            if (null != progBar)
            {
                progBar.Value = progBar.Minimum;
            }
            if (!m_bIsOKNewVer)
            {
                m_strMessage = "请找开新版的概预算库！";
                return false;
            }
            if (!OpenOldVerConn()) return false;
            long nLibId = GetRationLibID(strLibName);
            if (-1 == nLibId)
            {
                if (0 == m_strMessage.Length)
                {
                    m_strMessage = "取得的材料库ID时出错";
                }
                return false;
            }
            if (0 != m_strMessage.Length) return false;
            // The book tree must be copied first, because A_temp below is built from this
            // library's copied sections.
            if (!CopyBookStruct(nLibId))
            {
                // Replaces whatever message CopyBookStruct or its helpers wrote.
                m_strMessage = "拷贝定额手册结构时出错！";
                return false;
            }
            try
            {
                // 建立节编号范围的临时表
                DataTable dtSchema = m_connNew.GetOleDbSchemaTable(OleDbSchemaGuid.Tables,
                    new object[] { null, null, "A_temp", "TABLE" });
                // A leftover A_temp is dropped so that Select Into can create it again.
                if (dtSchema.Rows.Count > 0)
                {
                    // These table commands join the current transaction. When it is owned, the
                    // first InsideCommit after them, inside GetSectionID, commits them along with
                    // the lookup.
                    new OleDbCommand("Drop Table A_temp", m_connNew, this.BeginTransaction()).ExecuteNonQuery();
                }
                // Builds A_temp only from sections under chapters of books in nLibId, the tree
                // CopyBookStruct just made.
                new OleDbCommand(string.Format(
                    "Select ID,起始编号 As 始编,终止编号+'ZZZZ' As 终编 Into A_temp From 定额手册节表 Where 章ID In (Select ID from 定额手册章表 Where 手册ID In (Select Id From 定额手册名表 Where 定额库ID={0}))",
                    nLibId), m_connNew, this.BeginTransaction()).ExecuteNonQuery();
                // Takes only rows with JB above 3, in code order.
                string strSQLText = "Select BH,XMMC,DW,JGGR,PGGR From Ration Where JB>3 Order By BH";
                object vAffected = new object();
                Recordset rs = m_connOldVer.Execute(strSQLText, out vAffected, 0);
                if ((rs.RecordCount > 0) && (null != progBar))
                {
                    progBar.Maximum = rs.RecordCount;
                }
                while (!rs.EOF)
                {
                    if (null != progBar)
                    {
                        progBar.Value += 1;
                        if (progBar.Value > (progBar.Maximum - 1))
                        {
                            progBar.Value = 0;
                        }
                    }
                    // Codes are trimmed and upper-cased before the range match and the insert.
                    string strRationBH = rs.Fields["BH"].Value.ToString().Trim().ToUpper();
                    long nSectionID;
                    // A code that no section range covers is skipped, and no ration row is written
                    // for it.
                    if (GetSectionID(nLibId, strRationBH, out nSectionID))
                    {
                        OleDbCommand objMyCommand = CreateCommand(string.Format(
                            "Insert Into 标准定额表 (定额编号,小节ID,条目名称,单位,技工工日,普工工日,定额库ID,显示) Values (?,{0},?,?,?,?,{1},1)",
                            nSectionID, nLibId),
                            strRationBH,
                            rs.Fields["XMMC"].Value.ToString().Trim(),
                            rs.Fields["DW"].Value.ToString().Trim(),
                            rs.Fields["JGGR"].Value.ToString().Trim(),
                            rs.Fields["PGGR"].Value.ToString().Trim());
                        // A failed insert is ignored and the loop moves on to the next row.
                        try
                        {
                            objMyCommand.Transaction = this.BeginTransaction();
                            objMyCommand.ExecuteNonQuery();
                            this.InsideCommit();
                        }
                        catch
                        {
                        }
                    }
                    rs.MoveNext();
                }
                rs.Close();
                // Drops the temporary table. When owned, the next InsideCommit, in
                // ImportRationMatter's delete, commits this command.
                new OleDbCommand("Drop Table A_temp", m_connNew, this.BeginTransaction()).ExecuteNonQuery();
                // Materials, then machines. Both find each ration's section through the rows
                // inserted above, so they must run after the loop.
                if (!ImportRationMatter(nLibId, progBar)) return false;
                // A false from either helper gives false without setting Message.
                if (!ImportRationMachine(strLibName, nLibId, progBar)) return false;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                return false;
            }
            if (null != progBar)
            {
                progBar.Value = progBar.Maximum;
            }
            return true;
        }
        #endregion

        #region 导入定额相关
        /// <summary>
        /// 取定额项所属的小节ID值
        /// </summary>
        /// <param name="nLibId">定额库ID值</param>
        /// <param name="strRationNo">定额编号</param>
        /// <param name="nSectionID">求得的小节ID</param>
        /// <returns>是否取到了值</returns>
        private bool GetSectionIDEx(long nLibId, string strRationNo, out long nSectionID)
        {
            nSectionID = -1;
            try
            {
                // Finds the section through the ration row already imported, so only rations
                // present in 标准定额表 receive materials or machines.
                string strSQLText = string.Format("Select 小节ID from 标准定额表 Where 定额库ID={0} and 定额编号=?", nLibId);
                OleDbCommand cmd = CreateCommand(strSQLText, strRationNo);
                cmd.Transaction = this.BeginTransaction();
                OleDbDataReader objReader = cmd.ExecuteReader();
                bool bOk = true;
                if (null == objReader || !objReader.Read())
                {
                    bOk = false;
                }
                else
                {
                    // GetInt32 expects 小节ID to be a 32-bit integer column.
                    nSectionID = objReader.GetInt32(0);
                }
                objReader.Close();
                this.InsideCommit();
                return bOk;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// 导入定额材料信息
        /// </summary>
        /// <param name="nLibId">定额库ID</param>
        /// <param name="progBar">使用的进度条（可空）</param>
        private bool ImportRationMatter(long nLibId, ProgressBar progBar)
        {
            try
            {
                // Old material rows of this library are removed first. A failed delete is ignored
                // and the import goes on.
                string strSQLText = string.Format("DELETE FROM 定额材料表 WHERE 定额库ID={0}", nLibId);
                try
                {
                    OleDbCommand objMyCommand = new OleDbCommand(strSQLText, m_connNew);
                    objMyCommand.Transaction = this.BeginTransaction();
                    objMyCommand.ExecuteNonQuery();
                    this.InsideCommit();
                }
                catch
                {
                }
                // Reads all RatMat rows in code order.
                strSQLText = string.Format("Select BH,CLBH,MC,GC,DW,SL,BZ From RatMat Order By BH");
                object vAffected = new object();
                Recordset rs = m_connOldVer.Execute(strSQLText, out vAffected, 0);
                if ((rs.RecordCount > 0) && (null != progBar))
                {
                    // The progress bar is re-ranged to this table's row count for this pass.
                    progBar.Maximum = rs.RecordCount;
                }
                while (!rs.EOF)
                {
                    if (null != progBar)
                    {
                        progBar.Value += 1;
                        if (progBar.Value > (progBar.Maximum - 1))
                        {
                            progBar.Value = 0;
                        }
                    }
                    string strRationBH = rs.Fields["BH"].Value.ToString().Trim();
                    long nSectionID;
                    // Material rows whose ration was not imported are skipped.
                    if (GetSectionIDEx(nLibId, strRationBH, out nSectionID))
                    {
                        // Code, name, spec and unit come straight from RatMat, with no lookup in
                        // the material library.
                        OleDbCommand objMyCommand = CreateCommand(string.Format(
                            "Insert Into 定额材料表 (定额编号,小节ID,部标编码,名称,规格型号,单位,数量,备注,定额库ID) Values (?,{0},?,?,?,?,?,?,{1})",
                            nSectionID, nLibId),
                            strRationBH,
                            rs.Fields["CLBH"].Value.ToString().Trim(),
                            rs.Fields["MC"].Value.ToString().Trim(),
                            rs.Fields["GC"].Value.ToString().Trim(),
                            rs.Fields["DW"].Value.ToString().Trim(),
                            rs.Fields["SL"].Value.ToString().Trim(),
                            rs.Fields["BZ"].Value.ToString().Trim());
                        try
                        {
                            objMyCommand.Transaction = this.BeginTransaction();
                            objMyCommand.ExecuteNonQuery();
                            this.InsideCommit();
                        }
                        catch
                        {
                        }
                    }
                    rs.MoveNext();
                }
                rs.Close();
                return true;
            }
            catch 
            {
                return false;
            }
        }
        /// <summary>
        /// 取得机械的部标编码
        /// </summary>
        /// <param name="strMachineName">机械名称</param>
        /// <param name="nIdLibMachine">机械库ID</param>
        /// <returns>部标编码，未找到时为空</returns>
        private string GetMachineNo(string strMachineName, long nIdLibMachine)
        {
            // An empty string means not found or failed, and ImportRationMachine skips such rows.
            string strRet = "";
            try
            {
                string strSQLText = string.Format("Select 部标编码 from 标准机械表 Where 机械库ID={0} and 名称=?",
                    nIdLibMachine);
                OleDbCommand cmd = CreateCommand(strSQLText, strMachineName);
                // Runs without setting a transaction on the command.
                OleDbDataReader objReader = cmd.ExecuteReader();
                if (null == objReader || !objReader.Read())
                {
                    objReader.Close();
                    return strRet;
                }
                strRet = objReader.GetString(0);
                objReader.Close();
                return strRet;
            }
            catch
            {
                return strRet;
            }
        }
        /// <summary>
        /// 导入定额机械信息
        /// </summary>
        /// <param name="strLibName">库名</param>
        /// <param name="nLibId">定额库ID</param>
        /// <param name="progBar">使用的进度条（可空）</param>
        /// <returns>true-导入完成 false-有错误</returns>
        private bool ImportRationMachine(string strLibName, long nLibId, ProgressBar progBar)
        {
            try
            {
                // 导入机械数据
                string strSQLText = string.Format("DELETE FROM 定额机械表 WHERE 定额库ID={0}", nLibId);
                // Old machine rows of this library are removed first, and a failed delete is
                // ignored.
                try
                {
                    OleDbCommand objMyCommand = new OleDbCommand(strSQLText, m_connNew);
                    objMyCommand.Transaction = this.BeginTransaction();
                    objMyCommand.ExecuteNonQuery();
                    this.InsideCommit();
                }
                catch
                {
                }
                // Uses the library "<strLibName>_机械库" and creates it empty if it is missing.
                // Machine rows find codes only once ImportMachineLib has filled that library.
                long nLibMachine = GetMatchineLibID(strLibName);
                // This is the only early false in this method. Other failures are swallowed per
                // row or caught below.
                if (-1 == nLibMachine) return false;
                strSQLText = "Select BH,JXMC,TBSL From MACHINE Order By BH";
                object vAffected = new object();
                Recordset rs = m_connOldVer.Execute(strSQLText, out vAffected, 0);
                if ((rs.RecordCount > 0) && (null != progBar))
                {
                    progBar.Maximum = rs.RecordCount;
                }
                while (!rs.EOF)
                {
                    if (null != progBar)
                    {
                        progBar.Value += 1;
                        if (progBar.Value > (progBar.Maximum - 1))
                        {
                            progBar.Value = 0;
                        }
                    }
                    string strRationBH = rs.Fields["BH"].Value.ToString().Trim();
                    string strMachineName = rs.Fields["JXMC"].Value.ToString().Trim();
                    long nSectionID;
                    // Looks up the machine code by name, such as a "JX013" code assigned earlier
                    // by ImportMachineLib.
                    string strEQJX = this.GetMachineNo(strMachineName, nLibMachine);
                    // Both the code and the section must be found, or the row is skipped. When the
                    // code is empty, the section lookup is not run at all.
                    if (strEQJX.Length > 0 && GetSectionIDEx(nLibId, strRationBH, out nSectionID))
                    {
                        // The unit 台班 is written into the SQL text. The count from TBSL binds to
                        // the last mark.
                        OleDbCommand objMyCommand = CreateCommand(string.Format(
                            "Insert Into 定额机械表 (定额编号,小节ID,部标编码,名称,单位,数量,定额库ID) Values (?,{0},?,?,'台班',?,{1})",
                            nSectionID, nLibId),
                            strRationBH,
                            strEQJX,
                            strMachineName,
                            rs.Fields["TBSL"].Value.ToString().Trim());
                        try
                        {
                            // Unlike the material pass, a failed insert here is rolled back when
                            // the transaction is owned.
                            objMyCommand.Transaction = this.BeginTransaction();
                            objMyCommand.ExecuteNonQuery();
                            this.InsideCommit();
                        }
                        catch
                        {
                            try
                            {
                                this.InsideRollback();
                            }
                            catch
                            {
                            }
                        }
                    }
                    rs.MoveNext();
                }
                rs.Close();
            }
            catch 
            {
                return false;
            }
            return true;
        }
        #endregion
    }
}
