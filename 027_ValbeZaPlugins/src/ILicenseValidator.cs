using System;
using System.Collections.Generic;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// shows up information of available licenses and packages that are active.
    /// </summary>
    public interface ILicenseValidator
    {
        /// <summary>
        /// creates licenses window and perform its viewing.
        /// </summary>
        void ShowLicensesWindow();
        /// <summary>
        /// Opens the licenses window for the named product only.
        /// </summary>
        void ShowLicensesWindow(string productName);

        /// <summary>
        /// Raised when the license changes; cached license flags should be read again then.
        /// </summary>
        event EventHandler LicenseChanged;

        bool IsLicenseOnlineActivated { get; }
        /// <summary>
        /// State of the most recent online activation, kept apart from the plain activated flag.
        /// </summary>
        RecentActivatedState LastOnlineActivationState { get; }

        #region LicTypes
        bool IsBase { get; }
        /// <summary>
        /// Each "Exact" property is the strict form of the property above it, next to the plain
        /// check of the same tier.
        /// </summary>
        bool IsBaseExact { get; }
        bool IsDiscovery { get; }
        bool IsDiscoveryExact { get; }
        bool IsCentaurus { get; }
        bool IsCentaurusExact { get; }
        bool IsAndromeda { get; }
        bool IsGalaxy { get; }
        bool IsUniverse { get; }
        /// <summary>
        /// Checks by name whether an escort is registered under the current license.
        /// </summary>
        bool IsEscortRegistered(string name);
        #endregion
        #region Packages
        bool IsCotReport { get; }
        bool IsLocationPoint { get; }
        bool IsSeasonalityStandard { get; }
        bool IsSeasonalityInstitutional { get; }
        bool IsMTPackage { get; }
        bool IsMTStandard { get; }
        bool IsMTPro { get; }
        bool IsOptionsTrading { get; }
        bool IsDemo { get; }
        /// <summary>
        /// Kept next to IsDemo; both flags describe whether the license was bought.
        /// </summary>
        bool HasBought { get; }
        bool IsBornPackage { get; }
        bool IsGabelPackage { get; }
        bool IsMercury { get; }
        bool IsMTLite { get; }
        bool IsXOpenHub { get; }
        bool IsFXCM { get; }

        bool IsCapTraderIlq { get; }
        bool IsDukasCopy { get; }
        bool IsQUAREVIA { get; }
        bool IsRithmic { get; }
        bool IsWHSFutures { get; }
        bool IsFxFlat { get; }
        bool IsOptimus { get; }

        /// <summary>
        /// IsBrokerSpecific and IsLimitedBrokerage restrict which connections may be used;
        /// IsOnlyBroker checks a single provider name.
        /// </summary>
        bool IsBrokerSpecific { get; }
        bool IsLimitedBrokerage { get; }
        bool IsTransferable { get; }
        bool IsSupportless { get; }
        /// <summary>
        /// True when the given provider is the only broker the license allows.
        /// </summary>
        bool IsOnlyBroker(string providerName);
        #endregion        
        bool IsProductsCreator { get; }
        /// <summary>
        /// Flag tied to the order date of the license; LicenseOrderDate gives the exact date.
        /// </summary>
        bool OrderDateIn2016 { get; }
        bool IsPartner { get; }
        string ActivationKey { get; }
        /// <summary>
        /// Same key as ActivationKey, in a "clean" form; which form an API wants decides which one
        /// to pass.
        /// </summary>
        string ActivationKeyClean { get; }

        /// <summary>
        /// gets the user's first and last names (separated by space character;
        /// e.g. "First Name Last Name").
        /// </summary>
        string UserFullName { get; }

        /// <summary>
        /// gets the user's email.
        /// </summary>
        string UserEmail { get; }

        /// <summary>
        /// gets the order date of the main license.
        /// </summary>
        DateTime LicenseOrderDate { get; }

        /// <summary>
        /// gets the list of additional connections names (one string per connection; 
        /// typically, broker names and XOpenHub packages; empty string if license has 
        /// no additional connections).
        /// </summary>
        IList<string> AdditionalConnections { get; }

        /// <summary>
        /// gets the list of tools that are included in the user's license (one string per tool name).
        /// </summary>
        IList<string> AvailableTools { get; }

        /// <summary>
        /// gets the list of instrument markets to chart (one string per market name).
        /// </summary>
        IList<string> ChartMarkets { get; }

        /// <summary>
        /// indicates whether it's necessary to perform advertising within a user interface.
        /// </summary>
        bool NeedShowAds { get; }

        /// <summary>
        /// gets the white label assigned to the user's license.
        /// </summary>
        string WhiteLabel { get; }
        /// <summary>
        /// The version string that goes with the user's license.
        /// </summary>
        string UserVersion { get; }

        /// <summary>
        /// gets the brokers collection (Key - Broker name, Value - Introducer name).
        /// </summary>
        IDictionary<string, string> Brokers { get; }

        /// <summary>
        /// gets the introducers collection (Key - Introducer name, Value - White label).
        /// </summary>
        IDictionary<string, string> Introducers { get; }

        /// <summary>
        /// gets the broker accounts collection (Key - Broker name, Value - Accounts collection).
        /// </summary>
        IDictionary<string, IEnumerable<string>> BrokerAccounts { get; }

        /// <summary>
        /// gets the interest rates of some currencies (Key - Currency name, Value - Interest Rates collection).
        /// </summary>
        IDictionary<string, IEnumerable<string>> CC { get; }

        /// <summary>
        /// gets the list of FCMs.
        /// </summary>
        string FCMs { get; }

        /// <summary>
        /// determines whether a specified package is applicable to the current user's license.
        /// </summary>
        /// <param name="tool">tool name</param>
        /// <returns>true - tool is applicable; otherwise, false</returns>
        bool IsToolAvailable(string tool);
        /// <summary>
        /// Needs the product number and both keys as well as the name; a name alone is checked with
        /// IsPackageWithLicense.
        /// </summary>
        bool IsPackageAvailable(string packageName, string productNumber, string encryptionKey, string authorisationKey);
        /// <summary>
        /// Checks by name only whether a package comes with the license.
        /// </summary>
        bool IsPackageWithLicense(string packageName);

        /// <summary>
        /// gets the list of the user's packages expire dates (if there is no information about 
        /// expire date of package the value of Item2 will be NULL).
        /// </summary>
        /// <returns>packages expire dates ("packageName", expiry)</returns>
        IEnumerable<Tuple<string, DateTime?>> GetPackagesExpiry();

        /// <summary>
        /// gets the list of the user's packages activation keys.
        /// </summary>
        IEnumerable<Tuple<string, string>> GetPackagesActivationKeys();

        /// <summary>
        /// The callback receives any exception, since the sending may finish after the method
        /// returns; the return value says whether it was started.
        /// </summary>
        bool SendNewValbeZaPassword(string title, string body, Action<Exception> callback = null);

        /// <summary>
        /// Validate the given connection whether its demo and packages are available
        /// </summary>
        /// <param name="brokerName"></param>
        /// <param name="datafeedAccounts"></param>
        /// <param name="isDemoAllowed"></param>
        void ValidateLimitedBrokerage(string brokerName, IEnumerable<DatafeedAccount> datafeedAccounts, bool isDemoAllowed = true);
    }
}
