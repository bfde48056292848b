namespace brareria
{
    partial class UC_JianJieFee
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region 组件设计器生成的代码

        /// <summary> 
        /// 组件初始化器代码块
        /// </summary>
        private void InitializeComponent()
        {
            this.P01 = new System.Windows.Forms.Panel();
            this.TXT02 = new System.Windows.Forms.TextBox();
            this.P02 = new System.Windows.Forms.Panel();
            this.CHK02 = new QuameDexCheckBox();
            this.GB01 = new System.Windows.Forms.GroupBox();
            this.CHK03 = new QuameDexCheckBox();
            this.NUD02 = new QuameDexNumericUpDown();
            this.label34 = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
            this.label36 = new System.Windows.Forms.Label();
            this.NUD03 = new QuameDexNumericUpDown();
            this.label37 = new System.Windows.Forms.Label();
            this.CHK04 = new QuameDexCheckBox();
            this.NUD04 = new QuameDexNumericUpDown();
            this.label88 = new System.Windows.Forms.Label();
            this.label89 = new System.Windows.Forms.Label();
            this.label90 = new System.Windows.Forms.Label();
            this.NUD05 = new QuameDexNumericUpDown();
            this.label91 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.NUD01 = new QuameDexNumericUpDown();
            this.label33 = new System.Windows.Forms.Label();
            this.CHK05 = new QuameDexCheckBox();
            this.GB02 = new System.Windows.Forms.GroupBox();
            this.P03 = new System.Windows.Forms.Panel();
            this.BUT01 = new System.Windows.Forms.Button();
            this.NUD07 = new QuameDexNumericUpDown();
            this.P04 = new System.Windows.Forms.Panel();
            this.NUD08 = new QuameDexNumericUpDown();
            this.NUD10 = new QuameDexNumericUpDown();
            this.label41 = new System.Windows.Forms.Label();
            this.TXT07 = new System.Windows.Forms.TextBox();
            this.NUD11 = new QuameDexNumericUpDown();
            this.TXT05 = new System.Windows.Forms.TextBox();
            this.label39 = new System.Windows.Forms.Label();
            this.label40 = new System.Windows.Forms.Label();
            this.TXT04 = new System.Windows.Forms.TextBox();
            this.label38 = new System.Windows.Forms.Label();
            this.TXT06 = new System.Windows.Forms.TextBox();
            this.NUD09 = new QuameDexNumericUpDown();
            this.NUD12 = new QuameDexNumericUpDown();
            this.TXT08 = new System.Windows.Forms.TextBox();
            this.label83 = new System.Windows.Forms.Label();
            this.CHK06 = new QuameDexCheckBox();
            this.label84 = new System.Windows.Forms.Label();
            this.TXT03 = new System.Windows.Forms.TextBox();
            this.label85 = new System.Windows.Forms.Label();
            this.label86 = new System.Windows.Forms.Label();
            this.label87 = new System.Windows.Forms.Label();
            this.NUD06 = new QuameDexNumericUpDown();
            this.label81 = new System.Windows.Forms.Label();
            this.CHK01 = new QuameDexCheckBox();
            this.TXT01 = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.P00 = new System.Windows.Forms.Panel();
            this.GB00 = new System.Windows.Forms.GroupBox();
            this.P01.SuspendLayout();
            this.GB01.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NUD02)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUD03)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUD04)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUD05)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUD01)).BeginInit();
            this.GB02.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NUD07)).BeginInit();
            this.P04.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NUD08)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUD10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUD11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUD09)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUD12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUD06)).BeginInit();
            this.P00.SuspendLayout();
            this.GB00.SuspendLayout();
            this.SuspendLayout();
            // 
            // P01
            // 
            this.P01.BackColor = System.Drawing.SystemColors.Control;
            this.P01.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.P01.Controls.Add(this.TXT02);
            this.P01.Controls.Add(this.P02);
            this.P01.Controls.Add(this.CHK02);
            this.P01.Controls.Add(this.GB01);
            this.P01.Controls.Add(this.label32);
            this.P01.Controls.Add(this.NUD01);
            this.P01.Controls.Add(this.label33);
            this.P01.Controls.Add(this.CHK05);
            this.P01.Controls.Add(this.GB02);
            this.P01.Controls.Add(this.label81);
            this.P01.Controls.Add(this.CHK01);
            this.P01.Controls.Add(this.TXT01);
            this.P01.Controls.Add(this.label1);
            this.P01.Location = new System.Drawing.Point(8, 20);
            this.P01.Name = "P01";
            this.P01.Size = new System.Drawing.Size(588, 284);
            this.P01.TabIndex = 0;
            // 
            // TXT02
            // 
            this.TXT02.BackColor = System.Drawing.SystemColors.Info;
            this.TXT02.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TXT02.ForeColor = System.Drawing.Color.Blue;
            this.TXT02.Location = new System.Drawing.Point(508, 12);
            this.TXT02.Name = "TXT02";
            this.TXT02.ReadOnly = true;
            this.TXT02.Size = new System.Drawing.Size(68, 21);
            this.TXT02.TabIndex = 7;
            this.TXT02.TabStop = false;
            this.TXT02.Text = "0.00";
            this.TXT02.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // P02
            // 
            this.P02.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.P02.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.P02.Location = new System.Drawing.Point(8, 40);
            this.P02.Name = "P02";
            this.P02.Size = new System.Drawing.Size(568, 1);
            this.P02.TabIndex = 8;
            // 
            // CHK02
            // 
            this.CHK02.Checked = true;
            this.CHK02.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CHK02.ForeColor = System.Drawing.SystemColors.Highlight;
            this.CHK02.Location = new System.Drawing.Point(24, 46);
            this.CHK02.Name = "CHK02";
            this.CHK02.Size = new System.Drawing.Size(124, 20);
            this.CHK02.TabIndex = 9;
            this.CHK02.Text = "2.施工队伍调遣费";
            this.CHK02.CheckedChanged += new System.EventHandler(this.CHK02_CheckedChanged);
            // 
            // GB01
            // 
            this.GB01.Controls.Add(this.CHK03);
            this.GB01.Controls.Add(this.NUD02);
            this.GB01.Controls.Add(this.label34);
            this.GB01.Controls.Add(this.label35);
            this.GB01.Controls.Add(this.label36);
            this.GB01.Controls.Add(this.NUD03);
            this.GB01.Controls.Add(this.label37);
            this.GB01.Controls.Add(this.CHK04);
            this.GB01.Controls.Add(this.NUD04);
            this.GB01.Controls.Add(this.label88);
            this.GB01.Controls.Add(this.label89);
            this.GB01.Controls.Add(this.label90);
            this.GB01.Controls.Add(this.NUD05);
            this.GB01.Controls.Add(this.label91);
            this.GB01.Location = new System.Drawing.Point(8, 48);
            this.GB01.Name = "GB01";
            this.GB01.Size = new System.Drawing.Size(248, 228);
            this.GB01.TabIndex = 10;
            this.GB01.TabStop = false;
            this.GB01.Text = "   s";
            // 
            // CHK03
            // 
            this.CHK03.ForeColor = System.Drawing.SystemColors.Highlight;
            this.CHK03.Location = new System.Drawing.Point(8, 24);
            this.CHK03.Name = "CHK03";
            this.CHK03.Size = new System.Drawing.Size(228, 24);
            this.CHK03.TabIndex = 0;
            this.CHK03.Text = "1.直接输入调遣人数";
            this.CHK03.CheckedChanged += new System.EventHandler(this.CHK03_CheckedChanged);
            // 
            // NUD02
            // 
            this.NUD02.DescName = "";
            this.NUD02.Enabled = false;
            this.NUD02.InterceptArrowKeys = false;
            this.NUD02.Location = new System.Drawing.Point(128, 48);
            this.NUD02.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.NUD02.Name = "NUD02";
            this.NUD02.Size = new System.Drawing.Size(68, 21);
            this.NUD02.TabIndex = 2;
            this.NUD02.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(200, 52);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(23, 14);
            this.label34.TabIndex = 3;
            this.label34.Text = "人;";
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(28, 52);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(35, 14);
            this.label35.TabIndex = 1;
            this.label35.Text = "技工:";
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(200, 76);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(23, 14);
            this.label36.TabIndex = 6;
            this.label36.Text = "人;";
            // 
            // NUD03
            // 
            this.NUD03.DescName = "";
            this.NUD03.Enabled = false;
            this.NUD03.InterceptArrowKeys = false;
            this.NUD03.Location = new System.Drawing.Point(128, 72);
            this.NUD03.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.NUD03.Name = "NUD03";
            this.NUD03.Size = new System.Drawing.Size(68, 21);
            this.NUD03.TabIndex = 5;
            this.NUD03.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(28, 76);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(72, 14);
            this.label37.TabIndex = 4;
            this.label37.Text = "成建制普工:";
            // 
            // CHK04
            // 
            this.CHK04.ForeColor = System.Drawing.SystemColors.Highlight;
            this.CHK04.Location = new System.Drawing.Point(8, 104);
            this.CHK04.Name = "CHK04";
            this.CHK04.Size = new System.Drawing.Size(148, 24);
            this.CHK04.TabIndex = 7;
            this.CHK04.Text = "2.直接输入调遣费单价";
            this.CHK04.CheckedChanged += new System.EventHandler(this.CHK04_CheckedChanged);
            // 
            // NUD04
            // 
            this.NUD04.DecimalPlaces = 2;
            this.NUD04.DescName = "";
            this.NUD04.Enabled = false;
            this.NUD04.InterceptArrowKeys = false;
            this.NUD04.Location = new System.Drawing.Point(128, 128);
            this.NUD04.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.NUD04.Name = "NUD04";
            this.NUD04.Size = new System.Drawing.Size(68, 21);
            this.NUD04.TabIndex = 9;
            this.NUD04.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label88
            // 
            this.label88.AutoSize = true;
            this.label88.Location = new System.Drawing.Point(200, 132);
            this.label88.Name = "label88";
            this.label88.Size = new System.Drawing.Size(23, 14);
            this.label88.TabIndex = 10;
            this.label88.Text = "元;";
            // 
            // label89
            // 
            this.label89.AutoSize = true;
            this.label89.Location = new System.Drawing.Point(28, 132);
            this.label89.Name = "label89";
            this.label89.Size = new System.Drawing.Size(35, 14);
            this.label89.TabIndex = 8;
            this.label89.Text = "技工:";
            // 
            // label90
            // 
            this.label90.AutoSize = true;
            this.label90.Location = new System.Drawing.Point(200, 156);
            this.label90.Name = "label90";
            this.label90.Size = new System.Drawing.Size(23, 14);
            this.label90.TabIndex = 13;
            this.label90.Text = "元;";
            // 
            // NUD05
            // 
            this.NUD05.DecimalPlaces = 2;
            this.NUD05.DescName = "";
            this.NUD05.Enabled = false;
            this.NUD05.InterceptArrowKeys = false;
            this.NUD05.Location = new System.Drawing.Point(128, 152);
            this.NUD05.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.NUD05.Name = "NUD05";
            this.NUD05.Size = new System.Drawing.Size(68, 21);
            this.NUD05.TabIndex = 12;
            this.NUD05.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label91
            // 
            this.label91.AutoSize = true;
            this.label91.Location = new System.Drawing.Point(28, 156);
            this.label91.Name = "label91";
            this.label91.Size = new System.Drawing.Size(72, 14);
            this.label91.TabIndex = 11;
            this.label91.Text = "成建制普工:";
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(136, 16);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(35, 14);
            this.label32.TabIndex = 1;
            this.label32.Text = "费率:";
            // 
            // NUD01
            // 
            this.NUD01.DecimalPlaces = 2;
            this.NUD01.DescName = "施工管理费率";
            this.NUD01.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.NUD01.InterceptArrowKeys = false;
            this.NUD01.Location = new System.Drawing.Point(172, 12);
            this.NUD01.Maximum = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.NUD01.Minimum = new decimal(new int[] {
            200,
            0,
            0,
            -2147483648});
            this.NUD01.Name = "NUD01";
            this.NUD01.Size = new System.Drawing.Size(60, 21);
            this.NUD01.TabIndex = 2;
            this.NUD01.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(236, 16);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(11, 14);
            this.label33.TabIndex = 3;
            this.label33.Text = "%";
            // 
            // CHK05
            // 
            this.CHK05.Checked = true;
            this.CHK05.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CHK05.ForeColor = System.Drawing.SystemColors.Highlight;
            this.CHK05.Location = new System.Drawing.Point(280, 46);
            this.CHK05.Name = "CHK05";
            this.CHK05.Size = new System.Drawing.Size(116, 20);
            this.CHK05.TabIndex = 11;
            this.CHK05.Text = "3.机械调遣费";
            this.CHK05.CheckedChanged += new System.EventHandler(this.CHK05_CheckedChanged);
            // 
            // GB02
            // 
            this.GB02.Controls.Add(this.P03);
            this.GB02.Controls.Add(this.BUT01);
            this.GB02.Controls.Add(this.NUD07);
            this.GB02.Controls.Add(this.P04);
            this.GB02.Controls.Add(this.CHK06);
            this.GB02.Controls.Add(this.label84);
            this.GB02.Controls.Add(this.TXT03);
            this.GB02.Controls.Add(this.label85);
            this.GB02.Controls.Add(this.label86);
            this.GB02.Controls.Add(this.label87);
            this.GB02.Controls.Add(this.NUD06);
            this.GB02.Location = new System.Drawing.Point(264, 48);
            this.GB02.Name = "GB02";
            this.GB02.Size = new System.Drawing.Size(312, 228);
            this.GB02.TabIndex = 12;
            this.GB02.TabStop = false;
            this.GB02.Text = "   s";
            // 
            // P03
            // 
            this.P03.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.P03.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.P03.Location = new System.Drawing.Point(144, 56);
            this.P03.Name = "P03";
            this.P03.Size = new System.Drawing.Size(83, 1);
            this.P03.TabIndex = 4;
            // 
            // BUT01
            // 
            this.BUT01.Location = new System.Drawing.Point(236, 52);
            this.BUT01.Name = "BUT01";
            this.BUT01.Size = new System.Drawing.Size(68, 36);
            this.BUT01.TabIndex = 5;
            this.BUT01.Text = "计算吨位";
            this.BUT01.Click += new System.EventHandler(this.BUT01_Click);
            // 
            // NUD07
            // 
            this.NUD07.DecimalPlaces = 1;
            this.NUD07.DescName = "";
            this.NUD07.Enabled = false;
            this.NUD07.InterceptArrowKeys = false;
            this.NUD07.Location = new System.Drawing.Point(96, 72);
            this.NUD07.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.NUD07.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.NUD07.Name = "NUD07";
            this.NUD07.Size = new System.Drawing.Size(84, 21);
            this.NUD07.TabIndex = 8;
            this.NUD07.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.NUD07.Visible = false;
            // 
            // P04
            // 
            this.P04.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.P04.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.P04.Controls.Add(this.NUD08);
            this.P04.Controls.Add(this.NUD10);
            this.P04.Controls.Add(this.label41);
            this.P04.Controls.Add(this.TXT07);
            this.P04.Controls.Add(this.NUD11);
            this.P04.Controls.Add(this.TXT05);
            this.P04.Controls.Add(this.label39);
            this.P04.Controls.Add(this.label40);
            this.P04.Controls.Add(this.TXT04);
            this.P04.Controls.Add(this.label38);
            this.P04.Controls.Add(this.TXT06);
            this.P04.Controls.Add(this.NUD09);
            this.P04.Controls.Add(this.NUD12);
            this.P04.Controls.Add(this.TXT08);
            this.P04.Controls.Add(this.label83);
            this.P04.Location = new System.Drawing.Point(8, 96);
            this.P04.Name = "P04";
            this.P04.Size = new System.Drawing.Size(296, 128);
            this.P04.TabIndex = 10;
            // 
            // NUD08
            // 
            this.NUD08.DescName = "";
            this.NUD08.InterceptArrowKeys = false;
            this.NUD08.Location = new System.Drawing.Point(196, 4);
            this.NUD08.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.NUD08.Minimum = new decimal(new int[] {
            10000,
            0,
            0,
            -2147483648});
            this.NUD08.Name = "NUD08";
            this.NUD08.Size = new System.Drawing.Size(52, 21);
            this.NUD08.TabIndex = 2;
            this.NUD08.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // NUD10
            // 
            this.NUD10.DescName = "";
            this.NUD10.InterceptArrowKeys = false;
            this.NUD10.Location = new System.Drawing.Point(196, 52);
            this.NUD10.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.NUD10.Minimum = new decimal(new int[] {
            10000,
            0,
            0,
            -2147483648});
            this.NUD10.Name = "NUD10";
            this.NUD10.Size = new System.Drawing.Size(52, 21);
            this.NUD10.TabIndex = 8;
            this.NUD10.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Location = new System.Drawing.Point(4, 56);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(72, 14);
            this.label41.TabIndex = 6;
            this.label41.Text = "3.顶管机械:";
            // 
            // TXT07
            // 
            this.TXT07.BackColor = System.Drawing.SystemColors.Info;
            this.TXT07.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TXT07.ForeColor = System.Drawing.Color.Blue;
            this.TXT07.Location = new System.Drawing.Point(144, 76);
            this.TXT07.Name = "TXT07";
            this.TXT07.ReadOnly = true;
            this.TXT07.Size = new System.Drawing.Size(44, 21);
            this.TXT07.TabIndex = 10;
            this.TXT07.TabStop = false;
            this.TXT07.Text = "6.0";
            this.TXT07.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // NUD11
            // 
            this.NUD11.DescName = "";
            this.NUD11.InterceptArrowKeys = false;
            this.NUD11.Location = new System.Drawing.Point(196, 76);
            this.NUD11.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.NUD11.Minimum = new decimal(new int[] {
            10000,
            0,
            0,
            -2147483648});
            this.NUD11.Name = "NUD11";
            this.NUD11.Size = new System.Drawing.Size(52, 21);
            this.NUD11.TabIndex = 11;
            this.NUD11.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // TXT05
            // 
            this.TXT05.BackColor = System.Drawing.SystemColors.Info;
            this.TXT05.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TXT05.ForeColor = System.Drawing.Color.Blue;
            this.TXT05.Location = new System.Drawing.Point(144, 28);
            this.TXT05.Name = "TXT05";
            this.TXT05.ReadOnly = true;
            this.TXT05.Size = new System.Drawing.Size(44, 21);
            this.TXT05.TabIndex = 4;
            this.TXT05.TabStop = false;
            this.TXT05.Text = "5.0";
            this.TXT05.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Location = new System.Drawing.Point(4, 32);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(116, 14);
            this.label39.TabIndex = 3;
            this.label39.Text = "2.401水泵冲槽机械:";
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Location = new System.Drawing.Point(4, 80);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(122, 14);
            this.label40.TabIndex = 9;
            this.label40.Text = "4.载重汽车(带拖车):";
            // 
            // TXT04
            // 
            this.TXT04.BackColor = System.Drawing.SystemColors.Info;
            this.TXT04.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TXT04.ForeColor = System.Drawing.Color.Blue;
            this.TXT04.Location = new System.Drawing.Point(144, 4);
            this.TXT04.Name = "TXT04";
            this.TXT04.ReadOnly = true;
            this.TXT04.Size = new System.Drawing.Size(44, 21);
            this.TXT04.TabIndex = 1;
            this.TXT04.TabStop = false;
            this.TXT04.Text = "5.0";
            this.TXT04.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(4, 8);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(134, 14);
            this.label38.TabIndex = 0;
            this.label38.Text = "1.光缆线路工程仪表车:";
            // 
            // TXT06
            // 
            this.TXT06.BackColor = System.Drawing.SystemColors.Info;
            this.TXT06.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TXT06.ForeColor = System.Drawing.Color.Blue;
            this.TXT06.Location = new System.Drawing.Point(144, 52);
            this.TXT06.Name = "TXT06";
            this.TXT06.ReadOnly = true;
            this.TXT06.Size = new System.Drawing.Size(44, 21);
            this.TXT06.TabIndex = 7;
            this.TXT06.TabStop = false;
            this.TXT06.Text = "5.0";
            this.TXT06.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // NUD09
            // 
            this.NUD09.DescName = "";
            this.NUD09.InterceptArrowKeys = false;
            this.NUD09.Location = new System.Drawing.Point(196, 28);
            this.NUD09.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.NUD09.Minimum = new decimal(new int[] {
            10000,
            0,
            0,
            -2147483648});
            this.NUD09.Name = "NUD09";
            this.NUD09.Size = new System.Drawing.Size(52, 21);
            this.NUD09.TabIndex = 5;
            this.NUD09.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // NUD12
            // 
            this.NUD12.DescName = "";
            this.NUD12.InterceptArrowKeys = false;
            this.NUD12.Location = new System.Drawing.Point(196, 100);
            this.NUD12.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.NUD12.Minimum = new decimal(new int[] {
            10000,
            0,
            0,
            -2147483648});
            this.NUD12.Name = "NUD12";
            this.NUD12.Size = new System.Drawing.Size(52, 21);
            this.NUD12.TabIndex = 14;
            this.NUD12.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // TXT08
            // 
            this.TXT08.BackColor = System.Drawing.SystemColors.Info;
            this.TXT08.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TXT08.ForeColor = System.Drawing.Color.Blue;
            this.TXT08.Location = new System.Drawing.Point(144, 100);
            this.TXT08.Name = "TXT08";
            this.TXT08.ReadOnly = true;
            this.TXT08.Size = new System.Drawing.Size(44, 21);
            this.TXT08.TabIndex = 13;
            this.TXT08.TabStop = false;
            this.TXT08.Text = "5.0";
            this.TXT08.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label83
            // 
            this.label83.AutoSize = true;
            this.label83.Location = new System.Drawing.Point(4, 104);
            this.label83.Name = "label83";
            this.label83.Size = new System.Drawing.Size(72, 14);
            this.label83.TabIndex = 12;
            this.label83.Text = "5.载重汽车:";
            // 
            // CHK06
            // 
            this.CHK06.Location = new System.Drawing.Point(12, 44);
            this.CHK06.Name = "CHK06";
            this.CHK06.Size = new System.Drawing.Size(124, 24);
            this.CHK06.TabIndex = 3;
            this.CHK06.Text = "手工输入调遣吨位";
            this.CHK06.CheckedChanged += new System.EventHandler(this.CHK06_CheckedChanged);
            // 
            // label84
            // 
            this.label84.AutoSize = true;
            this.label84.ForeColor = System.Drawing.SystemColors.Highlight;
            this.label84.Location = new System.Drawing.Point(8, 76);
            this.label84.Name = "label84";
            this.label84.Size = new System.Drawing.Size(85, 14);
            this.label84.TabIndex = 6;
            this.label84.Text = "2.调遣总吨位:";
            // 
            // TXT03
            // 
            this.TXT03.BackColor = System.Drawing.SystemColors.Info;
            this.TXT03.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TXT03.ForeColor = System.Drawing.Color.Blue;
            this.TXT03.Location = new System.Drawing.Point(96, 72);
            this.TXT03.Name = "TXT03";
            this.TXT03.ReadOnly = true;
            this.TXT03.Size = new System.Drawing.Size(84, 21);
            this.TXT03.TabIndex = 7;
            this.TXT03.Text = "0.00";
            this.TXT03.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label85
            // 
            this.label85.AutoSize = true;
            this.label85.Location = new System.Drawing.Point(184, 76);
            this.label85.Name = "label85";
            this.label85.Size = new System.Drawing.Size(35, 14);
            this.label85.TabIndex = 9;
            this.label85.Text = "吨位;";
            // 
            // label86
            // 
            this.label86.AutoSize = true;
            this.label86.Location = new System.Drawing.Point(160, 24);
            this.label86.Name = "label86";
            this.label86.Size = new System.Drawing.Size(116, 14);
            this.label86.TabIndex = 2;
            this.label86.Text = "元/吨位·单程公里;";
            // 
            // label87
            // 
            this.label87.AutoSize = true;
            this.label87.ForeColor = System.Drawing.SystemColors.Highlight;
            this.label87.Location = new System.Drawing.Point(8, 24);
            this.label87.Name = "label87";
            this.label87.Size = new System.Drawing.Size(85, 14);
            this.label87.TabIndex = 0;
            this.label87.Text = "1.调遣费单价:";
            // 
            // NUD06
            // 
            this.NUD06.DecimalPlaces = 2;
            this.NUD06.DescName = "机械调遣单价";
            this.NUD06.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.NUD06.InterceptArrowKeys = false;
            this.NUD06.Location = new System.Drawing.Point(96, 20);
            this.NUD06.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.NUD06.Minimum = new decimal(new int[] {
            10000,
            0,
            0,
            -2147483648});
            this.NUD06.Name = "NUD06";
            this.NUD06.Size = new System.Drawing.Size(60, 21);
            this.NUD06.TabIndex = 1;
            this.NUD06.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label81
            // 
            this.label81.AutoSize = true;
            this.label81.Location = new System.Drawing.Point(424, 16);
            this.label81.Name = "label81";
            this.label81.Size = new System.Drawing.Size(85, 14);
            this.label81.TabIndex = 6;
            this.label81.Text = "机械调遣公里:";
            // 
            // CHK01
            // 
            this.CHK01.Checked = true;
            this.CHK01.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CHK01.ForeColor = System.Drawing.SystemColors.Highlight;
            this.CHK01.Location = new System.Drawing.Point(24, 12);
            this.CHK01.Name = "CHK01";
            this.CHK01.Size = new System.Drawing.Size(108, 20);
            this.CHK01.TabIndex = 0;
            this.CHK01.Text = "1.施工管理费";
            this.CHK01.CheckedChanged += new System.EventHandler(this.CHK01_CheckedChanged);
            // 
            // TXT01
            // 
            this.TXT01.BackColor = System.Drawing.SystemColors.Info;
            this.TXT01.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TXT01.ForeColor = System.Drawing.Color.Blue;
            this.TXT01.Location = new System.Drawing.Point(352, 12);
            this.TXT01.Name = "TXT01";
            this.TXT01.ReadOnly = true;
            this.TXT01.Size = new System.Drawing.Size(68, 21);
            this.TXT01.TabIndex = 5;
            this.TXT01.TabStop = false;
            this.TXT01.Text = "90,230.002";
            this.TXT01.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(268, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(85, 14);
            this.label1.TabIndex = 4;
            this.label1.Text = "队伍调遣公里:";
            // 
            // P00
            // 
            this.P00.BackColor = System.Drawing.Color.LavenderBlush;
            this.P00.Controls.Add(this.GB00);
            this.P00.Dock = System.Windows.Forms.DockStyle.Fill;
            this.P00.Name = "P00";
            this.P00.Size = new System.Drawing.Size(620, 328);
            this.P00.TabIndex = 0;
            // 
            // GB00
            // 
            this.GB00.BackColor = System.Drawing.Color.GhostWhite;
            this.GB00.Controls.Add(this.P01);
            this.GB00.Location = new System.Drawing.Point(8, 8);
            this.GB00.Name = "GB00";
            this.GB00.Size = new System.Drawing.Size(604, 312);
            this.GB00.TabIndex = 0;
            this.GB00.TabStop = false;
            this.GB00.Text = " 间接费 ";
            // 
            // UC_JianJieFee
            // 
            this.Controls.Add(this.P00);
            this.Name = "UC_JianJieFee";
            this.Size = new System.Drawing.Size(620, 328);
            this.Load += new System.EventHandler(this.UC_JianJieFee_Load);
            this.P01.ResumeLayout(false);
            this.GB01.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.NUD02)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUD03)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUD04)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUD05)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUD01)).EndInit();
            this.GB02.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.NUD07)).EndInit();
            this.P04.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.NUD08)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUD10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUD11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUD09)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUD12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUD06)).EndInit();
            this.P00.ResumeLayout(false);
            this.GB00.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private QuameDexCheckBox CHK01;
        private QuameDexCheckBox CHK02;
        private QuameDexCheckBox CHK03;
        private QuameDexCheckBox CHK04;
        private QuameDexCheckBox CHK05;
        private QuameDexCheckBox CHK06;
        private QuameDexNumericUpDown NUD01;
        private QuameDexNumericUpDown NUD02;
        private QuameDexNumericUpDown NUD03;
        private QuameDexNumericUpDown NUD04;
        private QuameDexNumericUpDown NUD05;
        private QuameDexNumericUpDown NUD06;
        private QuameDexNumericUpDown NUD07;
        private QuameDexNumericUpDown NUD08;
        private QuameDexNumericUpDown NUD09;
        private QuameDexNumericUpDown NUD10;
        private QuameDexNumericUpDown NUD11;
        private QuameDexNumericUpDown NUD12;
        public System.Windows.Forms.TextBox TXT01;
        public System.Windows.Forms.TextBox TXT02;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.Label label88;
        private System.Windows.Forms.Label label89;
        private System.Windows.Forms.Label label90;
        private System.Windows.Forms.Label label91;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.Label label83;
        private System.Windows.Forms.Label label84;
        private System.Windows.Forms.Label label85;
        private System.Windows.Forms.Label label86;
        private System.Windows.Forms.Label label87;
        private System.Windows.Forms.Label label81;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox TXT03;
        private System.Windows.Forms.TextBox TXT04;
        private System.Windows.Forms.TextBox TXT05;
        private System.Windows.Forms.TextBox TXT06;
        private System.Windows.Forms.TextBox TXT07;
        private System.Windows.Forms.TextBox TXT08;
        private System.Windows.Forms.Panel P00;
        private System.Windows.Forms.Panel P01;
        private System.Windows.Forms.Panel P02;
        private System.Windows.Forms.Panel P03;
        private System.Windows.Forms.Panel P04;
        private System.Windows.Forms.Button BUT01;
        private System.Windows.Forms.GroupBox GB00;
        private System.Windows.Forms.GroupBox GB01;
        private System.Windows.Forms.GroupBox GB02;
    }
}
