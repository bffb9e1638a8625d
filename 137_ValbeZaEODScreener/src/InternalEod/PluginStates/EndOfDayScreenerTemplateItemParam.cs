/*
 * One saved filter parameter, kept as an id and value-id pair. It is written as XML attributes and
 * copied field by field.
 */
using System;
using System.Xml.Serialization;
using ValbeZa.Internal.Eod.Parameters;

namespace ValbeZa.EODScreener.InternalEod.PluginStates
{
    public sealed class EndOfDayScreenerTemplateItemParam : ICloneable
    {
        public EndOfDayScreenerTemplateItemParam()
        {
        }

        /// <summary>
        /// Records the parameter id and the value id the parameter reports; the template later
        /// passes that value id to SetValueById.
        /// </summary>
        internal EndOfDayScreenerTemplateItemParam(FilterParameter param)
        {
            Name = param.Id;
            ValueId = param.GetValueId();
        }

        [XmlAttribute]
        public string Name { get; set; }

        [XmlAttribute]
        public string ValueId { get; set; }

        /// <summary>
        /// Both members are strings, so this memberwise copy gives a fully separate clone.
        /// </summary>
        public object Clone()
        {
            var copy = new EndOfDayScreenerTemplateItemParam();
            copy.Name = Name;
            copy.ValueId = ValueId;
            return copy;
        }
    }
}
