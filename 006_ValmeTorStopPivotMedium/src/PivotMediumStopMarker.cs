/*
 * Defines a script whose start passes itself, its own full type name and the pivot-medium
 * stop-marker definition to EscortParent.FactoryNewEscortStrategy. It also exposes two entries of
 * its Values collection as named series.
 */
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.Custom;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Alerts;
using ValbeZa.Plugins.Backtester;
using ValbeZa.UserControls;
using ValbeZa.Helper;
using ValbeZa.DataFeed;
using ValbeZa.DataFeed.FastTick;

using ValbeZa.UserControls.Resources;
using ValbeZa.UserControls.Analytics;
using ValbeZa.Plugins.Kpis;
using ValbeZa.QuickTrade;
using ValbeZa.Plugins.Screeners;
using System.Windows.Forms;
using System.Reflection;
using ValmeTor.Base;

/// <summary>
/// -------------------------------------------------------------------------
/// This Algo generates Signals, Triggers Alerts and Records values in the Signaling Software-Company Escort strategy "ValmeTor" !!!
/// -------------------------------------------------------------------------
/// Pivot Medium - Stop - Marker - Strategie
/// -------------------------------------------------------------------------
/// </summary>
namespace ValmeTor.Stop_PivotMedium
{
	[Description("v1.0 This generates alerts for TE-Strategy (ValmeTor)")]
	public class PivotMediumStopMarker : ValbeZa.UserCode.UserScript
	{
		#region Private Methods
		
		protected override void OnStart()
		{		
			// GetCurrentMethod().DeclaringType resolves to this class at run time, so the name
			// passed stays correct if the class is renamed or moved.
			EscortParent.FactoryNewEscortStrategy(this, System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.FullName, EscortStrategyDefinitions.PivotMedium_Marker_Stop);			
		}

		#endregion
		#region Properties

		/// <summary>
		/// Browsable(false) hides the series from property grids, and XmlIgnore leaves it out of
		/// XML serialization.
		/// </summary>
		[Browsable(false)]
		[XmlIgnore()]  
		public DataSeries IsTrigger
		{
			// Reads slot 2 of Values on each access. Slots 0 and 1 are not exposed by this class.
			get { return Values[2]; }
		}	
		[Browsable(false)]
		[XmlIgnore()]
		public DataSeries EscortSnail
		{
			// Slot 3 of Values, fetched on every access rather than cached.
			get { return Values[3]; }
		}

		#endregion
	}
}
