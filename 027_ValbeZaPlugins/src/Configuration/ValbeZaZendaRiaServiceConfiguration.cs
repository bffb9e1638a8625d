/*
 * Holds the location of the moji configuration, read from the mojiConfigLocation attribute and
 * trimmed, and checks that it is an absolute URI.
 */
using System;
using System.Xml.Serialization;

namespace ValbeZa.Plugins.Configuration
{
	public class ValbeZaZendaRiaServiceConfiguration
	{
		private string _mojiConfigLocation;

		[XmlAttribute(AttributeName = "mojiConfigLocation")]
		public string MojiConfigLocation
		{
			get
			{
				return _mojiConfigLocation;
			}
			set
			{
				_mojiConfigLocation = value.Trim();
			}
		}

		public void Validate()
		{
			ValidationHelper.ThrowIfNull(MojiConfigLocation, "MojiConfigLocation", this);
			// UriKind.Absolute rejects relative paths such as config/moji.xml and strings with
			// unescaped spaces. Both end in ApplicationException.
			if (!Uri.IsWellFormedUriString(MojiConfigLocation, UriKind.Absolute))
			{
				throw new System.ApplicationException("MojiConfigLocation ist keine valide Uri");
			}
		}
	}
}
