/*
 * Clone copies the whole array, so the copy can be changed without touching the original, and
 * enumeration walks every member of Currencies.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace ValbeZa.Plugins.MoneyHandler.CurrenciesFactorProviders
{
    /// <summary>
    /// Holds one USD factor per currency, indexed by the currency's number. A new table starts with every
    /// factor at zero.
    /// </summary>
    public class CurrenciesFactorsPer1UnitInUsd : IEnumerable<KeyValuePair<Currencies, decimal>>, ICloneable
    {
        private readonly decimal[] _factors;

        public CurrenciesFactorsPer1UnitInUsd()
        {
            // The array length equals the number of enum members, so indexing by (int)currency
            // works only while member values run from zero without gaps.
            _factors = new decimal[Enum.GetValues(typeof(Currencies)).Length];
        }

        private CurrenciesFactorsPer1UnitInUsd(decimal[] factors)
        {
            _factors = factors;
        }

        public decimal this[Currencies currency]
        {
            // A currency whose value falls outside the array throws IndexOutOfRangeException.
            get { return _factors[(int)currency]; }
            set { _factors[(int)currency] = value; }
        }

        public int Count
        {
            // Count is the number of enum members, not the number of factors that were set.
            get { return _factors.Length; }
        }

        public IEnumerator<KeyValuePair<Currencies, decimal>> GetEnumerator()
        {
            // Yields one pair per enum member, with zero for currencies that were never set.
            foreach (Currencies currency in Enum.GetValues(typeof(Currencies)))
            {
                var factor = _factors[(int)currency];

                yield return new KeyValuePair<Currencies, decimal>(currency, factor);
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public object Clone()
        {
            // Array.Clone copies the decimal values themselves, so the clone and the original
            // share no factors.
            return new CurrenciesFactorsPer1UnitInUsd((decimal[])_factors.Clone());
        }
    }
}
