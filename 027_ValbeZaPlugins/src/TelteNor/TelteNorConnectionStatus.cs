/*
 * Connection states and failure reasons; Connected is 0, so a default-initialised value reads as
 * Connected.
 */
namespace ValbeZa.Plugins.TelteNor
{
public enum TelteNorConnectionStatus
{
Connected,
Connecting,
Reconnecting,
Disconnecting,
Disconnected,
LoginFailure,
UserNotFound,
LicenseExpired,
InvalidServerCertificate,
ClientConnectionError,
UserLicenseDeprecated,
UserLicenseExpired,
Faulted,
}
}
