/*
 * A fee-settings panel that edits the price systems used for materials and machinery, six default
 * transport distances, each material main class's default source, and a tax percentage per
 * material source. GetData builds the two grids' columns, fills their tables and copies values
 * from the shared m_clsMain object into the controls. SetData copies the control values back and
 * writes the grid edits to the database. m_bIsProjectData picks which rows are read: project rows
 * through m_clsMain.m_connect, or ration rows through Tool.ConnectionRation. GetData must run
 * first, because it creates the adapters and tables that SetData updates.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Collections.Generic;
using NorvaNia;



namespace brareria
{
	internal class UC_CaiLiaoAndSheBeiGetFee : UCBase
	{
		private Label label59;
		private Label label79;
		private Label label82;
		private Label label75;
		private Label label67;
		private Label label68;
		private Label label69;
		private Label label70;
		private Label label56;
		private Label label63;
		private Label label65;
		private Label label66;
		private Label label71;
		private Label label72;
		private Label label73;
		private Label label74;
		private Panel P00;
		private Panel P01;
		private Panel P02;
		private TextBox TXT01;
		private TextBox TXT02;
		private QuameDexComboBox CB01;
		private QuameDexComboBox CB02;
		private GroupBox GB01;
		private GroupBox GB02;
		private QuameDexNumericUpDown NUD01;
		private QuameDexNumericUpDown NUD02;
		private QuameDexNumericUpDown NUD03;
		private QuameDexNumericUpDown NUD04;
		private QuameDexNumericUpDown NUD05;
		private QuameDexNumericUpDown NUD06;
		private DataGridTableStyle dataGridTableStyle_Source;
		private DataGridTableStyle dataGridTableStyle_Percent;
		private DataGridTextBoxCol dataGridTextBoxColumn_MName;
		private DataGridComboBoxColumn dataGridTextBoxColumn_SName;
		private DataGridTextBoxCol dataGridTextBoxColumn_SOURName;
		private GARLETORTextBoxColumn dataGridTextBoxColumn_Percent;
		private GARLETORDataGrid dataGrid_Percent;
		private GARLETORDataGrid dataGrid_DefaultSource;
		/// <summary>
		/// daMaterialSource and dtMaterialSource supply the drop-down list of the source column.
		/// daMaterial and dtMaterial hold the default-source rows. daMaterialFee and dtMaterialFee
		/// hold the tax-percentage rows. dtMainMaterial and dtOtherMaterial are only lookup tables
		/// that turn IDs into display names.
		/// </summary>
		private OleDbDataAdapter daMaterialSource = null;
		private DataTable dtMaterialSource = null;
		private OleDbDataAdapter daMaterial = null;
		private DataTable dtMaterial = null;
		private DataTable dtMainMaterial = null;
		private DataTable dtOtherMaterial = null;
		private OleDbDataAdapter daMaterialFee = null;
		private DataTable dtMaterialFee = null;
		private System.ComponentModel.Container components = null;
		public UC_CaiLiaoAndSheBeiGetFee()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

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

        public override bool SetData()
        {

            // The display text of the selected item is stored, not an index, so GetData restores
            // the choice by the same text.
            this.m_clsMain.m_strCaiLiaoJiaGe = this.CB01.Text;
            this.m_clsMain.m_strJiXieJiaGe = this.CB02.Text;
            
            // NUD01 to NUD06 map to array slots 0 to 5 in the order of the labels 1 to 6 on the
            // panel (optical cable, electric cable, steel, plastics, wood, cement).
            this.m_clsMain.m_decArrayCaiLiaoYunJu[0] = this.NUD01.Value;
            this.m_clsMain.m_decArrayCaiLiaoYunJu[1] = this.NUD02.Value;
            this.m_clsMain.m_decArrayCaiLiaoYunJu[2] = this.NUD03.Value;
            this.m_clsMain.m_decArrayCaiLiaoYunJu[3] = this.NUD04.Value;
            this.m_clsMain.m_decArrayCaiLiaoYunJu[4] = this.NUD05.Value;
            this.m_clsMain.m_decArrayCaiLiaoYunJu[5] = this.NUD06.Value;
            // The scalar values above are already copied, so they are kept even if the database
            // writes below fail.
            try
            {
                // Commits the value of a cell still being edited into its DataTable; without this,
                // Update would miss that last edit.
                dataGrid_DefaultSource.EndEditDataGrid();
                dataGrid_Percent.EndEditDataGrid();
                // The builder is never read, but constructing it attaches it to the adapter so
                // that Update can generate UPDATE commands from the adapter's SELECT. Because
                // AllowNew and AllowDelete are off, only updates occur.
                OleDbCommandBuilder builder = new OleDbCommandBuilder(daMaterial);
                daMaterial.Update(dtMaterial);
                OleDbCommandBuilder builder1 = new OleDbCommandBuilder(daMaterialFee);
                daMaterialFee.Update(dtMaterialFee);
            }
            catch
            {
                // Any failure reports false, including a null adapter left by a failed GetData. If
                // the first Update succeeded before the second failed, its rows stay written.
                return false;
            }
            return true;
        }

        public override bool GetData()
        {
            // The empty catch lets the scalar controls below load even when a grid cannot be
            // built. RebuildStyle shows its own messages, but errors from CreateSourceNameColumn
            // are swallowed silently here.
            try
            {
                RebuildStyle();
                CreateSourceNameColumn();
                // Must run after the two builders, because they create new column objects on every
                // call, and the handler has to be attached to those new instances.
                SetIndexOfColumn(dataGridTextBoxColumn_MName, true);
                SetIndexOfColumn(dataGridTextBoxColumn_SOURName, true);
            }
            catch
            {
            }
            this.CB01.Text = this.m_clsMain.m_strCaiLiaoJiaGe;
            this.CB02.Text = this.m_clsMain.m_strJiXieJiaGe;
            this.NUD01.Value = this.m_clsMain.m_decArrayCaiLiaoYunJu[0];
            this.NUD02.Value = this.m_clsMain.m_decArrayCaiLiaoYunJu[1];
            this.NUD03.Value = this.m_clsMain.m_decArrayCaiLiaoYunJu[2];
            this.NUD04.Value = this.m_clsMain.m_decArrayCaiLiaoYunJu[3];
            this.NUD05.Value = this.m_clsMain.m_decArrayCaiLiaoYunJu[4];
            this.NUD06.Value = this.m_clsMain.m_decArrayCaiLiaoYunJu[5];
            // Always returns true, whatever happened while the grids were loading.
            return true;
        }
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.P00 = new System.Windows.Forms.Panel();
            this.dataGrid_Percent = new GARLETORDataGrid();
            this.dataGridTableStyle_Percent = new System.Windows.Forms.DataGridTableStyle();
            this.dataGridTextBoxColumn_Percent = new GARLETORTextBoxColumn();
            this.dataGrid_DefaultSource = new GARLETORDataGrid();
            this.dataGridTableStyle_Source = new System.Windows.Forms.DataGridTableStyle();
            this.GB01 = new System.Windows.Forms.GroupBox();
            this.P01 = new System.Windows.Forms.Panel();
            this.TXT01 = new System.Windows.Forms.TextBox();
            this.label59 = new System.Windows.Forms.Label();
            this.CB01 = new QuameDexComboBox();
            this.label79 = new System.Windows.Forms.Label();
            this.label82 = new System.Windows.Forms.Label();
            this.CB02 = new QuameDexComboBox();
            this.GB02 = new System.Windows.Forms.GroupBox();
            this.P02 = new System.Windows.Forms.Panel();
            this.TXT02 = new System.Windows.Forms.TextBox();
            this.label75 = new System.Windows.Forms.Label();
            this.NUD03 = new QuameDexNumericUpDown();
            this.label67 = new System.Windows.Forms.Label();
            this.label68 = new System.Windows.Forms.Label();
            this.label69 = new System.Windows.Forms.Label();
            this.label70 = new System.Windows.Forms.Label();
            this.NUD04 = new QuameDexNumericUpDown();
            this.NUD01 = new QuameDexNumericUpDown();
            this.label56 = new System.Windows.Forms.Label();
            this.label63 = new System.Windows.Forms.Label();
            this.label65 = new System.Windows.Forms.Label();
            this.label66 = new System.Windows.Forms.Label();
            this.NUD02 = new QuameDexNumericUpDown();
            this.NUD05 = new QuameDexNumericUpDown();
            this.label71 = new System.Windows.Forms.Label();
            this.NUD06 = new QuameDexNumericUpDown();
            this.label72 = new System.Windows.Forms.Label();
            this.label73 = new System.Windows.Forms.Label();
            this.label74 = new System.Windows.Forms.Label();
            this.P00.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid_Percent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid_DefaultSource)).BeginInit();
            this.GB01.SuspendLayout();
            this.P01.SuspendLayout();
            this.GB02.SuspendLayout();
            this.P02.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NUD03)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUD04)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUD01)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUD02)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUD05)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUD06)).BeginInit();
            this.SuspendLayout();
            // 
            // P00
            // 
            this.P00.BackColor = System.Drawing.Color.GhostWhite;
            this.P00.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.dataGrid_Percent,
            this.dataGrid_DefaultSource,
            this.GB01,
            this.GB02});
            this.P00.Dock = System.Windows.Forms.DockStyle.Fill;
            this.P00.Name = "P00";
            this.P00.Size = new System.Drawing.Size(620, 328);
            this.P00.TabIndex = 0;
            // 
            // dataGrid_Percent
            // 
            this.dataGrid_Percent.CaptionText = "计税百分比编辑";
            this.dataGrid_Percent.DataMember = "";
            this.dataGrid_Percent.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dataGrid_Percent.Location = new System.Drawing.Point(312, 192);
            this.dataGrid_Percent.Name = "dataGrid_Percent";
            this.dataGrid_Percent.Size = new System.Drawing.Size(296, 120);
            this.dataGrid_Percent.TabIndex = 3;
            this.dataGrid_Percent.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.dataGridTableStyle_Percent});
            this.dataGrid_Percent.CurrentCellChanged += new System.EventHandler(this.dataGrid_Percent_CurrentCellChanged);
            // 
            // dataGridTableStyle_Percent
            // 
            this.dataGridTableStyle_Percent.DataGrid = this.dataGrid_Percent;
            this.dataGridTableStyle_Percent.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.dataGridTextBoxColumn_Percent});
            this.dataGridTableStyle_Percent.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dataGridTableStyle_Percent.MappingName = "TAB";
            // 
            // dataGridTextBoxColumn_Percent
            // 
            this.dataGridTextBoxColumn_Percent.BrushColor = System.Drawing.Color.FromArgb(((byte)(245)), ((byte)(245)), ((byte)(245)));
            this.dataGridTextBoxColumn_Percent.Col = 1;
            this.dataGridTextBoxColumn_Percent.Format = "p";
            this.dataGridTextBoxColumn_Percent.FormatInfo = null;
            this.dataGridTextBoxColumn_Percent.HeaderText = "计税百分比";
            this.dataGridTextBoxColumn_Percent.MappingName = "计税百分比";
            this.dataGridTextBoxColumn_Percent.NullText = "0.00%";
            this.dataGridTextBoxColumn_Percent.Width = 75;
            // 
            // dataGrid_DefaultSource
            // 
            this.dataGrid_DefaultSource.CaptionText = "材料缺省来源编辑";
            this.dataGrid_DefaultSource.DataMember = "";
            this.dataGrid_DefaultSource.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dataGrid_DefaultSource.Location = new System.Drawing.Point(312, 13);
            this.dataGrid_DefaultSource.Name = "dataGrid_DefaultSource";
            this.dataGrid_DefaultSource.Size = new System.Drawing.Size(296, 172);
            this.dataGrid_DefaultSource.TabIndex = 2;
            this.dataGrid_DefaultSource.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.dataGridTableStyle_Source});
            this.dataGrid_DefaultSource.CurrentCellChanged += new System.EventHandler(this.dataGrid_DefaultSource_CurrentCellChanged);
            // 
            // dataGridTableStyle_Source
            // 
            this.dataGridTableStyle_Source.DataGrid = this.dataGrid_DefaultSource;
            this.dataGridTableStyle_Source.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dataGridTableStyle_Source.MappingName = "TAB";
            // 
            // GB01
            // 
            this.GB01.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.P01});
            this.GB01.Location = new System.Drawing.Point(8, 8);
            this.GB01.Name = "GB01";
            this.GB01.Size = new System.Drawing.Size(296, 100);
            this.GB01.TabIndex = 0;
            this.GB01.TabStop = false;
            this.GB01.Text = " 选取价格体系: ";
            // 
            // P01
            // 
            this.P01.BackColor = System.Drawing.SystemColors.Control;
            this.P01.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.P01.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.TXT01,
            this.label59,
            this.CB01,
            this.label79,
            this.label82,
            this.CB02});
            this.P01.Location = new System.Drawing.Point(8, 20);
            this.P01.Name = "P01";
            this.P01.Size = new System.Drawing.Size(280, 68);
            this.P01.TabIndex = 0;
            // 
            // TXT01
            // 
            this.TXT01.BackColor = System.Drawing.SystemColors.Info;
            this.TXT01.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.TXT01.ForeColor = System.Drawing.Color.Navy;
            this.TXT01.Location = new System.Drawing.Point(12, 84);
            this.TXT01.Multiline = true;
            this.TXT01.Name = "TXT01";
            this.TXT01.ReadOnly = true;
            this.TXT01.Size = new System.Drawing.Size(256, 192);
            this.TXT01.TabIndex = 5;
            this.TXT01.TabStop = false;
            this.TXT01.Text = "";
            // 
            // label59
            // 
            this.label59.AutoSize = true;
            this.label59.BackColor = System.Drawing.SystemColors.Control;
            this.label59.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label59.ForeColor = System.Drawing.Color.Navy;
            this.label59.Location = new System.Drawing.Point(12, 68);
            this.label59.Name = "label59";
            this.label59.Size = new System.Drawing.Size(35, 14);
            this.label59.TabIndex = 4;
            this.label59.Text = "说明:";
            // 
            // CB01
            // 
            this.CB01.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CB01.Items.AddRange(new object[] {
            "本地价",
            "本省价",
            "部颁价",
            "预算价",
            "出厂价",
            "合同价",
            "自定义价"});
            this.CB01.Location = new System.Drawing.Point(88, 8);
            this.CB01.Name = "CB01";
            this.CB01.Size = new System.Drawing.Size(176, 20);
            this.CB01.TabIndex = 1;
            // 
            // label79
            // 
            this.label79.AutoSize = true;
            this.label79.BackColor = System.Drawing.SystemColors.Control;
            this.label79.ForeColor = System.Drawing.SystemColors.Highlight;
            this.label79.Location = new System.Drawing.Point(12, 12);
            this.label79.Name = "label79";
            this.label79.Size = new System.Drawing.Size(72, 14);
            this.label79.TabIndex = 0;
            this.label79.Text = "1.工程材料:";
            // 
            // label82
            // 
            this.label82.AutoSize = true;
            this.label82.BackColor = System.Drawing.SystemColors.Control;
            this.label82.ForeColor = System.Drawing.SystemColors.Highlight;
            this.label82.Location = new System.Drawing.Point(12, 36);
            this.label82.Name = "label82";
            this.label82.Size = new System.Drawing.Size(72, 14);
            this.label82.TabIndex = 2;
            this.label82.Text = "2.工程机械:";
            // 
            // CB02
            // 
            this.CB02.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CB02.Items.AddRange(new object[] {
            "地方价",
            "全国价"});
            this.CB02.Location = new System.Drawing.Point(88, 32);
            this.CB02.Name = "CB02";
            this.CB02.Size = new System.Drawing.Size(176, 20);
            this.CB02.TabIndex = 3;
            // 
            // GB02
            // 
            this.GB02.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.P02});
            this.GB02.Location = new System.Drawing.Point(8, 116);
            this.GB02.Name = "GB02";
            this.GB02.Size = new System.Drawing.Size(296, 196);
            this.GB02.TabIndex = 1;
            this.GB02.TabStop = false;
            this.GB02.Text = " 材料缺省运距: ";
            // 
            // P02
            // 
            this.P02.BackColor = System.Drawing.SystemColors.Control;
            this.P02.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.P02.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.TXT02,
            this.label75,
            this.NUD03,
            this.label67,
            this.label68,
            this.label69,
            this.label70,
            this.NUD04,
            this.NUD01,
            this.label56,
            this.label63,
            this.label65,
            this.label66,
            this.NUD02,
            this.NUD05,
            this.label71,
            this.NUD06,
            this.label72,
            this.label73,
            this.label74});
            this.P02.Location = new System.Drawing.Point(8, 20);
            this.P02.Name = "P02";
            this.P02.Size = new System.Drawing.Size(280, 160);
            this.P02.TabIndex = 0;
            // 
            // TXT02
            // 
            this.TXT02.BackColor = System.Drawing.SystemColors.Info;
            this.TXT02.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.TXT02.ForeColor = System.Drawing.Color.Navy;
            this.TXT02.Location = new System.Drawing.Point(12, 180);
            this.TXT02.Multiline = true;
            this.TXT02.Name = "TXT02";
            this.TXT02.ReadOnly = true;
            this.TXT02.Size = new System.Drawing.Size(256, 96);
            this.TXT02.TabIndex = 19;
            this.TXT02.TabStop = false;
            this.TXT02.Text = "";
            // 
            // label75
            // 
            this.label75.AutoSize = true;
            this.label75.BackColor = System.Drawing.SystemColors.Control;
            this.label75.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label75.ForeColor = System.Drawing.Color.Navy;
            this.label75.Location = new System.Drawing.Point(12, 164);
            this.label75.Name = "label75";
            this.label75.Size = new System.Drawing.Size(35, 14);
            this.label75.TabIndex = 18;
            this.label75.Text = "说明:";
            // 
            // NUD03
            // 
            this.NUD03.DecimalPlaces = 3;
            this.NUD03.DescName = "";
            this.NUD03.InterceptArrowKeys = false;
            this.NUD03.Location = new System.Drawing.Point(144, 56);
            this.NUD03.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.NUD03.Name = "NUD03";
            this.NUD03.Size = new System.Drawing.Size(88, 21);
            this.NUD03.TabIndex = 7;
            this.NUD03.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label67
            // 
            this.label67.AutoSize = true;
            this.label67.BackColor = System.Drawing.SystemColors.Control;
            this.label67.ForeColor = System.Drawing.SystemColors.Highlight;
            this.label67.Location = new System.Drawing.Point(12, 60);
            this.label67.Name = "label67";
            this.label67.Size = new System.Drawing.Size(122, 14);
            this.label67.TabIndex = 6;
            this.label67.Text = "3.钢材、其他材料类:";
            // 
            // label68
            // 
            this.label68.AutoSize = true;
            this.label68.BackColor = System.Drawing.SystemColors.Control;
            this.label68.Location = new System.Drawing.Point(232, 84);
            this.label68.Name = "label68";
            this.label68.Size = new System.Drawing.Size(35, 14);
            this.label68.TabIndex = 11;
            this.label68.Text = "公里;";
            // 
            // label69
            // 
            this.label69.AutoSize = true;
            this.label69.BackColor = System.Drawing.SystemColors.Control;
            this.label69.Location = new System.Drawing.Point(232, 60);
            this.label69.Name = "label69";
            this.label69.Size = new System.Drawing.Size(35, 14);
            this.label69.TabIndex = 8;
            this.label69.Text = "公里;";
            // 
            // label70
            // 
            this.label70.AutoSize = true;
            this.label70.BackColor = System.Drawing.SystemColors.Control;
            this.label70.ForeColor = System.Drawing.SystemColors.Highlight;
            this.label70.Location = new System.Drawing.Point(12, 84);
            this.label70.Name = "label70";
            this.label70.Size = new System.Drawing.Size(122, 14);
            this.label70.TabIndex = 9;
            this.label70.Text = "4.塑料、塑料制品类:";
            // 
            // NUD04
            // 
            this.NUD04.DecimalPlaces = 3;
            this.NUD04.DescName = "";
            this.NUD04.InterceptArrowKeys = false;
            this.NUD04.Location = new System.Drawing.Point(144, 80);
            this.NUD04.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.NUD04.Name = "NUD04";
            this.NUD04.Size = new System.Drawing.Size(88, 21);
            this.NUD04.TabIndex = 10;
            this.NUD04.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // NUD01
            // 
            this.NUD01.DecimalPlaces = 3;
            this.NUD01.DescName = "";
            this.NUD01.InterceptArrowKeys = false;
            this.NUD01.Location = new System.Drawing.Point(144, 8);
            this.NUD01.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.NUD01.Name = "NUD01";
            this.NUD01.Size = new System.Drawing.Size(88, 21);
            this.NUD01.TabIndex = 1;
            this.NUD01.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label56
            // 
            this.label56.AutoSize = true;
            this.label56.BackColor = System.Drawing.SystemColors.Control;
            this.label56.ForeColor = System.Drawing.SystemColors.Highlight;
            this.label56.Location = new System.Drawing.Point(12, 12);
            this.label56.Name = "label56";
            this.label56.Size = new System.Drawing.Size(60, 14);
            this.label56.TabIndex = 0;
            this.label56.Text = "1.光缆类:";
            // 
            // label63
            // 
            this.label63.AutoSize = true;
            this.label63.BackColor = System.Drawing.SystemColors.Control;
            this.label63.Location = new System.Drawing.Point(232, 36);
            this.label63.Name = "label63";
            this.label63.Size = new System.Drawing.Size(35, 14);
            this.label63.TabIndex = 5;
            this.label63.Text = "公里;";
            // 
            // label65
            // 
            this.label65.AutoSize = true;
            this.label65.BackColor = System.Drawing.SystemColors.Control;
            this.label65.Location = new System.Drawing.Point(232, 12);
            this.label65.Name = "label65";
            this.label65.Size = new System.Drawing.Size(35, 14);
            this.label65.TabIndex = 2;
            this.label65.Text = "公里;";
            // 
            // label66
            // 
            this.label66.AutoSize = true;
            this.label66.BackColor = System.Drawing.SystemColors.Control;
            this.label66.ForeColor = System.Drawing.SystemColors.Highlight;
            this.label66.Location = new System.Drawing.Point(12, 36);
            this.label66.Name = "label66";
            this.label66.Size = new System.Drawing.Size(60, 14);
            this.label66.TabIndex = 3;
            this.label66.Text = "2.电缆类:";
            // 
            // NUD02
            // 
            this.NUD02.DecimalPlaces = 3;
            this.NUD02.DescName = "";
            this.NUD02.InterceptArrowKeys = false;
            this.NUD02.Location = new System.Drawing.Point(144, 32);
            this.NUD02.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.NUD02.Name = "NUD02";
            this.NUD02.Size = new System.Drawing.Size(88, 21);
            this.NUD02.TabIndex = 4;
            this.NUD02.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // NUD05
            // 
            this.NUD05.DecimalPlaces = 3;
            this.NUD05.DescName = "";
            this.NUD05.InterceptArrowKeys = false;
            this.NUD05.Location = new System.Drawing.Point(144, 104);
            this.NUD05.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.NUD05.Name = "NUD05";
            this.NUD05.Size = new System.Drawing.Size(88, 21);
            this.NUD05.TabIndex = 13;
            this.NUD05.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label71
            // 
            this.label71.AutoSize = true;
            this.label71.BackColor = System.Drawing.SystemColors.Control;
            this.label71.ForeColor = System.Drawing.SystemColors.Highlight;
            this.label71.Location = new System.Drawing.Point(12, 132);
            this.label71.Name = "label71";
            this.label71.Size = new System.Drawing.Size(122, 14);
            this.label71.TabIndex = 15;
            this.label71.Text = "6.水泥、水泥制品类:";
            // 
            // NUD06
            // 
            this.NUD06.DecimalPlaces = 3;
            this.NUD06.DescName = "";
            this.NUD06.InterceptArrowKeys = false;
            this.NUD06.Location = new System.Drawing.Point(144, 128);
            this.NUD06.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.NUD06.Name = "NUD06";
            this.NUD06.Size = new System.Drawing.Size(88, 21);
            this.NUD06.TabIndex = 16;
            this.NUD06.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label72
            // 
            this.label72.AutoSize = true;
            this.label72.BackColor = System.Drawing.SystemColors.Control;
            this.label72.Location = new System.Drawing.Point(232, 132);
            this.label72.Name = "label72";
            this.label72.Size = new System.Drawing.Size(35, 14);
            this.label72.TabIndex = 17;
            this.label72.Text = "公里;";
            // 
            // label73
            // 
            this.label73.AutoSize = true;
            this.label73.BackColor = System.Drawing.SystemColors.Control;
            this.label73.Location = new System.Drawing.Point(232, 108);
            this.label73.Name = "label73";
            this.label73.Size = new System.Drawing.Size(35, 14);
            this.label73.TabIndex = 14;
            this.label73.Text = "公里;";
            // 
            // label74
            // 
            this.label74.AutoSize = true;
            this.label74.BackColor = System.Drawing.SystemColors.Control;
            this.label74.ForeColor = System.Drawing.SystemColors.Highlight;
            this.label74.Location = new System.Drawing.Point(12, 108);
            this.label74.Name = "label74";
            this.label74.Size = new System.Drawing.Size(110, 14);
            this.label74.TabIndex = 12;
            this.label74.Text = "5.木材、木制品类:";
            // 
            // UC_CaiLiaoAndSheBeiGetFee
            // 
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.P00});
            this.Name = "UC_CaiLiaoAndSheBeiGetFee";
            this.Size = new System.Drawing.Size(620, 328);
            this.Load += new System.EventHandler(this.UC_CaiLiaoAndSheBeiGetFee_Load);
            this.P00.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid_Percent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid_DefaultSource)).EndInit();
            this.GB01.ResumeLayout(false);
            this.P01.ResumeLayout(false);
            this.GB02.ResumeLayout(false);
            this.P02.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.NUD03)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUD04)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUD01)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUD02)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUD05)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUD06)).EndInit();
            this.ResumeLayout(false);

		}
        #endregion

        private void UC_CaiLiaoAndSheBeiGetFee_Load(object sender, EventArgs e)
        {

        }
        private void CreateSourceNameColumn()
        {

            // The column maps the 来源ID field but shows the source name, using the lookup set up at
            // the end of this method.
            dataGridTextBoxColumn_SOURName = new DataGridTextBoxCol();
            dataGridTextBoxColumn_SOURName.BrushColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(245)), ((System.Byte)(245)));
            dataGridTextBoxColumn_SOURName.Col = 0;
            dataGridTextBoxColumn_SOURName.Format = "";
            dataGridTextBoxColumn_SOURName.FormatInfo = null;
            dataGridTextBoxColumn_SOURName.HeaderText = "来源名称";
            dataGridTextBoxColumn_SOURName.MappingName = "来源ID";
            dataGridTextBoxColumn_SOURName.NullText = "";
            dataGridTextBoxColumn_SOURName.ReadOnly = true;
            dataGridTextBoxColumn_SOURName.Width = 75;
            
            // Clearing before adding keeps repeated GetData calls from stacking duplicate columns
            // in the grid.
            this.dataGridTableStyle_Percent.GridColumnStyles.Clear();
            this.dataGridTableStyle_Percent.GridColumnStyles.Add(dataGridTextBoxColumn_SOURName);
            this.dataGridTableStyle_Percent.GridColumnStyles.Add(this.dataGridTextBoxColumn_Percent);
            if (m_clsMain.m_bIsProjectData )
            {
                daMaterialFee = new OleDbDataAdapter("Select * From 材料来源表 Where 单项工程ID = " + ProjectID.ToString(),m_clsMain.m_connect );
            }
            else
            {
                daMaterialFee = new OleDbDataAdapter("Select * From 材料来源表 Where 信息ID = " + ProjectID.ToString(),
                    Tool.ConnectionRation);
            }
            dtMaterialFee = new DataTable("TAB");
            daMaterialFee.Fill(dtMaterialFee);
            // In ration mode, an ID with no rows is seeded from the template rows of 信息ID 1. For
            // example, with ProjectID 7 and no rows, every 信息ID 1 row is copied with 信息ID 7, then
            // the table is refilled. Since the table was empty, the second Fill adds no
            // duplicates.
            if (!m_clsMain.m_bIsProjectData && dtMaterialFee.Rows.Count == 0)
            {
                string sqlAdd = string.Format("Insert Into 材料来源表 Select [计税百分比], [来源ID], [目的汇总表], {0} As [信息ID] From 材料来源表 Where 信息ID=1",
                    ProjectID.ToString());
                OleDbCommand cmd = new OleDbCommand(sqlAdd,Tool.ConnectionRation );
                // ExecuteNonQuery needs Tool.ConnectionRation to be open already, unlike Fill,
                // which opens a closed connection itself.
                cmd.ExecuteNonQuery();
                daMaterialFee.Fill(dtMaterialFee);
            }
            // Users can edit existing rows only; rows can't be added or removed through the grid.
            dtMaterialFee.DefaultView.AllowDelete = false;
            dtMaterialFee.DefaultView.AllowNew = false;

            dataGrid_Percent.DataSource = dtMaterialFee.DefaultView;
            
            // Source names are always read through the ration adapter, even when the grid rows
            // come from the project database.
            OleDbDataAdapter daMainMater = Tool.GetRationDataAdapter("Select * From 材料来源名称表");
            dtMainMaterial = new DataTable("TAB");
            daMainMater.Fill(dtMainMaterial);
            dataGridTextBoxColumn_SOURName.SetDisAndSourceValue(dtMainMaterial.DefaultView, "来源名称", "ID");
        }
		
     
		private void RebuildStyle()
		{
			try
			{
				dataGridTextBoxColumn_MName = new DataGridTextBoxCol();
				dataGridTextBoxColumn_MName.BrushColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(245)), ((System.Byte)(245)));
				dataGridTextBoxColumn_MName.Col = 0;
				dataGridTextBoxColumn_MName.Format = "";
				dataGridTextBoxColumn_MName.FormatInfo = null;
				dataGridTextBoxColumn_MName.HeaderText = "材料主类名称";
				dataGridTextBoxColumn_MName.MappingName = "材料主类ID";
				dataGridTextBoxColumn_MName.NullText = "";
				dataGridTextBoxColumn_MName.ReadOnly = true;
				dataGridTextBoxColumn_MName.Width = 75;
				// Rebuilt from scratch on each call, as with the percentage grid.
				this.dataGridTableStyle_Source.GridColumnStyles.Clear();
				this.dataGridTableStyle_Source.GridColumnStyles.Add(dataGridTextBoxColumn_MName);

				// Edits go through a drop-down list, and MaterialSourceChanged is called when the
				// selection changes. That callback has an empty body, so choosing a value triggers
				// nothing extra.
				dataGridTextBoxColumn_SName = new DataGridComboBoxColumn(new ComboValueChanged(MaterialSourceChanged),ComboBoxStyle.DropDownList,null);
				dataGridTextBoxColumn_SName.Format = "";
				dataGridTextBoxColumn_SName.FormatInfo = null;
				dataGridTextBoxColumn_SName.HeaderText = "材料来源";
				dataGridTextBoxColumn_SName.MappingName = "材料来源ID";
				dataGridTextBoxColumn_SName.NullText = "";
				dataGridTextBoxColumn_SName.Width = 75;
				this.dataGridTableStyle_Source.GridColumnStyles.Add(dataGridTextBoxColumn_SName);
				
				daMaterialSource = Tool.GetRationDataAdapter("Select * From 材料来源名称表");
				dtMaterialSource = new DataTable("STATUS");
				daMaterialSource.Fill(dtMaterialSource);
				// The combo stores the source ID in 材料来源ID and displays 来源名称 for it.
				dataGridTextBoxColumn_SName.ColumnComboBox.DataSource = dtMaterialSource.DefaultView;
				dataGridTextBoxColumn_SName.ColumnComboBox.DisplayMember = "来源名称";
				dataGridTextBoxColumn_SName.ColumnComboBox.ValueMember = "ID"; 

				if (m_clsMain.m_bIsProjectData)
				{
					daMaterial = new OleDbDataAdapter("Select 单项工程ID,材料主类ID,材料来源ID From 定额材料缺省来源表 Where 单项工程ID = " + ProjectID.ToString(),
						m_clsMain.m_connect);
				}
				else
				{
					daMaterial = new OleDbDataAdapter("Select 信息ID,材料主类ID,材料来源ID From 定额材料缺省来源表 Where 信息ID = " + ProjectID.ToString(),
						Tool.ConnectionRation);
				}
				dtMaterial = new DataTable("TAB");
				daMaterial.Fill(dtMaterial);
                // Same seeding from the 信息ID 1 template as in CreateSourceNameColumn, applied to
                // the default-source table.
                if (!m_clsMain.m_bIsProjectData && dtMaterial.Rows.Count == 0)
                {
                    string sqlAdd = string.Format("Insert Into 定额材料缺省来源表  Select {0} As 信息ID,材料主类ID,材料来源ID From 定额材料缺省来源表 Where 信息ID=1",
                        ProjectID.ToString());
					OleDbCommand cmd = new OleDbCommand(sqlAdd,Tool.ConnectionRation );
					cmd.ExecuteNonQuery();
					daMaterial.Fill(dtMaterial);
				}
				dtMaterial.DefaultView.AllowDelete = false;
				dtMaterial.DefaultView.AllowNew = false;
				dataGrid_DefaultSource.DataSource = dtMaterial.DefaultView;
				OleDbDataAdapter daMainMater = Tool.GetRationDataAdapter("Select * From 材料主类表");
				dtOtherMaterial = new DataTable("TAB");
				daMainMater.Fill(dtOtherMaterial);
				dataGridTextBoxColumn_MName.SetDisAndSourceValue(dtOtherMaterial.DefaultView, "类别名称", "ID");
			}
			catch(System.Exception exp)
			{
				// An exception partway through skips every later step, so the grid may be left
				// unbound. A message naming the default-source table gets a warning that an older
				// database lacks this table and work can continue; any other error shows its raw
				// text.
				if(exp.Message.IndexOf("定额材料缺省来源表")>=0)
				{
					MessageBox.Show("因为版本升级，老版本中少了一个数据表，但你可以继续执行！\n建议你对此表做升级后再做操作。","提示:",MessageBoxButtons.OK,MessageBoxIcon.Warning);			
				}
				else
				{
					MessageBox.Show(exp.Message);			
				}
			}
		}

		/// <summary>
		/// Both callers pass true, which makes every cell of the given column read-only through
		/// SetEnableValues. With false, the column is left unchanged.
		/// </summary>
		private void SetIndexOfColumn(GARLETORTextBoxColumn column,bool bApplyAll)
		{
			if (bApplyAll == true)
			{
				column.CheckCellEnabled +=new EnableCellEventHandler(SetEnableValues);
			}
		}

		private void SetEnableValues(object sender, DataGridEnableEventArgs e)
		{
			// Disables the cell unconditionally, whatever its row or value.
			e.EnableValue = false;
			
		}
		//材料来源变化后触发
		private void MaterialSourceChanged(int rowChanging,ref object newValue)
		{
		}

		private void dataGrid_DefaultSource_CurrentCellChanged(object sender, System.EventArgs e)
		{
			// Any change of current cell, even just moving without editing, enables Apply and OK
			// on the hosting form. When the control sits on another form, or on none (FindForm
			// returns null), nothing happens.
			System.Windows.Forms.Form FM = this.FindForm();
			if (FM is FeeControlMainFrm)
			{
				(FM as FeeControlMainFrm).buttonApply.Enabled = true;
				(FM as FeeControlMainFrm).buttonOK.Enabled = true;
			}
		}

		private void dataGrid_Percent_CurrentCellChanged(object sender, System.EventArgs e)
		{
			// Same behavior as the default-source grid handler, applied to the percentage grid.
			System.Windows.Forms.Form FM = this.FindForm();
			if (FM is FeeControlMainFrm)
			{
				(FM as FeeControlMainFrm).buttonApply.Enabled = true ;
				(FM as FeeControlMainFrm).buttonOK.Enabled = true;
			}
		}

	}
}
