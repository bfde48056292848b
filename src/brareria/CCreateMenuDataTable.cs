/*
 * Builds the list of candidate rows shown for one fee-rate menu item. GetMenuDataTable stores the
 * caller's condition object in a field and then picks a private builder by the item's exact name.
 * Each builder asks FeeBankQuery.QueryItem2 for one fee category from the library whose id the
 * condition holds. Many builders also multiply the "费率值" column by 100 in place. When more than
 * one row comes back, most builders swap the row that fits the condition (project type, team type,
 * distance flag, project class or cable count) into index 0. A builder that throws anywhere
 * returns null instead of raising.
 */
using System;
using System.Data;

//这个类处理每个费率表的菜单内容。
namespace brareria
{
	/// <summary>
	/// 注释：就各个费率条件的菜单。
	/// </summary>
	class CCreateMenuDataTable
	{
		/// <summary>
		/// Returns the rows for the menu item named strName. The result is null when the condition
		/// is null, when the name matches no case, or when the chosen builder caught an exception.
		/// It is an empty array when the query found no rows. Callers that treat index 0 as the
		/// default choice depend on the reordering done by the builders.
		/// </summary>
		public System.Data.DataRow[] GetMenuDataTable( string strName, CGetFeeCondition conditionQuery )
		{
			DataRow[] dtRows = null;
			// This early exit happens before the field is assigned, so m_conditionQuery still
			// holds the condition from the previous successful call.
			if ( conditionQuery == null )
				return dtRows;
			// Every builder reads the condition through this field rather than through a
			// parameter, so it must be assigned before the switch runs.
			m_conditionQuery = conditionQuery;
			string strItemKey = strName;
			// The match is an exact, case-sensitive string comparison with no default branch. An
			// unknown or null name leaves dtRows null. Each label must be spelled exactly as
			// callers pass it.
			switch ( strItemKey )
			{
				case "技工单价":
				{
					dtRows = GetJiGongPriceRows();
					break;
				}
				case "普工单价":
				{
					dtRows = GetPuGongPriceRows();
					break;
				}
				case "成捷制普工单价":
				{
					dtRows = GetCJZPuGongPriceRows();
					break;
				}
				case "劳务费率":
				{
					dtRows = GetLaoWuFLRows();
					break;
				}
				case "辅材费率":
				{
					dtRows = GetFuCaiFLRows();
					break;
				}
				case "技工费差价":
				{
					dtRows = GetJiGongChaJiaPriceRows();
					break;
				}
				case "普工费差价":
				{
					dtRows = GetPuGongChaJiaPriceRows();
					break;
				}
				// This item goes to GetCJZPuGongChaJiaPriceRows, which simply returns whatever
				// GetPuGongChaJiaPriceRows produces.
				case "成建制普工费差价":
				{
					dtRows = GetCJZPuGongChaJiaPriceRows();
					break;
				}
				case "冬雨季增加费率":
				{
					dtRows = GetDongYuJiZengJiaFLRows();
					break;
				}
				case "夜间增加费率":
				{
					dtRows = GetYieJianZengJiaFLRows();
					break;
				}
				case "流动津贴标准":
				{
					dtRows = GetLiuDongJinTiePriceRows();
					break;
				}
				case "特殊地区施工增加费率":
				{
					dtRows = GetaTeShuDiQuZengJiaPriceRows();
					break;
				}
				case "工程干扰费率":
				{
					dtRows = GetGongChengGanRaoFLRows();
					break;
				}
				case "工地器材搬运费率":
				{
					dtRows = GetGongDiQiCaiBanYunFLRows();
					break;
				}
				case "仪表使用费标准":
				{
					dtRows = GetYiBiaoShiYongFeePriceRows();
					break;
				}
				case "技工车辆使用费率":
				{
					dtRows = GetJiGongCheLiangShiYongFLRows();
					break;
				}
				case "普工车辆使用费率":
				{
					dtRows = GetPuGongCheLiangShiYongFLRows();
					break;
				}
				case "成建制普工车辆使用费率":
				{
					dtRows = GetCJZPuGongCheLiangShiYongFLRows();
					break;
				}
				case "技工工具使用费率":
				{
					dtRows = GetJiGongGongJuShiYongFLRows();
					break;
				}
				case "普工工具使用费率":
				{
					dtRows = GetPuGongGongJuShiYongFLRows();
					break;
				}
				case "场地清理费率":
				{
					dtRows = GetChangDiQingLiFLRows();
					break;
				}
				case "技工临时设施费率":
				{
					dtRows = GetJiGongLingShiSheShiFLRows();
					break;
				}
				case "普工临时设施费率":
				{
					dtRows = GetPuGongLingShiSheShiFLRows();
					break;
				}
				case "成建制普工临时设施费率":
				{
					dtRows = GetCJXPuGongLingShiSheShiFLRows();
					break;
				}
				case "技工现场管理费率":
				{
					dtRows = GetJiGongXianChangGuanLiFLRows();
					break;
				}
				case "普工现场管理费率":
				{
					dtRows = GetPuGongXianChangGuanLiFLRows();
					break;
				}
				case "成建制普工现场管理费率":
				{
					dtRows = GetCJXPuGongXianChangGuanLiFLRows();
					break;
				}
				case "施工管理费率":
				{
					dtRows = GetShiGongGuanLiFLRows();
					break;
				}
				case "机械调遣单价":
				{
					dtRows = GetJiXieDiaoQianPriceRows();
					break;
				}
				case "维护单位管理费率":
				{
					dtRows = GetWeiHuDanWeiGuanLiFLRows();
					break;
				}
				case "勘察设计费率":
				{
					dtRows = GetKanCaSheJiFLRows();
					break;
				}
				case "预备费率":
				{
					dtRows = GetYuBeiFLRows();
					break;
				}
			}	// switch 语句结束了。
			// Builders share this single exit point. Whatever a builder returned, including null,
			// reaches the caller unchanged.
			return dtRows;
		}	// GetMenuDataTable 函数结束了。
		
		/// <summary>
		/// Returns every row of the 人工费 query filtered on "技工". The values are left as stored: they
		/// are not scaled and not reordered.
		/// </summary>
		private System.Data.DataRow[] GetJiGongPriceRows()
		{
			try
			{
				// A null table from QueryItem2 makes Select throw a NullReferenceException. The
				// empty catch turns that, like any other failure, into a null return.
				System.Data.DataTable dtTable = brareria.FeeBank.FeeBankQuery.QueryItem2( "人工费", (int)m_conditionQuery.m_nFeeRatioLibID, new string[]{"人工费", "技工", null } );
				DataRow[] dtRows = dtTable.Select();
				return dtRows;
			}
			catch
			{
			}	// 这里什么也不做。
			return null;
		}	// GetJiGongPriceRows 函数结束了。

