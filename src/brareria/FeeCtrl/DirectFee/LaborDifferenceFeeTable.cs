/*
 * Labor price-difference table with separate skilled-worker and general-worker difference columns
 * for each project.
 */
namespace brareria.FeeCtrl.DirectFee
{
	/// <summary>
	/// LaborDifferenceFeeTable 的摘要说明。
	/// </summary>
	internal class LaborDifferenceFeeTable : OtherFeeTableBase_MultiColumn
	{
		public LaborDifferenceFeeTable(ProjectKind pk):base(pk,"人工费差价",new string[]{"技工费差价","普工费差价"}) 
		{
		}

	}
}
