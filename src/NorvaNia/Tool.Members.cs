using System;
using System.Data;
using System.Data.OleDb;
using System.IO;

namespace NorvaNia
{
    /// <summary>
    /// The project file and ration library connections, the edition flags, the licence answers
    /// and the texts kept in the native part.
    /// </summary>
    public partial class Tool
    {
        #region 文件和连接
        /// <summary>
        /// Empty project file of the standard edition (the long-distance edition has its own); a
        /// new project starts as a copy of it.
        /// </summary>
        private const string ProjectTemplateFileName = "GYS_project.lib";
        private const string CXDXProjectTemplateFileName = "CXDX_project.lib";
        /// <summary>
        /// The system (ration) library.
        /// </summary>
        private const string RationLibFileName = "GYS.lib";

        /// <summary>
        /// The program's folder; the templates and the ration library lie beside the program.
        /// </summary>
        private static string SoftPath
        {
            get { return AppDomain.CurrentDomain.BaseDirectory; }
        }

        /// <summary>
        /// The Jet connection string of a project file or library file.
        /// </summary>
        private static string GetDatabaseLinkString(string strFileName)
        {
            return "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + strFileName;
        }

        /// <summary>
        /// 工程文件扩展名 (without the dot).
        /// </summary>
        public static string ProjectFileExt
        {
            get { return "bud"; }
        }

        /// <summary>
        /// The connection to the open project file. It is one object for the program's life: each
        /// project opened is opened on it, so commands and adapters made on it follow.
        /// </summary>
        public static OleDbConnection ConnectionProject
        {
            get
            {
                if (m_oleDbConnectionProject == null)
                {
                    m_oleDbConnectionProject = new OleDbConnection();
                }
                return m_oleDbConnectionProject;
            }
        }

        /// <summary>
        /// The connection to the system (ration) library, made on first use.
        /// </summary>
        public static OleDbConnection ConnectionRation
        {
            get
            {
                if (m_oleDbConnectionRation == null)
                {
                    InitialRationInfo();
                }
                return m_oleDbConnectionRation;
            }
        }

        /// <summary>
        /// Sets the ration library file (beside the program) and its connection; the connection is
        /// opened by OpenRationConnection.
        /// </summary>
        public static void InitialRationInfo()
        {
            m_strRationFileName = Path.Combine(SoftPath, RationLibFileName);
            if (m_oleDbConnectionRation == null)
            {
                m_oleDbConnectionRation = new OleDbConnection();
            }
            if (m_oleDbConnectionRation.State == ConnectionState.Closed)
            {
                m_oleDbConnectionRation.ConnectionString = GetDatabaseLinkString(m_strRationFileName);
            }
        }

        /// <summary>
        /// Opens the ration library connection unless it is open already.
        /// </summary>
        public static void OpenRationConnection()
        {
            if (ConnectionRation.State != ConnectionState.Open)
            {
                ConnectionRation.Open();
            }
        }

        public static void CloseRationConnection()
        {
            if (m_oleDbConnectionRation != null && m_oleDbConnectionRation.State != ConnectionState.Closed)
            {
                m_oleDbConnectionRation.Close();
            }
        }

        /// <summary>
        /// Opens the project connection on the file last opened, unless it is open already.
        /// </summary>
        public static void OpenProjectConnection()
        {
            if (ConnectionProject.State != ConnectionState.Open)
            {
                ConnectionProject.Open();
            }
        }

        /// <summary>
        /// Closes the project connection; nothing happens when no project is open.
        /// </summary>
        public static void CloseProjectConnection()
        {
            if (m_oleDbConnectionProject != null && m_oleDbConnectionProject.State != ConnectionState.Closed)
            {
                m_oleDbConnectionProject.Close();
            }
        }

        /// <summary>
        /// Opens project file strFileName, closing the project open before. Throws when the file
        /// cannot be opened.
        /// </summary>
        public static void OpenProject(string strFileName)
        {
            CloseProjectConnection();
            m_strProjectFileName = strFileName;
            ConnectionProject.ConnectionString = GetDatabaseLinkString(strFileName);
            OpenProjectConnection();
        }

