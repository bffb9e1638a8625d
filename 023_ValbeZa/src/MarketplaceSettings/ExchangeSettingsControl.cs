/*
 * Shows and edits a marketplace manager's exchange descriptions on a settings page. LoadSettings
 * or ResetSettings fills the shared exchanges array, from the manager or from its defaults, and
 * hands it to the overridable LoadSettings hook. SaveSettings passes the same array to the Save
 * hook and then writes each entry back to the manager. A save therefore pushes whatever was last
 * loaded or reset. The exchange time zone is looked up once in the constructor, trying a Windows
 * zone id first and an IANA id second.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValbeZa.MarketplaceManager;
using ValbeZa.Plugins;
using System.Windows.Forms;
using ValbeZa.Controls;
using ValbeZa.Helper;

namespace MarketplaceSettings
{
    internal class ExchangeSettingsControl : GuiSettingsBaseControl
    {
        protected readonly TimeZoneInfo ExchangeTimeZone;
        protected readonly MarketplaceManager Marketplace;
        /// <summary>
        /// Told when the page's grid rows change before they are committed.
        /// </summary>
        protected EventHandler RowsChanged;
        /// <summary>
        /// Starts empty, so a save before any load writes nothing to the manager.
        /// </summary>
        private ExchangeDescription[] exchanges = new ExchangeDescription[0];

        public ExchangeSettingsControl()
        {
        }

        public ExchangeSettingsControl(MarketplaceManager manager):this()
        {
            // Under Mono on Linux the zone stands under its IANA id only.
            ExchangeTimeZone = MarketplaceManager.DelegateCache.FindTimeZone("W. Europe Standard Time") ?? MarketplaceManager.DelegateCache.FindTimeZone("Europe/Berlin");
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
        /// Save runs before the loop, so changes a subclass makes to the entries reach the manager.
        /// </summary>
        public sealed override void SaveSettings(bool forceSave = true)
        {
            Save(exchanges);
            foreach (var exchange in exchanges)
                Marketplace.SetExchangeDescription(exchange);
        }

        public override void VerifySettings()
        {
            
        }

        public sealed override void LoadSettings()
        {
            // Null descriptions are dropped before the cast.
            exchanges = Marketplace.ExchangeDescriptions.Where(d => d != null).Cast<ExchangeDescription>().ToArray();
            LoadSettings(exchanges);
        }

        public override void ResetSettings()
        {
            exchanges = Marketplace.GetDefaultSettings().ToArray();
            LoadSettings(exchanges);
        }
    }
}
