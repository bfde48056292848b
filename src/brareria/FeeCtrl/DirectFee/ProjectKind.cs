using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;

namespace brareria.FeeCtrl.DirectFee
{
	/// <summary>
	/// 工程类别: project code ("0101" = 主类ID 01, 类别ID 01, as the 工程归类码 is written in the fee
	/// tables) to 工程名称, read from 工程类别表. The static part keeps the other-direct-cost tables of
	/// the current fee bank, one instance per table name, shared by every page that shows them.
	/// </summary>
	public class ProjectKind : SortedList
	{
		static ProjectKind theKind = null;
		static Hashtable theTables = new Hashtable();
		static int idTablesFeeBank = 0;

		private ProjectKind()
		{
		}

		/// <summary>
		/// Read once, on first use, and kept for the life of the process.
		/// </summary>
		public static ProjectKind TheProjectKind
		{
			get
			{
				if(theKind == null)
				{
					ProjectKind kind = new ProjectKind();
					kind.ReadData();
					theKind = kind;
				}
				return theKind;
			}
		}

		void ReadData()
		{
			DataTable tblKind = new DataTable();
			OleDbDataAdapter adapter = NorvaNia.Tool.GetRationDataAdapter("select 主类ID,类别ID,工程名称 from 工程类别表");
			adapter.Fill(tblKind);
			foreach(DataRow rw in tblKind.Rows)
			{
				string code = Convert.ToInt32(rw["主类ID"]).ToString("00") + Convert.ToInt32(rw["类别ID"]).ToString("00");
				this[code] = rw["工程名称"].ToString();
			}
		}

		/// <summary>
		/// Returns the table of that name for the current fee bank, made and completed on the first
		/// call and the same instance afterwards; null for a name that is not an other-direct-cost
		/// table. A change of fee bank drops the tables of the previous one.
		/// </summary>
		public static OtherFeeTableBase Init_OtherDirectFeeTable(string strTableName)
		{
			if(idTablesFeeBank != FeeBankInfo.feeBankID)
			{
				theTables.Clear();
				idTablesFeeBank = FeeBankInfo.feeBankID;
			}
			OtherFeeTableBase table = (OtherFeeTableBase)theTables[strTableName];
			if(table != null)
			{
				return table;
			}
			switch(strTableName)
			{
				case "冬雨季施工增加费":
					table = new WinterWorkFeeTable(TheProjectKind);
					break;
				case "夜间施工增加费":
					table = new NightFeeTable(TheProjectKind);
					break;
				case "工程干扰费":
					table = new DisturbFeeTable(TheProjectKind);
					break;
				case "特殊地区施工增加费":
					table = new SpecialLocationFeeTable(TheProjectKind);
					break;
				case "新技术培训费":
					table = new NewTechFeeTable(TheProjectKind);
					break;
				case "仪表使用费":
					table = new InstrumentFeeTable(TheProjectKind);
					break;
				case "生产工具用具使用费":
					table = new ApplianceFeeTable(TheProjectKind);
					break;
				case "工程车辆使用费":
					table = new WorkVehicleFeeTable(TheProjectKind);
					break;
				case "工地器材搬运费":
					table = new ApplianceTransitFeeTable(TheProjectKind);
					break;
				case "流动施工津贴":
					table = new MovingConstructFeeTable(TheProjectKind);
					break;
				case "人工费差价":
					table = new LaborDifferenceFeeTable(TheProjectKind);
					break;
				case "工程点交及工地清理费":
					table = new PreFinishProjectFeeTable(TheProjectKind);
					break;
				case "施工用水、电、蒸汽费":
					table = new WaterEletricitySteamFeeTable(TheProjectKind);
					break;
				case "临时设施费":
					table = new TempleApplianceFeeTable(TheProjectKind);
					break;
				case "现场管理费":
					table = new SiteManageFeeTable(TheProjectKind);
					break;
				case "企业管理费":
					table = new CorporationManageFeeTable(TheProjectKind);
					break;
				case "财务费":
					table = new FinanceFeeTable(TheProjectKind);
					break;
				case "劳务费":
					table = new LaborWorkFeeTable(TheProjectKind);
					break;
				default:
					return null;
			}
			table.CheckDataForAllProjectCodes();
			theTables[strTableName] = table;
			return table;
		}

		/// <summary>
		/// Saves every table made so far.
		/// </summary>
		public static void SaveFeeTables()
		{
			foreach(OtherFeeTableBase table in theTables.Values)
			{
				table.SaveToDatabase();
			}
		}

		/// <summary>
		/// Puts every shown table back to its last saved values.
		/// </summary>
		public static void CancelViewTableChanges()
		{
			foreach(OtherFeeTableBase table in theTables.Values)
			{
				table.GetTableForView().RejectChanges();
			}
		}

		/// <summary>
		/// True when any of the tables made so far has edits not yet saved.
		/// </summary>
		public static bool OtherDirectFeeTableChanged()
		{
			foreach(OtherFeeTableBase table in theTables.Values)
			{
				DataTable dt = table.GetTableForView().GetChanges();
				if(dt != null && dt.Rows.Count > 0)
				{
					return true;
				}
			}
			return false;
		}
	}
}
