/*
 * Builds a settings page for table three. It loads one joined row from three control tables, binds
 * it to check boxes, numeric boxes and a combo, and writes it back in a single transaction. The
 * expected call order has four steps. The constructor builds the adapter and the static lists.
 * GetFromDatabase fills dt, binds the controls and sets bmTable. TrySwitchEventHandler(true)
 * attaches the change handlers, and it reads bmTable. CheckEdit flushes pending edits, after which
 * UpdateDatabase saves only when bModified is set. Most handlers also push each edited value into
 * GlobalVariant.g_variantTmp under the current single-project ID, using the same keys that
 * GetTmpVariantList writes.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using DevExpress.XtraEditors.DXErrorProvider;
using System.Data.OleDb;
using DevExpress.XtraEditors;

namespace brareria.VelvaFen
{
    public partial class TabControl_Table3Info : panelBaseControl
    {


        /// <summary>
        /// Fee library ID, read once by GetFeeLibID in the constructor and used only by
        /// button_Refresh_Click. It stays 0 until then.
        /// </summary>
        private int m_nFeeID = 0;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private NumTextBox textBox_100;
        private NumTextBox textBox_250;
        private System.Windows.Forms.Button button_Refresh;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.CheckBox checkBox_Adjust;
        private NumTextBox textBox_Adjust;
        private System.Windows.Forms.ComboBox comboBox_Machine;
        private System.Windows.Forms.CheckBox checkBox_DeviceProject;
        private System.Windows.Forms.CheckBox checkBox_LineProject;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox checkBox_SetPieceOut;
        private System.Windows.Forms.CheckBox checkBox_AdjustaFTER;
        private GARLETORDataGrid dataGrid_Adjust;
        private System.Windows.Forms.ComboBox comboBox_StateType;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DataGridTableStyle dataGridTableStyle1;
        private GARLETORTextBoxColumn dataGridTextBoxColumn_Desc;
        private GARLETORTextBoxColumn dataGridTextBoxColumn_RG;
        private GARLETORTextBoxColumn dataGridTextBoxColumn_JX;
        private GARLETORTextBoxColumn dataGridTextBoxColumn_CL;
        private GARLETORTextBoxColumn dataGridTextBoxColumn_Start;
        private GARLETORTextBoxColumn dataGridTextBoxColumn_End;
        /// <summary>
        /// Read-only view over dt_Ratio, created in InitailizeStructAndData.
        /// comboBox_StateType_SelectedIndexChanged rebuilds its RowFilter.
        /// </summary>
        private System.Data.DataView dv_Status;


        /// <summary>
        /// Dispose disposes this container only when it is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The steps run in a fixed order. InitializeComponent must run first because every later
        /// step uses the controls it creates. The adapter is only built here. Nothing goes into dt
        /// until GetFromDatabase runs.
        /// </summary>
        public TabControl_Table3Info()
        {
            InitializeComponent();

            this.Text = "表三取费控制信息";
            Tag = TREEITEMDATA.费用控制信息表三总;
            
            // Both queries join the three control tables and expect exactly one row. 工日调整量 is a
            // computed column that holds the stored factor times 100, so the text box can edit it
            // as a percentage. The project page keys every table by 单项工程ID. Otherwise each table
            // is fetched by its own 信息ID.
            if (GlobalVariant.g_bSPPage)
                daLib = NorvaNia.Tool.GetProjectDataAdapter(string.Format("Select A.单项工程ID,A.工日调整100,A.工日调整250,A.分段输出,A.扩建定额特殊调整,A.工日调整,A.工日调整数量,A.工日调整数量 * 100 as 工日调整量,B.机械台班单价,C.设备类工程人工工日按技工工日处理,C.线路小时工取工日调整费  From 单项工程表三控制信息表 as A,单项工程表四甲控制信息表 as B,单项工程总体取费信息表 as C Where A.单项工程ID = B.单项工程ID And A.单项工程ID = C.单项工程ID And A.单项工程ID = {0}", GlobalVariant.m_nCurrentSPID));
            else
                daLib = NorvaNia.Tool.GetRationDataAdapter(string.Format("Select A.信息ID,A.工日调整100,A.工日调整250,A.分段输出,A.扩建定额特殊调整,A.工日调整,A.工日调整数量,A.工日调整数量 * 100 as 工日调整量,B.机械台班单价,C.设备类工程人工工日按技工工日处理,C.线路小时工取工日调整费  From 单项工程表三控制信息表 as A,单项工程表四甲控制信息表 as B,单项工程总体取费信息表 as C Where A.信息ID = {0} And B.信息ID = {1} And C.信息ID = {2}", GetTabID("单项工程表三控制信息表"), GetTabID("单项工程表四甲控制信息表"), GetTabID("单项工程总体取费信息表")));

            // Attaches the disabling hook to each of the six grid columns. The table style and
            // each column are also marked ReadOnly in InitializeComponent.
            SetIndexOfColumn(dataGridTextBoxColumn_Desc, true);
            SetIndexOfColumn(dataGridTextBoxColumn_RG, true);
            SetIndexOfColumn(dataGridTextBoxColumn_JX, true);
            SetIndexOfColumn(dataGridTextBoxColumn_CL, true);
            SetIndexOfColumn(dataGridTextBoxColumn_Start, true);
            SetIndexOfColumn(dataGridTextBoxColumn_End, true);

            // This is the only place m_nFeeID is set, so the refresh button uses the fee library
            // that was current when the page was built.
            GetFeeLibID();
            // Sets the data sources of comboBox_StateType and dataGrid_Adjust, so it needs the
            // controls from InitializeComponent.
            InitailizeStructAndData();

            //设置帮助页面
            
            HelpString = "4-4";
            // Only visibility changes here. The controls in the group keep their bindings and
            // handlers.
            if (brareria.Utility.OEM.OEMVersion)
            {
                // The manual labour factor group is hidden in the OEM build. Its bound values are
                // still loaded and saved.
                this.groupBox5.Visible = false;
            }
        }

        /// <summary>
        /// 枚举所有列，设置有关属性
        /// </summary>
        /// <param name="column">应用在某一列上</param>
        /// <param name="bApplyAll">是否全部列均应用此属性</param>
        private void SetIndexOfColumn(GARLETORTextBoxColumn column, bool bApplyAll)
        {

            // With bApplyAll false, no handler is attached and the column stays editable as far as
            // this hook goes.
            if (bApplyAll)
            {
                // Each call adds one more subscription. Calling it twice for the same column
                // attaches the handler twice, with the same result of false.
                column.CheckCellEnabled += new EnableCellEventHandler(SetEnableValues);
            }


        }
        /// <summary>
        /// 将所有调整系数设置为只读
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SetEnableValues(object sender, DataGridEnableEventArgs e)
        {
            // Every cell in every column is disabled, so the factors can be viewed but not edited.
            e.EnableValue = false;
        }

        /// <summary>
        /// 得到全局变量中保存的费率库ID
        /// </summary>
        /// <returns></returns>
        bool GetFeeLibID()
        {
            // The fee library ID of the current single project, used by button_Refresh_Click for
            // fee bank lookups.
            m_nFeeID = GlobalVariant.g_variantTmp.GetIntValue("费率库ID", GlobalVariant.m_nCurrentSPID);

            // Always returns true. The constructor ignores the result.
            return true;
        }

        /// <summary>
        /// Runs once from the constructor. It builds the two-row price list, loads the ratio
        /// factors and the category list, binds the category combo, and gives the grid its filtered
        /// view.
        /// </summary>
        private void InitailizeStructAndData()
        {
            /////////////////////////////////////////////////////////////
            //构建机械台班单价表
            dtMachinePrice.Columns.Add("名称", typeof(string));
            // 名称 is the ValueMember and 显示名称 is the DisplayMember later set on comboBox_Machine in
            // GetFromDatabase.
            dtMachinePrice.Columns.Add("显示名称", typeof(string));


            // Name and display text are the same, so the stored 机械台班单价 string is exactly the text
            // shown.
            dtMachinePrice.Rows.Add(new object[] { "全国价", "全国价" });
            // Only these two rows are offered. A stored 机械台班单价 that matches neither leaves the
            // combo with no matching item.
            dtMachinePrice.Rows.Add(new object[] { "地方价", "地方价" });

            // dt_Ratio is named TAB, the MappingName of dataGridTableStyle1, so the grid shows the
            // six styled columns for this view.
            NorvaNia.Tool.GetRationDataAdapter("Select * From 拆扩更系数表").Fill(dt_Ratio);
            // The query text comes from NorvaNia.Tool.GetString(10). Its result must contain the
            // 描述 and 标志 columns used by the bindings below.
            NorvaNia.Tool.GetRationDataAdapter(NorvaNia.Tool.GetString(10)).Fill(dt_Status);
            comboBox_StateType.DataSource = dt_Status.DefaultView;
            comboBox_StateType.DisplayMember = "描述";
            comboBox_StateType.ValueMember = "标志";
            // Needs at least one category row, because setting index 0 on an empty list throws.
            // The SelectedIndexChanged handler is not attached yet, so the initial filter is set
            // explicitly below.
            comboBox_StateType.SelectedIndex = 0;

            // The view is read-only at the data level, and the grid cells are disabled as well.
            dv_Status = new DataView(dt_Ratio, "", "", DataViewRowState.CurrentRows);
            // The factor grid shows only the rows whose 标志 equals the selected category. The
            // filter is built from the combo value.
            dv_Status.RowFilter = "标志 = '" + comboBox_StateType.SelectedValue.ToString() + "'";
            dv_Status.AllowDelete = false;
            dv_Status.AllowEdit = false;
            dv_Status.AllowNew = false;
            // With AllowNew false, the grid shows no blank row for new entries.
            dataGrid_Adjust.DataSource = dv_Status;
        }



        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // This is the standard designer dispose pattern. Managed components are released only
            // on an explicit Dispose, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码
        /// <summary> 
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>

        private void InitializeComponent()
        {
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.button_Refresh = new System.Windows.Forms.Button();
            this.textBox_250 = new NumTextBox();
            this.textBox_100 = new NumTextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.checkBox_AdjustaFTER = new System.Windows.Forms.CheckBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.checkBox_Adjust = new System.Windows.Forms.CheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.textBox_Adjust = new NumTextBox();
            this.dataGrid_Adjust = new GARLETORDataGrid();
            this.dataGridTableStyle1 = new System.Windows.Forms.DataGridTableStyle();
            this.dataGridTextBoxColumn_Start = new GARLETORTextBoxColumn();
            this.dataGridTextBoxColumn_End = new GARLETORTextBoxColumn();
            this.dataGridTextBoxColumn_RG = new GARLETORTextBoxColumn();
            this.dataGridTextBoxColumn_JX = new GARLETORTextBoxColumn();
            this.dataGridTextBoxColumn_CL = new GARLETORTextBoxColumn();
            this.dataGridTextBoxColumn_Desc = new GARLETORTextBoxColumn();
            this.label7 = new System.Windows.Forms.Label();
            this.comboBox_Machine = new System.Windows.Forms.ComboBox();
            this.checkBox_DeviceProject = new System.Windows.Forms.CheckBox();
            this.checkBox_LineProject = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.checkBox_SetPieceOut = new System.Windows.Forms.CheckBox();
            this.comboBox_StateType = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid_Adjust)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.button_Refresh,
            this.textBox_250,
            this.textBox_100,
            this.label4,
            this.label3,
            this.checkBox_AdjustaFTER});
            this.groupBox4.Location = new System.Drawing.Point(8, 156);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(660, 44);
            this.groupBox4.TabIndex = 5;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "线路小工日调整";
            // 
            // button_Refresh
            // 
            this.button_Refresh.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button_Refresh.Location = new System.Drawing.Point(578, 18);
            this.button_Refresh.Name = "button_Refresh";
            this.button_Refresh.Size = new System.Drawing.Size(72, 23);
            this.button_Refresh.TabIndex = 5;
            this.button_Refresh.Text = "刷新";
            // 
            // textBox_250
            // 
            this.textBox_250.Location = new System.Drawing.Point(284, 20);
            this.textBox_250.Name = "textBox_250";
            this.textBox_250.Size = new System.Drawing.Size(60, 21);
            this.textBox_250.TabIndex = 3;
            // 
            // textBox_100
            // 
            this.textBox_100.Location = new System.Drawing.Point(112, 20);
            this.textBox_100.Name = "textBox_100";
            this.textBox_100.Size = new System.Drawing.Size(60, 21);
            this.textBox_100.TabIndex = 1;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(182, 20);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(96, 22);
            this.label4.TabIndex = 2;
            this.label4.Text = "小于250调整量:";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(10, 20);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(96, 22);
            this.label3.TabIndex = 0;
            this.label3.Text = "小于100调整量:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // checkBox_AdjustaFTER
            // 
            this.checkBox_AdjustaFTER.Location = new System.Drawing.Point(376, 24);
            this.checkBox_AdjustaFTER.Name = "checkBox_AdjustaFTER";
            this.checkBox_AdjustaFTER.Size = new System.Drawing.Size(180, 18);
            this.checkBox_AdjustaFTER.TabIndex = 4;
            this.checkBox_AdjustaFTER.Text = "扩建定额先调整后小计";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.checkBox_Adjust,
            this.label6,
            this.textBox_Adjust});
            this.groupBox5.Location = new System.Drawing.Point(8, 8);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(662, 40);
            this.groupBox5.TabIndex = 0;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "表三活口费用";
            // 
            // checkBox_Adjust
            // 
            this.checkBox_Adjust.Location = new System.Drawing.Point(10, 18);
            this.checkBox_Adjust.Name = "checkBox_Adjust";
            this.checkBox_Adjust.Size = new System.Drawing.Size(308, 20);
            this.checkBox_Adjust.TabIndex = 0;
            this.checkBox_Adjust.Text = "表三工日人为调整系数(<100%为调减，>100%为调增)";
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(374, 18);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(14, 20);
            this.label6.TabIndex = 2;
            this.label6.Text = "%";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBox_Adjust
            // 
            this.textBox_Adjust.Location = new System.Drawing.Point(318, 16);
            this.textBox_Adjust.Name = "textBox_Adjust";
            this.textBox_Adjust.Size = new System.Drawing.Size(56, 21);
            this.textBox_Adjust.TabIndex = 1;
            this.textBox_Adjust.TabStop = false;
            // 
            // dataGrid_Adjust
            // 
            this.dataGrid_Adjust.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
            this.dataGrid_Adjust.CaptionBackColor = System.Drawing.SystemColors.Info;
            this.dataGrid_Adjust.CaptionForeColor = System.Drawing.SystemColors.WindowText;
            this.dataGrid_Adjust.CaptionText = "扩建、拆除、更换定额条目工日调整系数";
            this.dataGrid_Adjust.ColumnWidthFixed = false;
            this.dataGrid_Adjust.DataMember = "";
            this.dataGrid_Adjust.DefaultFilter = "";
            this.dataGrid_Adjust.FullRowSelect = true;
            this.dataGrid_Adjust.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dataGrid_Adjust.Location = new System.Drawing.Point(8, 228);
            this.dataGrid_Adjust.Name = "dataGrid_Adjust";
            this.dataGrid_Adjust.NeedFilter = false;
            this.dataGrid_Adjust.RowHeaderWidth = 7;
            this.dataGrid_Adjust.RowHeightFixed = true;
            this.dataGrid_Adjust.Size = new System.Drawing.Size(660, 256);
            this.dataGrid_Adjust.TabIndex = 8;
            this.dataGrid_Adjust.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.dataGridTableStyle1});
            this.dataGrid_Adjust.TabStop = false;
            this.dataGrid_Adjust.TreatDblClickRow = false;
            this.dataGrid_Adjust.TreatEnterToTab = true;
            // 
            // dataGridTableStyle1
            // 
            this.dataGridTableStyle1.DataGrid = this.dataGrid_Adjust;
            this.dataGridTableStyle1.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.dataGridTextBoxColumn_Start,
            this.dataGridTextBoxColumn_End,
            this.dataGridTextBoxColumn_RG,
            this.dataGridTextBoxColumn_JX,
            this.dataGridTextBoxColumn_CL,
            this.dataGridTextBoxColumn_Desc});
            this.dataGridTableStyle1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dataGridTableStyle1.MappingName = "TAB";
            this.dataGridTableStyle1.ReadOnly = true;
            this.dataGridTableStyle1.RowHeaderWidth = 7;
            // 
            // dataGridTextBoxColumn_Start
            // 
            this.dataGridTextBoxColumn_Start.BrushColor = System.Drawing.Color.FromArgb(((byte)(245)), ((byte)(245)), ((byte)(245)));
            this.dataGridTextBoxColumn_Start.Col = 0;
            this.dataGridTextBoxColumn_Start.Format = "";
            this.dataGridTextBoxColumn_Start.FormatInfo = null;
            this.dataGridTextBoxColumn_Start.HeaderText = "起始编号";
            this.dataGridTextBoxColumn_Start.MappingName = "起始编号";
            this.dataGridTextBoxColumn_Start.NullText = "";
            this.dataGridTextBoxColumn_Start.ReadOnly = true;
            this.dataGridTextBoxColumn_Start.Width = 70;
            // 
            // dataGridTextBoxColumn_End
            // 
            this.dataGridTextBoxColumn_End.BrushColor = System.Drawing.Color.FromArgb(((byte)(245)), ((byte)(245)), ((byte)(245)));
            this.dataGridTextBoxColumn_End.Col = 1;
            this.dataGridTextBoxColumn_End.Format = "";
            this.dataGridTextBoxColumn_End.FormatInfo = null;
            this.dataGridTextBoxColumn_End.HeaderText = "终止编号";
            this.dataGridTextBoxColumn_End.MappingName = "终止编号";
            this.dataGridTextBoxColumn_End.NullText = "";
            this.dataGridTextBoxColumn_End.ReadOnly = true;
            this.dataGridTextBoxColumn_End.Width = 70;
            // 
            // dataGridTextBoxColumn_RG
            // 
            this.dataGridTextBoxColumn_RG.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.dataGridTextBoxColumn_RG.BrushColor = System.Drawing.Color.FromArgb(((byte)(245)), ((byte)(245)), ((byte)(245)));
            this.dataGridTextBoxColumn_RG.Col = 2;
            this.dataGridTextBoxColumn_RG.Format = "g0";
            this.dataGridTextBoxColumn_RG.FormatInfo = null;
            this.dataGridTextBoxColumn_RG.HeaderText = "人工系数";
            this.dataGridTextBoxColumn_RG.MappingName = "人工系数";
            this.dataGridTextBoxColumn_RG.NullText = "0";
            this.dataGridTextBoxColumn_RG.ReadOnly = true;
            this.dataGridTextBoxColumn_RG.Width = 55;
            // 
            // dataGridTextBoxColumn_JX
            // 
            this.dataGridTextBoxColumn_JX.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.dataGridTextBoxColumn_JX.BrushColor = System.Drawing.Color.FromArgb(((byte)(245)), ((byte)(245)), ((byte)(245)));
            this.dataGridTextBoxColumn_JX.Col = 3;
            this.dataGridTextBoxColumn_JX.Format = "g0";
            this.dataGridTextBoxColumn_JX.FormatInfo = null;
            this.dataGridTextBoxColumn_JX.HeaderText = "机械系数";
            this.dataGridTextBoxColumn_JX.MappingName = "机械系数";
            this.dataGridTextBoxColumn_JX.NullText = "0";
            this.dataGridTextBoxColumn_JX.ReadOnly = true;
            this.dataGridTextBoxColumn_JX.Width = 55;
            // 
            // dataGridTextBoxColumn_CL
            // 
            this.dataGridTextBoxColumn_CL.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.dataGridTextBoxColumn_CL.BrushColor = System.Drawing.Color.FromArgb(((byte)(245)), ((byte)(245)), ((byte)(245)));
            this.dataGridTextBoxColumn_CL.Col = 4;
            this.dataGridTextBoxColumn_CL.Format = "g0";
            this.dataGridTextBoxColumn_CL.FormatInfo = null;
            this.dataGridTextBoxColumn_CL.HeaderText = "材料系数";
            this.dataGridTextBoxColumn_CL.MappingName = "材料系数";
            this.dataGridTextBoxColumn_CL.NullText = "0";
            this.dataGridTextBoxColumn_CL.ReadOnly = true;
            this.dataGridTextBoxColumn_CL.Width = 55;
            // 
            // dataGridTextBoxColumn_Desc
            // 
            this.dataGridTextBoxColumn_Desc.BrushColor = System.Drawing.Color.FromArgb(((byte)(245)), ((byte)(245)), ((byte)(245)));
            this.dataGridTextBoxColumn_Desc.Col = 5;
            this.dataGridTextBoxColumn_Desc.Format = "";
            this.dataGridTextBoxColumn_Desc.FormatInfo = null;
            this.dataGridTextBoxColumn_Desc.HeaderText = "说明";
            this.dataGridTextBoxColumn_Desc.MappingName = "说明";
            this.dataGridTextBoxColumn_Desc.NullText = "";
            this.dataGridTextBoxColumn_Desc.ReadOnly = true;
            this.dataGridTextBoxColumn_Desc.Width = 300;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(20, 130);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(86, 20);
            this.label7.TabIndex = 2;
            this.label7.Text = "机械台班单价:";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // comboBox_Machine
            // 
            this.comboBox_Machine.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Machine.Location = new System.Drawing.Point(110, 130);
            this.comboBox_Machine.Name = "comboBox_Machine";
            this.comboBox_Machine.Size = new System.Drawing.Size(121, 20);
            this.comboBox_Machine.TabIndex = 3;
            this.comboBox_Machine.SelectedIndexChanged += new System.EventHandler(this.comboBox_Machine_SelectedIndexChanged);
            // 
            // checkBox_DeviceProject
            // 
            this.checkBox_DeviceProject.Location = new System.Drawing.Point(14, 22);
            this.checkBox_DeviceProject.Name = "checkBox_DeviceProject";
            this.checkBox_DeviceProject.Size = new System.Drawing.Size(296, 22);
            this.checkBox_DeviceProject.TabIndex = 0;
            this.checkBox_DeviceProject.Text = "设备安装工程,人工工日均按技工工日处理";
            // 
            // checkBox_LineProject
            // 
            this.checkBox_LineProject.Location = new System.Drawing.Point(14, 44);
            this.checkBox_LineProject.Name = "checkBox_LineProject";
            this.checkBox_LineProject.Size = new System.Drawing.Size(192, 24);
            this.checkBox_LineProject.TabIndex = 1;
            this.checkBox_LineProject.Text = "线路小工日取工日调整费";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.checkBox_DeviceProject,
            this.checkBox_LineProject});
            this.groupBox1.Location = new System.Drawing.Point(8, 50);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(662, 74);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "其他费用控制";
            // 
            // checkBox_SetPieceOut
            // 
            this.checkBox_SetPieceOut.Location = new System.Drawing.Point(270, 130);
            this.checkBox_SetPieceOut.Name = "checkBox_SetPieceOut";
            this.checkBox_SetPieceOut.Size = new System.Drawing.Size(142, 20);
            this.checkBox_SetPieceOut.TabIndex = 4;
            this.checkBox_SetPieceOut.Text = "按定额性质分段输出";
            // 
            // comboBox_StateType
            // 
            this.comboBox_StateType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_StateType.Location = new System.Drawing.Point(106, 204);
            this.comboBox_StateType.Name = "comboBox_StateType";
            this.comboBox_StateType.Size = new System.Drawing.Size(182, 20);
            this.comboBox_StateType.TabIndex = 7;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 204);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(88, 22);
            this.label1.TabIndex = 6;
            this.label1.Text = "定额性质类别:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // TabControl_Table3Info
            // 
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.label1,
            this.comboBox_StateType,
            this.checkBox_SetPieceOut,
            this.groupBox1,
            this.comboBox_Machine,
            this.label7,
            this.groupBox5,
            this.groupBox4,
            this.dataGrid_Adjust});
            this.Name = "TabControl_Table3Info";
            this.Size = new System.Drawing.Size(676, 492);
            this.groupBox4.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid_Adjust)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// 将数据表中的记录读入数据集
        /// </summary>
        /// <returns></returns>
        public override bool GetFromDatabase()
        {
            // dt is cleared first so that a repeated load replaces the single row instead of
            // appending a second one.
            if (dt != null)
            {
                dt.Clear();
            }

            // Fills the one joined row. Its key column is 单项工程ID on the project page and 信息ID
            // otherwise. UpdateDatabase passes the same key to AddRangePK.
            daLib.Fill(dt);



            // Existing bindings are removed because WinForms throws if two bindings target the
            // same control property. This lets GetFromDatabase run more than once.
            textBox_100.DataBindings.Clear();
            textBox_250.DataBindings.Clear();
            checkBox_Adjust.DataBindings.Clear();
            textBox_Adjust.DataBindings.Clear();
            comboBox_Machine.DataBindings.Clear();
            checkBox_LineProject.DataBindings.Clear();
            checkBox_DeviceProject.DataBindings.Clear();
            checkBox_SetPieceOut.DataBindings.Clear();
            checkBox_AdjustaFTER.DataBindings.Clear();

            //绑定数据源
            comboBox_Machine.DataSource = dtMachinePrice;
            comboBox_Machine.DisplayMember = "显示名称";
            comboBox_Machine.ValueMember = "名称";
            // The list's DataSource and ValueMember are set before the SelectedValue binding so
            // the stored string can match an item in the list.
            comboBox_Machine.DataBindings.Add("SelectedValue", dt, "机械台班单价");
            checkBox_Adjust.DataBindings.Add("Checked", dt, "工日调整");
            textBox_Adjust.DataBindings.Add("Text", dt, "工日调整量");
            textBox_100.DataBindings.Add("Text", dt, "工日调整100");
            textBox_250.DataBindings.Add("Text", dt, "工日调整250");
            // This is set after the Checked binding is added, so it follows the loaded value.
            // After that, checkBox_Adjust_CheckedChanged keeps it in step.
            textBox_Adjust.Enabled = checkBox_Adjust.Checked;
            checkBox_LineProject.DataBindings.Add("Checked", dt, "线路小时工取工日调整费");
            checkBox_DeviceProject.DataBindings.Add("Checked", dt, "设备类工程人工工日按技工工日处理");
            checkBox_SetPieceOut.DataBindings.Add("Checked", dt, "分段输出");
            checkBox_AdjustaFTER.DataBindings.Add("Checked", dt, "扩建定额特殊调整");
            // Every binding above uses dt as its source, so they all share this one binding
            // manager. CheckEdit and TrySwitchEventHandler both depend on it.
            bmTable = this.BindingContext[dt];

            // Moves the binding manager to the single row that the query returns.
            bmTable.Position = 0;

            // The classification code is divided by 100 to get the main type, so 1234 gives 12.
            int nMainType = GlobalVariant.g_variantTmp.GetIntValue("工程归类码", GlobalVariant.m_nCurrentSPID) / 100;
            // The line-project box is enabled according to 需要小工日调整 for the main type computed
            // above.
            this.checkBox_LineProject.Enabled = brareria.Utility.需要小工日调整(nMainType);
            // Reads dt.Rows[0] directly, so the fill must have returned at least one row. The
            // small-job group is enabled only when the project type needs the adjustment and the
            // stored flag is set.
            groupBox4.Enabled = brareria.Utility.需要小工日调整(nMainType) && System.Convert.ToBoolean(dt.Rows[0]["线路小时工取工日调整费"]);
            // Enabled according to 是否设备工程 for the same main type. The box's checked value stays
            // bound either way.
            checkBox_DeviceProject.Enabled = brareria.Utility.是否设备工程(nMainType);

            // Loading and binding are not user edits, so the modified flag is cleared last.
            bModified = false;

            // Always returns true. A failed fill surfaces as an exception, not as false.
            return true;
        }
        /// <summary>
        /// 数据集中用户已修改数据的确认处理
        /// </summary>
        public override void CheckEdit()
        {
            // Pushes pending control edits into dt before IsModified or a save looks at it.
            bmTable.EndCurrentEdit();
        }

        /// <summary>
        /// Detaches or attaches every change handler as one set. bmTable stays null until
        /// GetFromDatabase has run, so detaching can throw. The try block covers that.
        /// </summary>
        public override void TrySwitchEventHandler(bool bAdd)
        {
            // Removing a handler that was never attached has no effect, so detaching before any
            // attach is harmless apart from the bmTable access.
            if (!bAdd)
            {
                try
                {
                    checkBox_LineProject.CheckedChanged -= new EventHandler(checkBox_LineProject_CheckedChanged);
                    textBox_Adjust.TextChanged -= new EventHandler(textBox_Adjust_TextChanged);
                    textBox_100.TextChanged -= new EventHandler(textBox_100_TextChanged);
                    textBox_250.TextChanged -= new EventHandler(textBox_250_TextChanged);
                    button_Refresh.Click -= new EventHandler(button_Refresh_Click);
                    checkBox_DeviceProject.CheckedChanged -= new EventHandler(checkBox_DeviceProject_CheckedChanged);
                    dt.ColumnChanged -= new DataColumnChangeEventHandler(dt_Column_ChangeHandler);
                    checkBox_Adjust.CheckedChanged -= new EventHandler(checkBox_Adjust_CheckedChanged);
                    checkBox_SetPieceOut.CheckedChanged -= new EventHandler(checkBox_SetPieceOut_CheckedChanged);
                    checkBox_AdjustaFTER.CheckedChanged -= new EventHandler(checkBox_AdjustaFTER_checkedChanged);
                    comboBox_StateType.SelectedIndexChanged -= new EventHandler(comboBox_StateType_SelectedIndexChanged);
                    // This removal needs bmTable to be non-null. Handlers before it are already
                    // detached if it throws.
                    bmTable.CurrentChanged -= new EventHandler(CurrentPosition_Changed);
                }
                catch (Exception)
                {
                }
            }
            else
            {
                // This branch has no try block. If it runs before GetFromDatabase, the handlers
                // above are attached and the bmTable line then throws. Calling it twice in a row
                // attaches every handler twice.
                checkBox_LineProject.CheckedChanged += new EventHandler(checkBox_LineProject_CheckedChanged);
                textBox_Adjust.TextChanged += new EventHandler(textBox_Adjust_TextChanged);
                textBox_100.TextChanged += new EventHandler(textBox_100_TextChanged);
                textBox_250.TextChanged += new EventHandler(textBox_250_TextChanged);
                button_Refresh.Click += new EventHandler(button_Refresh_Click);
                checkBox_DeviceProject.CheckedChanged += new EventHandler(checkBox_DeviceProject_CheckedChanged);
                // Any column change in dt marks the page modified. This includes the code's own
                // writes in UpdateDatabase and button_Refresh_Click.
                dt.ColumnChanged += new DataColumnChangeEventHandler(dt_Column_ChangeHandler);
                checkBox_Adjust.CheckedChanged += new EventHandler(checkBox_Adjust_CheckedChanged);
                checkBox_SetPieceOut.CheckedChanged += new EventHandler(checkBox_SetPieceOut_CheckedChanged);
                checkBox_AdjustaFTER.CheckedChanged += new EventHandler(checkBox_AdjustaFTER_checkedChanged);
                comboBox_StateType.SelectedIndexChanged += new EventHandler(comboBox_StateType_SelectedIndexChanged);
                // CurrentPosition_Changed also sets bModified, so a change of the current row
                // counts as an edit.
                bmTable.CurrentChanged += new EventHandler(CurrentPosition_Changed);
            }

        }

        /// <summary>
        /// Copies the current row into the shared variant store, keyed by the current
        /// single-project ID. The percentage column is not used here. The stored fraction 工日调整数量 is
        /// sent instead.
        /// </summary>
        public override bool GetTmpVariantList()
        {
            // This Add overload has no boolean flag, unlike the one the change handlers use.
            int nSPID = GlobalVariant.m_nCurrentSPID;
            // Requires the row loaded by GetFromDatabase. It throws if dt is empty.
            DataRow dr = dt.Rows[0];
            GlobalVariant.g_variantTmp.Add("线路小工日调整100", dr["工日调整100"], DataType.TYPE_FLOAT, nSPID);
            GlobalVariant.g_variantTmp.Add("线路小工日调整250", dr["工日调整250"], DataType.TYPE_FLOAT, nSPID);
            GlobalVariant.g_variantTmp.Add("计取线路小时工工日调整费", dr["线路小时工取工日调整费"], DataType.TYPE_BOOLEAN, nSPID);
            GlobalVariant.g_variantTmp.Add("工日调整", dr["工日调整"], DataType.TYPE_BOOLEAN, nSPID);
            GlobalVariant.g_variantTmp.Add("工日调整数量", dr["工日调整数量"], DataType.TYPE_FLOAT, nSPID);
            GlobalVariant.g_variantTmp.Add("设备类工程人工工日按技工工日处理", dr["设备类工程人工工日按技工工日处理"], DataType.TYPE_BOOLEAN, nSPID);
            GlobalVariant.g_variantTmp.Add("机械台班单价", dr["机械台班单价"], DataType.TYPE_STRING, nSPID);
            GlobalVariant.g_variantTmp.Add("表三甲分段输出", dr["分段输出"], DataType.TYPE_BOOLEAN, nSPID);
            GlobalVariant.g_variantTmp.Add("扩建定额特殊调整", dr["扩建定额特殊调整"], DataType.TYPE_BOOLEAN, nSPID);

            return true;

        }
        /// <summary>
        /// 数据集中数据变化应用至数据表
        /// </summary>
        /// <returns></returns>
        public override bool UpdateDatabase()
        {
            //只有当用户改动过后才改动数据库
            if (!IsModified)
                return true;

            // 工日调整量 is the percentage shown in the text box (the query builds it as 工日调整数量 * 100).
            // It is turned back into a fraction before saving, so 95 becomes 0.95. Only 工日调整数量 is
            // written, so this line must run before the update commands.
            dt.Rows[0]["工日调整数量"] = decimal.Parse(dt.Rows[0]["工日调整量"].ToString()) / 100;

            // trans starts as null so the catch block can tell whether BeginTransaction was ever
            // reached.
            OleDbTransaction trans = null;
            try
            {
                // Read before the transaction opens: GetTabID runs without a transaction on the
                // ration connection, which is the one the template page's transaction is on.
                object o表四甲ID = GlobalVariant.g_bSPPage ? null : GetTabID("单项工程表四甲控制信息表");
                object o取费ID = GlobalVariant.g_bSPPage ? null : GetTabID("单项工程总体取费信息表");
                // Every command below runs on trans.Connection with trans, so all three updates
                // share one connection and one commit.
                trans = GlobalVariant.g_activeCn.BeginTransaction();

                // Each of the three tables gets only its own columns from the shared row. Each
                // table is matched by the same key that was used for it in the query.
                LANBERIO.OleDbCommandGenerator gen = new LANBERIO.OleDbCommandGenerator(dt, "单项工程表三控制信息表");
                // Lists the table-three columns to write from the shared row, including 工日调整数量,
                // which was converted just above.
                gen.SetIFFromUF("工日调整100", "工日调整250", "分段输出", "扩建定额特殊调整", "工日调整", "工日调整数量");
                gen.AddRangePK(GlobalVariant.g_bSPPage ? "单项工程ID" : "信息ID");
                // Writes dt.Rows[0] to table three through the generator, keyed by the column
                // added with AddRangePK, as a Modified row.
                gen.Execute(dt.Rows[0], trans.Connection, trans, false, false, DataRowState.Modified);

                if (GlobalVariant.g_bSPPage)
                {
                    // On the project page, table four A is also updated through the generator,
                    // keyed by 单项工程ID.
                    LANBERIO.OleDbCommandGenerator gen1 = new LANBERIO.OleDbCommandGenerator(dt, "单项工程表四甲控制信息表");
                    gen1.SetIFFromUF("机械台班单价");
                    gen1.AddRangePK("单项工程ID");
                    gen1.Execute(dt.Rows[0], trans.Connection, trans, false, false, DataRowState.Modified);
                }
                else
                {
                    // OleDb matches ? placeholders by position, not by name. The two AddWithValue
                    // calls must therefore stay in the order of the placeholders: price first,
                    // then ID.
                    OleDbCommand cmd1 = new OleDbCommand("Update 单项工程表四甲控制信息表 Set 机械台班单价 = ? Where 信息ID = ?", trans.Connection, trans);
                    cmd1.Parameters.AddWithValue("@p1", dt.Rows[0]["机械台班单价"]);
                    cmd1.Parameters.AddWithValue("@p2", o表四甲ID);
                    cmd1.ExecuteNonQuery();
                }

                if (GlobalVariant.g_bSPPage)
                {
                    LANBERIO.OleDbCommandGenerator gen2 = new LANBERIO.OleDbCommandGenerator(dt, "单项工程总体取费信息表");
                    gen2.SetIFFromUF("设备类工程人工工日按技工工日处理", "线路小时工取工日调整费");
                    gen2.AddRangePK("单项工程ID");
                    gen2.Execute(dt.Rows[0], trans.Connection, trans, false, false, DataRowState.Modified);
                }
                else
                {
                    // Same positional rule: the two flags must come before the ID, in this order.
                    OleDbCommand cmd2 = new OleDbCommand("Update 单项工程总体取费信息表 Set 设备类工程人工工日按技工工日处理 = ?, 线路小时工取工日调整费 = ? Where 信息ID = ?", trans.Connection, trans);
                    cmd2.Parameters.AddWithValue("@p1", dt.Rows[0]["设备类工程人工工日按技工工日处理"]);
                    cmd2.Parameters.AddWithValue("@p2", dt.Rows[0]["线路小时工取工日调整费"]);
                    cmd2.Parameters.AddWithValue("@p3", o取费ID);
                    cmd2.ExecuteNonQuery();
                }

                // The three updates are committed together. Any exception rolls back all of them,
                // and the modified flag stays set so a later save can retry.
                trans.Commit();
            }
            catch (Exception e)
            {
                // A failure before BeginTransaction leaves trans null. In that case there is
                // nothing to roll back.
                if (trans != null)
                {
                    try
                    {
                        // A rollback failure is ignored so the original error is still shown.
                        trans.Rollback();
                    }
                    catch (Exception)
                    {

                    }
                }
                // Returns false after showing the error. bModified is left unchanged.
                CommonForm.ShowExceptionInfoForm(63, "表三甲控制信息更新数据库出错！", e.Message);
                return false;
            }
            // The flag is cleared only after a successful commit.
            bModified = false;
            return true;
        }

        /// <summary>
        /// With a category whose 标志 is X, the filter becomes 标志 = 'X', and the grid shows only the
        /// rows for X.
        /// </summary>
        private void comboBox_StateType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Refilters the read-only factor view whenever the category changes.
            dv_Status.RowFilter = "标志 = '" + comboBox_StateType.SelectedValue.ToString() + "'";
        }

        /// <summary>
        /// This also fires during dt.Clear and Fill if the handlers are attached. GetFromDatabase
        /// resets bModified to false at its end.
        /// </summary>
        private void dt_Column_ChangeHandler(object sender, DataColumnChangeEventArgs e)
        {
            bModified = true;
        }
        /// <summary>
        /// Treats any change of the current item reported by bmTable as an edit.
        /// </summary>
        private void CurrentPosition_Changed(object sender, EventArgs e)
        {
            bModified = true;
        }

        /// <summary>
        /// 刷新
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_Refresh_Click(object sender, EventArgs e)
        {
            // Any exception is swallowed, so a failed lookup leaves the page silently unchanged
            // apart from any value already written.
            try
            {
                // Looks up the default small-job factors in the current fee library. An empty
                // result throws at Rows[0] and is swallowed. If the 250 lookup is the empty one,
                // the 100 value has already been written.
                DataTable dtTmp100 = FeeBank.FeeBankQuery.QueryItem("扩建工程及线路小工日调整", m_nFeeID, new object[] { "通信线路工程总工日在100以下时", null, null });
                DataTable dtTmp250 = FeeBank.FeeBankQuery.QueryItem("扩建工程及线路小工日调整", m_nFeeID, new object[] { "通信线路工程总工日在250以下时", null, null });

                // Writing these columns raises ColumnChanged, which sets bModified, so the next
                // save stores the refreshed values.
                dt.Rows[0]["工日调整100"] = dtTmp100.Rows[0]["费率值"];
                dt.Rows[0]["工日调整250"] = dtTmp250.Rows[0]["费率值"];
                // Setting the text boxes raises their TextChanged handlers, which write the same
                // values into the variant store again.
                textBox_250.Value = Convert.ToDecimal(dtTmp250.Rows[0]["费率值"]);
                textBox_100.Value = Convert.ToDecimal(dtTmp100.Rows[0]["费率值"]);

                // Unlike the handlers, this publishes the values immediately. It does not wait for
                // the next save or GetTmpVariantList call.
                GlobalVariant.g_variantTmp.Add("线路小工日调整250", dtTmp250.Rows[0]["费率值"], DataType.TYPE_FLOAT, true, GlobalVariant.m_nCurrentSPID);
                GlobalVariant.g_variantTmp.Add("线路小工日调整100", dtTmp100.Rows[0]["费率值"], DataType.TYPE_FLOAT, true, GlobalVariant.m_nCurrentSPID);


            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Controls only the enabled state. The 工日调整 flag reaches the variant store only through
        /// GetTmpVariantList, because this handler does not publish it.
        /// </summary>
        private void checkBox_Adjust_CheckedChanged(object sender, EventArgs e)
        {
            textBox_Adjust.Enabled = checkBox_Adjust.Checked;
        }

        /// <summary>
        /// Uses nMainType as given. Unlike GetFromDatabase, it does not divide a classification
        /// code by 100 here.
        /// </summary>
        public override void Do_ProjectTypeChanged(int nMainType, int nSubType)
        {
            // Recomputes the three enabled states from the new type. The bound values of the boxes
            // are not changed.
            checkBox_LineProject.Enabled = Utility.需要小工日调整(nMainType);
            // Matches the rule in GetFromDatabase, but uses the checkbox state instead of the
            // stored column.
            groupBox4.Enabled = Utility.需要小工日调整(nMainType) && checkBox_LineProject.Checked;
            checkBox_DeviceProject.Enabled = Utility.是否设备工程(nMainType);
        }

        /// <summary>
        /// Publishes on every keystroke, so the store always holds the latest factor before any
        /// save.
        /// </summary>
        private void textBox_Adjust_TextChanged(object sender, EventArgs e)
        {
            try
            {
                decimal  fTmp = textBox_Adjust.Value;
                // Publishes the factor as a fraction, so 120 in the box is sent as 1.2. Text that
                // yields no value is ignored.
                GlobalVariant.g_variantTmp.Add("工日调整数量", fTmp  / 100, DataType.TYPE_FLOAT, GlobalVariant.m_nCurrentSPID);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Publishes the flag immediately, under the same key that GetTmpVariantList uses.
        /// </summary>
        private void checkBox_DeviceProject_CheckedChanged(object sender, EventArgs e)
        {
            GlobalVariant.g_variantTmp.Add("设备类工程人工工日按技工工日处理", checkBox_DeviceProject.Checked, DataType.TYPE_BOOLEAN, true, GlobalVariant.m_nCurrentSPID);
        }

        /// <summary>
        /// Publishes immediately, under the same key that GetTmpVariantList uses for 线路小时工取工日调整费.
        /// </summary>
        private void checkBox_LineProject_CheckedChanged(object sender, EventArgs e)
        {
            GlobalVariant.g_variantTmp.Add("计取线路小时工工日调整费", checkBox_LineProject.Checked, DataType.TYPE_BOOLEAN, true, GlobalVariant.m_nCurrentSPID);
            // Only the check state is used here. On type change and on load, the group also
            // requires the project type to need the adjustment.
            groupBox4.Enabled = checkBox_LineProject.Checked;
        }

        /// <summary>
        /// Publishes the 分段输出 flag under the 表三甲分段输出 key.
        /// </summary>
        private void checkBox_SetPieceOut_CheckedChanged(object sender, EventArgs e)
        {
            GlobalVariant.g_variantTmp.Add("表三甲分段输出", checkBox_SetPieceOut.Checked, DataType.TYPE_BOOLEAN, true, GlobalVariant.m_nCurrentSPID);
        }

        /// <summary>
        /// Publishes the 扩建定额特殊调整 flag under the same key that GetTmpVariantList uses.
        /// </summary>
        private void checkBox_AdjustaFTER_checkedChanged(object sender, EventArgs e)
        {
            GlobalVariant.g_variantTmp.Add("扩建定额特殊调整", checkBox_AdjustaFTER.Checked, DataType.TYPE_BOOLEAN, true, GlobalVariant.m_nCurrentSPID);
        }

        /// <summary>
        /// This handler is attached in InitializeComponent, not in TrySwitchEventHandler. It is
        /// therefore never detached, and it also fires when GetFromDatabase sets the DataSource and
        /// binding. SelectedValue can be null when no item is selected.
        /// </summary>
        private void comboBox_Machine_SelectedIndexChanged(object sender, EventArgs e)
        {
            GlobalVariant.g_variantTmp.Add("机械台班单价", comboBox_Machine.SelectedValue, DataType.TYPE_STRING, true, GlobalVariant.m_nCurrentSPID);
        }

        private void textBox_100_TextChanged(object sender, EventArgs e)
        {
            // Publishes the value under the same key that GetTmpVariantList uses for 工日调整100.
            // button_Refresh_Click also raises this handler when it sets the box.
            GlobalVariant.g_variantTmp.Add("线路小工日调整100", textBox_100.Value, DataType.TYPE_FLOAT, true, GlobalVariant.m_nCurrentSPID);
        }

        private void textBox_250_TextChanged(object sender, EventArgs e)
        {
            // Publishes the value under the same key that GetTmpVariantList uses for 工日调整250.
            // button_Refresh_Click also raises this handler.
            GlobalVariant.g_variantTmp.Add("线路小工日调整250", textBox_250.Value, DataType.TYPE_FLOAT, true, GlobalVariant.m_nCurrentSPID);
        }

        /// <summary>
        /// Ratio factors from 拆扩更系数表. The name TAB ties this table to the grid's table style.
        /// </summary>
        private System.Data.DataTable dt_Ratio = new System.Data.DataTable("TAB");
        /// <summary>
        /// Category list for comboBox_StateType. It shares the TAB name but is not bound to the
        /// grid.
        /// </summary>
        private System.Data.DataTable dt_Status = new System.Data.DataTable("TAB");
    }
}