		private System.Data.DataRow[] GetPuGongPriceRows()
		{
			try
			{
				System.Data.DataTable dtTable = brareria.FeeBank.FeeBankQuery.QueryItem2( "人工费", (int)m_conditionQuery.m_nFeeRatioLibID, new string[]{"人工费", "普工", null } );
				DataRow[] dtRows = dtTable.Select();
				return dtRows;
			}
			catch
			{
			}	// 这里什么也不做。
			return null;
		}	// GetPuGongPriceRows 函数结束了。

		/// <summary>
		/// Issues the same query as GetPuGongPriceRows, so it yields the same rows, unscaled and in
		/// query order.
		/// </summary>
		private System.Data.DataRow[] GetCJZPuGongPriceRows()
		{
			try
			{
				System.Data.DataTable dtTable = brareria.FeeBank.FeeBankQuery.QueryItem2( "人工费", (int)m_conditionQuery.m_nFeeRatioLibID, new string[]{"人工费", "普工", null } );
				DataRow[] dtRows = dtTable.Select();
				return dtRows;
			}
			catch
			{
			}	// 这里什么也不做。
			return null;
		}	// GetCJZPuGongPriceRows 函数结束了。		
      
		/// <summary>
		/// Returns the labour-fee rows scaled by 100. The row whose 条件 equals the project type and
		/// whose 基数 equals the team name comes first.
		/// </summary>
		private System.Data.DataRow[] GetLaoWuFLRows()
		{
			try
			{
				// Maps m_nShiGongDuiWuType as follows: 0 gives "长线局施工队", 1 gives "三产施工队" and 2
				// gives "临时施工队". Any other value keeps this initial string, so it behaves like 0.
				string strFindKey = "长线局施工队";
				if ( m_conditionQuery.m_nShiGongDuiWuType == 0 )
				{
					strFindKey = "长线局施工队";
				}
				else if( m_conditionQuery.m_nShiGongDuiWuType == 1 )
				{
					strFindKey = "三产施工队";
				}
				else if( m_conditionQuery.m_nShiGongDuiWuType == 2 )
				{
					strFindKey = "临时施工队";
				}
				System.Data.DataTable dtTable = brareria.FeeBank.FeeBankQuery.QueryItem2( "劳务费", (int)m_conditionQuery.m_nFeeRatioLibID, new string[]{"劳务费", null, null} );
				DataRow[] dtRows = dtTable.Select();
				for ( int i = 0; i < dtRows.Length; i++ )
				{
					// Overwrites each cell in the row of the table QueryItem2 returned, so a
					// stored 0.035 becomes 3.5. A cell whose text does not parse as a decimal,
					// such as an empty DBNull, throws. The catch then makes the whole method
					// return null. Parsing uses the current culture.
					dtRows[i]["费率值"] = Decimal.Parse( dtRows[i]["费率值"].ToString() ) * 100;
				}	// for 语句结束了。
				// With zero rows or one row there is nothing to reorder, so the array is returned
				// in query order.
				if ( dtRows.Length > 1 )
				{
					for ( int i = 0; i < dtRows.Length; i++ )
					{
						// Both columns must match. String.Equals(object) returns false when the
						// cell is not a string, for example DBNull. If m_strProjType is null, the
						// call throws and the method returns null.
						if ( m_conditionQuery.m_strProjType.Equals( dtRows[i]["条件"] ) && strFindKey.Equals( dtRows[i]["基数"] ) )
						{
							// If the match is already first, stop at once, because swapping index
							// 0 with itself is unnecessary.
							if ( i == 0 )
							{
								break;
							}	// if 语句结束了。
							// Only the first match moves. For rows [A, B, C] with a match at C,
							// the result is [C, B, A]. The displaced row takes the matched row's
							// old slot, so the rest of the order is not preserved.
							DataRow dtTempRow = dtRows[i];
							dtRows[i] = dtRows[0];
							dtRows[0] = dtTempRow;
							break;
						}	// if 语句结束了。
					}	// for 语句结束了。
				}	// if 语句结束了。
				return dtRows;
			}
			catch
			{
			}	// 这里什么也不做。
			return null;
		}	// GetLaoWuFLRows 函数结束了。

		/// <summary>
		/// Returns the auxiliary-material rows scaled by 100. The first row whose 条件 equals the
		/// project type is moved to index 0. There is no second key, unlike GetLaoWuFLRows.
		/// </summary>
		private System.Data.DataRow[] GetFuCaiFLRows()
		{
			try
			{
				System.Data.DataTable dtTable = brareria.FeeBank.FeeBankQuery.QueryItem2( "材料费", (int)m_conditionQuery.m_nFeeRatioLibID, new string[]{"辅助材料费", null, null} );
				DataRow[] dtRows = dtTable.Select();
				for ( int i = 0; i < dtRows.Length; i++ )
				{
					dtRows[i]["费率值"] = Decimal.Parse( dtRows[i]["费率值"].ToString() ) * 100;
				}	// for 语句结束了。
				if ( dtRows.Length > 1 )
				{
					for ( int i = 0; i < dtRows.Length; i++ )
					{
						// If no row matches, the array keeps the query order, and index 0 is
						// whatever QueryItem2 listed first.
						if ( m_conditionQuery.m_strProjType.Equals( dtRows[i]["条件"] ) )
						{
							if ( i == 0 )
							{
								break;
							}	// if 语句结束了。
							DataRow dtTempRow = dtRows[i];
							dtRows[i] = dtRows[0];
							dtRows[0] = dtTempRow;
							break;
						}	// if 语句结束了。
					}	// for 语句结束了。
				}	// if 语句结束了。
				return dtRows;
			}
			catch
			{
			}	// 这里什么也不做。
			return null;
		}	// GetFuCaiFLRows 函数结束了。

		/// <summary>
		/// Returns the skilled-labour price-difference rows without scaling, because these are
		/// prices rather than rates. The row matching the project type comes first.
		/// </summary>
		private System.Data.DataRow[] GetJiGongChaJiaPriceRows()
		{
			try
			{
				System.Data.DataTable dtTable = brareria.FeeBank.FeeBankQuery.QueryItem2( "通信建设工程其他直接费", (int)m_conditionQuery.m_nFeeRatioLibID, new string[]{"人工费差价", null, "技工费差价"} );
				DataRow[] dtRows = dtTable.Select();
				if ( dtRows.Length > 1 )
				{
					for ( int i = 0; i < dtRows.Length; i++ )
					{
						if ( m_conditionQuery.m_strProjType.Equals( dtRows[i]["条件"] ) )
						{
							if ( i == 0 )
							{
								break;
							}	// if 语句结束了。
							DataRow dtTempRow = dtRows[i];
							dtRows[i] = dtRows[0];
							dtRows[0] = dtTempRow;
							break;
						}	// if 语句结束了。
					}	// for 语句结束了。
				}	// if 语句结束了。
				return dtRows;
			}
			catch
			{
			}	// 这里什么也不做。
			return null;
		}	// GetJiGongChaJiaPriceRows 函数结束了。

