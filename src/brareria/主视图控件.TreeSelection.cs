/*
 * Reacts to the upper-left tree and the bottom-left tree of the main view. Before a selection
 * lands, treeView_LeftUpControl_BeforeSelect can veto it, open a project dialog in its place, or
 * ask whether to save the outgoing panel. After a selection, treeView_LeftUpControl_AfterSelect
 * highlights the owning SP node and swaps the upper-right panel and bottom pane for the chosen
 * item type, with redraw suspended until a finally block. The two upper-tree handlers share
 * m_curSelectedNode: AfterSelect records the node, and the next BeforeSelect reads it to find the
 * view being left. treeView_BottomLeftView_AfterSelect fills the bottom-right view from the
 * upper-tree selection, and TreatSelectViewGeneralControlInfo builds the tab pages of the
 * parameter-settings container.
 */
using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using Microsoft.Win32;


using brareria.VelvaFen;
using brareria.ZennoTo;
using brareria.LantaNor;


namespace brareria
{
    public partial class 主视图控件 : 主视图控件基类
    {
        /// <summary>
        /// Runs after a node in the upper-left tree is selected and puts its view in place. It
        /// records the node first, so a later BeforeSelect can find the view being left. It then
        /// recolours the tree, publishes the node's SPID globally, and picks the upper-right panel
        /// by item type inside a try/finally that restores painting.
        /// </summary>
        private void treeView_LeftUpControl_AfterSelect(object sender, TreeViewEventArgs e)
        {
            m_curSelectedNode = e.Node;
            // The tree relies on every node's Tag being a TreeNodeInfo. A node without one makes
            // this cast throw before the try block starts, so that error is not caught by the
            // message box below.
            TreeNodeInfo info = (TreeNodeInfo)e.Node.Tag;
            // curNode is the SP node that owns the selection. It is the node itself when an
            // SP_Tree node was clicked; otherwise it comes from FindCurrentSPNode.
            TreeNode curNode = (info.ItemType == TREEITEMDATA.SP_Tree) ? (e.Node) : FindCurrentSPNode();

            #region 界面元素
            //修改当前选中子目录图标 及 其字号
            if (info.ItemType != TREEITEMDATA.SP_Tree)//
            {
                //总图标集范围内
                curNode.SelectedImageIndex = curNode.ImageIndex = (int)管理树中相关项目图标.当前图标;
                // For a selection below an SP node, the owning SP node gets the current-item icon
                // and red text. ImageIndex and SelectedImageIndex are set together so the icon
                // does not change when the node gains or loses focus.
                curNode.ForeColor = Color.Red;
            }

            // 修改当前反选的 子目录 的图标 及 其字号
            foreach (TreeNode node in treeView_LeftUpControl.Nodes[1].Nodes)
            {
                // Only nodes of type 生成总概 under the second root are reset, and only when they are
                // not curNode and do not already show the existing-item icon. The icon check skips
                // nodes that need no change.
                TreeNodeInfo nodeInfo2 = (TreeNodeInfo)node.Tag;
                if ((nodeInfo2.ItemType == TREEITEMDATA.生成总概) && (curNode != node) && (node.ImageIndex != (int)管理树中相关项目图标.已经存在的项目图标))
                {
                    node.SelectedImageIndex = node.ImageIndex = (int)管理树中相关项目图标.已经存在的项目图标;
                    // Color.Empty clears the red highlight, so the node goes back to the tree's
                    // own text colour.
                    node.ForeColor = Color.Empty;
                }
            }
            #endregion
            {
                // Set to true only on a path that turned redraw off. The finally block then turns
                // it back on only in that case, and selections with no panel swap never toggle
                // painting.
                bool bNeedLockFresh = false;
                try
                {
                    // Publishes the selected node's SPID before any panel is built. The read-only
                    // state is then recomputed for that SPID, so the new panel and the guards
                    // below see the new SP rather than the old one.
                    GlobalVariant.m_nCurrentSPID = info.SPID;
                    GlobalVariant.GetReadOnlyState();//改变 只读 状态

                    switch ((TREEITEMDATA)info.ItemType)
                    {
                        case TREEITEMDATA.SP_Tree:
                            // Selecting an SP node runs the new single-project action and then
                            // puts keyboard focus back on the tree. It does not swap panels, so
                            // redraw is never suspended here.
                            Do新建单项工程(); treeView_LeftUpControl.Select(); break;
                        case TREEITEMDATA.生成总概:
#region 主视图－－选中树目录-总概
                            // info is this same node's Tag, so the item-type clause is false here.
                            // The block therefore runs when the node's SPID equals m_nCurrentSPID,
                            // which was just set from this node unless GetReadOnlyState changed
                            // it. The same guard shape repeats in every case below.
                            if ((((TreeNodeInfo)e.Node.Tag).ItemType != TREEITEMDATA.生成总概) || (((TreeNodeInfo)e.Node.Tag).SPID == GlobalVariant.m_nCurrentSPID))
                        {
                            // Marks that painting is off, so the finally block turns it on again
                            // and refreshes even if building the panel throws.
                            bNeedLockFresh = true;	// 加速加载速度
                            User32.SetRedraw(this, false);

                            // 下面过程,若为内存方式,则刷新视图前,保存左下表格现在所看属性值P
                            SwitchBottomPane(false, TREEITEMDATA.生成总概);

                            NewPanel_TableControl panelTabInfo = new NewPanel_TableControl();
                            // The Updated handler is attached before SwitchUpRightPanel, so
                            // OnPanelControlUpdate already receives updates raised while the panel
                            // is being placed.
                            panelTabInfo.Updated += new NewPanel_TableControl.OnUpdated(OnPanelControlUpdate);
                            SwitchUpRightPanel(panelTabInfo, BorderStyle.Fixed3D);
                        }
#endregion
                            break;
                        case TREEITEMDATA.PrimaryCostScheduleTable:
#region 主视图－－选中树目录-表一
                            if ((((TreeNodeInfo)e.Node.Tag).ItemType != TREEITEMDATA.PrimaryCostScheduleTable) || (((TreeNodeInfo)e.Node.Tag).SPID == GlobalVariant.m_nCurrentSPID))
                        {
                            bNeedLockFresh = true;
                            User32.SetRedraw(this, false);

                            // Every table case follows the same order: suspend redraw, set the
                            // bottom pane, build the new panel, then hand it to
                            // SwitchUpRightPanel. The first argument of SwitchBottomPane is false
                            // for this case, the summary, table two and the appended-cost tables,
                            // and true for the table three and four variants and table six.
                            SwitchBottomPane(false, TREEITEMDATA.PrimaryCostScheduleTable);

                            Panel_Tab1Info panelTabInfo = new Panel_Tab1Info();
                            SwitchUpRightPanel(panelTabInfo, BorderStyle.Fixed3D);
                        }
#endregion
                            break;
                        case TREEITEMDATA.PrimarySetAccountsTable:
#region 主视图－－选中树目录-表二
                            if ((((TreeNodeInfo)e.Node.Tag).ItemType != TREEITEMDATA.PrimarySetAccountsTable) || (((TreeNodeInfo)e.Node.Tag).SPID == GlobalVariant.m_nCurrentSPID))
                        {
                            bNeedLockFresh = true;
                            User32.SetRedraw(this, false);

                            SwitchBottomPane(false, TREEITEMDATA.PrimarySetAccountsTable);

                            Panel_Tab2Info panelTabInfo = new Panel_Tab2Info();
                            SwitchUpRightPanel(panelTabInfo, BorderStyle.Fixed3D);
                        }
#endregion
                            break;
                        case TREEITEMDATA.EquipmentCostTable:
#region 主视图－－选中树目录-表三
                            // Records table three as the current view-three table before the
                            // guard, so the field is updated even when the panel block is skipped.
                            m_enumView3Table = TREEITEMDATA.EquipmentCostTable;
                        if ((((TreeNodeInfo)e.Node.Tag).ItemType != TREEITEMDATA.EquipmentCostTable) || (((TreeNodeInfo)e.Node.Tag).SPID == GlobalVariant.m_nCurrentSPID))
                        {
                            bNeedLockFresh = true;
                            User32.SetRedraw(this, false);

                            SwitchBottomPane(true, TREEITEMDATA.EquipmentCostTable);

                            Panel_Tab3AInfo panelTabInfo3 = new Panel_Tab3AInfo();
                            SwitchUpRightPanel(panelTabInfo3, BorderStyle.Fixed3D);
                            // On this panel the seven handlers are attached after
                            // SwitchUpRightPanel, unlike the cases that subscribe first. Any of
                            // these events raised while the panel is being placed would not reach
                            // the handlers.
                            panelTabInfo3.OnRationInputChanged +=new Panel_Tab3AInfo.RationInputChanged(OnRationInputChanged);
                            panelTabInfo3.OnUserRequest += new Panel_Tab3AInfo.UserRequest(UserReq);
                            panelTabInfo3.OnBookNoduleIndexChanged += new Panel_Tab3AInfo.BookNoduleIndexChanged(BookNoduleIndexChanged);
                            panelTabInfo3.OnIdentityIndexChanged +=new Panel_Tab3AInfo.IdentityIndexChanged(IdentityChanged);
                            panelTabInfo3.OnMaterialLibPriceChanged += new Panel_Tab3AInfo.LibPriceChanged(OnMatLibPriceChanged);
                            panelTabInfo3.OnReplaceDataRowRequire +=new Panel_Tab3AInfo.ReplaceDataRowRequire(ReplaceDataRowRequire);
                            panelTabInfo3.OnChangeMeterialType += new EventHandler(OnTab4ZCChangeMeterialType);
                        }
#endregion
                            break;
                        case TREEITEMDATA.InstallCostTable:
#region 主视图－－选中树目录-表四
                        if ((((TreeNodeInfo)e.Node.Tag).ItemType != TREEITEMDATA.InstallCostTable) || (((TreeNodeInfo)e.Node.Tag).SPID == GlobalVariant.m_nCurrentSPID))
                        {
                            bNeedLockFresh = true;
                            User32.SetRedraw(this, false);

                            SwitchBottomPane(true, TREEITEMDATA.InstallCostTable);

                            Panel_Tab3BInfo panelTabInfo3 = new Panel_Tab3BInfo();
                            // Here the handlers are attached before the panel is placed, so index
                            // changes raised during placement already reach BookNoduleIndexChanged
                            // and IdentityChanged.
                            panelTabInfo3.OnBookNoduleIndexChanged += new Panel_Tab3BInfo.BookNoduleIndexChanged(BookNoduleIndexChanged);
                            panelTabInfo3.OnIdentityIndexChanged +=new Panel_Tab3BInfo.IdentityIndexChanged(IdentityChanged);
                            SwitchUpRightPanel(panelTabInfo3, BorderStyle.Fixed3D);
                        }
#endregion
                            break;
                        case TREEITEMDATA.InstallChildCostTable:
#region 主视图－－选中树目录-安装工程概预算表
                            if ((((TreeNodeInfo)e.Node.Tag).ItemType != TREEITEMDATA.InstallChildCostTable) || (((TreeNodeInfo)e.Node.Tag).SPID == GlobalVariant.m_nCurrentSPID))
                            {
                                bNeedLockFresh = true;
                                User32.SetRedraw(this, false);

                                SwitchBottomPane(true, TREEITEMDATA.InstallChildCostTable);

                                Panel_TabApparatusInfo panelTabApparatusInfo = new Panel_TabApparatusInfo();
                                panelTabApparatusInfo.OnBookNoduleIndexChanged += new Panel_TabApparatusInfo.BookNoduleIndexChanged(BookNoduleIndexChanged);
                                panelTabApparatusInfo.OnIdentityIndexChanged += new Panel_TabApparatusInfo.IdentityIndexChanged(IdentityChanged);
                                SwitchUpRightPanel(panelTabApparatusInfo, BorderStyle.Fixed3D);
                            }
#endregion
                            break;
                        case TREEITEMDATA.InstallCostTable_W:
#region 主视图－－选中树目录-表四 外线
                            if ((((TreeNodeInfo)e.Node.Tag).ItemType != TREEITEMDATA.InstallCostTable_W) || (((TreeNodeInfo)e.Node.Tag).SPID == GlobalVariant.m_nCurrentSPID))
                            {
                                bNeedLockFresh = true;
                                User32.SetRedraw(this, false);

                                SwitchBottomPane(true, TREEITEMDATA.InstallCostTable_W);
                                Panel_Tab4XAInfo panelTabInfo = new Panel_Tab4XAInfo();
                                // The handler delegate type comes from Panel_Tab4AllDeviceBase,
                                // the base these device panels share. That lets them all route
                                // identity changes to the same IdentityChanged method.
                                panelTabInfo.OnIdentityIndexChanged += new Panel_Tab4AllDeviceBase.IdentityIndexChanged(IdentityChanged);
                                SwitchUpRightPanel(panelTabInfo, BorderStyle.Fixed3D);
                            }
#endregion
                            break;
                        case TREEITEMDATA.InstallCostTable_BX://基电工区
#region 主视图－－选中树目录-表四 电缆费用配置
                            if ((((TreeNodeInfo)e.Node.Tag).ItemType != TREEITEMDATA.InstallCostTable_BX) || (((TreeNodeInfo)e.Node.Tag).SPID == GlobalVariant.m_nCurrentSPID))
                            {
                                bNeedLockFresh = true;
                                User32.SetRedraw(this, false);

                                SwitchBottomPane(true, TREEITEMDATA.InstallCostTable_BX);
                                Panel_Tab4BXAInfo panelTabInfo = new Panel_Tab4BXAInfo();
                                panelTabInfo.OnIdentityIndexChanged += new Panel_Tab4AllDeviceBase.IdentityIndexChanged(IdentityChanged);
                                SwitchUpRightPanel(panelTabInfo, BorderStyle.Fixed3D);
                            }
#endregion
                            break;
                        case TREEITEMDATA.FGAmortTable: //分光器
#region 主视图－－选中树目录-表四 分光器
                            if ((((TreeNodeInfo)e.Node.Tag).ItemType != TREEITEMDATA.FGAmortTable) || (((TreeNodeInfo)e.Node.Tag).SPID == GlobalVariant.m_nCurrentSPID))
                            {
                                bNeedLockFresh = true;
                                User32.SetRedraw(this, false);

                                SwitchBottomPane(true, TREEITEMDATA.FGAmortTable);
                                Panel_Tab4ABJInfo panelTabInfo = new Panel_Tab4ABJInfo();
                                panelTabInfo.OnIdentityIndexChanged += new Panel_Tab4AllDeviceBase.IdentityIndexChanged(IdentityChanged);
                                SwitchUpRightPanel(panelTabInfo, BorderStyle.Fixed3D);
                            }
#endregion
                            break;
                        case TREEITEMDATA.WHAmortTable://综合配线箱设备
#region 主视图－－选中树目录-表四 综合配线箱设备
                            if ((((TreeNodeInfo)e.Node.Tag).ItemType != TREEITEMDATA.WHAmortTable) || (((TreeNodeInfo)e.Node.Tag).SPID == GlobalVariant.m_nCurrentSPID))
                            {
                                bNeedLockFresh = true;
                                User32.SetRedraw(this, false);

                                SwitchBottomPane(true, TREEITEMDATA.WHAmortTable);
                                Panel_Tab4WHInfo panelTabInfo = new Panel_Tab4WHInfo();
                                panelTabInfo.OnIdentityIndexChanged += new Panel_Tab4AllDeviceBase.IdentityIndexChanged(IdentityChanged);
                                SwitchUpRightPanel(panelTabInfo, BorderStyle.Fixed3D);
                            }
#endregion
                            break;
                        case TREEITEMDATA.InstallCostSubmitTable:
#region 主视图－－选中树目录-表四 敷设明细表
                            if ((((TreeNodeInfo)e.Node.Tag).ItemType != TREEITEMDATA.InstallCostSubmitTable) || (((TreeNodeInfo)e.Node.Tag).SPID == GlobalVariant.m_nCurrentSPID))
                            {
                                bNeedLockFresh = true;
                                User32.SetRedraw(this, false);

                                SwitchBottomPane(true, TREEITEMDATA.InstallCostSubmitTable);

                                Panel_Tab4MXInfo panelTabInfo = new Panel_Tab4MXInfo();
                                panelTabInfo.OnIdentityIndexChanged += new Panel_Tab4AllDeviceBase.IdentityIndexChanged(IdentityChanged);
                                SwitchUpRightPanel(panelTabInfo, BorderStyle.Fixed3D);
                            }
#endregion
                            break;
                        case TREEITEMDATA.InstallCostTableHSSB:     //. 合社投资表
#region 主视图－－选中树目录-表四中合社使用.. 合社投资表
                            if ((((TreeNodeInfo)e.Node.Tag).ItemType != TREEITEMDATA.InstallCostTableHSSB) || (((TreeNodeInfo)e.Node.Tag).SPID == GlobalVariant.m_nCurrentSPID))
                            {
                                bNeedLockFresh = true;
                                User32.SetRedraw(this, false);

                                SwitchBottomPane(true, TREEITEMDATA.InstallCostTableHSSB);
                                Panel_Tab4HSSBInfo panelTabInfo = new Panel_Tab4HSSBInfo();
                                panelTabInfo.OnIdentityIndexChanged += new Panel_Tab4AllDeviceBase.IdentityIndexChanged(IdentityChanged);
                                SwitchUpRightPanel(panelTabInfo, BorderStyle.Fixed3D);
                            }
#endregion
                            break;
                        case TREEITEMDATA.InstallCostTableZC:
                            // The material-order variants all go through Do表四材料, which receives
                            // the panel type to build. bNeedLockFresh is passed by ref so that
                            // method can report turning redraw off, and the finally block then
                            // restores painting.
                            Do表四材料(((TreeNodeInfo)e.Node.Tag), info.ItemType, ref bNeedLockFresh, typeof(Panel_Tab4ZCInfo));
                            break;
                        case TREEITEMDATA.InstallCostTableOldOrder:
                            Do表四材料(((TreeNodeInfo)e.Node.Tag), info.ItemType, ref bNeedLockFresh, typeof(Panel_Tab4MaterialOld));
                            break;
                        case TREEITEMDATA.InstallCostTableLibOrder:
                            Do表四材料(((TreeNodeInfo)e.Node.Tag), info.ItemType, ref bNeedLockFresh, typeof(Panel_Tab4MaterialLib));
                            break;
                        case TREEITEMDATA.InstallCostTableJGOrder: 
                            Do表四材料(((TreeNodeInfo)e.Node.Tag), info.ItemType, ref bNeedLockFresh, typeof(Panel_Tab4MaterialJG));
                            break;
                        case TREEITEMDATA.InstallCostTableZCOrder:
                            Do表四材料(((TreeNodeInfo)e.Node.Tag), info.ItemType, ref bNeedLockFresh, typeof(Panel_Tab4MaterialZC));
                            break;
                        case TREEITEMDATA.InstallCostTableFB:
#region 主视图－－选中树目录-表四中辅材
                            if ((((TreeNodeInfo)e.Node.Tag).ItemType != TREEITEMDATA.InstallCostTableFB) || (((TreeNodeInfo)e.Node.Tag).SPID == GlobalVariant.m_nCurrentSPID))
                            {
                                bNeedLockFresh = true;
                                User32.SetRedraw(this, false);

                                SwitchBottomPane(true, TREEITEMDATA.InstallCostTableFB);
                                Panel_Tab4ZFBInfo panelTabInfo = new Panel_Tab4ZFBInfo();
                                // The auxiliary-material panel reports library price changes to
                                // the same OnMatLibPriceChanged handler that table three uses. Its
                                // delegate types come from Panel_Tab4AllMaterialBase.
                                panelTabInfo.OnMaterialLibPriceChanged += new Panel_Tab4AllMaterialBase.LibPriceChanged(OnMatLibPriceChanged);
                                panelTabInfo.OnIdentityIndexChanged += new Panel_Tab4AllMaterialBase.IdentityIndexChanged(IdentityChanged);
                                SwitchUpRightPanel(panelTabInfo, BorderStyle.Fixed3D);
                            }
#endregion
                            break;
                        case TREEITEMDATA.InstallCostTableHS:
                            Do表四材料(((TreeNodeInfo)e.Node.Tag), info.ItemType, ref bNeedLockFresh, typeof(Panel_Tab4HSZCInfo));
                            break;
                        case TREEITEMDATA.AddtionalCostTable1://引进线路工程费用表
#region 主视图－－选中树目录-引进线路工程费用表
                            if ((((TreeNodeInfo)e.Node.Tag).ItemType != TREEITEMDATA.AddtionalCostTable1) || (((TreeNodeInfo)e.Node.Tag).SPID == GlobalVariant.m_nCurrentSPID))
                        {
                            bNeedLockFresh = true;
                            User32.SetRedraw(this, false);

                            SwitchBottomPane(false, TREEITEMDATA.AddtionalCostTable1);

                            Panel_Tab4YJXAInfo panelTabInfo = new Panel_Tab4YJXAInfo();
                            SwitchUpRightPanel(panelTabInfo, BorderStyle.Fixed3D);
                        }
#endregion
                            break;
                        case TREEITEMDATA.AddtionalCostTable1_W://引进线路工程费用表 配线
#region 主视图－－选中树目录-引进线路工程费用表 配线
                            if ((((TreeNodeInfo)e.Node.Tag).ItemType != TREEITEMDATA.AddtionalCostTable1_W) || (((TreeNodeInfo)e.Node.Tag).SPID == GlobalVariant.m_nCurrentSPID))
                        {
                            bNeedLockFresh = true;
                            User32.SetRedraw(this, false);

                            SwitchBottomPane(false, TREEITEMDATA.AddtionalCostTable1_W);

                            Panel_Tab4YJBXAInfo panelTabInfo = new Panel_Tab4YJBXAInfo();
                            SwitchUpRightPanel(panelTabInfo, BorderStyle.Fixed3D);
                        }
#endregion
                            break;
                        case TREEITEMDATA.AddtionalCostTable2://引进线路工程费用表
#region 主视图－－选中树目录-表四本页使用.. 低值易耗品费
                            if ((((TreeNodeInfo)e.Node.Tag).ItemType != TREEITEMDATA.AddtionalCostTable2) || (((TreeNodeInfo)e.Node.Tag).SPID == GlobalVariant.m_nCurrentSPID))
                        {
                            bNeedLockFresh = true;
                            User32.SetRedraw(this, false);

                            SwitchBottomPane(false, TREEITEMDATA.AddtionalCostTable2);

                            Panel_Tab4YJMXInfo panelTabInfo = new Panel_Tab4YJMXInfo();
                            SwitchUpRightPanel(panelTabInfo, BorderStyle.Fixed3D);
                        }
#endregion
                            break;
                        case TREEITEMDATA.AddtionalCostTableBJ://引进线路工程费用表
#region 主视图－－选中树目录-表四本页使用.. 补助差价及软件费
                            if ((((TreeNodeInfo)e.Node.Tag).ItemType != TREEITEMDATA.AddtionalCostTableBJ) || (((TreeNodeInfo)e.Node.Tag).SPID == GlobalVariant.m_nCurrentSPID))
                        {
                            bNeedLockFresh = true;
                            User32.SetRedraw(this, false);

                            SwitchBottomPane(false, TREEITEMDATA.AddtionalCostTableBJ);

                            Panel_Tab4YJBJInfo panelTabInfo = new Panel_Tab4YJBJInfo();
                            SwitchUpRightPanel(panelTabInfo, BorderStyle.Fixed3D);
                        }
#endregion
                            break;
                        case TREEITEMDATA.AddtionalCostTableWH://引进线路工程费用表
#region 主视图－－选中树目录-表四本页使用.. 维护费
                            if ((((TreeNodeInfo)e.Node.Tag).ItemType != TREEITEMDATA.AddtionalCostTableWH) || (((TreeNodeInfo)e.Node.Tag).SPID == GlobalVariant.m_nCurrentSPID))
                        {
                            bNeedLockFresh = true;
                            User32.SetRedraw(this, false);

                            SwitchBottomPane(false, TREEITEMDATA.AddtionalCostTableWH);

                            Panel_Tab4YJWHInfo panelTabInfo = new Panel_Tab4YJWHInfo();
                            SwitchUpRightPanel(panelTabInfo, BorderStyle.Fixed3D);
                        }
#endregion
                            break;
                        case TREEITEMDATA.AddtionalCostTableZC://引进线路工程费用表
#region 主视图－－选中树目录-表四本页使用.. 引进线路主材
                            if ((((TreeNodeInfo)e.Node.Tag).ItemType != TREEITEMDATA.AddtionalCostTableZC) || (((TreeNodeInfo)e.Node.Tag).SPID == GlobalVariant.m_nCurrentSPID))
                        {
                            bNeedLockFresh = true;
                            User32.SetRedraw(this, false);

                            SwitchBottomPane(false, TREEITEMDATA.AddtionalCostTableZC);

                            Panel_Tab4YJZCInfo panelTabInfo = new Panel_Tab4YJZCInfo();
                            SwitchUpRightPanel(panelTabInfo, BorderStyle.Fixed3D);
                        }
#endregion
                            break;
                        case TREEITEMDATA.AddtionalCostTable3:
#region 主视图－－选中树目录-表五
                            if ((((TreeNodeInfo)e.Node.Tag).ItemType != TREEITEMDATA.AddtionalCostTable3) || (((TreeNodeInfo)e.Node.Tag).SPID == GlobalVariant.m_nCurrentSPID))
                        {
                            bNeedLockFresh = true;
                            User32.SetRedraw(this, false);

                            SwitchBottomPane(false, TREEITEMDATA.AddtionalCostTable3);

                            // This and the other appended-cost panels subscribe to no events. They
                            // are only placed into the upper-right area.
                            Panel_Tab5AInfo panelTabInfo = new Panel_Tab5AInfo();
                            SwitchUpRightPanel(panelTabInfo, BorderStyle.Fixed3D);
                        }
#endregion
                            break;
                        case TREEITEMDATA.AddtionalCostTable4://表五－工程建设其他费用表
#region 主视图－－选中树目录-表五 工程建设其他费用表
                            if ((((TreeNodeInfo)e.Node.Tag).ItemType != TREEITEMDATA.AddtionalCostTable4) || (((TreeNodeInfo)e.Node.Tag).SPID == GlobalVariant.m_nCurrentSPID))
                        {
                            bNeedLockFresh = true;
                            User32.SetRedraw(this, false);

                            SwitchBottomPane(false, TREEITEMDATA.AddtionalCostTable4);

                            Panel_Tab5BInfo panelTabInfo = new Panel_Tab5BInfo();
                            SwitchUpRightPanel(panelTabInfo, BorderStyle.Fixed3D);
                        }
#endregion
                            break;
                        case TREEITEMDATA.AddtionalCostTable5://表六－技术经济指标表
#region 主视图－－选中树目录-表六
                            if ((((TreeNodeInfo)e.Node.Tag).ItemType != TREEITEMDATA.AddtionalCostTable5) || (((TreeNodeInfo)e.Node.Tag).SPID == GlobalVariant.m_nCurrentSPID))
                        {
                            bNeedLockFresh = true;
                            User32.SetRedraw(this, false);

                            SwitchBottomPane(true, TREEITEMDATA.AddtionalCostTable5);

                            Panel_Tab6Info panelTabInfo = new Panel_Tab6Info();
                            SwitchUpRightPanel(panelTabInfo, BorderStyle.Fixed3D);
                        }
#endregion
                            break;
                        // Item types without a case leave the current panels in place and never
                        // suspend redraw.
                        default: break;
                    }        
                }
                catch (Exception excep)
                {
                    // Any exception while switching views is shown as a message box titled 错误.
                    // Execution then continues into finally, so painting is still restored after a
                    // failed panel build.
                    System.Windows.Forms.MessageBox.Show(this, "" + excep.Message, "错误");
                }
                finally
                {
                    // Redraw is re-enabled only if some case turned it off. Refresh then repaints
                    // the whole control once, after the swap is complete.
                    if (bNeedLockFresh)
                    {
                        User32.SetRedraw(this, true);
                        this.Refresh();
                    }
                }
            }//大括号
        }


