/*
 * Tests for the library editor that saves edits to a copied ration or material library.
 * KeepLibrary reads GYS.lib's bytes before a test and writes them back afterwards, even when the
 * test throws. RunEditor shows the editor modally on an STA thread, where a timer ticks every 100
 * ms. Each tick runs the current step, and a step that returns false is tried again on the next
 * tick. Once every step is done, or 60 seconds pass, the form is closed. The saved data is then
 * checked through Scalar, which opens its own connection to the library file.
 */
using System;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using NorvaNia;
using Xunit;

namespace brareria.Tests
{
    /// <summary>
    /// Part 003, library manager: the library editor the 系统工具 tree opens, driven on its
    /// own thread as a user drives it. The system libraries are read-only, so each test copies
    /// one, edits the copy and saves; GYS.lib beside the tests is put back afterwards.
    /// </summary>
    public class Part003LibTests
    {
        private static string LibFile
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "GYS.lib"); }
        }

        /// <summary>Runs the test body, then puts GYS.lib back as it was.</summary>
        private static void KeepLibrary(Action body)
        {
            // Read before the body runs, so the finally can restore the file whatever the test
            // did.
            byte[] saved = File.ReadAllBytes(LibFile);
            try { body(); }
            finally
            {
                // The ration connection is closed before the file is rewritten, so the bytes are
                // not put back under an open connection.
                Tool.CloseRationConnection();
                File.WriteAllBytes(LibFile, saved);
            }
        }

        /// <summary>
        /// Opens the editor as CfgMainCtrl does (modal, not in the taskbar) on an STA thread; a
        /// timer runs the steps, one per tick until each reports done, then closes it.
        /// </summary>
        private static void RunEditor(RationManagerForm.RationManagerTypeEnum type, params Func<Form, bool>[] steps)
        {
            Exception error = null;
            // Counts the completed steps. It ends at steps.Length on success, at steps.Length + 1
            // after an exception, and lower if the deadline closed the form.
            int step = 0;
            Thread t = new Thread(() =>
            {
                try
                {
                    Form form = new RationManagerForm(type);
                    form.ShowInTaskbar = false;
                    // Set before ShowDialog, so the 60 seconds cover all the steps together.
                    DateTime deadline = DateTime.Now.AddSeconds(60);
                    System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
                    timer.Interval = 100;
                    // Keeps a tick that arrives while a step is still running from starting the
                    // step again.
                    bool busy = false;
                    timer.Tick += (s, e) =>
                    {
                        if (busy) return;
                        busy = true;
                        try
                        {
                            // A step returning false stays current and is retried next tick; the
                            // second ration step, for example, waits until the copy is selected.
                            if (step < steps.Length && steps[step](form)) step++;
                            else if (step == steps.Length || DateTime.Now > deadline) form.Close();
                        }
                        catch (Exception ex) { if (error == null) error = ex; step = steps.Length + 1; form.Close(); }
                        finally { busy = false; }
                    };
                    timer.Start();
                    // Blocks until a tick closes the form; the timer's ticks arrive through this
                    // dialog's loop.
                    form.ShowDialog();
                    timer.Stop();
                    form.Dispose();
                }
                catch (Exception e) { if (error == null) error = e; }
            });
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
            t.Join();
            // Rethrown on the test thread, keeping the step's exception as the inner one.
            if (error != null) throw new Exception(error.Message, error);
            // If the deadline closed the form first, the message names the step that never
            // finished.
            Assert.True(step == steps.Length, "the editor stopped at step " + step);
        }

        private static T Find<T>(Control parent, string name) where T : Control
        {
            // First throws when no control has the name, failing the step at once.
            return (T)parent.Controls.Find(name, true).First();
        }

        private static DataView GridView(Control parent, string name)
        {
            // The grid's data source is cast to a DataView, so a step can read and edit the rows
            // directly.
            return (DataView)Find<DataGrid>(parent, name).DataSource;
        }

        /// <summary>Copies the selected (system) library to a new editable one named name.</summary>
        private static bool CopySelectedLibrary(Form f, string name)
        {
            ListView libs = Find<ListView>(f, "listViewLib");
            // An empty list means the libraries are not loaded yet; false makes the timer try
            // again.
            if (libs.Items.Count == 0) return false;
            Find<TextBox>(f, "textBoxLibName").Text = name;
            Find<Button>(f, "buttonCopy").PerformClick();
            return true;
        }

        private static object Scalar(string sql)
        {
            // A separate connection per query, disposed after the scalar is read.
            using (DbConnection conn = Tool.OleDbTool.CreateLibConnection(LibFile))
            {
                conn.Open();
                DbCommand cmd = conn.CreateCommand();
                cmd.CommandText = sql;
                return cmd.ExecuteScalar();
            }
        }

        [Fact]
        public void RationEditedInCopiedLibraryIsSavedWithItsAttachments()
        {
            KeepLibrary(() =>
            {
                RunEditor(RationManagerForm.RationManagerTypeEnum.人机具台班,
                    f => CopySelectedLibrary(f, "测试定额库"),
                    f =>
                    {
                        // The copy is selected; open 第二章 > 1 敷设埋式光缆 > 1 平原地区.
                        ListView libs = Find<ListView>(f, "listViewLib");
                        // Column 1 holds the library name; until the copy is the selected one, the
                        // step waits.
                        if (libs.SelectedItems.Count == 0 || libs.SelectedItems[0].SubItems[1].Text != "测试定额库") return false;
                        TreeView tree = Find<TreeView>(f, "treeViewRation");
                        tree.SelectedNode = tree.Nodes[0].Nodes[1].Nodes[0].Nodes[0];
                        return true;
                    },
                    f =>
                    {
                        DataView rations = GridView(f, "dataGridRation");
                        // The selected node holds two rations: TXL2-001 and one other.
                        Assert.Equal(2, rations.Count);
                        DataRowView first = rations[0];
                        Assert.Equal("TXL2-001", first["定额编号"]);
                        first["条目名称"] = "平原地区敷设埋式光缆(36芯以下,修改)";
                        first["技工工日"] = 11m;
                        // 参考新建 copies the current ration and its materials and machines.
                        Find<DataGrid>(f, "dataGridRation").CurrentRowIndex = 0;
                        Find<TextBox>(f, "textBoxNewCode").Text = "TXL2-003";
                        Find<Button>(f, "buttonAddBy").PerformClick();
                        // The copy adds a third row to the same view before the save.
                        Assert.Equal(3, rations.Count);
                        Find<Button>(f, "buttonSave").PerformClick();
                        return true;
                    });

                // Null here means the copy was never saved under its name.
                object lib = Scalar("Select ID From 定额库名表 Where 定额库名称='测试定额库'");
                Assert.NotNull(lib);
                Assert.Equal("平原地区敷设埋式光缆(36芯以下,修改)", Scalar("Select 条目名称 From 标准定额表 Where 定额库ID=" + lib + " And 定额编号='TXL2-001'"));
                Assert.Equal(11m, Convert.ToDecimal(Scalar("Select 技工工日 From 标准定额表 Where 定额库ID=" + lib + " And 定额编号='TXL2-001'")));
                // The new ration is a copy of the edited one.
                Assert.Equal(11m, Convert.ToDecimal(Scalar("Select 技工工日 From 标准定额表 Where 定额库ID=" + lib + " And 定额编号='TXL2-003'")));
                // The new ration carries its own material and machine rows: two materials and one
                // machine.
                Assert.Equal(2, Convert.ToInt32(Scalar("Select Count(*) From 定额材料表 Where 定额库ID=" + lib + " And 定额编号='TXL2-003'")));
                Assert.Equal(1, Convert.ToInt32(Scalar("Select Count(*) From 定额机械表 Where 定额库ID=" + lib + " And 定额编号='TXL2-003'")));
                // The copy has its own book tree; the system library is untouched.
                Assert.Equal(1, Convert.ToInt32(Scalar("Select Count(*) From 定额手册名表 Where 定额库ID=" + lib)));
                // Library ID 1 is the system library; its ration keeps the original name.
                Assert.Equal("平原地区敷设埋式光缆(36芯以下)", Scalar("Select 条目名称 From 标准定额表 Where 定额库ID=1 And 定额编号='TXL2-001'"));
            });
        }

        [Fact]
        public void MaterialEditedInCopiedLibraryIsSaved()
        {
            KeepLibrary(() =>
            {
                RunEditor(RationManagerForm.RationManagerTypeEnum.长线材料,
                    f =>
                    {
                        // The system library opens read-only.
                        if (Find<ListView>(f, "listViewLib").Items.Count == 0) return false;
                        // Before the copy, the system library's grid refuses edits.
                        Assert.False(GridView(f, "dataGridMain").AllowEdit);
                        return CopySelectedLibrary(f, "测试材料库");
                    },
                    f =>
                    {
                        DataView materials = GridView(f, "dataGridMain");
                        // Waits until the grid shows the editable copy.
                        if (!materials.AllowEdit) return false;
                        Assert.Equal(4, materials.Count);
                        // DataView.Find searches the view's sort key, so this relies on the view
                        // being sorted by 部标编码.
                        materials[materials.Find("CL-0001")]["本地价"] = 3.5m;
                        DataRowView added = materials.AddNew();
                        added["部标编码"] = "CL-0099";
                        added["名称"] = "塑料管";
                        added["单位"] = "米";
                        // EndEdit commits the new row to the table before Save reads it.
                        added.EndEdit();
                        Find<Button>(f, "buttonSave").PerformClick();
                        return true;
                    });

                object lib = Scalar("Select ID From 材料库名表 Where 名称='测试材料库'");
                Assert.Equal(3.5m, Convert.ToDecimal(Scalar("Select 本地价 From 标准材料表 Where 材料库ID=" + lib + " And 部标编码='CL-0001'")));
                Assert.Equal("塑料管", Scalar("Select 名称 From 标准材料表 Where 材料库ID=" + lib + " And 部标编码='CL-0099'"));
                // New materials take the library's ID and an adjustment factor of 1.
                Assert.Equal(1m, Convert.ToDecimal(Scalar("Select 调价系数 From 标准材料表 Where 材料库ID=" + lib + " And 部标编码='CL-0099'")));
                // The system library's price stays 3.2 while the copy now holds 3.5.
                Assert.Equal(3.2m, Convert.ToDecimal(Scalar("Select 本地价 From 标准材料表 Where 材料库ID=1 And 部标编码='CL-0001'")));
            });
        }
    }
}
