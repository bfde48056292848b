/*
 * Lists the tables in s_tables as checkable items tagged with their table numbers, pre-checked
 * from the constructor's ID list, and on export calls m_clsExportWord.ExportWordDoc with the form
 * and file name. Unlike the Excel dialog it has no total table or tables 24–28, does not clear a
 * status column and uses no wait cursor. checkBoxFreeTable, listMain and progressBar1 are public
 * for the exporter, which receives the form. m_clsExportWord must be set before Export is clicked.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using brareria;

namespace ExportExcelTable
{
	/// <summary>
	/// 单项工程转 WORD：选择要导出的表格和输出文件，可只输出空白表格。
	/// 表格的 Tag 是交给 Word 导出程序的表格号。
	/// </summary>
	public partial class frmExportToWord : System.Windows.Forms.Form
	{
		/// <summary>
		/// 执行导出的对象，ShowDialog 之前由 CExportWordDoc.DoExportWord 给出
		/// </summary>
		public CExportWordDoc m_clsExportWord = null;

		/// <summary>
		/// Null means every table starts checked.
		/// </summary>
		private ArrayList m_arrIDList;

		// 表格号与表格名称
		private static readonly object[,] s_tables = {
			{ 1, "表一" },
			{ 2, "表二" },
			{ 3, "表三甲" },
			{ 4, "表三乙" },
			{ 5, "表四甲(国内需安设备表)" },
			{ 6, "表四甲(国内不需安设备表)" },
			{ 7, "表四甲(国内设备明细表)" },
			{ 8, "表四甲(国内备品备件表)" },
			{ 9, "表四甲(国内维护器具表)" },
			{ 10, "表四甲(国内主材表)" },
			{ 11, "表四甲(国内维护材料表)" },
			{ 21, "回收材料表" },
			{ 22, "回收设备表" },
			{ 12, "表四乙(引进需安设备表)" },
			{ 13, "表四乙(引进不需安设备表)" },
			{ 14, "表四乙(引进设备明细表)" },
			{ 15, "表四乙(引进主材表)" },
			{ 16, "表四乙(引进备品备件表)" },
			{ 17, "表四乙(引进维护器具表)" },
			{ 18, "表五甲" },
			{ 19, "表五乙" },
			{ 20, "表六" },
			{ 23, "赔补费表" },
		};

		/// <param name="arrIDList">要导出的表格号；为 null 时全部选中</param>
		public frmExportToWord(ArrayList arrIDList)
		{
			InitializeComponent();
			m_arrIDList = arrIDList;
			for (int i = 0; i < s_tables.GetLength(0); i++)
			{
				ListViewItem item = new ListViewItem(new string[] { (string)s_tables[i, 1], "" });
				item.Tag = s_tables[i, 0];
				// Matches by ToString, so for example a list holding "20" checks 表六.
				item.Checked = IsInIDList(s_tables[i, 0]);
				this.listMain.Items.Add(item);
			}
		}

		private bool IsInIDList(object objID)
		{
			if (m_arrIDList == null)
				return true;
			foreach (object obj in m_arrIDList)
			{
				// Null entries in the list never match.
				if (obj != null && obj.ToString() == objID.ToString())
					return true;
			}
			return false;
		}

		private void btnBrowse_Click(object sender, System.EventArgs e)
		{
			// Starts the save dialog from the typed name.
			this.saveFileDialog1.FileName = this.textBoxFileName.Text;
			if (this.saveFileDialog1.ShowDialog(this) == DialogResult.OK)
			{
				this.textBoxFileName.Text = this.saveFileDialog1.FileName;
			}
		}

		private void btnExport_Click(object sender, System.EventArgs e)
		{
			string strFileName = this.textBoxFileName.Text.Trim();
			// A name of only spaces counts as empty after Trim.
			if (strFileName.Length == 0)
			{
				MessageBox.Show(this, "请先选择要生成的 Word 文件！", "提示");
				return;
			}
			this.progressBar1.Value = 0;
			// Disabled during the call so a second export cannot start.
			this.btnExport.Enabled = false;
			bool bOK = m_clsExportWord.ExportWordDoc(this, strFileName);
			this.btnExport.Enabled = true;
			if (!bOK)
			{
				// The message names the target file and adds the exporter's LastError, and the
				// progress bar is left where the exporter stopped.
				MessageBox.Show(this, string.Format("在生成文件“{0}”时出错!\n\n{1}", strFileName, m_clsExportWord.LastError), GlobalVariant.TitleString);
				return;
			}
			// On success the bar is filled, so it shows completion whatever value the exporter
			// last set.
			this.progressBar1.Value = this.progressBar1.Maximum;
		}
	}
}
