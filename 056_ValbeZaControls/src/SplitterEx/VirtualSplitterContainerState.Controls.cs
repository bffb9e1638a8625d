using System.Collections.Generic;
using System.Windows.Forms;

namespace ValbeZa.Controls.SplitterEx
{
	public partial class VirtualSplitterContainerState
	{
		/// <summary>
		/// The ids of the controls in the state tree, in layout order.
		/// </summary>
		public IEnumerable<int> GetControls()
		{
			return GetCountrols();
		}

		/// <summary>
		/// The ids of the controls in the state tree, walked from the given path, orientation and depth (the top:
		/// "", any orientation, 0); the ids don't depend on where the walk starts.
		/// </summary>
		public IEnumerable<int> GetContainerStateControls(string path, Orientation orientation, int depth)
		{
			return GetCountrols();
		}
	}
}
