/*
 * Defines a feature that always reports itself as available and has no name, by overriding two
 * FeatureBase properties with fixed values.
 */
using System.Drawing.Design;
using ValbeZa.API;
using ValbeZa.Custom;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Features;
using ValbeZa.Plugins.Backtester;
using ValbeZa.Plugins.Broker;
using ValbeZa.Plugins.Broker.DataGenerator;
using ValbeZa.Helper;
using ValbeZa.UserInterface;
using ValbeZa.UserInterface.Chart;
using ValbeZa.UserInterface.Chart.ChartControlEvents;
using ValbeZa.DataFeed;
using ValbeZa.UserInterface.Chart.CustomPanels;
using ValbeZa.UserInterface.Chart.Dashboard;
using ValbeZa.Helper.Chart;
using ValbeZa.UserInterface.Chart.CustomPlotter;
using ValbeZa.Rule;
using ValbeZa.Plugins.Alerts;
using ValbeZa.UserInterface.ChartWindow.FormWindow;
using ValbeZa.UserInterface.MainWindow.Dialogs;
using ValbeZa.UserInterface.MainWindow.Error;
using ValbeZa.UserInterface.MessageBox;
using ValbeZa.Helper.Threading;
using ValbeZa.UserInterface.Popups;
using ValmeTor.PreferenceManager;
using ValmeTor.Base;
using ValbeZa.Plugins.Brokers;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
namespace Features
{
	/// <summary>
	/// Sealed and internal, so no other class can change these overrides, and only code inside this
	/// assembly can use the class.
	/// </summary>
	internal sealed class AlwaysAvailableFeature: FeatureBase
	{

		/// <summary>
		/// The name is null, not a string, so any code that reads it must handle null.
		/// </summary>
		public override string Name => null;
		/// <summary>
		/// This is constant: availability never depends on state, settings or input.
		/// </summary>
		public override bool IsAvailable => true;
	}
}
