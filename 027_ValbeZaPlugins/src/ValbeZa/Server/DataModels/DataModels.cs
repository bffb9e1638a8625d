/*
 * Serializable mobile notification templates. The base class holds text, title and body, an
 * abstract layer adds an instrument symbol, and sealed subclasses each report their kind through
 * the virtual GetNotificationType.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

using ValbeZa.Server.DataModels;



namespace ValbeZa.Server.DataModels
{
	[Serializable]
	public class MobileNotificationBodyTemplate
	{
		[XmlElement]
		[DataMember]
		public string Text { get; set; }

		/// <summary>
		/// The notification's heading, shown above its body.
		/// </summary>
		[XmlElement]
		[DataMember]
		public string Title { get; set; }

		[XmlElement]
		[DataMember]
		public string Body { get; set; }

		/// <summary>
		/// Virtual so that each subclass can name its kind; a template built from this base class
		/// itself reports Unknown.
		/// </summary>
		public virtual MobileNotificationType GetNotificationType() { return MobileNotificationType.Unknown; }
	}

	[Serializable]
	public abstract class MobileNotificationBodyTemplate4InstrumentBased : MobileNotificationBodyTemplate
	{
		/// <summary>
		/// Only Signal and Execution templates derive from this class, so only they carry a symbol.
		/// </summary>
		[XmlElement]
		[DataMember]
		public string Symbol { get; set; }
	}



	[Serializable]
	public sealed class MobileNotificationBodyTemplate4Unknown : MobileNotificationBodyTemplate
	{
		/// <summary>
		/// Returns the same value as the base, so this template differs from a plain base template
		/// only by its type.
		/// </summary>
		public override MobileNotificationType GetNotificationType() { return MobileNotificationType.Unknown; }
	}
	
	[Serializable]
	public sealed class MobileNotificationBodyTemplate4Test : MobileNotificationBodyTemplate
	{
		public override MobileNotificationType GetNotificationType() { return MobileNotificationType.Test; }
	}

	[Serializable]
	public sealed class MobileNotificationBodyTemplate4Signal : MobileNotificationBodyTemplate4InstrumentBased
	{
		public override MobileNotificationType GetNotificationType() { return MobileNotificationType.Signal; }
	}

	[Serializable]
	public sealed class MobileNotificationBodyTemplate4Execution : MobileNotificationBodyTemplate4InstrumentBased
	{
		public override MobileNotificationType GetNotificationType() { return MobileNotificationType.Execution; }
	}
}