        /// <summary>
        /// 响应 treeView_LeftUpControl.BeforeSelect 事件
        /// </summary>
        /// <param name="sender">事件触发者</param>
        /// <param name="e">对象"树刷新之前"参数</param>
        private void treeView_LeftUpControl_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            // Each check below cancels the selection and returns as soon as it applies, so their
            // order decides which rule wins. The save prompt for the outgoing view is reached only
            // after all of them pass.
            try
            {
                // A selection of the second root that comes from code (action Unknown) is
                // cancelled, so programmatic selection never switches the view to that node.
                if (e.Action == TreeViewAction.Unknown && e.Node == treeView_LeftUpControl.Nodes[1])
                {
                    e.Cancel = true;   //文档节点不可刷新视图
                    return; 
                }
                // The first root can only be selected with the mouse. Keyboard or programmatic
                // selection of it is refused.
                if (e.Node == treeView_LeftUpControl.Nodes[0] && e.Action != TreeViewAction.ByMouse)
                {
                    //文档节点不可刷新视图
                    e.Cancel = true;
                    return;
                }

                // While m_bInOperating is set, no selection change is allowed, so the current
                // panel stays put during the operation.
                if (this.m_bInOperating)
                {
                    e.Cancel = true;
                    return;
                }

                //选择了除文档节点以外的节点
                if (((treeView_LeftUpControl.Nodes.Count > 1)) && (((TreeNodeInfo)e.Node.Tag).ItemType == TREEITEMDATA.Document) && !(treeView_LeftUpControl.Nodes.Contains(m_directCreateSPNode)))
                {
                    e.Cancel = true;
                    return;
                }

                //真网版且为只读属性时，不可添加单项工程
                if ((GlobalVariant.m_bTrueNetVersionProject) && ((TreeNodeInfo)e.Node.Tag).ItemType == TREEITEMDATA.SP_Tree && (GlobalVariant.m_bReadOnly))
                {
                    e.Cancel = true;
                    return;
                }
               
                TreeNodeInfo info = (TreeNodeInfo)e.Node.Tag;
                // A project-tree node opens the project information dialog in place of a view. The
                // selection is cancelled so the previous node and its panel stay current.
                if (info.ItemType == TREEITEMDATA.ProjectTree)  //选项目树，弹出项目信息对话框
                {
                    Do项目信息();
                    e.Cancel = true;
                    return;
                }

                if (info.ItemType == TREEITEMDATA.Document)// 展开的树根
                {
                    // Selecting the document root starts a new project and cancels the selection,
                    // so AfterSelect does not run for this node.
                    Do新建项目();
                    e.Cancel = true;
                    return;
                }

                if (info.ItemType == TREEITEMDATA.DocumentAndSingleEngineer)
                {
                    // Starts a new project together with a single project. The selection is
                    // cancelled, so the tree's own expansion does the rest, not a view switch.
                    Do新建项目及单项();
                    e.Cancel = true;  //设置了自动 展开文档！
                    return;
                }
                
// 刷新前 准备处理当前视图
                if (m_curSelectedNode == null)
                    return;
                
                #region 需要时从内存 保存 换新视图前 旧视图数据
                // m_curSelectedNode still points to the node whose panel is showing, because only
                // AfterSelect updates it.
                TreeNodeInfo oldInfo = (TreeNodeInfo)m_curSelectedNode.Tag;


            
                // Only old views whose item type has a numeric value from 8 up to 36 inclusive are
                // checked for unsaved changes. For example, 8 is checked and 37 is not.
                if (8 <= (int)oldInfo.ItemType && (int)oldInfo.ItemType < 37)
                {
                    panelBaseControl oldPanelControl = null;
                    // Takes the first panelBaseControl found in the upper-right area as the
                    // outgoing panel. Controls of other types are skipped.
                    foreach (Control ctr in panel_UpRightView.Controls) // 换视图前找到当前视图控件
                    {
                        if (ctr is panelBaseControl)
                        {
                            oldPanelControl = ctr as panelBaseControl;
                            break;
                        }
                    }
                    // The prompt appears only for a modified panel in a writable project. In
                    // read-only mode, or with nothing changed, the switch goes ahead silently.
                    if (oldPanelControl != null && oldPanelControl.IsModified && !GlobalVariant.m_bReadOnly)
                    {
                        DialogResult result = MessageBox.Show(this, "当前页有数据改变，是否保存？", GlobalVariant.TitleString, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                        if (result == DialogResult.Cancel)
                        {
                            // Cancel keeps the user on the modified page by vetoing the new
                            // selection. No discards the edits by letting the selection proceed
                            // without saving.
                            e.Cancel = true;
                        }
                        else if (result == DialogResult.Yes && oldPanelControl != null)
                        {
                            // Yes saves the outgoing panel before the new one replaces it. The
                            // selection then proceeds to AfterSelect.
                            oldPanelControl.SaveData();
                        }
                    }
                } 
#endregion
            }
            catch (Exception excep)
            {
                // Exceptions in the checks or in SaveData are reported in a message box. e.Cancel
                // keeps whatever value it had when the exception occurred.
                System.Windows.Forms.MessageBox.Show(this, "" + excep.Message, "错误");
            }
        }

