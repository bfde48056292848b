namespace brareria.ZennoTo
{
	internal partial class Tab4CopyMoveForm
	{
		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.buttonOK = new System.Windows.Forms.Button();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.buttonCancel = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.radioButtonMove = new System.Windows.Forms.RadioButton();
			this.radioButtonCopy = new System.Windows.Forms.RadioButton();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.listBoxSection = new System.Windows.Forms.ListBox();
			this.groupBox1.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.buttonOK.ImageList = this.imageList1;
			this.buttonOK.Location = new System.Drawing.Point(92, 252);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(80, 24);
			this.buttonOK.TabIndex = 3;
			this.buttonOK.Text = "确定(&O)";
			// 
			// imageList1
			// 
			this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.buttonCancel.ImageList = this.imageList1;
			this.buttonCancel.Location = new System.Drawing.Point(184, 252);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(80, 24);
			this.buttonCancel.TabIndex = 4;
			this.buttonCancel.Text = "取消(&C)";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.radioButtonMove,
																					this.radioButtonCopy});
			this.groupBox1.Location = new System.Drawing.Point(8, 4);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(128, 72);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "操作";
			// 
			// radioButtonMove
			// 
			this.radioButtonMove.Checked = true;
			this.radioButtonMove.Location = new System.Drawing.Point(16, 20);
			this.radioButtonMove.Name = "radioButtonMove";
			this.radioButtonMove.Size = new System.Drawing.Size(96, 20);
			this.radioButtonMove.TabIndex = 0;
			this.radioButtonMove.TabStop = true;
			this.radioButtonMove.Text = "移动";
			// 
			// radioButtonCopy
			// 
			this.radioButtonCopy.Location = new System.Drawing.Point(16, 44);
			this.radioButtonCopy.Name = "radioButtonCopy";
			this.radioButtonCopy.Size = new System.Drawing.Size(96, 20);
			this.radioButtonCopy.TabIndex = 1;
			this.radioButtonCopy.Text = "复制";
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.listBoxSection});
			this.groupBox3.Location = new System.Drawing.Point(144, 4);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(212, 236);
			this.groupBox3.TabIndex = 2;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "目的段";
			// 
			// listBoxSection
			// 
			this.listBoxSection.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listBoxSection.ItemHeight = 12;
			this.listBoxSection.Name = "listBoxSection";
			this.listBoxSection.TabIndex = 0;
			// 
			// Tab4CopyMoveForm
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(364, 284);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.groupBox3,
																						  this.groupBox1,
																		  this.buttonCancel,
																		  this.buttonOK});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Tab4CopyMoveForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "移动或复制材料行";
			this.Load += new System.EventHandler(this.Tab4CopyMoveForm_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
