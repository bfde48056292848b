/*
 * Runs an editable master-detail grid of the current project's ration rows, with material, machine
 * and apparatus detail levels under each ration. Initial must be called with the ration table
 * before the page is used. It sets column defaults, loads the status, ratio and section lookups,
 * and binds the table to the grid. Ration cell edits recompute budget labour from quantity,
 * coefficients and the construct-status ratio table. Work on linked items, such as lookups,
 * deletes and rescaling, goes to the Panel_Tab3AInfo in m_panelTab3a, so that field must be
 * non-null before any handler runs. Column layout is restored from and saved to a shared view
 * dataset under the name 标准定额, and the context menu drives bulk refresh, clear and
 * winter-surcharge operations.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Controls;
using DevExpress.Data;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Menu;
using DevExpress.Utils;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using System.Globalization;
using System.Data.OleDb;
using brareria.VelvaFen;
using LANBERIO;
using NorvaNia;
using brareria.RenveZa;


namespace brareria.ZennoTo
{
    /// <summary>
    /// A LANBERIO.TabPage whose only child is gridCtrl_Ration, docked to fill the page and set as
    /// its StartFocus.
    /// </summary>
    internal class Tab3ARationTabPage : LANBERIO.TabPage
    {
        /// <summary>
        /// The owning panel that receives focus, status, view-switch and linked-item calls. The
        /// handlers dereference it without a null check, so it has to be set before the grid is
        /// used.
        /// </summary>
        internal Panel_Tab3AInfo m_panelTab3a = null;

        /// <summary>
        /// The master grid. The designer binds it to the dataset table, and Initial rebinds it to
        /// the caller's ration table.
        /// </summary>
        internal DevExpress.XtraGrid.GridControl gridCtrl_Ration;
        /// <summary>
        /// The main view over ration rows. It is internal so the owning panel can reach it
        /// directly.
        /// </summary>
        internal DevExpress.XtraGrid.Views.Grid.GridView gridView_Ration;
        /// <summary>
        /// Columns of the ration view, each bound to the data column named in its FieldName.
        /// Initial may remove 冬, 夜, 扰 and 特 again, depending on project settings.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn col定额编号;
        private DevExpress.XtraGrid.Columns.GridColumn col定额名称;
        private DevExpress.XtraGrid.Columns.GridColumn col单位;
        private DevExpress.XtraGrid.Columns.GridColumn col计算数量;
        private DevExpress.XtraGrid.Columns.GridColumn col技工工日;
        private DevExpress.XtraGrid.Columns.GridColumn col普工工日;
        private DevExpress.XtraGrid.Columns.GridColumn col系数;
        private DevExpress.XtraGrid.Columns.GridColumn col材料系数;
        private DevExpress.XtraGrid.Columns.GridColumn col机械系数;
        /// <summary>
        /// The constructor removes this column from the view when Tool.HasApparatus is false.
        /// Checks of e.Column against it then never match.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn col仪器仪表系数;
        private DevExpress.XtraGrid.Columns.GridColumn col预算技工;
        private DevExpress.XtraGrid.Columns.GridColumn col预算普工;
        private DevExpress.XtraGrid.Columns.GridColumn col冬;
        private DevExpress.XtraGrid.Columns.GridColumn col夜;
        private DevExpress.XtraGrid.Columns.GridColumn col扰;
        private DevExpress.XtraGrid.Columns.GridColumn col特;
        /// <summary>
        /// Bound to 段ID and edited through repositoryItemComboBoxSection. That combo's items are
        /// section IDs, which FormatEditValue shows as descriptions.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn col段ID;
        private DevExpress.XtraGrid.Columns.GridColumn col状态;
        /// <summary>
        /// Calculator editor shared by numeric columns in all four views. Entering it sets the IME
        /// mode through Utility.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemCalcEdit repositoryItemCalcEdit1;
        /// <summary>
        /// Upper-case text editor for the ration code. Its EditValueChanged drives quick-input
        /// positioning in the panel.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEditRation;
        /// <summary>
        /// Status combo filled with m_dtStatus descriptions. The 状态 cell stores the description
        /// text, not the ID.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox1;
        /// <summary>
        /// Spin editor shared by the four coefficient columns of the ration view.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEdit1;
        /// <summary>
        /// Rows of 拆扩更系数表 loaded in Initial. GetCodeRation picks labour, machine and material
        /// ratios from it by status 标志 and code range.
        /// </summary>
        private DataTable m_dtConstructStateRatio;
        /// <summary>
        /// Sections of the current project, loaded ordered by ID. Rows added locally get
        /// auto-increment IDs with step −1, and the first loaded row supplies the 段ID default.
        /// </summary>
        internal DataTable m_dtRationPiece;
        /// <summary>
        /// Static, so the status list loaded by the first Initial call is reused by every later
        /// page for the life of the process.
        /// </summary>
        private static DataTable m_dtStatus = null;
        /// <summary>
        /// Right-click menu opened by gridView_Ration_MouseDown. The constructor strips its
        /// apparatus entries and the separator after them when there is no apparatus.
        /// </summary>
        private System.Windows.Forms.ContextMenu contextMenuAttach;
        private System.Windows.Forms.MenuItem menuItem3;
        private System.Windows.Forms.MenuItem menuItemRefreshAllSelMaterial;
        private System.Windows.Forms.MenuItem menuItemClearAllSelMaterial;
        private System.Windows.Forms.MenuItem menuItemRefreshAllSelMachine;
        private System.Windows.Forms.MenuItem menuItemClearAllSelMachine;
        private System.Windows.Forms.MenuItem menuItemRefreshAllSelApparatus;
        private System.Windows.Forms.MenuItem menuItemClearAllSelApparatus;
        private System.Windows.Forms.MenuItem menuItemSelAll;
        private System.Windows.Forms.MenuItem menuItem1;
        private System.Windows.Forms.MenuItem menuItem2;
        private MenuItem menuItem12;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBoxSection;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEditNormal;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView_Material;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView_Machine;
        private System.Windows.Forms.MenuItem menuItem13;
        private GridColumn col材料计算数量;
        private GridColumn col材料编号;
        private GridColumn col材料名称;
        private GridColumn col材料单价;
        private GridColumn col材料单位;
        private GridColumn col材料定额数量;
        private GridColumn col材料规格型号;
        private GridColumn col材料去向;
        private GridColumn col机械备注;
        private GridColumn col机械编码;
        private GridColumn col机械单价;
        private GridColumn col机械单位;
        private GridColumn col机械计算数量;
        private GridColumn col机械定额数量;
        private GridColumn col机械规格型号;
        private GridColumn col机械合价;
        private GridColumn col机械名称;
        private GridColumn col机械总数量;
        private GridColumn col仪器仪表备注;
        private GridColumn col仪器仪表编码;
        private GridColumn col仪器仪表单价;
        private GridColumn col仪器仪表单位;
        private GridColumn col仪器仪表计算数量;
        private GridColumn col仪器仪表定额数量;
        private GridColumn col仪器仪表规格型号;
        private GridColumn col仪器仪表合价;
        private GridColumn col仪器仪表名称;
        private GridColumn col仪器仪表总数量;
        private RepositoryItemComboBox repositoryItemComboBox材料去向;
        private GridColumn col材料总数量;
        /// <summary>
        /// Designer dataset that gives the grid a schema at design time. Initial replaces the
        /// grid's data source with the caller's table.
        /// </summary>
        private Tab3ADataset m_dataset;
        /// <summary>
        /// Problem-material rows sorted by 定额ID, built in Initial and searched by ration ID in
        /// gridView_Ration_CustomDrawCell.
        /// </summary>
        private DataView m_dv有问题的材料;
        private RepositoryItemTextEdit repositoryItemTextEditNO;
        private MenuItem menuItem4;
        private MenuItem menuItemSwitch工日编辑状态;
        private MenuItem menuItem5;
        private MenuItem menuItem自动设置冬雨季施工增加费;
        private MenuItem menuItem7;
        /// <summary>
        /// Pattern view for the apparatus detail level. It is internal so other code can reach it.
        /// </summary>
        internal GridView gridView_Apparatus;

        /// <summary>
        /// Disposed in Dispose. InitializeComponent never assigns it, so it stays null and the grid
        /// is disposed explicitly instead.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Default 新拆更扩 ID for new rows, and through that the default 状态 text. It stays 1 unless
        /// standard mode reads the project's 工程性质 in Initial.
        /// </summary>
        private int m_nDefaultSPPropID = 1;

        /// <summary>
        /// Last shown position of the section column, starting at 0. SetSectionColumnVisible uses
        /// it to put the column back after hiding it.
        /// </summary>
        private int m_nSectionVisibleIndex = 0;

        /// <summary>
        /// Builds the designer controls, then adjusts the detail levels and apparatus UI to
        /// Tool.HasApparatus. The saved column layout is applied last, so it sees the final column
        /// set.
        /// </summary>
        public Tab3ARationTabPage()
        {
            // 该调用是 Windows.Forms 设计器所必需的。
            InitializeComponent();

            // Detail levels are keyed by relation name. The apparatus level, its coefficient
            // column and its menu items exist only when the product has apparatus.
            if (!gridCtrl_Ration.LevelDefaults.Contains("关联主材"))
            {
                // Registers the material view under the relation name 关联主材 as well, next to the
                // 关联材料 entry from InitializeComponent.
                gridCtrl_Ration.LevelDefaults.Add("关联主材", gridView_Material);
            }
            if (!gridCtrl_Ration.LevelDefaults.Contains("关联机械"))
            {
                gridCtrl_Ration.LevelDefaults.Add("关联机械", gridView_Machine);
            }
            if (Tool.HasApparatus)
            {
                if (!gridCtrl_Ration.LevelDefaults.Contains("关联仪器仪表"))
                {
                    gridCtrl_Ration.LevelDefaults.Add("关联仪器仪表", gridView_Apparatus);
                }
            }
            else
            {
                if (gridCtrl_Ration.LevelDefaults.Contains("关联仪器仪表"))
                {
                    gridCtrl_Ration.LevelDefaults.Remove("关联仪器仪表");
                }
                // The apparatus coefficient column, both apparatus menu items and the separator
                // after them are removed. The separator menuItem12 before them stays.
                this.gridView_Ration.Columns.Remove(this.col仪器仪表系数);
                this.contextMenuAttach.MenuItems.Remove(this.menuItemRefreshAllSelApparatus);
                this.contextMenuAttach.MenuItems.Remove(this.menuItemClearAllSelApparatus);
                this.contextMenuAttach.MenuItems.Remove(this.menuItem13);
            }

            // Restoring happens after the apparatus column may have been removed. Saved entries
            // for a column no longer in the view are therefore ignored.
            RestoreGridViewLayoutFromXml(gridView_Ration, "标准定额");
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Handlers are detached and the layout saved only on explicit disposal, not during
            // finalization.
            if (disposing)
            {
                // The four focus handlers are removed first so no panel callback fires while the
                // grid is being torn down.
                gridView_Apparatus.FocusedRowChanged -= new FocusedRowChangedEventHandler(gridView_Apparatus_FocusedRowChanged);
                gridView_Ration.FocusedRowChanged -= new FocusedRowChangedEventHandler(gridView_Ration_FocusedRowChanged);
                gridView_Machine.FocusedRowChanged -= new FocusedRowChangedEventHandler(gridView_Machine_FocusedRowChanged);
                gridView_Material.FocusedRowChanged -= new FocusedRowChangedEventHandler(gridView_Material_FocusedRowChanged);

                // The layout is saved before the grid is disposed, while the columns still hold
                // their positions.
                SaveGridViewLayoutToXml(gridView_Ration, "标准定额");

                gridCtrl_Ration.KeyboardFocusViewChanged -= gridCtrl_Ration_KeyboardFocusViewChanged;

                // The grid is disposed directly because components is never populated and does not
                // own it.
                gridCtrl_Ration.Dispose();

                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器 
        /// 修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.m_dataset = new brareria.ZennoTo.Tab3ADataset();
            this.gridCtrl_Ration = new DevExpress.XtraGrid.GridControl();
            this.gridView_Material = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.col材料编号 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTextEditNO = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.col材料名称 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTextEditNormal = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.col材料单位 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col材料规格型号 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col材料单价 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCalcEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCalcEdit();
            this.col材料定额数量 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col材料计算数量 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col材料总数量 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col材料去向 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemComboBox材料去向 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.gridView_Machine = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.col机械编码 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col机械名称 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col机械规格型号 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col机械单位 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col机械定额数量 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col机械计算数量 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col机械单价 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col机械备注 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col机械总数量 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col机械合价 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col仪器仪表编码 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col仪器仪表名称 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col仪器仪表规格型号 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col仪器仪表单位 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col仪器仪表定额数量 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col仪器仪表计算数量 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col仪器仪表单价 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col仪器仪表备注 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col仪器仪表总数量 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col仪器仪表合价 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridView_Ration = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.col定额编号 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTextEditRation = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.col定额名称 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col单位 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col计算数量 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col状态 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.col技工工日 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col普工工日 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col系数 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemSpinEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.col材料系数 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col机械系数 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col仪器仪表系数 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col预算技工 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col预算普工 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col段ID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemComboBoxSection = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.col冬 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col夜 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col扰 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col特 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.contextMenuAttach = new System.Windows.Forms.ContextMenu();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuItemRefreshAllSelMaterial = new System.Windows.Forms.MenuItem();
            this.menuItemClearAllSelMaterial = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.menuItemRefreshAllSelMachine = new System.Windows.Forms.MenuItem();
            this.menuItemClearAllSelMachine = new System.Windows.Forms.MenuItem();
            this.menuItem12 = new System.Windows.Forms.MenuItem();
            this.menuItemRefreshAllSelApparatus = new System.Windows.Forms.MenuItem();
            this.menuItemClearAllSelApparatus = new System.Windows.Forms.MenuItem();
            this.menuItem13 = new System.Windows.Forms.MenuItem();
            this.menuItemSelAll = new System.Windows.Forms.MenuItem();
            this.menuItem7 = new System.Windows.Forms.MenuItem();
            this.menuItem4 = new System.Windows.Forms.MenuItem();
            this.menuItemSwitch工日编辑状态 = new System.Windows.Forms.MenuItem();
            this.menuItem5 = new System.Windows.Forms.MenuItem();
            this.menuItem自动设置冬雨季施工增加费 = new System.Windows.Forms.MenuItem();
            this.gridView_Apparatus = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.m_dataset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridCtrl_Ration)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView_Material)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditNO)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditNormal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCalcEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox材料去向)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView_Machine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView_Ration)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditRation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxSection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView_Apparatus)).BeginInit();
            this.SuspendLayout();
            // 
            // m_dataset
            // 
            this.m_dataset.DataSetName = "Tab3ADataset";
            this.m_dataset.Locale = new System.Globalization.CultureInfo("en-US");
            this.m_dataset.Namespace = "http://tempuri.org/Tab3ADataset.xsd";
            // 
            // gridCtrl_Ration
            // 
            this.gridCtrl_Ration.DataSource = this.m_dataset.标准定额输入表;
            this.gridCtrl_Ration.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridCtrl_Ration.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gridCtrl_Ration.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gridCtrl_Ration.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gridCtrl_Ration.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gridCtrl_Ration.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gridCtrl_Ration.LevelDefaults.Add("关联仪器仪表", this.gridView_Apparatus);
            this.gridCtrl_Ration.LevelDefaults.Add("关联材料", this.gridView_Material);
            this.gridCtrl_Ration.LevelDefaults.Add("关联机械", this.gridView_Machine);
            this.gridCtrl_Ration.MainView = this.gridView_Ration;
            this.gridCtrl_Ration.Name = "gridCtrl_Ration";
            this.gridCtrl_Ration.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCalcEdit1,
            this.repositoryItemTextEditRation,
            this.repositoryItemComboBox1,
            this.repositoryItemSpinEdit1,
            this.repositoryItemComboBoxSection,
            this.repositoryItemTextEditNormal,
            this.repositoryItemComboBox材料去向,
            this.repositoryItemTextEditNO});
            this.gridCtrl_Ration.Size = new System.Drawing.Size(912, 384);
            this.gridCtrl_Ration.Styles.AddReplace("ColumnFilterButtonActive", new DevExpress.Utils.ViewStyleEx("ColumnFilterButtonActive", "Grid", System.Drawing.SystemColors.Control, System.Drawing.Color.Blue, System.Drawing.SystemColors.ControlLightLight, System.Drawing.Drawing2D.LinearGradientMode.Horizontal));
            this.gridCtrl_Ration.TabIndex = 0;
            this.gridCtrl_Ration.Text = "gridControl1";
            this.gridCtrl_Ration.UseEmbeddedNavigator = true;
            this.gridCtrl_Ration.KeyboardFocusViewChanged += gridCtrl_Ration_KeyboardFocusViewChanged;
            // 
            // gridView_Material
            // 
            this.gridView_Material.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.col材料编号,
            this.col材料名称,
            this.col材料单位,
            this.col材料规格型号,
            this.col材料单价,
            this.col材料定额数量,
            this.col材料计算数量,
            this.col材料总数量,
            this.col材料去向});
            this.gridView_Material.FixedLineWidth = 1;
            this.gridView_Material.Name = "gridView_Material";
            this.gridView_Material.OptionsBehavior.ShowEditorOnMouseUp = true;
            this.gridView_Material.OptionsCustomization.AllowFilter = false;
            this.gridView_Material.OptionsCustomization.AllowGroup = false;
            this.gridView_Material.OptionsNavigation.AutoFocusNewRow = true;
            this.gridView_Material.OptionsNavigation.EnterMoveNextColumn = true;
            this.gridView_Material.OptionsSelection.InvertSelection = true;
            this.gridView_Material.OptionsSelection.MultiSelect = true;
            this.gridView_Material.OptionsView.ColumnAutoWidth = false;
            this.gridView_Material.OptionsView.ShowGroupPanel = false;
            this.gridView_Material.OptionsView.ShowNewItemRow = true;
            this.gridView_Material.InitNewRow += new DevExpress.Data.InitNewRowEventHandler(this.gridView_Machine_Material_InitNewRow);
            this.gridView_Material.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridView_Material_FocusedRowChanged);
            this.gridView_Material.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridView_Material_CellValueChanged);
            this.gridView_Material.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridView_Material_CustomDrawCell);
            // 
            // col材料编号
            // 
            this.col材料编号.Caption = "材料编号";
            this.col材料编号.ColumnEdit = this.repositoryItemTextEditNO;
            this.col材料编号.FieldName = "材料编号";
            this.col材料编号.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
            this.col材料编号.Name = "col材料编号";
            this.col材料编号.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(408));
            this.col材料编号.VisibleIndex = 0;
            this.col材料编号.Width = 80;
            // 
            // repositoryItemTextEditNO
            // 
            this.repositoryItemTextEditNO.AutoHeight = false;
            this.repositoryItemTextEditNO.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.repositoryItemTextEditNO.Name = "repositoryItemTextEditNO";
            // 
            // col材料名称
            // 
            this.col材料名称.Caption = "材料名称";
            this.col材料名称.ColumnEdit = this.repositoryItemTextEditNormal;
            this.col材料名称.FieldName = "材料名称";
            this.col材料名称.Name = "col材料名称";
            this.col材料名称.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(410));
            this.col材料名称.VisibleIndex = 1;
            this.col材料名称.Width = 120;
            // 
            // repositoryItemTextEditNormal
            // 
            this.repositoryItemTextEditNormal.AutoHeight = false;
            this.repositoryItemTextEditNormal.Name = "repositoryItemTextEditNormal";
            // 
            // col材料单位
            // 
            this.col材料单位.Caption = "单位";
            this.col材料单位.ColumnEdit = this.repositoryItemTextEditNormal;
            this.col材料单位.FieldName = "单位";
            this.col材料单位.Name = "col材料单位";
            this.col材料单位.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(410));
            this.col材料单位.VisibleIndex = 2;
            this.col材料单位.Width = 65;
            // 
            // col材料规格型号
            // 
            this.col材料规格型号.Caption = "规格型号";
            this.col材料规格型号.ColumnEdit = this.repositoryItemTextEditNormal;
            this.col材料规格型号.FieldName = "规格型号";
            this.col材料规格型号.Name = "col材料规格型号";
            this.col材料规格型号.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(410));
            this.col材料规格型号.VisibleIndex = 3;
            this.col材料规格型号.Width = 80;
            // 
            // col材料单价
            // 
            this.col材料单价.Caption = "单价";
            this.col材料单价.ColumnEdit = this.repositoryItemCalcEdit1;
            this.col材料单价.DisplayFormat.FormatString = "F03";
            this.col材料单价.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.col材料单价.FieldName = "单价";
            this.col材料单价.Name = "col材料单价";
            this.col材料单价.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(410));
            this.col材料单价.VisibleIndex = 4;
            // 
            // repositoryItemCalcEdit1
            // 
            this.repositoryItemCalcEdit1.AutoHeight = false;
            this.repositoryItemCalcEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemCalcEdit1.DisplayFormat.FormatString = "g0";
            this.repositoryItemCalcEdit1.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.repositoryItemCalcEdit1.EditFormat.FormatString = "g0";
            this.repositoryItemCalcEdit1.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.repositoryItemCalcEdit1.Name = "repositoryItemCalcEdit1";
            this.repositoryItemCalcEdit1.ShowCloseButton = true;
            this.repositoryItemCalcEdit1.Enter += new System.EventHandler(this.repositoryItemCalcEdit1_Enter);
            // 
            // col材料定额数量
            // 
            this.col材料定额数量.Caption = "定额数量";
            this.col材料定额数量.ColumnEdit = this.repositoryItemCalcEdit1;
            this.col材料定额数量.DisplayFormat.FormatString = "g0";
            this.col材料定额数量.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.col材料定额数量.FieldName = "定额数量";
            this.col材料定额数量.Name = "col材料定额数量";
            this.col材料定额数量.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(410));
            this.col材料定额数量.VisibleIndex = 5;
            // 
            // col材料计算数量
            // 
            this.col材料计算数量.Caption = "数量";
            this.col材料计算数量.DisplayFormat.FormatString = "g0";
            this.col材料计算数量.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.col材料计算数量.FieldName = "计算数量";
            this.col材料计算数量.Name = "col材料计算数量";
            this.col材料计算数量.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(826));
            this.col材料计算数量.VisibleIndex = 6;
            // 
            // col材料总数量
            // 
            this.col材料总数量.Caption = "总数量";
            this.col材料总数量.DisplayFormat.FormatString = "F03";
            this.col材料总数量.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.col材料总数量.FieldName = "总数量";
            this.col材料总数量.Name = "col材料总数量";
            this.col材料总数量.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(826));
            this.col材料总数量.VisibleIndex = 7;
            // 
            // col材料去向
            // 
            this.col材料去向.Caption = "材料去向";
            this.col材料去向.ColumnEdit = this.repositoryItemComboBox材料去向;
            this.col材料去向.FieldName = "材料来源";
            this.col材料去向.Name = "col材料去向";
            this.col材料去向.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(410));
            this.col材料去向.VisibleIndex = 8;
            // 
            // repositoryItemComboBox材料去向
            // 
            this.repositoryItemComboBox材料去向.AutoHeight = false;
            this.repositoryItemComboBox材料去向.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBox材料去向.Name = "repositoryItemComboBox材料去向";
            this.repositoryItemComboBox材料去向.PrePopupWidth = 0;
            this.repositoryItemComboBox材料去向.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.repositoryItemComboBox材料去向.SelectedIndexChanged += new System.EventHandler(this.repositoryItemComboBox材料去向_SelectedIndexChanged);
            // 
            // gridView_Machine
            // 
            this.gridView_Machine.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.col机械编码,
            this.col机械名称,
            this.col机械规格型号,
            this.col机械单位,
            this.col机械定额数量,
            this.col机械计算数量,
            this.col机械单价,
            this.col机械备注,
            this.col机械总数量,
            this.col机械合价});
            this.gridView_Machine.FixedLineWidth = 1;
            this.gridView_Machine.Name = "gridView_Machine";
            this.gridView_Machine.OptionsBehavior.ShowEditorOnMouseUp = true;
            this.gridView_Machine.OptionsCustomization.AllowFilter = false;
            this.gridView_Machine.OptionsCustomization.AllowGroup = false;
            this.gridView_Machine.OptionsNavigation.AutoFocusNewRow = true;
            this.gridView_Machine.OptionsNavigation.EnterMoveNextColumn = true;
            this.gridView_Machine.OptionsSelection.InvertSelection = true;
            this.gridView_Machine.OptionsSelection.MultiSelect = true;
            this.gridView_Machine.OptionsView.ColumnAutoWidth = false;
            this.gridView_Machine.OptionsView.ShowGroupPanel = false;
            this.gridView_Machine.OptionsView.ShowNewItemRow = true;
            this.gridView_Machine.InitNewRow += new DevExpress.Data.InitNewRowEventHandler(this.gridView_Machine_Material_InitNewRow);
            this.gridView_Machine.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridView_Machine_FocusedRowChanged);
            this.gridView_Machine.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridView_Machine_CellValueChanged);
            this.gridView_Machine.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridView_Machine_CustomDrawCell);
            // 
            // col机械编码
            // 
            this.col机械编码.Caption = "机械编码";
            this.col机械编码.ColumnEdit = this.repositoryItemTextEditNO;
            this.col机械编码.FieldName = "部标编码";
            this.col机械编码.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
            this.col机械编码.Name = "col机械编码";
            this.col机械编码.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(408));
            this.col机械编码.VisibleIndex = 0;
            this.col机械编码.Width = 80;
            // 
            // col机械名称
            // 
            this.col机械名称.Caption = "机械名称";
            this.col机械名称.ColumnEdit = this.repositoryItemTextEditNormal;
            this.col机械名称.FieldName = "机械名称";
            this.col机械名称.Name = "col机械名称";
            this.col机械名称.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(410));
            this.col机械名称.VisibleIndex = 1;
            this.col机械名称.Width = 120;
            // 
            // col机械规格型号
            // 
            this.col机械规格型号.Caption = "规格型号";
            this.col机械规格型号.ColumnEdit = this.repositoryItemTextEditNormal;
            this.col机械规格型号.FieldName = "规格型号";
            this.col机械规格型号.Name = "col机械规格型号";
            this.col机械规格型号.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(410));
            this.col机械规格型号.VisibleIndex = 2;
            this.col机械规格型号.Width = 85;
            // 
            // col机械单位
            // 
            this.col机械单位.Caption = "单位";
            this.col机械单位.ColumnEdit = this.repositoryItemTextEditNormal;
            this.col机械单位.FieldName = "单位";
            this.col机械单位.Name = "col机械单位";
            this.col机械单位.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(410));
            this.col机械单位.VisibleIndex = 3;
            // 
            // col机械定额数量
            // 
            this.col机械定额数量.Caption = "定额数量";
            this.col机械定额数量.ColumnEdit = this.repositoryItemCalcEdit1;
            this.col机械定额数量.DisplayFormat.FormatString = "g0";
            this.col机械定额数量.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.col机械定额数量.FieldName = "定额数量";
            this.col机械定额数量.Name = "col机械定额数量";
            this.col机械定额数量.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(410));
            this.col机械定额数量.VisibleIndex = 4;
            // 
            // col机械计算数量
            // 
            this.col机械计算数量.Caption = "数量";
            this.col机械计算数量.DisplayFormat.FormatString = "g0";
            this.col机械计算数量.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.col机械计算数量.FieldName = "计算数量";
            this.col机械计算数量.Name = "col机械计算数量";
            this.col机械计算数量.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(826));
            this.col机械计算数量.VisibleIndex = 6;
            // 
            // col机械单价
            // 
            this.col机械单价.Caption = "单价";
            this.col机械单价.ColumnEdit = this.repositoryItemCalcEdit1;
            this.col机械单价.DisplayFormat.FormatString = "F03";
            this.col机械单价.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.col机械单价.FieldName = "单价";
            this.col机械单价.Name = "col机械单价";
            this.col机械单价.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(410));
            this.col机械单价.VisibleIndex = 5;
            // 
            // col机械备注
            // 
            this.col机械备注.Caption = "备注";
            this.col机械备注.ColumnEdit = this.repositoryItemTextEditNormal;
            this.col机械备注.FieldName = "备注";
            this.col机械备注.Name = "col机械备注";
            this.col机械备注.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(410));
            this.col机械备注.VisibleIndex = 7;
            // 
            // col机械总数量
            // 
            this.col机械总数量.Caption = "总数量";
            this.col机械总数量.DisplayFormat.FormatString = "F03";
            this.col机械总数量.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.col机械总数量.FieldName = "总数量";
            this.col机械总数量.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Right;
            this.col机械总数量.Name = "col机械总数量";
            this.col机械总数量.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(826));
            this.col机械总数量.VisibleIndex = 9;
            // 
            // col机械合价
            // 
            this.col机械合价.Caption = "合价";
            this.col机械合价.DisplayFormat.FormatString = "F02";
            this.col机械合价.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.col机械合价.FieldName = "合价";
            this.col机械合价.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Right;
            this.col机械合价.Name = "col机械合价";
            this.col机械合价.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(826));
            this.col机械合价.VisibleIndex = 8;
            // 
            // col仪器仪表编码
            // 
            this.col仪器仪表编码.Caption = "仪器仪表编码";
            this.col仪器仪表编码.ColumnEdit = this.repositoryItemTextEditNO;
            this.col仪器仪表编码.FieldName = "部标编码";
            this.col仪器仪表编码.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
            this.col仪器仪表编码.Name = "col仪器仪表编码";
            this.col仪器仪表编码.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(408));
            this.col仪器仪表编码.VisibleIndex = 0;
            this.col仪器仪表编码.Width = 80;
            // 
            // col仪器仪表名称
            // 
            this.col仪器仪表名称.Caption = "仪器仪表名称";
            this.col仪器仪表名称.ColumnEdit = this.repositoryItemTextEditNormal;
            this.col仪器仪表名称.FieldName = "仪器仪表名称";
            this.col仪器仪表名称.Name = "col仪器仪表名称";
            this.col仪器仪表名称.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(410));
            this.col仪器仪表名称.VisibleIndex = 1;
            this.col仪器仪表名称.Width = 120;
            // 
            // col仪器仪表规格型号
            // 
            this.col仪器仪表规格型号.Caption = "规格型号";
            this.col仪器仪表规格型号.ColumnEdit = this.repositoryItemTextEditNormal;
            this.col仪器仪表规格型号.FieldName = "规格型号";
            this.col仪器仪表规格型号.Name = "col仪器仪表规格型号";
            this.col仪器仪表规格型号.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(410));
            this.col仪器仪表规格型号.VisibleIndex = 2;
            this.col仪器仪表规格型号.Width = 85;
            // 
            // col仪器仪表单位
            // 
            this.col仪器仪表单位.Caption = "单位";
            this.col仪器仪表单位.ColumnEdit = this.repositoryItemTextEditNormal;
            this.col仪器仪表单位.FieldName = "单位";
            this.col仪器仪表单位.Name = "col仪器仪表单位";
            this.col仪器仪表单位.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(410));
            this.col仪器仪表单位.VisibleIndex = 3;
            // 
            // col仪器仪表定额数量
            // 
            this.col仪器仪表定额数量.Caption = "定额数量";
            this.col仪器仪表定额数量.ColumnEdit = this.repositoryItemCalcEdit1;
            this.col仪器仪表定额数量.DisplayFormat.FormatString = "g0";
            this.col仪器仪表定额数量.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.col仪器仪表定额数量.FieldName = "定额数量";
            this.col仪器仪表定额数量.Name = "col仪器仪表定额数量";
            this.col仪器仪表定额数量.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(410));
            this.col仪器仪表定额数量.VisibleIndex = 4;
            // 
            // col仪器仪表计算数量
            // 
            this.col仪器仪表计算数量.Caption = "数量";
            this.col仪器仪表计算数量.DisplayFormat.FormatString = "g0";
            this.col仪器仪表计算数量.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.col仪器仪表计算数量.FieldName = "计算数量";
            this.col仪器仪表计算数量.Name = "col仪器仪表计算数量";
            this.col仪器仪表计算数量.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(826));
            this.col仪器仪表计算数量.VisibleIndex = 6;
            // 
            // col仪器仪表单价
            // 
            this.col仪器仪表单价.Caption = "单价";
            this.col仪器仪表单价.ColumnEdit = this.repositoryItemCalcEdit1;
            this.col仪器仪表单价.DisplayFormat.FormatString = "F03";
            this.col仪器仪表单价.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.col仪器仪表单价.FieldName = "单价";
            this.col仪器仪表单价.Name = "col仪器仪表单价";
            this.col仪器仪表单价.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(410));
            this.col仪器仪表单价.VisibleIndex = 5;
            // 
            // col仪器仪表备注
            // 
            this.col仪器仪表备注.Caption = "备注";
            this.col仪器仪表备注.ColumnEdit = this.repositoryItemTextEditNormal;
            this.col仪器仪表备注.FieldName = "备注";
            this.col仪器仪表备注.Name = "col仪器仪表备注";
            this.col仪器仪表备注.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(410));
            this.col仪器仪表备注.VisibleIndex = 7;
            // 
            // col仪器仪表总数量
            // 
            this.col仪器仪表总数量.Caption = "总数量";
            this.col仪器仪表总数量.DisplayFormat.FormatString = "F03";
            this.col仪器仪表总数量.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.col仪器仪表总数量.FieldName = "总数量";
            this.col仪器仪表总数量.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Right;
            this.col仪器仪表总数量.Name = "col仪器仪表总数量";
            this.col仪器仪表总数量.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(826));
            this.col仪器仪表总数量.VisibleIndex = 9;
            // 
            // col仪器仪表合价
            // 
            this.col仪器仪表合价.Caption = "合价";
            this.col仪器仪表合价.DisplayFormat.FormatString = "F02";
            this.col仪器仪表合价.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.col仪器仪表合价.FieldName = "合价";
            this.col仪器仪表合价.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Right;
            this.col仪器仪表合价.Name = "col仪器仪表合价";
            this.col仪器仪表合价.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(826));
            this.col仪器仪表合价.VisibleIndex = 8;
            // 
            // gridView_Ration
            // 
            this.gridView_Ration.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.col定额编号,
            this.col定额名称,
            this.col单位,
            this.col计算数量,
            this.col状态,
            this.col技工工日,
            this.col普工工日,
            this.col系数,
            this.col材料系数,
            this.col机械系数,
            this.col仪器仪表系数,
            this.col预算技工,
            this.col预算普工,
            this.col段ID,
            this.col冬,
            this.col夜,
            this.col扰,
            this.col特});
            this.gridView_Ration.FixedLineWidth = 1;
            this.gridView_Ration.GroupSummary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Sum, "预算技工", this.col预算技工, ""),
            new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Sum, "预算普工", this.col预算普工, "")});
            this.gridView_Ration.Name = "gridView_Ration";
            this.gridView_Ration.OptionsBehavior.AllowOnlyOneMasterRowExpanded = true;
            this.gridView_Ration.OptionsBehavior.ShowAllTableValuesInFilterPopup = true;
            this.gridView_Ration.OptionsBehavior.ShowEditorOnMouseUp = true;
            this.gridView_Ration.OptionsDetail.AllowExpandEmptyDetails = true;
            this.gridView_Ration.OptionsDetail.AllowZoomDetail = false;
            this.gridView_Ration.OptionsDetail.ShowDetailTabs = true;
            this.gridView_Ration.OptionsHint.ShowCellHints = false;
            this.gridView_Ration.OptionsHint.ShowColumnHeaderHints = false;
            this.gridView_Ration.OptionsNavigation.AutoFocusNewRow = true;
            this.gridView_Ration.OptionsNavigation.EnterMoveNextColumn = true;
            this.gridView_Ration.OptionsSelection.InvertSelection = true;
            this.gridView_Ration.OptionsSelection.MultiSelect = true;
            this.gridView_Ration.OptionsView.ColumnAutoWidth = false;
            this.gridView_Ration.OptionsView.RowAutoHeight = true;
            this.gridView_Ration.OptionsView.ShowFooter = true;
            this.gridView_Ration.OptionsView.ShowNewItemRow = true;
            this.gridView_Ration.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridView_Ration_FocusedRowChanged);
            this.gridView_Ration.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridView_Ration_CellValueChanged);
            this.gridView_Ration.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridView_Ration_KeyDown);
            this.gridView_Ration.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gridView_Ration_MouseDown);
            this.gridView_Ration.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridView_Ration_CustomDrawCell);
            // 
            // col定额编号
            // 
            this.col定额编号.Caption = "定额编号";
            this.col定额编号.ColumnEdit = this.repositoryItemTextEditRation;
            this.col定额编号.FieldName = "定额编号";
            this.col定额编号.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
            this.col定额编号.Name = "col定额编号";
            this.col定额编号.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(479));
            this.col定额编号.VisibleIndex = 0;
            this.col定额编号.Width = 80;
            // 
            // repositoryItemTextEditRation
            // 
            this.repositoryItemTextEditRation.AutoHeight = false;
            this.repositoryItemTextEditRation.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.repositoryItemTextEditRation.Name = "repositoryItemTextEditRation";
            this.repositoryItemTextEditRation.EditValueChanged += new System.EventHandler(this.repositoryItemTextEditRation_EditValueChanged);
            // 
            // col定额名称
            // 
            this.col定额名称.Caption = "定额名称";
            this.col定额名称.ColumnEdit = this.repositoryItemTextEditNormal;
            this.col定额名称.FieldName = "定额名称";
            this.col定额名称.MinWidth = 80;
            this.col定额名称.Name = "col定额名称";
            this.col定额名称.SummaryItem.DisplayFormat = "数量={0}";
            this.col定额名称.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Count;
            this.col定额名称.VisibleIndex = 1;
            this.col定额名称.Width = 120;
            // 
            // col单位
            // 
            this.col单位.Caption = "单位";
            this.col单位.ColumnEdit = this.repositoryItemTextEditNormal;
            this.col单位.FieldName = "单位";
            this.col单位.Name = "col单位";
            this.col单位.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(411));
            this.col单位.VisibleIndex = 2;
            this.col单位.Width = 55;
            // 
            // col计算数量
            // 
            this.col计算数量.Caption = "计算数量";
            this.col计算数量.ColumnEdit = this.repositoryItemCalcEdit1;
            this.col计算数量.DisplayFormat.FormatString = "g0";
            this.col计算数量.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.col计算数量.FieldName = "计算数量";
            this.col计算数量.Name = "col计算数量";
            this.col计算数量.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(410));
            this.col计算数量.VisibleIndex = 3;
            this.col计算数量.Width = 65;
            // 
            // col状态
            // 
            this.col状态.Caption = "状态";
            this.col状态.ColumnEdit = this.repositoryItemComboBox1;
            this.col状态.FieldName = "状态";
            this.col状态.Name = "col状态";
            this.col状态.VisibleIndex = 4;
            this.col状态.Width = 55;
            // 
            // repositoryItemComboBox1
            // 
            this.repositoryItemComboBox1.AutoHeight = false;
            this.repositoryItemComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBox1.Name = "repositoryItemComboBox1";
            this.repositoryItemComboBox1.PrePopupWidth = 0;
            this.repositoryItemComboBox1.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.repositoryItemComboBox1.SelectedIndexChanged += new System.EventHandler(this.repositoryItemComboBox1_SelectedIndexChanged);
            // 
            // col技工工日
            // 
            this.col技工工日.Caption = "技工工日";
            this.col技工工日.ColumnEdit = this.repositoryItemCalcEdit1;
            this.col技工工日.DisplayFormat.FormatString = "f";
            this.col技工工日.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.col技工工日.FieldName = "技工工日";
            this.col技工工日.Name = "col技工工日";
            this.col技工工日.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(826));
            this.col技工工日.VisibleIndex = 5;
            this.col技工工日.Width = 65;
            // 
            // col普工工日
            // 
            this.col普工工日.Caption = "普工工日";
            this.col普工工日.ColumnEdit = this.repositoryItemCalcEdit1;
            this.col普工工日.DisplayFormat.FormatString = "f";
            this.col普工工日.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.col普工工日.FieldName = "普工工日";
            this.col普工工日.Name = "col普工工日";
            this.col普工工日.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(826));
            this.col普工工日.VisibleIndex = 6;
            this.col普工工日.Width = 65;
            // 
            // col系数
            // 
            this.col系数.Caption = "系数";
            this.col系数.ColumnEdit = this.repositoryItemSpinEdit1;
            this.col系数.DisplayFormat.FormatString = "g0";
            this.col系数.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.col系数.FieldName = "系数";
            this.col系数.Name = "col系数";
            this.col系数.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(410));
            this.col系数.VisibleIndex = 7;
            this.col系数.Width = 45;
            // 
            // repositoryItemSpinEdit1
            // 
            this.repositoryItemSpinEdit1.AutoHeight = false;
            this.repositoryItemSpinEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemSpinEdit1.DisplayFormat.FormatString = "g0";
            this.repositoryItemSpinEdit1.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.repositoryItemSpinEdit1.EditFormat.FormatString = "g0";
            this.repositoryItemSpinEdit1.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.repositoryItemSpinEdit1.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.repositoryItemSpinEdit1.MaxValue = new decimal(new int[] {
            99,
            0,
            0,
            65536});
            this.repositoryItemSpinEdit1.Name = "repositoryItemSpinEdit1";
            this.repositoryItemSpinEdit1.UseCtrlIncrement = true;
            this.repositoryItemSpinEdit1.Enter += new System.EventHandler(this.repositoryItemSpinEdit1_Enter);
            // 
            // col材料系数
            // 
            this.col材料系数.Caption = "材料系数";
            this.col材料系数.ColumnEdit = this.repositoryItemSpinEdit1;
            this.col材料系数.DisplayFormat.FormatString = "g0";
            this.col材料系数.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.col材料系数.FieldName = "材料系数";
            this.col材料系数.Name = "col材料系数";
            this.col材料系数.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(410));
            this.col材料系数.VisibleIndex = 8;
            this.col材料系数.Width = 65;
            // 
            // col机械系数
            // 
            this.col机械系数.Caption = "机械系数";
            this.col机械系数.ColumnEdit = this.repositoryItemSpinEdit1;
            this.col机械系数.DisplayFormat.FormatString = "g0";
            this.col机械系数.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.col机械系数.FieldName = "机械系数";
            this.col机械系数.Name = "col机械系数";
            this.col机械系数.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(410));
            this.col机械系数.VisibleIndex = 9;
            this.col机械系数.Width = 65;
            // 
            // col仪器仪表系数
            // 
            this.col仪器仪表系数.Caption = "仪器仪表系数";
            this.col仪器仪表系数.ColumnEdit = this.repositoryItemSpinEdit1;
            this.col仪器仪表系数.DisplayFormat.FormatString = "g0";
            this.col仪器仪表系数.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.col仪器仪表系数.FieldName = "仪器仪表系数";
            this.col仪器仪表系数.Name = "col仪器仪表系数";
            this.col仪器仪表系数.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(410));
            this.col仪器仪表系数.VisibleIndex = 9;
            this.col仪器仪表系数.Width = 65;
            // 
            // col预算技工
            // 
            this.col预算技工.Caption = "预算技工";
            this.col预算技工.DisplayFormat.FormatString = "f";
            this.col预算技工.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.col预算技工.FieldName = "预算技工";
            this.col预算技工.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Right;
            this.col预算技工.Name = "col预算技工";
            this.col预算技工.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(810));
            this.col预算技工.StyleName = "Style1";
            this.col预算技工.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            this.col预算技工.VisibleIndex = 15;
            this.col预算技工.Width = 65;
            // 
            // col预算普工
            // 
            this.col预算普工.Caption = "预算普工";
            this.col预算普工.DisplayFormat.FormatString = "f";
            this.col预算普工.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.col预算普工.FieldName = "预算普工";
            this.col预算普工.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Right;
            this.col预算普工.Name = "col预算普工";
            this.col预算普工.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(810));
            this.col预算普工.StyleName = "Style1";
            this.col预算普工.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            this.col预算普工.VisibleIndex = 16;
            this.col预算普工.Width = 65;
            // 
            // col段ID
            // 
            this.col段ID.Caption = "段名称";
            this.col段ID.ColumnEdit = this.repositoryItemComboBoxSection;
            this.col段ID.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.col段ID.FieldName = "段ID";
            this.col段ID.Name = "col段ID";
            this.col段ID.VisibleIndex = 10;
            // 
            // repositoryItemComboBoxSection
            // 
            this.repositoryItemComboBoxSection.AutoHeight = false;
            this.repositoryItemComboBoxSection.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBoxSection.Name = "repositoryItemComboBoxSection";
            this.repositoryItemComboBoxSection.PrePopupWidth = 0;
            this.repositoryItemComboBoxSection.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.repositoryItemComboBoxSection.DropDownCustomDrawItem += new DevExpress.XtraEditors.ListBoxDrawItemEventHandler(this.repositoryItemComboBoxSection_DropDownCustomDrawItem);
            this.repositoryItemComboBoxSection.SelectedIndexChanged += new System.EventHandler(this.repositoryItemComboBoxSection_SelectedIndexChanged);
            this.repositoryItemComboBoxSection.FormatEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(this.repositoryItemComboBoxSection_FormatEditValue);
            // 
            // col冬
            // 
            this.col冬.Caption = "冬";
            this.col冬.FieldName = "冬";
            this.col冬.Name = "col冬";
            this.col冬.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(386));
            this.col冬.VisibleIndex = 11;
            this.col冬.Width = 25;
            // 
            // col夜
            // 
            this.col夜.Caption = "夜";
            this.col夜.FieldName = "夜";
            this.col夜.Name = "col夜";
            this.col夜.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(386));
            this.col夜.VisibleIndex = 12;
            this.col夜.Width = 25;
            // 
            // col扰
            // 
            this.col扰.Caption = "扰";
            this.col扰.FieldName = "扰";
            this.col扰.Name = "col扰";
            this.col扰.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(386));
            this.col扰.VisibleIndex = 13;
            this.col扰.Width = 25;
            // 
            // col特
            // 
            this.col特.Caption = "特";
            this.col特.FieldName = "特";
            this.col特.Name = "col特";
            this.col特.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(386));
            this.col特.VisibleIndex = 14;
            this.col特.Width = 25;
            // 
            // contextMenuAttach
            // 
            this.contextMenuAttach.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem2,
            this.menuItem1,
            this.menuItemRefreshAllSelMaterial,
            this.menuItemClearAllSelMaterial,
            this.menuItem3,
            this.menuItemRefreshAllSelMachine,
            this.menuItemClearAllSelMachine,
            this.menuItem12,
            this.menuItemRefreshAllSelApparatus,
            this.menuItemClearAllSelApparatus,
            this.menuItem13,
            this.menuItemSelAll,
            this.menuItem7,
            this.menuItem4,
            this.menuItemSwitch工日编辑状态,
            this.menuItem5,
            this.menuItem自动设置冬雨季施工增加费});
            // 
            // menuItem2
            // 
            this.menuItem2.Index = 0;
            this.menuItem2.Text = "取消(&X)";
            // 
            // menuItem1
            // 
            this.menuItem1.Index = 1;
            this.menuItem1.Text = "-";
            // 
            // menuItemRefreshAllSelMaterial
            // 
            this.menuItemRefreshAllSelMaterial.Index = 2;
            this.menuItemRefreshAllSelMaterial.Text = "刷新所有选中项的关联材料(&A)";
            this.menuItemRefreshAllSelMaterial.Click += new System.EventHandler(this.menuItemRefreshAllSelMaterial_Click);
            // 
            // menuItemClearAllSelMaterial
            // 
            this.menuItemClearAllSelMaterial.Index = 3;
            this.menuItemClearAllSelMaterial.Text = "清除所有选中项的关联材料(&B)";
            this.menuItemClearAllSelMaterial.Click += new System.EventHandler(this.menuItemClearAllSelMaterial_Click);
            // 
            // menuItem3
            // 
            this.menuItem3.Index = 4;
            this.menuItem3.Text = "-";
            // 
            // menuItemRefreshAllSelMachine
            // 
            this.menuItemRefreshAllSelMachine.Index = 5;
            this.menuItemRefreshAllSelMachine.Text = "刷新所有选中项的关联机械(&C)";
            this.menuItemRefreshAllSelMachine.Click += new System.EventHandler(this.menuItemRefreshAllSelMachine_Click);
            // 
            // menuItemClearAllSelMachine
            // 
            this.menuItemClearAllSelMachine.Index = 6;
            this.menuItemClearAllSelMachine.Text = "清除所有选中项的关联机械(&D)";
            this.menuItemClearAllSelMachine.Click += new System.EventHandler(this.menuItemClearAllSelMachine_Click);
            // 
            // menuItem12
            // 
            this.menuItem12.Index = 7;
            this.menuItem12.Text = "-";
            // 
            // menuItemRefreshAllSelApparatus
            // 
            this.menuItemRefreshAllSelApparatus.Index = 8;
            this.menuItemRefreshAllSelApparatus.Text = "刷新所有选中项的关联仪器仪表(&C)";
            this.menuItemRefreshAllSelApparatus.Click += new System.EventHandler(this.menuItemRefreshAllSelApparatus_Click);
            // 
            // menuItemClearAllSelApparatus
            // 
            this.menuItemClearAllSelApparatus.Index = 9;
            this.menuItemClearAllSelApparatus.Text = "清除所有选中项的关联仪器仪表(&D)";
            this.menuItemClearAllSelApparatus.Click += new System.EventHandler(this.menuItemClearAllSelApparatus_Click);
            // 
            // menuItem13
            // 
            this.menuItem13.Index = 10;
            this.menuItem13.Text = "-";
            // 
            // menuItemSelAll
            // 
            this.menuItemSelAll.Index = 11;
            this.menuItemSelAll.Text = "全部选中(&Z)";
            this.menuItemSelAll.Click += new System.EventHandler(this.menuItemSelAll_Click);
            // 
            // menuItem7
            // 
            this.menuItem7.Index = 12;
            this.menuItem7.Text = "-";
            // 
            // menuItem4
            // 
            this.menuItem4.Index = 13;
            this.menuItem4.Text = "-";
            // 
            // menuItemSwitch工日编辑状态
            // 
            this.menuItemSwitch工日编辑状态.Index = 14;
            this.menuItemSwitch工日编辑状态.Text = "切换工日编辑状态(&S)";
            this.menuItemSwitch工日编辑状态.Click += new System.EventHandler(this.menuItemSwitch工日编辑状态_Click);
            // 
            // menuItem5
            // 
            this.menuItem5.Index = 15;
            this.menuItem5.Text = "-";
            // 
            // menuItem自动设置冬雨季施工增加费
            // 
            this.menuItem自动设置冬雨季施工增加费.Index = 16;
            this.menuItem自动设置冬雨季施工增加费.Text = "自动设置冬雨季施工增加费(&Y)";
            this.menuItem自动设置冬雨季施工增加费.Click += new System.EventHandler(this.menuItem自动设置冬雨季施工增加费_Click);
            // 
            // gridView_Apparatus
            // 
            this.gridView_Apparatus.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.col仪器仪表编码,
            this.col仪器仪表名称,
            this.col仪器仪表规格型号,
            this.col仪器仪表单位,
            this.col仪器仪表定额数量,
            this.col仪器仪表计算数量,
            this.col仪器仪表单价,
            this.col仪器仪表备注,
            this.col仪器仪表总数量,
            this.col仪器仪表合价});
            this.gridView_Apparatus.FixedLineWidth = 1;
            this.gridView_Apparatus.Name = "gridView_Apparatus";
            this.gridView_Apparatus.OptionsBehavior.ShowEditorOnMouseUp = true;
            this.gridView_Apparatus.OptionsCustomization.AllowFilter = false;
            this.gridView_Apparatus.OptionsCustomization.AllowGroup = false;
            this.gridView_Apparatus.OptionsNavigation.AutoFocusNewRow = true;
            this.gridView_Apparatus.OptionsNavigation.EnterMoveNextColumn = true;
            this.gridView_Apparatus.OptionsSelection.InvertSelection = true;
            this.gridView_Apparatus.OptionsSelection.MultiSelect = true;
            this.gridView_Apparatus.OptionsView.ColumnAutoWidth = false;
            this.gridView_Apparatus.OptionsView.ShowGroupPanel = false;
            this.gridView_Apparatus.OptionsView.ShowNewItemRow = true;
            this.gridView_Apparatus.InitNewRow += new DevExpress.Data.InitNewRowEventHandler(this.gridView_Machine_Material_InitNewRow);
            this.gridView_Apparatus.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridView_Apparatus_FocusedRowChanged);
            this.gridView_Apparatus.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridView_Apparatus_CellValueChanged);
            this.gridView_Apparatus.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridView_Apparatus_CustomDrawCell);
            // 
            // Tab3ARationTabPage
            // 
            this.Controls.Add(this.gridCtrl_Ration);
            this.Size = new System.Drawing.Size(912, 384);
            this.StartFocus = this.gridCtrl_Ration;
            ((System.ComponentModel.ISupportInitialize)(this.m_dataset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridCtrl_Ration)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView_Material)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditNO)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditNormal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCalcEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox材料去向)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView_Machine)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView_Ration)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditRation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxSection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView_Apparatus)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion


        #region 代码
        /// <summary>
        /// Prepares the page for one ration table. dt must belong to a DataSet that also holds
        /// 材料数量初始表. The current project must have at least one section row, and every loaded 新拆更扩
        /// value must exist among the status IDs. The method sets column defaults, writes each
        /// row's 状态 text, removes centrally controlled surcharge columns and binds dt to the grid
        /// last.
        /// </summary>
        internal void Initial(DataTable dt)
        {
            // cx maps column names to case numbers for the switch below. A column name not in the
            // map reads as null and falls to the default case.
            if (Tab3AConstData.cx == null)
            {
                // The column-name index is static and built once, then shared by all pages.
                Hashtable indexTable = new Hashtable(28, 0.5f);
                indexTable.Add("系数", 0);
                indexTable.Add("材料系数", 1);
                indexTable.Add("机械系数", 2);
                indexTable.Add("仪器仪表系数", 3);
                indexTable.Add("冬", 4);
                indexTable.Add("夜", 5);
                indexTable.Add("扰", 6);
                indexTable.Add("特", 7);
                indexTable.Add("单项工程ID", 8);
                indexTable.Add("小节ID", 9);
                indexTable.Add("新拆更扩", 10);
                indexTable.Add("状态", 11);
                indexTable.Add("段ID", 12);
                Tab3AConstData.cx = indexTable;
            }

            // This BeginUpdate is paired with the EndUpdate that follows the column removals
            // further down.
            gridView_Ration.BeginUpdate();

            // The view is sorted by 定额ID so that Find in CustomDrawCell can look up a ration's
            // first problem material by ration ID. A material counts as a problem when its total
            // quantity or price is zero or below, or its code is 'X'.
            m_dv有问题的材料 = new DataView(dt.DataSet.Tables["材料数量初始表"], "总数量<=0 Or 单价<=0 Or 材料编号='X'", "定额ID", DataViewRowState.CurrentRows | DataViewRowState.Unchanged);

            // Source names are added in MaterialSource order. The 材料去向 cell stores the name, and
            // gridView_Material_CellValueChanged maps it back to 材料来源ID.
            repositoryItemComboBox材料去向.Items.BeginUpdate();
            foreach (DataRow dr in Utility.MaterialSource.Rows)
            {
                repositoryItemComboBox材料去向.Items.Add(dr["来源名称"]);
            }
            repositoryItemComboBox材料去向.Items.EndUpdate();

            m_dtRationPiece = new DataTable("定额条目分段表");
            // The query text from Tool.GetString(9) gets the current project ID and an Order By ID
            // clause appended, so Rows[0], used later for the 段ID default, is the lowest section
            // ID.
            Tool.GetProjectDataAdapter(Tool.GetString(9) + GlobalVariant.m_nCurrentSPID + " Order By ID").Fill(m_dtRationPiece);
            // Rows already loaded keep their database IDs. New local sections get IDs that count
            // downward, and 段ID and the combo box refer to them before they are saved.
            m_dtRationPiece.Columns["ID"].AutoIncrement = true;
            m_dtRationPiece.Columns["ID"].AutoIncrementStep = -1;

            if (GlobalVariant.m_bStandardGYS)
            {
                // Only in standard mode does the project's 工程性质 value replace 1 as the default
                // status ID.
                m_nDefaultSPPropID = GlobalVariant.g_variantList.GetIntValue("工程性质", GlobalVariant.m_nCurrentSPID);
            }
            // Status rows are cached statically and loaded only once per process.
            if (m_dtStatus == null)
            {
                m_dtStatus = new DataTable("STATUS");
                // Later Select calls read ID, 描述 and 标志 from these rows, so the loaded table must
                // have all three columns.
                Tool.GetRationDataAdapter(Tool.GetString(10)).Fill(m_dtStatus);
            }
            // Descriptions are added in table order. CellValueChanged finds the status ID again
            // from the chosen text.
            repositoryItemComboBox1.Items.BeginUpdate();
            foreach (DataRow dr in m_dtStatus.Rows)
            {
                repositoryItemComboBox1.Items.Add(dr["描述"]);
            }
            repositoryItemComboBox1.Items.EndUpdate();

            // Fills the section combo with IDs from m_dtRationPiece before the column defaults and
            // binding.
            Fill段名称();

            DataRow[] drArray;
            // Defaults go on dt's columns, so rows from the grid's new-item row and rows made by
            // dt.NewRow in AddNewRation and CopyMoveRation all start filled.
            foreach (DataColumn dc in dt.Columns)
            {
                object objIndex = Tab3AConstData.cx[dc.ColumnName];
                switch (objIndex == null ? -1 : (int)objIndex)
                {
                    // All four coefficients start at 1, so a new row is unscaled until a status
                    // change or a user edit sets them.
                    case 0: // 系数
                    case 1: // 材料系数
                    case 2: // 机械系数
                    case 3: // 仪器仪表系数
                        dc.DefaultValue = 1;
                        break;
                    case 4: // 冬
                    case 5: // 夜
                    case 6: // 扰
                        // Winter, night and interference flags start at 1 for new rows.
                        dc.DefaultValue = 1;
                        break;
                    case 7: // 特
                        // The special-area flag defaults to the project's normal construction
                        // condition value.
                        dc.DefaultValue = GlobalVariant.g_variantList.GetIntValue("正常施工条件", GlobalVariant.m_nCurrentSPID);
                        break;
                    case 8: // 单项工程ID
                        // New rows belong to the current project.
                        dc.DefaultValue = GlobalVariant.m_nCurrentSPID;
                        break;
                    case 9: // 小节ID
                        // A new row starts with no 小节ID, marked as −1.
                        dc.DefaultValue = -1;
                        break;
                    case 10: // 新拆更扩
                        // The new or extension status defaults to the project's 工程性质 when standard
                        // mode is on; otherwise it stays 1.
                        dc.DefaultValue = m_nDefaultSPPropID;
                        break;
                    case 11: // 状态
                        // The default status text must match the default status ID; "新建" is used
                        // when that ID is missing.
                        drArray = m_dtStatus.Select("ID=" + m_nDefaultSPPropID);
                        if (drArray.Length > 0)
                        {
                            dc.DefaultValue = drArray[0]["描述"];
                        }
                        else
                        {
                            dc.DefaultValue = "新建";
                        }
                        break;
                    case 12: // 段ID
                        // Every new ration row defaults to the first loaded section row, so this
                        // needs at least one row in 定额条目分段表 for the current project; an empty
                        // table throws here.
                        dc.DefaultValue = m_dtRationPiece.Rows[0]["ID"];
                        break;
                    default:
                        {
                            // Other columns default to an empty string or 0 so new rows never
                            // carry nulls into the calculations. Auto-increment columns are left
                            // alone.
                            if (dc.DataType == typeof(string))
                            {
                                dc.DefaultValue = "";
                            }
                            else if (!dc.AutoIncrement)
                            {
                                dc.DefaultValue = 0;
                            }
                        }
                        break;
                }
            }
            foreach (DataRow dr in dt.Rows)
            {
                dr.BeginEdit();
                // Each loaded row must have a 新拆更扩 ID that exists in m_dtStatus, because the [0]
                // index throws when nothing matches. AcceptChanges afterwards keeps this
                // display-only status text from marking every row as modified.
                dr["状态"] = m_dtStatus.Select("ID=" + dr["新拆更扩"])[0]["描述"];
                dr.EndEdit();
                // AcceptChanges commits the whole row, so any pending change already on a loaded
                // row is accepted here as well.
                dr.AcceptChanges();
            }

            // The four labour columns share the style named 自定义, whose background colour is set
            // just below. menuItemSwitch工日编辑状态 toggles the two unit-labour columns between this
            // style and none.
            col技工工日.StyleName = col普工工日.StyleName = col预算普工.StyleName = col预算技工.StyleName = "自定义";
            {
                // One ViewStyle carrying the read-only background colour serves every column whose
                // StyleName is 自定义.
                DevExpress.Utils.ViewStyle vs = new DevExpress.Utils.ViewStyle();
                gridCtrl_Ration.Styles.Add(col预算普工.StyleName, vs);
                vs.BackColor = Utility.m_corlorReadOnlyBK;

                // When a project setting controls a surcharge centrally, its flag column is
                // removed. For the winter flag, the automatic menu item is disabled as well.
                if (GlobalVariant.g_variantList.GetBoolValue("冬雨季施工增加费控制", GlobalVariant.m_nCurrentSPID))
                {
                    gridView_Ration.Columns.Remove(col冬);
                    menuItem自动设置冬雨季施工增加费.Enabled = false;
                }
                if (GlobalVariant.g_variantList.GetBoolValue("夜间施工增加费控制", GlobalVariant.m_nCurrentSPID))
                {
                    gridView_Ration.Columns.Remove(col夜);
                }
                if (GlobalVariant.g_variantList.GetBoolValue("工程干扰费控制", GlobalVariant.m_nCurrentSPID))
                {
                    gridView_Ration.Columns.Remove(col扰);
                }
                if (GlobalVariant.g_variantList.GetBoolValue("特殊地区施工增加费控制", GlobalVariant.m_nCurrentSPID))
                {
                    gridView_Ration.Columns.Remove(col特);
                }


                // Closes the update batch opened at the top of Initial, after any surcharge flag
                // columns have been removed.
                gridView_Ration.EndUpdate();

                m_dtConstructStateRatio = new DataTable("TAB");
                // Loaded on each Initial call. GetCodeRation reads 标志, the three ratios and the
                // 起始编号 to 终止编号 range from these rows.
                Tool.GetRationDataAdapter("Select 标志,人工系数,机械系数,材料系数,起始编号,终止编号 From 拆扩更系数表").Fill(m_dtConstructStateRatio);

                // The data is bound only after the columns are removed and the update batch is
                // closed.
                gridCtrl_Ration.DataSource = dt;

                // Editing and the navigator follow the project's read-only flag, applied after
                // binding.
                SetReadOnly();

                // Computed detail columns share the read-only background style.
                col机械计算数量.StyleName = col机械总数量.StyleName =
                    col机械合价.StyleName = col仪器仪表计算数量.StyleName =
                    col仪器仪表总数量.StyleName = col仪器仪表合价.StyleName =
                    col材料计算数量.StyleName = col材料总数量.StyleName = col预算普工.StyleName;

                // Runs after binding and filling the section combo, so the section column is
                // hidden when there are one or no sections.
                SetSectionColumnVisible();

                // Showing material prices to 4 decimals matches the rounding used in the material
                // cell handler.
                if (Utility.表四材料单价保留4位)
                {
                    col材料单价.DisplayFormat.FormatString = "F04";
                }
            }
        }

        /// <summary>
        /// Shows or hides the 段ID column from the section count and its grouping state. It runs at
        /// the end of Initial and of ResetSection. For example, with three sections and the column
        /// at position 10 it stays at 10. After deletes leave one section, it gets −1 and any
        /// grouping on it is removed.
        /// </summary>
        private void SetSectionColumnVisible()
        {
            // A hidden column reports VisibleIndex −1, so only a real shown position is
            // remembered.
            if (col段ID.VisibleIndex >= 0)
            {
                m_nSectionVisibleIndex = col段ID.VisibleIndex;
            }
            // The section column is shown only when more than one section exists. Its last visible
            // position is remembered so it can come back at the same place.
            int iSectionVisibleIndex = repositoryItemComboBoxSection.Items.Count > 1 ? m_nSectionVisibleIndex : -1;
            // When grouped by section, the column stays hidden because the group row already shows
            // it. If only one section is left, the grouping is removed instead.
            if (col段ID.GroupIndex >= 0)
            {
                if (iSectionVisibleIndex == -1)
                {
                    // Removing the group leaves it as an ordinary hidden column, because
                    // iSectionVisibleIndex is already −1.
                    col段ID.GroupIndex = -1;
                }
                else
                {
                    iSectionVisibleIndex = -1;
                }
            }
            col段ID.VisibleIndex = iSectionVisibleIndex;
        }

        /// <summary>
        /// Implements Enter-driven entry: from the code column to the quantity, and from the
        /// quantity to the next row's code column. Enter in any other column keeps the grid's own
        /// handling.
        /// </summary>
        private void gridView_Ration_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode != System.Windows.Forms.Keys.Enter)
            {
                return;
            }
            if (gridView_Ration.FocusedRowHandle == -1) //建立新行时，不为-1
            {
                return;
            }
            if (gridView_Ration.FocusedColumn == col定额编号)
            {
                // Marking the key handled stops the grid's own Enter handling, which would
                // otherwise move one column right under EnterMoveNextColumn.
                e.Handled = true;
                if (m_panelTab3a.toolBarButtonFaterInput.Pushed)
                {
                    DataRow drCurrent = gridView_Ration.GetDataRow(gridView_Ration.FocusedRowHandle);
                    // Only a detached row, the new-item row not yet committed, takes its code from
                    // the panel's current selection.
                    if (drCurrent != null && drCurrent.RowState == DataRowState.Detached)
                    {
                        string strRationCode;
                        if (m_panelTab3a.GetCurSelRation(out strRationCode))
                        {
                            // SetRowCellValue raises CellValueChanged, which fills the row from
                            // the catalogue for this code.
                            gridView_Ration.SetRowCellValue(gridView_Ration.FocusedRowHandle, col定额编号, strRationCode);
                        }
                    }
                }
                // Enter on the code fills in the selected ration in quick-input mode, then jumps
                // to the quantity.
                gridView_Ration.FocusedColumn = col计算数量;
                gridView_Ration.ShowEditor();
                return;
            }
            if (gridView_Ration.FocusedColumn == col计算数量)
            {
                e.Handled = true;
                // Enter on the quantity moves down a row and back to the code column for
                // continuous entry.
                gridView_Ration.FocusedRowHandle++;
                gridView_Ration.FocusedColumn = col定额编号;
                gridView_Ration.ShowEditor();
                return;
            }
        }

        /// <summary>
        /// Colours three ration columns. Returning without setting Handled leaves the default
        /// drawing. Null and DBNull cells are skipped first so Convert.ToDecimal never sees them.
        /// </summary>
        private void gridView_Ration_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            if (e.CellValue == null || e.CellValue == DBNull.Value)
            {
                return;
            }
            if (e.Column == col计算数量)
            {
                // A quantity of zero or less is filled green as a warning.
                if (Convert.ToDecimal(e.CellValue) <= 0)
                {
                    // After filling, the style draws the text and Handled is set so the grid does
                    // not paint over the colour. The other coloured branches work the same way.
                    e.Graphics.FillRectangle(Brushes.Green, e.Bounds);
                    e.Style.DrawString(e.Graphics, e.DisplayText, e.Bounds);
                    e.Handled = true;
                    return;
                }
            }
            else if (e.Column == col定额名称)
            {
                // Selected rows keep the normal selection colours, and the lookup is skipped when
                // no material has a problem.
                if (gridView_Ration.IsRowSelected(e.RowHandle) || m_dv有问题的材料.Count == 0)
                {
                    return;
                }
                DataRow drCurrent = gridView_Ration.GetDataRow(e.RowHandle);
                if (drCurrent == null)
                {
                    return;
                }
                // Find searches the view's sort key, 定额ID, with the ration's ID. −1 means no
                // problem material belongs to this ration.
                int nPos = m_dv有问题的材料.Find(Convert.ToInt32(drCurrent["ID"]));
                if (nPos == -1)
                {
                    return;
                }
                Color clr;
                // Red marks a ration whose first problem material has the custom design code;
                // green marks any other problem material.
                if (m_dv有问题的材料[nPos]["材料编号"].Equals(Panel_Tab3AInfo.m_strCustomDesignNO))
                {
                    clr = Color.Red;
                }
                else
                {
                    clr = Color.Green;
                }
                e.Graphics.FillRectangle(new SolidBrush(clr), e.Bounds);
                e.Style.DrawString(e.Graphics, e.DisplayText, e.Bounds);
                e.Handled = true;
            }
            else if (e.Column == col定额编号)
            {
                if (gridView_Ration.IsRowSelected(e.RowHandle))
                {
                    return;
                }
                DataRow drCurrent = gridView_Ration.GetDataRow(e.RowHandle);
                if (drCurrent == null)
                {
                    return;
                }
                // The code cell is coloured by 新拆更扩. IDs 2 to 5 each have their own colour, and
                // every other value gets light grey.
                object obj = drCurrent["新拆更扩"];
                Color clr;
                if (obj.Equals(2))
                {
                    clr = Color.FromArgb(219, 249, 191);
                }
                else if (obj.Equals(3))
                {
                    clr = Color.FromArgb(213, 223, 249);
                }
                else if (obj.Equals(4))
                {
                    clr = Color.FromArgb(192, 192, 192);
                }
                else if (obj.Equals(5))
                {
                    clr = Color.FromArgb(243, 190, 234);
                }
                else
                {
                    clr = Color.FromArgb(245, 245, 245);
                }
                e.Graphics.FillRectangle(new SolidBrush(clr), e.Bounds);
                e.Style.DrawString(e.Graphics, e.DisplayText, e.Bounds);
                e.Handled = true;
            }
        }

        /// <summary>
        /// Sets the row's labour, machine and material coefficients from GetCodeRation for its code
        /// and 新拆更扩, then recomputes 预算技工 and 预算普工 from them. Callers wrap it in BeginEdit and
        /// EndEdit. Unlike CalculateYSJGPG, it does not read Utility.表三甲单位工日按乘以系数后输出 and always
        /// multiplies the ratio by the quantity first.
        /// </summary>
        private void RationConstructStatusChanged(DataRow dr)
        {
            decimal codeRatio, machineRatio, materialRatio;
            // The cast needs 新拆更扩 to hold an int, and the casts below need decimal quantity and
            // labour values. Any other stored type throws InvalidCastException.
            GetCodeRation(out codeRatio, out machineRatio, out materialRatio,
                dr["定额编号"].ToString(),
                (int)dr["新拆更扩"]);
            dr["系数"] = codeRatio;
            dr["机械系数"] = machineRatio;
            dr["材料系数"] = materialRatio;

            // The labour result is rounded from the scaled ratio times the unit labour. For
            // example, 系数 1.2 and 计算数量 3 give 3.6; with 技工工日 2.5 that makes 预算技工 9.00.
            codeRatio = codeRatio * (decimal)dr["计算数量"];
            dr["预算技工"] = GARLETORMath.Round((decimal)codeRatio * (decimal)dr["技工工日"], 2);
            dr["预算普工"] = GARLETORMath.Round((decimal)codeRatio * (decimal)dr["普工工日"], 2);
        }

        /// <summary>
        /// Recomputes budget labour after a quantity, coefficient, unit or unit-labour change, and
        /// keeps the stored unit labour at 2 decimals.
        /// </summary>
        private void CalculateYSJGPG(DataRow dr)
        {
            // The stored unit labour is first rounded to 2 decimals, so both branches below start
            // from the rounded value.
            dr["技工工日"] = GARLETORMath.Round(Convert.ToDecimal(dr["技工工日"]), 2);
            dr["普工工日"] = GARLETORMath.Round(Convert.ToDecimal(dr["普工工日"]), 2);

            decimal ration = Convert.ToDecimal(dr["计算数量"]);

            decimal technic, general;

            // This flag changes the rounding order. For example, with 技工工日 0.33, 系数 1.1 and 计算数量
            // 10, rounding first gives 0.36 and then 3.60. The else branch gives 11 × 0.33 = 3.63.
            if (Utility.表三甲单位工日按乘以系数后输出)
            {
                technic = GARLETORMath.Round(dr["技工工日"], dr["系数"], 2);
                general = GARLETORMath.Round(dr["普工工日"], dr["系数"], 2);

                dr["预算技工"] = GARLETORMath.Round(technic, ration, 2);
                dr["预算普工"] = GARLETORMath.Round(general, ration, 2);
            }
            else
            {
                // Here the coefficient and the quantity are multiplied unrounded, and only the
                // final product is rounded.
                decimal codeRatio = Convert.ToDecimal(dr["系数"]) * ration;

                dr["预算技工"] = GARLETORMath.Round(codeRatio, Convert.ToDecimal(dr["技工工日"]), 2);
                dr["预算普工"] = GARLETORMath.Round(codeRatio, Convert.ToDecimal(dr["普工工日"]), 2);
            }
        }

        /// <summary>
        /// Dispatches on the edited ration column. Quantity, coefficient and labour edits recompute
        /// labour, 状态 resets coefficients from the ratio table, 定额编号 reloads the row from the
        /// catalogue, and 单位 converts the quantity. Quantity and item coefficient edits then also
        /// rescale linked items through the panel.
        /// </summary>
        private void gridView_Ration_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            DataRow dr = null;
            if (e.Column == col计算数量 || e.Column == col系数 || e.Column == col技工工日 || e.Column == col普工工日)
            {
                dr = gridView_Ration.GetDataRow(e.RowHandle);
                if (dr == null)
                {
                    return;
                }
                dr.BeginEdit();
                // A quantity edit goes through GARLETORNumberInfo.ConvertRation together with the
                // unit column. Coefficient and labour edits are only rounded to 2 decimals.
                if (e.Column == col计算数量)
                {
                    GARLETORNumberInfo.ConvertRation(dr, "单位", "计算数量");
                }
                else
                {
                    // The cast needs the stored value to be a decimal, so the edited column must
                    // be typed decimal in the table.
                    dr[e.Column.FieldName] = GARLETORMath.Round((decimal)dr[e.Column.FieldName],  2);
                }
                CalculateYSJGPG(dr);
                dr.EndEdit();
            }
            else if (e.Column == col状态)
            {
                dr = gridView_Ration.GetDataRow(e.RowHandle);
                if (dr == null)
                {
                    return;
                }
                dr.BeginEdit();
                // The chosen description must exist in m_dtStatus, because the ID is found by its
                // text and [0] throws when nothing matches.
                dr["新拆更扩"] = m_dtStatus.Select("描述='" + e.Value + "'")[0]["ID"];
                // The coefficients and budget labour are recalculated before the panel is told, so
                // the panel sees the new values.
                RationConstructStatusChanged(dr);
                m_panelTab3a.ConstructStatusChanged(dr);
                dr.EndEdit();
            }
            else if (e.Column == col定额编号)
            {
                dr = gridView_Ration.GetDataRow(e.RowHandle);
                if (dr == null)
                {
                    return;
                }
                // The code is matched in the project's selected ration library. Single quotes are
                // doubled so the code can sit inside the SQL literal.
                string strSQL = string.Format("Select * From 标准定额表 Where 定额库ID = {0} and 定额编号 = '{1}'",
                GlobalVariant.g_variantList.GetIntValue("定额库ID", GlobalVariant.m_nCurrentSPID), dr["定额编号"].ToString().Replace("'", "''"));
                // The reader is closed on every path. Closing it again at the end after the refill
                // branch already closed it is allowed for a data reader.
                OleDbDataReader odr = Tool.GetRationReader(strSQL);
                // When no catalogue row matches, the row keeps its values and only
                // ChangeLinkedCode runs below.
                if (odr.Read())
                {
                    // Only rows already in the table ask for confirmation. A new, detached row is
                    // filled from the catalogue without a prompt. Declining keeps the old data and
                    // only relinks the code.
                    if (dr.RowState != DataRowState.Detached && MessageBox.Show("是否替换现有定额数据以及关联材料/机械/设备?", GlobalVariant.TitleString, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    {
                        odr.Close();
                        m_panelTab3a.ChangeLinkedCode(dr);
                        return;
                    }
                    try
                    {
                        dr.BeginEdit();
                        dr["定额名称"] = odr["条目名称"];
                        dr["小节ID"] = odr["小节ID"];
                        dr["单位"] = odr["单位"];
                        dr["技工工日"] = odr["技工工日"];
                        dr["普工工日"] = odr["普工工日"];
                        // Budget labour is cleared before RationConstructStatusChanged recomputes
                        // it from the new catalogue labour and ratios.
                        dr["预算技工"] = 0;
                        dr["预算普工"] = 0;
                        odr.Close();
                        RationConstructStatusChanged(dr);
                        dr.EndEdit();
                        // Existing rows lose their old linked items first, so the lookups below do
                        // not add to the previous code's items.
                        if (dr.RowState != DataRowState.Detached)
                        {
                            m_panelTab3a.DeleteLinkedCode(dr["ID"]);
                        }
                        else
                        {
                            // Moving the currency position ends the pending new row so it is added
                            // to the table. The linked material and machine lookups below then run
                            // against a committed row.
                            CurrencyManager cm = (CurrencyManager)this.BindingContext[gridCtrl_Ration.DataSource];
                            cm.Position = cm.Position + 1;
                        }
                        // Machines are fetched before materials. Apparatus is not fetched on this
                        // path, unlike in AddNewRation.
                        m_panelTab3a.GetLinkedMachine(dr);
                        m_panelTab3a.GetLinkedMaterial(dr);
                    }
                    catch (Exception ex)
                    {
                        // A failure is only reported, and the row keeps whatever fields were
                        // already written.
                        MessageBox.Show(ex.Message);
                    }
                }
                odr.Close();
                // Every path that reaches the lookup ends in ChangeLinkedCode, whether the row was
                // refilled, declined or not found.
                m_panelTab3a.ChangeLinkedCode(dr);
            }
            else if (e.Column == col单位)
            {
                dr = gridView_Ration.GetDataRow(e.RowHandle);
                if (dr == null)
                {
                    return;
                }
                dr.BeginEdit();
                // Labour is recomputed only when ConvertRation returns true.
                if (GARLETORNumberInfo.ConvertRation(dr, "单位", "计算数量"))
                {
                    CalculateYSJGPG(dr);
                }
                dr.EndEdit();
            }
            // This runs after the branch above, so a quantity edit both recalculates labour and
            // rescales linked items. Index 0 stands for a quantity change, and 1 to 3 stand for
            // the material, machine and apparatus coefficients.
            if (e.Column == col计算数量 || e.Column == col材料系数 || e.Column == col机械系数 || e.Column == col仪器仪表系数)
            {
                try
                {
                    // dr is still null when only a coefficient column changed, since the first
                    // branch did not fetch it.
                    if (dr == null)
                    {
                        dr = gridView_Ration.GetDataRow(e.RowHandle);
                    }
                    if (dr == null)
                    {
                        return;
                    }
                    int index = 0;
                    if (e.Column == col材料系数)
                    {
                        index = 1;
                    }
                    else if (e.Column == col机械系数)
                    {
                        index = 2;
                    }
                    else if (e.Column == col仪器仪表系数)
                    {
                        index = 3;
                    }
                    m_panelTab3a.ChangedLinkedNumber(dr, index);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        private void repositoryItemComboBox1_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // The editor is closed on selection so the status change takes effect at once, without
            // leaving the cell.
            gridView_Ration.CloseEditor();
        }

        /// <summary>
        /// Looks up the labour, machine and material ratios for a code and status. All three start
        /// at 1, so a status ID missing from m_dtStatus, or a range miss, leaves them at 1. Errors
        /// are shown in a message box instead of being thrown, so callers always get values back.
        /// </summary>
        private void GetCodeRation(out decimal codeRatio, out decimal machineRatio, out decimal materialRatio, string rationCode, int nStateID)
        {
            codeRatio = 1;
            machineRatio = 1;
            materialRatio = 1;
            try
            {
                DataRow[] rowTemp = m_dtStatus.Select("ID= " + nStateID);
                if (rowTemp.Length > 0)
                {
                    // Codes are matched as strings against the 起始编号 and 终止编号 range of the status's
                    // 标志. For example, 'TX3-010' falls between 'TX1-001' and 'TX9-999'. The
                    // table's values apply only when exactly one range matches; with zero or
                    // several matches all three ratios stay at 1.
                    DataRow[] rowSet = m_dtConstructStateRatio.Select("标志 = '" + rowTemp[0]["标志"] + "' And 终止编号 >= '" + rationCode + "' And 起始编号 <= '" + rationCode + "'");

                    if (rowSet.Length == 1)
                    {
                        // A null ratio in the table becomes 0, not the default 1, so that part of
                        // the cost is zeroed for this status.
                        codeRatio = decimal.Parse(rowSet[0]["人工系数"].Equals(DBNull.Value) ? "0" : rowSet[0]["人工系数"].ToString());
                        machineRatio = decimal.Parse(rowSet[0]["机械系数"].Equals(DBNull.Value) ? "0" : rowSet[0]["机械系数"].ToString());
                        materialRatio = decimal.Parse(rowSet[0]["材料系数"].Equals(DBNull.Value) ? "0" : rowSet[0]["材料系数"].ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, GlobalVariant.TitleString);
            }
        }

        /// <summary>
        /// Tells the panel about the newly focused committed ration. Negative handles, which group
        /// rows and the new-item row use, and detached rows are skipped.
        /// </summary>
        private void gridView_Ration_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            if (e.FocusedRowHandle < 0)
            {
                return;
            }

            DataRow drCurrent = gridView_Ration.GetDataRow(e.FocusedRowHandle);
            if (drCurrent == null)
            {
                return;
            }
            if (drCurrent.RowState == DataRowState.Detached)
            {
                return;
            }
            // The panel is told whether the grid is grouped by section alone, with no other
            // grouping.
            m_panelTab3a.RationRowChanged(drCurrent,
                            gridView_Ration.GroupedColumns.Count == 1 &&
                            col段ID.GroupIndex == 0);
        }

        /// <summary>
        /// Asks for confirmation, then for each selected ration deletes its linked materials and
        /// fetches them again, all under a wait cursor.
        /// </summary>
        private void menuItemRefreshAllSelMaterial_Click(object sender, System.EventArgs e)
        {
            Form frm = this.FindForm();
            if (MessageBox.Show(frm, "真的要刷新所有选中项的关联材料吗?", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }
            using (new WaitCursor(frm))
            {
                // The selection can include group rows, for which GetDataRow returns null. Those
                // are skipped below.
                int[] selRows = gridView_Ration.GetSelectedRows();
                if (selRows == null)
                {
                    return;
                }
                DataRow dr;
                foreach (int nRow in selRows)
                {
                    dr = gridView_Ration.GetDataRow(nRow);
                    if (dr != null)
                    {
                        // Deleting before fetching makes the refresh replace the items instead of
                        // adding to them.
                        m_panelTab3a.DeleteLinkedMaterial(dr["ID"]);
                        m_panelTab3a.GetLinkedMaterial(dr);
                    }
                }
            }
        }

        /// <summary>
        /// Same flow as the material refresh, except that the linked materials are only deleted.
        /// </summary>
        private void menuItemClearAllSelMaterial_Click(object sender, System.EventArgs e)
        {
            Form frm = this.FindForm();
            if (MessageBox.Show(frm, "真的要清除所有选中项的关联材料吗?", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }
            using (new WaitCursor(frm))
            {
                int[] selRows = gridView_Ration.GetSelectedRows();
                if (selRows == null)
                {
                    return;
                }
                DataRow dr;
                foreach (int nRow in selRows)
                {
                    dr = gridView_Ration.GetDataRow(nRow);
                    if (dr != null)
                    {
                        m_panelTab3a.DeleteLinkedMaterial(dr["ID"]);
                    }
                }
            }
        }

        /// <summary>
        /// Machine counterpart of the material refresh: delete, then fetch again for every selected
        /// ration.
        /// </summary>
        private void menuItemRefreshAllSelMachine_Click(object sender, System.EventArgs e)
        {
            Form frm = this.FindForm();
            if (MessageBox.Show(frm, "真的要刷新所有选中项的关联机械吗?", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }
            using (new WaitCursor(frm))
            {
                int[] selRows = gridView_Ration.GetSelectedRows();
                if (selRows == null)
                {
                    return;
                }
                DataRow dr;
                foreach (int nRow in selRows)
                {
                    dr = gridView_Ration.GetDataRow(nRow);
                    if (dr != null)
                    {
                        m_panelTab3a.DeleteLinkedMachine(dr["ID"]);
                        m_panelTab3a.GetLinkedMachine(dr);
                    }
                }
            }
        }

        /// <summary>
        /// Machine counterpart of the material clear.
        /// </summary>
        private void menuItemClearAllSelMachine_Click(object sender, System.EventArgs e)
        {
            Form frm = this.FindForm();
            if (MessageBox.Show(frm, "真的要清除所有选中项的关联机械吗?", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }
            using (new WaitCursor(frm))
            {
                int[] selRows = gridView_Ration.GetSelectedRows();
                if (selRows == null)
                {
                    return;
                }
                DataRow dr;
                foreach (int nRow in selRows)
                {
                    dr = gridView_Ration.GetDataRow(nRow);
                    if (dr != null)
                    {
                        m_panelTab3a.DeleteLinkedMachine(dr["ID"]);
                    }
                }
            }
        }

        /// <summary>
        /// Apparatus counterpart of the refresh. Its menu item exists only when Tool.HasApparatus
        /// is true.
        /// </summary>
        private void menuItemRefreshAllSelApparatus_Click(object sender, System.EventArgs e)
        {
            Form frm = this.FindForm();
            if (MessageBox.Show(frm, "真的要刷新所有选中项的关联仪器仪表吗?", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }
            using (new WaitCursor(frm))
            {
                int[] selRows = gridView_Ration.GetSelectedRows();
                if (selRows == null)
                {
                    return;
                }
                DataRow dr;
                foreach (int nRow in selRows)
                {
                    dr = gridView_Ration.GetDataRow(nRow);
                    if (dr != null)
                    {
                        m_panelTab3a.DeleteLinkedApparatus(dr["ID"]);
                        m_panelTab3a.GetLinkedApparatus(dr);
                    }
                }
            }
        }

        /// <summary>
        /// Apparatus counterpart of the clear, also present only when apparatus exists.
        /// </summary>
        private void menuItemClearAllSelApparatus_Click(object sender, System.EventArgs e)
        {
            Form frm = this.FindForm();
            if (MessageBox.Show(frm, "真的要清除所有选中项的关联仪器仪表吗?", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }
            using (new WaitCursor(frm))
            {
                int[] selRows = gridView_Ration.GetSelectedRows();
                if (selRows == null)
                {
                    return;
                }
                DataRow dr;
                foreach (int nRow in selRows)
                {
                    dr = gridView_Ration.GetDataRow(nRow);
                    if (dr != null)
                    {
                        m_panelTab3a.DeleteLinkedApparatus(dr["ID"]);
                    }
                }
            }
        }

        /// <summary>
        /// Selects every row, so the refresh and clear commands then act on all rations.
        /// </summary>
        private void menuItemSelAll_Click(object sender, System.EventArgs e)
        {
            gridView_Ration.SelectAll();
        }

        /// <summary>
        /// This creates the 冬雨季施工增加费 table if it is missing. In the ration database the table holds
        /// default code ranges; in the project database it holds ranges per 单项工程ID. With bIsRation,
        /// the ranges are also loaded into dtSrc ordered by start code.
        /// </summary>
        private void CreateDYJSGZJFTable(OleDbConnection con, OleDbTransaction trans, bool bIsRation, ref DataTable dtSrc)
        {
            // The schema query asks only for a user table named 冬雨季施工增加费, so zero rows means the
            // table does not exist yet in this database.
            DataTable dt = con.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, "冬雨季施工增加费", "TABLE" });
            if (dt.Rows.Count == 0)
            {
                if (bIsRation)
                {
                    // The ration-side table has a 专业 column defaulting to 0 and no 单项工程ID. Only
                    // the project-side table ties ranges to a project.
                    new OleDbCommand("CREATE TABLE [冬雨季施工增加费] (\r\n\t[IID] int IDENTITY (1, 1) NOT NULL PRIMARY KEY,\r\n\t[起始定额编号] varchar (50) NOT NULL ,\r\n\t[终止定额编号] varchar (50) NOT NULL,\r\n\t[专业] int NOT NULL Default 0)", con, trans).ExecuteNonQuery();
                    // The upper bounds end in letters so that, under string comparison, codes with
                    // trailing suffixes after the last number still fall inside the range.
                    new OleDbCommand("Insert Into 冬雨季施工增加费 (起始定额编号,终止定额编号) Values ('TX1-001','TX9-999ZZZ')", con, trans).ExecuteNonQuery();
                    new OleDbCommand("Insert Into 冬雨季施工增加费 (起始定额编号,终止定额编号) Values ('XB-0001','XB-9999ZZZ')", con, trans).ExecuteNonQuery();
                    new OleDbCommand("Insert Into 冬雨季施工增加费 (起始定额编号,终止定额编号) Values ('DS7-001','DS7-032ZZZ')", con, trans).ExecuteNonQuery();
                    new OleDbCommand("Insert Into 冬雨季施工增加费 (起始定额编号,终止定额编号) Values ('DS8-001','DS8-051ZZZ')", con, trans).ExecuteNonQuery();
                    new OleDbCommand("Insert Into 冬雨季施工增加费 (起始定额编号,终止定额编号) Values ('DS9-001','DS9-024ZZZ')", con, trans).ExecuteNonQuery();
                }
                else
                {
                    // The project-side table starts empty. Its rows come from copying the ration
                    // defaults in the menu handler.
                    new OleDbCommand("CREATE TABLE [冬雨季施工增加费] (\r\n\t[IID] int IDENTITY (1, 1) NOT NULL PRIMARY KEY,\r\n\t[单项工程ID] int NOT NULL ,\r\n\t[起始定额编号] varchar (50) NOT NULL ,\r\n\t[终止定额编号] varchar (50) NOT NULL)", con, trans).ExecuteNonQuery();
                }
            }
            else
            {
                // dt here only holds the schema lookup result, not the data.
                dt.Clear();
            }
            dt.Dispose();
            dt = null;

            if (bIsRation)
            {
                // The adapter's command is enlisted in trans, because OleDb rejects commands on a
                // connection with a pending local transaction unless they carry it.
                OleDbDataAdapter da = new OleDbDataAdapter("Select 起始定额编号,终止定额编号 From 冬雨季施工增加费 Order By 起始定额编号", con);
                da.SelectCommand.Transaction = trans;
                da.Fill(dtSrc);
            }
        }

        /// <summary>
        /// Makes sure both databases have the range table, then loads the current project's ranges
        /// or seeds them from the ration defaults. The user edits them in DYJSGZJFForm. On OK they
        /// are saved, and each ration's 冬 flag is set from the saved ranges.
        /// </summary>
        private void menuItem自动设置冬雨季施工增加费_Click(object sender, System.EventArgs e)
        {
            OleDbTransaction trans = null;
            try
            {
                trans = Tool.ConnectionRation.BeginTransaction();

                DataTable dtRationDYJSGZJF = new DataTable();
                CreateDYJSGZJFTable(Tool.ConnectionRation, trans, true, ref dtRationDYJSGZJF);

                // The ration database and the project database use separate connections. The first
                // transaction is committed before the project one starts, so a failure in the
                // second cannot roll back the table just created.
                trans.Commit();
                trans = Tool.ConnectionProject.BeginTransaction();

                // With bIsRation false the helper only creates the table and leaves
                // dtRationDYJSGZJF alone, so it still holds the ration defaults.
                CreateDYJSGZJFTable(Tool.ConnectionProject, trans, false, ref dtRationDYJSGZJF);

                // The ration defaults are kept under a second name while dtRationDYJSGZJF is
                // reused for the project rows.
                DataTable dtRationDYJSGZJFLooked = dtRationDYJSGZJF;
                dtRationDYJSGZJF = new DataTable("冬雨季施工增加费");
                // Select * keeps IID and 单项工程ID in the schema, which the copy loop and the command
                // generator below use.
                OleDbDataAdapter da = new OleDbDataAdapter("Select * From 冬雨季施工增加费 Where 单项工程ID=" + GlobalVariant.m_nCurrentSPID + " Order By 起始定额编号", Tool.ConnectionProject);
                da.SelectCommand.Transaction = trans;
                da.Fill(dtRationDYJSGZJF);

                trans.Commit();
                // trans is cleared after each commit so the catch block never rolls back a
                // finished transaction.
                trans = null;

                // When this project has no ranges yet, the ration library's defaults are copied in
                // with the current project ID. The IID column counts downward until the rows are
                // saved.
                if (dtRationDYJSGZJF.Rows.Count == 0)
                {
                    dtRationDYJSGZJF.Columns["IID"].AutoIncrement = true;
                    dtRationDYJSGZJF.Columns["IID"].AutoIncrementStep = -1;
                    foreach (DataRow dr in dtRationDYJSGZJFLooked.Rows)
                    {
                        DataRow DataRowed = dtRationDYJSGZJF.NewRow();
                        foreach (DataColumn dc in dtRationDYJSGZJF.Columns)
                        {
                            if (dc.ColumnName == "IID")
                            {
                                continue;
                            }
                            // Only columns present in both tables are copied, here 起始定额编号 and
                            // 终止定额编号. The ration side has no 单项工程ID, which is set just after.
                            if (dtRationDYJSGZJFLooked.Columns.Contains(dc.ColumnName))
                            {
                                DataRowed[dc] = dr[dc.ColumnName];
                            }
                        }
                        DataRowed["单项工程ID"] = GlobalVariant.m_nCurrentSPID;
                        dtRationDYJSGZJF.Rows.Add(DataRowed);
                    }
                }

                dtRationDYJSGZJFLooked.Clear();
                dtRationDYJSGZJFLooked.Dispose();
                dtRationDYJSGZJFLooked = null;

                // Nothing is written before the dialog returns OK, so Cancel leaves the databases
                // with only the tables created above.
                using (DYJSGZJFForm frmDYJSGZJF = new DYJSGZJFForm(dtRationDYJSGZJF))
                {
                    if (frmDYJSGZJF.ShowDialog(this) == DialogResult.OK)
                    {
                        trans = Tool.ConnectionProject.BeginTransaction();
                        {
                            // Saving runs in its own project transaction, which the catch block
                            // rolls back if the generator throws.
                            OleDbCommandGenerator ocg = new OleDbCommandGenerator(dtRationDYJSGZJF);
                            ocg.AutoIncField = "IID";
                            ocg.SetAutoIncFieldAsPKField();
                            ocg.Execute(trans, false);
                        }
                        trans.Commit();
                        trans = null;

                        // dt is the table bound in Initial, so the flag is written to every
                        // ration, including rows hidden by a filter or collapsed group.
                        DataTable dt = gridCtrl_Ration.DataSource as DataTable;
                        Object objRationCode;
                        bool bSelected;
                        foreach (DataRow dr in dt.Rows)
                        {
                            objRationCode = dr["定额编号"];
                            // The range test compares strings, as in GetCodeRation. 冬 becomes true
                            // only for codes inside some saved range and false for all others.
                            bSelected = dtRationDYJSGZJF.Select("起始定额编号<='" + objRationCode + "' And 终止定额编号>='" + objRationCode + "'").Length > 0;
                            // Writing only on a difference keeps rows whose flag already matches
                            // from turning Modified.
                            if (Convert.ToBoolean(dr["冬"]) != bSelected)
                            {
                                dr["冬"] = bSelected;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                try
                {
                    if (trans != null)
                    {
                        // Rollback errors are dropped so the original exception is the one shown.
                        trans.Rollback();
                    }
                }
                catch { }
                MessageBox.Show(this, ex.Message, "错误");
            }
        }

        /// <summary>
        /// Toggles whether 技工工日 and 普工工日 can be edited. The current StyleName tells which state the
        /// columns are in, starting from the locked 自定义 state that Initial sets.
        /// </summary>
        private void menuItemSwitch工日编辑状态_Click(object sender, System.EventArgs e)
        {
            if (col技工工日.StyleName == "自定义")
            {
                col技工工日.StyleName = "";
                // Clearing ReadOnly makes the labour columns editable. Setting it again locks them
                // and restores the read-only background style.
                col技工工日.Options &= ~(ColumnOptions.ReadOnly | ColumnOptions.ShowInCustomizationForm);
                // CanMoved is granted only while the columns are editable and is taken away again
                // when they are locked.
                col技工工日.Options |= ColumnOptions.CanMoved;
            }
            else
            {
                col技工工日.StyleName = "自定义";
                col技工工日.Options |= (ColumnOptions.ReadOnly | ColumnOptions.ShowInCustomizationForm);
                col技工工日.Options &= ~(ColumnOptions.CanMoved);
            }
            col普工工日.StyleName = col技工工日.StyleName;
            // 普工工日 always mirrors 技工工日, so both columns switch together.
            col普工工日.Options = col技工工日.Options;
        }

        /// <summary>
        /// Opens contextMenuAttach for right clicks. The grid fills the page, so the view's hit
        /// coordinates also serve as page coordinates for Show.
        /// </summary>
        private void gridView_Ration_MouseDown(object sender, MouseEventArgs e)
        {
            if (!e.Button.Equals(MouseButtons.Right))
            {
                return;
            }
            System.Drawing.Point point = new Point(e.X, e.Y);
            GridHitInfo hitInfo = gridView_Ration.CalcHitInfo(point);
            // The menu opens over data rows or empty grid space, but not over headers, group rows
            // or the footer.
            if (hitInfo.RowHandle >= 0 || hitInfo.HitTest == GridHitTest.Empty)
            {
                contextMenuAttach.Show(this, point);
            }
        }

        /// <summary>
        /// Returns null when the focused handle is a group row or no data row is focused.
        /// </summary>
        internal DataRow GetCurrentDataRow()
        {
            return gridView_Ration.GetDataRow(gridView_Ration.FocusedRowHandle);
        }

        /// <summary>
        /// Copies the catalogue fields from drNew, a row shaped like 标准定额表 that names its title
        /// 条目名称, onto drOld, and recomputes its coefficients and budget labour. Any exception is
        /// caught and ignored.
        /// </summary>
        internal void ReplaceDataRow(DataRow drOld, DataRow drNew)
        {
            try
            {
                drOld.BeginEdit();
                drOld["定额编号"] = drNew["定额编号"];
                drOld["小节ID"] = drNew["小节ID"];
                drOld["定额名称"] = drNew["条目名称"];
                drOld["单位"] = drNew["单位"];
                drOld["技工工日"] = drNew["技工工日"];
                drOld["普工工日"] = drNew["普工工日"];
                RationConstructStatusChanged(drOld);
                drOld.EndEdit();

            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Adds a ration built from catalogue row dr to dt and fetches its linked materials,
        /// machines and, when present, apparatus. It then focuses the quantity cell with the editor
        /// open.
        /// </summary>
        internal void AddNewRation(DataRow dr, DataTable dt)
        {
            try
            {
                // The focus handler is detached while adding so the panel is not told about
                // intermediate rows. The finally block always re-attaches it.
                gridView_Ration.FocusedRowChanged -= new FocusedRowChangedEventHandler(gridView_Ration_FocusedRowChanged);
                gridView_Ration.BeginUpdate();
                // Sorting and filters are cleared so the new row is not hidden and lands where the
                // search below can find it.
                gridView_Ration.ClearSorting();
                gridView_Ration.ClearColumnsFilter();
                gridView_Ration.CloseEditor();
                // NewRow applies the defaults set in Initial, such as 段ID and 新拆更扩, before
                // ReplaceDataRow fills the catalogue fields.
                DataRow newDR = dt.NewRow();
                // The row takes its catalogue fields before being added, so the quantity, status
                // ratios and labour are set when the row enters the table.
                ReplaceDataRow(newDR, dr);
                dt.Rows.Add(newDR);
                // Linked items are fetched only once the row is in the table.
                m_panelTab3a.GetLinkedMaterial(newDR);
                m_panelTab3a.GetLinkedMachine(newDR);
                if (Tool.HasApparatus)
                {
                    m_panelTab3a.GetLinkedApparatus(newDR);
                }
                // The panel's filter is set before the search below, so it decides whether the new
                // row can be found among the visible rows.
                m_panelTab3a.SetFilterToCurrentView(newDR);

                // If the new row is not among the visible rows, for example because of grouping,
                // focus falls back to the table index of the last row.
                int nPos = dt.Rows.Count - 1;

                int goodCount = gridView_Ration.RowCount;
                // Walks visible handles from 0 to RowCount − 1 and stops at the first handle whose
                // row is the new one.
                for (int n = 0; n < goodCount; n++)
                {
                    if (gridView_Ration.GetDataRow(n) == newDR)
                    {
                        nPos = n;
                        break;
                    }
                }

                gridView_Ration.FocusedRowHandle = nPos;
                gridView_Ration.FocusedColumn = col计算数量;
                // EndUpdate follows the focus change, and scrolling to the row and opening the
                // editor run after it.
                gridView_Ration.EndUpdate();
                gridCtrl_Ration.Focus();
                gridView_Ration.MakeRowVisible(nPos, true);
                gridView_Ration.ShowEditor();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                gridView_Ration.FocusedRowChanged += new FocusedRowChangedEventHandler(gridView_Ration_FocusedRowChanged);
            }
        }

        /// <summary>
        /// Shows a section ID as its 描述. Setting Handled makes the editor use the replaced value.
        /// For example, a cell holding a locally added section's ID still shows its description,
        /// because the Select includes added rows.
        /// </summary>
        private void repositoryItemComboBoxSection_FormatEditValue(object sender, ConvertEditValueEventArgs e)
        {
            if (e.Value == null)
            {
                return;
            }
            if (e.Value is int)
            {
                // Only int values are looked up; any other value is shown as it is. An ID missing
                // from the table is shown raw.
                DataRow[] drTemp = m_dtRationPiece.Select("ID=" + e.Value, "ID", DataViewRowState.CurrentRows | DataViewRowState.Unchanged);
                if (drTemp.Length > 0)
                {
                    e.Handled = true;
                    e.Value = drTemp[0]["描述"];
                }
            }
        }

        /// <summary>
        /// Overload that uses ID as the key column.
        /// </summary>
        internal static void DropDownCustomDrawItemRepositoryItemComboBox(object sender, DevExpress.XtraEditors.ListBoxDrawItemEventArgs e, DataTable dt, string strDesField)
        {
            DropDownCustomDrawItemRepositoryItemComboBox(sender, e, dt, strDesField, "ID");
        }

        /// <summary>
        /// Both overloads forward to the shared drawing routine in TabControl_Table2Info.
        /// </summary>
        internal static void DropDownCustomDrawItemRepositoryItemComboBox(object sender, DevExpress.XtraEditors.ListBoxDrawItemEventArgs e, DataTable dt, string strDesField, string strIIDField)
        {
            brareria.VelvaFen.TabControl_Table2Info.DropDownCustomDrawItemRepositoryItemComboBox(sender, e, dt, strDesField, strIIDField);
        }

        /// <summary>
        /// Draws section items from m_dtRationPiece, with 描述 as the text.
        /// </summary>
        private void repositoryItemComboBoxSection_DropDownCustomDrawItem(object sender, DevExpress.XtraEditors.ListBoxDrawItemEventArgs e)
        {
            DropDownCustomDrawItemRepositoryItemComboBox(sender, e, m_dtRationPiece, "描述");
        }

        /// <summary>
        /// Copies the three editable section fields. ID is not copied, so new target rows keep
        /// their own auto-increment IDs.
        /// </summary>
        private void CopyDataRow(DataRow drDes, DataRow drSrc)
        {
            drDes["序号"] = drSrc["序号"];
            drDes["描述"] = drSrc["描述"];
            drDes["显示段标题"] = drSrc["显示段标题"];
        }

        /// <summary>
        /// Applies the section dialog's pending changes in dtSection to m_dtRationPiece and moves
        /// rations of deleted sections, then rebuilds the combo and column. dtSection rows must
        /// still carry their change states, and are matched to m_dtRationPiece by ID.
        /// </summary>
        internal void ResetSection(DataTable dtSection, DataTable dtRation)
        {
            // The cell editor is closed first so an open edit does not hold a value for a row
            // about to be moved.
            gridView_Ration.CloseEditor();
            CurrencyManager cm = (CurrencyManager)this.BindingContext[dtRation];
            cm.Position = cm.Position;
            gridView_Ration.BeginUpdate();
            ArrayList arrNeedRewriteID = new ArrayList();
            foreach (DataRow dr in dtSection.Rows)
            {
                // Unchanged rows need no sync. Detached rows were never part of the dialog table.
                if (dr.RowState == DataRowState.Unchanged || dr.RowState == DataRowState.Detached)
                {
                    continue;
                }
                if (dr.RowState == DataRowState.Added)
                {
                    // An added section becomes a new m_dtRationPiece row with its own
                    // auto-increment ID, not the dialog row's ID.
                    DataRow DataRowed = m_dtRationPiece.NewRow();
                    CopyDataRow(DataRowed, dr);
                    m_dtRationPiece.Rows.Add(DataRowed);
                }
                else if (dr.RowState == DataRowState.Deleted)
                {
                    // A deleted row only exposes its values through the Original version.
                    Object objID = dr["ID", DataRowVersion.Original];
                    DataRow[] drDeletedSections = m_dtRationPiece.Select("ID=" + objID);
                    foreach (DataRow dr2 in drDeletedSections)
                    {
                        // Delete removes an added row outright and marks a loaded row as Deleted
                        // for saving.
                        dr2.Delete();
                    }
                    // These rows are collected now and re-pointed after all sections are
                    // processed, because the surviving target is only known at the end.
                    DataRow[] drs = dtRation.Select("段ID=" + objID);
                    if (drs.Length > 0)
                    {
                        arrNeedRewriteID.Add(drs);
                    }
                }
                else if (dr.RowState == DataRowState.Modified)
                {
                    // Edits in the section dialog are copied onto the matching row in
                    // m_dtRationPiece by ID. The description and order then update in the combo
                    // box.
                    DataRow[] drs = m_dtRationPiece.Select("ID=" + dr["ID"], "", DataViewRowState.CurrentRows | DataViewRowState.Unchanged);
                    foreach (DataRow dr2 in drs)
                    {
                        dr2.BeginEdit();
                        CopyDataRow(dr2, dr);
                        dr2.EndEdit();
                    }
                }
            }

            if (arrNeedRewriteID.Count > 0)
            {
                // Rations whose section was deleted move to the lowest-ID surviving section. An
                // unchanged one is preferred, then a modified one, then a newly added one. At
                // least one section must remain, or the final Select()[0] throws.
                DataRow[] newDrs = m_dtRationPiece.Select("", "ID", DataViewRowState.Unchanged);
                Object objID;
                if (newDrs.Length > 0)
                {
                    // For example, with unchanged sections 3 and 7 left, orphaned rations get 段ID
                    // 3.
                    objID = newDrs[0]["ID"];
                }
                else
                {
                    DataRow[] oldDrs = m_dtRationPiece.Select("", "ID", DataViewRowState.ModifiedCurrent);
                    if (oldDrs.Length > 0)
                    {
                        objID = oldDrs[0]["ID"];
                    }
                    else
                    {
                        objID = m_dtRationPiece.Select("", "", DataViewRowState.Added)[0]["ID"];
                    }
                }
                foreach (DataRow[] modifiedDrs in arrNeedRewriteID)
                {
                    foreach (DataRow modifiedDr in modifiedDrs)
                    {
                        // Writing 段ID marks each moved ration as Modified.
                        modifiedDr["段ID"] = objID;
                    }
                }
            }

            // The combo is rebuilt before EndUpdate, so the grid redraws with the final section
            // list.
            Fill段名称();
            gridView_Ration.EndUpdate();
            // Visibility is worked out after the update batch, from the refreshed item count.
            SetSectionColumnVisible();
        }

        /// <summary>
        /// Rebuilds the section combo from non-deleted sections, and runs after any change to
        /// m_dtRationPiece. For example, sections with 序号 2, 1, 1 and IDs 5, 9, 4 are listed as 4,
        /// 9, 5.
        /// </summary>
        internal void Fill段名称()
        {
            repositoryItemComboBoxSection.Items.BeginUpdate();
            repositoryItemComboBoxSection.Items.Clear();
            // Sections are listed by 序号 and then ID. Items hold IDs, and FormatEditValue turns
            // them into descriptions for display.
            DataView dv = new DataView(m_dtRationPiece, "", "序号,ID", DataViewRowState.CurrentRows | DataViewRowState.Unchanged);
            foreach (DataRowView drv in dv)
            {
                repositoryItemComboBoxSection.Items.Add(drv["ID"]);
            }
            repositoryItemComboBoxSection.Items.EndUpdate();
        }

        /// <summary>
        /// Moves the selected rations to section nSectionID, or copies them there with linked
        /// materials and machines as the two flags ask. Rows are collected before anything changes,
        /// so moving or adding rows cannot shift handles that are still to be read.
        /// </summary>
        internal void CopyMoveRation(int nSectionID, bool bCopy, bool bCopyMaterial, bool bCopyMachine)
        {
            int[] selRows = gridView_Ration.GetSelectedRows();
            if (selRows == null)
            {
                return;
            }
            try
            {
                // Row handles are sorted so copies are appended in their on-screen order.
                Array.Sort(selRows);
                // Focus events are suppressed and sorting is batched while many rows move or are
                // copied. The finally block always restores the handler.
                gridView_Ration.FocusedRowChanged -= new FocusedRowChangedEventHandler(gridView_Ration_FocusedRowChanged);
                gridView_Ration.BeginSort();

                ArrayList rationList = new ArrayList();
                DataRow dr;
                foreach (int nRow in selRows)
                {
                    dr = gridView_Ration.GetDataRow(nRow);
                    if (dr != null)
                    {
                        rationList.Add(dr);
                    }
                }
                DataTable dt;
                DataRow drDes;
                foreach (DataRow drOrig in rationList)
                {
                    if (!bCopy)
                    {
                        // The value is only set when it differs, so rows already in the target
                        // section stay unchanged.
                        if (!drOrig["段ID"].Equals(nSectionID))
                        {
                            drOrig["段ID"] = nSectionID;
                        }
                    }
                    else
                    {
                        dt = drOrig.Table;
                        // NewRow applies the Initial defaults, then every column except ID is
                        // overwritten from the original.
                        drDes = dt.NewRow();
                        foreach (DataColumn dc in dt.Columns)
                        {
                            switch (dc.ColumnName)
                            {
                                // The copy is placed in the target section instead of the source
                                // row's section.
                                case "段ID":
                                    {
                                        drDes[dc] = nSectionID;
                                    }
                                    continue;
                                // ID is skipped so the table assigns a new auto-increment ID.
                                // CopyLinkValue then links the copied items to that new ID.
                                case "ID":
                                    {
                                    }
                                    continue;
                                default:
                                    {
                                        drDes[dc] = drOrig[dc];
                                    }
                                    break;
                            }
                        }
                        dt.Rows.Add(drDes);
                        // drDes["ID"] is read after Rows.Add, so it is the ID the table assigned
                        // to the copy.
                        m_panelTab3a.CopyLinkValue(drOrig["ID"], drDes["ID"], bCopyMaterial, bCopyMachine);
                    }
                }
                // Groups are expanded so moved or copied rows are visible under their section
                // group once sorting resumes.
                gridView_Ration.ExpandAllGroups();
                gridView_Ration.EndSort();
            }
            finally
            {
                gridView_Ration.FocusedRowChanged += new FocusedRowChangedEventHandler(gridView_Ration_FocusedRowChanged);
            }
        }

        private void repositoryItemComboBoxSection_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // As for the status combo, closing the editor commits the section at once.
            gridView_Ration.CloseEditor();
        }

        /// <summary>
        /// Turns the detail buttons and master-detail mode on or off together. Nothing happens when
        /// the buttons already match bShow.
        /// </summary>
        internal void ShowTreeAttach(bool bShow)
        {
            if (gridView_Ration.OptionsView.ShowDetailButtons != bShow)
            {
                gridView_Ration.BeginSort();
                gridView_Ration.BeginSelection();
                gridView_Ration.OptionsView.ShowDetailButtons = bShow;
                if (!bShow)
                {
                    // Open details are collapsed before master view mode is switched off.
                    gridView_Ration.CollapseAllDetails();
                }
                gridView_Ration.OptionsDetail.EnableMasterViewMode = bShow;
                gridView_Ration.EndSelection();
                gridView_Ration.EndSort();
            }
        }

        /// <summary>
        /// Handles edits in any material detail view. Each ration's detail view is a clone of
        /// gridView_Material, so the view comes from sender and columns are compared by FieldName,
        /// not by reference.
        /// </summary>
        private void gridView_Material_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            GridView gridView = sender as GridView;
            if (gridView == null)
            {
                return;
            }
            string strField = e.Column.FieldName;

            if (col材料规格型号.FieldName.Equals(strField))
            {
                try
                {
                    DataRow dr = gridView.GetDataRow(e.RowHandle);
                    // Only library materials, with a category above 0, look up a new code and
                    // price when the spec changes.
                    if (dr == null || Convert.ToInt32(dr["材料类别"]) <= 0)
                    {
                        return;
                    }

                    // Name, spec and category are matched in the shared all-material table, and
                    // the first match supplies the new code and price.
                    DataView dv = new DataView(Panel_Tab4AllMaterialBase.m_dtAllMaterialTable,
                        "材料名称='" + dr["材料名称"] + " ' And 规格型号='" + e.Value + "' And 类别ID=" + dr["材料类别"],
                        "", DataViewRowState.CurrentRows | DataViewRowState.Unchanged);

                    // Every price variant is reset to the new unit price so all sources start from
                    // the library price.
                    dr.BeginEdit();
                    if (dv.Count > 0)
                    {
                        dr["材料编号"] = dv[0]["部标编码"];
                        dr["单价"] = dv[0]["单价"];

                        dr["利库单价"] = dr["单价"];
                        dr["利旧单价"] = dr["单价"];
                        dr["局供单价"] = dr["单价"];
                        dr["自筹单价"] = dr["单价"];

                        Tab3AMaterialTabPage.CalculateTotalPrice(dr);
                    }
                    else
                    {
                        // With no match the code is cleared and every price and total is zeroed,
                        // so all price variants stay consistent.
                        dr["材料编号"] = "";
                        dr["单价"] = 0;

                        dr["利库单价"] = dr["单价"];
                        dr["利旧单价"] = dr["单价"];
                        dr["合价"] = 0;
                        dr["利库合价"] = 0;
                        dr["利旧合价"] = 0;

                        dr["局供单价"] = dr["单价"];
                        dr["局供合价"] = 0;

                        dr["自筹单价"] = dr["单价"];
                        dr["自筹合价"] = 0;
                    }
                    dr.EndEdit();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    return;
                }
            }
            else if (col材料去向.FieldName.Equals(strField))
            {
                DataRow dr = gridView.GetDataRow(e.RowHandle);
                if (dr == null)
                {
                    return;
                }
                dr.BeginEdit();

                // The source name must exist in MaterialSource, because [0] throws when nothing
                // matches.
                dr["材料来源ID"] = Utility.MaterialSource.Select("来源名称='" + e.Value + "'")[0]["ID"];

                dr.EndEdit();
            }
            else if (col材料定额数量.FieldName.Equals(strField) || col材料单价.FieldName.Equals(strField))
            {
                try
                {
                    DataRow dr = gridView.GetDataRow(e.RowHandle);
                    if (dr == null)
                    {
                        return;
                    }
                    // The casts need the quantity, ration quantity, price and four source
                    // quantities to be non-null decimals. Any failure is caught and ignored below.
                    dr.BeginEdit();
                    // Source quantities are deducted from the total and the result floors at zero.
                    // For example, a total of 10 with 利库 3, 利旧 2, 局供 0 and 自筹 6 gives −1, which
                    // becomes 0, so 合价 is 0.
                    decimal total = (decimal)dr["计算数量"] * (decimal)dr["定额数量"];
                    dr["总数量"] = GARLETORMath.Round(total, 3);
                    decimal actualTotal = total - (decimal)dr["利库数量"] - (decimal)dr["利旧数量"] - (decimal)dr["局供数量"] - (decimal)dr["自筹数量"];
                    actualTotal = actualTotal > 0 ? actualTotal : 0;
                    dr["实际总数量"] = GARLETORMath.Round(actualTotal, 3);
                    // The price is rounded to 3 or 4 decimals before the total is computed, so 合价
                    // uses the rounded price.
                    dr["单价"] = GARLETORMath.Round((decimal)dr["单价"], Utility.表四材料单价保留4位 ? 4 : 3);
                    dr["合价"] = GARLETORMath.Round((decimal)dr["单价"] * (decimal)actualTotal, 2);
                    dr.EndEdit();
                }
                catch (Exception)
                {
                }
            }
            else if (col材料编号.FieldName.Equals(strField))
            {
                DataRow dr = gridView.GetDataRow(e.RowHandle);
                if (dr == null)
                {
                    return;
                }
                // A code change goes to the shared material routine, together with the material
                // tab's default source table.
                Panel_Tab4AllMaterialBase.OnChangeMaterialNumber(dr, m_panelTab3a.tabPage_Material.m_dtDefaultMaterialSource);
            }
        }

        /// <summary>
        /// Marks cells in a material detail view. A price or ration quantity of zero or less is
        /// green, the custom design code is red, and a material outside the library uses the shared
        /// not-in-library drawing.
        /// </summary>
        private void gridView_Material_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            if (e.CellValue == null || e.CellValue == DBNull.Value)
            {
                return;
            }
            string strField = e.Column.FieldName;

            if (col材料单价.FieldName.Equals(strField) || col材料定额数量.FieldName.Equals(strField))
            {
                // Unit prices or ration quantities of zero or less are shown in green.
                if (Convert.ToDecimal(e.CellValue) <= 0)
                {
                    e.Graphics.FillRectangle(Brushes.Green, e.Bounds);
                    e.Style.DrawString(e.Graphics, e.DisplayText, e.Bounds);
                    e.Handled = true;
                    return;
                }
            }
            else if (col材料编号.FieldName.Equals(strField))
            {
                // The custom-code test runs first, so a red cell is not drawn again by the
                // not-in-library style.
                if (e.CellValue.Equals(Panel_Tab3AInfo.m_strCustomDesignNO))
                {
                    e.Graphics.FillRectangle(Brushes.Red, e.Bounds);
                    e.Style.DrawString(e.Graphics, e.DisplayText, e.Bounds);
                    e.Handled = true;
                    return;
                }
                GridView gv = sender as GridView;
                if (gv == null)
                {
                    return;
                }
                DataRow dr = gv.GetDataRow(e.RowHandle);
                if (dr == null)
                {
                    return;
                }

                // A material with category 0 or below is not in the material library and is drawn
                // by the shared not-in-library style.
                if (Convert.ToInt32(dr["材料类别"]) <= 0)
                {
                    Panel_Tab4AllMaterialBase.Draw不在库中材料(dr, e);
                }
            }
        }

        /// <summary>
        /// Reports the focused committed material row to the panel. An invalid handle gives a null
        /// row, which ends the handler.
        /// </summary>
        private void gridView_Material_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.GridView gridView = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            if (gridView == null)
            {
                return;
            }
            DataRow drCurrent = gridView.GetDataRow(e.FocusedRowHandle);
            if (drCurrent == null)
            {
                return;
            }
            if (drCurrent.RowState == DataRowState.Detached)
            {
                return;
            }
            m_panelTab3a.MaterialRowChanged(drCurrent);
        }

        #region 仪器仪表
        /// <summary>
        /// Apparatus counterpart of the material focus handler.
        /// </summary>
        private void gridView_Apparatus_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.GridView gridView = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            if (gridView == null)
            {
                return;
            }
            DataRow drCurrent = gridView.GetDataRow(e.FocusedRowHandle);
            if (drCurrent == null)
            {
                return;
            }
            if (drCurrent.RowState == DataRowState.Detached)
            {
                return;
            }
            m_panelTab3a.ApparatusRowChanged(drCurrent);
        }

        /// <summary>
        /// Paints the price, ration quantity, total quantity or total price cell green when it is
        /// zero or less. Unlike the material view, there is no code check.
        /// </summary>
        private void gridView_Apparatus_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            if (e.CellValue == null || e.CellValue == DBNull.Value)
            {
                return;
            }
            string strField = e.Column.FieldName;

            if (col仪器仪表单价.FieldName.Equals(strField) || col仪器仪表定额数量.FieldName.Equals(strField) || col仪器仪表总数量.FieldName.Equals(strField) || col仪器仪表合价.FieldName.Equals(strField))
            {
                if (Convert.ToDecimal(e.CellValue) <= 0)
                {
                    e.Graphics.FillRectangle(Brushes.Green, e.Bounds);
                    e.Style.DrawString(e.Graphics, e.DisplayText, e.Bounds);
                    e.Handled = true;
                }
            }
        }
        #endregion

        /// <summary>
        /// Price and ration-quantity edits recompute totals with the machine page's routine. Code
        /// edits reload the apparatus from the catalogue.
        /// </summary>
        private void gridView_Apparatus_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            GridView gridView = sender as GridView;
            if (gridView == null)
            {
                return;
            }
            string strField = e.Column.FieldName;
            if (col仪器仪表单价.FieldName.Equals(strField) || col仪器仪表定额数量.FieldName.Equals(strField))
            {
                DataRow dr = gridView.GetDataRow(e.RowHandle);
                if (dr == null)
                {
                    return;
                }
                dr.BeginEdit();
                Tab3AMachineTabPage.CalculateTotal(dr);
                dr.EndEdit();
                return;
            }
            else if (col仪器仪表编码.FieldName.Equals(strField))
            {
                DataRow dr = gridView.GetDataRow(e.RowHandle);
                if (dr == null)
                {
                    return;
                }
                // The apparatus lookup always uses library 1 and the 全国价 column as the price.
                string strSQL = string.Format("Select *,{2} As 单价 From 标准仪器仪表表 Where 仪器仪表库ID={0} And 部标编码='{1}'", 1, dr["部标编码"].ToString().Replace("'", "''"), "全国价");
                // The ration connection is opened on demand before the reader is taken.
                if (Tool.ConnectionRation.State != ConnectionState.Open)
                {
                    Tool.OpenRationConnection();
                }
                OleDbDataReader odr = Tool.GetRationReader(strSQL);
                if (odr.Read())
                {
                    // As for rations, only rows already in the table ask before being overwritten.
                    if (dr.RowState != DataRowState.Detached && MessageBox.Show("是否替换现有仪器仪表数据?", GlobalVariant.TitleString, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    {
                        odr.Close();
                        return;
                    }
                    try
                    {
                        dr.BeginEdit();
                        dr["国标编码"] = odr["国标编码"];
                        dr["部标编码"] = odr["部标编码"];
                        dr["仪器仪表名称"] = odr["名称"];
                        dr["规格型号"] = odr["规格型号"];
                        dr["单位"] = odr["单位"];
                        dr["单价"] = odr["单价"];
                        dr["备注"] = odr["备注"];
                        // 合价 is the unit price times 总数量, rounded to 2 decimals. The quantity
                        // itself is left as it is.
                        dr["合价"] = GARLETORMath.Round((decimal)dr["单价"] * (decimal)dr["总数量"], 2);
                        dr.EndEdit();
                    }
                    catch (Exception)
                    {
                    }
                }
                odr.Close();
            }
        }

        /// <summary>
        /// Machine counterpart of the material focus handler.
        /// </summary>
        private void gridView_Machine_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.GridView gridView = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            if (gridView == null)
            {
                return;
            }
            DataRow drCurrent = gridView.GetDataRow(e.FocusedRowHandle);
            if (drCurrent == null)
            {
                return;
            }
            if (drCurrent.RowState == DataRowState.Detached)
            {
                return;
            }
            m_panelTab3a.MachineRowChanged(drCurrent);
        }

        /// <summary>
        /// Same green marking as the apparatus view, applied to machine prices, quantities and
        /// totals.
        /// </summary>
        private void gridView_Machine_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            if (e.CellValue == null || e.CellValue == DBNull.Value)
            {
                return;
            }
            string strField = e.Column.FieldName;

            if (col机械单价.FieldName.Equals(strField) || col机械定额数量.FieldName.Equals(strField) || col机械总数量.FieldName.Equals(strField) || col机械合价.FieldName.Equals(strField))
            {
                if (Convert.ToDecimal(e.CellValue) <= 0)
                {
                    e.Graphics.FillRectangle(Brushes.Green, e.Bounds);
                    e.Style.DrawString(e.Graphics, e.DisplayText, e.Bounds);
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Price and ration-quantity edits recompute totals. Code edits reload the machine from the
        /// project's machine library.
        /// </summary>
        private void gridView_Machine_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            GridView gridView = sender as GridView;
            if (gridView == null)
            {
                return;
            }
            string strField = e.Column.FieldName;
            if (col机械单价.FieldName.Equals(strField) || col机械定额数量.FieldName.Equals(strField))
            {
                DataRow dr = gridView.GetDataRow(e.RowHandle);
                if (dr == null)
                {
                    return;
                }
                dr.BeginEdit();
                Tab3AMachineTabPage.CalculateTotal(dr);
                dr.EndEdit();
                return;
            }
            else if (col机械编码.FieldName.Equals(strField))
            {
                DataRow dr = gridView.GetDataRow(e.RowHandle);
                if (dr == null)
                {
                    return;
                }
                // The price column is chosen by the project's 机械台班单价 setting, and the library by
                // 机械库ID.
                string strSQL = string.Format("Select *,{2} As 单价 From 标准机械表 Where 机械库ID={0} And 部标编码='{1}'",
                    GlobalVariant.g_variantList.GetIntValue("机械库ID", GlobalVariant.m_nCurrentSPID),
                    dr["部标编码"].ToString().Replace("'", "''"),
                    GlobalVariant.g_variantList.GetStringValue("机械台班单价", GlobalVariant.m_nCurrentSPID));
                if (Tool.ConnectionRation.State != ConnectionState.Open)
                {
                    Tool.OpenRationConnection();
                }
                OleDbDataReader odr = Tool.GetRationReader(strSQL);
                if (odr.Read())
                {
                    // As for apparatus, a detached new row is filled without asking.
                    if (dr.RowState != DataRowState.Detached && MessageBox.Show("是否替换现有机械数据?", GlobalVariant.TitleString, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    {
                        odr.Close();
                        return;
                    }
                    try
                    {
                        dr.BeginEdit();
                        dr["国标编码"] = odr["国标编码"];
                        dr["部标编码"] = odr["部标编码"];
                        dr["机械名称"] = odr["名称"];
                        dr["规格型号"] = odr["规格型号"];
                        dr["单位"] = odr["单位"];
                        dr["单价"] = odr["单价"];
                        dr["备注"] = odr["备注"];
                        // 合价 uses the row's current 总数量, which this branch does not recompute.
                        dr["合价"] = GARLETORMath.Round((decimal)dr["单价"] * (decimal)dr["总数量"], 2);
                        dr.EndEdit();
                    }
                    catch (Exception)
                    {
                    }
                }
                odr.Close();
            }
        }

        /// <summary>
        /// Closes the editor of whichever detail view has keyboard focus, so the chosen source is
        /// written at once.
        /// </summary>
        private void repositoryItemComboBox材料去向_SelectedIndexChanged(object sender, EventArgs e)
        {
            CurrentGridView().CloseEditor();
        }

        /// <summary>
        /// Returns null when the focused view is not a GridView.
        /// </summary>
        internal GridView CurrentGridView()
        {
            return gridCtrl_Ration.KeyboardFocusView as GridView;
        }

        /// <summary>
        /// Handles InitNewRow for the material, machine and apparatus views alike.
        /// </summary>
        private void gridView_Machine_Material_InitNewRow(object sender, InitNewRowEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.GridView gridView = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            if (gridView == null)
            {
                return;
            }
            DataRow dr = gridView.GetDataRow(e.RowHandle);
            if (dr == null)
            {
                return;
            }
            // A new material, machine or apparatus row copies the code and quantity of the focused
            // ration it is being added under.
            DataRow drRation = gridView_Ration.GetDataRow(gridView_Ration.FocusedRowHandle);
            if (drRation == null)
            {
                return;
            }
            dr.BeginEdit();
            dr["定额编号"] = drRation["定额编号"];
            dr["计算数量"] = drRation["计算数量"];
            dr.EndEdit();
        }

        /// <summary>
        /// Detail views take the master view's ShowEditorOnMouseUp setting when they get keyboard
        /// focus.
        /// </summary>
        internal static void CheckOptionsBehaviorShowEditorOnMouseUp(ViewFocusEventArgs e, GridView gridViewSrc)
        {
            // The source view is left as it is, and any other GridView copies its setting.
            if (!e.View.Equals(gridViewSrc))
            {
                if (e.View is GridView)
                {
                    GridView gridView = e.View as GridView;
                    gridView.OptionsBehavior.ShowEditorOnMouseUp = gridViewSrc.OptionsBehavior.ShowEditorOnMouseUp;
                }
            }
        }

        /// <summary>
        /// Maps the newly focused view to a ViewEnum and tells the panel. Detail views are clones
        /// of the pattern views, so views are matched by Name rather than by reference.
        /// </summary>
        private void gridCtrl_Ration_KeyboardFocusViewChanged(object sender, ViewFocusEventArgs e)
        {
            if (e.View == null)
            {
                return;
            }
            if (e.PreviousView != null)
            {
                // Moving between rows of the same view type is ignored, so the panel is only told
                // about real view switches.
                if (e.View.Name == e.PreviousView.Name)
                {
                    return;
                }
            }

            CheckOptionsBehaviorShowEditorOnMouseUp(e, gridView_Ration);

            // Any view that no name matches, including the master view, counts as the ration view.
            ViewEnum ve = ViewEnum.VE_RATION;
            if (e.View.Name == gridView_Machine.Name)
            {
                ve = ViewEnum.VE_MACHINE;
            }
            else if (e.View.Name == gridView_Material.Name)
            {
                ve = ViewEnum.VE_MATERIAL;
            }
            // The apparatus check runs separately from the chain above and overrides its result
            // when matched.
            if (e.View.Name == gridView_Apparatus.Name)
            {
                ve = ViewEnum.VE_APPATATUS;
            }

            m_panelTab3a.OnViewIndexChanged(ve);
        }

        /// <summary>
        /// Applies the saved position, group index and width to each column of the view from the
        /// shared view dataset. Rows are matched by view name and column Name.
        /// </summary>
        internal static void RestoreGridViewLayoutFromXml(ColumnView gridView, string strName)
        {
            ((System.ComponentModel.ISupportInitialize)gridView).BeginInit();
            // Saved positions, groups and widths are applied by column name. Columns that no
            // longer exist are skipped, and BeginInit batches the changes.
            DataRow[] drArray = Utility.m_ViewDataset.视图位置表.Select("视图名='" + strName + "'", "", DataViewRowState.CurrentRows | DataViewRowState.Unchanged);
            foreach (DataRow dr in drArray)
            {
                Object objColName = dr["列名"];
                if (objColName == null || objColName is DBNull)
                {
                    continue;
                }
                string strColName = objColName.ToString().Trim();
                if (strColName.Length == 0)
                {
                    continue;
                }
                DevExpress.XtraGrid.Columns.GridColumn column = gridView.Columns.ColumnByName(strColName);
                if (column != null)
                {
                    // Convert.ToInt32 needs the three numeric cells to be non-null, because DBNull
                    // throws here.
                    column.VisibleIndex = Convert.ToInt32(dr["位置索引"]);
                    column.GroupIndex = Convert.ToInt32(dr["组索引"]);
                    column.Width = Convert.ToInt32(dr["宽度"]);
                }
            }
            ((System.ComponentModel.ISupportInitialize)gridView).EndInit();
        }

        /// <summary>
        /// Replaces the stored layout for strName with one row per column in the view's Columns
        /// collection. Hidden columns are saved with VisibleIndex −1, while columns removed from
        /// the view, such as surcharge flags dropped in Initial, get no row.
        /// </summary>
        internal static void SaveGridViewLayoutToXml(ColumnView gridView, string strName)
        {
            DataRow[] drArray = Utility.m_ViewDataset.视图位置表.Select("视图名='" + strName + "'", "", DataViewRowState.CurrentRows | DataViewRowState.Unchanged);
            foreach (DataRow dr in drArray)
            {
                // Only rows for this view name are deleted, so layouts saved under other names
                // stay.
                dr.Delete();
            }
            DataRow drNew;
            foreach (DevExpress.XtraGrid.Columns.GridColumn column in gridView.Columns)
            {
                drNew = Utility.m_ViewDataset.视图位置表.NewRow();
                drNew["视图名"] = strName;
                drNew["列名"] = column.Name;
                drNew["位置索引"] = column.VisibleIndex;
                drNew["组索引"] = column.GroupIndex;
                drNew["宽度"] = column.Width;
                Utility.m_ViewDataset.视图位置表.Rows.Add(drNew);
            }
            // AcceptChanges removes the deleted layout rows at once, so each save replaces the
            // view's entries instead of piling them up.
            Utility.m_ViewDataset.视图位置表.AcceptChanges();
        }

        internal void SetReadOnly()
        {
            // Read-only projects can neither edit the grid nor use the navigator.
            gridView_Ration.OptionsBehavior.Editable = gridCtrl_Ration.UseEmbeddedNavigator = !GlobalVariant.m_bReadOnly;
        }

        /// <summary>
        /// While quick input is on, typing a code in a new row moves the panel's ration selection.
        /// For example, typing T, then TX, then TX1 calls PosRation with TX and then with TX1.
        /// </summary>
        private void repositoryItemTextEditRation_EditValueChanged(object sender, EventArgs e)
        {
            if (!m_panelTab3a.toolBarButtonFaterInput.Pushed)
            {
                return;
            }
            DataRow dr = gridView_Ration.GetDataRow(gridView_Ration.FocusedRowHandle);
            // A committed row is skipped, so editing an existing code does not move the panel's
            // selection.
            if (dr == null || dr.RowState != DataRowState.Detached)
            {
                return;
            }
            DevExpress.XtraEditors.TextEdit textEdit = sender as DevExpress.XtraEditors.TextEdit;
            if (textEdit == null)
            {
                return;
            }
            string strText = textEdit.Text.Trim();
            // Positioning starts only once at least two characters are typed, and only for a new
            // row while quick input is on.
            if (strText.Length < 2)
            {
                return;
            }
            m_panelTab3a.PosRation(strText);
        }

        /// <summary>
        /// Both numeric editors set the input-method mode through Utility whenever they get focus.
        /// </summary>
        private void repositoryItemCalcEdit1_Enter(object sender, EventArgs e)
        {
            Utility.SetControlImeMode(sender);
        }

        private void repositoryItemSpinEdit1_Enter(object sender, EventArgs e)
        {
            Utility.SetControlImeMode(sender);
        }

        /// <summary>
        /// Builds an apparatus row for ration drRation from the machine-shaped row dr and adds it
        /// to dt once totals are computed. On an error the message is shown and the row is not
        /// added.
        /// </summary>
        internal void AddApparatusDataToTable(DataRow dr, DataRow drRation, DataTable dt)
        {
            try
            {
                DataRow newDR = dt.NewRow();
                newDR["定额编号"] = drRation["定额编号"];
                newDR["定额名称"] = drRation["定额名称"];
                newDR["部标编码"] = dr["部标编码"];
                newDR["国标编码"] = dr["国标编码"];
                // The source row comes from machine data, so the name is read from its 机械名称
                // column.
                newDR["仪器仪表名称"] = dr["机械名称"];
                newDR["规格型号"] = dr["规格型号"];
                newDR["单位"] = dr["单位"];
                newDR["单价"] = dr["单价"];
                // The apparatus quantity is the ration quantity times the ration's 机械系数, to 3
                // decimals. For example, 4 × 1.5 gives 6.000.
                newDR["计算数量"] = GARLETORMath.Round((decimal)drRation["计算数量"], (decimal)drRation["机械系数"], 3);
                newDR["备注"] = dr["备注"];
                newDR["定额ID"] = drRation["ID"];
                // Totals are computed before Rows.Add, so the row enters the table complete.
                Tab3AMachineTabPage.CalculateTotal(newDR);
                dt.Rows.Add(newDR);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        #endregion
    }
}