        // Purpose:按鼠标所指节点设置左上树视图的鼠标指针      -->treeView_LeftUpControl.MouseMove+=
        private void treeView_LeftUpControl_MouseMove(object sender, MouseEventArgs e)
        {
            // With more than one root, the cursor depends on what lies under the pointer. Over the
            // first root it is No or Hand, over any other node it is Hand, and over empty space it
            // is Default.
            if(( treeView_LeftUpControl.Nodes.Count > 1))//说明不是没有
            {// 将鼠标指针改成“可可手形”
                // GetNodeAt uses client coordinates, which the MouseEventArgs position of this
                // tree already supplies.
                if(( treeView_LeftUpControl.GetNodeAt(e.X,e.Y)== treeView_LeftUpControl.Nodes[0]))
                {
                    if((!treeView_LeftUpControl.Nodes.Contains(this.m_directCreateSPNode)))
                    { //不存在 新建文档下的单项工程
                        // Over the first root, with no directly created SP node among the roots,
                        // the No cursor shows when this is not the true-net edition or the project
                        // is read-only. In every other case the cursor is a hand.
                        if( (!GlobalVariant.m_bTrueNetVersionProject) || (GlobalVariant.m_bReadOnly))
                        {//不是真网版 或 项目文档只读
                            this.treeView_LeftUpControl.Cursor = Cursors.No;//鼠标类型没有要编辑的节点 
                            return;
                        }
                    }
                    
                    treeView_LeftUpControl.Cursor = Cursors.Hand;//手型鼠标指针
                    return;
                }
                else if (treeView_LeftUpControl.GetNodeAt(e.X, e.Y) != null)
                {
                    treeView_LeftUpControl.Cursor = Cursors.Hand;
                    return;
                }
                else
                {
                    treeView_LeftUpControl.Cursor = Cursors.Default;
                    return;
                }

            }
            else if (this.treeView_LeftUpControl.Nodes.Count == 1 && !GlobalVariant.m_bTrueNetVersionProject)
            {
                // With a single root outside the true-net edition, the hand appears only over that
                // root. The rest of the tree uses the default cursor.
                if (this.treeView_LeftUpControl.GetNodeAt(e.X, e.Y) == treeView_LeftUpControl.Nodes[0])
                {
                    treeView_LeftUpControl.Cursor = Cursors.Hand;
                    return;
                }
                else
                {
                    treeView_LeftUpControl.Cursor = Cursors.Default;
                    return;
                }
            }
            else if (this.treeView_LeftUpControl.Nodes.Count == 1 && GlobalVariant.m_bReadOnly)
            {
                // This branch is reached only in the true-net edition, because the previous branch
                // took the other case. With one root in a read-only project the cursor is No. In a
                // writable true-net project, or with no nodes at all, the cursor is left
                // unchanged.
                treeView_LeftUpControl.Cursor = Cursors.No;
            }
        }

