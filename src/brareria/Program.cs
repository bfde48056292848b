using System;
using System.Threading;
using System.Windows.Forms;

namespace brareria
{
	/// <summary>
	/// The start: runs the main window on an STA thread, with the project file named on the
	/// command line if there is one. An exception that escapes an event handler is shown in the
	/// ThreadExceptionDialog, as .NET does by default: Continue goes on, Quit ends the program.
	/// </summary>
	internal static class Program
	{
		[STAThread]
		private static void Main(string[] args)
		{
			Thread thread = new Thread(() =>
			{
				Application.ThreadException += (s, e) =>
				{
					using (ThreadExceptionDialog dlg = new ThreadExceptionDialog(e.Exception))
					{
						if (dlg.ShowDialog() == DialogResult.Abort)
						{
							Application.Exit();
							Environment.Exit(0);
						}
					}
				};
				成捷迅概预算主窗口.InitializeComponent1(args.Length > 0 ? args[0] : null);
			});
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start();
			thread.Join();
		}
	}
}
