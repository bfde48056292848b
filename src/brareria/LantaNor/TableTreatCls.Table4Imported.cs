/*
 * Computes material fee totals for an outdoor "table 4" budget and builds the rows of the
 * imported-project 表四乙 display table. UpdateTable4Material000 reads segment rows and grouped
 * material amounts inside the shared m_trans, sums them per segment into Table4ZCFee objects, and
 * stores one total as a global variant under feename. UpdateTable4Material003 rebuilds a display
 * table for m_nCurrentSPID from summed quantities, and commits its own transaction only when
 * m_trans is null. The 表四乙 helpers format and insert rows, apply '|'-separated discounts in
 * sequence and add rate-based fee lines. They pass the running subtotal index and the foreign and
 * RMB amounts between calls through ref parameters.
 */
using System;
using System.Data;
using System.Collections;
using System.Data.OleDb;
using NorvaNia;


namespace brareria.LantaNor
{
	#region *室外表4类
	#region *维护材料类

	/// <summary>
	/// *室外表4类
	/// </summary>
	public partial class TableTreatCls
	{	
		
		#region *维护费

		//利库材料费
		private bool UpdateTable4Material000(int type,string feename)
		{
			
				
			// Segment rows for the current single project and this main-material value, in 序号
			// order; each row's ID is later matched against the 段ID of the material rows.
			string sqlprojectTable=String.Format("Select * From 单项工程材料分段表 Where 单项工程ID = {0} And 主要材料 = {1} Order by 序号",m_nCurrentSPID,type);
			string sqlMaterialTable = "";
			// type picks the query. For 4, 5 and 6, when the matching Utility tax flag is set, the
			// fee is stored as 0 and the method returns before any query runs. type 3, or any type
			// above 6, leaves sqlMaterialTable empty.
			if(type<3)
			{
				// Every branch filters on 材料来源ID 5 and returns the same column names (段ID, 单价,
				// 合价), so the loop below can treat all of them alike.
				sqlMaterialTable = String.Format("Select [单项工程ID],[材料名称]  AS 名称,[材料主类],[段ID],[规格型号]  AS 规格程式,[单位],Sum([总数量]) As 数量,[单价],Sum([合价]) As 合价,[备注] From [材料数量表] Where [单项工程ID] = {0} and [主要材料] = {1} And  材料来源ID = {2}  Group By [单项工程ID],[材料编号],[材料类别],[材料主类],[材料名称],[规格型号],[单位],[单价],[备注],[段ID]  {3}", m_nCurrentSPID,type,5,"order by 段ID,材料主类,材料类别,材料名称");
			}
			else if(type==4)
			{
				if(Utility.利库材料计算税金 == true)
				{
					GlobalVariant.g_variantList.Add(feename, 0M,DataType.typeDecimal,m_nCurrentSPID);
					return true;
				}
				else
				{
					// Reads the 利库 columns but aliases them to 段ID, 单价 and 合价 to match the type<3
					// query.
					sqlMaterialTable = String.Format("Select [单项工程ID],[材料名称]  AS 名称,[材料主类],[利库段ID] as 段ID ,[规格型号]  AS 规格程式,[单位],Sum([利库数量]) As 数量,[利库单价] as 单价,Sum([利库合价]) As 合价,[备注] From [材料数量表] Where [单项工程ID] = {0} and [主要材料] = {1} And  材料来源ID = {2}  Group By [单项工程ID],[材料编号],[材料类别],[材料主类],[材料名称],[规格型号],[单位],[利库单价],[备注],[利库段ID]  {3}", m_nCurrentSPID,type,5,"order by 利库段ID,材料主类,材料类别,材料名称");	
				}
			}
			else if(type==5)//局供材料
			{
				if(Utility.局供材料计算税金==true)
				{
					GlobalVariant.g_variantList.Add(feename,0M,DataType.typeDecimal,m_nCurrentSPID);
					return true;
				}
				else
				{
					sqlMaterialTable = String.Format("Select [单项工程ID],[材料名称]  AS 名称,[材料主类],[局供段ID] as 段ID ,[规格型号]  AS 规格程式,[单位],Sum([局供数量]) As 数量,[局供单价] as 单价,Sum([局供合价]) As 合价,[备注] From [材料数量表] Where [单项工程ID] = {0} and [主要材料] = {1} And  材料来源ID = {2}  Group By [单项工程ID],[材料编号],[材料类别],[材料主类],[材料名称],[规格型号],[单位],[局供单价],[备注],[局供段ID]  {3}", m_nCurrentSPID,type,5,"order by 局供段ID,材料主类,材料类别,材料名称");
				}
			}
			else if(type==6)//自筹材料
			{
				if(Utility.自筹材料计算税金==true)
				{
					GlobalVariant.g_variantList.Add(feename,0M,DataType.typeDecimal,m_nCurrentSPID);
					return true;
				}
				else
				{
					sqlMaterialTable = String.Format("Select [单项工程ID],[材料名称]  AS 名称,[材料主类],[自筹段ID] as 段ID ,[规格型号]  AS 规格程式,[单位],Sum([自筹数量]) As 数量,[自筹单价] as 单价,Sum([自筹合价]) As 合价,[备注] From [材料数量表] Where [单项工程ID] = {0} and [主要材料] = {1} And  材料来源ID = {2}  Group By [单项工程ID],[材料编号],[材料类别],[材料主类],[材料名称],[规格型号],[单位],[自筹单价],[备注],[自筹段ID]  {3}", m_nCurrentSPID,type,5,"order by 自筹段ID,材料主类,材料类别,材料名称");
				}
			}
			
			
			// The ration connection has to be open before the ration adapter is used to load the
			// template table.
			if(Tool.ConnectionRation.State != ConnectionState.Open)
			{
				Tool.OpenRationConnection();
			}

			// dtModel supplies the main-class IDs. Material rows of each segment are grouped in
			// the order of these template rows.
			OleDbDataAdapter aoRation = Tool.GetRationDataAdapter(Tool.GetString(20));
			DataTable dtModel=new DataTable("TAB");
			aoRation.Fill(dtModel);
		
			// m starts at 1, so this body runs exactly once.
			for(int m=1;m>0;m--)
			{


				OleDbDataAdapter projectoad=Tool.GetProjectDataAdapter(sqlprojectTable);
				// Both project adapters run under m_trans, the transaction shared with the calling
				// code.
				projectoad.SelectCommand.Transaction=m_trans;

				DataTable tablename=new DataTable("TAB");

				OleDbDataAdapter overApterMaterial=Tool.GetProjectDataAdapter(sqlMaterialTable);
				overApterMaterial.SelectCommand.Transaction=m_trans;
				DataTable overTableMaterial=new DataTable("TAB");

				try
				{

					projectoad.Fill(tablename);
					overApterMaterial.Fill(overTableMaterial);

					// Rows with 材料主类 outside 1–7 are set to 7. AcceptChanges clears the row's
					// modified state after the edit. Class 7 reaches the switch's default, so
					// those amounts count only toward PreDiscountBase.
					DataRow[] arrNoKind=overTableMaterial.Select("材料主类<1 Or 材料主类>7");
					foreach(DataRow dr in arrNoKind)
					{
						dr["材料主类"]=7;
						dr.AcceptChanges();
					}

					#region 约束多单位

					DoUnitConstraint(overTableMaterial,"数量",0);
					
					#endregion 约束多单位

					for(int ss=1;ss>0;ss--)
					{

						ArrayList arrProjectOne=new ArrayList();

						int i=1;

						foreach(DataRow drOver in tablename.Rows)
						{	//循环分段
							//配 段ID
							ArrayList arrModelOverOne=new ArrayList();
							//将[段ID]分段进行对应

							foreach(DataRow drModelOne in dtModel.Rows)
							{ 								
								// Selects the rows of one segment and one template class. A
								// segment with no matching rows in any class produces no
								// Table4ZCFee.
								DataRow[] drOverSelected=overTableMaterial.Select("段ID="+drOver["ID"]+" And 材料主类="+drModelOne["ID"]);

								if(drOverSelected.Length>0)
								{									
							
									arrModelOverOne.Add(drOverSelected);
								}
							}


							if(arrModelOverOne.Count!=0)
							{
								// Exactly one fee object is built for each segment that has at
								// least one matching material row.
								TableTreatCls.Table4ZCFee table=new Table4ZCFee();										
									
								#region *计算不考虑税率的金额

								foreach(DataRow[] oneKindInfo in arrModelOverOne)
								{
									foreach(DataRow oneRowSelected in oneKindInfo)
									{//行
										// The multiplier is fixed at 1, so each row adds its 合价
										// unchanged. A 合价 that cannot be parsed is skipped
										// silently.
										decimal dbl单价=new decimal(1);
						
										//非税金额
										try
										{
											//非税金额
											table.PreDiscountBase+=dbl单价*decimal.Parse(oneRowSelected["合价"].ToString());
										}
										catch(Exception ex)
										{
										}
						
										try
										{
											//类别
											int i类别=(int)oneRowSelected["材料主类"];

							
											// Maps classes 1–6 to the steel, cement, wood,
											// plastic, fiber and cable buckets. Example: rows of
											// class 1 with 合价 100 and class 2 with 合价 50 give
											// PreDiscountBase 150, SteelFreightFee 100 and
											// CementFreightFee 50. If the cast to int throws, the
											// outer catch swallows it and the row still counts in
											// PreDiscountBase.
											switch(i类别)
											{
												case 1:
													try
													{
														table.SteelFreightFee+=dbl单价*decimal.Parse(oneRowSelected["合价"].ToString());
													}
													catch(Exception ex1)
													{								
													}
													break;
												case 2:
													try
													{
														table.CementFreightFee+=dbl单价*decimal.Parse(oneRowSelected["合价"].ToString());
													}
													catch(Exception ex1)
													{								
													}
													break;
												case 3:
													try
													{
														table.WoodFreightFee+=dbl单价*decimal.Parse(oneRowSelected["合价"].ToString());
													}
													catch(Exception ex1)
													{								
													}
													break;
												case 4:
													try
													{
														table.PlasticFreightFee+=dbl单价*decimal.Parse(oneRowSelected["合价"].ToString());
													}
													catch(Exception ex1)
													{								
													}
													break;
												case 5:
													try
													{
														table.FiberFreightFee+=dbl单价*decimal.Parse(oneRowSelected["合价"].ToString());
													}
													catch(Exception ex1)
													{								
													}
													break;
												case 6:
													try
													{
														table.CableFreightFee+=dbl单价*decimal.Parse(oneRowSelected["合价"].ToString());
													}
													catch(Exception ex1)
													{								
													}
													break;
												default:
													break;
											}
										}
										catch(Exception ex)
										{								
										}
										i++;
									}
								}

								#endregion

								//系数计算
								table.CalculateDiscount(drOver);
								// CalculateDiscount receives the segment row before the fee object
								// is kept for the total.
								arrProjectOne.Add(table);
							
							}

						}
						

						#region 写入方式

							// Sums Total across the segments, except for type 2, which sums
							// PreDiscountBase. Example: segment Totals of 120 and 80 give 200.
							// With no segments the value stays 0 and is still stored.
							decimal dHJ=0;

							if(arrProjectOne.Count>1)
							{
								foreach(Table4ZCFee info in arrProjectOne)
								{
									if(type != 2)
									   dHJ+=info.Total;
									else
										dHJ+=info.PreDiscountBase;
								}
							}
							else if(arrProjectOne.Count>0)
							{
								if(type != 2)
									dHJ=((Table4ZCFee)arrProjectOne[0]).Total;
								else
									dHJ=((Table4ZCFee)arrProjectOne[0]).PreDiscountBase;	
							}

						
							// Stored per single project under feename, so the fee can be read
							// later through the global variant list.
							GlobalVariant.g_variantList.Add(feename,dHJ,DataType.typeDecimal,m_nCurrentSPID);
							
						
						#endregion 填写到显示表


					}

				}
				catch(Exception ex)
				{
					throw ex;
				}

			}

			// Returns true on every path that finishes; failures reach the caller as exceptions.
			return true;
		}


