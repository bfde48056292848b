using System;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using brareria.GARLETORCommonBFrm;
using brareria.VelvaFen;
using NorvaNia;
using Xunit;

namespace brareria.Tests
{
	/// <summary>
	/// Part 003: a single project made from the library's template, a control page saving a
	/// changed value, the project-file search and the command framework the main window
	/// routes its menus and toolbar through.
	/// </summary>
	public class Part003Tests : IDisposable
	{
		readonly string m_strFolder = Path.Combine(Path.GetTempPath(), "Part003Tests-" + Guid.NewGuid().ToString("N"));
		readonly string m_strFile;

		public Part003Tests()
		{
			Directory.CreateDirectory(m_strFolder);
			m_strFile = Path.Combine(m_strFolder, "测试." + Tool.ProjectFileExt);
			Tool.NewProject(m_strFile);
			// The open project's state as the main view keeps it: construction project 1.
			Tool.GetProjectCommand("Insert Into 工程项目信息表 (建设项目名称) Values ('城区光缆网')").ExecuteNonQuery();
			GlobalVariant.m_nCurrentItemID = 1;
			GlobalVariant.g_bSPPage = true;
			GlobalVariant.g_activeCn = Tool.ConnectionProject;
		}

		public void Dispose()
		{
			GlobalVariant.m_nCurrentItemID = GlobalVariant.m_nCurrentSPID = -1;
			GlobalVariant.g_activeCn = null;
			Tool.CloseProjectConnection();
			Directory.Delete(m_strFolder, true);
		}

		static object Scalar(string sql)
		{
			return Tool.GetProjectCommand(sql).ExecuteScalar();
		}

		/// <summary>Runs the UI work on an STA thread; a dialog left open fails the test.</summary>
		static void Sta(Action action)
		{
			Exception error = null;
			Thread t = new Thread(() =>
			{
				try { action(); }
				catch (Exception e) { error = e; }
			});
			t.SetApartmentState(ApartmentState.STA);
			t.IsBackground = true;
			t.Start();
			Assert.True(t.Join(TimeSpan.FromSeconds(90)), "the UI work did not end (a message box left open?)");
			if (error != null)
				throw new Exception(error.Message, error);
		}

		/// <summary>
		/// What the 直接建立单项工程 dialog does once the licence check of its menu command is
		/// passed (no key is present here, so the test begins behind the check): the page lists the
		/// library's templates, and saves the single project's row under the open construction
		/// project. Returns the new single project's ID; nControlID is the chosen template.
		/// </summary>
		static int CreateSingleProject(string name, out int nControlID)
		{
			int nSPID = -1, nID = -1;
			Sta(() =>
			{
				using (TabControl_DirectCreateSP page = new TabControl_DirectCreateSP(TREEITEMDATA.Push_Root))
				{
					Assert.True(page.GetFromDatabase());
					ListBox templates = (ListBox)page.Controls.Find("listBox_Wizard", true)[0];
					Assert.Equal("通信线路工程", templates.SelectedItem);
					page.textBox_SPName.Text = name;
					Assert.True(page.CanClosePage());
					Assert.True(page.UpdateDatabase());
					page.listBox_GetCurrentControlID(out nID);
					nSPID = GlobalVariant.m_nTempSPID;
				}
			});
			nControlID = nID;
			return nSPID;
		}

		[Fact]
		public void DirectCreateSP_SavesSingleProjectWithLibraryTemplate()
		{
			Assert.False(Tool.Table3AInfo);		// the menu command's check refuses: no key

			int nControlID;
			int nSPID = CreateSingleProject("光缆线路工程", out nControlID);

			Assert.True(nSPID > 0);
			Assert.Equal(1, nControlID);		// 工程向导名称表 ID of 通信线路工程
			Assert.Equal("光缆线路工程", Scalar("Select 工程名称 From 单项工程基本信息表 Where 单项工程ID = " + nSPID));
			Assert.Equal(1, Convert.ToInt32(Scalar("Select 项目ID From 单项工程基本信息表 Where 单项工程ID = " + nSPID)));
			Assert.Equal(0, Convert.ToInt32(Scalar("Select 是否归档 From 单项工程基本信息表 Where 单项工程ID = " + nSPID)));
		}

		[Fact]
		public void DirectCreateSP_BlankName_CannotClose()
		{
			Sta(() =>
			{
				using (TabControl_DirectCreateSP page = new TabControl_DirectCreateSP(TREEITEMDATA.Push_Root))
				{
					page.GetFromDatabase();
					page.textBox_SPName.Text = "   ";
					Assert.False(page.CanClosePage());
					Assert.Equal("单项工程名称为空！", page.ErrorMessage);
				}
			});
		}

