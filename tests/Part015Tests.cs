using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using brareria.LantaNor;
using brareria.VelvaFen;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using NorvaNia;
using Xunit;

namespace brareria.Tests
{
	/// <summary>
	/// Part 015: the table panels of the main view's upper right, each on a single project made
	/// from the library's template in a project file made from the template. Rows are shown,
	/// edited and added through the panels' grids as a user does it, saved with the panels' own
	/// buttons and read back from the project file: the table list, 表二, 表五甲 and
	/// 赔补费, 表五乙 and 表六. 表一 and 表三乙 stop at texts hidden
	/// in the native part when they save. Then the 工程参考 import page and the welcome page
	///.
	/// </summary>
	public class Part015Tests : IDisposable
	{
		readonly string m_strFolder = Path.Combine(Path.GetTempPath(), "Part015Tests-" + Guid.NewGuid().ToString("N"));
		readonly int m_nSPID;

		public Part015Tests()
		{
			Directory.CreateDirectory(m_strFolder);
			GlobalVariant.g_variantList = new GlobalVariantList();
			Tool.InitialRationInfo();
			Tool.OpenRationConnection();
			Tool.NewProject(Path.Combine(m_strFolder, "测试." + Tool.ProjectFileExt));
			GlobalVariant.g_bSPPage = true;
			GlobalVariant.g_activeCn = Tool.ConnectionProject;
			GlobalVariant.m_bReadOnly = false;

			// The single project row, then the template's control rows copied to it.
			Exec("Insert Into 工程项目信息表 (建设项目名称) Values ('城区光缆网')");
			Exec("Insert Into 单项工程基本信息表 (项目ID, 工程名称) Values (1, '光缆线路工程')");
			m_nSPID = Convert.ToInt32(Scalar("Select @@IDENTITY"));
			GlobalVariant.m_nTempSPID = m_nSPID;
			var tran = Tool.ConnectionProject.BeginTransaction();
			Run(() => new ProjectVariantReader().TreatLoadControl(1, new ContainerStatusBarPanel(), new GARLETORProgressBar(), tran));
			tran.Commit();
			GlobalVariant.m_nCurrentSPID = m_nSPID;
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

		// ---- the UI: an STA thread, modal dialogs driven by a timer ----

		/// <summary>
		/// Runs job on an STA thread. A timer works through the steps (each tried on every tick until
		/// it reports done) for the dialogs the job opens; once they are done, any other modal form
		/// (message box, error form) is closed and its text returned.
		/// </summary>
		static List<string> Run(Action job, params Func<bool>[] steps)
		{
			Exception error = null;
			List<string> texts = new List<string>();
			int step = 0;
			Thread t = new Thread(() =>
			{
				DateTime deadline = DateTime.Now.AddSeconds(60);
				System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
				timer.Interval = 100;
				bool busy = false;
				timer.Tick += (s, e) =>
				{
					if (busy) return;
					busy = true;
					try
					{
						if (step < steps.Length && steps[step]())
							step++;
						else if (step == steps.Length || DateTime.Now > deadline)
							foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray())
							{
								// Mono's message box keeps its text in msgbox_text; other forms in their controls.
								FieldInfo fi = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
								texts.Add(fi != null ? (string)fi.GetValue(f) : string.Join("|", All<Control>(f).Select(c => c.Text)));
								f.Close();
							}
					}
					catch (Exception ex)
					{
						if (error == null) error = ex;
						step = steps.Length;
					}
					finally { busy = false; }
				};
				timer.Start();
				try { job(); }
				catch (Exception ex) { if (error == null) error = ex; }
				timer.Stop();
			});
			t.SetApartmentState(ApartmentState.STA);
			t.Start();
			t.Join();
			if (error != null) throw new Exception(error.Message, error);
			Assert.True(step == steps.Length, "the dialog did not go through every step (stopped at " + step + ")");
			return texts;
		}

		/// <summary>The panel in a shown window, as the main view places it in its upper right.</summary>
		static Form Host(Control panel)
		{
			Form host = new Form();
			host.Size = new System.Drawing.Size(920, 400);
			panel.Dock = DockStyle.Fill;
			host.Controls.Add(panel);
			host.Show();
			Application.DoEvents();
			return host;
		}

