using System.Xml.Serialization;

namespace ValbeZa.Plugins
{
	/// <summary>
	/// Reusable price alert settings that can be stored and cloned as a template.
	/// </summary>
	public class PriceAlertTemplate : TemplateItem
	{
        [XmlElement]
        public PriceAlertParams PriceAlertParams { get; set; }

		public PriceAlertTemplate()
			: base()
		{
		}

		/// <summary>
		/// Shares the same PriceAlertParams instance, so the clone and source see each other's
		/// edits.
		/// </summary>
		private PriceAlertTemplate(PriceAlertTemplate source)
			: base()
		{
			this.PriceAlertParams = source.PriceAlertParams;
		}

		public override object Clone()
		{
			var pAlertTemplate = new PriceAlertTemplate(this);
			return pAlertTemplate;
		}		
	}
}
