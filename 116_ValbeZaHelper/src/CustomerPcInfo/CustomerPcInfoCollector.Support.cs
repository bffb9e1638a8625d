using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Mail;
using System.Reflection;
using System.Text;
using Microsoft.Win32;
using ValbeZa.Plugins;
namespace ValbeZa.Helper.CustomerPcInfo
{
	using Constants = ValbeZa.UserSpecific.Constants;

	/// <summary>
	/// The collector's other half: the report a support request carries (its subject, the collected data), its files,
	/// and the database, running-program, installation and proposed-licence sections.
	/// </summary>
	public partial class CustomerPcInfoCollector
	{
		private readonly string _subject;

		/// <summary>
		/// A collector for a support request named by its subject, on the running core.
		/// </summary>
		public CustomerPcInfoCollector(string subject, Exception exception) : this(ValbeZa.Plugins.Core.Instance, exception)
		{
			_subject = subject;
		}

		/// <summary>
		/// The subject and the data added so far.
		/// </summary>
		public string Text => (_subject == null ? String.Empty : _subject + Environment.NewLine) + ToString();

		public string GetData()
		{
			return CollectCustomerInfo();
		}

		public void AddData(string data)
		{
			_fullInfoCollector.AppendLine(data);
		}

		/// <summary>
		/// The files a support request may carry: the report itself and the program's logs (read while they are still
		/// being written).
		/// </summary>
		public IEnumerable<Attachment> GetFiles()
		{
			string name = String.Join("_", (_subject ?? "Report").Split(Path.GetInvalidFileNameChars()));
			yield return new Attachment(new MemoryStream(Encoding.UTF8.GetBytes(Text)), name + ".txt", "text/plain");

			string logs = Core?.GetLogsDirectory();
			if (String.IsNullOrEmpty(logs) || Directory.Exists(logs) == false)
				yield break;

			foreach (string file in Directory.GetFiles(logs))
			{
				MemoryStream stream = new MemoryStream();
				using (FileStream log = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
					log.CopyTo(stream);
				stream.Position = 0;
				yield return new Attachment(stream, Path.GetFileName(file), "text/plain");
			}
		}

		/// <summary>
		/// What the licence lacks: the editions above the licensed one and the tools it doesn't include.
		/// </summary>
		private void CollectProposedLicenses(StringBuilder result)
		{
			ILicenseValidator license = Core?.LicenseValidator;
			if (license == null)
				return;

			var editions = new[] { ("Discovery", license.IsDiscovery), ("Centaurus", license.IsCentaurus), ("Andromeda", license.IsAndromeda),
				("Galaxy", license.IsGalaxy), ("Universe", license.IsUniverse) };

			result.AppendLine();
			result.AppendLine("[Proposed Licenses]");
			result.AppendLine(String.Join(", ", editions.Where(e => e.Item2 == false).Select(e => e.Item1)));
		}

		/// <summary>
		/// The database files in the user directory, with their sizes.
		/// </summary>
		private string GetDatabaseInfo()
		{
			string directory = Constants.DirectoryName;
			if (String.IsNullOrEmpty(directory) || Directory.Exists(directory) == false)
				return String.Empty;

			string[] extensions = { ".sdf", ".db", ".sqlite" };
			IEnumerable<string> files = Directory.GetFiles(directory, "*", SearchOption.AllDirectories)
				.Where(f => extensions.Contains(Path.GetExtension(f), StringComparer.OrdinalIgnoreCase))
				.Select(f => f.Substring(directory.Length).TrimStart(Path.DirectorySeparatorChar) + ": " + new FileInfo(f).Length / 1024 + "KB");

			return "[Database]" + Environment.NewLine + String.Join(Environment.NewLine, files) + Environment.NewLine;
		}

		private string GetRunningProgramsInfo()
		{
			return String.Join(Environment.NewLine, Process.GetProcesses()
				.Select(RunningProgramInfo.FromProcess)
				.Where(p => p != null)
				.OrderBy(p => p.Name, StringComparer.CurrentCultureIgnoreCase)
				.Select(p => p.Name + " (" + p.ID + "), Memory: " + p.Memory + ", Started: " + p.StartTime));
		}

		/// <summary>
		/// The installation the program keeps under its registry key, if it has one.
		/// </summary>
		private string GetProgramInstallationInfo()
		{
			using (RegistryKey key = Registry.CurrentUser.OpenSubKey(Constants.RegistryName))
			{
				if (key == null)
					return String.Empty;

				return "[Installation]" + Environment.NewLine + ProgramInstallationInfo.FromRegistryKey(n => key.GetValue(n));
			}
		}
	}

