/*
 * Enterprise management fee table with one rate column for each of four project classes, from
 * class one to class four.
 */
namespace brareria.FeeCtrl.DirectFee
{
	/// <summary>
	/// CorporationManageFeeTable 的摘要说明。
	/// </summary>
	internal class CorporationManageFeeTable : OtherFeeTableBase_MultiColumn
	{
        public CorporationManageFeeTable(ProjectKind pk) : base(pk, "企业管理费", new string[] { "一类工程","二类工程","三类工程","四类工程" }) { }
	}
}
