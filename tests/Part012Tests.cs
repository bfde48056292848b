using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using brareria.RenraTia;
using NorvaNia;
using Xunit;

namespace brareria.Tests
{
	/// <summary>
	/// Part 012: a single project exported to a new project file (导出单项工程) and that file's
	/// single project imported into another project file (导入单项工程), through the dialogs the
	/// menu commands open; and an old version's FoxPro tables imported into a single project. The
	/// dialogs are driven from a timer on their own thread.
	/// </summary>
	public class Part012Tests : IDisposable
	{
		readonly string m_strFolder = Path.Combine(Path.GetTempPath(), "Part012Tests-" + Guid.NewGuid().ToString("N"));

		public Part012Tests()
		{
			Directory.CreateDirectory(m_strFolder);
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

		static int Scalar(string sql)
		{
			return Convert.ToInt32(Tool.GetProjectCommand(sql).ExecuteScalar());
		}

		static int Insert(string sql)
		{
			Exec(sql);
			return Scalar("Select @@IDENTITY");
		}

		/// <summary>
		/// A single project with a ration in its segment, a main material in its material segment
		/// and a table-6 item; returns its 单项工程ID.
		/// </summary>
		static int AddSingleProject(string name)
		{
			int spID = Insert("Insert Into 单项工程基本信息表 (项目ID, 工程名称, 设计负责人, 编制人, 工程编号) Values (1, '" + name + "', '张三', '赵六', 'GC-01')");
			int segID = Insert("Insert Into 定额条目分段表 (单项工程ID, 序号, 描述) Values (" + spID + ", 1, '第一段')");
			Exec("Insert Into 标准定额输入表 (单项工程ID, 段ID, 定额编号, 定额名称, 单位, 计算数量, 技工工日) Values (" + spID + ", " + segID + ", 'TXL1-001', '光缆接续', '头', 12, 1.5)");
			int matSegID = Insert("Insert Into 单项工程材料分段表 (单项工程ID, 主要材料, 序号, 描述, 光缆类运杂费费率) Values (" + spID + ", 1, 1, '主材一段', 1.3)");
			Exec("Insert Into 材料数量表 (单项工程ID, 材料编号, 段ID, 主要材料, 材料名称, 单位, 总数量, 单价) Values (" + spID + ", 'CL-0001', " + matSegID + ", 1, '光缆', '米', 1000, 3.5)");
			Exec("Insert Into 单项工程表六数据项 (单项工程ID, 编号, 小型建筑物名称, 单位, 数量, 单价, 合价) Values (" + spID + ", 'JZ-001', '水泥人孔', '个', 2, 1500, 3000)");
			return spID;
		}

		/// <summary>
		/// Runs start on an STA thread while a timer works through the steps, one per tick until
		/// each reports done; forms still open after the last step (or after a minute) are closed.
		/// </summary>
		static void RunUi(Action start, params Func<bool>[] steps)
		{
			Exception error = null;
			int step = 0;
			Thread t = new Thread(() =>
			{
				try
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
								foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => !f.InvokeRequired).ToArray()) f.Close();
						}
						catch (Exception ex)
						{
							if (error == null) error = ex;
							step = steps.Length;
						}
						finally { busy = false; }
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
			Assert.True(step == steps.Length, "the dialogs did not go through every step (stopped at " + step + ")");
		}

		static Form TopForm(Func<Form, bool> match)
		{
			return Application.OpenForms.Cast<Form>().LastOrDefault(match);
		}

		static System.Collections.Generic.IEnumerable<T> All<T>(Control c) where T : Control
		{
			foreach (Control k in c.Controls)
			{
				if (k is T) yield return (T)k;
				foreach (T x in All<T>(k)) yield return x;
			}
		}

		/// <summary>
		/// A step that closes the message box ending a job, once it shows, and keeps its text (Mono's
		/// message box form holds it in msgbox_text).
		/// </summary>
		static Func<bool> CloseMessageBox(System.Collections.Generic.List<string> texts)
		{
			return () =>
			{
				Form box = TopForm(f => f.GetType().Name == "MessageBoxForm");
				if (box == null) return false;
				texts.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
				box.Close();
				return true;
			};
		}

