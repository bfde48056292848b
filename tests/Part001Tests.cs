using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using brareria.LantaNor;
using brareria.VelvaFen;
using NorvaNia;
using Xunit;

namespace brareria.Tests
{
	/// <summary>
	/// Part 001, the main view (主视图控件) as the main window holds it: a project file opened and
	/// its tree built, a table node selected and its panel shown, a single project
	/// deleted through its command, the project password set and asked on open, and
	/// project information written to text files, a single project's information edited.
	/// Modal dialogs are answered on the UI thread as a user would answer them. Opening a project
	/// reads its fee rates through a text kept in the native part, which fails with an error form:
	/// the tests that open one close it (strict false).
	/// </summary>
	public class Part001Tests : IDisposable
	{
		readonly string m_strFolder = Path.Combine(Path.GetTempPath(), "Part001Tests-" + Guid.NewGuid().ToString("N"));
		readonly string m_strFile;

		public Part001Tests()
		{
			Directory.CreateDirectory(m_strFolder);
			m_strFile = Path.Combine(m_strFolder, "城区光缆网." + Tool.ProjectFileExt);
			// The main view reads its saved view settings into this static dataset once a start, as
			// into an empty one: a new process.
			Utility.m_ViewDataset.Clear();
			Sta(() => MakeProject(m_strFile), false);
		}

		public void Dispose()
		{
			Tool.CloseProjectConnection();
			Directory.Delete(m_strFolder, true);
		}

		/// <summary>
		/// A project file made from the template holding construction project 城区光缆网 and single
		/// project 光缆线路工程 from the library's template, made by the pages of the creation
		/// dialogs (their menu commands need the key, so this begins behind the check).
		/// </summary>
		static void MakeProject(string file)
		{
			Tool.NewProject(file);
			using (TabControl_NewConstruct page = new TabControl_NewConstruct(TREEITEMDATA.NEWCONSTRUCTITEM))
			{
				Assert.True(page.GetFromDatabase());
				page.textBox_ItemName.Text = "城区光缆网";
				Assert.True(page.UpdateDatabase());
			}
			using (TabControl_DirectCreateSP page = new TabControl_DirectCreateSP(TREEITEMDATA.Push_Root))
			{
				Assert.True(page.GetFromDatabase());
				page.textBox_SPName.Text = "光缆线路工程";
				Assert.True(page.UpdateDatabase());
				int nControlID;
				page.listBox_GetCurrentControlID(out nControlID);
				// The template's control rows copied for it in the given transaction, which leaves out
				// the recalculation (the library has no 勘察设计费记录表, which the copy reports and
				// passes over).
				ProjectVariantReader reader = new ProjectVariantReader();
				var tran = Tool.ConnectionProject.BeginTransaction();
				reader.TreatLoadControl(nControlID, new ContainerStatusBarPanel(), new GARLETORProgressBar(), tran);
				tran.Commit();
				Assert.False(reader.HasError, reader.ErrorMessage);
			}
			Tool.ExecuteProjectNonQuery("Update 操作阶段记录 Set 操作阶段描述 = 2");
			Tool.CloseProjectConnection();
		}

		static object Scalar(string sql)
		{
			return Tool.GetProjectCommand(sql).ExecuteScalar();
		}

		// The windows the UI work is expected to open, each answered once, in order.
		static readonly Queue<KeyValuePair<Func<Form, bool>, Action<Form>>> s_answers = new Queue<KeyValuePair<Func<Form, bool>, Action<Form>>>();

