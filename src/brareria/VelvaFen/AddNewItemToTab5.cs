using System;
using System.Data;
using System.Windows.Forms;

namespace brareria.VelvaFen
{
	/// <summary>
	/// 增加表五自定义费用项：名称、控制类型、单位、费率单价或公式、备注。
	/// The control type's item index is the 控制ID of Utility.控制类型表, the list the 控制类型 column
	/// of the 表五 page offers.
	/// </summary>
	public partial class AddNewItemToTab5 : Form
	{
		public AddNewItemToTab5()
		{
			InitializeComponent();

			DataTable dt = Utility.控制类型表;
			int nCount = dt.Rows.Count - (GlobalVariant.g_bSPPage ? 0 : 1);
			for (int i = 0; i < nCount; i++)
			{
				comboBox_Type.Items.Add(dt.Rows[i]["控制描述"]);
			}
			comboBox_Type.SelectedIndex = (int)Enum_Char_Control.费用数值;
		}
	}
}
