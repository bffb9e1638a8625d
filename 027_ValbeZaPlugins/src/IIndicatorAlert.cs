/*
 * An alert that also exposes a read-only instrument.
 */
namespace ValbeZa.Plugins
{
    public interface IIndicatorAlert : IAlert
    {
        IInstrument Instrument { get; }
    }
}
