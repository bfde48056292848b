using System.Windows.Forms;

namespace brareria.ResExt
{
	/// <summary>
	/// Message boxes of the library editors, under the program's title.
	/// </summary>
	public class GARLETORMessage
	{
		public static void InformationMsg(string strMsg)
		{
			MessageBox.Show(strMsg, GlobalVariant.TitleString, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		public static void ErrorMsg(string strMsg)
		{
			MessageBox.Show(strMsg, GlobalVariant.TitleString, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
	}
}
