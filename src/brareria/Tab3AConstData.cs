using System.Collections;

namespace brareria
{
	/// <summary>
	/// 表三甲共用的常量数据。
	/// </summary>
	public sealed class Tab3AConstData
	{
		/// <summary>
		/// 标准定额输入表列名到列序号的索引，第一个表三甲定额页初始化时建立，之后各页共用。
		/// </summary>
		public static Hashtable cx = null;

		private Tab3AConstData()
		{
		}
	}
}
