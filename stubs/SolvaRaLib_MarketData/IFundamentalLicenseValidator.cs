// Stand-in for the SolvaRaLib_MarketData plug-in's licence validator type. Nothing here
// implements it, so no licence validator grants the fundamental indicators.
using ValbeZa.Plugins;

namespace ValbeZa.Custom.Indicators.Fundamentals
{
    public interface IFundamentalLicenseValidator : ILicenseValidator
    {
    }
}
