/*
 * Instrument usage fee table with five rate columns, one for each charging standard from A through
 * E.
 */
namespace brareria.FeeCtrl.DirectFee
{
	/// <summary>
	/// InstrumentFeeTable 的摘要说明。
	/// </summary>
	internal class InstrumentFeeTable :OtherFeeTableBase_MultiColumn 
	{
        public InstrumentFeeTable (ProjectKind pk):base(pk,"仪表使用费",new string[]{"计费标准A","计费标准B","计费标准C","计费标准D","计费标准E"})
        {
		}

	}
}
