/*
 * Builds one row-filter condition for a single column. The constructor fills the operator list and
 * an optional list of suggested values from a DataTable; numeric columns get only the first six
 * operators. OK turns the chosen operator and value into a condition that uses {$F$} in place of
 * the field name. The caller reads that condition from FilterSelectText after the dialog returns
 * OK.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace brareria
{
	/// <summary>
	/// 下表某列的自定义过滤：选一个比较方式并输入或选取一个值。FilterSelectText 给出过滤条件，
	/// 字段名以占位符 {$F$} 表示，由调用者换成实际列名。
	/// </summary>
	public class CustomFilterForm : System.Windows.Forms.Form
	{
		private const string m_strFieldHolder = "{$F$}";	// 字段名占位符

		// 比较方式：显示文字与条件格式（{0}为字段，{1}为值）
		private static readonly string[] m_arrOperatorText = {"等于", "不等于", "大于", "大于或等于", "小于", "小于或等于", "开头是", "结尾是", "包含", "不包含"};
		/// <summary>
		/// Parallel to m_arrOperatorText, so operator i uses format i: 包含 with 光缆 gives "{$F$} Like
		/// '%光缆%'".
		/// </summary>
		private static readonly string[] m_arrTextFormat = {"{0} = '{1}'", "{0} <> '{1}'", "{0} > '{1}'", "{0} >= '{1}'", "{0} < '{1}'", "{0} <= '{1}'", "{0} Like '{1}%'", "{0} Like '%{1}'", "{0} Like '%{1}%'", "Not ({0} Like '%{1}%')"};
		/// <summary>
		/// Holds only the six comparison operators, because Like patterns do not apply to numbers;
		/// its length limits the operator list for numeric columns.
		/// </summary>
		private static readonly string[] m_arrNumberFormat = {"{0} = {1}", "{0} <> {1}", "{0} > {1}", "{0} >= {1}", "{0} < {1}", "{0} <= {1}"};

		private System.Windows.Forms.Label label_Field;
		private System.Windows.Forms.ComboBox comboBox_Operator;
		private System.Windows.Forms.ComboBox comboBox_Value;
		private System.Windows.Forms.Button button_OK;
		private System.Windows.Forms.Button button_Cancel;
		private System.ComponentModel.Container components = null;

		private bool m_bIsNumber;				// 是否为数值列
		/// <summary>
		/// Stays null until OK succeeds.
		/// </summary>
		private string m_strFilterSelectText;	// 选定的过滤条件

		/// <param name="bIsNumber">是否为数值列</param>
		/// <param name="strField">列名，显示在对话框中</param>
		/// <param name="dt">可选的值，可为 null</param>
		/// <param name="strRowFilter">可选值的过滤条件</param>
		/// <param name="strDisplayMember">可选值所在的列</param>
		/// <param name="strValueMember">值列（未用时为 null）</param>
		public CustomFilterForm(bool bIsNumber, string strField, DataTable dt, string strRowFilter, string strDisplayMember, string strValueMember)
		{
			InitializeComponent();
			m_bIsNumber = bIsNumber;
			label_Field.Text = strField;
			// A numeric column lists only six operators, so SelectedIndex stays within
			// m_arrNumberFormat.
			int nCount = bIsNumber ? m_arrNumberFormat.Length : m_arrOperatorText.Length;
			for(int i = 0; i < nCount; i++)
				comboBox_Operator.Items.Add(m_arrOperatorText[i]);
			comboBox_Operator.SelectedIndex = 0;
			if(dt != null)
			{
				DataView dv = new DataView(dt, strRowFilter, "", DataViewRowState.CurrentRows);
				foreach(DataRowView drv in dv)
					comboBox_Value.Items.Add(drv[strDisplayMember].ToString());
			}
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
			this.label_Field = new System.Windows.Forms.Label();
			this.comboBox_Operator = new System.Windows.Forms.ComboBox();
			this.comboBox_Value = new System.Windows.Forms.ComboBox();
			this.button_OK = new System.Windows.Forms.Button();
			this.button_Cancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label_Field
			// 
			this.label_Field.Location = new System.Drawing.Point(16, 16);
			this.label_Field.Name = "label_Field";
			this.label_Field.Size = new System.Drawing.Size(376, 20);
			this.label_Field.TabIndex = 0;
			// 
			// comboBox_Operator
			// 
			this.comboBox_Operator.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_Operator.Location = new System.Drawing.Point(16, 44);
			this.comboBox_Operator.Name = "comboBox_Operator";
			this.comboBox_Operator.Size = new System.Drawing.Size(120, 20);
			this.comboBox_Operator.TabIndex = 1;
			// 
			// comboBox_Value
			// 
			this.comboBox_Value.Location = new System.Drawing.Point(144, 44);
			this.comboBox_Value.Name = "comboBox_Value";
			this.comboBox_Value.Size = new System.Drawing.Size(248, 20);
			this.comboBox_Value.TabIndex = 2;
			// 
			// button_OK
			// 
			this.button_OK.Location = new System.Drawing.Point(232, 84);
			this.button_OK.Name = "button_OK";
			this.button_OK.Size = new System.Drawing.Size(75, 23);
			this.button_OK.TabIndex = 3;
			this.button_OK.Text = "确定";
			this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
			// 
			// button_Cancel
			// 
			this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button_Cancel.Location = new System.Drawing.Point(317, 84);
			this.button_Cancel.Name = "button_Cancel";
			this.button_Cancel.Size = new System.Drawing.Size(75, 23);
			this.button_Cancel.TabIndex = 4;
			this.button_Cancel.Text = "取消";
			// 
			// CustomFilterForm
			// 
			this.AcceptButton = this.button_OK;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.CancelButton = this.button_Cancel;
			this.ClientSize = new System.Drawing.Size(408, 122);
			this.Controls.Add(this.label_Field);
			this.Controls.Add(this.comboBox_Operator);
			this.Controls.Add(this.comboBox_Value);
			this.Controls.Add(this.button_OK);
			this.Controls.Add(this.button_Cancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CustomFilterForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "自定义过滤";
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// 选定的过滤条件，例如"{$F$} Like '光缆%'"
		/// </summary>
		public string FilterSelectText
		{
			get { return m_strFilterSelectText; }
		}

		private void button_OK_Click(object sender, System.EventArgs e)
		{
			string strValue = comboBox_Value.Text;
			string strFormat;
			if(m_bIsNumber)
			{
				double dValue;
				// TryParse reads the value in the current culture, and the value is then written
				// back in invariant form, so "3,5" under a comma-decimal culture becomes "3.5".
				if(!double.TryParse(strValue, out dValue))
				{
					MessageBox.Show(this, "请输入数值！", GlobalVariant.TitleString, MessageBoxButtons.OK, MessageBoxIcon.Information);
					comboBox_Value.Focus();
					return;
				}
				strValue = dValue.ToString(System.Globalization.CultureInfo.InvariantCulture);
				strFormat = m_arrNumberFormat[comboBox_Operator.SelectedIndex];
			}
			else
			{
				// 单引号在过滤条件中要写两次
				strValue = strValue.Replace("'", "''");
				strFormat = m_arrTextFormat[comboBox_Operator.SelectedIndex];
			}
			// The placeholder goes into {0} and the value into {1}: 大于 with 10 on a numeric column
			// gives "{$F$} > 10".
			m_strFilterSelectText = string.Format(strFormat, m_strFieldHolder, strValue);
			DialogResult = DialogResult.OK;
		}
	}
}