	/// <summary>
	/// The licence's details for a report, as the core's licence validator holds them.
	/// </summary>
	public sealed class LicenseCollector
	{
		private readonly ICore _core;

		public LicenseCollector(ICore core)
		{
			_core = core;
		}

		public string GetLicenceInformation()
		{
			ILicenseValidator license = _core.LicenseValidator;
			if (license == null)
				return "[License]" + Environment.NewLine + "None";

			return String.Join(Environment.NewLine,
				"[License]",
				$"Edition: {_core.CoreType}",
				$"Demo: {license.IsDemo}",
				$"Online activated: {license.IsLicenseOnlineActivated}",
				$"Order date: {license.LicenseOrderDate:d}",
				$"White label: {license.WhiteLabel}",
				$"Additional connections: {String.Join(", ", license.AdditionalConnections ?? new List<string>())}",
				$"Tools: {String.Join(", ", license.AvailableTools ?? new List<string>())}");
		}
	}

	/// <summary>
	/// The customer lookups a report makes: the registered name is the one the licence validator holds for that customer.
	/// </summary>
	public sealed class HttpService
	{
		public string GetCustomerFullName(string customerNumber)
		{
			ILicenseValidator license = ValbeZa.Plugins.Core.Instance?.LicenseValidator;
			if (license == null || String.IsNullOrEmpty(customerNumber) || license.ActivationKeyClean != customerNumber)
				return String.Empty;

			return license.UserFullName;
		}
	}

	/// <summary>
	/// The platform the program runs as: its installation.
	/// </summary>
	public sealed class PlatformManager
	{
		public PlatformManager(IInstallationDescription installation)
		{
			Platform = new PlatformSelection(installation);
		}

		public PlatformSelection Platform { get; }
	}

	public sealed class PlatformSelection
	{
		public PlatformSelection(IInstallationDescription description)
		{
			Description = description;
		}

		public IInstallationDescription Description { get; }
	}

	/// <summary>
	/// The core's plug-in managers: the datafeed manager of the current instrument's datafeed (else the first
	/// available one), and the imported packages.
	/// </summary>
	public sealed class PluginManagerRepository
	{
		public PluginManagerRepository(ICore core)
		{
			IDatafeed selected = core.Instrument == null ? null : core.RealtimeManager?.GetDatafeed(core.Instrument);
			DatafeedManager = selected?.DatafeedManager ?? core.DatafeedManagers?.FirstOrDefault(m => m.IsAvailable);
			PackageManager = new PackageList(core.PackageManager?.GetImportedPackages());
		}

		public IDatafeedManager DatafeedManager { get; }

		public PackageList PackageManager { get; }

		public sealed class PackageList
		{
			public PackageList(IEnumerable<IPackage> packages)
			{
				Packages = (packages ?? Enumerable.Empty<IPackage>()).ToList().AsReadOnly();
			}

			public ReadOnlyCollection<IPackage> Packages { get; }
		}
	}

	/// <summary>
	/// The running process's use of the machine.
	/// </summary>
	public static class MonitoringHelper
	{
		/// <summary>
		/// The processor time used since the start, as a fraction of the time all processors had.
		/// </summary>
		public static bool TryGetCurrentProcessCpuUsage(out double percents)
		{
			return TryGet(p => p.TotalProcessorTime.TotalMilliseconds /
				((DateTime.Now - p.StartTime).TotalMilliseconds * Environment.ProcessorCount), out percents);
		}

		public static bool TryGetCurrentProcessMemoryUsageMb(out long mb)
		{
			return TryGet(p => p.WorkingSet64 / 1024 / 1024, out mb);
		}

		public static bool TryGetCurrentProcessThreadCount(out int count)
		{
			return TryGet(p => p.Threads.Count, out count);
		}

		public static bool TryGetCurrentProcessHandlesCount(out int number)
		{
			return TryGet(p => p.HandleCount, out number);
		}

