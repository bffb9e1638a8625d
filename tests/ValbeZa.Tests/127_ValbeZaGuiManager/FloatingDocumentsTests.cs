using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ValbeZa.Core;
using ValbeZa.GuiManager;
using CaptionButton = ValbeZa.GuiManager.CaptionButtons.CaptionButton;
using ValbeZa.Plugins;
using Xunit;

namespace ValbeZa.Tests.GuiManager
{
    public class FloatingDocumentsTests
    {
        /// <summary>
        /// Window > Detach floats the notes document out in a documents window; the Attach item of that window's menu
        /// docks it back in the main window, and the documents window closes.
        /// </summary>
        [Fact]
        public void DocumentFloatsOutAndDocksBack()
        {
            bool floated = false, docked = false, windowClosed = false;
            GuiManagerTests.RunProgram(core =>
            {
                var main = (FrmMainHost)core.GuiManager.MainWindow;
                var menu = main.MainMenuStrip.Items.OfType<ToolStripMenuItem>();
                menu.First().DropDownItems.OfType<ToolStripMenuItem>().Single(i => i.Name == "Notes").PerformClick();
                var notes = main.SubItems.Single(item => item.GetType().Name == "NotesControl");
                menu.Single(i => i.Text == "&Window").DropDownItems.OfType<ToolStripMenuItem>().Single(i => i.Name == "DetachTab").PerformClick();

                var window = Application.OpenForms.Cast<Form>().Single(f => f.GetType().Name == "FrmFreeFlyingDocuments");
                floated = !main.SubItems.Contains(notes) && ((Control)notes).FindForm() == window && notes.ControlHost.Text == "Notes";
                window.ContextMenuStrip.Items[0].PerformClick();
                Application.DoEvents();

                docked = main.SubItems.Contains(notes);
                windowClosed = window.IsDisposed;
            });

            Assert.True(floated, "the notes document did not float out");
            Assert.True(docked, "the notes document is not back in the main window");
            Assert.True(windowClosed, "the empty documents window stayed open");
        }

        /// <summary>
        /// The documents window a detached document floats in carries the caption buttons it builds: Minimize,
        /// Maximize and Close from left to right over its top right corner, and the Maximize/Restore Down button it
        /// lays out while maximized, hidden while the window is normal.
        /// </summary>
        [Fact]
        public void DocumentsWindowCarriesItsCaptionButtons()
        {
            string[] shown = null;
            bool? restoreVisible = null;
            GuiManagerTests.RunProgram(core =>
            {
                var main = (FrmMainHost)core.GuiManager.MainWindow;
                var menu = main.MainMenuStrip.Items.OfType<ToolStripMenuItem>();
                menu.First().DropDownItems.OfType<ToolStripMenuItem>().Single(i => i.Name == "Notes").PerformClick();
                menu.Single(i => i.Text == "&Window").DropDownItems.OfType<ToolStripMenuItem>().Single(i => i.Name == "DetachTab").PerformClick();

                var window = Application.OpenForms.Cast<Form>().Single(f => f.GetType().Name == "FrmFreeFlyingDocuments");
                var buttons = window.Controls.OfType<CaptionButton>().ToList();
                shown = buttons.Where(b => b.Visible).OrderBy(b => b.Left).Select(b => b.ButtonKind + " " + b.ToolTipText).ToArray();
                restoreVisible = buttons.SingleOrDefault(b => b.ToolTipText == "Maximize/Restore Down")?.Visible;
            });

            Assert.Equal(new[] { "Minimize Minimize", "Maximize Maximize", "Close Close" }, shown);
            Assert.False(restoreVisible, "the window does not carry its Maximize/Restore Down button");
        }

