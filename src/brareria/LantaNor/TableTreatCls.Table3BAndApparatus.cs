/*
 * Rebuilds the machinery (表三乙) and instrument display tables for the current 单项工程
 * (m_nCurrentSPID), and supplies row builders for other display tables. UpdateTable3BAndApparatus
 * runs one query template for both tables, clears the old display rows, adds numbered rows with
 * derived amounts and closing total rows, then writes them back. The work joins the shared m_trans
 * when it is set; otherwise it opens, commits or rolls back its own transaction. The final total
 * goes into GlobalVariant.g_variantList, where later calculations can read it.
 */
using System;
using System.Text;
using System.Data.OleDb;
using LANBERIO;
using System.Collections;
using NorvaNia;
using System.Data;

namespace brareria.LantaNor
{
	public partial class TableTreatCls
	{
		/// <summary>
		/// Turns a list of ints into a range string by folding runs of consecutive values. Example:
		/// [1,2,3,5] gives "包括项(1", then 2 and 3 continue the run, 5 breaks it and adds "-3,5", so
		/// the result is "包括项(1-3,5)". An empty list gives "包括项()".
		/// </summary>
		string GenerateListString(ArrayList alist)
		{
			int nLastNum = 0;
			string retu_str = "包括项(";
			bool b连续 = false;
			foreach (int v in alist) 
			{
				if (nLastNum == 0) 
				{
					retu_str += v;
					nLastNum = v;
					continue;
				}
				if (nLastNum + 1 == v) 
				{
					b连续 = true;
				}
				else 
				{
					// A run is only written when it ends, as "-last" followed by the new value.
					if (b连续) 
					{
						retu_str += "-" + nLastNum + "," + v;
					}
					else 
					{
						retu_str += "," + v;
					}
					b连续 = false;
				}
				nLastNum = v;
			}
			// Closes a run that lasts to the end of the list.
			if (b连续) 
			{
				retu_str += "-" + nLastNum;
			}
			retu_str += ")";
			return retu_str;
		}



		#region 设备及安装表给ObjTable单项设备表和设备表（补充表中ObjTable需要的操作），返回按照sort排序的

		// nSPID 单项工程ID  strIndex 排序索引.
		private DataRow InsertIntoDisplayTable3A
		(
		DataTable dtDis,
		int nSPID,
		string strIndex,
		object obj1,
		object obj2,
		object obj3,
		object obj4,
		object obj5,
		object obj6,
		object obj7,
		object obj8
		)
		{
			// Builds one row from positional values; 空行 is always 0 for rows made here. The row is
			// added and also returned, so the caller can still change it.
			DataRow row = dtDis.NewRow();
			row["单项工程ID"] = nSPID;
			row["序号"] = strIndex;
			row["定额编号"] = obj1;
			row["项目名称"] = obj2;
			row["单位"] = obj3;
			row["数量"] = obj4;
			row["定额技工工日"] = obj5;
			row["定额普工工日"] = obj6;
			row["概预算技工工日"] = obj7;
			row["概预算普工工日"] = obj8;
			row["空行"] = 0;
			dtDis.Rows.Add(row);
			return row;
		}

		#endregion
		#region 设备及安装表扩大机械 仪器仪表 表三甲 表三乙 OK
		private bool UpdateTableApparatus()
		{
			// false selects the instrument variant of the shared routine.
			return UpdateTable3BAndApparatus(false);
		}

		private void AddDataToTab3BAndApparatus
		(
		DataTable dtDis,
		object nSPID,
		object strIndex,
		object obj1,
		object obj2,
		object obj3,
		object obj4,
		object obj5,
		object obj6,
		object obj7,
		object obj8,
		object obj9,
		object obj10,
		bool b机械
		)
		{
			// Maps the positional arguments onto the display columns in order.
			DataRow row = dtDis.NewRow();
			row["单项工程ID"] = nSPID;
			row["序号"] = strIndex;
			row["定额编号"] = obj1;
			row["项目名称"] = obj2;
			row["机械名称"] = obj3;
			row["单位"] = obj4;
			row["数量"] = obj5;
			row["定额数量"] = obj6;
			row["定额单价"] = obj7;
			row["概预算数量"] = obj8;
			row["概预算合价"] = obj9;
			row["备注"] = obj10;
			row["空行"] = 0;
			dtDis.Rows.Add(row);
		}

