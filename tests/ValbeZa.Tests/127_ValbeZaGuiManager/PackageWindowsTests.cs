using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using ValbeZa.Core.Packages;
using ValbeZa.Core.Packages.Controls;
using ValbeZa.Plugins;
using Xunit;

namespace ValbeZa.Tests.GuiManager
{
    // Runs the whole program, as the GUI manager's tests do (the package namespace's tests run a core of their own).
    public class PackageWindowsTests
    {
        private static string WritePackage(string folder, string name, string version)
        {
            var file = Path.Combine(folder, name + "_" + version + ".zip");
            using (var zip = ZipFile.Open(file, ZipArchiveMode.Create))
            using (var entry = zip.CreateEntry(DeconstructorItemNames.Metadata).Open())
                new PackageMetadata { Name = name, Version = version }.Write(entry);
            return file;
        }

        private static void Import(ICore core, string file)
        {
            // Mono's WinForms synchronization context posts to the first GUI thread of the process, which an earlier
            // test's program ran on: the import's continuations go to the thread pool instead.
            var context = System.Threading.SynchronizationContext.Current;
            System.Threading.SynchronizationContext.SetSynchronizationContext(null);
            var import = core.PackageManager.ImportPackagesAsync(new[] { file });
            System.Threading.SynchronizationContext.SetSynchronizationContext(context);
            var deadline = DateTime.UtcNow.AddSeconds(60);
            while (!import.IsCompleted && DateTime.UtcNow < deadline)
                Application.DoEvents();
            Assert.True(import.IsCompleted, "the import did not finish");
        }

        /// <summary>
        /// A newer version of an imported package opens the replace dialog: "Remove older" and Select put the new
        /// version in the older one's place; the imported-packages view lists it.
        /// </summary>
        [Fact]
        public void NewerVersionReplacesTheOlderWhenTheUserSaysSo()
        {
            string[] versions = null, listed = null;
            GuiManagerTests.RunProgram(core =>
            {
                var folder = Path.Combine(core.GetDataDirectory(), "Incoming");
                Directory.CreateDirectory(folder);
                Import(core, WritePackage(folder, "Tools", "1.0"));

                var timer = new Timer { Interval = 100 };
                timer.Tick += (s, e) =>
                {
                    var dialog = Application.OpenForms.Cast<Form>().SelectMany(GuiManagerTests.Descendants).OfType<CtlReplaceWorkspace>().FirstOrDefault();
                    if (dialog == null)
                        return;
                    timer.Stop();
                    ((RadioButton)dialog.Controls["RadioButton_Append"]).Checked = true;
                    dialog.Controls.OfType<Button>().Single(b => b.Text == "Select").PerformClick();
                };
                timer.Start();
                Import(core, WritePackage(folder, "Tools", "2.0"));
                timer.Dispose();
                versions = core.PackageManager.GetImportedPackages().Select(p => p.Version.ToString()).ToArray();

                PluginRegistry.LoadPlugin("PackageManagerMainList");
                var view = Application.OpenForms.Cast<Form>().SelectMany(GuiManagerTests.Descendants).OfType<CtlViewImportedPackages>().Single();
                listed = view.Controls.OfType<DataGridView>().Single().Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value + " " + r.Cells[1].Value).ToArray();
                view.FindForm().Close();
            });

            Assert.Equal(new[] { "2.0" }, versions);
            Assert.Equal(new[] { "Tools 2.0" }, listed);
        }

        /// <summary>
        /// An imported package is kept with the workspace the main window has open: the imported-packages view lists
        /// it in Default.
        /// </summary>
        [Fact]
        public void ImportedPackageIsKeptWithTheOpenWorkspace()
        {
            string workspace = null;
            GuiManagerTests.RunProgram(core =>
            {
                var folder = Path.Combine(core.GetDataDirectory(), "Incoming");
                Directory.CreateDirectory(folder);
                Import(core, WritePackage(folder, "Tools", "1.0"));
                PluginRegistry.LoadPlugin("PackageManagerMainList");
                var view = Application.OpenForms.Cast<Form>().SelectMany(GuiManagerTests.Descendants).OfType<CtlViewImportedPackages>().Single();
                workspace = (string)view.Controls.OfType<DataGridView>().Single().Rows[0].Cells[2].Value;
                view.FindForm().Close();
            });

            Assert.Equal("Default", workspace);
        }

        /// <summary>
        /// Tools > Imported Packages brings an open view forward instead of opening a second; closing its window
        /// closes the view, and the item then opens a new one.
        /// </summary>
        [Fact]
        public void ImportedPackagesViewIsOpenedOnceAndClosedWithItsWindow()
        {
            int whileOpen = 0, afterReopen = 0;
            bool closed = false;
            GuiManagerTests.RunProgram(core =>
            {
                Func<CtlViewImportedPackages[]> views = () => Application.OpenForms.Cast<Form>().SelectMany(GuiManagerTests.Descendants).OfType<CtlViewImportedPackages>().ToArray();
                PluginRegistry.LoadPlugin("PackageManagerMainList");
                PluginRegistry.LoadPlugin("PackageManagerMainList");
                var first = views();
                whileOpen = first.Length;
                first[0].FindForm().Close();
                closed = first[0].IsClosed;
                PluginRegistry.LoadPlugin("PackageManagerMainList");
                afterReopen = views().Count(v => v != first[0]);
                foreach (var view in views())
                    view.FindForm().Close();
            });

            Assert.Equal(1, whileOpen);
            Assert.True(closed);
            Assert.Equal(1, afterReopen);
        }

