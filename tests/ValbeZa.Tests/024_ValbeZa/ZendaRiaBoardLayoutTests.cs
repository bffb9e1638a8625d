using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using ValbeZa.Controls.SplitterEx;
using ValbeZa.ZendaRia.Controls.Board;
using Xunit;

namespace ValbeZa.Tests.ZendaRia
{
    public class ZendaRiaBoardLayoutTests
    {
        /// <summary>
        /// A board's saved layout comes back from its XML with the side content's splitter tree: its controls in
        /// layout order, nested containers included.
        /// </summary>
        [Fact]
        public void BoardLayoutRoundTripsWithItsSplitterTree()
        {
            var nested = new VirtualSplitterContainerState { Orientation = Orientation.Vertical };
            nested.PanelStates.Add(new VirtualSplitterPanelState { ControlId = 5 });
            nested.PanelStates.Add(new VirtualSplitterPanelState { ControlId = 8 });
            var root = new VirtualSplitterContainerState { Orientation = Orientation.Horizontal };
            root.PanelStates.Add(new VirtualSplitterPanelState { ControlId = 3 });
            root.PanelStates.Add(new VirtualSplitterPanelState { ContainerState = nested });
            var state = new ZendaRiaBoardWorkspaceState
            {
                Layout = new ZendaRiaBoardLayout { MainSpliterRatio = 0.7, SideContent = new SplitterParamsEx { RootContainerState = root } }
            };

            var serializer = new XmlSerializer(typeof(ZendaRiaBoardWorkspaceState));
            var writer = new StringWriter();
            serializer.Serialize(writer, state);
            var read = (ZendaRiaBoardWorkspaceState)serializer.Deserialize(new StringReader(writer.ToString()));

            Assert.Equal(0.7, read.Layout.MainSpliterRatio);
            Assert.Equal(new[] { 3, 5, 8 }, read.Layout.SideContent.GetControls().ToArray());
            Assert.Equal(3, read.Layout.SideContent.GetControlsCount());
            Assert.Equal(Orientation.Vertical, read.Layout.SideContent.RootContainerState.PanelStates[1].ContainerState.Orientation);
        }
    }
}
