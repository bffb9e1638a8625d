/*
 * Event data saying that one part of an instrument's daily open, high, low, close or volume has
 * changed. Update names the part, and Dvalue holds its new value as a double, volume included.
 */
using System;
using ValbeZa.Plugins.Instruments;


namespace ValbeZa.Plugins
{
    public class DayOHLCVPartChangedEventArgs : EventArgs

    {
        public enum OHLCVUpdate
        {
            Open,
            High,
            Low,
            Close,
            Volume
        }

        private IInstrument _instrument;
        private OHLCVUpdate _update;
        private double _dValue;

        public IInstrument Instrument
        {
            get { return _instrument; }
            set { _instrument = value; }
        }

        public double Dvalue
        {
            get { return _dValue; }
            set { _dValue = value; }
        }

        public OHLCVUpdate Update
        {
            get { return _update; }
            set { _update = value; }
        }

        /// <summary>
        /// Leaves the instrument null, the value 0 and Update at Open, the enum's first member, so
        /// a caller using this constructor must set all three.
        /// </summary>
        public DayOHLCVPartChangedEventArgs()
        {
            ;
        }
        public DayOHLCVPartChangedEventArgs(IInstrument instrument, double dValue, OHLCVUpdate update)
        {
            _instrument = instrument;
            _dValue = dValue;
            _update = update;
        }
    }
}
