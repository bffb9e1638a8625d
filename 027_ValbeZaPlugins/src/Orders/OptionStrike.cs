/*
 * Holds an option strike as an offset in ticks from a base price. It is stored as an XML attribute
 * or the JSON field relativeStrike, and Clone copies it by value.
 */
using System;
using System.CodeDom;
using System.ComponentModel;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace ValbeZa.Plugins.Orders
{
    public class OptionStrike : ICloneable<OptionStrike>, ICloneable
    {
        public OptionStrike()
        {
        }

        public OptionStrike(ITradingOrder order)
        {
        }

        /// <summary>
        /// OrderSetup turns this into a strike: base price plus offset times tick size, rounded to
        /// the tick. For example, base 100, tick 0.25 and offset 4 give 101.
        /// </summary>
        [XmlAttribute]
        [JsonProperty("relativeStrike")]
        public double TicksAmountToStrike { get; set; }

        public OptionStrike Clone()
        {
            return new OptionStrike
            {
                TicksAmountToStrike = TicksAmountToStrike
            };
        }

        object ICloneable.Clone()
        {
            return Clone();
        }

        #region ctr

        static OptionStrike()
        {
            TypeDescriptor.AddAttributes(typeof(OptionStrike), new[] {new XmlRootAttribute("OptionStrike")});
        }

        #endregion
    }
}
