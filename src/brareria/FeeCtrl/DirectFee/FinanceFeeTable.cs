/*
 * Finance fee table holding one rate column per project class, for classes one through four, for
 * each project.
 */
namespace brareria.FeeCtrl.DirectFee
{
	/// <summary>
	/// FinanceFeeTable 的摘要说明。
	/// </summary>
	internal class FinanceFeeTable :OtherFeeTableBase_MultiColumn 
	{
		public FinanceFeeTable (ProjectKind pk):base(pk,"财务费",new string[]{
								
			"一类工程","二类工程","三类工程","四类工程"})
		{
		}
	}
}
