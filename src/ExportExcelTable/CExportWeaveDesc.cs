/*
 * Carries an OleDb connection and project ID for exporting the compilation notes, and opens
 * frmWeaveDescDlg for them. A caller sets ActiveConnect and ProjID, either through the
 * two-argument constructor or through the properties. It then calls DoExportWord, which passes
 * this object to the dialog and waits for the dialog to close.
 */
using System.Data.OleDb;

namespace ExportExcelTable
{
    /// <summary>
    /// 导出编制说明
    /// </summary>
    public sealed class CExportWeaveDesc
    {
        #region   字段定义
        
        //  上次产生的错误
        private string m_strLastError = "";

        //  当前激活的连接
        private OleDbConnection m_conn = null;

        //  当前的项目ID
        private long m_nProjID = 1;

        #endregion

        #region   构造函数

        public CExportWeaveDesc()
        {
        }

        /// <summary>
        /// Only stores the two values; with the parameterless constructor, ProjID starts at 1 and
        /// ActiveConnect at null until they are set.
        /// </summary>
        public CExportWeaveDesc(OleDbConnection conn, long nProjID)
        {
            try
            {
                m_conn = conn;
                m_nProjID = nProjID;
            }
            catch
            {
            }
        }

        #endregion

        #region   属性定义
        /// <summary>
        /// 项目ID
        /// </summary>
        public long ProjID
        {
            get
            {
                return m_nProjID;
            }
            set
            {
                m_nProjID = value;
            }
        }

        /// <summary>
        /// 上次错误
        /// </summary>
        public string LastError
        {
            get
            {
                return m_strLastError;
            }
        }

        /// <summary>
        /// Access数据库连接
        /// </summary>
        public OleDbConnection ActiveConnect
        {
            get
            {
                return m_conn;
            }
            set
            {
                m_conn = value;
            }
        }

        #endregion

        #region   方法定义

        /// <summary>
        /// 导出Word
        /// </summary>
        public bool DoExportWord()
        {
            try
            {
                frmWeaveDescDlg frmDlgObj = new frmWeaveDescDlg();
                // The dialog receives this whole object through m_objExportDesc, so it sees the
                // connection and ProjID set at this point.
                frmDlgObj.m_objExportDesc = this;
                // ShowDialog blocks until the form closes. Its result is not checked, so a return
                // of true only means no exception was raised.
                frmDlgObj.ShowDialog();
            }
            catch
            {
                // Only the fixed text is kept, and the exception's own message is dropped.
                // LastError is never cleared, so it stays set after later successful calls.
                m_strLastError = "严重错误，跳出！";
                return false;
            }
            return true;
        }

        #endregion
    }
}
