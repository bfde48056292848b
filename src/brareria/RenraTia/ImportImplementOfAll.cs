/*
 * Imports estimate tables into the project database, one table code at a time. SetInfo supplies
 * the ordered list of TREEITEMDATA codes and the delete-old flag. DoImport then hands each code
 * and a fresh DataSet to the TreatTableSingal. TreetTableBegin, which handles that object's begin
 * event, dispatches the DataSet to a virtual ImportXxxData reader that a subclass overrides, and
 * DoImport then calls WriteDataToTable to store it. Each writer runs inside its own OleDb
 * transaction on the project connection, stamps rows with the project ID given to the constructor,
 * and remaps piece IDs to the identities the database assigns. Progress, results and errors go out
 * through the OnInfoChanged, OnInfoAdded and OnInfoEnded events.
 */
namespace brareria.RenraTia
{
    using System;
    using System.Collections;
    using System.Data;
    using System.Data.OleDb;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Base class for importers. Here every ImportXxxData reader returns true and Open does
    /// nothing. A subclass supplies the reading, while this class supplies the dispatch, the
    /// progress messages and the database writes.
    /// </summary>
    public class ImportImplementOfAll
    {
        /// <summary>
        /// Backing delegate of OnInfoChanged, which carries start, step, completion and error
        /// messages. DoImport, InfoEndedMessage, TreetTableBegin, TreatTableEnd and
        /// WriteDataToTable invoke it without a null check, so a handler must be attached before
        /// any of them run.
        /// </summary>
        private InfoChanged af;
        /// <summary>
        /// Backing delegate of OnInfoAdded. The writers raise it with "." once per source row
        /// written, and it also forwards the Importer's added messages. Every call site checks it
        /// for null first, so it may be left unsubscribed.
        /// </summary>
        private InfoAdded ag;
        /// <summary>
        /// Backing delegate of OnInfoEnded. DoImport raises it once at the end, on success and on
        /// failure, and InfoEndedMessage raises it too. Neither checks it for null.
        /// </summary>
        private InfoEnded ah;
        /// <summary>
        /// Delete-old flag stored by SetInfo and passed by DoImport to WriteDataToTable.
        /// WriteDataToTable passes true instead for the control tables, 总体取费 and 表五乙, so those are
        /// replaced whatever this holds.
        /// </summary>
        private bool m_bDelOld;
        /// <summary>
        /// List of ImplementFunc entries, each pairing a description with a code, built through Add
        /// and exposed by EnumFunctionCode. The import loop does not read it.
        /// </summary>
        private ArrayList m_codeList;
        /// <summary>
        /// Ordered table codes to import, set by SetInfo. It stays null until then, and DoImport
        /// iterates it, so SetInfo must come first. Otherwise the loop throws inside DoImport's try
        /// and the import reports an error.
        /// </summary>
        private ArrayList m_enumList;
        /// <summary>
        /// Project ID fixed at construction. Every writer stamps it into 单项工程ID and restricts its
        /// deletes, piece counts and 表格ID deletes to it.
        /// </summary>
        protected int m_nSPID;
        /// <summary>
        /// Dispatcher created in the constructor, whose begin and end events are wired to
        /// TreetTableBegin and TreatTableEnd. DoImport starts each code through its BeginOperate,
        /// and TreetTableBegin reports back through its OperateEnded.
        /// </summary>
        private TreatTableSingal m_singal;

