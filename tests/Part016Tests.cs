using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using NorvaNia;
using Xunit;

namespace brareria.Tests
{
	/// <summary>
	/// Part 016, the 系统工具 tab: each editor opened from the command tree of CfgMainCtrl
	/// by its menu command, driven as a user does it from a timer on the UI thread, and what it
	/// saved read back from the ration library. Each test puts back what it changed.
	/// </summary>
	public class Part016Tests
	{
		static object Scalar(string sql, params object[] values)
		{
			Tool.InitialRationInfo();
			Tool.OpenRationConnection();
			var cmd = Tool.GetRationCommand(sql);
			foreach (object v in values) cmd.Parameters.AddWithValue("@p" + cmd.Parameters.Count, v);
			return cmd.ExecuteScalar();
		}

		static void Exec(string sql, params object[] values)
		{
			Tool.OpenRationConnection();
			var cmd = Tool.GetRationCommand(sql);
			foreach (object v in values) cmd.Parameters.AddWithValue("@p" + cmd.Parameters.Count, v);
			cmd.ExecuteNonQuery();
		}

		/// <summary>
		/// The 系统工具 tab on a window; the menu command (its last segment) goes to DoCommand once the
		/// tree is loaded. A timer works through the steps, one per tick until each reports done;
		/// at the end (or after a minute) the windows still open are closed, the last opened first.
		/// The window is big enough to show the whole tree, as the tab does.
		/// </summary>
		static void RunCommand(string command, params Func<bool>[] steps)
		{
			Exception error = null;
			int step = 0;
			Thread t = new Thread(() =>
			{
				try
				{
					Tool.InitialRationInfo();
					Tool.OpenRationConnection();
					DateTime deadline = DateTime.Now.AddSeconds(60);
					// An exception an editor leaves unhandled (as the framework would report it) ends the run.
					System.Threading.ThreadExceptionEventHandler unhandled = (s, e) => { if (error == null) error = e.Exception; step = steps.Length; };
					Application.ThreadException += unhandled;
					Form host = new Form();
					var timer = new System.Windows.Forms.Timer { Interval = 100 };
					bool busy = false;
					timer.Tick += (s, e) =>
					{
						if (busy) return;
						busy = true;
						try
						{
							if (step < steps.Length && DateTime.Now <= deadline && steps[step]())
								step++;
							else if (step == steps.Length || DateTime.Now > deadline)
							{
								Form last = Application.OpenForms.Cast<Form>().LastOrDefault(f => !f.InvokeRequired) ?? host;
								// A dialog whose load failed can take the window down with it (Mono).
								if (host.IsDisposed)
									Application.ExitThread();
								else
									last.Close();
							}
						}
						catch (Exception ex) { if (error == null) error = ex; step = steps.Length; }
						finally { busy = false; }
					};
					using (host)
					{
						CfgMainCtrl cfg = new CfgMainCtrl();
						cfg.Dock = DockStyle.Fill;
						host.ClientSize = cfg.Size;
						host.Controls.Add(cfg);
						host.Shown += (s, e) => host.BeginInvoke(new MethodInvoker(() => cfg.DoCommand(command)));
						timer.Start();
						Application.Run(host);
						timer.Stop();
					}
					Application.ThreadException -= unhandled;
				}
				catch (Exception e) { if (error == null) error = e; }
			});
			t.SetApartmentState(ApartmentState.STA);
			t.Start();
			t.Join();
			if (error != null) throw new Exception(error.Message, error);
			Assert.True(step == steps.Length, "the editor did not go through every step (stopped at " + step + ")");
		}

		static Form OpenForm(string name)
		{
			return Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Name == name || f.GetType().Name == name);
		}

		static T Find<T>(Control parent, string name) where T : Control
		{
			return (T)parent.Controls.Find(name, true).Single();
		}

		/// <summary>Clicks after the tick has returned, so a dialog the click opens does not nest in the tick.</summary>
		static void Click(Form form, string button)
		{
			Button b = Find<Button>(form, button);
			form.BeginInvoke(new MethodInvoker(b.PerformClick));
		}

		/// <summary>A step that closes the message box the editor shows, with the answer given.</summary>
		static Func<bool> Answer(DialogResult answer)
		{
			return () =>
			{
				Form box = OpenForm("MessageBoxForm");
				if (box == null) return false;
				box.DialogResult = answer;
				return true;
			};
		}

		/// <summary>A step that closes the editor once its work is done.</summary>
		static Func<bool> Close(string name)
		{
			return () =>
			{
				Form f = OpenForm(name);
				if (f == null) return false;
				f.Close();
				return OpenForm(name) == null;
			};
		}

