using ValbeZa.Plugins;

namespace ValbeZa.Helper.Handlers
{
    /// <summary>The depth-of-market state a position snapshot keeps for its instrument.</summary>
    internal sealed class DatafeedPositionDomHandler : DatafeedDomHandler
    {
        public DatafeedPositionDomHandler(IInstrument instrument)
            : base(instrument, null, 0)
        {
        }
    }
}