        /// <summary>
        /// The add and remove accessors of all three events are marked Synchronized, so each one
        /// locks on this instance while combining or removing a handler. This keeps concurrent
        /// subscriptions from losing one another.
        /// </summary>
        public event InfoChanged OnInfoChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.af += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.af -= value;
            }
        }

        public event InfoAdded OnInfoAdded
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.ag += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.ag -= value;
            }
        }

        public event InfoEnded OnInfoEnded
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.ah += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.ah -= value;
            }
        }

        /// <summary>
        /// Wires both m_singal handlers before any import can start, so the first BeginOperate
        /// already reaches TreetTableBegin. The list and the delete flag are not set here; SetInfo
        /// must follow before DoImport.
        /// </summary>
        public ImportImplementOfAll(int nSPID)
        {
            this.m_codeList = new ArrayList();
            this.m_nSPID = nSPID;
            this.m_codeList.Clear();
            this.m_singal = new TreatTableSingal();
            this.m_singal.OnOperatingEnded += new TreatTableSingal.OperatingEnded(this.TreatTableEnd);
            this.m_singal.OnBeginningOperate += new TreatTableSingal.BeginningOperate(this.TreetTableBegin);
        }

        /// <summary>
        /// Creates a new Importer and relays its added and changed messages through this object's
        /// own events, with this object as the sender. The Importer field is null until a subclass
        /// calls this.
        /// </summary>
        protected void CreateImporter()
        {
            this.Importer = new brareria.RenraTiaO.ImportData();
            this.Importer.OnInfoAdded += new RenraTiaO.ImportData.InfoAdded(this.ImportOldVersion_OnInfoAdded);
            this.Importer.OnInfoChanged += new RenraTiaO.ImportData.InfoChanged(this.ImportOldVersion_OnInfoChanged);
        }

        /// <summary>
        /// Runs the whole import. For each code in m_enumList it lets m_singal run the read into a
        /// new DataSet and then writes that DataSet. A failure in any reader or writer stops the
        /// loop. Tables written before the failure stay in the database, because each writer
        /// commits its own transaction. Returns true only when every listed code was processed; an
        /// empty list just reports start and completion.
        /// </summary>
        public bool DoImport()
        {
            try
            {
                // Invoked without a null check, like the other af and ah calls in this method.
                // OnInfoChanged and OnInfoEnded therefore need handlers before DoImport.
                this.af(this, new RenraTiaInfoChangedArgs("开始导入"));
                foreach (TREEITEMDATA treeitemdata in this.m_enumList)
                {
                    // A new DataSet per code keeps one code's tables out of the next.
                    // WriteDataToTable reads Tables[0] and Tables[1] by position, so leftover
                    // tables would shift what it reads.
                    DataSet dsSet = new DataSet();
                    // The read for this code runs through m_singal and TreetTableBegin, which
                    // passes a DataSet to the matching ImportXxxData reader. WriteDataToTable on
                    // the next line expects dsSet to already hold this code's tables.
                    this.m_singal.BeginOperate(treeitemdata, dsSet);
                    this.WriteDataToTable(dsSet, this.m_bDelOld, treeitemdata);
                }
            }
            catch (Exception exception)
            {
                // On failure the error text is reported, OnInfoEnded still fires so listeners see
                // an end, and a form shows the message. The exception is not rethrown, so the
                // caller learns of the failure only through the false result.
                this.af(this, new RenraTiaInfoChangedArgs(exception.Message));
                this.ah(this, new EventArgs());
                CommonForm.ShowExceptionInfoForm(150, "导入工程数据出错！", exception.Message);
                return false;
            }
            this.af(this, new RenraTiaInfoChangedArgs("导入完成！"));
            this.ah(this, new EventArgs());
            return true;
        }

        /// <summary>
        /// Returns the list object itself, not a copy. Changes a caller makes through it change
        /// m_codeList.
        /// </summary>
        public ArrayList EnumFunctionCode
        {
            get
            {
                return this.m_codeList;
            }
        }

        /// <summary>
        /// Relays an added message from the Importer with this object as the sender. It is skipped
        /// when nothing is subscribed to OnInfoAdded.
        /// </summary>
        private void ImportOldVersion_OnInfoAdded(object sender, RenraTiaInfoChangedArgs e)
        {
            if (this.ag != null)
            {
                this.ag(this, e);
            }
        }

        /// <summary>
        /// Relays a changed message from the Importer in the same way. It is null-checked, unlike
        /// the direct af calls elsewhere.
        /// </summary>
        private void ImportOldVersion_OnInfoChanged(object sender, RenraTiaInfoChangedArgs e)
        {
            if (this.af != null)
            {
                this.af(this, e);
            }
        }

        /// <summary>
        /// Appends an entry pairing the description with the code. There is no duplicate check, so
        /// adding the same code twice lists it twice.
        /// </summary>
        protected internal void Add(TREEITEMDATA funcCode, string codeDesc)
        {
            this.m_codeList.Add(new ImplementFunc(codeDesc, funcCode));
        }

        /// <summary>
        /// Reports a closing message and then raises OnInfoEnded, in that order. Both events need a
        /// handler, since neither call is null-checked.
        /// </summary>
        protected void InfoEndedMessage(string msg)
        {
            this.af(this, new RenraTiaInfoChangedArgs(msg));
            this.ah(this, new EventArgs());
        }

        /// <summary>
        /// Reader hooks that TreetTableBegin calls with the DataSet for one code. In this class
        /// each hook returns true, which lets TreetTableBegin call m_singal.OperateEnded. An
        /// override fills the DataSet and can return false to skip that call for its code.
        /// </summary>
        protected internal virtual bool ImportControl1Data(DataSet dsSource)
        {
            return true;
        }

        protected internal virtual bool ImportControl2Data(DataSet dsSource)
        {
            return true;
        }

        protected internal virtual bool ImportControl3Data(DataSet dsSource)
        {
            return true;
        }

        protected internal virtual bool ImportControl4Data(DataSet dsSource)
        {
            return true;
        }

        protected internal virtual bool ImportControl4YJData(DataSet dsSource)
        {
            return true;
        }

        protected internal virtual bool ImportControl5Data(DataSet dsSource)
        {
            return true;
        }

        protected internal virtual bool ImportControlAllConfigureData(DataSet dsSource)
        {
            return true;
        }

        protected internal virtual bool ImportControlPrintData(DataSet dsSource)
        {
            return true;
        }

        /// <summary>
        /// The table readers follow the same contract as the control readers above. Which code
        /// reaches which reader is fixed by the switch in TreetTableBegin; for example, T4_HSSB
        /// goes to ImportTableHSSBData and T4_HSZC to ImportTableHSZCData.
        /// </summary>
        protected internal virtual bool ImportTable1Data(DataSet dsSource)
        {
            return true;
        }

        protected internal virtual bool ImportTable2Data(DataSet dsSource)
        {
            return true;
        }

        protected internal virtual bool ImportTable3AData(DataSet dsSource)
        {
            return true;
        }

        protected internal virtual bool ImportTable3BData(DataSet dsSource)
        {
            return true;
        }

        protected internal virtual bool ImportTable4BJData(DataSet dsSource)
        {
            return true;
        }

        protected internal virtual bool ImportTable4BXAData(DataSet dsSource)
        {
            return true;
        }

        protected internal virtual bool ImportTable4MXData(DataSet dsSource)
        {
            return true;
        }

        protected internal virtual bool ImportTable4WHData(DataSet dsSource)
        {
            return true;
        }

        protected internal virtual bool ImportTable4XAData(DataSet dsSource)
        {
            return true;
        }

        protected internal virtual bool ImportTable4YJBJData(DataSet dsSource)
        {
            return true;
        }

        protected internal virtual bool ImportTable4YJBXAData(DataSet dsSource)
        {
            return true;
        }

        protected internal virtual bool ImportTable4YJMXData(DataSet dsSource)
        {
            return true;
        }

        protected internal virtual bool ImportTable4YJWHData(DataSet dsSource)
        {
            return true;
        }

        protected internal virtual bool ImportTable4YJXAData(DataSet dsSource)
        {
            return true;
        }

        protected internal virtual bool ImportTable4YJZCData(DataSet dsSource)
        {
            return true;
        }

        protected internal virtual bool ImportTable4ZCData(DataSet dsSource)
        {
            return true;
        }

        protected internal virtual bool ImportTable4ZCFBData(DataSet dsSource)
        {
            return true;
        }

        protected internal virtual bool ImportTable5AData(DataSet dsSource)
        {
            return true;
        }

        protected internal virtual bool ImportTable5YJData(DataSet dsSource)
        {
            return true;
        }

        protected internal virtual bool ImportTable6Data(DataSet dsSource)
        {
            return true;
        }

        protected internal virtual bool ImportTableHSSBData(DataSet dsSource)
        {
            return true;
        }

        protected internal virtual bool ImportTableHSZCData(DataSet dsSource)
        {
            return true;
        }

        /// <summary>
        /// Empty in this class, and DoImport does not call it. An override receives the source
        /// path.
        /// </summary>
        public virtual void Open(string strPath)
        {
        }

        /// <summary>
        /// Stores the caller's ArrayList by reference. Changes made to that list before DoImport
        /// runs are seen by the import loop.
        /// </summary>
        public void SetInfo(ArrayList enumList, bool delOld)
        {
            this.m_enumList = enumList;
            this.m_bDelOld = delOld;
        }

        /// <summary>
        /// Handler for m_singal's end event. It casts args to QuameDexTableDataReadArgs, so any
        /// other EventArgs type throws InvalidCastException, and reports a read-success message for
        /// the table. Codes without a case here produce no message, among them the T4_YJ_ codes,
        /// T6_GLF and the _CTL codes.
        /// </summary>
        private void TreatTableEnd(object sender, EventArgs args)
        {
            switch (((QuameDexTableDataReadArgs) args).Table)
            {
                case TREEITEMDATA.T3_A:
                    this.af(this, new RenraTiaInfoChangedArgs("成功读取表三甲数据"));
                    break;

                case TREEITEMDATA.T3_B:
                    this.af(this, new RenraTiaInfoChangedArgs("成功读取表三乙数据"));
                    break;

                case TREEITEMDATA.T4_ZC:
                    this.af(this, new RenraTiaInfoChangedArgs("成功读取表四甲主材表数据"));
                    break;

                case TREEITEMDATA.T4_ZCFB:
                    this.af(this, new RenraTiaInfoChangedArgs("成功读取表四甲主材附表数据"));
                    break;

                case TREEITEMDATA.T2:
                    this.af(this, new RenraTiaInfoChangedArgs("成功读取表二数据"));
                    break;

                case TREEITEMDATA.T4_MX:
                    this.af(this, new RenraTiaInfoChangedArgs("成功读取表四甲设备明细表数据"));
                    break;

                case TREEITEMDATA.T4_BJ:
                    this.af(this, new RenraTiaInfoChangedArgs("成功读取表四甲备品备件表数据"));
                    break;

                case TREEITEMDATA.T4_HSZC:
                    this.af(this, new RenraTiaInfoChangedArgs("成功读取表四回收主材数据"));
                    break;

                case TREEITEMDATA.T4_HSSB:
                    this.af(this, new RenraTiaInfoChangedArgs("成功读取表四回收设备数据"));
                    break;

                case TREEITEMDATA.T4_BXA:
                    this.af(this, new RenraTiaInfoChangedArgs("成功读取表四甲不需要安装设备数据"));
                    break;

                case TREEITEMDATA.T4_XA:
                    this.af(this, new RenraTiaInfoChangedArgs("成功读取表四甲需要安装设备数据"));
                    break;

                case TREEITEMDATA.T4_WH:
                    this.af(this, new RenraTiaInfoChangedArgs("成功读取表四甲维护设备数据"));
                    break;

                case TREEITEMDATA.T5_A:
                    this.af(this, new RenraTiaInfoChangedArgs("成功读取表五甲数据"));
                    break;

                case TREEITEMDATA.T5_YJ_A:
                    this.af(this, new RenraTiaInfoChangedArgs("成功读取表四甲主材表数据"));
                    break;

                case TREEITEMDATA.T6:
                    this.af(this, new RenraTiaInfoChangedArgs("成功读取表六数据"));
                    break;

                case TREEITEMDATA.T1:
                    this.af(this, new RenraTiaInfoChangedArgs("成功读取表一数据"));
                    break;
            }
        }

        /// <summary>
        /// Handler for m_singal's begin event. For each known code it reports a start message,
        /// passes DsData to that code's reader hook and, when the hook returns true, calls
        /// m_singal.OperateEnded with a code and the same DataSet. An unknown code falls through
        /// the switch and does nothing, and the later write finds whatever dsSet holds.
        /// </summary>
        private void TreetTableBegin(object sender, EventArgs args)
        {
            try
            {
                switch (((QuameDexTableDataReadArgs) args).Table)
                {
                    case TREEITEMDATA.T3_A:
                        this.af(this, new RenraTiaInfoChangedArgs("开始读取表三甲数据"));
                        if (this.ImportTable3AData(((QuameDexTableDataReadArgs) args).DsData))
                        {
                            this.m_singal.OperateEnded(TREEITEMDATA.T3_A, ((QuameDexTableDataReadArgs) args).DsData);
                        }
                        break;

                    case TREEITEMDATA.T3_B:
                        this.af(this, new RenraTiaInfoChangedArgs("开始读取表三乙数据"));
                        if (this.ImportTable3BData(((QuameDexTableDataReadArgs) args).DsData))
                        {
                            this.m_singal.OperateEnded(TREEITEMDATA.T3_B, ((QuameDexTableDataReadArgs) args).DsData);
                        }
                        break;

                    case TREEITEMDATA.T4_MX:
                        this.af(this, new RenraTiaInfoChangedArgs("开始读取表四甲设备明细表数据"));
                        if (this.ImportTable4MXData(((QuameDexTableDataReadArgs) args).DsData))
                        {
                            this.m_singal.OperateEnded(TREEITEMDATA.T4_MX, ((QuameDexTableDataReadArgs) args).DsData);
                        }
                        break;

                    case TREEITEMDATA.T4_XA:
                        this.af(this, new RenraTiaInfoChangedArgs("开始读取表四甲需要安装设备数据"));
                        if (this.ImportTable4XAData(((QuameDexTableDataReadArgs) args).DsData))
                        {
                            this.m_singal.OperateEnded(TREEITEMDATA.T4_XA, ((QuameDexTableDataReadArgs) args).DsData);
                        }
                        break;

                    case TREEITEMDATA.T4_BXA:
                        this.af(this, new RenraTiaInfoChangedArgs("开始读取表四甲不需要安装设备数据"));
                        if (this.ImportTable4BXAData(((QuameDexTableDataReadArgs) args).DsData))
                        {
                            this.m_singal.OperateEnded(TREEITEMDATA.T4_BXA, ((QuameDexTableDataReadArgs) args).DsData);
                        }
                        break;

                    case TREEITEMDATA.T4_BJ:
                        this.af(this, new RenraTiaInfoChangedArgs("开始读取表四甲备品备件表数据"));
                        if (this.ImportTable4BJData(((QuameDexTableDataReadArgs) args).DsData))
                        {
                            this.m_singal.OperateEnded(TREEITEMDATA.T4_BJ, ((QuameDexTableDataReadArgs) args).DsData);
                        }
                        break;

                    case TREEITEMDATA.T4_WH:
                        this.af(this, new RenraTiaInfoChangedArgs("开始读取表四甲维护设备数据"));
                        if (this.ImportTable4WHData(((QuameDexTableDataReadArgs) args).DsData))
                        {
                            this.m_singal.OperateEnded(TREEITEMDATA.T4_WH, ((QuameDexTableDataReadArgs) args).DsData);
                        }
                        break;

                    case TREEITEMDATA.T4_ZC:
                        this.af(this, new RenraTiaInfoChangedArgs("开始读取表四甲主材表数据"));
                        if (this.ImportTable4ZCData(((QuameDexTableDataReadArgs) args).DsData))
                        {
                            this.m_singal.OperateEnded(TREEITEMDATA.T4_ZC, ((QuameDexTableDataReadArgs) args).DsData);
                        }
                        break;

                    case TREEITEMDATA.T4_HSSB:
                        this.af(this, new RenraTiaInfoChangedArgs("开始读取表四回收设备数据"));
                        if (this.ImportTableHSSBData(((QuameDexTableDataReadArgs) args).DsData))
                        {
                            this.m_singal.OperateEnded(TREEITEMDATA.T4_HSSB, ((QuameDexTableDataReadArgs) args).DsData);
                        }
                        break;

                    case TREEITEMDATA.T4_HSZC:
                        this.af(this, new RenraTiaInfoChangedArgs("开始读取表四回收主材数据"));
                        if (this.ImportTableHSZCData(((QuameDexTableDataReadArgs) args).DsData))
                        {
                            this.m_singal.OperateEnded(TREEITEMDATA.T4_HSZC, ((QuameDexTableDataReadArgs) args).DsData);
                        }
                        break;

                    case TREEITEMDATA.T4_ZCFB:
                        this.af(this, new RenraTiaInfoChangedArgs("开始读取表四甲主材附表数据"));
                        if (this.ImportTable4ZCFBData(((QuameDexTableDataReadArgs) args).DsData))
                        {
                            this.m_singal.OperateEnded(TREEITEMDATA.T4_ZCFB, ((QuameDexTableDataReadArgs) args).DsData);
                        }
                        break;

                    // Each 表四乙 code has its own reader here. In WriteDataToTable, however, all six
                    // of them share WriteTable4Y, which finds its tables by name.
                    case TREEITEMDATA.T4_YJ_XA:
                        this.af(this, new RenraTiaInfoChangedArgs("开始读取表四乙需要安装设备数据"));
                        if (this.ImportTable4YJXAData(((QuameDexTableDataReadArgs) args).DsData))
                        {
                            this.m_singal.OperateEnded(TREEITEMDATA.T4_YJ_XA, ((QuameDexTableDataReadArgs) args).DsData);
                        }
                        break;

                    case TREEITEMDATA.T4_YJ_BXA:
                        this.af(this, new RenraTiaInfoChangedArgs("开始读取表四乙不需要安装设备数据"));
                        if (this.ImportTable4YJBXAData(((QuameDexTableDataReadArgs) args).DsData))
                        {
                            this.m_singal.OperateEnded(TREEITEMDATA.T4_YJ_BXA, ((QuameDexTableDataReadArgs) args).DsData);
                        }
                        break;

                    case TREEITEMDATA.T4_YJ_BJ:
                        this.af(this, new RenraTiaInfoChangedArgs("开始读取表四乙备品备件数据"));
                        if (this.ImportTable4YJBJData(((QuameDexTableDataReadArgs) args).DsData))
                        {
                            this.m_singal.OperateEnded(TREEITEMDATA.T4_YJ_BJ, ((QuameDexTableDataReadArgs) args).DsData);
                        }
                        break;

                    case TREEITEMDATA.T4_YJ_MX:
                        this.af(this, new RenraTiaInfoChangedArgs("开始读取表四乙设备明细数据"));
                        if (this.ImportTable4YJMXData(((QuameDexTableDataReadArgs) args).DsData))
                        {
                            this.m_singal.OperateEnded(TREEITEMDATA.T4_YJ_MX, ((QuameDexTableDataReadArgs) args).DsData);
                        }
                        break;

                    case TREEITEMDATA.T4_YJ_WH:
                        this.af(this, new RenraTiaInfoChangedArgs("开始读取表四乙维护设备数据"));
                        if (this.ImportTable4YJWHData(((QuameDexTableDataReadArgs) args).DsData))
                        {
                            this.m_singal.OperateEnded(TREEITEMDATA.T4_YJ_WH, ((QuameDexTableDataReadArgs) args).DsData);
                        }
                        break;

                    case TREEITEMDATA.T4_YJ_ZC:
                        this.af(this, new RenraTiaInfoChangedArgs("开始读取表四乙主材数据"));
                        if (this.ImportTable4YJZCData(((QuameDexTableDataReadArgs) args).DsData))
                        {
                            this.m_singal.OperateEnded(TREEITEMDATA.T4_YJ_ZC, ((QuameDexTableDataReadArgs) args).DsData);
                        }
                        break;

                    case TREEITEMDATA.T2:
                        this.af(this, new RenraTiaInfoChangedArgs("开始读取表二数据"));
                        if (this.ImportTable2Data(((QuameDexTableDataReadArgs) args).DsData))
                        {
                            this.m_singal.OperateEnded(TREEITEMDATA.T2, ((QuameDexTableDataReadArgs) args).DsData);
                        }
                        break;

                    // Reader for the 总体取费 code. WriteDataToTable writes its result to 单项工程总体取费信息表
                    // with delete-old forced on.
                    case TREEITEMDATA.T6_GLF:
                        this.af(this, new RenraTiaInfoChangedArgs("开始读取总体取费数据"));
                        if (this.ImportControlAllConfigureData(((QuameDexTableDataReadArgs) args).DsData))
                        {
                            this.m_singal.OperateEnded(TREEITEMDATA.T5_A, ((QuameDexTableDataReadArgs) args).DsData);
                        }
                        break;

                    case TREEITEMDATA.T1_CTL:
                        this.af(this, new RenraTiaInfoChangedArgs("开始读取表一控制信息数据"));
                        if (this.ImportControl1Data(((QuameDexTableDataReadArgs) args).DsData))
                        {
                            this.m_singal.OperateEnded(TREEITEMDATA.T5_A, ((QuameDexTableDataReadArgs) args).DsData);
                        }
                        break;

                    case TREEITEMDATA.T2_CTL:
                        this.af(this, new RenraTiaInfoChangedArgs("开始读取表二控制信息数据"));
                        if (this.ImportControl2Data(((QuameDexTableDataReadArgs) args).DsData))
                        {
                            this.m_singal.OperateEnded(TREEITEMDATA.T5_A, ((QuameDexTableDataReadArgs) args).DsData);
                        }
                        break;

                    case TREEITEMDATA.T3_CTL:
                        this.af(this, new RenraTiaInfoChangedArgs("开始读取表三控制信息数据"));
                        if (this.ImportControl3Data(((QuameDexTableDataReadArgs) args).DsData))
                        {
                            this.m_singal.OperateEnded(TREEITEMDATA.T5_A, ((QuameDexTableDataReadArgs) args).DsData);
                        }
                        break;

                    case TREEITEMDATA.T4_CTL:
                        this.af(this, new RenraTiaInfoChangedArgs("开始读取表四甲控制信息数据"));
                        if (this.ImportControl4Data(((QuameDexTableDataReadArgs) args).DsData))
                        {
                            this.m_singal.OperateEnded(TREEITEMDATA.T5_A, ((QuameDexTableDataReadArgs) args).DsData);
                        }
                        break;

                    case TREEITEMDATA.T5_CTL:
                        this.af(this, new RenraTiaInfoChangedArgs("开始读取表五控制信息数据"));
                        if (this.ImportControl5Data(((QuameDexTableDataReadArgs) args).DsData))
                        {
                            this.m_singal.OperateEnded(TREEITEMDATA.T5_A, ((QuameDexTableDataReadArgs) args).DsData);
                        }
                        break;

                    case TREEITEMDATA.T4_YJ_CTL:
                        this.af(this, new RenraTiaInfoChangedArgs("开始读取引进工程控制信息数据"));
                        if (this.ImportControl4YJData(((QuameDexTableDataReadArgs) args).DsData))
                        {
                            this.m_singal.OperateEnded(TREEITEMDATA.T5_A, ((QuameDexTableDataReadArgs) args).DsData);
                        }
                        break;

                    case TREEITEMDATA.T5_A:
                        this.af(this, new RenraTiaInfoChangedArgs("开始读取表五甲数据"));
                        if (this.ImportTable5AData(((QuameDexTableDataReadArgs) args).DsData))
                        {
                            this.m_singal.OperateEnded(TREEITEMDATA.T5_A, ((QuameDexTableDataReadArgs) args).DsData);
                        }
                        break;

                    case TREEITEMDATA.T5_YJ_A:
                        this.af(this, new RenraTiaInfoChangedArgs("开始读取表五乙数据"));
                        if (this.ImportTable5YJData(((QuameDexTableDataReadArgs) args).DsData))
                        {
                            this.m_singal.OperateEnded(TREEITEMDATA.T5_YJ_A, ((QuameDexTableDataReadArgs) args).DsData);
                        }
                        break;

                    case TREEITEMDATA.T6:
                        this.af(this, new RenraTiaInfoChangedArgs("开始读取表六数据"));
                        if (this.ImportTable6Data(((QuameDexTableDataReadArgs) args).DsData))
                        {
                            this.m_singal.OperateEnded(TREEITEMDATA.T6, ((QuameDexTableDataReadArgs) args).DsData);
                        }
                        break;

                    case TREEITEMDATA.T1:
                        this.af(this, new RenraTiaInfoChangedArgs("开始读取表一数据"));
                        if (this.ImportTable1Data(((QuameDexTableDataReadArgs) args).DsData))
                        {
                            this.m_singal.OperateEnded(TREEITEMDATA.T1, ((QuameDexTableDataReadArgs) args).DsData);
                        }
                        break;
                }
            }
            catch (Exception)
            {
                // Exceptions from a reader go on to DoImport, which reports them and stops before
                // writing the incomplete dataset.
                throw;
            }
        }

        /// <summary>
        /// Writes 表三甲. dtPiece holds piece rows and dtSource holds the quota entries that point to
        /// them through 段ID. In one transaction it optionally clears old data, inserts each piece
        /// to learn its new identity, rewrites 段ID in the entries, then inserts the entries. Any
        /// failure rolls back everything and rethrows with a 表三甲 prefix.
        /// </summary>
        private bool WriteDataToTable3A(bool delOldData, DataTable dtSource, DataTable dtPiece)
        {
            OleDbTransaction transaction = null;
            try
            {
                transaction = NorvaNia.Tool.ConnectionProject.BeginTransaction();
                // Delete-old clears the project's 标志 = 1 rows in the machine, material and device
                // quantity tables. It also clears all of the project's 定额条目分段表 and 标准定额输入表 rows.
                // The deletes run inside the transaction, so a later failure restores them.
                if (delOldData)
                {
                    OleDbCommand cmd = NorvaNia.Tool.GetProjectCommand("Delete From 机械数量表 Where 单项工程ID = " + this.m_nSPID + " And 标志 = 1");
                    cmd.Transaction = transaction;
                    cmd.ExecuteNonQuery();
                    cmd = NorvaNia.Tool.GetProjectCommand("Delete From 材料数量表 Where 单项工程ID = " + this.m_nSPID + " And 标志 = 1");
                    cmd.Transaction = transaction;
                    cmd.ExecuteNonQuery();
                    cmd = NorvaNia.Tool.GetProjectCommand("Delete From 设备数量表 Where 单项工程ID = " + this.m_nSPID + " And 标志 = 1");
                    cmd.Transaction = transaction;
                    cmd.ExecuteNonQuery();
                    cmd = NorvaNia.Tool.GetProjectCommand("Delete From 定额条目分段表 Where 单项工程ID = " + this.m_nSPID);
                    cmd.Transaction = transaction;
                    cmd.ExecuteNonQuery();
                    cmd = NorvaNia.Tool.GetProjectCommand("Delete From 标准定额输入表 Where 单项工程ID = " + this.m_nSPID);
                    cmd.Transaction = transaction;
                    cmd.ExecuteNonQuery();
                    cmd.Dispose();
                }
                foreach (DataRow row in dtPiece.Rows)
                {
                    row["单项工程ID"] = this.m_nSPID;
                }
                Hashtable hashtable = new Hashtable();
                LANBERIO.OleDbCommandGenerator generator = new LANBERIO.OleDbCommandGenerator(dtPiece, "定额条目分段表");
                generator.AutoIncField = "ID";
                generator.SetAutoIncFieldAsPKField();
                foreach (DataRow row2 in dtPiece.Rows)
                {
                    // The source ID is captured before the insert so it can key the map to the new
                    // database ID.
                    int num = (int) row2["ID"];
                    generator.Execute(row2, transaction.Connection, transaction, false, false, DataRowState.Added);
                    // @@IDENTITY returns the last identity created on this connection. It must
                    // therefore run on the same connection and transaction right after each
                    // insert, before the next one. Example: a piece with source ID 3 stored as 120
                    // adds 3→120 to the map.
                    int num2 = Convert.ToInt32(new OleDbCommand("Select @@IDENTITY", transaction.Connection, transaction).ExecuteScalar());
                    // Hashtable.Add throws on a repeated key, so two piece rows with the same
                    // source ID fail and roll back the whole 表三甲 write.
                    hashtable.Add(num, num2);
                }
                foreach (DataRow row3 in dtSource.Rows)
                {
                    row3["单项工程ID"] = this.m_nSPID;
                    try
                    {
                        // Entries whose 段ID is not a key keep their value. The keys are boxed int,
                        // so a 段ID stored as another numeric type never matches. Any exception
                        // here, such as from a missing 段ID column, is swallowed and that row keeps
                        // its value.
                        if (hashtable.Contains(row3["段ID"]))
                        {
                            row3["段ID"] = hashtable[(int) row3["段ID"]];
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
                // Entries are inserted only after all pieces, because their 段ID values must
                // already hold the new piece IDs.
                LANBERIO.OleDbCommandGenerator generator2 = new LANBERIO.OleDbCommandGenerator(dtSource, "标准定额输入表");
                generator2.AutoIncField = "ID";
                generator2.SetAutoIncFieldAsPKField();
                foreach (DataRow row4 in dtSource.Rows)
                {
                    generator2.Execute(row4, transaction.Connection, transaction, false, false, DataRowState.Added);
                    // Progress tick: one "." per entry row written. The piece rows above raise
                    // none.
                    if (this.ag != null)
                    {
                        this.ag(this, new RenraTiaInfoChangedArgs("."));
                    }
                }
                if (transaction != null)
                {
                    transaction.Commit();
                }
            }
            catch (Exception exception)
            {
                if (transaction != null)
                {
                    transaction.Rollback();
                }
                // Wraps the original error in a message with a 表三甲 prefix. DoImport shows this
                // message after catching it.
                throw new Exception("表三甲数据出错！\n" + exception.Message);
            }
            return true;
        }

        /// <summary>
        /// Writes 表三乙 machine rows into 机械数量表 in one transaction. Delete-old removes only the
        /// project's rows whose 标志 equals GlobalVariant.GetBoolString(false). Each new row gets 标志
        /// = 0 and the project ID. There are no pieces to remap.
        /// </summary>
        private bool WriteDataToTable3B(bool delOldData, DataTable dtSource)
        {
            OleDbTransaction transaction = null;
            try
            {
                transaction = NorvaNia.Tool.ConnectionProject.BeginTransaction();
                if (delOldData)
                {
                    new OleDbCommand("Delete From 机械数量表 Where 单项工程ID = " + this.m_nSPID + " And 标志 = " + GlobalVariant.GetBoolString(false), NorvaNia.Tool.ConnectionProject, transaction).ExecuteNonQuery();
                }
                foreach (DataRow row in dtSource.Rows)
                {
                    row["单项工程ID"] = this.m_nSPID;
                    row["标志"] = 0;
                }
                LANBERIO.OleDbCommandGenerator generator = new LANBERIO.OleDbCommandGenerator(dtSource, "机械数量表");
                generator.AutoIncField = "ID";
                generator.SetAutoIncFieldAsPKField();
                foreach (DataRow row2 in dtSource.Rows)
                {
                    generator.Execute(row2, transaction.Connection, transaction, false, false, DataRowState.Added);
                    if (this.ag != null)
                    {
                        this.ag(this, new RenraTiaInfoChangedArgs("."));
                    }
                }
                if (transaction != null)
                {
                    transaction.Commit();
                }
            }
            catch (Exception exception)
            {
                if (transaction != null)
                {
                    transaction.Rollback();
                }
                throw new Exception("表三乙数据出错！\n" + exception.Message);
            }
            return true;
        }

        /// <summary>
        /// The device wrappers differ only in the 设备类别描述 text that WriteTable4Device looks up in
        /// 设备安装类别表 to find the 安装类别ID. The text must match a row there exactly, or the write fails
        /// before any change is made.
        /// </summary>
        private bool WriteDataToTable4BJ(bool delOldData, DataTable dtSource, DataTable dtPiece)
        {
            return this.WriteTable4Device(delOldData, dtSource, dtPiece, "备品备件");
        }

        private bool WriteDataToTable4BXA(bool delOldData, DataTable dtSource, DataTable dtPiece)
        {
            return this.WriteTable4Device(delOldData, dtSource, dtPiece, "不需安设备");
        }

        private bool WriteDataToTable4MX(bool delOldData, DataTable dtSource, DataTable dtPiece)
        {
            return this.WriteTable4Device(delOldData, dtSource, dtPiece, "设备明细");
        }

        private bool WriteDataToTable4WH(bool delOldData, DataTable dtSource, DataTable dtPiece)
        {
            return this.WriteTable4Device(delOldData, dtSource, dtPiece, "维护设备");
        }

        private bool WriteDataToTable4XA(bool delOldData, DataTable dtSource, DataTable dtPiece)
        {
            return this.WriteTable4Device(delOldData, dtSource, dtPiece, "需安设备");
        }

        /// <summary>
        /// The material wrappers choose the 主要材料 value: 1 here, 0 for 主材附表 and 2 for 回收主材.
        /// WriteTable4Material widens its delete when the value is 1.
        /// </summary>
        private bool WriteDataToTable4ZC(bool delOldData, DataTable dtSource, DataTable dtPiece)
        {
            return this.WriteTable4Material(delOldData, dtSource, dtPiece, 1);
        }

        private bool WriteDataToTable4ZCFB(bool delOldData, DataTable dtSource, DataTable dtPiece)
        {
            return this.WriteTable4Material(delOldData, dtSource, dtPiece, 0);
        }

        /// <summary>
        /// Writes 表六 rows into 单项工程表六数据项 in one transaction, honoring delete-old. Unlike the
        /// general writer, it always stamps 单项工程ID and always treats ID as auto-increment, so both
        /// columns must exist.
        /// </summary>
        private bool WriteDataToTable6(bool delOldData, DataTable dtSource)
        {
            OleDbTransaction transaction = null;
            try
            {
                transaction = NorvaNia.Tool.ConnectionProject.BeginTransaction();
                if (delOldData)
                {
                    OleDbCommand cmd = NorvaNia.Tool.GetProjectCommand("Delete From 单项工程表六数据项 Where 单项工程ID = " + this.m_nSPID);
                    cmd.Transaction = transaction;
                    cmd.ExecuteNonQuery();
                    cmd.Dispose();
                }
                foreach (DataRow row in dtSource.Rows)
                {
                    row["单项工程ID"] = this.m_nSPID;
                }
                LANBERIO.OleDbCommandGenerator generator = new LANBERIO.OleDbCommandGenerator(dtSource, "单项工程表六数据项");
                generator.AutoIncField = "ID";
                generator.SetAutoIncFieldAsPKField();
                foreach (DataRow row2 in dtSource.Rows)
                {
                    generator.Execute(row2, transaction.Connection, transaction, false, false, DataRowState.Added);
                    if (this.ag != null)
                    {
                        this.ag(this, new RenraTiaInfoChangedArgs("."));
                    }
                }
                if (transaction != null)
                {
                    transaction.Commit();
                }
            }
            catch (Exception exception)
            {
                if (transaction != null)
                {
                    transaction.Rollback();
                }
                throw new Exception("表六数据出错！\n" + exception.Message);
            }
            return true;
        }

        /// <summary>
        /// Generic replace-and-insert for a single named table. The 单项工程ID stamp and the ID
        /// auto-increment setting apply only when the table has those columns, so it also serves
        /// tables that lack them. Errors include the table name in the message.
        /// </summary>
        private bool WriteTableGeneralTableData(bool delOldData, DataTable dtSource, string strTableName)
        {
            OleDbTransaction transaction = null;
            try
            {
                transaction = NorvaNia.Tool.ConnectionProject.BeginTransaction();
                if (delOldData)
                {
                    // With delete-old, every row of this project in the table is removed,
                    // regardless of any flag column.
                    OleDbCommand cmd = NorvaNia.Tool.GetProjectCommand("Delete From " + strTableName + " Where 单项工程ID = " + this.m_nSPID);
                    cmd.Transaction = transaction;
                    cmd.ExecuteNonQuery();
                    cmd.Dispose();
                }
                if (dtSource.Columns.Contains("单项工程ID"))
                {
                    foreach (DataRow row in dtSource.Rows)
                    {
                        row["单项工程ID"] = this.m_nSPID;
                    }
                }
                LANBERIO.OleDbCommandGenerator generator = new LANBERIO.OleDbCommandGenerator(dtSource, strTableName);
                // Without an ID column, no auto-increment field is set and the rows are inserted
                // with the columns the DataTable has.
                if (dtSource.Columns.Contains("ID"))
                {
                    generator.AutoIncField = "ID";
                    generator.SetAutoIncFieldAsPKField();
                }
                foreach (DataRow row2 in dtSource.Rows)
                {
                    generator.Execute(row2, transaction.Connection, transaction, false, false, DataRowState.Added);
                    if (this.ag != null)
                    {
                        this.ag(this, new RenraTiaInfoChangedArgs("."));
                    }
                }
                if (transaction != null)
                {
                    transaction.Commit();
                }
            }
            catch (Exception exception)
            {
                if (transaction != null)
                {
                    transaction.Rollback();
                }
                throw new Exception("写数据出错！\n表:" + strTableName + "\n" + exception.Message);
            }
            return true;
        }

        private bool WriteDataToTableHSSB(bool delOldData, DataTable dtSource, DataTable dtPiece)
        {
            return this.WriteTable4Device(delOldData, dtSource, dtPiece, "回收设备");
        }

        private bool WriteDataToTableHSZC(bool delOldData, DataTable dtSource, DataTable dtPiece)
        {
            return this.WriteTable4Material(delOldData, dtSource, dtPiece, 2);
        }

        /// <summary>
        /// Counts the pieces already stored for the project and install category. It runs inside
        /// the caller's transaction, so it sees rows that transaction changed. A DBNull result
        /// counts as 0. The count is where the numbering of new pieces starts.
        /// </summary>
        private int GetDevicePieceCount(int nSPID, int nMainType, OleDbTransaction trans)
        {
            OleDbCommand cmd = NorvaNia.Tool.GetProjectCommand("Select COUNT(*) From 单项工程设备分段表 Where 单项工程ID = " + nSPID + " And 安装类别 = " + nMainType);
            cmd.Transaction = trans;
            object obj2 = cmd.ExecuteScalar();
            if (obj2 != DBNull.Value)
            {
                return Convert.ToInt32(obj2);
            }
            return 0;
        }

        /// <summary>
        /// Writes one device category. It looks up the category ID, optionally deletes that
        /// category's quantity rows, appends pieces numbered after the existing ones while mapping
        /// their IDs, then inserts device rows that point at the new piece IDs. All of this runs in
        /// one transaction, and the error message is prefixed with the category text.
        /// </summary>
        private bool WriteTable4Device(bool delOldData, DataTable dtSource, DataTable dtPiece, string deviceType)
        {
            OleDbTransaction transaction = null;
            try
            {
                // The category lookup uses the ration command and runs before the project
                // transaction opens. If no row matches, ExecuteScalar returns null and the int
                // cast throws. The catch then finds no transaction and only rethrows with the
                // category prefix.
                OleDbCommand cmd = NorvaNia.Tool.GetRationCommand("Select ID From 设备安装类别表 Where 设备类别描述 = ?");
                cmd.Parameters.AddWithValue("@deviceType", deviceType);
                int num = (int) cmd.ExecuteScalar();
                transaction = NorvaNia.Tool.ConnectionProject.BeginTransaction();
                // Only 设备数量表 rows of this category are deleted. Existing 单项工程设备分段表 pieces stay, so
                // GetDevicePieceCount still counts them when the new pieces are numbered.
                if (delOldData)
                {
                    cmd = NorvaNia.Tool.GetProjectCommand(string.Format("Delete From 设备数量表 Where 单项工程ID = {0} And 标志 = {1} And 安装类别ID = {2}", this.m_nSPID, GlobalVariant.GetBoolString(false), num));
                    cmd.Transaction = transaction;
                    cmd.ExecuteNonQuery();
                    cmd.Dispose();
                }
                int num2 = this.GetDevicePieceCount(this.m_nSPID, num, transaction);
                Hashtable hashtable = new Hashtable();
                LANBERIO.OleDbCommandGenerator generator = new LANBERIO.OleDbCommandGenerator(dtPiece, "单项工程设备分段表");
                generator.AutoIncField = "ID";
                generator.SetAutoIncFieldAsPKField();
                foreach (DataRow row in dtPiece.Rows)
                {
                    row.BeginEdit();
                    row["单项工程ID"] = this.m_nSPID;
                    // Numbering continues after the stored pieces. Example: with 2 pieces already
                    // stored and 3 new rows, 序号 becomes 3, 4 and 5.
                    row["序号"] = ++num2;
                    row.EndEdit();
                    int num3 = (int) row["ID"];
                    generator.Execute(row, transaction.Connection, transaction, false, false, DataRowState.Added);
                    // Reads the new identity right after the insert on the same connection, as in
                    // WriteDataToTable3A. A repeated source piece ID makes Hashtable.Add throw and
                    // rolls back the category.
                    int num4 = Convert.ToInt32(new OleDbCommand("Select @@IDENTITY", transaction.Connection, transaction).ExecuteScalar());
                    hashtable.Add(num3, num4);
                }
                LANBERIO.OleDbCommandGenerator generator2 = new LANBERIO.OleDbCommandGenerator(dtSource, "设备数量表");
                generator2.AutoIncField = "ID";
                generator2.SetAutoIncFieldAsPKField();
                foreach (DataRow row2 in dtSource.Rows)
                {
                    row2.BeginEdit();
                    // Every device row is forced to this project, 标志 0 and the looked-up category,
                    // whatever the source held.
                    row2["单项工程ID"] = this.m_nSPID;
                    row2["标志"] = 0;
                    row2["安装类别ID"] = num;
                    // The lookup uses the boxed cell value. A 段ID that is not among the new
                    // pieces' source IDs, such as one for an older piece, is kept.
                    if (hashtable.Contains(row2["段ID"]))
                    {
                        row2["段ID"] = hashtable[row2["段ID"]];
                    }
                    // EndEdit moves the row's pending edits into its current values before Execute
                    // writes it.
                    row2.EndEdit();
                    generator2.Execute(row2, transaction.Connection, transaction, false, false, DataRowState.Added);
                    if (this.ag != null)
                    {
                        this.ag(this, new RenraTiaInfoChangedArgs("."));
                    }
                }
                if (transaction != null)
                {
                    transaction.Commit();
                }
            }
            catch (Exception exception)
            {
                if (transaction != null)
                {
                    transaction.Rollback();
                }
                throw new Exception(deviceType + "数据出错！\n" + exception.Message);
            }
            return true;
        }

        /// <summary>
        /// Counts the stored material pieces for the project and 主要材料 value within the caller's
        /// transaction; DBNull counts as 0. It matches only the exact value passed in.
        /// </summary>
        private int GetMaterialPieceCount(int nSPID, int nMainType, OleDbTransaction trans)
        {
            OleDbCommand cmd = NorvaNia.Tool.GetProjectCommand("Select COUNT(*) From 单项工程材料分段表 Where 单项工程ID = " + nSPID + " And 主要材料 = " + nMainType);
            cmd.Transaction = trans;
            object count = cmd.ExecuteScalar();
            if (count != DBNull.Value)
            {
                return Convert.ToInt32(count);
            }
            return 0;
        }

        /// <summary>
        /// Writes one material group in one transaction. It optionally deletes the group's quantity
        /// rows, appends pieces numbered after the stored ones, and maps their IDs. It then inserts
        /// material rows with up to five piece links remapped and an empty calculated quantity
        /// filled from the total.
        /// </summary>
        private bool WriteTable4Material(bool delOldData, DataTable dtSource, DataTable dtPiece, int mainMaterial)
        {
            OleDbTransaction transaction = null;
            try
            {
                transaction = NorvaNia.Tool.ConnectionProject.BeginTransaction();
                if (delOldData)
                {
                    string sql = string.Format("Delete From 材料数量表 Where 单项工程ID = {0} And 标志 = {1} and 主要材料 = {2}", this.m_nSPID, GlobalVariant.GetBoolString(false), mainMaterial);
                    // For mainMaterial 1 the delete also takes 主要材料 3, 4, 5 and 6, so a
                    // main-material import replaces all five groups. For example, a value of 2
                    // deletes only 主要材料 = 2 rows.
                    if (mainMaterial == 1)
                    {
                        sql = string.Format("Delete From 材料数量表 Where 单项工程ID = {0} And 标志 = {1} and (主要材料 = 1 or 主要材料 = 3 or 主要材料 = 4 or 主要材料 = 5 or 主要材料 = 6)", this.m_nSPID, GlobalVariant.GetBoolString(false));
                    }
                    new OleDbCommand(sql, NorvaNia.Tool.ConnectionProject, transaction).ExecuteNonQuery();
                }
                // Numbering of new pieces starts after the stored ones for this 主要材料 value, as in
                // the device writer.
                int pieceNo = this.GetMaterialPieceCount(this.m_nSPID, mainMaterial, transaction);
                Hashtable hashtable = new Hashtable();
                LANBERIO.OleDbCommandGenerator generator = new LANBERIO.OleDbCommandGenerator(dtPiece, "单项工程材料分段表");
                generator.AutoIncField = "ID";
                generator.SetAutoIncFieldAsPKField();
                foreach (DataRow row in dtPiece.Rows)
                {
                    row.BeginEdit();
                    row["单项工程ID"] = this.m_nSPID;
                    row["序号"] = ++pieceNo;
                    row.EndEdit();
                    int oldId = (int) row["ID"];
                    generator.Execute(row, transaction.Connection, transaction, false, false, DataRowState.Added);
                    int newId = Convert.ToInt32(new OleDbCommand("Select @@IDENTITY", transaction.Connection, transaction).ExecuteScalar());
                    hashtable.Add(oldId, newId);
                }
                LANBERIO.OleDbCommandGenerator generator2 = new LANBERIO.OleDbCommandGenerator(dtSource, "材料数量表");
                generator2.AutoIncField = "ID";
                generator2.SetAutoIncFieldAsPKField();
                // A material row can point at pieces through any of these five columns. Each
                // column is remapped on its own against the same map.
                string[] pieceFields = new string[] { "段ID", "利库段ID", "利旧段ID", "局供段ID", "自筹段ID" };
                foreach (DataRow row2 in dtSource.Rows)
                {
                    row2.BeginEdit();
                    row2["单项工程ID"] = this.m_nSPID;
                    row2["标志"] = 0;
                    foreach (string field in pieceFields)
                    {
                        // The DBNull test comes first because casting DBNull to int throws. A
                        // column is remapped only when it is positive and a key of the map; 0 or a
                        // negative value stays. A non-int value makes the cast throw and rolls
                        // back the write.
                        if (!row2[field].Equals(DBNull.Value) && ((int) row2[field]) > 0 && hashtable.Contains(row2[field]))
                        {
                            row2[field] = hashtable[row2[field]];
                        }
                    }
                    // An empty calculated quantity falls back to the total. Equals(0m) matches
                    // only a boxed decimal zero, so this relies on a decimal column. Example: 计算数量
                    // 0 with 总数量 12.5 gives 计算数量 12.5.
                    if (row2["计算数量"].Equals(DBNull.Value) || row2["计算数量"].Equals(0m))
                    {
                        row2["计算数量"] = row2["总数量"];
                    }
                    row2.EndEdit();
                    generator2.Execute(row2, transaction.Connection, transaction, false, false, DataRowState.Added);
                    if (this.ag != null)
                    {
                        this.ag(this, new RenraTiaInfoChangedArgs("."));
                    }
                }
                if (transaction != null)
                {
                    transaction.Commit();
                }
            }
            catch (Exception exception)
            {
                if (transaction != null)
                {
                    transaction.Rollback();
                }
                throw new Exception("材料表数据写入出错！\n" + exception.Message);
            }
            return true;
        }

        /// <summary>
        /// Writes one 表四乙 sheet held as four named tables: items, pieces, rates and sub-items. An
        /// empty DataSet writes nothing. Relations tie items and rates to pieces and sub-items to
        /// items. The whole write runs in one transaction, and any failure rolls back and rethrows
        /// with an 引进工程 prefix.
        /// </summary>
        private void WriteTable4Y(bool delOldData, DataSet ds)
        {
            if (ds.Tables.Count != 0)
            {
                OleDbTransaction transaction = null;
                try
                {
                    transaction = NorvaNia.Tool.ConnectionProject.BeginTransaction();
                    // Tables are found by name, not position. If 分段表 is missing, table2 is null,
                    // the access below throws and the transaction rolls back.
                    DataTable table = ds.Tables["引进材料设备表"];
                    DataTable table2 = ds.Tables["引进材料设备分段表"];
                    DataTable table3 = ds.Tables["引进费率库"];
                    DataTable table4 = ds.Tables["引进材料设备下级表"];
                    // The delete runs only when pieces exist, because its 表格ID comes from the
                    // first piece row. With no pieces, nothing old is removed even when delete-old
                    // is on.
                    if (delOldData && table2.Rows.Count > 0)
                    {
                        // A re-import replaces this project's rows of the sheet's 表格ID: the rates
                        // and sub-items through their parents first, then the rows and the pieces.
                        foreach (string strSQL in new string[] {
                            "Delete From 引进费率库 Where 段ID In (Select IID From 引进材料设备分段表 Where 单项工程ID = ? And 表格ID = ?)",
                            "Delete From 引进材料设备下级表 Where 上级ID In (Select IID From 引进材料设备表 Where 单项工程ID = ? And 表格ID = ?)",
                            "Delete From 引进材料设备表 Where 单项工程ID = ? And 表格ID = ?",
                            "Delete From 引进材料设备分段表 Where 单项工程ID = ? And 表格ID = ?" })
                        {
                            // OleDb binds parameters by position, not name, so they are added in
                            // the order of the ? marks: the project ID first, then 表格ID.
                            OleDbCommand cmd = NorvaNia.Tool.GetProjectCommand(strSQL);
                            cmd.Transaction = transaction;
                            cmd.Parameters.AddWithValue("@单项工程ID", this.m_nSPID);
                            cmd.Parameters.AddWithValue("@表格ID", table2.Rows[0]["表格ID"]);
                            cmd.ExecuteNonQuery();
                        }
                    }
                    // Each Add with two columns also creates a unique constraint on the parent IID
                    // and a foreign key on the child column. The foreign key's default cascade
                    // rule copies a change of a parent IID into its children. Adding fails if a
                    // parent IID repeats or a child points to a missing IID.
                    DataColumn column = table2.Columns["IID"];
                    DataColumn column2 = table.Columns["段ID"];
                    ds.Relations.Add(column, column2);
                    column2 = table3.Columns["段ID"];
                    ds.Relations.Add(column, column2);
                    ds.Relations.Add(table.Columns["IID"], table4.Columns["上级ID"]);
                    // Only items and pieces get the project ID. Rates and sub-items are tied to
                    // the project only through their parent IDs.
                    foreach (DataTable table5 in new DataTable[] { table, table2 })
                    {
                        foreach (DataRow row in table5.Rows)
                        {
                            row["单项工程ID"] = this.m_nSPID;
                        }
                    }
                    // Tables are inserted parent before child: pieces, then items, then rates and
                    // sub-items. The third argument is true only for the two parent tables.
                    LANBERIO.OleDbCommandGenerator generator = new LANBERIO.OleDbCommandGenerator(table2);
                    generator.AutoIncField = "IID";
                    generator.SetAutoIncFieldAsPKField();
                    generator.ForceInsertExecute(NorvaNia.Tool.ConnectionProject, transaction, true, false);
                    LANBERIO.OleDbCommandGenerator generator2 = new LANBERIO.OleDbCommandGenerator(table);
                    generator2.AutoIncField = "IID";
                    generator2.SetAutoIncFieldAsPKField();
                    generator2.ForceInsertExecute(NorvaNia.Tool.ConnectionProject, transaction, true, false);
                    LANBERIO.OleDbCommandGenerator generator3 = new LANBERIO.OleDbCommandGenerator(table3);
                    generator3.AutoIncField = "IID";
                    generator3.SetAutoIncFieldAsPKField();
                    generator3.ForceInsertExecute(NorvaNia.Tool.ConnectionProject, transaction, false, false);
                    LANBERIO.OleDbCommandGenerator generator4 = new LANBERIO.OleDbCommandGenerator(table4);
                    generator4.AutoIncField = "IID";
                    generator4.SetAutoIncFieldAsPKField();
                    generator4.ForceInsertExecute(NorvaNia.Tool.ConnectionProject, transaction, false, false);
                    if (transaction != null)
                    {
                        transaction.Commit();
                    }
                }
                catch (Exception exception)
                {
                    if (transaction != null)
                    {
                        transaction.Rollback();
                    }
                    throw new Exception("引进工程数据出错！\n" + exception.Message);
                }
            }
        }

        /// <summary>
        /// Routes one code's DataSet to its writer, framed by a start and a completion message.
        /// Where a writer takes two tables, Tables[0] is the source and Tables[1] the pieces. Codes
        /// with no case, such as T1, T2 and T5_A, write nothing. It returns true on every path that
        /// does not throw; writer failures arrive as exceptions for DoImport.
        /// </summary>
        public virtual bool WriteDataToTable(DataSet dsSet, bool delOldData, TREEITEMDATA funcCode)
        {
            switch (funcCode)
            {
                case TREEITEMDATA.T3_A:
                    this.af(this, new RenraTiaInfoChangedArgs("写入表三甲数据"));
                    // A DataSet with fewer than two tables makes the index throw before the writer
                    // opens a transaction.
                    this.WriteDataToTable3A(delOldData, dsSet.Tables[0], dsSet.Tables[1]);
                    this.af(this, new RenraTiaInfoChangedArgs("写入完成"));
                    break;

                case TREEITEMDATA.T3_B:
                    this.af(this, new RenraTiaInfoChangedArgs("写入表三乙数据"));
                    this.WriteDataToTable3B(delOldData, dsSet.Tables[0]);
                    this.af(this, new RenraTiaInfoChangedArgs("写入完成"));
                    break;

                case TREEITEMDATA.T4_BJ:
                    this.af(this, new RenraTiaInfoChangedArgs("写入备件数据"));
                    this.WriteDataToTable4BJ(delOldData, dsSet.Tables[0], dsSet.Tables[1]);
                    this.af(this, new RenraTiaInfoChangedArgs("写入完成"));
                    break;

                case TREEITEMDATA.T4_BXA:
                    this.af(this, new RenraTiaInfoChangedArgs("写入不需安设备数据"));
                    this.WriteDataToTable4BXA(delOldData, dsSet.Tables[0], dsSet.Tables[1]);
                    this.af(this, new RenraTiaInfoChangedArgs("写入完成"));
                    break;

                case TREEITEMDATA.T4_MX:
                    this.af(this, new RenraTiaInfoChangedArgs("写入设备明细数据"));
                    this.WriteDataToTable4MX(delOldData, dsSet.Tables[0], dsSet.Tables[1]);
                    this.af(this, new RenraTiaInfoChangedArgs("写入完成"));
                    break;

                case TREEITEMDATA.T4_XA:
                    this.af(this, new RenraTiaInfoChangedArgs("写入需安设备数据"));
                    this.WriteDataToTable4XA(delOldData, dsSet.Tables[0], dsSet.Tables[1]);
                    this.af(this, new RenraTiaInfoChangedArgs("写入完成"));
                    break;

                case TREEITEMDATA.T4_WH:
                    this.af(this, new RenraTiaInfoChangedArgs("写入维护设备数据"));
                    this.WriteDataToTable4WH(delOldData, dsSet.Tables[0], dsSet.Tables[1]);
                    this.af(this, new RenraTiaInfoChangedArgs("写入完成"));
                    break;

                case TREEITEMDATA.T4_ZC:
                    this.af(this, new RenraTiaInfoChangedArgs("写入主材数据"));
                    this.WriteDataToTable4ZC(delOldData, dsSet.Tables[0], dsSet.Tables[1]);
                    this.af(this, new RenraTiaInfoChangedArgs("写入完成"));
                    break;

                case TREEITEMDATA.T4_ZCFB:
                    this.af(this, new RenraTiaInfoChangedArgs("写入维护材料数据"));
                    this.WriteDataToTable4ZCFB(delOldData, dsSet.Tables[0], dsSet.Tables[1]);
                    this.af(this, new RenraTiaInfoChangedArgs("写入完成"));
                    break;

                case TREEITEMDATA.T4_HSSB:
                    this.af(this, new RenraTiaInfoChangedArgs("写入回收设备数据"));
                    this.WriteDataToTableHSSB(delOldData, dsSet.Tables[0], dsSet.Tables[1]);
                    this.af(this, new RenraTiaInfoChangedArgs("写入完成"));
                    break;

                case TREEITEMDATA.T4_HSZC:
                    this.af(this, new RenraTiaInfoChangedArgs("写入回收材料数据"));
                    this.WriteDataToTableHSZC(delOldData, dsSet.Tables[0], dsSet.Tables[1]);
                    this.af(this, new RenraTiaInfoChangedArgs("写入完成"));
                    break;

                // All six 表四乙 codes share WriteTable4Y, which receives the whole DataSet and picks
                // its tables by name.
                case TREEITEMDATA.T4_YJ_BJ:
                    this.af(this, new RenraTiaInfoChangedArgs("写入引进备件数据"));
                    this.WriteTable4Y(delOldData, dsSet);
                    this.af(this, new RenraTiaInfoChangedArgs("写入完成"));
                    break;

                case TREEITEMDATA.T4_YJ_BXA:
                    this.af(this, new RenraTiaInfoChangedArgs("写入引进不需安设备数据"));
                    this.WriteTable4Y(delOldData, dsSet);
                    this.af(this, new RenraTiaInfoChangedArgs("写入完成"));
                    break;

                case TREEITEMDATA.T4_YJ_MX:
                    this.af(this, new RenraTiaInfoChangedArgs("写入引进设备明细数据"));
                    this.WriteTable4Y(delOldData, dsSet);
                    this.af(this, new RenraTiaInfoChangedArgs("写入完成"));
                    break;

                case TREEITEMDATA.T4_YJ_XA:
                    this.af(this, new RenraTiaInfoChangedArgs("写入引进需安设备数据"));
                    this.WriteTable4Y(delOldData, dsSet);
                    this.af(this, new RenraTiaInfoChangedArgs("写入完成"));
                    break;

                case TREEITEMDATA.T4_YJ_WH:
                    this.af(this, new RenraTiaInfoChangedArgs("写入引进维护设备数据"));
                    this.WriteTable4Y(delOldData, dsSet);
                    this.af(this, new RenraTiaInfoChangedArgs("写入完成"));
                    break;

                case TREEITEMDATA.T4_YJ_ZC:
                    this.af(this, new RenraTiaInfoChangedArgs("写入引进主材数据"));
                    this.WriteTable4Y(delOldData, dsSet);
                    this.af(this, new RenraTiaInfoChangedArgs("写入完成"));
                    break;

                // The 总体取费 and control cases, and 表五乙 below, pass true instead of delOldData, so
                // each import replaces the project's rows in those tables.
                case TREEITEMDATA.T6_GLF:
                    this.af(this, new RenraTiaInfoChangedArgs("写入总体取费信息表数据"));
                    this.WriteTableGeneralTableData(true, dsSet.Tables[0], "单项工程总体取费信息表");
                    this.af(this, new RenraTiaInfoChangedArgs("写入完成"));
                    break;

                case TREEITEMDATA.T1_CTL:
                    this.af(this, new RenraTiaInfoChangedArgs("写入表一控制信息表数据"));
                    this.WriteTableGeneralTableData(true, dsSet.Tables[0], "单项工程表一控制信息表");
                    this.af(this, new RenraTiaInfoChangedArgs("写入完成"));
                    break;

                case TREEITEMDATA.T2_CTL:
                    this.af(this, new RenraTiaInfoChangedArgs("写入表二控制信息表数据"));
                    this.WriteTableGeneralTableData(true, dsSet.Tables[0], "单项工程表二控制信息表");
                    this.af(this, new RenraTiaInfoChangedArgs("写入完成"));
                    break;

                case TREEITEMDATA.T3_CTL:
                    this.af(this, new RenraTiaInfoChangedArgs("写入表三控制信息表数据"));
                    this.WriteTableGeneralTableData(true, dsSet.Tables[0], "单项工程表三控制信息表");
                    this.af(this, new RenraTiaInfoChangedArgs("写入完成"));
                    break;

                case TREEITEMDATA.T4_CTL:
                    this.af(this, new RenraTiaInfoChangedArgs("写入表四甲控制信息表数据"));
                    this.WriteTableGeneralTableData(true, dsSet.Tables[0], "单项工程表四甲控制信息表");
                    this.af(this, new RenraTiaInfoChangedArgs("写入完成"));
                    break;

                case TREEITEMDATA.T5_CTL:
                    this.af(this, new RenraTiaInfoChangedArgs("写入表五控制信息表数据"));
                    this.WriteTableGeneralTableData(true, dsSet.Tables[0], "单项工程表五控制信息表");
                    this.af(this, new RenraTiaInfoChangedArgs("写入完成"));
                    break;

                case TREEITEMDATA.T4_YJ_CTL:
                    this.af(this, new RenraTiaInfoChangedArgs("写入引进工程控制信息表数据"));
                    this.WriteTableGeneralTableData(true, dsSet.Tables[0], "单项工程引进工程控制信息表");
                    this.af(this, new RenraTiaInfoChangedArgs("写入完成"));
                    break;

                case TREEITEMDATA.T5_YJ_A:
                    this.af(this, new RenraTiaInfoChangedArgs("写入表五乙数据"));
                    this.WriteTableGeneralTableData(true, dsSet.Tables[0], "单项工程表五乙数据项");
                    this.af(this, new RenraTiaInfoChangedArgs("写入完成"));
                    break;

                // 表六 honors delOldData, unlike the general-table cases above.
                case TREEITEMDATA.T6:
                    this.af(this, new RenraTiaInfoChangedArgs("写入小型工程数据"));
                    this.WriteDataToTable6(delOldData, dsSet.Tables[0]);
                    this.af(this, new RenraTiaInfoChangedArgs("写入完成"));
                    break;
            }
            return true;
        }

        /// <summary>
        /// Set only by CreateImporter, and null until that runs. Its messages reach this object's
        /// events through the two relay handlers.
        /// </summary>
        protected brareria.RenraTiaO.ImportData Importer;

        /// <summary>
        /// Signatures of the three events. The added and changed events carry a
        /// RenraTiaInfoChangedArgs message; the ended event carries plain EventArgs.
        /// </summary>
        public delegate void InfoAdded(object sender, RenraTiaInfoChangedArgs e);

        public delegate void InfoChanged(object sender, RenraTiaInfoChangedArgs e);

        public delegate void InfoEnded(object sender, EventArgs e);
    }
}
