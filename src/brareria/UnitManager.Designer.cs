using System;
using System.Drawing;
using System.Windows.Forms;

namespace brareria
{
	public partial class UnitManager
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
			this.unitControl定额 = new UnitControl();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.unitControl材料 = new UnitControl();
			this.tabPage3 = new System.Windows.Forms.TabPage();
			this.unitControl设备 = new UnitControl();
			this.label1 = new System.Windows.Forms.Label();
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
			this.tabControl1.Size = new System.Drawing.Size(504, 272);
			this.tabControl1.TabIndex = 0;
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.AddRange(new System.Windows.Forms.Control[] {
																				   this.unitControl定额});
			this.tabPage1.Location = new System.Drawing.Point(4, 21);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Size = new System.Drawing.Size(496, 247);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "定额单位";
			// 
			// unitControl定额
			// 
			this.unitControl定额.Dock = System.Windows.Forms.DockStyle.Fill;
			this.unitControl定额.Name = "unitControl定额";
			this.unitControl定额.Size = new System.Drawing.Size(496, 247);
			this.unitControl定额.TabIndex = 0;
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.AddRange(new System.Windows.Forms.Control[] {
																				   this.unitControl材料});
			this.tabPage2.Location = new System.Drawing.Point(4, 21);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Size = new System.Drawing.Size(496, 247);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "材料单位";
			// 
			// unitControl材料
			// 
			this.unitControl材料.Dock = System.Windows.Forms.DockStyle.Fill;
			this.unitControl材料.Name = "unitControl材料";
			this.unitControl材料.Size = new System.Drawing.Size(496, 247);
			this.unitControl材料.TabIndex = 0;
			// 
			// tabPage3
			// 
			this.tabPage3.Controls.AddRange(new System.Windows.Forms.Control[] {
																				   this.unitControl设备});
			this.tabPage3.Location = new System.Drawing.Point(4, 21);
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.Size = new System.Drawing.Size(496, 247);
			this.tabPage3.TabIndex = 2;
			this.tabPage3.Text = "设备单位";
			// 
			// unitControl设备
			// 
			this.unitControl设备.Dock = System.Windows.Forms.DockStyle.Fill;
			this.unitControl设备.Name = "unitControl设备";
			this.unitControl设备.Size = new System.Drawing.Size(496, 247);
			this.unitControl设备.TabIndex = 0;
			// 
			// label1
			// 
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.label1.Location = new System.Drawing.Point(8, 288);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(320, 32);
			this.label1.TabIndex = 1;
			this.label1.Text = "取舍方法: 0-进一法, 1-四舍五入, 2-直接取整。在列标题上单击右键可成批设置选中行。";
			// 
			// button_Save
			// 
			this.button_Save.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button_Save.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.button_Save.Location = new System.Drawing.Point(344, 292);
			this.button_Save.Name = "button_Save";
			this.button_Save.Size = new System.Drawing.Size(80, 24);
			this.button_Save.TabIndex = 2;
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
			this.button_Exit.Location = new System.Drawing.Point(432, 292);
			this.button_Exit.Name = "button_Exit";
			this.button_Exit.Size = new System.Drawing.Size(80, 24);
			this.button_Exit.TabIndex = 3;
			this.button_Exit.Text = "退出(&X)";
			this.button_Exit.Click += new System.EventHandler(this.button_Exit_Click);
			// 
			// UnitManager
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(520, 328);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.button_Exit,
																		  this.button_Save,
																		  this.label1,
																		  this.tabControl1});
			this.MinimizeBox = false;
			this.Name = "UnitManager";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "计量单位管理";
			this.Load += new System.EventHandler(this.UnitManager_Load);
			this.tabControl1.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.tabPage2.ResumeLayout(false);
			this.tabPage3.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
