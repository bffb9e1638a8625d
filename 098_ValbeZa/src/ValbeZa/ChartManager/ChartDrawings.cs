using System.Collections.Generic;
using System.Xml.Serialization;
using ValbeZa.Plugins;
using ValbeZa.ChartManager.DrawingWorkspace;

namespace ValbeZa.ChartManager
{
	/// <summary>
	/// Top-level collection of per-instrument drawings. It can be built from either workspace
	/// format, but GetChartDrawingsFromWorkspace always writes the newer one.
	/// </summary>
	public class ChartDrawings
	{
		private readonly List<ChartDrawingsForInstrument> drawings;

		/// <summary>
		/// The field is readonly, so the list cannot be replaced, but callers can change its
		/// contents through this property.
		/// </summary>
		public List<ChartDrawingsForInstrument> Drawings
		{
			get
			{
				return this.drawings;
			}
		}

		public void InsertDrawings(ChartDrawingsForInstrument drawingsForInstrument)
		{

		}

		public ChartDrawingsForInstrument GetDrawings(Instrument instrument)
		{
			return null;
		}

		public ChartDrawings(ChartDrawingsWorkspaceItem workspaceItem, ICore core)
		{

		}

		public ChartDrawings(NewChartDrawingsWorkspaceItem workspaceItem, ICore core)
		{

		}

		public ChartDrawings()
		{

		}

		public NewChartDrawingsWorkspaceItem GetChartDrawingsFromWorkspace()
		{
			return null;
		}
	}
}
