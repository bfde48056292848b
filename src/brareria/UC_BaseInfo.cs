/*
 * A settings panel for a project's basic fee inputs, stored in the shared m_clsMain object that
 * the base class provides. On Load, GetLibList fills the five library combo boxes from database
 * name tables. GetData then copies m_clsMain into the controls, resetting out-of-range choices,
 * and refreshes the dependent controls' appearance. SetData writes the controls back into
 * m_clsMain. ReCreateCondition builds a fee condition straight from the controls, without going
 * through m_clsMain. GetData can only select a library when its combo list already holds a row
 * with that ID.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using NorvaNia;
namespace brareria
{
	/// <summary>
	/// UC_BaseInfo 的摘要说明。
	/// </summary>
	internal class UC_BaseInfo : UCBase
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label54;
		private System.Windows.Forms.Label label60;
		private System.Windows.Forms.Label label53;
		private System.Windows.Forms.Label label61;
		private System.Windows.Forms.Label label57;
		private System.Windows.Forms.Label label95;
		private System.Windows.Forms.Label label26;
		private System.Windows.Forms.Label label27;
		private System.Windows.Forms.Label label30;
		private System.Windows.Forms.Label label78;
		private System.Windows.Forms.Label label124;
		private System.Windows.Forms.Label label125;
		private System.Windows.Forms.GroupBox GB01;
		private System.Windows.Forms.Label LBL01;
		private QuameDexNumericUpDown NUD01;
		private QuameDexNumericUpDown NUD02;
		private QuameDexNumericUpDown NUD03;
		private QuameDexNumericUpDown NUD04;
		private QuameDexNumericUpDown NUD05;
		private QuameDexNumericUpDown NUD06;
		private QuameDexComboBox CB01;
		private QuameDexComboBox CB02;
		private QuameDexComboBox CB03;
		private QuameDexComboBox CB04;
		private QuameDexComboBox CB05;
		private System.Windows.Forms.Panel P00;
		private System.Windows.Forms.Panel P01;
		private System.Windows.Forms.Panel P02;
		private System.Windows.Forms.Panel P03;
		private System.Windows.Forms.Panel P05;
		private System.Windows.Forms.Panel P06;
		private System.Windows.Forms.Panel P07;
		private System.Windows.Forms.Panel P08;
		private QuameDexRadioButton RB01;
		private QuameDexRadioButton RB05;
		private QuameDexRadioButton RB06;
		private QuameDexRadioButton RB07;
		private QuameDexRadioButton RB08;
		private QuameDexRadioButton RB09;
		private QuameDexRadioButton RB10;
		private QuameDexRadioButton RB11;
		private QuameDexRadioButton RB12;
		private QuameDexRadioButton RB13;
		private QuameDexRadioButton RB14;
		private QuameDexRadioButton RB02;
		private QuameDexRadioButton RB03;
		private QuameDexCheckBox CHK01;
		private QuameDexCheckBox CHK02;
		private QuameDexCheckBox CHK03;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public UC_BaseInfo()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();

		}
		/// <summary>
		/// 清理所有正在使用的资源。
		///</summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		/// <summary>
		/// Copies each control into m_clsMain. A combo with no selected item has a null
		/// SelectedValue, so the long.Parse lines then throw.
		/// </summary>
		public override bool SetData()
		{
			m_clsMain.m_decRenYuanDiaoQianGongLi= this.NUD01.Value;             
			m_clsMain.m_decJiXieDiaoQianGongLi=  this.NUD02.Value;
			// The two ratio boxes show percentages, while m_clsMain stores fractions: 12.5 in the
			// box becomes 0.125.
			m_clsMain.m_decInCityRatio= this.NUD03.Value/100;                 
			m_clsMain.m_chkstaIsIncludeChenJianZhi= this.CHK01.CheckState;	           
			m_clsMain.m_decChenJianZhiPuGongRatio= this.NUD04.Value/100;  
			m_clsMain.m_nCableHeartYarn= (int)this.NUD05.Value;
			m_clsMain.m_decCableLength= this.NUD06.Value;
			m_clsMain.m_nFeeRatioLibID= long.Parse(this.CB01.SelectedValue.ToString());
			m_clsMain.m_nRationLibID=long.Parse(this.CB02.SelectedValue.ToString());
			m_clsMain.m_nMachineLibID=long.Parse(this.CB03.SelectedValue.ToString());
			m_clsMain.m_nMatterLibID=long.Parse(this.CB04.SelectedValue.ToString());
			m_clsMain.m_nDeviceLibID=long.Parse(this.CB05.SelectedValue.ToString());
			// If no button in a radio group is checked, the nested conditionals fall back to the
			// first option (0, or "0801" for project type).
			m_clsMain.m_nShiGongDuiWuType= this.RB10.Checked ? 0:(this.RB11.Checked ?1
				:(this.RB12.Checked ?2:0));
			m_clsMain.m_nProjectClass= this.RB06.Checked ? 0:(this.RB07.Checked ?1
				:(this.RB08.Checked ?2:(this.RB09.Checked ?3:0)));
			// RB05 is hidden and not part of this mapping, so only three project-type codes can be
			// saved.
			m_clsMain.m_strProjectType=  this.RB01.Checked ? "0801":(this.RB02.Checked ? "0802"
				:(this.RB03.Checked ? "0803" :"0801"));
            m_clsMain.m_bIsProjDistThen26 = this.CHK02.Checked;
			m_clsMain.m_bIsAccordRatio =  this.CHK03.Checked;

			return true;
		}

		/// <summary>
		/// Copies m_clsMain into the controls. NumericUpDown.Value throws if a stored value lies
		/// outside the box's Minimum..Maximum (for example, more than 256 cable cores).
		/// </summary>
		public override bool GetData()
		{
			this.NUD01.Value= m_clsMain.m_decRenYuanDiaoQianGongLi;             
			this.NUD02.Value= m_clsMain.m_decJiXieDiaoQianGongLi;
			// This is the reverse of SetData's division: a stored 0.125 shows as 12.5.
			this.NUD03.Value= m_clsMain.m_decInCityRatio*100;                 
			this.CHK01.CheckState= m_clsMain.m_chkstaIsIncludeChenJianZhi;	           
			this.NUD04.Value= m_clsMain.m_decChenJianZhiPuGongRatio*100;  
			this.NUD05.Value= m_clsMain.m_nCableHeartYarn;
			this.NUD06.Value= m_clsMain.m_decCableLength;
			// 库名表的 ID 列是 Int32，选定值要用同一类型才能找到对应的项
			this.CB01.SelectedValue= (int)m_clsMain.m_nFeeRatioLibID; 
			this.CB02.SelectedValue= (int)m_clsMain.m_nRationLibID;   
			this.CB03.SelectedValue= (int)m_clsMain.m_nMachineLibID;  
			this.CB04.SelectedValue= (int)m_clsMain.m_nMatterLibID;   
			this.CB05.SelectedValue= (int)m_clsMain.m_nDeviceLibID; 
            //赋值前先把需要判断的数据分类，肯定默认值，以免屏蔽下列判断
			if (m_clsMain.m_nShiGongDuiWuType<0 || m_clsMain.m_nShiGongDuiWuType>2)
			{
				m_clsMain.m_nShiGongDuiWuType=0;
			}
			//开始赋值
			this.RB10.Checked= (m_clsMain.m_nShiGongDuiWuType==0);
			this.RB11.Checked= (m_clsMain.m_nShiGongDuiWuType==1);
			this.RB12.Checked= (m_clsMain.m_nShiGongDuiWuType==2);
            //赋值前先把需要判断的数据分类，以免还是默认值，以免屏蔽下列判断
			if (m_clsMain.m_nProjectClass<0 || m_clsMain.m_nProjectClass>3)
			{
				m_clsMain.m_nProjectClass=0;
			}
			//开始赋值
			this.RB06.Checked= (m_clsMain.m_nProjectClass==0);
			this.RB07.Checked= (m_clsMain.m_nProjectClass==1);
			this.RB08.Checked= (m_clsMain.m_nProjectClass==2);
			this.RB09.Checked= (m_clsMain.m_nProjectClass==3);
            //赋值前先把需要判断的数据分类，以免还是默认值，以免屏蔽下列判断
			switch (m_clsMain.m_strProjectType)
			{
				case "0801":
					RB01.Checked=true;
					break;
				case "0802":
					RB02.Checked=true;
					break;
				case "0803":
					RB03.Checked=true;
					break;
				default:
					RB01.Checked=true;
					break;
			}

			this.CHK02.Checked=m_clsMain.m_bIsProjDistThen26;
			this.CHK03.Checked=m_clsMain.m_bIsAccordRatio;

			//根据初始化结果改变控件外观
			CHK01_CheckStateChanged(null,null);
			CHK03_CheckedChanged(null,null);
			return true;
		}

		#region 组件设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.P00 = new System.Windows.Forms.Panel();
			this.GB01 = new System.Windows.Forms.GroupBox();
			this.P01 = new System.Windows.Forms.Panel();
			this.RB01 = new QuameDexRadioButton();
			this.RB03 = new QuameDexRadioButton();
			this.RB05 = new QuameDexRadioButton();
			this.RB02 = new QuameDexRadioButton();
			this.P02 = new System.Windows.Forms.Panel();
			this.RB06 = new QuameDexRadioButton();
			this.RB07 = new QuameDexRadioButton();
			this.RB08 = new QuameDexRadioButton();
			this.RB09 = new QuameDexRadioButton();
			this.P03 = new System.Windows.Forms.Panel();
			this.RB13 = new QuameDexRadioButton();
			this.RB14 = new QuameDexRadioButton();
			this.P05 = new System.Windows.Forms.Panel();
			this.RB10 = new QuameDexRadioButton();
			this.RB11 = new QuameDexRadioButton();
			this.RB12 = new QuameDexRadioButton();
			this.P06 = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.CB01 = new QuameDexComboBox();
			this.CB02 = new QuameDexComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.CB04 = new QuameDexComboBox();
			this.label4 = new System.Windows.Forms.Label();
			this.CB03 = new QuameDexComboBox();
			this.label5 = new System.Windows.Forms.Label();
			this.CB05 = new QuameDexComboBox();
			this.P07 = new System.Windows.Forms.Panel();
			this.P08 = new System.Windows.Forms.Panel();
			this.LBL01 = new System.Windows.Forms.Label();
			this.NUD01 = new QuameDexNumericUpDown();
			this.NUD03 = new QuameDexNumericUpDown();
			this.label54 = new System.Windows.Forms.Label();
			this.label60 = new System.Windows.Forms.Label();
			this.label53 = new System.Windows.Forms.Label();
			this.label61 = new System.Windows.Forms.Label();
			this.CHK01 = new QuameDexCheckBox();
			this.NUD04 = new QuameDexNumericUpDown();
			this.label57 = new System.Windows.Forms.Label();
			this.label95 = new System.Windows.Forms.Label();
			this.label26 = new System.Windows.Forms.Label();
			this.label27 = new System.Windows.Forms.Label();
			this.NUD05 = new QuameDexNumericUpDown();
			this.label30 = new System.Windows.Forms.Label();
			this.NUD06 = new QuameDexNumericUpDown();
			this.label78 = new System.Windows.Forms.Label();
			this.label124 = new System.Windows.Forms.Label();
			this.NUD02 = new QuameDexNumericUpDown();
			this.label125 = new System.Windows.Forms.Label();
			this.CHK02 = new QuameDexCheckBox();
			this.CHK03 = new QuameDexCheckBox();
			this.P00.SuspendLayout();
			this.GB01.SuspendLayout();
			this.P01.SuspendLayout();
			this.P02.SuspendLayout();
			this.P03.SuspendLayout();
			this.P05.SuspendLayout();
			this.P06.SuspendLayout();
			this.P07.SuspendLayout();
			this.P08.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.NUD01)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.NUD03)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.NUD04)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.NUD05)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.NUD06)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.NUD02)).BeginInit();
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
			this.GB01.BackColor = System.Drawing.Color.GhostWhite;
			this.GB01.Controls.AddRange(new System.Windows.Forms.Control[] {
																			   this.P01,
																			   this.P02,
																			   this.P03,
																			   this.P05,
																			   this.P06,
																			   this.P07});
			this.GB01.Location = new System.Drawing.Point(8, 8);
			this.GB01.Name = "GB01";
			this.GB01.Size = new System.Drawing.Size(604, 312);
			this.GB01.TabIndex = 0;
			this.GB01.TabStop = false;
			this.GB01.Text = " 工程基本信息: ";
			// 
			// P01
			// 
			this.P01.BackColor = System.Drawing.SystemColors.Control;
			this.P01.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.P01.Controls.AddRange(new System.Windows.Forms.Control[] {
																			  this.RB01,
																			  this.RB03,
																			  this.RB05,
																			  this.RB02});
			this.P01.Location = new System.Drawing.Point(8, 20);
			this.P01.Name = "P01";
			this.P01.Size = new System.Drawing.Size(180, 80);
			this.P01.TabIndex = 0;
			// 
			// RB01
			// 
			this.RB01.ForeColor = System.Drawing.Color.Navy;
			this.RB01.Location = new System.Drawing.Point(8, 8);
			this.RB01.Name = "RB01";
			this.RB01.Size = new System.Drawing.Size(148, 20);
			this.RB01.TabIndex = 0;
			this.RB01.Text = "长途直埋光缆线路工程";
			this.RB01.CheckedChanged += new System.EventHandler(this.RB01_CheckedChanged);
			// 
			// RB03
			// 
			this.RB03.ForeColor = System.Drawing.Color.Navy;
			this.RB03.Location = new System.Drawing.Point(8, 56);
			this.RB03.Name = "RB03";
			this.RB03.Size = new System.Drawing.Size(128, 20);
			this.RB03.TabIndex = 2;
			this.RB03.Text = "长途光缆管道工程";
			this.RB03.CheckedChanged += new System.EventHandler(this.RB03_CheckedChanged);
			// 
			// RB05
			// 
			this.RB05.Location = new System.Drawing.Point(8, 96);
			this.RB05.Name = "RB05";
			this.RB05.Size = new System.Drawing.Size(128, 20);
			this.RB05.TabIndex = 3;
			this.RB05.Text = "长途光缆管道工程";
			this.RB05.Visible = false;
			// 
			// RB02
			// 
			this.RB02.ForeColor = System.Drawing.Color.Navy;
			this.RB02.Location = new System.Drawing.Point(8, 32);
			this.RB02.Name = "RB02";
			this.RB02.Size = new System.Drawing.Size(148, 20);
			this.RB02.TabIndex = 0;
			this.RB02.Text = "长途架空光缆线路工程";
			this.RB02.CheckedChanged += new System.EventHandler(this.RB02_CheckedChanged);
			// 
			// P02
			// 
			this.P02.BackColor = System.Drawing.SystemColors.Control;
			this.P02.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.P02.Controls.AddRange(new System.Windows.Forms.Control[] {
																			  this.RB06,
																			  this.RB07,
																			  this.RB08,
																			  this.RB09});
			this.P02.Location = new System.Drawing.Point(192, 20);
			this.P02.Name = "P02";
			this.P02.Size = new System.Drawing.Size(112, 80);
			this.P02.TabIndex = 1;
			// 
			// RB06
			// 
			this.RB06.ForeColor = System.Drawing.Color.Navy;
			this.RB06.Location = new System.Drawing.Point(8, 0);
			this.RB06.Name = "RB06";
			this.RB06.Size = new System.Drawing.Size(88, 20);
			this.RB06.TabIndex = 0;
			this.RB06.Text = "1.一类工程";
			this.RB06.CheckedChanged += new System.EventHandler(this.RB06_CheckedChanged);
			// 
			// RB07
			// 
			this.RB07.ForeColor = System.Drawing.Color.Navy;
			this.RB07.Location = new System.Drawing.Point(8, 20);
			this.RB07.Name = "RB07";
			this.RB07.Size = new System.Drawing.Size(88, 20);
			this.RB07.TabIndex = 1;
			this.RB07.Text = "2.二类工程";
			this.RB07.CheckedChanged += new System.EventHandler(this.RB07_CheckedChanged);
			// 
			// RB08
			// 
			this.RB08.ForeColor = System.Drawing.Color.Navy;
			this.RB08.Location = new System.Drawing.Point(8, 40);
			this.RB08.Name = "RB08";
			this.RB08.Size = new System.Drawing.Size(88, 20);
			this.RB08.TabIndex = 2;
			this.RB08.Text = "3.三类工程";
			this.RB08.CheckedChanged += new System.EventHandler(this.RB08_CheckedChanged);
			// 
			// RB09
			// 
			this.RB09.ForeColor = System.Drawing.Color.Navy;
			this.RB09.Location = new System.Drawing.Point(8, 60);
			this.RB09.Name = "RB09";
			this.RB09.Size = new System.Drawing.Size(88, 20);
			this.RB09.TabIndex = 3;
			this.RB09.Text = "4.四类工程";
			this.RB09.CheckedChanged += new System.EventHandler(this.RB09_CheckedChanged);
			// 
			// P03
			// 
			this.P03.BackColor = System.Drawing.SystemColors.Control;
			this.P03.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.P03.Controls.AddRange(new System.Windows.Forms.Control[] {
																			  this.RB13,
																			  this.RB14});
			this.P03.Location = new System.Drawing.Point(160, 16);
			this.P03.Name = "P03";
			this.P03.Size = new System.Drawing.Size(104, 100);
			this.P03.TabIndex = 2;
			this.P03.Visible = false;
			// 
			// RB13
			// 
			this.RB13.Location = new System.Drawing.Point(8, 8);
			this.RB13.Name = "RB13";
			this.RB13.Size = new System.Drawing.Size(88, 20);
			this.RB13.TabIndex = 0;
			this.RB13.Text = "1.一级干线";
			// 
			// RB14
			// 
			this.RB14.Location = new System.Drawing.Point(8, 28);
			this.RB14.Name = "RB14";
			this.RB14.Size = new System.Drawing.Size(88, 20);
			this.RB14.TabIndex = 1;
			this.RB14.Text = "2.二级干线";
			// 
			// P05
			// 
			this.P05.BackColor = System.Drawing.SystemColors.Control;
			this.P05.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.P05.Controls.AddRange(new System.Windows.Forms.Control[] {
																			  this.RB10,
																			  this.RB11,
																			  this.RB12});
			this.P05.Location = new System.Drawing.Point(8, 104);
			this.P05.Name = "P05";
			this.P05.Size = new System.Drawing.Size(296, 64);
			this.P05.TabIndex = 3;
			// 
			// RB10
			// 
			this.RB10.ForeColor = System.Drawing.Color.Navy;
			this.RB10.Location = new System.Drawing.Point(8, 4);
			this.RB10.Name = "RB10";
			this.RB10.Size = new System.Drawing.Size(232, 20);
			this.RB10.TabIndex = 0;
			this.RB10.Text = "1.长线局所属的施工队伍;";
			// 
			// RB11
			// 
			this.RB11.ForeColor = System.Drawing.Color.Navy;
			this.RB11.Location = new System.Drawing.Point(8, 24);
			this.RB11.Name = "RB11";
			this.RB11.Size = new System.Drawing.Size(232, 20);
			this.RB11.TabIndex = 1;
			this.RB11.Text = "2.长线局所属的三产性质的施工队伍;";
			// 
			// RB12
			// 
			this.RB12.ForeColor = System.Drawing.Color.Navy;
			this.RB12.Location = new System.Drawing.Point(8, 44);
			this.RB12.Name = "RB12";
			this.RB12.Size = new System.Drawing.Size(232, 20);
			this.RB12.TabIndex = 2;
			this.RB12.Text = "3.长线局组织的临时性施工队伍;";
			// 
			// P06
			// 
			this.P06.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right));
			this.P06.BackColor = System.Drawing.SystemColors.Control;
			this.P06.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.P06.Controls.AddRange(new System.Windows.Forms.Control[] {
																			  this.label1,
																			  this.CB01,
																			  this.CB02,
																			  this.label2,
																			  this.label3,
																			  this.CB04,
																			  this.label4,
																			  this.CB03,
																			  this.label5,
																			  this.CB05});
			this.P06.Location = new System.Drawing.Point(8, 172);
			this.P06.Name = "P06";
			this.P06.Size = new System.Drawing.Size(296, 132);
			this.P06.TabIndex = 4;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World, ((System.Byte)(134)));
			this.label1.ForeColor = System.Drawing.SystemColors.ActiveCaption;
			this.label1.Location = new System.Drawing.Point(8, 12);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(48, 14);
			this.label1.TabIndex = 1;
			this.label1.Text = "费率库:";
			// 
			// CB01
			// 
			this.CB01.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.CB01.Location = new System.Drawing.Point(60, 8);
			this.CB01.Name = "CB01";
			this.CB01.Size = new System.Drawing.Size(220, 20);
			this.CB01.TabIndex = 0;
			this.CB01.SelectedIndexChanged += new System.EventHandler(this.CB01_SelectedIndexChanged);
			// 
			// CB02
			// 
			this.CB02.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.CB02.Location = new System.Drawing.Point(60, 32);
			this.CB02.Name = "CB02";
			this.CB02.Size = new System.Drawing.Size(220, 20);
			this.CB02.TabIndex = 0;
			this.CB02.SelectedIndexChanged += new System.EventHandler(this.CB02_SelectedIndexChanged);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World, ((System.Byte)(134)));
			this.label2.ForeColor = System.Drawing.SystemColors.ActiveCaption;
			this.label2.Location = new System.Drawing.Point(8, 36);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(48, 14);
			this.label2.TabIndex = 1;
			this.label2.Text = "定额库:";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World, ((System.Byte)(134)));
			this.label3.ForeColor = System.Drawing.SystemColors.ActiveCaption;
			this.label3.Location = new System.Drawing.Point(8, 84);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(48, 14);
			this.label3.TabIndex = 1;
			this.label3.Text = "材料库:";
			// 
			// CB04
			// 
			this.CB04.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.CB04.Location = new System.Drawing.Point(60, 80);
			this.CB04.Name = "CB04";
			this.CB04.Size = new System.Drawing.Size(220, 20);
			this.CB04.TabIndex = 0;
			this.CB04.SelectedIndexChanged += new System.EventHandler(this.CB04_SelectedIndexChanged);
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World, ((System.Byte)(134)));
			this.label4.ForeColor = System.Drawing.SystemColors.ActiveCaption;
			this.label4.Location = new System.Drawing.Point(8, 60);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(48, 14);
			this.label4.TabIndex = 1;
			this.label4.Text = "机械库:";
			// 
			// CB03
			// 
			this.CB03.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.CB03.Location = new System.Drawing.Point(60, 56);
			this.CB03.Name = "CB03";
			this.CB03.Size = new System.Drawing.Size(220, 20);
			this.CB03.TabIndex = 0;
			this.CB03.SelectedIndexChanged += new System.EventHandler(this.CB03_SelectedIndexChanged);
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World, ((System.Byte)(134)));
			this.label5.ForeColor = System.Drawing.SystemColors.ActiveCaption;
			this.label5.Location = new System.Drawing.Point(8, 108);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(48, 14);
			this.label5.TabIndex = 1;
			this.label5.Text = "设备库:";
			this.label5.Visible = false;
			// 
			// CB05
			// 
			this.CB05.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.CB05.Location = new System.Drawing.Point(60, 104);
			this.CB05.Name = "CB05";
			this.CB05.Size = new System.Drawing.Size(220, 20);
			this.CB05.TabIndex = 0;
			this.CB05.Visible = false;
			this.CB05.SelectedIndexChanged += new System.EventHandler(this.CB05_SelectedIndexChanged);
			// 
			// P07
			// 
			this.P07.BackColor = System.Drawing.SystemColors.Control;
			this.P07.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.P07.Controls.AddRange(new System.Windows.Forms.Control[] {
																			  this.P08,
																			  this.NUD01,
																			  this.NUD03,
																			  this.label54,
																			  this.label60,
																			  this.label53,
																			  this.label61,
																			  this.CHK01,
																			  this.NUD04,
																			  this.label57,
																			  this.label95,
																			  this.label26,
																			  this.label27,
																			  this.NUD05,
																			  this.label30,
																			  this.NUD06,
																			  this.label78,
																			  this.label124,
																			  this.NUD02,
																			  this.label125,
																			  this.CHK02,
																			  this.CHK03});
			this.P07.Location = new System.Drawing.Point(312, 20);
			this.P07.Name = "P07";
			this.P07.Size = new System.Drawing.Size(284, 284);
			this.P07.TabIndex = 5;
			// 
			// P08
			// 
			this.P08.BackColor = System.Drawing.SystemColors.Info;
			this.P08.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.P08.Controls.AddRange(new System.Windows.Forms.Control[] {
																			  this.LBL01});
			this.P08.Location = new System.Drawing.Point(160, 100);
			this.P08.Name = "P08";
			this.P08.Size = new System.Drawing.Size(68, 22);
			this.P08.TabIndex = 11;
			// 
			// LBL01
			// 
			this.LBL01.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World, ((System.Byte)(134)));
			this.LBL01.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(192)));
			this.LBL01.Location = new System.Drawing.Point(0, 3);
			this.LBL01.Name = "LBL01";
			this.LBL01.Size = new System.Drawing.Size(72, 16);
			this.LBL01.TabIndex = 0;
			this.LBL01.Text = "(有部分)";
			// 
			// NUD01
			// 
			this.NUD01.DescName = "";
			this.NUD01.InterceptArrowKeys = false;
			this.NUD01.Location = new System.Drawing.Point(140, 4);
			this.NUD01.Maximum = new System.Decimal(new int[] {
																  10000,
																  0,
																  0,
																  0});
			this.NUD01.Name = "NUD01";
			this.NUD01.Size = new System.Drawing.Size(88, 21);
			this.NUD01.TabIndex = 1;
			this.NUD01.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// NUD03
			// 
			this.NUD03.DecimalPlaces = 3;
			this.NUD03.DescName = "";
			this.NUD03.InterceptArrowKeys = false;
			this.NUD03.Location = new System.Drawing.Point(160, 76);
			this.NUD03.Maximum = new System.Decimal(new int[] {
																  10000,
																  0,
																  0,
																  0});
			this.NUD03.Name = "NUD03";
			this.NUD03.Size = new System.Drawing.Size(68, 21);
			this.NUD03.TabIndex = 8;
			this.NUD03.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// label54
			// 
			this.label54.AutoSize = true;
			this.label54.Location = new System.Drawing.Point(232, 8);
			this.label54.Name = "label54";
			this.label54.Size = new System.Drawing.Size(35, 14);
			this.label54.TabIndex = 2;
			this.label54.Text = "公里;";
			// 
			// label60
			// 
			this.label60.AutoSize = true;
			this.label60.Location = new System.Drawing.Point(232, 80);
			this.label60.Name = "label60";
			this.label60.Size = new System.Drawing.Size(17, 14);
			this.label60.TabIndex = 9;
			this.label60.Text = "%;";
			// 
			// label53
			// 
			this.label53.AutoSize = true;
			this.label53.ForeColor = System.Drawing.Color.Navy;
			this.label53.Location = new System.Drawing.Point(8, 8);
			this.label53.Name = "label53";
			this.label53.Size = new System.Drawing.Size(122, 14);
			this.label53.TabIndex = 0;
			this.label53.Text = "1.人员调遣单程公里:";
			// 
			// label61
			// 
			this.label61.AutoSize = true;
			this.label61.ForeColor = System.Drawing.Color.Navy;
			this.label61.Location = new System.Drawing.Point(36, 80);
			this.label61.Name = "label61";
			this.label61.Size = new System.Drawing.Size(122, 14);
			this.label61.TabIndex = 7;
			this.label61.Text = "进入市区施工的比例:";
			// 
			// CHK01
			// 
			this.CHK01.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.CHK01.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.CHK01.ForeColor = System.Drawing.Color.Navy;
			this.CHK01.Location = new System.Drawing.Point(8, 100);
			this.CHK01.Name = "CHK01";
			this.CHK01.Size = new System.Drawing.Size(144, 24);
			this.CHK01.TabIndex = 10;
			this.CHK01.Text = "3.普工中有成建制普工";
			this.CHK01.ThreeState = true;
			this.CHK01.CheckStateChanged += new System.EventHandler(this.CHK01_CheckStateChanged);
			// 
			// NUD04
			// 
			this.NUD04.DecimalPlaces = 3;
			this.NUD04.DescName = "";
			this.NUD04.InterceptArrowKeys = false;
			this.NUD04.Location = new System.Drawing.Point(160, 124);
			this.NUD04.Maximum = new System.Decimal(new int[] {
																  10000,
																  0,
																  0,
																  0});
			this.NUD04.Name = "NUD04";
			this.NUD04.Size = new System.Drawing.Size(68, 21);
			this.NUD04.TabIndex = 13;
			this.NUD04.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// label57
			// 
			this.label57.AutoSize = true;
			this.label57.Location = new System.Drawing.Point(232, 128);
			this.label57.Name = "label57";
			this.label57.Size = new System.Drawing.Size(17, 14);
			this.label57.TabIndex = 14;
			this.label57.Text = "%;";
			// 
			// label95
			// 
			this.label95.AutoSize = true;
			this.label95.ForeColor = System.Drawing.Color.Navy;
			this.label95.Location = new System.Drawing.Point(24, 128);
			this.label95.Name = "label95";
			this.label95.Size = new System.Drawing.Size(134, 14);
			this.label95.TabIndex = 12;
			this.label95.Text = "  成建制普工所占比例:";
			// 
			// label26
			// 
			this.label26.AutoSize = true;
			this.label26.ForeColor = System.Drawing.Color.Navy;
			this.label26.Location = new System.Drawing.Point(8, 152);
			this.label26.Name = "label26";
			this.label26.Size = new System.Drawing.Size(72, 14);
			this.label26.TabIndex = 15;
			this.label26.Text = "4.光缆芯数:";
			// 
			// label27
			// 
			this.label27.AutoSize = true;
			this.label27.Location = new System.Drawing.Point(232, 152);
			this.label27.Name = "label27";
			this.label27.Size = new System.Drawing.Size(35, 14);
			this.label27.TabIndex = 17;
			this.label27.Text = "芯数;";
			// 
			// NUD05
			// 
			this.NUD05.DescName = "";
			this.NUD05.InterceptArrowKeys = false;
			this.NUD05.Location = new System.Drawing.Point(160, 148);
			this.NUD05.Maximum = new System.Decimal(new int[] {
																  256,
																  0,
																  0,
																  0});
			this.NUD05.Name = "NUD05";
			this.NUD05.Size = new System.Drawing.Size(68, 21);
			this.NUD05.TabIndex = 16;
			this.NUD05.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// label30
			// 
			this.label30.AutoSize = true;
			this.label30.ForeColor = System.Drawing.Color.Navy;
			this.label30.Location = new System.Drawing.Point(8, 176);
			this.label30.Name = "label30";
			this.label30.Size = new System.Drawing.Size(85, 14);
			this.label30.TabIndex = 18;
			this.label30.Text = "5.光缆公理数:";
			// 
			// NUD06
			// 
			this.NUD06.DescName = "";
			this.NUD06.InterceptArrowKeys = false;
			this.NUD06.Location = new System.Drawing.Point(140, 172);
			this.NUD06.Maximum = new System.Decimal(new int[] {
																  10000,
																  0,
																  0,
																  0});
			this.NUD06.Name = "NUD06";
			this.NUD06.Size = new System.Drawing.Size(88, 21);
			this.NUD06.TabIndex = 19;
			this.NUD06.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// label78
			// 
			this.label78.AutoSize = true;
			this.label78.Location = new System.Drawing.Point(232, 176);
			this.label78.Name = "label78";
			this.label78.Size = new System.Drawing.Size(35, 14);
			this.label78.TabIndex = 20;
			this.label78.Text = "公里;";
			// 
			// label124
			// 
			this.label124.AutoSize = true;
			this.label124.Location = new System.Drawing.Point(232, 32);
			this.label124.Name = "label124";
			this.label124.Size = new System.Drawing.Size(35, 14);
			this.label124.TabIndex = 5;
			this.label124.Text = "公里;";
			// 
			// NUD02
			// 
			this.NUD02.DescName = "";
			this.NUD02.InterceptArrowKeys = false;
			this.NUD02.Location = new System.Drawing.Point(140, 28);
			this.NUD02.Maximum = new System.Decimal(new int[] {
																  10000,
																  0,
																  0,
																  0});
			this.NUD02.Name = "NUD02";
			this.NUD02.Size = new System.Drawing.Size(88, 21);
			this.NUD02.TabIndex = 4;
			this.NUD02.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// label125
			// 
			this.label125.AutoSize = true;
			this.label125.ForeColor = System.Drawing.Color.Navy;
			this.label125.Location = new System.Drawing.Point(8, 32);
			this.label125.Name = "label125";
			this.label125.Size = new System.Drawing.Size(122, 14);
			this.label125.TabIndex = 3;
			this.label125.Text = "  机械调遣单程公里:";
			// 
			// CHK02
			// 
			this.CHK02.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.CHK02.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.CHK02.ForeColor = System.Drawing.Color.Navy;
			this.CHK02.Location = new System.Drawing.Point(8, 196);
			this.CHK02.Name = "CHK02";
			this.CHK02.Size = new System.Drawing.Size(248, 24);
			this.CHK02.TabIndex = 21;
			this.CHK02.Text = "6.工程地点距维护单位距离在26公里以远:";
			// 
			// CHK03
			// 
			this.CHK03.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.CHK03.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.CHK03.ForeColor = System.Drawing.Color.Navy;
			this.CHK03.Location = new System.Drawing.Point(8, 52);
			this.CHK03.Name = "CHK03";
			this.CHK03.Size = new System.Drawing.Size(204, 24);
			this.CHK03.TabIndex = 6;
			this.CHK03.Text = "2.按比例计算城区的部分的工作量";
			this.CHK03.CheckedChanged += new System.EventHandler(this.CHK03_CheckedChanged);
			// 
			// UC_BaseInfo
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.P00});
			this.Name = "UC_BaseInfo";
			this.Size = new System.Drawing.Size(620, 328);
			this.Load += new System.EventHandler(this.UC_BaseInfo_Load);
			this.P00.ResumeLayout(false);
			this.GB01.ResumeLayout(false);
			this.P01.ResumeLayout(false);
			this.P02.ResumeLayout(false);
			this.P03.ResumeLayout(false);
			this.P05.ResumeLayout(false);
			this.P06.ResumeLayout(false);
			this.P07.ResumeLayout(false);
			this.P08.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.NUD01)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.NUD03)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.NUD04)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.NUD05)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.NUD06)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.NUD02)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// 改变控件外观
		/// </summary>
		private void CHK01_CheckStateChanged(object sender, System.EventArgs e)
		{
			// CHK01 has three states. Indeterminate means some of the labourers are in an
			// organised unit, Checked means all of them and Unchecked means none.
			if (this.CHK01.CheckState==CheckState.Indeterminate)
			{
				this.LBL01.Text="(有部分)";
			}
			else if (this.CHK01.CheckState==CheckState.Checked)
			{
				this.LBL01.Text="(全部)";
			}
			else
			{
				this.LBL01.Text="(无)";
			}
			// The proportion box is only editable in the "some" state; when disabled it is tinted
			// Aqua.
			this.NUD04.Enabled=(this.CHK01.CheckState==CheckState.Indeterminate);
			this.NUD04.BackColor=(NUD04.Enabled ? SystemColors.Window : Color.Aqua);
		}

		/// <summary>
		/// A failure while loading any library list is swallowed here and inside GetLibList. The
		/// affected combo stays empty, which later makes SetData's parse throw.
		/// </summary>
		private void UC_BaseInfo_Load(object sender, System.EventArgs e)
		{
			try
			{
				GetLibList("费率库",this.CB01);
				GetLibList("定额库",this.CB02);
				GetLibList("机械库",this.CB03);
				GetLibList("材料库",this.CB04);
				GetLibList("设备库",this.CB05);
			}
			catch
			{
			}
		}
		/// <summary>
		/// 取库列表
		/// </summary>
		/// <param name="strLibType"></param>
		/// <param name="comboBox"></param>
		private void GetLibList(string strLibType,ComboBox comboBox)
		{
			// The query is chosen by library type. Each query names its display column 名称, so the
			// same DisplayMember works for every combo. An unrecognised type returns before the
			// combo is touched.
			string strSql="";
			try
			{
				if (strLibType.Equals("费率库"))
				{
					strSql="Select ID,费率库名称 As 名称 from 工程费率库名表 Order By 排列序号";
				}
				else if (strLibType.Equals("材料库"))
				{
					strSql="Select ID,名称 from 材料库名表 Order By 排列序号";
				}
				else if (strLibType.Equals("设备库"))
				{
					strSql="Select ID,名称 from 设备库名表 Order By 排列序号";
				}
				else if (strLibType.Equals("机械库"))
				{
					strSql="Select ID,名称 from 机械库名表 Order By 排列序号";
				}
				else if (strLibType.Equals("定额库"))
				{
					strSql="Select ID,定额库名称 As 名称 from 定额库名表 Order By 排列序号";
				}
				else
				{
					return;
				}
				// Items.Clear comes before the combo is bound to the new table.
				comboBox.Items.Clear();
				OleDbDataAdapter Da=Tool.GetRationDataAdapter(strSql);
				DataTable Dt=new DataTable();
				Da.Fill(Dt);
				comboBox.DataSource=Dt;
				// Rows are numbered after binding, and the combo shows the edited bound table.
				// PadLeft(2,' ') gives " 1.name" for row 1 and "12.name" for row 12, so up to 99
				// entries line up.
				int nIndex=1;
				foreach(DataRow Dr in Dt.Rows)
				{
					Dr["名称"]=nIndex.ToString().PadLeft(2,' ')+"."+Dr["名称"];
					nIndex++;
				}
				// The ID column becomes SelectedValue, which SetData parses and GetData assigns
				// back as an int.
				comboBox.DisplayMember="名称";
				comboBox.ValueMember="ID";
			}
			catch
			{
			}
		}

		/// <summary>
		/// Reads the controls as they are now, so edits not yet saved by SetData are included. The
		/// in-city ratio and CHK03 are not part of the condition.
		/// </summary>
		public CGetFeeCondition ReCreateCondition()
		{
			CGetFeeCondition cGetFeeCondition=new CGetFeeCondition();
			cGetFeeCondition.m_nCableHeartYarn=(int)this.NUD05.Value;
			cGetFeeCondition.m_nFeeRatioLibID=long.Parse(this.CB01.SelectedValue.ToString());
			// Uses the same button-to-number and button-to-code mapping as SetData, including the
			// same fallbacks.
			cGetFeeCondition.m_nProjectClass=this.RB06.Checked ? 0:(this.RB07.Checked ?1
				:(this.RB08.Checked ?2:(this.RB09.Checked ?3:0)));
			cGetFeeCondition.m_strProjType=  this.RB01.Checked ? "0801":(this.RB02.Checked ? "0802"
				:(this.RB03.Checked ? "0803" :"0801"));
			cGetFeeCondition.m_nShiGongDuiWuType= this.RB10.Checked ? 0:(this.RB11.Checked ?1
				:(this.RB12.Checked ?2:0));
            cGetFeeCondition.m_bProjDistThen26 = this.CHK02.Checked;
			// In the "some" state, the flag is true only if the entered proportion is above zero.
			// Otherwise it simply follows whether CHK01 is fully checked.
			cGetFeeCondition.m_bIsHaveCJZPuGong= 
				this.CHK01.CheckState==CheckState.Indeterminate
				? this.NUD04.Value > 0 
				: this.CHK01.CheckState==CheckState.Checked;

			cGetFeeCondition.m_decCableLength= this.NUD06.Value;
			cGetFeeCondition.m_decRenYuanDiaoQianLength= this.NUD01.Value;
			cGetFeeCondition.m_decJiXieDiaoQianLength=this.NUD02.Value;

			return cGetFeeCondition;
		}

		/// <summary>
		/// These radio and combo handlers are attached in InitializeComponent but have empty
		/// bodies. A change in selection therefore has no effect until SetData or ReCreateCondition
		/// reads the controls.
		/// </summary>
		private void RB01_CheckedChanged(object sender, System.EventArgs e)
		{
		}

		private void RB02_CheckedChanged(object sender, System.EventArgs e)
		{
		}

		private void RB03_CheckedChanged(object sender, System.EventArgs e)
		{
		}

		private void RB06_CheckedChanged(object sender, System.EventArgs e)
		{
		}

		private void RB07_CheckedChanged(object sender, System.EventArgs e)
		{
		}

		private void RB08_CheckedChanged(object sender, System.EventArgs e)
		{
		}

		private void RB09_CheckedChanged(object sender, System.EventArgs e)
		{
		}

		private void CB01_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}

		private void CB02_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}

		private void CB03_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}

		private void CB04_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}

		private void CB05_SelectedIndexChanged(object sender, System.EventArgs e)
		{

		}

		/// <summary>
		/// The in-city ratio box is only editable while CHK03 is ticked. SetData still saves its
		/// value when it is disabled.
		/// </summary>
		private void CHK03_CheckedChanged(object sender, System.EventArgs e)
		{
			//改变控件外观
			this.NUD03.Enabled=CHK03.Checked;
			this.NUD03.BackColor=NUD03.Enabled? SystemColors.Window : Color.Aqua;

		}
	}
}
