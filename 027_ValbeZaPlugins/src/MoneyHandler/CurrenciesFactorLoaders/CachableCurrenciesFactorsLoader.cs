using System;
using System.Globalization;
using System.Linq;
using System.Text;

using ValbeZa.Plugins.MoneyHandler.CurrenciesFactorProviders;

namespace ValbeZa.Plugins.MoneyHandler.CurrenciesFactorLoaders
{
    /// <summary>
    /// Wraps a loader: keeps each loaded table in a cache and answers from the cache when the
    /// loader brings nothing. The cache holds one "CODE=factor" line per currency.
    /// </summary>
    public abstract class CachableCurrenciesFactorsLoader : ICurrenciesFactorsLoaderWrapper
    {
        private readonly ICurrenciesFactorsLoader _loader;

        public event EventHandler<ExceptionEventArgs> Exception;

        protected CachableCurrenciesFactorsLoader(ICurrenciesFactorsLoader loader)
        {
            _loader = loader;
        }

        protected abstract void SaveToFileCache(byte[] bytes);

        protected abstract byte[] ReadFromFileCache();

        public CurrenciesFactorsPer1UnitInUsd LoadCurrenciesFactors()
        {
            return Store(_loader.LoadCurrenciesFactors()) ?? ReadCache();
        }

        public void LoadCurrenciesFactorsAsync(CurrenciesFactorsLoaderCallback callback)
        {
            _loader.LoadCurrenciesFactorsAsync(state =>
            {
                if (state.Factors != null)
                {
                    Store(state.Factors);
                    callback(state);
                    return;
                }

                if (state.Error != null)
                    OnException(state.Error);

                var cached = state.IsCancelled ? null : ReadCache();
                callback(cached != null ? new CurrenciesFactorsLoaderCalbackState(cached, null, false) : state);
            });
        }

        public void CancelAsync()
        {
            _loader.CancelAsync();
        }

        public void Dispose()
        {
            _loader.Dispose();
        }

        private CurrenciesFactorsPer1UnitInUsd Store(CurrenciesFactorsPer1UnitInUsd factors)
        {
            if (factors == null)
                return null;

            try
            {
                var lines = factors.Select(pair => pair.Key + "=" + pair.Value.ToString(CultureInfo.InvariantCulture));
                SaveToFileCache(Encoding.UTF8.GetBytes(string.Join("\n", lines)));
            }
            catch (Exception exc)
            {
                OnException(exc);
            }

            return factors;
        }

        private CurrenciesFactorsPer1UnitInUsd ReadCache()
        {
            try
            {
                var bytes = ReadFromFileCache();

                if (bytes == null)
                    return null;

                var factors = new CurrenciesFactorsPer1UnitInUsd();

                foreach (var line in Encoding.UTF8.GetString(bytes).Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    var parts = line.Split('=');
                    factors[(Currencies)Enum.Parse(typeof(Currencies), parts[0])] = decimal.Parse(parts[1], CultureInfo.InvariantCulture);
                }

                return factors;
            }
            catch (Exception exc)
            {
                OnException(exc);
                return null;
            }
        }

        private void OnException(Exception exc)
        {
            Exception?.Invoke(this, new ExceptionEventArgs(exc));
        }
    }
}
