/*
 * Template item that carries a TimeAlertParams as an XML element; Clone builds a new template
 * whose TimeAlertParams is assigned from the source, with base state coming only from base().
 */
using System.Xml.Serialization;
using ValbeZa.Plugins;

namespace ValbeZa.Plugins
{
    public class TimeAlertTemplate : TemplateItem
    {
        [XmlElement]
        public TimeAlertParams TimeAlertParams { get; set; }

        public TimeAlertTemplate()
            : base()
        {
        }

        private TimeAlertTemplate(TimeAlertTemplate source)
            : base()
        {
            this.TimeAlertParams = source.TimeAlertParams;
        }

        public override object Clone()
        {
            var tAlertTemplate = new TimeAlertTemplate(this);
            return tAlertTemplate;
        }
    }
}
