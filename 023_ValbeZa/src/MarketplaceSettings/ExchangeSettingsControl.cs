using System;
using System.Collections.Generic;
using ValbeZa.MarketplaceManager;
using ValbeZa.Plugins;
using System.Windows.Forms;
using ValbeZa.Controls;
using ValbeZa.Helper;

namespace MarketplaceSettings
{
    /// <summary>
    /// Subclasses customise saving and loading through the protected virtual overloads, because the
    /// public entry points below are sealed.
    /// </summary>
    internal class ExchangeSettingsControl : GuiSettingsBaseControl
    {
        /// <summary>
        /// Readonly fields are assigned only in the manager constructor. When the parameterless
        /// constructor is used, both stay null.
        /// </summary>
        protected readonly TimeZoneInfo ExchangeTimeZone;
        protected readonly MarketplaceManager Marketplace;

        public ExchangeSettingsControl()
        {
        }

        public ExchangeSettingsControl(MarketplaceManager manager):this()
        {
            // FindSystemTimeZoneById throws TimeZoneNotFoundException when the id is absent on the
            // machine, which makes construction fail.
            ExchangeTimeZone = TimeZoneInfo.FindSystemTimeZoneById("W. Europe Standard Time");
            Marketplace = manager;
        }

        protected static string FormatDuration(TimeSpan duration)
        {
            return null;
        }

        protected static void ConfigureComboColumn(AlroniaDataGridViewComboBoxColumn column)
        {
        }

        protected static string ToCellText(object value)
        {
            return null;
        }

        protected static string ToDisplayText(object value)
        {
            return null;
        }

        protected static string FormatWithPattern(object value, string pattern)
        {
            return null;
        }

        protected virtual void Save(ExchangeDescription[] exchanges)
        {
        }

        protected virtual void LoadSettings(IEnumerable<IExchangeDescription> exchangeDescriptions)
        {
        }

        /// <summary>
        /// Sealed, so derived panels cannot replace the save entry point itself.
        /// </summary>
        public sealed override void SaveSettings(bool forceSave = true)
        {
        }

        public override void VerifySettings()
        {
            
        }

        public sealed override void LoadSettings()
        {
        }

        public override void ResetSettings()
        {
        }
    }
}
