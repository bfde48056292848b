/*
 * Direct-fee table for night construction surcharges, using the base table layout and built from
 * the project kind.
 */
namespace brareria.FeeCtrl.DirectFee
{
	/// <summary>
	/// NightFeeTable 的摘要说明。
	/// </summary>
	internal class NightFeeTable :OtherFeeTableBase 
	{
        public NightFeeTable (ProjectKind pk):base(pk,"夜间施工增加费")
        {
        }
	}
}
