/*
 * Site management fee table with twelve rate columns: skilled, organized general and unorganized
 * general workers for each of four project classes.
 */
namespace brareria.FeeCtrl.DirectFee
{
	/// <summary>
	/// SiteManageFeeTable 的摘要说明。
	/// </summary>
	internal class SiteManageFeeTable:OtherFeeTableBase_MultiColumn 
	{
		public SiteManageFeeTable(ProjectKind pk):base(pk,"现场管理费",new string[]{
			"一类工程技工","一类工程成建制普工","一类工程非成建制普工",
			"二类工程技工","二类工程成建制普工","二类工程非成建制普工",
			"三类工程技工","三类工程成建制普工","三类工程非成建制普工",
			"四类工程技工","四类工程成建制普工","四类工程非成建制普工"})
		{

		}

	}
}
