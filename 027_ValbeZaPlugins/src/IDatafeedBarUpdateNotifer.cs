/*
 * Starts and stops bar-update callbacks; each call names the instrument, time frame and callback
 * concerned.
 */
namespace ValbeZa.Plugins
{
    public interface IDatafeedBarUpdateNotifer
    {
        void StartBarUpdateNotify(IInstrument instrument, ITimeFrame tf, DatafeedBarUpdateCallback barsUpdateCallback);

        void StopBarUpdateNotify(IInstrument instrument, ITimeFrame tf, DatafeedBarUpdateCallback barsUpdateCallback);
    }
}
