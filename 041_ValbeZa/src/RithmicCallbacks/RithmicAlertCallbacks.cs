using System.Runtime.CompilerServices;
using ValbeZa.Rithmic.RAPIPlus;
using com.omnesys.rapi;
namespace RithmicCallbacks
{
    /// <summary>
    /// Registered as the ADM callback handler for one datafeed; the datafeed argument is not
    /// stored, so alerts never reach it.
    /// </summary>
    internal sealed class RithmicAlertCallbacks : AdmCallbacks
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
        public RithmicAlertCallbacks(RithmicDatafeed datafeed)
		{
		}

		/// <summary>
		/// Called by the API when an alert is received.
		/// </summary>
		/// <param name="admInfo">Information describing the ADM alert.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
        public override void Alert(AlertInfo admInfo)
		{
		}

		/// <summary>
		/// Get the text description of the alert code
		/// </summary>
		/// <param name="info"> The AlertInfo parameter contains all the information about the Alert</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
        public static string FormatAlert(AlertInfo info)
		{
			// Always returns null, so callers must handle a null description.
			return null;
		}
	}
}
