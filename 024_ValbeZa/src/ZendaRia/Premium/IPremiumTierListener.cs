using ValbeZa.Plugins.ZendaRia;
namespace ZendaRia.Premium
{
	/// <summary>
	/// Receives premium tier changes on top of the ITierNotifier contract.
	/// </summary>
	internal interface IPremiumTierListener : AOVfvL4oyCjGrIoEmGw.ITierNotifier
	{
		void PremiumTierChanged(bVAayADZkKT5e456WCC.TierInfo tier);
	}
}
