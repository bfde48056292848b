using System;
using System.Threading;

namespace brareria
{
	/// <summary>
	/// The start: runs the main window on an STA thread, with the project file named on the
	/// command line if there is one.
	/// </summary>
	internal static class Program
	{
		[STAThread]
		private static void Main(string[] args)
		{
			Thread thread = new Thread(() => 成捷迅概预算主窗口.InitializeComponent1(args.Length > 0 ? args[0] : null));
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start();
			thread.Join();
		}
	}
}
