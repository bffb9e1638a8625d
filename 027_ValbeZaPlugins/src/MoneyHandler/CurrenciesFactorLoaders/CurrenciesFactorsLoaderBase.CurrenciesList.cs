using System;
using System.Linq;

namespace ValbeZa.Plugins.MoneyHandler.CurrenciesFactorLoaders
{
    public delegate void CurrenciesFactorsLoaderCallback(CurrenciesFactorsLoaderCalbackState state);

    public abstract partial class CurrenciesFactorsLoaderBase
    {
        /// <summary>
        /// The codes of every known currency, comma separated, as the rate services take them.
        /// </summary>
        protected static string GenerateCurrenciesList()
        {
            return string.Join(",", Enum.GetNames(typeof(Currencies)).Where(name => name != Currencies.Unknown.ToString()));
        }
    }
}
