/*
 * Declares the trading features as FeatureBase subclasses. Each one pairs a fixed Name with an
 * IsAvailable rule read from Core.LicenseValidator. Eight of the nine require the Base or Mercury
 * license; DynamicOrdersFeature alone depends on Andromeda. Each constructor only passes the core
 * on to the base class.
 */
using ValbeZa.Plugins;
using ValbeZa.Plugins.Features;

namespace ValbeZa.TradingGui
{
   // now orders available for Base and Mercury
    internal sealed class OrdersFeature : FeatureBase
    {
        public override string Name => "Orders";

        /// <summary>
        /// Expression-bodied, so availability is re-read from the validator on every access rather
        /// than fixed at construction.
        /// </summary>
        public override bool IsAvailable => Core.LicenseValidator.IsBase || Core.LicenseValidator.IsMercury;

        public OrdersFeature(ICore core)
            : base(core)
        {
        }
    }

   // trades is present for Base and Mercury
    internal sealed class TradesFeature : FeatureBase
    {
        public override string Name => "Trades";

        public override bool IsAvailable => Core.LicenseValidator.IsBase || Core.LicenseValidator.IsMercury;

        public TradesFeature(ICore core)
            : base(core)
        {
        }
    }
   
    // trade states
    internal sealed class TradeStatesFeature : FeatureBase
    {
        public override string Name => "TradeStates";

        public override bool IsAvailable => Core.LicenseValidator.IsBase || Core.LicenseValidator.IsMercury;

        public TradeStatesFeature(ICore core)
            : base(core)
        {
        }
    }

    // Executions are available for Base and Mercury
    internal sealed class ExecutionsFeature : FeatureBase
    {
        public override string Name => "Executions";

        public override bool IsAvailable => Core.LicenseValidator.IsBase || Core.LicenseValidator.IsMercury;

        public ExecutionsFeature(ICore core)
            : base(core)
        {
        }
    }
    // accounts
    internal sealed class AccountsFeature : FeatureBase
    {
        /// <summary>
        /// The name this feature reports is "TradingAccounts", not the class name, so anything
        /// matching on the name must use this string.
        /// </summary>
        public override string Name => "TradingAccounts";

        public override bool IsAvailable => Core.LicenseValidator.IsBase || Core.LicenseValidator.IsMercury;

        public AccountsFeature(ICore core)
            : base(core)
        {
        }
    }

    // orders log for Base and Mercury
    internal sealed class OrdersLogFeature : FeatureBase
    {
        /// <summary>
        /// The Base-or-Mercury check is repeated in each class, so changing the licensing of one
        /// feature means editing only its own IsAvailable.
        /// </summary>
        public override string Name => "OrdersLog";

        public override bool IsAvailable => Core.LicenseValidator.IsBase || Core.LicenseValidator.IsMercury;

        public OrdersLogFeature(ICore core)
            : base(core)
        {
        }
    }

    // Flatten for Base ant Mercury
    internal sealed class FlattenFeature : FeatureBase
    {
        public override string Name => "Flatten";

        public override bool IsAvailable => Core.LicenseValidator.IsBase || Core.LicenseValidator.IsMercury;

        public FlattenFeature(ICore core)
            : base(core)
        {
        }
    }

   // Dynamic orders are exclusive to Andromeda
    internal sealed class DynamicOrdersFeature : FeatureBase
    {
        public override string Name => "DynamicOrders";

        /// <summary>
        /// Availability depends only on IsAndromeda; the Base and Mercury checks play no part here.
        /// </summary>
        public override bool IsAvailable => Core.LicenseValidator.IsAndromeda;

        public DynamicOrdersFeature(ICore core)
            : base(core)
        {
        }
    }

   // Trades visualization
    internal sealed class TradeVisualizationFeature : FeatureBase
    {
        public override string Name => "TradeVisualization";

        public override bool IsAvailable => Core.LicenseValidator.IsBase || Core.LicenseValidator.IsMercury;

        /// <summary>
        /// As with the others, construction does nothing beyond handing the core to FeatureBase.
        /// </summary>
        public TradeVisualizationFeature(ICore core)
            : base(core)
        {
        }
    }
}
