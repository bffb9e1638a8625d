using System.Collections.Generic;

namespace ValbeZa.Plugins.TelteNor.Econob
{
	/// <summary>
	/// Both lookups always return null, so callers get no ISIN and no instrument list.
	/// </summary>
	public static class EconobHelper
	{
		/// <summary>
		/// Returns the ISIN of the given instrument
		/// </summary>
		public static string GetISIN(IInstrument instrument)
		{
			return null;
		}
		
		/// <summary>
		/// Returns a list of instruments based on an ISIN
		/// </summary>
		/// <param name="isin">Accepts also a wildcard (*) at the beginning: "*isin*"</param>
		public static IEnumerable<IInstrument> GetInstruments(string isin)
		{
			// Returns null rather than an empty sequence, so enumerating the result directly
			// throws.
			return null;
		}
	}
}