		private bool UpdateTable3B()
		{
			// true selects the machinery (表三乙) variant.
			return UpdateTable3BAndApparatus(true);
		}
		private bool UpdateTable3BAndApparatus(bool b机械)
		{
			// The same SQL template serves both tables.
			string sqlSource = string.Format(Tool.GetString(16), m_nCurrentSPID);
			bool bAddGuiGe = b机械 && Utility.表三乙机械名称输出时包含规格型号;
			// Adds the 规格型号 column by text replacement, so the template must contain "[备注] From"
			// exactly.
			if (bAddGuiGe) sqlSource = sqlSource.Replace("[备注] From", "[备注],[规格型号] From");
			string strType = "";
			if (!b机械)
			{
				// Every "机械" in the SQL becomes "仪器仪表", so the template is pointed at the
				// instrument tables and columns.
				sqlSource = sqlSource.Replace("机械", "仪器仪表");
				strType = "仪器仪表显示表";
			}
			else strType = "表三乙显示表";
			OleDbDataAdapter dataAdapter = Tool.GetProjectDataAdapter(sqlSource);
			DataTable srcTable = new DataTable("TABLE3B");
			OleDbTransaction tran = m_trans;
			try
			{
				#region 导程序准备显示表
				// A transaction opened here is owned here; a caller's m_trans is only joined.
				if (m_trans == null) tran = Tool.ConnectionProject.BeginTransaction();
				dataAdapter.SelectCommand.Transaction = tran;
				dataAdapter.Fill(srcTable);
				if (bAddGuiGe)
				{
					foreach (DataRow row1 in srcTable.Rows)
					{
						object name1 = row1["规格型号"];
						if (name1 == null || name1 == DBNull.Value) continue;
						string strName = name1.ToString().Trim();
						if (strName.Length == 0) continue;
						// Example: 机械名称 "挖掘机" with 规格型号 "1m3" becomes "挖掘机(1m3)". Blank or null
						// specs leave the name as it is.
						row1["机械名称"] = row1["机械名称"] + "(" + strName + ")";
					}
					srcTable.AcceptChanges();
				}
				//清楚公式数据
				OleDbCommand cmdExecute = Tool.GetProjectCommand("Delete From " + strType + " Where 单项工程ID=" + m_nCurrentSPID);
				cmdExecute.Transaction = tran;
				cmdExecute.ExecuteNonQuery();
				//取得空表
				OleDbDataAdapter dataAdapterNew = Tool.GetProjectDataAdapter("Select * From " + strType + " Where 单项工程ID = " + m_nCurrentSPID);
				DataTable dtToInsert = new DataTable("TAB");
				dataAdapterNew.SelectCommand.Transaction = tran;
				dataAdapterNew.Fill(dtToInsert);
				#endregion
				bool b是否添加定额编号后缀 = GlobalVariant.g_variantList.GetBoolValue("打印定额编号后缀", m_nCurrentSPID);
				int nCount = 1;
				decimal curTotalSum = 0;
				foreach (DataRow row in srcTable.Rows)
				{
					// 概预算数量 is derived from columns 5 and 6 at 3 decimals. 概预算合价 is then derived
					// from it and the unit price at 2 decimals. The running sum adds up these
					// rounded prices.
					decimal curTemp = GARLETORMath.Round(Convert.ToDecimal(row[5]), Convert.ToDecimal(row[6]), 3);
					decimal CurNowPrice = GARLETORMath.Round(curTemp, row[7], 2);
					AddDataToTab3BAndApparatus(dtToInsert, row[0], nCount.ToString(), PrintCodeExtStr(row[1],b是否添加定额编号后缀), row[2], row[3], row[4], Utility.GetDecimalString(row[5], "F03"), Utility.GetDecimalString(row[6], "F03"), Utility.GetDecimalString(row[7], "F02"), Utility.GetDecimalString(curTemp, "F03"), Utility.GetDecimalString(CurNowPrice, "F02"), row[8], b机械);
					nCount++;
					curTotalSum += CurNowPrice;
				}
				decimal curJiCheng = 0;
				// Only machinery uses the regional coefficient; for instruments it stays 0, so
				// only the single total row applies.
				if (b机械) curJiCheng = GlobalVariant.g_variantList.GetDecimalValue("特殊地区施工机械增加系数", m_nCurrentSPID);
				// Example: sum 1000 and coefficient 0.1 give 合计 1000.00, a surcharge row "…×10%"
				// of 100.00, and 总计 1100.00.
				if (curJiCheng > 0)
				{
					AddDataToTab3BAndApparatus(dtToInsert, m_nCurrentSPID, "", "", "合   计", "", "", "", "", "", "", Utility.GetDecimalString(GARLETORMath.Round(curTotalSum, 2), "F02"), "", b机械);
					string strTempDisc = string.Format("扩大机械台班(特殊地区)合计×{0}%", curJiCheng * 100);
					AddDataToTab3BAndApparatus(dtToInsert, m_nCurrentSPID, "", "", strTempDisc, "", "", "", "", "", "", Utility.GetDecimalString(GARLETORMath.Round(curTotalSum * curJiCheng, 2), "F02"), "", b机械);
					AddDataToTab3BAndApparatus(dtToInsert, m_nCurrentSPID, "", "", "总   计", "", "", "", "", "", "", Utility.GetDecimalString(GARLETORMath.Round(curTotalSum * (1 + curJiCheng), 2), "F02"), "", b机械);
				}
				else if (dtToInsert.Rows.Count > 0)
				{
					// The total row is added only when at least one data row exists.
					AddDataToTab3BAndApparatus(dtToInsert, m_nCurrentSPID, "", "", "合   计", "", "", "", "", "", "", Utility.GetDecimalString(GARLETORMath.Round(curTotalSum, 2), "F02"), "", b机械);
				}
				LANBERIO.OleDbCommandGenerator myGenerator = new LANBERIO.OleDbCommandGenerator(dtToInsert, strType);
				// Writes the rows into strType, with ID used as the auto-increment primary key.
				myGenerator.AutoIncField = "ID";
				myGenerator.SetAutoIncFieldAsPKField();
				myGenerator.Execute(tran, false, false, false);
				if (m_trans == null) tran.Commit();
				// Stores the total including the surcharge, without rounding, under the fee name
				// for this project item.
				GlobalVariant.g_variantList.Add(b机械 ? "机械使用费" : "仪器仪表使用费", curTotalSum * (1 + curJiCheng), DataType.CurrencyType, m_nCurrentSPID);
			}
			catch (Exception ex)
			{
				// Rolls back only a transaction opened here, then rethrows the exception.
				if (tran != null && m_trans == null) tran.Rollback();
				throw ex;
			}
			return true;
		}

