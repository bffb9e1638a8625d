/*
 * Builds a plain-text diagnostic report about the running process, the machine and the plugin
 * setup. CollectCustomerInfo is the entry point: it calls the Get* helpers in a fixed order and
 * joins their text blocks with line breaks. It then appends optional sections for running
 * programs, installation data, a captured exception, caller-supplied lines and proposed licences.
 * Hardware details come from WMI queries, screens from Windows Forms, assemblies from the current
 * AppDomain, and datafeed and package lists from the plugin managers reached through Core.
 * Subclasses can override the protected virtual getters and LoadLicenseInfo to replace individual
 * values.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Management;
using System.Net.Mail;
using System.Net.Mime;
using System.Reflection;
using System.Text;
using ValbeZa.Plugins;
using Microsoft.Win32;
namespace ValbeZa.Helper.CustomerPcInfo
{
	using Constants = ValbeZa.UserSpecific.Constants;

	public partial class CustomerPcInfoCollector
	{
		/// <summary>
		/// Optional exception whose top-level Message and StackTrace become an [Exception Details]
		/// section; null omits that section.
		/// </summary>
		private readonly Exception _exception;
		private readonly StringBuilder _fullInfoCollector = new StringBuilder();
		protected readonly ICore Core;

		/// <summary>
		/// When overridden to false, the registered name becomes "[Test]" without the HttpService
		/// lookup and CollectProposedLicenses is skipped, but the LicenseCollector section is still
		/// attempted.
		/// </summary>
		protected virtual bool LoadLicenseInfo => true;

		public CustomerPcInfoCollector(ICore core, Exception exception = null)
		{
			_exception = exception;
			Core = core;
		}

		public override string ToString()
		{
			return _fullInfoCollector.ToString();
		}

		/// <summary>
		/// Sections appear in call order, so reordering the calls reorders the report. A null
		/// additionalData skips its block, while an empty array still writes the start and end
		/// markers with nothing between them.
		/// </summary>
		public string CollectCustomerInfo(string[] additionalData = null)
		{
			StringBuilder result = new StringBuilder();

			// Values are interpolated as returned, so a failed CPU reading leaves "CPU Usage: "
			// blank while the memory, handle and thread getters print "unknown".
			result.AppendLine(String.Join(
				Environment.NewLine,
					$"Registered: {GetCustomerFullNameAsync()}",
					$"UserDir: {GetUserDir()}",
					$"CPU Usage: {GetCpuUsage()}",
					$"Memory Usage: {GetMemoryUsage()}",
					$"Handles: {GetHandlesUsage()}",
					$"Threads: {GetThreadsCount()}",
					$"Total Memory Usage: {GetTotalMemoryUsage()}",
					$"Alronia Version: {GetCurrentVersion()}",
					$"OS: {(Constants.Is64BitProcess ? "x64" : "x86")}",
					$".NET: {GetNetVersion()}",
					$"Environment.WorkingSet: {Environment.WorkingSet}"));

			// A licence lookup failure only goes to the log, so the report is still
			// returned without that section.
			try
			{
				LicenseCollector collector = new LicenseCollector(Core);
				result.AppendLine(collector.GetLicenceInformation());
			}
			catch (Exception ex)
			{
				Core?.Log?.Info(InfoLogLevel.Error, nameof(CustomerPcInfoCollector), "{0}",
					$"Error getting license details: {ex}");
			}

			// Blocks that return String.Empty, such as no packages or no screens, still get a
			// separator, which leaves an extra blank line rather than dropping out.
			result.Append(String.Join(
				Environment.NewLine,
				GetSelectedPlatformInfo(),
				GetCpuInfo(),
				GetMainboardInfo(),
				GetScreenInfo(),
				GetDatafeedInfo(),
				GetPackageInfo(),
				GetDatabaseInfo(),
				GetAcAssemblyInfo(),
				GetLoadedAssembliesInfo()));

			string runningProgramsInfo = GetRunningProgramsInfo();

			// Blank results are dropped entirely, so no empty header is written.
			if (String.IsNullOrWhiteSpace(runningProgramsInfo) == false)
				result.AppendLine(Environment.NewLine + Environment.NewLine + "[Running Programs]" + Environment.NewLine + runningProgramsInfo);

			string installationInfo = GetProgramInstallationInfo();

			if (String.IsNullOrWhiteSpace(installationInfo) == false)
				result.AppendLine(Environment.NewLine + Environment.NewLine + installationInfo);

			if (_exception != null)
			{
				// Only the top-level exception is written; InnerException text is not included.
				result.AppendLine(Environment.NewLine + Environment.NewLine +
														"[Exception Details]");

				result.AppendLine("Message:");
				result.AppendLine(_exception.Message);
				result.AppendLine();

				result.AppendLine("StackTrace:");
				result.AppendLine(_exception.StackTrace);
				result.AppendLine();
			}

			if (additionalData != null)
			{
				result.AppendLine();
				result.AppendLine("====== Additional data ======");
				result.AppendLine();

				foreach (string str in additionalData)
					result.AppendLine(str);

				result.AppendLine();
				result.AppendLine("====== Additional data end ======");
				result.AppendLine();
			}

			if (LoadLicenseInfo)
				CollectProposedLicenses(result);

			return result.ToString();
		}

		private string GetSelectedPlatformInfo()
		{
			// An external platform is reported before Core.PlatformManager is touched.
			if (CoreExtensions.BrokerPluginSelectionDLL.IsExternalPlatform)
				return "[No Active Platform]";

			if (Core.PlatformManager.Platform.Description is { } platform)
			{
				// The version label is the Name property read through GetSafePropertyString on the
				// PlatformManager's runtime type, with a fallback to the same property on Core's
				// type when that is blank.
				string version = Core.PlatformManager.GetType().GetSafePropertyString("Name");
				if (String.IsNullOrWhiteSpace(version))
					version = Core.GetType().GetSafePropertyString("Name");
				return platform.FullName + " (" + version + " / " + Constants.RegistryName + ")";
			}

			return "[No Platform]";
		}

		protected virtual string GetCurrentVersion()
		{
			return CommonHelper.CurrentValbeZaAssemblyInfo.FileVersion;
		}

		protected virtual string GetCpuUsage()
		{
			// The helper's value is treated as a fraction, so 0.0712 becomes "7.12%". On failure
			// this returns an empty string rather than "unknown".
			if (MonitoringHelper.TryGetCurrentProcessCpuUsage(out double percents))
				return Math.Round(percents * 100.0, 2) + "%";

			return String.Empty;
		}

		protected virtual string GetUserDir()
		{
			return Constants.DirectoryName;
		}

		protected virtual string GetCustomerFullNameAsync()
		{
			if (LoadLicenseInfo == false)
				return "[Test]";

			HttpService httpService = new HttpService();
			return httpService.GetCustomerFullName(Constants.CustomerNumber);
		}

		protected virtual string GetMemoryUsage()
		{
			if (MonitoringHelper.TryGetCurrentProcessMemoryUsageMb(out long mb))
				return mb + "MB";

			return "unknown";
		}

		protected virtual string GetThreadsCount()
		{
			if (MonitoringHelper.TryGetCurrentProcessThreadCount(out int count))
				return count.ToString();

			return "unknown";
		}

		protected virtual string GetHandlesUsage()
		{
			if (MonitoringHelper.TryGetCurrentProcessHandlesCount(out int number))
				return number.ToString();

			return "unknown";
		}

		protected virtual string GetTotalMemoryUsage()
		{
			StringBuilder result = new StringBuilder();

			// Integer division truncates to whole megabytes: 157286400 bytes gives 150MB, and
			// anything under 1048576 bytes gives 0MB. Passing false avoids forcing a collection
			// before the reading.
			result.Append(GC.GetTotalMemory(false) / 1024 / 1024 + "MB");

			return result.ToString();
		}

		static string GetNetVersion()
		{

			return ".NET";
		}

		private string GetDatafeedInfo()
		{
			StringBuilder result = new StringBuilder();

			result.AppendLine("[Datafeed Information]");

			IDatafeedManager datafeedManager = Core.PluginManagerRepository.DatafeedManager;
			// The line labelled Hidden lists AvailableDatafeeds. Both lists are sorted
			// case-insensitively in the current culture.
			ReadOnlyCollection<IDatafeed> hidden = datafeedManager.AvailableDatafeeds;
			ReadOnlyCollection<IDatafeed> visible = datafeedManager.VisibleDatafeeds;

			result.AppendLine("Hidden: " + JoinModuleNames(hidden));
			result.AppendLine("Visible: " + JoinModuleNames(visible));

			// A null selection or a blank name prints "None".
			string realtimeDatafeed = datafeedManager.SelectedRealtimeDatafeed?.FullName;

			result.AppendLine("Realtime: " + (String.IsNullOrWhiteSpace(realtimeDatafeed) ? "None" : realtimeDatafeed));

			string historicalDatafeed = datafeedManager.SelectedHistoricalDatafeed?.FullName;

			result.AppendLine("Historical: " + (String.IsNullOrWhiteSpace(historicalDatafeed) ? "None" : historicalDatafeed));

			result.AppendLine();

			return result.ToString();

			static string JoinModuleNames(ReadOnlyCollection<IDatafeed> collection)
			{
				return String.Join(", ",
					collection.Select(c => c.FullName)
						.OrderBy(n => n, StringComparer.CurrentCultureIgnoreCase));
			}
		}

		private string GetPackageInfo()
		{
			ReadOnlyCollection<IPackage> packages = Core.PluginManagerRepository.PackageManager.Packages;

			if (packages.Count == 0)
				return String.Empty;

			string packageNames = String.Join(", ",
				packages.Select(x => x.FullName)
					.OrderBy(n => n, StringComparer.CurrentCultureIgnoreCase));

			return String.Concat(
				"[Available Packages]",
				Environment.NewLine,
				packageNames,
				Environment.NewLine);
		}

		private string GetAcAssemblyInfo()
		{
			FileVersionInfo acAssemblyInfo = CommonHelper.CurrentValbeZaAssemblyInfo;

			StringBuilder result = new StringBuilder();

			result.AppendLine("[Alronia Assembly]");

			// Each field carries its own leading separator, so the line reads "File Version: x ,
			// Product Version: y, Assembly Version: z". The assembly version is read from the file
			// at Constants.AssemblyPath, not from the loaded assembly.
			result.AppendFormat(CultureInfo.InstalledUICulture,
				"File Version: {0} ", acAssemblyInfo.FileVersion);
			result.AppendFormat(CultureInfo.InstalledUICulture,
				", Product Version: {0}", acAssemblyInfo.ProductVersion);
			result.AppendFormat(CultureInfo.InstalledUICulture,
				", Assembly Version: {0}", AssemblyName.GetAssemblyName(Constants.AssemblyPath).Version);

			result.AppendLine();

			return result.ToString();
		}

		private string GetScreenInfo()
		{
			System.Windows.Forms.Screen[] allScreens = System.Windows.Forms.Screen.AllScreens;

			if (allScreens.Length == 0)
				return String.Empty;

			StringBuilder result = new StringBuilder();
			result.AppendLine();
			result.AppendLine("[Screen/Monitor]");

			// InvariantCulture keeps the pixel sizes free of culture-specific digit grouping, so a
			// 1920 by 1080 monitor renders as its device name followed by "(1920x1080)".
			string screensInfo = String.Join(", ",
				allScreens.Select(screen =>
					String.Format(CultureInfo.InvariantCulture,
						"{0} ({1}x{2})", screen.DeviceName,
						screen.Bounds.Width, screen.Bounds.Height)));

			result.AppendLine(screensInfo);
			result.AppendLine();

			return result.ToString();
		}

		private string GetLoadedAssembliesInfo()
		{
			Assembly[] loadedAssemblies = AppDomain.CurrentDomain.GetAssemblies();

			if (loadedAssemblies.Length == 0)
				return String.Empty;

			StringBuilder result = new StringBuilder();

			result.AppendLine("[Loaded Assemblies]");

			// Each name is taken once, so the sort key and the stored Name always match.
			IReadOnlyList<LoadedAssemblyInfo> assemblyInfos = loadedAssemblies
				.Select(assembly => (assembly.GetName().Name, assembly))
				.OrderBy(tuple => tuple.Name, StringComparer.CurrentCultureIgnoreCase)
				.Select(tuple => LoadedAssemblyInfo.FromAssembly(tuple))
				.ToList();

			// Builds a composite format with left-aligned padded slots. The doubled braces escape
			// to literal ones, so a=13 yields "{0, -13}".
			string Format(int a, int b, int c, int d)
			{
				return
					$"{{0, -{a}}}" +
					$"Runtime: " +
					$"{{1, -{b}}}" +
					$"IsDynamic: " +
					$"{{2, -{c}}}" +
					$"Location: " +
					$"{{3, -{d}}}";
			}

			int maxNameLength = assemblyInfos.GetMaxAByProjection(ai => ai.Name.Length);
			int maxRuntimeVersion = assemblyInfos.GetMaxAByProjection(ai => ai.ImageRuntimeVersion.Length);
			int maxIsDynamic = assemblyInfos.GetMaxAByProjection(ai => ai.IsDynamic.ToString().Length);
			int maxLocation = assemblyInfos.GetMaxAByProjection(ai => ai.Location.Length);

			// Each width adds 2 to the longest value so the columns stay apart. With a longest
			// name of 11 characters the slot is 13, leaving that name plus its colon (12) one
			// trailing space. Location is the last column and gets its exact maximum.
			string format = Format(maxNameLength + 2, maxRuntimeVersion + 2, maxIsDynamic + 2, maxLocation);

			foreach (LoadedAssemblyInfo info in assemblyInfos)
			{
				string line = String.Format(format,
					info.Name + ":",
					info.ImageRuntimeVersion,
					info.IsDynamic,
					info.Location);

				result.AppendLine(line);
			}

			result.AppendLine();

			return result.ToString();
		}

		private string GetCpuInfo()
		{
			StringBuilder result = new StringBuilder();

			result.AppendLine("[Hardware Information]");

			result.Append("CPU: ");

			// One line is appended per Win32_Processor instance, so machines with several
			// processors list several names. Instances without a string Name are skipped.
			ManagementObjectSearcher winMgmtsSearcher = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_Processor");
			ManagementObjectCollection items = winMgmtsSearcher.Get();
			foreach (ManagementObject item in items)
				if (item["Name"] is string name)
					result.AppendLine(name.Trim());

			return result.ToString();
		}

		private string GetMainboardInfo()
		{
			StringBuilder result = new StringBuilder();

			ManagementObjectSearcher winMgmtsSearcher = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_BaseBoard");
			ManagementObjectCollection items = winMgmtsSearcher.Get();
			// Only the first baseboard is reported. A missing or non-string property prints as
			// empty.
			foreach (ManagementObject o in items)
			{
				string manufacturer = o["Manufacturer"] is string ma ? ma.Trim() : String.Empty;
				string product = o["Product"] is string pr ? pr.Trim() : String.Empty;
				string serialNumber = o["SerialNumber"] is string se ? se.Trim() : String.Empty;

				result.AppendLine("Manufacturer: " + manufacturer);

				result.AppendLine("Product: " + product);

				result.AppendLine("Serial Number: " + serialNumber);

				break;
			}

			return result.ToString();
		}
	}

	/// <summary>
	/// Snapshot of one loaded assembly's metadata, used to build the aligned assembly table.
	/// </summary>
	public sealed class LoadedAssemblyInfo
	{
		public string Name { get; set; }

		public string Location { get; set; }

		public string ImageRuntimeVersion { get; set; }

		public bool IsDynamic { get; set; }

		public bool IsFullyTrusted { get; set; }

		public bool FromGAC { get; set; }

		/// <summary>
		/// Assembly.Location can throw, for example for dynamic assemblies, so the exception
		/// message is stored in its place and the report still completes.
		/// </summary>
		public static string GetLocationSafe(Assembly assembly)
		{
			try
			{
				return assembly.Location;
			}
			catch (Exception exception)
			{
				return exception.Message;
			}
		}

		/// <summary>
		/// Takes the name already computed for sorting instead of calling GetName again.
		/// </summary>
		internal static LoadedAssemblyInfo FromAssembly((string name, Assembly assembly) arg)
		{
			return new LoadedAssemblyInfo
			{
				Name = arg.name,
				Location = GetLocationSafe(arg.assembly),
				ImageRuntimeVersion = arg.assembly.ImageRuntimeVersion,
				FromGAC = arg.assembly.GlobalAssemblyCache,
				IsDynamic = arg.assembly.IsDynamic,
				IsFullyTrusted = arg.assembly.IsFullyTrusted
			};
		}
	}
}
