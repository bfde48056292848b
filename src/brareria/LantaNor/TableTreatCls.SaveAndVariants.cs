/*
 * Copies one project's control parameters into the global variable list, writes and reads material
 * prices between a DataTable and the 标准材料表 library, adds single materials to that library, writes
 * the 赔补费显示表 display rows, and keeps the per-project 单项工程变量表 in step with the global list. Most
 * methods share GlobalVariant.g_variantList keyed by project ID. The material methods read 国内主材单价
 * (the price column name) and 材料库ID for GlobalVariant.m_nCurrentSPID, and
 * SaveControlDataToGlobalVariantList adds both of these values. Read变量表 and Save变量 share the
 * m_trans field, so Read变量表(true) runs inside the transaction that Save变量 opens or joins.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Collections;
using System.Windows.Forms;

using NorvaNia;

namespace brareria.LantaNor
{
	public partial class TableTreatCls
	{
		#region 公用方法

        /// <summary>
        /// 静态方法，将总控表一参数表的值放入全局变量表中。
        /// </summary>
        static public void SaveControlDataToGlobalVariantList(int nSPID)
        {
            // Every value added below is read from this one object, built from the project
            // connection and nSPID, and each entry is stored under nSPID so values for several
            // projects can sit in the same global list.
            CLongDistGetFeeRatio feeRatio = new CLongDistGetFeeRatio(
                NorvaNia.Tool.ConnectionProject,nSPID);

            GlobalVariant.g_variantList.Add("冬雨季施工增加费控制", feeRatio.IsCalcDongYuJiShiGongZengJiaFee, DataType.BOOL, nSPID);
            GlobalVariant.g_variantList.Add("工程干扰费控制", feeRatio.IsCalcGongChengGanRaoFee, DataType.BOOL, nSPID);
            GlobalVariant.g_variantList.Add("特殊地区施工增加费控制", feeRatio.IsCalcTeShuDiQuShiGongZengJiaFee, DataType.BOOL, nSPID);
            GlobalVariant.g_variantList.Add("夜间施工增加费控制", feeRatio.IsCalcYeJianShiGongZengJiaFee, DataType.BOOL, nSPID);
            GlobalVariant.g_variantList.Add("特殊地区施工人工增加系数", feeRatio.T3_KuoDaGongRi, DataType.DECIMAL, nSPID);
            GlobalVariant.g_variantList.Add("特殊地区施工机械增加系数", feeRatio.T3_KuoDaJiXie, DataType.DECIMAL, nSPID);
            // The library IDs are stored as int; SaveMaterialPrice, RefreshMaterialPrice and
            // MaterialAddToLib later read 材料库ID back through GetIntValue for the current project.
            GlobalVariant.g_variantList.Add("费率库ID", (int)feeRatio.FeeRatioLibID, DataType.INT, false, nSPID);
            GlobalVariant.g_variantList.Add("材料库ID", (int)feeRatio.MatterLibID, DataType.INT, false, nSPID);            
            GlobalVariant.g_variantList.Add("机械库ID", (int)feeRatio.MachineLibID, DataType.INT, false, nSPID);
            GlobalVariant.g_variantList.Add("定额库ID", (int)feeRatio.RationLibID, DataType.INT, false, nSPID);
            GlobalVariant.g_variantList.Add("设备库ID", (int)feeRatio.DeviceLibID, DataType.INT, false, nSPID);
            // These two entries are fixed strings, whatever feeRatio holds, while 国内主材单价 on the
            // next line comes from feeRatio.
            GlobalVariant.g_variantList.Add("机械台班单价", "地方价", DataType.STRING, false, nSPID);
            // This string is used as a column name of 标准材料表: the material methods format it
            // straight into their SQL and MaterialAddToLib indexes the new row with it, so it must
            // match one of that table's price columns.
            GlobalVariant.g_variantList.Add("国内主材单价", feeRatio.T4_CaiLiaoJiaGe, DataType.STRING, false, nSPID);
            GlobalVariant.g_variantList.Add("国内设备单价", "自定义价", DataType.STRING, false, nSPID);
            //添加技工费率650
            GlobalVariant.g_variantList.Add("成建制普工参与施工", (int)feeRatio.IsIncludeChenJianZhi > 0 ? true : false , DataType.BOOL, false, nSPID);

            //费率参数表旧版参数 技工费率[费率参数表只有部分参数会被修改过来]
            GlobalVariant.g_variantList.Add("技工费率值", feeRatio.JiGongPrice, DataType.DECIMAL, false, nSPID);
            GlobalVariant.g_variantList.Add("普工费率值", feeRatio.PuGongPrice, DataType.DECIMAL, false, nSPID);
            GlobalVariant.g_variantList.Add("成建制普工费率值", feeRatio.ChengJianZhiPuGongPrice, DataType.DECIMAL, false, nSPID);

            // int.Parse throws when ProjectType is not integer text; the entries already added
            // stay in the list, and none of those after this line are added. TransVariant reads
            // this value back to choose its variable names.
            GlobalVariant.g_variantList.Add("工程归类码", int.Parse(feeRatio.ProjectType), DataType.INT, false, nSPID);
            
            // Six entries of T4_DefaultCaiLiaoYunJu are read, so the array needs at least six
            // elements; decimal.ToInt32 truncates toward zero, e.g. 12.7 becomes 12.
            GlobalVariant.g_variantList.Add("光缆运距", decimal.ToInt32(feeRatio.T4_DefaultCaiLiaoYunJu[0]), DataType.INT, false,nSPID);
            GlobalVariant.g_variantList.Add("电缆运距", decimal.ToInt32(feeRatio.T4_DefaultCaiLiaoYunJu[1]), DataType.INT, false,nSPID);
            GlobalVariant.g_variantList.Add("钢材运距", decimal.ToInt32(feeRatio.T4_DefaultCaiLiaoYunJu[2]), DataType.INT, false, nSPID);
            GlobalVariant.g_variantList.Add("塑料运距", decimal.ToInt32(feeRatio.T4_DefaultCaiLiaoYunJu[3]), DataType.INT, false, nSPID);
            GlobalVariant.g_variantList.Add("木材运距", decimal.ToInt32(feeRatio.T4_DefaultCaiLiaoYunJu[4]), DataType.INT, false, nSPID);
            GlobalVariant.g_variantList.Add("水泥运距", decimal.ToInt32(feeRatio.T4_DefaultCaiLiaoYunJu[5]), DataType.INT, false, nSPID);

            //费率参数表增项
            GlobalVariant.g_variantList.Add("有增项一", feeRatio.IsCalcUserDefineFee[0], DataType.BOOL, false, nSPID);
            // Both user-defined fee arrays are indexed 0 and 1, so each needs at least two
            // elements.
            GlobalVariant.g_variantList.Add("有增项二", feeRatio.IsCalcUserDefineFee[1], DataType.BOOL, false, nSPID);
            GlobalVariant.g_variantList.Add("增项一名称", feeRatio.UserDefineFeeName[0], DataType.STRING, false, nSPID);
            GlobalVariant.g_variantList.Add("增项二名称", feeRatio.UserDefineFeeName[1], DataType.STRING, false, nSPID);

            //总控参数新增
            GlobalVariant.g_variantList.Add("打印定额编号后缀", false, DataType.BOOL, false, nSPID);
            // These flags start as constant false here rather than being read from feeRatio.
            GlobalVariant.g_variantList.Add("表三甲分段输出", false, DataType.BOOL, false, nSPID);
            GlobalVariant.g_variantList.Add("正常施工条件", feeRatio.T3_KuoDaYuanyin, DataType.INT, false, nSPID);
            GlobalVariant.g_variantList.Add("扩建定额特殊调整", false, DataType.BOOL, false, nSPID);
            GlobalVariant.g_variantList.Add("引进工程", false, DataType.BOOL, false, nSPID);

            #region 强调单位

            // The unit-constraint flag comes from the 手工控制 field of this project's row in
            // 单项工程表一控制信息表, not from feeRatio.
            try
            {
                string strSQL = string.Format("Select 手工控制 From 单项工程表一控制信息表 Where 单项工程ID = {0}",nSPID);
                OleDbCommand c = Tool.GetProjectCommand(strSQL);
                object oo = c.ExecuteScalar();

                // ExecuteScalar gives null when there is no row and DBNull when the field is
                // empty; both cases leave the flag false.
                if (oo == null || oo == DBNull.Value)
                    GlobalVariant.m_bApplyUnitConstraint = false;
                else
                    GlobalVariant.m_bApplyUnitConstraint = Convert.ToBoolean(oo);
            }
            catch (System.Exception)
            {
                // A query or conversion error also leaves the flag false instead of stopping the
                // method.
                GlobalVariant.m_bApplyUnitConstraint = false;
            }
            #endregion
        }

		//将数据增加、修改到材料库中
		/// <summary>
		/// 参数说明
		///		1.修改的目标库           目标库ID,Read From 全局参数库
		///		2.已经确认的记录         传入 dtU
		///		3.修改的目的字段         查看全局参数库 [全局类型=4]
		/// </summary>
		static public void SaveMaterialPrice(DataTable dtU)
		{                                 
			// Declared outside the try so the catch below can roll it back.
			OleDbTransaction trans = null;
			try
			{
				if (Tool.ConnectionRation.State != ConnectionState.Open)
				{
					Tool.OpenRationConnection();
				}
				// Sorting by code and then by price descending puts rows with the same 材料编号 next
				// to each other, highest price first. Only the first row of each run is written,
				// so the highest price wins. Rows deleted from dtU are left out.
				DataView dv = new DataView(dtU, "", "材料编号 ASC,材料主类  ASC,材料类别  ASC,单价 DESC", DataViewRowState.CurrentRows);
				// strNum holds the code last written, and each new run of codes is compared
				// against it.
				string strSQL = "";
				string strNum = "";
				// All updates share one transaction on the ration connection, so the later Commit
				// or Rollback covers every row.
				trans = Tool.ConnectionRation.BeginTransaction();

				foreach (DataRowView row in dv)
				{
					if (strNum.CompareTo(row["材料编号"].ToString()) != 0)
					{
						//更新到数据库
						strSQL = string.Format("Update 标准材料表 Set {0} = {1} Where 材料库ID = {2} and 部标编码 = ? ",
							GlobalVariant.g_variantList.GetStringValue("国内主材单价",GlobalVariant.m_nCurrentSPID), 
							row["单价"], 
							GlobalVariant.g_variantList.GetIntValue("材料库ID",GlobalVariant.m_nCurrentSPID));
						// The price column name, the price and the library ID are formatted into
						// the SQL text; only 部标编码 is passed as a parameter.
						OleDbCommand cmd = Tool.GetRationCommand(strSQL);
						cmd.Parameters.AddWithValue("?", row["材料编号"].ToString());
						cmd.Transaction = trans;
						// strNum is set before the update runs, so a failed update still skips the
						// remaining rows of the same code.
						strNum = row["材料编号"].ToString();

						// A failed update shows its message and the loop goes on, so Commit still
						// runs for the other codes.
						try
						{
							cmd.ExecuteNonQuery();
						}
						catch (Exception e) 
						{
							System.Windows.Forms.MessageBox.Show(e.Message); 
						}
					}
				}
				trans.Commit();
			}
			catch
			{
				// Any other error, such as on opening, BeginTransaction or Commit, is rolled back
				// if a transaction was started, and the caller is not told.
				if (trans != null)
					trans.Rollback();
			}
		}

		// 调出来后需要刷新
		static public void RefreshMaterialPrice(DataTable dtU)
		{
			// Only reads are done here, so no transaction is opened.
			if (Tool.ConnectionRation.State != ConnectionState.Open)
				Tool.OpenRationConnection();

			// This uses the same ordering as SaveMaterialPrice, so one query per code serves every
			// row of the run that follows it. Deleted rows cannot be written, so only current rows.
			DataView dv = new DataView(dtU, "", "材料编号 ASC,材料主类  ASC,材料类别  ASC,单价 DESC", DataViewRowState.CurrentRows);
			string strNum = "";
			// dPrice is the library price of the current run of codes; 0 means no usable price is
			// known.
			decimal dPrice = 0;
			foreach (DataRowView row in dv)
			{
				// A repeat of the previous code reuses the price fetched for the first row of its
				// run and recomputes 合价 without another query. A code without a price, or with a
				// price of 0, is looked up again.
				if (dPrice != 0 && strNum.CompareTo(row["材料编号"].ToString()) == 0)
				{
					row.BeginEdit();
					row["单价"] = dPrice;
					// 合价 is 总数量 × price, passed to GARLETORMath.Round with 3 as its second
					// argument, e.g. 2.5 × 3.1416 = 7.854.
					row["合价"] = GARLETORMath.Round(decimal.Multiply(decimal.Parse(row["总数量"].ToString()),  dPrice), 3);
					row.EndEdit();
				}
				else
				{
					// The configured price column is aliased as 单价, and the lookup is limited to
					// the current material library.
					string strSQL = string.Format("Select {0} as 单价 From 标准材料表 Where 材料库ID = {1} and 部标编码 = ?",
						GlobalVariant.g_variantList.GetStringValue("国内主材单价",GlobalVariant.m_nCurrentSPID), GlobalVariant.g_variantList.GetIntValue("材料库ID",GlobalVariant.m_nCurrentSPID));
					OleDbCommand cmd = Tool.GetRationCommand(strSQL);
					cmd.Parameters.AddWithValue("?", row["材料编号"].ToString());
					// strNum is set before the query, so the rows that follow reuse this lookup
					// only when it found a nonzero price.
					strNum = row["材料编号"].ToString();

					try
					{
						object o = cmd.ExecuteScalar();
						// The price is reset before the lookup. When a code has no price in the
						// library, every row of that code keeps its own values.
						dPrice = 0;
						if (o != null && o != DBNull.Value)
						{
							dPrice = decimal.Parse(o.ToString());
							row.BeginEdit();
							// 单价 takes the raw scalar, while 合价 is computed from the parsed
							// decimal dPrice.
							row["单价"] = o;
							row["合价"] = GARLETORMath.Round(decimal.Multiply(decimal.Parse(row["总数量"].ToString()), dPrice), 3);
							row.EndEdit();
						}
					}
					catch (Exception e)
					{
						// After an error both trackers are reset, so the next row runs its own
						// query again and each failing row shows its own message.
						strNum = "";
						dPrice = 0;
						System.Windows.Forms.MessageBox.Show(e.Message);
					}
				}
			}
		}

		// 材料入库
		static public bool MaterialAddToLib(DataRow row)
		{
			if (Tool.ConnectionRation.State != ConnectionState.Open)
				Tool.OpenRationConnection();

			// This query is used for its column layout; any rows it returns stay unchanged, so
			// Adapter.Update only inserts newRow.
			OleDbDataAdapter Adapter = Tool.GetRationDataAdapter("Select * From 标准材料表 Where 材料库ID = -1");
			DataTable dt = new DataTable("TAB");
			Adapter.Fill(dt);
			DataRow newRow = dt.NewRow();

			newRow["国标编码"] = "";
			newRow["部标编码"] = row["材料编号"];
			newRow["类别ID"] = row["材料类别"];
			newRow["名称"] = row["材料名称"];
			newRow["规格型号"] = row["规格型号"];
			newRow["单位"] = row["单位"];

			// The price is parsed before any database work, so text that is not a decimal throws
			// here and nothing is written.
			decimal dPrice = decimal.Parse(row["单价"].ToString());
			string sValue = GlobalVariant.g_variantList.GetStringValue("国内主材单价",GlobalVariant.m_nCurrentSPID);

			// The price goes into the column named by 国内主材单价, and each listed price column other
			// than that one is set to 0. For example, with 本省价 the other six columns become 0;
			// with a name outside the list, all seven become 0.
			newRow[sValue] =dPrice;

			if (sValue != "本地价")
				newRow["本地价"] = 0;
			if (sValue != "本省价")
				newRow["本省价"] = 0;
			if (sValue != "部颁价")
				newRow["部颁价"] = 0;
			if (sValue != "预算价")
				newRow["预算价"] = 0;
			if (sValue != "出厂价")
				newRow["出厂价"] = 0;
			if (sValue != "合同价")
				newRow["合同价"] = 0;
			if (sValue != "自定义价")
				newRow["自定义价"] = 0;

			newRow["备注"] = "";
			// The new material is filed under the current project's material library.
			newRow["材料库ID"] = GlobalVariant.g_variantList.GetIntValue("材料库ID",GlobalVariant.m_nCurrentSPID);
			dt.Rows.Add(newRow);

			OleDbTransaction trans = Tool.ConnectionRation.BeginTransaction();
			// The select command gets the transaction before the command builder is created from
			// this adapter.
			Adapter.SelectCommand.Transaction = trans;
			try
			{
				// The builder registers itself with the adapter, so Update can generate the INSERT
				// even though the builder object is not kept.
				new OleDbCommandBuilder(Adapter);
				Adapter.Update(dt);
				trans.Commit();
			}
			catch(Exception exp)
			{
				// On failure the insert is rolled back, the error form is shown and false is
				// returned; true means the row was stored.
				trans.Rollback();
				CommonForm.ShowExceptionInfoForm(125,"材料入库数据出错！",exp.Message);

				return false;
			}
			return true;
		}

		/// <summary>
		/// Returns whether library nLibID already has a row whose 部标编码 equals code. A null code is
		/// sent as DBNull, and an SQL comparison with NULL matches no row, so that case yields
		/// false.
		/// </summary>
		static public bool CheckExistSameCode(int nLibID, string code)
		{
			if (Tool.ConnectionRation.State != ConnectionState.Open)
				Tool.OpenRationConnection();
			OleDbDataAdapter Adapter = Tool.GetRationDataAdapter("Select * From 标准材料表 Where 材料库ID = " + nLibID.ToString() + " And 部标编码 = ?");
			Adapter.SelectCommand.Parameters.AddWithValue("?", code == null ? (object)DBNull.Value : code);
			DataTable dt = new DataTable("TAB");
			Adapter.Fill(dt);
			return dt.Rows.Count > 0;
		}
		#endregion
		#region 费用显示表
		/// <summary>
		/// 将赔补费写到数据库显示表中
		/// </summary>
		static public bool SaveDisplayData(DataView dv,OleDbTransaction trans,out decimal dTotal)
		{
			//清空表格
			OleDbCommand CmdDel = Tool.GetProjectCommand("Delete From 赔补费显示表 Where 单项工程ID=" + GlobalVariant.m_nCurrentSPID);
			// The delete and the inserts below run in the caller's transaction, so the caller
			// decides whether they are committed.
			CmdDel.Transaction = trans;
			CmdDel.ExecuteNonQuery();

			//填表
			OleDbDataAdapter da = Tool.GetProjectDataAdapter(string.Format("Select * From 赔补费显示表 Where 单项工程ID = {0}",GlobalVariant.m_nCurrentSPID));
			da.SelectCommand.Transaction = trans;
			DataTable dtInertPub = new DataTable("TAB");
			// Because this select runs in the same transaction after the delete, the table comes
			// back empty but has the display table's columns.
			da.Fill(dtInertPub);
			dTotal = 0;
			int nIndex = 1;
			//插表
			foreach(DataRowView row in dv)
			{
				DataRow newRow = dtInertPub.NewRow();

				// 序号 is numbered from 1 as text, because nIndex is post-incremented.
				newRow["序号"] = nIndex++.ToString();
				newRow["费用名称"] = row["费用名称"];
				newRow["单位"] = row["单位"];
				newRow["数量"] = (Utility.GetDecimalString(row["数量"],"g0"));
				newRow["单价"] = (Utility.GetDecimalString(row["单价"],"g0"));
				newRow["合价"] = (Utility.GetDecimalString(row["合价"],"g0"));
				newRow["备注"] = row["备注"];
				newRow["单项工程ID"] = GlobalVariant.m_nCurrentSPID;
				newRow["空行"] = 0;

				dtInertPub.Rows.Add(newRow);
				// The total adds each source 合价 as a decimal, e.g. 100 and 250.5 give 350.5, which
				// then goes on the total row.
				dTotal += Convert.ToDecimal(row["合价"]);
			}

			//插表
			if (dv.Count > 0)
			{
				// The 赔补费合计 row is only added when there are detail rows; an empty view leaves the
				// table cleared and dTotal at 0.
				DataRow newRow = dtInertPub.NewRow();

				newRow["序号"] = "";
				newRow["费用名称"] = "赔补费合计";
				newRow["单位"] = "";
				newRow["数量"] = "";
				newRow["单价"] = "";
				newRow["合价"] = Utility.GetDecimalString(dTotal,"g0");
				newRow["备注"] = "";
				newRow["空行"] = 0;
				newRow["单项工程ID"] = GlobalVariant.m_nCurrentSPID;

				dtInertPub.Rows.Add(newRow);
			}

			//fill data to db
			LANBERIO.OleDbCommandGenerator cmdGen = new LANBERIO.OleDbCommandGenerator(dtInertPub, "赔补费显示表");
			// ID is marked as the auto-increment key before the rows are written through the
			// caller's transaction.
			cmdGen.AutoIncField = "ID";
			cmdGen.SetAutoIncFieldAsPKField();
			cmdGen.Execute(trans, false, false, false);
			// Every path that does not throw returns true, so failures reach the caller only as
			// exceptions.
			return true;
		}

		#endregion
		#region methods
		/// <summary>
		/// The result is true unless m_singal still reports IsOperating after BeginOperate returns,
		/// in which case an exception is thrown instead.
		/// </summary>
		public bool UpdateSingleTable(TREEITEMDATA data)
		{
			m_singal.Reset();
			m_singal.BeginOperate(data, false);

			if (m_singal.IsOperating)
			{
				throw new Exception("更新数据库时发生错误");
			}
			return true;
		}

        public partial class Table4ZCFee
        {
            /// <summary>
            /// The class only holds values: it has no methods, so each total, such as Total, is
            /// whatever its user assigns and is not derived from the other fields.
            /// </summary>
            public decimal Total;	//合计
            public decimal SupplyFee;
            public decimal PackagingFee;
            public decimal PurchaseFee;	//采保费
            public decimal TransportInsuranceFee;	//运输保险费

            public decimal FiberFreightFee;	//其中光缆
            public decimal CableFreightFee;	//其中电缆
            public decimal SteelFreightFee;	//其中钢材
            public decimal PlasticFreightFee;	//其中塑料
            public decimal WoodFreightFee;	//其中木材
            public decimal CementFreightFee;	//其中水泥
            public decimal m_dYZOther;	//其中其他

            public decimal m_dUser1;
            public decimal m_dUser2;
            public decimal m_dUser3;

            public decimal PreDiscountBase;	//优惠前
            public decimal DiscountedBase;	//优惠后
            public string m_strYHXS;	//优惠系数
            public string m_strYHXSDesc;	//优惠原因
            public decimal TotalAfterDiscount;	//本工程合价
            public string m_strAfYHXS;	//优惠后系数
            public string m_strAfYHXSDesc;	//优惠后原因

            public string m_strXH;		//序号
            public string m_strHJ;		//合价
        }

        public static void DoUnitConstraint(DataTable dt, string strField, int nType)
        {

        }

        /// <summary>
        /// The order of the names matters, because TransVariant pairs the first with letter A, the
        /// second with B, and so on. A code not listed, such as 101, gives an empty list.
        /// </summary>
        public static void GetTab2仪器仪表变量ListBy工程归类码(int nMainCode, out ArrayList arr变量List)
        {
            // The list is always created, so callers never get null, only an empty list for an
            // unknown code.
            arr变量List = new ArrayList();
            switch (nMainCode)
            {
                case 102:           //架空明线
                case 103:           //海缆
                case 104:           //市话
                case 106:           //光缆通信
                case 108:           //移动通信
                    arr变量List.AddRange(new string[]{"24芯以下","24芯以上"});
                    break;
                case 203:           //光调机
                case 205:           //ПУ-30
                case 209:           //HPC-3
                case 210:           //调度电话
                case 212:           //HTAB
                    arr变量List.AddRange(new string[]{"终端站", "分路站", "中继站"});
                    break;
                case 207:           //PART-1
                case 208:           //微波多路
                    arr变量List.AddRange(new string[]{"天线直径6m以下","天线直径8m以下","天线直径13m以下","天线直径20m以下","天线直径30m以下"} );
                    break;
                case 204:           //Y-600
                case 206:           //Y-120
                    arr变量List.Add("基站");
                    break;
                case 201:           //АТП
                case 202:           //ВТП
                    arr变量List.AddRange(new string[]{"市话局","长途局"}) ;
                    break;
                case 211:           //DJ
                    arr变量List.AddRange(new string[]{"终端站","光放站"});
                    break;
            }
        }

        /// <summary>
        /// 根据Tab_ID,SPID，取得ID
        /// </summary>
        protected static object GetTabID(string tabName, int nSPID)
        {
            // Reads 信息ID from the ration database where 向导ID is nSPID and 表格名称 is tabName;
            // ExecuteScalar gives null when no row matches.
            OleDbCommand cmd =
                Tool.GetRationCommand("Select 信息ID From 系统控制表格名称表 Where 向导ID = " + nSPID.ToString() +
                 " And 表格名称 = ?");
            cmd.Parameters.AddWithValue("?", tabName == null ? (object)DBNull.Value : tabName);

            return cmd.ExecuteScalar();
        }

        //
        //表转换处理
        //
        public static void TransVariant(GlobalVariantList varList, int m_nCurrentSPID, int nControlID)
        {
            // 101 stays the code when neither source supplies one; it has no case in the switch,
            // so no variables are added for it.
            int nMainCode = 101;
            try
            {
                // If reading from varList throws, the code is looked up in the database instead.
                nMainCode = varList.GetIntValue("工程归类码", m_nCurrentSPID);
            }
            catch (Exception)
            {
                try
                {
                    // nControlID is passed as the 向导ID. A null from GetTabID, or a result that is
                    // not a boxed int, throws here, and the empty catch keeps the default 101.
                    object o = new OleDbCommand("Select 工程归类码 From 单项工程工程控制信息表 Where 信息ID = " + GetTabID("单项工程工程控制信息表",nControlID).ToString(), Tool.ConnectionRation).ExecuteScalar();
                    nMainCode = (int)o;
                }
                catch (Exception) { }
            }

            ArrayList arr变量List;
            GetTab2仪器仪表变量ListBy工程归类码(nMainCode, out arr变量List);
            int ArrA = 0;
            foreach (string str变量 in arr变量List)
            {
                // The letter counts up from A by list position; for code 203, 终端站 maps to A, 分路站
                // to B and 中继站 to C.
                char oo = Convert.ToChar( (Convert.ToInt32('A') + ArrA++) );
                // For example, 数量_终端站 takes the current value of 计费标准A数量, and the next line pairs
                // 费率_终端站 with 计费标准A费率.
                varList.Add("数量_" + str变量, varList.GetDecimalValue("计费标准" + oo + "数量", m_nCurrentSPID), DataType.DECIMAL, m_nCurrentSPID);
                varList.Add("费率_" + str变量, varList.GetDecimalValue("计费标准" + oo + "费率", m_nCurrentSPID), DataType.DECIMAL, m_nCurrentSPID);
            }
        }

        //设置表格列的默认值
        public static void SetTableColumnDefaulValue(System.Data.DataTable dt)
        {
            Type type = typeof(string);
            foreach(DataColumn col in dt.Columns)
            {
                // Auto-increment columns are skipped and keep their generated values; string
                // columns default to an empty string and all others to 0.
                if(!col.AutoIncrement)
                {
                    if(col.DataType == type)
                        col.DefaultValue = "";
                    else
                        col.DefaultValue = 0;
                }
            }
        }
        //设置DataSet所有表格列的默认值
        public static void SetTableColumnDefaulValue(DataSet ds)
        {
            // Applies the per-table defaults to every table in the set.
            foreach(DataTable dt in ds.Tables)
            {
                SetTableColumnDefaulValue(dt);
            }
        }

        //增加变量SQL到List
        private void Add变量SQL到List(ref ArrayList aSQLList)
        {
            try
            {
                // The XML variable definitions are loaded once and kept in m_dsVar, and Read变量表
                // later uses that cached table as its row source.
                if (m_dsVar == null)
                {
                    m_dsVar = new DataSet();
                    m_dsVar.ReadXml(Utility.SoftPath + "\\GarletorGysVar.XML");
                }
                foreach (DataRow row in m_dsVar.Tables["变量表"].Rows)
                {
                    // Each defined variable becomes an INSERT with 变量值 0 for the current project;
                    // on an error the message is shown and the list keeps the statements added so
                    // far.
                    aSQLList.Add(string.Format("Insert Into 单项工程变量表 (单项工程ID,变量名,变量值,表名,只在标准概预算) Values ({0},'{1}',0,'{2}',{3})",
                        m_nCurrentSPID, row["变量名"], row["表名"], row["只在标准概预算"]));
                }
            }
            catch (Exception e)
            { MessageBox.Show(e.Message); }
        }

        //单项工程变量表
        private DataTable Fill单项工程变量表()
        {
            DataTable dt = new DataTable();
            // Outside standard mode, rows flagged 只在标准概预算 are left out.
            string strSql = GlobalVariant.m_bStandardGYS ?
                          "Select * From 单项工程变量表 Where 单项工程ID=" + m_nCurrentSPID
                        : "Select * From 单项工程变量表 Where 只在标准概预算=0 And 单项工程ID=" + m_nCurrentSPID;
            OleDbDataAdapter odda = Tool.GetProjectDataAdapter(strSql);//从单项工程变量表中获取数据
            // The adapter needs m_trans because OleDb rejects a command on a connection with a
            // pending local transaction unless the command has that transaction assigned.
            odda.SelectCommand.Transaction = m_trans;
            odda.Fill(dt);
            return dt;
        }

        /// <summary>
        /// 读变量表
        /// </summary>
        /// <returns>true表示存在变量表,false表示不存在变量表并且已经增加变量表并设置默认值</returns>
        public bool Read变量表()
        {
            return this.Read变量表(false);
        }
        /// <summary>
        /// 读变量表
        /// </summary>
        /// <returns>true表示存在变量表,false表示不存在变量表并且已经增加变量表并设置默认值</returns>
        public bool Read变量表(bool bOnlyCheck)
        {
            // With bOnlyCheck true the caller owns m_trans: no transaction is opened or committed,
            // the global list is not loaded, and errors are rethrown.
            bool bFindTable = false;
            if (!bOnlyCheck)
                m_trans = Tool.ConnectionProject.BeginTransaction();

            try
            {
                ArrayList arrSQL = new ArrayList();
                // The schema query checks for a base table named 单项工程变量表.
                DataTable tabTable = Tool.ConnectionProject.GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Tables,
                                    new object[]{null,null,"单项工程变量表","TABLE"});
                DataTable dt = null;
                if (tabTable.Rows.Count == 0)
                {
                    // The CREATE statement goes into the list first, so it runs before any INSERT
                    // for the new table.
                    arrSQL.Add("Create Table 单项工程变量表 " +
                        "([ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,单项工程ID int not null,变量名 VarChar(150),变量值 Decimal(18,4),表名 VarChar(30),只在标准概预算 bit)");
                }
                else
                {
                    dt = Fill单项工程变量表();
                    // A table that exists but has no rows for this project counts as not found and
                    // gets the default rows.
                    bFindTable = dt.Rows.Count > 0;
                }
               
                tabTable.Clear();
                tabTable.Dispose();
                tabTable = null;

                if (!bFindTable)
                {
                    Add变量SQL到List(ref arrSQL);
                    // When not found, the XML definitions become the row source for loading the
                    // global list.
                    dt = m_dsVar.Tables["变量表"];
                }
                else
                {
                    #region 增补变量

                    // For a table that already has rows, each of these names that is missing is
                    // added to dt and written by its own INSERT.
                    string[][] vTmps = new string[][] {
                        new string[]{"国内主要材料费转设备","表四甲主材"},
                        new string[]{"国内主要材料仅计算不考虑税率部分","表四甲主材"}, //增加此变量，用于主要材料的计算
                        new string[]{"国内实际主要材料费","表四甲主材"}
                        ,new string[]{"国内实际主要材料费考虑税率","表四甲主材"}
                        ,new string[]{"国内实际主要材料仅计算不考虑税率部分","表四甲主材"}
                        ,new string[]{"国内利库材料费","表四甲主材"}
                        ,new string[]{"国内利库材料费考虑税率","表四甲主材"}
                        ,new string[]{"国内利库材料仅计算不考虑税率部分","表四甲主材"}
                        ,new string[]{"国内局供材料费","表四甲主材"}
                        ,new string[]{"国内局供材料费考虑税率","表四甲主材"}
                        ,new string[]{"国内局供材料仅计算不考虑税率部分","表四甲主材"}
                        ,new string[]{"国内自筹材料费","表四甲主材"}
                        ,new string[]{"国内自筹材料费考虑税率","表四甲主材"}
                        ,new string[]{"国内自筹材料仅计算不考虑税率部分","表四甲主材"}
                    };

                    foreach (string[] vTmp in vTmps)
                    {
                        DataRow[] drs = dt.Select("变量名='" + vTmp[0] + "'");
                        if (drs.Length <= 0)
                        {
                            DataRow row = dt.NewRow();
                            row["变量名"] = vTmp[0];
                            row["表名"] = vTmp[1];
                            row["变量值"] = 0;
                            row["只在标准概预算"] = 0;
                            dt.Rows.Add(row);
                            // AcceptChanges marks the new row as unchanged; the INSERT queued on
                            // the next line is what stores it.
                            row.AcceptChanges();
                            arrSQL.Add(string.Format("Insert Into 单项工程变量表 (单项工程ID,变量名,变量值,表名,只在标准概预算) Values ({0},'{1}',0,'{2}',0)", m_nCurrentSPID, vTmp[0], vTmp[1]));
                        }
                    }
                    #endregion
                }

                #region 执行
                // The statements run in the order they were queued, all inside m_trans.
                foreach (string strSQL in arrSQL)
                {
                    OleDbCommand cmd = Tool.GetProjectCommand(strSQL);
                    cmd.Transaction = m_trans;
                    cmd.ExecuteNonQuery();
                }
                #endregion

                if (!bOnlyCheck)
                {
                    // The global list is filled only after the commit succeeds. Stored values are
                    // used when rows were found; otherwise each XML variable starts at 0.
                    m_trans.Commit(); 
                    foreach (DataRow row in dt.Rows)
                    {
                        GlobalVariant.g_variantList.Add((string)row["变量名"], 
                            bFindTable ? Convert.ToDecimal(row["变量值"]) : 0,
                             
                            DataType.DECIMAL, m_nCurrentSPID);
                    }
                }
            }
            catch (Exception e)
            {
                // Outside check mode, rollback errors are ignored and the message is shown, and
                // the method still returns bFindTable as it stood.
                if (!bOnlyCheck)
                {
                    try { m_trans.Rollback(); }
                    catch { }
                    MessageBox.Show(e.Message);
                }
                else
                    throw e;
            }
            finally
            {
                // m_trans is cleared only when this call opened it, so a transaction owned by
                // Save变量 stays in place.
                if (!bOnlyCheck)
                    m_trans = null;
            }
            return bFindTable;
        }

        public void Save变量()
        {
            // When m_trans is already set, this call joins that transaction and leaves the commit
            // to its owner.
            bool bLocalTrans = (m_trans == null);//如果是,本地开启事务
            try
            {

                if (bLocalTrans)
                    m_trans = Tool.ConnectionProject.BeginTransaction();

                // Inside the same transaction, this makes sure the table and any missing rows
                // exist before they are read back on the next line.
                Read变量表(true);
                DataTable dt = Fill单项工程变量表();
                foreach (DataRow row in dt.Rows)
                {
                    // Only variables present in the global list are copied; any other row keeps
                    // its stored value.
                    if (GlobalVariant.g_variantList.Find((string)row["变量名"], m_nCurrentSPID))
                    {
                        decimal d = GlobalVariant.g_variantList.GetDecimalValue((string)row["变量名"], m_nCurrentSPID);
                        // A row is assigned only when its stored value differs, so rows with equal
                        // values keep their unchanged state.
                        if (!row["变量值"].Equals(d))
                            row["变量值"] = d;
                    }
                }
                LANBERIO.OleDbCommandGenerator cmdGen = new LANBERIO.OleDbCommandGenerator(dt, "单项工程变量表");
                cmdGen.AutoIncField = "ID";
                cmdGen.SetAutoIncFieldAsPKField();
                cmdGen.AddRangeIF(new string[] { "只在标准概预算", "单项工程ID", "变量名", "表名" });
                cmdGen.Execute(m_trans, false);

                if (bLocalTrans)
                    m_trans.Commit();
            }
            catch (Exception e)
            {
                try
                {
                    if (bLocalTrans)
                        m_trans.Rollback();
                }
                catch { }
                // A local transaction shows the error over the active form; a joined one rethrows,
                // so the owner can roll back.
                if (bLocalTrans)
                    MessageBox.Show(Form.ActiveForm, e.Message, "错误");
                else
                    throw e;
            }
            finally
            {
                if (bLocalTrans)
                { m_trans = null; }
            }
        }
        #endregion
    }
}