		/// <summary>
		/// 控制信息, 表四 page: a transport distance the user types is written to the single
		/// project's 表四 control row.
		/// </summary>
		[Fact]
		public void Table4Info_SavesChangedDistance()
		{
			int nControlID;
			int nSPID = CreateSingleProject("光缆线路工程", out nControlID);
			GlobalVariant.m_nCurrentSPID = nSPID;
			// The template's control row, as the template copy gives it to the single project.
			Tool.GetProjectCommand("Insert Into 单项工程表四甲控制信息表 (单项工程ID, 手工控制, 设备购置费, 机械台班单价, 国内主材单价, 国内设备单价, 设备运距, 光缆运距, 电缆运距, 钢材运距, 水泥运距, 木材运距, 塑料运距, 不需安视作交流引入安装) Values ("
				+ nSPID + ", 0, 0, '全国价', '预算价', '预算价', 100, 100, 100, 100, 100, 100, 100, 0)").ExecuteNonQuery();
			Sta(() =>
			{
				using (Form host = new Form())
				{
					TabControl_Table4Info page = new TabControl_Table4Info();
					host.Controls.Add(page);
					host.Show();
					Assert.True(page.GetFromDatabase());
					Assert.False(page.IsModified);

					// The user types the optical-cable distance and moves on to the next box.
					Control cable = page.Controls.Find("textBox_Cable", true)[0];
					host.ActiveControl = cable;
					cable.Text = "120";
					host.ActiveControl = page.Controls.Find("textBox_Elcable", true)[0];
					Assert.True(page.IsModified);
					Assert.True(page.UpdateDatabase());
					Assert.False(page.IsModified);
				}
			});
			Assert.Equal(120, Convert.ToInt32(Scalar("Select 光缆运距 From 单项工程表四甲控制信息表 Where 单项工程ID = " + nSPID)));
			Assert.Equal(100, Convert.ToInt32(Scalar("Select 电缆运距 From 单项工程表四甲控制信息表 Where 单项工程ID = " + nSPID)));
		}

		/// <summary>
		/// 控制信息, 引进工程 page: with the settlement currency on, the contract rate is shown and
		/// saved per settlement unit (美元 6.83 RMB, 欧元 8 RMB: 1美元 = 0.8538欧元).
		/// </summary>
		[Fact]
		public void ImportProjectInfo_ContractRatePerSettlementUnit()
		{
			int nControlID;
			int nSPID = CreateSingleProject("引进设备安装工程", out nControlID);
			GlobalVariant.m_nCurrentSPID = nSPID;
			Tool.GetProjectCommand("Insert Into 单项工程引进工程控制信息表 (单项工程ID, 结算外币ID, 结算外币名称, 合同外币ID, 合同外币名称, 合同外币兑换, 结算外币兑换, 使用合同外币) Values ("
				+ nSPID + ", 2, '欧元', 1, '美元', 6.83, 8, 0)").ExecuteNonQuery();
			Tool.OpenRationConnection();
			Tool.GetRationCommand("Insert Into 货币名称表 (ID, 外币名称, 美元兑换费率, 人民币兑换费率) Values (2, '欧元', 1.2, 8.0)").ExecuteNonQuery();
			try
			{
				Sta(() =>
				{
					using (Form host = new Form())
					{
						TabControl_ImportProjectInfo page = new TabControl_ImportProjectInfo();
						host.Controls.Add(page);
						host.Show();
						Assert.True(page.GetFromDatabase());
						((CheckBox)page.Controls.Find("checkBox_JS", true)[0]).Checked = true;
						Assert.Equal("0.8538", page.Controls.Find("textBox_HTDollor", true)[0].Text);
						Assert.True(page.UpdateDatabase());
					}
				});
			}
			finally
			{
				Tool.GetRationCommand("Delete From 货币名称表 Where ID = 2").ExecuteNonQuery();
			}
			Assert.Equal(0.8538m, Convert.ToDecimal(Scalar("Select 合同外币兑换 From 单项工程引进工程控制信息表 Where 单项工程ID = " + nSPID)));
		}

