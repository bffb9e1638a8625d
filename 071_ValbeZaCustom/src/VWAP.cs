using System;
using System.ComponentModel;
using System.Drawing;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.Plugins;

namespace ValbeZa.Custom
{
    /// <summary>
    /// Volume weighted average price of the typical price, restarted each trading day.
    /// </summary>
    [Description("Volume weighted average price, restarted each day.")]
    public class VWAP : Indicator
    {
        private DateTime _day;
        private double _priceVolume;
        private double _volume;

        protected override void OnInit()
        {
            Add(new OutputDescriptor(Color.DarkOrange, "VWAP"));
        }

        protected override void OnCalculate()
        {
            DateTime day = Bars.GetTime(ProcessingBarIndex).Date;
            if (ProcessingBarIndex == 0 || day != _day)
            {
                _day = day;
                _priceVolume = 0;
                _volume = 0;
            }
            _priceVolume += Typical[0] * Volume[0];
            _volume += Volume[0];
            OutSeries.Set(_volume > 0 ? _priceVolume / _volume : Typical[0]);
        }
    }
}
