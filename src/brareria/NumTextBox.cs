using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

namespace brareria
{
	/// <summary>
	/// Text box for a number. Keys that cannot make a number are refused; Value reads the text as a
	/// decimal (an empty or unreadable text counts as 0). The pages bind either its Text or its
	/// Value to their decimal columns.
	/// </summary>
	public class NumTextBox : TextBox, ISupportInitialize
	{
		private bool m_bAllowNegative = false;	// 允许输入负号
		private bool m_bOnlyNumber = false;		// 只能输入整数
		private int m_nDecimalPlace = -1;		// 小数位数，-1 为不限

		public NumTextBox()
		{
			this.TextAlign = HorizontalAlignment.Right;
			this.Text = "0";
		}

		/// <summary>允许输入负数</summary>
		public bool AllowNegative
		{
			get { return m_bAllowNegative; }
			set { m_bAllowNegative = value; }
		}

		/// <summary>只能输入整数（不能输入小数点）</summary>
		public bool OnlyNumber
		{
			get { return m_bOnlyNumber; }
			set { m_bOnlyNumber = value; }
		}

		/// <summary>小数点后最多的位数；Value 写入时按此位数舍入</summary>
		public int DecimalPlace
		{
			get { return m_nDecimalPlace; }
			set { m_nDecimalPlace = value; }
		}

		/// <summary>The designer brackets its settings with BeginInit/EndInit on Properties.</summary>
		[Browsable(false)]
		public ISupportInitialize Properties
		{
			get { return this; }
		}

		void ISupportInitialize.BeginInit()
		{
		}

		void ISupportInitialize.EndInit()
		{
		}

		/// <summary>文本对应的数值</summary>
		public decimal Value
		{
			get
			{
				decimal d;
				if (decimal.TryParse(this.Text.Trim(), NumberStyles.Number, CultureInfo.CurrentCulture, out d))
					return d;
				return 0;
			}
			set
			{
				decimal d = value;
				if (m_bOnlyNumber)
					d = Math.Round(d, 0);
				else if (m_nDecimalPlace >= 0)
					d = Math.Round(d, m_nDecimalPlace);
				this.Text = d.ToString(CultureInfo.CurrentCulture);
			}
		}

		/// <summary>数值的整数部分</summary>
		public int IntValue
		{
			get { return (int)decimal.Truncate(this.Value); }
		}

		/// <summary>
		/// Accepts digits, one decimal point (not with OnlyNumber, and no more decimals than
		/// DecimalPlace) and a leading minus sign when AllowNegative is set.
		/// </summary>
		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			base.OnKeyPress(e);
			if (e.Handled || char.IsControl(e.KeyChar))
				return;

			string strPoint = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
			string strNew = this.Text.Substring(0, this.SelectionStart) + e.KeyChar
				+ this.Text.Substring(this.SelectionStart + this.SelectionLength);

			bool bOK;
			if (char.IsDigit(e.KeyChar))
			{
				bOK = true;
			}
			else if (e.KeyChar.ToString() == strPoint)
			{
				bOK = !m_bOnlyNumber && m_nDecimalPlace != 0 && strNew.IndexOf(strPoint) == strNew.LastIndexOf(strPoint);
			}
			else if (e.KeyChar == '-')
			{
				bOK = m_bAllowNegative && strNew.LastIndexOf('-') == 0;
			}
			else
			{
				bOK = false;
			}

			if (bOK && m_nDecimalPlace > 0)
			{
				int nPoint = strNew.IndexOf(strPoint);
				if (nPoint >= 0 && strNew.Length - nPoint - strPoint.Length > m_nDecimalPlace)
					bOK = false;
			}
			e.Handled = !bOK;
		}
	}
}
