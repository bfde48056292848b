/*
 * Collects a new project item's name, number, designer, checker, creation date and remark in a
 * dialog, then saves them through the NetwareVersionInterface passed to the constructor. Load
 * disables OK and sets the date to now. Each edit of name or number re-runs ValidData, which turns
 * OK on or off. OK copies every field into a CProjItemInfo stamped with the constructor's id and
 * calls AddNewProjItem. On success the dialog closes with DialogResult.OK; on failure it shows
 * util's Message and stays open.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace brareria.VelvaFen
{
	/// <summary>
	/// NewProjInfo 的摘要说明。
	/// </summary>
	public class NewProjInfo : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textBox_Name;
		private System.Windows.Forms.TextBox textBox_Number;
		private System.Windows.Forms.Label label2;
		/// <summary>
		/// Designer, checker and remark are optional: ValidData ignores them, so empty boxes are
		/// saved as empty strings.
		/// </summary>
		private System.Windows.Forms.TextBox textBox_Designer;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox textBox_Checker;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.DateTimePicker dateTimePicker_Write;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.TextBox textBox_Remark;
		private System.Windows.Forms.Label label6;

		/// <summary>
		/// Set once in the constructor and copied into m_nProjID of the item that button1_Click
		/// builds.
		/// </summary>
		uint m_idItem ;
		/// <summary>
		/// Not checked for null here; it is first used when OK is pressed, in both the save call
		/// and the error message.
		/// </summary>
		NetwareVersionInterface m_netUtil = null;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// iidItem becomes the project ID of the new item; util does the save and supplies the
		/// error text on failure.
		/// </summary>
		public NewProjInfo(uint iidItem, NetwareVersionInterface util)
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
			m_idItem = iidItem ;
			m_netUtil = util ;
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(NewProjInfo));
			this.label1 = new System.Windows.Forms.Label();
			this.textBox_Name = new System.Windows.Forms.TextBox();
			this.textBox_Number = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.textBox_Designer = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.textBox_Checker = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.dateTimePicker_Write = new System.Windows.Forms.DateTimePicker();
			this.button1 = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.textBox_Remark = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 12);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(88, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "工程名称(&N):";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// textBox_Name
			// 
			this.textBox_Name.Location = new System.Drawing.Point(116, 12);
			this.textBox_Name.Name = "textBox_Name";
			this.textBox_Name.Size = new System.Drawing.Size(220, 21);
			this.textBox_Name.TabIndex = 1;
			this.textBox_Name.Text = "";
			this.textBox_Name.TextChanged += new System.EventHandler(this.textBox_Name_TextChanged);
			// 
			// textBox_Number
			// 
			this.textBox_Number.Location = new System.Drawing.Point(116, 40);
			this.textBox_Number.Name = "textBox_Number";
			this.textBox_Number.Size = new System.Drawing.Size(220, 21);
			this.textBox_Number.TabIndex = 3;
			this.textBox_Number.Text = "";
			this.textBox_Number.TextChanged += new System.EventHandler(this.textBox_Number_TextChanged);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(16, 40);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(88, 16);
			this.label2.TabIndex = 2;
			this.label2.Text = "工程编号(&U):";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// textBox_Designer
			// 
			this.textBox_Designer.Location = new System.Drawing.Point(116, 68);
			this.textBox_Designer.Name = "textBox_Designer";
			this.textBox_Designer.Size = new System.Drawing.Size(220, 21);
			this.textBox_Designer.TabIndex = 5;
			this.textBox_Designer.Text = "";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(12, 72);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(96, 16);
			this.label3.TabIndex = 4;
			this.label3.Text = "工程设计人(&D):";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// textBox_Checker
			// 
			this.textBox_Checker.Location = new System.Drawing.Point(116, 96);
			this.textBox_Checker.Name = "textBox_Checker";
			this.textBox_Checker.Size = new System.Drawing.Size(220, 21);
			this.textBox_Checker.TabIndex = 7;
			this.textBox_Checker.Text = "";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(12, 100);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(96, 16);
			this.label4.TabIndex = 6;
			this.label4.Text = "工程审核人(&S):";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(28, 128);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(76, 16);
			this.label5.TabIndex = 8;
			this.label5.Text = "编制日期(&B):";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// dateTimePicker_Write
			// 
			this.dateTimePicker_Write.Location = new System.Drawing.Point(116, 124);
			this.dateTimePicker_Write.Name = "dateTimePicker_Write";
			this.dateTimePicker_Write.Size = new System.Drawing.Size(220, 21);
			this.dateTimePicker_Write.TabIndex = 9;
			// 
			// button1
			// 
			this.button1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.button1.Location = new System.Drawing.Point(164, 248);
			this.button1.Name = "button1";
			this.button1.TabIndex = 10;
			this.button1.Text = "确定(&O)";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// button2
			// 
			this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.button2.Location = new System.Drawing.Point(264, 248);
			this.button2.Name = "button2";
			this.button2.TabIndex = 11;
			this.button2.Text = "取消(&C)";
			// 
			// textBox_Remark
			// 
			this.textBox_Remark.Location = new System.Drawing.Point(116, 152);
			this.textBox_Remark.Multiline = true;
			this.textBox_Remark.Name = "textBox_Remark";
			this.textBox_Remark.Size = new System.Drawing.Size(220, 92);
			this.textBox_Remark.TabIndex = 13;
			this.textBox_Remark.Text = "";
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(32, 152);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(76, 16);
			this.label6.TabIndex = 12;
			this.label6.Text = "备注(&R):";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// NewProjInfo
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.CancelButton = this.button2;
			this.ClientSize = new System.Drawing.Size(344, 273);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.textBox_Remark,
																		  this.label6,
																		  this.button2,
																		  this.button1,
																		  this.dateTimePicker_Write,
																		  this.label5,
																		  this.textBox_Checker,
																		  this.label4,
																		  this.textBox_Designer,
																		  this.label3,
																		  this.textBox_Number,
																		  this.label2,
																		  this.textBox_Name,
																		  this.label1});
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "NewProjInfo";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "工程信息编辑";
			this.Load += new System.EventHandler(this.NewProjInfo_Load);
			this.ResumeLayout(false);

		}
		#endregion

		//确定按钮
		private void button1_Click(object sender, System.EventArgs e)
		{
            NorvaNia.CProjItemInfo itemInfo = new NorvaNia.CProjItemInfo();
			// The project ID comes from the constructor, not from anything the user typed.
			itemInfo.m_nProjID = m_idItem ;
			
			itemInfo.m_strItemChecker = textBox_Checker.Text ;
			itemInfo.m_strItemDesc	  = textBox_Remark.Text ;		
			itemInfo.m_strItemDesigner= textBox_Designer.Text ;
			itemInfo.m_strItemName = textBox_Name.Text ;
			itemInfo.m_strItemNumber = this.textBox_Number.Text ;
			// Load sets this to the current time, so a picker the user never touches saves the
			// moment the dialog opened.
			itemInfo.m_dateItemCreateDate = dateTimePicker_Write.Value ;
			uint idItem ;
			// The item is saved only here, and only if AddNewProjItem returns true.
			bool bResult = m_netUtil.AddNewProjItem(itemInfo,out idItem) ;

			if( bResult )
			{
				// button1 has no DialogResult of its own, so the caller's ShowDialog sees OK only
				// because it is set here before closing.
				DialogResult = DialogResult.OK ;
				Close();
			}
			else
			{
				// On failure the dialog stays open with the entered values, so the user can
				// correct them and press OK again.
				MessageBox.Show(this, m_netUtil.Message, GlobalVariant.TitleString , MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		//有效性
		void ValidData()
		{
			// OK stays disabled until both name and number have at least one character. Whitespace
			// counts as filled.
			if(this.textBox_Name.Text.Length == 0 || this.textBox_Number.Text.Length == 0 )
			{
				this.button1.Enabled = false ;
			}
			else
			{
				this.button1.Enabled = true;
			}
		}

		/// <summary>
		/// Name and number share one check, so editing either one re-evaluates both.
		/// </summary>
		private void textBox_Name_TextChanged(object sender, System.EventArgs e)
		{
			ValidData();
		}

		private void textBox_Number_TextChanged(object sender, System.EventArgs e)
		{
			ValidData();
		}

		private void NewProjInfo_Load(object sender, System.EventArgs e)
		{
			// Copies the owner's icon, so this dialog is expected to be shown with an owner.
			Icon = Owner.Icon ;
			// The text boxes start empty and TextChanged has not fired yet, so this disables OK
			// before first display.
			ValidData();
			// Runs after ValidData, and setting the date does not change any text box, so OK keeps
			// the state ValidData gave it.
			this.dateTimePicker_Write.Value = System.DateTime.Now;
		}
	}
}
