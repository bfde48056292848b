using System;
using System.Windows.Forms;

namespace brareria.GARLETORCommonBFrm
{
	/// <summary>
	/// Toolbar of command buttons. A click executes the button's command; while the program is
	/// idle the commands of the buttons are updated, so the buttons are enabled, disabled and
	/// pushed as the program's state changes. It shows the images of the commands' image list.
	/// </summary>
	public class CommandToolBar : ToolBar
	{
		private bool m_bIdleAttached = false;

		public CommandToolBar()
		{
		}

		protected override void OnButtonClick(ToolBarButtonClickEventArgs e)
		{
			base.OnButtonClick(e);
			CommandToolBarButton button = e.Button as CommandToolBarButton;
			if (button != null)
				button.Command.Execute();
		}

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			if (!m_bIdleAttached)
			{
				Application.Idle += new EventHandler(this.Application_Idle);
				m_bIdleAttached = true;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (m_bIdleAttached)
			{
				Application.Idle -= new EventHandler(this.Application_Idle);
				m_bIdleAttached = false;
			}
			base.Dispose(disposing);
		}

		private void Application_Idle(object sender, EventArgs e)
		{
			UpdateButtons();
		}

		/// <summary>
		/// Has the command of every button updated.
		/// </summary>
		public void UpdateButtons()
		{
			foreach (ToolBarButton item in this.Buttons)
			{
				CommandToolBarButton button = item as CommandToolBarButton;
				if (button == null)
					continue;
				if (this.ImageList == null && button.Command.ImageList != null)
					this.ImageList = button.Command.ImageList;
				button.Command.Update();
			}
		}
	}
}
