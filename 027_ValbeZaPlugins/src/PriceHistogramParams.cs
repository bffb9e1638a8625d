/*
 * Histogram calculation settings: a single mode, serialized as an XML attribute; two instances are
 * equal when their modes match.
 */
using System;
using System.Xml.Serialization;
using ValbeZa.Plugins.Attributes;

namespace ValbeZa.Plugins
{
    [Serializable]
    public sealed class PriceHistogramParams
    {
        /// <summary>
        /// Default is the first member, so a new instance starts in Default mode.
        /// </summary>
        public enum CalculationMode
        {
            [EnumDisplayName("Default (VWTPO)")]
			Default,			
            [EnumDisplayName("Ticks")]
			Ticks,
			[EnumDisplayName("Volume Weighted Time Price Opportunity")]
			BarsVWTPO,
			[EnumDisplayName("Volume On Close")]
			BarVOC
        }

        #region Properties
        /// <refguid name="Mode"/>
        [XmlAttribute]
        public CalculationMode Mode { get; set; }
        #endregion

        public override bool Equals(object obj)
        {
            var o = obj as PriceHistogramParams;
            if (o == null)
                return false;

            return Mode == o.Mode;
        }

        /// <summary>
        /// Hashes only Mode, matching Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return Mode.GetHashCode();
        }
    }
}
