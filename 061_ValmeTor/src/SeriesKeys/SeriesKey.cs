/*
 * An immutable value key made of an instrument, a time frame and a string attribute, with equality
 * and hashing over all three parts so that it can index hashed collections.
 */
using System;
using System.Runtime.CompilerServices;
using ValbeZa.Plugins;

namespace SeriesKeys
{
    internal struct SeriesKey : IEquatable<SeriesKey>
    {
        private readonly IInstrument _instrument;
        private readonly ITimeFrame _timeFrame;
        private readonly string _attribute;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SeriesKey(IInstrument instrument, ITimeFrame timeFrame, string id)
        {
            this = default(SeriesKey);
            _instrument = instrument;
            _timeFrame = timeFrame;
            _attribute = id;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int GetHashCode()
        {
            // Null parts hash as 0, so with hashes 1, 2 and a null attribute the result is (1*397
            // ^ 2)*397 ^ 0 = 399*397 = 158403.
            return ((_instrument?.GetHashCode() ?? 0) * 397 ^ (_timeFrame?.GetHashCode() ?? 0)) * 397 ^ (_attribute?.GetHashCode() ?? 0);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Equals(SeriesKey other)
        {
            // The static object.Equals treats two null references as equal, and == compares the
            // attribute strings by value.
            return Equals(_instrument, other._instrument) && Equals(_timeFrame, other._timeFrame) && _attribute == other._attribute;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Equals(object obj)
        {
            return obj is SeriesKey && Equals((SeriesKey)obj);
        }
    }
}
