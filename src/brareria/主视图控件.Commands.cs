/*
 * Handles the commands and input events of the main view: the bottom-right grid, the main tabs,
 * the left tree and the buttons that open dialogs. Pressing Enter or double-clicking a grid row
 * sends the current DataRow, by way of AddTableRowData, to the panel shown in the upper-right
 * area, but only for the tree item types each handler lists. The dialog commands all reuse the
 * single baseDialogContainer: each one clears its pages, adds a new DialogContainer page, sets Tag
 * to the item type and enable state of the Apply button, and then shows it modally. Switching
 * between the main tabs saves and restores GlobalVariant.m_nCurrentSPID through m_nTempSPID.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using brareria.RenveZa;
using brareria.VelvaFen;
using brareria.ZennoTo;
using brareria.LantaNor;
using brareria.RenraTia;
using NorvaNia;

namespace brareria
{
	public partial class 主视图控件 : 主视图控件基类
	{
        /// <summary>
        /// Acts only on Enter. The row must exist in the grid's DataView, and the item type of the
        /// selected tree node decides whether it is forwarded. Types that are not listed, such as
        /// DATA_TABLE2D_INFO, do nothing here and are handled only by double-click.
        /// </summary>
        private void dataGrid_BottomRightView_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode ==  System.Windows.Forms.Keys.Enter)
            {
                // This checks only that the index is not negative and that the view is non-empty.
                // It does not compare the index with Count the way the double-click handler does.
                if (dataGrid_BottomRightView.CurrentRowIndex> -1 && ((DataView)dataGrid_BottomRightView.DataSource).Count > 0)
                {					
                    switch (((TreeNodeInfo)this.m_curSelectedNode.Tag).ItemType)
                    {
                        case TREEITEMDATA.DATA_EXPLANE_INFO:									
                        case TREEITEMDATA.DATA_EXPLANE_INFOEX:
                        case TREEITEMDATA.UNIT_PROJECT_MASTER_MATERIAL:
                        case TREEITEMDATA.DATA_TABLE2B_INFO:
                        {
                            TREEITEMDATA treeData = ((TreeNodeInfo)this.m_curSelectedNode.Tag).ItemType;
                            DataRow row = ((DataView)dataGrid_BottomRightView.DataSource)[dataGrid_BottomRightView.CurrentRowIndex].Row;
                            AddTableRowData(row, treeData);															
                            break;
                        }
                        case TREEITEMDATA.DATA_TABLE3A_INFO:
                        {                           
                            // Table 3A rows are added from the keyboard only while that panel's
                            // static view mode is the main view. The double-click handler has no
                            // such check.
                            if (Panel_Tab3AInfo.g_eViewEnum != ViewEnum.IS_MAIN_VIEW)
                                return;                           

                            TREEITEMDATA treeData = ((TreeNodeInfo)this.m_curSelectedNode.Tag).ItemType;
                            DataRow row = ((DataView)dataGrid_BottomRightView.DataSource)[dataGrid_BottomRightView.CurrentRowIndex].Row;
                            AddTableRowData(row, treeData);	
                            break;
                        }
                        case TREEITEMDATA.DATA_TABLE3B_INFO:
                        case TREEITEMDATA.DATA_TABLE3C_INFO:
                        case TREEITEMDATA.DATA_TABLE4CG_INFO:
                        case TREEITEMDATA.DATA_TABLE4CX_INFO:
                        case TREEITEMDATA.DATA_TABLE4F_INFO:
                        case TREEITEMDATA.DATA_TABLE4JG_INFO:
                        case TREEITEMDATA.DATA_TABLE4JX_INFO:
                        case TREEITEMDATA.DATA_TABLE4R_INFO:
                        case TREEITEMDATA.DATA_TABLE4XFJG_INFO:
                        case TREEITEMDATA.DATA_TABLE4XFZ_INFO:
                        case TREEITEMDATA.DATA_TABLE4XG_INFO:
                        case TREEITEMDATA.DATA_TABLE4XQ_INFO:
                        case TREEITEMDATA.DATA_TABLE4ZC_INFO:
                        case TREEITEMDATA.DATA_TABLE4ZhuangGjKeShi_INFO:
                        case TREEITEMDATA.DATA_TABLE4ZhuangZhiQiuKeShi_INFO:
                        case TREEITEMDATA.DATA_TABLE4ZRJSSB_INFO:
                        case TREEITEMDATA.DATA_TABLE4GZYQCLDJB_INFO:
                        {                            
                            TREEITEMDATA treeData = ((TreeNodeInfo)this.m_curSelectedNode.Tag).ItemType;
                            DataRow row = ((DataView)dataGrid_BottomRightView.DataSource)[dataGrid_BottomRightView.CurrentRowIndex].Row;
                            AddTableRowData(row, treeData);
                            break;
                        }											
                    }				
                }
            }
        }

        /// <summary>
        /// Highlights the whole current row first, then forwards that row to the upper-right panel
        /// for the listed item types.
        /// </summary>
        private void dataGrid_BottomRightView_DoubleClick(object sender, System.EventArgs e)
        {							
            if(dataGrid_BottomRightView.CurrentRowIndex > -1)
            {
                if(((DataView)dataGrid_BottomRightView.DataSource).Count > 0)
                {
                    dataGrid_BottomRightView.Select(dataGrid_BottomRightView.CurrentRowIndex);
                }
            }

            // Guards the indexer on the following lines. For example, with 3 rows in the view and
            // CurrentRowIndex 3, the handler returns instead of indexing past the end.
            if (dataGrid_BottomRightView.CurrentRowIndex < 0 || ((DataView)dataGrid_BottomRightView.DataSource).Count <= dataGrid_BottomRightView.CurrentRowIndex)
                return;
           
            switch (((TreeNodeInfo)this.m_curSelectedNode.Tag).ItemType)
            {
                case TREEITEMDATA.DATA_EXPLANE_INFO:									
                case TREEITEMDATA.DATA_EXPLANE_INFOEX:                
                case TREEITEMDATA.UNIT_PROJECT_MASTER_MATERIAL:
                case TREEITEMDATA.DATA_TABLE2B_INFO:
                {
                    TREEITEMDATA treeData = ((TreeNodeInfo)this.m_curSelectedNode.Tag).ItemType;
                    DataRow row = ((DataView)dataGrid_BottomRightView.DataSource)[dataGrid_BottomRightView.CurrentRowIndex].Row;
                    AddTableRowData(row, treeData);                    
                    break;
                }
                case TREEITEMDATA.DATA_TABLE3A_INFO:
                {
                    TREEITEMDATA treeData = ((TreeNodeInfo)this.m_curSelectedNode.Tag).ItemType;
                    DataRow row = ((DataView)dataGrid_BottomRightView.DataSource)[dataGrid_BottomRightView.CurrentRowIndex].Row;
                    AddTableRowData(row, treeData);
                    break;
                }
                case TREEITEMDATA.DATA_TABLE3B_INFO:
                case TREEITEMDATA.DATA_TABLE3C_INFO:
                case TREEITEMDATA.DATA_TABLE4CG_INFO:
                case TREEITEMDATA.DATA_TABLE4CX_INFO:
                case TREEITEMDATA.DATA_TABLE4F_INFO:
                case TREEITEMDATA.DATA_TABLE4JG_INFO:
                case TREEITEMDATA.DATA_TABLE4JX_INFO:
                case TREEITEMDATA.DATA_TABLE4R_INFO:
                case TREEITEMDATA.DATA_TABLE4XFJG_INFO:
                case TREEITEMDATA.DATA_TABLE4XFZ_INFO:
                case TREEITEMDATA.DATA_TABLE4XG_INFO:
                case TREEITEMDATA.DATA_TABLE4XQ_INFO:
                case TREEITEMDATA.DATA_TABLE4ZC_INFO:
                case TREEITEMDATA.DATA_TABLE4ZhuangGjKeShi_INFO:
                case TREEITEMDATA.DATA_TABLE4ZhuangZhiQiuKeShi_INFO:
                case TREEITEMDATA.DATA_TABLE4ZRJSSB_INFO:
                case TREEITEMDATA.DATA_TABLE4GZYQCLDJB_INFO:
                case TREEITEMDATA.DATA_TABLE2D_INFO:
                {
                    TREEITEMDATA treeData = ((TreeNodeInfo)this.m_curSelectedNode.Tag).ItemType;
                    DataRow row = ((DataView)dataGrid_BottomRightView.DataSource)[dataGrid_BottomRightView.CurrentRowIndex].Row;
                    AddTableRowData(row, treeData);
                    break;
                }
            }
        }

        /// <summary>
        /// Keeps the whole row highlighted whenever the current cell moves, so that the row the
        /// Enter and double-click handlers will use is visible.
        /// </summary>
        private void dataGrid_BottomRightView_CurrentCellChanged(object sender, System.EventArgs e)
        {
            if(dataGrid_BottomRightView.CurrentRowIndex > -1)
            {
                if(((DataView)dataGrid_BottomRightView.DataSource).Count > 0)
                {
                    dataGrid_BottomRightView.Select(dataGrid_BottomRightView.CurrentRowIndex);
                }
            }
        }
       
        /// <summary>
        /// Passes the row to the first control in panel_UpRightView, which must be a
        /// panelBaseControl. Every failure ends in the catch block and is shown in the exception
        /// form, and the caller gets no result. That includes a false return, an empty control
        /// collection and a failed cast.
        /// </summary>
        private void AddTableRowData(DataRow row, TREEITEMDATA type)
        {
            try
            {
                // In read-only mode the row is dropped silently, with no message.
                if (GlobalVariant.m_bReadOnly == true)
                    return;

                if (((panelBaseControl)(panel_UpRightView.Controls[0])).AddDataToTable(row) == false)
                    throw new Exception("插入新行错误！");
            }
            catch(Exception err)
            {				
                CommonForm.ShowExceptionInfoForm(16, "处理鼠标双击鼠标信息出错！", err.Message);
            }
        }

        /// <summary>
        /// Climbs Parent links to the top-level control and returns it as a Form, or null if that
        /// top control is not a Form. The control must already have a parent, or reading
        /// parent.Parent fails.
        /// </summary>
        private Form GetParentForm()
        {
            Control parent = this.Parent;
            while(parent.Parent != null)
            {
                parent = parent.Parent;
            }			
            return parent as Form;
        }

        /// <summary>
        /// Tab 0 restores the project ID that was saved when the user left it. Any other tab saves
        /// the current ID first. For example, if the current ID is 5 when the settings tab opens,
        /// m_nTempSPID becomes 5, and 5 becomes current again on return to tab 0, whatever the
        /// settings page changed in between.
        /// </summary>
        private void tabControl_Main_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if(this.tabControl_Main.SelectedIndex == 0)
            {                
                GlobalVariant.g_bSPPage = true;                
                GlobalVariant.m_nCurrentSPID = GlobalVariant.m_nTempSPID;                
            }
            else
            {
                GlobalVariant.m_nTempSPID = GlobalVariant.m_nCurrentSPID;                
                GlobalVariant.g_bSPPage = false;

                // The settings page is created and docked only on the first visit to a non-zero
                // tab, and later visits reuse the same instance.
                if (this.sysCfgPage == null)
                {
                    this.sysCfgPage = new CfgMainCtrl();
                    // Layout is suspended so that adding the page and setting Dock = Fill cause
                    // one layout pass instead of two.
                    this.SuspendLayout();

                    this.tabPage_SysMain.Controls.Add(this.sysCfgPage);                    
                    this.sysCfgPage.Dock = DockStyle.Fill;

                    this.ResumeLayout();
                }
            }
         

            // Listeners are told about every tab change, including the first index.
            tab1IndexChangedHandler(this, new GARLETORMainTabIndexChanged(this.tabControl_Main.SelectedIndex));
        }

        /// <summary>
        /// Reacts only to a left click on the node that was already selected. Clicks that change
        /// the selection return early, as do clicks outside the node's bounds and clicks on
        /// link-view nodes. This lets re-clicking the current node either edit the control table or
        /// reload its view.
        /// </summary>
        private void treeView_LeftUpControl_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {	
            // The selection is captured before the base call so that a change made during the
            // press can be detected afterwards.
            System.Windows.Forms.TreeNode nodeOldSelected = treeView_LeftUpControl.SelectedNode;
            base.OnMouseDown(e);

			System.Drawing.Point point = new System.Drawing.Point(e.X,e.Y);
			if(e.Button == System.Windows.Forms.MouseButtons.Left)
			{
				if(nodeOldSelected != this.treeView_LeftUpControl.SelectedNode)
					return;

				System.Windows.Forms.TreeNode node = this.treeView_LeftUpControl.GetNodeAt(e.X, e.Y);
				if(node == null || node != nodeOldSelected || ((TreeNodeInfo)node.Tag).IsLinkView == true)
					return;

				// Bounds covers the node's label, so a click on the indent or the expand area on
				// the same row does nothing.
				if(node.Bounds.Contains(point))
				{
					if(GlobalVariant.m_bStandardGYS == false && ((TreeNodeInfo)node.Tag).ItemType == TREEITEMDATA.DATA_CONTROLTABLE_INFO)
					{											
						// Only when the edit dialog returns OK is the control data copied into the
						// global list for the current project, and only then are all tables
						// reprocessed with DATA_EXECUTE_ALL.
						if (System.Windows.Forms.DialogResult.OK == m_ControlInfo.ModifyData())
						{											
							brareria.LantaNor.TableTreatCls.SaveControlDataToGlobalVariantList(GlobalVariant.m_nCurrentSPID);
							brareria.LantaNor.TableTreatCls tableTreatClass = new brareria.LantaNor.TableTreatCls(GlobalVariant.m_nCurrentSPID);															
							tableTreatClass.TreatAllTable(TREEITEMDATA.DATA_EXECUTE_ALL);
						}
					}
					else
					{
						// Replays the selection as a mouse action, so the view of the same node is
						// rebuilt without the tree raising AfterSelect again.
						TreeViewEventArgs tvea = new TreeViewEventArgs(node, TreeViewAction.ByMouse);
						this.treeView_LeftUpControl_AfterSelect(sender, tvea);
					}										
				}
			}			
		}

        /// <summary>
        /// Opens the project-information dialog with Apply enabled. Any exception is swallowed, so
        /// a failure shows nothing to the user.
        /// </summary>
        private void Do项目信息()
        {
            try
            {                
                baseDialogContainer.ClearAllTabPages();               
                baseDialogContainer.AddPage(new brareria.VelvaFen.DialogContainer("建设项目信息", TREEITEMDATA.DATA_ZONG_INFO));
                baseDialogContainer.BaseDialogContainer_Reset();                
                baseDialogContainer.Tag = TREEITEMDATA.DATA_ZONG_INFO;
                baseDialogContainer.BaseDialogContainer_EnableApplyButton(true);
                baseDialogContainer.ShowDialog(this);             
            }
            catch
            {
            }				
        }

        private void Do新建项目()
        {
            try
            {
                // The check result is read again on every call and stored in the global flag, so
                // the other commands that read that flag see the latest value.
                GlobalVariant.m_b老何记录下来用的 = NorvaNia.Tool.Table3AInfo;

                if (false == GlobalVariant.m_b老何记录下来用的)
                {
                    // When the check fails, a message asks the user to check the authorization
                    // lock and no dialog is opened.
                    MessageBox.Show(this, "请检查授权锁是否插好！", GlobalVariant.TitleString, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                else
                {
                    baseDialogContainer.ClearAllTabPages();               
                    baseDialogContainer.AddPage(new brareria.VelvaFen.DialogContainer("新建工程项目", TREEITEMDATA.DATA_ZONG_TREE));                
                    baseDialogContainer.Tag = TREEITEMDATA.DATA_ZONG_TREE;
                    baseDialogContainer.BaseDialogContainer_EnableApplyButton(false);
                    baseDialogContainer.ShowDialog(this);
                }
            }
            catch
            {
            }				
        }

        /// <summary>
        /// Here Tag is set before the page is added, and the first tab is selected explicitly
        /// before the dialog is shown.
        /// </summary>
        private void Do单项工程信息()
        {
		    try
		    {                
                baseDialogContainer.ClearAllTabPages();                
                baseDialogContainer.Tag = TREEITEMDATA.DATA_DAN_INFO;
                baseDialogContainer.AddPage(new brareria.VelvaFen.DialogContainer("单项工程信息", TREEITEMDATA.DATA_DAN_INFO));
                baseDialogContainer.BaseDialogContainer_EnableApplyButton(true);                
                baseDialogContainer.tabControl_Base.SelectedIndex = 0;
                baseDialogContainer.ShowDialog(this);             
		    }
		    catch
		    {
		    }					
        }

        private void Do新建单项工程()
        {
            try
            {
                GlobalVariant.m_b老何记录下来用的 = NorvaNia.Tool.Table3AInfo;

                if (false == GlobalVariant.m_b老何记录下来用的)
                {
                    MessageBox.Show(this, "请检查授权锁是否插好！", GlobalVariant.TitleString, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                else
                {
                    // Before the dialog opens, the upper-right area is replaced by the blank
                    // panelDummy and the bottom pane is switched with false for DATA_DAN_TREE.
                    SwitchUpRightPanel(this.panelDummy, BorderStyle.None);
					SwitchBottomPane(false, TREEITEMDATA.DATA_DAN_TREE);

					baseDialogContainer.ClearAllTabPages();                
					baseDialogContainer.Tag = TREEITEMDATA.DATA_DAN_TREE;
                    // The page title depends on m_bTrueNetVersionProject. The item type is
                    // DATA_DAN_TREE in both cases.
                    baseDialogContainer.AddPage(new brareria.VelvaFen.DialogContainer(GlobalVariant.m_bTrueNetVersionProject == true ? "建立工程文件..." : "直接建立单项工程...", TREEITEMDATA.DATA_DAN_TREE));                
                    baseDialogContainer.BaseDialogContainer_EnableApplyButton(false);
                    baseDialogContainer.tabControl_Base.SelectedIndex = 0;

                    baseDialogContainer.ShowDialog(this); 
                }
            }
            catch
            {
            }				
        }

        /// <summary>
        /// The reference dialog works from a DATA_GONG_INFO node. If another node is selected, the
        /// tree selection is first moved to its parent.
        /// </summary>
        private void Do提取数据()
        {	
            try
            {                					
                if(this.m_curSelectedNode != null)
                {
                    TreeNodeInfo attr = (TreeNodeInfo)m_curSelectedNode.Tag;
                    if(attr.ItemType != TREEITEMDATA.DATA_GONG_INFO)
                    {
                        System.Windows.Forms.TreeNode parentNode = this.m_curSelectedNode.Parent;
                        this.treeView_LeftUpControl.SelectedNode = parentNode;
                        // If the tree did not accept the new selection, the command stops without
                        // opening the dialog.
                        if(this.treeView_LeftUpControl.SelectedNode != parentNode)
                            return;
                    }
                }                					
                baseDialogContainer.ClearAllTabPages();                
                baseDialogContainer.Tag = TREEITEMDATA.DATA_GONG_CANKAO;

                brareria.VelvaFen.DialogContainer dlg = new brareria.VelvaFen.DialogContainer("工程参考", TREEITEMDATA.DATA_GONG_CANKAO);
                // Each call builds a new page and subscribes SPNameChangedRequire to it, so the
                // name-change handler is attached once for each dialog instance.
                dlg.ChangeCurrentSPName += new brareria.VelvaFen.DialogContainer.OnSPNameChanged(this.SPNameChangedRequire);
                baseDialogContainer.AddPage(dlg);
                baseDialogContainer.BaseDialogContainer_EnableApplyButton(false);
                baseDialogContainer.tabControl_Base.SelectedIndex = 0;

                baseDialogContainer.ShowDialog(this); 				
            }
            catch
            {
            }				
        }
  
        /// <summary>
        /// Opens the combined dialog for a new project and single project under the same
        /// authorization check as the other creation commands. Apply is disabled.
        /// </summary>
        private void Do新建项目及单项()
        {
            try
            {
                GlobalVariant.m_b老何记录下来用的 = NorvaNia.Tool.Table3AInfo;

                if (false == GlobalVariant.m_b老何记录下来用的)
                {
                    MessageBox.Show(this, "请检查授权锁是否插好！", GlobalVariant.TitleString, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                else
                {
                    baseDialogContainer.ClearAllTabPages();                
                    baseDialogContainer.AddPage(new brareria.VelvaFen.DialogContainer("单项综合信息", TREEITEMDATA.DATA_ZONG_DAN_TREE));                
                    baseDialogContainer.BaseDialogContainer_EnableApplyButton(false);
                    baseDialogContainer.Tag = TREEITEMDATA.DATA_ZONG_DAN_TREE;                

                    baseDialogContainer.ShowDialog(this);                
                }
            }
            catch
            {
            }				
        }

        /// <summary>
        /// TreatSelectViewGeneralControlInfo is called first to prepare the container's pages. The
        /// tabs then borrow this control's image list, with icon i on tab i, while the dialog is
        /// open.
        /// </summary>
        public void Exec控制信息Cmd(int nIndex)
        {
            try
            {
                TreatSelectViewGeneralControlInfo();
                baseDialogContainer.tabControl_Base.ImageList = this.imageList_ControlTab;

                // Indexes 0 and 1 both open tab 0, and larger values are shifted down by one. For
                // example, nIndex 3 selects tab 2.
                baseDialogContainer.tabControl_Base.SelectedIndex = (nIndex == 0) ? nIndex : nIndex -1;								
                for (int i = 0; i < baseDialogContainer.tabControl_Base.TabCount; i++)
                    this.baseDialogContainer.tabControl_Base.TabPages[i].ImageIndex = i;

                baseDialogContainer.ShowDialog(this); 
            }
            catch
            {
            }
            finally
            {
                // The image list is removed in finally, even after an exception, so the shared
                // container does not carry these icons into the other dialogs.
                baseDialogContainer.tabControl_Base.ImageList = null;
            }
        }

        /// <summary>
        /// type must derive from Panel_Tab4AllMaterialBase and be creatable from its assembly by
        /// its full name. If it is not, the as cast yields null and adding the event handler fails.
        /// </summary>
        private void Do表四材料(TreeNodeInfo infoNew, TREEITEMDATA data, ref bool bNeedRefresh, Type type)
        {
            // A node of this table whose SPID is not the current project's returns early and leaves
            // bNeedRefresh untouched. The tree's caller makes the node's project the current one
            // first, so a selected node always rebuilds the panel.
            if (infoNew.ItemType == data)
            {
                if (infoNew.SPID != GlobalVariant.m_nCurrentSPID)
                    return;
            }

            // Reaching this line always asks the caller to refresh, whatever the type of the node.
            bNeedRefresh = true;

            // Repainting of this control is turned off before the panes are swapped, and it is not
            // turned back on in this method, so the caller must turn it on again.
            User32.SetRedraw(this, false);
            this.SwitchBottomPane(true, data);
            // A new panel instance is created on every call, and its three events are wired to
            // this control's handlers before it replaces the upper-right panel.
            brareria.ZennoTo.Panel_Tab4AllMaterialBase material = type.Assembly.CreateInstance(type.FullName) as brareria.ZennoTo.Panel_Tab4AllMaterialBase;
            material.OnMaterialLibPriceChanged += new brareria.ZennoTo.Panel_Tab4AllMaterialBase.LibPriceChanged(this.OnMatLibPriceChanged);
            material.OnIdentityIndexChanged += new brareria.ZennoTo.Panel_Tab4AllMaterialBase.IdentityIndexChanged(this.IdentityChanged);
            material.OnChangeMeterialType += new System.EventHandler(OnTab4ZCChangeMeterialType);
            this.SwitchUpRightPanel(material, BorderStyle.FixedSingle);            
        }
	}
}
