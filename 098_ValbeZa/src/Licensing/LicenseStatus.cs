/*
 * Two license states; Valid is zero, so it is the default.
 */
namespace Licensing
{
  internal enum LicenseStatus
  {
    Valid = 0,
    Revoked = 1,
  }
}
