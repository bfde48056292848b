using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NorvaNia;
using Xunit;

namespace brareria.Tests
{
	/// <summary>
	/// Part 017: units of measure edited in UnitManager and the cost indices of a single
	/// project computed in CalCostMarkerForm. The dialogs are shown and driven through their
	/// buttons and the tables their grids edit; a message box they put up is closed and reported.
	/// </summary>
	public class Part017Tests : IDisposable
	{
		readonly List<string> m_messages = new List<string>();
		readonly Timer m_timer = new Timer();

		public Part017Tests()
		{
			Tool.InitialRationInfo();
			Tool.OpenRationConnection();
			m_timer.Interval = 200;
			m_timer.Tick += (s, e) =>
			{
				foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
				{
					if (f.Modal && !f.InvokeRequired)
					{
						m_messages.Add(f.Text);
						f.Close();
					}
				}
			};
			m_timer.Start();
		}

		public void Dispose()
		{
			m_timer.Dispose();
		}

		static Control Find(Control parent, string name)
		{
			return parent.Controls.Find(name, true).Single();
		}

		static void Click(Form form, string button)
		{
			((Button)Find(form, button)).PerformClick();
		}

		static DataTable Grid(Control owner, string control, string grid)
		{
			return (DataTable)((DevExpress.XtraGrid.GridControl)Find(Find(owner, control), grid)).DataSource;
		}

		static DataTable Ration(string sql, params object[] values)
		{
			DataTable dt = new DataTable();
			var da = Tool.GetRationDataAdapter(sql);
			foreach (object v in values)
				da.SelectCommand.Parameters.AddWithValue("@p" + da.SelectCommand.Parameters.Count, v);
			da.Fill(dt);
			return dt;
		}

		static void RationExec(string sql, params object[] values)
		{
			var cmd = Tool.GetRationCommand(sql);
			foreach (object v in values)
				cmd.Parameters.AddWithValue("@p" + cmd.Parameters.Count, v);
			cmd.ExecuteNonQuery();
		}

		static void ProjectExec(string sql, params object[] values)
		{
			var cmd = Tool.GetProjectCommand(sql);
			foreach (object v in values)
				cmd.Parameters.AddWithValue("@p" + cmd.Parameters.Count, v);
			cmd.ExecuteNonQuery();
		}

		// ---- 计量单位管理 ----

		/// <summary>
		/// A unit added on the 定额 and on the 材料 tab is saved with the tab's category and its
		/// rounding rule (materials round half up, 1; the others round up, 0); renamed in a later
		/// session, the library holds the new name.
		/// </summary>
		[Fact]
		public void UnitManager_UnitsAddedThenRenamed_SavedToLibrary()
		{
			string name = "测试单位" + Guid.NewGuid().ToString("N").Substring(0, 6);
			try
			{
				using (UnitManager form = new UnitManager())
				{
					form.Show();
					DataTable units = Grid(form, "unitControl定额", "gridControl_Unit");
					DataRow row = units.NewRow();
					row["单位名称"] = name;
					units.Rows.Add(row);
					units = Grid(form, "unitControl材料", "gridControl_Unit");
					row = units.NewRow();
					row["单位名称"] = name + "材";
					units.Rows.Add(row);
					Click(form, "button_Save");
					Click(form, "button_Exit");
				}
				Assert.Empty(m_messages);
				DataTable saved = Ration("Select 类别,取舍方法,小数位数 From 计量单位表 Where 单位名称=?", name);
				Assert.Equal("DE", saved.Rows.Cast<DataRow>().Single()["类别"]);
				Assert.Equal(0, Convert.ToInt32(saved.Rows[0]["取舍方法"]));
				Assert.Equal(0, Convert.ToInt32(saved.Rows[0]["小数位数"]));
				saved = Ration("Select 类别,取舍方法 From 计量单位表 Where 单位名称=?", name + "材");
				Assert.Equal("ZC", saved.Rows.Cast<DataRow>().Single()["类别"]);
				Assert.Equal(1, Convert.ToInt32(saved.Rows[0]["取舍方法"]));

				using (UnitManager form = new UnitManager())
				{
					form.Show();
					DataTable units = Grid(form, "unitControl定额", "gridControl_Unit");
					units.Select("单位名称='" + name + "'").Single()["单位名称"] = name + "改";
					Click(form, "button_Save");
					Click(form, "button_Exit");
				}
				Assert.Empty(m_messages);
				Assert.Empty(Ration("Select * From 计量单位表 Where 单位名称=?", name).Rows);
				Assert.Equal("DE", Ration("Select 类别 From 计量单位表 Where 单位名称=?", name + "改").Rows.Cast<DataRow>().Single()["类别"]);
			}
			finally
			{
				RationExec("Delete From 计量单位表 Where 单位名称 In (?,?,?)", name, name + "材", name + "改");
			}
		}