        /// <summary>
        /// The documents window's Minimize caption button hides its documents while the window is down; once the
        /// window is active again they show again, and a hidden document attached back shows in the main window.
        /// </summary>
        [Fact]
        public void MinimizedDocumentsWindowShowsItsDocumentsAgain()
        {
            bool hidden = false, shownAgain = false, attachedShown = false;
            GuiManagerTests.RunProgram(core =>
            {
                var main = (FrmMainHost)core.GuiManager.MainWindow;
                var menu = main.MainMenuStrip.Items.OfType<ToolStripMenuItem>();
                menu.First().DropDownItems.OfType<ToolStripMenuItem>().Single(i => i.Name == "Notes").PerformClick();
                var notes = (Control)main.SubItems.Single(item => item.GetType().Name == "NotesControl");
                menu.Single(i => i.Text == "&Window").DropDownItems.OfType<ToolStripMenuItem>().Single(i => i.Name == "DetachTab").PerformClick();

                var window = Application.OpenForms.Cast<Form>().Single(f => f.GetType().Name == "FrmFreeFlyingDocuments");
                var minimize = window.Controls.OfType<CaptionButton>().Single(b => b.ButtonKind == CaptionButton.Kind.Minimize);
                typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(minimize, new object[] { EventArgs.Empty });
                hidden = !notes.Visible;

                // The window comes back active; Xvfb has no window manager to activate it, so the test raises it.
                typeof(Form).GetMethod("OnActivated", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(window, new object[] { EventArgs.Empty });
                shownAgain = notes.Visible;

                // Without a window manager Minimize leaves the window up, empty; its Attach brings the document back.
                typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(minimize, new object[] { EventArgs.Empty });
                window.ContextMenuStrip.Items[0].PerformClick();
                Application.DoEvents();
                attachedShown = main.SubItems.Contains((IWorkspaceItem)notes) && notes.Visible;
            });

            Assert.True(hidden, "Minimize left the document shown");
            Assert.True(shownAgain, "the document stayed hidden once its window was back");
            Assert.True(attachedShown, "the attached document stayed hidden in the main window");
        }

        /// <summary>
        /// Two windows in one group: what one tells the group (an instrument) reaches the group's listeners with the
        /// group and the window that told it; the group is stored and read back at the next start, and a removed
        /// group holds no window any more.
        /// </summary>
        [Fact]
        public void GroupLinksTwoWindowsAndIsKeptUntilRemoved()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-groups-" + Guid.NewGuid().ToString("N"));
            var args = new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s" };
            try
            {
                var core = new ACore();
                core.Load(args);
                var manager = core.GuiComponentsGroupsManager;
                var group = manager.CreateGroup("Blue", "Tech", Color.Blue);
                var instrument = new Instrument(core) { Symbol = "AAPL", InstrumentType = InstrumentType.Stock };
                using (var first = new AlroniaBaseUserControl())
                using (var second = new AlroniaBaseUserControl())
                using (var alone = new AlroniaBaseUserControl())
                {
                    ((IControl)first).SetGroup(group);
                    ((IControl)second).SetGroup(group);
                    GuiComponentsGroupNotificationEventArgs told = null;
                    manager.Notification += (sender, e) => told = e;
                    manager.NotifyGroup(alone, manager.CreateNotification4Instrument(instrument));
                    Assert.Null(told);

                    manager.NotifyGroup(first, manager.CreateNotification4Instrument(instrument));
                    Assert.Same(group, told.Group);
                    Assert.Same(first, told.Initiator);
                    Assert.Same(instrument, told.Notification.Instrument);
                    Assert.True(second.GetGroup().EqualsSafety(group));

                    var next = new ACore();
                    next.Load(args);
                    var stored = next.GuiComponentsGroupsManager.Groups.Single();
                    Assert.Equal(new object[] { group.Id, "Blue", "Tech", Color.Blue.ToArgb() }, new object[] { stored.Id, stored.Name, stored.Description, stored.Color.ToArgb() });

                    manager.RemoveGroup(group);
                    Assert.Null(second.GetGroup());
                    Assert.Empty(manager.Groups);
                }
            }
            finally
            {
                if (Directory.Exists(root))
                    Directory.Delete(root, true);
            }
        }
    }
}
