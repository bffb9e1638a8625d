/*
 * Shows a delayed message box after SystemResourcesManager raises a resource warning. Init
 * subscribes the handler. A warning that arrives after the first minute since core start is
 * stored, and if no warning has been stored yet it also starts a one-shot timer. Later warnings
 * only replace the stored info, so when the timer fires the most recent message is shown, followed
 * by a notice giving the delay in minutes.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using ValbeZa.Plugins;

namespace ValbeZa.Core
{
	internal sealed class SystemResourcesWarningHandler : IInitable, IDisposable
	{
		private readonly ICore core;
		private readonly int timeout;
		private System.Threading.Timer systemResourcesWarningAlarmTimer;
		private SystemResourcesProcessInfo warning;

		public SystemResourcesWarningHandler(ICore core)
			: this(core, 10 * 60 * 1000)
		{
		}

		public SystemResourcesWarningHandler(ICore core, int timeout)
		{
			this.core = core;
			this.timeout = timeout;
		}

		public void Init()
		{
			SystemResourcesManager.SystemResourceWarningRaised +=
				info => HandleSystemResourceWarningRaised(info);
		}

		public void Dispose()
		{
			if (systemResourcesWarningAlarmTimer != null)
				systemResourcesWarningAlarmTimer.Dispose();
		}

		private void HandleSystemResourceWarningRaised(SystemResourcesProcessInfo info)
		{
			// Warnings in the first minute after core start are dropped and not stored.
			if (DateTime.UtcNow - core.StartTime < TimeSpan.FromMinutes(1))
				return;
			if (warning == null)
				systemResourcesWarningAlarmTimer = new System.Threading.Timer(SystemResourcesWarningAlarm, null,
				                                                  timeout, Timeout.Infinite);
			warning = info;
		}

		private void SystemResourcesWarningAlarm(object state)
		{
			try
			{
                MessageBoxEx.Show(warning.WarningMessage, core.Plugins.Localizer["SystemResourcesWarningCaption"], MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				// Converts the timeout to minutes, so 600000 ms gives 10.
				YieldLatency((double)timeout / 60000);
			}
			catch (Exception error)
			{
				// A failure in either message box is logged together with the warning text.
				Log(InfoLogLevel.Warning, "Failed to display warning about system resources." + Environment.NewLine + warning.WarningMessage);
			}
		}

		private void YieldLatency(double minutes)
		{
			string message = string.Format(core.Plugins.Localizer["MemUsageHighWarningPostponedMessage"], minutes);
			string caption = core.Plugins.Localizer["MemUsageHighWarningPostponedCaption"];

            MessageBoxEx.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}

		private void Log(InfoLogLevel level, string message)
		{
			this.core.EngineLogDebug(level, "System restart handler", message);
		}
	}
}