		#region  设备购置费 ===7===

		//设备购置费
		private bool UpdateTable4Material003(string distabname,int type,string feename)
		{


			string sqlMaterialTable = "";  

				// Sums 利旧数量 over rows whose 主要材料 equals type or 1, with no segment or price
				// columns.
				sqlMaterialTable = String.Format("Select [单项工程ID],[材料名称]  AS 名称,[材料主类],[规格型号]  AS 规格程式,[单位],Sum([利旧数量]) As 数量,[备注] From [材料数量表] Where [单项工程ID] = {0} and ([主要材料] = {1} or [主要材料] = {2} ) Group By [单项工程ID],[材料编号],[材料类别],[材料主类],[材料名称],[规格型号],[单位],[备注]  {3}", m_nCurrentSPID,type,1,"order by 材料主类,材料类别,材料名称");
			
			if(Tool.ConnectionRation.State != ConnectionState.Open)
			{
				Tool.OpenRationConnection();
			}

			OleDbDataAdapter aoRation=	Tool.GetRationDataAdapter(Tool.GetString(20));
			DataTable dt模板=new DataTable("TAB");
			aoRation.Fill(dt模板);


			OleDbDataAdapter overApterMaterial=Tool.GetProjectDataAdapter(sqlMaterialTable);			
			DataTable overTableMaterial=new DataTable("TAB");

			OleDbTransaction otrans=null;
			
				
			// 显示表

			OleDbDataAdapter projectoad=Tool.GetProjectDataAdapter(String.Format("Select * From {0} Where 单项工程ID = {1}",distabname,m_nCurrentSPID));
			DataTable tablename=new DataTable("TAB");
			try
			{			
				// Reuses the caller's m_trans when there is one. Otherwise it begins its own
				// transaction, and only in that case commits or rolls back here.
				if(m_trans==null)
					otrans=Tool.ConnectionProject.BeginTransaction();
				else
					otrans=m_trans;
				projectoad.SelectCommand.Transaction=otrans;
				projectoad.Fill(tablename);
				// Every existing display row of this project is marked deleted, so Update removes
				// them and the table is rebuilt from scratch.
				foreach(DataRow dr in tablename.Rows)
				{
					dr.Delete();
				}


				overApterMaterial.SelectCommand.Transaction=otrans;
				overApterMaterial.Fill(overTableMaterial);
				
				#region 约束多单位

				DoUnitConstraint(overTableMaterial,"数量",0);
				
				#endregion 约束多单位										
				

				TableTreatCls.Table4ZCFee tableTmp=new Table4ZCFee();
				// 序号 starts at 1 and advances only when a row is actually added, so numbering has
				// no gaps.
				int i=1;
				foreach(DataRow drOver in overTableMaterial.Rows)
				{
	
	
	
	
									#region *填写*分类*农村材料表

									DataRow drOneRow=tablename.NewRow();
									drOneRow["单项工程ID"]=m_nCurrentSPID;
									drOneRow["序号"]=i.ToString();
									drOneRow["名称"]=drOver["名称"];
									drOneRow["规格程式"]=drOver["规格程式"];
									drOneRow["单位"]=drOver["单位"];
									// Quantity is formatted with three decimals. 单价 and 合价 stay
									// blank because this query reads no prices.
									drOneRow["数量"]=Utility.GetDecimalString(drOver["数量"],"F03");
									drOneRow["单价"]="";
									drOneRow["合价"]="";
									drOneRow["备注"]=drOver["备注"];
									drOneRow["空行"]=0;

									// A row whose formatted quantity comes back empty is not
									// added.
									if(!drOneRow["数量"].Equals(""))
									{
										tablename.Rows.Add(drOneRow);
										i++;
									}

									
									#endregion		

			

				}


				// The command builder derives the delete and insert commands from the adapter's
				// select, and must exist before Update is called.
				OleDbCommandBuilder cb=new OleDbCommandBuilder(projectoad);
				projectoad.Update(tablename);
				if(m_trans==null)
					otrans.Commit();

			}
			catch(Exception ex)
			{
				// Only a transaction begun here is rolled back; a shared m_trans is left for its
				// owner to handle.
				if(otrans!=null&&m_trans==null)
					otrans.Rollback();
				throw ex;
			}


		
			return true;
		}