		/// <summary>
		/// Same as GetJiGongChaJiaPriceRows, except that the third filter entry is "普工费差价".
		/// </summary>
		private System.Data.DataRow[] GetPuGongChaJiaPriceRows()
		{
			try
			{
				System.Data.DataTable dtTable = brareria.FeeBank.FeeBankQuery.QueryItem2( "通信建设工程其他直接费", (int)m_conditionQuery.m_nFeeRatioLibID, new string[]{"人工费差价", null, "普工费差价"} );
				DataRow[] dtRows = dtTable.Select();
				if ( dtRows.Length > 1 )
				{
					for ( int i = 0; i < dtRows.Length; i++ )
					{
						if ( m_conditionQuery.m_strProjType.Equals( dtRows[i]["条件"] ) )
						{
							if ( i == 0 )
							{
								break;
							}	// if 语句结束了。
							DataRow dtTempRow = dtRows[i];
							dtRows[i] = dtRows[0];
							dtRows[0] = dtTempRow;
							break;
						}	// if 语句结束了。
					}	// for 语句结束了。
				}	// if 语句结束了。
				return dtRows;
			}
			catch
			{
			}	// 这里什么也不做。
			return null;
		}	// GetPuGongChaJiaPriceRows 函数结束了。

		/// <summary>
		/// Delegates entirely. That method already catches its own exceptions and returns null on
		/// failure, so this catch is not reached by query or parse errors.
		/// </summary>
		private System.Data.DataRow[] GetCJZPuGongChaJiaPriceRows()
		{
			try
			{
				return GetPuGongChaJiaPriceRows();
			}
			catch
			{
			}	// 这里什么也不做。
			return null;
		}	// GetCJZPuGongChaJiaPriceRows 函数结束了。

		/// <summary>
		/// Returns the 冬雨季施工增加费 rows scaled by 100. The first row whose 条件 equals the project type
		/// is swapped to the front.
		/// </summary>
		private System.Data.DataRow[] GetDongYuJiZengJiaFLRows()
		{
			try
			{
				System.Data.DataTable dtTable = brareria.FeeBank.FeeBankQuery.QueryItem2( "通信建设工程其他直接费", (int)m_conditionQuery.m_nFeeRatioLibID, new string[]{"冬雨季施工增加费", null, null} );
				DataRow[] dtRows = dtTable.Select();
				for ( int i = 0; i < dtRows.Length; i++ )
				{
					dtRows[i]["费率值"] = Decimal.Parse( dtRows[i]["费率值"].ToString() ) * 100;
				}	// for 语句结束了。
				if ( dtRows.Length > 1 )
				{
					for ( int i = 0; i < dtRows.Length; i++ )
					{
						if ( m_conditionQuery.m_strProjType.Equals( dtRows[i]["条件"] ) )
						{
							if ( i == 0 )
							{
								break;
							}	// if 语句结束了。
							DataRow dtTempRow = dtRows[i];
							dtRows[i] = dtRows[0];
							dtRows[0] = dtTempRow;
							break;
						}	// if 语句结束了。
					}	// for 语句结束了。
				}	// if 语句结束了。
				return dtRows;
			}
			catch
			{
			}	// 这里什么也不做。
			return null;
		}	// GetDongYuJiZengJiaFLRows 函数结束了。

		/// <summary>
		/// Same pattern as GetDongYuJiZengJiaFLRows, applied to the 夜间施工增加费 rows.
		/// </summary>
		private System.Data.DataRow[] GetYieJianZengJiaFLRows()
		{
			try
			{
				System.Data.DataTable dtTable = brareria.FeeBank.FeeBankQuery.QueryItem2( "通信建设工程其他直接费", (int)m_conditionQuery.m_nFeeRatioLibID, new string[]{"夜间施工增加费", null, null} );
				DataRow[] dtRows = dtTable.Select();
				for ( int i = 0; i < dtRows.Length; i++ )
				{
					dtRows[i]["费率值"] = Decimal.Parse( dtRows[i]["费率值"].ToString() ) * 100;
				}	// for 语句结束了。
				if ( dtRows.Length > 1 )
				{
					for ( int i = 0; i < dtRows.Length; i++ )
					{
						if ( m_conditionQuery.m_strProjType.Equals( dtRows[i]["条件"] ) )
						{
							if ( i == 0 )
							{
								break;
							}	// if 语句结束了。
							DataRow dtTempRow = dtRows[i];
							dtRows[i] = dtRows[0];
							dtRows[0] = dtTempRow;
							break;
						}	// if 语句结束了。
					}	// for 语句结束了。
				}	// if 语句结束了。
				return dtRows;
			}
			catch
			{
			}	// 这里什么也不做。
			return null;
		}	// GetYieJianZengJiaFLRows 函数结束了。

		/// <summary>
		/// The 流动施工津贴 rows are reordered by project type but not multiplied by 100, so their values
		/// stay as stored.
		/// </summary>
		private System.Data.DataRow[] GetLiuDongJinTiePriceRows()
		{
			try
			{
				System.Data.DataTable dtTable = brareria.FeeBank.FeeBankQuery.QueryItem2( "通信建设工程其他直接费", (int)m_conditionQuery.m_nFeeRatioLibID, new string[]{"流动施工津贴", null, null} );
				DataRow[] dtRows = dtTable.Select();
				if ( dtRows.Length > 1 )
				{
					for ( int i = 0; i < dtRows.Length; i++ )
					{
						if ( m_conditionQuery.m_strProjType.Equals( dtRows[i]["条件"] ) )
						{
							if ( i == 0 )
							{
								break;
							}	// if 语句结束了。
							DataRow dtTempRow = dtRows[i];
							dtRows[i] = dtRows[0];
							dtRows[0] = dtTempRow;
							break;
						}	// if 语句结束了。
					}	// for 语句结束了。
				}	// if 语句结束了。
				return dtRows;
			}
			catch
			{
			}	// 这里什么也不做。
			return null;
		}	// GetLiuDongJinTiePriceRows 函数结束了。

