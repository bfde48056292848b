/*
 * Holds one named value tagged with a DataType and an integer SPID. Each typed getter checks the
 * tag before it casts and throws if the tag does not match. GetKey builds an ISKey from the same
 * name and SPID, which is the key type SPSymbolSortedList sorts by, and Clone copies every field
 * into a new symbol.
 */
using System;
using System.Windows.Forms;
namespace brareria
{
	public class SPSymbol
	{
		public string m_name;

		public DataType m_type;

		public object m_object;

		public int SPID;

		public bool m_bChanged = false;
		public override string  ToString()
		{
			return "the value of " + this.m_name + " is " + this.m_object.ToString();
		}

		public int IntValue
		{
			get
			{
				if (this.m_type == DataType.Int)
				{
					return (int )this.m_object;
				}
				throw new Exception("变量转换类型错误！变量不是整数！");
			}
		}
		public decimal DecimalValue
		{
			get
			{
				// This reads the value through ToString and decimal.Parse rather than a cast, so
				// the stored object need not be a boxed decimal; the parse follows the current
				// culture.
				if (this.m_type == DataType.Decimal)
				{
					return decimal.Parse(this.m_object.ToString());
				}
				throw new Exception("变量转换类型错误！变量不是小数！");
			}
		}
		public double DoubleValue
		{
			get
			{
				if (this.m_type == DataType.Double)
				{
					return (double)this.m_object;
				}
				throw new Exception("变量转换类型错误！变量不是双精度数！");
			}
		}
		public bool BoolValue
		{
			get
			{
				if (this.m_type == DataType.Bool)
				{
					return (bool)this.m_object;
				}
				throw new Exception("变量转换类型错误！变量不是BOOL类型！");
			}
		}
		public string StringValue
		{
			get
			{
				if (this.m_type == DataType.String)
				{
					return (string)this.m_object;
				}
				throw new Exception("变量转换类型错误！变量不是字符类型！");
			}
		}

		public bool Changed
		{
			get
			{
				return this.m_bChanged;
			}
		}

		public ISKey GetKey()
		{
			return new ISKey(this.m_name, this.SPID);
		}

		public SPSymbol Clone()
		{
			SPSymbol sPSymbol = new SPSymbol();
			sPSymbol.m_bChanged = this.m_bChanged;
			sPSymbol.m_name = this.m_name;
			// This assigns the same m_object reference, so a mutable stored object is shared by
			// the original and the copy.
			sPSymbol.m_object = this.m_object;
			sPSymbol.m_type = this.m_type;
			sPSymbol.SPID = this.SPID;
			return sPSymbol;
		}
	}
}