		#endregion

		//维护费
		private bool UpdateTable4ZCFB()
		{		

			// Two passes over the same display table, the second with the tax flag. Because of &&,
			// the second pass does not run if the first returns false.
			return UpdateTable4Material("表四甲维护材料显示表",0,"维护材料费")&&UpdateTable4Material("表四甲维护材料显示表",0,"维护材料费考虑税率",true);
		}


		#endregion

		#region 乙表

		/// <summary>
		/// 获得引进工程外币转换值
		/// </summary>
		/// <returns></returns>
		public static decimal Get引进工程币转换值(int nSPID)
		{
			// When 使用合同外币 is false the rate is 合同外币兑换 alone; otherwise it is 合同外币兑换 times 结算外币兑换.
			// Example: 7 and 1.1 give 7.7.
			return GlobalVariant.g_variantList.GetBoolValue("使用合同外币",nSPID)==false?GlobalVariant.g_variantList.GetDecimalValue("合同外币兑换",nSPID):GlobalVariant.g_variantList.GetDecimalValue("合同外币兑换",nSPID) * GlobalVariant.g_variantList.GetDecimalValue("结算外币兑换",nSPID);
		}



		/// <summary>
		/// 在表四乙的显示表（dt显示表）中插入一行，
		/// </summary>
		/// <param name="dt显示表"></param>
		/// <param name="str显示表字段"></param>
		/// <param name="objValues"></param>
		/// <returns></returns>
		private DataRow InsertOneLineToYJTable4(DataTable dt显示表, string[] str显示表字段, params object[] objValues)
		{
			// Passing a null list turns off both RMB conversion and accumulation.
			return InsertOneLineToYJTable4(dt显示表, null, str显示表字段, objValues);
		}