		/// <summary>
		/// Like GetLiuDongJinTiePriceRows, the 特殊地区施工增加费 rows are reordered by project type and
		/// left unscaled.
		/// </summary>
		private System.Data.DataRow[] GetaTeShuDiQuZengJiaPriceRows()
		{
			try
			{
				System.Data.DataTable dtTable = brareria.FeeBank.FeeBankQuery.QueryItem2( "通信建设工程其他直接费", (int)m_conditionQuery.m_nFeeRatioLibID, new string[]{"特殊地区施工增加费", null, null} );
				DataRow[] dtRows = dtTable.Select();
				if ( dtRows.Length > 1 )
				{
					for ( int i = 0; i < dtRows.Length; i++ )
					{
						if ( m_conditionQuery.m_strProjType.Equals( dtRows[i]["条件"] ) )
						{
							if ( i == 0 )
							{
								break;
							}	// if 语句结束了。
							DataRow dtTempRow = dtRows[i];
							dtRows[i] = dtRows[0];
							dtRows[0] = dtTempRow;
							break;
						}	// if 语句结束了。
					}	// for 语句结束了。
				}	// if 语句结束了。
				return dtRows;
			}
			catch
			{
			}	// 这里什么也不做。
			return null;
		}	// GetaTeShuDiQuZengJiaPriceRows 函数结束了。

		/// <summary>
		/// Returns the 工程干扰费 rows scaled by 100, with the first project-type match moved to index
		/// 0.
		/// </summary>
		private System.Data.DataRow[] GetGongChengGanRaoFLRows()
		{
			try
			{
				System.Data.DataTable dtTable = brareria.FeeBank.FeeBankQuery.QueryItem2( "通信建设工程其他直接费", (int)m_conditionQuery.m_nFeeRatioLibID, new string[]{"工程干扰费", null, null} );
				DataRow[] dtRows = dtTable.Select();
				for ( int i = 0; i < dtRows.Length; i++ )
				{
					dtRows[i]["费率值"] = Decimal.Parse( dtRows[i]["费率值"].ToString() ) * 100;
				}	// for 语句结束了。
				if ( dtRows.Length > 1 )
				{
					for ( int i = 0; i < dtRows.Length; i++ )
					{
						if ( m_conditionQuery.m_strProjType.Equals( dtRows[i]["条件"] ) )
						{
							if ( i == 0 )
							{
								break;
							}	// if 语句结束了。
							DataRow dtTempRow = dtRows[i];
							dtRows[i] = dtRows[0];
							dtRows[0] = dtTempRow;
							break;
						}	// if 语句结束了。
					}	// for 语句结束了。
				}	// if 语句结束了。
				return dtRows;
			}
			catch
			{
			}	// 这里什么也不做。
			return null;
		}	// GetGongChengGanRaoFLRows 函数结束了。

		/// <summary>
		/// Returns the 工地器材搬运费 rows scaled by 100, with the first project-type match moved to index
		/// 0.
		/// </summary>
		private System.Data.DataRow[] GetGongDiQiCaiBanYunFLRows()
		{
			try
			{
				System.Data.DataTable dtTable = brareria.FeeBank.FeeBankQuery.QueryItem2( "通信建设工程其他直接费", (int)m_conditionQuery.m_nFeeRatioLibID, new string[]{"工地器材搬运费", null, null} );
				DataRow[] dtRows = dtTable.Select();
				for ( int i = 0; i < dtRows.Length; i++ )
				{
					dtRows[i]["费率值"] = Decimal.Parse( dtRows[i]["费率值"].ToString() ) * 100;
				}	// for 语句结束了。
				if ( dtRows.Length > 1 )
				{
					for ( int i = 0; i < dtRows.Length; i++ )
					{
						if ( m_conditionQuery.m_strProjType.Equals( dtRows[i]["条件"] ) )
						{
							if ( i == 0 )
							{
								break;
							}	// if 语句结束了。
							DataRow dtTempRow = dtRows[i];
							dtRows[i] = dtRows[0];
							dtRows[0] = dtTempRow;
							break;
						}	// if 语句结束了。
					}	// for 语句结束了。
				}	// if 语句结束了。
				return dtRows;
			}
			catch
			{
			}	// 这里什么也不做。
			return null;
		}	// GetGongDiQiCaiBanYunFLRows 函数结束了。

		/// <summary>
		/// Returns the 仪表使用费 rows scaled by 100. The preferred row must match both a billing basis
		/// chosen from the cable count and the project type.
		/// </summary>
		private System.Data.DataRow[] GetYiBiaoShiYongFeePriceRows()
		{
			try
			{
				string strTemp = "计费标准A";
				// The boundary is inclusive. A count of 24 selects "计费标准A" and a count of 25
				// selects "计费标准B".
				if ( m_conditionQuery.m_nCableHeartYarn <= 24 )
				{
					strTemp = "计费标准A";
				}	// if 语句结束了。
				else
				{
					strTemp = "计费标准B";
				}	// else 语句结束了。

				System.Data.DataTable dtTable = brareria.FeeBank.FeeBankQuery.QueryItem2( "通信建设工程其他直接费", (int)m_conditionQuery.m_nFeeRatioLibID, new string[]{"仪表使用费", null, null} );
				DataRow[] dtRows = dtTable.Select();
				for ( int i = 0; i < dtRows.Length; i++ )
				{
					dtRows[i]["费率值"] = Decimal.Parse( dtRows[i]["费率值"].ToString() ) * 100;
				}	// for 语句结束了。
				if ( dtRows.Length > 1 )
				{
					for ( int i = 0; i < dtRows.Length; i++ )
					{
						// Both conditions must hold on the same row. A row with the right basis
						// but a different 条件 is never moved to the front.
						if ( strTemp.Equals( dtRows[i]["基数"] ) && m_conditionQuery.m_strProjType.Equals( dtRows[i]["条件"] ) )
						{
							if ( i == 0 )
							{
								break;
							}	// if 语句结束了。
							DataRow dtTempRow = dtRows[i];
							dtRows[i] = dtRows[0];
							dtRows[0] = dtTempRow;
							break;
						}	// if 语句结束了。
					}	// for 语句结束了。
				}	// if 语句结束了。
				return dtRows;
			}
			catch
			{
			}	// 这里什么也不做。
			return null;
		}	// GetYiBiaoShiYongFeePriceRows 函数结束了。

		/// <summary>
		/// The three 工程车辆使用费 builders differ only in the third filter entry. Each scales its rows
		/// by 100 and moves the first project-type match to the front.
		/// </summary>
		private System.Data.DataRow[] GetJiGongCheLiangShiYongFLRows()
		{
			try
			{
				System.Data.DataTable dtTable = brareria.FeeBank.FeeBankQuery.QueryItem2( "通信建设工程其他直接费", (int)m_conditionQuery.m_nFeeRatioLibID, new string[]{"工程车辆使用费", null, "技工费率"} );
				DataRow[] dtRows = dtTable.Select();
				for ( int i = 0; i < dtRows.Length; i++ )
				{
					dtRows[i]["费率值"] = Decimal.Parse( dtRows[i]["费率值"].ToString() ) * 100;
				}	// for 语句结束了。
				if ( dtRows.Length > 1 )
				{
					for ( int i = 0; i < dtRows.Length; i++ )
					{
						if ( m_conditionQuery.m_strProjType.Equals( dtRows[i]["条件"] ) )
						{
							if ( i == 0 )
							{
								break;
							}	// if 语句结束了。
							DataRow dtTempRow = dtRows[i];
							dtRows[i] = dtRows[0];
							dtRows[0] = dtTempRow;
							break;
						}	// if 语句结束了。
					}	// for 语句结束了。
				}	// if 语句结束了。
				return dtRows;
			}
			catch
			{
			}	// 这里什么也不做。
			return null;
		}	// GetJiGongCheLiangShiYongFLRows 函数结束了。

