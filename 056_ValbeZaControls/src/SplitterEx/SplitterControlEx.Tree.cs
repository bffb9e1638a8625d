using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace ValbeZa.Controls.SplitterEx
{
    public partial class SplitterControlEx
    {
        /// <summary>
        /// True when a splitter's container has lost one of its two slots.
        /// </summary>
        private static bool CheckForNullSplitters(List<SplitterElement> splitters, bool recursive)
        {
            return splitters.Any(s => s.ParentContainer.Panel1 == null || s.ParentContainer.Panel2 == null);
        }

        /// <summary>
        /// The hosted controls, left or top first.
        /// </summary>
        private IEnumerable<Control> GetAllControlsInSplitter()
        {
            return RootSplitContainer == null ? Enumerable.Empty<Control>() : RootSplitContainer.GetAllControlsInSplitter();
        }

        /// <summary>
        /// Opens the ghost drop target after the second slot of the target's container: an empty container nested
        /// beside that slot until CleanGhostControl takes it out and the slot back.
        /// </summary>
        private void AddPanelOnTarget(Control control, Control target)
        {
            if (RootSplitContainer == null)
                return;

            var container = RootSplitContainer.FindContainerByControl(target) ?? RootSplitContainer;
            HostedGhost = new VirtualSplitContainerEx(container.Orientation, new Panel(), new Panel());
            container.Panel2 = new VirtualSplitContainerEx(container.Orientation, container.Panel2, HostedGhost);
            RootSplitContainer.RecalculatePanelDistance();
            UnderlineHostedGhost();
            Invalidate();
        }

        /// <summary>
        /// The slot the ghost was opened beside.
        /// </summary>
        private Control GetHostedGhostSenderControl()
        {
            var parent = HostedGhost == null ? null : HostedGhost.Parent as VirtualSplitContainerEx;
            if (parent == null)
                return null;
            return parent.Panel1 == HostedGhost ? parent.Panel2 : parent.Panel1;
        }

        /// <summary>
        /// The split cursor over a splitter, the default one elsewhere.
        /// </summary>
        private void MouseCursorManageSplitter(MouseEventArgs e, List<SplitterElement> splitters)
        {
            var splitter = splitters.FirstOrDefault(s => s.SplitterRectangle.Contains(e.Location));
            if (splitter == null)
                Cursor = Cursors.Default;
            else
                Cursor = splitter.ParentContainer.Orientation == Orientation.Horizontal ? Cursors.HSplit : Cursors.VSplit;
        }

        /// <summary>
        /// Leaving the control without a splitter drag gives the cursor back; a drag keeps it until it ends.
        /// </summary>
        private void CaptureNonMovedCursor()
        {
            if (!_splitterMoved)
                Cursor = Cursors.Default;
            _splitterMoved = false;
        }

        private static bool IsPanelFreeSpace(SplitterPanelEx panel)
        {
            return !(panel is VirtualSplitContainerEx) && panel.Controls.Count == 0;
        }

        /// <summary>
        /// The index in SplitterControls of the container's last hosted control; -1 when it hosts none.
        /// </summary>
        private int IndexToPlaceForAdding(VirtualSplitContainerEx container)
        {
            return container.GetAllControlsInSplitter().Select(c => SplitterControls.IndexOf(c)).DefaultIfEmpty(-1).Max();
        }

        private static Orientation Reverse2OrientationConverter(Orientation orientation)
        {
            return orientation == Orientation.Horizontal ? Orientation.Vertical : Orientation.Horizontal;
        }

        private void PaletteChanged(object sender, EventArgs e)
        {
            ApplyPalette(_palette);
        }

        private void PaletteInitResources(object sender, EventArgs e)
        {
            Invalidate();
        }
    }
}
