/*
 * Copies one fee bank's rows into another bank ID, possibly across two databases. After a library
 * version check, each of five rate tables is handled in turn: the destination rows for idDes are
 * deleted, then the source rows for idSrc are loaded, moved to idDes and executed as added rows
 * through the destination transaction.
 */
using System;
using System.Data.OleDb;
using LANBERIO;
using System.Data;

namespace brareria.FeeBank
{
	public class FeeBankTool
	{
		public FeeBankTool()
		{
		}

		public bool CopyFeeBank(OleDbConnection conSrc, OleDbConnection conDes, OleDbTransaction tranSrc, OleDbTransaction tranDes, int idSrc, int idDes)
		{
			// Copying between libraries whose versions differ throws before anything is deleted.
			if (!NorvaNia.Tool.OleDbTool.CheckGYSLibSameVersion(conSrc, tranSrc, conDes, tranDes))
			{
				throw new Exception("不同库版本间不能拷贝费率库");
			}
			foreach (string s in new string[] { "费率表表一", "费率表表二", "费率表表三", "费率表表四", "R_工程监理费费率表" })
			{
				bool isYardstick = (s == "R_工程监理费费率表");
				// The supervision rate table keys rows by 定额库ID; the four other tables use 费率库ID.
				string fieldFeeBankID = isYardstick ? "定额库ID" : "费率库ID";
				// Deleting first means the destination bank is replaced, not merged.
				using (OleDbCommand cmd = new OleDbCommand("delete from " + s + " where " + fieldFeeBankID + "=" + idDes, conDes, tranDes))
				{
					cmd.ExecuteNonQuery();
				}
				OleDbDataAdapter da = new OleDbDataAdapter(string.Format("select * from {0} where {2}={1}", s, idSrc, fieldFeeBankID), conSrc);
				da.SelectCommand.Transaction = tranSrc;
				using (DataTable tab = new DataTable())
				{
					da.Fill(tab);

					OleDbCommandGenerator gen = new OleDbCommandGenerator(tab, s);
					if (!isYardstick)
					{
						// Called for every table except the supervision rate table.
						gen.AddIF("ID");
					}
					foreach (DataRow row in tab.Rows)
					{
						row[fieldFeeBankID] = idDes;
						// Rows are passed as DataRowState.Added, and the return value is always
						// true; failures surface only as exceptions.
						gen.Execute(row, tranDes.Connection, tranDes, false, false, DataRowState.Added);
					}
				}
			}
			
			return true;
		}
	}
}
