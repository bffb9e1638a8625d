/*
 * Derives a stop-limit order's limit price as a fixed number of ticks away from the stop price. It
 * renders that offset as text with a trailing "t", the form ParseLimitPriceStr reads back.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;
using Newtonsoft.Json;

namespace ValbeZa.Plugins
{
    [Serializable]
    public class StopLimitDeviancePriceBehavior : StopLimitPriceBehavior, IXmlSerializable 
    {
        private int _ticks;

        [JsonConstructor]
        public StopLimitDeviancePriceBehavior(int ticks)
        {
            _ticks = ticks;
        }

        #region Properties

        public int Ticks
        {
            get { return _ticks; }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Example: stop 10.00, TickSize 0.01 and ticks 5 give 10.05, rounded to the instrument's
        /// Digits. Negative ticks put the limit below the stop.
        /// </summary>
        public override double GetLimitPrice(IInstrument instrument, double stop)
        {
            return Math.Round(stop + instrument.TickSize * _ticks, instrument.Digits);
        }

        /// <summary>
        /// Yields e.g. "5t" for five ticks, matching the suffix ParseLimitPriceStr strips before
        /// parsing.
        /// </summary>
        public override string GetLimitPriceString()
        {
            var sB = new System.Text.StringBuilder();
            sB.Append(_ticks);
            sB.Append("t");
            return sB.ToString();
        }
        #endregion

        #region IXmlSerializable
             
        public XmlSchema GetSchema()
        {
            //not important
            XmlSchema schema = null;
            return schema;
        }

        public void ReadXml(XmlReader reader)
        {
        }

        public void WriteXml(XmlWriter writer)
        {
        }


        #endregion
    }
}
