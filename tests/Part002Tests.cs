/*
 * Tests for the shared library: the About box, the variable list kept per name and single project,
 * the formula parser, and the rounding helpers. The About test runs the modal call on its own STA
 * thread. A Windows Forms timer on that thread fires from the dialog's message loop and reads the
 * box's title. It then closes the box, which returns the modal call so the thread can end. The
 * other tests call the library directly and check its results or the exception text it throws.
 */
using System;
using System.Data;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace brareria.Tests
{
	/// <summary>
	/// Part 002, the shared library: the About box and the rules its callers rest on.
	/// </summary>
	public class Part002Tests
	{
		// 帮助.关于 calls CommonForm.ShowAboutForm, which opens the About box modally.
		[Fact]
		public void J46_ShowAboutForm_OpensTheAboutBox()
		{
			// Stays null if the timer never finds an AboutForm, so the title assertion fails even
			// when the thread ends.
			string strTitle = null;
			Exception error = null;
			Thread thread = new Thread(() =>
			{
				try
				{
					using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer())
					{
						timer.Interval = 100;
						// ShowAboutForm blocks this thread, so the ticks come from the dialog's
						// own message loop and run on the thread that owns the form.
						timer.Tick += (s, e) =>
						{
							foreach (Form form in Application.OpenForms)
							{
								if (form is AboutForm)
								{
									strTitle = form.Text;
									form.Close();
									// Stopped once the box is found, so later ticks do not search
									// the forms again.
									timer.Stop();
									return;
								}
							}
						};
						timer.Start();
						CommonForm.ShowAboutForm();
					}
				}
				catch (Exception ex)
				{
					error = ex;
				}
			});
			// Windows Forms dialogs need a single-threaded apartment.
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start();
			Assert.True(thread.Join(TimeSpan.FromSeconds(60)), "the About box did not close");
			Assert.Null(error);
			Assert.Equal("关于 " + Utility.OEM.SoftName, strTitle);
		}

		[Fact]
		public void VariantList_KeepsOneValuePerNameAndSingleProject()
		{
			GlobalVariantList list = new GlobalVariantList();
			// The last argument is the single project: the two 工程费 entries differ in it, so both
			// are kept and Count is 3.
			list.Add("工程费", 100.5M, DataType.Decimal, 1);
			list.Add("工程费", 7M, DataType.dtDecimal, 2);
			list.Add("定额库ID", 3, DataType.EnumInListBox, 1);

			Assert.Equal(100.5M, list.GetDecimalValue("工程费", 1));
			Assert.Equal(7M, list.GetDecimalValue("工程费", 2));
			Assert.Equal(3, list.GetIntValue("定额库ID", 1));
			// 定额库ID was added only for single project 1, so the lookup under 2 finds nothing.
			Assert.False(list.Find("定额库ID", 2));
			Assert.Equal(3, list.Count);
		}

		[Fact]
		public void VariantList_TypedGetterRefusesAnotherTypeAndUnknownName()
		{
			GlobalVariantList list = new GlobalVariantList();
			list.Add("引进工程", false, DataType.Boolean, 1);

			// The value was stored as Boolean, so the decimal getter throws instead of converting.
			Exception wrongType = Assert.Throws<Exception>(() => list.GetDecimalValue("引进工程", 1));
			Assert.Contains("类型不正确", wrongType.Message);
			Exception unknown = Assert.Throws<Exception>(() => list.GetBoolValue("引进工程", 2));
			Assert.Equal("不能找到变量引进工程！", unknown.Message);
		}

		[Fact]
		public void VariantList_CompareValueReportsOnlyRealChanges()
		{
			GlobalVariantList saved = new GlobalVariantList();
			saved.Add("施工监理费计费额浮动", 1.5M, DataType.PointIndicate, 4);
			saved.Add("自定义费率", 2M, DataType.Decimal, 4);
			GlobalVariantList edited = new GlobalVariantList();
			edited.AddRange(saved);
			// Only this entry ends up different: 1.5 saved, 2.5 edited.
			edited.ChangeValue("施工监理费计费额浮动", 2.5M, 4);
			// Edited and then set back: no longer a change.
			edited.ChangeValue("自定义费率", 3M, 4);
			edited.ChangeValue("自定义费率", 2M, 4);

			DataTable report = new DataTable();
			report.Columns.Add("标志");
			report.Columns.Add("名称");
			report.Columns.Add("新值");
			report.Columns.Add("原值");
			// Fills the table with one row per changed variable, with the new and old values as
			// text.
			edited.CompareValue(saved, report);

			Assert.Single(report.Rows);
			Assert.Equal("施工监理费计费额浮动", report.Rows[0]["名称"]);
			Assert.Equal("2.5", report.Rows[0]["新值"]);
			Assert.Equal("1.5", report.Rows[0]["原值"]);
			// The copy in the saved list is not touched by the edits.
			Assert.Equal(1.5M, saved.GetDecimalValue("施工监理费计费额浮动", 4));
		}

		[Fact]
		public void FormulaParser_ParsesAndCalculatesWithVariables()
		{
			// Worked through: 2000 * 3.5 / 100 = 70, and IIF with 数量 = 0 picks 0, so the result is
			// 70. The three variables are 技工费, 费率 and 数量.
			FormulaParser parser = new FormulaParser("技工费 * 费率 / 100 + IIF(数量 == 0, 0, 1)");
			Assert.Equal(FormulaParser.ParseStatusEnum.OK, parser.Parse());
			Assert.Equal(3, parser.Variables.Count);

			FormulaParser.MapVariable2Value values = new FormulaParser.MapVariable2Value();
			values["技工费"] = 2000M;
			values["费率"] = 3.5M;
			values["数量"] = 0M;
			decimal dResult;
			Assert.True(parser.Calculate(out dResult, values));
			Assert.Equal(70M, dResult);
		}

		[Fact]
		public void FormulaParser_ReportsIllegalCharactersAndMissingVariables()
		{
			// % is not an operator the parser accepts.
			FormulaParser illegal = new FormulaParser("技工费 % 2");
			Assert.Equal(FormulaParser.ParseStatusEnum.PARSE__ERROR, illegal.Parse());
			Assert.Equal("公式中有非法字符", illegal.ErrorInfo);

			FormulaParser parser = new FormulaParser("数量*单价");
			Assert.Equal(FormulaParser.ParseStatusEnum.OK, parser.Parse());
			decimal dResult;
			// Parsing succeeds without values; only Calculate needs them and reports the missing
			// 数量 by name.
			Assert.False(parser.Calculate(out dResult, new FormulaParser.MapVariable2Value()));
			Assert.Equal("找不到变量：数量", parser.ErrorInfo);
		}

		[Fact]
		public void FormulaParser_SplitsAtTheFirstOuterComma()
		{
			string strFirst, strSecond;
			// The comma inside the IIF parentheses is skipped; the split happens at depth zero.
			FormulaParser.Split("IIF(a,b),c+d", out strFirst, out strSecond);
			Assert.Equal("IIF(a,b)", strFirst);
			Assert.Equal("c+d", strSecond);
		}

		[Fact]
		public void GARLETORMath_RoundsHalvesAwayFromZero()
		{
			// Halves go away from zero: 2.5 gives 3 and -2.5 gives -3, where banker's rounding
			// would give 2 and -2.
			Assert.Equal(3M, GARLETORMath.Round(2.5M, 0));
			Assert.Equal(-3M, GARLETORMath.Round(-2.5M, 0));
			Assert.Equal(2.35M, GARLETORMath.Round(2.345M, 2));
			// The text is multiplied by the decimal before rounding: 2.47 * 5 = 12.35 at two
			// places.
			Assert.Equal(12.35M, GARLETORMath.Round("2.47", 5M, 2));
		}

		[Fact]
		public void GARLETORMath_IncreaseRoundsUpAndDecreaseTruncates()
		{
			// IncreaseRound moves away from zero unless the value is already exact (2.0 stays 2,
			// -1.21 becomes -1.3). DecreaseRound drops digits toward zero.
			Assert.Equal(3M, GARLETORMath.IncreaseRound(2.1M, 0));
			Assert.Equal(2M, GARLETORMath.IncreaseRound(2.0M, 0));
			Assert.Equal(-1.3M, GARLETORMath.IncreaseRound(-1.21M, 1));
			Assert.Equal(3.14M, GARLETORMath.DecreaseRound(3.149M, 2));
			Assert.Equal(-3.14M, GARLETORMath.DecreaseRound(-3.149M, 2));
		}
	}
}
