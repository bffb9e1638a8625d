/*
 * Holds one installed program's details, fetched through a value-lookup delegate, and renders them
 * as a single comma-separated line for the report.
 */
using System;
using System.Text;
using Microsoft.Win32;

namespace ValbeZa.Helper.CustomerPcInfo
{
	public sealed class ProgramInstallationInfo
	{
		public string Name { get; set; }

		public string Version { get; set; }

		public string InstallDate { get; set; }

		public string Publisher { get; set; }

		public string InstallLocation { get; set; }

		/// <summary>
		/// Property names double as registry value names, except Name and Version, which read
		/// DisplayName and DisplayVersion; a missing or non-string value becomes
		/// null.
		/// </summary>
		internal static ProgramInstallationInfo FromRegistryKey(Func<string, object> subkey)
		{
			// The delegate is called once per value in this order. Any exception it throws
			// propagates to the caller.
			ProgramInstallationInfo result = new ProgramInstallationInfo();

			result.Name = subkey("Display" + nameof(Name)) as string;
			result.Version = subkey("Display" + nameof(Version)) as string;
			result.InstallDate = subkey(nameof(InstallDate)) as string;
			result.Publisher = subkey(nameof(Publisher)) as string;
			result.InstallLocation = subkey(nameof(InstallLocation)) as string;

			return result;
		}

		/// <summary>
		/// Null properties concatenate as empty text, so a program with only DisplayName set prints
		/// "Name: X, Version: , InstallDate: , Publisher: , InstallLocation: ".
		/// </summary>
		public override string ToString()
		{
			StringBuilder result = new StringBuilder();

			result.Append("Name: " + Name);
			result.Append(", Version: " + Version);
			result.Append(", InstallDate: " + InstallDate);
			result.Append(", Publisher: " + Publisher);
			result.Append(", InstallLocation: " + InstallLocation);

			return result.ToString();
		}
	}
}
