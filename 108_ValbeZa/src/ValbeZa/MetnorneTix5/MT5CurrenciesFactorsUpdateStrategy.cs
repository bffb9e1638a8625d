/*
 * Installs itself as the global money-handler factor update strategy while keeping the previous
 * one. Install wraps the previous factor provider in an MT5CurrenciesFactorProvider and
 * re-initializes MoneyHandlerSettings with this strategy, and Uninstall restores the saved
 * strategy. ForceUpdate and Dispose are passed on to the saved strategy, and SetRate feeds the
 * wrapping provider.
 */
using ValbeZa.Plugins;
using ValbeZa.Plugins.MoneyHandler;
using ValbeZa.Plugins.MoneyHandler.CurrenciesFactorProviders;
using ValbeZa.Plugins.MoneyHandler.CurrenciesFactorsUpdateStrategies;

namespace ValbeZa.MetnorneTix5
{
    internal sealed class MT5CurrenciesFactorsUpdateStrategy : ICurrenciesFactorsUpdateStrategy
    {
        private MT5CurrenciesFactorProvider _factorProvider;
        private ICurrenciesFactorsUpdateStrategy _prevStrategy;

        public void Install(ICore core, Currencies accountCurrency)
        {
            var prevSettings = MoneyHandlerSettings.Instance;
            // Skipped when a strategy of this class is already installed, so a second instance
            // keeps a null provider and its SetRate does nothing.
            if (prevSettings.FactorsUpdateStrategy?.GetType() == GetType())
                return;

            _prevStrategy = prevSettings.FactorsUpdateStrategy;
            _factorProvider = new MT5CurrenciesFactorProvider(prevSettings.FactorProvider, accountCurrency);
            MoneyHandlerSettings.Init(new MoneyHandlerSettings(this, prevSettings.DefaultCurrency), false);

        }

        public void Uninstall()
        {
            if (_prevStrategy == null)
                return;

           // Cleared before re-initializing, so a second Uninstall returns at once.
           var prevStrategy = _prevStrategy;
           _prevStrategy = null;

           var prevSettings = MoneyHandlerSettings.Instance;
           MoneyHandlerSettings.Init(new MoneyHandlerSettings(prevStrategy, prevSettings.DefaultCurrency), false);
        }

        public void SetRate(Currencies currency, decimal rate)
        {
            _factorProvider?.SetRate(currency, rate);
        }

        public ICurrenciesFactorProvider CreateAndInitProvider()
        {
            return _factorProvider;
        }

        public void ForceUpdate()
        {
            _prevStrategy?.ForceUpdate();
        }

        public void Dispose()
        {
            _prevStrategy?.Dispose();
        }
    }
}
