namespace brareria
{
    partial class utlManageStakeOut
    {
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Panel panTitle;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBox1;
        private GARLETORClickableDataGrid gridTab01;
        private System.Windows.Forms.DataGridTableStyle dataGridTableStyle1;
        private System.Windows.Forms.TabControl tabMain;
        private System.Windows.Forms.TabPage tp01;
        private System.Windows.Forms.TabPage tp03;
        private System.Windows.Forms.TabPage tp02;
        private System.Windows.Forms.TabPage tp04;
        private System.Windows.Forms.Panel panBottom;
        private System.Windows.Forms.DataGridTextBoxColumn 序号;
        private System.Windows.Forms.DataGridTextBoxColumn 描述;
        private System.Windows.Forms.DataGridTextBoxColumn 默认值;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnChange;

        #region 组件设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.panTitle = new System.Windows.Forms.Panel();
            this.lblTitle = new System.Windows.Forms.Label();
            this.tabMain = new System.Windows.Forms.TabControl();
            this.tp01 = new System.Windows.Forms.TabPage();
            this.tp02 = new System.Windows.Forms.TabPage();
            this.tp03 = new System.Windows.Forms.TabPage();
            this.tp04 = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.gridTab01 = new GARLETORClickableDataGrid();
            this.dataGridTableStyle1 = new System.Windows.Forms.DataGridTableStyle();
            this.序号 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.描述 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.默认值 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.panBottom = new System.Windows.Forms.Panel();
            this.btnChange = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.panTitle.SuspendLayout();
            this.tabMain.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridTab01)).BeginInit();
            this.panBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // panTitle
            // 
            this.panTitle.BackColor = System.Drawing.SystemColors.ControlDark;
            this.panTitle.Controls.Add(this.lblTitle);
            this.panTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.panTitle.Location = new System.Drawing.Point(0, 0);
            this.panTitle.Name = "panTitle";
            this.panTitle.Size = new System.Drawing.Size(600, 28);
            this.panTitle.TabIndex = 0;
            // 
            // lblTitle
            // 
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTitle.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold);
            this.lblTitle.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.lblTitle.Location = new System.Drawing.Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(600, 28);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "工程监理费费率";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tabMain
            // 
            this.tabMain.Controls.Add(this.tp01);
            this.tabMain.Controls.Add(this.tp02);
            this.tabMain.Controls.Add(this.tp03);
            this.tabMain.Controls.Add(this.tp04);
            this.tabMain.Dock = System.Windows.Forms.DockStyle.Top;
            this.tabMain.ImageList = this.imageList1;
            this.tabMain.Location = new System.Drawing.Point(0, 28);
            this.tabMain.Name = "tabMain";
            this.tabMain.SelectedIndex = 0;
            this.tabMain.Size = new System.Drawing.Size(600, 24);
            this.tabMain.TabIndex = 1;
            this.tabMain.SelectedIndexChanged += new System.EventHandler(this.tabMain_SelectedIndexChanged);
            // 
            // tp01
            // 
            this.tp01.Location = new System.Drawing.Point(4, 21);
            this.tp01.Name = "tp01";
            this.tp01.Size = new System.Drawing.Size(592, 0);
            this.tp01.TabIndex = 0;
            this.tp01.Text = "设计阶段";
            // 
            // tp02
            // 
            this.tp02.Location = new System.Drawing.Point(4, 21);
            this.tp02.Name = "tp02";
            this.tp02.Size = new System.Drawing.Size(592, 0);
            this.tp02.TabIndex = 1;
            this.tp02.Text = "施工阶段(通信线路)";
            // 
            // tp03
            // 
            this.tp03.Location = new System.Drawing.Point(4, 21);
            this.tp03.Name = "tp03";
            this.tp03.Size = new System.Drawing.Size(592, 0);
            this.tp03.TabIndex = 2;
            this.tp03.Text = "施工阶段(通信设备)";
            // 
            // tp04
            // 
            this.tp04.Location = new System.Drawing.Point(4, 21);
            this.tp04.Name = "tp04";
            this.tp04.Size = new System.Drawing.Size(592, 0);
            this.tp04.TabIndex = 3;
            this.tp04.Text = "施工阶段(通信管道)";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.gridTab01);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 52);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(600, 316);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            // 
            // gridTab01
            // 
            this.gridTab01.AllowSorting = false;
            this.gridTab01.CaptionVisible = false;
            this.gridTab01.DataMember = "";
            this.gridTab01.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridTab01.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.gridTab01.Location = new System.Drawing.Point(3, 17);
            this.gridTab01.Name = "gridTab01";
            this.gridTab01.ReadOnly = true;
            this.gridTab01.RowHeaderWidth = 15;
            this.gridTab01.Size = new System.Drawing.Size(594, 296);
            this.gridTab01.TabIndex = 0;
            this.gridTab01.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.dataGridTableStyle1});
            this.gridTab01.DblClickRow += new System.EventHandler(this.gridTab01_DblClickRow);
            // 
            // dataGridTableStyle1
            // 
            this.dataGridTableStyle1.AllowSorting = false;
            this.dataGridTableStyle1.DataGrid = this.gridTab01;
            this.dataGridTableStyle1.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.序号,
            this.描述,
            this.默认值});
            this.dataGridTableStyle1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dataGridTableStyle1.MappingName = "TAB";
            this.dataGridTableStyle1.ReadOnly = true;
            // 
            // 序号
            // 
            this.序号.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.序号.Format = "";
            this.序号.FormatInfo = null;
            this.序号.HeaderText = "序号";
            this.序号.MappingName = "ID";
            this.序号.ReadOnly = true;
            this.序号.Width = 40;
            // 
            // 描述
            // 
            this.描述.Format = "";
            this.描述.FormatInfo = null;
            this.描述.HeaderText = "描述";
            this.描述.MappingName = "描述";
            this.描述.ReadOnly = true;
            this.描述.Width = 420;
            // 
            // 默认值
            // 
            this.默认值.Alignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.默认值.Format = "0.0000";
            this.默认值.FormatInfo = null;
            this.默认值.HeaderText = "默认费率";
            this.默认值.MappingName = "默认值";
            this.默认值.ReadOnly = true;
            this.默认值.Width = 80;
            // 
            // panBottom
            // 
            this.panBottom.Controls.Add(this.btnChange);
            this.panBottom.Controls.Add(this.btnSave);
            this.panBottom.Controls.Add(this.btnCancel);
            this.panBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panBottom.Location = new System.Drawing.Point(0, 368);
            this.panBottom.Name = "panBottom";
            this.panBottom.Size = new System.Drawing.Size(600, 36);
            this.panBottom.TabIndex = 3;
            // 
            // btnChange
            // 
            this.btnChange.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnChange.Location = new System.Drawing.Point(6, 6);
            this.btnChange.Name = "btnChange";
            this.btnChange.Size = new System.Drawing.Size(100, 25);
            this.btnChange.TabIndex = 0;
            this.btnChange.Text = "修改默认值(&M)";
            this.btnChange.Click += new System.EventHandler(this.btnChange_Click);
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.Enabled = false;
            this.btnSave.Location = new System.Drawing.Point(438, 6);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 25);
            this.btnSave.TabIndex = 1;
            this.btnSave.Text = "保存(&S)";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(519, 6);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "取消(&C)";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // utlManageStakeOut
            // 
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.panBottom);
            this.Controls.Add(this.tabMain);
            this.Controls.Add(this.panTitle);
            this.Name = "utlManageStakeOut";
            this.Size = new System.Drawing.Size(600, 404);
            this.panTitle.ResumeLayout(false);
            this.tabMain.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridTab01)).EndInit();
            this.panBottom.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
