using System.Collections.Generic;
using System.Drawing;
using ValbeZa.API;
using ValmeTor.Stop_PivotMedium;

// The namespaces that the old-dialect script's using lines name and that hold nothing it uses.
namespace ValbeZa.Plugins.Alerts { }
namespace ValbeZa.Plugins.Backtester { }
namespace ValbeZa.Plugins.Kpis { }
namespace ValbeZa.Plugins.Screeners { }
// The user controls, the datafeed and quick trading.
namespace ValbeZa.UserControls { }
namespace ValbeZa.UserControls.Resources { }
namespace ValbeZa.UserControls.Analytics { }
namespace ValbeZa.DataFeed { }
namespace ValbeZa.DataFeed.FastTick { }
namespace ValbeZa.QuickTrade { }

namespace ValbeZa.UserCode
{
    /// <summary>
    /// An old-dialect user script: an indicator whose output series are its Values, started by OnStart when it is
    /// set up.
    /// </summary>
    public abstract class UserScript : IndicatorBase
    {
        protected IList<DataSeries> Values => Outputs;

        protected virtual void OnStart()
        {
        }

        protected override void OnInit()
        {
            OnStart();
        }
    }
}

namespace ValmeTor.Stop_PivotMedium
{
    /// <summary>
    /// The escort strategies a marker script can start.
    /// </summary>
    public enum EscortStrategyDefinitions
    {
        PivotMedium_Marker_Stop,
    }

    /// <summary>
    /// Starts an escort strategy for a marker script: the script gets the strategy's series (stop, signal, trigger and
    /// escort snail, in that order) and is kept, by its name, with the definition it started.
    /// </summary>
    public static class EscortParent
    {
        private static readonly Dictionary<string, EscortStrategyDefinitions> started = new Dictionary<string, EscortStrategyDefinitions>();

        public static IDictionary<string, EscortStrategyDefinitions> Started => started;

        public static void FactoryNewEscortStrategy(ValbeZa.UserCode.UserScript script, string name, EscortStrategyDefinitions definition)
        {
            foreach (var output in new[] { "Stop", "Signal", "IsTrigger", "EscortSnail" })
                script.Add(new OutputDescriptor(Color.Orange, output));
            lock (started)
                started[name] = definition;
        }
    }
}