		static Form OpenForm(string name)
		{
			return Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Name == name && f.Visible);
		}

		static T Find<T>(Control parent, string name) where T : Control
		{
			return (T)parent.Controls.Find(name, true).Single();
		}

		static IEnumerable<T> All<T>(Control c) where T : Control
		{
			foreach (Control k in c.Controls)
			{
				if (k is T) yield return (T)k;
				foreach (T x in All<T>(k)) yield return x;
			}
		}

		/// <summary>Clicks a button after the tick has returned, so what it opens does not nest in the tick.</summary>
		static void Click(Form form, Button button)
		{
			form.BeginInvoke(new MethodInvoker(button.PerformClick));
		}

		/// <summary>
		/// Types values into the cells of a row as a user does: focus the row, then for each cell
		/// move to it, open its in-place editor and put the value in (moving on posts it); closing
		/// the last editor ends the row.
		/// </summary>
		static void Edit(GridView view, int rowHandle, params object[] fieldsAndValues)
		{
			view.FocusedRowHandle = rowHandle;
			for (int i = 0; i < fieldsAndValues.Length; i += 2)
			{
				view.FocusedColumn = view.Columns[(string)fieldsAndValues[i]];
				view.ShowEditor();
				BaseEdit editor = All<BaseEdit>(view.GridControl).Single(e => e.Visible);
				editor.EditValue = fieldsAndValues[i + 1];
			}
			view.CloseEditor();
		}

		static GridView View(Control panel, string gridName)
		{
			return (GridView)Find<GridControl>(panel, gridName).MainView;
		}

		static int Handle(GridView view, string fieldName, object value)
		{
			for (int h = 0; h < view.RowCount; h++)
			{
				DataRow r = view.GetDataRow(h);
				if (r != null && value.Equals(r[fieldName]))
					return h;
			}
			throw new Exception(value + " is not in the grid");
		}

		/// <summary>The text the grid paints in a column's footer.</summary>
		static string Footer(GridView view, string fieldName)
		{
			MethodInfo m = typeof(GridView).GetMethod("FooterText", BindingFlags.NonPublic | BindingFlags.Instance);
			return (string)m.Invoke(view, new object[] { view.Columns[fieldName] });
		}

		// ---- the table list ----

		/// <summary>
		/// the table list shows the single project's tables; 表六 is marked for printing in the
		/// grid, the tables are numbered GL-1, GL-2 ... through the 表格编号 dialog, and 保存 writes
		/// both to the project file and tells the main view (Updated).
		/// </summary>
		[Fact]
		public void TableList_PrintFlagAndNumbers_Saved()
		{
			bool updated = false;
			Assert.Empty(Run(() =>
			{
				NewPanel_TableControl panel = new NewPanel_TableControl();
				panel.Updated += delegate { updated = true; };
				using (Form host = Host(panel))
				{
					GridView view = View(panel, "gridControl1");
					Assert.Equal(21, view.RowCount);
					Edit(view, Handle(view, "表格名称", "表六"), "是否打印", true);
					Assert.True(panel.IsModified);
					Find<Button>(panel, "MIndex").PerformClick();
					Find<Button>(panel, "button_Save").PerformClick();
					Assert.False(panel.IsModified);
				}
			},
			() =>
			{
				Form dlg = OpenForm("PrintTableIndex");
				if (dlg == null) return false;
				Find<TextBox>(dlg, "textBox前缀").Text = "GL-";
				Click(dlg, Find<Button>(dlg, "buttonOK"));
				return true;
			}));

			Assert.True(updated);
			Assert.True(Convert.ToBoolean(Scalar("Select 是否打印 From 概预算表格编号 Where 表格ID = 20 And 单项工程ID = " + m_nSPID)));
			Assert.Equal("GL-1", Scalar("Select 表格编号 From 概预算表格编号 Where 表格ID = 1 And 单项工程ID = " + m_nSPID));
			Assert.Equal("GL-9", Scalar("Select 表格编号 From 概预算表格编号 Where 表格ID = 20 And 单项工程ID = " + m_nSPID));
		}

		// ---- 表一 ----

