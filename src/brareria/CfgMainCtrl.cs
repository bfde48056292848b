/*
 * Builds a maintenance panel with a TreeView of command names under one root on the left and a
 * host panel on the right. CfgMainCtrl_Load_1 fills the root with a command list chosen from the
 * application type and global flags, then expands it, and every later collapse is cancelled.
 * Selecting a node, by click or through DoCommand, raises AfterSelect. OnCmdTreeSelected then asks
 * ActiveCmd for a new object for that node's text. It runs a file dialog, shows and disposes a
 * modal form, or docks a control in panel1. Node texts in the loader and case labels in ActiveCmd
 * must match exactly for a command to do anything.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data.OleDb;
using brareria.ProjGuid;
using brareria.VelvaFen;
using brareria.ResExt;
using NorvaNia;

namespace brareria
{
    /// <summary>
    /// Maintenance panel: a tree of command names on the left; selecting a node opens the matching
    /// editor as a modal form or docks it in the right panel.
    /// </summary>
    public class CfgMainCtrl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Holds panel1, the splitter and the tree. WinForms docks children from the last in the
        /// collection back, so the tree takes the left edge first, the splitter sits beside it and
        /// panel1 fills the rest.
        /// </summary>
        private System.Windows.Forms.Panel planPanel;
        /// <summary>
        /// Public, so code outside this control can reach the tree; its node texts serve as the
        /// command keys for ActiveCmd and DoCommand.
        /// </summary>
        public System.Windows.Forms.TreeView cmdTreeView;
        private System.Windows.Forms.Splitter planPanelSplitter;
        /// <summary>
        /// Right-hand host for a non-Form Control returned by ActiveCmd; OnCmdTreeSelected clears
        /// it on every selection.
        /// </summary>
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// Supplies the node icons; the image indices given to each TreeNode in the loader index
        /// into this list, whose images come from the resource stream.
        /// </summary>
        private System.Windows.Forms.ImageList imageList1;
        /// <summary>
        /// Owns imageList1 and is disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;

        public CfgMainCtrl()
        {
            // Only builds the controls and the empty root; the command nodes are added later by
            // the Load handler.
            InitializeComponent();
        }

        /// <summary>
        /// The components container is disposed only on an explicit Dispose, not from the finalizer
        /// path; the base call then releases the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the panels, splitter, tree and image list, wires KeyDown, AfterSelect and
        /// BeforeCollapse on the tree plus this control's Load event, and creates the single root
        /// node that the loader fills.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(brareria.CfgMainCtrl));
            this.planPanel = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.planPanelSplitter = new System.Windows.Forms.Splitter();
            this.cmdTreeView = new System.Windows.Forms.TreeView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.planPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // planPanel
            // 
            this.planPanel.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                    this.panel1,
                                                                                    this.planPanelSplitter,
                                                                                    this.cmdTreeView});
            this.planPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.planPanel.Name = "planPanel";
            this.planPanel.Size = new System.Drawing.Size(728, 520);
            this.planPanel.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(183, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(545, 520);
            this.panel1.TabIndex = 2;
            // 
            // planPanelSplitter
            // 
            this.planPanelSplitter.Location = new System.Drawing.Point(180, 0);
            this.planPanelSplitter.Name = "planPanelSplitter";
            this.planPanelSplitter.Size = new System.Drawing.Size(3, 520);
            this.planPanelSplitter.TabIndex = 1;
            this.planPanelSplitter.TabStop = false;
            // 
            // cmdTreeView
            // 
            this.cmdTreeView.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdTreeView.Dock = System.Windows.Forms.DockStyle.Left;
            this.cmdTreeView.HideSelection = false;
            this.cmdTreeView.HotTracking = true;
            this.cmdTreeView.ImageList = this.imageList1;
            this.cmdTreeView.ItemHeight = 25;
            this.cmdTreeView.Name = "cmdTreeView";
            this.cmdTreeView.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
                                                                                    new System.Windows.Forms.TreeNode("系统维护", 0, 0)});
            this.cmdTreeView.Size = new System.Drawing.Size(180, 520);
            this.cmdTreeView.TabIndex = 0;
            this.cmdTreeView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmdTreeView_KeyDown);
            this.cmdTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.OnCmdTreeSelected);
            this.cmdTreeView.BeforeCollapse += new System.Windows.Forms.TreeViewCancelEventHandler(this.cmdTreeView_BeforeCollapse);
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // CfgMainCtrl
            // 
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.planPanel});
            this.Name = "CfgMainCtrl";
            this.Size = new System.Drawing.Size(728, 520);
            this.Load += new System.EventHandler(this.CfgMainCtrl_Load_1);
            this.planPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Depth-first search below node1 for the first node whose text equals strCmd; node1 itself
        /// is not compared, so callers check it separately.
        /// </summary>
        private TreeNode FindCommandNode(TreeNode node1, string strCmd)
        {
            TreeNode node = null;
            if (node1.Nodes.Count>0)
            {
                // The search is pre-order: each child is compared before its own subtree is
                // searched, and earlier siblings come first, so with duplicate texts the first
                // node in that order wins.
                foreach (TreeNode nd in node1.Nodes)
                {
                    if (nd.Text.Equals(strCmd))
                    {
                        return nd;
                    }
                    node = FindCommandNode(nd, strCmd);
                    if (node != null)
                    {
                        return node;
                    }
                }
            }
            // Reached for a leaf or when no descendant matches; callers treat null as not found.
            return null;
        }

        /// <summary>
        /// Selecting the found node raises AfterSelect, which runs the command just as a click
        /// would; an unknown name does nothing.
        /// </summary>
        public void DoCommand(string strCmd)
        {
            // The menu names the library editors 定额库维护/材料库编辑/机械库编辑/设备库编辑; their
            // nodes are the …管理 ones.
            switch (strCmd)
            {
                // Example: DoCommand("材料库编辑") becomes "材料库管理" here, and the search below then
                // finds that node under the root.
                case "定额库维护": strCmd = "定额库管理"; break;
                case "材料库编辑": strCmd = "材料库管理"; break;
                case "机械库编辑": strCmd = "机械库管理"; break;
                case "设备库编辑": strCmd = "设备库管理"; break;
            }
            // Each top-level node is compared first and then searched below; the loader adds
            // commands only under the single root, whose own text runs no command.
            TreeNode node = null;
            foreach (TreeNode nd in this.cmdTreeView.Nodes)
            {
                if (nd.Text.Equals(strCmd))
                {
                    node = nd;
                    break;
                }
                node = FindCommandNode(nd, strCmd);
                if (node != null)
                {
                    break;
                }
            }
            if (node != null)
            {
                // If the node is already selected, no AfterSelect is raised and nothing runs; the
                // handler clears the selection after dialogs and forms, but a docked control's
                // node stays selected.
                this.cmdTreeView.SelectedNode = node;
            }
        }

        /// <summary>
        /// Maps a tree node's text to a new editor instance, so the case labels must stay identical
        /// to the node texts added at load. Returns null for any text with no case, such as the
        /// root node.
        /// </summary>
        private object ActiveCmd(string strCmd)
        {
            // Stays null when no case matches, and the caller then shows nothing.
            object o = null;
            // This application type gets its own smaller command set and a different template
            // editor; commands missing from it return null.
            if (ApplicationSettings.TheSettings.GysAppTypeName.Equals("长线大修"))
            {
                // Compared with the general switch below, this set has no 自动升级定额库, 仪器仪表库管理,
                // 打印控制编辑, 导入3.0版库文件 or 引进工程费率库维护 case, and 工程模板 builds GuideEditForm2 instead of
                // GuideEditForm.
                switch (strCmd)
                {
                    case "定额库管理":
                        // In both branches the four library commands share RationManagerForm and
                        // differ only in the enum member passed: 人机具台班 for 定额库管理 and the 长线
                        // members for the other three.
                        o = new RationManagerForm(RationManagerForm.RationManagerTypeEnum.人机具台班);
                        break;

                    case "材料库管理":
                        o = new RationManagerForm(RationManagerForm.RationManagerTypeEnum.长线材料);
                        break;

                    case "机械库管理":
                        o = new RationManagerForm(RationManagerForm.RationManagerTypeEnum.长线机械);
                        break;

                    case "设备库管理":
                        o = new RationManagerForm(RationManagerForm.RationManagerTypeEnum.长线设备);
                        break;

                    case "设计人员":
                        o = new DesignerEdit();
                        break;

                    case "建设单位":
                        o = new ConstructorEdit();
                        break;

                    case "工程费率库":
                        o = new CfgSysFeeForm();
                        break;

                    case "工程模板":
                        o = new ProjGuid.GuideEditForm2();
                        break;

                    case "导入系统库":
                        o = new ImportForm();
                        break;

                    case "导入模板":
                        // A bare file dialog marks this command for special handling by the
                        // selection handler instead of being shown as a form.
                        o = new OpenFileDialog();
                        break;

                    case "定额显示方案设置":
                        o = new BudgetSelectDlg();
                        break;

                    case "材料显示方案设置":
                        o = new 材料显示方案Form();
                        break;

                    case "计量单位管理":
                        o = new UnitManager();
                        break;

                    case "货币管理":
                        o = new MoneyExchangeRate();
                        break;

                    case "拆扩更系数维护":
                        o = new 新拆更扩系数Form();
                        break;

                    case "概预算表格简称维护":
                        o = new 表格简称维护Form();
                        break;

                    case "材料去向名称维护":
                        o = new 材料去向维护Form();
                        break;
                }
                // Returning here keeps this application type from ever reaching the general
                // switch.
                return o;
            }
            switch (strCmd)
            {
                case "自动升级定额库":
                    o = new AutoUpgradeLibForm();
                    break;

                case "定额库管理":
                    o = new RationManagerForm(RationManagerForm.RationManagerTypeEnum.人机具台班);
                    break;

                case "材料库管理":
                    o = new RationManagerForm(RationManagerForm.RationManagerTypeEnum.长线材料);
                    break;

                case "机械库管理":
                    o = new RationManagerForm(RationManagerForm.RationManagerTypeEnum.长线机械);
                    break;

                case "设备库管理":
                    o = new RationManagerForm(RationManagerForm.RationManagerTypeEnum.长线设备);
                    break;

                case "仪器仪表库管理":
                    // The instrument library uses LibEditForm instead of RationManagerForm, with
                    // the 长线仪表 member, a fixed caption and the other arguments passed as shown.
                    o = new LibEditForm(RationManagerForm.RationManagerTypeEnum.长线仪表, 1, true, "编辑仪器仪表库:标准仪器仪表库");
                    break;

                case "设计人员":
                    o = new DesignerEdit();
                    break;

                case "建设单位":
                    o = new ConstructorEdit();
                    break;

                case "工程费率库":
                    o = new CfgSysFeeForm();
                    break;

                case "工程模板":
                    o = new ProjGuid.GuideEditForm();
                    break;

                case "导入系统库":
                    o = new ImportForm();
                    break;

                case "导入模板":
                    // As in the branch above, the dialog is only a marker; OnCmdTreeSelected sets
                    // its options and shows it.
                    o = new OpenFileDialog();
                    break;

                case "打印控制编辑":
                    o = new PrintControlEdit();
                    break;

                case "定额显示方案设置":
                    o = new BudgetSelectDlg();
                    break;

                case "材料显示方案设置":
                    o = new 材料显示方案Form();
                    break;

                case "计量单位管理":
                    o = new UnitManager();
                    break;

                case "货币管理":
                    o = new MoneyExchangeRate();
                    break;

                case "导入3.0版库文件":
                    o = new Dlg_ImportOldRationLib();
                    break;

                case "引进工程费率库维护":
                    o = new Maintain引进工程费率库Form();
                    break;

                case "拆扩更系数维护":
                    o = new 新拆更扩系数Form();
                    break;

                case "概预算表格简称维护":
                    o = new 表格简称维护Form();
                    break;

                case "材料去向名称维护":
                    o = new 材料去向维护Form();
                    break;
            }
            // Every call builds a fresh instance, so a form that the caller shows and disposes is
            // never reused.
            return o;
        }

        /// <summary>
        /// Checks the returned object in a fixed order: OpenFileDialog first, then Form, then
        /// anything else as a Control.
        /// </summary>
        private void OnCmdTreeSelected(object sender, TreeViewEventArgs e)
        {
            try
            {
                // Any previously docked editor is removed before the new one is shown, so the
                // right panel holds at most one control.
                this.panel1.Controls.Clear();
                object obj2 = ActiveCmd(this.cmdTreeView.SelectedNode.Text);
                if (obj2 != null)
                {
                    if (obj2 is OpenFileDialog)
                    {
                        OpenFileDialog dialog = (OpenFileDialog) obj2;
                        dialog.DefaultExt = Tool.ProjectFileExt;
                        dialog.Filter = "概预算系统文件(*.lib)|*.lib";
                        dialog.ReadOnlyChecked = true;
                        // With CheckFileExists the dialog rejects names of missing files, so
                        // FileName names an existing file whenever OK is returned.
                        dialog.CheckFileExists = true;
                        dialog.Multiselect = false;
                        dialog.Title = "选择概预算系统文件";
                        if (dialog.ShowDialog() == DialogResult.OK)
                        {
                            // Only a confirmed file choice starts the template import.
                            new ImportNewGuid { fileName = dialog.FileName }.ShowDialog(this);
                        }
                        // Clearing the selection lets the same node be clicked again, since
                        // AfterSelect fires only on a change.
                        this.cmdTreeView.SelectedNode = null;
                    }
                    else if (obj2 is Form)
                    {
                        Form form = obj2 as Form;
                        if (form.ShowInTaskbar)
                        {
                            // Keeps the modal editor out of the taskbar so it stays tied to this
                            // window.
                            form.ShowInTaskbar = false;
                        }
                        form.ShowDialog(this);
                        // ShowDialog does not dispose the form on close, so it is disposed here
                        // after every run.
                        form.Dispose();
                        this.cmdTreeView.SelectedNode = null;
                    }
                    else
                    {
                        // Anything that is neither a dialog nor a Form is assumed to be a Control
                        // and stays docked until the next selection clears it.
                        this.panel1.SuspendLayout();
                        // An object of any other type makes this cast throw InvalidCastException,
                        // which the catch below reports in a message box.
                        Control control = (Control) obj2;
                        // Fill docking sizes the control to panel1 and keeps it sized when the
                        // splitter moves.
                        control.Dock = DockStyle.Fill;
                        this.panel1.Controls.Add(control);
                        // The suspend/resume pair lays panel1 out once, after docking and adding
                        // are both done.
                        this.panel1.ResumeLayout();
                    }
                }
            }
            catch (Exception exception)
            {
                // Errors from building or showing an editor land here; if Form.ActiveForm is null,
                // the box is shown without an owner.
                MessageBox.Show(Form.ActiveForm, exception.Message, "错误");
            }
            finally
            {
                // Runs after every command, including failed ones, so help context is reset
                // whatever editor was shown.
                Utility.ResetDefaultHelp();
                try
                {
                    // Forces a collection after each command, and any exception from it is
                    // ignored.
                    GC.Collect();
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// The command list depends on the application type name, GlobalVariant.m_bSQLServerVersion
        /// and m_bTrueNetVersionProject, Utility.OEM.OEMVersion, and Tool.HasApparatus.
        /// </summary>
        private void CfgMainCtrl_Load_1(object sender, EventArgs e)
        {
            try
            {
                // Commands hang under the single root node created in InitializeComponent.
                TreeNode node = this.cmdTreeView.Nodes[0];
                // Same test as in ActiveCmd; the two must agree, or nodes appear with no editor
                // behind them.
                if (ApplicationSettings.TheSettings.GysAppTypeName.Equals("长线大修"))
                {
                    node.Nodes.AddRange(new TreeNode[] { new TreeNode("定额库管理", 1, 2), new TreeNode("材料库管理", 1, 2), new TreeNode("机械库管理", 1, 2), new TreeNode("设备库管理", 1, 2), new TreeNode("工程费率库", 1, 2), new TreeNode("设计人员", 1, 2), new TreeNode("建设单位", 1, 2), new TreeNode("货币管理", 1, 2), new TreeNode("计量单位管理", 1, 2), new TreeNode("工程模板", 1, 2) });
                    // For this application type, 导入系统库 is added only when m_bSQLServerVersion is
                    // false.
                    if (!GlobalVariant.m_bSQLServerVersion)
                    {
                        node.Nodes.AddRange(new TreeNode[] { new TreeNode("导入系统库", 1, 2) });
                    }
                }
                else
                {
                    if (Tool.HasApparatus)
                    {
                        // The instrument library command appears only when Tool.HasApparatus is
                        // set.
                        node.Nodes.AddRange(new TreeNode[] { new TreeNode("定额库管理", 3, 3), new TreeNode("材料库管理", 4, 4), new TreeNode("机械库管理", 5, 5), new TreeNode("设备库管理", 6, 6), new TreeNode("仪器仪表库管理", 7, 7), new TreeNode("工程费率库", 8, 8), new TreeNode("设计人员", 1, 2), new TreeNode("建设单位", 1, 2), new TreeNode("工程模板", 10, 10) });
                    }
                    else
                    {
                        // Apart from the missing instrument node, this list matches the one above
                        // with the same image indices.
                        node.Nodes.AddRange(new TreeNode[] { new TreeNode("定额库管理", 3, 3), new TreeNode("材料库管理", 4, 4), new TreeNode("机械库管理", 5, 5), new TreeNode("设备库管理", 6, 6), new TreeNode("工程费率库", 8, 8), new TreeNode("设计人员", 1, 2), new TreeNode("建设单位", 1, 2), new TreeNode("工程模板", 10, 10) });
                    }
                    // With the SQL Server flag, 导入模板, 导入3.0版库文件 and 自动升级定额库 are never added. 导入系统库
                    // appears only when m_bTrueNetVersionProject is set, and 引进工程费率库维护 only when
                    // it is not.
                    if (GlobalVariant.m_bSQLServerVersion)
                    {
                        if (!GlobalVariant.m_bTrueNetVersionProject)
                        {
                            node.Nodes.AddRange(new TreeNode[] { new TreeNode("打印控制编辑", 1, 2), new TreeNode("定额显示方案设置", 1, 2), new TreeNode("材料显示方案设置", 1, 2), new TreeNode("计量单位管理", 1, 2), new TreeNode("货币管理", 1, 2), new TreeNode("引进工程费率库维护", 1, 2) });
                        }
                        else
                        {
                            node.Nodes.AddRange(new TreeNode[] { new TreeNode("打印控制编辑", 1, 2), new TreeNode("定额显示方案设置", 1, 2), new TreeNode("材料显示方案设置", 1, 2), new TreeNode("计量单位管理", 1, 2), new TreeNode("货币管理", 1, 2), new TreeNode("导入系统库", 1, 2) });
                        }
                    }
                    else if (!Utility.OEM.OEMVersion)
                    {
                        // Without the SQL Server flag and outside the OEM version, both import
                        // commands and 导入3.0版库文件 are listed.
                        node.Nodes.AddRange(new TreeNode[] { new TreeNode("导入系统库", 1, 2), new TreeNode("导入模板", 1, 2), new TreeNode("打印控制编辑", 1, 2), new TreeNode("定额显示方案设置", 1, 2), new TreeNode("材料显示方案设置", 1, 2), new TreeNode("计量单位管理", 1, 2), new TreeNode("货币管理", 1, 2), new TreeNode("导入3.0版库文件", 1, 2), new TreeNode("引进工程费率库维护", 1, 2), new TreeNode("自动升级定额库", 1, 2) });
                    }
                    else
                    {
                        // The OEM list equals the non-OEM one minus 导入3.0版库文件.
                        node.Nodes.AddRange(new TreeNode[] { new TreeNode("导入系统库", 1, 2), new TreeNode("导入模板", 1, 2), new TreeNode("打印控制编辑", 1, 2), new TreeNode("定额显示方案设置", 1, 2), new TreeNode("材料显示方案设置", 1, 2), new TreeNode("计量单位管理", 1, 2), new TreeNode("货币管理", 1, 2), new TreeNode("引进工程费率库维护", 1, 2), new TreeNode("自动升级定额库", 1, 2) });
                    }
                }
                // These three commands are added in every configuration, after the
                // variant-specific ones.
                node.Nodes.Add(new TreeNode("拆扩更系数维护", 1, 2));
                node.Nodes.Add(new TreeNode("概预算表格简称维护", 1, 2));
                node.Nodes.Add(new TreeNode("材料去向名称维护", 1, 2));
                // Expanded once here; BeforeCollapse cancels every collapse, so the tree stays
                // fully open.
                this.cmdTreeView.ExpandAll();
                // The root stays the top node: Mono's TreeView selects its top node when it gets
                // the focus with no node selected, and the root runs no command.
                node.EnsureVisible();
            }
            catch (Exception exception)
            {
                // Failures while filling the tree are shown in an unowned message box, and nodes
                // added before the failure stay in the tree.
                MessageBox.Show(exception.Message);
            }
        }


        /// <summary>
        /// Only Ctrl+Insert is acted on; other keys keep the TreeView's default handling because
        /// e.Handled is left false.
        /// </summary>
        private void cmdTreeView_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Ctrl+Insert opens a non-modal QueryTextForm that is not disposed here.
            if ((e.Control) && e.KeyCode == Keys.Insert)
            {
                // Each press creates and shows another QueryTextForm window.
                Form f = new QueryTextForm();
                f.Show();
            }
        }

        /// <summary>
        /// Cancelling every collapse, the root's included, keeps the tree as ExpandAll left it
        /// against both mouse and keyboard.
        /// </summary>
        private void cmdTreeView_BeforeCollapse(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
        {
            e.Cancel = true;
        }
    }
}
