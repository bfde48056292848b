/*
 * A modal settings dialog that copies many Utility static settings into check boxes, combo boxes
 * and a text box on Load, then writes them all back and calls Utility.Save配置信息 when OK passes
 * validation. On the second tab, three groups of six material-cost check boxes (局供, 自筹, 利库) are
 * kept consistent by SetEnable材料费. It finds each group by name prefix and suffix, then applies
 * dependency rules with that group's handler unhooked. The state list is filled from a database
 * query. Its unchecked items are written straight into Utility.不自动加在定额编号上的状态 as a $-delimited
 * string on every mouse release, whether or not OK is later pressed. Load saves
 * Utility.CurrentHelp and Closed restores it.
 */
namespace brareria.VelvaFen
{
    using NorvaNia;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Data.OleDb;
    using System.Drawing;
    using System.Resources;
    using System.Windows.Forms;

    public class SpecialConfigForm : Form
    {
        private Button buttonCancel;
        private Button buttonOK;
        private CheckBox checkBox表二标准埴写方式;
        private CheckBox checkBox表三甲不打印工日为0的项;
        private CheckBox checkBox表三甲单位工日按乘以系数后输出;
        private CheckBox checkBox表三甲每页最后一行为该页小计;
        private CheckBox checkBox表三甲在不输出扩展定额后缀时定额名称按标准定额输出;
        private CheckBox checkBox表三乙机械名称输出时包含规格型号;
        private CheckBox checkBox表四材料单价保留4位;
        private CheckBox checkBox表四材料表不打印单价为0的项;
        private CheckBox checkBox表四材料表不打印数量为0的项;
        private CheckBox checkBox表一工程费分行输出;
        private CheckBox checkBox表一预备费始终输出;
        private CheckBox checkBox表五甲不打印合价为0的项;
        private CheckBox checkBox材料表中按材料类别单独输出四费;
        private CheckBox checkBox材料表中忽略优惠;
        private CheckBox checkBox大排行;
        private CheckBox checkBox工程监理费费率使用内差法计算;
        private CheckBox checkBox备品备件费表一输出不单列;
        private CheckBox checkBox备品备件费作为需安设备费;
        private CheckBox checkBox反向打印;
        private CheckBox checkBox其它类材料不计四费;
        private CheckBox checkBox利库材料计算表五相关费用;
        private CheckBox checkBox利库材料计算税金;
        private CheckBox checkBox利库材料计算辅材费;
        private CheckBox checkBox利库材料费计入表一;
        private CheckBox checkBox利库材料费计入主材费;
        private CheckBox checkBox利库材料费直接计入表一需安设备费;
        private CheckBox checkBox局供材料费计入表一;
        private CheckBox checkBox局供材料费计入主材费;
        private CheckBox checkBox局供材料费直接计入表一需安设备费;
        private CheckBox checkBox局供材料计算税金;
        private CheckBox checkBox局供材料计算表五相关费用;
        private CheckBox checkBox局供材料计算辅材费;
        private CheckBox checkBox设备明细费表一输出不单列;
        private CheckBox checkBox设备明细费作为需安设备费;
        private CheckBox checkBox生产准备费人数按进一法计算;
        private CheckBox checkBox自动全部生成;
        private CheckBox checkBox自动替换概预结决字;
        private CheckBox checkBox自筹材料计算表五相关费用;
        private CheckBox checkBox自筹材料计算税金;
        private CheckBox checkBox自筹材料计算辅材费;
        private CheckBox checkBox自筹材料费计入表一;
        private CheckBox checkBox自筹材料费计入主材费;
        private CheckBox checkBox自筹材料费直接计入表一需安设备费;
        private CheckBox checkBox运营费在表一中列支;
        /// <summary>
        /// Bound to a DataTable in Set工程状态, so each item is a DataRowView whose 描述 column is both
        /// shown and used as the value.
        /// </summary>
        private CheckedListBox checkedListBox状态;
        private ComboBox comboBox单项工程排序方式;
        private ComboBox comboBox大排行表四顺序;
        private ComboBox comboBox编制日期格式;
        private IContainer components;
        protected internal ImageList imageList1;
        private ErrorProvider errorProvider1;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private GroupBox groupBox3;
        private GroupBox groupBox4;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label编制日期示例;
        private Label label大排行表四顺序;
        /// <summary>
        /// Help topic that was current before this dialog opened; set in Load and written back to
        /// Utility.CurrentHelp in Closed.
        /// </summary>
        private string m_strOldHelp;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private TextBox textBox材料表中不计入造价的材料备注文字;

