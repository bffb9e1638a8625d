/*
 * Receives alerts through the AdmCallbacks override and writes each alert's message text to the
 * debug log.
 */
using ValbeZa.Rithmic.RAPI;
using com.omnesys.rapi;

namespace RithmicAlerts
{
	internal sealed class AlertHandler : AdmCallbacks
	{
		public AlertHandler(RithmicDatafeed datafeed)
		{
		}

		public override void Alert(AlertInfo a)
		{
			string text = FormatAlert(a);
			Logger.Debug(text);
		}

		public static string FormatAlert(AlertInfo a)
		{
			return a.message();
		}
	}
}
