/*
 * Shows the text to fill into the 封二 cover template as a two-column grid, with one row per entry
 * in s_names, and writes the Word document through the shared helpers in frmCoverDlg. Load builds
 * the template path, reads project info from m_objExportCoverNext's connection and project ID, and
 * fills the replacement column, so that field must be set before the form is shown. Export commits
 * the grid edit, then passes the path, a default file name and the edited table to
 * frmCoverDlg.ExportDoc.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Windows.Forms;

namespace ExportExcelTable
{
	/// <summary>
	/// 封二：列出封二上要填写的内容（取自工程信息，可修改），按模板“封二.doc”生成 Word 文档，
	/// 做法同 frmCoverDlg。
	/// </summary>
	public partial class frmCoverNextDlg : System.Windows.Forms.Form
	{
		/// <summary>
		/// 连接和单项工程ID的来源，ShowDialog 之前由 CExportCoverNext.DoExportWord 给出
		/// </summary>
		public CExportCoverNext m_objExportCoverNext = null;

		private string m_strFromFileName = "";
		/// <summary>
		/// The 名称 column is read-only and the view allows no new or deleted rows, so only the
		/// replacement text can be edited.
		/// </summary>
		private DataTable m_dtTable = new DataTable("TAB");

		// 封二上的内容
		private static readonly string[] s_names = { "工程名称", "设计负责人", "审核人", "审核人概预算证号", "编制人", "编制人概预算证号", "编制单位", "编制日期" };

		public frmCoverNextDlg()
		{
			InitializeComponent();
			m_dtTable.Columns.Add("名称");
			m_dtTable.Columns.Add("替换后文字");
			m_dtTable.Columns["名称"].ReadOnly = true;
			m_dtTable.DefaultView.AllowNew = false;
			m_dtTable.DefaultView.AllowDelete = false;
		}

		private void frmCoverNextDlg_Load(object sender, System.EventArgs e)
		{
			// Export is enabled only when the template exists beside the program.
			m_strFromFileName = brareria.Utility.SoftPath + "\\封二.doc";
			this.btnExportWord.Enabled = File.Exists(m_strFromFileName);
			Hashtable info = frmCoverDlg.GetProjectInfo(m_objExportCoverNext.ActiveConnect, m_objExportCoverNext.ProjID);
			foreach (string strName in s_names)
			{
				// A name missing from the project info gives a null lookup, so that row starts
				// with no replacement text.
				m_dtTable.Rows.Add(new object[] { strName, info[strName] });
			}
			// Marks the loaded rows unchanged, so the filled values become their original version.
			m_dtTable.AcceptChanges();
			this.dataGridMain.DataSource = m_dtTable;
		}

		private void btnExportWord_Click(object sender, System.EventArgs e)
		{
			// Commits a cell still being edited, so the last typed text reaches the table before
			// it is exported.
			this.BindingContext[m_dtTable].EndCurrentEdit();
			// Project info is read again here only to build the default output file name.
			Hashtable info = frmCoverDlg.GetProjectInfo(m_objExportCoverNext.ActiveConnect, m_objExportCoverNext.ProjID);
			// The dialog closes only when ExportDoc returns true, and otherwise stays open for
			// another try.
			if (frmCoverDlg.ExportDoc(this, m_strFromFileName, frmCoverDlg.GetDefaultFileName(info, "封二"), m_dtTable, this.saveFileDialog_Out))
				this.Close();
		}
	}
}
