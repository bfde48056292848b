using System;
using System.Windows.Forms;

namespace brareria.GARLETORCommonBFrm
{
	/// <summary>
	/// Toolbar button of a command: it shows the command's image and hint, follows its Enabled
	/// and Selected, and executes it when clicked (CommandToolBar). Given a DropDownMenu it gets
	/// a drop-down arrow that opens the menu.
	/// </summary>
	public class CommandToolBarButton : ToolBarButton
	{
		private Command m_command;

		public CommandToolBarButton(Command command)
		{
			m_command = command;
			this.ImageIndex = command.ImageIndex;
			this.ToolTipText = command.Hint != null ? command.Hint : command.Text.Replace("&", "");
			SyncWithCommand();
			command.Changed += new EventHandler(this.command_Changed);
		}

		public Command Command
		{
			get { return m_command; }
		}

		/// <summary>按钮的下拉菜单</summary>
		public new Menu DropDownMenu
		{
			get { return base.DropDownMenu; }
			set
			{
				base.DropDownMenu = value;
				this.Style = value != null ? ToolBarButtonStyle.DropDownButton : ToolBarButtonStyle.PushButton;
			}
		}

		private void command_Changed(object sender, EventArgs e)
		{
			SyncWithCommand();
		}

		private void SyncWithCommand()
		{
			this.Enabled = m_command.Enabled;
			this.Pushed = m_command.Selected;
		}
	}
}
