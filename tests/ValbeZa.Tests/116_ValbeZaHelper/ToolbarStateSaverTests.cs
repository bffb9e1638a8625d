using System.Drawing;
using System.IO;
using System.Xml.Serialization;
using Nevron.UI.WinForm.Controls;
using ValbeZa.Helper.StateSavers;
using Xunit;

namespace ValbeZa.Tests.Helper
{
    public class ToolbarStateSaverTests
    {
        [Fact]
        public void SavedToolbarStateSurvivesXmlAndRestoresCommandsFoundOnOtherToolbars()
        {
            var source = new NDockingToolbar { Location = new Point(12, 34), DockStyle = System.Windows.Forms.DockStyle.Left, FloatingSize = new Size(240, 60) };
            source.Commands.Add(new NCommand { Id = "save", IsVisible = false });

            var serializer = new XmlSerializer(typeof(ToolbarDockingState));
            var writer = new StringWriter();
            serializer.Serialize(writer, ToolbarStateSaver.SaveDockingToolbarState(source));
            var state = (ToolbarDockingState)serializer.Deserialize(new StringReader(writer.ToString()));

            // The command now stands on another toolbar of the same manager.
            var target = new NDockingToolbar();
            var other = new NDockingToolbar();
            var moved = new NCommand { Id = "save" };
            other.Commands.Add(moved);
            var manager = new NCommandBarsManager();
            manager.Toolbars.Add(target);
            manager.Toolbars.Add(other);

            ToolbarStateSaver.RestoreDockingToolbarState(target, manager, state, null);

            Assert.Equal(new Point(12, 34), target.Location);
            Assert.Equal((System.Windows.Forms.DockStyle.Left, new Size(240, 60)), (target.DockStyle, target.FloatingSize));
            Assert.False(moved.IsVisible);
        }
    }
}
