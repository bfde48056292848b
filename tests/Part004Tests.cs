using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using brareria.RenveZa;
using DevExpress.XtraReports.UI;
using NorvaNia;
using QuameDex.PrintReport;
using Xunit;

namespace brareria.Tests
{
	/// <summary>
	/// Parts 004 and 007: a table of a project file previewed as 文件.预览 does it, with no
	/// hardware key present. (Previews of the single-project tables and 全部打印 first read
	/// Utility.NeedTotalIndex, whose setting name is a hidden string, so they stop there.)
	/// </summary>
	public class Part004Tests : IDisposable
	{
		readonly string m_strFolder = Path.Combine(Path.GetTempPath(), "Part004Tests-" + Guid.NewGuid().ToString("N"));

		public Part004Tests()
		{
			Directory.CreateDirectory(m_strFolder);
			Tool.NewProject(Path.Combine(m_strFolder, "测试." + Tool.ProjectFileExt));
			Exec("Insert Into 工程项目信息表 (建设项目名称, 建设单位, 编制单位, 项目编号, 编制时间, 编制人, 设计负责人, 审核人, 打印时降级处理) Values ('城区光缆网', '某电信公司', '某设计院', 'GC-2008-01', '2008-05-01', '赵六', '张三', '李四', 0)");
			for (int i = 1; i <= 20; i++)
			{
				string name = i == 7 ? "城区至开发区架空光缆线路工程(含管道引上部分)" : "光缆线路工程" + i;
				Exec(string.Format("Insert Into 工程汇总显示表 (序号, 概预算表格编号, 工程或费用名称, 安装工程, 人民币总价) Values ('{0}', 'GC-{0:00}', '{1}', '1000.00', '1000.00')", i, name));
			}
			PrintAllReportPage.SetPrintVariantList();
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

		/// <summary>
		/// Runs start on a UI thread; every 100 ms inspect sees the open forms and closes them once it
		/// returns true (after 30 s they are closed anyway). Returns the titles of the forms seen.
		/// </summary>
		static string[] RunUi(Action start, Func<Form, bool> inspect)
		{
			Exception error = null;
			var seen = new System.Collections.Generic.List<string>();
			Thread t = new Thread(() =>
			{
				DateTime deadline = DateTime.Now.AddSeconds(30);
				var timer = new System.Windows.Forms.Timer { Interval = 100 };
				timer.Tick += (s, e) =>
				{
					foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => !f.InvokeRequired).ToArray())
					{
						if (!seen.Contains(f.Text))
							seen.Add(f.Text);
						try
						{
							if (inspect(f) || DateTime.Now > deadline)
								f.Close();
						}
						catch (Exception ex)
						{
							error = error ?? ex;
							f.Close();
						}
					}
				};
				timer.Start();
				try { start(); }
				catch (Exception ex) { error = error ?? ex; }
				timer.Stop();
			});
			t.SetApartmentState(ApartmentState.STA);
			t.Start();
			t.Join();
			if (error != null)
				throw new Exception("UI run failed", error);
			return seen.ToArray();
		}

