using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using ValbeZa.Plugins;

namespace ValbeZa.Controls.SplitterEx
{
	/// <summary>
	/// The saved state of one splitter panel: the id of the control it holds, or the state of the container nested
	/// in it.
	/// </summary>
	public class VirtualSplitterPanelState : ICloneable<VirtualSplitterPanelState>, ICloneable
	{
		public VirtualSplitterPanelState()
		{
			ControlId = -1;
		}

		/// <summary>
		/// The id the layout's owner gave the panel's control; -1 when the panel holds a container.
		/// </summary>
		[XmlAttribute]
		public int ControlId { get; set; }

		/// <summary>
		/// The state of the container nested in the panel; null when it holds a control.
		/// </summary>
		public VirtualSplitterContainerState ContainerState { get; set; }

		/// <summary>
		/// The panel states of the nested container, null when the panel holds a control.
		/// </summary>
		[XmlIgnore]
		public List<VirtualSplitterPanelState> PanelStates
		{
			get { return ContainerState == null ? null : ContainerState.PanelStates; }
		}

		/// <summary>
		/// One for a control, else the controls of the nested container.
		/// </summary>
		public int GetCountrolsCount()
		{
			return ContainerState == null ? 1 : ContainerState.GetCountrolsCount();
		}

		public IEnumerable<int> GetCountrols()
		{
			return ContainerState == null ? new[] { ControlId } : ContainerState.GetCountrols();
		}

		public VirtualSplitterPanelState Clone()
		{
			return new VirtualSplitterPanelState
			{
				ControlId = ControlId,
				ContainerState = ContainerState == null ? null : ContainerState.Clone()
			};
		}

		object ICloneable.Clone()
		{
			return Clone();
		}
	}
}
