/*
 * Asks for the password of a protected project: the constructor keeps the expected password, and
 * OK compares the typed text with it exactly, case-sensitive and untrimmed. A match closes the
 * dialog with OK, a mismatch with Abort; Cancel or Escape closes it with Cancel.
 */
using System;
using System.Windows.Forms;

namespace brareria
{
	/// <summary>
	/// 打开设有密码的工程文件时输入工程密码。输入与工程密码相符时对话框返回 OK。
	/// </summary>
	public class AskPassword : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textBox_Password;
		private System.Windows.Forms.Button button_OK;
		private System.Windows.Forms.Button button_Cancel;
		private System.ComponentModel.Container components = null;

		private string m_strPassword;	// 工程密码

		public AskPassword(string strPassword)
		{
			InitializeComponent();
			m_strPassword = strPassword;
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
			this.textBox_Password = new System.Windows.Forms.TextBox();
			this.button_OK = new System.Windows.Forms.Button();
			this.button_Cancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 20);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(88, 23);
			this.label1.TabIndex = 0;
			this.label1.Text = "工程密码(&P):";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// textBox_Password
			// 
			this.textBox_Password.Location = new System.Drawing.Point(112, 20);
			this.textBox_Password.Name = "textBox_Password";
			this.textBox_Password.PasswordChar = '*';
			this.textBox_Password.Size = new System.Drawing.Size(176, 21);
			this.textBox_Password.TabIndex = 1;
			this.textBox_Password.Text = "";
			// 
			// button_OK
			// 
			this.button_OK.Location = new System.Drawing.Point(128, 60);
			this.button_OK.Name = "button_OK";
			this.button_OK.Size = new System.Drawing.Size(75, 23);
			this.button_OK.TabIndex = 2;
			this.button_OK.Text = "确定";
			this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
			// 
			// button_Cancel
			// 
			this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button_Cancel.Location = new System.Drawing.Point(213, 60);
			this.button_Cancel.Name = "button_Cancel";
			this.button_Cancel.Size = new System.Drawing.Size(75, 23);
			this.button_Cancel.TabIndex = 3;
			this.button_Cancel.Text = "取消";
			// 
			// AskPassword
			// 
			this.AcceptButton = this.button_OK;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.CancelButton = this.button_Cancel;
			this.ClientSize = new System.Drawing.Size(306, 98);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.textBox_Password);
			this.Controls.Add(this.button_OK);
			this.Controls.Add(this.button_Cancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AskPassword";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "输入工程密码";
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// 密码不符时对话框以 Abort 关闭，由调用者报告密码错误。
		/// </summary>
		private void button_OK_Click(object sender, System.EventArgs e)
		{
			// Setting DialogResult closes the modal dialog. For example, with the password "abc",
			// typing "abc " gives Abort because the input is not trimmed.
			DialogResult = (textBox_Password.Text == m_strPassword) ? DialogResult.OK : DialogResult.Abort;
		}
	}
}
