/*
 * Completes externally imported projects: both entry points share one routine, differing only in
 * the status message, which shows a two-step progress bar and sets the project's operation stage
 * to 2.
 */
using System;
using NorvaNia;

namespace brareria
{
	/// <summary>
	/// 处理外部导入程序准备好的工程文件：操作阶段3（导入的工程）和4（导入的计费工程）的文件在打开时由此完成，
	/// 之后按已建单项工程的文件（操作阶段2）装载。进度显示在主窗口状态栏。
	/// </summary>
	public class CJXXLDataImporter
	{
		/// <summary>
		/// Both must be assigned before either Create method runs.
		/// </summary>
		public ContainerStatusBarPanel statusBar_MainFrame;	// 主窗口状态栏
		public GARLETORProgressBar statusBar_ReadyPanel;		// 状态栏中的进度条

		public CJXXLDataImporter()
		{
		}

		/// <summary>
		/// 完成导入的工程（操作阶段3）
		/// </summary>
		public void CreateImportProject()
		{
			FinishImport("正在处理导入的工程...");
		}

		/// <summary>
		/// 完成导入的计费工程（操作阶段4）
		/// </summary>
		public void CreateJFImportProject()
		{
			FinishImport("正在处理导入的计费工程...");
		}

		/// <summary>
		/// 导入的数据已在文件中：把操作阶段记为已建单项工程（2）。
		/// </summary>
		private void FinishImport(string strMsg)
		{
			statusBar_ReadyPanel.Maximum = 2;
			statusBar_ReadyPanel.Value = 0;
			statusBar_ReadyPanel.Text = strMsg;
			statusBar_MainFrame.HostedControl = statusBar_ReadyPanel;
			statusBar_ReadyPanel.Visible = true;
			statusBar_ReadyPanel.Value = 1;
			// With no Where clause, every row of the stage table is set.
			Tool.ExecuteProjectNonQuery("Update 操作阶段记录 Set 操作阶段描述 = 2");
			statusBar_ReadyPanel.Value = 2;
		}
	}
}