        /// <summary>
        /// The view's "Create product..." opens the create-product dialog with its name field ("Product"); its OK sends
        /// the request through the main-service session, and the dialog shows the session's refusal (the licence
        /// server's stand-in); Cancel closes it.
        /// </summary>
        [Fact]
        public void CreateProductOpensItsDialog()
        {
            string name = null, status = null, sessionStatus = null;
            using (var server = new LicenseServer.RefusingMainService())
            GuiManagerTests.RunProgram(core =>
            {
                PluginRegistry.LoadPlugin("PackageManagerMainList");
                var view = Application.OpenForms.Cast<Form>().SelectMany(GuiManagerTests.Descendants).OfType<CtlViewImportedPackages>().Single();
                var boxes = new Timer { Interval = 100 };
                boxes.Tick += (s, e) =>
                {
                    var box = Application.OpenForms.OfType<Nevron.UI.WinForm.Controls.NTaskDialog>().FirstOrDefault(f => f.Visible);
                    if (box == null)
                        return;
                    boxes.Stop();
                    status = box.Content;
                    box.Buttons.Single(b => b.Text == "OK").PerformClick();
                    ((Button)Application.OpenForms.Cast<Form>().SelectMany(GuiManagerTests.Descendants).OfType<CtlCreateProduct>().Single().Controls["btnCancel"]).PerformClick();
                };
                var timer = new Timer { Interval = 100 };
                timer.Tick += (s, e) =>
                {
                    var dialog = Application.OpenForms.Cast<Form>().SelectMany(GuiManagerTests.Descendants).OfType<CtlCreateProduct>().FirstOrDefault();
                    if (dialog == null)
                        return;
                    timer.Stop();
                    name = dialog.Controls["txtProductName"].Text;
                    boxes.Start();
                    ((Button)dialog.Controls["btnOk"]).PerformClick();
                };
                timer.Start();
                view.Controls.OfType<DataGridView>().Single().ContextMenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Text == "Create product...").PerformClick();
                timer.Dispose();
                boxes.Dispose();
                sessionStatus = core.TelteNor.ConnectionStatus.ToString();
                view.FindForm().Close();
            }, "-p", "App=" + server.Address);

            Assert.Equal("Product", name);
            Assert.NotEqual("Connected", sessionStatus);
            Assert.Equal("Create Product: " + sessionStatus, status);
        }

        /// <summary>
        /// The view's "Products..." opens the products window: the grid of the main service's products with its five
        /// columns and the three buttons; against the licence server's stand-in it shows the session's refusal.
        /// </summary>
        [Fact]
        public void ProductsShowTheirGridAndTheSessionsRefusal()
        {
            int columns = 0, buttons = 0;
            string status = null, sessionStatus = null;
            using (var server = new LicenseServer.RefusingMainService())
            GuiManagerTests.RunProgram(core =>
            {
                PluginRegistry.LoadPlugin("PackageManagerMainList");
                var view = Application.OpenForms.Cast<Form>().SelectMany(GuiManagerTests.Descendants).OfType<CtlViewImportedPackages>().Single();
                var timer = new Timer { Interval = 100 };
                timer.Tick += (s, e) =>
                {
                    var box = Application.OpenForms.OfType<Nevron.UI.WinForm.Controls.NTaskDialog>().FirstOrDefault(f => f.Visible);
                    if (box == null)
                        return;
                    timer.Stop();
                    var products = Application.OpenForms.Cast<Form>().SelectMany(GuiManagerTests.Descendants).OfType<CtlProducts>().Single();
                    columns = products.Controls.OfType<DataGridView>().Single().Columns.Count;
                    buttons = products.Controls.OfType<Button>().Count(b => b.Visible);
                    status = box.Content;
                    box.Buttons.Single(b => b.Text == "OK").PerformClick();
                    products.FindForm().Close();
                };
                timer.Start();
                view.Controls.OfType<DataGridView>().Single().ContextMenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Text == "Products...").PerformClick();
                timer.Dispose();
                sessionStatus = core.TelteNor.ConnectionStatus.ToString();
                view.FindForm().Close();
            }, "-p", "App=" + server.Address);

            Assert.Equal(5, columns);
            Assert.Equal(3, buttons);
            Assert.NotEqual("Connected", sessionStatus);
            Assert.Equal("Products: " + sessionStatus, status);
        }

        /// <summary>
        /// Packages > Imported Packages saves the open windows' states into the package zip: with a Watch open (File >
        /// Watch), the package holds the watch's state.
        /// </summary>
        [Fact]
        public void ExportHoldsTheOpenWatch()
        {
            Package exported = null;
            // Mono's save dialog opens in the last folder it used or else the desktop folder, and says in a message
            // box when that is missing (a fresh machine's home has none).
            Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory));
            GuiManagerTests.RunProgram(core =>
            {
                var file = Path.Combine(core.GetDataDirectory(), "MyExport.zip");
                var menu = core.GuiManager.MainWindow.MainMenuStrip.Items.OfType<ToolStripMenuItem>().ToList();
                menu.Single(i => i.Text == "&File").DropDownItems.Cast<ToolStripItem>().Single(i => i.Text.Replace("&", "") == "Watch").PerformClick();
                GuiManagerTests.WhenShown(dialog =>
                {
                    GuiManagerTests.Descendants(dialog).OfType<ComboBox>().First(c => c.Text == "MyExport").Text = file;
                    GuiManagerTests.Descendants(dialog).OfType<Button>().First(b => b.Text == "Save").PerformClick();
                });
                menu.Single(i => i.Text.Replace("&", "") == "Packages").DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "Imported Packages").PerformClick();
                exported = PackageDeconstructor.Deconstruct(file);
            });

            var watch = exported.WatchWorkspaceItemStates.Single();
            Assert.IsType<ValbeZa.WatchManager.WatchWorkspaceItemState>(watch);
            Assert.Equal("WatchListId", watch.TypeId);
        }
    }
}
