namespace ValbeZa.Plugins
{
	using System;
	using System.Xml.Serialization;

	/// <summary>
	/// Where backups are written.
	/// </summary>
	[Serializable]
	public class BackupDirectorySettings
	{
		[XmlAttribute]
		public string Path { get; set; }
	}
}
