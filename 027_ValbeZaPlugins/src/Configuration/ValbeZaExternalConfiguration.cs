/*
 * Names one external configuration with an expiry and a language flag, read from XML, and fetches
 * its content asynchronously by turning a callback-based request into an awaitable task.
 */
using System;
using System.Xml.Serialization;

namespace ValbeZa.Plugins.Configuration
{
	public class ValbeZaExternalConfiguration : ConfigurationBase
	{
		private string name;
		private TimeSpan expiry;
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

		/// <summary>
		/// Expiry travels through XML as TimeSpan text in both directions; a missing attribute
		/// leaves it zero, and text TimeSpan.Parse rejects throws during deserialization.
		/// </summary>
		[XmlAttribute("expiry")]
		public string XmlExpiry
		{
			get { return expiry.ToString(); }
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
			// Content is the configuration of this name that the main service delivers.
			var completion = new System.Threading.Tasks.TaskCompletionSource<string>();
			// The callback completes the task with the result text or with the reported exception,
			// whichever the result carries.
			CoreInstanse.Current.TelteNor.GetConfigurationAsync(Name, result =>
			{
				if (result.Exception != null)
					completion.SetException(result.Exception);
				else
					completion.SetResult(result.Result);
			});
			// Awaiting rethrows any exception set by the callback to the caller.
			return await completion.Task;
		}
	}
}