		/// <summary>
		/// 添加 opens the new-item dialog and the item typed there goes in above the focused row
		/// as the user's own item. Saving writes table 1's display table, whose layout setting
		/// (表一工程费分行输出) is a text hidden in the native part, so the save stops there with the
		/// error shown, rolled back, and the item still waiting to be saved.
		/// </summary>
		[Fact]
		public void Table1_ItemAdded_SaveStopsAtHiddenText()
		{
			string strNames = Path.Combine(Utility.SoftPath, "表一增加项.XML");
			bool bHadNames = File.Exists(strNames);
			List<string> errors;
			try
			{
				errors = Run(() =>
				{
					Panel_Tab1Info panel = new Panel_Tab1Info();
					using (Form host = Host(panel))
					{
						GridView view = View(panel, "gridControl1");
						view.FocusedRowHandle = Handle(view, "工程或费用名称", "工程建设其它费");
						Find<Button>(panel, "buttonAdd").PerformClick();

						int h = Handle(view, "工程或费用名称", "光缆保护费");
						Assert.Equal(h, view.FocusedRowHandle);
						Assert.Equal("工程建设其它费", view.GetDataRow(h + 1)["工程或费用名称"]);
						Assert.Equal("XL-10", view.GetDataRow(h)["概预算表编号"]);
						Assert.True(Convert.ToBoolean(view.GetDataRow(h)["自定义"]));
						Assert.True(panel.IsModified);
						Find<Button>(panel, "button_Save").PerformClick();
						Assert.True(panel.IsModified);
					}
				},
				() =>
				{
					Form dlg = OpenForm("Tab1NewItemForm");
					if (dlg == null) return false;
					Find<ComboBox>(dlg, "comboBox概预算表格编号").Text = "XL-10";
					Find<ComboBox>(dlg, "comboBox工程或费用名称").Text = "光缆保护费";
					Click(dlg, Find<Button>(dlg, "buttonOK"));
					return true;
				});
			}
			finally
			{
				if (!bHadNames) File.Delete(strNames);
			}

			Assert.Contains(errors, e => e.Contains("将表一显示表数据写回到数据库出错"));
			Assert.Equal(0, Convert.ToInt32(Scalar("Select Count(*) From 表一附加数据 Where 单项工程ID = " + m_nSPID)));
		}

		/// <summary>the dialog refuses a name the table already has.</summary>
		[Fact]
		public void Table1_NewItem_ExistingNameRefused()
		{
			Run(() =>
			{
				Panel_Tab1Info panel = new Panel_Tab1Info();
				using (Form host = Host(panel))
				{
					GridView view = View(panel, "gridControl1");
					int nRows = view.RowCount;
					Find<Button>(panel, "buttonAdd").PerformClick();
					Assert.Equal(nRows, view.RowCount);
				}
			},
			() =>
			{
				Form dlg = OpenForm("Tab1NewItemForm");
				if (dlg == null) return false;
				Find<ComboBox>(dlg, "comboBox工程或费用名称").Text = "建筑工程费";
				Click(dlg, Find<Button>(dlg, "buttonOK"));
				return true;
			},
			() =>
			{
				// Still open after OK: the name is refused. Cancel closes it.
				Form dlg = OpenForm("Tab1NewItemForm");
				Assert.NotNull(dlg);
				Click(dlg, Find<Button>(dlg, "buttonCancel"));
				return true;
			});
		}

		// ---- 表二 ----

		/// <summary>the basis text of a fee edited in the grid is saved with the table.</summary>
		[Fact]
		public void Table2_BasisEdited_Saved()
		{
			Assert.Empty(Run(() =>
			{
				Panel_Tab2Info panel = new Panel_Tab2Info();
				using (Form host = Host(panel))
				{
					GridView view = View(panel, "gridControl1");
					Edit(view, Handle(view, "费用名称", "技工费"), "依据和计算方法", "技工总工日×48元(含调整)");
					Assert.True(panel.IsModified);
					Find<Button>(panel, "button_Save").PerformClick();
					Assert.False(panel.IsModified);
				}
			}));

			Assert.Equal("技工总工日×48元(含调整)", Scalar("Select A.依据和计算方法 From 单项工程表二数据项 A, 单项工程表二费用列表 B Where A.费用ID = B.ID And B.费用名称 = '技工费' And A.单项工程ID = " + m_nSPID));
		}

