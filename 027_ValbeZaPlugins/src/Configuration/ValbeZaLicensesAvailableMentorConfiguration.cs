/*
 * One mentor entry from a mentor XML element. Its name is trimmed on assignment, and its enabled
 * flag stays false when the attribute is absent.
 */
using System.Xml.Serialization;

namespace ValbeZa.Plugins.Configuration
{
	public class ValbeZaLicensesAvailableMentorConfiguration : ConfigurationBase
	{
		private string _name;

		private bool _enabled;

		[XmlAttribute(AttributeName = "name")]
		public string Name
		{
			get
			{
				return _name;
			}
			set
			{
				_name = value.Trim();
			}
		}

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
	}
}
