/*
 * Generates and runs OleDb insert, update and delete commands for the rows of one DataTable
 * against a named database table. Callers set the table, an auto-increment column and three name
 * lists (primary keys, ignored columns, columns always included in updates), which the IsPKColumn,
 * IsColumnIgnore, IsFUFColumn and IsAutoIncrement checks read. GetCommand picks a command by row
 * state and builds it on first use, caching it in a field so later rows reuse it. The Execute
 * overloads walk the changed rows either in table order or grouped as deletes, then updates, then
 * inserts, and can accept the changes afterwards.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Collections;
using System.ComponentModel;
using System.Runtime.InteropServices;
namespace LANBERIO
{
    /// <summary>
    /// OleDbCommand 命令创建类
    /// </summary>
    [DescriptionAttribute("生成对应某一表的Command命令")]
    public partial class OleDbCommandGenerator
    {
        /// <summary>
        /// Source of the rows and columns; the table name field below may name a different database
        /// table than this DataTable's own TableName.
        /// </summary>
        private DataTable m_dtTable;
        private string m_strTableName;
        /// <summary>
        /// Column name compared ignoring case by IsAutoIncrement; null means only a column's own
        /// AutoIncrement flag marks it as auto-increment.
        /// </summary>
        private string m_strAutoIncField;
        /// <summary>
        /// The three lists stay null until first needed; the Add and Remove methods store names
        /// uppercased, and the Is...Column checks uppercase the column name before Contains, so
        /// matching ignores case only for entries stored in uppercase.
        /// </summary>
        private ArrayList m_aPKFields;//主键
        private ArrayList m_aIgnoreFields;//忽略字段
        private ArrayList m_aForceUpdateFields;//强制更新字段
        /// <summary>
        /// Cached commands: GetCommand builds one only while its field is null, so a command
        /// assigned through the matching property is used as it is.
        /// </summary>
        private OleDbCommand m_oleDbInsertCommand;
        private OleDbCommand m_oleDbUpdateCommand;
        private OleDbCommand m_oleDbDeleteCommand;
        
        /// <summary>
        /// Shared by both constructors; it clears every setting and every cached command, so a new
        /// generator starts with no keys, no ignored or forced fields and no auto-increment column.
        /// </summary>
        private void Initial(DataTable dtTable, string strTableName)
        {
            m_dtTable = dtTable;
            m_strTableName = strTableName;
            m_strAutoIncField = null;
            m_aPKFields = null;
            m_aIgnoreFields = null;
            m_oleDbInsertCommand = null;
            m_oleDbUpdateCommand = null;
            m_oleDbDeleteCommand = null;
            m_aForceUpdateFields = null;
        }
        /// <summary>
        /// Allocates the ignore list on first use; with bExistClear true an existing list is
        /// emptied instead, which lets SetIFFromUF replace the list rather than extend it.
        /// </summary>
        private void CreateIFFields([MarshalAs(UnmanagedType.U1)] bool bExistClear)
        {
            if (m_aIgnoreFields == null)
            {
                m_aIgnoreFields = new ArrayList();
            }
            else if (bExistClear)
            {
                m_aIgnoreFields.Clear();
            }
        }
        /// <summary>
        /// Same pattern for the key list; SetAutoIncFieldAsPKField passes true so its column
        /// becomes the only key.
        /// </summary>
        private void CreatePKFields([MarshalAs(UnmanagedType.U1)] bool bExistClear)
        {
            if (m_aPKFields == null)
            {
                m_aPKFields = new ArrayList();
            }
            else if (bExistClear)
            {
                m_aPKFields.Clear();
            }
        }
        /// <summary>
        /// Same pattern for the force-update list; the Add methods pass false so earlier entries
        /// are kept.
        /// </summary>
        private void CreateFUFields([MarshalAs(UnmanagedType.U1)] bool bExistClear)
        {
            if (m_aForceUpdateFields == null)
            {
                m_aForceUpdateFields = new ArrayList();
            }
            else if (bExistClear)
            {
                m_aForceUpdateFields.Clear();
            }
        } 

        private bool IsAutoIncrement(DataColumn dc)
        {
            // True when the column itself is flagged AutoIncrement, or when its name equals
            // AutoIncField ignoring case, e.g. column "Id" with AutoIncField "ID".
            return dc.AutoIncrement||(m_strAutoIncField!=null&&string.Compare(dc.ColumnName, m_strAutoIncField, true) == 0);
        }

        private OleDbType GetOleDbTypeByType(System.Type type)
        {
            return Module.GetOleDbTypeByType(type);
        }
        private bool IsColumnIgnore(DataColumn dc)
        {
            // A null list means nothing is ignored; the column name is uppercased, so "Price"
            // matches a stored "PRICE", while a lowercase entry placed through the IgnoreFields
            // setter would not match.
            return m_aIgnoreFields != null && m_aIgnoreFields.Contains(dc.ColumnName.ToUpper());
        }
        private bool IsPKColumn(DataColumn dc)
        {
            return m_aPKFields != null && m_aPKFields.Contains(dc.ColumnName.ToUpper());
        }
        private bool IsFUFColumn(DataColumn dc)
        {
            return m_aForceUpdateFields != null && m_aForceUpdateFields.Contains(dc.ColumnName.ToUpper());
        }

        /// <summary>
        /// Returns the command for a row state, building it on the first request; Unchanged and
        /// Detached rows match no case and get null.
        /// </summary>
        private OleDbCommand GetCommand(DataRowState rowState)
        {
            OleDbCommand oleDbCmd = null;
            switch (rowState)
            {
                case DataRowState.Added :
                    if (null == m_oleDbInsertCommand)
                    {
                        CreateInsertCommand();
                    }
                    oleDbCmd = m_oleDbInsertCommand;
                    break;
                case DataRowState.Deleted :
                    if (null == m_oleDbDeleteCommand)
                    {
                        CreateDeleteCommand();
                    }
                    oleDbCmd = m_oleDbDeleteCommand;
                    break;
                case DataRowState.Modified :
                    if (null == m_oleDbUpdateCommand)
                    {
                        CreateUpdateCommand();
                    }
                    oleDbCmd = m_oleDbUpdateCommand;
                    break;
            }
            return oleDbCmd;
        }
        /// <summary>
        /// The connection is taken from the transaction, so trans must not be null here.
        /// </summary>
        public void Execute(OleDbTransaction trans, [MarshalAs(UnmanagedType.U1)] bool bAutoReplaceAutoInc)
        {
            Execute(trans.Connection, trans, bAutoReplaceAutoInc);
        }
        [DescriptionAttribute("更新全部DataTable*同时AcceptChange,如果bAutoReplaceAutoInc为true，将取回自动增加")]
        public void Execute(OleDbConnection con, OleDbTransaction trans, [MarshalAs(UnmanagedType.U1)] bool bAutoReplaceAutoInc) 
        {
            // Runs the rows in table order and accepts all changes at the end.
            Execute(con, trans, bAutoReplaceAutoInc,true,false);
        }
        public void Execute(OleDbTransaction trans, [MarshalAs(UnmanagedType.U1)] bool bAutoReplaceAutoInc, [MarshalAs(UnmanagedType.U1)] bool bAcceptChange, [MarshalAs(UnmanagedType.U1)] bool bStepExecute)
        {
            Execute(trans.Connection, trans, bAutoReplaceAutoInc,bAcceptChange,bStepExecute);
        }
        [DescriptionAttribute("更新全部DataTable*,如果bAutoReplaceAutoInc为true，将取回自动增加,如果bAcceptChange==true则最后会AcceptChange;如果bStepExecute==true则按先顺序(Delete->Update->Insert)操作")]
        public void Execute(OleDbConnection con, OleDbTransaction trans, [MarshalAs(UnmanagedType.U1)] bool bAutoReplaceAutoInc, [MarshalAs(UnmanagedType.U1)] bool bAcceptChange, [MarshalAs(UnmanagedType.U1)] bool bStepExecute) 
        {
            bool bTemp = false;
            // A closed connection is opened only for this call and closed again at the end; the
            // passed transaction is dropped, since a connection that was closed cannot carry an
            // active transaction.
            if (System.Data.ConnectionState.Open != con.State)
            {
                con.Open();
                bTemp = true;
                trans = null;
            }
            // Grouped mode: Select returns row arrays fixed before any command runs, so each pass
            // sees a stable set; deletes run first, then updates (ModifiedCurrent), then inserts,
            // and bAcceptChange is handed to every row call.
            if (bStepExecute)
            {
                Execute(m_dtTable.Select(null, null, DataViewRowState.Deleted), con, trans, bAutoReplaceAutoInc, bAcceptChange);
                Execute(m_dtTable.Select(null, null, DataViewRowState.ModifiedCurrent), con, trans, bAutoReplaceAutoInc, bAcceptChange);
                Execute(m_dtTable.Select(null, null, DataViewRowState.Added), con, trans, bAutoReplaceAutoInc, bAcceptChange);
            }
            else
            {
                // Table-order mode: every row is passed along, Unchanged ones included; per-row
                // accepting is off and the whole table is accepted once afterwards when
                // bAcceptChange is true.
                DataRowCollection aDataRows = m_dtTable.Rows;
                for (int i = 0; i < aDataRows.Count; i++)
                {
                    Execute(aDataRows[i], con, trans, bAutoReplaceAutoInc, false);
                }
                if (bAcceptChange)
                {
                    m_dtTable.AcceptChanges();
                }
            }
            if (bTemp)
            {
                con.Close();
            }
        }
        [DescriptionAttribute("按DataRow执行命令,如果bAutoReplaceAutoInc为true，将取回自动增加")]
        public void Execute(DataRow dr, OleDbConnection con, OleDbTransaction trans, [MarshalAs(UnmanagedType.U1)] bool bAutoReplaceAutoInc, [MarshalAs(UnmanagedType.U1)] bool bAcceptChange)
        {
            // Dispatches on the row's current state; ForceInsertExecute instead passes Added
            // whatever the state.
            Execute(dr, con, trans, bAutoReplaceAutoInc, bAcceptChange, dr.RowState);
        }
        private void Execute(DataRow[] drs, OleDbConnection con, OleDbTransaction trans, [MarshalAs(UnmanagedType.U1)] bool bAutoReplaceAutoInc, [MarshalAs(UnmanagedType.U1)] bool bAcceptChange)
        {
            // Walks an array produced by Select, each row keeping its own state.
            for (int i = 0; i < drs.Length; i++)
            {
                Execute(drs[i], con, trans, bAutoReplaceAutoInc, bAcceptChange);
            }
        }
        private void Execute(DataRow dr, OleDbTransaction trans, [MarshalAs(UnmanagedType.U1)] bool bAutoReplaceAutoInc, [MarshalAs(UnmanagedType.U1)] bool bAcceptChange)
        {
            // The connection again comes from trans, so trans must be non-null.
            Execute(dr, trans.Connection, trans, bAutoReplaceAutoInc, bAcceptChange);
        }
        public OleDbCommandGenerator(DataTable dtTable)
        {
            // The database table name defaults to the DataTable's TableName.
            Initial(dtTable, dtTable.TableName);
        }

        public OleDbCommandGenerator(DataTable dtTable, string strTableName)
        {
            Initial(dtTable, strTableName);
        }

        [DescriptionAttribute("获取或设置表名")]
        public string TableName
        {
            get
            {
                return m_strTableName;
            }
            set
            {
                // Changing the name leaves any already cached command untouched.
                m_strTableName = value;
            }
        }
        [DescriptionAttribute("获取或设置表")]
        public DataTable Table
        {
            get 
            {
                return m_dtTable;
            }
            set
            {
                // Replacing the table keeps the cached commands and all three name lists.
                m_dtTable = value;
            }
        }
        //自动增加的列
        [DescriptionAttribute("获取或设置自动增加的列名")]
        public string AutoIncField
        {
            get
            {
                return m_strAutoIncField;
            }
            set
            {
                // Stored as given; IsAutoIncrement compares it ignoring case, and
                // SetAutoIncFieldAsPKField uppercases it when copying it into the key list.
                m_strAutoIncField = value;
            }
        }
        //一定更新的列
        [DescriptionAttribute("获取或设置更新时强制加入的字段")]
        public ArrayList ForceUpdateFields
        {
            set
            {
                // The assigned list is used directly, so its entries must already be uppercase to
                // match a column.
                m_aForceUpdateFields = value;
            }
            get
            {
                return m_aForceUpdateFields;
            }
        }
        [DescriptionAttribute("加入更新时强制加入的字段")]
        public void AddFUF(string strFUF)
        {
            CreateFUFields(false);
            // Uppercased before the duplicate check, so "price" and "Price" end up stored once as
            // "PRICE".
            strFUF = strFUF.ToUpper();
            if (!m_aForceUpdateFields.Contains(strFUF))
            {
                m_aForceUpdateFields.Add(strFUF);
            }
        }
        [DescriptionAttribute("加入一些更新时强制加入的字段")]
        public void AddRangeFUF(params string[] strFUFs)
        {
            CreateFUFields(false);
            for (int i = 0; i < strFUFs.Length; i++)
            {
                // Each name is uppercased and added only if absent, so repeats within one call are
                // stored once.
                string strFUF = strFUFs[i].ToUpper();
                if (!m_aForceUpdateFields.Contains(strFUF))
                {
                    m_aForceUpdateFields.Add(strFUF);
                }
            }
        }
        [DescriptionAttribute("移去更新时强制加入的字段")]
        public void RemoveFUF(string strFUF)
        {
            if (m_aForceUpdateFields != null)
            {
                // Removes by uppercase name; a name not in the list leaves it unchanged.
                m_aForceUpdateFields.Remove(strFUF.ToUpper());
            }
        }
        //忽略的列
        [DescriptionAttribute("获取或设置忽略的字段")]
        public ArrayList IgnoreFields
        {
            set
            {
                m_aIgnoreFields = value;
            }
            get
            {
                return m_aIgnoreFields;
            }
        }
        [DescriptionAttribute("加入忽略的字段")]
        public void AddIF(string strIF)
        {
            CreateIFFields(false);
            strIF = strIF.ToUpper();
            if (!m_aIgnoreFields.Contains(strIF))
            {
                m_aIgnoreFields.Add(strIF);
            }
        }
        [DescriptionAttribute("加入一些忽略的字段")]
        public void AddRangeIF(params string[] strIFs)
        {
            CreateIFFields(false);
            for (int i = 0; i < strIFs.Length; i++)
            {
                string strIF = strIFs[i].ToUpper();
                if (!m_aIgnoreFields.Contains(strIF))
                {
                    m_aIgnoreFields.Add(strIF);
                }
            }
        }
        [DescriptionAttribute("移去忽略的字段")]
        public void RemoveIF(string strIF)
        {
            if (m_aIgnoreFields != null)
            {
                m_aIgnoreFields.Remove(strIF.ToUpper());
            }
        }
        [DescriptionAttribute("根据使用的字段确定忽略的字段")]
        public void SetIFFromUF(params string[] strUFs)
        {
            // Replaces the ignore list so that every column not named in strUFs is ignored.
            // Example: columns Id, Name and Price with strUFs "name" give an ignore list of ID and
            // PRICE.
            CreateIFFields(true);
            ArrayList aUFs = new ArrayList();
            for(int i=0;i<strUFs.Length;i++)
            {
                aUFs.Add(strUFs[i].ToUpper());
            }
            DataColumnCollection aDCs = m_dtTable.Columns;
            for (int i = 0; i < aDCs.Count;i++ )
            {
                string strColumnName = aDCs[i].ColumnName.ToUpper();
                if (!aUFs .Contains(strColumnName))
                {
                    m_aIgnoreFields.Add(strColumnName);
                }
            }
        }
        //主键
        [DescriptionAttribute("获取或设置主键")]
        public ArrayList PKFields
        {
            set
            {
                m_aPKFields = value;
            }
            get
            {
                return m_aPKFields;
            }
        }
        [DescriptionAttribute("加入主键")]
        public void AddPK(string strPK)
        {
            CreatePKFields(false);
            strPK = strPK.ToUpper();
            if (!m_aPKFields.Contains(strPK))
            {
                m_aPKFields.Add(strPK);
            }
        }
        [DescriptionAttribute("加入一些主键")]
        public void AddRangePK(params string[] strPKs)
        {
            CreatePKFields(false);
            for (int i = 0; i < strPKs.Length; i++)
            {
                string strPK = strPKs[i].ToUpper();
                if (!m_aPKFields.Contains(strPK))
                {
                    m_aPKFields.Add(strPK);
                }
            }
        }
        [DescriptionAttribute("移去主键")]
        public void RemovePK(string strPK)
        {
            if (m_aPKFields != null)
            {
                m_aPKFields.Remove(strPK.ToUpper());
            }
        }
        [DescriptionAttribute("将自动增加字段设为主键,如果AutoIncField==NULL,返回false")]
        [return: MarshalAs(UnmanagedType.U1)]
        public bool SetAutoIncFieldAsPKField()
        {
            // With no auto-increment column set, returns false and leaves the key list as it was.
            if (m_strAutoIncField == null)
            {
                return false;
            }
            // Existing keys are cleared so the auto-increment column becomes the single key.
            CreatePKFields(true);
            m_aPKFields.Add(m_strAutoIncField.ToUpper());
            return true;
        }
        [DescriptionAttribute("获取或设置Insert命令")]
        public OleDbCommand InsertCommand
        {
            get
            {
                return m_oleDbInsertCommand;
            }
            set
            {
                m_oleDbInsertCommand = value;
            }
        }
        [DescriptionAttribute("获取或设置Update命令")]
        public OleDbCommand UpdateCommand
        {
            get
            {
                return m_oleDbUpdateCommand;
            }
            set
            {
                m_oleDbUpdateCommand = value;
            }
        }
        [DescriptionAttribute("获取或设置Delete命令")]
        public OleDbCommand DeleteCommand
        {
            get
            {
                return m_oleDbDeleteCommand;
            }
            set
            {
                m_oleDbDeleteCommand = value;
            }
        }
        [DescriptionAttribute("生成所有命令")]
        public void CreateAllCommand()
        {
            // Calls every builder even when a command is already cached, whereas GetCommand builds
            // only missing ones.
            CreateInsertCommand();
            CreateUpdateCommand();
            CreateDeleteCommand();
        }
        [DescriptionAttribute("自动取得自动增加字段")]
        public void GetAutoIncField()
        {
            // Cleared first so a table with no auto-increment column leaves AutoIncField null;
            // otherwise the first flagged column wins and its name keeps its original case.
            m_strAutoIncField = null;
            DataColumnCollection aDataColumns = m_dtTable.Columns;
            for (int i = 0, j = m_dtTable.Columns.Count; i < j; i++)
            {
                DataColumn dc = aDataColumns[i];
                if (dc.AutoIncrement)
                {
                    this.m_strAutoIncField=dc.ColumnName;
                    break;
                }
            }
        }
        public void StepExecute(OleDbTransaction trans, [MarshalAs(UnmanagedType.U1)] bool bAutoReplaceAutoInc)
        {
            StepExecute(trans.Connection, trans, bAutoReplaceAutoInc);
        }
        [DescriptionAttribute("顺序更新全部DataTable*同时AcceptChange,如果bAutoReplaceAutoInc为true，将取回自动增加")]
        public void StepExecute(OleDbConnection con, OleDbTransaction trans, [MarshalAs(UnmanagedType.U1)] bool bAutoReplaceAutoInc)
        {
            // Same as Execute in grouped order (delete, update, insert), with changes accepted.
            Execute(con, trans, bAutoReplaceAutoInc, true, true);
        }
        public void ForceInsertExecute(OleDbConnection con, OleDbTransaction trans, [MarshalAs(UnmanagedType.U1)] bool bAutoReplaceAutoInc, [MarshalAs(UnmanagedType.U1)] bool bAcceptChange)
        {
            // Treats every row as Added whatever its state; unlike Execute it does not open a
            // closed connection or call AcceptChanges on the table, so accepting depends only on
            // the per-row flag.
            DataRowCollection aDataRows = m_dtTable.Rows;
            for (int i = 0; i < aDataRows.Count; i++)
            {
                Execute(aDataRows[i], con, trans, bAutoReplaceAutoInc, bAcceptChange,DataRowState.Added);
            }
        }
        public void ForceInsertExecute(OleDbTransaction trans, [MarshalAs(UnmanagedType.U1)] bool bAutoReplaceAutoInc, [MarshalAs(UnmanagedType.U1)] bool bAcceptChange)
        {
            ForceInsertExecute(trans.Connection, trans, bAutoReplaceAutoInc, bAcceptChange);
        }
    }
}
