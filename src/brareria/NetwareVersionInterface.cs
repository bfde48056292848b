/*
 * Connects a logged-in user to a shared server database over one OleDb connection, to list,
 * download, upload, edit and delete system rate files, project item records, personal file groups
 * and the permission rows that control them. LoginServer must run first: it sets the user id and
 * connection string, and GetUserInfos then fills the names and upload right that most public
 * methods require. Each database method opens the connection, joins the caller's transaction or
 * starts its own, commits or rolls back only its own, and then closes. Files are stored as
 * compressed blobs and pass through temporary files and the native ZipUnzip routine. Failures
 * return false or null and leave text in Message.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Collections;
using System.Runtime.InteropServices;
using System.IO;
using DevExpress.XtraEditors;
using NorvaNia;

namespace brareria
{

  public class NetwareVersionInterface
  {
    /// <summary>
    /// Display name and login name copied from the user row by GetUserInfos; both stay empty until
    /// a login succeeds.
    /// </summary>
    private string m_strUserName="";
    private string m_strLoginName="";
    /// <summary>
    /// Server-side user id returned by the login helper. It goes into nearly every query filter and
    /// is stored as the owner of new personal files and stored project files.
    /// </summary>
    private int m_nUserID = 0;
    /// <summary>
    /// Checked at the top of most public methods. It is set true only after the user row has been
    /// found.
    /// </summary>
    private bool m_bIsLogin=false;
    /// <summary>
    /// True when the running method began m_tranMain itself. InsideCommit and InsideRollback act
    /// only then, so a transaction the caller opened through BeginTransaction is left for the
    /// caller to finish. Each method overwrites the flag when it starts, so it describes only the
    /// latest method.
    /// </summary>
    private bool m_bSelfCreateTransaction=false;
    private string m_strMessage = "";
    /// <summary>
    /// The single connection shared by every method. Its connection string stays empty until
    /// LoginServer assigns one, so opening it before login fails.
    /// </summary>
    private OleDbConnection m_connection = new OleDbConnection();
    /// <summary>
    /// The transaction pending on m_connection, or null. OleDb refuses to run a command on a
    /// connection with a pending local transaction unless the command carries that transaction,
    /// which is why every command and adapter below is given it.
    /// </summary>
    private OleDbTransaction m_tranMain=null;
    /// <summary>
    /// Right to upload, modify, add and delete system rate files. It is filled at login from the
    /// permission table and checked by the write methods of that region.
    /// </summary>
    private bool m_bCanUploadSysRation = false;

    /// <summary>
    /// External routine: callers pass bDoZip true to pack a local file into a temp file and false
    /// to unpack a downloaded blob into the target. The overwrite flag is true at every call here,
    /// and a false return is turned into an exception or a false result by the caller.
    /// </summary>
    [DllImport("zipUnzip.dll",ExactSpelling=true,CharSet= CharSet.Ansi,CallingConvention=CallingConvention.StdCall)]
    public static extern  bool ZipUnzip(String lpSouFile,String lpDesFile,bool bDoZip,bool bOverWriteDes);

    public NetwareVersionInterface()
    {
      // The field initializer has already made the connection; the connection string is left empty
      // so nothing can open until LoginServer supplies one.
      if(m_connection==null) m_connection = new OleDbConnection();
      m_connection.ConnectionString="";
      m_bCanUploadSysRation = false;
    }
    ~NetwareVersionInterface()
    {
      m_connection.ConnectionString="";
      CloseConnect();
      m_connection.Dispose();
      m_connection = null;
    }

    public bool IsCanuploadSysRation
    {
      // Read-only outside the class; only GetUserInfos refreshes it.
      get{return m_bCanUploadSysRation;}
    }

    public bool IsLogin
    {
      get{return m_bIsLogin;}
    }
    public int UserID
    {
      get{return m_nUserID;}
    }
    public string UserName
    {
      get{return m_strUserName;}
    }
    public string LoginName
    {
      get{return m_strLoginName;}
    }
    public string Message
    {
      get
      {
        // Read-and-clear: the stored text is returned once and reset to "", so a second read gives
        // an empty string. Messages are not queued; each new failure overwrites the last text, so
        // read it right after the failing call.
        string strMessage;
        strMessage = m_strMessage;
        m_strMessage="";
        return strMessage;
      }
    }
    private string MessageString
    {
      // Write-only setter used by every method to record its failure text for Message.
      set{m_strMessage = value;}
    }
    private void OpenConnect()
    {
      // Opens only a closed connection, so a nested call such as GetUserInfos inside LoginServer
      // can call it again without an error.
      if(m_connection.State== ConnectionState.Closed)
      {
        m_connection.Open();
      }
    }
    private void CloseConnect()
    {
      // Closes from any state other than Closed; callers use it in finally blocks so the
      // connection is released after each operation.
      if(m_connection.State!= ConnectionState.Closed)
      {
        m_connection.Close();
      }
    }
    //开始一个事务
    public OleDbTransaction BeginTransaction()
    {
      // Stores the new transaction in m_tranMain. Later methods then find it non-null, clear
      // m_bSelfCreateTransaction and leave committing to the caller's Commit or Rollback. The
      // connection has to be open at this point, since the provider cannot begin a transaction on
      // a closed connection.
      m_tranMain = m_connection.BeginTransaction();
      return m_tranMain;
    }
    //提交该事务
    public void Commit()
    {
      // Throws NullReferenceException when no transaction is pending. Clearing the field
      // afterwards lets the next method start a fresh transaction.
      m_tranMain.Commit();
      m_tranMain = null;
    }
    private void InsideCommit()
    {
      // Commits only a transaction this class began. Commit then sets m_tranMain to null, so the
      // InsideRollback that each finally block runs afterwards finds nothing to roll back on
      // success.
      if(m_bSelfCreateTransaction && m_tranMain!=null) Commit();
    }
    private void InsideRollback()
    {
      // Rolls back a self-started transaction that is still pending, which only happens when a
      // method returned early or threw before its InsideCommit.
      if(m_bSelfCreateTransaction && m_tranMain!=null) Rollback();
    }
    //回滚该事务
    public void Rollback()
    {
      m_tranMain.Rollback();
      m_tranMain = null;
    }
    //得到一个OleDb命令
    public OleDbCommand Command(string strCmd)
    {           
      // The command is bound to the shared connection but not to m_tranMain; while a transaction
      // is pending, the caller must set its Transaction before executing it.
      OleDbCommand cmd = new OleDbCommand(strCmd,m_connection);
      return cmd;
    }
    private bool GetUserInfos()  //m_nUserID must be set
    {
      // Requires m_nUserID to be set. It reads the non-deleted user row for that id and copies
      // TrueName and LogName; a missing row gives a message and false. A null name makes GetString
      // throw, which the catch turns into a message. The finally block closes the connection on
      // every path.
      try
      {
        OpenConnect();
        OleDbCommand cmd = new OleDbCommand( String.Format("Select IID,LogName,TrueName,PassWord,DepartID From [用户权限表] Where IID={0} and DeleteMark=0", m_nUserID),m_connection);
        OleDbDataReader drIID = cmd.ExecuteReader();
        if(drIID==null || drIID.Read()==false)
        {
          if(drIID!=null) drIID.Close();
          this.MessageString="无此用户!";
          return false;
        }
        // Ordinals are looked up by name, so the column order of the SELECT does not matter.
        m_strUserName = (string)drIID.GetString(drIID.GetOrdinal("TrueName"));
        m_strLoginName = (string)drIID.GetString(drIID.GetOrdinal("LogName"));
        drIID.Close();
      }
      catch(Exception ee)
      {
        this.MessageString = ee.Message;
        CloseConnect();
        return false;
      }
      finally
      {
        CloseConnect();
      }
      // The login flag must be true before the rights check, because IsCanUploadSystemRationFile
      // returns false at once when the user is not logged in.
      m_bIsLogin = true;
      m_bCanUploadSysRation = IsCanUploadSystemRationFile();
      return true;
    }
    #region  成员管理

    // 用 网络版公共接口 登陆到服务器
    public bool LoginServer()
    {
      int nTemp;
      // The login state is cleared and the connection closed first, because the connection string
      // cannot be replaced while the connection is open. Tool.LoginToSystem returns -1 on failure
      // and otherwise the user id; on -1 the method returns false without setting a message.
      m_bIsLogin = false;
      CloseConnect();
      nTemp = Tool.LoginToSystem();
      if(nTemp == -1)
      {
        return false;
      }
      m_nUserID = nTemp;
      // The server connection string comes from Tool and replaces the empty one the constructor
      // left.
      m_connection.ConnectionString = Tool.GetTrueNetVersionConnectionString();
      if(m_connection.State== ConnectionState.Closed)
      {
        m_connection.Open();
      }
      // GetUserInfos reuses the connection opened just above and closes it in its own finally, so
      // the connection is closed after a successful login. A failure leaves m_bIsLogin false,
      // though m_nUserID already holds the new id.
      if(GetUserInfos()!=true)
      {
        return false;
      }
      m_bIsLogin = true;
      // Publishes the id in GlobalVariant so other code that reads that shared field sees the
      // logged-in user.
      GlobalVariant.m_nUserID = m_nUserID;
      return true;
    }
    #endregion

		#region  系统定额库管理
		public DataTable GetMembersTable()
    {
      // Returns the id and true name of every non-deleted user. The result is null when not logged
      // in. On a database error the table made before the failure is returned, possibly empty, so
      // callers have to check Message and not only test for null.
      DataTable tabMembers = null;
      if(!m_bIsLogin)
      {
        this.MessageString = "你未登录!";
        return tabMembers;
      }
      try
      {
        OpenConnect();
        tabMembers = new DataTable();
        OleDbDataAdapter cmd = new OleDbDataAdapter("Select IID,TrueName from 用户权限表 Where DeleteMark=0",m_connection);
        // If the caller has no transaction pending, this method starts one and marks it as its
        // own; otherwise it joins the caller's transaction and leaves the commit to the caller.
        // The same block recurs in almost every method below.
        if(m_tranMain==null)
        {
          m_bSelfCreateTransaction = true;
          m_tranMain = m_connection.BeginTransaction();
        }
        else m_bSelfCreateTransaction = false;
        cmd.SelectCommand.Transaction = m_tranMain;
        OleDbCommandBuilder cb = new OleDbCommandBuilder(cmd);
        cmd.Fill(tabMembers);
        // After this commit m_tranMain is null, so the InsideRollback in finally is a no-op. If
        // Fill throws, the self-started transaction is still pending and the finally rolls it
        // back.
        InsideCommit();
      }
      catch (Exception ee)
      {
        this.MessageString = ee.Message;
        return tabMembers;
      }
      finally
      {
        InsideRollback();
        CloseConnect();
      }
      return tabMembers;
    }
    //获得系统定额文件表
    public DataTable GetSystemRationFileTable()
    {
      // Lists usable, non-backup, non-deleted system rate files whose software tag matches the
      // current version switch. FileBody is left out of the column list, so listing does not
      // transfer file contents.
      DataTable tabSysRationFile = null;
      if(!m_bIsLogin)
      {
        this.MessageString = "你未登录!";
        return tabSysRationFile;
      }
      try
      { 
        OpenConnect();
        tabSysRationFile = new DataTable();
        string strSql;
        // Tool.LongDistanceLineVersion picks the tag used in the filter. Download, modify, delete
        // and add use the same switch and the same pair of tags, so a row stored under one setting
        // cannot be seen under the other.
        if(Tool.LongDistanceLineVersion)
        { 
          strSql = String.Format("Select SysRationFileID, SysRationName, SysRationDesc, [FileName], FileLen, FileSoftName, FileSoftName, FileCreateDate, FilelastUploadDate, FilelastModifyDate from 概预算系统定额库表 Where BackupMark=0 and DeleteMark=0 and IsUsable=1 and FileSoftName='QuameDex2003_LD'");
        }
        else
        {
          strSql = String.Format("Select SysRationFileID, SysRationName, SysRationDesc, [FileName], FileLen, FileSoftName, FileSoftName, FileCreateDate, FilelastUploadDate, FilelastModifyDate from 概预算系统定额库表 Where BackupMark=0 and DeleteMark=0 and IsUsable=1 and FileSoftName='QuameDex2003'");
        }
        OleDbDataAdapter cmd = new OleDbDataAdapter(strSql,m_connection);
        if(m_tranMain==null)
        {
          m_bSelfCreateTransaction = true;
          m_tranMain = m_connection.BeginTransaction();
        }
        else m_bSelfCreateTransaction = false;
        cmd.SelectCommand.Transaction = m_tranMain;
        OleDbCommandBuilder cb = new OleDbCommandBuilder(cmd);
        cmd.Fill(tabSysRationFile);
        InsideCommit();
      }
      catch (Exception ee)
      {
        this.MessageString = ee.Message;
        return tabSysRationFile;
      }
      finally
      {
        InsideRollback();
        CloseConnect();
      }
      return tabSysRationFile;
    }
    //Download
     public  bool DownloadSysRationFile(UInt32 nSysRationFileID, string strLocalFileName)
    {
      // Needs a login. An existing target file is deleted first, and the second existence check
      // catches a file that is still there after a delete that did not throw. Then the single
      // matching row is fetched, its blob is written to a temp file, and the blob is unpacked into
      // strLocalFileName.
      if(!m_bIsLogin)
      {
        this.MessageString="你未登录!";
        return false;
      }
      if(File.Exists(strLocalFileName))
      {
        try
        {
          File.Delete(strLocalFileName);
        }
        catch(Exception ee)
        {
          this.MessageString=ee.Message;
          return false;
        }
        if(File.Exists(strLocalFileName))
        {
          this.MessageString = "代入的本地文件已经存在，并且不能删除！";
          return false;
        }
      }       
      string strSql;
      OleDbCommand cmd;
      OleDbDataReader dr;
      try
      {
        OpenConnect();
        DataTable clsDT = new DataTable();
        if(Tool.LongDistanceLineVersion)
        {
          // The id is an unsigned integer formatted into the SQL; the same usable, not-deleted and
          // version-tag filters as the listing apply, so only rows that GetSystemRationFileTable
          // would show can be downloaded.
          strSql = String.Format("Select * From [概预算系统定额库表] Where SysRationFileID={0} and BackupMark=0 and DeleteMark=0 and IsUsable=1 and FileSoftName='QuameDex2003_LD'",nSysRationFileID);
        }
        else
        {
          strSql = String.Format("Select * From [概预算系统定额库表] Where SysRationFileID={0} and BackupMark=0 and DeleteMark=0 and IsUsable=1 and FileSoftName='QuameDex2003'",nSysRationFileID);
        }
        cmd = new OleDbCommand(strSql,m_connection);
        if(m_tranMain==null)
        {
          m_bSelfCreateTransaction = true;
          m_tranMain = m_connection.BeginTransaction();
        }
        else m_bSelfCreateTransaction = false;
        cmd.Transaction = m_tranMain;
        dr= cmd.ExecuteReader();
        if(dr.Read())
        {
          string strTemp;
          // GetTempFileName creates an empty file. It is deleted at once because
          // FileMode.CreateNew below throws if the file already exists.
          strTemp = Path.GetTempFileName();
          File.Delete(strTemp);
          // The whole blob is loaded into memory. A DBNull FileBody makes this cast throw, and the
          // catch turns it into the message.
          byte[] buf =(byte[]) dr.GetValue(dr.GetOrdinal("FileBody"));
          dr.Close();
          // An empty blob returns false before InsideCommit, so the finally rolls back the
          // read-only transaction.
          if(buf.Length>0)
          {
            FileStream stream = new FileStream(strTemp, FileMode.CreateNew );
            stream.Write(buf,0,buf.Length);
            stream.Close();
          }
          else
          {
            MessageString = "文件没有真实数据！";
            return false;
          }
          // The commit comes before unpacking, so an unpack failure still returns false but leaves
          // no open transaction; nothing was changed in the database in any case.
          InsideCommit();
          if(!ZipUnzip(strTemp,strLocalFileName,false,true))
          {
            throw new Exception("在解压缩文件时出错！");            
          }
          File.Delete(strTemp); 
        }
        else 
        {
          dr.Close();
          this.MessageString = "无对应的系统定额文件！";
          return false;
        }
      }
      catch(Exception ee)
      {
        this.MessageString = ee.Message;
        return false;
      }
      finally
      {
        // A rollback error is swallowed so the message already set survives and the connection is
        // still closed.
        try{InsideRollback();}catch{}
        CloseConnect();
      } 
      return true;
    }

    //给数据库上载系统定额文件
    public  bool UploadSystemRationFile(UInt32 nSysRationFileID, string strLocalFileName)
    { 
      // Needs a login, the upload right and an existing local file. The file is packed into a temp
      // file, the row with the given id is loaded, the row must exist once and carry the current
      // version tag, and its file fields are replaced and written back with the command builder's
      // UPDATE.
      if(!m_bIsLogin)
      {
        this.MessageString="你未登录!";
        return false;
      }
      if(m_bCanUploadSysRation==false)
      {
        this.MessageString = "你无权上载“系统定额库”！";
        return false;
      }
      if(!File.Exists(strLocalFileName))
      {
        this.MessageString = "代入的本地文件不存在！";
        return false;
      }
      BinaryReader reader = null;
      try
      { 
        OpenConnect();
        // The local last-write time is taken before packing and stored as FilelastModifyDate, so
        // it describes the user's file and not the temp copy.
        DateTime dateLastModify =File.GetLastWriteTime(strLocalFileName);
        string strTemp;
        strTemp = Path.GetTempFileName();
        if(!ZipUnzip(strLocalFileName,strTemp,true,true))
        {
          throw new Exception("在压缩文件时出错！");
        }
        FileStream stream = new FileStream(strTemp, FileMode.Open);
        reader = new BinaryReader(stream);
        DataTable dtTable = new DataTable();
        // This query has no tag filter; the tag is checked in code below so a mismatch can get its
        // own message.
        string strSql = String.Format("Select * From [概预算系统定额库表] Where SysRationFileID={0}",nSysRationFileID);
        OleDbDataAdapter da = new OleDbDataAdapter(strSql,m_connection);
        OleDbCommandBuilder cb = new OleDbCommandBuilder(da);
        if(m_tranMain==null)
        {
          m_bSelfCreateTransaction = true;
          m_tranMain = m_connection.BeginTransaction();
        }
        else m_bSelfCreateTransaction = false;
        da.SelectCommand.Transaction = m_tranMain;
        da.Fill(dtTable);
        // Both zero rows (unknown id) and more than one row stop the update before any field
        // changes.
        if(dtTable.Rows.Count!=1)
        {
          stream.Close();
          File.Delete(strTemp);
          this.MessageString = "在更新系统库时出错！";
          return false;
        }
        if(Tool.LongDistanceLineVersion)
        {
          // The row value is an object; Equals dispatches to string equality, so a DBNull tag
          // never matches and is rejected.
          if(dtTable.Rows[0]["FileSoftName"].Equals("QuameDex2003_LD")==false)
          {
            stream.Close();
            File.Delete(strTemp);
            this.MessageString = "该系统定额不是长线版的！";
            return false;
          }
        }
        else
        {
          if(dtTable.Rows[0]["FileSoftName"].Equals("QuameDex2003")==false)
          {
            stream.Close();
            File.Delete(strTemp);
            this.MessageString = "该系统定额不是2003版的！";
            return false;
          }
        }
        // Only the name part of the path is stored; for example "D:\lib\a.mdb" is saved as
        // "a.mdb".
        dtTable.Rows[0]["FileName"] = Path.GetFileName(strLocalFileName);
        // FileBody gets the packed bytes and FileLen their count, so FileLen is the stored blob
        // size and not the size of the local file. The int cast limits the file to int range.
        dtTable.Rows[0]["FileBody"] = reader.ReadBytes((int)stream.Length);
        dtTable.Rows[0]["FileLen"] = (int)stream.Length;
        dtTable.Rows[0]["FilelastUploadDate"] = DateTime.Now;
        dtTable.Rows[0]["FilelastModifyDate"] = dateLastModify;
        stream.Close();
        File.Delete(strTemp);
        reader.Close();
        // The bytes are already copied into the row, so the temp file can be closed and deleted
        // before Update sends the row.
        da.Update(dtTable);
        InsideCommit();
      }
      catch(Exception ee)
      {
        if(reader!=null) reader.Close();
        this.MessageString = ee.Message;
        // The rollback here and the one in finally are both guarded; after the first one
        // m_tranMain is null, so the second does nothing.
        try{InsideRollback();}catch{}
        return false;
      }
      finally
      {
        try{InsideRollback();}catch{}
        CloseConnect();
      }
      return true;
    }

    //删除一个定额文件
    public  bool DeleteSystemRationFile(UInt32 nSysRationFileID)
    {
      // Needs a login and the upload right. Only a row with the given id and the current version
      // tag is deleted. Anything other than exactly one affected row throws, and the finally then
      // rolls back a self-started transaction, so nothing is deleted.
      if(!m_bIsLogin)
      {
        this.MessageString="你未登录!";
        return false;
      }
      if(m_bCanUploadSysRation==false)
      {
        this.MessageString = "你无权删除系统库";
        return false;
      } 
      try
      {
        OpenConnect();
        string strSql;
        if(Tool.LongDistanceLineVersion)
        {
          strSql = String.Format("Delete 概预算系统定额库表 Where SysRationFileID={0} and FileSoftName='QuameDex2003_LD'",nSysRationFileID);
        }
        else
        {
          strSql = String.Format("Delete 概预算系统定额库表 Where SysRationFileID={0} and FileSoftName='QuameDex2003'",nSysRationFileID);
        }
        OleDbCommand cmd = new OleDbCommand(strSql,m_connection);
        if(m_tranMain==null)
        {
          m_bSelfCreateTransaction = true;
          m_tranMain = m_connection.BeginTransaction();
        }
        else m_bSelfCreateTransaction = false;
        cmd.Transaction = m_tranMain;
        if(cmd.ExecuteNonQuery()!=1)
        {
          throw (new Exception("删除系统库时出错！"));
        }
        InsideCommit();
      }
      catch(Exception ee)
      {
        MessageString = ee.Message;
        return false;
      }
      finally
      {
        try{InsideRollback();}catch{}
        CloseConnect();
      }
      return true;
    }

		// 修改某个系统定额文件的属性，不包括文件本身。
		// 如果SysrationDesc 长度为0，则表示不修改这一项
    public  bool ModifySystemInfos(UInt32 nSysRationFileID, string strSysRationName,string strSysrationDesc)
    {
      // Needs a login and the upload right. The row with the given id and current tag must exist
      // exactly once. The name is always overwritten, even with an empty string, while an empty
      // description keeps the stored one. A null description throws on Length and ends in the
      // catch.
      if(!m_bIsLogin)
      {
        this.MessageString="你未登录!";
        return false;
      }
      if(m_bCanUploadSysRation==false)
      {
        this.MessageString = "你无权上载“系统定额库”！";
        return false;
      }
      try
      {
        OpenConnect();
        DataTable tabTemp = new DataTable();
        string strSql;
        if(Tool.LongDistanceLineVersion)
        {
          strSql = String.Format("Select * From [概预算系统定额库表] Where SysRationFileID={0} and FileSoftName='QuameDex2003_LD'",nSysRationFileID);
        }
        else
        {
          strSql = String.Format("Select * From [概预算系统定额库表] Where SysRationFileID={0} and FileSoftName='QuameDex2003'",nSysRationFileID);
        }
        OleDbDataAdapter da = new OleDbDataAdapter(strSql,m_connection);
        OleDbCommandBuilder cb = new OleDbCommandBuilder(da);
        if(m_tranMain==null)
        {
          m_bSelfCreateTransaction = true;
          m_tranMain = m_connection.BeginTransaction();
        }
        else m_bSelfCreateTransaction = false;
        da.SelectCommand.Transaction = m_tranMain;
        da.Fill(tabTemp);
        if(tabTemp.Rows.Count!=1)
        {
          this.MessageString = "在更新系统库时出错！";
          return false;
        }
        tabTemp.Rows[0]["SysRationName"] = strSysRationName;
        if(strSysrationDesc.Length>0)
        {
          tabTemp.Rows[0]["SysRationDesc"] = strSysrationDesc;
        }
        // The command builder creates the UPDATE for the one changed row; it needs the key column
        // of the table to be among the columns fetched, which Select * supplies.
        da.Update(tabTemp);
        InsideCommit();
      }
      catch(Exception ee)
      {
        this.MessageString = ee.Message;
        try{InsideRollback();}catch{}
        return false;
      }
      finally
      {
        try{InsideRollback();}catch{}
        CloseConnect();
      }
      return true;
    }

    //取得刚插入记录的标识值
    private UInt32 GetLastID()
    {
      // @@Identity returns the last identity value created on this connection's session in any
      // table. It must therefore run on the same open connection and transaction straight after
      // the Update that inserted the row, before the connection is closed. For example, an insert
      // that got id 42 returns 42u.
      OleDbCommand cmd = new OleDbCommand("Select @@Identity",m_connection,m_tranMain);
      return Convert.ToUInt32(cmd.ExecuteScalar());
    }

    //上载一个新的定额文件，注意上载的文件可能大于8K
    public  bool AddNewSystemRationFile(string strLocalFileName, string strSysRationName,string strSysrationDesc, out UInt32 nNewSysRationFileID)
    {
      // The out id is zeroed first, so every failure path reports 0. The method packs the file,
      // loads an empty table with the storage schema, adds one row, inserts it with the builder's
      // INSERT, reads the new id through GetLastID and commits.
      nNewSysRationFileID = 0;
      if(!m_bIsLogin)
      {
        this.MessageString="你未登录!";
        return false;
      }
      if(!File.Exists(strLocalFileName))
      {
        this.MessageString = "代入的本地文件不存在！";
        return false;
      }
      if(m_bCanUploadSysRation==false)
      {
        this.MessageString = "你无权增加系统定额库";
        return false;
      }
      BinaryReader reader = null;
      OleDbDataReader dr=null;
      try
      {
        DateTime LastModifyDate = File.GetLastWriteTime(strLocalFileName);
        OpenConnect();
        string strTemp;
        strTemp = Path.GetTempFileName();
        if(!ZipUnzip(strLocalFileName,strTemp,true,true))
        {
          throw new Exception("在压缩文件时出错！");
        }
        FileStream stream = new FileStream(strTemp, FileMode.Open);
        reader = new BinaryReader(stream);
        DataTable dtTable = new DataTable();
        // The key value -1 is used to fetch no rows; Fill still brings back the column schema
        // needed to build the new row and the INSERT.
        string strSql = "Select * From [概预算系统定额库表] Where SysRationFileID=-1";
        OleDbDataAdapter da = new OleDbDataAdapter(strSql,m_connection);
        OleDbCommandBuilder cb = new OleDbCommandBuilder(da);
        if(m_tranMain==null)
        {
          m_bSelfCreateTransaction = true;
          m_tranMain = m_connection.BeginTransaction();
        }
        else m_bSelfCreateTransaction = false;
        da.SelectCommand.Transaction = m_tranMain;
        da.Fill(dtTable);
        // A non-empty result means the placeholder key matched a real row; the method then gives
        // up instead of inserting.
        if(dtTable.Rows.Count==0)
        {
          DataRow tempRow = dtTable.NewRow();
          dtTable.Rows.Add(tempRow);
          dtTable.Rows[0]["SysRationName"] = strSysRationName;
          if(strSysrationDesc.Length>0)
          {
            dtTable.Rows[0]["SysRationDesc"] = strSysrationDesc;
          }
          dtTable.Rows[0]["FileName"] = Path.GetFileName(strLocalFileName);
          dtTable.Rows[0]["FileBody"] = reader.ReadBytes((int)stream.Length);
          dtTable.Rows[0]["FileLen"] = (int)stream.Length;
          dtTable.Rows[0]["FilelastUploadDate"] = DateTime.Now;
          dtTable.Rows[0]["FilelastModifyDate"] = LastModifyDate;
          // The new row gets the tag of the current version switch, so it appears only in listings
          // made under the same setting.
          if(Tool.LongDistanceLineVersion)
          {
            dtTable.Rows[0]["FileSoftName"] = "QuameDex2003_LD";
          }
          else
          {
            dtTable.Rows[0]["FileSoftName"] = "QuameDex2003";
          }
        }
        else
        {
          stream.Close();
          File.Delete(strTemp);
          this.MessageString = "在新增系统定额时出错！";
          return false;
        }
        stream.Close();
        File.Delete(strTemp);
        reader.Close();
        da.Update(dtTable);
        // The id is read before InsideCommit, while the transaction and connection that made the
        // insert are still open.
        nNewSysRationFileID = Convert.ToUInt32(this.GetLastID());
        InsideCommit();
      }
      catch(Exception ee)
      {
        if(reader!=null) reader.Close();
        this.MessageString = ee.Message;
        return false;
      }
      finally
      {
        if(dr!=null) dr.Close();
        try{InsideRollback();}catch{}
        CloseConnect();
      }
      return true;
    }
    //该用户是否可以上载系统与定额库
    private bool IsCanUploadSystemRationFile()
    {
      // Returns false at once when not logged in. Otherwise it reports whether at least one
      // permission row with type 3 exists for the user. Any error also gives false and sets no
      // message. The self-started read transaction is committed and then closed in finally.
      bool bIsCanUpload = false;
      if(!m_bIsLogin)
      {
        return bIsCanUpload;
      }
      try
      {
        OpenConnect();
        DataTable tabTemp = new DataTable();
        OleDbCommand cmd = new OleDbCommand(String.Format("Select * from 概预算系统权限表 Where PurviewTypeID=3 and MemberID={0}",m_nUserID),m_connection);
        if(m_tranMain==null)
        {
          m_bSelfCreateTransaction = true;
          m_tranMain = m_connection.BeginTransaction();
        }
        else m_bSelfCreateTransaction = false;
        cmd.Transaction = m_tranMain;
        OleDbDataReader dr2 = cmd.ExecuteReader();
        // Read returns true when the reader has a first row; the row's contents are not examined.
        bIsCanUpload = dr2.Read();
        dr2.Close();
        InsideCommit();
      }
      catch
      {
        return false;
      }
      finally
      {
        InsideRollback();
        CloseConnect();
      }
      return bIsCanUpload;
    }
		#endregion

		#region  可以赋予管理权限的工程文件组管理
    //可以管理的工程信息
    public DataTable GetCanManageProjectsTable()
    {
      // Rows of the managed-projects view for the current member. Unlike GetItemsTable this query
      // does not change with the version switch.
      DataTable tabTemp=null;
      if(!m_bIsLogin)
      {
        this.MessageString="你未登录!";
        return tabTemp;
      }
      try
      {
        OpenConnect();
        tabTemp = new DataTable();
        OleDbDataAdapter da = new OleDbDataAdapter(String.Format("Select * from V_GYS_有管理权限的工程表 Where MemberID={0}",m_nUserID),m_connection);
        if(m_tranMain==null)
        {
          m_bSelfCreateTransaction = true;
          m_tranMain = m_connection.BeginTransaction();
        }
        else m_bSelfCreateTransaction = false;
        da.SelectCommand.Transaction = m_tranMain;
        OleDbCommandBuilder cb = new OleDbCommandBuilder(da);
        da.Fill(tabTemp);
        InsideCommit();
      }
      catch(Exception ee)
      {
        this.MessageString = ee.Message;
        return tabTemp;
      }
      finally
      {
        InsideRollback();
        CloseConnect();
      }
      return tabTemp;
    }

    //可以管理的单项工程
    public DataTable GetCanmanageProjItemsTable(UInt32 nProjID)
    {
      // Items of one project from the managed-items view, filtered only by ProjID and not by the
      // current member.
      DataTable tabTemp=null;
      if(!m_bIsLogin)
      {
        this.MessageString="你未登录!";
        return tabTemp;
      }
      try
      {
        OpenConnect();
        tabTemp = new DataTable();
        OleDbDataAdapter da = new OleDbDataAdapter(String.Format("Select * from V_GYS_有管理权限的单项工程表 Where ProjID = {0}",nProjID),m_connection);
        if(m_tranMain==null)
        {
          m_bSelfCreateTransaction = true;
          m_tranMain = m_connection.BeginTransaction();
        }
        else m_bSelfCreateTransaction = false;
        da.SelectCommand.Transaction = m_tranMain;
        OleDbCommandBuilder cb = new OleDbCommandBuilder(da);
        da.Fill(tabTemp);
        InsideCommit();
      }
      catch(Exception ee)
      {
        this.MessageString = ee.Message;
        return tabTemp;
      }
      finally
      {
        InsideRollback();
        CloseConnect();
      }
      return tabTemp;
    }

    //新增一个单项工程
    public bool AddNewProjItem(CProjItemInfo clsItemInfos,out UInt32 nNewItemID)
    {
      // The out id is zeroed first. A null info object is rejected before the database is touched.
      // The same empty-schema insert pattern as for system rate files is used with ItemID -1, and
      // the new id comes from GetLastID.
      nNewItemID = 0;
      if(!m_bIsLogin)
      {
        this.MessageString="你未登录!";
        return false;
      }
      if(clsItemInfos==null)
      {
        this.MessageString = "未代入数据信息!";
        return false;
      }
      OleDbDataReader dr=null;
      try
      {
        OpenConnect();
        DataTable dtTable = new DataTable();
        OleDbDataAdapter da = new OleDbDataAdapter(String.Format("Select * From [概预算单项工程表] Where ItemID={0}",(-1)),m_connection);
        OleDbCommandBuilder cb = new OleDbCommandBuilder(da);
        if(m_tranMain==null)
        {
          m_bSelfCreateTransaction = true;
          m_tranMain = m_connection.BeginTransaction();
        }
        else m_bSelfCreateTransaction = false;
        da.SelectCommand.Transaction = m_tranMain;
        da.Fill(dtTable);
        if(dtTable.Rows.Count==0)
        {
          DataRow tempRow = dtTable.NewRow();
          dtTable.Rows.Add(tempRow);
          dtTable.Rows[0]["ProjID"] = clsItemInfos.m_nProjID;
          dtTable.Rows[0]["ItemName"] = clsItemInfos.m_strItemName;
          dtTable.Rows[0]["ItemNumber"] = clsItemInfos.m_strItemNumber;
          // An empty description is stored as null; assigning null to a DataRow column stores
          // DBNull. A null m_strItemDesc throws here and ends in the general catch.
          if(clsItemInfos.m_strItemDesc.Length>0)
          {
            dtTable.Rows[0]["ItemDesc"] = clsItemInfos.m_strItemDesc;
          }
          else
          {
            dtTable.Rows[0]["ItemDesc"] = null;
          }
          dtTable.Rows[0]["ItemDesigner"] = clsItemInfos.m_strItemDesigner;
          dtTable.Rows[0]["ItemMakeDate"] = clsItemInfos.m_dateItemMakeDate;
          dtTable.Rows[0]["ItemChecker"] = clsItemInfos.m_strItemChecker;
        }
        else
        {
          this.MessageString = "在新增单项工程时出错！";
          return false;
        }
        da.Update(dtTable);
        nNewItemID = (UInt32)this.GetLastID();
        InsideCommit();
      }
      catch(OleDbException oleE)
      {
        // This provider error code is mapped to the duplicate item number message; any other OleDb
        // error is wrapped with its provider text.
        if(oleE.ErrorCode==- 2147217873)
        {
          this.MessageString = "单项工程编号有重复！";
        }
        else
        {
          this.MessageString = "在操作数据库时出错("+oleE.Message+")！";
        }
        return false;
      }
      catch(Exception ee)
      {
        this.MessageString = ee.Message;
        return false;
      }
      finally
      {
        if(dr!=null) dr.Close();
        try{InsideRollback();}catch{}
        CloseConnect();
      }
      return true;
    }
    //删除单项工程
    public  bool DeleteProjItem(UInt32 nItemID)
    {
      // Deletion is done by the stored procedure sp_gys_DeleteItem, which gets the item id and the
      // current user id and returns one status row. IsOK 0 means success; any other value returns
      // false with the procedure's strDesc as message, and the finally closes the reader and rolls
      // back a self-started transaction.
      if(!m_bIsLogin)
      {
        this.MessageString="你未登录!";
        return false;
      }
      OleDbDataReader dr=null;
      try
      {
        OpenConnect();
        string strCmd;
        // Set NoCount On suppresses row-count results, so the first result the reader sees is the
        // procedure's status row.
        strCmd = String.Format("Set NoCount On Exec sp_gys_DeleteItem {0},{1}",nItemID,m_nUserID);
        OleDbCommand cmd = new OleDbCommand(strCmd,m_connection);
        if(m_tranMain==null)
        {
          m_bSelfCreateTransaction = true;
          m_tranMain = m_connection.BeginTransaction();
        }
        else m_bSelfCreateTransaction = false;
        cmd.Transaction = m_tranMain;
        dr = cmd.ExecuteReader();
        if(dr.Read())
        {
          if(!dr.GetInt32(dr.GetOrdinal("IsOK")).Equals(0))
          {
            this.MessageString = dr.GetString(dr.GetOrdinal("strDesc"));
            return false;
          }
        }
        else
        {
          this.MessageString = "存储过程“sp_gys_DeleteItem”出错！";
          return false;
        }
        // The reader has to be closed and the variable cleared before committing; the finally then
        // skips the second Close.
        dr.Close();
        dr = null;
        InsideCommit();
      }
      catch(Exception ee)
      {
        this.MessageString = ee.Message;
        return false;
      }
      finally
      {
        if(dr!=null) dr.Close();
        try{InsideRollback();}catch{}
        CloseConnect();
      }
      return true;
    }
    //修改某个单项工程信息
    public bool ModifyProjItemInfo(UInt32 nItemID, CProjItemInfo clsItemInfos)
    {
      // Needs a login and a non-null info object. The row with the given ItemID must exist exactly
      // once. Name, number, description, designer, make date and checker are replaced and written
      // back; ProjID is not changed. An empty description stores null.
      if(!m_bIsLogin)
      {
        this.MessageString="你未登录!";
        return false;
      }
      if(clsItemInfos==null)
      {
        this.MessageString = "未代入数据信息!";
        return false;
      }
      try
      {
        OpenConnect();
        DataTable tabTemp = new DataTable();
        OleDbDataAdapter da = new OleDbDataAdapter(String.Format("Select * From [概预算单项工程表] Where ItemID={0}",nItemID),m_connection);
        OleDbCommandBuilder cb = new OleDbCommandBuilder(da);
        if(m_tranMain==null)
        {
          m_bSelfCreateTransaction = true;
          m_tranMain = m_connection.BeginTransaction();
        }
        else m_bSelfCreateTransaction = false;
        da.SelectCommand.Transaction = m_tranMain;
        da.Fill(tabTemp);
        if(tabTemp.Rows.Count==1)
        {
          DataRow tempRow = tabTemp.NewRow();
          tabTemp.Rows[0]["ItemName"] = clsItemInfos.m_strItemName;
          tabTemp.Rows[0]["ItemNumber"] = clsItemInfos.m_strItemNumber;
          if(clsItemInfos.m_strItemDesc.Length>0)
          {
            tabTemp.Rows[0]["ItemDesc"] = clsItemInfos.m_strItemDesc;
          }
          else
          {
            tabTemp.Rows[0]["ItemDesc"] = null;
          }
          tabTemp.Rows[0]["ItemDesigner"] = clsItemInfos.m_strItemDesigner;
          tabTemp.Rows[0]["ItemMakeDate"] = clsItemInfos.m_dateItemMakeDate;
          tabTemp.Rows[0]["ItemChecker"] = clsItemInfos.m_strItemChecker;
        }
        else
        {
          this.MessageString = "在修改单项工程时出错！";
          return false;
        }
        da.Update(tabTemp);
        InsideCommit();
      }
      catch(Exception ee)
      {
        this.MessageString = ee.Message;
        return false;
      }
      finally
      {
        try{InsideRollback();}catch{}
        CloseConnect();
      }
      return true;
    }
    //获得某个单项工程信息
    public bool GetProjItemInfos(UInt32 nItemID, out CProjItemInfo clsItemInfos)
    {
      clsItemInfos = new CProjItemInfo();
      return true;
    }

    //给单项工程赋予权限
    public bool SetPurview(UInt32 nProjID, UInt32 nUserID, bool bIsDelete)
    {
      // Adds (bIsDelete false) or removes (true) a permission row linking nUserID to project
      // nProjID with PurviewValue 1. The type id is 11 under the version switch and 1 otherwise.
      // The affected row count is ignored, so removing a row that does not exist still returns
      // true.
      if(!m_bIsLogin)
      {
        this.MessageString="你未登录!";
        return false;
      }
      try
      {
        string strTemp="";
        OpenConnect();
        if(m_tranMain==null)
        {
          m_bSelfCreateTransaction = true;
          m_tranMain = m_connection.BeginTransaction();
        }
        else m_bSelfCreateTransaction = false;
        if(Tool.LongDistanceLineVersion)
        {
          if(bIsDelete)
          {
            strTemp = String.Format("Delete 概预算系统权限表 Where PurviewTypeID=11 and RootID={0} and MemberID={1}",nProjID,nUserID);
          }
          else
          {
            strTemp = String.Format("Insert Into 概预算系统权限表 (MemberID,PurviewTypeID,RootID,PurviewValue) Values ({0},11,{1},1)",nUserID,nProjID);
          }
        }
        else
        {
          if(bIsDelete)
          {
            strTemp = String.Format("Delete 概预算系统权限表 Where PurviewTypeID=1 and RootID={0} and MemberID={1}",nProjID,nUserID);
          }
          else
          {
            strTemp = String.Format("Insert Into 概预算系统权限表 (MemberID,PurviewTypeID,RootID,PurviewValue) Values ({0},1,{1},1)",nUserID,nProjID);
          }
        }
        OleDbCommand cmd = new OleDbCommand(strTemp,m_connection);
        cmd.Transaction = m_tranMain;
        cmd.ExecuteNonQuery();
        InsideCommit();
      }
      catch(Exception ee)
      {
        try{InsideRollback();}catch{}
        this.MessageString = ee.Message;
        return false;
      }
      finally
      {
        try{InsideRollback();}catch{}
        CloseConnect();
      }
      return true;
    }
		#endregion

		#region  下载管理

    //可以下载文件的工程
    public DataTable GetItemsTable()
    {
      // Managed projects of the current member, ordered by ProjID, read from the view that matches
      // the version switch. Returns null when not logged in, and the partly built table on error.
      DataTable tabTemp=null;
      if(!m_bIsLogin)
      {
        this.MessageString="你未登录!";
        return null;
      }
      try
      {
        OpenConnect();
        tabTemp = new DataTable();
        string strCmd;
        if(Tool.LongDistanceLineVersion)
        {
          strCmd = String.Format("Select * from V_GYS_有管理权限的工程表_LD where MemberID={0} Order By ProjID",m_nUserID);
        }
        else
        {
          strCmd = String.Format("Select * from V_GYS_有管理权限的工程表 where MemberID={0} Order By ProjID",m_nUserID);
        }
        OleDbDataAdapter da = new OleDbDataAdapter(strCmd,m_connection);
        if(m_tranMain==null)
        {
          m_bSelfCreateTransaction = true;
          m_tranMain = m_connection.BeginTransaction();
        }
        else m_bSelfCreateTransaction = false;
        da.SelectCommand.Transaction = m_tranMain;
        OleDbCommandBuilder cb = new OleDbCommandBuilder(da);
        da.Fill(tabTemp);
        InsideCommit();
      }
      catch(Exception ee)
      {
        try{InsideRollback();}catch{}
        this.MessageString = ee.Message;
        return tabTemp;
      }
      finally
      {
        try{InsideRollback();}catch{}
        CloseConnect();
      }
      return tabTemp;
    }
    //可以下载文件的单项工程
    public DataTable GetProjectsTable(UInt32 nItemID)
    {
      // Rows of the item view for the current member whose ProjID equals the nItemID argument.
      DataTable tabTemp=null;
      if(!m_bIsLogin)
      {
        this.MessageString="你未登录!";
        return null;
      }

      try
      {
        OpenConnect();
        tabTemp = new DataTable();
        string strCmd;
        if(Tool.LongDistanceLineVersion)
        {
          strCmd = String.Format("Select * from V_GYS_有管理权限的单项工程表_LD Where ProjID={0} And MemberID={1}",nItemID,m_nUserID);
        }
        else
        {
          strCmd = String.Format("Select * from V_GYS_有管理权限的单项工程表 Where ProjID={0} And MemberID={1}",nItemID,m_nUserID);
        }
        OleDbDataAdapter da = new OleDbDataAdapter(strCmd,m_connection);
        if(m_tranMain==null)
        {
          m_bSelfCreateTransaction = true;
          m_tranMain = m_connection.BeginTransaction();
        }
        else m_bSelfCreateTransaction = false;
        da.SelectCommand.Transaction = m_tranMain;
        OleDbCommandBuilder cb = new OleDbCommandBuilder(da);
        da.Fill(tabTemp);
        InsideCommit();
      }
      catch(Exception ee)
      {
        try{InsideRollback();}catch{}
        this.MessageString = ee.Message;
        return tabTemp;
      }
      finally
      {
        try{InsideRollback();}catch{}
        CloseConnect();
      }
      return tabTemp;
    }
    //获得某个单项工程的所有具有权限的成员
    public DataTable GetPurview(UInt32 nItemID)
    {
      // All permission rows of one item, for every member; there is no member filter.
      DataTable tabTemp=null;
      if(!m_bIsLogin)
      {
        this.MessageString="你未登录!";
        return null;
      }
      try
      {
        OpenConnect();
        tabTemp = new DataTable();
        string strCmd;
        if(Tool.LongDistanceLineVersion)
        {
          strCmd = String.Format("Select * from V_GYS_有管理权限的单项工程权限表_LD Where ItemID={0}",nItemID);
        }
        else
        {
          strCmd = String.Format("Select * from V_GYS_有管理权限的单项工程权限表 Where ItemID={0}",nItemID);
        }
        OleDbDataAdapter da = new OleDbDataAdapter(strCmd,m_connection);
        if(m_tranMain==null)
        {
          m_bSelfCreateTransaction = true;
          m_tranMain = m_connection.BeginTransaction();
        }
        else m_bSelfCreateTransaction = false;
        da.SelectCommand.Transaction = m_tranMain;
        OleDbCommandBuilder cb = new OleDbCommandBuilder(da);
        da.Fill(tabTemp);
        InsideCommit();
      }
      catch(Exception ee)
      {
        try{InsideRollback();}catch{}
        this.MessageString = ee.Message;
        return tabTemp;
      }
      finally
      {
        try{InsideRollback();}catch{}
        CloseConnect();
      }
      return tabTemp;
    }

    //获得可以下载文件的工程
    public DataTable GetCanDownloadItemsTable()
    {
      // Projects the current member holds personal rights for. The query is the same as in
      // GetCanUploadItemsTable.
      DataTable tabTemp=null;
      if(!m_bIsLogin)
      {
        this.MessageString="你未登录!";
        return tabTemp;
      }
      try
      {
        OpenConnect();
        tabTemp = new DataTable();
        string strCmd;
        if(Tool.LongDistanceLineVersion)
        {
          strCmd = String.Format("Select * from V_GYS_个人权限的工程表_LD Where MemberID={0}",m_nUserID);
        }
        else
        {
          strCmd = String.Format("Select * from V_GYS_个人权限的工程表 Where MemberID={0}",m_nUserID);
        }
        OleDbDataAdapter da = new OleDbDataAdapter(strCmd,m_connection);
        if(m_tranMain==null)
        {
          m_bSelfCreateTransaction = true;
          m_tranMain = m_connection.BeginTransaction();
        }
        else m_bSelfCreateTransaction = false;
        da.SelectCommand.Transaction = m_tranMain;
        OleDbCommandBuilder cb = new OleDbCommandBuilder(da);
        da.Fill(tabTemp);
        InsideCommit();
      }
      catch(Exception ee)
      {
        this.MessageString = ee.Message;
        return tabTemp;
      }
      finally
      {
        InsideRollback();
        CloseConnect();
      }
      return tabTemp;
    }
    // 获得可以下载文件的单项工程，如果prog.GYSfileID is not NULL 时。
    public DataTable GetCanDownloadProjsTable(UInt32 nItemID)
    {
      // Like GetCanUploadProjsTable, but only items whose GysFileID is set, i.e. items that
      // already have a stored file to download.
      DataTable tabTemp=null;
      if(!m_bIsLogin)
      {
        this.MessageString="你未登录!";
        return tabTemp;
      }
      try
      {
        OpenConnect();
        tabTemp = new DataTable();
        string strCmd;
        if(Tool.LongDistanceLineVersion)
        {
          strCmd = String.Format("Select * from V_GYS_个人权限的单项工程表_LD Where MemberID={0} and Not GysFileID Is Null  And ProjID={1}",m_nUserID,nItemID);
        }
        else
        {
          strCmd = String.Format("Select * from V_GYS_个人权限的单项工程表 Where MemberID={0} and Not GysFileID Is Null And ProjID={1}",m_nUserID,nItemID);
        }
        OleDbDataAdapter da = new OleDbDataAdapter(strCmd,m_connection);
        if(m_tranMain==null)
        {
          m_bSelfCreateTransaction = true;
          m_tranMain = m_connection.BeginTransaction();
        }
        else m_bSelfCreateTransaction = false;
        da.SelectCommand.Transaction = m_tranMain;
        OleDbCommandBuilder cb = new OleDbCommandBuilder(da);
        da.Fill(tabTemp);
        InsideCommit();
      }
      catch(Exception ee)
      {
        this.MessageString = ee.Message;
        return tabTemp;
      }
      finally
      {
        InsideRollback();
        CloseConnect();
      }
      return tabTemp;
    }
    //获得可以上载的单项工程文件组
    public DataTable GetCanUploadItemsTable()
    {
      // Same query as GetCanDownloadItemsTable: the projects of the current member from the
      // personal-rights view.
      DataTable tabTemp=null;
      if(!m_bIsLogin)
      {
        this.MessageString="你未登录!";
        return tabTemp;
      }
      try
      {
        OpenConnect();
        tabTemp = new DataTable();
        string strCmd;
        if(Tool.LongDistanceLineVersion)
        {
          strCmd = String.Format("Select * from V_GYS_个人权限的工程表_LD Where MemberID={0}",m_nUserID);
        }
        else
        {
          strCmd = String.Format("Select * from V_GYS_个人权限的工程表 Where MemberID={0}",m_nUserID);
        }
        OleDbDataAdapter da = new OleDbDataAdapter(strCmd,m_connection);
        if(m_tranMain==null)
        {
          m_bSelfCreateTransaction = true;
          m_tranMain = m_connection.BeginTransaction();
        }
        else m_bSelfCreateTransaction = false;
        da.SelectCommand.Transaction = m_tranMain;
        OleDbCommandBuilder cb = new OleDbCommandBuilder(da);
        da.Fill(tabTemp);
        InsideCommit();
      }
      catch(Exception ee)
      {
        this.MessageString = ee.Message;
        return tabTemp;
      }
      finally
      {
        InsideRollback();
        CloseConnect();
      }
      return tabTemp;
    }
    //获得可以上载的单项工程文件组
    public DataTable GetCanUploadProjsTable(UInt32 nItemID)
    {
      // Items of one project for the current member, including items that have never been uploaded
      // (GysFileID null).
      DataTable tabTemp=null;
      if(!m_bIsLogin)
      {
        this.MessageString="你未登录!";
        return tabTemp;
      }
      try
      {
        OpenConnect();
        tabTemp = new DataTable();
        string strCmd;
        if(Tool.LongDistanceLineVersion)
        {
          strCmd = String.Format("Select * from V_GYS_个人权限的单项工程表_LD Where MemberID={0} And ProjID={1}",m_nUserID,nItemID);
        }
        else
        {
          strCmd = String.Format("Select * from V_GYS_个人权限的单项工程表 Where MemberID={0} And ProjID={1}",m_nUserID,nItemID);
        }
        OleDbDataAdapter da = new OleDbDataAdapter(strCmd,m_connection);
        if(m_tranMain==null)
        {
          m_bSelfCreateTransaction = true;
          m_tranMain = m_connection.BeginTransaction();
        }
        else m_bSelfCreateTransaction = false;
        da.SelectCommand.Transaction = m_tranMain;
        OleDbCommandBuilder cb = new OleDbCommandBuilder(da);
        da.Fill(tabTemp);
        InsideCommit();
      }
      catch(Exception ee)
      {
        this.MessageString = ee.Message;
        return tabTemp;
      }
      finally
      {
        InsideRollback();
        CloseConnect();
      }
      return tabTemp;
    }
    //down Load
    public  bool DownLoadGysFile(UInt32 nItemID, string strLocalFileName)
    {
      // Needs a login. Any existing target is deleted first. The rights rows of the item are
      // loaded, the current member's row must be found once, its GysFileID points to the stored
      // file, and that blob is unpacked into strLocalFileName.
      if(!m_bIsLogin)
      {
        this.MessageString="你未登录!";
        return false;
      }
      if(File.Exists(strLocalFileName))
      {
        try
        {
          File.Delete(strLocalFileName);
        }
        catch(Exception ee)
        {
          this.MessageString=ee.Message;
          return false;
        }
        if(File.Exists(strLocalFileName))
        {
          this.MessageString = "代入的本地文件已经存在，并且不能删除！";
          return false;
        }
      }       
      UInt32 nFileID=0;
      DataTable dtTemp;
      OleDbCommand cmd;
      OleDbDataReader dr;
      string strTemp;
      OleDbDataAdapter da;
      OleDbCommandBuilder cb;
      DataRow[] drsTemp;
      try
      {
        nFileID = 0;
        OpenConnect();
        if(m_tranMain==null)
        {
          m_bSelfCreateTransaction = true;
          m_tranMain = m_connection.BeginTransaction();
        }
        else m_bSelfCreateTransaction = false;
        if(Tool.LongDistanceLineVersion)
        {
          strTemp = String.Format("Select GysFileID,MemberID,PurviewValue from V_GYS_个人权限的单项工程表_LD Where ItemID={0} ",nItemID);
        }
        else
        {
          strTemp = String.Format("Select GysFileID,MemberID,PurviewValue from V_GYS_个人权限的单项工程表 Where ItemID={0} ",nItemID);
        }
        dtTemp = new DataTable();
        da = new OleDbDataAdapter(strTemp,m_connection);
        cb = new OleDbCommandBuilder(da);
        da.SelectCommand.Transaction = m_tranMain;
        da.Fill(dtTemp);
        // The adapter and builder are disposed at once because only the filled table is used from
        // here on.
        da.Dispose();
        cb.Dispose();
        if(dtTemp.Rows.Count==0)
        {
          this.MessageString = "无对应单项工程！";
          return false;
        }
        // Filtering in memory: if the item has rights rows for members 5, 7 and 9 and the user is
        // 7, one row matches and the download goes ahead. Zero matches and duplicate matches are
        // both reported as a missing download right.
        drsTemp = dtTemp.Select(String.Format("MemberID={0}",m_nUserID));
        if(drsTemp.Length==1)
        {
          // A null GysFileID means the item was never uploaded. Otherwise the id is parsed from
          // its text form, so a value outside the UInt32 range throws and ends in the catch.
          if(drsTemp[0]["GysFileID"].Equals(DBNull.Value))
          {
            this.MessageString="此单项工程以前并没有上载过！";
            return false;
          }
          nFileID = UInt32.Parse(drsTemp[0]["GysFileID"].ToString());
        }
        else
        {
          this.MessageString = "你没有此单项工程下载权限！";
          return false;
        }
        cmd = new OleDbCommand(String.Format("Select * From [概预算工程文件存储表] Where FileID={0}",nFileID),m_connection);
        cmd.Transaction = m_tranMain;
        dr= cmd.ExecuteReader();
        if(dr.Read())
        {
          string strTemp1;
          strTemp1 = Path.GetTempFileName();
          File.Delete(strTemp1);
          // The blob read follows the same temp-file steps as DownloadSysRationFile: the temp file
          // is deleted so CreateNew can make it, an empty blob returns false, and the commit comes
          // before unpacking.
          byte[] buf =(byte[]) dr.GetValue(dr.GetOrdinal("FileBody"));
          dr.Close();
          if(buf.Length>0)
          {
            FileStream stream = new FileStream(strTemp1, FileMode.CreateNew );
            stream.Write(buf,0,buf.Length);
            stream.Close();
          }
          else
          {
            MessageString = "文件没有真实数据！";
            return false;
          }
          InsideCommit();
          if(!ZipUnzip(strTemp1,strLocalFileName,false,true))
          {
            throw new Exception("在解压缩文件时出错！");            
          }
          File.Delete(strTemp1); 
        }
        else 
        {
          dr.Close();
          this.MessageString = "无此文件！";
          return false;
        }
      }
      catch(Exception ee)
      {
        this.MessageString = ee.Message;
        return false;
      }
      finally
      {
        try{InsideRollback();}catch{}
        CloseConnect();
      } 
      return true;
    }

    //下载整个工程文件组
    public bool DownLoadProjGysFile(UInt32 nProjID, string strLocalPath)
    {
      // Needs a login. nProjID is used both as the GysFileID filter of the rights view and as the
      // FileID of the stored file. strLocalPath is a folder: the stored FileName is appended to
      // it. An existing local file is replaced only after the user agrees in a dialog.
      if(!m_bIsLogin)
      {
        this.MessageString="你未登录!";
        return false;
      }

      try
      {
        OpenConnect();
        if(m_tranMain==null)
        {
          m_bSelfCreateTransaction = true;
          m_tranMain = m_connection.BeginTransaction();
        }
        else m_bSelfCreateTransaction = false;
        string strTemp;
        if(Tool.LongDistanceLineVersion)
        {
          strTemp = String.Format("Select GysFileID,MemberID,PurviewValue from V_GYS_个人权限的单项工程表_LD Where GysFileID={0} ",nProjID);
        }
        else
        {
          strTemp = String.Format("Select GysFileID,MemberID,PurviewValue from V_GYS_个人权限的单项工程表 Where GysFileID={0} ",nProjID);
        }
        DataTable dtTemp = new DataTable();
        OleDbDataAdapter da = new OleDbDataAdapter(strTemp,m_connection);
        OleDbCommandBuilder cb = new OleDbCommandBuilder(da);
        da.SelectCommand.Transaction = m_tranMain;
        da.Fill(dtTemp);
        da.Dispose();
        cb.Dispose();
        if (dtTemp.Rows.Count==0)
        {
          this.MessageString = "无对应单项工程！";
          return false;
        }
        // The current member must have exactly one rights row among those that refer to this file,
        // otherwise the download is refused.
        DataRow[] rows = dtTemp.Select(string.Format("MemberID={0}",m_nUserID));
        if(rows.Length!=1)
        {
          this.MessageString = "你没有此单项工程下载权限！";
          return false;
        }
        OleDbCommand cmd = new OleDbCommand(String.Format("Select * From [概预算工程文件存储表] Where FileID={0}",nProjID),m_connection);
        cmd.Transaction = m_tranMain;
        OleDbDataReader dr= cmd.ExecuteReader();
        string strTmepFile = Path.GetTempFileName();
        string strFile=strLocalPath;
        File.Delete(strTmepFile);
        if(dr.Read())
        {
          byte[] buf =(byte[]) dr.GetValue(dr.GetOrdinal("FileBody"));
          // A backslash is added when the folder lacks one: "C:\out" with stored name "x" becomes
          // "C:\out\x". An empty folder string makes Substring throw, which the catch turns into
          // the message.
          if(!strFile.Substring(strFile.Length-1).Equals("\\"))
          {
            strFile+="\\";
          }
          strFile += dr.GetValue(dr.GetOrdinal("FileName"));
          dr.Close();
          if(buf.Length>0)
          {
            FileStream stream = new FileStream(strTmepFile, FileMode.CreateNew );
            stream.Write(buf,0,buf.Length);
            stream.Close();
          }
          else
          {
            MessageString = "文件没有真实数据！";
            return false;
          }
        }
        else 
        {
          dr.Close();
          this.MessageString = "无此文件！";
          return false;
        }
        // The database part ends here; the dialog and file steps that follow run without a pending
        // transaction.
        InsideCommit();
        if(File.Exists(strFile))
        {
          // The default button is the second one (No), so pressing Enter keeps the existing file
          // and the method returns false.
          if(MessageBox.Show(null,"本地文件已经存在，请问要覆盖吗?","提示:",MessageBoxButtons.YesNo,MessageBoxIcon.Question,MessageBoxDefaultButton.Button2)!=DialogResult.Yes)
          {
            MessageString = "本地文件已经存在，选择不覆盖。";
            return false;
          }
          try
          {
            File.Delete(strFile);
          }
          catch(Exception ee)
          {
            MessageString = ee.Message;
            return false;
          }
          if(File.Exists(strFile))
          {
            MessageString = "该文件不能删除！";
            return false;
          }
        }
        if(!ZipUnzip(strTmepFile,strFile,false,true))
        {
          throw new Exception("在解压缩文件时出错！");            
        }
        File.Delete(strTmepFile); 
      }
      catch(Exception ee)
      {
        MessageString = ee.Message;
        return false;
      }
      finally
      {
        // Unlike most methods, this rollback is not wrapped in try.
        InsideRollback();
        CloseConnect();
      } 
      return true;
    }
    // 给单项工程文件组上载
    public bool UploadGysFile(string strLocalFileName, ArrayList alItemIDs)
    {
      // alItemIDs中元素是CProjItemInfo类型。
      if(!m_bIsLogin)
      {
        // Needs a login, an existing file and a non-empty list of CProjItemInfo. Every item is
        // checked before anything is written. Then one packed storage row is inserted and its new
        // FileID is written into every listed item by ItemNumber. With a self-started transaction,
        // a failed link rolls back the insert as well.
        this.MessageString="你未登录!";
        return false;
      }
      if(!File.Exists(strLocalFileName))
      {
        this.MessageString = "代入的本地文件不存在！";
        return false;
      }
      if(alItemIDs==null || alItemIDs.Count==0)
      {
        this.MessageString = "你未代入的单项工程信息！";
        return false;
      }
      BinaryReader reader = null;
      OleDbDataReader dr=null;

      try
      { 
        OpenConnect();
        if(m_tranMain==null)
        {
          m_bSelfCreateTransaction = true;
          m_tranMain = m_connection.BeginTransaction();
        }
        else m_bSelfCreateTransaction = false;
        // Each element must be a CProjItemInfo with a non-empty name and number, and the member
        // must hold a rights row for it. The first failure stops the method, and
        // GetMeCanUploadFile has already set its own message.
        for(int i=0; i<alItemIDs.Count; i++)
        {
          CProjItemInfo infosTemp;
          infosTemp =  alItemIDs[i] as CProjItemInfo;
          if(infosTemp==null)
          {
            MessageString = "你代入的参数有错！";
            return false;
          }
          if(infosTemp.m_strItemName.Length==0 || infosTemp.m_strItemNumber.Length==0)
          {
            MessageString = "你代入的参数有错！";
            return false;
          }
          if(this.GetMeCanUploadFile(infosTemp.m_strItemNumber)==false)
          {
            return false;
          }
        }
        DateTime dateLastModify =File.GetLastWriteTime(strLocalFileName);

        string strTemp;
        strTemp = Path.GetTempFileName();

        if(!ZipUnzip(strLocalFileName,strTemp,true,true))
        {
          throw new Exception("在压缩文件时出错！");
        }
        
        FileStream stream = new FileStream(strTemp, FileMode.Open);
        reader = new BinaryReader(stream);
        
        DataTable dtTable = new DataTable();
        // UserID -1 is used to fetch only the schema for the new storage row.
        OleDbDataAdapter da = new OleDbDataAdapter(String.Format("Select * From [概预算工程文件存储表] Where UserID={0}",(-1)),m_connection);
        OleDbCommandBuilder cb = new OleDbCommandBuilder(da);
        da.SelectCommand.Transaction = m_tranMain;
        da.Fill(dtTable);
        DataRow newRow;
        if(dtTable.Rows.Count==0)
        {
          newRow = dtTable.NewRow();
          dtTable.Rows.Add(newRow);
          dtTable.Rows[0]["FileName"] = Path.GetFileName(strLocalFileName);
          dtTable.Rows[0]["FileBody"] = reader.ReadBytes((int)stream.Length);
          dtTable.Rows[0]["FileLen"] = (int)stream.Length;
          dtTable.Rows[0]["FilelastUploadDate"] = DateTime.Now;
          dtTable.Rows[0]["FilelastModifyDate"] = dateLastModify;
          dtTable.Rows[0]["UserID"] = m_nUserID;
          // The version tag set here differs from the ones used for system rate files, so stored
          // project files are never listed as system rate files.
          if(Tool.LongDistanceLineVersion)
          {
            dtTable.Rows[0]["FileSoftName"] = "QuameDex2002_LD";
          }
          else
          {
            dtTable.Rows[0]["FileSoftName"] = "QuameDex2002";
          }
        }
        else
        {
          stream.Close();
          File.Delete(strTemp);
          this.MessageString = "在新增个人文件时出错！";
          return false;
        }
        stream.Close();
        File.Delete(strTemp);
        reader.Close();
        da.Update(dtTable);
        // The new FileID is read right after the insert and before any other statement on the
        // connection, so @@Identity still refers to this row.
        UInt32 FileID = GetLastID();
        for(int i=0; i<alItemIDs.Count; i++)
        {
          CProjItemInfo infosTemp;
          infosTemp =  alItemIDs[i] as CProjItemInfo;
          // WriteItemFileID throws when an ItemNumber matches no item. The catch returns false,
          // and the finally rolls back a self-started transaction, insert included.
          this.WriteItemFileID(infosTemp.m_strItemNumber,FileID);
        }

        InsideCommit();
      }
      catch(Exception ee)
      {
        if(reader!=null) reader.Close();
        this.MessageString = ee.Message;
        return false;
      }
      finally
      {
        if(dr!=null) dr.Close();
        try{InsideRollback();}catch{}
        CloseConnect();
      }
      return true;
    }
    //判断该用户是否可以上载工程文件组文件
    // 判断成员是否可以上载工程文件
    private bool GetMeCanUploadFile(string strItemNumber)
    {
      // Runs on the caller's already open connection and pending transaction; it neither opens nor
      // begins anything itself. It throws internally so that both failure cases end in the same
      // message-and-false path. The item must have rights rows, and the current member must own
      // exactly one of them.
      try
      {
        DataTable tabTemp = new DataTable();
        string strTemp;
        if(Tool.LongDistanceLineVersion)
        {
          strTemp = "Select GysFileID,MemberID,PurviewValue from V_GYS_个人权限的单项工程表_LD Where ItemNumber=? ";
        }
        else
        {
          strTemp = "Select GysFileID,MemberID,PurviewValue from V_GYS_个人权限的单项工程表 Where ItemNumber=? ";
        }
        OleDbDataAdapter da = new OleDbDataAdapter(strTemp,m_connection);
        // The item number is passed as a parameter; OleDb binds '?' placeholders by position, so
        // the name given here is only a label.
        da.SelectCommand.Parameters.AddWithValue("ItemNumber",strItemNumber);
        OleDbCommandBuilder cb = new OleDbCommandBuilder(da);
        da.SelectCommand.Transaction = m_tranMain;
        da.Fill(tabTemp);
        da.Dispose();
        cb.Dispose();
        if(tabTemp.Rows.Count==0)
        {
          throw( new Exception("无工程编号为“"+strItemNumber+"”单项工程或没有赋予权限！"));          
        }
        DataRow[] rows = tabTemp.Select(string.Format("MemberID={0}",m_nUserID));
        if(rows.Length!=1)
        {
          throw( new Exception("你没有工程编号为“"+strItemNumber+"”单项工程下载权限！"));          
        }
      }
      catch(Exception ee)
      {
        this.MessageString = ee.Message;
        return false;
      }
      return true;
    }
    //更新概预算单项工程表
    private void WriteItemFileID(string  strItemNumber, UInt32 nFileID)
    {
      // Links every item row with this ItemNumber to nFileID. It needs an open connection and the
      // caller's transaction, and throws when no row was updated so the caller can roll back.
      string strCmd;
      strCmd = String.Format("Update 概预算单项工程表 Set GysFileID={0} Where ItemNumber=?",nFileID);
      OleDbCommand cmd = new OleDbCommand(strCmd,m_connection);
      cmd.Parameters.AddWithValue("ItemNumber",strItemNumber);
      cmd.Transaction = m_tranMain;
      if(cmd.ExecuteNonQuery()==0)
      {
        throw(new Exception("在写文件ID时出错！"));       
      }
    }
		#endregion

		#region  个人文件存储管理

    //自主管理的单项工程文件组
    public DataTable GetSelfGysFileTable()
    {
      // Lists the current user's non-backup, non-deleted personal files without their blobs.
      // Returns null when not logged in, and the partly built table on error.
      DataTable tabTemp=null;
      if(!m_bIsLogin)
      {
        this.MessageString="你未登录!";
        return tabTemp;
      }
      try
      {
        OpenConnect();
        tabTemp = new DataTable();
        OleDbDataAdapter da = new OleDbDataAdapter(String.Format("Select SelfFileID , SelfItemName, SelfItemDesc,FileName, FileLen,FileSoftName,FileSoftName,FileCreateDate,FilelastUploadDate,FilelastModifyDate from [概预算个人文件存储表] Where UserID={0} and BackupMark=0 and DeleteMark=0",m_nUserID),m_connection);
        if(m_tranMain==null)
        {
          m_bSelfCreateTransaction = true;
          m_tranMain = m_connection.BeginTransaction();
        }
        else m_bSelfCreateTransaction = false;
        da.SelectCommand.Transaction = m_tranMain;
        OleDbCommandBuilder cb = new OleDbCommandBuilder(da);
        da.Fill(tabTemp);
        InsideCommit();
      }
      catch(Exception ee)
      {
        this.MessageString = ee.Message;
        return tabTemp;
      }
      finally
      {
        InsideRollback();
        CloseConnect();
      }
      return tabTemp;
    }
    //下载自己管理的单项工程文件组
    public bool DownloadSelfGysFile(UInt32 nSelfFileID, string strLocalFileName)
    {
      // Needs a login. An existing local file is replaced only after the user agrees in a dialog
      // whose default answer is No. The row is read by SelfFileID; a file owned by someone else is
      // written out only when IsCanDownFile finds a download right for the current user.
      UInt32 userID = 0;
      if(!m_bIsLogin)
      {
        this.MessageString="你未登录!";
        return false;
      }
      if(File.Exists(strLocalFileName))
      {
        if(MessageBox.Show(null,"本地文件已经存在，请问要覆盖吗?","提示:",MessageBoxButtons.YesNo,MessageBoxIcon.Question,MessageBoxDefaultButton.Button2)!=DialogResult.Yes)
        {
          this.MessageString = "本地文件已经存在，选择不覆盖。";
          return false;
        }
        try
        {
          File.Delete(strLocalFileName);
        }
        catch(Exception ee)
        {
          this.MessageString=ee.Message;
          return false;
        }
        if(File.Exists(strLocalFileName))
        {
          this.MessageString = "该文件不能删除！";
          return false;
        }
      }       
      OleDbCommand cmd;
      OleDbDataReader dr;
      try
      {
        OpenConnect();
        cmd = new OleDbCommand(String.Format("Select * From [概预算个人文件存储表] Where SelfFileID={0} and BackupMark=0 and DeleteMark=0",nSelfFileID),m_connection);
        if(m_tranMain==null)
        {
          m_bSelfCreateTransaction = true;
          m_tranMain = m_connection.BeginTransaction();
        }
        else m_bSelfCreateTransaction = false;
        cmd.Transaction = m_tranMain;
        dr= cmd.ExecuteReader();
        if(dr.Read())
        {
          // The owner id is read before the reader is closed, because the reader's fields are no
          // longer available after Close.
          userID = UInt32.Parse((dr.GetValue(dr.GetOrdinal("UserID"))).ToString());
          string strTemp;
          strTemp = Path.GetTempFileName();
          File.Delete(strTemp);
          byte[] buf =(byte[]) dr.GetValue(dr.GetOrdinal("FileBody"));
          dr.Close();
          if(buf.Length>0)
          {
            // The owner test needs no query; for another user's file, IsCanDownFile joins this
            // method's transaction and restores the ownership flag afterwards, so the InsideCommit
            // below still commits it.
            if(!m_nUserID.Equals((int)userID)&&IsCanDownFile(nSelfFileID)==false)
            {
              MessageString = "是别人的文件，并且你没有权限！";
              return false;
            }
            FileStream stream = new FileStream(strTemp, FileMode.CreateNew );
            stream.Write(buf,0,buf.Length);
            stream.Close();
          }
          else
          {
            MessageString = "文件没有真实数据！";
            return false;
          }
          InsideCommit();
          if(!ZipUnzip(strTemp,strLocalFileName,false,true))
          {
            throw new Exception("在解压缩文件时出错！");            
          }
          File.Delete(strTemp); 
        }
        else 
        {
          dr.Close();
          this.MessageString = "无此文件！";
          return false;
        }
      }
      catch(Exception ee)
      {
        this.MessageString = ee.Message;
        return false;
      }
      finally
      {
        try{InsideRollback();}catch{}
        CloseConnect();
      }
      return true;
    }
    //自己文件组 上载
    public bool UploadSelfGysFile(UInt32 nSelfFileId, string strLocalFileName)
    {
      // Needs a login and an existing local file. Only a row with this SelfFileID that the current
      // user owns can be replaced; anything other than one such row returns false. The packed
      // bytes, name, length and dates replace the stored ones.
      if(!m_bIsLogin)
      {
        this.MessageString="你未登录!";
        return false;
      }
      if(!File.Exists(strLocalFileName))
      {
        this.MessageString = "代入的本地文件不存在！";
        return false;
      }
      BinaryReader reader = null;
      try
      { 
        DateTime dateLastModify =File.GetLastWriteTime(strLocalFileName);
        OpenConnect();
        string strTemp;
        strTemp = Path.GetTempFileName();
        if(!ZipUnzip(strLocalFileName,strTemp,true,true))
        {
          throw new Exception("在压缩文件时出错！");
        }
        FileStream stream = new FileStream(strTemp, FileMode.Open);
        reader = new BinaryReader(stream);
        DataTable dtTable = new DataTable();
        OleDbDataAdapter da = new OleDbDataAdapter(String.Format("Select * From [概预算个人文件存储表] Where SelfFileID={0} and UserID={1}",nSelfFileId,m_nUserID),m_connection);
        OleDbCommandBuilder cb = new OleDbCommandBuilder(da);
        if(m_tranMain==null)
        {
          m_bSelfCreateTransaction = true;
          m_tranMain = m_connection.BeginTransaction();
        }
        else m_bSelfCreateTransaction = false;
        da.SelectCommand.Transaction = m_tranMain;
        da.Fill(dtTable);
        if(dtTable.Rows.Count!=1)
        {
          stream.Close();
          File.Delete(strTemp);
          this.MessageString = "在新增个人文件时出错！";
          return false;
        }
        dtTable.Rows[0]["FileName"] = Path.GetFileName(strLocalFileName);
        dtTable.Rows[0]["FileBody"] = reader.ReadBytes((int)stream.Length);
        dtTable.Rows[0]["FilelastUploadDate"] = DateTime.Now;
        dtTable.Rows[0]["FilelastModifyDate"] = dateLastModify;
        dtTable.Rows[0]["FileLen"] = (int)stream.Length;
        stream.Close();
        File.Delete(strTemp);
        reader.Close();
        da.Update(dtTable);
        InsideCommit();
      }
      catch(Exception ee)
      {
        if(reader!=null) reader.Close();
        this.MessageString = ee.Message;
        // Here the rollback runs only in the catch, and the finally only closes the connection.
        InsideRollback();
        return false;
      }
      finally
      {
        CloseConnect();
      }
      return true;
    }
    // 修改个人文件组
    // 如果ClsGysFileInfo.m_strGysDesc长度为0，则表示不修改这一项
    public bool ModifySelfFileInfos(UInt32 nSelfFileId, CIndiGysData clsGysFileInfo)
    {
      // Needs a login and a non-null info object. Only a row the current user owns is changed; the
      // name is always overwritten, and an empty description keeps the stored one.
      if(!m_bIsLogin)
      {
        this.MessageString="你未登录!";
        return false;
      }
      if(clsGysFileInfo==null)
      {
        this.MessageString="没有文件的基本数据信息！";
        return false;
      }
      try
      {
        OpenConnect();
        DataTable tabTemp = new DataTable();
        OleDbDataAdapter da = new OleDbDataAdapter(String.Format("Select * From [概预算个人文件存储表] Where SelfFileID={0} and UserID={1}",nSelfFileId,m_nUserID),m_connection);
        OleDbCommandBuilder cb = new OleDbCommandBuilder(da);
        if(m_tranMain==null)
        {
          m_bSelfCreateTransaction = true;
          m_tranMain = m_connection.BeginTransaction();
        }
        else m_bSelfCreateTransaction = false;
        da.SelectCommand.Transaction = m_tranMain;
        da.Fill(tabTemp);
        if(tabTemp.Rows.Count!=1)
        {
          MessageString = "在更新个人文件信息时出错！";
          return false;
        }
        tabTemp.Rows[0]["SelfItemName"] = clsGysFileInfo.m_strGysName;
        if(clsGysFileInfo.m_strGysDesc.Length>0)
        {
          tabTemp.Rows[0]["SelfItemDesc"] = clsGysFileInfo.m_strGysDesc;
        }
        da.Update(tabTemp);
        InsideCommit();
      }
      catch(Exception ee)
      {
        this.MessageString = ee.Message;
        return false;
      }
      finally
      {
        try{InsideRollback();}catch{}
        CloseConnect();
      }
      return true;
    }
    //新增一个个人文件
    public bool AddSelfFile(string strLocalFileName,CIndiGysData clsGysFileInfo, out UInt32 nNewSelfFileID)
    {
      // Needs a login, an existing file and a non-null info object. It packs the file, loads an
      // empty schema (no row has UserID -1), adds a row owned by the current user, inserts it and
      // returns the new SelfFileID through GetLastID.
      nNewSelfFileID = 0;
      if(!m_bIsLogin)
      {
        this.MessageString="你未登录!";
        return false;
      }
      if(!File.Exists(strLocalFileName))
      {
        this.MessageString = "代入的本地文件不存在！";
        return false;
      }
      if(clsGysFileInfo==null)
      {
        this.MessageString="没有文件的基本数据信息！";
        return false;
      }
      
      BinaryReader reader = null;
      OleDbDataReader dr=null;
      try
      {
        DateTime dateLastModify =File.GetLastWriteTime(strLocalFileName);
        OpenConnect();
        string strTemp;
        strTemp = Path.GetTempFileName();
        if(!ZipUnzip(strLocalFileName,strTemp,true,true))
        {
          throw new Exception("在压缩文件时出错！");
        }
        FileStream stream = new FileStream(strTemp, FileMode.Open);
        reader = new BinaryReader(stream);
        DataTable dtTable = new DataTable();
        OleDbDataAdapter da = new OleDbDataAdapter(String.Format("Select * From [概预算个人文件存储表] Where SelfFileID=1 and UserID={0}",(-1)),m_connection);
        OleDbCommandBuilder cb = new OleDbCommandBuilder(da);
        if(m_tranMain==null)
        {
          m_bSelfCreateTransaction = true;
          m_tranMain = m_connection.BeginTransaction();
        }
        else m_bSelfCreateTransaction = false;
        da.SelectCommand.Transaction = m_tranMain;
        da.Fill(dtTable);
        if(dtTable.Rows.Count==0)
        {
          DataRow tempRow = dtTable.NewRow();
          dtTable.Rows.Add(tempRow);
          dtTable.Rows[0]["SelfItemName"] = clsGysFileInfo.m_strGysName;
          if(clsGysFileInfo.m_strGysDesc.Length>0)
          {
            dtTable.Rows[0]["SelfItemDesc"] = clsGysFileInfo.m_strGysDesc;
          }
           dtTable.Rows[0]["FileName"] = Path.GetFileName(strLocalFileName);
          dtTable.Rows[0]["FileBody"] = reader.ReadBytes((int)stream.Length);
          dtTable.Rows[0]["FileLen"] = (int)stream.Length;
          dtTable.Rows[0]["FilelastUploadDate"] = DateTime.Now;
          dtTable.Rows[0]["FilelastModifyDate"] = dateLastModify;
          // Ownership is set from the logged-in id; later upload, modify and delete calls find the
          // row only through this UserID.
          dtTable.Rows[0]["UserID"] = m_nUserID;
        }
        else
        {
          stream.Close();
          File.Delete(strTemp);
          this.MessageString = "在新增个人文件时出错！";
          return false;
        }
        stream.Close();
        File.Delete(strTemp);
        reader.Close();
        da.Update(dtTable);
        nNewSelfFileID = Convert.ToUInt32(this.GetLastID());
        InsideCommit();
      }
      catch(Exception ee)
      {
        if(reader!=null) reader.Close();
        this.MessageString = ee.Message;
        return false;
      }
      finally
      {
        if(dr!=null) dr.Close();
        try{InsideRollback();}catch{}
        CloseConnect();
      }
      return true;
    }
    //获得单项工程文件组的基本信息
    public CIndiGysData GetSelftFileInfo(UInt32 nSelfFileId)
    {
      CIndiGysData clsTemp = null;
      return clsTemp;
    }
    // 给某个单项工程文件组赋予权限
    public bool SetSelfFileToAnyone(UInt32 nSelfFileId, UInt32 nUserID, bool bIsDelete)
    {
      // Adds or removes a type 2 permission row whose RootID is the personal file id and whose
      // MemberID is the given user. The affected row count is not checked, so removing a row that
      // does not exist still returns true.
      if(!m_bIsLogin)
      {
        this.MessageString="你未登录!";
        return false;
      }
      try
      {
        string strTemp="";
        OpenConnect();
        if(m_tranMain==null)
        {
          m_bSelfCreateTransaction = true;
          m_tranMain = m_connection.BeginTransaction();
        }
        else m_bSelfCreateTransaction = false;
        if(bIsDelete)
        {
          strTemp = String.Format("Delete 概预算系统权限表 Where PurviewTypeID=2 and RootID={0} and MemberID={1}",nSelfFileId,nUserID);
        }
        else
        {
          strTemp = String.Format("Insert Into 概预算系统权限表 (MemberID,PurviewTypeID,RootID,PurviewValue) Values ({0},2,{1},1)",nUserID,nSelfFileId);
        }
        OleDbCommand cmd = new OleDbCommand(strTemp,m_connection);
        cmd.Transaction = m_tranMain;
        cmd.ExecuteNonQuery();
        InsideCommit();
      }
      catch(Exception ee)
      {
        try{InsideRollback();}catch{}
        this.MessageString = ee.Message;
        return false;
      }
      finally
      {
        try{InsideRollback();}catch{}
        CloseConnect();
      }
      return true;
    }

    //自己 单项工程文件组 单项工程 文件组 下载权限表
    public DataTable GetSelfGysFilePurviewTable(UInt32 nSelfFileId)
    {
      DataTable tabTemp = null;
      if(!m_bIsLogin)
      {
        this.MessageString="你未登录!";
        return null;
      }
      try
      {
        OpenConnect();
        tabTemp = new DataTable();
        // The WHERE conditions on the permission table B keep only files that have permission
        // rows, and A.UserID limits the list to files the current user owns.
        string strTemp = String.Format("Select B.PurviewID, B.MemberID, C.TrueName ,B.PurviewValue From 概预算个人文件存储表 A LEFT JOIN 概预算系统权限表 B On  B.RootID =A.SelfFileID Left Join 用户权限表 C On C.IID = A.UserID Where B.PurviewTypeID=2 and B.RootID={0} and A.UserID={1}",nSelfFileId,m_nUserID);
        OleDbDataAdapter da = new OleDbDataAdapter(strTemp,m_connection);
        if(m_tranMain==null)
        {
          m_bSelfCreateTransaction = true;
          m_tranMain = m_connection.BeginTransaction();
        }
        else m_bSelfCreateTransaction = false;
        da.SelectCommand.Transaction = m_tranMain;
        OleDbCommandBuilder cb = new OleDbCommandBuilder(da);
        da.Fill(tabTemp);
        InsideCommit();
      }
      catch(Exception ee)
      {
        this.MessageString = ee.Message;
        return tabTemp ;
      }
      finally
      {
        InsideRollback();
        CloseConnect();
      }
      return tabTemp;
    }
    //删除个人文件组
    public bool DeleteSelfFile(UInt32 nSelfFileId)
    {
      // Needs a login. The row is read to check its owner, and the delete runs only when the owner
      // is the current user. The commit comes before the count check, so a delete that affected
      // zero rows is committed and then reported as a failure.
      if(!m_bIsLogin)
      {
        this.MessageString="你未登录!";
        return false;
      }
      OleDbDataReader dr=null;
      int nCount = 0;

      try
      {
        OpenConnect();
        OleDbCommand cmd = new OleDbCommand(String.Format("Select * From [概预算个人文件存储表] Where SelfFileID={0}",nSelfFileId),m_connection);
        if(m_tranMain==null)
        {
          m_bSelfCreateTransaction = true;
          m_tranMain = m_connection.BeginTransaction();
        }
        else m_bSelfCreateTransaction = false;
        cmd.Transaction = m_tranMain;
        dr = cmd.ExecuteReader();
        if(!dr.Read())
        {
          this.MessageString = "没有此文件！";
          return false;
        }
        object objTemp;
        objTemp = dr.GetValue(dr.GetOrdinal("UserID"));
        dr.Close();
        dr = null;
        // The stored owner is parsed through text to UInt32 and then cast to int to compare with
        // m_nUserID.
        if(!m_nUserID.Equals((int)UInt32.Parse(objTemp.ToString())))
        {
          this.MessageString = "不是你的文件！";
          return false;
        }
        cmd = new OleDbCommand(String.Format("Delete [概预算个人文件存储表] Where SelfFileID={0}",nSelfFileId),m_connection);
        cmd.Transaction = m_tranMain;
        nCount =cmd.ExecuteNonQuery();
        InsideCommit();
        if(nCount==0)
        {
          throw(new Exception("没能成功删除！"));       
        }
      }
      catch(Exception ee)
      {
        this.MessageString = ee.Message;
        return false;
      }
      finally
      {
        if(dr!=null) dr.Close();
        try{InsideRollback();}catch{}
        CloseConnect();
      }
      return true;
    }

    // 判断该用户是否可以下载指定的其他人的文件组
    private bool  IsCanDownFile(UInt32 nOtherSelfFileID)
    {
      // Reports whether the download-rights view has a type 2 row linking the current user to the
      // file. The caller's transaction state is saved first, so the method works both standalone
      // and inside DownloadSelfGysFile.
      bool bReturn=false;
      bool bOuterTran = m_tranMain!=null;
      bool bOuterSelf = m_bSelfCreateTransaction;
      try
      {
        OpenConnect();
        DataTable tabTemp = new DataTable();
        OleDbCommand cmd = new OleDbCommand(String.Format("Select * from V_GYS_有权限下载的别人的文件 Where MemberID={0} and PurviewTypeID=2 and SelfFileID={1}",m_nUserID,nOtherSelfFileID),m_connection);

        if(m_tranMain==null)
        {
          m_bSelfCreateTransaction = true;
          m_tranMain = m_connection.BeginTransaction();
        }
        else m_bSelfCreateTransaction = false;
        cmd.Transaction = m_tranMain;
        OleDbDataReader dr = cmd.ExecuteReader();
        if(dr.Read()) bReturn = true;
        else bReturn = false;
        dr.Close();

      }
      catch(Exception ee)
      {
        MessageString = ee.Message;
        bReturn = false;
      }
      finally
      {
        // Inside a caller's transaction only the ownership flag is restored, and the connection
        // stays open for the caller. Standalone, the read-only transaction the method began is
        // rolled back and the connection closed.
        if(bOuterTran) m_bSelfCreateTransaction = bOuterSelf;
        else
        {
          try{InsideRollback();}catch{}
          CloseConnect();
        }
      }
      return bReturn;
    }
    //获得可以下载的文件表
    public DataTable GetCanDownloadFileTable()
    {
      DataTable tabTemp=null;
      if(!m_bIsLogin)
      {
        this.MessageString="你未登录!";
        return null;
      }
      try
      {
        OpenConnect();
        tabTemp = new DataTable();
        // The current user id goes into both the MemberID and SelfFileID conditions.
        string strTemp = String.Format("Select * from V_GYS_有权限下载的别人的文件 Where MemberID={0} Or SelfFileID={0}",m_nUserID);
        OleDbDataAdapter da = new OleDbDataAdapter(strTemp,m_connection);
        // This method starts no transaction of its own; the adapter uses whatever m_tranMain
        // holds.
        da.SelectCommand.Transaction = m_tranMain;
        OleDbCommandBuilder cb = new OleDbCommandBuilder(da);
        da.Fill(tabTemp);
        InsideCommit();
      }
      catch(Exception ee)
      {
        this.MessageString = ee.Message;
        return tabTemp;
      }
      finally
      {
        InsideRollback();
        CloseConnect();
      }
      return tabTemp;
    }

		#endregion

    #region 个人定额管理
    //获得自有定额文件表
    public DataTable GetSelfRationFileTable()
    {
      DataTable tabTemp=null;
      if(!m_bIsLogin)
      {
        this.MessageString = "尚未登录！";
        return null;
      }
      if(m_nUserID==0)
      {
        return null;
      }
      return tabTemp;      
    }

    // 下载自有定额文件
    public bool DownloadSelfRationFile(UInt32 nSelfRationFileID, string strLocalFileName)
    {
      if(!m_bIsLogin)
      {
        this.MessageString = "尚未登录！";
        return false; 
      }

      MessageString="尚未做好！";
      return false;
    }

    //给数据库上载自有定额文件
    public  bool UploadSelfRationFile(UInt32 nSelfRationFileID, string strLocalFileName)
    {
      if(!m_bIsLogin)
      {
        this.MessageString = "尚未登录！";
        return false; 
      }

      MessageString="尚未做好！";
      return false;
    }

    //（离线方式）新建一个自有定额文件
    public  bool AddSelfRationFile(string strLocalFileName,CIndiRationData clsRationInfo, out UInt32 nNewSelfRationFileID)
    {
      nNewSelfRationFileID = 0;
      if(!m_bIsLogin)
      {
        this.MessageString = "尚未登录！";
        return false; 
      }

      MessageString="尚未做好！";
      return false;
    }

    // 修改某个自有定额文件的属性于，不包括文件本身。
    public  CIndiRationData ModifySelfRationFileInfo(UInt32 nSelfRationFileId, CIndiRationData clsRationInfo)
    {
      CIndiRationData clsTemp=null;
      if(!m_bIsLogin)
      {
        this.MessageString = "尚未登录！";
        return null;
      }

      MessageString="尚未做好！";
      return clsTemp;
    }

    //自己个人定额文件，下载权限表
    public DataTable GetSelfRationFilePurviewTable()
    {
      DataTable tabTemp = null;

      return tabTemp;
    }

    // 给某个个人定额文件赋予权限
    public bool SetSelfRationFileToAnyone(UInt32 nSelfRationFileId, UInt32[] nArrayUserID)
    {
      if(!m_bIsLogin)
      {
        this.MessageString = "尚未登录！";
        return false; 
      }

      MessageString="尚未做好！";
      return false;
    }

    //有权限情况下，下载其他人的自由定额文件
    public bool DownloadOtherMenSelfRationFile(UInt32 nOtherManID, UInt32 nOtherSelfRationFileID)
    {
      return false;
    }
    //可以下载别人的自由定额文件表
    public DataTable GetCanDownloadRationFileTable()
    {      
      DataTable tabTemp = null;

      return tabTemp;
    }

  #endregion
  }
}
