/*
 * Holds the mentor entries, one list item per repeated mentor element. Validate runs the null
 * check before the empty check, and it does not inspect the entries themselves.
 */
using System.Xml.Serialization;

using System.Collections.Generic;
namespace ValbeZa.Plugins.Configuration
{
	public class ValbeZaLicensesMentorsConfiguration
	{
		private List<ValbeZaLicensesAvailableMentorConfiguration> _availableMentors;

		[XmlElement(ElementName = "mentor")]
		public List<ValbeZaLicensesAvailableMentorConfiguration> AvailableMentors
		{
			get
			{
				return _availableMentors;
			}
			set
			{
				_availableMentors = value;
			}
		}

		public void Validate()
		{
			ValidationHelper.ThrowIfNull(AvailableMentors, "AvailableMentors", this);
			ValidationHelper.ThrowIfEmpty(AvailableMentors, "AvailableMentors", this);
		}
	}
}
