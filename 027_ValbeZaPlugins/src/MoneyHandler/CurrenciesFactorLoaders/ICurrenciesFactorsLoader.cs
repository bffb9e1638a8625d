/*
 * Loads currency factors per one unit in USD, either returned directly or handed to a callback by
 * the async load that CancelAsync cancels; the wrapper reports exceptions through an event.
 */
using System;
using ValbeZa.Plugins.MoneyHandler.CurrenciesFactorProviders;

namespace ValbeZa.Plugins.MoneyHandler.CurrenciesFactorLoaders
{
    public interface ICurrenciesFactorsLoader : IDisposable
    {
        CurrenciesFactorsPer1UnitInUsd LoadCurrenciesFactors();

        void LoadCurrenciesFactorsAsync(CurrenciesFactorsLoaderCallback callback);

        void CancelAsync();
    }

    public interface ICurrenciesFactorsLoaderWrapper : ICurrenciesFactorsLoader
    {
        event EventHandler<ExceptionEventArgs> Exception;
    }
}
