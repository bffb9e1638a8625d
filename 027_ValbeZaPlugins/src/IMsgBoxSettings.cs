/*
 * Settings for one message box. They hold an id, Windows Forms MessageBoxOptions, custom button
 * names keyed by string, and a time span for choosing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ValbeZa.Plugins
{
    public interface IMsgBoxSettings
    {
        string Id { get; set; }
        MessageBoxOptions Options { get; set; }
        /// <summary>
        /// Width and default button are nullable, so either can be left without a value.
        /// </summary>
        int? PreferableWidth { get; set; }

        Dictionary<string, string> CustomButtonNames { get; set; }

        MessageBoxDefaultButton? DefaultButton { get; set; }

        TimeSpan TimeToChoose { get; set; }
    }
}
