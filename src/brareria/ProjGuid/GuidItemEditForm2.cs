/*
 * Loads a template's table-number rows into a grid, lets the user edit them and writes the changes
 * back in one transaction. The rows are found through the template's 信息ID in 系统控制表格名称表. The
 * fee-control button passes the same guidID to CLongDistGetFeeRatio. On closing, the user is asked
 * to save if rows have changed. A read-only user gets a locked form with saving disabled.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;

namespace brareria.ProjGuid
{
	/// <summary>
	/// 编辑一个长线大修工程模板：模板的概预算表格编号（表格编号、是否打印）和“工程控制数据”
	/// 取费控制模板（长线修改概预算取费控制模板表）。
	/// </summary>
	public partial class GuidItemEditForm2 : System.Windows.Forms.Form
	{
		/// <summary>
		/// 编辑的模板（工程向导名称表.ID），在显示前设置
		/// </summary>
		public int guidID = 1;

		/// <summary>
		/// Holds the loaded rows and their change state; both Modified and SaveData read it.
		/// </summary>
		private DataTable m_dtTable = new DataTable("概预算表格编号");

		public GuidItemEditForm2()
		{
			InitializeComponent();
		}

		private void GuidItemEditForm2_Load(object sender, System.EventArgs e)
		{
			if (this.Owner != null)
				this.Icon = this.Owner.Icon;
			try
			{
				NorvaNia.Tool.OpenRationConnection();
				OleDbCommand cmd = NorvaNia.Tool.GetRationCommand("Select 信息ID From 系统控制表格名称表 Where 向导ID=? And 表格名称=?");
				cmd.Parameters.AddWithValue("@向导ID", guidID);
				cmd.Parameters.AddWithValue("@表格名称", "概预算表格编号");
				object obj = cmd.ExecuteScalar();
				// When there is no 信息ID row, the table stays empty but is still bound to the grid.
				if (obj != null && obj != DBNull.Value)
				{
					OleDbDataAdapter da = NorvaNia.Tool.GetRationDataAdapter("Select * From 概预算表格编号 Where 信息ID=? Order By 表格ID");
					da.SelectCommand.Parameters.AddWithValue("@信息ID", obj);
					da.Fill(m_dtTable);
				}
				// Existing rows can be edited, but rows cannot be added or deleted.
				m_dtTable.DefaultView.AllowNew = false;
				m_dtTable.DefaultView.AllowDelete = false;
				dataGrid1.DataSource = m_dtTable;
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message, "错误");
			}
			if (ResExt.ReadOnlyFormAndControls.ReadOnlyUser)
			{
				ResExt.ReadOnlyFormAndControls.ReadOnlyForm(this);
				buttonSave.Enabled = false;
				buttonFeeControl.Enabled = false;
			}
			ResExt.ReadOnlyFormAndControls.SetFlatButton_Form(this);
		}

		private void buttonFeeControl_Click(object sender, System.EventArgs e)
		{
			CLongDistGetFeeRatio feeRatio = new CLongDistGetFeeRatio();
			feeRatio.ModifyTemplateData(guidID);
		}

		internal bool Modified
		{
			get
			{
				// Commits the grid's pending cell edit first; otherwise a value still being typed
				// would not count as a change.
				CurrencyManager cm = (CurrencyManager)this.BindingContext[m_dtTable];
				cm.EndCurrentEdit();
				return Utility.IsDataTableModified(m_dtTable);
			}
		}

		private bool SaveData()
		{
			if (!this.Modified)
				return true;
			OleDbTransaction trans = null;
			try
			{
				trans = NorvaNia.Tool.ConnectionRation.BeginTransaction();
				LANBERIO.OleDbCommandGenerator gen = new LANBERIO.OleDbCommandGenerator(m_dtTable, "概预算表格编号");
				gen.AddRangePK("信息ID", "表格ID");
				// 信息ID and 表格ID are given as the row key.
				gen.Execute(trans, false);
				trans.Commit();
				// AcceptChanges runs only after Commit, so a failed save leaves the rows marked as
				// modified.
				m_dtTable.AcceptChanges();
			}
			catch (Exception ex)
			{
				try
				{
					// The empty catch also covers the case where trans is still null because
					// BeginTransaction itself threw.
					trans.Rollback();
				}
				catch
				{
				}
				CommonForm.ShowExceptionInfoForm(250, "更新工程向导错误", ex.Message);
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

		private void GuidItemEditForm2_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (ResExt.ReadOnlyFormAndControls.ReadOnlyUser || !this.Modified)
				return;
			DialogResult result = MessageBox.Show(this, "模板数据有修改,保存吗?", "提示", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
			// Cancel, or Yes followed by a failed save, keeps the form open; No closes it and
			// discards the edits.
			if (result == DialogResult.Cancel || (result == DialogResult.Yes && !SaveData()))
				e.Cancel = true;
		}
	}
}
