/*
 * Builds the path of the document library file beside the program, then checks through a Jet OLE
 * DB connection that the file opens and holds the replacement table. CheckLib reads the path
 * stored by the constructor.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Windows.Forms;

namespace CDocumentControls
{
	/// <summary>
	/// Word 文档辅助：找到保存文档替换对照表（D_文档替换对照_系统表）的文档库文件，并检查它是否可用。
	/// </summary>
	public class CDocumentControls
	{
		/// <summary>
		/// 文档库文件名（在程序目录下）
		/// </summary>
		public const string LibFileName = "Document.lib";

		private string m_strLibFileName;

		/// <summary>
		/// 给出文档库文件的完整路径。
		/// </summary>
		/// <param name="strLibFileName">文档库文件的完整路径</param>
		public CDocumentControls(out string strLibFileName)
		{
			m_strLibFileName = brareria.Utility.SoftPath + "\\" + LibFileName;
			strLibFileName = m_strLibFileName;
		}

		/// <summary>
		/// 检查文档库：文件要存在，并且其中有文档替换对照表。不可用时提示并返回 false。
		/// </summary>
		public bool CheckLib()
		{
			bool bResult = false;
			if (File.Exists(m_strLibFileName))
			{
				OleDbConnection conn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + m_strLibFileName);
				try
				{
					conn.Open();
					// The restrictions are catalog, schema, table name and table type, so only a
					// table of type TABLE with exactly this name gives a row.
					DataTable dt = conn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, "D_文档替换对照_系统表", "TABLE" });
					bResult = dt.Rows.Count > 0;
				}
				catch
				{
					bResult = false;
				}
				finally
				{
					conn.Close();
				}
			}
			// A missing file and an open or schema error all end here with false, so each gives
			// the same single message.
			if (!bResult)
			{
				MessageBox.Show(Form.ActiveForm, string.Format("文档库文件“{0}”不存在或已损坏，不能读取文档替换对照表!", m_strLibFileName), "提示");
			}
			return bResult;
		}
	}
}
