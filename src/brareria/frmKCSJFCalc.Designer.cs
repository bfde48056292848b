namespace brareria
{
	partial class frmKCSJFCalc
	{
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.GroupBox groupBoxKC;
		private System.Windows.Forms.GroupBox groupBoxSJ;
		private System.Windows.Forms.Label lblKCF;
		private System.Windows.Forms.NumericUpDown numKCF;
		private System.Windows.Forms.Label lblJFE;
		private System.Windows.Forms.NumericUpDown numJFE;
		private System.Windows.Forms.Label lblComplex;
		private System.Windows.Forms.ComboBox cmbComplex;
		private System.Windows.Forms.Label lblZYXS;
		private System.Windows.Forms.NumericUpDown numZYXS;
		private System.Windows.Forms.Label lblFJXS;
		private System.Windows.Forms.NumericUpDown numFJXS;
		private System.Windows.Forms.Label lblFDFD;
		private System.Windows.Forms.NumericUpDown numFDFD;
		private System.Windows.Forms.Label lblJJ;
		private System.Windows.Forms.TextBox txtJJ;
		private System.Windows.Forms.Label lblSJF;
		private System.Windows.Forms.TextBox txtSJF;
		private System.Windows.Forms.Label lblTotal;
		private System.Windows.Forms.TextBox txtTotal;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;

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
			this.groupBoxKC = new System.Windows.Forms.GroupBox();
			this.groupBoxSJ = new System.Windows.Forms.GroupBox();
			this.lblKCF = new System.Windows.Forms.Label();
			this.numKCF = new System.Windows.Forms.NumericUpDown();
			this.lblJFE = new System.Windows.Forms.Label();
			this.numJFE = new System.Windows.Forms.NumericUpDown();
			this.lblComplex = new System.Windows.Forms.Label();
			this.cmbComplex = new System.Windows.Forms.ComboBox();
			this.lblZYXS = new System.Windows.Forms.Label();
			this.numZYXS = new System.Windows.Forms.NumericUpDown();
			this.lblFJXS = new System.Windows.Forms.Label();
			this.numFJXS = new System.Windows.Forms.NumericUpDown();
			this.lblFDFD = new System.Windows.Forms.Label();
			this.numFDFD = new System.Windows.Forms.NumericUpDown();
			this.lblJJ = new System.Windows.Forms.Label();
			this.txtJJ = new System.Windows.Forms.TextBox();
			this.lblSJF = new System.Windows.Forms.Label();
			this.txtSJF = new System.Windows.Forms.TextBox();
			this.lblTotal = new System.Windows.Forms.Label();
			this.txtTotal = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.groupBoxKC.SuspendLayout();
			this.groupBoxSJ.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numKCF)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numJFE)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numZYXS)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numFJXS)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numFDFD)).BeginInit();
			this.SuspendLayout();
			// 
			// groupBoxKC
			// 
			this.groupBoxKC.Controls.Add(this.lblKCF);
			this.groupBoxKC.Controls.Add(this.numKCF);
			this.groupBoxKC.Location = new System.Drawing.Point(8, 8);
			this.groupBoxKC.Name = "groupBoxKC";
			this.groupBoxKC.Size = new System.Drawing.Size(376, 52);
			this.groupBoxKC.TabIndex = 0;
			this.groupBoxKC.TabStop = false;
			this.groupBoxKC.Text = "勘察费";
			// 
			// lblKCF
			// 
			this.lblKCF.Location = new System.Drawing.Point(8, 20);
			this.lblKCF.Name = "lblKCF";
			this.lblKCF.Size = new System.Drawing.Size(140, 21);
			this.lblKCF.TabIndex = 0;
			this.lblKCF.Text = "勘察费(元)：";
			this.lblKCF.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// numKCF
			// 
			this.numKCF.DecimalPlaces = 2;
			this.numKCF.Location = new System.Drawing.Point(152, 20);
			this.numKCF.Maximum = new decimal(1000000000000);
			this.numKCF.Minimum = new decimal(0);
			this.numKCF.Name = "numKCF";
			this.numKCF.Size = new System.Drawing.Size(212, 21);
			this.numKCF.TabIndex = 1;
			this.numKCF.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numKCF.ThousandsSeparator = true;
			this.numKCF.Value = new decimal(0);
			this.numKCF.ValueChanged += new System.EventHandler(this.Input_Changed);
			// 
			// groupBoxSJ
			// 
			this.groupBoxSJ.Controls.Add(this.lblJFE);
			this.groupBoxSJ.Controls.Add(this.numJFE);
			this.groupBoxSJ.Controls.Add(this.lblComplex);
			this.groupBoxSJ.Controls.Add(this.cmbComplex);
			this.groupBoxSJ.Controls.Add(this.lblZYXS);
			this.groupBoxSJ.Controls.Add(this.numZYXS);
			this.groupBoxSJ.Controls.Add(this.lblFJXS);
			this.groupBoxSJ.Controls.Add(this.numFJXS);
			this.groupBoxSJ.Controls.Add(this.lblFDFD);
			this.groupBoxSJ.Controls.Add(this.numFDFD);
			this.groupBoxSJ.Controls.Add(this.lblJJ);
			this.groupBoxSJ.Controls.Add(this.txtJJ);
			this.groupBoxSJ.Controls.Add(this.lblSJF);
			this.groupBoxSJ.Controls.Add(this.txtSJF);
			this.groupBoxSJ.Location = new System.Drawing.Point(8, 66);
			this.groupBoxSJ.Name = "groupBoxSJ";
			this.groupBoxSJ.Size = new System.Drawing.Size(376, 214);
			this.groupBoxSJ.TabIndex = 1;
			this.groupBoxSJ.TabStop = false;
			this.groupBoxSJ.Text = "设计费";
			// 
			// lblJFE
			// 
			this.lblJFE.Location = new System.Drawing.Point(8, 20);
			this.lblJFE.Name = "lblJFE";
			this.lblJFE.Size = new System.Drawing.Size(140, 21);
			this.lblJFE.TabIndex = 0;
			this.lblJFE.Text = "计费额(元)：";
			this.lblJFE.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// numJFE
			// 
			this.numJFE.DecimalPlaces = 2;
			this.numJFE.Location = new System.Drawing.Point(152, 20);
			this.numJFE.Maximum = new decimal(10000000000000);
			this.numJFE.Minimum = new decimal(0);
			this.numJFE.Name = "numJFE";
			this.numJFE.Size = new System.Drawing.Size(212, 21);
			this.numJFE.TabIndex = 1;
			this.numJFE.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numJFE.ThousandsSeparator = true;
			this.numJFE.Value = new decimal(0);
			this.numJFE.ValueChanged += new System.EventHandler(this.Input_Changed);
			// 
			// lblComplex
			// 
			this.lblComplex.Location = new System.Drawing.Point(8, 47);
			this.lblComplex.Name = "lblComplex";
			this.lblComplex.Size = new System.Drawing.Size(140, 21);
			this.lblComplex.TabIndex = 2;
			this.lblComplex.Text = "工程复杂程度：";
			this.lblComplex.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// cmbComplex
			// 
			this.cmbComplex.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbComplex.Items.AddRange(new object[] {
			"一般(Ⅰ级) 0.85",
			"较复杂(Ⅱ级) 1.0",
			"复杂(Ⅲ级) 1.15"});
			this.cmbComplex.Location = new System.Drawing.Point(152, 47);
			this.cmbComplex.Name = "cmbComplex";
			this.cmbComplex.Size = new System.Drawing.Size(212, 20);
			this.cmbComplex.TabIndex = 3;
			this.cmbComplex.SelectedIndexChanged += new System.EventHandler(this.Input_Changed);
			// 
			// lblZYXS
			// 
			this.lblZYXS.Location = new System.Drawing.Point(8, 74);
			this.lblZYXS.Name = "lblZYXS";
			this.lblZYXS.Size = new System.Drawing.Size(140, 21);
			this.lblZYXS.TabIndex = 4;
			this.lblZYXS.Text = "专业调整系数：";
			this.lblZYXS.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// numZYXS
			// 
			this.numZYXS.DecimalPlaces = 2;
			this.numZYXS.Location = new System.Drawing.Point(152, 74);
			this.numZYXS.Maximum = new decimal(10);
			this.numZYXS.Minimum = new decimal(0);
			this.numZYXS.Name = "numZYXS";
			this.numZYXS.Size = new System.Drawing.Size(100, 21);
			this.numZYXS.TabIndex = 5;
			this.numZYXS.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numZYXS.ThousandsSeparator = false;
			this.numZYXS.Value = new decimal(1);
			this.numZYXS.ValueChanged += new System.EventHandler(this.Input_Changed);
			// 
			// lblFJXS
			// 
			this.lblFJXS.Location = new System.Drawing.Point(8, 101);
			this.lblFJXS.Name = "lblFJXS";
			this.lblFJXS.Size = new System.Drawing.Size(140, 21);
			this.lblFJXS.TabIndex = 6;
			this.lblFJXS.Text = "附加调整系数：";
			this.lblFJXS.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// numFJXS
			// 
			this.numFJXS.DecimalPlaces = 2;
			this.numFJXS.Location = new System.Drawing.Point(152, 101);
			this.numFJXS.Maximum = new decimal(10);
			this.numFJXS.Minimum = new decimal(0);
			this.numFJXS.Name = "numFJXS";
			this.numFJXS.Size = new System.Drawing.Size(100, 21);
			this.numFJXS.TabIndex = 7;
			this.numFJXS.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numFJXS.ThousandsSeparator = false;
			this.numFJXS.Value = new decimal(1);
			this.numFJXS.ValueChanged += new System.EventHandler(this.Input_Changed);
			// 
			// lblFDFD
			// 
			this.lblFDFD.Location = new System.Drawing.Point(8, 128);
			this.lblFDFD.Name = "lblFDFD";
			this.lblFDFD.Size = new System.Drawing.Size(140, 21);
			this.lblFDFD.TabIndex = 8;
			this.lblFDFD.Text = "浮动幅度(%)：";
			this.lblFDFD.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// numFDFD
			// 
			this.numFDFD.DecimalPlaces = 0;
			this.numFDFD.Location = new System.Drawing.Point(152, 128);
			this.numFDFD.Maximum = new decimal(20);
			this.numFDFD.Minimum = new decimal(-20);
			this.numFDFD.Name = "numFDFD";
			this.numFDFD.Size = new System.Drawing.Size(100, 21);
			this.numFDFD.TabIndex = 9;
			this.numFDFD.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numFDFD.ThousandsSeparator = false;
			this.numFDFD.Value = new decimal(0);
			this.numFDFD.ValueChanged += new System.EventHandler(this.Input_Changed);
			// 
			// lblJJ
			// 
			this.lblJJ.Location = new System.Drawing.Point(8, 155);
			this.lblJJ.Name = "lblJJ";
			this.lblJJ.Size = new System.Drawing.Size(140, 21);
			this.lblJJ.TabIndex = 10;
			this.lblJJ.Text = "工程设计收费基价(元)：";
			this.lblJJ.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtJJ
			// 
			this.txtJJ.Location = new System.Drawing.Point(152, 155);
			this.txtJJ.Name = "txtJJ";
			this.txtJJ.ReadOnly = true;
			this.txtJJ.Size = new System.Drawing.Size(212, 21);
			this.txtJJ.TabIndex = 11;
			this.txtJJ.TabStop = false;
			this.txtJJ.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// lblSJF
			// 
			this.lblSJF.Location = new System.Drawing.Point(8, 182);
			this.lblSJF.Name = "lblSJF";
			this.lblSJF.Size = new System.Drawing.Size(140, 21);
			this.lblSJF.TabIndex = 12;
			this.lblSJF.Text = "设计费(元)：";
			this.lblSJF.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtSJF
			// 
			this.txtSJF.Location = new System.Drawing.Point(152, 182);
			this.txtSJF.Name = "txtSJF";
			this.txtSJF.ReadOnly = true;
			this.txtSJF.Size = new System.Drawing.Size(212, 21);
			this.txtSJF.TabIndex = 13;
			this.txtSJF.TabStop = false;
			this.txtSJF.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// lblTotal
			// 
			this.lblTotal.Location = new System.Drawing.Point(16, 290);
			this.lblTotal.Name = "lblTotal";
			this.lblTotal.Size = new System.Drawing.Size(140, 21);
			this.lblTotal.TabIndex = 2;
			this.lblTotal.Text = "勘察设计费合计(元)：";
			this.lblTotal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtTotal
			// 
			this.txtTotal.Location = new System.Drawing.Point(160, 290);
			this.txtTotal.Name = "txtTotal";
			this.txtTotal.ReadOnly = true;
			this.txtTotal.Size = new System.Drawing.Size(212, 21);
			this.txtTotal.TabIndex = 3;
			this.txtTotal.TabStop = false;
			this.txtTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(228, 324);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 25);
			this.btnOK.TabIndex = 4;
			this.btnOK.Text = "确定(&O)";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(309, 324);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 25);
			this.btnCancel.TabIndex = 5;
			this.btnCancel.Text = "取消(&C)";
			// 
			// frmKCSJFCalc
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(392, 358);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.txtTotal);
			this.Controls.Add(this.lblTotal);
			this.Controls.Add(this.groupBoxSJ);
			this.Controls.Add(this.groupBoxKC);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmKCSJFCalc";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "勘察设计费计算";
			this.Load += new System.EventHandler(this.frmKCSJFCalc_Load);
			this.groupBoxKC.ResumeLayout(false);
			this.groupBoxSJ.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numKCF)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numJFE)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numZYXS)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numFJXS)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numFDFD)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