		/// <summary>系统维护.设计人员 — a designer added in DesignerEdit and saved.</summary>
		[Fact]
		public void Designer_AddedAndSaved_ReadBackFromLibrary()
		{
			try
			{
				RunCommand("设计人员",
					() =>
					{
						Form f = OpenForm("DesignerEdit");
						if (f == null) return false;
						Find<Button>(f, "buttonAdd").PerformClick();
						Find<TextBox>(f, "textBox_Name").Text = " 测试设计员 ";
						Find<TextBox>(f, "textBox_CDCode").Text = "GY-9001";
						Find<TextBox>(f, "textBox_Dep").Text = "设备室";
						Find<ComboBox>(f, "comboBox_Gender").SelectedIndex = 1;
						Click(f, "buttonSave");
						return true;
					},
					() => !Find<Button>(OpenForm("DesignerEdit"), "buttonSave").Enabled,
					Close("DesignerEdit"));

				Assert.Equal(1, Convert.ToInt32(Scalar("select count(*) from 设计人员表 where 姓名=? and 概预算证号=? and 工作部门=? and 性别=?", "测试设计员", "GY-9001", "设备室", "女")));
			}
			finally
			{
				Exec("delete from 设计人员表 where 姓名=?", "测试设计员");
			}
		}

		/// <summary>A designer without a name is refused: nothing is written and the editor stays in editing.</summary>
		[Fact]
		public void Designer_WithoutName_IsNotSaved()
		{
			int before = Convert.ToInt32(Scalar("select count(*) from 设计人员表"));
			RunCommand("设计人员",
				() =>
				{
					Form f = OpenForm("DesignerEdit");
					if (f == null) return false;
					Find<Button>(f, "buttonAdd").PerformClick();
					Find<TextBox>(f, "textBox_CDCode").Text = "GY-9002";
					Click(f, "buttonSave");
					return true;
				},
				Answer(DialogResult.OK),
				() => Find<Button>(OpenForm("DesignerEdit"), "buttonSave").Enabled,
				Close("DesignerEdit"));
			Assert.Equal(before, Convert.ToInt32(Scalar("select count(*) from 设计人员表")));
		}

		/// <summary>系统维护.建设单位 — a client organisation added in ConstructorEdit and saved.</summary>
		[Fact]
		public void ClientOrganisation_AddedAndSaved_ReadBackFromLibrary()
		{
			try
			{
				RunCommand("建设单位",
					() =>
					{
						Form f = OpenForm("ConstructorEdit");
						if (f == null) return false;
						Find<Button>(f, "buttonAdd").PerformClick();
						Find<TextBox>(f, "textBox_Name").Text = "测试电信公司";
						Find<TextBox>(f, "textBox_CoCode").Text = "JS-01";
						Click(f, "buttonSave");
						return true;
					},
					() => !Find<Button>(OpenForm("ConstructorEdit"), "buttonSave").Enabled,
					Close("ConstructorEdit"));

				Assert.Equal("JS-01", Scalar("select 单位代码 from 建设单位表 where 单位名称=?", "测试电信公司"));
			}
			finally
			{
				Exec("delete from 建设单位表 where 单位名称=?", "测试电信公司");
			}
		}

		/// <summary>
		/// 系统维护.打印控制编辑 — the left margin of the system print profile changed and saved.
		/// The editor lists the paper sizes of the default printer as it loads, so it needs a printer
		/// (the CUPS PDF printer here).
		/// </summary>
		[Fact]
		public void PrintProfile_MarginChangedAndSaved_ReadBackFromLibrary()
		{
			int before = Convert.ToInt32(Scalar("select 左边距 from 打印设置控制表 where 信息ID=1"));
			try
			{
				RunCommand("打印控制编辑",
					() =>
					{
						Form f = OpenForm("PrintControlEdit");
						if (f == null) return false;
						NumericUpDown left = Find<NumericUpDown>(f, "numericUpDown_Left");
						left.Focus();
						left.Value = before + 5;
						Find<Button>(f, "buttonSave").Focus();
						Click(f, "buttonSave");
						return true;
					},
					() => Convert.ToInt32(Scalar("select 左边距 from 打印设置控制表 where 信息ID=1")) == before + 5,
					Close("PrintControlEdit"));
			}
			finally
			{
				Exec("update 打印设置控制表 set 左边距=? where 信息ID=1", before);
			}
		}

