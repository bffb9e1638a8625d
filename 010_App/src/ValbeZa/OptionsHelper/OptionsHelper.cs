/*
 * Declares enumerations naming five option Greeks and the put-or-call type.
 */
#region Using declarations
#endregion

namespace ValbeZa.OptionsHelper
{
    public enum OptionGreeks { Delta, Gamma, Vega, Theta, Rho };

    public enum PutCallFlag {Put, Call}
}