		private System.Data.DataRow[] GetPuGongCheLiangShiYongFLRows()
		{
			try
			{
				System.Data.DataTable dtTable = brareria.FeeBank.FeeBankQuery.QueryItem2( "通信建设工程其他直接费", (int)m_conditionQuery.m_nFeeRatioLibID, new string[]{"工程车辆使用费", null, "普工费率"} );
				DataRow[] dtRows = dtTable.Select();
				for ( int i = 0; i < dtRows.Length; i++ )
				{
					dtRows[i]["费率值"] = Decimal.Parse( dtRows[i]["费率值"].ToString() ) * 100;
				}	// for 语句结束了。
				if ( dtRows.Length > 1 )
				{
					for ( int i = 0; i < dtRows.Length; i++ )
					{
						if ( m_conditionQuery.m_strProjType.Equals( dtRows[i]["条件"] ) )
						{
							if ( i == 0 )
							{
								break;
							}	// if 语句结束了。
							DataRow dtTempRow = dtRows[i];
							dtRows[i] = dtRows[0];
							dtRows[0] = dtTempRow;
							break;
						}	// if 语句结束了。
					}	// for 语句结束了。
				}	// if 语句结束了。
				return dtRows;
			}
			catch
			{
			}	// 这里什么也不做。
			return null;
		}	// GetPuGongCheLiangShiYongFLRows 函数结束了。

		/// <summary>
		/// This builder uses "成建制普工费" as the third filter entry. Each scales its rows by 100 and
		/// moves the first project-type match to the front.
		/// </summary>
		private System.Data.DataRow[] GetCJZPuGongCheLiangShiYongFLRows()
		{
			try
			{
				System.Data.DataTable dtTable = brareria.FeeBank.FeeBankQuery.QueryItem2( "通信建设工程其他直接费", (int)m_conditionQuery.m_nFeeRatioLibID, new string[]{"工程车辆使用费", null, "成建制普工费"} );
				DataRow[] dtRows = dtTable.Select();
				for ( int i = 0; i < dtRows.Length; i++ )
				{
					dtRows[i]["费率值"] = Decimal.Parse( dtRows[i]["费率值"].ToString() ) * 100;
				}	// for 语句结束了。
				if ( dtRows.Length > 1 )
				{
					for ( int i = 0; i < dtRows.Length; i++ )
					{
						if ( m_conditionQuery.m_strProjType.Equals( dtRows[i]["条件"] ) )
						{
							if ( i == 0 )
							{
								break;
							}	// if 语句结束了。
							DataRow dtTempRow = dtRows[i];
							dtRows[i] = dtRows[0];
							dtRows[0] = dtTempRow;
							break;
						}	// if 语句结束了。
					}	// for 语句结束了。
				}	// if 语句结束了。
				return dtRows;
			}
			catch
			{
			}	// 这里什么也不做。
			return null;
		}	// GetCJZPuGongCheLiangShiYongFLRows 函数结束了。

		/// <summary>
		/// The two 生产工具用具使用费 builders differ only in the third filter entry, "技工费率" or "普工费率". They
		/// share the same scale-then-reorder steps.
		/// </summary>
		private System.Data.DataRow[] GetJiGongGongJuShiYongFLRows()
		{
			try
			{
				System.Data.DataTable dtTable = brareria.FeeBank.FeeBankQuery.QueryItem2( "通信建设工程其他直接费", (int)m_conditionQuery.m_nFeeRatioLibID, new string[]{"生产工具用具使用费", null, "技工费率"} );
				DataRow[] dtRows = dtTable.Select();
				for ( int i = 0; i < dtRows.Length; i++ )
				{
					dtRows[i]["费率值"] = Decimal.Parse( dtRows[i]["费率值"].ToString() ) * 100;
				}	// for 语句结束了。
				if ( dtRows.Length > 1 )
				{
					for ( int i = 0; i < dtRows.Length; i++ )
					{
						if ( m_conditionQuery.m_strProjType.Equals( dtRows[i]["条件"] ) )
						{
							if ( i == 0 )
							{
								break;
							}	// if 语句结束了。
							DataRow dtTempRow = dtRows[i];
							dtRows[i] = dtRows[0];
							dtRows[0] = dtTempRow;
							break;
						}	// if 语句结束了。
					}	// for 语句结束了。
				}	// if 语句结束了。
				return dtRows;
			}
			catch
			{
			}	// 这里什么也不做。
			return null;
		}	// GetJiGongGongJuShiYongFLRows 函数结束了。

		private System.Data.DataRow[] GetPuGongGongJuShiYongFLRows()
		{
			try
			{
				System.Data.DataTable dtTable = brareria.FeeBank.FeeBankQuery.QueryItem2( "通信建设工程其他直接费", (int)m_conditionQuery.m_nFeeRatioLibID, new string[]{"生产工具用具使用费", null, "普工费率"} );
				DataRow[] dtRows = dtTable.Select();
				for ( int i = 0; i < dtRows.Length; i++ )
				{
					dtRows[i]["费率值"] = Decimal.Parse( dtRows[i]["费率值"].ToString() ) * 100;
				}	// for 语句结束了。
				if ( dtRows.Length > 1 )
				{
					for ( int i = 0; i < dtRows.Length; i++ )
					{
						if ( m_conditionQuery.m_strProjType.Equals( dtRows[i]["条件"] ) )
						{
							if ( i == 0 )
							{
								break;
							}	// if 语句结束了。
							DataRow dtTempRow = dtRows[i];
							dtRows[i] = dtRows[0];
							dtRows[0] = dtTempRow;
							break;
						}	// if 语句结束了。
					}	// for 语句结束了。
				}	// if 语句结束了。
				return dtRows;
			}
			catch
			{
			}	// 这里什么也不做。
			return null;
		}	// GetPuGongGongJuShiYongFLRows 函数结束了。

