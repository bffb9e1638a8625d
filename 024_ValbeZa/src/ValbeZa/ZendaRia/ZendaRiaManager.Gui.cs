using System.Windows.Forms;
using ValbeZa.Plugins;
using ValbeZa.Plugins.ZendaRia;
using ValbeZa.ZendaRia.Controls;

namespace ValbeZa.ZendaRia
{
    /// <summary>
    /// The manager's messages to the user and its answer to the authenticator's login request.
    /// </summary>
    public sealed partial class ZendaRiaManager
    {
        /// <summary>
        /// Writes a message for the user to the program's log, under the social trading source.
        /// </summary>
        private void Print(string message)
        {
            this.Core.Log?.Info(InfoLogLevel.Message, LogSources.SocialTrading, message);
        }

        /// <summary>
        /// Opens the sign-in window over the main window; without a main window nobody can sign in.
        /// </summary>
        private void ApiAuthenticator_WebLoginRequested(object sender, ZendaRiaWebLoginRequestEventArgs e)
        {
            var gui = this.Core.GuiManager;
            var owner = gui?.MainWindow;
            if (owner == null || !owner.IsHandleCreated)
            {
                e.Waiter.TrySetResult(default(ZendaRiaWebLoginRequestEventArgs.TokenDesc));
                return;
            }

            gui.BeginInvoke(() =>
            {
                using (var window = new ZendaRiaLoginWindow(this._apiAuthenticator, e.LoginData))
                {
                    window.ShowDialog(owner);
                    e.Waiter.TrySetResult(new ZendaRiaWebLoginRequestEventArgs.TokenDesc(window.Token));
                }
            });
        }
    }
}
