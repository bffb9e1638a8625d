using System;
using System.Threading.Tasks;

namespace ValbeZa.Plugins
{
	/// <summary>
	/// Provides access to the CME database, holding
	/// information about the most efficient contract.
	/// </summary>
	public interface ICmeManager : IDatafeedManager
	{
		/// <summary>
		/// Determines the contract month with the highest volume. Also used for rollover.
		/// </summary>
		/// <param name="instrument">The instrument to get the contract for.</param>
		/// <returns>Task to be awaited that yields a nullable DateTime where the day component is always 31.
		/// Returns null, when the instrument cannot be matched.</returns>
		Task<DateTime?> GetMostEfficientContractAsync(IInstrument instrument);
	}
}
