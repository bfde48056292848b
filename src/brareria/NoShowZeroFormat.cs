/*
 * Blanks zero values: GetFormat hands out this object as the ICustomFormatter, and Format returns
 * "" for null, DBNull or a numeric zero, else formats the value with the column's format string in
 * the current culture.
 */
using System;
using System.Globalization;

namespace brareria
{
	/// <summary>
	/// 零值不显示的格式：放在表格列的 DisplayFormat.Format 上，数值为零（或空）的单元格显示为空白，
	/// 其余的值按列的格式串显示。
	/// </summary>
	public class NoShowZeroFormat : IFormatProvider, ICustomFormatter
	{
		public NoShowZeroFormat()
		{
		}

		public object GetFormat(Type formatType)
		{
			if(formatType == typeof(ICustomFormatter))
			{
				return this;
			}
			return null;
		}

		public string Format(string format, object arg, IFormatProvider formatProvider)
		{
			if(arg == null || arg == DBNull.Value)
			{
				return "";
			}
			// Only these numeric types are tested: 0.00m gives "", but the string "0" prints as
			// is.
			if(arg is decimal || arg is double || arg is float || arg is int || arg is long || arg is short || arg is byte)
			{
				if(Convert.ToDecimal(arg) == 0)
				{
					return "";
				}
			}
			IFormattable formattable = arg as IFormattable;
			if(formattable != null)
			{
				return formattable.ToString(format, CultureInfo.CurrentCulture);
			}
			return arg.ToString();
		}
	}
}
