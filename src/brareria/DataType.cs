/*
 * Gives Int, Decimal, Double, String and Boolean the values 0 to 4. Because the aliases share
 * those values, a switch can list only one name per value, and ToString may return any alias name.
 */
namespace brareria
{
	/// <summary>
	/// 变量数据类型（GlobalVariantList / SPSymbol）。各部分代码对同一类型用了不同的名字，
	/// 每种类型只有一个成员，其余写法都指向它。
	/// </summary>
	public enum DataType
	{
		/// <summary>整数</summary>
		Int = 0,
		INT = Int,
		T_INT = Int,
		integerType = Int,
		EnumInListBox = Int,
		IntIndicate = Int,

		/// <summary>小数（费用、费率、数量）</summary>
		Decimal = 1,
		DECIMAL = Decimal,
		DT_DECIMAL = Decimal,
		dtDecimal = Decimal,
		dt_decValue = Decimal,
		typeDecimal = Decimal,
		DataDecimal = Decimal,
		dt费用值 = Decimal,
		CurrencyType = Decimal,
		PointIndicate = Decimal,
		FLOAT = Decimal,
		TYPE_FLOAT = Decimal,
		/// <summary>
		/// DOUBLE, T_DOUBLE and DATATYPE_DOUBLE equal Decimal (1), not Double (2).
		/// </summary>
		DOUBLE = Decimal,
		T_DOUBLE = Decimal,
		DATATYPE_DOUBLE = Decimal,

		/// <summary>双精度数</summary>
		Double = 2,

		/// <summary>字符串</summary>
		String = 3,
		STRING = String,
		DT_STRING = String,
		T_STR = String,
		TYPE_STRING = String,
		RationControl = String,

		/// <summary>布尔值</summary>
		Boolean = 4,
		Bool = Boolean,
		BOOL = Boolean,
		DT_BOOL = Boolean,
		T_BOOL = Boolean,
		TYPE_BOOLEAN = Boolean,
		tagBoolean = Boolean,
		BooleanIndicate = Boolean,
	}
}
