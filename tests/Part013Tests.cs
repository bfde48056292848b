using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using ExportExcelTable;
using Xunit;

namespace brareria.Tests
{
    /// <summary>
    /// Part 013: the Excel and Word exports of a single project, the 编制说明 document
    /// and the survey/design fee. The dialogs are driven the way a user does it, from a timer on the
    /// dialog's own thread.
    /// </summary>
    public class Part013Tests
    {
        // ---- fixture: a project file with the tables the jobs read ----

        /// <summary>A project file holding one construction project and one single project (ID 1).</summary>
        private static string NewProject(string dir)
        {
            string file = Path.Combine(dir, "test.bud");
            File.WriteAllBytes(file, new byte[0]);
            using (DbConnection conn = Open(file))
            {
                Exec(conn, "Create Table 工程项目信息表 (项目ID int Primary Key, 建设项目名称 varchar(100), 设计单位 varchar(100), 编制单位 varchar(100), 建设单位 varchar(100), 设计负责名称 varchar(50))");
                Exec(conn, "Create Table 单项工程基本信息表 (单项工程ID int Primary Key, 项目ID int, 工程名称 varchar(100), 设计负责人 varchar(50), 设计人 varchar(50), 审核人 varchar(50), 审核人概预算证号 varchar(50), 编制人 varchar(50), 编制人概预算证号 varchar(50), 工程编号 varchar(50), 设计编号 varchar(50), 编制日期 datetime)");
                Exec(conn, "Insert Into 工程项目信息表 Values (1, '城区光缆网', '某设计院', '某设计院', '某电信公司', '设计负责人')");
                Exec(conn, "Insert Into 单项工程基本信息表 Values (1, 1, '光缆线路工程', '张三', '李四', '王五', 'S-001', '赵六', 'B-002', 'GC-01', 'SJ-01', '2008-05-01')");
            }
            return file;
        }

        /// <summary>A connection to the file, as the program's connections are made.</summary>
        private static DbConnection Open(string file)
        {
            var conn = NorvaNia.Tool.OleDbTool.CreateLibConnection(file);
            conn.Open();
            return conn;
        }

        private static void Exec(DbConnection conn, string sql)
        {
            DbCommand cmd = conn.CreateCommand();
            cmd.CommandText = sql;
            cmd.ExecuteNonQuery();
        }

        /// <summary>表一显示表, the table one rows the exports read, in the project file.</summary>
        private static void CreateTableOneDisplay(DbConnection conn)
        {
            Exec(conn, "Create Table 表一显示表 (ID int Primary Key, 单项工程ID int, 序号 varchar(10), 概预算表编号 varchar(20), 工程或费用名称 varchar(100), 建筑工程 varchar(20), 需安设备 varchar(20), 安装工程 varchar(20), 不需安装设备工器具 varchar(20), 其他费用 varchar(20), 预备费 varchar(20), 人民币总价 varchar(20), 外币总价 varchar(20), 空行 int)");
        }

        private static string TempDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "p013-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        // ---- driving modal dialogs: each step runs on a timer tick until it reports done ----

        /// <summary>
        /// Runs start on a UI thread while a timer works through the steps, one per tick until each
        /// reports done. A dialog still open after the last step (or after a minute) is closed.
        /// Returns the names of the forms seen open.
        /// </summary>
        private static HashSet<string> RunUi(Action start, params Func<bool>[] steps)
        {
            Exception error = null;
            HashSet<string> seen = new HashSet<string>();
            Thread t = new Thread(() =>
            {
                try
                {
                    int step = 0;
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
                            foreach (Form f in Application.OpenForms) seen.Add(f.Name);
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
                    if (error == null)
                        Assert.True(step == steps.Length, "the dialog did not go through every step (stopped at " + step + ")");
                }
                catch (Exception e) { if (error == null) error = e; }
            });
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
            t.Join();
            if (error != null) throw new Exception(error.Message, error);
            return seen;
        }