		// ---- 表五甲 and 赔补费 ----

		/// <summary>a fee's remark edited in the grid is saved with the table.</summary>
		[Fact]
		public void Table5A_RemarkEdited_Saved()
		{
			Assert.Empty(Run(() =>
			{
				Panel_Tab5AInfo panel = new Panel_Tab5AInfo();
				using (Form host = Host(panel))
				{
					GridView view = View(panel, "gridControl1");
					Edit(view, Handle(view, "费用名称", "建设单位管理费"), "备注", "按财建[2002]394号");
					Assert.True(panel.IsModified);
					Find<Button>(panel, "button_Save").PerformClick();
					Assert.False(panel.IsModified);
				}
			}));

			Assert.Equal("按财建[2002]394号", Scalar("Select A.备注 From 单项工程表五甲数据项 A, 单项工程表五费用列表 B Where A.费用ID = B.ID And B.费用名称 = '建设单位管理费' And A.单项工程ID = " + m_nSPID));
		}

		/// <summary>Sets how 建设用地及综合赔补费 is reckoned, as the 表五 control page does (1: a value).</summary>
		void SetCompensationControlType(int nType)
		{
			Exec("Update 单项工程表五甲数据项 Set 控制类型 = " + nType + " Where 单项工程ID = " + m_nSPID
				+ " And 费用ID In (Select ID From 单项工程表五费用列表 Where 费用名称 = '建设用地及综合赔补费' And 单项工程ID = " + m_nSPID + ")");
		}

		static Func<bool> CompensationItem(string name, decimal amount, decimal price)
		{
			return () =>
			{
				Form dlg = OpenForm("FeeOfCompensation");
				if (dlg == null) return false;
				GridView view = View(dlg, "gridControl1");
				Edit(view, GridControl.NewItemRowHandle, "费用名称", name, "单位", "亩", "数量", amount, "单价", price);
				Assert.Equal(amount * price, view.GetDataRow(0)["合价"]);
				Click(dlg, Find<Button>(dlg, "button_OK"));
				return true;
			};
		}

		/// <summary>
		/// 赔补费: an item typed into the compensation dialog is saved there, its total becomes
		/// the 建设用地及综合赔补费 of 表五甲, and 保存 writes that to the project file.
		/// </summary>
		[Fact]
		public void Compensation_ItemsTotalled_IntoTable5A()
		{
			SetCompensationControlType(1);
			Assert.Empty(Run(() =>
			{
				Panel_Tab5AInfo panel = new Panel_Tab5AInfo();
				using (Form host = Host(panel))
				{
					GridView view = View(panel, "gridControl1");
					Find<Button>(panel, "button_PBF").PerformClick();
					Assert.Equal(500m, view.GetDataRow(Handle(view, "费用名称", "建设用地及综合赔补费"))["合价"]);
					Find<Button>(panel, "button_Save").PerformClick();
				}
			}, CompensationItem("青苗赔补", 10m, 50m)));

			Assert.Equal(500m, Convert.ToDecimal(Scalar("Select 合价 From 赔补费明细表 Where 费用名称 = '青苗赔补' And 单项工程ID = " + m_nSPID)));
			Assert.Equal(500m, Convert.ToDecimal(Scalar("Select A.合价 From 单项工程表五甲数据项 A, 单项工程表五费用列表 B Where A.费用ID = B.ID And B.费用名称 = '建设用地及综合赔补费' And A.单项工程ID = " + m_nSPID)));
		}

