/*
 * Lazily reads and caches one decimal fee per project from a record table keyed by PROJID, or
 * takes it from a dialog. Before any read or dialog, CheckTable makes sure the table exists and
 * creates it at most once per instance. ReadData returns the stored value, or inserts a zero row
 * when the project has none. The flags m_bIsReadOnce and m_bCheckIsOK decide whether the database
 * is queried again.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;

namespace brareria
{
    public class CReconnAndDesignFeeCalc
    {

        private decimal m_decOutValue;
        public decimal ReconnAndDesignFee
        {
            get
            {
                // A failed read leaves m_bIsReadOnce false, so each later get retries the query.
                if (!m_bIsReadOnce)
                {
                    ReadData();
                }
                return m_decOutValue;
            }
        }
        int m_nProjID;

        private OleDbConnection m_connect;

        bool m_bIsReadOnce;
        /// <summary>
        /// Set after the first check, whether the table was found or created, so later calls skip
        /// the schema query.
        /// </summary>
        bool m_bCheckIsOK;

        private void ReadData()
        {
            // Reset first so an early return or an exception leaves the result at 0.
            m_decOutValue = 0;
            if (!CheckTable())
            {
                return;
            }
            OleDbDataReader r = null;
            try
            {
                OleDbCommand cm = new OleDbCommand(string.Format("Select RDValue From [勘察设计费记录表] Where PROJID={0}",m_nProjID), m_connect);
                r = cm.ExecuteReader();
                if (r.Read())
                {
                    m_decOutValue = r.GetDecimal(r.GetOrdinal("RDValue"));
                }
                else
                {
                    // The reader is closed and nulled so the insert runs with no open reader and
                    // the finally block does not close it twice.
                    r.Close();
                    r = null;
                    // The zero row lets later reads find the project; {1:#0.00} writes 0m as 0.00.
                    string strSql = string.Format("Insert Into [勘察设计费记录表] ([PROJID],[RDValue]) Values ({0},{1:#0.00})", m_nProjID, 0m);
                    cm = new OleDbCommand(strSql, m_connect);
                    m_decOutValue = 0;
                    // Unless exactly one row was affected, a message is shown and the flag stays
                    // false, so the next access tries again.
                    if (cm.ExecuteNonQuery() != 1)
                    {
                        MessageBox.Show("Write!");
                        m_bIsReadOnce = false;
                        return;
                    }
                }
                m_bIsReadOnce = true;
            }
            catch (Exception)
            {
                // Database errors are swallowed; the getter then returns 0 and retries on the next
                // access.
                m_bIsReadOnce = false;
            }
            finally
            {
                if (r != null)
                {
                    r.Close();
                }
            }
        }

        public bool DoOpenDlg()
        {
            if (!CheckTable())
            {
                return false;
            }
            try
            {
                frmKCSJFCalc dlg = new frmKCSJFCalc(m_connect, m_nProjID);
                if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // On OK the dialog's value becomes the cache without rereading the table.
                    m_decOutValue = dlg.m_decOutValue;
                    m_bIsReadOnce = true;
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                // Failures while creating or showing the dialog return false and leave the cached
                // value unchanged.
                return false;
            }
        }

        public CReconnAndDesignFeeCalc(OleDbConnection connection, int nProjID)
        {
            m_decOutValue = 0;
            m_connect = connection;
            m_nProjID = nProjID;
            m_bIsReadOnce = false;
            m_bCheckIsOK = false;
        }

        /// <summary>
        /// Returns true on every path that returns.
        /// </summary>
        private bool CheckTable()
        {
            if (m_bCheckIsOK)
            {
                return true;
            }
            else if (!IsTableExist())
            {
                CreateTable();
            }
            m_bCheckIsOK = true;
            return m_bCheckIsOK;
        }

        private void CreateTable()
        {
            string str;
            // CalcStream is an Image column on the SQL Server path and oleobject otherwise; this
            // class never reads it.
            if (!GlobalVariant.g_bSPPage && GlobalVariant.m_bSQLServerVersion)
            {
                str = "Create Table [勘察设计费记录表] (PROJID int Primary Key,RDValue decimal(16,2) default 0.00,CalcStream Image)";
            }
            else
            {
                str = "Create Table [勘察设计费记录表] (PROJID int Primary Key,RDValue decimal(16,2) default 0.00,CalcStream oleobject)";
            }
            OleDbCommand createCmd = new OleDbCommand(str, m_connect);
            createCmd.ExecuteNonQuery();
        }

        private bool IsTableExist()
        {
            DataTable dataTable;
            DataRow[] arrs;
            bool bResult;
            try
            {
                // The connection may arrive closed; it is opened here and left open.
                if (m_connect.State != System.Data.ConnectionState.Open)
                {
                    m_connect.Open();
                }
                // The restriction array limits the schema rows to tables of type TABLE, and any
                // error, including a failed open, counts as a missing table.
                dataTable = m_connect.GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });
                arrs = dataTable.Select("TABLE_NAME='勘察设计费记录表'");
                bResult = (arrs.Length == 1);
            }
            catch
            {
                bResult = false;
            }
            return bResult;
        }
    }
}
