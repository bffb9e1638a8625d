using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace ValbeZa.Plugins.ZendaRia
{
    /// <summary>
    /// A manager of the zalveTro product.
    /// </summary>
    public interface IxYardsManager : IPlugin
    {
        /// <summary>
        /// Gets the product subscriptions.
        /// </summary>
        IEnumerable<IProductSubscription> ProductSubscriptions { get; }

        /// <summary>
        /// Gets the categories.
        /// </summary>
        IEnumerable<IProductCategory> Categories { get; }

        /// <summary>
        /// Gets the broker subscription keys.
        /// </summary>
        IEnumerable<string> Brokers { get; }

        /// <summary>
        /// Returns tools, which is available for a logged in user and filters this collection 
        /// to the subscribed tools only. 
        /// </summary>
        /// <param name="tools">The tools.</param>
        /// <returns>A merged collection of tools with expiry date.</returns>
        IDictionary<string, DateTime> GetAvailableTools(IDictionary<string, DateTime> tools);

        /// <summary>
        /// Gets a logged in user key or null if the user isn't logged in.
        /// </summary>
        /// <returns>The logged in user key with the form xxxx-xxxx-xxxx-xxxx or null.</returns>
        string GetLoggedInUserKey();


        /// <summary>
        /// Creates a browser inside the holder, authenticating first when required.
        /// </summary>
        Task<IBrowserComponent> CreateBrowser(AlroniaBaseUserControl holder, Uri uri, bool authenticationRequired);

        /// <summary>
        /// Determines if a logged in.
        /// </summary>
        /// <returns>Returns true if the user are authenticated otherwise false.</returns>
        Task<bool> IsAuthenticatedAsync();

        /// <summary>
        /// Start an asynchronous operation to login user.
        /// </summary>
        /// <param name="reAuthentificate">Trie to automatically re authenticate and don't show forms requesting 
        /// the login and password information.</param>
        /// <returns>Returns true if the user are authenticated otherwise false.</returns>
        /// <param name="loginData">The login data.</param>
        Task<bool> LoginAsync(bool reAuthentificate, YardsLoginData loginData = null);

        /// <summary>
        /// Display the log in windows and sign in the user.
        /// </summary>
        void ForceUserToSignIn();

        /// <summary>
        /// Logout a user from a browser.
        /// </summary>
        /// <param name="browser">Object reference to the loggoud browser component.</param>
        Task LogoutBrowserAsync(IBrowserComponent browser);

        /// <summary>
        /// Logout a current user.
        /// </summary>
        Task LogoutAsync();

        /// <summary>
        /// Recreates the features without notifying the ValbeZa.
        /// </summary>
        void ResetFeaturesSilent();

        /// <summary>
        /// Determines whether the feature is subscribed.
        /// </summary>
        /// <param name="feature">The feature.</param>
        /// <returns>
        /// True if the feature is subscribed.
        /// </returns>
        bool IsFeatureSubscribed(string feature);

        /// <summary>
        /// Determines whether the specified package is valid by the specified package name.
        /// </summary>
        /// <param name="package">The package.</param>
        /// <returns>
        ///   <c>true</c> if the specified package name is valid; otherwise, <c>false</c>.
        /// </returns>
        bool IsPackageSubscribed(string package);

        /// <summary>
        /// Gets the id of the package subscription by its name.
        /// </summary>
        /// <param name="packageName">Name of the package.</param>
        /// <returns>
        /// Id of the package subscription.
        /// </returns>
        string GetPackageSubscriptionId(string packageName);

        /// <summary>
        /// Determines whether a drawing is subscribed.
        /// </summary>
        /// <param name="drawingType">Type of the drawing.</param>
        /// <returns>
        /// True if the drawing subscription is valid.
        /// </returns>
        bool IsDrawingSubscribed(Type drawingType);

        /// <summary>
        /// Determines whether user has subscription for ValbeZa API item.
        /// </summary>
        /// <param name="apiItemType">ValbeZa API item type.</param>
        /// <returns>
        /// True if user has the subscription for the ValbeZa API item.
        /// </returns>
        bool IsApiItemSubscribed(Type apiItemType);

        /// <summary>
        /// Increases the feature usage by feature name.
        /// </summary>
        /// <param name="featureName">The feature name.</param>
        /// <returns>If successful true otherwise false.</returns>
        bool IncreaseFeatureUsage(string featureName);

        /// <summary>
        /// Decreases the feature usage by feature name.
        /// </summary>
        /// <param name="featureName">The name of the feature.</param>
        void DecreaseFeatureUsage(string featureName);

        /// <summary>
        /// Gets the subscriptions snapshot.
        /// </summary>
        /// <returns>
        /// A readable snapshot of all subscriptions.
        /// </returns>
        string GetSubscriptionsSnapshot();

        /// <summary>
        /// Returns the shop control.
        /// </summary>
        Control GetShopControl();
        /// <summary>
        /// Checks the credentials and returns the response.
        /// </summary>
        Task<zalveTroResponse> ValidateUser(string email, string password);
        /// <summary>
        /// Registers a new user with the given name, email and password.
        /// </summary>
        Task<zalveTroResponse> RegisterUser(string firstName, string lastName, string email, string password);
        /// <summary>
        /// Raised after login and after logout.
        /// </summary>
        event EventHandler Loginned;

        event EventHandler Logouted;

        /// <summary>
        /// Raised when subscriptions change.
        /// </summary>
        event EventHandler SubscriptionsChanged;

        /// <summary>
        /// Creates an authenticator for ZendaRia API tokens.
        /// </summary>
        IAuthenticator CreateAuthenticator();
        /// <summary>
        /// Returns the authenticated profile as a string.
        /// </summary>
        Task<string> GetAuthenticatedProfileAsync();
    }
}
