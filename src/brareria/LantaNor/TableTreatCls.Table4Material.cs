/*
 * Rebuilds the table-four material listing for the current single project (m_nCurrentSPID) and one
 * material type, or, when bCalPercent is true, only computes its total. Material rows from
 * Tool.GetMaterialSQL are grouped first by segment (rows of 单项工程材料分段表 for that type) and then by
 * main material class (rows matched by ID from the ration table). For each segment, a Table4ZCFee
 * accumulates amounts, and the method emits item rows, class subtotals, discount and fee lines,
 * and a segment total, followed by one grand total. All project reads and writes share one OleDb
 * transaction; m_trans is reused when set, and otherwise a transaction is opened here and
 * committed or rolled back. The total is always published to GlobalVariant.g_variantList under
 * feename, while rows are written to distabname only when bCalPercent is false.
 */
using System;
using System.Collections;
using System.Data.OleDb;
using System.Data;
using NorvaNia;
using System.Text;
using System.Windows.Forms;
using LANBERIO;

namespace brareria.LantaNor
{
	/// <summary>
	///	this class is designed for table made and treatment
	/// </summary>
	public partial class TableTreatCls
	{
		/// <summary>
		/// 材料表
		/// </summary>
		private bool UpdateTable4Material(string distabname, int type, string feename, bool bCalPercent)
		{
			string sql=Tool.GetMaterialSQL(type,m_nCurrentSPID,bCalPercent);			
			if(Utility.Has物资编码)
			{
				// Substring(7) drops the first seven characters, the length of "Select ", so the
				// code relies on sql starting with that word; 材料编号 then becomes the first selected
				// column, which Get物资编码 reads further down.
				sql = "Select 材料编号," + sql.Substring(7);
			}
			if(Tool.ConnectionRation.State != ConnectionState.Open) {Tool.OpenRationConnection();}

			// Rows of this table are used by their ID, which is matched against 材料主类, and their
			// order sets the order in which class groups appear inside each segment.
			OleDbDataAdapter oleDbDataAdapter_d=Tool.GetRationDataAdapter(Tool.GetString(20));
			DataTable dataTable_d=new DataTable("TAB");
			oleDbDataAdapter_d.Fill(dataTable_d);

			DataTable dataTable_Material = null;

			OleDbDataAdapter oleDbDataAdapter=Tool.GetProjectDataAdapter(sql);
			DataTable dataTable=new DataTable("TAB");

			OleDbTransaction trans = null;

			// Filled only after the delete below, inside the same transaction, so it starts with
			// no rows for this project and serves as the target schema that new rows are added to.
			OleDbDataAdapter oleDbDataAdapter2=Tool.GetProjectDataAdapter(String.Format("Select * From {0} Where 单项工程ID = {1}",
				distabname,m_nCurrentSPID));
			DataTable dataTable2=new DataTable("TAB");

			// A material whose trimmed 备注 equals this text keeps its listing row but contributes a
			// cost of 0 to every sum.
			string strNotInCalCost = Utility.材料表中不计入造价的材料备注文字;
			try
			{
				// A caller-supplied m_trans is only borrowed; the commit and rollback below apply
				// only when this method opened the transaction itself.
				if(m_trans==null)
				{
					trans = Tool.ConnectionProject.BeginTransaction();
				}
				else
				{
					trans = m_trans;
				}
				if(!bCalPercent)
				{
					OleDbCommand cmmd= Tool.GetProjectCommand(String.Format("Delete From {0} Where 单项工程ID={1}", distabname,m_nCurrentSPID));				
					cmmd.Transaction = trans;
					cmmd.ExecuteNonQuery();

					oleDbDataAdapter2.SelectCommand.Transaction=trans;
					oleDbDataAdapter2.Fill(dataTable2);
				}

				if(dataTable_Material == null)
				{
					// Each segment row drives one pass of the main loop, in 序号 order.
					string strSQL = String.Format("Select * From 单项工程材料分段表 Where 单项工程ID = {0}" 
						+ " And 主要材料 = {1} Order by 序号",m_nCurrentSPID,type);
					OleDbDataAdapter adapter = Tool.GetProjectDataAdapter(strSQL);
					dataTable_Material = new DataTable("TAB");
					adapter.SelectCommand.Transaction = trans;
					adapter.Fill(dataTable_Material);
				}

				oleDbDataAdapter.SelectCommand.Transaction=trans;
				oleDbDataAdapter.Fill(dataTable);//获取该单工程的某一类型的材料或苗木

				if(type!=2) Delete合价为零的行(dataTable);//计算树上含量时，材料表应该不去掉合价为0的行，因为材料不能计算四费，但苗木表中有没有行均无关系，含价为零也应该去掉

				bool bNodetailCost = Utility.OtherType材料不计四费;
				bool bMustMerge = false;
				bool bReplaceTitle = false;

				// Merged output is used only when the setting is on and there is at most one
				// segment, because its labels 合计(一)/(二)/(三) and the shared 序号 numbering assume a
				// single block.
				bMustMerge = Utility.表四材料表忽略优惠;
				if(bMustMerge && dataTable_Material.Rows.Count > 1)
				{
					bMustMerge = false;
				}

				if(!bMustMerge)
				{
					// Separate per-class fee output is considered only when not merging, so
					// bMustMerge and bReplaceTitle are never both true.
					bReplaceTitle = Utility.表四材料表中按材料类别单独输出四费;
				}

				// Normalises 材料主类 to the range 1..7; a null, 0 or 9 becomes 7 (Other).
				// AcceptChanges makes the new value the current one for the CurrentRows Select
				// below.
				foreach(DataRow row in dataTable.Rows)
				{
					object objGroup = row["材料主类"];
					if(objGroup is DBNull)
					{
						row["材料主类"] = 7;//Other = 7
						row.AcceptChanges();
						continue;
					}
					int nGroup = Convert.ToInt32(objGroup);
					if(nGroup<1 || nGroup >7)
					{
						row["材料主类"] = 7;//Other = 7
						row.AcceptChanges();
					}
				}
				
				if(bReplaceTitle)//输出四费单独处理
				{
					// Passed by ref, so both tables may be replaced before the rows are grouped.
					Treat按每类材料分别计算四费(ref dataTable, ref dataTable_Material, dataTable_d);
				}

				DoUnitConstraint(dataTable, "数量", 0);
				// i is the 序号 of numbered rows and runs across all segments; j numbers the "(n)."
				// fee lines; iCor numbers class subtotals; zcFlag bits record which merged totals
				// were written (1 = 合计(一), 2 = 合计(二), 4 = other-material total).
				int i=1,j=0;
				int iCor=1;
				int zcFlag = 0;
				decimal dCostTotal=0;
				ArrayList alTitleID = new ArrayList();
				ArrayList alcollection = new ArrayList();
				foreach(DataRow rmaterial in dataTable_Material.Rows)//rmaterial记录材料分段比如运输保险费,火工产品类，etc.通过显示段标题为真确保条目是一个字符串不使程序出错
				{
					//表四也存在标题行
					if(!bCalPercent)
					{
						object objTitle = rmaterial["显示段标题"];
						if(!objTitle.Equals(System.DBNull.Value) && Convert.ToBoolean(objTitle))
						{
							alTitleID.Add(InsertOneLineToTable4(dataTable2,m_nCurrentSPID,0,rmaterial["描述"].ToString(),"",
								"",0,0,0,""));
						}
					}//end of if(!bCalPercent)表四也存在标题行

					// preJ is the first subtotal number of this segment, so preJ..iCor-1 later
					// names the subtotals its total adds up.
					int preJ=iCor;
					ArrayList materialcollection=new ArrayList();
					foreach(DataRow rd in dataTable_d.Rows)//rd记录不同般运输保险费中的不同材料扥类别(钢材类，etc)
					{						
						DataRow[] drs_d=dataTable.Select("段ID = " + rmaterial["ID"] + " And 材料主类 = " 
							+ rd["ID"], "", DataViewRowState.CurrentRows);
						if(drs_d.Length>0)
						{
							materialcollection.Add(drs_d);
						}
					}
					// A segment with no matching rows is skipped after its title row has already
					// been added, and it gets no Table4ZCFee, so it is not counted in the
					// grand-total label.
					if(materialcollection.Count==0) continue;

					ArrayList beComKong = new ArrayList();
					decimal dCostCount = 0;
					SortedList listYZFCheck = new SortedList();
					Table4ZCFee preZCFee = new Table4ZCFee();

					foreach(DataRow[] drs_d in materialcollection)//drs_d类似于上一个循环例如钢材类，塑料类 etc
					{
						// Falls back to 7 if the class value cannot be converted.
						int bh = 7;
						try
						{
							bh = Convert.ToInt32(drs_d[0]["材料主类"]);
						}
						catch(Exception)
						{

						}
						// The quantity-only view counts every class; otherwise, when
						// OtherType材料不计四费 is set, classes outside 1..6 are not costed and their
						// rows are held in beComKong until after the fee lines.
						bool bCalCost = true;
						if(m_curTREEITEMDATA == TREEITEMDATA.rtTable4MaterialQuantity)
						{
							bCalCost = true;
						}
						else if(bNodetailCost && (bh < 1 || bh > 6))
						{
							bCalCost = false;
						}

						decimal cost_type=0;
						foreach(DataRow rowd in drs_d)//rowd只是不同材料分类下的(钢材类，etc)的红缆水泥条目而不是不同材料的。。
						{
							if(!bCalPercent)
							{
								DataRow row=dataTable2.NewRow();
							
								row["单项工程ID"]=m_nCurrentSPID;
							
								row["序号"]=i.ToString();
								row["名称"]=rowd["名称"];
								row["规格程式"]=rowd["规格程式"];
								row["单位"]=rowd["单位"];
								row["数量"]=Utility.GetDecimalString(rowd["数量"],"F03");
							
								if(m_curTREEITEMDATA != TREEITEMDATA.rtTable4MaterialQuantity)
								{
									// The unit price keeps 4 decimals when the 表四材料单价保留4位 setting
									// is on, and 3 otherwise.
									row["单价"]=Utility.GetDecimalString(rowd["单价"],Utility.表四材料单价保留4位?"F04":"F03");
									row["合价"]=Utility.GetDecimalString(rowd["合价"],"F02");
								}
								else
								{
									row["单价"]="";
									row["合价"]="";
								}

								row["备注"]=rowd["备注"];
								row["空行"]=0;
								if(m_curTREEITEMDATA != TREEITEMDATA.rtTable4MaterialQuantity)
								{
									// continue also skips the cost accumulation and the i++ below,
									// so such an item is left out of the listing and of every sum.
									if(row["数量"].Equals("") && Utility.表四材料表不打印数量为0的项)
									{
										continue;//不要是浪费了i的记数
									}
									if(row["单价"].Equals("") && Utility.表四材料表不打印单价为0的项)
									{
										continue;
									}
								}

								if(Utility.Has物资编码)
								{
									row["物资编码"] = Get物资编码(rowd["材料编号"].ToString().Trim());
								}
								else
								{
									row["物资编码"] = "";
								}					

								if(bCalCost)
								{
									dataTable2.Rows.Add(row);
								}
								else
								{
									beComKong.Add(row);
								}									
							}//end of if(!bCalPercent)
							// msterialCost acts as a 0/1 factor: 1 adds rowCost to the discount
							// base and the class freight sum, and 0 for uncosted classes adds
							// nothing there, while rowCost still goes into cost_type.
							decimal msterialCost = 1;
							decimal rowCost = 0;

							object objRemark = rowd["备注"];
							if(objRemark == null || objRemark == DBNull.Value || !objRemark.ToString().Trim().Equals(strNotInCalCost))
							{
								object obj = rowd["合价"];
								if(!(obj is DBNull))
								{
									// The amount is rounded to two decimals by GARLETORMath.Round
									// before it is summed.
									rowCost = GARLETORMath.Round(Convert.ToDecimal(obj),2);
								}
							}

							if(bCalCost)
							{
								preZCFee.PreDiscountBase += msterialCost * rowCost;
							}
							else
							{
								msterialCost = 0;
							}

							cost_type+=rowCost;
							
							//各类材料的四费
							try
							{
								// Class 7 has no case, so Other materials add to no freight sum;
								// lines for classes 1..6 print whatever these fields hold after
								// CalculateDiscount.
								switch(bh)
								{
									case 1:		//材料(1)		钢材类						
										try
										{
											preZCFee.SteelFreightFee += msterialCost * rowCost;
										}
										catch(Exception)
										{
											
										}
										break;
									case 2:	//材料(2)		水泥类
										try
										{
											preZCFee.CementFreightFee += msterialCost * rowCost;
										}
										catch(Exception)
										{
											
										}
										break;
									case 3:	//材料(3)		木材类
										try
										{
											preZCFee.WoodFreightFee += msterialCost * rowCost;
										}
										catch(Exception)
										{
											
										}
										break;
									case 4:	//材料(4)		塑料类
										try
										{
											preZCFee.PlasticFreightFee += msterialCost * rowCost;
										}
										catch(Exception)
										{
											
										}
										break;
									case 5:	//材料(5)		光缆类
										try
										{
											preZCFee.FiberFreightFee += msterialCost * rowCost;
										}
										catch(Exception)
										{
											
										}
										break;
									case 6:	//材料(6)		电缆类
										try
										{
											preZCFee.CableFreightFee += msterialCost * rowCost;
										}
										catch(Exception)
										{
											
										}
										break;
								}
							}
							catch(Exception)
							{

							}
							// Deferred uncosted rows advance i only when not merging, because in
							// merged mode they are numbered when appended after the fees.
							if(bCalCost || !bMustMerge) 
							{
								i++;
							}
							
						}//cost each Material
						if(bCalCost)
						{
							// listYZFCheck maps a class to its subtotal number, so that class's
							// freight line can cite "小计(n)"; in per-class mode no subtotal row is
							// written, but iCor still advances to keep numbers aligned.
							if(!bCalPercent && cost_type > 0 && type != 2)
							{
								listYZFCheck[bh] = iCor;
								if(!bReplaceTitle)
								{
									// In merged mode the row takes the next 序号; otherwise 0 leaves
									// it unnumbered.
									InsertOneLineToTable4(dataTable2,m_nCurrentSPID,bMustMerge ? i++ : 0,
										string.Format("  小 计 ({0})", iCor++),"","",0,0,cost_type,"");
								}
								else
								{
									iCor++;
								}
							}
							
						}
						else
						{
							// Uncosted class amounts are collected separately and reported as the
							// other-material total.
							dCostCount += cost_type;
						}

					}//end of foreach(DataRow[] drs_d in materialcollection)

					//end of subtype cost
					dCostTotal += dCostCount;

					//每类材料的四费
					preZCFee.CalculateDiscount(rmaterial);					

					// testPreJ is the number of this segment's first fee line and is passed to
					// GetHJString for the total label.
					int testPreJ = j + 1;	
	
					// Rows beyond the title rows mean at least one real line exists, and preJ <
					// iCor means this segment produced subtotals, e.g. preJ=1, iCor=3 cites
					// subtotals 1..2.
					if(!bCalPercent && type != 2 && dataTable2.Rows.Count > alTitleID.Count)
					{
						if(preJ < iCor)
						{
							j++;
							InsertOneLineToTable4(dataTable2,m_nCurrentSPID,bMustMerge ? i++ : 0,
								string.Format( bMustMerge ? "合计(一): [小计{1}]" : 
									bReplaceTitle ? "({0}).小计" : "({0}).合计[小计{1}]",j, Get相加的数字(preJ,iCor-1))
								,"","",0,0,preZCFee.PreDiscountBase,"");
							zcFlag |= 1;
						}
					}
					
					// beginRemark is the 序号 of the first fee row, used as the start of the 合计(二)
					// range.
					int beginRemark = i;

					if(!bCalPercent && type != 2)
					{
						//优惠				
						string sumAfYH = String.Format("({0})",j);

						// When a discount applies, it gets its own line, and every later fee line
						// cites that line as its base: with j=1, the discount line is (2) on (1),
						// and the fees read "(2)×rate".
						if(preZCFee.m_strYHXS.Length > 0 && !bMustMerge && preZCFee.PreDiscountBase > 0)
						{
							testPreJ++;//修改合计标记
							j++;
							string yh= String.Format("({0}).对({1})优惠计算:{2}",j,j-1,preZCFee.m_strYHXSDesc);
							
							InsertOneLineToTable4(dataTable2,m_nCurrentSPID,bMustMerge ? i++ : 0,
								yh,"","",0,0,preZCFee.DiscountedBase,"");

							sumAfYH = String.Format("({0})",j);
						}

						string strYZFSum = null;
						// In per-class mode the freight lines cite the post-discount line instead
						// of a class subtotal.
						if(bReplaceTitle)
						{
							strYZFSum = sumAfYH;//计算优惠之后的费用
						}

						//供销							
						if(preZCFee.SupplyFee != 0)
						{
							j++;
							// {0} is the line number, {1} the rate text from the segment row, and
							// {2} the base label; merged mode always cites 合计(一).
							string sGx = String.Format(bMustMerge ? "供销部门手续费: 合计(一)×{1}" : "({0}).供销部门手续费: {2}×{1}",
								j,Get四费字符(rmaterial["供销部门手续费费率"]),sumAfYH);
							// The displayed fee name may be replaced by Replace材料四费名称 before the
							// row is inserted.
							Replace材料四费名称(ref sGx,"供销部门手续费");
							InsertOneLineToTable4(dataTable2,m_nCurrentSPID,bMustMerge ? i++ : 0,
								sGx,"","",0,0,preZCFee.SupplyFee,"");
						}
						//包装
						if(preZCFee.PackagingFee != 0)
						{
							j++;
							string sBz = String.Format(bMustMerge ? "包装费: 合计(一)×{1}" : "({0}).包装费: {2}×{1}",
								j,Get四费字符(rmaterial["包装费费率"]),sumAfYH);
							Replace材料四费名称(ref sBz,"包装费");
							InsertOneLineToTable4(dataTable2,m_nCurrentSPID,bMustMerge ? i++ : 0,
								sBz,"","",0,0,preZCFee.PackagingFee,"");
						}
						//采保
						if(preZCFee.PurchaseFee != 0)
						{
							j++;
							string sCbg = String.Format(bMustMerge ? "采购及保管费: 合计(一)×{1}" : "({0}).采购及保管费: {2}×{1}",
								j,Get四费字符(rmaterial["采购及保管费费率"]),sumAfYH);
							Replace材料四费名称(ref sCbg,"采购及保管费");
							InsertOneLineToTable4(dataTable2,m_nCurrentSPID,bMustMerge ? i++ : 0,
								sCbg,"","",0,0,preZCFee.PurchaseFee,"");
						}
						//运保
						if(preZCFee.TransportInsuranceFee != 0)
						{
							j++;
							string sYs = String.Format( bMustMerge ? "运输保险费: 合计(一)×{1}": "({0}).运输保险费: {2}×{1}",
								j,Get四费字符(rmaterial["运输保险费费率"]),sumAfYH);
							Replace材料四费名称(ref sYs,"运输保险费");
							InsertOneLineToTable4(dataTable2,m_nCurrentSPID,bMustMerge ? i++ : 0,
								sYs,"","",0,0,preZCFee.TransportInsuranceFee,"");
						}

						//光缆
						if(preZCFee.FiberFreightFee != 0)
						{
							j++;
							// The base label is, in order of precedence, the post-discount line in
							// per-class mode, the class subtotal recorded in listYZFCheck, or
							// plain "小计".
							string ysGl = "小计";
							if(bReplaceTitle)
							{
								ysGl = strYZFSum;
							}
							else if(listYZFCheck.Contains(5))
							{
								ysGl = String.Format("小计({0})",listYZFCheck[5]);
							}
							string sGl = String.Format(bMustMerge ? "光缆类运杂费: {2}×{1}" : "({0}).光缆类运杂费: {2}×{1}",
								j,Get四费字符(rmaterial["光缆类运杂费费率"]),ysGl);
							InsertOneLineToTable4(dataTable2,m_nCurrentSPID,bMustMerge ? i++ : 0,
								sGl,"","",0,0,preZCFee.FiberFreightFee,"");
						}
						//电缆
						if(preZCFee.CableFreightFee != 0)
						{
							j++;
							string ysDl = "小计";
							if(bReplaceTitle)
							{
								ysDl = strYZFSum;
							}
							else if(listYZFCheck.Contains(6))
							{
								ysDl = String.Format("小计({0})",listYZFCheck[6]);
							}
							string sDl = String.Format(bMustMerge ? "电缆类运杂费: {2}×{1}" : "({0}).电缆类运杂费: {2}×{1}",
								j,Get四费字符(rmaterial["电缆类运杂费费率"]),ysDl);
							InsertOneLineToTable4(dataTable2,m_nCurrentSPID,bMustMerge ? i++ : 0,
								sDl,"","",0,0,preZCFee.CableFreightFee,"");
						}
						//钢材
						if(preZCFee.SteelFreightFee != 0)
						{
							j++;
							string ysGc = "小计";
							if(bReplaceTitle)
							{
								ysGc = strYZFSum;
							}
							else if(listYZFCheck.Contains(1))
							{
								ysGc = String.Format("小计({0})",listYZFCheck[1]);
							}
							string sGc = String.Format(bMustMerge ? "钢材类运杂费: {2}×{1}" : "({0}).钢材类运杂费: {2}×{1}",
								j,Get四费字符(rmaterial["钢材类运杂费费率"]),ysGc);
							InsertOneLineToTable4(dataTable2,m_nCurrentSPID,bMustMerge ? i++ : 0,
								sGc,"","",0,0,preZCFee.SteelFreightFee,"");

						}
						//塑料
						if(preZCFee.PlasticFreightFee != 0)
						{
							j++;
							string ysSl = "小计";
							if(bReplaceTitle)
							{
								ysSl = strYZFSum;
							}
							else if(listYZFCheck.Contains(4))
							{
								ysSl = String.Format("小计({0})",listYZFCheck[4]);
							}
							string sSl = String.Format(bMustMerge ? "塑料类运杂费: {2}×{1}" : "({0}).塑料类运杂费: {2}×{1}",
								j,Get四费字符(rmaterial["塑料类运杂费费率"]),ysSl);
							InsertOneLineToTable4(dataTable2,m_nCurrentSPID,bMustMerge ? i++ : 0,
								sSl,"","",0,0,preZCFee.PlasticFreightFee,"");
						}
						//木材
						if(preZCFee.WoodFreightFee != 0)
						{
							j++;
							string ysMc = "小计";
							if(bReplaceTitle)
							{
								ysMc = strYZFSum;
							}
							else if(listYZFCheck.Contains(3))
							{
								ysMc = String.Format("小计({0})",listYZFCheck[3]);
							}
							string sMc = String.Format(bMustMerge ? "木材类运杂费: {2}×{1}" : "({0}).木材类运杂费: {2}×{1}",
								j,Get四费字符(rmaterial["木材类运杂费费率"]),ysMc);
							InsertOneLineToTable4(dataTable2,m_nCurrentSPID,bMustMerge ? i++ : 0,
								sMc,"","",0,0,preZCFee.WoodFreightFee,"");
						}
						//水泥
						if(preZCFee.CementFreightFee != 0)
						{
							j++;
							string ysSn = "小计";
							if(bReplaceTitle)
							{
								ysSn = strYZFSum;
							}
							else if(listYZFCheck.Contains(2))
							{
								ysSn = String.Format("小计({0})",listYZFCheck[2]);
							}
							string sSn = String.Format(bMustMerge ? "水泥类运杂费: {2}×{1}" : "({0}).水泥类运杂费: {2}×{1}",
								j,Get四费字符(rmaterial["水泥类运杂费费率"]),ysSn);
							InsertOneLineToTable4(dataTable2,m_nCurrentSPID,bMustMerge ? i++ : 0,
								sSn,"","",0,0,preZCFee.CementFreightFee,"");
						}

						// Merged mode adds 合计(二), the sum of all ten fee amounts; e.g. with
						// beginRemark=5 and i=9 its label cites "[5～8之和]".
						if(bMustMerge)
						{
							decimal hj2 = preZCFee.SupplyFee + preZCFee.PackagingFee + preZCFee.PurchaseFee + preZCFee.TransportInsuranceFee + 
								preZCFee.FiberFreightFee + preZCFee.CableFreightFee + preZCFee.SteelFreightFee + preZCFee.PlasticFreightFee + preZCFee.WoodFreightFee 
								+ preZCFee.CementFreightFee;
							if(hj2 > 0)
							{
								zcFlag |= 2;
								string strHj2 = String.Format("合计(二): [{0}～{1}之和]", beginRemark,i - 1);
								InsertOneLineToTable4(dataTable2,m_nCurrentSPID,i++,strHj2,"",
									"",0,0,hj2,"");
							}
						}

						// Deferred uncosted rows are appended after the fee lines and, in merged
						// mode, receive their 序号 here.
						if(beComKong.Count > 0)
						{
							foreach(DataRow rRemark in beComKong)
							{
								if(bMustMerge)
								{
									rRemark["序号"] = (i++).ToString();
								}
								dataTable2.Rows.Add(rRemark);								
							}
							if(dCostCount > 0)
							{
								// The uncosted amount is added to the segment total, so it is
								// included in the grand total.
								preZCFee.Total += dCostCount;

								j++;

								string strNotIn;

								if(!bMustMerge)
								{
									if(beComKong.Count == 1)
									{
										strNotIn = String.Format("({0}).合计其它类材料费[序号{1}]", j,
											((DataRow)beComKong[0])["序号"]);
									}
									else
									{
										strNotIn = String.Format("({0}).合计其它类材料费[序号{1}～{2}之和]", j,
											((DataRow)beComKong[0])["序号"],
											((DataRow)beComKong[beComKong.Count - 1])["序号"]);
									}
								}
								else
								{
									// The label is "三" only when both 合计(一) and 合计(二) were written
									// (zcFlag == 3), and "二" otherwise.
									strNotIn = zcFlag == 3 ? "三" : "二";
									zcFlag |= 4;
									if(beComKong.Count == 1)
									{
										strNotIn = String.Format("合计({0}): [{1}]", strNotIn ,
											((DataRow)beComKong[0])["序号"]);
									}
									else
									{
										strNotIn = String.Format("合计({0}): [{1}～{2}之和]", strNotIn,
											((DataRow)beComKong[0])["序号"],
											((DataRow)beComKong[beComKong.Count - 1])["序号"]);
									}
								}
																
								InsertOneLineToTable4(dataTable2,m_nCurrentSPID,bMustMerge ? i++ : 0,
									strNotIn,"","",0,0,dCostCount,"");
							}							
						}

						if(dataTable2.Rows.Count > alTitleID.Count)
						{
							// GetHJString builds the segment-total label m_strXH from this
							// segment's fee-line range and its 1-based segment index.
							preZCFee.GetHJString(testPreJ, j, alcollection.Count + 1);

							// A separate segment-total row is written only when there is more than
							// one segment.
							if(dataTable_Material.Rows.Count>1)//当材料计算不仅显示合计,在输出给总表时有影响，
							{
								InsertOneLineToTable4(dataTable2,m_nCurrentSPID,bMustMerge ? i++ : 0,
									preZCFee.m_strXH, "", "", 0, 0, preZCFee.Total, "");
							}
						}
					}//end of cal
				
					alcollection.Add(preZCFee);
				}//end of rmaterial

				decimal dTotal = 0;
				// In total-only mode, the uncosted amounts start the total.
				if(bCalPercent)
				{
					dTotal = dCostTotal;
				}

				// For type 2 neither branch runs, so dTotal stays 0, or dCostTotal in total-only
				// mode.
				if(alcollection.Count > 1 && type != 2)
				{
					foreach(Table4ZCFee f in alcollection)
					{
						if(type != 2)
						{
							dTotal += f.Total;
						}
						else
						{
							dTotal += f.PreDiscountBase;
						}
					}

					{
						if(!bCalPercent && dataTable2.Rows.Count > alTitleID.Count)
						{
							string preSum = "[合计";
							// i is reused as the loop index here, after item numbering is
							// finished; the label becomes "[合计(1)+(2)...]" built by
							// GetIndexString.
							for(i = 1;i <= alcollection.Count;i++)
							{
								preSum += String.Format("{0}({1})", i == 1 ? "" : "+", 
									Table4ZCFee.GetIndexString(i));
							}
							preSum += "]";
							
							InsertOneLineToTable4(dataTable2,m_nCurrentSPID,0,
								"总 计:" + preSum,"","",0,0,dTotal,"");

						}
					}
				}
				else if(alcollection.Count > 0 && type != 2)
				{
					if(type != 2)
					{
						dTotal += ((Table4ZCFee)alcollection[0]).Total;
					}
					else
					{
						dTotal += ((Table4ZCFee)alcollection[0]).PreDiscountBase;
					}

					{
						if(!bCalPercent && dataTable2.Rows.Count > alTitleID.Count)
						{
							if(bMustMerge)
							{
								string str = "总 计:";
								// zcFlag 7 means all three merged totals exist; a single bit means
								// one; any other value (3, 5 or 6) is labelled as two.
								if(zcFlag == 7)
								{
									str = "总 计: [合计(一)+合计(二)+合计(三)]";
								}
								else if(zcFlag == 1 || zcFlag == 2 || zcFlag == 4)
								{
									str = "总 计: [合计(一)]";
								}
								else
								{
									str = "总 计: [合计(一)+合计(二)]";
								}
								InsertOneLineToTable4(dataTable2,m_nCurrentSPID,i++,
									str,"","",0,0,dTotal,"");
							}
							else
							{
								InsertOneLineToTable4(dataTable2,m_nCurrentSPID,0,
									"总 计","","",0,0,dTotal,"");
							}
						}
						
					}
				}
				// The total is stored per project under feename, in both total-only and full runs.
				GlobalVariant.g_variantList.Add(feename,dTotal,DataType.DataDecimal,m_nCurrentSPID);

				if(!bCalPercent && dataTable2.Rows.Count > alTitleID.Count)
				{
					// The subtotals of uncosted materials are adjusted in dataTable2 before it is
					// written.
					Teat表四材料表的不计四费时的小计(dataTable2);								
					// Writes the rows of dataTable2 into distabname inside the same transaction,
					// with ID treated as the auto-increment key.
					OleDbCommandGenerator gen = new OleDbCommandGenerator(dataTable2,distabname);
					gen.AutoIncField = "ID";
					gen.SetAutoIncFieldAsPKField();
					gen.Execute(trans,false,false,false);
				}
				if(m_trans==null && trans != null)
				{
					trans.Commit();
				}
			}
			catch(Exception ex)
			{
				// A transaction owned by the caller is left for the caller to roll back; the table
				// name is shown and the exception is passed on.
				if(trans!=null && m_trans==null)
				{
					trans.Rollback();
				}
				MessageBox.Show(distabname);
				throw(ex);
			}

			// Reaching this line means no exception occurred, so the result is always true.
			return true;
		}
	}
}
