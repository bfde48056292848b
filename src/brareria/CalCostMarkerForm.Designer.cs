using System;
using System.Drawing;
using System.Windows.Forms;

namespace brareria
{
	public sealed partial class CalCostMarkerForm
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
			this.calCostMarkerControlPipe = new CalCostMarkerControl();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.calCostMarkerControlCable = new CalCostMarkerControl();
			this.tabPage3 = new System.Windows.Forms.TabPage();
			this.calCostMarkerControlFiber = new CalCostMarkerControl();
			this.label1 = new System.Windows.Forms.Label();
			this.textEdit造价 = new DevExpress.XtraEditors.TextEdit();
			this.buttonCal = new System.Windows.Forms.Button();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.buttonSetting = new System.Windows.Forms.Button();
			this.buttonExport = new System.Windows.Forms.Button();
			this.button_Exit = new System.Windows.Forms.Button();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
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
			this.tabControl1.Size = new System.Drawing.Size(568, 280);
			this.tabControl1.TabIndex = 0;
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.AddRange(new System.Windows.Forms.Control[] {
																				   this.calCostMarkerControlPipe});
			this.tabPage1.Location = new System.Drawing.Point(4, 21);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Size = new System.Drawing.Size(560, 255);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "管道";
			// 
			// calCostMarkerControlPipe
			// 
			this.calCostMarkerControlPipe.Dock = System.Windows.Forms.DockStyle.Fill;
			this.calCostMarkerControlPipe.Name = "calCostMarkerControlPipe";
			this.calCostMarkerControlPipe.Size = new System.Drawing.Size(560, 255);
			this.calCostMarkerControlPipe.TabIndex = 0;
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.AddRange(new System.Windows.Forms.Control[] {
																				   this.calCostMarkerControlCable});
			this.tabPage2.Location = new System.Drawing.Point(4, 21);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Size = new System.Drawing.Size(560, 255);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "电缆";
			// 
			// calCostMarkerControlCable
			// 
			this.calCostMarkerControlCable.Dock = System.Windows.Forms.DockStyle.Fill;
			this.calCostMarkerControlCable.Name = "calCostMarkerControlCable";
			this.calCostMarkerControlCable.Size = new System.Drawing.Size(560, 255);
			this.calCostMarkerControlCable.TabIndex = 0;
			// 
			// tabPage3
			// 
			this.tabPage3.Controls.AddRange(new System.Windows.Forms.Control[] {
																				   this.calCostMarkerControlFiber});
			this.tabPage3.Location = new System.Drawing.Point(4, 21);
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.Size = new System.Drawing.Size(560, 255);
			this.tabPage3.TabIndex = 2;
			this.tabPage3.Text = "光缆";
			// 
			// calCostMarkerControlFiber
			// 
			this.calCostMarkerControlFiber.Dock = System.Windows.Forms.DockStyle.Fill;
			this.calCostMarkerControlFiber.Name = "calCostMarkerControlFiber";
			this.calCostMarkerControlFiber.Size = new System.Drawing.Size(560, 255);
			this.calCostMarkerControlFiber.TabIndex = 0;
			// 
			// label1
			// 
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label1.Location = new System.Drawing.Point(8, 302);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(64, 16);
			this.label1.TabIndex = 1;
			this.label1.Text = "工程造价:";
			// 
			// textEdit造价
			// 
			this.textEdit造价.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.textEdit造价.Location = new System.Drawing.Point(72, 298);
			this.textEdit造价.Name = "textEdit造价";
			this.textEdit造价.Size = new System.Drawing.Size(120, 21);
			this.textEdit造价.TabIndex = 2;
			// 
			// buttonCal
			// 
			this.buttonCal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonCal.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.buttonCal.Location = new System.Drawing.Point(232, 296);
			this.buttonCal.Name = "buttonCal";
			this.buttonCal.Size = new System.Drawing.Size(80, 24);
			this.buttonCal.TabIndex = 3;
			this.buttonCal.Text = "计算(&C)";
			this.buttonCal.Click += new System.EventHandler(this.buttonCal_Click);
			// 
			// imageList1
			// 
			this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// buttonSetting
			// 
			this.buttonSetting.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonSetting.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.buttonSetting.Location = new System.Drawing.Point(320, 296);
			this.buttonSetting.Name = "buttonSetting";
			this.buttonSetting.Size = new System.Drawing.Size(80, 24);
			this.buttonSetting.TabIndex = 4;
			this.buttonSetting.Text = "设置(&S)";
			this.buttonSetting.Click += new System.EventHandler(this.buttonSetting_Click);
			// 
			// buttonExport
			// 
			this.buttonExport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonExport.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.buttonExport.Location = new System.Drawing.Point(408, 296);
			this.buttonExport.Name = "buttonExport";
			this.buttonExport.Size = new System.Drawing.Size(80, 24);
			this.buttonExport.TabIndex = 5;
			this.buttonExport.Text = "导出(&E)";
			this.buttonExport.Click += new System.EventHandler(this.buttonExport_Click);
			// 
			// button_Exit
			// 
			this.button_Exit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button_Exit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button_Exit.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.button_Exit.Location = new System.Drawing.Point(496, 296);
			this.button_Exit.Name = "button_Exit";
			this.button_Exit.Size = new System.Drawing.Size(80, 24);
			this.button_Exit.TabIndex = 6;
			this.button_Exit.Text = "退出(&X)";
			// 
			// saveFileDialog1
			// 
			this.saveFileDialog1.DefaultExt = "xls";
			this.saveFileDialog1.Filter = "Excel文件(*.xls)|*.xls";
			this.saveFileDialog1.Title = "导出造价指标";
			// 
			// CalCostMarkerForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.CancelButton = this.button_Exit;
			this.ClientSize = new System.Drawing.Size(584, 328);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.button_Exit,
																		  this.buttonExport,
																		  this.buttonSetting,
																		  this.buttonCal,
																		  this.textEdit造价,
																		  this.label1,
																		  this.tabControl1});
			this.MinimizeBox = false;
			this.Name = "CalCostMarkerForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "计算造价指标";
			this.Closed += new System.EventHandler(this.CalCostMarkerForm_Closed);
			this.Load += new System.EventHandler(this.CalCostMarkerForm_Load);
			this.tabControl1.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.tabPage2.ResumeLayout(false);
			this.tabPage3.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
