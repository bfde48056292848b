namespace brareria
{
	public partial class Dlg_ImportOldRationLib
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textBoxPath;
		private System.Windows.Forms.Button buttonBrowse;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox textBoxName;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.CheckBox checkBoxRation;
		private System.Windows.Forms.CheckBox checkBoxMaterial;
		private System.Windows.Forms.CheckBox checkBoxMachine;
		private System.Windows.Forms.CheckBox checkBoxDevice;
		private System.Windows.Forms.ProgressBar progressBar1;
		private System.Windows.Forms.Button buttonImport;
		private System.Windows.Forms.Button buttonQuit;
		private System.ComponentModel.Container components = null;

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

		#region Windows 窗体设计器生成的代码
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.textBoxPath = new System.Windows.Forms.TextBox();
			this.buttonBrowse = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.textBoxName = new System.Windows.Forms.TextBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.checkBoxRation = new System.Windows.Forms.CheckBox();
			this.checkBoxMaterial = new System.Windows.Forms.CheckBox();
			this.checkBoxMachine = new System.Windows.Forms.CheckBox();
			this.checkBoxDevice = new System.Windows.Forms.CheckBox();
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.buttonImport = new System.Windows.Forms.Button();
			this.buttonQuit = new System.Windows.Forms.Button();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 12);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(88, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "3.0版库目录:";
			// 
			// textBoxPath
			// 
			this.textBoxPath.Location = new System.Drawing.Point(96, 8);
			this.textBoxPath.Name = "textBoxPath";
			this.textBoxPath.Size = new System.Drawing.Size(232, 21);
			this.textBoxPath.TabIndex = 1;
			this.textBoxPath.Text = "";
			// 
			// buttonBrowse
			// 
			this.buttonBrowse.Location = new System.Drawing.Point(336, 7);
			this.buttonBrowse.Name = "buttonBrowse";
			this.buttonBrowse.Size = new System.Drawing.Size(48, 23);
			this.buttonBrowse.TabIndex = 2;
			this.buttonBrowse.Text = "...";
			this.buttonBrowse.Click += new System.EventHandler(this.buttonBrowse_Click);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 44);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(88, 16);
			this.label2.TabIndex = 3;
			this.label2.Text = "库名称:";
			// 
			// textBoxName
			// 
			this.textBoxName.Location = new System.Drawing.Point(96, 40);
			this.textBoxName.Name = "textBoxName";
			this.textBoxName.Size = new System.Drawing.Size(288, 21);
			this.textBoxName.TabIndex = 4;
			this.textBoxName.Text = "";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.checkBoxDevice,
																					this.checkBoxMachine,
																					this.checkBoxMaterial,
																					this.checkBoxRation});
			this.groupBox1.Location = new System.Drawing.Point(8, 72);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(376, 52);
			this.groupBox1.TabIndex = 5;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "导入的库";
			// 
			// checkBoxRation
			// 
			this.checkBoxRation.Checked = true;
			this.checkBoxRation.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxRation.Location = new System.Drawing.Point(16, 22);
			this.checkBoxRation.Name = "checkBoxRation";
			this.checkBoxRation.Size = new System.Drawing.Size(80, 20);
			this.checkBoxRation.TabIndex = 0;
			this.checkBoxRation.Text = "定额库";
			// 
			// checkBoxMaterial
			// 
			this.checkBoxMaterial.Checked = true;
			this.checkBoxMaterial.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxMaterial.Location = new System.Drawing.Point(104, 22);
			this.checkBoxMaterial.Name = "checkBoxMaterial";
			this.checkBoxMaterial.Size = new System.Drawing.Size(80, 20);
			this.checkBoxMaterial.TabIndex = 1;
			this.checkBoxMaterial.Text = "材料库";
			// 
			// checkBoxMachine
			// 
			this.checkBoxMachine.Checked = true;
			this.checkBoxMachine.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxMachine.Location = new System.Drawing.Point(192, 22);
			this.checkBoxMachine.Name = "checkBoxMachine";
			this.checkBoxMachine.Size = new System.Drawing.Size(80, 20);
			this.checkBoxMachine.TabIndex = 2;
			this.checkBoxMachine.Text = "机械库";
			// 
			// checkBoxDevice
			// 
			this.checkBoxDevice.Checked = true;
			this.checkBoxDevice.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxDevice.Location = new System.Drawing.Point(280, 22);
			this.checkBoxDevice.Name = "checkBoxDevice";
			this.checkBoxDevice.Size = new System.Drawing.Size(80, 20);
			this.checkBoxDevice.TabIndex = 3;
			this.checkBoxDevice.Text = "设备库";
			// 
			// progressBar1
			// 
			this.progressBar1.Location = new System.Drawing.Point(8, 132);
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new System.Drawing.Size(376, 16);
			this.progressBar1.TabIndex = 6;
			// 
			// buttonImport
			// 
			this.buttonImport.Location = new System.Drawing.Point(216, 156);
			this.buttonImport.Name = "buttonImport";
			this.buttonImport.Size = new System.Drawing.Size(80, 24);
			this.buttonImport.TabIndex = 7;
			this.buttonImport.Text = "导入(&I)";
			this.buttonImport.Click += new System.EventHandler(this.buttonImport_Click);
			// 
			// buttonQuit
			// 
			this.buttonQuit.Location = new System.Drawing.Point(304, 156);
			this.buttonQuit.Name = "buttonQuit";
			this.buttonQuit.Size = new System.Drawing.Size(80, 24);
			this.buttonQuit.TabIndex = 8;
			this.buttonQuit.Text = "退出(&X)";
			this.buttonQuit.Click += new System.EventHandler(this.buttonQuit_Click);
			// 
			// Dlg_ImportOldRationLib
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.CancelButton = this.buttonQuit;
			this.ClientSize = new System.Drawing.Size(392, 188);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.buttonQuit,
																		  this.buttonImport,
																		  this.progressBar1,
																		  this.groupBox1,
																		  this.textBoxName,
																		  this.label2,
																		  this.buttonBrowse,
																		  this.textBoxPath,
																		  this.label1});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Dlg_ImportOldRationLib";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "导入3.0版库文件";
			this.Load += new System.EventHandler(this.Dlg_ImportOldRationLib_Load);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
