using System;
using System.Data;
using System.Windows.Forms;
using NorvaNia;
using Xunit;

namespace brareria.Tests
{
	/// <summary>
	/// Part 014, the fee-rate libraries: the fee banks of the ration library listed in
	/// CfgSysFeeForm, one browsed in FeeBankBrowser and its rates edited through the fee controls.
	/// Each test puts the rate it changed back.
	/// </summary>
	public class Part014Tests
	{
		static void OpenLibrary()
		{
			Tool.InitialRationInfo();
			Tool.OpenRationConnection();
		}

		static double ReadRate(string feeTable, string name, string condition, string basis)
		{
			string sql = "select 费率值 from 费率表表二 where 表名ID=? and 费率库ID=1 and 名称=?";
			if (condition != null) sql += " and 条件=?";
			if (basis != null) sql += " and 基数=?";
			var cmd = Tool.GetRationCommand(sql);
			cmd.Parameters.AddWithValue("@表名ID", FeeBankInfo.FeeTableID(feeTable));
			cmd.Parameters.AddWithValue("@名称", name);
			if (condition != null) cmd.Parameters.AddWithValue("@条件", condition);
			if (basis != null) cmd.Parameters.AddWithValue("@基数", basis);
			return Convert.ToDouble(cmd.ExecuteScalar());
		}

		static JCmdTreeViewNode FindNode(TreeNodeCollection nodes, string text)
		{
			foreach (JCmdTreeViewNode node in nodes)
			{
				if (node.Text == text) return node;
				JCmdTreeViewNode found = FindNode(node.Nodes, text);
				if (found != null) return found;
			}
			return null;
		}

		/// <summary>
		/// The first fee bank picked in the list of 工程费率库, browsed, the 2000米以上 labour
		/// coefficient on its 人工机械调增费 page changed and saved (the browser's 保存 saves the page
		/// shown).
		/// </summary>
		[Fact]
		public void FeeBankBrowsed_RateChangedAndSaved_ReadBackFromLibrary()
		{
			OpenLibrary();
			int bank;
			using (CfgSysFeeForm cfg = new CfgSysFeeForm())
			{
				cfg.Show();
				FeeBankList list = (FeeBankList)cfg.Controls.Find("feeBankList1", true)[0];
				list.Items[0].Selected = true;
				bank = list.GetSelectedBankID();
			}
			Assert.Equal(1, bank);

			// 浏览 sets the bank before it makes the browser.
			FeeBankInfo.feeBankID = bank;
			using (FeeBankBrowser browser = new FeeBankBrowser())
			{
				browser.Show();
				JCmdTreeView tree = (JCmdTreeView)browser.Controls.Find("feebankContentTree", true)[0];
				JCmdTreeViewNode node = FindNode(tree.Nodes, "人工机械调增费");
				tree.SelectedNode = node;
				JBudgetFeeCtrlBase page = node.itemctrl;
				Assert.Same(page, browser.Controls.Find("feebankItem", true)[0]);
				CfgFloatEdit box = (CfgFloatEdit)page.Controls.Find("floatBox1_22", true)[0];
				double before = ReadRate("人工机械调增量", "高原地区施工时", "人工调整系数", "2000米以上");
				try
				{
					box.Text = (before + 0.5).ToString();
					Assert.True(page.HaveChanged());
					page.SaveItemData();

					Assert.False(page.HaveChanged());
					Assert.Equal(before + 0.5, ReadRate("人工机械调增量", "高原地区施工时", "人工调整系数", "2000米以上"));
				}
				finally
				{
					box.Text = before.ToString();
					page.SaveItemData();
				}
				Assert.Equal(before, ReadRate("人工机械调增量", "高原地区施工时", "人工调整系数", "2000米以上"));
			}
		}

		/// <summary>
		/// Text that is not a number is not saved: the box falls back to the rate it showed when the
		/// page was made, and that is what goes to the library.
		/// </summary>
		[Fact]
		public void RateBox_TextNotANumber_SavesRateShownBefore()
		{
			OpenLibrary();
			FeeBankInfo.feeBankID = 1;
			using (JBudgetFeeCtrl_3 page = new JBudgetFeeCtrl_3())
			{
				CfgFloatEdit box = (CfgFloatEdit)page.Controls.Find("floatBox1_22", true)[0];
				string shown = box.Text;
				box.Text = "七十";
				Assert.True(page.HaveChanged());
				page.SaveItemData();

				Assert.Equal(shown, box.Text);
				Assert.Equal(double.Parse(shown), ReadRate("人工机械调增量", "高原地区施工时", "人工调整系数", "2000米以上"));
			}
		}

		/// <summary>
		/// An edit dropped with CancelChanges: the box shows the stored rate again and the page has
		/// nothing left to save.
		/// </summary>
		[Fact]
		public void RateBox_EditCancelled_ShowsRateBeforeAndNoChange()
		{
			OpenLibrary();
			FeeBankInfo.feeBankID = 1;
			using (JBudgetFeeCtrl_3 page = new JBudgetFeeCtrl_3())
			{
				CfgFloatEdit box = (CfgFloatEdit)page.Controls.Find("floatBox1_22", true)[0];
				string shown = box.Text;
				box.Text = (double.Parse(shown) + 0.5).ToString();
				Assert.True(page.HaveChanged());
				page.CancelChanges();

				Assert.Equal(shown, box.Text);
				Assert.False(page.HaveChanged());
			}
		}

		/// <summary>
		/// An other direct-cost table (财务费, one rate column per project class) edited in its grid
		/// and saved: the cell goes to the stored row of its project kind and column.
		/// </summary>
		[Fact]
		public void FinanceFeeGrid_CellChangedAndSaved_ReadBackFromLibrary()
		{
			OpenLibrary();
			FeeBankInfo.feeBankID = 1;
			using (JBudgetFeeCtrl_9 page = new JBudgetFeeCtrl_9())
			{
				DataGrid grid = (DataGrid)page.Controls.Find("dataGrid1", true)[0];
				DataTable view = (DataTable)grid.DataSource;
				Assert.NotEmpty(view.Rows);
				DataRow row = view.Rows[0];
				FeeCtrl.DirectFee.ProjectKind kinds = FeeCtrl.DirectFee.ProjectKind.TheProjectKind;
				string code = (string)kinds.GetKey(kinds.IndexOfValue(row["名称"]));
				double before = (double)row["一类工程"];
				try
				{
					row["一类工程"] = before + 1;
					Assert.True(page.HaveChanged());
					page.SaveItemData();

					Assert.False(page.HaveChanged());
					Assert.Equal(before + 1, ReadRate("通信建设工程其他直接费", "财务费", code, "一类工程"));
				}
				finally
				{
					row["一类工程"] = before;
					page.SaveItemData();
				}
				Assert.Equal(before, ReadRate("通信建设工程其他直接费", "财务费", code, "一类工程"));
			}
		}
	}
}
