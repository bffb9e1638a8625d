using System;
using System.IO;
using System.Windows.Forms;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Configuration;

namespace ValbeZa.CoreComponents
{
	/// <summary>
	/// The core's members that the version checker and the resetter reach: the UI thread, the start arguments, the sounds
	/// manager, the main window's layout and the restart.
	/// </summary>
	internal static class CoreExtensions
	{
		extension(ICore core)
		{
			/// <summary>
			/// A debug run: the Debug start parameter (-p Debug=true).
			/// </summary>
			public bool Debug => IsSet(core.CommandLineArgs, "Debug");

			public ICommandLineArgs Args => core.CommandLineArgs;

			public CoreDispatcher Dispatcher => new CoreDispatcher(core);

			public CoreCommands CommandsManager => new CoreCommands(core);

			/// <summary>
			/// The sounds manager is one of the main plug-ins the core loads; true when it is there.
			/// </summary>
			public bool TryInitializeSoundsManager() => core.SoundsManager != null;

			public CoreWindow Window => new CoreWindow(core);

			public EnvironmentParameters EnvironmentParameters => new EnvironmentParameters(core.Description);

			public void RestartApp(bool silent) => core.Restart(silent);
		}

		extension(ICommandLineArgs args)
		{
			/// <summary>
			/// The DisableAutoUpdate start parameter (-p DisableAutoUpdate=true) turns the update checks off.
			/// </summary>
			public bool DisableAutoUpdate => IsSet(args, "DisableAutoUpdate");
		}

		extension(IPlatformEventHandler handler)
		{
			public string DesktopVersion => ValbeZaVersion.CurrentVersion.ToString();
		}

		private static bool IsSet(ICommandLineArgs args, string key)
		{
			bool value;
			return args != null && bool.TryParse(args.GetParameter(key), out value) && value;
		}
	}

	/// <summary>
	/// Runs actions on the main window's thread.
	/// </summary>
	internal sealed class CoreDispatcher
	{
		private readonly ICore _core;

		public CoreDispatcher(ICore core)
		{
			_core = core;
		}

		public void BeginInvoke(Action action)
		{
			InvokeAsync(action);
		}

		public void InvokeAsync(Action action)
		{
			var window = _core.GuiManager?.MainWindow as Control;
			if (window != null && window.IsHandleCreated)
				window.BeginInvoke(action);
			else
				action();
		}
	}

	/// <summary>
	/// Named commands to the core; Reconnect starts the program again (asking the user first), which connects anew
	/// with the version just installed.
	/// </summary>
	internal sealed class CoreCommands
	{
		private readonly ICore _core;

		public CoreCommands(ICore core)
		{
			_core = core;
		}

		public void AddCommand(string command)
		{
			if (command == "Reconnect")
				_core.Restart();
		}
	}

	/// <summary>
	/// The main window's layout. The zero template holds no documents: setting it closes them all, and saving it as the
	/// default removes the saved workspace, so the next start opens the empty default one.
	/// </summary>
	internal sealed class CoreWindow
	{
		private readonly ICore _core;

		public CoreWindow(ICore core)
		{
			_core = core;
		}

		public string LayoutTemplate
		{
			get { return null; }
			set { _core.GuiManager?.HostManager?.CloseAllWorkspaceItems(); }
		}

		public void SaveDefaultTemplate()
		{
			var workspace = Path.Combine(_core.GetUserDirectory(), "Workspaces", "Default" + GlobalConstants.WorkspaceExtension);
			if (File.Exists(workspace))
				File.Delete(workspace);
		}
	}

	internal sealed class EnvironmentParameters
	{
		public EnvironmentParameters(string instanceName)
		{
			InstanceName = instanceName;
		}

		public string InstanceName { get; }
	}
}
