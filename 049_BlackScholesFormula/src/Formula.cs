/*
 * Defines enums selecting put or call, and which option sensitivity.
 */
namespace BlackScholesFormula
{
    public enum PutCallFlag
    {
        Put = 0,
        Call = 1,
    }

    public enum OptionGreeks
    {
        Delta = 0,
        /// <summary>
        /// Implicit values continue from Delta, so Rho is 4.
        /// </summary>
        Gamma,
        Vega,
        Theta,
        Rho,
    }
}
