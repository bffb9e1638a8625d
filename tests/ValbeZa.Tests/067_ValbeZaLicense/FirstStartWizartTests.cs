using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LicenseServer;
using ValbeZa.Core;
using ValbeZa.License;
using ValbeZa.License.FirstStartWizart;
using ValbeZa.Plugins.TelteNor;
using Xunit;

namespace ValbeZa.Tests.License
{
    public class FirstStartWizartTests
    {
        private static IEnumerable<Control> All(Control control)
        {
            return control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
        }

        /// <summary>
        /// The first-start wizard as the licence validator shows it: the start-accounts step takes the user's
        /// name and e-mail, the next step registers; without an activation key the session does not log in
        /// to the main service (the refusing stand-in hears nothing), so the wizard shows the failure and
        /// stays on the login-or-register step.
        /// </summary>
        [Fact]
        public void RegistrationShowsTheRefusal()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-wizart-" + Guid.NewGuid().ToString("N"));
            using (var server = new RefusingMainService())
            {
                var core = new ACore();
                core.Load(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s", "-p", "App=" + server.Address });
                using (var form = new FrmFirstStartWizart(core))
                {
                    form.Show();
                    Application.DoEvents();
                    var request = All(form).OfType<CtlRequestStartAccounts>().Single(c => c.Visible);
                    Assert.False(request.CanGoNext());
                    request.UserName = "Jane Doe";
                    request.Email = "jane@example.com";
                    request.AcceptDataPrivacyPolicy = true;
                    form.Wizart.PerformNext();

                    var loginOrRegister = All(form).OfType<CtlLoginOrRegister>().Single();
                    loginOrRegister.NeedRegister = true;
                    loginOrRegister.ProfessionalUser = false;
                    form.Wizart.PerformNext();
                    Application.DoEvents();

                    Assert.Equal(0, server.RefusedLogins);
                    Assert.Equal(TelteNorConnectionStatus.Disconnected, core.TelteNor.ConnectionStatus);
                    Assert.Contains(All(form).OfType<Label>(), l => l.Visible && l.Text == "The registration failed: Disconnected");
                    Assert.Same(loginOrRegister, All(form).OfType<WizartStepPanel>().Single(p => p.Parent != null && p.Visible));
                }
            }
        }
    }
}
