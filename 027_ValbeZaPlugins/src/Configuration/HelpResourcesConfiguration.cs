/*
 * Maps the help links section: webSite binds to a LinkConfiguration, while every other element
 * binds to a MultipleLink4LangConfiguration. Each property is filled only when its element
 * appears, so a link left out of the document stays null and callers must check before use.
 */
using System.Xml.Serialization;

namespace ValbeZa.Plugins.Configuration
{
	public class HelpResourcesConfiguration
	{
		/// <summary>
		/// Element names here must match the XML exactly, since XmlSerializer compares them
		/// case-sensitively.
		/// </summary>
		[XmlElement("webSite")]
		public LinkConfiguration WebSite { get; set; }

		[XmlElement("releaseNotes")]
		public MultipleLink4LangConfiguration ReleaseNotes { get; set; }

		[XmlElement("wiki")]
		public MultipleLink4LangConfiguration Wiki { get; set; }

		[XmlElement("forum")]
		public MultipleLink4LangConfiguration Forum { get; set; }

		[XmlElement("scriptDoc")]
		public MultipleLink4LangConfiguration ScriptDoc { get; set; }

		[XmlElement("indicatorDoc")]
		public MultipleLink4LangConfiguration IndicatorDoc { get; set; }

		[XmlElement("topQuestions")]
		public MultipleLink4LangConfiguration TopQuestions { get; set; }

		[XmlElement("communityForum")]
		public MultipleLink4LangConfiguration CommunityForum { get; set; }

		[XmlElement("glossary")]
		public MultipleLink4LangConfiguration Glossary { get; set; }

		[XmlElement("termsAndConditions")]
		public MultipleLink4LangConfiguration TermsAndConditions { get; set; }

		[XmlElement("privacyPolicy")]
		public MultipleLink4LangConfiguration PrivacyPolicy { get; set; }

		[XmlElement("resolveInstruments")]
		public MultipleLink4LangConfiguration ResolveInstruments { get; set; }

		public void Validate()
		{
		}
	}
}
