using System;

namespace brareria.GARLETORCommonBFrm
{
	/// <summary>
	/// Handler of a command request: an execute or update handler, or the set's Filter.
	/// </summary>
	public delegate void CommandEventHandler(Command command, CommandEventArgs e);

	/// <summary>
	/// One request to a command: carry it out (execute) or refresh its state (update).
	/// </summary>
	public class CommandEventArgs : EventArgs
	{
		private readonly Command m_command;
		private readonly bool m_bExecute;

		public CommandEventArgs(Command command, bool bExecute)
		{
			m_command = command;
			m_bExecute = bExecute;
		}

		public Command Command
		{
			get { return m_command; }
		}

		/// <summary>true: execute request; false: update request</summary>
		public bool IsExecute
		{
			get { return m_bExecute; }
		}

		/// <summary>
		/// Passes the request to the command's execute or update handler.
		/// </summary>
		public void Route()
		{
			m_command.Route(this);
		}
	}
}
