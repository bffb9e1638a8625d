using System;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using ValbeZa.CoreComponents.LogViewer;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Configuration;

namespace ValbeZa.CoreComponents.Versioning
{
	/// <summary>
	/// The version checker's rules: which announced version the running program may take, and the update dialog.
	/// </summary>
	public partial class VersionChecker
	{
		private static string SupportedVersionFile => Path.Combine(Application.StartupPath, "SupportedVersion.xml");

		/// <summary>
		/// True when a version is announced for the user's release channel (or a SupportedVersion.xml beside the
		/// program names one) and the running program may take it.
		/// </summary>
		public bool CheckIfAlroniaVersionSupported()
		{
			if (File.Exists(SupportedVersionFile))
			{
				Settings.Settings.FileSettings.FileManager.UpdateVersion = ReadSupportedVersionFile();
				return CheckIfAlroniaVersionSupported(Settings.Settings.FileSettings.FileManager.UpdateVersion);
			}

			switch (Settings.Settings.GeneralSettings.ReleaseChannel)
			{
				case ReleaseChannel.Nightly:
					if (ValbeZaVersion.Nightly == null && ValbeZaVersion.Stage == null) return false;
					break;
				case ReleaseChannel.CiStage:
					if (ValbeZaVersion.Stage == null) return false;
					break;
				default:
					if (ValbeZaVersion.Stable == null) return false;
					break;
			}

			return CheckIfAlroniaVersionSupported(GetSupportedVersion());
		}

		/// <summary>
		/// The version that the SupportedVersion.xml beside the program names (its version element, download and release
		/// notes addresses); null when the file does not read as one.
		/// </summary>
		private ValbeZaVersionConfiguration ReadSupportedVersionFile()
		{
			try
			{
				using (var stream = File.OpenRead(SupportedVersionFile))
				{
					return (ValbeZaVersionConfiguration)new XmlSerializer(typeof(ValbeZaVersionConfiguration)).Deserialize(stream);
				}
			}
			catch (Exception e)
			{
				Logger.Instance.FatalExc(e);
				return null;
			}
		}

		/// <summary>
		/// A version is supported when it is valid and not older than the running one.
		/// </summary>
		private bool CheckIfAlroniaVersionSupported(ValbeZaVersionConfiguration version)
		{
			return IsVersionValid(version, true) && version.VersionObj >= ValbeZaVersion.CurrentVersion;
		}

		/// <summary>
		/// A version is valid when it is there and parses; platformSupported false (a build older than 9.0) makes every
		/// version invalid.
		/// </summary>
		private bool IsVersionValid(ValbeZaVersionConfiguration version, bool platformSupported, bool log = false)
		{
			Version parsed;
			bool valid = platformSupported && version != null && Version.TryParse(version.VersionString, out parsed);

			if (!valid && log)
			{
				Logger.Info($"{Name}: no valid update version ({version?.VersionString ?? "none"}).");
			}

			return valid;
		}

		/// <summary>
		/// An update is due when the version is newer than the running one and the user did not put it off.
		/// </summary>
		private bool UpdateCheck(ValbeZaVersionConfiguration version)
		{
			return !installLater && IsVersionValid(version, true) && version.VersionObj > ValbeZaVersion.CurrentVersion;
		}

		/// <summary>
		/// Shows the update dialog for the version; false when the user puts the update off.
		/// </summary>
		internal bool ConfirmUpdate(ValbeZaVersionConfiguration version, bool forceInstall)
		{
			var control = new CtlLoadVersion(this, version, forceInstall);
			var window = Core.GuiManager.CreateWindow(control, Localizer.GetString("TextLabels", "VersionTitle"), new CreateWindowSettings { WindowTitle = Localizer.GetString("TextLabels", "VersionTitle"), BringToFront = true });
			window.ShowModal();
			installLater = control.InstallLater;
			return !installLater;
		}

		private bool TryInstallVersion(ValbeZaVersionConfiguration version, bool forceInstall)
		{
			return UpdateCheck(version) && ConfirmUpdate(version, forceInstall);
		}

		/// <summary>
		/// Datafeeds that log on by themselves are the ones that name a version of their own.
		/// </summary>
		private bool ProviderSupportsDynamicLogon(IDatafeedManager provider)
		{
			return !skippedDatafeeds.Contains(provider.Id);
		}

		/// <summary>
		/// Going back to an archived version restores the backup made with it.
		/// </summary>
		private AbortCallback DialogRollback(string currentVersion, ValbeZaVersion version)
		{
			return new AbortCallback(() =>
			{
				if (Core.BackupManager == null || !Core.BackupManager.TryRestoreToVersion(version.Version))
				{
					throw new InvalidOperationException($"No backup of version {version.VersionString} to go back to from {currentVersion}.");
				}
			});
		}
	}
}
