namespace brareria
{
    partial class UC_ZhiJieFee02
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.P00 = new System.Windows.Forms.Panel();
            this.GB01 = new System.Windows.Forms.GroupBox();
            this.P01 = new System.Windows.Forms.Panel();
            this.GB02 = new System.Windows.Forms.GroupBox();
            this.CHK01 = new QuameDexCheckBox();
            this.NUD01 = new QuameDexNumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.CHK02 = new QuameDexCheckBox();
            this.NUD02 = new QuameDexNumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.CHK03 = new QuameDexCheckBox();
            this.NUD03 = new QuameDexNumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.GB03 = new System.Windows.Forms.GroupBox();
            this.CHK04 = new QuameDexCheckBox();
            this.NUD04 = new QuameDexNumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.CHK05 = new QuameDexCheckBox();
            this.NUD05 = new QuameDexNumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.CHK06 = new QuameDexCheckBox();
            this.NUD06 = new QuameDexNumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.CHK07 = new QuameDexCheckBox();
            this.NUD07 = new QuameDexNumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.CHK08 = new QuameDexCheckBox();
            this.NUD08 = new QuameDexNumericUpDown();
            this.label8 = new System.Windows.Forms.Label();
            this.P00.SuspendLayout();
            this.GB01.SuspendLayout();
            this.P01.SuspendLayout();
            this.GB02.SuspendLayout();
            this.GB03.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NUD01)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUD02)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUD03)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUD04)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUD05)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUD06)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUD07)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUD08)).BeginInit();
            this.SuspendLayout();
            // 
            // P00
            // 
            this.P00.Controls.Add(this.GB01);
            this.P00.BackColor = System.Drawing.Color.GhostWhite;
            this.P00.Dock = System.Windows.Forms.DockStyle.Fill;
            this.P00.Location = new System.Drawing.Point(0, 0);
            this.P00.Name = "P00";
            this.P00.Size = new System.Drawing.Size(620, 328);
            this.P00.TabIndex = 0;
            // 
            // GB01
            // 
            this.GB01.Controls.Add(this.P01);
            this.GB01.Location = new System.Drawing.Point(8, 8);
            this.GB01.Name = "GB01";
            this.GB01.Size = new System.Drawing.Size(604, 312);
            this.GB01.TabIndex = 0;
            this.GB01.TabStop = false;
            this.GB01.Text = " 直接费(二) ";
            // 
            // P01
            // 
            this.P01.Controls.Add(this.GB02);
            this.P01.Controls.Add(this.GB03);
            this.P01.BackColor = System.Drawing.SystemColors.Control;
            this.P01.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.P01.Location = new System.Drawing.Point(8, 20);
            this.P01.Name = "P01";
            this.P01.Size = new System.Drawing.Size(588, 284);
            this.P01.TabIndex = 0;
            // 
            // GB02
            // 
            this.GB02.Controls.Add(this.CHK01);
            this.GB02.Controls.Add(this.NUD01);
            this.GB02.Controls.Add(this.label1);
            this.GB02.Controls.Add(this.CHK02);
            this.GB02.Controls.Add(this.NUD02);
            this.GB02.Controls.Add(this.label2);
            this.GB02.Controls.Add(this.CHK03);
            this.GB02.Controls.Add(this.NUD03);
            this.GB02.Controls.Add(this.label3);
            this.GB02.Location = new System.Drawing.Point(8, 8);
            this.GB02.Name = "GB02";
            this.GB02.Size = new System.Drawing.Size(284, 268);
            this.GB02.TabIndex = 0;
            this.GB02.TabStop = false;
            this.GB02.Text = " (一) 人工费差价 ";
            // 
            // CHK01
            // 
            this.CHK01.ForeColor = System.Drawing.SystemColors.Highlight;
            this.CHK01.Location = new System.Drawing.Point(8, 20);
            this.CHK01.Name = "CHK01";
            this.CHK01.Size = new System.Drawing.Size(150, 20);
            this.CHK01.TabIndex = 0;
            this.CHK01.Text = "1.技工费差价";
            this.CHK01.CheckedChanged += new System.EventHandler(this.CHK01_CheckedChanged);
            // 
            // NUD01
            // 
            this.NUD01.DecimalPlaces = 2;
            this.NUD01.DescName = "技工费差价";
            this.NUD01.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.NUD01.InterceptArrowKeys = false;
            this.NUD01.Location = new System.Drawing.Point(172, 20);
            this.NUD01.Maximum = new decimal(new int[] {
            10000000,
            0,
            0,
            0});
            this.NUD01.Minimum = new decimal(new int[] {
            10000000,
            0,
            0,
            -2147483648});
            this.NUD01.Name = "NUD01";
            this.NUD01.Size = new System.Drawing.Size(68, 21);
            this.NUD01.TabIndex = 1;
            this.NUD01.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(244, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(23, 14);
            this.label1.TabIndex = 2;
            this.label1.Text = "元;";
            // 
            // CHK02
            // 
            this.CHK02.ForeColor = System.Drawing.SystemColors.Highlight;
            this.CHK02.Location = new System.Drawing.Point(8, 44);
            this.CHK02.Name = "CHK02";
            this.CHK02.Size = new System.Drawing.Size(150, 20);
            this.CHK02.TabIndex = 3;
            this.CHK02.Text = "2.普工费差价";
            this.CHK02.CheckedChanged += new System.EventHandler(this.CHK02_CheckedChanged);
            // 
            // NUD02
            // 
            this.NUD02.DecimalPlaces = 2;
            this.NUD02.DescName = "普工费差价";
            this.NUD02.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.NUD02.InterceptArrowKeys = false;
            this.NUD02.Location = new System.Drawing.Point(172, 44);
            this.NUD02.Maximum = new decimal(new int[] {
            10000000,
            0,
            0,
            0});
            this.NUD02.Minimum = new decimal(new int[] {
            10000000,
            0,
            0,
            -2147483648});
            this.NUD02.Name = "NUD02";
            this.NUD02.Size = new System.Drawing.Size(68, 21);
            this.NUD02.TabIndex = 4;
            this.NUD02.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(244, 48);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(23, 14);
            this.label2.TabIndex = 5;
            this.label2.Text = "元;";
            // 
            // CHK03
            // 
            this.CHK03.ForeColor = System.Drawing.SystemColors.Highlight;
            this.CHK03.Location = new System.Drawing.Point(8, 68);
            this.CHK03.Name = "CHK03";
            this.CHK03.Size = new System.Drawing.Size(150, 20);
            this.CHK03.TabIndex = 6;
            this.CHK03.Text = "3.成建制普工费差价";
            this.CHK03.CheckedChanged += new System.EventHandler(this.CHK03_CheckedChanged);
            // 
            // NUD03
            // 
            this.NUD03.DecimalPlaces = 2;
            this.NUD03.DescName = "成建制普工费差价";
            this.NUD03.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.NUD03.InterceptArrowKeys = false;
            this.NUD03.Location = new System.Drawing.Point(172, 68);
            this.NUD03.Maximum = new decimal(new int[] {
            10000000,
            0,
            0,
            0});
            this.NUD03.Minimum = new decimal(new int[] {
            10000000,
            0,
            0,
            -2147483648});
            this.NUD03.Name = "NUD03";
            this.NUD03.Size = new System.Drawing.Size(68, 21);
            this.NUD03.TabIndex = 7;
            this.NUD03.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(244, 72);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(23, 14);
            this.label3.TabIndex = 8;
            this.label3.Text = "元;";
            // 
            // GB03
            // 
            this.GB03.Controls.Add(this.CHK04);
            this.GB03.Controls.Add(this.NUD04);
            this.GB03.Controls.Add(this.label4);
            this.GB03.Controls.Add(this.CHK05);
            this.GB03.Controls.Add(this.NUD05);
            this.GB03.Controls.Add(this.label5);
            this.GB03.Controls.Add(this.CHK06);
            this.GB03.Controls.Add(this.NUD06);
            this.GB03.Controls.Add(this.label6);
            this.GB03.Controls.Add(this.CHK07);
            this.GB03.Controls.Add(this.NUD07);
            this.GB03.Controls.Add(this.label7);
            this.GB03.Controls.Add(this.CHK08);
            this.GB03.Controls.Add(this.NUD08);
            this.GB03.Controls.Add(this.label8);
            this.GB03.Location = new System.Drawing.Point(296, 8);
            this.GB03.Name = "GB03";
            this.GB03.Size = new System.Drawing.Size(284, 268);
            this.GB03.TabIndex = 1;
            this.GB03.TabStop = false;
            this.GB03.Text = " (二) 施工增加费 ";
            // 
            // CHK04
            // 
            this.CHK04.ForeColor = System.Drawing.SystemColors.Highlight;
            this.CHK04.Location = new System.Drawing.Point(8, 20);
            this.CHK04.Name = "CHK04";
            this.CHK04.Size = new System.Drawing.Size(150, 20);
            this.CHK04.TabIndex = 0;
            this.CHK04.Text = "1.冬雨季施工增加费";
            this.CHK04.CheckedChanged += new System.EventHandler(this.CHK04_CheckedChanged);
            // 
            // NUD04
            // 
            this.NUD04.DecimalPlaces = 2;
            this.NUD04.DescName = "冬雨季增加费率";
            this.NUD04.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.NUD04.InterceptArrowKeys = false;
            this.NUD04.Location = new System.Drawing.Point(172, 20);
            this.NUD04.Maximum = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.NUD04.Minimum = new decimal(new int[] {
            200,
            0,
            0,
            -2147483648});
            this.NUD04.Name = "NUD04";
            this.NUD04.Size = new System.Drawing.Size(68, 21);
            this.NUD04.TabIndex = 1;
            this.NUD04.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(244, 24);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(17, 14);
            this.label4.TabIndex = 2;
            this.label4.Text = "%;";
            // 
            // CHK05
            // 
            this.CHK05.ForeColor = System.Drawing.SystemColors.Highlight;
            this.CHK05.Location = new System.Drawing.Point(8, 44);
            this.CHK05.Name = "CHK05";
            this.CHK05.Size = new System.Drawing.Size(150, 20);
            this.CHK05.TabIndex = 3;
            this.CHK05.Text = "2.夜间施工增加费";
            this.CHK05.CheckedChanged += new System.EventHandler(this.CHK05_CheckedChanged);
            // 
            // NUD05
            // 
            this.NUD05.DecimalPlaces = 2;
            this.NUD05.DescName = "夜间增加费率";
            this.NUD05.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.NUD05.InterceptArrowKeys = false;
            this.NUD05.Location = new System.Drawing.Point(172, 44);
            this.NUD05.Maximum = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.NUD05.Minimum = new decimal(new int[] {
            200,
            0,
            0,
            -2147483648});
            this.NUD05.Name = "NUD05";
            this.NUD05.Size = new System.Drawing.Size(68, 21);
            this.NUD05.TabIndex = 4;
            this.NUD05.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(244, 48);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(17, 14);
            this.label5.TabIndex = 5;
            this.label5.Text = "%;";
            // 
            // CHK06
            // 
            this.CHK06.ForeColor = System.Drawing.SystemColors.Highlight;
            this.CHK06.Location = new System.Drawing.Point(8, 68);
            this.CHK06.Name = "CHK06";
            this.CHK06.Size = new System.Drawing.Size(150, 20);
            this.CHK06.TabIndex = 6;
            this.CHK06.Text = "3.流动施工津贴";
            this.CHK06.CheckedChanged += new System.EventHandler(this.CHK06_CheckedChanged);
            // 
            // NUD06
            // 
            this.NUD06.DecimalPlaces = 2;
            this.NUD06.DescName = "流动津贴标准";
            this.NUD06.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.NUD06.InterceptArrowKeys = false;
            this.NUD06.Location = new System.Drawing.Point(172, 68);
            this.NUD06.Maximum = new decimal(new int[] {
            10000000,
            0,
            0,
            0});
            this.NUD06.Minimum = new decimal(new int[] {
            10000000,
            0,
            0,
            -2147483648});
            this.NUD06.Name = "NUD06";
            this.NUD06.Size = new System.Drawing.Size(68, 21);
            this.NUD06.TabIndex = 7;
            this.NUD06.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(244, 72);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(23, 14);
            this.label6.TabIndex = 8;
            this.label6.Text = "元;";
            // 
            // CHK07
            // 
            this.CHK07.ForeColor = System.Drawing.SystemColors.Highlight;
            this.CHK07.Location = new System.Drawing.Point(8, 92);
            this.CHK07.Name = "CHK07";
            this.CHK07.Size = new System.Drawing.Size(150, 20);
            this.CHK07.TabIndex = 9;
            this.CHK07.Text = "4.特殊地区施工增加费";
            this.CHK07.CheckedChanged += new System.EventHandler(this.CHK07_CheckedChanged);
            // 
            // NUD07
            // 
            this.NUD07.DecimalPlaces = 2;
            this.NUD07.DescName = "特殊地区施工增加费率";
            this.NUD07.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.NUD07.InterceptArrowKeys = false;
            this.NUD07.Location = new System.Drawing.Point(172, 92);
            this.NUD07.Maximum = new decimal(new int[] {
            10000000,
            0,
            0,
            0});
            this.NUD07.Minimum = new decimal(new int[] {
            10000000,
            0,
            0,
            -2147483648});
            this.NUD07.Name = "NUD07";
            this.NUD07.Size = new System.Drawing.Size(68, 21);
            this.NUD07.TabIndex = 10;
            this.NUD07.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(244, 96);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(23, 14);
            this.label7.TabIndex = 11;
            this.label7.Text = "元;";
            // 
            // CHK08
            // 
            this.CHK08.ForeColor = System.Drawing.SystemColors.Highlight;
            this.CHK08.Location = new System.Drawing.Point(8, 116);
            this.CHK08.Name = "CHK08";
            this.CHK08.Size = new System.Drawing.Size(150, 20);
            this.CHK08.TabIndex = 12;
            this.CHK08.Text = "5.工程干扰费";
            this.CHK08.CheckedChanged += new System.EventHandler(this.CHK08_CheckedChanged);
            // 
            // NUD08
            // 
            this.NUD08.DecimalPlaces = 2;
            this.NUD08.DescName = "工程干扰费率";
            this.NUD08.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.NUD08.InterceptArrowKeys = false;
            this.NUD08.Location = new System.Drawing.Point(172, 116);
            this.NUD08.Maximum = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.NUD08.Minimum = new decimal(new int[] {
            200,
            0,
            0,
            -2147483648});
            this.NUD08.Name = "NUD08";
            this.NUD08.Size = new System.Drawing.Size(68, 21);
            this.NUD08.TabIndex = 13;
            this.NUD08.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(244, 120);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(17, 14);
            this.label8.TabIndex = 14;
            this.label8.Text = "%;";
            // 
            // UC_ZhiJieFee02
            // 
            this.Controls.Add(this.P00);
            this.Name = "UC_ZhiJieFee02";
            this.Size = new System.Drawing.Size(620, 328);
            this.P00.ResumeLayout(false);
            this.GB01.ResumeLayout(false);
            this.P01.ResumeLayout(false);
            this.GB02.ResumeLayout(false);
            this.GB02.PerformLayout();
            this.GB03.ResumeLayout(false);
            this.GB03.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NUD01)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUD02)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUD03)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUD04)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUD05)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUD06)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUD07)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUD08)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel P00;
        private System.Windows.Forms.GroupBox GB01;
        private System.Windows.Forms.Panel P01;
        private System.Windows.Forms.GroupBox GB02;
        private QuameDexCheckBox CHK01;
        private QuameDexNumericUpDown NUD01;
        private System.Windows.Forms.Label label1;
        private QuameDexCheckBox CHK02;
        private QuameDexNumericUpDown NUD02;
        private System.Windows.Forms.Label label2;
        private QuameDexCheckBox CHK03;
        private QuameDexNumericUpDown NUD03;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox GB03;
        private QuameDexCheckBox CHK04;
        private QuameDexNumericUpDown NUD04;
        private System.Windows.Forms.Label label4;
        private QuameDexCheckBox CHK05;
        private QuameDexNumericUpDown NUD05;
        private System.Windows.Forms.Label label5;
        private QuameDexCheckBox CHK06;
        private QuameDexNumericUpDown NUD06;
        private System.Windows.Forms.Label label6;
        private QuameDexCheckBox CHK07;
        private QuameDexNumericUpDown NUD07;
        private System.Windows.Forms.Label label7;
        private QuameDexCheckBox CHK08;
        private QuameDexNumericUpDown NUD08;
        private System.Windows.Forms.Label label8;
    }
}
