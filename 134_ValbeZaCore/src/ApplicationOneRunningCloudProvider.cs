/*
 * Lets only one computer at a time run against a shared installation by keeping a lock file at the
 * path from the cloudExclusiveFilePath setting. The file holds two lines, the machine and user
 * name, then the UTC write time in round-trip format. CheckRunningOnCloud takes the lock, and only
 * after that does a timer rewrite the file at each interval, so that it does not expire. A lock
 * whose time is older than the timeout counts as abandoned and can be taken without asking. If
 * another owner writes the file, the timer stops; Dispose stops the timer and deletes the file
 * only when it still names this owner.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using ValbeZa.Plugins;
using ValbeZa.Helper;
using System.Runtime.CompilerServices;
using System.IO;
using ValbeZa.Core.Properties;
using ConfigurationManager = System.Configuration.ConfigurationManager;
namespace ValbeZa.Core
{
	internal class ApplicationOneRunningCloudProvider : IDisposable
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal ApplicationOneRunningCloudProvider(ICore core)
		{
			this._core = core;
			// Read once at construction; when the setting is missing or empty, CheckRunningOnCloud
			// always allows the start and ReleaseLock deletes nothing.
			this._exclusiveFilePath = System.Configuration.ConfigurationManager.AppSettings["cloudExclusiveFilePath"];
			this._cloudBasedBehavior = System.Configuration.ConfigurationManager.AppSettings["cloudBasedBehavior"];
			this._encoding = Encoding.ASCII;
			// The interval has to stay well below the timeout: 15 s against 2 min gives a holder
			// eight rewrites before its lock could be taken as abandoned.
			this._refreshInterval = TimeSpan.FromSeconds(15.0);
			this._lockTimeout = TimeSpan.FromMinutes(2.0);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool CheckRunningOnCloud()
		{
			// Without a lock file path the installation is not shared, and any start may run.
			if (string.IsNullOrEmpty(_exclusiveFilePath))
				return true;

			// False tells the caller that this start must not go on.
			if (!TryAcquireLock(_exclusiveFilePath))
				return false;

			// The timer starts only once this computer has written the lock, so it only ever
			// refreshes a lock this owner took.
			StartRefreshTimer();
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void StartRefreshTimer()
		{
			_lastRefresh = TimeSpan.FromTicks(DateTime.UtcNow.Ticks);
			_refreshTimer = new System.Threading.Timer(OnRefreshTimer, null, _refreshInterval, _refreshInterval);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnRefreshTimer(object state)
		{
			// Another computer that took the lock over keeps it: this one stops refreshing.
			if (IsLockedByOther(_exclusiveFilePath))
			{
				_core.Log?.Info(InfoLogLevel.Warning, "CloudLock", "Another computer holds the lock {0}", _exclusiveFilePath);
				// False keeps the file, since it now belongs to the other computer.
				StopRefreshTimer(false);
				return;
			}

			if (WriteLockFile(_exclusiveFilePath, Owner + Environment.NewLine + DateTime.UtcNow.ToString("o")))
				_lastRefresh = TimeSpan.FromTicks(DateTime.UtcNow.Ticks);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void StopRefreshTimer(bool releaseLock)
		{
			if (_refreshTimer != null)
			{
				_refreshTimer.Dispose();
				_refreshTimer = null;
			}

			if (releaseLock)
				ReleaseLock();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool TryAcquireLock(string path)
		{
			if (IsLockedByOther(path))
			{
				// Another machine holds the lock: "ask" lets the user take it over, any other
				// behaviour refuses the start.
				if (!string.Equals(_cloudBasedBehavior, "ask", StringComparison.OrdinalIgnoreCase) || _core.CommandLineArgs.NoErrors)
					return false;

				// This is reached only with the "ask" behaviour and NoErrors not set; No refuses
				// the start, Yes goes on to overwrite the other owner's lock.
				var invoker = new MessageInvoker { Owner = _core.GuiManager?.MainWindow, Message = Resources.Str_MultiRunWarning };
				invoker.Invoke();
				if (!invoker.Result)
					return false;
			}

			return WriteLockFile(path, Owner + Environment.NewLine + DateTime.UtcNow.ToString("o"));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool IsLockedByOther(string path)
		{
			string owner;
			string timestamp;
			// Expiry is checked, so a stale lock of another computer doesn't count. An unreadable
			// file counts as foreign because its owner stays null.
			return TryReadLockFile(path, true, out owner, out timestamp) && owner != Owner;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool TryReadLockFile(string path, bool checkExpiration, out string owner, out string timestamp)
		{
			owner = null;
			timestamp = null;
			try
			{
				if (!File.Exists(path))
					return false;

				var lines = _encoding.GetString(File.ReadAllBytes(path)).Split(new[] { Environment.NewLine }, StringSplitOptions.None);
				// An empty file splits into one empty line, giving owner "" and a null timestamp;
				// that timestamp fails to parse, so such a lock counts as expired.
				owner = lines[0];
				timestamp = lines.Length > 1 ? lines[1] : null;
				// Example: a lock written at 10:00:00 UTC and read at 10:01:59 is 119 s old, under
				// 120 s, so it is held; read at 10:02:00 it has expired. With checkExpiration
				// false, any file that was read counts.
				DateTime written;
				// A lock not refreshed within the timeout has been abandoned.
				return !checkExpiration ||
					DateTime.TryParse(timestamp, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.RoundtripKind, out written) && DateTime.UtcNow - written.ToUniversalTime() < _lockTimeout;
			}
			catch (Exception exception)
			{
				return HandleLockError(path, exception);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool HandleLockError(string path, Exception exception)
		{
			// A lock file that can't be read is taken as held, so two machines never both run.
			_core.Log?.InfoException("CloudLock", path, exception);
			// TryReadLockFile returns this, leaving owner null when the read itself failed, so
			// IsLockedByOther and DeleteLockFile both treat the file as another's.
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool WriteLockFile(string path, string content)
		{
			try
			{
				// The whole file is replaced on each write, both when taking the lock and at each
				// refresh.
				File.WriteAllBytes(path, _encoding.GetBytes(content));
				return true;
			}
			catch (Exception exception)
			{
				_core.Log?.InfoException("CloudLock", path, exception);
				return false;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool DeleteLockFile(string path, bool onlyOwn = true)
		{
			string owner;
			string timestamp;
			// The read skips expiry, so this owner's own expired lock can still be deleted, while
			// a file naming another owner, or one that can't be read, is left in place.
			if (onlyOwn && TryReadLockFile(path, false, out owner, out timestamp) && owner != Owner)
				return false;

			try
			{
				File.Delete(path);
				return true;
			}
			catch (Exception exception)
			{
				_core.Log?.InfoException("CloudLock", path, exception);
				return false;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ReleaseLock()
		{
			if (!string.IsNullOrEmpty(_exclusiveFilePath))
				DeleteLockFile(_exclusiveFilePath);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Dispose()
		{
			// True also deletes the lock file, within the limits ReleaseLock and DeleteLockFile
			// set.
			StopRefreshTimer(true);
		}

		private readonly Encoding _encoding;

		/// <summary>
		/// This machine and user, as written in the lock file.
		/// </summary>
		private static readonly string Owner = Environment.MachineName + "\\" + Environment.UserName;

		private TimeSpan _lockTimeout;

		private TimeSpan _refreshInterval;

		private TimeSpan _lastRefresh;

		private readonly ICore _core;

		private readonly string _exclusiveFilePath;

		private readonly string _cloudBasedBehavior;

		private System.Threading.Timer _refreshTimer;

		private sealed class MessageInvoker
		{
			public bool Result;

			public Control Owner;

			public string Message;

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal void Invoke()
			{
				// Result is true only for Yes; closing the box any other way refuses the takeover.
				Result = MessageBox.Show(Owner, Message, InstallationHelper.ValbeZaName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes;
			}
		}
	}
}
