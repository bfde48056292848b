/*
 * Shows a fixed-size dialog that edits a project's fee ratios across eight tab pages, each holding
 * one user control inside a group box. The constructor gives every page the same connection,
 * project ID and main-class object. Load builds a fee condition from that main-class object, has
 * each page load its data and take the condition, and stores the condition in a static field on
 * QuameDexNumericUpDown. Leaving the basic-info tab, Apply or OK rebuilds the condition from the
 * basic-info page and pushes it to the other pages, guarded by a change flag. OK and Apply then
 * make every page save; Apply also updates the project's template link and keeps the form open.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Data;

using brareria.FeeBank;
using brareria;

namespace brareria
{
	internal class FeeControlMainFrm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TabControl tabMain;
		/// <summary>
		/// T0 is index 0 of tabMain because it is added to tabMain first; its TabIndex of 3 does
		/// not affect SelectedIndex, which the tab handler and RefreshData compare against 0.
		/// </summary>
		private System.Windows.Forms.TabPage T0;
		private System.Windows.Forms.TabPage T11;
		private System.Windows.Forms.TabPage T12;
		private System.Windows.Forms.TabPage T13;
		private System.Windows.Forms.TabPage T2;
		private System.Windows.Forms.TabPage T3;
		private System.Windows.Forms.TabPage Tab3;
		private System.Windows.Forms.TabPage Tab4;
		/// <summary>
		/// Set by SetConnectInfos to the same connection object that every page receives.
		/// </summary>
		private System.Data.OleDb.OleDbConnection m_connect;
		/// <summary>
		/// Project ID from the constructor; Apply passes it to SaveDataTemplateAndProject.
		/// </summary>
		private int m_nProjID;
		/// <summary>
		/// Load reads all of its condition fields from this object, and Apply saves the template
		/// link through it.
		/// </summary>
		private CLongDistGetFeeRatio m_clsMain=null; 
		/// <summary>
		/// True means the other pages have not yet received a condition rebuilt from the basic-info
		/// page's current values.
		/// </summary>
		private bool m_bIsChange=true;

		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonWizard;
		/// <summary>
		/// Starts disabled in the designer and is disabled again by Load; within this form only a
		/// confirmed reload enables it.
		/// </summary>
		internal System.Windows.Forms.Button buttonOK;
		internal System.Windows.Forms.Button buttonSelectTempl;
		private System.Windows.Forms.GroupBox GB01;
		private System.Windows.Forms.GroupBox GB02;
		private System.Windows.Forms.GroupBox GB03;
		private System.Windows.Forms.GroupBox GB04;
		private System.Windows.Forms.GroupBox GB05;
		private System.Windows.Forms.GroupBox GB06;
		private System.Windows.Forms.GroupBox GB07;
		private System.Windows.Forms.GroupBox GB08;
    /// <summary>
    /// Its ReCreateCondition supplies the condition used by RefreshData and by the reload button.
    /// </summary>
    private UC_BaseInfo UCBaseInfo;
		private UC_ZhiJieFee01 UCZhiJieFee01;
		private UC_ZhiJieFee02 UCZhiJieFee02;
		private UC_ZhiJieFee03 UCZhiJieFee03;
		private UC_JianJieFee UCJianJieFee;
		private UC_RenGongAndJiXieGetFee UCRenGongAndJiXieGetFee;
		private UC_QiTaGongChengFeeAndYuBeiFee UCQiTaGongChengFeeAndYuBeiFee;
		private UC_CaiLiaoAndSheBeiGetFee UCCaiLiaoAndSheBeiGetFee;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;
		internal System.Windows.Forms.Button buttonReload;
		internal System.Windows.Forms.Button buttonSaveTemplate;
		internal System.Windows.Forms.Button buttonApply;

		/// <summary>
		/// If clsMain is null, Load throws when it reads the main-class fields, and the catch block
		/// shows the exception message.
		/// </summary>
		public FeeControlMainFrm(System.Data.OleDb.OleDbConnection connection, int nProjID,CLongDistGetFeeRatio clsMain)
		{
			// The pages are created in InitializeComponent, so they must exist before
			// SetConnectInfos gives each of them the connection, project ID and main class.
			InitializeComponent();

			m_clsMain = clsMain;
			SetConnectInfos(connection,nProjID,clsMain);
		}
		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The designer components container is null unless the designer adds components, so it
			// is checked first.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.tabMain = new System.Windows.Forms.TabControl();
			this.T0 = new System.Windows.Forms.TabPage();
			this.GB01 = new System.Windows.Forms.GroupBox();
			this.UCBaseInfo = new UC_BaseInfo();
			this.T11 = new System.Windows.Forms.TabPage();
			this.GB02 = new System.Windows.Forms.GroupBox();
			this.UCZhiJieFee01 = new UC_ZhiJieFee01();
			this.T12 = new System.Windows.Forms.TabPage();
			this.GB03 = new System.Windows.Forms.GroupBox();
			this.UCZhiJieFee02 = new UC_ZhiJieFee02();
			this.T13 = new System.Windows.Forms.TabPage();
			this.GB04 = new System.Windows.Forms.GroupBox();
			this.UCZhiJieFee03 = new UC_ZhiJieFee03();
			this.T2 = new System.Windows.Forms.TabPage();
			this.GB05 = new System.Windows.Forms.GroupBox();
			this.UCJianJieFee = new UC_JianJieFee();
			this.T3 = new System.Windows.Forms.TabPage();
			this.GB06 = new System.Windows.Forms.GroupBox();
			this.UCQiTaGongChengFeeAndYuBeiFee = new UC_QiTaGongChengFeeAndYuBeiFee();
			this.Tab3 = new System.Windows.Forms.TabPage();
			this.GB07 = new System.Windows.Forms.GroupBox();
			this.UCRenGongAndJiXieGetFee = new UC_RenGongAndJiXieGetFee();
			this.Tab4 = new System.Windows.Forms.TabPage();
			this.GB08 = new System.Windows.Forms.GroupBox();
			this.UCCaiLiaoAndSheBeiGetFee = new UC_CaiLiaoAndSheBeiGetFee();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonWizard = new System.Windows.Forms.Button();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonSelectTempl = new System.Windows.Forms.Button();
			this.buttonReload = new System.Windows.Forms.Button();
			this.buttonSaveTemplate = new System.Windows.Forms.Button();
			this.buttonApply = new System.Windows.Forms.Button();
			this.tabMain.SuspendLayout();
			this.T0.SuspendLayout();
			this.GB01.SuspendLayout();
			this.T11.SuspendLayout();
			this.GB02.SuspendLayout();
			this.T12.SuspendLayout();
			this.GB03.SuspendLayout();
			this.T13.SuspendLayout();
			this.GB04.SuspendLayout();
			this.T2.SuspendLayout();
			this.GB05.SuspendLayout();
			this.T3.SuspendLayout();
			this.GB06.SuspendLayout();
			this.Tab3.SuspendLayout();
			this.GB07.SuspendLayout();
			this.Tab4.SuspendLayout();
			this.GB08.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabMain
			// 
			this.tabMain.Controls.Add(this.T0);
			this.tabMain.Controls.Add(this.T11);
			this.tabMain.Controls.Add(this.T12);
			this.tabMain.Controls.Add(this.T13);
			this.tabMain.Controls.Add(this.T2);
			this.tabMain.Controls.Add(this.T3);
			this.tabMain.Controls.Add(this.Tab3);
			this.tabMain.Controls.Add(this.Tab4);
			this.tabMain.Dock = System.Windows.Forms.DockStyle.Top;
			this.tabMain.ItemSize = new System.Drawing.Size(80, 22);
			this.tabMain.Name = "tabMain";
			this.tabMain.SelectedIndex = 0;
			this.tabMain.Size = new System.Drawing.Size(632, 376);
			this.tabMain.TabIndex = 0;
			this.tabMain.SelectedIndexChanged += new System.EventHandler(this.tabMain_SelectedIndexChanged);
			// 
			// T0
			// 
			this.T0.Controls.Add(this.GB01);
			this.T0.Location = new System.Drawing.Point(4, 26);
			this.T0.Name = "T0";
			this.T0.Size = new System.Drawing.Size(624, 346);
			this.T0.TabIndex = 3;
			this.T0.Text = "工程基本信息";
			// 
			// GB01
			// 
			this.GB01.Controls.Add(this.UCBaseInfo);
			this.GB01.Dock = System.Windows.Forms.DockStyle.Fill;
			this.GB01.Name = "GB01";
			this.GB01.Size = new System.Drawing.Size(624, 346);
			this.GB01.TabIndex = 0;
			this.GB01.TabStop = false;
			// 
			// UCBaseInfo
			// 
			this.UCBaseInfo.ActiveConnect = null;
			this.UCBaseInfo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.UCBaseInfo.Location = new System.Drawing.Point(3, 17);
			this.UCBaseInfo.Name = "UCBaseInfo";
			this.UCBaseInfo.ProjectID = ((long)(0));
			this.UCBaseInfo.Size = new System.Drawing.Size(618, 326);
			this.UCBaseInfo.TabIndex = 0;
			// 
			// T11
			// 
			this.T11.Controls.Add(this.GB02);
			this.T11.Location = new System.Drawing.Point(4, 26);
			this.T11.Name = "T11";
			this.T11.Size = new System.Drawing.Size(624, 346);
			this.T11.TabIndex = 0;
			this.T11.Text = "直接费(一)";
			// 
			// GB02
			// 
			this.GB02.Controls.Add(this.UCZhiJieFee01);
			this.GB02.Dock = System.Windows.Forms.DockStyle.Fill;
			this.GB02.Name = "GB02";
			this.GB02.Size = new System.Drawing.Size(624, 346);
			this.GB02.TabIndex = 1;
			this.GB02.TabStop = false;
			// 
			// UCZhiJieFee01
			// 
			this.UCZhiJieFee01.ActiveConnect = null;
			this.UCZhiJieFee01.Dock = System.Windows.Forms.DockStyle.Fill;
			this.UCZhiJieFee01.Location = new System.Drawing.Point(3, 17);
			this.UCZhiJieFee01.Name = "UCZhiJieFee01";
			this.UCZhiJieFee01.ProjectID = ((long)(0));
			this.UCZhiJieFee01.Size = new System.Drawing.Size(618, 326);
			this.UCZhiJieFee01.TabIndex = 0;
			// 
			// T12
			// 
			this.T12.Controls.Add(this.GB03);
			this.T12.Location = new System.Drawing.Point(4, 26);
			this.T12.Name = "T12";
			this.T12.Size = new System.Drawing.Size(624, 346);
			this.T12.TabIndex = 6;
			this.T12.Text = "直接费(二)";
			// 
			// GB03
			// 
			this.GB03.Controls.Add(this.UCZhiJieFee02);
			this.GB03.Dock = System.Windows.Forms.DockStyle.Fill;
			this.GB03.Name = "GB03";
			this.GB03.Size = new System.Drawing.Size(624, 346);
			this.GB03.TabIndex = 0;
			this.GB03.TabStop = false;
			// 
			// UCZhiJieFee02
			// 
			this.UCZhiJieFee02.ActiveConnect = null;
			this.UCZhiJieFee02.Dock = System.Windows.Forms.DockStyle.Fill;
			this.UCZhiJieFee02.Location = new System.Drawing.Point(3, 17);
			this.UCZhiJieFee02.Name = "UCZhiJieFee02";
			this.UCZhiJieFee02.ProjectID = ((long)(0));
			this.UCZhiJieFee02.Size = new System.Drawing.Size(618, 326);
			this.UCZhiJieFee02.TabIndex = 0;
			// 
			// T13
			// 
			this.T13.Controls.Add(this.GB04);
			this.T13.Location = new System.Drawing.Point(4, 26);
			this.T13.Name = "T13";
			this.T13.Size = new System.Drawing.Size(624, 346);
			this.T13.TabIndex = 7;
			this.T13.Text = "直接费(三)";
			// 
			// GB04
			// 
			this.GB04.Controls.Add(this.UCZhiJieFee03);
			this.GB04.Dock = System.Windows.Forms.DockStyle.Fill;
			this.GB04.Name = "GB04";
			this.GB04.Size = new System.Drawing.Size(624, 346);
			this.GB04.TabIndex = 0;
			this.GB04.TabStop = false;
			// 
			// UCZhiJieFee03
			// 
			this.UCZhiJieFee03.ActiveConnect = null;
			this.UCZhiJieFee03.Dock = System.Windows.Forms.DockStyle.Fill;
			this.UCZhiJieFee03.Location = new System.Drawing.Point(3, 17);
			this.UCZhiJieFee03.Name = "UCZhiJieFee03";
			this.UCZhiJieFee03.ProjectID = ((long)(0));
			this.UCZhiJieFee03.Size = new System.Drawing.Size(618, 326);
			this.UCZhiJieFee03.TabIndex = 0;
			// 
			// T2
			// 
			this.T2.Controls.Add(this.GB05);
			this.T2.Location = new System.Drawing.Point(4, 26);
			this.T2.Name = "T2";
			this.T2.Size = new System.Drawing.Size(624, 346);
			this.T2.TabIndex = 1;
			this.T2.Text = "间接费";
			// 
			// GB05
			// 
			this.GB05.Controls.Add(this.UCJianJieFee);
			this.GB05.Dock = System.Windows.Forms.DockStyle.Fill;
			this.GB05.Name = "GB05";
			this.GB05.Size = new System.Drawing.Size(624, 346);
			this.GB05.TabIndex = 0;
			this.GB05.TabStop = false;
			// 
			// UCJianJieFee
			// 
			this.UCJianJieFee.ActiveConnect = null;
			this.UCJianJieFee.Dock = System.Windows.Forms.DockStyle.Fill;
			this.UCJianJieFee.Location = new System.Drawing.Point(3, 17);
			this.UCJianJieFee.Name = "UCJianJieFee";
			this.UCJianJieFee.ProjectID = ((long)(0));
			this.UCJianJieFee.Size = new System.Drawing.Size(618, 326);
			this.UCJianJieFee.TabIndex = 0;
			// 
			// T3
			// 
			this.T3.Controls.Add(this.GB06);
			this.T3.Location = new System.Drawing.Point(4, 26);
			this.T3.Name = "T3";
			this.T3.Size = new System.Drawing.Size(624, 346);
			this.T3.TabIndex = 2;
			this.T3.Text = "其他工程费、预备费";
			// 
			// GB06
			// 
			this.GB06.Controls.Add(this.UCQiTaGongChengFeeAndYuBeiFee);
			this.GB06.Dock = System.Windows.Forms.DockStyle.Fill;
			this.GB06.Name = "GB06";
			this.GB06.Size = new System.Drawing.Size(624, 346);
			this.GB06.TabIndex = 0;
			this.GB06.TabStop = false;
			// 
			// UCQiTaGongChengFeeAndYuBeiFee
			// 
			this.UCQiTaGongChengFeeAndYuBeiFee.ActiveConnect = null;
			this.UCQiTaGongChengFeeAndYuBeiFee.Dock = System.Windows.Forms.DockStyle.Fill;
			this.UCQiTaGongChengFeeAndYuBeiFee.Location = new System.Drawing.Point(3, 17);
			this.UCQiTaGongChengFeeAndYuBeiFee.Name = "UCQiTaGongChengFeeAndYuBeiFee";
			this.UCQiTaGongChengFeeAndYuBeiFee.ProjectID = ((long)(0));
			this.UCQiTaGongChengFeeAndYuBeiFee.Size = new System.Drawing.Size(618, 326);
			this.UCQiTaGongChengFeeAndYuBeiFee.TabIndex = 0;
			// 
			// Tab3
			// 
			this.Tab3.Controls.Add(this.GB07);
			this.Tab3.Location = new System.Drawing.Point(4, 26);
			this.Tab3.Name = "Tab3";
			this.Tab3.Size = new System.Drawing.Size(624, 346);
			this.Tab3.TabIndex = 4;
			this.Tab3.Text = "表三取费";
			// 
			// GB07
			// 
			this.GB07.Controls.Add(this.UCRenGongAndJiXieGetFee);
			this.GB07.Dock = System.Windows.Forms.DockStyle.Fill;
			this.GB07.Name = "GB07";
			this.GB07.Size = new System.Drawing.Size(624, 346);
			this.GB07.TabIndex = 0;
			this.GB07.TabStop = false;
			// 
			// UCRenGongAndJiXieGetFee
			// 
			this.UCRenGongAndJiXieGetFee.ActiveConnect = null;
			this.UCRenGongAndJiXieGetFee.Dock = System.Windows.Forms.DockStyle.Fill;
			this.UCRenGongAndJiXieGetFee.Location = new System.Drawing.Point(3, 17);
			this.UCRenGongAndJiXieGetFee.Name = "UCRenGongAndJiXieGetFee";
			this.UCRenGongAndJiXieGetFee.ProjectID = ((long)(0));
			this.UCRenGongAndJiXieGetFee.Size = new System.Drawing.Size(618, 326);
			this.UCRenGongAndJiXieGetFee.TabIndex = 0;
			// 
			// Tab4
			// 
			this.Tab4.Controls.Add(this.GB08);
			this.Tab4.Location = new System.Drawing.Point(4, 26);
			this.Tab4.Name = "Tab4";
			this.Tab4.Size = new System.Drawing.Size(624, 346);
			this.Tab4.TabIndex = 5;
			this.Tab4.Text = "表四取费";
			// 
			// GB08
			// 
			this.GB08.Controls.Add(this.UCCaiLiaoAndSheBeiGetFee);
			this.GB08.Dock = System.Windows.Forms.DockStyle.Fill;
			this.GB08.Name = "GB08";
			this.GB08.Size = new System.Drawing.Size(624, 346);
			this.GB08.TabIndex = 0;
			this.GB08.TabStop = false;
			// 
			// UCCaiLiaoAndSheBeiGetFee
			// 
			this.UCCaiLiaoAndSheBeiGetFee.ActiveConnect = null;
			this.UCCaiLiaoAndSheBeiGetFee.Dock = System.Windows.Forms.DockStyle.Fill;
			this.UCCaiLiaoAndSheBeiGetFee.Location = new System.Drawing.Point(3, 17);
			this.UCCaiLiaoAndSheBeiGetFee.Name = "UCCaiLiaoAndSheBeiGetFee";
			this.UCCaiLiaoAndSheBeiGetFee.ProjectID = ((long)(0));
			this.UCCaiLiaoAndSheBeiGetFee.Size = new System.Drawing.Size(618, 326);
			this.UCCaiLiaoAndSheBeiGetFee.TabIndex = 0;
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(492, 380);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(64, 28);
			this.buttonCancel.TabIndex = 6;
			this.buttonCancel.Text = "取消";
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// buttonWizard
			// 
			this.buttonWizard.Location = new System.Drawing.Point(292, 380);
			this.buttonWizard.Name = "buttonWizard";
			this.buttonWizard.Size = new System.Drawing.Size(44, 28);
			this.buttonWizard.TabIndex = 4;
			this.buttonWizard.Text = "向导取费";
			this.buttonWizard.Visible = false;
			this.buttonWizard.Click += new System.EventHandler(this.buttonWizard_Click);
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Enabled = false;
			this.buttonOK.Location = new System.Drawing.Point(420, 380);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(64, 28);
			this.buttonOK.TabIndex = 5;
			this.buttonOK.Text = "确定";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonSelectTempl
			// 
			this.buttonSelectTempl.Location = new System.Drawing.Point(104, 380);
			this.buttonSelectTempl.Name = "buttonSelectTempl";
			this.buttonSelectTempl.Size = new System.Drawing.Size(88, 28);
			this.buttonSelectTempl.TabIndex = 2;
			this.buttonSelectTempl.Text = "选取参照模板";
			this.buttonSelectTempl.Click += new System.EventHandler(this.buttonSelectTempl_Click);
			// 
			// buttonReload
			// 
			this.buttonReload.Location = new System.Drawing.Point(8, 380);
			this.buttonReload.Name = "buttonReload";
			this.buttonReload.Size = new System.Drawing.Size(88, 28);
			this.buttonReload.TabIndex = 1;
			this.buttonReload.Text = "刷新全部费率";
			this.buttonReload.Click += new System.EventHandler(this.buttonReload_Click);
			// 
			// buttonSaveTemplate
			// 
			this.buttonSaveTemplate.Location = new System.Drawing.Point(200, 380);
			this.buttonSaveTemplate.Name = "buttonSaveTemplate";
			this.buttonSaveTemplate.Size = new System.Drawing.Size(88, 28);
			this.buttonSaveTemplate.TabIndex = 3;
			this.buttonSaveTemplate.Text = "存为新的模板";
			this.buttonSaveTemplate.Click += new System.EventHandler(this.buttonSaveTemplate_Click);
			// 
			// buttonApply
			// 
			this.buttonApply.Enabled = false;
			this.buttonApply.Location = new System.Drawing.Point(564, 380);
			this.buttonApply.Name = "buttonApply";
			this.buttonApply.Size = new System.Drawing.Size(64, 28);
			this.buttonApply.TabIndex = 5;
			this.buttonApply.Text = "应用";
			this.buttonApply.Click += new System.EventHandler(this.buttonApply_Click);
			// 
			// FeeControlMainFrm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(632, 413);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.tabMain);
			this.Controls.Add(this.buttonWizard);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonSelectTempl);
			this.Controls.Add(this.buttonReload);
			this.Controls.Add(this.buttonSaveTemplate);
			this.Controls.Add(this.buttonApply);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FeeControlMainFrm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "长线大修、改造工程概预算费率取费控制:";
			this.Load += new System.EventHandler(this.FeeControlMainFrm_Load);
			this.tabMain.ResumeLayout(false);
			this.T0.ResumeLayout(false);
			this.GB01.ResumeLayout(false);
			this.T11.ResumeLayout(false);
			this.GB02.ResumeLayout(false);
			this.T12.ResumeLayout(false);
			this.GB03.ResumeLayout(false);
			this.T13.ResumeLayout(false);
			this.GB04.ResumeLayout(false);
			this.T2.ResumeLayout(false);
			this.GB05.ResumeLayout(false);
			this.T3.ResumeLayout(false);
			this.GB06.ResumeLayout(false);
			this.Tab3.ResumeLayout(false);
			this.GB07.ResumeLayout(false);
			this.Tab4.ResumeLayout(false);
			this.GB08.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		//设定各个子页面的邦缚连接
		private void SetConnectInfos(System.Data.OleDb.OleDbConnection connection,int nProjID,CLongDistGetFeeRatio clsMain)
		{
			// These two values are kept only on the form; the pages get their own copies of them
			// below.
			m_connect = connection;
			m_nProjID = nProjID;
	
			// All eight pages receive identical settings, so they read and save through one shared
			// connection object.
			this.UCBaseInfo.ActiveConnect = connection;
			this.UCBaseInfo.ProjectID = nProjID;
			this.UCBaseInfo.MainClass = clsMain;

			this.UCZhiJieFee01.ActiveConnect = connection;
			this.UCZhiJieFee01.ProjectID = nProjID;
			this.UCZhiJieFee01.MainClass = clsMain;

			this.UCZhiJieFee02.ActiveConnect = connection;
			this.UCZhiJieFee02.ProjectID = nProjID;
			this.UCZhiJieFee02.MainClass = clsMain;
			
			this.UCZhiJieFee03.ActiveConnect = connection;
			this.UCZhiJieFee03.ProjectID = nProjID;
			this.UCZhiJieFee03.MainClass = clsMain;

			this.UCJianJieFee.ActiveConnect = connection;
			this.UCJianJieFee.ProjectID = nProjID;
			this.UCJianJieFee.MainClass = clsMain;

			this.UCQiTaGongChengFeeAndYuBeiFee.ActiveConnect = connection;
			this.UCQiTaGongChengFeeAndYuBeiFee.ProjectID = nProjID;
			this.UCQiTaGongChengFeeAndYuBeiFee.MainClass = clsMain;

			this.UCRenGongAndJiXieGetFee.ActiveConnect = connection;
			this.UCRenGongAndJiXieGetFee.ProjectID = nProjID;
			this.UCRenGongAndJiXieGetFee.MainClass = clsMain;

			this.UCCaiLiaoAndSheBeiGetFee.ActiveConnect = connection;
			this.UCCaiLiaoAndSheBeiGetFee.ProjectID = nProjID;
			this.UCCaiLiaoAndSheBeiGetFee.MainClass = clsMain;
		}

		private void FeeControlMainFrm_Load(object sender, System.EventArgs e)
		{
			try 
			{
				// The condition is copied field by field from m_clsMain, so at load time it
				// reflects the saved project and not any page's edits.
				CGetFeeCondition clsCondition = new CGetFeeCondition();
				clsCondition.m_nCableHeartYarn = this.m_clsMain.m_nCableHeartYarn;
				clsCondition.m_nFeeRatioLibID = this.m_clsMain.m_nFeeRatioLibID;
				clsCondition.m_nProjectClass = this.m_clsMain.m_nProjectClass;
				clsCondition.m_strProjType = this.m_clsMain.m_strProjectType;
				clsCondition.m_nShiGongDuiWuType = this.m_clsMain.m_nShiGongDuiWuType;
				clsCondition.m_bProjDistThen26 = this.m_clsMain.m_bIsProjDistThen26;
				// When the checkbox state is Indeterminate, the ratio decides. For example, a
				// ratio of 0.05 gives true and 0 gives false. Otherwise only Checked gives true.
				clsCondition.m_bIsHaveCJZPuGong = this.m_clsMain.m_chkstaIsIncludeChenJianZhi==CheckState.Indeterminate ? this.m_clsMain.m_decChenJianZhiPuGongRatio>0 : this.m_clsMain.m_chkstaIsIncludeChenJianZhi==CheckState.Checked;

				// Each page loads its stored data before it gets the shared condition.
				this.UCBaseInfo.GetData();	//基本信息
				this.UCZhiJieFee01.GetData();	//直接费
				this.UCZhiJieFee01.SetConditionOnlyOnce(clsCondition);	//直接费
				this.UCZhiJieFee02.GetData();	//直接费
				this.UCZhiJieFee02.SetConditionOnlyOnce(clsCondition);	//直接费
				this.UCZhiJieFee03.GetData();	//直接费
				this.UCZhiJieFee03.SetConditionOnlyOnce(clsCondition);	//直接费
				this.UCJianJieFee.GetData();	//间接费
				this.UCJianJieFee.SetConditionOnlyOnce(clsCondition);	//间接费
				this.UCRenGongAndJiXieGetFee.GetData();
				this.UCRenGongAndJiXieGetFee.SetConditionOnlyOnce(clsCondition);
				this.UCQiTaGongChengFeeAndYuBeiFee.GetData();
				this.UCQiTaGongChengFeeAndYuBeiFee.SetConditionOnlyOnce(clsCondition);
				this.UCCaiLiaoAndSheBeiGetFee.GetData();
				this.UCCaiLiaoAndSheBeiGetFee.SetConditionOnlyOnce(clsCondition);

				// The numeric input fields look up rates through this static condition, so it must
				// be set before the user edits any value.
				QuameDexNumericUpDown.m_clsQueryCondition = clsCondition;//保存起来供以后调用

				// With an owner, the dialog takes the owner's icon; without one it keeps its own.
				if(this.Owner!=null)
					this.Icon = this.Owner.Icon;

				// Loading fills every page, so Apply and OK are disabled again afterwards and the
				// form does not open looking changed.
				this.buttonApply.Enabled = false;
        this.buttonOK.Enabled = false;
			}
			catch(System.Exception exp)
			{
				// Any failure while loading is only shown. The form stays open with whatever pages
				// were already filled.
				MessageBox.Show(exp.Message);
			}
		}

		/// <summary>
		/// buttonCancel is also the form's CancelButton with DialogResult.Cancel, so pressing Esc
		/// ends the dialog the same way.
		/// </summary>
		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();				
		}

		/// <summary>
		/// buttonOK has DialogResult.OK, so a caller using ShowDialog gets OK after these saves
		/// run.
		/// </summary>
		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			// This pushes edits from the basic-info page to the other pages before they are saved.
			// It matters when OK is pressed without leaving that page.
			RefreshData();	//使费率库线生效.

      // The basic-info page saves first, then the other pages in the same order Apply uses.
      this.UCBaseInfo.SetData();	//存入
			this.UCZhiJieFee01.SetData();
			this.UCZhiJieFee02.SetData();
			this.UCZhiJieFee03.SetData();	//存入
			this.UCJianJieFee.SetData();	//存入
			this.UCRenGongAndJiXieGetFee.SetData();	//存入
			this.UCQiTaGongChengFeeAndYuBeiFee.SetData();	//存入
			this.UCCaiLiaoAndSheBeiGetFee.SetData();	//存入
      
			this.Close();				
		}

		private void buttonSelectTempl_Click(object sender, System.EventArgs e)
		{
			frmSelectTemplate frm = new frmSelectTemplate();
			if(frm.ShowDialog()==DialogResult.OK)
				MessageBox.Show("尚未做！");
		}

		private void buttonWizard_Click(object sender, System.EventArgs e)
		{
			string strTableName = "人工费";
			int x = 1;
			DataTable table = FeeBank.FeeBankQuery.QueryItem(strTableName,x,new string[]{"人工费","技工",null});
			// Select with no filter returns every row; only the first row's rate is shown, and an
			// empty result shows nothing.
			DataRow[] rows = table.Select();
			if(rows.Length>0)
			{
				MessageBox.Show(rows[0]["费率值"].ToString());
			}
		}
	
    
		/// <summary>
		/// Example: the user edits on tab 0 and then picks tab 4. The index is 4, so RefreshData
		/// runs with the flag set, clears the flag and pushes the condition. Picking tab 5 next
		/// does nothing, and returning to tab 0 sets the flag again.
		/// </summary>
		private void tabMain_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Index 0 is the basic-info page. Its values may change while it is shown, so the
			// refresh waits until another tab is selected.
			if(tabMain.SelectedIndex==0)
			{
				m_bIsChange = true;
				return;
			}

			// Every tab other than index 0 reaches this call, but RefreshData does work only while
			// the flag is set.
			RefreshData();
		}
    
		#region 核心数据处理

		/// <summary>
		/// Called from tab changes, OK and Apply; a call made while the flag is clear leaves the
		/// pages and the static condition unchanged.
		/// </summary>
		private void RefreshData()
		{
			// The page fields are rebuilt only when m_bIsChange is set. It starts true and is set
			// again whenever the basic-info tab is shown, so edits made there reach the other
			// pages once, on the next tab switch, Apply or OK.
			if(m_bIsChange)
			{
				// The flag is cleared first unless the basic-info tab is still shown, so later calls
				// do nothing until the basic-info tab is visited again.
				m_bIsChange = tabMain.SelectedIndex==0;

				// The condition is rebuilt from the basic-info page's current values, not from
				// m_clsMain, so unsaved edits on that page take effect.
				CGetFeeCondition clsCondition = this.UCBaseInfo.ReCreateCondition();//工程用条件

				// Every page gets the same condition object, and UCBaseInfo is not refreshed
				// because it is the source of the condition.
				this.UCZhiJieFee01.RefreshData(clsCondition,false);	//直接费
				this.UCZhiJieFee02.RefreshData(clsCondition,false);	//直接费
				this.UCZhiJieFee03.RefreshData(clsCondition,false);	//直接费
				this.UCJianJieFee.RefreshData(clsCondition,false);//间接费
				this.UCQiTaGongChengFeeAndYuBeiFee.RefreshData(clsCondition,false);
				this.UCRenGongAndJiXieGetFee.RefreshData(clsCondition,false);
				this.UCCaiLiaoAndSheBeiGetFee.RefreshData(clsCondition,false);

				// The numeric fields read this static condition, so it must be replaced every time
				// the condition is rebuilt.
				QuameDexNumericUpDown.m_clsQueryCondition = clsCondition;//保存起来供以后调用
			}
		}

		#endregion

		/// <summary>
		/// Unlike RefreshData, this reload neither checks nor clears m_bIsChange, and it leaves the
		/// static condition on QuameDexNumericUpDown unchanged.
		/// </summary>
		private void buttonReload_Click(object sender, System.EventArgs e)
		{
			// No is the default button, so pressing Enter keeps the current rates.
			if(MessageBox.Show("重新按当前的费率库来刷新各相关的费率吗？","提示:",MessageBoxButtons.YesNo,MessageBoxIcon.Question,MessageBoxDefaultButton.Button2)==DialogResult.Yes)
			{
				this.Cursor = Cursors.WaitCursor;
				// The condition comes from the basic-info page's current values, so unsaved edits
				// there are used for the reload.
				CGetFeeCondition clsCondition = this.UCBaseInfo.ReCreateCondition();//工程用条件
				// Passing true reloads the rates from the fee library. The tab switch passes
				// false.
				this.UCZhiJieFee01.RefreshData(clsCondition,true);	//直接费
				this.UCZhiJieFee02.RefreshData(clsCondition,true);	//直接费
				this.UCZhiJieFee03.RefreshData(clsCondition,true);	//直接费
				this.UCJianJieFee.RefreshData(clsCondition,true);//间接费
				this.UCQiTaGongChengFeeAndYuBeiFee.RefreshData(clsCondition,true);
				this.UCRenGongAndJiXieGetFee.RefreshData(clsCondition,true);
				this.UCCaiLiaoAndSheBeiGetFee.RefreshData(clsCondition,true);
				// The default cursor is restored only after all seven pages have refreshed.
				this.Cursor = Cursors.Default;

				// After a reload, Apply and OK are enabled so the reloaded rates can be saved.
				this.buttonApply.Enabled = true;
        this.buttonOK.Enabled = true;
      }
		}

		private void buttonSaveTemplate_Click(object sender, System.EventArgs e)
		{
            frmSelectTemplate frm = new frmSelectTemplate();
            if(frm.ShowDialog()==DialogResult.OK)
                MessageBox.Show("尚未做！");
		}
		/// <summary>
		/// 设置当前工程所使用的模板编码,同时一旦改变就要更改选定模板编码
		/// </summary>
		private void buttonApply_Click(object sender, System.EventArgs e)
		{
			// This is the same save as OK, but the form stays open and the project's template link
			// is updated as well.
			RefreshData();	//使费率库线生效.

      // These saves follow the same order as in OK, so both buttons store the pages identically.
      this.UCBaseInfo.SetData();	//存入
			this.UCZhiJieFee01.SetData();
			this.UCZhiJieFee02.SetData();
			this.UCZhiJieFee03.SetData();	//存入
			this.UCJianJieFee.SetData();	//存入
			this.UCRenGongAndJiXieGetFee.SetData();	//存入
			this.UCQiTaGongChengFeeAndYuBeiFee.SetData();	//存入
			this.UCCaiLiaoAndSheBeiGetFee.SetData();	//存入

			//更改当前工程所依赖的模板
			this.m_clsMain.SaveDataTemplateAndProject(this.m_nProjID);
		}
	}
}
