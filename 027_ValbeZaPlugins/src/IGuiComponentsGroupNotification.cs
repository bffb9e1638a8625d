/*
 * Carries an instrument with a flag saying whether one is set, and a reset.
 */
namespace ValbeZa.Plugins
{
    public interface IGuiComponentsGroupNotification
    {
        IInstrument Instrument { get; set; }
        bool IsInstrumentSetted { get; }
        void ResetInstrument();
    }
}
