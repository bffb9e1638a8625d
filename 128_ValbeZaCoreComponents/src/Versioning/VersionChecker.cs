/*
 * Decides whether the client should update and offers the update. The target version comes from
 * the file settings when SupportedVersion.xml sits beside the executable, otherwise from the
 * configured release channel, and it is compared with the archive of known versions to find minor,
 * major or rollback targets. CheckState holds the last checked version, the time of that check and
 * a skip flag: SkipVersion sets the flag, TryUpdateSkipUpdate can clear it, and TryUpdate
 * refreshes the time and consults UpdateCheck. CoreInit subscribes DynamicConnect and activates
 * the column factory only when no update is pending.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ValbeZa.API;
using ValbeZa.Controls;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Configuration;
using ValbeZa.CoreComponents.LogViewer;
using ValbeZa.Plugins.Xml;

namespace ValbeZa.CoreComponents.Versioning
{
	public partial class VersionChecker : PluginBaseImpl, IVersionChecker
	{
		/// <summary>
		/// One tuple, so version, time and skip flag are always read and replaced together;
		/// TryUpdate deconstructs a single snapshot of it.
		/// </summary>
		private (ValbeZaVersionConfiguration Version, DateTime LastUpdateCheck, bool SkipUpdate) _checkState;
		
		public (ValbeZaVersionConfiguration Version, DateTime LastUpdateCheck, bool SkipUpdate) CheckState
		{
			get => _checkState;
			set => _checkState = value;
		}

		private static readonly TimeSpan CheckTimeSpanLimit = TimeSpan.FromHours(1);

		private static readonly Guid PluginId = new("AC83DC19-7127-4CC8-8ACE-035B1ADA1509");

		public override Guid Id => PluginId;

		public override string Name => "Version Checker Plugin";

		public override string Description => "This checks for the latest version during startup and provides the possibility of installing/update.";

		/// <summary>
		/// Ids of datafeed providers that DynamicConnect has finished with, whether no update was
		/// needed, the install succeeded or it failed.
		/// </summary>
		private readonly HashSet<Guid> skippedDatafeeds = new();

		private bool _needCheck;

		private Action<ICore, string> _notesUrlHandler;

		private bool installLater;

		private bool _startedAsUpdate;

		#region Overrides of PluginBaseImpl

		public override void Load()
		{
			// The early result is kept apart from _needCheck, which CoreInit and OnTryConnect set.
			_startedAsUpdate = TryUpdate(true);
		}

		private void CoreInit()
		{
			_needCheck = TryUpdate();

			if (_needCheck)
			{
				return;
			}

			// Reached only when no update is pending.
			Core.PlatformEventHandler.IsDataConnectionHandlingFinished += DynamicConnect;

			var columnFactories = ColumnFactoryBase.ColumnFactories;

			// Reuses a factory already in the shared list, so repeated calls add no second
			// instance.
			var versionCheckerColumnFactory = columnFactories.OfType<VersionCheckerColumnFactory>().FirstOrDefault();

			if (versionCheckerColumnFactory is null)
			{
				versionCheckerColumnFactory = new VersionCheckerColumnFactory(this);
				columnFactories.Add(versionCheckerColumnFactory);
			}

			versionCheckerColumnFactory.Activate();
		}

		private void OnTryConnect(object sender, AccountConnectionCancelEventArgs e)
		{
			_needCheck = TryUpdate();

			if (_needCheck)
			{
				// A pending update cancels the connection attempt.
				e.Cancel = true;
			}
		}

		#endregion

		#region Methods

		public bool TryRollbackToArchiveVersion(Version maxVersion)
		{
			string currentVersion = Core.PlatformEventHandler.DesktopVersion;

			// Picks the newest archived version not above maxVersion; with 8.2.1, 8.3.0 and 9.0.0
			// archived and maxVersion 8.3.5, this is 8.3.0.
			var (versionConfiguration, _) = CheckIfVersionArchived(maxVersion);

			if (versionConfiguration == null)
			{
				return false;
			}

			AbortCallback rollback = DialogRollback(currentVersion, versionConfiguration.Version);

			// Confirms the rollback, then runs its check; an exception there is logged as fatal,
			// and the method still returns true.
			rollback.Yes();

			try
			{
				rollback.Check();
			}
			catch (Exception e)
			{
				Logger.Instance.FatalExc(e);
			}

			return true;
		}

		public Version GetNearAvailableRelease(Version version)
		{
			// Newest archived release strictly below version within the same major and minor: for
			// 8.3.5 with 8.2.9, 8.3.2 and 8.3.4 archived it is 8.3.4; for 8.3.0 nothing qualifies
			// and the result is null.
			ValbeZaVersionConfiguration archive = GetArchiveVersions()
				.Where(a => a.VersionObj < version)
				.Where(x => x.VersionObj.Major == version.Major && x.VersionObj.Minor == version.Minor)
				.OrderByDescending(x => x.VersionObj)
				.FirstOrDefault();

			return archive?.VersionObj;
		}

		private (ValbeZaVersionConfiguration Configuration, bool Archived) CheckIfVersionArchived(Version maxVersion)
		{
			var archive = GetArchiveVersions()
				.Where(d => d.VersionObj <= maxVersion)
				.OrderByDescending(x => x.VersionObj)
				.FirstOrDefault();

			// Archived is true exactly when a configuration was found.
			return archive == null ? (null, false) : (archive, true);
		}

		private void TryUpdateSkipUpdate()
		{
			// While skipping, the flag is recomputed as the negation of UpdateCheck for the stored
			// version, with version and time left unchanged.
			if (CheckState.SkipUpdate)
			{
				CheckState = (CheckState.Version, CheckState.LastUpdateCheck, !UpdateCheck(CheckState.Version));
			}
		}

        /// <summary>
        /// Returns false when no update should follow, either because the supported version is
        /// missing or a confirmation was declined. A major update is offered before a minor one,
        /// and the minor one only when no supported major exists. In debug, or when the current
        /// version is not supported, only the stored UpdateVersion is validated, with the 9.0
        /// comparison passed as a flag.
        /// </summary>
        public bool CheckIfAlroniaNeedToUpdate()
        {
			if (CheckIfAlroniaVersionSupported() && !Core.Debug)
			{
				ValbeZaVersionConfiguration supportedVersion = GetSupportedVersion();

				if (supportedVersion != null)
				{
					ValbeZaVersionConfiguration nextSupportedVersion = GetMinorVersion();
					ValbeZaVersionConfiguration majorVersion = GetMajorVersion();

					if (majorVersion != null && CheckIfAlroniaVersionSupported(majorVersion))
					{
						if (!ConfirmUpdate(majorVersion, true))
						{
							return false;
						}
					}
					else if (nextSupportedVersion != null && CheckIfAlroniaVersionSupported(nextSupportedVersion))
					{
						if (!ConfirmUpdate(nextSupportedVersion, false))
						{
							return false;
						}
					}

					// When the local SupportedVersion.xml exists, the supported version is written
					// into the file settings.
					string supportedVersionFile = Path.Combine(Application.StartupPath, "SupportedVersion.xml");

					if (File.Exists(supportedVersionFile))
					{
						Settings.Settings.FileSettings.FileManager.UpdateVersion = GetSupportedVersion();
					}
				}
				else
				{
					return false;
				}
			}
			else
			{
				// Debug runs and unsupported versions fall through to validating the stored
				// version.
				if (!IsVersionValid(Settings.Settings.FileSettings.FileManager.UpdateVersion, ValbeZaVersion.CurrentVersion >= new Version("9.0"), true))
				{
					return false;
				}
			}

			return true;
        }

		/// <summary>
		/// This methods determines whether the recent valbeza version has been updated
		/// </summary>
		public void CheckAlroniaUpdates()
		{
			if (CheckIfAlroniaNeedToUpdate())
			{
				// Runs on a thread-pool thread and reads CheckState.Version when the work item
				// runs, not when it is queued.
				ThreadPool.QueueUserWorkItem(delegate
				{
					VersionCheckService.CheckForUpdateAndShowWindowIfAvailable(CheckState.Version);
				});
			}
			else
			{
				Core.TryInitializeSoundsManager();
			}
		}

		/// <summary>
		/// Determine next available release in manual case
		/// </summary>
		public ValbeZaVersionConfiguration GetMinorVersion()
		{
			// Returns a value only when the supported version equals the running desktop version;
			// Version.Parse throws on a malformed string, and 8.3 compares unequal to 8.3.0.
			string currentVersion = Core.PlatformEventHandler.DesktopVersion;

			ValbeZaVersionConfiguration versionConfiguration = GetSupportedVersion();

			// Latest supported version.
			if (versionConfiguration.VersionObj.CompareTo(Version.Parse(currentVersion)) == 0)
			{
				// Check for the next supported version.
				foreach (var currentArchiveVersion in GetArchiveVersions().OrderByDescending(x => x.VersionObj))
				{
					// Newest archive entry one minor above, on the same major and channel:
					// supported 8.3.2 with 8.4.1, 8.4.0 and 8.5.0 archived yields 8.4.1.
					if (currentArchiveVersion.VersionObj.Major == versionConfiguration.VersionObj.Major
						&& currentArchiveVersion.VersionObj.Minor == (versionConfiguration.VersionObj.Minor + 1)
						&& currentArchiveVersion.Channel.Equals(versionConfiguration.Channel))
					{
						return currentArchiveVersion;
					}
				}
			}

			return null;
		}

		/// <summary>
		/// Get latest available major version
		/// Also check release channel
		/// </summary>
		public ValbeZaVersionConfiguration GetMajorVersion()
		{
			string currentVersion = Core.PlatformEventHandler.DesktopVersion;

			ValbeZaVersionConfiguration versionConfiguration = GetSupportedVersion();

			// Latest supported version.
			if (versionConfiguration.VersionObj.CompareTo(Version.Parse(currentVersion)) == 0)
			{
				// Get latest available version
				foreach (var currentArchiveVersion in GetArchiveVersions().Select(x => x).OrderByDescending(x => x.VersionObj))
				{
					// The first hit in descending order is the newest higher major on the same
					// channel: with 10.0.0 and 9.1.0 archived over 8.3.2, 10.0.0 is returned.
					if (currentArchiveVersion.VersionObj.Major > versionConfiguration.VersionObj.Major && currentArchiveVersion.Channel.Equals(versionConfiguration.Channel))
					{
						return currentArchiveVersion;
					}
				}
			}

			return null;
		}

		public ValbeZaVersionConfiguration GetSupportedVersion()
		{
            ValbeZaVersion valbeZaVersion = null;

            string supportedVersionFile = Path.Combine(Application.StartupPath, "SupportedVersion.xml");

            // A local SupportedVersion.xml takes precedence over the release channel, and the
            // stored UpdateVersion is returned as is.
            if (File.Exists(supportedVersionFile))
            {
                return Settings.Settings.FileSettings.FileManager.UpdateVersion;
            }

            
            // A channel outside these three leaves valbeZaVersion null, and the return below then
            // throws; Nightly falls back to Stage when no nightly build exists.
            switch (Settings.Settings.GeneralSettings.ReleaseChannel)
            {
                case ReleaseChannel.Nightly:
                    valbeZaVersion = ValbeZaVersion.Nightly ?? ValbeZaVersion.Stage;
                    break;
                case ReleaseChannel.CiStage:
                    valbeZaVersion = ValbeZaVersion.Stage;
                    break;
                case ReleaseChannel.Stable:
                    valbeZaVersion = ValbeZaVersion.Stable;
                    break;
            }

            
            // Each call builds a new configuration from the chosen version's channel, release date
            // and version string.
            return new ValbeZaVersionConfiguration {Channel = valbeZaVersion.Channel, ReleaseDateTs = valbeZaVersion.ReleaseDateTs, 
                VersionString = valbeZaVersion.GetDefinition().VersionString};
		}

		/// <summary>
		/// Get archive version details
		/// </summary>
		public IEnumerable<ValbeZaVersionConfiguration> GetArchiveVersions()
		{
			// Lazy projection: each enumeration creates new configuration objects, and callers
			// enumerate it again on every call.
			return ValbeZaVersion.All.Select(x => new ValbeZaVersionConfiguration
			{
				Channel = x.Channel,
				ReleaseDateTs = x.ReleaseDateTs,
				VersionString = x.VersionString
			});
		}

		public ValbeZaVersionConfiguration GetDatafeedSpecificVersion(IDatafeedManager provider)
		{
			// Matched by provider Id against the supported version's datafeed list; null when no
			// entry matches.
			return GetSupportedVersion()
				.DatafeedVersions
				.FirstOrDefault(d => d.Id == provider.Id);
		}

		#endregion

		/// <summary>
		/// This methods determines whether a version check is needed.
		/// It takes the latest check version into account.
		/// </summary>
		/// <returns>true if a recheck is needed</returns>
		private bool TryUpdate(bool earlyCheck = false)
		{
			ValbeZaVersionConfiguration currentVersion = Settings.Settings.FileSettings.FileManager.UpdateVersion;

			// Returns false without touching CheckState when the stored version is invalid or
			// auto-update is disabled by the start-up arguments.
			if (!IsVersionValid(currentVersion, true) || Core.Args.DisableAutoUpdate)
			{
				return false;
			}

			// Needed if the recheck takes to long and flows into version missmatching.
			(ValbeZaVersionConfiguration checkedVersion, DateTime lastCheckTime, bool skipUpdate) = CheckState;

			// Check if we shall enforce skipping the updates until restart.
			if (!skipUpdate && checkedVersion != null)
			{
				// Each non-skipped check refreshes the time and keeps the version and flag.
				CheckState = (checkedVersion, DateTime.Now, skipUpdate);

				// Only a checked version newer than the stored one reaches UpdateCheck; an equal
				// or older version, a null checked version or a set skip flag yields false.
				if (checkedVersion > currentVersion)
				{
					return UpdateCheck(checkedVersion);
				}
			}

			return false;
		}

		/// <summary>
		/// Skip the specific version for the reason of not having sufficient rights to update the client.
		/// </summary>
		/// <param name="version"></param>
		internal void SkipVersion(ValbeZaVersionConfiguration version)
		{
			Logger.Error($"{Name}: {ErrorStrings.GetString(ErrorKeys.VersionChecker.DefaultUpdateMethodRemoved)} " +
						 $"{ErrorStrings.GetString(ErrorKeys.VersionChecker.InsufficientUserRights)}.");

			// With the flag set, TryUpdate returns false until TryUpdateSkipUpdate clears it.
			CheckState = (version, DateTime.Now, true);
		}

		private void DynamicConnect(object sender, EventArgs e)
		{
			foreach (var provider in Core.DatafeedManagers)
			{
				// Providers without dynamic logon, or without a datafeed-specific version, are
				// passed over and not recorded.
				if (!ProviderSupportsDynamicLogon(provider))
				{
					continue;
				}

				ValbeZaVersionConfiguration update = GetDatafeedSpecificVersion(provider);

				if (update == null)
				{
					continue;
				}

				// No message where the datafeed's version needs no install or was installed.
				if (!UpdateCheck(update) || TryInstallVersion(update, false))
				{
					skippedDatafeeds.Add(provider.Id);

					continue;
				}

				new DialogMessageBox(
					header: Localizer.GetString("TextLabels", "VersionTitle"),
					format: "Failed to install, you're not admin.",
					user: true,
					buttons: DialogMessageBox.Buttons.OK,
					messageBoxType: DialogMessageBox.MessageBoxType.Attention)
					.ShowDialog();

				// The provider is recorded after the dialog as well, so every provider that
				// reached an update check ends up in the set.
				skippedDatafeeds.Add(provider.Id);
			}
		}

        private void ShowReleaseNotesTask(ICore core, string url)
        {
            // A null core or an empty url does nothing.
            if (core != null)
            {
                if (!string.IsNullOrEmpty(url))
                {
                    core.Dispatcher.InvokeAsync(() =>
                    {
                        // Skips the two fixed latest-release page addresses (exact, case-sensitive
                        // match) and anything starting with about:blank; any other url opens in a
                        // browser window.
                        if (url != "https://github.com/example-org/product-stage/releases/latest" && url != "https://github.com/example-org/product/releases/latest" && !url.StartsWith("about:blank"))
                        {
                            WindowServices.StartBrowserWindow(url);
                        }
                    });
                }
            }
        }
    }
}
