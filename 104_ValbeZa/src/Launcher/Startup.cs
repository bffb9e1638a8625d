/*
 * Initializes native library resolution, hooks a handler for unhandled exceptions, then builds a
 * TTClient from the arguments and runs a message loop with no form. Errors thrown during startup
 * and errors that go unhandled later both become report text shown through Program's error box.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using ValbeZa.TradingTechnologies.Wrapper;

namespace Launcher
{
	internal static class Startup
	{
		public static TTClient Host;

		[MethodImpl(MethodImplOptions.NoInlining)]
		[STAThread]
		private static void Main(string[] args)
		{
			try
			{
				new ValbeZa.NativeLibrariesResolver().Init();
				AppDomain.CurrentDomain.UnhandledException += Startup.OnUnhandledException;
				Startup.Run(args);
			}
			catch (Exception ex)
			{
				Startup.ReportError(Startup.BuildErrorReport(ex));
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void OnUnhandledException(object sender, UnhandledExceptionEventArgs e)
		{
			var ex = e.ExceptionObject as Exception;
			// ExceptionObject need not be an Exception, so other objects are reported by their
			// string form.
			ReportError(ex != null ? BuildErrorReport(ex) : $"Fatal error: {e.ExceptionObject}");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void Run(string[] args)
		{
			// The client serves the pipes the arguments name while the message loop runs.
			Host = new TTClient(args);
			// With no form, the loop keeps running until Application.Exit is called.
			Application.Run();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string BuildErrorReport(Exception exception)
		{
			return Program.GetExceptionText(exception);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void ReportError(string message)
		{
			Program.ShowErrMsgBox(message);
		}
	}
}
