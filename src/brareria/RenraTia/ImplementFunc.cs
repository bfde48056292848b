/*
 * Pairs a description text with one TREEITEMDATA table item for the import list. Both values are
 * fixed by the constructor and read back through getter-only properties, so an instance never
 * changes after it is built.
 */
namespace brareria.RenraTia
{
	/// <summary>
	/// 可导入的一项数据：说明文字与对应的表格项（ImportImplementOfAll.EnumFunctionCode 的元素）。
	/// </summary>
	public class ImplementFunc
	{
		private string m_strCodeDesc;
		private TREEITEMDATA m_funcCode;

		public ImplementFunc(string codeDesc, TREEITEMDATA funcCode)
		{
			m_strCodeDesc = codeDesc;
			m_funcCode = funcCode;
		}

		/// <summary>
		/// 说明文字
		/// </summary>
		public string CodeDesc
		{
			get { return m_strCodeDesc; }
		}

		/// <summary>
		/// 对应的表格项
		/// </summary>
		public TREEITEMDATA FuncCode
		{
			get { return m_funcCode; }
		}
	}
}
