/*
 * A settings dialog for numbering the table list. It only collects choices and does no numbering
 * itself. After OK, the caller reads prefix, suffix, mode and the apply-all flag through the
 * read-only properties. The shared radio handler disables the suffix box and the apply-all box
 * while the fixed-suffix mode is selected.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace brareria.VelvaFen
{
	/// <summary>
	/// 表格编号：给表格列表统一编号的设置。编号为 前缀+序号+后缀，序号为数字(1,2,3...)或字母(A,B,C...)；
	/// 或按固定后缀文件(表格编号.txt)编为 前缀-后缀。
	/// </summary>
	public class PrintTableIndex : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label前缀;
		private System.Windows.Forms.TextBox textBox前缀;
		private System.Windows.Forms.Label label后缀;
		private System.Windows.Forms.TextBox textBox后缀;
		private System.Windows.Forms.GroupBox groupBox编号方式;
		private System.Windows.Forms.RadioButton radioButton数字;
		private System.Windows.Forms.RadioButton radioButton字母;
		private System.Windows.Forms.RadioButton radioButton固定后缀;
		private System.Windows.Forms.CheckBox checkBox应用全部;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public PrintTableIndex()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
		}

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
			this.label前缀 = new System.Windows.Forms.Label();
			this.textBox前缀 = new System.Windows.Forms.TextBox();
			this.label后缀 = new System.Windows.Forms.Label();
			this.textBox后缀 = new System.Windows.Forms.TextBox();
			this.groupBox编号方式 = new System.Windows.Forms.GroupBox();
			this.radioButton数字 = new System.Windows.Forms.RadioButton();
			this.radioButton字母 = new System.Windows.Forms.RadioButton();
			this.radioButton固定后缀 = new System.Windows.Forms.RadioButton();
			this.checkBox应用全部 = new System.Windows.Forms.CheckBox();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.groupBox编号方式.SuspendLayout();
			this.SuspendLayout();
			// 
			// label前缀
			// 
			this.label前缀.Location = new System.Drawing.Point(12, 16);
			this.label前缀.Name = "label前缀";
			this.label前缀.Size = new System.Drawing.Size(40, 16);
			this.label前缀.TabIndex = 0;
			this.label前缀.Text = "前缀";
			// 
			// textBox前缀
			// 
			this.textBox前缀.Location = new System.Drawing.Point(56, 12);
			this.textBox前缀.Name = "textBox前缀";
			this.textBox前缀.Size = new System.Drawing.Size(88, 21);
			this.textBox前缀.TabIndex = 1;
			this.textBox前缀.Text = "";
			// 
			// label后缀
			// 
			this.label后缀.Location = new System.Drawing.Point(160, 16);
			this.label后缀.Name = "label后缀";
			this.label后缀.Size = new System.Drawing.Size(40, 16);
			this.label后缀.TabIndex = 2;
			this.label后缀.Text = "后缀";
			// 
			// textBox后缀
			// 
			this.textBox后缀.Location = new System.Drawing.Point(204, 12);
			this.textBox后缀.Name = "textBox后缀";
			this.textBox后缀.Size = new System.Drawing.Size(88, 21);
			this.textBox后缀.TabIndex = 3;
			this.textBox后缀.Text = "";
			// 
			// groupBox编号方式
			// 
			this.groupBox编号方式.Controls.AddRange(new System.Windows.Forms.Control[] {
																						   this.radioButton数字,
																						   this.radioButton字母,
																						   this.radioButton固定后缀});
			this.groupBox编号方式.Location = new System.Drawing.Point(12, 44);
			this.groupBox编号方式.Name = "groupBox编号方式";
			this.groupBox编号方式.Size = new System.Drawing.Size(280, 96);
			this.groupBox编号方式.TabIndex = 4;
			this.groupBox编号方式.TabStop = false;
			this.groupBox编号方式.Text = "编号方式";
			// 
			// radioButton数字
			// 
			this.radioButton数字.Checked = true;
			this.radioButton数字.Location = new System.Drawing.Point(16, 20);
			this.radioButton数字.Name = "radioButton数字";
			this.radioButton数字.Size = new System.Drawing.Size(240, 20);
			this.radioButton数字.TabIndex = 0;
			this.radioButton数字.TabStop = true;
			this.radioButton数字.Text = "数字编号(1,2,3...)";
			this.radioButton数字.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
			// 
			// radioButton字母
			// 
			this.radioButton字母.Location = new System.Drawing.Point(16, 44);
			this.radioButton字母.Name = "radioButton字母";
			this.radioButton字母.Size = new System.Drawing.Size(240, 20);
			this.radioButton字母.TabIndex = 1;
			this.radioButton字母.Text = "字母编号(A,B,C...)";
			this.radioButton字母.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
			// 
			// radioButton固定后缀
			// 
			this.radioButton固定后缀.Location = new System.Drawing.Point(16, 68);
			this.radioButton固定后缀.Name = "radioButton固定后缀";
			this.radioButton固定后缀.Size = new System.Drawing.Size(240, 20);
			this.radioButton固定后缀.TabIndex = 2;
			this.radioButton固定后缀.Text = "按表格编号文件中的固定后缀";
			this.radioButton固定后缀.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
			// 
			// checkBox应用全部
			// 
			this.checkBox应用全部.Location = new System.Drawing.Point(12, 148);
			this.checkBox应用全部.Name = "checkBox应用全部";
			this.checkBox应用全部.Size = new System.Drawing.Size(280, 20);
			this.checkBox应用全部.TabIndex = 5;
			this.checkBox应用全部.Text = "不打印的表格也编号";
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.buttonOK.Location = new System.Drawing.Point(124, 180);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.TabIndex = 6;
			this.buttonOK.Text = "确定(&O)";
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.buttonCancel.Location = new System.Drawing.Point(216, 180);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.TabIndex = 7;
			this.buttonCancel.Text = "取消(&C)";
			// 
			// PrintTableIndex
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(304, 214);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.buttonCancel,
																		  this.buttonOK,
																		  this.checkBox应用全部,
																		  this.groupBox编号方式,
																		  this.textBox后缀,
																		  this.label后缀,
																		  this.textBox前缀,
																		  this.label前缀});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PrintTableIndex";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "表格编号";
			this.groupBox编号方式.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// 按固定后缀编号时不用后缀和“不打印的表格也编号”
		/// </summary>
		private void radioButton_CheckedChanged(object sender, System.EventArgs e)
		{
			// Each of the three radio buttons raises this handler, both when it is checked and
			// when it is unchecked. The result depends only on the fixed-suffix button, so either
			// call gives the same state. A disabled checkbox keeps its Checked value, so
			// IsApplyAll can still be true in fixed-suffix mode.
			this.textBox后缀.Enabled = this.checkBox应用全部.Enabled = !this.radioButton固定后缀.Checked;
		}

		/// <summary>
		/// 编号前缀
		/// </summary>
		public string BeText
		{
			// Trimmed, so a prefix of only spaces comes back as an empty string.
			get{return this.textBox前缀.Text.Trim();}
		}

		/// <summary>
		/// 编号后缀
		/// </summary>
		public string AfText
		{
			get{return this.textBox后缀.Text.Trim();}
		}

		/// <summary>
		/// 以数字编号（否则以字母编号）
		/// </summary>
		public bool IsNum
		{
			// False means either letter mode or fixed-suffix mode. Check 固定后缀 to tell them apart.
			get{return this.radioButton数字.Checked;}
		}

		/// <summary>
		/// 不打印的表格也编号
		/// </summary>
		public bool IsApplyAll
		{
			get{return this.checkBox应用全部.Checked;}
		}

		/// <summary>
		/// 按表格编号文件中的固定后缀编号
		/// </summary>
		public bool 固定后缀
		{
			get{return this.radioButton固定后缀.Checked;}
		}
	}
}
