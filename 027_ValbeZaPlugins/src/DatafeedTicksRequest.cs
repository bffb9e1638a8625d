/*
 * Describes a request for one instrument's ticks between a start and an end timestamp, with value
 * equality over those three values. Clone builds a new request from the same instrument reference
 * and timestamps, and the non-generic ICloneable.Clone forwards to it. Equals and GetHashCode use
 * the same three fields, so equal requests hash alike, as long as they are not changed while used
 * as keys.
 */
using System;

namespace ValbeZa.Plugins
{
    public class DatafeedTicksRequest : ICloneable<DatafeedTicksRequest>, ICloneable
    {
        private IInstrument _instrument;
        private DateTime _startTimestamp;
        private DateTime _endTimestamp;

        public IInstrument Instrument
        {
            get { return _instrument; }
            set { _instrument = value; }
        }

        public DateTime StartTimestamp
        {
            get { return _startTimestamp; }
            set { _startTimestamp = value; }
        }

        public DateTime EndTimestamp
        {
            get { return _endTimestamp; }
            set { _endTimestamp = value; }
        }

        public DatafeedTicksRequest()
        {
        }

        public DatafeedTicksRequest(IInstrument instrument, DateTime startTm, DateTime endTm)
        {
            this._instrument = instrument;
            this._startTimestamp = startTm;
            this._endTimestamp = endTm;
        }

        public DatafeedTicksRequest Clone()
        {
            return new DatafeedTicksRequest(Instrument, _startTimestamp, _endTimestamp);
        }

        object ICloneable.Clone()
        {
            return Clone();
        }

        /// <inheritdoc/>
        public override int GetHashCode()
        {
            unchecked
            {
                // A null instrument hashes as 0. Each step multiplies by 397 and XORs in the next
                // field, wrapping without overflow checks inside unchecked.
                int hashCode = (this.Instrument != null ? this.Instrument.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ _startTimestamp.GetHashCode();
                hashCode = (hashCode*397) ^ _endTimestamp.GetHashCode();
                return hashCode;
            }
        }

        /// <inheritdoc/>
        public override bool Equals(object obj)
        {
            // A null argument or an object of another type yields false through the as-cast, while
            // a subclass instance passes it.
            var item = obj as DatafeedTicksRequest;
            if (item == null)
                return false;
            // The instrument is compared by reference, because == on an interface type doesn't
            // call an overridden Equals. The timestamps compare by ticks.
            return item.Instrument == this.Instrument &&
                   item._startTimestamp == this._startTimestamp &&
                   item._endTimestamp == this._endTimestamp;
        }
    }
}
