using System;
using System.Collections;
using System.Collections.Generic;

namespace ValbeZa.Plugins.MoneyHandler.CurrenciesFactorProviders
{
    /// <summary>
    /// Holds one USD factor per currency, indexed by currency Id. A new table starts with every
    /// factor at zero.
    /// </summary>
    public class CurrenciesFactorsPer1UnitInUsd : IEnumerable<KeyValuePair<Currencies, decimal>>, ICloneable
    {
        private readonly decimal[] _factors;

        public CurrenciesFactorsPer1UnitInUsd()
        {
            _factors = new decimal[Currencies.Count];
        }

        /// <summary>
        /// Takes the given array as its own without copying it. Only Clone passes one in.
        /// </summary>
        private CurrenciesFactorsPer1UnitInUsd(decimal[] factors)
        {
            _factors = factors;
        }

        public decimal this[Currencies currency]
        {
            get { return _factors[currency.Id]; }
            set { _factors[currency.Id] = value; }
        }

        public int Count
        {
            get { return Currencies.Count; }
        }

        public IEnumerator<KeyValuePair<Currencies, decimal>> GetEnumerator()
        {
            // Each Id in Currencies.List must be below Currencies.Count, or the array index
            // throws.
            foreach (var edition in Currencies.List)
            {
                var currency = edition.Value;
                var id = currency.Id;
                var factor = _factors[id];

                yield return new KeyValuePair<Currencies, decimal>(currency, factor);
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public object Clone()
        {
            // Copies the array so the clone's factors change independently of this table.
            return new CurrenciesFactorsPer1UnitInUsd((decimal[])_factors.Clone());
        }
    }
}
