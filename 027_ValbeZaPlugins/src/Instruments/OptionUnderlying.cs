/*
 * Identifies an option by symbol, expiry date, strike and type, and is immutable once built. The
 * constructor cuts expiry to its date, and Equals and GetHashCode both use all four fields, so
 * instances work as dictionary or set keys. From builds one from an instrument's option info, and
 * CreateCopy keeps the contract while swapping the symbol.
 */
using System;

namespace ValbeZa.Plugins.Instruments
{
    public class OptionUnderlying : IEquatable<OptionUnderlying>
    {
        private readonly OptionType _option_type;
        private readonly DateTime _expiry;
        private readonly string _symbol;
        private readonly double _strike;

        #region Public Properties

        public OptionType OptionType
        {
            get { return _option_type; }
        }

        public DateTime Expiry
        {
            get { return _expiry; }
        }

        public string Symbol
        {
            get { return _symbol; }
        }

        public double Strike
        {
            get { return _strike; }
        }

        #endregion

        public OptionUnderlying(string symbol, DateTime expiry, double strike, OptionType type)
        {
            _symbol = symbol;
            // Only the date part is stored, so two underlyings built from different times on the
            // same day compare equal and hash alike.
            _expiry = expiry.Date;
            _option_type = type;
            _strike = strike;
        }

        /// <summary>
        /// Folds the four fields Equals compares into one value, starting at 13 and multiplying by
        /// 7 before each addition. Equal objects therefore always give equal hashes. A null symbol
        /// makes this throw, so callers must pass a non-null symbol.
        /// </summary>
        public override int GetHashCode()
        {
            int result = 13;
            result = (result * 7) + _symbol.GetHashCode();
            result = (result * 7) + _expiry.GetHashCode();
            result = (result * 7) + _strike.GetHashCode();
            result = (result * 7) + _option_type.GetHashCode();
            return result;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as OptionUnderlying);
        }

        public bool Equals(OptionUnderlying other)
        {
            // The null check runs first, so a null or non-OptionUnderlying argument returns false
            // before any field is read; _symbol is then compared with string equality.
            return other != null &&
                   _expiry == other._expiry &&
                   _symbol.Equals(other._symbol) &&
                   _option_type == other._option_type &&
                   _strike == other._strike;
        }

        public bool Equals(IOptionParameter other)
        {
            return Equals(other as OptionUnderlying);
        }

        public override string ToString()
        {
            // {1:d} formats the expiry with the current culture's short date pattern, so the text
            // can vary between machines.
            return string.Format("{0}|{1:d}|{2}|{3}", _symbol, _expiry, _strike, _option_type);
        }

        public static OptionUnderlying From(IInstrument instrument)
        {
            // Returns null for a missing instrument or one without option info, so callers must
            // handle a null result.
            if (instrument == null || !instrument.HasOptionInfo)
                return null;

            IOptionParameter o = instrument.OptionInfo;
            return new OptionUnderlying(instrument.Symbol, o.Expiry, o.Strike, o.OptionType);
        }

        /// <summary>
        /// Expiry is already date-only, so the copy matches this instance in everything except the
        /// symbol.
        /// </summary>
        public OptionUnderlying CreateCopy(string argSymbol)
        {
            return new OptionUnderlying(argSymbol, _expiry, _strike, _option_type);
        }
    }
}
