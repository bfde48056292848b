using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// The program keeps one project connection in NorvaNia.Tool, as it did: tests that open project
// files run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace brareria.Tests
{
	/// <summary>
	/// The main view's Load starts a thread that shows GridControlForm, which loads the 表二 report
	/// layout and closes itself (PrintAllReportPage.InitialGridControl). Under Mono, UI threads that
	/// wait for X events can take each other's events and hang, so a test that shows the main view
	/// lets that thread end before the next test: Begin before the view is shown, End after.
	/// </summary>
	static class GridControlWarmUp
	{
		static SortedList Reports
		{
			get { return (SortedList)typeof(QuameDex.PrintReport.直接打印单表).GetField("m_sorted表文件名2报表", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null); }
		}

		static bool Loaded
		{
			get { lock (Reports.SyncRoot) return Reports.Keys.Cast<string>().Any(k => k.Contains("表二显示表")); }
		}

		public static void Begin()
		{
			lock (Reports.SyncRoot)
				Reports.Clear();
		}

		/// <summary>Waits (20 s at most) until the layout is loaded and the form is gone; a form still open is asked to close on its own thread.</summary>
		public static void End()
		{
			DateTime deadline = DateTime.Now.AddSeconds(20);
			for (; DateTime.Now < deadline; Thread.Sleep(100))
			{
				Form[] left;
				try { left = Application.OpenForms.OfType<GridControlForm>().ToArray(); }
				catch (InvalidOperationException) { continue; }
				if (Loaded && left.Length == 0)
					return;
				foreach (Form f in left.Where(f => f.IsHandleCreated))
					f.BeginInvoke(new MethodInvoker(f.Close));
			}
		}
	}
}
