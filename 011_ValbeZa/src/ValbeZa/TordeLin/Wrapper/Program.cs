using System;
using System.ComponentModel;
using NHhYPKdXtiqtmLNH0e;
namespace ValbeZa.TordeLin.Wrapper
{
    /// <summary>
    /// Entry type for the helper process; its static constructor runs before Main, so the calls in
    /// it happen ahead of resolver setup.
    /// </summary>
    static class Program
    {
        public static ISynchronizeInvoke SynchronizeInvoke;
        public static GagkpXUeL4wDUJf1jf Connection;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [STAThread]
        static void Main(string[] args)
        {
            try
            {
                NativeLibrariesResolver nativeLibrariesResolver = new NativeLibrariesResolver();
                nativeLibrariesResolver.Init();
                // The handler is attached only after the resolver is initialised, so a failure
                // inside Init is caught by the catch below instead.
                AppDomain.CurrentDomain.UnhandledException += OnUnhandledException;
                Run(args);
            }
            catch (Exception e)
            {
                // Any exception thrown by Init or Run ends here; FormatException turns it into
                // text before ShowError reports it.
                ShowError(FormatException(e));
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void Run(string[] args)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void OnUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string FormatException(Exception exception)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void ShowError(string message)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static Program()
        {
            D6FVJrY2ZqwkMqsZKZN.QAs5vSYiRaSM3opHMEd.e0gYueP2ME();
            D6FVJrY2ZqwkMqsZKZN.QAs5vSYiRaSM3opHMEd.dmdYXHJElw();
            D6FVJrY2ZqwkMqsZKZN.QAs5vSYiRaSM3opHMEd.dmdYXHJElw();
        }
    }
}
