/*
 * Mobile device platforms and notification kinds; in both enums Unknown is zero, the default
 * value.
 */
namespace ValbeZa.Server.DataModels
{
	public enum MobileDeviceType : byte
	{
		Unknown = 0,
		Android = 1,
		iOS = 2,
	}

	public enum MobileNotificationType : short
	{
		Unknown = 0,
		Test = 1,
		Signal = 2,
		Execution = 3,
		PriceAlert = 4,
		TimeAlert = 5,
		IndicatorAlert = 6,
		ConnectionStatus = 7,
	}
}
