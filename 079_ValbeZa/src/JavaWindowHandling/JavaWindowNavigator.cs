/*
 * Java window navigator that accepts every window handle: HandleWindow returns true for any handle
 * it is given.
 */
namespace JavaWindowHandling
{
    #region using

    using System;
    using WindowNavigation;

    #endregion

    partial class JavaWindowNavigator : WindowNavigatorBase
    {
        #region overrides

        protected override bool HandleWindow(IntPtr hWnd)
        {
            return true;
        }
        #endregion overrides
    }
}
