using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;
using ValbeZa.CoreHost;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using Xunit;

namespace ValbeZa.Tests.GuiManager
{
    public class GuiManagerTests
    {
        /// <summary>
        /// A plug-in's notice through the status bar manager shows its caption in the main window's
        /// status bar; a double click stops it and runs its callback.
        /// </summary>
        [Fact]
        public void StatusBarNoticeIsShownAndStoppedByDoubleClick()
        {
            var called = false;
            Label shown = null;
            string caption = null;
            RunProgram(core =>
            {
                core.GuiManager.StatusBarManager.StartNotify(new StatusBarStartNotifyParams
                {
                    Caption = "Datafeed disconnected",
                    BackColor = System.Drawing.Color.Red,
                    Callback = () => called = true
                });
                shown = Descendants(core.GuiManager.MainWindow).OfType<Label>().Single(l => l.Text == "Datafeed disconnected");
                caption = shown.Text;
                shown.GetType().GetMethod("OnDoubleClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(shown, new object[] { EventArgs.Empty });
            });

            Assert.Equal("Datafeed disconnected", caption);
            Assert.True(called);
            Assert.Equal(string.Empty, shown.Text);
        }

        /// <summary>
        /// A notice leaves the status bar once its blink period has passed.
        /// </summary>
        [Fact]
        public void StatusBarNoticeEndsAfterItsBlinkPeriod()
        {
            string left = null;
            RunProgram(core =>
            {
                core.GuiManager.StatusBarManager.StartNotify(new StatusBarStartNotifyParams { Caption = "Datafeed 'IB' connection lost.", BlinkPeriod = TimeSpan.FromSeconds(1) });
                var shown = Descendants(core.GuiManager.MainWindow).OfType<Label>().Single(l => l.Text == "Datafeed 'IB' connection lost.");
                for (var end = DateTime.Now.AddSeconds(3); DateTime.Now < end && shown.Text != string.Empty; Thread.Sleep(20))
                    Application.DoEvents();
                left = shown.Text;
            });

            Assert.Equal(string.Empty, left);
        }

        /// <summary>
        /// A plug-in's control opens in a window of its own, owned by the main window, and its
        /// answer comes back from ShowModal.
        /// </summary>
        [Fact]
        public void CreateWindowOpensTheControlInAModalWindow()
        {
            bool? answer = null;
            Form opened = null, owner = null, mainWindow = null;
            RunProgram(core =>
            {
                var control = new AlroniaBaseUserControl { Size = new System.Drawing.Size(300, 200) };
                var ok = new Button { Text = "OK" };
                ok.Click += (sender, e) => control.WindowControlHost.DialogResult = true;
                control.Controls.Add(ok);

                var window = core.GuiManager.HostManager.CreateWindow(control, "Assign time frame");
                WhenShown(form =>
                {
                    opened = form;
                    owner = form.Owner;
                    mainWindow = core.GuiManager.MainWindow;
                    ok.PerformClick();
                });
                answer = window.ShowModal();
                window.Dispose();
            });

            Assert.True(answer);
            Assert.Equal("Assign time frame", opened.Text);
            Assert.Same(mainWindow, owner);
        }

        /// <summary>
        /// Every item of the main window's menus shows a caption, none a resource key.
        /// </summary>
        [Fact]
        public void MainMenuCaptionsAreNoResourceKeys()
        {
            List<string> keys = null;
            RunProgram(core =>
            {
                Func<ToolStripItem, IEnumerable<ToolStripItem>> all = null;
                all = i => new[] { i }.Concat((i as ToolStripMenuItem)?.DropDownItems.Cast<ToolStripItem>().SelectMany(all) ?? Enumerable.Empty<ToolStripItem>());
                keys = core.GuiManager.MainWindow.MainMenuStrip.Items.Cast<ToolStripItem>().SelectMany(all)
                    .Select(i => i.Text).Where(t => t != null && System.Text.RegularExpressions.Regex.IsMatch(t, @"^(Str_|FrmMainHost_)\w+$")).ToList();
            });

            Assert.Empty(keys);
        }

        /// <summary>
        /// A progress service from the GUI manager shows its bar in a window of its own, titled with its name,
        /// until it is closed.
        /// </summary>
        [Fact]
        public void ProgressServiceShowsItsProgressUntilClosed()
        {
            string title = null;
            int shownValue = -1;
            bool visibleWhileShown = false, visibleAfterClose = true;
            RunProgram(core =>
            {
                var progress = core.GuiManager.CreateProgressService();
                progress.Name = "Importing instruments";
                progress.Maximum = 10;
                progress.Current = 4;
                progress.Show();
                var window = progress.GetProgressWindow().FindForm();
                title = window.Text;
                visibleWhileShown = window.Visible;
                shownValue = progress.GetProgressWindow().Controls.Cast<Control>().SelectMany(Descendants).OfType<Nevron.UI.WinForm.Controls.NProgressBar>().Single().Value;
                progress.Close();
                Application.DoEvents();
                visibleAfterClose = !window.IsDisposed && window.Visible;
            });

            Assert.Equal("Importing instruments", title);
            Assert.True(visibleWhileShown);
            Assert.Equal(4, shownValue);
            Assert.False(visibleAfterClose);
        }

        /// <summary>
        /// A message box is answered by the user's button; with "don't show again" ticked, the
        /// same message is answered with its default button without being shown.
        /// </summary>
        [Fact]
        public void MessageBoxIsAnsweredAndCanBeSuppressed()
        {
            DialogResult first = DialogResult.None, second = DialogResult.None;
            string defaultButton = null;
            var shownCount = 0;
            RunProgram(core =>
            {
                var parameter = new ValbeZa.GuiManager.MsgBoxParameter { Id = "close-positions", Options = ValbeZa.Plugins.MessageBoxOptions.DoNotShowAgain };
                WhenShown(form =>
                {
                    shownCount++;
                    var dialog = (NTaskDialog)form;
                    defaultButton = dialog.DefaultButton.Text;
                    dialog.VerificationChecked = true;
                    dialog.Buttons.Single(b => b.Text == "Yes").PerformClick();
                });
                first = core.GuiManager.HostManager.MsgBox.ShowMessage("Close all positions?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, parameter);
                second = core.GuiManager.HostManager.MsgBox.ShowMessage("Close all positions?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, parameter);
            });

            Assert.Equal(DialogResult.Yes, first);
            Assert.Equal("No", defaultButton);
            Assert.Equal(DialogResult.No, second);
            Assert.Equal(1, shownCount);
        }

        /// <summary>
        /// The main menu's Login window keeps the key the user enters and has the licence step log in with
        /// it; with no key entered the session does not log in (the licence server's stand-in hears
        /// nothing), and the window shows that no licence server answered.
        /// </summary>
        [Fact]
        public void LoginWindowShowsTheLicenceServersRefusal()
        {
            string result = null;
            string storedKey = null;
            var previousKey = Microsoft.Win32.Registry.GetValue(@"HKEY_CURRENT_USER\Software\ValbeZa", "ActivationKey", null);
            using (var server = new LicenseServer.RefusingMainService())
            try
            {
                RunProgram(core =>
                {
                    var login = ((ToolStripMenuItem)core.GuiManager.MainWindow.MainMenuStrip.Items[0]).DropDownItems["Login"];
                    WhenShown(window =>
                    {
                        Descendants(window).OfType<TextBox>().Single(t => t.Name == "txtLogin").Text = " ";
                        Descendants(window).OfType<Button>().Single(b => b.Name == "btnLogin").PerformClick();
                        var label = Descendants(window).OfType<Label>().Single(l => l.Name == "lblResult");
                        var poll = new System.Windows.Forms.Timer { Interval = 100 };
                        poll.Tick += (sender, e) =>
                        {
                            if (string.IsNullOrEmpty(label.Text))
                                return;
                            poll.Dispose();
                            result = label.Text;
                            window.Close();
                        };
                        poll.Start();
                    });
                    login.PerformClick();
                    storedKey = core.LicenseValidator.ActivationKey;
                }, "-p", "App=" + server.Address);

                Assert.Equal(0, server.RefusedLogins);
            }
            finally
            {
                // The key the test entered is taken out of the user's registry again.
                using (var key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\ValbeZa", true))
                {
                    if (previousKey != null)
                        key?.SetValue("ActivationKey", previousKey);
                    else
                        key?.DeleteValue("ActivationKey", false);
                }
            }

            Assert.Equal("The licence server can't be reached.", result);
            Assert.Equal("", storedKey);
        }

        /// <summary>
        /// The Window menu renames the active workspace tab through the rename window.
        /// </summary>
        [Fact]
        public void ActiveTabIsRenamed()
        {
            string renamed = null;
            RunProgram(core =>
            {
                var host = core.GuiManager.HostManager;
                host.AddControl(new AlroniaBaseUserControl(), "Orders", "Orders");
                WhenShown(window =>
                {
                    Descendants(window).OfType<TextBox>().Single().Text = " My orders ";
                    Descendants(window).OfType<Button>().Single(b => b.Text == "OK").PerformClick();
                });
                var rename = core.GuiManager.MainWindow.MainMenuStrip.Items.OfType<ToolStripMenuItem>().Single(i => i.Text == "&Window").DropDownItems["RenameTab"];
                rename.PerformClick();
                renamed = host.GetActiveDocumentName();
            });

            Assert.Equal("My orders", renamed);
        }

        /// <summary>
        /// A tray notification shows in the notifications window; a double click that the
        /// notification answers with true removes it, and the window closes when it is empty.
        /// </summary>
        [Fact]
        public void TrayNotificationIsShownAndRemovedByItsClick()
        {
            string shownText = null;
            bool visibleWhileShown = false, visibleAfterClick = true;
            RunProgram(core =>
            {
                core.GuiManager.TrayNotificationsManager.ShowNotification(new Notification { Id = "filled", Content = "<b>Order filled</b>" });
                var label = Application.OpenForms.Cast<Form>().SelectMany(Descendants).OfType<Label>().Single(l => l.Tag != null && l.Text == "Order filled");
                var canvas = label.FindForm();
                shownText = label.Text;
                visibleWhileShown = canvas.Visible;
                label.GetType().GetMethod("OnDoubleClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(label, new object[] { EventArgs.Empty });
                visibleAfterClick = canvas.Visible;
            });

            Assert.Equal("Order filled", shownText);
            Assert.True(visibleWhileShown);
            Assert.False(visibleAfterClick);
        }

        /// <summary>
        /// A tray notification leaves once its expiry has passed, and the empty window closes.
        /// </summary>
        [Fact]
        public void TrayNotificationClosesAfterItsExpiry()
        {
            bool shown = false, left = true;
            RunProgram(core =>
            {
                core.GuiManager.TrayNotificationsManager.ShowNotification(new TrayNotification("cot", "COT data: loaded", TimeSpan.FromSeconds(1), null));
                var canvas = Application.OpenForms.Cast<Form>().SelectMany(Descendants).OfType<Label>().Single(l => l.Text == "COT data: loaded").FindForm();
                shown = canvas.Visible;
                for (var end = DateTime.Now.AddSeconds(4); DateTime.Now < end && canvas.Visible; Thread.Sleep(20))
                    Application.DoEvents();
                left = canvas.Visible;
            });

            Assert.True(shown);
            Assert.False(left);
        }

        private sealed class Notification : ITrayNotification
        {
            public string Id { get; set; }
            public string Content { get; set; }
            public ISoundSettings Sound { get { return null; } }
            public bool Expiry(DateTime showTime, DateTime checkTime) { return false; }
            public bool Click() { return true; }
        }

        /// <summary>
        /// The GUI manager registers its features (print, e-mail, ...); with no licence, none of them
        /// is available.
        /// </summary>
        [Fact]
        public void FeaturesAreRegisteredAndClosedWithoutALicence()
        {
            string[] registered = null;
            bool anyAvailable = true;
            RunProgram(core =>
            {
                var names = new[] { "Print", "E-Mail", "Save as Image", "Export To Excel (XLS)", "Multiple Workspaces", "Portfolio Mixer", "Support Tickets", "Hedge Escort" };
                registered = names.Where(name => core.FeatureManager.GetFeature(name) != null).ToArray();
                anyAvailable = names.Any(name => core.FeatureManager.IsFeatureAvailable(name));
            });

            Assert.Equal(8, registered.Length);
            Assert.False(anyAvailable);
        }

        /// <summary>
        /// Runs <paramref name="action"/> once, on the UI thread, when the next window is shown.
        /// </summary>
        internal static void WhenShown(Action<Form> action)
        {
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            var before = Application.OpenForms.Cast<Form>().ToList();
            timer.Tick += (sender, e) =>
            {
                var shown = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && !before.Contains(f));
                if (shown == null)
                    return;
                timer.Dispose();
                action(shown);
            };
            timer.Start();
        }

        internal static System.Collections.Generic.IEnumerable<Control> Descendants(Control control)
        {
            return control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Descendants(c)));
        }

        /// <summary>
        /// Starts the program as ValbeZa.exe does, runs <paramref name="onShown"/> once the main
        /// window is shown, then closes it.
        /// </summary>
        internal static void RunProgram(Action<ICore> onShown, params string[] args)
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-gui-" + Guid.NewGuid().ToString("N"));
            RunProgramIn(root, onShown, args);
            if (Directory.Exists(root))
                Directory.Delete(root, true);
        }

        /// <summary>
        /// Runs the program on the user and data directories under <paramref name="root"/>, which
        /// stay for the next run.
        /// </summary>
        internal static void RunProgramIn(string root, Action<ICore> onShown, params string[] args)
        {
            Exception error = null;
            var thread = new Thread(() =>
            {
                try
                {
                    var hostPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ValbeZa.BronceCore.dll");
                    var host = GlobalHelper.GetObjectsByInterface<ICoreHost>(null, hostPath).Single();
                    host.Load(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s" }.Concat(args).ToArray());
                    var core = ValbeZa.Core.Core.Instance;
                    core.GuiManager.GuiLoaded += (sender, e) => core.GuiManager.MainWindow.BeginInvoke(new Action(() =>
                    {
                        try
                        {
                            onShown(core);
                        }
                        catch (Exception exception)
                        {
                            error = exception;
                        }

                        core.GuiManager.MainWindow.Close();
                    }));
                    host.Run();
                }
                catch (Exception exception)
                {
                    error = error ?? exception;
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            Assert.True(thread.Join(TimeSpan.FromMinutes(2)), "the program did not close");
            if (error != null)
                throw new Exception("The run failed", error);
        }
    }
}
