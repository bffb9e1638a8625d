using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;
using ValbeZa.Core;
using ValbeZa.GF;
using ValbeZa.Plugins;
using Xunit;

namespace ValbeZa.Tests.GF
{
    public class GFDatafeedTests
    {
        /// <summary>
        /// The connect panel gives the login, password and mode it was set up with; the plug-in's datafeed logs in
        /// with them through the GF library, whose stand-in refuses the login: the connect throws with the
        /// refusal's text, naming the user and the demo server of the exe's setting, and the feed stays
        /// disconnected.
        /// </summary>
        [Fact]
        public void RefusedLoginIsReportedByTheConnect()
        {
            var manager = new GFDatafeedManager();
            var panel = manager.CreateConnectParamsControl();
            panel.ConnectParameters = new GFDatafeedConnectParameters(GFConnectionMode.Demo, "trader", "secret", false);
            var parameters = panel.ConnectParameters;
            Assert.Equal("trader", parameters.GetAsString(GFDatafeedConnectParameters.LoginKey));
            Assert.Equal(GFConnectionMode.Demo, parameters[GFDatafeedConnectParameters.ModeKey]);

            var datafeed = manager.CreateDatafeed(new AccountConnection { ConnectionName = "GF" });
            datafeed.Initialize(parameters);
            var error = Assert.ThrowsAny<Exception>(() => datafeed.Connect(null, true));
            Assert.Contains("GF login failed: no login server answers for user trader at localhost:15000", error.Message);
            Assert.Equal(DatafeedConnectionStatus.Disconnected, datafeed.ConnectionStatus);
        }

        /// <summary>
        /// Trading > Add New Account with GF: the panel that holds the connect fields spans the control, so the
        /// login and password boxes, the Demo/Live box and the "Load all instruments (FxPro)" box lie whole in sight.
        /// </summary>
        [Fact]
        public void ConnectFieldsLieWithinTheirPanel()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-gf-" + Guid.NewGuid().ToString("N"));
            var core = new ACore();
            core.Load(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s" });
            var type = core.AccountManager.GetType().Assembly.GetType("ValbeZa.AccountManager.FrmAccountConnectionCreate");
            var gf = core.AccountManager.AvailableDatafeedProviders.OfType<GFDatafeedManager>().Single();
            using (var form = (Form)Activator.CreateInstance(type, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null,
                new object[] { core, core.AccountManager.AvailableDatafeedProviders, gf, null }, null))
            {
                form.Show();
                Application.DoEvents();
                var box = Descendants(form).OfType<NCheckBox>().First(c => c.Text == "Load all instruments (FxPro)");
                var panel = box.Parent;
                Assert.Equal(4, panel.Controls.Count);
                foreach (Control field in panel.Controls)
                    Assert.True(panel.ClientRectangle.Contains(field.Bounds), field.Text + " " + field.Bounds + " outside " + panel.ClientRectangle);
            }
        }

        private static System.Collections.Generic.IEnumerable<Control> Descendants(Control control)
        {
            foreach (Control child in control.Controls)
            {
                yield return child;
                foreach (var grandchild in Descendants(child))
                    yield return grandchild;
            }
        }
    }
}
