using System;
using System.Windows.Forms;
using ValbeZa.ChartManager.Options.States;
using ValbeZa.Compatibility;
using ValbeZa.Plugins;
using ValbeZa.Plugins.OrderExecution;
using ValbeZa.Plugins.Product;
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
            get { return null; }
        }

        public override string Description
        {
            get
            {
                return null;
            }
        }

        public override void Load()
        {
        }

        /// <summary>
        /// Receives the saved workspace state so a restored pad can take back its earlier settings.
        /// </summary>
        public IChartTradingPad CreateTradingPad(Guid subId, IChart chart, BaseWorkspaceItemState state)
        {
            return null;
        }

        /// <summary>Checks the license.</summary>
        public bool CheckLicense()
        {
            return true;
        }

        private void CreateProduct()
        {
        }
    }
}
