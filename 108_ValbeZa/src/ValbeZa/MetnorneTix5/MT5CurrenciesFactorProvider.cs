/*
 * Gives conversion factors between currencies, preferring rates set through SetRate against the
 * account currency and otherwise asking the default provider. Rates are kept in an array indexed
 * by enum value, and each access holds a lock on it.
 */
using System;
using ValbeZa.Plugins;
using ValbeZa.Plugins.MoneyHandler.CurrenciesFactorProviders;

namespace ValbeZa.MetnorneTix5
{
    internal sealed class MT5CurrenciesFactorProvider : ICurrenciesFactorProvider
    {
        public MT5CurrenciesFactorProvider(ICurrenciesFactorProvider defaultFactorProvider, Currencies accountCurrency)
        {
            _defaultFactorProvider = defaultFactorProvider;
            _accountCurrency = accountCurrency;
        }

        public decimal GetFactor(Currencies baseCurrency, Currencies targetCurrency)
        {
            if (baseCurrency == targetCurrency)
                return 1M;

            // A stored rate is the account-currency value of one unit, so it is used as is when
            // converting into the account currency.
            if (targetCurrency == _accountCurrency)
            {
                lock (_rates)
                {
                    var rate = _rates[(int) baseCurrency];
                    if (rate != null)
                        return rate.Value;
                }
            }

            if (baseCurrency == _accountCurrency)
            {
                lock (_rates)
                {
                    var rate = _rates[(int) targetCurrency];
                    if (rate != null)
                        return (1M / rate).Value;
                }
            }

            // Reached when neither currency is the account currency, or when no rate has been set
            // for the other one.
            return _defaultFactorProvider.GetFactor(baseCurrency, targetCurrency);
        }

        public void SetRate(Currencies currency, decimal rate)
        {
            lock (_rates)
                _rates[(int) currency] = rate;
        }

        private readonly ICurrenciesFactorProvider _defaultFactorProvider;
        private readonly Currencies _accountCurrency;
        /// <summary>
        /// There is one slot per enum member, and null means no rate is set; indexing by (int)
        /// currency requires every value to fall within 0 to count minus 1.
        /// </summary>
        private readonly decimal?[] _rates = new decimal?[Enum.GetValues(typeof(Currencies)).Length];
    }
}
