using System;
using TradingFeed;
using ValbeZa.ExtDfPattern;

namespace FeedLauncher
{
    static class Program
    {
		public static  System.ComponentModel.ISynchronizeInvoke  SyncInvoker;

		public static TradingFeed.DatafeedBridge FeedBridge;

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

		static void Run(string[] args)
		{
		}

		static void OnUnhandledException(object sender, UnhandledExceptionEventArgs e)
		{
		}

		public static String GetExceptionText(Exception exception)
        {
            return null;
        }

        public static void ShowStartupError(String message)
        {
		}
	}
}