		/// <summary>
		/// Returns the 工程点交及工地清理费 rows scaled by 100, with the first project-type match placed
		/// first.
		/// </summary>
		private System.Data.DataRow[] GetChangDiQingLiFLRows()
		{
			try
			{
				System.Data.DataTable dtTable = brareria.FeeBank.FeeBankQuery.QueryItem2( "通信建设工程其他直接费", (int)m_conditionQuery.m_nFeeRatioLibID, new string[]{"工程点交及工地清理费", null, null} );
				DataRow[] dtRows = dtTable.Select();
				for ( int i = 0; i < dtRows.Length; i++ )
				{
					dtRows[i]["费率值"] = Decimal.Parse( dtRows[i]["费率值"].ToString() ) * 100;
				}	// for 语句结束了。
				if ( dtRows.Length > 1 )
				{
					for ( int i = 0; i < dtRows.Length; i++ )
					{
						if ( m_conditionQuery.m_strProjType.Equals( dtRows[i]["条件"] ) )
						{
							if ( i == 0 )
							{
								break;
							}	// if 语句结束了。
							DataRow dtTempRow = dtRows[i];
							dtRows[i] = dtRows[0];
							dtRows[0] = dtTempRow;
							break;
						}	// if 语句结束了。
					}	// for 语句结束了。
				}	// if 语句结束了。
				return dtRows;
			}
			catch
			{
			}	// 这里什么也不做。
			return null;
		}	// GetChangDiQingLiFLRows 函数结束了。

		/// <summary>
		/// Returns the 临时设施费 rows whose 基数 ends in "技工", scaled by 100. The row for the project's
		/// distance band comes first.
		/// </summary>
		private System.Data.DataRow[] GetJiGongLingShiSheShiFLRows()
		{
			try
			{
				string strTemp = "26km以内技工";
				// When the flag is true, "26km以远技工" is preferred. Otherwise "26km以内技工" is
				// preferred.
				if ( m_conditionQuery.m_bProjDistThen26 == true )
				{
					strTemp = "26km以远技工";
				}	// if 语句结束了。
				else
				{
					strTemp = "26km以内技工";
				}	// else 语句结束了。

				System.Data.DataTable dtTable = brareria.FeeBank.FeeBankQuery.QueryItem2( "通信建设工程其他直接费", (int)m_conditionQuery.m_nFeeRatioLibID, new string[]{"临时设施费", null, null} );
				// The DataTable filter LIKE '%技工' keeps only rows whose 基数 ends with "技工". Only
				// those rows are scaled and returned.
				DataRow[] dtRows = dtTable.Select( " 基数 Like '%技工'" );
				for ( int i = 0; i < dtRows.Length; i++ )
				{
					dtRows[i]["费率值"] = Decimal.Parse( dtRows[i]["费率值"].ToString() ) * 100;
				}	// for 语句结束了。
				if ( dtRows.Length > 1 )
				{
					for ( int i = 0; i < dtRows.Length; i++ )
					{
						// Unlike most builders, the match here is on 基数 alone, and the project
						// type is not consulted.
						if ( strTemp.Equals( dtRows[i]["基数"] ) )
						{
							if ( i == 0 )
							{
								break;
							}	// if 语句结束了。
							DataRow dtTempRow = dtRows[i];
							dtRows[i] = dtRows[0];
							dtRows[0] = dtTempRow;
							break;
						}	// if 语句结束了。
					}	// for 语句结束了。
				}	// if 语句结束了。
				return dtRows;
			}
			catch
			{
			}	// 这里什么也不做。
			return null;
		}	// GetJiGongLingShiSheShiFLRows 函数结束了。

		/// <summary>
		/// Returns the 临时设施费 rows for ordinary labour, scaled by 100. The row for the distance band
		/// comes first.
		/// </summary>
		private System.Data.DataRow[] GetPuGongLingShiSheShiFLRows()
		{
			try
			{
				string strTemp = "26km以内普工";
				if ( m_conditionQuery.m_bProjDistThen26 == true )
				{
					strTemp = "26km以远普工";
				}	// if 语句结束了。
				else
				{
					strTemp = "26km以内普工";
				}	// else 语句结束了。

				System.Data.DataTable dtTable = brareria.FeeBank.FeeBankQuery.QueryItem2( "通信建设工程其他直接费", (int)m_conditionQuery.m_nFeeRatioLibID, new string[]{"临时设施费", null, null} );
				// A plain '%普工' pattern would also match bases ending in "成建制普工". The Not clause
				// excludes them, so those rows appear only in GetCJXPuGongLingShiSheShiFLRows.
				DataRow[] dtRows = dtTable.Select( " (Not (基数 Like '%成建制普工')) and 基数 Like '%普工'" );
				for ( int i = 0; i < dtRows.Length; i++ )
				{
					dtRows[i]["费率值"] = Decimal.Parse( dtRows[i]["费率值"].ToString() ) * 100;
				}	// for 语句结束了。
				if ( dtRows.Length > 1 )
				{
					for ( int i = 0; i < dtRows.Length; i++ )
					{
						if ( strTemp.Equals( dtRows[i]["基数"] ) )
						{
							if ( i == 0 )
							{
								break;
							}	// if 语句结束了。
							DataRow dtTempRow = dtRows[i];
							dtRows[i] = dtRows[0];
							dtRows[0] = dtTempRow;
							break;
						}	// if 语句结束了。
					}	// for 语句结束了。
				}	// if 语句结束了。
				return dtRows;
			}
			catch
			{
			}	// 这里什么也不做。
			return null;
		}	// GetPuGongLingShiSheShiFLRows 函数结束了。		
		
		/// <summary>
		/// Returns only the 临时设施费 rows whose 基数 ends in "成建制普工", scaled by 100. The row for the
		/// distance band comes first.
		/// </summary>
		private System.Data.DataRow[] GetCJXPuGongLingShiSheShiFLRows()
		{
			try
			{
				string strTemp = "26km以内成建制普工";
				if ( m_conditionQuery.m_bProjDistThen26 == true )
				{
					strTemp = "26km以远成建制普工";
				}	// if 语句结束了。
				else
				{
					strTemp = "26km以内成建制普工";
				}	// else 语句结束了。

				System.Data.DataTable dtTable = brareria.FeeBank.FeeBankQuery.QueryItem2( "通信建设工程其他直接费", (int)m_conditionQuery.m_nFeeRatioLibID, new string[]{"临时设施费", null, null} );
				DataRow[] dtRows = dtTable.Select( "基数 Like '%成建制普工'" );
				for ( int i = 0; i < dtRows.Length; i++ )
				{
					dtRows[i]["费率值"] = Decimal.Parse( dtRows[i]["费率值"].ToString() ) * 100;
				}	// for 语句结束了。
				if ( dtRows.Length > 1 )
				{
					for ( int i = 0; i < dtRows.Length; i++ )
					{
						// If neither distance string is present among the filtered rows, the array
						// stays in query order.
						if ( strTemp.Equals( dtRows[i]["基数"] ) )
						{
							if ( i == 0 )
							{
								break;
							}	// if 语句结束了。
							DataRow dtTempRow = dtRows[i];
							dtRows[i] = dtRows[0];
							dtRows[0] = dtTempRow;
							break;
						}	// if 语句结束了。
					}	// for 语句结束了。
				}	// if 语句结束了。
				return dtRows;
			}
			catch
			{
			}	// 这里什么也不做。
			return null;
		}	// GetCJXPuGongLingShiSheShiFLRows 函数结束了。		
		
