/*
 * Fills the list with every PROJID from 长线修改概预算取费控制模板表 when the form loads. The OK button stays
 * disabled until an entry is selected. If the query fails, the error is dropped and the list stays
 * empty.
 */
using System;
using System.Data;
using System.Windows.Forms;
using NorvaNia;

namespace brareria
{
	/// <summary>
	/// 选取“工程控制数据”模板：列出定额库中已存的取费控制模板，选定一个后“确定”可用。
	/// </summary>
	internal partial class frmSelectTemplate : System.Windows.Forms.Form
	{
		public frmSelectTemplate()
		{
			InitializeComponent();
		}

		/// <summary> 
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void frmSelectTemplate_Load(object sender, EventArgs e)
		{
			// 定额库中还没有模板表时列表为空
			try
			{
				DataTable dt = new DataTable();
				// PROJID values are added in ascending order. Any exception from the adapter or
				// the fill leaves the list empty.
				Tool.GetRationDataAdapter("Select PROJID From 长线修改概预算取费控制模板表 Order By PROJID").Fill(dt);
				foreach (DataRow dr in dt.Rows)
					this.LST01.Items.Add(dr["PROJID"]);
			}
			catch
			{
			}
			// This runs after the try in every case, so OK starts disabled even when rows were
			// loaded.
			this.buttonOK.Enabled = false;
		}

		private void LST01_SelectedIndexChanged(object sender, EventArgs e)
		{
			// SelectedIndex is -1 when nothing is selected, which disables OK again.
			this.buttonOK.Enabled = (this.LST01.SelectedIndex >= 0);
		}
	}
}
