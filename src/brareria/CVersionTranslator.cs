/*
 * Checks that the minimum compatible version string in the version table of the ration library, or
 * of the open project, matches the running build, and throws otherwise; nothing is converted.
 */
using System;
using System.Data.OleDb;
using NorvaNia;

namespace brareria
{
	/// <summary>
	/// 旧版本定额库、工程文件的转换。版本记在版本描述表的最低兼容版本字串中：标准版为"2008"，长线大修版为"CXDX"
	/// （程序附带的工程模板与定额库即是此版本）。本程序只认得当前版本，当前版本的文件无须转换；其他版本没有可用的转换，
	/// 不能打开。
	/// </summary>
	public class CVersionTranslator
	{
		private const string m_strStandardVersion = "2008";	// 标准版的版本字串
		private const string m_strCXDXVersion = "CXDX";		// 长线大修版的版本字串

		public CVersionTranslator()
		{
		}

		/// <summary>
		/// 本版程序文件的版本字串
		/// </summary>
		private static string CurrentVersion
		{
			get { return GlobalVariant.m_bStandardGYS ? m_strStandardVersion : m_strCXDXVersion; }
		}

		/// <summary>
		/// 转换系统定额库（Tool.ConnectionRation）
		/// </summary>
		public void DoConvertLib()
		{
			if(!IsCurrentVersion(Tool.GetRationCommand("Select 最低兼容版本字串 From 版本描述表")))
				throw new Exception("定额库版本不符，不能转换！请使用本版程序的定额库！");
		}

		/// <summary>
		/// 转换当前工程文件（Tool.ConnectionProject）。不能转换时关闭工程文件。
		/// </summary>
		public void DoConvertProject()
		{
			if(!IsCurrentVersion(Tool.GetProjectCommand("Select 最低兼容版本字串 From 版本描述表")))
			{
				// Only the project check closes its connection before throwing.
				Tool.CloseProjectConnection();
				throw new Exception("工程文件版本不符，不能转换！");
			}
		}

		private static bool IsCurrentVersion(OleDbCommand cmd)
		{
			object objResult = cmd.ExecuteScalar();
			// A null from ExecuteScalar, meaning no rows, fails; the match trims and ignores case,
			// so " cxdx " passes when m_bStandardGYS is false.
			return objResult != null && string.Compare(objResult.ToString().Trim(), CurrentVersion, true) == 0;
		}
	}
}