        //Purpose: 选择新的树项目 或 先前已打开的树目下的结点换 对应的左下表格

        private void treeView_BottomLeftView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Selecting the node that is already current does nothing, which avoids refilling the
            // bottom-right view. The comparison is by reference to the stored node.
            if((m_nodeOfLeftBottom != null)
                && (m_nodeOfLeftBottom == e.Node))
            { //如果所选结点是原来选中的结点则返回
                return;
            }
            else
            {
                m_nodeOfLeftBottom = e.Node;
            }

            // The fill depends on the upper-left tree, so that tree must have a selected node
            // whose Tag is a TreeNodeInfo.
            TREEITEMDATA eItemType = ((TreeNodeInfo)treeView_LeftUpControl.SelectedNode.Tag).ItemType;

            switch (eItemType)
            {
                // For table three, the bottom-right view follows the static output mode held by
                // Panel_Tab3AInfo. For example, 按材料 fills the view as InstallCostTableZC, and
                // 按机架应用 fills it as InstallChildCostTable.
                case TREEITEMDATA.EquipmentCostTable:
                    //若Panel_Tab3AInfo中保存输出格式变量值为0即明细
                    switch (Panel_Tab3AInfo.g_eViewEnum)
                    {
                        case ViewEnum.按线路:
                            FillBottomRightViewAccording(m_nodeOfLeftBottom.Tag, TREEITEMDATA.EquipmentCostTable);
                            break;
                        case ViewEnum.按材料:
                            FillBottomRightViewAccording(m_nodeOfLeftBottom.Tag, TREEITEMDATA.InstallCostTableZC);
                            break;
                        case ViewEnum.按费用类别:
                            FillBottomRightViewAccording(m_nodeOfLeftBottom.Tag, TREEITEMDATA.InstallCostTable);
                            break;
                        case ViewEnum.按机架应用:
                            FillBottomRightViewAccording(m_nodeOfLeftBottom.Tag, TREEITEMDATA.InstallChildCostTable);
                            // A view mode not listed here fills nothing, although
                            // m_nodeOfLeftBottom has already been updated.
                            break;
                    }
                    break;
                case TREEITEMDATA.InstallCostTable:
                     // Passes the upper-tree item type unchanged, giving the same result as the
                     // default branch.
                     FillBottomRightViewAccording(m_nodeOfLeftBottom.Tag, TREEITEMDATA.InstallCostTable);
                    break;
                default:
                    // Every other item type fills the bottom-right view using the upper-tree item
                    // type as it stands.
                    FillBottomRightViewAccording(m_nodeOfLeftBottom.Tag, eItemType);
                    break;
            }
        }


