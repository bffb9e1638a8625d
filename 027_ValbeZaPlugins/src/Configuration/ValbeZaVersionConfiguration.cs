using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace ValbeZa.Plugins.Configuration
{
	public class ValbeZaVersionConfiguration
	{
		/// <summary>
		/// ValbeZa release version
		/// </summary>
		[XmlElement(ElementName = "version")]
		public ValbeZaVersion Version { get; set; }

		/// <summary>
		/// report backup hash
		/// </summary>
		[XmlElement(ElementName = "hash")]
		public string Hash { get; set; }

		/// <summary>
		/// The release channel, release time and text of the version element.
		/// </summary>
		[XmlIgnore]
		public string Channel { get => Version?.Channel; set => (Version ??= new ValbeZaVersion()).Channel = value; }

		[XmlIgnore]
		public long ReleaseDateTs { get => Version?.ReleaseDateTs ?? 0; set => (Version ??= new ValbeZaVersion()).ReleaseDateTs = value; }

		[XmlIgnore]
		public string VersionString { get => Version?.VersionAsString; set => (Version ??= new ValbeZaVersion()).VersionAsString = value; }

		[XmlIgnore]
		public Version VersionObj => Version?.Version;

		/// <summary>
		/// Where the setup of this version is downloaded from, the first that answers is used, and its release notes.
		/// </summary>
		[XmlElement("downloadUrl")]
		public List<string> DownloadUrls { get; set; } = new List<string>();

		[XmlElement("releaseNotesUrl")]
		public List<string> ReleaseNotesUrls { get; set; } = new List<string>();

		[XmlIgnore]
		public List<Uri> DownloadUrlUri => DownloadUrls.Select(u => new Uri(u)).ToList();

		[XmlIgnore]
		public List<Uri> ReleaseNotesUrlUri => ReleaseNotesUrls.Select(u => new Uri(u)).ToList();

		/// <summary>
		/// The versions that datafeeds connecting with their own logon need with this version.
		/// </summary>
		[XmlElement("datafeed")]
		public List<ValbeZaDatafeedDependentVersionConfiguration> DatafeedVersions { get; set; } = new List<ValbeZaDatafeedDependentVersionConfiguration>();

		public static bool operator >(ValbeZaVersionConfiguration left, ValbeZaVersionConfiguration right)
		{
			return left?.VersionObj != null && (right?.VersionObj == null || left.VersionObj > right.VersionObj);
		}

		public static bool operator <(ValbeZaVersionConfiguration left, ValbeZaVersionConfiguration right)
		{
			return right > left;
		}

		public virtual void Validate()
		{
			// A missing version element fails here before the nested check can run.
			if (Version == null) throw new ArgumentNullException(nameof(Version));

			Version.Validate();
		}
	}

	public class ValbeZaVersion
	{
		[XmlAttribute("skipDisabled")]
		public bool SkipDisabled { get; set; } = true;

		[XmlText]
		public string VersionAsString { get; set; }

		[XmlIgnore]
		public Version Version => System.Version.Parse(VersionAsString);

		[XmlAttribute("channel")]
		public string Channel { get; set; }

		/// <summary>
		/// Unix seconds of the release.
		/// </summary>
		[XmlAttribute("releaseDate")]
		public long ReleaseDateTs { get; set; }

		[XmlIgnore]
		public string VersionString => VersionAsString;

		/// <summary>
		/// The running program's version.
		/// </summary>
		public static Version CurrentVersion => System.Version.Parse(Core.PlatformLongVersion ?? Core.ProductVersion);

		/// <summary>
		/// The versions that the configuration server announced (the client configuration's valbeZa/versions);
		/// none while no configuration was received.
		/// </summary>
		private static ValbeZaVersionsConfiguration Announced => Core.Instance?.ConfigurationManager?.GetConfiguration()?.ValbeZa?.Versions;

		public static ValbeZaVersion Stable => Announced?.Supported?.Version;

		public static ValbeZaVersion Stage => Latest("stage");

		public static ValbeZaVersion Nightly => Latest("nightly");

		/// <summary>
		/// The archived versions, all channels.
		/// </summary>
		public static IEnumerable<ValbeZaVersion> All => Announced?.Archive?.VersionsList?.Select(v => v.Version).Where(v => v != null) ?? Enumerable.Empty<ValbeZaVersion>();

		private static ValbeZaVersion Latest(string channel)
		{
			return All.Where(v => string.Equals(v.Channel, channel, StringComparison.OrdinalIgnoreCase)).OrderByDescending(v => v.Version).FirstOrDefault();
		}

		public ValbeZaVersion GetDefinition()
		{
			return this;
		}

		public virtual void Validate()
		{
			if (string.IsNullOrWhiteSpace(VersionAsString)) throw new ArgumentNullException(nameof(VersionAsString));

			// Parsed only to throw on malformed text such as "1.x"; the result is discarded.
			System.Version.Parse(VersionAsString);
		}
	}

	/// <summary>
	/// The release channel the user follows for updates.
	/// </summary>
	public enum ReleaseChannel
	{
		Stable,
		CiStage,
		Nightly
	}
}
