using System.Windows.Forms;
using ValbeZa.Plugins;

namespace ValbeZa.GuiManager
{
    /// <summary>
    /// The registration screen the development information page opens to request a system key: the user enters his
    /// activation key, which the licence server checks at the core's licence step (the login panel). It writes no key
    /// file and grants no licence; a key file exists only where one was issued for this machine.
    /// </summary>
    internal sealed class CtlUserRegistrationControl : AlroniaBaseUserControl
    {
        private readonly CtlValbeZaLogin _login;

        /// <summary>
        /// The first two flags are the page's own (client and server key rows); the screen shows the key entry alone.
        /// </summary>
        public CtlUserRegistrationControl(bool showClientKey, bool showServerKey, bool showCancel)
        {
            _login = new CtlValbeZaLogin(global::ValbeZa.Core.Core.Instance, showCancel);
            Name = "CtlUserRegistrationControl";
            Size = _login.Size;
            Text = _login.Text;
            _login.Dock = DockStyle.Fill;
            Controls.Add(_login);
        }

        /// <summary>
        /// The login panel closes the window this screen is shown in.
        /// </summary>
        protected override void OnControlHostChanged(IControlHost prevControlHost, IControlHost newControlHost)
        {
            base.OnControlHostChanged(prevControlHost, newControlHost);
            _login.ControlHost = newControlHost;
        }
    }
}
