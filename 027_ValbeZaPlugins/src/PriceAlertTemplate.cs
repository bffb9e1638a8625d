/*
 * Wraps a PriceAlertParams as a template item stored as an XML element. Clone goes through the
 * private copy constructor, which builds a separate params object field by field.
 */
using System.Xml.Serialization;

namespace ValbeZa.Plugins
{
	public class PriceAlertTemplate : TemplateItem
	{
        [XmlElement]
        public PriceAlertParams PriceAlertParams { get; set; }

		public PriceAlertTemplate()
			: base()
		{
		}

		/// <summary>
		/// Holds its own copy of the PriceAlertParams, so edits to the clone do not reach the
		/// source.
		/// </summary>
		private PriceAlertTemplate(PriceAlertTemplate source)
			: base()
		{
			this.PriceAlertParams = CopyParams(source.PriceAlertParams);
		}

		/// <summary>
		/// Returns null for a null source; Instrument is assigned directly rather than through
		/// InstrumentString, so no instrument lookup happens during the copy.
		/// </summary>
		private static PriceAlertParams CopyParams(PriceAlertParams source)
		{
			return source == null ? null : new PriceAlertParams
			{
				Instrument = source.Instrument, Price = source.Price, TriggerOn = source.TriggerOn, QuotesProcessMode = source.QuotesProcessMode,
				Reason = source.Reason, IsSoundEnabled = source.IsSoundEnabled, Sound = source.Sound, Is2SendEmail = source.Is2SendEmail,
				EmailAddress = source.EmailAddress, Is2ShowMessageBox = source.Is2ShowMessageBox, IsMobileNotification = source.IsMobileNotification,
				IsGlobal = source.IsGlobal, Parameter = source.Parameter, ChartId = source.ChartId, IsActive = source.IsActive, DefLastPrice = source.DefLastPrice
			};
		}

		public override object Clone()
		{
			// Only PriceAlertParams is taken from the source; the base state comes from base()
			// alone.
			var pAlertTemplate = new PriceAlertTemplate(this);
			return pAlertTemplate;
		}		
	}
}
