/*
 * Settable message box options: an id, Windows Forms MessageBoxOptions, a nullable preferred
 * width, and custom button captions by key.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace ValbeZa.Plugins
{
    public interface IMsgBoxParameter
    {
        string Id { get; set; }

        MessageBoxOptions Options { get; set; }

        int? PreferableWidth { get; set; }

        Dictionary<string, string> CustomButtonNames { get; set; }
    }
}
