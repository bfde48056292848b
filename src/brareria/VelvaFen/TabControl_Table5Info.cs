using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using brareria.GARLETORCommonBFrm;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using System.Collections.Specialized;

namespace brareria.VelvaFen
{
    /// <summary>
    /// Summary description for TabControl_Table5Info.
    /// </summary>
    public class TabControl_Table5Info : panelBaseControl
    {
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private NumTextBox textBox_DisJX;
        private NumTextBox textBox_NumXZ;
        private NumTextBox textBox_DW;
        private System.Windows.Forms.CheckBox checkBox_CJJG;
        private System.Windows.Forms.CheckBox checkBox_JDF;
        private System.Windows.Forms.Button button_KCSJF;
        private System.Windows.Forms.Button button_Refresh;
        private System.Windows.Forms.ContextMenu contextMenu_Add;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.DataGrid dataGrid1;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.CheckBox checkBox_DeviceFee;
        /// <summary>
        /// Name in 实际名称 of the item that was focused at the last right click. The add-child, delete
        /// and move menu handlers pass it to the reader, so gridView1_MouseDown sets it before any
        /// of those menu items can be chosen.
        /// </summary>
        private string m_strDeleteItem;
        private System.Windows.Forms.DataGridTableStyle dataGridTableStyle1;
        private GARLETORTextBoxColumn dataGridTextBoxColumn1;
        private GARLETORTextBoxColumn dataGridTextBoxColumn2;
        private GARLETORTextBoxColumn dataGridTextBoxColumn3;
        private GARLETORTextBoxColumn dataGridTextBoxColumn4;
        private System.Windows.Forms.Button button_AutoCal;
        private System.Windows.Forms.CheckBox checkBox_JXSingle;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn col序号;
        private DevExpress.XtraGrid.Columns.GridColumn col工程建设及其它费名称;
        private DevExpress.XtraGrid.Columns.GridColumn col控制类型;
        private DevExpress.XtraGrid.Columns.GridColumn col控制数值;
        private DevExpress.XtraGrid.Columns.GridColumn col相关费率;
        private DevExpress.XtraGrid.Columns.GridColumn col备注;
        private DevExpress.XtraGrid.Columns.GridColumn col单位;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox控制类型;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox相关费率;
        /// <summary>
        /// Holds the column names 机械数量1 to 机械数量9, filled by RebuildColStyles. Entry i pairs with
        /// row i of dtMachine whenever counts are copied between dtMachine and dt.
        /// </summary>
        private StringCollection m_strMachineNumList;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Adapter for the control row, built in the constructor on the project or the ration
        /// connection. GetFromDatabase fills dt through it. Saving does not use it: UpdateDatabase
        /// writes through a generated command.
        /// </summary>
        private System.Data.OleDb.OleDbDataAdapter da = null;
        /// <summary>
        /// Holds the control row read by da. Every read, binding and write in this file works on
        /// Rows[0] only.
        /// </summary>
        private DataTable dt = null;
        /// <summary>
        /// Source of the fee items shown in the grid. It supplies the grid table, default fees and
        /// descriptions, and it receives each edited row through SaveDataToRow.
        /// </summary>
        private LantaNor.DataTable5Reader reader = null;
        /// <summary>
        /// Grid data source. Tab5数据项变更 replaces it each time it rebuilds the grid, and handlers
        /// that search it by 实际名称 work on whichever table is current at the time.
        /// </summary>
        private System.Data.DataTable dtControl = null;
        /// <summary>
        /// Design-fee calculator whose dialog is opened by the 勘察设计费 button. Its result goes to the
        /// reader, not to dt.
        /// </summary>
        private CReconnAndDesignFeeCalc calc = null;
        /// <summary>
        /// Currency manager of dt. It is assigned only at the end of a successful GetFromDatabase,
        /// and CheckEdit uses it to commit edits from the bound controls.
        /// </summary>
        private BindingManagerBase bmTable = null;
        /// <summary>
        /// Fee library ID read by GetFeeLibID. Each default-fee lookup and each rate-list query
        /// passes it. It stays -1 until a read succeeds.
        /// </summary>
        private int m_nFeeID = -1;
        /// <summary>
        /// In-memory machine list bound to dataGrid1. It has no database table of its own: its
        /// counts live only in the 机械数量 columns of dt.
        /// </summary>
        private DataTable dtMachine = new DataTable("TAB");
        /// <summary>
        /// Numeric rates that match, index for index, the text items of the 相关费率 combo. It is null
        /// while the focused row has no rate list.
        /// </summary>
        private ArrayList m_list费率值 = null;
        /// <summary>
        /// Editor of the 控制数值 column. A single instance serves every row, so SetRowEnable changes
        /// its mask each time the focused row or its control type changes.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit控制数值;
        private System.Windows.Forms.CheckBox checkBox施工监理费按新标准;
        private System.Windows.Forms.Label label计费额调增;
        private NumTextBox numTextBox计费额调增;
        /// <summary>
        /// Builds the controls, the machine list and the data objects but reads no data, since
        /// loading is left to GetFromDatabase. InitializeComponent has to run before
        /// RebuildColStyles because that method binds dataGrid1, and m_strMachineNumList has to
        /// exist before RebuildColStyles adds names to it. The adapter query, the reader and the
        /// calculator all take the SP id current at construction time.
        /// </summary>
        public TabControl_Table5Info()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            this.m_strMachineNumList = new StringCollection();
            this.RebuildColStyles();
            // TREEITEMDATA.TABLE5 is the same value this file passes to every FormulaExpertDlg
            // call.
            this.Text = "表五取费控制信息";
            this.Tag = TREEITEMDATA.TABLE5;

            // The control-type list depends on the page mode.
            Utility.Fill控制类型(this.repositoryItemComboBox控制类型, GlobalVariant.g_bSPPage);
            // The 自定义 style carries the read-only background. gridView1_CustomDrawCell fills
            // uneditable value cells with this column's style brush, so this colour also marks
            // disabled 控制数值 and 相关费率 cells.
            this.col工程建设及其它费名称.StyleName = "自定义";
            DevExpress.Utils.ViewStyle ex = new DevExpress.Utils.ViewStyle();
            this.gridControl1.Styles.Add(this.col工程建设及其它费名称.StyleName, ex);
            ex.BackColor = Utility.m_corlorReadOnlyBK;
            // The header font and centring change only when the grid already has a HeaderPanel
            // style. Otherwise the default header look is kept.
            if (this.gridControl1.Styles.Contains("HeaderPanel"))
            {
                ex = this.gridControl1.Styles["HeaderPanel"];
                ex.HAlignment = HorzAlignment.Center;
                ex.Font = new Font("宋体", 9, FontStyle.Bold);
            }
            this.col序号.Style.BackColor = Utility.m_corlorReadOnlyBK;

            // The project page loads by 单项工程ID and the other mode by 信息ID. UpdateDatabase uses the
            // same key as the primary key.
            if (GlobalVariant.g_bSPPage)
                this.da = NorvaNia.Tool.GetProjectDataAdapter(
                    string.Format("Select * From 单项工程表五控制信息表 Where 单项工程ID = {0}", GlobalVariant.m_nCurrentSPID));
            else
                this.da = NorvaNia.Tool.GetRationDataAdapter(
                    string.Format("Select * From 单项工程表五控制信息表 Where 信息ID = {0}", this.GetTabID("单项工程表五控制信息表")));

            // The table starts empty and is filled by GetFromDatabase.
            this.dt = new DataTable("TAB5CONTROL");
            this.reader = new LantaNor.DataTable5Reader(GlobalVariant.m_nCurrentSPID, GlobalVariant.g_variantTmp);

            // The design-fee calculator uses the project connection or the ration connection,
            // following the same page mode.
            if (GlobalVariant.g_bSPPage)
                this.calc = new CReconnAndDesignFeeCalc(NorvaNia.Tool.ConnectionProject, GlobalVariant.m_nCurrentSPID);
            else
                this.calc = new CReconnAndDesignFeeCalc(NorvaNia.Tool.ConnectionRation, GlobalVariant.m_nCurrentSPID);

            // IME input is turned off for the 数量 column, which is the only column of the machine
            // grid that is not read-only.
            this.dataGridTextBoxColumn4.TextBox.ImeMode = ImeMode.Disable;

            this.HelpString = "4-6";
        }

