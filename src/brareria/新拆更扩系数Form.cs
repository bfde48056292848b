/*
 * Builds one tab for each row of s_strStates, and each tab holds a 新拆更扩系数Control tagged with that
 * row's state code. On load, each control's Initial runs on the open ration connection. The form
 * counts as modified when any control reports Modified. Saving calls every control's SaveData
 * inside a single transaction. Closing with unsaved changes asks Yes/No/Cancel, except for
 * read-only users, who also cannot save.
 */
using System;
using System.Data.OleDb;
using System.Windows.Forms;
using NorvaNia;

namespace brareria
{
	/// <summary>
	/// 拆扩更系数维护：新建、拆除、更换、扩建工程的人工、机械、材料系数（拆扩更系数表），
	/// 每种施工状态一页，页中的控件按其 Tag（拆扩更系数表.标志）读写。
	/// </summary>
	public partial class 新拆更扩系数Form : System.Windows.Forms.Form
	{
		/// <summary>
		/// 各页的标志与页名
		/// </summary>
		private static readonly string[,] s_strStates = new string[,] {
			{ "NN", "新建" }, { "CL", "拆除(利旧)" }, { "CB", "拆除(报废)" }, { "GH", "更换" }, { "KJ", "扩建" } };

		/// <summary>
		/// One control per state, so index i matches row i of s_strStates.
		/// </summary>
		private 新拆更扩系数Control[] m_controls;

		public 新拆更扩系数Form()
		{
			InitializeComponent();

			// GetLength(0) is the number of rows, five, so there are five tabs.
			m_controls = new 新拆更扩系数Control[s_strStates.GetLength(0)];
			for (int i = 0; i < m_controls.Length; i++)
			{
				TabPage page = new TabPage(s_strStates[i, 1]);
				m_controls[i] = new 新拆更扩系数Control();
				// The Tag carries the state code; row 1, for example, gives "CL" on the 拆除(利旧)
				// page.
				m_controls[i].Tag = s_strStates[i, 0];
				m_controls[i].Dock = DockStyle.Fill;
				page.Controls.Add(m_controls[i]);
				tabControl1.TabPages.Add(page);
			}
		}

		private void 新拆更扩系数Form_Load(object sender, System.EventArgs e)
		{
			if (this.Owner != null)
				this.Icon = this.Owner.Icon;
			try
			{
				// The connection is opened before any control initialises. An exception stops the
				// remaining controls' Initial calls and is shown in a message box.
				Tool.OpenRationConnection();
				foreach (新拆更扩系数Control control in m_controls)
				{
					control.Initial();
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message, "错误");
			}
			// This runs even after a load error, so read-only users still get Save disabled.
			if (ResExt.ReadOnlyFormAndControls.ReadOnlyUser)
			{
				buttonSave.Enabled = false;
			}
			ResExt.ReadOnlyFormAndControls.SetFlatButton_Form(this);
		}

		internal bool Modified
		{
			get
			{
				foreach (新拆更扩系数Control control in m_controls)
				{
					if (control.Modified)
						return true;
				}
				return false;
			}
		}

		private bool SaveData()
		{
			// With nothing modified, no transaction is opened and the call counts as success.
			if (!this.Modified)
				return true;
			OleDbTransaction trans = null;
			try
			{
				// Every page writes under this one transaction, so a failure on any page rolls
				// back all of them. If BeginTransaction itself throws, trans is null and the
				// failing Rollback is swallowed by the inner catch.
				trans = Tool.ConnectionRation.BeginTransaction();
				foreach (新拆更扩系数Control control in m_controls)
				{
					control.SaveData(trans);
				}
				trans.Commit();
			}
			catch (Exception ex)
			{
				try
				{
					trans.Rollback();
				}
				catch
				{
				}
				MessageBox.Show(this, ex.Message, "错误");
				return false;
			}
			return true;
		}

		private void buttonSave_Click(object sender, System.EventArgs e)
		{
			// The result is ignored; errors have already been shown by SaveData.
			SaveData();
		}

		private void buttonQuit_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void 新拆更扩系数Form_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Read-only users close without a prompt even when controls report changes.
			if (ResExt.ReadOnlyFormAndControls.ReadOnlyUser || !this.Modified)
				return;
			DialogResult result = MessageBox.Show(this, "数据有修改,保存吗?", "提示", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
			// Cancel, or Yes followed by a failed save, keeps the form open. No closes it and
			// drops the edits.
			if (result == DialogResult.Cancel || (result == DialogResult.Yes && !SaveData()))
				e.Cancel = true;
		}
	}
}