        private static Form OpenForm(string name)
        {
            return Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Name == name);
        }

        private static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        private static IEnumerable<T> All<T>(Control c) where T : Control
        {
            foreach (Control k in c.Controls)
            {
                if (k is T) yield return (T)k;
                foreach (T x in All<T>(k)) yield return x;
            }
        }

        /// <summary>Clicks a button after the tick has returned, so a dialog it opens does not nest in the tick.</summary>
        private static void Click(Form form, Button button)
        {
            form.BeginInvoke(new MethodInvoker(button.PerformClick));
        }

        // ---- 单项工程转EXCEL ----

        private static Dictionary<string, string> ReadSheet(string file, string sheet)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(file);
            Dictionary<string, string> cells = new Dictionary<string, string>();
            foreach (XmlElement c in doc.SelectNodes("/workbook/sheet[@name='" + sheet + "']/cell"))
                cells[c.GetAttribute("ref")] = c.InnerText;
            return cells;
        }

        /// <summary>
        /// Exports one table through the export dialog. The menu command begins with the key check;
        /// the run starts behind it, with the exporter the command would have made.
        /// </summary>
        private static void ExportToExcel(CExportExcelTable exporter, string outFile, string table)
        {
            bool result = false;
            RunUi(() => result = exporter.DoExportExcel(null),
                () =>
                {
                    Form f = OpenForm("frmExportToExcel");
                    if (f == null) return false;
                    foreach (ListViewItem item in Find<ListView>(f, "listMain").Items)
                        item.Checked = item.Text == table;
                    Find<TextBox>(f, "textBoxFileName").Text = outFile;
                    Click(f, Find<Button>(f, "btnExport"));
                    return true;
                },
                () =>
                {
                    Form f = OpenForm("frmExportToExcel");
                    ListViewItem done = Find<ListView>(f, "listMain").Items.Cast<ListViewItem>().First(i => i.Text == table);
                    if (done.SubItems[1].Text != "完成！" || !File.Exists(outFile)) return false;
                    f.Close();
                    return true;
                });
            Assert.True(result, exporter.LastError);
        }

        [Fact]
        public void ExcelExportOfSingleProjectWritesTableOneValues()
        {
            string dir = TempDir();
            string outFile = Path.Combine(dir, "光缆线路工程.xls");
            using (var conn = NorvaNia.Tool.OleDbTool.CreateLibConnection(NewProject(dir)))
            {
                conn.Open();
                CreateTableOneDisplay(conn);
                Exec(conn, "Insert Into 表一显示表 Values (1, 1, '1', 'TXL-2', '建筑安装工程费', '', '', '12345.60', '', '', '', '12345.60', '', 0)");
                Exec(conn, "Insert Into 表一显示表 Values (2, 1, '', '', '', '', '', '', '', '', '', '', '', 1)");
                Exec(conn, "Insert Into 表一显示表 Values (3, 1, '2', 'TXL-5甲', '工程建设其他费', '', '', '', '', '800.00', '', '800.00', '', 0)");
                Exec(conn, "Create Table 单项工程表一控制信息表 (单项工程ID int, 合计价格计算到元 int)");
                Exec(conn, "Insert Into 单项工程表一控制信息表 Values (1, 1)");

                ExportToExcel(new CExportExcelTable(conn, 1), outFile, "表一");
            }

            Dictionary<string, string> table1Cells = ReadSheet(outFile, "表一");
            Assert.Equal("=\"1\"", table1Cells["B14"]);
            Assert.Equal("=\"TXL-2\"", table1Cells["C14"]);
            Assert.Equal("=\"建筑安装工程费\"", table1Cells["F14"]);
            Assert.Equal("=\"12345.60\"", table1Cells["L14"]);
            Assert.Equal("=\"12345.60\"", table1Cells["P14"]);
            // The blank separator row (空行=1) is left out, so the next fee takes the next line.
            Assert.Equal("=\"工程建设其他费\"", table1Cells["F15"]);
            Assert.Equal("=\"800.00\"", table1Cells["N15"]);
            Assert.Equal("(元)", table1Cells["P12"]);

            Dictionary<string, string> info = ReadSheet(outFile, "公共信息");
            Assert.Equal("=\"光缆线路工程\"", info["C6"]);
            Assert.Equal("=\"赵六\"", info["C10"]);
            Assert.Equal("=\"城区光缆网\"", info["C5"]);
        }

        /// <summary>
        /// 表二 names its two added items (增项一, 增项二) as the project's 表二 control row calls them.
        /// </summary>
        [Fact]
        public void ExcelExportOfTableTwoNamesBothAddedItems()
        {
            string dir = TempDir();
            string outFile = Path.Combine(dir, "光缆线路工程.xls");
            using (var conn = NorvaNia.Tool.OleDbTool.CreateLibConnection(NewProject(dir)))
            {
                conn.Open();
                // 表二 is read by row position up to its 26th row, and the added items by fee name.
                Exec(conn, "Create Table 表二显示表 (ID int Primary Key, 单项工程ID int, 费用名称 varchar(100), 依据和计算方法 varchar(100), 技工费 varchar(20), 普工费 varchar(20), 合计 varchar(20))");
                for (int i = 1; i <= 40; i++)
                    Exec(conn, string.Format("Insert Into 表二显示表 Values ({0}, 1, '{1}', '', '', '', '')", i, i == 38 ? "增项一" : i == 39 ? "增项二" : ""));
                Exec(conn, "Create Table 单项工程表二控制信息表 (单项工程ID int, 有增项一 int, 有增项二 int, 增项一名称 varchar(50), 增项二名称 varchar(50))");
                Exec(conn, "Insert Into 单项工程表二控制信息表 Values (1, 1, 1, '青苗补偿', '线路迁改')");

                ExportToExcel(new CExportExcelTable(conn, 1), outFile, "表二");
            }

            Dictionary<string, string> table2Cells = ReadSheet(outFile, "表二");
            Assert.Equal("青苗补偿", table2Cells["O21"]);
            Assert.Equal("线路迁改", table2Cells["O22"]);
        }

        [Fact]
        public void ExcelExportMenuEntryStopsAtTheKeyCheck()
        {
            string dir = TempDir();
            using (var conn = NorvaNia.Tool.OleDbTool.CreateLibConnection(NewProject(dir)))
            {
                conn.Open();
                HashSet<string> seen = RunUi(() => CExportExcelTable.ExportExcel(conn, 1));
                Assert.Empty(seen);
                Assert.Empty(Directory.GetFiles(dir, "*.xls"));
            }
        }

        // ---- 单项工程转WORD ----

        [Fact]
        public void WordExportOfSingleProjectWritesTableOneValues()
        {
            string dir = TempDir();
            string outFile = Path.Combine(dir, "光缆线路工程.doc");
            using (var conn = NorvaNia.Tool.OleDbTool.CreateLibConnection(NewProject(dir)))
            {
                conn.Open();
                CreateTableOneDisplay(conn);
                Exec(conn, "Insert Into 表一显示表 Values (1, 1, '1', 'TXL-2', '建筑安装工程费', '', '', '12,345.60', '', '', '', '12,345.60', '', 0)");
                // 表二 is read by row position: 53 rows, the eighth (材料费) with a total.
                Exec(conn, "Create Table 表二显示表 (ID int Primary Key, 单项工程ID int, 费用名称 varchar(100), 依据和计算方法 varchar(100), 技工费 varchar(20), 普工费 varchar(20), 合计 varchar(20))");
                for (int i = 1; i <= 53; i++)
                    Exec(conn, string.Format("Insert Into 表二显示表 Values ({0}, 1, '', '', '', '', '{1}')", i, i == 8 ? "22,000.00" : ""));

                // The menu command begins with the key check; the run starts behind it, with the
                // exporter the command would have made. ExportOffice.exe writes the document.
                CExportWordDoc exporter = new CExportWordDoc(conn, 1);
                bool result = false;
                Form owner = null;
                RunUi(() =>
                    {
                        owner = new Form();
                        owner.Show();
                        result = exporter.DoExportWord(null);
                        owner.Close();
                    },
                    () =>
                    {
                        Form f = OpenForm("frmExportToWord");
                        if (f == null) return false;
                        // The export refreshes the dialog's owner, the main window.
                        f.Owner = owner;
                        foreach (ListViewItem item in Find<ListView>(f, "listMain").Items)
                            item.Checked = item.Text == "表一" || item.Text == "表二";
                        Find<TextBox>(f, "textBoxFileName").Text = outFile;
                        Click(f, Find<Button>(f, "btnExport"));
                        return true;
                    },
                    () =>
                    {
                        Form f = OpenForm("frmExportToWord");
                        ProgressBar bar = Find<ProgressBar>(f, "progressBar1");
                        if (bar.Value != bar.Maximum) return false;
                        f.Close();
                        return true;
                    });
                Assert.True(result, exporter.LastError);
            }

            XmlDocument doc = new XmlDocument();
            doc.Load(outFile);
            List<string> cells = doc.SelectNodes("/document/table[1]/row/cell").Cast<XmlElement>().Select(c => c.InnerText).ToList();
            Assert.Equal(2, doc.SelectNodes("/document/table").Count);
            Assert.Contains("光缆线路工程", cells);
            Assert.Contains("赵六", cells);
            Assert.Contains("TXL-2", cells);
            Assert.Contains("建筑安装工程费", cells);
            Assert.Contains("12345.60", cells);
            // 表二: the total stands in its row's 合计 cell, after 费用名称, 依据和计算方法, 技工费 and 普工费;
            // the footer's label is the project's 设计负责名称, then the designer.
            List<List<string>> table2 = doc.SelectNodes("/document/table[2]/row").Cast<XmlElement>()
                .Select(r => r.SelectNodes("cell").Cast<XmlElement>().Select(c => c.InnerText).ToList()).ToList();
            List<string> material = table2.Single(r => r.Contains("材料费"));
            Assert.Equal("22000.00", material[material.IndexOf("材料费") + 4]);
            List<string> footer = table2.Last();
            Assert.Equal("张三", footer[footer.IndexOf("设计负责人:") + 1]);
        }

        // ---- 编制说明 ----

        [Fact]
        public void WeaveDescriptionExportWritesTheProjectTextsIntoTheDocument()
        {
            // The document library Document.lib and the template 编制说明.doc are the ones shipped beside the program.
            string soft = Utility.SoftPath + "\\";
            string dir = TempDir();
            string outFile = Path.Combine(dir, "编制说明.doc");
            DataTable shown = null;
            try
            {
                using (var conn = NorvaNia.Tool.OleDbTool.CreateLibConnection(NewProject(dir)))
                {
                    conn.Open();
                    CExportWeaveDesc desc = new CExportWeaveDesc(conn, 1);
                    bool result = false;
                    RunUi(() => result = desc.DoExportWord(),
                        () =>
                        {
                            Form f = OpenForm("frmWeaveDescDlg");
                            if (f == null) return false;
                            shown = (DataTable)Find<DataGrid>(f, "dataGridMain").DataSource;
                            Click(f, Find<Button>(f, "btnExportWord"));
                            return true;
                        },
                        () =>
                        {
                            // The file dialog of the export: type the target and save.
                            Form d = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Name != "frmWeaveDescDlg");
                            if (d == null) return false;
                            All<ComboBox>(d).Last(c => c.GetType() == typeof(ComboBox)).Text = outFile;
                            // The dialog closes itself once the document is written.
                            Click(d, All<Button>(d).First(b => b.Text.Replace("&", "") == "Save"));
                            return true;
                        });
                    Assert.True(result, desc.LastError);
                    Assert.Equal("光缆线路工程", shown.Select("内部编号='工程名称'")[0]["替换后文字"]);
                }
                string[] handOver = File.ReadAllLines(soft + "bgcjx.txt", Encoding.Default);
                Assert.Equal(outFile, handOver[0]);
                Assert.Contains("[工程名称]=光缆线路工程", handOver);
                Assert.Contains("[编制人01]=赵六", handOver);
                Assert.Contains("[建设单位]=某电信公司", handOver);
                // ExportOffice.exe has replaced the texts in the copy of the template.
                string written = File.ReadAllText(outFile);
                Assert.Contains("<p>建设单位：某电信公司</p>", written);
                Assert.Contains("<p>编制人：赵六（证书号：", written);
                Assert.DoesNotContain("[工程名称]", written);
            }
            finally
            {
                File.Delete(soft + "bgcjx.txt");
            }
        }

        // ---- 勘察设计费 ----

        [Fact]
        public void DesignFeeIsComputedFromTheFeeBaseAndKeptWithTheProject()
        {
            string dir = TempDir();
            using (var conn = NorvaNia.Tool.OleDbTool.CreateLibConnection(NewProject(dir)))
            {
                conn.Open();
                CReconnAndDesignFeeCalc calc = new CReconnAndDesignFeeCalc(conn, 1);
                bool accepted = false;
                RunUi(() => accepted = calc.DoOpenDlg(),
                    () =>
                    {
                        Form f = OpenForm("frmKCSJFCalc");
                        if (f == null) return false;
                        Find<NumericUpDown>(f, "numKCF").Value = 50000m;
                        // 2000 万元 lies between 1000 (38.8 万元) and 3000 (103.8 万元) in the fee
                        // table: 38.8 + 1000 / 2000 × 65 = 71.3 万元.
                        Find<NumericUpDown>(f, "numJFE").Value = 20000000m;
                        Find<ComboBox>(f, "cmbComplex").SelectedIndex = 1;
                        Assert.Equal("713,000.00", Find<TextBox>(f, "txtSJF").Text);
                        Click(f, Find<Button>(f, "btnOK"));
                        return true;
                    });
                Assert.True(accepted);
                Assert.Equal(763000.00m, calc.ReconnAndDesignFee);
                // A new calculator reads the kept value from the project.
                Assert.Equal(763000.00m, new CReconnAndDesignFeeCalc(conn, 1).ReconnAndDesignFee);
            }
        }

        [Fact]
        public void DesignFeeFollowsTheComplexityOfTheWork()
        {
            string dir = TempDir();
            using (var conn = NorvaNia.Tool.OleDbTool.CreateLibConnection(NewProject(dir)))
            {
                conn.Open();
                CReconnAndDesignFeeCalc calc = new CReconnAndDesignFeeCalc(conn, 1);
                RunUi(() => calc.DoOpenDlg(),
                    () =>
                    {
                        Form f = OpenForm("frmKCSJFCalc");
                        if (f == null) return false;
                        // Below 200 万元 the base is 4.5% of the fee base: 1 000 000 × 4.5% = 45 000;
                        // 复杂 (Ⅲ级) raises it by 1.15, and a float of −10% lowers it.
                        Find<NumericUpDown>(f, "numJFE").Value = 1000000m;
                        Find<ComboBox>(f, "cmbComplex").SelectedIndex = 2;
                        Find<NumericUpDown>(f, "numFDFD").Value = -10m;
                        Click(f, Find<Button>(f, "btnOK"));
                        return true;
                    });
                Assert.Equal(46575.00m, calc.ReconnAndDesignFee);
            }
        }
    }
}