		/// <summary>
		/// 赔补费: when 表五's control information does not reckon 建设用地及综合赔补费 as a
		/// value, the dialog's items are kept but the total is refused with a message.
		/// </summary>
		[Fact]
		public void Compensation_FeeNotAValue_TotalRefused()
		{
			SetCompensationControlType(0);
			List<string> messages = Run(() =>
			{
				Panel_Tab5AInfo panel = new Panel_Tab5AInfo();
				using (Form host = Host(panel))
				{
					GridView view = View(panel, "gridControl1");
					Find<Button>(panel, "button_PBF").PerformClick();
					Assert.Equal(0m, view.GetDataRow(Handle(view, "费用名称", "建设用地及综合赔补费"))["合价"]);
					Assert.False(panel.IsModified);
				}
			}, CompensationItem("青苗赔补", 10m, 50m));

			Assert.Contains(messages, m => m.Contains("控制类型不是[费用数值]"));
			Assert.Equal(500m, Convert.ToDecimal(Scalar("Select 合价 From 赔补费明细表 Where 费用名称 = '青苗赔补' And 单项工程ID = " + m_nSPID)));
		}

		// ---- 表五乙 ----

		/// <summary>
		/// a fee typed into the new-item row is reckoned in RMB at the project's exchange rate
		/// (6.83 in the template) and saved.
		/// </summary>
		[Fact]
		public void Table5B_FeeAdded_ReckonedAndSaved()
		{
			Assert.Empty(Run(() =>
			{
				Panel_Tab5BInfo panel = new Panel_Tab5BInfo();
				using (Form host = Host(panel))
				{
					GridView view = View(panel, "gridControl1");
					Edit(view, GridControl.NewItemRowHandle, "费用名称", "技术服务费", "单位", "项", "数量", 2m, "外币单价", 100m);
					DataRow r = view.GetDataRow(Handle(view, "费用名称", "技术服务费"));
					Assert.Equal(683m, r["折合人民币单价"]);
					Assert.Equal(200m, r["外币合价"]);
					Assert.Equal(1366m, r["折合人民币合价"]);
					Assert.True(panel.IsModified);
					Find<Button>(panel, "button_Save").PerformClick();
					Assert.False(panel.IsModified);
				}
			}));

			Assert.Equal(1366m, Convert.ToDecimal(Scalar("Select 折合人民币合价 From 单项工程表五乙数据项 Where 费用名称 = '技术服务费' And 单项工程ID = " + m_nSPID)));
		}

		// ---- 表六, through the stand-in grid ----

		/// <summary>
		/// The stored 表六 item is shown, its quantity edited (合价
		/// follows), a new item typed into the new-item row, and the footer sums 合价; 保存 writes
		/// both items to the project file.
		/// </summary>
		[Fact]
		public void Table6_RowsShownEditedAddedSummed_Saved()
		{
			Exec("Insert Into 单项工程表六数据项 (单项工程ID, 编号, 小型建筑物名称, 单位, 数量, 单价, 合价) Values (" + m_nSPID + ", 'JZ-001', '水泥人孔', '个', 2, 1500, 3000)");
			Assert.Empty(Run(() =>
			{
				Panel_Tab6Info panel = new Panel_Tab6Info();
				using (Form host = Host(panel))
				{
					GridView view = View(panel, "gridControl1");
					Assert.Equal("水泥人孔", view.GetDataRow(0)["小型建筑物名称"]);
					Assert.Equal("合计=3000.00", Footer(view, "合价"));

					Edit(view, 0, "数量", 3m);
					Assert.Equal(4500m, view.GetDataRow(0)["合价"]);

					Edit(view, GridControl.NewItemRowHandle, "小型建筑物名称", "手孔", "单价", 200m, "数量", 4m);
					view.FocusedRowHandle = 0;
					Assert.Equal(3, view.RowCount);		// the two items and the new-item row
					Assert.Equal(800m, view.GetDataRow(1)["合价"]);
					Assert.Equal("合计=5300.00", Footer(view, "合价"));

					Assert.True(panel.IsModified);
					Find<Button>(panel, "button_Save").PerformClick();
					Assert.False(panel.IsModified);
				}
			}));

			Assert.Equal(4500m, Convert.ToDecimal(Scalar("Select 合价 From 单项工程表六数据项 Where 小型建筑物名称 = '水泥人孔' And 单项工程ID = " + m_nSPID)));
			Assert.Equal(800m, Convert.ToDecimal(Scalar("Select 合价 From 单项工程表六数据项 Where 小型建筑物名称 = '手孔' And 单项工程ID = " + m_nSPID)));
			// and the table's display (print) rows are rebuilt from them
			Assert.Equal(1, Convert.ToInt32(Scalar("Select Count(*) From 表六显示表 Where 小型建筑物名称 = '手孔' And 单项工程ID = " + m_nSPID)));
		}

