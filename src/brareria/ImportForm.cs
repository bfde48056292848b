/*
 * Copies one named library (quota, fee, material, machine, appliance, or the hidden project-wizard
 * kind) from a source database into the destination database that the shared ration connection
 * string points to. The source is either a .LIB file opened through CreateLibConnection or a SQL
 * Server reached with the typed server name, user and password. The kind radio buttons refresh
 * both lists, whose items keep the name-table ID in Tag, and every selection or mode change goes
 * through FreshDestination to decide whether the import button is enabled. On import,
 * button3_Click dispatches by kind to an Import method, which validates with CheckSelected, opens
 * both connections and their transactions into shared fields, inserts a new name row when creating
 * a library, runs the copy routine, and then either commits through FinishConnectionAndTransaction
 * or rolls back through ClearConnectionAndTransaction.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using NorvaNia;
using brareria.ResExt;
using brareria.BankManage;
using brareria.VelvaFen;

namespace brareria
{
	//导入数据模块
	public class ImportForm : System.Windows.Forms.Form
	{
		#region 变量
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Button button3;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.GroupBox groupBox5;
		/// <summary>
		/// The kind buttons are tested in the same order everywhere (ration, appliance, fee, guid,
		/// machine, material), so the first checked one decides which tables are read and which
		/// import runs.
		/// </summary>
		private System.Windows.Forms.RadioButton radioButtonRation;
		private System.Windows.Forms.RadioButton radioButtonFee;
		private System.Windows.Forms.RadioButton radioButtonMachine;
		private System.Windows.Forms.RadioButton radioButtonMaterial;
		private System.Windows.Forms.RadioButton radioButtonAppliance;
		private System.Windows.Forms.RadioButton radioButtonGuid;
		/// <summary>
		/// These two buttons choose between inserting a new name row in the destination and copying
		/// into the existing destination library selected in listViewDesBank.
		/// </summary>
		private System.Windows.Forms.RadioButton radioButtonNew;
		private System.Windows.Forms.RadioButton radioButtonOverride;
		/// <summary>
		/// Items in both lists carry the raw ID value of their name-table row in Tag, and
		/// CheckSelected casts that value to int.
		/// </summary>
		private System.Windows.Forms.ListView listViewSrcBank;
		private System.Windows.Forms.ListView listViewDesBank;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.TextBox textBoxNewName;
		/// <summary>
		/// These connections and transactions live only between PrepareConnectionAndTransaction and
		/// either FinishConnectionAndTransaction or ClearConnectionAndTransaction.
		/// </summary>
		private System.Data.OleDb.OleDbConnection conDes;//目标连接对象
		private System.Data.OleDb.OleDbConnection conSrc;
		private System.Data.OleDb.OleDbTransaction tranDes;//目标连接的转换
		private System.Data.OleDb.OleDbTransaction tranSrc;//来源连接的转换
		/// <summary>
		/// Tag value of the chosen source row, set by CheckSelected.
		/// </summary>
		int idSrc;
		/// <summary>
		/// In overwrite mode CheckSelected sets this from the chosen destination row; in new mode
		/// it is set only after the new name row is inserted inside tranDes.
		/// </summary>
		int idDes;
		private System.Windows.Forms.ProgressBar progressBar1;
		private System.Windows.Forms.Button buttonLinkServer;
		private System.Windows.Forms.TextBox textBoxServerName;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.RadioButton radioButtonFromServer;
		private System.Windows.Forms.TextBox textBoxUserName;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox textBoxPass;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.GroupBox groupBoxFromFile;
		private System.Windows.Forms.TextBox textBoxLibPath;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.RadioButton radioButtonFromFile;
		private System.Windows.Forms.GroupBox groupBox7;
		private System.Windows.Forms.GroupBox groupBoxFromServer;
		private System.Windows.Forms.GroupBox groupBox8;
		private System.Windows.Forms.GroupBox groupBox6;
		
		/// <summary>
		/// CheckSelected sets this in overwrite mode to the display text of the selected
		/// destination item.
		/// </summary>
		string strRationNameOld;
		private System.ComponentModel.Container components = null;
		#endregion

		#region 构造/析构
		/// <summary>
		/// Import stays disabled until FreshDestination finds the selections it needs: a source
		/// library, plus a destination library when overwriting.
		/// </summary>
		public ImportForm()
		{
            // InitializeComponent sets radioButtonFromFile checked before its handler is attached,
            // so no CheckedChanged fires during construction.
            InitializeComponent();
			this.button3.Enabled=false;            
			Utility.CurrentHelp = "7-4-2";//帮助号
        }

		//清理程序使用的所有资源
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					// The container owns designer components that are not in Controls; the
					// controls themselves are released by base.Dispose.
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion
		#region  Windows 窗体设计器生成的代码
		//设计器支持所需的方法 - 不要使用代码编辑器 
		//修改此方法的内容
		private void InitializeComponent()
		{
            this.radioButtonNew = new System.Windows.Forms.RadioButton();
            this.listViewSrcBank = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.listViewDesBank = new System.Windows.Forms.ListView();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.label3 = new System.Windows.Forms.Label();
            this.radioButtonOverride = new System.Windows.Forms.RadioButton();
            this.textBoxNewName = new System.Windows.Forms.TextBox();
            this.button3 = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.radioButtonRation = new System.Windows.Forms.RadioButton();
            this.radioButtonFee = new System.Windows.Forms.RadioButton();
            this.radioButtonMachine = new System.Windows.Forms.RadioButton();
            this.radioButtonMaterial = new System.Windows.Forms.RadioButton();
            this.radioButtonAppliance = new System.Windows.Forms.RadioButton();
            this.radioButtonGuid = new System.Windows.Forms.RadioButton();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.buttonLinkServer = new System.Windows.Forms.Button();
            this.textBoxServerName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.radioButtonFromServer = new System.Windows.Forms.RadioButton();
            this.textBoxUserName = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.textBoxPass = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.groupBoxFromServer = new System.Windows.Forms.GroupBox();
            this.groupBoxFromFile = new System.Windows.Forms.GroupBox();
            this.textBoxLibPath = new System.Windows.Forms.TextBox();
            this.button1 = new System.Windows.Forms.Button();
            this.radioButtonFromFile = new System.Windows.Forms.RadioButton();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBoxFromServer.SuspendLayout();
            this.groupBoxFromFile.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.SuspendLayout();
            // 
            // radioButtonNew
            // 
            this.radioButtonNew.Location = new System.Drawing.Point(8, 176);
            this.radioButtonNew.Name = "radioButtonNew";
            this.radioButtonNew.Size = new System.Drawing.Size(88, 18);
            this.radioButtonNew.TabIndex = 1;
            this.radioButtonNew.Text = "新建库";
            this.radioButtonNew.CheckedChanged += new System.EventHandler(this.radioButtonNew_CheckedChanged);
            // 
            // listViewSrcBank
            // 
            this.listViewSrcBank.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.listViewSrcBank.FullRowSelect = true;
            this.listViewSrcBank.GridLines = true;
            this.listViewSrcBank.HideSelection = false;
            this.listViewSrcBank.Location = new System.Drawing.Point(8, 24);
            this.listViewSrcBank.Name = "listViewSrcBank";
            this.listViewSrcBank.Size = new System.Drawing.Size(216, 216);
            this.listViewSrcBank.TabIndex = 1;
            this.listViewSrcBank.View = System.Windows.Forms.View.Details;
            this.listViewSrcBank.SelectedIndexChanged += new System.EventHandler(this.listViewSrc_SelectedIndexChanged);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "名称";
            this.columnHeader1.Width = 150;
            // 
            // listViewDesBank
            // 
            this.listViewDesBank.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader2});
            this.listViewDesBank.FullRowSelect = true;
            this.listViewDesBank.GridLines = true;
            this.listViewDesBank.HideSelection = false;
            this.listViewDesBank.Location = new System.Drawing.Point(8, 16);
            this.listViewDesBank.Name = "listViewDesBank";
            this.listViewDesBank.Size = new System.Drawing.Size(272, 104);
            this.listViewDesBank.TabIndex = 0;
            this.listViewDesBank.View = System.Windows.Forms.View.Details;
            this.listViewDesBank.SelectedIndexChanged += new System.EventHandler(this.listViewDes_SelectedIndexChanged);
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "名称";
            this.columnHeader2.Width = 150;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(16, 24);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(40, 16);
            this.label3.TabIndex = 0;
            this.label3.Text = "名称";
            // 
            // radioButtonOverride
            // 
            this.radioButtonOverride.Location = new System.Drawing.Point(8, 16);
            this.radioButtonOverride.Name = "radioButtonOverride";
            this.radioButtonOverride.Size = new System.Drawing.Size(88, 24);
            this.radioButtonOverride.TabIndex = 0;
            this.radioButtonOverride.Text = "覆盖目标";
            this.radioButtonOverride.CheckedChanged += new System.EventHandler(this.radioButtonOverride_CheckedChanged);
            // 
            // textBoxNewName
            // 
            this.textBoxNewName.Location = new System.Drawing.Point(64, 16);
            this.textBoxNewName.Name = "textBoxNewName";
            this.textBoxNewName.Size = new System.Drawing.Size(216, 21);
            this.textBoxNewName.TabIndex = 1;
            this.textBoxNewName.Text = "";
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(408, 496);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(152, 32);
            this.button3.TabIndex = 5;
            this.button3.Text = "导入(&G)";
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.label3,
            this.textBoxNewName});
            this.groupBox1.Location = new System.Drawing.Point(8, 192);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(288, 48);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.listViewDesBank});
            this.groupBox2.Location = new System.Drawing.Point(8, 40);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(288, 128);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.listViewSrcBank});
            this.groupBox3.Location = new System.Drawing.Point(8, 240);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(232, 248);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "选择来源";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.groupBox2,
            this.radioButtonOverride,
            this.radioButtonNew,
            this.groupBox1});
            this.groupBox4.Location = new System.Drawing.Point(264, 240);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(304, 248);
            this.groupBox4.TabIndex = 3;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "选择目标";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.radioButtonRation,
            this.radioButtonFee,
            this.radioButtonMachine,
            this.radioButtonMaterial,
            this.radioButtonAppliance,
            this.radioButtonGuid});
            this.groupBox5.Location = new System.Drawing.Point(8, 176);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(560, 56);
            this.groupBox5.TabIndex = 1;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "导入内容";
            // 
            // radioButtonRation
            // 
            this.radioButtonRation.Location = new System.Drawing.Point(16, 24);
            this.radioButtonRation.Name = "radioButtonRation";
            this.radioButtonRation.Size = new System.Drawing.Size(64, 24);
            this.radioButtonRation.TabIndex = 0;
            this.radioButtonRation.Text = "定额库";
            this.radioButtonRation.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            // 
            // radioButtonFee
            // 
            this.radioButtonFee.Location = new System.Drawing.Point(96, 24);
            this.radioButtonFee.Name = "radioButtonFee";
            this.radioButtonFee.Size = new System.Drawing.Size(64, 24);
            this.radioButtonFee.TabIndex = 0;
            this.radioButtonFee.Text = "费率库";
            this.radioButtonFee.CheckedChanged += new System.EventHandler(this.radioButtonFee_CheckedChanged);
            // 
            // radioButtonMachine
            // 
            this.radioButtonMachine.Location = new System.Drawing.Point(272, 24);
            this.radioButtonMachine.Name = "radioButtonMachine";
            this.radioButtonMachine.Size = new System.Drawing.Size(64, 24);
            this.radioButtonMachine.TabIndex = 0;
            this.radioButtonMachine.Text = "机械库";
            this.radioButtonMachine.CheckedChanged += new System.EventHandler(this.radioButtonMachine_CheckedChanged);
            // 
            // radioButtonMaterial
            // 
            this.radioButtonMaterial.Location = new System.Drawing.Point(184, 24);
            this.radioButtonMaterial.Name = "radioButtonMaterial";
            this.radioButtonMaterial.Size = new System.Drawing.Size(64, 24);
            this.radioButtonMaterial.TabIndex = 0;
            this.radioButtonMaterial.Text = "材料库";
            this.radioButtonMaterial.CheckedChanged += new System.EventHandler(this.radioButtonMaterial_CheckedChanged);
            // 
            // radioButtonAppliance
            // 
            this.radioButtonAppliance.Location = new System.Drawing.Point(344, 24);
            this.radioButtonAppliance.Name = "radioButtonAppliance";
            this.radioButtonAppliance.Size = new System.Drawing.Size(64, 24);
            this.radioButtonAppliance.TabIndex = 0;
            this.radioButtonAppliance.Text = "设备库";
            this.radioButtonAppliance.CheckedChanged += new System.EventHandler(this.radioButtonAppliance_CheckedChanged);
            // 
            // radioButtonGuid
            // 
            this.radioButtonGuid.Location = new System.Drawing.Point(424, 24);
            this.radioButtonGuid.Name = "radioButtonGuid";
            this.radioButtonGuid.Size = new System.Drawing.Size(80, 24);
            this.radioButtonGuid.TabIndex = 0;
            this.radioButtonGuid.Text = "工程向导";
            this.radioButtonGuid.Visible = false;
            this.radioButtonGuid.CheckedChanged += new System.EventHandler(this.radioButtonGuid_CheckedChanged);
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(8, 496);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(392, 32);
            this.progressBar1.TabIndex = 4;
            // 
            // buttonLinkServer
            // 
            this.buttonLinkServer.Location = new System.Drawing.Point(472, 16);
            this.buttonLinkServer.Name = "buttonLinkServer";
            this.buttonLinkServer.Size = new System.Drawing.Size(80, 32);
            this.buttonLinkServer.TabIndex = 10;
            this.buttonLinkServer.Text = "联接服务器";
            this.buttonLinkServer.Click += new System.EventHandler(this.buttonLinkServer_Click);
            // 
            // textBoxServerName
            // 
            this.textBoxServerName.Location = new System.Drawing.Point(104, 22);
            this.textBoxServerName.Name = "textBoxServerName";
            this.textBoxServerName.Size = new System.Drawing.Size(88, 21);
            this.textBoxServerName.TabIndex = 5;
            this.textBoxServerName.Text = "";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(16, 24);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(80, 16);
            this.label2.TabIndex = 4;
            this.label2.Text = "服务器名称:";
            // 
            // radioButtonFromServer
            // 
            this.radioButtonFromServer.Location = new System.Drawing.Point(16, 80);
            this.radioButtonFromServer.Name = "radioButtonFromServer";
            this.radioButtonFromServer.Size = new System.Drawing.Size(192, 24);
            this.radioButtonFromServer.TabIndex = 1;
            this.radioButtonFromServer.Text = "从SQLServer服务器定额库导入";
            this.radioButtonFromServer.CheckedChanged += new System.EventHandler(this.radioButtonFromServer_CheckedChanged);
            // 
            // textBoxUserName
            // 
            this.textBoxUserName.Location = new System.Drawing.Point(256, 22);
            this.textBoxUserName.Name = "textBoxUserName";
            this.textBoxUserName.Size = new System.Drawing.Size(80, 21);
            this.textBoxUserName.TabIndex = 7;
            this.textBoxUserName.Text = "";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(200, 24);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(48, 16);
            this.label4.TabIndex = 6;
            this.label4.Text = "用户名:";
            // 
            // textBoxPass
            // 
            this.textBoxPass.Location = new System.Drawing.Point(384, 22);
            this.textBoxPass.Name = "textBoxPass";
            this.textBoxPass.PasswordChar = '*';
            this.textBoxPass.Size = new System.Drawing.Size(80, 21);
            this.textBoxPass.TabIndex = 9;
            this.textBoxPass.Text = "";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(344, 24);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(32, 16);
            this.label5.TabIndex = 8;
            this.label5.Text = "密码:";
            // 
            // groupBoxFromServer
            // 
            this.groupBoxFromServer.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.buttonLinkServer,
            this.textBoxServerName,
            this.label2,
            this.textBoxUserName,
            this.label4,
            this.textBoxPass,
            this.label5});
            this.groupBoxFromServer.Location = new System.Drawing.Point(0, 104);
            this.groupBoxFromServer.Name = "groupBoxFromServer";
            this.groupBoxFromServer.Size = new System.Drawing.Size(560, 56);
            this.groupBoxFromServer.TabIndex = 3;
            this.groupBoxFromServer.TabStop = false;
            // 
            // groupBoxFromFile
            // 
            this.groupBoxFromFile.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.textBoxLibPath,
            this.button1});
            this.groupBoxFromFile.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.groupBoxFromFile.Location = new System.Drawing.Point(0, 32);
            this.groupBoxFromFile.Name = "groupBoxFromFile";
            this.groupBoxFromFile.Size = new System.Drawing.Size(560, 48);
            this.groupBoxFromFile.TabIndex = 2;
            this.groupBoxFromFile.TabStop = false;
            // 
            // textBoxLibPath
            // 
            this.textBoxLibPath.Location = new System.Drawing.Point(120, 16);
            this.textBoxLibPath.Name = "textBoxLibPath";
            this.textBoxLibPath.ReadOnly = true;
            this.textBoxLibPath.Size = new System.Drawing.Size(432, 21);
            this.textBoxLibPath.TabIndex = 3;
            this.textBoxLibPath.Text = "";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(8, 16);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(104, 23);
            this.button1.TabIndex = 2;
            this.button1.Text = "源定额库文件...";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // radioButtonFromFile
            // 
            this.radioButtonFromFile.Checked = true;
            this.radioButtonFromFile.Location = new System.Drawing.Point(16, 16);
            this.radioButtonFromFile.Name = "radioButtonFromFile";
            this.radioButtonFromFile.Size = new System.Drawing.Size(128, 24);
            this.radioButtonFromFile.TabIndex = 0;
            this.radioButtonFromFile.TabStop = true;
            this.radioButtonFromFile.Text = "从定额库文件导入";
            this.radioButtonFromFile.CheckedChanged += new System.EventHandler(this.radioButtonFromFile_CheckedChanged);
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.groupBoxFromServer,
            this.groupBoxFromFile,
            this.radioButtonFromFile,
            this.radioButtonFromServer});
            this.groupBox7.Location = new System.Drawing.Point(8, 8);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(560, 160);
            this.groupBox7.TabIndex = 0;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "导入来向选择";
            // 
            // groupBox8
            // 
            this.groupBox8.Location = new System.Drawing.Point(566, 8);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(2, 160);
            this.groupBox8.TabIndex = 6;
            this.groupBox8.TabStop = false;
            // 
            // groupBox6
            // 
            this.groupBox6.Location = new System.Drawing.Point(8, 8);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(2, 160);
            this.groupBox6.TabIndex = 6;
            this.groupBox6.TabStop = false;
            // 
            // ImportForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(576, 536);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.groupBox6,
            this.groupBox7,
            this.progressBar1,
            this.groupBox5,
            this.groupBox4,
            this.groupBox3,
            this.button3,
            this.groupBox8});
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ImportForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "导入库文件";
            this.Load += new System.EventHandler(this.ImportForm_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBoxFromServer.ResumeLayout(false);
            this.groupBoxFromFile.ResumeLayout(false);
            this.groupBox7.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion
		#region 主要代码

		#region 位于srcListView,desListView中的代码
		/// <summary>
		/// A selection change only re-evaluates the import button; it does not reload either list.
		/// </summary>
		private void listViewSrc_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			FreshDestination();			
		}

		private void listViewDes_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			FreshDestination();
		}
		#endregion

		#region 界面代码
		private void ImportForm_Load(object sender, System.EventArgs e)
		{
			if (this.Owner != null)
			{
				// The dialog takes the owner's icon when it has an owner; otherwise it keeps its
				// default icon.
				this.Icon = this.Owner.Icon;
			}

			// Checking these raises CheckedChanged, which fills both lists and sets the import
			// button. The source list stays empty here because no file is chosen yet.
			radioButtonRation.Checked = true;
			radioButtonOverride.Checked = true;
			// This explicit call is needed because the file-mode radio button was checked before
			// its handler was attached, so the group enabling would otherwise never run for the
			// default mode.
			SrcChange();
			ReadOnlyFormAndControls.SetFlatButton_Form(this);
		}

		
		private void button1_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog od = new OpenFileDialog();
			// The filter limits the dialog to *.LIB files, and the chosen path lands in a
			// read-only text box that only this dialog can change.
			od.DefaultExt = "LIB";
			od.Title = "选择源定额库文件";
			od.Filter = "定额库文件|*.LIB";
			if (od.ShowDialog() == DialogResult.OK)
			{
				this.textBoxLibPath.Text = od.FileName;
				// This overload passes false, which makes no difference in file mode because only
				// the path is used.
				FreshSrcBankList();
			}
		}
		#endregion

		#region 刷新
		private void FreshSrcBankList()	//为来源库执行刷新数据的操作
		{
			// Passing false means an automatic refresh in server mode never connects. It only
			// clears the list.
			FreshSrcBankList(false);
		}
		/// <summary>
		/// With bLinkServer false, server mode opens no connection and the list stays empty. Only
		/// the link button and the import itself reach the server.
		/// </summary>
		private void FreshSrcBankList(bool bLinkServer) //为来源库执行刷新数据的操作
		{
			// The list is cleared first, so a failed connection leaves it empty rather than stale.
			listViewSrcBank.Items.Clear();
			// GetSrcConnection shows its own message and returns null on failure, and also returns
			// null without a message when no path is set.
			OleDbConnection connection = GetSrcConnection(bLinkServer);
			if (connection == null)
				return;
			try
			{
				// Each branch reads the whole name table for the chosen kind, shows its name
				// column and stores the ID in Tag. Only the name column differs between kinds:
				// 定额库名称, 名称, 费率库名称 or 工程向导名称.
				if (radioButtonRation.Checked)
				{//刷新定额库信息
					DataTable dt = new DataTable();
					OleDbDataAdapter adapter = new OleDbDataAdapter("select * from 定额库名表", connection);
					adapter.Fill(dt);
					foreach (DataRow row in dt.Rows)
					{
						ListViewItem lvi = new ListViewItem(row["定额库名称"].ToString());
						lvi.Tag = row["ID"];
						listViewSrcBank.Items.Add(lvi);
					}
				}
				else if (radioButtonAppliance.Checked)
				{//刷新设备信息
					DataTable dt = new DataTable();
					OleDbDataAdapter adapter = new OleDbDataAdapter("select * from 设备库名表", connection);
					adapter.Fill(dt);
					foreach (DataRow row in dt.Rows)
					{
						ListViewItem lvi = new ListViewItem(row["名称"].ToString());
						lvi.Tag = row["ID"];
						listViewSrcBank.Items.Add(lvi);
					}
				}
				else if (radioButtonFee.Checked)
				{//刷新费率库信息
					DataTable dt = new DataTable();
					// The fee name-table query comes from GetString(11). Its rows must expose
					// 费率库名称 and ID.
					OleDbDataAdapter adapter = new OleDbDataAdapter(NorvaNia.Tool.GetString(11), connection);
					adapter.Fill(dt);
					foreach (DataRow row in dt.Rows)
					{
						ListViewItem lvi = new ListViewItem(row["费率库名称"].ToString());
						lvi.Tag = row["ID"];
						listViewSrcBank.Items.Add(lvi);
					}
				}
				else if (radioButtonGuid.Checked)
				{//刷新工程向导信息
					DataTable dt = new DataTable();
					OleDbDataAdapter adapter = new OleDbDataAdapter("select * from 工程向导名称表", connection);
					adapter.Fill(dt);
					foreach (DataRow row in dt.Rows)
					{
						ListViewItem lvi = new ListViewItem(row["工程向导名称"].ToString());
						lvi.Tag = row["ID"];
						listViewSrcBank.Items.Add(lvi);
					}
				}
				else if (radioButtonMachine.Checked)
				{//刷新机械库信息
					DataTable dt = new DataTable();
					OleDbDataAdapter adapter = new OleDbDataAdapter("select * from 机械库名表", connection);
					adapter.Fill(dt);
					foreach (DataRow row in dt.Rows)
					{
						ListViewItem lvi = new ListViewItem(row["名称"].ToString());
						lvi.Tag = row["ID"];
						listViewSrcBank.Items.Add(lvi);
					}
				}
				else if (radioButtonMaterial.Checked)
				{//刷新材料库信息
					DataTable dt = new DataTable();
					OleDbDataAdapter adapter = new OleDbDataAdapter("select * from 材料库名表", connection);
					adapter.Fill(dt);
					foreach (DataRow row in dt.Rows)
					{
						ListViewItem lvi = new ListViewItem(row["名称"].ToString());
						lvi.Tag = row["ID"];
						listViewSrcBank.Items.Add(lvi);
					}
				}
			}
			catch (Exception)
			{
				// Any failure while reading is reported by source mode, and the connection below
				// is still closed because nothing is rethrown.
				if (radioButtonFromFile.Checked)
					MessageBox.Show(this, "所选文件可能不是库文件！请检查！", GlobalVariant.TitleString);
				else
					MessageBox.Show(this, "没有在服务器中找到数据,请检查！", GlobalVariant.TitleString);
			}
			// Closing here covers both the success path and the caught-failure path.
			connection.Close();
		}

		/// <summary>
		/// This mirrors FreshSrcBankList but reads the destination through GetDesConnection, and it
		/// shows a single message for any read failure.
		/// </summary>
		private void FreshDesBankList()	//为目标库执行刷新数据的操作
		{
			// This also runs after every successful import, so the bar is back at zero before the
			// completion message appears.
			progressBar1.Value = 0;
			listViewDesBank.Items.Clear();
			// A null connection means GetDesConnection has already shown a message, and the list
			// has already been cleared.
			OleDbConnection connection = GetDesConnection();
			if (connection == null)
				return;
			try
			{
				if (radioButtonRation.Checked)
				{//刷新定额库信息
					DataTable dt = new DataTable();
					OleDbDataAdapter adapter = new OleDbDataAdapter("select * from 定额库名表", connection);
					adapter.Fill(dt);
					foreach (DataRow row in dt.Rows)
					{
						ListViewItem lvi = new ListViewItem(row["定额库名称"].ToString());
						lvi.Tag = row["ID"];
						listViewDesBank.Items.Add(lvi);
					}
				}
				else if (radioButtonAppliance.Checked)
				{//刷新设备信息
					DataTable dt = new DataTable();
					OleDbDataAdapter adapter = new OleDbDataAdapter("select * from 设备库名表", connection);
					adapter.Fill(dt);
					foreach (DataRow row in dt.Rows)
					{
						ListViewItem lvi = new ListViewItem(row["名称"].ToString());
						lvi.Tag = row["ID"];
						listViewDesBank.Items.Add(lvi);
					}
				}
				else if (radioButtonFee.Checked)
				{//刷新费率库信息
					DataTable dt = new DataTable();
					OleDbDataAdapter adapter = new OleDbDataAdapter(NorvaNia.Tool.GetString(11), connection);
					adapter.Fill(dt);
					foreach (DataRow row in dt.Rows)
					{
						ListViewItem lvi = new ListViewItem(row["费率库名称"].ToString());
						lvi.Tag = row["ID"];
						listViewDesBank.Items.Add(lvi);
					}
				}
				else if (radioButtonGuid.Checked)
				{//刷新工程向导信息
					DataTable dt = new DataTable();
					OleDbDataAdapter adapter = new OleDbDataAdapter("select * from 工程向导名称表", connection);
					adapter.Fill(dt);
					foreach (DataRow row in dt.Rows)
					{
						ListViewItem lvi = new ListViewItem(row["工程向导名称"].ToString());
						lvi.Tag = row["ID"];
						listViewDesBank.Items.Add(lvi);
					}
				}
				else if (radioButtonMachine.Checked)
				{//刷新机械库信息
					DataTable dt = new DataTable();
					OleDbDataAdapter adapter = new OleDbDataAdapter("select * from 机械库名表", connection);
					adapter.Fill(dt);
					foreach (DataRow row in dt.Rows)
					{
						ListViewItem lvi = new ListViewItem(row["名称"].ToString());
						lvi.Tag = row["ID"];
						listViewDesBank.Items.Add(lvi);
					}
				}
				else if (radioButtonMaterial.Checked)
				{//刷新材料库信息
					DataTable dt = new DataTable();
					OleDbDataAdapter adapter = new OleDbDataAdapter("select * from 材料库名表", connection);
					adapter.Fill(dt);
					foreach (DataRow row in dt.Rows)
					{
						ListViewItem lvi = new ListViewItem(row["名称"].ToString());
						lvi.Tag = row["ID"];
						listViewDesBank.Items.Add(lvi);
					}
				}
			}
			catch (Exception)
			{
				// A failed read leaves any items already added in the list, because the clearing
				// happened before the query.
				MessageBox.Show(this, "目标库文件可能已经被非法更改！请检查！", GlobalVariant.TitleString);
			}
			connection.Close();
		}

		private void FreshBankList()	//对两个列表都进行刷新
		{
			// Refreshing the source uses the false overload, so in server mode this empties the
			// source list until the link button is pressed again.
			FreshSrcBankList();
			FreshDesBankList();
		}
		#endregion

		#region radiobutton引发的事件
		/// <summary>
		/// A radio button switch raises CheckedChanged on both the old and the new button, so both
		/// lists are refreshed twice.
		/// </summary>
		private void radioButton1_CheckedChanged(object sender, System.EventArgs e)
		{
			FreshBankList();
		}

		/// <summary>
		/// Every kind button shares this behavior. Both lists are reloaded, and any selections are
		/// lost with their old items.
		/// </summary>
		private void radioButtonFee_CheckedChanged(object sender, System.EventArgs e)
		{
			FreshBankList();
		}

		private void radioButtonMaterial_CheckedChanged(object sender, System.EventArgs e)
		{
			FreshBankList();
		}

		private void radioButtonMachine_CheckedChanged(object sender, System.EventArgs e)
		{
			FreshBankList();
		}
			
		private void radioButtonAppliance_CheckedChanged(object sender, System.EventArgs e)
		{
			FreshBankList();
		}

		private void radioButtonGuid_CheckedChanged(object sender, System.EventArgs e)
		{
			FreshBankList();
		}

		#endregion

		#region 核心操作
		private OleDbConnection GetSrcConnection()	//用于获取源数据库的连接对象
		{
			// This overload always connects in server mode, even if the link button was never
			// pressed. The import path relies on it.
			return GetSrcConnection(true );
		}
		/// <summary>
		/// This returns an opened connection or null. Every failure inside the try shows the
		/// exception message before returning null.
		/// </summary>
		private OleDbConnection GetSrcConnection(bool bLinkServer) //用于获取源数据库的连接对象
		{
			OleDbConnection connection = null;//connection对象

			if (radioButtonFromFile.Checked)
			{//文件
				string strFilePath = textBoxLibPath.Text.Trim();
				// An empty path returns null silently. The import path therefore stops in
				// PrepareConnectionAndTransaction without any message.
				if (strFilePath.Length == 0)
					return null;
				try
				{
					connection=NorvaNia.Tool.OleDbTool.CreateLibConnection(strFilePath);
					connection.Open();
				}
				catch(Exception er)
				{
					MessageBox.Show(er.Message);
					return null;
				}
			}
			else
			{//服务器
				// This is the only check that depends on bLinkServer. In file mode the flag is
				// ignored.
				if(!bLinkServer)
					return null;
				try
				{
					// The base string fixes the SQLOLEDB provider and the catalog. Only the
					// credentials and the data source come from the form.
					OleDbConnectionStringBuilder builder = new OleDbConnectionStringBuilder(@"Provider=SQLOLEDB.1;Persist Security Info=True;Initial Catalog=设计及图档管理系统;Use Procedure for Prepare=1;Auto Translate=True;Packet Size=4096;Workstation ID=WORKSTATION01;Use Encryption for Data=False;Tag with column collation when possible=False");
					// Password and user name are trimmed, so leading or trailing spaces in the
					// password are dropped. These keys override any set in the base string.
					builder["Password"] = textBoxPass.Text.Trim();
					builder["User ID"] = textBoxUserName.Text.Trim();
					builder["Data Source"] = textBoxServerName.Text.Trim();
					// The builder quotes values as needed, so typed text containing semicolons
					// does not split into extra keys.
					string strConnection=builder.ConnectionString;
					connection = new OleDbConnection(strConnection);
					connection.Open();
				}
				catch(Exception er)
				{
					MessageBox.Show(er.Message);
					return null;
				}
			}
			return connection;
		}

		/// <summary>
		/// This returns an open connection or null, and it shows a message on either failure path.
		/// </summary>
		private OleDbConnection GetDesConnection()	//用于获取目标数据库的连接对象
		{
			OleDbConnection connection = null;//connection对象

			try
			{
				// This is a separate connection built from the shared ration connection string, so
				// the import transaction does not involve the shared connection object.
				connection = new OleDbConnection(NorvaNia.Tool.ConnectionRation.ConnectionString);
				connection.Open();
			}
				
			catch(Exception er)
			{
				MessageBox.Show(er.Message);
				return null;
			}
			// This second check catches an Open that returns without throwing but leaves the
			// connection in a state other than Open.
			if (connection == null || connection.State != System.Data.ConnectionState.Open)
			{
				MessageBox.Show("打开连接失败，请确认文件存在");
				return null;
			}
			return connection;
		}

		/// <summary>
		/// This returns true only when one source is selected and either a valid new name is given
		/// or one destination is selected. It also fills idSrc, and in overwrite mode idDes, which
		/// the Import methods then use.
		/// </summary>
		private bool CheckSelected()	//检查是否进行了有效的选择
		{
			// The trimmed text is written back, so the name checked and inserted is the trimmed
			// one.
			textBoxNewName.Text = textBoxNewName.Text.Trim();//去掉两端空格
			// Multiple selection is possible in the list, so more than one selected source is
			// rejected just like none.
			if (listViewSrcBank.SelectedItems.Count != 1) 
			{
				MessageBox.Show("未选择来源库");
				return false;
			}
			// The cast requires the ID column to come back as a 32-bit integer; the Tag holds the
			// raw value from the name table.
			idSrc = (int)listViewSrcBank.SelectedItems[0].Tag;
			// In new mode idDes is not touched here. It keeps its last value until the Import
			// method sets it after the insert.
			if (radioButtonNew.Checked)
			{
				if (textBoxNewName.Text.Length == 0)
				{
					MessageBox.Show("名称不能为空");
					return false;
				}
				// The duplicate check compares against the destination list as last refreshed,
				// with an exact, case-sensitive match.
				foreach (ListViewItem lvitem in listViewDesBank.Items)
				{
					if (lvitem.SubItems[0].Text.Equals(textBoxNewName.Text))
					{
						MessageBox.Show("目标库已经含有名称，不能新建");
						return false;
					}
				}
			}
			else
			{
				// Returns false with no message. The import button is enabled only when a
				// destination is selected, so this is normally not reached.
				if (listViewDesBank.SelectedItems.Count != 1)
					return false;
				// As with idSrc, the cast requires the Tag to hold a boxed 32-bit integer.
				idDes = (int)listViewDesBank.SelectedItems[0].Tag;
				strRationNameOld = listViewDesBank.SelectedItems[0].Text;
				return true;
			}
			return true;

		}

		/// <summary>
		/// The destination connection is opened before the source one. If any later step returns
		/// false, the objects already opened stay in the fields, which is why every caller calls
		/// ClearConnectionAndTransaction on false.
		/// </summary>
		private bool PrepareConnectionAndTransaction() //获得两个连接对象和转换
		{
			conDes = GetDesConnection();
			if (conDes == null)
				return false;
			// The parameterless overload is used, so server mode connects here with the current
			// text boxes even if the list was filled earlier with other credentials.
			conSrc = GetSrcConnection();
			if (conSrc == null)
				return false;
			// The two transactions sit on separate connections and are committed or rolled back
			// one after the other, not as one unit.
			tranDes = conDes.BeginTransaction();
			if (null == tranDes)
				return false;
			tranSrc = conSrc.BeginTransaction();
			if (null == tranSrc)
				return false;
			return true;

		}

		/// <summary>
		/// Any transaction still open is rolled back, then both connections are closed. Each field
		/// is nulled once released, so a second call finds nothing to release.
		/// </summary>
		private void ClearConnectionAndTransaction()	//清理转换和连接
		{
			// After a commit or rollback the transaction's Connection is null, so a transaction
			// that is already finished is skipped.
			if (tranDes != null && tranDes.Connection != null)
			{
				tranDes.Rollback();
				tranDes = null;
			}
			if (tranSrc != null && tranSrc.Connection != null)
			{
				tranSrc.Rollback();
				tranSrc = null;
			}
			if (conDes != null)
			{
				conDes.Close();
				conDes = null;
			}
			if (conSrc != null)
			{
				conSrc.Close();
				conSrc = null;
			}
		}

		/// <summary>
		/// This commits and closes in the same order as ClearConnectionAndTransaction. It runs only
		/// after the copy routine has succeeded inside the try of an Import method.
		/// </summary>
		private void FinishConnectionAndTransaction()	//完成转换并提交,关闭连接
		{
			// The destination is committed first. If the source commit then fails, the destination
			// changes are already permanent.
			if (tranDes != null && tranDes.Connection != null)
			{
				tranDes.Commit();
				tranDes = null;
			}
			if (tranSrc != null && tranSrc.Connection != null)
			{
				tranSrc.Commit();
				tranSrc = null;
			}
			if (conDes != null)
			{
				conDes.Close();
				conDes = null;
			}
			if (conSrc != null)
			{
				conSrc.Close();
				conSrc = null;
			}
		}

		/// <summary>
		/// Like the other Import methods, this validates first, then prepares connections, then
		/// optionally creates the name row, then copies. Any failure after preparation ends in
		/// ClearConnectionAndTransaction.
		/// </summary>
		private void ImportApplianceBank()	//导入设备库
		{
			if (!CheckSelected())
				return;
			// A partial preparation still has its opened connection or begun transaction released
			// here.
			if (!PrepareConnectionAndTransaction())
			{
				ClearConnectionAndTransaction();
				return;
			}
			try
			{
				if (radioButtonNew.Checked)
				{
					// The name is passed as a positional OleDb parameter (the ? marker), so the
					// text is not spliced into the SQL.
					OleDbCommand command = new OleDbCommand(@"insert into 设备库名表 (名称) values(?)", conDes, tranDes);
					command.Parameters.AddWithValue("@名称", textBoxNewName.Text);
					command.ExecuteNonQuery();
					// The new name row and its ID read share tranDes, so the row is visible to
					// LatestID and disappears again on rollback.
					idDes = Tool.OleDbTool.LatestID("设备库名表", conDes, tranDes);
				}
				// The destination connection and ID come before the source ones in this call. A
				// false result is turned into an exception so the catch rolls back both sides and
				// shows the message.
				if (!BankTools.CopyApplianceBank(conDes, conSrc, idDes, idSrc, tranDes, tranSrc, progressBar1))
					throw new Exception("拷贝设备库失败");
			}
			catch (Exception er)
			{
				ClearConnectionAndTransaction();
				MessageBox.Show("拷贝设备库失败\n" + er.Message);
				return;
			}
			// Commit runs outside the try, so an exception thrown by a commit or close is not
			// caught here and escapes to button3_Click.
			FinishConnectionAndTransaction();
			// The refresh makes a newly created library appear in the destination list.
			FreshDesBankList();
			MessageBox.Show("导入完成");
		}

		/// <summary>
		/// This has the same sequence as the appliance import, applied to the machine name table
		/// and BankTools.CopyMachineBank.
		/// </summary>
		private void ImportMachineBank()	//导入机械库
		{
			if (!CheckSelected())
				return;
			if (!PrepareConnectionAndTransaction())
			{
				ClearConnectionAndTransaction();
				return;
			}
			try
			{
				if (radioButtonNew.Checked)
				{
					OleDbCommand command = new OleDbCommand(@"insert into 机械库名表 (名称) values(?)", conDes, tranDes);
					command.Parameters.AddWithValue("@名称", textBoxNewName.Text);
					command.ExecuteNonQuery();
					// LatestID runs inside tranDes, so it can see the row inserted just before.
					idDes = Tool.OleDbTool.LatestID("机械库名表", conDes, tranDes);
				}
				if (!BankTools.CopyMachineBank(conDes, conSrc, idDes, idSrc, tranDes, tranSrc, progressBar1))
					throw new Exception("拷贝机械库失败");
			}
			catch (Exception er)
			{
				ClearConnectionAndTransaction();
				MessageBox.Show("拷贝机械库失败\n" + er.Message);
				return;
			}
			FinishConnectionAndTransaction();
			FreshDesBankList();
			MessageBox.Show("导入完成");
		}

		/// <summary>
		/// The fee import differs from the others in two ways: it runs a version check before any
		/// insert, and its copy routine takes the source arguments before the destination ones.
		/// </summary>
		private void ImportFeeBank()	//导入费率库
		{
			if (!CheckSelected())
				return;
			if (!PrepareConnectionAndTransaction())
			{
				ClearConnectionAndTransaction();
				return;
			}
			// Only fee and project-wizard imports check library versions, and they do it before
			// any name row is inserted.
			if (!Tool.OleDbTool.CheckGYSLibSameVersion(conSrc, tranSrc, conDes, tranDes))
			{
				ClearConnectionAndTransaction();
				MessageBox.Show("库版本不兼容，不能拷贝");
				return;
			}
			try
			{
				if (radioButtonNew.Checked)
				{
					OleDbCommand command = new OleDbCommand(@"insert into 工程费率库名表 (费率库名称) values(?)", conDes, tranDes);
					command.Parameters.AddWithValue("@费率库名称", textBoxNewName.Text);
					command.ExecuteNonQuery();
					idDes = Tool.OleDbTool.LatestID("工程费率库名表", conDes, tranDes);
				}
				FeeBank.FeeBankTool feeBankTool=new FeeBank.FeeBankTool();
				// Unlike the BankTools calls, CopyFeeBank takes source connection and transaction
				// first, then destination, then source ID before destination ID.
				if(!feeBankTool.CopyFeeBank(conSrc,conDes,tranSrc,tranDes,idSrc,idDes))
					throw new Exception("拷贝材料库失败");
			}
			catch (Exception er)
			{
				ClearConnectionAndTransaction();
				MessageBox.Show("拷贝材料库失败\n" + er.Message);
				return;
			}
			FinishConnectionAndTransaction();
			FreshDesBankList();
			MessageBox.Show("导入完成");
		}
		/// <summary>
		/// This has the same sequence as the appliance import, using the material name table and
		/// BankTools.CopyMaterialBank with the progress bar.
		/// </summary>
		private void ImportMaterialBank()	//导入材料库
		{
			if (!CheckSelected())
				return;
			if (!PrepareConnectionAndTransaction())
			{
				ClearConnectionAndTransaction();
				return;
			}
			try
			{
				if (radioButtonNew.Checked)
				{
					OleDbCommand command = new OleDbCommand(@"insert into 材料库名表 (名称) values(?)", conDes, tranDes);
					command.Parameters.AddWithValue("@名称", textBoxNewName.Text);
					command.ExecuteNonQuery();
					idDes = Tool.OleDbTool.LatestID("材料库名表", conDes, tranDes);
				}
				if (!BankTools.CopyMaterialBank(conDes, conSrc, idDes, idSrc, tranDes, tranSrc,progressBar1))
					throw new Exception("拷贝材料库失败");
			}
			catch (Exception er)
			{
				ClearConnectionAndTransaction();
				MessageBox.Show("拷贝材料库失败\n" + er.Message);
				return;
			}
			FinishConnectionAndTransaction();
			FreshDesBankList();
			MessageBox.Show("导入完成");
		}

		

		/// <summary>
		/// The quota import is the only one that tells its copy routine whether it is overwriting,
		/// and the only one whose insert sets a second column.
		/// </summary>
		private void ImportRationBank()		//导入定额库
		{
			if (!CheckSelected())
				return;
			if (!PrepareConnectionAndTransaction())
			{
				ClearConnectionAndTransaction();
				return;
			}
			try
			{
				if (radioButtonNew.Checked)
				{
					// Every new quota library row gets the same fixed 排列序号 value.
					OleDbCommand command = new OleDbCommand("Insert Into 定额库名表 (定额库名称,排列序号) Values(?,2)", conDes, tranDes);
					command.Parameters.AddWithValue("@定额库名称", textBoxNewName.Text);
					command.ExecuteNonQuery();
					// In new mode, the ID read here replaces whatever idDes held from an earlier
					// overwrite selection.
					idDes = Tool.OleDbTool.LatestID("定额库名表", conDes, tranDes);
				}
				// The flag is true when overwriting an existing library. A false result rolls back
				// with no message shown here.
				if (!RationManagerForm.CopyRation(conDes, conSrc, idDes, idSrc, tranDes, tranSrc, !radioButtonNew.Checked, progressBar1))
				{
					ClearConnectionAndTransaction();
					return;
				}
			}
			catch (Exception er)
			{
				ClearConnectionAndTransaction();
				MessageBox.Show("拷贝定额库失败\n" + er.Message);
				return;
			}
			FinishConnectionAndTransaction();
			FreshDesBankList();
			MessageBox.Show("导入完成");
		}
		/// <summary>
		/// This returns true only if it closed the shared connection itself, and false if the
		/// connection was already closed.
		/// </summary>
		private bool CloseRationConnection()	//关闭RationConnection连接，方便读/写操作
		{
			if (NorvaNia.Tool.ConnectionRation.State!=System.Data.ConnectionState.Closed)
			{
				NorvaNia.Tool.ConnectionRation.Close();
				return true;
			}
			return false;
		}
		/// <summary>
		/// This reopens the shared connection only when it is closed, so calling it while the
		/// connection is open does nothing.
		/// </summary>
		private void ReConnectionRation()	//打开RationConnection连接，如果当前是关闭的
		{
			if(NorvaNia.Tool.ConnectionRation.State==System.Data.ConnectionState.Closed)
				NorvaNia.Tool.ConnectionRation.Open();
		}

		/// <summary>
		/// This is reachable only if radioButtonGuid gets checked, since the designer leaves that
		/// button invisible.
		/// </summary>
		private void ImportGuidBank()	//导入工程向导
		{
			if (!CheckSelected())
				return;
			if (!PrepareConnectionAndTransaction())
			{
				ClearConnectionAndTransaction();
				return;
			}

			// On a version mismatch, both transactions are rolled back before any name row is
			// inserted.
			if (!Tool.OleDbTool.CheckGYSLibSameVersion(conSrc, tranSrc, conDes, tranDes))
			{
				ClearConnectionAndTransaction();
				MessageBox.Show("库版本不兼容，不能拷贝");
				return;
			}
			try
			{
				if (radioButtonNew.Checked)
				{
					OleDbCommand command = new OleDbCommand(@"insert into 工程向导名称表 (工程向导名称) values(?)", conDes, tranDes);
					command.Parameters.AddWithValue("@工程向导名称", textBoxNewName.Text);
					command.ExecuteNonQuery();
					idDes = Tool.OleDbTool.LatestID("工程向导名称表", conDes, tranDes);
				}
				// Unlike the other copies, the wizard copy is not given the progress bar.
				if (!ImportNewGuid.CopyGuid(conDes, conSrc, idDes, idSrc, tranDes, tranSrc))
					throw new Exception("拷贝向导库失败");
			}
			catch (Exception er)
			{
				ClearConnectionAndTransaction();
				MessageBox.Show("拷贝向导库失败\n" + er.Message);
				return;
			}
			FinishConnectionAndTransaction();
			FreshDesBankList();
			MessageBox.Show("导入完成");
		}

		//导入按键的处理函数
		private void button3_Click(object sender, System.EventArgs e)
		{
			// The cursor is restored in finally, so it comes back even if the dispatched import
			// throws.
			Cursor oldCursor = this.Cursor;
			this.Cursor = Cursors.WaitCursor;
			button3.Enabled=false;
			try
			{
				// Exactly one Import method runs. If no kind is checked, nothing happens, and the
				// button is still disabled afterwards.
				if (radioButtonRation.Checked)
					ImportRationBank();
				else if (radioButtonAppliance.Checked)
					ImportApplianceBank();
				else if (radioButtonFee.Checked)
					ImportFeeBank();
				else if (radioButtonGuid.Checked)
					ImportGuidBank();
				else if (radioButtonMachine.Checked)
					ImportMachineBank();
				else if (radioButtonMaterial.Checked)
					ImportMaterialBank();
			}
			catch (Exception) { }
			finally
			{
				// The empty catch above swallows anything that escapes an Import method, such as a
				// commit failure, so the user sees no message for it.
				this.Cursor = oldCursor;
				// The button stays disabled after an import. Only a later selection change
				// re-enables it, through FreshDestination.
				button3.Enabled=false;
			}

			// Clearing the selections raises SelectedIndexChanged, so FreshDestination runs again
			// with nothing selected.
			listViewDesBank.SelectedItems.Clear();//清除选择
			// The source list is cleared last, so the final FreshDestination pass sees neither
			// list selected.
			listViewSrcBank.SelectedItems.Clear();
		}
		#endregion
		#endregion

		#region 结构修改的操作
		/// <summary>
		/// Switching between overwrite and new raises this on both buttons, but FreshDestination
		/// only reads current state, so running it twice gives the same result.
		/// </summary>
		private void radioButtonOverride_CheckedChanged(object sender, System.EventArgs e)
		{
			FreshDestination();        
		}

		private void radioButtonNew_CheckedChanged(object sender, System.EventArgs e)
		{
			FreshDestination();
		}

		/// <summary>
		/// This only sets enabled states and does no database work, so it is cheap to call on every
		/// selection and mode event.
		/// </summary>
		private void FreshDestination()
		{
			if (radioButtonNew.Checked)
			{
				// Disabling the list does not clear its selection. CheckSelected ignores that
				// selection in new mode anyway.
				listViewDesBank.Enabled = false;
				textBoxNewName.Enabled = true;
				// New-library mode needs only a source selection; overwrite mode needs both.
				button3.Enabled = listViewSrcBank.SelectedIndices.Count > 0;
			}
			else
			{
				listViewDesBank.Enabled = true;
				textBoxNewName.Enabled = false;
				// For example, with a source selected but no destination, overwrite mode gives
				// false while new mode gives true.
				button3.Enabled = listViewDesBank.SelectedIndices.Count > 0 && listViewSrcBank.SelectedIndices.Count > 0;
			}
		}
		#endregion

		#region 导入来向改变
		/// <summary>
		/// Switching source mode always empties the source list. Only file mode reloads it
		/// automatically, and only once a path has been chosen; server mode waits for the link
		/// button.
		/// </summary>
		void SrcChange()
		{
			listViewSrcBank.Items.Clear();
			groupBoxFromFile.Enabled = radioButtonFromFile.Checked;
			// The two source groups are kept mutually exclusive, so only the controls of the
			// active mode can be edited.
			groupBoxFromServer.Enabled = !groupBoxFromFile.Enabled;
			if (groupBoxFromFile.Enabled && textBoxLibPath.Text.Length > 0)
			{
				FreshSrcBankList();
			}
		}
		private void radioButtonFromFile_CheckedChanged(object sender, EventArgs e)
		{
			SrcChange();
		}

		private void radioButtonFromServer_CheckedChanged(object sender, EventArgs e)
		{
			SrcChange();
		}
		#endregion

		/// <summary>
		/// This is the only path that fills the source list in server mode. It validates the inputs
		/// and then connects with the trimmed texts.
		/// </summary>
		private void buttonLinkServer_Click(object sender, EventArgs e)
		{
			// Server name and user name are required, but an empty password is accepted.
			if(textBoxServerName.Text.Trim().Length==0)
			{
				MessageBox.Show("请输入服务器名称,可以是机器名也可以是IP地址!");
				return;
			}
			if(textBoxUserName.Text.Trim().Length==0)
			{
				MessageBox.Show("请输入服务器SQLServer的有效用户名称!");
				return;
			}
			// Passing true lets GetSrcConnection actually open the server connection. A connection
			// or read failure shows a message and leaves the list empty.
			FreshSrcBankList(true);
		}
	}
}
