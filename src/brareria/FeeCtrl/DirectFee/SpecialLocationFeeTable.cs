/*
 * Direct-fee table for construction surcharges in special regions, using the base table layout and
 * built from the project kind.
 */
namespace brareria.FeeCtrl.DirectFee
{
	/// <summary>
	/// SpecialLocationFeeTable 的摘要说明。
	/// </summary>
	internal class SpecialLocationFeeTable :OtherFeeTableBase 
	{
        public SpecialLocationFeeTable (ProjectKind pk):base(pk,"特殊地区施工增加费")
        {
        }

	}
}
