/*
 * Hosts one library editor, chosen by library type, in a dialog with Save and Exit buttons. The
 * constructor stores the type, the library ID and the edit permission, and Load creates the editor
 * and hands it the ID and permission. Both the Save button and closing go through SaveData, which
 * writes the editor's changes in one transaction on the ration connection and reports success.
 */
using System;
using System.Data.OleDb;
using System.Windows.Forms;
using NorvaNia;
using brareria.VelvaFen.LibManager;

namespace brareria
{
	/// <summary>
	/// 编辑一个指定的库（如仪器仪表库），库编辑控件与库编辑窗（RationManagerForm）的相同；
	/// 修改在“保存”时于定额库连接的一个事务中写入。
	/// </summary>
	public partial class LibEditForm : System.Windows.Forms.Form
	{
		private RationManagerForm.RationManagerTypeEnum m_eType;
		private int m_nLibID;
		private bool m_bCanEdit;
		private MainControlBase m_mainControl = null;

		public LibEditForm(RationManagerForm.RationManagerTypeEnum eType, int nLibID, bool bCanEdit, string strTitle)
		{
			InitializeComponent();

			m_eType = eType;
			m_nLibID = nLibID;
			// 只读用户只能浏览
			m_bCanEdit = bCanEdit && !ResExt.ReadOnlyFormAndControls.ReadOnlyUser;
			this.Text = strTitle;
			this.buttonSave.Enabled = m_bCanEdit;
		}

		private void LibEditForm_Load(object sender, System.EventArgs e)
		{
			if (this.Owner != null)
				this.Icon = this.Owner.Icon;
			Tool.OpenRationConnection();
			switch (m_eType)
			{
				case RationManagerForm.RationManagerTypeEnum.人机具台班:
					m_mainControl = new MainControlRation();
					break;
				case RationManagerForm.RationManagerTypeEnum.RationManagerType_Material:
					m_mainControl = new MainControlMaterial();
					break;
				case RationManagerForm.RationManagerTypeEnum.RationManagerType_Machine:
					m_mainControl = new MainControlMachine();
					break;
				// Any type not listed above opens the apparatus editor.
				default:
					m_mainControl = new MainControlApparatus();
					break;
			}
			m_mainControl.Dock = DockStyle.Fill;
			m_mainControl.NeedDataGridDblClick = false;
			panelEdit.Controls.Add(m_mainControl);
			m_mainControl.SetInitialValue(m_nLibID, m_bCanEdit);
			ResExt.ReadOnlyFormAndControls.SetFlatButton_Form(this);
		}

		private bool IsModified()
		{
			// False before Load has created the editor.
			return m_mainControl != null && m_mainControl.IsModified();
		}

		private bool SaveData()
		{
			// Returning true when nothing changed lets closing go ahead without touching the
			// database.
			if (!IsModified())
				return true;
			Tool.OpenRationConnection();
			OleDbTransaction trans = Tool.ConnectionRation.BeginTransaction();
			try
			{
				m_mainControl.SaveData(trans);
				trans.Commit();
				return true;
			}
			catch (Exception ex)
			{
				// A failing Rollback is swallowed, so the save error is the one shown.
				try
				{
					trans.Rollback();
				}
				catch
				{
				}
				MessageBox.Show(this, "保存出错!\n" + ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
		}

		private void buttonSave_Click(object sender, System.EventArgs e)
		{
			SaveData();
		}

		private void LibEditForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (!m_bCanEdit || !IsModified())
				return;
			DialogResult dr = MessageBox.Show(this, "当前库发生了数据更改，保存吗？", "提示", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
			// Cancel keeps the form open. Yes keeps it open only when the save fails, so edits are
			// not dropped silently. No closes without saving.
			if (dr == DialogResult.Cancel || (dr == DialogResult.Yes && !SaveData()))
				e.Cancel = true;
		}
	}
}
