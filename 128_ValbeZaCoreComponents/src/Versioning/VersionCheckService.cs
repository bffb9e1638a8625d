using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using ValbeZa.CoreComponents.LogViewer;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Configuration;

namespace ValbeZa.CoreComponents.Versioning
{
	/// <summary>
	/// Offers the announced version in the update dialog when it is newer than the running one.
	/// </summary>
	internal static class VersionCheckService
	{
		public static void CheckForUpdateAndShowWindowIfAvailable(ValbeZaVersionConfiguration checkedVersion)
		{
			var core = Plugins.Core.Instance;
			var checker = core?.VersionChecker as VersionChecker;
			if (checker == null || !checker.CheckIfAlroniaVersionSupported())
			{
				return;
			}

			var supported = checker.GetSupportedVersion();
			if (supported.VersionObj > ValbeZaVersion.CurrentVersion && !(checkedVersion?.VersionObj >= supported.VersionObj && checker.CheckState.SkipUpdate))
			{
				checker.CheckState = (supported, DateTime.Now, false);
				core.Dispatcher.InvokeAsync(() => checker.ConfirmUpdate(supported, false));
			}
		}
	}

	/// <summary>
	/// A step the user confirms with Yes; Check then runs it.
	/// </summary>
	internal sealed class AbortCallback
	{
		private readonly Action _action;
		private bool _confirmed;

		public AbortCallback(Action action)
		{
			_action = action;
		}

		public void Yes()
		{
			_confirmed = true;
		}

		public void Check()
		{
			if (_confirmed)
				_action();
		}
	}

	/// <summary>
	/// Grid column factories; the version checker registers the one of the version column.
	/// </summary>
	internal abstract class ColumnFactoryBase
	{
		public static readonly List<ColumnFactoryBase> ColumnFactories = new List<ColumnFactoryBase>();

		public bool IsActive { get; private set; }

		public void Activate()
		{
			IsActive = true;
		}
	}

	/// <summary>
	/// The column that shows the version each datafeed needs.
	/// </summary>
	internal sealed class VersionCheckerColumnFactory : ColumnFactoryBase
	{
		public VersionChecker Checker { get; }

		public VersionCheckerColumnFactory(VersionChecker checker)
		{
			Checker = checker;
		}
	}

	/// <summary>
	/// The version checker's log, in the core's log.
	/// </summary>
	internal sealed class Logger
	{
		private const string Source = "Version Checker";

		public static Logger Instance { get; } = new Logger();

		public void FatalExc(Exception exception)
		{
			Plugins.Core.Instance?.Log?.InfoException(Source, exception);
		}

		public static void Error(string message)
		{
			Plugins.Core.Instance?.Log?.Info(InfoLogLevel.Error, Source, message);
		}

		public static void Info(string message)
		{
			Plugins.Core.Instance?.Log?.Info(InfoLogLevel.Info, Source, message);
		}
	}

	internal static class ErrorKeys
	{
		public static class VersionChecker
		{
			public const string DefaultUpdateMethodRemoved = "Str_VersionChecker_DefaultUpdateMethodRemoved";
			public const string InsufficientUserRights = "Str_VersionChecker_InsufficientUserRights";
		}
	}

	internal static class ErrorStrings
	{
		public static string GetString(string key)
		{
			return Localizer.GetStringByCulture(key);
		}
	}

	/// <summary>
	/// A message box with a header.
	/// </summary>
	internal sealed class DialogMessageBox : IDisposable
	{
		public enum Buttons { OK, YesNo }

		public enum MessageBoxType { Information, Attention }

		private readonly string _header;
		private readonly string _text;
		private readonly Buttons _buttons;
		private readonly MessageBoxType _type;

		public DialogMessageBox(string header = null, string format = null, bool user = false, Buttons buttons = Buttons.OK, MessageBoxType messageBoxType = MessageBoxType.Information)
		{
			_header = header;
			_text = format;
			_buttons = buttons;
			_type = messageBoxType;
		}

		public DialogResult ShowDialog()
		{
			return MessageBox.Show(Plugins.Core.Instance?.GuiManager?.MainWindow as IWin32Window, _text, _header,
				_buttons == Buttons.YesNo ? MessageBoxButtons.YesNo : MessageBoxButtons.OK,
				_type == MessageBoxType.Attention ? MessageBoxIcon.Warning : MessageBoxIcon.Information);
		}

		public void Dispose()
		{
		}
	}

	internal static class WindowServices
	{
		public static void StartBrowserWindow(string url)
		{
			try
			{
				Process.Start(url);
			}
			catch (Exception e)
			{
				Logger.Instance.FatalExc(e);
			}
		}
	}
}
