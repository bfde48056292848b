/*
 * Imports libraries from an older-version folder: the user picks the folder, names the result and
 * ticks which of four libraries to take. Import checks the inputs and has ImportRation validate
 * the old folder. It then opens the ration connection, hands it to the importer, and runs the
 * ticked imports in a fixed order: materials, machines, devices, rations. ImportOne reports the
 * first failure with the importer's Message, and the run stops there. The finally block restores
 * the cursor, button and progress bar on every exit.
 */
using System;
using System.Windows.Forms;
using NorvaNia;

namespace brareria
{
	/// <summary>
	/// 导入3.0版库文件：从老版本的定额库目录（DBF 文件）把定额库、材料库、机械库、设备库导入
	/// 当前系统库，各库以输入的名称加“_定额库”等后缀建立或更新。
	/// </summary>
	public partial class Dlg_ImportOldRationLib : System.Windows.Forms.Form
	{
		public Dlg_ImportOldRationLib()
		{
			InitializeComponent();
		}

		private void Dlg_ImportOldRationLib_Load(object sender, System.EventArgs e)
		{
			if (this.Owner != null)
				this.Icon = this.Owner.Icon;
			ResExt.ReadOnlyFormAndControls.SetFlatButton_Form(this);
			// Read-only users can open the dialog but never start an import.
			buttonImport.Enabled = !ResExt.ReadOnlyFormAndControls.ReadOnlyUser;
		}

		private void buttonBrowse_Click(object sender, System.EventArgs e)
		{
			FolderBrowserDialog dlg = new FolderBrowserDialog();
			dlg.Description = "选择3.0版概预算的定额库目录";
			dlg.SelectedPath = textBoxPath.Text;
			if (dlg.ShowDialog(this) == DialogResult.OK)
				textBoxPath.Text = dlg.SelectedPath;
		}

		private void buttonImport_Click(object sender, System.EventArgs e)
		{
			// Trimmed values are written back, so a name of only spaces counts as empty and the
			// trimmed name is the one passed to every import.
			textBoxPath.Text = textBoxPath.Text.Trim();
			textBoxName.Text = textBoxName.Text.Trim();
			if (textBoxPath.Text.Length == 0)
			{
				MessageBox.Show(this, "请选择3.0版的定额库目录", "提示");
				return;
			}
			if (textBoxName.Text.Length == 0)
			{
				MessageBox.Show(this, "请输入导入后的库名称", "提示");
				textBoxName.Focus();
				return;
			}
			if (!checkBoxRation.Checked && !checkBoxMaterial.Checked && !checkBoxMachine.Checked && !checkBoxDevice.Checked)
			{
				MessageBox.Show(this, "请选择要导入的库", "提示");
				return;
			}

			ImportRation import = new ImportRation();
			import.OldVarPath = textBoxPath.Text;
			string strError = "";
			if (!import.CheckOldVarIsOK(ref strError))
			{
				MessageBox.Show(this, strError, "错误");
				return;
			}
			Tool.OpenRationConnection();
			import.SetNewVerConnect(Tool.ConnectionRation);

			Cursor oldCursor = this.Cursor;
			this.Cursor = Cursors.WaitCursor;
			buttonImport.Enabled = false;
			try
			{
				// 依次导入材料、机械、设备、定额库，一个库失败即停止
				if (checkBoxMaterial.Checked && !ImportOne(import.ImportMatterLib(textBoxName.Text, progressBar1), import, "材料库"))
					return;
				if (checkBoxMachine.Checked && !ImportOne(import.ImportMachineLib(textBoxName.Text, progressBar1), import, "机械库"))
					return;
				if (checkBoxDevice.Checked && !ImportOne(import.ImportDeviceLib(textBoxName.Text, progressBar1), import, "设备库"))
					return;
				if (checkBoxRation.Checked && !ImportOne(import.ImportRationLib(textBoxName.Text, progressBar1), import, "定额库"))
					return;
				MessageBox.Show(this, "导入完成", "提示");
			}
			finally
			{
				// Runs even when a library fails and returns early, so the button is re-enabled
				// and the bar reset for another try.
				this.Cursor = oldCursor;
				buttonImport.Enabled = true;
				progressBar1.Value = progressBar1.Minimum;
			}
		}

		/// <summary>
		/// 一个库导入失败时给出导入类的出错信息
		/// </summary>
		private bool ImportOne(bool bResult, ImportRation import, string strLib)
		{
			if (!bResult)
			{
				MessageBox.Show(this, "导入" + strLib + "失败!\n" + import.Message, "错误");
			}
			return bResult;
		}

		private void buttonQuit_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
	}
}
