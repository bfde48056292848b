/*
 * Reads the short-name table once from the system database into a static DataTable, so every
 * instance of this form and every other caller of DT_概预算表格简名 shares the same rows and their
 * unsaved edits. The grid is bound to that table's DefaultView with adding and deleting turned
 * off, so only the 简称 column can change. Saving writes the changed rows in one transaction on the
 * system connection. Closing with unsaved edits asks whether to save them, discard them with
 * RejectChanges, or keep the form open. Read-only users get a locked form with Save disabled and
 * are never asked.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using NorvaNia;

namespace brareria
{
	/// <summary>
	/// 概预算表格简称维护：各概预算表格（按表格ID）在工程树中显示的简称，存于系统库的
	/// 概预算表格简名表。程序各处通过 DT_概预算表格简名 取简称。
	/// </summary>
	public partial class 表格简称维护Form : System.Windows.Forms.Form
	{
		/// <summary>
		/// Loaded once and never reloaded, so changes left in it stay visible to later users until
		/// saved or rejected.
		/// </summary>
		private static DataTable m_dt概预算表格简名 = null;

		/// <summary>
		/// 概预算表格简名表（ID 为表格ID），第一次使用时从系统库读入；DefaultView 按 ID 排序，
		/// 以便按表格ID查找。
		/// </summary>
		public static DataTable DT_概预算表格简名
		{
			get
			{
				if (m_dt概预算表格简名 == null)
				{
					DataTable dt = new DataTable("概预算表格简名表");
					Tool.OpenRationConnection();
					Tool.GetRationDataAdapter("Select * From 概预算表格简名表 Order By ID").Fill(dt);
					dt.DefaultView.Sort = "ID";
					m_dt概预算表格简名 = dt;
				}
				return m_dt概预算表格简名;
			}
		}

		public 表格简称维护Form()
		{
			InitializeComponent();
		}

		private void 表格简称维护Form_Load(object sender, System.EventArgs e)
		{
			if (this.Owner != null)
				this.Icon = this.Owner.Icon;
			try
			{
				// 表格是固定的，只能修改简称
				DT_概预算表格简名.DefaultView.AllowNew = false;
				DT_概预算表格简名.DefaultView.AllowDelete = false;
				dataGrid1.DataSource = DT_概预算表格简名.DefaultView;
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message, "错误");
			}
			if (ResExt.ReadOnlyFormAndControls.ReadOnlyUser)
			{
				ResExt.ReadOnlyFormAndControls.ReadOnlyForm(this);
				buttonSave.Enabled = false;
			}
			ResExt.ReadOnlyFormAndControls.SetFlatButton_Form(this);
		}

		internal bool Modified
		{
			get
			{
				if (m_dt概预算表格简名 == null)
					return false;
				// EndCurrentEdit pushes a value still being typed in a grid cell into its row;
				// without it, the last edit would not count as a change.
				CurrencyManager cm = (CurrencyManager)this.BindingContext[dataGrid1.DataSource, dataGrid1.DataMember];
				cm.EndCurrentEdit();
				return Utility.IsDataTableModified(m_dt概预算表格简名);
			}
		}

		private bool SaveData()
		{
			if (!this.Modified)
				return true;
			// A short name that is empty or only blanks stops the save before any transaction
			// starts. The method then returns false, which keeps the closing form open.
			foreach (DataRow row in m_dt概预算表格简名.Rows)
			{
				if (row["简称"].ToString().Trim().Length == 0)
				{
					MessageBox.Show(this, "表格简称不能为空!", "提示");
					return false;
				}
			}
			OleDbTransaction trans = null;
			try
			{
				trans = Tool.ConnectionRation.BeginTransaction();
				LANBERIO.OleDbCommandGenerator gen = new LANBERIO.OleDbCommandGenerator(m_dt概预算表格简名, "概预算表格简名表");
				gen.AddPK("ID");
				gen.Execute(trans, false);
				trans.Commit();
				// AcceptChanges runs only after the commit, so a failed save leaves the rows
				// modified and Modified still true.
				m_dt概预算表格简名.AcceptChanges();
			}
			catch (Exception ex)
			{
				try
				{
					// If BeginTransaction threw, trans is still null here; the empty catch absorbs
					// that failure and any rollback failure, so the first error is the one shown.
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

		private void 表格简称维护Form_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (ResExt.ReadOnlyFormAndControls.ReadOnlyUser || !this.Modified)
				return;
			DialogResult result = MessageBox.Show(this, "数据有修改,保存吗?", "提示", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
			// Cancel, or Yes with a failed save, keeps the form open; No rejects the edits in the
			// shared table, so other users of it no longer see them.
			if (result == DialogResult.Cancel || (result == DialogResult.Yes && !SaveData()))
				e.Cancel = true;
			else if (result == DialogResult.No)
				m_dt概预算表格简名.RejectChanges();
		}
	}
}
