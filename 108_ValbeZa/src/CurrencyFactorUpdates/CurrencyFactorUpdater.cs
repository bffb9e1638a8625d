/*
 * Picks one currency-factor update source and drives it. Initialize gets null from
 * CreateAndInitProvider, so with a known base currency it builds a CachedCurrencyFactorProvider on
 * the news schedule, subscribes SetFactor to its NSiRRKwF7X event and initializes it. A non-null
 * provider would instead be wrapped in CurrenciesFactorsFromProviderUpdateStrategy. Start runs
 * whichever object exists once and then drops it, so later Start, Dispose and ForceUpdate calls do
 * nothing.
 */
using System;
using ValbeZa.Plugins;
using ValbeZa.Plugins.MoneyHandler.CurrenciesFactorProviders;
using ValbeZa.Plugins.MoneyHandler.CurrenciesFactorsUpdateStrategies;
using CurrencyFactors;

namespace CurrencyFactorUpdates
{
    internal sealed class CurrencyFactorUpdater : ICurrenciesFactorsUpdateStrategy, IDisposable
    {
        private CachedCurrencyFactorProvider cachedProvider;
        private ICurrenciesFactorsUpdateStrategy strategy;

        public void Initialize(ICore core, Currencies currency)
        {
            var baseCurrency = currency;

            var provider = this.CreateAndInitProvider();
            if (provider != null)
            {
                this.strategy = new CurrenciesFactorsFromProviderUpdateStrategy(core, provider);
            }
            else
            {
                // An unknown currency with no provider leaves both fields null, so every later
                // call on this updater does nothing.
                if (baseCurrency != Currencies.Unknown)
                {
                    this.cachedProvider = new CachedCurrencyFactorProvider(core, NewsBasedCurrenciesFactorsUpdateStrategy.NewsScheduleProvider, baseCurrency);
                    this.cachedProvider.NSiRRKwF7X += this.SetFactor;
                }
            }

            (this.cachedProvider ?? this.strategy)?.Initialize(core, currency);
        }


        public void Start()
        {
            if (this.cachedProvider != null)
            {
                this.cachedProvider.Start();
                // Unhooking before the reference is dropped stops the provider from calling
                // SetFactor on this updater after it has been released.
                this.cachedProvider.NSiRRKwF7X -= this.SetFactor;
                this.cachedProvider = null;
            }

            if (this.strategy != null)
            {
                this.strategy.Start();
                this.strategy = null;
            }
        }

        public void SetFactor(Currencies currency, decimal factor)
        {
        }

        public ICurrenciesFactorProvider CreateAndInitProvider()
        {
            return null;
        }

        public void ForceUpdate()
        {
            this.strategy?.ForceUpdate();
        }

        public void Dispose()
        {
            // Dispose goes through Start, which runs any source still held once and then releases
            // it.
            this.Start();
        }
    }
}
