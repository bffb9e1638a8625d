/*
 * Abstract base over GuiControlsNavigator. Static predicates take a window title string, protected
 * helpers take a window handle, and FindMainWindowProcess returns a Process. The bodies shown
 * return true or null.
 */
using System;
using System.Diagnostics;
using ValbeZa.Helper.Gui;

namespace WindowNavigation
{
    internal abstract class WindowNavigator : GuiControlsNavigator
    {
        private static bool IsMainWindowTitle(string title)
        {
            return true;
        }

        protected bool IsWindowHandleValid(IntPtr windowHandle)
        {
            return true;
        }

        private static bool IsLoginWindowTitle(string title)
        {
            return true;
        }

        public static Process FindMainWindowProcess()
        {
            return null;
        }

        protected static string GetWindowTitle(IntPtr windowHandle)
        {
            return null;
        }

        protected WindowNavigator()
        {
        }
    }
}
