/*
 * Fills a two-column table with seven cover items read from the project records and lets the user
 * edit only the text column in the grid. It then writes a Word file by copying the template and
 * handing "[name]" to text pairs to the Word export. m_objExportCover must be set before the form
 * loads, because Load and the export button both read its connection and project ID.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Windows.Forms;

namespace ExportExcelTable
{
	/// <summary>
	/// 封面：列出封面上要填写的内容（取自工程信息，可修改），按模板“封面.doc”生成 Word 文档。
	/// 模板中的“[名称]”由对应的内容替换，替换由 frmWeaveDescDlg.OutToWord 交给 Word 导出程序完成。
	/// </summary>
	public partial class frmCoverDlg : System.Windows.Forms.Form
	{
		/// <summary>
		/// 连接和单项工程ID的来源，ShowDialog 之前由 CExportCover.DoExportWord 给出
		/// </summary>
		public CExportCover m_objExportCover = null;

		private string m_strFromFileName = "";
		private DataTable m_dtTable = new DataTable("TAB");

		// 封面上的内容
		private static readonly string[] s_names = { "建设项目名称", "工程名称", "建设单位", "设计单位", "工程编号", "设计编号", "编制日期" };

		public frmCoverDlg()
		{
			InitializeComponent();
			m_dtTable.Columns.Add("名称");
			m_dtTable.Columns.Add("替换后文字");
			// The read-only name column and the view with no add or delete keep the seven rows
			// fixed, so only the text column changes.
			m_dtTable.Columns["名称"].ReadOnly = true;
			m_dtTable.DefaultView.AllowNew = false;
			m_dtTable.DefaultView.AllowDelete = false;
		}

		private void frmCoverDlg_Load(object sender, System.EventArgs e)
		{
			// Export is enabled only when the template exists beside the program.
			m_strFromFileName = brareria.Utility.SoftPath + "\\封面.doc";
			this.btnExportWord.Enabled = File.Exists(m_strFromFileName);
			Hashtable info = GetProjectInfo(m_objExportCover.ActiveConnect, m_objExportCover.ProjID);
			foreach (string strName in s_names)
			{
				// A name with no key in info gets a null value, which gives an empty cell. Names
				// such as 建设单位 come from the second query.
				m_dtTable.Rows.Add(new object[] { strName, info[strName] });
			}
			m_dtTable.AcceptChanges();
			this.dataGridMain.DataSource = m_dtTable;
		}

		/// <summary>
		/// 单项工程及所属工程项目的信息，以列名为键；读不到的项没有键。
		/// </summary>
		internal static Hashtable GetProjectInfo(OleDbConnection conn, long nProjID)
		{
			Hashtable info = new Hashtable();
			// -1 marks that no project row was read, so the second query is skipped. A null 项目ID
			// makes Convert throw, and the catch returns an empty table.
			long nItemID = -1;
			try
			{
				if (conn.State != ConnectionState.Open)
					conn.Open();
				OleDbCommand cmd = new OleDbCommand("Select [项目ID],[工程名称],[设计负责人],[审核人],[审核人概预算证号],[编制人],[编制人概预算证号],[工程编号],[设计编号],[编制日期] From 单项工程基本信息表 Where [单项工程ID]=?", conn);
				cmd.Parameters.AddWithValue("?", nProjID);
				OleDbDataReader dr = cmd.ExecuteReader();
				if (dr.Read())
				{
					nItemID = Convert.ToInt64(dr[0]);
					// Starts at 1 to skip 项目ID. DBNull fields leave no key.
					for (int i = 1; i < dr.FieldCount; i++)
					{
						if (dr[i] is DBNull)
							continue;
						if (dr[i] is DateTime)
						{
							string strFormat = brareria.Utility.编制日期格式.Trim();
							info[dr.GetName(i)] = ((DateTime)dr[i]).ToString(strFormat.Length == 0 ? "yyyy年M月d日" : strFormat);
						}
						else
							info[dr.GetName(i)] = dr[i].ToString();
					}
				}
				dr.Close();
				if (nItemID != -1)
				{
					cmd = new OleDbCommand("Select [建设项目名称],[建设单位],[设计单位],[编制单位] From 工程项目信息表 Where [项目ID]=?", conn);
					cmd.Parameters.AddWithValue("?", nItemID);
					dr = cmd.ExecuteReader();
					if (dr.Read())
					{
						for (int i = 0; i < dr.FieldCount; i++)
						{
							if (!(dr[i] is DBNull))
								info[dr.GetName(i)] = dr[i].ToString();
						}
					}
					dr.Close();
				}
			}
			catch
			{
			}
			return info;
		}

		/// <summary>
		/// 生成文档：选文件名，复制模板，再把“[名称]=内容”交给 Word 导出程序替换。
		/// </summary>
		internal static bool ExportDoc(Form owner, string strFromFileName, string strDefaultFileName, DataTable dt, SaveFileDialog dlg)
		{
			if (!File.Exists(strFromFileName))
			{
				MessageBox.Show(owner, string.Format("文件“{0}”不存在，不能生成“{1}”!", strFromFileName, owner.Text));
				return false;
			}
			dlg.FileName = strDefaultFileName;
			if (dlg.ShowDialog(owner) != DialogResult.OK || dlg.FileName.Length == 0)
				return false;
			string strFileName = dlg.FileName;
			try
			{
				if (File.Exists(strFileName))
					File.Delete(strFileName);
				File.Copy(strFromFileName, strFileName, true);
				DataTable dtOut = frmWeaveDescDlg.CreateOutTable();
				foreach (DataRow dr in dt.Rows)
				{
					// A row 工程名称 is matched in the template as "[工程名称]".
					frmWeaveDescDlg.AddToOutTable("[" + dr["名称"] + "]", dr["替换后文字"].ToString(), dtOut);
				}
				frmWeaveDescDlg.OutToWord(strFileName, dtOut);
			}
			catch (Exception err)
			{
				MessageBox.Show(owner, string.Format("在生成文件“{0}”时出错!\n\n{1}", strFileName, err.Message), brareria.GlobalVariant.TitleString);
				return false;
			}
			return true;
		}

		/// <summary>
		/// 默认文件名：工程名称_编制人_文档名.doc，去掉文件名中不能用的字符
		/// </summary>
		internal static string GetDefaultFileName(Hashtable info, string strDocName)
		{
			// A null value formats as empty. For example, 工程名称 "A B" with no 编制人 gives "A
			// B__封面.doc", then "A_B__封面.doc" after the replacements.
			string strFileName = string.Format("{0}_{1}_{2}.doc", info["工程名称"], info["编制人"], strDocName);
			foreach (char c in " /\\\":><|?*")
				strFileName = strFileName.Replace(c, '_');
			return strFileName;
		}

		private void btnExportWord_Click(object sender, System.EventArgs e)
		{
			// Commits the cell being edited so that the last typed text reaches m_dtTable before
			// export.
			this.BindingContext[m_dtTable].EndCurrentEdit();
			// The default file name comes from the stored records, not from the edited grid.
			Hashtable info = GetProjectInfo(m_objExportCover.ActiveConnect, m_objExportCover.ProjID);
			if (ExportDoc(this, m_strFromFileName, GetDefaultFileName(info, "封面"), m_dtTable, this.saveFileDialog_Out))
				this.Close();
		}
	}
}