        public SpecialConfigForm()
        {
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Only the Enabled state changes; the dependent box keeps its Checked value while
        /// disabled, and OK still saves that value.
        /// </summary>
        private void Enable表四材料表中按材料类别单独输出四费()
        {
            this.checkBox材料表中按材料类别单独输出四费.Enabled = !this.checkBox材料表中忽略优惠.Checked;
        }

        /// <summary>
        /// Walks ctrlParent's control tree depth-first and fills chs by the last five characters of
        /// each matching check box name. Slot 0 is 计入主材费, 1 税金, 2 辅材费, 3 表五相关费用, 4 计入表一 and 5
        /// 直接计入表一需安设备费. For example, "checkBox局供材料计算税金" ends in "料计算税金" and lands in slot 1. Names
        /// with other endings are ignored, and unmatched slots keep whatever they held.
        /// </summary>
        private void Get材料费CheckBox(System.Windows.Forms.CheckBox[] chs, System.Windows.Forms.Control ctrlParent, string strHead)
        {
            foreach (System.Windows.Forms.Control control in ctrlParent.Controls)
            {
                System.Windows.Forms.CheckBox box = control as System.Windows.Forms.CheckBox;
                if (box != null)
                {
                    string name = box.Name;
                    // The prefix passed in (e.g. "checkBox局供材料") matches both the "材料费…" and
                    // "材料计算…" names of one group, but no name from the other two groups.
                    if (name.StartsWith(strHead))
                    {
                        switch (name.Substring(name.Length - 5))
                        {
                            case "计入主材费":
                                chs[0] = box;
                                break;
                            case "料计算税金":
                                chs[1] = box;
                                break;
                            case "计算辅材费":
                                chs[2] = box;
                                break;
                            case "五相关费用":
                                chs[3] = box;
                                break;
                            case "费计入表一":
                                chs[4] = box;
                                break;
                            case "需安设备费":
                                chs[5] = box;
                                break;
                        }
                    }
                }
                else if (control.Controls.Count > 0)
                {
                    // Recursion only descends into controls that are not check boxes, which is how
                    // the boxes inside groupBox1–3 on tabPage2 are reached.
                    this.Get材料费CheckBox(chs, control, strHead);
                }
            }
        }

        /// <summary>
        /// Builds and lays out every control. It hooks handlers for 忽略优惠, 大排行, OK, the tab change,
        /// the date format text, the state list, the remark text box's Validating, Load and Closed.
        /// The three material-group handlers are not hooked here. buttonCancel has CausesValidation
        /// off, so Cancel can close the form even while the remark text box holds blank text.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            System.Resources.ResourceManager manager = new System.Resources.ResourceManager(typeof(SpecialConfigForm));
            this.checkBox设备明细费表一输出不单列 = new System.Windows.Forms.CheckBox();
            this.checkBox材料表中忽略优惠 = new System.Windows.Forms.CheckBox();
            this.checkBox反向打印 = new System.Windows.Forms.CheckBox();
            this.checkBox自动替换概预结决字 = new System.Windows.Forms.CheckBox();
            this.checkBox表二标准埴写方式 = new System.Windows.Forms.CheckBox();
            this.checkBox大排行 = new System.Windows.Forms.CheckBox();
            this.checkBox材料表中按材料类别单独输出四费 = new System.Windows.Forms.CheckBox();
            this.checkBox表一工程费分行输出 = new System.Windows.Forms.CheckBox();
            this.checkBox表五甲不打印合价为0的项 = new System.Windows.Forms.CheckBox();
            this.checkBox表三甲每页最后一行为该页小计 = new System.Windows.Forms.CheckBox();
            this.checkBox表一预备费始终输出 = new System.Windows.Forms.CheckBox();
            this.checkBox备品备件费表一输出不单列 = new System.Windows.Forms.CheckBox();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.buttonOK = new System.Windows.Forms.Button();
            this.checkBox其它类材料不计四费 = new System.Windows.Forms.CheckBox();
            this.checkBox设备明细费作为需安设备费 = new System.Windows.Forms.CheckBox();
            this.checkBox利库材料费计入表一 = new System.Windows.Forms.CheckBox();
            this.checkBox表四材料单价保留4位 = new System.Windows.Forms.CheckBox();
            this.checkBox局供材料费计入主材费 = new System.Windows.Forms.CheckBox();
            this.checkBox自筹材料费计入主材费 = new System.Windows.Forms.CheckBox();
            this.checkBox利库材料费计入主材费 = new System.Windows.Forms.CheckBox();
            this.checkBox局供材料计算税金 = new System.Windows.Forms.CheckBox();
            this.checkBox局供材料计算辅材费 = new System.Windows.Forms.CheckBox();
            this.checkBox局供材料计算表五相关费用 = new System.Windows.Forms.CheckBox();
            this.checkBox自筹材料计算辅材费 = new System.Windows.Forms.CheckBox();
            this.checkBox自筹材料计算表五相关费用 = new System.Windows.Forms.CheckBox();
            this.checkBox自筹材料计算税金 = new System.Windows.Forms.CheckBox();
            this.checkBox利库材料计算辅材费 = new System.Windows.Forms.CheckBox();
            this.checkBox利库材料计算表五相关费用 = new System.Windows.Forms.CheckBox();
            this.checkBox利库材料计算税金 = new System.Windows.Forms.CheckBox();
            this.checkBox局供材料费计入表一 = new System.Windows.Forms.CheckBox();
            this.checkBox自筹材料费计入表一 = new System.Windows.Forms.CheckBox();
            this.checkBox局供材料费直接计入表一需安设备费 = new System.Windows.Forms.CheckBox();
            this.checkBox自筹材料费直接计入表一需安设备费 = new System.Windows.Forms.CheckBox();
            this.checkBox利库材料费直接计入表一需安设备费 = new System.Windows.Forms.CheckBox();
            this.checkBox生产准备费人数按进一法计算 = new System.Windows.Forms.CheckBox();
            this.checkBox运营费在表一中列支 = new System.Windows.Forms.CheckBox();
            this.checkBox备品备件费作为需安设备费 = new System.Windows.Forms.CheckBox();
            this.checkBox自动全部生成 = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.comboBox大排行表四顺序 = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.comboBox编制日期格式 = new System.Windows.Forms.ComboBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.checkedListBox状态 = new System.Windows.Forms.CheckedListBox();
            this.checkBox表三甲单位工日按乘以系数后输出 = new System.Windows.Forms.CheckBox();
            this.checkBox表三甲在不输出扩展定额后缀时定额名称按标准定额输出 = new System.Windows.Forms.CheckBox();
            this.checkBox表三乙机械名称输出时包含规格型号 = new System.Windows.Forms.CheckBox();
            this.checkBox表三甲不打印工日为0的项 = new System.Windows.Forms.CheckBox();
            this.checkBox表四材料表不打印数量为0的项 = new System.Windows.Forms.CheckBox();
            this.label编制日期示例 = new System.Windows.Forms.Label();
            this.checkBox表四材料表不打印单价为0的项 = new System.Windows.Forms.CheckBox();
            this.label大排行表四顺序 = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.comboBox单项工程排序方式 = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.textBox材料表中不计入造价的材料备注文字 = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.checkBox工程监理费费率使用内差法计算 = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            base.SuspendLayout();
            this.checkBox设备明细费表一输出不单列.Location = new System.Drawing.Point(0x150, 0x22);
            this.checkBox设备明细费表一输出不单列.Name = "checkBox设备明细费表一输出不单列";
            this.checkBox设备明细费表一输出不单列.Size = new System.Drawing.Size(0xb8, 0x18);
            this.checkBox设备明细费表一输出不单列.TabIndex = 13;
            this.checkBox设备明细费表一输出不单列.Text = "设备明细费表一输出不单列";
            this.checkBox材料表中忽略优惠.Location = new System.Drawing.Point(0x18, 0x88);
            this.checkBox材料表中忽略优惠.Name = "checkBox材料表中忽略优惠";
            this.checkBox材料表中忽略优惠.Size = new System.Drawing.Size(240, 0x18);
            this.checkBox材料表中忽略优惠.TabIndex = 5;
            this.checkBox材料表中忽略优惠.Text = "材料表中忽略优惠(多段时忽略此选项)";
            this.checkBox材料表中忽略优惠.CheckedChanged += new EventHandler(this.checkBox材料表中忽略优惠_CheckedChanged);
            this.checkBox反向打印.Location = new System.Drawing.Point(0x18, 0x54);
            this.checkBox反向打印.Name = "checkBox反向打印";
            this.checkBox反向打印.Size = new System.Drawing.Size(0xd8, 0x18);
            this.checkBox反向打印.TabIndex = 3;
            this.checkBox反向打印.Text = "反向打印(打印时按页码反序输出)";
            this.checkBox自动替换概预结决字.Location = new System.Drawing.Point(0x18, 0x3a);
            this.checkBox自动替换概预结决字.Name = "checkBox自动替换概预结决字";
            this.checkBox自动替换概预结决字.Size = new System.Drawing.Size(0x120, 0x18);
            this.checkBox自动替换概预结决字.TabIndex = 2;
            this.checkBox自动替换概预结决字.Text = "按设计阶段自动替换表格中的“概预结决”字样";
            this.checkBox表二标准埴写方式.Location = new System.Drawing.Point(0x18, 0x20);
            this.checkBox表二标准埴写方式.Name = "checkBox表二标准埴写方式";
            this.checkBox表二标准埴写方式.Size = new System.Drawing.Size(0xb0, 0x18);
            this.checkBox表二标准埴写方式.TabIndex = 1;
            this.checkBox表二标准埴写方式.Text = "表二打印时按标准填写方式";
            this.checkBox大排行.Location = new System.Drawing.Point(0x18, 6);
            this.checkBox大排行.Name = "checkBox大排行";
            this.checkBox大排行.Size = new System.Drawing.Size(0xb0, 0x18);
            this.checkBox大排行.TabIndex = 0;
            this.checkBox大排行.Text = "表格页码按大排行方式输出";
            this.checkBox大排行.CheckedChanged += new EventHandler(this.checkBox大排行_CheckedChanged);
            this.checkBox材料表中按材料类别单独输出四费.Location = new System.Drawing.Point(0x18, 0xa2);
            this.checkBox材料表中按材料类别单独输出四费.Name = "checkBox材料表中按材料类别单独输出四费";
            this.checkBox材料表中按材料类别单独输出四费.Size = new System.Drawing.Size(0xd8, 0x18);
            this.checkBox材料表中按材料类别单独输出四费.TabIndex = 6;
            this.checkBox材料表中按材料类别单独输出四费.Text = "材料表中按材料类别单独输出四费";
            this.checkBox表一工程费分行输出.Location = new System.Drawing.Point(0x150, 0x3a);
            this.checkBox表一工程费分行输出.Name = "checkBox表一工程费分行输出";
            this.checkBox表一工程费分行输出.Size = new System.Drawing.Size(0x88, 0x18);
            this.checkBox表一工程费分行输出.TabIndex = 14;
            this.checkBox表一工程费分行输出.Text = "表一工程费分行输出";
            this.checkBox表五甲不打印合价为0的项.Location = new System.Drawing.Point(0x18, 110);
            this.checkBox表五甲不打印合价为0的项.Name = "checkBox表五甲不打印合价为0的项";
            this.checkBox表五甲不打印合价为0的项.Size = new System.Drawing.Size(0xa8, 0x18);
            this.checkBox表五甲不打印合价为0的项.TabIndex = 4;
            this.checkBox表五甲不打印合价为0的项.Text = "表五甲不打印合价为0的项";
            this.checkBox表三甲每页最后一行为该页小计.Location = new System.Drawing.Point(0x18, 0xd6);
            this.checkBox表三甲每页最后一行为该页小计.Name = "checkBox表三甲每页最后一行为该页小计";
            this.checkBox表三甲每页最后一行为该页小计.Size = new System.Drawing.Size(200, 0x18);
            this.checkBox表三甲每页最后一行为该页小计.TabIndex = 8;
            this.checkBox表三甲每页最后一行为该页小计.Text = "表三甲每页最后一行为该页小计";
            this.checkBox表一预备费始终输出.Location = new System.Drawing.Point(0x150, 0x52);
            this.checkBox表一预备费始终输出.Name = "checkBox表一预备费始终输出";
            this.checkBox表一预备费始终输出.Size = new System.Drawing.Size(0x88, 0x18);
            this.checkBox表一预备费始终输出.TabIndex = 15;
            this.checkBox表一预备费始终输出.Text = "表一预备费始终输出";
            this.checkBox备品备件费表一输出不单列.Location = new System.Drawing.Point(0x18, 0xbc);
            this.checkBox备品备件费表一输出不单列.Name = "checkBox备品备件费表一输出不单列";
            this.checkBox备品备件费表一输出不单列.Size = new System.Drawing.Size(0xb8, 0x18);
            this.checkBox备品备件费表一输出不单列.TabIndex = 7;
            this.checkBox备品备件费表一输出不单列.Text = "备品备件费表一输出不单列";
            this.buttonCancel.Anchor = AnchorStyles.Bottom;
            this.buttonCancel.CausesValidation = false;
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.FlatStyle = FlatStyle.Flat;
            this.buttonCancel.Image = (System.Drawing.Image) manager.GetObject("buttonCancel.Image");
            this.buttonCancel.ImageAlign = ContentAlignment.MiddleLeft;
            this.buttonCancel.ImageIndex = 1;
            this.buttonCancel.ImageList = this.imageList1;
            this.buttonCancel.Location = new System.Drawing.Point(0x158, 360);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(80, 0x18);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "退出(&X)";
            this.buttonCancel.TextAlign = ContentAlignment.MiddleRight;
            this.imageList1.ColorDepth = ColorDepth.Depth8Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(0x10, 0x10);
            this.imageList1.ImageStream = (ImageListStreamer) manager.GetObject("imageList1.ImageStream");
            this.imageList1.TransparentColor = Color.Transparent;
            this.buttonOK.Anchor = AnchorStyles.Bottom;
            this.buttonOK.DialogResult = DialogResult.OK;
            this.buttonOK.FlatStyle = FlatStyle.Flat;
            this.buttonOK.Image = (System.Drawing.Image) manager.GetObject("buttonOK.Image");
            this.buttonOK.ImageAlign = ContentAlignment.MiddleLeft;
            this.buttonOK.ImageIndex = 0;
            this.buttonOK.ImageList = this.imageList1;
            this.buttonOK.Location = new System.Drawing.Point(0xf8, 360);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(80, 0x18);
            this.buttonOK.TabIndex = 0;
            this.buttonOK.Text = "确定(&O)";
            this.buttonOK.TextAlign = ContentAlignment.MiddleRight;
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            this.checkBox其它类材料不计四费.Location = new System.Drawing.Point(8, 0xcc);
            this.checkBox其它类材料不计四费.Name = "checkBox其它类材料不计四费";
            this.checkBox其它类材料不计四费.Size = new System.Drawing.Size(200, 0x18);
            this.checkBox其它类材料不计四费.TabIndex = 20;
            this.checkBox其它类材料不计四费.Text = "在材料表中其它类材料不计四费";
            this.checkBox设备明细费作为需安设备费.Location = new System.Drawing.Point(8, 0xb0);
            this.checkBox设备明细费作为需安设备费.Name = "checkBox设备明细费作为需安设备费";
            this.checkBox设备明细费作为需安设备费.Size = new System.Drawing.Size(200, 0x18);
            this.checkBox设备明细费作为需安设备费.TabIndex = 0x12;
            this.checkBox设备明细费作为需安设备费.Text = "设备明细费作为需安设备费";
            this.checkBox利库材料费计入表一.Location = new System.Drawing.Point(0x10, 0x60);
            this.checkBox利库材料费计入表一.Name = "checkBox利库材料费计入表一";
            this.checkBox利库材料费计入表一.Size = new System.Drawing.Size(0x90, 0x18);
            this.checkBox利库材料费计入表一.TabIndex = 0x10;
            this.checkBox利库材料费计入表一.Text = "利库材料费计入表一";
            this.checkBox表四材料单价保留4位.Location = new System.Drawing.Point(0xd8, 0xcc);
            this.checkBox表四材料单价保留4位.Name = "checkBox表四材料单价保留4位";
            this.checkBox表四材料单价保留4位.Size = new System.Drawing.Size(0xc0, 0x18);
            this.checkBox表四材料单价保留4位.TabIndex = 0x15;
            this.checkBox表四材料单价保留4位.Text = "材料表中单价保留到小数后4位";
            this.checkBox局供材料费计入主材费.Location = new System.Drawing.Point(8, 0);
            this.checkBox局供材料费计入主材费.Name = "checkBox局供材料费计入主材费";
            this.checkBox局供材料费计入主材费.Size = new System.Drawing.Size(0x98, 0x18);
            this.checkBox局供材料费计入主材费.TabIndex = 0;
            this.checkBox局供材料费计入主材费.Text = "局供材料费计入主材费";
            this.checkBox自筹材料费计入主材费.Location = new System.Drawing.Point(8, 0);
            this.checkBox自筹材料费计入主材费.Name = "checkBox自筹材料费计入主材费";
            this.checkBox自筹材料费计入主材费.Size = new System.Drawing.Size(0x98, 0x18);
            this.checkBox自筹材料费计入主材费.TabIndex = 6;
            this.checkBox自筹材料费计入主材费.Text = "自筹材料费计入主材费";
            this.checkBox利库材料费计入主材费.Location = new System.Drawing.Point(8, 0);
            this.checkBox利库材料费计入主材费.Name = "checkBox利库材料费计入主材费";
            this.checkBox利库材料费计入主材费.Size = new System.Drawing.Size(0x98, 0x18);
            this.checkBox利库材料费计入主材费.TabIndex = 12;
            this.checkBox利库材料费计入主材费.Text = "利库材料费计入主材费";
            this.checkBox局供材料计算税金.Location = new System.Drawing.Point(0x10, 0x18);
            this.checkBox局供材料计算税金.Name = "checkBox局供材料计算税金";
            this.checkBox局供材料计算税金.Size = new System.Drawing.Size(0x80, 0x18);
            this.checkBox局供材料计算税金.TabIndex = 1;
            this.checkBox局供材料计算税金.Text = "局供材料计算税金";
            this.checkBox局供材料计算辅材费.Location = new System.Drawing.Point(0x10, 0x30);
            this.checkBox局供材料计算辅材费.Name = "checkBox局供材料计算辅材费";
            this.checkBox局供材料计算辅材费.Size = new System.Drawing.Size(0x88, 0x18);
            this.checkBox局供材料计算辅材费.TabIndex = 2;
            this.checkBox局供材料计算辅材费.Text = "局供材料计算辅材费";
            this.checkBox局供材料计算表五相关费用.Location = new System.Drawing.Point(0x10, 0x48);
            this.checkBox局供材料计算表五相关费用.Name = "checkBox局供材料计算表五相关费用";
            this.checkBox局供材料计算表五相关费用.Size = new System.Drawing.Size(0xb0, 0x18);
            this.checkBox局供材料计算表五相关费用.TabIndex = 3;
            this.checkBox局供材料计算表五相关费用.Text = "局供材料计算表五相关费用";
            this.checkBox自筹材料计算辅材费.Location = new System.Drawing.Point(0x10, 0x30);
            this.checkBox自筹材料计算辅材费.Name = "checkBox自筹材料计算辅材费";
            this.checkBox自筹材料计算辅材费.Size = new System.Drawing.Size(0x88, 0x18);
            this.checkBox自筹材料计算辅材费.TabIndex = 8;
            this.checkBox自筹材料计算辅材费.Text = "自筹材料计算辅材费";
            this.checkBox自筹材料计算表五相关费用.Location = new System.Drawing.Point(0x10, 0x48);
            this.checkBox自筹材料计算表五相关费用.Name = "checkBox自筹材料计算表五相关费用";
            this.checkBox自筹材料计算表五相关费用.Size = new System.Drawing.Size(0xb0, 0x18);
            this.checkBox自筹材料计算表五相关费用.TabIndex = 9;
            this.checkBox自筹材料计算表五相关费用.Text = "自筹材料计算表五相关费用";
            this.checkBox自筹材料计算税金.Location = new System.Drawing.Point(0x10, 0x18);
            this.checkBox自筹材料计算税金.Name = "checkBox自筹材料计算税金";
            this.checkBox自筹材料计算税金.Size = new System.Drawing.Size(0x80, 0x18);
            this.checkBox自筹材料计算税金.TabIndex = 7;
            this.checkBox自筹材料计算税金.Text = "自筹材料计算税金";
            this.checkBox利库材料计算辅材费.Location = new System.Drawing.Point(0x10, 0x30);
            this.checkBox利库材料计算辅材费.Name = "checkBox利库材料计算辅材费";
            this.checkBox利库材料计算辅材费.Size = new System.Drawing.Size(0x88, 0x18);
            this.checkBox利库材料计算辅材费.TabIndex = 14;
            this.checkBox利库材料计算辅材费.Text = "利库材料计算辅材费";
            this.checkBox利库材料计算表五相关费用.Location = new System.Drawing.Point(0x10, 0x48);
            this.checkBox利库材料计算表五相关费用.Name = "checkBox利库材料计算表五相关费用";
            this.checkBox利库材料计算表五相关费用.Size = new System.Drawing.Size(0xb0, 0x18);
            this.checkBox利库材料计算表五相关费用.TabIndex = 15;
            this.checkBox利库材料计算表五相关费用.Text = "利库材料计算表五相关费用";
            this.checkBox利库材料计算税金.Location = new System.Drawing.Point(0x10, 0x18);
            this.checkBox利库材料计算税金.Name = "checkBox利库材料计算税金";
            this.checkBox利库材料计算税金.Size = new System.Drawing.Size(0x80, 0x18);
            this.checkBox利库材料计算税金.TabIndex = 13;
            this.checkBox利库材料计算税金.Text = "利库材料计算税金";
            this.checkBox局供材料费计入表一.Location = new System.Drawing.Point(0x10, 0x60);
            this.checkBox局供材料费计入表一.Name = "checkBox局供材料费计入表一";
            this.checkBox局供材料费计入表一.Size = new System.Drawing.Size(0x90, 0x18);
            this.checkBox局供材料费计入表一.TabIndex = 4;
            this.checkBox局供材料费计入表一.Text = "局供材料费计入表一";
            this.checkBox自筹材料费计入表一.Location = new System.Drawing.Point(0x10, 0x60);
            this.checkBox自筹材料费计入表一.Name = "checkBox自筹材料费计入表一";
            this.checkBox自筹材料费计入表一.Size = new System.Drawing.Size(0x90, 0x18);
            this.checkBox自筹材料费计入表一.TabIndex = 10;
            this.checkBox自筹材料费计入表一.Text = "自筹材料费计入表一";
            this.checkBox局供材料费直接计入表一需安设备费.Location = new System.Drawing.Point(8, 120);
            this.checkBox局供材料费直接计入表一需安设备费.Name = "checkBox局供材料费直接计入表一需安设备费";
            this.checkBox局供材料费直接计入表一需安设备费.Size = new System.Drawing.Size(0xb8, 0x20);
            this.checkBox局供材料费直接计入表一需安设备费.TabIndex = 5;
            this.checkBox局供材料费直接计入表一需安设备费.Text = "局供材料费直接计入表一需安设备费";
            this.checkBox自筹材料费直接计入表一需安设备费.Location = new System.Drawing.Point(8, 120);
            this.checkBox自筹材料费直接计入表一需安设备费.Name = "checkBox自筹材料费直接计入表一需安设备费";
            this.checkBox自筹材料费直接计入表一需安设备费.Size = new System.Drawing.Size(0xb8, 0x20);
            this.checkBox自筹材料费直接计入表一需安设备费.TabIndex = 11;
            this.checkBox自筹材料费直接计入表一需安设备费.Text = "自筹材料费直接计入表一需安设备费";
            this.checkBox利库材料费直接计入表一需安设备费.Location = new System.Drawing.Point(8, 120);
            this.checkBox利库材料费直接计入表一需安设备费.Name = "checkBox利库材料费直接计入表一需安设备费";
            this.checkBox利库材料费直接计入表一需安设备费.Size = new System.Drawing.Size(0xb8, 0x20);
            this.checkBox利库材料费直接计入表一需安设备费.TabIndex = 0x11;
            this.checkBox利库材料费直接计入表一需安设备费.Text = "利库材料费直接计入表一需安设备费";
            this.checkBox生产准备费人数按进一法计算.Location = new System.Drawing.Point(0x1a0, 0xcc);
            this.checkBox生产准备费人数按进一法计算.Name = "checkBox生产准备费人数按进一法计算";
            this.checkBox生产准备费人数按进一法计算.Size = new System.Drawing.Size(0xb8, 0x18);
            this.checkBox生产准备费人数按进一法计算.TabIndex = 0x17;
            this.checkBox生产准备费人数按进一法计算.Text = "生产准备费人数按进一法计算";
            this.checkBox运营费在表一中列支.Location = new System.Drawing.Point(0x1a0, 0xb0);
            this.checkBox运营费在表一中列支.Name = "checkBox运营费在表一中列支";
            this.checkBox运营费在表一中列支.Size = new System.Drawing.Size(0x88, 0x18);
            this.checkBox运营费在表一中列支.TabIndex = 0x16;
            this.checkBox运营费在表一中列支.Text = "运营费在表一中列支";
            this.checkBox备品备件费作为需安设备费.Location = new System.Drawing.Point(0xd8, 0xb0);
            this.checkBox备品备件费作为需安设备费.Name = "checkBox备品备件费作为需安设备费";
            this.checkBox备品备件费作为需安设备费.Size = new System.Drawing.Size(200, 0x18);
            this.checkBox备品备件费作为需安设备费.TabIndex = 0x13;
            this.checkBox备品备件费作为需安设备费.Text = "备品备件费作为需安设备费";
            this.checkBox自动全部生成.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.checkBox自动全部生成.ForeColor = SystemColors.ActiveCaption;
            this.checkBox自动全部生成.Location = new System.Drawing.Point(0x1b4, 360);
            this.checkBox自动全部生成.Name = "checkBox自动全部生成";
            this.checkBox自动全部生成.Size = new System.Drawing.Size(0xc0, 0x18);
            this.checkBox自动全部生成.TabIndex = 4;
            this.checkBox自动全部生成.Text = "各表编辑完成后自动全部生成";
            this.label1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.label1.BorderStyle = BorderStyle.Fixed3D;
            this.label1.ForeColor = SystemColors.Highlight;
            this.label1.Location = new System.Drawing.Point(8, 0x160);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(230, 0x20);
            this.label1.TabIndex = 3;
            this.label1.Text = "特殊配置文件信息位于安装目录下的:CJX特殊配置.XML 中，该文件可复制分发。";
            this.tabControl1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom;
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Location = new System.Drawing.Point(8, 0x10);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(620, 0x148);
            this.tabControl1.TabIndex = 2;
            this.tabControl1.SelectedIndexChanged += new EventHandler(this.tabControl1_SelectedIndexChanged);
            this.tabPage1.Controls.Add(this.comboBox大排行表四顺序);
            this.tabPage1.Controls.Add(this.label3);
            this.tabPage1.Controls.Add(this.comboBox编制日期格式);
            this.tabPage1.Controls.Add(this.groupBox4);
            this.tabPage1.Controls.Add(this.checkBox表五甲不打印合价为0的项);
            this.tabPage1.Controls.Add(this.checkBox设备明细费表一输出不单列);
            this.tabPage1.Controls.Add(this.checkBox表三甲每页最后一行为该页小计);
            this.tabPage1.Controls.Add(this.checkBox表一预备费始终输出);
            this.tabPage1.Controls.Add(this.checkBox材料表中忽略优惠);
            this.tabPage1.Controls.Add(this.checkBox自动替换概预结决字);
            this.tabPage1.Controls.Add(this.checkBox反向打印);
            this.tabPage1.Controls.Add(this.checkBox备品备件费表一输出不单列);
            this.tabPage1.Controls.Add(this.checkBox表二标准埴写方式);
            this.tabPage1.Controls.Add(this.checkBox大排行);
            this.tabPage1.Controls.Add(this.checkBox材料表中按材料类别单独输出四费);
            this.tabPage1.Controls.Add(this.checkBox表一工程费分行输出);
            this.tabPage1.Controls.Add(this.checkBox表三甲单位工日按乘以系数后输出);
            this.tabPage1.Controls.Add(this.checkBox表三甲在不输出扩展定额后缀时定额名称按标准定额输出);
            this.tabPage1.Controls.Add(this.checkBox表三乙机械名称输出时包含规格型号);
            this.tabPage1.Controls.Add(this.checkBox表三甲不打印工日为0的项);
            this.tabPage1.Controls.Add(this.checkBox表四材料表不打印数量为0的项);
            this.tabPage1.Controls.Add(this.label编制日期示例);
            this.tabPage1.Controls.Add(this.checkBox表四材料表不打印单价为0的项);
            this.tabPage1.Controls.Add(this.label大排行表四顺序);
            this.tabPage1.Location = new System.Drawing.Point(4, 0x15);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(0x264, 0x12f);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "打印配置";
            this.comboBox大排行表四顺序.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox大排行表四顺序.Items.AddRange(new object[] { "按工程类别", "设备工程顺序", "线路工程顺序" });
            this.comboBox大排行表四顺序.Location = new System.Drawing.Point(0x1c0, 8);
            this.comboBox大排行表四顺序.Name = "comboBox大排行表四顺序";
            this.comboBox大排行表四顺序.Size = new System.Drawing.Size(0x79, 20);
            this.comboBox大排行表四顺序.TabIndex = 12;
            this.label3.Location = new System.Drawing.Point(0x110, 0xb6);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(0x58, 0x17);
            this.label3.TabIndex = 0x13;
            this.label3.Text = "编制日期格式:";
            this.label3.TextAlign = ContentAlignment.MiddleRight;
            this.comboBox编制日期格式.Items.AddRange(new object[] { "yyyy年MM月dd日", "yyyy年MM月", "yyyy年M月d日", "yy年M月d日", "yy年M月", "yy.MM.dd", "yy.MM", "yy.M.d", "yy.M", "    年  月  日" });
            this.comboBox编制日期格式.Location = new System.Drawing.Point(0x170, 0xb6);
            this.comboBox编制日期格式.MaxDropDownItems = 10;
            this.comboBox编制日期格式.Name = "comboBox编制日期格式";
            this.comboBox编制日期格式.Size = new System.Drawing.Size(0x68, 20);
            this.comboBox编制日期格式.TabIndex = 20;
            this.comboBox编制日期格式.TextChanged += new EventHandler(this.comboBox编制日期格式_TextChanged);
            this.groupBox4.Controls.Add(this.checkedListBox状态);
            this.groupBox4.Location = new System.Drawing.Point(0x150, 0xec);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(0xe0, 0x42);
            this.groupBox4.TabIndex = 0x17;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "表三甲定额名称前自动加状态";
            this.checkedListBox状态.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.checkedListBox状态.CheckOnClick = true;
            this.checkedListBox状态.IntegralHeight = false;
            this.checkedListBox状态.Location = new System.Drawing.Point(8, 20);
            this.checkedListBox状态.MultiColumn = true;
            this.checkedListBox状态.Name = "checkedListBox状态";
            this.checkedListBox状态.Size = new System.Drawing.Size(0xd0, 0x2a);
            this.checkedListBox状态.TabIndex = 0;
            this.checkedListBox状态.MouseUp += new MouseEventHandler(this.checkedListBox状态_MouseUp);
            this.checkBox表三甲单位工日按乘以系数后输出.Location = new System.Drawing.Point(0x150, 0x9a);
            this.checkBox表三甲单位工日按乘以系数后输出.Name = "checkBox表三甲单位工日按乘以系数后输出";
            this.checkBox表三甲单位工日按乘以系数后输出.Size = new System.Drawing.Size(0xd8, 0x18);
            this.checkBox表三甲单位工日按乘以系数后输出.TabIndex = 0x12;
            this.checkBox表三甲单位工日按乘以系数后输出.Text = "表三甲单位工日按乘以系数后输出";
            this.checkBox表三甲在不输出扩展定额后缀时定额名称按标准定额输出.Location = new System.Drawing.Point(0x18, 240);
            this.checkBox表三甲在不输出扩展定额后缀时定额名称按标准定额输出.Name = "checkBox表三甲在不输出扩展定额后缀时定额名称按标准定额输出";
            this.checkBox表三甲在不输出扩展定额后缀时定额名称按标准定额输出.Size = new System.Drawing.Size(0x108, 0x20);
            this.checkBox表三甲在不输出扩展定额后缀时定额名称按标准定额输出.TabIndex = 9;
            this.checkBox表三甲在不输出扩展定额后缀时定额名称按标准定额输出.Text = "表三甲在不输出扩展定额后缀时定额名称按标准定额输出";
            this.checkBox表三乙机械名称输出时包含规格型号.Location = new System.Drawing.Point(0x150, 0xd0);
            this.checkBox表三乙机械名称输出时包含规格型号.Name = "checkBox表三乙机械名称输出时包含规格型号";
            this.checkBox表三乙机械名称输出时包含规格型号.Size = new System.Drawing.Size(240, 0x18);
            this.checkBox表三乙机械名称输出时包含规格型号.TabIndex = 0x16;
            this.checkBox表三乙机械名称输出时包含规格型号.Text = "表三乙机械名称输出时包含规格型号";
            this.checkBox表三甲不打印工日为0的项.Location = new System.Drawing.Point(0x18, 0x112);
            this.checkBox表三甲不打印工日为0的项.Name = "checkBox表三甲不打印工日为0的项";
            this.checkBox表三甲不打印工日为0的项.Size = new System.Drawing.Size(0xb8, 0x18);
            this.checkBox表三甲不打印工日为0的项.TabIndex = 10;
            this.checkBox表三甲不打印工日为0的项.Text = "表三甲不打印工日为0的项";
            this.checkBox表四材料表不打印数量为0的项.Location = new System.Drawing.Point(0x150, 0x6a);
            this.checkBox表四材料表不打印数量为0的项.Name = "checkBox表四材料表不打印数量为0的项";
            this.checkBox表四材料表不打印数量为0的项.Size = new System.Drawing.Size(0xc4, 0x18);
            this.checkBox表四材料表不打印数量为0的项.TabIndex = 0x10;
            this.checkBox表四材料表不打印数量为0的项.Text = "表四材料表不打印数量为0的项";
            this.label编制日期示例.Location = new System.Drawing.Point(480, 0xb6);
            this.label编制日期示例.Name = "label编制日期示例";
            this.label编制日期示例.Size = new System.Drawing.Size(0x80, 0x17);
            this.label编制日期示例.TabIndex = 0x15;
            this.label编制日期示例.Text = "示例:";
            this.label编制日期示例.TextAlign = ContentAlignment.MiddleLeft;
            this.checkBox表四材料表不打印单价为0的项.Location = new System.Drawing.Point(0x150, 0x84);
            this.checkBox表四材料表不打印单价为0的项.Name = "checkBox表四材料表不打印单价为0的项";
            this.checkBox表四材料表不打印单价为0的项.Size = new System.Drawing.Size(0xc6, 0x18);
            this.checkBox表四材料表不打印单价为0的项.TabIndex = 0x11;
            this.checkBox表四材料表不打印单价为0的项.Text = "表四材料表不打印单价为0的项";
            this.label大排行表四顺序.Location = new System.Drawing.Point(0x150, 6);
            this.label大排行表四顺序.Name = "label大排行表四顺序";
            this.label大排行表四顺序.Size = new System.Drawing.Size(0x68, 0x17);
            this.label大排行表四顺序.TabIndex = 11;
            this.label大排行表四顺序.Text = "大排行表四顺序:";
            this.label大排行表四顺序.TextAlign = ContentAlignment.MiddleRight;
            this.tabPage2.Controls.Add(this.comboBox单项工程排序方式);
            this.tabPage2.Controls.Add(this.label4);
            this.tabPage2.Controls.Add(this.textBox材料表中不计入造价的材料备注文字);
            this.tabPage2.Controls.Add(this.label2);
            this.tabPage2.Controls.Add(this.groupBox3);
            this.tabPage2.Controls.Add(this.groupBox2);
            this.tabPage2.Controls.Add(this.groupBox1);
            this.tabPage2.Controls.Add(this.checkBox备品备件费作为需安设备费);
            this.tabPage2.Controls.Add(this.checkBox设备明细费作为需安设备费);
            this.tabPage2.Controls.Add(this.checkBox表四材料单价保留4位);
            this.tabPage2.Controls.Add(this.checkBox运营费在表一中列支);
            this.tabPage2.Controls.Add(this.checkBox生产准备费人数按进一法计算);
            this.tabPage2.Controls.Add(this.checkBox其它类材料不计四费);
            this.tabPage2.Controls.Add(this.checkBox工程监理费费率使用内差法计算);
            this.tabPage2.Controls.Add(this.label5);
            this.tabPage2.Location = new System.Drawing.Point(4, 0x15);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new System.Drawing.Size(0x264, 0x12f);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "其它配置";
            this.comboBox单项工程排序方式.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox单项工程排序方式.Items.AddRange(new object[] { "建立顺序", "工程名称", "工程编号", "建立顺序(倒序)", "工程名称(倒序)", "工程编号(倒序)" });
            this.comboBox单项工程排序方式.Location = new System.Drawing.Point(0xb1, 0x103);
            this.comboBox单项工程排序方式.Name = "comboBox单项工程排序方式";
            this.comboBox单项工程排序方式.Size = new System.Drawing.Size(100, 20);
            this.comboBox单项工程排序方式.TabIndex = 30;
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(8, 0x108);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(0x9f, 14);
            this.label4.TabIndex = 0x1d;
            this.label4.Text = "单项工程在导视树中排序按:";
            this.label4.TextAlign = ContentAlignment.MiddleRight;
            this.textBox材料表中不计入造价的材料备注文字.Location = new System.Drawing.Point(0x1b0, 0xe8);
            this.textBox材料表中不计入造价的材料备注文字.Name = "textBox材料表中不计入造价的材料备注文字";
            this.textBox材料表中不计入造价的材料备注文字.Size = new System.Drawing.Size(0xa8, 0x15);
            this.textBox材料表中不计入造价的材料备注文字.TabIndex = 0x1c;
            this.textBox材料表中不计入造价的材料备注文字.Text = "不计入造价";
            this.textBox材料表中不计入造价的材料备注文字.Validating += new CancelEventHandler(this.textBox材料表中不计入造价的材料备注文字_Validating);
            this.label2.Location = new System.Drawing.Point(0xd8, 0xe8);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(0xd0, 0x17);
            this.label2.TabIndex = 0x1b;
            this.label2.Text = "材料表中不计入造价的材料备注文字:";
            this.label2.TextAlign = ContentAlignment.MiddleRight;
            this.groupBox3.Controls.Add(this.checkBox利库材料费计入主材费);
            this.groupBox3.Controls.Add(this.checkBox利库材料计算税金);
            this.groupBox3.Controls.Add(this.checkBox利库材料计算辅材费);
            this.groupBox3.Controls.Add(this.checkBox利库材料计算表五相关费用);
            this.groupBox3.Controls.Add(this.checkBox利库材料费直接计入表一需安设备费);
            this.groupBox3.Controls.Add(this.checkBox利库材料费计入表一);
            this.groupBox3.Location = new System.Drawing.Point(0x198, 8);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(200, 0x9c);
            this.groupBox3.TabIndex = 0x1a;
            this.groupBox3.TabStop = false;
            this.groupBox2.Controls.Add(this.checkBox自筹材料计算税金);
            this.groupBox2.Controls.Add(this.checkBox自筹材料费计入表一);
            this.groupBox2.Controls.Add(this.checkBox自筹材料计算辅材费);
            this.groupBox2.Controls.Add(this.checkBox自筹材料费直接计入表一需安设备费);
            this.groupBox2.Controls.Add(this.checkBox自筹材料计算表五相关费用);
            this.groupBox2.Controls.Add(this.checkBox自筹材料费计入主材费);
            this.groupBox2.Location = new System.Drawing.Point(0xd0, 8);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(200, 0x9c);
            this.groupBox2.TabIndex = 0x19;
            this.groupBox2.TabStop = false;
            this.groupBox1.Controls.Add(this.checkBox局供材料计算辅材费);
            this.groupBox1.Controls.Add(this.checkBox局供材料计算表五相关费用);
            this.groupBox1.Controls.Add(this.checkBox局供材料费计入主材费);
            this.groupBox1.Controls.Add(this.checkBox局供材料费计入表一);
            this.groupBox1.Controls.Add(this.checkBox局供材料计算税金);
            this.groupBox1.Controls.Add(this.checkBox局供材料费直接计入表一需安设备费);
            this.groupBox1.Location = new System.Drawing.Point(8, 8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(200, 0x9c);
            this.groupBox1.TabIndex = 0x18;
            this.groupBox1.TabStop = false;
            this.checkBox工程监理费费率使用内差法计算.Location = new System.Drawing.Point(8, 0xe8);
            this.checkBox工程监理费费率使用内差法计算.Name = "checkBox工程监理费费率使用内差法计算";
            this.checkBox工程监理费费率使用内差法计算.Size = new System.Drawing.Size(200, 0x18);
            this.checkBox工程监理费费率使用内差法计算.TabIndex = 0x18;
            this.checkBox工程监理费费率使用内差法计算.Text = "工程监理费费率使用内差法计算";
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(0x11a, 0x108);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(0xb2, 14);
            this.label5.TabIndex = 0x1d;
            this.label5.Text = "(此设置在重新打开工程后生效)";
            this.label5.TextAlign = ContentAlignment.MiddleLeft;
            this.errorProvider1.DataMember = null;
            this.AcceptButton = this.buttonOK;
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            base.CancelButton = this.buttonCancel;
            base.ClientSize = new System.Drawing.Size(0x27e, 0x188);
            base.Controls.Add(this.tabControl1);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.buttonOK);
            base.Controls.Add(this.buttonCancel);
            base.Controls.Add(this.checkBox自动全部生成);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "SpecialConfigForm";
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "特殊配置";
            base.Load += new EventHandler(this.SpecialConfigForm_Load);
            base.Closed += new EventHandler(this.SpecialConfigForm_Closed);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Every one of the six slots must be filled by Get材料费CheckBox, or the loops below hit a
        /// null entry. cbSender is null when called from Load, which applies only the
        /// sender-independent rules.
        /// </summary>
        private void SetEnable材料费(CheckBox cbSender, string strHead, EventHandler handler)
        {
            CheckBox[] chs = new CheckBox[6];
            this.Get材料费CheckBox(chs, this.tabPage2, strHead);
            foreach (CheckBox box2 in chs)
            {
                // Unhooking first stops the Checked assignments below from re-entering this
                // method. Removing a fresh delegate works because delegates compare equal by
                // target and method. On the first call from Load nothing is attached yet, so this
                // is a no-op and the loop at the end attaches the handler for the first time.
                box2.CheckedChanged -= handler;
            }
            int index = chs.Length - 1;
            // When "直接计入表一需安设备费" is checked, the other five options are forced off and locked.
            if (chs[index].Checked)
            {
                for (int i = 0; i < index; i++)
                {
                    chs[i].Checked = false;
                    chs[i].Enabled = false;
                }
            }
            else
            {
                // Enable flags for slots 0–4. All default to enabled except slot 4 (计入表一), which
                // follows slot 0 at the assignment below.
                bool[] flagArray2 = new bool[] { true, true, true, true, true, true };
                int num3 = index - 1;
                chs[num3].Enabled = chs[0].Checked;
                // Checking 计入主材费 also checks 计入表一, 辅材费 and 表五相关费用. Unchecking it only clears 计入表一.
                if (cbSender == chs[0])
                {
                    chs[num3].Checked = chs[0].Checked;
                    if (chs[0].Checked)
                    {
                        chs[2].Checked = chs[3].Checked = true;
                    }
                }
                else if (cbSender == chs[index])
                {
                    for (int j = 0; j < index; j++)
                    {
                        chs[j].Checked = true;
                    }
                }
                flagArray2[num3] = chs[0].Checked;
                for (int k = 0; k < index; k++)
                {
                    chs[k].Enabled = flagArray2[k];
                }
            }
            foreach (CheckBox box3 in chs)
            {
                box3.CheckedChanged += handler;
            }
        }

        /// <summary>
        /// Any exception in the query or binding is swallowed, which leaves the state list empty.
        /// </summary>
        private void Set工程状态()
        {
            try
            {
                // Splits the list into about two columns. The designer width of 208 gives 208 /
                // 2.1 = 99.04, truncated to 99.
                this.checkedListBox状态.ColumnWidth = (int) (this.checkedListBox状态.Width / 2.1);
                // Appends a filter to the query from Tool.GetString(10) so that rows whose 描述 is
                // '新建' are not listed.
                using (OleDbDataAdapter adapter = Tool.GetRationDataAdapter(Tool.GetString(10) + " Where 描述<>'新建'"))
                {
                    DataTable dataTable = new DataTable();
                    adapter.Fill(dataTable);
                    this.checkedListBox状态.DataSource = dataTable;
                    this.checkedListBox状态.DisplayMember = "描述";
                    this.checkedListBox状态.ValueMember = "描述";
                }
                // Called directly so the stored exclusion string is applied as soon as the items
                // exist.
                this.tabControl1_SelectedIndexChanged(null, null);
            }
            catch
            {
            }
        }

        private void SpecialConfigForm_Closed(object sender, EventArgs e)
        {
            Utility.CurrentHelp = this.m_strOldHelp;
        }

        private void SpecialConfigForm_Load(object sender, EventArgs e)
        {
            // Runs before the settings are copied, so the state list is populated and checked
            // first.
            this.Set工程状态();
            this.m_strOldHelp = Utility.CurrentHelp;
            Utility.CurrentHelp = "6-10";
            if (base.Owner != null)
            {
                // The dialog takes its owner's icon only when shown with an owner.
                base.Icon = base.Owner.Icon;
            }
            this.checkBox其它类材料不计四费.Checked = Utility.OtherType材料不计四费;
            this.checkBox大排行.Checked = Utility.NeedTotalIndex;
            this.checkBox自动替换概预结决字.Checked = Utility.自动替换概预结决字;
            this.checkBox表二标准埴写方式.Checked = Utility.Tab2标准埴写方式;
            this.checkBox反向打印.Checked = Utility.反向打印;
            this.checkBox表四材料单价保留4位.Checked = Utility.表四材料单价保留4位;
            this.checkBox材料表中忽略优惠.Checked = Utility.表四材料表忽略优惠;
            this.checkBox材料表中按材料类别单独输出四费.Checked = Utility.表四材料表中按材料类别单独输出四费;
            this.checkBox表一工程费分行输出.Checked = Utility.表一工程费分行输出;
            this.checkBox表一预备费始终输出.Checked = Utility.表一预备费始终输出;
            this.comboBox编制日期格式.Text = Utility.编制日期格式;
            this.checkBox局供材料费计入主材费.Checked = Utility.局供材料费计入主材费;
            this.checkBox自筹材料费计入主材费.Checked = Utility.自筹材料费计入主材费;
            this.checkBox利库材料费计入主材费.Checked = Utility.利库材料费计入主材费;
            this.checkBox局供材料费计入表一.Checked = Utility.局供材料费计入表一;
            this.checkBox自筹材料费计入表一.Checked = Utility.自筹材料费计入表一;
            this.checkBox利库材料费计入表一.Checked = Utility.利库材料费计入表一;
            this.checkBox局供材料费直接计入表一需安设备费.Checked = Utility.局供材料费直接计入表一需安设备费;
            this.checkBox自筹材料费直接计入表一需安设备费.Checked = Utility.自筹材料费直接计入表一需安设备费;
            this.checkBox利库材料费直接计入表一需安设备费.Checked = Utility.利库材料费直接计入表一需安设备费;
            this.checkBox局供材料计算税金.Checked = Utility.局供材料计算税金;
            this.checkBox局供材料计算辅材费.Checked = Utility.局供材料计算辅材费;
            this.checkBox局供材料计算表五相关费用.Checked = Utility.局供材料计算表五相关费用;
            this.checkBox自筹材料计算辅材费.Checked = Utility.自筹材料计算辅材费;
            this.checkBox自筹材料计算表五相关费用.Checked = Utility.自筹材料计算表五相关费用;
            this.checkBox自筹材料计算税金.Checked = Utility.自筹材料计算税金;
            this.checkBox利库材料计算辅材费.Checked = Utility.利库材料计算辅材费;
            this.checkBox利库材料计算表五相关费用.Checked = Utility.利库材料计算表五相关费用;
            this.checkBox利库材料计算税金.Checked = Utility.利库材料计算税金;
            this.checkBox备品备件费作为需安设备费.Checked = Utility.备品备件费作为需安设备费;
            this.checkBox备品备件费表一输出不单列.Checked = Utility.备品备件费表一输出不单列;
            this.checkBox设备明细费表一输出不单列.Checked = Utility.设备明细费表一输出不单列;
            this.checkBox设备明细费作为需安设备费.Checked = Utility.设备明细费作为需安设备费;
            this.checkBox运营费在表一中列支.Checked = Utility.运营费在表一中列支;
            this.checkBox生产准备费人数按进一法计算.Checked = Utility.生产准备费人数按进一法计算;
            this.checkBox工程监理费费率使用内差法计算.Checked = Utility.工程监理费费率使用内差法计算;
            this.checkBox表三甲单位工日按乘以系数后输出.Checked = Utility.表三甲单位工日按乘以系数后输出;
            this.checkBox自动全部生成.Checked = Utility.自动全部生成;
            this.checkBox表五甲不打印合价为0的项.Checked = Utility.表五甲不打印合价为0的项;
            this.checkBox表三甲不打印工日为0的项.Checked = Utility.表三甲不打印工日为0的项;
            this.checkBox表四材料表不打印数量为0的项.Checked = Utility.表四材料表不打印数量为0的项;
            this.checkBox表四材料表不打印单价为0的项.Checked = Utility.表四材料表不打印单价为0的项;
            this.checkBox表三甲每页最后一行为该页小计.Checked = Utility.表三甲每页最后一行为该页小计;
            this.checkBox表三甲在不输出扩展定额后缀时定额名称按标准定额输出.Checked = Utility.表三甲在不输出扩展定额后缀时定额名称按标准定额输出;
            this.checkBox表三乙机械名称输出时包含规格型号.Checked = Utility.表三乙机械名称输出时包含规格型号;
            // Setting Checked fires the hooked 忽略优惠 handler only if the value changes. This
            // explicit call covers the case where the loaded value equals the default.
            this.Enable表四材料表中按材料类别单独输出四费();
            // These null-sender calls enforce the group rules on the loaded values and attach the
            // three group handlers for the first time.
            this.checkBox局供材料费_CheckedChanged(null, null);
            this.checkBox自筹材料费_CheckedChanged(null, null);
            this.checkBox利库材料费_CheckedChanged(null, null);
            this.textBox材料表中不计入造价的材料备注文字.Text = Utility.材料表中不计入造价的材料备注文字;
            // The combo has three items, so Utility.大排行方式 must be 0–2, or -1 for no selection.
            this.comboBox大排行表四顺序.SelectedIndex = Utility.大排行方式;
            // Called explicitly for the same reason as the 忽略优惠 call above: an unchanged Checked
            // value raises no event.
            this.checkBox大排行_CheckedChanged(null, null);
            // The enum value is used as an index into the six sort choices, so it must map to 0–5.
            this.comboBox单项工程排序方式.SelectedIndex = (int) Utility.单项工程排序方式;
        }

        /// <summary>
        /// If validation is canceled, for example because the remark text is blank, nothing is
        /// copied back or saved.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            if (!base.Validate())
            {
                return;
            }
            Utility.OtherType材料不计四费 = this.checkBox其它类材料不计四费.Checked;
            Utility.NeedTotalIndex = this.checkBox大排行.Checked;
            Utility.自动替换概预结决字 = this.checkBox自动替换概预结决字.Checked;
            Utility.Tab2标准埴写方式 = this.checkBox表二标准埴写方式.Checked;
            Utility.反向打印 = this.checkBox反向打印.Checked;
            Utility.表四材料单价保留4位 = this.checkBox表四材料单价保留4位.Checked;
            Utility.表四材料表忽略优惠 = this.checkBox材料表中忽略优惠.Checked;
            Utility.表四材料表中按材料类别单独输出四费 = this.checkBox材料表中按材料类别单独输出四费.Checked;
            Utility.表一工程费分行输出 = this.checkBox表一工程费分行输出.Checked;
            Utility.表一预备费始终输出 = this.checkBox表一预备费始终输出.Checked;
            Utility.编制日期格式 = this.comboBox编制日期格式.Text;
            Utility.运营费在表一中列支 = this.checkBox运营费在表一中列支.Checked;
            Utility.生产准备费人数按进一法计算 = this.checkBox生产准备费人数按进一法计算.Checked;
            Utility.表五甲不打印合价为0的项 = this.checkBox表五甲不打印合价为0的项.Checked;
            Utility.表三甲不打印工日为0的项 = this.checkBox表三甲不打印工日为0的项.Checked;
            Utility.表三甲每页最后一行为该页小计 = this.checkBox表三甲每页最后一行为该页小计.Checked;
            Utility.表四材料表不打印数量为0的项 = this.checkBox表四材料表不打印数量为0的项.Checked;
            Utility.表四材料表不打印单价为0的项 = this.checkBox表四材料表不打印单价为0的项.Checked;
            Utility.局供材料费直接计入表一需安设备费 = this.checkBox局供材料费直接计入表一需安设备费.Checked;
            Utility.自筹材料费直接计入表一需安设备费 = this.checkBox自筹材料费直接计入表一需安设备费.Checked;
            Utility.利库材料费直接计入表一需安设备费 = this.checkBox利库材料费直接计入表一需安设备费.Checked;
            Utility.局供材料费计入主材费 = this.checkBox局供材料费计入主材费.Checked;
            Utility.自筹材料费计入主材费 = this.checkBox自筹材料费计入主材费.Checked;
            Utility.利库材料费计入主材费 = this.checkBox利库材料费计入主材费.Checked;
            Utility.局供材料费计入表一 = this.checkBox局供材料费计入表一.Checked;
            Utility.自筹材料费计入表一 = this.checkBox自筹材料费计入表一.Checked;
            Utility.利库材料费计入表一 = this.checkBox利库材料费计入表一.Checked;
            Utility.局供材料计算税金 = this.checkBox局供材料计算税金.Checked;
            Utility.局供材料计算辅材费 = this.checkBox局供材料计算辅材费.Checked;
            Utility.局供材料计算表五相关费用 = this.checkBox局供材料计算表五相关费用.Checked;
            Utility.自筹材料计算辅材费 = this.checkBox自筹材料计算辅材费.Checked;
            Utility.自筹材料计算表五相关费用 = this.checkBox自筹材料计算表五相关费用.Checked;
            Utility.自筹材料计算税金 = this.checkBox自筹材料计算税金.Checked;
            Utility.利库材料计算辅材费 = this.checkBox利库材料计算辅材费.Checked;
            Utility.利库材料计算表五相关费用 = this.checkBox利库材料计算表五相关费用.Checked;
            Utility.利库材料计算税金 = this.checkBox利库材料计算税金.Checked;
            Utility.自动全部生成 = this.checkBox自动全部生成.Checked;
            Utility.备品备件费作为需安设备费 = this.checkBox备品备件费作为需安设备费.Checked;
            Utility.备品备件费表一输出不单列 = this.checkBox备品备件费表一输出不单列.Checked;
            Utility.设备明细费表一输出不单列 = this.checkBox设备明细费表一输出不单列.Checked;
            Utility.设备明细费作为需安设备费 = this.checkBox设备明细费作为需安设备费.Checked;
            Utility.工程监理费费率使用内差法计算 = this.checkBox工程监理费费率使用内差法计算.Checked;
            Utility.表三甲单位工日按乘以系数后输出 = this.checkBox表三甲单位工日按乘以系数后输出.Checked;
            Utility.表三甲在不输出扩展定额后缀时定额名称按标准定额输出 = this.checkBox表三甲在不输出扩展定额后缀时定额名称按标准定额输出.Checked;
            Utility.表三乙机械名称输出时包含规格型号 = this.checkBox表三乙机械名称输出时包含规格型号.Checked;
            // Stored trimmed; the Validating handler has already rejected text that trims to
            // empty.
            Utility.材料表中不计入造价的材料备注文字 = this.textBox材料表中不计入造价的材料备注文字.Text.Trim();
            Utility.大排行方式 = this.comboBox大排行表四顺序.SelectedIndex;
            Utility.单项工程排序方式 = (Utility.P单项工程排列方式Enum) this.comboBox单项工程排序方式.SelectedIndex;
            // Runs after every Utility value is assigned, so all values copied above are included
            // in the save.
            Utility.Save配置信息();
        }