		/// <summary>
		/// 在表四乙的显示表（dt显示表）中插入一行，
		/// </summary>
		/// <param name="dt显示表"></param>
		/// <param name="arrValueList">arrValueList[0]:外币转换值，arrValueList[1]:外币合价累计，arrValueList[2]:人民币合价累计,arrValueList[3]:Flag,true表示要累计这二个值</param>
		/// <param name="str显示表字段"></param>
		/// <param name="objValues"></param>
		/// <returns></returns>
		private DataRow InsertOneLineToYJTable4(DataTable dt显示表, ArrayList arrValueList, string[] str显示表字段, params object[] objValues)
		{
			// objValues[i] is written to column str显示表字段[i], so the field array must be at least
			// as long as the value array.
			DataRow dr显示表 = dt显示表.NewRow();
			for (int i = 0; i < objValues.Length; i++)
			{
				string str显示字段值 = null;
				if (objValues[i] is int)
					str显示字段值 = objValues[i].ToString();
				else if (objValues[i] is decimal)
				{
					bool bIs外币 = (str显示表字段[i].IndexOf("外币") >= 0);
					// Decimals use three places for foreign-currency or quantity columns and two
					// places otherwise.
					string strfdigit = (bIs外币 || str显示表字段[i].IndexOf("数量") >= 0) ? "F03" : "F02";
					str显示字段值 = Utility.GetDecimalString(objValues[i], strfdigit);
					//外币合价的话 要转换成人民币的数值
					if (bIs外币 && arrValueList != null)
					{
						decimal dbl外币 = Convert.ToDecimal(objValues[i]);
						// The RMB figure comes from the foreign value and the rate in
						// arrValueList[0]. It is written to the column named with 外币 replaced by
						// 人民币, for example 外币合价 becomes 人民币合价.
						decimal dbl人民币 = GARLETORMath.Round(dbl外币, arrValueList[0], 2);
						dr显示表[str显示表字段[i].Replace("外币", "人民币")] = Utility.GetDecimalString(dbl人民币, "F02");
						// Only the 外币合价 column is accumulated, and only when slot 3 is true. The
						// totals stay in slots 1 and 2 so the caller sees them.
						if (Convert.ToBoolean(arrValueList[3]) && str显示表字段[i] == "外币合价")
						{
							arrValueList[1] = Convert.ToDecimal(arrValueList[1]) + dbl外币;
							arrValueList[2] = Convert.ToDecimal(arrValueList[2]) + dbl人民币;
						}
					}
				}
				else
					str显示字段值 = objValues[i].ToString();
				dr显示表[str显示表字段[i]] = str显示字段值;
			}
			dt显示表.Rows.Add(dr显示表);
			return dr显示表;
		}

