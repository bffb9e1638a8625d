/*
 * Three named states; a default-initialized value equals Unverified, the zero member.
 */
namespace ValbeZa.License
{
	internal enum PackageLicenseState
	{
		Unverified,
		Confirmed,
		Rejected
	}
}
