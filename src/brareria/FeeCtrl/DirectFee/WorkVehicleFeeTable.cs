/*
 * Work vehicle usage fee table with three columns: a skilled-worker rate, a general-worker rate
 * and an organized general-worker fee.
 */
namespace brareria.FeeCtrl.DirectFee
{
	/// <summary>
	/// WorkVehicleFeeTable 的摘要说明。
	/// </summary>
	internal class WorkVehicleFeeTable : OtherFeeTableBase_MultiColumn
	{
         public WorkVehicleFeeTable (ProjectKind pk):base(pk,"工程车辆使用费",new string[]{"技工费率","普工费率","成建制普工费"})
         {
        }

	}
}
