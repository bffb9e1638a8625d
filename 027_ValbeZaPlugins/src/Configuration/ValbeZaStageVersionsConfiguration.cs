/*
 * Describes one labelled stage whose versions element holds a version range as text, parsed into a
 * Range<Version> on every read of VersionsRange.
 */
using ValbeZa.Plugins.Utils;
using System;
using System.Linq;
using System.Xml.Serialization;

namespace ValbeZa.Plugins.Configuration
{
	public class ValbeZaStageVersionsConfiguration : ConfigurationBase
	{
		private string _versionsRangeStr;
		private string _label;

		[XmlElement("versions")]
		public string VersionsRangeStr
		{
			get { return _versionsRangeStr; }
			set { _versionsRangeStr = value; }
		}

		[XmlAttribute("label")]
		public string Label
		{
			get { return _label; }
			set { _label = value; }
		}

		[XmlIgnore]
		public Range<Version> VersionsRange
		{
			get { return ParseVersions(VersionsRangeStr); }
		}

		public static Range<Version> ParseVersions(string str)
		{
			// For example, "1.0;2.5" gives 1.0 to 2.5 and "1.0,x,2.5" drops "x". A single version
			// becomes a range through Range's implicit conversion, no valid version throws
			// IndexOutOfRangeException, and versions beyond the second are ignored.
			var rangeComponents = str
				.Split(new char[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries)
				.Where(x => { return Version.TryParse(x, out _); })
				.Select(Version.Parse)
				.ToArray();

			switch (rangeComponents.Length)
			{
				case 1:
					return rangeComponents[0];
				case 2:
				default:
					return new Range<Version>(rangeComponents[0], rangeComponents[1]);
			}
		}
	}
}
