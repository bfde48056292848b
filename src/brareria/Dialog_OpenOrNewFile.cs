using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace brareria
{
	/// <summary>
	/// The choice 文件.新建 and 文件.打开 show: create a new project file, open one through the open
	/// dialog, or open one of the recently used files directly. Result: 0 create (the caller shows
	/// its save dialog), 1 open (the caller shows its open dialog), 2 the recent file
	/// SelectedFileName.
	/// </summary>
	internal class Dialog_OpenOrNewFile : System.Windows.Forms.Form
	{
		private System.Windows.Forms.RadioButton radioButton_New;
		private System.Windows.Forms.RadioButton radioButton_Open;
		private System.Windows.Forms.RadioButton radioButton_Recent;
		private System.Windows.Forms.ListBox listBox_Recent;
		private System.Windows.Forms.Button button_OK;
		private System.Windows.Forms.Button button_Cancel;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		private int m_nResult = 0;
		private string m_strSelectedFileName = "";

		/// <summary>
		/// bOpen: 文件.打开 preselects opening a file, 文件.新建 creating one.
		/// </summary>
		public Dialog_OpenOrNewFile(bool bOpen)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			this.Text = GlobalVariant.TitleString;

			// The recent files, latest first, as the MRU list keeps them.
			foreach(string strFileName in GlobalVariant.recentProjectFilenames)
			{
				listBox_Recent.Items.Add(strFileName);
			}
			radioButton_Recent.Enabled = listBox_Recent.Items.Count > 0;
			listBox_Recent.Enabled = listBox_Recent.Items.Count > 0;

			if(bOpen)
				radioButton_Open.Checked = true;
			else
				radioButton_New.Checked = true;
		}

		/// <summary>
		/// 0 新建, 1 打开, 2 打开最近使用的文件 SelectedFileName.
		/// </summary>
		public int Result
		{
			get { return m_nResult; }
		}

		/// <summary>
		/// The recent file chosen when Result is 2, otherwise "".
		/// </summary>
		public string SelectedFileName
		{
			get { return m_strSelectedFileName; }
		}

		/// <summary>
		/// Clean up any resources being used.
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.radioButton_New = new System.Windows.Forms.RadioButton();
			this.radioButton_Open = new System.Windows.Forms.RadioButton();
			this.radioButton_Recent = new System.Windows.Forms.RadioButton();
			this.listBox_Recent = new System.Windows.Forms.ListBox();
			this.button_OK = new System.Windows.Forms.Button();
			this.button_Cancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// radioButton_New
			// 
			this.radioButton_New.Location = new System.Drawing.Point(16, 12);
			this.radioButton_New.Name = "radioButton_New";
			this.radioButton_New.Size = new System.Drawing.Size(360, 20);
			this.radioButton_New.TabIndex = 0;
			this.radioButton_New.Text = "新建概预算工程文件(&N)";
			// 
			// radioButton_Open
			// 
			this.radioButton_Open.Location = new System.Drawing.Point(16, 36);
			this.radioButton_Open.Name = "radioButton_Open";
			this.radioButton_Open.Size = new System.Drawing.Size(360, 20);
			this.radioButton_Open.TabIndex = 1;
			this.radioButton_Open.Text = "打开已有的概预算工程文件(&O)";
			// 
			// radioButton_Recent
			// 
			this.radioButton_Recent.Location = new System.Drawing.Point(16, 60);
			this.radioButton_Recent.Name = "radioButton_Recent";
			this.radioButton_Recent.Size = new System.Drawing.Size(360, 20);
			this.radioButton_Recent.TabIndex = 2;
			this.radioButton_Recent.Text = "打开最近使用的工程文件(&R):";
			// 
			// listBox_Recent
			// 
			this.listBox_Recent.HorizontalScrollbar = true;
			this.listBox_Recent.ItemHeight = 12;
			this.listBox_Recent.Location = new System.Drawing.Point(32, 84);
			this.listBox_Recent.Name = "listBox_Recent";
			this.listBox_Recent.Size = new System.Drawing.Size(372, 124);
			this.listBox_Recent.TabIndex = 3;
			this.listBox_Recent.SelectedIndexChanged += new System.EventHandler(this.listBox_Recent_SelectedIndexChanged);
			this.listBox_Recent.DoubleClick += new System.EventHandler(this.listBox_Recent_DoubleClick);
			// 
			// button_OK
			// 
			this.button_OK.Location = new System.Drawing.Point(236, 220);
			this.button_OK.Name = "button_OK";
			this.button_OK.TabIndex = 4;
			this.button_OK.Text = "确定";
			this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
			// 
			// button_Cancel
			// 
			this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button_Cancel.Location = new System.Drawing.Point(328, 220);
			this.button_Cancel.Name = "button_Cancel";
			this.button_Cancel.TabIndex = 5;
			this.button_Cancel.Text = "取消";
			// 
			// Dialog_OpenOrNewFile
			// 
			this.AcceptButton = this.button_OK;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.CancelButton = this.button_Cancel;
			this.ClientSize = new System.Drawing.Size(420, 253);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.button_Cancel,
																		  this.button_OK,
																		  this.listBox_Recent,
																		  this.radioButton_Recent,
																		  this.radioButton_Open,
																		  this.radioButton_New});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Dialog_OpenOrNewFile";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "新建或打开工程文件";
			this.ResumeLayout(false);

		}
		#endregion

		private void listBox_Recent_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(listBox_Recent.SelectedIndex >= 0)
				radioButton_Recent.Checked = true;
		}

		private void listBox_Recent_DoubleClick(object sender, System.EventArgs e)
		{
			if(listBox_Recent.SelectedIndex >= 0)
			{
				radioButton_Recent.Checked = true;
				button_OK_Click(sender, e);
			}
		}

		private void button_OK_Click(object sender, System.EventArgs e)
		{
			if(radioButton_Recent.Checked)
			{
				// A recent file has to be picked in the list before it can be opened.
				if(listBox_Recent.SelectedIndex < 0)
				{
					MessageBox.Show(this, "请选择要打开的工程文件！", GlobalVariant.TitleString);
					return;
				}
				m_nResult = 2;
				m_strSelectedFileName = listBox_Recent.SelectedItem.ToString();
			}
			else if(radioButton_Open.Checked)
			{
				m_nResult = 1;
			}
			else
			{
				m_nResult = 0;
			}
			this.DialogResult = DialogResult.OK;
		}
	}
}
