/*
 * Direct-fee table for winter and rainy season construction surcharges, using the base layout and
 * built from the project kind.
 */
namespace brareria.FeeCtrl.DirectFee
{
	/// <summary>
	/// WinterWorkFeeTable 的摘要说明。
	/// </summary>
	internal class WinterWorkFeeTable :OtherFeeTableBase 
	{
        public WinterWorkFeeTable (ProjectKind pk):base (pk,"冬雨季施工增加费")
		{
		}

	}
}
