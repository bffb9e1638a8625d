using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using ValbeZa.Tests.ValbeZaExe;
using Xunit;

namespace ValbeZa.Tests.CoreComponents
{
    public class HelpTests
    {
        /// <summary>
        /// Help > Create Support Ticket opens the support dialog; without a summary it asks for the required
        /// fields, with one it packs the chosen files (the default choices, with the workspace that any File > Exit
        /// leaves) and uploads them with the ticket to the SupportTicketUrl setting's address (a listener of this
        /// test) and says so.
        /// </summary>
        [Fact]
        public void SupportTicketIsPackedAndUploadedFromTheHelpMenu()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-help-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(root, "User", "Workspaces"));
            File.WriteAllText(Path.Combine(root, "User", "Workspaces", "Default.xml"), "<workspace />");
            string required = null, sent = null, body = null;
            Exception error = null;
            using (var listener = new HttpListener())
            {
                listener.Prefixes.Add("http://127.0.0.1:18731/ticket/");
                listener.Start();
                listener.BeginGetContext(result =>
                {
                    var context = listener.EndGetContext(result);
                    using (var reader = new StreamReader(context.Request.InputStream, System.Text.Encoding.GetEncoding("ISO-8859-1")))
                        body = reader.ReadToEnd();
                    context.Response.Close();
                }, null);
                var thread = new Thread(() =>
                {
                    try
                    {
                        StartTests.Start(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s" }, window =>
                        {
                            var help = window.MainMenuStrip.Items.OfType<ToolStripMenuItem>().Single(i => i.Name == "Help");
                            help.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "Create Support Ticket").PerformClick();

                            Func<Control, IEnumerable<Control>> all = null;
                            all = c => new[] { c }.Concat(c.Controls.Cast<Control>().SelectMany(all));
                            var dialog = Application.OpenForms.Cast<Form>().SelectMany(all).Single(c => c.GetType().Name == "CtlSupportData");
                            var status = dialog.GetType().GetProperty("Status");
                            var boxes = all(dialog).OfType<TextBox>().ToList();
                            var send = all(dialog).OfType<Button>().Single(b => b.Text == "Send");
                            boxes[1].Text = "trader@example.org";
                            send.PerformClick();
                            required = (string)status.GetValue(dialog);

                            boxes[3].Text = "Charts stay empty";
                            send.PerformClick();
                            var until = DateTime.Now.AddSeconds(60);
                            while (!send.Enabled && DateTime.Now < until)
                            {
                                Application.DoEvents();
                                Thread.Sleep(20);
                            }
                            sent = (string)status.GetValue(dialog);
                            dialog.FindForm().Close();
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
            Assert.Equal("Please fill in the summary and the reply address.", required);
            Assert.Equal("Your ticket was sent.", sent);
            Assert.Contains("Charts stay empty", body);
            Assert.Contains("name=file1", body);
            Assert.Contains("Logs/ValbeZa.log", body);
            Assert.Contains("Workspaces/Default.xml", body);
        }

        /// <summary>
        /// Help > Visit Forum and Help > Release Notes hand the client configuration's help links (here cached in the user
        /// directory, for the user's language) to the system's launcher: here each link is a script of this test that
        /// notes what was started.
        /// </summary>
        [Fact]
        public void HelpMenuOpensTheConfiguredForumAndReleaseNotes()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-helplinks-" + Guid.NewGuid().ToString("N"));
            var opened = Path.Combine(root, "opened.txt");
            Directory.CreateDirectory(Path.Combine(root, "User", "ClientConfiguration"));
            Func<string, string> script = name =>
            {
                var path = Path.Combine(root, name + ".sh");
                File.WriteAllText(path, "#!/bin/sh\necho " + name + " >> '" + opened + "'\n");
                System.Diagnostics.Process.Start("chmod", "+x '" + path + "'").WaitForExit();
                return path;
            };
            File.WriteAllText(Path.Combine(root, "User", "ClientConfiguration", "ClientConfiguration.xml"),
                "<configuration version=\"1\"><helpResources>" +
                "<releaseNotes><link lang=\"en\" url=\"" + script("notes") + "\" /></releaseNotes>" +
                "<forum><link lang=\"de\" url=\"" + script("forum-de") + "\" /><link lang=\"en\" url=\"" + script("forum") + "\" /></forum>" +
                "</helpResources></configuration>");
            Exception error = null;
            var thread = new Thread(() =>
            {
                try
                {
                    StartTests.Start(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s" }, window =>
                    {
                        var until = DateTime.Now.AddSeconds(30);
                        while (global::ValbeZa.Plugins.Core.Instance.ConfigurationManager.GetConfiguration() == null && DateTime.Now < until)
                        {
                            Application.DoEvents();
                            Thread.Sleep(20);
                        }
                        var help = window.MainMenuStrip.Items.OfType<ToolStripMenuItem>().Single(i => i.Name == "Help");
                        help.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "Visit Forum").PerformClick();
                        help.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "Release Notes").PerformClick();
                        until = DateTime.Now.AddSeconds(10);
                        while ((!File.Exists(opened) || File.ReadAllLines(opened).Length < 2) && DateTime.Now < until)
                            Thread.Sleep(20);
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
            Assert.Equal(new[] { "forum", "notes" }, File.ReadAllLines(opened).OrderBy(l => l));
        }
    }
}
