/*
 * Describes the running installation from several sources. The product name and publisher come
 * from attributes on the entry assembly, the installed version comes from the machine settings key
 * through the core's registry wrapper, and the user-files data version is kept in an XML file
 * under local application data. DisplayName, Version and UserFileDataVersion are cached in fields
 * after their first non-null read. The UserFileDataVersion setter writes the file first and then
 * updates the cache.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Configuration;

namespace ValbeZa.Core
{
	internal sealed class InstallationDescription : IInstallationDescription
	{
		private readonly ICore core;
		private string displayName;
		private Version version;
		private UserFilesDataVersionDescription userFileDataVersion;
		private readonly Lazy<XmlSerializer> xmlSerializer;

		public InstallationDescription(ICore core)
		{
			this.core = core;
			// The serializer is built on first use and shared by the getter's read and the
			// setter's write.
			xmlSerializer = new Lazy<XmlSerializer>(() => new XmlSerializer(typeof(UserFilesDataVersionDescription)));
		}

		public string DisplayName
		{
			get
			{
				return displayName ??
					(displayName =
						Assembly.GetEntryAssembly()
							.GetCustomAttributes(typeof(AssemblyProductAttribute), false)
							.OfType<AssemblyProductAttribute>()
							.FirstOrDefault()
							.Product);
			}
		}

		public string Publisher
		{
			get
			{
				return (Assembly.GetEntryAssembly().GetCustomAttributes(typeof(AssemblyCompanyAttribute), false).SingleOrDefault() as AssemblyCompanyAttribute)?.Company;
			}
		}

		public Version Version
		{
			get
			{
				// Cached after the first read, so a later registry change is not seen in this
				// process.
				return version ??
                       (version = new Version(core.SystemRegistry.GetValue<string>(@"HKEY_LOCAL_MACHINE\" + InstallationHelper.BaseSettingsKeyPath, "InstallationVersion",
						CoreConstant.VERSION_INVALID)));
			}
		}

		public string StagedVersion
		{
			get
			{
				// Not cached: each read queries the user settings key, falling back to the
				// installed version trimmed by VersionNo.
				return core.SystemRegistry.GetValueInDefaultDir<string>("StagedVersion", VersionNo(Version));
			}
		}

		public string Copyright
		{
			get
			{
				return null;
			}
		}

		private string VersionNo(Version installedVersion)
		{
			return installedVersion.Major + "." + installedVersion.Minor + "." + (installedVersion.Build > 0 ? installedVersion.Build : 0);
		}

		public string ExecutableLocation
		{
			get
			{
				// Reads the executing assembly, not the entry assembly, and builds the relative
				// path Company\DisplayName\DisplayName.exe.
				return (Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCompanyAttribute), false)
					.SingleOrDefault() as AssemblyCompanyAttribute).Company + @"\" + this.DisplayName + @"\" +this.DisplayName + ".exe";
			}
		}

		public UserFilesDataVersionDescription UserFileDataVersion
		{
			get
			{
				return userFileDataVersion ?? (userFileDataVersion = ReadUserFilesDataVersion());
			}
			set
			{
				var localApplicationData = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
				var pathToStoreDataVersionXml = localApplicationData + @"\UserFilesDataVersion.xml";

				using (var reader = new System.IO.FileStream(pathToStoreDataVersionXml,
					System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.None))
				{
                    xmlSerializer.Value.Serialize(reader, value);
				}

				// The cache changes only after the write completes, so a throwing write keeps the
				// previous value.
				userFileDataVersion = value;
			}
		}

		private UserFilesDataVersionDescription ReadUserFilesDataVersion()
		{
			var localApplicationData = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
			var pathToStoreDataVersionXml = localApplicationData + @"\UserFilesDataVersion.xml";

			// A missing file gives null; the getter caches only non-null values, so the file is
			// checked again on the next read.
			if (!System.IO.File.Exists(pathToStoreDataVersionXml))
				return default(UserFilesDataVersionDescription);

			using (var reader = new System.IO.FileStream(pathToStoreDataVersionXml,
                System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.None))
			{
                return (UserFilesDataVersionDescription)xmlSerializer.Value.Deserialize(reader);
			}
		}
	}
}