		[Fact]
		public void SingleProject_ExportedToNewFile_ImportsIntoAnotherProjectWithItsRows()
		{
			// The source project with the single project to export.
			Tool.NewProject(Path.Combine(m_strFolder, "源工程.bud"));
			Exec("Insert Into 工程项目信息表 (建设项目名称) Values ('城区光缆网')");
			int srcID = AddSingleProject("光缆线路工程");

			// 导出单项工程 asks for the new file, copies the template beside the program there
			// and writes the single project into it.
			string exported = Path.Combine(m_strFolder, "导出.bud");
			var messages = new System.Collections.Generic.List<string>();
			RunUi(() => ProjectExporter.DoExport(srcID),
				() =>
				{
					Form d = TopForm(f => f.Modal && f.GetType().Name != "MessageBoxForm");
					if (d == null) return false;
					All<ComboBox>(d).Last(c => c.GetType() == typeof(ComboBox)).Text = exported;
					Button save = All<Button>(d).First(b => b.Text.Replace("&", "") == "Save");
					d.BeginInvoke(new MethodInvoker(save.PerformClick));
					return true;
				},
				CloseMessageBox(messages));
			Assert.Equal(new[] { "导出数据完成！" }, messages);
			messages.Clear();

			// The other project already holds a single project, so the imported rows get new IDs.
			Tool.NewProject(Path.Combine(m_strFolder, "目标工程.bud"));
			Exec("Insert Into 工程项目信息表 (建设项目名称) Values ('目标项目')");
			AddSingleProject("已有工程");

			// 导入单项工程 lists the single projects of the chosen file; 导入 copies the selected one.
			DialogResult result = DialogResult.None;
			int createdID = 0;
			RunUi(() =>
				{
					using (ProjectReadAndWriter prw = new ProjectReadAndWriter(exported))
					{
						result = prw.ShowDialog();
						createdID = prw.createdID;
					}
				},
				() =>
				{
					Form f = TopForm(x => x.Name == "ProjectReadAndWriter");
					if (f == null) return false;
					ListBox list = All<ListBox>(f).Single();
					Assert.Equal(new object[] { "光缆线路工程" }, list.Items.Cast<object>().ToArray());
					list.SelectedIndex = 0;
					Button import = All<Button>(f).Single(b => b.Name == "button1");
					f.BeginInvoke(new MethodInvoker(import.PerformClick));
					return true;
				},
				CloseMessageBox(messages));

			Assert.Equal(new[] { "导入数据完成！" }, messages);
			Assert.Equal(DialogResult.OK, result);
			Assert.Equal(2, Scalar("Select Count(*) From 单项工程基本信息表"));
			Assert.Equal(1, Scalar("Select Count(*) From 单项工程基本信息表 Where 单项工程ID = " + createdID + " And 工程名称 = '光缆线路工程' And 编制人 = '赵六'"));
			// The ration and the material point at the segments copied with them, not at the
			// segments of the single project already there.
			int segID = Scalar("Select ID From 定额条目分段表 Where 单项工程ID = " + createdID);
			Assert.Equal(segID, Scalar("Select 段ID From 标准定额输入表 Where 单项工程ID = " + createdID + " And 定额编号 = 'TXL1-001' And 计算数量 = 12"));
			int matSegID = Scalar("Select ID From 单项工程材料分段表 Where 单项工程ID = " + createdID + " And 描述 = '主材一段'");
			Assert.Equal(matSegID, Scalar("Select 段ID From 材料数量表 Where 单项工程ID = " + createdID + " And 材料编号 = 'CL-0001' And 总数量 = 1000"));
			Assert.Equal(1, Scalar("Select Count(*) From 单项工程表六数据项 Where 单项工程ID = " + createdID + " And 小型建筑物名称 = '水泥人孔' And 合价 = 3000"));
		}

		/// <summary>
		/// A FoxPro table of an old version: fields given as "NAME TYPE LENGTH [DECIMALS]" (C or N),
		/// one object[] per record.
		/// </summary>
		static void WriteDbf(string file, string[] fields, params object[][] records)
		{
			string[][] f = fields.Select(x => x.Split(' ')).ToArray();
			int recordLength = 1 + f.Sum(x => int.Parse(x[2]));
			MemoryStream ms = new MemoryStream();
			BinaryWriter w = new BinaryWriter(ms);
			w.Write(new byte[] { 0x03, 108, 1, 1 });
			w.Write(records.Length);
			w.Write((ushort)(32 + 32 * f.Length + 1));
			w.Write((ushort)recordLength);
			w.Write(new byte[17]);
			w.Write((byte)0x7A);	// code page 936
			w.Write(new byte[2]);
			foreach (string[] x in f)
			{
				byte[] name = new byte[11];
				Encoding.ASCII.GetBytes(x[0]).CopyTo(name, 0);
				w.Write(name);
				w.Write((byte)x[1][0]);
				w.Write(new byte[4]);
				w.Write((byte)int.Parse(x[2]));
				w.Write((byte)(x.Length > 3 ? int.Parse(x[3]) : 0));
				w.Write(new byte[14]);
			}
			w.Write((byte)0x0D);
			foreach (object[] r in records)
			{
				w.Write((byte)' ');
				for (int i = 0; i < f.Length; i++)
				{
					int length = int.Parse(f[i][2]);
					string text = Convert.ToString(r[i], System.Globalization.CultureInfo.InvariantCulture);
					w.Write(Encoding.GetEncoding(936).GetBytes(f[i][1] == "N" ? text.PadLeft(length) : text.PadRight(length - Encoding.GetEncoding(936).GetByteCount(text) + text.Length)));
				}
			}
			w.Write((byte)0x1A);
			File.WriteAllBytes(file, ms.ToArray());
		}

