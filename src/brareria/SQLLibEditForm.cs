/*
 * Main window for editing the shared libraries. On its first activation it logs in to the server
 * through NetwareVersionInterface and checks the upload right. It exits on failure; on success it
 * initializes global data and enables editing. Menu clicks strip every "(...)" group from their
 * caption, while toolbar clicks use the tooltip as it stands. Either way the resulting text goes
 * to cfgMainCtrl.DoCommand, so captions and tooltips double as command keys and must keep matching
 * what DoCommand expects. The constructor trims the menu for light clients, and Load expands the
 * command tree.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using NorvaNia;

namespace brareria
{
	/// <summary>
	/// This is the library-editing main window. Menu items and toolbar buttons route their text to
	/// cfgMainCtrl.DoCommand as a command name.
	/// </summary>
	public class SQLLibEditForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// The container owns tbImageList, so disposing it in Dispose also releases the toolbar
		/// images.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ImageList tbImageList;
		private System.Windows.Forms.MainMenu gysMenu;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.MenuItem menuItem6;
		private System.Windows.Forms.MenuItem menuItem21;
		private System.Windows.Forms.MenuItem menuItem26;
		private System.Windows.Forms.MenuItem menuItem27;
		private System.Windows.Forms.ToolBar toolBar1;
		private System.Windows.Forms.ToolBarButton tBEditRation;
		private System.Windows.Forms.ToolBarButton tBMaterialBank; 
		private System.Windows.Forms.ToolBarButton tBMachineBank;
		private System.Windows.Forms.ToolBarButton tBApplianceBank;
		private System.Windows.Forms.ToolBarButton tBEditFeeBank;
		private System.Windows.Forms.ToolBarButton tBImport;
		private System.Windows.Forms.ToolBarButton toolBarButtonSeprator2;
		private System.Windows.Forms.ToolBarButton tBPrintRation;
		private System.Windows.Forms.ToolBarButton tBPrintMaterial;
		private System.Windows.Forms.ToolBarButton tBPrintMachine;
		private System.Windows.Forms.ToolBarButton tBPrintAppliance;
		private System.Windows.Forms.ToolBarButton toolBarButtonSeprator3;
		private System.Windows.Forms.ToolBarButton tBQuit;
		private System.Windows.Forms.StatusBar statusBar1;
		private System.Windows.Forms.Panel panel1;
		/// <summary>
		/// The docked control fills panel1. It runs commands by name through DoCommand and owns
		/// cmdTreeView, which Load expands.
		/// </summary>
		private CfgMainCtrl cfgMainCtrl;
		private System.Windows.Forms.MenuItem menuItem7;
		private System.Windows.Forms.MenuItem menuItem8;
		private System.Windows.Forms.MenuItem menuItem9;
		private System.Windows.Forms.MenuItem menuItem15;
		private System.Windows.Forms.MenuItem menuItem16;
		/// <summary>
		/// This flag guards Login so that repeated Activated events do not call it again.
		/// </summary>
		private bool bLog = false;
		/// <summary>
		/// Set on the light-client branch of Login. Both this and mnp stay null until the first
		/// Activated event.
		/// </summary>
		private NetwareVersionInterface nv = null;
		/// <summary>
		/// Set on the full-edition branch of Login.
		/// </summary>
		private NetwareVersionInterface mnp = null;
		public SQLLibEditForm()
		{
			// This must run first, because the removals below need menuItem1 and its children to
			// exist already.
			InitializeComponent();

			// Light clients lose the template, print-control, unit, currency and import items.
			// Items 2 to 6 and the separator stay.
			if(!GlobalVariant.m_bTrueNetVersionProject)  //非完全版客户端时
			{
				// Removed items keep their Click handlers but are no longer reachable from the
				// menu. Their toolbar counterparts, such as tBImport, are left in place.
				this.menuItem1.MenuItems.Remove(this.menuItem7);	//删除工程模板
				this.menuItem1.MenuItems.Remove(this.menuItem8);	//删除打印控制编辑
				this.menuItem1.MenuItems.Remove(this.menuItem9);	//删除计量单位管理
				this.menuItem1.MenuItems.Remove(this.menuItem15);	//删除货币管理
				this.menuItem1.MenuItems.Remove(this.menuItem16);	//删除导入系统库
			}
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		//查找Menu
		private TreeNode FindCommandNode(TreeNode node1,string strCmd)
		{
			// This is a depth-first, pre-order search by exact node text. The given node itself is
			// never compared, and the first match wins.
			if(node1.Nodes.Count > 0)
			{
				//集合
				foreach(TreeNode n in node1.Nodes)
				{
					if(n.Text.Equals(strCmd))
					{
						return n;
					}
					else 
					{
						TreeNode h = FindCommandNode(n,strCmd);
						if(h != null)
							return h;
					}
				}

			}
			return null;
		}
		//去除MENU名称中括号及括号内的文字
		private string deleteExtraText(string strName)
		{
			// The while condition recomputes j on every pass, so each pass searches from the start
			// of the shortened string. Trace for "定额库维护(&R)": "(" is at 5, ")" is at 8, str1 is
			// the first 5 characters and str2 is empty, so the result is "定额库维护". The next pass
			// finds no "(" and stops.
			int j = 0;
			// Removes every "(...)" group, so "定额库维护(&R)" becomes "定额库维护", the same string as that
			// command's toolbar tooltip. A "(" at index 0 stops the loop and stays in place, and a
			// "(" with no ")" after it ends the loop with the rest kept.
			while((j = strName.IndexOf("(")) > 0)
			{
				int j2 = j;
				j = j+1;
				int j1 = strName.IndexOf(")",j);
				if(j1<=0)
					break;
				string str1 = strName.Substring(0,j2);
				string str2 = strName.Substring(j1+1);
				strName = str1+str2;
				j = j+1;
			}

			return strName;
		}
		//用户登录
		private void Login()
		{
			// The edition flag picks the login object, so only one of nv and mnp is ever created.
			// The status bar below reads the one chosen by the same flag.
			if(!GlobalVariant.m_bTrueNetVersionProject)  //非完全版客户端时
			{
				nv = new NetwareVersionInterface();
				// A false result ends the application before any permission check or global setup.
				if(!nv.LoginServer())
				{
					//login失败，就退出
					Application.Exit();
					// Each failure path returns at once, so the later setup and bCanEditLib are
					// never reached without a login that has admin rights.
					return;
				}
				// Passing the login is not enough. Editing also needs IsCanuploadSysRation,
				// otherwise the user sees an error and the application exits.
				if(!nv.IsCanuploadSysRation)
				{
					brareria.ResExt.GARLETORMessage.ErrorMsg("登录人不具有系统管理权限，不能编辑系统库");
					Application.Exit();
					NorvaNia.Tool.ExitSystem();
					return;
				}
			}
			else
			{
				
				mnp =new NetwareVersionInterface();
				if(!mnp.LoginServer())
				{
					Application.Exit();
					return;
				}
				if(!mnp.IsCanuploadSysRation)
				{
					brareria.ResExt.GARLETORMessage.ErrorMsg("登录人不具有系统管理权限，不能编辑系统库");
					Application.Exit();
					NorvaNia.Tool.ExitSystem();
					return;
				}
			}

			// Execution reaches this point only after the chosen login object has passed both
			// checks.
			Tool.InitialRationInfo();    //全局变量初始化

			// This is set only after both the login and the permission check have passed.
			brareria.ResExt.ReadOnlyFormAndControls.bCanEditLib = true;
			if(!GlobalVariant.m_bTrueNetVersionProject)  //非完全版客户端时
				this.statusBar1.Text = "登录： " + nv.UserName;
			else
				this.statusBar1.Text = "登录： " + mnp.UserName;
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SQLLibEditForm));
			this.tbImageList = new System.Windows.Forms.ImageList(this.components);
			this.gysMenu = new System.Windows.Forms.MainMenu();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.menuItem6 = new System.Windows.Forms.MenuItem();
			this.menuItem21 = new System.Windows.Forms.MenuItem();
			this.menuItem7 = new System.Windows.Forms.MenuItem();
			this.menuItem8 = new System.Windows.Forms.MenuItem();
			this.menuItem9 = new System.Windows.Forms.MenuItem();
			this.menuItem15 = new System.Windows.Forms.MenuItem();
			this.menuItem16 = new System.Windows.Forms.MenuItem();
			this.menuItem26 = new System.Windows.Forms.MenuItem();
			this.menuItem27 = new System.Windows.Forms.MenuItem();
			this.toolBar1 = new System.Windows.Forms.ToolBar();
			this.tBEditRation = new System.Windows.Forms.ToolBarButton();
			this.tBMaterialBank = new System.Windows.Forms.ToolBarButton();
			this.tBMachineBank = new System.Windows.Forms.ToolBarButton();
			this.tBApplianceBank = new System.Windows.Forms.ToolBarButton();
			this.tBEditFeeBank = new System.Windows.Forms.ToolBarButton();
			this.tBImport = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonSeprator2 = new System.Windows.Forms.ToolBarButton();
			this.tBPrintRation = new System.Windows.Forms.ToolBarButton();
			this.tBPrintMaterial = new System.Windows.Forms.ToolBarButton();
			this.tBPrintMachine = new System.Windows.Forms.ToolBarButton();
			this.tBPrintAppliance = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonSeprator3 = new System.Windows.Forms.ToolBarButton();
			this.tBQuit = new System.Windows.Forms.ToolBarButton();
			this.statusBar1 = new System.Windows.Forms.StatusBar();
			this.panel1 = new System.Windows.Forms.Panel();
			this.cfgMainCtrl = new CfgMainCtrl();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// tbImageList
			// 
			this.tbImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.tbImageList.ImageSize = new System.Drawing.Size(16, 16);
			this.tbImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("tbImageList.ImageStream")));
			this.tbImageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// gysMenu
			// 
			this.gysMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					this.menuItem1,
																					this.menuItem26});
			this.menuItem1.Index = 0;
			this.menuItem1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menuItem2,
																					  this.menuItem3,
																					  this.menuItem4,
																					  this.menuItem5,
																					  this.menuItem6,
																					  this.menuItem21,
																					  this.menuItem7,
																					  this.menuItem8,
																					  this.menuItem9,
																					  this.menuItem15,
																					  this.menuItem16});
			this.menuItem1.Text = "系统维护(&W)";
			// 
			// menuItem2
			// 
			this.menuItem2.Index = 0;
			this.menuItem2.Text = "定额库维护(&R)";
			this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
			// 
			// menuItem3
			// 
			this.menuItem3.Index = 1;
			this.menuItem3.Text = "材料库编辑(&M)";
			this.menuItem3.Click += new System.EventHandler(this.menuItem3_Click);
			// 
			// menuItem4
			// 
			this.menuItem4.Index = 2;
			this.menuItem4.Text = "机械库编辑(&C)";
			this.menuItem4.Click += new System.EventHandler(this.menuItem4_Click);
			// 
			// menuItem5
			// 
			this.menuItem5.Index = 3;
			this.menuItem5.Text = "设备库编辑(&A)";
			this.menuItem5.Click += new System.EventHandler(this.menuItem5_Click);
			// 
			// menuItem6
			// 
			this.menuItem6.Index = 4;
			this.menuItem6.Text = "工程费率库(&F)";
			this.menuItem6.Click += new System.EventHandler(this.menuItem6_Click);
			// 
			// menuItem21
			// 
			this.menuItem21.Index = 5;
			this.menuItem21.Text = "-";
			// 
			// menuItem7
			// 
			this.menuItem7.Index = 6;
			this.menuItem7.Text = "工程模板(&B)";
			this.menuItem7.Click += new System.EventHandler(this.menuItem7_Click);
			// 
			// menuItem8
			// 
			this.menuItem8.Index = 7;
			this.menuItem8.Text = "打印控制编辑(&P)";
			this.menuItem8.Click += new System.EventHandler(this.menuItem8_Click);
			// 
			// menuItem9
			// 
			this.menuItem9.Index = 8;
			this.menuItem9.Text = "计量单位管理(&U)";
			this.menuItem9.Click += new System.EventHandler(this.menuItem9_Click);
			// 
			// menuItem15
			// 
			this.menuItem15.Index = 9;
			this.menuItem15.Text = "货币管理(&N)";
			this.menuItem15.Click += new System.EventHandler(this.menuItem15_Click);
			// 
			// menuItem16
			// 
			this.menuItem16.Index = 10;
			this.menuItem16.Text = "导入系统库(&L)";
			this.menuItem16.Click += new System.EventHandler(this.menuItem16_Click);
			// 
			// menuItem26
			// 
			this.menuItem26.Index = 1;
			this.menuItem26.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					   this.menuItem27});
			this.menuItem26.Text = "帮助(&H)";
			this.menuItem26.Visible = false;
			// 
			// menuItem27
			// 
			this.menuItem27.Index = 0;
			this.menuItem27.Text = "关于(&A)";
			this.menuItem27.Click += new System.EventHandler(this.menuItem27_Click);
			// 
			// toolBar1
			// 
			this.toolBar1.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																						this.tBEditRation,
																						this.tBMaterialBank,
																						this.tBMachineBank,
																						this.tBApplianceBank,
																						this.tBEditFeeBank,
																						this.tBImport,
																						this.toolBarButtonSeprator2,
																						this.tBPrintRation,
																						this.tBPrintMaterial,
																						this.tBPrintMachine,
																						this.tBPrintAppliance,
																						this.toolBarButtonSeprator3,
																						this.tBQuit});
			this.toolBar1.ButtonSize = new System.Drawing.Size(30, 24);
			this.toolBar1.DropDownArrows = true;
			this.toolBar1.ImageList = this.tbImageList;
			this.toolBar1.Name = "toolBar1";
			this.toolBar1.ShowToolTips = true;
			this.toolBar1.Size = new System.Drawing.Size(770, 27);
			this.toolBar1.TabIndex = 6;
			this.toolBar1.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar1_ButtonClick);
			// 
			// tBEditRation
			// 
			this.tBEditRation.ImageIndex = 2;
			this.tBEditRation.ToolTipText = "定额库维护";
			// 
			// tBMaterialBank
			// 
			this.tBMaterialBank.ImageIndex = 3;
			this.tBMaterialBank.ToolTipText = "材料库编辑";
			// 
			// tBMachineBank
			// 
			this.tBMachineBank.ImageIndex = 4;
			this.tBMachineBank.ToolTipText = "机械库编辑";
			// 
			// tBApplianceBank
			// 
			this.tBApplianceBank.ImageIndex = 5;
			this.tBApplianceBank.ToolTipText = "设备库编辑";
			// 
			// tBEditFeeBank
			// 
			this.tBEditFeeBank.ImageIndex = 6;
			this.tBEditFeeBank.ToolTipText = "工程费率库";
			// 
			// tBImport
			// 
			this.tBImport.ImageIndex = 7;
			this.tBImport.ToolTipText = "导入系统库";
			// 
			// toolBarButtonSeprator2
			// 
			this.toolBarButtonSeprator2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tBPrintRation
			// 
			this.tBPrintRation.ImageIndex = 8;
			this.tBPrintRation.ToolTipText = "手册打印";
			// 
			// tBPrintMaterial
			// 
			this.tBPrintMaterial.ImageIndex = 9;
			this.tBPrintMaterial.ToolTipText = "材料表打印";
			// 
			// tBPrintMachine
			// 
			this.tBPrintMachine.ImageIndex = 10;
			this.tBPrintMachine.ToolTipText = "机械表打印";
			// 
			// tBPrintAppliance
			// 
			this.tBPrintAppliance.ImageIndex = 11;
			this.tBPrintAppliance.ToolTipText = "设备表打印";
			// 
			// toolBarButtonSeprator3
			// 
			this.toolBarButtonSeprator3.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tBQuit
			// 
			this.tBQuit.ImageIndex = 12;
			this.tBQuit.ToolTipText = "退出程序";
			// 
			// statusBar1
			// 
			this.statusBar1.Location = new System.Drawing.Point(0, 555);
			this.statusBar1.Name = "statusBar1";
			this.statusBar1.Size = new System.Drawing.Size(770, 22);
			this.statusBar1.TabIndex = 7;
			this.statusBar1.Text = "statusBar1";
			// 
			// panel1
			// 
			this.panel1.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.panel1.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.cfgMainCtrl});
			this.panel1.Location = new System.Drawing.Point(4, 32);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(760, 522);
			this.panel1.TabIndex = 9;
			// 
			// cfgMainCtrl
			// 
			this.cfgMainCtrl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cfgMainCtrl.Name = "cfgMainCtrl";
			this.cfgMainCtrl.Size = new System.Drawing.Size(760, 522);
			this.cfgMainCtrl.TabIndex = 0;
			// 
			// SQLLibEditForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(770, 577);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.panel1,
																		  this.statusBar1,
																		  this.toolBar1});
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Menu = this.gysMenu;
			this.Name = "SQLLibEditForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "网络版库编辑";
			this.Load += new System.EventHandler(this.SQLLibEditForm_Load);
			this.Activated += new System.EventHandler(this.SQLLibEditForm_Activated);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Load fires before the first Activated event, so the tree is already expanded when Login
		/// runs.
		/// </summary>
		private void SQLLibEditForm_Load(object sender, System.EventArgs e)
		{
			
			
				// Expands every node in the command tree.
				foreach(TreeNode n in cfgMainCtrl.cmdTreeView.Nodes)
					n.ExpandAll();	//集合
			
		
		}
		
		private void menuItem2_Click(object sender, System.EventArgs e)
		{
			// The cast assumes this handler is attached only to a MenuItem Click event. Each menu
			// handler here has the same two steps.
			MenuItem m1 = (MenuItem)sender;
			// "定额库维护(&R)" becomes "定额库维护", the same text as tBEditRation's tooltip, so the menu
			// item and the button reach the same command.
			cfgMainCtrl.DoCommand(deleteExtraText(m1.Text));
		}

		private void menuItem3_Click(object sender, System.EventArgs e)
		{
			MenuItem m1 = (MenuItem)sender;
			// "材料库编辑(&M)" becomes "材料库编辑", matching tBMaterialBank's tooltip.
			cfgMainCtrl.DoCommand(deleteExtraText(m1.Text));
		}

		private void menuItem4_Click(object sender, System.EventArgs e)
		{
			MenuItem m1 = (MenuItem)sender;
			// "机械库编辑(&C)" becomes "机械库编辑", matching tBMachineBank's tooltip.
			cfgMainCtrl.DoCommand(deleteExtraText(m1.Text));
		}

		private void menuItem5_Click(object sender, System.EventArgs e)
		{
			MenuItem m1 = (MenuItem)sender;
			cfgMainCtrl.DoCommand(deleteExtraText(m1.Text));
		}

		private void menuItem6_Click(object sender, System.EventArgs e)
		{
			MenuItem m1 = (MenuItem)sender;
			// "工程费率库(&F)" becomes "工程费率库", matching tBEditFeeBank's tooltip.
			cfgMainCtrl.DoCommand(deleteExtraText(m1.Text));
		}

		private void menuItem11_Click(object sender, System.EventArgs e)
		{
			MenuItem m1 = (MenuItem)sender;
			cfgMainCtrl.DoCommand(deleteExtraText(m1.Text));
		}

		private void menuItem12_Click(object sender, System.EventArgs e)
		{
			MenuItem m1 = (MenuItem)sender;
			cfgMainCtrl.DoCommand(deleteExtraText(m1.Text));
		}

		private void menuItem13_Click(object sender, System.EventArgs e)
		{
			MenuItem m1 = (MenuItem)sender;
			cfgMainCtrl.DoCommand(deleteExtraText(m1.Text));
		}

		private void menuItem14_Click(object sender, System.EventArgs e)
		{
			MenuItem m1 = (MenuItem)sender;
			cfgMainCtrl.DoCommand(deleteExtraText(m1.Text));
		}

		/// <summary>
		/// menuItem27 sits under menuItem26, which is created with Visible set to false, so its
		/// command text would be "关于".
		/// </summary>
		private void menuItem27_Click(object sender, System.EventArgs e)
		{
			MenuItem m1 = (MenuItem)sender;
			cfgMainCtrl.DoCommand(deleteExtraText(m1.Text));
		}

		private void toolBar1_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			// Tooltips carry no "(...)" suffix, so no stripping is done before dispatch.
			ToolBarButton m1 = e.Button;
			string name = m1.ToolTipText;
			// This literal must equal tBQuit's tooltip, otherwise quitting is sent to DoCommand as
			// a command name. Every other tooltip is passed through unchanged as the command name.
			if(name == "退出程序")
				Application.Exit();
			else
				cfgMainCtrl.DoCommand(name);
		}

		/// <summary>
		/// The form is shown before this runs, so the login happens over a visible window.
		/// </summary>
		private void SQLLibEditForm_Activated(object sender, System.EventArgs e)
		{
			if(!bLog)
			{
				// The flag is set before Login runs because Activated fires again whenever the
				// form regains focus, for example after the error box closes. Login therefore runs
				// at most once.
				bLog = true;
				Login();
			}
		}

		/// <summary>
		/// The constructor removes menuItem7 for light clients, so this handler is reachable from
		/// the menu only in the full edition. The same holds for the handlers of menuItem8, 9, 15
		/// and 16.
		/// </summary>
		private void menuItem7_Click(object sender, System.EventArgs e)
		{
			MenuItem m1 = (MenuItem)sender;
			cfgMainCtrl.DoCommand(deleteExtraText(m1.Text));
		}

		private void menuItem8_Click(object sender, System.EventArgs e)
		{
			MenuItem m1 = (MenuItem)sender;
			cfgMainCtrl.DoCommand(deleteExtraText(m1.Text));
		}

		private void menuItem9_Click(object sender, System.EventArgs e)
		{
			MenuItem m1 = (MenuItem)sender;
			cfgMainCtrl.DoCommand(deleteExtraText(m1.Text));
		}

		private void menuItem15_Click(object sender, System.EventArgs e)
		{
			MenuItem m1 = (MenuItem)sender;
			cfgMainCtrl.DoCommand(deleteExtraText(m1.Text));
		}

		/// <summary>
		/// "导入系统库(&amp;L)" becomes "导入系统库", matching tBImport's tooltip. That button stays on the
		/// toolbar in both editions, so light clients can still send this command through the
		/// toolbar.
		/// </summary>
		private void menuItem16_Click(object sender, System.EventArgs e)
		{
			MenuItem m1 = (MenuItem)sender;
			cfgMainCtrl.DoCommand(deleteExtraText(m1.Text));
		}

}	
}