		private string GARLETORConvertToString(Object obj)
		{
			// DBNull becomes an empty string; any other value is cast to string.
			if (obj is System.DBNull)
				return "";
			return (string)obj;
		}


		/// <summary>
		/// Each non-blank '|' segment is one discount, applied in order, with the result of one
		/// used as the base of the next. For "a|b" the final amount is CalYHData(b, CalYHData(a,
		/// d)). Each step appends its new amount and its description.
		/// </summary>
		private void Treat表四乙优惠(Object obj优惠, ref decimal d币, ArrayList arr合价List)
		{
			String str = GARLETORConvertToString(obj优惠);
			String[] arr优惠List;
			char[] arry=new char[1];
			arry[0]='|';


			arr优惠List = str.Split(arry);
			foreach (String str优惠 in arr优惠List)
			{
				String str优惠Trim = str优惠.Trim();
				if (str优惠Trim.Length == 0)
					continue;
				String strDesc = null;
				// The amount before this step is saved so that the description is computed from
				// the same base as the calculation.
				decimal dSaveD币 = d币;
				d币 = ParseYHText.CalYHData(str优惠Trim, dSaveD币);
				strDesc = ParseYHText.GetYHDesc(str优惠Trim, dSaveD币);
				arr合价List.Add(new Object[] { d币, strDesc });
			}

		}

