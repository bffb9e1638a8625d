/*
 * Holds one parameter's name and value, written as two XML attributes.
 */
using System;
using System.Xml.Serialization;
using ValbeZa.EODScreener.FV.Parameters;

namespace ValbeZa.EODScreener.FV.PluginStates
{
    public class FinVizTemplateItemParam : ICloneable
    {
        private string _name;
        private string _value;

        /// <summary>
        /// XmlSerializer needs this parameterless constructor.
        /// </summary>
        public FinVizTemplateItemParam()
        { }
        internal FinVizTemplateItemParam(FilterParameter param)
        {
            Name = param.Name;
            Value = param.Value;
        }

        [XmlAttribute]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        [XmlAttribute]
        public string Value
        {
            get { return _value; }
            set { _value = value; }
        }

        public object Clone()
        {
            // Both fields are immutable strings, so this shallow copy is independent of the
            // original.
            return MemberwiseClone();
        }
    }
}
