using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using ValbeZa.Plugins;
using ValbeZa.Tests.ValbeZaExe;
using Xunit;

namespace ValbeZa.Tests.CoreComponents
{
    public class WebTabTests
    {
        /// <summary>
        /// Tools > Web Tab opens a web tab in the main window on the settings' default page (a page of this test),
        /// loads it through the browser component and saves its address with the workspace.
        /// </summary>
        [Fact]
        public void WebTabOpensTheDefaultPageFromTheToolsMenu()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-webtab-" + Guid.NewGuid().ToString("N"));
            const string page = "http://127.0.0.1:18733/start/";
            string shown = null, saved = null;
            Exception error = null;
            using (var listener = new HttpListener())
            {
                listener.Prefixes.Add(page);
                listener.Start();
                listener.BeginGetContext(result =>
                {
                    var context = listener.EndGetContext(result);
                    var body = Encoding.UTF8.GetBytes("<html><title>Start</title><body>Market news</body></html>");
                    context.Response.OutputStream.Write(body, 0, body.Length);
                    context.Response.Close();
                }, null);
                var thread = new Thread(() =>
                {
                    try
                    {
                        StartTests.Start(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s" }, window =>
                        {
                            var core = global::ValbeZa.Plugins.Core.Instance;
                            core.Settings.DefaultNavigationUrl = new NavigateUrl(page);
                            // Mono posts WinForms continuations to the first UI thread of the process; this test's
                            // program runs on a thread of its own.
                            var threadContext = new TestThreadContext();
                            var tools = window.MainMenuStrip.Items.OfType<ToolStripMenuItem>().Single(i => i.Name == "Tools");
                            tools.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "Web Tab").PerformClick();
                            var tab = core.GuiManager.HostManager.SubItems.OfType<IWebTab>().Single();
                            var until = DateTime.Now.AddSeconds(30);
                            while (shown == null && DateTime.Now < until)
                            {
                                Application.DoEvents();
                                Thread.Sleep(20);
                                shown = ((Control)tab).Controls.Find("PnlNative", true).Single().Controls.Cast<Control>().Single().Controls.Cast<Control>().Select(c => c.Text).FirstOrDefault(t => t.Contains("Market news"));
                            }
                            saved = tab.CurrentUrl.Url;
                            threadContext.Dispose();
                        });
                    }
                    catch (Exception e)
                    {
                        error = e;
                    }
                });
                thread.SetApartmentState(ApartmentState.STA);
                thread.Start();
                Assert.True(thread.Join(TimeSpan.FromMinutes(2)), "the start did not finish");
            }

