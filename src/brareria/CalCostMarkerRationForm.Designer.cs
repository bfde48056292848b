using System;
using System.Drawing;
using System.Windows.Forms;

namespace brareria
{
	public partial class CalCostMarkerRationForm
	{
		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.calCostMarkerRationControlPipe = new CalCostMarkerRationControl();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.calCostMarkerRationControlCable = new CalCostMarkerRationControl();
			this.tabPage3 = new System.Windows.Forms.TabPage();
			this.calCostMarkerRationControlFiber = new CalCostMarkerRationControl();
			this.button_Save = new System.Windows.Forms.Button();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.button_Exit = new System.Windows.Forms.Button();
			this.tabControl1.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.tabPage3.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControl1
			// 
			this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.tabControl1.Controls.AddRange(new System.Windows.Forms.Control[] {
																					  this.tabPage1,
																					  this.tabPage2,
																					  this.tabPage3});
			this.tabControl1.Location = new System.Drawing.Point(8, 8);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(416, 256);
			this.tabControl1.TabIndex = 0;
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.AddRange(new System.Windows.Forms.Control[] {
																				   this.calCostMarkerRationControlPipe});
			this.tabPage1.Location = new System.Drawing.Point(4, 21);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Size = new System.Drawing.Size(408, 231);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "管道";
			// 
			// calCostMarkerRationControlPipe
			// 
			this.calCostMarkerRationControlPipe.Dock = System.Windows.Forms.DockStyle.Fill;
			this.calCostMarkerRationControlPipe.Name = "calCostMarkerRationControlPipe";
			this.calCostMarkerRationControlPipe.Size = new System.Drawing.Size(408, 231);
			this.calCostMarkerRationControlPipe.TabIndex = 0;
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.AddRange(new System.Windows.Forms.Control[] {
																				   this.calCostMarkerRationControlCable});
			this.tabPage2.Location = new System.Drawing.Point(4, 21);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Size = new System.Drawing.Size(408, 231);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "电缆";
			// 
			// calCostMarkerRationControlCable
			// 
			this.calCostMarkerRationControlCable.Dock = System.Windows.Forms.DockStyle.Fill;
			this.calCostMarkerRationControlCable.Name = "calCostMarkerRationControlCable";
			this.calCostMarkerRationControlCable.Size = new System.Drawing.Size(408, 231);
			this.calCostMarkerRationControlCable.TabIndex = 0;
			// 
			// tabPage3
			// 
			this.tabPage3.Controls.AddRange(new System.Windows.Forms.Control[] {
																				   this.calCostMarkerRationControlFiber});
			this.tabPage3.Location = new System.Drawing.Point(4, 21);
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.Size = new System.Drawing.Size(408, 231);
			this.tabPage3.TabIndex = 2;
			this.tabPage3.Text = "光缆";
			// 
			// calCostMarkerRationControlFiber
			// 
			this.calCostMarkerRationControlFiber.Dock = System.Windows.Forms.DockStyle.Fill;
			this.calCostMarkerRationControlFiber.Name = "calCostMarkerRationControlFiber";
			this.calCostMarkerRationControlFiber.Size = new System.Drawing.Size(408, 231);
			this.calCostMarkerRationControlFiber.TabIndex = 0;
			// 
			// button_Save
			// 
			this.button_Save.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button_Save.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.button_Save.Location = new System.Drawing.Point(256, 272);
			this.button_Save.Name = "button_Save";
			this.button_Save.Size = new System.Drawing.Size(80, 24);
			this.button_Save.TabIndex = 1;
			this.button_Save.Text = "保存(&S)";
			this.button_Save.Click += new System.EventHandler(this.button_Save_Click);
			// 
			// imageList1
			// 
			this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// button_Exit
			// 
			this.button_Exit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button_Exit.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.button_Exit.Location = new System.Drawing.Point(344, 272);
			this.button_Exit.Name = "button_Exit";
			this.button_Exit.Size = new System.Drawing.Size(80, 24);
			this.button_Exit.TabIndex = 2;
			this.button_Exit.Text = "退出(&X)";
			this.button_Exit.Click += new System.EventHandler(this.button_Exit_Click);
			// 
			// CalCostMarkerRationForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(432, 304);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.button_Exit,
																		  this.button_Save,
																		  this.tabControl1});
			this.MinimizeBox = false;
			this.Name = "CalCostMarkerRationForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "造价指标定额范围设置";
			this.Load += new System.EventHandler(this.CalCostMarkerRationForm_Load);
			this.tabControl1.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.tabPage2.ResumeLayout(false);
			this.tabPage3.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
