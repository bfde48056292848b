using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using brareria.LantaNor;
using NorvaNia;
using Xunit;

namespace brareria.Tests
{
	/// <summary>
	/// Part 005: a single project made from the library's template (ProjectVariantReader) in a
	/// project file made from the template, and the recalculation of tables 二, 五甲 and 一 as the
	/// panel saves run it. Tables 三 and 四 rest on texts hidden in the native part,
	/// so the variables they leave are set as they would leave them.
	/// </summary>
	public class Part005Tests : IDisposable
	{
		readonly string m_strFolder = Path.Combine(Path.GetTempPath(), "Part005Tests-" + Guid.NewGuid().ToString("N"));

		public Part005Tests()
		{
			Directory.CreateDirectory(m_strFolder);
			GlobalVariant.g_variantList = new GlobalVariantList();
			Tool.InitialRationInfo();
			Tool.OpenRationConnection();
			Tool.NewProject(Path.Combine(m_strFolder, "测试." + Tool.ProjectFileExt));
		}

		public void Dispose()
		{
			Tool.CloseProjectConnection();
			Directory.Delete(m_strFolder, true);
		}

		static void Exec(string sql)
		{
			Tool.GetProjectCommand(sql).ExecuteNonQuery();
		}

		static object Scalar(string sql)
		{
			return Tool.GetProjectCommand(sql).ExecuteScalar();
		}

