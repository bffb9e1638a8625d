/*
 * Base for navigators that walk the GUI controls of a platform's windows, holding a caption fixed
 * by the subclass constructor. SunAwtFrame and SunAwtDialog are the window class names Java AWT
 * uses for its top-level frames and dialogs.
 */
namespace WindowNavigation
{
    #region using

    using System;
    using System.Diagnostics;
    using ValbeZa.Helper.Gui;

    #endregion

    internal abstract class WindowNavigatorBase : GuiControlsNavigator
    {
        #region static properties
        static readonly string[] AwtFrameClassNames = { "SunAwtDialog", "SunAwtFrame" };

        #endregion static properties

        private readonly string caption;

        #region public methods

        protected WindowNavigatorBase(string caption)
        {
            this.caption = caption;
        }

        /// <summary>
        /// Defaults to Windows; a subclass overrides this to report another system type.
        /// </summary>
        protected virtual DatafeedSystemType SystemType => DatafeedSystemType.Windows;

        protected string ReadWindowTitle()
        {
            return null;
        }

        protected bool IsValidWindowHandle(IntPtr handle)
        {
            return true;
        }

        public static Process FindJavaProcess(string caption, DatafeedSystemType systemType)
        {
            return null;
        }

        #endregion public methods
    }
}
