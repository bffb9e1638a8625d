using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;
using ValbeZa.Controls;
using ValbeZa.Core;
using ValbeZa.Plugins;
using Xunit;

namespace ValbeZa.Tests.ValbeZaControls
{
    public class CtlAccountConnectionDisclaimerTests
    {
        /// <summary>
        /// Trading > Add New Account with a datafeed that needs a disclaimer: OK opens the disclaimer with the
        /// provider's terms, and the connection is made once the user chooses Agreed.
        /// </summary>
        [Fact]
        public void NewAccountOfADatafeedThatNeedsItIsMadeOnceTheDisclaimerIsAgreed()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-disclaimer-" + Guid.NewGuid().ToString("N"));
            var core = new ACore();
            core.Load(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s" });
            var manager = core.AccountManager.AvailableDatafeedProviders.First(m => (m as DatafeedManagerBase)?.NeedShowDisclaimer == true && m.Name == "BrivaLio");
            var type = core.AccountManager.GetType().Assembly.GetType("ValbeZa.AccountManager.FrmAccountConnectionCreate");
            using (var dialog = (Form)Activator.CreateInstance(type, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null,
                new object[] { core, core.AccountManager.AvailableDatafeedProviders, manager, "Mine" }, null))
            using (var timer = new Timer { Interval = 100 })
            using (var watchdog = new Timer { Interval = 20000 })
            {
                // A disclaimer that doesn't close ends both windows, so that the test fails instead of waiting.
                watchdog.Tick += (s, e) =>
                {
                    watchdog.Stop();
                    foreach (var form in Application.OpenForms.Cast<Form>().Where(f => f != dialog).ToList())
                        form.Close();
                    dialog.Close();
                };
                string terms = null;
                timer.Tick += (s, e) =>
                {
                    var disclaimer = Application.OpenForms.Cast<Form>().SelectMany(f => f.Controls.OfType<CtlAccountConnectionDisclaimer>()).FirstOrDefault();
                    if (disclaimer == null)
                        return;
                    timer.Stop();
                    terms = disclaimer.Controls[0].Controls.OfType<AlroniaRichTextBox>().Single().Text;
                    disclaimer.Controls[0].Controls.OfType<NButton>().Single(b => b.Text == "Agreed").PerformClick();
                };
                dialog.Shown += (s, e) =>
                {
                    // The BrivaLio panel's OK wants a user name and a password.
                    Control Find(Control c) => c as DatafeedConnectParamsControlBase ?? c.Controls.Cast<Control>().Select(Find).FirstOrDefault(x => x != null);
                    ((DatafeedConnectParamsControlBase)Find(dialog)).ConnectParameters = new DatafeedConnectParameters { { "UserName", "trader" }, { "Password", "secret" } };
                    timer.Start();
                    watchdog.Start();
                    dialog.AcceptButton.PerformClick();
                };

                Assert.Equal(DialogResult.OK, dialog.ShowDialog());
                Assert.StartsWith("BrivaLio", terms);
                Assert.Contains("Choose Agreed", terms);
                var connection = (AccountConnection)type.GetProperty("AccountConnection").GetValue(dialog);
                Assert.Equal("Mine", connection.ConnectionName);
                Assert.Same(manager, connection.DatafeedManager);
            }
        }
    }
}
