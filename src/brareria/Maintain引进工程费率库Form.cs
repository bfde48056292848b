/*
 * Loads the 引进工程费率库 table from the ration connection into one DataTable bound to the grid, and
 * writes every change back in a single transaction. Modified ends the pending cell edit before
 * testing the table, so Save and the closing prompt both see the last typed value. SaveData checks
 * every current row before it touches the database.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using NorvaNia;

namespace brareria
{
	/// <summary>
	/// 引进工程费率库维护：引进设备、材料（表四乙）各段取费用的费率，按取费标志分为
	/// FOB（国际间费用）、CIF外币（相关外币费用）、CIF人民币（相关人民币费用）；立即数标志表示
	/// 费率栏是金额而不是百分比。在表格中增加、删除、修改，“保存”时写入系统库。
	/// </summary>
	public partial class Maintain引进工程费率库Form : System.Windows.Forms.Form
	{
		/// <summary>
		/// 表四乙计算取费用的取费标志
		/// </summary>
		private static readonly string[] s_str取费标志 = new string[] { "FOB", "CIF外币", "CIF人民币" };

		/// <summary>
		/// Shared by the grid, Modified and SaveData; filled once on load, ordered by 取费标志 then
		/// IID.
		/// </summary>
		private DataTable m_dt费率 = new DataTable("引进工程费率库");

		public Maintain引进工程费率库Form()
		{
			InitializeComponent();
		}

		private void Maintain引进工程费率库Form_Load(object sender, System.EventArgs e)
		{
			if (this.Owner != null)
				this.Icon = this.Owner.Icon;
			try
			{
				Tool.OpenRationConnection();
				Tool.GetRationDataAdapter("Select * From 引进工程费率库 Order By 取费标志,IID").Fill(m_dt费率);
				// Rows added in the grid start as FOB with rate 0 and 立即数标志 false; the empty name
				// is refused by SaveData until one is typed.
				m_dt费率.Columns["取费标志"].DefaultValue = s_str取费标志[0];
				m_dt费率.Columns["费用名称"].DefaultValue = "";
				m_dt费率.Columns["费率"].DefaultValue = 0m;
				m_dt费率.Columns["立即数标志"].DefaultValue = false;
				dataGrid1.DataSource = m_dt费率;
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message, "错误");
			}
			// Runs even when loading failed: read-only users cannot add or delete rows or save.
			if (ResExt.ReadOnlyFormAndControls.ReadOnlyUser)
			{
				ResExt.ReadOnlyFormAndControls.ReadOnlyForm(this);
				m_dt费率.DefaultView.AllowNew = false;
				m_dt费率.DefaultView.AllowDelete = false;
				buttonSave.Enabled = false;
			}
			ResExt.ReadOnlyFormAndControls.SetFlatButton_Form(this);
		}

		private void EndEdit()
		{
			// EndCurrentEdit pushes the cell being edited into its DataRow; otherwise the last
			// typed value would not count as a change.
			CurrencyManager cm = (CurrencyManager)this.BindingContext[m_dt费率];
			cm.EndCurrentEdit();
		}

		internal bool Modified
		{
			get
			{
				EndEdit();
				return Utility.IsDataTableModified(m_dt费率);
			}
		}

		private bool SaveData()
		{
			if (!this.Modified)
				return true;
			// CurrentRows skips deleted rows. The first bad row stops the save and nothing is
			// written; Array.IndexOf is case-sensitive, so a 取费标志 typed as "fob" is rejected.
			foreach (DataRow row in m_dt费率.Select("", "", DataViewRowState.CurrentRows))
			{
				if (Array.IndexOf(s_str取费标志, row["取费标志"].ToString()) < 0)
				{
					MessageBox.Show(this, "取费标志只能是 FOB、CIF外币 或 CIF人民币!", "提示");
					return false;
				}
				if (row["费用名称"].ToString().Trim().Length == 0)
				{
					MessageBox.Show(this, "费用名称不能为空!", "提示");
					return false;
				}
			}
			OleDbTransaction trans = null;
			try
			{
				trans = Tool.ConnectionRation.BeginTransaction();
				LANBERIO.OleDbCommandGenerator gen = new LANBERIO.OleDbCommandGenerator(m_dt费率, "引进工程费率库");
				gen.AutoIncField = "IID";
				gen.SetAutoIncFieldAsPKField();
				gen.Execute(trans, true);
				trans.Commit();
			}
			catch (Exception ex)
			{
				// A failing rollback is ignored so the message shows the error that stopped the
				// save.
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

		private void Maintain引进工程费率库Form_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (ResExt.ReadOnlyFormAndControls.ReadOnlyUser || !this.Modified)
				return;
			DialogResult result = MessageBox.Show(this, "数据有修改,保存吗?", "提示", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
			// Cancel keeps the form open; Yes closes only when SaveData succeeds; No closes and
			// drops the edits.
			if (result == DialogResult.Cancel || (result == DialogResult.Yes && !SaveData()))
				e.Cancel = true;
		}
	}
}