		/// <summary>
		/// 搜索工程文件: a search of the folder lists the project file with its construction project
		/// and single project.
		/// </summary>
		[Fact]
		public void FindProject_FindsProjectFile()
		{
			int nControlID;
			CreateSingleProject("光缆线路工程", out nControlID);
			Tool.CloseProjectConnection();
			TreeNode found = null;
			Sta(() =>
			{
				using (Form owner = new Form())
				using (FindProject dlg = new FindProject())
				{
					owner.Show();
					dlg.Owner = owner;
					dlg.Show();
					// The folder as the folder dialog returns it, then the file name typed as the
					// pattern.
					dlg.Controls.Find("label_Path", true)[0].Text = m_strFolder;
					dlg.Controls.Find("textBox_File", true)[0].Text = Path.GetFileName(m_strFile);
					Button find = (Button)dlg.Controls.Find("button_Find", true)[0];
					Assert.True(find.Enabled);
					find.PerformClick();
					TreeView tree = (TreeView)dlg.Controls.Find("treeView_ProjectList", true)[0];
					DateTime deadline = DateTime.Now.AddSeconds(30);
					while (!dlg.Controls.Find("label_Find", true)[0].Text.StartsWith("查找完成") && DateTime.Now < deadline)
					{
						Application.DoEvents();
						Thread.Sleep(20);
					}
					Assert.Equal(1, tree.Nodes.Count);
					found = tree.Nodes[0];
					tree.SelectedNode = found.Nodes[0];
					Assert.Equal(m_strFile, dlg.FileName);
				}
			});
			Assert.Equal(m_strFile, found.Text);
			Assert.Equal("城区光缆网", found.Nodes[0].Text);
			Assert.Equal("光缆线路工程", found.Nodes[0].Nodes[0].Text);
		}

		// ---- command framework ----

		/// <summary>An assembly holding one embedded command resource.</summary>
		class ResourceAssembly : Assembly
		{
			readonly string m_strName, m_strXml;
			public ResourceAssembly(string name, string xml) { m_strName = name; m_strXml = xml; }
			public override Stream GetManifestResourceStream(string name)
			{
				return name == m_strName ? new MemoryStream(Encoding.UTF8.GetBytes(m_strXml)) : null;
			}
		}

		const string CommandXml =
			"<commandInfo><commands>" +
			"<command id=\"文件\" text=\"文件(&amp;F)\"/>" +
			"<command id=\"文件.保存\" text=\"保存(&amp;S)\" image=\"0\" shortcut=\"CtrlS\" hint=\"保存当前工程\"/>" +
			"<command id=\"文件.关闭\"/>" +
			"</commands></commandInfo>";

		/// <summary>A window's handlers, tagged as the main window tags its own.</summary>
		class Handlers
		{
			public bool HasProject;
			public int Saved, Filtered;
			public string LastID;

			[Command.ExecuteHandler("文件.保存")]
			public void OnFileSave(Command command, CommandEventArgs e) { Saved++; LastID = e.Command.ID; }

			[Command.UpdateHandler("文件.保存")]
			public void OnUpdateFileSave(Command command, CommandEventArgs e) { command.Enabled = HasProject; }

			[Command.UpdateHandler("文件.关闭")]
			public void OnUpdateFileClose(Command command, CommandEventArgs e) { command.Selected = HasProject; }

			public void Filter(Command command, CommandEventArgs e) { Filtered++; e.Route(); }
		}

		[Fact]
		public void Command_RoutesIdToHandlers_MenuFollowsUpdate()
		{
			Sta(() =>
			{
				Command commands = Command.Load(new ResourceAssembly("brareria.CommandInfo.xml", CommandXml),
					"brareria.CommandInfo.xml", new ImageList());
				Handlers target = new Handlers();
				commands.RegisterHandlers(target);
				commands.Filter += new CommandEventHandler(target.Filter);

				Command save = commands.GetCommandFromID("文件.保存");
				Assert.Equal("保存当前工程", save.Hint);
				Assert.Equal(Shortcut.CtrlS, save.Shortcut);
				Assert.Equal("关闭", commands.GetCommandFromID("文件.关闭").Text);
				Assert.Null(commands.GetCommandFromID("文件.没有"));

				CoolMainMenu menu = new CoolMainMenu();
				CoolMenuItem file = new CoolMenuItem(commands.GetCommandFromID("文件"));
				CoolMenuItem item = new CoolMenuItem(save);
				CoolMenuItem close = new CoolMenuItem(commands.GetCommandFromID("文件.关闭"));
				file.MenuItems.Add(item);
				file.MenuItems.Add(close);
				menu.MenuItems.Add(file);

				// No project: the update handler disables the command and its menu item; a click
				// does not reach the execute handler.
				item.PerformClick();
				Assert.Equal(0, target.Saved);
				Assert.False(item.Enabled);

				// A project is open: the item is enabled again and the click runs the handler.
				target.HasProject = true;
				item.PerformClick();
				Assert.True(item.Enabled);
				Assert.Equal(1, target.Saved);
				Assert.Equal("文件.保存", target.LastID);
				Assert.True(target.Filtered >= 3);

				// A toolbar button follows the command's state the same way.
				CommandToolBar bar = new CommandToolBar();
				CommandToolBarButton button = new CommandToolBarButton(save);
				bar.Buttons.Add(button);
				target.HasProject = false;
				bar.UpdateButtons();
				Assert.False(button.Enabled);
				Assert.False(item.Enabled);

				close.Command.Update();
				Assert.False(close.Checked);
				target.HasProject = true;
				close.Command.Update();
				Assert.True(close.Checked);
			});
		}
	}
}
