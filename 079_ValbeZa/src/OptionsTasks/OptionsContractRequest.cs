/*
 * Carries one IBApi Contract on an options task request through a plain getter and setter.
 */
using IBApi;

namespace OptionsTasks
{
	internal sealed class OptionsContractRequest : ValbeZa.Helper.OptionsTaskRequest
	{
		private Contract contract;

		public OptionsContractRequest()
		{
		}

		public Contract GetContract()
		{
			// Returns null until SetContract has been called.
			return this.contract;
		}

		public void SetContract(Contract value)
		{
			this.contract = value;
		}
	}
}
