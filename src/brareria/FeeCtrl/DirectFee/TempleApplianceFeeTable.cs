/*
 * Temporary facilities fee table with six rate columns, covering three worker types each within 26
 * km and beyond 26 km.
 */
namespace brareria.FeeCtrl.DirectFee
{
	/// <summary>
	/// TempleApplianceFeeTable 的摘要说明。
	/// </summary>
    internal class TempleApplianceFeeTable:OtherFeeTableBase_MultiColumn 
    {
        public TempleApplianceFeeTable(ProjectKind pk) : base(pk, "临时设施费", new string[] { "26km以内技工", "26km以内成建制普工", "26km以内非成建制普工", "26km以远技工", "26km以远成建制普工", "26km以远非成建制普工" }) { }
    }
}
