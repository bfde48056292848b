/*
 * Holds the application's shared state as static fields: the open-project flag, the current
 * project and single-project IDs, user and login flags, two variant lists and a cached 表四费用名称表.
 * The constructor resets this state from four edition flags. GetReadOnlyState derives m_bReadOnly
 * from the current IDs. The 表四费用名称 lookups read the cache that Load表四费用名称 fills, so they return
 * names unchanged until it has been loaded.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Data;
using System.Collections.Specialized;
using NorvaNia;
using System.Data.OleDb;

namespace brareria
{
	/// <summary>
	/// 常变量
	/// </summary>
	public class GlobalVariant
	{
        public static bool m_bApplyUnitConstraint = false;
        public static bool m_b老何记录下来用的 = false;

		public static bool bHasProjectOpened;
		public static string TitleString = Utility.OEM.SoftName;		
		
		public static int m_nCurrentItemID = -1; //项目ID
		public static int m_nCurrentSPID = -1;   //单项工程ID
        public static bool m_bReadOnly = false;
        public static int m_nTempSPID=-1;

		public static GlobalVariantList g_variantList = new GlobalVariantList();//初始变量列表
		public static GlobalVariantList g_variantTmp = new GlobalVariantList();//修改变量列表
		public static StringCollection recentProjectFilenames = new StringCollection(); //当前工程
		public static StringCollection recentOProjectFilenames = new StringCollection(); //其它工程

		public static bool m_bStandardGYS = true;	//标准概预算
        public static string m_strDlgTitle;
        public static string m_strProjectType;
		public static string m_strExtProj = "bud";
		public static bool m_bNetVersion;
        public static bool m_bSQLServerVersion;
		public static bool	m_bTrueNetVersionProject;
		public static bool	m_bHasLogin;
		public static int m_nUserID = 0;
		public static int m_nCurrentUserID = 0;
		public static bool m_bHasDesignPurView = true;

		public static Hashtable m_formulaTable = null;

		public static int g_nSplitterPosition = 230;
		public static string ProjectFileName = "";
		public static bool g_bSPPage = true;
		
		public static string TrueString = "1";
		public static string FalseString = "0";


		public static OleDbConnection g_activeCn = null;

		public static bool  g_bUseMathEx = true;
		public static DataTable m_dt表四费用名称表 = new DataTable("表四费用名称表");

		public GlobalVariant(bool bStandard , bool bNetVersion , bool bSQLServerVersion , bool bNetVersionProject)
		{
			bHasProjectOpened = false;
			m_bNetVersion = bNetVersion;
			m_bStandardGYS = bStandard;
            m_bSQLServerVersion = bSQLServerVersion;
			m_bTrueNetVersionProject = bNetVersionProject;
			m_bHasLogin = false;
            // This must run after m_bStandardGYS is assigned, because GetProType reads it; the
            // standard edition yields "project".
            m_strProjectType = GetProType();
            m_strDlgTitle = TitleString;
            m_strExtProj = Tool.ProjectFileExt;
			m_formulaTable = null;
			g_bSPPage  = true;
			g_activeCn = null;

			// Math.Round on a decimal rounds a half to even, so 25.5 becomes 26, which is not 25,
			// and the flag is set true.
			g_bUseMathEx = !Math.Round(25.5M,0).Equals(25M);
		}

		public static string GetBoolString(bool bValue)
		{
			if(bValue)
				return TrueString;
			else
				return FalseString;
		}

		/// <summary>
		/// Returns the type that GetProType does not: the standard edition gives "cxgysproject",
		/// the other edition gives "project".
		/// </summary>
		public string GetOtherType()
		{
            if (m_bStandardGYS == false)
                return "project";
            else
                return "cxgysproject";
		}

        /// <summary>
        /// 获取项目类型
        /// </summary>
        /// <returns></returns>
        private string GetProType()
        {
            return m_bStandardGYS ? "project" : "cxgysproject";
        }

		/// <summary>
		/// A local project is read-only only when the current single project's "是否归档" value is
		/// true. A networked project is editable only when exactly one undeleted row in 单项工程基本信息表
		/// matches the current project, single project and m_nUserID.
		/// </summary>
		public static void GetReadOnlyState()
		{
			if(m_bTrueNetVersionProject == false)
			{
				// IDs below 1, including the default -1, mean no single project is selected, so
				// editing is allowed.
				if(m_nCurrentSPID < 1)
				{
					m_bReadOnly = false;
					return;
				}

				m_bReadOnly = g_variantList.GetBoolValue("是否归档" , m_nCurrentSPID);
			}
			else
			{
				OleDbCommand cmd = Tool.GetProjectCommand("Select Count(*) From 单项工程基本信息表 Where 项目ID="+m_nCurrentItemID+" And 删除<>1 And 编制人ID=" + m_nUserID + " And 单项工程ID=" + m_nCurrentSPID);
				int nCount = Convert.ToInt32(cmd.ExecuteScalar());
				// A count of zero or of more than one both make the project read-only.
				if(nCount == 1)
				{
					m_bReadOnly = false; //即自己
				}
				else
				{
					m_bReadOnly = true;	
				}
			}
		}

		/// <summary>
		/// Passes g_variantList to CompareValue on g_variantTmp along with the given table.
		/// </summary>
		public static void GetCompareVariantState(DataTable ddTable)
		{
			g_variantTmp.CompareValue(g_variantList , ddTable);
		}

        /// <summary>
        /// Finds the first cached row whose 费用名称 and 单项工程ID match and returns its 显示名称. If no row
        /// matches, or the filter or the cast throws, it returns the input name.
        /// </summary>
        public static string Get表四费用名称(string str费用名称, int nID)
        {
            try
            {
                DataRow[] rs = m_dt表四费用名称表.Select("费用名称='" + str费用名称 + "' And 单项工程ID=" + nID + "", "", DataViewRowState.CurrentRows);
                if (rs.Length > 0)
                {
                    return (string)rs[0]["显示名称"];
                }
            }
            catch
            { }
            return str费用名称;
        }

        public static string Get表四费用名称(string str费用名称)
        {
            return GlobalVariant.Get表四费用名称(str费用名称, GlobalVariant.m_nCurrentSPID);
        }

        public static void Load表四费用名称()
        {
            Load表四费用名称(null);
        }
        public static void Load表四费用名称(OleDbTransaction trans)
        {
            try
            {
                // Rows whose 费用名称 begins with '其它' are left out of the cache. With no transaction
                // the query uses Tool.ConnectionProject; otherwise it uses the transaction's
                // connection and enlists in that transaction.
                OleDbDataAdapter da = new OleDbDataAdapter("Select * From 表四费用名称表 Where 费用名称 Not Like '其它%'", (trans == null) ? Tool.ConnectionProject : trans.Connection);
                da.SelectCommand.Transaction = trans;
                // The cache is cleared before the fill and errors are swallowed, so a failed fill
                // can leave it empty or partly filled.
                m_dt表四费用名称表.Clear();
                da.Fill(m_dt表四费用名称表);
            }
            catch
            { }
        }
	}
}
