/*
 * Describes one toolbar entry: id, position, name, command, visibility, checked, enabled and
 * separator flags, an image given directly or through an ImageList, tooltip, font, style and
 * sub-items, with click, popup, select and deselect events. Sub-items are only read through
 * SubItems, and IToolbarManager creates and deletes entries.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ValbeZa.Plugins
{
    public interface IToolbarItem
    {
        int Id { get; }
        int Position { get; set; }
        string Name { get; set; }
        Command Command { get; set; }
        bool IsVisible { get; set; }
        bool Checked { get; set; }
        bool Enabled { get; set; }
        bool IsSeparator { get; set; }
        ImageList ImageList { get; set; }

        int ImageIndex { get; set; } // index in Imagelist to be displayed on Toolbar
        Image Image { get; set; }
        string Tooltip { get; set; }
        /// <summary>
        /// Click uses a command event handler type from the UI library, unlike the plain
        /// EventHandler of Popup, Select and Deselect.
        /// </summary>
        event Nevron.UI.WinForm.Controls.CommandEventHandler Click;

        bool AlwaysDropDown { get; set; }
        Font Font { get; set; }
        ToolbarItemStyle ItemStyle { get; set; }

        IEnumerable<IToolbarItem> SubItems { get; }

        event EventHandler Popup;
        event EventHandler Select;
        event EventHandler Deselect;
    }
}
