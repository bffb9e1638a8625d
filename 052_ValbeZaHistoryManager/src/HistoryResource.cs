/*
 * Identifies a history series by datafeed, symbol and time frame, and gives it value equality so
 * it can serve as a dictionary key. Symbols compare case-insensitively. The constructors that take
 * a request or an instrument first normalize the time frame through its bar type descriptor, while
 * the third stores the frame as given.
 */
using System;
using System.Runtime.CompilerServices;
using System.Diagnostics;
using ValbeZa.Plugins;

namespace ValbeZa.HistoryManager
{
    [DebuggerDisplay("{" + nameof(DatafeedId) + "}, {" + nameof(Symbol) + "}, {" + nameof(TimeFrame) + "}")]
    internal sealed class HistoryResource
    {
        public readonly Guid DatafeedId;
        public readonly string Symbol;
        public readonly ITimeFrame TimeFrame;

        /// <summary>
        /// Normalizes so that requests whose time frames differ only in form still produce equal
        /// keys.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public HistoryResource(Guid datafeedId, DatafeedHistoryRequest request)
        {
            DatafeedId = datafeedId;
            Symbol = request.Instrument.Symbol;
            TimeFrame = request.TimeFrame.BarTypeDescriptor.Normalize(request.TimeFrame);
        }

        public HistoryResource(Guid datafeedId, IInstrument instrument, ITimeFrame timeFrame)
            : this(datafeedId, instrument.Symbol, timeFrame.BarTypeDescriptor.Normalize(timeFrame))
        {
        }

        /// <summary>
        /// Stores the time frame unchanged, so callers must pass an already normalized frame to
        /// match keys built by the other constructors.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public HistoryResource(Guid datafeedId, string symbol, ITimeFrame timeFrame)
        {
            DatafeedId = datafeedId;
            Symbol = symbol;
            TimeFrame = timeFrame;
        }

        /// <summary>
        /// Multiplies by 5 and reduces modulo int.MaxValue between parts. Products wrap in C#'s
        /// default unchecked arithmetic, and % keeps negative values negative. The symbol is hashed
        /// with the same case-insensitive comparer Equals uses, so "eurusd" and "EURUSD" hash
        /// alike.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int GetHashCode()
        {
            var hashCode = DatafeedId.GetHashCode();
            hashCode = (hashCode * 5) % int.MaxValue;
            hashCode += Symbol == null ? 0 : StringComparer.InvariantCultureIgnoreCase.GetHashCode(Symbol);
            hashCode = (hashCode * 5) % int.MaxValue;
            hashCode += TimeFrame.GetHashCode();
            return hashCode;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Equals(object obj)
        {
            // Equality mirrors the hash: the same datafeed, the symbol ignoring case, and
            // TimeFrame.Equals.
            if (obj is HistoryResource hr)
                return DatafeedId == hr.DatafeedId &&
                       string.Equals(Symbol, hr.Symbol, StringComparison.InvariantCultureIgnoreCase) &&
                       TimeFrame.Equals(hr.TimeFrame);

            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString() => $"{DatafeedId}, {Symbol}, {TimeFrame}";
    }
}
