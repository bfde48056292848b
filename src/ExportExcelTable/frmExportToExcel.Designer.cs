namespace ExportExcelTable
{
	partial class frmExportToExcel
	{
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		public System.Windows.Forms.ListView listMain;
		private System.Windows.Forms.ColumnHeader columnName;
		private System.Windows.Forms.ColumnHeader columnState;
		public System.Windows.Forms.CheckBox checkBoxBaseInfo;
		public System.Windows.Forms.CheckBox chkOutTableData;
		private System.Windows.Forms.CheckBox chk竖表;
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
			this.checkBoxBaseInfo = new System.Windows.Forms.CheckBox();
			this.chkOutTableData = new System.Windows.Forms.CheckBox();
			this.chk竖表 = new System.Windows.Forms.CheckBox();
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
			// checkBoxBaseInfo
			// 
			this.checkBoxBaseInfo.Checked = true;
			this.checkBoxBaseInfo.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxBaseInfo.Location = new System.Drawing.Point(352, 8);
			this.checkBoxBaseInfo.Name = "checkBoxBaseInfo";
			this.checkBoxBaseInfo.Size = new System.Drawing.Size(160, 20);
			this.checkBoxBaseInfo.TabIndex = 1;
			this.checkBoxBaseInfo.Text = "输出公共信息";
			// 
			// chkOutTableData
			// 
			this.chkOutTableData.Checked = true;
			this.chkOutTableData.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkOutTableData.Location = new System.Drawing.Point(352, 32);
			this.chkOutTableData.Name = "chkOutTableData";
			this.chkOutTableData.Size = new System.Drawing.Size(160, 20);
			this.chkOutTableData.TabIndex = 2;
			this.chkOutTableData.Text = "输出表格数据";
			// 
			// chk竖表
			// 
			this.chk竖表.Location = new System.Drawing.Point(352, 56);
			this.chk竖表.Name = "chk竖表";
			this.chk竖表.Size = new System.Drawing.Size(160, 20);
			this.chk竖表.TabIndex = 3;
			this.chk竖表.Text = "竖表格式";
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
			this.saveFileDialog1.DefaultExt = "xls";
			this.saveFileDialog1.Filter = "Microsoft Excel 文件 (*.xls)|*.xls";
			this.saveFileDialog1.RestoreDirectory = true;
			// 
			// frmExportToExcel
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
			this.Controls.Add(this.chk竖表);
			this.Controls.Add(this.chkOutTableData);
			this.Controls.Add(this.checkBoxBaseInfo);
			this.Controls.Add(this.listMain);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmExportToExcel";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "单项工程转 EXCEL";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
