/*
 * Runs the main view's menu commands and keeps the lower tree and the lower-right grid in step
 * with outside selection events. ExecMenuCmd keeps only the text after the last dot of the command
 * string and switches on it to save, regenerate, print, import, export, open dialogs or move the
 * upper tree's selection. Most cases share state: GlobalVariant.m_nCurrentSPID, m_curSelectedNode
 * and the first control in panel_UpRightView, which is used as the current panelBaseControl. The
 * material grid is filled from a table looked up in m_sortedMaterialTable by a
 * "libraryID-priceName" key, or loaded afresh when a reload is forced. The ration and book
 * handlers move the lower tree and grid to match an outside selection, and
 * FindAndSelectTheTreeNode clears m_bNeedSelectBottomRightGridCtrl while it walks the tree.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using ExportExcelTable;
using brareria.RenveZa;
using brareria.ZennoTo;
using brareria.LantaNor;
using brareria.RenraTia;
using brareria.VelvaFen;

namespace brareria
{
	/// <summary>
	/// 主视图控件 的摘要说明。
	/// </summary>
    public partial class 主视图控件 : 主视图控件基类
    {
        /// <summary>
        /// Returns false only when 全部生成 throws. Every other path, including unknown commands, a
        /// cancelled delete and a save whose conditions fail, returns true.
        /// </summary>
        public override bool ExecMenuCmd(string item)
        {
            string strCommand = item;
            // For "菜单.文件.保存" the last dot is found and Substring keeps "保存". Because the test is
            // nIndex > 0, a leading dot is kept: ".保存" stays unchanged and matches no case.
            int nIndex = strCommand.LastIndexOf(".");
            if(nIndex > 0)
            {
                strCommand = strCommand.Substring(nIndex + 1);
            }
            switch(strCommand)
            {
                case "保存":
                    // Saving needs an open project and a selected node whose ItemType is at least
                    // 9 and below 37. If any of these fails, the case breaks and the method still
                    // returns true. If they all hold, it returns true whether or not data was
                    // saved.
                    if(GlobalVariant.bHasProjectOpened && 
                        m_curSelectedNode != null && 
                        (int)((TreeNodeInfo)this.m_curSelectedNode.Tag).ItemType >= 9 
                        &&(int)((TreeNodeInfo)this.m_curSelectedNode.Tag).ItemType < 37)
                    {
                        // The first control of the upper-right panel is taken as the active
                        // panelBaseControl, and SaveData runs only when that panel reports
                        // IsModified.
                        if(((panelBaseControl)this.panel_UpRightView.Controls[0]).IsModified)
                        {
                            if(this.panel_UpRightView.Controls.Count > 0)
                            {
                                // WaitCursor is created in a using block, so it is disposed when
                                // the block exits, even if SaveData throws.
                                using(new WaitCursor(this.FindForm()))
                                {
                                    (this.panel_UpRightView.Controls[0] as panelBaseControl).SaveData();
                                }
                            }
                        }
                        return true;
                    }
                    break;
                case "全部生成":
                    using(new WaitCursor(this.FindForm()))
                    {
                        try
                        {
                            // Rebuilds every table of the current single project, passing
                            // NULLTREE. Do全部生成后刷新 runs only if TreatAllTable finishes. Any
                            // exception is shown with its message and makes ExecMenuCmd return
                            // false.
                            TableTreatCls TTCls = new TableTreatCls(GlobalVariant.m_nCurrentSPID);
                            TTCls.TreatAllTable(TREEITEMDATA.NULLTREE);
                            Do全部生成后刷新();
                        }
                        catch(Exception exc)
                        {
                            CommonForm.ShowExceptionInfoForm(0, "数据全程刷新处理出错！", exc.Message);
                            return false;
                        }
                    }
                    break;
                case "全部打印":
                    // The same PrinterSettings object goes first to the print-all dialog and then,
                    // only on OK, to PrintAllReportPage. The created PrintAllReportPage object is
                    // not stored or used afterwards.
                    System.Drawing.Printing.PrinterSettings printSet= new System.Drawing.Printing.PrinterSettings();
                    GARLETORPrintAllDlg dlg= new GARLETORPrintAllDlg(printSet);
                    if(DialogResult.OK == dlg.ShowDialog(this))
                    {
                        new PrintAllReportPage(GlobalVariant.m_nCurrentSPID, NorvaNia.Tool.ConnectionProject, printSet);
                    }
                    break;
                case "设置归档标志":
                    // bData is the requested new read-only state. The global flag is flipped, and
                    // saved under "是否归档" for the current project, only when SetReadOnlyState
                    // reports success.
                    bool bData = !GlobalVariant.m_bReadOnly;
                    if(this.SetReadOnlyState(bData))
                    {
                        GlobalVariant.m_bReadOnly = !GlobalVariant.m_bReadOnly;
                        //标志GlobalVariant
                        GlobalVariant.g_variantList.Add("是否归档", GlobalVariant.m_bReadOnly, DataType.BOOL, GlobalVariant.m_nCurrentSPID);

                        //刷新当前子视图的button状态
                        if(this.m_curSelectedNode != null && 
                            (int)((TreeNodeInfo)this.m_curSelectedNode.Tag).ItemType >= 9 
                            && (int)((TreeNodeInfo)this.m_curSelectedNode.Tag).ItemType <= 32)
                        {
                            // Button states are reset only for selected ItemType values from 9 to
                            // 32 inclusive, a narrower range than the save case uses.
                            panelBaseControl pb = this.panel_UpRightView.Controls[0] as panelBaseControl;
                            pb.ResetButtonState();
                        }
                    }
                    break;
                case "设置密码":
                    // Shows the password dialog modally and ignores its result.
                    new SetPasswordDlg().ShowDialog(this);
                    break;
                case "项目汇总表":
                    // m_bStandardGYS decides which of the two summary dialogs opens.
                    if(GlobalVariant.m_bStandardGYS)
                    {
                        new ItemAssemble().ShowDialog(this);
                    }
                    else
                    {
                        new ItemCXAssemble().ShowDialog(this);
                    }
                    break;
                case "新建项目":
                    Do新建项目();
                    break;
                case "项目信息":
                    Do项目信息();
                    break;
                case "新建单项工程":
                    Do新建单项工程();
                    break;
                case "单项工程信息":
                    Do单项工程信息();
                    break;
                case "删除单项工程":
                    // Answering No ends the command without touching the tree, the node lists or
                    // the database.
                    DialogResult border= MessageBox.Show(this, "该操作将删除此单项工程的所有数据,是否继续?", GlobalVariant.TitleString, 
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if(border == DialogResult.No)
                    {
                        return true;
                    }
                    // The ID is captured before DeleteSPNode runs, so the list purges and the SQL
                    // below use the project that was current when the command began.
                    int deleteID = GlobalVariant.m_nCurrentSPID;
                    // If nothing is selected, or the selection is not a 建设项目 node, the node to
                    // delete is found with FindCurrentSPNode. Otherwise the selected node itself
                    // is deleted. Both branches then purge the same two lists.
                    if(this.m_curSelectedNode == null ||((TreeNodeInfo)m_curSelectedNode.Tag).ItemType != TREEITEMDATA.建设项目)
                    {   //删除的是工程节点
                        TreeNode nodeTochange = this.FindCurrentSPNode();
                        this.DeleteSPNode(nodeTochange);
                        int i;
                        // After RemoveAt, i is decremented so the element that moved into slot i
                        // is checked too. With SPIDs [5,5,7] and deleteID 5, both 5s are removed
                        // and 7 stays.
                        for(i=0; i<m_nodesAll.Count; i++)
                        {
                            if(((NodeInfo)m_nodesAll[i]).SPID == deleteID)
                            {
                                m_nodesAll.RemoveAt(i);
                                i--;
                            }
                        }
                        // m_nodesHide is purged by the same rule, so a deleted project leaves no
                        // entries in either list.
                        for(i=0; i<m_nodesHide.Count; i++)
                        {
                            if(((NodeInfo)m_nodesHide[i]).SPID == deleteID)
                            {
                                m_nodesHide.RemoveAt(i);
                                i--;
                            }
                        }
                    }
                    else
                    {                                                            //删除的是项目节点
                        this.DeleteSPNode(this.m_curSelectedNode);
                        for(int i=0; i<m_nodesAll.Count; i++)
                        {
                            if(((NodeInfo)m_nodesAll[i]).SPID == deleteID)
                            {
                                m_nodesAll.RemoveAt(i);
                                i--;
                            }
                        }
                        for(int i=0; i<m_nodesHide.Count; i++)
                        {
                            if(((NodeInfo)m_nodesHide[i]).SPID == deleteID)
                            {
                                m_nodesHide.RemoveAt(i);
                                i--;
                            }
                        }
                    }

                    // The summary rows of the deleted project are removed by a DELETE built from
                    // the integer ID. The statement runs in both branches, after the tree and list
                    // updates.
                    string strCmdDel = string.Format("Delete From 工程汇总数据表 Where 单项工程ID = {0}",deleteID.ToString());
                    NorvaNia.Tool.ExecuteProjectNonQuery(strCmdDel);
                    break;

                case "导入单项工程":
                    // The filter accepts only files with the GlobalVariant.m_strExtProj extension,
                    // and the file must exist. Only one file can be picked.
                    OpenFileDialog dlgImprot = new OpenFileDialog();
                    dlgImprot.DefaultExt = "\"" + GlobalVariant.m_strExtProj + "\"";
                    dlgImprot.Filter = "概预算工程文件(*." + GlobalVariant.m_strExtProj + ")|*." + GlobalVariant.m_strExtProj;
                    dlgImprot.ReadOnlyChecked = true;
                    dlgImprot.CheckFileExists = true;
                    dlgImprot.Multiselect = false;
                    dlgImprot.Title = "选择概预算工程文件";
                    if(dlgImprot.ShowDialog(this) == DialogResult.OK)
                    {
                        // ProjectReadAndWriter gets the chosen path. Only when its own dialog
                        // returns OK is the new project loaded, by the ID it reports in createdID.
                        ProjectReadAndWriter prw = new ProjectReadAndWriter(dlgImprot.FileName);
                        if(DialogResult.OK == prw.ShowDialog(this))
                        {
                            LoadSPInfo(prw.createdID);
                        }
                    }
                    break;

                case "导出单项工程":
                    // Each export below works on the current single project; the Excel and Word
                    // ones also take the project connection.
                    ProjectExporter.DoExport(GlobalVariant.m_nCurrentSPID);
                    break;
                case "单项工程转EXCEL":
                    CExportExcelTable.ExportExcel(NorvaNia.Tool.ConnectionProject, GlobalVariant.m_nCurrentSPID);
                    break;
                case "单项工程转WORD":
                    CExportWordDoc.ExportWord(NorvaNia.Tool.ConnectionProject, GlobalVariant.m_nCurrentSPID);
                    break;
                case "封面":
                    // These three Word exports report failure through a false return, and
                    // LastError is then shown in a message box.
                    CExportCover m_export = new CExportCover(NorvaNia.Tool.ConnectionProject,GlobalVariant.m_nCurrentSPID);
                    if(!m_export.DoExportWord())
                            MessageBox.Show(this,m_export.LastError,GlobalVariant.TitleString);
                    break;
                case "封二":
                    CExportCoverNext m_exportN = new CExportCoverNext(NorvaNia.Tool.ConnectionProject,GlobalVariant.m_nCurrentSPID);
                    if(!m_exportN.DoExportWord())
                            MessageBox.Show(this,m_exportN.LastError,GlobalVariant.TitleString);
                    break;
                case "编制说明":
                    CExportWeaveDesc  weavedesc = new CExportWeaveDesc(NorvaNia.Tool.ConnectionProject,GlobalVariant.m_nCurrentSPID);
                    if(!weavedesc.DoExportWord())
                        MessageBox.Show(this,weavedesc.LastError,GlobalVariant.TitleString);
                    break;
                case "文字替换管理":
                    // Any exception from building or showing this dialog is caught and ignored, as
                    // in the other dialog cases that use an empty catch.
                    try
                    {
                        ExportExcelTable.frmReplaceTextDlg m_ReplaceText = new ExportExcelTable.frmReplaceTextDlg();
                        m_ReplaceText.ShowDialog(this.FindForm());
                    }
                    catch{}
                    break;
                case "计算造价指标":
                    try
                    {
                        CalCostMarkerForm calcost = new CalCostMarkerForm();
                        calcost.ShowDialog(this.FindForm());
                    }
                    catch{}
                    break;
                case "工程投资分析表":
                        try
                        {
                            // ProjectAnasyle is disposed after DoIt returns or throws, and any
                            // exception is swallowed.
                            using(ProjectAnasyle projAnasyle = new ProjectAnasyle())
                            {
                                projAnasyle.DoIt(NorvaNia.Tool.ConnectionProject, GlobalVariant.m_nCurrentSPID);
                            }
                        }
                        catch { }
                        break;
                case "概预算总表(表一)":
                    // Each table command only changes the upper tree's selected node to the node
                    // FindTreeNode finds for that item type. The tree's own selection handling
                    // does the rest.
                    this.treeView_LeftUpControl.SelectedNode = FindTreeNode(TREEITEMDATA.概预算总表);
                    break;
                case "建安工程费用概预算表(表二)":
                    this.treeView_LeftUpControl.SelectedNode = FindTreeNode(TREEITEMDATA.建安工程费用概预算表);
                    break;
                case "建安工程量概预算表(表三甲)":
                    this.treeView_LeftUpControl.SelectedNode = FindTreeNode(TREEITEMDATA.建安工程量概预算表Ⅲ甲);
                    break;
                case "施工机械使用费概预算表(表三乙)":
                    this.treeView_LeftUpControl.SelectedNode = FindTreeNode(TREEITEMDATA.施工机械使用费概预算表Ⅲ乙);
                    break;
                case "国内需安设备表(表四甲)":
                    this.treeView_LeftUpControl.SelectedNode = FindTreeNode(TREEITEMDATA.国内需安设备表Ⅳ甲);
                    break;
                case "国内不需安设备表(表四甲)":
                    this.treeView_LeftUpControl.SelectedNode = FindTreeNode(TREEITEMDATA.国内不需安设备表Ⅳ甲);
                    break;
                case "国内维护设备表(表四甲)":
                    this.treeView_LeftUpControl.SelectedNode = FindTreeNode(TREEITEMDATA.国内维护设备及器具表Ⅳ甲);
                    break;
                case "国内设备明细表(表四甲)":
                    this.treeView_LeftUpControl.SelectedNode = FindTreeNode(TREEITEMDATA.国内设备明细表Ⅳ甲);
                    break;
                case "国内备品备件表(表四甲)":
                    this.treeView_LeftUpControl.SelectedNode = FindTreeNode(TREEITEMDATA.国内备品备件表Ⅳ甲);
                    break;
                case "国内主要材料表(表四甲)":
                    this.treeView_LeftUpControl.SelectedNode = FindTreeNode(TREEITEMDATA.国内主要材料表Ⅳ甲);
                    break;
                case "国内主要材料附表(表四甲)":
                    this.treeView_LeftUpControl.SelectedNode = FindTreeNode(TREEITEMDATA.国内主要材料附表Ⅳ甲);
                    break;
                case "工程建设其它费概预算表(表五甲)":
                    this.treeView_LeftUpControl.SelectedNode = FindTreeNode(TREEITEMDATA.国内工程其它费概预算表Ⅴ甲);
                    break;
                case "小型建设工程表(表六)":
                    this.treeView_LeftUpControl.SelectedNode = FindTreeNode(TREEITEMDATA.小型建设工程表Ⅵ);
                    break;
                case "引进需安设备表(表四乙)":
                    this.treeView_LeftUpControl.SelectedNode = FindTreeNode(TREEITEMDATA.引进需安设备Ⅳ乙);
                    break;
                case "引进不需安设备表(表四乙)":
                    this.treeView_LeftUpControl.SelectedNode = FindTreeNode(TREEITEMDATA.引进不需安设备Ⅳ乙);
                    break;
                case "引进备品备件表(表四乙)":
                    this.treeView_LeftUpControl.SelectedNode = FindTreeNode(TREEITEMDATA.引进备品备件Ⅳ乙);
                    break;
                case "引进设备明细表(表四乙)":
                    this.treeView_LeftUpControl.SelectedNode = FindTreeNode(TREEITEMDATA.引进设备明细Ⅳ乙);
                    break;
                case "引进维护器具表(表四乙)":
                    this.treeView_LeftUpControl.SelectedNode = FindTreeNode(TREEITEMDATA.引进维护器具Ⅳ乙);
                    break;
                case "引进主要材料表(表四乙)":
                    this.treeView_LeftUpControl.SelectedNode = FindTreeNode(TREEITEMDATA.引进主要材料Ⅳ乙);
                    break;
                case "引进工程其它费用概预算表(表五乙)":
                    this.treeView_LeftUpControl.SelectedNode = FindTreeNode(TREEITEMDATA.引进工程其它费Ⅴ乙);
                    break;
                // Both commands run the same data extraction.
                case "工程参考":
                case "工程数据导入":
                    Do提取数据();
                    break;
                case "表格信息":
                    this.treeView_LeftUpControl.SelectedNode = FindTreeNode(TREEITEMDATA.工程概述);
                    break;
                case "控制信息":
                    // nType stays 0 when no node is selected or the selected type matches no case.
                    // For example, a selected 概预算总表 gives 2, the same code 表一取费信息 passes below.
                    int nType = 0;
                    if(this.m_curSelectedNode != null)
                    {
                        TreeNodeInfo inf= (TreeNodeInfo)this.m_curSelectedNode.Tag;
                        TREEITEMDATA nData= inf.ItemType;
                        switch(nData)
                        {
                            case TREEITEMDATA.概预算总表:
                                nType = 2;
                                break;
                            case TREEITEMDATA.建安工程费用概预算表:
                                nType = 3;
                                break;
                            case TREEITEMDATA.建安工程量概预算表Ⅲ甲:
                            case TREEITEMDATA.施工机械使用费概预算表Ⅲ乙:
                            case TREEITEMDATA.建安工程环保水保概预算表:
                                nType = 4;
                                break;
                            case TREEITEMDATA.国内工程其它费概预算表Ⅴ甲:
                                nType = 6;
                                break;
                            default:
                                // && binds tighter than ||, so the enum-ordinal range from
                                // 国内需安设备表Ⅳ甲 to 国内主要材料附表Ⅳ甲, inclusive, is one alternative beside
                                // the six named types, and all of them give 5.
                                if((int)nData >= (int)TREEITEMDATA.国内需安设备表Ⅳ甲 && (int)nData <= (int)TREEITEMDATA.国内主要材料附表Ⅳ甲
                                    || nData == TREEITEMDATA.主要设备表
                                    || nData == TREEITEMDATA.价差表
                                    || nData == TREEITEMDATA.进口设备费用计算表
                                    || nData == TREEITEMDATA.进口贸易卡
                                    || nData == TREEITEMDATA.引进外币折算表
                                    || nData == TREEITEMDATA.机械台班单价
                                    )
                                {
                                    nType = 5;
                                }
                                break;
                        }
                    }
                    this.Exec控制信息Cmd(nType);
                    break;
                // These fixed codes match the ones 控制信息 derives (2 to 6). Codes 0 and 7 are
                // reached only through these two commands.
                case "总体取费信息": this.Exec控制信息Cmd(0); break;
                case "表一取费信息": this.Exec控制信息Cmd(2); break;
                case "表二取费信息": this.Exec控制信息Cmd(3); break;
                case "表三取费信息": this.Exec控制信息Cmd(4); break;
                case "表四甲取费信息": this.Exec控制信息Cmd(5); break;
                case "表五取费信息": this.Exec控制信息Cmd(6); break;
                case "打印控制信息": this.Exec控制信息Cmd(7); break;
                case "保存项目信息":
                    // Both handlers run with no arguments and act on state they read themselves.
                    SaveFileInfo();
                    break;
                case "多项目汇总":
                    CollectionDataInfo();
                    break;
                case "特殊配置":
                    try
                    {
                        SpecialConfigForm SCF = new SpecialConfigForm();
                        SCF.ShowDialog(this.FindForm());
                    }
                    catch{}
                    break;
                case "计算器":
                    System.Diagnostics.Process proc = new System.Diagnostics.Process();
                    // Starts Calc.exe with no arguments. Windows resolves the name through its
                    // normal executable search.
                    proc.StartInfo.FileName = "Calc.exe";
                    proc.StartInfo.Arguments = "";
                    proc.Start();
                    break;
                case "关于":
                    CommonForm.ShowAboutForm();
                    break;
                case "打印":
                    try
                    {
                        // The batch-print form is disposed when the using block ends, and any
                        // exception from it is swallowed.
                        using(批量打印Form m_批量打印 = new 批量打印Form())
                        {
                            m_批量打印.ShowDialog(this);
                        }
                    }
                    catch(Exception)
                    {
                    }
                    break;
            }
            return true;
        }

        private void OnMatLibPriceChanged(object sender, LibPriceChangedEventArgs e)
        {
            // Only material price changes matter here; device or other library changes return at
            // once.
            if(!e.BeMaterial)
            {
                return;
            }

            try
            {
                // Passes true so the cached material table is bypassed and reloaded with the new
                // prices. Failures are silently ignored.
                this.GetMaterialTable(true);
            }
            catch(Exception)
            {
            }
        }

        private string GetDeviceTableSortedKey(out int nDeviceLibID, out string strPricName)
        {
            // Both values are read for the current single project. With library ID 12 and price
            // name "P", the key is "12-P".
            nDeviceLibID = GlobalVariant.g_variantList.GetIntValue("设备库ID", GlobalVariant.m_nCurrentSPID);
            strPricName = GlobalVariant.g_variantList.GetStringValue("国内设备单价", GlobalVariant.m_nCurrentSPID);
            return string.Format("{0}-{1}", nDeviceLibID, strPricName);
        }

        /// <summary>
        /// Convenience overload that discards the library ID and price name and returns only the
        /// key.
        /// </summary>
        private string GetDeviceTableSortedKey()
        {
            int nDeviceLibID;
            string strPricName;
            return GetDeviceTableSortedKey(out nDeviceLibID, out strPricName);
        }

        /// <summary>
        /// Parameterless form that discards the out values. The key has the same "ID-price" shape
        /// as the device key, but it is built from the material settings.
        /// </summary>
        private string GetMaterialTableSortedKey()
        {
            int nMaterialID;
            string strPrice;
            return GetMaterialTableSortedKey(out nMaterialID, out strPrice);
        }

        private string GetMaterialTableSortedKey(out int nMaterialID, out string strPrice)
        {
            // The key changes whenever the material library or its price column changes for the
            // project, so each pair can map to its own cached table.
            nMaterialID = GlobalVariant.g_variantList.GetIntValue("材料库ID", GlobalVariant.m_nCurrentSPID);
            strPrice = GlobalVariant.g_variantList.GetStringValue("国内主材单价", GlobalVariant.m_nCurrentSPID);
            return string.Format("{0}-{1}", nMaterialID, strPrice);
        }

        /// <summary>
        /// 材料表表视图
        /// </summary>
        /// <param name="bAlwaysReload">强制重新读取材料表</param>
        private void GetMaterialTable(bool bAlwaysReload)
        {
            // With bAlwaysReload false, the key is looked up in m_sortedMaterialTable and a hit
            // reuses the cached table's DefaultView. A miss or a forced reload calls
            // LoadMaterialLib and UpdateLibID. This method does not insert the new table into
            // m_sortedMaterialTable itself.
            int nMaterialID;
            string strPrice;
            string key = this.GetMaterialTableSortedKey(out nMaterialID, out strPrice);

            // 如果需要强制更新，则索引值为-1
            int index = bAlwaysReload ? -1 : this.m_sortedMaterialTable.IndexOfKey(key);
            System.Data.DataView dvDataView;
            if(-1 == index)
            {
                System.Data.DataTable newMaterialTable = LoadMaterialLib(nMaterialID, strPrice);
                this.UpdateLibID(nMaterialID, strPrice, "材料库");
                dvDataView = newMaterialTable.DefaultView;
            }
            else
            {
                dvDataView = (this.m_sortedMaterialTable.GetByIndex(index) as System.Data.DataTable).DefaultView;
            }
            // The static m_dtAllMaterialTable is pointed at the current table on every call, even
            // when the grid is already bound to this view.
            Panel_Tab4AllMaterialBase.m_dtAllMaterialTable = dvDataView.Table;
            // The grid is rebound only when its DataSource differs. RowFilter is cleared first, so
            // the rebound grid starts with every row of the table.
            if(this.dataGrid_BottomRightView.DataSource != dvDataView)
            {
                dvDataView.RowFilter="";
                this.Reset_dataGrid_BottomRightView_DataSource(dvDataView);
            }
        }

        private void treeView_LeftUpControl_BeforeCollapse(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
        {
            // Top-level nodes can never collapse; the event is cancelled for them.
            if(e.Node.Parent == null)
            {
                e.Cancel = true;
                return;
            }
            // 如果选择的节点在e.Node中
            TreeNode node = this.treeView_LeftUpControl.SelectedNode;
            // Nothing needs saving when there is no selection or the collapsing node is itself
            // selected.
            if(node == null || node == e.Node)
            {
                return;
            }

            // The selection is inside the collapsing branch when its FullPath starts with the
            // branch's FullPath. Otherwise the collapse goes ahead silently.
            if(!node.FullPath.StartsWith(e.Node.FullPath))
            {
                return;
            }

            // Only selected item types from 8 up to, but not including, 37 can hold edits, so only
            // those are checked for unsaved changes.
            if((int)(((TreeNodeInfo)node.Tag).ItemType) >= 8 
                && (int)(((TreeNodeInfo)node.Tag).ItemType) < 37)
            {
                panelBaseControl pb = null;
                // Uses the first control in the upper-right panel that is a panelBaseControl,
                // skipping any other controls before it.
                foreach(Control control in this.panel_UpRightView.Controls)
                {
                    if(control is panelBaseControl)
                    {
                        pb = control as panelBaseControl;
                        break;
                    }
                }
                // The prompt appears only for a modified panel in a project that is not read-only.
                if(pb != null && pb.IsModified && !GlobalVariant.m_bReadOnly)
                {
                    DialogResult dr = MessageBox.Show(this, "当前页有数据改变，是否保存？", GlobalVariant.TitleString, 
                        MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                    // Cancel keeps the branch open. Yes saves and then lets the collapse proceed.
                    if(dr == DialogResult.Cancel)
                    {
                        e.Cancel = true;
                        return;
                    }
                    if(dr == DialogResult.Yes)
                    {
                        if(pb != null)
                        {
                            pb.SaveData();
                        }
                    }
                    else
                    {
                        // No discards the edits by clearing m_curSelectedNode; the collapse
                        // proceeds without saving.
                        this.m_curSelectedNode = null;
                    }
                }
            }
        }

        #region 为当前选中的定额,操作主视图
        /// <summary>
        /// 通过定额的定位,选择主视图的选择结点
        /// </summary>
        /// <param name="ind">定额的ind</param>
        /// <returns>选择是否成功</returns>
        private bool FindAndSelectTheTreeNode(int ind)
        {
            // The flag is cleared so that selecting a node during the search does not also select
            // a row in the bottom-right grid. finally restores it even if the search throws. If an
            // exception occurs, dooiter keeps its initial value true.
            bool dooiter = true;
            try
            {
                this.m_bNeedSelectBottomRightGridCtrl = false;
                dooiter = OrderTreeNode(this.treeView_BottomLeftView.Nodes, ind);
            }
            catch (Exception)
            {
            }
            finally
            {
                this.m_bNeedSelectBottomRightGridCtrl = true;
            }
            return dooiter;
        }

        /// <summary>
        /// 迭代查找匹配定额的主视图结点
        /// </summary>
        /// <param name="nodes">被查找的视图</param>
        /// <param name="ind">定额的ind</param>
        /// <returns>是否找到</returns>
        private bool OrderTreeNode(TreeNodeCollection nodes, int ind)
        {
            // Depth-first search that compares only leaf nodes, by their CodeType.ID; branch
            // nodes' own IDs are never tested. The first matching leaf becomes the selected node
            // and stops the search at every level. For example, a chapter whose only leaf section
            // has ID 40 is found for ind 40.
            bool ret = false;
            foreach (TreeNode node in nodes)
            {
                if (node.Nodes.Count > 0)
                    ret = OrderTreeNode(node.Nodes, ind);
                else
                {
                    ret = (((CodeType)node.Tag).ID == ind);
                    if (ret)
                    {
                        this.treeView_BottomLeftView.SelectedNode = node;
                    }
                }
                if (ret)
                    break;
            }
            return ret;
        }
        #endregion

        #region 接口操作
        /// <summary>
        /// 当前选择定额的响应函数
        /// </summary>
        /// <param name="sender">sender(定额,原始定额)</param>
        /// <param name="e">参数数据类型</param>
        private void OnRationInputChanged(object sender, GARLETORGetCurSelRation e)
        {
            try
            {
                // A null e means the sender is a ration code string and the grid should jump to
                // it. A non-null e means the caller is asking for the grid's current code.
                if (e == null)
                {
                    #region 非接口定额操作
                    string strRation = (string)sender;
                    // The first two characters pick the catalogue kind: "SB" and "估7" map to "DS",
                    // and "XB" maps to "TX". For example, "XB0012" gives "TX". Any other prefix is
                    // ignored, and codes shorter than two characters throw into the outer catch.
                    string strKey = strRation.Substring(0, 2);
                    if (strKey == "SB" || strKey == "估7")
                    {
                        strKey = "DS";
                    }
                    if (strKey == "XB")
                    {
                        strKey = "TX";
                    }
                    if (strKey != "TX" && strKey != "DS")
                    {
                        return;
                    }

                    DataView DV = (DataView)(this.dataGrid_BottomRightView.DataSource);

                     // If the grid's first row has a different prefix, the wrong catalogue is
                     // showing. The first top-level node whose text contains 线路 (for TX) or 设备
                     // (for DS) is selected. If no node matches, nothing more happens.
                     if( ((string)DV[0]["定额编号"]).Substring(0, 2) != strKey)
                     {
                        bool bIsFind = false;
                        string typeWork = (strKey == "TX") ? "线路" : "设备";
                        foreach (TreeNode node in this.treeView_BottomLeftView.Nodes)
					    {
						    if (node.Text.IndexOf(typeWork) != -1)
						    {
							    bIsFind    = true;                            
							    this.treeView_BottomLeftView.SelectedNode = node;
                                break;
						    }
					    }
                        if (!bIsFind)
                        {
                            return;
                        }
                     }

                    // DataSource is read again here, rather than reusing DV, because the tree
                    // selection just made may have rebound the grid.
                    DataView dataView = (DataView)(this.dataGrid_BottomRightView.DataSource);
                    // Single quotes in the code are doubled so they stay literal inside the Like
                    // pattern. The trailing * matches every code that starts with the given text,
                    // and the results come back ordered by 定额编号.
                    DataRow[] rows = dataView.Table.Select("定额编号 Like '" + strRation.Replace("'", "''") + "*'", "定额编号");
                    if (rows.Length > 0)
                    {
                        // DataView.Find needs Sort set to the key column. It returns the row's
                        // position in the sorted view, and that position is what
                        // SelectBottomRightDataGrid receives. The first row found wins.
                        dataView.Sort = "定额编号";
                        foreach (DataRow dataRow in rows)
                        {
                            int tempInd = dataView.Find(dataRow["定额编号"]);
                            if (tempInd >= 0)
                            {
                                SelectBottomRightDataGrid(tempInd);
                                break;
                            }
                        }
                    }
                    #endregion
                }
                else
                {
                    #region 接口交互操作
                    // With no current row, e is left unchanged and the caller sees OK unset.
                    if (this.dataGrid_BottomRightView.CurrentRowIndex == -1)
                        return;

                    DataView dataView = (DataView)(this.dataGrid_BottomRightView.DataSource);
                    // OK is set and the current row's 定额编号 is returned to the caller through
                    // e.Ration.
                    e.OK = true;
                    e.Ration = (string)dataView[this.dataGrid_BottomRightView.CurrentRowIndex]["定额编号"];
                    #endregion
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 书本改变响应函数
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">参数数据类型</param>
        private void BookNoduleIndexChanged(object sender, GARLETORBookNoduleIDChangedArgs e)
        {
            // Moves the lower-left tree when the outside section index no longer matches the
            // selected node. Without a selection there is nothing to compare against.
            if (this.treeView_BottomLeftView.SelectedNode == null)
                return;
            CodeType type = this.treeView_BottomLeftView.SelectedNode.Tag as CodeType;
            // Opens the ration connection only if it is not already open; it is not closed
            // afterwards.
            if (NorvaNia.Tool.ConnectionRation.State != ConnectionState.Open)
                NorvaNia.Tool.OpenRationConnection();
            // Joins the section with its chapter to get the section, chapter and book IDs for
            // e.NewIndex. The reader is closed before the IDs are used.
            System.Data.OleDb.OleDbCommand oledbRation = NorvaNia.Tool.GetRationCommand(string.Format("Select A.ID as 小节ID,A.章ID,B.手册ID From 定额手册节表 as A,定额手册章表 as B Where A.ID = {0} And A.章ID = B.ID ", e.NewIndex));
            System.Data.OleDb.OleDbDataReader oleDataReader = oledbRation.ExecuteReader();
            int inodeID = -1;
            int ichapterID = -1;
            int ibookID = -1;
            if (oleDataReader.Read())
            {
                inodeID = oleDataReader.GetInt32(0);
                ichapterID = oleDataReader.GetInt32(1);
                ibookID = oleDataReader.GetInt32(2);
            }
            oleDataReader.Close();
            // If no row came back, all three IDs stay -1 and the handler stops.
            if (ibookID < 0 || inodeID < 0 || ichapterID < 0)
                return;
            // A reselect is needed when the selected node is a book, chapter, section or nodule
            // whose ID differs from the matching level of the new section. In that case
            // FindAndSelectTheTreeNode looks for e.NewIndex among the leaves.
            if ((type.IsBook() && ibookID != type.ID)        //转册
                || (type.IsChapter() && ichapterID != type.ID)   //转章
                || ((type.IsSection() || type.IsNodule()) && type.ID != inodeID)                 //转小节
            )
            {
                //需要处理的节点
                if (!this.FindAndSelectTheTreeNode(e.NewIndex))
                    return;
            }
        }

        /// <summary>
        /// 替换数据行要求
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">参数数据类型</param>
        private void ReplaceDataRowRequire(object sender, EventArgs e)
        {
            // Rows are gathered in reverse order, and the current row is used only when nothing is
            // selected. Exactly one row must remain. For example, selections 2 and 5 give [5,2]
            // and the request is dropped, while no selection with current row 3 gives [3].
            DataView dataView = (DataView)this.dataGrid_BottomRightView.DataSource;
            // 首先应处理被选中行
            ArrayList rows = new ArrayList();
            rows.Clear();
            // 顺序全变成倒序
            for(int i=dataView.Count-1; i > -1 ; i--)
            {
                if (this.dataGrid_BottomRightView.IsSelected(i))
                {
                    rows.Add(i);
                }
            }
            if(rows.Count == 0 && 
                this.dataGrid_BottomRightView.CurrentRowIndex >= 0 
                && this.dataGrid_BottomRightView.CurrentRowIndex < dataView.Count)
            {
                rows.Add(this.dataGrid_BottomRightView.CurrentRowIndex);
            }
            // 应该只允许选中的记录替换自己,如果有多行数据,则不进行
            if (rows.Count > 1 || rows.Count == 0)
                return;

            // Only the listed table types support replacing a row. The other-cost tables, 人工机械费单价
            // and any unlisted type do nothing.
            switch((TREEITEMDATA)((TreeNodeInfo)this.m_curSelectedNode.Tag).ItemType)
            {
                case TREEITEMDATA.建安工程量概预算表Ⅲ甲:
                case TREEITEMDATA.施工机械使用费概预算表Ⅲ乙:
                case TREEITEMDATA.国内需安设备表Ⅳ甲:
                case TREEITEMDATA.国内不需安设备表Ⅳ甲:
                case TREEITEMDATA.国内维护设备及器具表Ⅳ甲:
                case TREEITEMDATA.国内设备明细表Ⅳ甲:
                case TREEITEMDATA.国内备品备件表Ⅳ甲:
                case TREEITEMDATA.国内主要材料表Ⅳ甲:
                case TREEITEMDATA.国内主要材料附表Ⅳ甲:
                case TREEITEMDATA.引进需安设备Ⅳ乙:
                case TREEITEMDATA.引进不需安设备Ⅳ乙:
                case TREEITEMDATA.引进设备明细Ⅳ乙:
                case TREEITEMDATA.引进主要材料Ⅳ乙:
                case TREEITEMDATA.引进备品备件Ⅳ乙:
                case TREEITEMDATA.引进维护器具Ⅳ乙:
                case TREEITEMDATA.小型建设工程表Ⅵ:
                case TREEITEMDATA.主要设备表:
                case TREEITEMDATA.价差表:
                case TREEITEMDATA.进口设备费用计算表:
                case TREEITEMDATA.进口贸易卡:
                case TREEITEMDATA.引进外币折算表:
                case TREEITEMDATA.机械台班单价:
                    {
                        TREEITEMDATA dataType = (TREEITEMDATA)((TreeNodeInfo)this.m_curSelectedNode.Tag).ItemType;
                        // The single collected index is turned into the underlying DataRow and
                        // handed on with the current table type.
                        DataRow row = dataView[(int)rows[0]].Row;
                        ReplaceTableRowData(row, dataType);
                    }
                    break;
                case TREEITEMDATA.国内工程其它费概预算表Ⅴ甲:
                case TREEITEMDATA.引进工程其它费Ⅴ乙:
                case TREEITEMDATA.人工机械费单价:
                default:
                    break;
            }
        }

        /// <summary>
        /// 替换数据行
        /// </summary>
        /// <param name="row">行数据</param>
        /// <param name="data">子视图的类型</param>
        private void ReplaceTableRowData(DataRow row, TREEITEMDATA data)
        {
            try
            {
                // The first upper-right panel does the replacement. A false result is turned into
                // an exception, so a false return and a thrown error both reach the same error
                // form with code 16.
                if (!(this.panel_UpRightView.Controls[0] as panelBaseControl).ReplaceTableRowData(row))
                    throw new Exception("替换旧行错误！");
            }
            catch (Exception exc)
            {
                CommonForm.ShowExceptionInfoForm(16, "处理替换旧行信息出错！", exc.Message);
            }
        }
        #endregion

        private void SelectBottomRightDataGrid(int nIndex)
        {
            // Default overload that always passes true as the second argument.
            this.SelectBottomRightDataGrid(nIndex, true);
        }
    }
}