        #region 1用到数据库配置文件 
        /// <summary>
        /// 定义 参数设置 视图中的各信息页
        /// </summary>
        private void TreatSelectViewGeneralControlInfo()
        {
            // Existing tab pages are cleared first, so calling this again rebuilds the set instead
            // of adding duplicate pages.
            baseDialogContainer.ClearAllTabPages(); //清空BaseDialogContainer容器中tabpage

            //新加DialogContainer
            baseDialogContainer.Tag = TREEITEMDATA.ParameterSetting;                                        //参数设置
            // Pages are added in display order. Each one pairs a caption with the item type that
            // decides what the page shows, running from general info through tables one to five to
            // print settings.
            baseDialogContainer.AddPage(new DialogContainer("总体信息", TREEITEMDATA.ParameterSetting));     //总体信息
            baseDialogContainer.AddPage(new DialogContainer("表一信息", TREEITEMDATA.EncircleOfTab1));       //表一信息
            baseDialogContainer.AddPage(new DialogContainer("表二信息", TREEITEMDATA.EncircleOfTab2));       //表二信息
            baseDialogContainer.AddPage(new DialogContainer("表三信息", TREEITEMDATA.EncircleOfTab3));       //表三信息
            baseDialogContainer.AddPage(new DialogContainer("表四信息", TREEITEMDATA.EncircleOfTab4));       //表四信息
            baseDialogContainer.AddPage(new DialogContainer("表五信息", TREEITEMDATA.EncircleOfTab5));       //表五信息
            baseDialogContainer.AddPage(new DialogContainer("打印信息", TREEITEMDATA.PrintSetOfFG));        //打印信息
            // After all pages exist, the Apply button is enabled and the container is told to use
            // its temporary variant list for this parameter view.
            baseDialogContainer.BaseDialogContainer_EnableApplyButton(true);
            baseDialogContainer.NeedUseTmpVariantList = true;
        }



        #endregion

    }

}