		/// <summary>
		/// Runs job on an STA thread; the message boxes and error forms it shows are closed and their
		/// texts added to texts. An exception of the job is rethrown.
		/// </summary>
		static void RunClosingDialogs(Action job, List<string> texts)
		{
			Exception error = null;
			Thread t = new Thread(() =>
			{
				System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
				timer.Interval = 100;
				timer.Tick += (s, e) =>
				{
					foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => !f.InvokeRequired).ToArray())
					{
						// Mono's message box keeps its text in msgbox_text; the error form in labels.
						FieldInfo fi = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
						texts.Add(fi != null ? (string)fi.GetValue(f) : string.Join("|", f.Controls.Cast<Control>().Select(c => c.Text)));
						f.Close();
					}
				};
				timer.Start();
				try { job(); }
				catch (Exception ex) { error = ex; }
				timer.Stop();
			});
			t.SetApartmentState(ApartmentState.STA);
			t.Start();
			t.Join();
			if (error != null) throw error;
		}

		static List<string> Dialogs(Action job)
		{
			List<string> texts = new List<string>();
			RunClosingDialogs(job, texts);
			return texts;
		}

		/// <summary>
		/// A single project row, then the template's control tables copied to it in the caller's
		/// transaction.
		/// </summary>
		int CreateSingleProject(out List<string> messages, out ProjectVariantReader reader)
		{
			Exec("Insert Into 工程项目信息表 (建设项目名称) Values ('城区光缆网')");
			Exec("Insert Into 单项工程基本信息表 (项目ID, 工程名称) Values (1, '光缆线路工程')");
			int spID = Convert.ToInt32(Scalar("Select @@IDENTITY"));
			GlobalVariant.m_nTempSPID = spID;
			ProjectVariantReader r = new ProjectVariantReader();
			var tran = Tool.ConnectionProject.BeginTransaction();
			messages = Dialogs(() =>
				r.TreatLoadControl(1, new ContainerStatusBarPanel(), new GARLETORProgressBar(), tran));
			tran.Commit();
			reader = r;
			return spID;
		}

		int CreateSingleProject()
		{
			List<string> messages;
			ProjectVariantReader reader;
			return CreateSingleProject(out messages, out reader);
		}

		static DataRow Row(string sql)
		{
			DataTable dt = new DataTable();
			Tool.GetProjectDataAdapter(sql).Fill(dt);
			return dt.Rows[0];
		}

		[Fact]
		public void SingleProject_FromTemplate_ControlTablesAndFeeListsCopied()
		{
			List<string> messages;
			ProjectVariantReader reader;
			int spID = CreateSingleProject(out messages, out reader);

			Assert.False(reader.HasError);
			Assert.Empty(messages);
			Assert.Equal(1, Convert.ToInt32(Scalar("Select 费率库ID From 单项工程工程控制信息表 Where 单项工程ID = " + spID)));
			Assert.Equal(28, Convert.ToInt32(Scalar("Select Count(*) From 概预算表格编号 Where 单项工程ID = " + spID)));
			Assert.Equal(1, Convert.ToInt32(Scalar("Select Count(*) From 单项工程设备分段表 Where 单项工程ID = " + spID)));
			// The fee lists get new IDs; the parents and the data items follow them.
			Assert.Equal("人工费", Scalar("Select B.费用名称 From 单项工程表二费用列表 A, 单项工程表二费用列表 B Where A.上级费用ID = B.ID And A.费用名称 = '技工费' And A.单项工程ID = " + spID));
			Assert.Equal("技工总工日*费率", Scalar("Select D.费率值 From 单项工程表二数据项 D, 单项工程表二费用列表 L Where D.费用ID = L.ID And L.费用名称 = '技工费' And D.单项工程ID = " + spID));
			Assert.Equal(14, Convert.ToInt32(Scalar("Select Count(*) From 单项工程表一数据项 D, 单项工程表一费用列表 L Where D.费用ID = L.ID And D.单项工程ID = " + spID)));
			// The template's control values are the single project's variables.
			Assert.Equal(1, GlobalVariant.g_variantList.GetIntValue("费率库ID", spID));
			Assert.Equal(100, GlobalVariant.g_variantList.GetIntValue("光缆运距", spID));
			Assert.True(GlobalVariant.g_variantList.GetBoolValue("计取预备费", spID));
		}

		[Fact]
		public void Tables二五一_Recalculated_FromTheVariablesOfTheOtherTables()
		{
			int spID = CreateSingleProject();
			// Opening the project seeds its variables (GarletorGysVar.XML); tables 三 and 四 then
			// leave their totals in them.
			new TableTreatCls(spID).Read变量表();
			GlobalVariant.g_variantList.Add("技工总工日", 100m, DataType.Decimal, spID);
			GlobalVariant.g_variantList.Add("普工总工日", 200m, DataType.Decimal, spID);
			GlobalVariant.g_variantList.Add("机械使用费", 1000m, DataType.Decimal, spID);
			GlobalVariant.g_variantList.Add("国内主要材料费", 5000m, DataType.Decimal, spID);
			GlobalVariant.g_variantList.Add("国内需要安装设备费", 20000m, DataType.Decimal, spID);

			// Table 二 worked out row by row in the order of 计算公式表.
			Assert.Empty(Dialogs(() => new TableTreatCls(spID).UpdateSingleTable(TREEITEMDATA.表二)));
			DataRow labour = Row("Select * From 表二显示表 Where 费用名称 = '人工费' And 单项工程ID = " + spID);
			Assert.Equal(new object[] { "  1.", 5000m, 4000m, 9000m }, new[] { labour["序号"], labour["技工费"], labour["普工费"], labour["合计"] });
			// 直接费 15000 + 间接费 2700 + 利润 1800 + 税金 (19500 × 3%) 585.
			Assert.Equal(20085m, Convert.ToDecimal(Scalar("Select 合计 From 表二显示表 Where 费用名称 = '建筑安装工程费' And 单项工程ID = " + spID)));
			Assert.Equal(20085m, GlobalVariant.g_variantList.GetDecimalValue("建筑安装工程费", spID));

			// A fixed compensation and a design fee of 2% of the project cost (建安费 + equipment).
			Exec("Update 单项工程表五甲数据项 Set 控制类型 = 1, 费率值 = '8000' Where 费用ID = (Select ID From 单项工程表五费用列表 Where 费用名称 = '建设用地及综合赔补费')");
			Exec("Update 单项工程表五甲数据项 Set 控制类型 = 2, 费率值 = '工程费*费率', 单价 = 0.02 Where 费用ID = (Select ID From 单项工程表五费用列表 Where 费用名称 = '勘察设计费')");
			Assert.Empty(Dialogs(() => new TableTreatCls(spID).UpdateSingleTable(TREEITEMDATA.表五甲)));
			Assert.Equal(801.70m, Convert.ToDecimal(Scalar("Select 合价 From 单项工程表五甲数据项 D, 单项工程表五费用列表 L Where D.费用ID = L.ID And L.费用名称 = '勘察设计费'")));
			Assert.Equal("8801.70", Scalar("Select 合价 From 表五甲显示表 Where 费用名称 = '合计' And 单项工程ID = " + spID));
			Assert.Equal(8801.70m, GlobalVariant.g_variantList.GetDecimalValue("国内工程建设其它费", spID));

			// Table 一 gathers them, with a reserve of 3% (表一控制信息); its display table
			// rests on a hidden text, so the reader's steps before it are run as UpdateTable1 runs them.
			GlobalVariant.g_variantList.Add("预备费费率控制", 1, DataType.EnumInListBox, spID);
			GlobalVariant.g_variantList.Add("预备费费率", "0.03", DataType.RationControl, spID);
			DataTable1Reader t1 = new DataTable1Reader(spID);
			Assert.Empty(Dialogs(() =>
			{
				Assert.True(t1.ReadData());
				Assert.True(t1.TreatTableData(true));
				Assert.True(t1.WriteDataTable());
			}));
			string sql = "Select 人民币总价 From 单项工程表一数据项 D, 单项工程表一费用列表 L Where D.费用ID = L.ID And L.费用名称 = '{0}'";
			Assert.Equal(40085m, Convert.ToDecimal(Scalar(string.Format(sql, "合计1"))));
			Assert.Equal(48886.70m, Convert.ToDecimal(Scalar(string.Format(sql, "合计2"))));
			Assert.Equal(1466.60m, Convert.ToDecimal(Scalar(string.Format(sql, "预备费"))));
			Assert.Equal(50353.30m, Convert.ToDecimal(Scalar(string.Format(sql, "总计"))));

			// The joined update of table 一 reaches the hidden text in the display step: its error
			// form shows and the update ends in the signal's error; nothing is displayed.
			List<string> texts = new List<string>();
			Exception ex = Assert.ThrowsAny<Exception>(() => RunClosingDialogs(() => new TableTreatCls(spID).UpdateSingleTable(TREEITEMDATA.表一), texts));
			Assert.Equal("更新数据库时发生错误", ex.Message);
			Assert.Contains("将表一显示表数据写回到数据库出错！", Assert.Single(texts));
			Assert.Equal(0, Convert.ToInt32(Scalar("Select Count(*) From 表一显示表 Where 单项工程ID = " + spID)));
		}

		/// <summary>
		/// A row the user added to table 一 after its last fee row is read back at the end and
		/// written again on the save.
		/// </summary>
		[Fact]
		public void Table一_CustomRowAfterLastFeeRow_KeptOnSave()
		{
			int spID = CreateSingleProject();
			new TableTreatCls(spID).Read变量表();
			Exec("Insert Into 表一附加数据 (单项工程ID, 后ID, 概预算表编号, 工程或费用名称) Values (" + spID
				+ ", (Select Max(费用ID) From 单项工程表一数据项 Where 单项工程ID = " + spID + "), 'XL-10', '光缆保护费')");
			DataTable1Reader t1 = new DataTable1Reader(spID);
			Assert.Empty(Dialogs(() =>
			{
				Assert.True(t1.ReadData());
				Assert.True(t1.WriteDataTable());
			}));
			Assert.Equal(1, Convert.ToInt32(Scalar("Select Count(*) From 表一附加数据 Where 工程或费用名称 = '光缆保护费' And 单项工程ID = " + spID)));
			Assert.True(t1.HasName("光缆保护费"));
		}

		/// <summary>
		/// The discount strings of the discount form (Tab4PreferentialForm): 直接优惠 C, and 核减 B with
		/// 比例 A applied in the order written.
		/// </summary>
		[Fact]
		public void DiscountStrings_AppliedInTheOrderWritten()
		{
			Assert.Equal(1000m, ParseYHText.CalYHData("", 1000m));
			Assert.Equal(800m, ParseYHText.CalYHData("C200", 1000m));
			Assert.Equal(450m, ParseYHText.CalYHData("B500A0.1", 1000m));
			Assert.Equal(400m, ParseYHText.CalYHData("A0.1B500", 1000m));
			Assert.Equal("(1000.00-500)×(1-10%)=450.00", ParseYHText.GetYHDesc("B500A0.1", 1000m));
			Assert.False(ParseYHText.ParseYHString("A1.5", 1000m));
			Assert.False(ParseYHText.ParseYHString("X10", 1000m));
		}
	}
}
