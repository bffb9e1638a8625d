using System;
using System.IO;
using System.Linq;
using Xunit;

namespace ValbeZa.Tests.GuiManager
{
    public class WorkspaceManagerTests
    {
        /// <summary>
        /// The workspace the main window saved on closing is, at the next start, the workspace manager's current one:
        /// it exists, reads as a workspace and is listed; a broken file beside it (a broker's workspace, as the MT5
        /// connector checks one after connecting) doesn't read as one.
        /// </summary>
        [Fact]
        public void SavedWorkspaceIsTheCurrentOneAndABrokenFileIsNotValid()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-gui-" + Guid.NewGuid().ToString("N"));
            string name = null;
            bool exists = false, valid = false, brokenValid = true;
            string[] listed = null;
            GuiManagerTests.RunProgramIn(root, core => { });
            GuiManagerTests.RunProgramIn(root, core =>
            {
                var manager = core.GuiManager.WorkspaceManager;
                name = manager.Workspace.Name;
                exists = manager.IsWorkspaceExists(name);
                valid = manager.IsWorkspaceFileValid(manager.GetWorkspacePath(name));
                File.WriteAllText(manager.GetWorkspacePath("Broker"), "<Workspace Version=\"1\"><GuiItem");
                brokenValid = manager.IsWorkspaceFileValid(manager.GetWorkspacePath("Broker"));
                listed = manager.Workspaces.SelectMany(category => category).Select(workspace => workspace.Name).OrderBy(n => n).ToArray();
            });
            Directory.Delete(root, true);

            Assert.Equal("Default", name);
            Assert.True(exists);
            Assert.True(valid);
            Assert.False(brokenValid);
            Assert.Equal(new[] { "Broker", "Default" }, listed);
        }
    }
}
