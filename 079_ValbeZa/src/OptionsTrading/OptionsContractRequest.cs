/*
 * Attaches one IBApi Contract to an options task request through a plain getter and setter.
 */
using ValbeZa.Helper;
using IBApi;

namespace OptionsTrading
{
    internal sealed class OptionsContractRequest : OptionsTaskRequest
    {
		// Fields
		Contract _contract;
		// Methods
		public Contract GetContract()
		{
			// Returns null until SetContract has stored a value.
			return _contract;
		}

		public void SetContract(Contract value)
		{
			_contract = value;
		}

		public OptionsContractRequest()
		{
		}
	}
}
