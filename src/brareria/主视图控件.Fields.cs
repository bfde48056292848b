/*
 * Supporting members of the main data view: small holder classes, selection and filtering of the
 * bottom-right grid, archive-flag and project-name updates from the project database, and a news
 * download that keeps a date stamp file. Filtering runs in a fixed order. FilterRequestEvent
 * decides which columns get a dropdown, FilterValuesRequestEvent rebuilds m_dtFilter with its list
 * rows, ValueChangingEvent turns the chosen row into a filter expression, and ValueChangedEvent
 * applies the grid's combined filter to the bound DataView. Load新闻 stores the new publish date and
 * posts WM_NEWUSER to this control, and WndProc then reloads the news panel on the window's own
 * thread.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Net;
using System.Data;
using System.Data.OleDb;
using System.Text;
using brareria.VelvaFen;
using brareria.RenveZa;
using NorvaNia;

namespace brareria
{
    #region 主界面控件

    /// <summary>
    /// 概预算系统 : 此控件为数据控件（右边的Tab控件即为此控件）
    /// </summary>
    public partial class 主视图控件 : 主视图控件基类
    {

        #region 辅助结构
        /// <summary>
        /// Read-only result with a file name, a text name and a success flag, all set once in the
        /// constructor.
        /// </summary>
        private class ExportItemInfoResult
        {
            private string filename;
            private string txtname;
            private bool ok;
            public ExportItemInfoResult(string filename, string txtname, bool ok)
            {
                this.filename = filename;
                this.txtname = txtname;
                this.ok = ok;
            }
            public string Filename
            {
                get
                {
                    return filename;
                }
            }
            public string Txtname
            {
                get
                {
                    return txtname;
                }
            }
            public bool OK
            {
                get
                {
                    return ok;
                }
            }
        }
        /// <summary>
        /// TreeViewControl的结点信息结构
        /// </summary>
        private class NodeInfo
        {
            private int    tabID; // int 预算类型ID
            private int    nSPID; // int 单项工程编号
            private TreeNode node; //当前节点

            /// <summary>
            /// The constructor takes the SPID before the tab ID, while the fields list them the
            /// other way round, so keep the argument order when calling it.
            /// </summary>
            public NodeInfo(TreeNode node, int nSPID, int tabID)
            {
                this.node     = node;
                this.tabID    = tabID;
                this.nSPID    = nSPID;
            }
            public int TabID
            {
                get {return this.tabID;}
            }
            public int SPID
            {
                get {return this.nSPID;}
            }
            public TreeNode Node
            {
                get{return this.node;}
            }
        }
        #endregion

        //窗口通讯
        #region 主界面控件
        public delegate void Tab1IndexChanged(object sender, GARLETORMainTabIndexChanged e);
        #endregion

        /// <summary>
        /// Holds a snapshot of a TreeNodeCollection's nodes in an ArrayList so they can be written
        /// back into a collection later. Only the collection constructor creates the backing list,
        /// so Copy and CopyTo need an instance built that way.
        /// </summary>
        internal sealed class TreeNodeCollectionEx
        {
            /// <summary>
            /// The selected node is stored apart from the list, and Copy and CopyTo leave it
            /// unchanged.
            /// </summary>
            public System.Windows.Forms.TreeNode m_tnSelected = null;

            private System.Collections.ArrayList m_array = null;

            public TreeNodeCollectionEx()
            {
            }

            public TreeNodeCollectionEx(System.Windows.Forms.TreeNodeCollection tnc)
            {
                m_array = new System.Collections.ArrayList();
                Copy(tnc);
            }

            /// <summary>
            /// Clearing first makes Copy replace the snapshot rather than append to it, so a
            /// repeated Copy holds no duplicate nodes.
            /// </summary>
            public void Copy(System.Windows.Forms.TreeNodeCollection tnc)
            {
                Clear();
                foreach (System.Windows.Forms.TreeNode tn in tnc)
                {
                    Add(tn);
                }
            }

            /// <summary>
            /// The stored TreeNode objects are added, not copies of them. WinForms refuses a node
            /// that is still attached to another tree, so the source tree must have released them.
            /// </summary>
            public void CopyTo(System.Windows.Forms.TreeNodeCollection tnc)
            {
                tnc.Clear();
                foreach (System.Windows.Forms.TreeNode tn in m_array)
                {
                    tnc.Add(tn);
                }
            }

            public System.Windows.Forms.TreeNode Selected
            {
                get
                {
                    return m_tnSelected;
                }
                set
                {
                    m_tnSelected = value;
                }
            }

            private void Clear()
            {
                m_array.Clear();
            }

            private int Add(System.Windows.Forms.TreeNode tn)
            {
                return m_array.Add(tn);
            }
        }

        #region 基本操作函数
        /// <summary>
        /// 自动设置Grid的选择行
        /// </summary>
        /// <param name="nIndex">要选择的行</param>
        /// <param name="bEnableSetRedraw">是否刷新</param>
        #endregion

        #region 分析表
        private void SelectBottomRightDataGrid(int nIndex, bool bEnableSetRedraw)
        {
            // The index is clamped into the view first. With 10 rows a request for 15 becomes 9,
            // and an empty view or a negative index does nothing.
            System.Data.DataView dv = dataGrid_BottomRightView.DataViewDataSource;
            if (dv.Count == 0)
                return;

            if (nIndex >= dv.Count)
            {
                nIndex = dv.Count - 1;
            }

            if (nIndex < 0)
                return; //没有行

            // If the target is already the current row, it only needs highlighting again. Changing
            // CurrentRowIndex is skipped, so the CurrentCellChanged handler does not run.
            if (nIndex == this.dataGrid_BottomRightView.CurrentRowIndex)
            {
                this.dataGrid_BottomRightView.Select(nIndex);
                return;
            }

            if (nIndex >= 0)
            {
                //此过程会引起dataGrid_BottomRightView_CurrentCellChanged事件
                if (bEnableSetRedraw) User32.SetRedraw(this.dataGrid_BottomRightView, false);
                if (this.dataGrid_BottomRightView.CurrentRowIndex >= 0)
                    this.dataGrid_BottomRightView.UnSelect(this.dataGrid_BottomRightView.CurrentRowIndex);
                // The current row is moved one visible page past the target and unselected, then
                // set back to the target. For example, with target 20 and 15 visible rows it goes
                // to 35 and then to 20.
                int op = this.dataGrid_BottomRightView.VisibleRowCount;
                this.dataGrid_BottomRightView.CurrentRowIndex = nIndex + op;
                this.dataGrid_BottomRightView.UnSelect(this.dataGrid_BottomRightView.CurrentRowIndex);
                this.dataGrid_BottomRightView.CurrentRowIndex = nIndex;
                // Repainting is resumed only when this call suspended it.
                // Reset_dataGrid_BottomRightView_DataSource passes false because it handles redraw
                // itself.
                if (bEnableSetRedraw)
                {
                    User32.SetRedraw(this.dataGrid_BottomRightView, true);
                    dataGrid_BottomRightView.Refresh();
                }
            }
        }
        #endregion

        #region 临时单价
        private void OnTab4ZCChangeMeterialType(object sender, EventArgs e)
        {
            // The sender is expected to be the DataRow being edited, and anything else is ignored.
            DataRow dr = sender as DataRow;
            if (dr == null) return;

            // A category greater than zero marks a catalogued material. Only rows whose category
            // is null or at most zero go on to the category dialog.
            if (!(dr["材料类别"] is DBNull) && Convert.ToInt32(dr["材料类别"]) > 0)
            {
                MessageBox.Show(this, "不是临时输入材料,不必设置材料类别!", "提示");
                return;
            }

            ChangeMeterialTypeForm form = new ChangeMeterialTypeForm(dr, this.treeView_BottomLeftView);
            form.ShowDialog(this.FindForm());
        }
        #endregion

        #region 屏蔽数据库有关
        private void IdentityChanged(object sender, GARLETORIdentityChangedArgs e)
        {
            string text = null;
            // The key column used to locate the changed identity depends on the selected tree
            // node's type. A plain table item defers to the current sub-table type in
            // m_enumView3Table.
            TREEITEMDATA type = ((TreeNodeInfo)this.m_curSelectedNode.Tag).ItemType;
            switch (type)
            {

                case TREEITEMDATA.TABLE_ITEM:
                    type = this.m_enumView3Table;
                    switch (type)
                    {

                        case TREEITEMDATA.TABLE_ITEM:
                        case TREEITEMDATA.TABLE_ITEM_OK:
                            text = "定额编号";
                            break;
                        case TREEITEMDATA.TABLE_GCL:
                        case TREEITEMDATA.TABLE_STATUS_RATION_MEASURE:
                        case TREEITEMDATA.TABLE_CLJG:
                        case TREEITEMDATA.TABLE_JSCS:
                            text = "部标编码";
                            break;

                    }

                    break;
                case TREEITEMDATA.TABLE_ITEM_OK:
                    text = "定额编号";
                    break;
                case TREEITEMDATA.TABLE_RGJG:
                case TREEITEMDATA.TABLE_RGWG:
                case TREEITEMDATA.TABLE_GCL:
                case TREEITEMDATA.TABLE_COMPLEX_RQ:
                case TREEITEMDATA.TABLE_COMPLEX_TZ:
                case TREEITEMDATA.TABLE_COMPLEX_JSCS:
                case TREEITEMDATA.TABLE_COMPLEX_DAY:
                case TREEITEMDATA.TABLE_STATUS_RATION_MEASURE:
                case TREEITEMDATA.TABLE_STATUS_ITEM_MEASURE:
                case TREEITEMDATA.TABLE_COMPLEX_FBFXBG:
                case TREEITEMDATA.TABLE_COMPLEX_YSFXBG:
                case TREEITEMDATA.TABLE_COMPLEX_SGTJ:
                case TREEITEMDATA.TABLE_COMPLEX_SHGLF:
                    text = "部标编码";
                    break;

            }

            // 定位
            if (text != null)
            {
                // Setting Sort on the bound view is needed because DataView.Find searches only on
                // the sort key. The grid keeps this ordering afterwards, and types with no key
                // column leave text null and do nothing.
                DataView dv = this.dataGrid_BottomRightView.DataSource as DataView;
                if (dv != null)
                {
                    dv.Sort = text;
                    int index = dv.Find(e.IDCode);
                    if (index >= 0)
                    {
                        this.SelectBottomRightDataGrid(index);
                    }
                }
            }
        }
        #endregion

        #region 项目信息处理
        //修改 项目.档案状态
        private bool SetReadOnlyState(bool state)
        {
            // The update runs in its own transaction on the project connection. On any exception
            // it is rolled back, the message is shown and false is returned.
            OleDbTransaction tran = Tool.ConnectionProject.BeginTransaction();
            try
            {
                // The bool is formatted straight into the SQL as True or False. The row changed is
                // the one for GlobalVariant.m_nCurrentSPID.
                string txtComm = String.Format("Update 单项工程基本信息表  Set 是否归档 = {0} Where 单项工程ID = {1}", state, GlobalVariant.m_nCurrentSPID);
                OleDbCommand comm = Tool.GetProjectCommand(txtComm);
                comm.Transaction = tran;
                comm.ExecuteNonQuery();
                tran.Commit();
            }
            catch (Exception ex)
            {
                tran.Rollback();
                MessageBox.Show(ex.Message);
                return false;
            }
            return true;
        }

        //SPName could have changed
        private void SPNameChangedRequire(object sender, RenraTiaInfoChangedArgs e)
        {
            // Reads the project name again from the database and puts it, trimmed, on the current
            // project's tree node. A DBNull name leaves the node text as it was.
            TreeNode node = FindCurrentSPNode();
            if (node != null)
            {
                string comm = "Select 工程名称 From 单项工程基本信息表 Where 单项工程ID = " + GlobalVariant.m_nCurrentSPID.ToString();
                OleDbCommand cmd = Tool.GetProjectCommand(comm);
                object obj = cmd.ExecuteScalar();
                if (obj != DBNull.Value)
                {
                    string s = obj.ToString();
                    s = s.Trim();
                    node.Text = s;
                    treeView_LeftUpControl.Refresh();
                }
            }
        }
        #endregion

        #region 显示控录入软件
        /// <summary>
        /// Takes the system tab out of the main tab control and disposes it. A second call finds
        /// the field null, and the exception that follows is swallowed.
        /// </summary>
        public void RemoveCFGPage()
        {
            try
            {
                tabControl_Main.TabPages.Remove(this.tabPage_SysMain);
                tabPage_SysMain.Dispose();
                tabPage_SysMain = null;
            }
            catch
            {
            }
        }
        #endregion

        #region 自动加载
        private void InitialGridControl()
        {
            PrintAllReportPage.InitialGridControl();
        }

        /// <summary>
        /// Grid setup for the print page runs on a separate thread, so loading the control does not
        /// wait for it. Any exception while starting it is ignored.
        /// </summary>
        private void MainWnd_Load(object sender, System.EventArgs e)
        {
            try
            {
                //开启线程设置打印控件
                System.Threading.Thread InvokeThead = new System.Threading.Thread(new System.Threading.ThreadStart(InitialGridControl));
                InvokeThead.Start();
                bool bStandard = Tool.IsStandard;
            }
            catch
            {
            }
        }
        #endregion

        #region 控制函数(外源使用)
        /// <summary>
        /// 返回Tab控件
        /// </summary>
        public ImageList ControlTabImageList
        {
            get { return imageList_ControlTab; }
        }
        #endregion

        #region 联网新闻消息

        /// <summary>
        /// 获取上次访问新闻日期
        /// </summary>
        /// <returns></returns>
        private DateTime Read新闻配置日期()
        {
            // Returns the date on the first non-blank line of the stamp file, read as GB2312. A
            // missing file, an empty file or an unparsable line all give 1990-01-01, so any
            // published date then counts as newer.
            try
            {
                using (StreamReader sr = new StreamReader(Utility.SoftPath + "\\CJX新闻.TXT", System.Text.Encoding.GetEncoding("gb2312")))
                {
                    string curLine;
                    while ((curLine = sr.ReadLine()) != null)
                    {
                        curLine = curLine.Trim();
                        if (curLine.Length != 0)
                        {
                            return Convert.ToDateTime(curLine);
                        }
                    }
                }
            }
            catch
            {
            }

            return new DateTime(1990, 1, 1);
        }

        /// <summary>
        /// 保存新访问的新闻日期
        /// </summary>
        /// <param name="dt"></param>
        private void Write新闻配置日期(DateTime dt)
        {

            // Overwrites the stamp file with a single yyyy-MM-dd line, and write errors are
            // ignored. Read新闻配置日期 parses that line back.
            try
            {
                using (StreamWriter sw = new StreamWriter(Utility.SoftPath + "\\CJX新闻.TXT", false, System.Text.Encoding.GetEncoding("gb2312")))
                {
                    sw.Write(dt.ToString("yyyy-MM-dd"));
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Downloads the server's publish date and fetches the news XML only when it is newer than
        /// the stored date, or when no local XML exists yet. For example, a stored date of
        /// 2008-03-01 against a server date of 2008-03-05 downloads, while equal dates return
        /// early.
        /// </summary>
        public void Load新闻()
        {
            string strPath;
            try
            {
                using (WebClient client = new WebClient())
                {
                    //获取发布日期
                    byte[] data = client.DownloadData("http://news.example/lv/gys2008.txt");
                    string s = System.Text.Encoding.Default.GetString(data).Trim();
                    DateTime dtnew = Convert.ToDateTime(s);
                    strPath = Utility.SoftPath + "\\CJX新闻.XML";
                    if (File.Exists(strPath))
                    {
                        //获取本地新闻更新日期
                        DateTime dtold = Read新闻配置日期();
                        //检测已下载的新闻的日期
                        if (dtnew <= dtold)
                            return;

                        // The download goes to a temporary file and replaces the existing XML only
                        // after it succeeds. A failed transfer therefore leaves the old news file
                        // in place.
                        client.DownloadFile("http://news.example/lv/CJX新闻.xml",
                            Utility.SoftPath + "\\CJX新闻.XM1");
                        File.Delete(strPath);
                        File.Move(Utility.SoftPath + "\\CJX新闻.XM1", strPath);
                    }
                    else
                    {
                        client.DownloadFile("http://news.example/lv/CJX新闻.xml", strPath);
                    }
                    //保存新的日期
                    Write新闻配置日期(dtnew);

                    //发送消息通知更新
                    User32.PostMessage(this.Handle, (Msgs)WM_NEWUSER, 0, 0);
                }
            }
            catch
            {
            }
        }

        protected override void WndProc(ref Message m)
        {
            // WM_NEWUSER is consumed here to reload the news panel and is not passed to the base
            // class. All other messages go through to base.WndProc.
            if (m.Msg == WM_NEWUSER)
            {
                panelDummy.Load新闻Data(true);
            }
            else base.WndProc(ref m);
        }
        #endregion

        #region Grid过滤
        // 根据当前树型列表的选择项返回相应的类型  
        private TREEITEMDATA GetCurrentTreeitemData()
        {
            // Requires a selected tree node whose Tag is a TreeNodeInfo. A plain table item is
            // replaced by the current sub-table type, the same rule IdentityChanged uses.
            TREEITEMDATA type = ((TreeNodeInfo)this.treeView_LeftUpControl.SelectedNode.Tag).ItemType;
            if (type == TREEITEMDATA.TABLE_ITEM)
            {
                type = this.m_enumView3Table;
            }
            return type;
        }
        #region 显示下拉列表
        /// <summary>
        /// Column ranges here mirror the field mapping in GetFilterFieldInfo. Item tables filter
        /// columns 0 to 2, finished items 0 to 4, and catalogue-code tables 1 to 4 with column 0
        /// excluded. The last group of types gets no dropdown setting.
        /// </summary>
        private void dataGrid_BottomRightView_FilterRequestEvent(object sender, TurbDataGrid.FilterEventArgs e)
        {
            TREEITEMDATA type = GetCurrentTreeitemData();
            switch (type)
            {
                case TREEITEMDATA.TABLE_ITEM:
                    e.HasFilter = e.Column < 3;
                    break;
                case TREEITEMDATA.TABLE_ITEM_OK:
                    e.HasFilter = e.Column < 5;
                    break;
                case TREEITEMDATA.TABLE_RGJG:
                case TREEITEMDATA.TABLE_RGWG:
                case TREEITEMDATA.TABLE_GCL:
                case TREEITEMDATA.TABLE_COMPLEX_RQ:
                case TREEITEMDATA.TABLE_COMPLEX_TZ:
                    // 部标编码
                    // 部标编码单位取消显示下拉框
                    e.HasFilter = (e.Column != 0) && (e.Column < 5);
                    break;
                case TREEITEMDATA.TABLE_COMPLEX_JSCS:
                case TREEITEMDATA.TABLE_COMPLEX_DAY:
                case TREEITEMDATA.TABLE_STATUS_RATION_MEASURE:
                case TREEITEMDATA.TABLE_COMPLEX_FBFXBG:
                case TREEITEMDATA.TABLE_COMPLEX_YSFXBG:
                case TREEITEMDATA.TABLE_COMPLEX_SGTJ:
                case TREEITEMDATA.TABLE_COMPLEX_SHGLF:
                    e.HasFilter = (e.Column != 0) && (e.Column < 5);
                    break;
                case TREEITEMDATA.TABLE_CLJG:
                case TREEITEMDATA.TABLE_JSCS:
                    e.HasFilter = (e.Column != 0) && (e.Column < 5);
                    break;
                case TREEITEMDATA.TABLE_COMPLEX_WD:
                case TREEITEMDATA.TABLE_STATUS_JSWJ:
                case TREEITEMDATA.TABLE_STATUS_RATION_CAC_DETAIL:
                case TREEITEMDATA.TABLE_STATUS_RATION_AV_PRICE:
                case TREEITEMDATA.TABLE_STATUS_ITEM_SINGLE_PRICE:
                case TREEITEMDATA.TABLE_STATUS_ITEM_MEASURE:
                case TREEITEMDATA.TABLE_STATUS_ITEM_CAC_DETAIL:
                    break;
            }
        }

        /// <summary>
        /// Always puts the two fixed entries first. Row 0 clears the filter and row 1 opens the
        /// custom dialog, and ValueChangingEvent relies on these positions through e.Index.
        /// </summary>
        private void FilterValuesRequestEventBase()
        {
            this.m_dtFilter.Clear();
            DataRow dr = this.m_dtFilter.NewRow();
            dr[0] = "（全部）";
            dr[1] = 0;
            this.m_dtFilter.Rows.Add(dr);

            dr = this.m_dtFilter.NewRow();
            dr[0] = "（自定义...）";
            dr[1] = 1;
            this.m_dtFilter.Rows.Add(dr);
        }

        private void TableFilterValuesRequestEvent(TurbDataGrid.FilterValuesEventArgs e, bool bIsRationNumber, string strField)
        {
            // The view keeps the filters of the other columns and is sorted by the target field.
            // Equal values therefore sit next to each other, and comparing each row with the
            // previous one is enough to drop duplicates.
            DataView dv = this.dataGrid_BottomRightView.DataSource as DataView;

            // 由过滤上下文得到唯一值
            DataView dvTemp = new System.Data.DataView(
                dv.Table,
                dataGrid_BottomRightView.GetRowFilter(e.Column), // 正确得到当前列的上下文的过滤
                strField,
                System.Data.DataViewRowState.Added | System.Data.DataViewRowState.ModifiedCurrent | System.Data.DataViewRowState.Unchanged);

            // For ration numbers, row 2 is the overall standard entry and each distinct prefix
            // then adds two rows. The plain row sits at an odd index and its standard variant at
            // an even index, which TreatRationNumberFilter depends on.
            if (bIsRationNumber)
            {
                // 增加标准定额ISOKRATION
                DataRow row = m_dtFilter.NewRow();
                row[0] = "标准定额";
                row[1] =  2;
                m_dtFilter.Rows.Add(row);

                string strTemp = null;
                foreach (DataRowView drv in dvTemp)
                {
                    string strRationNumber = drv[strField].ToString();
                    string strNumber;
                    // 定额号取出1+1
                    // 规则长度:4-H, 5-DL/ 写成通用的形式: 3+1 左三右一
                    int nIndex = strRationNumber.IndexOf('-');
                    // The text up to and including the first '-' becomes the value, and the label
                    // gets a '*'. For example, 12-305 gives the label 12-* with value 12-, while a
                    // number without '-' is used whole.
                    if (nIndex != -1)
                    {//有
                        strNumber = strRationNumber.Substring(0, nIndex + 1);// 包含-一起
                        strRationNumber = strNumber + "*";
                    }
                    else
                    {
                        //无分类码
                        strNumber = strRationNumber;
                    }
                    if (strTemp != strRationNumber)
                    {
                        strTemp = strRationNumber;
                        row = m_dtFilter.NewRow();
                        row[0] = strRationNumber;
                        row[1] = strNumber;
                        m_dtFilter.Rows.Add(row);
                        //## 标准
                        row = m_dtFilter.NewRow();
                        row[0] = strRationNumber + "(标准)";
                        row[1] = strNumber;
                        m_dtFilter.Rows.Add(row);
                    }
                }
            }
            else
            {
                string strTemp = null;
                foreach (DataRowView drv in dvTemp)
                {
                    string strTemString = drv[strField].ToString();
                    if (strTemp != strTemString)
                    {
                        strTemp = drv[strField].ToString();
                        DataRow row = m_dtFilter.NewRow();
                        row[0] = strTemp;
                        // Other columns filter on the display text, so the value column stays
                        // empty here.
                        row[1] = null; // 除定额号之外的状态值都为空
                        m_dtFilter.Rows.Add(row);
                    }
                }
            }
        }

        private void dataGrid_BottomRightView_FilterValuesRequestEvent(object sender, TurbDataGrid.FilterValuesEventArgs e)
        {
            // 在弹出下拉框之前填充数据，拦截一切可能的情形
            bool bIsRationNumber;   // 对于定额号
            string strField;        // 字段名
            bool bOnlyStandard;
            int  nMeasureWidthCount;

            // Columns with no mapped field keep whatever list the grid already had.
            if (!GetFilterFieldInfo(e.Column, out bIsRationNumber, out strField, out bOnlyStandard,out nMeasureWidthCount))
            {
                return;
            }

            e.MeasureWidthCount = nMeasureWidthCount;
            
            // The table is rebuilt for every dropdown, because ValueChangingEvent removes rows
            // from it when the custom dialog is used.
            if (this.m_dtFilter != null)
            {
                this.m_dtFilter.Clear(); //对于选取定额号应该新建对象
                this.m_dtFilter.Dispose();
            }
            this.m_dtFilter = new DataTable();

            //使用过滤来限制视图中的行，其中只包括与过滤器表达式相匹配的行。

            DataColumn dcFilter = new DataColumn("过滤");
            this.m_dtFilter.Columns.Add(dcFilter);
            DataColumn dcStateValue = new DataColumn("状态");
            this.m_dtFilter.Columns.Add(dcStateValue);
            e.DataSource = m_dtFilter;

            e.DisplayMember = "过滤"; // 显示过滤字段的单一数据
            e.ValueMember = "状态";
            FilterValuesRequestEventBase();

            // Columns marked standard-only list just the two fixed entries and no data values.
            if (bOnlyStandard) return;

            TableFilterValuesRequestEvent(e, bIsRationNumber, strField);
        }

        /// <summary>
        /// 自定义过滤
        /// </summary>
        /// <param name="bIsNumber"></param>
        /// <param name="strFilterText"></param>
        /// <param name="dt"></param>
        /// <param name="strRowFilter"></param>
        /// <param name="strDisplayMember"></param>
        /// <param name="strValueMember"></param>
        /// <returns></returns>
        private string GetCustomFilterText(bool bIsNumber, string strFilterText, System.Data.DataTable dt,
            string strRowFilter,
            string strDisplayMember,
            string strValueMember
            )
        {
            // Shows the custom filter dialog, owned by the containing form. It returns the
            // dialog's filter text on OK, or null on cancel or on any exception, and callers treat
            // null as giving up.
            string StrState = null;
            try
            {
                CustomFilterForm f = new CustomFilterForm(bIsNumber, strFilterText, dt, strRowFilter, strDisplayMember, strValueMember);
                if (f.ShowDialog(this.FindForm()) == DialogResult.OK)
                {
                    StrState = f.FilterSelectText;
                }
            }
            catch
            {
            }

            return StrState;
        }

        /// <summary>
        /// 得到当前Grid的某列过滤所需字段信息
        /// </summary>
        /// <param name="nColumn">需要显示过滤界面的列</param>
        /// <param name="bIsRationNumber">是否为定额号</param>
        /// <param name="strField">与 nColumn 对应的字段名</param>
        /// <returns>成功:true 失败:false</returns>
        private bool GetFilterFieldInfo(int nColumn, out bool bIsRationNumber, out string strField, out bool bOnlyStandard, out int nMeasureWidthCount)
        {
            // Maps a grid column to its data field for the current table type. Catalogue-code
            // columns also get a measure width of 3, and everything else keeps -1. The result is
            // false when no field applies, such as column 0 of the catalogue-code tables or the
            // fee and calculation types.
            strField = null;
            bIsRationNumber = false;
            bOnlyStandard = false;
            nMeasureWidthCount = -1;

            TREEITEMDATA type = GetCurrentTreeitemData();
            switch (type)
            {
                case TREEITEMDATA.TABLE_ITEM:
                    switch (nColumn)
                    {
                        case 0:// 定额编号
                            strField = "定额编号";
                            bIsRationNumber = true;// 对于定额号特殊处理
                            break;
                        case 1:
                            strField = "条目名称";
                            bOnlyStandard = true;
                            break;
                        case 2:
                            strField = "单位";
                            break;
                    }
                    break;
                #region 模式2:子目行
                case TREEITEMDATA.TABLE_ITEM_OK:
                    switch (nColumn)
                    {
                        case 0:// 对于定额号是否为新项进行状态的判断
                            bIsRationNumber = true;
                            strField = "定额编号";
                            break;
                        case 1:
                            strField = "定额名称";
                            bOnlyStandard = true;
                            break;
                        case 2:
                            strField = "机械名称";
                            break;
                        case 3:
                            strField = "规格型号";
                            break;
                        case 4:
                            strField = "单位";
                            break;
                    }
                    break;
                #endregion
                #region 模式3:部标编码行
                case TREEITEMDATA.TABLE_RGJG:
                case TREEITEMDATA.TABLE_RGWG:
                case TREEITEMDATA.TABLE_GCL:
                case TREEITEMDATA.TABLE_COMPLEX_RQ:
                case TREEITEMDATA.TABLE_COMPLEX_TZ:
                    switch (nColumn)
                    {
                        case 1:
                            strField = "部标编码";
                            bOnlyStandard = true;
                            nMeasureWidthCount = 3;
                            break;
                        case 2: // 名称
                            strField = "名称";
                            bOnlyStandard = true;
                            break;
                        case 3:
                            strField = "规格型号";
                            break;
                        case 4:
                            strField = "单位";
                            break;
                    }
                    break;
                #endregion
                #region name
                case TREEITEMDATA.TABLE_COMPLEX_JSCS:
                case TREEITEMDATA.TABLE_COMPLEX_DAY:
                case TREEITEMDATA.TABLE_STATUS_RATION_MEASURE:
                case TREEITEMDATA.TABLE_COMPLEX_FBFXBG:
                case TREEITEMDATA.TABLE_COMPLEX_YSFXBG:
                case TREEITEMDATA.TABLE_COMPLEX_SGTJ:
                case TREEITEMDATA.TABLE_COMPLEX_SHGLF:
                    switch (nColumn)
                    {
                        case 1:
                            strField = "部标编码";
                            bOnlyStandard = true;
                            nMeasureWidthCount = 3;
                            break;
                        case 2:
                            strField = "材料名称";
                            bOnlyStandard = true;
                            break;
                        case 3:
                            strField = "规格型号";
                            break;
                        case 4:
                            strField = "单位";
                            break;
                    }
                    break;
                case TREEITEMDATA.TABLE_CLJG:
                case TREEITEMDATA.TABLE_JSCS:
                    switch (nColumn)
                    {
                        case 1:
                            strField = "部标编码";
                            bOnlyStandard = true;
                            nMeasureWidthCount = 3;
                            break;
                        case 2:
                            strField = "机械名称";
                            bOnlyStandard = true;
                            break;
                        case 3:
                            strField = "规格型号";
                            break;
                        case 4:
                            strField = "单位";
                            break;
                    }
                    break;
                #endregion
                #region 模式6:取费表
                case TREEITEMDATA.TABLE_STATUS_RATION_CAC_DETAIL:
                case TREEITEMDATA.TABLE_STATUS_RATION_AV_PRICE:
                    break;
                #endregion
                #region 模式7,8:所有定额需计算的项
                case TREEITEMDATA.TABLE_STATUS_ITEM_SINGLE_PRICE:
                case TREEITEMDATA.TABLE_STATUS_ITEM_MEASURE:
                case TREEITEMDATA.TABLE_STATUS_ITEM_CAC_DETAIL:
                    break;
                #endregion
            }

            return strField != null;
        }

        private void TreatRationNumberFilter(TurbDataGrid.ValueChangeEventArgs e)
        {
            // Entry 2 keeps numbers with exactly three characters after a '-' found at position 3,
            // 4 or 5. DataColumn expressions count SUBSTRING from 1, so for 123-456 the dash is at
            // position 4 and the length must be 7.
            if (e.Index == 2)
            {
                // 标准定额
                e.FilterText = "IIF(SUBSTRING(定额编号,4,1)='-',7,IIF(SUBSTRING(定额编号,3,1)='-',6,IIF(SUBSTRING(定额编号,5,1)='-',8,0)))=LEN(定额编号)";
            }
            else if (e.Index % 2 == 0)//(23)5-7:正常 ## 8+3+1+3
            {
                e.FilterText = "LEN(定额编号)=" + (e.Value.ToString().Length + 3).ToString() + " And 定额编号 Like '" + e.Value + "%'";
            }
            else
            {
                // An odd entry is the plain prefix and matches every number that starts with it.
                e.FilterText = "定额编号 Like '" + e.Value + "%'";
            }
        }


        private void dataGrid_BottomRightView_ValueChangingEvent(object sender, TurbDataGrid.ValueChangeEventArgs e)
        {
            try
            {
                bool bUseCustomDlg = false;
                // 初始化默认值
                e.Filter = true;
                // 默认使用过滤
                if (e.Index < 2)
                {
                    // 特殊处理
                    if (e.Index == 0)// 点击全部链接,取消下拉框
                    {
                        e.Filter = false;
                    }
                    else
                    {
                        // 自定义
                        bUseCustomDlg = true;
                    }
                    if (!bUseCustomDlg) // 直接取消当前请求支持自定义请求
                    {
                        return;
                    }
                }
                bool bIsRationNumber;   // 对于定额号
                string strField;        // 与 e.Column

                bool bOnlyStandard;
                int nMeasureWidthCount;
                if (!GetFilterFieldInfo(e.Column, out bIsRationNumber, out strField, out bOnlyStandard,out nMeasureWidthCount))
                {
                    e.Filter = false;
                    return;
                }


                if (!bUseCustomDlg) // 普通List相应
                {
                    if (bIsRationNumber)
                    {
                        // 特殊是 定额号过滤
                        TreatRationNumberFilter(e);
                    }
                    else
                    {
                        // Ordinary columns compare the field with the shown text, not with the
                        // empty value column.
                        e.FilterText = strField + "='" + e.Text + "'";
                    }
                }
                else // 自定义请求
                {
                    DataTable dt = null;
                    // 过滤数据不需要再计算
                    if (this.m_dtFilter.Rows.Count > 2)
                    {
                        // 自定义按钮之间没有改变 0 1 分别为全部 自定义...
                        dt = this.m_dtFilter;
                        dt.Rows.RemoveAt(0);
                        dt.Rows.RemoveAt(0);
                        if (bIsRationNumber)
                        {
                            // 自定义视图需要把prefix状态的删掉
                            dt.Rows.RemoveAt(0); // Add标准定额
                            // Standard-variant rows are dropped, and index is stepped back so the
                            // row that shifts into place is checked too. Plain prefixes lose their
                            // '*', so 12-* becomes 12-.
                            for (int index = 0; index < dt.Rows.Count; index++)
                            {
                                string strValue = dt.Rows[index]["过滤"] as string;
                                if (strValue.EndsWith("(标准)"))
                                {
                                    dt.Rows.RemoveAt(index);
                                    index--;
                                }
                                else if (strValue.EndsWith("*"))
                                {
                                    dt.Rows[index]["过滤"] = strValue.TrimEnd('*');
                                }
                            }
                        }
                    }
                    // 对于自定义视图需要把prefix状态的删掉
                    string strFilteRext = GetCustomFilterText(
                        false,
                        strField,
                        dt,
                        "",
                        "过滤",
                        null);
                    e.Cancel = strFilteRext == null; // 中途放弃过滤
                    if (!e.Cancel)
                    {
                        e.FilterText = strFilteRext.Replace("{$F$}", strField);
                    }
                }
            }
            catch
            {
            }
        }

        private void dataGrid_BottomRightView_ValueChangedEvent(object sender, System.EventArgs e)
        {
            try
            {
                DataView dv = this.dataGrid_BottomRightView.DataSource as DataView;
                // Copies the grid's combined row filter for all columns onto the bound DataView,
                // so the filter chosen in ValueChangingEvent takes effect.
                dv.RowFilter = dataGrid_BottomRightView.RowFilter;
            }
            catch
            {
            }
        }

        #endregion
        /// <summary>
        /// Rebinding and reselecting happen with redraw suspended, so the grid is repainted once.
        /// The inner selection call is told not to toggle redraw itself.
        /// </summary>
        private void Reset_dataGrid_BottomRightView_DataSource(DataView dv)
        {
            User32.SetRedraw(this.dataGrid_BottomRightView, false);
            dataGrid_BottomRightView.ResetDataSource(dv);
            if (this.dataGrid_BottomRightView.CurrentRowIndex >= 0)
            {
                this.SelectBottomRightDataGrid(this.dataGrid_BottomRightView.CurrentRowIndex, false);
            }
            User32.SetRedraw(this.dataGrid_BottomRightView, true);
        }
        #endregion
        #region 概预算表格简名

        /// <summary>
        /// DataView.Find searches by the view's sort key, so the DefaultView of the short-name
        /// table must be sorted on the ID. An ID that is not found returns an empty string.
        /// </summary>
        private static string Get概预算表格简名(int nID)
        {

            DataView dv = 表格简称维护Form.DT_概预算表格简名.DefaultView;
            int nIndex = dv.Find(nID);
            if (nIndex == -1)
                return "";
            return (string)dv[nIndex]["简称"];
        }

        #endregion
    }
    #endregion
}
