/*
 * Reads 材料主类表 and 材料类别表 from the ration database and builds a tree from them. The top nodes are
 * main classes. Under each one go its categories with 父类ID=0, and deeper categories nest by 父类ID.
 * Each category node keeps its DataRow in Tag, so checking a node writes 显示 straight into m_dt类别
 * and cascades the same state to its children. Save writes the changed rows' 显示 in one transaction
 * and clears the cached Utility.m_dt材料子类表. Closing with changes prompts to save.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using NorvaNia;

namespace brareria
{
	/// <summary>
	/// 材料显示方案设置：材料主类下的材料类别，勾选的类别（材料类别表.显示）才在材料树中显示。
	/// </summary>
	public partial class 材料显示方案Form : System.Windows.Forms.Form
	{
		/// <summary>
		/// Used only to build the top-level nodes; it is never edited.
		/// </summary>
		private DataTable m_dt主类 = new DataTable("材料主类表");
		/// <summary>
		/// The table that is edited and saved. Its rows are the Tag objects of the category nodes.
		/// </summary>
		private DataTable m_dt类别 = new DataTable("材料类别表");
		/// <summary>
		/// 装入树时勾选也会引发 AfterCheck，这时不改数据
		/// </summary>
		private bool m_bLoading = false;

		public 材料显示方案Form()
		{
			InitializeComponent();
		}

		private void 材料显示方案Form_Load(object sender, System.EventArgs e)
		{
			if (this.Owner != null)
				this.Icon = this.Owner.Icon;
			try
			{
				Tool.OpenRationConnection();
				Tool.GetRationDataAdapter("Select * From 材料主类表 Order By ID").Fill(m_dt主类);
				Tool.GetRationDataAdapter("Select * From 材料类别表 Order By ID").Fill(m_dt类别);
				// Set before nodes get their initial Checked values, and reset in finally.
				m_bLoading = true;
				treeView1.BeginUpdate();
				foreach (DataRow row in m_dt主类.Rows)
				{
					TreeNode node = new TreeNode(row["类别名称"].ToString());
					// For a main class with ID 3, the filter is "材料主类ID=3 And 父类ID=0".
					AddChildNodes(node, "材料主类ID=" + row["ID"] + " And 父类ID=0");
					// 主类的勾选表示其下类别全部显示
					node.Checked = node.Nodes.Count > 0;
					// Only direct children count. With three children, one of them unchecked, the
					// main node ends up unchecked.
					foreach (TreeNode child in node.Nodes)
					{
						node.Checked = node.Checked && child.Checked;
					}
					treeView1.Nodes.Add(node);
				}
				treeView1.ExpandAll();
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message, "错误");
			}
			finally
			{
				treeView1.EndUpdate();
				// Runs even after an error, so the tree may be left partly built but stays
				// editable.
				m_bLoading = false;
			}
			ResExt.ReadOnlyFormAndControls.SetFlatButton_Form(this);
			// Read-only users can tick boxes but cannot save.
			buttonSave.Enabled = !ResExt.ReadOnlyFormAndControls.ReadOnlyUser;
		}

		/// <summary>
		/// 类别节点的 Tag 为材料类别表中的行；下级类别按父类ID挂在其下
		/// </summary>
		private void AddChildNodes(TreeNode parent, string strFilter)
		{
			// Children are sorted by ID. Each node's own children are attached before the node
			// joins its parent. Deeper levels filter only on 父类ID, not on the main class.
			foreach (DataRow row in m_dt类别.Select(strFilter, "ID"))
			{
				TreeNode node = new TreeNode(row["类别名称"].ToString());
				node.Tag = row;
				// The stored 显示 value gives the initial check state.
				node.Checked = Convert.ToBoolean(row["显示"]);
				AddChildNodes(node, "父类ID=" + row["ID"]);
				parent.Nodes.Add(node);
			}
		}

		private void treeView1_AfterCheck(object sender, TreeViewEventArgs e)
		{
			if (m_bLoading)
				return;
			DataRow row = e.Node.Tag as DataRow;
			// Main-class nodes have no Tag and only cascade. The row is written only when the
			// value differs, so re-checking does not mark unchanged rows as modified.
			if (row != null && Convert.ToBoolean(row["显示"]) != e.Node.Checked)
			{
				row["显示"] = e.Node.Checked;
			}
			// 勾选或取消一项时，其下级随之改变
			foreach (TreeNode child in e.Node.Nodes)
			{
				// Setting child.Checked raises AfterCheck for that child, so the change spreads
				// through every level below. Unchecking a child does not update its parent.
				if (child.Checked != e.Node.Checked)
					child.Checked = e.Node.Checked;
			}
		}

		internal bool Modified
		{
			get
			{
				// Only the category table is checked, since it is the only table edited here.
				return Utility.IsDataTableModified(m_dt类别);
			}
		}

		private bool SaveData()
		{
			// With no changes, no connection or transaction is used and the call counts as
			// success.
			if (!this.Modified)
				return true;
			OleDbTransaction trans = null;
			try
			{
				Tool.OpenRationConnection();
				trans = Tool.ConnectionRation.BeginTransaction();
				// ModifiedCurrent picks the rows changed since the last AcceptChanges and reads
				// their current values.
				foreach (DataRow row in m_dt类别.Select("", "", DataViewRowState.ModifiedCurrent))
				{
					// OleDb binds ? parameters by position, so the 显示 parameter must be added
					// before ID.
					OleDbCommand cmd = new OleDbCommand("Update 材料类别表 Set 显示=? Where ID=?", Tool.ConnectionRation, trans);
					cmd.Parameters.AddWithValue("@显示", row["显示"]);
					cmd.Parameters.AddWithValue("@ID", row["ID"]);
					cmd.ExecuteNonQuery();
				}
				trans.Commit();
				// Runs only after Commit, so Modified becomes false. If the commit fails, the
				// edits stay pending and can be saved again.
				m_dt类别.AcceptChanges();
				// 材料树按缓存的材料类别表建立，下次重新读入
				Utility.m_dt材料子类表 = null;
			}
			catch (Exception ex)
			{
				// trans is still null when opening the connection or BeginTransaction failed.
				if (trans != null)
				{
					try
					{
						trans.Rollback();
					}
					catch
					{
					}
				}
				MessageBox.Show(this, ex.Message, "错误");
				return false;
			}
			return true;
		}

		private void buttonSave_Click(object sender, System.EventArgs e)
		{
			// The result is ignored; SaveData has already reported any error.
			SaveData();
		}

		private void buttonQuit_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void 材料显示方案Form_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (!this.Modified || ResExt.ReadOnlyFormAndControls.ReadOnlyUser)
				return;
			DialogResult result = MessageBox.Show(this, "数据有修改,保存吗?", "提示", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
			// Cancel, or Yes followed by a failed save, keeps the form open. No closes it and
			// discards the edits.
			if (result == DialogResult.Cancel || (result == DialogResult.Yes && !SaveData()))
				e.Cancel = true;
		}
	}
}
