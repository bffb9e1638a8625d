/*
 * Holds the open connection, command and reader of one replay read, plus a map from internal
 * instrument ids to instruments.
 */
namespace ValbeZa.RealtimeManager.ReplayData
{
    using ValbeZa.Plugins;
    using System.Collections.Generic;
    using System.Data.SqlServerCe;

    internal class ReaderState
    {
        public SqlCeConnection Connection;
        public SqlCeCommand Command;
        public SqlCeDataReader Reader;

        public readonly Dictionary<int, IInstrument> InstrumentId2Instrument = new Dictionary<int, IInstrument>();
    }
}
