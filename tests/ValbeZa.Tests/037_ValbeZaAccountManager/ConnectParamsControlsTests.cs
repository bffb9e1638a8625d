using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ValbeZa.Core;
using ValbeZa.Plugins;
using Xunit;

namespace ValbeZa.Tests.AccountManager
{
    public class ConnectParamsControlsTests
    {
        /// <summary>
        /// Add New Account lists the core's datafeeds and brokers: each one's connect-parameters control is created,
        /// set up for a new connection and shown without an exception.
        /// </summary>
        [Fact]
        public void EveryListedDatafeedShowsItsConnectParamsControl()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-connect-" + Guid.NewGuid().ToString("N"));
            var core = new ACore();
            core.Load(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s" });
            var managers = core.DatafeedManagers.Where(m => m.IsBroker || m.IsDatafeedProvider).ToList();
            Assert.Contains(managers, m => m.GetType().Name == "MetnorneTix5DatafeedManager");

            var failures = managers.Select(manager =>
            {
                try
                {
                    using (var form = new Form())
                    {
                        // The RalvoZa managers (107) have no parameters to ask: the dialog shows no panel for them.
                        var parameters = manager.CreateConnectParamsControl();
                        if (parameters == null)
                            return manager.GetType().Assembly.GetName().Name == "ValbeZa.RalvoZa" ? null : manager.GetType().Name + ": no control";
                        parameters.Core = core;
                        parameters.SetUpDefaults(new AccountConnection { DatafeedManager = manager, ConnectionName = manager.Name });
                        form.Controls.Add((Control)parameters);
                        form.Show();
                        Application.DoEvents();
                        return null;
                    }
                }
                catch (Exception ex)
                {
                    return manager.GetType().Name + ": " + ex.GetType().Name + " " + ex.Message;
                }
            }).Where(f => f != null).ToList();

            Assert.Empty(failures);
        }
    }
}
