/*
 * Wraps another currency factor provider for a fixed base currency and keeps a per-currency array
 * of optional factors alongside it.
 */
using ValbeZa.Plugins;
using ValbeZa.Plugins.MoneyHandler.CurrenciesFactorProviders;

namespace CurrencyFactors
{
    sealed class CachedCurrencyFactorProvider : ICurrenciesFactorProvider
    {
        private readonly ICurrenciesFactorProvider innerProvider;
        private readonly Currencies baseCurrency;
        /// <summary>
        /// Nullable elements let a slot hold no factor at all, which is distinct from a factor of
        /// zero.
        /// </summary>
        private readonly decimal?[] factors;
        public CachedCurrencyFactorProvider(ICurrenciesFactorProvider innerProvider, Currencies baseCurrency)
        {
        }

        public decimal GetFactor(Currencies fromCurrency, Currencies toCurrency)
        {
            return default(decimal);
        }

        public void SetFactor(
			Currencies currency,
			decimal factor
		)
        {
        }
    }
}
