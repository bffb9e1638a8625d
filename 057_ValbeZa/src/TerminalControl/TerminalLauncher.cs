/*
 * Holds what is needed to run the local client as a separate process: the server settings, the
 * running Process, the install directory, launch arguments, credentials and an auto-login switch.
 * A required client version is fixed once, in the static constructor. WindowFinder keeps an array
 * of processes next to a callback that takes a window handle and an int. ProcessFilter keeps one
 * process ID next to a predicate over Process.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Tasks;
using ServerConfig;

namespace TerminalControl
{
	internal class TerminalLauncher
	{
		/// <summary>
		/// Static and readonly, so one value is shared by every launcher and is set only by the
		/// static constructor.
		/// </summary>
		private static readonly Version RequiredVersion;
		private readonly ServerInfo serverInfo;
		private Process process;
		private string installDirectory;
		private string launchArguments;
		private string userId;
		private string password;
		private bool autoLogin;
		[SpecialName]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetInstallDirectory() => default;
		[SpecialName]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetInstallDirectory(string value)
		{
		}
		[SpecialName]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetLaunchArguments() => default;
		[SpecialName]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetLaunchArguments(string value)
		{
		}
		public string UserId
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}
		public string Password
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}
		public bool AutoLogin
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return true;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}
		[SpecialName]
		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool IsProcessRunning()
		{
			return true;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public TerminalLauncher(ServerInfo serverInfo)
		{
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Start(AlroniaCancellationToken ctk)
		{
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Stop(AlroniaCancellationToken ctk)
		{
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private Process FindProcess()
		{
			return null;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Close()
		{
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void ClearCache()
		{
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void Cleanup()
		{
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SyncCredentials()
		{
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		static TerminalLauncher()
		{
			RequiredVersion = new Version(4, 9, 0, 3);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private string GetExecutablePath()
		{
			return null;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void WaitForStartup(AlroniaCancellationToken ctk)
		{
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool IsTargetProcess(Process process)
		{
			return true;
		}

		/// <summary>
		/// Holds the processes in a public field, so whoever creates the finder fills the array
		/// before the callback runs.
		/// </summary>
		private sealed class WindowFinder
		{
			public Process[] processes;
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool OnWindowEnumerated(IntPtr handle, int param)
			{
				return true;
			}
		}

		/// <summary>
		/// The process ID to match is a public field, set by the creator before MatchesTarget is
		/// used.
		/// </summary>
		private sealed class ProcessFilter
		{
			public int targetProcessId;
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchesTarget(Process x)
			{
				return true;
			}
		}
	}
}
