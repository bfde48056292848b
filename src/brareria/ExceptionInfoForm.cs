/*
 * Displays an error in three public labels the caller fills, under the program title from
 * GlobalVariant.TitleString.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace brareria
{
	/// <summary>
	/// 出错提示窗口：错误号、错误描述和系统信息由 CommonForm.ShowExceptionInfoForm 填入
	/// </summary>
	public partial class ExceptionInfoForm : System.Windows.Forms.Form
	{
		public ExceptionInfoForm()
		{
			InitializeComponent();
			this.Text = GlobalVariant.TitleString;
		}
	}
}
