/*
 * Event data for alert changes: carries the affected alert and whether it was added, edited,
 * removed or hit.
 */
namespace ValbeZa.Plugins
{
    using System;

    public class AlertEventArgs : EventArgs
	{
		public readonly IAlert Alert;
		public readonly AlertEventArgs.AlertAction Action;
		public enum AlertAction
		{
			Add, Edit, Remove, Hit
		}

		public AlertEventArgs(IAlert alert, AlertAction action)
		{
			this.Alert = alert;
			this.Action = action;
		}
	}
}
