/*
 * Holds a static flag and a static Initialize entry point for the Utilities namespace.
 */
using System.Runtime.CompilerServices;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Addons;
using ValbeZa.Helper;
using ValbeZa.UserCode;
using ValbeZa.Userfunctions;
using ValbeZa.API;
using ValbeZa.Custom;
using ValbeZa.Plugins.TradingSimulation;
using ValbeZa.Base;
using ValbeZa.Base.Globals;
using ValbeZa.DatafeedManagement;

using System.Windows.Forms;
using System.Xml.Serialization;

namespace Utilities
{
	internal class Bootstrap
	{
		/// <summary>
		/// Starts false; nothing shown assigns it afterwards.
		/// </summary>
		private static bool initialized = false;
		/// <summary>
		/// Initialize has an empty body, so repeated calls have no effect.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]

		internal static void Initialize()
		{
		}
	}
}
