/*
 * Shows the account sign-in state in a group box: either a name, avatar and logout button, or a
 * not-signed-in message with login and create-account links. LoadSettings runs
 * LoadSettingsInBackground through BackgroundMethod, which refreshes the profile, updates the UI
 * on the GUI thread and then subscribes to the manager's authentication response. A login click
 * waits on a TaskCompletionSource that the authentication response handler completes.
 * LoginStatusChanged is static and shared by every instance; each instance adds its handler in
 * OnLoad and removes it when disposed.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using ValbeZa;
using ValbeZa.Plugins.ZendaRia;
using ValbeZa.Plugins.ZendaRia.Models;
using Nevron.UI.WinForm.Controls;
using ValbeZa.Helper;
using System.Threading.Tasks;

namespace ValbeZa.Controls
{
    public sealed partial class CtlZendaRiaLoginStatus : ValbeZa.Plugins.AlroniaBaseUserControl
    {
        private IContainer components;
        private NGroupBox gbAccount;
        private LinkLabel lblNotSignedIn;
        private Label lblName;
        private PictureBox pictureBox1;
        private NButton btnLogin;
        private NButton btnLogout;
        private AlroniaLinkLabel linklabelcreateacc;

        /// <summary>
        /// Being static, this event keeps each subscribed instance reachable until its handler is
        /// removed, which is why both DisposeControl and Dispose remove it. Raising it with true
        /// makes every loaded instance reload.
        /// </summary>
        private static event EventHandler<bool> LoginStatusChanged;
        /// <summary>
        /// Replaced on each login click and completed by CompleteLogin.
        /// </summary>
        private TaskCompletionSource<bool> taskCompletionSource;
        
        private string groupBoxDisplayText;
        
        /// <summary>
        /// The manager is read on every access rather than captured, so this control always talks
        /// to whatever ZendaRiaManager.Singleton currently returns.
        /// </summary>
        private static IZendaRiaManager tyManager => ZendaRiaManager.Singleton;

        [Category("Account")]
        public bool ShowCreateAccount
        {
            // Because this reads Control.Visible, it can return false while the control's parent
            // is hidden, even after true was set.
            get { return linklabelcreateacc.Visible; }
            set 
            { 
                linklabelcreateacc.Visible = value;
            }
        }

        private string DisplayName { get; set; }

        /// <summary>
        /// Holds the picture captured in OnLoad until ShowUnauthenticated clears it to null.
        /// </summary>
        private Image loadImage { get; set; }

        [Category("Account")]
        public string NotSignedInMessage
        {
            get { return lblNotSignedIn.Text; }
            set { lblNotSignedIn.Text = value; }
        }

        /// <summary>
        /// Display text of the underlying NGroupBox
        /// </summary>
        public string GroupBoxDisplayText
        {
            // Returns the stored field rather than gbAccount.Text, so text set directly on the
            // group box is not reported here.
            get => groupBoxDisplayText;
            set
            {
                groupBoxDisplayText = value;
                gbAccount.Text = value;
            }
        }

        /// <summary>
        /// Creates a new instance of CtlZendaRiaLoginStatus
        /// </summary>
        public CtlZendaRiaLoginStatus()
        {
            InitializeComponent();
        }

        private void WorkspaceExplorerShown(object sender, bool show)
        {
            if(show)
                LoadSettings();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            LoginStatusChanged += WorkspaceExplorerShown;
            // Captured before LoadSettings can replace the picture box image.
            loadImage = pictureBox1.Image;

            // Not awaited, so OnLoad returns while the load is still running.
            LoadSettings();
        }
        
        protected override void DisposeControl(bool disposing)
        {
            // This removes the static handler only when disposing and components is non-null.
            // Dispose removes it in every case, and removing an absent handler does nothing.
            if (disposing && (components != null))
            {
                LoginStatusChanged -= WorkspaceExplorerShown;
                components.Dispose();
            }
        }

        private async void LoginClick(object sender, EventArgs e)
        {
            // A fresh source per click, so CompleteLogin finishes only the wait started by the
            // latest click.
            taskCompletionSource = new TaskCompletionSource<bool>();

            // Waits only when the helper returns true. The await then lasts until the
            // authentication response handler runs CompleteLogin.
            if (await HelperEx.OpefenneTiasYardLogin(ZendaRiaManagerOnOnAuthenticationResponse))
            {
                await taskCompletionSource.Task;
            }
        }

        public async Task LoadSettings(bool showLoading = true)
        {
            // CreateAccount passes false here.
            await BackgroundMethod(showLoading, LoadSettingsInBackground);
        }

        private async Task RefreshSyncAccount()
        {
            // When false, neither the profile nor the controls are updated, so the current display
            // stays as it is.
            if (HelperEx.IsClassLoaded)
            {
                // The profile is refreshed first so UpdateUIToLoginStatus reads current
                // IsAuthenticated and MyProfile values.
                await tyManager.RefreshMyProfile();
                await UpdateUIToLoginStatus();
            }
        }

        private async Task LoadSettingsInBackground()
        {
            await RefreshSyncAccount();
            
            OnWorkerUiThread(SubscribeAuthenticationResponse);
        }

        private void SubscribeAuthenticationResponse()
        {
            // Remove-then-add keeps exactly one subscription, even though LoadSettings runs on
            // every load and on every true LoginStatusChanged.
            tyManager.OnAuthenticationResponse -= ZendaRiaManagerOnOnAuthenticationResponse;
            tyManager.OnAuthenticationResponse += ZendaRiaManagerOnOnAuthenticationResponse;
        }
        private async Task UpdateUIToLoginStatus()
        {
            if (tyManager.IsAuthenticated)
            {
                var profile = tyManager.MyProfile;
                // The avatar is fetched before switching threads, so only the control assignments
                // run on the GUI thread.
                var image = await GetAvatarImage(profile);
                // With FirstName "A" and LastName "B" this shows "A B". A null LastName gives "A "
                // because interpolation writes null as empty.
                OnGuiThread(() => ApplyLoginStatus(true, image, $"{profile.FirstName} {profile.LastName}"));
            }
            else
            {
                ShowUnauthenticated();
            }
        }

        private async Task<Image> GetAvatarImage(IZendaRiaMyProfile profile)
        {
            var image = await ZendaRiaManager.Singleton.GetAvatarImage(profile);
            return image;
        }

        private void ShowUnauthenticated()
        {
            // After this, the captured designer image is gone and signed-out views show no
            // picture.
            loadImage = null;
            OnGuiThread(() => ApplyLoginStatus(false, loadImage, NotSignedInMessage));
        }

        private void ApplyLoginStatus(bool isLoggedIn, Image image, string name)
        {
            IsLoggedIn = isLoggedIn;
            pictureBox1.Image = image;
            lblName.Text = name;

            // The two flags are complements. Signed out shows the message, login and
            // create-account link; signed in shows name, picture and logout.
            var showUnsignedMessage = !isLoggedIn;
            var showProfile = isLoggedIn;

            lblNotSignedIn.Visible = showUnsignedMessage;
            lblName.Visible = showProfile;
            pictureBox1.Visible = showProfile;
            btnLogout.Visible = showProfile;
            btnLogin.Visible = showUnsignedMessage;
            ShowCreateAccount = showUnsignedMessage;
        }

        private Point GetButtonScreenLocation(NButton button)
        {
            // Takes the button's bottom-left corner in its parent's client coordinates and
            // converts it to screen coordinates.
            Point pt = new Point(button.ActualBounds.Left, button.ActualBounds.Bottom);
            return button.Parent.PointToScreen(pt);
        }

        private async void ZendaRiaManagerOnOnAuthenticationResponse(object sender, EventArgs e)
        {
            // Order matters: the profile refresh and UI update finish before the login helper
            // opens and before the waiting click is released.
            await RefreshSyncAccount();
            HelperEx.OpenLogin();

            OnGuiThread(CompleteLogin);
        }

        private void CompleteLogin()
        {
            // Null-conditional because the response can arrive without a login click having
            // created a source. TrySetResult ignores a second completion of the same source.
            taskCompletionSource?.TrySetResult(true);
        }

        private void OnLoggedOut()
        {
            // Reuses the not-signed-in link handler, which starts a process for the sign-up
            // address, and then opens the login helper.
            lblNotSignedIn_LinkClicked(null, null);
            HelperEx.OpenLogin();
        }

        private async void LogoutClicked(object sender, EventArgs e)
        {
            // OnLoggedOut runs only after the logout helper's task completes.
            await HelperEx.OpenLogout();
            
            OnGuiThread(OnLoggedOut);
        }

        private void lblNotSignedIn_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start("https://www.community.example/street/signup");
        }

        private async void btnLogin_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Unlike LoginClick, the helper's result is ignored and OnLoggedOut runs either way.
            await HelperEx.OpefenneTiasYardLogin(ZendaRiaManagerOnOnAuthenticationResponse);

            OnGuiThread(OnLoggedOut);
        }

        /// <summary>
        /// Unsubscribes from the static event and the manager's authentication response
        /// unconditionally, even on finalizer paths, because both hold this instance.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            LoginStatusChanged -= WorkspaceExplorerShown;
            // The manager is touched only when HelperEx.IsClassLoaded is true.
            if (HelperEx.IsClassLoaded)
                tyManager.OnAuthenticationResponse -= ZendaRiaManagerOnOnAuthenticationResponse;
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            // The base class is disposed last, after both event subscriptions and the components
            // are released.
            base.Dispose(disposing);
        }

        private void CreateAccount()
        {
            lblNotSignedIn_LinkClicked(null, null);
            ShowCreateAccount = false;
            OnGuiThread(() => { ShowCreateAccount = false; GetAvatarImage(tyManager.MyProfile); });
            // Reloads without asking BackgroundMethod to show loading.
            LoadSettings(false);
        }

        private async Task AccountSyncAsync()
        {
            // Sends the current MyProfile back through the manager's update call.
            await tyManager.UpdateMyProfile(tyManager.MyProfile);
        }
    }
}
