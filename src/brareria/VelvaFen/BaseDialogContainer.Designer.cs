namespace brareria.VelvaFen
{
	partial class BaseDialogContainer
	{
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		public System.Windows.Forms.TabControl tabControl_Base;
		private System.Windows.Forms.Panel panel_Buttons;
		private System.Windows.Forms.Button button_OK;
		private System.Windows.Forms.Button button_Cancel;
		private System.Windows.Forms.Button button_Apply;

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
			this.tabControl_Base = new System.Windows.Forms.TabControl();
			this.panel_Buttons = new System.Windows.Forms.Panel();
			this.button_OK = new System.Windows.Forms.Button();
			this.button_Cancel = new System.Windows.Forms.Button();
			this.button_Apply = new System.Windows.Forms.Button();
			this.panel_Buttons.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControl_Base
			// 
			this.tabControl_Base.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl_Base.Location = new System.Drawing.Point(0, 0);
			this.tabControl_Base.Name = "tabControl_Base";
			this.tabControl_Base.SelectedIndex = 0;
			this.tabControl_Base.Size = new System.Drawing.Size(692, 509);
			this.tabControl_Base.TabIndex = 0;
			this.tabControl_Base.SelectedIndexChanged += new System.EventHandler(this.tabControl_Base_SelectedIndexChanged);
			// 
			// panel_Buttons
			// 
			this.panel_Buttons.Controls.Add(this.button_OK);
			this.panel_Buttons.Controls.Add(this.button_Cancel);
			this.panel_Buttons.Controls.Add(this.button_Apply);
			this.panel_Buttons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel_Buttons.Location = new System.Drawing.Point(0, 509);
			this.panel_Buttons.Name = "panel_Buttons";
			this.panel_Buttons.Size = new System.Drawing.Size(692, 40);
			this.panel_Buttons.TabIndex = 1;
			// 
			// button_OK
			// 
			this.button_OK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button_OK.Location = new System.Drawing.Point(436, 9);
			this.button_OK.Name = "button_OK";
			this.button_OK.Size = new System.Drawing.Size(75, 23);
			this.button_OK.TabIndex = 0;
			this.button_OK.Text = "确定";
			this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
			// 
			// button_Cancel
			// 
			this.button_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button_Cancel.Location = new System.Drawing.Point(520, 9);
			this.button_Cancel.Name = "button_Cancel";
			this.button_Cancel.Size = new System.Drawing.Size(75, 23);
			this.button_Cancel.TabIndex = 1;
			this.button_Cancel.Text = "取消";
			this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
			// 
			// button_Apply
			// 
			this.button_Apply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button_Apply.Location = new System.Drawing.Point(604, 9);
			this.button_Apply.Name = "button_Apply";
			this.button_Apply.Size = new System.Drawing.Size(75, 23);
			this.button_Apply.TabIndex = 2;
			this.button_Apply.Text = "应用(&A)";
			this.button_Apply.Click += new System.EventHandler(this.button_Apply_Click);
			// 
			// BaseDialogContainer
			// 
			this.AcceptButton = this.button_OK;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.CancelButton = this.button_Cancel;
			this.ClientSize = new System.Drawing.Size(692, 549);
			this.Controls.Add(this.tabControl_Base);
			this.Controls.Add(this.panel_Buttons);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "BaseDialogContainer";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.panel_Buttons.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
