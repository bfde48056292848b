/*
 * Edits the print-control profiles kept in table 打印设置控制表, where each row holds a printer, an
 * orientation, a paper name, four margins and three font/size pairs. Load fills pcTable through an
 * OleDb adapter and builds the font, paper, printer and orientation lists. BindData then binds the
 * edit controls to pcTable's currency manager, and choosing a grid row moves that manager so the
 * controls show that row. Add copies the row named 系统缺省控制 under a new name and inserts it, and
 * delete removes the grid's current row, each in its own transaction. Save, and quit answered Yes,
 * write every row back with one UPDATE per row inside a single transaction. IsModified is set by
 * any column change and decides whether quit asks to save.
 */
namespace brareria
{
	using System;
	using System.Data;
	using System.Data.OleDb;
	using System.Drawing;
	using System.Drawing.Printing;
	using System.Drawing.Text;
	using System.Windows.Forms;
	using NorvaNia;
	using LANBERIO;

	/// <summary>
	/// PrintControlEdit 的摘要说明。
	/// </summary>
	public class PrintControlEdit : System.Windows.Forms.Form
	{
		#region Form 代码
        private System.Windows.Forms.DataGrid dataGrid1;
        private System.Windows.Forms.DataGridTableStyle printGridTableStyle;
        private System.Windows.Forms.DataGridTextBoxColumn printGridTextBoxColumn_Order;
        private System.Windows.Forms.DataGridTextBoxColumn printGridTextBoxColumn_Name;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Button buttonQuit;
        private System.Data.DataSet dataSet1;
        private System.Data.DataTable pcTable;
        private System.Data.OleDb.OleDbDataAdapter da1;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.NumericUpDown numericUpDown_FootmarkSize;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.ComboBox comboBox_FootmarkFont;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.NumericUpDown numericUpDown_NormalSize;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ComboBox comboBox_NormalFont;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.NumericUpDown numericUpDown_CaptionSize;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox comboBox_CaptionFont;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.NumericUpDown numericUpDown_Down;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.NumericUpDown numericUpDown_Up;
        private System.Windows.Forms.NumericUpDown numericUpDown_Right;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown numericUpDown_Left;
        private System.Windows.Forms.ComboBox comboBox_PaperSize;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox comboBox_Orientation;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox comboBox_PrintDevice;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.TextBox textBoxName;
        /// <summary>
        /// Currency manager for pcTable in this form's BindingContext. It is null until BindData
        /// assigns it, and dataGrid1_CurrentCellChanged checks for that.
        /// </summary>
        private System.Windows.Forms.BindingManagerBase bmTable;
        private System.Windows.Forms.Button buttonDel;

		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public PrintControlEdit()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
            InitializeComponent();
            Utility.CurrentHelp = "7-5-1";
        }


		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        /// <summary>
        /// The table style's MappingName equals pcTable.TableName, which is how the grid picks this
        /// style and its two columns. Renaming either one loses that column layout.
        /// </summary>
        private void InitializeComponent()
        {
            this.dataGrid1 = new System.Windows.Forms.DataGrid();
            this.pcTable = new System.Data.DataTable();
            this.printGridTableStyle = new System.Windows.Forms.DataGridTableStyle();
            this.printGridTextBoxColumn_Order = new System.Windows.Forms.DataGridTextBoxColumn();
            this.printGridTextBoxColumn_Name = new System.Windows.Forms.DataGridTextBoxColumn();
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonQuit = new System.Windows.Forms.Button();
            this.dataSet1 = new System.Data.DataSet();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.numericUpDown_FootmarkSize = new System.Windows.Forms.NumericUpDown();
            this.label12 = new System.Windows.Forms.Label();
            this.comboBox_FootmarkFont = new System.Windows.Forms.ComboBox();
            this.label13 = new System.Windows.Forms.Label();
            this.numericUpDown_NormalSize = new System.Windows.Forms.NumericUpDown();
            this.label10 = new System.Windows.Forms.Label();
            this.comboBox_NormalFont = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.numericUpDown_CaptionSize = new System.Windows.Forms.NumericUpDown();
            this.label9 = new System.Windows.Forms.Label();
            this.comboBox_CaptionFont = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.numericUpDown_Down = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.numericUpDown_Up = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown_Right = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.numericUpDown_Left = new System.Windows.Forms.NumericUpDown();
            this.comboBox_PaperSize = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.comboBox_Orientation = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.comboBox_PrintDevice = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.button1 = new System.Windows.Forms.Button();
            this.buttonDel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSet1)).BeginInit();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_FootmarkSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_NormalSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_CaptionSize)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Down)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Up)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Right)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Left)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGrid1
            // 
            this.dataGrid1.DataMember = "";
            this.dataGrid1.DataSource = this.pcTable;
            this.dataGrid1.Dock = System.Windows.Forms.DockStyle.Left;
            this.dataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dataGrid1.Name = "dataGrid1";
            this.dataGrid1.Size = new System.Drawing.Size(160, 373);
            this.dataGrid1.TabIndex = 0;
            this.dataGrid1.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.printGridTableStyle});
            this.dataGrid1.CurrentCellChanged += new System.EventHandler(this.dataGrid1_CurrentCellChanged);
            // 
            // pcTable
            // 
            this.pcTable.TableName = "打印控制表";
            // 
            // printGridTableStyle
            // 
            this.printGridTableStyle.AllowSorting = false;
            this.printGridTableStyle.DataGrid = this.dataGrid1;
            this.printGridTableStyle.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.printGridTextBoxColumn_Order,
            this.printGridTextBoxColumn_Name});
            this.printGridTableStyle.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.printGridTableStyle.MappingName = "打印控制表";
            // 
            // printGridTextBoxColumn_Order
            // 
            this.printGridTextBoxColumn_Order.Format = "";
            this.printGridTextBoxColumn_Order.FormatInfo = null;
            this.printGridTextBoxColumn_Order.HeaderText = "序号";
            this.printGridTextBoxColumn_Order.MappingName = "";
            this.printGridTextBoxColumn_Order.ReadOnly = true;
            this.printGridTextBoxColumn_Order.Width = 30;
            // 
            // printGridTextBoxColumn_Name
            // 
            this.printGridTextBoxColumn_Name.Format = "";
            this.printGridTextBoxColumn_Name.FormatInfo = null;
            this.printGridTextBoxColumn_Name.HeaderText = "打印控制名称";
            this.printGridTextBoxColumn_Name.MappingName = "打印控制名称";
            this.printGridTextBoxColumn_Name.Width = 120;
            // 
            // buttonSave
            // 
            this.buttonSave.Location = new System.Drawing.Point(320, 344);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.TabIndex = 1;
            this.buttonSave.Text = "保存(&S)";
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // buttonQuit
            // 
            this.buttonQuit.Location = new System.Drawing.Point(432, 344);
            this.buttonQuit.Name = "buttonQuit";
            this.buttonQuit.TabIndex = 1;
            this.buttonQuit.Text = "退出(&X)";
            this.buttonQuit.Click += new System.EventHandler(this.buttonQuit_Click);
            // 
            // dataSet1
            // 
            this.dataSet1.DataSetName = "NewDataSet";
            this.dataSet1.Locale = new System.Globalization.CultureInfo("zh-CN");
            this.dataSet1.Tables.AddRange(new System.Data.DataTable[] {
            this.pcTable});
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right) | System.Windows.Forms.AnchorStyles.Bottom));
            this.groupBox3.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.numericUpDown_FootmarkSize,
            this.label12,
            this.comboBox_FootmarkFont,
            this.label13,
            this.numericUpDown_NormalSize,
            this.label10,
            this.comboBox_NormalFont,
            this.label11,
            this.numericUpDown_CaptionSize,
            this.label9,
            this.comboBox_CaptionFont,
            this.label8});
            this.groupBox3.Location = new System.Drawing.Point(0, 176);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(344, 96);
            this.groupBox3.TabIndex = 7;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "字体设置:";
            // 
            // numericUpDown_FootmarkSize
            // 
            this.numericUpDown_FootmarkSize.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Top)));
            this.numericUpDown_FootmarkSize.Location = new System.Drawing.Point(259, 64);
            this.numericUpDown_FootmarkSize.Name = "numericUpDown_FootmarkSize";
            this.numericUpDown_FootmarkSize.Size = new System.Drawing.Size(77, 21);
            this.numericUpDown_FootmarkSize.TabIndex = 11;
            this.numericUpDown_FootmarkSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label12
            // 
            this.label12.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Top)));
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(211, 68);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(35, 14);
            this.label12.TabIndex = 10;
            this.label12.Text = "字号:";
            // 
            // comboBox_FootmarkFont
            // 
            this.comboBox_FootmarkFont.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_FootmarkFont.ItemHeight = 12;
            this.comboBox_FootmarkFont.Location = new System.Drawing.Point(73, 64);
            this.comboBox_FootmarkFont.Name = "comboBox_FootmarkFont";
            this.comboBox_FootmarkFont.Size = new System.Drawing.Size(77, 20);
            this.comboBox_FootmarkFont.TabIndex = 9;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(8, 68);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(60, 14);
            this.label13.TabIndex = 8;
            this.label13.Text = "尾注字体:";
            // 
            // numericUpDown_NormalSize
            // 
            this.numericUpDown_NormalSize.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Top)));
            this.numericUpDown_NormalSize.Location = new System.Drawing.Point(259, 40);
            this.numericUpDown_NormalSize.Name = "numericUpDown_NormalSize";
            this.numericUpDown_NormalSize.Size = new System.Drawing.Size(77, 21);
            this.numericUpDown_NormalSize.TabIndex = 7;
            this.numericUpDown_NormalSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label10
            // 
            this.label10.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Top)));
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(211, 44);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(35, 14);
            this.label10.TabIndex = 6;
            this.label10.Text = "字号:";
            // 
            // comboBox_NormalFont
            // 
            this.comboBox_NormalFont.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_NormalFont.ItemHeight = 12;
            this.comboBox_NormalFont.Location = new System.Drawing.Point(73, 40);
            this.comboBox_NormalFont.Name = "comboBox_NormalFont";
            this.comboBox_NormalFont.Size = new System.Drawing.Size(77, 20);
            this.comboBox_NormalFont.TabIndex = 5;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(8, 44);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(60, 14);
            this.label11.TabIndex = 4;
            this.label11.Text = "正文字体:";
            // 
            // numericUpDown_CaptionSize
            // 
            this.numericUpDown_CaptionSize.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Top)));
            this.numericUpDown_CaptionSize.Location = new System.Drawing.Point(259, 15);
            this.numericUpDown_CaptionSize.Name = "numericUpDown_CaptionSize";
            this.numericUpDown_CaptionSize.Size = new System.Drawing.Size(77, 21);
            this.numericUpDown_CaptionSize.TabIndex = 3;
            this.numericUpDown_CaptionSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label9
            // 
            this.label9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Top)));
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(211, 19);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(35, 14);
            this.label9.TabIndex = 2;
            this.label9.Text = "字号:";
            // 
            // comboBox_CaptionFont
            // 
            this.comboBox_CaptionFont.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_CaptionFont.ItemHeight = 12;
            this.comboBox_CaptionFont.Location = new System.Drawing.Point(73, 15);
            this.comboBox_CaptionFont.Name = "comboBox_CaptionFont";
            this.comboBox_CaptionFont.Size = new System.Drawing.Size(77, 20);
            this.comboBox_CaptionFont.TabIndex = 1;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(8, 19);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(60, 14);
            this.label8.TabIndex = 0;
            this.label8.Text = "标题字体:";
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.numericUpDown_Down,
            this.label6,
            this.label7,
            this.numericUpDown_Up,
            this.numericUpDown_Right,
            this.label5,
            this.label4,
            this.numericUpDown_Left});
            this.groupBox2.Location = new System.Drawing.Point(0, 96);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(344, 72);
            this.groupBox2.TabIndex = 6;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "边距设置";
            // 
            // numericUpDown_Down
            // 
            this.numericUpDown_Down.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Top)));
            this.numericUpDown_Down.Location = new System.Drawing.Point(259, 41);
            this.numericUpDown_Down.Name = "numericUpDown_Down";
            this.numericUpDown_Down.Size = new System.Drawing.Size(77, 21);
            this.numericUpDown_Down.TabIndex = 7;
            this.numericUpDown_Down.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label6
            // 
            this.label6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Top)));
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(198, 43);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(48, 14);
            this.label6.TabIndex = 6;
            this.label6.Text = "下边距:";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(20, 43);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(48, 14);
            this.label7.TabIndex = 4;
            this.label7.Text = "上边距:";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // numericUpDown_Up
            // 
            this.numericUpDown_Up.Location = new System.Drawing.Point(73, 41);
            this.numericUpDown_Up.Name = "numericUpDown_Up";
            this.numericUpDown_Up.Size = new System.Drawing.Size(77, 21);
            this.numericUpDown_Up.TabIndex = 5;
            this.numericUpDown_Up.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // numericUpDown_Right
            // 
            this.numericUpDown_Right.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Top)));
            this.numericUpDown_Right.Location = new System.Drawing.Point(259, 16);
            this.numericUpDown_Right.Name = "numericUpDown_Right";
            this.numericUpDown_Right.Size = new System.Drawing.Size(77, 21);
            this.numericUpDown_Right.TabIndex = 3;
            this.numericUpDown_Right.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label5
            // 
            this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Top)));
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(198, 18);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(48, 14);
            this.label5.TabIndex = 2;
            this.label5.Text = "右边距:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(20, 18);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(48, 14);
            this.label4.TabIndex = 0;
            this.label4.Text = "左边距:";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // numericUpDown_Left
            // 
            this.numericUpDown_Left.Location = new System.Drawing.Point(73, 16);
            this.numericUpDown_Left.Name = "numericUpDown_Left";
            this.numericUpDown_Left.Size = new System.Drawing.Size(77, 21);
            this.numericUpDown_Left.TabIndex = 1;
            this.numericUpDown_Left.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // comboBox_PaperSize
            // 
            this.comboBox_PaperSize.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBox_PaperSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_PaperSize.ItemHeight = 12;
            this.comboBox_PaperSize.Location = new System.Drawing.Point(72, 64);
            this.comboBox_PaperSize.Name = "comboBox_PaperSize";
            this.comboBox_PaperSize.Size = new System.Drawing.Size(264, 20);
            this.comboBox_PaperSize.TabIndex = 5;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(8, 64);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(60, 23);
            this.label3.TabIndex = 4;
            this.label3.Text = "纸张:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // comboBox_Orientation
            // 
            this.comboBox_Orientation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBox_Orientation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Orientation.ItemHeight = 12;
            this.comboBox_Orientation.Location = new System.Drawing.Point(72, 40);
            this.comboBox_Orientation.Name = "comboBox_Orientation";
            this.comboBox_Orientation.Size = new System.Drawing.Size(264, 20);
            this.comboBox_Orientation.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(8, 40);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(60, 23);
            this.label2.TabIndex = 2;
            this.label2.Text = "方向:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // comboBox_PrintDevice
            // 
            this.comboBox_PrintDevice.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBox_PrintDevice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_PrintDevice.ItemHeight = 12;
            this.comboBox_PrintDevice.Location = new System.Drawing.Point(72, 16);
            this.comboBox_PrintDevice.Name = "comboBox_PrintDevice";
            this.comboBox_PrintDevice.Size = new System.Drawing.Size(264, 20);
            this.comboBox_PrintDevice.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(60, 23);
            this.label1.TabIndex = 0;
            this.label1.Text = "打印机:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.groupBox3,
            this.groupBox2,
            this.comboBox_PaperSize,
            this.label3,
            this.comboBox_Orientation,
            this.label2,
            this.comboBox_PrintDevice,
            this.label1});
            this.groupBox1.Location = new System.Drawing.Point(168, 8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(344, 272);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "当前打印控制参数:";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.textBoxName,
            this.button1,
            this.buttonDel});
            this.groupBox4.Location = new System.Drawing.Point(168, 288);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(344, 50);
            this.groupBox4.TabIndex = 3;
            this.groupBox4.TabStop = false;
            // 
            // textBoxName
            // 
            this.textBoxName.Location = new System.Drawing.Point(98, 19);
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.Size = new System.Drawing.Size(110, 21);
            this.textBoxName.TabIndex = 2;
            this.textBoxName.Text = "";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(12, 17);
            this.button1.Name = "button1";
            this.button1.TabIndex = 1;
            this.button1.Text = "增加(&A)";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // buttonDel
            // 
            this.buttonDel.Location = new System.Drawing.Point(259, 17);
            this.buttonDel.Name = "buttonDel";
            this.buttonDel.TabIndex = 1;
            this.buttonDel.Text = "删除(&A)";
            this.buttonDel.Click += new System.EventHandler(this.buttonDel_Click);
            // 
            // PrintControlEdit
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(520, 373);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.groupBox4,
            this.groupBox1,
            this.buttonSave,
            this.dataGrid1,
            this.buttonQuit});
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PrintControlEdit";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "打印控制编辑";
            this.Load += new System.EventHandler(this.PrintControlEdit_Load);
            this.Activated += new System.EventHandler(this.PrintControlEdit_Activated);
            this.Enter += new System.EventHandler(this.PrintControlEdit_Enter);
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSet1)).EndInit();
            this.groupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_FootmarkSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_NormalSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_CaptionSize)).EndInit();
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Down)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Up)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Right)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Left)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

		/// <summary>
		/// Set true by dt_Column_Changed on any column change of any row. It is cleared by
		/// BindData, Load, a successful save and the first Enter and Activated events, and only
		/// buttonQuit_Click reads it.
		/// </summary>
		private bool IsModified = false;

		/// <summary>
		/// The installed-font collection whose Families fill the three name arrays in Load.
		/// </summary>
		private System.Drawing.Text.InstalledFontCollection fc = null;
		private System.Drawing.FontFamily[] fontFamilies = null;
		/// <summary>
		/// Filled in Load in the order of fontFamilies. BindData makes each array the DataSource of
		/// one font combo.
		/// </summary>
		private string[] fnameListCaption = null;
		private string[] fnameListNormal = null;
		private string[] fnameListFoot = null;

		/// <summary>
		/// DisplayMember and ValueMember resolve public properties, not fields, so Code and Name
		/// must stay properties for the orientation combo to bind.
		/// </summary>
		private struct PrintOrient
		{
			private int code;
			private string name;
			public PrintOrient(int code, string name)
			{
				this.code = code;
				this.name = name;
			}
            public int Code
			{
                get { return code; }
                set { code = value; }
			}
			public string Name
			{
				get
				{
					return name;
				}
				set
				{
					name = value;
				}
			}
		}
		/// <summary>
		/// Assigned in Load before BindData(true), which makes it the orientation combo's
		/// DataSource.
		/// </summary>
		PrintOrient[]    orientList = null;
		
		/// <summary>
		/// 绑定数据
		/// </summary>
		/// <param name="bb">第一次绑定数据源</param>
		private void BindData(bool bb)
		{
			// Adding a second binding for the same control property throws, so every binding is
			// cleared before any are added.
			comboBox_CaptionFont.DataBindings.Clear();
			comboBox_FootmarkFont.DataBindings.Clear();
			comboBox_NormalFont.DataBindings.Clear();

			numericUpDown_CaptionSize.DataBindings.Clear();
			numericUpDown_NormalSize.DataBindings.Clear();
			numericUpDown_FootmarkSize.DataBindings.Clear();

			numericUpDown_Left.DataBindings.Clear();
			numericUpDown_Right.DataBindings.Clear();
			numericUpDown_Up.DataBindings.Clear();
			numericUpDown_Down.DataBindings.Clear();

			comboBox_PrintDevice.DataBindings.Clear();
			comboBox_PaperSize.DataBindings.Clear();
			comboBox_Orientation.DataBindings.Clear();
			

			// When bb is false, the bindings are only cleared and nothing is bound again. The only
			// call in this form, in Load, passes true.
			if ( bb )
			{
				// The TextChanged handlers stay detached while bindings are added, so they do not
				// run while the controls load the first row's values.
				TrySwitchEventHandler(false);

				comboBox_CaptionFont.DataSource = fnameListCaption;
				// The stored font name must equal an installed family name exactly for the combo
				// to show it.
				comboBox_CaptionFont.DataBindings.Add("SelectedItem", pcTable, "标题字体");

				comboBox_FootmarkFont.DataSource = fnameListFoot;
				comboBox_FootmarkFont.DataBindings.Add("SelectedItem", pcTable, "尾注字体");

				comboBox_NormalFont.DataSource = fnameListNormal;
				comboBox_NormalFont.DataBindings.Add("SelectedItem", pcTable, "正文字体");

                numericUpDown_CaptionSize.DataBindings.Add("Value", pcTable, "标题大小");
                numericUpDown_NormalSize.DataBindings.Add("Value", pcTable, "正文大小");
                numericUpDown_FootmarkSize.DataBindings.Add("Value", pcTable, "尾注大小");

                numericUpDown_Left.DataBindings.Add("Value", pcTable, "左边距");
                numericUpDown_Right.DataBindings.Add("Value", pcTable, "右边距");
                numericUpDown_Up.DataBindings.Add("Value", pcTable, "上边距");
                numericUpDown_Down.DataBindings.Add("Value", pcTable, "下边距");

				// The paper combo has no DataSource, only the Items added in Load. A stored paper
				// name shows only if it equals one of those item strings exactly.
				comboBox_PaperSize.DataBindings.Add("SelectedItem", pcTable, "打印纸张");
				comboBox_Orientation.DataSource      = orientList;
				comboBox_Orientation.DisplayMember   = "Name";
				// ValueMember must be set before SelectedValue is bound, or SelectedValue has no
				// member to read.
				comboBox_Orientation.ValueMember     = "Code";
				comboBox_Orientation.DataBindings.Add("SelectedValue", pcTable, "打印方向");
                comboBox_PrintDevice.DataBindings.Add("SelectedItem", pcTable, "打印机");

				// From here on, typing in a size or margin box runs its handler, which turns the
				// text into Value, the property bound to the row column.
				TrySwitchEventHandler(true);
			}




			// The edit controls follow the position of this manager, so setting it selects which
			// row they show and edit.
			bmTable = this.BindingContext[pcTable];
			bmTable.Position = 0;
			// These subscriptions are added on every call of BindData and are never removed.
			bmTable.CurrentChanged += new System.EventHandler(this.BindManager_CurrentChanged);
			bmTable.PositionChanged += new System.EventHandler(this.BindManager_PositionChanged);
			pcTable.ColumnChanged +=new DataColumnChangeEventHandler(dt_Column_Changed);
			
			IsModified = false;

		}
		/// <summary>
		/// bAdd true attaches the seven TextChanged handlers and false detaches them. Detaching
		/// with a newly made delegate still works because delegates compare equal when their target
		/// and method match, and removing one that is not attached does nothing.
		/// </summary>
		private void TrySwitchEventHandler(bool bAdd)
		{
			if ( bAdd )
			{
				try
				{
					numericUpDown_CaptionSize.TextChanged   += new EventHandler(numericUpDown_CaptionSize_TextChanged);
					numericUpDown_NormalSize.TextChanged    += new EventHandler(numericUpDown_NormalSize_TextChanged);
					numericUpDown_FootmarkSize.TextChanged  += new EventHandler(numericUpDown_FootmarkSize_TextChanged);
					numericUpDown_Left.TextChanged          += new EventHandler(numericUpDown_Left_TextChanged);
					numericUpDown_Right.TextChanged         += new EventHandler(numericUpDown_Right_TextChanged);
					numericUpDown_Up.TextChanged            += new EventHandler(numericUpDown_Up_TextChanged);
					numericUpDown_Down.TextChanged          += new EventHandler(numericUpDown_Down_TextChanged);
				}
				catch( Exception )
				{
				}
			}
			else
			{
				try
				{
					numericUpDown_CaptionSize.TextChanged   -= new EventHandler(numericUpDown_CaptionSize_TextChanged);
					numericUpDown_NormalSize.TextChanged    -= new EventHandler(numericUpDown_NormalSize_TextChanged);
					numericUpDown_FootmarkSize.TextChanged  -= new EventHandler(numericUpDown_FootmarkSize_TextChanged);
					numericUpDown_Left.TextChanged          -= new EventHandler(numericUpDown_Left_TextChanged);
					numericUpDown_Right.TextChanged         -= new EventHandler(numericUpDown_Right_TextChanged);
					numericUpDown_Up.TextChanged            -= new EventHandler(numericUpDown_Up_TextChanged);
                    numericUpDown_Down.TextChanged          -= new EventHandler(numericUpDown_Down_TextChanged);
				}
				catch( Exception )
				{
				}
			}
			
		}
		/// <summary>
		/// 窗口装载
		/// </summary>
		private void PrintControlEdit_Load(object sender, System.EventArgs e)
		{
			// An owned form takes its owner's icon. A form without an owner keeps its own.
			if ( this.Owner != null )
				this.Icon  = this.Owner.Icon;
			// The font group is disabled, so fonts and sizes show here but cannot be edited.
			groupBox3.Enabled = false;
			// The update command reads columns by name, so this select must return every column
			// listed in GenerateUpdateCommand.
			da1 = Tool.GetRationDataAdapter("select * from 打印设置控制表");
			// pcTable defines no columns in the designer, so Fill creates them from the select
			// result. Every column named in BindData and GenerateUpdateCommand must come back from
			// this query.
			da1.Fill(pcTable);
			// The grid can neither add nor delete rows itself. Rows are added only by
			// button1_Click and removed only by buttonDel_Click.
			pcTable.DefaultView.AllowNew    = false;
			pcTable.DefaultView.AllowDelete = false;
			
			//
			// 取得系统使用的字体Families, 并且放入字符串数组中
			//
			fc = new System.Drawing.Text.InstalledFontCollection();
			fontFamilies = fc.Families;

			// tt sizes all three arrays, so each index i holds the same family name in every
			// array.
			int tt = fontFamilies.Length;
			// Each font combo gets its own array. Three combos sharing one array as DataSource
			// would share one currency manager in this form's BindingContext, and picking a font
			// in one would move the others.
			fnameListCaption = new string[tt];
			fnameListFoot    = new string[tt];
			fnameListNormal  = new string[tt];
			int i = 0;
			
			foreach( System.Drawing.FontFamily ft1 in fontFamilies )
			{
				fnameListNormal[i]    = ft1.Name;
				fnameListFoot[i]      = ft1.Name;
				fnameListCaption[i]   = ft1.Name;
				i += 1;
			}

			//////////////////////////////////////////////////////////////////////////
			//
			// 为打印纸张名称填充缺省打印机支持的纸张
			//
			PrintDocument   tempDoc = new PrintDocument();
			// Paper names come from the default printer's paper list, whatever printer the profile
			// names.
			foreach( PaperSize p in tempDoc.PrinterSettings.PaperSizes )
			{
				// Items are added unsorted, in the order the printer reports them.
				comboBox_PaperSize.Items.Add( p.PaperName );
			}

			// Code 0 or 1 is what goes into 打印方向 through SelectedValue. The Name text is only
			// shown.
			PrintOrient[]   localOrients = new PrintOrient[2]{new PrintOrient(0, "横向"), new PrintOrient(1, "纵向")};
			orientList = localOrients;
			
			// The printer column may hold this entry or an installed printer name. A stored name
			// that matches no item does not show up in the combo.
			comboBox_PrintDevice.Items.Add("[系统缺省]");
			// The default entry takes index 0, and the installed printers follow in the order the
			// system lists them.
			foreach( string devName in System.Drawing.Printing.PrinterSettings.InstalledPrinters )
			{
				comboBox_PrintDevice.Items.Add(devName);
			}

			BindData(true);
			// Binding raises ColumnChanged, which sets IsModified, so both the row states and the
			// flag are reset afterwards.
			pcTable.AcceptChanges();

			IsModified = false;
			// For a read-only user, the three buttons that change data are also disabled
			// explicitly, after the general read-only call.
			if( ResExt.ReadOnlyFormAndControls.ReadOnlyUser )
			{
				ResExt.ReadOnlyFormAndControls.ReadOnlyForm(this);
				button1.Enabled = false;
				buttonDel.Enabled = false;
				buttonSave.Enabled = false;
			}

			ResExt.ReadOnlyFormAndControls.SetFlatButton_Form(this);
			DoValidButtonState();
			// Cleared again because the read-only and button-style calls above may raise
			// ColumnChanged.
			IsModified = false;
		}
		/// <summary>
		/// Builds one parameterized UPDATE for a single row and leaves running it to the caller.
		/// Values come from the row's current version, so the row must not be in the Deleted state
		/// when this is called.
		/// </summary>
		private System.Data.OleDb.OleDbCommand GenerateUpdateCommand(DataRow row, 
			System.Data.OleDb.OleDbTransaction trans)
		{
			string updateSql = 
@"Update 打印设置控制表 Set 打印控制名称=?,
				打印机 = ?,打印方向 = ?,打印纸张 = ?,左边距 = ?,右边距 = ?,上边距 = ?,下边距 = ?,
                标题字体 = ?,标题大小 = ?,正文字体 = ?,正文大小 = ?,尾注字体 = ?,尾注大小 = ? Where
                信息ID = ? ";
			// OleDb binds parameters by position and ignores their names, so this list must follow
			// the ? placeholders in updateSql exactly, with 信息ID last for the Where clause.
			string[]   fields = new string[] {
				"打印控制名称", "打印机", "打印方向", "打印纸张",
				"左边距", "右边距", "上边距", "下边距",
				"标题字体", "标题大小", "正文字体", "正文大小",
				"尾注字体", "尾注大小", "信息ID" };

			// The command is given trans because OleDb will not run a command on a connection that
			// has a pending transaction unless the command carries that transaction.
			OleDbCommand   cmd = new OleDbCommand(updateSql, Tool.ConnectionRation, trans);
			foreach( string field in fields )
			{
				// The "@" names are only labels; each value is taken from the row column of the
				// same name, so every listed column must exist in pcTable.
				cmd.Parameters.AddWithValue("@" + field, row[field]);
			}
			return cmd;
		}

		/// <summary>
		/// Cancel keeps the form open, No closes it without writing anything, and Yes writes every
		/// row and closes only if the commit succeeds.
		/// </summary>
		private void buttonQuit_Click(object sender, System.EventArgs e)
		{
			// Read-only users close without being asked to save.
			if ( ResExt.ReadOnlyFormAndControls.ReadOnlyUser )
			{
				this.Close();
				return;
			}
			DataTable    tChange = pcTable.GetChanges(DataRowState.Modified);
			// The prompt depends on IsModified, which only dt_Column_Changed sets.
			if ( IsModified == false )
			{
				this.Close();
				return;
			}
			DialogResult    result = MessageBox.Show("保存打印设置数据吗？", "确认", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
			if ( result == DialogResult.Cancel )
			{
				return;
			}
			else if ( result == DialogResult.Yes )
			{
				System.Data.OleDb.OleDbTransaction   trans = null;
				try
				{
					trans = Tool.ConnectionRation.BeginTransaction();
					// All rows are updated inside one transaction, so one failed row rolls back
					// every row.
					foreach( DataRow row in pcTable.Rows )
					{
						// Each row is written whether or not it changed. For example, a table of
						// three profiles where one was edited still sends three UPDATE statements.
						GenerateUpdateCommand(row, trans).ExecuteNonQuery();
					}
					IsModified = false;
					trans.Commit();
				}
				catch( Exception ex )
				{
					if ( trans != null )
					{
						try
						{
							trans.Rollback();
						}
						catch( Exception )
						{}
					}
                    // On failure the rows keep their changed state and IsModified stays true, so a
                    // later quit asks to save again.
                    CommonForm.ShowExceptionInfoForm(66, "打印控制信息更新数据库出错！", ex.Message);
					return;
				}
				// Runs only after a successful commit. On failure the method has already returned
				// and the form stays open.
				pcTable.AcceptChanges();
				this.Close();
			}
			else
			{
				// Edits still in pcTable are discarded with the form and are never written.
				this.Close();
				return ;
			}
		}
		private void BindManager_CurrentChanged(object sender, System.EventArgs e)
		{
		}

		private void BindManager_PositionChanged(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Any column write sets the flag, including the ID written after an add. A quit right
		/// after adding a profile therefore still asks whether to save.
		/// </summary>
		private void dt_Column_Changed(object sender, System.Data.DataColumnChangeEventArgs e)
		{
			IsModified = true;
		}

		private void dataGrid1_CurrentCellChanged(object sender, System.EventArgs e)
		{
			// 
			// update the position just when some user chooses another row.
			// The grid can report its first row while the load fills the table, before BindData
			// has made bmTable.
			if ( bmTable == null )
				return;
			// With DataMember empty, this key is the same as BindingContext[pcTable], so it
			// resolves to the same manager as bmTable.
			BindingManagerBase  currencyManager1 = 
				this.BindingContext[dataGrid1.DataSource, dataGrid1.DataMember];
			// Copies the grid's selected row into bmTable so the edit controls show the row the
			// user picked.
			bmTable.Position  = currencyManager1.Position ;			
		}

		/// <summary>
		/// Adds a profile by copying every column of the 系统缺省控制 row except 信息ID, giving the copy
		/// the typed name, and inserting it through OleDbCommandGenerator inside a transaction.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
			// The trimmed text is written back into the box, so the duplicate check and the stored
			// name both use it. For example, "  A4 " becomes "A4".
			this.textBoxName.Text = this.textBoxName.Text.Trim();
		
			//
			// 检查名称是否合适
			//
			if ( this.textBoxName.Text.Length == 0 )
			{
				this.textBoxName.Focus();
				MessageBox.Show("请输入合适的名称");
				return;
			}

            //
            // 检查名称是否已经存在
            //
			foreach( DataRow row1 in pcTable.Rows )
			{
				// The comparison is exact and case-sensitive, after the trim above.
				if ( row1["打印控制名称"].Equals(this.textBoxName.Text) )
				{
					MessageBox.Show("输入的名称已经存在了");
					return;
				}
            }

            //
            // 得到系统缺省控制的记录
            //
            DataRow   rSys = null;
			foreach( DataRow row1 in pcTable.Rows )
			{
				// The first row with this name serves as the template, and the search stops at it.
				if ( row1["打印控制名称"].Equals("系统缺省控制") )
				{
					rSys = row1;
					break;
                }
            }
            // With no row named 系统缺省控制 there is nothing to copy, so no profile is added.
            if ( rSys == null )
            {
                MessageBox.Show("没有找到系统缺省控制");
                return;
            }

            //
            // 插入新的记录
            //
            DataRow   rNew = pcTable.NewRow();
			foreach( DataColumn col in pcTable.Columns )
			{
				// 信息ID is skipped because the database assigns it as an auto-increment field.
				if ( col.ColumnName != "信息ID" )
					rNew[col.ColumnName] = rSys[col.ColumnName];
			}
			rNew["打印控制名称"] = this.textBoxName.Text;

			// The new row is in the Added state when the whole table is passed to the generator
			// below.
			pcTable.Rows.Add(rNew);

			OleDbTransaction   trans = null;
			try
			{
				trans = Tool.ConnectionRation.BeginTransaction();


				OleDbCommandGenerator  cmdGenerator1 = new OleDbCommandGenerator(pcTable, "打印设置控制表");
				cmdGenerator1.AutoIncField = "信息ID";
				cmdGenerator1.SetAutoIncFieldAsPKField();
				cmdGenerator1.Execute(trans,false,false,false);
				trans.Commit();
			}
			catch( System.Exception ex )
			{
				// A failed insert is rolled back and its row taken out of the local table again.
				if ( trans != null )
					trans.Rollback();
				// Remove on an Added row drops it completely, so the grid no longer lists it.
				pcTable.Rows.Remove(rNew);
				MessageBox.Show(this,"增加操作执行错误！\n" + ex.Message, GlobalVariant.TitleString);
				return;
			}

			// The new ID is written only into the local row. It must be the last row, which holds
			// because it was just added with Rows.Add.
			pcTable.Rows[pcTable.Rows.Count-1]["信息ID"] = brareria.FeeBank.FeeBankQuery.LatestID("打印设置控制表", null);

			foreach( DataRow row1 in pcTable.Rows )
			{
				// Closes any edit still open on a row, so that AcceptChanges below starts from
				// committed row values.
				row1.EndEdit();
			}
			// Accepts the local ID assignment, so it is not later treated as an unsaved change.
			pcTable.AcceptChanges();

			DoValidButtonState();
		}//end button1_Click

		/// <summary>
		/// Deletes the grid's current row through OleDbCommandGenerator inside a transaction, after
		/// the default-profile check and a confirmation prompt.
		/// </summary>
		private void buttonDel_Click(object sender, System.EventArgs e)
		{
			OleDbTransaction   trans = null;
			DataRow             row = null;
			try
			{
				BindingManagerBase  currencyManager1 = 
					this.BindingContext[dataGrid1.DataSource, dataGrid1.DataMember];
				// With no rows, Current throws. The catch below then shows the delete error
				// message while row is still null.
				DataRowView row1 = (DataRowView)currencyManager1.Current; 
				row = row1.Row ;
				// Equals on the boxed value also compares the type, so this matches only when 信息ID
				// holds an Int32 equal to 1.
				if ( row["信息ID"].Equals(1) )
				{
					MessageBox.Show(this,"系统默认打印控制不能删除!", "提示", 
						MessageBoxButtons.OK, MessageBoxIcon.Information);						
					return;
				}

				if ( MessageBox.Show(this,"真的要删除所选择的打印控制吗?",
					"提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) 
					== DialogResult.No )
					return;

				// The row was Unchanged after the earlier AcceptChanges, so Delete marks it
				// Deleted and keeps it in pcTable for the generator to see.
				row.Delete();
			
				trans = Tool.ConnectionRation.BeginTransaction();


				OleDbCommandGenerator  cmdGenerator1 = new OleDbCommandGenerator(pcTable, "打印设置控制表");
				cmdGenerator1.AutoIncField = "信息ID";
				cmdGenerator1.SetAutoIncFieldAsPKField();
				cmdGenerator1.Execute(trans,false,false,false);
				trans.Commit();
			}
			catch( System.Exception ex )
			{
				try
				{
					// trans is still null when the failure happens before BeginTransaction. The
					// empty catch absorbs the error from that call.
					trans.Rollback();
				}
				catch( System.Exception )
				{
				}
				// The row that could not be deleted is restored, so a later save can read it.
				if ( row != null )
					row.RejectChanges();
				MessageBox.Show(this,"删除操作执行错误！\n" + ex.Message, GlobalVariant.TitleString);
				return;
			}
			
			// Removes the Deleted row from pcTable for good, so later saves no longer meet it.
			pcTable.AcceptChanges();
			DoValidButtonState();
		}

		/// <summary>
		/// Called after load, add and delete, so the button follows the number of visible rows.
		/// </summary>
		private void DoValidButtonState()
		{
			// Delete stays available while any row is visible. The default profile is protected
			// only by the ID check in buttonDel_Click.
			buttonDel.Enabled = (pcTable.DefaultView.Count>0);
		}

		/// <summary>
		/// Unlike quitting, saving keeps the form open, and it does not ask for confirmation.
		/// </summary>
		private void buttonSave_Click(object sender, System.EventArgs e)
		{
			foreach( DataRow row in pcTable.Rows )
			{
				// Ends any edit the bound controls left open, so the values typed last reach the
				// row before it is read.
				row.EndEdit();
			}

			System.Data.OleDb.OleDbTransaction   trans = null;
			try
			{
				trans = Tool.ConnectionRation.BeginTransaction();
				// Every row is written, changed or not.
				foreach( DataRow row in pcTable.Rows )
				{
					GenerateUpdateCommand(row, trans).ExecuteNonQuery();
				}
				trans.Commit();
			}
			catch( Exception ex )
			{
				if ( trans != null )
				{
					try
					{
						trans.Rollback();
					}
					catch( Exception )
					{}
				}
                CommonForm.ShowExceptionInfoForm(66, "打印控制信息更新数据库出错！", ex.Message);
				return;
			}
			// Marks every row Unchanged once the commit succeeds. Together with clearing
			// IsModified, this stops the quit prompt.
			pcTable.AcceptChanges();
			IsModified = false;
		}

		/// <summary>
		/// The first entry and activation, right after the load, clear the flag; later ones, such
		/// as after a message box, leave the user's edits marked.
		/// </summary>
		private void PrintControlEdit_Enter(object sender, System.EventArgs e)
		{
			IsModified = false;
			this.Enter -= new System.EventHandler(this.PrintControlEdit_Enter);
		}

		private void PrintControlEdit_Activated(object sender, System.EventArgs e)
		{
			IsModified = false;
			this.Activated -= new System.EventHandler(this.PrintControlEdit_Activated);
		}

		/// <summary>
		/// For example, typed text "1.5" or "abc" makes int.Parse throw, and the box reverts to the
		/// current Value, such as "10".
		/// </summary>
		private void numericUpDown_CaptionSize_TextChanged(object sender, System.EventArgs e)
		{
            // A failed parse or a value outside Minimum and Maximum throws. The text then reverts
            // to the current Value, and that fires TextChanged again with valid text.
            try
            {
                numericUpDown_CaptionSize.Value = int.Parse(numericUpDown_CaptionSize.Text);
            }
            catch( Exception)
            {
                numericUpDown_CaptionSize.Text = numericUpDown_CaptionSize.Value.ToString();
            }
		}

		/// <summary>
		/// Works the same way as the caption-size handler, for the body font size.
		/// </summary>
		private void numericUpDown_NormalSize_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				numericUpDown_NormalSize.Value = int.Parse(numericUpDown_NormalSize.Text);
			}
			catch( Exception)
			{
				numericUpDown_NormalSize.Text = numericUpDown_NormalSize.Value.ToString();
			}
		}

		/// <summary>
		/// Works the same way as the caption-size handler, for the endnote font size.
		/// </summary>
		private void numericUpDown_FootmarkSize_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				numericUpDown_FootmarkSize.Value = int.Parse(numericUpDown_FootmarkSize.Text);
			}
			catch( Exception)
			{
				numericUpDown_FootmarkSize.Text = numericUpDown_FootmarkSize.Value.ToString();
			}
		}

		/// <summary>
		/// Works the same way as the caption-size handler, for the left margin. Text that does not
		/// parse reverts to the stored margin.
		/// </summary>
		private void numericUpDown_Left_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				numericUpDown_Left.Value = int.Parse(numericUpDown_Left.Text);
			}
			catch( Exception)
			{
				numericUpDown_Left.Text = numericUpDown_Left.Value.ToString();
			}
		}

		/// <summary>
		/// Works the same way for the top margin, with the same revert on bad text.
		/// </summary>
		private void numericUpDown_Up_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				numericUpDown_Up.Value = int.Parse(numericUpDown_Up.Text);
			}
			catch( Exception)
			{
				numericUpDown_Up.Text = numericUpDown_Up.Value.ToString();
			}
		}

		/// <summary>
		/// Works the same way for the right margin, with the same revert on bad text.
		/// </summary>
		private void numericUpDown_Right_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				numericUpDown_Right.Value = int.Parse(numericUpDown_Right.Text);
			}
			catch( Exception)
			{
				numericUpDown_Right.Text = numericUpDown_Right.Value.ToString();
			}
		}

		/// <summary>
		/// Works the same way for the bottom margin, with the same revert on bad text.
		/// </summary>
		private void numericUpDown_Down_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				numericUpDown_Down.Value = int.Parse(numericUpDown_Down.Text);
			}
			catch( Exception)
			{
				numericUpDown_Down.Text = numericUpDown_Down.Value.ToString();
			}
		}
    }
}
