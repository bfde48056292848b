/*
 * Loads 工程主类名表 into a private singleton Hashtable on the first GetProjectName call, keyed by
 * integer 主类ID, and answers later lookups from that cache.
 */
using System.Collections;
using System.Data;
using System.Data.OleDb;
using brareria;
namespace brareria.FeeBank
{
	/// <summary>
	/// 工程主类表,按主类ID查找主类名称
	/// </summary>
	public class ProjMainKind:Hashtable
	{
		private ProjMainKind()
		{
		}
		static ProjMainKind theKind = null ;

		public static string GetProjectName(int id)
		{
			if(null == theKind)
			{
				theKind = new ProjMainKind();
				theKind.ReadData();
			}
			// An id missing from the table gives a null entry, so ToString throws
			// NullReferenceException.
			return theKind[id].ToString();
		}
		void ReadData()
		{
			this.Clear();
			System.Data.DataTable tblProjKind = new System.Data.DataTable();
			OleDbDataAdapter adapter = NorvaNia.Tool.GetRationDataAdapter("select * from 工程主类名表");
			adapter.Fill(tblProjKind);
			
			foreach(DataRow rw in tblProjKind.Rows)
			{
				// A duplicate 主类ID makes Hashtable.Add throw ArgumentException.
				this.Add(int.Parse(rw["主类ID"].ToString()),rw["主类名称"]);
			}
		}
	}
}
