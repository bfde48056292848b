/*
 * Mobile construction allowance table with columns for skilled workers, organized general workers
 * and unorganized general workers.
 */
namespace brareria.FeeCtrl.DirectFee
{
	/// <summary>
	/// MovingConstructFeeTable 的摘要说明。
	/// </summary>
	internal class MovingConstructFeeTable: OtherFeeTableBase_MultiColumn
	{
		public MovingConstructFeeTable(ProjectKind pk):base(pk,"流动施工津贴",new string[]{"技工","成建制普工","非成建制普工"})
		{
		}

	}
}