		/// <summary>
		/// 旧版数据导入: the 表三乙 machines and the 表四甲 installed devices of an old version's folder
		/// are read into the typed DatasetImport and written into the single project. The subtotal
		/// row and the segment no device uses are left out; the device points at its copied segment.
		/// </summary>
		[Fact]
		public void OldVersionTables_ImportIntoTheSingleProject()
		{
			Tool.NewProject(Path.Combine(m_strFolder, "工程.bud"));
			Tool.OpenRationConnection();
			int spID = AddSingleProject("光缆线路工程");
			string old = Path.Combine(m_strFolder, "旧版");
			Directory.CreateDirectory(old);
			WriteDbf(Path.Combine(old, "Oneprj.dbf"), new[] { "MC C 20" }, new object[] { "旧工程" });
			WriteDbf(Path.Combine(old, "Tab3y.dbf"), new[] { "XH N 4", "BH C 10", "XMMC C 20", "JXMC C 20", "DW C 4", "SL N 10 2", "TBSL N 10 2", "DJ N 10 2", "ZTBSL N 10 2", "HJ N 12 2", "BZ C 10" },
				new object[] { 1, "TXL5-001", "光缆接续", "光缆接续车", "台班", 2m, 0.5m, 242m, 1m, 242m, "" });
			string[] device = { "BH C 10", "MC C 20", "GC C 10", "DW C 4", "SL N 10 2", "DJ N 10 2", "HJ N 12 2", "BZ C 10", "SEG N 4" };
			WriteDbf(Path.Combine(old, "Tab41.dbf"), device,
				new object[] { "SB-0001", "光端机", "SDH", "套", 1m, 150000m, 150000m, "", 3 },
				new object[] { "", "小计", "", "", 0m, 0m, 150000m, "", 3 });
			string[] segment = { "SEGNO N 4", "SEGDESC C 20", "SEGYHFL C 10", "SEGGXSXFL N 8 2", "SEGYZFL N 8 2", "SEGCGBGFL N 8 2", "SEGYSBXFL N 8 2", "SEGBZF N 8 2" };
			WriteDbf(Path.Combine(old, "tab41qf.dbf"), segment,
				new object[] { 3, "机房段", "1", 1m, 0.8m, 0.5m, 0.1m, 0m },
				new object[] { 4, "未用段", "1", 1m, 0.8m, 0.5m, 0.1m, 0m });

			ImportOldVersion import = new ImportOldVersion(spID);
			StringBuilder log = new StringBuilder();
			import.OnInfoChanged += (s, e) => log.AppendLine(e.Info);
			import.OnInfoEnded += (s, e) => { };
			bool ok = false;
			RunUi(() =>
			{
				Assert.True(import.CheckValidPath(old));
				import.Open(old);
				import.SetInfo(new ArrayList { TREEITEMDATA.项目树三乙数据项, TREEITEMDATA.项目树需安装设备数据项 }, true);
				ok = import.DoImport();
			});

			Assert.True(ok, log.ToString());
			Assert.Equal(1, Scalar("Select Count(*) From 机械数量表 Where 单项工程ID = " + spID + " And 机械名称 = '光缆接续车' And 计算数量 = 2 And 单价 = 242"));
			Assert.Equal(1, Scalar("Select Count(*) From 设备数量表 Where 单项工程ID = " + spID));
			int segID = Scalar("Select ID From 单项工程设备分段表 Where 单项工程ID = " + spID + " And 描述 = '机房段'");
			Assert.Equal(0, Scalar("Select Count(*) From 单项工程设备分段表 Where 描述 = '未用段'"));
			Assert.Equal(segID, Scalar("Select 段ID From 设备数量表 Where 单项工程ID = " + spID + " And 部标编码 = 'SB-0001' And 合价 = 150000"));
		}
	}
}
