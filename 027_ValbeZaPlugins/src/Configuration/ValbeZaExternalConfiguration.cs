using System;
using System.Xml.Serialization;

namespace ValbeZa.Plugins.Configuration
{
	public class ValbeZaExternalConfiguration : ConfigurationBase
	{
		private string name;
		private TimeSpan expiry;
		/// <summary>
		/// Defaults to true when the attribute is absent.
		/// </summary>
		private bool languageSpecific = true;

		[XmlAttribute("name")]
		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		[XmlIgnore]
		public TimeSpan Expiry
		{
			get { return expiry; }
			set { expiry = value; }
		}

		[XmlAttribute("expiry")]
		public string XmlExpiry
		{
			get { return expiry.ToString(); }
			// A missing attribute leaves expiry at zero; a malformed value throws during
			// deserialization.
			set { expiry = TimeSpan.Parse(value); }
		}

		[XmlAttribute("languageSpecific")]
		public bool LanguageSpecific
		{
			get { return languageSpecific; }
			set { languageSpecific = value; }
		}

		public async System.Threading.Tasks.Task<string> GetContentAsync()
		{
			// Content comes from the core for the shared configuration scope, which receives this
			// object.
			ICore core = ConfigurationManager.GetCore(ValbeZaConfiguration.ConfigurationScope);
			return await core.GetAsync(this);
		}
	}
}
