using System;
using System.Drawing;
using System.Windows.Forms;

namespace brareria
{
	/// <summary>
	/// 关于窗口：软件名称、版本和版权
	/// </summary>
	public partial class AboutForm : System.Windows.Forms.Form
	{
		public AboutForm()
		{
			// The labels are created here, so their text can only be set after this call.
			InitializeComponent();

			this.Text = "关于 " + Utility.OEM.SoftName;
			this.label_SoftName.Text = Utility.OEM.SoftName;
			this.label_Version.Text = "版本 " + Application.ProductVersion;
			this.label_Copyright.Text = "版权所有 " + Utility.OEM.CompanyCopyright;
		}
	}
}
