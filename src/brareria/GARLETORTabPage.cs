/*
 * A tab page holding a single modified flag, which only outside code sets.
 */
namespace brareria
{
	/// <summary>
	/// 主视图控件的标签页：记录页内数据是否改动。
	/// </summary>
	public class GARLETORTabPage : System.Windows.Forms.TabPage
	{
		private bool m_bModified = false;

		public bool IsModified
		{
			get { return m_bModified; }
			set { m_bModified = value; }
		}
	}
}
