using System;
using System.Collections.Generic;
using System.Linq;
using ValbeZa.Plugins;
using Newtonsoft.Json;

namespace ValbeZa.Plugins.Instruments
{
    /// <summary>
    /// An Option identifier that identifies an Option at a particular exchange by its expiration date,
    /// strike price and type.
    /// Serializable class (plugin).
    /// </summary>
    [Serializable()]
    public sealed class OptionParameter : IOptionParameter, ICloneable<OptionParameter>, ICloneable, IEquatable<OptionParameter>
    {
        private OptionType _option_type;
        private DateTime   _date;
        private double     _strike;
        private int        _id;
        private IDictionary<IDatafeed, object> _datafeedsTags;
                
        #region public properties

        /// <summary>
        /// Gets the option type which is either call or put.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public OptionType OptionType { get { return _option_type; } set { _option_type = value; } }
        /// <summary>
        /// Gets the expiration of the option.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public DateTime Expiry { get { return _date; } set { _date = value; } }
        /// <summary>
        /// Gets the strike of the option.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public double Strike { get { return _strike; } set { _strike = value; } }

        /// <summary>
        /// UID created by the system representing this Option as an instance in the Options collection
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public int Id { get { return _id; } set { _id = value; } }

        /// <summary>
        /// Per-datafeed tags are not written by XmlSerializer and are never set by the
        /// constructors, so they stay null until a clone copies them.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public IDictionary<IDatafeed, object> DatafeedsTags { get { return _datafeedsTags; } private set { _datafeedsTags = value; } }

        #endregion

        #region Constructors

        /// <summary>
        /// Delegates to the constructor that truncates expiry to its date, then sets the id.
        /// </summary>
        public OptionParameter(int id, DateTime expiry, OptionType type, double strike)
            : this(expiry, strike, type)
        {
            Id = id;
        }

        /// <summary>
        /// Parameterless form kept for serializers; Expiry is then not truncated to a date.
        /// </summary>
        public OptionParameter()
        {
        }

        public OptionParameter(DateTime expiry, double strike, OptionType type)
        {
            // Time of day is dropped here, but the public Expiry setter keeps any time it is
            // given.
            Expiry = expiry.Date;
            Strike = strike;
            OptionType = type;
        }
        #endregion

        /// <summary>
        /// Expiries compare by date only, since the setter can store a time component; a null
        /// argument throws.
        /// </summary>
        public bool Equals(OptionParameter other)
        {
            // properties relevant for equals operation
            bool isEqual = _option_type == other._option_type &&
                           _date.Date == other.Expiry.Date &&
                           _strike == other._strike;
            return isEqual;
        }

        public override string ToString()
        {
            // Display form, e.g. 15/03/2024 102.500 Call.
            return string.Format("{0:dd/MM/yyyy} {1:0.000} {2}", Expiry, Strike, OptionType);
        }

        public string FormatUnderlying(string symbol)
        {
            // Pipe-separated form with yyyyMMdd expiry and the strike in default format, e.g.
            // SYM|20240315|102.5|Put.
            return string.Format("{0}|{1}|{2}|{3}", symbol, Expiry.ToString("yyyyMMdd"), Strike, OptionType);
        }

        #region ICloneable<OptionParameter> Members

        OptionParameter ICloneable<OptionParameter>.Clone()
        {
            return this.Clone();
        }

        /// <summary>
        /// The tag dictionary is copied into a new one, but its keys and values are shared with the
        /// original.
        /// </summary>
        public OptionParameter Clone()
        {
            return new OptionParameter()
            {
                Id = Id,
                Expiry = Expiry,
                OptionType = OptionType,
                Strike = Strike,
                DatafeedsTags = DatafeedsTags == null ? null : DatafeedsTags.ToDictionary(kv => kv.Key, kv => kv.Value)
            };
        }
        #endregion

        #region ICloneable Members

        object ICloneable.Clone()
        {
            return Clone();
        }

        #endregion

        #region IEquatable Members

        public override bool Equals(object obj)
        {
            if (obj is OptionParameter)
                return Equals((OptionParameter)obj);

            return false;
        }

        /// <summary>
        /// Hashes the date part of Expiry, matching Equals, which compares dates only. The strike is added as a double and
        /// truncated, e.g. a strike of 100.7 adds 100.
        /// </summary>
        public override int GetHashCode()
        {
            return (int)(Expiry.Date.GetHashCode() +
                            Strike +
                            (OptionType == OptionType.Call ? 1 : -1));
        }

        #endregion
    }
}
