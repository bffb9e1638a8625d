/*
 * Holds a saved container layout, made of an orientation and an ordered list of panel states,
 * which SaveContainerState builds and RestoreContainerState reads back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ValbeZa.Plugins;

namespace ValbeZa.Controls.SplitterEx
{
	public partial class VirtualSplitterContainerState : ICloneable<VirtualSplitterContainerState>, ICloneable
	{
		private readonly List<VirtualSplitterPanelState> _panelStates;
		private Orientation _orientation;

		public VirtualSplitterContainerState()
		{
			_panelStates = new List<VirtualSplitterPanelState>();
		}

		public Orientation Orientation
		{
			get { return _orientation; }
			set { _orientation = value; }
		}
		
		public List<VirtualSplitterPanelState> PanelStates
		{
			get { return _panelStates; }
		}

		/// <summary>
		/// Recursive total of the control counts across all panel states.
		/// </summary>
		public int GetCountrolsCount()
		{
			return PanelStates.Sum(p => p.GetCountrolsCount());
		}

		public IEnumerable<int> GetCountrols()
		{
			return PanelStates.SelectMany(p => p.GetCountrols());
		}
		#region ICloneable<VirtualSplitterContainerState> Members

		/// <summary>
		/// The clone gets its own list filled with each panel state's Clone, so adding to or
		/// removing from its list leaves the original's list alone.
		/// </summary>
		public VirtualSplitterContainerState Clone()
		{
			var clone = new VirtualSplitterContainerState
			{
				Orientation = this.Orientation
			};
			clone.PanelStates.AddRange(this.PanelStates.Select(p => p.Clone()));
			return clone;
		}

		#endregion

		#region ICloneable Members

		object ICloneable.Clone()
		{
			return Clone();
		}

		#endregion
	}
}
