/*
 * A licensed product: id, name, encryption and authorisation keys, and the URLs for demo and real
 * licence requests.
 */
namespace ValbeZa.Plugins.TelteNor
{
    public interface ILicensedProductDesc
    {
        int Id { get; }

        string Name { get; }

        string EncryptionKey { get; }

        string AuthorisationKey { get; }

        string DemoLicenseRequestUrl { get; }

        string RealLicenseRequestUrl { get; }

    }
}
