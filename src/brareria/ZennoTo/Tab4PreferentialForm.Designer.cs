namespace brareria.ZennoTo
{
    internal partial class Tab4PreferentialForm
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
            this.textBoxDir = new DevExpress.XtraEditors.CalcEdit();
            this.radioButtonCal = new System.Windows.Forms.RadioButton();
            this.radioButtonDir = new System.Windows.Forms.RadioButton();
            this.radioButtonNone = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxPercent = new DevExpress.XtraEditors.CalcEdit();
            this.textBoxJian = new DevExpress.XtraEditors.CalcEdit();
            this.checkBoxCal = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxDir.Properties)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxPercent.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxJian.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            this.buttonOK.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.buttonOK.ImageList = this.imageList1;
            this.buttonOK.Location = new System.Drawing.Point(84, 212);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(80, 24);
            this.buttonOK.TabIndex = 2;
            this.buttonOK.Text = "确定(&O)";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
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
            this.buttonCancel.Location = new System.Drawing.Point(176, 212);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(80, 24);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "取消(&C)";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.textBoxDir);
            this.groupBox1.Controls.Add(this.radioButtonCal);
            this.groupBox1.Controls.Add(this.radioButtonDir);
            this.groupBox1.Controls.Add(this.radioButtonNone);
            this.groupBox1.Location = new System.Drawing.Point(8, 4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(324, 96);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "优惠方式";
            // 
            // textBoxDir
            // 
            this.textBoxDir.Location = new System.Drawing.Point(128, 44);
            this.textBoxDir.Name = "textBoxDir";
            this.textBoxDir.Size = new System.Drawing.Size(120, 21);
            this.textBoxDir.TabIndex = 2;
            // 
            // radioButtonCal
            // 
            this.radioButtonCal.Location = new System.Drawing.Point(16, 68);
            this.radioButtonCal.Name = "radioButtonCal";
            this.radioButtonCal.Size = new System.Drawing.Size(104, 20);
            this.radioButtonCal.TabIndex = 3;
            this.radioButtonCal.Text = "计算优惠";
            this.radioButtonCal.CheckedChanged += new System.EventHandler(this.radioButtonCal_CheckedChanged);
            // 
            // radioButtonDir
            // 
            this.radioButtonDir.Location = new System.Drawing.Point(16, 44);
            this.radioButtonDir.Name = "radioButtonDir";
            this.radioButtonDir.Size = new System.Drawing.Size(104, 20);
            this.radioButtonDir.TabIndex = 1;
            this.radioButtonDir.Text = "直接优惠数";
            this.radioButtonDir.CheckedChanged += new System.EventHandler(this.radioButtonDir_CheckedChanged);
            // 
            // radioButtonNone
            // 
            this.radioButtonNone.Location = new System.Drawing.Point(16, 20);
            this.radioButtonNone.Name = "radioButtonNone";
            this.radioButtonNone.Size = new System.Drawing.Size(104, 20);
            this.radioButtonNone.TabIndex = 0;
            this.radioButtonNone.Text = "无优惠";
            this.radioButtonNone.CheckedChanged += new System.EventHandler(this.radioButtonNone_CheckedChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.textBoxPercent);
            this.groupBox2.Controls.Add(this.textBoxJian);
            this.groupBox2.Controls.Add(this.checkBoxCal);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Location = new System.Drawing.Point(8, 104);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(324, 100);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "计算优惠";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(252, 48);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(20, 20);
            this.label3.TabIndex = 5;
            this.label3.Text = "%";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxPercent
            // 
            this.textBoxPercent.Location = new System.Drawing.Point(128, 48);
            this.textBoxPercent.Name = "textBoxPercent";
            this.textBoxPercent.Size = new System.Drawing.Size(120, 21);
            this.textBoxPercent.TabIndex = 3;
            // 
            // textBoxJian
            // 
            this.textBoxJian.Location = new System.Drawing.Point(128, 20);
            this.textBoxJian.Name = "textBoxJian";
            this.textBoxJian.Size = new System.Drawing.Size(120, 21);
            this.textBoxJian.TabIndex = 1;
            // 
            // checkBoxCal
            // 
            this.checkBoxCal.Location = new System.Drawing.Point(16, 74);
            this.checkBoxCal.Name = "checkBoxCal";
            this.checkBoxCal.Size = new System.Drawing.Size(232, 20);
            this.checkBoxCal.TabIndex = 4;
            this.checkBoxCal.Text = "先直接核减，再按比例优惠";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(16, 48);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(104, 20);
            this.label2.TabIndex = 2;
            this.label2.Text = "优惠比例数:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(16, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(104, 20);
            this.label1.TabIndex = 0;
            this.label1.Text = "直接核减数:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // Tab4PreferentialForm
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(340, 244);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Tab4PreferentialForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "优惠设置";
            this.Load += new System.EventHandler(this.Tab4PreferentialForm_Load);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.textBoxDir.Properties)).EndInit();
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.textBoxPercent.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxJian.Properties)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
