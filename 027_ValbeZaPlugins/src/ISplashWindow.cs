/*
 * A splash window with progress and description setters, a call updating both at once, and Invoke,
 * BeginInvoke and a value-returning Invoke that take delegates.
 */
using System;
using System.Windows.Forms;

namespace ValbeZa.Plugins
{
    public interface ISplashWindow : IWin32Window
    {
        bool IsValid { get; }

        double LoadingProgress { get; set; }
        string LoadingDescription { get; set; }

        void UpdateLoadingStatus(double progress, string description);
        void Invoke(Action action);
        void BeginInvoke(Action action);
        T Invoke<T>(Func<T> func);

		void ChangeWindowState();
	}
}
