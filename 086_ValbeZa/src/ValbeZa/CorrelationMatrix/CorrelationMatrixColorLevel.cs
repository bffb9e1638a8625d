/*
 * Holds one colour threshold: a numeric level, a solid-to-next flag and a colour. The colour is
 * stored in XML as a colour name through XmlColor, because the Color itself is excluded from
 * serialization.
 */
using System;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Xml.Serialization;

namespace ValbeZa.CorrelationMatrix
{
    [Serializable]
    public sealed class CorrelationMatrixColorLevel : ICloneable
    {
        [XmlAttribute]
        public double Level { get; set; }

        [XmlAttribute]
        public bool IsSolidToNext { get; set; } = true;

        [XmlIgnore]
        public Color Color { get; set; }

        [XmlAttribute]
        public string XmlColor
        {
            get
            {
                // A named colour prints as "Color [Red]", so "Red" is captured. A colour built
                // from ARGB values prints "Color [A=255, R=...]", does not match, and is saved as
                // "White".
                var m = Regex.Match(Color.ToString(), @"Color \[([A-Za-z]+)\]");

                return m.Success 
                    ? m.Groups[1].Value 
                    : "White";
            }
            set { Color = Color.FromName(value); }
        }

        public object Clone()
        {
            // The copy's colour is rebuilt from its Name rather than assigned directly.
            return new CorrelationMatrixColorLevel {Level = Level, IsSolidToNext = IsSolidToNext, Color = Color.FromName(Color.Name)};
        }
    }
}