        /// <summary>
        /// Makes strFileName a new, empty project file, a copy of the edition's project template
        /// beside the program, and opens it. A file already there is replaced.
        /// </summary>
        public static void NewProject(string strFileName)
        {
            string strTemplate = Path.Combine(SoftPath, LongDistanceLineVersion ? CXDXProjectTemplateFileName : ProjectTemplateFileName);
            // The file to replace may be the project open now.
            CloseProjectConnection();
            File.Copy(strTemplate, strFileName, true);
            OpenProject(strFileName);
        }

        /// <summary>
        /// Closes both connections when the program ends. It may run more than once.
        /// </summary>
        public static void ExitSystem()
        {
            CloseProjectConnection();
            CloseRationConnection();
        }
        #endregion

        #region 命令
        /// <summary>
        /// A command on the project connection, without a transaction.
        /// </summary>
        public static OleDbCommand GetProjectCommand(string strSQL)
        {
            return new OleDbCommand(strSQL, ConnectionProject);
        }

        public static OleDbCommand GetRationCommand(string strSQL)
        {
            return new OleDbCommand(strSQL, ConnectionRation);
        }

        /// <summary>
        /// An adapter whose select command runs on the project connection.
        /// </summary>
        public static OleDbDataAdapter GetProjectDataAdapter(string strSQL)
        {
            return new OleDbDataAdapter(strSQL, ConnectionProject);
        }

        public static OleDbDataAdapter GetRationDataAdapter(string strSQL)
        {
            return new OleDbDataAdapter(strSQL, ConnectionRation);
        }

        /// <summary>
        /// Runs strSQL on the open project connection and returns its reader.
        /// </summary>
        public static OleDbDataReader GetProjectReader(string strSQL)
        {
            return GetProjectCommand(strSQL).ExecuteReader();
        }

        public static OleDbDataReader GetRationReader(string strSQL)
        {
            return GetRationCommand(strSQL).ExecuteReader();
        }

        public static void ExecuteProjectNonQuery(string strSQL)
        {
            GetProjectCommand(strSQL).ExecuteNonQuery();
        }
        #endregion

        #region 版本
        // The stand-alone standard edition: no long-distance, network, SQL Server, 广电 or 北京
        // variant.
        public static bool LongDistanceLineVersion
        {
            get { return false; }
        }

        public static bool TrueNetVersion
        {
            get { return false; }
        }

        public static bool RationInSQLServer
        {
            get { return false; }
        }

        public static bool ProjectInSQLServer
        {
            get { return false; }
        }

        public static bool HasApparatus
        {
            get { return false; }
        }

        public static bool HasVerTable
        {
            get { return false; }
        }
        #endregion

        #region 授权
        /// <summary>
        /// 读取出表三甲的控制信息: looks for the hardware key before the main window runs. The key is
        /// asked again at every query, so a key plugged in later counts.
        /// </summary>
        public static void PrepareTable3Info(object tag)
        {
            HardwareKey.Dongle.Find();
        }

        /// <summary>
        /// Whether the hardware key licenses the program; false runs it as the demo.
        /// </summary>
        public static bool Table3AInfo
        {
            get { return HardwareKey.Dongle.IsLicensed; }
        }

        public static bool IsStandard
        {
            get { return HardwareKey.Dongle.IsStandardEdition; }
        }

        /// <summary>
        /// The user code kept in the hardware key.
        /// </summary>
        public static string UserInfo
        {
            get { return HardwareKey.Dongle.UserCode; }
        }

        /// <summary>
        /// Logs on to the network edition's server, through the native part.
        /// </summary>
        public static int LoginToSystem()
        {
            return Module.LoginTeleManageSystem(0);
        }

        /// <summary>
        /// The network edition's connection string, kept in the native part.
        /// </summary>
        public static unsafe string GetTrueNetVersionConnectionString()
        {
            return new string(Module.LANBERIO_GetTrueNetVersionConnectionString());
        }
        #endregion

