/*
 * Direct-fee table for construction water, electricity and steam fees, using the base table layout
 * and built from the project kind.
 */
namespace brareria.FeeCtrl.DirectFee
{
	/// <summary>
	/// WaterEletricitySteamFeeTable 的摘要说明。
	/// </summary>
	internal class WaterEletricitySteamFeeTable:OtherFeeTableBase  
	{
		public WaterEletricitySteamFeeTable(ProjectKind pk):base(pk,"施工用水、电、蒸汽费")
		{
		}

	}
}
