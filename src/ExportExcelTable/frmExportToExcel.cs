/*
 * Lists every table in s_tables as a checkable item whose Tag is its table number, and pre-checks
 * those found in the ID list given to the constructor. On export it checks the file name, clears
 * the status column, resets the progress bar and calls m_clsExportExcel.ExportExcel, passing the
 * form itself and the vertical-layout flag. listMain, the two check boxes and progressBar1 are
 * public, and it is the exporter that gets the form. m_clsExportExcel must be set before Export is
 * clicked.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using brareria;

namespace ExportExcelTable
{
	/// <summary>
	/// 单项工程转 EXCEL：选择要导出的表格和输出文件，导出时显示每张表的进度。
	/// 表格的 Tag 是 CExportExcelTable.ExportExcel 中识别的表格号。
	/// </summary>
	public partial class frmExportToExcel : System.Windows.Forms.Form
	{
		/// <summary>
		/// 执行导出的对象，ShowDialog 之前由 CExportExcelTable.DoExportExcel 给出
		/// </summary>
		public CExportExcelTable m_clsExportExcel = null;

		/// <summary>
		/// Table numbers to pre-check, where null means every table starts checked.
		/// </summary>
		private ArrayList m_arrIDList;

		// 表格号与表格名称
		private static readonly object[,] s_tables = {
			{ -1, "概预算总表" },
			{ 1, "表一" },
			{ 2, "表二" },
			{ 3, "表三甲" },
			{ 4, "表三乙" },
			{ 28, "仪器仪表概预算表" },
			{ 5, "表四甲(国内需安设备表)" },
			{ 6, "表四甲(国内不需安设备表)" },
			{ 7, "表四甲(国内设备明细表)" },
			{ 8, "表四甲(国内备品备件表)" },
			{ 9, "表四甲(国内维护器具表)" },
			{ 10, "表四甲(国内主材表)" },
			{ 11, "表四甲(国内维护材料表)" },
			{ 24, "表四甲(国内主要利旧材料表)" },
			{ 25, "表四甲(国内主要利库材料表)" },
			{ 26, "表四甲(国内主要局供材料表)" },
			{ 27, "表四甲(国内主要自筹材料表)" },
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
		public frmExportToExcel(ArrayList arrIDList)
		{
			InitializeComponent();
			m_arrIDList = arrIDList;
			// Items follow the row order of s_tables, not the numeric order, so the total table
			// (-1) comes first and 28 sits after 表三乙.
			for (int i = 0; i < s_tables.GetLength(0); i++)
			{
				ListViewItem item = new ListViewItem(new string[] { (string)s_tables[i, 1], "" });
				item.Tag = s_tables[i, 0];
				// A list of {"3", 5} checks 表三甲 and 表四甲(国内需安设备表), because the comparison is by
				// ToString.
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
				// Null entries are skipped, and text comparison lets a boxed int match a string or
				// another numeric type with the same digits.
				if (obj != null && obj.ToString() == objID.ToString())
					return true;
			}
			return false;
		}

		private void btnBrowse_Click(object sender, System.EventArgs e)
		{
			// Seeds the dialog with the typed name, so browsing starts from it.
			this.saveFileDialog1.FileName = this.textBoxFileName.Text;
			if (this.saveFileDialog1.ShowDialog(this) == DialogResult.OK)
			{
				this.textBoxFileName.Text = this.saveFileDialog1.FileName;
			}
		}

		private void btnExport_Click(object sender, System.EventArgs e)
		{
			string strFileName = this.textBoxFileName.Text.Trim();
			if (strFileName.Length == 0)
			{
				MessageBox.Show(this, "请先选择要生成的 Excel 文件！", "提示");
				return;
			}
			// Clears the previous run's status text on every item before exporting again.
			foreach (ListViewItem item in this.listMain.Items)
				item.SubItems[1].Text = "";
			this.progressBar1.Value = 0;
			// Disabled while the export runs, so a second click cannot start another.
			this.btnExport.Enabled = false;
			bool bOK;
			// The call runs in a WaitCursor scope that the using block disposes when ExportExcel
			// returns or throws.
			using (new WaitCursor(this))
			{
				bOK = m_clsExportExcel.ExportExcel(this, strFileName, this.chk竖表.Checked);
			}
			this.btnExport.Enabled = true;
			// On failure the exporter's LastError is shown, and the form stays open.
			if (!bOK)
			{
				MessageBox.Show(this, m_clsExportExcel.LastError, GlobalVariant.TitleString);
			}
		}
	}
}
