/*
 * Extends the tier notifier with a callback that receives premium tier info.
 */
using ValbeZa.Plugins.ZendaRia;
namespace ZendaRia.Premium
{
	internal interface IPremiumTierListener : TierNotifiers.ITierNotifier
	{
		void PremiumTierChanged(TierInfos.TierInfo tier);
	}
}
