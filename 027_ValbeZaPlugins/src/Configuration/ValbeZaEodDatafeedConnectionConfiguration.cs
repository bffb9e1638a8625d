/*
 * Holds the datafeed connection timing read from XML: a positive number of seconds and a reconnect
 * time kept as text and parsed on demand.
 */
using System;
using System.Xml.Serialization;

namespace ValbeZa.Plugins.Configuration
{
	public class ValbeZaEodDatafeedConnectionConfiguration
	{
		private int timeToChoiceInSeconds;
		private string reconnectTime;

		[XmlAttribute("timeToChoiceInSec")]
		public int TimeToChoiceInSeconds
		{
			get { return timeToChoiceInSeconds; }
			set { timeToChoiceInSeconds = value; }
		}

		[XmlAttribute("reconnectTime")]
		public string ReconnectTimeXml
		{
			get { return reconnectTime; }
			set { reconnectTime = value; }
		}

		[XmlIgnore]
		public TimeSpan ReconnectTime
		{
			get
			{
				// Null or empty text yields a zero TimeSpan instead of throwing; text such as
				// "06:30:00" gives six and a half hours, while text Parse cannot read throws.
				return !string.IsNullOrEmpty(reconnectTime)
					? TimeSpan.Parse(reconnectTime)
					: new TimeSpan();
			}
		}

		public void Validate()
		{
			// Zero and negative values are rejected.
			if (TimeToChoiceInSeconds <= 0)
				throw new Exception("Time after the connection does not want anymore for the day to be downloaded, '" + TimeToChoiceInSeconds + "' is not valid. Please change your EOD configuration file.");

			// A missing attribute, or one that parses to zero, ends here; text that cannot be
			// parsed throws from TimeSpan.Parse first, not with this message.
			if (ReconnectTime.CompareTo(TimeSpan.Zero) == 0)
				throw new Exception("ReconnectTime '" + ReconnectTimeXml + "' is not a valid Timespan. Please change your EOD configuration file.");
		}
	}
}
