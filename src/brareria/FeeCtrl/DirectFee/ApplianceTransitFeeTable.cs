/*
 * Direct-fee table for on-site equipment and material transport, using the base table layout and
 * built from the project kind.
 */
namespace brareria.FeeCtrl.DirectFee
{
	/// <summary>
	/// ApplianceTransitFeeTable 的摘要说明。
	/// </summary>
	internal class ApplianceTransitFeeTable :OtherFeeTableBase 
	{
        public ApplianceTransitFeeTable (ProjectKind pk):base(pk,"工地器材搬运费")
        {
        }
	}
}