            Assert.Null(error);
            Assert.Equal("Market news", shown);
            Assert.Equal(page, saved);
        }

        /// <summary>
        /// In a web tab, Back and Forward go through the pages shown (Back is off on the first one), and the
        /// favourite button puts the page shown into the address list, where View Favorites opens it, or takes it off.
        /// </summary>
        [Fact]
        public void WebTabGoesBackAndForwardAndKeepsFavourites()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-webtab-" + Guid.NewGuid().ToString("N"));
            const string site = "http://127.0.0.1:18734/";
            var steps = new System.Collections.Generic.List<string>();
            string[] favourites = null, afterRemoval = null;
            Exception error = null;
            using (var listener = new HttpListener())
            {
                listener.Prefixes.Add(site);
                listener.Start();
                AsyncCallback serve = null;
                serve = result =>
                {
                    HttpListenerContext context;
                    try { context = listener.EndGetContext(result); } catch (Exception) { return; }
                    var body = Encoding.UTF8.GetBytes("<html><body>Page " + context.Request.Url.AbsolutePath.Trim('/') + "</body></html>");
                    context.Response.OutputStream.Write(body, 0, body.Length);
                    context.Response.Close();
                    listener.BeginGetContext(serve, null);
                };
                listener.BeginGetContext(serve, null);
                var thread = new Thread(() =>
                {
                    try
                    {
                        StartTests.Start(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s" }, window =>
                        {
                            var core = global::ValbeZa.Plugins.Core.Instance;
                            core.Settings.DefaultNavigationUrl = new NavigateUrl(site + "one");
                            var threadContext = new TestThreadContext();
                            var tools = window.MainMenuStrip.Items.OfType<ToolStripMenuItem>().Single(i => i.Name == "Tools");
                            tools.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "Web Tab").PerformClick();
                            var tab = (Control)core.GuiManager.HostManager.SubItems.OfType<IWebTab>().Single();
                            Func<string, Control> find = name => tab.Controls.Find(name, true).Single();
                            var url = (ComboBox)find("CbUrl");
                            Func<string, string> waitFor = address =>
                            {
                                var until = DateTime.Now.AddSeconds(30);
                                while ((url.Text != address || ((IWebTab)tab).GetBrowser().IsLoading) && DateTime.Now < until)
                                {
                                    Application.DoEvents();
                                    Thread.Sleep(20);
                                }
                                return url.Text.Substring(site.Length) + (find("BtnGoBack").Enabled ? "<" : "") + (find("BtnGoForward").Enabled ? ">" : "");
                            };
                            steps.Add(waitFor(site + "one"));
                            ((IWebTab)tab).Navigate(site + "two");
                            steps.Add(waitFor(site + "two"));
                            ((Button)find("BtnGoBack")).PerformClick();
                            steps.Add(waitFor(site + "one"));
                            ((Button)find("BtnGoForward")).PerformClick();
                            steps.Add(waitFor(site + "two"));

                            ((Button)find("BtnFavoriten")).PerformClick();
                            favourites = url.Items.Cast<object>().Select(o => o.ToString()).ToArray();
                            ((Button)find("BtnGoBack")).PerformClick();
                            waitFor(site + "one");
                            url.Text = favourites[0];
                            ((Button)find("BtnViewFavorites")).PerformClick();
                            steps.Add(waitFor(site + "two"));
                            ((Button)find("BtnFavoriten")).PerformClick();
                            afterRemoval = url.Items.Cast<object>().Select(o => o.ToString()).ToArray();
                            steps.Add(find("BtnViewFavorites").Enabled ? "view on" : "view off");
                            threadContext.Dispose();
                        });
                    }
                    catch (Exception e)
                    {
                        error = e;
                    }
                });
                thread.SetApartmentState(ApartmentState.STA);
                thread.Start();
                Assert.True(thread.Join(TimeSpan.FromMinutes(2)), "the start did not finish");
            }

            Assert.Null(error);
            Assert.Equal(new[] { "one", "two<", "one>", "two<", "two<", "view off" }, steps);
            Assert.Equal(new[] { site + "two" }, favourites);
            Assert.Empty(afterRemoval);
        }

        /// <summary>
        /// Enter in the web tab's address box opens the address typed there.
        /// </summary>
        [Fact]
        public void EnterInTheAddressBoxOpensThePage()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-webtab-" + Guid.NewGuid().ToString("N"));
            const string page = "http://127.0.0.1:20511/Typed/";
            string shown = null;
            Exception error = null;
            using (var listener = new HttpListener())
            {
                listener.Prefixes.Add(page);
                listener.Start();
                listener.BeginGetContext(result =>
                {
                    var context = listener.EndGetContext(result);
                    var body = Encoding.UTF8.GetBytes("<html><body>Typed page</body></html>");
                    context.Response.OutputStream.Write(body, 0, body.Length);
                    context.Response.Close();
                }, null);
                var thread = new Thread(() =>
                {
                    try
                    {
                        StartTests.Start(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s" }, window =>
                        {
                            var core = global::ValbeZa.Plugins.Core.Instance;
                            var threadContext = new TestThreadContext();
                            var tools = window.MainMenuStrip.Items.OfType<ToolStripMenuItem>().Single(i => i.Name == "Tools");
                            tools.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "Web Tab").PerformClick();
                            var tab = core.GuiManager.HostManager.SubItems.OfType<IWebTab>().Single();
                            var url = (ComboBox)((Control)tab).Controls.Find("CbUrl", true).Single();
                            url.Text = page;
                            typeof(Control).GetMethod("OnKeyDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                                .Invoke(url, new object[] { new KeyEventArgs(Keys.Enter) });
                            var until = DateTime.Now.AddSeconds(30);
                            while ((tab.CurrentUrl.Url != page || tab.GetBrowser().IsLoading) && DateTime.Now < until)
                            {
                                Application.DoEvents();
                                Thread.Sleep(20);
                            }
                            shown = tab.CurrentUrl.Url;
                            threadContext.Dispose();
                        });
                    }
                    catch (Exception e)
                    {
                        error = e;
                    }
                });
                thread.SetApartmentState(ApartmentState.STA);
                thread.Start();
                Assert.True(thread.Join(TimeSpan.FromMinutes(2)), "the start did not finish");
            }

            Assert.Null(error);
            Assert.Equal(page, shown);
        }

        /// <summary>
        /// A web tab opened from the Tools menu shows its address bar's buttons side by side, and its page fills the
        /// tab's area under the bar and follows it when the main window changes its size.
        /// </summary>
        [Fact]
        public void WebTabShowsItsButtonsAndItsPageFillsTheTab()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-webtab-" + Guid.NewGuid().ToString("N"));
            Size area = Size.Empty, page = Size.Empty, grownArea = Size.Empty, grownPage = Size.Empty;
            Rectangle[] buttons = null;
            Exception error = null;
            var thread = new Thread(() =>
            {
                try
                {
                    StartTests.Start(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s" }, window =>
                    {
                        var core = global::ValbeZa.Plugins.Core.Instance;
                        var tools = window.MainMenuStrip.Items.OfType<ToolStripMenuItem>().Single(i => i.Name == "Tools");
                        tools.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "Web Tab").PerformClick();
                        var tab = (Control)core.GuiManager.HostManager.SubItems.OfType<IWebTab>().Single();
                        var panel = tab.Controls.Find("PnlNative", true).Single();
                        Application.DoEvents();
                        buttons = new[] { "BtnGoBack", "BtnGoForward", "BtnRefresh", "BtnFavoriten", "BtnViewFavorites", "ChBoxIsMuted" }
                            .Select(name => tab.Controls.Find(name, true).Single().Bounds).ToArray();
                        area = panel.ClientSize;
                        page = panel.Controls.Cast<Control>().Single().Size;
                        window.Size = new Size(window.Width + 100, window.Height + 80);
                        Application.DoEvents();
                        grownArea = panel.ClientSize;
                        grownPage = panel.Controls.Cast<Control>().Single().Size;
                    });
                }
                catch (Exception e)
                {
                    error = e;
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            Assert.True(thread.Join(TimeSpan.FromMinutes(2)), "the start did not finish");

            Assert.Null(error);
            Assert.All(buttons, bounds => Assert.True(bounds.Height > 20, "a button's bounds are " + bounds));
            Assert.Equal(buttons.Length, buttons.Select(bounds => bounds.X).Distinct().Count());
            Assert.True(area.Width > 300, "the tab's area is " + area);
            Assert.Equal(area, page);
            Assert.NotEqual(area, grownArea);
            Assert.Equal(grownArea, grownPage);
        }

        /// <summary>
        /// A web tab open when the program closes is kept with the workspace: the next start shows it again, on its
        /// address.
        /// </summary>
        [Fact]
        public void WebTabIsKeptWithTheWorkspace()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-webtab-" + Guid.NewGuid().ToString("N"));
            var args = new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s" };
            const string page = "http://127.0.0.1:18734/kept/";
            string restored = null;
            Exception error = null;
            var thread = new Thread(() =>
            {
                try
                {
                    StartTests.Start(args, window =>
                    {
                        global::ValbeZa.Plugins.Core.Instance.Settings.DefaultNavigationUrl = new NavigateUrl(page);
                        var tools = window.MainMenuStrip.Items.OfType<ToolStripMenuItem>().Single(i => i.Name == "Tools");
                        tools.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "Web Tab").PerformClick();
                    });
                    StartTests.Start(args, window =>
                        restored = global::ValbeZa.Plugins.Core.Instance.GuiManager.HostManager.SubItems.OfType<IWebTab>().Single().CurrentUrl.Url);
                }
                catch (Exception e)
                {
                    error = e;
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            Assert.True(thread.Join(TimeSpan.FromMinutes(2)), "the starts did not finish");

            Assert.Null(error);
            Assert.Equal(page, restored);
        }
    }
}
