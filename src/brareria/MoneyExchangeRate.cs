/*
 * Keeps the 货币名称表 rows in one DataTable bound to the grid: load fills it, the grid edits it, and
 * SaveData writes the changes in one transaction on the ration connection. Modified ends the
 * pending cell edit first, so unsaved typing is counted. Closing with changes asks whether to save
 * and stays open on Cancel or on a failed save.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using NorvaNia;

namespace brareria
{
	/// <summary>
	/// 货币管理：货币名称表中的外币及其对美元、对人民币的兑换费率。
	/// 在表格中增加、删除、修改，“保存”时于定额库连接的一个事务中写入。
	/// </summary>
	public partial class MoneyExchangeRate : System.Windows.Forms.Form
	{
		/// <summary>
		/// Filled once on load ordered by ID; the grid, Modified and SaveData all use this table.
		/// </summary>
		private DataTable m_dtMoney = new DataTable("货币名称表");

		public MoneyExchangeRate()
		{
			InitializeComponent();
		}

		private void MoneyExchangeRate_Load(object sender, System.EventArgs e)
		{
			if (this.Owner != null)
				this.Icon = this.Owner.Icon;
			try
			{
				Tool.OpenRationConnection();
				Tool.GetRationDataAdapter("Select * From 货币名称表 Order By ID").Fill(m_dtMoney);
				m_dtMoney.Columns["外币名称"].DefaultValue = "";
				// New rows start with both rates at 1 and an empty name, which SaveData refuses
				// until a name is typed.
				m_dtMoney.Columns["美元兑换费率"].DefaultValue = 1m;
				m_dtMoney.Columns["人民币兑换费率"].DefaultValue = 1m;
				dataGrid1.DataSource = m_dtMoney;
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message, "错误");
			}
			// Applied even after a failed load: no adding, deleting or saving for read-only users.
			if (ResExt.ReadOnlyFormAndControls.ReadOnlyUser)
			{
				ResExt.ReadOnlyFormAndControls.ReadOnlyForm(this);
				m_dtMoney.DefaultView.AllowNew = false;
				m_dtMoney.DefaultView.AllowDelete = false;
				buttonSave.Enabled = false;
			}
			ResExt.ReadOnlyFormAndControls.SetFlatButton_Form(this);
		}

		/// <summary>
		/// 结束表格中正在进行的编辑，使输入的值进入数据行
		/// </summary>
		private void EndEdit()
		{
			CurrencyManager cm = (CurrencyManager)this.BindingContext[m_dtMoney];
			cm.EndCurrentEdit();
		}

		internal bool Modified
		{
			get
			{
				EndEdit();
				return Utility.IsDataTableModified(m_dtMoney);
			}
		}

		private bool SaveData()
		{
			if (!this.Modified)
				return true;
			// Deleted rows are skipped; a blank or all-space name such as "  " trims to length 0
			// and stops the save before any write.
			foreach (DataRow row in m_dtMoney.Select("", "", DataViewRowState.CurrentRows))
			{
				if (row["外币名称"].ToString().Trim().Length == 0)
				{
					MessageBox.Show(this, "外币名称不能为空!", "提示");
					return false;
				}
			}
			OleDbTransaction trans = null;
			try
			{
				trans = Tool.ConnectionRation.BeginTransaction();
				LANBERIO.OleDbCommandGenerator gen = new LANBERIO.OleDbCommandGenerator(m_dtMoney, "货币名称表");
				gen.AutoIncField = "ID";
				gen.SetAutoIncFieldAsPKField();
				gen.Execute(trans, true);
				trans.Commit();
			}
			catch (Exception ex)
			{
				// A failing rollback is ignored so the user sees the error that stopped the save.
				try
				{
					trans.Rollback();
				}
				catch
				{
				}
				MessageBox.Show(this, ex.Message, "错误");
				return false;
			}
			return true;
		}

		private void buttonSave_Click(object sender, System.EventArgs e)
		{
			SaveData();
		}

		private void buttonQuit_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void MoneyExchangeRate_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (ResExt.ReadOnlyFormAndControls.ReadOnlyUser || !this.Modified)
				return;
			DialogResult result = MessageBox.Show(this, "数据有修改,保存吗?", "提示", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
			// Yes closes only if SaveData returns true; No closes without saving.
			if (result == DialogResult.Cancel || (result == DialogResult.Yes && !SaveData()))
				e.Cancel = true;
		}
	}
}
