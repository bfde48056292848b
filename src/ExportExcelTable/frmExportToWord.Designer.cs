namespace ExportExcelTable
{
	partial class frmExportToWord
	{
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		public System.Windows.Forms.ListView listMain;
		private System.Windows.Forms.ColumnHeader columnName;
		private System.Windows.Forms.ColumnHeader columnState;
		public System.Windows.Forms.CheckBox checkBoxFreeTable;
		private System.Windows.Forms.Label labelFile;
		private System.Windows.Forms.TextBox textBoxFileName;
		private System.Windows.Forms.Button btnBrowse;
		public System.Windows.Forms.ProgressBar progressBar1;
		private System.Windows.Forms.Button btnExport;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;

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
			this.listMain = new System.Windows.Forms.ListView();
			this.columnName = new System.Windows.Forms.ColumnHeader();
			this.columnState = new System.Windows.Forms.ColumnHeader();
			this.checkBoxFreeTable = new System.Windows.Forms.CheckBox();
			this.labelFile = new System.Windows.Forms.Label();
			this.textBoxFileName = new System.Windows.Forms.TextBox();
			this.btnBrowse = new System.Windows.Forms.Button();
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.btnExport = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.SuspendLayout();
			// 
			// listMain
			// 
			this.listMain.CheckBoxes = true;
			this.listMain.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.columnName,
			this.columnState});
			this.listMain.FullRowSelect = true;
			this.listMain.HideSelection = false;
			this.listMain.Location = new System.Drawing.Point(8, 8);
			this.listMain.Name = "listMain";
			this.listMain.Size = new System.Drawing.Size(336, 300);
			this.listMain.TabIndex = 0;
			this.listMain.View = System.Windows.Forms.View.Details;
			// 
			// columnName
			// 
			this.columnName.Text = "表格名称";
			this.columnName.Width = 230;
			// 
			// columnState
			// 
			this.columnState.Text = "状态";
			this.columnState.Width = 80;
			// 
			// checkBoxFreeTable
			// 
			this.checkBoxFreeTable.Location = new System.Drawing.Point(352, 8);
			this.checkBoxFreeTable.Name = "checkBoxFreeTable";
			this.checkBoxFreeTable.Size = new System.Drawing.Size(160, 20);
			this.checkBoxFreeTable.TabIndex = 1;
			this.checkBoxFreeTable.Text = "只输出空白表格";
			// 
			// labelFile
			// 
			this.labelFile.Location = new System.Drawing.Point(8, 318);
			this.labelFile.Name = "labelFile";
			this.labelFile.Size = new System.Drawing.Size(64, 21);
			this.labelFile.TabIndex = 4;
			this.labelFile.Text = "输出文件：";
			this.labelFile.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// textBoxFileName
			// 
			this.textBoxFileName.Location = new System.Drawing.Point(76, 318);
			this.textBoxFileName.Name = "textBoxFileName";
			this.textBoxFileName.Size = new System.Drawing.Size(404, 21);
			this.textBoxFileName.TabIndex = 5;
			// 
			// btnBrowse
			// 
			this.btnBrowse.Location = new System.Drawing.Point(484, 317);
			this.btnBrowse.Name = "btnBrowse";
			this.btnBrowse.Size = new System.Drawing.Size(28, 23);
			this.btnBrowse.TabIndex = 6;
			this.btnBrowse.Text = "...";
			this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
			// 
			// progressBar1
			// 
			this.progressBar1.Location = new System.Drawing.Point(8, 348);
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new System.Drawing.Size(504, 16);
			this.progressBar1.TabIndex = 7;
			// 
			// btnExport
			// 
			this.btnExport.Location = new System.Drawing.Point(356, 374);
			this.btnExport.Name = "btnExport";
			this.btnExport.Size = new System.Drawing.Size(75, 25);
			this.btnExport.TabIndex = 8;
			this.btnExport.Text = "导出(&E)";
			this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
			// 
			// btnClose
			// 
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Location = new System.Drawing.Point(437, 374);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(75, 25);
			this.btnClose.TabIndex = 9;
			this.btnClose.Text = "关闭(&X)";
			// 
			// saveFileDialog1
			// 
			this.saveFileDialog1.DefaultExt = "doc";
			this.saveFileDialog1.Filter = "Microsoft Word 文档 (*.doc)|*.doc";
			this.saveFileDialog1.RestoreDirectory = true;
			// 
			// frmExportToWord
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(520, 408);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.btnExport);
			this.Controls.Add(this.progressBar1);
			this.Controls.Add(this.btnBrowse);
			this.Controls.Add(this.textBoxFileName);
			this.Controls.Add(this.labelFile);
			this.Controls.Add(this.checkBoxFreeTable);
			this.Controls.Add(this.listMain);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmExportToWord";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "单项工程转 WORD";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
