/*
 * Writes one project's data items into the destination OleDb database under the project ID idDes.
 * WriteDataItem picks a writer from the item name. Each writer optionally deletes the project's
 * old rows, stamps every incoming row with idDes, and inserts rows through OleDbCommandGenerator.
 * Where a row points to another inserted row, the writer reads the new autoincrement ID back with
 * Select @@IDENTITY and rewrites the reference from the source ID to that new ID. Writers join the
 * transaction given to the constructor, or begin, commit and roll back one of their own on conDes.
 * Two ID maps carry over between calls on one instance, so the 表三甲 item and the material items
 * must be written before the items that read their maps.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using LANBERIO;

namespace brareria.RenraTia
{
	/// <summary>
	/// One instance is bound to one connection and one destination project; the maps filled by one
	/// WriteDataItem call are read only by later calls on the same instance.
	/// </summary>
	public class ProjectTableWriter
	{
		/// <summary>
		/// Every delete and insert runs on this connection, so it has to be open before any write.
		/// </summary>
		private System.Data.OleDb.OleDbConnection conDes;
		/// <summary>
		/// When non-null, every writer enlists in this transaction and leaves commit and rollback
		/// to the caller; when null, each writer call owns its own transaction. The four-argument
		/// WriteTableGeneralTableData swaps it temporarily.
		/// </summary>
		private System.Data.OleDb.OleDbTransaction desTran=null;
		/// <summary>
		/// Written into every row's 单项工程ID (PROJID for 勘察设计费记录表) and used as the filter of every
		/// delete.
		/// </summary>
		private int idDes;
		/// <summary>
		/// Keys are the source 标准定额输入表 ID values and values are their new IDs; lookups compare
		/// boxed values, so 定额ID must hold the same numeric type as ID for a match.
		/// </summary>
		private System.Collections.Hashtable m_idTab;//用来存储表3A与表3B的ID对应关系
		/// <summary>
		/// Points to the piece map of the most recent WriteTable4Material call; while it is null,
		/// device writes keep 材料段ID as given.
		/// </summary>
		private System.Collections.Hashtable m_tab表四段ID=null;
		/// <summary>
		/// Transaction given to the piece-count queries; set by the device and material writers
		/// before counting and not reset afterward.
		/// </summary>
		private System.Data.OleDb.OleDbTransaction m_curTran=null;
		/// <summary>
		/// tran1 may be null, in which case each write commits on its own.
		/// </summary>
		public ProjectTableWriter(System.Data.OleDb.OleDbConnection conDes1,int id,System.Data.OleDb.OleDbTransaction tran1)
		{
			conDes=conDes1;
			idDes=id;
			desTran=tran1;
			m_idTab=new Hashtable();
		}
		/// <summary>
		/// Writes 表三甲: pieces go first, so that the quota rows can point to the new piece IDs; the
		/// quota rows' new IDs are then kept in m_idTab for the later writers.
		/// </summary>
		private bool WriteDataToTable3A(bool delOldData,DataTable dtSource,DataTable dtPiece)
		{
			OleDbTransaction tran=null;
			try
			{
				if(desTran!=null)
				{
					tran=desTran;
				}
				else
				{
					tran=conDes.BeginTransaction();
				}
            
				if(delOldData)
				{
					// Only rows with 标志 = 1 are removed from the three quantity tables; rows with
					// other flag values stay for the 表三乙, device and material writers. Pieces and
					// 标准定额输入表 rows of the project are removed entirely.
					OleDbCommand cmd=new OleDbCommand(string.Format("Delete From 机械数量表 Where 单项工程ID = {0} And 标志 = 1",idDes),conDes);
					cmd.Transaction=tran;
					cmd.ExecuteNonQuery();
					cmd=new OleDbCommand(string.Format("Delete From 材料数量表 Where 单项工程ID = {0} And 标志 = 1",idDes),conDes);
					cmd.Transaction=tran;
					cmd.ExecuteNonQuery();
					cmd=new OleDbCommand(string.Format("Delete From 设备数量表 Where 单项工程ID = {0} And 标志 = 1",idDes),conDes);
					cmd.Transaction=tran;
					cmd.ExecuteNonQuery();
					cmd=new OleDbCommand(string.Format("Delete From 定额条目分段表 Where 单项工程ID = {0}",idDes),conDes);
					cmd.Transaction=tran;
					cmd.ExecuteNonQuery();
					cmd=new OleDbCommand(string.Format("Delete From 标准定额输入表 Where 单项工程ID = {0}",idDes),conDes);
					cmd.Transaction=tran;
					cmd.ExecuteNonQuery();

					cmd.Dispose();
				}
				//写分段数据
				foreach(DataRow row in dtPiece.Rows)
				{
					row["单项工程ID"]=idDes;
				}
				//将段ID进行转换，以便以后改回去
				Hashtable tabIDMap=new Hashtable();
				{
					// Each piece row is inserted singly so that its new ID can be read right after
					// its own insert.
					OleDbCommandGenerator commG=new OleDbCommandGenerator(dtPiece,"定额条目分段表");
					commG.AutoIncField="ID";
					commG.SetAutoIncFieldAsPKField();
					foreach(DataRow row in dtPiece.Rows)
					{
						// The old ID is read before Execute; @@IDENTITY on the same connection and
						// transaction then returns the value just generated. Example: piece ID 3
						// inserted as 57 gives tabIDMap[3]=57. Two pieces with the same old ID
						// make Add throw and fail the whole write.
						int nID=(int)row["ID"];
						commG.Execute(row,tran.Connection,tran,false,false,DataRowState.Added);
						int nNewID=System.Convert.ToInt32(new OleDbCommand("Select @@IDENTITY",tran.Connection,tran).ExecuteScalar());
						tabIDMap.Add(nID,nNewID);
					}
					//调整3A的段ID
					foreach(DataRow row in dtSource.Rows)
					{
						row["单项工程ID"]=idDes;
						try
						{
							// A quota row whose 段ID is not a key keeps its value; any error while
							// remapping also leaves that row's 段ID unchanged.
							if(tabIDMap.Contains(row["段ID"]))
							{
								row["段ID"]=tabIDMap[(int)row["段ID"]];
							}
						}
						catch(Exception)
						{
						}
					}
					// Cleared so that a repeated 表三甲 write starts a fresh map instead of failing
					// on duplicate keys.
					m_idTab.Clear();
					commG=new OleDbCommandGenerator(dtSource,"标准定额输入表");
					commG.AutoIncField="ID";
					commG.SetAutoIncFieldAsPKField();
					foreach(DataRow row in dtSource.Rows)
					{
						int nID=(int)row["ID"];
						commG.Execute(row,tran.Connection,tran,false,false,DataRowState.Added);
						int nNewID=System.Convert.ToInt32(new OleDbCommand("Select @@IDENTITY",tran.Connection,tran).ExecuteScalar());
						// Filled in row order; the 表三乙 and the device and material initial-table
						// writers read this map to rewrite 定额ID.
						m_idTab.Add(row["ID"],nNewID);
					}
					// Commits only a transaction this call began; a caller's desTran is left open.
					if(desTran==null)
						tran.Commit();
				}
			}
			catch(Exception ex)
			{
				// Rolls back only its own transaction, then rethrows with a 表三甲 prefix ahead of
				// the original message.
				if(desTran==null && tran!=null) tran.Rollback();
				throw new Exception("表三甲数据出错！\n"+ex.Message);
			}
			// Success always returns true; failure surfaces only as an exception.
			return true;
		}

		/// <summary>
		/// Writes 表三乙 machine quantities plus their initial table, with 定额ID remapped through
		/// m_idTab.
		/// </summary>
		private bool WriteDataToTable3B(bool delOldData,DataTable dtSource,DataTable dtIniTab)
		{
			OleDbTransaction tran=null;
			try
			{
				if(desTran!=null)
				{
					tran=desTran;
				}
				else
				{
					tran=conDes.BeginTransaction();
				}
				//写表三乙数据
				if(delOldData)
				{
					// Removes the 机械数量表 rows whose 标志 equals the text GlobalVariant.GetBoolString
					// gives for false, and 机械数量初始表 rows with any other flag.
					new OleDbCommand(string.Format("Delete From 机械数量表 Where 单项工程ID = {0} And 标志 = "+GlobalVariant.GetBoolString(false),idDes),conDes,tran).ExecuteNonQuery();
					new OleDbCommand(string.Format("Delete From 机械数量初始表 Where 单项工程ID = {0} And 标志 <> "+GlobalVariant.GetBoolString(false),idDes),conDes,tran).ExecuteNonQuery();						
				}
				//写数据，执行替换
				foreach(DataRow row in dtSource.Rows)
				{
					row["单项工程ID"]=idDes;
				}
				foreach(DataRow row in dtIniTab.Rows)
				{
					row["单项工程ID"]=idDes;
					// Both 0 and false are tested, so int and bool flag columns behave alike.
					// Example: flag true, 定额ID 12 and m_idTab{12→340} give 定额ID 340. If 12 is
					// missing, 标志 becomes 0 and 定额ID stays 12.
					if(!row["标志"].Equals(0) && !row["标志"].Equals(false) && m_idTab.ContainsKey(row["定额ID"]))
					{
						row["定额ID"]=m_idTab[row["定额ID"]];
					}
					else
					{
						row["标志"]=0;//修改标志为换算
					}
				}
				{
					OleDbCommandGenerator commG=new OleDbCommandGenerator(dtSource,"机械数量表");
					commG.AutoIncField="ID";
					commG.SetAutoIncFieldAsPKField();
					// All rows go in as a batch; nothing here references their new IDs, so no
					// read-back is needed.
					commG.ForceInsertExecute(tran,false,false);
					commG=new OleDbCommandGenerator(dtIniTab,"机械数量初始表");
					commG.AutoIncField="ID";
					commG.SetAutoIncFieldAsPKField();
					commG.ForceInsertExecute(tran,false,false);
					if(desTran==null)
						tran.Commit();
				}
			}
			catch(Exception ex)
			{
				if(desTran==null && tran!=null) tran.Rollback();
				throw new Exception("表三乙数据写入出错！\n"+ex.Message);
			}
			return true;
		}
		private bool WriteTable4Device(bool delOldData,DataTable dtSource,DataTable dtPiece,string deviceType)
		{
			// Without an initial table the initial-table delete and insert are skipped.
			return WriteTable4Device(delOldData,dtSource,dtPiece,deviceType,null);
		}
		/// <summary>
		/// Writes one 表四甲 device category; the category's ID is looked up by its description, and
		/// piece references are remapped as in 表三甲.
		/// </summary>
		private bool WriteTable4Device(bool delOldData,DataTable dtSource,DataTable dtPiece,string deviceType,DataTable dtIniTab)
		{
			OleDbTransaction tran=null;
			try
			{
				if(desTran!=null)
				{
					tran=desTran;
				}
				else
				{
					tran=conDes.BeginTransaction();
				}
				// Set before GetDevicePieceCount so the count query runs inside the pending
				// transaction on conDes.
				m_curTran=tran;
				NorvaNia.Tool.OpenRationConnection();
				// The category is read from the ration database, outside tran. An unknown
				// description makes ExecuteScalar return null, and the int cast throws before
				// anything is deleted.
				OleDbCommand cmdQueryType=new OleDbCommand(string.Format("Select ID From 设备安装类别表 Where 设备类别描述 = '{0}'",deviceType),NorvaNia.Tool.ConnectionRation);
				int nType=(int)cmdQueryType.ExecuteScalar();

				if(delOldData)
				{
					// Only rows of this installation category are removed; the project's existing
					// pieces stay, which the sequence count below relies on.
					new OleDbCommand(string.Format("Delete From 设备数量表 Where 单项工程ID = {0} And 标志 = {1} And 安装类别ID = {2}",idDes,GlobalVariant.GetBoolString(false),nType),conDes,tran).ExecuteNonQuery();
					if(dtIniTab!=null)
						new OleDbCommand(string.Format("Delete From 设备数量初始表 Where 单项工程ID = {0} And 标志 <> {1} And 安装类别ID = {2}",idDes,GlobalVariant.GetBoolString(false),nType),conDes,tran).ExecuteNonQuery();						
				}
				
				Hashtable tabIDMap=new Hashtable();
				OleDbCommandGenerator comPiece=new OleDbCommandGenerator(dtPiece,"单项工程设备分段表");
				comPiece.AutoIncField="ID";
				comPiece.SetAutoIncFieldAsPKField();
				//计算分段初始化序号
				int nSeq=GetDevicePieceCount(idDes,nType,conDes);
				// 序号 continues after the existing pieces. Example: 4 existing, 2 new gives 5 and
				// 6.
				foreach(DataRow row in dtPiece.Rows)
				{
					row.BeginEdit();
					row["单项工程ID"]=idDes;
					row["序号"]=++nSeq;
					row.EndEdit();
					int nOldID=(int)row["ID"];
					comPiece.Execute(row,tran.Connection,tran,false,false,DataRowState.Added);
					int nNewID=System.Convert.ToInt32(new OleDbCommand("Select @@IDENTITY",tran.Connection,tran).ExecuteScalar());
					tabIDMap.Add(nOldID,nNewID);
				}
				OleDbCommandGenerator commG=new OleDbCommandGenerator(dtSource,"设备数量表");
				commG.AutoIncField="ID";
				commG.SetAutoIncFieldAsPKField();
				foreach(DataRow row in dtSource.Rows)
				{
					row["单项工程ID"]=idDes;
					row["安装类别ID"]=nType;
					// A row whose 段ID is not in the map is inserted with its old value.
					if(tabIDMap.Contains(row["段ID"]))
					{
						row["段ID"]=tabIDMap[row["段ID"]];
					}
					// Uses the pieces of the last material write on this instance, so material
					// items have to be written first for 材料段ID to be remapped.
					if(m_tab表四段ID!=null && m_tab表四段ID.Contains(row["材料段ID"]))
					{
						row["材料段ID"]=m_tab表四段ID[row["材料段ID"]];
					}
					commG.Execute(row,tran.Connection,tran,false,false,DataRowState.Added);

				}
				if(dtIniTab!=null)
				{
					commG=new OleDbCommandGenerator(dtIniTab,"设备数量初始表");
					commG.AutoIncField="ID";
					commG.SetAutoIncFieldAsPKField();
					foreach(DataRow row in dtIniTab.Rows)
					{
						row["单项工程ID"]=idDes;
						// Same flag rule as 表三乙: only flagged rows with a mapped 定额ID are
						// rewritten, all others are set to 0.
						if(!row["标志"].Equals(0) && !row["标志"].Equals(false) && m_idTab.ContainsKey(row["定额ID"]))
						{
							row["定额ID"]=m_idTab[row["定额ID"]];
						}
						else
						{
							row["标志"]=0;//修改标志为换算
						}
						row["安装类别ID"]=nType;
						if(tabIDMap.Contains(row["段ID"]))
						{
							row["段ID"]=tabIDMap[row["段ID"]];
						}
						commG.Execute(row,tran.Connection,tran,false,false,DataRowState.Added);
					}
				}
				if(desTran==null)
					tran.Commit();
			}
			catch(Exception ex)
			{
				if(desTran==null && tran!=null) tran.Rollback();
				throw new Exception(deviceType+"数据出错！\n"+ex.Message);
			}
			return true;
		}
		/// <summary>
		/// Returns the number of device pieces for the project and category, or 0 when the scalar
		/// is DBNull; runs in m_curTran when one is set.
		/// </summary>
		private int GetDevicePieceCount(int nSPID,int nMainType,OleDbConnection mconDes)
		{
			object objVal;
			OleDbCommand cmd=new OleDbCommand("Select COUNT(*) From 单项工程设备分段表 Where 单项工程ID = "+ nSPID + " And 安装类别 = "+nMainType,mconDes);
			if(m_curTran!=null)
			{
				cmd.Transaction=m_curTran;
			}
			objVal=cmd.ExecuteScalar();
			if(objVal!=System.DBNull.Value)
				return System.Convert.ToInt32(objVal);
			else
				return 0;
		}
		/// <summary>
		/// Same as the device count, for material pieces filtered by 主要材料.
		/// </summary>
		private int GetMaterialPieceCount(int nSPID,int nMainType,OleDbConnection mconDes)
		{
			object objVal;
			OleDbCommand cmd=new OleDbCommand("Select COUNT(*) From 单项工程材料分段表 Where 单项工程ID = "+ nSPID + " And 主要材料 = "+nMainType,mconDes);
			if(m_curTran!=null)
			{
				cmd.Transaction=m_curTran;
			}
			objVal=cmd.ExecuteScalar();
			if(objVal!=System.DBNull.Value)
				return System.Convert.ToInt32(objVal);
			else
				return 0;
		}
		/// <summary>
		/// Without an initial table only the quantity and piece tables are written.
		/// </summary>
		private bool WriteTable4Material(bool delOldData,DataTable dtSource,DataTable dtPiece,int mainMaterial)
		{
			return WriteTable4Material(delOldData,dtSource,dtPiece,mainMaterial,null);
		}
		/// <summary>
		/// Writes one material kind; its piece map is kept in m_tab表四段ID for later device writes.
		/// </summary>
		private bool WriteTable4Material(bool delOldData,DataTable dtSource,DataTable dtPiece,int mainMaterial,DataTable dtIniTab)
		{
			OleDbTransaction tran=null;
			try
			{
				if(desTran!=null)
				{
					tran=desTran;
				}
				else
				{
					tran=conDes.BeginTransaction();
				}
				
				if(delOldData)
				{
					string strsql=string.Format("Delete From 材料数量表 Where 单项工程ID = {0} And 标志 = {1} and 主要材料 = {2}",idDes,GlobalVariant.GetBoolString(false),mainMaterial);
					// Kind 1 also clears kinds 3, 4, 5 and 6; any other kind clears only itself.
					// For example, kind 2 deletes only rows with 主要材料 = 2.
					if(mainMaterial==1)
					{
						strsql="Delete From 材料数量表 Where 单项工程ID = "+idDes+" And 标志 = "+GlobalVariant.GetBoolString(false)+" and ( 主要材料 = 1 or 主要材料 = 3 or 主要材料 = 4 or 主要材料=5 or 主要材料=6)";
					}
					new OleDbCommand(strsql,conDes,tran).ExecuteNonQuery();
					// The initial-table delete is not limited by flag or kind; every initial row
					// of the project is removed.
					if(dtIniTab!=null)
						new OleDbCommand("Delete From 材料数量初始表 Where 单项工程ID = " + idDes,conDes,tran).ExecuteNonQuery();						
				}
				//写分段数据
				m_curTran=tran;
				int nSeq=GetMaterialPieceCount(idDes,mainMaterial,conDes);
				Hashtable tabIDMap=new Hashtable();
				// The map is published before it is filled, so it holds exactly this call's
				// pieces.
				m_tab表四段ID=tabIDMap;
				OleDbCommandGenerator comPiece=new OleDbCommandGenerator(dtPiece,"单项工程材料分段表");
				comPiece.AutoIncField="ID";
				comPiece.SetAutoIncFieldAsPKField();
				foreach(DataRow row in dtPiece.Rows)
				{
					row["单项工程ID"]=idDes;
					row["序号"]=++nSeq;
					int nOldID=(int)row["ID"];
					comPiece.Execute(row,tran.Connection,tran,false,false,DataRowState.Added);
					int nNewID=System.Convert.ToInt32(new OleDbCommand("Select @@IDENTITY",tran.Connection,tran).ExecuteScalar());
					tabIDMap.Add(nOldID,nNewID);
				}
				OleDbCommandGenerator commG=new OleDbCommandGenerator(dtSource,"材料数量表");
				commG.AutoIncField="ID";
				commG.SetAutoIncFieldAsPKField();
				foreach(DataRow row in dtSource.Rows)
				{
					row["单项工程ID"]=idDes;
					// 段ID is cast without a null check, so it must be non-null; the four
					// source-specific piece columns may be DBNull. Values of 0 or less are never
					// remapped. Example: piece 8→91 turns 利库段ID 8 into 91.
					if((int)row["段ID"]>0 && tabIDMap.Contains(row["段ID"]))
					{
						row["段ID"]=tabIDMap[row["段ID"]];
					}
					if(!row["利库段ID"].Equals(System.DBNull.Value) && (int)row["利库段ID"]>0 && tabIDMap.Contains(row["利库段ID"]))
					{
						row["利库段ID"]=tabIDMap[row["利库段ID"]];
					}
					if(!row["利旧段ID"].Equals(System.DBNull.Value) && (int)row["利旧段ID"]>0 && tabIDMap.Contains(row["利旧段ID"]))
					{
						row["利旧段ID"]=tabIDMap[row["利旧段ID"]];
					}
					if(!row["局供段ID"].Equals(System.DBNull.Value) && (int)row["局供段ID"]>0 && tabIDMap.Contains(row["局供段ID"]))
					{
						row["局供段ID"]=tabIDMap[row["局供段ID"]];
					}
					if(!row["自筹段ID"].Equals(System.DBNull.Value) && (int)row["自筹段ID"]>0 && tabIDMap.Contains(row["自筹段ID"]))
					{
						row["自筹段ID"]=tabIDMap[row["自筹段ID"]];
					}

					commG.Execute(row,tran.Connection,tran,false,false,DataRowState.Added);
				}
				//修改5.4.37kx，写入数量初始表
				if(dtIniTab!=null)
				{
					commG=new OleDbCommandGenerator(dtIniTab,"材料数量初始表");
					commG.AutoIncField="ID";
					commG.SetAutoIncFieldAsPKField();
					foreach(DataRow row in dtIniTab.Rows)
					{
						row["单项工程ID"]=idDes;
						if(!row["标志"].Equals(0) && !row["标志"].Equals(false) && m_idTab.ContainsKey(row["定额ID"]))
						{
							row["定额ID"]=m_idTab[row["定额ID"]];
						}
						else
						{
							row["标志"]=0;//修改标志为换算
						}
						// Every initial row is stored as kind 1, whatever kind was passed in.
						row["主要材料"]=1;
						if((int)row["段ID"]>0 && tabIDMap.Contains(row["段ID"]))
						{
							row["段ID"]=tabIDMap[row["段ID"]];
						}
						if(!row["利库段ID"].Equals(System.DBNull.Value) && (int)row["利库段ID"]>0 && tabIDMap.Contains(row["利库段ID"]))
						{
							row["利库段ID"]=tabIDMap[row["利库段ID"]];
						}
						if(!row["利旧段ID"].Equals(System.DBNull.Value) && (int)row["利旧段ID"]>0 && tabIDMap.Contains(row["利旧段ID"]))
						{
							row["利旧段ID"]=tabIDMap[row["利旧段ID"]];
						}
						if(!row["局供段ID"].Equals(System.DBNull.Value) && (int)row["局供段ID"]>0 && tabIDMap.Contains(row["局供段ID"]))
						{
							row["局供段ID"]=tabIDMap[row["局供段ID"]];
						}
						if(!row["自筹段ID"].Equals(System.DBNull.Value) && (int)row["自筹段ID"]>0 && tabIDMap.Contains(row["自筹段ID"]))
						{
							row["自筹段ID"]=tabIDMap[row["自筹段ID"]];
						}
						commG.Execute(row,tran.Connection,tran,false,false,DataRowState.Added);
					}
				}
				if(desTran==null)
					tran.Commit();
			}
			catch(Exception ex)
			{
				if(desTran==null && tran!=null)tran.Rollback();
				throw new Exception("材料表数据写入出错！\n"+ex.Message);
			}
			return true;
		}
		//写表四乙数据
		private void WriteTable4Y(DataSet ds)
		{
			// An empty DataSet writes nothing. There is no delete step, so rows are always
			// appended.
			if(ds.Tables.Count==0) return;
			OleDbTransaction tran=null;
			try
			{
				if(desTran!=null)
				{
					tran=desTran;
				}
				else
				{
					tran=conDes.BeginTransaction();
				}
				//获取数据表
				DataTable dt=ds.Tables["引进材料设备表"];
				// All four named tables must be present, or the relations below fail.
				DataTable dtPiece=ds.Tables["引进材料设备分段表"];
				DataTable dtRate=ds.Tables["引进费率库"];
				DataTable dtChildren=ds.Tables["引进材料设备下级表"];
				//建立数据表关系
				DataColumn col1=dtPiece.Columns["IID"];
				DataColumn col2=dt.Columns["段ID"];
				// Adding a relation checks the existing data: every non-null 段ID and 上级ID must
				// match a parent IID, or Add throws. The default cascade rule carries any change
				// to a parent IID in the DataSet over to these child columns, and parents are
				// inserted before their children.
				ds.Relations.Add(col1,col2);
				col2=dtRate.Columns["段ID"];
				ds.Relations.Add(col1,col2);
				ds.Relations.Add(dt.Columns["IID"],dtChildren.Columns["上级ID"]);
				//设置数据
				foreach(DataTable mydt in new DataTable[]{dt,dtPiece})
				{
					foreach(DataRow row in mydt.Rows)
					{
						row["单项工程ID"]=idDes;
					}
				}
				OleDbCommandGenerator cmd=new OleDbCommandGenerator(dtPiece);
				cmd.AutoIncField="IID";
				cmd.SetAutoIncFieldAsPKField();
				cmd.ForceInsertExecute(tran,true,false);

				cmd=new OleDbCommandGenerator(dt);
				cmd.AutoIncField="IID";
				cmd.SetAutoIncFieldAsPKField();
				cmd.ForceInsertExecute(tran,true,false);

				cmd=new OleDbCommandGenerator(dtRate);
				cmd.AutoIncField="IID";
				cmd.SetAutoIncFieldAsPKField();
				cmd.ForceInsertExecute(tran,false,false);

				cmd=new OleDbCommandGenerator(dtChildren);
				cmd.AutoIncField="IID";
				cmd.SetAutoIncFieldAsPKField();
				cmd.ForceInsertExecute(tran,false,false);

				if(desTran==null)
					tran.Commit();
			}
			catch(Exception ex)
			{
				if(desTran==null && tran!=null)tran.Rollback();
				throw new Exception("引进工程数据出错！\n"+ex.Message);
			}
		}
		
		/// <summary>
		/// Generic writer: clears the project's rows in strTableName and inserts every row. The
		/// 单项工程ID stamp and the ID autoincrement key apply only when those columns exist.
		/// </summary>
		private bool WriteTableGeneralTableData(bool delOldData,DataTable dtSource,string strTableName)
		{
			OleDbTransaction tran=null;
			try
			{
				if(desTran!=null)
				{
					tran=desTran;
				}
				else
				{
					tran=conDes.BeginTransaction();
				}
				if(delOldData)
				{
					OleDbCommand cmd=new OleDbCommand(string.Format("Delete From {0} Where 单项工程ID = {1}",strTableName,idDes),conDes);
					cmd.Transaction=tran;
					cmd.ExecuteNonQuery();
					cmd.Dispose();
				}
				if(dtSource.Columns.Contains("单项工程ID"))
				{
					foreach(DataRow row in dtSource.Rows)
					{
						row["单项工程ID"]=idDes;
					}
				}
				OleDbCommandGenerator commG=new OleDbCommandGenerator(dtSource,strTableName);
				if(dtSource.Columns.Contains("ID"))
				{
					commG.AutoIncField="ID";
					commG.SetAutoIncFieldAsPKField();
				}
				commG.ForceInsertExecute(tran,false,false);
				if(desTran==null)
					tran.Commit();
			}
			catch(Exception e)
			{
				if(desTran==null && tran!=null) tran.Rollback();
				throw new Exception("写表数据"+strTableName+"错误！\n"+e.Message);
			}
			return true;
		}
		/// <summary>
		/// Runs the three-argument writer inside tran. The finally block restores desTran even when
		/// the write throws, so the outer writer still commits or rolls back its own transaction.
		/// </summary>
		private bool WriteTableGeneralTableData(bool delOldData,DataTable dtSource,string strTableName,OleDbTransaction tran)
		{
			OleDbTransaction oldTran=desTran;
			desTran=tran;
			try
			{
				return WriteTableGeneralTableData(delOldData,dtSource,strTableName);
			}
			finally
			{
				desTran=oldTran;
			}
		}
		/// <summary>
		/// ds5 is read by position: [0] control info, [1] fee list, [2] 表五甲 items, [3] 表五乙 items,
		/// [4] 勘察设计费记录表 rows.
		/// </summary>
		private bool WriteTable5ControlData(bool delOldData,DataSet ds5)
		{
			OleDbTransaction tran=null;
			try
			{
				if(desTran!=null)
				{
					tran=desTran;
				}
				else
				{
					tran=conDes.BeginTransaction();
				}
				if(delOldData)
				{
					OleDbCommand cmd=new OleDbCommand(string.Format("Delete From 单项工程表五控制信息表 Where 单项工程ID = {0}",idDes),conDes);
					cmd.Transaction=tran;
					cmd.ExecuteNonQuery();
					cmd.CommandText=string.Format("Delete From 单项工程表五费用列表 Where 单项工程ID = {0}",idDes);
					cmd.ExecuteNonQuery();
					cmd.CommandText=string.Format("Delete From 单项工程表五甲数据项 Where 单项工程ID = {0}",idDes);
					cmd.ExecuteNonQuery();
					cmd.CommandText=string.Format("Delete From 单项工程表五乙数据项 Where 单项工程ID = {0}",idDes);
					cmd.ExecuteNonQuery();
					cmd.CommandText=string.Format("Delete From 勘察设计费记录表 Where PROJID = {0}",idDes);
					cmd.ExecuteNonQuery();
					cmd.Dispose();
				}
				//写控制信息表
				WriteTableGeneralTableData(delOldData,ds5.Tables[0],"单项工程表五控制信息表",tran);
				Hashtable tabIDMap=new Hashtable();
				OleDbCommandGenerator commLv2=new OleDbCommandGenerator(ds5.Tables[1],"单项工程表五费用列表");
				commLv2.AutoIncField="ID";
				commLv2.SetAutoIncFieldAsPKField();
				SortedList mapIDs=new SortedList();
				// Fees are inserted in ascending source ID order; only current rows are taken.
				foreach(DataRow row in ds5.Tables[1].Select("","ID",DataViewRowState.CurrentRows))
				{
					row["单项工程ID"]=idDes;
					int nOldID=(int)row["ID"];
					commLv2.Execute(row,tran.Connection,tran,false,false,DataRowState.Added);
					int nNewID=System.Convert.ToInt32(new OleDbCommand("Select @@IDENTITY",tran.Connection,tran).ExecuteScalar());
					tabIDMap.Add(nOldID,nNewID);
					//调整上级费用ID
					if(!row["上级费用ID"].Equals(0))//非单项直径
					{
						// The key is the child's old ID and the value is its parent's old ID; a
						// 上级费用ID of 0 marks a top-level fee and is skipped.
						mapIDs[nOldID]=row["上级费用ID"];
					}
				}
				//更新5.3.3d：修正两级费用ID
				foreach(int nNewID in mapIDs.Keys)
				{
					// Sets the parent's new ID on the child's new row. Example: child 7 with
					// parent 3 and map {3→101, 7→105} runs Update Set 上级费用ID=101 Where ID=105. If
					// either ID is outside this batch, the old parent ID stays.
					int nOldID=(int)mapIDs[nNewID];
					if(tabIDMap.ContainsKey(nOldID) && tabIDMap.ContainsKey(nNewID))
					{
						OleDbCommand cmdUpdate=new OleDbCommand(string.Format("Update 单项工程表五费用列表 Set 上级费用ID={0} Where ID={1}",tabIDMap[nOldID],tabIDMap[nNewID]),conDes,tran);
						cmdUpdate.ExecuteNonQuery();
					}
				}
				OleDbCommandGenerator commLv3=new OleDbCommandGenerator(ds5.Tables[2],"单项工程表五甲数据项");
				foreach(DataRow row in ds5.Tables[2].Rows)
				{
					// Item rows follow their fee's new ID; unmapped 费用ID values stay as given.
					if(tabIDMap.Contains(row["费用ID"]))
					{
						row["费用ID"]=tabIDMap[row["费用ID"]];
					}
					row["单项工程ID"]=idDes;
					commLv3.Execute(row,tran.Connection,tran,false,false,DataRowState.Added);
				}
				WriteTableGeneralTableData(delOldData,ds5.Tables[3],"单项工程表五乙数据项",tran);
				//写勘察设计费记录表
				if(ds5.Tables[4].Rows.Count>0)
				{
					foreach(DataRow row in ds5.Tables[4].Rows)
					{
						row["PROJID"]=idDes;
					}
					ds5.Tables[4].AcceptChanges();
					this.WriteTableGeneralTableData(false,ds5.Tables[4],"勘察设计费记录表",tran);
				}
				if(desTran==null)
					tran.Commit();
			}
			catch(Exception e)
			{
				if(desTran==null && tran!=null) tran.Rollback();
				throw new Exception("写表五数据错误！\n"+e.Message);
			}
			return true;
		}
		/// <summary>
		/// Same flow as 表五 for 表一, but with no parent-fee fix-up; ds5[3] holds 表一附加数据 rows linked
		/// by 后ID.
		/// </summary>
		private bool WriteTable1ControlData(bool delOldData,DataSet ds5)
		{
			OleDbTransaction tran=null;
			try
			{
				if(desTran!=null)
				{
					tran=desTran;
				}
				else
				{
					tran=conDes.BeginTransaction();
				}
				if(delOldData)
				{
					OleDbCommand cmd=new OleDbCommand(string.Format("Delete From 单项工程表一控制信息表 Where 单项工程ID = {0}",idDes),conDes);
					cmd.Transaction=tran;
					cmd.ExecuteNonQuery();
					cmd.CommandText=string.Format("Delete From 单项工程表一费用列表 Where 单项工程ID = {0}",idDes);
					cmd.ExecuteNonQuery();
					cmd.CommandText=string.Format("Delete From 单项工程表一数据项 Where 单项工程ID = {0}",idDes);
					cmd.ExecuteNonQuery();
					cmd.CommandText=string.Format("Delete From 表一附加数据 Where 单项工程ID = {0}",idDes);
					cmd.ExecuteNonQuery();

					cmd.Dispose();
				}
				//写控制信息表
				WriteTableGeneralTableData(delOldData,ds5.Tables[0],"单项工程表一控制信息表",tran);
				Hashtable tabIDMap=new Hashtable();
				OleDbCommandGenerator comLv2=new OleDbCommandGenerator(ds5.Tables[1],"单项工程表一费用列表");
				comLv2.AutoIncField="ID";
				comLv2.SetAutoIncFieldAsPKField();
				foreach(DataRow row in ds5.Tables[1].Select("","ID",DataViewRowState.CurrentRows))
				{
					row["单项工程ID"]=idDes;
					int nOldID=(int)row["ID"];
					comLv2.Execute(row,tran.Connection,tran,false,false,DataRowState.Added);
					int nNewID=System.Convert.ToInt32(new OleDbCommand("Select @@IDENTITY",tran.Connection,tran).ExecuteScalar());
					tabIDMap.Add(nOldID,nNewID);
				}
				OleDbCommandGenerator comLv3=new OleDbCommandGenerator(ds5.Tables[2],"单项工程表一数据项");
				foreach(DataRow row in ds5.Tables[2].Rows)
				{
					if(tabIDMap.Contains(row["费用ID"]))
					{
						row["费用ID"]=tabIDMap[row["费用ID"]];
					}
					row["单项工程ID"]=idDes;
					comLv3.Execute(row,tran.Connection,tran,false,false,DataRowState.Added);
				}
				// Any failure while writing 表一附加数据 is ignored; the earlier inserts still commit.
				try
				{
					OleDbCommandGenerator comLv4=new OleDbCommandGenerator(ds5.Tables[3],"表一附加数据");
					foreach(DataRow row in ds5.Tables[3].Rows)
					{
						if(tabIDMap.Contains(row["后ID"]))
						{
							row["后ID"]=tabIDMap[row["后ID"]];
						}
						row["单项工程ID"]=idDes;
						comLv4.Execute(row,tran.Connection,tran,false,false,DataRowState.Added);
					}
				}
				catch
				{
				}
				if(desTran==null)
					tran.Commit();
			}
			catch(Exception e)
			{
				if(desTran==null && tran!=null) tran.Rollback();
				throw new Exception("写表一数据错误！\n"+e.Message);
			}
			return true;
		}
		/// <summary>
		/// Same flow as 表五 for 表二: control info, fees with the parent-ID fix-up, then items; there
		/// are no extra tables.
		/// </summary>
		private bool WriteTable2ControlData(bool delOldData,DataSet ds5)
		{
			OleDbTransaction tran=null;
			try
			{
				if(desTran!=null)
				{
					tran=desTran;
				}
				else
				{
					tran=conDes.BeginTransaction();
				}
				if(delOldData)
				{
					OleDbCommand cmd=new OleDbCommand(string.Format("Delete From 单项工程表二控制信息表 Where 单项工程ID = {0}",idDes),conDes);
					cmd.Transaction=tran;
					cmd.ExecuteNonQuery();
					cmd=new OleDbCommand(string.Format("Delete From 单项工程表二费用列表 Where 单项工程ID = {0}",idDes),conDes);
					cmd.Transaction=tran;
					cmd.ExecuteNonQuery();
					cmd=new OleDbCommand(string.Format("Delete From 单项工程表二数据项 Where 单项工程ID = {0}",idDes),conDes);
					cmd.Transaction=tran;
					cmd.ExecuteNonQuery();

					cmd.Dispose();
				}
				//写控制信息表
				WriteTableGeneralTableData(delOldData,ds5.Tables[0],"单项工程表二控制信息表",tran);
				Hashtable tabIDMap=new Hashtable();
				OleDbCommandGenerator comLv2=new OleDbCommandGenerator(ds5.Tables[1],"单项工程表二费用列表");
				comLv2.AutoIncField="ID";
				comLv2.SetAutoIncFieldAsPKField();
				SortedList mapIDs=new SortedList();
				foreach(DataRow row in ds5.Tables[1].Select("","ID",DataViewRowState.CurrentRows))
				{
					row["单项工程ID"]=idDes;
					int nOldID=(int)row["ID"];
					comLv2.Execute(row,tran.Connection,tran,false,false,DataRowState.Added);
					int nNewID=System.Convert.ToInt32(new OleDbCommand("Select @@IDENTITY",tran.Connection,tran).ExecuteScalar());
					tabIDMap.Add(nOldID,nNewID);
					//调整上级费用ID
					if(!row["上级费用ID"].Equals(0))//非单项直径
					{
						mapIDs[nOldID]=row["上级费用ID"];
					}
				}
				//更新3.3.5：修正两级费用ID
				foreach(int nNewID in mapIDs.Keys)
				{
					int nOldID=(int)mapIDs[nNewID];
					if(tabIDMap.ContainsKey(nOldID) && tabIDMap.ContainsKey(nNewID))
					{
						OleDbCommand cmdUpdate=new OleDbCommand(string.Format("Update 单项工程表二费用列表 Set 上级费用ID={0} Where ID={1}",tabIDMap[nOldID],tabIDMap[nNewID]),conDes,tran);
						cmdUpdate.ExecuteNonQuery();
					}
				}
				OleDbCommandGenerator comLv3=new OleDbCommandGenerator(ds5.Tables[2],"单项工程表二数据项");
				foreach(DataRow row in ds5.Tables[2].Rows)
				{
					if(tabIDMap.Contains(row["费用ID"]))
					{
						row["费用ID"]=tabIDMap[row["费用ID"]];
					}
					row["单项工程ID"]=idDes;
					comLv3.Execute(row,tran.Connection,tran,false,false,DataRowState.Added);
				}
				if(desTran==null)
					tran.Commit();
			}
			catch(Exception e)
			{
				if(desTran==null && tran!=null) tran.Rollback();
				throw new Exception("写表二数据错误！\n"+e.Message);
			}
			return true;
		}
		/// <summary>
		/// Routes an item name to its writer, always with delOldData true. Writer results are
		/// ignored and failures arrive as exceptions. Unknown names return false; the piece-table
		/// names are accepted without writing and return true.
		/// </summary>
		public bool WriteDataItem(string strData,DataSet dsSource)
		{
			if(strData.Equals("表三甲数据"))
			{
				WriteDataToTable3A(true,dsSource.Tables[0],dsSource.Tables[1]);
			}
			else if(strData.Equals("表三乙数据"))
			{
				WriteDataToTable3B(true,dsSource.Tables[0],dsSource.Tables[1]);
			}
			else if(strData.Equals("表四甲需安设备数据"))
			{
				// Only the 需安设备 category and 主要材料 pass an initial table, Tables[2].
				WriteTable4Device(true,dsSource.Tables[0],dsSource.Tables[1],"需安设备",dsSource.Tables[2]);
			}
			else if(strData.Equals("表四甲不需安设备数据"))
			{
				WriteTable4Device(true,dsSource.Tables[0],dsSource.Tables[1],"不需安设备");
			}
			else if(strData.Equals("表四甲设备明细数据"))
			{
				WriteTable4Device(true,dsSource.Tables[0],dsSource.Tables[1],"设备明细");
			}
			else if(strData.Equals("表四甲备品备件数据"))
			{
				WriteTable4Device(true,dsSource.Tables[0],dsSource.Tables[1],"备品备件");
			}
			else if(strData.Equals("表四甲维护设备数据"))
			{
				WriteTable4Device(true,dsSource.Tables[0],dsSource.Tables[1],"维护设备");
			}
			else if(strData.Equals("表四甲主要材料数据"))
			{
				WriteTable4Material(true,dsSource.Tables[0],dsSource.Tables[1],1,dsSource.Tables[2]);
			}
			else if(strData.Equals("表四甲维护材料数据"))
			{
				WriteTable4Material(true,dsSource.Tables[0],dsSource.Tables[1],0);
			}
			//增加处理引进工程的数据
			else if(strData.Equals("表四乙引进需安设备数据"))
			{
				// All six 表四乙 names go to the same writer, which appends the whole DataSet.
				WriteTable4Y(dsSource);
			}
			else if(strData.Equals("表四乙引进不需安设备数据"))
			{
				WriteTable4Y(dsSource);
			}
			else if(strData.Equals("表四乙引进设备明细数据"))
			{
				WriteTable4Y(dsSource);
			}
			else if(strData.Equals("表四乙引进备品备件数据"))
			{
				WriteTable4Y(dsSource);
			}
			else if(strData.Equals("表四乙引进维护设备数据"))
			{
				WriteTable4Y(dsSource);
			}
			else if(strData.Equals("表四乙引进主要材料数据"))
			{
				WriteTable4Y(dsSource);
			}
			else if(strData.Equals("表五乙数据项"))
			{
				WriteTableGeneralTableData(true,dsSource.Tables[0],"单项工程表五乙数据项");
			}
			else if(strData.Equals("表六数据"))
			{
				WriteTableGeneralTableData(true,dsSource.Tables[0],"单项工程表六数据项");
			}
			else if(strData.Equals("回收设备数据"))
			{
				WriteTable4Device(true,dsSource.Tables[0],dsSource.Tables[1],"回收设备");
			}
			else if(strData.Equals("回收主材数据"))
			{
				// Kind 2 clears only its own rows and, like every material write, replaces
				// m_tab表四段ID.
				WriteTable4Material(true,dsSource.Tables[0],dsSource.Tables[1],2);
			}
			else if(strData.Equals("总体取费信息表"))
			{
				WriteTableGeneralTableData(true,dsSource.Tables[0],"单项工程总体取费信息表");
			}
			else if(strData.Equals("表一控制信息表"))
			{
				WriteTable1ControlData(true,dsSource);
			}
			else if(strData.Equals("表二控制信息表"))
			{
				WriteTable2ControlData(true,dsSource);
			}
			else if(strData.Equals("表三控制信息表"))
			{
				WriteTableGeneralTableData(true,dsSource.Tables[0],"单项工程表三控制信息表");
			}
			else if(strData.Equals("表四甲控制信息表"))
			{
				WriteTableGeneralTableData(true,dsSource.Tables[0],"单项工程表四甲控制信息表");
			}
			else if(strData.Equals("表五控制信息表"))
			{
				WriteTable5ControlData(true,dsSource);
			}
			else if(strData.Equals("概预算表格编号"))
			{
				WriteTableGeneralTableData(true,dsSource.Tables[0],"概预算表格编号");
			}
			else if(strData.Equals("打印设置控制表"))
			{
				WriteTableGeneralTableData(true,dsSource.Tables[0],"单项工程打印设置控制表");
			}
			else if(strData.Equals("工程控制信息表"))
			{
				WriteTableGeneralTableData(true,dsSource.Tables[0],"单项工程工程控制信息表");
			}
			else if(strData.Equals("材料分段表"))
			{
				//因材料分段表有待执行状态故无须写入
			}
			else if(strData.Equals("设备分段表"))
			{
				//因设备分段表有待执行状态故无须写入
			}
			//增加处理引进工程数据
			else if(strData.Equals("引进材料分段表"))
			{
			}
			else if(strData.Equals("引进设备分段表"))
			{
			}
			else if(strData.Equals("引进工程控制信息表"))
			{
				WriteTableGeneralTableData(true,dsSource.Tables[0],"单项工程引进工程控制信息表");
			}
			else if(strData.Equals("材料来源表"))
			{
				WriteTableGeneralTableData(true,dsSource.Tables[0],"材料来源表");
			}
			else if(strData.Equals("定额材料缺省来源表"))
			{
				WriteTableGeneralTableData(true,dsSource.Tables[0],"定额材料缺省来源表");
			}
			else if(strData.Equals("赔补费明细表"))
			{
				WriteTableGeneralTableData(true,dsSource.Tables[0],"赔补费明细表");
			}
			else if(strData.Equals("表四费用名称表"))
			{
				// Errors from this table are discarded; when desTran is null its own transaction
				// has already rolled back.
				try
				{
					WriteTableGeneralTableData(true,dsSource.Tables[0],"表四费用名称表");
				}
				catch
				{
				}
			}
			else
				return false;
			return true;
		}
	}
}
