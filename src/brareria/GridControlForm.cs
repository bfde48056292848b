/*
 * A form that, on Load, hands 直接打印单表.InitialTab2Rpt the 表二显示表.repx template name and two folders,
 * the program folder and its 打印模板文件 subfolder. The designer keeps the form invisible: opacity 0,
 * off screen and not in the taskbar.
 */
using System;
using System.Windows.Forms;
using QuameDex.PrintReport;

namespace brareria
{
	/// <summary>
	/// 启动时在后台线程中打开一次的隐藏窗体（主视图控件 MainWnd_Load →
	/// PrintAllReportPage.InitialGridControl）：建立一次表格控件，并预先装载表二的报表模板，
	/// 随后自行关闭，使首次预览、打印不必再等待。
	/// </summary>
	public partial class GridControlForm : Form
	{
		public GridControlForm()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
		}

		private void GridControlForm_Load(object sender, System.EventArgs e)
		{
			//表二报表最大，预先装载（查找顺序与 PrintTable.GetRptFileName 相同）
			string szCurPath = Utility.SoftPath + "\\";
			直接打印单表.InitialTab2Rpt("表二显示表.repx", new string[] { szCurPath, szCurPath + "打印模板文件\\" });
			// Closing inside Load ends the form as soon as the preload returns.
			this.Close();
		}
	}
}
