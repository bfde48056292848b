/*
 * Direct-fee table for construction disturbance fees, using the base table layout and built from
 * the project kind.
 */
namespace brareria.FeeCtrl.DirectFee
{
	/// <summary>
	/// DisturbFeeTable 的摘要说明。
	/// </summary>
	internal class DisturbFeeTable :OtherFeeTableBase 
	{
        public DisturbFeeTable (ProjectKind pk):base(pk,"工程干扰费")
		{
		}

	}
}
