/*
 * Labor service fee table that passes that fee name twice, together with the project kind, to the
 * base constructor.
 */
namespace brareria.FeeCtrl.DirectFee
{
	/// <summary>
	/// LaborWorkFeeTable 的摘要说明。
	/// </summary>
	internal class LaborWorkFeeTable :OtherFeeTableBase 
	{
        public LaborWorkFeeTable (ProjectKind pk):base ("劳务费",pk,"劳务费")
        {
        }
    }
}
