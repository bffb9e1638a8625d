/*
 * Layout snapshot of a SplitterControlEx: its size as an XmlSize plus the root container state.
 * SaveSplitterState fills it, and RestoreSplitterState checks it before applying it.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ValbeZa.Plugins.Xml;

namespace ValbeZa.Controls.SplitterEx
{
    public class SplitterParamsEx
    {
        private XmlSize _splitterExSize;
        private VirtualSplitterContainerState _rootVirtualcontainerState;

        public SplitterParamsEx()
        {
        }

        /// <summary>
        /// Takes the other instance's size and state; a null source leaves both unset.
        /// </summary>
        public SplitterParamsEx(SplitterParamsEx other)
        {
            if (other == null)
                return;

            _splitterExSize = other.SplitterExSize;
            _rootVirtualcontainerState = other.RootContainerState;
        }

        public XmlSize SplitterExSize
        {
            get { return _splitterExSize; }
            set
            {
                _splitterExSize = value;
            }
        }

        public VirtualSplitterContainerState RootContainerState
        {
            get { return _rootVirtualcontainerState; }
            set
            {
                _rootVirtualcontainerState = value;
            }
        }

        public int GetControlsCount()
        {
            return GetControls().Count();
        }

        /// <summary>
        /// Lists the saved control IDs by querying the root state, starting from Horizontal.
        /// RestoreSplitterState maps these IDs back to controls, and GetControlsCount counts the
        /// same enumeration.
        /// </summary>
        public IEnumerable<int> GetControls()
        {
            return RootContainerState.GetContainerStateControls("", Orientation.Horizontal, 0);
        }
    }
}
