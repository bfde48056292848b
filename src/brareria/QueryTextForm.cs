/*
 * Runs the SQL typed into the form through Tool's connection: statements starting with "select"
 * fill the grid and show a row count, others show rows affected; errors clear the label and show a
 * message box, and the cursor is always restored.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using NorvaNia;

namespace brareria
{
	/// <summary>
	/// 查询窗口（系统工具树上 Ctrl+Insert）：在系统库上执行输入的 SQL 语句，查询的结果显示在
	/// 表格中，其他语句显示影响的行数。不是模式窗口。
	/// </summary>
	public partial class QueryTextForm : System.Windows.Forms.Form
	{
		public QueryTextForm()
		{
			InitializeComponent();
		}

		private void buttonExecute_Click(object sender, System.EventArgs e)
		{
			string strSQL = textBoxSQL.Text.Trim();
			if (strSQL.Length == 0)
				return;
			Cursor oldCursor = this.Cursor;
			this.Cursor = Cursors.WaitCursor;
			try
			{
				Tool.OpenRationConnection();
				// Prefix test only, case-insensitive after Trim: "  SELECT * ..." fills the grid,
				// anything else goes through ExecuteNonQuery.
				if (strSQL.StartsWith("select", StringComparison.OrdinalIgnoreCase))
				{
					DataTable dt = new DataTable("查询结果");
					Tool.GetRationDataAdapter(strSQL).Fill(dt);
					dataGrid1.DataSource = dt;
					labelResult.Text = string.Format("共 {0} 行", dt.Rows.Count);
				}
				else
				{
					int nCount = Tool.GetRationCommand(strSQL).ExecuteNonQuery();
					// Unbinds the previous query's rows so they don't sit beside this count.
					dataGrid1.DataSource = null;
					labelResult.Text = string.Format("影响 {0} 行", nCount);
				}
			}
			catch (Exception ex)
			{
				labelResult.Text = "";
				MessageBox.Show(this, ex.Message, "错误");
			}
			finally
			{
				this.Cursor = oldCursor;
			}
		}

		private void buttonClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
	}
}
