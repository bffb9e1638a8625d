/*
 * Reads the chat service address and log level from the choop_chat element. The string attribute
 * is the serialized form, and the Uri property is filled from it.
 */
using System;
using System.Xml.Serialization;

namespace ValbeZa.Plugins.Configuration
{
	public class ValbeZaZendaRiaChoopChatConfiguration
	{
		private Uri _serviceUri;

		private string _serviceUriXml;

		[XmlIgnore]
		public Uri ServiceUri
		{
			get
			{
				return _serviceUri;
			}
			set
			{
				_serviceUri = value;
			}
		}

		[XmlAttribute(AttributeName = "serviceUri")]
		public string ServiceUriXml
		{
			get
			{
				return _serviceUriXml;
			}
			set
			{
				// Trimming first lets surrounding whitespace through. The Uri(string) constructor
				// throws UriFormatException for a relative or malformed address, so
				// deserialization fails here rather than in Validate.
				_serviceUriXml = value.Trim();
				ServiceUri = new Uri(ServiceUriXml);
			}
		}

		[XmlAttribute(AttributeName = "logLevel")]
		public string LogLevel
		{
			get;
			set;
		}

		public void Validate()
		{
			ValidationHelper.ThrowIfNull(ServiceUri, "ServiceUri", this);
			ValidationHelper.ThrowIfNull(LogLevel, "LogLevel", this);
		}
	}
}