		/// <summary>
		/// 系统维护.打印控制编辑 — a margin changed, then a message box shown over the editor (the
		/// system profile refused for delete): 退出 still asks whether to save the change.
		/// </summary>
		[Fact]
		public void PrintProfile_EditedThenMessageBox_QuitAsksToSave()
		{
			int before = Convert.ToInt32(Scalar("select 左边距 from 打印设置控制表 where 信息ID=1"));
			// Xvfb has no window manager to activate the editor when it shows and again when the
			// box has gone, so the event is raised here as the framework raises it.
			Action<Form> activate = f => typeof(Form).GetMethod("OnActivated", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(f, new object[] { EventArgs.Empty });
			RunCommand("打印控制编辑",
				() =>
				{
					Form f = OpenForm("PrintControlEdit");
					if (f == null) return false;
					activate(f);
					NumericUpDown left = Find<NumericUpDown>(f, "numericUpDown_Left");
					left.Focus();
					left.Value = before + 5;
					Find<Button>(f, "buttonDel").Focus();
					Click(f, "buttonDel");
					return true;
				},
				Answer(DialogResult.No),
				() =>
				{
					Form f = OpenForm("PrintControlEdit");
					if (f == null || OpenForm("MessageBoxForm") != null) return false;
					activate(f);
					Click(f, "buttonQuit");
					return true;
				},
				Answer(DialogResult.No),		// 保存打印设置数据吗？
				() => OpenForm("PrintControlEdit") == null);

			Assert.Equal(before, Convert.ToInt32(Scalar("select 左边距 from 打印设置控制表 where 信息ID=1")));
		}

		/// <summary>
		/// 系统维护.工程模板 — in GuideEditForm a template added as a copy of the first one, its
		/// note edited, then the template deleted; each step read back from the ration library.
		/// </summary>
		[Fact]
		public void ProjectTemplate_AddedEditedDeleted_ReadBackFromLibrary()
		{
			int id = 0, tables = 0, feeItems = 0;
			string note = null;
			try
			{
				RunCommand("工程模板",
					() =>
					{
						Form f = OpenForm("GuideEditForm");
						if (f == null) return false;
						Find<Button>(f, "buttonAdd").PerformClick();
						Find<TextBox>(f, "textBox_GuidName").Text = "测试模板";
						Find<TextBox>(f, "textBox_Comment").Text = "复制的模板";
						Click(f, "buttonSave");
						return true;
					},
					Answer(DialogResult.Yes),		// 新建向导将拷贝"通信线路工程"
					Answer(DialogResult.OK),		// 成功保存数据
					() =>
					{
						Form f = OpenForm("GuideEditForm");
						id = Convert.ToInt32(Scalar("select ID from 工程向导名称表 where 工程向导名称=?", "测试模板"));
						tables = Convert.ToInt32(Scalar("select count(*) from 系统控制表格名称表 where 向导ID=?", id));
						feeItems = Convert.ToInt32(Scalar("select count(*) from 单项工程表二数据项 where 信息ID=?", id));
						Find<Button>(f, "buttonMod").PerformClick();
						Find<TextBox>(f, "textBox_Comment").Text = "修改后的说明";
						Click(f, "buttonSave");
						return true;
					},
					Answer(DialogResult.OK),
					() =>
					{
						note = (string)Scalar("select 向导说明 from 工程向导名称表 where ID=?", id);
						Click(OpenForm("GuideEditForm"), "buttonDel");
						return true;
					},
					Answer(DialogResult.Yes),		// 确定删除[测试模板]工程向导
					Close("GuideEditForm"));

				Assert.Equal(Convert.ToInt32(Scalar("select count(*) from 系统控制表格名称表 where 向导ID=1")), tables);
				Assert.Equal(Convert.ToInt32(Scalar("select count(*) from 单项工程表二数据项 where 信息ID=1")), feeItems);
				Assert.Equal("修改后的说明", note);
				Assert.Equal(0, Convert.ToInt32(Scalar("select count(*) from 工程向导名称表 where ID=?", id)));
				Assert.Equal(0, Convert.ToInt32(Scalar("select count(*) from 单项工程表二数据项 where 信息ID=?", id)));
			}
			finally
			{
				// What the editor's delete leaves (its 系统控制表格名称表 entries and 定额条目分段表 are
				// not in its list), or all of the copy if the test stopped early.
				if (id > 0)
				{
					var read = Tool.GetRationCommand("select 表格名称, 信息ID from 系统控制表格名称表 where 向导ID=" + id).ExecuteReader();
					var rows = new System.Collections.Generic.List<Tuple<string, int>>();
					while (read.Read()) rows.Add(Tuple.Create(read.GetString(0), read.GetInt32(1)));
					read.Close();
					foreach (var r in rows) Exec("delete from " + r.Item1 + " where 信息ID=?", r.Item2);
					Exec("delete from 定额条目分段表 where 信息ID=?", id);
					Exec("delete from 系统控制表格名称表 where 向导ID=?", id);
					Exec("delete from 工程向导名称表 where ID=?", id);
				}
			}
		}

		/// <summary>
		/// 导入系统库 — the material library of a library file imported into the ration library
		/// as a new library in ImportForm.
		/// </summary>
		[Fact]
		public void MaterialLibrary_ImportedFromLibraryFile_ReadBackFromLibrary()
		{
			string file = Path.Combine(Path.GetTempPath(), "p016-" + Guid.NewGuid().ToString("N") + ".lib");
			File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "GYS.lib"), file);
			int count = Convert.ToInt32(Scalar("select count(*) from 标准材料表 where 材料库ID=1"));
			try
			{
				RunCommand("导入系统库",
					() =>
					{
						Form f = OpenForm("ImportForm");
						if (f == null) return false;
						Find<TextBox>(f, "textBoxLibPath").Text = file;
						Find<RadioButton>(f, "radioButtonMaterial").Checked = true;
						Find<RadioButton>(f, "radioButtonNew").Checked = true;
						Find<TextBox>(f, "textBoxNewName").Text = "导入的材料库";
						Find<ListView>(f, "listViewSrcBank").Items[0].Selected = true;
						Click(f, "button3");
						return true;
					},
					Answer(DialogResult.OK),
					Close("ImportForm"));

				object id = Scalar("select ID from 材料库名表 where 名称=?", "导入的材料库");
				Assert.NotNull(id);
				Assert.Equal(count, Convert.ToInt32(Scalar("select count(*) from 标准材料表 where 材料库ID=?", id)));
				Assert.Equal(Scalar("select 预算价 from 标准材料表 where 材料库ID=1 and 部标编码='CL-0001'"),
					Scalar("select 预算价 from 标准材料表 where 材料库ID=? and 部标编码='CL-0001'", id));
			}
			finally
			{
				Exec("delete from 标准材料表 where 材料库ID in (select ID from 材料库名表 where 名称=?)", "导入的材料库");
				Exec("delete from 材料库名表 where 名称=?", "导入的材料库");
				File.Delete(file);
			}
		}

		/// <summary>
		/// 拆扩更系数维护 — the 扩建 page shows the library's KJ row; 1.2 typed over its labour
		/// coefficient in the grid and saved is what the library holds.
		/// </summary>
		[Fact]
		public void ConstructionStateCoefficient_TypedAndSaved_ReadBackFromLibrary()
		{
			object shown = null;
			try
			{
				RunCommand("拆扩更系数维护",
					() =>
					{
						Form f = OpenForm("新拆更扩系数Form");
						if (f == null) return false;
						TabControl tabs = Find<TabControl>(f, "tabControl1");
						tabs.SelectedIndex = 4;
						DevExpress.XtraGrid.GridControl grid = Find<DevExpress.XtraGrid.GridControl>(tabs.SelectedTab, "gridControl1");
						DevExpress.XtraGrid.Views.Grid.GridView view = grid.MainView;
						view.FocusedRowHandle = 0;
						view.FocusedColumn = view.Columns.ColumnByFieldName("人工系数");
						shown = view.GetRowCellValue(0, view.FocusedColumn);
						// The in-place spin editor the grid opens on the cell; the typed text goes to it.
						view.ShowEditor();
						Func<Control, IEnumerable<Control>> all = null;
						all = c => c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(all(x)));
						all(grid).OfType<DevExpress.XtraEditors.SpinEdit>().Single(e => e.Visible).Text = "1.2";
						Click(f, "buttonSave");
						return true;
					},
					() => Convert.ToDecimal(Scalar("select 人工系数 from 拆扩更系数表 where 标志='KJ' and 起始编号='TXL1-001'")) == 1.2m,
					Close("新拆更扩系数Form"));
				Assert.Equal(1.1m, Convert.ToDecimal(shown));
			}
			finally
			{
				Exec("update 拆扩更系数表 set 人工系数=1.1 where 标志='KJ' and 起始编号='TXL1-001'");
			}
		}

		/// <summary>系统维护.材料库编辑 opens the material library editor (its tree node is 材料库管理).</summary>
		[Fact]
		public void MaterialLibraryMenuCommand_OpensMaterialLibraryEditor()
		{
			string title = null;
			RunCommand("材料库编辑",
				() =>
				{
					Form f = OpenForm("RationManagerForm");
					if (f == null) return false;
					title = f.Text;
					return true;
				},
				Close("RationManagerForm"));
			Assert.Equal("编辑材料库", title);
		}
	}
}
