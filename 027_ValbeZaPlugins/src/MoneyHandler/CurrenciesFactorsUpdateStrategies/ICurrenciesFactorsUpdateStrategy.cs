/*
 * A disposable strategy that creates and initialises a factor provider and can force an update.
 */
using System;
using ValbeZa.Plugins.MoneyHandler.CurrenciesFactorProviders;

namespace ValbeZa.Plugins.MoneyHandler.CurrenciesFactorsUpdateStrategies
{
    public interface ICurrenciesFactorsUpdateStrategy : IDisposable
    {
        ICurrenciesFactorProvider CreateAndInitProvider();

        void ForceUpdate();
    }
}
