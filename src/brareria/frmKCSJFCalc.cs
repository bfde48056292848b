/*
 * Computes a survey-and-design fee for one project. The survey fee is typed in directly, while the
 * design fee is the interpolated fee base times the professional, complexity and additional
 * factors, adjusted by the float percentage. Once the constructor has finished, every input change
 * recalculates and refills the read-only boxes. On load, any parameters saved for the project are
 * pushed back into the controls before a fresh calculation. On OK the total is saved, by update or
 * insert keyed on PROJID, together with the parameter string, and m_decOutValue is set only if
 * that save succeeds.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Globalization;
using System.Text;
using System.Windows.Forms;

namespace brareria
{
	/// <summary>
	/// 勘察设计费计算。勘察费直接填写；设计费按《工程勘察设计收费标准》（计价格[2002]10号）计算：
	/// 设计费 = 工程设计收费基价 × 专业调整系数 × 工程复杂程度调整系数 × 附加调整系数 × (1 + 浮动幅度)，
	/// 收费基价由计费额在收费基价表中直线内插得到。
	/// 确定后把结果和本次的计算参数记入“勘察设计费记录表”，结果放在 m_decOutValue 中。
	/// </summary>
	public partial class frmKCSJFCalc : System.Windows.Forms.Form
	{
		/// <summary>
		/// 计算出的勘察设计费（元）
		/// </summary>
		public decimal m_decOutValue = 0m;

		private OleDbConnection m_conn;
		private int m_nProjID;
		// Input changes made while the controls are still being built are not calculated.
		private bool m_bInited = false;

		// 工程设计收费基价表：计费额（万元）与收费基价（万元）
		private static readonly decimal[] s_计费额 = {
			200m, 500m, 1000m, 3000m, 5000m, 8000m, 10000m, 20000m, 40000m,
			60000m, 80000m, 100000m, 200000m, 400000m, 600000m, 800000m, 1000000m, 2000000m };
		private static readonly decimal[] s_收费基价 = {
			9.0m, 20.9m, 38.8m, 103.8m, 163.9m, 249.6m, 304.8m, 566.8m, 1054.0m,
			1515.2m, 1960.1m, 2393.4m, 4450.8m, 8276.7m, 11897.5m, 15391.4m, 18793.8m, 34948.9m };

		// 工程复杂程度：一般（Ⅰ级）、较复杂（Ⅱ级）、复杂（Ⅲ级）
		private static readonly decimal[] s_复杂程度系数 = { 0.85m, 1.0m, 1.15m };

		public frmKCSJFCalc(OleDbConnection connection, int nProjID)
		{
			InitializeComponent();
			m_conn = connection;
			m_nProjID = nProjID;
			// This fires Input_Changed, but m_bInited is still false, so nothing is calculated
			// yet; index 1 selects the complexity factor 1.0.
			this.cmbComplex.SelectedIndex = 1;
			m_bInited = true;
		}

		/// <summary>
		/// 工程设计收费基价（元）。计费额在表中两档之间时直线内插；小于 200 万元按 4.5%，
		/// 大于 2,000,000 万元按 1.6% 计算。
		/// </summary>
		internal static decimal Get设计收费基价(decimal dec计费额)
		{
			// The input is in yuan and the tables are in units of 10,000 yuan, so the result is
			// scaled back by 10,000.
			decimal d = dec计费额 / 10000m;	// 万元
			decimal dResult;
			if (d <= 0)
			{
				dResult = 0m;
			}
			else if (d < s_计费额[0])
			{
				dResult = d * 0.045m;
			}
			else if (d > s_计费额[s_计费额.Length - 1])
			{
				dResult = d * 0.016m;
			}
			else
			{
				int i = 0;
				// The loop stops because d is at most the last entry. For example, d = 350 gives i
				// = 0, so the base is 9.0 + 150 × 11.9 / 300 = 14.95, which returns 149,500.00
				// yuan.
				while (s_计费额[i + 1] < d)
					i++;
				dResult = s_收费基价[i] + (d - s_计费额[i]) * (s_收费基价[i + 1] - s_收费基价[i]) / (s_计费额[i + 1] - s_计费额[i]);
			}
			return GARLETORMath.Round(dResult * 10000m, 2);
		}

		/// <summary>
		/// 按当前输入计算设计费和勘察设计费，并显示出来。
		/// </summary>
		private decimal Calculate()
		{
			decimal dec基价 = Get设计收费基价(this.numJFE.Value);
			// The combo index picks the factor, so the combo items and s_复杂程度系数 must stay in the
			// same order. With the default inputs, 149,500 × 1 × 1.0 × 1 × (1 + 0/100) = 149,500.
			decimal dec设计费 = GARLETORMath.Round(dec基价 * this.numZYXS.Value * s_复杂程度系数[this.cmbComplex.SelectedIndex]
				* this.numFJXS.Value * (1m + this.numFDFD.Value / 100m), 2);
			decimal decTotal = this.numKCF.Value + dec设计费;
			this.txtJJ.Text = dec基价.ToString("#,##0.00");
			this.txtSJF.Text = dec设计费.ToString("#,##0.00");
			this.txtTotal.Text = decTotal.ToString("#,##0.00");
			return decTotal;
		}

		private void Input_Changed(object sender, System.EventArgs e)
		{
			if (!m_bInited)
				return;
			Calculate();
		}

		private void frmKCSJFCalc_Load(object sender, System.EventArgs e)
		{
			// The parameters of the last calculation are kept with the fee and shown again.
			try
			{
				if (m_conn.State != ConnectionState.Open)
					m_conn.Open();
				OleDbCommand cmd = new OleDbCommand("Select CalcStream From [勘察设计费记录表] Where PROJID=?", m_conn);
				cmd.Parameters.AddWithValue("?", m_nProjID);
				// ExecuteScalar yields null when the project has no row, so only a stored byte
				// array is applied.
				object obj = cmd.ExecuteScalar();
				if (obj is byte[])
					SetCalcStream((byte[])obj);
			}
			catch
			{
			}
			Calculate();
		}

		/// <summary>
		/// 计算参数，形如“勘察费=1000;计费额=2000000;复杂程度=1;专业调整系数=1;附加调整系数=1;浮动幅度=0”
		/// </summary>
		private byte[] GetCalcStream()
		{
			// InvariantCulture keeps '.' as the decimal point so that SetCalcStream's invariant
			// Parse reads the values back.
			string str = string.Format(CultureInfo.InvariantCulture, "勘察费={0};计费额={1};复杂程度={2};专业调整系数={3};附加调整系数={4};浮动幅度={5}",
				this.numKCF.Value, this.numJFE.Value, this.cmbComplex.SelectedIndex, this.numZYXS.Value, this.numFJXS.Value, this.numFDFD.Value);
			return Encoding.UTF8.GetBytes(str);
		}

		private void SetCalcStream(byte[] bytes)
		{
			foreach (string strItem in Encoding.UTF8.GetString(bytes).Split(';'))
			{
				string[] arr = strItem.Split('=');
				// Pieces without exactly one '=' are skipped, and unknown keys fall through the
				// switch. Each assignment below triggers a recalculation.
				if (arr.Length != 2)
					continue;
				decimal d = decimal.Parse(arr[1], CultureInfo.InvariantCulture);
				switch (arr[0])
				{
					case "勘察费": this.numKCF.Value = d; break;
					case "计费额": this.numJFE.Value = d; break;
					case "复杂程度": this.cmbComplex.SelectedIndex = (int)d; break;
					case "专业调整系数": this.numZYXS.Value = d; break;
					case "附加调整系数": this.numFJXS.Value = d; break;
					case "浮动幅度": this.numFDFD.Value = d; break;
				}
			}
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			decimal decValue = Calculate();
			try
			{
				if (m_conn.State != ConnectionState.Open)
					m_conn.Open();
				OleDbCommand cmd = new OleDbCommand("Select Count(*) From [勘察设计费记录表] Where PROJID=?", m_conn);
				cmd.Parameters.AddWithValue("?", m_nProjID);
				// The row count decides between updating the existing row and inserting a new one.
				bool bExist = Convert.ToInt32(cmd.ExecuteScalar()) > 0;
				cmd.Parameters.Clear();
				if (bExist)
				{
					cmd.CommandText = "Update [勘察设计费记录表] Set RDValue=?,CalcStream=? Where PROJID=?";
					// OleDb parameters are positional, so they are added in the order of the ?
					// marks.
					cmd.Parameters.AddWithValue("?", decValue);
					cmd.Parameters.AddWithValue("?", GetCalcStream());
					cmd.Parameters.AddWithValue("?", m_nProjID);
				}
				else
				{
					cmd.CommandText = "Insert Into [勘察设计费记录表] (PROJID,RDValue,CalcStream) Values (?,?,?)";
					cmd.Parameters.AddWithValue("?", m_nProjID);
					cmd.Parameters.AddWithValue("?", decValue);
					cmd.Parameters.AddWithValue("?", GetCalcStream());
				}
				cmd.ExecuteNonQuery();
			}
			catch (Exception err)
			{
				MessageBox.Show(this, "保存勘察设计费时出错！\n\n" + err.Message, GlobalVariant.TitleString);
				return;
			}
			m_decOutValue = decValue;
			this.DialogResult = DialogResult.OK;
			this.Close();
		}
	}
}
