namespace brareria.ZennoTo
{
	internal partial class Tab3AutoRefreshForm
	{
		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.buttonOK = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.checkBox_Machine = new System.Windows.Forms.CheckBox();
			this.checkBox_Material = new System.Windows.Forms.CheckBox();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// imageList1
			// 
			this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.buttonOK.ImageList = this.imageList1;
			this.buttonOK.Location = new System.Drawing.Point(96, 92);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(80, 24);
			this.buttonOK.TabIndex = 1;
			this.buttonOK.Text = "确定(&O)";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.checkBox_Machine);
			this.groupBox1.Controls.Add(this.checkBox_Material);
			this.groupBox1.Location = new System.Drawing.Point(8, 4);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(256, 80);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "保存时同时更新";
			// 
			// checkBox_Machine
			// 
			this.checkBox_Machine.Location = new System.Drawing.Point(16, 48);
			this.checkBox_Machine.Name = "checkBox_Machine";
			this.checkBox_Machine.Size = new System.Drawing.Size(224, 20);
			this.checkBox_Machine.TabIndex = 1;
			this.checkBox_Machine.Text = "机械数据(表三乙)";
			// 
			// checkBox_Material
			// 
			this.checkBox_Material.Location = new System.Drawing.Point(16, 22);
			this.checkBox_Material.Name = "checkBox_Material";
			this.checkBox_Material.Size = new System.Drawing.Size(224, 20);
			this.checkBox_Material.TabIndex = 0;
			this.checkBox_Material.Text = "材料数据(表四甲)";
			// 
			// Tab3AutoRefreshForm
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(272, 124);
			this.ControlBox = false;
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.buttonOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Tab3AutoRefreshForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "表三关联数据更新";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.Tab3AutoRefreshForm_Closing);
			this.Load += new System.EventHandler(this.Tab3AutoRefreshForm_Load);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
