using System;
using System.Data;
using System.Data.OleDb;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Text;
namespace LANBERIO
{
    /// <summary>
    /// Builds the INSERT, UPDATE and DELETE commands of the table and runs them row by row.
    /// </summary>
    public partial class OleDbCommandGenerator
    {
        /// <summary>
        /// INSERT over every column that is neither ignored nor the autonumber, with the values of
        /// the row's current version.
        /// </summary>
        private void CreateInsertCommand()
        {
            OleDbCommand oleDbCmd = new OleDbCommand();
            StringBuilder sbColumns = new StringBuilder();
            StringBuilder sbValues = new StringBuilder();
            foreach (DataColumn dc in m_dtTable.Columns)
            {
                if (IsColumnIgnore(dc) || IsAutoIncrement(dc))
                {
                    continue;
                }
                if (sbColumns.Length > 0)
                {
                    sbColumns.Append(',');
                    sbValues.Append(',');
                }
                sbColumns.Append('[').Append(dc.ColumnName).Append(']');
                sbValues.Append('?');
                AddParameter(oleDbCmd, dc, DataRowVersion.Current);
            }
            oleDbCmd.CommandText = "INSERT INTO [" + m_strTableName + "] (" + sbColumns + ") VALUES (" + sbValues + ")";
            m_oleDbInsertCommand = oleDbCmd;
        }

        /// <summary>
        /// UPDATE of every column that is neither a key nor the autonumber and is not ignored (a
        /// force-update field is set even when ignored), found by the keys' original values.
        /// </summary>
        private void CreateUpdateCommand()
        {
            OleDbCommand oleDbCmd = new OleDbCommand();
            StringBuilder sbSet = new StringBuilder();
            foreach (DataColumn dc in m_dtTable.Columns)
            {
                if (IsPKColumn(dc) || IsAutoIncrement(dc) || (IsColumnIgnore(dc) && !IsFUFColumn(dc)))
                {
                    continue;
                }
                if (sbSet.Length > 0)
                {
                    sbSet.Append(',');
                }
                sbSet.Append('[').Append(dc.ColumnName).Append("]=?");
                AddParameter(oleDbCmd, dc, DataRowVersion.Current);
            }
            oleDbCmd.CommandText = "UPDATE [" + m_strTableName + "] SET " + sbSet + CreatePKWhere(oleDbCmd);
            m_oleDbUpdateCommand = oleDbCmd;
        }

        /// <summary>
        /// DELETE of the row found by the keys' original values.
        /// </summary>
        private void CreateDeleteCommand()
        {
            OleDbCommand oleDbCmd = new OleDbCommand();
            oleDbCmd.CommandText = "DELETE FROM [" + m_strTableName + "]" + CreatePKWhere(oleDbCmd);
            m_oleDbDeleteCommand = oleDbCmd;
        }

        /// <summary>
        /// " WHERE [k1]=? AND ..." over the key columns (ignored or not), with their parameters on
        /// the original version.
        /// </summary>
        private string CreatePKWhere(OleDbCommand oleDbCmd)
        {
            StringBuilder sbWhere = new StringBuilder();
            foreach (DataColumn dc in m_dtTable.Columns)
            {
                if (!IsPKColumn(dc))
                {
                    continue;
                }
                sbWhere.Append(sbWhere.Length == 0 ? " WHERE [" : " AND [").Append(dc.ColumnName).Append("]=?");
                AddParameter(oleDbCmd, dc, DataRowVersion.Original);
            }
            return sbWhere.ToString();
        }

        private void AddParameter(OleDbCommand oleDbCmd, DataColumn dc, DataRowVersion version)
        {
            OleDbParameter oleDbParameter = new OleDbParameter();
            oleDbParameter.ParameterName = dc.ColumnName;
            oleDbParameter.OleDbType = GetOleDbTypeByType(dc.DataType);
            oleDbParameter.SourceColumn = dc.ColumnName;
            oleDbParameter.SourceVersion = version;
            oleDbCmd.Parameters.Add(oleDbParameter);
        }

        [DescriptionAttribute("按DataRow及指定状态执行命令,如果bAutoReplaceAutoInc为true，将取回自动增加")]
        public void Execute(DataRow dr, OleDbConnection con, OleDbTransaction trans, [MarshalAs(UnmanagedType.U1)] bool bAutoReplaceAutoInc, [MarshalAs(UnmanagedType.U1)] bool bAcceptChange, DataRowState rowState)
        {
            // Unchanged and detached rows have no command: nothing is written.
            OleDbCommand oleDbCmd = GetCommand(rowState);
            if (oleDbCmd == null)
            {
                return;
            }
            Module.Execute(oleDbCmd, dr, con, trans);
            if (rowState == DataRowState.Added && bAutoReplaceAutoInc)
            {
                DataColumn dcAutoInc = GetAutoIncColumn();
                if (dcAutoInc != null)
                {
                    // The autonumber Jet gave the row, read on the same connection and transaction.
                    // Writing it into the row carries it to child rows through their relations.
                    OleDbCommand idCmd = new OleDbCommand("SELECT @@IDENTITY", con, trans);
                    object objID = idCmd.ExecuteScalar();
                    bool bReadOnly = dcAutoInc.ReadOnly;
                    dcAutoInc.ReadOnly = false;
                    dr[dcAutoInc] = objID;
                    dcAutoInc.ReadOnly = bReadOnly;
                }
            }
            if (bAcceptChange)
            {
                dr.AcceptChanges();
            }
        }

        /// <summary>
        /// The column AutoIncField names, or else the first column flagged AutoIncrement.
        /// </summary>
        private DataColumn GetAutoIncColumn()
        {
            foreach (DataColumn dc in m_dtTable.Columns)
            {
                if (IsAutoIncrement(dc) && (m_strAutoIncField == null || string.Compare(dc.ColumnName, m_strAutoIncField, true) == 0))
                {
                    return dc;
                }
            }
            return null;
        }
    }
}
