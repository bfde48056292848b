/*
 * Direct-fee table for new technology training fees, using the base table layout and built from
 * the project kind.
 */
namespace brareria.FeeCtrl.DirectFee
{
	/// <summary>
	/// NewTechFeeTable 的摘要说明。
	/// </summary>
	internal class NewTechFeeTable :OtherFeeTableBase 
	{
        public NewTechFeeTable (ProjectKind pk):base(pk,"新技术培训费")
        {
        }
	
	}
}
