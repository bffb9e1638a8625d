using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ValbeZa.Controls;
using ValbeZa.Plugins;
using Xunit;
using static ValbeZa.Tests.GuiManager.GuiManagerTests;

namespace ValbeZa.Tests.ValbeZaControls
{
    public class AlroniaOptionButtonTests
    {
        /// <summary>
        /// The web tab's sound button is an option button: a click checks it and mutes the tab, the next one unchecks it
        /// and lets the tab's sound play, which the workspace keeps.
        /// </summary>
        [Fact]
        public void TheWebTabsSoundButtonTogglesOnAClickAndMutesTheTab()
        {
            var checkedStates = new List<bool>();
            var mutedStates = new List<bool>();
            RunProgram(core =>
            {
                var tools = core.GuiManager.MainWindow.MainMenuStrip.Items.OfType<ToolStripMenuItem>().Single(i => i.Name == "Tools");
                tools.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "Web Tab").PerformClick();
                var tab = core.GuiManager.HostManager.SubItems.OfType<IWebTab>().Single();
                var button = Descendants((Control)tab).OfType<AlroniaOptionButton>().Single(b => b.Name == "ChBoxIsMuted");
                var clicked = 0;
                button.ButtonClick += (s, e) => clicked++;
                for (var i = 0; i < 2; i++)
                {
                    typeof(AlroniaOptionButton).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(button, new object[] { EventArgs.Empty });
                    checkedStates.Add(button.Checked);
                    mutedStates.Add(((dynamic)tab.Save(new Dictionary<IWorkspaceItem, WorkspaceItemState>())).IsMuted);
                }
                Assert.Equal(2, clicked);
            });

            Assert.Equal(new[] { true, false }, checkedStates);
            Assert.Equal(new[] { true, false }, mutedStates);
        }
    }
}
