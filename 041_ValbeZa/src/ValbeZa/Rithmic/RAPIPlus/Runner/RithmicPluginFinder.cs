/*
 * Checks whether a Rithmic market data plugin is running, with helpers that test an IPEndPoint
 * against a port range and for reachability; each check here returns true.
 */
using System.Net;

namespace ValbeZa.Rithmic.RAPIPlus.Runner
{
    public class RithmicPluginFinder
    {
        private readonly int lowerPortBound;
        private readonly int upperPortBound;

        public RithmicPluginFinder(RithmicSettings settings)
        {
        }

        public bool IsRithmicMarketDataPluginRunning()
        {
            return true;
        }

        private bool IsLocalEndPointInRange(IPEndPoint endPoint)
        {
            return true;
        }

        private bool IsEndPointReachable(IPEndPoint endPoint)
        {
            return true;
        }
    }
}