		/// <summary>The report 直接打印单表 built for the table (it keeps each loaded layout).</summary>
		static 成捷迅概预算报表 ReportOf(string strTable)
		{
			SortedList reports = (SortedList)typeof(直接打印单表).GetField("m_sorted表文件名2报表", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
			return reports.Values.Cast<成捷迅概预算报表>().First(r => r.DataSource is DataTable && ((DataTable)r.DataSource).TableName == strTable);
		}

		static T Find<T>(XRComponentCollection components, string name) where T : XRComponent
		{
			foreach (XRComponent c in components)
			{
				if (c is T && c.Name == name)
					return (T)c;
				T inner = Find<T>(c.XRComponents, name);
				if (inner != null)
					return inner;
			}
			return null;
		}

		static 成捷迅概预算报表 PreviewOverview(Func<成捷迅概预算报表, bool> inspect, out string[] seen)
		{
			成捷迅概预算报表 report = null;
			seen = RunUi(() => new PreviewDlg(TREEITEMDATA.总览, 0, Tool.ConnectionProject, null, null).ShowDialog(),
				f =>
				{
					report = ReportOf("工程汇总显示表");
					return inspect(report);
				});
			return report;
		}

		/// <summary>
		/// 文件.预览 on the project's summary (工程汇总表): the layout is found beside the program, 20
		/// rows at 18 rows a page give two pages, and the header carries the project's names, people,
		/// date and number.
		/// </summary>
		[Fact]
		public void Preview_Overview_FillsPagesAndLabels()
		{
			int nPages = 0;
			string[] seen;
			成捷迅概预算报表 report = PreviewOverview(r => { nPages = r.PrintingSystem.Document.PageCount; return true; }, out seen);

			Assert.Equal(new[] { "预览:工程汇总" }, seen);
			Assert.Equal(2, nPages);
			Assert.Equal(36, ((DataTable)report.DataSource).Rows.Count);
			Assert.Equal("城区光缆网", Find<XRLabel>(report.XRComponents, "JSXMMC").Text);
			Assert.Equal("某电信公司", Find<XRLabel>(report.XRComponents, "JSDWMC").Text);
			Assert.Equal("赵六", Find<XRLabel>(report.XRComponents, "BZ").Text);
			Assert.Equal("2008年05月01日", Find<XRLabel>(report.XRComponents, "BZRQ").Text);
			Assert.Equal("建设项目名称:", Find<XRLabel>(report.XRComponents, "xmmc").Text);
			Assert.Equal("GC-2008-01", Find<XRPageInfo>(report.XRComponents, "BGBH").Format);
			Assert.Equal("第{0}页共{1}页", Find<XRPageInfo>(report.XRComponents, "DPHYM").Format);
		}

		/// <summary>
		/// 表三甲 with 每页最后一行为该页小计 (the preview's step on its copy of the rows, whose
		/// setting is a hidden string): each page ends in the subtotal of its data rows, the last
		/// page's after its last row; trailing rows with no 序号 end the pass.
		/// </summary>
		[Fact]
		public void Table3A_PageSubtotals()
		{
			object printTable = System.Runtime.Serialization.FormatterServices.GetUninitializedObject(
				typeof(PrintAllReportPage).Assembly.GetType("brareria.RenveZa.PrintTable"));
			MethodInfo subtotals = printTable.GetType().GetMethod("处理表三甲每页最后一行为该页小计", BindingFlags.NonPublic | BindingFlags.Instance);
			Func<string[], DataTable> rows = nums =>
			{
				DataTable dt = new DataTable();
				foreach (string c in new[] { "序号", "定额编号", "概预算技工工日", "概预算普工工日" })
					dt.Columns.Add(c);
				foreach (string n in nums)
					dt.Rows.Add(n, "TXL1-001", "1", "");
				return dt;
			};

			// Five rows at five a page: four and a subtotal, then the fifth and its subtotal.
			DataTable five = rows(new[] { "1", "2", "3", "4", "5" });
			subtotals.Invoke(printTable, new object[] { five, 5 });
			DataRow[] sums = five.Select("定额编号 = '小计'");
			Assert.Equal("小计", five.Rows[five.Rows.Count - 1]["定额编号"]);
			Assert.Equal(5m, sums.Sum(r => Convert.ToDecimal(r["概预算技工工日"])));

			// A page with only unnumbered rows is passed over.
			DataTable tail = rows(new[] { "1", "2", "3", "", "", "", "", "" });
			Thread t = new Thread(() => subtotals.Invoke(printTable, new object[] { tail, 3 })) { IsBackground = true };
			t.Start();
			Assert.True(t.Join(TimeSpan.FromSeconds(5)), "the subtotal pass did not end");
		}

		/// <summary>
		/// No hardware key: the preview still opens, marked as the demo edition (grey background, the
		/// title wrapped in "brareria…演示版", names over 20 characters suffixed "(演示版)").
		/// </summary>
		[Fact]
		public void Preview_WithoutKey_ShowsDemoMarks()
		{
			string[] seen;
			成捷迅概预算报表 report = PreviewOverview(r => true, out seen);

			Assert.False(GlobalVariant.m_b老何记录下来用的);
			Assert.Equal("brareria 项目汇总表演示版", Find<XRLabel>(report.XRComponents, "BM").Text);
			Assert.Equal(Color.FromArgb(255, 220, 220, 220), report.BackColor);
			DataTable dt = (DataTable)report.DataSource;
			Assert.Equal("城区至开发区架空光缆线路工程(含管道引上部分)  (演示版)", dt.Rows[6]["工程或费用名称"]);
			Assert.Equal("光缆线路工程8", dt.Rows[7]["工程或费用名称"]);
		}
	}
}
