/*
 * Holds one strategy parameter as three XML attributes, keeping its value as text and converting
 * it to a requested type on read. Clone round-trips the object through XmlSerializer in memory,
 * copying the attribute properties.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace ValbeZa.Plugins
{
    //<StrategyParameter Strategy="FractalFilter2" Name="Periods" Value="3" />
    public sealed class StrategyParameter : ICloneable<StrategyParameter>, ICloneable
    {
        #region Constructor

        public StrategyParameter()
        {
        }

        #endregion

        #region Properties

        [XmlAttribute] public string Strategy { get; set; }

        [XmlAttribute] public string Name { get; set; }

        [XmlAttribute] public string Value { get; set; }

        [XmlIgnore]
        public bool IsValid => !string.IsNullOrEmpty(Value);

        #endregion

        #region Methods

        public void SetValue(object value)
        {
            Value = value?.ToString();
        }

        public object GetValue(Type propertyType)
        {
            if (string.IsNullOrEmpty(Value))
                return null;

            // ChangeType uses the current culture, so "3.5" becomes a double only where "." is the
            // decimal separator; text that cannot convert throws.
            return Convert
                .ChangeType(Value, propertyType);
        }

        #endregion

        #region ICloneable<StrategyParameter>

        public StrategyParameter Clone()
        {
            using (var ms = new MemoryStream())
            {
                var serializer =
                    new XmlSerializer(typeof(StrategyParameter));

                serializer.Serialize(ms, this);
                // Rewind so Deserialize reads from the start of what Serialize wrote.
                ms.Position = 0;

                return (StrategyParameter)serializer.Deserialize(ms);
            }
        }

        object ICloneable.Clone()
        {
            return Clone();
        }

        #endregion
    }
}
