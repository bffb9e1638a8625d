using ValbeZa.Helper;
using IBApi;

namespace OptionsTasks
{
	/// <summary>
	/// Sealed OptionsTaskRequest subtype whose members work with an IBApi Contract.
	/// </summary>
	internal sealed class OptionContractTask : OptionsTaskRequest
	{
		public Contract GetContract()
		{
			return default(Contract);
		}

		public void SetContract(Contract contract)
		{
		}

		/// <summary>
		/// Parameterless constructor adds no setup of its own.
		/// </summary>
		public OptionContractTask()
		{
		}
	}
}
