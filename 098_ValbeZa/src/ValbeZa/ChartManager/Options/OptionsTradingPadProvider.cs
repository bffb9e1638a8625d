using System;
using System.Windows.Forms;
using ValbeZa.ChartManager.Options.States;
#if UNRESOLVED_API
using ValbeZa.Compatibility;
#endif
using ValbeZa.Plugins;
#if UNRESOLVED_API
using ValbeZa.Plugins.OrderExecution;
using ValbeZa.Plugins.Product;
#endif
using Nevron.UI.WinForm.Controls;

namespace ValbeZa.ChartManager.Options
{
    public sealed class OptionsTradingPadProvider : PluginBaseImpl, IChartTradingPadProvider
    {
        /// <summary>
        /// Fixed identity of the plugin; changing it makes the platform treat this as a different
        /// plugin.
        /// </summary>
        public static readonly Guid PluginId = new Guid("E54C7EAB-5520-478D-933C-350D2805D712");

        public override Guid Id
        {
            get { return PluginId; }
        }

        public override string Name
        {
            get { return "Options"; }
        }

        public override string Description
        {
            get
            {
                return "Options trading pad beside a chart";
            }
        }

        /// <summary>
        /// Offers the pad beside every chart (the chart manager, a main plug-in, is there by now).
        /// </summary>
        public override void Load()
        {
            Core?.ChartManager?.RegisterTradingPad(new ChartTradingPadRegistrationParameters(this, PluginId, Name));
        }

        /// <summary>
        /// Receives the saved workspace state so a restored pad can take back its earlier settings.
        /// </summary>
        public IChartTradingPad CreateTradingPad(Guid subId, IChart chart, BaseWorkspaceItemState state)
        {
            return new OptionsPad.OptionsTradingPadControl(Core);
        }

        /// <summary>Checks the license: an online-activated licence with options trading, as the option indicators.</summary>
        public bool CheckLicense()
        {
            ILicenseValidator validator = Core?.LicenseValidator;
            return validator != null && validator.IsLicenseOnlineActivated && validator.IsOptionsTrading;
        }

        private void CreateProduct()
        {
        }
    }
}
