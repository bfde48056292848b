using System;
using System.Windows.Forms;

namespace brareria
{
	/// <summary>
	/// 修改工程监理费费率表中一档的默认费率。调用者先给出当前值、该档的描述和允许的上下限，
	/// 确定后从 m_numValue.Value 取回新值。
	/// </summary>
	public partial class frmChangeDefaultValue : System.Windows.Forms.Form
	{
		/// <summary>
		/// 允许的最大费率（该档的费率小值，即低费用端的费率）
		/// </summary>
		public decimal m_dLimitMax = 1m;
		/// <summary>
		/// 允许的最小费率（该档的费率大值，即高费用端的费率）
		/// </summary>
		public decimal m_dLimitMin = 0m;

		public frmChangeDefaultValue()
		{
			InitializeComponent();
		}

		private void frmChangeDefaultValue_Load(object sender, System.EventArgs e)
		{
			this.lblRange.Text = string.Format("取值范围：{0:0.0000} ～ {1:0.0000}", m_dLimitMin, m_dLimitMax);
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// The new default rate must stay inside the bracket's own rate range.
			if (m_numValue.Value < m_dLimitMin || m_numValue.Value > m_dLimitMax)
			{
				MessageBox.Show(this, string.Format("默认费率应在 {0:0.0000} 与 {1:0.0000} 之间！", m_dLimitMin, m_dLimitMax), "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				m_numValue.Focus();
				return;
			}
			this.DialogResult = DialogResult.OK;
			this.Close();
		}
	}
}
