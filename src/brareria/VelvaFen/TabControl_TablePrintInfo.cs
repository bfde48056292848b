/*
 * Lets the user edit print settings for each printable table of the current single project. These
 * settings are printer, orientation, paper, margins and three font/size pairs, plus a start page
 * number stored in a row of 费率表表一. The constructor prepares adapters and fills the lookup lists.
 * GetFromDatabase then loads the table rows into dt and binds the right-hand controls to dt's
 * current row. Moving the grid's current cell moves that binding, and choosing a named print
 * control in the grid cell's combo copies a library entry into the row. UpdateDatabase writes
 * every row and the start-page row back in one transaction, while bInInit keeps loading and
 * repositioning from setting the modified flag.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms; 
using System.ComponentModel;
using System.Drawing.Printing;

namespace brareria.VelvaFen
{
	public class TabControl_TablePrintInfo : panelBaseControl
	{
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox comboBox_PrintDevice;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox comboBox_Orientation;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox comboBox_PaperSize;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.NumericUpDown numericUpDown_Left;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.NumericUpDown numericUpDown_Right;
		private System.Windows.Forms.NumericUpDown numericUpDown_Down;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.NumericUpDown numericUpDown_Up;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.ComboBox comboBox_CaptionFont;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.NumericUpDown numericUpDown_CaptionSize;
		private System.Windows.Forms.NumericUpDown numericUpDown_NormalSize;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.ComboBox comboBox_NormalFont;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.NumericUpDown numericUpDown_FootmarkSize;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label13;
		private GARLETORDataGrid dataGrid_Table;
		private System.Windows.Forms.DataGridTableStyle dataGridTableStyle_PrintTable;
		private GARLETORTextBoxColumn dataGridTextBoxColumn_TableName;
		private GARLETORTextBoxColumn dataGridTextBoxColumn_Control;
		private System.Windows.Forms.ComboBox comboBox_FootmarkFont;
		private System.Windows.Forms.BindingManagerBase bmTable;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label label15;
		private NumTextBox textBox大排行起始页码;
		///<summary>
		///必需的设计器变量。
		///</summary>
		private System.ComponentModel.IContainer components = null;

		#region	
		/// <summary>
		/// Project-database adapter for the table list; the constructor builds its query, and
		/// GetFromDatabase fills dt from it.
		/// </summary>
		private System.Data.OleDb.OleDbDataAdapter da = null;
		/// <summary>
		/// One row per printable table, joined with its saved print settings; every bound control
		/// on the right edits the row at bmTable's position.
		/// </summary>
		private DataTable dt = null;
		private System.Drawing.Text.InstalledFontCollection fc = null;
		private System.Drawing.FontFamily[] fontFamilies = null;
		/// <summary>
		/// The three font lists hold the same names but are separate arrays. Each combo then gets
		/// its own CurrencyManager in the BindingContext; sharing one array would make choosing a
		/// font in one combo move the others too.
		/// </summary>
		private string[] fnameListCaption = null;
		private string[] fnameListNormal = null;
		private string[] fnameListFoot = null;
		/// <summary>
		/// Items for the orientation combo. Code is what gets stored in 打印方向 (0 or 1), and Name is
		/// what is shown.
		/// </summary>
		private PrintOrient[] orientList = null;
		/// <summary>
		/// Index of the grid row last mirrored into bmTable; it stays -1 until GetFromDatabase
		/// finds at least one row.
		/// </summary>
		private int curentRowIndex = -1;

		private System.Windows.Forms.ComboBox childControl = null;
		/// <summary>
		/// The print-control library read from the ration database; pcLibList holds its 打印控制名称
		/// values in row order for the cell combo.
		/// </summary>
		private System.Data.OleDb.OleDbDataAdapter daPCLib = null;
		private DataTable dtPCLib = null;
		private string[] pcLibList = null;
		/// <summary>
		/// Recreated each time the grid's control-name cell gets focus.
		/// </summary>
		private System.Windows.Forms.ComboBox comboBox_Control = null;

		/// <summary>
		/// While true, dt_Column_Changed does not mark the page modified; it is set during
		/// construction, loading and grid-driven repositioning.
		/// </summary>
		private bool bInInit = false;
		#endregion

		/// <summary>
		/// The orientation combo binds DisplayMember and ValueMember by property name, so Code and
		/// Name must stay public properties, not fields.
		/// </summary>
		private struct PrintOrient
		{
			private int code;
			private string name;
			public PrintOrient(int code, string name)
			{
				this.code	= code;
				this.name	= name;
			}

			public int Code
			{
				get
				{
					return this.code;
				}

				set
				{
					this.code	= value;;
				}
			}

			public string Name
			{
				get
				{
					return this.name;
				}

				set
				{
					this.name	= value;
				}
			}
		}

		/// <summary>
		/// Holds at most the first row of 费率表表一 for the current project; its 表名ID column carries
		/// the value shown in textBox大排行起始页码.
		/// </summary>
		private DataTable m_dt大排行打印信息 = new DataTable("费率表表一");
		public TabControl_TablePrintInfo()
		{
			// Windows Form 设计器支持所必需的
			InitializeComponent();

			// Shades the table-name column and makes its cells report disabled through
			// SetEnableValues.
			SetIndexOfColumn(this.dataGridTextBoxColumn_TableName, true);
			// The ration connection must be open before daPCLib is filled further down.
			if(NorvaNia.Tool.ConnectionRation.State != ConnectionState.Open) NorvaNia.Tool.OpenRationConnection();

			bInInit = true;

			this.Text	= "表格打印控制信息";
			this.Tag	= TREEITEMDATA.TIP_TREE_PRINTCONTROL;
			string sqlStr = "";
			// Both queries list only tables with 是否打印 <> 0 joined to their settings rows; the
			// non-standard branch adds the 备注 = 'CXDX' filter.
			if(GlobalVariant.m_bStandardGYS)
			{
				sqlStr = 
					string.Format("Select A.表格名称,A.表格编号,B.* From 概预算表格编号 AS A,单项工程打印设置控制表 As B Where A.单项工程ID = {0} And A.单项工程ID = B.单项工程ID And A.表格ID = B.表格ID And A.是否打印 <> 0", GlobalVariant.m_nCurrentSPID);
			}
			else
			{
				sqlStr = 
					string.Format("Select A.表格名称,A.表格编号,B.* From 概预算表格编号 AS A,单项工程打印设置控制表 As B Where A.单项工程ID = {0} And A.单项工程ID = B.单项工程ID And A.表格ID = B.表格ID And A.是否打印 <> 0 And 备注 = 'CXDX'", GlobalVariant.m_nCurrentSPID);
			}
			da = NorvaNia.Tool.GetProjectDataAdapter(sqlStr);

			// The name "TABLE" matches the MappingName of dataGridTableStyle_PrintTable, which is
			// what makes the grid apply the two styled columns.
			dt			= new DataTable("TABLE");
			fc			= new System.Drawing.Text.InstalledFontCollection();
			fontFamilies	= fc.Families;
			int nLen	= (int)fontFamilies.Length;
			fnameListCaption		= new string[nLen];
			fnameListFoot			= new string[nLen];
			fnameListNormal			= new string[nLen];
			int index	= 0;
			foreach(FontFamily family in fontFamilies)
			{
				fnameListNormal[index]				= family.Name;
				fnameListFoot[index]				= family.Name;
				fnameListCaption[index++]			= family.Name;
			}

			// Paper names come from the default printer's settings. A stored 打印纸张 value shows in
			// the combo only if it equals one of these names.
			PrintDocument doc = new PrintDocument();
			foreach(PaperSize size in doc.PrinterSettings.PaperSizes)
			{
				this.comboBox_PaperSize.Items.Add(size.PaperName);
			}

			this.orientList		= new PrintOrient[]
							  {
								  new PrintOrient(0, "横向"),
								  new PrintOrient(1, "纵向")
							  };

			// Entry 0 is the default-printer placeholder; installed printer names follow, and 打印机
			// is bound by SelectedItem, so the stored text must match exactly.
			this.comboBox_PrintDevice.Items.Add("[系统缺省]");
			foreach(string strPrinterName in PrinterSettings.InstalledPrinters)
			{
				this.comboBox_PrintDevice.Items.Add(strPrinterName);
			}

			this.childControl	= new System.Windows.Forms.ComboBox();
			this.childControl.Items.Add("打印设置控制表");

			daPCLib = NorvaNia.Tool.GetRationDataAdapter("Select * From 打印设置控制表");
			dtPCLib = new DataTable("PRINTCONTROLLIB");
			daPCLib.Fill(dtPCLib);

			// This local adapter shadows the field da and is disposed after filling; only
			// m_dt大排行打印信息 keeps the data.
			using(System.Data.OleDb.OleDbDataAdapter da = NorvaNia.Tool.GetProjectDataAdapter(string.Format("Select * From 费率表表一 Where 单项工程ID={0}", GlobalVariant.m_nCurrentSPID)))
			{
				da.Fill(m_dt大排行打印信息);
				if(this.m_dt大排行打印信息.Rows.Count > 0)
				{
					// An existing row supplies the start page from its 表名ID column.
					this.textBox大排行起始页码.Value = Convert.ToInt32(this.m_dt大排行打印信息.Rows[0]["表名ID"]);
				}
				else
				{
					//采用默认值
					DataColumn dc = this.m_dt大排行打印信息.Columns["ID"];
					// With no row yet, column defaults are prepared so the row UpdateDatabase may
					// add is complete. ID auto-increments downward from its seed, string columns
					// default to "空", and every other column defaults to 0.
					dc.AutoIncrement = true;
					dc.AutoIncrementStep = -1;
					foreach(DataColumn dc1 in this.m_dt大排行打印信息.Columns)
					{
						if(dc1 != dc)
						{
							if(dc1.DataType == typeof(string))
							{
								dc1.DefaultValue = "空";
							}
							else
							{
								dc1.DefaultValue = 0;
							}
						}
					}
				}
			}

			// pcLibList must be filled before any grid cell focus, since ComboBox_GotFocus copies
			// it into the cell combo.
			this.pcLibList		= new string[this.dtPCLib.Rows.Count];
			index				= 0;
			foreach(DataRow row in this.dtPCLib.Rows)
				this.pcLibList[index++] = row["打印控制名称"].ToString();

			bInInit = false;

			// Only the font group box is disabled here; see EnableControls.
			this.EnableControls(false);

			this.HelpString	= "4-7";
		}

		/// <summary>
		/// Only false has an effect: it disables groupBox3, while true returns without touching any
		/// control.
		/// </summary>
		private void EnableControls(bool enabled)
		{
			if(enabled)
			{
				return;
			}
			this.groupBox3.Enabled					= enabled;
		}

		/// <summary>
		/// Sets the column's background brush; with bApplyAll it also subscribes SetEnableValues so
		/// every cell of the column is reported disabled.
		/// </summary>
		private void SetIndexOfColumn(GARLETORTextBoxColumn column, bool bApplyAll)
		{
			column.BrushColor	= Color.FromArgb(245, 245, 245);
			if(bApplyAll)
				column.CheckCellEnabled				+= new EnableCellEventHandler(SetEnableValues);
		}

		private void SetEnableValues(object sender, DataGridEnableEventArgs e) 
		{
			e.EnableValue	= false;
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

		#region 组件设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label14 = new System.Windows.Forms.Label();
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
			this.dataGrid_Table = new brareria.GARLETORDataGrid();
			this.dataGridTableStyle_PrintTable = new System.Windows.Forms.DataGridTableStyle();
			this.dataGridTextBoxColumn_TableName = new brareria.GARLETORTextBoxColumn();
			this.dataGridTextBoxColumn_Control = new brareria.GARLETORTextBoxColumn();
			this.label15 = new System.Windows.Forms.Label();
			this.textBox大排行起始页码 = new brareria.NumTextBox();
			this.groupBox1.SuspendLayout();
			this.groupBox3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_FootmarkSize)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_NormalSize)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_CaptionSize)).BeginInit();
			this.groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Down)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Up)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Right)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Left)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid_Table)).BeginInit();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.textBox大排行起始页码,
																					this.label15,
																					this.label14,
																					this.groupBox3,
																					this.groupBox2,
																					this.comboBox_PaperSize,
																					this.label3,
																					this.comboBox_Orientation,
																					this.label2,
																					this.comboBox_PrintDevice,
																					this.label1});
			this.groupBox1.Location = new System.Drawing.Point(458, 0);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(208, 484);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "当前打印控制参数:";
			// 
			// label14
			// 
			this.label14.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label14.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.label14.Location = new System.Drawing.Point(4, 308);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(200, 172);
			this.label14.TabIndex = 8;
			this.label14.Text = "提示信息:";
			// 
			// groupBox3
			// 
			this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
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
			this.groupBox3.Size = new System.Drawing.Size(208, 88);
			this.groupBox3.TabIndex = 7;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "字体设置:";
			// 
			// numericUpDown_FootmarkSize
			// 
			this.numericUpDown_FootmarkSize.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.numericUpDown_FootmarkSize.Location = new System.Drawing.Point(160, 60);
			this.numericUpDown_FootmarkSize.Name = "numericUpDown_FootmarkSize";
			this.numericUpDown_FootmarkSize.Size = new System.Drawing.Size(40, 21);
			this.numericUpDown_FootmarkSize.TabIndex = 11;
			this.numericUpDown_FootmarkSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numericUpDown_FootmarkSize.TextChanged += new System.EventHandler(this.numericUpDown_FootmarkSize_TextChanged);
			// 
			// label12
			// 
			this.label12.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.label12.AutoSize = true;
			this.label12.Location = new System.Drawing.Point(124, 64);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(35, 14);
			this.label12.TabIndex = 10;
			this.label12.Text = "字号:";
			// 
			// comboBox_FootmarkFont
			// 
			this.comboBox_FootmarkFont.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_FootmarkFont.Location = new System.Drawing.Point(64, 60);
			this.comboBox_FootmarkFont.Name = "comboBox_FootmarkFont";
			this.comboBox_FootmarkFont.Size = new System.Drawing.Size(60, 20);
			this.comboBox_FootmarkFont.TabIndex = 9;
			// 
			// label13
			// 
			this.label13.AutoSize = true;
			this.label13.Location = new System.Drawing.Point(4, 64);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(60, 14);
			this.label13.TabIndex = 8;
			this.label13.Text = "尾注字体:";
			// 
			// numericUpDown_NormalSize
			// 
			this.numericUpDown_NormalSize.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.numericUpDown_NormalSize.Location = new System.Drawing.Point(160, 36);
			this.numericUpDown_NormalSize.Name = "numericUpDown_NormalSize";
			this.numericUpDown_NormalSize.Size = new System.Drawing.Size(40, 21);
			this.numericUpDown_NormalSize.TabIndex = 7;
			this.numericUpDown_NormalSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numericUpDown_NormalSize.TextChanged += new System.EventHandler(this.numericUpDown_NormalSize_TextChanged);
			// 
			// label10
			// 
			this.label10.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(124, 40);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(35, 14);
			this.label10.TabIndex = 6;
			this.label10.Text = "字号:";
			// 
			// comboBox_NormalFont
			// 
			this.comboBox_NormalFont.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_NormalFont.Location = new System.Drawing.Point(64, 36);
			this.comboBox_NormalFont.Name = "comboBox_NormalFont";
			this.comboBox_NormalFont.Size = new System.Drawing.Size(60, 20);
			this.comboBox_NormalFont.TabIndex = 5;
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.Location = new System.Drawing.Point(4, 40);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(60, 14);
			this.label11.TabIndex = 4;
			this.label11.Text = "正文字体:";
			// 
			// numericUpDown_CaptionSize
			// 
			this.numericUpDown_CaptionSize.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.numericUpDown_CaptionSize.Location = new System.Drawing.Point(160, 12);
			this.numericUpDown_CaptionSize.Name = "numericUpDown_CaptionSize";
			this.numericUpDown_CaptionSize.Size = new System.Drawing.Size(40, 21);
			this.numericUpDown_CaptionSize.TabIndex = 3;
			this.numericUpDown_CaptionSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numericUpDown_CaptionSize.TextChanged += new System.EventHandler(this.numericUpDown_CaptionSize_TextChanged);
			// 
			// label9
			// 
			this.label9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(124, 16);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(35, 14);
			this.label9.TabIndex = 2;
			this.label9.Text = "字号:";
			// 
			// comboBox_CaptionFont
			// 
			this.comboBox_CaptionFont.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_CaptionFont.Location = new System.Drawing.Point(64, 12);
			this.comboBox_CaptionFont.Name = "comboBox_CaptionFont";
			this.comboBox_CaptionFont.Size = new System.Drawing.Size(60, 20);
			this.comboBox_CaptionFont.TabIndex = 1;
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(4, 16);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(60, 14);
			this.label8.TabIndex = 0;
			this.label8.Text = "标题字体:";
			// 
			// groupBox2
			// 
			this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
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
			this.groupBox2.Size = new System.Drawing.Size(208, 76);
			this.groupBox2.TabIndex = 6;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "边距设置";
			// 
			// numericUpDown_Down
			// 
			this.numericUpDown_Down.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.numericUpDown_Down.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.numericUpDown_Down.Location = new System.Drawing.Point(148, 40);
			this.numericUpDown_Down.Name = "numericUpDown_Down";
			this.numericUpDown_Down.Size = new System.Drawing.Size(52, 21);
			this.numericUpDown_Down.TabIndex = 7;
			this.numericUpDown_Down.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numericUpDown_Down.TextChanged += new System.EventHandler(this.numericUpDown_Down_TextChanged);
			// 
			// label6
			// 
			this.label6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(104, 44);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(48, 14);
			this.label6.TabIndex = 6;
			this.label6.Text = "下边距:";
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(4, 44);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(48, 14);
			this.label7.TabIndex = 4;
			this.label7.Text = "上边距:";
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// numericUpDown_Up
			// 
			this.numericUpDown_Up.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.numericUpDown_Up.Location = new System.Drawing.Point(52, 40);
			this.numericUpDown_Up.Name = "numericUpDown_Up";
			this.numericUpDown_Up.Size = new System.Drawing.Size(48, 21);
			this.numericUpDown_Up.TabIndex = 5;
			this.numericUpDown_Up.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numericUpDown_Up.TextChanged += new System.EventHandler(this.numericUpDown_Up_TextChanged);
			// 
			// numericUpDown_Right
			// 
			this.numericUpDown_Right.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.numericUpDown_Right.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.numericUpDown_Right.Location = new System.Drawing.Point(148, 16);
			this.numericUpDown_Right.Name = "numericUpDown_Right";
			this.numericUpDown_Right.Size = new System.Drawing.Size(52, 21);
			this.numericUpDown_Right.TabIndex = 3;
			this.numericUpDown_Right.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numericUpDown_Right.TextChanged += new System.EventHandler(this.numericUpDown_Right_TextChanged);
			// 
			// label5
			// 
			this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(104, 20);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(48, 14);
			this.label5.TabIndex = 2;
			this.label5.Text = "右边距:";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(4, 20);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(48, 14);
			this.label4.TabIndex = 0;
			this.label4.Text = "左边距:";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// numericUpDown_Left
			// 
			this.numericUpDown_Left.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.numericUpDown_Left.Location = new System.Drawing.Point(52, 16);
			this.numericUpDown_Left.Name = "numericUpDown_Left";
			this.numericUpDown_Left.Size = new System.Drawing.Size(48, 21);
			this.numericUpDown_Left.TabIndex = 1;
			this.numericUpDown_Left.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numericUpDown_Left.TextChanged += new System.EventHandler(this.numericUpDown_Left_TextChanged);
			// 
			// comboBox_PaperSize
			// 
			this.comboBox_PaperSize.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.comboBox_PaperSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_PaperSize.Location = new System.Drawing.Point(64, 64);
			this.comboBox_PaperSize.Name = "comboBox_PaperSize";
			this.comboBox_PaperSize.Size = new System.Drawing.Size(136, 20);
			this.comboBox_PaperSize.TabIndex = 5;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 64);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(48, 23);
			this.label3.TabIndex = 4;
			this.label3.Text = "纸张:";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// comboBox_Orientation
			// 
			this.comboBox_Orientation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.comboBox_Orientation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_Orientation.ItemHeight = 12;
			this.comboBox_Orientation.Location = new System.Drawing.Point(64, 40);
			this.comboBox_Orientation.Name = "comboBox_Orientation";
			this.comboBox_Orientation.Size = new System.Drawing.Size(136, 20);
			this.comboBox_Orientation.TabIndex = 3;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(16, 40);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(40, 23);
			this.label2.TabIndex = 2;
			this.label2.Text = "方向:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// comboBox_PrintDevice
			// 
			this.comboBox_PrintDevice.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.comboBox_PrintDevice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_PrintDevice.Location = new System.Drawing.Point(64, 16);
			this.comboBox_PrintDevice.Name = "comboBox_PrintDevice";
			this.comboBox_PrintDevice.Size = new System.Drawing.Size(136, 20);
			this.comboBox_PrintDevice.TabIndex = 1;
			this.comboBox_PrintDevice.SelectedIndexChanged += new System.EventHandler(this.comboBox_PrintDevice_SelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(48, 23);
			this.label1.TabIndex = 0;
			this.label1.Text = "打印机:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// dataGrid_Table
			// 
			this.dataGrid_Table.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.dataGrid_Table.CaptionBackColor = System.Drawing.SystemColors.Info;
			this.dataGrid_Table.CaptionForeColor = System.Drawing.SystemColors.InfoText;
			this.dataGrid_Table.CaptionText = "打印控制列表";
			this.dataGrid_Table.ColumnWidthFixed = false;
			this.dataGrid_Table.DataMember = "";
			this.dataGrid_Table.DefaultFilter = "";
			this.dataGrid_Table.FullRowSelect = true;
			this.dataGrid_Table.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGrid_Table.Location = new System.Drawing.Point(8, 8);
			this.dataGrid_Table.Name = "dataGrid_Table";
			this.dataGrid_Table.NeedFilter = false;
			this.dataGrid_Table.RowHeaderWidth = 7;
			this.dataGrid_Table.RowHeightFixed = true;
			this.dataGrid_Table.Size = new System.Drawing.Size(442, 476);
			this.dataGrid_Table.TabIndex = 1;
			this.dataGrid_Table.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
																										this.dataGridTableStyle_PrintTable});
			this.dataGrid_Table.TreatDblClickRow = false;
			this.dataGrid_Table.TreatEnterToTab = true;
			this.dataGrid_Table.CurrentCellChanged += new System.EventHandler(this.dataGrid_Table_CurrentCellChanged);
			// 
			// dataGridTableStyle_PrintTable
			// 
			this.dataGridTableStyle_PrintTable.AllowSorting = false;
			this.dataGridTableStyle_PrintTable.DataGrid = this.dataGrid_Table;
			this.dataGridTableStyle_PrintTable.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
																															this.dataGridTextBoxColumn_TableName,
																															this.dataGridTextBoxColumn_Control});
			this.dataGridTableStyle_PrintTable.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGridTableStyle_PrintTable.MappingName = "TABLE";
			this.dataGridTableStyle_PrintTable.PreferredRowHeight = 18;
			this.dataGridTableStyle_PrintTable.RowHeaderWidth = 7;
			// 
			// dataGridTextBoxColumn_TableName
			// 
			this.dataGridTextBoxColumn_TableName.BrushColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(245)), ((System.Byte)(245)));
			this.dataGridTextBoxColumn_TableName.Col = 0;
			this.dataGridTextBoxColumn_TableName.Format = "";
			this.dataGridTextBoxColumn_TableName.FormatInfo = null;
			this.dataGridTextBoxColumn_TableName.HeaderText = "表格名称";
			this.dataGridTextBoxColumn_TableName.MappingName = "表格名称";
			this.dataGridTextBoxColumn_TableName.NullText = "";
			this.dataGridTextBoxColumn_TableName.ReadOnly = true;
			this.dataGridTextBoxColumn_TableName.Width = 255;
			// 
			// dataGridTextBoxColumn_Control
			// 
			this.dataGridTextBoxColumn_Control.BrushColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(245)), ((System.Byte)(245)));
			this.dataGridTextBoxColumn_Control.Col = 1;
			this.dataGridTextBoxColumn_Control.Format = "";
			this.dataGridTextBoxColumn_Control.FormatInfo = null;
			this.dataGridTextBoxColumn_Control.HeaderText = "打印控制名称";
			this.dataGridTextBoxColumn_Control.MappingName = "打印控制名称";
			this.dataGridTextBoxColumn_Control.NullText = "（系统缺省）";
			this.dataGridTextBoxColumn_Control.Width = 75;
			// 
			// label15
			// 
			this.label15.Location = new System.Drawing.Point(12, 276);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(140, 23);
			this.label15.TabIndex = 9;
			this.label15.Text = "大排行打印时起始页码:";
			this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// textBox大排行起始页码
			// 
			this.textBox大排行起始页码.Location = new System.Drawing.Point(156, 276);
			this.textBox大排行起始页码.Name = "textBox大排行起始页码";
			this.textBox大排行起始页码.OnlyNumber = true;
			this.textBox大排行起始页码.Size = new System.Drawing.Size(44, 21);
			this.textBox大排行起始页码.TabIndex = 10;
			this.textBox大排行起始页码.Text = "1";
			this.textBox大排行起始页码.Value = new decimal(new int[] {
																		 1,
																		 0,
																		 0,
																		 0});
			// 
			// TabControl_TablePrintInfo
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.dataGrid_Table,
																		  this.groupBox1});
			this.Name = "TabControl_TablePrintInfo";
			this.Size = new System.Drawing.Size(676, 492);
			this.groupBox1.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_FootmarkSize)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_NormalSize)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_CaptionSize)).EndInit();
			this.groupBox2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Down)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Up)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Right)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Left)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid_Table)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion


		private void comboBox_PrintDevice_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// Can be called more than once. It clears dt, refills it, and rebinds every control from
		/// scratch, leaving bInInit set for the whole load.
		/// </summary>
		public override bool GetFromDatabase()
		{
			bInInit	= true;
			// Clearing first matters because Fill without a primary key appends, so a second call
			// would duplicate every table row.
			if(dt != null) dt.Clear();
			da.Fill(dt);
			if(dt.Rows.Count > 0) curentRowIndex = 0;
			this.dataGrid_Table.DataSource	= this.dt.DefaultView;
			// Rows come only from the project's table list, so the grid may not add or delete
			// them.
			this.dt.DefaultView.AllowDelete	= false;
			this.dt.DefaultView.AllowNew	= false;

			// Old bindings are removed first, because adding a second binding for the same control
			// property throws.
			this.comboBox_CaptionFont.DataBindings.Clear();
			this.comboBox_FootmarkFont.DataBindings.Clear();
			this.comboBox_NormalFont.DataBindings.Clear();
			
			this.numericUpDown_CaptionSize.DataBindings.Clear();
			this.numericUpDown_NormalSize.DataBindings.Clear();
			this.numericUpDown_FootmarkSize.DataBindings.Clear();

			this.numericUpDown_Left.DataBindings.Clear();
			this.numericUpDown_Right.DataBindings.Clear();
			this.numericUpDown_Up.DataBindings.Clear();
			this.numericUpDown_Down.DataBindings.Clear();

			this.comboBox_PrintDevice.DataBindings.Clear();
			this.comboBox_Orientation.DataBindings.Clear();
			this.comboBox_PaperSize.DataBindings.Clear();

			// DataSource is assigned before the SelectedItem binding so the bound font name can be
			// found in the item list.
			this.comboBox_CaptionFont.DataSource		= this.fnameListCaption;
			this.comboBox_CaptionFont.DataBindings.Add("SelectedItem", dt, "标题字体");
			this.comboBox_FootmarkFont.DataSource		= this.fnameListFoot;
			this.comboBox_FootmarkFont.DataBindings.Add("SelectedItem", dt, "尾注字体");
			this.comboBox_NormalFont.DataSource			= this.fnameListNormal;
			this.comboBox_NormalFont.DataBindings.Add("SelectedItem", dt, "正文字体");
			this.numericUpDown_CaptionSize.DataBindings.Add("Value", dt, "标题大小");
			this.numericUpDown_NormalSize.DataBindings.Add("Value",	dt, "正文大小");
			this.numericUpDown_FootmarkSize.DataBindings.Add("Value", dt, "尾注大小");
			this.numericUpDown_Left.DataBindings.Add("Value", dt, "左边距");
			this.numericUpDown_Right.DataBindings.Add("Value", dt, "右边距");
			this.numericUpDown_Up.DataBindings.Add("Value", dt, "上边距");
			this.numericUpDown_Down.DataBindings.Add("Value", dt, "下边距");
			this.comboBox_PaperSize.DataBindings.Add("SelectedItem", dt, "打印纸张");
			// Orientation binds SelectedValue through Code, so 打印方向 holds 0 or 1 rather than the
			// displayed text.
			this.comboBox_Orientation.DataSource		= this.orientList;
			this.comboBox_Orientation.DisplayMember		= "Name";
			this.comboBox_Orientation.ValueMember		= "Code";
			this.comboBox_Orientation.DataBindings.Add("SelectedValue", dt, "打印方向");
			this.comboBox_PrintDevice.DataBindings.Add("SelectedItem", dt, "打印机");

			// This is the manager for dt itself, while the grid is bound to dt.DefaultView and has
			// its own manager. dataGrid_Table_CurrentCellChanged keeps the two positions in step
			// by hand.
			this.bmTable						= this.BindingContext[dt];
			this.bmTable.Position				= 0;
			this.bmTable.CurrentChanged			+= new EventHandler(BindManager_CurrentChanged);
			this.bmTable.PositionChanged		+= new EventHandler(BindManager_PositionChanged);


			// Focus on the control-name cell's text box overlays a drop-down of library names; see
			// ComboBox_GotFocus.
			this.dataGridTextBoxColumn_Control.TextBox.GotFocus		+= new EventHandler(ComboBox_GotFocus);
			this.dataGridTextBoxColumn_Control.TextBox.LostFocus	+= new EventHandler(ComboBox_LostFocus);

			dt.ColumnChanged +=new DataColumnChangeEventHandler(dt_Column_Changed);

			this.label14.Text	= "提示信息:\n  1.通过调整页面边距可控制输出表格的边距。\n  2.最好选择相同打印机进行输出。\n  3.最好不要修改打印纸张大小";
			this.bInInit	= false;
			return true;
		}

		/// <summary>
		/// OleDb parameters are positional, so the order of fields must match the order of the ?
		/// marks. The first fifteen are SET values, and 单项工程ID and 表格ID feed the WHERE clause.
		/// </summary>
		private System.Data.OleDb.OleDbCommand GenerateUpdateCommand(DataRow row, System.Data.OleDb.OleDbTransaction trans)
		{
			string sqlUpdate	= @"Update 单项工程打印设置控制表 Set 打印控制ID = ?,打印控制名称 = ?,
				打印机 = ?,打印方向 = ?,打印纸张 = ?,左边距 = ?,右边距 = ?,上边距 = ?,下边距 = ?,
                标题字体 = ?,标题大小 = ?,正文字体 = ?,正文大小 = ?,尾注字体 = ?,尾注大小 = ? Where
                单项工程ID = ? And 表格ID = ?";

			string[] fields = new string[] {
				"打印控制ID",
				"打印控制名称",
				"打印机",
				"打印方向",
				"打印纸张",
				"左边距",	
				"右边距",
				"上边距",
				"下边距",
				"标题字体",
				"标题大小",
				"正文字体",
				"正文大小",
				"尾注字体",
				"尾注大小",
				"单项工程ID",
				"表格ID"};

			System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand(sqlUpdate, NorvaNia.Tool.ConnectionProject, trans);
			foreach(string field in fields)
				cmd.Parameters.AddWithValue(field, row[field]);
			return cmd;
		}

		/// <summary>
		/// Does nothing and reports success when the page is unmodified; otherwise every dt row is
		/// rewritten, whatever its row state.
		/// </summary>
		public override bool UpdateDatabase()
		{
			System.Data.OleDb.OleDbTransaction trans	= null;
			if(!IsModified) return true;
			try
			{
				trans	= GlobalVariant.g_activeCn.BeginTransaction();
				foreach(DataRow row in dt.Rows)
				{
					this.GenerateUpdateCommand(row, trans).ExecuteNonQuery();
				}
				// The start-page row is written if one exists or the value is not 1. For example,
				// no row and value 1 writes nothing, while no row and value 5 adds a row with the
				// current 单项工程ID and 表名ID = 5.
				if(m_dt大排行打印信息.Rows.Count > 0 || this.textBox大排行起始页码.Value != 1)
				{
					LANBERIO.OleDbCommandGenerator gen = new LANBERIO.OleDbCommandGenerator(this.m_dt大排行打印信息);
					gen.AutoIncField = "ID";
					gen.SetAutoIncFieldAsPKField();
					DataRow dr = null;
					if(m_dt大排行打印信息.Rows.Count > 0)
					{
						dr = m_dt大排行打印信息.Rows[0];
						gen.SetIFFromUF("ID", "表名ID");
					}
					else
					{
						// The new row takes the column defaults set up in the constructor.
						dr = m_dt大排行打印信息.NewRow();
						dr["单项工程ID"] = GlobalVariant.m_nCurrentSPID;
						this.m_dt大排行打印信息.Rows.Add(dr);
					}
					dr["表名ID"] = Convert.ToInt32(this.textBox大排行起始页码.Value);
					gen.Execute(trans, true);
					// After AcceptChanges the row counts as existing and unchanged, so the next
					// save takes the Rows.Count > 0 branch.
					this.m_dt大排行打印信息.AcceptChanges();
				}

				bModified = false;
				trans.Commit();
			}
			catch(System.Exception exp)
			{
				//处理错误信息
				if(trans != null)
				{
					// Rollback errors are swallowed so the message shown is the one from the
					// original failure.
					try{ trans.Rollback();}
					catch(System.Exception ){}
				}
				CommonForm.ShowExceptionInfoForm(66, "打印控制信息更新数据库出错！", exp.Message);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Any change of current row through bmTable, including simply moving to another row, marks
		/// the page modified.
		/// </summary>
		private void BindManager_CurrentChanged(object sender, EventArgs e)
		{
			bModified	= true;
		}

		private void BindManager_PositionChanged(object sender, EventArgs e)
		{
			bModified	= true;
		}

		/// <summary>
		/// Mirrors the grid row into bmTable. Example: on row 0, clicking row 3 ends the edit so
		/// pending control values land in row 0, then sets curentRowIndex and bmTable.Position to
		/// 3, and the controls show row 3.
		/// </summary>
		private void dataGrid_Table_CurrentCellChanged(object sender, EventArgs e)
		{
			if(curentRowIndex != this.dataGrid_Table.CurrentCell.RowNumber)
			{
				bmTable.EndCurrentEdit();
				// Guards against a grid row that bmTable does not have, such as an index beyond
				// its count.
				if(bmTable.Count <= this.dataGrid_Table.CurrentCell.RowNumber) return;

				// dt.Rows is indexed by the view position; this matches because sorting is
				// disabled on the table style.
				dt.Rows[bmTable.Position].EndEdit();
				
				// bInInit covers the reposition so column writes it causes are not counted as user
				// edits.
				bInInit = true;
				curentRowIndex					= this.dataGrid_Table.CurrentCell.RowNumber;
				bmTable.Position				= curentRowIndex;
				bInInit = false;
			}
		}

		private void ComboBox_GotFocus(object sender, EventArgs e)
		{
			System.Diagnostics.Trace.WriteLine(string.Format("in GotFocus! in row:{0} col :{1}",
				this.dataGrid_Table.CurrentCell.RowNumber,
				this.dataGrid_Table.CurrentCell.ColumnNumber));

			// A fresh combo replaces any earlier one, since Controls.Clear removes the previous
			// child from the text box.
			this.comboBox_Control		= new System.Windows.Forms.ComboBox();
			this.comboBox_Control.Left	= 0;
			this.comboBox_Control.Top	= -4;
			this.comboBox_Control.Size	= this.dataGridTextBoxColumn_Control.TextBox.Size;
			
			this.dataGridTextBoxColumn_Control.TextBox.Controls.Clear();
			this.dataGridTextBoxColumn_Control.TextBox.Controls.Add(this.comboBox_Control);
			this.comboBox_Control.Anchor	= AnchorStyles.Top | AnchorStyles.Left;
			this.comboBox_Control.Cursor	= Cursors.Arrow;
			this.comboBox_Control.DropDownStyle	= ComboBoxStyle.DropDownList;
			this.comboBox_Control.Items.AddRange(this.pcLibList);
			
			this.comboBox_Control.BringToFront();
			// In DropDownList style, setting Text selects the matching library name if there is
			// one. The SelectedIndexChanged handler is attached only afterwards, so this initial
			// selection does not trigger SetAllPrintData.
			this.comboBox_Control.Text	= this.dt.Rows[this.dataGrid_Table.CurrentCell.RowNumber]["打印控制名称"].ToString();
			this.comboBox_Control.SelectedIndexChanged	+= new EventHandler(ComboBox_SelChanged);
		}

		private void ComboBox_LostFocus(object sender, EventArgs e)
		{
			
		}

		private void ComboBox_SelChanged(object sender, EventArgs e)
		{
			ComboBox cmb	= (ComboBox)sender;
			// No selection, or reselecting the name the row already has, leaves the row unchanged.
			if(cmb.SelectedItem == null) return;

			string strSel	= cmb.SelectedItem.ToString();
			string strText	= this.dt.Rows[this.dataGrid_Table.CurrentCell.RowNumber]["打印控制名称"].ToString();
			if(strSel.CompareTo(strText) == 0) return;
			this.dt.Rows[this.dataGrid_Table.CurrentCell.RowNumber]["打印控制名称"]	= strSel;

			this.SetAllPrintData(strSel);
		}

		/// <summary>
		/// The name's quotes are doubled for the Select filter, so A'4 becomes 'A''4'. Exactly one
		/// library match is required; zero or several matches leave the settings as they were.
		/// </summary>
		private void SetAllPrintData(string item)
		{
			DataRow[] rows = this.dtPCLib.Select(string.Format("打印控制名称 = '{0}'", item.Replace("'", "''")));
			if(rows.Length != 1)
			{
				return ;
			}

			DataRow row		= rows[0];
			// The bound controls are set first and the same values are then written straight into
			// the row at bmTable's position.
			this.comboBox_Orientation.SelectedValue		= row["打印方向"];
			this.comboBox_PrintDevice.SelectedItem		= row["打印机"].ToString();
			this.comboBox_PaperSize.SelectedItem		= row["打印纸张"].ToString();
			this.numericUpDown_Left.Value				= decimal.Parse(row["左边距"].ToString());
			this.numericUpDown_Right.Value				= decimal.Parse(row["右边距"].ToString());
			this.numericUpDown_Up.Value					= decimal.Parse(row["上边距"].ToString());
			this.numericUpDown_Down.Value				= decimal.Parse(row["下边距"].ToString());
			this.comboBox_NormalFont.Text				= row["正文字体"].ToString();
			this.comboBox_CaptionFont.Text				= row["标题字体"].ToString();
			this.comboBox_FootmarkFont.Text				= row["尾注字体"].ToString();
			this.numericUpDown_CaptionSize.Value		= decimal.Parse(row["标题大小"].ToString());
			this.numericUpDown_NormalSize.Value			= decimal.Parse(row["正文大小"].ToString());
			this.numericUpDown_FootmarkSize.Value		= decimal.Parse(row["尾注大小"].ToString());
			this.dt.Rows[this.bmTable.Position]["打印方向"]			= row["打印方向"];
			this.dt.Rows[this.bmTable.Position]["打印机"]			= row["打印机"];
			this.dt.Rows[this.bmTable.Position]["打印纸张"]			= row["打印纸张"];
			this.dt.Rows[this.bmTable.Position]["左边距"]				= row["左边距"];
			this.dt.Rows[this.bmTable.Position]["右边距"]				= row["右边距"];
			this.dt.Rows[this.bmTable.Position]["上边距"]				= row["上边距"];
			this.dt.Rows[this.bmTable.Position]["下边距"]				= row["下边距"];
			this.dt.Rows[this.bmTable.Position]["正文字体"]			= row["正文字体"];
			this.dt.Rows[this.bmTable.Position]["标题字体"]			= row["标题字体"];
			this.dt.Rows[this.bmTable.Position]["尾注字体"]			= row["尾注字体"];
			this.dt.Rows[this.bmTable.Position]["标题大小"]			= row["标题大小"];
			this.dt.Rows[this.bmTable.Position]["正文大小"]			= row["正文大小"];
			this.dt.Rows[this.bmTable.Position]["尾注大小"]			= row["尾注大小"];
			// The row keeps a link to the chosen library entry by storing its 信息ID as 打印控制ID.
			this.dt.Rows[this.bmTable.Position]["打印控制ID"]			= row["信息ID"];
		}

		///<summary>检查编辑状态</summary>
		public override void CheckEdit()
		{
			try
			{
				System.Windows.Forms.CurrencyManager cmTab;
				if(this.dataGrid_Table.CurrentCell.ColumnNumber >= 0)
				{
					this.bmTable.EndCurrentEdit();
					cmTab = (System.Windows.Forms.CurrencyManager)this.BindingContext[
						this.dataGrid_Table.DataSource,
						this.dataGrid_Table.DataMember];
					this.dataGrid_Table.EndEdit(
						this.dataGridTableStyle_PrintTable.GridColumnStyles[this.dataGrid_Table.CurrentCell.ColumnNumber],
						cmTab.Position,
						false);
					if(!bModified)
						return;
					cmTab.EndCurrentEdit();
				}
			}
			catch(System.Exception)
			{
			}
		}

		/// <summary>
		/// User edits mark the page modified, while loads and repositioning run with bInInit set
		/// and do not.
		/// </summary>
		private void dt_Column_Changed(object sender, DataColumnChangeEventArgs e)
		{
			if(!bInInit) bModified = true;
		}

		/// <summary>
		/// Pushes the typed text into Value straight away as a whole number. Text that is not an
		/// integer, or that falls outside the control's Minimum..Maximum (0..100 unless set
		/// elsewhere), throws and is put back to the current Value. For example, "12" gives 12,
		/// while "1.5" or "150" reverts.
		/// </summary>
		private void numericUpDown_Left_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				numericUpDown_Left.Value	= (decimal)Int32.Parse(numericUpDown_Left.Text);
			}
			catch(System.Exception)
			{
				numericUpDown_Left.Text	= numericUpDown_Left.Value.ToString();
			}
		}

		/// <summary>
		/// Same integer parse-and-revert as the left margin handler, for the top margin.
		/// </summary>
		private void numericUpDown_Up_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				numericUpDown_Up.Value	= (decimal)Int32.Parse(numericUpDown_Up.Text);
			}
			catch(System.Exception)
			{
				numericUpDown_Up.Text	= numericUpDown_Up.Value.ToString();
			}
		}

		/// <summary>
		/// Same integer parse-and-revert, for the right margin.
		/// </summary>
		private void numericUpDown_Right_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				numericUpDown_Right.Value	= (decimal)Int32.Parse(numericUpDown_Right.Text);
			}
			catch(System.Exception)
			{
				numericUpDown_Right.Text	= numericUpDown_Right.Value.ToString();
			}
		}

		/// <summary>
		/// Same integer parse-and-revert, for the bottom margin.
		/// </summary>
		private void numericUpDown_Down_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				numericUpDown_Down.Value	= (decimal)Int32.Parse(numericUpDown_Down.Text);
			}
			catch(System.Exception)
			{
				numericUpDown_Down.Text	= numericUpDown_Down.Value.ToString();
			}
		}

		/// <summary>
		/// Same integer parse-and-revert, for the caption font size.
		/// </summary>
		private void numericUpDown_CaptionSize_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				numericUpDown_CaptionSize.Value	= (decimal)Int32.Parse(numericUpDown_CaptionSize.Text);
			}
			catch(System.Exception)
			{
				numericUpDown_CaptionSize.Text		= numericUpDown_CaptionSize.Value.ToString();
			}
		}

		/// <summary>
		/// Same integer parse-and-revert, for the body font size.
		/// </summary>
		private void numericUpDown_NormalSize_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				numericUpDown_NormalSize.Value	= (decimal)Int32.Parse(numericUpDown_NormalSize.Text);
			}
			catch(System.Exception)
			{
				numericUpDown_NormalSize.Text		= numericUpDown_NormalSize.Value.ToString();
			}
		}

		/// <summary>
		/// Same integer parse-and-revert, for the footnote font size.
		/// </summary>
		private void numericUpDown_FootmarkSize_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				numericUpDown_FootmarkSize.Value	= (decimal)Int32.Parse(numericUpDown_FootmarkSize.Text);
			}
			catch(System.Exception)
			{
				numericUpDown_FootmarkSize.Text		= numericUpDown_FootmarkSize.Value.ToString();
			}
		}
	}
}
