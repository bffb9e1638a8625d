/*
 * Holds backup options for XML serialization, with the directory as a child element and the
 * scheduler options and byte limit as attributes.
 */
namespace ValbeZa.Plugins
{
    using System;
    using System.Xml.Serialization;

	[Serializable]
	public class BackupSettings
	{
		[XmlElement]
		public BackupDirectorySettings BackupDirectory{ get; set; }

		[XmlAttribute]
		public bool SchedulerEnabled { get; set; }

		[XmlAttribute]
		public string SchedulerFrequency{ get; set; }

		[XmlAttribute]
		public string SchedulerDay{ get; set; }

		[XmlAttribute]
		public string SchedulerTime{ get; set; }

		[XmlAttribute]
		public long MaxByteSize{ get; set; }
	}
}
