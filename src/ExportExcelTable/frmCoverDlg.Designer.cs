namespace ExportExcelTable
{
	partial class frmCoverDlg
	{
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.DataGrid dataGridMain;
		private System.Windows.Forms.DataGridTableStyle dataGridTableStyle1;
		private System.Windows.Forms.DataGridTextBoxColumn 名称;
		private System.Windows.Forms.DataGridTextBoxColumn 新文字;
		private System.Windows.Forms.Button btnExportWord;
		private System.Windows.Forms.Button btnQuit;
		private System.Windows.Forms.SaveFileDialog saveFileDialog_Out;

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.dataGridMain = new System.Windows.Forms.DataGrid();
			this.dataGridTableStyle1 = new System.Windows.Forms.DataGridTableStyle();
			this.名称 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.新文字 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.btnExportWord = new System.Windows.Forms.Button();
			this.btnQuit = new System.Windows.Forms.Button();
			this.saveFileDialog_Out = new System.Windows.Forms.SaveFileDialog();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridMain)).BeginInit();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox1.Controls.Add(this.dataGridMain);
			this.groupBox1.Location = new System.Drawing.Point(4, 4);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(452, 252);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			// 
			// dataGridMain
			// 
			this.dataGridMain.AllowSorting = false;
			this.dataGridMain.CaptionText = "封面内容:";
			this.dataGridMain.DataMember = "";
			this.dataGridMain.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGridMain.Location = new System.Drawing.Point(8, 20);
			this.dataGridMain.Name = "dataGridMain";
			this.dataGridMain.RowHeaderWidth = 15;
			this.dataGridMain.Size = new System.Drawing.Size(436, 224);
			this.dataGridMain.TabIndex = 0;
			this.dataGridMain.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
			this.dataGridTableStyle1});
			// 
			// dataGridTableStyle1
			// 
			this.dataGridTableStyle1.AllowSorting = false;
			this.dataGridTableStyle1.DataGrid = this.dataGridMain;
			this.dataGridTableStyle1.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
			this.名称,
			this.新文字});
			this.dataGridTableStyle1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGridTableStyle1.MappingName = "TAB";
			// 
			// 名称
			// 
			this.名称.Format = "";
			this.名称.FormatInfo = null;
			this.名称.HeaderText = "项目";
			this.名称.MappingName = "名称";
			this.名称.ReadOnly = true;
			this.名称.Width = 120;
			// 
			// 新文字
			// 
			this.新文字.Format = "";
			this.新文字.FormatInfo = null;
			this.新文字.HeaderText = "内容";
			this.新文字.MappingName = "替换后文字";
			this.新文字.Width = 280;
			// 
			// btnExportWord
			// 
			this.btnExportWord.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnExportWord.Location = new System.Drawing.Point(8, 264);
			this.btnExportWord.Name = "btnExportWord";
			this.btnExportWord.Size = new System.Drawing.Size(124, 28);
			this.btnExportWord.TabIndex = 1;
			this.btnExportWord.Text = "输出成 Word 文档";
			this.btnExportWord.Click += new System.EventHandler(this.btnExportWord_Click);
			// 
			// btnQuit
			// 
			this.btnQuit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnQuit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnQuit.Location = new System.Drawing.Point(381, 264);
			this.btnQuit.Name = "btnQuit";
			this.btnQuit.Size = new System.Drawing.Size(75, 28);
			this.btnQuit.TabIndex = 2;
			this.btnQuit.Text = "退出(&X)";
			// 
			// saveFileDialog_Out
			// 
			this.saveFileDialog_Out.DefaultExt = "doc";
			this.saveFileDialog_Out.Filter = "Microsoft Word 文档 (*.doc)|*.doc";
			this.saveFileDialog_Out.RestoreDirectory = true;
			// 
			// frmCoverDlg
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.CancelButton = this.btnQuit;
			this.ClientSize = new System.Drawing.Size(460, 300);
			this.Controls.Add(this.btnQuit);
			this.Controls.Add(this.btnExportWord);
			this.Controls.Add(this.groupBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmCoverDlg";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "封面";
			this.Load += new System.EventHandler(this.frmCoverDlg_Load);
			this.groupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dataGridMain)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
