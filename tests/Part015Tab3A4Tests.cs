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
	/// Part 015, 表三甲 and 表四: the panels on a single project made from the library's template
	/// in a project file made from the template, driven through their grids, buttons and
	/// dialogs as a user does it.
	/// </summary>
	public class Part015Tab3A4Tests : IDisposable
	{
		readonly string m_strFolder = Path.Combine(Path.GetTempPath(), "Part015Tab3A4Tests-" + Guid.NewGuid().ToString("N"));
		readonly int m_nSPID;

		public Part015Tab3A4Tests()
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
			return (T)parent.Controls.Find(name, true).First();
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
		/// Types values into the cells of a row as a user does: focus each cell, open its in-place
		/// editor, put the value in; closing the editor posts them to the row.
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

		// ---- 表三甲 ----

		/// <summary>
		/// 表三甲 reads the single project's ration sections with a text hidden in the native
		/// part, so opening the panel stops there and reports the project as damaged.
		/// </summary>
		[Fact]
		public void Table3A_OpenStopsAtHiddenText()
		{
			List<string> texts = Run(() =>
			{
				Panel_Tab3AInfo panel = new Panel_Tab3AInfo();
				panel.Dispose();
			});

			Assert.Contains(texts, t => t.Contains("打开的是一个旧有的有错误关联关系的工程！"));
		}

		// ---- 表四甲 equipment ----

		/// <summary>
		/// the equipment tables read their rows with a text hidden in the native part, so
		/// opening 国内需安设备表 stops there with a message and shows no rows. The new-item row
		/// can still take a device: its code column can be focused.
		/// </summary>
		[Fact]
		public void Table4ADevice_OpenStopsAtHiddenText()
		{
			int nRows = -1;
			DevExpress.XtraGrid.Columns.ColumnOptions options = 0;
			List<string> texts = Run(() =>
			{
				Panel_Tab4XAInfo panel = new Panel_Tab4XAInfo();
				using (Form host = Host(panel))
				{
					GridView view = View(panel, "gridControl_Device");
					nRows = view.GetDataRow(0) == null ? 0 : 1;
					view.FocusedRowHandle = 0;
					view.FocusedRowHandle = GridControl.NewItemRowHandle;
					options = view.Columns["部标编码"].Options;
				}
			});

			Assert.Single(texts);
			Assert.Equal(0, nRows);
			Assert.NotEqual((DevExpress.XtraGrid.Columns.ColumnOptions)0, options & DevExpress.XtraGrid.Columns.ColumnOptions.CanFocused);
		}

		// ---- 表四甲 materials ----

		/// <summary>
		/// opening 国内主要材料表 gives the single project a first section for each supply
		/// source; a material typed into the new-item row is priced (合价 = 单价 × 数量). Saving then
		/// reaches texts hidden in the native part (材料转设备, the material display tables), so the
		/// save is rolled back and nothing is written.
		/// </summary>
		[Fact]
		public void Table4AMaterial_RowTypedAndPriced_SaveStopsAtHiddenText()
		{
			DataRow dr = null;
			bool bModified = false;
			List<string> texts = Run(() =>
			{
				Panel_Tab4ZCInfo panel = new Panel_Tab4ZCInfo();
				using (Form host = Host(panel))
				{
					GridView view = View(panel, "gridControl_Material");
					Edit(view, GridControl.NewItemRowHandle, "材料名称", "光缆", "规格型号", "GYTA53-36B1", "单位", "米", "单价", 3.2m, "总数量", 1000m);
					view.FocusedRowHandle = 0;
					dr = view.GetDataRow(Handle(view, "材料名称", "光缆"));
					bModified = panel.IsModified;
					Find<Button>(panel, "button_Save").PerformClick();
				}
			});

			Assert.Equal(3200m, dr["合价"]);
			Assert.Equal(1000m, dr["实际总数量"]);
			Assert.True(bModified);
			Assert.Single(texts);
			Assert.Equal(0, Convert.ToInt32(Scalar("Select Count(*) From 材料数量表 Where 单项工程ID = " + m_nSPID)));
			foreach (int nType in new int[] { 4, 5, 6 })
			{
				Assert.Equal("第1段", Scalar("Select 描述 From 单项工程材料分段表 Where 主要材料 = " + nType + " And 单项工程ID = " + m_nSPID));
			}
		}

		/// <summary>
		/// 刷新价格 looks each material up in the material library by its code; materials whose
		/// code has no library price, such as two typed without a code, keep their own prices.
		/// </summary>
		[Fact]
		public void Table4AMaterial_PriceRefresh_KeepsPricesNotInLibrary()
		{
			decimal[] prices = null;
			Run(() =>
			{
				Panel_Tab4ZCInfo panel = new Panel_Tab4ZCInfo();
				using (Form host = Host(panel))
				{
					GridView view = View(panel, "gridControl_Material");
					Edit(view, GridControl.NewItemRowHandle, "材料名称", "光缆", "单位", "米", "单价", 3.2m, "总数量", 1000m);
					Edit(view, GridControl.NewItemRowHandle, "材料名称", "标石", "单位", "个", "单价", 20m, "总数量", 10m);
					view.FocusedRowHandle = 0;
					Find<Button>(panel, "button_RefreshPrice").PerformClick();
					prices = new decimal[] { (decimal)view.GetDataRow(Handle(view, "材料名称", "光缆"))["单价"], (decimal)view.GetDataRow(Handle(view, "材料名称", "标石"))["单价"] };
				}
			});

			Assert.Equal(new decimal[] { 3.2m, 20m }, prices);
		}

		/// <summary>
		/// 存价 writes the panel's material prices into the material library; a material deleted
		/// from the panel before that leaves its library price as it was.
		/// </summary>
		[Fact]
		public void Table4AMaterial_DeletedRowPriceNotStoredInLibrary()
		{
			string strPriceField = GlobalVariant.g_variantList.GetStringValue("国内主材单价", m_nSPID);
			int nLibID = GlobalVariant.g_variantList.GetIntValue("材料库ID", m_nSPID);
			string strCode = (string)Tool.GetRationCommand("Select 部标编码 From 标准材料表 Where 材料库ID = " + nLibID).ExecuteScalar();
			string strPriceSQL = "Select " + strPriceField + " From 标准材料表 Where 材料库ID = " + nLibID + " And 部标编码 = '" + strCode + "'";
			object oPrice = Tool.GetRationCommand(strPriceSQL).ExecuteScalar();
			Exec("Insert Into 材料数量表 (单项工程ID, 主要材料, 材料编号, 材料名称, 单价, 总数量) Values (" + m_nSPID + ", 1, '" + strCode + "', '旧材料', 999, 1)");
			try
			{
				Run(() =>
				{
					Panel_Tab4ZCInfo panel = new Panel_Tab4ZCInfo();
					using (Form host = Host(panel))
					{
						GridView view = View(panel, "gridControl_Material");
						view.FocusedRowHandle = Handle(view, "材料名称", "旧材料");
						view.SelectRow(view.FocusedRowHandle);
						Find<Button>(panel, "button_Del").PerformClick();
						Find<Button>(panel, "button_Price").PerformClick();
					}
				},
				() =>
				{
					Form box = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.GetType().Name == "MessageBoxForm");
					if (box == null) return false;
					box.DialogResult = DialogResult.OK;
					return true;
				});

				Assert.Equal(Convert.ToDecimal(oPrice), Convert.ToDecimal(Tool.GetRationCommand(strPriceSQL).ExecuteScalar()));
			}
			finally
			{
				var cmd = Tool.GetRationCommand("Update 标准材料表 Set " + strPriceField + " = ? Where 材料库ID = " + nLibID + " And 部标编码 = ?");
				cmd.Parameters.AddWithValue("@p0", oPrice);
				cmd.Parameters.AddWithValue("@p1", strCode);
				cmd.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// 移动复制 (Tab4CopyMoveForm) copies the selected material into another section of the
		/// table; the copy is a new row in that section.
		/// </summary>
		[Fact]
		public void Table4AMaterial_RowCopiedIntoOtherSection()
		{
			Exec("Insert Into 单项工程材料分段表 (单项工程ID, 主要材料, 序号, 描述) Values (" + m_nSPID + ", 1, 2, '第2段')");
			int nSection2 = Convert.ToInt32(Scalar("Select ID From 单项工程材料分段表 Where 描述 = '第2段' And 单项工程ID = " + m_nSPID));
			int nRows = 0, nRowsInSection2 = 0;
			Run(() =>
			{
				Panel_Tab4ZCInfo panel = new Panel_Tab4ZCInfo();
				using (Form host = Host(panel))
				{
					GridView view = View(panel, "gridControl_Material");
					Edit(view, GridControl.NewItemRowHandle, "材料名称", "标石", "单位", "个", "单价", 20m, "总数量", 10m);
					view.FocusedRowHandle = Handle(view, "材料名称", "标石");
					view.SelectRow(view.FocusedRowHandle);
					Find<Button>(panel, "button_CopyMove").PerformClick();
					DataTable dt = ((DataView)view.DataSource).Table;
					nRows = dt.Select("材料名称='标石'").Length;
					nRowsInSection2 = dt.Select("材料名称='标石' And 段ID=" + nSection2).Length;
				}
			},
			() =>
			{
				Form dlg = OpenForm("Tab4CopyMoveForm");
				if (dlg == null) return false;
				Find<RadioButton>(dlg, "radioButtonCopy").Checked = true;
				Find<ListBox>(dlg, "listBoxSection").SelectedValue = nSection2;
				Click(dlg, Find<Button>(dlg, "buttonOK"));
				return true;
			});

			Assert.Equal(2, nRows);
			Assert.Equal(1, nRowsInSection2);
		}

		// ---- 表四乙 ----

		/// <summary>
		/// opening 引进需安设备表 gives the table its first section; an item typed into the
		/// new-item row is reckoned (外币合价 = 外币单价 × 数量, to 3 places) and 保存 writes it to
		/// the project file.
		/// </summary>
		[Fact]
		public void Table4BImported_ItemTypedReckoned_Saved()
		{
			decimal dAmount = 0;
			List<string> texts = Run(() =>
			{
				Panel_Tab4YJXAInfo panel = new Panel_Tab4YJXAInfo();
				using (Form host = Host(panel))
				{
					GridView view = View(panel, "gridControl1");
					Edit(view, GridControl.NewItemRowHandle, "名称", "光端机", "外文名称", "SDH", "单位", "套", "外币单价", 1234.5678m, "计算数量", 2m);
					view.FocusedRowHandle = 0;
					dAmount = (decimal)view.GetDataRow(Handle(view, "名称", "光端机"))["外币合价"];
					Find<Button>(panel, "button_Save").PerformClick();
				}
			});

			Assert.Equal(2469.136m, dAmount);
			Assert.Equal("第一段", Scalar("Select 描述 From 引进材料设备分段表 Where 表格ID = 12 And 单项工程ID = " + m_nSPID));
			Assert.Equal(2469.136m, Convert.ToDecimal(Scalar("Select 外币合价 From 引进材料设备表 Where 名称 = '光端机' And 表格ID = 12 And 单项工程ID = " + m_nSPID)));
			Assert.Equal(Convert.ToInt32(Scalar("Select IID From 引进材料设备分段表 Where 表格ID = 12 And 单项工程ID = " + m_nSPID)),
				Convert.ToInt32(Scalar("Select 段ID From 引进材料设备表 Where 名称 = '光端机' And 单项工程ID = " + m_nSPID)));
		}

		/// <summary>
		/// 分段费率 (Tab4bSectionForm) adds a section; 保存 writes it with its new identity.
		/// </summary>
		[Fact]
		public void Table4BImported_SectionAdded_Saved()
		{
			Run(() =>
			{
				Panel_Tab4YJZCInfo panel = new Panel_Tab4YJZCInfo();
				using (Form host = Host(panel))
				{
					Find<Button>(panel, "button_SetPiece").PerformClick();
					Assert.Equal(2, Find<ComboBox>(panel, "comboBox_Piece").Items.Count);
					Find<Button>(panel, "button_Save").PerformClick();
				}
			},
			() =>
			{
				Form dlg = OpenForm("Tab4bSectionForm");
				if (dlg == null) return false;
				GridView sections = (GridView)Find<GridControl>(dlg, "gridControlSection").MainView;
				Edit(sections, GridControl.NewItemRowHandle, "描述", "第二段");
				sections.FocusedRowHandle = 0;
				Click(dlg, Find<Button>(dlg, "buttonOK"));
				return true;
			});

			Assert.Equal(2, Convert.ToInt32(Scalar("Select Count(*) From 引进材料设备分段表 Where 表格ID = 15 And 单项工程ID = " + m_nSPID)));
			Assert.Equal(2, Convert.ToInt32(Scalar("Select 序号 From 引进材料设备分段表 Where 描述 = '第二段' And 单项工程ID = " + m_nSPID)));
		}

		// ---- 水电蒸汽费 of 表二 ----

		/// <summary>
		/// 水电蒸汽费 copies the library's rates to the single project and shows them in
		/// SDZQFForm; a rate edited there is saved with the others.
		/// </summary>
		[Fact]
		public void Table2_WaterPowerSteamRateEdited_Saved()
		{
			Run(() =>
			{
				Panel_Tab2Info panel = new Panel_Tab2Info();
				using (Form host = Host(panel))
				{
					Find<Button>(panel, "buttonSDZQF").PerformClick();
				}
			},
			() =>
			{
				Form dlg = OpenForm("SDZQFForm");
				if (dlg == null) return false;
				GridView view = (GridView)Find<GridControl>(dlg, "gridControl1").MainView;
				Edit(view, Handle(view, "超始定额编号", "TX4-082"), "费率", 50m);
				Click(dlg, Find<Button>(dlg, "buttonOK"));
				return true;
			});

			Assert.Equal(9, Convert.ToInt32(Scalar("Select Count(*) From 水电蒸汽费表 Where 单项工程ID = " + m_nSPID)));
			Assert.Equal(50m, Convert.ToDecimal(Scalar("Select 费率 From 水电蒸汽费表 Where 超始定额编号 = 'TX4-082' And 单项工程ID = " + m_nSPID)));
		}
	}
}
