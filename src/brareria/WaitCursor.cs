using System;
using System.Windows.Forms;

namespace brareria
{
	/// <summary>
	/// 等待光标：在 using 块内把窗口（及整个程序）的光标设为等待光标，块结束时恢复原来的光标。
	/// 用法：using (new WaitCursor(this.FindForm())) { ... }
	/// </summary>
	public class WaitCursor : IDisposable
	{
		private Control m_owner;
		private Cursor m_oldOwnerCursor;
		private Cursor m_oldCurrentCursor;

		public WaitCursor(Control owner)
		{
			m_owner = owner;
			m_oldCurrentCursor = Cursor.Current;
			// FindForm() gives null for a control not placed on a form; then only the
			// application cursor changes.
			if (m_owner != null)
			{
				m_oldOwnerCursor = m_owner.Cursor;
				m_owner.Cursor = Cursors.WaitCursor;
			}
			Cursor.Current = Cursors.WaitCursor;
		}

		public void Dispose()
		{
			if (m_owner != null)
			{
				m_owner.Cursor = m_oldOwnerCursor;
				m_owner = null;
			}
			Cursor.Current = m_oldCurrentCursor;
		}
	}
}
