/*
 * Hosts the material tables as tab pages, one panel per page, and forwards saving, row adding,
 * edit checks and read-only state to the selected page. Construction removes pages whose table ID
 * the database lists for the current single-item project, prepares the rest, reloads the shared
 * default material source table, then initializes the main page. SelectionChanging offers to save
 * a modified page and may flag a cancel, which SelectionChanged carries out by restoring the old
 * index.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using TabPage = LANBERIO.TabPage;
using TabControl = LANBERIO.TabControl;

namespace brareria
{
	public class Panel_Tab4MaterialInfo : panelBaseControl
	{
		private TabControl tabControl_Main;
		private TabPage tabPage_ZMaterial;
		private TabPage tabPage_LibMaterial;
        private TabPage tabPage_OldMaterial;
        private Panel_Tab4MaterialLib panel_Tab4MaterialLib1;
		private brareria.ZennoTo.Panel_Tab4MaterialOld panel_Tab4MaterialOld1;
		public Panel_Tab4ZCInfo panel_Tab4ZCInfo1;
		/// <summary>
		/// Last accepted page index, used to restore the selection on cancel and to tell a real
		/// page change from a repeated one.
		/// </summary>
		private int m_nOldSelIndex;
		private TabPage tabPage_JGMaterial;
		private TabPage tabPage_ZCMaterial;
		private brareria.ZennoTo.Panel_Tab4MaterialJG panel_Tab4MaterialJG1;
		private brareria.ZennoTo.Panel_Tab4MaterialZC panel_Tab4MaterialZC1;
		private bool m_bNeedCancel = false;
		private System.ComponentModel.Container components = null;

		public Panel_Tab4MaterialInfo()
		{
			// 该调用是 Windows.Forms 窗体设计器所必需的。
			InitializeComponent();
			m_nOldSelIndex = 0;
			this.tabControl_Main.Appearance = TabControl.VisualAppearance.MultiDocument;
			this.tabControl_Main.ShowClose = false;
			this.tabControl_Main.ShowArrows = false;

            //装入材料表title
            //首先获得已经存在于数据库中的材料表ID
            DataTable dt = new DataTable("PAGE");
            // Each table ID returned here removes the tab whose panel has the same m_nPrintID.
            new OleDbDataAdapter("Select 表格ID From 概预算表格编号 Where 修改标志<>" + GlobalVariant.GetBoolString(false) + " And 是否打印=" + GlobalVariant.GetBoolString(false) + " And 单项工程ID = " + GlobalVariant.m_nCurrentSPID, NorvaNia.Tool.ConnectionProject).Fill(dt);
            foreach (DataRow dr in dt.Rows)
            {
                int nPrintID = Convert.ToInt32(dr["表格ID"]);
                // The main material page is never a candidate for removal.
                foreach (TabPage page in this.tabControl_Main.TabPages)
                {
                    //首先去掉本页，主要用于初始定义的材料表
                    if (page != tabPage_ZMaterial)
                    {
                        brareria.ZennoTo.Panel_Tab4AllMaterialBase panel = page.Controls[0] as brareria.ZennoTo.Panel_Tab4AllMaterialBase;
                        if (nPrintID == panel.m_nPrintID)
                        {//找到对应
                            this.tabControl_Main.TabPages.Remove(page);
                            this.panel_Tab4ZCInfo1.RemoveField(panel.m_treetype);
                            page.Dispose();
                            // Leaving right after Remove stops the loop from enumerating a
                            // collection that has just changed.
                            break;
                        }
                    }
                }
            }
            //恢复定额进入主要材料表的方式
            foreach (TabPage page in this.tabControl_Main.TabPages)
            {
                // Every remaining page, the main one included, gets PreInitial before any panel's
                // Initial runs.
                brareria.ZennoTo.Panel_Tab4AllMaterialBase panel = page.Controls[0] as brareria.ZennoTo.Panel_Tab4AllMaterialBase;
                panel.PreInitial();
            }
            if (this.tabControl_Main.TabPages.Count == 1)
                this.panel_Tab4ZCInfo1.Remove实际总数量();
            //缺省材料来源表  
            if (brareria.ZennoTo.Panel_Tab4AllMaterialBase.m_dtDefaultMaterialSource != null)
            {
                // This table is static and shared by all material panels, so the old instance is
                // cleared and disposed before a fresh one is filled.
                brareria.ZennoTo.Panel_Tab4AllMaterialBase.m_dtDefaultMaterialSource.Clear();
                brareria.ZennoTo.Panel_Tab4AllMaterialBase.m_dtDefaultMaterialSource.Dispose();
            }
            brareria.ZennoTo.Panel_Tab4AllMaterialBase.m_dtDefaultMaterialSource = new DataTable();
			NorvaNia.Tool.GetProjectDataAdapter("Select * From 定额材料缺省来源表 Where 单项工程ID=" +
				GlobalVariant.m_nCurrentSPID).Fill(brareria.ZennoTo.Panel_Tab4AllMaterialBase.m_dtDefaultMaterialSource);

			// SelectionChanged calls Initial only when the index differs from m_nOldSelIndex,
			// which starts at 0, so the first page is initialized here.
			this.panel_Tab4ZCInfo1.Initial();

			Utility.CurrentHelp = "5-4-1";		
		}

		/// <summary>
		/// During a cancelled switch this is the index being restored, not the one clicked.
		/// </summary>
		public int SelTabIndex
		{
			get
			{
				return m_nOldSelIndex;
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

		#region 组件设计器生成的代码
		/// <summary> 
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Panel_Tab4MaterialInfo));
            this.tabControl_Main = new TabControl();
            this.tabPage_ZMaterial = new TabPage();
            this.panel_Tab4ZCInfo1 = new brareria.Panel_Tab4ZCInfo();
            this.tabPage_LibMaterial = new TabPage();
            this.panel_Tab4MaterialLib1 = new brareria.Panel_Tab4MaterialLib();
            this.tabPage_OldMaterial = new TabPage();
            this.panel_Tab4MaterialOld1 = new brareria.ZennoTo.Panel_Tab4MaterialOld();
            this.tabPage_JGMaterial = new TabPage();
            this.tabPage_ZCMaterial = new TabPage();
            this.panel_Tab4MaterialJG1 = new brareria.ZennoTo.Panel_Tab4MaterialJG();
            this.panel_Tab4MaterialZC1 = new brareria.ZennoTo.Panel_Tab4MaterialZC();
            this.tabPage_ZMaterial.SuspendLayout();
            this.tabPage_LibMaterial.SuspendLayout();
            this.tabPage_OldMaterial.SuspendLayout();
            this.tabPage_JGMaterial.SuspendLayout();
            this.tabPage_ZCMaterial.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl_Main
            // 
            this.tabControl_Main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl_Main.HideTabsMode = TabControl.HideTabsModes.ShowAlways;
            this.tabControl_Main.MouseLeaveTimeout = 400;
            this.tabControl_Main.Name = "tabControl_Main";
            this.tabControl_Main.SelectedIndex = 0;
            this.tabControl_Main.SelectedTab = this.tabPage_ZMaterial;
            this.tabControl_Main.Size = new System.Drawing.Size(640, 376);
            this.tabControl_Main.TabIndex = 0;
            this.tabControl_Main.TabPages.AddRange(new TabPage[] {
            this.tabPage_ZMaterial,
            this.tabPage_LibMaterial,
            this.tabPage_OldMaterial,
            this.tabPage_JGMaterial,
            this.tabPage_ZCMaterial});
            this.tabControl_Main.SizeChanged += new System.EventHandler(this.tabControl_Main_SizeChanged);
            this.tabControl_Main.SelectionChanging += new System.EventHandler(this.tabControl_Main_SelectionChanging);
            this.tabControl_Main.SelectionChanged += new System.EventHandler(this.tabControl_Main_SelectionChanged);
            // 
            // tabPage_ZMaterial
            // 
            this.tabPage_ZMaterial.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.panel_Tab4ZCInfo1});
            this.tabPage_ZMaterial.Icon = ((System.Drawing.Icon)(resources.GetObject("tabPage_ZMaterial.Icon")));
            this.tabPage_ZMaterial.Index = 0;
            this.tabPage_ZMaterial.Name = "tabPage_ZMaterial";
            this.tabPage_ZMaterial.Size = new System.Drawing.Size(640, 351);
            this.tabPage_ZMaterial.TabIndex = 0;
            this.tabPage_ZMaterial.Title = "主要材料表";
            // 
            // panel_Tab4ZCInfo1
            // 
            this.panel_Tab4ZCInfo1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_Tab4ZCInfo1.IsModified = false;
            this.panel_Tab4ZCInfo1.Name = "panel_Tab4ZCInfo1";
            this.panel_Tab4ZCInfo1.Size = new System.Drawing.Size(640, 351);
            this.panel_Tab4ZCInfo1.TabIndex = 0;
            // 
            // tabPage_LibMaterial
            // 
            this.tabPage_LibMaterial.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.panel_Tab4MaterialLib1});
            this.tabPage_LibMaterial.Icon = ((System.Drawing.Icon)(resources.GetObject("tabPage_LibMaterial.Icon")));
            this.tabPage_LibMaterial.Index = 1;
            this.tabPage_LibMaterial.Name = "tabPage_LibMaterial";
            this.tabPage_LibMaterial.Selected = false;
            this.tabPage_LibMaterial.Size = new System.Drawing.Size(640, 351);
            this.tabPage_LibMaterial.TabIndex = 1;
            this.tabPage_LibMaterial.Title = "利库材料表";
            // 
            // panel_Tab4MaterialLib1
            // 
            this.panel_Tab4MaterialLib1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_Tab4MaterialLib1.IsModified = false;
            this.panel_Tab4MaterialLib1.Name = "panel_Tab4MaterialLib1";
            this.panel_Tab4MaterialLib1.Size = new System.Drawing.Size(640, 351);
            this.panel_Tab4MaterialLib1.TabIndex = 0;
            // 
            // tabPage_OldMaterial
            // 
            this.tabPage_OldMaterial.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.panel_Tab4MaterialOld1});
            this.tabPage_OldMaterial.Icon = ((System.Drawing.Icon)(resources.GetObject("tabPage_OldMaterial.Icon")));
            this.tabPage_OldMaterial.Index = 2;
            this.tabPage_OldMaterial.Name = "tabPage_OldMaterial";
            this.tabPage_OldMaterial.Selected = false;
            this.tabPage_OldMaterial.Size = new System.Drawing.Size(640, 351);
            this.tabPage_OldMaterial.TabIndex = 2;
            this.tabPage_OldMaterial.Title = "利旧材料表";
            // 
            // panel_Tab4MaterialOld1
            // 
            this.panel_Tab4MaterialOld1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_Tab4MaterialOld1.IsModified = false;
            this.panel_Tab4MaterialOld1.Name = "panel_Tab4MaterialOld1";
            this.panel_Tab4MaterialOld1.Size = new System.Drawing.Size(640, 351);
            this.panel_Tab4MaterialOld1.TabIndex = 0;
            // 
            // tabPage_JGMaterial
            // 
            this.tabPage_JGMaterial.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.panel_Tab4MaterialJG1});
            this.tabPage_JGMaterial.Icon = ((System.Drawing.Icon)(resources.GetObject("tabPage_JGMaterial.Icon")));
            this.tabPage_JGMaterial.Index = 3;
            this.tabPage_JGMaterial.Name = "tabPage_JGMaterial";
            this.tabPage_JGMaterial.Selected = false;
            this.tabPage_JGMaterial.Size = new System.Drawing.Size(640, 351);
            this.tabPage_JGMaterial.TabIndex = 3;
            this.tabPage_JGMaterial.Title = "局供材料表";
            // 
            // tabPage_ZCMaterial
            // 
            this.tabPage_ZCMaterial.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.panel_Tab4MaterialZC1});
            this.tabPage_ZCMaterial.Icon = ((System.Drawing.Icon)(resources.GetObject("tabPage_ZCMaterial.Icon")));
            this.tabPage_ZCMaterial.Index = 4;
            this.tabPage_ZCMaterial.Name = "tabPage_ZCMaterial";
            this.tabPage_ZCMaterial.Selected = false;
            this.tabPage_ZCMaterial.Size = new System.Drawing.Size(640, 351);
            this.tabPage_ZCMaterial.TabIndex = 4;
            this.tabPage_ZCMaterial.Title = "自筹材料表";
            // 
            // panel_Tab4MaterialJG1
            // 
            this.panel_Tab4MaterialJG1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_Tab4MaterialJG1.IsModified = false;
            this.panel_Tab4MaterialJG1.Name = "panel_Tab4MaterialJG1";
            this.panel_Tab4MaterialJG1.Size = new System.Drawing.Size(640, 351);
            this.panel_Tab4MaterialJG1.TabIndex = 0;
            // 
            // panel_Tab4MaterialZC1
            // 
            this.panel_Tab4MaterialZC1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_Tab4MaterialZC1.IsModified = false;
            this.panel_Tab4MaterialZC1.Name = "panel_Tab4MaterialZC1";
            this.panel_Tab4MaterialZC1.Size = new System.Drawing.Size(640, 351);
            this.panel_Tab4MaterialZC1.TabIndex = 0;
            // 
            // Panel_Tab4MaterialInfo
            // 
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.tabControl_Main});
            this.Name = "Panel_Tab4MaterialInfo";
            this.Size = new System.Drawing.Size(640, 376);
            this.Load += new System.EventHandler(this.Panel_Tab4MaterialInfo_Load);
            this.tabPage_ZMaterial.ResumeLayout(false);
            this.tabPage_LibMaterial.ResumeLayout(false);
            this.tabPage_OldMaterial.ResumeLayout(false);
            this.tabPage_JGMaterial.ResumeLayout(false);
            this.tabPage_ZCMaterial.ResumeLayout(false);
            this.ResumeLayout(false);

		}

        #endregion

        private void tabControl_Main_SelectionChanged(object sender, System.EventArgs e)
		{
			// Carries out a cancel flagged in SelectionChanging by moving the selection back.
			if(m_bNeedCancel)
			{
				try
				{
					// Both handlers are detached so setting SelectedIndex does not re-run the
					// prompt or Initial; finally reattaches them even if the assignment throws.
					tabControl_Main.SelectionChanging -= new EventHandler(this.tabControl_Main_SelectionChanging);
					tabControl_Main.SelectionChanged -= new EventHandler(this.tabControl_Main_SelectionChanged);
					tabControl_Main.SelectedIndex = m_nOldSelIndex;
				}
				catch(Exception)
				{
				}
				finally
				{
					this.tabControl_Main.SelectionChanging += new EventHandler(this.tabControl_Main_SelectionChanging);
					this.tabControl_Main.SelectionChanged += new EventHandler(this.tabControl_Main_SelectionChanged);
				}
				// Redraw, stopped when the cancel was chosen, is restored and the tab control
				// repainted; m_nOldSelIndex stays on the restored page.
				User32.SetRedraw(tabControl_Main,true);
				tabControl_Main.Invalidate();
				tabControl_Main.Refresh();
				return;
			}

			// For example moving from 0 to 2 initializes the third page's panel and stores 2.
			if(m_nOldSelIndex!=tabControl_Main.SelectedIndex)
			{
				brareria.ZennoTo.Panel_Tab4AllMaterialBase panel = tabControl_Main.SelectedTab.Controls[0] as brareria.ZennoTo.Panel_Tab4AllMaterialBase;
				panel.Initial();
			}
			m_nOldSelIndex = tabControl_Main.SelectedIndex;
		}

		private void tabControl_Main_SelectionChanging(object sender, System.EventArgs e)
		{
			// Cleared first so a cancel from an earlier switch does not carry over.
			m_bNeedCancel = false;
			int nSel = tabControl_Main.SelectedIndex;
			//首先获得原界面
			if(tabControl_Main.SelectedTab.Controls.Count>0)
			{//已经装载SectionPanel
				panelBaseControl p = tabControl_Main.TabPages[nSel].Controls[0] as panelBaseControl;
				// Yes saves the page being left, No lets the switch go on unsaved, and Cancel
				// flags an undo and stops redraw so the brief change is not shown.
				if(p.IsModified)//检查原界面是否有数据修改
				{
					DialogResult result = MessageBox.Show(this,"数据改变!是否保存?",GlobalVariant.TitleString,MessageBoxButtons.YesNoCancel,MessageBoxIcon.Question);
					if(result == DialogResult.Yes)
					{//保存
						p.SaveData();
					}
					else if(result == DialogResult.Cancel)
					{//取消
						m_bNeedCancel = true;
						User32.SetRedraw(tabControl_Main,false);
						return;
					}
				}
				m_bNeedCancel = false;
			}
		}

		public override bool AddDataToTable(DataRow row)
		{
			// An index outside the page range, such as -1, falls back to the base; a page whose
			// first control is not a panelBaseControl returns false.
			if(tabControl_Main.SelectedIndex<0 ||
				tabControl_Main.SelectedIndex>=tabControl_Main.TabPages.Count)
				return base.AddDataToTable(row);
			panelBaseControl p = tabControl_Main.SelectedTab.Controls[0] as panelBaseControl;
			if(p==null)
				return false;
			return p.AddDataToTable(row);
		}

		public override bool SaveData()
		{
			// Only the selected page is saved.
			panelBaseControl p = tabControl_Main.SelectedTab.Controls[0] as panelBaseControl;
			return p.SaveData();
		}

		private void tabControl_Main_SizeChanged(object sender, System.EventArgs e)
		{
		}

		private void Panel_Tab4MaterialInfo_Load(object sender, System.EventArgs e)
		{
		}

		public override void CheckEdit ()
		{
			int nSel = tabControl_Main.SelectedIndex;
			//首先获得原界面
			if(tabControl_Main.SelectedTab.Controls.Count>0)
			{//已经装载SectionPanel
				panelBaseControl p = tabControl_Main.TabPages[nSel].Controls[0] as panelBaseControl;
				// A page with no controls leaves bModified as it was.
				bModified = p.IsModified;
			}
		}

		public ArrayList GetTab4MaterialBaseCtrls()
		{
			ArrayList arr = new ArrayList();
			brareria.ZennoTo.Panel_Tab4AllMaterialBase p;
			// Pages whose first control is not a material panel are skipped; order follows the
			// tabs.
			foreach(TabPage page in tabControl_Main.TabPages)
			{
				p = page.Controls[0] as brareria.ZennoTo.Panel_Tab4AllMaterialBase;
				if(p!=null)
					arr.Add(p);
			}
			return arr;
		}
		public override void ResetButtonState()
		{
			brareria.ZennoTo.Panel_Tab4AllMaterialBase p = tabControl_Main.SelectedTab.Controls[0] as brareria.ZennoTo.Panel_Tab4AllMaterialBase;
			p.SetReadOnly();
		}
	}
}
