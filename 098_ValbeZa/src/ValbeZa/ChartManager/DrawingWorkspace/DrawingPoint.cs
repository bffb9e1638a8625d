/*
 * Holds one chart point as a time and a price. Time is hidden from both serializers;
 * TimeSerialized reads and writes through it, so XML writes the attribute "Time" and JSON writes
 * "time" from the one _time field. ToProjectionPoint passes time and price on for the chart's
 * drawings, and ToString gives "time: price".
 */
using System;
using System.Xml.Serialization;
using Newtonsoft.Json;


namespace ValbeZa.ChartManager.DrawingWorkspace
{
    [Serializable]
    public class DrawingPoint
    {
        #region Private Fields

        private DateTime _time;
        private double _price;

        #endregion

        #region Properties

        [XmlIgnore]
        [JsonIgnore]
        public DateTime Time { get { return _time; } set { _time = value; } }

        [JsonProperty("time")]
        [XmlAttribute("Time")]
        public DateTime TimeSerialized { get { return Time; } set { Time = value; } }

        [JsonProperty("price")]
        [XmlAttribute]
        public double Price { get { return _price; } set { _price = value; } }
        #endregion

        #region Construction

        /// <summary>
        /// XmlSerializer needs this parameterless constructor to create the point before it sets
        /// the attributes.
        /// </summary>
        public DrawingPoint() { }

		public DrawingPoint(DateTime time, double price)
		{
			Time = time;
			Price = price;
		}
        #endregion

        /// <summary>
        /// The point as the chart's drawings take it (time and price; the chart projects it onto its panel).
        /// </summary>
        public DRASALIA.ProjectionPoint ToProjectionPoint(CtlChart chart)
        {
            return new DRASALIA.ProjectionPoint(Time, Price);
        }

        public override string ToString()
        {
            return string.Format("{0}: {1}", Time, Price);
        }
    }
}
