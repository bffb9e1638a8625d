/*
 * Adds an email aggregation timeout to the disconnect alert.
 */
using System;
using System.Xml.Serialization;

namespace ValbeZa.Plugins.Xml.Alerts
{
    public class DisconnectAlertSettings : AlertSettingBase
	{
	    [XmlIgnore]
        public TimeSpan EmailAggregationTimeout { get; set; }

	    /// <summary>
	    /// The TimeSpan is written under the attribute name EmailAggregationTimeout as a string,
	    /// converted both ways by extension helpers.
	    /// </summary>
	    [System.Xml.Serialization.XmlAttribute("EmailAggregationTimeout")]
	    public string XmlTimeSpan
	    {
	        get { return EmailAggregationTimeout.GetXmlValueFromTimeSpan(); }
	        set { EmailAggregationTimeout = value.GetTimeSpanFromXmlValue(); }
	    }
	}
}
