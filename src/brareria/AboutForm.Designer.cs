namespace brareria
{
	partial class AboutForm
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
			this.label_SoftName = new System.Windows.Forms.Label();
			this.label_Version = new System.Windows.Forms.Label();
			this.label_Copyright = new System.Windows.Forms.Label();
			this.button_OK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label_SoftName
			// 
			this.label_SoftName.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
			this.label_SoftName.Location = new System.Drawing.Point(16, 16);
			this.label_SoftName.Name = "label_SoftName";
			this.label_SoftName.Size = new System.Drawing.Size(312, 24);
			this.label_SoftName.TabIndex = 0;
			// 
			// label_Version
			// 
			this.label_Version.Location = new System.Drawing.Point(16, 48);
			this.label_Version.Name = "label_Version";
			this.label_Version.Size = new System.Drawing.Size(312, 20);
			this.label_Version.TabIndex = 1;
			// 
			// label_Copyright
			// 
			this.label_Copyright.Location = new System.Drawing.Point(16, 72);
			this.label_Copyright.Name = "label_Copyright";
			this.label_Copyright.Size = new System.Drawing.Size(312, 20);
			this.label_Copyright.TabIndex = 2;
			// 
			// button_OK
			// 
			this.button_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.button_OK.Location = new System.Drawing.Point(252, 104);
			this.button_OK.Name = "button_OK";
			this.button_OK.Size = new System.Drawing.Size(76, 24);
			this.button_OK.TabIndex = 3;
			this.button_OK.Text = "确定";
			// 
			// AboutForm
			// 
			this.AcceptButton = this.button_OK;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.CancelButton = this.button_OK;
			this.ClientSize = new System.Drawing.Size(344, 140);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.button_OK,
																		  this.label_Copyright,
																		  this.label_Version,
																		  this.label_SoftName});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AboutForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);

		}
		#endregion

		private System.Windows.Forms.Label label_SoftName;
		private System.Windows.Forms.Label label_Version;
		private System.Windows.Forms.Label label_Copyright;
		private System.Windows.Forms.Button button_OK;
	}
}
