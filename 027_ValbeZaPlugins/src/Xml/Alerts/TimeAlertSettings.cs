/*
 * Adds an iteration type and count to time alert settings as XML attributes, and chart options as
 * a nested child element.
 */
using System.Xml.Serialization;
using System.Xml;
using System.Xml.Schema;
using ValbeZa.Plugins.Xml.Alerts;

namespace ValbeZa.Plugins.Xml.Alerts
{
    public class TimeAlertSettings : AlertSettingBase
    {
        [XmlAttribute]
        public IterationType IterationType { get; set; }

        [XmlAttribute]
        public int Iteration { get; set; }

        [XmlElement]
        public TimeAlertChartOptionsParams ChartOptions { get; set; }
    }
}