		private static bool TryGet<T>(Func<Process, T> read, out T value)
		{
			try
			{
				using (Process process = Process.GetCurrentProcess())
					value = read(process);
				return true;
			}
			catch (Exception)
			{
				value = default;
				return false;
			}
		}
	}

	/// <summary>
	/// Where the collector finds the core's platform and plug-ins, and the names a report gives them.
	/// </summary>
	public static class CustomerPcInfoExtensions
	{
		extension(ICore core)
		{
			public PlatformManager PlatformManager => new PlatformManager(core.InstallationDescription);

			public PluginManagerRepository PluginManagerRepository => new PluginManagerRepository(core);
		}

		extension(IInstallationDescription description)
		{
			public string FullName => description.DisplayName;
		}

		/// <summary>
		/// A datafeed manager's datafeeds: the realtime manager's connections it made (visible while it is available),
		/// and the one the current instrument uses, for realtime and history both.
		/// </summary>
		extension(IDatafeedManager manager)
		{
			public ReadOnlyCollection<IDatafeed> AvailableDatafeeds
			{
				get
				{
					IRealtimeManager realtime = ValbeZa.Plugins.Core.Instance?.RealtimeManager;
					return (realtime?.ConnectedConnections ?? Enumerable.Empty<IDatafeed>())
						.Concat(realtime?.ConnectingConnections ?? Enumerable.Empty<IDatafeed>())
						.Where(d => d.DatafeedManager == manager).ToList().AsReadOnly();
				}
			}

			public ReadOnlyCollection<IDatafeed> VisibleDatafeeds => manager.IsAvailable ? manager.AvailableDatafeeds : new List<IDatafeed>().AsReadOnly();

			public IDatafeed SelectedRealtimeDatafeed
			{
				get
				{
					ICore core = ValbeZa.Plugins.Core.Instance;
					IDatafeed datafeed = core?.Instrument == null ? null : core.RealtimeManager?.GetDatafeed(core.Instrument);
					return datafeed?.DatafeedManager == manager ? datafeed : null;
				}
			}

			public IDatafeed SelectedHistoricalDatafeed => manager.SelectedRealtimeDatafeed;
		}

		extension(IDatafeed datafeed)
		{
			public string FullName => datafeed.DatafeedManager == null ? datafeed.Name : datafeed.DatafeedManager.Name + " (" + datafeed.Name + ")";
		}

		/// <summary>
		/// A public property's value as text, or null when it can't be read.
		/// </summary>
		public static string GetSafePropertyString(this object source, string propertyName)
		{
			try
			{
				return source?.GetType().GetProperty(propertyName)?.GetValue(source)?.ToString();
			}
			catch (Exception)
			{
				return null;
			}
		}

		public static int GetMaxAByProjection<T>(this IReadOnlyList<T> items, Func<T, int> projection)
		{
			return items.Count == 0 ? 0 : items.Max(projection);
		}
	}

	/// <summary>
	/// The program's selection of a broker plug-in: an external platform hosts the program, so it has none of its own.
	/// </summary>
	public static class CoreExtensions
	{
		public static BrokerPluginSelection BrokerPluginSelectionDLL { get; } = new BrokerPluginSelection();

		public sealed class BrokerPluginSelection
		{
			public bool IsExternalPlatform => ValbeZa.Plugins.Core.Instance?.InstallationDescription == null;
		}
	}
}

namespace ValbeZa.UserSpecific
{
	/// <summary>
	/// The running user's and program's names and places.
	/// </summary>
	public static class Constants
	{
		public static bool Is64BitProcess => Environment.Is64BitProcess;

		public static string DirectoryName => ValbeZa.Plugins.Core.Instance?.GetUserDirectory();

		/// <summary>
		/// The program's key under the current user's Software key.
		/// </summary>
		public static string RegistryName => @"Software\" + System.Windows.Forms.Application.CompanyName + @"\" + System.Windows.Forms.Application.ProductName;

		public static string CustomerNumber => ValbeZa.Plugins.Core.Instance?.LicenseValidator?.ActivationKeyClean;

		public static string AssemblyPath => (Assembly.GetEntryAssembly() ?? typeof(Constants).Assembly).Location;
	}
}
