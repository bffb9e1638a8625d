using System.Runtime.Versioning;
namespace ValbeZa.API
{
    /// <summary>
    /// Calculation type for Expecteded P/L Plot
    /// </summary>
	public enum PlCalculationType : byte
	{
	    /// <summary>
	    /// Backed by a byte. Amount is 0 and is therefore the default.
	    /// </summary>
	    Amount,
        Ticks,
        Percents,
        Risk
	}
}
