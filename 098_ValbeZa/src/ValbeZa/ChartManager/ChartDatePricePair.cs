using System;
using System.Xml.Serialization;

namespace ValbeZa.ChartManager
{
    /// <summary>
    /// A point of a drawing as the older drawings workspace format keeps it: its date and price.
    /// </summary>
    [Serializable]
    public class ChartDatePricePair
    {
        [XmlAttribute]
        public DateTime Date { get; set; }

        [XmlAttribute]
        public double Price { get; set; }
    }
}
