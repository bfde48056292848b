using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using brareria.GARLETORCommonBFrm;
using NorvaNia;
using Xunit;

namespace brareria.Tests
{
	/// <summary>
	/// Part 008: the start (InitializeComponent1, as Main calls it) builds the main window with its
	/// menus and toolbar from the embedded command resources, without the hardware key in demo
	/// mode; 文件.打开 chosen in the menu goes through the command framework to its handler and
	/// opens a project file, which switches to the project menu and shows the project tree;
	/// 文件.关闭 switches back; 文件.退出 ends it. The window is driven from a timer on its own thread.
	/// </summary>
	public class Part008Tests : IDisposable
	{
		readonly string m_strFolder = Path.Combine(Path.GetTempPath(), "Part008Tests-" + Guid.NewGuid().ToString("N"));

		static readonly string[] EmptyFileMenu = { "文件", "辅助功能", "帮助" };
		static readonly string[] ProjectMenu = { "文件", "项目管理", "报表编制", "工程控制", "辅助文档功能", "辅助功能", "帮助" };

		public Part008Tests()
		{
			Directory.CreateDirectory(m_strFolder);
			// The main view reads its saved view settings into this static dataset once a start, as
			// into an empty one: a new process.
			Utility.m_ViewDataset.Clear();
		}

		public void Dispose()
		{
			Tool.CloseProjectConnection();
			Directory.Delete(m_strFolder, true);
		}

		const int StartSeconds = 120;

