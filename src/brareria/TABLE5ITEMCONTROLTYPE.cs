namespace brareria
{
	/// <summary>
	/// 表五费用项的控制类型（单项工程表五甲数据项.控制类型，与 Enum_Char_Control 的控制ID 相同）
	/// </summary>
	public enum TABLE5ITEMCONTROLTYPE
	{
		/// <summary>不计算</summary>
		CONTROL_BY_100_PERCENT = 0,
		/// <summary>费用数值</summary>
		CONTROL_BY_FIXEDVALUE = 1,
		/// <summary>计算公式</summary>
		CONTROL_BY_FEE = 2,
		/// <summary>手动费率 公式</summary>
		CONTROL_BY_DIR_FEE = 3,
	}
}
