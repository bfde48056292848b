/*
 * Runs the main window of a budget-estimate desktop program. It shows a splash form, builds its
 * menus and toolbar from XML resources through a Command registry, and passes most menu commands
 * on to the embedded main view garletorMainWnd1. InitializeComponent1 gets the form from
 * Tool.MainForm, keeps a project path from the command line and blocks in Application.Run.
 * Form1_Load then may log in to a server, loads the view, reads recent files from an XML file in
 * the user's application-data folder and opens the kept project. State is shared through static
 * GlobalVariant fields such as bHasProjectOpened, m_nCurrentSPID and recentProjectFilenames, which
 * the Update handlers read to enable or disable commands.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using System.IO;
using System.Threading;
using System.Xml;
using System.Collections.Specialized;
using GARLETORMainWnd = brareria.主视图控件;
using brareria.ZennoTo;
using brareria.VelvaFen;
using brareria.GARLETORCommonBFrm;
using brareria.RenveZa;
using NorvaNia;

namespace brareria
{
	internal sealed class 成捷迅概预算主窗口 : Form
	{
		/// <summary>
		/// Background thread started at the end of Form1_Load to run garletorMainWnd1.Load新闻. It is
		/// static so that the static InitializeComponent1 can reach it after Application.Run
		/// returns and abort it if it is still running.
		/// </summary>
		private static Thread				m_thdLoadInfo = null;

		#region Base Member

		private Label			label_CompanyName;
		private ContainerStatusBar	statusBar_MainFrame;
		private ContainerStatusBarPanel statusBar_ReadyPanel;
		/// <summary>
		/// Progress bar hosted inside statusBar_ReadyPanel. The constructor hands it to the main
		/// view and PrintPreview passes it to PreviewDlg; its width is kept equal to the ready
		/// panel by the Resize handler.
		/// </summary>
		private GARLETORProgressBar		progbarPanel;
		/// <summary>
		/// Main view control that does the real work. Most ExecuteHandler methods below forward
		/// their command ID to it, and its OnTab1IndexChanged event switches between the project
		/// menus and the configuration menu.
		/// </summary>
		private GARLETORMainWnd			garletorMainWnd1;
		private IContainer components;
		/// <summary>
		/// Built in the constructor from four Tool flags. In this class it is only used for
		/// GetOtherType, the element name of the second recent-file list in the config XML.
		/// </summary>
		private GlobalVariant variant;
		private OpenFileDialog openFileDialog;
		private SaveFileDialog saveFileDialog;
		/// <summary>
		/// Created and shown by the constructor, then hidden, disposed and set to null in the
		/// finally block of Form1_Load. After loading it is always null, so later code must not
		/// touch it.
		/// </summary>
		private SplashFormBase m_formSplash = null;
		private ContextMenu popupMenu_RecentFileList;
        /// <summary>
        /// Command registry loaded from menuXMLFile. RegisterHandlers binds every method of this
        /// form that carries Command.ExecuteHandler or Command.UpdateHandler, so each attribute
        /// string must match an ID in that resource exactly.
        /// </summary>
        private Command commands;
        /// <summary>
        /// Menu shown while no project is open. ResetMenuItem picks it when projectFilename is
        /// empty.
        /// </summary>
        private CoolMainMenu defaultMenu;
        /// <summary>
        /// Menu shown while a project is open. ResetMenuItem picks it when projectFilename is
        /// non-empty.
        /// </summary>
        private CoolMainMenu fileMainMenu;
        /// <summary>
        /// Menu shown while the main view is on any tab other than index 0 (see
        /// MainWnd_TabIndexChanged).
        /// </summary>
        private CoolMainMenu cfgMainMenu;
        private CommandToolBar toolBar_MainFrame;
        private System.Drawing.Image m_appImage;
        /// <summary>
        /// Cap on the recent-project list. WriteConfig trims recentProjectFilenames to this many
        /// entries, and MakeMRUMenu_Recent stops adding items once it has built this many; with 8,
        /// no entry number has more than one digit, which menuMRUItem_Click relies on.
        /// </summary>
        private int maxMRU = 8;
		private ContainerStatusBarPanel statusBar_TimePanel;
		private System.Windows.Forms.Timer timer_Status;
        private ContainerStatusBarPanel statusBar_DatePanel;
        /// <summary>
        /// File name only. GetApplicationDataDirectory supplies the folder, and the result ends
        /// with a backslash so the two are joined by simple concatenation.
        /// </summary>
        private string xmlConfigFileName = "QuameDex.xml";
        /// <summary>
        /// Path of the open project. An empty string means no project, and ResetMenuItem,
        /// LoadProjectFile and TreatDialogResult test its Length before comparing it
        /// case-insensitively with a new path.
        /// </summary>
        private string projectFilename = "";
        /// <summary>
        /// Name of the embedded resource for commands, the file menu and the toolbar. The
        /// constructor sets it and the matching cfgMenuFile before CreateCommand reads them.
        /// </summary>
        private string menuXMLFile;
        private string cfgMenuFile;

		/// <summary>
		/// Drop-down of the preview toolbar button. It is emptied and rebuilt on every Popup from
		/// the node selected in the main view.
		/// </summary>
		private ContextMenu popupMenu_PrintPreview = new ContextMenu();
		/// <summary>
		/// True only while PrintPreview runs. The save, preview and refresh-all update handlers
		/// check it so these commands are disabled while the modal preview is being prepared or
		/// shown.
		/// </summary>
		private bool m_bIsPreviewing = false;

		#endregion

		#region 网络工具

		/// <summary>
		/// Server helper shared with the network dialogs. Form1_Load creates it only in the SQL
		/// Server version; those commands are enabled only after m_bHasLogin is set, which happens
		/// only on that path.
		/// </summary>
		private NetwareVersionInterface netUtil = null;

		#endregion
		
		/// <summary>
		/// Drop-down of the control-information toolbar button. The designer fills it with plain
		/// MenuItems, and AddContextMenuToToolBar replaces them with CoolMenuItems that carry
		/// images.
		/// </summary>
		private ContextMenu popupMenu_Controls;
		private MenuItem menuItem1;
		private MenuItem menuItem2;
		private MenuItem menuItem3;
		private MenuItem menuItem4;
		private MenuItem menuItem5;
		private MenuItem menuItem6;
		private MenuItem menuItem7;
		private System.Windows.Forms.ImageList imageListToolBar;
		private ContainerStatusBarPanel containerStatusBarPanel1;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.Splitter splitter2;
		private HelpProvider helpProvider1 = null;
		private Panel panel1;

		/// <summary>
		/// Maps the Index of each preview drop-down item to the Tag of the tree node it stands for.
		/// popupMenu_PrintPreview_Popup fills it and menuPrintPreview_Click reads it and then
		/// clears it.
		/// </summary>
		private SortedList m_menuPreview = new SortedList();
		private int m_nLastDay = -1;	//记录最后的日期，因为默认设置为-1所以第一次时候肯定使日期更新

		/// <summary>
		/// Order matters here. The splash is shown before the slow InitializeComponent, the
		/// resource names are chosen before CreateCommand loads them, and the status panels exist
		/// before being handed to the main view.
		/// </summary>
		public 成捷迅概预算主窗口()
		{
			// Default splitter position. It is stored in the static GlobalVariant before anything
			// else runs, so the value is in place when the main view reads it.
			GlobalVariant.g_nSplitterPosition = 230;

			variant = new GlobalVariant(! Tool.LongDistanceLineVersion, Tool.TrueNetVersion, Tool.RationInSQLServer, Tool.ProjectInSQLServer);

			CreateFlashForm();

			m_formSplash.Show();
			
			// Required for Windows Form Designer support
			InitializeComponent();

            // Replaces the designer's fixed extension and *.* filter with
            // GlobalVariant.m_strExtProj. If that value were bud, the filter would become
            // 概预算工程文件(*.bud)|*.bud and both dialogs would list only such files.
            openFileDialog.DefaultExt = "\"" + GlobalVariant.m_strExtProj + "\"";
            openFileDialog.Filter = "概预算工程文件(*." + GlobalVariant.m_strExtProj + ")|*." + GlobalVariant.m_strExtProj;
            saveFileDialog.DefaultExt = GlobalVariant.m_strExtProj;
            saveFileDialog.Filter = "概预算工程文件(*." + GlobalVariant.m_strExtProj + ")|*." + GlobalVariant.m_strExtProj;

            // m_bStandardGYS selects which pair of embedded XML resources describe the commands
            // and the configuration menu. Both names must exist in the assembly, or LoadMenu and
            // LoadToolBar get no stream.
            if (GlobalVariant.m_bStandardGYS)
            {
                menuXMLFile = "brareria.CommandInfo.xml";
                cfgMenuFile = "brareria.CFGCommand.xml";
            }
            else
            {
                menuXMLFile = "brareria.CXCommandInfo.xml";
                cfgMenuFile = "brareria.CXCFGCommand.xml";
            }
			CreateMainWnd();

			// After these two lines the caption and GlobalVariant.TitleString hold the same
			// string. Later code builds captions such as Title-[path] from TitleString rather than
			// from Text.
			Text = GlobalVariant.TitleString;
			GlobalVariant.TitleString = Text;
			GlobalVariant.bHasProjectOpened = false;

			m_formSplash.TopMost = true;

			// Wires the main view's status fields to this form's controls. The view's
			// statusBar_MainFrame field receives the ready panel and its statusBar_ReadyPanel
			// field receives the progress bar.
			if(garletorMainWnd1 != null)
			{
				garletorMainWnd1.statusBar_MainFrame = statusBar_ReadyPanel;
				garletorMainWnd1.statusBar_ReadyPanel = progbarPanel;
			}

            // Has to follow InitializeComponent, because Command.Load takes imageListToolBar and
            // AddContextMenuToToolBar reads garletorMainWnd1's image list.
            CreateCommand();
			
            // Icon image used on every recent-file menu item. A missing resource throws here,
            // which aborts construction of the main form.
            System.IO.Stream st = GetType().Assembly.GetManifestResourceStream("brareria.App.ico");
			if(st == null)
				throw new ArgumentException("资源不存在: brareria.App.ico");

			m_appImage = Image.FromStream(st);

            popupMenu_PrintPreview.Popup += new EventHandler(popupMenu_PrintPreview_Popup);

            // The date panel widens to fit its text, such as a long weekday name, instead of
            // keeping the designer width of 144.
            statusBar_DatePanel.AutoSize = StatusBarPanelAutoSize.Contents;
        }

        /// <summary>
        /// Builds all menu and toolbar objects from resources. The toolbar must be loaded before
        /// AddContextMenuToToolBar, which walks its buttons to attach drop-downs.
        /// </summary>
        private void CreateCommand()
        {
            commands = Command.Load(GetType().Assembly, menuXMLFile, imageListToolBar);
            commands.RegisterHandlers(this);
            // Every command event passes through FilterCommandEvents before reaching a handler.
            commands.Filter += new CommandEventHandler(this.FilterCommandEvents);

            // The no-project menu comes from its own resource, brareria.EmptyFileCommand.xml, and
            // becomes the form's menu right away. The file menu is only swapped in by
            // ResetMenuItem.
            this.defaultMenu = LoadMenu(commands, this.GetType().Assembly, "brareria.EmptyFileCommand.xml");
            defaultMenu.StatusBarPanel = this.statusBar_ReadyPanel;
            this.Menu = defaultMenu;

            // The same resource feeds Command.Load, this menu and LoadToolBar, so a command ID
            // used in a menuItem or button is one the registry also knows.
            this.fileMainMenu = LoadMenu(commands, this.GetType().Assembly, menuXMLFile);
            fileMainMenu.StatusBarPanel = this.statusBar_ReadyPanel;

            LoadToolBar(commands, this.GetType().Assembly, this.menuXMLFile);

            this.cfgMainMenu = LoadMenu(commands, this.GetType().Assembly, this.cfgMenuFile);
            cfgMainMenu.StatusBarPanel = this.statusBar_ReadyPanel;

            // AddNetVersionMenuItem has an empty body, so this call adds nothing.
            AddNetVersionMenuItem();
            AddContextMenuToToolBar();
        }

		/// <summary>
		/// Both branches create the same SplashFormBase, so the edition flag does not change the
		/// splash form.
		/// </summary>
		private void CreateFlashForm()
		{
			if(GlobalVariant.m_bStandardGYS)
			{
				m_formSplash = new SplashFormBase();
			}
			else
			{
				m_formSplash = new SplashFormBase();
			}
		}

		#region Base Menu

		private void AddNetVersionMenuItem()
		{
		}

        //命令路由
        private void FilterCommandEvents(Command command, CommandEventArgs e)
        {
            // Routes every event on to its handler. The filter blocks nothing.
            e.Route();
        }

        // 根据配置XML读出菜单信息
        private CoolMainMenu LoadMenu(Command commands, Assembly assembly, string name)
        {
            // Scans the resource for a mainMenu element and turns each top-level menuItem inside
            // it into a CoolMenuItem. The result is null if no mainMenu element exists, and if
            // there are several the last one wins.
            Stream stream = assembly.GetManifestResourceStream(name);
            XmlTextReader reader = new XmlTextReader(stream);
            CoolMainMenu menu = null;
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element && reader.Name == "mainMenu")
                {
                    // Root menu element
                    string text = reader.GetAttribute("command");
                    menu = new CoolMainMenu();
                    // The inner loop runs until the reader comes back to the root's depth, which
                    // is the mainMenu end tag. Nested items are consumed by the recursive
                    // LoadMenuItem, so only direct children reach this loop.
                    int rootDepth = reader.Depth;
                    while (reader.Read() && reader.Depth != rootDepth)
                    {
                        if (reader.Name == "menuItem")
                        {
                            menu.MenuItems.Add(LoadMenuItem(commands, reader));
                        }
                    }
                }
            }
            reader.Close();
            return menu;
        }

        private CoolMenuItem LoadMenuItem(Command commands, XmlTextReader reader)
        {
            // Recursive. The reader arrives on a menuItem start tag and leaves on that item's end
            // tag, so the caller's next Read moves to the following sibling.
            string cmdid = reader.GetAttribute("command");
            CoolMenuItem item = new CoolMenuItem(commands.GetCommandFromID(cmdid));
            // An empty element such as <menuItem command="x"/> has no end tag. Without this
            // return, the depth loop below would read on into the siblings and the parent's end
            // tag.
            if (reader.IsEmptyElement)
                return item;

            int depth = reader.Depth;
            while (reader.Read() && reader.Depth != depth)
            {
                if (reader.Name == "menuItem")
                {
                    item.MenuItems.Add(LoadMenuItem(commands, reader));
                }
                else if (reader.Name == "seperator")
                {
                    CoolMenuItem separator = new CoolMenuItem("-");
                    item.MenuItems.Add(separator);
                }
            }
            return item;
        }

		#endregion

		#region tooldbar

        // 根据配置XML读出程序菜单栏信息
        private void LoadToolBar(Command commands, Assembly assembly, string name)
        {
            Stream stream = assembly.GetManifestResourceStream(name);
            XmlTextReader reader = new XmlTextReader(stream);
            CommandToolBar toolBar = this.toolBar_MainFrame;
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element && reader.Name == "toolBar")
                {
                    toolBar.Appearance = ToolBarAppearance.Flat;
                    toolBar.TextAlign = ToolBarTextAlign.Underneath;
                    int rootDepth = reader.Depth;
                    while (reader.Read() && reader.Depth != rootDepth)
                    {
                        if (reader.Name == "button")
                        {
                            Command btn_cmd = commands.GetCommandFromID(reader["command"]);
                            CommandToolBarButton btn = new CommandToolBarButton(btn_cmd);
                            string description = reader["description"];
                            // With no description attribute, the caption is the part of the
                            // command ID after the last dot. For example 文件.打开 gives 打开; an ID
                            // with no dot, or whose only dot is first, is used whole because
                            // lastDot must be above 0.
                            if (description == null || description.Length == 0)
                            {
                                description = btn_cmd.ID;
                                int lastDot = description.LastIndexOf(".");
                                if (lastDot > 0)
                                {
                                    description = description.Substring(lastDot + 1);
                                }
                            }
                            btn.Text = description;
                            toolBar.Buttons.Add(btn);
                        }
                        else if (reader.Name == "seperator")
                        {
                            ToolBarButton btn = new ToolBarButton();
                            btn.Style = ToolBarButtonStyle.Separator;
                            toolBar.Buttons.Add(btn);
                        }
                    }
                }
            }
            reader.Close();
        }

        // 给菜单栏某些菜单加上菜单来源（下拉按钮）
        private void AddContextMenuToToolBar()
        {
            foreach (ToolBarButton item in this.toolBar_MainFrame.Buttons)
            {
                if (item is CommandToolBarButton)
                {
                    CommandToolBarButton btn = (CommandToolBarButton)item;
                    if (btn.Command.ID == "文件.打开")
                    {
                        btn.DropDownMenu = this.popupMenu_RecentFileList;
                    }
                    else if (btn.Command.ID == "文件.预览")
                    {
                        btn.DropDownMenu = this.popupMenu_PrintPreview;
                    }
                    else if (btn.Command.ID == "项目管理.控制信息")
                    {
                        btn.DropDownMenu = this.popupMenu_Controls;
                        // The control items are copied into arItem first, because a collection
                        // cannot be changed while it is being enumerated. Only then are the
                        // originals cleared and the wrapped items added back in the same order.
                        ArrayList arItem = new ArrayList();
                        int nIndex = 0;
                        foreach (MenuItem menuItem in this.popupMenu_Controls.MenuItems)
                        {
                            CoolMenuItem cmi = new CoolMenuItem(menuItem);

                            if (cmi.Text != "-")
                            {
                                // nIndex counts only non-separator items, so the seven designer
                                // items (one of them "-") use images 0 to 5. ControlTabImageList
                                // must hold at least six images, or this indexing throws.
                                cmi.Image = garletorMainWnd1.ControlTabImageList.Images[nIndex++];
                            }
                            arItem.Add(cmi);
                        }

                        this.popupMenu_Controls.MenuItems.Clear();

                        foreach (MenuItem item1 in arItem)
                        {
                            this.popupMenu_Controls.MenuItems.Add(item1);
                        }
                        arItem.Clear();
                    }
                }
            }
        }

		#endregion

		/// <summary>
		/// Does nothing and always returns true; the view is created in InitializeComponent.
		/// </summary>
		private bool CreateMainWnd()
		{
            return true;
		}
		
		protected override void Dispose(bool disposing)
		{
			// The timer and image list were created with components, so disposing the container
			// releases them. Form's own Dispose then handles the child controls.
			if( disposing )
			{
				if(components != null)
				{
                    components.Dispose();
				}
			}
			base.Dispose(disposing);
		}


		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(this.GetType());
			this.toolBar_MainFrame = new CommandToolBar();
			this.popupMenu_Controls = new System.Windows.Forms.ContextMenu();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuItem7 = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.menuItem6 = new System.Windows.Forms.MenuItem();
			this.popupMenu_RecentFileList = new System.Windows.Forms.ContextMenu();
			this.label_CompanyName = new System.Windows.Forms.Label();
			this.progbarPanel = new brareria.GARLETORProgressBar();
			this.statusBar_MainFrame = new brareria.ContainerStatusBar();
			this.containerStatusBarPanel1 = new brareria.ContainerStatusBarPanel();
			this.statusBar_ReadyPanel = new brareria.ContainerStatusBarPanel();
			this.statusBar_DatePanel = new brareria.ContainerStatusBarPanel();
			this.statusBar_TimePanel = new brareria.ContainerStatusBarPanel();
			this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.timer_Status = new System.Windows.Forms.Timer(this.components);
			this.imageListToolBar = new System.Windows.Forms.ImageList(this.components);
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.splitter2 = new System.Windows.Forms.Splitter();
			this.panel1 = new System.Windows.Forms.Panel();
			this.garletorMainWnd1 = new GARLETORMainWnd();
			this.statusBar_MainFrame.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.containerStatusBarPanel1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBar_ReadyPanel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBar_DatePanel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBar_TimePanel)).BeginInit();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// toolBar_MainFrame
			// 
			this.toolBar_MainFrame.DropDownArrows = true;
			this.toolBar_MainFrame.Name = "toolBar_MainFrame";
			this.toolBar_MainFrame.ShowToolTips = true;
			this.toolBar_MainFrame.Size = new System.Drawing.Size(1016, 39);
			this.toolBar_MainFrame.TabIndex = 11;
			this.toolBar_MainFrame.Wrappable = false;
			// 
			// popupMenu_Controls
			// 
			this.popupMenu_Controls.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							   this.menuItem1,
																							   this.menuItem7,
																							   this.menuItem2,
																							   this.menuItem3,
																							   this.menuItem4,
																							   this.menuItem5,
																							   this.menuItem6});
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 0;
			this.menuItem1.Text = "总体控制信息";
			this.menuItem1.Click += new System.EventHandler(this.menuItem控制信息_Click);
			// 
			// menuItem7
			// 
			this.menuItem7.Index = 1;
			this.menuItem7.Text = "-";
			// 
			// menuItem2
			// 
			this.menuItem2.Index = 2;
			this.menuItem2.Text = "表一控制信息";
			this.menuItem2.Click += new System.EventHandler(this.menuItem控制信息_Click);
			// 
			// menuItem3
			// 
			this.menuItem3.Index = 3;
			this.menuItem3.Text = "表二控制信息";
			this.menuItem3.Click += new System.EventHandler(this.menuItem控制信息_Click);
			// 
			// menuItem4
			// 
			this.menuItem4.Index = 4;
			this.menuItem4.Text = "表三控制信息";
			this.menuItem4.Click += new System.EventHandler(this.menuItem控制信息_Click);
			// 
			// menuItem5
			// 
			this.menuItem5.Index = 5;
			this.menuItem5.Text = "表四控制信息";
			this.menuItem5.Click += new System.EventHandler(this.menuItem控制信息_Click);
			// 
			// menuItem6
			// 
			this.menuItem6.Index = 6;
			this.menuItem6.Text = "表五控制信息";
			this.menuItem6.Click += new System.EventHandler(this.menuItem控制信息_Click);
			// 
			// popupMenu_RecentFileList
			// 
			this.popupMenu_RecentFileList.Popup += new System.EventHandler(this.popupMenu_RecentFileList_Popup);
			// 
			// label_CompanyName
			// 
			this.label_CompanyName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label_CompanyName.AutoSize = true;
			this.label_CompanyName.Cursor = System.Windows.Forms.Cursors.Hand;
			this.label_CompanyName.Font = new System.Drawing.Font("华文行楷", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.label_CompanyName.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label_CompanyName.Location = new System.Drawing.Point(1, 3);
			this.label_CompanyName.Name = "label_CompanyName";
			this.label_CompanyName.Size = new System.Drawing.Size(77, 16);
			this.label_CompanyName.TabIndex = 0;
			this.label_CompanyName.Text = "成捷迅软件";
			this.label_CompanyName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.label_CompanyName.Click += new System.EventHandler(this.label_CompanyName_Click);
			// 
			// progbarPanel
			// 
			this.progbarPanel.BoderStyle = System.Windows.Forms.Border3DStyle.Flat;
			this.progbarPanel.CausesValidation = false;
			this.progbarPanel.Enabled = false;
			this.progbarPanel.ForeColor = System.Drawing.SystemColors.Highlight;
			this.progbarPanel.Location = new System.Drawing.Point(80, 1);
			this.progbarPanel.Maximum = 100;
			this.progbarPanel.Minimum = 0;
			this.progbarPanel.Name = "progbarPanel";
			this.progbarPanel.RestrictStepWidth = true;
			this.progbarPanel.Size = new System.Drawing.Size(712, 20);
			this.progbarPanel.Step = 1;
			this.progbarPanel.TabIndex = 7;
			this.progbarPanel.Value = 0;
			this.progbarPanel.Visible = false;
			// 
			// statusBar_MainFrame
			// 
			this.statusBar_MainFrame.Controls.AddRange(new System.Windows.Forms.Control[] {
																							   this.label_CompanyName,
																							   this.progbarPanel});
			this.statusBar_MainFrame.Location = new System.Drawing.Point(0, 712);
			this.statusBar_MainFrame.Name = "statusBar_MainFrame";
			this.statusBar_MainFrame.Panels.AddRange(new brareria.ContainerStatusBarPanel[] {
																									this.containerStatusBarPanel1,
																									this.statusBar_ReadyPanel,
																									this.statusBar_DatePanel,
																									this.statusBar_TimePanel});
			this.statusBar_MainFrame.ShowPanels = true;
			this.statusBar_MainFrame.Size = new System.Drawing.Size(1016, 22);
			this.statusBar_MainFrame.TabIndex = 3;
			this.statusBar_MainFrame.Text = "就绪";
			// 
			// containerStatusBarPanel1
			// 
			this.containerStatusBarPanel1.BorderStyle = System.Windows.Forms.StatusBarPanelBorderStyle.None;
			this.containerStatusBarPanel1.HostedControl = this.label_CompanyName;
			this.containerStatusBarPanel1.Width = 80;
			// 
			// statusBar_ReadyPanel
			// 
			this.statusBar_ReadyPanel.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			this.statusBar_ReadyPanel.HostedControl = this.progbarPanel;
			this.statusBar_ReadyPanel.MinWidth = 100;
			this.statusBar_ReadyPanel.Text = "准备就绪";
			this.statusBar_ReadyPanel.Width = 711;
			// 
			// statusBar_DatePanel
			// 
			this.statusBar_DatePanel.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.statusBar_DatePanel.MinWidth = 120;
			this.statusBar_DatePanel.Text = "2007年10月23日,星期二";
			this.statusBar_DatePanel.Width = 144;
			// 
			// statusBar_TimePanel
			// 
			this.statusBar_TimePanel.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.statusBar_TimePanel.MinWidth = 65;
			this.statusBar_TimePanel.Text = "00:00:00";
			this.statusBar_TimePanel.Width = 65;
			// 
			// openFileDialog
			// 
			this.openFileDialog.DefaultExt = "\"bud\"";
			this.openFileDialog.Filter = "概预算工程文件(*.*)|*.*";
			this.openFileDialog.ReadOnlyChecked = true;
			this.openFileDialog.Title = "打开概预算工程文件";
			this.openFileDialog.FileOk += new System.ComponentModel.CancelEventHandler(this.openFileDialog_FileOk);
			// 
			// saveFileDialog
			// 
			this.saveFileDialog.DefaultExt = "bud";
			this.saveFileDialog.Filter = "概预算工程文件(*.*)|*.*";
			this.saveFileDialog.Title = "新建概预算工程文件";
			this.saveFileDialog.FileOk += new System.ComponentModel.CancelEventHandler(this.saveFileDialog_FileOk);
			// 
			// timer_Status
			// 
			this.timer_Status.Interval = 1000;
			this.timer_Status.Tick += new System.EventHandler(this.timer_Status_Tick);
			// 
			// imageListToolBar
			// 
			this.imageListToolBar.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imageListToolBar.ImageSize = new System.Drawing.Size(16, 16);
			this.imageListToolBar.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListToolBar.ImageStream")));
			this.imageListToolBar.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// splitter1
			// 
			this.splitter1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.splitter1.Enabled = false;
			this.splitter1.Location = new System.Drawing.Point(0, 709);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(1016, 3);
			this.splitter1.TabIndex = 10;
			this.splitter1.TabStop = false;
			// 
			// splitter2
			// 
			this.splitter2.Dock = System.Windows.Forms.DockStyle.Top;
			this.splitter2.Enabled = false;
			this.splitter2.Location = new System.Drawing.Point(0, 39);
			this.splitter2.Name = "splitter2";
			this.splitter2.Size = new System.Drawing.Size(1016, 3);
			this.splitter2.TabIndex = 12;
			this.splitter2.TabStop = false;
			// 
			// panel1
			// 
			this.panel1.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.garletorMainWnd1});
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 42);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(1016, 667);
			this.panel1.TabIndex = 13;
			// 
			// garletorMainWnd1
			// 
			this.garletorMainWnd1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.garletorMainWnd1.Name = "garletorMainWnd1";
			this.garletorMainWnd1.Size = new System.Drawing.Size(1016, 667);
			this.garletorMainWnd1.TabIndex = 0;
			this.garletorMainWnd1.OnTab1IndexChanged += new 主视图控件.Tab1IndexChanged(this.MainWnd_TabIndexChanged);
			// 
			// 成捷迅概预算主窗口
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(1016, 734);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.panel1,
																		  this.splitter2,
																		  this.toolBar_MainFrame,
																		  this.splitter1,
																		  this.statusBar_MainFrame});
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "成捷迅概预算主窗口";
			this.Text = "成捷迅通信工程概预算2008";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Closing += new System.ComponentModel.CancelEventHandler(this.Form1_Closing);
            this.Load += new System.EventHandler(this.Form1_Load);
			this.statusBar_MainFrame.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.containerStatusBarPanel1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBar_ReadyPanel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBar_DatePanel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBar_TimePanel)).EndInit();
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		//单机版
        internal static void InitializeComponent1(string strFileName)
		{
			// Entry point of the standalone version. A null form from Tool.MainForm ends startup
			// quietly. After Application.Run returns, the last executable name is written,
			// Tool.ExitSystem runs and a still-running news thread is aborted. Any exception on
			// this path is shown in a message box.
			try
			{
				Form frmMain = Tool.MainForm(new CodeType(),7) as Form;
				if(frmMain == null)
				{
					return;
				}
				//读取出表三甲的控制信息
				Tool.PrepareTable3Info(frmMain.Tag);
				if(strFileName != null && File.Exists(strFileName))
				{
					// Path.GetExtension keeps the leading dot, and the third argument true makes
					// the comparison ignore case. So C:\p\a.Bud is accepted when m_strExtProj is
					// bud; any other extension is ignored and the program starts with no project.
					if(string.Compare(Path.GetExtension(strFileName),
						"." + GlobalVariant.m_strExtProj.ToUpper(),true) == 0)
					{
						(frmMain as 成捷迅概预算主窗口).projectFilename = Path.GetFullPath(strFileName);
					}

				}
				// Blocks until the main form closes. Everything after this line is shutdown work.
				Application.Run(frmMain);
				
				成捷迅概预算主窗口.WriteLastExecFileName();						
				Tool.ExitSystem();
				// The thread is aborted only if it is still alive; if it has already finished,
				// nothing is done.
				if(m_thdLoadInfo != null && m_thdLoadInfo.IsAlive)
				{
					m_thdLoadInfo.Abort();
				}	
			}
			catch(Exception ex)
			{
				MessageBox.Show("启动时出错!出错信息:\n" + ex.Message,"提示",
					MessageBoxButtons.OK,MessageBoxIcon.Information);
			}
		}

		//保存最后启动的执行程序文件名
		private static void WriteLastExecFileName()
		{
			// Splits the executable path at its last slash or backslash. C:\App\gys.exe gives
			// folder C:\App and name gys.exe, and only the name is written to LastExe.txt in that
			// folder.
			try
			{
				string strPath=Application.ExecutablePath;
				int nLastDot = strPath.LastIndexOfAny(new char[]{'\\', '/'});
				string strPreName = strPath.Substring(0,nLastDot);
				string strExeName = strPath.Substring(nLastDot+1);
				// FileMode.Create overwrites any earlier LastExe.txt. Every exception in this
				// method, including a missing write permission, is swallowed by the empty catch.
				using(FileStream fs = new FileStream(strPreName + @"\LastExe.txt" 
					,FileMode.Create,FileAccess.Write,FileShare.None))
				{
					// GB2312 fixes the code page for a non-ASCII executable name, so a reader of
					// LastExe.txt must decode it the same way.
					using(StreamWriter sw = new StreamWriter(fs,System.Text.Encoding.GetEncoding("GB2312")))
					{
						sw.WriteLine(strExeName);
					}
				}
			}
			catch
			{
			}
						
		}

		//单机版
        protected override void WndProc(ref System.Windows.Forms.Message m)
		{
			// Message 274 with WParam 61536 (low 4 bits masked) goes to OnFileFileExit, not base.WndProc.
			// Closing from the system menu or caption then goes through the same save prompt,
			// config write and connection close as the menu exit. Returning here skips the default
			// handling.
			if(m.Msg == 274)
				if((m.WParam.ToInt32() & 0xFFF0) == 61536)
				{
					OnFileFileExit(null, null);
					return;
				}
			base.WndProc(ref m);
		}

		/// <summary>
		/// Returns the user's roaming application-data folder plus QuameDexGD\ or QuameDex\, chosen
		/// by Tool.HasApparatus. The trailing backslash lets callers append xmlConfigFileName
		/// directly.
		/// </summary>
		private string GetApplicationDataDirectory()
		{
			if (Tool.HasApparatus)
			{
				return System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\QuameDexGD\\" ;
			}
			else
			{
				return System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\QuameDex\\" ;
			}
		}
		
		//单机版
        public void ReadConfig()
		{
			// Reads the file written by WriteConfig. If the file is missing, nothing happens and
			// the recent lists stay as they are.
			string strPath = GetApplicationDataDirectory();
			string strFileName = strPath + this.xmlConfigFileName;
			if( File.Exists( strFileName ) )
			{
				using(XmlTextReader reader = new XmlTextReader(new System.IO.StreamReader(File.OpenRead(strFileName))))
				{
					try
					{
						// With no resolver, DTDs and external entities named in the config file
						// are not fetched.
						reader.XmlResolver = null;
						reader.MoveToContent();
						
						// A root other than QuameDex2003 throws XmlException here. The catch below
						// then deletes the file and reports the error.
						reader.ReadStartElement("QuameDex2003");

						string strOtherType = variant.GetOtherType();
						
						// The loop stops at the first end-element node it reads. Recent-file
						// entries must therefore come before any nested element, which is the
						// order WriteConfig uses.
						while(reader.Read() && reader.NodeType != XmlNodeType.EndElement)
						{
							if(reader.NodeType == XmlNodeType.Element)
							{
								// An element named after GlobalVariant.m_strProjectType goes to
								// the main recent list, and one named after variant.GetOtherType
								// goes to recentOProjectFilenames. Entries whose files no longer
								// exist are dropped, so a deleted project disappears from the menu
								// on the next start.
								if(reader.Name.CompareTo(GlobalVariant.m_strProjectType) == 0)
								{
									string strFilename = reader.ReadString();
									if(File.Exists(strFilename))
									{
										GlobalVariant.recentProjectFilenames.Add(strFilename);					
									}
								}
								else if(reader.Name.CompareTo(strOtherType) == 0)
								{
									string strFilename = reader.ReadString();
									if(File.Exists(strFilename))
									{
										GlobalVariant.recentOProjectFilenames.Add(strFilename);
									}
								}
							}
							else if(reader.NodeType == XmlNodeType.Element)
							{
								reader.ReadStartElement("SplitterPosition");
								
								if(reader.Read() && reader.NodeType != XmlNodeType.EndElement &&
									reader.NodeType == XmlNodeType.Element && reader.Name.CompareTo("HorizonPosition") == 0)
								{
                                    int nSplitterPos = GlobalVariant.g_nSplitterPosition;
                                    try
                                    {
                                        nSplitterPos = int.Parse(reader.ReadString() );
                                    }
                                    catch(Exception)
                                    {
							
                                    }

                                    GlobalVariant.g_nSplitterPosition = nSplitterPos;
								}
								
							}
						}

					}
					catch(XmlException ex)
					{
						// A damaged config file is closed and deleted before the error form opens,
						// so the next WriteConfig creates a fresh one instead of failing again at
						// the next start.
						reader.Close();
						File.Delete(strFileName);
						CommonForm.ShowExceptionInfoForm(11,"读取XML程序配置文档信息出错！！",ex.Message);
					}
					finally
					{
						if(reader != null) reader.Close();
					}		
				}
			}
		}
		
		//将程序配置写到XML文件
        public void WriteConfig()
		{
			//判断目录是否存在,如果不存在则创建目录
			string strPath = GetApplicationDataDirectory();
			// The per-user folder may not exist on first run, so it is created before the file is
			// opened for writing.
			if(!Directory.Exists(strPath))
			{
				Directory.CreateDirectory(strPath);
			}
			
			// Keeps the first maxMRU entries, which are the newest because UpdateMRUList inserts
			// at index 0. With 11 entries, index 8 is removed three times, leaving indexes 0 to 7.
			// Only recentProjectFilenames is trimmed here.
			while(GlobalVariant.recentProjectFilenames.Count > maxMRU)
			{
				GlobalVariant.recentProjectFilenames.RemoveAt(maxMRU);
			}
			
			string strFileName = strPath + this.xmlConfigFileName;

			// StreamWriter(string) creates or overwrites the file, with UTF-8 encoding.
			StreamWriter wr = new StreamWriter(strFileName);
			XmlTextWriter writer = new XmlTextWriter(wr);

			writer.Formatting = Formatting.Indented;
            writer.Indentation = 2;
            
			// The layout written here is the one ReadConfig expects: root QuameDex2003, one
			// element per recent path named after the project type, then
			// SplitterPosition/HorizonPosition.
			writer.WriteStartElement("QuameDex2003");
			
			WriteRecentProjects(writer);
			
			//存储分隔条位置
			writer.WriteStartElement("SplitterPosition");

			// HorizonPosition is written inside SplitterPosition, after all recent-file elements.
			WriteHorizonPosition(writer);

			writer.WriteEndElement();

			// The two WriteEndElement calls close SplitterPosition and then the root, and Close
			// flushes the text and releases the file.
			writer.WriteEndElement();
			writer.Close();
		}
		
		//将MRU写到文档里
        private void WriteRecentProjects(XmlWriter writer)
		{
			// Writes one element per path, named after the list it belongs to and kept in list
			// order, so ReadConfig rebuilds both lists in the same order.
			string strElementType = GlobalVariant.m_strProjectType;
			string strOtherType = variant.GetOtherType();
			string strProjectFilename;
			string strSubFilename;
			
			StringEnumerator enumerator = GlobalVariant.recentProjectFilenames.GetEnumerator();
			while(enumerator.MoveNext())
			{
				strProjectFilename = enumerator.Current;
				writer.WriteElementString(strElementType, strProjectFilename);
			}

			enumerator = GlobalVariant.recentOProjectFilenames.GetEnumerator();
			while(enumerator.MoveNext())
			{
				strSubFilename = enumerator.Current;
				writer.WriteElementString(strOtherType,strSubFilename);
			}

		}
		
		private void WriteHorizonPosition(XmlWriter writer)
		{
			// The splitter position is written as plain decimal text; 230 becomes
			// <HorizonPosition>230</HorizonPosition>.
			writer.WriteElementString("HorizonPosition", GlobalVariant.g_nSplitterPosition.ToString());
		
		}
		
        private void Form1_Load(object sender, System.EventArgs e)
		{
            label_CompanyName.Text = Utility.OEM.CompanyCopyright;
			// With no website configured, the click handler is detached so the company label does
			// not try to start an empty web address.
			if(Utility.OEM.WebSite == null)
			{
                label_CompanyName.Click -= new System.EventHandler(this.label_CompanyName_Click);
			}
			
			// Sizes the progress bar once now. Only after that is the Resize handler attached for
			// later window size changes.
			成捷迅概预算主窗口_Resize(this,e);

			this.Resize += new System.EventHandler(this.成捷迅概预算主窗口_Resize);

			// Calling the tick handler directly fills the time and date panels at once. Its
			// finally block also sets timer_Status.Enabled to true, which starts the one-second
			// timer that the designer left disabled.
			timer_Status_Tick(null,null);

			toolBar_MainFrame.Refresh();
			Refresh();

			// A GlobalVariant flag is cleared here. It is set true after a successful server login
			// or in an OEM build, and otherwise taken from Tool.Table3AInfo further down.
			GlobalVariant.m_b老何记录下来用的 = false;
			try
			{
				// In the SQL Server version the splash is hidden so the login dialog can be seen.
				// A failed login shuts the program down, and the finally block below still
				// disposes the splash.
				if(GlobalVariant.m_bSQLServerVersion)		//2007-12-11
				{
					m_formSplash.Hide();
					Activate();
					if(netUtil == null)
					{
						netUtil = new NetwareVersionInterface();
					}
					GlobalVariant.m_bHasLogin = netUtil.LoginServer();

					if(! GlobalVariant.m_bHasLogin)
					{
						Tool.ExitSystem();
						Application.Exit();
						return;
					}
					m_formSplash.Show();
					garletorMainWnd1.RemoveCFGPage();
					GlobalVariant.m_b老何记录下来用的 = true;
				}
                
				SplashFormBase.SetEndMsg();		//用来修正启动界面进度条提示总行数与实际执行行数不一样

				SplashFormBase.Msg = "菜单信息加载...";
				
				// projectFilename is non-empty only if a valid path came from the command line, so
				// the file menu may be shown before that project is actually opened below.
				ResetMenuItem(this.projectFilename);
                
				SplashFormBase.SetEndMsg();		//用来修正启动界面进度条提示总行数与实际执行行数不一样

				garletorMainWnd1.Loading();
				
				SplashFormBase.Msg = "配置信息加载...";

				// ReadConfig must run before OpenProjectFile, because UpdateMRUList puts the
				// opened project at the top of the list just read.
				ReadConfig();

				SplashFormBase.SetEndMsg();		//用来修正启动界面进度条提示总行数与实际执行行数不一样

				MakeMRUMenu();
				
				// OpenProjectFile catches its own errors, so a failed open shows a message without
				// leaving this try block.
				if(projectFilename.Length > 0 && File.Exists(projectFilename))
				{
					SplashFormBase.Msg = "打开工程...";

					string strFileName = projectFilename;

					OpenProjectFile(strFileName);

					SplashFormBase.SetEndMsg();		//用来修正启动界面进度条提示总行数与实际执行行数不一样
				}
			}
			catch(Exception ex)
			{
				// Any other startup error closes the application. The finally block still hides
				// and disposes the splash before this method returns.
				MessageBox.Show(this,ex.Message,"启动出错");
				Application.Exit();
				return;
			}
			finally
			{
				m_formSplash.Hide();
				m_formSplash.Dispose();
				m_formSplash = null;
			}

			try
			{
				// Outside OEM and SQL Server builds, Tool.Table3AInfo decides the title. False
				// adds (演示版) and shows a welcome box, and true adds the user code from
				// Tool.UserInfo. The caption already set keeps the old title until the next open
				// or close copies TitleString into Text; errors here are ignored.
				if(!Utility.OEM.OEMVersion )
				{
					if(!GlobalVariant.m_bSQLServerVersion )		//2007-12-11
					{                                    
						GlobalVariant.m_b老何记录下来用的 = Tool.Table3AInfo;
						if(!GlobalVariant.m_b老何记录下来用的)
						{
							GlobalVariant.TitleString += "(演示版)";
							MessageBox.Show(this, "欢迎进入" + GlobalVariant.TitleString,"欢迎");
						}
						else
						{
							GlobalVariant.TitleString += " 用户编码:" + Tool.UserInfo;
						}
					}
				}
				else
				{
					GlobalVariant.m_b老何记录下来用的 = true;
				}
			}
			catch
			{
			}
			// Help is set up only for standard, non-OEM builds. In other builds helpProvider1
			// stays null and the help command is governed by Tool.IsStandard alone.
			if(Tool.IsStandard && ! Utility.OEM.OEMVersion)
			{
                helpProvider1 = new System.Windows.Forms.HelpProvider();
                helpProvider1.HelpNamespace = Utility.SoftPath + "\\QuameDex.CHM";
				
				helpProvider1.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.AssociateIndex);
				Utility.HelpProvider = helpProvider1;
				Utility.ControlMain = this;
				Utility.ResetDefaultHelp();
			}

			try
			{
				if(!Utility.OEM.OEMVersion)
				{
					// The thread is started without IsBackground, so it is a foreground thread.
					// InitializeComponent1 aborts it after Application.Run if it is still running.
					m_thdLoadInfo = new Thread(new ThreadStart(garletorMainWnd1.Load新闻));
					m_thdLoadInfo.Start();
				}
			}
			catch
			{
			}

		}

		#region Private Method

		/// <summary>
		/// The single place that chooses between the two project menus; an empty path means no
		/// project. Open, close, new and the return to main-view tab 0 all call it.
		/// </summary>
		private void ResetMenuItem(string projectFile)
		{
			if(projectFile.Length == 0)
				this.Menu = defaultMenu;
			else
			{
				this.Menu = fileMainMenu;
			}
		}
		
		/// <summary>
		/// Has an empty body. The recent-file drop-down is built on demand by MakeMRUMenu_Recent
		/// when it pops up.
		/// </summary>
		private void MakeMRUMenu()
		{
		}

		//单机版
        private bool OpenProjectFile(string fileName)
		{
			// On success the caption becomes Title-[path], projectFilename is set and only then
			// UpdateMRUList runs, because it reads that field. On any exception the view closes
			// the partly opened file, false is returned and the form's project state is left
			// unchanged.
			try
			{
				garletorMainWnd1.Open(fileName);

				Text = GlobalVariant.TitleString + "-[" + fileName + "]";
				projectFilename = fileName;
				
				ResetMenuItem(projectFilename);

				UpdateMRUList();

				GlobalVariant.bHasProjectOpened = true;
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,GlobalVariant.TitleString);
				garletorMainWnd1.CloseFile(false);
				return false;
			}
			
			return true;
		}

		//单机版
        private bool CloseProjectFile(bool bWhenCloseSoft)
		{
			try
			{
				// With no project open there is nothing to close. Declining the save prompt
				// returns false, and callers then stop what they were doing.
				if(!GlobalVariant.bHasProjectOpened)
					return true;

				if(! garletorMainWnd1.PropmtToSaveModified())
					return false;

				garletorMainWnd1.CloseFile(bWhenCloseSoft);

				// When the program is closing, the method returns right after the view closes the
				// file. bHasProjectOpened, projectFilename and the caption are left as they were,
				// since the window is about to go away.
				if(bWhenCloseSoft)
					return true;

				GlobalVariant.bHasProjectOpened = false;
				projectFilename = "";
				
				Text = GlobalVariant.TitleString;

				ResetMenuItem(this.projectFilename);
			}
			catch(Exception ex)
			{
				CommonForm.ShowExceptionInfoForm(14,"关闭工程文件出错！",ex.Message);
				return false;
			}

			return true;
		}
		
		//单机版
        private bool LoadProjectFile(string fileName)
		{
			// The same path in any letter case counts as already open; C:\P\A.bud and c:\p\a.BUD
			// match, and nothing is reloaded. Otherwise the result is true as soon as the current
			// project closed, because OpenProjectFile reports its own errors.
			if(projectFilename.Length > 0 && projectFilename.ToLower().CompareTo(fileName.ToLower()) == 0)
			{
				return true;
			}

			if(File.Exists(fileName))
			{
				if(! CloseProjectFile(false))
					return false;
				OpenProjectFile(fileName);
			}
			else
			{
				try
				{
					// A missing file is reported, and its path is removed from the recent list so
					// it no longer appears there.
					MessageBox.Show(this,"项目文件不存在！",GlobalVariant.TitleString,MessageBoxButtons.OK,MessageBoxIcon.Information);
					GlobalVariant.recentProjectFilenames.Remove(fileName);
					MakeMRUMenu();
				}
				catch(Exception ex)
				{
					CommonForm.ShowExceptionInfoForm(15,"项目文件不存在，出错！",ex.Message);
					return false;
				}
			}
			return true;

		}


		// An item in the MRU list was selected
		//单机版
        private void menuMRUItem_Click(object sender, System.EventArgs e)
		{
            // Removes the four-character prefix &N.  added by MakeMRUMenu_Recent; &3. C:\x.bud
            // gives C:\x.bud. This holds only while N is a single digit, which maxMRU of 8
            // ensures.
            string strFolder = ((MenuItem)sender).Text.Substring(4);
			LoadProjectFile(strFolder);
		}
		
        //单机版
        private void UpdateMRUList()
		{
			//try的作用应该是如果找不到strProjectFilename则不在等于strProjectFilename的项中删除
			try
			{
				// Removing first and then inserting at 0 moves the current path to the top without
				// a duplicate. With [B, A, C] and A reopened, the result is [A, B, C].
				GlobalVariant.recentProjectFilenames.Remove(projectFilename);
			}
			catch(Exception ex)
			{
				CommonForm.ShowExceptionInfoForm(12,"修改最近工程列表出错！",ex.Message);
			}

			GlobalVariant.recentProjectFilenames.Insert(0,projectFilename);

			MakeMRUMenu();
		}

		/// <summary>
		/// Runs as the window closes. Tool.ExitSystem and then WriteConfig are called, and an error
		/// is shown but does not cancel the close.
		/// </summary>
		private void Form1_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			try
			{
				Tool.ExitSystem();
				WriteConfig();
			}
			catch (Exception ex)
			{
				CommonForm.ShowExceptionInfoForm(13,"保存工程配置信息出错！",ex.Message);
			}
			
		}
        #endregion

        #region file process method

        /// <summary>
        /// Used only in the timer's fallback path. Any value not matched, which is Sunday, gives
        /// 星期日.
        /// </summary>
        private string GetDayOfWeek(System.DayOfWeek day)
		{
			switch(day)
			{
				case System.DayOfWeek.Monday: return "星期一";
				case System.DayOfWeek.Tuesday: return "星期二";
				case System.DayOfWeek.Wednesday: return "星期三";
				case System.DayOfWeek.Thursday: return "星期四";
				case System.DayOfWeek.Friday: return "星期五";
				case System.DayOfWeek.Saturday: return "星期六";
				default: return "星期日";
			}
		}

		//单机版
        private void TreatDialogResult(int nDialogResult,string stringFileName)
		{
			// The dialog result codes are 0 for a new project through the save dialog, 1 to browse
			// with the open dialog, and 2 to open stringFileName directly. Any other value does
			// nothing.
			if(nDialogResult == 0)
			{
				saveFileDialog.ShowDialog(this);
			}
			else if(nDialogResult == 1)
			{
				openFileDialog.ShowDialog(this);

			}
			else if(nDialogResult == 2)
			{
				// Choosing the project that is already open does nothing. A missing file is
				// removed from the recent list before the message is shown.
				if(projectFilename.Length > 0 && projectFilename.ToLower().CompareTo(stringFileName.ToLower()) == 0)
				{
					return ;
				}

				if(! File.Exists(stringFileName))
				{
					GlobalVariant.recentProjectFilenames.Remove(stringFileName);
					MakeMRUMenu();
					MessageBox.Show(this,"项目文件不存在！",GlobalVariant.TitleString);
				}
				else
				{
					try
					{
						OpenProjectFile(stringFileName);
					}
					catch(Exception ex)
					{
                        CommonForm.ShowExceptionInfoForm(2,"装载工程文件出错！",ex.Message);
					}
	
				}
			}
		}

		//单机版
        private void saveFileDialog_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
		{
			try
			{
                // Same-name check, ignoring case. Cancel stops, No shows the save dialog again
                // from inside this handler, and Yes goes on to create the project over the
                // existing file.
                if (projectFilename.Length > 0 && projectFilename.ToLower().CompareTo(saveFileDialog.FileName.ToLower()) == 0)
				{
                    DialogResult dilresult = MessageBox.Show(this, "新建工程与当前工程同名,是否覆盖(Yes/No)?", GlobalVariant.TitleString, MessageBoxButtons.YesNoCancel);
					if(dilresult == DialogResult.Cancel)
					{
						return ;
					}
					else
						if(dilresult == DialogResult.No)
						{
							saveFileDialog.ShowDialog(this);
							return ;
						}
				}
				//这里有可能覆盖一个文件，不知道里面是个DOX文件包括调用到MRU写配置信息什么的。

				garletorMainWnd1.NewProject(saveFileDialog.FileName);
			}
			catch (Exception ex)
			{
				CommonForm.ShowExceptionInfoForm(5,"保存当前文件并加载新文件出错！",ex.Message);
			}

			// These updates run whether or not NewProject threw, so the caption, path, menu,
			// recent list and bHasProjectOpened always show the chosen file name.
			Text = GlobalVariant.TitleString + "-[" + saveFileDialog.FileName + "]";
            projectFilename = saveFileDialog.FileName;
			
			ResetMenuItem(this.projectFilename);

			//更新配置信息
			UpdateMRUList();

			GlobalVariant.bHasProjectOpened = true;
			
		}

		//单机版
        private void openFileDialog_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
		{
            // OpenProjectFile has already made these same updates on success. Running
            // UpdateMRUList again removes the path before inserting it, so the path still appears
            // only once.
            if (!OpenProjectFile(openFileDialog.FileName))
			{
				return ;
			}

            Text = GlobalVariant.TitleString + "-[" + openFileDialog.FileName + "]";
            projectFilename = openFileDialog.FileName;

            ResetMenuItem(this.projectFilename);

			UpdateMRUList();

			GlobalVariant.bHasProjectOpened = true;
		}

        private void popupMenu_RecentFileList_Popup(object sender, System.EventArgs e)
		{
			// Rebuilt on every popup, so the list matches recentProjectFilenames at the moment it
			// opens.
			MakeMRUMenu_Recent();
		}

        private void popupMenu_PrintPreview_Popup(object sender, System.EventArgs e)
		{
			// A group node lists its own children; any other node lists its siblings through
			// Parent. The view must have a selected node whose Tag is a TreeNodeInfo, and a
			// non-group node must have a parent, or this handler throws.
			m_menuPreview.Clear();
			this.popupMenu_PrintPreview.MenuItems.Clear();
			TreeNodeInfo info = (TreeNodeInfo)garletorMainWnd1.m_curSelectedNode.Tag;
            TreeNode node;

            if (info.ItemType == TREEITEMDATA.ET_CODETABLE_GROUP)
            {
                node = garletorMainWnd1.m_curSelectedNode;
            }
            else
            {
                node = garletorMainWnd1.m_curSelectedNode.Parent;
            }
			
			foreach(TreeNode child in node.Nodes)
			{
				MenuItem menu = new MenuItem();
				menu.Text = child.Text;
				menu.Click +=  new EventHandler(menuPrintPreview_Click);
				CoolMenuItem mi = CoolMenuItem.Load(menu);
				mi.Image = child.TreeView.ImageList.Images[child.ImageIndex];
				this.popupMenu_PrintPreview.MenuItems.Add(mi);
				// After Add, mi.Index is the item's position, counting 0, 1, 2 in the order of
				// node.Nodes. menuPrintPreview_Click uses that number to find the node's Tag.
				m_menuPreview[mi.Index] = child.Tag;
			} 
		}

        private void menuPrintPreview_Click(object sender, System.EventArgs e)
		{
            // The stored Tag is looked up by the clicked item's Index, and the map is cleared
            // before the slow preview starts.
            TreeNodeInfo info = (TreeNodeInfo)m_menuPreview[(sender as MenuItem).Index];
			m_menuPreview.Clear();
			PrintPreview(info);
		}

		#endregion

		#region othemrthod
		
		private void MakeMRUMenu_Recent()
		{
			// When the list is empty the popup is not cleared and keeps whatever items it held
			// before. Items read &1. path, &2. path and so on, and the break after the eighth item
			// keeps numbers to one digit.
			if(GlobalVariant.recentProjectFilenames.Count > 0)
			{
				int nIndex = 1;
				this.popupMenu_RecentFileList.MenuItems.Clear();

				StringEnumerator enumerator = GlobalVariant.recentProjectFilenames.GetEnumerator();
				while(enumerator.MoveNext())
				{
					string strProjectFilename = enumerator.Current;

					MenuItem menu = new MenuItem();
					menu.Text ="&" + nIndex.ToString() + ". " + strProjectFilename;
					menu.Click +=  new EventHandler(menuMRUItem_Click);
					CoolMenuItem mi = CoolMenuItem.Load(menu);
					mi.Image = m_appImage;
					popupMenu_RecentFileList.MenuItems.Add(mi);
					nIndex++ ;

					if(nIndex > maxMRU)
						break;
				}
			}
		}

		#endregion
        
		#region File Menu
		
		[Command.ExecuteHandler("文件.新建")]
		public void OnFileNew(Command command,CommandEventArgs e)
		{	
			// Both steps may ask the user about unsaved work; a refusal at either one cancels the
			// new-project command.
			if(! garletorMainWnd1.PropmtToSaveModified())
				return ;

			if(! CloseProjectFile(false))
				return ;

			// false opens the dialog in new-project mode, and OnFileOpen passes true. The chosen
			// action code and file name are handled by TreatDialogResult.
			Dialog_OpenOrNewFile dialog = new Dialog_OpenOrNewFile(false);
			if(dialog.ShowDialog(this) == DialogResult.OK)
			{
				TreatDialogResult(dialog.Result,dialog.SelectedFileName);
			}
		}

		[Command.ExecuteHandler("文件.打开")]
		public void OnFileOpen(Command command,CommandEventArgs e)
		{
			if(! garletorMainWnd1.PropmtToSaveModified())
				return ;

			if(! CloseProjectFile(false))
				return ;
	
			Dialog_OpenOrNewFile dialog = new Dialog_OpenOrNewFile(true);
			if(dialog.ShowDialog(this) == DialogResult.OK)
			{
				TreatDialogResult(dialog.Result,dialog.SelectedFileName);
			}
		}

		[Command.ExecuteHandler("文件.保存")]
		public void OnFileSave(Command command,CommandEventArgs e)
		{
			// Like most execute handlers below, it passes the command ID string unchanged to
			// garletorMainWnd1.ExecMenuCmd, which acts according to that string. The ID in the
			// attribute, the XML resource and the view must stay identical.
			garletorMainWnd1.ExecMenuCmd(e.Command.ID);
		}

		[Command.UpdateHandler("文件.保存")]
		public void OnUpdateFileSave(Command command,CommandEventArgs e)
		{
			// Save uses exactly the same enabling rule as preview.
			OnUpdateFilePreview(command,e);
		}

		[Command.ExecuteHandler("文件.全部生成")]
		public void OnFileRefreshAll(Command command,CommandEventArgs e)
		{
			garletorMainWnd1.ExecMenuCmd(e.Command.ID);
		}

		[Command.UpdateHandler("文件.全部生成")]
		public void OnUpdateFileRefreshAll(Command command,CommandEventArgs e)
		{
			// Enabled only with a current single project (ID above 0), no preview running and the
			// project not marked read-only.
			if(GlobalVariant.m_nCurrentSPID > 0 && ! m_bIsPreviewing)
				command.Enabled = ! GlobalVariant.m_bReadOnly;
			else
				command.Enabled = false;
		}

		[Command.ExecuteHandler("文件.关闭")]
		public void OnFileClose(Command command,CommandEventArgs e)
		{
			CloseProjectFile(false);
		}

		[Command.UpdateHandler("文件.关闭")]
		public void OnUpdateFileClose(Command command,CommandEventArgs e)
		{
			// Close is offered only while a project is open.
			command.Enabled = GlobalVariant.bHasProjectOpened;
		}

		[Command.ExecuteHandler("文件.打印")]
		public void OnFilPrintPage(Command command,CommandEventArgs e)
		{
			garletorMainWnd1.ExecMenuCmd(e.Command.ID);
		}

		[Command.UpdateHandler("文件.打印")]
		public void OnUpdateFilePrint(Command command,CommandEventArgs e)
		{
		}

		/// <summary>
		/// Depth-first search through all child controls that returns the first
		/// Panel_Tab4MaterialInfo found, or null. The exact-type check means a subclass of that
		/// panel is not matched.
		/// </summary>
		private Panel_Tab4MaterialInfo FindControl(Control parent)
		{
			foreach(Control child in parent.Controls)
			{
				if(child.GetType().Equals(typeof(Panel_Tab4MaterialInfo)))
				{
					return child as Panel_Tab4MaterialInfo;
				}
				if(child.Controls.Count > 0)
				{
					Control c = FindControl(child);
					if(c != null)
					{
						return c as Panel_Tab4MaterialInfo;
					}
				}
			}
			return null;
		}

		//预览
		private void PrintPreview(TreeNodeInfo info)
		{
			// Marks the form busy, resolves the report type, fills the print tables for the
			// current single project and shows PreviewDlg modally. The finally block restores the
			// cursor, the status text and m_bIsPreviewing even if building the preview fails.
			try
			{
				PrintAllReportPage.SetPrintVariantList();

				this.statusBar_ReadyPanel.Text = "正在初始化预览页面，请稍候...";
				this.m_bIsPreviewing = true;
				this.Cursor = Cursors.WaitCursor;
				TREEITEMDATA itemdata = info.ItemType;
				Panel_Tab4MaterialInfo child;
				if(itemdata == TREEITEMDATA.ET_CONSTRUCTION_MATERIALSTABLE)
				{
					child = FindControl(garletorMainWnd1) as Panel_Tab4MaterialInfo;
					if(child != null)
					{
						// For the materials table, a selected tab above 0 can change the report
						// type. The first control on that tab may carry a TREEITEMDATA in its Tag,
						// which then replaces the node's type. The panel's first child must be a
						// TabControl for this cast to work.
						if(child.SelTabIndex > 0)
						{
							object child1 = (child.Controls[0] as TabControl).SelectedTab.Controls[0].Tag;
							if(child1 is TREEITEMDATA)
							{
								//情况特殊
								itemdata =(TREEITEMDATA)child1;
							}
						}
					}
				}
                FillPrintPage fill = new FillPrintPage(itemdata, GlobalVariant.m_nCurrentSPID, Tool.ConnectionProject);
				fill.FillPrintTable();
                PreviewDlg preview = new PreviewDlg(itemdata, GlobalVariant.m_nCurrentSPID, Tool.ConnectionProject, statusBar_ReadyPanel, progbarPanel);
				preview.ShowDialog(this);
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,GlobalVariant.TitleString,MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
			finally
			{
				this.ResetCursor();			

				this.statusBar_ReadyPanel.Text = "准备就绪";
				this.m_bIsPreviewing = false;
			}
		}


		[Command.ExecuteHandler("文件.预览")]
		public void OnFilPrintPreview(Command command,CommandEventArgs e)
		{
			TreeNodeInfo info = (TreeNodeInfo)this.garletorMainWnd1.m_curSelectedNode.Tag;

			// A group node has no report of its own; its reports are reached through the button's
			// drop-down instead.
			if(info.ItemType == TREEITEMDATA.ET_CODETABLE_GROUP)
				return ;

			//预览
			PrintPreview(info);
		}

		[Command.UpdateHandler("文件.预览")]
		public void OnUpdateFilePreview(Command command,CommandEventArgs e)
		{
			// The ranges depend on the declared order of TREEITEMDATA. Because && binds tighter
			// than ||, the last pair of comparisons forms one range: a device-material type
			// anywhere from ET_MAIN_MATERIALSOFDEVICE to ET_DEVICE_INSTALLPROJECT_MATERIALS.
			if(this.garletorMainWnd1.m_curSelectedNode != null && ! m_bIsPreviewing)
			{
				TreeNodeInfo info = (TreeNodeInfo)this.garletorMainWnd1.m_curSelectedNode.Tag;
				//预算文档  文件名
				command.Enabled = (info.ItemType >= TREEITEMDATA.ET_PROJECT && info.ItemType <= TREEITEMDATA.ET_SP_PROJECT) ||		//这里和主视图里面的类型能表不一样
				(info.ItemType == TREEITEMDATA.ET_CONSTRUCTION_MATERIALSTABLE ||  info.ItemType == TREEITEMDATA.ET_CODETABLE_GROUP ||
					info.ItemType >= TREEITEMDATA.ET_MAIN_MATERIALSOFDEVICE && info.ItemType <= TREEITEMDATA.ET_DEVICE_INSTALLPROJECT_MATERIALS);
			}
			else
			{
				command.Enabled = false;
			}
		}

		[Command.ExecuteHandler("文件.全部打印")]
		public void OnFilePrintAll(Command command,CommandEventArgs e)
		{
			garletorMainWnd1.ExecMenuCmd(e.Command.ID);
		}

		[Command.UpdateHandler("文件.全部打印")]
		public void OnUpdateFilePrintAll(Command command,CommandEventArgs e)
		{
			command.Enabled = GlobalVariant.m_nCurrentSPID > 0? true:false;
		}

		[Command.ExecuteHandler("文件.退出")]
		public void OnFileFileExit(Command command,CommandEventArgs e)
		{
			try
			{
				// true tells CloseProjectFile the program is ending, so it leaves project state
				// alone; refusing the save prompt cancels the exit. WndProc also calls this method
				// with null arguments, which it never reads.
				if(! CloseProjectFile(true))		//传入true以保持与现有的程序一致
					return ;
				
				WriteConfig();

				Tool.CloseRationConnection();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}

			// Reached after an exception as well, so a failure in WriteConfig or in closing the
			// connection is shown but does not stop the exit.
			Application.Exit();
		}

		#endregion

		#region ProjectManage Menu

		[Command.ExecuteHandler("项目管理.新建项目")]
		public void OnProjectNewItem(Command command,CommandEventArgs e)
		{
			garletorMainWnd1.ExecMenuCmd(e.Command.ID);
		}

		[Command.UpdateHandler("项目管理.新建项目")]
		public void OnUpdateItemNew(Command command,CommandEventArgs e)
		{
			// Enabled only while m_nCurrentItemID is -1 or lower, which means no item is open. The
			// item commands below use the opposite test, != -1.
			command.Enabled = GlobalVariant.m_nCurrentItemID > -1 ? false : true;
		}

		[Command.ExecuteHandler("项目管理.项目信息")]
		public void OnProjectItemInfo(Command command,CommandEventArgs e)
		{
			garletorMainWnd1.ExecMenuCmd(e.Command.ID);
		}

		[Command.UpdateHandler("项目管理.项目信息")]
		public void OnUpdateItemInfo(Command command,CommandEventArgs e)
		{
			command.Enabled = GlobalVariant.m_nCurrentItemID == -1 ? false : true;
		}

		
		[Command.ExecuteHandler("项目管理.新建单项工程")]
		public void OnProjectNewSProject(Command command,CommandEventArgs e)
		{
			garletorMainWnd1.ExecMenuCmd(e.Command.ID);
		}

		[Command.UpdateHandler("项目管理.新建单项工程")]
		public void OnUpdateItem_SPNew(Command command,CommandEventArgs e)
		{
			command.Enabled = GlobalVariant.m_nCurrentItemID == -1 ? false : true;
		}

		[Command.ExecuteHandler("项目管理.单项工程信息")]
		public void OnProjectSPInfo(Command command,CommandEventArgs e)
		{
			garletorMainWnd1.ExecMenuCmd(e.Command.ID);
		}

		[Command.UpdateHandler("项目管理.单项工程信息")]
		public void OnUpdateItem_SPInfo(Command command,CommandEventArgs e)
		{
			// Single-project commands need m_nCurrentSPID above 0; zero or a negative ID means
			// none is selected.
			command.Enabled = GlobalVariant.m_nCurrentSPID > 0;
		}

		[Command.ExecuteHandler("项目管理.删除单项工程")]
		public void OnProjectDelSProject(Command command,CommandEventArgs e)
		{
			garletorMainWnd1.ExecMenuCmd(e.Command.ID);
		}

		[Command.UpdateHandler("项目管理.删除单项工程")]
		public void OnUpdateItem_DelSP(Command command,CommandEventArgs e)
		{
			// Deleting also needs the project not to be read-only.
			command.Enabled = GlobalVariant.m_nCurrentSPID > 0 && !GlobalVariant.m_bReadOnly;
		}

		[Command.ExecuteHandler("项目管理.导出单项工程")]
		public void OnProjectExportSP(Command command,CommandEventArgs e)
		{
			garletorMainWnd1.ExecMenuCmd(e.Command.ID);
		}

		[Command.UpdateHandler("项目管理.导出单项工程")]
		public void OnUpdateProjectExportSP(Command command,CommandEventArgs e)
		{
			command.Enabled = GlobalVariant.m_nCurrentSPID > 0;
		}
	
		[Command.ExecuteHandler("项目管理.导入单项工程")]
		public void OnProjectImportSP(Command command,CommandEventArgs e)
		{
			garletorMainWnd1.ExecMenuCmd(e.Command.ID);
		}

		[Command.UpdateHandler("项目管理.控制信息")]
		public void OnUpdateItemControls(Command command,CommandEventArgs e)
		{
			command.Enabled = GlobalVariant.m_nCurrentSPID > 0;
		} 

		[Command.ExecuteHandler("项目管理.控制信息")]
		public void OnControls(Command command,CommandEventArgs e)
		{
			garletorMainWnd1.ExecMenuCmd(e.Command.ID);
		}

		[Command.UpdateHandler("项目管理.工程数据导入")]
		public void OnUpdateItemDataInput(Command command,CommandEventArgs e)
		{
			command.Enabled = GlobalVariant.m_nCurrentSPID > 0;
		} 

		[Command.ExecuteHandler("项目管理.工程数据导入")]
		public void OnDataInput(Command command,CommandEventArgs e)
		{
			garletorMainWnd1.ExecMenuCmd(e.Command.ID);
		}

		[Command.ExecuteHandler("辅助文档功能.单项工程转EXCEL")]
		public void OnProjectExportExcel(Command command,CommandEventArgs e)
		{
			garletorMainWnd1.ExecMenuCmd(e.Command.ID);
		}

		[Command.UpdateHandler("辅助文档功能.单项工程转EXCEL")]
		public void OnUpdateProjectExportExcel(Command command,CommandEventArgs e)
		{
			command.Enabled = GlobalVariant.m_nCurrentSPID > 0 ;
		}

		[Command.ExecuteHandler("辅助文档功能.单项工程转WORD")]
		public void OnProjectExportWord(Command command,CommandEventArgs e)
		{
			garletorMainWnd1.ExecMenuCmd(e.Command.ID);
		}

		[Command.UpdateHandler("辅助文档功能.单项工程转WORD")]
		public void OnUpdateProjectExportWord(Command command,CommandEventArgs e)
		{
			command.Enabled = GlobalVariant.m_nCurrentSPID > 0 ;
		}

        [Command.ExecuteHandler("辅助文档功能.封面")]
        public void OnProjectConvcert(Command command, CommandEventArgs e)
        {
            garletorMainWnd1.ExecMenuCmd(e.Command.ID);
        }

        [Command.UpdateHandler("辅助文档功能.封面")]
        public void OnUpdateProjectConvcert(Command command, CommandEventArgs e)
        {
            command.Enabled = GlobalVariant.m_nCurrentSPID > 0;
        }

        [Command.ExecuteHandler("辅助文档功能.封二")]
        public void OnProjectConvcertNext(Command command, CommandEventArgs e)
        {
            garletorMainWnd1.ExecMenuCmd(e.Command.ID);
        }

        [Command.UpdateHandler("辅助文档功能.封二")]
        public void OnUpdateProjectConvcertNext(Command command, CommandEventArgs e)
        {
            command.Enabled = GlobalVariant.m_nCurrentSPID > 0;
        }

        [Command.ExecuteHandler("辅助文档功能.编制说明")]
        public void OnProjectComment(Command command, CommandEventArgs e)
        {
            garletorMainWnd1.ExecMenuCmd(e.Command.ID);
        }

        [Command.UpdateHandler("辅助文档功能.编制说明")]
        public void OnUpdateProjectComment(Command command, CommandEventArgs e)
        {
            command.Enabled = GlobalVariant.m_nCurrentSPID > 0;
        }

		[Command.ExecuteHandler("辅助文档功能.文字替换管理")]
		public void OnProjectReplaceText(Command command, CommandEventArgs e)
		{
			garletorMainWnd1.ExecMenuCmd(e.Command.ID);
		}

		[Command.ExecuteHandler("辅助文档功能.计算造价指标")]
		public void OnProjectCalCostMarker(Command command, CommandEventArgs e)
		{
			garletorMainWnd1.ExecMenuCmd(e.Command.ID);
		}

		[Command.ExecuteHandler("辅助文档功能.工程投资分析表")]
		public void OnProjectAnasyle(Command command, CommandEventArgs e)
		{
			garletorMainWnd1.ExecMenuCmd(e.Command.ID);
		}

		[Command.UpdateHandler("辅助文档功能.文字替换管理")]
		public void OnUpdateProjectReplaceText(Command command,CommandEventArgs e)
		{
			command.Enabled = GlobalVariant.m_nCurrentSPID > 0;
		}

		[Command.UpdateHandler("辅助文档功能.计算造价指标")]
		public void OnUpdateProjectCalCostMarker(Command command,CommandEventArgs e)
		{
			command.Enabled = GlobalVariant.m_nCurrentSPID > 0;
		}

		[Command.UpdateHandler("辅助文档功能.工程投资分析表")]
		public void OnUpdateProjectAnasyle(Command command,CommandEventArgs e)
		{
			command.Enabled = GlobalVariant.m_nCurrentSPID > 0;
		}

		[Command.UpdateHandler("项目管理.导入单项工程")]
		public void OnUpdateProjectImportSP(Command command,CommandEventArgs e)
		{
			command.Enabled = GlobalVariant.m_nCurrentItemID == -1 ? false : true;
		}

		/// <summary>
		/// Selected mirrors m_bReadOnly only while a single project exists. When the command is
		/// disabled its checked state is left unchanged.
		/// </summary>
		[Command.UpdateHandler("项目管理.设置归档标志")]
		public void OnUpdateProjectReadOnlySP(Command command,CommandEventArgs e)
		{
			command.Enabled = GlobalVariant.m_nCurrentSPID > 0;
			if(command.Enabled)
			{
				command.Selected = GlobalVariant.m_bReadOnly;
			}
		}

		[Command.UpdateHandler("项目管理.设置密码")]
		public void OnUpdateProjectPasswordSP(Command command,CommandEventArgs e)
		{
			command.Enabled = GlobalVariant.m_nCurrentItemID == -1 ? false : true;
		}

		[Command.UpdateHandler("项目管理.项目汇总表")]
		public void OnUpdate项目汇总表(Command command,CommandEventArgs e)
		{
			command.Enabled = GlobalVariant.m_nCurrentItemID == -1 ? false : true;
		}

		[Command.ExecuteHandler("项目管理.设置归档标志")]
		public void OnExecuteProjectReadOnlySP(Command command,CommandEventArgs e)
		{
			garletorMainWnd1.ExecMenuCmd(e.Command.ID);
		}
		[Command.ExecuteHandler("项目管理.设置密码")]
		public void OnExecuteProjectPasswordSP(Command command,CommandEventArgs e)
		{
			garletorMainWnd1.ExecMenuCmd(e.Command.ID);
		}

		[Command.ExecuteHandler("项目管理.项目汇总表")]
		public void OnProjectTotal(Command command,CommandEventArgs e)
		{
			garletorMainWnd1.ExecMenuCmd(e.Command.ID);
		}
		#endregion

		#region  Report Menu

		[Command.ExecuteHandler("报表编制.概预算总表(表一)")]
		public void OnReport_Tab1(Command command,CommandEventArgs e)
		{
			garletorMainWnd1.ExecMenuCmd(e.Command.ID);
		}

		[Command.UpdateHandler("报表编制.概预算总表(表一)")]
		public void OnUpdateReport_Tab1(Command command,CommandEventArgs e)
		{
			command.Enabled = GlobalVariant.m_nCurrentSPID > 0;
		}

		[Command.ExecuteHandler("报表编制.建安工程费用概预算表(表二)")]
		public void OnReport_Tab2(Command command,CommandEventArgs e)
		{
			garletorMainWnd1.ExecMenuCmd(e.Command.ID);
		}

		[Command.UpdateHandler("报表编制.建安工程费用概预算表(表二)")]
		public void OnUpdateReport_Tab2(Command command,CommandEventArgs e)
		{
			command.Enabled = GlobalVariant.m_nCurrentSPID > 0;
		}

		[Command.ExecuteHandler("报表编制.建安工程量概预算表(表三甲)")]
		public void OnReport_Tab3A(Command command,CommandEventArgs e)
		{
			garletorMainWnd1.ExecMenuCmd(e.Command.ID);
		}

		[Command.UpdateHandler("报表编制.建安工程量概预算表(表三甲)")]
		public void OnUpdateReport_Tab3A(Command command,CommandEventArgs e)
		{
			command.Enabled = GlobalVariant.m_nCurrentSPID > 0;
		}

		[Command.ExecuteHandler("报表编制.施工机械使用费概预算表(表三乙)")]
		public void OnReport_Tab3B(Command command,CommandEventArgs e)
		{
			garletorMainWnd1.ExecMenuCmd(e.Command.ID);
		}

		[Command.UpdateHandler("报表编制.施工机械使用费概预算表(表三乙)")]
		public void OnUpdateReport_Tab3B(Command command,CommandEventArgs e)
		{
			command.Enabled = GlobalVariant.m_nCurrentSPID > 0;
		}
		
		[Command.ExecuteHandler("报表编制.国内需安设备表(表四甲)")]
		public void OnReport_Tab4XA(Command command,CommandEventArgs e)
		{
			garletorMainWnd1.ExecMenuCmd(e.Command.ID);
		}
		[Command.UpdateHandler("报表编制.国内需安设备表(表四甲)")]
		public void OnUpdateReport_Tab4XA(Command command,CommandEventArgs e)
		{
			command.Enabled = GlobalVariant.m_nCurrentSPID > 0;
		}

		[Command.ExecuteHandler("报表编制.国内不需安设备表(表四甲)")]
		public void OnReport_Tab4BXA(Command command,CommandEventArgs e)
		{
			garletorMainWnd1.ExecMenuCmd(e.Command.ID);
		}
		[Command.UpdateHandler("报表编制.国内不需安设备表(表四甲)")]
		public void OnUpdateReport_Tab4BXA(Command command,CommandEventArgs e)
		{
			command.Enabled = GlobalVariant.m_nCurrentSPID > 0;
		}

		[Command.ExecuteHandler("报表编制.国内维护设备表(表四甲)")]
		public void OnReport_Tab4WH(Command command,CommandEventArgs e)
		{
			garletorMainWnd1.ExecMenuCmd(e.Command.ID);
		}
		[Command.UpdateHandler("报表编制.国内维护设备表(表四甲)")]
		public void OnUpdateReport_Tab4WH(Command command,CommandEventArgs e)
		{
			command.Enabled = GlobalVariant.m_nCurrentSPID > 0;
		}

		[Command.ExecuteHandler("报表编制.国内设备明细表(表四甲)")]
		public void OnReport_Tab4MX(Command command,CommandEventArgs e)
		{
			garletorMainWnd1.ExecMenuCmd(e.Command.ID);
		}
		[Command.UpdateHandler("报表编制.国内设备明细表(表四甲)")]
		public void OnUpdateReport_Tab4MX(Command command,CommandEventArgs e)
		{
			command.Enabled = GlobalVariant.m_nCurrentSPID > 0;
		}

		[Command.ExecuteHandler("报表编制.国内备品备件表(表四甲)")]
		public void OnReport_Tab4BJ(Command command,CommandEventArgs e)
		{
			garletorMainWnd1.ExecMenuCmd(e.Command.ID);
		}
		[Command.UpdateHandler("报表编制.国内备品备件表(表四甲)")]
		public void OnUpdateReport_Tab4BJ(Command command,CommandEventArgs e)
		{
			command.Enabled = GlobalVariant.m_nCurrentSPID > 0;
		}

		[Command.ExecuteHandler("报表编制.国内主要材料表(表四甲)")]
		public void OnReport_Tab4ZC(Command command,CommandEventArgs e)
		{
			garletorMainWnd1.ExecMenuCmd(e.Command.ID);
		}
		[Command.UpdateHandler("报表编制.国内主要材料表(表四甲)")]
		public void OnUpdateReport_Tab4ZC(Command command,CommandEventArgs e)
		{
			command.Enabled = GlobalVariant.m_nCurrentSPID > 0;
		}

		[Command.ExecuteHandler("报表编制.国内主要材料附表(表四甲)")]
		public void OnReport_Tab4ZCFB(Command command,CommandEventArgs e)
		{
			garletorMainWnd1.ExecMenuCmd(e.Command.ID);
		}
		[Command.UpdateHandler("报表编制.国内主要材料附表(表四甲)")]
		public void OnUpdateReport_Tab4ZCFB(Command command,CommandEventArgs e)
		{
			command.Enabled = GlobalVariant.m_nCurrentSPID > 0;
		}

		[Command.ExecuteHandler("报表编制.工程建设其它费概预算表(表五甲)")]
		public void OnReport_Tab5A(Command command,CommandEventArgs e)
		{
			garletorMainWnd1.ExecMenuCmd(e.Command.ID);
		}
		[Command.UpdateHandler("报表编制.工程建设其它费概预算表(表五甲)")]
		public void OnUpdateReport_Tab5A(Command command,CommandEventArgs e)
		{
			command.Enabled = GlobalVariant.m_nCurrentSPID > 0;
		}
		
		[Command.ExecuteHandler("报表编制.小型建设工程表(表六)")]
		public void OnReport_Tab6(Command command,CommandEventArgs e)
		{
			garletorMainWnd1.ExecMenuCmd(e.Command.ID);
		}

		[Command.UpdateHandler("报表编制.小型建设工程表(表六)")]
		public void OnUpdateReport_Tab6(Command command,CommandEventArgs e)
		{
			command.Enabled = GlobalVariant.m_nCurrentSPID > 0;
		}

		[Command.UpdateHandler("报表编制.引进工程概预算表格")]
		public void OnUpdateReport_Import(Command command,CommandEventArgs e)
		{
			// Enabled only if the current single project's 引进工程 value is true. A missing value or
			// any exception from g_variantList leaves it disabled.
			bool b = false;
			if(GlobalVariant.m_nCurrentSPID > 0)
			{
				try
				{
					if(GlobalVariant.g_variantList.GetBoolValue("引进工程",GlobalVariant.m_nCurrentSPID))
						b = true;
				}
				catch(Exception)
				{
				}
			}
			command.Enabled = b;

		}

		[Command.ExecuteHandler("报表编制.引进工程概预算表格.引进需安设备表(表四乙)")]
		public void OnReport_Import_Tab4XA(Command command,CommandEventArgs e)
		{
			garletorMainWnd1.ExecMenuCmd(e.Command.ID);
		}

		[Command.ExecuteHandler("报表编制.引进工程概预算表格.引进不需安设备表(表四乙)")]
		public void OnReport_Import_Tab4BXA(Command command,CommandEventArgs e)
		{
			garletorMainWnd1.ExecMenuCmd(e.Command.ID);
		}

		[Command.ExecuteHandler("报表编制.引进工程概预算表格.引进备品备件表(表四乙)")]
		public void OnReport_Import_Tab4BJ(Command command,CommandEventArgs e)
		{
			garletorMainWnd1.ExecMenuCmd(e.Command.ID);
		}

		[Command.ExecuteHandler("报表编制.引进工程概预算表格.引进设备明细表(表四乙)")]
		public void OnReport_Import_Tab4MX(Command command,CommandEventArgs e)
		{
			garletorMainWnd1.ExecMenuCmd(e.Command.ID);
		}
		
		[Command.ExecuteHandler("报表编制.引进工程概预算表格.引进维护器具表(表四乙)")]
		public void OnReport_Import_Tab4WH(Command command,CommandEventArgs e)
		{
			garletorMainWnd1.ExecMenuCmd(e.Command.ID);
		}

		[Command.ExecuteHandler("报表编制.引进工程概预算表格.引进主要材料表(表四乙)")]
		public void OnReport_Import_Tab4ZC(Command command,CommandEventArgs e)
		{
			garletorMainWnd1.ExecMenuCmd(e.Command.ID);
		}

		[Command.ExecuteHandler("报表编制.引进工程概预算表格.引进工程其它费用概预算表(表五乙)")]
		public void OnReport_Import_Tab5B(Command command,CommandEventArgs e)
		{
			garletorMainWnd1.ExecMenuCmd(e.Command.ID);
		}

		#endregion

		#region  工程控制

		[Command.ExecuteHandler("工程控制.工程参考")]
		public void OnPControl_Reference(Command command,CommandEventArgs e)
		{
			garletorMainWnd1.ExecMenuCmd(e.Command.ID);
		}
		
		[Command.UpdateHandler("工程控制.工程参考")]
		public void OnUpdatePControl_Reference(Command command,CommandEventArgs e)
		{
			command.Enabled = GlobalVariant.m_nCurrentSPID > 0;
		}

		[Command.ExecuteHandler("工程控制.工程数据导入")]
		public void OnPControl_DataImport(Command command,CommandEventArgs e)
		{
			garletorMainWnd1.ExecMenuCmd(e.Command.ID);
		}

		[Command.UpdateHandler("工程控制.工程数据导入")]
		public void OnUpdatePControl_DataImport(Command command,CommandEventArgs e)
		{
			command.Enabled = GlobalVariant.m_nCurrentSPID > 0;
		}

		[Command.ExecuteHandler("工程控制.表格信息")]
		public void OnPControl_TableInfo(Command command,CommandEventArgs e)
		{
			garletorMainWnd1.ExecMenuCmd(e.Command.ID);
		}

		[Command.UpdateHandler("工程控制.表格信息")]
		public void OnUpdatePControl_TableInfo(Command command,CommandEventArgs e)
		{
			command.Enabled = GlobalVariant.m_nCurrentSPID > 0;
		}

		[Command.ExecuteHandler("工程控制.控制信息")]
		public void OnPControl_ControlInfo(Command command,CommandEventArgs e)
		{
			garletorMainWnd1.ExecMenuCmd(e.Command.ID);
		}

		[Command.UpdateHandler("工程控制.控制信息")]
		public void OnUpdatePControl_ControlInfo(Command command,CommandEventArgs e)
		{
			command.Enabled = GlobalVariant.m_nCurrentSPID > 0;
		}

		/// <summary>
		/// Enables the parent fee submenu; each child below forwards its own full ID.
		/// </summary>
		[Command.UpdateHandler("工程控制.工程取费信息")]
		public void OnUpdatePControl_ProjectFee(Command command,CommandEventArgs e)
		{
			command.Enabled = GlobalVariant.m_nCurrentSPID > 0;
		}

		[Command.ExecuteHandler("工程控制.工程取费信息.总体取费信息")]
		public void OnPControl_General(Command command,CommandEventArgs e)
		{
			garletorMainWnd1.ExecMenuCmd(e.Command.ID);
		}
		
		[Command.ExecuteHandler("工程控制.工程取费信息.表一取费信息")]
		public void OnPControl_Tab1(Command command,CommandEventArgs e)
		{
			garletorMainWnd1.ExecMenuCmd(e.Command.ID);
		}
		
		[Command.ExecuteHandler("工程控制.工程取费信息.表二取费信息")]
		public void OnPControl_Tab2(Command command,CommandEventArgs e)
		{
			garletorMainWnd1.ExecMenuCmd(e.Command.ID);
		}
		
		[Command.ExecuteHandler("工程控制.工程取费信息.表三取费信息")]
		public void OnPControl_Tab3A(Command command,CommandEventArgs e)
		{
			garletorMainWnd1.ExecMenuCmd(e.Command.ID);
		}
		
		[Command.ExecuteHandler("工程控制.工程取费信息.表四甲取费信息")]
		public void OnPControl_Tab4(Command command,CommandEventArgs e)
		{
			garletorMainWnd1.ExecMenuCmd(e.Command.ID);
		}

		[Command.ExecuteHandler("工程控制.工程取费信息.表五取费信息")]
		public void OnPControl_Tab5(Command command,CommandEventArgs e)
		{
			garletorMainWnd1.ExecMenuCmd(e.Command.ID);
		}

		[Command.ExecuteHandler("工程控制.工程取费信息.引进工程取费信息")]
		public void OnPControl_ImportControl(Command command,CommandEventArgs e)
		{
			garletorMainWnd1.ExecMenuCmd(e.Command.ID);
		}
		/// <summary>
		/// Same rule as the 引进工程 check for the report menu: a true value for the current single
		/// project enables it, and an exception disables it.
		/// </summary>
		[Command.UpdateHandler("工程控制.工程取费信息.引进工程取费信息")]
		public void OnUpdatePControl_ImportControl(Command command,CommandEventArgs e)
		{
			bool b = false;
			if(GlobalVariant.m_nCurrentSPID > 0)
			{
				try
				{
					if(GlobalVariant.g_variantList.GetBoolValue("引进工程",GlobalVariant.m_nCurrentSPID))
						b = true;
				}
				catch(Exception)
				{
				}
			}
			command.Enabled = b;
		}

		[Command.ExecuteHandler("工程控制.打印控制信息")]
		public void OnPControl_PrintInfo(Command command,CommandEventArgs e)
		{
			garletorMainWnd1.ExecMenuCmd(e.Command.ID);
		}
		[Command.UpdateHandler("工程控制.打印控制信息")]
		public void OnUpdatePControl_PrintInfo(Command command,CommandEventArgs e)
		{
			command.Enabled = GlobalVariant.m_nCurrentSPID > 0;
		}

		#endregion

		#region 辅助功能

		[Command.ExecuteHandler("辅助功能.搜索工程文件")]
		public void OnAssFunction_FindFile(Command command,CommandEventArgs e)
		{
			// A file chosen in the search dialog goes through LoadProjectFile, so choosing the
			// already open project does nothing.
			FindProject find = new FindProject();
			if(find.ShowDialog(this) == DialogResult.OK)
			{
				LoadProjectFile(find.FileName);

			}
		}

		[Command.ExecuteHandler("辅助功能.保存项目信息")]
		public void OnAssFunction_SaveItemInfo(Command command,CommandEventArgs e)
		{
			garletorMainWnd1.ExecMenuCmd(e.Command.ID);
		}

		[Command.ExecuteHandler("辅助功能.多项目汇总")]
		public void OnAssFunction_CollectData(Command command,CommandEventArgs e)
		{
			garletorMainWnd1.ExecMenuCmd(e.Command.ID);
		}

		[Command.ExecuteHandler("辅助功能.特殊配置")]
		public void OnAssFunction_SpecConfig(Command command,CommandEventArgs e)
		{
			garletorMainWnd1.ExecMenuCmd(e.Command.ID);
		}

		[Command.ExecuteHandler("辅助功能.计算器")]
		public void OnAssFunction_Calculator(Command command,CommandEventArgs e)
		{
			garletorMainWnd1.ExecMenuCmd(e.Command.ID);
		}

		#endregion

		#region Help Methed

		[Command.ExecuteHandler("帮助.关于")]
		public void OnHelp_About(Command command,CommandEventArgs e)
		{
			garletorMainWnd1.ExecMenuCmd(e.Command.ID);
		}

		[Command.ExecuteHandler("帮助.帮助信息")]
		public void OnHelp_Help(Command command,CommandEventArgs e)
		{
			Utility.ShowHelp(); 
		}
		[Command.UpdateHandler("帮助.帮助信息")]
		public void OnUpdateHelp_Help(Command command,CommandEventArgs e)
		{
			// Help is enabled only for standard builds, matching the setup of helpProvider1 in
			// Form1_Load.
			command.Enabled = Tool.IsStandard;
		}

		#endregion

		#region 系统维护

		//定额库维护

		[Command.ExecuteHandler("系统维护.定额库维护")]
		public void OnSys_CodeWH(Command command,CommandEventArgs e)
		{
			// System maintenance and blank-form printing go to TreatCfgPageMenuItem rather than
			// ExecMenuCmd; these commands belong to the main view's configuration tabs.
			garletorMainWnd1.TreatCfgPageMenuItem(e.Command.ID);
		}

		[Command.ExecuteHandler("系统维护.材料库编辑")]
		public void OnSys_MaterialWH(Command command,CommandEventArgs e)
		{
			garletorMainWnd1.TreatCfgPageMenuItem(e.Command.ID);
		}

		[Command.ExecuteHandler("系统维护.机械库编辑")]
		public void OnSys_MachineWH(Command command,CommandEventArgs e)
		{
			garletorMainWnd1.TreatCfgPageMenuItem(e.Command.ID);
		}

		[Command.ExecuteHandler("系统维护.设备库编辑")]
		public void OnSys_DeviceWH(Command command,CommandEventArgs e)
		{
			garletorMainWnd1.TreatCfgPageMenuItem(e.Command.ID);
		}

		[Command.ExecuteHandler("系统维护.工程费率库")]
		public void OnSys_FeeLibWH(Command command,CommandEventArgs e)
		{
			garletorMainWnd1.TreatCfgPageMenuItem(e.Command.ID);
		}

		[Command.ExecuteHandler("系统维护.设计人员")]
		public void OnSys_DesignerWH(Command command,CommandEventArgs e)
		{
			garletorMainWnd1.TreatCfgPageMenuItem(e.Command.ID);
		}

		[Command.ExecuteHandler("系统维护.建设单位")]
		public void OnSys_UnitWH(Command command,CommandEventArgs e)
		{
			garletorMainWnd1.TreatCfgPageMenuItem(e.Command.ID);
		}

		[Command.ExecuteHandler("系统维护.工程模板")]
		public void OnSys_WizardWH(Command command,CommandEventArgs e)
		{
			garletorMainWnd1.TreatCfgPageMenuItem(e.Command.ID);
		}

		[Command.ExecuteHandler("系统维护.打印控制编辑")]
		public void OnSys_PrintControlWH(Command command,CommandEventArgs e)
		{
			garletorMainWnd1.TreatCfgPageMenuItem(e.Command.ID);
		}

		[Command.ExecuteHandler("系统维护.显示方案控制编辑")]
		public void OnSys_DisplayControlWH(Command command,CommandEventArgs e)
		{
			garletorMainWnd1.TreatCfgPageMenuItem(e.Command.ID);
		}

		[Command.ExecuteHandler("系统维护.计量单位管理")]
		public void OnSys_UnitControlWH(Command command,CommandEventArgs e)
		{
			garletorMainWnd1.TreatCfgPageMenuItem(e.Command.ID);
		}

		//打印

		[Command.ExecuteHandler("打印.手册打印")]
		public void OnSys_CodePrintWH(Command command,CommandEventArgs e)
		{
			garletorMainWnd1.TreatCfgPageMenuItem(e.Command.ID);
		}

		[Command.ExecuteHandler("打印.材料表打印")]
		public void OnSys_MaterialPrintWH(Command command,CommandEventArgs e)
		{
			garletorMainWnd1.TreatCfgPageMenuItem(e.Command.ID);
		}

		[Command.ExecuteHandler("打印.机械表打印")]
		public void OnSys_MachinePrintWH(Command command,CommandEventArgs e)
		{
			garletorMainWnd1.TreatCfgPageMenuItem(e.Command.ID);
		}

		[Command.ExecuteHandler("打印.设备表打印")]
		public void OnSys_DevicePrintWH(Command command,CommandEventArgs e)
		{
			garletorMainWnd1.TreatCfgPageMenuItem(e.Command.ID);
		}

		[Command.ExecuteHandler("打印.空表打印.概算总表（表一）")]
		public void OnSys_Tab1WH(Command command,CommandEventArgs e)
		{
			garletorMainWnd1.TreatCfgPageMenuItem(e.Command.ID);
		}

		[Command.ExecuteHandler("打印.空表打印.工程费用概预算表（表二）")]
		public void OnSys_Tab2WH(Command command,CommandEventArgs e)
		{
			garletorMainWnd1.TreatCfgPageMenuItem(e.Command.ID);
		}

		[Command.ExecuteHandler("打印.空表打印.建筑安装工程量概算表（表三）甲")]
		public void OnSys_Tab3AWH(Command command,CommandEventArgs e)
		{
			garletorMainWnd1.TreatCfgPageMenuItem(e.Command.ID);
		}

		[Command.ExecuteHandler("打印.空表打印.建筑安装工程施工机械使用费概算表（表三）乙")]
		public void OnSys_Tab3BWH(Command command,CommandEventArgs e)
		{
			garletorMainWnd1.TreatCfgPageMenuItem(e.Command.ID);
		}

		[Command.ExecuteHandler("打印.空表打印.国内备品备件表")]
		public void OnSys_Tab4BJWH(Command command,CommandEventArgs e)
		{
			garletorMainWnd1.TreatCfgPageMenuItem(e.Command.ID);
		}

		[Command.ExecuteHandler("打印.空表打印.国内不需安装设备表")]
		public void OnSys_Tab4BXAWH(Command command,CommandEventArgs e)
		{
			garletorMainWnd1.TreatCfgPageMenuItem(e.Command.ID);
		}

		[Command.ExecuteHandler("打印.空表打印.国内设备明细料表")]
		public void OnSys_Tab4MXWH(Command command,CommandEventArgs e)
		{
			garletorMainWnd1.TreatCfgPageMenuItem(e.Command.ID);
		}

		[Command.ExecuteHandler("打印.空表打印.国内维护材料表")]
		public void OnSys_Tab4WH(Command command,CommandEventArgs e)
		{
			garletorMainWnd1.TreatCfgPageMenuItem(e.Command.ID);
		}

		[Command.ExecuteHandler("打印.空表打印.国内需安装设备表")]
		public void OnSys_Tab4XAWH(Command command,CommandEventArgs e)
		{
			garletorMainWnd1.TreatCfgPageMenuItem(e.Command.ID);
		}

		[Command.ExecuteHandler("打印.空表打印.国内主要材料表")]
		public void OnSys_Tab4ZCWH(Command command,CommandEventArgs e)
		{
			garletorMainWnd1.TreatCfgPageMenuItem(e.Command.ID);
		}

		[Command.ExecuteHandler("打印.空表打印.国内主要材料附表")]
		public void OnSys_Tab4ZFB(Command command,CommandEventArgs e)
		{
			garletorMainWnd1.TreatCfgPageMenuItem(e.Command.ID);
		}

		[Command.ExecuteHandler("打印.空表打印.工程建设其他费用概算表（表五）")]
		public void OnSys_Tab5WH(Command command,CommandEventArgs e)
		{
			garletorMainWnd1.TreatCfgPageMenuItem(e.Command.ID);
		}

		[Command.ExecuteHandler("打印.空表打印.引进工程其他费用概算表（表五）乙")]
		public void OnSys_Tab5BWH(Command command,CommandEventArgs e)
		{
			garletorMainWnd1.TreatCfgPageMenuItem(e.Command.ID);
		}

		[Command.ExecuteHandler("打印.空表打印.小型建筑工程表（表六）")]
		public void OnSys_tAB6WH(Command command,CommandEventArgs e)
		{
			garletorMainWnd1.TreatCfgPageMenuItem(e.Command.ID);
		}

		[Command.ExecuteHandler("打印.空表打印.工程费用概预算表（表二）")]
		public void OnSys_TabCX2WH(Command command,CommandEventArgs e)
		{
			garletorMainWnd1.TreatCfgPageMenuItem(e.Command.ID);
		}

		[Command.ExecuteHandler("打印.空表打印.工程量概算表（表三）")]
		public void OnSys_TabCX3AWH(Command command,CommandEventArgs e)
		{
			garletorMainWnd1.TreatCfgPageMenuItem(e.Command.ID);
		}

		[Command.ExecuteHandler("打印.空表打印.器材概预算表（表四）")]
		public void OnSys_TabCX4WH(Command command,CommandEventArgs e)
		{
			garletorMainWnd1.TreatCfgPageMenuItem(e.Command.ID);
		}

		[Command.ExecuteHandler("打印.空表打印.工程施工机械使用概预算表（表五）")]
		public void OnSys_TabCX5WH(Command command,CommandEventArgs e)
		{
			garletorMainWnd1.TreatCfgPageMenuItem(e.Command.ID);
		}

		[Command.UpdateHandler("打印.空表打印")]
		public void OnSys_Update(Command command,CommandEventArgs e)
		{
			// The blank-form printing parent is always enabled, whatever project state exists.
			e.Command.Enabled = true;
		}

		#endregion

		#region 网络配置菜单

		//登录

		[Command.UpdateHandler("网络功能.登录")]
		public void OnUI_File_Login(Command command,CommandEventArgs e)
		{
			// Login is offered only until m_bHasLogin is set; every network command below needs it
			// to be true.
			e.Command.Enabled = ! GlobalVariant.m_bHasLogin;
		}

		//上载

		[Command.ExecuteHandler("网络功能.上载文档")]
		public void OnFile_UploadDocument(Command command,CommandEventArgs e)
		{
			// UploadManager and DownloadManager get false for documents and true for the ration
			// library, plus the shared netUtil created at login.
			UploadManager manager = new UploadManager(false,netUtil);
			manager.ShowDialog(this);
		}

		[Command.UpdateHandler("网络功能.上载文档")]
		public void OnUI_File_UploadDocument(Command command,CommandEventArgs e)
		{
			e.Command.Enabled = GlobalVariant.m_bHasLogin;
		}

		[Command.ExecuteHandler("网络功能.下载文档")]
		public void OnFile_DownDocument(Command command,CommandEventArgs e)
		{
			DownloadManager manager = new DownloadManager(false,netUtil);
			manager.ShowDialog(this);
		}

		[Command.UpdateHandler("网络功能.下载文档")]
		public void OnUI_File_DownDocument(Command command,CommandEventArgs e)
		{
			e.Command.Enabled = GlobalVariant.m_bHasLogin;
		}

		[Command.ExecuteHandler("网络功能.上载定额库")]
		public void OnFile_UploadLib(Command command,CommandEventArgs e)
		{
			UploadManager manager = new UploadManager(true,netUtil);
			manager.ShowDialog(this);
		}

		[Command.UpdateHandler("网络功能.上载定额库")]
		public void OnUI_File_UploadLib(Command command,CommandEventArgs e)
		{
			e.Command.Enabled = GlobalVariant.m_bHasLogin;
		}

		[Command.ExecuteHandler("网络功能.下载定额库")]
		public void OnFile_DownLib(Command command,CommandEventArgs e)
		{
			DownloadManager manager = new DownloadManager(true,netUtil);
			manager.ShowDialog(this);
		}

		[Command.UpdateHandler("网络功能.下载定额库")]
		public void OnUI_File_DownLib(Command command,CommandEventArgs e)
		{
			e.Command.Enabled = GlobalVariant.m_bHasLogin;
		}

		[Command.UpdateHandler("网络功能.下载工程")]
		public void OnUI_File_DownProject(Command command,CommandEventArgs e)
		{
			e.Command.Enabled = GlobalVariant.m_bHasLogin;
		}
		[Command.ExecuteHandler("网络功能.下载工程")]
		public void OnFile_DownProject(Command command,CommandEventArgs e)
		{
			DownloadProject manager = new DownloadProject(netUtil);
			manager.ShowDialog(this);
		}

		[Command.UpdateHandler("网络功能.上载工程")]
		public void OnUI_File_UploadFile(Command command,CommandEventArgs e)
		{
			e.Command.Enabled = GlobalVariant.m_bHasLogin;
		}
		[Command.ExecuteHandler("网络功能.上载工程")]
		public void OnFile_UploadFile(Command command,CommandEventArgs e)
		{
			UploadProject manager = new UploadProject(netUtil);
			manager.ShowDialog(this);
		}

		[Command.ExecuteHandler("网络功能.权限设置")]
		public void OnFile_Authority(Command command,CommandEventArgs e)
		{
			AuthoritySetDlg dlg = new AuthoritySetDlg(netUtil);
			dlg.ShowDialog(this);
		}

		[Command.UpdateHandler("网络功能.权限设置")]
		public void OnUI_File_Authority(Command command,CommandEventArgs e)
		{
			e.Command.Enabled = GlobalVariant.m_bHasLogin;
		}

		[Command.ExecuteHandler("网络功能.系统项目管理")]
		public void OnFile_ProjectAuthority(Command command,CommandEventArgs e)
		{
			AuthoOfSys dlg = new AuthoOfSys(netUtil);
			dlg.ShowDialog(this);
		}

		[Command.UpdateHandler("网络功能.系统项目管理")]
		public void OnUI_File_ProjectAuthority(Command command,CommandEventArgs e)
		{
			e.Command.Enabled = GlobalVariant.m_bHasLogin;
		}

        #endregion

        #region MainWnd Event

        /// <summary>
        /// 主窗口TabIndex属性值改变的时候，变换菜单栏和工具栏
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		
		private void MainWnd_TabIndexChanged(object sender, GARLETORMainTabIndexChanged e)
		{
			// Any tab other than 0 shows the configuration menu and hides the toolbar.
			// SuspendLayout and ResumeLayout group the menu swap into a single layout pass.
			if(e.NewIndex != 0)
			{
				this.SuspendLayout();
				this.Menu = cfgMainMenu;
				this.ResumeLayout();
				toolBar_MainFrame.Visible = false;
			}
			else
			{
				//不知为什么加以下判断后问题得到了解决
				if(!this.panel1.Controls.Contains(this.toolBar_MainFrame))
				{
					this.SuspendLayout();
					ResetMenuItem(this.projectFilename);
					this.ResumeLayout(true);
					toolBar_MainFrame.Visible = true;
				}
			}
		}

        /// <summary>
        /// 动态更新状态栏的日期和时间
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer_Status_Tick(object sender, System.EventArgs e)
		{
			// The timer is paused while the panels update and restarted in finally. The date text
			// is rebuilt only when the day of month differs from m_nLastDay, while the time text
			// changes on every tick.
			DateTime now = DateTime.Now;
			int nNewDay = now.Day;
			try
			{
				this.timer_Status.Enabled = false;
				this.statusBar_TimePanel.Text = now.ToString("HH:mm:ss");
				if(nNewDay != this.m_nLastDay)
				{
					this.m_nLastDay = nNewDay;
					this.statusBar_DatePanel.Text = now.ToString("yyyy年MM月dd日,dddd");
				}
			}
			catch
			{
				// Fallback formatting without zero padding, so 09:05:07 appears as 9:5:7. The date
				// then uses GetDayOfWeek instead of the culture's weekday name.
				this.statusBar_TimePanel.Text = now.Hour + ":" + now.Minute + ":" + now.Second ;
				if(nNewDay != this.m_nLastDay)
				{
					this.m_nLastDay = nNewDay;
					this.statusBar_DatePanel.Text = string.Format("{0}年{1}月{2}日,{3}"
						,now.Year,now.Month,now.Day,GetDayOfWeek(now.DayOfWeek));
				}
			}
			finally
			{
				this.timer_Status.Enabled = true;
			}
		}

        /// <summary>
        /// 点击状态栏的公司名称时打开公司网站
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void label_CompanyName_Click(object sender, System.EventArgs e)
		{
			// Opens Utility.OEM.WebStartPage with the shell's default handler. Form1_Load detaches
			// this handler when no website is set.
			System.Diagnostics.Process.Start(Utility.OEM.WebStartPage);
		}
        /// <summary>
        /// 菜单栏右键弹出的总体控制信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void menuItem控制信息_Click(object sender, System.EventArgs e)
		{
			MenuItem menu = sender as MenuItem;
			// After AddContextMenuToToolBar rebuilds the list, Index counts the separator too:
			// 总体控制信息 is 0, the separator 1 and 表一 to 表五 are 2 to 6. For example 表三控制信息 passes 4 to
			// Exec控制信息Cmd.
			garletorMainWnd1.Exec控制信息Cmd(menu.Index);
		}

        /// <summary>
        /// 窗口重绘时的操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void 成捷迅概预算主窗口_Resize(object sender, System.EventArgs e)
		{
			// The ready panel uses Spring auto-size, so its width changes with the window. Copying
			// that width keeps the hosted progress bar filling the panel, while its height stays
			// the same.
			this.progbarPanel.Size = new 
				Size(statusBar_ReadyPanel.Width,this.progbarPanel.Height);
		}
        #endregion
	}
}