		private void Treat表四乙优惠(DataTable dt显示表, string[] str显示表字段s, ref int n小计索引, string str备注, Object obj优惠, ref decimal d外币, ref decimal d人民币, decimal d币转换值)
		{
			// The default overload recomputes RMB from the final foreign amount.
			this.Treat表四乙优惠(dt显示表, str显示表字段s, ref n小计索引, str备注, obj优惠, ref d外币, ref d人民币, d币转换值, true);
		}


		private void Treat表四乙优惠(DataTable dt显示表, string[] str显示表字段s, ref int n小计索引, string str备注, Object obj优惠, ref decimal d外币, ref decimal d人民币, decimal d币转换值, bool b重新计算人民币)
		{
			ArrayList arr外币List = new ArrayList();
			ArrayList arr人民币List = new ArrayList();

			Treat表四乙优惠(obj优惠, ref d外币, arr外币List);
			// When true, RMB is converted once from the final foreign total. Otherwise the
			// discounts are applied to RMB separately, and the RMB value of each step is shown.
			if (b重新计算人民币)
			{
				//只需要对最后的结果进行转换
				d人民币 = GARLETORMath.Round(d外币, d币转换值, 2);
			}
			else
			{
				Treat表四乙优惠(obj优惠, ref d人民币, arr人民币List);
			}


			//这里element[0]是币, element[1]是优惠描述
			//对每个优惠进行显示
			int nIndex4外币 = 0;
			int nIndex4人民币 = 0;
			foreach (Object[] element in arr外币List)
			{
				int n小计Index = n小计索引;
				string strDesc = null;
				// Example with n小计索引 at 3: a single discount gives "(4).对(3)优惠". Two discounts
				// give "(4).对(3)第1次优惠" and then "(5).对(4)第2次优惠".
				if (arr外币List.Count == 1)
					strDesc = String.Format("({0}).对({1})优惠", ++n小计索引, n小计Index);
				else
					strDesc = String.Format("({0}).对({1})第{2}次优惠", ++n小计索引, n小计Index, ++nIndex4外币);
				if (b重新计算人民币)
				{
					InsertOneLineToYJTable4(dt显示表, str显示表字段s, "", strDesc, element[1], "", "", "", element[0], str备注, GARLETORMath.Round(element[0], d币转换值, 2));
				}
				else
				{
					InsertOneLineToYJTable4(dt显示表, str显示表字段s, "", strDesc, element[1], "", "", "", element[0], str备注, ((Object[])arr人民币List[nIndex4人民币])[0]);
				}

				// Both lists come from the same discount text, so they have the same length and
				// are paired by position.
				nIndex4人民币++;
			}
		}

