/*
 * Edits the fee-control settings of the current cost sheet's second table. There is one settings
 * row in dt, bound to the checkboxes and percentage boxes, and a grid of per-fee control rows that
 * DataTable2Reader builds and writes back. GetFromDatabase loads the row, creates the reader and
 * fills the grid. TrySwitchEventHandler then hooks the change handlers, and each handler pushes
 * the edited value into GlobalVariant.g_variantTmp under the current cost-sheet ID and resets the
 * affected formula rows. UpdateDatabase converts percentages to ratios and saves the settings row
 * in a transaction before the reader writes its rows. The Do_* overrides react to settings changed
 * on other pages by reloading library defaults for the fees those settings influence.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Repository;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors;
using brareria.RenveZa;
using brareria.FeeBank;
using brareria.LantaNor;
using LANBERIO;

namespace brareria.VelvaFen {
    /// <summary>
    /// TabControl_Table2Info 的摘要说明。
    /// </summary>
    public class TabControl_Table2Info : panelBaseControl {
        private System.Windows.Forms.CheckBox checkBox_AppendixTable;
        /// <summary>
        /// Currency manager of dt, taken from BindingContext after the bindings are made; its
        /// CurrentChanged event marks the page modified, and CheckEdit ends its pending edit, so it
        /// must be set by GetFromDatabase first.
        /// </summary>
        private System.Windows.Forms.BindingManagerBase bmTable;
        private System.Windows.Forms.CheckBox checkBox_Add1;
        private System.Windows.Forms.CheckBox checkBox_Add2;
        private System.Windows.Forms.TextBox textBox_Add1;
        private System.Windows.Forms.TextBox textBox_Add2;
        /// <summary>
        /// Holds the single settings row (table "TAB2"); it is created once and only cleared on
        /// later loads, and every method that reads it uses Rows[0].
        /// </summary>
        private DataTable dt = null;

        /// <summary>
        /// Filled by GetPreInfo from the shared "施工资质" variable and passed as the key for
        /// labour-fee rates in Set费率Items.
        /// </summary>
        private string m_strConstructLevel;
        /// <summary>
        /// Name of the main project type chosen by GetPreInfo from the classification code's
        /// hundreds; used as the key for domestic auxiliary material rates.
        /// </summary>
        private string m_strProjectType;
        /// <summary>
        /// Four-digit text form of the classification code, used as the key for most surcharge
        /// queries in Set费率Items.
        /// </summary>
        private string m_strProjectCode;
        private bool m_bCJZPG;
        private System.Windows.Forms.Button button_RefreshFee;
        private System.Windows.Forms.Button button_RefreshRemark;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button button_FormulaModify;
        /// <summary>
        /// Its SaveData writes its values into dt.Rows[0]; the refresh buttons, the formula dialog
        /// and UpdateDatabase call it first so the settings row is current.
        /// </summary>
        private ApplianceTable applianceTable1;
        /// <summary>
        /// Percentage entry boxes; their handlers read Value and divide by 100 before storing the
        /// ratio in the shared variables.
        /// </summary>
        private NumTextBox textBox_WinterAdapter;
        private NumTextBox textBox_BuilderAdapter;
        private System.Windows.Forms.CheckBox checkBox_Winter;
        private System.Windows.Forms.CheckBox checkBox_Disturb;
        private NumTextBox textBox_SpecialAdapter;
        private System.Windows.Forms.CheckBox checkBox_Special;
        private NumTextBox textBox_DisturbAdapter;
        private System.Windows.Forms.CheckBox checkBox_Night;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox checkBox_PGMoveBonus;
        private NumTextBox textBox_PGMoveBonus;
        private System.Windows.Forms.Label label5;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn col序号;
        private DevExpress.XtraGrid.Columns.GridColumn col费用名称;
        private DevExpress.XtraGrid.Columns.GridColumn col控制类型;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox控制类型;
        private DevExpress.XtraGrid.Columns.GridColumn col控制数值;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn col相关费率;
        private DevExpress.XtraGrid.Columns.GridColumn col计算依据说明;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox相关费率;
        /// <summary>
        /// Project class name ("一类工程" to "四类工程") set by GetPreInfo and used only as the key for
        /// planned-profit rates.
        /// </summary>
        private string m_strProjectLevel;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit控制数值;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Grid data source returned by reader.GetControlTable; ReCreateGridTable replaces it with
        /// a fresh table, so no reference to the old table should be kept.
        /// </summary>
        private DataTable dtControl = null;
        /// <summary>
        /// Created anew on every GetFromDatabase for the current cost sheet; it supplies default
        /// rates and descriptions and receives row edits through SaveDataToRow.
        /// </summary>
        private DataTable2Reader reader = null;
        /// <summary>
        /// Sets up the designer controls, then the page caption, tree tag, control-type list and
        /// the grid's read-only cell style.
        /// </summary>
        public TabControl_Table2Info()
        :base(){
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            this.Text = "表二取费控制信息";
            // The same TREEITEMDATA value is passed to FormulaExpertDlg everywhere in this class,
            // so default formulas are looked up for this page.
            this.Tag = TREEITEMDATA.TT_2CONTROLINFO;
            // Fills the control-type combo; the items are integer IDs, and the draw and format
            // handlers turn them into text via Utility.控制类型表.
            Utility.Fill控制类型(this.repositoryItemComboBox控制类型);
            // The 序号 and 费用名称 columns share one style whose background is the read-only colour,
            // and CustomDrawCell reuses that colour for cells that cannot be edited.
            this.col序号.StyleName = this.col费用名称.StyleName = "自定义";
            // The style object is registered with the grid first and its BackColor is set on that
            // same object afterwards.
            DevExpress.Utils.ViewStyle vs = new DevExpress.Utils.ViewStyle();
            this.gridControl1.Styles.Add(this.col序号.StyleName, vs);
            vs.BackColor = Utility.m_corlorReadOnlyBK;
            // The header style is changed only if the grid already has a "HeaderPanel" style;
            // otherwise the default header look stays.
            if (this.gridControl1.Styles.Contains("HeaderPanel"))
            {
                vs = this.gridControl1.Styles["HeaderPanel"];
                vs.HAlignment = HorzAlignment.Center;
                vs.Font = new Font("宋体", 9, FontStyle.Bold);
            }
            // Help topic key for this page.
            this.HelpString = "4-3";
        }
        /// <summary>
        /// Fee-library ID used by every GetDefaultFee and FeeBankQuery call; it stays -1 until
        /// GetFeeLibID runs at the start of GetFromDatabase.
        /// </summary>
        private int m_nFeeID = -1;
        /// <summary>
        /// Reads the fee-library ID for the current cost sheet; the grid's rate lists and default
        /// rates are all queried with it.
        /// </summary>
        private bool GetFeeLibID()
        {
            // Reads the ID from the shared variables of the current cost sheet; the method returns
            // true whatever value comes back.
            m_nFeeID = GlobalVariant.g_variantTmp.GetIntValue("费率库ID", GlobalVariant.m_nCurrentSPID);
            return true;
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing){
            // Managed cleanup happens only when called with true; the FocusedRowChanged handler is
            // detached before the grid is disposed.
            if( disposing )
            {
                this.gridView1.FocusedRowChanged -= new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridView1_FocusedRowChanged);
                this.gridControl1.Dispose();
                if(components != null){
                    components.Dispose();
                }
            }
            // The base class disposes its own resources last, after the grid and components are
            // gone.
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.checkBox_AppendixTable = new System.Windows.Forms.CheckBox();
            this.checkBox_Add1 = new System.Windows.Forms.CheckBox();
            this.checkBox_Add2 = new System.Windows.Forms.CheckBox();
            this.textBox_Add1 = new System.Windows.Forms.TextBox();
            this.textBox_Add2 = new System.Windows.Forms.TextBox();
            this.button_RefreshFee = new System.Windows.Forms.Button();
            this.button_RefreshRemark = new System.Windows.Forms.Button();
            this.textBox_WinterAdapter = new brareria.NumTextBox();
            this.textBox_BuilderAdapter = new brareria.NumTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.button_FormulaModify = new System.Windows.Forms.Button();
            this.applianceTable1 = new ApplianceTable();
            this.checkBox_Winter = new System.Windows.Forms.CheckBox();
            this.checkBox_Disturb = new System.Windows.Forms.CheckBox();
            this.textBox_SpecialAdapter = new brareria.NumTextBox();
            this.checkBox_Special = new System.Windows.Forms.CheckBox();
            this.textBox_DisturbAdapter = new brareria.NumTextBox();
            this.checkBox_Night = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.checkBox_PGMoveBonus = new System.Windows.Forms.CheckBox();
            this.textBox_PGMoveBonus = new brareria.NumTextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.col序号 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col费用名称 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col控制类型 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemComboBox控制类型 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.col控制数值 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTextEdit控制数值 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.col相关费率 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemComboBox相关费率 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.col计算依据说明 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox控制类型)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit控制数值)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox相关费率)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            this.SuspendLayout();
            // 
            // checkBox_AppendixTable
            // 
            this.checkBox_AppendixTable.Location = new System.Drawing.Point(574, 142);
            this.checkBox_AppendixTable.Name = "checkBox_AppendixTable";
            this.checkBox_AppendixTable.Size = new System.Drawing.Size(156, 24);
            this.checkBox_AppendixTable.TabIndex = 23;
            this.checkBox_AppendixTable.Text = "附表主材取税金";
            this.checkBox_AppendixTable.Visible = false;
            // 
            // checkBox_Add1
            // 
            this.checkBox_Add1.Location = new System.Drawing.Point(0, 132);
            this.checkBox_Add1.Name = "checkBox_Add1";
            this.checkBox_Add1.Size = new System.Drawing.Size(88, 24);
            this.checkBox_Add1.TabIndex = 16;
            this.checkBox_Add1.Text = "增项一名称";
            // 
            // checkBox_Add2
            // 
            this.checkBox_Add2.Location = new System.Drawing.Point(184, 132);
            this.checkBox_Add2.Name = "checkBox_Add2";
            this.checkBox_Add2.Size = new System.Drawing.Size(88, 20);
            this.checkBox_Add2.TabIndex = 18;
            this.checkBox_Add2.Text = "增项二名称";
            // 
            // textBox_Add1
            // 
            this.textBox_Add1.Location = new System.Drawing.Point(88, 132);
            this.textBox_Add1.Name = "textBox_Add1";
            this.textBox_Add1.Size = new System.Drawing.Size(74, 21);
            this.textBox_Add1.TabIndex = 17;
            this.textBox_Add1.Text = "";
            // 
            // textBox_Add2
            // 
            this.textBox_Add2.Location = new System.Drawing.Point(272, 132);
            this.textBox_Add2.Name = "textBox_Add2";
            this.textBox_Add2.Size = new System.Drawing.Size(76, 21);
            this.textBox_Add2.TabIndex = 19;
            this.textBox_Add2.Text = "";
            // 
            // button_RefreshFee
            // 
            this.button_RefreshFee.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button_RefreshFee.Location = new System.Drawing.Point(376, 132);
            this.button_RefreshFee.Name = "button_RefreshFee";
            this.button_RefreshFee.Size = new System.Drawing.Size(70, 23);
            this.button_RefreshFee.TabIndex = 20;
            this.button_RefreshFee.Text = "刷新费率";
            this.button_RefreshFee.Click += new System.EventHandler(this.button_RefreshFee_Click);
            // 
            // button_RefreshRemark
            // 
            this.button_RefreshRemark.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button_RefreshRemark.Location = new System.Drawing.Point(458, 132);
            this.button_RefreshRemark.Name = "button_RefreshRemark";
            this.button_RefreshRemark.Size = new System.Drawing.Size(70, 23);
            this.button_RefreshRemark.TabIndex = 21;
            this.button_RefreshRemark.Text = "刷新备注";
            this.button_RefreshRemark.Click += new System.EventHandler(this.button_RefreshRemark_Click);
            // 
            // textBox_WinterAdapter
            // 
            this.textBox_WinterAdapter.Location = new System.Drawing.Point(214, 4);
            this.textBox_WinterAdapter.Name = "textBox_WinterAdapter";
            this.textBox_WinterAdapter.Size = new System.Drawing.Size(64, 21);
            this.textBox_WinterAdapter.TabIndex = 1;
            // 
            // textBox_BuilderAdapter
            // 
            this.textBox_BuilderAdapter.Location = new System.Drawing.Point(214, 28);
            this.textBox_BuilderAdapter.Name = "textBox_BuilderAdapter";
            this.textBox_BuilderAdapter.Size = new System.Drawing.Size(64, 21);
            this.textBox_BuilderAdapter.TabIndex = 4;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(280, 30);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(16, 18);
            this.label3.TabIndex = 5;
            this.label3.Text = "%";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(280, 6);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(16, 18);
            this.label4.TabIndex = 2;
            this.label4.Text = "%";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // button_FormulaModify
            // 
            this.button_FormulaModify.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button_FormulaModify.Location = new System.Drawing.Point(536, 132);
            this.button_FormulaModify.Name = "button_FormulaModify";
            this.button_FormulaModify.Size = new System.Drawing.Size(120, 22);
            this.button_FormulaModify.TabIndex = 22;
            this.button_FormulaModify.Text = "计算公式修改专家";
            // 
            // applianceTable1
            // 
            this.applianceTable1.Location = new System.Drawing.Point(302, 0);
            this.applianceTable1.Name = "applianceTable1";
            this.applianceTable1.Size = new System.Drawing.Size(370, 122);
            this.applianceTable1.TabIndex = 15;
            // 
            // checkBox_Winter
            // 
            this.checkBox_Winter.Location = new System.Drawing.Point(6, 6);
            this.checkBox_Winter.Name = "checkBox_Winter";
            this.checkBox_Winter.Size = new System.Drawing.Size(196, 20);
            this.checkBox_Winter.TabIndex = 0;
            this.checkBox_Winter.Text = "计取冬雨季施工增加费工日比例";
            // 
            // checkBox_Disturb
            // 
            this.checkBox_Disturb.Location = new System.Drawing.Point(6, 52);
            this.checkBox_Disturb.Name = "checkBox_Disturb";
            this.checkBox_Disturb.Size = new System.Drawing.Size(210, 22);
            this.checkBox_Disturb.TabIndex = 6;
            this.checkBox_Disturb.Text = "计取工程干扰费工日占总工日比例";
            // 
            // textBox_SpecialAdapter
            // 
            this.textBox_SpecialAdapter.Location = new System.Drawing.Point(214, 76);
            this.textBox_SpecialAdapter.Name = "textBox_SpecialAdapter";
            this.textBox_SpecialAdapter.Size = new System.Drawing.Size(64, 21);
            this.textBox_SpecialAdapter.TabIndex = 10;
            // 
            // checkBox_Special
            // 
            this.checkBox_Special.Location = new System.Drawing.Point(6, 76);
            this.checkBox_Special.Name = "checkBox_Special";
            this.checkBox_Special.Size = new System.Drawing.Size(210, 22);
            this.checkBox_Special.TabIndex = 9;
            this.checkBox_Special.Text = "计取特殊地区施工增加费工日比例";
            // 
            // textBox_DisturbAdapter
            // 
            this.textBox_DisturbAdapter.Location = new System.Drawing.Point(214, 52);
            this.textBox_DisturbAdapter.Name = "textBox_DisturbAdapter";
            this.textBox_DisturbAdapter.Size = new System.Drawing.Size(64, 21);
            this.textBox_DisturbAdapter.TabIndex = 7;
            // 
            // checkBox_Night
            // 
            this.checkBox_Night.Location = new System.Drawing.Point(6, 28);
            this.checkBox_Night.Name = "checkBox_Night";
            this.checkBox_Night.Size = new System.Drawing.Size(210, 20);
            this.checkBox_Night.TabIndex = 3;
            this.checkBox_Night.Text = "计取夜间施工费工日占总工日比例";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(280, 54);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(16, 18);
            this.label1.TabIndex = 8;
            this.label1.Text = "%";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(280, 78);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(16, 18);
            this.label2.TabIndex = 11;
            this.label2.Text = "%";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // checkBox_PGMoveBonus
            // 
            this.checkBox_PGMoveBonus.Location = new System.Drawing.Point(6, 100);
            this.checkBox_PGMoveBonus.Name = "checkBox_PGMoveBonus";
            this.checkBox_PGMoveBonus.Size = new System.Drawing.Size(190, 22);
            this.checkBox_PGMoveBonus.TabIndex = 12;
            this.checkBox_PGMoveBonus.Text = "计取普工流动施工津贴比例:";
            // 
            // textBox_PGMoveBonus
            // 
            this.textBox_PGMoveBonus.Location = new System.Drawing.Point(214, 100);
            this.textBox_PGMoveBonus.Name = "textBox_PGMoveBonus";
            this.textBox_PGMoveBonus.Size = new System.Drawing.Size(64, 21);
            this.textBox_PGMoveBonus.TabIndex = 13;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(280, 102);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(16, 18);
            this.label5.TabIndex = 14;
            this.label5.Text = "%";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // gridControl1
            // 
            this.gridControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.gridControl1.Location = new System.Drawing.Point(6, 162);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemComboBox控制类型,
            this.repositoryItemTextEdit1,
            this.repositoryItemComboBox相关费率,
            this.repositoryItemTextEdit控制数值});
            this.gridControl1.Size = new System.Drawing.Size(662, 324);
            this.gridControl1.Styles.AddReplace("ColumnFilterButtonActive", new DevExpress.Utils.ViewStyleEx("ColumnFilterButtonActive", "Grid", System.Drawing.SystemColors.Control, System.Drawing.Color.Blue, System.Drawing.SystemColors.ControlLightLight, System.Drawing.Drawing2D.LinearGradientMode.Horizontal));
            this.gridControl1.TabIndex = 25;
            this.gridControl1.Text = "gridControl1";
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.col序号,
            this.col费用名称,
            this.col控制类型,
            this.col控制数值,
            this.col相关费率,
            this.col计算依据说明});
            this.gridView1.FixedLineWidth = 1;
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
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridView1_CellValueChanged);
            this.gridView1.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridView1_CustomDrawCell);
            this.gridView1.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridView1_FocusedRowChanged);
            // 
            // col序号
            // 
            this.col序号.Caption = "序号";
            this.col序号.FieldName = "序号";
            this.col序号.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
            this.col序号.Name = "col序号";
            this.col序号.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(864));
            this.col序号.VisibleIndex = 0;
            this.col序号.Width = 50;
            // 
            // col费用名称
            // 
            this.col费用名称.Caption = "费用名称";
            this.col费用名称.FieldName = "费用名称";
            this.col费用名称.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
            this.col费用名称.Name = "col费用名称";
            this.col费用名称.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(808));
            this.col费用名称.VisibleIndex = 1;
            this.col费用名称.Width = 125;
            // 
            // col控制类型
            // 
            this.col控制类型.Caption = "控制类型";
            this.col控制类型.ColumnEdit = this.repositoryItemComboBox控制类型;
            this.col控制类型.FieldName = "控制类型";
            this.col控制类型.Name = "col控制类型";
            this.col控制类型.VisibleIndex = 2;
            this.col控制类型.Width = 70;
            // 
            // repositoryItemComboBox控制类型
            // 
            this.repositoryItemComboBox控制类型.AutoHeight = false;
            this.repositoryItemComboBox控制类型.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBox控制类型.Name = "repositoryItemComboBox控制类型";
            this.repositoryItemComboBox控制类型.PrePopupWidth = 0;
            this.repositoryItemComboBox控制类型.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.repositoryItemComboBox控制类型.SelectedValueChanged += new System.EventHandler(this.repositoryItemComboBox控制类型_SelectedValueChanged);
            this.repositoryItemComboBox控制类型.DropDownCustomDrawItem += new DevExpress.XtraEditors.ListBoxDrawItemEventHandler(this.repositoryItemComboBox控制类型_DropDownCustomDrawItem);
            this.repositoryItemComboBox控制类型.FormatEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(this.repositoryItemComboBox控制类型_FormatEditValue);
            // 
            // col控制数值
            // 
            this.col控制数值.Caption = "控制数值";
            this.col控制数值.ColumnEdit = this.repositoryItemTextEdit控制数值;
            this.col控制数值.FieldName = "费率值";
            this.col控制数值.Name = "col控制数值";
            this.col控制数值.VisibleIndex = 3;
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
            this.col相关费率.FieldName = "相关费率";
            this.col相关费率.Name = "col相关费率";
            this.col相关费率.VisibleIndex = 4;
            this.col相关费率.Width = 65;
            // 
            // repositoryItemComboBox相关费率
            // 
            this.repositoryItemComboBox相关费率.AutoHeight = false;
            this.repositoryItemComboBox相关费率.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBox相关费率.DisplayFormat.FormatString = "G0";
            this.repositoryItemComboBox相关费率.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.repositoryItemComboBox相关费率.DropDownRows = 20;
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
            // col计算依据说明
            // 
            this.col计算依据说明.Caption = "计算依据说明";
            this.col计算依据说明.ColumnEdit = this.repositoryItemTextEdit1;
            this.col计算依据说明.FieldName = "依据和计算方法";
            this.col计算依据说明.Name = "col计算依据说明";
            this.col计算依据说明.VisibleIndex = 5;
            this.col计算依据说明.Width = 150;
            // 
            // repositoryItemTextEdit1
            // 
            this.repositoryItemTextEdit1.AutoHeight = false;
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // TabControl_Table2Info
            // 
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.gridControl1,
            this.label5,
            this.textBox_PGMoveBonus,
            this.checkBox_PGMoveBonus,
            this.textBox_SpecialAdapter,
            this.textBox_DisturbAdapter,
            this.textBox_BuilderAdapter,
            this.checkBox_Special,
            this.checkBox_Night,
            this.label1,
            this.label2,
            this.checkBox_Disturb,
            this.textBox_WinterAdapter,
            this.checkBox_Winter,
            this.applianceTable1,
            this.button_FormulaModify,
            this.label4,
            this.label3,
            this.button_RefreshRemark,
            this.button_RefreshFee,
            this.textBox_Add2,
            this.textBox_Add1,
            this.checkBox_Add2,
            this.checkBox_Add1,
            this.checkBox_AppendixTable});
            this.Name = "TabControl_Table2Info";
            this.Size = new System.Drawing.Size(676, 492);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox控制类型)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit控制数值)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox相关费率)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Loads the settings row, binds it to the controls and builds the control grid; it returns
        /// false when the row is missing or the reader fails, and true once all shared variables
        /// are set.
        /// </summary>
        public override bool GetFromDatabase(){
            // A new reader is made on every load so it picks up the cost sheet that is current
            // now.
            reader = new DataTable2Reader(GlobalVariant.m_nCurrentSPID, GlobalVariant.g_variantTmp);

            // The fee-library ID must be known before any default rates are requested from the
            // reader.
            GetFeeLibID();

            // Reusing the same table keeps earlier references to dt valid; Clear drops the
            // previous sheet's row before Fill adds the new one.
            if(dt != null)
                dt.Clear();
            else dt = new DataTable("TAB2");

            // The settings row is keyed by the cost-sheet ID on SP pages and by an info ID on
            // other pages, and it comes from the project database or the ration database to match.
            // UpdateDatabase picks the same key.
            if(GlobalVariant.g_bSPPage) {
                // Besides each stored ratio the query returns the ratio times 100 under a shorter
                // name; those percentage columns are what the text boxes bind to, for example a
                // ratio of 0.15 shows as 15.
                NorvaNia.Tool.GetProjectDataAdapter(string.Format("Select 单项工程ID,附表主材取税金,有增项一,有增项二,增项一名称,增项二名称,工程干扰费调整系数,夜间施工增加费调整系数,夜间施工增加费调整系数 * 100.0 as 夜间施工增加费调整,工程干扰费调整系数*100.0 as 工程干扰费调整, 计费标准A数量,计费标准B数量,计费标准C数量,计费标准D数量,计费标准E数量,计费标准A费率,计费标准B费率,计费标准C费率,计费标准D费率,计费标准E费率,工程干扰费控制,夜间施工增加费控制,特殊地区施工增加费控制,冬雨季施工增加费控制,普工流动施工津贴控制,普工流动施工津贴调整系数,普工流动施工津贴调整系数 * 100.0 as 普工流动施工津贴调整,特殊地区施工增加费调整系数,冬雨季施工增加费调整系数,冬雨季施工增加费调整系数 *100.0 as 冬雨季施工增加费调整,特殊地区施工增加费调整系数 * 100.0 as 特殊地区施工增加费调整 From 单项工程表二控制信息表 Where 单项工程ID = {0}", GlobalVariant.m_nCurrentSPID)).Fill(dt);
            }
            else{
                // Same column list as the SP branch, but the key is 信息ID from GetTabID and the
                // adapter reads the ration database.
                NorvaNia.Tool.GetRationDataAdapter(string.Format("Select 信息ID,附表主材取税金,有增项一,有增项二,增项一名称,增项二名称,工程干扰费调整系数,夜间施工增加费调整系数,夜间施工增加费调整系数 * 100.0 as 夜间施工增加费调整,工程干扰费调整系数*100.0 as 工程干扰费调整, 计费标准A数量,计费标准B数量,计费标准C数量,计费标准D数量,计费标准E数量,计费标准A费率,计费标准B费率,计费标准C费率,计费标准D费率,计费标准E费率,工程干扰费控制,夜间施工增加费控制,特殊地区施工增加费控制,冬雨季施工增加费控制,普工流动施工津贴控制,普工流动施工津贴调整系数,普工流动施工津贴调整系数 * 100.0 as 普工流动施工津贴调整,特殊地区施工增加费调整系数,冬雨季施工增加费调整系数,冬雨季施工增加费调整系数 *100.0 as 冬雨季施工增加费调整,特殊地区施工增加费调整系数 * 100.0 as 特殊地区施工增加费调整 From 单项工程表二控制信息表 Where 信息ID = {0}", GetTabID("单项工程表二控制信息表"))).Fill(dt);
            }
            // With no settings row there is nothing to bind, and every later step reads
            // dt.Rows[0].
            if(dt.Rows.Count == 0) return false;

            // All old bindings are removed first, because adding a second binding for the same
            // property of a control raises an exception on reload.
            this.checkBox_AppendixTable.DataBindings.Clear();
            this.checkBox_Add1.DataBindings.Clear();
            this.checkBox_Add2.DataBindings.Clear();
            this.textBox_Add1.DataBindings.Clear();
            this.textBox_Add2.DataBindings.Clear();
            this.textBox_BuilderAdapter.DataBindings.Clear();
            this.textBox_DisturbAdapter.DataBindings.Clear();
            this.textBox_SpecialAdapter.DataBindings.Clear();
            this.textBox_WinterAdapter.DataBindings.Clear();
            this.textBox_PGMoveBonus.DataBindings.Clear();
            this.checkBox_Disturb.DataBindings.Clear();
            this.checkBox_Night.DataBindings.Clear();
            this.checkBox_Special.DataBindings.Clear();
            this.checkBox_Winter.DataBindings.Clear();
            this.checkBox_PGMoveBonus.DataBindings.Clear();
            // Each checkbox binds its Checked property to a boolean control column of the single
            // row.
            this.checkBox_Add1.DataBindings.Add("Checked", dt, "有增项一");
            this.checkBox_Add2.DataBindings.Add("Checked", dt, "有增项二");
            this.checkBox_Disturb.DataBindings.Add("Checked", dt, "工程干扰费控制");
            this.checkBox_Night.DataBindings.Add("Checked", dt, "夜间施工增加费控制");
            this.checkBox_Special.DataBindings.Add("Checked", dt, "特殊地区施工增加费控制");
            this.checkBox_Winter.DataBindings.Add("Checked", dt, "冬雨季施工增加费控制");
            this.checkBox_PGMoveBonus.DataBindings.Add("Checked", dt, "普工流动施工津贴控制");

            this.textBox_Add1.DataBindings.Add("Text", dt, "增项一名称");
            this.textBox_Add2.DataBindings.Add("Text", dt, "增项二名称");
            // This checkbox is hidden in the designer but still bound, so its column is loaded and
            // saved with the rest of the row.
            this.checkBox_AppendixTable.DataBindings.Add("Checked", dt, "附表主材取税金");
            // The night-work checkbox pairs with textBox_BuilderAdapter, which edits the
            // night-work surcharge percentage.
            this.textBox_BuilderAdapter.DataBindings.Add("Text", dt, "夜间施工增加费调整");
            this.textBox_DisturbAdapter.DataBindings.Add("Text", dt, "工程干扰费调整");
            this.textBox_SpecialAdapter.DataBindings.Add("Text", dt, "特殊地区施工增加费调整");
            this.textBox_WinterAdapter.DataBindings.Add("Text", dt, "冬雨季施工增加费调整");
            this.textBox_PGMoveBonus.DataBindings.Add("Text", dt, "普工流动施工津贴调整");

            // Position 0 makes the one settings row current for all the simple bindings.
            this.bmTable = this.BindingContext[dt];
            this.bmTable.Position = 0;

            // Each ratio box is editable only while its own control flag is set, which matches
            // what the checkbox handlers do after loading.
            this.textBox_BuilderAdapter.Enabled =
                Convert.ToBoolean(dt.Rows[0]["夜间施工增加费控制"]);
            this.textBox_DisturbAdapter.Enabled =
                Convert.ToBoolean(dt.Rows[0]["工程干扰费控制"]);
            this.textBox_SpecialAdapter.Enabled =
                Convert.ToBoolean(dt.Rows[0]["特殊地区施工增加费控制"]);
            this.textBox_WinterAdapter.Enabled =
                Convert.ToBoolean(dt.Rows[0]["冬雨季施工增加费控制"]);
            this.textBox_PGMoveBonus.Enabled =
                Convert.ToBoolean(dt.Rows[0]["普工流动施工津贴控制"]);
            // The checked states are also set directly from the row so the dependent Enabled
            // values below see them immediately.
            this.checkBox_Add1.Checked = Convert.ToBoolean(dt.Rows[0]["有增项一"]);
            this.checkBox_Add2.Checked = Convert.ToBoolean(dt.Rows[0]["有增项二"]);

            // The second extra item depends on the first: it can be ticked only when the first is
            // ticked, and its name box is enabled only when both are.
            this.textBox_Add1.Enabled = this.checkBox_Add1.Checked;
            this.checkBox_Add2.Enabled = this.checkBox_Add1.Checked;
            this.textBox_Add2.Enabled = this.checkBox_Add1.Checked&&this.checkBox_Add2.Checked;

            // Level, class and code strings are filled before the grid is built, since the rate
            // lists depend on them.
            GetPreInfo();

            // The control table below must come from the reader, so the reader has to load and
            // number its rows first.
            if(!reader.ReadData(2)) return false;
            if(!reader.GenerateIndexNO()) return false;

            // The extra-item flags and names are published to the shared variables before
            // GetControlTable is called.
            GlobalVariant.g_variantTmp.Add("有增项二", dt.Rows[0]["有增项二"], DataType.DT_BOOL, GlobalVariant.m_nCurrentSPID);
            GlobalVariant.g_variantTmp.Add("有增项一", dt.Rows[0]["有增项一"], DataType.DT_BOOL, GlobalVariant.m_nCurrentSPID);
            GlobalVariant.g_variantTmp.Add("增项一名称", dt.Rows[0]["增项一名称"], DataType.DT_STRING, GlobalVariant.m_nCurrentSPID);
            GlobalVariant.g_variantTmp.Add("增项二名称", dt.Rows[0]["增项二名称"], DataType.DT_STRING, GlobalVariant.m_nCurrentSPID);

            // The grid shows the reader's control table; changes made by the reader through
            // SaveDataToRow and ChangeLinkedInfo affect this table.
            dtControl = reader.GetControlTable("TABCONTROL");
            this.gridControl1.DataSource = dtControl;
            // Loading counts as unmodified; everything after this point touches only shared
            // variables, not the bound row.
            this.bModified = false;

            // Names of the shared decimal variables that are given a value of 0 for this cost
            // sheet on every load.
            string[] avariant = new string[]{
                                                "工程点交场地清理费",
                                                "辅助材料费国内材料",
                                                "辅助材料费国外材料",
                                                "生产工具用具使用费技工",
                                                "生产工具用具使用费普工",
                                                "工程车辆使用费技工",
                                                "工程车辆使用费普工",
                                                "工程车辆使用费成建制普工",
                                                "流动施工津贴技工",
                                                "流动施工津贴普工",
                                                "流动施工津贴成建制普工",
                                                "人工费差价技工",
                                                "人工费差价普工",
                                                "临时设施费技工",
                                                "临时设施费普工",
                                                "临时设施费成建制普工",
                                                "现场管理费技工",
                                                "现场管理费普工",
                                                "现场管理费成建制普工"
                                        };
            // These shared variables are reset to 0 for the current cost sheet on every load and
            // are filled again later from the control rows.
            foreach(string str in avariant) {
                GlobalVariant.g_variantTmp.Add(str, 0, DataType.DT_DECIMAL, GlobalVariant.m_nCurrentSPID);
            }

            // Returning true signals that the row, bindings, grid and shared variables are all
            // ready.
            return true;
        }

        /// <summary>
        /// Copies the stored ratios, not the percentage columns, together with the flags, names and
        /// billing-standard quantities and rates into the shared variables of the current cost
        /// sheet; dt must already hold the loaded row.
        /// </summary>
        public override bool GetTmpVariantList(){
            int nSPID = GlobalVariant.m_nCurrentSPID;
            // Puts the current value of every setting into the shared variables, so a formula
            // evaluated elsewhere sees the settings of this cost sheet.
            DataRow dr = dt.Rows[0];
            GlobalVariant.g_variantTmp.Add("附表主材取税金", dr["附表主材取税金"], DataType.DT_BOOL, nSPID);
            GlobalVariant.g_variantTmp.Add("有增项二", dr["有增项二"], DataType.DT_BOOL, nSPID);
            GlobalVariant.g_variantTmp.Add("有增项一", dr["有增项一"], DataType.DT_BOOL, nSPID);
            GlobalVariant.g_variantTmp.Add("增项一名称", dr["增项一名称"], DataType.DT_STRING, nSPID);
            GlobalVariant.g_variantTmp.Add("增项二名称", dr["增项二名称"], DataType.DT_STRING, nSPID);
            GlobalVariant.g_variantTmp.Add("工程干扰费调整系数", dr["工程干扰费调整系数"], DataType.DT_DECIMAL, nSPID);
            GlobalVariant.g_variantTmp.Add("夜间施工增加费调整系数", dr["夜间施工增加费调整系数"], DataType.DT_DECIMAL, nSPID);
            GlobalVariant.g_variantTmp.Add("特殊地区施工增加费调整系数", dr["特殊地区施工增加费调整系数"], DataType.DT_DECIMAL, nSPID);
            GlobalVariant.g_variantTmp.Add("冬雨季施工增加费调整系数", dr["冬雨季施工增加费调整系数"], DataType.DT_DECIMAL, nSPID);
            GlobalVariant.g_variantTmp.Add("计费标准A数量", dr["计费标准A数量"], DataType.DT_DECIMAL, nSPID);
            GlobalVariant.g_variantTmp.Add("计费标准B数量", dr["计费标准B数量"], DataType.DT_DECIMAL, nSPID);
            GlobalVariant.g_variantTmp.Add("计费标准C数量", dr["计费标准C数量"], DataType.DT_DECIMAL, nSPID);
            GlobalVariant.g_variantTmp.Add("计费标准D数量", dr["计费标准D数量"], DataType.DT_DECIMAL, nSPID);
            GlobalVariant.g_variantTmp.Add("计费标准E数量", dr["计费标准E数量"], DataType.DT_DECIMAL, nSPID);
            GlobalVariant.g_variantTmp.Add("计费标准A费率", dr["计费标准A费率"], DataType.DT_DECIMAL, nSPID);
            GlobalVariant.g_variantTmp.Add("计费标准B费率", dr["计费标准B费率"], DataType.DT_DECIMAL, nSPID);
            GlobalVariant.g_variantTmp.Add("计费标准C费率", dr["计费标准C费率"], DataType.DT_DECIMAL, nSPID);
            GlobalVariant.g_variantTmp.Add("计费标准D费率", dr["计费标准D费率"], DataType.DT_DECIMAL, nSPID);
            GlobalVariant.g_variantTmp.Add("计费标准E费率", dr["计费标准E费率"], DataType.DT_DECIMAL, nSPID);
            GlobalVariant.g_variantTmp.Add("工程干扰费控制", dr["工程干扰费控制"], DataType.DT_BOOL, nSPID);
            GlobalVariant.g_variantTmp.Add("夜间施工增加费控制", dr["夜间施工增加费控制"], DataType.DT_BOOL, nSPID);
            GlobalVariant.g_variantTmp.Add("特殊地区施工增加费控制", dr["特殊地区施工增加费控制"], DataType.DT_BOOL, nSPID);
            GlobalVariant.g_variantTmp.Add("冬雨季施工增加费控制", dr["冬雨季施工增加费控制"], DataType.DT_BOOL, nSPID);
            GlobalVariant.g_variantTmp.Add("普工流动施工津贴调整系数", dr["普工流动施工津贴调整系数"], DataType.DT_DECIMAL, nSPID);
            GlobalVariant.g_variantTmp.Add("普工流动施工津贴控制", dr["普工流动施工津贴控制"], DataType.DT_BOOL, nSPID);

            // The appliance table is initialised only after the shared variables above are set.
            this.applianceTable1.Initial();
            
            return true;
        }

        /// <summary>
        /// With bAdd false it detaches every change handler and with true it reattaches them; any
        /// exception, such as bmTable not being set yet, is swallowed, so a partial attach or
        /// detach passes silently.
        /// </summary>
        public override void TrySwitchEventHandler(bool bAdd){
            try{
                if(!bAdd){
                    this.checkBox_Add1.CheckedChanged -= new System.EventHandler(this.checkBox_Add1_CheckedChanged);
                    this.checkBox_Add2.CheckedChanged -= new System.EventHandler(this.checkBox_Add2_CheckedChanged);
                    this.checkBox_Winter.CheckedChanged -= new System.EventHandler(this.checkBox_Winter_CheckedChanged);
                    this.checkBox_Night.CheckedChanged -= new System.EventHandler(this.checkBox_Night_CheckedChanged);
                    this.checkBox_Disturb.CheckedChanged -= new System.EventHandler(this.checkBox_Disturb_CheckedChanged);
                    this.checkBox_Special.CheckedChanged -= new System.EventHandler(this.checkBox_Special_CheckedChanged);
                    this.checkBox_PGMoveBonus.CheckedChanged -= new System.EventHandler(this.checkBox_PGMoveBonus_CheckedChanged);
                    this.button_FormulaModify.Click -= new System.EventHandler(this.button_FormulaModify_Click);
                    this.textBox_BuilderAdapter.TextChanged -= new System.EventHandler(this.textBox_BuilderAdapter_TextChanged);
                    this.checkBox_AppendixTable.CheckedChanged -= new System.EventHandler(this.checkBox_AppendixTable_CheckedChanged);
                    this.textBox_Add1.TextChanged -= new System.EventHandler(this.textBox_Add1_TextChanged);
                    this.textBox_Add2.TextChanged -= new System.EventHandler(this.textBox_Add2_TextChanged);
                    this.textBox_DisturbAdapter.TextChanged -= new System.EventHandler(this.textBox_DisturbAdapter_TextChanged);
                    this.textBox_PGMoveBonus.TextChanged -= new System.EventHandler(this.textBox_PGMoveBonus_TextChanged);
                    this.textBox_SpecialAdapter.TextChanged -= new System.EventHandler(this.textBox_SpecialAdapter_TextChanged);
                    this.textBox_WinterAdapter.TextChanged -= new System.EventHandler(this.textBox_WinterAdapter_TextChanged);
                    // Handlers are added and removed together so loading data through the bindings
                    // does not mark the page as modified or write variables back.
                    this.bmTable.CurrentChanged -= new EventHandler(CurrentChanged);
                }
                else {
                    this.checkBox_Add1.CheckedChanged += new System.EventHandler(this.checkBox_Add1_CheckedChanged);
                    this.checkBox_Add2.CheckedChanged += new System.EventHandler(this.checkBox_Add2_CheckedChanged);
                    this.checkBox_Winter.CheckedChanged += new System.EventHandler(this.checkBox_Winter_CheckedChanged);
                    this.checkBox_Night.CheckedChanged += new System.EventHandler(this.checkBox_Night_CheckedChanged);
                    this.checkBox_Disturb.CheckedChanged += new System.EventHandler(this.checkBox_Disturb_CheckedChanged);
                    this.checkBox_Special.CheckedChanged += new System.EventHandler(this.checkBox_Special_CheckedChanged);
                    this.checkBox_PGMoveBonus.CheckedChanged += new System.EventHandler(this.checkBox_PGMoveBonus_CheckedChanged);
                    this.button_FormulaModify.Click += new System.EventHandler(this.button_FormulaModify_Click);
                    this.textBox_BuilderAdapter.TextChanged += new System.EventHandler(this.textBox_BuilderAdapter_TextChanged);
                    this.checkBox_AppendixTable.CheckedChanged += new System.EventHandler(this.checkBox_AppendixTable_CheckedChanged);
                    this.textBox_Add1.TextChanged += new System.EventHandler(this.textBox_Add1_TextChanged);
                    this.textBox_Add2.TextChanged += new System.EventHandler(this.textBox_Add2_TextChanged);
                    this.textBox_DisturbAdapter.TextChanged += new System.EventHandler(this.textBox_DisturbAdapter_TextChanged);
                    this.textBox_SpecialAdapter.TextChanged += new System.EventHandler(this.textBox_SpecialAdapter_TextChanged);
                    this.textBox_WinterAdapter.TextChanged += new System.EventHandler(this.textBox_WinterAdapter_TextChanged);
                    this.textBox_PGMoveBonus.TextChanged += new System.EventHandler(this.textBox_PGMoveBonus_TextChanged);
                    this.bmTable.CurrentChanged += new EventHandler(CurrentChanged);
                }
            }
            catch(Exception){}
        }

        /// <summary>
        /// Returns true without touching the database when neither the page nor the appliance table
        /// changed; on failure it rolls back, shows an error and returns false with the page still
        /// modified.
        /// </summary>
        public override bool UpdateDatabase(){
            bool bAppliance = applianceTable1.SaveData(dt.Rows[0]);
            // SaveData is called first so the appliance table writes its values into the row even
            // when nothing else changed, and its result also decides whether a save is needed.
            if(!this.IsModified&&!bAppliance) return true;
            
            // Kept outside the try so the catch block can roll back whatever transaction was
            // started.
            OleDbTransaction trans = null;
            try {
                DataRow dr = this.dt.Rows[0];
                // The five ratio columns are set inside one BeginEdit/EndEdit pair so the row
                // reports one change.
                dr.BeginEdit();
                // The text boxes edit percentages; dividing by 100 turns them into the stored
                // ratios, so 15 becomes 0.15. This has to run before the command is built, because
                // the percentage columns are excluded from the update.
                dr["夜间施工增加费调整系数"] = Convert.ToDecimal(dr["夜间施工增加费调整"])/100;
                dr["工程干扰费调整系数"] = Convert.ToDecimal(dr["工程干扰费调整"])/100;
                dr["特殊地区施工增加费调整系数"] = Convert.ToDecimal(dr["特殊地区施工增加费调整"])/100;
                dr["冬雨季施工增加费调整系数"] = Convert.ToDecimal(dr["冬雨季施工增加费调整"])/100;
                dr["普工流动施工津贴调整系数"] = Convert.ToDecimal(dr["普工流动施工津贴调整"])/100;
                dr.EndEdit();

                // The transaction runs on the shared active connection and covers only the
                // settings-row update.
                trans = GlobalVariant.g_activeCn.BeginTransaction();
                OleDbCommandGenerator gencmd = new OleDbCommandGenerator(this.dt, "单项工程表二控制信息表");
                // The primary key matches the key GetFromDatabase used: 单项工程ID on SP pages, 信息ID
                // elsewhere.
                gencmd.AddRangePK(GlobalVariant.g_bSPPage? "单项工程ID" : "信息ID");
                // These are computed columns from the SELECT (the ratio times 100), so they are
                // left out of the generated UPDATE.
                gencmd.AddRangeIF("工程干扰费调整", "夜间施工增加费调整", "冬雨季施工增加费调整", "特殊地区施工增加费调整",
                    "普工流动施工津贴调整");
                // Only the first row is written, and only as a Modified update, so the generator
                // issues an UPDATE against the existing record.
                gencmd.Execute(this.dt.Rows[0], trans.Connection, trans, false, false, DataRowState.Modified);
                // After the commit the settings row is saved even if the reader's later write
                // throws and this method returns false.
                trans.Commit();

                // The per-fee control rows are written only after the settings row commits; when
                // the commit throws, the catch is reached before this step.
                reader.WriteDataTable();
            }
            catch(Exception exp){
                // Rollback errors are ignored so the original exception is still the one reported.
                if(trans != null) {
                    try{trans.Rollback();}
                    catch(Exception){}
                }
                // The error dialog uses code 62 and the exception message; the caller only sees
                // false.
                CommonForm.ShowExceptionInfoForm(62, "表二更新数据库出错！", exp.Message);
                return false;
            }
            // Cleared only after both the settings row and the reader's data were written.
            this.bModified = false;
            return true;
        }

        /// <summary>
        /// Any change of the bound current item marks the page as needing a save.
        /// </summary>
        private void CurrentChanged(Object sender,EventArgs e)
        {
            this.bModified = true;
        }

        /// <summary>
        /// 锁定表格，防止在离开页面时的CURSORMANAGER的异常。
        /// </summary>
        public override void CheckEdit(){
            // Current edits are committed and the grid editor is closed before leaving the page;
            // setting Position to itself makes the currency manager push any pending row edit.
            this.bmTable.EndCurrentEdit();
            // Errors from closing the grid editor or from the currency manager are ignored, so
            // leaving the page never fails here.
            try {
                this.gridView1.CloseEditor();
                // The grid's currency manager is looked up by its current data source, which
                // ReCreateGridTable may have replaced.
                CurrencyManager cm = (CurrencyManager)this.BindingContext[this.gridControl1.DataSource];
                cm.Position = cm.Position;
            }
            catch{
            }
        }
        private void ReCreateGridTable()
        {
            // Rebuilding the grid replaces its data source, so the focused row is saved before and
            // restored afterwards.
            int handle = this.gridView1.FocusedRowHandle;
            // BeginUpdate stops the grid from redrawing until the new table is bound.
            try {
                this.gridControl1.BeginUpdate();
                // The second argument asks the reader for a rebuilt table rather than the one from
                // load.
                dtControl = reader.GetControlTable("TABCONTROL", true);
                this.gridControl1.DataSource = dtControl;
            }
            finally{
                this.gridControl1.EndUpdate();
                this.gridView1.FocusedRowHandle = handle;
            }
        }
        /// <summary>
        /// Gives every row named "其他直接费" the reader's current default description; an error in the
        /// filter or lookup is ignored and leaves the old text.
        /// </summary>
        private void Refresh其它直接费的备注() {
            try {
                DataRow[] drs = dtControl.Select("费用名称='其他直接费'", "", DataViewRowState.CurrentRows);
                foreach(DataRow dr in drs) {
                    dr["依据和计算方法"] = reader.GetDefaultDescription("其他直接费");
                }
            }
            catch { }
        }
        /// <summary>
        /// Enables the name box and the second-item checkbox from the first item's state, updates
        /// the shared flag and rebuilds the grid so rows for the extra item appear or disappear.
        /// </summary>
        private void checkBox_Add1_CheckedChanged(object sender, System.EventArgs e){
            // The handler ignores changes made before bLoaded is set.
            if(!this.bLoaded) return;
            this.textBox_Add1.Enabled = this.checkBox_Add1.Checked;
            //修改增项一的值
            GlobalVariant.g_variantTmp.Add("有增项一", this.checkBox_Add1.Checked, DataType.DT_BOOL, true, GlobalVariant.m_nCurrentSPID);
            this.checkBox_Add2.Enabled = this.checkBox_Add1.Checked;
            // Unticking item one while item two is ticked clears item two. That fires the item-two
            // handler, which rebuilds the grid, so this handler returns without doing it twice.
            if(!this.checkBox_Add1.Checked&&this.checkBox_Add2.Checked) {
                this.checkBox_Add2.Checked = false;
                return;
            }
            // The grid is rebuilt from the reader after the flag changes, and the remark is
            // refreshed on the new table.
            this.ReCreateGridTable();
            this.Refresh其它直接费的备注();
            // The second name box is usable only when both items are ticked, the same rule
            // GetFromDatabase applies.
            this.textBox_Add2.Enabled = this.checkBox_Add1.Checked&&this.checkBox_Add2.Checked;
            this.bModified = true;
        }
        /// <summary>
        /// Updates the shared flag for the second item and rebuilds the grid; unlike the first-item
        /// handler it does no check of the other checkbox.
        /// </summary>
        private void checkBox_Add2_CheckedChanged(object sender, System.EventArgs e){
            if(!this.bLoaded) return;
            this.textBox_Add2.Enabled = this.checkBox_Add2.Checked;
            //修改增项二的值
            GlobalVariant.g_variantTmp.Add("有增项二", this.checkBox_Add2.Checked, DataType.DT_BOOL, true, GlobalVariant.m_nCurrentSPID);
            this.ReCreateGridTable();
            this.Refresh其它直接费的备注();
            this.bModified = true;
        }
        /// <summary>
        /// Turns the shared integer settings into the text keys used by the fee-library queries:
        /// for example a construction level of 2 gives "二级" and any value other than 1 to 3 gives
        /// "四级"; project class works the same way.
        /// </summary>
        private void GetPreInfo(){
            try{
                int nConstructLevel = GlobalVariant.g_variantTmp.GetIntValue("施工资质", GlobalVariant.m_nCurrentSPID);
                switch(nConstructLevel){
                    case 1:
                        m_strConstructLevel = "一级";
                        break;
                    case 2:
                        m_strConstructLevel = "二级";
                        break;
                    case 3:
                        m_strConstructLevel = "三级";
                        break;
                    default:
                        m_strConstructLevel = "四级";
                        break;
                }
                // The same local variable is reused for the project class, then for the
                // classification code.
                nConstructLevel = GlobalVariant.g_variantTmp.GetIntValue("工程类别", GlobalVariant.m_nCurrentSPID);
                switch(nConstructLevel){
                    case 1:
                        m_strProjectLevel = "一类工程";
                        break;
                    case 2:
                        m_strProjectLevel = "二类工程";
                        break;
                    case 3:
                        m_strProjectLevel = "三类工程";
                        break;
                    default:
                        m_strProjectLevel = "四类工程";
                        break;
                }
                
                // The project classification code holds the main type in its hundreds, so code 300
                // gives index 2, "邮政设备安装工程". A code below 100 or of 900 and above falls outside
                // the eight names and throws, and the catch below reports it.
                nConstructLevel = GlobalVariant.g_variantTmp.GetIntValue("工程归类码", GlobalVariant.m_nCurrentSPID)/100-1;

                string[] ProjectType = new string[]{
                                               "通信线路工程",
                                               "通信设备安装工程",
                                               "邮政设备安装工程",
                                               "通信管道工程",
                                               "专用房屋建筑及其他",
                                               "空调设备安装工程",
                                               "自由归类的通信工程",
                                               "引进工程主材费率"
                                               }; 
                // Throws for an index outside the eight names, which skips the code and the 成建制普工
                // flag below.
                m_strProjectType = ProjectType[nConstructLevel];
                nConstructLevel = GlobalVariant.g_variantTmp.GetIntValue("工程归类码", GlobalVariant.m_nCurrentSPID);
                // The full code is padded to four digits (for example 305 becomes "0305") because
                // the fee library keys its surcharge rows by that text.
                m_strProjectCode = nConstructLevel.ToString("0000");
                // Read from the shared variables of the current cost sheet.
                m_bCJZPG = GlobalVariant.g_variantTmp.GetBoolValue("成建制普工参与施工", GlobalVariant.m_nCurrentSPID);
            }
            catch(Exception exp){
                CommonForm.ShowExceptionInfoForm(166, "取得施工资质变量出错！", exp.Message);
            }
        }

        /// <summary>
        /// Writes the appliance values into the settings row, has the reader regenerate the fee
        /// descriptions, then rebuilds the grid from the reader so the new text appears.
        /// </summary>
        private void button_RefreshRemark_Click(object sender, System.EventArgs e){
            applianceTable1.SaveData(dt.Rows[0]);

            reader.GenerateFeeDescription();

            this.ReCreateGridTable();

            this.bModified = true;
        }

        /// <summary>
        /// Resets every control row by its control type, passes each row to the reader and
        /// reapplies the default description, all inside one grid update.
        /// </summary>
        private void button_RefreshFee_Click(object sender, System.EventArgs e) {
            applianceTable1.SaveData(dt.Rows[0]);
            this.gridControl1.BeginUpdate();
            try {
                foreach(DataRow dr in dtControl.Rows) {
                    // The cast requires 费用名称 to hold a string; a DBNull would throw here.
                    string strFeeName = (string)dr["费用名称"];
                    dr.BeginEdit();
                    // Fixed-value rows keep a value only if it parses as a decimal, otherwise it
                    // becomes 0, and their related rate is zeroed. Off rows are emptied, and
                    // formula rows are reset to library defaults.
                    switch(Convert.ToInt32(dr["控制类型"])) {
                        // Off rows: empty value and zero related rate.
                        case 0:
                            dr["费率值"] = "";
                            dr["相关费率"] = 0M;
                            break;
                        case 1:
                            try {
                                // The parse result is thrown away; it serves only as a test, for
                                // example "12.5" stays as it is and "abc" becomes 0.
                                decimal.Parse(dr["费率值"].ToString());
                            }
                            catch { dr["费率值"] = 0; }
                            dr["相关费率"] = 0M;
                            break;
                        case 2:
                            // Formula rows get the default formula for the fee name and the
                            // library rate for the current m_nFeeID.
                            dr["费率值"] = FormulaExpertDlg.GetDefaultFormula(strFeeName, GlobalVariant.m_nCurrentSPID, TREEITEMDATA.TT_2CONTROLINFO, GlobalVariant.g_variantTmp);
                            dr["相关费率"] = reader.GetDefaultFee(strFeeName, 
                                m_nFeeID); 
                            break;
                        // Any other control type keeps its values but still gets the reader update
                        // and default description below.
                        default:
                            break;
                    }
                    // The reader receives the reset values before the description is regenerated
                    // from them.
                    reader.SaveDataToRow(dr);
                    dr["依据和计算方法"] = reader.GetDefaultDescription(strFeeName);
                    dr.EndEdit();
                }
            }
            finally {
                // EndUpdate runs even if a row throws, so the grid never stays frozen.
                this.gridControl1.EndUpdate();
            }
            this.bModified = true;
        }
        /// <summary>
        /// Resets only the first row whose name matches exactly; the page is marked modified even
        /// when no row has that name.
        /// </summary>
        private void ChangeOnlySingleRow(string strFeeName){
            try {
                this.gridControl1.BeginUpdate();
                foreach(DataRow dr in dtControl.Rows) {
                    if((string)dr["费用名称"] == strFeeName) {
                        ChangeSingleRow(dr, ref strFeeName);
                        break;
                    }
                }
            }
            finally {
                this.gridControl1.EndUpdate();
            }
            this.bModified = true;
        }
        /// <summary>
        /// Stores the night-work percentage as a ratio, for example 15 becomes 0.15, then reloads
        /// that fee's formula row; any exception is swallowed, leaving the previous variable and
        /// row unchanged.
        /// </summary>
        private void textBox_BuilderAdapter_TextChanged(object sender, System.EventArgs e){
            try{
                decimal d = this.textBox_BuilderAdapter.Value;
                GlobalVariant.g_variantTmp.Add("夜间施工增加费调整系数", d/100, DataType.DT_DECIMAL, true, GlobalVariant.m_nCurrentSPID);
                this.ChangeOnlySingleRow("夜间施工增加费");
            }
            catch(Exception){}
        }

        /// <summary>
        /// The labourer travel-allowance percentage is stored as a ratio and the "流动施工津贴(普工)" row
        /// is reset.
        /// </summary>
        private void textBox_PGMoveBonus_TextChanged(object sender, System.EventArgs e)
        {
            try{
                decimal d = this.textBox_PGMoveBonus.Value;
                GlobalVariant.g_variantTmp.Add("普工流动施工津贴调整系数", d/100, DataType.DT_DECIMAL, true, GlobalVariant.m_nCurrentSPID);
                this.ChangeOnlySingleRow("流动施工津贴(普工)");
            }
            catch(Exception){}
        }

        /// <summary>
        /// Same pattern for the special-region surcharge, e.g. 20 becomes 0.2.
        /// </summary>
        private void textBox_SpecialAdapter_TextChanged(object sender, System.EventArgs e){
            try{
                decimal d = this.textBox_SpecialAdapter.Value;
                GlobalVariant.g_variantTmp.Add("特殊地区施工增加费调整系数", d/100, DataType.DT_DECIMAL, true, GlobalVariant.m_nCurrentSPID);
                this.ChangeOnlySingleRow("特殊地区施工增加费");
            }
            catch(Exception){}
        }

        /// <summary>
        /// Same pattern for the winter and rainy-season surcharge.
        /// </summary>
        private void textBox_WinterAdapter_TextChanged(object sender, System.EventArgs e){
            try{
                decimal d = this.textBox_WinterAdapter.Value;
                GlobalVariant.g_variantTmp.Add("冬雨季施工增加费调整系数", d/100, DataType.DT_DECIMAL, true, GlobalVariant.m_nCurrentSPID);
                this.ChangeOnlySingleRow("冬雨季施工增加费");
            }
            catch(Exception){}
        }

        /// <summary>
        /// Same pattern for the work-disturbance surcharge.
        /// </summary>
        private void textBox_DisturbAdapter_TextChanged(object sender, System.EventArgs e){
            try{
                decimal d = this.textBox_DisturbAdapter.Value;
                GlobalVariant.g_variantTmp.Add("工程干扰费调整系数", d/100, DataType.DT_DECIMAL, true, GlobalVariant.m_nCurrentSPID);
                this.ChangeOnlySingleRow("工程干扰费");
            }
            catch(Exception){}
        }

        /// <summary>
        /// Only the shared flag and the modified state change; no grid row depends on this setting
        /// here.
        /// </summary>
        private void checkBox_AppendixTable_CheckedChanged(object sender, System.EventArgs e){
            GlobalVariant.g_variantTmp.Add("附表主材取税金", this.checkBox_AppendixTable.Checked, DataType.DT_BOOL, true, GlobalVariant.m_nCurrentSPID);
            this.bModified = true;
        }
        /// <summary>
        /// Uses "100" as the reset value.
        /// </summary>
        private void Check几个费(System.Windows.Forms.TextBox tb) {
            Check几个费(tb, "100");
        }
        /// <summary>
        /// Turning a surcharge off resets its ratio box to a default, 100 unless another value is
        /// given, and the box's TextChanged handler then writes that value on.
        /// </summary>
        private void Check几个费(System.Windows.Forms.TextBox tb, string strDefault) {
            this.bModified = true;
            // The caller has already set Enabled from the checkbox, so a disabled box means the
            // surcharge was just switched off; for example a winter box holding 120 is reset to
            // 100, and its TextChanged handler then stores a ratio of 1.
            if(!tb.Enabled) {
                tb.Text = strDefault;
            }
        }
        /// <summary>
        /// Enabled is set before Check几个费 so the reset sees the new state; the row reset follows.
        /// </summary>
        private void checkBox_Winter_CheckedChanged(object sender, System.EventArgs e) {
            GlobalVariant.g_variantTmp.Add("冬雨季施工增加费控制", this.checkBox_Winter.Checked, DataType.DT_BOOL, true, GlobalVariant.m_nCurrentSPID);
            this.textBox_WinterAdapter.Enabled = this.checkBox_Winter.Checked;
            this.Check几个费(this.textBox_WinterAdapter);

            // Done after the possible text reset, so the row gets defaults that use the final
            // shared values.
            ChangeOnlySingleRow("冬雨季施工增加费");
        }

        /// <summary>
        /// The night-work checkbox controls textBox_BuilderAdapter; the order of steps matches the
        /// winter handler.
        /// </summary>
        private void checkBox_Night_CheckedChanged(object sender, System.EventArgs e){
            GlobalVariant.g_variantTmp.Add("夜间施工增加费控制", this.checkBox_Night.Checked, DataType.DT_BOOL, true, GlobalVariant.m_nCurrentSPID);
            this.textBox_BuilderAdapter.Enabled = this.checkBox_Night.Checked;
            this.Check几个费(this.textBox_BuilderAdapter);
            ChangeOnlySingleRow("夜间施工增加费");
        }

        /// <summary>
        /// Same sequence for the work-disturbance surcharge.
        /// </summary>
        private void checkBox_Disturb_CheckedChanged(object sender, System.EventArgs e){
            GlobalVariant.g_variantTmp.Add("工程干扰费控制", this.checkBox_Disturb.Checked, DataType.DT_BOOL, true, GlobalVariant.m_nCurrentSPID);
            this.textBox_DisturbAdapter.Enabled = this.checkBox_Disturb.Checked;
            this.Check几个费(this.textBox_DisturbAdapter);
            ChangeOnlySingleRow("工程干扰费");
        }

        /// <summary>
        /// Same sequence for the special-region surcharge.
        /// </summary>
        private void checkBox_Special_CheckedChanged(object sender, System.EventArgs e)
        {
            GlobalVariant.g_variantTmp.Add("特殊地区施工增加费控制", this.checkBox_Special.Checked, DataType.DT_BOOL, true, GlobalVariant.m_nCurrentSPID);
            this.textBox_SpecialAdapter.Enabled = this.checkBox_Special.Checked;
            this.Check几个费(this.textBox_SpecialAdapter);
            ChangeOnlySingleRow("特殊地区施工增加费");
        }

        /// <summary>
        /// Same sequence for the labourer travel allowance, with a different reset value.
        /// </summary>
        private void checkBox_PGMoveBonus_CheckedChanged(object sender, System.EventArgs e)
        {
            GlobalVariant.g_variantTmp.Add("普工流动施工津贴控制", this.checkBox_PGMoveBonus.Checked, DataType.DT_BOOL, true, GlobalVariant.m_nCurrentSPID);
            this.textBox_PGMoveBonus.Enabled = this.checkBox_PGMoveBonus.Checked;
            // The labourer travel allowance falls back to 0 instead of the usual 100.
            this.Check几个费(this.textBox_PGMoveBonus, "0");
            ChangeOnlySingleRow("流动施工津贴(普工)");
        }
        /// <summary>
        /// Publishes the first extra item's name to the shared variables and marks the page
        /// modified.
        /// </summary>
        private void textBox_Add1_TextChanged(object sender, System.EventArgs e) {
            GlobalVariant.g_variantTmp.Add("增项一名称", this.textBox_Add1.Text, DataType.DT_STRING, true, GlobalVariant.m_nCurrentSPID);
            this.bModified = true;
        }

        /// <summary>
        /// Publishes the second extra item's name in the same way.
        /// </summary>
        private void textBox_Add2_TextChanged(object sender, System.EventArgs e) {
            GlobalVariant.g_variantTmp.Add("增项二名称", this.textBox_Add2.Text, DataType.DT_STRING, true, GlobalVariant.m_nCurrentSPID);
            this.bModified = true;
        }

        /// <summary>
        /// Opens the formula editor on the focused grid row with that row's fee name and current
        /// formula.
        /// </summary>
        private void button_FormulaModify_Click(object sender, System.EventArgs e){
            DataRow dr = this.gridView1.GetDataRow(this.gridView1.FocusedRowHandle);
            // No row is focused, for example in an empty grid, so there is nothing to edit.
            if(dr == null) return;
            // The formula editor is only offered for formula-controlled rows; for any other
            // control type the button does nothing.
            if(!dr["控制类型"].Equals(2)) return;
            // The appliance values are written into the settings row before the dialog opens.
            applianceTable1.SaveData(this.dt.Rows[0]);
            FormulaExpertDlg fmlExp = new FormulaExpertDlg(dr["费用名称"].ToString(), dr["费率值"].ToString(),
                TREEITEMDATA.TT_2CONTROLINFO, GlobalVariant.g_variantTmp, GlobalVariant.m_nCurrentSPID);
            if(fmlExp.ShowDialog(this) == DialogResult.OK) {
                // The row is marked changed and passed to the reader only when the formula really
                // differs from the one already stored.
                if(!dr["费率值"].Equals(fmlExp.Formula)) {
                    dr["费率值"] = fmlExp.Formula;
                    reader.SaveDataToRow(dr);
                    this.bModified = true;
                }
            }
        }

        /// <summary>
        /// Reloads the three labour-cost rows; formula rows take new default formulas and rates,
        /// and every matching row is passed to the reader and given a new description regardless of
        /// its control type.
        /// </summary>
        public override void Do_ConstructLevelChanged(int nConstructLevel){
            try {
                this.gridControl1.BeginUpdate();
                foreach(DataRow dr in dtControl.Rows) {
                    string strFeeName = (string)dr["费用名称"];
                    if(strFeeName == "技工费" ||
                        strFeeName == "成建制普工费" ||
                        strFeeName == "普工费") {
                        dr.BeginEdit();
                        // Only formula rows get new values; fixed and off rows keep their entries.
                        if(Convert.ToInt32(dr["控制类型"]) == 2) {
                            dr["费率值"] = FormulaExpertDlg.GetDefaultFormula(strFeeName, GlobalVariant.m_nCurrentSPID, TREEITEMDATA.TT_2CONTROLINFO, GlobalVariant.g_variantTmp);
                            dr["相关费率"] = reader.GetDefaultFee(strFeeName,
                                m_nFeeID);
                        }
                        reader.SaveDataToRow(dr);
                        dr["依据和计算方法"] = reader.GetDefaultDescription(strFeeName);
                        dr.EndEdit();
                    }
                }
            }
            finally {
                this.gridControl1.EndUpdate();
            }
            this.bModified = true;
        }

        /// <summary>
        /// Reloads the default formula, library rate and description for one row, but only when its
        /// control type is 2; the caller provides the BeginUpdate around it.
        /// </summary>
        private void ChangeSingleRow(DataRow dr, ref string str费用名称){
            // Only formula-controlled rows take new defaults; fixed-value and off rows keep what
            // the user entered.
            if(Convert.ToInt32(dr["控制类型"]) == 2) {
                dr.BeginEdit();
                dr["费率值"] = FormulaExpertDlg.GetDefaultFormula(str费用名称, GlobalVariant.m_nCurrentSPID, TREEITEMDATA.TT_2CONTROLINFO, GlobalVariant.g_variantTmp);
                dr["相关费率"] = reader.GetDefaultFee(str费用名称,
                    m_nFeeID);
                reader.SaveDataToRow(dr);
                dr["依据和计算方法"] = reader.GetDefaultDescription(str费用名称);
                dr.EndEdit();
            }
        }
        /// <summary>
        /// Reloads formula defaults for the labour, management, finance and planned-profit rows,
        /// whose rates depend on the project class.
        /// </summary>
        public override void Do_ProjectLevelChanged(int nProjectLevel){
            try {
                this.gridControl1.BeginUpdate();
                foreach(DataRow dr in dtControl.Rows) {
                    string strFeeName = (string)dr["费用名称"];
                    switch(strFeeName) {
                        case "技工费":
                        case "成建制普工费":
                        case "普工费":
                        case "现场管理费(普工)":
                        case "现场管理费(技工)":
                        case "现场管理费(成建制普工)":
                        case "企业管理费":
                        case "财务费":
                        case "计划利润":
                            ChangeSingleRow(dr, ref strFeeName);
                            break;
                        // Any other fee name skips to the next row without changes.
                        default:
                            continue;
                    }
                    
                }
            }
            finally {
                this.gridControl1.EndUpdate();
            }
            this.bModified = true;
        }

        /// <summary>
        /// Refreshes the appliance table, then reloads formula defaults for every fee whose rate is
        /// keyed by project type or code.
        /// </summary>
        public override void Do_ProjectTypeChanged(int nMainType, int nSubType){
            this.applianceTable1.RefreshTableData();
            try {
                this.gridControl1.BeginUpdate();
                foreach(DataRow dr in dtControl.Rows) {
                    string strFeeName = (string)dr["费用名称"];
                    switch(strFeeName) {
                        case "辅助材料费(国内材料)":
                        case "辅助材料费(国外材料)":
                        case "冬雨季施工增加费":
                        case "夜间施工增加费":
                        case "工程干扰费":
                        case "新技术培训费":
                        case "仪器仪表使用费":
                        case "工地器材搬运费":
                        case "工程点交、场地清理费":
                        case "生产工具用具使用费(技工)":
                        case "生产工具用具使用费(普工)":
                        case "临时设施费(技工)":
                        case "临时设施费(普工)":
                        case "临时设施费(成建制普工)":
                        case "现场管理费(技工)":
                        case "现场管理费(普工)":
                        case "现场管理费(成建制普工)":
                        case "企业管理费":
                        case "工程车辆使用费(技工)":
                        case "工程车辆使用费(普工)":
                        case "工程车辆使用费(成建制普工)":
                        case "财务费":
                            ChangeSingleRow(dr, ref strFeeName);
                            break;
                        default:
                            continue;
                    }
                }
                // Refreshes the rate list and column editability of the focused row, because its
                // control type or defaults may have changed.
                this.gridView1_FocusedRowChanged(null, null);
            }
            finally {
                this.gridControl1.EndUpdate();
            }
            this.bModified = true;
        }

        /// <summary>
        /// Reloads the two temporary-facility rows whose rate choice depends on the builder's
        /// distance to the site, with the 26 km boundary used in Set费率Items.
        /// </summary>
        public override void Do_DistOfBuilderToSiteChanged(decimal nDist) {
            try {
                this.gridControl1.BeginUpdate();
                int n = 0;
                foreach(DataRow dr in dtControl.Rows) {
                    string strFeeName = (string)dr["费用名称"];
                    // Each of the two rows adds a different amount, 1 or 2, so n reaches 3 only
                    // after both have been refreshed and the loop can stop early.
                    if(strFeeName == "临时设施费(普工)") {
                        ChangeSingleRow(dr, ref strFeeName);
                        ++n;
                    }
                    else if(strFeeName == "临时设施费(技工)") {
                        ChangeSingleRow(dr, ref strFeeName);
                        n += 2;
                    }
                    if(n == 3) break;
                }
                
            }
            finally {
                this.gridControl1.EndUpdate();
            }
            this.bModified = true;
        }

        /// <summary>
        /// Only the 成建制普工 temporary-facility row uses that distance, so it alone is reset.
        /// </summary>
        public override void Do_DistOfCPToSiteChanged(decimal nDist) {
            this.ChangeOnlySingleRow("临时设施费(成建制普工)");
        }

        /// <summary>
        /// Reloads the labour-cost and planned-profit rows; only those with control type 2 change.
        /// </summary>
        public override void Do_HumanPriceControlChanged(bool bTreatWithAll) {
            try {
                this.gridControl1.BeginUpdate();
                foreach(DataRow dr in dtControl.Rows) {
                    string strFeeName = (string)dr["费用名称"];
                    switch(strFeeName) {
                        case "技工费":
                        case "成建制普工费":
                        case "普工费":
                        case "计划利润":
                            ChangeSingleRow(dr, ref strFeeName);
                            break;
                        default:
                            continue;
                    }
                }
            }
            finally {
                this.gridControl1.EndUpdate();
            }
            this.bModified = true;
        }

        /// <summary>
        /// Reloads the three travel-allowance rows and either clears or re-enables the
        /// special-region surcharge row depending on the condition.
        /// </summary>
        public override void Do_ConstructConditionChanged(bool bNormalCondition){
            try {
                this.gridControl1.BeginUpdate();
                foreach(DataRow dr in dtControl.Rows) {
                    string strFeeName = (string)dr["费用名称"];
                    switch(strFeeName) {
                        case "流动施工津贴(技工)":
                        case "流动施工津贴(普工)":
                        case "流动施工津贴(成建制普工)":
                            ChangeSingleRow(dr, ref strFeeName);
                            break;
                        case "特殊地区施工增加费":
                            // Under normal conditions the special-region surcharge is switched off
                            // and its value, rate and remark are cleared. Otherwise it is set to
                            // formula control and given its defaults again.
                            if(bNormalCondition) {
                                dr.BeginEdit();
                                dr["控制类型"] = 0;
                                dr["相关费率"] = 0;
                                dr["依据和计算方法"] = "";
                                dr["费率值"] = "";
                                dr.EndEdit();
                                // Here the reader is updated after EndEdit and the row's
                                // editability is not reapplied, so the change shows in the editors
                                // only on the next focus change.
                                reader.SaveDataToRow(dr);
                            }
                            else {
                                // The type is set before the call so ChangeSingleRow takes its
                                // formula branch and loads defaults.
                                dr["控制类型"] = 2;
                                this.ChangeSingleRow(dr, ref strFeeName);
                            }                            
                            break;
                        default:
                            continue;
                    }
                }
            }
            finally {
                this.gridControl1.EndUpdate();
            }
            this.bModified = true;
        }

        /// <summary>
        /// The tax rate depends on whether materials are included, so only the "税金" row is reset.
        /// </summary>
        public override void Do_ContainMaterialChanged(bool bContainMaterial) {
            this.ChangeOnlySingleRow("税金");
        }

        /// <summary>
        /// Owner-draws a combo item by looking up its integer ID in a table; it is static and takes
        /// the table and field names so any combo with ID items can share it.
        /// </summary>
        public static void DropDownCustomDrawItemRepositoryItemComboBox(object sender, DevExpress.XtraEditors.ListBoxDrawItemEventArgs e, DataTable dt, string strDesField, string strIIDField) {
            // Drop-down items are integer control IDs; the caption is looked up in the given table
            // by ID, and any item that is not an int or has no match is drawn the default way.
            if(!(e.Item is int))
                return;
            // The filter text is the ID field, "=" and the item, e.g. "控制ID=2".
            DataRow[] drs = dt.Select(strIIDField + "=" + e.Item);
            if(drs.Length <= 0) return;
            string text = (string)drs[0][strDesField];
            // Selected items are drawn as white text on blue; others use the item style's brushes.
            if((e.State & DevExpress.Utils.DrawItemState.Selected) > 0) {
                e.Graphics.FillRectangle(Brushes.Blue, e.Bounds);
                e.Graphics.DrawString(text, e.Style.Font, Brushes.White, e.Bounds);
            }
            else {
                e.Graphics.FillRectangle(e.Style.BackBrush, e.Bounds);
                e.Graphics.DrawString(text, e.Style.Font, e.Style.ForeBrush, e.Bounds);
            }
            // Marks the drawing done so the default integer text is not drawn over it.
            e.Handled = true;
        }

        /// <summary>
        /// Captions come from 控制描述 in the shared control-type table, matched on 控制ID.
        /// </summary>
        private void repositoryItemComboBox控制类型_DropDownCustomDrawItem(object sender, DevExpress.XtraEditors.ListBoxDrawItemEventArgs e) {
            DropDownCustomDrawItemRepositoryItemComboBox(sender, e, Utility.控制类型表, "控制描述", "控制ID");
        }

        /// <summary>
        /// Closing the editor at once posts the new type to the cell, so CellValueChanged resets
        /// the row without waiting for the user to leave it.
        /// </summary>
        private void repositoryItemComboBox控制类型_SelectedValueChanged(object sender, EventArgs e) {
            this.gridView1.CloseEditor();
        }

        /// <summary>
        /// Only the displayed text changes; the cell still stores the integer ID.
        /// </summary>
        private void repositoryItemComboBox控制类型_FormatEditValue(object sender, DevExpress.XtraEditors.Controls.ConvertEditValueEventArgs e) {
            if(e.Value == null) return;
            // Shows the control description in place of the stored ID. A value that is not an int
            // or has no matching row is left as it is.
            if(e.Value is int) {
                DataRow[] drs = Utility.控制类型表.Select("控制ID=" + e.Value.ToString(), "控制ID", DataViewRowState.CurrentRows);
                if(drs.Length > 0) {
                    e.Handled = true;
                    e.Value = drs[0]["控制描述"];
                }
            }
        }

        /// <summary>
        /// Static helper that toggles a grid column between read-only and editable by changing its
        /// option flags.
        /// </summary>
        public static void SetXtraGridColumnsReadOnly(DevExpress.XtraGrid.Columns.GridColumn col, bool bReadOnly) {
            if(bReadOnly) {
                // Read-only mode removes CanEdit and adds the CanFocused, ReadOnly and TabStop
                // flags; edit mode removes ReadOnly and adds CanEdit, CanFocused and TabStop.
                col.Options |= DevExpress.XtraGrid.Columns.ColumnOptions.CanFocused | ColumnOptions.ReadOnly | ColumnOptions.TabStop;
                col.Options &= ~ColumnOptions.CanEdit;
            }
            else {
                col.Options &= ~ColumnOptions.ReadOnly;
                col.Options |= ColumnOptions.CanEdit | ColumnOptions.CanFocused | ColumnOptions.TabStop;
            }
        }

        /// <summary>
        /// The editor settings live on shared repository items and columns, so they are set for the
        /// focused row each time focus moves to another row.
        /// </summary>
        private void SetRowEnable(DataRow dr) {
            switch(Convert.ToInt32(dr["控制类型"])) {
                case 0:
                    SetXtraGridColumnsReadOnly(this.col控制数值, true);
                    SetXtraGridColumnsReadOnly(this.col相关费率, true);
                    // The mask is cleared so an empty value can be shown.
                    this.repositoryItemTextEdit控制数值.MaskData.EditMask = "";
                    this.repositoryItemTextEdit控制数值.MaskData.MaskType = MaskType.None;
                    break;
                case 1:
                    SetXtraGridColumnsReadOnly(this.col控制数值, false);
                    SetXtraGridColumnsReadOnly(this.col相关费率, true);
                    this.repositoryItemTextEdit控制数值.MaskData.Blank = " ";
                    this.repositoryItemTextEdit控制数值.MaskData.EditMask = "\\d*\\.\\d*";
                    this.repositoryItemTextEdit控制数值.MaskData.MaskType = MaskType.RegEx;
                    break;
                case 2:
                    SetXtraGridColumnsReadOnly(this.col控制数值, false);
                    // Only this case touches the remark column, so it stays editable after a
                    // formula row has been visited.
                    SetXtraGridColumnsReadOnly(this.col计算依据说明, false);
                    SetXtraGridColumnsReadOnly(this.col相关费率, false);
                    this.repositoryItemTextEdit控制数值.MaskData.EditMask = "";
                    this.repositoryItemTextEdit控制数值.MaskData.MaskType = MaskType.None;
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Rebuilds the rate list and editability for the newly focused row.
        /// </summary>
        private void gridView1_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e) {
            // Called with null event args from Do_ProjectTypeChanged, so the focused handle is
            // read from the view itself; the combo items and column editability then follow the
            // row's new control type.
            DataRow dr = (DataRow)this.gridView1.GetDataRow(e == null ? gridView1.FocusedRowHandle : e.FocusedRowHandle);
            // A handle that maps to no data row, such as when the grid is empty, changes nothing.
            if(dr == null) return;
            // Set费率Items uses the row's control type and fee name, so it must see the current
            // values.
            Set费率Items(dr);
            SetRowEnable(dr);
        }

        /// <summary>
        /// Greys the value and rate cells that the row's control type does not allow editing, so
        /// locked cells are visible without focusing each row.
        /// </summary>
        private void gridView1_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e) {
            if(e.CellValue == null) return;
            // The focused row keeps its selection colours. In other rows, cells that cannot be
            // edited for the row's control type are painted with the grey read-only background.
            if(e.RowHandle == this.gridView1.FocusedRowHandle && gridView1.IsRowSelected(e.RowHandle)) return;
            // Only the value and rate columns are painted this way; the number and name columns
            // get the grey through their column style.
            if(e.Column == this.col控制数值 || e.Column == this.col相关费率) {
                DataRow dr = (DataRow)this.gridView1.GetDataRow(e.RowHandle);
                if(dr != null) {
                    int nControlType = Convert.ToInt32(dr["控制类型"]);
                    // Example: a type 0 row greys both cells, a type 1 row greys only the rate,
                    // and a type 2 row draws both normally.
                    if(nControlType == 0 || (nControlType == 1 && e.Column == this.col相关费率)) {
                        e.Handled = true;
                        // The background comes from the "自定义" style that the constructor sets to
                        // the read-only colour.
                        e.Graphics.FillRectangle(gridControl1.Styles[this.col序号.StyleName].BackBrush, e.Bounds);
                        e.Style.DrawString(e.Graphics, e.DisplayText, e.Bounds);
                    }
                }
            }
        }

        /// <summary>
        /// Keeps the reader in step with grid edits: changing the control type resets the row,
        /// while value, remark and rate edits are passed to the reader; any handled column marks
        /// the page modified.
        /// </summary>
        private void gridView1_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e) {
            // A null value, for example from a cleared cell, is ignored and the page is not marked
            // modified.
            if(e.Value == null){
                return;
            }
            DataRow dr = (DataRow)this.gridView1.GetDataRow(e.RowHandle);
            if(dr == null) return;
            if(e.Column == this.col控制类型) {
                string str费用名称 = (string)dr["费用名称"];
                bool bClear = false;
                // All changes to the row are grouped in one edit so they are committed together at
                // EndEdit.
                dr.BeginEdit();
                // Each control type resets the value pair: 2 loads the default formula and the
                // library rate, 1 sets a fixed value of "0.0" with rate 0, and 0 empties the value
                // and zeroes the rate.
                switch(Convert.ToInt32(e.Value)) {
                    case 2:
                        dr["费率值"] = FormulaExpertDlg.GetDefaultFormula(str费用名称, GlobalVariant.m_nCurrentSPID, TREEITEMDATA.TT_2CONTROLINFO, GlobalVariant.g_variantTmp);
                        dr["相关费率"] = reader.GetDefaultFee(str费用名称, m_nFeeID);
                        break;
                    case 1:
                        dr["费率值"] = "0.0";
                        dr["相关费率"] = 0;
                        break;
                    case 0:
                        dr["费率值"] = "";
                        dr["相关费率"] = 0;
                        bClear = true;
                        break;
                }
                // The reader is updated before the description is regenerated, so the description
                // reflects the new control type.
                reader.SaveDataToRow(dr);
                dr["依据和计算方法"] = reader.GetDefaultDescription(str费用名称);
                dr.EndEdit();
                // Only switching a row to control type 0 clears that fee in the reader and lets
                // ChangeLinkedInfo update the rows that depend on it; this must run after
                // SaveDataToRow so the reader already holds the cleared row.
                if(bClear) {
                    reader.SetCurrent(0, str费用名称);
                    reader.ChangeLinkedInfo(this.gridView1.DataSource as DataView);
                }
                // Editability is reapplied at once because the focus does not move when only the
                // type changes.
                SetRowEnable(dr);
            }
            else if(e.Column == this.col计算依据说明) {
                // The edited remark is passed to the reader unchanged.
                reader.SaveDataToRow(dr);
            }
            else if(e.Column == this.col控制数值) {
                // A control type of 1 means a fixed value: the entry is parsed as decimal and
                // stored back in "g0" form, so "12.50" is kept as "12.5", and text that fails to
                // parse becomes "0".
                if((int)dr["控制类型"] == 1) {
                    decimal decValue = 0;
                    try {
                        decValue = Convert.ToDecimal(e.Value.ToString().Trim());
                    }
                    catch { }
                    string str = decValue.ToString("g0");
                    // The cell is rewritten only when the normalised text differs from what is
                    // stored.
                    if(!str.Equals(dr[e.Column.FieldName])) {
                        dr[e.Column.FieldName] = str;
                    }
                }
                // Every value edit reaches the reader, including formula text typed for type 2
                // rows.
                reader.SaveDataToRow(dr);
            }
            else if(e.Column == this.col相关费率) {
                // The reader gets the new rate first, then the description is rebuilt from it.
                reader.SaveDataToRow(dr);
                dr["依据和计算方法"] = reader.GetDefaultDescription((string)dr["费用名称"]);
            }

            // Reached for any non-null edit, including columns this handler does not otherwise
            // treat.
            this.bModified = true;
        }
        /// <summary>
        /// Decimal rates kept in the same order as the rate combo's caption items.
        /// </summary>
        private ArrayList m_list费率值 = null;
        /// <summary>
        /// Loads the library rates that fit the focused row's fee into the shared rate combo; each
        /// row sees only its own choices because the list is rebuilt on every focus change.
        /// </summary>
        private void Set费率Items(DataRow dr) {
            if(m_list费率值 != null) {
                m_list费率值.Clear();
                m_list费率值 = null;
            }
            // The drop button is removed first and added again at the end only when there are
            // items.
            this.repositoryItemComboBox相关费率.Buttons.Clear();
            // Only rows with control type 2 get a list of library rates; for every other row the
            // combo keeps no items and no drop-down button.
            if(Convert.ToInt32(dr["控制类型"]) != 2) return;
            // The construction level, project class and project code are read again because they
            // can change on other pages after loading, and they pick which library rows apply.
            GetPreInfo();
            // Holds the query result; a fee name not listed below leaves it null, so the combo
            // stays empty.
            DataTable dt = null;
            string strFeeName = (string)dr["费用名称"];
            switch(strFeeName) {
                case "技工费":
                    dt = FeeBankQuery.QueryItem2("人工费", m_nFeeID, "技工", m_strConstructLevel, null);
                    break;
                case "成建制普工费":
                    dt = FeeBankQuery.QueryItem2("人工费", m_nFeeID, "普工", m_strConstructLevel, null);
                    break;
                case "普工费":
                    dt = FeeBankQuery.QueryItem2("人工费", m_nFeeID, "普工", m_strConstructLevel, null);
                    break;
                case "辅助材料费(国内材料)":
                    dt = FeeBankQuery.QueryItem2("材料费", m_nFeeID, "辅助材料费", m_strProjectType, null);
                    break;
                case "辅助材料费(国外材料)":
                    dt = FeeBankQuery.QueryItem2("材料费", m_nFeeID, "辅助材料费", "引进工程主材费率", null);
                    break;
                case "冬雨季施工增加费":
                    dt = FeeBankQuery.QueryItem2("通信建设工程其他直接费", m_nFeeID, "冬雨季施工增加费", m_strProjectCode, null);
                    break;
                case "夜间施工增加费":
                    dt = FeeBankQuery.QueryItem2("通信建设工程其他直接费", m_nFeeID, "夜间施工增加费", m_strProjectCode, null);
                    break;
                case "工程干扰费":
                    dt = FeeBankQuery.QueryItem2("通信建设工程其他直接费", m_nFeeID, "工程干扰费", m_strProjectCode, null);
                    break;
                case "特殊地区施工增加费":
                    dt = FeeBankQuery.QueryItem2("通信建设工程其他直接费", m_nFeeID, "特殊地区施工增加费", m_strProjectCode, null);
                    break;
                case "新技术培训费":
                    dt = FeeBankQuery.QueryItem2("通信建设工程其他直接费", m_nFeeID, "新技术培训费", m_strProjectCode, null);
                    break;
                case "仪器仪表使用费":
                    dt = FeeBankQuery.QueryItem2("通信建设工程其他直接费", m_nFeeID, "仪表使用费", m_strProjectCode, "计费标准A");
                    break;
                case "生产工具用具使用费(技工)":
                    dt = FeeBankQuery.QueryItem2("通信建设工程其他直接费", m_nFeeID, "生产工具用具使用费", m_strProjectCode, "技工费率");
                    break;
                case "生产工具用具使用费(普工)":
                    dt = FeeBankQuery.QueryItem2("通信建设工程其他直接费", m_nFeeID, "生产工具用具使用费", m_strProjectCode, "普工费率");
                    break;
                case "工程车辆使用费(技工)":
                    dt = FeeBankQuery.QueryItem2("通信建设工程其他直接费", m_nFeeID, "工程车辆使用费", m_strProjectCode, "技工费率");
                    break;
                case "工程车辆使用费(普工)":
                    dt = FeeBankQuery.QueryItem2("通信建设工程其他直接费", m_nFeeID, "工程车辆使用费", m_strProjectCode, "普工费率");
                    break;
                case "工程车辆使用费(成建制普工)":
                    dt = FeeBankQuery.QueryItem2("通信建设工程其他直接费", m_nFeeID, "工程车辆使用费", m_strProjectCode, "成建制普工费");
                    break;
                case "工地器材搬运费":
                    dt = FeeBankQuery.QueryItem2("通信建设工程其他直接费", m_nFeeID, "工地器材搬运费", m_strProjectCode, null);
                    break;
                case "流动施工津贴(技工)":
                    dt = FeeBankQuery.QueryItem2("通信建设工程其他直接费", m_nFeeID, "流动施工津贴", m_strProjectCode, "技工");
                    break;
                case "流动施工津贴(普工)":
                    dt = FeeBankQuery.QueryItem2("通信建设工程其他直接费", m_nFeeID, "流动施工津贴", m_strProjectCode, "非成建制普工");
                    break;
                case "流动施工津贴(成建制普工)":
                    dt = FeeBankQuery.QueryItem2("通信建设工程其他直接费", m_nFeeID, "流动施工津贴", m_strProjectCode, "成建制普工");
                    break;
                case "人工费差价(技工)":
                    dt = FeeBankQuery.QueryItem2("通信建设工程其他直接费", m_nFeeID, "人工费差价", m_strProjectCode, "技工费差价");
                    break;
                case "人工费差价(普工)":
                    dt = FeeBankQuery.QueryItem2("通信建设工程其他直接费", m_nFeeID, "人工费差价", m_strProjectCode, "普工费差价");
                    break;
                case "工程点交、场地清理费":
                    dt = FeeBankQuery.QueryItem2("通信建设工程其他直接费", m_nFeeID, "工程点交及工地清理费", m_strProjectCode, null);
                    break;
                case "施工生产用水电蒸汽费":
                    dt = FeeBankQuery.QueryItem2("通信建设工程其他直接费", m_nFeeID, "施工用水、电、蒸汽费", m_strProjectCode, null);
                    break;
                case "临时设施费(技工)":
                    // The distance picks the rate row: 30 km gives "26km以远技工", and exactly 26 km
                    // gives "26km以内技工".
                    dt = FeeBankQuery.QueryItem2("通信建设工程其他直接费", m_nFeeID, "临时设施费", m_strProjectCode,
                        (GlobalVariant.g_variantTmp.GetDecimalValue("施工企业到工地", GlobalVariant.m_nCurrentSPID) > 26 ? "26km以远" : "26km以内") + "技工");
                    break;
                case "临时设施费(普工)":
                    dt = FeeBankQuery.QueryItem2("通信建设工程其他直接费", m_nFeeID, "临时设施费", m_strProjectCode,
                        (GlobalVariant.g_variantTmp.GetDecimalValue("施工企业到工地", GlobalVariant.m_nCurrentSPID) > 26 ? "26km以远" : "26km以内") + "非成建制普工");
                    break;
                case "临时设施费(成建制普工)":
                    // This row looks at the 成建制普工 distance instead of the builder's distance.
                    dt = FeeBankQuery.QueryItem2("通信建设工程其他直接费", m_nFeeID, "临时设施费", m_strProjectCode,
                        (GlobalVariant.g_variantTmp.GetDecimalValue("成建制普工到工地", GlobalVariant.m_nCurrentSPID) > 26 ? "26km以远" : "26km以内") + "成建制普工");
                    break;
                case "现场管理费(技工)":
                    dt = FeeBankQuery.QueryItem2("通信建设工程其他直接费", m_nFeeID, "现场管理费", m_strProjectCode, "%技工");
                    break;
                case "现场管理费(普工)":
                    dt = FeeBankQuery.QueryItem2("通信建设工程其他直接费", m_nFeeID, "现场管理费", m_strProjectCode, "%非成建制普工");
                    break;
                case "现场管理费(成建制普工)":
                    dt = FeeBankQuery.QueryItem2("通信建设工程其他直接费", m_nFeeID, "现场管理费", m_strProjectCode, "%成建制普工");
                    break;
                case "企业管理费":
                    dt = FeeBankQuery.QueryItem2("通信建设工程其他直接费", m_nFeeID, "企业管理费", m_strProjectCode, null);
                    break;
                case "财务费":
                    dt = FeeBankQuery.QueryItem2("通信建设工程其他直接费", m_nFeeID, "财务费", m_strProjectCode, null);
                    break;
                case "计划利润":
                    // Planned profit is keyed by project class instead of project code.
                    dt = FeeBankQuery.QueryItem2("计划利润表", m_nFeeID, null, m_strProjectLevel, null);
                    break;
                case "税金":
                    dt = FeeBankQuery.QueryItem2("税金", m_nFeeID, null, null, null);
                    break;
            }
            // BeginUpdate keeps the combo from redrawing while items are replaced.
            this.repositoryItemComboBox相关费率.Items.BeginUpdate();
            this.repositoryItemComboBox相关费率.Items.Clear();
            if(dt != null) {
                // Item captions and decimal rates are built at the same index, so the
                // SelectedIndexChanged handler can look up the rate by the chosen position.
                m_list费率值 = new ArrayList();
                foreach(DataRow r in dt.Rows) {
                    // The caption comes from 提示文字 and the matching decimal rate from 费率值; a value
                    // that cannot be converted to decimal throws here.
                    this.repositoryItemComboBox相关费率.Items.Add(r["提示文字"]);
                    m_list费率值.Add(Convert.ToDecimal(r["费率值"]));
                }
            }
            this.repositoryItemComboBox相关费率.Items.EndUpdate();
            // The drop button is added only when at least one rate exists.
            if(this.repositoryItemComboBox相关费率.Items.Count > 0)
                this.repositoryItemComboBox相关费率.Buttons.AddRange(
                    new DevExpress.XtraEditors.Controls.EditorButton[]
                {
                    new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        }

        /// <summary>
        /// Puts the rate stored at the chosen position into the cell in place of the caption text.
        /// </summary>
        private void repositoryItemComboBox相关费率_SelectedIndexChanged(object sender, EventArgs e) {
            if(m_list费率值 == null) return;
            DevExpress.XtraEditors.ComboBoxEdit cb = sender as DevExpress.XtraEditors.ComboBoxEdit;
            if(cb != null) {
                // The combo shows caption text, but the cell is given the decimal rate stored at
                // the same index.
                if(cb.SelectedIndex >= 0 && cb.SelectedIndex < m_list费率值.Count) {
                    cb.EditValue = m_list费率值[cb.SelectedIndex];
                }
            }
        }

        /// <summary>
        /// Sets the input-method mode for the rate editor when it gains focus.
        /// </summary>
        private void repositoryItemComboBox相关费率_Enter(object sender, EventArgs e) {
            Utility.SetControlImeMode(sender);
        }
    }
}