        private void checkBox材料表中忽略优惠_CheckedChanged(object sender, EventArgs e)
        {
            this.Enable表四材料表中按材料类别单独输出四费();
        }

        private void checkBox局供材料费_CheckedChanged(object sender, EventArgs e)
        {
            // The prefix selects this group's six boxes. The handler is passed in so SetEnable材料费
            // can detach and reattach it around its own changes.
            this.SetEnable材料费(sender as CheckBox, "checkBox局供材料", new EventHandler(this.checkBox局供材料费_CheckedChanged));
        }

        private void checkBox利库材料费_CheckedChanged(object sender, EventArgs e)
        {
            this.SetEnable材料费(sender as CheckBox, "checkBox利库材料", new EventHandler(this.checkBox利库材料费_CheckedChanged));
        }

        private void checkBox自筹材料费_CheckedChanged(object sender, EventArgs e)
        {
            this.SetEnable材料费(sender as CheckBox, "checkBox自筹材料", new EventHandler(this.checkBox自筹材料费_CheckedChanged));
        }

        private void textBox材料表中不计入造价的材料备注文字_Validating(object sender, CancelEventArgs e)
        {
            // Whitespace-only text counts as empty. Canceling keeps focus in the box and shows the
            // error icon until valid text is entered.
            if (this.textBox材料表中不计入造价的材料备注文字.Text.Trim().Length == 0)
            {
                this.errorProvider1.SetError(this.textBox材料表中不计入造价的材料备注文字, "文字不能为空");
                e.Cancel = true;
            }
            else
            {
                // An empty message clears the error icon.
                this.errorProvider1.SetError(this.textBox材料表中不计入造价的材料备注文字, "");
            }
        }

