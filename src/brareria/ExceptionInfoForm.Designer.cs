namespace brareria
{
	partial class ExceptionInfoForm
	{
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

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

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.label11 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.label15 = new System.Windows.Forms.Label();
			this.label16 = new System.Windows.Forms.Label();
			this.button_OK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(12, 12);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(72, 20);
			this.label11.TabIndex = 0;
			this.label11.Text = "错误号：";
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(88, 12);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(300, 20);
			this.label12.TabIndex = 1;
			// 
			// label13
			// 
			this.label13.Location = new System.Drawing.Point(12, 36);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(72, 20);
			this.label13.TabIndex = 2;
			this.label13.Text = "错误描述：";
			// 
			// label14
			// 
			this.label14.Location = new System.Drawing.Point(88, 36);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(300, 40);
			this.label14.TabIndex = 3;
			// 
			// label15
			// 
			this.label15.Location = new System.Drawing.Point(12, 80);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(72, 20);
			this.label15.TabIndex = 4;
			this.label15.Text = "系统信息：";
			// 
			// label16
			// 
			this.label16.Location = new System.Drawing.Point(88, 80);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(300, 80);
			this.label16.TabIndex = 5;
			// 
			// button_OK
			// 
			this.button_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.button_OK.Location = new System.Drawing.Point(312, 168);
			this.button_OK.Name = "button_OK";
			this.button_OK.Size = new System.Drawing.Size(76, 24);
			this.button_OK.TabIndex = 6;
			this.button_OK.Text = "确定";
			// 
			// ExceptionInfoForm
			// 
			this.AcceptButton = this.button_OK;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.CancelButton = this.button_OK;
			this.ClientSize = new System.Drawing.Size(400, 204);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.button_OK,
																		  this.label16,
																		  this.label15,
																		  this.label14,
																		  this.label13,
																		  this.label12,
																		  this.label11});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ExceptionInfoForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);

		}
		#endregion

		private System.Windows.Forms.Label label11;
		public System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label13;
		public System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label label15;
		public System.Windows.Forms.Label label16;
		private System.Windows.Forms.Button button_OK;
	}
}
