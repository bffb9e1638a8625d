/*
 * Carries the outcome of an asynchronous load to the callback: the factors on success, the
 * exception on failure, or the cancelled flag. An empty response arrives with all three unset.
 */
using System;

using ValbeZa.Plugins.MoneyHandler.CurrenciesFactorProviders;

namespace ValbeZa.Plugins.MoneyHandler.CurrenciesFactorLoaders
{
    public class CurrenciesFactorsLoaderCalbackState
    {
        private readonly CurrenciesFactorsPer1UnitInUsd _factors;
        private readonly Exception _error;
        private readonly bool _isCancelled;

        public CurrenciesFactorsLoaderCalbackState(
            CurrenciesFactorsPer1UnitInUsd factors,
            Exception error,
            bool isCancelled)
        {
            _factors = factors;
            _error = error;
            _isCancelled = isCancelled;
        }

        public bool IsCancelled => _isCancelled;

        public Exception Error => _error;

        public CurrenciesFactorsPer1UnitInUsd Factors => _factors;
    }
}
