/*
 * Turns one project's cost-estimate data, read over OleDb, into a Word document in two stages that
 * share a temporary template path. ExportWord and DoExportWord validate the project and show
 * frmExportToWord with this instance attached. ExportWordDoc copies the template to the temp file,
 * and RunVCEXE2CreateWordDoc hands the job to ExportOffice.exe through text files in the software
 * folder. CreateWordDoc is the Word side: it opens the template twice, one copy as the table
 * source and one emptied as the output, then runs one exporter per selected table number.
 * Exporters paste template tables and fill cells by flat index, and ReleaseWord must follow them.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Diagnostics;
using Microsoft.Win32;
using brareria;
using NorvaNia;

// ExportOffice.exe (stubs/ExportOffice) does its work with this part's Word code.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("ExportOffice")]

namespace ExportExcelTable
{
	/// <summary>
	/// Holds one export job: the connection and project ID, the hidden Word instance with its two
	/// documents, the header and footer strings that GetBaseInfo fills, and the temp template path.
	/// That path moves from the constructor to GetFileSource or CreateWordDoc, and ReleaseWord
	/// removes it.
	/// </summary>
	public sealed class CExportWordDoc
	{
		/// <summary>
		/// Overload that exports without a preselected ID list. The null list is passed on
		/// unchanged to DoExportWord and from there to the dialog.
		/// </summary>
		public static void ExportWord(OleDbConnection conn,int nProjID)
		{
			ExportWord(conn, nProjID, null);
		}
		/// <summary>
		/// Public entry point. It returns without a message when JudgeLock.CheckLock fails, shows a
		/// demo-edition notice when the global flag is off, and otherwise runs DoExportWord and
		/// shows LastError if that fails. Any exception, including one from the lock check or the
		/// dialog, ends in a message box and is never rethrown to the caller.
		/// </summary>
		public static void ExportWord(OleDbConnection conn,int nProjID,ArrayList arrIDList)
		{
			try
			{
				if (!JudgeLock.CheckLock())
				{
					return ;
				}
				// The AND result is stored back into the global. Once NorvaNia.Tool.Table3AInfo is
				// false, the flag stays false for later calls in this process, even if Table3AInfo
				// reads true again.
				GlobalVariant.m_b老何记录下来用的 = GlobalVariant.m_b老何记录下来用的 && NorvaNia.Tool.Table3AInfo;
				if (GlobalVariant.m_b老何记录下来用的)
				{
					// The int project ID widens to the constructor's long parameter. The
					// constructor only stores the connection and the ID and makes a temp file;
					// nothing is queried until DoExportWord runs.
					CExportWordDoc objExpWordDoc = new CExportWordDoc(conn,nProjID);
					if (!objExpWordDoc.DoExportWord(arrIDList))
					{
						// LastError holds the message that CheckDataCondition or DoExportWord's
						// catch set.
						MessageBox.Show(Form.ActiveForm,objExpWordDoc.LastError,GlobalVariant.TitleString);
					}
				}
				else
					MessageBox.Show(Form.ActiveForm,"演示版未提供此功能,请购买成捷迅概预算正式版!","提示");
			}
			catch (Exception err)
			{
				// Exceptions from the lock check, the flag read, the instance and the dialog all
				// end here.
				MessageBox.Show(Form.ActiveForm,err.Message,GlobalVariant.TitleString);
			}
		}
		/// <summary>
		/// Created hidden by InitWordApplication and shared by every Word step. ReleaseWord quits
		/// it and sets it back to null.
		/// </summary>
		private Word.Application m_objWordApp = null;
		/// <summary>
		/// A copy of the template used only as the source of the tables that CopyTable selects and
		/// copies. It is never saved.
		/// </summary>
		private Word.Document m_objDoc1=null;
		/// <summary>
		/// The output document. OpenFile empties it and saves it under the target name, CopyTable
		/// grows it one table at a time, and ReleaseWord saves it.
		/// </summary>
		private Word.Document m_objDoc2=null;
		
		/// <summary>
		/// Header and footer strings, filled by GetBaseInfo from the project tables.
		/// PrintTableHeadText and PrintTableBottomText write them into every table copy. A database
		/// null reaches them as a single space through GetReadString.
		/// </summary>
		private string m_strCurProjName = "";
		private string m_strCurItemName = "";
		private string m_strCurBuilder = "";
		private string m_strCurDesigner = "";
		private string m_strCurChecker = "";
		private string m_strCurMaker = "";
		/// <summary>
		/// Stays at DateTime's default value unless GetBaseInfo parses the record's date. Each
		/// footer prints it with ToLongDateString.
		/// </summary>
		private DateTime m_dateMakeDate;
		/// <summary>
		/// Set from the control table's second column. Only when it is true does GetBaseInfo look
		/// up the foreign-currency name.
		/// </summary>
		private bool	m_bIsIntro = false;
		private string m_strForeignCurr = "";
		/// <summary>
		/// One-character stage prefix set by GetBaseInfo and put in front of most table titles. A
		/// stage code of 2 sets 预, so 算总表（表一） becomes 预算总表（表一）.
		/// </summary>
		private string m_strProjType = "";
		private string m_strUseUnit = "";
		/// <summary>
		/// Table numbers in 表格ID order, one slot per exporter: the exporter for table number n
		/// prints slot n-1 in its header. Slots stay null when there are fewer rows. A 24th row
		/// throws on this 23-slot array, and the catch in GetBaseInfo keeps the first 23.
		/// </summary>
		string[] m_strTableNumber = new string[23];
		/// <summary>
		/// Label written over the footer cell just before the designer's name. GetBaseInfo stores
		/// the database value with a colon appended.
		/// </summary>
		private string m_strDesignerDesc = "";

		private OleDbConnection m_conn = null;
		/// <summary>
		/// Stays null until a check fails. CheckDataCondition, DoExportWord, RunVCEXE2CreateWordDoc
		/// and CreateWordDoc set it to a user-facing message.
		/// </summary>
		private string m_strLastError = null;
		/// <summary>
		/// Is 1 after the parameterless constructor; the ProjID property can change it. Every query
		/// formats it into its WHERE clause as a number.
		/// </summary>
		private long m_nProjID = 1;

		/// <summary>
		/// The constructor gets an empty file here from Path.GetTempFileName. GetFileSource
		/// replaces it with the template, CreateWordDoc swaps in a path from its caller, and
		/// ReleaseWord deletes it.
		/// </summary>
		private string m_strTempFileName = "";	// 模板文档的临时文件名
		/// <summary>
		/// Captured in InitWordApplication before any table copy. It is put back after every paste
		/// in CopyTable and again in ReleaseWord, so the clipboard content from before the export
		/// survives it.
		/// </summary>
		private IDataObject m_objClipData = null;	// 剪贴板数据的临时保存

		/// <summary>
		/// 默认构造函数
		/// </summary>
		public CExportWordDoc()
		{
			// GetTempFileName picks a unique name and also creates a zero-byte file there.
			// GetFileSource and CreateWordDoc delete that file before the path is used again.
			m_strTempFileName = Path.GetTempFileName();
		}
		/// <summary>
		/// 构造函数，用设置的连接、要导出的文件
		/// </summary>
		/// <param name="conn">数据库连接</param>
		/// <param name="nProjID">要导出的文件</param>
		/// <returns>无</returns>
		public CExportWordDoc(OleDbConnection conn,long nProjID)
		{
			// Any exception here is swallowed. Because the connection is assigned after the temp
			// file is made, a failure leaves it null, and CheckDataCondition later reports the
			// missing connection.
			try
			{
				m_strTempFileName = Path.GetTempFileName();
				m_conn = conn;
				m_nProjID = nProjID;
			}
			catch {}
		}

		/// <summary>
		/// 指定导出的概预算文件工程ID
		/// </summary>
		public long ProjID
		{
			get
			{
				return m_nProjID;
			}
			set
			{
				// The header strings that GetBaseInfo cached are not refreshed when the ID
				// changes; they are reloaded only on the next CreateWordDoc.
				m_nProjID = value;
			}
		}
		/// <summary>
		/// 返回访问，显示最近的错误
		/// </summary>
		public string LastError
		{
			get
			{
				return m_strLastError;
			}
		}

		/// <summary>
		/// 访问本类缺少的、概预算数据库访问连接
		/// </summary>
		public OleDbConnection ActiveConnect
		{
			get
			{
				return m_conn;
			}
			// CheckDataCondition opens this connection if it is not already open, and leaves it
			// open afterwards.
			set
			{
				m_conn = value;
			}
		}

		/// <summary>
		/// 执行数据到Word表格的数据报表的导出工作
		/// </summary>
		/// <param name="arrIDList">要导出的ID列表</param>
		/// <returns>成功、失败</returns>
		public bool DoExportWord(ArrayList arrIDList)
		{	
			// Runs the project check first, so the dialog never opens for a missing connection, a
			// missing project or an unreadable database. It returns true once the modal dialog
			// closes, whatever happened inside it. It returns false only when the check fails or
			// something throws, and LastError is set in both cases.
			try
			{
				if (!CheckDataCondition())
				{
					return false;
				}
                // The form gets both the ID list and this instance through its m_clsExportWord
                // field, so it can reach the internal export methods with this instance's
                // connection and project ID.
                frmExportToWord frmExWord=new frmExportToWord(arrIDList);
                frmExWord.m_clsExportWord = this;

                // Modal dialog owned by the active form; this method does not return until the
                // dialog closes.
                frmExWord.ShowDialog(Form.ActiveForm);
			}
			catch
			{
				m_strLastError = "严重错误，跳出！";
				return false;
			}
			return true;
		}
		/// <summary>
		/// 调用VC编写的生词Word文档的EXE执行
		/// </summary>
		/// <param name="frmMain">窗口状态显示句柄</param>
		/// <param name="strFileName">要导出的Word文档存储</param>
		/// <returns>成功则否</returns>
		internal bool RunVCEXE2CreateWordDoc(frmExportToWord frmMain,string	strFileName)
		{
			// Passes the job to ExportOffice.exe through files. It writes bgcjx.txt, starts the
			// helper hidden with argument 0, waits for it to exit, then reads the first line of
			// cjxbg.txt: OK means success, and any other text becomes LastError. A missing result
			// file is reported as a problem with the Word installation. Exceptions return false
			// and leave LastError unchanged.
			try
			{
				// 去保存从本窗口传输过去的数据
				string strSoftPath = Utility.SoftPath + "\\";
				// FileMode.Create truncates any earlier request file. FileShare.None keeps other
				// processes from opening it while it is written.
				FileStream fs = new FileStream(strSoftPath+"bgcjx.txt",FileMode.Create,FileAccess.Write,FileShare.None);
				// The system's default ANSI code page is used for both the request and the result
				// file. The helper has to use the same code page for Chinese paths and messages to
				// survive the round trip.
				StreamWriter o = new StreamWriter(fs,System.Text.Encoding.Default);	// 内码
				// The line order is the contract with the helper: the blank-table flag as 1 or 0,
				// the project ID, the output path, the temp template path, the connection string,
				// then the Tag of each checked list item, one per line. Unchecked items are left
				// out.
				o.WriteLine((frmMain.checkBoxFreeTable.Checked?1:0));
				o.WriteLine(m_nProjID);
				o.WriteLine(strFileName);
				// When called through ExportWordDoc, GetFileSource has already filled this temp
				// path with the template.
				o.WriteLine(m_strTempFileName);
				o.WriteLine(m_conn.ConnectionString);
				foreach (ListViewItem objItem in frmMain.listMain.Items)
				{
					if (objItem.Checked)
					{
						o.WriteLine(objItem.Tag);
					}
				}
				// The writer and the file are flushed and closed before the helper starts, so the
				// whole request is on disk when the helper reads it.
				o.Flush();
				o.Close();
				fs.Close();

				Process p = new Process();
				p.StartInfo.FileName = strSoftPath+"ExportOffice.exe";
				p.StartInfo.Arguments="0";
				p.StartInfo.WindowStyle=ProcessWindowStyle.Hidden;
				p.Start();		
				// Blocks the calling thread until the helper exits. There is no timeout, so a
				// helper that hangs keeps this call waiting.
				p.WaitForExit();

				// 得到输出的错误提示
				string strErr = null;

				// The helper's result file is expected in the same software folder as the request
				// file.
				string strOutputFile = strSoftPath+"cjxbg.txt";
				if (File.Exists(strOutputFile))
				{
					fs = new FileStream(strOutputFile,FileMode.Open,FileAccess.Read,FileShare.None);
					StreamReader i = new StreamReader(fs,System.Text.Encoding.Default);	// 内码
					// Only the first line counts. An empty file makes ReadLine return null, the
					// Equals call then throws, and the outer catch returns false with LastError
					// unchanged.
					strErr = i.ReadLine();
					if (strErr.Equals("OK")) 
						strErr = null;
					i.Close();
					fs.Close();
					// Deleted after reading, so a result from this run cannot answer the next one.
					File.Delete(strOutputFile);
				}
				else
				{
					// With no result file at all, this Word installation message becomes
					// LastError.
					strErr = "你没有安装 Microsoft Word 或者你的 Microsoft Word 安装有错!\n\n"+"请你正确选择安装好 Microsoft Office 97/2000/2002/XP 后再去生成 Word 文档。";
				}

				if (strErr!=null)
				{
					m_strLastError = strErr;
					return false;	// 导出成Word文件错误，退出
				}
			}
			catch 
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// 用Microsoft Word 的编程接口导出文档
		/// </summary>
		/// <param name="frmMain">状态条显示窗口</param>
		/// <param name="strFileName">要导出的文档名</param>
		/// <returns>是否成功</returns>
		internal bool ExportWordDoc(frmExportToWord frmMain,string strFileName)
		{
			// 刷新父窗口
			frmMain.Owner.Refresh();
			// Repaints the owner and the form before the wait cursors go up, then prepares the
			// template copy and hands the job to the helper. A GetFileSource failure returns false
			// before the helper runs, and LastError is not set in that case.
			frmMain.Refresh();
			// Disposal at the end of each using block runs even when the method returns early or
			// throws, so both windows leave the wait state in every case.
			using (new WaitCursor(frmMain.Owner)) // 等待窗口
			{
				using (new WaitCursor(frmMain))
				{
					if (!GetFileSource())	// 从文件
						return false;
					return RunVCEXE2CreateWordDoc(frmMain, strFileName);
				}
			}
		}

		/// <summary>
		/// 用Microsoft Word 的编程接口把选中的表格写成文档：ExportOffice.exe 读了 bgcjx.txt 后的工作
		/// </summary>
		/// <param name="frmMain">只输出空白表格的选择及进度条</param>
		/// <param name="strFileName">要导出的文档名</param>
		/// <param name="strTempFileName">模板文档的临时文件名</param>
		/// <param name="arrTableList">选中表格的表格号（frmExportToWord 的 Tag）</param>
		/// <returns>是否成功</returns>
		internal bool CreateWordDoc(frmExportToWord frmMain,string strFileName,string strTempFileName,ArrayList arrTableList)
		{
			// 表格号 1-23 依次对应的导出
			Func<frmExportToWord,bool>[] exports = { ExportTable01, ExportTable02, ExportTable03, ExportTable03Y,
				ExportTable_XuAnSheBei, ExportTable_BuXuAnSheBei, ExportTable_SheBeiMingXi, ExportTable_BeiPinBeiJian,
				ExportTable_WeiHuQiJu, ExportTable_ZhuCai, ExportTable_WeiHuCaiLiao, ExportTable_XuAnSheBei_Y,
				ExportTable_BuXuAnSheBei_Y, ExportTable_SheBeiMingXi_Y, ExportTable_ZhuCai_Y, ExportTable_BeiPingBeiJian_Y,
				ExportTable_WeiHuQiJu_Y, ExportTable05, ExportTable05Y, ExportTable06,
				ExportTable_HuiShouCaiLiao, ExportTable_HuiShouSheBei, ExportTable_PeiBuFee };
			// Table numbers index the exports array from 1: a Tag of 1 runs ExportTable01, 5 runs
			// ExportTable_XuAnSheBei and 23 runs ExportTable_PeiBuFee. A number outside 1 to 23,
			// or text that is not a number, throws out of this method after the finally runs. The
			// empty temp file this instance's constructor made is deleted first and replaced by
			// the caller's template path.
			File.Delete(m_strTempFileName);	// 构造时建的空临时文件
			m_strTempFileName = strTempFileName;
			try
			{
				if (!CheckDataCondition())
					return false;
				// If Word does not start or the template does not open, LastError names both
				// files. ReleaseWord in the finally still quits any Word instance that did start.
				if (!InitWordApplication(strFileName) || !OpenFile(strFileName))
				{
					m_strLastError = string.Format("用模板“{0}”生成文件“{1}”时出错!",strTempFileName,strFileName);
					return false;
				}
				// Must run before any exporter, because every table copy is labelled from the
				// fields it fills. Its result is ignored; it always returns true.
				GetBaseInfo(frmMain);
				// Tables are appended in the order the list gives them, so the document follows
				// the list order, not the table numbers. Each exporter swallows its own errors, so
				// one failing table does not stop the ones after it.
				foreach (object objTable in arrTableList)
					exports[int.Parse(objTable.ToString())-1](frmMain);
			}
			finally
			{
				// Runs after success and after an exception alike, so the clipboard is restored,
				// the output is saved, Word quits and the temp template is deleted in every case.
				ReleaseWord();
			}
			return true;
		}

		/// <summary>
		/// 检查所给的导出概预算文件数据列表是否正确
		/// </summary>
		/// <returns>成功、失败</returns>
		private bool CheckDataCondition()
		{
			// Makes sure the connection is open and that a row exists for the project ID. Every
			// failure returns false with a LastError message instead of throwing.
			try
			{
				// 检查
				if (m_conn==null)
				{
					m_strLastError = "没有给连接！";
					return false;
				}
				// A closed connection is opened here and left open, so the exporters' later
				// queries can use it.
				if (m_conn.State!=System.Data.ConnectionState.Open)
					m_conn.Open();

				// Checked again after Open, in case the open call returned without reaching the
				// Open state.
				if (m_conn.State!=System.Data.ConnectionState.Open)
				{
					m_strLastError = "所给的连接，打不开！";
					return false;
				}
			
				// 取出来
				string strSqlCmd = string.Format("Select [单项工程ID] From 单项工程基本信息表 Where [单项工程ID]={0}",m_nProjID);
				OleDbCommand cmd = new OleDbCommand(strSqlCmd,m_conn);

				OleDbDataReader dr = null;
				try
				{
					// Any error while running this query is reported as the opened file not being
					// the expected data file, because the project table is what this query reads.
					dr = cmd.ExecuteReader();
				}
				catch
				{
					m_strLastError=string.Format("严重错误，直接跳出！\n\n 打开的文件应该不是“brareria”的数据文件！");
					return false;
				}
				// Only the existence of a row matters. The reader is closed before the result is
				// used, which frees the connection for the next command.
				bool b = dr.Read();
				dr.Close();
				if (!b)
				{
					m_strLastError = "没有这个单项工程！";
					return false;
				}
			}
			catch (Exception err)
			{
				m_strLastError=string.Format("严重错误，直接跳出！\n\n{0}",err.Message);
				return false;
			}
			return true;
		}
		/// <summary>
		/// 返回转换下来的一个字符串函数
		/// </summary>
		/// <param name="obj">输入的对象数据</param>
		/// <returns>转换下来的一个字符串</returns>
		private string GetReadString(object obj)
		{
			// A database null becomes a single space, not an empty string; any other value uses
			// its ToString. A missing name in the header or footer therefore prints one space.
			string str = " ";
			if (obj!=DBNull.Value)
				str = obj.ToString();
			return str;
		}

		/// <summary>
		/// 取出文档所依托的、工程项目以及单项工程信息
		/// </summary>
		/// <returns>成功则否</returns>
		private bool GetBaseInfo(frmExportToWord frmMain)
		{
			// Loads four things into fields: the table-number list, the project record, the parent
			// project record and the control flags, plus the currency name for imported projects.
			// The table-number, parent, control and currency queries each have their own catch. An
			// error while running the project-record query falls to the outer catch and skips
			// everything after it. Always returns true.
			try
			{
				string strSqlCmd;

				//表格编号
				int i=0;
				strSqlCmd = string.Format("Select [表格编号],'' As [完成] From 概预算表格编号 Where [单项工程ID]={0} Order By [表格ID]",m_nProjID);
				try
				{
					OleDbDataAdapter dap = new OleDbDataAdapter(strSqlCmd,m_conn);
					DataTable dt=new DataTable();
					dap.Fill(dt);
					// Rows go into slots 0, 1, 2 and on, in 表格ID order. A 24th row throws on the
					// array, and the catch keeps the first 23 slots.
					foreach(DataRow row in dt.Rows)
					{
						m_strTableNumber[i]=row["表格编号"].ToString();
						i++;
					}
				}
				catch{}				

				//单项工程
				long nProjectID = -1;
				strSqlCmd = string.Format("Select [项目ID],[工程名称],[设计负责人],[审核人],[编制人],[编制日期] From 单项工程基本信息表 Where [单项工程ID]={0}",m_nProjID);
				OleDbCommand cmd = new OleDbCommand(strSqlCmd,m_conn);
				OleDbDataReader dr = cmd.ExecuteReader();
				try
				{
					if (dr.Read())
					{
						// The parent key is parsed before the other columns. If the date parse
						// below then fails, the parent query still runs with this key, and the
						// strings assigned before the failure keep their new values.
						nProjectID = long.Parse(dr[0].ToString());
						m_strCurProjName = GetReadString(dr[1]);
						m_strCurDesigner = GetReadString(dr[2]);
						m_strCurChecker = GetReadString(dr[3]);
						m_strCurMaker = GetReadString(dr[4]);
						// DateTime.Parse reads the column's text in the current culture. A null
						// date gives an empty string, which throws and falls to the catch below,
						// leaving the default date.
						m_dateMakeDate = DateTime.Parse(dr[5].ToString());
					}
					dr.Close();
				}
				catch
				{
					// The reader is closed on the failure path too, so the next command on this
					// connection can run. The nested try hides any second failure while closing.
					try{dr.Close();}catch(Exception){}
				}

				// 工程项目
				if (nProjectID!=-1)
				{
					// Runs only when the project record supplied a parent key; otherwise
					// nProjectID stays at -1 and the parent fields keep their previous values.
					strSqlCmd = string.Format("Select [建设项目名称],[设计单位],[编制单位],[建设单位],[设计负责名称] From 工程项目信息表 Where [项目ID]={0}",nProjectID);
					try
					{
						OleDbCommand cmd1 = new OleDbCommand(strSqlCmd,m_conn);
						OleDbDataReader dr1 = cmd1.ExecuteReader();
						if (dr1.Read())
						{
							// The colon is appended to the label column, so a stored label X
							// prints as X: before the designer's name in every footer.
							m_strCurItemName = GetReadString(dr1[0]);
							m_strUseUnit = GetReadString(dr1[2]);
							m_strCurBuilder	= GetReadString(dr1[3]);
							m_strDesignerDesc = GetReadString(dr1[4])+":";
						}
						dr1.Close();
					}
					catch{}
				}
			
				// Reset before the query, so a missing or failing control row leaves the project
				// treated as not imported and skips the currency lookup.
				m_bIsIntro = false;
				// 控制信息
				strSqlCmd = string.Format("Select [建设阶段],[引进工程] From 单项工程工程控制信息表 Where [单项工程ID]={0}",m_nProjID);
				try
				{
					OleDbCommand cmd2 = new OleDbCommand(strSqlCmd,m_conn);
					OleDbDataReader dr2 = cmd2.ExecuteReader();
					if (dr2.Read())
					{
						// Stage code 1 gives 概, 2 gives 预, 3 gives 结, and any other number gives
						// 决. A null column throws inside GetInt32, and the catch leaves the
						// previous prefix, which is empty on a fresh instance.
						m_strProjType = dr2.GetInt32(0)==1?"概":dr2.GetInt32(0)==2?"预":dr2.GetInt32(0)==3?"结":"决";
						m_bIsIntro = dr2.GetBoolean(1);
					}
					dr2.Close();
				}
				catch{}
			
				// 引进工程控制
				if (m_bIsIntro)
				{
					strSqlCmd = string.Format("Select [结算外币名称],[使用合同外币],[合同外币名称] From 单项工程引进工程控制信息表 Where [单项工程ID]={0}",m_nProjID);
					try
					{
						OleDbCommand cmd3 = new OleDbCommand(strSqlCmd,m_conn);
						OleDbDataReader dr3 = cmd3.ExecuteReader();
						if (dr3.Read())
						{
							m_strForeignCurr = GetReadString(dr3[0]);
						}
						dr3.Close();
					}
					catch{}
				}
			}
			catch {}
			return true;
		}

		//表一
		private bool ExportTable01(frmExportToWord frmMain)
		{
			// Fills the summary table, template table 1, with 11 cells per data row starting at
			// cell 38 and 20 rows per table copy. The footer sits at cell 237 and the header
			// number comes from slot 0. In blank mode it pastes one labelled but empty copy and
			// returns. Amounts are written only when nonzero, so zero or empty values leave blank
			// cells.
			try
			{
				int nCurLine = 1;
				// Cell numbers count every cell of the pasted table left to right and top to
				// bottom, so row k of a copy starts at 38 + 11 × (k − 1); the 3rd row starts at
				// cell 60.
				int nCurCellRow = 38;
				int nPerCellRow = 11;

				string strSqlCmd = string.Format("Select [序号],[概预算表编号],[工程或费用名称],[建筑工程],[需安设备],"+
					"[安装工程],[不需安装设备工器具],[其他费用],[预备费],[人民币总价],[外币总价] From 表一显示表 Where [单项工程ID]={0} and 空行=0 Order By [ID]"
					,m_nProjID);

				if (frmMain!=null)
					frmMain.progressBar1.Value = 0;
				// Blank mode pastes one copy with titles, headings and footer but no data,
				// whatever the number of rows in the database.
				if (frmMain.checkBoxFreeTable.CheckState == CheckState.Checked)
				{
					CopyTable(1);
					PrintTableHeadText(m_strProjType+"算总表（表一）","",m_strTableNumber[0],"全页");
					Word.Table objTable = m_objDoc2.Tables.Item(m_objDoc2.Tables.Count);
					// Cells 15 and 26 get extra column-heading text that carries the stage prefix.
					// These indices depend on the template's layout, like every other cell number
					// in this class.
					objTable.Range.Cells.Item(15).Range.InsertAfter(m_strProjType+"算价值（元）或外币（美元）");
					objTable.Range.Cells.Item(26).Range.InsertAfter("(美元)");
					objTable=null;
					PrintTableBottomText(237);
					if (frmMain!=null)
						frmMain.progressBar1.Value = 10;
					return true;
				}
				OleDbDataAdapter dap = new OleDbDataAdapter(strSqlCmd,m_conn);
				if (frmMain!=null)
					frmMain.progressBar1.Value += 2;
				DataTable dt=new DataTable();
				if (frmMain!=null)
					frmMain.progressBar1.Value += 2;
				dap.Fill(dt);
				foreach(DataRow row in dt.Rows)
				{
					if (nCurLine%20==1)
					{
						CopyTable(1);
						string strFirstName = m_strProjType+"算总表（表一）";
						string strSecondName = "";
						string strTableNumber = m_strTableNumber[0];
						string strPageText;
						if (dt.Rows.Count>20)
							strPageText = "第 "+((int)((nCurLine+20)/20)).ToString()+" 页";
						else
							strPageText = "全页";
						PrintTableHeadText(strFirstName,strSecondName,strTableNumber,strPageText);
						Word.Table objTable = m_objDoc2.Tables.Item(m_objDoc2.Tables.Count);
						objTable.Range.Cells.Item(15).Range.InsertAfter(m_strProjType+"算价值（元）或外币（美元）");
						objTable.Range.Cells.Item(26).Range.InsertAfter("(美元)");
						objTable=null;
						PrintTableBottomText(237);
						// Resetting the cell cursor points the next writes at the first data row
						// of the new copy.
						nCurCellRow = 38;
					}
					// Taking the table with the highest index works because CopyTable always
					// appends at the end of the output, so the newest copy is the last table.
					Word.Table objCurTable = m_objDoc2.Tables.Item(m_objDoc2.Tables.Count);
					objCurTable.Range.Cells.Item(nCurCellRow).Range.InsertAfter(row["序号"].ToString());
					objCurTable.Range.Cells.Item(nCurCellRow+1).Range.InsertAfter(row["概预算表编号"].ToString());
					objCurTable.Range.Cells.Item(nCurCellRow+2).Range.InsertAfter(row["工程或费用名称"].ToString());
					// Numbers are rebuilt from text: commas are removed and a 0 is put in front.
					// An empty value parses as 0, and 1,234.50 becomes 01234.50, which is 1234.50.
					// Text that still does not parse throws, and the catch ends this table with
					// the rows written so far.
					if (decimal.Parse("0"+row["建筑工程"].ToString().Replace(",",""))!=0)
						objCurTable.Range.Cells.Item(nCurCellRow+3).Range.InsertAfter(decimal.Parse("0"+row["建筑工程"].ToString().Replace(",",""))+"");
					if (decimal.Parse("0"+row["需安设备"].ToString().Replace(",",""))!=0)
						objCurTable.Range.Cells.Item(nCurCellRow+4).Range.InsertAfter(decimal.Parse("0"+row["需安设备"].ToString().Replace(",",""))+"");
					if (decimal.Parse("0"+row["安装工程"].ToString().Replace(",",""))!=0)
						objCurTable.Range.Cells.Item(nCurCellRow+5).Range.InsertAfter(decimal.Parse("0"+row["安装工程"].ToString().Replace(",",""))+"");
					// This column is always wrapped in parentheses: a value of 500 is written as
					// (500).
					if (decimal.Parse("0"+row["不需安装设备工器具"].ToString().Replace(",",""))!=0)
						objCurTable.Range.Cells.Item(nCurCellRow+6).Range.InsertAfter("("+decimal.Parse("0"+row["不需安装设备工器具"].ToString().Replace(",",""))+")");
					if (decimal.Parse("0"+row["其他费用"].ToString().Replace(",",""))!=0)
						objCurTable.Range.Cells.Item(nCurCellRow+7).Range.InsertAfter(decimal.Parse("0"+row["其他费用"].ToString().Replace(",",""))+"");
					if (decimal.Parse("0"+row["预备费"].ToString().Replace(",",""))!=0)
						objCurTable.Range.Cells.Item(nCurCellRow+8).Range.InsertAfter(decimal.Parse("0"+row["预备费"].ToString().Replace(",",""))+"");
					if (decimal.Parse("0"+row["人民币总价"].ToString().Replace(",",""))!=0)
					{
						// Rows whose name contains 运营 show both totals in parentheses; all other
						// rows show them plain.
						if (row["工程或费用名称"].ToString().IndexOf("运营",0)!=-1)
							objCurTable.Range.Cells.Item(nCurCellRow+9).Range.InsertAfter("("+decimal.Parse("0"+row["人民币总价"].ToString().Replace(",",""))+")");
						else
							objCurTable.Range.Cells.Item(nCurCellRow+9).Range.InsertAfter(decimal.Parse("0"+row["人民币总价"].ToString().Replace(",",""))+"");
					}
					if (decimal.Parse("0"+row["外币总价"].ToString().Replace(",",""))!=0)
					{
						if (row["工程或费用名称"].ToString().IndexOf("运营",0)!=-1)
							objCurTable.Range.Cells.Item(nCurCellRow+10).Range.InsertAfter("("+decimal.Parse("0"+row["外币总价"].ToString().Replace(",",""))+")");
						else
							objCurTable.Range.Cells.Item(nCurCellRow+10).Range.InsertAfter(decimal.Parse("0"+row["外币总价"].ToString().Replace(",",""))+"");
					}
					if (frmMain!=null)
						frmMain.progressBar1.Value +=  96/(dt.Rows.Count);
					++nCurLine;
					// Moves to the next row's first cell: 38, 49, 60 and so on.
					nCurCellRow += nPerCellRow;
				}
				if (frmMain!=null)
					frmMain.progressBar1.Value = 100;
			}
			catch {}
			return true;
		}

		//表二
		private bool ExportTable02(frmExportToWord frmMain)
		{
			// Fills template table 2 from 表二显示表 by fixed positions: each result row index stands
			// for one fee line, and each value goes to a hard-coded cell. The query must return at
			// least 53 rows in [ID] order. Blank mode pastes an empty labelled copy. An exception
			// at any step, such as a missing row, ends the fill with the cells written so far.
			try
			{
				string strSqlCmd = string.Format("Select [费用名称],[依据和计算方法],[技工费],[普工费],[合计] From 表二显示表 Where [单项工程ID]={0} Order By [ID]",m_nProjID);
				if (frmMain!=null)
					frmMain.progressBar1.Value = 0;

				if (frmMain.checkBoxFreeTable.CheckState == CheckState.Checked)
				{
					CopyTable(2);
					PrintTableHeadText("建筑安装工程费用"+m_strProjType+"算表(表二)","",m_strTableNumber[1],"全页");
					PrintTableBottomText(263);
					if (frmMain!=null)
						frmMain.progressBar1.Value = 100;
					return true;
				}

				OleDbDataAdapter dap = new OleDbDataAdapter(strSqlCmd,m_conn);
				if (frmMain!=null)
					frmMain.progressBar1.Value += 2;
				if (frmMain!=null)
					frmMain.progressBar1.Value += 2;
				DataTable dt=new DataTable();
				dap.Fill(dt);
				if (frmMain!=null)
					frmMain.progressBar1.Value += 2;
				// Only one copy is made, because this table is not split into pages.
				CopyTable(2);
				PrintTableHeadText("建筑安装工程费用"+m_strProjType+"算表(表二)","",m_strTableNumber[1],"全页");
				PrintTableBottomText(263);
				Word.Table objCurTable = m_objDoc2.Tables.Item(m_objDoc2.Tables.Count);

				// Rows 0 to 2 each supply only a total, written to cells 42, 54 and 63.
				int nRow=0;
				// 人工费
				if (decimal.Parse("0"+dt.Rows[nRow]["合计"].ToString())!=0)
					objCurTable.Range.Cells.Item(42).Range.InsertAfter(decimal.Parse("0"+dt.Rows[nRow]["合计"].ToString().Replace(",",""))+"");
				// 材料费
				nRow=1;
				if (decimal.Parse("0"+dt.Rows[nRow]["合计"].ToString())!=0)
					objCurTable.Range.Cells.Item(54).Range.InsertAfter(decimal.Parse("0"+dt.Rows[nRow]["合计"].ToString().Replace(",",""))+"");
				// 施工机械使用费
				nRow=2;
				if (decimal.Parse("0"+dt.Rows[nRow]["合计"].ToString())!=0)
					objCurTable.Range.Cells.Item(63).Range.InsertAfter(decimal.Parse("0"+dt.Rows[nRow]["合计"].ToString().Replace(",",""))+"");
				if (frmMain!=null)
					frmMain.progressBar1.Value += 2;
				// 对应预算和指标价的工(日)数据
				nRow=3;
				// Row 3 writes its skilled, general and total values into three adjacent cells, 73
				// to 75.
				if (decimal.Parse("0"+dt.Rows[nRow]["技工费"].ToString())!=0)
					objCurTable.Range.Cells.Item(73).Range.InsertAfter(decimal.Parse("0"+dt.Rows[nRow]["技工费"].ToString().Replace(",",""))+"");

				if (decimal.Parse("0"+dt.Rows[nRow]["普工费"].ToString())!=0)
					objCurTable.Range.Cells.Item(74).Range.InsertAfter(decimal.Parse("0"+dt.Rows[nRow]["普工费"].ToString().Replace(",",""))+"");

				if (decimal.Parse("0"+dt.Rows[nRow]["合计"].ToString())!=0)
					objCurTable.Range.Cells.Item(75).Range.InsertAfter(decimal.Parse("0"+dt.Rows[nRow]["合计"].ToString().Replace(",",""))+"");
				if (frmMain!=null)
					frmMain.progressBar1.Value += 2;
				// 夜间施工条件下增加费
				objCurTable.Range.Cells.Item(84).Range.InsertAfter(dt.Rows[4]["依据和计算方法"].ToString());
				// The calculation text above is written whether or not the amounts are zero; only
				// the numbers depend on being nonzero.
				if (decimal.Parse("0"+dt.Rows[4]["技工费"].ToString())!=0)
					objCurTable.Range.Cells.Item(85).Range.InsertAfter(decimal.Parse("0"+dt.Rows[4]["技工费"].ToString().Replace(",",""))+"");
				if (decimal.Parse("0"+dt.Rows[4]["合计"].ToString())!=0)
					objCurTable.Range.Cells.Item(87).Range.InsertAfter(decimal.Parse("0"+dt.Rows[4]["合计"].ToString().Replace(",",""))+"");
				if (frmMain!=null)
					frmMain.progressBar1.Value += 2;
				// 二次搬运费
				objCurTable.Range.Cells.Item(96).Range.InsertAfter(dt.Rows[5]["依据和计算方法"].ToString());
				if (decimal.Parse("0"+dt.Rows[5]["普工费"].ToString())!=0)
					objCurTable.Range.Cells.Item(98).Range.InsertAfter(decimal.Parse("0"+dt.Rows[5]["普工费"].ToString().Replace(",",""))+"");
				if (decimal.Parse("0"+dt.Rows[5]["合计"].ToString())!=0)
					objCurTable.Range.Cells.Item(99).Range.InsertAfter(decimal.Parse("0"+dt.Rows[5]["合计"].ToString().Replace(",",""))+"");
				if (frmMain!=null)
					frmMain.progressBar1.Value += 2;
				// 冬季施工增加费
				objCurTable.Range.Cells.Item(105).Range.InsertAfter(dt.Rows[6]["依据和计算方法"].ToString());
				if (decimal.Parse("0"+dt.Rows[6]["普工费"].ToString())!=0)
					objCurTable.Range.Cells.Item(107).Range.InsertAfter(decimal.Parse("0"+dt.Rows[6]["普工费"].ToString().Replace(",",""))+"");
				if (decimal.Parse("0"+dt.Rows[6]["合计"].ToString())!=0)
					objCurTable.Range.Cells.Item(108).Range.InsertAfter(decimal.Parse("0"+dt.Rows[6]["合计"].ToString().Replace(",",""))+"");
				if (frmMain!=null)
					frmMain.progressBar1.Value += 2;
				// 临时设施费
				if (decimal.Parse("0"+dt.Rows[7]["合计"].ToString())!=0)
					objCurTable.Range.Cells.Item(120).Range.InsertAfter(decimal.Parse("0"+dt.Rows[7]["合计"].ToString().Replace(",",""))+"");
				if (frmMain!=null)
					frmMain.progressBar1.Value += 2;
				// 工程排污费
				objCurTable.Range.Cells.Item(129).Range.InsertAfter(dt.Rows[8]["依据和计算方法"].ToString());
				if (decimal.Parse("0"+dt.Rows[8]["合计"].ToString())!=0)
					objCurTable.Range.Cells.Item(132).Range.InsertAfter(decimal.Parse("0"+dt.Rows[8]["合计"].ToString().Replace(",",""))+"");
				if (frmMain!=null)
					frmMain.progressBar1.Value += 2;
				// 工程保修费
				string strCalMethod="";
				// The text for cell 141 joins rows 10 and 11, each only when its total is nonzero
				// and its text is not blank. A and B give A,B; only B gives B; neither gives an
				// empty cell.
				if (decimal.Parse("0"+dt.Rows[10]["合计"].ToString().Replace(",",""))!=0 && dt.Rows[10]["依据和计算方法"].ToString().Trim().Length!=0)
					strCalMethod = dt.Rows[10]["依据和计算方法"].ToString().Trim();
				if (decimal.Parse("0"+dt.Rows[11]["合计"].ToString().Replace(",",""))!=0 && dt.Rows[11]["依据和计算方法"].ToString().Trim().Length!=0)
				{
					if (strCalMethod.Length!=0)
						strCalMethod += ",";
					strCalMethod += dt.Rows[11]["依据和计算方法"].ToString().Trim();
				}
				if (frmMain!=null)
					frmMain.progressBar1.Value += 2;
				objCurTable.Range.Cells.Item(141).Range.InsertAfter(strCalMethod);
				// 安全施工措施费
				if (decimal.Parse("0"+dt.Rows[9]["合计"].ToString())!=0)
					objCurTable.Range.Cells.Item(144).Range.InsertAfter(decimal.Parse("0"+dt.Rows[9]["合计"].ToString().Replace(",",""))+"");

				if (frmMain!=null)
					frmMain.progressBar1.Value += 2;
				// 工序穿插增加费
				objCurTable.Range.Cells.Item(153).Range.InsertAfter(dt.Rows[12]["依据和计算方法"].ToString());
				if (decimal.Parse("0"+dt.Rows[12]["合计"].ToString())!=0)
					objCurTable.Range.Cells.Item(156).Range.InsertAfter(decimal.Parse("0"+dt.Rows[12]["合计"].ToString().Replace(",",""))+"");
				if (frmMain!=null)
					frmMain.progressBar1.Value += 2;
				// 脚手架
				if (decimal.Parse("0"+dt.Rows[13]["合计"].ToString())!=0)
					objCurTable.Range.Cells.Item(168).Range.InsertAfter(decimal.Parse("0"+dt.Rows[13]["合计"].ToString().Replace(",",""))+"");
				if (frmMain!=null)
					frmMain.progressBar1.Value += 2;
				// 垂直运输
				objCurTable.Range.Cells.Item(177).Range.InsertAfter(dt.Rows[14]["依据和计算方法"].ToString());
				if (decimal.Parse("0"+dt.Rows[14]["技工费"].ToString())!=0)
					objCurTable.Range.Cells.Item(178).Range.InsertAfter(decimal.Parse("0"+dt.Rows[14]["技工费"].ToString().Replace(",",""))+"");
				if (decimal.Parse("0"+dt.Rows[14]["普工费"].ToString())!=0)
					objCurTable.Range.Cells.Item(179).Range.InsertAfter(decimal.Parse("0"+dt.Rows[14]["普工费"].ToString().Replace(",",""))+"");
				if (decimal.Parse("0"+dt.Rows[14]["合计"].ToString())!=0)
					objCurTable.Range.Cells.Item(180).Range.InsertAfter(decimal.Parse("0"+dt.Rows[14]["合计"].ToString().Replace(",",""))+"");
				if (frmMain!=null)
					frmMain.progressBar1.Value += 2;
				// 大型机械设备进出场及安拆费
				objCurTable.Range.Cells.Item(186).Range.InsertAfter(dt.Rows[15]["依据和计算方法"].ToString());
				if (decimal.Parse("0"+dt.Rows[15]["技工费"].ToString())!=0)
					objCurTable.Range.Cells.Item(187).Range.InsertAfter(decimal.Parse("0"+dt.Rows[15]["技工费"].ToString().Replace(",",""))+"");
				if (decimal.Parse("0"+dt.Rows[15]["普工费"].ToString())!=0)
					objCurTable.Range.Cells.Item(188).Range.InsertAfter(decimal.Parse("0"+dt.Rows[15]["普工费"].ToString().Replace(",",""))+"");
				if (decimal.Parse("0"+dt.Rows[15]["合计"].ToString())!=0)
					objCurTable.Range.Cells.Item(189).Range.InsertAfter(decimal.Parse("0"+dt.Rows[15]["合计"].ToString().Replace(",",""))+"");
				if (frmMain!=null)
					frmMain.progressBar1.Value += 2;
				// 施工排水、降水费
				objCurTable.Range.Cells.Item(198).Range.InsertAfter(dt.Rows[16]["依据和计算方法"].ToString());
				if (decimal.Parse("0"+dt.Rows[16]["技工费"].ToString())!=0)
					objCurTable.Range.Cells.Item(199).Range.InsertAfter(decimal.Parse("0"+dt.Rows[16]["技工费"].ToString().Replace(",",""))+"");
				if (decimal.Parse("0"+dt.Rows[16]["普工费"].ToString())!=0)
					objCurTable.Range.Cells.Item(200).Range.InsertAfter(decimal.Parse("0"+dt.Rows[16]["普工费"].ToString().Replace(",",""))+"");
				if (decimal.Parse("0"+dt.Rows[16]["合计"].ToString())!=0)
					objCurTable.Range.Cells.Item(201).Range.InsertAfter(decimal.Parse("0"+dt.Rows[16]["合计"].ToString().Replace(",",""))+"");
				if (frmMain!=null)
					frmMain.progressBar1.Value += 2;
				// 检验试验费
				int nCurRow = 17;
				objCurTable.Range.Cells.Item(207).Range.InsertAfter(dt.Rows[nCurRow]["依据和计算方法"].ToString());
				if (decimal.Parse("0"+dt.Rows[nCurRow]["技工费"].ToString())!=0)
					objCurTable.Range.Cells.Item(208).Range.InsertAfter(decimal.Parse("0"+dt.Rows[nCurRow]["技工费"].ToString().Replace(",",""))+"");
				if (decimal.Parse("0"+dt.Rows[nCurRow]["普工费"].ToString())!=0)
					objCurTable.Range.Cells.Item(209).Range.InsertAfter(decimal.Parse("0"+dt.Rows[nCurRow]["普工费"].ToString().Replace(",",""))+"");
				if (decimal.Parse("0"+dt.Rows[nCurRow]["合计"].ToString())!=0)
					objCurTable.Range.Cells.Item(210).Range.InsertAfter(decimal.Parse("0"+dt.Rows[nCurRow]["合计"].ToString().Replace(",",""))+"");
				if (frmMain!=null)
					frmMain.progressBar1.Value += 2;
				// 工程定额测定及劳动竞赛奖励
				nCurRow = 18;
				objCurTable.Range.Cells.Item(219).Range.InsertAfter(dt.Rows[nCurRow]["依据和计算方法"].ToString());
				if (decimal.Parse("0"+dt.Rows[nCurRow]["技工费"].ToString())!=0)
					objCurTable.Range.Cells.Item(220).Range.InsertAfter(decimal.Parse("0"+dt.Rows[nCurRow]["技工费"].ToString().Replace(",",""))+"");
				if (decimal.Parse("0"+dt.Rows[nCurRow]["普工费"].ToString())!=0)
					objCurTable.Range.Cells.Item(221).Range.InsertAfter(decimal.Parse("0"+dt.Rows[nCurRow]["普工费"].ToString().Replace(",",""))+"");
				if (decimal.Parse("0"+dt.Rows[nCurRow]["合计"].ToString())!=0)
					objCurTable.Range.Cells.Item(222).Range.InsertAfter(decimal.Parse("0"+dt.Rows[nCurRow]["合计"].ToString().Replace(",",""))+"");
				if (frmMain!=null)
					frmMain.progressBar1.Value += 2;
				// 建设项目定额编制管理费、劳动定额测定费
				nCurRow = 19;
				// The texts of rows 20 and 21 are joined with a comma only when both are nonempty:
				// A and empty give A. The numbers below come from row 19.
				string str = dt.Rows[nCurRow+1]["依据和计算方法"].ToString();
				string str1 = dt.Rows[nCurRow+2]["依据和计算方法"].ToString();
				string strCalMethod1;
				if (str.Length>0 && str1.Length>0)
					strCalMethod1 = str+","+str1;
				else
					strCalMethod1 = str+str1;
				objCurTable.Range.Cells.Item(231).Range.InsertAfter(strCalMethod1);
				if (decimal.Parse("0"+dt.Rows[nCurRow]["技工费"].ToString())!=0)
					objCurTable.Range.Cells.Item(232).Range.InsertAfter(decimal.Parse("0"+dt.Rows[nCurRow]["技工费"].ToString().Replace(",",""))+"");
				if (decimal.Parse("0"+dt.Rows[nCurRow]["普工费"].ToString())!=0)
					objCurTable.Range.Cells.Item(233).Range.InsertAfter(decimal.Parse("0"+dt.Rows[nCurRow]["普工费"].ToString().Replace(",",""))+"");
				if (decimal.Parse("0"+dt.Rows[nCurRow]["合计"].ToString())!=0)
					objCurTable.Range.Cells.Item(234).Range.InsertAfter(decimal.Parse("0"+dt.Rows[nCurRow]["合计"].ToString().Replace(",",""))+"");
				if (frmMain!=null)
					frmMain.progressBar1.Value += 2;
				// 措施费[小计]
				nCurRow = 21;
				objCurTable.Range.Cells.Item(243).Range.InsertAfter(dt.Rows[nCurRow]["依据和计算方法"].ToString());
				if (decimal.Parse("0"+dt.Rows[nCurRow]["技工费"].ToString())!=0)
					objCurTable.Range.Cells.Item(244).Range.InsertAfter(decimal.Parse("0"+dt.Rows[nCurRow]["技工费"].ToString().Replace(",",""))+"");
				nCurRow = 22;
				objCurTable.Range.Cells.Item(253).Range.InsertAfter(dt.Rows[nCurRow]["依据和计算方法"].ToString());
				if (decimal.Parse("0"+dt.Rows[nCurRow]["普工费"].ToString())!=0)
					objCurTable.Range.Cells.Item(255).Range.InsertAfter(decimal.Parse("0"+dt.Rows[nCurRow]["普工费"].ToString().Replace(",",""))+"");
				// Row 20's total goes to cell 246, after rows 21 and 22 have filled their cells.
				// Each write targets a different cell, so the order here does not change the
				// result.
				nCurRow = 20;
				if (decimal.Parse("0"+dt.Rows[nCurRow]["合计"].ToString())!=0)
					objCurTable.Range.Cells.Item(246).Range.InsertAfter(decimal.Parse("0"+dt.Rows[nCurRow]["合计"].ToString().Replace(",",""))+"");

				if (frmMain!=null)
					frmMain.progressBar1.Value += 2;

				// 夜间施工条件下增加费
				nCurRow = 24;
				// From row 23 on, values fill a second set of cells, from 45 upward, in the same
				// table. They sit between the cells filled above without reusing any of them.
				objCurTable.Range.Cells.Item(45).Range.InsertAfter(dt.Rows[nCurRow]["依据和计算方法"].ToString());
				if (decimal.Parse("0"+dt.Rows[nCurRow]["技工费"].ToString())!=0)
					objCurTable.Range.Cells.Item(46).Range.InsertAfter(decimal.Parse("0"+dt.Rows[nCurRow]["技工费"].ToString().Replace(",",""))+"");
				// 二次搬运费
				nCurRow = 25;
				objCurTable.Range.Cells.Item(55).Range.InsertAfter(dt.Rows[nCurRow]["依据和计算方法"].ToString());
				// Two rows are summed into one cell: 普工费 of 100 in row 25 and 50 in row 26 write
				// 150 to cell 57. Nothing is written when the sum is zero.
				if (decimal.Parse("0"+dt.Rows[nCurRow]["普工费"].ToString())+decimal.Parse("0"+dt.Rows[nCurRow+1]["普工费"].ToString())!=0)
					objCurTable.Range.Cells.Item(57).Range.InsertAfter((decimal.Parse("0"+dt.Rows[nCurRow]["普工费"].ToString().Replace(",",""))+decimal.Parse("0"+dt.Rows[nCurRow+1]["普工费"].ToString().Replace(",","")))+"");

				nCurRow = 23;
				if (decimal.Parse("0"+dt.Rows[nCurRow]["合计"].ToString())!=0)
					objCurTable.Range.Cells.Item(48).Range.InsertAfter(decimal.Parse("0"+dt.Rows[nCurRow]["合计"].ToString().Replace(",",""))+"");
				if (frmMain!=null)
					frmMain.progressBar1.Value += 2;

				// 冬季施工增加费
				nCurRow = 27;
				objCurTable.Range.Cells.Item(66).Range.InsertAfter(dt.Rows[nCurRow]["依据和计算方法"].ToString());
				if (decimal.Parse("0"+dt.Rows[nCurRow]["技工费"].ToString())!=0)
					objCurTable.Range.Cells.Item(67).Range.InsertAfter(decimal.Parse("0"+dt.Rows[nCurRow]["技工费"].ToString().Replace(",",""))+"");
				if (decimal.Parse("0"+dt.Rows[nCurRow]["普工费"].ToString())!=0)
					objCurTable.Range.Cells.Item(68).Range.InsertAfter(decimal.Parse("0"+dt.Rows[nCurRow]["普工费"].ToString().Replace(",",""))+"");
				if (decimal.Parse("0"+dt.Rows[nCurRow]["合计"].ToString())!=0)
					objCurTable.Range.Cells.Item(69).Range.InsertAfter(decimal.Parse("0"+dt.Rows[nCurRow]["合计"].ToString().Replace(",",""))+"");
				if (frmMain!=null)
					frmMain.progressBar1.Value += 2;
				// 临时设施费
				nCurRow = 28;
				objCurTable.Range.Cells.Item(78).Range.InsertAfter(dt.Rows[nCurRow]["依据和计算方法"].ToString());
				if (decimal.Parse("0"+dt.Rows[nCurRow]["技工费"].ToString())!=0)
					objCurTable.Range.Cells.Item(79).Range.InsertAfter(decimal.Parse("0"+dt.Rows[nCurRow]["技工费"].ToString().Replace(",",""))+"");
				if (decimal.Parse("0"+dt.Rows[nCurRow]["普工费"].ToString())!=0)
					objCurTable.Range.Cells.Item(80).Range.InsertAfter(decimal.Parse("0"+dt.Rows[nCurRow]["普工费"].ToString().Replace(",",""))+"");
				if (decimal.Parse("0"+dt.Rows[nCurRow]["合计"].ToString())!=0)
					objCurTable.Range.Cells.Item(81).Range.InsertAfter(decimal.Parse("0"+dt.Rows[nCurRow]["合计"].ToString().Replace(",",""))+"");
				if (frmMain!=null)
					frmMain.progressBar1.Value += 2;
				// 垂直运输
				nCurRow = 33;
				objCurTable.Range.Cells.Item(90).Range.InsertAfter(dt.Rows[nCurRow]["依据和计算方法"].ToString());
				if (decimal.Parse("0"+dt.Rows[nCurRow]["技工费"].ToString())!=0)
					objCurTable.Range.Cells.Item(91).Range.InsertAfter(decimal.Parse("0"+dt.Rows[nCurRow]["技工费"].ToString().Replace(",",""))+"");
				nCurRow = 34;
				objCurTable.Range.Cells.Item(100).Range.InsertAfter(dt.Rows[nCurRow]["依据和计算方法"].ToString());
				if (decimal.Parse("0"+dt.Rows[nCurRow]["普工费"].ToString())!=0)
					objCurTable.Range.Cells.Item(102).Range.InsertAfter(decimal.Parse("0"+dt.Rows[nCurRow]["普工费"].ToString().Replace(",",""))+"");
				nCurRow = 32;
				if (decimal.Parse("0"+dt.Rows[nCurRow]["合计"].ToString())!=0)
					objCurTable.Range.Cells.Item(93).Range.InsertAfter(decimal.Parse("0"+dt.Rows[nCurRow]["合计"].ToString().Replace(",",""))+"");
				if (frmMain!=null)
					frmMain.progressBar1.Value += 2;
				// 大型机械设备进出场及安拆费
				nCurRow = 35;
				objCurTable.Range.Cells.Item(111).Range.InsertAfter(dt.Rows[nCurRow]["依据和计算方法"].ToString());
				if (decimal.Parse("0"+dt.Rows[nCurRow]["技工费"].ToString())!=0)
					objCurTable.Range.Cells.Item(112).Range.InsertAfter(decimal.Parse("0"+dt.Rows[nCurRow]["技工费"].ToString().Replace(",",""))+"");
				if (decimal.Parse("0"+dt.Rows[nCurRow]["普工费"].ToString())!=0)
					objCurTable.Range.Cells.Item(113).Range.InsertAfter(decimal.Parse("0"+dt.Rows[nCurRow]["普工费"].ToString().Replace(",",""))+"");
				if (decimal.Parse("0"+dt.Rows[nCurRow]["合计"].ToString())!=0)
					objCurTable.Range.Cells.Item(114).Range.InsertAfter(decimal.Parse("0"+dt.Rows[nCurRow]["合计"].ToString().Replace(",",""))+"");
				if (frmMain!=null)
					frmMain.progressBar1.Value += 2;
				// 施工排水、降水费
				nCurRow = 36;
				objCurTable.Range.Cells.Item(123).Range.InsertAfter(dt.Rows[nCurRow]["依据和计算方法"].ToString());
				if (decimal.Parse("0"+dt.Rows[nCurRow]["技工费"].ToString())!=0)
					objCurTable.Range.Cells.Item(124).Range.InsertAfter(decimal.Parse("0"+dt.Rows[nCurRow]["技工费"].ToString().Replace(",",""))+"");
				if (decimal.Parse("0"+dt.Rows[nCurRow]["普工费"].ToString())!=0)
					objCurTable.Range.Cells.Item(125).Range.InsertAfter(decimal.Parse("0"+dt.Rows[nCurRow]["普工费"].ToString().Replace(",",""))+"");
				if (decimal.Parse("0"+dt.Rows[nCurRow]["合计"].ToString())!=0)
					objCurTable.Range.Cells.Item(126).Range.InsertAfter(decimal.Parse("0"+dt.Rows[nCurRow]["合计"].ToString().Replace(",",""))+"");
				if (frmMain!=null)
					frmMain.progressBar1.Value += 2;
				// 前面和后面
				nCurRow = 37;
				// Rows 37 and 38, name included, are written only when their total is nonzero.
				// Otherwise their five cells stay blank.
				if (decimal.Parse("0"+dt.Rows[nCurRow]["合计"].ToString().Replace(",",""))!=0)
				{
					objCurTable.Range.Cells.Item(134).Range.InsertAfter(dt.Rows[nCurRow]["费用名称"].ToString());
					objCurTable.Range.Cells.Item(135).Range.InsertAfter(dt.Rows[nCurRow]["依据和计算方法"].ToString());
					if (decimal.Parse("0"+dt.Rows[nCurRow]["技工费"].ToString())!=0)
						objCurTable.Range.Cells.Item(136).Range.InsertAfter(decimal.Parse("0"+dt.Rows[nCurRow]["技工费"].ToString().Replace(",",""))+"");
					if (decimal.Parse("0"+dt.Rows[nCurRow]["普工费"].ToString())!=0)
						objCurTable.Range.Cells.Item(137).Range.InsertAfter(decimal.Parse("0"+dt.Rows[nCurRow]["普工费"].ToString().Replace(",",""))+"");
					if (decimal.Parse("0"+dt.Rows[nCurRow]["合计"].ToString())!=0)
						objCurTable.Range.Cells.Item(138).Range.InsertAfter(decimal.Parse("0"+dt.Rows[nCurRow]["合计"].ToString().Replace(",",""))+"");
				}
				if (frmMain!=null)
					frmMain.progressBar1.Value += 2;
				nCurRow = 38;
				if (decimal.Parse("0"+dt.Rows[nCurRow]["合计"].ToString().Replace(",",""))!=0)
				{
					objCurTable.Range.Cells.Item(146).Range.InsertAfter(dt.Rows[nCurRow]["费用名称"].ToString());
					objCurTable.Range.Cells.Item(147).Range.InsertAfter(dt.Rows[nCurRow]["依据和计算方法"].ToString());
					if (decimal.Parse("0"+dt.Rows[nCurRow]["技工费"].ToString())!=0)
						objCurTable.Range.Cells.Item(148).Range.InsertAfter(decimal.Parse("0"+dt.Rows[nCurRow]["技工费"].ToString().Replace(",",""))+"");
					if (decimal.Parse("0"+dt.Rows[nCurRow]["普工费"].ToString())!=0)
						objCurTable.Range.Cells.Item(149).Range.InsertAfter(decimal.Parse("0"+dt.Rows[nCurRow]["普工费"].ToString().Replace(",",""))+"");
					if (decimal.Parse("0"+dt.Rows[nCurRow]["合计"].ToString())!=0)
						objCurTable.Range.Cells.Item(150).Range.InsertAfter(decimal.Parse("0"+dt.Rows[nCurRow]["合计"].ToString().Replace(",",""))+"");
				}
				if (frmMain!=null)
					frmMain.progressBar1.Value += 2;
				nCurRow = 39;
				if (decimal.Parse("0"+dt.Rows[nCurRow]["技工费"].ToString())!=0)
					objCurTable.Range.Cells.Item(160).Range.InsertAfter(decimal.Parse("0"+dt.Rows[nCurRow]["技工费"].ToString().Replace(",",""))+"");
				if (decimal.Parse("0"+dt.Rows[nCurRow]["普工费"].ToString())!=0)
					objCurTable.Range.Cells.Item(161).Range.InsertAfter(decimal.Parse("0"+dt.Rows[nCurRow]["普工费"].ToString().Replace(",",""))+"");
				if (decimal.Parse("0"+dt.Rows[nCurRow]["合计"].ToString())!=0)
					objCurTable.Range.Cells.Item(162).Range.InsertAfter(decimal.Parse("0"+dt.Rows[nCurRow]["合计"].ToString().Replace(",",""))+"");
				if (frmMain!=null)
					frmMain.progressBar1.Value += 2;
				// 检验试验费
				nCurRow = 41;
				objCurTable.Range.Cells.Item(171).Range.InsertAfter(dt.Rows[nCurRow]["依据和计算方法"].ToString());
				if (decimal.Parse("0"+dt.Rows[nCurRow]["技工费"].ToString())!=0)
					objCurTable.Range.Cells.Item(172).Range.InsertAfter(decimal.Parse("0"+dt.Rows[nCurRow]["技工费"].ToString().Replace(",",""))+"");
				// 工程定额测定及劳动竞赛奖励
				nCurRow = 42;
				objCurTable.Range.Cells.Item(181).Range.InsertAfter(dt.Rows[nCurRow]["依据和计算方法"].ToString());
				// As with rows 25 and 26, the 普工费 of rows 42 and 43 are summed into a single cell,
				// 183.
				if (decimal.Parse("0"+dt.Rows[nCurRow]["普工费"].ToString())+decimal.Parse("0"+dt.Rows[nCurRow+1]["普工费"].ToString())!=0)
					objCurTable.Range.Cells.Item(183).Range.InsertAfter((decimal.Parse("0"+dt.Rows[nCurRow]["普工费"].ToString().Replace(",",""))+decimal.Parse("0"+dt.Rows[nCurRow+1]["普工费"].ToString().Replace(",","")))+"");

				nCurRow = 40;
				if (decimal.Parse("0"+dt.Rows[nCurRow]["合计"].ToString())!=0)
					objCurTable.Range.Cells.Item(174).Range.InsertAfter(decimal.Parse("0"+dt.Rows[nCurRow]["合计"].ToString().Replace(",",""))+"");
				if (frmMain!=null)
					frmMain.progressBar1.Value += 2;
				// 建设项目定额编制管理费、劳动定额测定费
				nCurRow = 45;
				objCurTable.Range.Cells.Item(192).Range.InsertAfter(dt.Rows[nCurRow]["依据和计算方法"].ToString());
				if (decimal.Parse("0"+dt.Rows[nCurRow]["技工费"].ToString())!=0)
					objCurTable.Range.Cells.Item(193).Range.InsertAfter(decimal.Parse("0"+dt.Rows[nCurRow]["技工费"].ToString().Replace(",",""))+"");

				nCurRow = 46;
				objCurTable.Range.Cells.Item(202).Range.InsertAfter(dt.Rows[nCurRow]["依据和计算方法"].ToString());
				// The 普工费 of rows 46 and 47 are summed into cell 204 in the same way.
				if (decimal.Parse("0"+dt.Rows[nCurRow]["普工费"].ToString())+decimal.Parse("0"+dt.Rows[nCurRow+1]["普工费"].ToString())!=0)
					objCurTable.Range.Cells.Item(204).Range.InsertAfter((decimal.Parse("0"+dt.Rows[nCurRow]["普工费"].ToString().Replace(",",""))+decimal.Parse("0"+dt.Rows[nCurRow+1]["普工费"].ToString().Replace(",","")))+"");

				nCurRow = 44;
				if (decimal.Parse("0"+dt.Rows[nCurRow]["合计"].ToString())!=0)
					objCurTable.Range.Cells.Item(195).Range.InsertAfter(decimal.Parse("0"+dt.Rows[nCurRow]["合计"].ToString().Replace(",",""))+"");
				if (frmMain!=null)
					frmMain.progressBar1.Value += 2;
				// 措施费[小计]
				nCurRow = 48;
				if (decimal.Parse("0"+dt.Rows[nCurRow]["技工费"].ToString())!=0)
					objCurTable.Range.Cells.Item(214).Range.InsertAfter(decimal.Parse("0"+dt.Rows[nCurRow]["技工费"].ToString().Replace(",",""))+"");
				if (decimal.Parse("0"+dt.Rows[nCurRow]["普工费"].ToString())!=0)
					objCurTable.Range.Cells.Item(215).Range.InsertAfter(decimal.Parse("0"+dt.Rows[nCurRow]["普工费"].ToString().Replace(",",""))+"");
				if (decimal.Parse("0"+dt.Rows[nCurRow]["合计"].ToString())!=0)
					objCurTable.Range.Cells.Item(216).Range.InsertAfter(decimal.Parse("0"+dt.Rows[nCurRow]["合计"].ToString().Replace(",",""))+"");
				if (frmMain!=null)
					frmMain.progressBar1.Value += 2;
				// 夜间施工条件下增加费
				nCurRow = 49;
				objCurTable.Range.Cells.Item(225).Range.InsertAfter(dt.Rows[nCurRow]["依据和计算方法"].ToString());
				if (decimal.Parse("0"+dt.Rows[nCurRow]["技工费"].ToString())!=0)
					objCurTable.Range.Cells.Item(226).Range.InsertAfter(decimal.Parse("0"+dt.Rows[nCurRow]["技工费"].ToString().Replace(",",""))+"");
				if (decimal.Parse("0"+dt.Rows[nCurRow]["普工费"].ToString())!=0)
					objCurTable.Range.Cells.Item(227).Range.InsertAfter(decimal.Parse("0"+dt.Rows[nCurRow]["普工费"].ToString().Replace(",",""))+"");
				if (decimal.Parse("0"+dt.Rows[nCurRow]["合计"].ToString())!=0)
					objCurTable.Range.Cells.Item(228).Range.InsertAfter(decimal.Parse("0"+dt.Rows[nCurRow]["合计"].ToString().Replace(",",""))+"");
				if (frmMain!=null)
					frmMain.progressBar1.Value += 2;
				// 二次搬运费
				nCurRow = 50;
				objCurTable.Range.Cells.Item(237).Range.InsertAfter(dt.Rows[nCurRow]["依据和计算方法"].ToString());
				if (decimal.Parse("0"+dt.Rows[nCurRow]["技工费"].ToString())!=0)
					objCurTable.Range.Cells.Item(238).Range.InsertAfter(decimal.Parse("0"+dt.Rows[nCurRow]["技工费"].ToString().Replace(",",""))+"");
				if (decimal.Parse("0"+dt.Rows[nCurRow]["普工费"].ToString())!=0)
					objCurTable.Range.Cells.Item(239).Range.InsertAfter(decimal.Parse("0"+dt.Rows[nCurRow]["普工费"].ToString().Replace(",",""))+"");
				if (decimal.Parse("0"+dt.Rows[nCurRow]["合计"].ToString())!=0)
					objCurTable.Range.Cells.Item(240).Range.InsertAfter(decimal.Parse("0"+dt.Rows[nCurRow]["合计"].ToString().Replace(",",""))+"");
				if (frmMain!=null)
					frmMain.progressBar1.Value += 2;
				// 冬季施工增加费
				nCurRow = 51;
				objCurTable.Range.Cells.Item(249).Range.InsertAfter(dt.Rows[nCurRow]["依据和计算方法"].ToString());
				if (decimal.Parse("0"+dt.Rows[nCurRow]["技工费"].ToString())!=0)
					objCurTable.Range.Cells.Item(250).Range.InsertAfter(decimal.Parse("0"+dt.Rows[nCurRow]["技工费"].ToString().Replace(",",""))+"");
				if (decimal.Parse("0"+dt.Rows[nCurRow]["普工费"].ToString())!=0)
					objCurTable.Range.Cells.Item(251).Range.InsertAfter(decimal.Parse("0"+dt.Rows[nCurRow]["普工费"].ToString().Replace(",",""))+"");
				if (decimal.Parse("0"+dt.Rows[nCurRow]["合计"].ToString())!=0)
					objCurTable.Range.Cells.Item(252).Range.InsertAfter(decimal.Parse("0"+dt.Rows[nCurRow]["合计"].ToString().Replace(",",""))+"");
				if (frmMain!=null)
					frmMain.progressBar1.Value += 2;
				// 临时设施费
				nCurRow = 52;
				objCurTable.Range.Cells.Item(258).Range.InsertAfter(dt.Rows[nCurRow]["依据和计算方法"].ToString());
				if (decimal.Parse("0"+dt.Rows[nCurRow]["技工费"].ToString())!=0)
					objCurTable.Range.Cells.Item(259).Range.InsertAfter(decimal.Parse("0"+dt.Rows[nCurRow]["技工费"].ToString().Replace(",",""))+"");
				if (decimal.Parse("0"+dt.Rows[nCurRow]["普工费"].ToString())!=0)
					objCurTable.Range.Cells.Item(260).Range.InsertAfter(decimal.Parse("0"+dt.Rows[nCurRow]["普工费"].ToString().Replace(",",""))+"");
				if (decimal.Parse("0"+dt.Rows[nCurRow]["合计"].ToString())!=0)
					objCurTable.Range.Cells.Item(261).Range.InsertAfter(decimal.Parse("0"+dt.Rows[nCurRow]["合计"].ToString().Replace(",",""))+"");
				// The 36 steps of 2 above reach 72. The bar is then set to 100 here.
				if (frmMain!=null)
					frmMain.progressBar1.Value = 100;
			}
			catch{}

			return true;
		}

		//表三（甲）
		private bool ExportTable03(frmExportToWord frmMain)
		{
			// Fills 表三甲显示表 into template table 3 with the paging of ExportTable01: 9 cells per row
			// from cell 32, the footer at 213, header number slot 2, and the stage-prefixed
			// heading in cell 18. The four text columns are copied as they are; the four labour
			// columns and the quantity are written only when nonzero.
			try
			{
				int nCurLine = 1;
				// Row k of a copy starts at 32 + 9 × (k − 1), so the 20th row starts at cell 32 +
				// 171 = 203.
				int nCurCellRow = 32;
				int nPerCellRow = 9;

				string strSqlCmd = string.Format("Select [序号],[定额编号],[项目名称],[单位],[数量],[定额技工工日],[定额普工工日],"+
					"[概预算技工工日],[概预算普工工日] From 表三甲显示表 Where [单项工程ID]={0} and 空行=0 Order By [ID]"
					,m_nProjID);

				if (frmMain!=null)
					frmMain.progressBar1.Value = 0;
				if (frmMain.checkBoxFreeTable.CheckState == CheckState.Checked)
				{
					CopyTable(3);
					PrintTableHeadText("建筑安装工程量"+m_strProjType+"算表(表三)甲","",m_strTableNumber[2],"全页");
					Word.Table objTable = m_objDoc2.Tables.Item(m_objDoc2.Tables.Count);
					objTable.Range.Cells.Item(18).Range.InsertAfter(m_strProjType+"算值(工日)");
					objTable=null;
					PrintTableBottomText(213);
					if (frmMain!=null)
						frmMain.progressBar1.Value = 100;
					return true;
				}
				OleDbDataAdapter dap = new OleDbDataAdapter(strSqlCmd,m_conn);
				if (frmMain!=null)
					frmMain.progressBar1.Value += 2;
				DataTable dt=new DataTable();
				if (frmMain!=null)
					frmMain.progressBar1.Value += 2;
				dap.Fill(dt);
				foreach(DataRow row in dt.Rows)
				{
					if (nCurLine%20==1)
					{
						CopyTable(3);
						string strFirstName = "建筑安装工程量"+m_strProjType+"算表(表三)甲";
						string strSecondName = "";
						string strTableNumber = m_strTableNumber[2];
						string strPageText;
						if (dt.Rows.Count>20)
							strPageText = "第 "+((int)((nCurLine+20)/20)).ToString()+" 页";
						else
							strPageText = "全页";
						PrintTableHeadText(strFirstName,strSecondName,strTableNumber,strPageText);
						Word.Table objTable = m_objDoc2.Tables.Item(m_objDoc2.Tables.Count);
						objTable.Range.Cells.Item(18).Range.InsertAfter(m_strProjType+"算值(工日)");
						objTable=null;
						PrintTableBottomText(213);
						nCurCellRow = 32;
					}
					Word.Table objCurTable = m_objDoc2.Tables.Item(m_objDoc2.Tables.Count);
					objCurTable.Range.Cells.Item(nCurCellRow).Range.InsertAfter(row["序号"].ToString());
					objCurTable.Range.Cells.Item(nCurCellRow+1).Range.InsertAfter(row["定额编号"].ToString());
					objCurTable.Range.Cells.Item(nCurCellRow+2).Range.InsertAfter(row["项目名称"].ToString());
					objCurTable.Range.Cells.Item(nCurCellRow+3).Range.InsertAfter(row["单位"].ToString());
					if (decimal.Parse("0"+row["数量"].ToString().Replace(",",""))!=0)
						objCurTable.Range.Cells.Item(nCurCellRow+4).Range.InsertAfter(decimal.Parse("0"+row["数量"].ToString().Replace(",",""))+"");
					if (decimal.Parse("0"+row["定额技工工日"].ToString().Replace(",",""))!=0)
						objCurTable.Range.Cells.Item(nCurCellRow+5).Range.InsertAfter(decimal.Parse("0"+row["定额技工工日"].ToString().Replace(",",""))+"");
					if (decimal.Parse("0"+row["定额普工工日"].ToString().Replace(",",""))!=0)
						objCurTable.Range.Cells.Item(nCurCellRow+6).Range.InsertAfter(decimal.Parse("0"+row["定额普工工日"].ToString().Replace(",",""))+"");
					if (decimal.Parse("0"+row["概预算技工工日"].ToString().Replace(",",""))!=0)
						objCurTable.Range.Cells.Item(nCurCellRow+7).Range.InsertAfter(decimal.Parse("0"+row["概预算技工工日"].ToString().Replace(",",""))+"");
					if (decimal.Parse("0"+row["概预算普工工日"].ToString().Replace(",",""))!=0)
						objCurTable.Range.Cells.Item(nCurCellRow+8).Range.InsertAfter(decimal.Parse("0"+row["概预算普工工日"].ToString().Replace(",",""))+"");

					// With 30 rows each step is 96 / 30 = 3, so the bar reaches 4 + 90 = 94 before
					// the final 100.
					if (frmMain!=null)
						frmMain.progressBar1.Value +=  96/(dt.Rows.Count);

					++nCurLine;
					nCurCellRow += nPerCellRow;
				}
				if (frmMain!=null)
					frmMain.progressBar1.Value = 100;
			}
			catch{}
			return true;
		}

		//表三（乙）
		private bool ExportTable03Y(frmExportToWord frmMain)
		{
			// Fills 表三乙显示表 into template table 4, paged like ExportTable01: 11 cells per row from
			// cell 38, the footer at 259, header number slot 3, and heading text in cell 19. Name,
			// machine, unit and 备注 are copied as text; the five numeric columns are written only
			// when nonzero.
			try
			{
				int nCurLine = 1;
				// Row k of a copy starts at 38 + 11 × (k − 1): row 2 starts at cell 49.
				int nCurCellRow = 38;
				int nPerCellRow = 11;

				string strSqlCmd = string.Format("Select [序号],[定额编号],[项目名称],[机械名称],[单位],[数量],[定额数量],"+
					"[定额单价],[概预算数量],[概预算合价],[备注] From 表三乙显示表 Where [单项工程ID]={0} and 空行=0 Order By [ID]"
					,m_nProjID);

				if (frmMain!=null)
					frmMain.progressBar1.Value = 0;
				if (frmMain.checkBoxFreeTable.CheckState == CheckState.Checked)
				{
					CopyTable(4);
					PrintTableHeadText("建筑安装工程施工机械使用费"+m_strProjType+"算表(表三)乙","",m_strTableNumber[3],"全页");
					Word.Table objTable = m_objDoc2.Tables.Item(m_objDoc2.Tables.Count);
					objTable.Range.Cells.Item(19).Range.InsertAfter(m_strProjType+"算值");
					objTable=null;
					PrintTableBottomText(259);
					if (frmMain!=null)
						frmMain.progressBar1.Value = 100;
					return true;
				}
				OleDbDataAdapter dap = new OleDbDataAdapter(strSqlCmd,m_conn);
				if (frmMain!=null)
					frmMain.progressBar1.Value += 2;
				DataTable dt=new DataTable();
				if (frmMain!=null)
					frmMain.progressBar1.Value += 2;
				dap.Fill(dt);
				foreach(DataRow row in dt.Rows)
				{
					if (nCurLine%20==1)
					{
						CopyTable(4);
						string strFirstName = "建筑安装工程施工机械使用费"+m_strProjType+"算表(表三)乙";
						string strSecondName = "";
						string strTableNumber = m_strTableNumber[3];
						// The third copy's label is (41 + 20) / 20 = 3.
						string strPageText;
						if (dt.Rows.Count>20)
							strPageText = "第 "+((int)((nCurLine+20)/20)).ToString()+" 页";
						else
							strPageText = "全页";
						PrintTableHeadText(strFirstName,strSecondName,strTableNumber,strPageText);
						Word.Table objTable = m_objDoc2.Tables.Item(m_objDoc2.Tables.Count);
						objTable.Range.Cells.Item(19).Range.InsertAfter(m_strProjType+"算值");
						objTable=null;
						PrintTableBottomText(259);
						nCurCellRow = 38;
					}
					Word.Table objCurTable = m_objDoc2.Tables.Item(m_objDoc2.Tables.Count);
					objCurTable.Range.Cells.Item(nCurCellRow).Range.InsertAfter(row["序号"].ToString());
					objCurTable.Range.Cells.Item(nCurCellRow+1).Range.InsertAfter(row["定额编号"].ToString());
					objCurTable.Range.Cells.Item(nCurCellRow+2).Range.InsertAfter(row["项目名称"].ToString());
					objCurTable.Range.Cells.Item(nCurCellRow+3).Range.InsertAfter(row["机械名称"].ToString());
					objCurTable.Range.Cells.Item(nCurCellRow+4).Range.InsertAfter(row["单位"].ToString());
					if (decimal.Parse("0"+row["数量"].ToString().Replace(",",""))!=0)
						objCurTable.Range.Cells.Item(nCurCellRow+5).Range.InsertAfter(decimal.Parse("0"+row["数量"].ToString().Replace(",",""))+"");
					if (decimal.Parse("0"+row["定额数量"].ToString().Replace(",",""))!=0)
						objCurTable.Range.Cells.Item(nCurCellRow+6).Range.InsertAfter(decimal.Parse("0"+row["定额数量"].ToString().Replace(",",""))+"");
					if (decimal.Parse("0"+row["定额单价"].ToString().Replace(",",""))!=0)
						objCurTable.Range.Cells.Item(nCurCellRow+7).Range.InsertAfter(decimal.Parse("0"+row["定额单价"].ToString().Replace(",",""))+"");
					if (decimal.Parse("0"+row["概预算数量"].ToString().Replace(",",""))!=0)
						objCurTable.Range.Cells.Item(nCurCellRow+8).Range.InsertAfter(decimal.Parse("0"+row["概预算数量"].ToString().Replace(",",""))+"");
					if (decimal.Parse("0"+row["概预算合价"].ToString().Replace(",",""))!=0)
						objCurTable.Range.Cells.Item(nCurCellRow+9).Range.InsertAfter(decimal.Parse("0"+row["概预算合价"].ToString().Replace(",",""))+"");
					objCurTable.Range.Cells.Item(nCurCellRow+10).Range.InsertAfter(row["备注"].ToString());

					// With 100 rows, 96 / 100 is 0, so the bar stays at 4 until the final
					// assignment.
					if (frmMain!=null)
						frmMain.progressBar1.Value +=  96/(dt.Rows.Count);

					++nCurLine;
					nCurCellRow += nPerCellRow;
				}
				if (frmMain!=null)
					frmMain.progressBar1.Value = 100;
			}
			catch{}
			return true;
		}

		//表四(一)
		private bool ExportTable_XuAnSheBei(frmExportToWord frmMain)
		{
			// Domestic equipment list from 表四甲需安设备显示表 into template table 5: 8 cells per row from
			// cell 28, the footer at 189, header number slot 4, and the subtitle 国内需安设备表. The
			// other 表四甲 exporters use this same template table and layout and differ only in
			// source view, subtitle and slot.
			try
			{
				int nCurLine = 1;
				// Row k of a copy starts at 28 + 8 × (k − 1): row 1 at cell 28 and row 20 at cell
				// 180.
				int nCurCellRow = 28;
				int nPerCellRow = 8;

				string strSqlCmd = string.Format("Select [序号],[名称],[规格程式],[单位],[数量],[单价],[合价],[备注] "+
					"From 表四甲需安设备显示表 Where [单项工程ID]={0} and 空行=0 Order By [ID]"
					,m_nProjID);

				if (frmMain!=null)
					frmMain.progressBar1.Value = 0;
				if (frmMain.checkBoxFreeTable.CheckState == CheckState.Checked)
				{
					CopyTable(5);
					PrintTableHeadText("器材"+m_strProjType+"算表(表四)甲","国内需安设备表",m_strTableNumber[4],"全页");
					PrintTableBottomText(189);
					if (frmMain!=null)
						frmMain.progressBar1.Value = 100;
					return true;
				}
				OleDbDataAdapter dap = new OleDbDataAdapter(strSqlCmd,m_conn);
				if (frmMain!=null)
					frmMain.progressBar1.Value += 2;
				DataTable dt=new DataTable();
				if (frmMain!=null)
					frmMain.progressBar1.Value += 2;
				dap.Fill(dt);
				foreach(DataRow row in dt.Rows)
				{
					if (nCurLine%20==1)
					{
						CopyTable(5);
						string strFirstName = "器材"+m_strProjType+"算表(表四)甲";
						string strSecondName = "国内需安设备表";
						string strTableNumber = m_strTableNumber[4];
						string strPageText;
						if (dt.Rows.Count>20)
							strPageText = "第 "+((int)((nCurLine+20)/20)).ToString()+" 页";
						else
							strPageText = "全页";
						PrintTableHeadText(strFirstName,strSecondName,strTableNumber,strPageText);
						PrintTableBottomText(189);
						nCurCellRow = 28;
					}
					Word.Table objCurTable = m_objDoc2.Tables.Item(m_objDoc2.Tables.Count);
					objCurTable.Range.Cells.Item(nCurCellRow).Range.InsertAfter(row["序号"].ToString());
					objCurTable.Range.Cells.Item(nCurCellRow+1).Range.InsertAfter(row["名称"].ToString());
					objCurTable.Range.Cells.Item(nCurCellRow+2).Range.InsertAfter(row["规格程式"].ToString());
					objCurTable.Range.Cells.Item(nCurCellRow+3).Range.InsertAfter(row["单位"].ToString());
					// Zero or empty quantity, price and amount leave their cells blank. The name,
					// 规格程式, unit and 备注 are always inserted, and an empty string adds nothing.
					if (decimal.Parse("0"+row["数量"].ToString().Replace(",",""))!=0)
						objCurTable.Range.Cells.Item(nCurCellRow+4).Range.InsertAfter(decimal.Parse("0"+row["数量"].ToString().Replace(",",""))+"");
					if (decimal.Parse("0"+row["单价"].ToString().Replace(",",""))!=0)
						objCurTable.Range.Cells.Item(nCurCellRow+5).Range.InsertAfter(decimal.Parse("0"+row["单价"].ToString().Replace(",",""))+"");
					if (decimal.Parse("0"+row["合价"].ToString().Replace(",",""))!=0)
						objCurTable.Range.Cells.Item(nCurCellRow+6).Range.InsertAfter(decimal.Parse("0"+row["合价"].ToString().Replace(",",""))+"");
					objCurTable.Range.Cells.Item(nCurCellRow+7).Range.InsertAfter(row["备注"].ToString());

					if (frmMain!=null)
						frmMain.progressBar1.Value +=  96/(dt.Rows.Count);

					++nCurLine;
					nCurCellRow += nPerCellRow;
				}
				if (frmMain!=null)
					frmMain.progressBar1.Value = 100;
			}
			catch{}
			return true;
		}

		//表四(二)
		private bool ExportTable_BuXuAnSheBei(frmExportToWord frmMain)
		{
			// Same as ExportTable_XuAnSheBei, but reads 表四甲不需安设备显示表, with the subtitle 国内不需安设备表
			// and header number slot 5.
			try
			{
				int nCurLine = 1;
				int nCurCellRow = 28;
				int nPerCellRow = 8;

				string strSqlCmd = string.Format("Select [序号],[名称],[规格程式],[单位],[数量],[单价],[合价],[备注] "+
					"From 表四甲不需安设备显示表 Where [单项工程ID]={0} and 空行=0 Order By [ID]"
					,m_nProjID);

				if (frmMain!=null)
					frmMain.progressBar1.Value = 0;
				if (frmMain.checkBoxFreeTable.CheckState == CheckState.Checked)
				{
					CopyTable(5);
					PrintTableHeadText("器材"+m_strProjType+"算表(表四)甲","国内不需安设备表",m_strTableNumber[5],"全页");
					PrintTableBottomText(189);
					if (frmMain!=null)
						frmMain.progressBar1.Value = 100;
					return true;
				}
				
				OleDbDataAdapter dap = new OleDbDataAdapter(strSqlCmd,m_conn);
				if (frmMain!=null)
					frmMain.progressBar1.Value += 2;
				DataTable dt=new DataTable();
				if (frmMain!=null)
					frmMain.progressBar1.Value += 2;
				dap.Fill(dt);
				foreach(DataRow row in dt.Rows)
				{
					if (nCurLine%20==1)
					{
						CopyTable(5);
						string strFirstName = "器材"+m_strProjType+"算表(表四)甲";
						string strSecondName = "国内不需安设备表";
						string strTableNumber = m_strTableNumber[5];
						// Labels follow (line + 20) / 20, so with 60 rows the copies say 第 1 页, 第
						// 2 页 and 第 3 页.
						string strPageText;
						if (dt.Rows.Count>20)
							strPageText = "第 "+((int)((nCurLine+20)/20)).ToString()+" 页";
						else
							strPageText = "全页";
						PrintTableHeadText(strFirstName,strSecondName,strTableNumber,strPageText);
						PrintTableBottomText(189);
						nCurCellRow = 28;
					}
					Word.Table objCurTable = m_objDoc2.Tables.Item(m_objDoc2.Tables.Count);
					objCurTable.Range.Cells.Item(nCurCellRow).Range.InsertAfter(row["序号"].ToString());
					objCurTable.Range.Cells.Item(nCurCellRow+1).Range.InsertAfter(row["名称"].ToString());
					objCurTable.Range.Cells.Item(nCurCellRow+2).Range.InsertAfter(row["规格程式"].ToString());
					objCurTable.Range.Cells.Item(nCurCellRow+3).Range.InsertAfter(row["单位"].ToString());
					if (decimal.Parse("0"+row["数量"].ToString().Replace(",",""))!=0)
						objCurTable.Range.Cells.Item(nCurCellRow+4).Range.InsertAfter(decimal.Parse("0"+row["数量"].ToString().Replace(",",""))+"");
					if (decimal.Parse("0"+row["单价"].ToString().Replace(",",""))!=0)
						objCurTable.Range.Cells.Item(nCurCellRow+5).Range.InsertAfter(decimal.Parse("0"+row["单价"].ToString().Replace(",",""))+"");
					if (decimal.Parse("0"+row["合价"].ToString().Replace(",",""))!=0)
						objCurTable.Range.Cells.Item(nCurCellRow+6).Range.InsertAfter(decimal.Parse("0"+row["合价"].ToString().Replace(",",""))+"");
					objCurTable.Range.Cells.Item(nCurCellRow+7).Range.InsertAfter(row["备注"].ToString());

					if (frmMain!=null)
						frmMain.progressBar1.Value +=  96/(dt.Rows.Count);

					++nCurLine;
					nCurCellRow += nPerCellRow;
				}
				if (frmMain!=null)
					frmMain.progressBar1.Value = 100;
			}
			catch{}
			return true;
		}

		//表四(三)
		private bool ExportTable_SheBeiMingXi(frmExportToWord frmMain)
		{
			// Same layout as ExportTable_XuAnSheBei, for 表四甲设备明细显示表, with the subtitle 国内设备明细 and
			// header number slot 6.
			try
			{
				int nCurLine = 1;
				int nCurCellRow = 28;
				int nPerCellRow = 8;

				string strSqlCmd = string.Format("Select [序号],[名称],[规格程式],[单位],[数量],[单价],[合价],[备注] "+
					"From 表四甲设备明细显示表 Where [单项工程ID]={0} and 空行=0 Order By [ID]"
					,m_nProjID);

				if (frmMain!=null)
					frmMain.progressBar1.Value = 0;
				if (frmMain.checkBoxFreeTable.CheckState == CheckState.Checked)
				{
					CopyTable(5);
					PrintTableHeadText("器材"+m_strProjType+"算表(表四)甲","国内设备明细",m_strTableNumber[6],"全页");
					PrintTableBottomText(189);
					if (frmMain!=null)
						frmMain.progressBar1.Value = 100;
					return true;
				}
				OleDbDataAdapter dap = new OleDbDataAdapter(strSqlCmd,m_conn);
				if (frmMain!=null)
					frmMain.progressBar1.Value += 2;
				DataTable dt=new DataTable();
				if (frmMain!=null)
					frmMain.progressBar1.Value += 2;
				dap.Fill(dt);
				foreach(DataRow row in dt.Rows)
				{
					if (nCurLine%20==1)
					{
						CopyTable(5);
						string strFirstName = "器材"+m_strProjType+"算表(表四)甲";
						string strSecondName = "国内设备明细";
						string strTableNumber = m_strTableNumber[6];
						string strPageText;
						if (dt.Rows.Count>20)
							strPageText = "第 "+((int)((nCurLine+20)/20)).ToString()+" 页";
						else
							strPageText = "全页";
						PrintTableHeadText(strFirstName,strSecondName,strTableNumber,strPageText);
						PrintTableBottomText(189);
						nCurCellRow = 28;
					}
					Word.Table objCurTable = m_objDoc2.Tables.Item(m_objDoc2.Tables.Count);
					objCurTable.Range.Cells.Item(nCurCellRow).Range.InsertAfter(row["序号"].ToString());
					objCurTable.Range.Cells.Item(nCurCellRow+1).Range.InsertAfter(row["名称"].ToString());
					objCurTable.Range.Cells.Item(nCurCellRow+2).Range.InsertAfter(row["规格程式"].ToString());
					objCurTable.Range.Cells.Item(nCurCellRow+3).Range.InsertAfter(row["单位"].ToString());
					if (decimal.Parse("0"+row["数量"].ToString().Replace(",",""))!=0)
						objCurTable.Range.Cells.Item(nCurCellRow+4).Range.InsertAfter(decimal.Parse("0"+row["数量"].ToString().Replace(",",""))+"");
					if (decimal.Parse("0"+row["单价"].ToString().Replace(",",""))!=0)
						objCurTable.Range.Cells.Item(nCurCellRow+5).Range.InsertAfter(decimal.Parse("0"+row["单价"].ToString().Replace(",",""))+"");
					if (decimal.Parse("0"+row["合价"].ToString().Replace(",",""))!=0)
						objCurTable.Range.Cells.Item(nCurCellRow+6).Range.InsertAfter(decimal.Parse("0"+row["合价"].ToString().Replace(",",""))+"");
					objCurTable.Range.Cells.Item(nCurCellRow+7).Range.InsertAfter(row["备注"].ToString());

					// With 12 rows each step adds 96 / 12 = 8, so the bar reaches exactly 100
					// before the final assignment.
					if (frmMain!=null)
						frmMain.progressBar1.Value +=  96/(dt.Rows.Count);

					++nCurLine;
					nCurCellRow += nPerCellRow;
				}
				if (frmMain!=null)
					frmMain.progressBar1.Value = 100;
			}
			catch{}
			return true;
		}

		//表四(四)
		private bool ExportTable_BeiPinBeiJian(frmExportToWord frmMain)
		{
			// Same layout as ExportTable_XuAnSheBei, for 表四甲备品备件显示表, with the subtitle 国内备品备件 and
			// header number slot 7.
			try
			{
				int nCurLine = 1;
				int nCurCellRow = 28;
				int nPerCellRow = 8;

				string strSqlCmd = string.Format("Select [序号],[名称],[规格程式],[单位],[数量],[单价],[合价],[备注] "+
					"From 表四甲备品备件显示表 Where [单项工程ID]={0} and 空行=0 Order By [ID]"
					,m_nProjID);

				if (frmMain!=null)
					frmMain.progressBar1.Value = 0;
				if (frmMain.checkBoxFreeTable.CheckState == CheckState.Checked)
				{
					CopyTable(5);
					PrintTableHeadText("器材"+m_strProjType+"算表(表四)甲","国内备品备件",m_strTableNumber[7],"全页");
					PrintTableBottomText(189);
					if (frmMain!=null)
						frmMain.progressBar1.Value = 100;
					return true;
				}
				OleDbDataAdapter dap = new OleDbDataAdapter(strSqlCmd,m_conn);
				if (frmMain!=null)
					frmMain.progressBar1.Value += 2;
				DataTable dt=new DataTable();
				if (frmMain!=null)
					frmMain.progressBar1.Value += 2;
				dap.Fill(dt);
				foreach(DataRow row in dt.Rows)
				{
					if (nCurLine%20==1)
					{
						CopyTable(5);
						string strFirstName = "器材"+m_strProjType+"算表(表四)甲";
						string strSecondName = "国内备品备件";
						string strTableNumber = m_strTableNumber[7];
						string strPageText;
						if (dt.Rows.Count>20)
							strPageText = "第 "+((int)((nCurLine+20)/20)).ToString()+" 页";
						else
							strPageText = "全页";
						PrintTableHeadText(strFirstName,strSecondName,strTableNumber,strPageText);
						PrintTableBottomText(189);
						// The cursor is reset to cell 28 each time a copy is pasted, so row 21 of
						// the data lands in row 1 of the second copy.
						nCurCellRow = 28;
					}
					Word.Table objCurTable = m_objDoc2.Tables.Item(m_objDoc2.Tables.Count);
					objCurTable.Range.Cells.Item(nCurCellRow).Range.InsertAfter(row["序号"].ToString());
					objCurTable.Range.Cells.Item(nCurCellRow+1).Range.InsertAfter(row["名称"].ToString());
					objCurTable.Range.Cells.Item(nCurCellRow+2).Range.InsertAfter(row["规格程式"].ToString());
					objCurTable.Range.Cells.Item(nCurCellRow+3).Range.InsertAfter(row["单位"].ToString());
					if (decimal.Parse("0"+row["数量"].ToString().Replace(",",""))!=0)
						objCurTable.Range.Cells.Item(nCurCellRow+4).Range.InsertAfter(decimal.Parse("0"+row["数量"].ToString().Replace(",",""))+"");
					if (decimal.Parse("0"+row["单价"].ToString().Replace(",",""))!=0)
						objCurTable.Range.Cells.Item(nCurCellRow+5).Range.InsertAfter(decimal.Parse("0"+row["单价"].ToString().Replace(",",""))+"");
					if (decimal.Parse("0"+row["合价"].ToString().Replace(",",""))!=0)
						objCurTable.Range.Cells.Item(nCurCellRow+6).Range.InsertAfter(decimal.Parse("0"+row["合价"].ToString().Replace(",",""))+"");
					objCurTable.Range.Cells.Item(nCurCellRow+7).Range.InsertAfter(row["备注"].ToString());

					if (frmMain!=null)
						frmMain.progressBar1.Value +=  96/(dt.Rows.Count);

					++nCurLine;
					nCurCellRow += nPerCellRow;
				}
				if (frmMain!=null)
					frmMain.progressBar1.Value = 100;
			}
			catch{}
			return true;
		}

		//表四(五)
		private bool ExportTable_WeiHuQiJu(frmExportToWord frmMain)
		{
			// Same layout as ExportTable_XuAnSheBei, for 表四甲维护器具显示表, with the subtitle 国内维护器具 and
			// header number slot 8.
			try
			{
				int nCurLine = 1;
				int nCurCellRow = 28;
				int nPerCellRow = 8;

				string strSqlCmd = string.Format("Select [序号],[名称],[规格程式],[单位],[数量],[单价],[合价],[备注] "+
					"From 表四甲维护器具显示表 Where [单项工程ID]={0} and 空行=0 Order By [ID]"
					,m_nProjID);

				if (frmMain!=null)
					frmMain.progressBar1.Value = 0;
				if (frmMain.checkBoxFreeTable.CheckState == CheckState.Checked)
				{
					CopyTable(5);
					PrintTableHeadText("器材"+m_strProjType+"算表(表四)甲","国内维护器具",m_strTableNumber[8],"全页");
					PrintTableBottomText(189);
					if (frmMain!=null)
						frmMain.progressBar1.Value = 100;
					return true;
				}
				OleDbDataAdapter dap = new OleDbDataAdapter(strSqlCmd,m_conn);
				if (frmMain!=null)
					frmMain.progressBar1.Value += 2;
				DataTable dt=new DataTable();
				if (frmMain!=null)
					frmMain.progressBar1.Value += 2;
				dap.Fill(dt);
				foreach(DataRow row in dt.Rows)
				{
					if (nCurLine%20==1)
					{
						CopyTable(5);
						string strFirstName = "器材"+m_strProjType+"算表(表四)甲";
						string strSecondName = "国内维护器具";
						string strTableNumber = m_strTableNumber[8];
						string strPageText;
						if (dt.Rows.Count>20)
							strPageText = "第 "+((int)((nCurLine+20)/20)).ToString()+" 页";
						else
							strPageText = "全页";
						PrintTableHeadText(strFirstName,strSecondName,strTableNumber,strPageText);
						PrintTableBottomText(189);
						nCurCellRow = 28;
					}
					Word.Table objCurTable = m_objDoc2.Tables.Item(m_objDoc2.Tables.Count);
					objCurTable.Range.Cells.Item(nCurCellRow).Range.InsertAfter(row["序号"].ToString());
					objCurTable.Range.Cells.Item(nCurCellRow+1).Range.InsertAfter(row["名称"].ToString());
					objCurTable.Range.Cells.Item(nCurCellRow+2).Range.InsertAfter(row["规格程式"].ToString());
					objCurTable.Range.Cells.Item(nCurCellRow+3).Range.InsertAfter(row["单位"].ToString());
					if (decimal.Parse("0"+row["数量"].ToString().Replace(",",""))!=0)
						objCurTable.Range.Cells.Item(nCurCellRow+4).Range.InsertAfter(decimal.Parse("0"+row["数量"].ToString().Replace(",",""))+"");
					if (decimal.Parse("0"+row["单价"].ToString().Replace(",",""))!=0)
						objCurTable.Range.Cells.Item(nCurCellRow+5).Range.InsertAfter(decimal.Parse("0"+row["单价"].ToString().Replace(",",""))+"");
					if (decimal.Parse("0"+row["合价"].ToString().Replace(",",""))!=0)
						objCurTable.Range.Cells.Item(nCurCellRow+6).Range.InsertAfter(decimal.Parse("0"+row["合价"].ToString().Replace(",",""))+"");
					objCurTable.Range.Cells.Item(nCurCellRow+7).Range.InsertAfter(row["备注"].ToString());

					if (frmMain!=null)
						frmMain.progressBar1.Value +=  96/(dt.Rows.Count);

					++nCurLine;
					// Each row moves the cursor by 8 cells: 28, 36, 44 and so on.
					nCurCellRow += nPerCellRow;
				}
				if (frmMain!=null)
					frmMain.progressBar1.Value = 100;
			}
			catch{}
			return true;
		}

		//表四(六)
		private bool ExportTable_ZhuCai(frmExportToWord frmMain)
		{
			// Same layout as ExportTable_XuAnSheBei, for 表四甲主要材料显示表, with the subtitle 国内主材表 and
			// header number slot 9.
			try
			{
				int nCurLine = 1;
				int nCurCellRow = 28;
				int nPerCellRow = 8;

				string strSqlCmd = string.Format("Select [序号],[名称],[规格程式],[单位],[数量],[单价],[合价],[备注] "+
					"From 表四甲主要材料显示表 Where [单项工程ID]={0} and 空行=0 Order By [ID]"
					,m_nProjID);

				if (frmMain!=null)
					frmMain.progressBar1.Value = 0;
				if (frmMain.checkBoxFreeTable.CheckState == CheckState.Checked)
				{
					CopyTable(5);
					PrintTableHeadText("器材"+m_strProjType+"算表(表四)甲","国内主材表",m_strTableNumber[9],"全页");
					PrintTableBottomText(189);
					if (frmMain!=null)
						frmMain.progressBar1.Value = 100;
					return true;
				}
				OleDbDataAdapter dap = new OleDbDataAdapter(strSqlCmd,m_conn);
				if (frmMain!=null)
					frmMain.progressBar1.Value += 2;
				DataTable dt=new DataTable();
				if (frmMain!=null)
					frmMain.progressBar1.Value += 2;
				dap.Fill(dt);
				foreach(DataRow row in dt.Rows)
				{
					if (nCurLine%20==1)
					{
						CopyTable(5);
						string strFirstName = "器材"+m_strProjType+"算表(表四)甲";
						string strSecondName = "国内主材表";
						string strTableNumber = m_strTableNumber[9];
						string strPageText;
						if (dt.Rows.Count>20)
							strPageText = "第 "+((int)((nCurLine+20)/20)).ToString()+" 页";
						else
							strPageText = "全页";
						PrintTableHeadText(strFirstName,strSecondName,strTableNumber,strPageText);
						PrintTableBottomText(189);
						nCurCellRow = 28;
					}
					Word.Table objCurTable = m_objDoc2.Tables.Item(m_objDoc2.Tables.Count);
					objCurTable.Range.Cells.Item(nCurCellRow).Range.InsertAfter(row["序号"].ToString());
					objCurTable.Range.Cells.Item(nCurCellRow+1).Range.InsertAfter(row["名称"].ToString());
					objCurTable.Range.Cells.Item(nCurCellRow+2).Range.InsertAfter(row["规格程式"].ToString());
					objCurTable.Range.Cells.Item(nCurCellRow+3).Range.InsertAfter(row["单位"].ToString());
					// Commas are removed before parsing, so a stored 2,000 is written as 2000.
					if (decimal.Parse("0"+row["数量"].ToString().Replace(",",""))!=0)
						objCurTable.Range.Cells.Item(nCurCellRow+4).Range.InsertAfter(decimal.Parse("0"+row["数量"].ToString().Replace(",",""))+"");
					if (decimal.Parse("0"+row["单价"].ToString().Replace(",",""))!=0)
						objCurTable.Range.Cells.Item(nCurCellRow+5).Range.InsertAfter(decimal.Parse("0"+row["单价"].ToString().Replace(",",""))+"");
					if (decimal.Parse("0"+row["合价"].ToString().Replace(",",""))!=0)
						objCurTable.Range.Cells.Item(nCurCellRow+6).Range.InsertAfter(decimal.Parse("0"+row["合价"].ToString().Replace(",",""))+"");
					objCurTable.Range.Cells.Item(nCurCellRow+7).Range.InsertAfter(row["备注"].ToString());

					if (frmMain!=null)
						frmMain.progressBar1.Value +=  96/(dt.Rows.Count);

					++nCurLine;
					nCurCellRow += nPerCellRow;
				}
				if (frmMain!=null)
					frmMain.progressBar1.Value = 100;
			}
			catch{}
			return true;
		}

		//表四(七)
		private bool ExportTable_WeiHuCaiLiao(frmExportToWord frmMain)
		{
			// Same layout as ExportTable_XuAnSheBei, for 表四甲维护材料显示表, with the subtitle 国内维护材料表 and
			// header number slot 10.
			try
			{
				int nCurLine = 1;
				int nCurCellRow = 28;
				int nPerCellRow = 8;

				string strSqlCmd = string.Format("Select [序号],[名称],[规格程式],[单位],[数量],[单价],[合价],[备注] "+
					"From 表四甲维护材料显示表 Where [单项工程ID]={0} and 空行=0 Order By [ID]"
					,m_nProjID);

				if (frmMain!=null)
					frmMain.progressBar1.Value = 0;
				if (frmMain.checkBoxFreeTable.CheckState == CheckState.Checked)
				{
					CopyTable(5);
					PrintTableHeadText("器材"+m_strProjType+"算表(表四)甲","国内维护材料表",m_strTableNumber[10],"全页");
					PrintTableBottomText(189);
					if (frmMain!=null)
						frmMain.progressBar1.Value = 100;
					return true;
				}
				OleDbDataAdapter dap = new OleDbDataAdapter(strSqlCmd,m_conn);
				if (frmMain!=null)
					frmMain.progressBar1.Value += 2;
				DataTable dt=new DataTable();
				if (frmMain!=null)
					frmMain.progressBar1.Value += 2;
				dap.Fill(dt);
				foreach(DataRow row in dt.Rows)
				{
					if (nCurLine%20==1)
					{
						CopyTable(5);
						string strFirstName = "器材"+m_strProjType+"算表(表四)甲";
						string strSecondName = "国内维护材料表";
						string strTableNumber = m_strTableNumber[10];
						// With exactly 20 rows there is one copy labelled 全页; a 21st row switches
						// every copy to numbered pages.
						string strPageText;
						if (dt.Rows.Count>20)
							strPageText = "第 "+((int)((nCurLine+20)/20)).ToString()+" 页";
						else
							strPageText = "全页";
						PrintTableHeadText(strFirstName,strSecondName,strTableNumber,strPageText);
						PrintTableBottomText(189);
						nCurCellRow = 28;
					}
					Word.Table objCurTable = m_objDoc2.Tables.Item(m_objDoc2.Tables.Count);
					objCurTable.Range.Cells.Item(nCurCellRow).Range.InsertAfter(row["序号"].ToString());
					objCurTable.Range.Cells.Item(nCurCellRow+1).Range.InsertAfter(row["名称"].ToString());
					objCurTable.Range.Cells.Item(nCurCellRow+2).Range.InsertAfter(row["规格程式"].ToString());
					objCurTable.Range.Cells.Item(nCurCellRow+3).Range.InsertAfter(row["单位"].ToString());
					if (decimal.Parse("0"+row["数量"].ToString().Replace(",",""))!=0)
						objCurTable.Range.Cells.Item(nCurCellRow+4).Range.InsertAfter(decimal.Parse("0"+row["数量"].ToString().Replace(",",""))+"");
					if (decimal.Parse("0"+row["单价"].ToString().Replace(",",""))!=0)
						objCurTable.Range.Cells.Item(nCurCellRow+5).Range.InsertAfter(decimal.Parse("0"+row["单价"].ToString().Replace(",",""))+"");
					if (decimal.Parse("0"+row["合价"].ToString().Replace(",",""))!=0)
						objCurTable.Range.Cells.Item(nCurCellRow+6).Range.InsertAfter(decimal.Parse("0"+row["合价"].ToString().Replace(",",""))+"");
					objCurTable.Range.Cells.Item(nCurCellRow+7).Range.InsertAfter(row["备注"].ToString());

					if (frmMain!=null)
						frmMain.progressBar1.Value +=  96/(dt.Rows.Count);

					++nCurLine;
					nCurCellRow += nPerCellRow;
				}
				if (frmMain!=null)
					frmMain.progressBar1.Value = 100;
			}
			catch{}
			return true;
		}

		//表四(八)
		private bool ExportTable_XuAnSheBei_Y(frmExportToWord frmMain)
		{
			// Imported equipment list from 表四乙需安设备显示表 into template table 6: 10 cells per row from
			// cell 36, the footer at 237, header number slot 11, and the subtitle 引进需安设备表.
			// Foreign-currency and RMB unit prices and totals each get their own cell. The other
			// 表四乙 exporters share this layout.
			try
			{
				int nCurLine = 1;
				// Row k of a copy starts at 36 + 10 × (k − 1): the 5th row starts at cell 76.
				int nCurCellRow = 36;
				int nPerCellRow = 10;

				string strSqlCmd = string.Format("Select [序号],[中文名称],[外文名称],[单位],[数量],[外币单价],[人民币单价],[外币合价],"+
					"[人民币合价],[备注] From 表四乙需安设备显示表 Where [单项工程ID]={0} and 空行=0 Order By [ID]"
					,m_nProjID);

				if (frmMain!=null)
					frmMain.progressBar1.Value = 0;
				if (frmMain.checkBoxFreeTable.CheckState == CheckState.Checked)
				{
					CopyTable(6);
					PrintTableHeadText("引进工程器材"+m_strProjType+"算表(表四)乙","引进需安设备表",m_strTableNumber[11],"全页");
					PrintTableBottomText(237);
					if (frmMain!=null)
						frmMain.progressBar1.Value = 100;
					return true;
				}
				OleDbDataAdapter dap = new OleDbDataAdapter(strSqlCmd,m_conn);
				if (frmMain!=null)
					frmMain.progressBar1.Value += 2;
				DataTable dt=new DataTable();
				if (frmMain!=null)
					frmMain.progressBar1.Value += 2;
				dap.Fill(dt);
				foreach(DataRow row in dt.Rows)
				{
					if (nCurLine%20==1)
					{
						CopyTable(6);
						string strFirstName = "引进工程器材"+m_strProjType+"算表(表四)乙";
						string strSecondName = "引进需安设备表";
						string strTableNumber = m_strTableNumber[11];
						string strPageText;
						if (dt.Rows.Count>20)
							strPageText = "第 "+((int)((nCurLine+20)/20)).ToString()+" 页";
						else
							strPageText = "全页";
						PrintTableHeadText(strFirstName,strSecondName,strTableNumber,strPageText);
						PrintTableBottomText(237);
						nCurCellRow = 36;
					}
					Word.Table objCurTable = m_objDoc2.Tables.Item(m_objDoc2.Tables.Count);
					objCurTable.Range.Cells.Item(nCurCellRow).Range.InsertAfter(row["序号"].ToString());
					objCurTable.Range.Cells.Item(nCurCellRow+1).Range.InsertAfter(row["中文名称"].ToString());
					objCurTable.Range.Cells.Item(nCurCellRow+2).Range.InsertAfter(row["外文名称"].ToString());
					objCurTable.Range.Cells.Item(nCurCellRow+3).Range.InsertAfter(row["单位"].ToString());
					if (decimal.Parse("0"+row["数量"].ToString().Replace(",",""))!=0)
						objCurTable.Range.Cells.Item(nCurCellRow+4).Range.InsertAfter(decimal.Parse("0"+row["数量"].ToString().Replace(",",""))+"");
					// Each of the four price columns is checked separately, so a row with only an
					// RMB price leaves the foreign-currency cells blank.
					if (decimal.Parse("0"+row["外币单价"].ToString().Replace(",",""))!=0)
						objCurTable.Range.Cells.Item(nCurCellRow+5).Range.InsertAfter(decimal.Parse("0"+row["外币单价"].ToString().Replace(",",""))+"");
					if (decimal.Parse("0"+row["人民币单价"].ToString().Replace(",",""))!=0)
						objCurTable.Range.Cells.Item(nCurCellRow+6).Range.InsertAfter(decimal.Parse("0"+row["人民币单价"].ToString().Replace(",",""))+"");
					if (decimal.Parse("0"+row["外币合价"].ToString().Replace(",",""))!=0)
						objCurTable.Range.Cells.Item(nCurCellRow+7).Range.InsertAfter(decimal.Parse("0"+row["外币合价"].ToString().Replace(",",""))+"");
					if (decimal.Parse("0"+row["人民币合价"].ToString().Replace(",",""))!=0)
						objCurTable.Range.Cells.Item(nCurCellRow+8).Range.InsertAfter(decimal.Parse("0"+row["人民币合价"].ToString().Replace(",",""))+"");
					objCurTable.Range.Cells.Item(nCurCellRow+9).Range.InsertAfter(row["备注"].ToString());

					if (frmMain!=null)
						frmMain.progressBar1.Value +=  96/(dt.Rows.Count);

					++nCurLine;
					nCurCellRow += nPerCellRow;
				}
				if (frmMain!=null)
					frmMain.progressBar1.Value = 100;
			}
			catch{}
			return true;
		}

		//表四(九)
		private bool ExportTable_BuXuAnSheBei_Y(frmExportToWord frmMain)
		{
			// Same as ExportTable_XuAnSheBei_Y, but reads 表四乙不需安设备显示表, with the subtitle 引进不需安设备表
			// and header number slot 12.
			try
			{
				int nCurLine = 1;
				int nCurCellRow = 36;
				int nPerCellRow = 10;

				string strSqlCmd = string.Format("Select [序号],[中文名称],[外文名称],[单位],[数量],[外币单价],[人民币单价],[外币合价],"+
					"[人民币合价],[备注] From 表四乙不需安设备显示表 Where [单项工程ID]={0} and 空行=0 Order By [ID]"
					,m_nProjID);

				if (frmMain!=null)
					frmMain.progressBar1.Value = 0;
				if (frmMain.checkBoxFreeTable.CheckState == CheckState.Checked)
				{
					CopyTable(6);
					PrintTableHeadText("引进工程器材"+m_strProjType+"算表(表四)乙","引进不需安设备表",m_strTableNumber[12],"全页");
					PrintTableBottomText(237);
					if (frmMain!=null)
						frmMain.progressBar1.Value = 100;
					return true;
				}
				OleDbDataAdapter dap = new OleDbDataAdapter(strSqlCmd,m_conn);
				if (frmMain!=null)
					frmMain.progressBar1.Value += 2;
				DataTable dt=new DataTable();
				if (frmMain!=null)
					frmMain.progressBar1.Value += 2;
				dap.Fill(dt);
				foreach(DataRow row in dt.Rows)
				{
					if (nCurLine%20==1)
					{
						CopyTable(6);
						string strFirstName = "引进工程器材"+m_strProjType+"算表(表四)乙";
						string strSecondName = "引进不需安设备表";
						string strTableNumber = m_strTableNumber[12];
						string strPageText;
						if (dt.Rows.Count>20)
							strPageText = "第 "+((int)((nCurLine+20)/20)).ToString()+" 页";
						else
							strPageText = "全页";
						PrintTableHeadText(strFirstName,strSecondName,strTableNumber,strPageText);
						PrintTableBottomText(237);
						// The reset to cell 36 makes row 21 of the data the first row of the
						// second copy.
						nCurCellRow = 36;
					}
					Word.Table objCurTable = m_objDoc2.Tables.Item(m_objDoc2.Tables.Count);
					objCurTable.Range.Cells.Item(nCurCellRow).Range.InsertAfter(row["序号"].ToString());
					objCurTable.Range.Cells.Item(nCurCellRow+1).Range.InsertAfter(row["中文名称"].ToString());
					objCurTable.Range.Cells.Item(nCurCellRow+2).Range.InsertAfter(row["外文名称"].ToString());
					objCurTable.Range.Cells.Item(nCurCellRow+3).Range.InsertAfter(row["单位"].ToString());
					if (decimal.Parse("0"+row["数量"].ToString().Replace(",",""))!=0)
						objCurTable.Range.Cells.Item(nCurCellRow+4).Range.InsertAfter(decimal.Parse("0"+row["数量"].ToString().Replace(",",""))+"");
					if (decimal.Parse("0"+row["外币单价"].ToString().Replace(",",""))!=0)
						objCurTable.Range.Cells.Item(nCurCellRow+5).Range.InsertAfter(decimal.Parse("0"+row["外币单价"].ToString().Replace(",",""))+"");
					if (decimal.Parse("0"+row["人民币单价"].ToString().Replace(",",""))!=0)
						objCurTable.Range.Cells.Item(nCurCellRow+6).Range.InsertAfter(decimal.Parse("0"+row["人民币单价"].ToString().Replace(",",""))+"");
					if (decimal.Parse("0"+row["外币合价"].ToString().Replace(",",""))!=0)
						objCurTable.Range.Cells.Item(nCurCellRow+7).Range.InsertAfter(decimal.Parse("0"+row["外币合价"].ToString().Replace(",",""))+"");
					if (decimal.Parse("0"+row["人民币合价"].ToString().Replace(",",""))!=0)
						objCurTable.Range.Cells.Item(nCurCellRow+8).Range.InsertAfter(decimal.Parse("0"+row["人民币合价"].ToString().Replace(",",""))+"");
					objCurTable.Range.Cells.Item(nCurCellRow+9).Range.InsertAfter(row["备注"].ToString());

					if (frmMain!=null)
						frmMain.progressBar1.Value +=  96/(dt.Rows.Count);

					++nCurLine;
					nCurCellRow += nPerCellRow;
				}
				if (frmMain!=null)
					frmMain.progressBar1.Value = 100;
			}
			catch{}
			return true;
		}

		//表四(十)
		private bool ExportTable_SheBeiMingXi_Y(frmExportToWord frmMain)
		{
			// Same layout as ExportTable_XuAnSheBei_Y, for 表四乙设备明细显示表, with the subtitle 引进设备明细
			// and header number slot 13.
			try
			{
				int nCurLine = 1;
				int nCurCellRow = 36;
				int nPerCellRow = 10;

				string strSqlCmd = string.Format("Select [序号],[中文名称],[外文名称],[单位],[数量],[外币单价],[人民币单价],[外币合价],"+
					"[人民币合价],[备注] From 表四乙设备明细显示表 Where [单项工程ID]={0} and 空行=0 Order By [ID]"
					,m_nProjID);

				if (frmMain!=null)
					frmMain.progressBar1.Value = 0;
				if (frmMain.checkBoxFreeTable.CheckState == CheckState.Checked)
				{
					CopyTable(6);
					PrintTableHeadText("引进工程器材"+m_strProjType+"算表(表四)乙","引进设备明细",m_strTableNumber[13],"全页");
					PrintTableBottomText(237);
					if (frmMain!=null)
						frmMain.progressBar1.Value = 100;
					return true;
				}
				OleDbDataAdapter dap = new OleDbDataAdapter(strSqlCmd,m_conn);
				if (frmMain!=null)
					frmMain.progressBar1.Value += 2;
				DataTable dt=new DataTable();
				if (frmMain!=null)
					frmMain.progressBar1.Value += 2;
				dap.Fill(dt);
				foreach(DataRow row in dt.Rows)
				{
					if (nCurLine%20==1)
					{
						CopyTable(6);
						string strFirstName = "引进工程器材"+m_strProjType+"算表(表四)乙";
						string strSecondName = "引进设备明细";
						string strTableNumber = m_strTableNumber[13];
						string strPageText;
						if (dt.Rows.Count>20)
							strPageText = "第 "+((int)((nCurLine+20)/20)).ToString()+" 页";
						else
							strPageText = "全页";
						PrintTableHeadText(strFirstName,strSecondName,strTableNumber,strPageText);
						PrintTableBottomText(237);
						nCurCellRow = 36;
					}
					Word.Table objCurTable = m_objDoc2.Tables.Item(m_objDoc2.Tables.Count);
					objCurTable.Range.Cells.Item(nCurCellRow).Range.InsertAfter(row["序号"].ToString());
					objCurTable.Range.Cells.Item(nCurCellRow+1).Range.InsertAfter(row["中文名称"].ToString());
					objCurTable.Range.Cells.Item(nCurCellRow+2).Range.InsertAfter(row["外文名称"].ToString());
					objCurTable.Range.Cells.Item(nCurCellRow+3).Range.InsertAfter(row["单位"].ToString());
					if (decimal.Parse("0"+row["数量"].ToString().Replace(",",""))!=0)
						objCurTable.Range.Cells.Item(nCurCellRow+4).Range.InsertAfter(decimal.Parse("0"+row["数量"].ToString().Replace(",",""))+"");
					if (decimal.Parse("0"+row["外币单价"].ToString().Replace(",",""))!=0)
						objCurTable.Range.Cells.Item(nCurCellRow+5).Range.InsertAfter(decimal.Parse("0"+row["外币单价"].ToString().Replace(",",""))+"");
					if (decimal.Parse("0"+row["人民币单价"].ToString().Replace(",",""))!=0)
						objCurTable.Range.Cells.Item(nCurCellRow+6).Range.InsertAfter(decimal.Parse("0"+row["人民币单价"].ToString().Replace(",",""))+"");
					if (decimal.Parse("0"+row["外币合价"].ToString().Replace(",",""))!=0)
						objCurTable.Range.Cells.Item(nCurCellRow+7).Range.InsertAfter(decimal.Parse("0"+row["外币合价"].ToString().Replace(",",""))+"");
					if (decimal.Parse("0"+row["人民币合价"].ToString().Replace(",",""))!=0)
						objCurTable.Range.Cells.Item(nCurCellRow+8).Range.InsertAfter(decimal.Parse("0"+row["人民币合价"].ToString().Replace(",",""))+"");
					objCurTable.Range.Cells.Item(nCurCellRow+9).Range.InsertAfter(row["备注"].ToString());

					// With 24 rows each step adds 96 / 24 = 4, so the bar reaches exactly 100.
					if (frmMain!=null)
						frmMain.progressBar1.Value +=  96/(dt.Rows.Count);

					++nCurLine;
					nCurCellRow += nPerCellRow;
				}
				if (frmMain!=null)
					frmMain.progressBar1.Value = 100;
			}
			catch{}
			return true;
		}


		//表四(十一)
		private bool ExportTable_ZhuCai_Y(frmExportToWord frmMain)
		{
			// Same layout as ExportTable_XuAnSheBei_Y, for 表四乙主要材料显示表, with the subtitle 引进主材表 and
			// header number slot 14.
			try
			{
				int nCurLine = 1;
				int nCurCellRow = 36;
				int nPerCellRow = 10;

				string strSqlCmd = string.Format("Select [序号],[中文名称],[外文名称],[单位],[数量],[外币单价],[人民币单价],[外币合价],"+
					"[人民币合价],[备注] From 表四乙主要材料显示表 Where [单项工程ID]={0} and 空行=0 Order By [ID]"
					,m_nProjID);

				if (frmMain!=null)
					frmMain.progressBar1.Value = 0;
				if (frmMain.checkBoxFreeTable.CheckState == CheckState.Checked)
				{
					CopyTable(6);
					PrintTableHeadText("引进工程器材"+m_strProjType+"算表(表四)乙","引进主材表",m_strTableNumber[14],"全页");
					PrintTableBottomText(237);
					if (frmMain!=null)
						frmMain.progressBar1.Value = 100;
					return true;
				}
				OleDbDataAdapter dap = new OleDbDataAdapter(strSqlCmd,m_conn);
				if (frmMain!=null)
					frmMain.progressBar1.Value += 2;
				DataTable dt=new DataTable();
				if (frmMain!=null)
					frmMain.progressBar1.Value += 2;
				dap.Fill(dt);
				foreach(DataRow row in dt.Rows)
				{
					if (nCurLine%20==1)
					{
						CopyTable(6);
						string strFirstName = "引进工程器材"+m_strProjType+"算表(表四)乙";
						string strSecondName = "引进主材表";
						string strTableNumber = m_strTableNumber[14];
						string strPageText;
						if (dt.Rows.Count>20)
							strPageText = "第 "+((int)((nCurLine+20)/20)).ToString()+" 页";
						else
							strPageText = "全页";
						PrintTableHeadText(strFirstName,strSecondName,strTableNumber,strPageText);
						PrintTableBottomText(237);
						nCurCellRow = 36;
					}
					Word.Table objCurTable = m_objDoc2.Tables.Item(m_objDoc2.Tables.Count);
					objCurTable.Range.Cells.Item(nCurCellRow).Range.InsertAfter(row["序号"].ToString());
					objCurTable.Range.Cells.Item(nCurCellRow+1).Range.InsertAfter(row["中文名称"].ToString());
					objCurTable.Range.Cells.Item(nCurCellRow+2).Range.InsertAfter(row["外文名称"].ToString());
					objCurTable.Range.Cells.Item(nCurCellRow+3).Range.InsertAfter(row["单位"].ToString());
					if (decimal.Parse("0"+row["数量"].ToString().Replace(",",""))!=0)
						objCurTable.Range.Cells.Item(nCurCellRow+4).Range.InsertAfter(decimal.Parse("0"+row["数量"].ToString().Replace(",",""))+"");
					if (decimal.Parse("0"+row["外币单价"].ToString().Replace(",",""))!=0)
						objCurTable.Range.Cells.Item(nCurCellRow+5).Range.InsertAfter(decimal.Parse("0"+row["外币单价"].ToString().Replace(",",""))+"");
					if (decimal.Parse("0"+row["人民币单价"].ToString().Replace(",",""))!=0)
						objCurTable.Range.Cells.Item(nCurCellRow+6).Range.InsertAfter(decimal.Parse("0"+row["人民币单价"].ToString().Replace(",",""))+"");
					if (decimal.Parse("0"+row["外币合价"].ToString().Replace(",",""))!=0)
						objCurTable.Range.Cells.Item(nCurCellRow+7).Range.InsertAfter(decimal.Parse("0"+row["外币合价"].ToString().Replace(",",""))+"");
					if (decimal.Parse("0"+row["人民币合价"].ToString().Replace(",",""))!=0)
						objCurTable.Range.Cells.Item(nCurCellRow+8).Range.InsertAfter(decimal.Parse("0"+row["人民币合价"].ToString().Replace(",",""))+"");
					objCurTable.Range.Cells.Item(nCurCellRow+9).Range.InsertAfter(row["备注"].ToString());

					if (frmMain!=null)
						frmMain.progressBar1.Value +=  96/(dt.Rows.Count);

					++nCurLine;
					nCurCellRow += nPerCellRow;
				}
				if (frmMain!=null)
					frmMain.progressBar1.Value = 100;
			}
			catch{}
			return true;
		}

		//表四(十二)
		private bool ExportTable_BeiPingBeiJian_Y(frmExportToWord frmMain)
		{
			// Same layout as ExportTable_XuAnSheBei_Y, for 表四乙备品备件显示表, with the subtitle 引进备品备件表
			// and header number slot 15.
			try
			{
				int nCurLine = 1;
				int nCurCellRow = 36;
				int nPerCellRow = 10;

				string strSqlCmd = string.Format("Select [序号],[中文名称],[外文名称],[单位],[数量],[外币单价],[人民币单价],[外币合价],"+
					"[人民币合价],[备注] From 表四乙备品备件显示表 Where [单项工程ID]={0} and 空行=0 Order By [ID]"
					,m_nProjID);

				if (frmMain!=null)
					frmMain.progressBar1.Value = 0;
				if (frmMain.checkBoxFreeTable.CheckState == CheckState.Checked)
				{
					CopyTable(6);
					PrintTableHeadText("引进工程器材"+m_strProjType+"算表(表四)乙","引进备品备件表",m_strTableNumber[15],"全页");
					PrintTableBottomText(237);
					if (frmMain!=null)
						frmMain.progressBar1.Value = 100;
					return true;
				}
				OleDbDataAdapter dap = new OleDbDataAdapter(strSqlCmd,m_conn);
				if (frmMain!=null)
					frmMain.progressBar1.Value += 2;
				DataTable dt=new DataTable();
				if (frmMain!=null)
					frmMain.progressBar1.Value += 2;
				dap.Fill(dt);
				foreach(DataRow row in dt.Rows)
				{
					if (nCurLine%20==1)
					{
						CopyTable(6);
						string strFirstName = "引进工程器材"+m_strProjType+"算表(表四)乙";
						string strSecondName = "引进备品备件表";
						string strTableNumber = m_strTableNumber[15];
						string strPageText;
						if (dt.Rows.Count>20)
							strPageText = "第 "+((int)((nCurLine+20)/20)).ToString()+" 页";
						else
							strPageText = "全页";
						PrintTableHeadText(strFirstName,strSecondName,strTableNumber,strPageText);
						PrintTableBottomText(237);
						nCurCellRow = 36;
					}
					Word.Table objCurTable = m_objDoc2.Tables.Item(m_objDoc2.Tables.Count);
					objCurTable.Range.Cells.Item(nCurCellRow).Range.InsertAfter(row["序号"].ToString());
					objCurTable.Range.Cells.Item(nCurCellRow+1).Range.InsertAfter(row["中文名称"].ToString());
					objCurTable.Range.Cells.Item(nCurCellRow+2).Range.InsertAfter(row["外文名称"].ToString());
					objCurTable.Range.Cells.Item(nCurCellRow+3).Range.InsertAfter(row["单位"].ToString());
					if (decimal.Parse("0"+row["数量"].ToString().Replace(",",""))!=0)
						objCurTable.Range.Cells.Item(nCurCellRow+4).Range.InsertAfter(decimal.Parse("0"+row["数量"].ToString().Replace(",",""))+"");
					if (decimal.Parse("0"+row["外币单价"].ToString().Replace(",",""))!=0)
						objCurTable.Range.Cells.Item(nCurCellRow+5).Range.InsertAfter(decimal.Parse("0"+row["外币单价"].ToString().Replace(",",""))+"");
					if (decimal.Parse("0"+row["人民币单价"].ToString().Replace(",",""))!=0)
						objCurTable.Range.Cells.Item(nCurCellRow+6).Range.InsertAfter(decimal.Parse("0"+row["人民币单价"].ToString().Replace(",",""))+"");
					if (decimal.Parse("0"+row["外币合价"].ToString().Replace(",",""))!=0)
						objCurTable.Range.Cells.Item(nCurCellRow+7).Range.InsertAfter(decimal.Parse("0"+row["外币合价"].ToString().Replace(",",""))+"");
					if (decimal.Parse("0"+row["人民币合价"].ToString().Replace(",",""))!=0)
						objCurTable.Range.Cells.Item(nCurCellRow+8).Range.InsertAfter(decimal.Parse("0"+row["人民币合价"].ToString().Replace(",",""))+"");
					// 备注 is copied as text without the zero check that the number columns get.
					objCurTable.Range.Cells.Item(nCurCellRow+9).Range.InsertAfter(row["备注"].ToString());

					if (frmMain!=null)
						frmMain.progressBar1.Value +=  96/(dt.Rows.Count);

					++nCurLine;
					nCurCellRow += nPerCellRow;
				}
				if (frmMain!=null)
					frmMain.progressBar1.Value = 100;
			}
			catch{}
			return true;
		}

		//表四(十三)
		private bool ExportTable_WeiHuQiJu_Y(frmExportToWord frmMain)
		{
			// Same layout as ExportTable_XuAnSheBei_Y, for 表四乙维护器具显示表, with the subtitle 引进维护器具
			// and header number slot 16.
			try
			{
				int nCurLine = 1;
				int nCurCellRow = 36;
				int nPerCellRow = 10;

				string strSqlCmd = string.Format("Select [序号],[中文名称],[外文名称],[单位],[数量],[外币单价],[人民币单价],[外币合价],"+
					"[人民币合价],[备注] From 表四乙维护器具显示表 Where [单项工程ID]={0} and 空行=0 Order By [ID]"
					,m_nProjID);

				if (frmMain!=null)
					frmMain.progressBar1.Value = 0;
				if (frmMain.checkBoxFreeTable.CheckState == CheckState.Checked)
				{
					CopyTable(6);
					PrintTableHeadText("引进工程器材"+m_strProjType+"算表(表四)乙","引进维护器具",m_strTableNumber[16],"全页");
					PrintTableBottomText(237);
					if (frmMain!=null)
						frmMain.progressBar1.Value = 100;
					return true;
				}
				OleDbDataAdapter dap = new OleDbDataAdapter(strSqlCmd,m_conn);
				if (frmMain!=null)
					frmMain.progressBar1.Value += 2;
				DataTable dt=new DataTable();
				if (frmMain!=null)
					frmMain.progressBar1.Value += 2;
				dap.Fill(dt);
				foreach(DataRow row in dt.Rows)
				{
					if (nCurLine%20==1)
					{
						CopyTable(6);
						string strFirstName = "引进工程器材"+m_strProjType+"算表(表四)乙";
						string strSecondName = "引进维护器具";
						string strTableNumber = m_strTableNumber[16];
						string strPageText;
						if (dt.Rows.Count>20)
							strPageText = "第 "+((int)((nCurLine+20)/20)).ToString()+" 页";
						else
							strPageText = "全页";
						PrintTableHeadText(strFirstName,strSecondName,strTableNumber,strPageText);
						PrintTableBottomText(237);
						nCurCellRow = 36;
					}
					Word.Table objCurTable = m_objDoc2.Tables.Item(m_objDoc2.Tables.Count);
					objCurTable.Range.Cells.Item(nCurCellRow).Range.InsertAfter(row["序号"].ToString());
					objCurTable.Range.Cells.Item(nCurCellRow+1).Range.InsertAfter(row["中文名称"].ToString());
					objCurTable.Range.Cells.Item(nCurCellRow+2).Range.InsertAfter(row["外文名称"].ToString());
					objCurTable.Range.Cells.Item(nCurCellRow+3).Range.InsertAfter(row["单位"].ToString());
					if (decimal.Parse("0"+row["数量"].ToString().Replace(",",""))!=0)
						objCurTable.Range.Cells.Item(nCurCellRow+4).Range.InsertAfter(decimal.Parse("0"+row["数量"].ToString().Replace(",",""))+"");
					if (decimal.Parse("0"+row["外币单价"].ToString().Replace(",",""))!=0)
						objCurTable.Range.Cells.Item(nCurCellRow+5).Range.InsertAfter(decimal.Parse("0"+row["外币单价"].ToString().Replace(",",""))+"");
					if (decimal.Parse("0"+row["人民币单价"].ToString().Replace(",",""))!=0)
						objCurTable.Range.Cells.Item(nCurCellRow+6).Range.InsertAfter(decimal.Parse("0"+row["人民币单价"].ToString().Replace(",",""))+"");
					if (decimal.Parse("0"+row["外币合价"].ToString().Replace(",",""))!=0)
						objCurTable.Range.Cells.Item(nCurCellRow+7).Range.InsertAfter(decimal.Parse("0"+row["外币合价"].ToString().Replace(",",""))+"");
					if (decimal.Parse("0"+row["人民币合价"].ToString().Replace(",",""))!=0)
						objCurTable.Range.Cells.Item(nCurCellRow+8).Range.InsertAfter(decimal.Parse("0"+row["人民币合价"].ToString().Replace(",",""))+"");
					objCurTable.Range.Cells.Item(nCurCellRow+9).Range.InsertAfter(row["备注"].ToString());

					if (frmMain!=null)
						frmMain.progressBar1.Value +=  96/(dt.Rows.Count);

					++nCurLine;
					// Each row moves the cursor by 10 cells: 36, 46, 56 and so on.
					nCurCellRow += nPerCellRow;
				}
				if (frmMain!=null)
					frmMain.progressBar1.Value = 100;
			}
			catch{}
			return true;
		}

		//表五(甲)其他费用
		private bool ExportTable05(frmExportToWord frmMain)
		{
			// Other-fees table from 表五甲显示表 into template table 7: 7 cells per row from cell 26,
			// the footer at 167, header number slot 17. Unlike the other exporters, 数量, 单价 and 合价
			// are copied as raw text, so zeros and thousands separators appear as stored.
			try
			{
				int nCurLine = 1;
				// Row k of a copy starts at 26 + 7 × (k − 1): the 10th row starts at cell 89.
				int nCurCellRow = 26;
				int nPerCellRow = 7;

				string strSqlCmd = string.Format("Select [序号],[费用名称],[单位],[数量],[单价],[合价],[备注] "+
					"From 表五甲显示表 Where [单项工程ID]={0} and 空行=0 Order By [ID]"
					,m_nProjID);

				if (frmMain!=null)
					frmMain.progressBar1.Value = 0;
				if (frmMain.checkBoxFreeTable.CheckState == CheckState.Checked)
				{
					CopyTable(7);
					PrintTableHeadText("工程建设其他费用"+m_strProjType+"算表(表五)甲","",m_strTableNumber[17],"全页");
					PrintTableBottomText(167);
					if (frmMain!=null)
						frmMain.progressBar1.Value = 100;
					return true;
				}
				OleDbDataAdapter dap = new OleDbDataAdapter(strSqlCmd,m_conn);
				if (frmMain!=null)
					frmMain.progressBar1.Value += 2;
				DataTable dt=new DataTable();
				if (frmMain!=null)
					frmMain.progressBar1.Value += 2;
				dap.Fill(dt);
				foreach(DataRow row in dt.Rows)
				{
					if (nCurLine%20==1)
					{
						CopyTable(7);
						string strFirstName = "工程建设其他费用"+m_strProjType+"算表(表五)甲";
						string strSecondName = "";
						string strTableNumber = m_strTableNumber[17];
						string strPageText;
						if (dt.Rows.Count>20)
							strPageText = "第 "+((int)((nCurLine+20)/20)).ToString()+" 页";
						else
							strPageText = "全页";
						PrintTableHeadText(strFirstName,strSecondName,strTableNumber,strPageText);
						PrintTableBottomText(167);
						nCurCellRow = 26;
					}
					Word.Table objCurTable = m_objDoc2.Tables.Item(m_objDoc2.Tables.Count);
					objCurTable.Range.Cells.Item(nCurCellRow).Range.InsertAfter(row["序号"].ToString());
					objCurTable.Range.Cells.Item(nCurCellRow+1).Range.InsertAfter(row["费用名称"].ToString());
					objCurTable.Range.Cells.Item(nCurCellRow+2).Range.InsertAfter(row["单位"].ToString());
					// Raw text: a stored 0 prints as 0, a value with commas keeps them, and a
					// database null prints nothing.
					objCurTable.Range.Cells.Item(nCurCellRow+3).Range.InsertAfter(row["数量"].ToString());
					objCurTable.Range.Cells.Item(nCurCellRow+4).Range.InsertAfter(row["单价"].ToString());
					objCurTable.Range.Cells.Item(nCurCellRow+5).Range.InsertAfter(row["合价"].ToString());
					objCurTable.Range.Cells.Item(nCurCellRow+6).Range.InsertAfter(row["备注"].ToString());

					if (frmMain!=null)
						frmMain.progressBar1.Value +=  96/(dt.Rows.Count);

					++nCurLine;
					nCurCellRow += nPerCellRow;
				}
				if (frmMain!=null)
					frmMain.progressBar1.Value = 100;
			}
			catch{}
			return true;
		}

		//表五(乙)其他费用
		private bool ExportTable05Y(frmExportToWord frmMain)
		{
			// Imported other-fees table from 表五乙显示表 into template table 8: 9 cells per row from
			// cell 34, the footer at 215, header number slot 18. Quantity, prices and totals are
			// written only when nonzero.
			try
			{
				int nCurLine = 1;
				// Row k of a copy starts at 34 + 9 × (k − 1): row 3 starts at cell 52.
				int nCurCellRow = 34;
				int nPerCellRow = 9;

				string strSqlCmd = string.Format("Select [序号],[费用名称],[单位],[数量],[外币单价],[人民币单价],[外币合价],"+
					"[人民币合价],[备注] From 表五乙显示表 Where [单项工程ID]={0} and 空行=0 Order By [ID]"
					,m_nProjID);

				if (frmMain!=null)
					frmMain.progressBar1.Value = 0;
				if (frmMain.checkBoxFreeTable.CheckState == CheckState.Checked)
				{
					CopyTable(8);
					PrintTableHeadText("引进工程其他费用"+m_strProjType+"算表(表五)乙","",m_strTableNumber[18],"全页");
					PrintTableBottomText(215);
					if (frmMain!=null)
						frmMain.progressBar1.Value = 100;
					return true;
				}
				OleDbDataAdapter dap = new OleDbDataAdapter(strSqlCmd,m_conn);
				if (frmMain!=null)
					frmMain.progressBar1.Value += 2;
				DataTable dt=new DataTable();
				if (frmMain!=null)
					frmMain.progressBar1.Value += 2;
				dap.Fill(dt);
				foreach(DataRow row in dt.Rows)
				{
					if (nCurLine%20==1)
					{
						CopyTable(8);
						string strFirstName = "引进工程其他费用"+m_strProjType+"算表(表五)乙";
						string strSecondName = "";
						string strTableNumber = m_strTableNumber[18];
						string strPageText;
						if (dt.Rows.Count>20)
							strPageText = "第 "+((int)((nCurLine+20)/20)).ToString()+" 页";
						else
							strPageText = "全页";
						PrintTableHeadText(strFirstName,strSecondName,strTableNumber,strPageText);
						PrintTableBottomText(215);
						nCurCellRow = 34;
					}
					Word.Table objCurTable = m_objDoc2.Tables.Item(m_objDoc2.Tables.Count);
					objCurTable.Range.Cells.Item(nCurCellRow).Range.InsertAfter(row["序号"].ToString());
					objCurTable.Range.Cells.Item(nCurCellRow+1).Range.InsertAfter(row["费用名称"].ToString());
					objCurTable.Range.Cells.Item(nCurCellRow+2).Range.InsertAfter(row["单位"].ToString());
					if (decimal.Parse("0"+row["数量"].ToString().Replace(",",""))!=0)
						objCurTable.Range.Cells.Item(nCurCellRow+3).Range.InsertAfter(decimal.Parse("0"+row["数量"].ToString().Replace(",",""))+"");
					if (decimal.Parse("0"+row["外币单价"].ToString().Replace(",",""))!=0)
						objCurTable.Range.Cells.Item(nCurCellRow+4).Range.InsertAfter(decimal.Parse("0"+row["外币单价"].ToString().Replace(",",""))+"");
					if (decimal.Parse("0"+row["人民币单价"].ToString().Replace(",",""))!=0)
						objCurTable.Range.Cells.Item(nCurCellRow+5).Range.InsertAfter(decimal.Parse("0"+row["人民币单价"].ToString().Replace(",",""))+"");

					if (decimal.Parse("0"+row["外币合价"].ToString().Replace(",",""))!=0)
					{
						// Rows whose 费用名称 contains 生产准备费 show both totals in parentheses; a total
						// of 1200 is written as (1200).
						if (row["费用名称"].ToString().IndexOf("生产准备费")!=-1)
							objCurTable.Range.Cells.Item(nCurCellRow+6).Range.InsertAfter("("+decimal.Parse("0"+row["外币合价"].ToString().Replace(",",""))+")");
						else
							objCurTable.Range.Cells.Item(nCurCellRow+6).Range.InsertAfter(decimal.Parse("0"+row["外币合价"].ToString().Replace(",",""))+"");
					}
					if (decimal.Parse("0"+row["人民币合价"].ToString().Replace(",",""))!=0)
					{
						if (row["费用名称"].ToString().IndexOf("生产准备费")!=-1)
							objCurTable.Range.Cells.Item(nCurCellRow+7).Range.InsertAfter("("+decimal.Parse("0"+row["人民币合价"].ToString().Replace(",",""))+")");
						else
							objCurTable.Range.Cells.Item(nCurCellRow+7).Range.InsertAfter(decimal.Parse("0"+row["人民币合价"].ToString().Replace(",",""))+"");
					}
					objCurTable.Range.Cells.Item(nCurCellRow+8).Range.InsertAfter(row["备注"].ToString());

					if (frmMain!=null)
						frmMain.progressBar1.Value +=  96/(dt.Rows.Count);

					++nCurLine;
					nCurCellRow += nPerCellRow;
				}
				if (frmMain!=null)
					frmMain.progressBar1.Value = 100;
			}
			catch{}
			return true;
		}

		//表六
		private bool ExportTable06(frmExportToWord frmMain)
		{
			// Small-building table from 表六显示表 into template table 9: 7 cells per row from cell 26,
			// the footer at 167, header number slot 19. Its title has no stage prefix.
			try
			{
				int nCurLine = 1;
				int nCurCellRow = 26;
				int nPerCellRow = 7;

				string strSqlCmd = string.Format("Select [序号],[小型建筑物名称],[单位],[数量],[单价],[合价],[备注] "+
					"From 表六显示表 Where [单项工程ID]={0} and 空行=0 Order By [ID]"
					,m_nProjID);

				if (frmMain!=null)
					frmMain.progressBar1.Value = 0;
				if (frmMain.checkBoxFreeTable.CheckState == CheckState.Checked)
				{
					CopyTable(9);
					PrintTableHeadText("小型建筑工程表(表六)","",m_strTableNumber[19],"全页");
					PrintTableBottomText(167);
					if (frmMain!=null)
						frmMain.progressBar1.Value = 100;
					return true;
				}
				OleDbDataAdapter dap = new OleDbDataAdapter(strSqlCmd,m_conn);
				if (frmMain!=null)
					frmMain.progressBar1.Value += 2;
				DataTable dt=new DataTable();
				if (frmMain!=null)
					frmMain.progressBar1.Value += 2;
				dap.Fill(dt);
				foreach(DataRow row in dt.Rows)
				{
					if (nCurLine%20==1)
					{
						CopyTable(9);
						string strFirstName = "小型建筑工程表(表六)";
						string strSecondName = "";
						string strTableNumber = m_strTableNumber[19];
						string strPageText;
						if (dt.Rows.Count>20)
							strPageText = "第 "+((int)((nCurLine+20)/20)).ToString()+" 页";
						else
							strPageText = "全页";
						PrintTableHeadText(strFirstName,strSecondName,strTableNumber,strPageText);
						PrintTableBottomText(167);
						nCurCellRow = 26;
					}
					Word.Table objCurTable = m_objDoc2.Tables.Item(m_objDoc2.Tables.Count);
					objCurTable.Range.Cells.Item(nCurCellRow).Range.InsertAfter(row["序号"].ToString());
					objCurTable.Range.Cells.Item(nCurCellRow+1).Range.InsertAfter(row["小型建筑物名称"].ToString());
					objCurTable.Range.Cells.Item(nCurCellRow+2).Range.InsertAfter(row["单位"].ToString());
					// Unlike ExportTable05, which shares this cell layout, quantity, price and
					// amount go through the zero check and comma removal here.
					if (decimal.Parse("0"+row["数量"].ToString().Replace(",",""))!=0)
						objCurTable.Range.Cells.Item(nCurCellRow+3).Range.InsertAfter(decimal.Parse("0"+row["数量"].ToString().Replace(",",""))+"");
					if (decimal.Parse("0"+row["单价"].ToString().Replace(",",""))!=0)
						objCurTable.Range.Cells.Item(nCurCellRow+4).Range.InsertAfter(decimal.Parse("0"+row["单价"].ToString().Replace(",",""))+"");
					if (decimal.Parse("0"+row["合价"].ToString().Replace(",",""))!=0)
						objCurTable.Range.Cells.Item(nCurCellRow+5).Range.InsertAfter(decimal.Parse("0"+row["合价"].ToString().Replace(",",""))+"");
					objCurTable.Range.Cells.Item(nCurCellRow+6).Range.InsertAfter(row["备注"].ToString());

					if (frmMain!=null)
						frmMain.progressBar1.Value +=  96/(dt.Rows.Count);

					++nCurLine;
					nCurCellRow += nPerCellRow;
				}
				if (frmMain!=null)
					frmMain.progressBar1.Value = 100;
			}
			catch{}
			return true;
		}
	
		// 表四(十四) 
		private bool ExportTable_HuiShouCaiLiao(frmExportToWord frmMain)
		{
			// Same layout as ExportTable_XuAnSheBei, for 表四甲回收材料显示表, with the subtitle 回收材料表 and
			// header number slot 20.
			try
			{
				int nCurLine = 1;
				int nCurCellRow = 28;
				int nPerCellRow = 8;

				string strSqlCmd = string.Format("Select [序号],[名称],[规格程式],[单位],[数量],[单价],[合价],[备注] "+
					"From 表四甲回收材料显示表 Where [单项工程ID]={0} and 空行=0 Order By [ID]"
					,m_nProjID);

				if (frmMain!=null)
					frmMain.progressBar1.Value = 0;
				if (frmMain.checkBoxFreeTable.CheckState == CheckState.Checked)
				{
					CopyTable(5);
					PrintTableHeadText("器材"+m_strProjType+"算表(表四)甲","回收材料表",m_strTableNumber[20],"全页");
					PrintTableBottomText(189);
					if (frmMain!=null)
						frmMain.progressBar1.Value = 100;
					return true;
				}
				OleDbDataAdapter dap = new OleDbDataAdapter(strSqlCmd,m_conn);
				if (frmMain!=null)
					frmMain.progressBar1.Value += 2;
				DataTable dt=new DataTable();
				if (frmMain!=null)
					frmMain.progressBar1.Value += 2;
				dap.Fill(dt);
				foreach(DataRow row in dt.Rows)
				{
					if (nCurLine%20==1)
					{
						CopyTable(5);
						string strFirstName = "器材"+m_strProjType+"算表(表四)甲";
						string strSecondName = "回收材料表";
						string strTableNumber = m_strTableNumber[20];
						string strPageText;
						// With 21 rows, the second copy is labelled (21 + 20) / 20 = 2 and holds
						// one row.
						if (dt.Rows.Count>20)
							strPageText = "第 "+((int)((nCurLine+20)/20)).ToString()+" 页";
						else
							strPageText = "全页";
						PrintTableHeadText(strFirstName,strSecondName,strTableNumber,strPageText);
						PrintTableBottomText(189);
						nCurCellRow = 28;
					}
					Word.Table objCurTable = m_objDoc2.Tables.Item(m_objDoc2.Tables.Count);
					objCurTable.Range.Cells.Item(nCurCellRow).Range.InsertAfter(row["序号"].ToString());
					objCurTable.Range.Cells.Item(nCurCellRow+1).Range.InsertAfter(row["名称"].ToString());
					objCurTable.Range.Cells.Item(nCurCellRow+2).Range.InsertAfter(row["规格程式"].ToString());
					objCurTable.Range.Cells.Item(nCurCellRow+3).Range.InsertAfter(row["单位"].ToString());
					if (decimal.Parse("0"+row["数量"].ToString().Replace(",",""))!=0)
						objCurTable.Range.Cells.Item(nCurCellRow+4).Range.InsertAfter(decimal.Parse("0"+row["数量"].ToString().Replace(",",""))+"");
					if (decimal.Parse("0"+row["单价"].ToString().Replace(",",""))!=0)
						objCurTable.Range.Cells.Item(nCurCellRow+5).Range.InsertAfter(decimal.Parse("0"+row["单价"].ToString().Replace(",",""))+"");
					if (decimal.Parse("0"+row["合价"].ToString().Replace(",",""))!=0)
						objCurTable.Range.Cells.Item(nCurCellRow+6).Range.InsertAfter(decimal.Parse("0"+row["合价"].ToString().Replace(",",""))+"");
					objCurTable.Range.Cells.Item(nCurCellRow+7).Range.InsertAfter(row["备注"].ToString());

					if (frmMain!=null)
						frmMain.progressBar1.Value +=  96/(dt.Rows.Count);

					++nCurLine;
					nCurCellRow += nPerCellRow;
				}
				if (frmMain!=null)
					frmMain.progressBar1.Value = 100;
			}
			catch{}
			return true;
		}


		// 表四(十五) 
		private bool ExportTable_HuiShouSheBei(frmExportToWord frmMain)
		{
			// Same layout as ExportTable_XuAnSheBei, for 表四甲回收设备显示表, with the subtitle 回收设备表 and
			// header number slot 21.
			try
			{
				int nCurLine = 1;
				int nCurCellRow = 28;
				int nPerCellRow = 8;

				string strSqlCmd = string.Format("Select [序号],[名称],[规格程式],[单位],[数量],[单价],[合价],[备注] "+
					"From 表四甲回收设备显示表 Where [单项工程ID]={0} and 空行=0 Order By [ID]"
					,m_nProjID);

				if (frmMain!=null)
					frmMain.progressBar1.Value = 0;
				if (frmMain.checkBoxFreeTable.CheckState == CheckState.Checked)
				{
					CopyTable(5);
					PrintTableHeadText("器材"+m_strProjType+"算表(表四)甲","回收设备表",m_strTableNumber[21],"全页");
					PrintTableBottomText(189);
					if (frmMain!=null)
						frmMain.progressBar1.Value = 100;
					return true;
				}
				OleDbDataAdapter dap = new OleDbDataAdapter(strSqlCmd,m_conn);
				if (frmMain!=null)
					frmMain.progressBar1.Value += 2;
				DataTable dt=new DataTable();
				if (frmMain!=null)
					frmMain.progressBar1.Value += 2;
				dap.Fill(dt);
				foreach(DataRow row in dt.Rows)
				{
					if (nCurLine%20==1)
					{
						CopyTable(5);
						string strFirstName = "器材"+m_strProjType+"算表(表四)甲";
						string strSecondName = "回收设备表";
						string strTableNumber = m_strTableNumber[21];
						string strPageText;
						if (dt.Rows.Count>20)
							strPageText = "第 "+((int)((nCurLine+20)/20)).ToString()+" 页";
						else
							strPageText = "全页";
						PrintTableHeadText(strFirstName,strSecondName,strTableNumber,strPageText);
						PrintTableBottomText(189);
						nCurCellRow = 28;
					}
					Word.Table objCurTable = m_objDoc2.Tables.Item(m_objDoc2.Tables.Count);
					objCurTable.Range.Cells.Item(nCurCellRow).Range.InsertAfter(row["序号"].ToString());
					objCurTable.Range.Cells.Item(nCurCellRow+1).Range.InsertAfter(row["名称"].ToString());
					objCurTable.Range.Cells.Item(nCurCellRow+2).Range.InsertAfter(row["规格程式"].ToString());
					objCurTable.Range.Cells.Item(nCurCellRow+3).Range.InsertAfter(row["单位"].ToString());
					if (decimal.Parse("0"+row["数量"].ToString().Replace(",",""))!=0)
						objCurTable.Range.Cells.Item(nCurCellRow+4).Range.InsertAfter(decimal.Parse("0"+row["数量"].ToString().Replace(",",""))+"");
					if (decimal.Parse("0"+row["单价"].ToString().Replace(",",""))!=0)
						objCurTable.Range.Cells.Item(nCurCellRow+5).Range.InsertAfter(decimal.Parse("0"+row["单价"].ToString().Replace(",",""))+"");
					if (decimal.Parse("0"+row["合价"].ToString().Replace(",",""))!=0)
						objCurTable.Range.Cells.Item(nCurCellRow+6).Range.InsertAfter(decimal.Parse("0"+row["合价"].ToString().Replace(",",""))+"");
					objCurTable.Range.Cells.Item(nCurCellRow+7).Range.InsertAfter(row["备注"].ToString());

					// With 5 rows each step adds 96 / 5 = 19, so the bar reaches 4 + 95 = 99
					// before the final 100.
					if (frmMain!=null)
						frmMain.progressBar1.Value +=  96/(dt.Rows.Count);

					++nCurLine;
					nCurCellRow += nPerCellRow;
				}
				if (frmMain!=null)
					frmMain.progressBar1.Value = 100;
			}
			catch{}
			return true;
		}

		//赔补费
		private bool ExportTable_PeiBuFee(frmExportToWord frmMain)
		{
			// Compensation-fee table from 赔补费显示表 into template table 10: 7 cells per row from cell
			// 26, the footer at 167, header number slot 22. Its title has no stage prefix.
			try
			{
				int nCurLine = 1;
				int nCurCellRow = 26;
				int nPerCellRow = 7;

				string strSqlCmd = string.Format("Select [序号],[费用名称],[单位],[数量],[单价],[合价],[备注] "+
					"From 赔补费显示表 Where [单项工程ID]={0} and 空行=0 Order By [ID]"
					,m_nProjID);

				if (frmMain!=null)
					frmMain.progressBar1.Value = 0;
				if (frmMain.checkBoxFreeTable.CheckState == CheckState.Checked)
				{
					CopyTable(10);
					PrintTableHeadText("赔补费明细表","",m_strTableNumber[22],"全页");
					PrintTableBottomText(167);
					if (frmMain!=null)
						frmMain.progressBar1.Value = 100;
					return true;
				}
				
				OleDbDataAdapter dap = new OleDbDataAdapter(strSqlCmd,m_conn);
				if (frmMain!=null)
					frmMain.progressBar1.Value += 2;
				DataTable dt=new DataTable();
				if (frmMain!=null)
					frmMain.progressBar1.Value += 2;
				dap.Fill(dt);
				foreach(DataRow row in dt.Rows)
				{
					if (nCurLine%20==1)
					{
						CopyTable(10);
						string strFirstName = "赔补费明细表";
						string strSecondName = "";
						string strTableNumber = m_strTableNumber[22];
						string strPageText;
						if (dt.Rows.Count>20)
							strPageText = "第 "+((int)((nCurLine+20)/20)).ToString()+" 页";
						else
							strPageText = "全页";
						PrintTableHeadText(strFirstName,strSecondName,strTableNumber,strPageText);
						PrintTableBottomText(167);
						nCurCellRow = 26;
					}
					Word.Table objCurTable = m_objDoc2.Tables.Item(m_objDoc2.Tables.Count);
					objCurTable.Range.Cells.Item(nCurCellRow).Range.InsertAfter(row["序号"].ToString());
					objCurTable.Range.Cells.Item(nCurCellRow+1).Range.InsertAfter(row["费用名称"].ToString());
					objCurTable.Range.Cells.Item(nCurCellRow+2).Range.InsertAfter(row["单位"].ToString());
					// Quantity, price and amount are written only when nonzero; 费用名称, unit and 备注
					// are copied as text.
					if (decimal.Parse("0"+row["数量"].ToString().Replace(",",""))!=0)
						objCurTable.Range.Cells.Item(nCurCellRow+3).Range.InsertAfter(decimal.Parse("0"+row["数量"].ToString().Replace(",",""))+"");
					if (decimal.Parse("0"+row["单价"].ToString().Replace(",",""))!=0)
						objCurTable.Range.Cells.Item(nCurCellRow+4).Range.InsertAfter(decimal.Parse("0"+row["单价"].ToString().Replace(",",""))+"");
					if (decimal.Parse("0"+row["合价"].ToString().Replace(",",""))!=0)
						objCurTable.Range.Cells.Item(nCurCellRow+5).Range.InsertAfter(decimal.Parse("0"+row["合价"].ToString().Replace(",",""))+"");
					objCurTable.Range.Cells.Item(nCurCellRow+6).Range.InsertAfter(row["备注"].ToString());

					if (frmMain!=null)
						frmMain.progressBar1.Value +=  96/(dt.Rows.Count);

					++nCurLine;
					nCurCellRow += nPerCellRow;
				}
				if (frmMain!=null)
					frmMain.progressBar1.Value = 100;
			}
			catch{}

			return true;
		}

		//初始化MS WORD 应用程序对象
		bool InitWordApplication(string strFileName)
		{
			// Starts a new Word instance, turns alerts off, saves the clipboard and hides the
			// window. Any exception returns false. CreateWordDoc's finally then runs ReleaseWord,
			// which quits any instance that did start.
			try
			{

				m_objWordApp = new Word.ApplicationClass();
				if (m_objWordApp==null)
					return false;

				// With alerts off, a dialog that nobody can see or answer does not hold up the
				// hidden instance.
				m_objWordApp.DisplayAlerts = Word.WdAlertLevel.wdAlertsNone;

				// Saved here because CopyTable moves every table through the system clipboard.
				m_objClipData = Clipboard.GetDataObject();

				m_objWordApp.Visible = false;
			}
			catch
			{
				return false;
			}
			return true;
		}

		//释放MSWORD对象
		private void ReleaseWord()
		{			
			// Tears down in a fixed order: clipboard first, then save the output and close the
			// active document, quit Word, and delete the temp template. Each step has its own
			// catch, so one failure does not stop the rest. If Word never started, only the
			// clipboard is restored.
			try
			{
				// 先恢复剪贴板
				try
				{
					// Restored first, so the clipboard is back even if a later step throws.
					Clipboard.SetDataObject(m_objClipData,true);	
				}
				catch{}

				if (m_objWordApp!=null)
				{	
					try
					{
						// m_objDoc2.Save writes to the path from OpenFile's SaveAs. The active
						// document is then closed without saving again.
						if (m_objWordApp.ActiveDocument!=null)
						{
							object objSaveChanges = false;
							object objOriginalFormat = null;
							object objRouteDocument = null;
							m_objDoc2.Save();
							m_objWordApp.ActiveDocument.Close(ref objSaveChanges,ref objOriginalFormat,ref objRouteDocument);
						}
					}
					catch {}
					try
					{
						object objSaveChanges = false;
						object objOriginalFormat = null;
						object objRouteDocument = null;
						// Quitting with SaveChanges false discards the template copy in m_objDoc1
						// and any other open changes.
						m_objWordApp.Quit(ref objSaveChanges,ref objOriginalFormat,ref objRouteDocument);
					}
					catch {}

					// The temp template is deleted only after Word has quit.
					if (File.Exists(m_strTempFileName))
					{
						try
						{
							File.Delete(m_strTempFileName);
						}
						catch {}
					}
					// Nulling the field makes a second call skip every Word step.
					m_objWordApp = null;
				}
			}
			catch {}
		}

		//打开文件
		private bool OpenFile(string strFileName)
		{
			// Creates two documents from the temp template. m_objDoc1 keeps the template's tables
			// as copy sources. m_objDoc2 is emptied and saved as strFileName, so ReleaseWord's
			// Save writes to that path. Ends with m_objDoc1 active; any exception returns false.
			object objMissValue = System.Reflection.Missing.Value;
			// Passing Missing leaves AddOld's NewTemplate at its default, so each call creates a
			// document rather than a template.
			object objTrue = objMissValue;
			try
			{
				object objFileName = m_strTempFileName;
				m_objDoc1 = m_objWordApp.Documents.AddOld(ref objFileName,ref objTrue);
				objFileName = m_strTempFileName;
				m_objDoc2 = m_objWordApp.Documents.AddOld(ref objFileName,ref objTrue);
				objFileName = strFileName;
				m_objDoc2.Activate();
				m_objDoc2.Select();
				// Deleting the whole selected content leaves an empty document for CopyTable to
				// append tables to.
				m_objWordApp.Selection.Delete(ref objMissValue,ref objMissValue);
				// SaveAs gives the output its final path now; later saves write to that path.
				m_objDoc2.SaveAs(ref objFileName,ref objMissValue,ref objMissValue,ref objMissValue,ref objMissValue,
					ref objMissValue,ref objMissValue,ref objMissValue,ref objMissValue,
					ref objMissValue,ref objMissValue);
				m_objDoc1.Activate();
			}
			catch
			{
				return false;
			}
			return true;
		}

		//复制模板内表格
		private void CopyTable(int nTableNumber)
		{
			// Appends template table nTableNumber from m_objDoc1 to the end of m_objDoc2, with
			// paragraph breaks before and after it, so the new copy is always the output's last
			// table. Units 5 and 6 are wdLine and wdStory: each MoveDown and EndKey pair puts the
			// cursor at the very end before inserting. The exporters use table numbers 1 to 10.
			m_objDoc1.Activate();
			m_objDoc1.Tables.Item(nTableNumber).Select();
			m_objWordApp.Selection.Copy();
			m_objDoc2.Activate();
			object objUnit = null;
			object objCount = 1;
			object objMissValue = System.Reflection.Missing.Value;
			objUnit = 5;
			m_objWordApp.Selection.MoveDown(ref objUnit,ref objCount,ref objMissValue);
			objUnit = 6;
			m_objWordApp.Selection.EndKey(ref objUnit,ref objCount);
			objUnit = 5;
			m_objWordApp.Selection.MoveDown(ref objUnit,ref objCount,ref objMissValue);
			// The break before the paste keeps the new table apart from the previous one.
			m_objWordApp.Selection.InsertAfter("\r\n");
			objUnit = 6;
			m_objWordApp.Selection.EndKey(ref objUnit,ref objCount);
			objUnit = 5;
			m_objWordApp.Selection.MoveDown(ref objUnit,ref objCount,ref objMissValue);
			m_objWordApp.Selection.Paste();
			try
			{
				// The clipboard is restored right after each paste, so it holds the table only
				// between Copy and Paste.
				Clipboard.SetDataObject(m_objClipData,true);	
			}
			catch{}
			objUnit = 6;
			m_objWordApp.Selection.EndKey(ref objUnit,ref objCount);
			objUnit = 5;
			m_objWordApp.Selection.MoveDown(ref objUnit,ref objCount,ref objMissValue);
			// The trailing break gives the next paste an empty paragraph after this table.
			m_objWordApp.Selection.InsertAfter("\r\n");
			objUnit = 6;
			m_objWordApp.Selection.EndKey(ref objUnit,ref objCount);
			objUnit = 5;
			m_objWordApp.Selection.MoveDown(ref objUnit,ref objCount,ref objMissValue);
		}

		//打印所有表头文字
		private void PrintTableHeadText(string strTableName,string strTableNameEx,string strTableNumber,string strPageNumber)
		{
			// Writes the title, subtitle, the names in m_strCurItemName and m_strCurProjName, the
			// builder, the table number and the page text into header cells 1, 2, 4, 6, 8, 10 and
			// 11 of the last table. InsertAfter appends, so any template text in those cells stays
			// in front.
			m_objDoc2.Activate();
			Word.Cells objCells = m_objDoc2.Tables.Item(m_objDoc2.Tables.Count).Range.Cells;
			objCells.Item(1).Range.InsertAfter(strTableName);
			objCells.Item(2).Range.InsertAfter(strTableNameEx);
			objCells.Item(4).Range.InsertAfter(m_strCurItemName);
			objCells.Item(6).Range.InsertAfter(m_strCurProjName);
			objCells.Item(8).Range.InsertAfter(m_strCurBuilder);
			objCells.Item(10).Range.InsertAfter(strTableNumber);
			objCells.Item(11).Range.InsertAfter(strPageNumber);
		}
		//打印所有表尾文字
		private void PrintTableBottomText(int nIndexCell)
		{
			// Fills the footer around nIndexCell. The cell before it gets the designer label,
			// replacing its text; then come the designer at n, the checker at n+2, the maker at
			// n+4, the date at n+6 and the unit at n+7. With 189 these are cells 188, 189, 191,
			// 193, 195 and 196.
			m_objDoc2.Activate();
			Word.Cells objCells = m_objDoc2.Tables.Item(m_objDoc2.Tables.Count).Range.Cells;
			objCells.Item(nIndexCell-1).Range.Text = m_strDesignerDesc;
			objCells.Item(nIndexCell).Range.InsertAfter(m_strCurDesigner);
			objCells.Item(nIndexCell+2).Range.InsertAfter(m_strCurChecker);
			objCells.Item(nIndexCell+4).Range.InsertAfter(m_strCurMaker);
			// ToLongDateString uses the current culture. When GetBaseInfo did not set the date,
			// DateTime's default value is printed.
			objCells.Item(nIndexCell+6).Range.InsertAfter(m_dateMakeDate.ToLongDateString());
			objCells.Item(nIndexCell+7).Range.InsertAfter(m_strUseUnit);
		}

		/// <summary>
		/// Fills the temp path with the template. The temp file is deleted first, then 导出模板.doc
		/// from the software folder is copied if it exists; if it is absent or the copy fails, the
		/// embedded resource is written instead. Returns false when the delete fails or the
		/// resource write throws.
		/// </summary>
		private bool GetFileSource()
		{
			try
			{
				// 初始化变量...
				if (File.Exists(m_strTempFileName))
				{
					try
					{
						// A file that cannot be deleted returns false before any copy is tried.
						File.Delete(m_strTempFileName);
					}
					catch
					{
						return false;
					}
				}

				// 从模板文件复制一份出来
				string str = Utility.SoftPath+"\\导出模板.doc";
				if (File.Exists(str))
				{
					try
					{
						// Overwrite is allowed, and a copy failure falls through to the resource
						// branch instead of returning.
						File.Copy(str,m_strTempFileName,true);
						return true;
					}
					catch {}
				}
				System.Reflection.Assembly objSelf = System.Reflection.Assembly.GetAssembly(this.GetType());
				// GetManifestResourceStream returns null when no resource has this name; the next
				// use of the stream then throws and the catch returns false.
				Stream stm = objSelf.GetManifestResourceStream("CStakeoutManage.Gkgys2003.doc");
				// CreateNew requires that no file exists at the path, which the delete above
				// arranges.
				FileStream objFile = new FileStream(m_strTempFileName,FileMode.CreateNew,FileAccess.Write);
				byte[] bytes = new byte[(int)stm.Length];
				// The resource is read into one buffer of its full length and written out in one
				// call.
				stm.Read(bytes,0,(int)stm.Length);
				objFile.Write(bytes,0,(int)stm.Length);
				objFile.Close();
			}
			catch
			{
				return false;
			}
			return true;
		}
	}
}
