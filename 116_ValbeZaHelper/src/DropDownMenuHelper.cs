/*
 * Keeps a menu item's drop-down filled from a callback. The constructor subscribes to
 * DropDownOpening and builds once, and every opening rebuilds from a freshly requested command
 * list. Rebuild first disposes the previous sub-items and their MenuCommand tags, then adds one
 * ToolStripMenuItem per command and sets the parent's Enabled flag. Dispose unsubscribes and
 * clears, so the helper owns both the sub-items and the commands it was handed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace ValbeZa.Helper
{
    public class DropDownMenuHelper : IDisposable
    {
        /// <summary>
        /// Parent item whose DropDownItems this helper fills and clears; items in that collection
        /// are disposed on every rebuild.
        /// </summary>
        private readonly ToolStripMenuItem _item;

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public DropDownMenuHelper(ToolStripMenuItem item, System.Func<List<MenuCommand>> commandsCallback)
        {
            // Both fields must be assigned before Rebuild runs, since Rebuild reads the callback
            // and the item.
            _item = item;
            _commandsCallback = commandsCallback;
            // Rebuilding on each opening means Checked and Enabled reflect the commands' state at
            // open time, not at construction.
            _item.DropDownOpening += HandleDropDownOpening;
            // Builds once up front so the parent's Enabled flag is right before the menu is first
            // opened.
            Rebuild();
        }

        /// <summary>
        /// Called on every rebuild; a null result is treated like an empty list.
        /// </summary>
        private readonly System.Func<List<MenuCommand>> _commandsCallback;

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private void HandleDropDownOpening(object sender, System.EventArgs e)
        {
            Rebuild();
        }

        /// <summary>
        /// One item for each command; the item stays enabled while it has commands.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private void Rebuild()
        {
            // The previous sub-items and their commands are disposed before the new ones are
            // added.
            ClearItems();
            // Each sub-item keeps its command in Tag so ClearItems can dispose it later. Checked
            // and Enabled are copied now and only change on the next rebuild.
            foreach (var command in _commandsCallback() ?? new List<MenuCommand>())
                _item.DropDownItems.Add(new ToolStripMenuItem(command.Text, command.Image, command.OnClick) { Checked = command.IsChecked, Enabled = command.IsEnabled, Tag = command });
            // For example, three commands give Count 3 and the item is enabled; a null or empty
            // list gives 0 and the item is disabled.
            _item.Enabled = _item.DropDownItems.Count > 0;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void Dispose()
        {
            // Unsubscribing means the menu item's event no longer references this helper, so later
            // openings do not rebuild.
            _item.DropDownOpening -= HandleDropDownOpening;
            ClearItems();
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private void ClearItems()
        {
            // The loop runs over a snapshot list, so the live collection is not enumerated while
            // its items are being disposed.
            foreach (var item in _item.DropDownItems.Cast<ToolStripItem>().ToList())
            {
                (item.Tag as MenuCommand)?.Dispose();
                // Any item is disposed here, whether or not its Tag held a MenuCommand.
                item.Dispose();
            }
            _item.DropDownItems.Clear();
        }
    }
}
