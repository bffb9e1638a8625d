using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ValbeZa.Plugins;

namespace ScriptControls
{
    internal enum MsgBoxType
    {
        Yesno = MessageBoxButtons.YesNo
    }

    /// <summary>
    /// The message boxes and trading-configuration fields the gateway launcher uses.
    /// </summary>
    internal static class ScriptControl
    {
        /// <summary>The trading configuration's fields by name (none is set unless the program sets it).</summary>
        public static Dictionary<string, string> TradingConfigFields { get; } = new Dictionary<string, string>();

        /// <summary>The value of the trading configuration's field, empty when it is not set.</summary>
        public static string GetTradingConfigFieldValue(string fieldName)
        {
            string value;
            return TradingConfigFields.TryGetValue(fieldName, out value) ? value : string.Empty;
        }

        /// <summary>
        /// Shows a message box and hands its answer to the callback: through the core's message-box service,
        /// not waiting when modeless, else as a plain message box with the caption.
        /// </summary>
        public static void ShowMessageBox(string text, MsgBoxType type, string caption, Action<DialogResult> callback, MessageBoxIcon icon, bool modeless)
        {
            IMsgBoxService msgBox = CoreInstanse.Current?.GuiManager?.HostManager?.MsgBox;
            if (modeless && msgBox != null)
            {
                msgBox.ShowMessageModeless(text, (MessageBoxButtons)type, icon, callback);
                return;
            }
            callback?.Invoke(MessageBox.Show(text, caption, (MessageBoxButtons)type, icon));
        }
    }
}