		/// <summary>
		/// Runs the UI work on an STA thread while a second thread watches its windows: the expected
		/// ones (Answer) are answered on the UI thread; error boxes and error forms are closed and
		/// fail the test with their texts, unless the work expects them (strict false: then every
		/// message box is closed too).
		/// </summary>
		static void Sta(Action action, bool strict = true)
		{
			Exception error = null;
			List<string> errors = new List<string>();
			bool bDone = false;
			Thread ui = new Thread(() =>
			{
				try { action(); }
				catch (Exception e) { error = e; }
				bDone = true;
			});
			ui.SetApartmentState(ApartmentState.STA);
			ui.IsBackground = true;
			Thread watcher = new Thread(() =>
			{
				HashSet<Form> answered = new HashSet<Form>();
				HashSet<Form> sighted = new HashSet<Form>();
				Dictionary<Form, DateTime> closing = new Dictionary<Form, DateTime>();
				while (!bDone)
				{
					Thread.Sleep(100);
					Form[] forms;
					try { forms = Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.IsHandleCreated).ToArray(); }
					catch (InvalidOperationException) { continue; }
					foreach (Form f in forms)
					{
						// A window is handled from its second sighting on: what is done earlier can run
						// before its dialog loop begins, which Mono then forgets.
						if (answered.Contains(f) || sighted.Add(f))
							continue;
						lock (s_answers)
						{
							if (s_answers.Count > 0 && s_answers.Peek().Key(f))
							{
								Action<Form> answer = s_answers.Dequeue().Value;
								answered.Add(f);
								f.BeginInvoke(new MethodInvoker(() => answer(f)));
								continue;
							}
						}
						bool bMessageBox = f.GetType().FullName.Contains("MessageBox");
						if (f.Text == "错误" || f is ExceptionInfoForm || (!strict && bMessageBox))
						{
							// Read and closed on the UI thread. Mono's message box keeps its text in
							// msgbox_text; the error form in labels.
							DateTime since;
							if (!closing.TryGetValue(f, out since))
							{
								closing[f] = DateTime.Now;
								f.BeginInvoke(new MethodInvoker(() =>
								{
									FieldInfo fi = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
									lock (errors)
										errors.Add(fi != null ? (string)fi.GetValue(f) : string.Join("|", Descendants(f).Select(c => c.Text)));
									f.Close();
								}));
							}
							else if (DateTime.Now - since > TimeSpan.FromSeconds(2))
							{
								// Still open: Mono's close waits for the X server to report the window
								// hidden, and that report can be lost. The message the wait ends on is
								// posted instead.
								closing[f] = DateTime.Now;
								Type xplat = typeof(Form).Assembly.GetType("System.Windows.Forms.XplatUI");
								Type msg = typeof(Form).Assembly.GetType("System.Windows.Forms.Msg");
								xplat.GetMethod("PostMessage", new[] { typeof(IntPtr), msg, typeof(IntPtr), typeof(IntPtr) })
									.Invoke(null, new object[] { f.Handle, Enum.ToObject(msg, 0x0018 /* WM_SHOWWINDOW */), IntPtr.Zero, IntPtr.Zero });
							}
						}
					}
				}
			});
			watcher.IsBackground = true;
			lock (s_answers)
				s_answers.Clear();
			ui.Start();
			watcher.Start();
			Assert.True(ui.Join(TimeSpan.FromSeconds(120)), "the UI work did not end (a dialog left open?)");
			if (error != null)
				throw new Exception(error.Message, error);
			if (strict && errors.Count > 0)
				throw new Exception("error shown: " + string.Join("; ", errors));
		}

		/// <summary>
		/// The main view on a shown form, with the status bar the main window gives it, after its
		/// start-up (Loading).
		/// </summary>
		static void WithMainView(Action<主视图控件> work, bool strict = true)
		{
			GridControlWarmUp.Begin();
			Sta(() =>
			{
				using (Form host = new Form())
				{
					主视图控件 mv = new 主视图控件();
					mv.statusBar_MainFrame = new ContainerStatusBarPanel();
					mv.statusBar_ReadyPanel = new GARLETORProgressBar();
					mv.Dock = DockStyle.Fill;
					host.Controls.Add(mv);
					host.Show();
					Assert.True(mv.Loading());
					work(mv);
					mv.CloseFile(false);
				}
			}, strict);
			GridControlWarmUp.End();
		}

		/// <summary>The next window titled text (of the given kind) is answered by answer.</summary>
		static void Answer(string text, Action<Form> answer, string kind = "")
		{
			lock (s_answers)
				s_answers.Enqueue(new KeyValuePair<Func<Form, bool>, Action<Form>>(f => f.Text == text && f.GetType().FullName.Contains(kind), answer));
		}

