namespace brareria
{
	/// <summary>
	/// 费用控制类型（控制ID，0 为不计算）
	/// </summary>
	public enum Enum_Char_Control
	{
		费用数值 = 1,
		计算公式 = 2,
		手动费率_公式 = 3,
	}
}
