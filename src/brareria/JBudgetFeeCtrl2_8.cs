namespace brareria
{
	/// <summary>
	/// 预备费 of the long-distance overhaul edition: the same 预备费 table of the fee bank as
	/// JBudgetFeeCtrl_14.
	/// </summary>
	public class JBudgetFeeCtrl2_8 : JBudgetFeeCtrl_14
	{
	}
}
