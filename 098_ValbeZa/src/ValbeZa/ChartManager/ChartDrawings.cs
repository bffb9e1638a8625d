using System.Collections.Generic;
using System.Linq;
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

		/// <summary>
		/// Keeps the drawings of an instrument in place of those it had.
		/// </summary>
		public void InsertDrawings(ChartDrawingsForInstrument drawingsForInstrument)
		{
			this.drawings.RemoveAll(d => Equals(d.Instrument, drawingsForInstrument.Instrument));
			this.drawings.Add(drawingsForInstrument);
		}

		public ChartDrawingsForInstrument GetDrawings(Instrument instrument)
		{
			return this.drawings.FirstOrDefault(d => Equals(d.Instrument, instrument));
		}

#if UNRESOLVED_API
		// The older workspace format: ChartDrawingsWorkspaceItem stands nowhere.
		public ChartDrawings(ChartDrawingsWorkspaceItem workspaceItem, ICore core)
		{

		}
#endif

		public ChartDrawings(NewChartDrawingsWorkspaceItem workspaceItem, ICore core) : this()
		{
			foreach (var item in workspaceItem?.Items ?? new List<NewChartDrawingsForInstrumentWorkspaceItem>())
				this.drawings.Add(new ChartDrawingsForInstrument(item, core));
		}

		public ChartDrawings()
		{
			this.drawings = new List<ChartDrawingsForInstrument>();
		}

		public NewChartDrawingsWorkspaceItem GetChartDrawingsFromWorkspace()
		{
			return new NewChartDrawingsWorkspaceItem { Items = this.drawings.Select(d => d.GetChartDrawingsForInstrumentWorkspaceItem()).ToList() };
		}
	}
}