		/// <summary>
		/// a stored 表六 item without quantity or price is painted like any other row, when the
		/// panel is shown (an error there goes to the thread's exception handler) and when the grid
		/// is drawn again.
		/// </summary>
		[Fact]
		public void Table6_RowWithoutQuantityOrPrice_Painted()
		{
			Exec("Insert Into 单项工程表六数据项 (单项工程ID, 编号, 小型建筑物名称, 单位, 数量, 单价, 合价) Values (" + m_nSPID + ", 'JZ-002', '手孔', '个', NULL, NULL, 0)");
			List<string> errors = new List<string>();
			ThreadExceptionEventHandler paintError = (s, e) => errors.Add(e.Exception.Message);
			Application.ThreadException += paintError;
			try
			{
				Assert.Empty(Run(() =>
				{
					Panel_Tab6Info panel = new Panel_Tab6Info();
					using (Form host = Host(panel))
					{
						DataGridView grid = All<DataGridView>(panel).Single();
						grid.DrawToBitmap(new System.Drawing.Bitmap(grid.Width, grid.Height), grid.ClientRectangle);
					}
				}));
			}
			finally { Application.ThreadException -= paintError; }
			Assert.Empty(errors);
		}

		// ---- 表三乙 ----

		/// <summary>
		/// the machine rows are shown and an edited quantity is reckoned (总数量 = 定额数量 ×
		/// 数量, 合价 = 单价 × 总数量); saving writes the changes back to the initial table first,
		/// which needs the key columns hidden in the native part, so the save stops there with the
		/// error shown and nothing written.
		/// </summary>
		[Fact]
		public void Table3B_QuantityReckoned_SaveStopsAtHiddenText()
		{
			Exec("Insert Into 机械数量表 (单项工程ID, 定额编号, 定额名称, 机械名称, 单位, 定额数量, 计算数量, 总数量, 单价, 合价, 标志) Values (" + m_nSPID + ", 'TXL2-001', '敷设光缆', '汽车式起重机', '台班', 0.5, 1, 0.5, 400, 200, 1)");
			List<string> errors = Run(() =>
			{
				Panel_Tab3BInfo panel = new Panel_Tab3BInfo();
				using (Form host = Host(panel))
				{
					GridView view = View(panel, "gridControl_Machine");
					Assert.Equal("汽车式起重机", view.GetDataRow(0)["机械名称"]);
					Edit(view, 0, "计算数量", 4m);
					Assert.Equal(2m, view.GetDataRow(0)["总数量"]);
					Assert.Equal(800m, view.GetDataRow(0)["合价"]);
					Find<Button>(panel, "button_Save").PerformClick();
					Assert.True(panel.IsModified);
				}
			});

			Assert.Contains(errors, e => e.Contains("表三乙表单更新数据处理出错"));
			Assert.Equal(200m, Convert.ToDecimal(Scalar("Select 合价 From 机械数量表 Where 单项工程ID = " + m_nSPID)));
		}

		// ---- 工程参考 ----

		/// <summary>A reference project file: one single project (ID 1) holding the rows given.</summary>
		string ReferenceProject(params string[] rows)
		{
			string strSource = Path.Combine(m_strFolder, "参考." + Tool.ProjectFileExt);
			File.Copy(Path.Combine(Utility.SoftPath, "GYS_project.lib"), strSource);
			using (System.Data.Common.DbConnection conn = Tool.OleDbTool.CreateLibConnection(strSource))
			{
				conn.Open();
				foreach (string sql in new string[] {
					"Insert Into 工程项目信息表 (建设项目名称) Values ('参考项目')",
					"Insert Into 单项工程基本信息表 (项目ID, 工程名称) Values (1, '参考工程')" }.Concat(rows))
				{
					System.Data.Common.DbCommand cmd = conn.CreateCommand();
					cmd.CommandText = sql;
					cmd.ExecuteNonQuery();
				}
			}
			return strSource;
		}