		/// <summary>
		/// Returns the 现场管理费 rows whose 基数 ends in "技工", scaled by 100. The row for the project
		/// class comes first.
		/// </summary>
		private System.Data.DataRow[] GetJiGongXianChangGuanLiFLRows()
		{
			try
			{
				string strTemp = "";
				// Maps m_nProjectClass 0 to 3 onto the four class prefixes. For example, 2 gives
				// "三类工程技工".
				switch ( m_conditionQuery.m_nProjectClass )
				{
					case 0:
					{
						strTemp = "一类工程技工";
						break;
					}	// case 0
					case 1:
					{
						strTemp = "二类工程技工";
						break;
					}	// case 1
					case 2:
					{
						strTemp = "三类工程技工";
						break;
					}	// case 2
					case 3:
					{
						strTemp = "四类工程技工";
						break;
					}	// case 3
					// Any class outside 0 to 3, including negative values, falls back to the
					// class-0 string.
					default:
					{
						strTemp = "一类工程技工";
						break;
					}	// default
				}	// switch 语句结束了。
	
				System.Data.DataTable dtTable = brareria.FeeBank.FeeBankQuery.QueryItem2( "通信建设工程其他直接费", (int)m_conditionQuery.m_nFeeRatioLibID, new string[]{"现场管理费", null, null} );
				// The same suffix filter as in the temporary-facility builder limits both scaling
				// and reordering to skilled-labour rows.
				DataRow[] dtRows = dtTable.Select( " 基数 Like '%技工'" );
				for ( int i = 0; i < dtRows.Length; i++ )
				{
					dtRows[i]["费率值"] = Decimal.Parse( dtRows[i]["费率值"].ToString() ) * 100;
				}	// for 语句结束了。
				if ( dtRows.Length > 1 )
				{
					for ( int i = 0; i < dtRows.Length; i++ )
					{
						if ( strTemp.Equals( dtRows[i]["基数"] ) )
						{
							if ( i == 0 )
							{
								break;
							}	// if 语句结束了。
							DataRow dtTempRow = dtRows[i];
							dtRows[i] = dtRows[0];
							dtRows[0] = dtTempRow;
							break;
						}	// if 语句结束了。
					}	// for 语句结束了。
				}	// if 语句结束了。
				return dtRows;
			}
			catch
			{
			}	// 这里什么也不做。
			return null;
		}	// GetJiGongXianChangGuanLiFLRows 函数结束了。

		/// <summary>
		/// Same as GetJiGongXianChangGuanLiFLRows, but for the ordinary-labour bases. Out-of-range
		/// classes fall back to "一类工程普工".
		/// </summary>
		private System.Data.DataRow[] GetPuGongXianChangGuanLiFLRows()
		{
			try
			{
				string strTemp = "";
				switch ( m_conditionQuery.m_nProjectClass )
				{
					case 0:
					{
						strTemp = "一类工程普工";
						break;
					}	// case 0
					case 1:
					{
						strTemp = "二类工程普工";
						break;
					}	// case 1
					case 2:
					{
						strTemp = "三类工程普工";
						break;
					}	// case 2
					case 3:
					{
						strTemp = "四类工程普工";
						break;
					}	// case 3
					default:
					{
						strTemp = "一类工程普工";
						break;
					}	// default
				}	// switch 语句结束了。
	
				System.Data.DataTable dtTable = brareria.FeeBank.FeeBankQuery.QueryItem2( "通信建设工程其他直接费", (int)m_conditionQuery.m_nFeeRatioLibID, new string[]{"现场管理费", null, null} );
				// The Not clause keeps "成建制普工" rows out of this list, even though they also end
				// with "普工".
				DataRow[] dtRows = dtTable.Select( " (Not (基数 Like '%成建制普工')) and 基数 Like '%普工'" );
				for ( int i = 0; i < dtRows.Length; i++ )
				{
					dtRows[i]["费率值"] = Decimal.Parse( dtRows[i]["费率值"].ToString() ) * 100;
				}	// for 语句结束了。
				if ( dtRows.Length > 1 )
				{
					for ( int i = 0; i < dtRows.Length; i++ )
					{
						if ( strTemp.Equals( dtRows[i]["基数"] ) )
						{
							if ( i == 0 )
							{
								break;
							}	// if 语句结束了。
							DataRow dtTempRow = dtRows[i];
							dtRows[i] = dtRows[0];
							dtRows[0] = dtTempRow;
							break;
						}	// if 语句结束了。
					}	// for 语句结束了。
				}	// if 语句结束了。
				return dtRows;
			}
			catch
			{
			}	// 这里什么也不做。
			return null;
		}	// GetPuGongXianChangGuanLiFLRows 函数结束了。		

		/// <summary>
		/// Same as GetJiGongXianChangGuanLiFLRows, but restricted to bases ending in "成建制普工".
		/// Out-of-range classes fall back to "一类工程成建制普工".
		/// </summary>
		private System.Data.DataRow[] GetCJXPuGongXianChangGuanLiFLRows()
		{
			try
			{
				string strTemp = "";
				switch ( m_conditionQuery.m_nProjectClass )
				{
					case 0:
					{
						strTemp = "一类工程成建制普工";
						break;
					}	// case 0
					case 1:
					{
						strTemp = "二类工程成建制普工";
						break;
					}	// case 1
					case 2:
					{
						strTemp = "三类工程成建制普工";
						break;
					}	// case 2
					case 3:
					{
						strTemp = "四类工程成建制普工";
						break;
					}	// case 3
					default:
					{
						strTemp = "一类工程成建制普工";
						break;
					}	// default
				}	// switch 语句结束了。
	
				System.Data.DataTable dtTable = brareria.FeeBank.FeeBankQuery.QueryItem2( "通信建设工程其他直接费", (int)m_conditionQuery.m_nFeeRatioLibID, new string[]{"现场管理费", null, null} );
				DataRow[] dtRows = dtTable.Select( "基数 Like '%成建制普工'" );
				for ( int i = 0; i < dtRows.Length; i++ )
				{
					dtRows[i]["费率值"] = Decimal.Parse( dtRows[i]["费率值"].ToString() ) * 100;
				}	// for 语句结束了。
				if ( dtRows.Length > 1 )
				{
					for ( int i = 0; i < dtRows.Length; i++ )
					{
						if ( strTemp.Equals( dtRows[i]["基数"] ) )
						{
							if ( i == 0 )
							{
								break;
							}	// if 语句结束了。
							DataRow dtTempRow = dtRows[i];
							dtRows[i] = dtRows[0];
							dtRows[0] = dtTempRow;
							break;
						}	// if 语句结束了。
					}	// for 语句结束了。
				}	// if 语句结束了。
				return dtRows;
			}
			catch
			{
			}	// 这里什么也不做。
			return null;
		}	// GetCJXPuGongXianChangGuanLiFLRows 函数结束了。		
		
