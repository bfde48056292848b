/*
 * Edits the fee-control settings of one record from 单项工程表四甲控制信息表, keyed by 单项工程ID on the
 * single-project page and by 信息ID otherwise. The constructor builds the grid column styles and
 * fills three side tables: material class destinations, material source percentages and fee
 * display names. GetFromDatabase fills the control row and binds it to the text boxes, combo boxes
 * and check boxes. TrySwitchEventHandler attaches change tracking, and CheckEdit pushes pending
 * edits into the tables. UpdateDatabase writes all four tables in one transaction, and
 * GetTmpVariantList copies the control values into GlobalVariant.g_variantTmp under the current
 * project ID. GetFromDatabase must run before CheckEdit and GetTmpVariantList, because they read
 * bmTable and row 0.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using LANBERIO;
using NorvaNia;
using System.Data;
using System.Data.OleDb;
using brareria.RenveZa;
using DevExpress.Utils;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;

namespace brareria.VelvaFen
{
	/// <summary>
	/// TabControl_Table4Info 的摘要说明。
    /// <remarks>表四取费控制信息选项面板</remarks>
	/// </summary>
    public class TabControl_Table4Info : panelBaseControl
	{
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label label4;
		private brareria.NumTextBox textBox_Cable; 
		private System.Windows.Forms.Label label5;
		private brareria.NumTextBox textBox_Elcable;
		private System.Windows.Forms.Label label6;
		private brareria.NumTextBox textBox_Steel;
		private System.Windows.Forms.Label label7;
        private brareria.NumTextBox textBox_Plastic;
		private System.Windows.Forms.Label label8;
        private brareria.NumTextBox textBox_Wood;
        private brareria.NumTextBox textBox_Concrete;
		private System.Windows.Forms.ComboBox comboBox_Device;
		private System.Windows.Forms.ComboBox comboBox_Material;
		private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private brareria.NumTextBox textBox_DeviceDist;
		private System.Windows.Forms.CheckBox checkBox_Device;
        private System.Windows.Forms.GroupBox groupBox3;
        private brareria.GARLETORDataGrid dataGrid_DefaultSource;
		private brareria.GARLETORDataGrid dataGrid_Percent;
		/// <summary>
		/// dt receives the control row from daLib and is the binding source of every simple control
		/// on the panel.
		/// </summary>
		private System.Data.DataTable dt = null,dtGrid = null;
		private System.Windows.Forms.DataGridTableStyle dataGridTableStyle_Source;
		private DataGridTextBoxCol dataGridTextBoxColumn_MName;
        private brareria.DataGridComboBoxColumn dataGridTextBoxColumn_SName;
		private System.Windows.Forms.DataGridTableStyle dataGridTableStyle_Percent;
        private DataGridTextBoxCol dataGridTextBoxColumn_SOURName;
		private GARLETORTextBoxColumn dataGridTextBoxColumn_Percent;
		/// <summary>
		/// Set only in GetFromDatabase, so CheckEdit dereferences null if it runs before the first
		/// load.
		/// </summary>
		private System.Windows.Forms.BindingManagerBase bmTable = null;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        /// <summary>
        /// RebuildStyle replaces this adapter's select text after the first fill, so after
        /// construction it selects from 表四费用名称表, not from the destination table.
        /// </summary>
        private OleDbDataAdapter daMaterial = null;
		private System.Data.DataTable dtMaterial = null;
        private System.Windows.Forms.Label label18;
        private DataTable dtMainMaterial = null;
		private DataTable dtOtherMaterial = null;
        private OleDbDataAdapter daMaterialFee = null;
		private DataTable dtMaterialFee = null;
        private System.Windows.Forms.Label label_Prompt;
		/// <summary>
		/// Each price list pairs a stored value (名称) with shown text (显示名称), and both hold the same
		/// seven strings, so the text saved in the control row equals what the user sees.
		/// </summary>
		private DataTable dtDevicePrice = new DataTable("TAB");
		private DataTable dtMaterialPrice = new DataTable("TAB");
		private System.Windows.Forms.CheckBox checkBox不需安视作交流引入安装;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView费率名称;
        private DevExpress.XtraGrid.Columns.GridColumn col费用名称;
        private DevExpress.XtraGrid.Columns.GridColumn col显示名称;
        private System.Windows.Forms.Button button默认费用名称;
        private System.ComponentModel.IContainer components = null;
        private OleDbDataAdapter daLib = null;
		/// <summary>
		/// Rows of fee names shown in gridControl1. Only 显示名称 is meant to be edited, and no
		/// ColumnChanged handler is attached, so CheckEdit scans it for changes instead.
		/// </summary>
		private DataTable m_dt表四费用名称表 = null;
		public TabControl_Table4Info() {
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
			RebuildStyle();		
			CreateSourceNameColumn();
			// These calls need the column objects that RebuildStyle and CreateSourceNameColumn
			// create, so they must come after both.
			SetIndexOfColumn(dataGridTextBoxColumn_MName,true);
            SetIndexOfColumn(dataGridTextBoxColumn_SOURName, true);
			this.Text="表四取费控制信息";
			Tag=TREEITEMDATA.TABLEFEE_CONTROL;
			dt	= new DataTable("TAB4");
			// On the single-project page the data is keyed by project ID, and the haul distance
			// and equipment groups are locked.
			if(GlobalVariant.g_bSPPage) 
			{
				// Each query selects the key column that UpdateDatabase later names as primary key
				// through the same g_bSPPage test, so the two places must stay in step.
				daLib = Tool.GetProjectDataAdapter("Select 单项工程ID,国内主材单价,国内设备单价,设备购置费,光缆运距,电缆运距,钢材运距,塑料运距,木材运距,水泥运距,设备运距,不需安视作交流引入安装 From 单项工程表四甲控制信息表 Where 单项工程ID = "+GlobalVariant.m_nCurrentSPID);
				this.groupBox2.Enabled=this.groupBox3.Enabled=false;
			}
			else 
				daLib = Tool.GetRationDataAdapter("Select 信息ID,国内主材单价,国内设备单价,设备购置费,光缆运距,电缆运距,钢材运距,塑料运距,木材运距,水泥运距,设备运距,不需安视作交流引入安装 From 单项工程表四甲控制信息表 Where 信息ID = "+GetTabID("单项工程表四甲控制信息表"));

			dtGrid = new DataTable("TABLE4CONTROL");
			// Only the price lists and the grid columns are prepared here. The control row itself
			// stays empty until GetFromDatabase fills dt.
			InitializeAllData();
			HelpString = "4-5";
		}
		
		/// <summary>
		/// Handles ColumnChanged for dtMaterial and dtMaterialFee. Unlike dt_column_changed, it
		/// sets the flag even when the new value equals the old one.
		/// </summary>
		private void ValueChangedOfColumn(object sender, System.Data.DataColumnChangeEventArgs e)
		{
			this.bModified = true;
		}

		/// <summary>
		/// With bApplyAll false, the column is left unchanged and no handler is attached.
		/// </summary>
		private void SetIndexOfColumn(GARLETORTextBoxColumn column,bool bApplyAll)
		{
			if(bApplyAll)
			{
				// Every cell of the column is disabled, which makes the name column display-only.
				column.CheckCellEnabled+=new EnableCellEventHandler(SetEnableValues);
			}
		}

		/// <summary>
		/// Runs for each cell the column asks about, and answers disabled every time, whatever the
		/// row.
		/// </summary>
		private void SetEnableValues(object sender, DataGridEnableEventArgs e)
		{
			e.EnableValue = false;
		}

		/// <summary>
		/// Builds the two columns of the destination grid and fills three tables: destinations,
		/// material class names and fee names. The ration connection is opened first if it is
		/// closed, because the fills below read through it.
		/// </summary>
		private void RebuildStyle()
		{
			dataGridTextBoxColumn_MName = new DataGridTextBoxCol();
			//强制连接
			if(Tool.ConnectionRation.State != ConnectionState.Open)
				Tool.OpenRationConnection();
			//创建公共列集合样式
			((GARLETORTextBoxColumn)this.dataGridTextBoxColumn_MName).BrushColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(245)), ((System.Byte)(245)));
			((GARLETORTextBoxColumn)this.dataGridTextBoxColumn_MName).Col = 0;
			this.dataGridTextBoxColumn_MName.Format = "";
			this.dataGridTextBoxColumn_MName.FormatInfo = null;
			this.dataGridTextBoxColumn_MName.HeaderText = "材料主类名称";
			// The cell holds the class ID. SetDisAndSourceValue further down gives this column
			// dtOtherMaterial with 类别名称 and ID, so the header 材料主类名称 shows names, not numbers.
			this.dataGridTextBoxColumn_MName.MappingName = "材料主类ID";
			this.dataGridTextBoxColumn_MName.NullText = "";
			this.dataGridTextBoxColumn_MName.ReadOnly = true;
			this.dataGridTextBoxColumn_MName.Width = 100;
			//将公共列集合样式加入集合管理器
			this.dataGridTableStyle_Source.GridColumnStyles.Clear();
			this.dataGridTableStyle_Source.GridColumnStyles.Add(this.dataGridTextBoxColumn_MName);
			// Choosing a value in the drop-down marks the panel as modified through
			// MaterialSourceChanged.
			this.dataGridTextBoxColumn_SName = new DataGridComboBoxColumn(this.MaterialSourceChanged,System.Windows.Forms.ComboBoxStyle.DropDownList,null);
			this.dataGridTextBoxColumn_SName.Format = "";
			this.dataGridTextBoxColumn_SName.FormatInfo = null;
			this.dataGridTextBoxColumn_SName.HeaderText = "材料去向";
			this.dataGridTextBoxColumn_SName.MappingName = "材料来源ID";
			this.dataGridTextBoxColumn_SName.NullText = "";
			this.dataGridTextBoxColumn_SName.Width = 110;			
			this.dataGridTableStyle_Source.GridColumnStyles.Add(this.dataGridTextBoxColumn_SName);
			// The stored value is ID and the shown text is 来源名称, so choosing a destination writes
			// an ID into 材料来源ID.
			this.dataGridTextBoxColumn_SName.ColumnComboBox.DataSource = Utility.MaterialSource.DefaultView;
			this.dataGridTextBoxColumn_SName.ColumnComboBox.DisplayMember = "来源名称";
			this.dataGridTextBoxColumn_SName.ColumnComboBox.ValueMember = "ID";
			//数据绑定
			if(GlobalVariant.g_bSPPage) 
				daMaterial = Tool.GetProjectDataAdapter("Select 单项工程ID,材料主类ID,材料来源ID From 定额材料缺省来源表 Where 单项工程ID = "+GlobalVariant.m_nCurrentSPID);
			else 
				daMaterial = Tool.GetRationDataAdapter("Select 信息ID,材料主类ID,材料来源ID From 定额材料缺省来源表 Where 信息ID = "+GlobalVariant.m_nCurrentSPID);

			dtMaterial = new DataTable("TAB");
			// Filled before the view flags are set. The fill itself is not limited by AllowNew.
			this.daMaterial.Fill(dtMaterial);
			// This grid edits only the destination of each existing material class. Rows cannot be
			// added or removed.
			dtMaterial.DefaultView.AllowDelete=dtMaterial.DefaultView.AllowNew=false;
			// The table style's MappingName "TAB" matches this table's name "TAB", which is what
			// makes the grid apply these column styles instead of default ones.
			this.dataGrid_DefaultSource.DataSource = dtMaterial.DefaultView;
			
			// Class names always come from the ration database, even on the single-project page.
			OleDbDataAdapter da = Tool.GetRationDataAdapter("Select * From 材料主类表");
			dtOtherMaterial = new DataTable("TAB");
			da.Fill(dtOtherMaterial);
			this.dataGridTextBoxColumn_MName.SetDisAndSourceValue(this.dtOtherMaterial.DefaultView,"类别名称","ID");
            // The fee name column gets the read-only background, so only the display name looks
            // editable.
            this.col费用名称.StyleName = "自定义";
            ViewStyle viexStyle = new ViewStyle();
            this.gridControl1.Styles.Add(this.col费用名称.StyleName, viexStyle);
            viexStyle.BackColor = Utility.m_corlorReadOnlyBK;

            // The header style is changed only when the grid already defines one.
            if (this.gridControl1.Styles.Contains("HeaderPanel"))
            {
                viexStyle = this.gridControl1.Styles["HeaderPanel"];
                viexStyle.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                viexStyle.Font = new Font("宋体", 9, System.Drawing.FontStyle.Bold);
            }
			// The table name matches the one given to gridControl1's source, and cg4 in
			// UpdateDatabase writes back from this same table object.
			m_dt表四费用名称表 = new DataTable("表四费用名称表");
			// The material adapter is reused with a new select to load the fee name table. Names
			// starting with 其它 are left out.
			if (GlobalVariant.g_bSPPage)
				daMaterial.SelectCommand.CommandText = "Select * From 表四费用名称表 Where 费用名称 Not Like '其它%' And 单项工程ID="+GlobalVariant.m_nCurrentSPID;
			else
                daMaterial.SelectCommand.CommandText = "Select * From 表四费用名称表 Where 费用名称 Not Like '其它%' And 信息ID="+GlobalVariant.m_nCurrentSPID;
			daMaterial.Fill(this.m_dt表四费用名称表);

            // The grid is bound to the table itself. CheckEdit reaches the same binding through
            // BindingContext on this table.
            this.gridControl1.DataSource = this.m_dt表四费用名称表;
		}

		/// <summary>
		/// Fills the two price lists, gives dtGrid its columns and sets the help text shown beside
		/// the destination grid.
		/// </summary>
		private void InitializeAllData()
		{
			//材料、设备DataTable
			this.dtMaterialPrice.Columns.Add(new System.Data.DataColumn("名称", typeof(string)));
			this.dtMaterialPrice.Columns.Add(new System.Data.DataColumn("显示名称", typeof(string)));
			// For example, a control row whose 国内主材单价 is 部颁价 matches this third row, so
			// comboBox_Material shows 部颁价 once it is bound.
			this.dtMaterialPrice.Rows.Add(new object[]{"本地价","本地价"});
			this.dtMaterialPrice.Rows.Add(new object[]{"本省价","本省价"});
			this.dtMaterialPrice.Rows.Add(new object[]{"部颁价","部颁价"});
			this.dtMaterialPrice.Rows.Add(new object[]{"预算价","预算价"});
			this.dtMaterialPrice.Rows.Add(new object[]{"出厂价","出厂价"});
			this.dtMaterialPrice.Rows.Add(new object[]{"合同价","合同价"});
			this.dtMaterialPrice.Rows.Add(new object[]{"自定义价","自定义价"});
			this.dtDevicePrice.Columns.Add(new System.Data.DataColumn("名称", typeof(string)));
			this.dtDevicePrice.Columns.Add(new System.Data.DataColumn("显示名称", typeof(string)));
			this.dtDevicePrice.Rows.Add(new object[]{"本地价","本地价"});
			this.dtDevicePrice.Rows.Add(new object[]{"本省价","本省价"});
			this.dtDevicePrice.Rows.Add(new object[]{"部颁价","部颁价"});
			this.dtDevicePrice.Rows.Add(new object[]{"预算价","预算价"});
			this.dtDevicePrice.Rows.Add(new object[]{"出厂价","出厂价"});
			this.dtDevicePrice.Rows.Add(new object[]{"合同价","合同价"});
			this.dtDevicePrice.Rows.Add(new object[]{"自定义价","自定义价"});

			
			// dtGrid gets its three columns here, and GetFromDatabase empties its rows on every
			// load.
			this.dtGrid.Columns.Add(new DataColumn("费用名称", typeof(string)));
			this.dtGrid.Columns.Add(new DataColumn("费用控制类型", typeof(string)));
			this.dtGrid.Columns.Add(new DataColumn("费用值", typeof(string)));
			// The \n breaks put each of the four destination kinds on its own line of the label.
			this.label_Prompt.Text = "说明：\n    1.[建设单位]指由建设单位提供的材料；\n    2.[施工单位]指由施工单位提供的材料,材料一般为施工单位提供；\n    3.[转为设备]指针对于示例运营商的特殊输出以及计算方式；\n    4.[不计税金]指仅不考虑指定材料税金的特殊输出以及计算方式。";

		}

        /// <summary>
        /// Passed to DataGridComboBoxColumn as its change callback. newValue is left as given, so
        /// every choice is accepted and only the modified flag is set.
        /// </summary>
        private void MaterialSourceChanged(int rowChanging, ref object newValue)
        {
            this.bModified = true;
        }

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// When disposing is false, only the base class runs, and the component container is
			// left alone.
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
			this.comboBox_Device = new System.Windows.Forms.ComboBox();
			this.comboBox_Material = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.label15 = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.textBox_Concrete = new brareria.NumTextBox();
			this.textBox_Wood = new brareria.NumTextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.textBox_Plastic = new brareria.NumTextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.textBox_Steel = new brareria.NumTextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.textBox_Elcable = new brareria.NumTextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.textBox_Cable = new brareria.NumTextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.textBox_DeviceDist = new brareria.NumTextBox();
			this.checkBox_Device = new System.Windows.Forms.CheckBox();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.label18 = new System.Windows.Forms.Label();
			this.dataGrid_DefaultSource = new brareria.GARLETORDataGrid();
			this.dataGridTableStyle_Source = new System.Windows.Forms.DataGridTableStyle();
			this.dataGrid_Percent = new brareria.GARLETORDataGrid();
			this.dataGridTableStyle_Percent = new System.Windows.Forms.DataGridTableStyle();
			this.dataGridTextBoxColumn_Percent = new brareria.GARLETORTextBoxColumn();
			this.label_Prompt = new System.Windows.Forms.Label();
			this.checkBox不需安视作交流引入安装 = new System.Windows.Forms.CheckBox();
			this.gridControl1 = new DevExpress.XtraGrid.GridControl();
			this.gridView费率名称 = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.col费用名称 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.col显示名称 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.button默认费用名称 = new System.Windows.Forms.Button();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid_DefaultSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid_Percent)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView费率名称)).BeginInit();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.comboBox_Device,
																					this.comboBox_Material,
																					this.label2,
																					this.label1});
			this.groupBox1.Location = new System.Drawing.Point(8, 10);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(300, 90);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "国内价格选项";
			// 
			// comboBox_Device
			// 
			this.comboBox_Device.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_Device.Items.AddRange(new object[] {
																 "本地价",
																 "本省价",
																 "部颁价",
																 "预算价",
																 "出厂价",
																 "合同价",
																 "自定义价"});
			this.comboBox_Device.Location = new System.Drawing.Point(98, 52);
			this.comboBox_Device.Name = "comboBox_Device";
			this.comboBox_Device.Size = new System.Drawing.Size(194, 20);
			this.comboBox_Device.TabIndex = 3;
			// 
			// comboBox_Material
			// 
			this.comboBox_Material.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_Material.Items.AddRange(new object[] {
																   "本地价",
																   "本省价",
																   "部颁价",
																   "预算价",
																   "出厂价",
																   "合同价",
																   "自定义价"});
			this.comboBox_Material.Location = new System.Drawing.Point(98, 18);
			this.comboBox_Material.Name = "comboBox_Material";
			this.comboBox_Material.Size = new System.Drawing.Size(196, 20);
			this.comboBox_Material.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 52);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(88, 20);
			this.label2.TabIndex = 2;
			this.label2.Text = "国内设备价格:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 18);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(88, 20);
			this.label1.TabIndex = 0;
			this.label1.Text = "国内主材价格:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.label15,
																					this.label14,
																					this.label13,
																					this.label12,
																					this.label11,
																					this.label3,
																					this.label9,
																					this.textBox_Concrete,
																					this.textBox_Wood,
																					this.label8,
																					this.textBox_Plastic,
																					this.label7,
																					this.textBox_Steel,
																					this.label6,
																					this.textBox_Elcable,
																					this.label5,
																					this.textBox_Cable,
																					this.label4});
			this.groupBox2.Location = new System.Drawing.Point(8, 110);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(300, 238);
			this.groupBox2.TabIndex = 1;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "材料缺省运距";
			// 
			// label15
			// 
			this.label15.Location = new System.Drawing.Point(188, 200);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(34, 20);
			this.label15.TabIndex = 17;
			this.label15.Text = "公里";
			this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label14
			// 
			this.label14.Location = new System.Drawing.Point(188, 164);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(34, 20);
			this.label14.TabIndex = 14;
			this.label14.Text = "公里";
			this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label13
			// 
			this.label13.Location = new System.Drawing.Point(188, 22);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(34, 20);
			this.label13.TabIndex = 2;
			this.label13.Text = "公里";
			this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(188, 128);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(34, 20);
			this.label12.TabIndex = 11;
			this.label12.Text = "公里";
			this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(188, 96);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(34, 20);
			this.label11.TabIndex = 8;
			this.label11.Text = "公里";
			this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(188, 56);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(34, 20);
			this.label3.TabIndex = 5;
			this.label3.Text = "公里";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(10, 200);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(36, 23);
			this.label9.TabIndex = 15;
			this.label9.Text = "水泥:";
			this.label9.TextAlign = System.Drawing.ContentAlignment.BottomRight;
			// 
			// textBox_Concrete
			// 
			this.textBox_Concrete.Location = new System.Drawing.Point(48, 200);
			this.textBox_Concrete.Name = "textBox_Concrete";
			this.textBox_Concrete.Size = new System.Drawing.Size(132, 21);
			this.textBox_Concrete.TabIndex = 16;
			this.textBox_Concrete.Value = new System.Decimal(new int[] {0, 0, 0, 0});
			// 
			// textBox_Wood
			// 
			this.textBox_Wood.Location = new System.Drawing.Point(48, 164);
			this.textBox_Wood.Name = "textBox_Wood";
			this.textBox_Wood.Size = new System.Drawing.Size(132, 21);
			this.textBox_Wood.TabIndex = 13;
			this.textBox_Wood.Value = new System.Decimal(new int[] {0, 0, 0, 0});
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(10, 164);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(36, 23);
			this.label8.TabIndex = 12;
			this.label8.Text = "木材:";
			this.label8.TextAlign = System.Drawing.ContentAlignment.BottomRight;
			// 
			// textBox_Plastic
			// 
			this.textBox_Plastic.Location = new System.Drawing.Point(48, 128);
			this.textBox_Plastic.Name = "textBox_Plastic";
			this.textBox_Plastic.Size = new System.Drawing.Size(132, 21);
			this.textBox_Plastic.TabIndex = 10;
			this.textBox_Plastic.Value = new System.Decimal(new int[] {0, 0, 0, 0});
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(6, 128);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(40, 23);
			this.label7.TabIndex = 9;
			this.label7.Text = "塑料:";
			this.label7.TextAlign = System.Drawing.ContentAlignment.BottomRight;
			// 
			// textBox_Steel
			// 
			this.textBox_Steel.Location = new System.Drawing.Point(48, 92);
			this.textBox_Steel.Name = "textBox_Steel";
			this.textBox_Steel.Size = new System.Drawing.Size(132, 21);
			this.textBox_Steel.TabIndex = 7;
			this.textBox_Steel.Value = new System.Decimal(new int[] {0, 0, 0, 0});
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(10, 88);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(36, 23);
			this.label6.TabIndex = 6;
			this.label6.Text = "钢材:";
			this.label6.TextAlign = System.Drawing.ContentAlignment.BottomRight;
			// 
			// textBox_Elcable
			// 
			this.textBox_Elcable.Location = new System.Drawing.Point(48, 56);
			this.textBox_Elcable.Name = "textBox_Elcable";
			this.textBox_Elcable.Size = new System.Drawing.Size(132, 21);
			this.textBox_Elcable.TabIndex = 4;
			this.textBox_Elcable.Value = new System.Decimal(new int[] {0, 0, 0, 0});
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(10, 48);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(36, 23);
			this.label5.TabIndex = 3;
			this.label5.Text = "电缆:";
			this.label5.TextAlign = System.Drawing.ContentAlignment.BottomRight;
			// 
			// textBox_Cable
			// 
			this.textBox_Cable.Location = new System.Drawing.Point(48, 20);
			this.textBox_Cable.Name = "textBox_Cable";
			this.textBox_Cable.Size = new System.Drawing.Size(132, 21);
			this.textBox_Cable.TabIndex = 1;
			this.textBox_Cable.Value = new System.Decimal(new int[] {0, 0, 0, 0});
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(6, 24);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(40, 15);
			this.label4.TabIndex = 0;
			this.label4.Text = "光缆:";
			this.label4.TextAlign = System.Drawing.ContentAlignment.BottomRight;
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(10, 22);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(88, 20);
			this.label10.TabIndex = 0;
			this.label10.Text = "设备缺省运距:";
			this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// textBox_DeviceDist
			// 
			this.textBox_DeviceDist.Location = new System.Drawing.Point(102, 22);
			this.textBox_DeviceDist.Name = "textBox_DeviceDist";
			this.textBox_DeviceDist.Size = new System.Drawing.Size(92, 21);
			this.textBox_DeviceDist.TabIndex = 1;
			this.textBox_DeviceDist.Value = new System.Decimal(new int[] {0, 0, 0, 0});
			// 
			// checkBox_Device
			// 
			this.checkBox_Device.Location = new System.Drawing.Point(12, 50);
			this.checkBox_Device.Name = "checkBox_Device";
			this.checkBox_Device.Size = new System.Drawing.Size(174, 24);
			this.checkBox_Device.TabIndex = 3;
			this.checkBox_Device.Text = "设备购置费按两级中转考虑";
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.label18,
																					this.label10,
																					this.textBox_DeviceDist,
																					this.checkBox_Device});
			this.groupBox3.Location = new System.Drawing.Point(8, 364);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(300, 84);
			this.groupBox3.TabIndex = 2;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "设备控制";
			// 
			// label18
			// 
			this.label18.Location = new System.Drawing.Point(198, 24);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(32, 20);
			this.label18.TabIndex = 2;
			this.label18.Text = "公里";
			this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// dataGrid_DefaultSource
			// 
			this.dataGrid_DefaultSource.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.dataGrid_DefaultSource.CaptionBackColor = System.Drawing.SystemColors.Info;
			this.dataGrid_DefaultSource.CaptionForeColor = System.Drawing.SystemColors.InfoText;
			this.dataGrid_DefaultSource.CaptionText = "材料缺省去向编辑";
			this.dataGrid_DefaultSource.ColumnWidthFixed = false;
			this.dataGrid_DefaultSource.DataMember = "";
			this.dataGrid_DefaultSource.DefaultFilter = "";
			this.dataGrid_DefaultSource.FullRowSelect = true;
			this.dataGrid_DefaultSource.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGrid_DefaultSource.Location = new System.Drawing.Point(316, 12);
			this.dataGrid_DefaultSource.Name = "dataGrid_DefaultSource";
			this.dataGrid_DefaultSource.NeedFilter = false;
			this.dataGrid_DefaultSource.RowHeaderWidth = 7;
			this.dataGrid_DefaultSource.RowHeightFixed = true;
			this.dataGrid_DefaultSource.Size = new System.Drawing.Size(348, 174);
			this.dataGrid_DefaultSource.TabIndex = 4;
			this.dataGrid_DefaultSource.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
																							   this.dataGridTableStyle_Source});
			this.dataGrid_DefaultSource.TreatDblClickRow = false;
			this.dataGrid_DefaultSource.TreatEnterToTab = true;
			// 
			// dataGridTableStyle_Source
			// 
			this.dataGridTableStyle_Source.DataGrid = this.dataGrid_DefaultSource;
			this.dataGridTableStyle_Source.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGridTableStyle_Source.MappingName = "TAB";
			this.dataGridTableStyle_Source.RowHeaderWidth = 7;
			// 
			// dataGrid_Percent
			// 
			this.dataGrid_Percent.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.dataGrid_Percent.CaptionBackColor = System.Drawing.SystemColors.Info;
			this.dataGrid_Percent.CaptionForeColor = System.Drawing.SystemColors.InfoText;
			this.dataGrid_Percent.CaptionText = "计税百分比编辑";
			this.dataGrid_Percent.ColumnWidthFixed = false;
			this.dataGrid_Percent.DataMember = "";
			this.dataGrid_Percent.DefaultFilter = "";
			this.dataGrid_Percent.FullRowSelect = true;
			this.dataGrid_Percent.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGrid_Percent.Location = new System.Drawing.Point(138, 482);
			this.dataGrid_Percent.Name = "dataGrid_Percent";
			this.dataGrid_Percent.NeedFilter = false;
			this.dataGrid_Percent.RowHeaderWidth = 7;
			this.dataGrid_Percent.RowHeightFixed = true;
			this.dataGrid_Percent.Size = new System.Drawing.Size(350, 144);
			this.dataGrid_Percent.TabIndex = 5;
			this.dataGrid_Percent.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
																										  this.dataGridTableStyle_Percent});
			this.dataGrid_Percent.TreatDblClickRow = false;
			this.dataGrid_Percent.TreatEnterToTab = true;
			this.dataGrid_Percent.Visible = false;
			// 
			// dataGridTableStyle_Percent
			// 
			this.dataGridTableStyle_Percent.DataGrid = this.dataGrid_Percent;
			this.dataGridTableStyle_Percent.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
																														 this.dataGridTextBoxColumn_Percent});
			this.dataGridTableStyle_Percent.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGridTableStyle_Percent.MappingName = "TAB";
			this.dataGridTableStyle_Percent.RowHeaderWidth = 7;
			// 
			// dataGridTextBoxColumn_Percent
			// 
			this.dataGridTextBoxColumn_Percent.BrushColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(245)), ((System.Byte)(245)));
			this.dataGridTextBoxColumn_Percent.Col = 1;
			this.dataGridTextBoxColumn_Percent.Format = "p";
			this.dataGridTextBoxColumn_Percent.FormatInfo = null;
			this.dataGridTextBoxColumn_Percent.HeaderText = "计税百分比";
			this.dataGridTextBoxColumn_Percent.MappingName = "计税百分比";
			this.dataGridTextBoxColumn_Percent.NullText = "0.00%";
			this.dataGridTextBoxColumn_Percent.Width = 75;
			// 
			// label_Prompt
			// 
			this.label_Prompt.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.label_Prompt.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label_Prompt.Location = new System.Drawing.Point(316, 194);
			this.label_Prompt.Name = "label_Prompt";
			this.label_Prompt.Size = new System.Drawing.Size(350, 130);
			this.label_Prompt.TabIndex = 6;
			// 
			// checkBox不需安视作交流引入安装
			// 
			this.checkBox不需安视作交流引入安装.Location = new System.Drawing.Point(16, 456);
			this.checkBox不需安视作交流引入安装.Name = "checkBox不需安视作交流引入安装";
			this.checkBox不需安视作交流引入安装.Size = new System.Drawing.Size(234, 24);
			this.checkBox不需安视作交流引入安装.TabIndex = 3;
			this.checkBox不需安视作交流引入安装.Text = "不需安设备费视作交流引入安装工程费";
			// 
			// gridControl1
			// 
			this.gridControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.gridControl1.Location = new System.Drawing.Point(316, 332);
			this.gridControl1.MainView = this.gridView费率名称;
			this.gridControl1.Name = "gridControl1";
			this.gridControl1.Size = new System.Drawing.Size(310, 152);
			this.gridControl1.Styles.AddReplace("ColumnFilterButtonActive", new DevExpress.Utils.ViewStyleEx("ColumnFilterButtonActive", "Grid", System.Drawing.SystemColors.Control, System.Drawing.Color.Blue, System.Drawing.SystemColors.ControlLightLight, System.Drawing.Drawing2D.LinearGradientMode.Horizontal));
			this.gridControl1.TabIndex = 7;
			this.gridControl1.Text = "gridControl1";
			// 
			// gridView费率名称
			// 
			this.gridView费率名称.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
																									this.col费用名称,
																									this.col显示名称});
			this.gridView费率名称.FixedLineWidth = 1;
			this.gridView费率名称.Name = "gridView费率名称";
			this.gridView费率名称.OptionsBehavior.ShowEditorOnMouseUp = true;
			this.gridView费率名称.OptionsCustomization.AllowFilter = false;
			this.gridView费率名称.OptionsCustomization.AllowGroup = false;
			this.gridView费率名称.OptionsMenu.EnableColumnMenu = false;
			this.gridView费率名称.OptionsMenu.EnableFooterMenu = false;
			this.gridView费率名称.OptionsMenu.EnableGroupPanelMenu = false;
			this.gridView费率名称.OptionsNavigation.EnterMoveNextColumn = true;
			this.gridView费率名称.OptionsView.ShowGroupPanel = false;
			// 
			// col费用名称
			// 
			this.col费用名称.Caption = "费用名称";
			this.col费用名称.FieldName = "费用名称";
			this.col费用名称.Name = "col费用名称";
			this.col费用名称.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(826));
			this.col费用名称.VisibleIndex = 0;
			// 
			// col显示名称
			// 
			this.col显示名称.Caption = "显示名称";
			this.col显示名称.FieldName = "显示名称";
			this.col显示名称.Name = "col显示名称";
			this.col显示名称.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(410));
			this.col显示名称.VisibleIndex = 1;
			// 
			// button默认费用名称
			// 
			this.button默认费用名称.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.button默认费用名称.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.button默认费用名称.Location = new System.Drawing.Point(634, 378);
			this.button默认费用名称.Name = "button默认费用名称";
			this.button默认费用名称.Size = new System.Drawing.Size(34, 102);
			this.button默认费用名称.TabIndex = 8;
			this.button默认费用名称.Text = "恢复默认名称";
			this.button默认费用名称.Click += new System.EventHandler(this.button默认费用名称_Click);
			// 
			// TabControl_Table4Info
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.button默认费用名称,
																		  this.gridControl1,
																		  this.checkBox不需安视作交流引入安装,
																		  this.label_Prompt,
																		  this.dataGrid_Percent,
																		  this.dataGrid_DefaultSource,
																		  this.groupBox3,
																		  this.groupBox1,
																		  this.groupBox2});
			this.Name = "TabControl_Table4Info";
			this.Size = new System.Drawing.Size(676, 492);
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dataGrid_DefaultSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid_Percent)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView费率名称)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Builds the name and percentage columns of the hidden tax percentage grid and fills
		/// dtMaterialFee and the source name list. The ration connection is opened first if it is
		/// closed, because the fills read through it.
		/// </summary>
		private void CreateSourceNameColumn()
		{
			//强制连接
			if(Tool.ConnectionRation.State != ConnectionState.Open)
				Tool.OpenRationConnection();
			this.dataGridTextBoxColumn_SOURName = new DataGridTextBoxCol();
			//创建公共列集合样式
			((GARLETORTextBoxColumn)this.dataGridTextBoxColumn_SOURName).BrushColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(245)), ((System.Byte)(245)));
			((GARLETORTextBoxColumn)this.dataGridTextBoxColumn_SOURName).Col = 0;
			this.dataGridTextBoxColumn_SOURName.Format = "";
			this.dataGridTextBoxColumn_SOURName.FormatInfo = null;
			this.dataGridTextBoxColumn_SOURName.HeaderText = "去向名称";
			// The cell holds 来源ID, and the dtMainMaterial view given to SetDisAndSourceValue below
			// supplies 来源名称 for it.
			this.dataGridTextBoxColumn_SOURName.MappingName = "来源ID";
			this.dataGridTextBoxColumn_SOURName.NullText = "";
			this.dataGridTextBoxColumn_SOURName.ReadOnly = true;
			this.dataGridTextBoxColumn_SOURName.Width = 90;
			// Overrides the designer width of 75.
			this.dataGridTextBoxColumn_Percent.Width = 80;
			//将公共列集合样式加入集合管理器
			this.dataGridTableStyle_Percent.GridColumnStyles.Clear();
			// Clearing removes the Percent column that the designer added. It is added back after
			// the name column, so the name comes first.
			this.dataGridTableStyle_Percent.GridColumnStyles.Add(this.dataGridTextBoxColumn_SOURName);
			this.dataGridTableStyle_Percent.GridColumnStyles.Add(this.dataGridTextBoxColumn_Percent);
			
			
			//数据绑定
			if(GlobalVariant.g_bSPPage) 
				daMaterialFee = Tool.GetProjectDataAdapter("Select * From 材料来源表 Where 单项工程ID = "+GlobalVariant.m_nCurrentSPID);
			else 
				daMaterialFee = Tool.GetRationDataAdapter("Select * From 材料来源表 Where 信息ID = "+GlobalVariant.m_nCurrentSPID);

			// Named "TAB" to match dataGridTableStyle_Percent's MappingName, so the grid uses the
			// styles built above.
			dtMaterialFee = new DataTable("TAB");
			this.daMaterialFee.Fill(dtMaterialFee);
			// The tax percentage table is shown read-only. Its grid is also hidden.
			dtMaterialFee.DefaultView.AllowDelete=dtMaterialFee.DefaultView.AllowNew=dtMaterialFee.DefaultView.AllowEdit=false;
			this.dataGrid_Percent.DataSource = dtMaterialFee.DefaultView;
			// Source names always come from the ration database, whichever page is open.
			OleDbDataAdapter da = Tool.GetRationDataAdapter("Select * From 材料来源名称表");
			dtMainMaterial = new DataTable("TAB");
			da.Fill(dtMainMaterial);
			this.dataGridTextBoxColumn_SOURName.SetDisAndSourceValue(dtMainMaterial.DefaultView,"来源名称","ID");

		}

		/// <summary>
		/// Reloads the single control row and rebinds every simple control to it. Returns true on
		/// every path that does not throw.
		/// </summary>
		public override bool GetFromDatabase()
		{
			if(dt!=null)
				dt.Clear();
			// The table is cleared first, so a reload replaces the rows instead of adding to them.
			daLib.Fill(dt);
			// Old bindings are removed before new ones are added, because binding the same
			// property twice throws.
			this.textBox_Cable.DataBindings.Clear();
			this.textBox_Plastic.DataBindings.Clear();
			this.textBox_Concrete.DataBindings.Clear();
			this.textBox_Steel.DataBindings.Clear();
			this.textBox_Elcable.DataBindings.Clear();
			this.textBox_Wood.DataBindings.Clear();
			this.textBox_DeviceDist.DataBindings.Clear();
			this.comboBox_Device.DataBindings.Clear();
			this.comboBox_Material.DataBindings.Clear();
			this.checkBox_Device.DataBindings.Clear();
			this.checkBox不需安视作交流引入安装.DataBindings.Clear();
			// Each distance text box shows and writes one column of dt's current row.
			this.textBox_Cable.DataBindings.Add("Text", dt, "光缆运距");
			this.textBox_Elcable.DataBindings.Add("Text", dt, "电缆运距");
			this.textBox_Steel.DataBindings.Add("Text", dt, "钢材运距");
			this.textBox_Concrete.DataBindings.Add("Text", dt, "水泥运距");
			this.textBox_Plastic.DataBindings.Add("Text", dt, "塑料运距");
			this.textBox_Wood.DataBindings.Add("Text", dt, "木材运距");
			this.textBox_DeviceDist.DataBindings.Add("Text", dt, "设备运距");
			// The data source and value member are set before the SelectedValue binding. The
			// stored price-basis text is matched against 名称.
			this.comboBox_Device.DataSource = dtDevicePrice;
			this.comboBox_Device.DisplayMember = "显示名称";
			this.comboBox_Device.ValueMember = "名称";
			this.comboBox_Device.DataBindings.Add("SelectedValue", dt, "国内设备单价");
			this.comboBox_Material.DataSource = dtMaterialPrice;
			this.comboBox_Material.DisplayMember = "显示名称";
			this.comboBox_Material.ValueMember = "名称";
			this.comboBox_Material.DataBindings.Add("SelectedValue", dt, "国内主材单价");
			// The check box is bound to the raw column value, so the column must hold a value that
			// converts to bool.
			this.checkBox_Device.DataBindings.Add("Checked", dt, "设备购置费");
			this.checkBox不需安视作交流引入安装.DataBindings.Add("Checked", dt, "不需安视作交流引入安装");
			// dtGrid is emptied on each load.
			this.dtGrid.Rows.Clear();
			// The bound controls show row 0, the only row this panel uses.
			bmTable = this.BindingContext[dt];
			bmTable.Position=0;
			// Values written into the controls while binding must not count as user edits.
			IsModified = false;
			return true;
		}

		/// <summary>
		/// With bAdd true, handlers are attached, and with false they are removed. Two true calls
		/// without a false between them subscribe each handler twice.
		/// </summary>
		public override void TrySwitchEventHandler(bool bAdd)
		{
			if(!bAdd)
			{
				// Detaching may run before the tables exist, so its errors are ignored.
				try
				{
					// Removing through a new delegate works because C# delegates compare equal
					// when they have the same target and method.
					this.dt.ColumnChanged -= new DataColumnChangeEventHandler(this.dt_column_changed);
					this.dtMaterial.ColumnChanged -= new DataColumnChangeEventHandler(this.ValueChangedOfColumn);
					this.dtMaterialFee.ColumnChanged -= new DataColumnChangeEventHandler(this.ValueChangedOfColumn);
				}
				catch(Exception){}
			}
			else
			{
				// Any column change in the three tables marks the panel as modified.
				this.dt.ColumnChanged += new DataColumnChangeEventHandler(this.dt_column_changed);
				// The control table uses dt_column_changed, which ignores unchanged values. The
				// two grid tables use ValueChangedOfColumn, which does not.
				this.dtMaterial.ColumnChanged += new DataColumnChangeEventHandler(this.ValueChangedOfColumn);
				this.dtMaterialFee.ColumnChanged += new DataColumnChangeEventHandler(this.ValueChangedOfColumn);
			}		
		}

		/// <summary>
		/// Each entry is tagged with the current project ID, read once at entry. Returns true
		/// whenever it does not throw.
		/// </summary>
		public override bool GetTmpVariantList()
		{
            int nSPID = GlobalVariant.m_nCurrentSPID;
			// This needs at least one row in the control table. Rows[0] throws when the fill
			// returned none.
			System.Data.DataRow row = this.dt.Rows[0];
			GlobalVariant.g_variantTmp.Add("国内主材单价", row["国内主材单价"], DataType.FLOAT,nSPID);
			GlobalVariant.g_variantTmp.Add("国内设备单价", row["国内设备单价"], DataType.FLOAT,nSPID);
			GlobalVariant.g_variantTmp.Add("光缆运距", ((object)row["光缆运距"]), DataType.INT,nSPID);
			GlobalVariant.g_variantTmp.Add("电缆运距", ((object)row["电缆运距"]), DataType.INT,nSPID);
			GlobalVariant.g_variantTmp.Add("钢材运距", ((object)row["钢材运距"]), DataType.INT,nSPID);
			GlobalVariant.g_variantTmp.Add("水泥运距", ((object)row["水泥运距"]), DataType.INT,nSPID);
			GlobalVariant.g_variantTmp.Add("木材运距", ((object)row["木材运距"]), DataType.INT,nSPID);
			GlobalVariant.g_variantTmp.Add("塑料运距", ((object)row["塑料运距"]), DataType.INT,nSPID);
			GlobalVariant.g_variantTmp.Add("设备购置费控制", ((object)row["设备购置费"]), DataType.BOOL,nSPID);
			GlobalVariant.g_variantTmp.Add("设备运距", ((object)row["设备运距"]), DataType.INT,nSPID);
			// This value alone is converted to bool before it is stored, and Convert.ToBoolean
			// throws on DBNull. The other values are passed as they were read.
			GlobalVariant.g_variantTmp.Add("不需安视作交流引入安装", System.Convert.ToBoolean(row["不需安视作交流引入安装"]), DataType.BOOL,nSPID);
			return true;
		}

		/// <summary>
		/// 更新Source中的数据到Database
		/// </summary>
		/// <returns></returns>
		public override bool UpdateDatabase()
		{
			// When nothing was edited, no transaction is opened.
			if(!IsModified)
				return true;
			
			// Kept null until BeginTransaction succeeds, so the catch block only rolls back a
			// transaction that exists.
			OleDbTransaction tran = null;

			try
			{
				// All four tables are written inside one transaction, so a failure in any of them
				// rolls back the writes to the others as well.
				tran = GlobalVariant.g_activeCn.BeginTransaction();
                OleDbCommandGenerator cg1 = new OleDbCommandGenerator(this.dt, "单项工程表四甲控制信息表");
                // The key column follows the page, matching the column that daLib selected.
                cg1.AddRangePK(GlobalVariant.g_bSPPage ? "单项工程ID" : "信息ID");
                cg1.AddRangeIF("手工控制","机械台班单价");
                // Only the first row of the control table is written, and only when that row is in
                // the Modified state.
                cg1.Execute(dt.Rows[0], tran.Connection, tran, false, false, DataRowState.Modified);

				OleDbCommandGenerator cg2 = new OleDbCommandGenerator(this.dtMaterial,"定额材料缺省来源表");
				// Destination rows are keyed by owner ID plus material class, so each class has
				// one row per owner.
				cg2.AddRangePK(
					GlobalVariant.g_bSPPage ? "单项工程ID" : "信息ID",
					"材料主类ID"
					);
				cg2.Execute(tran, false);

				OleDbCommandGenerator cg3 = new OleDbCommandGenerator(this.dtMaterialFee,"材料来源表");
				// Percentage rows are keyed by owner ID plus source ID.
				cg3.AddRangePK(
					GlobalVariant.g_bSPPage ? "单项工程ID" : "信息ID",
					"来源ID");
				cg3.Execute(tran, false);
                if (GlobalVariant.g_bSPPage)
                {//如果是单项工程
                    // Only rows whose display name was edited since loading are copied into the
                    // shared global name table, so later calculation sees the new names without
                    // reloading. Calling AcceptChanges on the copied rows keeps the global table
                    // from reporting them as pending changes. This copy is made only on the
                    // single-project page.
                    DataRow[] drs = m_dt表四费用名称表.Select("", "", DataViewRowState.ModifiedCurrent);
                    foreach (DataRow dr in drs)
                    {
                        // Global rows are matched on project ID and fee name. Every match gets the
                        // new display name, and none is written if nothing matches.
                        foreach (DataRow dr2 in GlobalVariant.m_dt表四费用名称表.Select("单项工程ID=" + dr["单项工程ID"] + " And 费用名称='" + dr["费用名称"] + "'"))
                        {
                            dr2["显示名称"] = dr["显示名称"];
                            dr2.AcceptChanges();
                        }
                    }
                }
                // The name table is written last. On the single-project page the global copy has
                // already been updated in memory before this write, and a later rollback does not
                // undo that copy.
                OleDbCommandGenerator cg4 = new OleDbCommandGenerator(m_dt表四费用名称表);
                cg4.AddRangePK(
					GlobalVariant.g_bSPPage ? "单项工程ID" : "信息ID",
					"费用名称");
                cg4.Execute(tran, false);

				tran.Commit();
				// Accepting changes after the commit resets the row states, so the next save does
				// not write the same edits again.
				dt.AcceptChanges();
			}
			catch(System.Exception ex)
			{
				if(tran!=null)
				{
					// A failed rollback is swallowed, so the user sees the original error message.
					try{tran.Rollback();}catch(Exception){}
				}
				// Returning false leaves IsModified set, so a later save retries the same edits.
				CommonForm.ShowExceptionInfoForm(64,"表四控制信息更新数据库出错！",ex.Message ); 
				return false; 
			}
			// The flag is cleared only after a successful commit. After a failure the panel stays
			// marked as modified.
			this.bModified = false;

			return true;
		}

        /// <summary>
        /// Run before a save or a modified check. It needs bmTable, so GetFromDatabase must have
        /// run first.
        /// </summary>
        public override void CheckEdit()
        {
            // Pending edits in the bound controls and both grids are pushed into their tables
            // first, so the modified check and the save see them.
            bmTable.EndCurrentEdit();
            this.dataGrid_DefaultSource.EndEditDataGrid();
            this.dataGrid_Percent.EndEditDataGrid();
            try
            {
                // CloseEditor posts any value still held in the cell editor into m_dt表四费用名称表
                // before the table is scanned below.
                this.gridView费率名称.CloseEditor();
                CurrencyManager bm = (CurrencyManager)this.BindingContext[m_dt表四费用名称表];
                // Setting the position to its current value makes the currency manager end the
                // edit on the current row.
                bm.Position = bm.Position;
            }
            catch { }


            // If the panel is already marked modified, the name table is not scanned.
            if (this.bModified)
                return;
            // This scan catches display-name edits, because the name table has no ColumnChanged
            // handler.
            if (Utility.IsDataTableModified(m_dt表四费用名称表))
                this.bModified = true;

        }

        /// <summary>
        /// Example: 光缆运距 loaded as 50 and written back as 50 compares equal with its Original
        /// version, so the flag stays unchanged.
        /// </summary>
        private void dt_column_changed(object sender, DataColumnChangeEventArgs e)
        {
            // A value written back unchanged (Mono validates every bound control when the form
            // closes) is not an edit.
            if (!e.Row[e.Column].Equals(e.Row[e.Column, DataRowVersion.Original]))
                this.bModified = true;
        }

        /// <summary>
        /// Copies each fee name into its display name. The changed rows become ModifiedCurrent, so
        /// on the single-project page UpdateDatabase also copies them into the global name table.
        /// </summary>
        private void button默认费用名称_Click(object sender, EventArgs e)
        {
            try
            {
                // BeginUpdate is paired with EndUpdate in finally, so the grid repaints even if a
                // row assignment throws.
                this.gridControl1.BeginUpdate();
                // Covers every row of the table, including rows the grid may not be showing.
                foreach (DataRow row in m_dt表四费用名称表.Rows)
                {
                    // Only names that differ are reset. If none differ, the modified flag is left
                    // unchanged.
                    if (!row["费用名称"].Equals(row["显示名称"]))
                    {
                        row["显示名称"] = row["费用名称"];
                        this.bModified = true;
                    }
                }
            }
            finally
            {
                this.gridControl1.EndUpdate();
            }
        }

	}
}
