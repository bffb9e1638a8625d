using ValbeZa.Plugins.Configuration;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// What the client configuration tells of the licences on offer: the packages and mentors.
    /// </summary>
    public sealed class LicenseInfo
    {
        public ValbeZaLicensesConfiguration Licenses { get; private set; }

        public static LicenseInfo FromClientConfiguration(ClientConfigurarion configuration)
        {
            return new LicenseInfo { Licenses = configuration?.ValbeZa?.Licenses };
        }
    }
}
