using System.Linq;

namespace ValbeZa.Plugins.Instruments
{
    public static class OptionsChainExt
    {
        /// <summary>
        /// A chain value in percent of the middle strike of the chain's master expiry (the chain holds no price of
        /// its master instrument; the middle strike stands nearest to it); the value itself when that expiry has
        /// no strikes.
        /// </summary>
        public static double GetRelativeValue(this IOptionsChain chain, double value, OptionChainColumn column)
        {
            var strikes = chain.Options != null && chain.Options.ContainsKey(chain.MasterExpiry)
                ? chain.GetStrikes(chain.MasterExpiry).OrderBy(s => s).ToArray()
                : new double[0];
            if (strikes.Length == 0 || strikes[strikes.Length / 2] == 0)
                return value;
            return value / strikes[strikes.Length / 2] * 100.0;
        }
    }
}
