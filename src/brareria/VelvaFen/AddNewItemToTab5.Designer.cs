namespace brareria.VelvaFen
{
	partial class AddNewItemToTab5
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label label_Name;
		private System.Windows.Forms.Label label_Type;
		private System.Windows.Forms.Label label_Unit;
		private System.Windows.Forms.Label label_Value;
		private System.Windows.Forms.Label label_Remark;
		public System.Windows.Forms.TextBox textBox_Name;
		public System.Windows.Forms.ComboBox comboBox_Type;
		public System.Windows.Forms.TextBox textBox_Unit;
		public System.Windows.Forms.TextBox textBox_Value;
		public System.Windows.Forms.TextBox textBox_Remark;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.label_Name = new System.Windows.Forms.Label();
			this.label_Type = new System.Windows.Forms.Label();
			this.label_Unit = new System.Windows.Forms.Label();
			this.label_Value = new System.Windows.Forms.Label();
			this.label_Remark = new System.Windows.Forms.Label();
			this.textBox_Name = new System.Windows.Forms.TextBox();
			this.comboBox_Type = new System.Windows.Forms.ComboBox();
			this.textBox_Unit = new System.Windows.Forms.TextBox();
			this.textBox_Value = new System.Windows.Forms.TextBox();
			this.textBox_Remark = new System.Windows.Forms.TextBox();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label_Name
			// 
			this.label_Name.Location = new System.Drawing.Point(12, 15);
			this.label_Name.Name = "label_Name";
			this.label_Name.Size = new System.Drawing.Size(96, 21);
			this.label_Name.TabIndex = 0;
			this.label_Name.Text = "费用名称(&N):";
			this.label_Name.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// textBox_Name
			// 
			this.textBox_Name.Location = new System.Drawing.Point(112, 15);
			this.textBox_Name.Name = "textBox_Name";
			this.textBox_Name.Size = new System.Drawing.Size(220, 21);
			this.textBox_Name.TabIndex = 1;
			// 
			// label_Type
			// 
			this.label_Type.Location = new System.Drawing.Point(12, 45);
			this.label_Type.Name = "label_Type";
			this.label_Type.Size = new System.Drawing.Size(96, 21);
			this.label_Type.TabIndex = 2;
			this.label_Type.Text = "控制类型(&T):";
			this.label_Type.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// comboBox_Type
			// 
			this.comboBox_Type.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_Type.Location = new System.Drawing.Point(112, 45);
			this.comboBox_Type.Name = "comboBox_Type";
			this.comboBox_Type.Size = new System.Drawing.Size(220, 20);
			this.comboBox_Type.TabIndex = 3;
			// 
			// label_Unit
			// 
			this.label_Unit.Location = new System.Drawing.Point(12, 75);
			this.label_Unit.Name = "label_Unit";
			this.label_Unit.Size = new System.Drawing.Size(96, 21);
			this.label_Unit.TabIndex = 4;
			this.label_Unit.Text = "单位(&U):";
			this.label_Unit.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// textBox_Unit
			// 
			this.textBox_Unit.Location = new System.Drawing.Point(112, 75);
			this.textBox_Unit.Name = "textBox_Unit";
			this.textBox_Unit.Size = new System.Drawing.Size(220, 21);
			this.textBox_Unit.TabIndex = 5;
			// 
			// label_Value
			// 
			this.label_Value.Location = new System.Drawing.Point(12, 105);
			this.label_Value.Name = "label_Value";
			this.label_Value.Size = new System.Drawing.Size(96, 21);
			this.label_Value.TabIndex = 6;
			this.label_Value.Text = "费率单价或公式(&V):";
			this.label_Value.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// textBox_Value
			// 
			this.textBox_Value.Location = new System.Drawing.Point(112, 105);
			this.textBox_Value.Name = "textBox_Value";
			this.textBox_Value.Size = new System.Drawing.Size(220, 21);
			this.textBox_Value.TabIndex = 7;
			// 
			// label_Remark
			// 
			this.label_Remark.Location = new System.Drawing.Point(12, 135);
			this.label_Remark.Name = "label_Remark";
			this.label_Remark.Size = new System.Drawing.Size(96, 21);
			this.label_Remark.TabIndex = 8;
			this.label_Remark.Text = "备注(&R):";
			this.label_Remark.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// textBox_Remark
			// 
			this.textBox_Remark.Location = new System.Drawing.Point(112, 135);
			this.textBox_Remark.Name = "textBox_Remark";
			this.textBox_Remark.Size = new System.Drawing.Size(220, 21);
			this.textBox_Remark.TabIndex = 9;
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(176, 172);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 10;
			this.buttonOK.Text = "确定";
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(257, 172);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 11;
			this.buttonCancel.Text = "取消";
			// 
			// AddNewItemToTab5
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(348, 208);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.textBox_Remark);
			this.Controls.Add(this.label_Remark);
			this.Controls.Add(this.textBox_Value);
			this.Controls.Add(this.label_Value);
			this.Controls.Add(this.textBox_Unit);
			this.Controls.Add(this.label_Unit);
			this.Controls.Add(this.comboBox_Type);
			this.Controls.Add(this.label_Type);
			this.Controls.Add(this.textBox_Name);
			this.Controls.Add(this.label_Name);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AddNewItemToTab5";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "增加表五费用项";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
