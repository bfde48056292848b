namespace brareria
{
	partial class frmChangeDefaultValue
	{
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		public System.Windows.Forms.Label lblDesc;
		public System.Windows.Forms.NumericUpDown m_numValue;
		private System.Windows.Forms.Label lblValue;
		private System.Windows.Forms.Label lblRange;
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
			this.lblDesc = new System.Windows.Forms.Label();
			this.lblValue = new System.Windows.Forms.Label();
			this.m_numValue = new System.Windows.Forms.NumericUpDown();
			this.lblRange = new System.Windows.Forms.Label();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.m_numValue)).BeginInit();
			this.SuspendLayout();
			// 
			// lblDesc
			// 
			this.lblDesc.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblDesc.Location = new System.Drawing.Point(12, 12);
			this.lblDesc.Name = "lblDesc";
			this.lblDesc.Size = new System.Drawing.Size(416, 40);
			this.lblDesc.TabIndex = 0;
			this.lblDesc.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblValue
			// 
			this.lblValue.Location = new System.Drawing.Point(12, 66);
			this.lblValue.Name = "lblValue";
			this.lblValue.Size = new System.Drawing.Size(68, 20);
			this.lblValue.TabIndex = 1;
			this.lblValue.Text = "默认费率：";
			this.lblValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_numValue
			// 
			this.m_numValue.DecimalPlaces = 4;
			this.m_numValue.Increment = new decimal(new int[] {1, 0, 0, 262144});
			this.m_numValue.Location = new System.Drawing.Point(84, 66);
			this.m_numValue.Maximum = new decimal(new int[] {1, 0, 0, 0});
			this.m_numValue.Name = "m_numValue";
			this.m_numValue.Size = new System.Drawing.Size(120, 21);
			this.m_numValue.TabIndex = 2;
			// 
			// lblRange
			// 
			this.lblRange.Location = new System.Drawing.Point(216, 66);
			this.lblRange.Name = "lblRange";
			this.lblRange.Size = new System.Drawing.Size(212, 20);
			this.lblRange.TabIndex = 3;
			this.lblRange.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(272, 104);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 25);
			this.btnOK.TabIndex = 4;
			this.btnOK.Text = "确定(&O)";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(353, 104);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 25);
			this.btnCancel.TabIndex = 5;
			this.btnCancel.Text = "取消(&C)";
			// 
			// frmChangeDefaultValue
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(440, 141);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.lblRange);
			this.Controls.Add(this.m_numValue);
			this.Controls.Add(this.lblValue);
			this.Controls.Add(this.lblDesc);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmChangeDefaultValue";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "修改默认费率";
			this.Load += new System.EventHandler(this.frmChangeDefaultValue_Load);
			((System.ComponentModel.ISupportInitialize)(this.m_numValue)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
