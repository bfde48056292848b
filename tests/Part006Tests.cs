using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using NorvaNia;
using Xunit;

namespace brareria.Tests
{
	/// <summary>
	/// Part 006: the fee-control dialog of a project file made from the template (J19b,
	/// CLongDistGetFeeRatio.ModifyData → FeeControlMainFrm and its pages), the fee ratios the
	/// program computes from the project's control information, and the rules of ClassGetFeeRatio /
	/// CGetFeeCondition that need no fee-library query. The fee-library queries themselves
	/// (FeeBankQuery.QueryItem) take their text from the native part and do not run here.
	/// </summary>
	public class Part006Tests : IDisposable
	{
		const int SPID = 1;
		readonly string m_strFolder = Path.Combine(Path.GetTempPath(), "Part006Tests-" + Guid.NewGuid().ToString("N"));

		public Part006Tests()
		{
			Directory.CreateDirectory(m_strFolder);
			Tool.InitialRationInfo();
			Tool.OpenRationConnection();
			Tool.NewProject(Path.Combine(m_strFolder, "测试." + Tool.ProjectFileExt));
		}

		public void Dispose()
		{
			Tool.CloseProjectConnection();
			Directory.Delete(m_strFolder, true);
		}

		/// <summary>
		/// Runs start on an STA thread while a timer tries the step until it reports done; forms
		/// still open afterwards (or after half a minute) are closed.
		/// </summary>
		static void RunUi(Action start, Func<bool> step)
		{
			Exception error = null;
			bool done = false;
			Thread t = new Thread(() =>
			{
				try
				{
					Application.ThreadException += (s, e) => { if (error == null) error = e.Exception; };
					DateTime deadline = DateTime.Now.AddSeconds(30);
					System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
					timer.Interval = 100;
					timer.Tick += (s, e) =>
					{
						try
						{
							if (!done && step()) done = true;
							else if (done || DateTime.Now > deadline)
								foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => !f.InvokeRequired).ToArray()) f.Close();
						}
						catch (Exception ex)
						{
							if (error == null) error = ex;
							done = true;
						}
					};
					timer.Start();
					start();
					timer.Stop();
				}
				catch (Exception e) { if (error == null) error = e; }
			});
			t.SetApartmentState(ApartmentState.STA);
			t.Start();
			t.Join();
			if (error != null) throw new Exception(error.Message, error);
			Assert.True(done, "the fee-control dialog did not open");
		}

		static T Find<T>(Control parent, string name) where T : Control
		{
			return (T)parent.Controls.Find(name, true).Single();
		}

		/// <summary>
		/// J19b: the dialog opens on the project's control information with Apply/OK off; edits on
		/// the basic page and on the pages 直接费(一) (a 劳务费率 of 150%), 直接费(二), 其他工程费、预备费 and 表三取费 turn them on, OK
		/// stores the data in the project file, and the control information read back from the file
		/// gives the split of labour, the instrument fee and the table-3 surcharge.
		/// </summary>
		[Fact]
		public void FeeControlDialog_EditsSavedToProject_FeesComputedFromControlInfo()
		{
			CLongDistGetFeeRatio info = new CLongDistGetFeeRatio(Tool.ConnectionProject, SPID);
			Assert.True(info.IsProjectData);
			Assert.Equal(0.04m, info.YuBeiFL);
			bool bOffWhenLoaded = false, bOnWhenEdited = false;
			DialogResult result = DialogResult.None;

			RunUi(() => result = info.ModifyData(), () =>
			{
				Form frm = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Name == "FeeControlMainFrm");
				if (frm == null || !frm.Visible) return false;
				Button ok = Find<Button>(frm, "buttonOK");
				bOffWhenLoaded = !ok.Enabled && !Find<Button>(frm, "buttonApply").Enabled;

				Control basic = Find<Control>(frm, "UCBaseInfo");
				Find<CheckBox>(basic, "CHK01").CheckState = CheckState.Indeterminate;	//部分成建制普工
				Find<NumericUpDown>(basic, "NUD04").Value = 30;	//占普工 30%
				Find<NumericUpDown>(basic, "NUD05").Value = 48;	//光缆芯数
				Find<NumericUpDown>(basic, "NUD06").Value = 12;	//光缆公里数
				Find<NumericUpDown>(Find<Control>(frm, "UCZhiJieFee01"), "NUD01").Value = 150;	//劳务费率 150%
				Control direct2 = Find<Control>(frm, "UCZhiJieFee02");
				Find<CheckBox>(direct2, "CHK08").Checked = false;	//不计工程干扰费
				Control other = Find<Control>(frm, "UCQiTaGongChengFeeAndYuBeiFee");
				Find<NumericUpDown>(other, "NUD06").Value = 3;	//预备费 3%
				Control table3 = Find<Control>(frm, "UCRenGongAndJiXieGetFee");
				Find<RadioButton>(table3, "RB07").Checked = true;	//自定义扩大
				Find<NumericUpDown>(table3, "NUD01").Value = 20;	//人工扩大 20%
				bOnWhenEdited = ok.Enabled;
				ok.PerformClick();
				return true;
			});

			Assert.Equal(DialogResult.OK, result);
			Assert.True(bOffWhenLoaded);
			Assert.True(bOnWhenEdited);

			CLongDistGetFeeRatio saved = new CLongDistGetFeeRatio(Tool.ConnectionProject, SPID);
			Assert.Equal(0.03m, saved.YuBeiFL);
			Assert.Equal(1.5m, saved.LaoWuFL);
			Assert.False(saved.IsCalcGongChengGanRaoFee);
			Assert.Equal(CheckState.Indeterminate, saved.IsIncludeChenJianZhi);
			Assert.Equal(300m, saved.GetRealChengJianZhiPuGongGongRi(1000m));
			Assert.Equal(700m, saved.GetRealPuGongGongRi(1000m));
			Assert.Equal(11m * 48 * 12, saved.YiBiaoShiYongFee);	//标准 × 芯数 × 公里
			Assert.Equal(1, saved.T3_KuoDaYuanyin);
			Assert.Equal(0.2m, saved.T3_KuoDaGongRi);
		}

		/// <summary>
		/// Fees of a project without stored control information that need no fee-library row: no
		/// whole-unit labourers, no dispatch fee under 26 km, no dispatched workers without work-days,
		/// no table-3 surcharge.
		/// </summary>
		[Fact]
		public void NewProject_DefaultControlInfo_NoDispatchUnder26Km()
		{
			CLongDistGetFeeRatio info = new CLongDistGetFeeRatio(Tool.ConnectionProject, SPID);
			Assert.Equal(0m, info.GetRealChengJianZhiPuGongGongRi(1000m));
			Assert.Equal(0m, info.GetCalcJiGongDiaoQianPrice(25m));
			Assert.Equal(0m, info.GetCalcJiGongDiaoQianRenShu(0m));
			Assert.Equal(0m, info.T3_KuoDaGongRi);
			Assert.Equal(0, info.T3_KuoDaYuanyin);
		}

		// ClassGetFeeRatio and CGetFeeCondition are internal to the program.
		static readonly Assembly Program = typeof(CLongDistGetFeeRatio).Assembly;

		static object NewCondition(string strProjType, decimal decCableLength)
		{
			object condition = Activator.CreateInstance(Program.GetType("brareria.CGetFeeCondition"));
			condition.GetType().GetField("m_nFeeRatioLibID").SetValue(condition, 1L);
			condition.GetType().GetField("m_strProjType").SetValue(condition, strProjType);
			condition.GetType().GetField("m_decCableLength").SetValue(condition, decCableLength);
			return condition;
		}

		static decimal Call(object obj, string method, params object[] args)
		{
			return (decimal)obj.GetType().GetMethod(method).Invoke(obj, args);
		}

		/// <summary>
		/// Conditions differing only in lengths are equal (the pages keep their rates), a different
		/// project type is not; ClassGetFeeRatio gives zero without a condition, for an unknown item
		/// and for a table-3 reason without a surcharge row (正常, 自定义).
		/// </summary>
		[Fact]
		public void FeeCondition_LengthsIgnored_RatioZeroWithoutConditionOrRow()
		{
			Assert.True(NewCondition("0801", 10m).Equals(NewCondition("0801", 99m)));
			Assert.False(NewCondition("0801", 10m).Equals(NewCondition("0802", 10m)));

			object ratio = Activator.CreateInstance(Program.GetType("brareria.ClassGetFeeRatio"));
			Assert.Equal(0m, Call(ratio, "GetFeeRatioOrPrice", "劳务费率"));
			Assert.Equal(0m, Call(ratio, "GetLaoWuFL"));
			ratio.GetType().GetProperty("QueryCondition").SetValue(ratio, NewCondition("0801", 0m));
			Assert.Equal(0m, Call(ratio, "GetFeeRatioOrPrice", "不是费率项"));
			Assert.Equal(0m, Call(ratio, "GetRenGongGongRiZengJiaRatio", E_TAB3_KuoDaYuanYin.Normal));
			Assert.Equal(0m, Call(ratio, "GetJiXieZengJiaRatio", E_TAB3_KuoDaYuanYin.USEDEF));
		}
	}
}