		#endregion
		#region 设备及安装表主要材料表 表四显示表 OK
		private DataRow InsertOneLineToTable4(DataTable dt, int nSPID, int nIndex, string name, string type, string unit, decimal num, decimal price, decimal total, string remark)
		{
			DataRow row = dt.NewRow();
			row["单项工程ID"] = nSPID;
			// An nIndex of zero or less leaves 序号 blank.
			if (nIndex > 0) row["序号"] = nIndex.ToString();//添加序号
			else row["序号"] = "";
			row["名称"] = name;
			row["规格程式"] = type;
			row["单位"] = unit;
			row["数量"] = Utility.GetDecimalString(num, "F03");
			row["单价"] = Utility.GetDecimalString(price, "F02");
			row["合价"] = Utility.GetDecimalString(total, "F02");
			row["备注"] = remark;
			row["物资编码"] = "";
			row["空行"] = 0;

			dt.Rows.Add(row);
			return row;
		}


		//设备材料显示追加物资编码字段
		private void AddDeviceDisplayNewRow(DataTable dtDis, DataRow row, int nIndex)
		{
			DataRow row2 = dtDis.NewRow();
			row2["单项工程ID"] = m_nCurrentSPID;
			row2["序号"] = nIndex > 0 ? nIndex.ToString() : "";
			row2["名称"] = row["名称"];
			row2["规格程式"] = row["规格程式"];
			row2["单位"] = row["单位"];
			row2["数量"] = Utility.GetDecimalString(row["数量"], "F03");
			row2["单价"] = Utility.GetDecimalString(row["单价"], "F02");
			row2["合价"] = Utility.GetDecimalString(row["合价"], "F02");
			row2["备注"] = row["备注"];
			// 物资编码 is copied from 国标编码 only for numbered rows, when Utility.Has设备物资编码 is on and
			// the source has that column.
			if (nIndex > 0 && Utility.Has设备物资编码 && row.Table.Columns.Contains("国标编码"))
			{
				row2["物资编码"] = row["国标编码"];
			}
			else
			{
				row2["物资编码"] = "";
			}
			dtDis.Rows.Add(row2);
		}

		private void Replace材料四费名称(ref string strText, string strName)
		{
			// Looks up the project's own name for this 表四 fee; strText is changed only when that
			// name differs from the default.
			string sCurCodeQuotaName = GlobalVariant.Get表四费用名称(strName, m_nCurrentSPID);
			if (sCurCodeQuotaName != strName)
			{
				strText = strText.Replace(strName, sCurCodeQuotaName);
			}
		}
		#endregion
	}
}