		/// <summary>
		/// Unit names are unique within a category: a second unit of an existing name is refused.
		/// </summary>
		[Fact]
		public void UnitManager_NameAlreadyInCategory_Refused()
		{
			using (UnitManager form = new UnitManager())
			{
				form.Show();
				DataTable units = Grid(form, "unitControl定额", "gridControl_Unit");
				Assert.NotEmpty(units.Rows);
				DataRow row = units.NewRow();
				row["单位名称"] = units.Rows[0]["单位名称"];
				Assert.Throws<ConstraintException>(() => units.Rows.Add(row));
			}
		}

		// ---- 计算造价指标 ----

		/// <summary>
		/// Rations of a library of the test's own, so only they join the project's quantities.
		/// </summary>
		const int LibID = 9017;

		static void AddRation(string code, string unit, string parameter)
		{
			RationExec("Insert Into 标准定额表 (定额编号,小节ID,定额库ID,条目名称,单位,技术参数) Values (?,0,?,?,?,?)",
				code, LibID, "测试定额" + code, unit, parameter);
		}

		static void AddInput(string code, string name, decimal quantity, int newOrRemoved)
		{
			ProjectExec("Insert Into 标准定额输入表 (单项工程ID,定额编号,定额名称,计算数量,新拆更扩) Values (1,?,?,?,?)",
				code, name, quantity, newOrRemoved);
		}

		static string[] Row(DataTable dt, string number)
		{
			DataRow r = dt.Select("序号='" + number + "'").Single();
			return new string[] { r["型号"].ToString(), r["总和一"].ToString(), r["总和二"].ToString(), r["造价一"].ToString(), r["造价二"].ToString() };
		}

		/// <summary>
		/// A project file made from the template in a temporary folder, holding single project 1 on
		/// the test's library with total in its table one '合计' row.
		/// </summary>
		static void WithProject(string total, Action fill)
		{
			string dir = Path.Combine(Path.GetTempPath(), "Part017Tests-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			try
			{
				Tool.NewProject(Path.Combine(dir, "测试." + Tool.ProjectFileExt));
				ProjectExec("Insert Into 单项工程工程控制信息表 (单项工程ID,定额库ID) Values (1,?)", LibID);
				ProjectExec("Insert Into 表一显示表 (单项工程ID,工程或费用名称,人民币总价) Values (1,'合计',?)", total);
				fill();
			}
			finally
			{
				Tool.CloseProjectConnection();
				Directory.Delete(dir, true);
			}
		}

		static void ShowCostMarker(Action<CalCostMarkerForm> check)
		{
			GlobalVariant.m_nCurrentSPID = 1;
			using (CalCostMarkerForm form = new CalCostMarkerForm())
			{
				form.Show();
				check(form);
				form.Close();
			}
		}

		/// <summary>
		/// Per kind (pipe, cable, fibre) the quantities of the project's rations in the kind's code
		/// ranges are summed by the ration's technical parameter and turned into kilometres by unit
		/// (百米 ×0.1); the second total weighs them by the parameter (for cable per hundred
		/// pairs); the project total divided by the totals gives the indices. Removal work (新拆更扩
		/// 2, names starting 拆除) is left out.
		/// </summary>
		[Fact]
		public void CalCostMarkerForm_SingleProject_IndicesFromItsRations()
		{
			try
			{
				AddRation("TX2-057Z", "百米", "4");
				AddRation("TX4-080Z", "百米", "400");
				AddRation("TX4-010Z", "千米条", "24");
				WithProject("120000.00", () =>
				{
					AddInput("TX2-057Z", "敷设管道", 300, 0);
					AddInput("TX2-057Z", "敷设管道", 50, 1);
					AddInput("TX2-057Z", "敷设管道", 100, 2);
					AddInput("TX2-057Z", "拆除管道", 100, 0);
					AddInput("TX4-080Z", "敷设电缆", 20, 0);
					AddInput("TX4-010Z", "敷设光缆", 1.5m, 0);
					ShowCostMarker(form =>
					{
						DataTable pipe = Grid(form, "calCostMarkerControlPipe", "gridControl1");
						Assert.Equal(new[] { "4", "35.00", "140.00", "", "" }, Row(pipe, "1"));
						Assert.Equal(new[] { "", "35.00", "140.00", "3428.57", "857.14" }, Row(pipe, "合计"));
						DataTable cable = Grid(form, "calCostMarkerControlCable", "gridControl1");
						Assert.Equal(new[] { "400", "2.00", "8.00", "", "" }, Row(cable, "1"));
						Assert.Equal(new[] { "", "2.00", "8.00", "60000.00", "15000.00" }, Row(cable, "合计"));
						DataTable fibre = Grid(form, "calCostMarkerControlFiber", "gridControl1");
						Assert.Equal(new[] { "", "1.50", "36.00", "80000.00", "3333.33" }, Row(fibre, "合计"));
					});
				});
				Assert.Empty(m_messages);
			}
			finally
			{
				RationExec("Delete From 标准定额表 Where 定额库ID=?", LibID);
			}
		}

	}
}
