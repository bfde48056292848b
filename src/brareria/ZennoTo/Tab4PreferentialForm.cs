/*
 * Edits a discount setting held as one short encoded string. The constructor stores the incoming
 * code, and Load decodes it into one of three modes: none, a direct amount prefixed by 'C', or a
 * calculated discount built from an 'A' fraction and a 'B' deduction. The OK handler validates the
 * inputs and re-encodes them, and the caller reads the result through RealValue once the dialog
 * returns OK. The radio buttons choose the mode, and ValideControl enables only the inputs that
 * mode uses.
 */
using System;
using System.Windows.Forms;

namespace brareria.ZennoTo
{
    internal partial class Tab4PreferentialForm : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Button buttonOK;
        protected internal System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton radioButtonNone;
        private System.Windows.Forms.RadioButton radioButtonDir;
        private System.Windows.Forms.RadioButton radioButtonCal;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox checkBoxCal;
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.CalcEdit textBoxDir;
        private DevExpress.XtraEditors.CalcEdit textBoxPercent;
        private DevExpress.XtraEditors.CalcEdit textBoxJian;
        private System.Windows.Forms.Label label3;
        /// <summary>
        /// Encoded setting shared by Load, the OK handler and RealValue. It is empty for none,
        /// "C50" for a direct amount, or "B20A0.15" or "A0.15B20" for a calculated discount, where
        /// the letter order records the check box.
        /// </summary>
        private string m_strValue = "";

        public Tab4PreferentialForm(string strOld)
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();

            // Null becomes empty and surrounding whitespace is trimmed, so Load can test the first
            // character for 'C' directly.
            m_strValue = (strOld == null) ? "" : strOld;
            m_strValue = m_strValue.Trim();
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Collects the run of digits and dots starting at nStart, stopping at the first other
        /// character or at the end. For "B20A0.15" with nStart 4 it returns "0.15". It returns an
        /// empty string when nStart points at a non-digit or past the end.
        /// </summary>
        private string GetDigitString(int nStart, string strText)
        {
            string strResult = "";
            for (int i = nStart; i < strText.Length; i++)
            {
                if (char.IsDigit(strText[i]) == false && strText[i] != '.')
                    break;
                strResult += strText[i];
            }
            return strResult;
        }

        private void Tab4PreferentialForm_Load(object sender, System.EventArgs e)
        {
            if (this.Owner != null)
                this.Icon = this.Owner.Icon;

            try
            {
                if (m_strValue.Length == 0)
                {
                    radioButtonNone.Checked = true;
                }
                else if (m_strValue[0] == 'C')
                {
                    radioButtonDir.Checked = true;
                    textBoxDir.Text = m_strValue.Substring(1);
                }
                else
                {
                    // A string not starting with 'C' is searched for the 'A' percentage marker and
                    // the 'B' deduction marker; with neither present it falls back to none.
                    int i = m_strValue.IndexOf('A');
                    int j = m_strValue.IndexOf('B');
                    if (i == -1 && j == -1)
                    {
                        radioButtonNone.Checked = true;
                    }
                    else
                    {
                        radioButtonCal.Checked = true;
                        // A smaller 'B' index than 'A' index sets the check box, matching the OK
                        // handler, which writes the 'B' part first when the box is checked.
                        if (j < i)
                            checkBoxCal.Checked = true;

                        if (j != -1)
                            textBoxJian.Text = GetDigitString(j + 1, m_strValue);

                        if (i != -1)
                        {
                            // The stored fraction is shown as a percentage: "0.15" parses to 0.15,
                            // and times 100 it gives 15.00, displayed as "15.00". An empty digit
                            // run makes decimal.Parse throw, which the catch below reports.
                            decimal d = decimal.Parse(GetDigitString(i + 1, m_strValue)) * 100;
                            textBoxPercent.Text = d.ToString();
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(this, ex.Message, "提示");
            }
            // Runs after the try so that control enablement matches whichever radio button ended
            // up checked, even if parsing stopped part way.
            ValideControl();
        }

        private void buttonOK_Click(object sender, System.EventArgs e)
        {
            // Starts empty, so with the none option selected the dialog closes with OK and an
            // empty code.
            m_strValue = "";
            if (radioButtonDir.Checked)
            {
                try
                {
                    decimal d = textBoxDir.Value;
                    // A direct amount must be positive; 50 becomes "C50".
                    if (d <= 0)
                    {
                        MessageBox.Show(this, "直接优惠数不正确!", "提示");
                        textBoxDir.Focus();
                        return;
                    }
                    m_strValue = string.Format("C{0}", d);
                }
                catch
                {
                }
            }
            else if (radioButtonCal.Checked)
            {
                string strJian = "";
                string strPercent = "";
                try
                {
                    decimal d = textBoxJian.Value;
                    // Zero is accepted but left out of the code; only negative deductions are
                    // rejected.
                    if (d < 0)
                    {
                        MessageBox.Show(this, "直接核减数不正确!", "提示");
                        textBoxJian.Focus();
                        return;
                    }
                    else if (d > 0)
                    {
                        strJian = string.Format("B{0}", d);
                    }
                }
                catch
                {
                }

                try
                {
                    decimal d = textBoxPercent.Value;
                    // The percent must lie from 0 up to but not including 100, and it is stored as
                    // a fraction: 15 becomes 0.15 and the part "A0.15". The format alignment pads
                    // the number to at least two characters.
                    if (d < 0 || d >= 100)
                    {
                        MessageBox.Show(this, "优惠比例数不正确!", "提示");
                        textBoxPercent.Focus();
                        return;
                    }
                    else if (d > 0)
                    {
                        strPercent = string.Format("A{0,2}", d / 100);
                    }
                }
                catch
                {
                }

                // When both values are zero there is nothing to encode, so at least one of them
                // must be non-zero.
                if (strJian == "" && strPercent == "")
                {
                    MessageBox.Show(this, "直接核减数和优惠比例数至少应输入一个!", "提示");
                    textBoxJian.Focus();
                    return;
                }

                // Checked puts the deduction first, as in "B20A0.15", while unchecked gives
                // "A0.15B20"; Load reads this order back to restore the check box.
                if (checkBoxCal.Checked)
                    m_strValue = strJian + strPercent;
                else
                    m_strValue = strPercent + strJian;
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Enables the direct-amount box only in direct mode and the calculated group only in
        /// calculated mode; the none option disables both.
        /// </summary>
        private void ValideControl()
        {
            textBoxDir.Enabled = radioButtonDir.Checked;
            groupBox2.Enabled = radioButtonCal.Checked;
        }

        /// <summary>
        /// Each option's change re-applies the enablement rule.
        /// </summary>
        private void radioButtonNone_CheckedChanged(object sender, System.EventArgs e)
        {
            ValideControl();
        }

        private void radioButtonDir_CheckedChanged(object sender, System.EventArgs e)
        {
            ValideControl();
        }

        private void radioButtonCal_CheckedChanged(object sender, System.EventArgs e)
        {
            ValideControl();
        }

        /// <summary>
        /// The code for the caller to read after the dialog has returned OK.
        /// </summary>
        internal string RealValue
        {
            get
            {
                return m_strValue;
            }
        }
    }
}
