using System;
using System.Windows.Forms;
using ValbeZa.TordeLin.Wrapper;
using ValbeZa.ExtDfPattern;

namespace FeedLauncher
{
    static class Program
    {
		public static  System.ComponentModel.ISynchronizeInvoke  SyncInvoker;

		public static TordeLinWrapper FeedBridge;

		/// <summary>
		/// STA threading is needed for the Windows Forms timers and for COM objects that expect an
		/// apartment thread.
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			try
			{
				// trigger NativeLibrariesResolver
				var resolver = new ValbeZa.NativeLibrariesResolver();
				// Initialized first so that native libraries can be resolved before any type that
				// depends on them is loaded.
				resolver.Init();

				// Subscribed before Run, so exceptions thrown later on other threads are reported;
				// startup exceptions are caught below.
				AppDomain.CurrentDomain.UnhandledException += OnUnhandledException;
				Run(args);
			} catch (Exception ex) 
			{
				// Errors during startup are shown to the user instead of ending the process
				// silently.
				ShowStartupError(GetExceptionText(ex));
			}
		}

		/// <summary>
		/// Starts the wrapper on the pipes the arguments name, as the wrapper program does; the
		/// wrapper marshals through its program's synchronizer, so both fields get the control.
		/// </summary>
		static void Run(string[] args)
		{
			var control = new Control();
			SyncInvoker = ValbeZa.TordeLin.Wrapper.Program.Syncronizator = control;
			control.CreateControl();

			FeedBridge = new TordeLinWrapper();
			FeedBridge.Start(args);
			Application.Run();
		}

		static void OnUnhandledException(object sender, UnhandledExceptionEventArgs e)
		{
			var ex = e.ExceptionObject as Exception;
			ShowStartupError(ex != null ? GetExceptionText(ex) : string.Format("Fatal error: {0}", e.ExceptionObject));
		}

		public static String GetExceptionText(Exception exception)
        {
            return ValbeZa.TordeLin.Wrapper.Program.GetExceptionText(exception);
        }

        public static void ShowStartupError(String message)
        {
			ValbeZa.TordeLin.Wrapper.Program.ShowErrMsgBox(message);
		}
	}
}
