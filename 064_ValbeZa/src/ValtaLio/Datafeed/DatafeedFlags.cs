using System;
using System.Collections.Concurrent;
using ValbeZa.Plugins;

namespace ValtaLio.Datafeed
{
    /// <summary>What the datafeed marks on an instrument it serves.</summary>
    [Flags]
    enum DatafeedFlags
    {
        None = 0,
        /// <summary>The server confirmed the instrument's quote subscription: its quotes come in.</summary>
        LevelIIIncomingData = 1,
    }

    /// <summary>The flags the datafeed keeps for each instrument.</summary>
    static class InstrumentFlags
    {
        private static readonly ConcurrentDictionary<Instrument, DatafeedFlags> Flags = new ConcurrentDictionary<Instrument, DatafeedFlags>();

        public static void Flag(this Instrument instrument, DatafeedFlags flag)
        {
            Flags.AddOrUpdate(instrument, flag, (_, old) => old | flag);
        }

        public static void Unflag(this Instrument instrument, DatafeedFlags flag)
        {
            Flags.AddOrUpdate(instrument, DatafeedFlags.None, (_, old) => old & ~flag);
        }

        public static bool IsFlagged(this Instrument instrument, DatafeedFlags flag)
        {
            return Flags.TryGetValue(instrument, out var flags) && flags.HasFlag(flag);
        }
    }
}
