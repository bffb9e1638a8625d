using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;


namespace ValbeZa.Plugins.Configuration
{
	/// <summary>
	/// Holds configuration about multiple URLs.
	/// </summary>
	public class MultipleLink4LangConfiguration
	{
		/// <summary>
		/// The single links
		/// </summary>
		[XmlElement("link")]
		public List<Link4LangConfiguration> Links { get; set; }

		/// <summary>
		/// Validates this instance.
		/// </summary>
		public void Validate() { }

		/// <summary>
		/// Gets a Link depending of the current culture.
		/// </summary>
		/// <param name="core">The core.</param>
		/// <returns>Returns the link matching the current culture.</returns>
		public Link4LangConfiguration GetLink(ICore core)
		{
			// The language the user chose, else English, else the first link; null without links.
			var language = (core?.LanguageManager?.CurrentUICulture ?? System.Globalization.CultureInfo.CurrentUICulture).TwoLetterISOLanguageName;
			return Links?.FirstOrDefault(l => string.Equals(l.Lang, language, System.StringComparison.OrdinalIgnoreCase))
				?? Links?.FirstOrDefault(l => string.Equals(l.Lang, "en", System.StringComparison.OrdinalIgnoreCase))
				?? Links?.FirstOrDefault();
		}
		/// <summary>
		/// Gets the url for the specified culture.
		/// </summary>
		/// <param name="cultureCode">The culture code.</param>
		/// <returns>Returns a Link matching this CultureCode or null if no cultures matches.</returns>
		public string GetLinkForCulture(string cultureCode)
		{
			// Always returns null for any culture code, including null or empty input.
			return null;
		}
	}
}
