/*
 * Edits the table 3 data of the current single project: rate rows, their sections, and the
 * materials, machinery and optional instruments linked to each rate row through 定额ID. The
 * constructor fills one typed dataset from the project database and hands each table to a tab
 * page, whose row changes call back into the panel's internal methods to keep linked quantities,
 * codes and filters in step. The static g_eViewEnum and m_ePageEnum pick the grid that toolbar
 * commands, replacements and added rows act on, and a pushed lock button stops row changes from
 * moving tabs. UpdateDatabase writes sections, rate rows, then linked tables in one transaction.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Resources;

using System.Collections.Generic;
using NorvaNia;
using brareria.VelvaFen;
using brareria.LantaNor;
using brareria.ZennoTo;
using LANBERIO;
using TabPage = LANBERIO.TabPage;
using TabControl = LANBERIO.TabControl;
using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

using DevExpress.XtraEditors;
namespace brareria
{
    #region 表三请求
    /// <summary>
    /// 当前选择定额请求
    /// </summary>
    public class GARLETORGetCurSelRation : EventArgs
    {
        /// <summary>
        /// Set by a handler of OnRationInputChanged; when it stays false, GetCurSelRation ignores
        /// Ration, leaves its out value null and returns false.
        /// </summary>
        internal bool OK;
        public string Ration;
    };
    /// <summary>
    /// 当前小节ID
    /// </summary>
    public class GARLETORBookNoduleIDChangedArgs : EventArgs
    {
        /// <summary>
        /// RationRowChanged builds this from the focused rate row's 小节ID, and only when that value
        /// is not DBNull, so m_nID is always a real section number.
        /// </summary>
        public GARLETORBookNoduleIDChangedArgs(int ID)
        {
            this.m_nID = ID;
        }
        public int m_nID;
        /// <summary>
        /// Returns exactly the ID given to the constructor; no other processing is done.
        /// </summary>
        public int NewIndex
        {
            get { return m_nID; }
        }
    };
    /// <summary>
    /// Carries a code string for OnIdentityIndexChanged: the rate code from RationRowChanged, the
    /// material code from MaterialRowChanged, or the 部标编码 from the machinery and instrument row
    /// handlers.
    /// </summary>
    public class GARLETORIdentityChangedArgs : EventArgs
    {
        /// <summary>
        /// The string is stored as given; callers pass ToString results or a cast value, so it can
        /// be empty but the rate handler's cast can throw on DBNull before this runs.
        /// </summary>
        public GARLETORIdentityChangedArgs(string strIdentity)
        {
            this.m_strIdentity = strIdentity;
        }
        public string m_strIdentity;
        public string IDCode
        {
            get { return m_strIdentity; }
        }
    }
    #endregion
    /// <summary>
    /// 表三界面
    /// </summary>
    public class Panel_Tab3AInfo : panelBaseControl
    {
        #region 表三事件处理
        /// <summary>
        /// The same delegate serves two calls: PosRation passes the rate code as the sender with
        /// null arguments, while GetCurSelRation passes a null sender and a request object to be
        /// filled.
        /// </summary>
        public delegate void RationInputChanged(object sender, GARLETORGetCurSelRation e);//定额选择时的事件
        public delegate void BookNoduleIndexChanged(object sender, GARLETORBookNoduleIDChangedArgs e);
        public delegate void IdentityIndexChanged(object sender, GARLETORIdentityChangedArgs e);
        public delegate void ReplaceDataRowRequire(object sender, EventArgs e);
        public delegate void LibPriceChanged(object sender, LibPriceChangedEventArgs e);
        public delegate void UserRequest(object sender, EventArgs e);
        private System.Windows.Forms.MenuItem menuItem2;
        private System.Windows.Forms.ContextMenu contextMenuAssociate;
        private System.Windows.Forms.MenuItem menuItemReposition;
        private System.Windows.Forms.MenuItem menuItemMaterialV;
        private System.Windows.Forms.MenuItem menuItem1;
        private System.Windows.Forms.MenuItem menuItemMaterialH;
        private System.Windows.Forms.MenuItem menuItemMachineH;
        #endregion

        /// <summary>
        /// Static, so every instance of the panel shares one view value; the constructor resets it
        /// to Ration, and tab changes, SetViewEnumToPageEnum and OnViewIndexChanged overwrite it.
        /// </summary>
        public static ViewEnum g_eViewEnum = ViewEnum.Unknown;
        /// <summary>
        /// Records which tab page is shown, while g_eViewEnum records which grid is in use; the two
        /// differ when the rate page hosts the material or machinery grid.
        /// </summary>
        public enum PageEnum
        {
            Page_Unknown = -1,
            Page_Ration = 0,
            Page_Machine = 1,
            Page_Material = 2,
        }
        /// <summary>
        /// Starts unknown, and GetCurrentGridView returns null while it stays so; the constructor
        /// sets it to Page_Ration.
        /// </summary>
        PageEnum m_ePageEnum = PageEnum.Page_Unknown;
        /// <summary>
        /// Holds the rate table and the three linked tables for the current single project; the
        /// panel owns it and disposes it in Dispose.
        /// </summary>
        private brareria.ZennoTo.Tab3ADataset m_dataset = new brareria.ZennoTo.Tab3ADataset();
        private TabbedGroups tabControl_Tab;
        internal brareria.ZennoTo.Tab3ARationTabPage tabPage_Ration;
        internal brareria.ZennoTo.Tab3AMaterialTabPage tabPage_Material;
        internal brareria.ZennoTo.Tab3AMachineTabPage tabPage_Machine;
        private System.Windows.Forms.ImageList imageList_Tab;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ToolBar toolBar_Tab3A;
        private System.Windows.Forms.ToolBarButton toolBarButton_AssociateCheck;
        private System.Windows.Forms.ToolBarButton toolBarButton_Save;
        private System.Windows.Forms.ToolBarButton toolBarButton1;
        private System.Windows.Forms.ToolBarButton toolBarButton_MaterialAddToLib;
        private System.Windows.Forms.ToolBarButton toolBarButton_MaterialReplace;
        private System.Windows.Forms.ToolBarButton toolBarButton_MPriceAddToLib;
        private System.Windows.Forms.ToolBarButton toolBarButton_MPriceRefresh;
        private System.Windows.Forms.ToolBarButton toolBarButton_LockPlace;
        private System.Windows.Forms.ImageList imageList_ToolBar;
        private System.Windows.Forms.ToolBarButton toolBarButton_RefreshAssoc;
        private System.Windows.Forms.ComboBox comboBoxSection;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ToolBarButton toolBarButtonSection;
        private System.Windows.Forms.ToolBarButton toolBarButtonCopyMove;
        private System.Windows.Forms.ToolBarButton toolBarButtonReplaceDesignMaterial;
        private System.Windows.Forms.MenuItem menuItemMachineV;
        private System.Windows.Forms.MenuItem menuItemTree;
        private System.Windows.Forms.MenuItem menuItem3;
        internal System.Windows.Forms.ToolBarButton toolBarButtonFaterInput;
        // 表三事件
        public event RationInputChanged OnRationInputChanged;
        public event BookNoduleIndexChanged OnBookNoduleIndexChanged;
        public event IdentityIndexChanged OnIdentityIndexChanged;
        public event ReplaceDataRowRequire OnReplaceDataRowRequire;
        /// <summary>
        /// Raised with LibPriceChangedEventArgs(true, 1) after a material or a material price is
        /// written to the library.
        /// </summary>
        public event LibPriceChanged OnMaterialLibPriceChanged;
        /// <summary>
        /// Raised by SetUserMaterialMainType with the focused material DataRow as the sender and
        /// null arguments.
        /// </summary>
        public event System.EventHandler OnChangeMeterialType;
        /// <summary>
        /// Raised by OnViewIndexChanged with QuameDexRequestEventArgs carrying the table 3 item and
        /// the current view.
        /// </summary>
        public event UserRequest OnUserRequest;
        /// <summary>
        /// Compared against a material row's 材料编号 in Enable材料相关按钮; only a row with this code
        /// enables the replace-design-material button.
        /// </summary>
        public static readonly string m_strCustomDesignNO = "X";
        private System.Windows.Forms.ToolBarButton toolBarButton设定非库中材料类别;
        private System.Windows.Forms.ToolBarButton toolBarButton_DeleteItem;
        // 构造函数
        public Panel_Tab3AInfo()
        {
            // 该调用是 Windows.Forms 窗体设计器所必需的。
            InitializeComponent();
            // All setup runs inside one try, so any failure from opening connections to the first
            // section selection ends the rest of setup and shows the single message in the catch.
            try
            {
            // The cascade view item and its separator are taken out of the associate drop-down, so
            // the menu offers only horizontal, vertical and reset choices.
            this.contextMenuAssociate.MenuItems.Remove(this.menuItemTree);
            this.contextMenuAssociate.MenuItems.Remove(this.menuItem3);
            this.SuspendLayout();
            // The three pages must be in the tab control before views and toolbar states are set,
            // as ValidToolbarButtons and the page handlers look up the pages.
            CreateTabPages();

            // The panel opens on the rate page, and ValidToolbarButtons then shows the section
            // selector and rate-only buttons for that view.
            g_eViewEnum = ViewEnum.Ration;
            m_ePageEnum = PageEnum.Page_Ration;
            ValidToolbarButtons();
            // Both connections are opened here because the fills below and the link lookups expect
            // them to be open.
            if ( Tool.ConnectionRation.State != ConnectionState.Open )
            {
                Tool.OpenRationConnection();
            }
            if ( Tool.ConnectionProject.State != ConnectionState.Open )
            {
                Tool.ConnectionProject.Open();
            }

            // Negative step makes IDs of rows added in memory count down from the seed, so they
            // never clash with the positive IDs loaded from the database; saving replaces them
            // with the database-assigned values.
            m_dataset.标准定额输入表.IDColumn.AutoIncrementStep = -1;
            m_dataset.机械数量初始表.IDColumn.AutoIncrementStep = -1;
            m_dataset.材料数量初始表.IDColumn.AutoIncrementStep = -1;
            m_dataset.仪器仪表数量初始表.IDColumn.AutoIncrementStep = -1;

            // 表三初始化
            string strSQL = string.Format("Select * From 标准定额输入表  Where 单项工程ID={0} Order By ID", GlobalVariant.m_nCurrentSPID);
            // Only rows of the current single project are loaded, ordered by ID, so rows saved
            // earlier appear in the order they were created.
            Tool.GetProjectDataAdapter(strSQL).Fill(m_dataset.标准定额输入表);
            // The page gets a reference back to this panel before Initial is called with its
            // table.
            tabPage_Ration.m_panelTab3a = this;
            tabPage_Ration.Initial(m_dataset.标准定额输入表);
            // The selector lists the page's section rows sorted by 序号 and then ID; the CurrentRows
            // state keeps deleted sections out of the list.
            comboBoxSection.DataSource = new System.Data.DataView(tabPage_Ration.m_dtRationPiece, "", "序号,ID", System.Data.DataViewRowState.CurrentRows);
            comboBoxSection.DisplayMember = "描述";
            comboBoxSection.ValueMember = "ID";
            // The handler is attached after the data source is bound, so binding the list does not
            // run it before the selection below.
            comboBoxSection.SelectedIndexChanged += new EventHandler(comboBoxSection_SelectedIndexChanged);
            // SelectedIndex 0 throws when there are no sections; the catch below then reports the
            // project as damaged.
            comboBoxSection.SelectedIndex = 0;
            // Called directly so that the default section for new rate rows is set even when
            // setting the index fired no change.
            comboBoxSection_SelectedIndexChanged(null, null);

            // The empty 材料来源 column exists only in memory for the grid; rows whose 标志 is 0 are not
            // loaded at all.
            strSQL = string.Format("Select *,'' As 材料来源 From 材料数量初始表 Where 单项工程ID={0} And 标志<>0", GlobalVariant.m_nCurrentSPID);
            Tool.GetProjectDataAdapter(strSQL).Fill(m_dataset.材料数量初始表);
            tabPage_Material.m_panelTab3a = this;
            tabPage_Material.Initial(m_dataset.材料数量初始表);

            strSQL = string.Format("Select * From 机械数量初始表 Where 单项工程ID={0} And 标志<>0", GlobalVariant.m_nCurrentSPID);
            Tool.GetProjectDataAdapter(strSQL).Fill(m_dataset.机械数量初始表);
            tabPage_Machine.m_panelTab3a = this;
            tabPage_Machine.Initial(m_dataset.机械数量初始表);

            // Instrument support decides whether the instrument table is loaded and given defaults
            // or removed from the dataset.
            if ( Tool.HasApparatus )
            {
                strSQL = string.Format("Select * From 仪器仪表数量初始表 Where 单项工程ID={0} And 标志<>0", GlobalVariant.m_nCurrentSPID);
                Tool.GetProjectDataAdapter(strSQL).Fill(m_dataset.仪器仪表数量初始表);

                // Every instrument column gets a default: 标志 and 单项工程ID get fixed values, strings
                // get "", and any other column that is not auto-increment gets 0.
                foreach ( DataColumn iDataColumn in m_dataset.仪器仪表数量初始表.Columns )
                {
                    switch ( iDataColumn.ColumnName )
                    {
                        // Default values let rows added from the grid be saved without filling
                        // every column; 标志 is 1, as the loads keep only rows whose 标志 is not 0.
                        case "标志":
                            iDataColumn.DefaultValue = 1;
                            break;
                        case "单项工程ID":
                            iDataColumn.DefaultValue = GlobalVariant.m_nCurrentSPID;
                            break;
                        default:
                            if ( iDataColumn.DataType == typeof( string ) )
                            {
                                iDataColumn.DefaultValue = "";
                            }
                            else if ( !iDataColumn.AutoIncrement )
                            {
                                iDataColumn.DefaultValue = 0;
                            }
                            break;
                    }
                }
            }
            else
            {   // 没有关联数据库，如果有仪器仪表，剔除掉
                // 去掉表间关联关系，包括约束
                this.m_dataset.仪器仪表数量初始表.Constraints.Clear();
                // A table still taking part in a relation or constraint cannot be removed from a
                // DataSet, so its constraints and the relation go first.
                this.m_dataset.Relations.Remove( "关联仪器仪表" );
                this.m_dataset.Tables.Remove( "仪器仪表数量初始表" );

                // 去掉标准定额输入表中 仪器仪表系数 列
                this.m_dataset.标准定额输入表.Columns.Remove( "仪器仪表系数" );
            }
            // Checked after the load, so a project with one section starts with the selector
            // disabled.
            EnableComboxSection();

            this.ResumeLayout( false );
            }
            catch ( System.Exception exception )
            {
                // Any failure during setup is reported as a project with wrong table links, with
                // the exception text as the detail.
                CommonForm.ShowExceptionInfoForm( 16, "打开的是一个旧有的有错误关联关系的工程！", exception.Message );

            }
            // Set after the try, so the help topic is set even when setup failed.
            Utility.CurrentHelp = "5-2"; 
        }

        private void userControl21_PageCloseRequest(TabbedGroups tg, TGCloseRequestEventArgs e)
        {
            // Tab pages cannot be closed; the close request is always cancelled.
            e.Cancel = true;
            // Cancel keeps the page open; ComeBack is set the same way in
            // tabControl_Tab_PageCloseRequest.
            e.ComeBack = true;
        }

        /// <summary>
        /// Returns 0 for rates, 2 for materials and 3 for machinery, matching the tab indexes
        /// rather than PageEnum.
        /// </summary>
        private int CheckCurrentTabPage()
        {
            if ( tabPage_Ration.Selected )
                return 0;

            if ( tabPage_Material.Selected )
                return 2;

            if ( tabPage_Machine.Selected )
                return 3;

            // With no page selected the rate value 0 is returned.
            return 0;
        }

        private void CreateTabPages()
        {
            // The first leaf of the root sequence becomes the main leaf, and its tab control
            // receives all three pages in the order rate, material, machinery.
            TabGroupLeaf leaf = this.tabControl_Tab.RootSequence[0] as TabGroupLeaf;
            this.tabControl_Tab.MainLeaf = leaf;
            TabControl tabCntrl = leaf.GroupControl as TabControl;
            // Close buttons are hidden on the pages; close requests that still arrive are
            // cancelled by tabControl_Tab_PageCloseRequest.
            tabCntrl.ShowClose = false;
            tabCntrl.SuspendLayout();
            leaf.TabPages.Add( this.tabPage_Ration );
            leaf.TabPages.Add( this.tabPage_Material );
            leaf.TabPages.Add( this.tabPage_Machine );

            // Two paths report a page change: the active leaf changing, which matters after a page
            // is split into its own leaf, and a page's Selected property changing inside a leaf.
            this.tabControl_Tab.ActiveLeafChanged += new EventHandler( this.OnCurrentLeafChanged );
            this.tabPage_Ration.PropertyChanged += new TabPage.PropChangeHandler( this.tabControl_Tab_SelectedIndexChanged );
            this.tabPage_Material.PropertyChanged += new TabPage.PropChangeHandler( this.tabControl_Tab_SelectedIndexChanged );
            this.tabPage_Machine.PropertyChanged += new TabPage.PropChangeHandler( this.tabControl_Tab_SelectedIndexChanged );
            this.tabControl_Tab.PageCloseRequest += new TabbedGroups.PageCloseRequestHandler( tabControl_Tab_PageCloseRequest );

            // Reset tab page
            tabCntrl.ResetTabPageIndex();

            tabCntrl.ResumeLayout();
        }

        /// <summary>
        /// Close requests for any page are cancelled, so the three pages stay in the tab control
        /// for the panel's lifetime.
        /// </summary>
        private void tabControl_Tab_PageCloseRequest( TabbedGroups tg, TGCloseRequestEventArgs e )
        {
            e.Cancel = true;
            e.ComeBack = true;
        }

        public override void ResetButtonState()
        {
            // Each listed editing button is enabled only when the project is not read-only; the
            // pages then apply the same read-only state to their grids.
            this.toolBarButton设定非库中材料类别.Enabled = this.toolBarButton_RefreshAssoc.Enabled = this.toolBarButtonCopyMove.Enabled = this.toolBarButtonReplaceDesignMaterial.Enabled = this.toolBarButtonSection.Enabled = this.toolBarButton_DeleteItem.Enabled = this.toolBarButton_Save.Enabled = !GlobalVariant.m_bReadOnly;
            this.tabPage_Machine.SetReadOnly();
            this.tabPage_Material.SetReadOnly();
            this.tabPage_Ration.SetReadOnly();
        }

        private void OnCurrentLeafChanged( object sender, EventArgs e )
        {
            // The tab control can turn this shared flag off, during which leaf changes are ignored
            // and the view is left as it was.
            if ( !TabControl.m_bCanResponseTabIndexChanged )
            {
                return;
            }
            // A null active leaf leaves the view unchanged; otherwise the selected page in that
            // leaf decides the view, and no selected page falls back to Ration.
            TabGroupLeaf leaf = this.tabControl_Tab.ActiveLeaf;
            if ( leaf == null )
                return;
            TabPage curTabPage = null;
            foreach ( TabPage tabPage in leaf.TabPages )
            {
                if ( tabPage.Selected )
                {
                    curTabPage = tabPage;
                    break;
                }
            }
            if ( curTabPage == this.tabPage_Material )
            {
                g_eViewEnum = ViewEnum.Material;
            }
            else if ( curTabPage == this.tabPage_Machine )
            {
                g_eViewEnum = ViewEnum.Machine;
            }
            else
            {
                g_eViewEnum = ViewEnum.Ration;
            }
            // SetViewEnumToPageEnum may turn Ration into Material or Machine when the rate page
            // shows one of those grids, so the broadcast view matches the grid actually in front
            // of the user.
            SetViewEnumToPageEnum();
            OnViewIndexChanged( g_eViewEnum );
        }
        private void SetViewEnumToPageEnum()
        {
            // Any view other than the three handled here leaves m_ePageEnum as Page_Unknown, and
            // GetCurrentGridView then returns null.
            switch ( g_eViewEnum )
            {
                case ViewEnum.Machine:
                    m_ePageEnum = PageEnum.Page_Machine;
                    return;
                case ViewEnum.Material:
                    m_ePageEnum = PageEnum.Page_Material;
                    return;
                case ViewEnum.Ration:
                    {
                        m_ePageEnum = PageEnum.Page_Ration;
                        // The rate tab can host the material or machinery grid itself, so the view
                        // follows that grid while the page stays Page_Ration.
                        string strName = this.tabPage_Ration.CurrentGridView().Name;
                        // Grids are matched by Name, so the rate page's current grid counts as the
                        // material grid whenever its name equals the material page's grid name.
                        if ( strName == this.tabPage_Material.gridView_Material.Name )
                        {
                            g_eViewEnum = ViewEnum.Material;
                        }
                        else if ( strName == this.tabPage_Machine.gridView_Machine.Name )
                        {
                            g_eViewEnum = ViewEnum.Machine;
                        }
                        return;
                    }
            }
            m_ePageEnum = PageEnum.Page_Unknown;
        }
        /// <summary>
        /// 响应定当前额编制视图变化请求(点击了Tab Page 或 OnUserRequest)
        /// </summary>
        /// <param name="eViewEnum"></param>
        internal void OnViewIndexChanged( ViewEnum eViewEnum )
        {
            try
            {
                // Stored before the toolbar update because ValidToolbarButtons reads g_eViewEnum
                // to decide visibility.
                g_eViewEnum = eViewEnum;
                ValidToolbarButtons();
                // Raises OnUserRequest with no null check; if nothing is subscribed, the exception
                // is shown in the message box below.
                OnUserRequest( this, new QuameDexRequestEventArgs( TREEITEMDATA.eTable3, g_eViewEnum ) );
            }
            catch ( Exception e )
            {
                System.Windows.Forms.MessageBox.Show( this, e.Message,"错误");
            }
        }

        private void ValidToolbarButtons()
        {
            // Enablement is restored from the read-only flag first; the code below only changes
            // visibility and the two material-specific buttons.
            ResetButtonState();

            // 下面3行为材料新专用按钮
            ToolBarButton[] barButtons = new ToolBarButton[] {toolBarButton_MaterialAddToLib,
																				 toolBarButton_MPriceAddToLib,
																				 toolBarButton_MPriceRefresh};
            // Outside the material view, all three library buttons are hidden. On the network
            // version in the material view, only price refresh stays visible. Otherwise all three
            // are shown.
            if ( g_eViewEnum != ViewEnum.Material || GlobalVariant.m_bNetVersion ) // 非网络版材料价格库管理功能
            {
                foreach ( ToolBarButton tempToolBarButton in barButtons )
                {
                    // Example: in the Machine view every button in the array is hidden; in the
                    // Material view of the network version only the price-refresh button stays
                    // visible.
                    if ( g_eViewEnum != ViewEnum.Material || tempToolBarButton != toolBarButton_MPriceRefresh ) // 网络版需要刷价格功能
                    {
                        tempToolBarButton.Visible = false;
                    }
                }
            }
            else
            {
                foreach ( ToolBarButton tempToolBarButton in barButtons )
                {
                    tempToolBarButton.Visible = true;
                }
            }
            comboBoxSection.BringToFront();
            label1.BringToFront();
            // The section selector, its label and the section, copy-move and fast-input buttons
            // show only in the rate view.
            label1.Visible = comboBoxSection.Visible = this.toolBarButtonSection.Visible = this.toolBarButtonCopyMove.Visible = this.toolBarButtonFaterInput.Visible = g_eViewEnum == ViewEnum.Ration;
            // The material type and design-material replacement buttons show only in the material
            // view.
            this.toolBarButton设定非库中材料类别.Visible = this.toolBarButtonReplaceDesignMaterial.Visible = g_eViewEnum == ViewEnum.Material;
            // Adding materials to the library is always hidden, whatever the view.
            this.toolBarButton_MaterialAddToLib.Visible = false;
            // In the material view the two material buttons are enabled or disabled to match the
            // focused material row; with no focused row they keep the state set by
            // ResetButtonState.
            if ( g_eViewEnum == ViewEnum.Material )
            {
                GridView curGridView = this.GetCurrentGridView();
                if ( curGridView != null )
                {
                    DataRow dr = curGridView.GetDataRow( curGridView.FocusedRowHandle );
                    if ( dr != null )
                    {
                        Enable材料相关按钮( dr );
                    }
                }
            }
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // The pages, tab control, selector and dataset are disposed explicitly, since the
            // pages are placed in the tab control at runtime rather than through the designer.
            if ( disposing )
            {
                this.tabPage_Machine.Dispose();
                this.tabPage_Material.Dispose();
                this.tabPage_Ration.Dispose();
                this.tabControl_Tab.Dispose();
                this.comboBoxSection.Dispose();
                this.m_dataset.Dispose();
 
                if ( components != null )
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
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Panel_Tab3AInfo));
            this.tabControl_Tab = new LANBERIO.TabbedGroups();
            this.imageList_Tab = new System.Windows.Forms.ImageList( this.components );
            this.tabPage_Ration = new brareria.ZennoTo.Tab3ARationTabPage();
            this.tabPage_Machine = new brareria.ZennoTo.Tab3AMachineTabPage();
            this.tabPage_Material = new brareria.ZennoTo.Tab3AMaterialTabPage();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBoxSection = new System.Windows.Forms.ComboBox();
            this.toolBar_Tab3A = new System.Windows.Forms.ToolBar();
            this.toolBarButton_AssociateCheck = new System.Windows.Forms.ToolBarButton();
            this.contextMenuAssociate = new System.Windows.Forms.ContextMenu();
            this.menuItemMaterialH = new System.Windows.Forms.MenuItem();
            this.menuItemMachineH = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.menuItemMaterialV = new System.Windows.Forms.MenuItem();
            this.menuItemMachineV = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.menuItemTree = new System.Windows.Forms.MenuItem();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuItemReposition = new System.Windows.Forms.MenuItem();
            this.toolBarButton_DeleteItem = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton_Save = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton_LockPlace = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton_MaterialReplace = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton_RefreshAssoc = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton1 = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton_MaterialAddToLib = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton_MPriceAddToLib = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton_MPriceRefresh = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonFaterInput = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonSection = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonCopyMove = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonReplaceDesignMaterial = new System.Windows.Forms.ToolBarButton();
            this.imageList_ToolBar = new System.Windows.Forms.ImageList(this.components);
            this.toolBarButton设定非库中材料类别 = new System.Windows.Forms.ToolBarButton();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl_Tab)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl_Tab
            // 
            this.tabControl_Tab.ActiveLeaf = null;
            this.tabControl_Tab.AllowDrop = true;
            this.tabControl_Tab.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl_Tab.AtLeastOneLeaf = true;
            this.tabControl_Tab.ImageList = this.imageList_Tab;
            this.tabControl_Tab.MainLeaf = null;
            this.tabControl_Tab.Name = "tabControl_Tab";
            this.tabControl_Tab.ProminentLeaf = null;
            this.tabControl_Tab.ResizeBarColor = System.Drawing.SystemColors.Control;
            this.tabControl_Tab.Size = new System.Drawing.Size(636, 320);
            this.tabControl_Tab.TabIndex = 0;
            // 
            // imageList_Tab
            // 
            this.imageList_Tab.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageList_Tab.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList_Tab.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList_Tab.ImageStream")));
            this.imageList_Tab.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // tabPage_Ration
            // 
            this.tabPage_Ration.ImageIndex = 0;
            this.tabPage_Ration.Index = -1;
            this.tabPage_Ration.Location = new System.Drawing.Point(4, 26);
            this.tabPage_Ration.Name = "tabPage_Ration";
            this.tabPage_Ration.Selected = false;
            this.tabPage_Ration.Size = new System.Drawing.Size(588, 298);
            this.tabPage_Ration.TabIndex = 0;
            this.tabPage_Ration.Title = "定额输入";
            // 
            // tabPage_Machine
            // 
            this.tabPage_Machine.ImageIndex = 3;
            this.tabPage_Machine.Index = -1;
            this.tabPage_Machine.Location = new System.Drawing.Point(4, 26);
            this.tabPage_Machine.Name = "tabPage_Machine";
            this.tabPage_Machine.Selected = false;
            this.tabPage_Machine.Size = new System.Drawing.Size(588, 298);
            this.tabPage_Machine.TabIndex = 3;
            this.tabPage_Machine.Title = "关联机械";
            // 
            // tabPage_Material
            // 
            this.tabPage_Material.ImageIndex = 2;
            this.tabPage_Material.Index = -1;
            this.tabPage_Material.Location = new System.Drawing.Point(4, 26);
            this.tabPage_Material.Name = "tabPage_Material";
            this.tabPage_Material.Selected = false;
            this.tabPage_Material.Size = new System.Drawing.Size(588, 298);
            this.tabPage_Material.TabIndex = 2;
            this.tabPage_Material.Title = "关联主材";
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
						| System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                 this.label1,
                                                                                 this.comboBoxSection,
                                                                                 this.toolBar_Tab3A});
            this.panel1.Location = new System.Drawing.Point(0, 324);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(632, 28);
            this.panel1.TabIndex = 10;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.Location = new System.Drawing.Point(448, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(48, 23);
            this.label1.TabIndex = 0;
            this.label1.Text = "当前段:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // comboBoxSection
            // 
            this.comboBoxSection.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxSection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSection.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
            this.comboBoxSection.ForeColor = System.Drawing.Color.Magenta;
            this.comboBoxSection.Location = new System.Drawing.Point(500, 4);
            this.comboBoxSection.Name = "comboBoxSection";
            this.comboBoxSection.Size = new System.Drawing.Size(134, 24);
            this.comboBoxSection.TabIndex = 1;
            // 
            // toolBar_Tab3A
            // 
            this.toolBar_Tab3A.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
            this.toolBar_Tab3A.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
                                                                                             this.toolBarButton_AssociateCheck,
                                                                                             this.toolBarButton_DeleteItem,
                                                                                             this.toolBarButton_Save,
                                                                                             this.toolBarButton_LockPlace,
                                                                                             this.toolBarButton_MaterialReplace,
                                                                                             this.toolBarButton_RefreshAssoc,
                                                                                             this.toolBarButton1,
                                                                                             this.toolBarButton_MaterialAddToLib,
                                                                                             this.toolBarButton_MPriceAddToLib,
                                                                                             this.toolBarButton_MPriceRefresh,
                                                                                             this.toolBarButtonFaterInput,
                                                                                             this.toolBarButtonSection,
                                                                                             this.toolBarButtonCopyMove,
                                                                                             this.toolBarButtonReplaceDesignMaterial,
                                                                                             this.toolBarButton设定非库中材料类别});
            this.toolBar_Tab3A.DropDownArrows = true;
            this.toolBar_Tab3A.ImageList = this.imageList_ToolBar;
            this.toolBar_Tab3A.Name = "toolBar_Tab3A";
            this.toolBar_Tab3A.ShowToolTips = true;
            this.toolBar_Tab3A.Size = new System.Drawing.Size(632, 25);
            this.toolBar_Tab3A.TabIndex = 2;
            this.toolBar_Tab3A.TextAlign = System.Windows.Forms.ToolBarTextAlign.Right;
            this.toolBar_Tab3A.Wrappable = false;
            this.toolBar_Tab3A.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar_Tab3A_ButtonClick);
            // 
            // toolBarButton_AssociateCheck
            // 
            this.toolBarButton_AssociateCheck.DropDownMenu = this.contextMenuAssociate;
            this.toolBarButton_AssociateCheck.ImageIndex = 0;
            this.toolBarButton_AssociateCheck.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
            this.toolBarButton_AssociateCheck.Text = "关联查看";
            this.toolBarButton_AssociateCheck.ToolTipText = "关联查看对应的材料、机械";
            // 
            // contextMenuAssociate
            // 
            this.contextMenuAssociate.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                                 this.menuItemMaterialH,
                                                                                                 this.menuItemMachineH,
                                                                                                 this.menuItem2,
                                                                                                 this.menuItemMaterialV,
                                                                                                 this.menuItemMachineV,
                                                                                                 this.menuItem3,
                                                                                                 this.menuItemTree,
                                                                                                 this.menuItem1,
                                                                                                 this.menuItemReposition});
            // 
            // menuItemMaterialH
            // 
            this.menuItemMaterialH.Index = 0;
            this.menuItemMaterialH.Text = "水平查看关联主材(&M)";
            this.menuItemMaterialH.Click += new System.EventHandler(this.contextMenuAssociate_Click);
            // 
            // menuItemMachineH
            // 
            this.menuItemMachineH.Index = 1;
            this.menuItemMachineH.Text = "水平查看关联机械(&A)";
            this.menuItemMachineH.Click += new System.EventHandler(this.contextMenuAssociate_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.Index = 2;
            this.menuItem2.Text = "-";
            // 
            // menuItemMaterialV
            // 
            this.menuItemMaterialV.Index = 3;
            this.menuItemMaterialV.Text = "竖直查看关联主材(&L)";
            this.menuItemMaterialV.Click += new System.EventHandler(this.contextMenuAssociate_Click);
            // 
            // menuItemMachineV
            // 
            this.menuItemMachineV.Index = 4;
            this.menuItemMachineV.Text = "竖直查看关联机械(&J)";
            this.menuItemMachineV.Click += new System.EventHandler(this.contextMenuAssociate_Click);
            // 
            // menuItem3
            // 
            this.menuItem3.Index = 5;
            this.menuItem3.Text = "-";
            // 
            // menuItemTree
            // 
            this.menuItemTree.Index = 6;
            this.menuItemTree.Text = "级联查看关联信息(&T)";
            this.menuItemTree.Click += new System.EventHandler(this.contextMenuAssociate_Click);
            // 
            // menuItem1
            // 
            this.menuItem1.Index = 7;
            this.menuItem1.Text = "-";
            // 
            // menuItemReposition
            // 
            this.menuItemReposition.Index = 8;
            this.menuItemReposition.Text = "全部复位(&R)";
            this.menuItemReposition.Click += new System.EventHandler(this.contextMenuAssociate_Click);
            // 
            // toolBarButton_DeleteItem
            // 
            this.toolBarButton_DeleteItem.ImageIndex = 1;
            this.toolBarButton_DeleteItem.Text = "删除";
            this.toolBarButton_DeleteItem.ToolTipText = "条目删除";
            // 
            // toolBarButton_Save
            // 
            this.toolBarButton_Save.ImageIndex = 2;
            this.toolBarButton_Save.Text = "保存";
            // 
            // toolBarButton_LockPlace
            // 
            this.toolBarButton_LockPlace.ImageIndex = 3;
            this.toolBarButton_LockPlace.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
            this.toolBarButton_LockPlace.Text = "锁定";
            this.toolBarButton_LockPlace.ToolTipText = "关联位置锁定";
            // 
            // toolBarButton_MaterialReplace
            // 
            this.toolBarButton_MaterialReplace.ImageIndex = 4;
            this.toolBarButton_MaterialReplace.Text = "替换";
            this.toolBarButton_MaterialReplace.ToolTipText = "条目替换";
            // 
            // toolBarButton_RefreshAssoc
            // 
            this.toolBarButton_RefreshAssoc.ImageIndex = 5;
            this.toolBarButton_RefreshAssoc.Text = "关联刷新";
            this.toolBarButton_RefreshAssoc.ToolTipText = "删除现有关联材料，重新关联材料设备以及机械";
            // 
            // toolBarButton1
            // 
            this.toolBarButton1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            this.toolBarButton1.Text = "sdssd";
            this.toolBarButton1.Visible = false;
            // 
            // toolBarButton_MaterialAddToLib
            // 
            this.toolBarButton_MaterialAddToLib.ImageIndex = 6;
            this.toolBarButton_MaterialAddToLib.Text = "材料入库";
            this.toolBarButton_MaterialAddToLib.Visible = false;
            // 
            // toolBarButton_MPriceAddToLib
            // 
            this.toolBarButton_MPriceAddToLib.ImageIndex = 7;
            this.toolBarButton_MPriceAddToLib.Text = "价格入库";
            // 
            // toolBarButton_MPriceRefresh
            // 
            this.toolBarButton_MPriceRefresh.ImageIndex = 8;
            this.toolBarButton_MPriceRefresh.Text = "价格刷新";
            this.toolBarButton_MPriceRefresh.ToolTipText = "材料价格刷新";
            // 
            // toolBarButtonFaterInput
            // 
            this.toolBarButtonFaterInput.ImageIndex = 12;
            this.toolBarButtonFaterInput.Text = "快速录入";
            this.toolBarButtonFaterInput.ToolTipText = "快速录入定额";
            // 
            // toolBarButtonSection
            // 
            this.toolBarButtonSection.ImageIndex = 10;
            this.toolBarButtonSection.Text = "分段信息";
            this.toolBarButtonSection.ToolTipText = "设置分段信息";
            // 
            // toolBarButtonCopyMove
            // 
            this.toolBarButtonCopyMove.ImageIndex = 11;
            this.toolBarButtonCopyMove.Text = "移动复制";
            this.toolBarButtonCopyMove.ToolTipText = "复制或移动到指定段";
            // 
            // toolBarButtonReplaceDesignMaterial
            // 
            this.toolBarButtonReplaceDesignMaterial.Enabled = false;
            this.toolBarButtonReplaceDesignMaterial.ImageIndex = 9;
            this.toolBarButtonReplaceDesignMaterial.Text = "替换设计定材料";
            this.toolBarButtonReplaceDesignMaterial.ToolTipText = "替换设计定材料";
            // 
            // imageList_ToolBar
            // 
            this.imageList_ToolBar.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageList_ToolBar.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList_ToolBar.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList_ToolBar.ImageStream")));
            this.imageList_ToolBar.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // toolBarButton设定非库中材料类别
            // 
            this.toolBarButton设定非库中材料类别.ImageIndex = 13;
            this.toolBarButton设定非库中材料类别.Text = "设定非库中材料类别";
            this.toolBarButton设定非库中材料类别.ToolTipText = "设定非库中材料类别";
            // 
            // Panel_Tab3AInfo
            // 
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.panel1,
                                                                          this.tabControl_Tab});
            this.Name = "Panel_Tab3AInfo";
            this.Size = new System.Drawing.Size(636, 352);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl_Tab)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private void SaveDataButtonPushed()
        {
            // The result of the save is not used here; UpdateDatabase shows its own messages on
            // failure.
            SaveData();
        }

        // 结束正在编辑的数据
        private void EndAllEditor()
        {
            // Closing the in-place editors writes any value still being typed into its DataRow
            // before the binding managers end the row edits below.
            this.tabPage_Ration.CurrentGridView().CloseEditor();
            this.tabPage_Material.gridView_Material.CloseEditor();
            this.tabPage_Machine.gridView_Machine.CloseEditor();

            // 当前行变化以样可以进行数据检查
            CurrencyManager cm = this.tabPage_Ration.BindingContext[this.m_dataset.标准定额输入表] as CurrencyManager;
            cm.Position = cm.Position;
            cm = this.tabPage_Material.BindingContext[this.m_dataset.材料数量初始表] as CurrencyManager;
            cm.Position = cm.Position;
            cm = this.tabPage_Machine.BindingContext[this.m_dataset.机械数量初始表] as CurrencyManager;
            cm.Position = cm.Position;
            // The rate tab's current grid may be bound to another source, such as an embedded
            // detail view, so its own manager is committed as well.
            cm = this.tabPage_Ration.BindingContext[this.tabPage_Ration.CurrentGridView().DataSource] as CurrencyManager;
            cm.Position = cm.Position;
        }

        // 保存正在编辑的数据
        public override bool UpdateDatabase()
        {
            // Lock is forced on during the save so that row-change events raised while rows are
            // rewritten do not move tabs or raise selection events; the finally block restores the
            // user's setting.
            bool bPushedLockButton = this.toolBarButton_LockPlace.Pushed;
            this.toolBarButton_LockPlace.Pushed = true;
            // Null until a transaction is begun, so the catch below rolls back only a transaction
            // that was started and not yet committed.
            OleDbTransaction t = null;
            try
            {
                // 结束编辑
                try
                {
                    this.EndAllEditor();
                }
                catch ( System.Exception eErr )
                {
                    System.Windows.Forms.MessageBox.Show( "保存表三出错在:" + eErr.Message );
                    return false;
                }

                // Both flags are read after EndAllEditor so that a cell still being edited counts
                // as a change.
                bool bMachineModified = Utility.IsDataTableModified( this.m_dataset.机械数量初始表 );
                bool bMaterialModified = Utility.IsDataTableModified( this.m_dataset.材料数量初始表 );
                // These stay true when nothing linked changed; the dialog below sets them from the
                // user's choice when something did.
                bool bUpdateMachine = true;
                bool bUpdateMaterial = true;
                // The dialog is shown only when linked rows changed; each check box is enabled
                // only for a table that actually changed. With no change, both update flags stay
                // true, but they are only read inside the modified branches.
                if ( bMachineModified || bMaterialModified )
                {
                    ZennoTo.Tab3AutoRefreshForm tempForm = new ZennoTo.Tab3AutoRefreshForm();
                    tempForm.checkBox_Material.Enabled = bMaterialModified;
                    tempForm.checkBox_Machine.Enabled = bMachineModified;
                    tempForm.ShowDialog( this.FindForm() );
                    bUpdateMachine = tempForm.checkBox_Machine.Checked;
                    bUpdateMaterial = tempForm.checkBox_Material.Checked;
                }

                // The wait cursor is disposed in the inner finally, so it is cleared on success,
                // on exception and on the return after commit.
                WaitCursor cs = new WaitCursor( this.FindForm() );
                try
                {
                    // The project connection opened in the constructor is used, and the
                    // transaction lives on that shared connection.
                    OleDbConnection dbWriteToDB = Tool.ConnectionProject;
                    // Everything from here to Commit runs in this one transaction on the project
                    // connection; any exception rolls all of it back in the outer catch.
                    t = dbWriteToDB.BeginTransaction();
                    bool bTable3Modified = false;

                    #region 保存修改的表一和表二
                    // Sections are saved before rate items because rate items refer to sections
                    // through 段ID and need the section IDs that saving assigns.
                    if ( Utility.IsDataTableModified( this.tabPage_Ration.m_dtRationPiece ) )
                    {   // 保存段名称
                        bTable3Modified = true;
                        // ID of the section table is the parent key and 段ID of the rate table the
                        // child key of the temporary relation.
                        DataColumn col1 = this.tabPage_Ration.m_dtRationPiece.Columns[ "ID" ];
                        DataColumn col2 = this.m_dataset.标准定额输入表.段IDColumn;

                        //添加临时关联
                        this.m_dataset.Tables.Add( this.tabPage_Ration.m_dtRationPiece );
                        // Temporary relation from section ID to 段ID so that, when the section rows
                        // are written and get their real IDs, the new IDs cascade into the rate
                        // item rows before those rows are saved below.
                        DataRelation dr = m_dataset.Relations.Add( col1, col2 );
                        try
                        {
                        OleDbCommandGenerator oledbCommand = new OleDbCommandGenerator( this.tabPage_Ration.m_dtRationPiece );
                        oledbCommand.AutoIncField = "ID";
                        // ID is treated as the auto-increment primary key, so the written rows
                        // take the database-assigned IDs.
                        oledbCommand.SetAutoIncFieldAsPKField();
                        oledbCommand.Execute( t, true );
                        }
                        finally
                        {
                        //移除关联
                        this.m_dataset.Relations.Remove( dr );
                        // Adding the relation also put a unique constraint on the section table's
                        // ID; clearing it lets the table be removed from the dataset and used on
                        // its own again.
                        this.tabPage_Ration.m_dtRationPiece.Constraints.Clear();
                        // Adding the relation created a foreign-key constraint on the rate item
                        // table under the relation's name; it is removed by that name so that the
                        // constraints the dataset was built with stay in place.
                        this.m_dataset.标准定额输入表.Constraints.Remove( m_dataset.标准定额输入表.Constraints[ dr.RelationName ] );
                        // The section table is taken back out of the dataset, which it joined only
                        // for the save.
                        this.m_dataset.Tables.Remove( this.tabPage_Ration.m_dtRationPiece );
                        }

                        this.tabPage_Ration.Fill段名称();
                    }

                    // Rate items are saved before materials, machinery and instruments, so the new
                    // rate IDs reach the linked rows' 定额ID before those rows are written.
                    if ( Utility.IsDataTableModified( this.m_dataset.标准定额输入表 ) )
                    {   // 保存定额条目
                        bTable3Modified = true;
                        // The rate grid stops redrawing while rows are written and their IDs
                        // replaced; the finally resumes it even when the write throws.
                        tabPage_Ration.gridCtrl_Ration.BeginUpdate();
                        try
                        {
                        OleDbCommandGenerator oledbCommand = new OleDbCommandGenerator( this.m_dataset.标准定额输入表 );
                        // 状态 and 子表标志 are passed to AddIF, as 材料来源 is for materials; 材料来源 is the
                        // computed column added by the load query and is not a column of 材料数量初始表.
                        oledbCommand.AddIF( "状态" );
                        oledbCommand.AddIF( "子表标志" );
                        oledbCommand.AutoIncField = "ID";
                        oledbCommand.SetAutoIncFieldAsPKField();
                        oledbCommand.Execute( t, true );
                        }
                        finally
                        {
                            tabPage_Ration.gridCtrl_Ration.EndUpdate();
                        }
                    }
                    #endregion

                    #region 保存修改的表二
                    // One helper serves all three linked tables; when there is no instrument
                    // table, its argument is the table removed from the dataset in the
                    // constructor.
                    CombinationOfRationLinkedData combinationOfRationLinkedData = new CombinationOfRationLinkedData( this.m_dataset.材料数量初始表, this.m_dataset.仪器仪表数量初始表, this.m_dataset.机械数量初始表, GlobalVariant.m_nCurrentSPID );

                    // A copy of bMaterialModified, read later by the material-to-equipment step
                    // and by the table rebuild.
                    bool bMaterialModefied = false;
                    // 保存材料
                    if ( bMaterialModified )
                    {
                        bMaterialModefied = true;
                        // The material rows are copied onward only when the user kept the material
                        // box ticked; the material table itself is written whenever it changed.
                        if ( bUpdateMaterial )
                        {
                            combinationOfRationLinkedData.SaveToTrueMaterialTable( t );
                        }
                        this.tabPage_Material.gridView_Material.BeginUpdate();
                        try
                        {
                        OleDbCommandGenerator oledbCommand = new OleDbCommandGenerator( this.m_dataset.材料数量初始表 );
                        oledbCommand.AddIF( "材料来源" );
                        oledbCommand.AutoIncField = "ID";
                        oledbCommand.SetAutoIncFieldAsPKField();
                        oledbCommand.Execute( t, true );
                        }
                        finally
                        {
                            this.tabPage_Material.gridView_Material.EndUpdate();
                        }
                    }
                    // 保存机械
                    if ( bMachineModified )
                    {
                        this.tabPage_Machine.gridView_Machine.BeginUpdate();
                        try
                        {
                        // The machinery rows are copied onward only when the user kept the
                        // machinery box ticked; the machinery table itself is written whenever it
                        // changed.
                        if ( bUpdateMachine )
                        {
                            combinationOfRationLinkedData.SaveToTrueMachineTable( t );
                        }
                        OleDbCommandGenerator oledbCommand = new OleDbCommandGenerator( this.m_dataset.机械数量初始表 );
                        oledbCommand.AutoIncField = "ID";
                        oledbCommand.SetAutoIncFieldAsPKField();
                        oledbCommand.Execute( t, true );
                        }
                        finally
                        {
                            this.tabPage_Machine.gridView_Machine.EndUpdate();
                        }
                    }
                    // 保存仪器仪表
                    bool bApparatusModified = false;
                    // Without instrument support the instrument table is not part of the dataset,
                    // so it is checked only when HasApparatus is true.
                    if ( Tool.HasApparatus )
                    {
                        bApparatusModified = Utility.IsDataTableModified( this.m_dataset.仪器仪表数量初始表 );
                    }
                    // Instruments have no choice in the dialog, so a changed instrument table is
                    // both copied onward and written.
                    if ( bApparatusModified )
                    {
                        combinationOfRationLinkedData.SaveToTrueApparatusTable( t );
                        OleDbCommandGenerator oledbCommand = new OleDbCommandGenerator( this.m_dataset.仪器仪表数量初始表 );
                        oledbCommand.AutoIncField = "ID";
                        oledbCommand.SetAutoIncFieldAsPKField();
                        oledbCommand.Execute( t, true );
                    }
                    #endregion

                    #region 材料转设备
                    // Materials are converted to equipment only when materials changed and the
                    // user chose to update them; a false result throws and rolls back the whole
                    // save.
                    if ( bMaterialModefied )
                    {
                        if ( bUpdateMaterial )
                        {
                            MaterialToDeviceUtil materialToDeviceUtil = new MaterialToDeviceUtil( GlobalVariant.m_nCurrentSPID, t );
                            if ( !materialToDeviceUtil.DoSaveMaterialDataToDevice() )
                            {
                                throw new Exception( "材料转设备出错" );
                            }
                        }
                    }
                    #endregion

                    #region 更新计算表
                    // The rebuild helper joins the same transaction, so a later rollback undoes
                    // the rebuilt tables too.
                    TableTreatCls tableTreatCls = new TableTreatCls( GlobalVariant.m_nCurrentSPID );
                    tableTreatCls.m_trans = t;
                    // The table 3 display table is rebuilt inside the transaction; a failure
                    // throws so that the whole save is rolled back.
                    if ( bTable3Modified && !tableTreatCls.UpdateSingleTable( TREEITEMDATA.eTable3 ) )
                    {
                        throw new Exception( "存显示表出错" );
                    }
                    if ( Utility.自动全部生成 )
                    {
                        // Table 12 is rebuilt when rate items or instruments changed, and also
                        // when materials or machinery were updated below.
                        bool bTreatTable10 = bTable3Modified ? true : bApparatusModified;
                        if ( bApparatusModified )
                        {
                            // The results of these UpdateSingleTable calls are not checked, so a
                            // false return does not cancel the save.
                            tableTreatCls.UpdateSingleTable( TREEITEMDATA.eTable11 );
                        }
                        if ( bMaterialModefied )
                        {
                            if ( bUpdateMaterial )
                            {
                                bTreatTable10 = true;
                                // The tables are rebuilt in the order listed in this array.
                                TREEITEMDATA[] eTables = new TREEITEMDATA[] {TREEITEMDATA.eTable4, TREEITEMDATA.eTable7, TREEITEMDATA.eTable6, TREEITEMDATA.eTable8, TREEITEMDATA.eTable9, TREEITEMDATA.eTable5};
                                foreach ( TREEITEMDATA eTableID in eTables )
                                {
                                    tableTreatCls.UpdateSingleTable( eTableID );
                                }
                            }
                        }
                        if ( bMachineModified )
                        {
                            if ( bUpdateMachine )
                            {
                                bTreatTable10 = true;
                                tableTreatCls.UpdateSingleTable( TREEITEMDATA.eTable10 );
                            }
                        }
                        if ( bTreatTable10 )
                        {
                            // Table 12 goes through TreatAllTable rather than UpdateSingleTable,
                            // and it runs after every other rebuild in this save.
                            tableTreatCls.TreatAllTable( TREEITEMDATA.eTable12 );
                        }
                    }
                    #endregion

                    // After Commit the transaction is set to null so that a later exception in
                    // this block does not try to roll back a committed transaction.
                    t.Commit();
                    t = null;
                    // IsModified is cleared only after a successful commit; after a rollback the
                    // panel stays marked as modified.
                    base.IsModified = false;
                    //恢复当前显示的关联到当前定额行
                    if ( this.toolBarButton_AssociateCheck.Pushed )
                    {
                        // The filter text holds a rate ID, which the save can change from a
                        // negative in-memory value to the database one, so it is built again from
                        // the current rate row.
                        this.SetFilterToCurrentView();
                    }
                    return true;

                }
                finally
                {
                    if ( cs != null )
                    {
                        cs.Dispose();
                    }
                }
            }
            catch ( System.Exception exception )
            {
                // Rollback errors are swallowed so that the original exception message is still
                // shown.
                try
                {
                    if ( t != null )
                    {
                        t.Rollback();
                    }
                }
                catch
                {
                }
                System.Windows.Forms.MessageBox.Show( this, exception.Message, "表三保存提示" );
            }
            finally
            {
                // The lock button's state from before the save is restored on every path,
                // including the early return when editing cannot be ended.
                this.toolBarButton_LockPlace.Pushed = bPushedLockButton;
            }
            // Reached only after an exception; the early return for a failed EndAllEditor returns
            // false by itself.
            return false;
        }
        /// <summary>
        /// 保存
        /// </summary>
        /// <returns></returns>
        public override bool SaveData()
        {
            // Saving has no extra steps; both the toolbar and outside callers end in
            // UpdateDatabase.
            return UpdateDatabase();
        }

        private void tabControl_Tab_SelectedIndexChanged( TabPage page, TabPage.Property prop, object oldValue )
        {
            if ( !TabControl.m_bCanResponseTabIndexChanged )
            {
                return;
            }
            // Only the Selected property is handled, and only when it turns true; deselection and
            // other property changes are ignored.
            switch ( prop )
            {
                case TabPage.Property.Selected:
                    {
                        if ( page.Selected )
                        {
                            if ( page == this.tabPage_Material )
                            {
                                g_eViewEnum = ViewEnum.Material;
                            }
                            else if ( page == this.tabPage_Machine )
                            {
                                g_eViewEnum = ViewEnum.Machine;
                            }
                            else
                            {
                                g_eViewEnum = ViewEnum.Ration;
                            }
                            SetViewEnumToPageEnum();

                            // 结束编辑
                            this.EndAllEditor();
                            OnViewIndexChanged( g_eViewEnum );
                        }
                        break;
                    }
            }
        }

        private void toolBar_Tab3A_ButtonClick( object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e )
        {
            // 为什么我不用相应命令通知上层呢?
            // 相应编辑过程中不能响应某个工具条命令
            // 用命令不能实现这种控制
            e.Button.Enabled = false;
            try
            {
                // Each button is matched by reference; a button not listed here does nothing apart
                // from being disabled and enabled again.
                if ( e.Button == this.toolBarButton_Save )
                {
                    SaveDataButtonPushed();
                }
                else if ( e.Button == this.toolBarButton_DeleteItem )
                {
                    this.button_Delete_Click();
                }
                else if ( e.Button == this.toolBarButton_AssociateCheck )
                {
                    EndAllEditor();
                    // The button is toggled by hand here and its new state decides whether the
                    // grids are filtered to the current rate row.
                    this.toolBarButton_AssociateCheck.Pushed = !this.toolBarButton_AssociateCheck.Pushed;
                    SetFilterToCurrentView();
                    // The tree attachment on the rate page is shown only while associate check is
                    // off.
                    this.tabPage_Ration.ShowTreeAttach( !this.toolBarButton_AssociateCheck.Pushed );
                }
                else if ( e.Button == this.toolBarButton_MaterialReplace )
                {
                    this.button_ReplaceMaterial_Click();
                }
                else if ( e.Button == this.toolBarButton_MaterialAddToLib )
                {
                    this.button_MaterialAddToLib();
                }
                else if ( e.Button == this.toolBarButton_MPriceAddToLib )
                {
                    this.button_MaterialPriceAddToLib();
                }
                else if ( e.Button == this.toolBarButton_MPriceRefresh )
                {
                    this.button_MaterialPriceRefresh();
                }
                else if ( e.Button == this.toolBarButton_RefreshAssoc )
                {
                    this.button_AssocRefresh();
                }
                else if ( e.Button == this.toolBarButtonSection )
                {
                    this.button_SetPieceInfo();
                }
                else if ( e.Button == this.toolBarButtonCopyMove )
                {
                    this.button_CopyMove();
                }
                else if ( e.Button == this.toolBarButtonReplaceDesignMaterial )
                {
                    EndAllEditor();
                    GridView gridView = this.GetCurrentGridView();
                    // No grid or no focused row means nothing to replace.
                    if ( gridView == null || gridView.FocusedRowHandle < 0 )
                    {
                        // This return still runs the finally block, so the button is enabled
                        // again.
                        return;
                    }
                    bool bPushedLockButton = this.toolBarButton_LockPlace.Pushed;
                    // Lock is held during replacement so that the row changes do not switch tabs;
                    // the previous state is put back afterwards.
                    this.toolBarButton_LockPlace.Pushed = true;
                    try
                    {
                        // The material table is passed so the replacement can write into the table
                        // behind the focused grid row.
                        Tab3AMaterialTabPage.ReplaceDesignMaterial( gridView, m_dataset.材料数量初始表 );
                    }
                    finally
                    {
                        this.toolBarButton_LockPlace.Pushed = bPushedLockButton;
                    }
                }
                else if ( e.Button == this.toolBarButton设定非库中材料类别 )
                {
                    this.SetUserMaterialMainType();
                }
                else if ( e.Button == this.toolBarButtonFaterInput )
                {
                    // Fast input only toggles a flag; AddDataToTable checks it and adds nothing
                    // while it is pushed.
                    toolBarButtonFaterInput.Pushed = !toolBarButtonFaterInput.Pushed;
                }
            }
            catch ( System.Exception eX )
            {
                MessageBox.Show( eX.Message );
            }
            finally
            {
                e.Button.Enabled = true;
            }
        }

        private void SetUserMaterialMainType()
        {
            GridView curGridView = this.GetCurrentGridView();
            // The focused row of whichever grid is current is used; this command is shown only in
            // the material view.
            DataRow dataRow = curGridView.GetDataRow( curGridView.FocusedRowHandle );
            // New rows are skipped, because the type change works on rows that already exist.
            if ( dataRow == null || dataRow.RowState == DataRowState.Added )
            {
                return;
            }
            //设置当前材料类别
            if ( dataRow != null && OnChangeMeterialType != null )
            {
                // The row is passed as the sender; whoever handles the event does the actual type
                // change.
                OnChangeMeterialType( dataRow, null );
            }
        }
        private void button_MaterialAddToLib()
        {
            // Pending edits are committed first, so the dialog sees the values the user typed.
            EndAllEditor();
            GridView curGridView = this.GetCurrentGridView();
            if ( curGridView == null || curGridView.FocusedRowHandle < 0 )
            {
                return;
            }
            DataRow dataRow = curGridView.GetDataRow( curGridView.FocusedRowHandle );
            if ( dataRow == null )
            {
                return;
            }
            // The dialog works on the focused row itself; after OK the library write sets the
            // row's material ID.
            DialogOfMaterialAddToLib tempDialog = new DialogOfMaterialAddToLib( dataRow );
            try
            {
                if ( tempDialog.ShowDialog( this ) == DialogResult.OK )
                {
                    // 设置材料ID
                    TableTreatCls.MaterialAddToLib( dataRow );
                    if ( OnMaterialLibPriceChanged != null )
                    {
                        this.OnMaterialLibPriceChanged( this, new LibPriceChangedEventArgs( true, 1 ) );
                    }
                }
            }
            catch ( System.Exception )
            {
            }
        }
        private void button_MaterialPriceRefresh()
        {
            EndAllEditor();
            // The whole material table is refreshed from the library, with the material grid's
            // drawing suspended during the refresh.
            this.tabPage_Material.gridView_Material.BeginUpdate();
            TableTreatCls.RefreshMaterialPrice( m_dataset.材料数量初始表 );
            this.tabPage_Material.gridView_Material.EndUpdate();
        }
        private void button_MaterialPriceAddToLib()
        {
            EndAllEditor();
            // Prices of the whole material table are written to the library, and listeners are
            // then told that library prices changed.
            TableTreatCls.SaveMaterialPrice( m_dataset.材料数量初始表 );
            if ( this.OnMaterialLibPriceChanged != null )
            {
                this.OnMaterialLibPriceChanged( this, new LibPriceChangedEventArgs( true, 1 ) );
            }
        }

        private void button_CopyMove()
        {
            try
            {
                // The selection count is taken from the main rate grid, whichever view is shown.
                if ( this.tabPage_Ration.gridView_Ration.SelectedRowsCount == 0 )
                {
                    MessageBox.Show( this, "请先选择要操作的定额数据行!", "提示" );
                    return;
                }

                // The dialog is given the section table so the user can choose the target section.
                Tab3ACopyMoveForm tempForm = new Tab3ACopyMoveForm( (DataTable)this.tabPage_Ration.m_dtRationPiece );
                if ( tempForm.ShowDialog( this.FindForm() ) == DialogResult.OK )
                {
                    // The chosen section ID, copy or move, and whether to take materials and
                    // machinery are all given to the rate page.
                    this.tabPage_Ration.CopyMoveRation( Convert.ToInt32( tempForm.listBoxSection.SelectedValue ), tempForm.radioButtonCopy.Checked, tempForm.checkBoxMaterial.Checked, tempForm.checkBoxMachine.Checked );
                }
            }
            catch ( System.Exception eX )
            {
                MessageBox.Show( eX.Message );
            }
        }
        private void button_SetPieceInfo()
        {
            try
            {
                // The dialog is given the section table; its edited result comes back in m_dt.
                Tab3ASectionForm tempForm = new Tab3ASectionForm( (DataTable)this.tabPage_Ration.m_dtRationPiece );
                if ( tempForm.ShowDialog( this.FindForm() ) == DialogResult.OK )
                {
                    // ResetSection receives the rate table together with the edited sections, so
                    // that rows can be moved off removed sections.
                    this.tabPage_Ration.ResetSection( tempForm.m_dt, this.m_dataset.标准定额输入表 );
                    // The number of sections may have changed, so the selector's enabled state is
                    // checked again.
                    EnableComboxSection();
                }
            }
            catch ( System.Exception eX )
            {
                MessageBox.Show( eX.Message );
            }
        }
        private void button_ReplaceMaterial_Click()
        {
            try
            {
                // The lock is pushed while the replace request is raised, so row changes during
                // the replacement do not move tabs.
                bool bPushedLockButton = this.toolBarButton_LockPlace.Pushed;

                this.toolBarButton_LockPlace.Pushed = true;
                GridView gridView = this.GetCurrentGridView();
                if ( gridView != null && gridView.FocusedRowHandle >= 0 )
                {
                    // This method only raises the request; the replacement is done by whoever
                    // handles OnReplaceDataRowRequire, and nothing happens when no one does.
                    if ( OnReplaceDataRowRequire != null )
                    {
                        this.OnReplaceDataRowRequire( this, System.EventArgs.Empty );
                    }
                }
                this.toolBarButton_LockPlace.Pushed = bPushedLockButton;
            }
            catch ( System.Exception eX )
            {
                MessageBox.Show( eX.Message );
            }
        }

        /// <summary>
        /// Replaces the focused row of the current grid with data from the given library row and
        /// returns true in every case that does not throw, including when there is no focused row.
        /// </summary>
        public override bool ReplaceTableRowData( DataRow row )
        {
            GridView curGridView = this.GetCurrentGridView();
            // The editor is closed first so the focused row reflects the cell still being edited.
            curGridView.CloseEditor();
            DataRow dataRow = curGridView.GetDataRow( curGridView.FocusedRowHandle );
            if ( dataRow == null )
            {
                return true;
            }
            // 如果当前是新行则放弃当前编辑
            if ( dataRow.RowState == DataRowState.Added )
            {
                EndAllEditor();
            }

            // The grid kind is found by comparing names, so the rate page's hosted material or
            // machinery grid takes the matching branch.
            if ( curGridView.Name == this.tabPage_Ration.gridView_Ration.Name )
            {
                // Links of the old rate are deleted first; the replaced row then gets a full set
                // of links again from the library.
                this.DeleteLinkedCode( dataRow["ID"] );
                this.tabPage_Ration.ReplaceDataRow( dataRow, row );
                this.GetLinkedMaterial( dataRow );
                this.GetLinkedMachine( dataRow );
                this.GetLinkedApparatus( dataRow );
            }
            else if ( curGridView.Name == this.tabPage_Material.gridView_Material.Name )
            {
                // Material and machinery rows are replaced in place; their linked rate and other
                // rows are not touched.
                Tab3AMaterialTabPage.ReplaceMaterialDataToTable( dataRow, row );
            }
            else if ( curGridView.Name == this.tabPage_Machine.gridView_Machine.Name )
            {
                Tab3AMachineTabPage.ReplaceMachineDataToTable( dataRow, row );
            }
            return true;
        }
        private void DeleteDataTable( DataTable dt )
        {
            // Deleting an Added row removes it from the table outright, while a row loaded from
            // the database stays as Deleted so the save can remove it there.
            DataView dv = new DataView( dt, "", "", System.Data.DataViewRowState.CurrentRows );
            // Rows are always deleted at index 0 because a CurrentRows view drops each row from
            // the view once it is marked deleted.
            while ( dv.Count > 0 )
            {
                dv.Delete( 0 );
            }
        }
        /// <summary>
        /// Links are rebuilt from the library: every current material, machinery and instrument row
        /// is deleted first, then links are fetched again for each rate item whose coefficient is
        /// above zero.
        /// </summary>
        private void button_AssocRefresh()
        {
            // The prompt names instruments only when they are supported; answering No leaves every
            // table unchanged.
            if ( !Tool.HasApparatus )
            {
                if ( DialogResult.No == System.Windows.Forms.MessageBox.Show( this, "确定重新生成定额关联材料以及机械？是/否(Yes/No)", GlobalVariant.TitleString, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question ) ) return;
            }
            else if ( DialogResult.No == System.Windows.Forms.MessageBox.Show( this, "确定重新生成定额关联材料、机械以及仪器仪表？是/否(Yes/No)", GlobalVariant.TitleString, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question ) ) return;

            using ( WaitCursor tempWaitCursor = new WaitCursor( this.FindForm() ) )
            {
                try
                {
                    // All three grids stop redrawing while every linked row is deleted and
                    // rebuilt; the finally resumes them.
                    this.tabPage_Material.gridView_Material.BeginUpdate();
                    this.tabPage_Ration.gridCtrl_Ration.BeginUpdate();
                    this.tabPage_Machine.gridView_Machine.BeginUpdate();

                    this.DeleteDataTable( this.m_dataset.材料数量初始表 );
                    this.DeleteDataTable( this.m_dataset.机械数量初始表 );
                    if ( Tool.HasApparatus )
                    {
                        this.DeleteDataTable( this.m_dataset.仪器仪表数量初始表 );
                    }

                    try
                    {
                        // Only the rate table is walked; the fetches add rows to the other tables,
                        // so the view being iterated does not change.
                        DataView dv = new DataView( this.m_dataset.标准定额输入表, "", "", System.Data.DataViewRowState.CurrentRows );
                        DataRow dr;
                        foreach ( DataRowView iDRV in dv )
                        {
                            dr = iDRV.Row;
                            // A coefficient of zero or less means the rate item does not take that
                            // kind of linked item, so no rows are fetched for it.
                            if ( Convert.ToDecimal( dr["材料系数"] ) > 0 )
                            {
                                GetLinkedMaterial( dr );
                            }
                            if ( Convert.ToDecimal( dr["机械系数"] ) > 0 )
                            {
                                GetLinkedMachine( dr );
                            }
                            if ( Tool.HasApparatus && Convert.ToDecimal( dr["仪器仪表系数"] ) > 0 )
                            {
                                GetLinkedApparatus( dr );
                            }
                        }
                    }
                    catch ( Exception err)
                    {
                        // A failure during the fetches is reported, but rows already deleted and
                        // rows already fetched stay in the tables.
                        CommonForm.ShowExceptionInfoForm( 501, "表三甲表单刷新关联数据出错！", err.Message );
                    }
                }
                catch ( Exception )
                {
                }
                finally
                {
                    this.tabPage_Machine.gridView_Machine.EndUpdate();
                    this.tabPage_Material.gridView_Material.EndUpdate();
                    this.tabPage_Ration.gridCtrl_Ration.EndUpdate();
                }
            }
        }
        //-----------------------以下为表三甲的函数---------------
        #region 表三甲函数集
        // 取得当前的表二VIEW

        private GridView GetCurrentGridView()
        {
            // The rate page returns whichever grid it currently shows; Page_Unknown returns null.
            GridView ret = null;
            if ( m_ePageEnum == PageEnum.Page_Ration )
            {
                ret = this.tabPage_Ration.CurrentGridView();
            }
            else if ( m_ePageEnum == PageEnum.Page_Material )
            {
                ret = this.tabPage_Material.gridView_Material;
            }
            else if ( m_ePageEnum == PageEnum.Page_Machine )
            {
                ret = this.tabPage_Machine.gridView_Machine;
            }
            return ret;
        }

        private void button_Delete_Click()
        {
            try
            {
                bool bPushedLockButton = this.toolBarButton_LockPlace.Pushed;

                this.toolBarButton_LockPlace.Pushed = true;
                GridView curGridView = this.GetCurrentGridView();
                if ( curGridView == null || curGridView.FocusedRowHandle < 0 )
                {
                    this.toolBarButton_LockPlace.Pushed = bPushedLockButton;
                    return;
                }
                // Selected rows come as grid row handles of the current grid.
                int[] nSelRows = curGridView.GetSelectedRows();
                // An empty array is not null, so with no selection the user is still asked and
                // then nothing is deleted.
                if ( nSelRows == null )
                {
                    this.toolBarButton_LockPlace.Pushed = bPushedLockButton;
                    return;
                }
                string strMsg = "确定删除选择的条目数据吗?";
                if ( DialogResult.OK != AskForDeleteItem( strMsg ) )
                {
                    this.toolBarButton_LockPlace.Pushed = bPushedLockButton;
                    return;
                }
                // Drawing of the current grid is suspended while the selected rows are deleted.
                curGridView.BeginUpdate();
                // Deleting a rate row can change the material and machinery grids through the
                // dataset relations, so their updates are also suspended while the rows are
                // removed.
                if ( g_eViewEnum == ViewEnum.Ration )
                {
                    this.tabPage_Material.gridView_Material.BeginUpdate();
                    this.tabPage_Machine.gridView_Machine.BeginUpdate();
                }
                // The DataRows are gathered first, because deleting rows while walking handles
                // would shift the handles still to be read.
                ArrayList arrayRow = new ArrayList( nSelRows.Length );
                DataRow tempDataRow;
                foreach ( int nSelRow in nSelRows )
                {
                    tempDataRow = curGridView.GetDataRow( nSelRow );
                    if ( tempDataRow != null )
                    {
                        arrayRow.Add( tempDataRow );
                    }
                }
                foreach ( DataRow dr in arrayRow )
                {
                    // Each row is marked deleted in memory; the database rows are removed only
                    // when the table is saved.
                    dr.Delete();
                }
                curGridView.EndUpdate();

                if ( g_eViewEnum == ViewEnum.Ration )
                {
                    this.tabPage_Material.gridView_Material.EndUpdate();
                    this.tabPage_Machine.gridView_Machine.EndUpdate();
                }
                this.toolBarButton_LockPlace.Pushed = bPushedLockButton;
            }
            catch ( System.Exception eX )
            {
                System.Windows.Forms.MessageBox.Show( eX.Message );
            }
        }


        private void contextMenuAssociate_Click( object sender, EventArgs e )
        {
            MenuItem tempSender = sender as MenuItem;
            if ( tempSender == null )
                return;

            // bReset ends associate check and bShowTreeAttach shows the tree attachment; both
            // start false for the split items.
            bool bReset = false;
            bool bShowTreeAttach = false;
            if ( tempSender == this.menuItemReposition )
            {
                bShowTreeAttach = true;
                bReset = true;
                // Reset puts every page back into one group before associate check is turned off.
                this.tabControl_Tab.TabPageReposition( true, true );
            }
            else if ( tempSender == this.menuItemTree )
            {
                this.tabControl_Tab.TabPageReposition( true, true );
                bShowTreeAttach = true;

                if ( !this.tabPage_Ration.Selected )
                {
                    this.tabPage_Ration.Selected = true;
                }
            }
            else if ( tempSender == this.menuItemMachineH )
            {
                // Splitting a page places it beside the rate page, horizontally or vertically, so
                // the links can be seen next to the rate rows.
                this.tabControl_Tab.TabPageSplit( this.tabPage_Machine, true );
            }
            else if ( tempSender == this.menuItemMachineV )
            {
                this.tabControl_Tab.TabPageSplit( this.tabPage_Machine, false );
            }
            else if ( tempSender == this.menuItemMaterialH )
            {
                this.tabControl_Tab.TabPageSplit( this.tabPage_Material, true );
            }
            else if ( tempSender == this.menuItemMaterialV )
            {
                this.tabControl_Tab.TabPageSplit( this.tabPage_Material, false );
            }
            EndAllEditor();
            // The associate-check button ends up pushed for every item except Reset; the filter is
            // applied again only when that state actually changes.
            if (this.toolBarButton_AssociateCheck.Pushed == bReset)
            {
                this.toolBarButton_AssociateCheck.Pushed = !bReset;
                this.SetFilterToCurrentView();
            }
            this.tabPage_Ration.ShowTreeAttach(bShowTreeAttach);
        }
        private void EnableComboxSection()
        {
            // With a single section there is nothing to choose, so the selector is disabled.
            comboBoxSection.Enabled = (comboBoxSection.Items.Count > 1);
        }
        /// <summary>
        /// nFunc values outside 0 to 3 update nothing. Each kind is updated in its own try, so a
        /// failure in one kind still lets the next kinds be updated.
        /// </summary>
        internal void ChangedLinkedNumber(DataRow row, int nFunc)
        {
            // nFunc selects which linked rows to update: 0 all, 1 materials, 2 machinery, 3
            // instruments.
            if (nFunc == 0 || nFunc == 1)
            {
                try
                {
                    // Only current rows whose 定额ID equals this rate's ID are updated; deleted rows
                    // keep their old quantities.
                    DataView view = new DataView(this.m_dataset.材料数量初始表, "定额ID = " + row["ID"], "", DataViewRowState.CurrentRows);

                    if (view.Count > 0)
                    {
                        this.tabPage_Material.gridView_Material.BeginUpdate();
                        try
                        {
                        DataRow temprow;
                        foreach (DataRowView dr in view)
                        {
                            temprow = dr.Row;
                            temprow.BeginEdit();
                            // Linked quantity is the rate quantity times its coefficient. Example:
                            // a quantity of 4 and a material coefficient of 1.5 give 6.
                            temprow["计算数量"] = System.Decimal.Multiply((System.Decimal)row["计算数量"],
                                                                    (System.Decimal)row["材料系数"]);
                            // Calculate总数量 sets the totals from the new linked quantity before the
                            // price is worked out.
                            Tab3AMaterialTabPage.Calculate总数量(temprow);

                            // Materials price 实际总数量, which Calculate总数量 sets just before, rounded
                            // to 2 places; a new material row in GetLinkedMaterial is priced to 3
                            // places.
                            dr["合价"] = GARLETORMath.Round(temprow["单价"],
                                                                        temprow["实际总数量"], 2);
                            dr.EndEdit();
                        }

                        }
                        finally
                        {
                            this.tabPage_Material.gridView_Material.EndUpdate();
                        }
                    }
                }
                catch (System.Exception eX)
                {
                    MessageBox.Show(eX.Message);
                }
            }

            if (nFunc == 0 || nFunc == 2)
            {
                try
                {
                    // The machinery quantity and price are worked out here directly, unlike
                    // materials, which go through Calculate总数量.
                    DataView view = new DataView(this.m_dataset.机械数量初始表, "定额ID=" + row["ID"], "", DataViewRowState.CurrentRows);

                    if (view.Count > 0)
                    {
                        this.tabPage_Machine.gridView_Machine.BeginUpdate();
                        try
                        {
                        foreach (DataRowView dr in view)
                        {
                            // Edits through the DataRowView are grouped, so the row is changed
                            // once at EndEdit.
                            dr.BeginEdit();
                            dr["计算数量"] = System.Decimal.Multiply((System.Decimal)row["计算数量"],
                                                                    (System.Decimal)row["机械系数"]);
                            // Machinery total is the linked quantity times the per-unit rate
                            // amount. Example: 6 × 0.25 = 1.5, and at a unit price of 200 the
                            // price is 300.00.
                            dr["总数量"] = System.Decimal.Multiply((System.Decimal)dr["计算数量"],
                                                                (System.Decimal)dr["定额数量"]);
                            dr["合价"] = GARLETORMath.Round(System.Decimal.Multiply((System.Decimal)dr["单价"],
                                                        (System.Decimal)dr["总数量"]), 2);
                            dr.EndEdit();
                        }
                        }
                        finally
                        {
                            this.tabPage_Machine.gridView_Machine.EndUpdate();
                        }
                    }
                }
                catch (System.Exception eX)
                {
                    MessageBox.Show(eX.Message);
                }
            }

            if (nFunc == 0 || nFunc == 3)
            {
                if (Tool.HasApparatus)
                {
                    try
                    {
                        DataView view = new DataView(this.m_dataset.仪器仪表数量初始表, "定额ID=" + row["ID"], "", DataViewRowState.CurrentRows);

                        if (view.Count > 0)
                        {
                            try
                            {
                                // Instruments are shown in a view on the rate tab, so the rate
                                // grid's updates are suspended instead of a grid of their own.
                                this.tabPage_Ration.gridView_Ration.BeginUpdate();
                                // Instrument rows are recomputed the same way as machinery, using
                                // the instrument coefficient.
                                foreach (DataRowView dr in view)
                                {
                                    dr.BeginEdit();
                                    dr["计算数量"] = System.Decimal.Multiply((System.Decimal)row["计算数量"],
                                                                            (System.Decimal)row["仪器仪表系数"]);
                                    dr["总数量"] = System.Decimal.Multiply((System.Decimal)dr["计算数量"],
                                                                        (System.Decimal)dr["定额数量"]);
                                    dr["合价"] = GARLETORMath.Round(System.Decimal.Multiply((System.Decimal)dr["单价"],
                                                                (System.Decimal)dr["总数量"]), 2);
                                    dr.EndEdit();
                                }
                            }
                            finally
                            {
                                this.tabPage_Ration.gridView_Ration.EndUpdate();
                            }
                        }
                    }
                    catch (System.Exception eX)
                    {
                        MessageBox.Show(eX.Message);
                    }
                }
            }
        }
        // 1.不存在定额编码的关联数据,2.定额编码已经修改,匿名定额输入时修改了定额编号!!
        internal void ChangeLinkedCode(DataRow row)
        {
            DataView view = new DataView(this.m_dataset.材料数量初始表, "定额ID = " + row["ID"], "", DataViewRowState.CurrentRows);

            if (view.Count > 0)
            {
                this.tabPage_Material.gridView_Material.BeginUpdate();
                foreach (DataRowView dr in view)
                {
                    // Only the code is copied; quantities and prices of the linked rows are left
                    // as they are.
                    dr["定额编号"] = row["定额编号"];
                }

                this.tabPage_Material.gridView_Material.EndUpdate();
            }

            {
                view = new DataView(this.m_dataset.机械数量初始表, "定额ID=" + row["ID"], "", DataViewRowState.CurrentRows);

                if (view.Count > 0)
                {
                    this.tabPage_Machine.gridView_Machine.BeginUpdate();
                    foreach (DataRowView dr in view)
                    {
                        dr["定额编号"] = row["定额编号"];
                    }
                    this.tabPage_Machine.gridView_Machine.EndUpdate();
                }

                if (Tool.HasApparatus)
                {
                    // Instrument rows are updated only when instruments are supported, because the
                    // table is otherwise not part of the dataset.
                    view = new DataView(this.m_dataset.仪器仪表数量初始表, "定额ID=" + row["ID"], "", DataViewRowState.CurrentRows);

                    if (view.Count > 0)
                    {
                        foreach (DataRowView dr in view)
                        {
                            dr["定额编号"] = row["定额编号"];
                        }
                    }
                }
            }
        }
        internal void DeleteLinkedMaterial(object iid)
        {
            // Each Delete drops the row from this CurrentRows view, so index 0 always points at
            // the next remaining row until the view is empty.
            DataView view = new DataView(this.m_dataset.材料数量初始表, "定额ID = " + iid, "", DataViewRowState.CurrentRows);

            while (view.Count > 0)
            {
                view[0].Delete();
            }
        }

        internal void DeleteLinkedMachine(object iid)
        {
            DataView view = new DataView(this.m_dataset.机械数量初始表, "定额ID=" + iid, "", DataViewRowState.CurrentRows);
            while (view.Count > 0)
            {
                view[0].Delete();
            }
        }

        internal void DeleteLinkedApparatus(object iid)
        {
            // Without instrument support the instrument table is not in the dataset, so there is
            // nothing to delete.
            if (!Tool.HasApparatus)
            {
                return;
            }
            DataView view = new DataView(this.m_dataset.仪器仪表数量初始表, "定额ID=" + iid, "", DataViewRowState.CurrentRows);
            while (view.Count > 0)
            {
                view[0].Delete();
            }
        }

        /// <summary>
        /// Deletes the materials, machinery and instruments linked to one rate ID; used before a
        /// rate row is replaced so the new row's links are not mixed with the old ones.
        /// </summary>
        internal void DeleteLinkedCode(object iid)
        {
            // A rate row that has not yet got an ID cannot have linked rows, and would also give
            // an invalid filter, so it is skipped.
            if (iid == System.DBNull.Value)
                return;
            this.DeleteLinkedMaterial(iid);
            this.DeleteLinkedMachine(iid);
            this.DeleteLinkedApparatus(iid);
        }

        /// <summary>
        /// Acts only when the focused row is new; any exception while finishing or removing it is
        /// swallowed.
        /// </summary>
        public static void CheckAddDataToTable(GridView gridView)
        {
            try
            {
                DataRow curRow = gridView.GetDataRow(gridView.FocusedRowHandle);
                if (curRow != null && curRow.RowState == DataRowState.Added)
                {
                    gridView.CloseEditor();
                    // Setting Position to itself makes the binding manager finish the pending new
                    // row; if there is no manager, the half-entered row is removed.
                    CurrencyManager bmg = gridView.GridControl.BindingContext[gridView.GridControl.DataSource] as CurrencyManager;

                    if (bmg != null)
                    {
                        bmg.Position = bmg.Position;
                    }
                    else
                    {
                        gridView.DeleteRow(gridView.FocusedRowHandle);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Adds the library row to whichever grid is current and returns true in every case, even
        /// when nothing was added.
        /// </summary>
        public override bool AddDataToTable(DataRow dr)
        {
            // While fast input is pushed, incoming rows are ignored and success is still reported.
            if (toolBarButtonFaterInput.Pushed)
            {
                return true;
            }
            GridView gridView = this.GetCurrentGridView();
            if (gridView == null)
            {
                return true;
            }

            // If active view is editing, then save it.
            CheckAddDataToTable(gridView);

            // The main rate grid adds a rate row; AddNewRation is given the rate table to add it
            // to.
            if (gridView.Name == this.tabPage_Ration.gridView_Ration.Name)
            {
                this.tabPage_Ration.AddNewRation(dr, this.m_dataset.标准定额输入表);
            }

            // 针对当前定额进行查看时要添加
            else if (this.toolBarButton_AssociateCheck.Pushed || this.m_ePageEnum == PageEnum.Page_Ration)
            {
                // Linked rows always go to the focused row of the main rate grid; with no focused
                // rate row nothing is added.
                DataRow curRationRow = this.tabPage_Ration.gridView_Ration.GetDataRow(this.tabPage_Ration.gridView_Ration.FocusedRowHandle);
                if (curRationRow != null)
                {
                    if (gridView.Name == this.tabPage_Material.gridView_Material.Name)
                    {
                        this.tabPage_Material.AddMaterialDataToTable(dr, curRationRow, m_dataset.材料数量初始表);
                    }
                    else if (gridView.Name == this.tabPage_Machine.gridView_Machine.Name)
                    {
                        this.tabPage_Machine.AddMachineDataToTable(dr, curRationRow, m_dataset.机械数量初始表);
                    }
                    else if (gridView.Name == this.tabPage_Ration.gridView_Apparatus.Name)
                    {
                        this.tabPage_Ration.AddApparatusDataToTable(dr, curRationRow, m_dataset.仪器仪表数量初始表);
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Turns null and DBNull into an empty string so text columns of new rows never receive
        /// DBNull from the library.
        /// </summary>
        private object GetDefaultString(object obj)
        {
            if (obj == null || obj == System.DBNull.Value)
            {
                return "";
            }
            return obj;
        }

        internal void GetLinkedMaterial(System.Data.DataRow row)
        {
            this.tabPage_Material.gridView_Material.BeginUpdate();
            // {1} is not used in the text, so the rate code reaches the query only through the ?
            // parameter; {0} picks the price column named by the project setting. Rows with 回收主材
            // equal to 3 are left out.
            string strSQL = @"Select A.部标编码  As 材料编号,B.名称 AS 材料名称 ,B.规格型号,B.单位,
A.数量 AS 定额数量,A.定额编号,B.{0} As 单价,B.备注,B.类别ID,D.材料主类ID
 From 定额材料表 AS A,标准材料表 AS B,标准定额表 AS C,材料类别表 AS D  Where A.定额编号 = ? 
AND A.部标编码 = B.部标编码 AND B.材料库ID = {2} AND A.定额库ID={3} AND A.定额库ID = C.定额库ID
 AND A.定额编号 = C.定额编号 AND B.类别ID = D.ID And A.回收主材<>3";
            // The price column name comes from the project setting, and the material and rate
            // library IDs come from the project's settings as well.
            strSQL = String.Format( strSQL, GlobalVariant.g_variantList.GetStringValue( "国内主材单价", GlobalVariant.m_nCurrentSPID ), row["定额编号"],
                GlobalVariant.g_variantList.GetIntValue( "材料库ID", GlobalVariant.m_nCurrentSPID ), GlobalVariant.g_variantList.GetIntValue( "定额库ID", GlobalVariant.m_nCurrentSPID ) );

            // The lookup runs against the rate library connection, not the project connection.
            OleDbDataAdapter myCommand = Tool.GetRationDataAdapter( strSQL );
            myCommand.SelectCommand.Parameters.AddWithValue( "@定额编号", row["定额编号"] );

            DataTable dt = new DataTable( "MATERIAL" );

            myCommand.Fill( dt );

            foreach ( DataRow dr in dt.Rows )
            {
                // NewRow applies the material table's defaults, including a fresh auto-increment
                // ID.
                DataRow temprow = m_dataset.材料数量初始表.NewRow();

                temprow["材料编号"] = dr["材料编号"];
                temprow["材料名称"] = dr["材料名称"];
                temprow["规格型号"] = GetDefaultString( dr["规格型号"] );
                temprow["单位"] = GetDefaultString( dr["单位"] );
                temprow["定额数量"] = dr["定额数量"];
                // Linked quantity is the rate quantity times the material coefficient; the total
                // is that times the library amount. Example: 4 × 1.5 = 6, and 6 × 2 = 12.
                temprow["计算数量"] = System.Decimal.Multiply( (System.Decimal)row["计算数量"],
                    (System.Decimal)row["材料系数"] );
                temprow["总数量"] = System.Decimal.Multiply( (System.Decimal)temprow["计算数量"],
                    System.Convert.ToDecimal( dr["定额数量"] ) );
                temprow["定额编号"] = row["定额编号"];
                temprow["材料主类"] = dr["材料主类ID"];
                temprow["材料类别"] = dr["类别ID"];
                temprow["单价"] = dr["单价"];
                // Example: a unit price of 3.5 with a total of 12 gives 42.000, rounded to 3
                // places.
                temprow["合价"] = GARLETORMath.Round( System.Convert.ToDecimal( dr["单价"] ),
                    (System.Decimal)temprow["总数量"], 3 );
                temprow["备注"] = GetDefaultString( dr["备注"] );
                // The new row is tied to this rate row's ID, which may still be a negative
                // in-memory ID until the rate table is saved.
                temprow["定额ID"] = row["ID"];
                // The source is chosen from the material's main class; the cast fails if 材料主类ID is
                // DBNull.
                int nSourceID = this.tabPage_Material.GetMaterialSourceID( Convert.ToInt32( dr["材料主类ID"] ) );
                temprow["材料来源ID"] = nSourceID;
                temprow["材料来源"] = this.tabPage_Material.GetMaterialSourceName( nSourceID );
                // The actual total starts equal to the computed total; the four source prices all
                // start at the library price.
                temprow["实际总数量"] = temprow["总数量"];

                temprow["利旧单价"] = dr["单价"];
                temprow["利库单价"] = dr["单价"];
                temprow["局供单价"] = dr["单价"];
                temprow["自筹单价"] = dr["单价"];

                // Rows are added one at a time, while the material grid's drawing stays suspended.
                m_dataset.材料数量初始表.Rows.Add( temprow );
            }
            this.tabPage_Material.gridView_Material.EndUpdate();
        }

        internal void GetLinkedMachine( System.Data.DataRow row )
        {
            this.tabPage_Machine.gridView_Machine.BeginUpdate();
            string strSQL = @"Select A.部标编码,B.国标编码,B.名称 AS 机械名称 ,B.规格型号,C.单位,
A.数量 AS 定额数量,A.定额编号,B.{0} As 单价,A.备注
 From 定额机械表 AS A,标准机械表 AS B,标准定额表 AS C  Where A.定额编号 = ? 
AND A.部标编码 = B.部标编码 AND B.机械库ID = {2} AND A.定额库ID={3} AND A.定额库ID = C.定额库ID AND A.定额编号 = C.定额编号";
            // The price column and machinery library ID come from the project settings; the rate
            // code is passed only through the parameter.
            strSQL = String.Format( strSQL, GlobalVariant.g_variantList.GetStringValue( "机械台班单价", GlobalVariant.m_nCurrentSPID ), row["定额编号"],
                GlobalVariant.g_variantList.GetIntValue( "机械库ID", GlobalVariant.m_nCurrentSPID ), GlobalVariant.g_variantList.GetIntValue( "定额库ID", GlobalVariant.m_nCurrentSPID ) );

            OleDbDataAdapter myCommand = Tool.GetRationDataAdapter( strSQL );
            myCommand.SelectCommand.Parameters.AddWithValue( "@定额编号", row["定额编号"] );

            DataTable dt = new DataTable( "MACHINE" );

            myCommand.Fill( dt );

            foreach ( DataRow dr in dt.Rows )
            {
                DataRow temprow = m_dataset.机械数量初始表.NewRow();

                temprow["部标编码"] = dr["部标编码"];
                temprow["定额编号"] = row["定额编号"];
                temprow["定额名称"] = row["定额名称"];
                temprow["机械名称"] = dr["机械名称"];
                temprow["规格型号"] = GetDefaultString( dr["规格型号"] );
                temprow["单位"] = GetDefaultString( dr["单位"] );
                temprow["定额数量"] = dr["定额数量"];
                temprow["计算公式"] = "";
                // Values are parsed from their text, so the rate row's quantity and coefficient
                // must hold numbers; an empty value makes Decimal.Parse throw.
                temprow["计算数量"] = Decimal.Parse( row["计算数量"].ToString() ) * Decimal.Parse( row["机械系数"].ToString() );
                // This total is the linked quantity, which includes the machinery coefficient,
                // times the library amount. Example: with a quantity of 4, a coefficient of 2 and an
                // amount of 0.5, 计算数量 is 8 and 总数量 is 4.
                temprow["总数量"] = Decimal.Parse( temprow["计算数量"].ToString() ) * Decimal.Parse( dr["定额数量"].ToString() );
                temprow["国标编码"] = dr["国标编码"];
                temprow["单价"] = dr["单价"];
                // Example: a unit price of 200 with a total of 4 gives 800.00, rounded to 2
                // places.
                temprow["合价"] = GARLETORMath.Round( Decimal.Parse( dr["单价"].ToString() ) * Decimal.Parse( temprow["总数量"].ToString() ), 2 );
                // 标志 is set to 1 so the row passes the 标志<>0 filter when the project is loaded
                // again.
                temprow["标志"] = 1;
                temprow["备注"] = GetDefaultString( dr["备注"] );
                temprow["定额ID"] = row["ID"];
                m_dataset.机械数量初始表.Rows.Add( temprow );
            }
            this.tabPage_Machine.gridView_Machine.EndUpdate();
        }

        internal void GetLinkedApparatus( System.Data.DataRow row )
        {
            // Without instrument support nothing is fetched and the instrument table is not
            // touched.
            if ( !Tool.HasApparatus )
            {
                return;
            }
            string strSQL = @"Select A.部标编码,B.国标编码,B.名称 AS 仪器仪表名称 ,B.规格型号,C.单位,
A.数量 AS 定额数量,A.定额编号,B.{0} As 单价,A.备注
 From 定额仪器仪表表 AS A,标准仪器仪表表 AS B,标准定额表 AS C  Where A.定额编号 = ? 
AND A.部标编码 = B.部标编码 AND B.仪器仪表库ID = {2} AND A.定额库ID={3} AND A.定额库ID = C.定额库ID AND A.定额编号 = C.定额编号";
            // The instrument query always uses the 全国价 price column and instrument library 1, not
            // project settings.
            strSQL = String.Format( strSQL, "全国价", row["定额编号"],
                1, GlobalVariant.g_variantList.GetIntValue( "定额库ID", GlobalVariant.m_nCurrentSPID ) );

            OleDbDataAdapter myCommand = Tool.GetRationDataAdapter( strSQL );
            myCommand.SelectCommand.Parameters.AddWithValue( "@定额编号", row["定额编号"] );

            DataTable dt = new DataTable( "Apparatus" );

            myCommand.Fill( dt );

            foreach ( DataRow dr in dt.Rows )
            {
                DataRow temprow = m_dataset.仪器仪表数量初始表.NewRow();

                temprow["部标编码"] = dr["部标编码"];
                temprow["定额编号"] = row["定额编号"];
                temprow["定额名称"] = row["定额名称"];
                temprow["仪器仪表名称"] = dr["仪器仪表名称"];
                temprow["规格型号"] = GetDefaultString( dr["规格型号"] );
                temprow["单位"] = GetDefaultString( dr["单位"] );
                temprow["定额数量"] = dr["定额数量"];
                temprow["计算公式"] = "";
                temprow["计算数量"] = Decimal.Parse( row["计算数量"].ToString() ) * Decimal.Parse( row["仪器仪表系数"].ToString() );
                temprow["总数量"] = Decimal.Parse( temprow["计算数量"].ToString() ) * Decimal.Parse( dr["定额数量"].ToString() );
                temprow["国标编码"] = dr["国标编码"];
                temprow["单价"] = dr["单价"];
                temprow["合价"] = GARLETORMath.Round( Decimal.Parse( dr["单价"].ToString() ) * Decimal.Parse( temprow["总数量"].ToString() ), 2 );
                temprow["标志"] = 1;
                temprow["备注"] = GetDefaultString( dr["备注"] );
                // The instrument row carries the rate's code, name and ID, like machinery rows.
                temprow["定额ID"] = row["ID"];
                m_dataset.仪器仪表数量初始表.Rows.Add( temprow );
            }
        }

        /// <summary>
        /// Any status change first updates all linked quantities. 新建 can reload the materials from
        /// the library, and 拆除 can delete them; each step asks the user first. Machinery and
        /// instruments are left as they are.
        /// </summary>
        internal void ConstructStatusChanged( System.Data.DataRow dr )
        {
            // The linked quantities are recomputed before any question is asked, so they are
            // updated even when the user answers No.
            ChangedLinkedNumber( dr, 0 );
            object obj = dr["状态"];
            // A status that is DBNull or any other value matches neither branch, so only the
            // recompute above runs.
            if ( obj.Equals( "新建" ) )
            {
                if ( MessageBox.Show( this, "刷新当前定额条目的关联材料项？(Yes/No)", GlobalVariant.TitleString, MessageBoxButtons.YesNo, MessageBoxIcon.Question ) == DialogResult.No )
                {
                    return;
                }
                // Old linked materials are deleted before the library fetch, so the rate row does
                // not end up with two sets.
                DataView dv1 = new DataView( this.m_dataset.材料数量初始表, "定额ID=" + dr["ID"], "", DataViewRowState.CurrentRows );
                while ( dv1.Count > 0 )
                {
                    dv1.Delete( 0 );
                }
                GetLinkedMaterial( dr );
                return;
            }
            if ( obj.Equals( "拆除" ) )
            {
                if ( MessageBox.Show( this, "删除当前定额条目的关联材料项？(Yes/No)", GlobalVariant.TitleString, MessageBoxButtons.YesNo, MessageBoxIcon.Question ) == DialogResult.No )
                {
                    return;
                }

                DataView dv2 = new DataView( this.m_dataset.材料数量初始表, "定额ID=" + dr["ID"], "", DataViewRowState.CurrentRows );
                while ( dv2.Count > 0 )
                {
                    dv2.Delete( 0 );
                }
            }
        }
        private void SetFilterToCurrentView()
        {
            // The rate page supplies its current row; a null row clears the filter.
            this.SetFilterToCurrentView( this.tabPage_Ration.GetCurrentDataRow() );
        }
        // 网格设置过滤
        private void SetGridViewRowFilter(string strFilter, GridView gridView)
        {
            // The grid stops redrawing while its options and filter change and resumes at the end.
            gridView.BeginUpdate();
            if (strFilter == "")
            {
                gridView.OptionsView.ShowGroupPanel = true;
                gridView.OptionsView.ShowFilterPanel = true;
                gridView.OptionsCustomization.AllowFilter = true;
            }
            else
            {   // 查看时显示当前定额关联项,设置不能调整
                // While the grid is filtered to one rate row, the user's sorting, grouping and
                // filters are cleared and locked so that only that row's links are shown.
                gridView.ClearSelection();
                gridView.ClearSorting();
                gridView.ClearGrouping();
                gridView.ClearColumnsFilter();
                gridView.OptionsView.ShowGroupPanel = false;
                gridView.OptionsView.ShowFilterPanel = false;
                gridView.OptionsCustomization.AllowFilter = false;
            }

            // 过滤
            if (gridView.DataSource as DataView != null)
            {
                ((DataView)gridView.DataSource).RowFilter = strFilter;
            }
            gridView.EndUpdate();
        }

        // 处理当前视图的显示值
        internal void SetFilterToCurrentView(DataRow dr)
        {
            // An empty filter shows every row again and turns the grid's own sorting, grouping and
            // filter panels back on.
            string strFilter = "";
            // Example: with associate check pushed and a rate ID of 12, the filter is 定额ID=12; for
            // a new row with ID -3 it is 定额ID=-3.
            if ( this.toolBarButton_AssociateCheck.Pushed && dr != null )
            {
                strFilter = "定额ID=" + dr["ID"];
            }
            // 材料关联项设置
            SetGridViewRowFilter(strFilter, this.tabPage_Material.gridView_Material);

            // 机械关联设置
            SetGridViewRowFilter(strFilter, this.tabPage_Machine.gridView_Machine);
        }
        private void CheckSelected(TabPage page, ViewEnum e应该的ViewEnum)
        {// 检查当前窗口是否正确
            // When the current view is not the page that raised the row change, the leaf holding
            // that page becomes active so that the focus follows the selection.
            if (g_eViewEnum != e应该的ViewEnum)
            {
                // Leaves are walked from the first through NextLeaf until one contains the page;
                // if none does, the active leaf stays as it is.
                TabGroupLeaf iTabGroupLeaf = this.tabControl_Tab.FirstLeaf();
                while (iTabGroupLeaf != null)
                {
                    TabControl tabCntrl = iTabGroupLeaf.GroupControl as TabControl;
                    if (tabCntrl.TabPages.Contains(page))
                    {
                        this.tabControl_Tab.ActiveLeaf = iTabGroupLeaf;
                        break;
                    }
                    iTabGroupLeaf = this.tabControl_Tab.NextLeaf(iTabGroupLeaf);
                }
            }
        }

        internal void RationRowChanged( DataRow dr, bool bResetCurSection )
        {
            try
            {
                // The selector follows the focused row's section; its change handler then sets the
                // default 段ID for new rows.
                if ( bResetCurSection && !dr["段ID"].Equals( comboBoxSection.SelectedValue ) )
                {
                    comboBoxSection.SelectedValue = dr["段ID"];
                }
                if ( this.toolBarButton_AssociateCheck.Pushed )
                {
                    this.SetFilterToCurrentView( dr );
                }

                // While lock is pushed, filtering still follows the row, but tabs do not move and
                // no selection events are raised.
                if ( this.toolBarButton_LockPlace.Pushed ) return;

                // The rate leaf is activated only when the main rate grid is shown, not when the
                // rate page hosts another grid.
                if (this.tabPage_Ration.CurrentGridView() == this.tabPage_Ration.gridView_Ration)
                {
                    CheckSelected(this.tabPage_Ration, ViewEnum.Ration);
                }
                if (this.OnBookNoduleIndexChanged != null)
                {
                    // 小节ID is unboxed as int; a DBNull value skips the event.
                    object obj = dr["小节ID"];
                    if (obj != System.DBNull.Value)
                        this.OnBookNoduleIndexChanged(this, new GARLETORBookNoduleIDChangedArgs((int)obj));
                }
                if (this.OnIdentityIndexChanged != null)
                {
                    // The rate code is cast to string, so a DBNull code throws and the catch below
                    // shows the message.
                    this.OnIdentityIndexChanged(this, new GARLETORIdentityChangedArgs((string)dr["定额编号"]));
                }
            }
            catch (System.Exception eX)
            {
                MessageBox.Show(eX.Message);
            }
        }

        // 在报表中定位到某个定额
        internal void PosRation(string strRation)
        {
            // Nothing happens when no handler is attached.
            if (this.OnRationInputChanged != null)
            {
                // The rate code is passed as the sender, and the arguments are null;
                // GetCurSelRation uses the same event with null as the sender and real arguments.
                this.OnRationInputChanged(strRation, null);
            }
        }

        // 获得当前定额编码
        internal bool GetCurSelRation( out string strCurRation )
        {
            strCurRation = null;
            if ( OnRationInputChanged != null )
            {
                // A fresh request object starts with OK false, so a handler that does nothing
                // makes the call return false.
                GARLETORGetCurSelRation getCurSelRation = new GARLETORGetCurSelRation();
                OnRationInputChanged( null, getCurSelRation );
                if ( getCurSelRation.OK )
                {
                    strCurRation = getCurSelRation.Ration;
                }
                // False when no one handles the event or the handler leaves OK unset; strCurRation
                // is then null.
                return getCurSelRation.OK;
            }
            return false;
        }

        internal void Enable材料相关按钮( System.Data.DataRow dr )
        {
            // Setting a type is allowed only for a material that is not in the library, meaning
            // its category is empty or not positive. Replacing is allowed only for the custom
            // design code "X".
            this.toolBarButton设定非库中材料类别.Enabled = !GlobalVariant.m_bReadOnly && (dr["材料类别"] is System.DBNull || !( Convert.ToInt32( dr["材料类别"] ) > 0 )); ;
            this.toolBarButtonReplaceDesignMaterial.Enabled = !GlobalVariant.m_bReadOnly && dr["材料编号"].Equals( m_strCustomDesignNO );
        }

        internal void MaterialRowChanged(System.Data.DataRow dr)
        {
            try
            {
                // 此调用必须放在toolBarButton_LockPlace.Pushed判断之前
                Enable材料相关按钮( dr );
                // Button state is refreshed before the lock test, so it tracks the focused
                // material even while the lock is held.
                if (this.toolBarButton_LockPlace.Pushed )
                    return;

                GridView curView = this.GetCurrentGridView();
                if (curView == null)
                    return;

                // Selection events are raised only when the material grid itself is current, not
                // for other grids whose rows changed.
                if (curView.Name != this.tabPage_Material.gridView_Material.Name)
                    return;

                if (curView == this.tabPage_Material.gridView_Material)
                {
                    CheckSelected(this.tabPage_Material, ViewEnum.Material);
                }
                // 不再广播BookNoduleIndex，材料不存在小节
                if (this.OnIdentityIndexChanged != null)
                {
                    this.OnIdentityIndexChanged(this, new GARLETORIdentityChangedArgs(dr["材料编号"].ToString()));
                }
            }
            catch (System.Exception eX)
            {
                MessageBox.Show(eX.Message);
            }
        }

        /// <summary>
        /// Instrument rows raise only the identity event; no leaf is activated and the grid kind is
        /// not checked.
        /// </summary>
        internal void ApparatusRowChanged(System.Data.DataRow dr)
        {
            try
            {
                if (this.toolBarButton_LockPlace.Pushed)
                    return;

                GridView curView = this.GetCurrentGridView();
                if (curView == null)
                    return;
                // The instrument's 部标编码 is sent as the identity code.
                if (this.OnIdentityIndexChanged != null)
                {
                    this.OnIdentityIndexChanged(this, new GARLETORIdentityChangedArgs(dr["部标编码"].ToString()));
                }
            }
            catch (System.Exception eX)
            {
                MessageBox.Show(eX.Message);
            }
        }

        internal void MachineRowChanged(System.Data.DataRow dr)
        {
            try
            {
                if (this.toolBarButton_LockPlace.Pushed)
                    return;

                GridView curView = this.GetCurrentGridView();
                if (curView == null)
                    return;
                // Machinery row changes are ignored unless the machinery grid is the current grid.
                if (curView.Name != this.tabPage_Machine.gridView_Machine.Name)
                    return;

                if (curView == this.tabPage_Machine.gridView_Machine)
                {
                    CheckSelected(this.tabPage_Machine, ViewEnum.Machine);
                }

                if (this.OnIdentityIndexChanged != null)
                {
                    // The machinery's 部标编码 is sent as the identity code.
                    this.OnIdentityIndexChanged(this, new GARLETORIdentityChangedArgs(dr["部标编码"].ToString()));
                }
            }
            catch (System.Exception eX)
            {
                MessageBox.Show(eX.Message);
            }
        }

        private void comboBoxSection_SelectedIndexChanged(object sender, EventArgs e)
        {
            // New rate rows fall into the section currently chosen in the selector.
            m_dataset.标准定额输入表.段IDColumn.DefaultValue = comboBoxSection.SelectedValue;
        }
        #endregion

        #region 检查数据
        public override void CheckEdit()
        {
            try
            {
                // Editors are closed first so a value still being typed counts as a change.
                this.EndAllEditor();
                DataTable[] tables;
                if ( Tool.HasApparatus )
                {
                    // Only these tables count toward the modified flag; instruments are added only
                    // when the table is part of the dataset.
                    tables = new DataTable[] {
				                              tabPage_Ration.m_dtRationPiece,      // 定额条目            
						                      m_dataset.机械数量初始表,            // 机械表
						                      m_dataset.材料数量初始表,            // 材料表
						                      m_dataset.标准定额输入表,           // 标准定额输入表
                                              m_dataset.仪器仪表数量初始表
						                  };
                }
                else
                {
                    tables = new DataTable[] {
				                              this.tabPage_Ration.m_dtRationPiece,      // 定额条目            
						                      m_dataset.机械数量初始表,            // 机械表
						                      m_dataset.材料数量初始表,             // 材料表
						                      m_dataset.标准定额输入表,           // 标准定额输入表
						                  };
                }
                
                // The first modified table is enough; the rest are not checked.
                foreach ( DataTable dt in tables )
                {
                    if ( Utility.IsDataTableModified( dt ) )
                    {
                        // The flag is only ever set here, never cleared; saving clears it.
                        base.IsModified = true;
                        break;
                    }
                }
            }
            catch ( System.Exception eX )
            {
                MessageBox.Show( this, eX.Message, "CheckEdit" );
            }
        }

        /// <summary>
        /// Copies the chosen linked rows from one rate ID to another; auto-increment IDs are
        /// skipped so that new rows get fresh negative IDs.
        /// </summary>
        internal void CopyLinkValue( object objOldRationID, object objNewRationID,
            bool bCopyMaterial, bool bCopyMachine )
        {
            System.Collections.ArrayList tempTables = new ArrayList();
            if ( bCopyMaterial )
            {
                tempTables.Add( this.m_dataset.材料数量初始表 );
            }
            if ( bCopyMachine )
            {
                tempTables.Add( this.m_dataset.机械数量初始表 );
            }
            DataColumn DC_RATIONID;
            DataRow[] findRows;
            DataRow newRow;
            foreach ( DataTable dt in tempTables )
            {
                DC_RATIONID = dt.Columns[ "定额ID" ];
                // Rows are selected first so that rows added inside the loop, which carry the new
                // rate ID, are not copied again.
                findRows = dt.Select( "定额ID=" + objOldRationID, "", DataViewRowState.CurrentRows );
                foreach ( DataRow dr in findRows )
                {
                    newRow = dt.NewRow();
                    // Every other column is copied as it stands, including computed values such as
                    // 计算数量 and prices, so the copy matches the source row.
                    foreach ( DataColumn col in dt.Columns )
                    {
                        if ( col.AutoIncrement )
                        {
                            continue;
                        }
                        // 设置新行
                        if ( col == DC_RATIONID )
                        {
                            newRow[ col ] = objNewRationID;
                        }
                        else
                        {
                            newRow[ col ] = dr[ col ];
                        }
                    }

                    // Copies are added as new rows, so they are written as inserts when the table
                    // is saved.
                    dt.Rows.Add( newRow );
                }
            }
        }
        #endregion

    }
}
