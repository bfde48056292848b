/*
 * A modal dialog edits a PrinterSettings in place. The constructor loads the installed printers
 * and the given settings into the controls. Only the Print button writes them back and closes with
 * OK; Cancel closes without changing anything.
 */
using System;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace brareria
{
	/// <summary>
	/// 全部打印前选择打印机与份数，结果写入给定的 PrinterSettings。
	/// </summary>
	public class GARLETORPrintAllDlg : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox comboBox_Printer;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.NumericUpDown numericUpDown_Copies;
		private System.Windows.Forms.CheckBox checkBox_Collate;
		private System.Windows.Forms.Button button_OK;
		private System.Windows.Forms.Button button_Cancel;
		private System.ComponentModel.Container components = null;

		private PrinterSettings m_printerSettings;

		public GARLETORPrintAllDlg(PrinterSettings printerSettings)
		{
			InitializeComponent();
			m_printerSettings = printerSettings;
			foreach(string strPrinter in PrinterSettings.InstalledPrinters)
				comboBox_Printer.Items.Add(strPrinter);
			comboBox_Printer.Text = printerSettings.PrinterName;
			// The up-down control's minimum is 1 and a Value below it throws, so a Copies of 0 or
			// less is shown as 1.
			numericUpDown_Copies.Value = Math.Max((int)printerSettings.Copies, 1);
			checkBox_Collate.Checked = printerSettings.Collate;
		}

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
			this.label1 = new System.Windows.Forms.Label();
			this.comboBox_Printer = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.numericUpDown_Copies = new System.Windows.Forms.NumericUpDown();
			this.checkBox_Collate = new System.Windows.Forms.CheckBox();
			this.button_OK = new System.Windows.Forms.Button();
			this.button_Cancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Copies)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(72, 23);
			this.label1.TabIndex = 0;
			this.label1.Text = "打印机(&P):";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// comboBox_Printer
			// 
			this.comboBox_Printer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_Printer.Location = new System.Drawing.Point(96, 16);
			this.comboBox_Printer.Name = "comboBox_Printer";
			this.comboBox_Printer.Size = new System.Drawing.Size(240, 20);
			this.comboBox_Printer.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(16, 48);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(72, 23);
			this.label2.TabIndex = 2;
			this.label2.Text = "份数(&C):";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// numericUpDown_Copies
			// 
			this.numericUpDown_Copies.Location = new System.Drawing.Point(96, 48);
			this.numericUpDown_Copies.Maximum = new System.Decimal(new int[] {
																				 999,
																				 0,
																				 0,
																				 0});
			this.numericUpDown_Copies.Minimum = new System.Decimal(new int[] {
																				 1,
																				 0,
																				 0,
																				 0});
			this.numericUpDown_Copies.Name = "numericUpDown_Copies";
			this.numericUpDown_Copies.Size = new System.Drawing.Size(64, 21);
			this.numericUpDown_Copies.TabIndex = 3;
			this.numericUpDown_Copies.Value = new System.Decimal(new int[] {
																			   1,
																			   0,
																			   0,
																			   0});
			// 
			// checkBox_Collate
			// 
			this.checkBox_Collate.Location = new System.Drawing.Point(176, 48);
			this.checkBox_Collate.Name = "checkBox_Collate";
			this.checkBox_Collate.Size = new System.Drawing.Size(160, 24);
			this.checkBox_Collate.TabIndex = 4;
			this.checkBox_Collate.Text = "逐份打印(&O)";
			// 
			// button_OK
			// 
			this.button_OK.Location = new System.Drawing.Point(176, 88);
			this.button_OK.Name = "button_OK";
			this.button_OK.Size = new System.Drawing.Size(75, 23);
			this.button_OK.TabIndex = 5;
			this.button_OK.Text = "打印";
			this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
			// 
			// button_Cancel
			// 
			this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button_Cancel.Location = new System.Drawing.Point(261, 88);
			this.button_Cancel.Name = "button_Cancel";
			this.button_Cancel.Size = new System.Drawing.Size(75, 23);
			this.button_Cancel.TabIndex = 6;
			this.button_Cancel.Text = "取消";
			// 
			// GARLETORPrintAllDlg
			// 
			this.AcceptButton = this.button_OK;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.CancelButton = this.button_Cancel;
			this.ClientSize = new System.Drawing.Size(352, 126);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.comboBox_Printer);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.numericUpDown_Copies);
			this.Controls.Add(this.checkBox_Collate);
			this.Controls.Add(this.button_OK);
			this.Controls.Add(this.button_Cancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "GARLETORPrintAllDlg";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "全部打印";
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Copies)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void button_OK_Click(object sender, System.EventArgs e)
		{
			// If the given name matched no installed printer, the list has no selection and its
			// text is empty, so the existing name is kept.
			if(comboBox_Printer.Text.Length > 0)
				m_printerSettings.PrinterName = comboBox_Printer.Text;
			// The control's range of 1 to 999 fits in a short.
			m_printerSettings.Copies = (short)numericUpDown_Copies.Value;
			m_printerSettings.Collate = checkBox_Collate.Checked;
			DialogResult = DialogResult.OK;
		}
	}
}
