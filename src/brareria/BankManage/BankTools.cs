/*
 * Copies one library's rows of a standard table from a source database into a destination database
 * under another library ID, with near-identical static methods for the material, machine and
 * appliance tables. Each method deletes the destination rows holding the target ID, reads the
 * source rows inside the source transaction, rewrites each row's ID column and passes it to
 * OleDbCommandGenerator as an added row inside the destination transaction. Callers supply open
 * connections with active transactions and decide on commit or rollback.
 */
using System.Data.OleDb;
using System.Data;
using System.Windows.Forms;
using LANBERIO;

namespace brareria.BankManage
{
    public class BankTools
    {
        public BankTools()
        {
        }

        /// <summary>
        /// 拷贝材料表信息
        /// </summary>
        /// <param name="conDes">目标OleConnection</param>
        /// <param name="conSrc">源OleConnection</param>
        /// <param name="idDes">目标材料库ID</param>
        /// <param name="idSrc">源材料库ID</param>
        /// <param name="pg">进度条</param>
        public static bool CopyMaterialBank(OleDbConnection conDes, OleDbConnection conSrc, int idDes, int idSrc, OleDbTransaction tranDes, OleDbTransaction tranSrc, ProgressBar pg)
        {
            string strTableName = "标准材料表";
            string strIDName = "材料库ID";
            // Clearing the target ID first leaves the destination library with only the copied
            // rows; the delete runs in tranDes, so a caller rollback restores them. With no source
            // rows the target library is simply emptied and true is still returned.
            OleDbCommand cmd1 = new OleDbCommand(string.Format("delete from {0} where {1}={2}", strTableName, strIDName, idDes), conDes, tranDes);
            cmd1.ExecuteNonQuery();

            OleDbDataAdapter da = new OleDbDataAdapter(string.Format("select * from {0} where {1}={2}", strTableName, strIDName, idSrc), conSrc);
            // A command on a connection with a pending local transaction must be enlisted in it,
            // or ADO.NET refuses to execute it.
            da.SelectCommand.Transaction = tranSrc;
            DataTable dtSrc = new DataTable();
            da.Fill(dtSrc);
            if (pg != null)
            {
                // One unit per source row, so 40 rows gives Maximum 40; each insert then advances
                // the bar by its Step amount.
                pg.Maximum = dtSrc.Rows.Count;
                pg.Minimum = 0;
            }
            OleDbCommandGenerator gen;
            foreach (DataRow dr in dtSrc.Rows)
            {
                // Example: copying library 3 into library 7 sets each fetched row's ID column from
                // 3 to 7 before insertion; only the in-memory table changes, not the source
                // database.
                dr[strIDName] = idDes;
                gen = new OleDbCommandGenerator(dtSrc, strTableName);
                // The insert uses tranDes.Connection rather than conDes, so it runs on the
                // connection that owns the destination transaction.
                gen.Execute(dr, tranDes.Connection, tranDes, false, false, DataRowState.Added);
                if (pg != null)
                {
                    pg.PerformStep();
                }
            }

            // Failures surface as exceptions, so false is never returned.
            return true;
        }

        /// <summary>
        /// 拷贝机械表信息
        /// </summary>
        /// <param name="conDes">目标OleConnection</param>
        /// <param name="conSrc">源OleConnection</param>
        /// <param name="idDes">目标机械库ID</param>
        /// <param name="idSrc">源机械库ID</param>
        /// <param name="pg">进度条</param>
        public static bool CopyMachineBank(OleDbConnection conDes, OleDbConnection conSrc, int idDes, int idSrc, OleDbTransaction tranDes, OleDbTransaction tranSrc, ProgressBar pg)
        {
            // Same steps as CopyMaterialBank, on the machine table and its library ID column.
            string strTableName = "标准机械表";
            string strIDName = "机械库ID";
            OleDbCommand cmd1 = new OleDbCommand(string.Format("delete from {0} where {1}={2}", strTableName, strIDName, idDes), conDes, tranDes);
            cmd1.ExecuteNonQuery();

            OleDbDataAdapter da = new OleDbDataAdapter(string.Format("select * from {0} where {1}={2}", strTableName, strIDName, idSrc), conSrc);
            da.SelectCommand.Transaction = tranSrc;
            DataTable dtSrc = new DataTable();
            da.Fill(dtSrc);
            if (pg != null)
            {
                pg.Maximum = dtSrc.Rows.Count;
                pg.Minimum = 0;
            }
            OleDbCommandGenerator gen;
            foreach (DataRow dr in dtSrc.Rows)
            {
                dr[strIDName] = idDes;
                gen = new OleDbCommandGenerator(dtSrc, strTableName);
                gen.Execute(dr, tranDes.Connection, tranDes, false, false, DataRowState.Added);
                if (pg != null)
                {
                    pg.PerformStep();
                }
            }

            return true;
        }

        /// <summary>
        /// 拷贝设备表信息
        /// </summary>
        /// <param name="conDes">目标OleConnection</param>
        /// <param name="conSrc">源OleConnection</param>
        /// <param name="idDes">目标设备库ID</param>
        /// <param name="idSrc">源设备库ID</param>
        /// <param name="pg">进度条</param>
        public static bool CopyApplianceBank(OleDbConnection conDes, OleDbConnection conSrc, int idDes, int idSrc, OleDbTransaction tranDes, OleDbTransaction tranSrc, ProgressBar pg)
        {
            // Same steps as CopyMaterialBank, on the appliance table and its library ID column.
            string strTableName = "标准设备表";
            string strIDName = "设备库ID";
            OleDbCommand cmd1 = new OleDbCommand(string.Format("delete from {0} where {1}={2}", strTableName, strIDName, idDes), conDes, tranDes);
            cmd1.ExecuteNonQuery();

            OleDbDataAdapter da = new OleDbDataAdapter(string.Format("select * from {0} where {1}={2}", strTableName, strIDName, idSrc), conSrc);
            da.SelectCommand.Transaction = tranSrc;
            DataTable dtSrc = new DataTable();
            da.Fill(dtSrc);
            if (pg != null)
            {
                pg.Maximum = dtSrc.Rows.Count;
                pg.Minimum = 0;
            }
            OleDbCommandGenerator gen;
            foreach (DataRow dr in dtSrc.Rows)
            {
                dr[strIDName] = idDes;
                gen = new OleDbCommandGenerator(dtSrc, strTableName);
                gen.Execute(dr, tranDes.Connection, tranDes, false, false, DataRowState.Added);
                if (pg != null)
                {
                    pg.PerformStep();
                }
            }

            // Reaching here means every source row was handed to the generator without an
            // exception.
            return true;
        }
    }
}
