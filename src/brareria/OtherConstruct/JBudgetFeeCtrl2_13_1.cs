namespace brareria.OtherConstruct
{
	/// <summary>
	/// 施工人员调遣费 of the long-distance overhaul edition: the same two tables of the fee bank as
	/// JBudgetFeeCtrl_13_1.
	/// </summary>
	public class JBudgetFeeCtrl2_13_1 : JBudgetFeeCtrl_13_1
	{
	}
}
