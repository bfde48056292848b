/*
 * Shows the auto-upgrade mode, path and last upgrade time from Utility, and lets the user browse
 * for a folder. On OK it writes the mode and path back to Utility and saves the settings. The path
 * box and browse button are enabled only while automatic mode is checked.
 */
using System;
using System.Windows.Forms;

namespace brareria
{
	/// <summary>
	/// 自动升级定额库的设置：升级方式、升级路径（放新版定额库的位置），并显示上次升级的时间。
	/// 启动时的升级按这些设置进行；设置保存在配置信息中。
	/// </summary>
	public partial class AutoUpgradeLibForm : System.Windows.Forms.Form
	{
		public AutoUpgradeLibForm()
		{
			InitializeComponent();
		}

		private void AutoUpgradeLibForm_Load(object sender, System.EventArgs e)
		{
			if (this.Owner != null)
				this.Icon = this.Owner.Icon;
			// 0 不自动升级，其余为启动时自动升级（缺省）
			if (Utility.自动升级方式 == 0)
				radioButtonNone.Checked = true;
			else
				radioButtonAuto.Checked = true;
			string strPath = "";
			// The box is filled only when Get自动升级路径 returns true.
			if (Utility.Get自动升级路径(ref strPath))
				textBoxPath.Text = strPath;
			labelLastTime.Text = "上次升级时间: " + Utility.上次升级时间.ToString("g");
			ResExt.ReadOnlyFormAndControls.SetFlatButton_Form(this);
		}

		private void radioButton_CheckedChanged(object sender, System.EventArgs e)
		{
			textBoxPath.Enabled = radioButtonAuto.Checked;
			buttonBrowse.Enabled = radioButtonAuto.Checked;
		}

		private void buttonBrowse_Click(object sender, System.EventArgs e)
		{
			FolderBrowserDialog dlg = new FolderBrowserDialog();
			dlg.Description = "选择放置升级定额库的目录";
			dlg.SelectedPath = textBoxPath.Text;
			if (dlg.ShowDialog(this) == DialogResult.OK)
				textBoxPath.Text = dlg.SelectedPath;
		}

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			textBoxPath.Text = textBoxPath.Text.Trim();
			// Only automatic mode needs a path; in manual mode the path is still saved as typed,
			// even when empty.
			if (radioButtonAuto.Checked && textBoxPath.Text.Length == 0)
			{
				MessageBox.Show(this, "请输入升级路径", "提示");
				textBoxPath.Focus();
				return;
			}
			// Mode is stored as 1 or 0, matching the Load check where 0 means manual and any other
			// value automatic.
			Utility.自动升级方式 = radioButtonAuto.Checked ? 1 : 0;
			Utility.自动升级路径 = textBoxPath.Text;
			Utility.Save配置信息();
			this.DialogResult = DialogResult.OK;
			this.Close();
		}
	}
}