        /// <summary>
        /// Previews today's date in the typed custom format, e.g. "yy.M" gives a two-digit year, a
        /// dot and the month without a leading zero. If formatting throws, the catch leaves the
        /// previous preview in place.
        /// </summary>
        private void comboBox编制日期格式_TextChanged(object sender, EventArgs e)
        {
            try
            {
                string text = this.comboBox编制日期格式.Text;
                if (text.Length > 0)
                {
                    this.label编制日期示例.Text = "示例:" + System.DateTime.Now.Date.ToString(text);
                }
                else
                {
                    this.label编制日期示例.Text = "示例:";
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// The 表四 order choice only applies to 大排行 page numbering, so it is greyed out when that
        /// box is clear.
        /// </summary>
        private void checkBox大排行_CheckedChanged(object sender, EventArgs e)
        {
            this.comboBox大排行表四顺序.Enabled = this.checkBox大排行.Checked;
            this.label大排行表四顺序.Enabled = this.checkBox大排行.Checked;
        }

        /// <summary>
        /// Checks every state whose name does not appear wrapped in $ in the stored string. For
        /// example, with "$A$", every item except A becomes checked. Items already checked are
        /// never unchecked here.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            string str = Utility.不自动加在定额编号上的状态;
            for (int i = 0; i < this.checkedListBox状态.Items.Count; i++)
            {
                System.Data.DataRowView view = this.checkedListBox状态.Items[i] as System.Data.DataRowView;
                if (str.IndexOf("$" + view[this.checkedListBox状态.DisplayMember] + "$") == -1)
                {
                    this.checkedListBox状态.SetItemChecked(i, true);
                }
            }
        }

        /// <summary>
        /// Rebuilds the exclusion string from all unchecked items. For example, unchecked A and B
        /// give "$A$$B$". The result is assigned to Utility immediately, so it is kept even if the
        /// dialog is canceled.
        /// </summary>
        private void checkedListBox状态_MouseUp(object sender, MouseEventArgs e)
        {
            string str = "";
            for (int i = 0; i < this.checkedListBox状态.Items.Count; i++)
            {
                if (!this.checkedListBox状态.GetItemChecked(i))
                {
                    System.Data.DataRowView view = this.checkedListBox状态.Items[i] as System.Data.DataRowView;
                    str = str + "$" + view[this.checkedListBox状态.DisplayMember] + "$";
                }
            }
            Utility.不自动加在定额编号上的状态 = str;
        }
    }
}
