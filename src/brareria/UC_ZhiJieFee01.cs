/*
 * Binds a direct-cost panel (labour, materials, auxiliary materials, machinery) to the shared
 * m_clsMain model. GetData copies model values into the controls and then reruns the checkbox
 * handlers so that enabled state and colours match what was loaded. SetData copies every value
 * back, turning the percentage rates into fractions. The CheckedChanged handlers decide which
 * inputs are editable, and CHK01 gates the whole labour group through CHK02 and CHK03.
 * DoRefreshData compares a new fee query condition with m_clsQueryCondition and loads library
 * defaults through ClassGetFeeRatio.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms; 
using NorvaNia;

namespace brareria
{
	/// <summary>
	/// UC_ZhiJieFee01 的摘要说明。
	/// </summary>
	internal class UC_ZhiJieFee01 : UCBase
	{
		#region Windows 窗体设计器生成的代码
		private System.Windows.Forms.Label label43;
		private System.Windows.Forms.Label label47;
		private System.Windows.Forms.Label label120;
		private System.Windows.Forms.Label label76;
		private System.Windows.Forms.Label label77;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label28;
		private System.Windows.Forms.Label label52;
		private System.Windows.Forms.Label label31;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label121;
		private System.Windows.Forms.Label label122;
		private System.Windows.Forms.Label label123;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label119;

		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label118;
		private System.Windows.Forms.Label label138;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label29;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label117;
		/// <summary>
		/// P00 fills the control, and P01 holds the three cost groups GB02, GB03 and GB04 inside
		/// GB01.
		/// </summary>
		private System.Windows.Forms.Panel P00;
		private System.Windows.Forms.Panel P01;
		private System.Windows.Forms.Panel P02;
		private System.Windows.Forms.GroupBox GB01;
		private System.Windows.Forms.GroupBox GB02;
		private System.Windows.Forms.GroupBox GB03;
		private System.Windows.Forms.GroupBox GB04;
		/// <summary>
		/// CHK02 and CHK03 switch the skilled and general labour costs between unit-price entry and
		/// a directly entered amount, and are enabled only while CHK01 is ticked.
		/// </summary>
		private QuameDexCheckBox CHK02;
		/// <summary>
		/// CHK01 is the master switch for the labour group, and the designer starts it ticked.
		/// </summary>
		private QuameDexCheckBox CHK01;
		private QuameDexCheckBox CHK03;
		private QuameDexCheckBox CHK04;
		private QuameDexCheckBox CHK05;
		private QuameDexCheckBox CHK06; 
		/// <summary>
		/// NUD01 and NUD08 hold rates as percentages from 0 to 200 with two decimals, so the model
		/// fractions they show must lie between 0 and 2.
		/// </summary>
		private QuameDexNumericUpDown NUD01;
		private QuameDexNumericUpDown NUD02;
		/// <summary>
		/// NUD03, NUD06, NUD07, NUD09 and NUD10 hold directly entered amounts and accept values
		/// from -10000000 to 10000000.
		/// </summary>
		private QuameDexNumericUpDown NUD03;
		private QuameDexNumericUpDown NUD04;
		private QuameDexNumericUpDown NUD05;
		private QuameDexNumericUpDown NUD06;
		private QuameDexNumericUpDown NUD07;
		private QuameDexNumericUpDown NUD08;
		private QuameDexNumericUpDown NUD09;
		private QuameDexNumericUpDown NUD10; 
		/// <summary>
		/// Each text box holds the note for the direct amount beside it and is editable only while
		/// that amount is.
		/// </summary>
		private QuameDexTextBox TXT01;
		private QuameDexTextBox TXT02;
		private QuameDexTextBox TXT03;
		private QuameDexTextBox TXT04;
		private QuameDexTextBox TXT05;
		/// <summary> 
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;
		
		/// <summary>
		/// InitializeComponent must run before SetData or GetData, because both dereference the
		/// controls it creates.
		/// </summary>
		public UC_ZhiJieFee01()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
		}


		/// <summary> 
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region 公有方法
		
		/// <summary>
		/// 写入数据
		/// </summary>
		public override bool SetData()
		{
			//1.劳务费
			m_clsMain.m_bLaoWuFee	= CHK01.Checked;
			// The panel shows the labour rate as a percentage while the model keeps it as a
			// fraction, so 12.5 on screen is stored as 0.125. GetData multiplies by 100 to reverse
			// this.
			m_clsMain.m_decLaoWuFL	= NUD01.Value/100M;

			//1.1直接输入技工费
			m_clsMain.m_bDireInputJiGongFee	= CHK02.Checked;
			// SetData writes every field whatever the checkbox state, so a unit price that is
			// hidden behind a direct amount is still kept in the model and comes back when the box
			// is cleared.
			m_clsMain.m_decJiGongPrice		= NUD02.Value;
			m_clsMain.m_decDireInputJiGongFee	= NUD03.Value;
			m_clsMain.m_strDireInputJiGongDesc	= TXT01.Text;

			//1.2直接输入普工费
			m_clsMain.m_bDireInputPuGongFee = CHK03.Checked;
			m_clsMain.m_decPuGongPrice		= NUD04.Value;
			m_clsMain.m_decChenJianZhiPuGongPrice		= NUD05.Value;
			m_clsMain.m_decDireInputPuGongFee= NUD06.Value;
			m_clsMain.m_strDireInputPuGongDesc	= TXT02.Text;

			//2.直接输入材料费
			m_clsMain.m_bDireInputCaiLiaoFee = CHK04.Checked;
			// The materials group has no rate, only a flag, an amount and a note.
			m_clsMain.m_decDireInputCaiLiaoFee	= NUD07.Value;
			m_clsMain.m_strDireInputCaiLiaoDesc	= TXT03.Text;

			//2.1直接输入辅材费
			m_clsMain.m_bDireInputFuCaiFee = CHK05.Checked;
			// The auxiliary-materials rate is converted the same way: 8 on screen is stored as
			// 0.08.
			m_clsMain.m_decDireInputGNFuCaiFL = NUD08.Value/100M;	//辅材费率
			m_clsMain.m_decDireInputFuCaiFee= NUD09.Value;
			m_clsMain.m_strDireInputFuCaiDesc = TXT04.Text;

			//3.直接输入机械费
			m_clsMain.m_bDireInputJiXieFee = CHK06.Checked;
			m_clsMain.m_decDireInputJiXieFee= NUD10.Value;
			m_clsMain.m_strDireInputJiXieDesc = TXT05.Text;			

			// No validation happens here, so SetData always reports success.
			return true;
		}

		/// <summary>
		/// 从IView中读取数据
		/// </summary>
		public override bool GetData()
		{
			//1.劳务费
			CHK01.Checked		=	m_clsMain.m_bLaoWuFee;
			// Reverses the division in SetData, so 0.125 in the model shows as 12.5 here.
			NUD01.Value			=	m_clsMain.m_decLaoWuFL*100M;

			//1.1直接输入技工费
			CHK02.Checked		=	m_clsMain.m_bDireInputJiGongFee;
			// Values are assigned before the handlers run, so a disabled control still shows its
			// stored value.
			NUD02.Value			=	m_clsMain.m_decJiGongPrice;
			NUD03.Value			=	m_clsMain.m_decDireInputJiGongFee;
			TXT01.Text			=	m_clsMain.m_strDireInputJiGongDesc;			
			
			//1.2直接输入普工费 
			CHK03.Checked		=	m_clsMain.m_bDireInputPuGongFee;
			NUD04.Value			=	m_clsMain.m_decPuGongPrice;
			NUD05.Value			=	m_clsMain.m_decChenJianZhiPuGongPrice;
			NUD06.Value			=	m_clsMain.m_decDireInputPuGongFee;
			TXT02.Text			=	m_clsMain.m_strDireInputPuGongDesc;

			//2.直接输入材料费
			CHK04.Checked		=	m_clsMain.m_bDireInputCaiLiaoFee;
			NUD07.Value			=	m_clsMain.m_decDireInputCaiLiaoFee;
			TXT03.Text			=	m_clsMain.m_strDireInputCaiLiaoDesc;

			//2.1直接输入辅助材料费
			CHK05.Checked		=	m_clsMain.m_bDireInputFuCaiFee;
			// NUD08 allows 0 to 200, so the stored fraction must lie between 0 and 2 when it is
			// shown.
			NUD08.Value			=	m_clsMain.m_decDireInputGNFuCaiFL*100M;
			NUD09.Value			=	m_clsMain.m_decDireInputFuCaiFee;
			TXT04.Text			=	m_clsMain.m_strDireInputFuCaiDesc;
		
			//3.直接输入机械费			
			CHK06.Checked		=	m_clsMain.m_bDireInputJiXieFee;
			NUD10.Value			=	m_clsMain.m_decDireInputJiXieFee; 
			TXT05.Text			=	m_clsMain.m_strDireInputJiXieDesc;

			// Setting Checked above raises CheckedChanged only when the value actually changes, so
			// the handlers are called directly to bring the enabled state and colours in line with
			// the loaded data. CHK02 and CHK03 are refreshed inside CHK01_CheckedChanged.
			CHK01_CheckedChanged(null, null);
			// CHK04, CHK05 and CHK06 do not depend on CHK01, so each needs its own call. Passing
			// null is fine because no handler reads sender or e.
			CHK04_CheckedChanged(null, null);
			CHK05_CheckedChanged(null, null);
			CHK06_CheckedChanged(null, null);			
			return true;
		}
		#endregion

	
		/// <summary>
		/// The layouts are suspended and the BeginInit calls are made first, so the NumericUpDown
		/// Minimum, Maximum and Value settings are applied together at EndInit. Increment on each
		/// spinner is 0.01, which matches DecimalPlaces of 2.
		/// </summary>
		private void InitializeComponent()
		{
			this.P00 = new System.Windows.Forms.Panel();
			this.GB01 = new System.Windows.Forms.GroupBox();
			this.P01 = new System.Windows.Forms.Panel();
			this.GB02 = new System.Windows.Forms.GroupBox();
			this.P02 = new System.Windows.Forms.Panel();
			this.TXT01 = new QuameDexTextBox();
			this.CHK02 = new QuameDexCheckBox();
			this.NUD03 = new QuameDexNumericUpDown();
			this.label43 = new System.Windows.Forms.Label();
			this.label47 = new System.Windows.Forms.Label();
			this.label120 = new System.Windows.Forms.Label();
			this.NUD04 = new QuameDexNumericUpDown();
			this.label76 = new System.Windows.Forms.Label();
			this.label77 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.NUD05 = new QuameDexNumericUpDown();
			this.label1 = new System.Windows.Forms.Label();
			this.label28 = new System.Windows.Forms.Label();
			this.label52 = new System.Windows.Forms.Label();
			this.label31 = new System.Windows.Forms.Label();
			this.NUD02 = new QuameDexNumericUpDown();
			this.NUD01 = new QuameDexNumericUpDown();
			this.label2 = new System.Windows.Forms.Label();
			this.NUD06 = new QuameDexNumericUpDown();
			this.label121 = new System.Windows.Forms.Label();
			this.TXT02 = new QuameDexTextBox();
			this.label122 = new System.Windows.Forms.Label();
			this.CHK03 = new QuameDexCheckBox();
			this.label123 = new System.Windows.Forms.Label();
			this.CHK01 = new QuameDexCheckBox();
			this.GB03 = new System.Windows.Forms.GroupBox();
			this.TXT03 = new QuameDexTextBox();
			this.NUD07 = new QuameDexNumericUpDown();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label119 = new System.Windows.Forms.Label();
			this.TXT04 = new QuameDexTextBox();
			this.NUD09 = new QuameDexNumericUpDown();
			this.label8 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.label118 = new System.Windows.Forms.Label();
			this.NUD08 = new QuameDexNumericUpDown();
			this.label138 = new System.Windows.Forms.Label();
			this.CHK04 = new QuameDexCheckBox();
			this.label7 = new System.Windows.Forms.Label();
			this.CHK05 = new QuameDexCheckBox();
			this.GB04 = new System.Windows.Forms.GroupBox();
			this.TXT05 = new QuameDexTextBox();
			this.CHK06 = new QuameDexCheckBox();
			this.NUD10 = new QuameDexNumericUpDown();
			this.label29 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label117 = new System.Windows.Forms.Label();
			this.P00.SuspendLayout();
			this.GB01.SuspendLayout();
			this.P01.SuspendLayout();
			this.GB02.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.NUD03)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.NUD04)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.NUD05)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.NUD02)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.NUD01)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.NUD06)).BeginInit();
			this.GB03.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.NUD07)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.NUD09)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.NUD08)).BeginInit();
			this.GB04.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.NUD10)).BeginInit();
			this.SuspendLayout();
			// 
			// P00
			// 
			this.P00.BackColor = System.Drawing.Color.GhostWhite;
			this.P00.Controls.AddRange(new System.Windows.Forms.Control[] {
																			  this.GB01});
			this.P00.Dock = System.Windows.Forms.DockStyle.Fill;
			this.P00.Name = "P00";
			this.P00.Size = new System.Drawing.Size(620, 328);
			this.P00.TabIndex = 0;
			// 
			// GB01
			// 
			this.GB01.Controls.AddRange(new System.Windows.Forms.Control[] {
																			   this.P01});
			this.GB01.Location = new System.Drawing.Point(8, 8);
			this.GB01.Name = "GB01";
			this.GB01.Size = new System.Drawing.Size(604, 312);
			this.GB01.TabIndex = 0;
			this.GB01.TabStop = false;
			this.GB01.Text = " 直接费(一) ";
			// 
			// P01
			// 
			this.P01.BackColor = System.Drawing.SystemColors.Control;
			this.P01.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.P01.Controls.AddRange(new System.Windows.Forms.Control[] {
																			  this.GB02,
																			  this.GB03,
																			  this.GB04});
			this.P01.Location = new System.Drawing.Point(8, 20);
			this.P01.Name = "P01";
			this.P01.Size = new System.Drawing.Size(588, 284);
			this.P01.TabIndex = 0;
			// 
			// GB02
			// 
			this.GB02.Controls.AddRange(new System.Windows.Forms.Control[] {
																			   this.P02,
																			   this.TXT01,
																			   this.CHK02,
																			   this.NUD03,
																			   this.label43,
																			   this.label47,
																			   this.label120,
																			   this.NUD04,
																			   this.label76,
																			   this.label77,
																			   this.label3,
																			   this.NUD05,
																			   this.label1,
																			   this.label28,
																			   this.label52,
																			   this.label31,
																			   this.NUD02,
																			   this.NUD01,
																			   this.label2,
																			   this.NUD06,
																			   this.label121,
																			   this.TXT02,
																			   this.label122,
																			   this.CHK03,
																			   this.label123,
																			   this.CHK01});
			this.GB02.Location = new System.Drawing.Point(8, 8);
			this.GB02.Name = "GB02";
			this.GB02.Size = new System.Drawing.Size(284, 268);
			this.GB02.TabIndex = 0;
			this.GB02.TabStop = false;
			this.GB02.Text = " (一) 劳务费 ";
			// 
			// P02
			// 
			this.P02.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.P02.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.P02.Location = new System.Drawing.Point(8, 48);
			this.P02.Name = "P02";
			this.P02.Size = new System.Drawing.Size(268, 1);
			this.P02.TabIndex = 4;
			// 
			// TXT01
			// 
			this.TXT01.Enabled = false;
			this.TXT01.Location = new System.Drawing.Point(80, 104);
			this.TXT01.Name = "TXT01";
			this.TXT01.Size = new System.Drawing.Size(196, 21);
			this.TXT01.TabIndex = 13;
			this.TXT01.Text = "textBox28";
			// 
			// CHK02
			// 
			this.CHK02.ForeColor = System.Drawing.SystemColors.Highlight;
			this.CHK02.Location = new System.Drawing.Point(8, 56);
			this.CHK02.Name = "CHK02";
			this.CHK02.Size = new System.Drawing.Size(124, 20);
			this.CHK02.TabIndex = 5;
			this.CHK02.Text = "1.直接输入技工费";
			this.CHK02.CheckedChanged += new System.EventHandler(this.CHK02_CheckedChanged);
			// 
			// NUD03
			// 
			this.NUD03.DecimalPlaces = 2;
			this.NUD03.DescName = "";
			this.NUD03.Enabled = false;
			this.NUD03.Increment = new System.Decimal(new int[] {
																	1,
																	0,
																	0,
																	131072});
			this.NUD03.InterceptArrowKeys = false;
			this.NUD03.Location = new System.Drawing.Point(80, 80);
			this.NUD03.Maximum = new System.Decimal(new int[] {
																  10000000,
																  0,
																  0,
																  0});
			this.NUD03.Minimum = new System.Decimal(new int[] {
																  10000000,
																  0,
																  0,
																  -2147483648});
			this.NUD03.Name = "NUD03";
			this.NUD03.Size = new System.Drawing.Size(108, 21);
			this.NUD03.TabIndex = 10;
			this.NUD03.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label43
			// 
			this.label43.AutoSize = true;
			this.label43.Location = new System.Drawing.Point(192, 84);
			this.label43.Name = "label43";
			this.label43.Size = new System.Drawing.Size(23, 14);
			this.label43.TabIndex = 11;
			this.label43.Text = "元;";
			// 
			// label47
			// 
			this.label47.AutoSize = true;
			this.label47.Location = new System.Drawing.Point(28, 108);
			this.label47.Name = "label47";
			this.label47.Size = new System.Drawing.Size(48, 14);
			this.label47.TabIndex = 12;
			this.label47.Text = "说  明:";
			// 
			// label120
			// 
			this.label120.AutoSize = true;
			this.label120.Location = new System.Drawing.Point(28, 84);
			this.label120.Name = "label120";
			this.label120.Size = new System.Drawing.Size(48, 14);
			this.label120.TabIndex = 9;
			this.label120.Text = "技工费:";
			// 
			// NUD04
			// 
			this.NUD04.DecimalPlaces = 2;
			this.NUD04.DescName = "普工单价";
			this.NUD04.Increment = new System.Decimal(new int[] {
																	1,
																	0,
																	0,
																	131072});
			this.NUD04.InterceptArrowKeys = false;
			this.NUD04.Location = new System.Drawing.Point(196, 136);
			this.NUD04.Minimum = new System.Decimal(new int[] {
																  100,
																  0,
																  0,
																  -2147483648});
			this.NUD04.Name = "NUD04";
			this.NUD04.Size = new System.Drawing.Size(56, 21);
			this.NUD04.TabIndex = 16;
			this.NUD04.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label76
			// 
			this.label76.AutoSize = true;
			this.label76.Location = new System.Drawing.Point(256, 60);
			this.label76.Name = "label76";
			this.label76.Size = new System.Drawing.Size(23, 14);
			this.label76.TabIndex = 8;
			this.label76.Text = "元;";
			// 
			// label77
			// 
			this.label77.AutoSize = true;
			this.label77.Location = new System.Drawing.Point(256, 140);
			this.label77.Name = "label77";
			this.label77.Size = new System.Drawing.Size(23, 14);
			this.label77.TabIndex = 17;
			this.label77.Text = "元;";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(160, 24);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(35, 14);
			this.label3.TabIndex = 1;
			this.label3.Text = "费率:";
			// 
			// NUD05
			// 
			this.NUD05.DecimalPlaces = 2;
			this.NUD05.DescName = "成捷制普工单价";
			this.NUD05.Increment = new System.Decimal(new int[] {
																	1,
																	0,
																	0,
																	131072});
			this.NUD05.InterceptArrowKeys = false;
			this.NUD05.Location = new System.Drawing.Point(196, 160);
			this.NUD05.Minimum = new System.Decimal(new int[] {
																  100,
																  0,
																  0,
																  -2147483648});
			this.NUD05.Name = "NUD05";
			this.NUD05.Size = new System.Drawing.Size(56, 21);
			this.NUD05.TabIndex = 19;
			this.NUD05.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(136, 60);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(60, 14);
			this.label1.TabIndex = 6;
			this.label1.Text = "技工单价:";
			// 
			// label28
			// 
			this.label28.AutoSize = true;
			this.label28.Location = new System.Drawing.Point(256, 164);
			this.label28.Name = "label28";
			this.label28.Size = new System.Drawing.Size(23, 14);
			this.label28.TabIndex = 20;
			this.label28.Text = "元;";
			// 
			// label52
			// 
			this.label52.AutoSize = true;
			this.label52.Location = new System.Drawing.Point(256, 24);
			this.label52.Name = "label52";
			this.label52.Size = new System.Drawing.Size(17, 14);
			this.label52.TabIndex = 3;
			this.label52.Text = "%;";
			// 
			// label31
			// 
			this.label31.AutoSize = true;
			this.label31.Location = new System.Drawing.Point(99, 160);
			this.label31.Name = "label31";
			this.label31.Size = new System.Drawing.Size(97, 14);
			this.label31.TabIndex = 18;
			this.label31.Text = "成建制普工单价:";
			// 
			// NUD02
			// 
			this.NUD02.DecimalPlaces = 2;
			this.NUD02.DescName = "技工单价";
			this.NUD02.Increment = new System.Decimal(new int[] {
																	1,
																	0,
																	0,
																	131072});
			this.NUD02.InterceptArrowKeys = false;
			this.NUD02.Location = new System.Drawing.Point(196, 56);
			this.NUD02.Minimum = new System.Decimal(new int[] {
																  100,
																  0,
																  0,
																  -2147483648});
			this.NUD02.Name = "NUD02";
			this.NUD02.Size = new System.Drawing.Size(56, 21);
			this.NUD02.TabIndex = 7;
			this.NUD02.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// NUD01
			// 
			this.NUD01.DecimalPlaces = 2;
			this.NUD01.DescName = "劳务费率";
			this.NUD01.Increment = new System.Decimal(new int[] {
																	1,
																	0,
																	0,
																	131072});
			this.NUD01.InterceptArrowKeys = false;
			this.NUD01.Location = new System.Drawing.Point(196, 20);
			this.NUD01.Maximum = new System.Decimal(new int[] {
																  200,
																  0,
																  0,
																  0});
			this.NUD01.Name = "NUD01";
			this.NUD01.Size = new System.Drawing.Size(56, 21);
			this.NUD01.TabIndex = 2;
			this.NUD01.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(136, 140);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(60, 14);
			this.label2.TabIndex = 15;
			this.label2.Text = "普工单价:";
			// 
			// NUD06
			// 
			this.NUD06.DecimalPlaces = 2;
			this.NUD06.DescName = "";
			this.NUD06.Enabled = false;
			this.NUD06.Increment = new System.Decimal(new int[] {
																	1,
																	0,
																	0,
																	131072});
			this.NUD06.InterceptArrowKeys = false;
			this.NUD06.Location = new System.Drawing.Point(80, 184);
			this.NUD06.Maximum = new System.Decimal(new int[] {
																  10000000,
																  0,
																  0,
																  0});
			this.NUD06.Minimum = new System.Decimal(new int[] {
																  10000000,
																  0,
																  0,
																  -2147483648});
			this.NUD06.Name = "NUD06";
			this.NUD06.Size = new System.Drawing.Size(108, 21);
			this.NUD06.TabIndex = 22;
			this.NUD06.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label121
			// 
			this.label121.AutoSize = true;
			this.label121.Location = new System.Drawing.Point(28, 212);
			this.label121.Name = "label121";
			this.label121.Size = new System.Drawing.Size(48, 14);
			this.label121.TabIndex = 24;
			this.label121.Text = "说  明:";
			// 
			// TXT02
			// 
			this.TXT02.Enabled = false;
			this.TXT02.Location = new System.Drawing.Point(80, 208);
			this.TXT02.Name = "TXT02";
			this.TXT02.Size = new System.Drawing.Size(196, 21);
			this.TXT02.TabIndex = 25;
			this.TXT02.Text = "textBox28";
			// 
			// label122
			// 
			this.label122.AutoSize = true;
			this.label122.Location = new System.Drawing.Point(28, 188);
			this.label122.Name = "label122";
			this.label122.Size = new System.Drawing.Size(48, 14);
			this.label122.TabIndex = 21;
			this.label122.Text = "普工费:";
			// 
			// CHK03
			// 
			this.CHK03.ForeColor = System.Drawing.SystemColors.Highlight;
			this.CHK03.Location = new System.Drawing.Point(8, 136);
			this.CHK03.Name = "CHK03";
			this.CHK03.Size = new System.Drawing.Size(132, 20);
			this.CHK03.TabIndex = 14;
			this.CHK03.Text = "2.直接输入普工费";
			this.CHK03.CheckedChanged += new System.EventHandler(this.CHK03_CheckedChanged);
			// 
			// label123
			// 
			this.label123.AutoSize = true;
			this.label123.Location = new System.Drawing.Point(192, 188);
			this.label123.Name = "label123";
			this.label123.Size = new System.Drawing.Size(23, 14);
			this.label123.TabIndex = 23;
			this.label123.Text = "元;";
			// 
			// CHK01
			// 
			this.CHK01.Checked = true;
			this.CHK01.CheckState = System.Windows.Forms.CheckState.Checked;
			this.CHK01.ForeColor = System.Drawing.SystemColors.Highlight;
			this.CHK01.Location = new System.Drawing.Point(16, 20);
			this.CHK01.Name = "CHK01";
			this.CHK01.Size = new System.Drawing.Size(124, 20);
			this.CHK01.TabIndex = 0;
			this.CHK01.Text = "1.劳务费";
			this.CHK01.CheckedChanged += new System.EventHandler(this.CHK01_CheckedChanged);
			// 
			// GB03
			// 
			this.GB03.Controls.AddRange(new System.Windows.Forms.Control[] {
																			   this.TXT03,
																			   this.NUD07,
																			   this.label5,
																			   this.label6,
																			   this.label119,
																			   this.TXT04,
																			   this.NUD09,
																			   this.label8,
																			   this.label9,
																			   this.label118,
																			   this.NUD08,
																			   this.label138,
																			   this.CHK04,
																			   this.label7,
																			   this.CHK05});
			this.GB03.Location = new System.Drawing.Point(296, 8);
			this.GB03.Name = "GB03";
			this.GB03.Size = new System.Drawing.Size(284, 172);
			this.GB03.TabIndex = 1;
			this.GB03.TabStop = false;
			this.GB03.Text = " (二) 材料费 ";
			// 
			// TXT03
			// 
			this.TXT03.Enabled = false;
			this.TXT03.Location = new System.Drawing.Point(80, 64);
			this.TXT03.Name = "TXT03";
			this.TXT03.Size = new System.Drawing.Size(196, 21);
			this.TXT03.TabIndex = 5;
			this.TXT03.Text = "textBox26";
			// 
			// NUD07
			// 
			this.NUD07.DecimalPlaces = 2;
			this.NUD07.DescName = "";
			this.NUD07.Enabled = false;
			this.NUD07.Increment = new System.Decimal(new int[] {
																	1,
																	0,
																	0,
																	131072});
			this.NUD07.InterceptArrowKeys = false;
			this.NUD07.Location = new System.Drawing.Point(80, 40);
			this.NUD07.Maximum = new System.Decimal(new int[] {
																  10000000,
																  0,
																  0,
																  0});
			this.NUD07.Minimum = new System.Decimal(new int[] {
																  10000000,
																  0,
																  0,
																  -2147483648});
			this.NUD07.Name = "NUD07";
			this.NUD07.Size = new System.Drawing.Size(108, 21);
			this.NUD07.TabIndex = 2;
			this.NUD07.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(192, 44);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(23, 14);
			this.label5.TabIndex = 3;
			this.label5.Text = "元;";
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(28, 68);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(48, 14);
			this.label6.TabIndex = 4;
			this.label6.Text = "说  明:";
			// 
			// label119
			// 
			this.label119.AutoSize = true;
			this.label119.Location = new System.Drawing.Point(28, 44);
			this.label119.Name = "label119";
			this.label119.Size = new System.Drawing.Size(48, 14);
			this.label119.TabIndex = 1;
			this.label119.Text = "材料费:";
			// 
			// TXT04
			// 
			this.TXT04.Enabled = false;
			this.TXT04.Location = new System.Drawing.Point(80, 140);
			this.TXT04.Name = "TXT04";
			this.TXT04.Size = new System.Drawing.Size(196, 21);
			this.TXT04.TabIndex = 14;
			this.TXT04.Text = "textBox27";
			// 
			// NUD09
			// 
			this.NUD09.DecimalPlaces = 2;
			this.NUD09.DescName = "";
			this.NUD09.Enabled = false;
			this.NUD09.Increment = new System.Decimal(new int[] {
																	1,
																	0,
																	0,
																	131072});
			this.NUD09.InterceptArrowKeys = false;
			this.NUD09.Location = new System.Drawing.Point(80, 116);
			this.NUD09.Maximum = new System.Decimal(new int[] {
																  10000000,
																  0,
																  0,
																  0});
			this.NUD09.Minimum = new System.Decimal(new int[] {
																  10000000,
																  0,
																  0,
																  -2147483648});
			this.NUD09.Name = "NUD09";
			this.NUD09.Size = new System.Drawing.Size(108, 21);
			this.NUD09.TabIndex = 11;
			this.NUD09.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(192, 120);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(23, 14);
			this.label8.TabIndex = 12;
			this.label8.Text = "元;";
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(28, 144);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(48, 14);
			this.label9.TabIndex = 13;
			this.label9.Text = "说  明:";
			// 
			// label118
			// 
			this.label118.AutoSize = true;
			this.label118.Location = new System.Drawing.Point(28, 120);
			this.label118.Name = "label118";
			this.label118.Size = new System.Drawing.Size(48, 14);
			this.label118.TabIndex = 10;
			this.label118.Text = "辅材费:";
			// 
			// NUD08
			// 
			this.NUD08.DecimalPlaces = 2;
			this.NUD08.DescName = "辅材费率";
			this.NUD08.Increment = new System.Decimal(new int[] {
																	1,
																	0,
																	0,
																	131072});
			this.NUD08.InterceptArrowKeys = false;
			this.NUD08.Location = new System.Drawing.Point(200, 92);
			this.NUD08.Maximum = new System.Decimal(new int[] {
																  200,
																  0,
																  0,
																  0});
			this.NUD08.Name = "NUD08";
			this.NUD08.Size = new System.Drawing.Size(56, 21);
			this.NUD08.TabIndex = 8;
			this.NUD08.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label138
			// 
			this.label138.AutoSize = true;
			this.label138.Location = new System.Drawing.Point(260, 96);
			this.label138.Name = "label138";
			this.label138.Size = new System.Drawing.Size(17, 14);
			this.label138.TabIndex = 9;
			this.label138.Text = "%;";
			// 
			// CHK04
			// 
			this.CHK04.ForeColor = System.Drawing.SystemColors.Highlight;
			this.CHK04.Location = new System.Drawing.Point(8, 20);
			this.CHK04.Name = "CHK04";
			this.CHK04.Size = new System.Drawing.Size(124, 20);
			this.CHK04.TabIndex = 0;
			this.CHK04.Text = "1.直接输入材料费";
			this.CHK04.CheckedChanged += new System.EventHandler(this.CHK04_CheckedChanged);
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(164, 96);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(35, 14);
			this.label7.TabIndex = 7;
			this.label7.Text = "系数:";
			// 
			// CHK05
			// 
			this.CHK05.ForeColor = System.Drawing.SystemColors.Highlight;
			this.CHK05.Location = new System.Drawing.Point(8, 92);
			this.CHK05.Name = "CHK05";
			this.CHK05.Size = new System.Drawing.Size(124, 20);
			this.CHK05.TabIndex = 6;
			this.CHK05.Text = "2.直接输入辅助材料费";
			this.CHK05.CheckedChanged += new System.EventHandler(this.CHK05_CheckedChanged);
			// 
			// GB04
			// 
			this.GB04.Controls.AddRange(new System.Windows.Forms.Control[] {
																			   this.TXT05,
																			   this.CHK06,
																			   this.NUD10,
																			   this.label29,
																			   this.label4,
																			   this.label117});
			this.GB04.Location = new System.Drawing.Point(296, 184);
			this.GB04.Name = "GB04";
			this.GB04.Size = new System.Drawing.Size(284, 92);
			this.GB04.TabIndex = 2;
			this.GB04.TabStop = false;
			this.GB04.Text = " (三) 机械费 ";
			// 
			// TXT05
			// 
			this.TXT05.Enabled = false;
			this.TXT05.Location = new System.Drawing.Point(80, 60);
			this.TXT05.Name = "TXT05";
			this.TXT05.Size = new System.Drawing.Size(196, 21);
			this.TXT05.TabIndex = 5;
			this.TXT05.Text = "textBox25";
			// 
			// CHK06
			// 
			this.CHK06.ForeColor = System.Drawing.SystemColors.Highlight;
			this.CHK06.Location = new System.Drawing.Point(8, 16);
			this.CHK06.Name = "CHK06";
			this.CHK06.Size = new System.Drawing.Size(132, 20);
			this.CHK06.TabIndex = 0;
			this.CHK06.Text = "1.直接输入机械费";
			this.CHK06.CheckedChanged += new System.EventHandler(this.CHK06_CheckedChanged);
			// 
			// NUD10
			// 
			this.NUD10.DecimalPlaces = 2;
			this.NUD10.DescName = "";
			this.NUD10.Enabled = false;
			this.NUD10.Increment = new System.Decimal(new int[] {
																	1,
																	0,
																	0,
																	131072});
			this.NUD10.InterceptArrowKeys = false;
			this.NUD10.Location = new System.Drawing.Point(80, 36);
			this.NUD10.Maximum = new System.Decimal(new int[] {
																  10000000,
																  0,
																  0,
																  0});
			this.NUD10.Minimum = new System.Decimal(new int[] {
																  10000000,
																  0,
																  0,
																  -2147483648});
			this.NUD10.Name = "NUD10";
			this.NUD10.Size = new System.Drawing.Size(108, 21);
			this.NUD10.TabIndex = 2;
			this.NUD10.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label29
			// 
			this.label29.AutoSize = true;
			this.label29.Location = new System.Drawing.Point(192, 40);
			this.label29.Name = "label29";
			this.label29.Size = new System.Drawing.Size(23, 14);
			this.label29.TabIndex = 3;
			this.label29.Text = "元;";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(28, 64);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(48, 14);
			this.label4.TabIndex = 4;
			this.label4.Text = "说  明:";
			// 
			// label117
			// 
			this.label117.AutoSize = true;
			this.label117.Location = new System.Drawing.Point(28, 40);
			this.label117.Name = "label117";
			this.label117.Size = new System.Drawing.Size(48, 14);
			this.label117.TabIndex = 1;
			this.label117.Text = "机械费:";
			// 
			// UC_ZhiJieFee01
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.P00});
			this.Name = "UC_ZhiJieFee01";
			this.Size = new System.Drawing.Size(620, 328);
			this.Load += new System.EventHandler(this.UC_ZhiJieFee01_Load);
			this.P00.ResumeLayout(false);
			this.GB01.ResumeLayout(false);
			this.P01.ResumeLayout(false);
			this.GB02.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.NUD03)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.NUD04)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.NUD05)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.NUD02)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.NUD01)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.NUD06)).EndInit();
			this.GB03.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.NUD07)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.NUD09)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.NUD08)).EndInit();
			this.GB04.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.NUD10)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		//劳务费
		private void CHK01_CheckedChanged(object sender, System.EventArgs e)
		{
			// Turning the labour fee off disables the rate and both direct-input checkboxes.
			// Controls that are off are shown in Aqua.
			NUD01.Enabled			= CHK01.Checked;
			NUD01.BackColor			= NUD01.Enabled ? SystemColors.Window : Color.Aqua;

			//技工费
			CHK02.Enabled			= CHK01.Checked;			
			// Child states depend on CHK01 as well as their own box, so they must be recomputed
			// whenever CHK01 changes.
			CHK02_CheckedChanged(null, null);
			//普工费
			CHK03.Enabled			= CHK01.Checked;			
			// Example: when CHK01 is cleared, CHK02 and CHK03 are disabled, and these calls then
			// disable NUD02 to NUD06, TXT01 and TXT02, because each condition also requires CHK01.
			CHK03_CheckedChanged(null, null);
		}
		
		//技工费
		private void CHK02_CheckedChanged(object sender, System.EventArgs e)
		{
			// Unit price and direct amount are mutually exclusive: the unit price is editable only
			// when the amount is not entered directly. Both are editable only while the labour fee
			// is on.
			NUD02.Enabled			= (!CHK02.Checked) && (CHK01.Checked);
			// The background colour is always derived from Enabled, so it cannot drift from the
			// editable state.
			NUD02.BackColor			= NUD02.Enabled ? SystemColors.Window : Color.Aqua;
			NUD03.Enabled			= (CHK02.Checked) && (CHK01.Checked);
			NUD03.BackColor			= NUD03.Enabled ? SystemColors.Window : Color.Aqua;
			TXT01.Enabled			= (CHK02.Checked) && (CHK01.Checked);
			TXT01.BackColor			= TXT01.Enabled ? SystemColors.Window : Color.Aqua;
		}

		//普工费
		private void CHK03_CheckedChanged(object sender, System.EventArgs e)
		{
			// Both worker unit prices are locked while a direct amount is entered, and the amount
			// and its note are open only then. Everything in this group needs the labour fee on.
			NUD04.Enabled			= !(CHK03.Checked) && (CHK01.Checked);
			NUD04.BackColor			= NUD04.Enabled ? SystemColors.Window : Color.Aqua;
			NUD05.Enabled			= !(CHK03.Checked) && (CHK01.Checked);
			NUD05.BackColor			= NUD05.Enabled ? SystemColors.Window : Color.Aqua;
			// While CHK01 is ticked, NUD06 and TXT02 are the exact opposite of NUD04 and NUD05.
			// For example, ticking CHK03 disables both unit prices and opens the amount and its
			// note.
			NUD06.Enabled			=  (CHK03.Checked) && (CHK01.Checked);
			NUD06.BackColor			= NUD06.Enabled ? SystemColors.Window : Color.Aqua;
			TXT02.Enabled			=  (CHK03.Checked) && (CHK01.Checked);
			TXT02.BackColor			= TXT02.Enabled ? SystemColors.Window : Color.Aqua;
		}

		//------------------
		//材料费
		private void CHK04_CheckedChanged(object sender, System.EventArgs e)
		{
			// Unlike the labour group, materials have no unit price to swap with, so clearing
			// CHK04 simply locks the amount and the note.
			NUD07.Enabled			=  CHK04.Checked;
			NUD07.BackColor			= NUD07.Enabled ? SystemColors.Window : Color.Aqua;
			TXT03.Enabled			=  CHK04.Checked;
			TXT03.BackColor			= TXT03.Enabled ? SystemColors.Window : Color.Aqua;
		}

		//辅材费
		private void CHK05_CheckedChanged(object sender, System.EventArgs e)
		{
			// The rate and the direct amount exclude each other. This group does not depend on
			// CHK04, so auxiliary materials stay editable even when materials are not entered
			// directly.
			NUD08.Enabled			= !(CHK05.Checked);
			// Example: when CHK05 is ticked, NUD08 turns Aqua and is locked, while NUD09 and TXT04
			// open.
			NUD08.BackColor			= NUD08.Enabled ? SystemColors.Window : Color.Aqua;
			NUD09.Enabled			=  (CHK05.Checked);
			NUD09.BackColor			= NUD09.Enabled ? SystemColors.Window : Color.Aqua;
			TXT04.Enabled			=  (CHK05.Checked);
			TXT04.BackColor			= TXT04.Enabled ? SystemColors.Window : Color.Aqua;
		}

		//机械费
		private void CHK06_CheckedChanged(object sender, System.EventArgs e)
		{
			// The amount and its note are editable only while direct input of machinery cost is
			// ticked.
			NUD10.Enabled			= CHK06.Checked;
			// Machinery has a single toggle with no rate, so it mirrors the materials handler.
			NUD10.BackColor			= NUD10.Enabled ? SystemColors.Window : Color.Aqua;
			TXT05.Enabled			= CHK06.Checked;
			TXT05.BackColor			= TXT05.Enabled ? SystemColors.Window : Color.Aqua;
		}

		private void UC_ZhiJieFee01_Load(object sender, System.EventArgs e)
		{
			
		}

		#region 旧代码
		//刷新数据
		public override void DoRefreshData(CGetFeeCondition clsNewCondition,bool bIsRefreshAll)
		{
			// Nothing is reloaded when the condition is unchanged, unless a full refresh is
			// requested.
			if(clsNewCondition.Equals(m_clsQueryCondition) && !bIsRefreshAll)
				return;
			
			// A new helper is built on each refresh that gets past the early return, and it is
			// given the new condition before any rate or price is read.
			ClassGetFeeRatio clsss = new ClassGetFeeRatio();
			
			clsss.QueryCondition = clsNewCondition;
			
			// Within the same fee-rate library, user-entered prices are kept and only the labour
			// rate may be reloaded. A different library, or a full refresh, reloads every default
			// on this panel.
			if(clsNewCondition.m_nFeeRatioLibID.Equals(m_clsQueryCondition.m_nFeeRatioLibID) && !bIsRefreshAll)
			{
				//劳务测定标准 班组类型  工程类型 决定劳务费率
				if(!clsNewCondition.m_nShiGongDuiWuType.Equals(m_clsQueryCondition.m_nShiGongDuiWuType) || 
					!clsNewCondition.m_strProjType.Equals(m_clsQueryCondition.m_strProjType))
				{
					decimal TempV=0;
					TempV= clsss.GetLaoWuFL();	
					
					// The library rate is clamped to the range 0 to 2 before it is shown. A value
					// of 2.5 becomes 2, which displays as 200.
					if(TempV > 2) TempV=2;
		
					// The lower clamp keeps a negative library rate from reaching NUD01, whose
					// minimum is 0.
					if(TempV < 0) TempV=0;
					
					// The rate is shown as a percentage, so a fraction of 0.15 displays as 15.
					NUD01.Value=TempV*100;
											
				}
					
			}
			else
			{
								
				decimal TempV=0;
				TempV= clsss.GetLaoWuFL();	
				
				// Same clamp as the branch above, so the displayed percentage stays within 0 to
				// 200.
				if(TempV > 2) TempV=2;
	
				if(TempV < 0) TempV=0;
				
				NUD01.Value=TempV*100;
				
				// These unit prices are reloaded only when the fee-rate library changes or a full
				// refresh is requested, and they overwrite any value the user typed.
				NUD02.Value =clsss.GetJiGongPrice();
				NUD04.Value =clsss.GetPuGongPrice();
				NUD05.Value =clsss.GetChengJianZhiPuGongPrice();
				//--------------
				//辅材费系数
				TempV =clsss.GetFuCaiFL();
				
				// The auxiliary-materials rate is clamped to 0 to 2 like the labour rate. A
				// library value of 0.05 displays as 5.
				if(TempV > 2) TempV=2;
	
				if(TempV < 0) TempV=0;
				
				NUD08.Value =TempV*100;

			}
		}
		#endregion
	}
}
