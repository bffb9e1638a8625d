/*
 * Reads and replaces the NMenuWindow held in NCommand's non-public field l11I1111I, and reports
 * whether that popup is open.
 */
using System;
using System.Reflection;
using ValbeZa.Helper.Reflection;
using Nevron.UI.WinForm.Controls;

namespace ValbeZa.Controls
{
    public static class NCommandExtentions
    {
        /// <summary>
        /// Built once when the type loads, so each read avoids reflection. SetMenuWindow looks the
        /// field up again on every call.
        /// </summary>
        private static readonly Func<NCommand, NMenuWindow> menuWindowGetter = ExpressionsExt.GetFieldAccessor<NCommand, NMenuWindow>("l11I1111I");

        public static bool IsPopupShown(this NCommand command)
        {
            var window = command.GetMenuWindow();

            // A command with no menu window stored counts as not shown.
            if (window == null)
                return false;

            return window.IsOpen;
        }

        public static NMenuWindow GetMenuWindow(this NCommand command)
        {
            return menuWindowGetter(command);
        }

        public static void SetMenuWindow(this NCommand command, NMenuWindow window)
        {
            var field = typeof(NCommand).GetField("l11I1111I", BindingFlags.Instance | BindingFlags.NonPublic);
            field.SetValue(command, window);
        }
    }
}
