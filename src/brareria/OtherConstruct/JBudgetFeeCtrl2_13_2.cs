namespace brareria.OtherConstruct
{
	/// <summary>
	/// 大型施工机械调遣费 of the long-distance overhaul edition: the same table of the fee bank as
	/// JBudgetFeeCtrl_13_2.
	/// </summary>
	public class JBudgetFeeCtrl2_13_2 : JBudgetFeeCtrl_13_2
	{
	}
}
