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
	}
}
