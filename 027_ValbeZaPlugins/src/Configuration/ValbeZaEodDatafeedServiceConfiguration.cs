/*
 * Describes one datafeed service endpoint read from XML attributes: an enabled flag, a version
 * string, and protocol, host, port and path that combine into a Uri. Version and Location are
 * computed on each read, so bad text throws when they are used. Validate checks the same parsing
 * ahead of time, so an entry that passes it does not throw from either property.
 */
using System;
using System.Xml.Serialization;

namespace ValbeZa.Plugins.Configuration
{
	public class ValbeZaEodDatafeedServiceConfiguration
	{
		private bool enabled;
		private string version;
		private string protocol;
		private string host;
		/// <summary>
		/// As a ushort the port is limited to 0 through 65535 when the XML is read.
		/// </summary>
		private ushort port;
		private string path;

		[XmlAttribute("enabled")]
		public bool Enabled
		{
			get { return enabled; }
			set { enabled = value; }
		}

		[XmlAttribute("version")]
		public string XmlVersion
		{
			get { return version; }
			set { version = value; }
		}

		[XmlIgnore]
		public Version Version { get { return Version.Parse(version); } }

		[XmlAttribute("protocol")]
		public string Protocol
		{
			get { return protocol; }
			set { protocol = value; }
		}

		[XmlAttribute("host")]
		public string Host
		{
			get { return host; }
			set { host = value; }
		}

		[XmlAttribute("port")]
		public ushort Port
		{
			get { return port; }
			set { port = value; }
		}

		[XmlAttribute("path")]
		public string Path
		{
			get { return path; }
			set { path = value; }
		}

		[XmlIgnore]
		public Uri Location { get { return new Uri(Protocol + "://" + Host + ":" + Port + Path); } }

		public void Validate()
		{
			if (string.IsNullOrWhiteSpace(XmlVersion))
				throw new Exception("ValbeZaEodDatafeedServiceConfiguration: The version can't be null or empty");

			// The result is discarded; the call only throws when the version text is malformed.
			Version.Parse(version);

			if (string.IsNullOrWhiteSpace(host))
				throw new Exception("ValbeZaEodDatafeedServiceConfiguration: The host can't be null or empty");

			if (string.IsNullOrWhiteSpace(path))
				throw new Exception("ValbeZaEodDatafeedServiceConfiguration: The path can't be null or empty");

			if (string.IsNullOrWhiteSpace(protocol))
				throw new Exception("ValbeZaEodDatafeedServiceConfiguration: The protocol can't be null or empty");

			// Built and discarded only to throw if the combined parts are not a valid Uri; a port
			// of zero is not checked on its own.
			new Uri(Protocol + "://" + Host + ":" + Port + Path);
		}
	}
}
