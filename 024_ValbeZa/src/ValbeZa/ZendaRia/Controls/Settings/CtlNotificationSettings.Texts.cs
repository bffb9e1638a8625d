using System;
using ValbeZa.Plugins;

namespace ValbeZa.ZendaRia.Controls.Settings
{
    /// <summary>
    /// The notification panel's texts (the designer leaves placeholders) and its state before the user is online.
    /// </summary>
    public partial class CtlNotificationSettings
    {
        /// <summary>
        /// Logging on at the start is the community's choice, not the panel's: its box stays off until settings
        /// are read.
        /// </summary>
        private void InitOnline()
        {
            ckbStartupAutoLogon.Enabled = false;
        }

        private void UpdateGUILanguage()
        {
            gbStartup.Text = "System Notifications";
            ckbStartupAutoLogon.Text = "Log on at start-up";
            cbPopupOnNewMessage.Text = "Pop-up on a new message";
            cbSoundOnNewMessage.Text = "Sound on a new message";
            cbSoundOnTrade.Text = "Sound on a trade";
            cbPopupOnStrategyScriptError.Text = "Pop-up on a strategy script error";
            cbAutoClose.Text = "Close pop-ups automatically";
        }
    }

    /// <summary>
    /// Tells the community's pop-ups that the user changed when they show.
    /// </summary>
    public static class ZendaRiaBalloonTooltip
    {
        public static event EventHandler<EventArgs<IZendaRiaSettings>> SettingsChanged;

        public static void EventEmit(IZendaRiaSettings settings)
        {
            SettingsChanged?.Invoke(null, new EventArgs<IZendaRiaSettings>(settings));
        }
    }
}

namespace ValbeZa.ZendaRia
{
    /// <summary>
    /// The notification choices in force in the plug-in, as the settings panel last saved them.
    /// </summary>
    internal static class Resources
    {
        public static bool SoundOnNewMessage { get; set; }
        public static bool SoundOnTrade { get; set; }
        public static bool PopupAutoClose { get; set; }
    }
}
