using System;
using System.Windows.Forms;

namespace brareria.GARLETORCommonBFrm
{
	/// <summary>
	/// Main menu whose items show their command's hint in a status-bar panel while highlighted.
	/// The panel gets its own text back when the menu closes.
	/// </summary>
	public class CoolMainMenu : MainMenu
	{
		private StatusBarPanel m_statusBarPanel = null;
		private string m_strSavedText = null;	// 菜单打开前状态栏的文字

		public CoolMainMenu()
		{
			this.Collapse += new EventHandler(this.CoolMainMenu_Collapse);
		}

		/// <summary>显示菜单提示的状态栏面板</summary>
		public StatusBarPanel StatusBarPanel
		{
			get { return m_statusBarPanel; }
			set { m_statusBarPanel = value; }
		}

		/// <summary>A highlighted item puts its hint in the panel.</summary>
		internal void ShowHint(string hint)
		{
			if (m_statusBarPanel == null)
				return;
			if (m_strSavedText == null)
				m_strSavedText = m_statusBarPanel.Text;
			m_statusBarPanel.Text = hint == null ? "" : hint;
		}

		private void CoolMainMenu_Collapse(object sender, EventArgs e)
		{
			if (m_statusBarPanel != null && m_strSavedText != null)
			{
				m_statusBarPanel.Text = m_strSavedText;
			}
			m_strSavedText = null;
		}
	}
}
