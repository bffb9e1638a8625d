using System.Xml.Serialization;

namespace ValbeZa.Plugins.Configuration
{
	/// <summary>
	/// Settings for log collection, all read from attributes; this class has no Validate, so no
	/// value here is checked.
	/// </summary>
	public sealed class ValbeZaLogsCollectorConfiguration : ConfigurationBase
	{
		private bool _enabled;

		/// <summary>
		/// Versions, languages and log levels are kept as raw strings; any splitting or parsing
		/// happens wherever they are read.
		/// </summary>
		private string _enabledVersions;

		private string _enabledLanguages;

		private string _disabledLogLevels;

		/// <summary>
		/// Missing numeric attributes leave Timeout and MaxMessageSize at zero.
		/// </summary>
		private int _timeout;

		private long _maxMessageSize;

		[XmlAttribute(AttributeName = "enabled")]
		public bool Enabled
		{
			get
			{
				return _enabled;
			}
			set
			{
				_enabled = value;
			}
		}

		[XmlAttribute(AttributeName = "enabledVersions")]
		public string EnabledVersions
		{
			get
			{
				return _enabledVersions;
			}
			set
			{
				_enabledVersions = value;
			}
		}

		[XmlAttribute(AttributeName = "enabledLanguages")]
		public string EnabledLanguages
		{
			get
			{
				return _enabledLanguages;
			}
			set
			{
				_enabledLanguages = value;
			}
		}

		[XmlAttribute(AttributeName = "disabledLogLevels")]
		public string DisabledLogLevels
		{
			get
			{
				return _disabledLogLevels;
			}
			set
			{
				_disabledLogLevels = value;
			}
		}

		[XmlAttribute(AttributeName = "timeout")]
		public int Timeout
		{
			get
			{
				return _timeout;
			}
			set
			{
				_timeout = value;
			}
		}

		[XmlAttribute(AttributeName = "maxMessageSize")]
		public long MaxMessageSize
		{
			get
			{
				return _maxMessageSize;
			}
			set
			{
				_maxMessageSize = value;
			}
		}

		/// <summary>
		/// Enabled under the name the collector reads.
		/// </summary>
		[XmlIgnore]
		public bool IsEnabled
		{
			get { return Enabled; }
		}

		/// <summary>
		/// The address the collected log entries are posted to.
		/// </summary>
		[XmlAttribute(AttributeName = "baseUrl")]
		public string BaseUrl { get; set; }

		[XmlAttribute(AttributeName = "email")]
		public string Email { get; set; }

		[XmlAttribute(AttributeName = "valbeZaVersion")]
		public string ValbeZaVersion { get; set; }

		[XmlAttribute(AttributeName = "installationUUID")]
		public string InstallationUUID { get; set; }

		[XmlAttribute(AttributeName = "workingUUID")]
		public string WorkingUUID { get; set; }

		[XmlAttribute(AttributeName = "userId")]
		public string UserId { get; set; }

		/// <summary>
		/// EnabledVersions ("min,max" or one version) as a range; every version without it.
		/// </summary>
		[XmlIgnore]
		public ValbeZa.Plugins.Utils.Range<System.Version> LogCollectorVersions
		{
			get
			{
				var parts = (EnabledVersions ?? string.Empty).Split(',');
				System.Version min, max;
				if (!System.Version.TryParse(parts[0].Trim(), out min))
					return new ValbeZa.Plugins.Utils.Range<System.Version>(new System.Version(0, 0), new System.Version(int.MaxValue, 0));
				return new ValbeZa.Plugins.Utils.Range<System.Version>(min, parts.Length > 1 && System.Version.TryParse(parts[1].Trim(), out max) ? max : min);
			}
		}

		/// <summary>
		/// Where the lists of log entries not to collect are.
		/// </summary>
		[XmlElement("ignoreList")]
		public ValbeZaLogsCollectorIgnoreListConfiguration IgnoreListUrlConfig { get; set; }
	}

	/// <summary>
	/// The addresses of the ignore lists and the client versions they are for.
	/// </summary>
	public sealed class ValbeZaLogsCollectorIgnoreListConfiguration
	{
		[XmlAttribute(AttributeName = "version")]
		public string Version { get; set; }

		[XmlElement("url")]
		public string[] Url { get; set; }
	}
}
