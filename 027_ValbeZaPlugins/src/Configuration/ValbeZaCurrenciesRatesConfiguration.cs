/*
 * Holds the currencies-rates address read from a Uri attribute, next to a DefaultUri constant that
 * nothing in this class applies.
 */
using System;
using System.Xml.Serialization;

namespace ValbeZa.Plugins.Configuration
{
    public class ValbeZaCurrenciesRatesConfiguration
    {
        public const string DefaultUri = "https://rates.example/currencies-rates/";

        private string _uri;

        [XmlAttribute]
        public string Uri
        {
            get { return _uri; }
            set { _uri = value;}
        }

        public void Validate()
        { }
    }
}