		static T Find<T>(Control parent, string name) where T : Control
		{
			return (T)parent.Controls.Find(name, true)[0];
		}

		static void Click(Control parent, string text)
		{
			Descendants(parent).OfType<Button>().First(b => b.Text == text).PerformClick();
		}

		static IEnumerable<Control> Descendants(Control parent)
		{
			foreach (Control c in parent.Controls)
			{
				yield return c;
				foreach (Control d in Descendants(c))
					yield return d;
			}
		}

		static TreeNode SPNode(主视图控件 mv)
		{
			TreeView tree = Find<TreeView>(mv, "treeView_LeftUpControl");
			return tree.Nodes[1].Nodes.Cast<TreeNode>().Single(n => n.Text == "光缆线路工程");
		}

		[Fact]
		public void Open_BuildsProjectTree()
		{
			WithMainView(mv =>
			{
				Assert.True(mv.Open(m_strFile));
				TreeView tree = Find<TreeView>(mv, "treeView_LeftUpControl");
				Assert.Equal(new[] { "建立建设项目...", "城区光缆网" }, tree.Nodes.Cast<TreeNode>().Select(n => n.Text));
				Assert.Equal(new[] { "直接建立单项工程...", "光缆线路工程" }, tree.Nodes[1].Nodes.Cast<TreeNode>().Select(n => n.Text));
				// Under the single project, a node for each table marked for printing, by 表格ID.
				TreeNode sp = SPNode(mv);
				int nPrinted = Convert.ToInt32(Scalar("Select Count(*) From 概预算表格编号 Where 是否打印 <> 0 And 单项工程ID = " + ((TreeNodeInfo)sp.Tag).SPID));
				Assert.Equal(nPrinted, sp.Nodes.Count);
				Assert.Equal("表一", sp.Nodes[0].Text);
				Assert.Equal(TREEITEMDATA.概预算总表, ((TreeNodeInfo)sp.Nodes[0].Tag).ItemType);
			}, false);
		}

		[Fact]
		public void SelectTableNode_ShowsItsPanel()
		{
			WithMainView(mv =>
			{
				mv.Open(m_strFile);
				TreeView tree = Find<TreeView>(mv, "treeView_LeftUpControl");
				Panel right = Find<Panel>(mv, "panel_UpRightView");
				// The single project's node shows its table list.
				tree.SelectedNode = SPNode(mv);
				Assert.IsType<NewPanel_TableControl>(right.Controls[0]);
				// 报表编制.概预算总表(表一) selects the table's node, which shows its panel.
				mv.ExecMenuCmd("报表编制.概预算总表(表一)");
				Assert.Equal("表一", tree.SelectedNode.Text);
				Assert.IsType<Panel_Tab1Info>(right.Controls[0]);
			}, false);
		}

		[Fact]
		public void DeleteSingleProject_FlagsItDeletedAndRemovesItsNode()
		{
			WithMainView(mv =>
			{
				mv.Open(m_strFile);
				TreeNode sp = SPNode(mv);
				int nSPID = ((TreeNodeInfo)sp.Tag).SPID;
				sp.TreeView.SelectedNode = sp;
				Answer(GlobalVariant.TitleString, f => Click(f, "Yes"), "MessageBox");
				mv.ExecMenuCmd("项目管理.删除单项工程");

				Assert.DoesNotContain(sp, Find<TreeView>(mv, "treeView_LeftUpControl").Nodes[1].Nodes.Cast<TreeNode>());
				Assert.Equal(1, Convert.ToInt32(Scalar("Select 删除标记 From 单项工程基本信息表 Where 单项工程ID = " + nSPID)));
				Assert.Equal(-1, GlobalVariant.m_nCurrentSPID);
			}, false);
		}