        /// <summary>
        /// Sets up the machine list: the nine column names, the four columns of dtMachine, nine
        /// fixed rows with their tonnages and zero counts, and the binding to dataGrid1. It also
        /// opens the ration connection when needed. GetFromDatabase and UpdateDatabase walk the
        /// rows and the names by the same index, so the row count must not exceed the number of
        /// names.
        /// </summary>
        private void RebuildColStyles()
        {
            // This produces the nine column names 机械数量1 to 机械数量9, one per machine row added below.
            for (int i = 1; i < 10; i++)
            {
                // For i = 1 this adds 机械数量1, and for i = 9 it adds 机械数量9. The loop stops before
                // 10.
                this.m_strMachineNumList.Add("机械数量" + i.ToString());
            }

            // The ration connection is opened before the tab loads.
            if (NorvaNia.Tool.ConnectionRation.State != ConnectionState.Open)
                NorvaNia.Tool.OpenRationConnection();

            // Only 数量 is editable. 吨位 and 数量 are decimal so that button_AutoCal_Click can multiply
            // them.
            this.dtMachine.Columns.Add(new DataColumn("机械名称", typeof(System.String)));
            this.dtMachine.Columns.Add(new DataColumn("已颁布的大型机械吨位表",typeof(System.String)));
            this.dtMachine.Columns.Add(new DataColumn("吨位", typeof(System.Decimal)));
            this.dtMachine.Columns.Add(new DataColumn("数量", typeof(System.Decimal)));
            // Row order here fixes which 机械数量 column each machine uses. Do not reorder or insert
            // rows.
            this.dtMachine.Rows.Add(new object[] { "水底光（电）缆挖冲机", "水底光（电）缆挖冲机", 10, 0 });
            this.dtMachine.Rows.Add(new object[] { "柴油动力液压千斤顶（5吨以内）", "顶管机械", 5, 0 });
            this.dtMachine.Rows.Add(new object[] { "载重汽车带拖车", "布放光电缆机械", 8, 0 });
            this.dtMachine.Rows.Add(new object[] { "光缆接续车（4吨以内）", "光缆线路仪表车", 1.5M, 0 });
            this.dtMachine.Rows.Add(new object[] { "水泵冲槽设备（套）", "水泵冲槽设备（套）", 5, 0 });
            this.dtMachine.Rows.Add(new object[] { "气流敷设光缆机", "气流敷设光缆机", 6, 0 });
            this.dtMachine.Rows.Add(new object[] { "汽车起重机", "立水泥杆机械", 5, 0 });
            this.dtMachine.Rows.Add(new object[] { "电动卷扬机", "电动卷扬机", 2, 0 });
            this.dtMachine.Rows.Add(new object[] { "微控地下定向钻孔敷管设备", "微控地下定向钻孔敷管设备", 8, 0 });

            // button_AutoCal_Click reads dataGrid1.DataSource back as a DataView, so the source
            // must stay this view.
            this.dataGrid1.DataSource = this.dtMachine.DefaultView;
            // The machine list is fixed: users may edit the counts, but cannot add or remove rows.
            this.dtMachine.DefaultView.AllowDelete = false;
            this.dtMachine.DefaultView.AllowEdit = true;
            this.dtMachine.DefaultView.AllowNew = false;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The focus handler is unhooked before the grid is disposed.
                this.gridView1.FocusedRowChanged -= new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridView1_FocusedRowChanged);
                this.gridControl1.Dispose();
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the controls. It wires the click handlers of the four buttons and
        /// the grid, editor and combo events. The checkbox and text-box change handlers are not
        /// wired here; TrySwitchEventHandler attaches them. Sorting, grouping, filtering and column
        /// menus are turned off on gridView1, so the grid keeps the reader table's row order.
        /// </summary>
        private void InitializeComponent()
        {
            this.label3 = new System.Windows.Forms.Label();
            this.textBox_DisJX = new NumTextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.textBox_NumXZ = new NumTextBox();
            this.textBox_DW = new NumTextBox();
            this.checkBox_CJJG = new System.Windows.Forms.CheckBox();
            this.checkBox_JDF = new System.Windows.Forms.CheckBox();
            this.button_KCSJF = new System.Windows.Forms.Button();
            this.button_Refresh = new System.Windows.Forms.Button();
            this.contextMenu_Add = new System.Windows.Forms.ContextMenu();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.button_AutoCal = new System.Windows.Forms.Button();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.dataGrid1 = new System.Windows.Forms.DataGrid();
            this.dataGridTableStyle1 = new System.Windows.Forms.DataGridTableStyle();
            this.dataGridTextBoxColumn1 = new GARLETORTextBoxColumn();
            this.dataGridTextBoxColumn2 = new GARLETORTextBoxColumn();
            this.dataGridTextBoxColumn3 = new GARLETORTextBoxColumn();
            this.dataGridTextBoxColumn4 = new GARLETORTextBoxColumn();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.checkBox施工监理费按新标准 = new System.Windows.Forms.CheckBox();
            this.checkBox_DeviceFee = new System.Windows.Forms.CheckBox();
            this.checkBox_JXSingle = new System.Windows.Forms.CheckBox();
            this.button1 = new System.Windows.Forms.Button();
            this.label10 = new System.Windows.Forms.Label();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.col序号 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col工程建设及其它费名称 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col单位 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.col控制类型 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemComboBox控制类型 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.col控制数值 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTextEdit控制数值 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.col相关费率 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemComboBox相关费率 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.col备注 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.label计费额调增 = new System.Windows.Forms.Label();
            this.numTextBox计费额调增 = new NumTextBox();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).BeginInit();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox控制类型)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit控制数值)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox相关费率)).BeginInit();
            this.SuspendLayout();
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(256, 16);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(116, 23);
            this.label3.TabIndex = 4;
            this.label3.Text = "大型机械调遣里程:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBox_DisJX
            // 
            this.textBox_DisJX.Location = new System.Drawing.Point(372, 16);
            this.textBox_DisJX.Name = "textBox_DisJX";
            this.textBox_DisJX.Size = new System.Drawing.Size(66, 21);
            this.textBox_DisJX.TabIndex = 5;
            this.textBox_DisJX.Value = new decimal(new int[] {
																 0,
																 0,
																 0,
																 0});
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(4, 12);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(86, 23);
            this.label4.TabIndex = 0;
            this.label4.Text = "设计新增人数:";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(4, 16);
            this.label5.Name = "label5";
            this.label5.TabIndex = 0;
            this.label5.Text = "大型机械总吨位:";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBox_NumXZ
            // 
            this.textBox_NumXZ.Location = new System.Drawing.Point(92, 12);
            this.textBox_NumXZ.Name = "textBox_NumXZ";
            this.textBox_NumXZ.OnlyNumber = true;
            this.textBox_NumXZ.Size = new System.Drawing.Size(64, 21);
            this.textBox_NumXZ.TabIndex = 1;
            this.textBox_NumXZ.Value = new decimal(new int[] {
																 0,
																 0,
																 0,
																 0});
            // 
            // textBox_DW
            // 
            this.textBox_DW.Location = new System.Drawing.Point(104, 16);
            this.textBox_DW.Name = "textBox_DW";
            this.textBox_DW.Size = new System.Drawing.Size(62, 21);
            this.textBox_DW.TabIndex = 1;
            this.textBox_DW.Value = new decimal(new int[] {
															  0,
															  0,
															  0,
															  0});
            // 
            // checkBox_CJJG
            // 
            this.checkBox_CJJG.Location = new System.Drawing.Point(198, 56);
            this.checkBox_CJJG.Name = "checkBox_CJJG";
            this.checkBox_CJJG.Size = new System.Drawing.Size(104, 20);
            this.checkBox_CJJG.TabIndex = 5;
            this.checkBox_CJJG.Text = "成立筹建机构";
            // 
            // checkBox_JDF
            // 
            this.checkBox_JDF.Location = new System.Drawing.Point(10, 56);
            this.checkBox_JDF.Name = "checkBox_JDF";
            this.checkBox_JDF.Size = new System.Drawing.Size(168, 20);
            this.checkBox_JDF.TabIndex = 4;
            this.checkBox_JDF.Text = "工程质量监督费单独计列";
            // 
            // button_KCSJF
            // 
            this.button_KCSJF.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button_KCSJF.Location = new System.Drawing.Point(6, 100);
            this.button_KCSJF.Name = "button_KCSJF";
            this.button_KCSJF.Size = new System.Drawing.Size(100, 22);
            this.button_KCSJF.TabIndex = 7;
            this.button_KCSJF.Text = "勘察设计费设置";
            this.button_KCSJF.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.button_KCSJF.Click += new System.EventHandler(this.button_KCSJF_Click);
            // 
            // button_Refresh
            // 
            this.button_Refresh.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button_Refresh.Location = new System.Drawing.Point(130, 100);
            this.button_Refresh.Name = "button_Refresh";
            this.button_Refresh.Size = new System.Drawing.Size(64, 22);
            this.button_Refresh.TabIndex = 8;
            this.button_Refresh.Text = "刷新费率";
            this.button_Refresh.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.button_Refresh.Click += new System.EventHandler(this.button_Refresh_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.button_AutoCal,
																					this.checkBox1,
																					this.textBox_DW,
																					this.label5,
																					this.textBox_DisJX,
																					this.label3,
																					this.label9,
																					this.label8});
            this.groupBox2.Location = new System.Drawing.Point(6, 2);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(658, 42);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "施工队伍及大型机械调遣";
            // 
            // button_AutoCal
            // 
            this.button_AutoCal.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button_AutoCal.Location = new System.Drawing.Point(184, 16);
            this.button_AutoCal.Name = "button_AutoCal";
            this.button_AutoCal.Size = new System.Drawing.Size(68, 23);
            this.button_AutoCal.TabIndex = 3;
            this.button_AutoCal.Text = "自动计算";
            this.button_AutoCal.Click += new System.EventHandler(this.button_AutoCal_Click);
            // 
            // checkBox1
            // 
            this.checkBox1.Location = new System.Drawing.Point(476, 16);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(174, 20);
            this.checkBox1.TabIndex = 7;
            this.checkBox1.Text = "施工队伍调遣费按单程计算";
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(164, 20);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(30, 20);
            this.label9.TabIndex = 2;
            this.label9.Text = "吨";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(440, 16);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(32, 23);
            this.label8.TabIndex = 6;
            this.label8.Text = "公里";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dataGrid1
            // 
            this.dataGrid1.CaptionVisible = false;
            this.dataGrid1.DataMember = "";
            this.dataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dataGrid1.Location = new System.Drawing.Point(8, 48);
            this.dataGrid1.Name = "dataGrid1";
            this.dataGrid1.RowHeaderWidth = 7;
            this.dataGrid1.Size = new System.Drawing.Size(326, 96);
            this.dataGrid1.TabIndex = 1;
            this.dataGrid1.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
																								   this.dataGridTableStyle1});
            // 
            // dataGridTableStyle1
            // 
            this.dataGridTableStyle1.DataGrid = this.dataGrid1;
            this.dataGridTableStyle1.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
																												  this.dataGridTextBoxColumn1,
																												  this.dataGridTextBoxColumn2,
																												  this.dataGridTextBoxColumn3,
																												  this.dataGridTextBoxColumn4});
            this.dataGridTableStyle1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dataGridTableStyle1.MappingName = "TAB";
            this.dataGridTableStyle1.RowHeaderWidth = 7;
            // 
            // dataGridTextBoxColumn1
            // 
            this.dataGridTextBoxColumn1.BrushColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(245)), ((System.Byte)(245)));
            this.dataGridTextBoxColumn1.Col = 0;
            this.dataGridTextBoxColumn1.Format = "";
            this.dataGridTextBoxColumn1.FormatInfo = null;
            this.dataGridTextBoxColumn1.HeaderText = "机械名称";
            this.dataGridTextBoxColumn1.MappingName = "机械名称";
            this.dataGridTextBoxColumn1.NullText = "";
            this.dataGridTextBoxColumn1.ReadOnly = true;
            this.dataGridTextBoxColumn1.Width = 110;
            // 
            // dataGridTextBoxColumn2
            // 
            this.dataGridTextBoxColumn2.BrushColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(245)), ((System.Byte)(245)));
            this.dataGridTextBoxColumn2.Col = 1;
            this.dataGridTextBoxColumn2.Format = "";
            this.dataGridTextBoxColumn2.FormatInfo = null;
            this.dataGridTextBoxColumn2.HeaderText = "已颁布的大型机械吨位表";
            this.dataGridTextBoxColumn2.MappingName = "已颁布的大型机械吨位表";
            this.dataGridTextBoxColumn2.NullText = "";
            this.dataGridTextBoxColumn2.ReadOnly = true;
            this.dataGridTextBoxColumn2.Width = 75;
            // 
            // dataGridTextBoxColumn3
            // 
            this.dataGridTextBoxColumn3.Alignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.dataGridTextBoxColumn3.BrushColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(245)), ((System.Byte)(245)));
            this.dataGridTextBoxColumn3.Col = 2;
            this.dataGridTextBoxColumn3.Format = "N02";
            this.dataGridTextBoxColumn3.FormatInfo = null;
            this.dataGridTextBoxColumn3.HeaderText = "吨位";
            this.dataGridTextBoxColumn3.MappingName = "吨位";
            this.dataGridTextBoxColumn3.NullText = "0.00";
            this.dataGridTextBoxColumn3.ReadOnly = true;
            this.dataGridTextBoxColumn3.Width = 40;
            // 
            // dataGridTextBoxColumn4
            // 
            this.dataGridTextBoxColumn4.Alignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.dataGridTextBoxColumn4.BrushColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(245)), ((System.Byte)(245)));
            this.dataGridTextBoxColumn4.Col = 3;
            this.dataGridTextBoxColumn4.Format = "G0";
            this.dataGridTextBoxColumn4.FormatInfo = null;
            this.dataGridTextBoxColumn4.HeaderText = "数量";
            this.dataGridTextBoxColumn4.MappingName = "数量";
            this.dataGridTextBoxColumn4.NullText = "0.000000";
            this.dataGridTextBoxColumn4.Width = 40;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.checkBox_DeviceFee,
																					this.checkBox_JXSingle,
																					this.button1,
																					this.label10,
																					this.textBox_NumXZ,
																					this.label4,
																					this.checkBox_JDF,
																					this.button_KCSJF,
																					this.button_Refresh,
																					this.checkBox_CJJG});
            this.groupBox3.Location = new System.Drawing.Point(340, 40);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(326, 132);
            this.groupBox3.TabIndex = 5;
            this.groupBox3.TabStop = false;
            // 
            // checkBox施工监理费按新标准
            // 
            this.checkBox施工监理费按新标准.ForeColor = System.Drawing.Color.Blue;
            this.checkBox施工监理费按新标准.Location = new System.Drawing.Point(8, 148);
            this.checkBox施工监理费按新标准.Name = "checkBox施工监理费按新标准";
            this.checkBox施工监理费按新标准.Size = new System.Drawing.Size(184, 24);
            this.checkBox施工监理费按新标准.TabIndex = 2;
            this.checkBox施工监理费按新标准.Text = "施工监理费按2007.5.1新标准";
            // 
            // checkBox_DeviceFee
            // 
            this.checkBox_DeviceFee.Location = new System.Drawing.Point(10, 76);
            this.checkBox_DeviceFee.Name = "checkBox_DeviceFee";
            this.checkBox_DeviceFee.Size = new System.Drawing.Size(296, 20);
            this.checkBox_DeviceFee.TabIndex = 6;
            this.checkBox_DeviceFee.Text = "工程质量监督费和定额编制管理费考虑电光缆费用";
            // 
            // checkBox_JXSingle
            // 
            this.checkBox_JXSingle.Location = new System.Drawing.Point(10, 36);
            this.checkBox_JXSingle.Name = "checkBox_JXSingle";
            this.checkBox_JXSingle.Size = new System.Drawing.Size(202, 20);
            this.checkBox_JXSingle.TabIndex = 3;
            this.checkBox_JXSingle.Text = "大型施工机械调遣费按单程处理";
            // 
            // button1
            // 
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button1.Location = new System.Drawing.Point(220, 100);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(92, 22);
            this.button1.TabIndex = 9;
            this.button1.Text = "计算公式专家";
            this.button1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(164, 16);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(17, 14);
            this.label10.TabIndex = 2;
            this.label10.Text = "人";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // gridControl1
            // 
            this.gridControl1.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
            this.gridControl1.Location = new System.Drawing.Point(6, 176);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
																												  this.repositoryItemTextEdit1,
																												  this.repositoryItemComboBox控制类型,
																												  this.repositoryItemComboBox相关费率,
																												  this.repositoryItemTextEdit控制数值});
            this.gridControl1.Size = new System.Drawing.Size(660, 308);
            this.gridControl1.Styles.AddReplace("Style2", new DevExpress.Utils.ViewStyleEx("Style2", "", "", true, false, false, DevExpress.Utils.HorzAlignment.Center, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.SystemColors.Window, System.Drawing.SystemColors.WindowText, System.Drawing.Color.Empty, System.Drawing.Drawing2D.LinearGradientMode.Horizontal));
            this.gridControl1.Styles.AddReplace("Style1", new DevExpress.Utils.ViewStyleEx("Style1", "", "", true, false, false, DevExpress.Utils.HorzAlignment.Center, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.SystemColors.Window, System.Drawing.SystemColors.WindowText, System.Drawing.Color.Empty, System.Drawing.Drawing2D.LinearGradientMode.Horizontal));
            this.gridControl1.Styles.AddReplace("ColumnFilterButtonActive", new DevExpress.Utils.ViewStyleEx("ColumnFilterButtonActive", "Grid", System.Drawing.SystemColors.Control, System.Drawing.Color.Blue, System.Drawing.SystemColors.ControlLightLight, System.Drawing.Drawing2D.LinearGradientMode.Horizontal));
            this.gridControl1.TabIndex = 6;
            this.gridControl1.Text = "gridControl1";
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
																										 this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
																							 this.col序号,
																							 this.col工程建设及其它费名称,
																							 this.col单位,
																							 this.col控制类型,
																							 this.col控制数值,
																							 this.col相关费率,
																							 this.col备注});
            this.gridView1.FixedLineWidth = 1;
            this.gridView1.GroupPanelText = "表五当前控制信息(右键菜单可:1、加自定义项；2、删除项；3、移动项的输出位置)";
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.AutoUpdateTotalSummary = false;
            this.gridView1.OptionsBehavior.ShowEditorOnMouseUp = true;
            this.gridView1.OptionsCustomization.AllowFilter = false;
            this.gridView1.OptionsCustomization.AllowGroup = false;
            this.gridView1.OptionsCustomization.AllowSort = false;
            this.gridView1.OptionsMenu.EnableColumnMenu = false;
            this.gridView1.OptionsMenu.EnableFooterMenu = false;
            this.gridView1.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridView1.OptionsNavigation.EnterMoveNextColumn = true;
            this.gridView1.OptionsView.ColumnAutoWidth = false;
            this.gridView1.OptionsView.ShowDetailButtons = false;
            this.gridView1.OptionsView.ShowFilterPanel = false;
            this.gridView1.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridView1_FocusedRowChanged);
            this.gridView1.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridView1_CellValueChanged);
            this.gridView1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gridView1_MouseDown);
            this.gridView1.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridView1_CustomDrawCell);
            // 
            // col序号
            // 
            this.col序号.Caption = "序号";
            this.col序号.FieldName = "序号";
            this.col序号.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
            this.col序号.Name = "col序号";
            this.col序号.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(864));
            this.col序号.StyleName = "Style2";
            this.col序号.VisibleIndex = 0;
            this.col序号.Width = 40;
            // 
            // col工程建设及其它费名称
            // 
            this.col工程建设及其它费名称.Caption = "工程建设及其它费名称";
            this.col工程建设及其它费名称.FieldName = "费用名称";
            this.col工程建设及其它费名称.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
            this.col工程建设及其它费名称.Name = "col工程建设及其它费名称";
            this.col工程建设及其它费名称.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(808));
            this.col工程建设及其它费名称.VisibleIndex = 1;
            this.col工程建设及其它费名称.Width = 135;
            // 
            // col单位
            // 
            this.col单位.Caption = "单位";
            this.col单位.ColumnEdit = this.repositoryItemTextEdit1;
            this.col单位.FieldName = "单位";
            this.col单位.Name = "col单位";
            this.col单位.StyleName = "Style1";
            this.col单位.VisibleIndex = 2;
            this.col单位.Width = 50;
            // 
            // repositoryItemTextEdit1
            // 
            this.repositoryItemTextEdit1.AutoHeight = false;
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // col控制类型
            // 
            this.col控制类型.Caption = "控制类型";
            this.col控制类型.ColumnEdit = this.repositoryItemComboBox控制类型;
            this.col控制类型.FieldName = "控制类型";
            this.col控制类型.Name = "col控制类型";
            this.col控制类型.VisibleIndex = 3;
            this.col控制类型.Width = 70;
            // 
            // repositoryItemComboBox控制类型
            // 
            this.repositoryItemComboBox控制类型.AutoHeight = false;
            this.repositoryItemComboBox控制类型.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																													 new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBox控制类型.Name = "repositoryItemComboBox控制类型";
            this.repositoryItemComboBox控制类型.PrePopupWidth = 0;
            this.repositoryItemComboBox控制类型.TextEditStyle  = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.repositoryItemComboBox控制类型.SelectedValueChanged += new System.EventHandler(this.repositoryItemComboBox控制类型_SelectedValueChanged);
            this.repositoryItemComboBox控制类型.DropDownCustomDrawItem += new DevExpress.XtraEditors.ListBoxDrawItemEventHandler(this.repositoryItemComboBox控制类型_DropDownCustomDrawItem);
            this.repositoryItemComboBox控制类型.FormatEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(this.repositoryItemComboBox控制类型_FormatEditValue);
            // 
            // col控制数值
            // 
            this.col控制数值.Caption = "控制数值";
            this.col控制数值.ColumnEdit = this.repositoryItemTextEdit控制数值;
            this.col控制数值.FieldName = "费率单价或公式";
            this.col控制数值.Name = "col控制数值";
            this.col控制数值.VisibleIndex = 4;
            this.col控制数值.Width = 180;
            // 
            // repositoryItemTextEdit控制数值
            // 
            this.repositoryItemTextEdit控制数值.AutoHeight = false;
            this.repositoryItemTextEdit控制数值.Name = "repositoryItemTextEdit控制数值";
            // 
            // col相关费率
            // 
            this.col相关费率.Caption = "相关费率";
            this.col相关费率.ColumnEdit = this.repositoryItemComboBox相关费率;
            this.col相关费率.DisplayFormat.FormatString = "G0";
            this.col相关费率.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.col相关费率.FieldName = "单价";
            this.col相关费率.Name = "col相关费率";
            this.col相关费率.VisibleIndex = 5;
            this.col相关费率.Width = 65;
            // 
            // repositoryItemComboBox相关费率
            // 
            this.repositoryItemComboBox相关费率.AutoHeight = false;
            this.repositoryItemComboBox相关费率.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																													 new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBox相关费率.DisplayFormat.FormatString = "G0";
            this.repositoryItemComboBox相关费率.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.repositoryItemComboBox相关费率.DropDownRows = 12;
            this.repositoryItemComboBox相关费率.EditFormat.FormatString = "G0";
            this.repositoryItemComboBox相关费率.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.repositoryItemComboBox相关费率.MaskData.Blank = " ";
            this.repositoryItemComboBox相关费率.MaskData.EditMask = "\\d*\\.\\d*";
            this.repositoryItemComboBox相关费率.MaskData.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.repositoryItemComboBox相关费率.Name = "repositoryItemComboBox相关费率";
            this.repositoryItemComboBox相关费率.PrePopupWidth = 0;
            this.repositoryItemComboBox相关费率.Enter += new System.EventHandler(this.repositoryItemComboBox相关费率_Enter);
            this.repositoryItemComboBox相关费率.SelectedIndexChanged += new System.EventHandler(this.repositoryItemComboBox相关费率_SelectedIndexChanged);
            // 
            // col备注
            // 
            this.col备注.Caption = "备注";
            this.col备注.ColumnEdit = this.repositoryItemTextEdit1;
            this.col备注.FieldName = "备注";
            this.col备注.Name = "col备注";
            this.col备注.VisibleIndex = 6;
            this.col备注.Width = 150;
            // 
            // label计费额调增
            // 
            this.label计费额调增.AutoSize = true;
            this.label计费额调增.Location = new System.Drawing.Point(196, 152);
            this.label计费额调增.Name = "label计费额调增";
            this.label计费额调增.Size = new System.Drawing.Size(72, 14);
            this.label计费额调增.TabIndex = 3;
            this.label计费额调增.Text = "计费额调增:";
            this.label计费额调增.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // numTextBox计费额调增
            // 
            this.numTextBox计费额调增.AllowNegative = true;
            this.numTextBox计费额调增.Location = new System.Drawing.Point(268, 148);
            this.numTextBox计费额调增.Name = "numTextBox计费额调增";
            this.numTextBox计费额调增.Size = new System.Drawing.Size(68, 21);
            this.numTextBox计费额调增.TabIndex = 4;
            this.numTextBox计费额调增.Value = new decimal(new int[] {
																		0,
																		0,
																		0,
																		0});
            // 
            // TabControl_Table5Info
            // 
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.groupBox3,
																		  this.groupBox2,
																		  this.dataGrid1,
																		  this.gridControl1,
																		  this.checkBox施工监理费按新标准,
																		  this.label计费额调增,
																		  this.numTextBox计费额调增});
            this.Name = "TabControl_Table5Info";
            this.Size = new System.Drawing.Size(676, 492);
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).EndInit();
            this.groupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox控制类型)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit控制数值)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox相关费率)).EndInit();
            this.ResumeLayout(false);

        }


        /// <summary>
        /// Loads the tab in a fixed order. It reads the fee library ID, refills dt, copies the row
        /// into the temporary variants in the non-SP mode, and lets the reader load and index its
        /// items. It then copies the machine counts out, rebinds every input control to dt, and
        /// finally builds the grid from the reader. When the reader fails, it returns false before
        /// any binding changes.
        /// </summary>
        public override bool GetFromDatabase()
        {
            // The ID must be in m_nFeeID before the grid is built, because Set费率Items and the
            // default-fee calls read it. If the read fails, an error form is shown and loading
            // goes on with the previous ID.
            this.GetFeeLibID();
            // Clearing first keeps a reload from adding a second copy of the row.
            this.dt.Clear();
            this.da.Fill(this.dt);
            // This runs before reader.ReadData, so the variants already hold this row's values
            // when the reader starts. In the SP page mode the row is not copied at this point.
            if (!GlobalVariant.g_bSPPage)
                this.GetTmpVariantList();

            // Loading stops if the reader cannot read its data or build the control index text. In
            // that case the grid and bindings are left untouched.
            if (!this.reader.ReadData()||!this.reader.GenerateControlIndexText())
                return false;

            for (int i = 0; i < this.dtMachine.Rows.Count; i++)
            {
                // Machine row i pairs with column 机械数量(i+1), so the row order in RebuildColStyles
                // must match the database column numbering. This line also needs dt to hold at
                // least one row.
                this.dtMachine.Rows[i]["数量"] = this.dt.Rows[0][this.m_strMachineNumList[i]];
            }

            // Bindings are cleared before they are added again, because Windows Forms rejects a
            // second binding to the same property of a control, and GetFromDatabase can run more
            // than once on the same tab.
            this.textBox_DisJX.DataBindings.Clear();
            this.textBox_NumXZ.DataBindings.Clear();
            this.textBox_DW.DataBindings.Clear();
            this.checkBox_CJJG.DataBindings.Clear();
            this.checkBox_JDF.DataBindings.Clear();
            this.checkBox_DeviceFee.DataBindings.Clear();
            this.checkBox1.DataBindings.Clear();
            this.checkBox_JXSingle.DataBindings.Clear();

            // The number boxes bind Text to dt columns. Values typed into them flow into the row
            // and so raise dt_column_Changed.
            this.textBox_DisJX.DataBindings.Add("Text", this.dt, "大型机械调遣里程");
            this.textBox_NumXZ.DataBindings.Add("Text", this.dt, "设计新增人数");
            this.textBox_DW.DataBindings.Add("Text", this.dt, "大型机械总吨位");
            this.checkBox_CJJG.DataBindings.Add("Checked", this.dt, "筹建机构");
            // This flag is set directly instead of bound. Its handler writes it back to the row.
            this.checkBox_JDF.Checked = Convert.ToBoolean(this.dt.Rows[0]["工程质量监督费单独计列"]);
            // checkBox_DeviceFee is bound to column 手工控制. GetTmpVariantList publishes that same
            // column under the variant name 考虑电光缆设备费.
            this.checkBox_DeviceFee.DataBindings.Add("Checked", this.dt, "手工控制");
            this.checkBox1.DataBindings.Add("Checked", this.dt, "施工队伍调遣费按单程计算");
            this.checkBox_JXSingle.DataBindings.Add("Checked", this.dt, "大型施工机械调遣费按单程处理");

            //2007-4-29 增加新的施工监理费
            this.checkBox施工监理费按新标准.DataBindings.Clear();
            this.checkBox施工监理费按新标准.DataBindings.Add("Checked", this.dt, "施工监理费按新标准");
            this.numTextBox计费额调增.DataBindings.Clear();
            // Enabled is bound to the same column as the new-standard checkbox, so the adjustment
            // box is usable only while that option is on.
            this.numTextBox计费额调增.DataBindings.Add("Enabled", this.dt, "施工监理费按新标准");
            this.numTextBox计费额调增.DataBindings.Add("Value", this.dt, "施工监理费计费额浮动");
            this.textBox_DW.Enabled = true;


            // The control grid is filled without marking the tab modified.
            this.Tab5数据项变更(false, false);
            // These two flags are set again after the grid rebuild, so the checkboxes show the
            // row's stored values.
            this.checkBox_JXSingle.Checked = Convert.ToBoolean(this.dt.Rows[0]["大型施工机械调遣费按单程处理"]);
            this.checkBox1.Checked = Convert.ToBoolean(this.dt.Rows[0]["施工队伍调遣费按单程计算"]);
            
            // bmTable is kept for CheckEdit, which pushes pending edits of the bound controls into
            // dt.
            this.bmTable = this.BindingContext[this.dt];
            // Position 0 points every binding at the first row.
            this.bmTable.Position = 0;

            return true;
        }

        /// <summary>
        /// 填充临时变体列表
        /// </summary>
        /// <returns></returns>
        public override bool GetTmpVariantList()
        {
            // Copies ten columns of the first row into g_variantTmp under the current SP id, each
            // with a type tag: BooleanIndicate for flags, IntIndicate for 设计新增人数, and
            // PointIndicate for the mileage, the tonnage and 施工监理费计费额浮动. The change handlers later
            // overwrite these entries, so they must use the same names. The method returns true in
            // every case.
            int nSPID = GlobalVariant.m_nCurrentSPID;
            DataRow dr = this.dt.Rows[0];
           
            // The variant name 考虑电光缆设备费 differs from its source column 手工控制. The DeviceFee handler
            // writes to the same variant name.
            GlobalVariant.g_variantTmp.Add("考虑电光缆设备费", dr["手工控制"], DataType.BooleanIndicate, nSPID);
            GlobalVariant.g_variantTmp.Add("施工队伍调遣费按单程计算", dr["施工队伍调遣费按单程计算"], DataType.BooleanIndicate, nSPID);
            GlobalVariant.g_variantTmp.Add("大型施工机械调遣费按单程处理", dr["大型施工机械调遣费按单程处理"], DataType.BooleanIndicate, nSPID);
            GlobalVariant.g_variantTmp.Add("设计新增人数", dr["设计新增人数"], DataType.IntIndicate, nSPID);
            GlobalVariant.g_variantTmp.Add("大型机械调遣里程", dr["大型机械调遣里程"], DataType.PointIndicate, nSPID);
            GlobalVariant.g_variantTmp.Add("大型机械总吨位", dr["大型机械总吨位"], DataType.PointIndicate, nSPID);
            GlobalVariant.g_variantTmp.Add("筹建机构", dr["筹建机构"], DataType.BooleanIndicate, nSPID);
            GlobalVariant.g_variantTmp.Add("工程质量监督费单独计列", dr["工程质量监督费单独计列"], DataType.BooleanIndicate, nSPID);

            GlobalVariant.g_variantTmp.Add("施工监理费按新标准", dr["施工监理费按新标准"], DataType.BooleanIndicate, nSPID);
            GlobalVariant.g_variantTmp.Add("施工监理费计费额浮动",dr["施工监理费计费额浮动"],DataType.PointIndicate,nSPID);

            return true;
        }

        /// <summary>
        /// Handlers are attached and detached as one set, so the tab can load without the change
        /// logic firing.
        /// </summary>
        public override void TrySwitchEventHandler(bool bAdd)
        {
            // Calls with true and false should alternate. C# events accept the same handler more
            // than once, so two calls with true in a row would run each handler twice per change.
            // Exceptions during removal are dropped.
            if (!bAdd)
            {
                try
                {
                    this.checkBox施工监理费按新标准.CheckedChanged -= new System.EventHandler(this.checkBox施工监理费按新标准_CheckedChanged);
                    this.checkBox_DeviceFee.CheckedChanged -= new EventHandler(this.checkBox_DeviceFee_CheckedChanged);
                    this.checkBox1.CheckedChanged -= new EventHandler(this.checkBox1_CheckedChanged);
                    this.checkBox_JDF.CheckedChanged -= new EventHandler(this.checkBox_JDF_CheckedChanged);
                    this.checkBox_CJJG.CheckedChanged -= new EventHandler(this.checkBox_CJJG_CheckedChanged);
                    this.checkBox_JXSingle.CheckedChanged -= new EventHandler(this.checkBox_JXSingle_CheckedChanged);
                    this.textBox_DW.TextChanged -= new EventHandler(this.textBox_DW_TextChanged);
                    this.textBox_NumXZ.TextChanged -= new EventHandler(this.textBox_NumXZ_TextChanged);
                    this.textBox_DisJX.TextChanged -= new EventHandler(this.textBox_DisJX_TextChanged);
                    // dt.ColumnChanged belongs to this set. UpdateDatabase also removes it and
                    // adds it back while it copies the machine counts.
                    this.dt.ColumnChanged -= new DataColumnChangeEventHandler(this.dt_column_Changed);
                }
                catch (Exception) { }
            }
            else
            {
                this.checkBox施工监理费按新标准.CheckedChanged += new System.EventHandler(this.checkBox施工监理费按新标准_CheckedChanged);
                this.checkBox_DeviceFee.CheckedChanged += new EventHandler(this.checkBox_DeviceFee_CheckedChanged);
                this.checkBox1.CheckedChanged += new EventHandler(this.checkBox1_CheckedChanged);
                this.checkBox_JDF.CheckedChanged += new EventHandler(this.checkBox_JDF_CheckedChanged);
                this.checkBox_CJJG.CheckedChanged += new EventHandler(this.checkBox_CJJG_CheckedChanged);
                this.checkBox_JXSingle.CheckedChanged += new EventHandler(this.checkBox_JXSingle_CheckedChanged);
                this.textBox_DW.TextChanged += new EventHandler(this.textBox_DW_TextChanged);
                this.textBox_NumXZ.TextChanged += new EventHandler(this.textBox_NumXZ_TextChanged);
                this.textBox_DisJX.TextChanged += new EventHandler(this.textBox_DisJX_TextChanged);
                this.dt.ColumnChanged += new DataColumnChangeEventHandler(this.dt_column_Changed);
            }
        }

        /// <summary>
        /// 获取费率库ID
        /// </summary>
        /// <returns></returns>
        private bool GetFeeLibID()
        {
            // The value is read for the current SP id at call time, so it reflects whatever 费率库ID
            // holds when the tab loads, not when it was built.
            try
            {
                // When the fee-library variant cannot be read, an error form is shown and m_nFeeID
                // keeps its previous value, which starts at -1.
                this.m_nFeeID = GlobalVariant.g_variantTmp.GetIntValue("费率库ID", GlobalVariant.m_nCurrentSPID);
            }
            catch (Exception ex)
            {
                CommonForm.ShowExceptionInfoForm(97, "取得费率库变量出错！", ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 更新数据库
        /// </summary>
        /// <returns></returns>
        public override bool UpdateDatabase()
        {
            // Saves in two stages. First the reader receives the mileage, the headcount and the
            // fee ID and writes its own data. Then the machine counts are copied into dt, and the
            // first row goes out through a generated command inside a transaction. If the reader
            // write fails, the method returns false at once, before any transaction exists, and
            // bModified stays set. On success dt accepts its changes, the 施工监理费计费额浮动 variant is
            // refreshed and bModified is cleared.
            bool flag = this.IsModified;
            System.Data.OleDb.OleDbTransaction transaction = null;

            try
            {
                // The reader takes the mileage and the headcount straight from the controls, not
                // from dt.
                this.reader.SetJXDQFDist(this.textBox_DisJX.Value);
                this.reader.Set生产准备费人数(this.textBox_NumXZ.IntValue);
                this.reader.SetSDDQRS(this.m_nFeeID);
                // If the reader cannot write, the method stops here: no transaction has started
                // and the control row is left unsaved.
                if (!this.reader.WriteDataTable())
                    return false;

                // ColumnChanged is unhooked while the machine counts are copied back, so the copy
                // does not go through dt_column_Changed. It is hooked again straight after.
                this.dt.ColumnChanged -= new DataColumnChangeEventHandler(this.dt_column_Changed);
                // Row i of dtMachine goes to column 机械数量(i+1), the reverse of the mapping used
                // when loading.
                for (int i = 0; i < this.dtMachine.Rows.Count; i++)
                    this.dt.Rows[0][this.m_strMachineNumList[i]] = this.dtMachine.Rows[i]["数量"];
                this.dt.ColumnChanged += new DataColumnChangeEventHandler(this.dt_column_Changed);

                // The generator is given dt and the table name. The key column chosen below must
                // match the column the constructor's query filtered on.
                LANBERIO.OleDbCommandGenerator oleDbCmdGen =
                    new LANBERIO.OleDbCommandGenerator(this.dt, "单项工程表五控制信息表");
                // These columns are named separately to the command generator. This is the same
                // set of variants that the default-fee code reads.
                oleDbCmdGen.AddRangeIF(
                    new string[] { "包工包料", "施工企业到工地", "成建制普工到工地"});
                if (GlobalVariant.g_bSPPage)
                {
                    oleDbCmdGen.AddRangePK(
                        new string[] { "单项工程ID" });
                }
                else 
                {
                    oleDbCmdGen.AddRangePK(
                        new string[] { "信息ID" });
                }

                // The write runs inside a transaction on the active connection. Any exception
                // below rolls it back and leaves bModified set, so the tab still counts as
                // unsaved.
                transaction = GlobalVariant.g_activeCn.BeginTransaction();
                // Only the first row is written, and only when its state is Modified.
                oleDbCmdGen.Execute(this.dt.Rows[0], transaction.Connection, transaction, false, false, DataRowState.Modified);
                transaction.Commit();
                // The saved values become the ones later edits are compared with.
                this.dt.AcceptChanges();

                // The temporary variant is only refreshed after the commit succeeds.
                GlobalVariant.g_variantTmp.Add("施工监理费计费额浮动", this.numTextBox计费额调增.Value
                               , DataType.PointIndicate, GlobalVariant.m_nCurrentSPID);
            }
            catch (Exception ex)
            {
                // Errors from the rollback are dropped, so the message shown is the one from the
                // original exception.
                if (transaction != null)
                {
                    try
                    {
                        transaction.Rollback();
                    }
                    catch { }
                }
                CommonForm.ShowExceptionInfoForm(65, "表五控制信息更新数据库出错！", ex.Message);
                return false;
            }
            // The modified flag is cleared only on the success path.
            bModified = false;
            return true;
        }

        /// <summary>
        /// Counts only real edits after loading. For example, after AcceptChanges a column holding
        /// 5 that is set to 5 again equals its Original value and leaves bModified as it was, while
        /// setting it to 6 marks the tab modified.
        /// </summary>
        private void dt_column_Changed(object sender, DataColumnChangeEventArgs e)
        {
            // Changes made while the tab is still loading are not counted as edits.
            if (!bLoaded)
                return;
            // A value written back unchanged (Mono validates every bound control when the form
            // closes) is not an edit.
            if (!e.Row[e.Column].Equals(e.Row[e.Column, DataRowVersion.Original]))
                bModified = true;
        }

        private void button_KCSJF_Click(object sender, System.EventArgs e)
        {
            // The fee row is updated and the grid rebuilt only when the dialog reports a change.
            bool modify = this.calc.DoOpenDlg();
            if (modify)
            {
                // The new fee is passed to the reader as its decimal string under the item name
                // 勘察设计费. The reader keeps the change, and the rebuild that follows shows it in the
                // grid.
                decimal value = this.calc.ReconnAndDesignFee;
                this.reader.FindFeeInfo("勘察设计费", value.ToString(), 1);
                this.Tab5数据项变更(true, true);
            }
        }

        /// <summary>
        /// Commits pending edits in two places: first the bound text boxes and checkboxes through
        /// bmTable, then the grid's open editor and current row. bmTable is assigned only by a
        /// successful GetFromDatabase, so this relies on a load having run. Errors in the grid part
        /// are dropped.
        /// </summary>
        public override void CheckEdit()
        {
            this.bmTable.EndCurrentEdit();
            try
            {
                // Closing the editor posts the cell value. That raises CellValueChanged, which
                // saves the row to the reader.
                this.gridView1.CloseEditor();
                System.Windows.Forms.CurrencyManager cm =
                    (CurrencyManager)this.BindingContext[this.gridControl1.DataSource];
                // Reassigning Position makes the currency manager commit the grid's pending row
                // edit.
                cm.Position = cm.Position;
            }
            catch { }
        }

        /// <summary>
        /// Resets every item in the control table to the default for its control type. 100-percent
        /// and fixed-value items get rate 0 and the default description. Fee items get the default
        /// formula, default rate and description. Rows of any other type, such as direct fee, only
        /// pass through BeginEdit and EndEdit with no change. Grid painting is suspended for the
        /// whole pass and resumed in finally, even if a reader call throws.
        /// </summary>
        private void button_Refresh_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.gridControl1.BeginUpdate();

                foreach (DataRow dr in this.dtControl.Rows)
                {
                    // 实际名称 is cast to string and 控制类型 is unboxed as int, so every row of the
                    // reader's table needs both filled with those types.
                    string strName = (string)dr["实际名称"];
                    int ctrlType = (int)dr["控制类型"];
                    dr.BeginEdit();
                    switch (ctrlType)
                    {
                        case (int)TABLE5ITEMCONTROLTYPE.CONTROL_BY_100_PERCENT:
                        case (int)TABLE5ITEMCONTROLTYPE.CONTROL_BY_FIXEDVALUE:
                            dr["单价"] = 0;
                            // The row is saved, the description is built, and the row is saved
                            // again, so both the rate and the description are stored through the
                            // reader.
                            this.reader.SaveDataToRow((DataRow)dr);
                            dr["备注"] = this.reader.GetDefaultDescription(strName);
                            this.reader.SaveDataToRow((DataRow)dr);
                            break;

                        case (int)TABLE5ITEMCONTROLTYPE.CONTROL_BY_FEE:
                            dr["费率单价或公式"] = FormulaExpertDlg.GetDefaultFormula(strName
                                , GlobalVariant.m_nCurrentSPID, TREEITEMDATA.TABLE5, GlobalVariant.g_variantTmp);
                            // v is the extra input to GetDefaultFee, and items not named below
                            // pass 0. For example, with 施工企业到工地 at 120, the 技工调遣费 row gets
                            // GetDefaultFee("技工调遣费", m_nFeeID, 120).
                            decimal v = 0;
                            try
                            {
                                // Each dispatch item takes its own distance variant as the default
                                // input. 施工项目承包费 uses 包工包料 as 1 or 0. A missing variant leaves the
                                // input at 0.
                                if (strName == "技工调遣费")
                                {
                                    v = GlobalVariant.g_variantTmp.GetDecimalValue("施工企业到工地"
                                                    , GlobalVariant.m_nCurrentSPID);
                                }
                                else if (strName == "成建制普工调遣费")
                                {
                                    v = GlobalVariant.g_variantTmp.GetDecimalValue("成建制普工到工地"
                                                    , GlobalVariant.m_nCurrentSPID);
                                }
                                // This test is a separate if rather than else-if, but the three
                                // names differ, so at most one branch sets v.
                                if (strName == "施工项目承包费")
                                {
                                    v = GlobalVariant.g_variantTmp.GetBoolValue("包工包料"
                                                    , GlobalVariant.m_nCurrentSPID) ? 1 : 0;
                                }
                            }
                            catch { }
                            dr["单价"] = this.reader.GetDefaultFee(strName, this.m_nFeeID, v);
                            this.reader.SaveDataToRow((DataRow)dr);
                            dr["备注"] = this.reader.GetDefaultDescription(strName);
                            this.reader.SaveDataToRow((DataRow)dr);
                            break;
                    }
                    dr.EndEdit();
                }
            }
            finally
            {
                this.gridControl1.EndUpdate();
            }
            // A refresh always marks the tab modified, even if no value changed.
            this.bModified = true;
        }

        /// <summary>
        /// 设计阶段，建设阶段或控制信息变化后，刷新表5中的数据
        /// </summary>
        /// <param name="bSetColumnChanged">指示是否设置绑定变化</param>
        private void Tab5数据项变更(bool bSetColumnChanged, bool bSetModified)
        {
            // Rebuilds the grid without refocusing any item.
            Tab5数据项变更(bSetColumnChanged, bSetModified, false, null);
        }

        private void Tab5数据项变更(bool bSetColumnChanged, bool bSetModified, bool bAutoSel)
        {
            // With bAutoSel set, refocuses the item that was focused before the rebuild.
            Tab5数据项变更(bSetColumnChanged, bSetModified, bAutoSel, null);
        }

        /// <summary>
        /// Replaces the grid's table with a fresh one from the reader. When bAutoSel is set, it
        /// refocuses an item by name: strDefaultName if given, otherwise the item focused before
        /// the rebuild. That name is read before the old table is disposed, because the focused row
        /// belongs to the old table. bSetModified decides whether the rebuild counts as an edit.
        /// </summary>
        private void Tab5数据项变更(bool bSetColumnChanged, 
            bool bSetModified, bool bAutoSel, string strDefaultName)
        {
            try
            {
                this.gridControl1.BeginUpdate();
                string strName = null;
                if (bAutoSel)
                    strName = strDefaultName;
                // When no name is given, focus returns to the item that was focused before the
                // table is rebuilt.
                if (bAutoSel && strName == null)
                {
                    DataRow dr = this.gridView1.GetDataRow(this.gridView1.FocusedRowHandle);
                    if (dr != null)
                        strName = dr["实际名称"].ToString();
                }
                if (this.dtControl != null)
                {
                    // The previous control table is disposed before a fresh one is taken from the
                    // reader and rebound.
                    this.dtControl.Dispose();
                    this.dtControl = null;
                }
                // The reader builds this table from its current item list. Additions, deletions,
                // moves and ChangeProjectFee therefore show up only after this call.
                this.dtControl = this.reader.GetControlDataTable("TAB5DATA");
                this.gridControl1.DataSource = this.dtControl;
                if (strName != null)
                {
                    // The loop index i is used as the grid row handle. This works because sorting,
                    // grouping and filtering are turned off on gridView1, so the grid keeps the
                    // table's row order.
                    for (int i = 0; i < this.dtControl.Rows.Count; i++)
                    {
                        // Focus and scroll move to the first row whose 实际名称 matches. If none
                        // matches, the focus is left as the grid sets it.
                        if (strName.Equals(this.dtControl.Rows[i]["实际名称"]))
                        {
                            this.gridView1.FocusedRowHandle = i;
                            this.gridView1.SelectRow(i);
                            this.gridView1.TopRowIndex = i;
                            break;
                        }
                    }
                }
            }
            finally
            {
                this.gridControl1.EndUpdate();
            }
            // Load calls pass false here, so building the table does not mark the tab modified.
            if (bSetModified)
            {
                bModified = true;
            }
        }

        #region 增加删减项目菜单
        /// <summary>
        /// Adds a top-level item from the dialog fields: name, the selected index of the type list,
        /// unit, value and remark. Nothing changes on Cancel or when the reader refuses the item.
        /// Otherwise the grid is rebuilt and focus moves to the new item by its name.
        /// </summary>
        private void menuItemAdd_Click(object sender, System.EventArgs e)
        {
            using (AddNewItemToTab5 dlg = new AddNewItemToTab5())
            {
                if (DialogResult.OK != dlg.ShowDialog(this))
                {
                    return;
                }
                if (this.reader.AddItem(dlg.textBox_Name.Text,
                    dlg.comboBox_Type.SelectedIndex,
                    dlg.textBox_Unit.Text,
                    dlg.textBox_Value.Text,
                    dlg.textBox_Remark.Text))
                {
                    this.Tab5数据项变更(true, true, true, dlg.textBox_Name.Text);
                }
            }
        }

        /// <summary>
        /// Works like menuItemAdd_Click, but m_strDeleteItem is passed as the parent, so the new
        /// item goes under the item focused at the right click. gridView1_MouseDown disables this
        /// entry for items that are already children.
        /// </summary>
        private void menuItemAddChild_Click(object sender, System.EventArgs e)
        {
            using (AddNewItemToTab5 dlg = new AddNewItemToTab5())
            {
                if (DialogResult.OK != dlg.ShowDialog(this))
                {
                    return;
                }
                if (this.reader.AddItem(dlg.textBox_Name.Text,
                    dlg.comboBox_Type.SelectedIndex,
                    dlg.textBox_Unit.Text,
                    dlg.textBox_Value.Text,
                    dlg.textBox_Remark.Text,
                    this.m_strDeleteItem))
                {
                    this.Tab5数据项变更(true, true, true, dlg.textBox_Name.Text);
                }
            }
        }

        /// <summary>
        /// The rebuild does not refocus, so after a delete the grid decides which row has focus.
        /// </summary>
        private void menuItemDelete_Click(object sender, System.EventArgs e)
        {
            if (this.reader.DeleteItem(this.m_strDeleteItem))
            {
                this.Tab5数据项变更(true, true);
            }
        }

        /// <summary>
        /// bAutoSel with no name refocuses the item that was focused before the rebuild. When that
        /// item is the one moved, the selection follows it to its new row.
        /// </summary>
        private void menuItemUp_Click(object sender, System.EventArgs e)
        {
            if (this.reader.MoveUp(this.m_strDeleteItem))
            {
                this.Tab5数据项变更(true, true, true);
            }
        }

        /// <summary>
        /// Mirrors menuItemUp_Click. When the reader cannot move the item, nothing is rebuilt or
        /// marked modified.
        /// </summary>
        private void menuItemDown_Click(object sender, System.EventArgs e)
        {
            if (this.reader.MoveDown(this.m_strDeleteItem))
            {
                this.Tab5数据项变更(true, true, true);
            }
        }
        #endregion
        private void checkBox_JDF_CheckedChanged(object sender, System.EventArgs e)
        {
            // This guard applies to every handler below: nothing runs until the tab has finished
            // loading.
            if (!this.bLoaded)
                return;

            bool bJDF = this.checkBox_JDF.Checked;
            // checkBox_JDF has no data binding, so its state reaches dt only through this line.
            this.dt.Rows[0]["工程质量监督费单独计列"] = bJDF;
            // The variant is updated before ChangeProjectFee and the grid rebuild, so both see the
            // new flag.
            GlobalVariant.g_variantTmp.Add("工程质量监督费单独计列"
                , this.checkBox_JDF.Checked, DataType.BooleanIndicate, true, GlobalVariant.m_nCurrentSPID);
            // Unlike the other handlers, this one does not edit single rows. It lets the reader
            // recompute the project fees and then rebuilds the whole grid from the reader.
            this.reader.ChangeProjectFee();
            this.Tab5数据项变更(true, true);
        }

        /// <summary>
        /// Overload that passes 0 as the default input.
        /// </summary>
        private void ChangeSingleRow(DataRow dr, ref string str费用名称)
        {
            ChangeSingleRow(dr, ref str费用名称, 0);
        }

        /// <summary>
        /// Resets one fee-controlled row. It takes the default formula from FormulaExpertDlg and
        /// the default rate from the reader, with dDefault as the rate input. The row is then saved
        /// to the reader, given its default description, and saved again. For example,
        /// Do_DistOfBuilderToSiteChanged passes the new distance as dDefault for the 技工调遣费 row.
        /// </summary>
        private void ChangeSingleRow(DataRow dr, ref string str费用名称, decimal dDefault)
        {
            // Only fee-controlled rows are reset. Rows with any other control type keep their
            // values.
            if (Convert.ToInt32(dr["控制类型"]) == (int)TABLE5ITEMCONTROLTYPE.CONTROL_BY_FEE)
            {
                dr.BeginEdit();
                dr["费率单价或公式"] = FormulaExpertDlg.GetDefaultFormula(str费用名称
                    , GlobalVariant.m_nCurrentSPID, TREEITEMDATA.TABLE5, GlobalVariant.g_variantTmp);
                dr["单价"] = this.reader.GetDefaultFee(str费用名称, this.m_nFeeID, dDefault);
                this.reader.SaveDataToRow(dr);
                dr["备注"] = this.reader.GetDefaultDescription(str费用名称);
                this.reader.SaveDataToRow(dr);
                dr.EndEdit();
            }
        }
        /// <summary>
        /// Publishes the one-way flag for large-machine dispatch, then recalculates 大型施工机械调遣费 with
        /// 0 as the input.
        /// </summary>
        private void checkBox_JXSingle_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.bLoaded)
                return;

            bool bSingle = this.checkBox_JXSingle.Checked;
            GlobalVariant.g_variantTmp.Add("大型施工机械调遣费按单程处理",
                bSingle, DataType.BooleanIndicate, true, GlobalVariant.m_nCurrentSPID);
            this.Change大型施工机械调遣费Row(true);

            this.bModified = true;
        }
        /// <summary>
        /// Finds the first row named 大型施工机械调遣费 and resets it through ChangeSingleRow, which changes
        /// the row only under fee control. If no row has that name, nothing changes. The mileage is
        /// read from g_variantTmp, so a caller that changes the mileage has to store it there
        /// first, as textBox_DisJX_TextChanged does.
        /// </summary>
        private void Change大型施工机械调遣费Row(bool bDefaulIsZero)
        {
            try
            {
                this.gridControl1.BeginUpdate();
                string str费用名称 = null;
                foreach (DataRow row in this.dtControl.Rows)
                {
                    str费用名称 = (string)row["实际名称"];
                    if (str费用名称 == "大型施工机械调遣费")
                    {
                        // The switch passes 0 when the one-way option changes, and passes the
                        // current dispatch mileage when tonnage or mileage changes.
                        ChangeSingleRow(row, ref str费用名称, bDefaulIsZero?0:
                            GlobalVariant.g_variantTmp.GetDecimalValue("大型机械调遣里程", GlobalVariant.m_nCurrentSPID));
                        break;
                    }
                }
            }
            finally
            {
                this.gridControl1.EndUpdate();
            }
        }
        /// <summary>
        /// Runs on each text change, including the Value that button_AutoCal_Click sets. Each time,
        /// it replaces the tonnage variant and recalculates the dispatch row with the current
        /// mileage.
        /// </summary>
        private void textBox_DW_TextChanged(object sender, EventArgs e)
        {
            if (!this.bLoaded)
                return;

            GlobalVariant.g_variantTmp.Add("大型机械总吨位", this.textBox_DW.Value,
                DataType.PointIndicate, true, GlobalVariant.m_nCurrentSPID);
            this.Change大型施工机械调遣费Row(false);

            this.bModified = true;
        }

        /// <summary>
        /// Follows the same steps as textBox_DW_TextChanged, for the mileage. The variant is set
        /// first, so Change大型施工机械调遣费Row reads the new mileage.
        /// </summary>
        private void textBox_DisJX_TextChanged(object sender, EventArgs e)
        {
            if (!this.bLoaded)
                return;

            GlobalVariant.g_variantTmp.Add("大型机械调遣里程", this.textBox_DisJX.Value,
                DataType.PointIndicate, true, GlobalVariant.m_nCurrentSPID);
            this.Change大型施工机械调遣费Row(false);

            this.bModified = true;
        }
        /// <summary>
        /// Publishes the flag under 施工队伍调遣费按单程计算, then resets the 技工调遣费 and 成建制普工调遣费 rows through
        /// ChangeSingleRow.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, System.EventArgs e)
        {
            if (!this.bLoaded)
                return;

            GlobalVariant.g_variantTmp.Add("施工队伍调遣费按单程计算",
                this.checkBox1.Checked, DataType.BooleanIndicate, true, GlobalVariant.m_nCurrentSPID);
            try
            {
                this.gridControl1.BeginUpdate();
                int nCount = 0;
                string str费用名称 = null;
                foreach (DataRow row in this.dtControl.Rows)
                {
                    str费用名称 = (string)row["实际名称"];
                    if ((str费用名称 == "技工调遣费") || (str费用名称 == "成建制普工调遣费"))
                    {
                        // Each row receives its own distance variant as the default input.
                        ChangeSingleRow(row, ref str费用名称, GlobalVariant.g_variantTmp.GetDecimalValue(
                            str费用名称 == "技工调遣费" ? "施工企业到工地" : "成建制普工到工地", GlobalVariant.m_nCurrentSPID));
                        nCount++;
                        // Only two rows carry these names, so the loop stops once both have been
                        // refreshed.
                        if (nCount == 2)
                            break;
                    }
                }
            }
            finally
            {
                this.gridControl1.EndUpdate();
            }
            this.bModified = true;
        }

        private void textBox_NumXZ_TextChanged(object sender, EventArgs e)
        {
            if (!this.bLoaded)
                return;

            // The headcount is taken as an int. It goes to the variants and to the reader, and the
            // 生产准备费 row then gets only a new 备注. Its formula and rate stay as they are, and no
            // SaveDataToRow call follows.
            int iNum = this.textBox_NumXZ.IntValue;

            GlobalVariant.g_variantTmp.Add("设计新增人数", iNum, 
                DataType.IntIndicate, true, GlobalVariant.m_nCurrentSPID);

            try
            {
                this.gridControl1.BeginUpdate();

                string str费用名称 = null;
                foreach (DataRow row in this.dtControl.Rows)
                {
                    str费用名称 = (string)row["实际名称"];
                    if (str费用名称 == "生产准备费")
                    {
                        // The headcount only affects this row when it is fee-controlled. Otherwise
                        // the loop ends with no change.
                        if (!row["控制类型"].Equals((int)TABLE5ITEMCONTROLTYPE.CONTROL_BY_FEE))
                            break;
                        this.reader.Set生产准备费人数(iNum);
                        row["备注"] = this.reader.GetDefaultDescription(str费用名称);
                        break;
                    }
                }
            }
            finally
            {
                this.gridControl1.EndUpdate();
            }
            this.bModified = true;
        }

        /// <summary>
        /// Publishes the 筹建机构 flag and updates the first 建设单位管理费 row. Unlike the other row
        /// handlers, it does not suspend grid painting while it does so.
        /// </summary>
        private void checkBox_CJJG_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.bLoaded)
                return;

            GlobalVariant.g_variantTmp.Add("筹建机构",
                this.checkBox_CJJG.Checked, DataType.BooleanIndicate, true, GlobalVariant.m_nCurrentSPID);

            string str费用名称 = null;
            foreach (DataRow row in this.dtControl.Rows)
            {
                str费用名称 = (string)row["实际名称"];
                if (str费用名称 == "建设单位管理费")
                {
                    int iCtrl = Convert.ToInt32(row["控制类型"]);
                    // Only fee and direct-fee rows react. The rate is reset only under fee
                    // control, but the description is refreshed for both types.
                    if (iCtrl != (int)TABLE5ITEMCONTROLTYPE.CONTROL_BY_FEE && iCtrl != (int)TABLE5ITEMCONTROLTYPE.CONTROL_BY_DIR_FEE)
                        break;
                    row.BeginEdit();
                    if (iCtrl == (int)TABLE5ITEMCONTROLTYPE.CONTROL_BY_FEE)
                    {
                        row["单价"] = this.reader.GetDefaultFee(str费用名称, this.m_nFeeID, 0);
                        this.reader.SaveDataToRow(row);
                    }
                    row["备注"] = this.reader.GetDefaultDescription(str费用名称);
                    this.reader.SaveDataToRow(row);
                    row.EndEdit();
                    break;
                }
            }
            this.bModified = true;
        }

        /// <summary>
        /// Publishes the flag as 考虑电光缆设备费, the variant name that GetTmpVariantList also uses for
        /// column 手工控制. It then resets the 工程质量监督费 and 定额编制管理费 rows with 0 as the input.
        /// </summary>
        private void checkBox_DeviceFee_CheckedChanged(object sender, System.EventArgs e)
        {
            if (!this.bLoaded)
                return;

            GlobalVariant.g_variantTmp.Add("考虑电光缆设备费", this.checkBox_DeviceFee.Checked
                                   , DataType.BooleanIndicate, true, GlobalVariant.m_nCurrentSPID);
            try
            {
                this.gridControl1.BeginUpdate();
                int nCount = 0;
                string str费用名称 = null;
                foreach (DataRow row in this.dtControl.Rows)
                {
                    str费用名称 = (string)row["实际名称"];

                    if ((str费用名称 == "工程质量监督费") || (str费用名称 == "定额编制管理费"))
                    {
                        ChangeSingleRow(row, ref str费用名称);
                        nCount++;
                        // The loop stops once both named rows have been refreshed.
                        if (nCount == 2)
                            break;
                    }
                }
            }
            finally
            {
                this.gridControl1.EndUpdate();
            }
            this.bModified = true;
        }
        /// <summary>
        /// 响应施工单独计列时的处理
        /// </summary>
        /// <param name="bCalConstructItem"></param>
        public override void Do_CalConstructItemChanged(bool bCalConstructItem)
        {
            // Switches the 施工项目承包费 row between two states. With false, the formula and rate are
            // cleared, the type becomes 100-percent control and a fresh description is written.
            // With true, the type becomes fee control and ChangeSingleRow fills in the default
            // formula and rate with 0 as the input. Only the first row with that name is touched,
            // and the tab is marked modified even when no such row exists.
            string str费用名称 = null;
            foreach (DataRow row in this.dtControl.Rows)
            {
                str费用名称 = (string)row["实际名称"];
                if (str费用名称 == "施工项目承包费")
                {
                    // When the construction item is not counted separately, the fee is cleared and
                    // set to 100-percent control.
                    if (!bCalConstructItem)
                    {
                        row.BeginEdit();
                        row["控制类型"] = (int)TABLE5ITEMCONTROLTYPE.CONTROL_BY_100_PERCENT;
                        row["费率单价或公式"] = "";
                        row["单价"] = 0;
                        this.reader.SaveDataToRow(row);
                        row["备注"] = this.reader.GetDefaultDescription(str费用名称);
                        this.reader.SaveDataToRow(row);
                        row.EndEdit();
                        break;
                    }
                    row["控制类型"] = (int)TABLE5ITEMCONTROLTYPE.CONTROL_BY_FEE;
                    ChangeSingleRow(row, ref str费用名称);
                    break;
                }
            }
            this.bModified = true;
        }

        /// <summary>
        /// 响应建设阶段和阶段改变时的处理
        /// </summary>
        /// <param name="nBudgetStage">建设阶段</param>
        /// <param name="nDesignStage">设计阶段</param>
        public override void Do_BudgetStageChanged(int nBudgetStage, int nDesignStage)
        {
            // Decides the control type of the 施工项目承包费 row from 工程归类码, 工程类别, the two stage numbers
            // and the 计取施工项目承包费 flag, then resets the row to match. Worked example: 工程归类码 203,
            // 工程类别 1, budget stage 2, design stage 2 and the flag set give fee control, so
            // ChangeSingleRow fills in the defaults. The same values with design stage 1 give
            // 100-percent control, and the formula and rate are cleared.
            int nProjTypeID = GlobalVariant.g_variantTmp.GetIntValue("工程归类码",
                GlobalVariant.m_nCurrentSPID);

            string strItemName = null;
            foreach (DataRow row in this.dtControl.Rows)
            {
                strItemName = (string)row["实际名称"];
                if (strItemName == "施工项目承包费")
                {
                    row.BeginEdit();
                    switch (nProjTypeID)
                    {
                        // These classification codes are the only ones that may get the fee
                        // control type. All others fall to 100-percent control.
                        case 104:
                        case 106:
                        case 203:
                        case 205:
                        case 207:
                            if (GlobalVariant.g_variantTmp.GetIntValue("工程类别", GlobalVariant.m_nCurrentSPID) == 1)
                            {
                                // The fee type is applied only when the budget stage is 2 with a
                                // design stage above 1, or when the budget stage is above 2. Even
                                // then, 计取施工项目承包费 must be set. Every other case becomes
                                // 100-percent control.
                                if ((nBudgetStage == 2 && nDesignStage > 1) || nBudgetStage > 2)
                                    row["控制类型"] = GlobalVariant.g_variantTmp.GetBoolValue("计取施工项目承包费", GlobalVariant.m_nCurrentSPID) ?
                                        (int)TABLE5ITEMCONTROLTYPE.CONTROL_BY_FEE : (int)TABLE5ITEMCONTROLTYPE.CONTROL_BY_100_PERCENT; // 设置为费率
                                else
                                    row["控制类型"] = (int)TABLE5ITEMCONTROLTYPE.CONTROL_BY_100_PERCENT;
                            }
                            else
                            {
                                row["控制类型"] = (int)TABLE5ITEMCONTROLTYPE.CONTROL_BY_100_PERCENT;
                            }
                            break;
                        default:
                            row["控制类型"] = (int)TABLE5ITEMCONTROLTYPE.CONTROL_BY_100_PERCENT;
                            break;
                    }
                    
                    // EndEdit comes before ChangeSingleRow because that method opens its own
                    // BeginEdit/EndEdit on the row.
                    int nCtrl = (int)row["控制类型"];
                    if (nCtrl == (int)TABLE5ITEMCONTROLTYPE.CONTROL_BY_FEE)
                    {
                        row.EndEdit();
                        ChangeSingleRow(row, ref strItemName);
                    }
                    else
                    {
                        // The 100-percent branch stays inside the edit begun above and closes it
                        // only after the description is written.
                        row["控制类型"] = (int)TABLE5ITEMCONTROLTYPE.CONTROL_BY_100_PERCENT;
                        row["费率单价或公式"] = "";
                        row["单价"] = 0;
                        this.reader.SaveDataToRow(row);
                        row["备注"] = this.reader.GetDefaultDescription(strItemName);
                        this.reader.SaveDataToRow(row);
                        row.EndEdit();
                    }
                    break;
                }
            }
            this.bModified = true;
        }
        
        /// <summary>
        /// 响应工程级别变化
        /// </summary>
        /// <param name="nLevel"></param>
        public override void Do_ProjectLevelChanged(int nLevel)
        {
            // Makes the same decision as Do_BudgetStageChanged for the 施工项目承包费 row, case for case.
            // The difference is that 建设阶段 and 设计阶段 are read from g_variantTmp instead of being
            // passed in.
            int nProjTypeID = GlobalVariant.g_variantTmp.GetIntValue("工程归类码",
                GlobalVariant.m_nCurrentSPID);

            string strItemName = null;
            foreach (DataRow row in this.dtControl.Rows)
            {
                strItemName = (string)row["实际名称"];
                if (strItemName == "施工项目承包费")
                {
                    row.BeginEdit();
                    // The stage variants are read only once the matching row has been found.
                    int nBudgetStage = GlobalVariant.g_variantTmp.GetIntValue("建设阶段",
                        GlobalVariant.m_nCurrentSPID);
                    int nDesignStage = GlobalVariant.g_variantTmp.GetIntValue("设计阶段",
                        GlobalVariant.m_nCurrentSPID);
                    switch (nProjTypeID)
                    {
                        case 104:
                        case 106:
                        case 203:
                        case 205:
                        case 207:
                            if (GlobalVariant.g_variantTmp.GetIntValue("工程类别", GlobalVariant.m_nCurrentSPID) == 1)
                            {
                                if ((nBudgetStage == 2 && nDesignStage > 1) || nBudgetStage > 2)
                                    row["控制类型"] = GlobalVariant.g_variantTmp.GetBoolValue("计取施工项目承包费", GlobalVariant.m_nCurrentSPID) ?
                                        (int)TABLE5ITEMCONTROLTYPE.CONTROL_BY_FEE : (int)TABLE5ITEMCONTROLTYPE.CONTROL_BY_100_PERCENT; // 设置为费率
                                else
                                    row["控制类型"] = (int)TABLE5ITEMCONTROLTYPE.CONTROL_BY_100_PERCENT;
                            }
                            else
                            {
                                row["控制类型"] = (int)TABLE5ITEMCONTROLTYPE.CONTROL_BY_100_PERCENT;
                            }
                            break;
                        default:
                            row["控制类型"] = (int)TABLE5ITEMCONTROLTYPE.CONTROL_BY_100_PERCENT;
                            break;
                    }
                    
                    // EndEdit comes before ChangeSingleRow because that method opens its own edit
                    // on the row.
                    int nCtrl = (int)row["控制类型"];
                    if (nCtrl == (int)TABLE5ITEMCONTROLTYPE.CONTROL_BY_FEE)
                    {
                        row.EndEdit();
                        ChangeSingleRow(row, ref strItemName);
                    }
                    else
                    {
                        row["控制类型"] = (int)TABLE5ITEMCONTROLTYPE.CONTROL_BY_100_PERCENT;
                        row["费率单价或公式"] = "";
                        row["单价"] = 0;
                        this.reader.SaveDataToRow(row);
                        row["备注"] = this.reader.GetDefaultDescription(strItemName);
                        this.reader.SaveDataToRow(row);
                        row.EndEdit();
                    }
                    break;
                }
            }
            this.bModified = true;
        }

        /// <summary>
        /// 响应工程类型变化
        /// </summary>
        /// <param name="nMainType"></param>
        /// <param name="nSubType"></param>
        public override void Do_ProjectTypeChanged(int nMainType, int nSubType)
        {
            // Handles a change of main type and subtype. For the quality, management and
            // supervision fee rows under fee control, it resets the formula, rate and description.
            // For 施工项目承包费, it decides the control type from the new type pair and the stage
            // variants. Afterwards the rate list and the editable columns are refreshed for the
            // focused row.
            try
            {
                this.gridControl1.BeginUpdate();

                string str费用名称 = null;
                foreach (DataRow row in this.dtControl.Rows)
                {
                    str费用名称 = (string)row["实际名称"];
                    switch (str费用名称)
                    {
                        // The names cover the half-width bracket, full-width bracket and
                        // no-bracket spellings, because each name is matched exactly as stored.
                        case "工程质量监督费":
                        case "建设单位管理费":
                        case "工程监理费":
                        case "工程监理费(设计)":
                        case "工程监理费（设计）":
                        case "工程监理费设计":
                        case "工程监理费(施工)":
                        case "工程监理费（施工）":
                        case "工程监理费施工":
                        case "施工监理费":
                        case "设计监理费":
                            // This break only leaves the switch, and the loop goes on to the next
                            // row.
                            if ((int)row["控制类型"] != (int)TABLE5ITEMCONTROLTYPE.CONTROL_BY_FEE)
                                break;
                            row.BeginEdit();
                            bool bOne = false;
                            // When 工程监理费 is the only supervision row in the table, it takes the
                            // default formula of 施工监理费.
                            if (str费用名称 == "工程监理费" && 
                                this.dtControl.Select("实际名称 Like '%监理费%' And 实际名称<>'工程监理费'", "", DataViewRowState.CurrentRows).Length == 0)
                            {
                                bOne = true;
                                row["费率单价或公式"] = FormulaExpertDlg.GetDefaultFormula("施工监理费"
                                    , GlobalVariant.m_nCurrentSPID, TREEITEMDATA.TABLE5, GlobalVariant.g_variantTmp);
                            }
                            if (!bOne)
                            row["费率单价或公式"] = FormulaExpertDlg.GetDefaultFormula(str费用名称
                                , GlobalVariant.m_nCurrentSPID, TREEITEMDATA.TABLE5, GlobalVariant.g_variantTmp);
                            // The rate and the description still use the row's own name, even when
                            // the formula above was taken from 施工监理费.
                            row["单价"] = this.reader.GetDefaultFee(str费用名称, this.m_nFeeID, 0);
                            this.reader.SaveDataToRow(row);
                            row["备注"] = this.reader.GetDefaultDescription(str费用名称);
                            this.reader.SaveDataToRow(row);
                            row.EndEdit();
                            break;
                        case "施工项目承包费":
                            row.BeginEdit();
                            // For example, main type 2 with subtype 5 and 工程类别 2 fails the type
                            // test below, so the row becomes 100-percent controlled whatever the
                            // stages are.
                            int nBudgetStage = GlobalVariant.g_variantTmp.GetIntValue("建设阶段",
                                GlobalVariant.m_nCurrentSPID);
                            int nDesignStage = GlobalVariant.g_variantTmp.GetIntValue("设计阶段",
                                GlobalVariant.m_nCurrentSPID);
                            // Main type 1 with subtype 4 or 6 qualifies regardless of 工程类别. Main
                            // type 2 with subtype 3, 5 or 7 qualifies only when 工程类别 is 1.
                            if ((nMainType == 1 && (nSubType == 6 || nSubType == 4))
                                || (nMainType == 2 && (nSubType == 3 || nSubType == 5 || nSubType == 7) && GlobalVariant.g_variantTmp.GetIntValue("工程类别", GlobalVariant.m_nCurrentSPID) == 1))
                            {
                                if ((nBudgetStage == 2 && nDesignStage > 1) || nBudgetStage > 2)
                                    row["控制类型"] = GlobalVariant.g_variantTmp.GetBoolValue("计取施工项目承包费", GlobalVariant.m_nCurrentSPID) ?
                                        (int)TABLE5ITEMCONTROLTYPE.CONTROL_BY_FEE : (int)TABLE5ITEMCONTROLTYPE.CONTROL_BY_100_PERCENT;
                                else
                                    row["控制类型"] = (int)TABLE5ITEMCONTROLTYPE.CONTROL_BY_100_PERCENT;
                            }
                            else
                            {
                                row["控制类型"] = (int)TABLE5ITEMCONTROLTYPE.CONTROL_BY_100_PERCENT;
                            }
                            // EndEdit comes before ChangeSingleRow because that method opens its
                            // own edit on the row.
                            int nCtrl = (int)row["控制类型"];
                            if (nCtrl == (int)TABLE5ITEMCONTROLTYPE.CONTROL_BY_FEE)
                            {
                                row.EndEdit();
                                ChangeSingleRow(row, ref str费用名称);
                            }
                            else
                            {
                                row["控制类型"] = (int)TABLE5ITEMCONTROLTYPE.CONTROL_BY_100_PERCENT;
                                row["费率单价或公式"] = "";
                                row["单价"] = 0;
                                this.reader.SaveDataToRow(row);
                                row["备注"] = this.reader.GetDefaultDescription(str费用名称);
                                this.reader.SaveDataToRow(row);
                                row.EndEdit();
                            }
                            break;
                    }
                }
                // Passing null makes the handler use the current focused row. After the rows
                // change, this rebuilds the rate list and the editable columns for that row.
                this.gridView1_FocusedRowChanged(null, null);
            }
            finally
            {
                this.gridControl1.EndUpdate();
            }
            this.bModified = true;
        }

        /// <summary>
        /// 响应施工队伍往返驻地里程
        /// </summary>
        /// <param name="dDist"></param>
        public override void Do_DistOfCPToSiteChanged(decimal dDist)
        {
            // The passed distance goes straight in as the default input of the first 成建制普工调遣费 row.
            // The 成建制普工到工地 variant is not read here.
            try
            {
                this.gridControl1.BeginUpdate();
                string str费用名称 = null;
                foreach (DataRow row in this.dtControl.Rows)
                {
                    str费用名称 = (string)row["实际名称"];

                    if (str费用名称 == "成建制普工调遣费")
                    {
                        ChangeSingleRow(row, ref str费用名称, dDist);
                        break;
                    }
                }
            }
            finally
            {
                this.gridControl1.EndUpdate();
            }
            this.bModified = true;
        }

        /// <summary>
        /// 响应施工企业往返驻地里程
        /// </summary>
        /// <param name="dDist"></param>
        public override void Do_DistOfBuilderToSiteChanged(decimal dDist)
        {
            // Works like Do_DistOfCPToSiteChanged, but for the first 技工调遣费 row.
            try
            {
                this.gridControl1.BeginUpdate();
                string str费用名称 = null;
                foreach (DataRow row in this.dtControl.Rows)
                {
                    str费用名称 = (string)row["实际名称"];

                    if (str费用名称 == "技工调遣费")
                    {
                        ChangeSingleRow(row, ref str费用名称, dDist);
                        break;
                    }
                }
            }
            finally
            {
                this.gridControl1.EndUpdate();
            }
            this.bModified = true;
        }

        private void button1_Click(object sender, System.EventArgs e)
        {
            // The formula expert opens with the focused row's 实际名称 and its current formula.
            DataRow selectDataRow = this.gridView1.GetDataRow(this.gridView1.FocusedRowHandle);
            if (selectDataRow == null)
                return;

            // The formula expert applies only to fee-controlled rows.
            if (!selectDataRow["控制类型"].Equals((int)TABLE5ITEMCONTROLTYPE.CONTROL_BY_FEE))
            {
                return;
            }
            FormulaExpertDlg dlg = new FormulaExpertDlg(selectDataRow["实际名称"].ToString(),
                selectDataRow["费率单价或公式"].ToString(), TREEITEMDATA.TABLE5,
                GlobalVariant.g_variantTmp, GlobalVariant.m_nCurrentSPID);
            if (DialogResult.OK != dlg.ShowDialog(this))
                return;
            // The formula is written and the tab marked modified only when the dialog returns a
            // different formula.
            if (!selectDataRow["费率单价或公式"].Equals(dlg.Formula))
            {
                selectDataRow["费率单价或公式"] = dlg.Formula;
                // Only the formula is saved to the reader. 单价 and 备注 keep their values.
                this.reader.SaveDataToRow(selectDataRow);
                this.bModified = true;
            }
        }

        private void button_AutoCal_Click(object sender, System.EventArgs e)
        {
            DataView dvMachine = this.dataGrid1.DataSource as DataView;

            decimal dTotal = 0;
            foreach (DataRowView drv in dvMachine)
            {
                // Counts are read as text and trimmed, so a count with spaces still parses. A
                // DBNull count becomes an empty string, fails the conversion and is skipped.
                try
                {
                    // Total tonnage is the sum of tonnage × count. For example, 2 units at 10 t
                    // plus 1 unit at 8 t gives 28. A row whose count does not parse is skipped.
                    dTotal += (decimal)(Convert.ToDecimal(drv["吨位"]) *
                        Convert.ToDecimal(drv["数量"].ToString().Trim()));
                }
                catch { }
            }
            // Setting Value raises textBox_DW_TextChanged when handlers are attached, which
            // refreshes the 大型施工机械调遣费 row.
            this.textBox_DW.Value = dTotal;
        }

        #region 计算项目
        /// <summary>
        /// Drawing is handed to the shared helper of TabControl_Table2Info, together with
        /// Utility.控制类型表 and its description and ID column names.
        /// </summary>
        private void repositoryItemComboBox控制类型_DropDownCustomDrawItem(object sender, DevExpress.XtraEditors.ListBoxDrawItemEventArgs e)
        {
            TabControl_Table2Info.DropDownCustomDrawItemRepositoryItemComboBox(sender, e, Utility.控制类型表, "控制描述", "控制ID");
        }

        private void repositoryItemComboBox控制类型_SelectedValueChanged(object sender, System.EventArgs e)
        {
            // Closing the editor commits the chosen type at once, so CellValueChanged runs and
            // resets the row without waiting for focus to leave.
            this.gridView1.CloseEditor();
        }

        /// <summary>
        /// Example: a stored 控制类型 of 3 runs the filter 控制ID=3, and if a row is found its 控制描述 is
        /// shown. Values that are not int pass through unformatted.
        /// </summary>
        private void repositoryItemComboBox控制类型_FormatEditValue(object sender, DevExpress.XtraEditors.Controls.ConvertEditValueEventArgs e)
        {
            if (e.Value == null)
                return;
            if (e.Value is int)
            {
                // The stored value is the control ID. The cell shows the matching 控制描述, and it
                // falls back to the default text if the ID is not in the table.
                DataRow[] drs = Utility.控制类型表.Select("控制ID=" + e.Value.ToString(), "控制ID", DataViewRowState.CurrentRows);
                if (drs.Length > 0)
                {
                    e.Handled = true;
                    e.Value = drs[0]["控制描述"];
                }
            }
        }

        /// <summary>
        /// Example: picking the third text item, index 2, sets the edit value to m_list费率值[2], so
        /// the cell stores the number rather than the text. An index outside the list is ignored.
        /// </summary>
        private void repositoryItemComboBox相关费率_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (this.m_list费率值 == null)
                return;
            DevExpress.XtraEditors.ComboBoxEdit cboEdit = sender as DevExpress.XtraEditors.ComboBoxEdit;
            if (cboEdit != null && cboEdit.SelectedIndex >= 0 && cboEdit.SelectedIndex < this.m_list费率值.Count)
            {
                // The list shows the description text. The edit value is swapped for the numeric
                // rate at the same index in m_list费率值, so both lists must be filled in step.
                cboEdit.EditValue = this.m_list费率值[cboEdit.SelectedIndex];
            }
        }

        /// <summary>
        /// Reacts by column. A new control type resets the row and its column states. 备注 and 单位 are
        /// only saved. 控制数值 is normalised for fixed values and then saved. 相关费率 is saved and its
        /// description rebuilt. Edits in other columns are not passed to the reader.
        /// </summary>
        private void gridView1_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            if (e.Value == null)
                return;
            DataRow dr = this.gridView1.GetDataRow(e.RowHandle);
            if (dr == null)
                return;
            if (e.Column == this.col控制类型)
            {
                dr.BeginEdit();
                string str费用名称 = (string)dr["实际名称"];
                // A control type not listed here leaves the formula and rate as they were, but the
                // row is still saved and described below.
                switch (Convert.ToInt32(dr["控制类型"]))
                {
                    case (int)TABLE5ITEMCONTROLTYPE.CONTROL_BY_100_PERCENT:
                        dr["费率单价或公式"] = "";
                        dr["单价"] = 0;
                        break;
                    case (int)TABLE5ITEMCONTROLTYPE.CONTROL_BY_FIXEDVALUE:
                        // A fixed value starts from the text 0.0, which fits the mask SetRowEnable
                        // applies for this type.
                        dr["费率单价或公式"] = "0.0";
                        dr["单价"] = 0;
                        break;
                    case (int)TABLE5ITEMCONTROLTYPE.CONTROL_BY_FEE:
                    case (int)TABLE5ITEMCONTROLTYPE.CONTROL_BY_DIR_FEE:
                        dr["费率单价或公式"] = FormulaExpertDlg.GetDefaultFormula(str费用名称
                            , GlobalVariant.m_nCurrentSPID, TREEITEMDATA.TABLE5, GlobalVariant.g_variantTmp);
                        decimal k = 0;
                        try
                        {
                            // This uses the same per-item default inputs as the refresh button. A
                            // missing variant leaves k at 0.
                            if (str费用名称 == "技工调遣费")
                            {
                                k = GlobalVariant.g_variantTmp.GetDecimalValue("施工企业到工地"
                                                , GlobalVariant.m_nCurrentSPID);
                            }
                            else if (str费用名称 == "成建制普工调遣费")
                            {
                                k = GlobalVariant.g_variantTmp.GetDecimalValue("成建制普工到工地"
                                                , GlobalVariant.m_nCurrentSPID);
                            }
                            else if (str费用名称 == "施工项目承包费")
                            {
                                k = GlobalVariant.g_variantTmp.GetBoolValue("包工包料"
                                                , GlobalVariant.m_nCurrentSPID) ? 1 : 0;
                            }
                        }
                        catch { }
                        dr["单价"] = this.reader.GetDefaultFee(str费用名称, this.m_nFeeID, k);
                        break;
                }
                // This is the same save, describe, save order as elsewhere, so the reader holds
                // both the reset values and the new description.
                this.reader.SaveDataToRow(dr);
                dr["备注"] = this.reader.GetDefaultDescription(str费用名称);
                this.reader.SaveDataToRow(dr);
                dr.EndEdit();

                // The column editability and the mask follow the new control type immediately.
                this.SetRowEnable(dr);
                return;
            }
            if (e.Column == this.col备注 || e.Column == this.col单位)
            {
                this.reader.SaveDataToRow(dr);
                return;
            }
            if (e.Column == this.col控制数值)
            {
                if ((int)dr["控制类型"] == (int)TABLE5ITEMCONTROLTYPE.CONTROL_BY_FIXEDVALUE)
                {
                    decimal v = 0;
                    try { v = Convert.ToDecimal(e.Value.ToString().Trim()); }
                    catch { }
                    // A fixed value is normalised to its decimal text form. Input that does not
                    // parse is stored as 0.
                    string strV = v.ToString("g0");
                    // The field is written only when the text differs, which avoids an extra
                    // change for an unchanged value.
                    if (!strV.Equals(dr[e.Column.FieldName]))
                        dr[e.Column.FieldName] = strV;
                }
                this.reader.SaveDataToRow(dr);
                return;
            }
            if (e.Column == this.col相关费率)
            {
                this.reader.SaveDataToRow(dr);
                dr["备注"] = this.reader.GetDefaultDescription((string)dr["实际名称"]);
                this.reader.SaveDataToRow(dr);
                return;
            }
        }

        /// <summary>
        /// Only 控制数值 and 相关费率 cells can be repainted. Every other cell, and any cell with a null
        /// value, is drawn by the grid as usual.
        /// </summary>
        private void gridView1_CustomDrawCell(object sender,
            DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            if (e.CellValue == null)
                return;
            // The focused, selected row keeps the grid's own highlight and is not painted over.
            if (e.RowHandle == this.gridView1.FocusedRowHandle
                && this.gridView1.IsRowSelected(e.RowHandle))
                return;

            if (e.Column == this.col控制数值 || e.Column == this.col相关费率)
            {
                DataRow dr = this.gridView1.GetDataRow(e.RowHandle);
                if (dr != null)
                {
                    int nCtrlTypeID = Convert.ToInt32(dr["控制类型"]);
                    // Cells that cannot be edited under the row's control type are painted with
                    // the read-only background. That is both columns under 100-percent control,
                    // and the rate column under fixed value.
                    if (nCtrlTypeID == (int)TABLE5ITEMCONTROLTYPE.CONTROL_BY_100_PERCENT
                        || (nCtrlTypeID == (int)TABLE5ITEMCONTROLTYPE.CONTROL_BY_FIXEDVALUE
                        && e.Column == this.col相关费率))
                    {
                        e.Handled = true;
                        e.Graphics.FillRectangle(this.col工程建设及其它费名称.Style.BackBrush, e.Bounds);
                        // The cell text is still drawn, so the value stays visible on the
                        // read-only background.
                        e.Style.DrawString(e.Graphics, e.DisplayText, e.Bounds);
                    }
                }
            }
        }
        /// <summary>
        /// Read-only states and the 控制数值 mask belong to whole columns and to one shared editor, not
        /// to a single row. They are therefore set again from the row's control type on each focus
        /// change and after each type change. A control type outside these four cases leaves the
        /// previous row's settings in place. Only the fee branches touch col备注.
        /// </summary>
        private void SetRowEnable(DataRow dr)
        {
            int nCtrlTypeID = Convert.ToInt32(dr["控制类型"]);
            switch (nCtrlTypeID)
            {
                case (int)TABLE5ITEMCONTROLTYPE.CONTROL_BY_100_PERCENT:
                    TabControl_Table2Info.SetXtraGridColumnsReadOnly(this.col控制数值, true);
                    TabControl_Table2Info.SetXtraGridColumnsReadOnly(this.col相关费率, true);
                    // Under 100-percent control both value columns are read-only and the input
                    // mask is removed.
                    this.repositoryItemTextEdit控制数值.MaskData.EditMask = "";
                    this.repositoryItemTextEdit控制数值.MaskData.MaskType = DevExpress.XtraEditors.Mask.MaskType.None;
                    break;
                case (int)TABLE5ITEMCONTROLTYPE.CONTROL_BY_FIXEDVALUE:
                    TabControl_Table2Info.SetXtraGridColumnsReadOnly(this.col控制数值, false);
                    TabControl_Table2Info.SetXtraGridColumnsReadOnly(this.col相关费率, true);
                    this.repositoryItemTextEdit控制数值.MaskData.Blank = " ";
                    // A fixed value accepts only digits with an optional decimal point.
                    this.repositoryItemTextEdit控制数值.MaskData.EditMask = "\\d*\\.\\d*";
                    this.repositoryItemTextEdit控制数值.MaskData.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
                    break;
                case (int)TABLE5ITEMCONTROLTYPE.CONTROL_BY_FEE:
                case (int)TABLE5ITEMCONTROLTYPE.CONTROL_BY_DIR_FEE:
                    TabControl_Table2Info.SetXtraGridColumnsReadOnly(this.col控制数值, false);
                    TabControl_Table2Info.SetXtraGridColumnsReadOnly(this.col备注, false);
                    TabControl_Table2Info.SetXtraGridColumnsReadOnly(this.col相关费率, false);
                    this.repositoryItemTextEdit控制数值.MaskData.EditMask = "";
                    this.repositoryItemTextEdit控制数值.MaskData.MaskType = DevExpress.XtraEditors.Mask.MaskType.None;
                    break;
            }
        }

        private void gridView1_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            // Also called directly from Do_ProjectTypeChanged with both arguments null, in which
            // case the current focused row is used. The rate list is rebuilt before the column
            // states are set.
            DataRow dr = this.gridView1.GetDataRow(e == null ? this.gridView1.FocusedRowHandle : e.FocusedRowHandle);
            if (dr == null)
                return;
            this.Set费率Items(dr);
            this.SetRowEnable(dr);
        }

        /// <summary>
        /// Rebuilds the 相关费率 dropdown for one row. The old rate list and the combo button are
        /// removed first. For a fee-controlled row, a rate table is then chosen by 实际名称, and each
        /// of its rows gives one display text from 提示文字 and one rate from 费率值. A name with no case
        /// below, such as 施工监理费, leaves the list empty and the button off.
        /// </summary>
        private void Set费率Items(DataRow dr)
        {
            if (this.m_list费率值 != null)
            {
                this.m_list费率值.Clear();
                this.m_list费率值 = null;
            }
            this.repositoryItemComboBox相关费率.Buttons.Clear();
            // Only fee-controlled rows get a rate list. The combo button was cleared above, so
            // other rows show no dropdown.
            if ((int)dr["控制类型"] != (int)TABLE5ITEMCONTROLTYPE.CONTROL_BY_FEE)
                return;
            DataTable dt费率表名 = null;
            string str费用名称 = (string)dr["实际名称"];
            switch (str费用名称)
            {
                case "生产准备费":
                    dt费率表名 = FeeBank.FeeBankQuery.QueryItem2("工程建设其他费"
                        , this.m_nFeeID, new object[] { "生产准备费", null, null });
                    break;
                case "定额编制管理费":
                    dt费率表名 = FeeBank.FeeBankQuery.QueryItem2("工程建设其他费"
                        , this.m_nFeeID, new object[] { "定额编制费", null, null });
                    break;
                case "大型施工机械调遣费":
                    dt费率表名 = FeeBank.FeeBankQuery.QueryItem2("工程建设其他费"
                        , this.m_nFeeID, new object[] { "大型施工机械调遣费", null, null });
                    break;
                case "建设单位管理费":
                    // The class code is cut to its hundreds and padded to two digits: 203 gives 2,
                    // and then "02".
                    int nProjTypeID = GlobalVariant.g_variantTmp.GetIntValue("工程归类码",
                        GlobalVariant.m_nCurrentSPID) / 100;
                    string bf = nProjTypeID.ToString("00");
                    dt费率表名 = FeeBank.FeeBankQuery.QueryItem2("建设单位管理费费率表"
                        , this.m_nFeeID, new object[] { "建设单位管理费费率表", null, bf });
                    break;
                case "工程质量监督费":
                    // Here the hundreds give a one-based index into the eight names below: 203
                    // gives 2, minus 1 gives index 1, which is "通信设备安装工程".
                    int i = GlobalVariant.g_variantTmp.GetIntValue("工程归类码",
                        GlobalVariant.m_nCurrentSPID) / 100 - 1;
                    string[] strTypeNames = { "通信线路工程", "通信设备安装工程",
                                         "邮政设备安装工程", "通信管道工程",
                                         "专用房屋建筑及其他", "空调设备安装工程",
                                         "自由归类的通信工程", "长线大修工程" };
                    dt费率表名 = FeeBank.FeeBankQuery.QueryItem2("工程质量监督费费率表"
                        , this.m_nFeeID, new object[] { "工程质量监督费费率表", strTypeNames[i], null });
                    break;
                case "技工调遣费":
                    dt费率表名 = FeeBank.FeeBankQuery.QueryItem2("施工队伍每人单程调遣费定额表"
                        , this.m_nFeeID, new object[] { "施工队伍每人单程调遣费定额表", null, "技工" });
                    break;
                case "成建制普工调遣费":
                    dt费率表名 = FeeBank.FeeBankQuery.QueryItem2("施工队伍每人单程调遣费定额表"
                        , this.m_nFeeID, new object[] { "施工队伍每人单程调遣费定额表", null, "成建制普工" });
                    break;
                case "工程监理费(设计)":
                case "工程监理费（设计）":
                case "工程监理费设计":
                case "设计监理费":
                    // The supervision-fee list is read straight from the ration table for this fee
                    // library. The adapter is disposed once it is filled.
                    System.Data.OleDb.OleDbDataAdapter
                           da = NorvaNia.Tool.GetRationDataAdapter(
                           "Select (描述+Str(费小值)+'~'+Str(费大值)) As 提示文字,费小值 As 费率值 From R_工程监理费费率表 Where 工程区分=-6 And 定额库ID="
                           + this.m_nFeeID.ToString());
                    // The query names its columns 提示文字 and 费率值, the same names the loop below
                    // reads from the fee-bank tables. Its filter includes m_nFeeID as text.
                    try
                    {
                        dt费率表名 = new System.Data.DataTable();
                        da.Fill(dt费率表名);
                    }
                    finally
                    {
                        if (da != null)
                            da.Dispose();
                    }
                    break;
                case "施工项目承包费":
                    // 包工包料 picks one of the two 施工项目承包费 rate tables. The type name is picked by
                    // the same hundreds-minus-one index used for 工程质量监督费.
                    bool bBound = GlobalVariant.g_variantTmp.GetBoolValue("包工包料"
                        , GlobalVariant.m_nCurrentSPID);
                    int nProjTypeID2 = GlobalVariant.g_variantTmp.GetIntValue("工程归类码",
                        GlobalVariant.m_nCurrentSPID) / 100 - 1;
                    string[] strTypeNames2 = { "通信线路工程", "通信设备安装工程",
                                         "邮政设备安装工程", "通信管道工程",
                                         "专用房屋建筑及其他", "空调设备安装工程",
                                         "自由归类的通信工程", "长线大修工程" };
                    // The rate table depends on whether 包工包料 is set.
                    if (bBound)
                    {
                        dt费率表名 = FeeBank.FeeBankQuery.QueryItem2("施工项目承包费费率表（包工包料方式）"
                            , this.m_nFeeID, new object[] { "施工项目承包费费率表（包工包料方式）",
                            null, strTypeNames2[nProjTypeID2] });
                    }
                    else
                    {
                        dt费率表名 = FeeBank.FeeBankQuery.QueryItem2("施工项目承包费费率表（包工不包料方式）"
                            , this.m_nFeeID, new object[] { "施工项目承包费费率表（包工不包料方式）",
                            null, strTypeNames2[nProjTypeID2] });
                    }
                    break;
            }
            // m_list费率值 is created only when a table was found. For rows without a list it stays
            // null, and the 相关费率 SelectedIndexChanged handler then does nothing.
            this.repositoryItemComboBox相关费率.Items.BeginUpdate();
            this.repositoryItemComboBox相关费率.Items.Clear();
            if (dt费率表名 != null)
            {
                this.m_list费率值 = new ArrayList();
                foreach (DataRow row in dt费率表名.Rows)
                {
                    // Text and rate are added together, so the item index equals the index in
                    // m_list费率值.
                    this.repositoryItemComboBox相关费率.Items.Add(row["提示文字"]);
                    this.m_list费率值.Add(Convert.ToDecimal(row["费率值"]));
                }
            }
            this.repositoryItemComboBox相关费率.Items.EndUpdate();
            // The dropdown button is restored only when there is at least one rate to choose from.
            if (this.repositoryItemComboBox相关费率.Items.Count > 0)
            {
                this.repositoryItemComboBox相关费率.Buttons.AddRange(
                    new DevExpress.XtraEditors.Controls.EditorButton[]{
                    new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            }
        }

        private void gridView1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
                return;
            // The menu acts on the row that has focus when the button is pressed; the click
            // position is not used to pick a row.
            DataRow dr = this.gridView1.GetDataRow(this.gridView1.FocusedRowHandle);
            // The menu is rebuilt on every right click with new items, so each handler is attached
            // only once per item.
            this.contextMenu_Add.MenuItems.Clear();
            CoolMenuItem menuItemAdd = new CoolMenuItem("增加自定义项");
            CoolMenuItem menuItemLine1 = new CoolMenuItem("-");
            CoolMenuItem menuItemAddChild = new CoolMenuItem("增加子项");
            CoolMenuItem menuItemLine2 = new CoolMenuItem("-");
            CoolMenuItem menuItemDelete = new CoolMenuItem("删除选定项");
            CoolMenuItem menuItemLine3 = new CoolMenuItem("-");
            CoolMenuItem menuItemUpRow = new CoolMenuItem("选定项上移一行");
            CoolMenuItem menuItemDownRow = new CoolMenuItem("选定项下移一行");
            if (dr != null)
            {
                // The right-clicked item's name is remembered for the delete, move and add-child
                // actions.
                this.m_strDeleteItem = (string)dr["实际名称"];
                // An item with children cannot be deleted, and a child item cannot take children
                // of its own.
                menuItemDelete.Enabled = !this.reader.HasChild(this.m_strDeleteItem);
                menuItemAddChild.Enabled = !this.reader.IsChild(this.m_strDeleteItem);
                // 工程质量监督费 keeps its position and can never be moved up or down.
                menuItemUpRow.Enabled = menuItemDownRow.Enabled = this.m_strDeleteItem != "工程质量监督费";
            }
            else
            {
                // With no focused row, only 增加自定义项 stays enabled.
                menuItemDelete.Enabled = false;
                menuItemUpRow.Enabled = false;
                menuItemDownRow.Enabled = false;
                menuItemAddChild.Enabled = false;
            }
            this.contextMenu_Add.MenuItems.Add(menuItemAdd);
            this.contextMenu_Add.MenuItems.Add(menuItemLine1);
            this.contextMenu_Add.MenuItems.Add(menuItemAddChild);
            this.contextMenu_Add.MenuItems.Add(menuItemLine2);
            this.contextMenu_Add.MenuItems.Add(menuItemDelete);
            this.contextMenu_Add.MenuItems.Add(menuItemLine3);
            this.contextMenu_Add.MenuItems.Add(menuItemUpRow);
            this.contextMenu_Add.MenuItems.Add(menuItemDownRow);
            menuItemAdd.Click +=new EventHandler(this.menuItemAdd_Click);
            menuItemDelete.Click +=new EventHandler(this.menuItemDelete_Click);
            menuItemUpRow.Click +=new EventHandler(this.menuItemUp_Click);
            menuItemDownRow.Click +=new EventHandler(this.menuItemDown_Click);
            menuItemAddChild.Click += new EventHandler(this.menuItemAddChild_Click);
            this.contextMenu_Add.Show(this.gridControl1, new Point(e.X, e.Y));
        }
        #endregion

        private void repositoryItemComboBox相关费率_Enter(object sender, System.EventArgs e)
        {
            // IME handling for the rate combo is left to Utility.SetControlImeMode.
            Utility.SetControlImeMode(sender);
        }

        /// <summary>
        /// 计算施工监理费勾选时，计费额调整选项卡启用
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBox施工监理费按新标准_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.bLoaded)
                return;

            // The adjustment box is enabled here directly, as well as through its Enabled binding.
            // After that, each fee or direct-fee supervision row gets the default formula, rate
            // and description for its name. The reader receives each row once, after all three
            // fields are set.
            this.numTextBox计费额调增.Enabled = this.checkBox施工监理费按新标准.Checked;
            // The variant is updated before the supervision rows are refreshed, so their default
            // formula and rate follow the new standard.
            GlobalVariant.g_variantTmp.Add("施工监理费按新标准", this.checkBox施工监理费按新标准.Checked
                                    , DataType.BooleanIndicate, GlobalVariant.m_nCurrentSPID);

            string strName = null;
            foreach (DataRow row in dtControl.Rows)
            {
                strName = (string)row["实际名称"];

                // In this switch, continue skips to the next row, while break leaves the switch
                // and goes on to the reset below.
                switch (strName)
                {
                    case ("工程监理费"):
                        // 工程监理费 is refreshed only when no other supervision row exists. In that
                        // case it is handled as 施工监理费, the same rule as in Do_ProjectTypeChanged.
                        if (this.dtControl.Select("实际名称 Like '%监理费%' And 实际名称<>'工程监理费'", "", DataViewRowState.CurrentRows).Length != 0)
                            continue;
                        // Renaming strName makes the formula, rate and description below all come
                        // from 施工监理费, while the row keeps its own 实际名称.
                        strName = "施工监理费";
                        break;
                    case ("工程监理费(施工)"):
                    case ("工程监理费（施工）"):
                    case ("工程监理费施工"):
                    case ("施工监理费"):
                    case ("工程监理费(设计)"):
                    case ("工程监理费（设计）"):
                    case ("工程监理费设计"):
                    case ("设计监理费"):
                        break;
                    default:
                        continue;
                }

                int iCtrl = Convert.ToInt32(row["控制类型"]);
                // Only fee and direct-fee supervision rows are reset. Other control types keep
                // their values.
                if (iCtrl != (int)TABLE5ITEMCONTROLTYPE.CONTROL_BY_FEE && iCtrl != (int)TABLE5ITEMCONTROLTYPE.CONTROL_BY_DIR_FEE)
                    continue;
                row.BeginEdit();
                row["费率单价或公式"] = FormulaExpertDlg.GetDefaultFormula(strName
                    , GlobalVariant.m_nCurrentSPID, TREEITEMDATA.TABLE5, GlobalVariant.g_variantTmp);
                row["单价"] = this.reader.GetDefaultFee(strName, this.m_nFeeID, 0);
                row["备注"] = this.reader.GetDefaultDescription(strName);
                this.reader.SaveDataToRow(row);
                row.EndEdit();
            }
            this.bModified = true;
        }
    }
}
