/*
 * Loads the undeleted single projects (删除标记 = 0) into a checked list, with the current project
 * pre-checked. Print asks for printer settings through GARLETORPrintAllDlg. It then creates one
 * PrintAllReportPage for each checked project, and every page gets the same PrinterSettings
 * object. List items and m_dtSP rows are added in the same order, so a list index is also a row
 * index.
 */
using System;
using System.Data;
using System.Drawing.Printing;
using System.Windows.Forms;
using NorvaNia;
using brareria.RenveZa;

namespace brareria
{
	/// <summary>
	/// 批量打印：选择当前工程文件中的若干单项工程，逐个打印其全部打印表格。
	/// </summary>
	public class 批量打印Form : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.CheckedListBox checkedListBox_SP;
		private System.Windows.Forms.Button button_SelectAll;
		private System.Windows.Forms.Button button_Print;
		private System.Windows.Forms.Button button_Close;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Filled once on load. Row i holds the project shown as list item i.
		/// </summary>
		private DataTable m_dtSP = new DataTable("单项工程基本信息表");	// 未删除的单项工程

		public 批量打印Form()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.checkedListBox_SP = new System.Windows.Forms.CheckedListBox();
			this.button_SelectAll = new System.Windows.Forms.Button();
			this.button_Print = new System.Windows.Forms.Button();
			this.button_Close = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(12, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(280, 20);
			this.label1.TabIndex = 0;
			this.label1.Text = "选择要打印的单项工程(&S):";
			// 
			// checkedListBox_SP
			// 
			this.checkedListBox_SP.CheckOnClick = true;
			this.checkedListBox_SP.Location = new System.Drawing.Point(12, 32);
			this.checkedListBox_SP.Name = "checkedListBox_SP";
			this.checkedListBox_SP.Size = new System.Drawing.Size(280, 228);
			this.checkedListBox_SP.TabIndex = 1;
			// 
			// button_SelectAll
			// 
			this.button_SelectAll.Location = new System.Drawing.Point(304, 32);
			this.button_SelectAll.Name = "button_SelectAll";
			this.button_SelectAll.Size = new System.Drawing.Size(75, 23);
			this.button_SelectAll.TabIndex = 2;
			this.button_SelectAll.Text = "全选(&A)";
			this.button_SelectAll.Click += new System.EventHandler(this.button_SelectAll_Click);
			// 
			// button_Print
			// 
			this.button_Print.Location = new System.Drawing.Point(304, 64);
			this.button_Print.Name = "button_Print";
			this.button_Print.Size = new System.Drawing.Size(75, 23);
			this.button_Print.TabIndex = 3;
			this.button_Print.Text = "打印(&P)";
			this.button_Print.Click += new System.EventHandler(this.button_Print_Click);
			// 
			// button_Close
			// 
			this.button_Close.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button_Close.Location = new System.Drawing.Point(304, 237);
			this.button_Close.Name = "button_Close";
			this.button_Close.Size = new System.Drawing.Size(75, 23);
			this.button_Close.TabIndex = 4;
			this.button_Close.Text = "关闭";
			// 
			// 批量打印Form
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.CancelButton = this.button_Close;
			this.ClientSize = new System.Drawing.Size(392, 274);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.checkedListBox_SP);
			this.Controls.Add(this.button_SelectAll);
			this.Controls.Add(this.button_Print);
			this.Controls.Add(this.button_Close);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "批量打印Form";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "批量打印";
			this.Load += new System.EventHandler(this.批量打印Form_Load);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// 列出未删除的单项工程，当前单项工程预先选中。
		/// </summary>
		private void 批量打印Form_Load(object sender, System.EventArgs e)
		{
			Tool.GetProjectDataAdapter("Select 单项工程ID,工程名称 From 单项工程基本信息表 Where 删除标记 = 0 Order By 单项工程ID").Fill(m_dtSP);
			foreach(DataRow row in m_dtSP.Rows)
			{
				// Items.Add returns the new item's index. Items are added in row order to an
				// unsorted list, so the third row gets index 2, matching m_dtSP.Rows[2].
				int nIndex = checkedListBox_SP.Items.Add(row["工程名称"].ToString());
				if(Convert.ToInt32(row["单项工程ID"]) == GlobalVariant.m_nCurrentSPID)
					checkedListBox_SP.SetItemChecked(nIndex, true);
			}
		}

		private void button_SelectAll_Click(object sender, System.EventArgs e)
		{
			for(int i = 0; i < checkedListBox_SP.Items.Count; i++)
				checkedListBox_SP.SetItemChecked(i, true);
		}

		/// <summary>
		/// 选定打印机后逐个打印所选单项工程。
		/// </summary>
		private void button_Print_Click(object sender, System.EventArgs e)
		{
			// With nothing checked, the user gets a message and the printer dialog never opens.
			if(checkedListBox_SP.CheckedIndices.Count == 0)
			{
				MessageBox.Show(this, "请选择要打印的单项工程！", GlobalVariant.TitleString, MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			// This one settings object goes to the dialog and later to every page. Printing goes
			// ahead only when the dialog returns OK.
			PrinterSettings printSet = new PrinterSettings();
			using(GARLETORPrintAllDlg dlg = new GARLETORPrintAllDlg(printSet))
			{
				if(dlg.ShowDialog(this) != DialogResult.OK)
					return;
			}
			// The wait cursor lasts until the using block ends, after the last page object is
			// created.
			using(new WaitCursor(this))
			{
				foreach(int nIndex in checkedListBox_SP.CheckedIndices)
				{
					// CheckedIndices yields list indices, which map directly onto m_dtSP rows. The
					// last argument is true only for the project that is currently open.
					int nSPID = Convert.ToInt32(m_dtSP.Rows[nIndex]["单项工程ID"]);
					new PrintAllReportPage(nSPID, Tool.ConnectionProject, printSet, nSPID == GlobalVariant.m_nCurrentSPID);
				}
			}
		}
	}
}