		private void Treat表四乙其它费(string str费用名称, DataTable dt引进费率库, DataTable dt显示表, string[] str显示表字段s, ref int n小计索引, string str备注, string str取费标志, ref decimal d外币, ref decimal d人民币, bool bIs外币, decimal d币转换值, Object n段ID, int n小计索引Delta)
		{
			// Fee-rate rows for this segment and this fee flag. If none match, nothing is inserted
			// and the amounts are unchanged.
			DataRow[] arr费率 = dt引进费率库.Select("段ID=" + n段ID + "And 取费标志='" + str取费标志 + "'");
			if (arr费率.Length > 0)
			{
				string strDesc = String.Format("({0}).{1}", ++n小计索引, str费用名称);
				// The header row is inserted first; its total is filled in after the loop through
				// drSum费用.
				DataRow drSum费用 = InsertOneLineToYJTable4(dt显示表, str显示表字段s, "", strDesc, "", "", "", "", "", str备注);
				decimal dSum费用 = 0;
				int nIndex = 0;
				// The line number the percentages apply to, counted back from the new index by
				// n小计索引Delta and shown in each description.
				int n取费对象Num = n小计索引 - n小计索引Delta;
				decimal d000 = bIs外币 ? d外币 : d人民币;
				foreach (DataRow dr费率 in arr费率)
				{
					decimal dProd费用;
					// A fixed-amount row (立即数标志) adds its rounded 费率 as is. A percentage row
					// applies 费率 to the base d000, for example 2 on a base of 1000 gives 20. Every
					// rate uses the same base, so the fees do not compound.
					if (Convert.ToBoolean(dr费率["立即数标志"]))
					{
						strDesc = String.Format("    [{0}].{1}", ++nIndex, dr费率["费用名称"]);
						dProd费用 = GARLETORMath.Round(Convert.ToDecimal(dr费率["费率"]), bIs外币 ? 3 : 2);
					}
					else
					{
						strDesc = String.Format("    [{0}].{1}(({2})×{3}%)", ++nIndex, dr费率["费用名称"], n取费对象Num, Convert.ToDecimal(dr费率["费率"]).ToString("g0"));
						dProd费用 = GARLETORMath.Round(dr费率["费率"], d000 / 100, bIs外币 ? 3 : 2);
					}
					dSum费用 += dProd费用;
					if (bIs外币)
					{
						InsertOneLineToYJTable4(dt显示表, str显示表字段s, "", strDesc, "", "", "", "", dProd费用, str备注, GARLETORMath.Round(dProd费用, d币转换值, 2));
					}
					else
					{
						InsertOneLineToYJTable4(dt显示表, str显示表字段s, "", strDesc, "", "", "", "", "", str备注, dProd费用);
					}
				}
				// The base plus all fees becomes the new running amount. In foreign mode the RMB
				// amount and the header's RMB total are converted again from the foreign values.
				d000 += dSum费用;
				if (bIs外币)
				{
					d外币 = d000;
					d人民币 = GARLETORMath.Round(d外币, d币转换值, 2); //全部转换回来
					drSum费用["人民币合价"] = Utility.GetDecimalString(GARLETORMath.Round(dSum费用, d币转换值, 2), "F02");//全部转换回来
					drSum费用["外币合价"] = Utility.GetDecimalString(dSum费用, "F03");
				}
				else
				{
					d人民币 = d000;
					drSum费用["人民币合价"] = Utility.GetDecimalString(dSum费用, "F02");
				}
			}
		}



		/// <summary>
		/// 判断优惠,如果没有优惠则返回false
		/// </summary>
		/// <returns></returns>
		private bool Has表四乙优惠(Object obj优惠)
		{
			// Returns true as soon as one non-blank segment is found. DBNull, an empty string or
			// "|" give false.
			bool findreal = false;
			String str = GARLETORConvertToString(obj优惠);
			String[] arr优惠List;
			char[] arry = new char[1];
			arry[0] = '|';


			arr优惠List = str.Split(arry);
			foreach (String str优惠 in arr优惠List)
			{
				string s = str优惠.Trim();
				if(s.Length>0)
				{
					findreal = true;
					break;
				}
			}
			return findreal;
		}
		#endregion
	}

	#endregion

	#endregion

}
