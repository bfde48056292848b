/*
 * A WinForms user control for picking the reason labour days and machine shifts are raised, and
 * the resulting labour and machine ratios. On Load and in DoRefreshData, ClassGetFeeRatio supplies
 * per-reason ratios for the current fee-ratio library, shown as percent text in TXT01–TXT12.
 * SetRadioButton reads the checked option, parses the matching pair of texts, or takes NUD01/NUD02
 * for the custom option, and shows the effective ratios in TXT13/TXT14. GetData copies the stored
 * choice from m_clsMain into the controls. SetData writes the selection, the custom percentages
 * and the parsed TXT13/TXT14 ratios back to m_clsMain.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using System.Text;//stringbuilder
namespace brareria
{
    internal class UC_RenGongAndJiXieGetFee : UCBase
    {
        private System.Windows.Forms.Label label55;
        private System.Windows.Forms.Label label92;
        private System.Windows.Forms.Label label93;
        private System.Windows.Forms.Label label94;
        private System.Windows.Forms.Label label58;
        private System.Windows.Forms.GroupBox GB01;

        #region Designer 变量、方法
        private System.Windows.Forms.Panel P00;
        private System.Windows.Forms.Panel P01;
        private System.Windows.Forms.Panel P02;
        private System.Windows.Forms.Panel P05;
        private System.Windows.Forms.Panel P03;
        private System.Windows.Forms.Panel P04;
        private System.Windows.Forms.Panel P06;
        private brareria.QuameDexRadioButton RB01;
        private brareria.QuameDexRadioButton RB02;
        private brareria.QuameDexRadioButton RB03;
        private brareria.QuameDexRadioButton RB04;
        private brareria.QuameDexRadioButton RB05;
        private brareria.QuameDexRadioButton RB06;
        private brareria.QuameDexRadioButton RB07;
        /// <summary>
        /// TXT01–TXT12 form six rows of ratio pairs: odd numbers hold the labour ratio and even
        /// numbers the machine ratio, in the same order as RB01–RB06. TXT13/TXT14 hold the
        /// effective pair that SetData saves.
        /// </summary>
        private System.Windows.Forms.TextBox TXT01;
        private System.Windows.Forms.TextBox TXT02;
        private System.Windows.Forms.TextBox TXT03;
        private System.Windows.Forms.TextBox TXT04;
        private System.Windows.Forms.TextBox TXT06;
        private System.Windows.Forms.TextBox TXT05;
        private System.Windows.Forms.TextBox TXT08;
        private System.Windows.Forms.TextBox TXT07;
        private System.Windows.Forms.TextBox TXT09;
        private System.Windows.Forms.TextBox TXT10;
        private System.Windows.Forms.TextBox TXT11;
        private System.Windows.Forms.TextBox TXT12;
        private System.Windows.Forms.TextBox TXT14;
        private System.Windows.Forms.TextBox TXT13;
        private System.Windows.Forms.TextBox TXT15;
        /// <summary>
        /// Custom percentages for the seventh option. The designer sets the range 0–200, a 0.01
        /// step and a default of 100; they are enabled only while RB07 is checked.
        /// </summary>
        private brareria.QuameDexNumericUpDown NUD01;
        private brareria.QuameDexNumericUpDown NUD02;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;


        private System.ComponentModel.Container components = null;
        #endregion
        /// <summary>
        /// Only builds the controls; ratio texts are filled later by the Load handler or
        /// DoRefreshData.
        /// </summary>
        public UC_RenGongAndJiXieGetFee()
        {
            // 该调用是 Windows.Forms 窗体设计器所必需的。
            InitializeComponent();
        }
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only managed components are released when disposing is true; the base class always
            // runs afterwards.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region 操作部分
        public override bool SetData()
        {
            // If no button is checked, m_nKuDaYuanYing keeps its previous value.
            if (RB01.Checked)
            {
                m_clsMain.m_nKuDaYuanYing = E_TAB3_KuoDaYuanYin.Normal;
            }
            else if (RB02.Checked)
            {
                m_clsMain.m_nKuDaYuanYing = E_TAB3_KuoDaYuanYin.HB2000;
            }
            else if (RB03.Checked)
            {
                m_clsMain.m_nKuDaYuanYing = E_TAB3_KuoDaYuanYin.HB3000;
            }
            else if (RB04.Checked)
            {
                m_clsMain.m_nKuDaYuanYing = E_TAB3_KuoDaYuanYin.HB4000;
            }
            else if (RB05.Checked)
            {
                m_clsMain.m_nKuDaYuanYing = E_TAB3_KuoDaYuanYin.YSSL;
            }
            else if (RB06.Checked)
            {
                m_clsMain.m_nKuDaYuanYing = E_TAB3_KuoDaYuanYin.FGDSM;
            }
            else if (RB07.Checked)
            {
                m_clsMain.m_nKuDaYuanYing = E_TAB3_KuoDaYuanYin.USEDEF;
            }

            // The custom percentages are saved whichever option is checked, so switching back to
            // RB07 later restores them; 150.00 in NUD01 is stored as 1.5.
            m_clsMain.m_decUseDefKuoDaRenGong = NUD01.Value / 100;
            m_clsMain.m_decUseDefKuoDaJiXie = NUD02.Value / 100;

            // The effective ratio is parsed back from the displayed text, so the saved value is
            // the one shown, e.g. "13.00%" becomes 0.13.
            m_clsMain.m_decKuoDaRenGong = GetDecimal(TXT13.Text);
            m_clsMain.m_decKuoDaJiXie = GetDecimal(TXT14.Text);

            return true;
        }
        public override bool GetData()
        {
            // A stored value that matches no option leaves every button unchecked, and
            // SetRadioButton then shows 0.00%.
            RB01.Checked = (m_clsMain.m_nKuDaYuanYing == E_TAB3_KuoDaYuanYin.Normal);
            RB02.Checked = (m_clsMain.m_nKuDaYuanYing == E_TAB3_KuoDaYuanYin.HB2000);
            RB03.Checked = (m_clsMain.m_nKuDaYuanYing == E_TAB3_KuoDaYuanYin.HB3000);
            RB04.Checked = (m_clsMain.m_nKuDaYuanYing == E_TAB3_KuoDaYuanYin.HB4000);
            RB05.Checked = (m_clsMain.m_nKuDaYuanYing == E_TAB3_KuoDaYuanYin.YSSL);
            RB06.Checked = (m_clsMain.m_nKuDaYuanYing == E_TAB3_KuoDaYuanYin.FGDSM);
            RB07.Checked = (m_clsMain.m_nKuDaYuanYing == E_TAB3_KuoDaYuanYin.USEDEF);

            // NumericUpDown throws ArgumentOutOfRangeException if the stored fraction times 100
            // falls outside 0–200. Setting Value fires the ValueChanged handlers, which put the
            // custom values into TXT13/TXT14 even when another option is checked.
            NUD01.Value = m_clsMain.m_decUseDefKuoDaRenGong * 100;
            NUD02.Value = m_clsMain.m_decUseDefKuoDaJiXie * 100;

            // Runs last so TXT13/TXT14 and the enabled state reflect the checked option,
            // overwriting what the NUD ValueChanged handlers just wrote.
            SetRadioButton();
            return true;
        }
        #region Windows 窗体设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要使用代码编辑器 
        /// 修改此方法的内容。 
        /// </summary> 
        private void InitializeComponent()
        {
            this.P00 = new System.Windows.Forms.Panel();
            this.GB01 = new System.Windows.Forms.GroupBox();
            this.P01 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.TXT01 = new System.Windows.Forms.TextBox();
            this.RB07 = new brareria.QuameDexRadioButton();
            this.P05 = new System.Windows.Forms.Panel();
            this.NUD01 = new brareria.QuameDexNumericUpDown();
            this.label55 = new System.Windows.Forms.Label();
            this.RB01 = new brareria.QuameDexRadioButton();
            this.RB02 = new brareria.QuameDexRadioButton();
            this.RB03 = new brareria.QuameDexRadioButton();
            this.RB04 = new brareria.QuameDexRadioButton();
            this.RB05 = new brareria.QuameDexRadioButton();
            this.RB06 = new brareria.QuameDexRadioButton();
            this.P02 = new System.Windows.Forms.Panel();
            this.NUD02 = new brareria.QuameDexNumericUpDown();
            this.label92 = new System.Windows.Forms.Label();
            this.label93 = new System.Windows.Forms.Label();
            this.P03 = new System.Windows.Forms.Panel();
            this.P04 = new System.Windows.Forms.Panel();
            this.TXT02 = new System.Windows.Forms.TextBox();
            this.TXT04 = new System.Windows.Forms.TextBox();
            this.TXT03 = new System.Windows.Forms.TextBox();
            this.TXT06 = new System.Windows.Forms.TextBox();
            this.TXT05 = new System.Windows.Forms.TextBox();
            this.TXT08 = new System.Windows.Forms.TextBox();
            this.TXT07 = new System.Windows.Forms.TextBox();
            this.TXT09 = new System.Windows.Forms.TextBox();
            this.TXT10 = new System.Windows.Forms.TextBox();
            this.TXT12 = new System.Windows.Forms.TextBox();
            this.TXT11 = new System.Windows.Forms.TextBox();
            this.TXT14 = new System.Windows.Forms.TextBox();
            this.TXT13 = new System.Windows.Forms.TextBox();
            this.label94 = new System.Windows.Forms.Label();
            this.P06 = new System.Windows.Forms.Panel();
            this.TXT15 = new System.Windows.Forms.TextBox();
            this.label58 = new System.Windows.Forms.Label();
            this.P00.SuspendLayout();
            this.GB01.SuspendLayout();
            this.P01.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NUD01)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUD02)).BeginInit();
            this.P06.SuspendLayout();
            this.SuspendLayout();
            // 
            // P00
            // 
            this.P00.BackColor = System.Drawing.Color.GhostWhite;
            this.P00.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.GB01,
            this.P06});
            this.P00.Dock = System.Windows.Forms.DockStyle.Fill;
            this.P00.Name = "P00";
            this.P00.Size = new System.Drawing.Size(624, 328);
            this.P00.TabIndex = 0;
            // 
            // GB01
            // 
            this.GB01.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.P01});
            this.GB01.Location = new System.Drawing.Point(8, 8);
            this.GB01.Name = "GB01";
            this.GB01.Size = new System.Drawing.Size(428, 312);
            this.GB01.TabIndex = 0;
            this.GB01.TabStop = false;
            this.GB01.Text = " 扩大工日与机械台班";
            // 
            // P01
            // 
            this.P01.BackColor = System.Drawing.SystemColors.Control;
            this.P01.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.P01.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.label2,
            this.label1,
            this.TXT01,
            this.RB07,
            this.P05,
            this.NUD01,
            this.label55,
            this.RB01,
            this.RB02,
            this.RB03,
            this.RB04,
            this.RB05,
            this.RB06,
            this.P02,
            this.NUD02,
            this.label92,
            this.label93,
            this.P03,
            this.P04,
            this.TXT02,
            this.TXT04,
            this.TXT03,
            this.TXT06,
            this.TXT05,
            this.TXT08,
            this.TXT07,
            this.TXT09,
            this.TXT10,
            this.TXT12,
            this.TXT11,
            this.TXT14,
            this.TXT13,
            this.label94});
            this.P01.Location = new System.Drawing.Point(8, 20);
            this.P01.Name = "P01";
            this.P01.Size = new System.Drawing.Size(412, 284);
            this.P01.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(308, 184);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(11, 14);
            this.label2.TabIndex = 30;
            this.label2.Text = "%";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(388, 184);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(11, 14);
            this.label1.TabIndex = 32;
            this.label1.Text = "%";
            // 
            // TXT01
            // 
            this.TXT01.BackColor = System.Drawing.SystemColors.Info;
            this.TXT01.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TXT01.ForeColor = System.Drawing.Color.Blue;
            this.TXT01.Location = new System.Drawing.Point(248, 36);
            this.TXT01.Name = "TXT01";
            this.TXT01.ReadOnly = true;
            this.TXT01.Size = new System.Drawing.Size(72, 21);
            this.TXT01.TabIndex = 6;
            this.TXT01.TabStop = false;
            this.TXT01.Text = "0.00";
            this.TXT01.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // RB07
            // 
            this.RB07.Location = new System.Drawing.Point(12, 180);
            this.RB07.Name = "RB07";
            this.RB07.Size = new System.Drawing.Size(224, 24);
            this.RB07.TabIndex = 28;
            this.RB07.Text = "7.自定义扩大系数;";
            this.RB07.CheckedChanged += new System.EventHandler(this.RB07_CheckedChanged);
            // 
            // P05
            // 
            this.P05.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.P05.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.P05.Location = new System.Drawing.Point(4, 212);
            this.P05.Name = "P05";
            this.P05.Size = new System.Drawing.Size(400, 1);
            this.P05.TabIndex = 18;
            // 
            // NUD01
            // 
            this.NUD01.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.NUD01.DecimalPlaces = 2;
            this.NUD01.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.NUD01.InterceptArrowKeys = false;
            this.NUD01.Location = new System.Drawing.Point(248, 180);
            this.NUD01.Maximum = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.NUD01.Name = "NUD01";
            this.NUD01.Size = new System.Drawing.Size(60, 21);
            this.NUD01.TabIndex = 29;
            this.NUD01.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.NUD01.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.NUD01.ValueChanged += new System.EventHandler(this.NUD01_ValueChanged);
            // 
            // label55
            // 
            this.label55.AutoSize = true;
            this.label55.BackColor = System.Drawing.SystemColors.Control;
            this.label55.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label55.ForeColor = System.Drawing.Color.Navy;
            this.label55.Location = new System.Drawing.Point(16, 224);
            this.label55.Name = "label55";
            this.label55.Size = new System.Drawing.Size(85, 14);
            this.label55.TabIndex = 19;
            this.label55.Text = "扩大工日系数:";
            // 
            // RB01
            // 
            this.RB01.Location = new System.Drawing.Point(12, 36);
            this.RB01.Name = "RB01";
            this.RB01.Size = new System.Drawing.Size(224, 24);
            this.RB01.TabIndex = 22;
            this.RB01.Text = "1.正常区域施工(无);";
            this.RB01.CheckedChanged += new System.EventHandler(this.RB01_CheckedChanged);
            // 
            // RB02
            // 
            this.RB02.Location = new System.Drawing.Point(12, 60);
            this.RB02.Name = "RB02";
            this.RB02.Size = new System.Drawing.Size(224, 24);
            this.RB02.TabIndex = 23;
            this.RB02.Text = "2.高原地区(海拔在2000米以上的);";
            this.RB02.CheckedChanged += new System.EventHandler(this.RB02_CheckedChanged);
            // 
            // RB03
            // 
            this.RB03.Location = new System.Drawing.Point(12, 84);
            this.RB03.Name = "RB03";
            this.RB03.Size = new System.Drawing.Size(224, 24);
            this.RB03.TabIndex = 24;
            this.RB03.Text = "3.高原地区(海拔在3000米以上的);";
            this.RB03.CheckedChanged += new System.EventHandler(this.RB03_CheckedChanged);
            // 
            // RB04
            // 
            this.RB04.Location = new System.Drawing.Point(12, 108);
            this.RB04.Name = "RB04";
            this.RB04.Size = new System.Drawing.Size(224, 24);
            this.RB04.TabIndex = 25;
            this.RB04.Text = "4.高原地区(海拔在4000米以上的);";
            this.RB04.CheckedChanged += new System.EventHandler(this.RB04_CheckedChanged);
            // 
            // RB05
            // 
            this.RB05.Location = new System.Drawing.Point(12, 132);
            this.RB05.Name = "RB05";
            this.RB05.Size = new System.Drawing.Size(224, 24);
            this.RB05.TabIndex = 26;
            this.RB05.Text = "5.原始森林、沼泽地区;";
            this.RB05.CheckedChanged += new System.EventHandler(this.RB05_CheckedChanged);
            // 
            // RB06
            // 
            this.RB06.Location = new System.Drawing.Point(12, 156);
            this.RB06.Name = "RB06";
            this.RB06.Size = new System.Drawing.Size(224, 24);
            this.RB06.TabIndex = 27;
            this.RB06.Text = "6.非固定沙漠地带;";
            this.RB06.CheckedChanged += new System.EventHandler(this.RB06_CheckedChanged);
            // 
            // P02
            // 
            this.P02.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.P02.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.P02.Location = new System.Drawing.Point(4, 32);
            this.P02.Name = "P02";
            this.P02.Size = new System.Drawing.Size(400, 1);
            this.P02.TabIndex = 5;
            // 
            // NUD02
            // 
            this.NUD02.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.NUD02.DecimalPlaces = 2;
            this.NUD02.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.NUD02.InterceptArrowKeys = false;
            this.NUD02.Location = new System.Drawing.Point(328, 180);
            this.NUD02.Maximum = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.NUD02.Name = "NUD02";
            this.NUD02.Size = new System.Drawing.Size(60, 21);
            this.NUD02.TabIndex = 31;
            this.NUD02.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.NUD02.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.NUD02.ValueChanged += new System.EventHandler(this.NUD02_ValueChanged);
            // 
            // label92
            // 
            this.label92.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label92.AutoSize = true;
            this.label92.BackColor = System.Drawing.SystemColors.Control;
            this.label92.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label92.Location = new System.Drawing.Point(256, 12);
            this.label92.Name = "label92";
            this.label92.Size = new System.Drawing.Size(54, 14);
            this.label92.TabIndex = 3;
            this.label92.Text = "人工工日";
            // 
            // label93
            // 
            this.label93.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label93.AutoSize = true;
            this.label93.BackColor = System.Drawing.SystemColors.Control;
            this.label93.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label93.Location = new System.Drawing.Point(336, 12);
            this.label93.Name = "label93";
            this.label93.Size = new System.Drawing.Size(54, 14);
            this.label93.TabIndex = 4;
            this.label93.Text = "机械台班";
            // 
            // P03
            // 
            this.P03.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.P03.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.P03.Location = new System.Drawing.Point(244, 0);
            this.P03.Name = "P03";
            this.P03.Size = new System.Drawing.Size(1, 284);
            this.P03.TabIndex = 0;
            // 
            // P04
            // 
            this.P04.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.P04.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.P04.Location = new System.Drawing.Point(324, 0);
            this.P04.Name = "P04";
            this.P04.Size = new System.Drawing.Size(1, 284);
            this.P04.TabIndex = 1;
            // 
            // TXT02
            // 
            this.TXT02.BackColor = System.Drawing.SystemColors.Info;
            this.TXT02.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TXT02.ForeColor = System.Drawing.Color.Blue;
            this.TXT02.Location = new System.Drawing.Point(328, 36);
            this.TXT02.Name = "TXT02";
            this.TXT02.ReadOnly = true;
            this.TXT02.Size = new System.Drawing.Size(72, 21);
            this.TXT02.TabIndex = 7;
            this.TXT02.TabStop = false;
            this.TXT02.Text = "0.00";
            this.TXT02.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // TXT04
            // 
            this.TXT04.BackColor = System.Drawing.SystemColors.Info;
            this.TXT04.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TXT04.ForeColor = System.Drawing.Color.Blue;
            this.TXT04.Location = new System.Drawing.Point(328, 60);
            this.TXT04.Name = "TXT04";
            this.TXT04.ReadOnly = true;
            this.TXT04.Size = new System.Drawing.Size(72, 21);
            this.TXT04.TabIndex = 9;
            this.TXT04.TabStop = false;
            this.TXT04.Text = "29.00%";
            this.TXT04.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // TXT03
            // 
            this.TXT03.BackColor = System.Drawing.SystemColors.Info;
            this.TXT03.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TXT03.ForeColor = System.Drawing.Color.Blue;
            this.TXT03.Location = new System.Drawing.Point(248, 60);
            this.TXT03.Name = "TXT03";
            this.TXT03.ReadOnly = true;
            this.TXT03.Size = new System.Drawing.Size(72, 21);
            this.TXT03.TabIndex = 8;
            this.TXT03.TabStop = false;
            this.TXT03.Text = "13.00%";
            this.TXT03.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // TXT06
            // 
            this.TXT06.BackColor = System.Drawing.SystemColors.Info;
            this.TXT06.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TXT06.ForeColor = System.Drawing.Color.Blue;
            this.TXT06.Location = new System.Drawing.Point(328, 84);
            this.TXT06.Name = "TXT06";
            this.TXT06.ReadOnly = true;
            this.TXT06.Size = new System.Drawing.Size(72, 21);
            this.TXT06.TabIndex = 11;
            this.TXT06.TabStop = false;
            this.TXT06.Text = "54.00%";
            this.TXT06.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // TXT05
            // 
            this.TXT05.BackColor = System.Drawing.SystemColors.Info;
            this.TXT05.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TXT05.ForeColor = System.Drawing.Color.Blue;
            this.TXT05.Location = new System.Drawing.Point(248, 84);
            this.TXT05.Name = "TXT05";
            this.TXT05.ReadOnly = true;
            this.TXT05.Size = new System.Drawing.Size(72, 21);
            this.TXT05.TabIndex = 10;
            this.TXT05.TabStop = false;
            this.TXT05.Text = "25.00%";
            this.TXT05.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // TXT08
            // 
            this.TXT08.BackColor = System.Drawing.SystemColors.Info;
            this.TXT08.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TXT08.ForeColor = System.Drawing.Color.Blue;
            this.TXT08.Location = new System.Drawing.Point(328, 108);
            this.TXT08.Name = "TXT08";
            this.TXT08.ReadOnly = true;
            this.TXT08.Size = new System.Drawing.Size(72, 21);
            this.TXT08.TabIndex = 13;
            this.TXT08.TabStop = false;
            this.TXT08.Text = "84.00%";
            this.TXT08.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // TXT07
            // 
            this.TXT07.BackColor = System.Drawing.SystemColors.Info;
            this.TXT07.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TXT07.ForeColor = System.Drawing.Color.Blue;
            this.TXT07.Location = new System.Drawing.Point(248, 108);
            this.TXT07.Name = "TXT07";
            this.TXT07.ReadOnly = true;
            this.TXT07.Size = new System.Drawing.Size(72, 21);
            this.TXT07.TabIndex = 12;
            this.TXT07.TabStop = false;
            this.TXT07.Text = "37.00%";
            this.TXT07.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // TXT09
            // 
            this.TXT09.BackColor = System.Drawing.SystemColors.Info;
            this.TXT09.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TXT09.ForeColor = System.Drawing.Color.Blue;
            this.TXT09.Location = new System.Drawing.Point(248, 132);
            this.TXT09.Name = "TXT09";
            this.TXT09.ReadOnly = true;
            this.TXT09.Size = new System.Drawing.Size(72, 21);
            this.TXT09.TabIndex = 14;
            this.TXT09.TabStop = false;
            this.TXT09.Text = "30.00%";
            this.TXT09.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // TXT10
            // 
            this.TXT10.BackColor = System.Drawing.SystemColors.Info;
            this.TXT10.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TXT10.ForeColor = System.Drawing.Color.Blue;
            this.TXT10.Location = new System.Drawing.Point(328, 132);
            this.TXT10.Name = "TXT10";
            this.TXT10.ReadOnly = true;
            this.TXT10.Size = new System.Drawing.Size(72, 21);
            this.TXT10.TabIndex = 15;
            this.TXT10.TabStop = false;
            this.TXT10.Text = "30.00%";
            this.TXT10.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // TXT12
            // 
            this.TXT12.BackColor = System.Drawing.SystemColors.Info;
            this.TXT12.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TXT12.ForeColor = System.Drawing.Color.Blue;
            this.TXT12.Location = new System.Drawing.Point(328, 156);
            this.TXT12.Name = "TXT12";
            this.TXT12.ReadOnly = true;
            this.TXT12.Size = new System.Drawing.Size(72, 21);
            this.TXT12.TabIndex = 17;
            this.TXT12.TabStop = false;
            this.TXT12.Text = "0.00";
            this.TXT12.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // TXT11
            // 
            this.TXT11.BackColor = System.Drawing.SystemColors.Info;
            this.TXT11.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TXT11.ForeColor = System.Drawing.Color.Blue;
            this.TXT11.Location = new System.Drawing.Point(248, 156);
            this.TXT11.Name = "TXT11";
            this.TXT11.ReadOnly = true;
            this.TXT11.Size = new System.Drawing.Size(72, 21);
            this.TXT11.TabIndex = 16;
            this.TXT11.TabStop = false;
            this.TXT11.Text = "10.00%";
            this.TXT11.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // TXT14
            // 
            this.TXT14.BackColor = System.Drawing.SystemColors.Info;
            this.TXT14.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TXT14.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.TXT14.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.TXT14.Location = new System.Drawing.Point(328, 220);
            this.TXT14.Name = "TXT14";
            this.TXT14.ReadOnly = true;
            this.TXT14.Size = new System.Drawing.Size(72, 21);
            this.TXT14.TabIndex = 21;
            this.TXT14.TabStop = false;
            this.TXT14.Text = "0.00";
            this.TXT14.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // TXT13
            // 
            this.TXT13.BackColor = System.Drawing.SystemColors.Info;
            this.TXT13.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TXT13.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.TXT13.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.TXT13.Location = new System.Drawing.Point(248, 220);
            this.TXT13.Name = "TXT13";
            this.TXT13.ReadOnly = true;
            this.TXT13.Size = new System.Drawing.Size(72, 21);
            this.TXT13.TabIndex = 20;
            this.TXT13.TabStop = false;
            this.TXT13.Text = "0.00";
            this.TXT13.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label94
            // 
            this.label94.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label94.AutoSize = true;
            this.label94.BackColor = System.Drawing.SystemColors.Control;
            this.label94.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label94.Location = new System.Drawing.Point(12, 12);
            this.label94.Name = "label94";
            this.label94.Size = new System.Drawing.Size(85, 14);
            this.label94.TabIndex = 2;
            this.label94.Text = "扩大的原因(%)";
            // 
            // P06
            // 
            this.P06.BackColor = System.Drawing.SystemColors.Control;
            this.P06.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.P06.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.TXT15,
            this.label58});
            this.P06.Location = new System.Drawing.Point(444, 12);
            this.P06.Name = "P06";
            this.P06.Size = new System.Drawing.Size(168, 308);
            this.P06.TabIndex = 1;
            // 
            // TXT15
            // 
            this.TXT15.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TXT15.BackColor = System.Drawing.SystemColors.Info;
            this.TXT15.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.TXT15.ForeColor = System.Drawing.Color.Navy;
            this.TXT15.Location = new System.Drawing.Point(8, 24);
            this.TXT15.Multiline = true;
            this.TXT15.Name = "TXT15";
            this.TXT15.ReadOnly = true;
            this.TXT15.Size = new System.Drawing.Size(152, 276);
            this.TXT15.TabIndex = 1;
            this.TXT15.TabStop = false;
            this.TXT15.Text = "";
            // 
            // label58
            // 
            this.label58.AutoSize = true;
            this.label58.BackColor = System.Drawing.SystemColors.Control;
            this.label58.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label58.ForeColor = System.Drawing.Color.Navy;
            this.label58.Location = new System.Drawing.Point(8, 8);
            this.label58.Name = "label58";
            this.label58.Size = new System.Drawing.Size(35, 14);
            this.label58.TabIndex = 0;
            this.label58.Text = "说明:";
            // 
            // UC_RenGongAndJiXieGetFee
            // 
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.P00});
            this.Name = "UC_RenGongAndJiXieGetFee";
            this.Size = new System.Drawing.Size(624, 328);
            this.Load += new System.EventHandler(this.UC_RenGongAndJiXieGetFee_Load);
            this.P00.ResumeLayout(false);
            this.GB01.ResumeLayout(false);
            this.P01.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.NUD01)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUD02)).EndInit();
            this.P06.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region radiobutton事件
        /// <summary>
        /// Each of the seven handlers recomputes the display from the current state of all buttons,
        /// so it does not matter which button raised the event.
        /// </summary>
        private void RB01_CheckedChanged(object sender, System.EventArgs e)
        {
            SetRadioButton();
        }

        private void RB02_CheckedChanged(object sender, System.EventArgs e)
        {
            SetRadioButton();
        }

        private void RB03_CheckedChanged(object sender, System.EventArgs e)
        {
            SetRadioButton();
        }

        private void RB04_CheckedChanged(object sender, System.EventArgs e)
        {
            SetRadioButton();
        }

        private void RB05_CheckedChanged(object sender, System.EventArgs e)
        {
            SetRadioButton();
        }

        private void RB06_CheckedChanged(object sender, System.EventArgs e)
        {
            SetRadioButton();
        }

        private void RB07_CheckedChanged(object sender, System.EventArgs e)
        {
            SetRadioButton();
        }
        /// <summary>
        /// 设置radiobutton属性
        /// </summary>
        private void SetRadioButton()
        {
            // RB01 and the no-selection case leave both values at 0, so TXT01/TXT02 never feed the
            // effective ratio.
            decimal dec1 = new decimal(0);
            decimal dec2 = new decimal(0);
            if (RB07.Checked)
            {
                NUD01.Enabled = true;
                NUD02.Enabled = true;
                // The NUD holds a percentage, so 25.00 becomes 0.25 and is displayed as "25.00%".
                dec1 = NUD01.Value / 100;
                dec2 = NUD02.Value / 100;
            }
            else
            {
                NUD01.Enabled = false;
                NUD02.Enabled = false;
                if (RB06.Checked)
                {
                    // The branches are tested from RB06 down, but only one button is expected to
                    // be checked, so the order only matters if several are.
                    dec1 = GetDecimal(TXT11.Text);
                    dec2 = GetDecimal(TXT12.Text);
                }
                else if (RB05.Checked)
                {
                    dec1 = GetDecimal(TXT09.Text);
                    dec2 = GetDecimal(TXT10.Text);
                }
                else if (RB04.Checked)
                {
                    dec1 = GetDecimal(TXT07.Text);
                    dec2 = GetDecimal(TXT08.Text);
                }
                else if (RB03.Checked)
                {
                    dec1 = GetDecimal(TXT05.Text);
                    dec2 = GetDecimal(TXT06.Text);
                }
                else if (RB02.Checked)
                {
                    dec1 = GetDecimal(TXT03.Text);
                    dec2 = GetDecimal(TXT04.Text);
                }
            }

            // The custom "%" format multiplies by 100, which matches GetDecimal dividing by 100
            // when the text is read back.
            TXT13.Text = dec1.ToString("#,##0.00%");
            TXT14.Text = dec2.ToString("#,##0.00%");

            // Disabled inputs are tinted Aqua to mark that the table values are in effect.
            NUD01.BackColor = NUD01.Enabled ? SystemColors.Window : Color.Aqua;
            NUD02.BackColor = NUD02.Enabled ? SystemColors.Window : Color.Aqua;
        }
        private void NUD01_ValueChanged(object sender, System.EventArgs e)
        {
            // Fires on user edits and on programmatic sets, e.g. 15.5 becomes 0.155 and then
            // "15.50%".
            TXT13.Text = (NUD01.Value / 100).ToString("#,##0.00%");
        }
        private void NUD02_ValueChanged(object sender, System.EventArgs e)
        {
            TXT14.Text = (NUD02.Value / 100).ToString("#,##0.00%");
        }
        /// <summary>
        /// Turns a percent string into a fraction by dropping its last character (the "%") and
        /// dividing by 100: "29.00%" becomes 0.29. Empty text makes Substring throw and unparsable
        /// text makes Parse throw; both are caught and return 0.
        /// </summary>
        private decimal GetDecimal(string strDecimal)
        {
            decimal dReturn = new decimal(0);

            try
            {
                dReturn = decimal.Parse(strDecimal.Substring(0, strDecimal.Length - 1));
                dReturn /= 100;
            }
            catch
            {
            }

            return dReturn;
        }
        #endregion

        private void UC_RenGongAndJiXieGetFee_Load(object sender, System.EventArgs e)
        {
            try
            {
                // A new query that carries only the main object's fee-ratio library ID, so the
                // ratios come from the library currently selected there.
                ClassGetFeeRatio clsTemp = new ClassGetFeeRatio();
                CGetFeeCondition clsNewCondition = new CGetFeeCondition();
                clsNewCondition.m_nFeeRatioLibID = m_clsMain.m_nFeeRatioLibID;

                clsTemp.QueryCondition = clsNewCondition;

                // The "p" format writes the ratio as a percent, which GetDecimal later turns back
                // into a fraction.
                TXT01.Text = clsTemp.GetRenGongGongRiZengJiaRatio(E_TAB3_KuoDaYuanYin.Normal).ToString("p");
                TXT03.Text = clsTemp.GetRenGongGongRiZengJiaRatio(E_TAB3_KuoDaYuanYin.HB2000).ToString("p");
                TXT05.Text = clsTemp.GetRenGongGongRiZengJiaRatio(E_TAB3_KuoDaYuanYin.HB3000).ToString("p");
                TXT07.Text = clsTemp.GetRenGongGongRiZengJiaRatio(E_TAB3_KuoDaYuanYin.HB4000).ToString("p");
                TXT09.Text = clsTemp.GetRenGongGongRiZengJiaRatio(E_TAB3_KuoDaYuanYin.YSSL).ToString("p");
                TXT11.Text = clsTemp.GetRenGongGongRiZengJiaRatio(E_TAB3_KuoDaYuanYin.FGDSM).ToString("p");

                TXT02.Text = clsTemp.GetJiXieZengJiaRatio(E_TAB3_KuoDaYuanYin.Normal).ToString("p");
                TXT04.Text = clsTemp.GetJiXieZengJiaRatio(E_TAB3_KuoDaYuanYin.HB2000).ToString("p");
                TXT06.Text = clsTemp.GetJiXieZengJiaRatio(E_TAB3_KuoDaYuanYin.HB3000).ToString("p");
                TXT08.Text = clsTemp.GetJiXieZengJiaRatio(E_TAB3_KuoDaYuanYin.HB4000).ToString("p");
                TXT10.Text = clsTemp.GetJiXieZengJiaRatio(E_TAB3_KuoDaYuanYin.YSSL).ToString("p");
                TXT12.Text = clsTemp.GetJiXieZengJiaRatio(E_TAB3_KuoDaYuanYin.FGDSM).ToString("p");
                // Shows the effective pair from the freshly loaded table texts; any exception
                // above skips this and leaves the designer defaults in place.
                SetRadioButton();
            }
            catch
            {
            }
        }
        /// <summary>
        /// 刷新数据的总入口
        /// </summary> 
        public override void DoRefreshData( CGetFeeCondition clsNewCondition, bool bIsRefreshAll)
        {
            // Does nothing when the condition is unchanged, unless a full refresh is forced.
            if (clsNewCondition.Equals(m_clsQueryCondition) && !bIsRefreshAll) return;
            ClassGetFeeRatio clsTemp = new ClassGetFeeRatio();
            clsTemp.QueryCondition = clsNewCondition;

            // The ratio table is reloaded only when the fee-ratio library changed or a full
            // refresh is forced; other condition changes leave the texts as they are.
            if (!clsNewCondition.m_nFeeRatioLibID.Equals(m_clsQueryCondition.m_nFeeRatioLibID) || bIsRefreshAll)
            {
                TXT01.Text = clsTemp.GetRenGongGongRiZengJiaRatio(E_TAB3_KuoDaYuanYin.Normal).ToString("p");
                TXT03.Text = clsTemp.GetRenGongGongRiZengJiaRatio(E_TAB3_KuoDaYuanYin.HB2000).ToString("p");
                TXT05.Text = clsTemp.GetRenGongGongRiZengJiaRatio(E_TAB3_KuoDaYuanYin.HB3000).ToString("p");
                TXT07.Text = clsTemp.GetRenGongGongRiZengJiaRatio(E_TAB3_KuoDaYuanYin.HB4000).ToString("p");
                TXT09.Text = clsTemp.GetRenGongGongRiZengJiaRatio(E_TAB3_KuoDaYuanYin.YSSL).ToString("p");
                TXT11.Text = clsTemp.GetRenGongGongRiZengJiaRatio(E_TAB3_KuoDaYuanYin.FGDSM).ToString("p");

                TXT02.Text = clsTemp.GetJiXieZengJiaRatio(E_TAB3_KuoDaYuanYin.Normal).ToString("p");
                TXT04.Text = clsTemp.GetJiXieZengJiaRatio(E_TAB3_KuoDaYuanYin.HB2000).ToString("p");
                TXT06.Text = clsTemp.GetJiXieZengJiaRatio(E_TAB3_KuoDaYuanYin.HB3000).ToString("p");
                TXT08.Text = clsTemp.GetJiXieZengJiaRatio(E_TAB3_KuoDaYuanYin.HB4000).ToString("p");
                TXT10.Text = clsTemp.GetJiXieZengJiaRatio(E_TAB3_KuoDaYuanYin.YSSL).ToString("p");
                TXT12.Text = clsTemp.GetJiXieZengJiaRatio(E_TAB3_KuoDaYuanYin.FGDSM).ToString("p");
                // Recomputes TXT13/TXT14 so they follow the new table values for the checked
                // option.
                SetRadioButton();
            }
        }
        #endregion
    }
}