		[Fact]
		public void Password_SetThenAskedOnOpen()
		{
			WithMainView(mv =>
			{
				mv.Open(m_strFile);
				Answer("设置工程密码", f =>
				{
					Find<TextBox>(f, "textBox_NewPassword").Text = "gys";
					Find<TextBox>(f, "textBox_Confirm").Text = "gys";
					Click(f, "确定");
				});
				mv.ExecMenuCmd("项目管理.设置密码");
				Assert.Equal("gys", Scalar("Select 工程密码 From 工程密码表 Where 操作员 = 'Admin'"));
				mv.CloseFile(false);

				// The right password opens the file.
				Answer("输入工程密码", f =>
				{
					Find<TextBox>(f, "textBox_Password").Text = "gys";
					Click(f, "确定");
				});
				Assert.True(mv.Open(m_strFile));
				Assert.Equal("城区光缆网", Find<TreeView>(mv, "treeView_LeftUpControl").Nodes[1].Text);
				mv.CloseFile(false);

				// A wrong one refuses it.
				Answer("输入工程密码", f =>
				{
					Find<TextBox>(f, "textBox_Password").Text = "abc";
					Click(f, "确定");
				});
				Exception e = Assert.Throws<Exception>(() => mv.Open(m_strFile));
				Assert.Equal("工程密码错误!", e.Message);
			}, false);
		}

		[Fact]
		public void SaveProjectInfo_WritesTextFileBesideProject()
		{
			WithMainView(mv =>
			{
				Answer("选择概预算工程文件", f =>
				{
					Descendants(f).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = m_strFile;
					Click(f, "Open");
				}, "DialogForm");
				Answer(GlobalVariant.TitleString, f => Click(f, "OK"), "MessageBox");
				mv.ExecMenuCmd("辅助功能.保存项目信息");
			});
			string text = File.ReadAllText(Path.ChangeExtension(m_strFile, ".txt"));
			Assert.Contains("建设项目名称:\t城区光缆网", text);
			Assert.Contains("工程名称:\t光缆线路工程", text);
		}

		/// <summary>
		/// 单项综合信息 (its command needs the key, so this begins behind the check): the page
		/// saves a construction project and its single project, written today (编制日期, a date).
		/// </summary>
		[Fact]
		public void QuickCreateSP_SavesProjectAndSingleProject()
		{
			Tool.OpenProject(m_strFile);
			Sta(() =>
			{
				using (TabControl_QuickCreateSP page = new TabControl_QuickCreateSP())
				{
					Assert.True(page.GetFromDatabase());
					Find<TextBox>(page, "textBox_ItemName").Text = "郊区管道网";
					Find<TextBox>(page, "textBox_SPName").Text = "管道工程";
					Assert.True(page.CanClosePage());
					Assert.True(page.UpdateDatabase());
				}
			});
			string sp = " From 单项工程基本信息表 Where 单项工程ID = " + GlobalVariant.m_nTempSPID;
			Assert.Equal("郊区管道网", Scalar("Select 建设项目名称 From 工程项目信息表 Where 项目ID = " + GlobalVariant.m_nCurrentItemID));
			Assert.Equal("管道工程", Scalar("Select 工程名称" + sp));
			Assert.Equal(GlobalVariant.m_nCurrentItemID, Convert.ToInt32(Scalar("Select 项目ID" + sp)));
			Assert.Equal(DateTime.Today, Scalar("Select 编制日期" + sp));
		}

		/// <summary>
		/// 项目管理.单项工程信息: the dialog's page saves the new name and the request it raises
		/// renames the node.
		/// </summary>
		[Fact]
		public void SingleProjectInfo_SavedAndNodeRenamed()
		{
			WithMainView(mv =>
			{
				mv.Open(m_strFile);
				TreeNode sp = SPNode(mv);
				sp.TreeView.SelectedNode = sp;
				Answer("单项工程信息", f =>
				{
					Find<TextBox>(f, "textBox_SPName").Text = "管道工程";
					Click(f, "确定");
				});
				mv.ExecMenuCmd("项目管理.单项工程信息");
				Assert.Equal("管道工程", sp.Text);
				Assert.Equal("管道工程", Scalar("Select 工程名称 From 单项工程基本信息表 Where 单项工程ID = " + ((TreeNodeInfo)sp.Tag).SPID));
			}, false);
		}
	}
}
