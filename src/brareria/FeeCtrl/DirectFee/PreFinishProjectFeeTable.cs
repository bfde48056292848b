/*
 * Direct-fee table for project handover and site cleanup fees, using the base table layout and
 * built from the project kind.
 */
namespace brareria.FeeCtrl.DirectFee
{
	/// <summary>
	/// PreFinishProjectFeeTable 的摘要说明。
	/// </summary>
	internal class PreFinishProjectFeeTable :OtherFeeTableBase 
	{
		public PreFinishProjectFeeTable(ProjectKind pk):base(pk,"工程点交及工地清理费")
		{
		}

	}
}
