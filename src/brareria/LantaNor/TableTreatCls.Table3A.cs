/*
 * Builds the 表三甲 rows for the current single project, m_nCurrentSPID, saves them to 表三甲显示表, and
 * publishes its labour-day totals into GlobalVariant.g_variantList. It reads the building-status
 * table TAB, the project's segments PIECE and the item rows TABLE3A, then walks each segment's
 * items in order. For each item it adds a numbered display row, plus segment headings and scope
 * subtotals, while summing 技工 and 普工 days overall and for each of four surcharge flags. It then
 * appends total, special-area enlargement, small-job adjustment, discount, extension-increase and
 * grand-total rows and derives the surcharge day totals. The DISPLAY3A rows are written inside the
 * caller's m_trans or a transaction of its own, which is committed here or rolled back on failure.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Collections;
using System.Text;
using LANBERIO;
using NorvaNia;

namespace brareria.LantaNor
{
	public partial class TableTreatCls
	{
		///<summary>
		///生成表三甲
		///</summary>
		private void GenerateTable3A()
		{
			// Passed by ref to GetItemNameOfTab3A for every item, so any change that method makes
			// carries over to the following rows.
			string sBulidingChanageStatus= Utility.不自动加在定额编号上的状态;
			string aScript;
			// When this is false, each 定额编号 is rewritten through PrintCodeExtStr before output.
			bool bStandardCodePrefix = GlobalVariant.g_variantList.GetBoolValue("打印定额编号后缀", m_nCurrentSPID);
			// Set only just before saving; the catch block rolls it back only when this method
			// opened it itself, i.e. when m_trans is null.
			OleDbTransaction trans=null;
			try
			{
				NorvaNia.Tool.OpenRationConnection();
				// TAB is read over the ration connection and serves only for 描述 and ID lookups by
				// scope ID.
				OleDbDataAdapter oda=NorvaNia.Tool.GetRationDataAdapter(NorvaNia.Tool.GetString(10));
				DataTable TAB=new DataTable("TAB");
                oda.Fill(TAB);
                
                DataTable PIECE = new DataTable("PIECE");
				// Segment order, 序号 then ID, decides the order of the whole printout. Each
				// project-side command is given m_trans, because an OleDb command on a connection
				// with a pending local transaction must carry that transaction.
				OleDbDataAdapter oda1=NorvaNia.Tool.GetProjectDataAdapter(String.Concat(NorvaNia.Tool.GetString(9),m_nCurrentSPID," Order By 序号,ID"));           
				oda1.SelectCommand.Transaction=m_trans;
				oda1.Fill(PIECE);
				
				// Every scope name and the 扩建 ID lookup depend on TAB, so an empty table stops
				// generation before anything is written.
				if(TAB.Rows.Count==0)
				{
					throw(new Exception("建筑状态表为空！系统库被非法修改！请重新安装本软件！"));
				}

				// Old rows of this single project are removed first so that regenerating never
				// leaves duplicates; the delete runs in the same transaction as the inserts (the
				// caller's, or else the one opened before saving), so it is undone together with them.
				OleDbCommand cmd=NorvaNia.Tool.GetProjectCommand("Delete From 表三甲显示表 Where 单项工程ID="+m_nCurrentSPID);
				cmd.Transaction=m_trans;
				if(m_trans!=null) cmd.ExecuteNonQuery();

				// Loads the column layout of 表三甲显示表 into DISPLAY3A, together with any rows that
				// match this filter; all generated rows are collected here and saved at the end.
				OleDbDataAdapter oda2=NorvaNia.Tool.GetProjectDataAdapter("Select * From 表三甲显示表 Where 单项工程ID=-17");
				DataTable DISPLAY3A = new DataTable("TAB");
				oda2.SelectCommand.Transaction=m_trans;
				oda2.Fill(DISPLAY3A);

				//判断工程库中是否存在表三输出顺序表
				OleDbConnection cn=NorvaNia.Tool.ConnectionProject;
				// If 表三输出顺序表 is missing, it is created and seeded with seven 建筑ID/顺序ID pairs in
				// which IDs 2 and 4 swap places; the commands reuse cmd and run in m_trans when
				// there is one.
				using(DataTable dtS3O = cn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables,new Object[]{null,null,"表三输出顺序表","TABLE"}))
				{
					if (dtS3O.Rows.Count == 0)
					{
						string[] SCRIPT = 
							{
								"Create Table 表三输出顺序表 ([ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,建筑ID int not null,顺序ID int not null)",
								"Insert Into 表三输出顺序表 (建筑ID,顺序ID) Values (1,1)",
								"Insert Into 表三输出顺序表 (建筑ID,顺序ID) Values (4,2)",
								"Insert Into 表三输出顺序表 (建筑ID,顺序ID) Values (3,3)",
								"Insert Into 表三输出顺序表 (建筑ID,顺序ID) Values (2,4)",
								"Insert Into 表三输出顺序表 (建筑ID,顺序ID) Values (5,5)",
								"Insert Into 表三输出顺序表 (建筑ID,顺序ID) Values (6,6)",
								"Insert Into 表三输出顺序表 (建筑ID,顺序ID) Values (7,7)"
							};
						foreach(string s in SCRIPT)
						{
							cmd=NorvaNia.Tool.GetProjectCommand(s);
							cmd.Transaction=m_trans;
							cmd.ExecuteNonQuery();
						}
					}
				}

			#region 2004-6-20为单子项目增加按段汇总

				// The query text comes from GetString(15) with the project ID substituted. TABLE3A
				// is later read by index: 0 is the project ID, 1 the code, 2 the name, 3 the unit,
				// 4 the quantity, 5 and 6 the unit days, and 7 and 8 the budget days.
				aScript=string.Format(NorvaNia.Tool.GetString(15),m_nCurrentSPID);

			#endregion

				OleDbDataAdapter oda3 = NorvaNia.Tool.GetProjectDataAdapter(aScript);
				oda3.SelectCommand.Transaction = m_trans;
				DataTable TABLE3A=new DataTable("TABLE3A");
				oda3.Fill(TABLE3A);
				// Rows whose two 概预算 day columns are both 0 are dropped. AcceptChanges removes
				// them for good, so the later Select calls and TABLE3A.Rows.Count see only the
				// rows that are printed.
				if(Utility.表三甲不打印工日为0的项)
				{
					DataRow[] rows = TABLE3A.Select("概预算技工工日=0 And 概预算普工工日=0");
					foreach(DataRow row in rows)
						row.Delete();
					TABLE3A.AcceptChanges();
				}
				// The result picks the sort order used for each segment's items: by 广东定额编号 and
				// then 定额编号, or unsorted.
				bool b广东定额编号 = Check广东定额编号(TABLE3A);
				if(!bStandardCodePrefix)
				{
					foreach(DataRow row in TABLE3A.Rows)
					{
						object obj=row["定额编号"];
						// The value is written back only when PrintCodeExtStr actually changed it.
						string s=PrintCodeExtStr(obj, false);
						if(!s.Equals(obj)) row["定额编号"]=s;
					}
					if(Utility.表三甲在不输出扩展定额后缀时定额名称按标准定额输出)
					   Treat使用标准定额名称(TABLE3A);
				}				

				// id is the running 序号 across all segments. It does not restart per segment, and
				// it is also the number stored in p3No to p6No.
				int id=1;
				#region 变量定义及相应参数的读取
				//冬雨季施工增加费的行号
				ArrayList p3No=new ArrayList();
				// Each surcharge flag is the inverse of its 控制 setting. When the flag is off, no
				// per-row sums are kept, and the surcharge days are derived later from the totals
				// times an adjustment coefficient.
				bool bDongYuJiZhengJiaFei=!GlobalVariant.g_variantList.GetBoolValue("冬雨季施工增加费控制", m_nCurrentSPID);
				//夜间增加费列表
				ArrayList p4No=new ArrayList();
				bool bYeJianZengJiaFei=!GlobalVariant.g_variantList.GetBoolValue("夜间施工增加费控制", m_nCurrentSPID);
				//城市干扰增加费列表
				ArrayList p5No=new ArrayList();
				bool bGongChengGanRaoFei=!GlobalVariant.g_variantList.GetBoolValue("工程干扰费控制", m_nCurrentSPID);
				//特殊地区增加费列表
				ArrayList p6No=new ArrayList();
				bool bTeShuDiQuZengJiaFei=!GlobalVariant.g_variantList.GetBoolValue("特殊地区施工增加费控制", m_nCurrentSPID);

				// dec3/dec4, dec5/dec6, dec7/dec8 and dec9/dec20 are the 技工/普工 sums for the
				// winter, night, interference and special-area flags. dec21/dec23 are the running
				// totals, and dec22/dec24 hold those totals as of the last subtotal, so
				// dec21-dec22 is the amount since then.
				decimal dec3=0;
				decimal dec4=0;
				decimal dec5=0;
				decimal dec6=0;
				decimal dec7=0;
				decimal dec8=0;
				decimal dec9=0;
				decimal dec20=0;
				decimal dec21=0;
				decimal dec22=0;
				decimal dec23=0;
				decimal dec24=0;

				// Integer division keeps only the leading part of the classification code, e.g.
				// 1203 becomes 12.
				int ipcode = GlobalVariant.g_variantList.GetIntValue("工程归类码", m_nCurrentSPID)/100;
                bool bSBLGCBussmanAsTechnician = 
					Utility.是否设备工程(ipcode)
					&& GlobalVariant.g_variantList.GetBoolValue("设备类工程人工工日按技工工日处理", m_nCurrentSPID);
				bool bSeparatePageTable3A = GlobalVariant.g_variantList.GetBoolValue("表三甲分段输出", m_nCurrentSPID);
				bool b线路小工日调整 = !GlobalVariant.g_variantList.GetBoolValue("扩建定额特殊调整",m_nCurrentSPID)
					&& Utility.需要小工日调整(ipcode)
					&& GlobalVariant.g_variantList.GetBoolValue("计取线路小时工工日调整费",m_nCurrentSPID);
				// iSeparateScopeID is 0 until the first item is seen. The 扩建 scope ID is looked up
				// by description in TAB, with 4 used when no such row exists.
				int iKuoJianScopeID,iSeparateScopeID=0;
				DataRow[] scopeTAB = TAB.Select("描述 = '扩建'","",DataViewRowState.CurrentRows);
				if(scopeTAB.Length>0) iKuoJianScopeID = (int)scopeTAB[0]["ID"];
				else iKuoJianScopeID = 4;
				// These sum, over 扩建 rows under the line adjustment, the stored budget days minus
				// quantity times unit days; the result is shown later as 改扩建工日调增.
				decimal decKuoJianZongToadd=0,decKuoJianJiGongToadd=0;
				bool b用单位工日的整倍数输出 = Utility.表三甲单位工日按乘以系数后输出;
				// Holds the values returned for segment headings; comparing its Count with
				// DISPLAY3A.Rows.Count tells whether any row other than a heading exists.
				ArrayList sumRowIndexs = new ArrayList();
				foreach(DataRow rowPIECE in PIECE.Rows)
				{
                    DataRow[] rOfP = TABLE3A.Select("段ID = " + rowPIECE["ID"].ToString(), b广东定额编号 ? "广东定额编号,定额编号" : "");
					// A heading is added only for a segment that has items and whose 显示段标题 is
					// neither false nor 0, so a DBNull value still shows the heading.
					if(rOfP.Length>0&&(!rowPIECE["显示段标题"].Equals(false)&&!rowPIECE["显示段标题"].Equals(0)))
					{
						sumRowIndexs.Add(InsertIntoDisplayTable3A(DISPLAY3A,m_nCurrentSPID,"","",rowPIECE["描述"].ToString(),"","","","","",""));
					}
					int sumCount = 0;
					foreach(DataRow rowOfP in rOfP)
					{
						// With split output, a change of 新拆更扩 from the previous item emits a 小计
						// row for the previous scope, provided something accumulated since the
						// last subtotal. For scopes 1, 1, 4, the third item first writes the
						// subtotal of the two scope-1 rows.
						if(bSeparatePageTable3A && iSeparateScopeID > 0 && !rowOfP["新拆更扩"].Equals(iSeparateScopeID))
						{
							if(!dec21.Equals(dec22) || !dec23.Equals(dec24))
							{
								DataRow[] drScope = TAB.Select("ID = " + iSeparateScopeID.ToString(),"",DataViewRowState.CurrentRows);
								string strScope = "";
								if(drScope.Length>0) strScope = drScope[0]["描述"].ToString();
								Treat设备类工程人工工日按技工工日处理(bSBLGCBussmanAsTechnician,
									InsertIntoDisplayTable3A(DISPLAY3A,m_nCurrentSPID,"","","小计(" + strScope + ")","","","","",Utility.GetDecimalString(dec21-dec22,"F02"),Utility.GetDecimalString(dec23-dec24,"F02"))
									);
								dec22 = dec21;
								dec24 = dec23;
								sumCount ++;
							}
						}
						// The scope carries over into the next segment, so the first item of a
						// segment is compared with the last item of the previous one.
						iSeparateScopeID =(int)rowOfP["新拆更扩"];
						DataRow row=DISPLAY3A.NewRow();
						row["单项工程ID"]=rowOfP[0];
						row["序号"]=id.ToString();
						row["定额编号"]=rowOfP[1];
						// Under the line adjustment, 扩建 rows are named with "扩建" and no
						// coefficient. Other rows use their scope description from TAB and pass
						// the 系数 text, e.g. 1.5 becomes "1.5", only when it is not 1 and unit days
						// are not printed multiplied.
						if(b线路小工日调整 && iSeparateScopeID == iKuoJianScopeID)
						{
							row["项目名称"]=GetItemNameOfTab3A(ref sBulidingChanageStatus,"扩建",rowOfP[2].ToString());
						}
						else
						{
							decimal decXiShu = Convert.ToDecimal(rowOfP["系数"]);
							DataRow[] scope = TAB.Select("ID = " + rowOfP["新拆更扩"].ToString(),"",DataViewRowState.CurrentRows);
							row["项目名称"]=GetItemNameOfTab3A(ref sBulidingChanageStatus, scope.Length > 0?scope[0]["描述"].ToString():"", rowOfP[2].ToString(),
								!b用单位工日的整倍数输出 && decXiShu != 1m?decXiShu.ToString("G0"):null);
						}
						row["单位"]=rowOfP[3];
						row["数量"]=Utility.GetDecimalString(rowOfP[4],"F03");
						// When set, the unit days are passed with 系数 to GARLETORMath.Round at 2
						// places before formatting; otherwise the raw unit days are printed.
						if(b用单位工日的整倍数输出)
						{
							row["定额技工工日"]=Utility.GetDecimalString(GARLETORMath.Round(rowOfP[5],rowOfP["系数"],2),"F02");
							row["定额普工工日"]=Utility.GetDecimalString(GARLETORMath.Round(rowOfP[6],rowOfP["系数"],2),"F02");
						}
						else
						{
							row["定额技工工日"]=Utility.GetDecimalString(rowOfP[5],"F02");
							row["定额普工工日"]=Utility.GetDecimalString(rowOfP[6],"F02");
						}
						// For 扩建 rows under the line adjustment, the budget days are shown as
						// quantity times unit days instead of columns 7 and 8. For quantity 2,
						// unit days 1.5 and stored 3.6, the row shows 3.00 and 0.60 is added to
						// the increase.
						if(b线路小工日调整 && iSeparateScopeID == iKuoJianScopeID)
						{
							row["概预算技工工日"]=Utility.GetDecimalString(Decimal.Parse(rowOfP[4].ToString())*(decimal)rowOfP[5],"F02");
							row["概预算普工工日"]=Utility.GetDecimalString(Decimal.Parse(rowOfP[4].ToString())*(decimal)rowOfP[6],"F02");
							//累积调正的差额
							decKuoJianZongToadd += (decimal)rowOfP[7]-Decimal.Parse(rowOfP[4].ToString())*(decimal)rowOfP[5];
							decKuoJianJiGongToadd += (decimal)rowOfP[8]-Decimal.Parse(rowOfP[4].ToString())*(decimal)rowOfP[6];
						}
						else
						{
							row["概预算技工工日"]=Utility.GetDecimalString(rowOfP[7],"F02");
							row["概预算普工工日"]=Utility.GetDecimalString(rowOfP[8],"F02");
						}
						row["空行"]=0;
						// Each item row for an equipment-type project goes through the row
						// overload, while summary rows use the two-argument overload.
						if(bSBLGCBussmanAsTechnician)
						{
							Treat设备类工程人工工日按技工工日处理(row);
						}
						DISPLAY3A.Rows.Add(row);
						// Each flagged row adds its budget days to that surcharge's sums and
						// records its 序号 for the list row printed later.
						if(bDongYuJiZhengJiaFei && Convert.ToBoolean(rowOfP["冬"]))
						{
							p3No.Add(id);
							dec3+=GetTrueData((decimal)rowOfP["概预算技工工日"],"F02");
							dec4+=GetTrueData((decimal)rowOfP["概预算普工工日"],"F02");
						}
						if(bYeJianZengJiaFei && Convert.ToBoolean(rowOfP["夜"]))
						{
							p4No.Add(id);
							dec5+=GetTrueData((decimal)rowOfP["概预算技工工日"],"F02");
							dec6+=GetTrueData((decimal)rowOfP["概预算普工工日"],"F02");
						}
						if(bGongChengGanRaoFei && Convert.ToBoolean(rowOfP["扰"]))
						{
							p5No.Add(id);
							dec7+=GetTrueData((decimal)rowOfP["概预算技工工日"],"F02");
							dec8+=GetTrueData((decimal)rowOfP["概预算普工工日"],"F02");
						}
						if(bTeShuDiQuZengJiaFei && Convert.ToBoolean(rowOfP["特"]))
						{
							p6No.Add(id);
							dec9+=GetTrueData((decimal)rowOfP["概预算技工工日"],"F02");
							dec20+=GetTrueData((decimal)rowOfP["概预算普工工日"],"F02");
						}
						// The running totals follow the same values shown on the row, so the
						// computed days are used for 扩建 rows under the adjustment.
						if(b线路小工日调整 && iSeparateScopeID == iKuoJianScopeID)
						{
							dec21+=GetTrueData(Decimal.Parse(rowOfP[4].ToString())*(decimal)rowOfP[5],"F02");
							dec23+=GetTrueData(Decimal.Parse(rowOfP[4].ToString())*(decimal)rowOfP[6],"F02");
						}
						else
						{
							dec21+=GetTrueData((decimal)rowOfP["概预算技工工日"],"F02");
							dec23+=GetTrueData((decimal)rowOfP["概预算普工工日"],"F02");
						}
						id ++ ;
					}
					// After a segment's last item, the open scope gets its closing subtotal if
					// anything accumulated since the previous one.
					if(bSeparatePageTable3A && iSeparateScopeID > 0)
					{
						if(!dec21.Equals(dec22) || !dec23.Equals(dec24))
						{
							sumCount ++ ;
							DataRow[] drScope = TAB.Select("ID = " + iSeparateScopeID.ToString(),"",DataViewRowState.CurrentRows);
							string strScope = "";
							if(drScope.Length>0) strScope = drScope[0]["描述"].ToString();
							Treat设备类工程人工工日按技工工日处理(bSBLGCBussmanAsTechnician,
								InsertIntoDisplayTable3A(DISPLAY3A,m_nCurrentSPID,"","","小计(" + strScope + ")","","","","",Utility.GetDecimalString(dec21-dec22,"F02"),Utility.GetDecimalString(dec23-dec24,"F02"))
								);
							dec22 = dec21;
							dec24 = dec23;
						}
					}
					// Once a segment has produced more than one subtotal, the scope is reset to 0,
					// so the next segment's first item cannot trigger a scope-change subtotal.
					if(sumCount > 1) iSeparateScopeID = 0;
				}//结束循环
				#endregion

				#region 合计,优惠数据操作区
				bool blTotal = false;
				bool bTotalFlag = false;
				// A 合计 row needs at least one row other than a heading and more than one segment.
				// blTotal records that the row exists, and bTotalFlag requests a grand total
				// later.
				if(DISPLAY3A.Rows.Count>sumRowIndexs.Count && PIECE.Rows.Count>1)
				{
					Treat设备类工程人工工日按技工工日处理(bSBLGCBussmanAsTechnician,
						InsertIntoDisplayTable3A(DISPLAY3A,m_nCurrentSPID,"","","合   计","","","","",Utility.GetDecimalString(dec21,"F02"),Utility.GetDecimalString(dec23,"F02"))
						);
					blTotal = true;
					bTotalFlag = true;
				}
				// dec31 and dec41 are the totals enlarged by the special-area coefficient, e.g.
				// 200 days with 0.1 gives 220.
				decimal dec10=GlobalVariant.g_variantList.GetDecimalValue("特殊地区施工人工增加系数", m_nCurrentSPID);
				decimal dec31=dec21*(1+dec10);
				decimal dec41=dec23*(1+dec10);

				decimal dec36=0;
				decimal dec42=0;
				{
					string sString = "总工日在";
					 #region 计取小工日调整
					// The band is picked from the enlarged sum dec31+dec41: below 100 uses the 100
					// rate, below 250 uses the 250 rate, and 250 or more gets no adjustment. Each
					// surcharge sum is raised as well, and sString receives the band text.
					if(GlobalVariant.m_bStandardGYS && Utility.需要小工日调整(ipcode) && GlobalVariant.g_variantList.GetBoolValue("计取线路小时工工日调整费",m_nCurrentSPID))
					{
						if(dec31+dec41<100)
						{
							decimal rate = GlobalVariant.g_variantList.GetDecimalValue("线路小工日调整100",m_nCurrentSPID);
							dec36 = GARLETORMath.Round(dec31 * rate,2);
							dec42 = GARLETORMath.Round(dec41 * rate,2);
							dec3 += GARLETORMath.Round(dec3 , rate , 2); 
							dec4 += GARLETORMath.Round(dec4 , rate , 2); 
							dec5 += GARLETORMath.Round(dec5 , rate , 2); 
							dec6 += GARLETORMath.Round(dec6 , rate , 2); 
							dec7 += GARLETORMath.Round(dec7 , rate , 2);
							dec8 += GARLETORMath.Round(dec8 , rate , 2);
							dec9 += GARLETORMath.Round(dec9 , rate , 2);
							dec20 += GARLETORMath.Round(dec20 , rate , 2);
							sString += string.Format("100以下调整(总工日×{0})",rate.ToString("P"));
						}
						else if(dec31+dec41<250)
						{
							decimal rate = GlobalVariant.g_variantList.GetDecimalValue("线路小工日调整250",m_nCurrentSPID);
							dec36 = GARLETORMath.Round(dec31 * rate,2);
							dec42 = GARLETORMath.Round(dec41 * rate,2);
							dec3 += GARLETORMath.Round(dec3 , rate , 2); 
							dec4 += GARLETORMath.Round(dec4 , rate , 2); 
							dec5 += GARLETORMath.Round(dec5 , rate , 2); 
							dec6 += GARLETORMath.Round(dec6 , rate , 2); 
							dec7 += GARLETORMath.Round(dec7 , rate , 2);
							dec8 += GARLETORMath.Round(dec8 , rate , 2);
							dec9 += GARLETORMath.Round(dec9 , rate , 2);
							dec20 += GARLETORMath.Round(dec20 , rate , 2);
							sString += string.Format("250以下调整(总工日×{0})",rate.ToString("P"));
						}
					}
					#endregion
					bool bAddMore = false;

					//特殊地区：调整数，总计和优惠（在工程干扰前面）

					#region 优惠调整数处理并删除原累计信息
					if(dec10>0 || dec36+dec42>0)
					{

						// A 合计 row is added here if the earlier check skipped it, so that the
						// enlargement and adjustment rows always follow a total.
						if(!blTotal)
						{
							Treat设备类工程人工工日按技工工日处理(bSBLGCBussmanAsTechnician,
								InsertIntoDisplayTable3A(DISPLAY3A,m_nCurrentSPID,"","","合   计","","","","",Utility.GetDecimalString(dec21,"F02"),Utility.GetDecimalString(dec23,"F02"))
								);
							bTotalFlag=true;
						}
						if(dec10>0)
						{
							// dec10 is shown as a percentage through decimal scale, e.g. 0.05
							// times 100 prints as 5.00.
							string s=string.Format("扩大工日(特殊地区)(合计×{0}%)",(dec10*100).ToString());
							Treat设备类工程人工工日按技工工日处理(bSBLGCBussmanAsTechnician,
								InsertIntoDisplayTable3A(DISPLAY3A,m_nCurrentSPID,"","",s,"","","","",Utility.GetDecimalString(GARLETORMath.Round(dec21*dec10,2),"F02"),Utility.GetDecimalString(GARLETORMath.Round(dec23*dec10,2),"F02"))
								);
							bTotalFlag=true;
						}
						if(dec36+dec42>0)
						{
							Treat设备类工程人工工日按技工工日处理(bSBLGCBussmanAsTechnician,
								InsertIntoDisplayTable3A(DISPLAY3A,m_nCurrentSPID,"","",sString,"","","","",Utility.GetDecimalString(dec36,"F02"),Utility.GetDecimalString(dec42,"F02"))
								);
							bAddMore = true;
							bTotalFlag=true;
						}
					}
					else
					{//如果合计行不存在，而总计行存在，则重复合计数据。
						// Without special area or small-job adjustment, a discount, if one
						// applies and no extension increase follows, is shown right after the
						// total together with the grand total. d
						// and e keep the totals from before the discount, because the call
						// rewrites dec21 and dec23.
						if(!blTotal && DISPLAY3A.Rows.Count>sumRowIndexs.Count)
						{
							decimal dec37=0;
							decimal d=dec21;
							decimal e=dec23;
							// AdJust表三技工普工费 returns whether a discount applies, puts the rate in
							// dec37 and the discounted totals in dec21 and dec23; "P" formatting
							// shows the rate as a percentage.
							if (!(b线路小工日调整 && (decKuoJianZongToadd>0 || decKuoJianJiGongToadd>0)) && AdJust表三技工普工费(ref dec21,ref dec23,ref dec37)) 
							{
								Treat设备类工程人工工日按技工工日处理(bSBLGCBussmanAsTechnician,
									InsertIntoDisplayTable3A(DISPLAY3A,m_nCurrentSPID,"","","合   计","","","","",Utility.GetDecimalString(d,"F02"),Utility.GetDecimalString(e,"F02"))
									);
								Treat设备类工程人工工日按技工工日处理(bSBLGCBussmanAsTechnician,
									InsertIntoDisplayTable3A(DISPLAY3A,m_nCurrentSPID,"","",string.Format("优惠(合计×{0})",dec37.ToString("P")),"","","","",Utility.GetDecimalString(dec21,"F02"),Utility.GetDecimalString(dec23,"F02"))
									);
								Treat设备类工程人工工日按技工工日处理(bSBLGCBussmanAsTechnician,
									InsertIntoDisplayTable3A(DISPLAY3A,m_nCurrentSPID,"","","总    计","","","","",Utility.GetDecimalString(dec21,"F02"),Utility.GetDecimalString(dec23,"F02"))
									);
							}
							else
							{
								Treat设备类工程人工工日按技工工日处理(bSBLGCBussmanAsTechnician,
									InsertIntoDisplayTable3A(DISPLAY3A,m_nCurrentSPID,"","","合   计","","","","",Utility.GetDecimalString(dec21,"F02"),Utility.GetDecimalString(dec23,"F02"))
									);
							}
						}
					}
					#endregion

					#region 火电改扩建调整
					// Shows the summed 扩建 differences, rounded to 2 places, and asks for a grand
					// total.
					if(b线路小工日调整)
					{
						if(decKuoJianZongToadd>0 || decKuoJianJiGongToadd>0)
						{
							Treat设备类工程人工工日按技工工日处理(bSBLGCBussmanAsTechnician,
								InsertIntoDisplayTable3A(DISPLAY3A,m_nCurrentSPID,"","","改扩建工日调增","","","","",Utility.GetDecimalString(GARLETORMath.Round(decKuoJianZongToadd,2),"F02"),Utility.GetDecimalString(GARLETORMath.Round(decKuoJianJiGongToadd,2),"F02"))
								);
							bTotalFlag=true;
						}
					}
					#endregion
					// The grand total is rebuilt from the enlarged totals plus the small-job
					// adjustment and the extension increase. For 220 + 11 + 0.6 that gives 231.60,
					// which is then offered to the discount check.
					if(DISPLAY3A.Rows.Count>sumRowIndexs.Count)
					{
						if (bTotalFlag) //判断是否还需要计算总计
						{
							decimal sumOfCurrent = 0;
							dec21 = GARLETORMath.Round(dec36+dec31+decKuoJianZongToadd , 2);
							dec23 = GARLETORMath.Round(dec42+dec41+decKuoJianJiGongToadd , 2);
							if (AdJust表三技工普工费(ref dec21,ref dec23,ref sumOfCurrent)) 
							{
								Treat设备类工程人工工日按技工工日处理(bSBLGCBussmanAsTechnician,
									InsertIntoDisplayTable3A(DISPLAY3A,m_nCurrentSPID,"","","优惠(" + (bAddMore?"(合计+小工日调整费用)":"合计") + "×" + sumOfCurrent.ToString("P") + ")","","","","",Utility.GetDecimalString(dec21,"F02"),Utility.GetDecimalString(dec23,"F02"))
									);
							}
							Treat设备类工程人工工日按技工工日处理(bSBLGCBussmanAsTechnician,
								InsertIntoDisplayTable3A(DISPLAY3A,m_nCurrentSPID,"","","总    计","","","","",Utility.GetDecimalString(dec21,"F02"),Utility.GetDecimalString(dec23,"F02"))
								);
						}
					}
					// With the 成建制 setting off, dec66 stays 0, so every 成建制 share below works out
					// to 0. Otherwise dec77 is that share of 普工 days rounded to 2 places, and
					// dec321 is the remainder.
					decimal dec66=0;
					decimal dec77=0;
					decimal dec321=dec23;
					if(GlobalVariant.g_variantList.GetBoolValue("成建制普工参与施工", m_nCurrentSPID))
					{
						dec66=GlobalVariant.g_variantList.GetDecimalValue("成建制普工参与比例", m_nCurrentSPID);
						dec77=GARLETORMath.Round(dec23,dec66,2);
						dec321=dec23-dec77;
					}
					// For equipment-type projects all days count as 技工, so 工程总工日 still equals the
					// combined sum because dec23 is zeroed after being added.
					if (bSBLGCBussmanAsTechnician)
					{
						dec21 = dec21 + dec23;
						dec321 = 0;
						dec23 = 0;
						dec77 = 0;
					}
					// These values are stored per project in the global variant list.
					GlobalVariant.g_variantList.Add("技工总工日",dec21, DataType.Decimal, m_nCurrentSPID);
					GlobalVariant.g_variantList.Add("普工总工日",dec321,DataType.Decimal, m_nCurrentSPID);
					GlobalVariant.g_variantList.Add("成建制普工总工日",dec77,DataType.Decimal, m_nCurrentSPID);
					GlobalVariant.g_variantList.Add("工程总工日",dec21+dec23,DataType.Decimal, m_nCurrentSPID);
					decimal dec88=0;
					// With per-row sums, the detail and list rows are shown only when not every
					// item was flagged and the sum is nonzero. The sums are then enlarged by dec10
					// and the 成建制 share is split off from 普工.
					if(bDongYuJiZhengJiaFei)
					{
						if(p3No.Count<TABLE3A.Rows.Count&&dec3+dec4>0)
						{
							Treat设备类工程人工工日按技工工日处理(bSBLGCBussmanAsTechnician,
								InsertIntoDisplayTable3A(DISPLAY3A,m_nCurrentSPID,"","","其中记取“冬雨季施工增加费”部分工日","","","","",Utility.GetDecimalString(dec3,"F02"),Utility.GetDecimalString(dec4,"F02"))
								);
							Treat设备类工程人工工日按技工工日处理(bSBLGCBussmanAsTechnician,
								InsertIntoDisplayTable3A(DISPLAY3A,m_nCurrentSPID,"","",GenerateListString(p3No),"","","","","","")
								);
						}
						dec3=dec3*(1+dec10);
						dec4=dec4*(1+dec10);
						dec88=decimal.Multiply(dec66,dec4);
						dec4 = dec4 - dec88;
						//定额信息表中成建制普工不调整系数
					}
					else
					{//计算普工
						// Without per-row sums, surcharge days are the totals times the
						// coefficient, e.g. 100 技工 days at 0.02 gives 2.
						decimal dec99=GlobalVariant.g_variantList.GetDecimalValue("冬雨季施工增加费调整系数", m_nCurrentSPID);
						dec3=decimal.Multiply(dec21,dec99);
						dec4=decimal.Multiply(dec321,dec99);
						dec88=decimal.Multiply(dec77,dec99);
					}
					// Equipment-type projects fold 普工 and 成建制 days into 技工, mirroring the handling
					// of the totals.
					if(bSBLGCBussmanAsTechnician)
					{
						dec3 = dec3 + dec4 + dec88;
						decimal decZero = 0;
						dec88 = decZero;
						dec4 = decZero;
					}

					GlobalVariant.g_variantList.Add("技工冬季增加费工日合计",dec3,DataType.Decimal, m_nCurrentSPID);
					GlobalVariant.g_variantList.Add("普工冬季增加费工日合计",dec4,DataType.Decimal, m_nCurrentSPID);
					GlobalVariant.g_variantList.Add("成建制普工冬季增加费工日合计",dec88,DataType.Decimal, m_nCurrentSPID);
					decimal dec89=0;
					// Night surcharge: same pattern as winter, with its own flag, coefficient and
					// variable names.
					if(bYeJianZengJiaFei)
					{
						if(p4No.Count<TABLE3A.Rows.Count&&dec5+dec6>0)
						{
							Treat设备类工程人工工日按技工工日处理(bSBLGCBussmanAsTechnician,
								InsertIntoDisplayTable3A(DISPLAY3A,m_nCurrentSPID,"","","其中记取“夜间施工增加费”部分工日","","","","",Utility.GetDecimalString(dec5,"F02"),Utility.GetDecimalString(dec6,"F02"))
								);
							InsertIntoDisplayTable3A(DISPLAY3A,m_nCurrentSPID,"","",GenerateListString(p4No),"","","","","","");
						}
						dec5=dec5*(1+dec10);
						dec6=dec6*(1+dec10);
						dec89=decimal.Multiply(dec66,dec6);
						dec6 = dec6 - dec89;
						//定额信息表中成建制普工不调整系数
					}
					else
					{
						decimal dec90=GlobalVariant.g_variantList.GetDecimalValue("夜间施工增加费调整系数", m_nCurrentSPID);
						dec5=decimal.Multiply(dec21,dec90);
						dec6=decimal.Multiply(dec321,dec90);
						dec89=decimal.Multiply(dec77,dec90);
					}
					if(bSBLGCBussmanAsTechnician)
					{
						dec5 = dec5 + dec6 + dec89;
						decimal decZero = 0;
						dec89 = decZero;
						dec6 = decZero;
					}
					GlobalVariant.g_variantList.Add("技工夜间增加费工日合计",dec5,DataType.Decimal, m_nCurrentSPID);
					GlobalVariant.g_variantList.Add("成建制普工夜间增加费工日合计",dec89,DataType.Decimal, m_nCurrentSPID);
					GlobalVariant.g_variantList.Add("普工夜间增加费工日合计",dec6,DataType.Decimal, m_nCurrentSPID);
					decimal dec91=0;
					// Interference surcharge: same pattern, sums dec7/dec8 and share dec91.
					if(bGongChengGanRaoFei)
					{
						if(p5No.Count<TABLE3A.Rows.Count&&dec7+dec8>0)
						{
							Treat设备类工程人工工日按技工工日处理(bSBLGCBussmanAsTechnician,
								InsertIntoDisplayTable3A(DISPLAY3A,m_nCurrentSPID,"","","其中记取“工程干扰费”部分工日","","","","",Utility.GetDecimalString(dec7,"F02"),Utility.GetDecimalString(dec8,"F02"))
								);
							InsertIntoDisplayTable3A(DISPLAY3A,m_nCurrentSPID,"","",GenerateListString(p5No),"","","","","","");
						}
						dec7=dec7*(1+dec10);
						dec8=dec8*(1+dec10);
						dec91=decimal.Multiply(dec66,dec8);
						dec8 = dec8 - dec91;
						//定额信息表中成建制普工不调整系数
					}
					else
					{
						decimal dec92=GlobalVariant.g_variantList.GetDecimalValue("工程干扰费调整系数", m_nCurrentSPID);
						dec7=decimal.Multiply(dec21,dec92);
						dec8=decimal.Multiply(dec321,dec92);
						dec91=decimal.Multiply(dec77,dec92);
					}
					if(bSBLGCBussmanAsTechnician)
					{
						dec7 = dec7 + dec8 + dec91;
						decimal decZero = 0;
						dec91 = decZero;
						dec8 = decZero;
					}

					GlobalVariant.g_variantList.Add("技工城市干扰费工日合计",dec7,DataType.Decimal, m_nCurrentSPID);
					GlobalVariant.g_variantList.Add("普工城市干扰费工日合计",dec8,DataType.Decimal, m_nCurrentSPID);
					GlobalVariant.g_variantList.Add("成建制普工城市干扰费工日合计",dec91,DataType.Decimal, m_nCurrentSPID);
					decimal decAdd=0;
					// Special-area surcharge: same pattern, except that the zero test checks each
					// sum on its own.
					if(bTeShuDiQuZengJiaFei)
					{
						if(p6No.Count<TABLE3A.Rows.Count)
						{
							if(!dec9.Equals(0m)||!dec20.Equals(0m))
							{
								Treat设备类工程人工工日按技工工日处理(bSBLGCBussmanAsTechnician,
									InsertIntoDisplayTable3A(DISPLAY3A,m_nCurrentSPID,"","","其中记取“特殊地区施工增加费”部分工日","","","","",Utility.GetDecimalString(dec9,"F02"),Utility.GetDecimalString(dec20,"F02"))
									);
								InsertIntoDisplayTable3A(DISPLAY3A,m_nCurrentSPID,"","",GenerateListString(p6No),"","","","","","");
							}
						}
						dec9=dec9*(1+dec10);
						dec20=dec20*(1+dec10);
						decAdd=decimal.Multiply(dec66,dec20);
						dec20 = dec20 - decAdd;
						//定额信息表中成建制普工不调整系数
					}
					else
					{
						decimal decRate = GlobalVariant.g_variantList.GetDecimalValue("特殊地区施工增加费调整系数", m_nCurrentSPID);
						dec9 = decimal.Multiply(dec21,decRate);
						dec20 = decimal.Multiply(dec321,decRate);
						decAdd = decimal.Multiply(dec77,decRate);
					}
					if(bSBLGCBussmanAsTechnician)
					{
						dec9 = dec9 + dec20 + decAdd;
						decimal decZero = 0;
						decAdd = decZero;
						dec20 = decZero;
					}

					GlobalVariant.g_variantList.Add("成建制普工特殊地区增加费工日合计",decAdd,DataType.Decimal, m_nCurrentSPID);
					GlobalVariant.g_variantList.Add("普工特殊地区增加费工日合计",dec20,DataType.Decimal, m_nCurrentSPID);
					GlobalVariant.g_variantList.Add("技工特殊地区增加费工日合计",dec9,DataType.Decimal, m_nCurrentSPID);
				#endregion
					// Without a caller transaction, old rows are deleted here inside the new
					// transaction, since the earlier delete was skipped.
					if(m_trans==null)						
						trans=NorvaNia.Tool.ConnectionProject.BeginTransaction();
					else trans=m_trans;
					if(m_trans==null)
					{
						cmd=NorvaNia.Tool.GetProjectCommand("Delete From 表三甲显示表 Where 单项工程ID="+m_nCurrentSPID);
						cmd.Transaction=trans;
						cmd.ExecuteNonQuery();
					}
					// Writes every DISPLAY3A row to 表三甲显示表, with ID marked as the auto-increment
					// key field.
					LANBERIO.OleDbCommandGenerator og=new LANBERIO.OleDbCommandGenerator(DISPLAY3A,"表三甲显示表");
					og.AutoIncField="ID";
					og.SetAutoIncFieldAsPKField();
					og.Execute(trans,false,false,false);
					if(m_trans==null)
						trans.Commit();
				}
			}
			catch(Exception e)
			{
				// Only a transaction opened by this method is rolled back here; a caller's m_trans
				// is left for the caller to handle.
				if(trans!=null&&m_trans==null)
					trans.Rollback();
				throw(e);
			}
		}

	}
}
