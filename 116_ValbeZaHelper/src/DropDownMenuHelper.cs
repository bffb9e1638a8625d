using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace ValbeZa.Helper
{
    /// <summary>
    /// Ties a menu item's drop-down to a callback that supplies its commands, and is disposable.
    /// </summary>
    public class DropDownMenuHelper : IDisposable
    {
        private readonly ToolStripMenuItem _item;

        /// <summary>
        /// The callback returns the command list, which lets the items be produced on demand
        /// instead of fixed at construction.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public DropDownMenuHelper(ToolStripMenuItem item, System.Func<List<MenuCommand>> commandsCallback)
        {
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private void HandleDropDownOpening(object sender, System.EventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private void Rebuild()
        {
        }

        /// <summary>
        /// Dispose should run before the menu item is discarded, so no handler attached to it
        /// outlives this helper.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void Dispose()
        {
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private void ClearItems()
        {
        }
    }
}