		/// <summary>
		/// Runs the program's start on an STA thread while a timer works through the steps, one per
		/// tick until each reports done; the forms still open after the last step (or after a
		/// failure, or two minutes) are closed, which ends the start.
		/// </summary>
		static void RunStart(string strFileName, params Func<bool>[] steps)
		{
			Exception error = null;
			int step = 0;
			Thread t = new Thread(() =>
			{
				try
				{
					DateTime deadline = DateTime.Now.AddSeconds(StartSeconds);
					System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
					timer.Interval = 100;
					bool busy = false;
					timer.Tick += (s, e) =>
					{
						if (busy) return;
						busy = true;
						try
						{
							// A failed start (its "启动…" box), a failed step or the deadline ends the
							// run: every form still open is closed, that box included.
							Form failed = TopForm(f => f.GetType().Name == "MessageBoxForm" && MessageText(f).StartsWith("启动"));
							if (failed != null && error == null)
								error = new Exception(MessageText(failed));
							if (error == null && step < steps.Length && DateTime.Now > deadline)
								error = new TimeoutException("the start did not get through its steps within " + StartSeconds + " s (stopped at " + step + ")");
							if (error == null && step < steps.Length && steps[step]())
								step++;
							else if (error != null || step == steps.Length)
								foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => !f.InvokeRequired).Reverse().ToArray()) f.Close();
						}
						catch (Exception ex)
						{
							if (error == null) error = ex;
						}
						finally { busy = false; }
					};
					timer.Start();
					// The start as Main runs it.
					typeof(GlobalVariant).Assembly.GetType("brareria.成捷迅概预算主窗口")
						.GetMethod("InitializeComponent1", BindingFlags.NonPublic | BindingFlags.Static)
						.Invoke(null, new object[] { strFileName });
					timer.Stop();
				}
				catch (Exception e) { if (error == null) error = e; }
			});
			t.SetApartmentState(ApartmentState.STA);
			// A start that never returns to its message loop cannot be closed from its timer: the
			// test fails after a further minute and leaves the thread behind.
			t.IsBackground = true;
			GridControlWarmUp.Begin();
			t.Start();
			if (!t.Join(TimeSpan.FromSeconds(StartSeconds + 60)))
				throw new TimeoutException("the start did not end within " + (StartSeconds + 60) + " s (stopped at " + step + ")");
			GridControlWarmUp.End();
			if (error != null) throw new Exception(error.Message, error);
			Assert.True(step == steps.Length, "the window did not go through every step (stopped at " + step + ")");
		}

		static Form TopForm(Func<Form, bool> match)
		{
			return Application.OpenForms.Cast<Form>().LastOrDefault(match);
		}

		/// <summary>
		/// The main window once its Load has ended: Mono shows it while Load still runs (the welcome
		/// box is shown from there), and a form closed then is used by Application.Run after disposal.
		/// </summary>
		static Form MainWindow()
		{
			FieldInfo loaded = typeof(Form).GetField("is_loaded", BindingFlags.NonPublic | BindingFlags.Instance);
			return TopForm(f => f.Name == "成捷迅概预算主窗口" && f.Visible && (bool)loaded.GetValue(f));
		}

		/// <summary>Mono's message box form keeps its text in msgbox_text.</summary>
		static string MessageText(Form box)
		{
			return (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
		}

		/// <summary>A step that closes the next message box and keeps its text.</summary>
		static Func<bool> CloseMessageBox(List<string> texts)
		{
			return () =>
			{
				Form box = TopForm(f => f.GetType().Name == "MessageBoxForm");
				if (box == null) return false;
				texts.Add(MessageText(box));
				box.Close();
				return true;
			};
		}

		static IEnumerable<T> All<T>(Control c) where T : Control
		{
			foreach (Control k in c.Controls)
			{
				if (k is T) yield return (T)k;
				foreach (T x in All<T>(k)) yield return x;
			}
		}

		/// <summary>The command IDs of the window's menu bar.</summary>
		static string[] MenuBar(Form form)
		{
			return form.Menu.MenuItems.Cast<CoolMenuItem>().Select(i => i.Command.ID).ToArray();
		}

		/// <summary>The menu item of a command under a top-level menu of the window's menu bar.</summary>
		static CoolMenuItem FindItem(Form form, string strTop, string strID)
		{
			CoolMenuItem top = form.Menu.MenuItems.Cast<CoolMenuItem>().Single(i => i.Command.ID == strTop);
			return top.MenuItems.OfType<CoolMenuItem>().Single(i => i.Command != null && i.Command.ID == strID);
		}

		/// <summary>Chooses a menu item after the tick has returned, so a dialog it opens does not nest in the tick.</summary>
		static void Choose(Form form, MenuItem item)
		{
			form.BeginInvoke(new MethodInvoker(item.PerformClick));
		}

		[Fact]
		public void Start_ShowsMainWindowInDemoModeWithEmptyFileMenuAndToolbar()
		{
			List<string> messages = new List<string>();
			string[] menu = null, toolbar = null;
			RunStart(null,
				// Without the hardware key the program welcomes the user to its demo.
				CloseMessageBox(messages),
				() =>
				{
					Form form = MainWindow();
					if (form == null) return false;
					menu = MenuBar(form);
					toolbar = All<CommandToolBar>(form).Single().Buttons.OfType<CommandToolBarButton>().Select(b => b.Text).ToArray();
					return true;
				});

			Assert.Single(messages);
			Assert.StartsWith("欢迎进入", messages[0]);
			Assert.EndsWith("(演示版)", messages[0]);
			Assert.Equal(EmptyFileMenu, menu);
			Assert.Equal(new[] { "新建", "打开", "保存", "全部生成", "预览", "打印", "全部打印", "控制信息" }, toolbar);
		}

		[Fact]
		public void FileOpenChosenInMenu_OpensProjectWithItsTreeAndProjectMenu_FileCloseGoesBack()
		{
			// A project file made from the empty template beside the program, offered among the
			// recently used files.
			string strFile = Path.Combine(m_strFolder, "工程.bud");
			Tool.NewProject(strFile);
			Tool.CloseProjectConnection();
			GlobalVariant.recentProjectFilenames.Insert(0, strFile);

			List<string> messages = new List<string>();
			string title = null;
			string[] menuOpen = null, menuClosed = null;
			int treeNodes = 0;
			RunStart(null,
				CloseMessageBox(messages),
				() =>
				{
					Form form = MainWindow();
					if (form == null) return false;
					Assert.Equal(EmptyFileMenu, MenuBar(form));
					Choose(form, FindItem(form, "文件", "文件.打开"));
					return true;
				},
				() =>
				{
					// OnFileOpen shows the new/open choice; the file is picked among the recent ones.
					Form dialog = TopForm(f => f.Name == "Dialog_OpenOrNewFile");
					if (dialog == null) return false;
					ListBox recent = All<ListBox>(dialog).Single();
					recent.SelectedItem = strFile;
					Button ok = All<Button>(dialog).Single(b => b.Name == "button_OK");
					dialog.BeginInvoke(new MethodInvoker(ok.PerformClick));
					return true;
				},
				() =>
				{
					Form form = MainWindow();
					if (TopForm(f => f.Name == "Dialog_OpenOrNewFile") != null || !form.Text.EndsWith("[" + strFile + "]")) return false;
					title = form.Text;
					menuOpen = MenuBar(form);
					treeNodes = All<TreeView>(form).Single(v => v.Name == "treeView_LeftUpControl").Nodes.Count;
					Choose(form, FindItem(form, "文件", "文件.关闭"));
					return true;
				},
				() =>
				{
					Form form = MainWindow();
					if (form.Text.Contains(strFile)) return false;
					menuClosed = MenuBar(form);
					return true;
				});

			Assert.Contains("(演示版)-[", title);
			Assert.Equal(ProjectMenu, menuOpen);
			Assert.True(treeNodes > 0, "the project tree is empty");
			Assert.Equal(EmptyFileMenu, menuClosed);
		}

		/// <summary>
		/// 文件.退出 ends the program, which then writes its own file name into LastExe.txt
		/// beside it.
		/// </summary>
		[Fact]
		public void FileExitChosenInMenu_WritesProgramNameIntoLastExe()
		{
			string strLastExe = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "LastExe.txt");
			File.Delete(strLastExe);
			RunStart(null,
				CloseMessageBox(new List<string>()),
				() =>
				{
					Form form = MainWindow();
					if (form == null) return false;
					Choose(form, FindItem(form, "文件", "文件.退出"));
					return true;
				});

			Assert.Equal(Path.GetFileName(Application.ExecutablePath), File.ReadAllText(strLastExe, System.Text.Encoding.GetEncoding("GB2312")).Trim());
		}
	}
}
