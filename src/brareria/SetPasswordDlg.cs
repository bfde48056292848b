/*
 * On load, the dialog reads the project's password row for operator Admin. On OK it checks the old
 * password, compares the two new entries and writes the new one, inserting a row if none existed
 * and updating it otherwise. DialogResult becomes OK only after a successful write. A failed check
 * or a database error shows a message and leaves the dialog open.
 */
using System;
using System.Windows.Forms;
using System.Data.OleDb;
using NorvaNia;

namespace brareria
{
	/// <summary>
	/// 设置当前工程文件的密码（工程密码表，操作员 Admin）。已有密码时须先输入原密码；新密码为空即取消密码。
	/// </summary>
	public class SetPasswordDlg : System.Windows.Forms.Form
	{
		private const string m_strOperator = "Admin";	// 工程密码表中的操作员

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox textBox_OldPassword;
		private System.Windows.Forms.TextBox textBox_NewPassword;
		private System.Windows.Forms.TextBox textBox_Confirm;
		private System.Windows.Forms.Button button_OK;
		private System.Windows.Forms.Button button_Cancel;
		private System.ComponentModel.Container components = null;

		private string m_strPassword = null;	// 现有密码，没有记录时为 null

		public SetPasswordDlg()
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
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.textBox_OldPassword = new System.Windows.Forms.TextBox();
			this.textBox_NewPassword = new System.Windows.Forms.TextBox();
			this.textBox_Confirm = new System.Windows.Forms.TextBox();
			this.button_OK = new System.Windows.Forms.Button();
			this.button_Cancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(96, 23);
			this.label1.TabIndex = 0;
			this.label1.Text = "原密码(&O):";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// textBox_OldPassword
			// 
			this.textBox_OldPassword.Location = new System.Drawing.Point(120, 16);
			this.textBox_OldPassword.Name = "textBox_OldPassword";
			this.textBox_OldPassword.PasswordChar = '*';
			this.textBox_OldPassword.Size = new System.Drawing.Size(176, 21);
			this.textBox_OldPassword.TabIndex = 1;
			this.textBox_OldPassword.Text = "";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(16, 48);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(96, 23);
			this.label2.TabIndex = 2;
			this.label2.Text = "新密码(&N):";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// textBox_NewPassword
			// 
			this.textBox_NewPassword.Location = new System.Drawing.Point(120, 48);
			this.textBox_NewPassword.Name = "textBox_NewPassword";
			this.textBox_NewPassword.PasswordChar = '*';
			this.textBox_NewPassword.Size = new System.Drawing.Size(176, 21);
			this.textBox_NewPassword.TabIndex = 3;
			this.textBox_NewPassword.Text = "";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(16, 80);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(96, 23);
			this.label3.TabIndex = 4;
			this.label3.Text = "确认新密码(&C):";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// textBox_Confirm
			// 
			this.textBox_Confirm.Location = new System.Drawing.Point(120, 80);
			this.textBox_Confirm.Name = "textBox_Confirm";
			this.textBox_Confirm.PasswordChar = '*';
			this.textBox_Confirm.Size = new System.Drawing.Size(176, 21);
			this.textBox_Confirm.TabIndex = 5;
			this.textBox_Confirm.Text = "";
			// 
			// button_OK
			// 
			this.button_OK.Location = new System.Drawing.Point(136, 120);
			this.button_OK.Name = "button_OK";
			this.button_OK.Size = new System.Drawing.Size(75, 23);
			this.button_OK.TabIndex = 6;
			this.button_OK.Text = "确定";
			this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
			// 
			// button_Cancel
			// 
			this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button_Cancel.Location = new System.Drawing.Point(221, 120);
			this.button_Cancel.Name = "button_Cancel";
			this.button_Cancel.Size = new System.Drawing.Size(75, 23);
			this.button_Cancel.TabIndex = 7;
			this.button_Cancel.Text = "取消";
			// 
			// SetPasswordDlg
			// 
			this.AcceptButton = this.button_OK;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.CancelButton = this.button_Cancel;
			this.ClientSize = new System.Drawing.Size(314, 160);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.textBox_OldPassword);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.textBox_NewPassword);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.textBox_Confirm);
			this.Controls.Add(this.button_OK);
			this.Controls.Add(this.button_Cancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SetPasswordDlg";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "设置工程密码";
			this.Load += new System.EventHandler(this.SetPasswordDlg_Load);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// 读出现有密码；没有密码时不用输入原密码。
		/// </summary>
		private void SetPasswordDlg_Load(object sender, System.EventArgs e)
		{
			OleDbCommand cmd = Tool.GetProjectCommand("Select 工程密码 From 工程密码表 Where 操作员 = ?");
			cmd.Parameters.AddWithValue("@操作员", m_strOperator);
			object objResult = cmd.ExecuteScalar();
			// ExecuteScalar gives null when no row matches, which later selects Insert. A row
			// whose password is empty yields an empty string, so the old-password box is disabled
			// but Update is used.
			m_strPassword = (objResult == null) ? null : objResult.ToString();
			textBox_OldPassword.Enabled = (m_strPassword != null && m_strPassword.Length > 0);
		}

		private void button_OK_Click(object sender, System.EventArgs e)
		{
			// A disabled old-password box means there is nothing to check, for example when there
			// is no row or the stored password is empty.
			if(textBox_OldPassword.Enabled && textBox_OldPassword.Text != m_strPassword)
			{
				MessageBox.Show(this, "原密码错误！", GlobalVariant.TitleString, MessageBoxButtons.OK, MessageBoxIcon.Information);
				textBox_OldPassword.Focus();
				return;
			}
			if(textBox_NewPassword.Text != textBox_Confirm.Text)
			{
				MessageBox.Show(this, "两次输入的新密码不一致！", GlobalVariant.TitleString, MessageBoxButtons.OK, MessageBoxIcon.Information);
				textBox_Confirm.Focus();
				return;
			}
			OleDbCommand cmd;
			if(m_strPassword == null)
				cmd = Tool.GetProjectCommand("Insert Into 工程密码表 (工程密码,操作员) Values (?,?)");
			else
				cmd = Tool.GetProjectCommand("Update 工程密码表 Set 工程密码 = ? Where 操作员 = ?");
			// OleDb binds ? placeholders by position, not by name. Both statements take the
			// password first and the operator second, so one pair of calls serves either
			// statement.
			cmd.Parameters.AddWithValue("@工程密码", textBox_NewPassword.Text);
			cmd.Parameters.AddWithValue("@操作员", m_strOperator);
			try
			{
				cmd.ExecuteNonQuery();
			}
			catch(Exception exp)
			{
				MessageBox.Show(this, exp.Message, "错误");
				return;
			}
			DialogResult = DialogResult.OK;
		}
	}
}
