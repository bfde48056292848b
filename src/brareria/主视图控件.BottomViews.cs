/*
 * Drives the lower pane of the main view: a left tree (treeView_BottomLeftView) and a right grid
 * (dataGrid_BottomRightView), both switched by a TREEITEMDATA value. The per-kind
 * Fill…OfBottomView methods fill the left tree first, then set the grid caption and call
 * FillBottomRightView. FillBottomRightView either reads the left tree's selected node or loads a
 * table through the ration connection and caches it in a field or in m_sortedDeviceTable. Left
 * trees are kept as TreeNodeCollectionEx objects, and treeView_BottomLeftView.Tag records which
 * one is showing so the outgoing one can keep its selection. The rest refreshes upper-tree project
 * nodes, builds chapter labels with Chinese numerals, and creates construction items and single
 * projects from dialog tabs.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Data.OleDb;
using System.Data;

using brareria.RenveZa;
using brareria.VelvaFen;
using brareria.ZennoTo;
using brareria.LantaNor;


namespace brareria
{
    public partial class 主视图控件 : 主视图控件基类
    {
        #region Core for Bottom Views


        /// <summary>
        /// Lays out the bottom pane for the chosen page, then fills it and records in
        /// m_enumView3Table which table the grid now shows. Views with no case here set
        /// m_enumView3Table to UNKOWN without filling anything. The apparatus view does the same
        /// when NorvaNia.Tool.HasApparatus is false.
        /// </summary>
        private void SwitchTable3AViewData(ViewEnum ePageEnum)
        {


            // Layout changes apply only while panel_MainBottom is hosted in tabPage_Project; on
            // other tabs its children are left as they are.
            if (tabPage_Project.Contains(panel_MainBottom))
            {
                switch (ePageEnum)
                {

                    case ViewEnum.MachineTreeView:
                    case ViewEnum.ApparatusTreeView:
                        {
                            // The Contains check keeps repeated switches to machine or apparatus
                            // from removing controls that are already gone.
                            if (panel_MainBottom.Contains(splitter_BottomVertical))
                            {
                                // Suspending layout around both changes makes the panel relayout
                                // once rather than once per removed control.
                                panel_MainBottom.SuspendLayout();
                                panel_MainBottom.Controls.Remove(splitter_BottomVertical);
                                panel_MainBottom.Controls.Remove(panelBottomLeft);
                                panel_MainBottom.ResumeLayout();
                            }
                        }
                        break;
                    default:
                        {
                            // Mirror of the branch above: every other view gets the splitter and
                            // left panel back, but only if they are missing.
                            if (!panel_MainBottom.Contains(splitter_BottomVertical))
                            {
                                panel_MainBottom.SuspendLayout();
                                // The splitter is added before panelBottomLeft. WinForms docks
                                // controls by their position in Controls, and this order puts the
                                // panel's edge against the splitter.
                                panel_MainBottom.Controls.Add(splitter_BottomVertical);
                                panel_MainBottom.Controls.Add(panelBottomLeft);
                                panel_MainBottom.ResumeLayout();
                            }
                        }
                        break;
                }
            }

            ViewEnum eViewMode = ePageEnum;

            switch (eViewMode)
            {
                case ViewEnum.RationTreeView:
                    dataGrid_BottomRightView.CaptionText = "定额条目";
                    m_enumView3Table = TREEITEMDATA.View3Ration;
                    // The flag is cleared here and checked after FillLeftBottomView returns. If
                    // anything triggered during the left fill sets it, the grid counts as already
                    // filled and FillBottomRightView is not called a second time.
                    m_bFillBottomRightViewOperated = false;
                    FillLeftBottomView(m_enumView3Table);
                    if (!m_bFillBottomRightViewOperated)
                    {
                        FillBottomRightView(m_enumView3Table);
                    }
                    break;
                case ViewEnum.MaterialTreeView:
                    dataGrid_BottomRightView.CaptionText = "材料条目";
                    m_enumView3Table = TREEITEMDATA.RetrievalMaterialNode;
                    // The material tree is rebuilt or restored before the grid, so the left side
                    // matches the kind the grid will show.
                    FillLeftMaterialTreeView();
                    FillBottomRightView(m_enumView3Table);
                    break;
                case ViewEnum.MachineTreeView:
                    dataGrid_BottomRightView.CaptionText = "机械条目";
                    m_enumView3Table = TREEITEMDATA.View3Machine;
                    // The machine list does not depend on a left-tree selection;
                    // FillBottomRightView passes null for it.
                    FillBottomRightView(m_enumView3Table);
                    break;
                case ViewEnum.ApparatusTreeView:
                    {
                        if (NorvaNia.Tool.HasApparatus)
                        {
                            dataGrid_BottomRightView.CaptionText = "仪器仪表条目";
                            m_enumView3Table = TREEITEMDATA.View3Apparatus;
                            FillBottomRightView(m_enumView3Table);
                        }
                        else
                        {
                            m_enumView3Table = TREEITEMDATA.UNKOWN;
                        }
                    }
                    break;
                default:
                    m_enumView3Table = TREEITEMDATA.UNKOWN;
                    break;
            }
        }

        /// <summary>
        /// Rebuilds the children of one single-project node in the upper-left tree from m_nodesAll,
        /// leaving out entries listed in m_nodesHide. The node is searched only among the children
        /// of the last root node. If no child matches, the tree is not touched.
        /// </summary>
        private void ApplyNodesChanges(int nSPID)
        {
            // The tree must have at least one root node, and every child of the last root must
            // carry a TreeNodeInfo Tag, or this line or the casts below throw.
            TreeNode nodeFeeRatio = treeView_LeftUpControl.Nodes[treeView_LeftUpControl.Nodes.Count - 1];
            TreeNode nodeUp = null;
            foreach (TreeNode node in nodeFeeRatio.Nodes)
            {
                // In net-version projects a match also needs ItemType RationProject, so a sibling
                // with the same SPID but another type is not picked.
                if (!GlobalVariant.m_bTrueNetVersionProject)
                {
                    if (((TreeNodeInfo)node.Tag).SPID == nSPID)
                    {
                        nodeUp = node;
                        break;
                    }
                }
                else
                {
                    if (((TreeNodeInfo)node.Tag).SPID == nSPID
                        && ((TreeNodeInfo)node.Tag).ItemType == TREEITEMDATA.RationProject)
                    {
                        nodeUp = node;
                        break;
                    }
                }
            }
            if (nodeUp == null)
            {
                return;
            }
            try
            {
                // BeginUpdate and EndUpdate sit in try/finally, so painting resumes even if
                // re-adding a node throws partway.
                nodeUp.TreeView.BeginUpdate();
                nodeUp.Nodes.Clear();
                // Children are re-added in m_nodesAll order and reuse each NodeInfo's existing
                // TreeNode. Example: if m_nodesAll holds A(SPID 5), B(SPID 7) and C(SPID 5), and C
                // is in m_nodesHide, then nSPID 5 leaves only A under the node.
                foreach (NodeInfo o in m_nodesAll)
                {
                    if (o.SPID != nSPID)
                    {
                        continue;
                    }
                    if (m_nodesHide.Contains(o))
                    {
                        continue;
                    }
                    nodeUp.Nodes.Add(o.Node);
                }
            }
            finally
            {
                nodeUp.TreeView.EndUpdate();
            }
        }

        /// <summary>
        /// The ration code view fills the left tree first because FillBottomRightView(View3Ration)
        /// reads that tree's selected node. If the left fill reports false, the caption and grid
        /// are left unchanged.
        /// </summary>
        private bool FillCodeViewOfBottomView()
        {
            if (!FillLeftBottomView(TREEITEMDATA.View3Ration))
            {
                return false;
            }
            dataGrid_BottomRightView.CaptionText = "定额条目";
            return FillBottomRightView(TREEITEMDATA.View3Ration);
        }


        /// <summary>
        /// Always shows the material tree, then fills the grid for enumData.
        /// MaterialRemoteMonitoring, MaterialMinePull and any unlisted value keep the previous
        /// caption. FillBottomRightView has no case for those two kinds either, so the grid keeps
        /// its old source, yet true is still returned.
        /// </summary>
        private bool FillMaterialViewOfBottomView(TREEITEMDATA enumData)
        {
            FillLeftMaterialTreeView();
            switch (enumData)
            {
                case TREEITEMDATA.View5DomeMaterial:
                    dataGrid_BottomRightView.CaptionText = "国内主要材料列表";
                    break;
                case TREEITEMDATA.View5Material:
                case TREEITEMDATA.MaterialSeperate:
                case TREEITEMDATA.MaterialNet:
                case TREEITEMDATA.MaterialDrink:
                case TREEITEMDATA.MaterialOil:
                    dataGrid_BottomRightView.CaptionText = "材料列表";
                    break;
                case TREEITEMDATA.RetrievalMaterialNode:
                    dataGrid_BottomRightView.CaptionText = "回收材料列表";
                    break;
                case TREEITEMDATA.View5WorkInMaterial:
                    dataGrid_BottomRightView.CaptionText = "引进材料列表";
                    break;
                case TREEITEMDATA.MaterialRemoteMonitoring:	//远程监控材
                    break;
                case TREEITEMDATA.MaterialMinePull:			//集团公司专用材料(煤炭)
                    break;
            }

            return FillBottomRightView(enumData);
        }

        /// <summary>
        /// Any kind other than View3Ration makes FillLeftBottomView use the second collection of
        /// the ration tree pair. The machine view therefore keeps its own left-tree selection apart
        /// from the code view.
        /// </summary>
        private bool FillMachineViewOfBottomView()
        {
            if (!FillLeftBottomView(TREEITEMDATA.RationMachineNode))
            {
                return false;
            }
            dataGrid_BottomRightView.CaptionText = "定额关联机械条目";
            return FillBottomRightView(TREEITEMDATA.RationMachineNode);
        }

        /// <summary>
        /// Same pattern as the machine view: the apparatus view uses the second collection of the
        /// ration tree pair, then fills the grid from the selected node's Tag.
        /// </summary>
        private bool FillApparatusViewOfBottomView()
        {
            if (!FillLeftBottomView(TREEITEMDATA.RationApparatusNode))
            {
                return false;
            }
            dataGrid_BottomRightView.CaptionText = "定额关联仪器仪表条目";
            return FillBottomRightView(TREEITEMDATA.RationApparatusNode);
        }

        /// <summary>
        /// Always shows the device category tree, then sets the caption per device kind. Any value
        /// not listed gets the caption 引进设备列表. The grid is filled by FillBottomRightView, which has
        /// no case for some of those other kinds.
        /// </summary>
        private bool FillDeviceViewOfBottomView(TREEITEMDATA enumData)
        {
            FillLeftDeviceTreeView();
            switch (enumData)
            {
                case TREEITEMDATA.InstallDeviceNode:
                    dataGrid_BottomRightView.CaptionText = "需要安装设备列表";
                    break;
                case TREEITEMDATA.UnInstallDeviceNode:
                    dataGrid_BottomRightView.CaptionText = "不需要安装设备列表";
                    break;
                case TREEITEMDATA.MaintainDeviceNode:
                    dataGrid_BottomRightView.CaptionText = "维护设备列表";
                    break;
                case TREEITEMDATA.AccessoryDeviceNode:
                    dataGrid_BottomRightView.CaptionText = "备品备件列表";
                    break;
                case TREEITEMDATA.DeviceNode:
                    dataGrid_BottomRightView.CaptionText = "设备列表";
                    break;
                case TREEITEMDATA.RetrievalDeviceNode:
                    dataGrid_BottomRightView.CaptionText = "回收设备列表";
                    break;
                default:
                    dataGrid_BottomRightView.CaptionText = "引进设备列表";
                    break;
            }
            return FillBottomRightView(enumData);
        }

        /// <summary>
        /// Loads the table into m_dtSmallbuild on the first call only; later calls rebind the
        /// cached view. The default view blocks add, edit and delete, so the grid shows the rows
        /// read-only.
        /// </summary>
        private bool FillSmallBuildInfo()
        {
            dataGrid_BottomRightView.CaptionText = "小型建筑工程定额表";
            if (m_dtSmallbuild == null)
            {
                // The ration connection is opened only if it is not already open, and it is left
                // open afterwards.
                if (NorvaNia.Tool.ConnectionRation.State != ConnectionState.Open)
                {
                    NorvaNia.Tool.OpenRationConnection();
                }
                string strSQL = "Select * From 小型建筑工程量表 Order by 编号";
                OleDbDataAdapter myCommand = NorvaNia.Tool.GetRationDataAdapter(strSQL);

                m_dtSmallbuild = new DataTable("SMALLBUILD");
                myCommand.Fill(m_dtSmallbuild);
                m_dtSmallbuild.DefaultView.AllowDelete = false;
                m_dtSmallbuild.DefaultView.AllowEdit = false;
                m_dtSmallbuild.DefaultView.AllowNew = false;
            }
            Reset_dataGrid_BottomRightView_DataSource(m_dtSmallbuild.DefaultView);
            return true;
        }

        /// <summary>
        /// Routes by kind. Tree-driven kinds pass the left tree's selected node Tag to
        /// FillBottomRightViewAccording, and the machine and apparatus lists pass null. Device
        /// kinds query and cache one table per key, material kinds go through GetMaterialTable, and
        /// imported devices and materials load once into fields. Kinds not listed leave the grid
        /// alone, and true is returned in every case.
        /// </summary>
        private bool FillBottomRightView(TREEITEMDATA enumData)
        {
            TREEITEMDATA eView3Table = enumData;

            switch (eView3Table)
            {
                case TREEITEMDATA.View3Ration:
                    TreeNode nodeRation = treeView_BottomLeftView.SelectedNode;
                    // With no selected node, or a node without a Tag, the grid keeps whatever it
                    // showed before.
                    if (nodeRation != null)
                    {
                        if (nodeRation.Tag != null)
                        {
                            FillBottomRightViewAccording(nodeRation.Tag, enumData);
                        }
                    }
                    break;
                case TREEITEMDATA.View3Machine:

                    FillBottomRightViewAccording(null, enumData);
                    break;

                case TREEITEMDATA.View3Apparatus:

                    FillBottomRightViewAccording(null, enumData);
                    break;

                case TREEITEMDATA.RationMachineNode:
                case TREEITEMDATA.RationApparatusNode:
                    // Machine and apparatus link views share this path; the enumData passed on
                    // tells FillBottomRightViewAccording which one applies.
                    TreeNode nodeGovernMachine = treeView_BottomLeftView.SelectedNode;
                    if (nodeGovernMachine != null)
                    {
                        if (nodeGovernMachine.Tag != null)
                        {
                            FillBottomRightViewAccording(nodeGovernMachine.Tag, enumData);
                        }
                    }
                    break;

                case TREEITEMDATA.InstallDeviceNode:
                case TREEITEMDATA.UnInstallDeviceNode:
                case TREEITEMDATA.DeviceNode:
                case TREEITEMDATA.AccessoryDeviceNode:
                case TREEITEMDATA.MaintainDeviceNode:
                case TREEITEMDATA.RetrievalDeviceNode:
                    {


                        string strCaption = null;
                        int nDeviceID = 0;

                        // GetDeviceTableSortedKey returns the cache key and also yields the device
                        // library ID and the column name used below as the price column.
                        string strDeviceTableKey = GetDeviceTableSortedKey(out nDeviceID, out strCaption);

                        // m_sortedDeviceTable caches one DataTable per key, and IndexOfKey returns
                        // -1 when the key is absent. A later call with the same key reuses the
                        // table with no query.
                        int nIndex = m_sortedDeviceTable.IndexOfKey(strDeviceTableKey);

                        System.Data.DataView dv = null;
                        if (nIndex == -1)
                        {
                            // strCaption is spliced in as a column name aliased to 单价, and
                            // nDeviceID as the library filter; rows come back ordered by 类别ID.
                            string strSQLDevice = String.Format("Select A.国标编码,A.部标编码,A.类别ID,A.名称,A.规格型号,A.单位,A.{0} AS 单价,A.备注 From 标准设备表 AS A Where A.设备库ID = {1} ORDER BY 类别ID",
                                strCaption, nDeviceID);
                            if (NorvaNia.Tool.ConnectionRation.State != ConnectionState.Open)
                            {
                                NorvaNia.Tool.OpenRationConnection();
                            }
                            OleDbDataAdapter myCommand = NorvaNia.Tool.GetRationDataAdapter(strSQLDevice);
                            DataTable dt = new DataTable("DEVICE");
                            myCommand.Fill(dt);
                            dv = dt.DefaultView;
                            // Clearing the Allow flags on the default view makes the grid
                            // read-only. The cached table keeps the same view, so later hits stay
                            // read-only too.
                            dv.AllowDelete = false;
                            dv.AllowEdit = false;
                            dv.AllowNew = false;

                            m_sortedDeviceTable[strDeviceTableKey] = dt;
                        }
                        else
                        {
                            dv = (m_sortedDeviceTable.GetByIndex(nIndex) as DataTable).DefaultView;
                        }
                        // The table shown here is also assigned to
                        // Panel_Tab4AllDeviceBase.m_dtAllDeviceTable, so that member refers to the
                        // same rows as the grid.
                        Panel_Tab4AllDeviceBase.m_dtAllDeviceTable = dv.Table;

                        // The row filter is cleared and the grid rebound only when the grid is not
                        // already bound to this view. If it is already bound, any filter set
                        // earlier stays in place.
                        if (dataGrid_BottomRightView.DataSource as DataView != dv)
                        {
                            dv.RowFilter = ""; Reset_dataGrid_BottomRightView_DataSource(dv);
                        }


                    }
                    break;
                case TREEITEMDATA.View5DomeMaterial:
                case TREEITEMDATA.View5Material:
                case TREEITEMDATA.RetrievalMaterialNode:
                case TREEITEMDATA.MaterialSeperate:
                case TREEITEMDATA.MaterialNet:
                case TREEITEMDATA.MaterialDrink:
                case TREEITEMDATA.MaterialOil:
                    // Every material kind goes through the same GetMaterialTable call; the
                    // specific kind is not passed on.
                    GetMaterialTable(false);
                    break;

                case TREEITEMDATA.View5WorkInDevice:
                case TREEITEMDATA.View5AssembleWorkInDevice:
                case TREEITEMDATA.View5ImportDevice:
                case TREEITEMDATA.View5DomeImportDevice:
                case TREEITEMDATA.View5DevelopWorkInDevice:
                    {
                        // All five imported-device kinds share one cached table, m_dtWorkInDevice,
                        // which is read from 引进设备表 on first use.
                        if (m_dtWorkInDevice == null)
                        {
                            if (NorvaNia.Tool.ConnectionRation.State != ConnectionState.Open)
                            {
                                NorvaNia.Tool.OpenRationConnection();
                            }
                            string strYJDeviceSQL = "Select 部标编码,名称,外文名称,规格型号,单位,外币单价,备注,类别 From 引进设备表";
                            OleDbDataAdapter myYJDeviceCommand = NorvaNia.Tool.GetRationDataAdapter(strYJDeviceSQL);

                            m_dtWorkInDevice = new DataTable("YJDEVICE");
                            myYJDeviceCommand.Fill(m_dtWorkInDevice);
                            m_dtWorkInDevice.DefaultView.AllowDelete = false;
                            m_dtWorkInDevice.DefaultView.AllowEdit = false;
                            m_dtWorkInDevice.DefaultView.AllowNew = false;
                        }
                        Reset_dataGrid_BottomRightView_DataSource(m_dtWorkInDevice.DefaultView);
                    }
                    break;

                case TREEITEMDATA.View5WorkInMaterial:
                    {
                        // The imported-material table is cached in m_dtWorkInMaterial the same way
                        // and bound read-only.
                        if (m_dtWorkInMaterial == null)
                        {
                            if (NorvaNia.Tool.ConnectionRation.State != ConnectionState.Open)
                            {
                                NorvaNia.Tool.OpenRationConnection();
                            }
                            string strYJMaterialSQL = "Select 部标编码,名称,外文名称,规格型号,单位,外币单价,备注 From 引进材料表";
                            OleDbDataAdapter myYJMaterialCommand = NorvaNia.Tool.GetRationDataAdapter(strYJMaterialSQL);

                            m_dtWorkInMaterial = new DataTable("YJMATERIAL");
                            myYJMaterialCommand.Fill(m_dtWorkInMaterial);
                            m_dtWorkInMaterial.DefaultView.AllowDelete = false;
                            m_dtWorkInMaterial.DefaultView.AllowEdit = false;
                            m_dtWorkInMaterial.DefaultView.AllowNew = false;
                        }
                        Reset_dataGrid_BottomRightView_DataSource(m_dtWorkInMaterial.DefaultView);
                    }
                    break;
            }
            return true;
        }

        /// <summary>
        /// Shows the material category tree in the shared left tree. The first call builds it from
        /// the category tables under a single root and snapshots it into
        /// m_materialTreeNodeCollection. Later calls restore the snapshot only when another
        /// collection is showing. Tag then points at the material collection, and the collection
        /// shown before keeps the node that was selected in it.
        /// </summary>
        private bool FillLeftMaterialTreeView()
        {

            // The outgoing collection and its selection are captured before anything changes the
            // tree, so they can be saved back at the end.
            TreeNodeCollectionEx oTreeCollection = (TreeNodeCollectionEx)treeView_BottomLeftView.Tag;
            TreeNode oSelectedNode = treeView_BottomLeftView.SelectedNode;

            if (m_materialTreeNodeCollection == null)
            {
                // Utility.Initial材料树表 is called before m_dt材料主类表 and m_dt材料子类表 are read below.
                Utility.Initial材料树表();
                treeView_BottomLeftView.BeginUpdate();
                TreeNode parent;
                try
                {
                treeView_BottomLeftView.Nodes.Clear();

                // Image pairs mark depth: 0/1 for the root, 2/3 for main classes, 4/5 and 6/7 for
                // the two subclass levels.
                parent = AddTreeNodeToLBView(treeView_BottomLeftView.Nodes, 0, "所有材料", 0, 1);
                foreach (DataRow dr in Utility.m_dt材料主类表.Rows)
                {
                    TreeNode nd = AddTreeNodeToLBView(parent.Nodes, dr["ID"], (string)dr["类别名称"], 2, 3);
                    // First-level subclasses of a main class have 父类ID=0, and rows whose 显示 is 0
                    // are skipped. Example: main class ID 4 selects rows with 材料主类ID=4, 父类ID=0 and
                    // 显示<>0.
                    DataRow[] drsCurrent = Utility.m_dt材料子类表.Select("材料主类ID=" + dr["ID"].ToString() + " And 父类ID=0 And 显示<>0", "", DataViewRowState.CurrentRows);
                    foreach (DataRow drItem in drsCurrent)
                    {
                        TreeNode ndItem = AddTreeNodeToLBView(nd.Nodes, drItem["ID"], (string)drItem["类别名称"], 4, 5);
                        // The second level holds subclasses whose parent is the current subclass;
                        // no deeper level is built.
                        DataRow[] drsSub = Utility.m_dt材料子类表.Select("材料主类ID = " + dr["ID"].ToString()
                            + " And 父类ID = " + drItem["ID"].ToString()
                            + " And 显示 <> 0 ", "", DataViewRowState.CurrentRows);
                        foreach (DataRow drSub in drsSub)
                        {
                            AddTreeNodeToLBView(ndItem.Nodes, drSub["ID"], drSub["类别名称"].ToString(), 6, 7);
                        }
                    }
                }
                treeView_BottomLeftView.SelectedNode = (treeView_BottomLeftView.Nodes.Count > 0 ? treeView_BottomLeftView.Nodes[0] : null);
                }
                finally
                {
                    treeView_BottomLeftView.EndUpdate();
                }

                // parent is assigned inside the try, so reaching this line means the build
                // completed. Expanding the root shows the main classes before the snapshot is
                // taken.
                parent.Expand();
                m_materialTreeNodeCollection = new TreeNodeCollectionEx(treeView_BottomLeftView.Nodes);
            }
            else
            {
                // This is a reference comparison. If the material collection is already showing,
                // the tree and its current selection are left alone.
                if (m_materialTreeNodeCollection != oTreeCollection)
                {
                    treeView_BottomLeftView.BeginUpdate();
                    m_materialTreeNodeCollection.CopyTo(treeView_BottomLeftView.Nodes);
                    // Nodes[0] assumes the restored collection has at least one root.
                    treeView_BottomLeftView.Nodes[0].Expand();

                    treeView_BottomLeftView.SelectedNode = m_materialTreeNodeCollection.Selected;
                    treeView_BottomLeftView.EndUpdate();
                }
            }
            treeView_BottomLeftView.Tag = m_materialTreeNodeCollection;

            // The collection that was showing before remembers its selected node, so switching
            // back to it can reselect that node.
            if (oTreeCollection != null)
            {
                if (m_materialTreeNodeCollection != oTreeCollection)
                {
                    oTreeCollection.Selected = oSelectedNode;
                }
            }
            return true;
        }

        /// <summary>
        /// Shows the device category tree, using the same cache-and-restore scheme as the material
        /// tree. This tree is flat: one node per row of 设备类别表, with no root node and no nesting.
        /// </summary>
        private bool FillLeftDeviceTreeView()
        {

            TreeNodeCollectionEx oTreeCollection = (TreeNodeCollectionEx)treeView_BottomLeftView.Tag;
            TreeNode oSelectedNode = treeView_BottomLeftView.SelectedNode;

            if (m_deviceTreeNodeCollection == null)
            {
                treeView_BottomLeftView.BeginUpdate();
                try
                {

                DataTable dtCodeDisInfo = new DataTable("CODEDISINFO");
                OleDbDataAdapter myCodeDisCommand = NorvaNia.Tool.GetRationDataAdapter("Select * From 设备类别表");
                myCodeDisCommand.Fill(dtCodeDisInfo);

                treeView_BottomLeftView.Nodes.Clear();

                foreach (DataRow dr in dtCodeDisInfo.Rows)
                {
                    AddTreeNodeToLBView(treeView_BottomLeftView.Nodes, dr["ID"], (string)dr["类别名称"], 2, 3);
                }
                // The first category is selected by default, or nothing if the table returned no
                // rows.
                treeView_BottomLeftView.SelectedNode = (treeView_BottomLeftView.Nodes.Count > 0 ? treeView_BottomLeftView.Nodes[0] : null);
                }
                finally
                {
                    treeView_BottomLeftView.EndUpdate();
                }
                m_deviceTreeNodeCollection = new TreeNodeCollectionEx(treeView_BottomLeftView.Nodes);
            }
            else
            {
                if (m_deviceTreeNodeCollection != oTreeCollection)
                {
                    treeView_BottomLeftView.BeginUpdate();
                    // The device tree is restored from the snapshot only when another collection
                    // is showing; its saved selection is restored with it.
                    m_deviceTreeNodeCollection.CopyTo(treeView_BottomLeftView.Nodes);

                    treeView_BottomLeftView.SelectedNode = m_deviceTreeNodeCollection.Selected;
                    treeView_BottomLeftView.EndUpdate();
                }
            }
            treeView_BottomLeftView.Tag = m_deviceTreeNodeCollection;

            if (oTreeCollection != null)
            {
                if (oTreeCollection != m_deviceTreeNodeCollection)
                {
                    oTreeCollection.Selected = oSelectedNode;
                }
            }
            return true;
        }

        /// <summary>
        /// Shows the ration tree for the current project's ration library. Each library ID maps in
        /// m_sortedRationTreeArray to a pair of collections over the same tree, index 0 for
        /// View3Ration and 1 for every other kind, so each view keeps its own selection. On a cache
        /// miss LoadRationTree builds the pair. Otherwise nodes are copied in only if neither
        /// member of the pair is showing.
        /// </summary>
        private bool FillLeftBottomView(TREEITEMDATA enumView3Table)
        {

            // Example: View3Ration gives 0, while RationMachineNode or RationApparatusNode gives
            // 1.
            int nCollectionIndex = (enumView3Table == TREEITEMDATA.View3Ration) ? 0 : 1;
            TreeNodeCollectionEx oTreeCollection = (TreeNodeCollectionEx)treeView_BottomLeftView.Tag;
            TreeNode oSelectedNode = treeView_BottomLeftView.SelectedNode;

            // The library ID is looked up per project: the 定额库ID entry of g_variantList for
            // m_nCurrentSPID.
            int nRationID = GlobalVariant.g_variantList.GetIntValue("定额库ID", GlobalVariant.m_nCurrentSPID);


            #region 同步GlobalDataSet

            // UpdateLibID is called with the library ID before the cached tree is looked up.
            UpdateLibID(nRationID, "", "定额库树");

            #endregion

            // A null result means this library has no cached pair yet.
            TreeNodeCollectionEx[] arrCollection = (TreeNodeCollectionEx[])(m_sortedRationTreeArray[nRationID]);
            if (arrCollection == null)
            {


                // LoadRationTree fills arrCollection by ref; the Tag assignment below indexes into
                // it, so it must be set on return.
                LoadRationTree(ref arrCollection, nRationID, -1);
            }
            else
            {
                treeView_BottomLeftView.BeginUpdate();
                try
                {
                TreeNodeCollection oTreeNodeRoot = treeView_BottomLeftView.Nodes;

                // Switching between the two members of this pair keeps the nodes in place. A copy
                // from arrCollection[0] happens only when coming from another tree, such as
                // material, device or another library.
                if (!(oTreeCollection == arrCollection[0] || oTreeCollection == arrCollection[1]))
                {
                    arrCollection[0].CopyTo(oTreeNodeRoot);
                }

                // When the target member is not the one showing, all roots are collapsed and that
                // member's saved selection is restored. If it has none, the first root is
                // selected.
                if (oTreeCollection != arrCollection[nCollectionIndex])
                {
                    foreach (TreeNode tn in oTreeNodeRoot)
                    {
                        tn.Collapse();
                    }
                    TreeNode node = arrCollection[nCollectionIndex].Selected;
                    if (node == null)
                    {
                        if (treeView_BottomLeftView.Nodes.Count > 0)
                        {
                            treeView_BottomLeftView.SelectedNode = treeView_BottomLeftView.Nodes[0];
                        }
                    }
                    else
                    {
                        // Assigning SelectedNode its current value raises no AfterSelect. The
                        // handler is therefore called directly, and only when m_nodeOfLeftBottom
                        // shows this node has not been handled yet.
                        if (node == treeView_BottomLeftView.SelectedNode)
                        {
                            if (m_nodeOfLeftBottom != node)
                            {
                                treeView_BottomLeftView_AfterSelect(treeView_BottomLeftView, new TreeViewEventArgs(node));
                            }
                        }
                        else
                        {
                            treeView_BottomLeftView.SelectedNode = node;
                        }
                    }
                }
                }
                finally
                {
                    treeView_BottomLeftView.EndUpdate();
                }
            }
            // Tag now marks which member of the pair is showing; the next call compares against
            // it.
            treeView_BottomLeftView.Tag = arrCollection[nCollectionIndex];

            if (oTreeCollection != null)
            {
                if (oTreeCollection != arrCollection[nCollectionIndex])
                {
                    oTreeCollection.Selected = oSelectedNode;
                }
            }
            return true;
        }

        #endregion Bottom Views


        #region Core for Message Processing

        #region Tree Node Manage

        /// <summary>
        /// Builds a chapter label. Installment chapters read as the number, a dot, a space, then
        /// the text. Other chapter types get 第, the number in Chinese numerals, then 章 for
        /// ration-book chapters, 节 for adjust chapters or no suffix for any other type, followed by
        /// a space and the text. Example: 12 with Chapter_RationBook gives 第一十二章 and the text.
        /// </summary>
        private string GetChapterString(CODETYPE codeType, string text, int nIndex)
        {
            if (codeType == CODETYPE.Chapter_Installment)
            {
                return nIndex.ToString() + ". " + text;
            }

            System.Text.StringBuilder theString = new System.Text.StringBuilder(50);
            theString.Append("第");

            // nIndex is taken as non-negative with at most six digits, because chapter_Arr2 only
            // has place units up to index 5.
            string nIndexString = nIndex.ToString();
            int nStringLength = nIndexString.Length;
            int nIndex2 = 0;
            System.Collections.Stack aStack = new System.Collections.Stack();
            string[] chapter_Arr = {"",
									   "一",
									   "二",
									   "三",
									   "四",
									   "五",
									   "六",
									   "七",
									   "八",
									   "九"
								   };

            string[] chapter_Arr2 = {"",
										"十",
										"百",
										"千",
										"万",
										"十万"};

            // Digits are read from least significant upward, each paired with its place unit, and
            // pushed so that popping yields the most significant first. Example: for 12, 二 is
            // pushed at place 0 and 一十 at place 1, and popping gives 一十二.
            for (int i = nStringLength - 1; i > -1; i--)
            {
                int nId = int.Parse(nIndexString[i].ToString());

                System.Text.StringBuilder strReversed = new System.Text.StringBuilder(10);
                strReversed.Append(chapter_Arr[nId]);


                strReversed.Append(chapter_Arr2[nIndex2]);

                nIndex2++;

                // A zero in the ones place yields an empty piece, which is skipped; that is why 10
                // gives 一十 and 20 gives 二十.
                if (strReversed.Length > 0)
                {
                    aStack.Push(strReversed);

                }
            }
            while (aStack.Count > 0)
            {
                theString.Append(((System.Text.StringBuilder)(aStack.Pop())).ToString());
            }
            switch (codeType)
            {
                case CODETYPE.Chapter_RationBook:
                    theString.Append("章");
                    break;
                case CODETYPE.Chapter_AdjustChapter:
                    theString.Append("节");
                    break;
            }
            theString.Append(" ");
            theString.Append(text);

            return theString.ToString();
        }

        /// <summary>
        /// Picks the image pair from the CodeType level: book 0/1, chapter 2/3, section 4/5,
        /// anything else 6/7. The CodeType itself becomes the node's Tag.
        /// </summary>
        private TreeNode AddTreeNodeToLBView(TreeNodeCollection nodes, CodeType type, string name)
        {
            TreeNode tvn = null;

            if (type.IsBook())
            {
                tvn = new TreeNode(name, 0, 1);
            }
            else if (type.IsChapter())
            {
                tvn = new TreeNode(name, 2, 3);
            }
            else if (type.IsSection())
            {
                tvn = new TreeNode(name, 4, 5);
            }
            else
            {
                tvn = new TreeNode(name, 6, 7);
            }

            tvn.Tag = type;
            nodes.Add(tvn);
            return tvn;

        }

        /// <summary>
        /// This overload takes any Tag and explicit image indexes; the material and device trees
        /// use it.
        /// </summary>
        private TreeNode AddTreeNodeToLBView(TreeNodeCollection nodes, object obj,
            string name, int unSelImage, int selImage)
        {
            TreeNode tvn = null;
            tvn = new TreeNode(name, unSelImage, selImage);
            tvn.Tag = obj;
            nodes.Add(tvn);
            return tvn;

        }

        #endregion

        /// <summary>
        /// 处理新建建设项目
        /// </summary>
        private bool Treat_NewConstructItem()
        {
            // The first dialog tab is cast to TabControl_NewConstruct; a different page type there
            // throws InvalidCastException before any node is added.
            TabControl_NewConstruct tabControl = (TabControl_NewConstruct)((DialogContainer)(baseDialogContainer.tabControl_Base.TabPages[0])).m_panelControl;
            TreeNode nd2 = new TreeNode();
            nd2.Text = tabControl.textBox_ItemName.Text;
            nd2.Tag = new TreeNodeInfo(TREEITEMDATA.NormalSPNode, -1);
            treeView_LeftUpControl.Nodes.Add(nd2);
            treeView_LeftUpControl.SelectedNode = nd2;
            m_nodeCurrentItem = nd2;
            nd2.ImageIndex = 2; nd2.SelectedImageIndex = 2;
            // Once a construction item node exists, the first root node is shown greyed.
            treeView_LeftUpControl.Nodes[0].ForeColor = Color.Gray;

            // The child node's text depends on m_bTrueNetVersionProject. NewTreeNodeAndAdd tags it
            // with the current m_nTempSPID.
            NewTreeNodeAndAdd(nd2, TREEITEMDATA.CompileProject, GlobalVariant.m_bTrueNetVersionProject ? "建立工程文件..." : "直接建立单项工程...", 6, 6);

            nd2.Expand();
            try
            {
                // The stage update runs after the nodes are added. If it fails, the error is shown
                // and false returned, but the new nodes stay in the tree.
                NorvaNia.Tool.ExecuteProjectNonQuery("Update 操作阶段记录 Set 操作阶段描述 = 1 Where 操作阶段描述 = 0");
                m_nOperateStage = 2;
            }
            catch (Exception err2)
            {
                CommonForm.ShowExceptionInfoForm(7, "处理【新建建设项目】出错！", err2.Message);
                return false;

            }
            finally
            {
                // ChangeTreeNodeState runs on both paths, including after the catch returns false.
                ChangeTreeNodeState();
            }
            return true;
        }
        /// <summary>
        /// Creates a construction item and a single project under it in one pass. The steps run in
        /// order: add the item node and its placeholder child, advance the stage record, load the
        /// chosen control through CreateSPFromControl, then add the project node and its other
        /// nodes. Any exception is shown in a message box and reported as false.
        /// </summary>
        private bool Treat_QuickCreateSPInfo()
        {
            bool bCreate = false;
            try
            {
                // The WaitCursor sits in a using block, so it is disposed even when the inner
                // catch returns false early.
                using (new WaitCursor(base.FindForm()))
                {
                    TreeNode nd2 = new TreeNode();
                    TabControl_QuickCreateSP tabControl = (TabControl_QuickCreateSP)((DialogContainer)(baseDialogContainer.tabControl_Base.TabPages[0])).m_panelControl;
                    nd2.Text = tabControl.ItemName;
                    string spName = tabControl.SPName;

                    nd2.Tag = new TreeNodeInfo(TREEITEMDATA.NormalSPNode, -1);
                    treeView_LeftUpControl.Nodes.Add(nd2);
                    m_nodeCurrentItem = nd2;
                    nd2.ImageIndex = 2; nd2.SelectedImageIndex = 2;
                    treeView_LeftUpControl.Nodes[0].ForeColor = Color.Gray;
                    TreeNode nd21 = new TreeNode();
                    nd21.Text = "直接建立单项工程...";
                    nd21.ImageIndex = 6; nd21.SelectedImageIndex = 6;
                    nd21.Tag = new TreeNodeInfo(TREEITEMDATA.CompileProject, -1);
                    nd2.Nodes.Add(nd21);
                    nd2.Expand();
                    try
                    {
                        // This stage update is the same as in Treat_NewConstructItem. A failure
                        // returns false after ChangeTreeNodeState has run, and the item node added
                        // above remains.
                        NorvaNia.Tool.ExecuteProjectNonQuery("Update 操作阶段记录 Set 操作阶段描述 = 1 Where 操作阶段描述 = 0");
                        m_nOperateStage = 2;
                    }
                    catch (Exception err2)
                    {
                        CommonForm.ShowExceptionInfoForm(7, "处理【新建建设项目】出错！", err2.Message);
                        return false;

                    }
                    finally
                    {
                        ChangeTreeNodeState();
                    }
                    // The initial 1 is always replaced, because listBox_GetCurrentControlID takes
                    // it as an out parameter.
                    int _nControlID = 1;
                    tabControl.listBox_GetCurrentControlID(out _nControlID);
                    if (CreateSPFromControl(_nControlID))
                    {
                        // 是否归档 is recorded as false for m_nTempSPID only after the control loaded
                        // without error.
                        GlobalVariant.g_variantList.Add("是否归档", false, DataType.tagBoolean, GlobalVariant.m_nTempSPID);
                        TreeNode nodeSP = NewTreeNodeAndAdd(this.m_nodeCurrentItem, TREEITEMDATA.RationProject, spName, 3, 3);
                        // The project node is expanded only when CreateOtherNodes reports success.
                        // If CreateSPFromControl fails, bCreate stays false and no project node is
                        // added.
                        bCreate = CreateOtherNodes(nodeSP);
                        if (bCreate)
                        {
                            nodeSP.Expand();
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(this, ex.Message, "错误");
                bCreate = false;
            }
            return bCreate;
        }

        /// <summary>
        /// Every node made here carries the current GlobalVariant.m_nTempSPID in its TreeNodeInfo,
        /// so that value must already name the intended project.
        /// </summary>
        private TreeNode NewTreeNodeAndAdd(TreeNode rootNode, TREEITEMDATA enumType, string nodeText, int imageIndex, int selImageIndex)
        {
            TreeNode nodeTemp = new TreeNode();
            nodeTemp.Text = nodeText;
            nodeTemp.ImageIndex = imageIndex; nodeTemp.SelectedImageIndex = selImageIndex;
            nodeTemp.Tag = new TreeNodeInfo(enumType, GlobalVariant.m_nTempSPID);
            rootNode.Nodes.Add(nodeTemp);
            return nodeTemp;

        }

        /// <summary>
        /// 处理查看新建建设项目
        /// </summary>
        private void Treat_ViewConstructItem()
        {
            // The new name is written to Nodes[1], which is taken to be the construction item
            // node.
            TabControl_NewConstruct tabControl =
                (TabControl_NewConstruct)((DialogContainer)(baseDialogContainer.tabControl_Base.TabPages[0])).m_panelControl;
            treeView_LeftUpControl.Nodes[1].Text = tabControl.textBox_ItemName.Text;
        }

        /// <summary>
        /// 处理【添加单项工程向导】
        /// </summary>
        private bool Treat_AppWizardCreateSP()
        {
            // Unlike the two methods above, this one reads the selected tab rather than
            // TabPages[0]. The list box's current control ID decides what CreateSPFromControl
            // loads.
            TabControl_AppWizardCreateSP tabControl =
                (TabControl_AppWizardCreateSP)((DialogContainer)(baseDialogContainer.tabControl_Base.SelectedTab)).m_panelControl;
            int nControlID = 0;
            tabControl.listBox_GetCurrentControlID(out nControlID);
            return CreateSPFromControl(nControlID);
        }

        /// <summary>
        /// Loads project data for the control ID through ProjectVariantReader, which is handed the
        /// status bar and its panel. On error, the single project with m_nTempSPID is flagged with
        /// 删除标记=1, the reader's message is shown and false is returned.
        /// </summary>
        private bool CreateSPFromControl(int nControlID)
        {
            ProjectVariantReader spRead = new ProjectVariantReader();
            spRead.TreatLoadControl(
                nControlID,
                statusBar_MainFrame,
                statusBar_ReadyPanel);
            // The status bar is reset on both paths: the hosted control is removed and the panel
            // is zeroed and hidden.
            statusBar_MainFrame.HostedControl = null;
            statusBar_ReadyPanel.Value = 0;
            statusBar_ReadyPanel.Visible = false;
            if (spRead.HasError)
            {
                // The SPID is concatenated into the SQL text. An exception from this update is
                // swallowed, so the error message below is still shown.
                global::System.Data.OleDb.OleDbCommand comm = NorvaNia.Tool.GetProjectCommand("Update 单项工程基本信息表 Set 删除标记=1 Where 单项工程ID = "
                    + GlobalVariant.m_nTempSPID.ToString());
                try
                {
                    comm.ExecuteNonQuery();
                }
                catch (Exception)
                {
                }
                System.Windows.Forms.MessageBox.Show(this, spRead.ErrorMessage, GlobalVariant.TitleString);
                return false;
            }
            return true;
        }
        #endregion
    }
}
