namespace brareria.ProjGuid
{
	public partial class ProjTempEditForm
	{
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.Panel panelBottom;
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
			this.panelBottom = new System.Windows.Forms.Panel();
			this.buttonSave = new System.Windows.Forms.Button();
			this.buttonQuit = new System.Windows.Forms.Button();
			this.panelBottom.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControl1
			// 
			this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(720, 500);
			this.tabControl1.TabIndex = 0;
			// 
			// panelBottom
			// 
			this.panelBottom.Controls.AddRange(new System.Windows.Forms.Control[] {
																					  this.buttonQuit,
																					  this.buttonSave});
			this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelBottom.Location = new System.Drawing.Point(0, 500);
			this.panelBottom.Name = "panelBottom";
			this.panelBottom.Size = new System.Drawing.Size(720, 40);
			this.panelBottom.TabIndex = 1;
			// 
			// buttonSave
			// 
			this.buttonSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonSave.Location = new System.Drawing.Point(536, 8);
			this.buttonSave.Name = "buttonSave";
			this.buttonSave.Size = new System.Drawing.Size(80, 24);
			this.buttonSave.TabIndex = 0;
			this.buttonSave.Text = "保存(&S)";
			this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
			// 
			// buttonQuit
			// 
			this.buttonQuit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonQuit.Location = new System.Drawing.Point(624, 8);
			this.buttonQuit.Name = "buttonQuit";
			this.buttonQuit.Size = new System.Drawing.Size(80, 24);
			this.buttonQuit.TabIndex = 1;
			this.buttonQuit.Text = "退出(&X)";
			this.buttonQuit.Click += new System.EventHandler(this.buttonQuit_Click);
			// 
			// ProjTempEditForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(720, 540);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.tabControl1,
																		  this.panelBottom});
			this.MinimizeBox = false;
			this.Name = "ProjTempEditForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "编辑工程模板";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.ProjTempEditForm_Closing);
			this.Load += new System.EventHandler(this.ProjTempEditForm_Load);
			this.panelBottom.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