        #region 隐藏文字
        /// <summary>
        /// Names of texts kept in the native part (passed to GetString).
        /// </summary>
        public enum @string
        {
            为空,
            配置信息表,
            需要计算总价指标,
            表四材料表中按材料类别单独输出四费,
            表一工程费分行输出
        }

        /// <summary>
        /// Text n, kept in the program's native part.
        /// </summary>
        public static unsafe string GetString(int n)
        {
            void* pText = null;
            Module.GetString((ATL.c*)&pText, n);
            return new string(Module.ng((ATL.d*)&pText));
        }

        public static string GetString(@string id)
        {
            return GetString((int)id);
        }

        public static string GetString(LANBERIO.StringType id)
        {
            return GetString((int)id);
        }

        /// <summary>
        /// Text list n, kept in the program's native part.
        /// </summary>
        public static unsafe string[] GetStringArray(int n)
        {
            // Room for a CStringArray object, which the native part builds and fills.
            byte* pArray = stackalloc byte[32];
            Module.sg((CStringArray*)pArray);
            try
            {
                Module.GetStringArray(n, (CStringArray*)pArray);
                string[] aStrings = new string[Module.po((CStringArray*)pArray)];
                for (int i = 0; i < aStrings.Length; i++)
                {
                    aStrings[i] = new string(Module.ng((ATL.d*)Module.pn((CStringArray*)pArray, i)));
                }
                return aStrings;
            }
            finally
            {
                Module.sf((CStringArray*)pArray);
            }
        }

        /// <summary>
        /// The material query of a sub-project, kept in the program's native part, which cannot run
        /// here; the call fails as the native call does.
        /// </summary>
        public static string GetMaterialSQL(int nType, int nSPID, bool bCalPercent)
        {
            throw new BadImageFormatException("GetMaterialSQL: the text is kept in the program's native part, which cannot run here.");
        }
        #endregion

        /// <summary>
        /// Connections and identities of library files other than the open ones.
        /// </summary>
        public static class OleDbTool
        {
            /// <summary>
            /// The autonumber the last insert made on trans's connection; the table name does not
            /// take part.
            /// </summary>
            public static int LatestID(string strTableName, OleDbTransaction trans)
            {
                return LatestID(strTableName, trans.Connection, trans);
            }

            public static int LatestID(string strTableName, OleDbConnection con, OleDbTransaction trans)
            {
                OleDbCommand cmd = new OleDbCommand("SELECT @@IDENTITY", con, trans);
                return Convert.ToInt32(cmd.ExecuteScalar());
            }

            /// <summary>
            /// A connection (not opened) to library file strFileName.
            /// </summary>
            public static OleDbConnection CreateLibConnection(string strFileName)
            {
                return new OleDbConnection(GetDatabaseLinkString(strFileName));
            }

            /// <summary>
            /// Whether the library on con is a long-distance (长线大修) library: its 版本描述表
            /// carries the 'CXDX' mark.
            /// </summary>
            public static bool IsCXDXLib(OleDbConnection con, OleDbTransaction trans)
            {
                OleDbCommand cmd = new OleDbCommand("Select Count(*) From 版本描述表 Where 最低兼容版本字串 = ?", con, trans);
                cmd.Parameters.Add(new OleDbParameter("最低兼容版本字串", "CXDX"));
                return Convert.ToInt32(cmd.ExecuteScalar()) > 0;
            }

            /// <summary>
            /// Whether two libraries have the same version (版本描述表.最低兼容版本字串, compared as Jet
            /// compares text, without regard to case); data is copied only between such.
            /// </summary>
            public static bool CheckGYSLibSameVersion(OleDbConnection conSrc, OleDbTransaction tranSrc, OleDbConnection conDes, OleDbTransaction tranDes)
            {
                return string.Compare(GetLibVersion(conSrc, tranSrc), GetLibVersion(conDes, tranDes), true) == 0;
            }

            private static string GetLibVersion(OleDbConnection con, OleDbTransaction trans)
            {
                OleDbCommand cmd = new OleDbCommand("Select 最低兼容版本字串 From 版本描述表", con, trans);
                object objResult = cmd.ExecuteScalar();
                return (objResult == null) ? "" : objResult.ToString();
            }
        }
    }
}