		/// <summary>
		/// Returns every 施工管理费 row scaled by 100. The row whose 名称 equals the team name chosen from
		/// m_nShiGongDuiWuType comes first.
		/// </summary>
		private System.Data.DataRow[] GetShiGongGuanLiFLRows()
		{
			try
			{
				// The mapping is the same as in GetLaoWuFLRows: 0, 1 and 2 select the three team
				// names. Any other value keeps "长线局施工队".
				string strTemp = "长线局施工队";
				if ( m_conditionQuery.m_nShiGongDuiWuType == 0 )
				{
					strTemp = "长线局施工队";
				}
				else if( m_conditionQuery.m_nShiGongDuiWuType == 1 )
				{
					strTemp = "三产施工队";
				}
				else if( m_conditionQuery.m_nShiGongDuiWuType == 2 )
				{
					strTemp = "临时施工队";
				}
				// The filter array is three null entries, so nothing beyond the category and
				// library id is passed.
				System.Data.DataTable dtTable = brareria.FeeBank.FeeBankQuery.QueryItem2( "施工管理费", (int)m_conditionQuery.m_nFeeRatioLibID, new string[3] );
				DataRow[] dtRows = dtTable.Select();
				for ( int i = 0; i < dtRows.Length; i++ )
				{
					dtRows[i]["费率值"] = Decimal.Parse( dtRows[i]["费率值"].ToString() ) * 100;
				}	// for 语句结束了。
				if ( dtRows.Length > 1 )
				{
					for ( int i = 0; i < dtRows.Length; i++ )
					{
						// This compares the 名称 column, not 条件 or 基数 as the other builders do.
						if ( strTemp.Equals( dtRows[i]["名称"] ) )
						{
							if ( i == 0 )
							{
								break;
							}	// if 语句结束了。
							DataRow dtTempRow = dtRows[i];
							dtRows[i] = dtRows[0];
							dtRows[0] = dtTempRow;
							break;
						}	// if 语句结束了。
					}	// for 语句结束了。
				}	// if 语句结束了。
				return dtRows;
			}
			catch
			{
			}	// 这里什么也不做。
			return null;
		}	// GetShiGongGuanLiFLRows 函数结束了。		
		
		/// <summary>
		/// Returns the 大型施工机械调遣费 rows as stored, with no scaling and no reordering.
		/// </summary>
		private System.Data.DataRow[] GetJiXieDiaoQianPriceRows()
		{
			try
			{
				System.Data.DataTable dtTable = brareria.FeeBank.FeeBankQuery.QueryItem2( "工程建设其他费", (int)m_conditionQuery.m_nFeeRatioLibID, new string[]{"大型施工机械调遣费", null, null} );
				DataRow[] dtRows = dtTable.Select();
				return dtRows;
			}
			catch
			{
			}	// 这里什么也不做。
			return null;
		}	// GetJiXieDiaoQianPriceRows 函数结束了。

		/// <summary>
		/// Returns the 维护单位管理费 rows scaled by 100, with the first row whose 条件 equals the project
		/// type placed first.
		/// </summary>
		private System.Data.DataRow[] GetWeiHuDanWeiGuanLiFLRows()
		{
			try
			{
				System.Data.DataTable dtTable = brareria.FeeBank.FeeBankQuery.QueryItem2( "其他工程费", (int)m_conditionQuery.m_nFeeRatioLibID, new string[]{"维护单位管理费", null, null} );
				DataRow[] dtRows = dtTable.Select();
				for ( int i = 0; i < dtRows.Length; i++ )
				{
					dtRows[i]["费率值"] = Decimal.Parse( dtRows[i]["费率值"].ToString() ) * 100;
				}	// for 语句结束了。
				if ( dtRows.Length > 1 )
				{
					for ( int i = 0; i < dtRows.Length; i++ )
					{
						if ( m_conditionQuery.m_strProjType.Equals( dtRows[i]["条件"] ) )
						{
							if ( i == 0 )
							{
								break;
							}	// if 语句结束了。
							DataRow dtTempRow = dtRows[i];
							dtRows[i] = dtRows[0];
							dtRows[0] = dtTempRow;
							break;
						}	// if 语句结束了。
					}	// for 语句结束了。
				}	// if 语句结束了。
				return dtRows;
			}
			catch
			{
			}	// 这里什么也不做。
			return null;
		}	// GetWeiHuDanWeiGuanLiFLRows 函数结束了。

		/// <summary>
		/// The 勘察设计费 rows are scaled by 100 but not reordered, so index 0 is whatever QueryItem2
		/// returned first.
		/// </summary>
		private System.Data.DataRow[] GetKanCaSheJiFLRows()
		{
			try
			{
				System.Data.DataTable dtTable = brareria.FeeBank.FeeBankQuery.QueryItem2( "其他工程费", (int)m_conditionQuery.m_nFeeRatioLibID, new string[]{"勘察设计费", null, null} );
				DataRow[] dtRows = dtTable.Select();
				for ( int i = 0; i < dtRows.Length; i++ )
				{
					dtRows[i]["费率值"] = Decimal.Parse( dtRows[i]["费率值"].ToString() ) * 100;
				}	// for 语句结束了。
				return dtRows;
			}
			catch
			{
			}	// 这里什么也不做。
			return null;
		}	// GetKanCaSheJiFLRows 函数结束了。

		/// <summary>
		/// Returns the 预备费 rows queried with "08" as the first filter entry. They are scaled by 100
		/// and left in query order.
		/// </summary>
		private System.Data.DataRow[] GetYuBeiFLRows()
		{
			try
			{
				System.Data.DataTable dtTable = brareria.FeeBank.FeeBankQuery.QueryItem2( "预备费", (int)m_conditionQuery.m_nFeeRatioLibID, new string[]{"08", null, null} );
				DataRow[] dtRows = dtTable.Select();
				for ( int i = 0; i < dtRows.Length; i++ )
				{
					dtRows[i]["费率值"] = Decimal.Parse( dtRows[i]["费率值"].ToString() ) * 100;
				}	// for 语句结束了。
				return dtRows;
			}
			catch
			{
			}	// 这里什么也不做。
			return null;
		}	// GetYuBeiFLRows 函数结束了。

		/// <summary>
		/// Holds the condition passed to the last GetMenuDataTable call with a non-null condition.
		/// Every builder reads the library id and the selection keys from it, so builders cannot
		/// run before that call has assigned it.
		/// </summary>
		private CGetFeeCondition m_conditionQuery = null;
	}	// CCreateMenuDataTable 类结束了。
}	// brareria 命名空间结束了。
