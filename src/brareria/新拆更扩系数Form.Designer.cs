namespace brareria
{
	public partial class 新拆更扩系数Form
	{
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.Button buttonSave;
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
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.buttonSave = new System.Windows.Forms.Button();
			this.buttonQuit = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// tabControl1
			// 
			this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.tabControl1.Location = new System.Drawing.Point(8, 8);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(616, 360);
			this.tabControl1.TabIndex = 0;
			// 
			// buttonSave
			// 
			this.buttonSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonSave.Location = new System.Drawing.Point(456, 376);
			this.buttonSave.Name = "buttonSave";
			this.buttonSave.Size = new System.Drawing.Size(80, 24);
			this.buttonSave.TabIndex = 1;
			this.buttonSave.Text = "保存(&S)";
			this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
			// 
			// buttonQuit
			// 
			this.buttonQuit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonQuit.Location = new System.Drawing.Point(544, 376);
			this.buttonQuit.Name = "buttonQuit";
			this.buttonQuit.Size = new System.Drawing.Size(80, 24);
			this.buttonQuit.TabIndex = 2;
			this.buttonQuit.Text = "退出(&X)";
			this.buttonQuit.Click += new System.EventHandler(this.buttonQuit_Click);
			// 
			// 新拆更扩系数Form
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(632, 408);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.buttonQuit,
																		  this.buttonSave,
																		  this.tabControl1});
			this.MinimizeBox = false;
			this.Name = "新拆更扩系数Form";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "拆扩更系数维护";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.新拆更扩系数Form_Closing);
			this.Load += new System.EventHandler(this.新拆更扩系数Form_Load);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