		/// <summary>The 工程参考 page imports the one data item named from the reference project's single project.</summary>
		void ImportFromReference(string strSource, string strItem, bool bDelOld)
		{
			Assert.Empty(Run(() =>
			{
				TabControl_LoadAndImportData page = new TabControl_LoadAndImportData();
				using (Form host = Host(page))
				{
					Find<TextBox>(page, "textBox_FilePath").Text = strSource;
					Find<CheckBox>(page, "checkBox_DelOld").Checked = bDelOld;
					CheckedListBox items = Find<CheckedListBox>(page, "checkedListBox_Items");
					for (int i = 0; i < items.Items.Count; i++)
						items.SetItemChecked(i, ((brareria.RenraTia.ImplementFunc)items.Items[i]).CodeDesc == strItem);
					Assert.True(page.ImportDataFromProject());
				}
			},
			() =>
			{
				Form dlg = OpenForm("SelSPID");
				if (dlg == null) return false;
				Click(dlg, Find<Button>(dlg, "button_OK"));
				return true;
			}));
		}

		/// <summary>
		/// the 工程参考 page takes another project file, the single project chosen there and the
		/// data items checked on the page, and imports them into the current single project.
		/// </summary>
		[Fact]
		public void ReferenceProject_Table6Imported()
		{
			string strSource = ReferenceProject(
				"Insert Into 单项工程表六数据项 (单项工程ID, 编号, 小型建筑物名称, 单位, 数量, 单价, 合价) Values (1, 'JZ-002', '标石', '个', 5, 80, 400)");

			ImportFromReference(strSource, "表六数据", false);

			Assert.Equal(400m, Convert.ToDecimal(Scalar("Select 合价 From 单项工程表六数据项 Where 小型建筑物名称 = '标石' And 单项工程ID = " + m_nSPID)));
		}

		/// <summary>
		/// imported twice from the 工程参考 page with 删除原有数据 checked, a reference project's
		/// 引进工程主材 replaces what the first import wrote.
		/// </summary>
		[Fact]
		public void ReferenceProject_ImportedMaterialReimportedWithDelete_NotDoubled()
		{
			string strSource = ReferenceProject(
				"Insert Into 引进材料设备分段表 (单项工程ID, 表格ID, 序号, 描述) Values (1, 15, 1, '第一段')",
				"Insert Into 引进材料设备表 (单项工程ID, 表格ID, 段ID, 名称, 单位, 总数量, 外币单价, 外币合价) Values (1, 15, 1, '光纤', '米', 100, 2, 200)");

			ImportFromReference(strSource, "引进工程主材数据", true);
			ImportFromReference(strSource, "引进工程主材数据", true);

			Assert.Equal(1, Convert.ToInt32(Scalar("Select Count(*) From 引进材料设备表 Where 名称 = '光纤' And 单项工程ID = " + m_nSPID)));
			Assert.Equal(1, Convert.ToInt32(Scalar("Select Count(*) From 引进材料设备分段表 Where 表格ID = 15 And 单项工程ID = " + m_nSPID)));
		}

		// ---- the welcome page ----

		/// <summary>the welcome page lists the news kept beside the program.</summary>
		[Fact]
		public void WelcomePage_ListsNews()
		{
			string strNews = Path.Combine(Utility.SoftPath, "CJX新闻.XML");
			byte[] old = File.Exists(strNews) ? File.ReadAllBytes(strNews) : null;
			DataSet ds = new DataSet("新闻");
			DataTable dt = ds.Tables.Add("新闻");
			foreach (string c in new string[] { "ID", "描述", "突出显示", "颜色", "立即显示", "信息", "网址" })
				dt.Columns.Add(c);
			dt.Rows.Add("1", "2008版定额库更新", "False", "Red", "False", "定额库已更新。", "");
			ds.WriteXml(strNews);
			try
			{
				Run(() =>
				{
					using (Form host = Host(new Panel_Dummy()))
					{
						GroupBox news = Find<GroupBox>(host, "groupBox1");
						Assert.True(news.Visible);
						Assert.Equal("2008版定额库更新", All<LinkLabel>(news).Single().Text);
					}
				});
			}
			finally
			{
				if (old != null) File.WriteAllBytes(strNews, old);
				else File.Delete(strNews);
			}
		}
	}
}
